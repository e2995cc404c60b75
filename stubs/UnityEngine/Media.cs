// Stand-in for the Unity engine: sound, animation, particles, lights, materials and render
// settings. Sound goes to standard output, one line where the speakers would play a clip.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float time;
		public float volume = 1f;
		public float pitch = 1f;
		public bool playOnAwake = true;
		[field: System.NonSerialized]
		public bool isPlaying { get; private set; }

		bool Audible() { return enabled && gameObject.activeInHierarchy; }
		public void Play() {
			// Playing is shown as one line on Host.Out rather than sound. isPlaying stays true
			// until Stop is called, unlike Unity, where it turns false once a non-looping clip
			// ends.
			isPlaying = clip != null && Audible();
			if (isPlaying) Host.Out.WriteLine("sound: " + name + " plays " + clip.name + (loop ? " (loop)" : ""));
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		/// <summary>
		/// volumeScale is ignored in this stub, unlike Unity, which plays the one-shot at that
		/// fraction of the source's volume.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			if (clip != null && Audible()) Host.Out.WriteLine("sound: " + name + " plays " + clip.name + " once");
		}
	}

	public class StateMachineBehaviour : ScriptableObject {
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public struct AnimatorStateInfo {
		public int fullPathHash { get; internal set; }
		public float normalizedTime { get; internal set; }
	}

	internal class AnimatorState {
		public string name;
		public StateMachineBehaviour[] behaviours;
		public int hash { get { return Animator.StringToHash("Base Layer." + name); } }
		public AnimatorState Copy() {
			StateMachineBehaviour[] b = new StateMachineBehaviour[behaviours.Length];
			for (int i = 0; i < b.Length; i++) b[i] = Host.Copy(behaviours[i]);
			return new AnimatorState { name = name, behaviours = b };
		}
	}

	/// <summary>
	/// Each state lasts one second of game time; normalizedTime counts the cycles played.
	/// </summary>
	public class Animator : Behaviour {
		internal List<AnimatorState> states = new List<AnimatorState>();
		[System.NonSerialized]
		AnimatorState current;
		[System.NonSerialized]
		float normalized;
		Dictionary<string, int> integers = new Dictionary<string, int>();

		public string state { get { return current == null ? "" : current.name; } }

		public static int StringToHash(string name) {
			int h = 17;
			foreach (char c in name) h = h * 31 + c;
			return h;
		}
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) {
			int v;
			return integers.TryGetValue(name, out v) ? v : 0;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			Begin();
			return Info();
		}
		public void Play(int stateNameHash, int layer, float normalizedTime) {
			AnimatorState s = states.Find(x => x.hash == stateNameHash);
			if (s == current) normalized = normalizedTime;
			else if (s != null) Switch(s, normalizedTime);
		}

		AnimatorStateInfo Info() {
			return new AnimatorStateInfo { fullPathHash = current == null ? 0 : current.hash, normalizedTime = normalized };
		}
		void Begin() {
			if (current == null && states.Count > 0) Switch(states[0], 0f);
		}
		internal void Switch(AnimatorState s, float t) {
			if (current != null) {
				foreach (StateMachineBehaviour b in current.behaviours) b.OnStateExit(this, Info(), 0);
			}
			current = s;
			normalized = t;
			foreach (StateMachineBehaviour b in s.behaviours) b.OnStateEnter(this, Info(), 0);
		}
		internal void Advance(float dt) {
			Begin();
			if (current == null) return;
			normalized += dt;
			foreach (StateMachineBehaviour b in current.behaviours) b.OnStateUpdate(this, Info(), 0);
		}
	}

	public class ParticleSystem : Component {
		public float emissionRate = 10f;
		public int maxParticles = 1000;
		public bool enableEmission = true;
		public Color startColor = Color.white;
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour {
		public float intensity = 1f;
		public LightShadows shadows;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Shader : Object {
	}

	public class Material : Object {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public Shader shader;
		public Color GetColor(string name) {
			Color c;
			return colors.TryGetValue(name, out c) ? c : new Color(0f, 0f, 0f, 0f);
		}
		public void SetColor(string name, Color value) { colors[name] = value; }
	}

	public class MeshRenderer : Component {
		public Material material;
	}

	public static class RenderSettings {
		public static float ambientIntensity = 1f;
		public static float reflectionIntensity = 1f;
		public static DefaultReflectionMode defaultReflectionMode;
	}

	public static class QualitySettings {
		public static int pixelLightCount = 4;
	}
}

namespace UnityEngine.Rendering {
	public enum DefaultReflectionMode { Skybox, Custom }
}

namespace UnityEngine.Audio {
	public class AudioMixer : Object {
		readonly System.Collections.Generic.Dictionary<string, float> values = new System.Collections.Generic.Dictionary<string, float>();
		public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
		/// <summary>
		/// This stub stores any name and always returns true, unlike Unity, which returns false
		/// when the name is not an exposed parameter of the mixer.
		/// </summary>
		public bool SetFloat(string name, float value) {
			values[name] = value;
			return true;
		}
	}
}
