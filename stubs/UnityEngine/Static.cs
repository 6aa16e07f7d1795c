// Stand-in for the Unity engine: time, input, screen, saved settings, logging and scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		// A frame is a fixed 1/60 s of game time.
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Input
	{
		// Set by the host.
		public static int touchCount;

		public static void ResetInputAxes() { touchCount = 0; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loaded; } }

		public static string loadedLevelName { get { return Engine.scenes[Engine.loaded].Key; } }

		// The load happens at the end of the frame.
		public static void LoadLevel(int index) { Engine.pending = index; }

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.Key == name);
			if (index < 0) {
				Console.WriteLine("error: scene '" + name + "' is not in the build");
			} else {
				LoadLevel(index);
			}
		}

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}
}
