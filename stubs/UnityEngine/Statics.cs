// Stand-in for Unity's static services: Application (scene loading through the host's
// builders), Input (set by the host), Screen, Time (simulated), Debug (console plus a list the
// host reads), PlayerPrefs (saved to a file) and Resources (host assets, then text files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Simulated engine services: Application loads a scene by queueing its name for the engine,
	/// Input and Time follow the host's frames, Debug keeps each line in a list, PlayerPrefs
	/// persists to a tab-separated file and Resources returns host assets before text files.
	/// </summary>
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;
		public static bool quitRequested;
		public static string dataPath { get { return Path.Combine(ProjectRoot, "Assets"); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { quitRequested = true; }
		// The folder that holds Assets/: found above the program's own folder, else above the current
		// one, else above this source file (a build put elsewhere, e.g. with --artifacts-path).
		internal static string ProjectRoot
		{
			get
			{
				foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory(), SourceFolder() })
					for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
						if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return d.FullName;
				return Directory.GetCurrentDirectory();
			}
		}
		static string SourceFolder([System.Runtime.CompilerServices.CallerFilePath] string file = "") { return Path.GetDirectoryName(file) ?? "."; }
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

	public static class Input
	{
		internal static bool held, wasHeld, down, up;
		internal static Vector2 mouse;
		internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static string typed = "", typedNext = "";
		public static Vector3 mousePosition { get { return new Vector3(mouse.x, mouse.y, 0); } }
		public static string inputString { get { return typed; } }
		internal static int touches;
		public static int touchCount { get { return touches; } }
		/// <summary>
		/// Only button 0 can be pressed here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKey(string name) { return Enum.TryParse(name, true, out KeyCode k) && GetKey(k); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		internal static void BeginFrame()
		{
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
			typed = typedNext;
			typedNext = "";
		}
		/// <summary>
		/// Held keys are cleared at the end of every frame, so GetKey is true only in the frame
		/// after PressKey, unlike Unity, where it stays true while the key is down.
		/// </summary>
		internal static void EndFrame() { keysDown.Clear(); keysHeld.Clear(); down = up = false; typed = ""; }
		internal static void Reset() { held = wasHeld = down = up = false; touches = 0; mouse = new Vector2(); keysHeld.Clear(); keysDown.Clear(); typed = typedNext = ""; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool showCursor = true;
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.Step; } }
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Debug
	{
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> errors = new List<string>();
		public static bool echo = true;
		// errors holds the exceptions thrown in script calls and the engine's own errors; a
		// script's Debug.LogError is a line of the log like any other.
		static void Write(string kind, object message, bool error)
		{
			string line = kind + message;
			log.Add(line);
			if (error) errors.Add(line);
			if (echo) Console.WriteLine(line);
		}
		public static void Log(object message) { Write("", message, false); }
		public static void LogWarning(object message) { Write("Warning: ", message, false); }
		public static void LogError(object message) { Write("Error: ", message, false); }
		public static void LogException(Exception e) { Write("Exception: ", e, true); }
		internal static void EngineError(object message) { Write("Error: ", message, true); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		// Where Save writes and start-up reads; the host's reset picks a new file.
		public static string path = Path.Combine(Path.GetTempPath(), "game-playerprefs.txt");
		static bool loaded;
		static void Load()
		{
			if (loaded) return;
			loaded = true;
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Uri.UnescapeDataString(parts[1]), value = Uri.UnescapeDataString(parts[2]);
				if (parts[0] == "i") values[key] = int.Parse(value);
				else values[key] = value;
			}
		}
		static T Get<T>(string key, T fallback) { Load(); return values.TryGetValue(key, out var v) && v is T t ? t : fallback; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Load(); values[key] = value; }
		public static void SetString(string key, string value) { Load(); values[key] = value; }
		public static void DeleteAll() { Load(); values.Clear(); }
		public static void Save()
		{
			Load();
			File.WriteAllLines(path, values.Select(p => (p.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t" +
				Uri.EscapeDataString(p.Value.ToString())));
		}
		// A fresh, empty store (the host's reset): nothing read from the file until a new path is set.
		internal static void Fresh(string file) { values.Clear(); path = file; loaded = false; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			if (Engine.assets.TryGetValue(path, out var asset) && type.IsInstanceOfType(asset)) return asset;
			// Only text files are read from disk; a prefab or other asset the host has not
			// registered gives null, whereas Unity loads it from a Resources folder.
			if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
			string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(folder)) return null;
			var file = Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"));
			return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}
	}
}
