// Stand-in for the Unity engine (not Unity): objects, components and the scene hierarchy,
// only the members the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }

		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode () { return base.GetHashCode (); }

		public override string ToString () { return name; }

		public static void Destroy (Object obj) { EngineHost.QueueDestroy (obj); }

		public static Object Instantiate (Object original) { return EngineHost.Clone (original); }

		public static T Instantiate<T> (T original) where T : Object { return (T)EngineHost.Clone (original); }

		public static Object FindObjectOfType (Type type)
		{
			return EngineHost.Components ().FirstOrDefault (c => type.IsInstanceOfType (c) && c.gameObject.activeInHierarchy);
		}

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof(T)); }

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Given a child, this stub marks the child's whole root hierarchy as persistent; Unity
			// applies DontDestroyOnLoad only to root objects or to components on them, and warns
			// otherwise.
			go.transform.root.gameObject.persistent = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool persistent, asset;
		bool active = true;

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf (components, typeof(RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			EngineHost.objects.Add (this);
			EngineHost.roots.Add (transform);
			foreach (Type t in components) {
				if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent (t);
			}
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) EngineHost.AwakeTree (this);
			if (was && !activeInHierarchy) EngineHost.StopTree (this);
		}

		public Component GetComponent (Type type)
		{
			if (type.IsInstanceOfType (transform)) return transform;
			return components.FirstOrDefault (c => type.IsInstanceOfType (c) && !c.destroyed);
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof(T)); }

		/// <summary>
		/// The Transform is never included here, while Unity's GetComponents also returns it when
		/// it matches T.
		/// </summary>
		public T[] GetComponents<T> () { return components.Where (c => c is T && !c.destroyed).Cast<T> ().ToArray (); }

		public Component AddComponent (Type type)
		{
			if (typeof(UI.Graphic).IsAssignableFrom (type) || typeof(UI.Button).IsAssignableFrom (type)) transform.MakeRect ();
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			EngineHost.Added (c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour mb) EngineHost.Call (mb, methodName, value);
			}
		}

		public static GameObject Find (string name)
		{
			// Only whole names match; Unity also takes a path with slashes and walks down the
			// hierarchy.
			return EngineHost.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }

		// A fresh copy for Instantiate: the same field values, the engine's own state cleared.
		internal virtual Component CloneFor (GameObject go)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CloneFor (GameObject go)
		{
			MonoBehaviour m = (MonoBehaviour)base.CloneFor (go);
			m.awoken = m.started = false;
			return m;
		}

		public Coroutine StartCoroutine (IEnumerator routine) { return EngineHost.StartCoroutine (this, routine); }

		public void Invoke (string methodName, float time) { EngineHost.invokes.Add (new EngineHost.Invocation { owner = this, method = methodName, at = Time.time + time }); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get { return parentTransform; } set { SetParent (value, true); } }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }

		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			// Parent rotation is left out: the world position is the parent's position plus its
			// scale times localPosition, where Unity also rotates the offset by the parent's
			// rotation.
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale (parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform == null ? value : Divide (value - parentTransform.position, parentTransform.lossyScale); }
		}

		public Vector3 eulerAngles {
			// Angles add axis by axis, where Unity composes the rotations as quaternions.
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		static Vector3 Divide (Vector3 v, Vector3 s)
		{
			return new Vector3 (s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public void SetParent (Transform newParent) { SetParent (newParent, true); }

		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			bool was = gameObject.activeInHierarchy;
			Vector3 world = position, scale = lossyScale, angles = eulerAngles;
			if (parentTransform != null) parentTransform.children.Remove (this);
			else EngineHost.roots.Remove (this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add (this);
			else EngineHost.roots.Add (this);
			if (worldPositionStays) {
				position = world;
				eulerAngles = angles;
				localScale = newParent == null ? scale : Divide (scale, newParent.lossyScale);
			}
			if (!was && gameObject.activeInHierarchy) EngineHost.AwakeTree (gameObject);
			if (was && !gameObject.activeInHierarchy) EngineHost.StopTree (gameObject);
		}

		List<Transform> Siblings { get { return parentTransform != null ? parentTransform.children : EngineHost.roots; } }

		public void SetAsLastSibling () { Siblings.Remove (this); Siblings.Add (this); }

		public Transform Find (string n)
		{
			Transform t = this;
			foreach (string part in n.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		// UI components turn a plain Transform into a RectTransform, as the editor does.
		internal void MakeRect ()
		{
			if (this is RectTransform) return;
			RectTransform rt = new RectTransform { gameObject = gameObject, parentTransform = parentTransform, localPosition = localPosition, localScale = localScale, localEulerAngles = localEulerAngles };
			rt.children.AddRange (children);
			foreach (Transform c in children) c.parentTransform = rt;
			List<Transform> list = Siblings;
			list [list.IndexOf (this)] = rt;
			gameObject.transform = rt;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2 (100, 100);

		public Vector2 anchoredPosition {
			// Anchors and pivot do not exist here, so this is just localPosition's x and y; Unity
			// measures it from the anchor reference point.
			get { return new Vector2 (localPosition.x, localPosition.y); }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waiting;
		internal int frame;
		internal float until;
		internal bool done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// min and max are dropped, unlike Unity, whose attribute keeps them as fields.
		/// </summary>
		public RangeAttribute (float min, float max) { }
	}
}
