using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scenes, prefs and time are the stand-in's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes with the example's own commands.
/// </summary>
public static class Play
{
	/// <summary>
	/// Loads a scene afresh with only the given prefs stored ("Level=3 Levelup=1"), and runs it
	/// for 0.1 s.
	/// </summary>
	public static void Open (string scene, string prefs = "")
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		foreach (string[] pair in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
		{
			PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
		}
		Time.timeScale = 1;
		Host.Quit = false;
		Host.Load(Host.Scenes.IndexOf(scene));
		Do("wait 0.1");
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public static string Do (params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string line in lines)
			{
				Program.Do(line);
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static void Kill (int enemies)
	{
		Do(Enumerable.Repeat("send Enemy ApplyDamage 5", enemies).ToArray());
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find(name);
	}

	public static T Get<T> (string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
