// Stand-in for the Unity engine (not Unity's code): the player's platform, window, clock, log and
// preferences. The platform is a Linux player, so the game saves to save.pf in the working directory.
// OpenURL opens no browser: the start prints the last URL opened. Debug.Log appends to Player.log in
// the working directory. PlayerPrefs are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		WindowsEditor,
		LinuxPlayer,
		WebGLPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		public static int targetFrameRate { get; set; } = -1;

		public static string LastOpenedURL { get; private set; }

		public static void OpenURL(string url)
		{
			LastOpenedURL = url;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;

		public static int height { get; private set; } = 720;

		public static bool fullScreen { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		static StreamWriter log;
		static string logPath;

		public static void Log(object message)
		{
			string path = Path.GetFullPath("Player.log");
			if (path != logPath)
			{
				log?.Dispose();
				log = new StreamWriter(path, true) { AutoFlush = true };
				logPath = path;
			}
			log.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => values[key] = value;

		public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int found ? found : 0;

		public static void SetFloat(string key, float value) => values[key] = value;

		public static float GetFloat(string key) => values.TryGetValue(key, out object value) && value is float found ? found : 0f;

		public static void SetString(string key, string value) => values[key] = value;

		public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string found ? found : string.Empty;

		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void Save()
		{
		}
	}
}
