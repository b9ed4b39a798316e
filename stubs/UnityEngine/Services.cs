// Stand-in for the Unity engine: application, resources, downloads, preferences, input, time, logging and the
// Java bridge. The Java side of an Android build is not here: its calls are logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		// Set by the host, as the build settings would.
		public static string bundleIdentifier { get; set; } = "";

		// The load happens at the end of the frame.
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
		public static float GetStreamProgressForLevel(string name) { return 1; }
		/// <summary>
		/// Only logs the URL, unlike Unity, which opens it in the device's browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL(" + url + ")"); }
		/// <summary>
		/// Only logs, unlike Unity, whose player quits.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit()"); }
	}

	public static class Resources
	{
		// The file under the output's Resources/ whose path, less its extension, is the given path.
		public static Object Load(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".xml")) return new TextAsset { name = name, text = File.ReadAllText(file + ".xml") };
			if (File.Exists(file + ".txt")) return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
			if (File.Exists(file + ".png")) return new Texture2D(name, File.ReadAllBytes(file + ".png"));
			if (File.Exists(file + ".prefab")) return new GameObject(name, true);
			return null;
		}
	}

	// Fetched at once, with a short timeout; a coroutine that yields it resumes on the next frame.
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public readonly string url, error;
		public readonly byte[] bytes;

		public WWW(string url)
		{
			this.url = url;
			Debug.Log("WWW " + url);
			try
			{
				if (url.StartsWith("file://")) bytes = File.ReadAllBytes(new Uri(url).LocalPath);
				else if (url.StartsWith("http://")) bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
				else error = "unsupported URL";
			}
			catch (Exception e) { error = e.Message; }
		}

		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(Path.GetFileNameWithoutExtension(url), bytes); } }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public class AndroidJavaClass
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			CallStatic(methodName, args);
			return typeof(T) == typeof(string) ? (T)(object)"" : default(T);
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// The host gives each frame its input (Host.SetInput, Host.PressKey).
	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool buttonDown, buttonUp;
		internal static KeyCode key;
		/// <summary>
		/// Buttons other than 0 always give false here, unlike Unity, which reports each mouse
		/// button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
		public static bool GetKeyDown(KeyCode k) { return k == key; }
		internal static void clear() { buttonDown = buttonUp = false; key = KeyCode.None; }
	}

	public static class Screen
	{
		// Set by the host.
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		/// <summary>
		/// Setting it has no effect here, unlike Unity, where NeverSleep keeps the screen on.
		/// </summary>
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get { return Host.frameCount; } }
	}

	public static class Debug
	{
		public static void Log(object message) { write(message + ""); }
		public static void LogError(object message) { write("Error: " + message); }

		static void write(string line)
		{
			Console.WriteLine(line);
			Host.log.Add(line);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Physics
	{
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			(int, int) pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignored.Add(pair); else ignored.Remove(pair);
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}
	}
}
