// Stand-in for the Unity engine (not Unity's code): time, input, screen, application, saved
// preferences, the log and the inspector attributes that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		/// <summary>The frame's length, 1/30 s, scaled by timeScale.</summary>
		public static float deltaTime { get; internal set; }
		/// <summary>Scaled seconds since the run began.</summary>
		public static float time { get { return (float)now; } }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// This is true on every frame the key is held, the same as GetKey, whereas Unity's
		/// GetKeyDown is true only on the frame the key went down.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static bool lockCursor;
	}

	public static class Application
	{
		public static void LoadLevel (string name)
		{
			if (Host.Has(name)) Engine.pendingScene = name;
			else Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build");
		}
		public static void LoadLevelAsync (string name) { LoadLevel(name); }
		public static string loadedLevelName { get { return Host.Scene; } }
		public static void OpenURL (string url) { Debug.Log("OpenURL " + url); }
		public static void Quit () { Debug.Log("Application.Quit"); Host.Quit = true; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, whereas Unity saves them to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Write(message + ""); }
		public static void LogError (object message) { Host.Write("Error: " + message); }
		public static void DrawRay (Vector3 start, Vector3 direction) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string tooltip) { }
	}
}
