// ミニゲームのシーン「Furball」「Furball 2」～「Furball 5」をコードで組み立てる（Unity のシーンファイルの代わり）。
// 置くのはスクリプトが探すものと JOBS の F1～F11 に要るものだけ。部屋ごとの違いはシーン名（部屋番号）で分ける。
// 世界：床の上面 y=-8、カメラは +z を見る（CameraController が大きさを 10 にする：1 単位 = 96 ピクセル）。
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public static class FurballScene
{
	// 効果音 0～13（CameraController.PlaySound の番号）
	const string Sounds = "jump button setumei get select open close dial wrong ok se10 clear break atehame";

	// アイテム 1～5（FurItemBox の番号）と置き場所の x
	static readonly string[] Items = { "Empty", "Key", "Ichigo", "Roll", "Nyoro", "Turu" };
	static readonly float[] ItemX = { 0, 1, -6, -4.5f, -3, -6 };

	// 部屋 2～5 の通せんぼ（FurPuzzleManager が消す）
	static readonly string[] Walls = { null, null, "Tobira", "OkashiDoor", "Iwa", "NewDoor" };

	public static void Build ()
	{
		string scene = SceneManager.GetActiveScene ().name;
		int room = scene == "Furball" ? 1 : int.Parse (scene.Substring (8));	// 部屋 1～5（"Furball N"）

		// 床と壁、プレイヤー
		Solid ("Floor", 0, -9, 20, 2);
		Solid ("WallL", -9, -3, 2, 14);
		Solid ("WallR", 9, -3, 2, 14);
		GameObject player = Solid ("Player", -2, -7.5f, 1, 1);
		player.AddComponent<Rigidbody2D> ().freezeRotation = true;
		PlayerController pc = player.AddComponent<PlayerController> ();
		MofuCharCon mofu = player.AddComponent<MofuCharCon> ();
		mofu.Playerlink = pc;

		// カメラ（プレイヤーの 12 後ろ、3 上）とスティックの当たり（画面の下 4 単位 = 下から 384 ピクセル）
		GameObject camObj = Kit.Obj ("Main Camera");
		camObj.tag = "MainCamera";
		camObj.transform.position = new Vector3 (-2, -4.5f, -12);
		camObj.AddComponent<Camera> ().orthographicSize = 10;
		camObj.AddComponent<AudioSource> ();
		CameraController cc = camObj.AddComponent<CameraController> ();
		cc.Player = player.transform;
		cc.BGMat = EngineHost.Material ("FurBG");
		BoxCollider moveCube = Kit.Obj ("MoveCube", camObj.transform).AddComponent<BoxCollider> ();
		moveCube.transform.localPosition = new Vector3 (0, -8, 11);
		moveCube.size = new Vector3 (12, 4, 1);

		GameObject managerObj = Kit.Obj ("FurGameManager");
		FurGameManager manager = managerObj.AddComponent<FurGameManager> ();
		FurItemBox box = managerObj.AddComponent<FurItemBox> ();
		FurPuzzleManager puzzle = managerObj.AddComponent<FurPuzzleManager> ();
		manager.AudioClipSound = Array.ConvertAll (Sounds.Split (' '), EngineHost.Clip);

		// 動かせるブロック、その上の割れ物（ブロックを引くと落ちて割れる）
		Solid ("Move", 0, -4, 2, 0.5f);
		Solid ("TateMove", -5, -3, 0.5f, 2);
		GameObject kabin = Solid ("Kabin", 0.5f, -3.5f, 0.5f, 0.5f);
		kabin.AddComponent<Rigidbody2D> ().gravityScale = 20;
		kabin.AddComponent<HitVelDetection> ();

		// 雲
		if (Resources.Load ("Prefabs/Cloud") == null) {
			GameObject cloud = Kit.Obj ("Cloud", null, -2, 2);
			cloud.AddComponent<DestroyCloud> ();
			Kit.Obj ("CloudSmall", cloud.transform, 1, 0).AddComponent<DestroyCloud_m> ();
			EngineHost.RegisterPrefab ("Prefabs/Cloud", cloud);
		}
		Kit.Obj ("CloudMaker").AddComponent<Instantiation> ();

		// アイテム（鍵はどの部屋にも、お菓子は 3、金づちは 4）
		box.ItemSprite = Array.ConvertAll (Items, s => EngineHost.Sprite ("Fur" + s));
		box.ItemSpriteObj = new GameObject[Items.Length];
		box.ItemColObj = new GameObject[Items.Length];
		for (int i = 1; i < Items.Length; i++) {
			if (i == 1 || (room == 3 && i < 5) || (room == 4 && i == 5)) {
				box.ItemSpriteObj [i] = Kit.Obj (Items [i], null, ItemX [i], -7.5f);
				box.ItemColObj [i] = Col (Items [i] + "Col", ItemX [i], -7.5f, 1, 1);
			}
		}

		// 扉：閉じた扉（通れない）、開いた扉、タップの当たり、入口のトリガー
		manager.DoorCloseOblj = Solid ("DoorClose", 6, -7, 1, 2);
		manager.DoorOpenObj = Kit.Off (Kit.Obj ("DoorOpen", null, 6, -7));
		manager.DoorColObj = Col ("DoorCol", 6, -7, 2, 2);
		manager.DoorEnterColObj = Kit.Off (Solid ("DoorEnterCol", 6, -7, 1, 2));
		manager.DoorEnterColObj.GetComponent<BoxCollider2D> ().isTrigger = true;

		// 通せんぼと、その謎の当たり
		if (Walls [room] != null) {
			GameObject wall = Solid (Walls [room], 3, -6, 1, 4);
			GameObject wallCol = Col (Walls [room] + "Col", 3, -6, 1, 4);
			if (room == 2) { puzzle.TobiSprite = wall; puzzle.TobiCol = wallCol; }
			if (room == 3) { puzzle.OkashiSprite = wall; puzzle.OkashiCol = wallCol; }
			if (room == 4) { puzzle.IwaObj = wall; puzzle.IwaCol = wallCol; puzzle.BreakIwaEffObj = Kit.Off (Kit.Obj ("IwaEff", null, 3, -6)); }
			if (room == 5) { puzzle.NewSprite = wall; puzzle.NewCol = wallCol; }
		}
		if (room == 2) Col ("TobiraHintCol", -6, -5, 1, 1);
		if (room == 5) Col ("NewFudaCol", -6, -5, 1, 1);

		// 画面（中心から何ピクセル）：上の帯にホーム、やり直し、部屋の名前、アイテム枠
		GameObject canvas = Kit.Ui ("Canvas", null, 0, 0, EngineHost.ScreenWidth, EngineHost.ScreenHeight);
		Transform c = canvas.transform;
		Btn ("HomeButton", c, manager.PushHomeButton, -440, 860);
		manager.RetryButton = Btn ("RetryButton", c, manager.PushRetryButton, -320, 860);
		manager.RoomTextObj = Kit.Text ("RoomText", c, "", -150, 860).gameObject;
		box.ItemBoxObj = new GameObject[3];
		for (int i = 0; i < box.ItemBoxObj.Length; i++) {
			int k = i;
			Transform slot = Kit.Button ("ItemBox" + i, c, () => box.PushItemBoxButton (k), "FurWaku", 200 + 120 * i, 860).transform;
			Kit.Image ("ItemImage", slot, "FurEmpty");
			Kit.Off (Kit.Image ("UseImage", slot, "FurUse").gameObject);
			box.ItemBoxObj [i] = slot.gameObject;
		}

		// スティック
		mofu.CanvasObj = canvas;
		Image stick = Kit.Image ("StickImage", c, "FurStick");
		stick.rectTransform.sizeDelta = new Vector2 (200, 200);
		mofu.StickImageObj = Kit.Off (stick.gameObject);
		mofu.StickMoveObj = Kit.Off (Kit.Image ("StickMove", stick.transform, "FurStickMove").gameObject);

		// 入手の表示
		box.CanvasObj = canvas;
		Image black = Kit.Image ("BlackImage", c, "FurBlack");
		black.rectTransform.sizeDelta = new Vector2 (EngineHost.ScreenWidth, EngineHost.ScreenHeight);
		box.BlackImage = Kit.Off (black.gameObject);
		box.GetItemImage = Kit.Off (Kit.Image ("GetItemImage", c).gameObject);
		Image getPos = Kit.Image ("ItemGetPos", c, null, 0, 300);
		getPos.raycastTarget = false;
		box.ItemGetPosObj = getPos.gameObject;
		Button full = Kit.Button ("ItemBoxFull", c, box.CloseItemBoxFull, "FurWindow");
		box.ItemBoixFullText = Kit.Text ("ItemBoxFullText", full.transform);
		box.ItemBoxFullObj = Kit.Off (full.gameObject);

		// 扉のパネル
		GameObject doorPanel = Kit.Off (Kit.Image ("DoorPanel", c, "FurDoorPanel").gameObject);
		Kit.Button ("OpenDoorButton", doorPanel.transform, box.PushOpenDoorButton, "FurKeyHole");
		Kit.Button ("DoorCloseButton", doorPanel.transform, box.PushPanelClose, "FurClose", 400, 700);
		box.DoorPanelObj = doorPanel;

		// パズルのパネル 0～4：扉のダイヤル、そのヒント、お菓子の台、冷蔵庫のダイヤル、そのお札
		puzzle.PanelObj = new GameObject[5];
		for (int i = 0; i < puzzle.PanelObj.Length; i++) {
			int k = i;
			puzzle.PanelObj [i] = Kit.Off (Kit.Image ("Panel" + i, c, "FurPanel" + i).gameObject);
			Kit.Button ("CloseButton" + i, puzzle.PanelObj [i].transform, () => puzzle.PushCloseButton (k), "FurClose", 400, 700);
		}
		puzzle.Tobi = new int[3];
		puzzle.TobiSpriteA = puzzle.TobiSpriteB = puzzle.TobiSpriteC = Digits ();
		puzzle.TobiImage = puzzle.TobiButton = Dials ("Tobi", puzzle.PanelObj [0].transform, puzzle.PushTobiButton, puzzle.PushTobiOKButton);
		puzzle.New = new int[3];
		puzzle.NewSpriteA = puzzle.NewSpriteB = puzzle.NewSpriteC = Digits ();
		puzzle.NewImage = puzzle.NewButton = Dials ("New", puzzle.PanelObj [3].transform, puzzle.PushNewButton, puzzle.PushNewOKButton);
		puzzle.OkashiImageObj = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			int k = i;
			Transform plate = Kit.Button ("OkashiButton" + i, puzzle.PanelObj [2].transform, () => puzzle.PushOkashiButton (k), "FurSara", -300 + 300 * i, 0).transform;
			puzzle.OkashiImageObj [i] = Kit.Off (Kit.Image ("OkashiImage" + i, plate, "Fur" + Items [i + 2]).gameObject);
		}

		// 遊び方（Furball だけ Start で出る）
		GameObject setumei = Kit.Off (Kit.Image ("StartGameSetumei", c, "FurSetumei").gameObject);
		puzzle.AsobikataText = Kit.Text ("AsobikataText", setumei.transform);
		Btn ("SetumeiButton", setumei.transform, puzzle.PushSetumeiStartButton, 0, -700);
		puzzle.StartGameSetumei = setumei;

		// 部屋を出たあと：次へ（Furball では「部屋へ戻る」と並ぶ）、クリア。ホームへ戻る確認
		manager.NextButton = Kit.Off (Btn ("NextButton", c, manager.PushNextRoom, 0, 0));
		manager.BackRoomButton = Kit.Off (Kit.Ui ("BackRoomButton", c));
		Btn ("BackToRoomButton", manager.BackRoomButton.transform, manager.PushBackRoomButton, -150, 0);
		Btn ("NextButton", manager.BackRoomButton.transform, manager.PushNextRoom, 150, 0);
		manager.CompObj = Kit.Off (Kit.Image ("Comp", c, "FurComp", 0, 200).gameObject);
		GameObject home = Kit.Off (Kit.Image ("BacktoHomeBG", c, "FurWindow").gameObject);
		manager.HomeText = Kit.Text ("HomeText", home.transform, "", 0, 100);
		Btn ("HomeOKButton", home.transform, manager.BacktoHomeBGButtonOK, -150, -100);
		Btn ("HomeCancelButton", home.transform, manager.BacktoHomeBGButtonCancel, 150, -100);
		manager.BacktoHomeBGImage = home;
	}

	// 床や壁、ブロック（2D の当たり）
	static GameObject Solid (string name, float x, float y, float w, float h)
	{
		GameObject go = Kit.Obj (name, null, x, y);
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (w, h);
		return go;
	}

	// タップを受ける当たり（MofuCharCon の 3D レイが名前で見分ける）
	static GameObject Col (string name, float x, float y, float w, float h)
	{
		GameObject go = Kit.Obj (name, null, x, y);
		go.AddComponent<BoxCollider> ().size = new Vector3 (w, h, 1);
		return go;
	}

	// FurButtonScript の付いたボタン（押すと大きくなって音が鳴る）
	static GameObject Btn (string name, Transform parent, UnityAction onClick, float x, float y)
	{
		GameObject go = Kit.Button (name, parent, onClick, "Fur" + name, x, y).gameObject;
		go.AddComponent<FurButtonScript> ();
		return go;
	}

	// ダイヤル 3 つ（押すと 0～9 を回る）と OK ボタン
	static GameObject[] Dials (string name, Transform panel, Action<int> push, UnityAction ok)
	{
		GameObject[] dials = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			int k = i;
			dials [i] = Kit.Button (name + "Button" + i, panel, () => push (k), "FurNum0", -200 + 200 * i, 0).gameObject;
		}
		Kit.Button (name + "OKButton", panel, ok, "FurOK", 0, -300);
		return dials;
	}

	static Sprite[] Digits ()
	{
		Sprite[] digits = new Sprite[10];
		for (int i = 0; i < 10; i++) digits [i] = EngineHost.Sprite ("FurNum" + i);
		return digits;
	}
}
