// Stand-in for the Unity engine's static services: Input, Time, Application, PlayerPrefs, Random,
// Debug. Input and the platform are set by whoever runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, OSXEditor, Android, IPhonePlayer }

	public struct Touch
	{
		public Vector3 position;
	}

	public struct ParticleCollisionEvent
	{
	}

	public static class Input
	{
		/// <summary>
		/// Whether the player holds Fire1; read into the button state at the start of each frame.
		/// </summary>
		public static bool fire1Held;
		public static Vector3 mousePosition { get; set; }
		static bool now, before;

		internal static void NextFrame()
		{
			before = now;
			now = fire1Held;
		}

		public static bool GetButton(string buttonName) => buttonName == "Fire1" && now;
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && now && !before;
		public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && !now && before;
		public static Touch GetTouch(int index) => new Touch { position = mousePosition };
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;

		/// <summary>
		/// Every level is local, so each is fully loaded.
		/// </summary>
		public static float GetStreamProgressForLevel(int levelIndex) => 1;
	}

	/// <summary>
	/// Keeps ints for as long as the process runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// max is excluded; an empty range gives min.
		/// </summary>
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;

		/// <summary>
		/// max is included.
		/// </summary>
		public static float Range(float min, float max) => min + (max - min) * (random.Next(16777217) / 16777216f);

		public static Vector3 onUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.magnitude > 1 || v.magnitude < 1e-3f);
				return v.normalized;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
