/*
 * Drives the level-select screen. Start hides every unlocked button. Update then checks the saved
 * unlock flags each frame and, once a level is open, hides its locked button and shows its
 * unlocked one. The Level_Selection handlers record the chosen level and switch scenes.
 */
using UnityEngine;

public class LevelSelection_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The loop assumes UnLockedButton holds at least 7 entries; fewer would throw
		// IndexOutOfRangeException.
		for(int i=0;i<7;i++)
		{
			UnLockedButton[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		LevelHandler ();
	}
	//Level Handler:

	void LevelHandler () 
	{

		// Index i pairs with the flag "Level(i+2)", so Level2 opens slot 0 and Level8 opens slot
		// 6. A missing key reads as 0 and leaves the button locked. Buttons are only ever unlocked
		// here, never relocked.
		if (PlayerPrefs.GetInt ("Level2") == 1) {
			UnLockedButton [0].SetActive (true);
			LockedButton [0].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level3") == 1) {
			UnLockedButton [1].SetActive (true);
			LockedButton [1].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level4") == 1) {
			UnLockedButton [2].SetActive (true);
			LockedButton [2].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level5") == 1) {
			UnLockedButton [3].SetActive (true);
			LockedButton [3].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level6") == 1) {
			UnLockedButton [4].SetActive (true);
			LockedButton [4].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level7") == 1) {
			UnLockedButton [5].SetActive (true);
			LockedButton [5].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level8") == 1) {
			UnLockedButton [6].SetActive (true);
			LockedButton [6].SetActive (false);
		}

	}

	/// <summary>
	/// These are parallel arrays in Inspector order. Slot i is the button for level i+2, shown when
	/// it is unlocked or locked respectively.
	/// </summary>
	public GameObject[] UnLockedButton;
	public GameObject[] LockedButton;



	/// <summary>
	/// Each handler stores its level under "Levels", which Level_Controller reads, so
	/// Level_Selection1 stores 1, and then loads scene "Test0".
	/// </summary>
	void Level_Selection1()
	{
		PlayerPrefs.SetInt ("Levels", 1);
		Application.LoadLevel ("Test0"); 
	}
	void Level_Selection2()
	{
		PlayerPrefs.SetInt ("Levels", 2);
		Application.LoadLevel ("Test0"); 
	}
		void Level_Selection3()
	{
		PlayerPrefs.SetInt ("Levels", 3);
		Application.LoadLevel ("Test0"); 
	}
		void Level_Selection4()
	{
		PlayerPrefs.SetInt ("Levels", 4);
		Application.LoadLevel ("Test0"); 
	}
		void Level_Selection5()
	{
		PlayerPrefs.SetInt ("Levels", 5);
		Application.LoadLevel ("Test0"); 
	}
		void Level_Selection6()
	{
		PlayerPrefs.SetInt ("Levels", 6);
		Application.LoadLevel ("Test0"); 
	}
		void Level_Selection7()
	{
		PlayerPrefs.SetInt ("Levels", 7);
		Application.LoadLevel ("Test0"); 
	}
		void Level_Selection8()
	{
		PlayerPrefs.SetInt ("Levels", 8);
		Application.LoadLevel ("Test0"); 
	}

}
