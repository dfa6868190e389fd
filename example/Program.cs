// The start: loads scene 0 and turns typed lines into a player's input, one command a line, until
// the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		// Scenes must be registered first, because Host.Load(0) reads the scene name and builder
		// at index 0, which builds the main menu.
		Scenes.Register();
		Host.Load(0);
		string line;
		// The loop stops when a script sets Host.Quit, for example through Application.Quit, or
		// when standard input ends. A failing line is reported and the next one is read.
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				// GetBaseException unwraps the TargetInvocationException that reflection calls
				// such as SendMessage put around a script's own error.
				Console.WriteLine("error: " + e.GetBaseException().Message);
			}
		}
	}

	/// <summary>
	/// wait S, click NAME, tap X Y, key NAME, send OBJECT METHOD [ARG], look.
	/// </summary>
	public static void Do (string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word.Length == 0 ? "" : word[0])
		{
			case "wait":
				// Seconds become frames of Host.FrameTime: "wait 0.2" gives 10 frames and "wait
				// 15" gives 750. The loop ends early if the game quits.
				for (int frames = (int)Math.Round(Number(word[1]) / Host.FrameTime); frames > 0 && !Host.Quit; frames--)
				{
					Host.Frame();
				}
				return;
			case "click":
				GameObject clicked = Active(word[1]);
				Button button = clicked.GetComponent<Button>();
				Toggle toggle = clicked.GetComponent<Toggle>();
				// A button that is not interactable falls through to the toggle check. With no
				// toggle there, the click does nothing but run the frame.
				if (button && button.interactable)
				{
					button.onClick();
				}
				else if (toggle)
				{
					toggle.isOn = !toggle.isOn;
				}
				break;
			case "tap":
				Host.Touches.Add(new Vector2(Number(word[1]), Number(word[2])));
				break;
			case "key":
				Host.Keys.Add(Enum.Parse<KeyCode>(word[1]));
				break;
			case "send":
				Active(word[1]).SendMessage(word[2], word.Length > 3 ? word[3] : null);
				break;
			case "look":
				Look();
				return;
			case "":
				return;
			default:
				throw new ArgumentException("unknown command " + word[0]);
		}
		// click, tap, key and send each end with one frame. This lets Update and OnGUI see the new
		// input before Host.Frame clears the keys and touches.
		Host.Frame();
	}

	static float Number (string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Active (string name)
	{
		GameObject found = GameObject.Find(name);
		if (!found)
		{
			throw new ArgumentException("no active object " + name);
		}
		return found;
	}

	static void Look ()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		Console.WriteLine("prefs " + string.Join(" ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
		foreach (GameObject shown in Host.Objects.Where(o => o.activeInHierarchy))
		{
			Slider slider = shown.GetComponent<Slider>();
			Toggle toggle = shown.GetComponent<Toggle>();
			Button button = shown.GetComponent<Button>();
			AudioSource audio = shown.GetComponent<AudioSource>();
			Console.WriteLine("  " + shown.name + " " + shown.transform.position
				+ (slider ? " slider " + slider.value + "/" + slider.maxValue : "")
				+ (toggle ? " toggle " + (toggle.isOn ? "on" : "off") : "")
				+ (button ? (button.interactable ? " button" : " button disabled") : "")
				+ (audio ? (audio.isPlaying ? " playing" : " silent") : ""));
		}
		Console.WriteLine("drew " + string.Join(", ", Host.Drawn));
	}
}
