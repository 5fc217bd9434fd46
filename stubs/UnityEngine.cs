// Stands in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems): no renderer, sound or
// device. Objects, components and messages by reflection, frames of 1/50 s driven by Engine, box triggers, gravity
// and a raycast, and PlayerPrefs kept in memory (loadable from and savable to a file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) => o is not null && !o.destroyed;
		public static bool operator == (Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);

		/// <summary>
		/// With no delay the object is marked dead at once and drops out of Find in the same frame.
		/// Unity delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (Object o, float t = 0) {
			if (t > 0)
				Engine.Later (t, null, null, () => Destroy (o));
			else if (o)
				o.Kill ();
		}
		internal virtual void Kill () => destroyed = true;

		/// <summary>
		/// Only a GameObject can be copied here, and a component throws InvalidCastException. Unity
		/// clones the component's GameObject and returns the copy's component.
		/// </summary>
		public static Object Instantiate (Object o) => ((GameObject)o).Copy (null, null);
		public static Object Instantiate (Object o, Vector3 position, Quaternion rotation) {
			GameObject g = ((GameObject)o).Copy (null, null);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}
		public static Object FindObjectOfType (Type t) => FindObjectsOfType (t).FirstOrDefault ();
		/// <summary>
		/// Only components of active objects are searched, so typeof(GameObject) finds nothing,
		/// unlike Unity, which returns GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType (Type t) => Engine.Parts<Component> ().Where (t.IsInstanceOfType).ToArray ();
	}

	public class GameObject : Object {
		internal List<Component> parts = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes, and no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive (bool on) => activeSelf = on;
		public Animation animation => GetComponent<Animation> ();
		public AudioSource audio => GetComponent<AudioSource> ();
		public T GetComponent<T> () => parts.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => parts.OfType<T> ().ToArray ();

		// Public script arrays start empty, as the engine's serializer leaves them.
		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			parts.Add (c);
			if (c is MonoBehaviour b) {
				foreach (FieldInfo f in typeof (T).GetFields ())
					if (f.FieldType.IsArray && f.GetValue (c) == null)
						f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
				Engine.Wake (b);
			}
			return c;
		}
		public void SendMessage (string method, params object[] args) => Engine.Message (this, method, args);
		public static GameObject Find (string name) => Engine.Live ().FirstOrDefault (g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Live ().Where (g => g.tag == tag).ToArray ();

		internal override void Kill () {
			base.Kill ();
			parts.ForEach (c => c.destroyed = true);
			foreach (Transform k in transform.children.ToList ())
				k.gameObject.Kill ();
			transform.SetParent (null);
			Engine.objects.Remove (this);
		}

		// Copies the object with its children and components; fields that point inside the original point at the copies.
		internal GameObject Copy (Dictionary<Object, Object> map, Transform under) {
			bool top = map == null;
			map ??= new Dictionary<Object, Object> ();
			GameObject g = new GameObject (top ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
			g.transform.SetParent (under);
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			g.transform.rotation = transform.rotation;
			map [this] = g;
			map [transform] = g.transform;
			foreach (Component p in parts.Where (p => !(p is Transform))) {
				Component c = (Component)Activator.CreateInstance (p.GetType ());
				c.gameObject = g;
				g.parts.Add (c);
				map [p] = c;
			}
			foreach (Transform k in transform.children.ToList ())
				k.gameObject.Copy (map, g.transform);
			if (top) {
				foreach (KeyValuePair<Object, Object> e in map.Where (e => e.Key is Component && !(e.Key is Transform)))
					for (Type t = e.Key.GetType (); t != typeof (Component); t = t.BaseType)
						if (t != typeof (MonoBehaviour))
							foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
								f.SetValue (e.Value, Inner (f.GetValue (e.Key), map));
				foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour> ().ToList ())
					Engine.Wake (b);
			}
			return g;
		}
		static object Inner (object v, Dictionary<Object, Object> map) {
			if (v is Object o && map.TryGetValue (o, out Object copy))
				return copy;
			if (v is Object[] a) {
				Array n = (Array)a.Clone ();
				for (int i = 0; i < a.Length; i++)
					n.SetValue (Inner (a [i], map), i);
				return n;
			}
			return v;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.audio;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void Invoke (string method, float time) => Engine.Later (time, this, method, () => Engine.Send (this, method));
		public void CancelInvoke (string method) => Engine.timed.RemoveAll (t => t.owner == this && t.name == method);
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public Vector3 position {
			// Adds the parent position and ignores parent rotation and scale, both of which Unity
			// applies.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public void SetParent (Transform p) {
			Vector3 at = position;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			position = at;
		}
		public Transform GetChild (int i) => children [i];
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Rigidbody : Component {
		public bool useGravity = true, isKinematic;
		public Vector3 velocity;
	}

	public class Animator : Behaviour {
		public string trigger;
		public void SetTrigger (string name) => trigger = name;
	}

	public class Animation : Behaviour {
		string clip;
		public void Play () => clip = "default";
		public void Play (string name) => clip = name;
		/// <summary>
		/// A clip counts as playing until another clip is played. In Unity, IsPlaying turns false
		/// when the clip ends.
		/// </summary>
		public bool IsPlaying (string name) => clip == name;
	}

	public class AudioSource : Behaviour {
		/// <summary>
		/// This stays true until Stop. In Unity it is read-only and turns false when the sound
		/// ends.
		/// </summary>
		public bool isPlaying;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public class Canvas : Behaviour { }

	public class CanvasGroup : Component {
		public float alpha = 1;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero => default;
		public float this [int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float k) => new Vector3 (a.x * k, a.y * k, a.z * k);
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 (x, y, z) };
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color white => new Color (1, 1, 1, 1);
		public float this [int i] {
			get => i == 0 ? r : i == 1 ? g : i == 2 ? b : a;
			set {
				if (i == 0) r = value;
				else if (i == 1) g = value;
				else if (i == 2) b = value;
				else a = value;
			}
		}
	}

	public static class Mathf {
		public static int Min (int a, int b) => Math.Min (a, b);
		public static int RoundToInt (float f) => (int)Math.Round (f);
	}

	public static class Random {
		static System.Random random = new System.Random ();
		/// <summary>
		/// NextDouble never reaches 1, while Unity's Random.value can return 1.
		/// </summary>
		public static float value => (float)random.NextDouble ();
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	/// <summary>
	/// Only Escape is defined, so other key names fail, unlike Unity's full KeyCode set.
	/// </summary>
	public enum KeyCode { Escape = 27 }

	public static class Input {
		internal static KeyCode? tapped, down, up;
		public static bool GetKeyDown (KeyCode key) => down == key;
		public static bool GetKeyUp (KeyCode key) => up == key;
	}

	public enum SystemLanguage { English, Turkish, Unknown }

	public static class Application {
		internal static string pending;
		public static string loadedLevelName { get; internal set; }
		public static event Action quitting;
		public static void LoadLevel (string name) => pending = name;
		public static void Quit () => quitting?.Invoke ();
		public static SystemLanguage systemLanguage {
			get {
				CultureInfo c = CultureInfo.CurrentUICulture;
				return Enum.TryParse ((c.IsNeutralCulture ? c : c.Parent).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
			}
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;
		public static int GetInt (string key, int byDefault = 0) => values.TryGetValue (key, out object v) && v is int i ? i : byDefault;
		public static float GetFloat (string key, float byDefault = 0) => values.TryGetValue (key, out object v) && v is float f ? f : byDefault;
		public static void SetInt (string key, int value) => values [key] = value;
		public static void SetFloat (string key, float value) => values [key] = value;
		public static void DeleteAll () => values.Clear ();

		public static void Load (string path) {
			file = path;
			if (File.Exists (path))
				foreach (string[] p in File.ReadAllLines (path).Select (l => l.Split ('\t')))
					values [p [0]] = p [1] == "f" ? (object)float.Parse (p [2], CultureInfo.InvariantCulture) : int.Parse (p [2]);
		}
		public static void Save () {
			// Writes only when Load gave a path. Unity saves without one.
			if (file != null)
				File.WriteAllLines (file, values.Select (e => e.Key + (e.Value is float f ? "\tf\t" + f.ToString (CultureInfo.InvariantCulture) : "\ti\t" + e.Value)));
		}
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)> ();

		static void Box (Collider c, out Vector3 lo, out Vector3 hi) {
			// The box size is localScale alone, with no parent scale, collider size or rotation.
			// Unity sizes colliders in world scale.
			Vector3 half = c.transform.localScale * 0.5f;
			lo = c.transform.position - half;
			hi = c.transform.position + half;
		}
		static bool Overlap (Collider a, Collider b) {
			Box (a, out Vector3 alo, out Vector3 ahi);
			Box (b, out Vector3 blo, out Vector3 bhi);
			for (int k = 0; k < 3; k++)
				if (ahi [k] <= blo [k] || bhi [k] <= alo [k])
					return false;
			return true;
		}

		// Hits the first solid (non-trigger) box along the ray that does not hold its origin.
		public static bool Raycast (Vector3 origin, Vector3 direction, float distance) {
			foreach (Collider c in Engine.Parts<Collider> ().Where (c => !c.isTrigger)) {
				Box (c, out Vector3 lo, out Vector3 hi);
				float near = 0, far = distance;
				bool inside = true;
				for (int k = 0; k < 3; k++) {
					inside &= lo [k] < origin [k] && origin [k] < hi [k];
					if (direction [k] == 0) {
						if (origin [k] < lo [k] || origin [k] > hi [k])
							far = -1;
					}
					else {
						float a = (lo [k] - origin [k]) / direction [k], b = (hi [k] - origin [k]) / direction [k];
						near = Math.Max (near, Math.Min (a, b));
						far = Math.Min (far, Math.Max (a, b));
					}
				}
				if (!inside && near <= far)
					return true;
			}
			return false;
		}

		internal static void Step () {
			foreach (Rigidbody r in Engine.Parts<Rigidbody> ()) {
				// Gravity moves bodies with nothing to stop them: solid colliders never push back,
				// and no OnCollision messages are sent, unlike Unity.
				if (r.useGravity && !r.isKinematic) {
					r.velocity.y -= 9.81f * Time.deltaTime;
					r.transform.position += r.velocity * Time.deltaTime;
				}
				else
					r.velocity = Vector3.zero;
			}
			List<Collider> all = Engine.Parts<Collider> ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all [i].GetComponent<Rigidbody> () != null || all [j].GetComponent<Rigidbody> () != null)
						&& (all [i].isTrigger || all [j].isTrigger) && Overlap (all [i], all [j]))
						now.Add ((all [i], all [j]));
			foreach ((Collider, Collider) p in pairs.Where (p => !now.Contains (p)).ToList ())
				Tell (p, "OnTriggerExit");
			foreach ((Collider, Collider) p in now.Where (p => !pairs.Contains (p)).ToList ())
				Tell (p, "OnTriggerEnter");
			pairs = now;
			foreach ((Collider, Collider) p in now.ToList ())
				Tell (p, "OnTriggerStay");
		}
		static void Tell ((Collider a, Collider b) p, string method) {
			if (p.a && p.b) {
				Engine.Message (p.a.gameObject, method, p.b);
				Engine.Message (p.b.gameObject, method, p.a);
			}
		}
		internal static void Clear () => pairs.Clear ();
	}

	// The host's frame loop: a frame is 1/50 s of game time, scaled by Time.timeScale.
	public static class Engine {
		internal record Timed (float due, Object owner, string name, Action act);
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Timed> timed = new List<Timed> ();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static List<MonoBehaviour> asleep;

		public static IEnumerable<GameObject> Objects => objects.ToList ();
		internal static List<GameObject> Live () => objects.Where (g => g.activeInHierarchy).ToList ();
		internal static List<T> Parts<T> () => Live ().SelectMany (g => g.parts).OfType<T> ().ToList ();
		public static void Scene (string name, Action build) => scenes [name] = build;
		public static void Tap (KeyCode key) => Input.tapped = key;

		internal static void Later (float t, Object owner, string name, Action act) => timed.Add (new Timed (Time.time + t, owner, name, act));
		internal static void Wake (MonoBehaviour b) {
			if (asleep != null)
				asleep.Add (b);
			else
				Send (b, "Awake");
		}
		internal static void Message (GameObject g, string method, params object[] args) {
			foreach (MonoBehaviour b in g.parts.OfType<MonoBehaviour> ().ToList ())
				Send (b, method, args);
		}
		internal static void Send (MonoBehaviour b, string method, params object[] args) {
			MethodInfo m = b.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
			try {
				m?.Invoke (b, args);
			}
			catch (TargetInvocationException e) {
				Console.Error.WriteLine (b.name + "." + method + ": " + e.InnerException);
			}
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds * 50); i++)
				Step ();
		}
		public static void Step () {
			Input.up = Input.down;
			Input.down = Input.tapped;
			Input.tapped = null;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Timed t in timed.Where (t => t.due <= Time.time + 0.0001f).OrderBy (t => t.due).ToList ())
				if (timed.Remove (t) && (t.owner is null || t.owner))
					t.act ();
			List<MonoBehaviour> live = Parts<MonoBehaviour> ().Where (b => b.enabled).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				b.started = true;
				Send (b, "Start");
			}
			foreach (MonoBehaviour b in live.Where (b => b && b.gameObject.activeInHierarchy))
				Send (b, "Update");
			iTween.Tick ();
			Physics.Step ();
			if (Application.pending != null)
				Load (Application.pending);
		}

		static void Load (string name) {
			Application.pending = null;
			if (!scenes.TryGetValue (name, out Action build)) {
				Console.Error.WriteLine ("Scene '" + name + "' couldn't be loaded: no builder is registered under that name");
				return;
			}
			Clear ();
			Application.loadedLevelName = name;
			asleep = new List<MonoBehaviour> ();
			build ();
			List<MonoBehaviour> waking = asleep;
			asleep = null;
			waking.ForEach (b => Send (b, "Awake"));
		}
		static void Clear () {
			objects.ToList ().ForEach (g => g.Kill ());
			timed.Clear ();
			Physics.Clear ();
			iTween.Clear ();
		}

		// Empties the scene, the settings and the clock, for a new run in the same process.
		public static void Reset () {
			Clear ();
			PlayerPrefs.DeleteAll ();
			Application.pending = Application.loadedLevelName = null;
			Input.tapped = Input.down = Input.up = null;
			Time.time = 0;
			Time.timeScale = 1;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine.EventSystems {
	public interface IPointerClickHandler {
		void OnPointerClick (PointerEventData eventData);
	}

	public class PointerEventData { }
}
