using UnityEngine;

public class HudController : MonoBehaviour {
	public GameObject JoyStick;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void hide_hund()
	{
		JoyStick.SetActive(false);

	}
	public void show_hud()
	{
		JoyStick.SetActive(true);


	}
}
