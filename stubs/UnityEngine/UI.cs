// Stand-in for the Unity engine: UI widgets, their events and the canvas group.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine {
	public class CanvasGroup : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase {
		internal List<Delegate> calls = new List<Delegate>();

		// A clone's listeners on objects inside the cloned hierarchy call the clones.
		internal UnityEventBase Copy(Dictionary<Object, Object> map) {
			UnityEventBase e = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (Delegate d in calls) {
				Object target = d.Target as Object;
				Object n;
				e.calls.Add(!ReferenceEquals(target, null) && map.TryGetValue(target, out n) ? Delegate.CreateDelegate(d.GetType(), n, d.Method) : d);
			}
			return e;
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase {
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() {
			foreach (UnityAction a in calls.ToArray()) a();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase {
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) {
			foreach (UnityAction<T0> a in calls.ToArray()) a(arg0);
		}
	}
}

namespace UnityEngine.EventSystems {
	public class EventTrigger : MonoBehaviour {
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = "";
		public Color color = Color.black;
	}

	public class Image : MonoBehaviour {
		public Color color = Color.white;
	}

	public class Selectable : MonoBehaviour {
	}

	public class Slider : Selectable {
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		float current;
		/// <summary>
		/// Setting minValue or maxValue does not re-clamp the current value in this stub, unlike
		/// Unity's Slider, whose range setters clamp value again.
		/// </summary>
		public float minValue;
		public float maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent();
		public float value {
			get { return current; }
			set {
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class Toggle : Selectable {
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		bool on;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public bool isOn {
			get { return on; }
			set {
				if (value == on) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
