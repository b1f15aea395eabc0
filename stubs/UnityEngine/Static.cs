// Stand-in for UnityEngine's static services: Time, Debug (to the console), PlayerPrefs (kept in
// memory), Application (the platform is set by the host), SystemInfo, JsonUtility, and the
// HideInInspector and WaitForSeconds types.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The last frame's length in scaled time.</summary>
		public static float deltaTime;

		/// <summary>Scaled seconds since the start.</summary>
		public static float time;

		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			prefs.Remove(key);
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}

		// Kept in memory: there is no disk to flush to.
		public static void Save()
		{
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static string persistentDataPath
		{
			get { return System.IO.Path.Combine(AppContext.BaseDirectory, "PersistentData"); }
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return Environment.MachineName; }
		}
	}

	public static class JsonUtility
	{
		/// <summary>Fills the public fields of T from the JSON object.</summary>
		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
