// Stand-in for the Unity 4 engine (UnityEngine): input, time, screen, saved preferences,
// resources, logging and scene loading, as the scripts call them. The host sets the input.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { UpArrow, DownArrow }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static bool multiTouchEnabled;

		public static Vector3 mousePosition { get { return Engine.pointer; } }
		public static Touch[] touches { get { return Engine.pointerHeld ? new Touch[] { new Touch { position = Engine.pointer } } : new Touch[0]; } }
		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown (int button) { return button == 0 && Engine.pointerHeld && !Engine.pointerWasHeld; }
		public static bool GetMouseButton (int button) { return button == 0 && Engine.pointerHeld; }
		public static bool GetKey (KeyCode key) { return Engine.keys.Contains(key == KeyCode.UpArrow ? "up" : "down"); }
		public static bool GetKeyDown (string name) { return Engine.keys.Contains(name) && !Engine.keysBefore.Contains(name); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1280 by 720 pixels, unlike Unity, which reports the size of the
		/// real screen or window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name)
		{
			Engine.levelToLoad = name;
		}

		public static void OpenURL (string url)
		{
			Engine.Print("OpenURL " + url);
		}
	}

	// Kept in memory for the process.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt (string key)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt (string key, int value)
		{
			saved[key] = value;
			Engine.Print("PlayerPrefs " + key + " = " + value);
		}

		public static void SetString (string key, string value)
		{
			saved[key] = value;
			Engine.Print("PlayerPrefs " + key + " = " + value);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Print(message == null ? "Null" : message.ToString());
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();

		public static Object Load (string path)
		{
			Object found;
			return registered.TryGetValue(path, out found) ? found : null;
		}
	}
}
