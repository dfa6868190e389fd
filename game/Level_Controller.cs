/*
 * On scene start, reads the level number stored under "Levels" and shows the matching animal
 * group, deactivating the other eight. Each check is a separate if, not else-if, but the values
 * are exclusive, so at most one block runs. A stored value outside 1 to 10, including the 0
 * returned when the key was never set, matches no block, so every group keeps the active state it
 * had in the scene. All nine group fields must be assigned in the Inspector, since a matching
 * block calls SetActive on each one.
 */
using UnityEngine;

public class Level_Controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Level 1 has no group of its own. Values 1 and 2 both activate level2animals, so the
		// first two levels show the same animals.
		if (PlayerPrefs.GetInt("Levels") == 1) {
			level2animals.SetActive (true);
			level3animals.SetActive(false);
			level4animals.SetActive(false);
			level5animals.SetActive(false);
			level6animals.SetActive(false);
			level7animals.SetActive(false);
			level8animals.SetActive(false);
			level9animals.SetActive(false);
			level10animals.SetActive(false);

		} if (PlayerPrefs.GetInt("Levels") == 2) {
			level2animals.SetActive (true);
			level3animals.SetActive(false);
			level4animals.SetActive(false);
			level5animals.SetActive(false);
			level6animals.SetActive(false);
			level7animals.SetActive(false);
			level8animals.SetActive(false);
			level9animals.SetActive(false);
			level10animals.SetActive(false);
		
		}

		// From level 3 on, level N activates levelNanimals. For example, Levels = 5 turns on
		// level5animals and turns off the other eight.
		if (PlayerPrefs.GetInt("Levels") == 3) {
			level2animals.SetActive (false);
			level3animals.SetActive(true);
			level4animals.SetActive(false);
			level5animals.SetActive(false);
			level6animals.SetActive(false);
			level7animals.SetActive(false);
			level8animals.SetActive(false);
			level9animals.SetActive(false);
			level10animals.SetActive(false);

		} if (PlayerPrefs.GetInt("Levels") == 4) {
			level2animals.SetActive (false);
			level3animals.SetActive(false);
			level4animals.SetActive(true);
			level5animals.SetActive(false);
			level6animals.SetActive(false);
			level7animals.SetActive(false);
			level8animals.SetActive(false);
			level9animals.SetActive(false);
			level10animals.SetActive(false);

		}
		if (PlayerPrefs.GetInt("Levels") == 5) {
			level2animals.SetActive (false);
			level3animals.SetActive(false);
			level4animals.SetActive(false);
			level5animals.SetActive(true);
			level6animals.SetActive(false);
			level7animals.SetActive(false);
			level8animals.SetActive(false);
			level9animals.SetActive(false);
			level10animals.SetActive(false);
		}
			if (PlayerPrefs.GetInt("Levels") == 6) {
			level2animals.SetActive (false);
			level3animals.SetActive(false);
			level4animals.SetActive(false);
			level5animals.SetActive(false);
			level6animals.SetActive(true);
			level7animals.SetActive(false);
			level8animals.SetActive(false);
			level9animals.SetActive(false);
			level10animals.SetActive(false);
		

		}
		if (PlayerPrefs.GetInt("Levels") == 7) {
			level2animals.SetActive (false);
			level3animals.SetActive(false);
			level4animals.SetActive(false);
			level5animals.SetActive(false);
			level6animals.SetActive(false);
			level7animals.SetActive(true);
			level8animals.SetActive(false);
			level9animals.SetActive(false);
			level10animals.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Levels") == 8) {
			level2animals.SetActive (false);
			level3animals.SetActive(false);
			level4animals.SetActive(false);
			level5animals.SetActive(false);
			level6animals.SetActive(false);
			level7animals.SetActive(false);
			level8animals.SetActive(true);
			level9animals.SetActive(false);
			level10animals.SetActive(false);


		}
		if (PlayerPrefs.GetInt("Levels") == 9) {
			level2animals.SetActive (false);
			level3animals.SetActive(false);
			level4animals.SetActive(false);
			level5animals.SetActive(false);
			level6animals.SetActive(false);
			level7animals.SetActive(false);
			level8animals.SetActive(false);
			level9animals.SetActive(true);
			level10animals.SetActive(false);

		
		}
		// Values 9 and 10 are handled here, though Level_Selection1 to Level_Selection8 store only
		// 1 to 8.
		if (PlayerPrefs.GetInt("Levels") == 10) {
			level2animals.SetActive (false);
			level3animals.SetActive(false);
			level4animals.SetActive(false);
			level5animals.SetActive(false);
			level6animals.SetActive(false);
			level7animals.SetActive(false);
			level8animals.SetActive(false);
			level9animals.SetActive(false);
			level10animals.SetActive(true);

		}

	


	}
	/// <summary>
	/// These are the animal groups toggled by Start. The numeral in each name is the stored level
	/// value that activates it, with level2animals also used for value 1.
	/// </summary>
	public GameObject level2animals;
	public GameObject level3animals;
	public GameObject level4animals;
	public GameObject level5animals;
	public GameObject level6animals;
	public GameObject level7animals;
	public GameObject level8animals;
	public GameObject level9animals;
	public GameObject level10animals;
	public GameObject player;
}
