/*
 * Handles the music and sound toggles and every menu button. Awake sets the toggles from the
 * "music" and "sound" prefs only in scene 0, then starts or stops the music. BtnControl decides
 * what a button does by which menu object is active, checking MainMenu, PauseMenu, GameOver and
 * LevelUp in that order, so the first one found wins. If none of them is active, the in-game Pause
 * button applies. A click sound plays only when "sound" is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour {
	
	public Toggle Tmusic;
	public AudioSource Musix;
	public Toggle Sounds;
	public AudioSource btnSound;

	void Awake () {

		CheckSoundToggle();
		if(PlayerPrefs.GetInt("music")==1)
		{
			if(Application.loadedLevel==0)
			{
				Tmusic.isOn=true;
			}
			Musix.Play();
			
		}
		else
		{
			if(Application.loadedLevel==0)
			{
				Tmusic.isOn=false;
			}
			
			Musix.Stop();
		}


	}
	/// <summary>
	/// Only changes the toggle in scene 0. Other scenes just read the pref when they play a click.
	/// </summary>
	void CheckSoundToggle ()
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			if(Application.loadedLevel==0)
			{
				Sounds.isOn=true;
			}

		}
		else
		{
			if(Application.loadedLevel==0)
			{
				Sounds.isOn=false;
			}


		}
	}
	
	public void BtnControl (string btnName)
	{

        if (GameObject.Find("MainMenu"))
        {
            if (btnName == "Play")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Application.LoadLevel("LevelSelection");
            }
            else if (btnName == "Rate")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                // Opens a fixed store page in the browser. "More" opens the same address.
                Application.OpenURL("https://itunes.apple.com/us/developer/sample-studio/id1000000000");
            }
        
            else if (btnName == "More")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Application.OpenURL("https://itunes.apple.com/us/developer/sample-studio/id1000000000");
            }

        }
		
		
	
	
		else if(GameObject.Find("PauseMenu"))
		{
			if(btnName=="Resume")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
					btnSound.Play();
				}
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);
				Time.timeScale=1;
			}
			else if(btnName=="Retry")
			{
				
				if(PlayerPrefs.GetInt("sound")==1)
				{
					btnSound.Play();
				}
				// The menu froze time, so it is restored before the scene reloads.
				Time.timeScale=1;
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);
				Application.LoadLevelAsync(Application.loadedLevel);
			}
			else if(btnName=="Main")
			{
				PlayerPrefs.SetInt("GameOverAd",1);
				if(PlayerPrefs.GetInt("sound")==1)
				{
					btnSound.Play();
				}
				Time.timeScale=1;
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);
				Application.LoadLevelAsync(0);
			}
		}
		
			else if(GameObject.Find("GameOver"))
		{
			if(btnName=="Retry")
			{
				if(PlayerPrefs.GetInt("sound")==1)
				{
					btnSound.Play();
				}
				Time.timeScale=1;
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);
				Application.LoadLevelAsync(Application.loadedLevel);
			}
			else if(btnName=="Main")
			{
				// This branch loads the scene without resetting timeScale. Start in the new scene
				// sets it back to 1.
				PlayerPrefs.SetInt("GameOverAd",1);
				if(PlayerPrefs.GetInt("sound")==1)
				{
					btnSound.Play();
				}
			
				Application.LoadLevel("MainMenu");
			
			}
			
		}
		
		else if(GameObject.Find("LevelUp"))
		{
			Debug.Log("Level complete");
			if(btnName=="Next")
			{
				
				// Levelup 5, the last level, returns to scene 0. Any other value goes on to the next
				// Levelup in the same "Level1" scene.
				if(PlayerPrefs.GetInt("Levelup")==5)
				{
					
					Application.LoadLevel(0);
				}
				else
				{
					
					GameObject.Find("GameManager").SendMessage("UnLoadMenu",3);
					// "Levelup" is saved before the reload, so GameStart.Awake in the reloaded
					// "Level1" scene shows the next level object.
					PlayerPrefs.SetInt("Levelup",PlayerPrefs.GetInt("Levelup")+1);
					Application.LoadLevel("Level1");
				}
				
			}
			else if(btnName=="Main")
			{
				PlayerPrefs.SetInt("GameOverAd",1);
				if(PlayerPrefs.GetInt("sound")==1)
				{
					btnSound.Play();
				}
				Debug.Log("main button press");
				Application.LoadLevel("MainMenu");
			}
			else if(btnName=="Retrys")
			{
				
				if(PlayerPrefs.GetInt("sound")==1)
				{
					btnSound.Play();
				}
				Time.timeScale=1;
				GameObject.Find("GameManager").SendMessage("UnLoadMenu",1);
				Application.LoadLevelAsync(Application.loadedLevel);
				PlayerPrefs.SetInt("GameOverAd",1);
			}
			
		}
		else{
			// In this branch the click sound plays before the button name is checked.
			if(PlayerPrefs.GetInt("sound")==1)
				{
					btnSound.Play();
				}
			if(btnName=="Pause")
			{
				
                if (GameObject.Find("PauseMenu") || GameObject.Find("LevelUp") || GameObject.Find("GameOver"))
                {
                    return;
                }
                else
                {
                    // Opens menu 1 and freezes the game. Resume or UnLoadMenu sets time back to 1.
                    PlayerPrefs.SetInt("GameOverAd", 1);
                    GameObject.Find("GameManager").SendMessage("LoadMenu", 1);
                    Time.timeScale = 0;
                }
			}
}
	}
	
	 public void ToggleMusic()
	 {
          if (Tmusic.isOn) {
          PlayerPrefs.SetInt("music", 1);
          Musix.Play();
         }
         else {
              PlayerPrefs.SetInt("music", 0);
              // Pause keeps the playback position, so turning the toggle back on resumes the
              // track. Awake uses Stop instead.
              Musix.Pause();
         }
	 }
	
		  public void ToggleSound()
	 {
          if (Sounds.isOn) {
          // Only the pref changes here. Every click handler reads it each time.
          PlayerPrefs.SetInt("sound", 1);
         }
         else {
              PlayerPrefs.SetInt("sound", 0);
         }
	 }
	void Start () {
		// Unfreezes time when a scene loads after a pause, game over or level-complete menu.
		Time.timeScale=1;
	}
}
