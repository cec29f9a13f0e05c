// 脱出ゲームのシーン「Room」をコードで組み立てる（Unity のシーンファイルの代わり）。
// 置くのはスクリプトが探すものと JOBS の R1～R19 に要るものだけ。絵と音は名前だけの仮のもの。
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using SocialConnector;

public static class RoomScene
{
	public const int RoomCount = 40;	// 部屋番号 0～39（てんびんの部屋 39 まで）

	// 部屋の絵（"A" はどの部屋にもある）。X+n は X, X (1)～X (n)、Z* は Z0～ZZZZ3、a-b は数字の名前
	static readonly Dictionary<int, string> RoomSprites = new Dictionary<int, string> {
		{ 0, "B C D E F G H I J K L 0-26 Z*" },
		{ 1, "B C+1 D+1 E+1 F+1 J+3 K+3 L+3 M+3" },
		{ 2, "B C D E F G H I J K L M O 0-10" },
		{ 3, "B+2 C+2 D+2 E+2 F" },
		{ 4, "B" },
		{ 5, "B C D E F G H I J K" },
		{ 6, "B+2 C+2 D+2 E+2" },
		{ 7, "B C" }, { 8, "B C" }, { 9, "B C" },
		{ 10, "B C D SaboA SaboB SaboC" },
		{ 11, "B C TreeA TreeB TreeC" },
		{ 12, "B C D E F G" },
		{ 13, "B C Z*" },
		{ 15, "B C D E F G" },
		{ 16, "E Z*" },
		{ 22, "B X0 XX1 XXX2 XXXX3" },
		{ 23, "B Z*" },
		{ 39, "B C D E F G H" },
	};

	// 部屋のボタン。R: L: Z: O: P: は部屋番号のボタン（タグ R, L, Zoom, Out, なし）、-n はイベント/アイテムのコード、~ は最初は隠す
	static readonly Dictionary<int, string> RoomButtons = new Dictionary<int, string> {
		{ 0, "R:1 L:3 Z:13 -22 ~-23 ~-35" },
		{ 1, "R:2 L:0 Z:5 Z:6 Z:7 Z:8" },
		{ 2, "R:3 L:1 Z:9 Z:12 Z:15 Z:23 ~Z:14" },
		{ 3, "R:0 L:2 Z:10 Z:11 Z:16 Z:22 P:4" },
		{ 4, "P:3 ~P:20" },
		{ 5, "O:1 Z:39 ~-3" },
		{ 6, "O:1 ~-5" }, { 7, "O:1 ~-7" }, { 8, "O:1 ~-9" },
		{ 9, "O:2 ~-11" }, { 10, "O:3 ~-13" }, { 11, "O:3 ~-15" },
		{ 12, "O:2 -16 -17 -18 -19 ~-21" },
		{ 13, "O:0 -25 ~-26 -27 ~-28 -29 ~-30 -31 ~-32 ~-34" },
		{ 14, "O:2" },
		{ 15, "O:2 ~-37 ~-53" },
		{ 16, "O:3 -66 -68 -70 -72 ~-74" },
		{ 20, "P:4" },
		{ 22, "O:3 -48 -50 -52 -54 ~-64" },
		{ 23, "O:2 -51 -53 -55 -57 ~-59" },
		{ 39, "O:5 ~-16" },
	};

	// 効果音 0～24（SoundScript.PlaySound の番号）
	const string Sounds = "cancel furgame zoom pop use se5 se6 se7 se8 se9 wrong open se12 panel gacha-turn gacha coin break move close key door se22 se23 button";

	// アイテム番号ごとの、拾うボタンのコード（-n の n）。0 は拾えない
	static readonly int[] PickUps = { 0, 3, 5, 7, 9, 11, 13, 15, 21, 53, 37, 0, 0, 0, 0, 0, 0, 0, 0, 0, 34 };

	static GuiManager Gui;
	static ChangeRoom Change;
	static PuzzleScript Puzzle;
	static ItemBox Box;
	static SoundScript Sound;
	static GameObject[] Panels;

