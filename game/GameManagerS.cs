/*
 * Tracks the player's health and the enemy kills for the level chosen by the "Levelup" pref, and
 * uses them to move waves forward and open menus. Dying enemies send EnemyCount. At set kill
 * counts it asks WaveManager for the next wave, and at the final count it unlocks the next level
 * and shows the level-complete menu. GameStart sends playerPosition to fill the enemy slider with
 * the level's total and move the player to that level's spawn point. CalculatePlayerHealth ends
 * the game once health falls below zero. Menus open through LoadMenu, which UIController also
 * calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameManagerS : MonoBehaviour {

	private int TotalEnemy;
	/// <summary>
	/// Kills so far in the current level; set back to 0 when the level's final count is reached.
	/// </summary>
	private int EnemyCounter;
	
	public Slider PlayerHealth;
	/// <summary>
	/// Counts the remaining enemies down from the level total set in playerPosition.
	/// </summary>
	public Slider EnemyHealth;

	public GameObject player;
	public GameObject[] PlayerPoints;
	/// <summary>
	/// Indexes used by this class and UIController: 1 is the pause menu, 2 is game over and 3 is
	/// level complete.
	/// </summary>
	public GameObject[] menues;
	public  float health= 200f;

	private int target_enemy;
	private bool isGameOver;
	// Use this for initialization
	void Awake () 
	{
	
	}
	void Start () 
	{	
		// GetInt returns 0 for a missing key, so on first run "Level" starts at 2. LevelComplete
		// then enables only buttons numbered below 2.
		if(PlayerPrefs.GetInt("Level")==0)
		{
			PlayerPrefs.SetInt("Level",2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape quits only from the main menu, found either as an active object or by scene
			// name.
			if(GameObject.Find("MainMenu")||Application.loadedLevelName=="MainMenu")
			{
				Application.Quit();
			}
		}
		
	}

	public void CalculatePlayerHealth (float hp)
	{
		// The check is strictly below zero: from 200 with hits of 50, health reaches 0 after four
		// hits and the fifth hit (-50) starts game over.
		health-=hp;
		PlayerHealth.value=health;
		Debug.Log(health);
		if(health<0)
		{
			// Every hit below zero reaches this check, and the GameOver menu stays hidden through
			// the 2 second wait, so the flag set by the first hit stops more coroutines and ad flags
			// from stacking up.
			if(!isGameOver)
			{
				isGameOver=true;
				StartCoroutine(GameOver());
				PlayerPrefs.SetInt("GameOverAd",1);
			}
			Debug.Log("Player dead");
		}
	}
	IEnumerator GameOver ()
	{
		// The wait runs in scaled time, so time is frozen only after the menu is shown.
		yield return new WaitForSeconds (2f);
		
		LoadMenu(2);
		Time.timeScale=0;
	}

	public void LoadMenu (int index)
	{
		menues[index].SetActiveRecursively(true);
	}
	public void UnLoadMenu (int index)
	{
		menues[index].SetActiveRecursively(false);
		// Any menu closed this way resumes the game at normal speed.
		Time.timeScale=1;
	}

	/// <summary>
	/// Each value of Levelup has two wave thresholds and a final kill count that ends the level.
	/// The final counts 9, 12, 15, 15, 18, 18 match the enemy totals set in playerPosition.
	/// </summary>
	public void EnemyCount (int enemy)
	{
		// Each kill sends 1. For Levelup 0 the 3rd and 6th kills bring the next waves, and the 9th
		// resets the counter, updates "Level" and opens menu 3, while the slider falls from 9 to
		// 0.
		EnemyCounter+=enemy;
		EnemyHealth.value-=enemy;
		Debug.Log("EnemyCounter == "+EnemyCounter);
	    if(PlayerPrefs.GetInt("Levelup")==0)
		{
			if(EnemyCounter==3)
			{
				Debug.Log("first way completed");
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==6)
			{
				Debug.Log("second Wave");
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==9)
			{
				EnemyCounter=0;
				Debug.Log(PlayerPrefs.GetInt("Level"));
				PlayerPrefSet();
				Debug.Log(PlayerPrefs.GetInt("Level"));
				StartCoroutine(Menu());
			}
		}
		else if(PlayerPrefs.GetInt("Levelup")==1)
		{
			if(EnemyCounter==4)
			{	
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==8)
			{
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==12)
			{
				EnemyCounter=0;
				PlayerPrefSet();
				StartCoroutine(Menu());
			}

		}
		else if(PlayerPrefs.GetInt("Levelup")==2)
		{
			if(EnemyCounter==5)
			{
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==10)
			{
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==15)
			{
				EnemyCounter=0;
				PlayerPrefSet();
				StartCoroutine(Menu());

			}
		}
		else if(PlayerPrefs.GetInt("Levelup")==3)
		{
			if(EnemyCounter==5)
			{
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==10)
			{
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==15)
			{
				EnemyCounter=0;
				PlayerPrefSet();
				StartCoroutine(Menu());

			}
		}
		else if(PlayerPrefs.GetInt("Levelup")==4)
		{
			if(EnemyCounter==6)
			{
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==12)
			{
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==18)
			{
				EnemyCounter=0;
				PlayerPrefSet();
				StartCoroutine(Menu());
			}
		}
		else if(PlayerPrefs.GetInt("Levelup")==5)
		{
			if(EnemyCounter==6)
			{
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==12)
			{
				GameObject.Find("WaveManager").GetComponent<WaveManager>().SendMessage("nextWave");
			}
			else if(EnemyCounter==18)
			{
				EnemyCounter=0;
				PlayerPrefSet();
				StartCoroutine(Menu());
			}
		}
	}
	void PlayerPrefSet ()
	{
		// "Level" goes up only when it is exactly two above "Levelup". From Level 2, finishing
		// Levelup 0 makes it 3. Replaying Levelup 0 then gives a gap of 3, so it stays the same.
		if(PlayerPrefs.GetInt("Levelup")<PlayerPrefs.GetInt("Level"))
		{
			if(PlayerPrefs.GetInt("Level")-PlayerPrefs.GetInt("Levelup")==2)
			{
				PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
			}
		}
		
	}
	 IEnumerator Menu ()
	{
		PlayerPrefs.SetInt("GameOverAd",1);
			// Gives a 3 second delay before the level-complete menu opens and time stops.
			yield return new WaitForSeconds (3f);
		LoadMenu(3);
		Time.timeScale=0;

	}

	/// <summary>
	/// Any Levelup outside 0 to 5 leaves the enemy slider and player position unchanged. Levelup 0
	/// keeps the player where the scene placed it.
	/// </summary>
	public void playerPosition ()
	{
		player.SetActive(true);
		if(PlayerPrefs.GetInt("Levelup")==0)
		{
			 target_enemy = 9;
			EnemyHealth.maxValue=target_enemy;
			EnemyHealth.value=target_enemy;
		}
		if(PlayerPrefs.GetInt("Levelup")==1)
		{
			target_enemy = 12;
			EnemyHealth.maxValue=target_enemy;
			EnemyHealth.value=target_enemy;
			player.transform.position = new Vector3(PlayerPoints[1].transform.position.x,PlayerPoints[1].transform.position.y,	PlayerPoints[1].transform.position.z);
		}
		else if (PlayerPrefs.GetInt("Levelup")==2)
		{
			target_enemy = 15;
			EnemyHealth.maxValue=target_enemy;
			EnemyHealth.value=target_enemy;
			player.transform.position = new Vector3(PlayerPoints[2].transform.position.x,PlayerPoints[2].transform.position.y,	PlayerPoints[2].transform.position.z);
		}
		else if (PlayerPrefs.GetInt("Levelup")==3)
		{
			 target_enemy = 15;
			EnemyHealth.maxValue=target_enemy;
			EnemyHealth.value=target_enemy;
			player.transform.position = new Vector3(PlayerPoints[3].transform.position.x,PlayerPoints[3].transform.position.y,	PlayerPoints[3].transform.position.z);
		}	
		else if (PlayerPrefs.GetInt("Levelup")==4)
		{
			 target_enemy = 18;
			EnemyHealth.maxValue=target_enemy;
			EnemyHealth.value=target_enemy;
			player.transform.position = new Vector3(PlayerPoints[4].transform.position.x,PlayerPoints[4].transform.position.y,	PlayerPoints[4].transform.position.z);
		}
		else if (PlayerPrefs.GetInt("Levelup")==5)
		{
			 target_enemy = 18;
			EnemyHealth.maxValue=target_enemy;
			EnemyHealth.value=target_enemy;
			player.transform.position = new Vector3(PlayerPoints[5].transform.position.x,PlayerPoints[5].transform.position.y,	PlayerPoints[5].transform.position.z);
		}	
				
		// Takes the slider's maximum from the current health, so it matches whatever value health
		// holds at this call.
		PlayerHealth.maxValue=health;
		PlayerHealth.value=health;
	}
}
