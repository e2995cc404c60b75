/*
 * Carries out text commands against the scene, one per line, and writes what each shows or an
 * error line. Run calls Start before reading any line. Start sets Host.Out to the writer, calls
 * Host.Reset, makes Scene's assets and passes Scene.Build to Host.Load. Execute splits a line into
 * words, and Command dispatches on the first word plus the word count. Objects are named by name
 * or by path and looked up through Find over Host.Scene. Lookup and parse failures end in one
 * "error:" line without stopping the run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example {

	/// <summary>
	/// Plays the engine's part: starts the game's scene and carries out typed commands, one a line,
	/// each printing what it shows. Reads from any TextReader and writes to any TextWriter.
	/// </summary>
	public class Runner {
		/// <summary>
		/// Parsing and printing use the invariant culture, so "0.5" parses and numbers print with a
		/// dot whatever the machine's locale.
		/// </summary>
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		readonly TextReader input;
		readonly TextWriter output;

		public Runner(TextReader input, TextWriter output) {
			this.input = input;
			this.output = output;
		}

		/// <summary>
		/// Host.Out is assigned before Reset and Load run. LoadAssets must come before
		/// Host.Load(Scene.Build) because Build instantiates the Level1 prefab that LoadAssets
		/// registers, and it reads static fields such as carPrefab and boxPrefab that LoadAssets
		/// fills.
		/// </summary>
		public void Start() {
			Host.Out = output;
			Host.Reset();
			Scene.LoadAssets();
			Host.Load(Scene.Build);
		}

		public void Run() {
			Start();
			string line;
			while ((line = input.ReadLine()) != null) Execute(line);
		}

		public void Execute(string line) {
			// A null separator array splits on any whitespace and drops empty entries, so "
			// frames   10 " gives the words "frames" and "10".
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			// Only ArgumentException and FormatException, which the lookups and parsers here
			// throw, become a single "error:" line; any other exception leaves Execute and ends
			// Run.
			try {
				if (!Command(w)) output.WriteLine("error: unknown command or arguments: " + line);
			} catch (ArgumentException e) {
				output.WriteLine("error: " + e.Message);
			} catch (FormatException e) {
				output.WriteLine("error: " + e.Message);
			}
		}

		bool Command(string[] w) {
			// The key joins the first word with the count of all words, command included, so "tilt
			// 0 -1 0" gives "tilt/4"; a known word with the wrong number of arguments falls
			// through to false.
			switch (w[0] + "/" + w.Length) {
				case "frames/2": Host.Frames(int.Parse(w[1], Inv)); return true;
				case "tilt/4": Host.SetAcceleration(Vec(w, 1)); return true;
				case "press/2": Host.SetButton(w[1], true); return true;
				case "release/2": Host.SetButton(w[1], false); return true;
				case "call/3":
				case "call/4": Call(Find(w[1]), w[2], w.Length == 4 ? w[3] : null); return true;
				case "slide/3": Get<Slider>(w[1]).value = float.Parse(w[2], Inv); return true;
				// Only the exact word "on" turns the toggle on; "off", "ON" or "true" all turn it
				// off.
				case "toggle/3": Get<Toggle>(w[1]).isOn = w[2] == "on"; return true;
				case "collide/4": Host.Collide(Col(w[1]), Col(w[2]), float.Parse(w[3], Inv)); return true;
				case "part/3": Host.Part(Col(w[1]), Col(w[2])); return true;
				case "enter/3": Host.Enter(Col(w[1]), Col(w[2])); return true;
				case "leave/3": Host.Leave(Col(w[1]), Col(w[2])); return true;
				case "state/3":
					if (!Host.SetState(Get<Animator>(w[1]), w[2])) throw new ArgumentException("no state " + w[2] + " on " + w[1] + "'s enabled Animator");
					return true;
				case "velocity/5": Get<Rigidbody>(w[1]).velocity = Vec(w, 2); return true;
				case "move/5": Find(w[1]).transform.localPosition = Vec(w, 2); return true;
				case "turn/5": Find(w[1]).transform.localRotation = Quaternion.Euler(Vec(w, 2)); return true;
				case "show/2": Show(Find(w[1])); return true;
				case "list/1": List(); return true;
				case "world/1": World(); return true;
			}
			return false;
		}

		/// <summary>
		/// Reads three consecutive words from index i: for "move Car 1 2.5 0" and i = 2 the vector
		/// is (1, 2.5, 0). A non-numeric word throws FormatException, which Execute reports.
		/// </summary>
		static Vector3 Vec(string[] w, int i) {
			return new Vector3(float.Parse(w[i], Inv), float.Parse(w[i + 1], Inv), float.Parse(w[i + 2], Inv));
		}

		/// <summary>By name, or by the end of its path ("Level2/Coin2"); an active object first.</summary>
		public static GameObject Find(string name) {
			// A path match needs the "/" before the name, so "Coin2" matches "Level2/Coin2" but
			// not "Level2/BigCoin2". Matches keep Host.Scene's order and an object active in the
			// hierarchy is preferred, but an inactive one is still returned when no active one
			// matches.
			GameObject[] all = Host.Scene.Where(g => g.name == name || Path(g).EndsWith("/" + name)).ToArray();
			GameObject found = all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
			if (found == null) throw new ArgumentException("no object " + name);
			return found;
		}

		public static T Get<T>(string name) where T : Component {
			T c = Find(name).GetComponent<T>();
			if (c == null) throw new ArgumentException(name + " has no " + typeof(T).Name);
			return c;
		}

		static Collider Col(string name) {
			// Children are searched, inactive ones included, but a collider counts only when it is
			// enabled and its own object has exactly the given name; this passes over the car's
			// disabled SphereCollider.
			Collider c = Find(name).GetComponentsInChildren<Collider>(true).FirstOrDefault(x => x.enabled && x.gameObject.name == name);
			if (c == null) throw new ArgumentException(name + " has no enabled collider");
			return c;
		}

		// The object's own components, without its children's.
		static IEnumerable<Component> Components(GameObject go) {
			return go.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == go);
		}

		static string Path(GameObject go) {
			Transform p = go.transform.parent;
			return p == null ? go.name : Path(p.gameObject) + "/" + go.name;
		}

		// A public method of a component, as a button wired to it would call it.
		void Call(GameObject go, string method, string arg) {
			// A word such as "PlayerS.SetPhares" limits the search to components whose type's
			// short name is PlayerS; with no dot, IndexOf gives -1, so Substring(0) keeps the
			// whole word and any component may match.
			string type = method.Contains('.') ? method.Substring(0, method.IndexOf('.')) : null;
			method = method.Substring(method.IndexOf('.') + 1);
			int count = arg == null ? 0 : 1;
			foreach (Component c in Components(go)) {
				if (type != null && c.GetType().Name != type) continue;
				// Methods match by name and parameter count only, not parameter type; the first
				// component in order with a match wins, and among overloads the first one
				// GetMethods returns.
				MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
				if (m == null) continue;
				// "on" and "off" become "true" and "false" before conversion to the parameter's
				// type, so "call Player SetPhares on" passes true.
				object[] args = count == 0 ? null : new[] { Convert.ChangeType(arg == "on" ? "true" : arg == "off" ? "false" : arg, m.GetParameters()[0].ParameterType, Inv) };
				object result;
				try {
					result = m.Invoke(c, args);
				} catch (TargetInvocationException e) {
					output.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
					return;
				}
				if (m.ReturnType != typeof(void)) output.WriteLine(c.GetType().Name + "." + method + " returned " + Format(result));
				return;
			}
			throw new ArgumentException(go.name + " has no public method " + method + " taking " + count + " argument(s)");
		}

		void Show(GameObject go) {
			output.WriteLine(Path(go) + (go.activeSelf ? " active" : " inactive") + (go.activeInHierarchy ? "" : " (hidden)")
				+ " position=" + go.transform.position + " rotation=" + go.transform.eulerAngles + " scale=" + go.transform.localScale + " layer=" + go.layer);
			foreach (Component c in Components(go).Where(x => !(x is Transform))) {
				foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)) {
					// IsAssignableFrom(typeof(Component)) is true for Component,
					// UnityEngine.Object and object, so members declared there, such as name, tag
					// or transform, are skipped, while members of types below them, such as
					// Behaviour's enabled, are shown.
					if (m.DeclaringType.IsAssignableFrom(typeof(Component))) continue;
					object v;
					if (m is FieldInfo f) v = f.GetValue(c);
					else if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0) v = p.GetValue(c);
					else continue;
					Type t = v == null ? (m as FieldInfo)?.FieldType ?? ((PropertyInfo)m).PropertyType : v.GetType();
					// UnityEngine structs other than the listed ones are expanded field by field,
					// one "Component.member.field = value" line each; enums and the listed structs
					// go through Plain and print whole.
					if (t.Namespace == "UnityEngine" && t.IsValueType && !t.IsEnum && t != typeof(Vector3) && t != typeof(Vector2)
						&& t != typeof(Quaternion) && t != typeof(Color) && t != typeof(LayerMask)) {
						foreach (FieldInfo sub in t.GetFields()) output.WriteLine(c.GetType().Name + "." + m.Name + "." + sub.Name + " = " + Format(sub.GetValue(v)));
					} else if (Plain(t)) {
						output.WriteLine(c.GetType().Name + "." + m.Name + " = " + Format(v));
					}
				}
			}
		}

		static bool Plain(Type t) {
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.Namespace == "UnityEngine" && t.IsValueType
				|| typeof(UnityEngine.Object).IsAssignableFrom(t);
		}

		static string Format(object v) {
			// The second test uses Unity's overloaded null check, so a destroyed material falls
			// through to the next line and prints "null".
			if (v is Material mat && mat != null) {
				return mat.name + " (texture " + Format(mat.mainTexture) + ", shader " + Format(mat.shader) + ", _TintColor " + mat.GetColor("_TintColor") + ")";
			}
			if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
			if (v is Quaternion q) return q.eulerAngles.ToString();
			if (v is LayerMask l) return l.value.ToString(Inv);
			if (v is string s) return "\"" + s.Replace("\n", "\\n") + "\"";
			return v == null ? "null" : Convert.ToString(v, Inv);
		}

		void List() {
			foreach (GameObject go in Host.Scene.Where(g => g.transform.parent == null)) List(go);
		}

		void List(GameObject go) {
			output.WriteLine(Path(go) + (go.activeInHierarchy ? "" : " (inactive)") + ": "
				+ string.Join(", ", Components(go).Where(c => !(c is Transform)).Select(c => c.GetType().Name)));
			foreach (Transform child in go.transform) List(child.gameObject);
		}

		void World() {
			output.WriteLine("Time time=" + Format(Time.time) + " timeScale=" + Format(Time.timeScale) + " fixedDeltaTime=" + Format(Time.fixedDeltaTime)
				+ " unscaledTime=" + Format(Time.unscaledTime));
			output.WriteLine("RenderSettings ambientIntensity=" + Format(RenderSettings.ambientIntensity) + " reflectionIntensity="
				+ Format(RenderSettings.reflectionIntensity) + " defaultReflectionMode=" + RenderSettings.defaultReflectionMode);
			output.WriteLine("QualitySettings pixelLightCount=" + QualitySettings.pixelLightCount);
			// A missing prefs file gives an empty list; each line is split on tabs and printed as
			// first field=third field, so "a\tb\tc" shows as "a=c".
			string[] prefs = File.Exists(Host.PrefsPath) ? File.ReadAllLines(Host.PrefsPath) : new string[0];
			output.WriteLine("PlayerPrefs " + string.Join(" ", prefs.Select(l => l.Split('\t')).Select(p => p[0] + "=" + p[2])));
		}
	}
}
