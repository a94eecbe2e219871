// Stand-in for Unity's plain engine types: vectors, colours, time, input, random, debug, prefs, resources, application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		/// <summary>
		/// Prints the floats in full using the current culture, whereas Unity rounds each component
		/// to a fixed number of decimals.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>Holds a rotation as Euler angles in [0, 360).</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = Normalize(new Vector3(x, y, z)) }; }
		internal static float Normalize(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
		internal static Vector3 Normalize(Vector3 v) { return new Vector3(Normalize(v.x), Normalize(v.y), Normalize(v.z)); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		/// <summary>
		/// Trims trailing zeros, so white prints as RGBA(1, 1, 1, 1), where Unity prints three
		/// decimals, RGBA(1.000, 1.000, 1.000, 1.000).
		/// </summary>
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	/// <summary>Seedable with InitState, so a host can replay the same draws.</summary>
	public static class Random
	{
		static System.Random rng = new System.Random();
		/// <summary>
		/// A given seed replays this stub's draws, but for the same seed it gives different numbers
		/// from Unity's generator.
		/// </summary>
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }
		/// <summary>
		/// Never returns max, and value never returns 1, while Unity's float Range and value
		/// include both ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static float value { get { return (float)rng.NextDouble(); } }
	}

	/// <summary>Simulated: the host steps frames; time and deltaTime follow timeScale, realtimeSinceStartup does not.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Input
	{
		internal static bool mouseDown;
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string s = message == null ? "Null" : message.ToString();
			Console.WriteLine(s);
			Host.log.Add(s);
		}
	}

	public static class Application
	{
		public static string persistentDataPath { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Host.RequestLoad(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Host.RequestLoad(name, op);
			return op;
		}
		/// <summary>
		/// Only logs the URL; nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>Ints, floats and strings kept in a file in persistentDataPath: read at first use, written by Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string v = string.Join("\t", p, 2, p.Length - 2);
						data[p[0]] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[1] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
					}
				}
				return data;
			}
		}
		internal static void Forget() { data = null; }

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Data.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Data[key] = value; }
		public static void SetFloat(string key, float value) { Data[key] = value; }
		public static void SetString(string key, string value) { Data[key] = value; }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { Data.Remove(key); }
		public static void DeleteAll() { Data.Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Data)
			{
				// Writes one line per key: key, tab, type letter, tab, value. So SetFloat("vol",
				// 0.5f) saves vol, f, 0.5. Unity keeps prefs in a platform store, not in this
				// file.
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				lines.Add(kv.Key + "\t" + type + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(FilePath, lines);
		}
	}

	/// <summary>An asset the host registered under the name, else a .txt or .png file in the Resources folder beside the game library.</summary>
	public static class Resources
	{
		public static Object Load(string name)
		{
			Object asset;
			if (Host.assets.TryGetValue(name, out asset)) return asset;
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", name);
			if (File.Exists(path + ".txt")) return new TextAsset(File.ReadAllText(path + ".txt")) { name = name };
			if (File.Exists(path + ".png"))
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(File.ReadAllBytes(path + ".png"));
				t.name = name;
				return t;
			}
			return null;
		}
		/// <summary>
		/// Finishes at once, whereas Unity's unload runs over later frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
		public override string ToString() { return text; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T { name = typeof(T).Name }; }
	}

	public class Collider : Component { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float end;
		public WaitForSecondsRealtime(float seconds) { end = Time.realtimeSinceStartup + seconds; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < end; } }
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Settable so the host can drive it, whereas Unity's isDone and progress are read-only.
		/// </summary>
		public bool isDone { get; set; }
		public float progress { get; set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Func<bool> ready;
		internal bool done;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Stand-in namespace: the scripts import it, and load scenes through Application.</summary>
	public static class SceneManager { }
}

namespace UnityEngine.Networking
{
	/// <summary>Stand-in namespace: DownloadImage imports it and fetches through WWW.</summary>
	public class UnityWebRequest { }
}
