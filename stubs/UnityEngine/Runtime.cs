// Stand-in for the Unity engine's runtime services: Time, Input (set by the host for one frame),
// PlayerPrefs (in a file the host names, else in memory), Application, Screen, Debug and
// WaitForSeconds.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
	}

	public enum KeyCode
	{
		Escape,
	}

	public static class Input
	{
		/// <summary>
		/// Set by the host for one frame: the held key or button ("escape", "jump"), the mouse
		/// button pressed or released this frame, and the mouse position.
		/// </summary>
		public static string held;
		public static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;

		public static bool GetKey(string name)
		{
			return held == name;
		}

		public static bool GetKey(KeyCode key)
		{
			return key == KeyCode.Escape && held == "escape";
		}

		public static bool GetButton(string buttonName)
		{
			return buttonName == "Jump" && held == "jump";
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// <summary>
		/// Keeps the values in that file from now on, reading what it holds; null keeps them in
		/// memory only.
		/// </summary>
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length == 3) values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
			}
		}

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			values[key] = value ?? "";
			Save();
		}

		static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.LoadLevelAtEndOfFrame(name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.Quit();
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("warning: " + message);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
