// Stand-in for the Unity engine (a host that is not rebuilt): time, application, settings,
// screen, audio, art and the editor's gizmos, with the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; }
		public static float realtimeSinceStartup => (float)Engine.realtime;

		internal static void Reset()
		{
			deltaTime = 0;
			timeScale = 1;
		}
	}

	public static class Application
	{
		static List<string> levels = new List<string>();
		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get; private set; }
		public static int targetFrameRate { get; set; }
		public static bool quitRequested { get; private set; }
		public static string openedURL { get; private set; }

		internal static void Reset()
		{
			levels.Clear();
			loadedLevelName = "";
			loadedLevel = 0;
			targetFrameRate = -1;
			quitRequested = false;
			openedURL = null;
		}

		/// <summary>
		/// The level loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(levels[index]);
		}

		/// <summary>
		/// A level takes the next index the first time its name is loaded.
		/// </summary>
		internal static void Loaded(string name)
		{
			if (!levels.Contains(name))
			{
				levels.Add(name);
			}
			loadedLevelName = name;
			loadedLevel = levels.IndexOf(name);
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out var value) && value is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			return values.TryGetValue(key, out var value) && value is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; set; }
		public static bool showCursor { get; set; }

		/// <summary>
		/// The display's own size; the host may set it.
		/// </summary>
		public static Resolution currentResolution { get; set; }

		internal static void Reset()
		{
			width = 1024;
			height = 768;
			fullScreen = false;
			showCursor = true;
			currentResolution = new Resolution { width = 1920, height = 1080 };
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public enum QualityLevel
	{
		Fastest,
		Fast,
		Simple,
		Good,
		Beautiful,
		Fantastic
	}

	public static class QualitySettings
	{
		public static QualityLevel currentLevel { get; set; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Gizmos
	{
		public static List<(Vector3 position, string name)> icons = new List<(Vector3, string)>();

		public static void DrawIcon(Vector3 center, string name)
		{
			icons.Add((center, name));
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>
	/// Plays nothing: a clip counts as playing for its length of game time after Play.
	/// </summary>
	public class AudioSource : Component
	{
		AudioClip playing;
		double startedAt;
		public AudioClip clip { get; set; }

		public void Play()
		{
			playing = clip;
			startedAt = Engine.time;
		}

		public bool isPlaying => playing != null && playing == clip && Engine.time - startedAt < playing.length;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Texture : Object
	{
	}

	/// <summary>
	/// Blank: the host makes it to stand for missing art.
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class GUISkin : Object
	{
	}
}
