// Stand-in for the Unity engine: objects, game objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { Host.Destroy(o, t); }
		public static T Instantiate<T>(T original) where T : Object { return Host.Instantiate(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return Host.Instantiate(original, position, rotation);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool inScene;
		public int layer;

		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
			Host.Created(this);
		}

		internal void Attach(Component c) {
			c.owner = this;
			if (c is Transform t) transform = t;
			components.Add(c);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { Host.SetActive(this, value); }

		public T AddComponent<T>() where T : Component { return (T)Host.AddComponent(this, typeof(T)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> found) {
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T t) found.Add(t);
			foreach (Transform child in go.transform) Collect(child.gameObject, includeInactive, found);
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }

		public Vector3 position {
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform parent { get { return parentT; } set { SetParent(value); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			bool was = gameObject.activeInHierarchy;
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			// Only world position and rotation are kept here, unlike Unity, which also changes
			// localScale so the world scale stays the same.
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
			Host.HierarchyChanged(gameObject, was);
		}

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition {
			// This stub reads and writes localPosition directly, unlike Unity, where
			// anchoredPosition is the pivot's position relative to the anchors and can differ from
			// localPosition.
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	public class Behaviour : Component {
		internal bool on = true;
		public bool enabled { get { return on; } set { Host.SetEnabled(this, value); } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, live, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) {
			return Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName), methodName);
		}
		public void StopCoroutine(string methodName) { Host.StopCoroutines(c => c.owner == this && c.method == methodName); }
		public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(c => c.owner == this && c.routine == routine); }
		public void StopAllCoroutines() { Host.StopCoroutines(c => c.owner == this); }
		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T>() where T : ScriptableObject { return Activator.CreateInstance<T>(); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class PropertyAttribute : Attribute { }

	/// <summary>
	/// HeaderAttribute, SpaceAttribute and RangeAttribute drop their arguments in this stub, unlike
	/// Unity, which keeps them in the public fields header, height, and min and max.
	/// </summary>
	public sealed class HeaderAttribute : PropertyAttribute {
		public HeaderAttribute(string header) { }
	}

	public sealed class SpaceAttribute : PropertyAttribute {
		public SpaceAttribute(float height) { }
	}

	public sealed class RangeAttribute : PropertyAttribute {
		public RangeAttribute(float min, float max) { }
	}

	public sealed class ContextMenu : Attribute {
		public ContextMenu(string itemName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type required;
		public RequireComponent(Type requiredComponent) { required = requiredComponent; }
	}
}
