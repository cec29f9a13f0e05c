using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// エンジンの代わりにゲームを動かす：シーンの登録、広告オブジェクト、コマンドを入力に変える
/// </summary>
public static class Game
{
	static bool registered;
	static StringBuilder captured;
	public static Action<string> Echo = Console.WriteLine;

	public static void Start (string scene, string platform = null, string dataPath = null)
	{
		EngineHost.Output = line => {
			captured?.AppendLine (line);
			Echo?.Invoke (line);
		};
		EngineHost.Platform = platform == null ? RuntimePlatform.WindowsPlayer : (RuntimePlatform)Enum.Parse (typeof(RuntimePlatform), platform, true);
		EngineHost.DataPath = dataPath ?? Path.Combine (Path.GetTempPath (), "escape-room-" + Guid.NewGuid ().ToString ("N"));
		EngineHost.Reset ();
		if (!registered) {
			registered = true;
			EngineHost.RegisterScene ("Title", 0, () => { });
			EngineHost.RegisterScene ("Inter", 1, () => { });
			EngineHost.RegisterScene ("Room", 2, RoomScene.Build);
			for (int i = 1; i <= 5; i++) EngineHost.RegisterScene (i == 1 ? "Furball" : "Furball " + i, i + 3, FurballScene.Build);
		}
		// 広告の常駐オブジェクト（一度だけ）
		if (GameObject.Find ("AdfuriNative") == null) {
			Persistent ("AdfurikunMovieRewardUtility").AddComponent<AdfurikunMovieRewardUtility> ();
			Persistent ("AdfurikunMovieInterstitialUtility").AddComponent<AdfurikunMovieInterstitialUtility> ();
			Persistent ("AdfurikunMovieNativeAdViewUtility").AddComponent<AdfurikunMovieNativeAdViewUtility> ();
			new GameObject ("AdfuriNative").AddComponent<AdfurikunSampleC> ();
		}
		EngineHost.LoadNow (scene);
		EngineHost.Frame ();
	}

	static GameObject Persistent (string name)
	{
		GameObject go = new GameObject (name);
		UnityEngine.Object.DontDestroyOnLoad (go);
		return go;
	}

	/// <summary>
	/// Runs command lines and returns what they printed.
	/// </summary>
	public static string Do (string commands)
	{
		captured = new StringBuilder ();
		foreach (string line in commands.Split ('\n')) {
			if (!EngineHost.QuitRequested) Command (line.Trim ());
		}
		string text = captured.ToString ();
		captured = null;
		return text;
	}

	static void Command (string line)
	{
		int space = line.IndexOf (' ');
		string verb = space < 0 ? line : line.Substring (0, space), arg = space < 0 ? "" : line.Substring (space + 1).Trim ();
		string[] xy = arg.Split (' ');
		switch (verb) {
		case "":
			return;
		case "tap":
			GameObject go = FindActive (arg);
			if (go == null) EngineHost.Print ("no active object " + arg);
			else EngineHost.Tap (go);
			return;
		case "press":
			EngineHost.MouseDown (new Vector3 (Number (xy [0]), Number (xy [1]), 0));
			break;
		case "move":
			EngineHost.MouseMove (new Vector3 (Number (xy [0]), Number (xy [1]), 0));
			break;
		case "release":
			EngineHost.MouseUp ();
			break;
		case "key":
			EngineHost.KeyDown (Input.KeyOf (arg));
			EngineHost.Frame ();
			EngineHost.KeyUp (Input.KeyOf (arg));
			break;
		case "hold":
			EngineHost.KeyDown (Input.KeyOf (arg));
			break;
		case "let":
			EngineHost.KeyUp (Input.KeyOf (arg));
			break;
		case "wait":
			EngineHost.Run (Number (arg));
			return;
		case "show":
			foreach (Transform t in EngineHost.Roots) Show (t, "");
			return;
		default:
			EngineHost.Print ("commands: tap NAME, press X Y, move X Y, release, key NAME, hold NAME, let NAME, wait SECONDS, show");
			return;
		}
		EngineHost.Frame ();
	}

	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	// 名前（または 親/子 の道筋）で表示中のオブジェクト
	static GameObject FindActive (string path)
	{
		string[] parts = path.Split ('/');
		GameObject go = GameObject.Find (parts [0]);
		Transform t = go == null ? null : go.transform.Find (string.Join ("/", parts.Skip (1)));
		return parts.Length == 1 ? go : t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
	}

	/// <summary>
	/// Finds an object by name, shown or hidden (for tests).
	/// </summary>
	public static GameObject Find (string name)
	{
		return EngineHost.Roots.SelectMany (All).FirstOrDefault (t => t.name == name)?.gameObject;
	}

	static IEnumerable<Transform> All (Transform t)
	{
		return new[] { t }.Concat (t.Cast<Transform> ().SelectMany (All));
	}

	static void Show (Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		StringBuilder s = new StringBuilder (indent + t.name);
		Text text = t.GetComponent<Text> ();
		Image image = t.GetComponent<Image> ();
		if (text != null) s.Append (" \"" + text.text.Replace ("\n", "\\n") + "\"");
		if (image != null && image.sprite != null) s.Append (" [" + image.sprite.name + "]");
		Vector3 p = t.position;
		s.Append (string.Format (CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##})", p.x, p.y));
		EngineHost.Print (s.ToString ());
		foreach (Transform child in t) Show (child, indent + "  ");
	}
}