	public static void Build ()
	{
		GameObject camObj = Kit.Obj ("CanvasCamera");
		camObj.tag = "MainCamera";
		camObj.transform.position = new Vector3 (0, 0, -10);
		Camera cam = camObj.AddComponent<Camera> ();
		cam.orthographic = true;
		cam.orthographicSize = EngineHost.ScreenHeight / 2f;	// 1 単位 = 1 ピクセル

		GameObject manager = Kit.Obj ("GameManager");
		Gui = manager.AddComponent<GuiManager> ();
		Change = manager.AddComponent<ChangeRoom> ();
		Puzzle = manager.AddComponent<PuzzleScript> ();
		Box = manager.AddComponent<ItemBox> ();
		HintScript hint = manager.AddComponent<HintScript> ();
		EndPanelScript end = manager.AddComponent<EndPanelScript> ();
		AdfuriTest adfuri = manager.AddComponent<AdfuriTest> ();
		SetNativeAd native = manager.AddComponent<SetNativeAd> ();
		TextController text = manager.AddComponent<TextController> ();
		SocialCon social = manager.AddComponent<SocialCon> ();
		manager.AddComponent<ScreenshotScript> ();

		GameObject soundObj = Kit.Obj ("Sound");
		soundObj.AddComponent<AudioSource> ();
		Sound = soundObj.AddComponent<SoundScript> ();
		Sound.AudioClipSound = Array.ConvertAll (Sounds.Split (' '), EngineHost.Clip);
		Sound.EffObj = Kit.Obj ("EffPool");
		Sound.Eff = new GameObject[6];
		for (int i = 0; i < Sound.Eff.Length; i++) {
			Sound.Eff [i] = EngineHost.Prefab (Kit.Obj ("Eff" + i));
			Sound.Eff [i].AddComponent<ParticleSystem> ();
		}
		AudioSource bgm = Kit.Obj ("BGM").AddComponent<AudioSource> ();
		bgm.clip = EngineHost.Clip ("bgm");

		// 画面
		Transform canvas = Kit.Ui ("Canvas", null, 0, 0, 1080, 1920).transform;
		canvas.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (1080, 1920, 1);	// ズームの起点を探す Raycast 用
		Image bg = Kit.Image ("BG", canvas, "BG");
		Transform roomSprite = Kit.Ui ("RoomSprite", canvas).transform;
		Transform uiRoot = Kit.Ui ("UIRoot", canvas).transform;
		Transform puzzleObj = Kit.Ui ("Puzzle", canvas).transform;
		Transform effPos = Kit.Ui ("EffPos", canvas).transform;
		// ボタンを先に作る（同じ名前の絵より先に見つかるように）
		Transform[] uis = new Transform[RoomCount];
		for (int n = 0; n < RoomCount; n++) {
			uis [n] = Kit.Ui ("UI" + n, uiRoot).transform;
			if (RoomButtons.TryGetValue (n, out string buttons)) {
				foreach (string b in buttons.Split (' ')) RoomButton (uis [n], b);
			}
		}

		// 部屋の中の仕掛け
		Spot ("Kasa", uis [0], () => Change.CheckKasa ());
		for (int i = 0; i < 4; i++) {
			int k = i;
			Spot ("Flow" + i, uis [1], () => Puzzle.PushFlowButton (k));
			Spot ("Hana" + i, uis [1], () => Puzzle.PushHanaButton (k));
		}
		for (int i = 0; i <= 10; i++) {
			string k = i.ToString ();
			Spot ("Apple" + k, uis [2], () => Puzzle.PushApple (k));
		}
		Spot ("Color", uis [2], () => Change.CheckColorItem ());
		Spot ("Inu", uis [4], () => Change.InuChange (1));
		Spot ("Gacha", uis [4], () => Puzzle.PushPanelOpenButton (1));
		Spot ("FurGame", uis [4], () => Puzzle.PushPanelOpenButton (3));
		Spot ("PushKey", uis [4], () => Puzzle.PushPanelOpenButton (2));
		for (int i = 0; i < 3; i++) {
			int k = i;
			Spot ("Iro" + i, uis [6], () => Puzzle.PushIroButton (k));
		}
		Spot ("Hikidashi", uis [15], () => Change.CheckHikidashi ());
		Spot ("Food", uis [16], () => Change.CheckFood ());
		Spot ("Cookie", uis [22], () => Change.CheckCookie ());
		Spot ("Doll", uis [23], () => Change.CheckDoll ());
		foreach (string side in new[] { "L", "R" }) {
			GameObject pan = null;
			pan = Spot (side, uis [39], () => Change.SetTenBin (pan));
		}
		// 13 番の部屋の絵を置く枠（-25, -27, -29, -31）：置くたびにペンペンの並びを調べる
		foreach (Transform b in uis [13]) {
			if (int.Parse (b.name) % 2 != 0) b.GetComponent<Button> ().onClick.AddListener (() => Change.CheckPenPen ());
		}

		for (int n = 0; n < RoomCount; n++) {
			Transform room = Kit.Ui ("Room" + n, roomSprite).transform;
			Kit.Image ("A", room, "Room" + n + "/A");
			if (RoomSprites.TryGetValue (n, out string sprites)) {
				foreach (string s in Names (sprites)) Kit.Image (s, room, "Room" + n + "/" + s);
			}
		}
		Kit.Obj ("1", Kit.Obj ("39", effPos).transform);
		Kit.Obj ("2", effPos.Find ("39"));

		// パズルのパネル 0～14
		Transform panelRoot = Kit.Ui ("Panels", canvas).transform;
		Panels = new GameObject[15];
		for (int i = 0; i < Panels.Length; i++) {
			int k = i;
			Panels [i] = Kit.Off (Kit.Image ("Panel" + i, panelRoot, "Panel").gameObject);
			Kit.Button ("Close" + i, Panels [i].transform, () => Puzzle.PushCloseButton (k), "Close", 400, 600);
		}
		Puzzle.PuzzleObj = puzzleObj.gameObject;
		Puzzle.PanelObj = Panels;
		// カプセルマシン（4 番の部屋から開くパネル 1。閉じるボタンは回っている間は効かない）
		Transform gachaRoot = Panels [1].transform;
		Kit.Image ("Gacha", gachaRoot, "Gacha").gameObject.AddComponent<Animator> ();
		Puzzle.GachaRootObj = gachaRoot.gameObject;
		Puzzle.GachaCoinObj = Kit.Off (Kit.Image ("GachaCoin", gachaRoot, "Coin").gameObject);
		Puzzle.GachaCoinIreruObjA = Kit.Button ("CoinSlot", gachaRoot, Puzzle.PushGachaCoinButton, "CoinSlot").gameObject;
		Puzzle.GachaCoinIreruObjB = Kit.Off (Kit.Image ("CoinSlotIn", gachaRoot, "CoinSlotIn").gameObject);
		Puzzle.Window100 = EngineHost.Texture ("Window100");
		Puzzle.Window50 = EngineHost.Texture ("Window50");
		Puzzle.GachaMat = EngineHost.Material ("Gacha");
		Puzzle.GachaWindowMat = EngineHost.Material ("GachaWindow");

		Dials ("BoxBlue", 4, 4, 4);
		Dials ("BoxShika", 5, 4, 5);
		Dials ("Toge", 6, 3, 4);
		Dials ("Maru", 7, 8, 2);
		Dials ("SRDP", 9, 4, 5);
		Dials ("Sabo", 10, 3, 4);
		Dials ("Tree", 11, 3, 3);
		Dials ("Teni", 14, 3, 11);
		Keypad ("PushKey", 2, 11, 6);
		Keypad ("Coffee", 6, 6, 5);
		Keypad ("Kinko", 7, 11, 4);
		Keypad ("Aka", 8, 4, 5);
		Ok ("Dai", 12);
		Ok ("Key", 13);
		Puzzle.JarImage = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			int k = i;
			Transform jar = Kit.Button ("Jar" + i, Panels [5].transform, () => Puzzle.JarButton (k), "Jar", -420 + 120 * i, -200).transform;
			Puzzle.JarImage [i] = Kit.Off (Kit.Image ("JarOn" + i, jar, "JarOn").gameObject);
		}
		Kit.Button ("JarOK", Panels [5].transform, Puzzle.JarOKButton, "OK", 0, -600);
		Puzzle.FurGameText = Kit.Text ("FurGameText", Panels [3].transform);
		Kit.Button ("FurGameYes", Panels [3].transform, Puzzle.PushPlayFurGame, "Yes");
		Kit.Button ("FurGameNo", Panels [3].transform, () => { Puzzle.FurGameCancelSound (); Puzzle.PushCloseButton (3); }, "No");

