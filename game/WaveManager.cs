/*
 * Shows one wave object at a time. Start activates the first wave, and nextWave hides the current
 * one. After 4 seconds the next wave is activated, but only if one is left.
 */
using UnityEngine;
using System.Collections;

public class WaveManager : MonoBehaviour {

	public GameObject[]  Waves;
	private int wav_number;
	// Use this for initialization
	void Start () {
		Waves[wav_number].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void nextWave ()
	{
		Waves[wav_number].SetActive(false);
		StartCoroutine(nextWayPoint());
	}
	IEnumerator nextWayPoint()
	{
		yield return new WaitForSeconds(4f);
		
		// After the last wave nothing is activated again.
		if(wav_number+1<Waves.Length)
		{
			
			wav_number++;
			Waves[wav_number].SetActive(true);
		}
	}
	
	
}
