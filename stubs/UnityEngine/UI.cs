// A stand-in for Unity's UI package (UnityEngine.UI), not the package: the state of its controls.
using System;

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		float current;
		public float minValue;
		public float maxValue = 1;

		public float value
		{
			get { return current; }
			set { current = Math.Clamp(value, minValue, maxValue); }
		}
	}

	public class Toggle : Behaviour
	{
		bool on;
		public Action<bool> onValueChanged;

		public bool isOn
		{
			get { return on; }
			set
			{
				if (on != value)
				{
					on = value;
					onValueChanged?.Invoke(value);
				}
			}
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Action onClick;
	}
}