		// 左右の移動で使う前面のキャンバスと枠
		GameObject front = Kit.Ui ("FrontCanvas", null);
		GameObject yoko = Kit.Image ("Yokowaku", canvas, "Yokowaku", -540).gameObject;
		GameObject yoko2 = Kit.Image ("Yokowaku2", canvas, "Yokowaku", 540).gameObject;
		GameObject hashi = Kit.Ui ("Hashi", canvas, 1080);

		// アイテムボックス
		Transform itemBox = Kit.Ui ("ItemBox", canvas, 0, -860).transform;
		Box.ItemBoxObj = new GameObject[4];
		for (int i = 0; i < Box.ItemBoxObj.Length; i++) {
			int k = i;
			Transform slot = Kit.Button ("Slot" + i, itemBox, () => Box.PushItemBoxButton (k), "ItemFrame", -300 + 200 * i).transform;
			Kit.Image ("ItemImage", slot, "Empty");
			Kit.Off (Kit.Image ("UseImage", slot, "Use").gameObject);
			Box.ItemBoxObj [i] = slot.gameObject;
		}
		Box.ItemSprite = new Sprite[22];
		Box.ItemSprite [0] = EngineHost.Sprite ("Empty");
		for (int i = 1; i < Box.ItemSprite.Length; i++) Box.ItemSprite [i] = EngineHost.Sprite ("Item" + i);
		Box.AppleItemSprite = new Sprite[7];
		for (int i = 0; i < 7; i++) Box.AppleItemSprite [i] = EngineHost.Sprite ("Apple" + i);
		Box.GetItemButtonNum = PickUps;
		Box.LinkSoundScript = Sound;
		GameObject full = Kit.Off (Kit.Button ("ItemBoxFull", canvas, Gui.PushItemBoxFullButton, "Window").gameObject);
		Text fullText = Kit.Text ("ItemBoxFullText", full.transform);

