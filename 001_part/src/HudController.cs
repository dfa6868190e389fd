using UnityEngine;

public class HudController : MonoBehaviour {
	public GameObject JoyStick;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Both methods are empty, so UI events bound to them do nothing.
	/// </summary>
	public void hide_hund()
	{


	}
	public void show_hud()
	{



	}
}
