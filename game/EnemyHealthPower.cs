using UnityEngine;

public class EnemyHealthPower : MonoBehaviour {

	public float scaleValue=0.23f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void DecreaseValue ()
	{
			
			// Each call narrows the bar by scaleValue on x only, and nothing stops it at zero.
			transform.localScale -= new Vector3 (scaleValue,  0, 0); 
			
	}
	
}
