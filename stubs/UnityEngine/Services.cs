// Stand-in for the Unity engine (not Unity): time, input, screen, application, saved settings,
// resources and scenes, fed and driven by EngineHost.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, WindowsEditor, IPhonePlayer, Android }

	public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, LeftArrow, RightArrow, UpArrow, DownArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool held, wasHeld, down, up;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> (), pressedKeys = new HashSet<KeyCode> ();
		static HashSet<KeyCode> frameKeys = new HashSet<KeyCode> (), framePrevious = new HashSet<KeyCode> ();

		public static Vector3 mousePosition;
		/// <summary>
		/// No touches are ever reported and GetTouch throws for every index, where Unity reports
		/// the touches of a touch screen.
		/// </summary>
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch (int index) { throw new ArgumentOutOfRangeException (nameof(index)); }

		internal static void Feed (Vector3 position, bool button)
		{
			mousePosition = position;
			held = button;
		}

		internal static void FeedKey (KeyCode key, bool pressed)
		{
			if (pressed) {
				keys.Add (key);
				pressedKeys.Add (key);
			} else {
				keys.Remove (key);
			}
		}

		// What was fed since the last frame becomes this frame's state; a key pressed and let go between two frames still counts once.
		internal static void BeginFrame ()
		{
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
			framePrevious = frameKeys;
			frameKeys = new HashSet<KeyCode> (keys.Concat (pressedKeys.Where (k => !framePrevious.Contains (k))));
			pressedKeys.Clear ();
		}

		internal static void Reset ()
		{
			held = wasHeld = down = up = false;
			keys.Clear ();
			pressedKeys.Clear ();
			frameKeys = new HashSet<KeyCode> ();
			framePrevious = new HashSet<KeyCode> ();
		}

		/// <summary>
		/// Only button 0 is tracked, so any other button reads false; Unity also reports the right
		/// and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetMouseButton (int button) { return button == 0 && wasHeld; }

		public static bool GetKey (KeyCode key) { return frameKeys.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return frameKeys.Contains (key) && !framePrevious.Contains (key); }
		public static bool GetKeyDown (string name) { return GetKeyDown (KeyOf (name)); }

		public static KeyCode KeyOf (string name)
		{
			Dictionary<string, KeyCode> named = new Dictionary<string, KeyCode> { { "escape", KeyCode.Escape }, { "space", KeyCode.Space }, { "return", KeyCode.Return }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow } };
			if (named.TryGetValue (name.ToLowerInvariant (), out KeyCode k)) return k;
			return (KeyCode)Enum.Parse (typeof(KeyCode), name, true);
		}

		public static float GetAxis (string axis)
		{
			// The arrow keys give -1, 0 or 1 at once; Unity's default axes also read WASD and move
			// the value toward its target over time.
			if (axis == "Horizontal") return (GetKey (KeyCode.RightArrow) ? 1f : 0f) - (GetKey (KeyCode.LeftArrow) ? 1f : 0f);
			if (axis == "Vertical") return (GetKey (KeyCode.UpArrow) ? 1f : 0f) - (GetKey (KeyCode.DownArrow) ? 1f : 0f);
			throw new ArgumentException ("Input Axis " + axis + " is not set up");
		}
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width { get { return EngineHost.ScreenWidth; } }
		public static int height { get { return EngineHost.ScreenHeight; } }
		public static float dpi { get { return EngineHost.Density * 160f; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class Application
	{
		// A blank 1x1 PNG: the renderer is not rebuilt, so a capture holds no picture.
		static readonly byte[] BlankPng = Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		public static RuntimePlatform platform { get { return EngineHost.Platform; } }

		public static string persistentDataPath {
			get {
				Directory.CreateDirectory (EngineHost.DataPath);
				return EngineHost.DataPath;
			}
		}

		public static void CaptureScreenshot (string filename)
		{
			string path = Path.Combine (persistentDataPath, filename);
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllBytes (path, BlankPng);
			EngineHost.Print ("screenshot: " + filename);
		}

		public static void Quit ()
		{
			EngineHost.QuitRequested = true;
			EngineHost.Print ("application: quit");
		}
	}

	// Saved settings, kept in a file in the data folder so they outlive the program.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Reload () { values = null; }

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (FilePath)) {
						foreach (string line in File.ReadAllLines (FilePath)) {
							int tab = line.IndexOf ('\t');
							values [line.Substring (0, tab)] = line.Substring (tab + 1);
						}
					}
				}
				return values;
			}
		}

		static void Set (string key, string value)
		{
			Values [key] = value;
			// The whole file is rewritten on every set; Unity keeps changes in memory until Save
			// or a normal quit writes them.
			File.WriteAllLines (FilePath, Values.Select (kv => kv.Key + "\t" + kv.Value));
		}

		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString ("R", CultureInfo.InvariantCulture)); }

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Values.TryGetValue (key, out string v) && int.TryParse (v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			return Values.TryGetValue (key, out string v) && float.TryParse (v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}

		public static bool HasKey (string key) { return Values.ContainsKey (key); }

		public static void DeleteAll ()
		{
			Values.Clear ();
			File.Delete (FilePath);
		}
	}

	public static class Resources
	{
		public static Object Load (string path) { return EngineHost.LoadPrefab (path); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		internal System.Action build;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene () { return EngineHost.activeScene; }
		public static void LoadScene (string sceneName) { EngineHost.RequestLoad (sceneName); }
		public static void LoadScene (int sceneBuildIndex) { EngineHost.RequestLoad (EngineHost.SceneName (sceneBuildIndex)); }
	}
}
