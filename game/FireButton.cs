/*
 * Turns a held fire input into continuous raycast shooting from near the screen centre, spawning
 * hit effects by surface tag and sending damage to enemies, and shares game state through static
 * fields. FirePointerEnter sets the firing flag, Update calls checkHit each frame while it is set
 * and toggles the muzzle flash, and checkHit throttles the gunshot sound through StartSoundAgain.
 * Start resets the static counters and flags and sets MAX_HEALTH to 1000, which GameController
 * reads as the player's current health.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(GUITexture))]
public class FireButton : MonoBehaviour {

private int touchCount;
public Texture2D FireTexture;
public Texture2D FireNot;

private bool istexFire = true;
[System.NonSerialized]
public static float MAX_HEALTH;

private float SW = Screen.width;
private float SH = Screen.height;

private Rect rectFire;
private Rect rectCrouch;
private bool istexCrouch = true;

public AnimationClip shootFrontPlayerAnim;

public GameObject prefebBlood;
public GameObject prefebDirt;

public AudioClip metalSound;
public AudioClip FireSound;

public float native_width=1280;
public float native_height=800;
public GameObject muzzelFlash;
private RaycastHit hit;

public Animation idle_Anim;

[System.NonSerialized]
public static bool aimSelected = true;

public string ENEMY_TAG;
public string FLOOR_TAG;
public string BUILDING_TAG;
public string METAL_TAG;
public int DAMAGE;

public GameObject player;

[System.NonSerialized]
public static bool fireSelected;

[System.NonSerialized]
public static bool crouchPressedGreen;

[System.NonSerialized]
public static bool crouchPressedBrown;

public bool startFireSound;

[System.NonSerialized]
public static bool fireClicked;

public bool crouchAllowed = true;
public GameObject ThirdPerson;

[System.NonSerialized]
public static bool isZoomBrown;

[System.NonSerialized]
public static bool isZoomGreen;

public GameObject mainCamera;

public Vector3 cameraTempPos;

public GameObject prefebMetal;
public GameObject prefebConcrete;

public GameObject dyingEnemyPrefab;



[System.NonSerialized]
public static bool letItCrouchGreen;

[System.NonSerialized]
public static bool letItCrouchBrown;

public Texture crouchBtnTex;

public GUISkin myGUISkin;
public GameObject bloodRemainsPrefab;

[System.NonSerialized]
public static int numberOfEnemyDead;

[System.NonSerialized]
public static int numberOfHeadEnemyDead;

void Start()
{
	numberOfEnemyDead=0;
	numberOfHeadEnemyDead=0;

	crouchPressedGreen = false;
	crouchPressedBrown = false;
	isZoomBrown = false;
	isZoomGreen = false;

	startFireSound=true;

	MAX_HEALTH=1000;
	// Both sides of the fire and crouch rectangles come from screen width, so they stay square;
	// e.g. at 1280 wide the fire rect is 153.6 px on each side.
	rectFire=new Rect(Screen.width*0.82f,Screen.height*0.05f,Screen.width*0.12f,Screen.width*0.12f);
	rectCrouch = new Rect(Screen.width*0.85f,Screen.height*0.35f,Screen.width*0.1f,Screen.width*0.1f);

	Rect inset = guiTexture.pixelInset;
	inset.x =Screen.width*0.8f;
	inset.y =Screen.height*0.1f;
	inset.width =Screen.width*0.1f;
	inset.height =Screen.width*0.1f;
	guiTexture.pixelInset = inset;

	// Layer 21 gives the shooting clip priority over lower animation layers, and looping keeps it
	// playing while fire is held.
	ThirdPerson.animation[shootFrontPlayerAnim.name].layer = 21;
	ThirdPerson.animation[shootFrontPlayerAnim.name].wrapMode=WrapMode.Loop;

	letItCrouchGreen = false;
	letItCrouchBrown = false;
}

void Update()
{
	// Firing is continuous: a raycast runs every frame while isFire is true, not once per press.
	if(isFire)
	{
		checkHit();
		muzzelFlash.SetActiveRecursively(true);
	}
	else
		muzzelFlash.SetActiveRecursively(false);

	// Crouch permission depends on whether an object with this exact name exists in the scene,
	// looked up by name every frame.
	if(GameObject.Find("PointerDown"))
		letItCrouchGreen = true;
	else
		letItCrouchGreen = false;

	if(GameObject.Find("PointerDownBrown"))
		letItCrouchBrown = true;
	else
		letItCrouchBrown = false;

	for (int i = 0;i<Input.touchCount;i++)
	{	if(rectFire.Contains(Input.GetTouch(i).position))
		{
			if(Input.touchCount>0)
			{
				istexFire=false;
			}
		}
	}
}

bool isFire;
public void FirePointerEnter(bool b)
{
	if(b)
	{
		isFire = true;
	}
	else
		isFire = false;
}

public void checkHit()
{
	// The gunshot plays at most once per 0.5 s, because startFireSound stays false until the
	// invoked StartSoundAgain sets it back.
	if(startFireSound)
	{
		AudioSource.PlayClipAtPoint(FireSound,transform.position);

		startFireSound=false;

		Invoke("StartSoundAgain",0.5f);
	}

	// The ray leaves the camera slightly right of the viewport centre (x 0.51).
	Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.51f,0.5f,10));

	fireClicked = true;

	if(Physics.Raycast(ray,out hit))
	{
		Vector3 gunPlace = GameObject.Find("GunPoint").transform.position;

		print(hit.collider.tag);

		Vector3 incomingVec = hit.point - gunPlace;

		// The reflected vector only feeds the debug rays drawn in the editor.
		Vector3 reflectVec = Vector3.Reflect(incomingVec,hit.normal);

		Debug.DrawLine (gunPlace,hit.point,Color.red);
		Debug.DrawRay(hit.point , reflectVec , Color.green);

		// Each tag check is a separate if, so a hit spawns the effect for every configured tag
		// that matches; each effect is destroyed after 0.25 s.
		if(hit.collider.tag == ENEMY_TAG)
		{
			GameObject blood = (GameObject)Instantiate(prefebBlood,hit.point,transform.rotation);
			Destroy(blood,0.25f);

			Debug.Log("Shoot!");

			// DontRequireReceiver means an object with no ApplyDamage handler takes the hit
			// silently, with no error.
			hit.transform.SendMessage("ApplyDamage",DAMAGE,SendMessageOptions.DontRequireReceiver);
		}

		if(hit.collider.tag == BUILDING_TAG)
		{
			GameObject dirt = (GameObject)Instantiate(prefebDirt,hit.point,transform.rotation);
			Destroy(dirt,0.25f);
		}

		if(hit.collider.tag == METAL_TAG)
		{
			GameObject metal = (GameObject)Instantiate(prefebMetal,hit.point,transform.rotation);

			AudioSource.PlayClipAtPoint(metalSound,hit.collider.gameObject.transform.position);

			Destroy(metal,0.25f);
		}

		if(hit.collider.tag == FLOOR_TAG)
		{
			GameObject concrete = (GameObject)Instantiate(prefebConcrete,hit.point,transform.rotation);
			Destroy(concrete,0.25f);
		}
	}
}

void StartSoundAgain()
{
	startFireSound=true;
}

void CrouchAllowedTrue()
{
	crouchAllowed = true;
}

IEnumerator wait()
{
	yield return new WaitForSeconds(2.0f);
}

IEnumerator WaitAndHit()
{
	yield return new WaitForSeconds(1);

	checkHit();
}
}
