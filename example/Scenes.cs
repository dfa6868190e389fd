// The host's part: the four scenes of the build list, built in code with the objects, names and
// field values that a scene file would hold. There is no art; textures and clips are blank.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Both lists are cleared first, so a second call adds no duplicates. They are filled in the
	/// same order because a scene's index picks its builder: 0 MainMenu, 1 Test0, 2 LevelSelection,
	/// 3 Level1.
	/// </summary>
	public static void Register ()
	{
		Host.Scenes.Clear();
		Host.Scenes.AddRange(new[] { "MainMenu", "Test0", "LevelSelection", "Level1" });
		Host.Builders.Clear();
		Host.Builders.AddRange(new Action[] { MainMenu, Test0, LevelSelection, Level1 });
	}

	/// <summary>
	/// The position is set before the parent, and setting the parent does not move the object. So x
	/// and z are world coordinates, and y is always 0.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float z = 0)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, 0, z);
		made.transform.parent = parent == null ? null : parent.transform;
		return made;
	}

	static GameObject Click (string name, GameObject parent, Action click)
	{
		GameObject made = Make(name, parent);
		made.AddComponent<Button>().onClick = click;
		return made;
	}

	/// <summary>
	/// The music and click sounds sit on their own objects, MusicSource and ClickSound, where Look
	/// and the tests find them by name.
	/// </summary>
	static UIController Interface ()
	{
		UIController ui = Make("UIController").AddComponent<UIController>();
		ui.Musix = Make("MusicSource").AddComponent<AudioSource>();
		ui.btnSound = Make("ClickSound").AddComponent<AudioSource>();
		return ui;
	}

	static GameManagerS Manager (GameObject player)
	{
		GameManagerS manager = Make("GameManager").AddComponent<GameManagerS>();
		manager.player = player;
		manager.PlayerHealth = Make("PlayerHealth").AddComponent<Slider>();
		manager.EnemyHealth = Make("EnemyHealth").AddComponent<Slider>();
		return manager;
	}

	/// <summary>
	/// The Enemy tag is the one FireButton's ENEMY_TAG names, and the capsule collider is what
	/// Physics.Raycast can hit. The death prefab is named Dead plus the object's name, so an Enemy
	/// leaves a DeadEnemy(Clone).
	/// </summary>
	static void Enemy (string name, GameObject parent, float x, float z)
	{
		GameObject enemy = Make(name, parent, x, z);
		enemy.tag = "Enemy";
		enemy.AddComponent<CapsuleCollider>();
		EnemyDie die = enemy.AddComponent<EnemyDie>();
		die.Enemy_hp = 2;
		die.EnemyDead = Host.Prefab("Dead" + name);
	}

	/// <summary>
	/// The player with its camera, the fire button and the joystick, as in Level1 and Test0.
	/// </summary>
	static GameObject Player ()
	{
		// The camera is a child tagged MainCamera, so Camera.main finds it only while the player
		// is active. Joystick and Fire are top-level objects, not children of the player, so they
		// are shown and hidden apart from it.
		GameObject player = Make("Player");
		Make("Camera", player).AddComponent<Camera>().gameObject.tag = "MainCamera";
		Make("GunPoint", player);
		Make("Joystick");
		FireButton fire = Make("Fire").AddComponent<FireButton>();
		fire.player = player;
		fire.ThirdPerson = Make("ThirdPerson", player);
		fire.ThirdPerson.AddComponent<Animation>();
		fire.shootFrontPlayerAnim = new AnimationClip { name = "shootFront" };
		fire.muzzelFlash = Make("MuzzleFlash", player);
		fire.FireSound = new AudioClip { name = "fire" };
		fire.metalSound = new AudioClip { name = "metal" };
		fire.prefebBlood = Host.Prefab("Blood");
		fire.prefebDirt = Host.Prefab("Dirt");
		fire.prefebMetal = Host.Prefab("Sparks");
		fire.prefebConcrete = Host.Prefab("Concrete");
		fire.ENEMY_TAG = "Enemy";
		fire.FLOOR_TAG = "Floor";
		fire.BUILDING_TAG = "Building";
		fire.METAL_TAG = "Metal";
		fire.DAMAGE = 1;
		return player;
	}

	static void MainMenu ()
	{
		Make("GameManager").AddComponent<GameManagerS>();
		UIController ui = Interface();
		ui.Tmusic = Make("Music").AddComponent<Toggle>();
		ui.Tmusic.onValueChanged = on => ui.ToggleMusic();
		ui.Sounds = Make("Sound").AddComponent<Toggle>();
		ui.Sounds.onValueChanged = on => ui.ToggleSound();
		GameObject menu = Make("MainMenu");
		// foreach gives each closure its own copy of name, so Play, Rate and More each send their
		// own.
		foreach (string name in new[] { "Play", "Rate", "More" })
		{
			Click(name, menu, () => ui.BtnControl(name));
		}
	}

	static void LevelSelection ()
	{
		AudioSource sound = Make("ClickSound").AddComponent<AudioSource>();
		for (int number = 1; number <= 6; number++)
		{
			LevelComplete level = Make(number.ToString()).AddComponent<LevelComplete>();
			level.btnSound = sound;
			// chosen is copied inside the loop because all closures share the one for variable,
			// which ends at 7. With the copy, button "2" calls BtnControl(1).
			int chosen = number - 1;
			level.gameObject.AddComponent<Button>().onClick = () => level.BtnControl(chosen);
		}
		LevelComplete back = Make("Levels").AddComponent<LevelComplete>();
		back.btnSound = sound;
		Click("Back", null, () => back.BtnBack("back"));
		LevelSelection_Script select = Make("LevelSelect").AddComponent<LevelSelection_Script>();
		select.UnLockedButton = new GameObject[7];
		select.LockedButton = new GameObject[7];
		// This makes seven pairs for levels 2 to 8: i = 0 gives the button Level2, its handler
		// Level_Selection2 and the object Locked2. The handler is sent to LevelSelect at click
		// time, after finding it by name, so that object must be active then.
		for (int i = 0; i < 7; i++)
		{
			string handler = "Level_Selection" + (i + 2);
			select.UnLockedButton[i] = Click("Level" + (i + 2), null, () => GameObject.Find("LevelSelect").SendMessage(handler));
			select.LockedButton[i] = Make("Locked" + (i + 2));
		}
	}

	static void Level1 ()
	{
		GameObject player = Player();
		UIController ui = Interface();
		GameManagerS manager = Manager(player);
		manager.PlayerPoints = new GameObject[6];
		manager.menues = new GameObject[4];
		// Menus are stored at indexes 1 to 3, and index 0 stays null. In each string the first
		// word names the menu and the rest name its buttons, so index 2 makes GameOver with Retry
		// and Main. All menus start hidden.
		string[] menus = { "", "PauseMenu Resume Retry Main", "GameOver Retry Main", "LevelUp Next Main Retrys" };
		for (int index = 1; index < 4; index++)
		{
			string[] names = menus[index].Split(' ');
			manager.menues[index] = Make(names[0]);
			manager.menues[index].SetActive(false);
			foreach (string name in names.Skip(1))
			{
				Click(name, manager.menues[index], () => ui.BtnControl(name));
			}
		}
		Click("Pause", null, () => ui.BtnControl("Pause"));
		// Find only sees active objects; this works because Player made Joystick just before, and
		// it is active.
		Make("HUD").AddComponent<HudController>().JoyStick = GameObject.Find("Joystick");
		Make("EnemyHealthBar").AddComponent<EnemyHealthPower>();
		GameStart start = Make("GameStart").AddComponent<GameStart>();
		start.Player = player;
		start.playerJoyStick = GameObject.Find("Joystick");
		start.ShootButton = GameObject.Find("Fire");
		start.Levels = new GameObject[6];
		start.myStartSceneCamera = new Camera[6];
		start.PlayerCarCamera = new GameObject[6];
		// These are the enemies per wave for each of the six levels. With three waves, level 0 has
		// 9 enemies and level 5 has 18.
		int[] perWave = { 3, 4, 5, 5, 6, 6 };
		for (int level = 0; level < 6; level++)
		{
			// Level n's player point and intro camera stand at x = 100n, e.g. 200 for level 2,
			// with the camera at z = -20. Its enemies stand at the same x, at z = 5, 7, 9 and on.
			manager.PlayerPoints[level] = Make("PlayerPoint" + level, null, level * 100);
			start.myStartSceneCamera[level] = Make("IntroCamera" + level, null, level * 100, -20).AddComponent<Camera>();
			start.myStartSceneCamera[level].gameObject.SetActive(false);
			start.PlayerCarCamera[level] = Make("CarCamera" + level);
			start.Levels[level] = Make("Level" + level);
			start.Levels[level].SetActive(false);
			WaveManager waves = Make("WaveManager", start.Levels[level]).AddComponent<WaveManager>();
			waves.Waves = new GameObject[3];
			for (int wave = 0; wave < 3; wave++)
			{
				waves.Waves[wave] = Make("Wave" + wave, waves.gameObject);
				waves.Waves[wave].SetActive(false);
				for (int i = 0; i < perWave[level]; i++)
				{
					Enemy("Enemy", waves.Waves[wave], level * 100, 5 + 2 * i);
				}
			}
		}
	}

	static void Test0 ()
	{
		GameObject player = Player();
		Manager(player);
		Level_Controller animals = Make("Animals").AddComponent<Level_Controller>();
		animals.player = player;
		for (int level = 2; level <= 10; level++)
		{
			GameObject group = Make("level" + level + "animals", animals.gameObject);
			// GetField looks up Level_Controller's public field named like the group,
			// level2animals to level10animals. A missing field gives null, and SetValue then
			// throws.
			typeof(Level_Controller).GetField(group.name).SetValue(animals, group);
			Enemy("Animal", group, 0, 5);
			Enemy("Animal", group, 0, 7);
		}
		GameController hud = Make("GameController").AddComponent<GameController>();
		hud.guiSkin = new GUISkin { customStyles = Enumerable.Range(0, 5).Select(i => new GUIStyle()).ToArray() };
		hud.joystick = GameObject.Find("Joystick");
		hud.touchpad = Make("Touchpad");
		hud.fireButton = GameObject.Find("Fire");
		hud.level = animals.gameObject;
		hud.levelClearTex = new Texture2D { name = "levelClear" };
		hud.comingsoon = new Texture2D { name = "comingsoon" };
	}
}