		// 戻るボタンとヒント
		Button modoru = Kit.Button ("Modoru", canvas, Gui.PushModoruButton, "Back", -440, 860);
		GameObject hud = Kit.Ui ("Hud", canvas);
		Kit.Button ("Hint", hud.transform, () => { bgm.mute = true; adfuri.PushAdsense (); }, "Hint", 440, 860);
		Kit.Button ("Share", hud.transform, social.SetShare, "Share", 300, 860);
		hint.HintText = Kit.Text ("HintText", hud.transform, "Hint : 0", 440, 780);
		hint.HintPanelObj = Kit.Off (Kit.Image ("HintPanel", canvas, "HintWindow").gameObject);
		foreach (int n in RoomSprites.Keys) Kit.Off (Kit.Image (n.ToString (), hint.HintPanelObj.transform, "Hint" + n).gameObject);
		Kit.Button ("HintClose", hint.HintPanelObj.transform, hint.CloseHint, "Close");
		hint.LinkChangeRoom = Change;

		// 物語の文字
		GameObject textUi = Kit.Off (Kit.Image ("TextUi", canvas, "TextWindow").gameObject);
		Kit.Set (text, "uiText", Kit.Text ("Text", textUi.transform));
		text.LinkGuiManager = Gui;
		text.LinkSoundScript = Sound;

		// 終わりの絵とパネル、もう一度押すと終わる知らせ
		GameObject quit = Kit.Off (Kit.Image ("Quit", canvas, "QuitHint").gameObject);
		GameObject endImage = Kit.Off (Kit.Image ("EndImage", canvas, "White").gameObject);
		GameObject endBG = Kit.Off (Kit.Image ("EndImageBG", canvas, "EndBG").gameObject);
		end.EndPanelObj = Kit.Off (Kit.Image ("EndPanel", canvas, "EndWindow").gameObject);
		Kit.Button ("BackMenu", end.EndPanelObj.transform, Gui.PushBackMenuGui, "BackMenu");
		GameObject returnMenu = Kit.Off (Kit.Ui ("EndReturnMenu", canvas));
		Kit.Button ("ReturnTitle", returnMenu.transform, Gui.SetReturnTitle, "ReturnTitle");
		end.LinkGuiManager = Gui;

		// ネイティブ広告の位置（左上と右端）
		Transform nativeRoot = Kit.Ui ("Native", canvas).transform;
		foreach (string s in new[] { "", " (1)", " (2)" }) {
			Kit.Ui ("NativePos" + s, nativeRoot, -405, -500);
			Kit.Ui ("NativeWide" + s, nativeRoot, 405, -500);
		}

