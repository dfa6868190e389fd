// A stand-in for the Unity engine, not the engine: objects, components and messages, with only the
// members that the game's scripts call. No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Copies only a GameObject's own components, shallowly and without its children. Unity
		/// clones the whole hierarchy and also accepts a component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			foreach (Component part in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)part.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoke = clone.started = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes only whole objects here: a component fails the cast. Unity's Destroy removes just
		/// that component.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Host.doomed.Add((GameObject)obj);
		}

		public static void Destroy (Object obj, float t)
		{
			Host.After(null, t, () => Destroy(obj));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public void SetActiveRecursively (bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		/// <summary>
		/// Compares whole names only; Unity's Find also reads a name with slashes as a path.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component
		{
			foreach (RequireComponent need in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (components.All(c => !need.type.IsInstanceOfType(c)))
				{
					Add((Component)Activator.CreateInstance(need.type));
				}
			}
			return (T)Add(Activator.CreateInstance<T>());
		}

		Component Add (Component part)
		{
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			if (!activeInHierarchy)
			{
				return new T[0];
			}
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component part in components.ToArray())
			{
				MethodInfo method = part.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null)
				{
					ParameterInfo[] parameters = method.GetParameters();
					method.Invoke(part, parameters.Length == 0 ? null : new object[] { Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.Log("error: SendMessage " + methodName + " has no receiver on " + name);
			}
		}
	}

	public class Component : Object
	{
		internal bool awoke, started;
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public string tag { get { return gameObject.tag; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing, where Unity returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Host.Resume(this, routine);
		}

		public void Invoke (string methodName, float time)
		{
			Host.After(this, time, () => GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null));
		}

		public static void print (object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Vector3 place;
		Transform up;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Children move with their parent.
		/// </summary>
		public Vector3 position
		{
			get { return place; }
			set
			{
				Vector3 shift = value - place;
				place = value;
				foreach (Transform child in children)
				{
					child.position += shift;
				}
			}
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null)
				{
					up.children.Remove(this);
				}
				up = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
