// Stand-in for the Unity 4 engine (UnityEngine): a plain frame loop with only the members that the
// game's scripts call. Nothing is drawn, played or simulated: the host (the example and the tests)
// gives the scene list with code that lays out each scene, steps frames and sends trigger and
// collision messages itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		[NonSerialized] internal bool destroyed, kept;

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }

		public static void Destroy(Object o) { Host.doomed.Add(o); }
		/// <summary>
		/// Only a GameObject can be cloned here, because any other Object fails the cast. Unity's
		/// Instantiate also clones single components and assets.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Clone((GameObject)original); }
		public static void DontDestroyOnLoad(Object o) { o.kept = true; }
		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.Active().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; Host.Refresh(); }
		public bool CompareTag(string tag) { return this.tag == tag; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); Attach(c); return c; }
		internal void Attach(Component c) { c.gameObject = this; components.Add(c); Host.Refresh(); }
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.ToArray())
				Host.Call(c, methodName, value);
		}
		public static GameObject Find(string name) { return Host.Active().FirstOrDefault(go => go.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Host.Active().FirstOrDefault(go => go.tag == tag); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object
	{
		[field: NonSerialized] public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Behaviour : Component
	{
		bool on = true;
		[NonSerialized] internal bool awoken, started, live;
		public bool enabled { get { return on; } set { on = value; Host.Refresh(); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Host.Run(this, routine, null); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.Method(this, methodName).Invoke(this, null)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.Run(this, Repeat(methodName, time, repeatRate), methodName);
		}
		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Host.Call(this, methodName, null);
				yield return new WaitForSeconds(repeatRate);
			}
		}
		public void CancelInvoke(string methodName)
		{
			foreach (var r in Host.routines.Where(r => r.owner == this && r.invoke == methodName))
				r.dead = true;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 angles;
		[NonSerialized] Transform up;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360); }
		}
		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				Host.Refresh();
			}
		}
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 target)
		{
			double x = target.x - position.x, y = target.y - position.y, z = target.z - position.z;
			if (x == 0 && y == 0 && z == 0) return;
			eulerAngles = new Vector3((float)(-Math.Atan2(y, Math.Sqrt(x * x + z * z)) * 180 / Math.PI), (float)(Math.Atan2(x, z) * 180 / Math.PI), 0);
		}
		public void Translate(float x, float y, float z)
		{
			double p = angles.x * Math.PI / 180, w = angles.y * Math.PI / 180;
			position = new Vector3(
				position.x + (float)(x * Math.Cos(w) + y * Math.Sin(w) * Math.Sin(p) + z * Math.Sin(w) * Math.Cos(p)),
				position.y + (float)(y * Math.Cos(p) - z * Math.Sin(p)),
				position.z + (float)(-x * Math.Sin(w) + y * Math.Cos(w) * Math.Sin(p) + z * Math.Cos(w) * Math.Cos(p)));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are kept, and only in this dictionary, so nothing outlives the process and
		/// Reset empties it. Unity's PlayerPrefs also store floats and strings and write them to
		/// disk.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(int index) { Host.pending = index; }
		public static void LoadLevel(string name) { Host.pending = Host.Scenes.FindIndex(s => s.name == name); }
		/// <summary>
		/// Only logs the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only raises a flag: no sound is made, and isPlaying stays true until Stop. In
		/// Unity, isPlaying turns false once a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class AnimationCurve { }

	public class Animator : Behaviour
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
		public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
	}

	public enum WrapMode { Default, Once }

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public AnimationClip clip;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationClip playing;
		public AnimationClip clip;
		public WrapMode wrapMode;
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState { name = name, clip = new AnimationClip { name = name } };
				return states[name];
			}
		}
		public void Play() { playing = clip; }
		public bool IsPlaying(string name) { return playing != null && playing.name == name; }
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeRotationX = 1, FreezeRotationY = 2, FreezeRotationZ = 4 }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		/// <summary>
		/// A plain field here. No physics runs and no trigger or collision messages come from the
		/// engine, so disabling a collider changes nothing. In Unity, a disabled collider receives
		/// no collision or trigger messages.
		/// </summary>
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The engine's part, for the host alone: the scene list in build order with each scene's layout
	/// code, stepping frames, and starting again from an empty world.
	/// </summary>
	public static class Host
	{
		/// <summary>
		/// Every frame advances exactly 0.02 s of unscaled time, so deltaTime is 0.02 times
		/// timeScale. Unity measures the real frame time instead.
		/// </summary>
		public const float FrameTime = 0.02f;
		public static List<(string name, Action layout)> Scenes = new List<(string name, Action layout)>();

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public string invoke; public float wait; public int frame; public bool dead; }
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> doomed = new List<Object>();
		internal static int? pending;
		static bool loading;
		static int frame;

		public static void Reset()
		{
			foreach (var go in objects.ToArray()) Kill(go);
			routines.Clear(); doomed.Clear(); Scenes.Clear(); PlayerPrefs.ints.Clear();
			pending = null;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Application.loadedLevelName = null;
		}

		public static void Step(int frames = 1)
		{
			for (int n = 0; n < frames; n++)
			{
				frame++;
				Time.deltaTime = FrameTime * Time.timeScale;
				var all = Live();
				foreach (var b in all.Where(b => !b.started && b.live)) { b.started = true; Call(b, "Start", null); }
				foreach (var b in all.Where(b => b.live)) Call(b, "Update", null);
				foreach (var r in routines.ToArray())
					if (!r.dead && r.frame != frame && (r.wait -= Time.deltaTime) <= 0) Advance(r);
				routines.RemoveAll(r => r.dead);
				foreach (var b in Live().Where(b => b.started)) Call(b, "LateUpdate", null);
				foreach (var o in doomed.ToArray()) Kill(o);
				doomed.Clear();
				Refresh();
				if (pending != null)
				{
					int index = pending.Value;
					pending = null;
					Load(index);
				}
			}
		}

		static void Load(int index)
		{
			foreach (var go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) Kill(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = Scenes[index].name;
			Debug.Log("Scene " + index + " loaded: " + Scenes[index].name);
			loading = true;
			Scenes[index].layout?.Invoke();
			loading = false;
			Refresh();
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			if (!(o is GameObject go)) return;
			objects.Remove(go);
			foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
			foreach (var k in go.components) k.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		internal static IEnumerable<GameObject> Active() { return objects.Where(go => go.activeInHierarchy).ToList(); }
		static List<Behaviour> Live() { return Active().SelectMany(go => go.components.OfType<Behaviour>()).Where(b => b.live).ToList(); }

		// Calls Awake on the first activation and OnEnable on each enabling; coroutines end with
		// their object.
		internal static void Refresh()
		{
			if (loading) return;
			foreach (var go in objects.ToArray())
				foreach (var b in go.components.OfType<Behaviour>().ToArray())
				{
					if (go.activeInHierarchy && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
					bool live = b.enabled && go.activeInHierarchy && !b.destroyed;
					if (live && !b.live) { b.live = true; Call(b, "OnEnable", null); }
					else if (!live) b.live = false;
				}
			foreach (var r in routines)
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) r.dead = true;
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body, string invoke)
		{
			var r = new Routine { owner = owner, body = body, invoke = invoke, frame = frame };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) r.dead = true;
				var wait = r.body.Current as WaitForSeconds;
				r.wait = wait == null ? 0 : wait.seconds;
			}
			catch (Exception e) { r.dead = true; Debug.Log(e); }
		}

		internal static MethodInfo Method(object target, string name)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		// Sends a message as the engine does: a missing method is skipped and an exception is logged.
		internal static void Call(object target, string name, object value)
		{
			var m = Method(target, name);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		internal static GameObject Clone(GameObject original)
		{
			bool was = loading;
			loading = true;
			var copy = Copy(original, null);
			loading = was;
			Refresh();
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name + (parent == null ? "(Clone)" : "")) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			foreach (var c in original.components)
			{
				var n = c is Transform ? copy.transform : (Component)Activator.CreateInstance(c.GetType());
				// Fields are copied shallowly, so a cloned component shares arrays and object
				// references with the original. Unity's Instantiate copies serialized arrays and
				// redirects references to objects inside the cloned hierarchy to their copies.
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized) f.SetValue(n, f.GetValue(c));
				if (n != copy.transform) copy.Attach(n);
			}
			foreach (var child in original.transform.children.ToArray())
				Copy(child.gameObject, copy.transform);
			return copy;
		}
	}
}