		// デバッグパネル：タップ数と時間、広告と効果の確認、データ消去
		GameObject debug = Kit.Ui ("Debug", canvas, 0, 700);
		Text tapText = Kit.Text ("TapText", debug.transform, "Tap : 0");
		Text timeText = Kit.Text ("TimeText", debug.transform, "Time 0:0:0");
		AdButton ("NativeLoad", debug, a => a.SetLoad ());
		AdButton ("NativePlay", debug, a => a.SetPlay ());
		AdButton ("NativeHide", debug, a => a.SetHide ());
		AdButton ("NativePause", debug, a => a.SetPause ());
		AdButton ("NativeStop", debug, a => a.SetStop ());
		AdButton ("NativeStart", debug, a => a.SetStart ());
		AdButton ("Interstitial", debug, a => a.SetPlayMovieInterstitial ());
		AdButton ("Reward", debug, a => a.SetPlayMovieReward ());
		Kit.Button ("NativeDispose", debug.transform, native.QuitNativeAd, "Debug");
		for (int i = 1; i <= 4; i++) {
			int k = i;
			Kit.Button ("NativeSet" + i, debug.transform, () => native.DebugSetPlayNativeAd (k), "Debug");
		}
		Kit.Button ("PlayEff", debug.transform, () => Sound.PlayEff (effPos.Find ("39").position, 0, 3f, 1f), "Debug");
		Kit.Button ("StopEff", debug.transform, Sound.StopEff, "Debug");
		Kit.Button ("EffNumFals", debug.transform, () => Sound.EffNumFals (0), "Debug");
		Kit.Button ("DellAll", debug.transform, Change.SetDellAll, "Debug");

