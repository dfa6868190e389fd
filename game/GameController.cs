/*
 * Draws the in-game HUD with immediate-mode GUI and runs the pause, level-clear and game-over
 * screens. Player health is read from the static FireButton.MAX_HEALTH, and the level counts as
 * cleared once no CapsuleCollider remains under the level object. Each screen hides the joystick,
 * touchpad and fire button and offers buttons that load scene 1 or scene 0. Pausing sets
 * Time.timeScale to 0, and every way out of a screen sets it back to 1.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	private Texture targetPointer;

	/// <summary>
	/// Screen size is captured once, when the component is created, so later layout does not follow
	/// a resolution change.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;

	public GUISkin guiSkin;

	private Texture texPause;
	private Texture texResume;
	private Texture texRestart;
	private Texture texMenu;
	private Texture texBG;

	private Texture pausetex;
	private Texture gameOver;

	[System.NonSerialized]
	public static bool isPause;
	
	private Texture clockBG;
	private Texture clockFG;

	public Texture levelClearTex;

	public Texture comingsoon;


	public float currentHealth;

	int btnHealthX;
	int btnHealthY;
	int btnHealthWidth;
	int btnHealthHeight;

	public bool isDeathAds = true;

	public GameObject joystick;
	public GameObject touchpad;
	public GameObject fireButton;

	public GameObject level;

	public static int score = 0;
	private int bestScore;

	void Start()
	{
        joystick.SetActive(true);
		touchpad.SetActive(true);
		fireButton.SetActive(true);

		isPause = false;

		score = 0;
		bestScore = PlayerPrefs.GetInt("bestScore");

		// Health bar sizes come from screen height; e.g. at 800 px high the bar background is 265
		// by 34 px.
		btnHealthWidth = (int)(SH * 0.332f);
		btnHealthHeight = (int)(SH * 0.043f);

		btnHealthX = (int)(SH * 0.17f);
		btnHealthY = (int)(SH * 0.065f);

		loadResources();

		currentHealth = FireButton.MAX_HEALTH;
	}
	
	void Update () {
    }

	public void loadResources()
	{
		
		gameOver = (Texture)Resources.Load("game-over",typeof(Texture));

		pausetex = (Texture)Resources.Load("texPause",typeof(Texture));
		texPause = (Texture)Resources.Load("pause",typeof(Texture));

		targetPointer=(Texture)Resources.Load("targetPointer",typeof(Texture));

		texResume = (Texture)Resources.Load("texResume",typeof(Texture));
		texRestart = (Texture)Resources.Load("texRestart",typeof(Texture));
		texMenu = (Texture)Resources.Load("texMenu",typeof(Texture));
		texBG = (Texture)Resources.Load("texBG",typeof(Texture));

		 clockBG = (Texture)Resources.Load("clockBG",typeof(Texture));
		 clockFG = (Texture)Resources.Load("clockFG",typeof(Texture));
	}

	void OnGUI()
	{
		GUI.skin = guiSkin;

		// Custom style 4 is the score text style, and its font size tracks screen width, e.g. 32
		// at 1280 wide.
		guiSkin.customStyles[4].fontSize = Screen.width/40;

		GUI.Label(new Rect(SH*0.035f,SH*0.16f,SH*0.2f,SH*0.2f), "Score : "+score,guiSkin.customStyles[4]);
		GUI.Label(new Rect(SH*0.035f,SH*0.21f,SH*0.2f,SH*0.2f), "Best   : "+PlayerPrefs.GetInt("bestScore"),guiSkin.customStyles[4]);

        
		// The level counts as cleared when no CapsuleCollider is left anywhere in the level
		// hierarchy.
		if(level.GetComponentsInChildren<CapsuleCollider>().Length == 0)
		{

			GUI.DrawTexture(new Rect(SW*0.3f,SH*0.25f,SH*0.55f,SH*0.1f),levelClearTex);

			GUI.DrawTexture(new Rect(SW*0.25f,SH*0.7f,SH*0.9f,SH*0.25f),comingsoon);

        
			joystick.SetActive(false);
			touchpad.SetActive(false);
			fireButton.SetActive(false);
			
			if(GUI.Button(new Rect(SW*0.3f,SH*0.4f,SH*0.2f,SH*0.2f),"",guiSkin.customStyles[1]))
			{
				// Time.timeScale persists across scene loads, so it is reset to 1 here in case a
				// pause left it at 0.
				Application.LoadLevel(1);
				Time.timeScale=1;
			}
			
			if(GUI.Button(new Rect(SW*0.55f,SH*0.4f,SH*0.2f,SH*0.2f),"",guiSkin.customStyles[2]))
			{
				Application.LoadLevel(0);
				Time.timeScale = 1;
			}				
		}

		float health;

		// At exactly 999 the bar scales currentHealth out of 100; otherwise currentHealth is
		// overwritten with MAX_HEALTH and scaled out of 1000, e.g. 500 of 1000 with a 265 px bar
		// gives about 107.7 px.
		if(FireButton.MAX_HEALTH==999)
		{
			health=(currentHealth/100)*btnHealthWidth/1.23f;	
		}
		
		else
		{
			currentHealth = FireButton.MAX_HEALTH;
			health=(currentHealth/1000)*btnHealthWidth/1.23f;
		}
		
		GUI.DrawTexture(new Rect(SH*0.21f,btnHealthY+(btnHealthY*0.55f),health,btnHealthHeight-(btnHealthHeight*1.6f)),clockFG);
		GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight),clockBG);
		
		// The crosshair and pause button show only during play: not paused, health above zero and
		// colliders still present.
		if(!isPause && FireButton.MAX_HEALTH > 0 && level.GetComponentsInChildren<CapsuleCollider>().Length != 0)
		{
			GUI.DrawTexture(new Rect(SW/(1.95f)-targetPointer.width/(3.5f),SH/(1.89f)-targetPointer.height/(3f),targetPointer.width/3,targetPointer.height/3),targetPointer);

			if(GUI.Button(new Rect(SW*0.02f,SH*0.04f,SH*0.108f,SH*0.108f),texPause,guiSkin.customStyles[0]))
			{
				isPause = true;
				Time.timeScale = 0;
			}
		}
		
		// Resume (style 3) restores the controls and time scale; restart and menu load scenes 1
		// and 0.
		if(FireButton.MAX_HEALTH > 0 && isPause)
		{
			joystick.SetActive(false);
			touchpad.SetActive(false);
			fireButton.SetActive(false);
			
			GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
			GUI.DrawTexture(new Rect(SW*0.3f,SH*0.2f,SH*0.55f,SH*0.1f),pausetex);
			
			if(GUI.Button(new Rect(SW*0.27f,SH*0.4f,SH*0.2f,SH*0.2f),"",guiSkin.customStyles[3]))
			{
				isPause = false;
				
				joystick.SetActive(true);
				touchpad.SetActive(true);
				fireButton.SetActive(true);
				Time.timeScale = 1;
			}
			
			if(GUI.Button(new Rect(SW*0.45f,SH*0.4f,SH*0.2f,SH*0.2f),"",guiSkin.customStyles[1]))
			{
				Time.timeScale = 1;
				Application.LoadLevel(1);
			}
			
			if(GUI.Button(new Rect(SW*0.63f,SH*0.4f,SH*0.2f,SH*0.2f),"",guiSkin.customStyles[2]))
			{
				Time.timeScale = 1;
				Application.LoadLevel(0);
			}
		}


		if(FireButton.MAX_HEALTH <= 0 )
		{
			// This block runs every frame while dead, but the best score is written only when it
			// is beaten, so PlayerPrefs is saved once per new record.
			if(score > bestScore)
			{
				bestScore = score;

				PlayerPrefs.SetInt("bestScore",bestScore);
				PlayerPrefs.Save();
			}
			joystick.SetActive(false);
			touchpad.SetActive(false);
			fireButton.SetActive(false);
			
			GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
			GUI.DrawTexture(new Rect(SW*0.3f,SH*0.2f,SH*0.55f,SH*0.1f),gameOver);

			if(GUI.Button(new Rect(SW*0.3f,SH*0.4f,SH*0.2f,SH*0.2f),"",guiSkin.customStyles[1]))
			{
				Application.LoadLevel(1);
				Time.timeScale=1;
			}

			if(GUI.Button(new Rect(SW*0.55f,SH*0.4f,SH*0.2f,SH*0.2f),"",guiSkin.customStyles[2]))
			{
				Application.LoadLevel(0);
				Time.timeScale = 1;
			}

			if(isDeathAds)
				isDeathAds = false;
		}
	}
}
