// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// coroutines. The engine's own work (frames, lifecycle, cloning) is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Tags are plain strings in this stub: setting an undefined tag is accepted here, whereas
	/// Unity throws when a GameObject's tag is set to a name missing from its tag list.
	/// </summary>
	public class Object {
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As Unity's: a destroyed object compares equal to null.
		static bool IsNull(Object o) { return o is null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Engine.Clone(original, position, rotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj, float t = 0f) {
			if (!IsNull(obj)) Engine.doomed.Add((obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g is not null) g.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}
		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.objects.Where(g => g.Live).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep, prefab;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { go = this });
			Engine.objects.Add(this);
		}

		// As in Unity, a destroyed object's transform can't be had; the engine itself uses tf.
		public Transform transform { get { if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it."); return tf; } }
		internal Transform tf { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tf.p is null || tf.p.go.activeInHierarchy); } }
		// In the scene (not a template), not destroyed, and active: the objects that get calls.
		internal bool Live { get { return !destroyed && activeInHierarchy && !tf.root.go.prefab; } }

		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value) {
			if (active == value) return;
			active = value;
			if (value) Engine.Wake(this);
			else Engine.StopCoroutines(this);
		}

		public T GetComponent<T>() {
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			// as in Unity, an object has one Rigidbody2D at most
			if (type == typeof(Rigidbody2D) && GetComponent<Rigidbody2D>() is not null) return null;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public void SendMessage(string methodName, object value = null) {
			if (activeInHierarchy) Engine.Send(this, methodName, value);
		}

		/// <summary>
		/// Only an exact name matches in this stub, so a path such as "Parent/Child" finds nothing,
		/// unlike Unity's GameObject.Find, which follows a path.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(g => g.name == name && g.Live);
		}
		/// <summary>
		/// An undefined tag gives null here and an empty array below, unlike Unity, which throws
		/// when the tag is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.Live);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(g => g.tag == tag && g.Live).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) {
			foreach (Coroutine c in Engine.coroutines)
				if (c.routine == routine && (object)c.owner == this) c.done = true;
		}
		public void StopCoroutine(Coroutine routine) {
			if (routine is not null) routine.done = true;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		internal float resumeAt;
		internal Coroutine waitFor;
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) { }
	}
}
