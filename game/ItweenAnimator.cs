using UnityEngine;
/// <summary>
/// Both methods are empty, so this component has no effect on its object.
/// </summary>
public class ItweenAnimator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
