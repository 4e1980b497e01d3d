// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
// A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.IsGone;
		internal virtual bool IsGone => destroyed;
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => Host.Clone(original, null, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Host.Clone(original, position, rotation, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Host.Clone(original, position, rotation, parent);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => Host.Clone(original, null, null, parent);
		public static void Destroy(Object obj) => Host.Destroy(obj, 0);
		public static void DestroyImmediate(Object obj) => Host.DestroyNow(obj);
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool asset;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) {
			this.name = name;
			Add(new RectTransform());
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool Live => !destroyed && !transform.root.gameObject.asset;

		public void SetActive(bool value) {
			if (value == activeSelfValue) return;
			List<Behaviour> before = Host.ActiveBehaviours(this);
			activeSelfValue = value;
			Host.ActiveChanged(this, before);
		}

		internal Component Add(Component c) {
			c.gameObjectRef = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t) {
			Component c = Add((Component)Activator.CreateInstance(t));
			Host.Added(c);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type t) {
			foreach (Component c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() {
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> list, bool includeInactive) {
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform ch in go.transform.children) Collect(ch.gameObject, list, includeInactive);
		}
		/// <summary>
		/// This also climbs through inactive objects, unlike Unity's GetComponentInParent, which
		/// skips them unless includeInactive is set.
		/// </summary>
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		public static GameObject Find(string name) {
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Host.Live()) {
				if (go.name != path[0] || !go.activeInHierarchy) continue;
				if (path.Length == 1) return go;
				Transform t = go.transform.Find(name.Trim('/').Substring(path[0].Length + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in Host.Live()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object {
		internal GameObject gameObjectRef;
		public GameObject gameObject => gameObjectRef;
		public Transform transform => gameObjectRef.transform;
		public string tag { get => gameObjectRef.tag; set => gameObjectRef.tag = value; }
		public override string name { get => gameObjectRef.name; set => gameObjectRef.name = value; }
		internal override bool IsGone => destroyed || gameObjectRef == null || gameObjectRef.destroyed;
		public T GetComponent<T>() => gameObjectRef.GetComponent<T>();
	}

	public class Behaviour : Component {
		internal bool enabledValue = true;
		internal bool awoken, started;
		public bool enabled {
			get => enabledValue;
			set {
				if (value == enabledValue) return;
				enabledValue = value;
				if (gameObject.activeInHierarchy && awoken) Host.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled => enabledValue && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Invoke { owner = this, method = methodName, at = Time.time + time });
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.FindMethod(GetType(), methodName).Invoke(this, null));
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal object waiting;
		internal float waitUntil;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForSecondsRealtime : YieldInstruction {
		internal float seconds;
		public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
	}

}
