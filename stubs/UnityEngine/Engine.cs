// A stand-in for the Unity engine, not the engine: its services as the game's scripts call them.
// Sound, pictures and physics are plain records: a renderer and a device are not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800 here, whereas Unity reports the real screen size.
		/// </summary>
		public const int width = 1280;
		public const int height = 800;
	}

	public static class Input
	{
		public static int touchCount { get { return Host.Touches.Count; } }

		public static bool GetKeyDown (KeyCode key)
		{
			return Host.Keys.Contains(key);
		}

		public static Touch GetTouch (int index)
		{
			return new Touch { position = Host.Touches[index] };
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt (string key)
		{
			int value;
			Host.Prefs.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Host.Prefs[key] = value;
		}

		/// <summary>
		/// Keeps nothing beyond the process, whereas Unity writes the preferences to disk.
		/// </summary>
		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			Host.Prefs.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Host.Scenes[loadedLevel]; } }

		public static void LoadLevel (int index)
		{
			Host.next = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel(Host.Scenes.IndexOf(name));
		}

		public static void LoadLevelAsync (int index)
		{
			LoadLevel(index);
		}

		public static void OpenURL (string url)
		{
			// Only logs the address; Unity opens it in the browser.
			Debug.Log("open " + url);
		}

		public static void Quit ()
		{
			Debug.Log("the game quits");
			Host.Quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c); }
		}

		/// <summary>
		/// Looks along +z from the camera, bent by the point's offset from the viewport centre.
		/// </summary>
		public Ray ViewportPointToRay (Vector3 position)
		{
			// Ignores the camera's rotation and field of view, which Unity's ray follows.
			return new Ray(transform.position, new Vector3(position.x - 0.5f, position.y - 0.5f, 1));
		}
	}

	/// <summary>
	/// A sphere of radius around its object's position.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 1;
	}

	public class CapsuleCollider : Collider
	{
	}

	public static class Physics
	{
		/// <summary>
		/// Every collider is tested as a sphere of its radius, unlike Unity, which tests each
		/// collider's own shape.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider collider in Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
			{
				Vector3 toCentre = collider.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float aside = Vector3.Dot(toCentre, toCentre) - along * along;
				float distance = along - (float)Math.Sqrt(collider.radius * collider.radius - aside);
				if (aside <= collider.radius * collider.radius && distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = collider;
					hitInfo.point = ray.origin + ray.direction * distance;
					hitInfo.normal = (hitInfo.point - collider.transform.position).normalized;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void Pause ()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Debug.Log("sound " + clip.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
				{
					states[name] = new AnimationState();
				}
				return states[name];
			}
		}
	}

	public class AnimationState
	{
		public int layer;
		public WrapMode wrapMode;
	}

	/// <summary>
	/// Records what OnGUI draws in Host.Drawn; a button is pressed by a touch inside its rect.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Host.Drawn.Add(text);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Host.Drawn.Add(image.name);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Host.Touches.Any(t => position.Contains(new Vector2(t.x, Screen.height - t.y)));
		}

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			return Button(position, image.name, style);
		}
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public static class Resources
	{
		/// <summary>
		/// There is no art: every path gives a blank placeholder texture named after it.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance)
		{
			// Unity gives null for a path with no asset.
			return new Texture2D { name = path };
		}
	}
}
