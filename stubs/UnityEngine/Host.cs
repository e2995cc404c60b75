// Stand-in for the Unity engine: the host side that the engine keeps to itself. It builds and
// reloads the scene, runs the player loop (messages, fixed steps, coroutines, timers, destroys),
// delivers contacts and triggers, sets input, and registers resources and animator states.
// Only the example calls it; the game's scripts never do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine {

	public static class Host {
		/// <summary>
		/// Every frame advances the clocks by exactly this much (times timeScale for game time), so
		/// runs repeat exactly. Unity's frame time instead follows the real time each frame takes.
		/// </summary>
		public const float FrameTime = 0.02f;
		public static TextWriter Out = Console.Out;
		public static string PrefsPath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly List<Contact> contacts = new List<Contact>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Action builder;
		static bool building, prefabs;
		internal static bool loadPending;
		static int frame, fixedTick;

		class Timer {
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeat;
		}

		class Contact {
			public Collider a, b;
			public bool trigger;
			public float speed;
		}

		public static IEnumerable<GameObject> Scene { get { return scene.ToArray(); } }

		/// <summary>Starts afresh, as a new run of the program would: empty scene, clock at zero.</summary>
		public static void Reset() {
			Unload();
			Resources.assets.Clear();
			Input.buttons.Clear();
			Input.acceleration = Vector3.zero;
			Time.now = Time.fixedNow = Time.unscaledNow = 0;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			RenderSettings.ambientIntensity = RenderSettings.reflectionIntensity = 1f;
			QualitySettings.pixelLightCount = 4;
			frame = fixedTick = 0;
			loadPending = false;
		}

		/// <summary>Builds the scene with build, then sends every Awake and OnEnable before any Start.</summary>
		public static void Load(Action build) {
			builder = build;
			Unload();
			building = true;
			try { builder(); } finally { building = false; }
			foreach (GameObject go in Scene) {
				if (go.transform.parent == null && go.active) Activate(go);
			}
		}

		static void Unload() {
			foreach (GameObject go in Scene) {
				if (go.transform.parent == null) DestroyNow(go);
			}
			coroutines.Clear();
			timers.Clear();
			doomed.Clear();
			contacts.Clear();
			toStart.Clear();
		}

		/// <summary>Objects made inside make are prefabs: out of the scene, their scripts get no messages.</summary>
		public static void Prefabs(Action make) {
			prefabs = true;
			try { make(); } finally { prefabs = false; }
		}

		public static void Register(string path, Object asset) { Resources.assets[path] = asset; }
		public static void SetAcceleration(Vector3 v) { Input.acceleration = v; }
		public static void SetButton(string name, bool down) {
			if (down) Input.buttons.Add(name);
			else Input.buttons.Remove(name);
		}

		internal static void Created(GameObject go) {
			go.inScene = !prefabs;
			if (go.inScene) scene.Add(go);
		}

		// Messages

		internal static object Call(MonoBehaviour b, string name, params object[] args) {
			string key = b.GetType().FullName + "." + name + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= args.Length)
						.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				}
				methods[key] = m;
			}
			if (m == null) return null;
			try {
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException, b, name);
				return null;
			}
		}

		static void Report(Exception e, MonoBehaviour b, string where) {
			Out.WriteLine(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + where + " on " + b.name + ")");
		}

		static void Send(MonoBehaviour b, string name, params object[] args) {
			IEnumerator routine = Call(b, name, args) as IEnumerator;
			if (routine != null) StartCoroutine(b, routine, null);
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go) {
			return go.components.OfType<MonoBehaviour>().ToArray();
		}

		// A script's Awake or OnEnable may deactivate its own object: the rest then waits.
		internal static void Activate(GameObject go) {
			foreach (MonoBehaviour b in Scripts(go)) {
				if (!go.activeInHierarchy) return;
				if (!b.awoken) {
					b.awoken = true;
					Send(b, "Awake");
				}
				if (b.on && !b.live && !b.destroyed) Enable(b);
			}
			foreach (Transform child in go.transform) {
				if (child.gameObject.active && go.activeInHierarchy) Activate(child.gameObject);
			}
		}

		static void Enable(MonoBehaviour b) {
			b.live = true;
			if (!b.started) toStart.Add(b);
			Send(b, "OnEnable");
		}

		static void Disable(MonoBehaviour b) {
			b.live = false;
			Send(b, "OnDisable");
		}

		internal static void Deactivate(GameObject go) {
			foreach (MonoBehaviour b in Scripts(go)) {
				if (b.live) Disable(b);
			}
			StopCoroutines(c => c.owner.gameObject == go);
			foreach (Transform child in go.transform) {
				if (child.gameObject.active) Deactivate(child.gameObject);
			}
		}

		// After a move or SetActive: the messages for going from was to activeInHierarchy.
		internal static void HierarchyChanged(GameObject go, bool was) {
			if (!go.inScene || building || go.destroyed) return;
			if (!was && go.activeInHierarchy) Activate(go);
			if (was && !go.activeInHierarchy) Deactivate(go);
		}

		internal static void SetActive(GameObject go, bool value) {
			if (go.active == value) return;
			bool was = go.activeInHierarchy;
			go.active = value;
			HierarchyChanged(go, was);
		}

		internal static void SetEnabled(Behaviour b, bool value) {
			if (b.on == value) return;
			b.on = value;
			MonoBehaviour m = b as MonoBehaviour;
			if (m == null || !m.awoken || m.destroyed || !m.gameObject.activeInHierarchy) return;
			if (value && !m.live) Enable(m);
			if (!value && m.live) Disable(m);
		}

		internal static Component AddComponent(GameObject go, Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (go.GetComponent(r.required) == null) AddComponent(go, r.required);
			}
			Component c = (Component)Activator.CreateInstance(type);
			if (c is Transform t) {
				Transform old = go.transform;
				t.localPosition = old.localPosition;
				t.localRotation = old.localRotation;
				t.localScale = old.localScale;
				go.components.Remove(old);
				go.Attach(t);
				if (old.parentT != null) {
					t.parentT = old.parentT;
					t.parentT.children[t.parentT.children.IndexOf(old)] = t;
				}
				foreach (Transform child in old.children) child.parentT = t;
				t.children.AddRange(old.children);
				return t;
			}
			go.Attach(c);
			FillSerialized(c);
			if (c is MonoBehaviour b && go.inScene && !building && go.activeInHierarchy) {
				b.awoken = true;
				Send(b, "Awake");
				if (b.on && !b.live) Enable(b);
			}
			return c;
		}

		// The serializer: a script's serialized fields, which it never leaves null.

		static IEnumerable<FieldInfo> Serialized(Type type) {
			for (Type t = type; t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsNotSerialized) yield return f;
				}
			}
		}

		static void FillSerialized(Component c) {
			foreach (FieldInfo f in Serialized(c.GetType())) {
				Type t = f.FieldType;
				if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(t)) continue;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t)
					&& t.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		// Instantiate: the hierarchy is cloned, then every field is copied with references into the
		// clone's hierarchy pointing at the clones.

		internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object {
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			if (copy.inScene && !building && copy.active) Activate(copy);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(source.name);
			go.layer = source.layer;
			go.active = source.active;
			if (source.transform is RectTransform) AddComponent(go, typeof(RectTransform));
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component k = (Component)Activator.CreateInstance(c.GetType());
				go.Attach(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform) {
				GameObject kid = CloneTree(child.gameObject, map);
				kid.transform.parentT = go.transform;
				go.transform.children.Add(kid.transform);
			}
			return go;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType) {
				if (t == typeof(MonoBehaviour)) continue;
				bool engine = t.Assembly == typeof(Host).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (engine ? !f.IsNotSerialized : (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized) {
						f.SetValue(to, Map(f.GetValue(from), map));
					}
				}
			}
		}

		internal static StateMachineBehaviour Copy(StateMachineBehaviour s) {
			StateMachineBehaviour n = (StateMachineBehaviour)Activator.CreateInstance(s.GetType());
			foreach (FieldInfo f in Serialized(s.GetType())) f.SetValue(n, f.GetValue(s));
			return n;
		}

		static object Map(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if (o is StateMachineBehaviour s) return Copy(s);
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is UnityEventBase e) return e.Copy(map);
			if (v is AnimatorState state) return state.Copy();
			if (v is Array a) {
				Array r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(Map(a.GetValue(i), map), i);
				return r;
			}
			if (v is IList l) {
				IList r = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) r.Add(Map(x, map));
				return r;
			}
			if (v is IDictionary d) {
				IDictionary r = (IDictionary)Activator.CreateInstance(v.GetType());
				foreach (DictionaryEntry x in d) r[x.Key] = x.Value;
				return r;
			}
			// Any other value, including an instance of a [Serializable] class, is copied by
			// reference, so the original and the clone share it. Unity's serializer gives the
			// clone its own copy.
			return v;
		}

		// Destroy: at the end of the frame, once t seconds of game time have passed.

		internal static void Destroy(Object o, float t) {
			if (Object.IsNull(o)) return;
			doomed.Add(new KeyValuePair<Object, double>(o, Time.now + t));
		}

		/// <summary>
		/// Destroying sends no OnDestroy message, while Unity sends one to each awoken script of a
		/// destroyed object or component.
		/// </summary>
		static void DestroyNow(Object o) {
			if (Object.IsNull(o)) return;
			if (o is GameObject go) {
				if (go.inScene && go.activeInHierarchy) Deactivate(go);
				Forget(go);
				go.transform.SetParent(null, false);
			} else if (o is Component c) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.live) Disable(b);
				StopCoroutines(x => x.owner == b);
				c.owner.components.Remove(c);
				c.destroyed = true;
			} else {
				o.destroyed = true;
			}
		}

		static void Forget(GameObject go) {
			go.destroyed = true;
			scene.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform) Forget(child.gameObject);
		}

		// Coroutines and timers

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method) {
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			c.done = routine == null || !owner.gameObject.activeInHierarchy;
			if (routine != null && c.done) Out.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
			if (c.done) return c;
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(Predicate<Coroutine> which) {
			foreach (Coroutine c in coroutines.ToArray()) {
				if (which(c)) {
					c.done = true;
					coroutines.Remove(c);
				}
			}
		}

		static void Step(Coroutine c) {
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Report(e, c.owner, c.method ?? "coroutine");
				more = false;
			}
			if (c.done) return;
			if (!more) {
				c.done = true;
				coroutines.Remove(c);
				foreach (Coroutine w in coroutines.ToArray()) {
					if (w.wait == c && !w.done) Step(w);
				}
				return;
			}
			c.wait = c.routine.Current;
			c.frame = frame;
			c.tick = fixedTick;
			if (c.wait is WaitForSeconds s) c.until = Time.now + s.seconds;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat) {
			timers.Add(new Timer { owner = owner, method = method, at = Time.now + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method) {
			timers.RemoveAll(t => t.owner == owner && t.method == method);
		}

		// The player loop

		public static void Frames(int n) {
			for (int i = 0; i < n; i++) Frame();
		}

		public static void Frame() {
			frame++;
			Time.unscaledNow += FrameTime;
			Time.frameDelta = FrameTime * Time.timeScale;
			Time.now += Time.frameDelta;
			RunStarts();
			// This loop runs as many fixed steps as the game time needs, with no cap like Unity's
			// Time.maximumDeltaTime. A high timeScale therefore gives many FixedUpdate calls in
			// one frame.
			while (Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6) {
				Time.fixedNow += Time.fixedDeltaTime;
				Time.inFixed = true;
				try {
					FixedStep();
				} finally {
					Time.inFixed = false;
				}
			}
			RunStarts();
			// Only Update is sent each frame here, whereas Unity follows it with LateUpdate.
			foreach (MonoBehaviour b in Running()) Send(b, "Update");
			foreach (Animator a in scene.ToArray().SelectMany(g => g.components.OfType<Animator>())) {
				if (a.enabled && !a.destroyed && a.gameObject.activeInHierarchy) a.Advance(Time.deltaTime);
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done || c.frame >= frame) continue;
				// A coroutine waited on that had already ended lets its waiter go on at the next frame.
				if (c.wait is WaitForSeconds ? Time.now >= c.until - 1e-6 : !(c.wait is WaitForFixedUpdate || c.wait is Coroutine w && !w.done)) Step(c);
			}
			foreach (Timer t in timers.OrderBy(x => x.at).ToArray()) {
				if (t.at > Time.now + 1e-6 || !timers.Contains(t)) continue;
				if (t.repeat > 0) t.at += t.repeat;
				else timers.Remove(t);
				if (!t.owner.destroyed && t.owner.gameObject.activeInHierarchy) Send(t.owner, t.method);
			}
			foreach (KeyValuePair<Object, double> d in doomed.ToArray()) {
				if (d.Value > Time.now + 1e-6) continue;
				doomed.Remove(d);
				DestroyNow(d.Key);
			}
			if (loadPending) {
				loadPending = false;
				Application.level = Application.pending;
				Load(builder);
			}
		}

		static void FixedStep() {
			foreach (MonoBehaviour b in Running()) Send(b, "FixedUpdate");
			foreach (Rigidbody rb in scene.ToArray().SelectMany(g => g.components.OfType<Rigidbody>())) {
				// This step moves each non-kinematic body by its velocity alone. Unlike Unity, it
				// adds no gravity, turns no body by its angular velocity and resolves no
				// collisions, and contacts come only from Collide and Enter.
				if (!rb.isKinematic && rb.gameObject.activeInHierarchy) rb.transform.position += rb.velocity * Time.fixedDeltaTime;
			}
			foreach (Contact c in contacts.ToArray()) {
				if (Object.IsNull(c.a) || Object.IsNull(c.b)) contacts.Remove(c);
				else Deliver(c, "Stay");
			}
			fixedTick++;
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.done && c.wait is WaitForFixedUpdate && c.tick < fixedTick) Step(c);
			}
		}

		static void RunStarts() {
			while (toStart.Count > 0) {
				MonoBehaviour b = toStart[0];
				toStart.RemoveAt(0);
				if (b.started || !b.live || b.destroyed) continue;
				b.started = true;
				Send(b, "Start");
			}
		}

		static IEnumerable<MonoBehaviour> Running() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene) {
				if (go.activeInHierarchy) list.AddRange(go.components.OfType<MonoBehaviour>());
			}
			return list.Where(b => b.live && b.started && !b.destroyed);
		}

		// Contacts: what the physics engine would find, told by the host.

		/// <summary>a and b start touching at relative speed speed.</summary>
		public static void Collide(Collider a, Collider b, float speed) { Begin(a, b, false, speed); }
		/// <summary>other enters trigger's volume.</summary>
		public static void Enter(Collider trigger, Collider other) { Begin(trigger, other, true, 0f); }
		public static void Part(Collider a, Collider b) { End(a, b, false); }
		public static void Leave(Collider trigger, Collider other) { End(trigger, other, true); }

		static Contact Touching(Collider a, Collider b, bool trigger) {
			return contacts.FirstOrDefault(x => x.trigger == trigger && (x.a == a && x.b == b || x.a == b && x.b == a));
		}

		static void Begin(Collider a, Collider b, bool trigger, float speed) {
			if (Touching(a, b, trigger) != null) return;
			Contact c = new Contact { a = a, b = b, trigger = trigger, speed = speed };
			contacts.Add(c);
			// The engine finds contacts in a physics step, after every pending Start.
			RunStarts();
			Deliver(c, "Enter");
		}

		static void End(Collider a, Collider b, bool trigger) {
			Contact c = Touching(a, b, trigger);
			if (c == null) return;
			contacts.Remove(c);
			Deliver(c, "Exit");
		}

		/// <summary>
		/// Messages go out for any pair the host reports, even when neither collider has a
		/// Rigidbody. Unity sends no collision or trigger messages in that case.
		/// </summary>
		static void Deliver(Contact c, string phase) {
			if (!c.a.enabled || !c.b.enabled) return;
			if (c.trigger) {
				Tell(c.a, "OnTrigger" + phase, c.b);
				Tell(c.b, "OnTrigger" + phase, c.a);
				return;
			}
			// The normal points from b's centre to a's, and the point is the midpoint of the two
			// positions. Unity's physics works both out from the colliders' shapes.
			Vector3 normal = (c.a.transform.position - c.b.transform.position).normalized;
			if (normal == Vector3.zero) normal = Vector3.up;
			Vector3 point = (c.a.transform.position + c.b.transform.position) * 0.5f;
			Tell(c.a, "OnCollision" + phase, new Collision(c.b, normal * -c.speed, new ContactPoint(c.a, point, normal)));
			Tell(c.b, "OnCollision" + phase, new Collision(c.a, normal * c.speed, new ContactPoint(c.b, point, -normal)));
		}

		// A contact goes to the collider's object and to the body it is part of.
		static void Tell(Collider self, string message, object arg) {
			List<GameObject> targets = new List<GameObject> { self.gameObject };
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
			foreach (GameObject go in targets) {
				if (!go.activeInHierarchy) continue;
				foreach (MonoBehaviour b in Scripts(go)) {
					// Disabled scripts get contacts too, as in the engine.
					if (b.awoken && !b.destroyed) Send(b, message, arg);
				}
			}
		}

		// Animator states: what an animator controller would hold and switch between.

		public static void AddState(Animator animator, string name, params StateMachineBehaviour[] behaviours) {
			animator.states.Add(new AnimatorState { name = name, behaviours = behaviours });
		}

		/// <summary>Switches as the controller's transitions would; a disabled animator stays put.</summary>
		public static bool SetState(Animator animator, string name) {
			AnimatorState s = animator.enabled && animator.gameObject.activeInHierarchy ? animator.states.FirstOrDefault(x => x.name == name) : null;
			if (s != null) animator.Switch(s, 0f);
			return s != null;
		}
	}
}
