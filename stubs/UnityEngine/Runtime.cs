// Stand-in for the Unity engine: time, coroutines' yield instructions, application, log, input,
// saved preferences and resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public static class Time {
		internal static double now, fixedNow, unscaledNow;
		internal static float frameDelta;
		internal static bool inFixed;
		static float scale = 1f;

		public static float time { get { return (float)(inFixed ? fixedNow : now); } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
		public static float unscaledTime { get { return (float)unscaledNow; } }
		static float step = 0.02f;
		public static float fixedDeltaTime { get { return step; } set { step = Math.Max(0.0001f, value); } }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction {
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object wait;
		internal int frame, tick;
		internal double until;
		internal bool done;
	}

	public static class Application {
		internal static int level, pending;
		public static int loadedLevel { get { return level; } }
		public static void LoadLevel(int index) {
			pending = index;
			Host.loadPending = true;
		}
	}

	public static class Debug {
		public static void Log(object message) { Host.Out.WriteLine(message); }
	}

	public static class Input {
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		public static Vector3 acceleration { get; internal set; }
		/// <summary>
		/// A button name that was never set up gives false in this stub, unlike Unity, which throws
		/// an ArgumentException.
		/// </summary>
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
	}

	/// <summary>
	/// Preferences kept in one text file, a line a key: name, type letter and value, tab-separated.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values;
		static string loadedFrom;

		static Dictionary<string, object> Values() {
			if (values != null && loadedFrom == Host.PrefsPath) return values;
			values = new Dictionary<string, object>();
			loadedFrom = Host.PrefsPath;
			if (!File.Exists(loadedFrom)) return values;
			foreach (string line in File.ReadAllLines(loadedFrom)) {
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				values[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
					: p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
			}
			return values;
		}
		static void Set(string key, object value) {
			Values()[key] = value;
			// Every Set writes the whole file at once, unlike Unity, which writes preferences to
			// disk only on PlayerPrefs.Save or when the application quits.
			Save();
		}
		static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values()) {
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				lines.Add(kv.Key + "\t" + type + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(loadedFrom, lines);
		}
		static T Get<T>(string key, T defaultValue) {
			object v;
			return Values().TryGetValue(key, out v) && v is T t ? t : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static void DeleteAll() {
			Values().Clear();
			Save();
		}
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path, Type systemTypeInstance) {
			Object o;
			return assets.TryGetValue(path, out o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}
	}
}
