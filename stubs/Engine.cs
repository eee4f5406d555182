// Stand-in for the Unity engine: the frame loop that Unity runs, driven here by Engine (a
// stand-in-only class for the host and the tests), and Time, Random, Debug, Application and the
// Inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 0.02f;
		public static bool QuitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		internal static int frame;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Destroys everything and starts over at time 0 with no scene.
		public static void Reset() {
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			doomed.Clear();
			frame = 0;
			SceneManager.Reset();
			Physics2D.touching.Clear();
			CrossPlatformInputManager.axes.Clear();
			Advertisement.isInitialized = false;
			Random.rng = new System.Random(12345);
			QuitRequested = false;
		}

		// A template outside the scene: it and its children get no calls and no Find finds them.
		public static GameObject Prefab(string name) {
			return new GameObject(name) { prefab = true };
		}

		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Step();
		}

		/// <summary>
		/// FixedUpdate runs exactly once per frame here, before the physics step and Update; in
		/// Unity it may run zero or several times in a frame, as real elapsed time requires.
		/// </summary>
		public static void Step() {
			frame++;
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
				if (!m.started && Runs(m)) {
					m.started = true;
					Call(m, "Start");
				}
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
				if (m.started && Runs(m)) Call(m, "FixedUpdate");
			Physics2D.Simulate();
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
				if (m.started && Runs(m)) Call(m, "Update");
			foreach (Coroutine c in coroutines.ToArray()) Resume(c);
			coroutines.RemoveAll(c => c.done);
			foreach (Animator a in Live<Animator>())
				if (a.enabled && !a.destroyed && a.go.Live) a.Advance();
			EndOfFrame();
		}

		static void EndOfFrame() {
			float now = Time.time + 1e-4f;
			var due = doomed.FindAll(d => d.at <= now);
			doomed.RemoveAll(d => d.at <= now);
			foreach (var d in due) Kill(d.obj);
			string scene = SceneManager.pending;
			if (scene != null) {
				SceneManager.pending = null;
				foreach (GameObject g in objects.ToArray())
					if (g.tf.p is null && !g.keep && !g.prefab) Kill(g);
			}
			objects.RemoveAll(g => g.destroyed);
			if (scene != null) SceneManager.Loaded(scene);
		}

		static void Kill(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				g.tf.p?.children.Remove(g.tf);
				KillTree(g);
			} else if (o is Component c && !(c is Transform)) {
				c.destroyed = true;
				c.go.components.Remove(c);
			}
		}

		static void KillTree(GameObject g) {
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform t in g.tf.children) KillTree(t.go);
		}

		internal static List<T> Live<T>() {
			var list = new List<T>();
			foreach (GameObject g in objects)
				if (g.Live)
					foreach (Component c in g.components)
						if (c is T t) list.Add(t);
			return list;
		}

		static bool Runs(MonoBehaviour m) { return m.awoken && m.enabled && !m.destroyed && m.go.Live; }

		// Awake for every component not yet awake of g and its children, once they are live.
		internal static void Wake(GameObject g) {
			if (!g.Live) return;
			foreach (Component c in g.components.ToArray())
				if (!c.awoken && !c.destroyed && g.Live) {
					c.awoken = true;
					if (c is MonoBehaviour m) Call(m, "Awake");
				}
			foreach (Transform t in g.tf.children.ToArray()) Wake(t.go);
		}

		// Sends a message to the enabled scripts on g, as the physics and animation events do.
		internal static void Send(GameObject g, string method, object value) {
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour m && m.enabled && !m.destroyed) Call(m, method, value);
		}

		// Calls a message method by name, private or public, on the script's class or its bases.
		// As in Unity, an exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour m, string name, object value = null) {
			MethodInfo mi = Method(m.GetType(), name);
			if (mi == null) return;
			object[] args = null;
			ParameterInfo[] ps = mi.GetParameters();
			if (ps.Length == 1) {
				Type pt = ps[0].ParameterType;
				if (value is AnimationEvent e && pt != typeof(AnimationEvent))
					value = pt == typeof(string) ? e.stringParameter : pt == typeof(int) ? e.intParameter : pt == typeof(float) ? (object)e.floatParameter : null;
				args = new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			try {
				if (mi.Invoke(m, args) is IEnumerator routine) m.StartCoroutine(routine);
			} catch (Exception x) {
				Console.Error.WriteLine(x is TargetInvocationException t ? t.InnerException : x);
			}
		}

		static MethodInfo Method(Type type, string name) {
			if (!methods.TryGetValue((type, name), out MethodInfo mi)) {
				for (Type t = type; t != null && mi == null; t = t.BaseType)
					mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = mi;
			}
			return mi;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			if (!owner.go.Live) {
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Resume(Coroutine c) {
			if (c.done) return;
			if (c.owner.destroyed || !c.owner.go.Live) c.done = true;
			else if (frame > c.frame && Time.time + 1e-4f >= c.resumeAt && (c.waitFor is null || c.waitFor.done)) Advance(c);
		}

		static void Advance(Coroutine c) {
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception x) {
				Console.Error.WriteLine(x);
				more = false;
			}
			if (!more) {
				c.done = true;
				return;
			}
			object y = c.routine.Current;
			c.frame = frame;
			c.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
			c.waitFor = y as Coroutine ?? (y is IEnumerator e ? StartCoroutine(c.owner, e) : null);
		}

		// Stops the coroutines of the scripts on g and its children.
		internal static void StopCoroutines(GameObject g) {
			foreach (Coroutine c in coroutines)
				for (Transform t = c.owner.go.tf; t is not null; t = t.p)
					if ((object)t.go == g) c.done = true;
		}

		// Instantiate: clones the hierarchy, then copies the scripts' serialized fields (public or
		// [SerializeField]), pointing references into the original's hierarchy at the clone's.
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, typeof(Component), map);
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			Wake(copy);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map) {
			var g = new GameObject(source.name) { tag = source.tag, active = source.active };
			Transform s = source.transform, t = g.transform;
			map[source] = g;
			map[s] = t;
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			t.p = parent;
			parent?.children.Add(t);
			foreach (Component c in source.components)
				if (!(c is Transform)) {
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = g;
					g.components.Add(n);
					map[c] = n;
				}
			foreach (Transform child in s.children) CloneTree(child.go, t, map);
			return g;
		}

		static void CopyFields(object from, object to, Type stop, Dictionary<object, object> map) {
			for (Type t = from.GetType(); t != stop && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map) {
			if (v == null) return null;
			if (map.TryGetValue(v, out object mapped)) return mapped;
			if (v is Object) return v;
			if (v is Array a && a.Rank == 1) {
				var n = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsPrimitive)
					for (int i = 0; i < n.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (v is UnityEvent ev) {
				var n = (UnityEvent)Activator.CreateInstance(v.GetType());
				foreach (UnityAction d in ev.calls)
					n.calls.Add(d.Target != null && map.TryGetValue(d.Target, out object target)
						? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, d.Method) : d);
				return n;
			}
			Type type = v.GetType();
			if (v is IList list && type.IsGenericType) {
				var n = (IList)Activator.CreateInstance(type);
				foreach (object e in list) n.Add(CopyValue(e, map));
				return n;
			}
			if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly) {
				object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
				map[v] = n;
				CopyFields(v, n, typeof(object), map);
				return n;
			}
			return v;
		}
	}

	public static class Time {
		/// <summary>
		/// Time is counted from frames alone, so after n frames Time.time is n × 0.02 (50 frames
		/// give 1 second) and deltaTime never varies, unlike Unity, where both follow the real
		/// frame time.
		/// </summary>
		public static float time { get { return (float)(Engine.frame * 0.02); } }
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
	}

	public static class Random {
		/// <summary>
		/// Reset reseeds this with the same fixed seed, so every run draws the same numbers, unlike
		/// Unity, which seeds its generator from an arbitrary value at startup.
		/// </summary>
		internal static System.Random rng = new System.Random(12345);

		// max excluded
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max is never returned here, unlike Unity's float Range,
		/// which includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Debug {
		/// <summary>
		/// Messages go to standard error, not to a Unity console.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application {
		/// <summary>
		/// Only sets Engine.QuitRequested for the host to read and the frame loop goes on, unlike a
		/// Unity player, which quits.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; }
		/// <summary>
		/// Logs the URL instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		/// <summary>
		/// The folder comes from the PERSISTENT_DATA_PATH environment variable, else UnityStandIn
		/// under local application data (the temp folder if that is empty), and is created on each
		/// read; Unity picks a platform folder named after the company and product.
		/// </summary>
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) {
					string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					path = Path.Combine(string.IsNullOrEmpty(local) ? Path.GetTempPath() : local, "UnityStandIn");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute {
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}
}
