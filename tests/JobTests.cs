/*
 * Plays the example's scenes through Play and checks what the game scripts leave in the engine's
 * static state. Each test opens a scene, some with preferences given as key=value pairs, and feeds
 * command lines in Program.Do's language. It then asserts on the loaded scene, timeScale,
 * PlayerPrefs, which objects are active, control values, what OnGUI drew and the logged text that
 * Play.Do returns. Since that state is shared, the tests rely on xUnit running one class's methods
 * one after another.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the scripts offer a player or another script, played through the
/// example's scenes.
/// </summary>
public class JobTests
{
	[Fact]
	public void FirstRunStoresLevelTwoAndEscapeQuitsOnlyOnTheMainMenu ()
	{
		Play.Open("Level1");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		// Escape is pressed in Level1 first to show that it does not quit there; the same key on
		// the main menu sets Host.Quit.
		Play.Do("key Escape");
		Assert.False(Host.Quit);
		Play.Open("MainMenu");
		Play.Do("key Escape");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void TogglesStoreMusicAndSoundAndEachSceneRestoresThem ()
	{
		Play.Open("MainMenu");
		// Rate is clicked after both toggles are on, so its click sound plays. With sound off, as
		// in the next test, the same click stays silent.
		Play.Do("click Music", "click Sound", "click Rate");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(Play.Get<AudioSource>("MusicSource").isPlaying);
		Assert.True(Play.Get<AudioSource>("ClickSound").isPlaying);
		Play.Do("click Music");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.False(Play.Get<AudioSource>("MusicSource").isPlaying);
		Play.Open("MainMenu", "music=1 sound=1");
		Assert.True(Play.Get<Toggle>("Music").isOn);
		Assert.True(Play.Get<Toggle>("Sound").isOn);
		Play.Open("Level1", "music=1");
		Assert.True(Play.Get<AudioSource>("MusicSource").isPlaying);
	}

	[Fact]
	public void MainMenuPlaysAndOpensTheStoreWithoutClickSoundWhileSoundIsOff ()
	{
		Play.Open("MainMenu");
		// Splitting the logged text on the store address and taking one from the piece count
		// counts the openings: one for each of the two clicks.
		Assert.Equal(2, Play.Do("click Rate", "click More").Split("open https://itunes.apple.com/").Length - 1);
		Assert.False(Play.Get<AudioSource>("ClickSound").isPlaying);
		Play.Do("click Play");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonsBelowTheStoredLevelStartThatLevel ()
	{
		// With Level=3 only buttons below 3 are interactable, so Program.Do ignores the click on 3
		// and the scene stays. Button 2 calls BtnControl(1), after which Levelup is 1 and Level1
		// loads.
		Play.Open("LevelSelection", "Level=3");
		Assert.True(Play.Get<Button>("2").interactable);
		Assert.False(Play.Get<Button>("3").interactable);
		Assert.False(Play.Get<Button>("4").interactable);
		Play.Do("click 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Play.Do("click 2");
		Assert.Equal(1, PlayerPrefs.GetInt("Levelup"));
		Assert.Equal("Level1", Application.loadedLevelName);
		Play.Open("LevelSelection");
		Play.Do("click Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheIntroHidesThePlayerUntilControlIsHandedOver ()
	{
		Play.Open("Level1");
		Assert.True(Play.Find("Level0"));
		Assert.True(Play.Find("IntroCamera0"));
		Assert.False(Play.Find("Player") || Play.Find("Joystick") || Play.Find("Fire"));
		Assert.False(Waypoints.inPlayerInRange);
		Play.Do("wait 15");
		Assert.True(Play.Find("Player") && Play.Find("Joystick") && Play.Find("Fire"));
		Assert.False(Play.Find("IntroCamera0"));
		Assert.True(Waypoints.inPlayerInRange);
		Play.Do("send GameStart ChangeLevel 1");
		Assert.False(Play.Find("Level0"));
		Assert.True(Play.Find("Level1"));
		Assert.False(Waypoints.inPlayerInRange);
	}

	[Fact]
	public void ThePlayerStandsAtTheLevelsPointWithFullSliders ()
	{
		// Levelup=2 puts the player at PlayerPoint2, x = 200. EnemyHealth counts level 2's
		// enemies: 3 waves of 5 gives 15.
		Play.Open("Level1", "Levelup=2");
		Assert.Equal(200, Play.Find("Player").transform.position.x);
		Assert.Equal(15, Play.Get<Slider>("EnemyHealth").value);
		Assert.Equal(15, Play.Get<Slider>("EnemyHealth").maxValue);
		Assert.Equal(200, Play.Get<Slider>("PlayerHealth").value);
	}

	[Fact]
	public void HoldingFireShootsFromTheCameraCentre ()
	{
		Play.Open("Level1", "Levelup=1");
		Play.Do("wait 9");
		// The camera looks along +z from x = 100, so the centre ray meets the nearest Enemy, at z
		// = 5. 0.2 s is 10 frames, with exactly one fire sound, and a second sound comes within
		// the next 0.4 s.
		string said = Play.Do("send Fire FirePointerEnter true", "wait 0.2");
		Assert.Single(said.Split('\n'), line => line.StartsWith("sound fire"));
		Assert.Contains("EnemyCounter == 1", said);
		Assert.True(Play.Find("Blood(Clone)"));
		Assert.True(Play.Find("MuzzleFlash"));
		Assert.Contains("sound fire", Play.Do("wait 0.4"));
		new GameObject("PointerDown");
		Play.Do("send Fire FirePointerEnter false", "tap 1100 100");
		Assert.False(Play.Find("MuzzleFlash"));
		Assert.True(FireButton.letItCrouchGreen);
		Assert.False(FireButton.letItCrouchBrown);
		FireButton fire = Play.Get<FireButton>("Fire");
		Assert.False((bool)typeof(FireButton).GetField("istexFire", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(fire));
	}

	[Fact]
	public void AnEnemyDiesOnlyBelowZeroAndReportsItsKill ()
	{
		Play.Open("Level1", "Levelup=1");
		GameObject enemy = Play.Find("Enemy");
		// Enemy_hp is 2, so 2 damage leaves the enemy alive and only the next point kills it.
		// EnemyHealth then drops from 12 (level 1's 3 waves of 4) to 11.
		Play.Do("send Enemy ApplyDamage 2");
		Assert.True(enemy);
		Assert.Equal(12, Play.Get<Slider>("EnemyHealth").value);
		Play.Do("send Enemy ApplyDamage 1");
		Assert.False(enemy);
		Assert.Equal(11, Play.Get<Slider>("EnemyHealth").value);
		Assert.True(Play.Find("DeadEnemy(Clone)"));
	}

	/// <summary>
	/// Each level has three equal waves; the last kill unlocks the next level and shows LevelUp.
	/// </summary>
	[Theory]
	[InlineData(0, 3)]
	[InlineData(1, 4)]
	[InlineData(2, 5)]
	[InlineData(3, 5)]
	[InlineData(4, 6)]
	[InlineData(5, 6)]
	public void WavesFollowTheKillsAndTheLastKillEndsTheLevel (int levelup, int perWave)
	{
		Play.Open("Level1", "Level=" + (levelup + 2) + " Levelup=" + levelup);
		// For levelup 0 with 3 per wave: the slider starts at 9, and kills of 3, 3 and 2 leave 1.
		// The last kill stores Level 3, and LevelUp shows 3 s later, not at 2.9 s. The waits of 4
		// s let the next wave appear, since Wave1 is not shown at once.
		Play.Do("wait 15");
		Slider enemies = Play.Get<Slider>("EnemyHealth");
		Assert.Equal(3 * perWave, enemies.maxValue);
		Play.Kill(perWave);
		Assert.False(Play.Find("Wave1"));
		Play.Do("wait 4");
		Play.Kill(perWave);
		Play.Do("wait 4");
		Play.Kill(perWave - 1);
		Play.Do("wait 3");
		Assert.False(Play.Find("LevelUp"));
		Assert.Equal(1, enemies.value);
		Play.Kill(1);
		Assert.Equal(0, enemies.value);
		Assert.Equal(levelup + 3, PlayerPrefs.GetInt("Level"));
		Play.Do("wait 2.9");
		Assert.False(Play.Find("LevelUp"));
		Play.Do("wait 0.1");
		Assert.True(Play.Find("LevelUp"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HealthAtZeroPlaysOnAndBelowZeroGameOverShowsAfterTwoSeconds ()
	{
		Play.Open("Level1", "Levelup=1");
		// 200 damage leaves health at exactly 0 and play goes on. One more point takes it below
		// zero, and GameOver shows at 2 s, not at 1.9 s.
		Play.Do("send GameManager CalculatePlayerHealth 200", "wait 2.5");
		Assert.Equal(0, Play.Get<Slider>("PlayerHealth").value);
		Assert.False(Play.Find("GameOver"));
		Play.Do("send GameManager CalculatePlayerHealth 1", "wait 1.9");
		Assert.False(Play.Find("GameOver"));
		Play.Do("wait 0.1");
		Assert.True(Play.Find("GameOver"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseIsRefusedWhileAMenuShowsAndResumeGoesOn ()
	{
		Play.Open("Level1", "Levelup=1");
		Play.Do("click Pause");
		Assert.True(Play.Find("PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		// With LevelUp shown through LoadMenu 3, the second Pause is refused. Resume then hides
		// the earlier PauseMenu and sets timeScale back to 1.
		Play.Do("send GameManager LoadMenu 3", "click Pause", "click Resume");
		Assert.False(Play.Find("PauseMenu"));
		Assert.True(Play.Find("LevelUp"));
		Assert.Equal(1, Time.timeScale);
		Play.Do("send GameManager UnLoadMenu 3", "send GameManager LoadMenu 2", "click Pause");
		Assert.False(Play.Find("PauseMenu"));
	}

	[Fact]
	public void TheEnemyHealthBarNarrowsByScaleValue ()
	{
		Play.Open("Level1");
		Play.Do("send EnemyHealthBar DecreaseValue", "send EnemyHealthBar DecreaseValue");
		Assert.Equal(0.54f, Play.Find("EnemyHealthBar").transform.localScale.x, 4);
	}

	[Fact]
	public void TheHudHidesAndShowsTheJoystick ()
	{
		Play.Open("Level1", "Levelup=1");
		Play.Do("send HUD show_hud");
		Assert.True(Play.Find("Joystick"));
		Play.Do("send HUD hide_hund");
		Assert.False(Play.Find("Joystick"));
	}

	[Fact]
	public void LevelFlagsShowTheirButtonsAndAChoiceLoadsTest0 ()
	{
		Play.Open("LevelSelection", "Level2=1 Level4=1 Level6=1 Level8=1");
		string[] shown = Host.Objects.Where(o => o.activeInHierarchy && (o.name.StartsWith("Level") || o.name.StartsWith("Locked"))).Select(o => o.name).ToArray();
		// Objects keeps creation order, so Levels and LevelSelect come first. Each level from 2 to
		// 8 then shows either its Level button or its Locked object. The six numbered buttons
		// match neither prefix.
		Assert.Equal(new[] { "Levels", "LevelSelect", "Level2", "Locked3", "Level4", "Locked5", "Level6", "Locked7", "Level8" }, shown);
		Play.Do("click Level4");
		Assert.Equal(4, PlayerPrefs.GetInt("Levels"));
		Assert.Equal("Test0", Application.loadedLevelName);
	}

	/// <summary>
	/// The level chosen in LevelSelection picks the animal group of Test0; level 1 has none of its own.
	/// </summary>
	[Theory]
	[InlineData(1, 2)]
	[InlineData(2, 2)]
	[InlineData(3, 3)]
	[InlineData(4, 4)]
	[InlineData(5, 5)]
	[InlineData(6, 6)]
	[InlineData(7, 7)]
	[InlineData(8, 8)]
	public void TheChosenLevelShowsOnlyItsAnimals (int chosen, int group)
	{
		Play.Open("LevelSelection");
		// Chosen levels 1 and 2 both show level2animals. The load happens at the end of the send's
		// frame, and the 0.1 s wait runs 5 frames of Test0 so its scripts awake and start.
		Play.Do("send LevelSelect Level_Selection" + chosen, "wait 0.1");
		Assert.Equal("Test0", Application.loadedLevelName);
		Assert.Equal(new[] { "level" + group + "animals" }, Host.Objects.Where(o => o.activeInHierarchy && o.name.EndsWith("animals")).Select(o => o.name));
	}

	[Fact]
	public void TheHudPausesResumesAndClearsTheLevel ()
	{
		Play.Open("Test0", "Levels=2");
		Assert.Contains("Score : 0", Host.Drawn);
		Assert.Contains("targetPointer", Host.Drawn);
		// GUI.Button turns a tap's y upside down against the 800-pixel screen, so tap 60 730 lands
		// at GUI point (60, 70).
		Play.Do("tap 60 730");
		Assert.True(GameController.isPause);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Play.Find("Joystick"));
		Play.Do("tap 400 400");
		Assert.False(GameController.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Find("Joystick"));
		Play.Do("send Fire FirePointerEnter true", "wait 0.2");
		Assert.Contains("levelClear", Host.Drawn);
		Assert.False(Play.Find("Joystick"));
		Play.Do("tap 750 400");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
