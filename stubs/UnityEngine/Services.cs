// Stand-in for Unity's services: Debug to the console, Time on the engine's fixed step, Screen,
// Application (the data folder named by GAME_DATA_PATH), PlayerPrefs kept in a file there,
// Resources read from the Resources folder beside the assembly, Input, WWW for local files, and
// the Android activity, whose calls are only logged. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.timeStep; } }
		/// <summary>
		/// Fixed at 1 with no setter, unlike Unity, where the time scale can be changed.
		/// </summary>
		public static float timeScale { get { return 1f; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1080 by 1920 here; Unity reports the actual display size.
		/// </summary>
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;

		/// <summary>Nothing is rendered: the whole screen is this colour.</summary>
		internal static readonly Color clearColor = new Color(0.19f, 0.3f, 0.47f, 1f);
	}

	public static class Application
	{
		/// <summary>The data folder: the setting GAME_DATA_PATH, else GameData under the working folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "GameData");
				path = Path.GetFullPath(path);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// Gives the same folder as persistentDataPath, unlike Unity, where dataPath is the game's
		/// own data folder.
		/// </summary>
		public static string dataPath { get { return persistentDataPath; } }

		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		/// <summary>Writes the screen, all one clear colour, as a PNG.</summary>
		public static void CaptureScreenshot(string filename)
		{
			var screen = new Texture2D(Screen.width, Screen.height);
			screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			File.WriteAllBytes(filename, screen.EncodeToPNG());
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null) Reload();
				return values;
			}
		}

		internal static void Reload()
		{
			values = new Dictionary<string, string>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] kv = line.Split('\t');
				if (kv.Length == 2) values[Uri.UnescapeDataString(kv[0])] = Uri.UnescapeDataString(kv[1]);
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : string.Empty; }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Always true, so every operation is finished when it is returned, unlike Unity's, which
		/// may still be running.
		/// </summary>
		public bool isDone { get { return true; } }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loadedAssets = new Dictionary<string, Object>();

		static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		/// <summary>By path without extension: .xml and .txt give a TextAsset, .png a Texture2D.</summary>
		public static Object Load(string path)
		{
			if (loadedAssets.TryGetValue(path, out Object cached) && cached) return cached;
			string file = new[] { ".xml", ".txt", ".png" }.Select(ext => Path.Combine(Folder, path + ext)).FirstOrDefault(File.Exists);
			return file == null ? null : loadedAssets[path] = LoadFile(file);
		}

		static Object LoadFile(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			if (!file.EndsWith(".png")) return new TextAsset { name = name, text = File.ReadAllText(file) };
			var tex = new Texture2D(2, 2);
			tex.LoadImage(File.ReadAllBytes(file));
			tex.name = name;
			return tex;
		}

		static Object As(Object asset, Type type)
		{
			if (type == typeof(Sprite) && asset is Texture2D tex) return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folder = Path.Combine(Folder, path);
			if (!Directory.Exists(folder)) return new T[0];
			return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f)
				.Select(f => As(LoadFile(f), typeof(T))).OfType<T>().ToArray();
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			return new ResourceRequest { asset = As(Load(path), typeof(T)) };
		}

		/// <summary>
		/// Frees nothing; Unity unloads the assets no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	/// <summary>Reads a local file ("file://" address); other addresses are not reached.</summary>
	public class WWW : IDisposable
	{
		public string error { get; private set; }
		public Texture2D textureNonReadable { get; private set; }

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring("file://".Length) : null;
			if (path == null || !File.Exists(path))
			{
				error = "Couldn't open " + url;
				return;
			}
			textureNonReadable = new Texture2D(2, 2);
			textureNonReadable.LoadImage(File.ReadAllBytes(path));
		}

		public void Dispose() { }
	}

	/// <summary>Stand-in for the Android activity: Call logs the method and its arguments, nothing else.</summary>
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject.Call: " + methodName + "(" + string.Join(", ", args) + ")");
		}

		/// <summary>
		/// Reads no field: it makes a new AndroidJavaObject named after the class and the field and
		/// casts it to T, whereas Unity returns the Java static field's value.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	public class CanvasRenderer : Component { }
}
