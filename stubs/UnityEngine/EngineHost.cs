// Stand-in for the Unity engine (not Unity): the host's side of it. The program that plays the
// host (example/) registers scenes, feeds input, runs frames and reads what is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 1f / 60f;

		// Settings of the machine the game runs on.
		public static RuntimePlatform Platform = RuntimePlatform.WindowsPlayer;
		public static int ScreenWidth = 1080, ScreenHeight = 1920;
		public static float Density = 2f;
		static string dataPath = System.IO.Path.Combine (System.IO.Path.GetTempPath (), "escape-room-data");
		public static string DataPath { get { return dataPath; } set { dataPath = value; PlayerPrefs.Reload (); } }

		public static Action<string> Output = Console.WriteLine;
		internal static bool Building { get; private set; }
		public static bool QuitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Transform> roots = new List<Transform> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Object> destroyQueue = new List<Object> ();
		static readonly Dictionary<string, Scene> scenes = new Dictionary<string, Scene> ();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		internal static Scene activeScene;
		static string pendingScene;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		public static void Print (string line) { Output (line); }

		public static IEnumerable<Transform> Roots { get { return roots.Where (t => !t.gameObject.asset); } }

		internal static IEnumerable<Component> Components ()
		{
			return objects.ToList ().SelectMany (g => new Component[] { g.transform }.Concat (g.components)).Where (c => !c.destroyed);
		}

		// ---- placeholders for art: a name and nothing else ----
		public static Sprite Sprite (string name) { return new Sprite { name = name }; }
		public static AudioClip Clip (string name) { return new AudioClip { name = name }; }
		public static Texture Texture (string name) { return new Texture { name = name }; }
		public static Material Material (string name) { return new Material { name = name }; }

		public static GameObject Prefab (GameObject go)
		{
			go.asset = true;
			roots.Remove (go.transform);
			return go;
		}

		public static void RegisterPrefab (string path, GameObject go) { prefabs [path] = Prefab (go); }

		internal static Object LoadPrefab (string path) { return prefabs.TryGetValue (path, out GameObject go) ? go : null; }

		// ---- scenes ----
		public static void RegisterScene (string name, int buildIndex, Action build)
		{
			scenes [name] = new Scene { name = name, buildIndex = buildIndex, build = build };
		}

		internal static void RequestLoad (string name) { pendingScene = name; }

		internal static string SceneName (int buildIndex) { return scenes.Values.First (s => s.buildIndex == buildIndex).name; }

		public static void LoadNow (string name)
		{
			Scene scene = scenes [name];
			pendingScene = null;
			foreach (GameObject go in objects.ToList ()) {
				GameObject root = go.transform.root.gameObject;
				if (!root.persistent && !root.asset) DestroyNow (go);
			}
			activeScene = scene;
			Print ("scene: " + name);
			int first = objects.Count;
			Building = true;
			try {
				scene.build ();
			} finally {
				Building = false;
			}
			foreach (GameObject go in objects.Skip (first).ToList ()) {
				if (go.activeInHierarchy) AwakeObject (go);
			}
			StartNew ();
		}

		// ---- the frame ----
		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / FrameTime); i++) Frame ();
		}

		public static void Frame ()
		{
			// Each frame counts as exactly 1/60 s, whereas Unity's deltaTime follows the real time
			// between frames.
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Input.BeginFrame ();
			StartNew ();
			DispatchPointer ();
			StartNew ();
			// Physics advances once per frame by deltaTime, whereas Unity steps it in fixed
			// increments, zero or several times per frame.
			Physics2D.Step (Time.deltaTime);
			foreach (MonoBehaviour mb in behaviours.ToList ()) {
				if (mb.started && Live (mb)) Call (mb, "Update", null);
			}
			foreach (Coroutine co in coroutines.ToList ()) {
				if (!(co.waiting is WaitForEndOfFrame) && co.frame < Time.frameCount && Time.time >= co.until) Resume (co);
			}
			foreach (Invocation inv in invokes.ToList ()) {
				if (Time.time >= inv.at && invokes.Remove (inv) && !inv.owner.destroyed) Call (inv.owner, inv.method, null);
			}
			foreach (Coroutine co in coroutines.ToList ()) {
				if (co.waiting is WaitForEndOfFrame && co.frame <= Time.frameCount) Resume (co);
			}
			foreach (Object o in destroyQueue.ToList ()) DestroyNow (o);
			destroyQueue.Clear ();
			if (pendingScene != null) LoadNow (pendingScene);
		}

		// Start comes before the first input and Update a behaviour sees.
		static void StartNew ()
		{
			foreach (MonoBehaviour mb in behaviours.ToList ()) {
				if (!mb.started && mb.awoken && Live (mb)) {
					mb.started = true;
					Call (mb, "Start", null);
				}
			}
		}

		static bool Live (MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		// ---- life cycle ----
		internal static void Added (Component c)
		{
			if (c is MonoBehaviour mb) {
				behaviours.Add (mb);
				if (!Building && c.gameObject.activeInHierarchy) AwakeOne (mb);
			}
		}

		internal static void AwakeTree (GameObject go)
		{
			if (Building) return;
			AwakeObject (go);
			foreach (Transform child in go.transform) {
				if (child.gameObject.activeSelf) AwakeTree (child.gameObject);
			}
		}

		static void AwakeObject (GameObject go)
		{
			foreach (Component c in go.components.ToList ()) {
				if (c is MonoBehaviour mb && !mb.awoken) AwakeOne (mb);
			}
		}

		static void AwakeOne (MonoBehaviour mb)
		{
			mb.awoken = true;
			Call (mb, "Awake", null);
		}

		// Coroutines of an object that goes inactive end, as the engine does.
		internal static void StopTree (GameObject go)
		{
			coroutines.RemoveAll (co => co.owner.gameObject == go || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy);
		}

		internal static void QueueDestroy (Object o)
		{
			if (o != null && !destroyQueue.Contains (o)) destroyQueue.Add (o);
		}

		static void DestroyNow (Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is GameObject go) {
				foreach (Transform child in go.transform) DestroyNow (child.gameObject);
				go.transform.parentTransform?.children.Remove (go.transform);
				roots.Remove (go.transform);
				objects.Remove (go);
				foreach (Component c in go.components) Forget (c);
				go.transform.destroyed = true;
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
				Forget (c);
			}
		}

		static void Forget (Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb) {
				behaviours.Remove (mb);
				coroutines.RemoveAll (co => co.owner == mb);
				invokes.RemoveAll (i => i.owner == mb);
			}
		}

		internal static Object Clone (Object original)
		{
			if (original is Component comp) {
				GameObject copy = (GameObject)Clone (comp.gameObject);
				return copy.GetComponent (comp.GetType ());
			}
			GameObject result = CloneTree ((GameObject)original, null);
			result.name = original.name + "(Clone)";
			if (result.activeInHierarchy) AwakeTree (result);
			return result;
		}

		static GameObject CloneTree (GameObject src, Transform parent)
		{
			GameObject go = new GameObject (src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = src.tag;
			go.layer = src.layer;
			if (!src.activeSelf) go.SetActive (false);
			Transform t = go.transform;
			t.localPosition = src.transform.localPosition;
			t.localScale = src.transform.localScale;
			t.localEulerAngles = src.transform.localEulerAngles;
			if (t is RectTransform rt) rt.sizeDelta = ((RectTransform)src.transform).sizeDelta;
			if (parent != null) t.SetParent (parent, false);
			bool building = Building;
			Building = true;
			foreach (Component c in src.components) {
				Component copy = c.CloneFor (go);
				go.components.Add (copy);
				if (copy is MonoBehaviour mb) behaviours.Add (mb);
			}
			Building = building;
			foreach (Transform child in src.transform) CloneTree (child.gameObject, t);
			return go;
		}

		// ---- coroutines and messages ----
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal static object Call (MonoBehaviour mb, string name, object arg)
		{
			Type type = mb.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo m)) {
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == name);
				}
				methods [(type, name)] = m;
			}
			if (m == null) return null;
			object result;
			try {
				result = m.Invoke (mb, m.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			// An Awake that returns IEnumerator runs as a coroutine here, though Unity does not
			// run Awake as a coroutine.
			if (result is IEnumerator routine && (name == "Start" || name == "Awake")) return mb.StartCoroutine (routine);
			return result;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			// An inactive owner gets null here with nothing logged, while Unity reports an error.
			if (!owner.gameObject.activeInHierarchy) return null;
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (co);
			Resume (co);
			return co;
		}

		static void Resume (Coroutine co)
		{
			if (!coroutines.Contains (co)) return;
			if (co.waiting is Coroutine inner && !inner.done) return;
			if (!co.routine.MoveNext ()) {
				co.done = true;
				coroutines.Remove (co);
				return;
			}
			object y = co.routine.Current;
			co.waiting = y;
			co.frame = Time.frameCount;
			co.until = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
			if (y is IEnumerator nested) co.waiting = StartCoroutine (co.owner, nested);
		}

		// ---- input fed by the host ----
		static GameObject pressed;
		static bool dragged, pendingDown, pendingUp, pendingDrag;

		public static void MouseDown (Vector3 screen) { MouseDown (screen, null); }

		static void MouseDown (Vector3 screen, GameObject target)
		{
			Input.Feed (screen, true);
			pressed = target ?? HitUi (screen);
			dragged = false;
			pendingDown = true;
		}

		public static void MouseMove (Vector3 screen)
		{
			Input.mousePosition = screen;
			if (pressed != null) pendingDrag = true;
		}

		public static void MouseUp ()
		{
			Input.Feed (Input.mousePosition, false);
			pendingUp = true;
		}

		public static void KeyDown (KeyCode key) { Input.FeedKey (key, true); }

		public static void KeyUp (KeyCode key) { Input.FeedKey (key, false); }

		// Press and release on one object over two frames.
		public static void Tap (GameObject go)
		{
			MouseDown (ScreenPoint (go), go.transform is RectTransform ? go : null);
			Frame ();
			MouseUp ();
			Frame ();
		}

		// A UI object's position is in pixels from the screen's centre; a world object is seen by Camera.main.
		public static Vector3 ScreenPoint (GameObject go)
		{
			Vector3 p = go.transform.position;
			if (go.transform is RectTransform) return new Vector3 (ScreenWidth / 2f + p.x, ScreenHeight / 2f + p.y, 0);
			Vector3 s = Camera.main.WorldToScreenPoint (p);
			return new Vector3 (s.x, s.y, 0);
		}

		static GameObject HitUi (Vector3 screen)
		{
			GameObject hit = null;
			foreach (Transform t in Roots) hit = HitUi (t, screen) ?? hit;
			return hit;
		}

		static GameObject HitUi (Transform t, Vector3 screen)
		{
			if (!t.gameObject.activeSelf) return null;
			GameObject hit = null;
			UI.Graphic g = t.gameObject.GetComponent<UI.Graphic> ();
			if (g != null && g.raycastTarget && t is RectTransform rt) {
				Vector3 c = ScreenPoint (t.gameObject), s = t.lossyScale;
				if (Math.Abs (screen.x - c.x) <= rt.sizeDelta.x * Math.Abs (s.x) / 2 && Math.Abs (screen.y - c.y) <= rt.sizeDelta.y * Math.Abs (s.y) / 2) hit = t.gameObject;
			}
			foreach (Transform child in t.children) hit = HitUi (child, screen) ?? hit;
			return hit;
		}

		static void DispatchPointer ()
		{
			GameObject target = pressed;
			if (target == null) {
				pendingDown = pendingUp = pendingDrag = false;
				return;
			}
			PointerEventData data = new PointerEventData (null) { position = Input.mousePosition, pointerPressRaycast = new RaycastResult { gameObject = target } };
			if (pendingDown) Send<IPointerDownHandler> (target, h => h.OnPointerDown (data));
			// No OnBeginDrag is sent before the first OnDrag, unlike Unity's event system.
			if (pendingDrag) {
				dragged = true;
				Send<IDragHandler> (target, h => h.OnDrag (data));
			}
			// Release sends no OnPointerUp, unlike Unity, and the click goes to the pressed object
			// wherever the pointer is released, while Unity clicks only when released over that
			// object.
			if (pendingUp) {
				if (dragged) Send<IEndDragHandler> (target, h => h.OnEndDrag (data));
				else Send<IPointerClickHandler> (target, h => h.OnPointerClick (data));
				pressed = null;
			}
			pendingDown = pendingUp = pendingDrag = false;
		}

		// The event goes to the nearest object, from the target up, that has a handler for it.
		static void Send<T> (GameObject target, Action<T> send)
		{
			for (Transform t = target.transform; t != null; t = t.parent) {
				T[] handlers = t.gameObject.GetComponents<T> ();
				if (handlers.Length == 0) continue;
				foreach (T h in handlers.Where (h => !(h is Behaviour b) || b.isActiveAndEnabled).ToList ()) send (h);
				return;
			}
		}

		// ---- a new run of the program (the example's start and the tests) ----
		public static void Reset ()
		{
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.frameCount = 0;
			Input.Reset ();
			pressed = null;
			pendingDown = pendingUp = pendingDrag = QuitRequested = false;
			pendingScene = null;
			destroyQueue.Clear ();
		}
	}
}
