/*
 * Runs each level's intro. Awake shows the level object picked by "Levelup" and hides the player,
 * joystick and shoot button. GetReady turns on that level's intro camera and waits a time set per
 * level: 15, 9, 6, 7, 8 and 8 seconds for Levelup 0 to 5. It then gives control back, turns the
 * intro camera off and sets Waypoints.inPlayerInRange. Every array here is indexed by "Levelup",
 * so each needs an entry for every level value used.
 */
using UnityEngine;
using System.Collections;

public class GameStart : MonoBehaviour {

	public Camera[] myStartSceneCamera;
	public GameObject[] PlayerCarCamera;
	public GameObject[] MyPlayerCar;
	public GameObject[] Levels;
	public GameObject playerJoyStick;
	public GameObject Player;
	public GameObject ShootButton;
	// Use this for initialization
	void Awake () {
		// The index must be inside Levels, or Awake throws before the player is hidden.
		Levels[PlayerPrefs.GetInt("Levelup")].SetActive(true);
		Player.SetActive(false);
		playerJoyStick.SetActive(false);
		ShootButton.SetActive(false);
		
	
	}
	
	void Start () {
		StartCoroutine(GetReady());	
	}
	
	IEnumerator GetReady ()
	{
		Player.SetActive(false);
		playerJoyStick.SetActive(false);
		// Stays false for the whole intro and is set true only after control returns.
		Waypoints.inPlayerInRange=false;
		ShootButton.SetActive(false);
		
		myStartSceneCamera[PlayerPrefs.GetInt("Levelup")].gameObject.SetActive(true);
		PlayerCarCamera[PlayerPrefs.GetInt("Levelup")].gameObject.SetActive(false);
		if(PlayerPrefs.GetInt("Levelup")==0)
		{
			// Only Levelup 0 sends playerPosition after the wait. Every other level places the
			// player first and then waits.
			yield return new WaitForSeconds(15);
			
			GameObject.Find("GameManager").SendMessage("playerPosition");
			Player.SetActive(true);
			playerJoyStick.SetActive(true);
			ShootButton.SetActive(true);
			
			myStartSceneCamera[PlayerPrefs.GetInt("Levelup")].gameObject.SetActive(false);
			Waypoints.inPlayerInRange=true;
		}
		
		
		else if(PlayerPrefs.GetInt("Levelup")==1)
		{
			GameObject.Find("GameManager").SendMessage("playerPosition");
			yield return new WaitForSeconds(9f);
			Player.SetActive(true);
			playerJoyStick.SetActive(true);
			ShootButton.SetActive(true);
			
			myStartSceneCamera[PlayerPrefs.GetInt("Levelup")].gameObject.SetActive(false);
			Waypoints.inPlayerInRange=true;
		}
		
		else if(PlayerPrefs.GetInt("Levelup")==2)
		{
		
			GameObject.Find("GameManager").SendMessage("playerPosition");
			yield return new WaitForSeconds(6f);
			Player.SetActive(true);
			playerJoyStick.SetActive(true);
			ShootButton.SetActive(true);
			
			myStartSceneCamera[PlayerPrefs.GetInt("Levelup")].gameObject.SetActive(false);
			Waypoints.inPlayerInRange=true;
		}
		
		else if(PlayerPrefs.GetInt("Levelup")==3)
		{
			
			GameObject.Find("GameManager").SendMessage("playerPosition");
			yield return new WaitForSeconds(7f);
			Player.SetActive(true);
			playerJoyStick.SetActive(true);
			ShootButton.SetActive(true);
	
			myStartSceneCamera[PlayerPrefs.GetInt("Levelup")].gameObject.SetActive(false);
			Waypoints.inPlayerInRange=true;
		}

		else if(PlayerPrefs.GetInt("Levelup")==4)
		{
			
			GameObject.Find("GameManager").SendMessage("playerPosition");
			yield return new WaitForSeconds(8f);
			Player.SetActive(true);
			playerJoyStick.SetActive(true);
			ShootButton.SetActive(true);
			
			myStartSceneCamera[PlayerPrefs.GetInt("Levelup")].gameObject.SetActive(false);
			Waypoints.inPlayerInRange=true;
		}
		else if(PlayerPrefs.GetInt("Levelup")==5)
		{
			
			GameObject.Find("GameManager").SendMessage("playerPosition");
			yield return new WaitForSeconds(8f);
			Player.SetActive(true);
			playerJoyStick.SetActive(true);
			ShootButton.SetActive(true);
			
			myStartSceneCamera[PlayerPrefs.GetInt("Levelup")].gameObject.SetActive(false);
			Waypoints.inPlayerInRange=true;
		}
	}
	IEnumerator PlayerCarAnimation ()
	{
		yield return new WaitForSeconds(12f);
		PlayerCarCamera[PlayerPrefs.GetInt("Levelup")].gameObject.SetActive(false);
		Player.SetActive(true);
		playerJoyStick.SetActive(true);
		GameObject.Find("GameManager").SendMessage("playerPosition");
		
	}
	void Update () {
	
	}
	/// <summary>
	/// Level must be at least 1 so that Levels[level-1] exists. GetReady sends playerPosition a
	/// second time for any Levelup above 0.
	/// </summary>
	public void ChangeLevel (int level)
	{
	
		Levels[level-1].SetActive(false);
		
			Levels[level].SetActive(true);
		GameObject.Find("GameManager").SendMessage("playerPosition");

		StartCoroutine(GetReady());	
	}
}
