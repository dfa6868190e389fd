/*
 * Level-select button. Awake reads its number from the GameObject name with int.Parse, which
 * throws on a name that isn't a number. Start disables the button unless its number is below the
 * "Level" pref.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelComplete : MonoBehaviour {	
	public int num;
	private Button myButton;
	public AudioSource btnSound;
	void Awake () 
	{
		if(gameObject.GetComponent<Button>())
		{
			myButton=GetComponent<Button>();
			num=int.Parse(myButton.name);
		}
	}

	void Start () {
		if(myButton)
		{
		// With Level 3, buttons 1 and 2 stay usable and button 3 or higher is disabled.
		if(num>=PlayerPrefs.GetInt("Level"))
		{
			myButton.interactable=false;	
		}
	
		else if(num<=PlayerPrefs.GetInt("Level"))
		{
				
				myButton.interactable=true;
				
		}
	}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void BtnControl (int level)
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			btnSound.Play();
		}
		Application.LoadLevel(3);
		// Stores the chosen level for GameStart and GameManagerS in the loaded scene.
		PlayerPrefs.SetInt("Levelup",level);
		
		
		
	}
	public void BtnBack (string btnback)
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			btnSound.Play();
		}
		if(btnback=="back")
		{
			Application.LoadLevel(0);
			
		}
		
		
		
	}
}
