// A stand-in for the Unity engine, not the engine: the host's side. It runs frames of 0.02 s,
// holds the scene list with a builder for each scene, takes key and touch input for the next frame
// and keeps what OnGUI drew in the last frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		public static readonly List<string> Scenes = new List<string>();
		public static readonly List<Action> Builders = new List<Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, int> Prefs = new Dictionary<string, int>();
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static readonly List<Vector2> Touches = new List<Vector2>();
		public static readonly List<string> Drawn = new List<string>();
		public static bool Quit;
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static int next = -1;
		static List<Timer> timers = new List<Timer>();

		class Timer
		{
			public MonoBehaviour owner;
			public float left;
			public IEnumerator routine;
			public Action action;
		}

		/// <summary>
		/// A prefab: an object outside the scene, for Instantiate to copy.
		/// </summary>
		public static GameObject Prefab (string name)
		{
			GameObject prefab = new GameObject(name);
			Objects.Remove(prefab);
			return prefab;
		}

		public static void Load (int index)
		{
			foreach (GameObject old in Objects.ToArray())
			{
				Remove(old);
			}
			timers.Clear();
			doomed.Clear();
			next = -1;
			Application.loadedLevel = index;
			Debug.Log("scene " + Scenes[index]);
			Builders[index]();
		}

		public static void Frame ()
		{
			foreach (MonoBehaviour script in Live())
			{
				script.awoke |= Call(script, !script.awoke, "Awake");
			}
			foreach (MonoBehaviour script in Live())
			{
				script.started |= Call(script, script.awoke && !script.started, "Start");
			}
			foreach (MonoBehaviour script in Live())
			{
				Call(script, script.started, "Update");
			}
			foreach (Timer timer in timers.ToArray())
			{
				timer.left -= FrameTime * Time.timeScale;
				if (timer.owner != null && (!timer.owner || timer.routine != null && !timer.owner.gameObject.activeInHierarchy))
				{
					timers.Remove(timer);
				}
				else if (timer.left < 0.0001f)
				{
					timers.Remove(timer);
					Guard(timer.routine != null ? () => Resume(timer.owner, timer.routine) : timer.action);
				}
			}
			Drawn.Clear();
			foreach (MonoBehaviour script in Live())
			{
				Call(script, script.started, "OnGUI");
			}
			Keys.Clear();
			Touches.Clear();
			foreach (GameObject gone in doomed.ToArray())
			{
				Remove(gone);
			}
			doomed.Clear();
			if (next >= 0)
			{
				Load(next);
			}
		}

		static List<MonoBehaviour> Live ()
		{
			return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>
		/// Calls the method when it is due and the script is live; tells whether it was called.
		/// </summary>
		static bool Call (MonoBehaviour script, bool due, string method)
		{
			if (!due || !script || !script.gameObject.activeInHierarchy)
			{
				return false;
			}
			MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			Guard(() => found?.Invoke(script, null));
			return true;
		}

		/// <summary>
		/// As in Unity, a script's error is logged and the game goes on.
		/// </summary>
		static void Guard (Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.Log("error: " + e.GetBaseException().Message);
			}
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				timers.Add(new Timer { owner = owner, routine = routine, left = wait == null ? 0 : wait.seconds });
			}
		}

		internal static void After (MonoBehaviour owner, float time, Action action)
		{
			timers.Add(new Timer { owner = owner, left = time, action = action });
		}

		static void Remove (GameObject gone)
		{
			foreach (Transform child in gone.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
			gone.transform.parent = null;
			gone.destroyed = true;
			gone.components.ForEach(c => c.destroyed = true);
			Objects.Remove(gone);
		}
	}
}