		// つなぎ
		Gui.OuitImageObj = quit;
		Gui.UIRootObj = uiRoot.gameObject;
		Gui.TextUiObj = textUi;
		Gui.CanvasObj = canvas.gameObject;
		Gui.RoomSpriteObj = roomSprite.gameObject;
		Gui.PuzzleObj = puzzleObj.gameObject;
		Gui.LinkChangeRoom = Change;
		Gui.LinkItemBox = Box;
		Gui.LinkSoundScript = Sound;
		Gui.LinkPuzzleScript = Puzzle;
		Gui.LinkTextController = text;
		Gui.LinkEndPanelScript = end;
		Gui.LinkSetNativeAd = native;
		Gui.EffPosObj = effPos.gameObject;
		Gui.ItemBoxFulObj = full;
		Gui.CanvasCamera = cam;
		Gui.CanvasMask = -1;
		Gui.FrontCanvasObj = front;
		Gui.BGMAudioSource = bgm;
		Gui.EndImageObj = endImage;
		Gui.EndImageBGObj = endBG;
		Gui.EndFalsObjA = itemBox.gameObject;
		Gui.EndFalsObjB = modoru.gameObject;
		Gui.EndFalsObjC = hud;
		Gui.EndReturnMenu = returnMenu;
		Gui.ItemBoxFullObjText = fullText;
		Gui.TapText = tapText;
		Gui.TimeText = timeText;
		Gui.DebugObj = debug;
		Gui.isDebug = true;
		Gui.BlackSplite = EngineHost.Sprite ("Black");
		Gui.BGImageObj = bg.gameObject;
		Gui.HashiObj = hashi;
		Gui.YokowakuObj = yoko;
		Gui.YokowakuObj2 = yoko2;
		Change.LinkGuiManager = Gui;
		Change.LinkTextController = text;
		Change.LinkItemBox = Box;
		Change.LinkSoundScript = Sound;
		Change.LinkHintScript = hint;
		Change.CanvasCameraObj = camObj;
		Puzzle.LinkGuiManager = Gui;
		Puzzle.LinkItemBox = Box;
		Puzzle.LinkChangeRoom = Change;
		Puzzle.LinkSoundScript = Sound;
		adfuri.LinkHintScript = hint;
		adfuri.LinkGuiManager = Gui;
		adfuri.LinkChangeRoom = Change;
		adfuri.LinkSetNativeAd = native;
		native.LinkGuiManager = Gui;
		native.LinkChangeRoom = Change;
	}

	// 部屋番号のボタン（"Z:5" など）と、マイナスのコードのボタン。どちらも GuiManager.PushButton に自分を渡す
	static void RoomButton (Transform ui, string spec)
	{
		bool hidden = spec.StartsWith ("~");
		spec = spec.TrimStart ('~');
		string[] tagName = spec.Split (':');
		string name = tagName [tagName.Length - 1];
		GameObject go = Spot (name, ui, null);
		go.GetComponent<Button> ().onClick.AddListener (() => Gui.PushButton (go));
		if (tagName.Length > 1) {
			go.tag = new Dictionary<string, string> { { "R", "R" }, { "L", "L" }, { "Z", "Zoom" }, { "O", "Out" }, { "P", "Untagged" } } [tagName [0]];
			go.AddComponent<ButtonScript> ();
		}
		if (hidden) Kit.Off (go);
	}

	// 部屋の中の押せる所：見えない枠（"Waku"）のボタン。置いた順に 11 列で並べる
	static GameObject Spot (string name, Transform ui, UnityAction onClick)
	{
		int c = ui.childCount;
		return Kit.Button (name, ui, onClick ?? (() => { }), "Waku", -450 + 90 * (c % 11), 500 - 110 * (c / 11)).gameObject;
	}

	// 絵が変わるダイヤル：ボタン（兼 絵）を押すと Push<name>Button(i)、OK で Push<name>OKButton
	static void Dials (string name, int panel, int count, int sprites)
	{
		Action<int> push = (Action<int>)Delegate.CreateDelegate (typeof(Action<int>), Puzzle, "Push" + name + "Button");
		GameObject[] dials = new GameObject[count];
		for (int i = 0; i < count; i++) {
			int k = i;
			string letter = ((char)('A' + i)).ToString ();
			dials [i] = Kit.Button (name + i, Panels [panel].transform, () => push (k), name + letter + 0, -420 + 120 * i, 200).gameObject;
			Sprite[] s = new Sprite[sprites];
			for (int j = 0; j < sprites; j++) s [j] = EngineHost.Sprite (name + letter + j);
			Kit.Set (Puzzle, name + "Sprite" + letter, s);
		}
		Kit.Set (Puzzle, name + "Button", dials);
		Kit.Set (Puzzle, name + "Image", dials);
		Kit.Set (Puzzle, name, new int[count]);
		Ok (name, panel);
	}

	// 数字を順に入れるキー：押した数だけ印が付き、入る数を超えて押すと消える
	static void Keypad (string name, int panel, int keys, int slots)
	{
		Action<int> push = (Action<int>)Delegate.CreateDelegate (typeof(Action<int>), Puzzle, "Push" + name + "Button");
		for (int i = 0; i < keys; i++) {
			int k = i;
			Kit.Button (name + i, Panels [panel].transform, () => push (k), "Key" + i, -420 + 120 * (i % 8), -100 - 120 * (i / 8));
		}
		GameObject[] marks = new GameObject[slots];
		for (int i = 0; i < slots; i++) marks [i] = Kit.Off (Kit.Image (name + "Mark" + i, Panels [panel].transform, "Mark", -300 + 120 * i, 50).gameObject);
		Kit.Set (Puzzle, name + "Button", new int[slots]);
		Kit.Set (Puzzle, name + "ButtonObj", marks);
		Ok (name, panel, -700);
	}

	static void Ok (string name, int panel, float y = -450)
	{
		Action ok = (Action)Delegate.CreateDelegate (typeof(Action), Puzzle, "Push" + name + "OKButton");
		Kit.Button (name + "OK", Panels [panel].transform, () => ok (), "OK", 0, y);
	}

	// デバッグ用：持ち越しの広告オブジェクト AdfuriNative を押した時に探して呼ぶ
	static void AdButton (string name, GameObject panel, Action<AdfurikunSampleC> call)
	{
		Kit.Button (name, panel.transform, () => call (GameObject.Find ("AdfuriNative").GetComponent<AdfurikunSampleC> ()), "Debug");
	}

	static IEnumerable<string> Names (string spec)
	{
		foreach (string t in spec.Split (' ')) {
			int plus = t.IndexOf ('+'), dash = t.IndexOf ('-');
			if (t == "Z*") {
				foreach (string z in new[] { "Z", "ZZ", "ZZZ", "ZZZZ" }) {
					for (int i = 0; i < 4; i++) yield return z + i;
				}
			} else if (plus > 0) {
				yield return t.Substring (0, plus);
				for (int i = 1; i <= int.Parse (t.Substring (plus + 1)); i++) yield return t.Substring (0, plus) + " (" + i + ")";
			} else if (dash > 0) {
				for (int i = int.Parse (t.Substring (0, dash)); i <= int.Parse (t.Substring (dash + 1)); i++) yield return i.ToString ();
			} else {
				yield return t;
			}
		}
	}
}
