// Stand-in for the Unity engine: UI and animation state only, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		public string state;
		public Dictionary<string, float> floats = new Dictionary<string, float>();

		public void Play(string stateName) { state = stateName; }

		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here, whereas Unity adds the required component when this one is
		/// added.
		/// </summary>
		public RequireComponent(Type requiredComponent) {}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
