// Stand-in for the engine's static services: Time, Input, Random, Mathf, Debug, PlayerPrefs (in memory), Resources
// (the host's prefab table) and Application (scene loading, quitting; no renderer, so a screenshot prints its path).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Input
	{
		internal static KeyCode[] keys = new KeyCode[0];

		public static bool GetKeyDown(KeyCode key)
		{
			return Array.IndexOf(keys, key) >= 0;
		}
	}

	public static class Random
	{
		static readonly System.Random _random = new System.Random();

		public static float value { get { return (float)_random.NextDouble(); } }

		/// <summary>
		/// From min up to max, max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> _ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			_ints[key] = value;
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return _ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Host surface: a fresh install.
		/// </summary>
		public static void DeleteAll()
		{
			_ints.Clear();
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A new inactive prefab made by the host for that path, or null when it has none.
		/// </summary>
		public static Object Load(string path)
		{
			Func<GameObject> make;
			return Engine.Prefabs.TryGetValue(path, out make) ? make() : null;
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// The stand-in plays as the editor's play mode.
		/// </summary>
		public static bool isEditor { get { return true; } }

		public static void CaptureScreenshot(string filename)
		{
			Console.WriteLine("Screenshot: " + filename);
		}

		public static void Quit()
		{
			if (quitting != null)
				quitting();
		}

		/// <summary>
		/// Destroys every object not kept, builds the scene from the host's builder, then enables what it built.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject gameObject in Engine.Objects.ToArray())
			{
				if (!gameObject.kept)
					Object.Destroy(gameObject);
			}
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0f;
			int first = Engine.Objects.Count;
			Engine.Scenes[name]();
			foreach (GameObject gameObject in Engine.Objects.GetRange(first, Engine.Objects.Count - first))
			{
				if (gameObject.activeSelf)
					gameObject.Send("OnEnable");
			}
		}
	}
}
