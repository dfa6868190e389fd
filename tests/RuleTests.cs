/*
 * Each test opens a scene afresh through Play, which clears the prefs and stores only the ones
 * given, then plays commands and checks the stored prefs, the loaded scene, the spawned objects or
 * the printed output. Tests run one at a time because this state is shared.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ReplayingAnOlderLevelUnlocksNothing ()
	{
		// Level is stored as 4 while Level1 is played, so clearing its three waves of three kills
		// each must show LevelUp and still leave Level at 4.
		Play.Open("Level1", "Level=4 Levelup=0");
		Play.Do("wait 15");
		Play.Kill(3);
		Play.Do("wait 4");
		Play.Kill(3);
		Play.Do("wait 4");
		Play.Kill(3);
		Play.Do("wait 3");
		Assert.True(Play.Find("LevelUp"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
	}

	/// <summary>
	/// Menu 3 calls its retry button Retrys, and no button may change Levelup from 1.
	/// </summary>
	[Theory]
	[InlineData(1, "Retry", "Level1")]
	[InlineData(2, "Retry", "Level1")]
	[InlineData(3, "Retrys", "Level1")]
	[InlineData(1, "Main", "MainMenu")]
	[InlineData(2, "Main", "MainMenu")]
	[InlineData(3, "Main", "MainMenu")]
	public void EachMenuHandlesItsOwnButtons (int menu, string button, string scene)
	{
		Play.Open("Level1", "Levelup=1");
		string said = Play.Do("send GameManager LoadMenu " + menu, "click " + button);
		Assert.Contains("scene " + scene, said);
		Assert.Equal(1, PlayerPrefs.GetInt("Levelup"));
	}

	/// <summary>
	/// With Levelup=1, Next loads Level1 and stores 2; with Levelup=5, it loads MainMenu and leaves
	/// 5.
	/// </summary>
	[Theory]
	[InlineData(1, "Level1", 2)]
	[InlineData(5, "MainMenu", 5)]
	public void NextGoesToTheNextLevelAndAfterTheLastToTheMenu (int levelup, string scene, int stored)
	{
		Play.Open("Level1", "Levelup=" + levelup);
		Play.Do("send GameManager LoadMenu 3", "click Next");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(stored, PlayerPrefs.GetInt("Levelup"));
		// One more step checks that the loaded scene runs without printing an error.
		Assert.DoesNotContain("error", Play.Do("wait 0.1"));
	}

	[Fact]
	public void NothingTurnsOnAfterTheLastWave ()
	{
		Play.Open("Level1", "Levelup=1");
		// Two nextWave calls reach Wave2; the third must leave no wave object on.
		string said = Play.Do("send WaveManager nextWave", "wait 4", "send WaveManager nextWave", "wait 4");
		Assert.True(Play.Find("Wave2"));
		said += Play.Do("send WaveManager nextWave", "wait 4");
		Assert.False(Play.Find("Wave0") || Play.Find("Wave1") || Play.Find("Wave2"));
		Assert.DoesNotContain("error", said);
	}

	[Theory]
	[InlineData("Enemy", "Blood(Clone)")]
	[InlineData("Building", "Dirt(Clone)")]
	[InlineData("Metal", "Sparks(Clone)")]
	[InlineData("Floor", "Concrete(Clone)")]
	public void EachTagGetsItsImpactEffect (string tag, string effect)
	{
		Play.Open("Test0", "Levels=2");
		GameObject target = new GameObject("Target");
		target.tag = tag;
		target.transform.position = new Vector3(0, 0, 3);
		target.AddComponent<Collider>();
		string said = Play.Do("send Fire FirePointerEnter true");
		// Distinct lets several clones of the same effect pass, but any other clone name fails.
		Assert.Equal(new[] { effect }, Host.Objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.name).Distinct());
		Assert.Equal(tag == "Metal", said.Contains("sound metal"));
		Assert.DoesNotContain("error", said);
	}

	[Fact]
	public void AMissDamagesNothing ()
	{
		Play.Open("Test0", "Levels=2");
		// At x=50 the shot hits nothing, so every EnemyDie keeps Enemy_hp 2.
		Play.Find("Player").transform.position = new Vector3(50, 0, 0);
		string said = Play.Do("send Fire FirePointerEnter true", "wait 0.2");
		Assert.DoesNotContain("Shoot!", said);
		Assert.All(Play.Find("level2animals").GetComponentsInChildren<EnemyDie>(), e => Assert.Equal(2, e.Enemy_hp));
	}

	/// <summary>
	/// Best 3 with score 5 saves 5; best 7 with score 5 keeps 7.
	/// </summary>
	[Theory]
	[InlineData(3, 5, 5)]
	[InlineData(7, 5, 7)]
	public void GameOverSavesOnlyABeatenBestScore (int best, int score, int saved)
	{
		Play.Open("Test0", "Levels=2 bestScore=" + best);
		FireButton.MAX_HEALTH = 0;
		GameController.score = score;
		Play.Do("wait 0.1");
		Assert.Equal(saved, PlayerPrefs.GetInt("bestScore"));
		Assert.Contains("game-over", Host.Drawn);
		Assert.False(Play.Find("Joystick"));
		// After game over, a tap at 450,400 reloads Test0.
		Assert.Contains("scene Test0", Play.Do("tap 450 400"));
	}
}
