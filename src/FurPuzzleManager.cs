/*
 * Runs the puzzle layer of a room-escape game. It opens and closes puzzle panels, keeps each
 * puzzle's state in public int arrays or in GameObject activity, and compares that state with a
 * fixed answer when an OK handler runs. A solved panel puzzle usually hides its panel, sets
 * LinkChangeRoom.RoomChangeNum to 1, calls SetChangeRoom with a room number, sets
 * LinkGuiManager.isMove back to true and plays the success sound; a wrong answer plays another
 * sound and changes nothing. The flower, colour and apple puzzles act on children of
 * LinkGuiManager.RoomObj and are checked on every press rather than on OK. A gacha machine
 * consumes a coin item and, at the end of a timed coroutine, grants a matching item. Start must
 * run before any handler, because it looks up the game manager, item box and camera controller
 * that the handlers use.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Most dial puzzles use a parallel set of fields: a button or image GameObject array, one Sprite
/// array per dial (suffixes A, B, C and so on) and an int array of current positions. Index i in
/// each of these refers to the same dial, so the arrays of one puzzle must line up in the
/// Inspector.
/// </summary>
public class FurPuzzleManager : MonoBehaviour {

	/// <summary>
	/// Supplies RoomObj and RoomUIObj, whose children are looked up by name throughout this class,
	/// and the isMove flag that every in-room puzzle requires to be true before it reacts.
	/// </summary>
	public GuiManager LinkGuiManager;

	/// <summary>
	/// Inventory read by the gacha and apple puzzles. LinkFurItemBox, found in Start, is a separate
	/// inventory that only the sweets puzzle uses.
	/// </summary>
	public ItemBox LinkItemBox;

	/// <summary>
	/// Receives RoomChangeNum and SetChangeRoom when a puzzle is solved. Its NazoFlag array blocks
	/// the in-room puzzles once their flag is 1, and its first entry selects the UI root in
	/// SetImageRayCast; this class only reads NazoFlag.
	/// </summary>
	public ChangeRoom LinkChangeRoom;

	/// <summary>
	/// Plays the four gacha-related sounds. Every other sound in this class goes through the main
	/// camera's CameraController instead.
	/// </summary>
	public SoundScript LinkSoundScript;

	public GameObject PuzzleObj;

	/// <summary>
	/// Puzzle panels, indexed by the int passed to PushPanelOpenButton and PushCloseButton. Several
	/// OK handlers close the same index; for example, the Tobi, Tulip, Toaster and KyoudaiR checks
	/// all close 0. Which panel each handler hides therefore depends on what is assigned here.
	/// </summary>
	public GameObject[] PanelObj;

	public GameObject GachaRootObj;

	public GameObject GachaCoinObj;

	/// <summary>
	/// Coin-slot visuals that the gacha coroutine swaps. A is shown at rest, B from the window
	/// change until the machine returns to rest.
	/// </summary>
	public GameObject GachaCoinIreruObjA;
	public GameObject GachaCoinIreruObjB;

	/// <summary>
	/// Textures assigned to both gacha materials: Window50 while a result is pending and Window100
	/// once the machine is back at rest. Every renderer that uses GachaMat or GachaWindowMat shows
	/// the swap.
	/// </summary>
	public Texture Window100;
	public Texture Window50;
	public Material GachaMat;
	public Material GachaWindowMat;

	public GameObject HazureEffObj;

	/// <summary>
	/// Set from the moment a coin is accepted until the gacha coroutine ends. PushGachaCoinButton
	/// returns at once while it is true, so only one gacha run can be in progress.
	/// </summary>
	public bool isGachaPlay;

	public GameObject[] KyoudaiRButton;

	public Sprite[] KyoudaiRASprite;
	public Sprite[] KyoudaiRBSprite;
	public Sprite[] KyoudaiRCSprite;
	public Sprite[] KyoudaiRDSprite;

	/// <summary>
	/// Current position of each of the four KyoudaiR dials. All of them wrap at
	/// KyoudaiRASprite.Length, while each dial draws its sprite from its own array.
	/// </summary>
	public int[] KyoudaiR;

	public GameObject[] NightTableButton;

	public Sprite[] NightTableSprite;

	/// <summary>
	/// Positions of the NightTable dials. All of them share NightTableSprite for both the wrap
	/// bound and the image.
	/// </summary>
	public int[] NightTable;

	public GameObject[] ShowerOpenButton;

	public Sprite[] ShowerOpenSprite;

	public int[] ShowerOpen;

	public GameObject[] BasketOpenButton;
	public GameObject[] BasketOpenImage;

	public Sprite[] BasketOpenSpriteA;
	public Sprite[] BasketOpenSpriteB;
	public Sprite[] BasketOpenSpriteC;

	public int[] BasketOpen;

	public GameObject[] ToasterButton;
	public GameObject[] ToasterImage;

	public Sprite[] ToasterSpriteA;
	public Sprite[] ToasterSpriteB;
	public Sprite[] ToasterSpriteC;
	public Sprite[] ToasterSpriteD;

	public int[] Toaster;

	public GameObject[] HikidashiButton;
	public GameObject[] HikidashiImage;

	public Sprite[] HikidashiSpriteA;
	public Sprite[] HikidashiSpriteB;
	public Sprite[] HikidashiSpriteC;
	public Sprite[] HikidashiSpriteD;
	public Sprite[] HikidashiSpriteE;

	public int[] Hikidashi;

	/// <summary>
	/// Entered sequence of six button values, filled in press order with PushKeyNum as the count.
	/// PushKeyButtonObj holds one marker per position and is indexed alongside it, so it must be at
	/// least as long.
	/// </summary>
	public int[] PushKeyButton;

	public GameObject[] PushKeyButtonObj;

	/// <summary>
	/// Number of presses recorded so far, from 0 to 6. A seventh press clears the sequence instead
	/// of being recorded.
	/// </summary>
	public int PushKeyNum;

	public GameObject[] HikiButton;
	public GameObject[] HikiImage;

	public Sprite[] HikiSpriteA;
	public Sprite[] HikiSpriteB;
	public Sprite[] HikiSpriteC;
	public Sprite[] HikiSpriteD;

	public int[] Hiki;

	public GameObject[] NabeLockButton;
	public GameObject[] NabeLockImage;

	public Sprite[] NabeLockSpriteA;
	public Sprite[] NabeLockSpriteB;
	public Sprite[] NabeLockSpriteC;

	public int[] NabeLock;

	/// <summary>
	/// Eight on/off toggles. For this puzzle the activeSelf of each image is the whole state; there
	/// is no int array.
	/// </summary>
	public GameObject[] JarImage;

	public int[] CoffeeButton;

	public GameObject[] CoffeeButtonObj;

	/// <summary>
	/// Count of Coffee entries recorded, from 0 to 5. A sixth press clears them.
	/// </summary>
	public int CoffeeNum;

	public GameObject[] TulipButton;
	public GameObject[] TulipImage;

	public Sprite[] TulipSpriteA;
	public Sprite[] TulipSpriteB;
	public Sprite[] TulipSpriteC;

	public int[] Tulip;

	public GameObject[] TukueButton;
	public GameObject[] TukueImage;

	public Sprite[] TukueSpriteA;
	public Sprite[] TukueSpriteB;
	public Sprite[] TukueSpriteC;
	public Sprite[] TukueSpriteD;

	public int[] Tukue;

	public GameObject[] TokeiButton;
	public GameObject[] TokeiImage;

	public Sprite[] TokeiSpriteA;
	public Sprite[] TokeiSpriteB;

	public int[] Tokei;

	public GameObject[] HatButton;
	public GameObject[] HatImage;

	public Sprite[] HatSpriteA;
	public Sprite[] HatSpriteB;
	public Sprite[] HatSpriteC;
	public Sprite[] HatSpriteD;
	public Sprite[] HatSpriteE;
	public Sprite[] HatSpriteF;
	public Sprite[] HatSpriteG;
	public Sprite[] HatSpriteH;
	public Sprite[] HatSpriteI;
	public Sprite[] HatSpriteJ;
	public Sprite[] HatSpriteK;
	public Sprite[] HatSpriteL;

	public int[] Hat;

	public GameObject[] TansuButton;
	public GameObject[] TansuImage;

	public Sprite[] TansuSpriteA;
	public Sprite[] TansuSpriteB;
	public Sprite[] TansuSpriteC;

	public int[] Tansu;

	public GameObject[] SchoolButton;
	public GameObject[] SchoolImage;

	public Sprite[] SchoolSpriteA;
	public Sprite[] SchoolSpriteB;
	public Sprite[] SchoolSpriteC;
	public Sprite[] SchoolSpriteD;

	public int[] School;

	public GameObject[] KagoButton;
	public GameObject[] KagoImage;

	public Sprite[] KagoSpriteA;
	public Sprite[] KagoSpriteB;
	public Sprite[] KagoSpriteC;

	public int[] Kago;

	public int[] KinkoButton;

	public GameObject[] KinkoButtonObj;

	/// <summary>
	/// Count of Kinko entries recorded, from 0 to 4. A fifth press clears them.
	/// </summary>
	public int KinkoNum;

	public GameObject[] BoxBlueButton;
	public GameObject[] BoxBlueImage;

	public Sprite[] BoxBlueSpriteA;
	public Sprite[] BoxBlueSpriteB;
	public Sprite[] BoxBlueSpriteC;
	public Sprite[] BoxBlueSpriteD;

	public int[] BoxBlue;

	public GameObject[] BoxShikaButton;
	public GameObject[] BoxShikaImage;

	public Sprite[] BoxShikaSpriteA;
	public Sprite[] BoxShikaSpriteB;
	public Sprite[] BoxShikaSpriteC;
	public Sprite[] BoxShikaSpriteD;

	public int[] BoxShika;

	public GameObject[] TogeButton;
	public GameObject[] TogeImage;

	public Sprite[] TogeSpriteA;
	public Sprite[] TogeSpriteB;
	public Sprite[] TogeSpriteC;

	public int[] Toge;

	public GameObject[] MaruButton;
	public GameObject[] MaruImage;

	public Sprite[] MaruSpriteA;
	public Sprite[] MaruSpriteB;
	public Sprite[] MaruSpriteC;
	public Sprite[] MaruSpriteD;
	public Sprite[] MaruSpriteE;
	public Sprite[] MaruSpriteF;
	public Sprite[] MaruSpriteG;
	public Sprite[] MaruSpriteH;

	public int[] Maru;

	public int[] AkaButton;

	public GameObject[] AkaButtonObj;

	/// <summary>
	/// Count of Aka entries recorded, from 0 to 5. A sixth press clears them.
	/// </summary>
	public int AkaNum;

	public GameObject[] SRDPButton;
	public GameObject[] SRDPImage;

	public Sprite[] SRDPSpriteA;
	public Sprite[] SRDPSpriteB;
	public Sprite[] SRDPSpriteC;
	public Sprite[] SRDPSpriteD;

	public int[] SRDP;

	public GameObject[] SaboButton;
	public GameObject[] SaboImage;

	public Sprite[] SaboSpriteA;
	public Sprite[] SaboSpriteB;
	public Sprite[] SaboSpriteC;

	public int[] Sabo;

	public GameObject[] TreeButton;
	public GameObject[] TreeImage;

	public Sprite[] TreeSpriteA;
	public Sprite[] TreeSpriteB;
	public Sprite[] TreeSpriteC;

	public int[] Tree;

	public GameObject[] TobiButton;
	public GameObject[] TobiImage;

	public Sprite[] TobiSpriteA;
	public Sprite[] TobiSpriteB;
	public Sprite[] TobiSpriteC;

	public int[] Tobi;

	/// <summary>
	/// Scene sprite and collider hidden once the Tobi combination is accepted.
	/// </summary>
	public GameObject TobiSprite;
	public GameObject TobiCol;

	public GameObject[] OkashiImageObj;

	/// <summary>
	/// Scene sprite and collider hidden when all three sweets slots are filled.
	/// </summary>
	public GameObject OkashiSprite;
	public GameObject OkashiCol;

	/// <summary>
	/// Found by type in Start rather than assigned in the Inspector. The game manager pauses player
	/// time when a panel opens and resumes it when a panel closes.
	/// </summary>
	FurGameManager LinkFurGameManager;
	FurItemBox LinkFurItemBox;

	public GameObject StartGameSetumei;
	public Text AsobikataText;
	/// <summary>
	/// Read from PlayerPrefs in Start. The value 1 selects the English instructions; any other
	/// value keeps the Japanese text.
	/// </summary>
	int Language;

	/// <summary>
	/// Effect object shown by SetBreakIwaEff for three seconds while IwaObj and IwaCol are hidden.
	/// </summary>
	public GameObject BreakIwaEffObj;

	public GameObject IwaObj;
	public GameObject IwaCol;

	public GameObject[] NewButton;
	public GameObject[] NewImage;

	public Sprite[] NewSpriteA;
	public Sprite[] NewSpriteB;
	public Sprite[] NewSpriteC;

	/// <summary>
	/// Positions of the three New dials. They are reset to zero each time panel 3 is opened.
	/// </summary>
	public int[] New;

	/// <summary>
	/// Scene sprite and collider hidden once the New combination is accepted.
	/// </summary>
	public GameObject NewSprite;
	public GameObject NewCol;

	/// <summary>
	/// Taken from Camera.main in Start. Every puzzle sound, and the sound of SetBreakIwaEff, is
	/// played through its PlaySound.
	/// </summary>
	CameraController LinkCameraController;

	// Use this for initialization
	void Start () {
		// FindObjectOfType returns null when no active object of the type exists. Every handler
		// that uses these links depends on them being found here, and the same holds for a
		// CameraController on the main camera. The Language key defaults to 0 when it has never
		// been saved.
		LinkFurGameManager = FindObjectOfType(typeof(FurGameManager)) as FurGameManager;
		LinkFurItemBox = FindObjectOfType(typeof(FurItemBox)) as FurItemBox;
		LinkCameraController = Camera.main.GetComponent<CameraController>();
		Language = PlayerPrefs.GetInt("Language", 0);

		// Only the scene named Furball shows the instructions panel and writes 0 to the ResetData
		// preference. In any other scene Start does nothing more after the lookups.
		if (SceneManager.GetActiveScene().name == "Furball") {
			PlayerPrefs.SetInt("ResetData", 0);
			StartGameSetumei.SetActive(true);
			// The Japanese text is assigned first and then overwritten when Language is 1. Any
			// other stored language value therefore shows Japanese.
			AsobikataText.text = 
				"遊び方\n" +
				"\n" +
				"モフモフ君を動かして、\n" +
					"各部屋から脱出する\n" +
				"アクション型脱出ゲームです。\n" +
				"\n" +
				"画面下のコントローラーを\n" +
					"指で操作します。\n" +
				"\n" +
				"部屋の中にある\n" +
					"アイテムと鍵を集めてね。\n" +
				"\n" +
				"途中のドアは\n" +
					"ヒントをみて\n" +
					"数字を入力しよう。\n" +
				"\n" +
				"茶色のブロックは\n" +
					"スワイプで動かせます。";
			if (Language == 1) {
				AsobikataText.text = 
					"How to play\n" +
					"\n" +
					"Move Mr.Fluffy and \n" +
						"escape from the rooms.\n" +
					"\n" +
					"It's an action escape game.\n" +
					"\n" +
					"Touch the controller\n" +
						"at the bottom of the screen.\n" +
					"\n" +
					"Collect all items and\n" +
						" the key in the room.\n" +
					"\n" +
					"Find the hint and enter\n" +
						"PIN for the door\n" +
						"in the middle.\n" +
					"\n" +
					"Swipe and move brown bricks.";
			}

		}else{
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shows the effect and hides IwaObj and its collider at once. The coroutine later hides only
	/// the effect, so IwaObj stays hidden. A second call starts another independent three-second
	/// timer.
	/// </summary>
	public void SetBreakIwaEff() {
		BreakIwaEffObj.SetActive(true);
		IwaObj.SetActive(false);
		IwaCol.SetActive(false);
		StartCoroutine(CoSetBreakIwaEff());
		LinkCameraController.PlaySound(12, 1.0f);
	}

	IEnumerator CoSetBreakIwaEff() {
		yield return new WaitForSeconds(3.0f);
		BreakIwaEffObj.SetActive(false);
	}

	/// <summary>
	/// Maps slot a = 0, 1, 2 to FurItemBox items 2, 3, 4. A slot fills only if its item is held,
	/// and the item is deleted as the slot fills, so the same item cannot be placed twice. Any
	/// other a does nothing. Example: pressing slot 1 while ItemFlag[3] is 1 shows
	/// OkashiImageObj[1], deletes item 3 and starts a completion check.
	/// </summary>
	public void PushOkashiButton(int a) {
		if (a == 0) {
			if (LinkFurItemBox.ItemFlag[2] == 1) {
				OkashiImageObj[a].SetActive(true);
				LinkFurItemBox.DelItemBox(2);
				StartCoroutine(CoPushOkashiButton());
			}
		}else if (a == 1) {
			if (LinkFurItemBox.ItemFlag[3] == 1) {
				OkashiImageObj[a].SetActive(true);
				LinkFurItemBox.DelItemBox(3);
				StartCoroutine(CoPushOkashiButton());
			}
		}else if (a == 2) {
			if (LinkFurItemBox.ItemFlag[4] == 1) {
				OkashiImageObj[a].SetActive(true);
				LinkFurItemBox.DelItemBox(4);
				StartCoroutine(CoPushOkashiButton());
			}
		}
	}

	/// <summary>
	/// Waits one frame, then opens the puzzle only when all three slot images are active; otherwise
	/// it plays the placement sound. Each successful placement starts its own check, so the check
	/// after the last of the three placements is the one that finds all of them active.
	/// </summary>
	IEnumerator CoPushOkashiButton() {
		yield return 0;
		if (OkashiImageObj[0].activeSelf == true && OkashiImageObj[1].activeSelf == true && OkashiImageObj[2].activeSelf == true) {
			//開く
			PanelObj[2].SetActive(false);
			OkashiSprite.SetActive(false);
			OkashiCol.SetActive(false);
			// Resumes the player time that PushPanelOpenButton stopped. This puzzle changes no
			// room; it only hides its panel, sprite and collider.
			LinkFurGameManager.SetPlayerTimePlay ();
			PushPuzzleOkOpenSound();
		}else{
			PushPuzzleAtehameSound();
		}
	}

	public void PushSetumeiStartButton() {
		StartGameSetumei.SetActive(false);
	}

	/// <summary>
	/// Stops player time before showing panel a; PushCloseButton and the Tobi, New and sweets
	/// successes resume it. Panels 0 and 3 reset their dials to zero and their first sprites every
	/// time they open, so a half-entered Tobi or New code is lost on reopening. Every other panel
	/// keeps its state.
	/// </summary>
	public void PushPanelOpenButton(int a) {
		LinkFurGameManager.SetPlayerTimeStop ();

		if (a == 0) {
			//ラッキーストライク
			for (int i=0;i<Tobi.Length;i++) {
				Tobi[i]=0;
				if (i==0) {
					TobiImage[i].GetComponent<Image>().sprite = TobiSpriteA[Tobi[i]];
				}else if (i==1) {
					TobiImage[i].GetComponent<Image>().sprite = TobiSpriteB[Tobi[i]];
				}else if (i==2) {
					TobiImage[i].GetComponent<Image>().sprite = TobiSpriteC[Tobi[i]];
				}
			}
		}

		if (a == 3) {
			//冷蔵庫
			for (int i=0;i<New.Length;i++) {
				New[i]=0;
				if (i==0) {
					NewImage[i].GetComponent<Image>().sprite = NewSpriteA[New[i]];
				}else if (i==1) {
					NewImage[i].GetComponent<Image>().sprite = NewSpriteB[New[i]];
				}else if (i==2) {
					NewImage[i].GetComponent<Image>().sprite = NewSpriteC[New[i]];
				}
			}
		}

		PushPuzzleOpenSound();
		PanelObj [a].SetActive (true);
	}

	/// <summary>
	/// Plays the close sound, hides panel a and resumes player time. It does not reset the puzzle's
	/// state, so a reopened panel shows the same dials unless it is panel 0 or 3.
	/// </summary>
	public void PushCloseButton(int a) {
		PushPuzzleCloseSound();
		PanelObj [a].SetActive (false);
		LinkFurGameManager.SetPlayerTimePlay ();
	}


	/// <summary>
	/// Advances dial a by one and wraps it to 0 when it reaches TobiSpriteA.Length. That bound is
	/// used for all three dials, so TobiSpriteB and TobiSpriteC need at least as many sprites.
	/// Example with four sprites: 3 becomes 4, equals the length and is set to 0. The other
	/// single-step dial handlers below follow this same pattern, each with its own A array as the
	/// bound.
	/// </summary>
	public void PushTobiButton(int a) {
		PushPuzzleButtonSound();
		Tobi [a]++;
		if (Tobi [a] == TobiSpriteA.Length) {
			Tobi [a] = 0;
		}
		if (a == 0) {
			TobiImage[a].GetComponent<Image>().sprite = TobiSpriteA[Tobi[a]];
		}else if (a == 1) {
			TobiImage[a].GetComponent<Image>().sprite = TobiSpriteB[Tobi[a]];
		}else if (a == 2) {
			TobiImage[a].GetComponent<Image>().sprite = TobiSpriteC[Tobi[a]];
		}
	}
	/// <summary>
	/// Accepts only the positions 3, 1, 3, which needs TobiSpriteA.Length of at least 4. Success
	/// closes panel 0, resumes player time and hides the Tobi sprite and collider without any room
	/// change. Any other combination plays the wrong-answer sound and leaves the dials as they are.
	/// </summary>
	public void PushTobiOKButton() {
		if (Tobi [0] == 3 && Tobi [1] == 1 && Tobi [2] == 3) {
			PanelObj [0].SetActive (false);
			PushPuzzleOkOpenSound();
			LinkFurGameManager.SetPlayerTimePlay ();

			TobiSprite.SetActive (false);
			TobiCol.SetActive (false);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Same cycling as PushTobiButton, with NewSpriteA.Length as the bound for all three dials. The
	/// answer 1, 3, 7 therefore needs at least eight sprites in that array.
	/// </summary>
	public void PushNewButton(int a) {
		PushPuzzleButtonSound();
		New [a]++;
		if (New [a] == NewSpriteA.Length) {
			New [a] = 0;
		}
		if (a == 0) {
			NewImage[a].GetComponent<Image>().sprite = NewSpriteA[New[a]];
		}else if (a == 1) {
			NewImage[a].GetComponent<Image>().sprite = NewSpriteB[New[a]];
		}else if (a == 2) {
			NewImage[a].GetComponent<Image>().sprite = NewSpriteC[New[a]];
		}
	}
	/// <summary>
	/// Success closes panel 3, resumes time and hides NewSprite and NewCol, like the Tobi check.
	/// The dials are also cleared whenever panel 3 is reopened.
	/// </summary>
	public void PushNewOKButton() {
		if (New [0] == 1 && New [1] == 3 && New [2] == 7) {
			PanelObj [3].SetActive (false);
			PushPuzzleOkOpenSound();
			LinkFurGameManager.SetPlayerTimePlay ();

			NewSprite.SetActive (false);
			NewCol.SetActive (false);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Checks four named children of RoomObj[13] rather than a stored array. Transform.Find returns
	/// null for a missing name, so Z3, ZZ0, ZZZ1 and ZZZZ2 must all exist there for the condition
	/// to evaluate. Success closes panel 13 and calls SetChangeRoom(33).
	/// </summary>
	public void PushKeyOKButton() {
		if (LinkGuiManager.RoomObj [13].transform.Find ("Z3").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [13].transform.Find ("ZZ0").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [13].transform.Find ("ZZZ1").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [13].transform.Find ("ZZZZ2").gameObject.activeSelf == true ) {
			PanelObj [13].SetActive (false);
			// Every success path in this class sets RoomChangeNum to 1 immediately before calling
			// SetChangeRoom; keep that order when adding a puzzle.
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (33);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Success depends only on NazoFlag entries 16 to 19 all being 1; this handler does not read
	/// any dial state. It then closes panel 12 and calls SetChangeRoom(20).
	/// </summary>
	public void PushDaiOKButton() {
		if (LinkChangeRoom.NazoFlag [16] == 1 &&
			LinkChangeRoom.NazoFlag [17] == 1 &&
			LinkChangeRoom.NazoFlag [18] == 1 &&
			LinkChangeRoom.NazoFlag [19] == 1) {
			PanelObj [12].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (20);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Tree dials cycle with TreeSpriteA.Length as the shared bound. The answer 2, 2, 2 needs at
	/// least three sprites.
	/// </summary>
	public void PushTreeButton(int a) {
		PushPuzzleButtonSound();
		Tree [a]++;
		if (Tree [a] == TreeSpriteA.Length) {
			Tree [a] = 0;
		}
		if (a == 0) {
			TreeImage[a].GetComponent<Image>().sprite = TreeSpriteA[Tree [a]];
		}else if (a == 1) {
			TreeImage[a].GetComponent<Image>().sprite = TreeSpriteB[Tree [a]];
		}else if (a == 2) {
			TreeImage[a].GetComponent<Image>().sprite = TreeSpriteC[Tree [a]];
		}
	}
	/// <summary>
	/// Success closes panel 11, calls SetChangeRoom(14) and sets isMove. Unlike the Tobi check, it
	/// neither resumes player time nor hides a scene sprite.
	/// </summary>
	public void PushTreeOKButton() {
		if (Tree [0] == 2 && Tree [1] == 2 && Tree [2] == 2) {
			PanelObj [11].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (14);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Sabo dials wrap at SaboSpriteA.Length. The answer 3 on the second dial needs at least four
	/// sprites.
	/// </summary>
	public void PushSaboButton(int a) {
		PushPuzzleButtonSound();
		Sabo [a]++;
		if (Sabo [a] == SaboSpriteA.Length) {
			Sabo [a] = 0;
		}
		if (a == 0) {
			SaboImage[a].GetComponent<Image>().sprite = SaboSpriteA[Sabo [a]];
		}else if (a == 1) {
			SaboImage[a].GetComponent<Image>().sprite = SaboSpriteB[Sabo [a]];
		}else if (a == 2) {
			SaboImage[a].GetComponent<Image>().sprite = SaboSpriteC[Sabo [a]];
		}
	}
	/// <summary>
	/// The answer 1, 3, 2 closes panel 10 and calls SetChangeRoom(12).
	/// </summary>
	public void PushSaboOKButton() {
		if (Sabo [0] == 1 && Sabo [1] == 3 && Sabo [2] == 2) {
			PanelObj [10].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (12);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Four SRDP dials share SRDPSpriteA.Length as their wrap bound. The answer's 4 on the first
	/// dial needs at least five sprites.
	/// </summary>
	public void PushSRDPButton(int a) {
		PushPuzzleButtonSound();
		SRDP [a]++;
		if (SRDP [a] == SRDPSpriteA.Length) {
			SRDP [a] = 0;
		}
		if (a == 0) {
			SRDPImage[a].GetComponent<Image>().sprite = SRDPSpriteA[SRDP[a]];
		}else if (a == 1) {
			SRDPImage[a].GetComponent<Image>().sprite = SRDPSpriteB[SRDP[a]];
		}else if (a == 2) {
			SRDPImage[a].GetComponent<Image>().sprite = SRDPSpriteC[SRDP[a]];
		}else if (a == 3) {
			SRDPImage[a].GetComponent<Image>().sprite = SRDPSpriteD[SRDP[a]];
		}
	}
	/// <summary>
	/// The answer 4, 3, 1, 2 closes panel 9 and calls SetChangeRoom(10).
	/// </summary>
	public void PushSRDPOKButton() {
		if (SRDP [0] == 4 && SRDP [1] == 3 && SRDP [2] == 1 && SRDP [3] == 2) {
			PanelObj [9].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (10);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleOkSound ();
		}
	}


	/// <summary>
	/// Stores the pressed value a in the next of five slots and shows that slot's marker, with
	/// AkaNum counting the presses. A sixth press records nothing: it clears all values and markers
	/// and sets AkaNum back to 0. Example: presses 0, 0, 0, 3, 3 fill slots 0 to 4 with AkaNum at
	/// 5, and one more press empties them.
	/// </summary>
	public void PushAkaButton (int a) {		
		PushPuzzleButtonSound();
		AkaNum++;
		if (AkaNum < 6) {
			AkaButton [AkaNum - 1] = a;
			AkaButtonObj [AkaNum - 1].SetActive (true);
		}else{
			// Clearing loops over AkaButton.Length and indexes AkaButtonObj with the same i, so
			// the marker array must be at least as long as the value array.
			for (int i=0;i<AkaButton.Length;i++) {
				AkaButton [i] = 0;
				AkaButtonObj [i].SetActive (false);
			}
			AkaNum = 0;
		}
	}
	/// <summary>
	/// Compares only when exactly five entries are present. With fewer, it plays the wrong-answer
	/// sound and keeps the partial entry. The sequence 0, 0, 0, 3, 3 closes panel 8 and calls
	/// SetChangeRoom(8).
	/// </summary>
	public void PushAkaOKButton() {
		if (AkaNum == 5) {
			if (AkaButton [0] == 0 && AkaButton [1] == 0 && AkaButton [2] == 0 && AkaButton [3] == 3 && AkaButton [4] == 3) {
				PanelObj [8].SetActive (false);
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom (8);
				LinkGuiManager.isMove = true;
				PushPuzzleOkOpenSound ();

				// Turns clicks back on for the Image children of the UI root chosen by
				// NazoFlag[0]; the same call follows most of the panel successes below.
				SetImageRayCast(true);
			} else {
				PushPuzzleOkSound ();
			}
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Eight Maru dials, each drawing from its own sprite array but all wrapping at
	/// MaruSpriteA.Length. The answer uses only 0 and 1, so two sprites make each press a toggle.
	/// </summary>
	public void PushMaruButton(int a) {
		PushPuzzleButtonSound();
		Maru [a]++;
		if (Maru [a] == MaruSpriteA.Length) {
			Maru [a] = 0;
		}
		if (a == 0) {
			MaruImage [a].GetComponent<Image>().sprite = MaruSpriteA[Maru [a]];
		}else if (a == 1) {
			MaruImage [a].GetComponent<Image>().sprite = MaruSpriteB[Maru [a]];
		}else if (a == 2) {
			MaruImage [a].GetComponent<Image>().sprite = MaruSpriteC[Maru [a]];
		}else if (a == 3) {
			MaruImage [a].GetComponent<Image>().sprite = MaruSpriteD[Maru [a]];
		}else if (a == 4) {
			MaruImage [a].GetComponent<Image>().sprite = MaruSpriteE[Maru [a]];
		}else if (a == 5) {
			MaruImage [a].GetComponent<Image>().sprite = MaruSpriteF[Maru [a]];
		}else if (a == 6) {
			MaruImage [a].GetComponent<Image>().sprite = MaruSpriteG[Maru [a]];
		}else if (a == 7) {
			MaruImage [a].GetComponent<Image>().sprite = MaruSpriteH[Maru [a]];
		}
	}
	/// <summary>
	/// The pattern 1, 1, 1, 0, 1, 1, 1, 0 closes panel 7 and calls SetChangeRoom(6).
	/// </summary>
	public void PushMaruOKButton() {
		if (Maru [0] == 1 && Maru [1] == 1 && Maru [2] == 1 &&
			Maru [3] == 0 && Maru [4] == 1 && Maru [5] == 1 &&
			Maru [6] == 1 && Maru [7] == 0 ) {
			PanelObj [7].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (6);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Toge dials wrap at TogeSpriteA.Length, which must be at least 4 for the answer's 3.
	/// </summary>
	public void PushTogeButton(int a) {
		PushPuzzleButtonSound();
		Toge [a]++;
		if (Toge [a] == TogeSpriteA.Length) {
			Toge [a] = 0;
		}
		if (a == 0) {
			TogeImage [a].GetComponent<Image>().sprite = TogeSpriteA[Toge [a]];
		}else if (a == 1) {
			TogeImage [a].GetComponent<Image>().sprite = TogeSpriteB[Toge [a]];
		}else if (a == 2) {
			TogeImage [a].GetComponent<Image>().sprite = TogeSpriteC[Toge [a]];
		}
	}
	/// <summary>
	/// The answer 3, 2, 1 closes panel 6 and calls SetChangeRoom(4).
	/// </summary>
	public void PushTogeOKButton() {
		if (Toge [0] == 3 && Toge [1] == 2 && Toge [2] == 1) {
			PanelObj [6].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (4);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// BoxShika dials wrap at BoxShikaSpriteA.Length, which must be at least 5 for the answer's 4.
	/// </summary>
	public void PushBoxShikaButton(int a) {
		PushPuzzleButtonSound();
		BoxShika [a]++;
		if (BoxShika [a] == BoxShikaSpriteA.Length) {
			BoxShika [a] = 0;
		}
		if (a == 0) {
			BoxShikaImage [a].GetComponent<Image>().sprite = BoxShikaSpriteA[BoxShika [a]];
		}else if (a == 1) {
			BoxShikaImage [a].GetComponent<Image>().sprite = BoxShikaSpriteB[BoxShika [a]];
		}else if (a == 2) {
			BoxShikaImage [a].GetComponent<Image>().sprite = BoxShikaSpriteC[BoxShika [a]];
		}else if (a == 3) {
			BoxShikaImage [a].GetComponent<Image>().sprite = BoxShikaSpriteD[BoxShika [a]];
		}
	}
	/// <summary>
	/// The answer 2, 4, 1, 3 closes panel 5 and calls SetChangeRoom(2).
	/// </summary>
	public void PushBoxShikaOKButton() {
		if (BoxShika [0] == 2 && BoxShika [1] == 4 && BoxShika [2] == 1 && BoxShika [3] == 3) {
			PanelObj [5].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (2);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleOkSound ();
		}
	}



	/// <summary>
	/// BoxBlue dials wrap at BoxBlueSpriteA.Length, which must be at least 4 for the answer's 3.
	/// </summary>
	public void PushBoxBlueButton(int a) {
		PushPuzzleButtonSound();
		BoxBlue [a]++;
		if (BoxBlue [a] == BoxBlueSpriteA.Length) {
			BoxBlue [a] = 0;
		}
		if (a == 0) {
			BoxBlueImage [a].GetComponent<Image>().sprite = BoxBlueSpriteA[BoxBlue [a]];
		}else if (a == 1) {
			BoxBlueImage [a].GetComponent<Image>().sprite = BoxBlueSpriteB[BoxBlue [a]];
		}else if (a == 2) {
			BoxBlueImage [a].GetComponent<Image>().sprite = BoxBlueSpriteC[BoxBlue [a]];
		}else if (a == 3) {
			BoxBlueImage [a].GetComponent<Image>().sprite = BoxBlueSpriteD[BoxBlue [a]];
		}
	}
	/// <summary>
	/// The answer 0, 1, 2, 3 closes panel 4 and calls SetChangeRoom(1). A dial left at its starting
	/// 0 already matches the first position.
	/// </summary>
	public void PushBoxBlueOKButton() {
		if (BoxBlue [0] == 0 && BoxBlue [1] == 1 && BoxBlue [2] == 2 && BoxBlue [3] == 3) {
			PanelObj [4].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (1);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Same sequence entry as PushAkaButton, but with four slots: a fifth press clears all values
	/// and markers and sets KinkoNum to 0.
	/// </summary>
	public void PushKinkoButton (int a) {		
		PushPuzzleButtonSound();
		KinkoNum++;
		if (KinkoNum < 5) {
			KinkoButton [KinkoNum - 1] = a;
			KinkoButtonObj [KinkoNum - 1].SetActive (true);
		}else{
			for (int i=0;i<KinkoButton.Length;i++) {
				KinkoButton [i] = 0;
				KinkoButtonObj [i].SetActive (false);
			}
			KinkoNum = 0;
		}
	}
	/// <summary>
	/// Needs exactly four entries, each equal to 10. Success closes panel 7, the same index the
	/// Maru check closes, and calls SetChangeRoom(32).
	/// </summary>
	public void PushKinkoOKButton() {
		if (KinkoNum == 4) {
			if (KinkoButton [0] == 10 && KinkoButton [1] == 10 && KinkoButton [2] == 10 && KinkoButton [3] == 10) {
				PanelObj [7].SetActive (false);
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom (32);
				LinkGuiManager.isMove = true;
				PushPuzzleOkOpenSound ();

				SetImageRayCast(true);
			} else {
				PushPuzzleOkSound ();
			}
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Kago dials wrap at KagoSpriteA.Length, which must be at least 7 for the answer's 6 on the
	/// second dial.
	/// </summary>
	public void PushKagoButton(int a) {
		PushPuzzleButtonSound();
		Kago [a]++;
		if (Kago [a] == KagoSpriteA.Length) {
			Kago [a] = 0;
		}
		if (a == 0) {
			KagoImage[a].GetComponent<Image>().sprite = KagoSpriteA[Kago [a]];
		}else if (a == 1) {
			KagoImage[a].GetComponent<Image>().sprite = KagoSpriteB[Kago [a]];
		}else if (a == 2) {
			KagoImage[a].GetComponent<Image>().sprite = KagoSpriteC[Kago [a]];
		}
	}
	/// <summary>
	/// The answer 3, 6, 1 closes panel 6 and calls SetChangeRoom(28).
	/// </summary>
	public void PushKagoOKButton() {
		if (Kago [0] == 3 && Kago [1] == 6 && Kago [2] == 1) {
			PanelObj [6].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (28);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// School dials wrap at SchoolSpriteA.Length, which must be at least 6 for the answer's 5.
	/// </summary>
	public void PushSchoolButton(int a) {
		PushPuzzleButtonSound();
		School [a]++;
		if (School [a] == SchoolSpriteA.Length) {
			School [a] = 0;
		}
		if (a == 0) {
			SchoolImage[a].GetComponent<Image>().sprite = SchoolSpriteA[School [a]];
		}else if (a == 1) {
			SchoolImage[a].GetComponent<Image>().sprite = SchoolSpriteB[School [a]];
		}else if (a == 2) {
			SchoolImage[a].GetComponent<Image>().sprite = SchoolSpriteC[School [a]];
		}else if (a == 3) {
			SchoolImage[a].GetComponent<Image>().sprite = SchoolSpriteD[School [a]];
		}
	}
	/// <summary>
	/// The answer 4, 5, 1, 3 closes panel 5 and calls SetChangeRoom(27).
	/// </summary>
	public void PushSchoolOKButton() {
		if (School [0] == 4 && School [1] == 5 && School [2] == 1 && School [3] == 3) {
			PanelObj [5].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (27);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Tansu dials wrap at TansuSpriteA.Length, which must be at least 10 for the answer's 9.
	/// </summary>
	public void PushTansuButton(int a) {
		PushPuzzleButtonSound();
		Tansu [a]++;
		if (Tansu [a] == TansuSpriteA.Length) {
			Tansu [a] = 0;
		}
		if (a == 0) {
			TansuImage[a].GetComponent<Image>().sprite = TansuSpriteA[Tansu [a]];
		}else if (a == 1) {
			TansuImage[a].GetComponent<Image>().sprite = TansuSpriteB[Tansu [a]];
		}else if (a == 2) {
			TansuImage[a].GetComponent<Image>().sprite = TansuSpriteC[Tansu [a]];
		}
	}
	/// <summary>
	/// The answer 9, 0, 2 closes panel 4 and calls SetChangeRoom(19).
	/// </summary>
	public void PushTansuOKButton() {
		if (Tansu [0] == 9 && Tansu [1] == 0 && Tansu [2] == 2) {
			PanelObj [4].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (19);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Twelve Hat dials, each with its own sprite array (A to L) but all wrapping at
	/// HatSpriteA.Length. The answer uses only 0 and 1, so two sprites make each press a toggle.
	/// </summary>
	public void PushHatButton(int a) {
		PushPuzzleButtonSound();
		Hat [a]++;
		if (Hat [a] == HatSpriteA.Length) {
			Hat [a] = 0;
		}
		if (a == 0) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteA[Hat [a]];
		}else if (a == 1) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteB[Hat [a]];
		}else if (a == 2) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteC[Hat [a]];
		}else if (a == 3) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteD[Hat [a]];
		}else if (a == 4) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteE[Hat [a]];
		}else if (a == 5) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteF[Hat [a]];
		}else if (a == 6) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteG[Hat [a]];
		}else if (a == 7) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteH[Hat [a]];
		}else if (a == 8) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteI[Hat [a]];
		}else if (a == 9) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteJ[Hat [a]];
		}else if (a == 10) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteK[Hat [a]];
		}else if (a == 11) {
			HatImage[a].GetComponent<Image>().sprite = HatSpriteL[Hat [a]];
		}
	}
	/// <summary>
	/// The on/off pattern 0, 0, 1, 1, 0, 0, 1, 0, 1, 0, 0, 1 closes panel 3 and calls
	/// SetChangeRoom(11).
	/// </summary>
	public void PushHatOKButton() {
		if (Hat [0] == 0 && Hat [1] == 0 && Hat [2] == 1 &&
			Hat [3] == 1 && Hat [4] == 0 && Hat [5] == 0 &&
			Hat [6] == 1 && Hat [7] == 0 && Hat [8] == 1 &&
			Hat [9] == 0 && Hat [10] == 0 && Hat [11] == 1) {
			PanelObj [3].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (11);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Both Tokei dials wrap at TokeiSpriteA.Length. The answer's 7 on the second dial therefore
	/// needs at least eight sprites in A as well as in B.
	/// </summary>
	public void PushTokeiButton(int a) {
		PushPuzzleButtonSound();
		Tokei [a]++;
		if (Tokei [a] == TokeiSpriteA.Length) {
			Tokei [a] = 0;
		}
		if (a == 0) {
			TokeiImage[a].GetComponent<Image>().sprite = TokeiSpriteA[Tokei [a]];
		}else if (a == 1) {
			TokeiImage[a].GetComponent<Image>().sprite = TokeiSpriteB[Tokei [a]];
		}
	}
	/// <summary>
	/// The answer 2, 7 closes panel 2 and calls SetChangeRoom(10).
	/// </summary>
	public void PushTokeiOKButton() {
		if (Tokei [0] == 2 && Tokei [1] == 7) {
			PanelObj [2].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (10);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}


	/// <summary>
	/// Tukue dials wrap at TukueSpriteA.Length, which must be at least 5 for the answer's 4.
	/// </summary>
	public void PushTukueButton(int a) {
		PushPuzzleButtonSound();
		Tukue [a]++;
		if (Tukue [a] == TukueSpriteA.Length) {
			Tukue [a] = 0;
		}
		if (a == 0) {
			TukueImage[a].GetComponent<Image>().sprite = TukueSpriteA[Tukue [a]];
		}else if (a == 1) {
			TukueImage[a].GetComponent<Image>().sprite = TukueSpriteB[Tukue [a]];
		}else if (a == 2) {
			TukueImage[a].GetComponent<Image>().sprite = TukueSpriteC[Tukue [a]];
		}else if (a == 3) {
			TukueImage[a].GetComponent<Image>().sprite = TukueSpriteD[Tukue [a]];
		}
	}
	/// <summary>
	/// The answer 4, 4, 3, 2 closes panel 1 and calls SetChangeRoom(4).
	/// </summary>
	public void PushTukueOKButton() {
		if (Tukue [0] == 4 && Tukue [1] == 4 && Tukue [2] == 3 && Tukue [3] == 2) {
			PanelObj [1].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (4);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Sets raycastTarget to a on the Image of every direct child of
	/// LinkGuiManager.RoomUIObj[NazoFlag[0]]; foreach over a Transform visits only immediate
	/// children, so grandchildren are untouched. With false, those images are ignored by UI pointer
	/// raycasts; the success paths pass true.
	/// </summary>
	public void SetImageRayCast(bool a) {
		foreach (Transform child in LinkGuiManager.RoomUIObj [LinkChangeRoom.NazoFlag [0]].transform) {
			// A missing component compares as false in Unity, so children without an Image are
			// skipped.
			if(child.gameObject.GetComponent<Image>())
			{
				child.gameObject.GetComponent<Image>().raycastTarget = a;
			}
		}

	}


	/// <summary>
	/// Tulip dials wrap at TulipSpriteA.Length, which must be at least 5 for the answer's 4.
	/// </summary>
	public void PushTulipButton(int a) {
		PushPuzzleButtonSound();
		Tulip [a]++;
		if (Tulip [a] == TulipSpriteA.Length) {
			Tulip [a] = 0;
		}
		if (a == 0) {
			TulipImage[a].GetComponent<Image>().sprite = TulipSpriteA[Tulip [a]];
		}else if (a == 1) {
			TulipImage[a].GetComponent<Image>().sprite = TulipSpriteB[Tulip [a]];
		}else if (a == 2) {
			TulipImage[a].GetComponent<Image>().sprite = TulipSpriteC[Tulip [a]];
		}
	}
	/// <summary>
	/// The answer 3, 4, 1 closes panel 0 and calls SetChangeRoom(3).
	/// </summary>
	public void PushTulipOKButton() {
		if (Tulip [0] == 3 && Tulip [1] == 4 && Tulip [2] == 1) {
			PanelObj [0].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (3);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Same five-slot sequence entry as PushAkaButton: the sixth press clears all values and
	/// markers and sets CoffeeNum to 0.
	/// </summary>
	public void PushCoffeeButton (int a) {		
		PushPuzzleButtonSound();
		CoffeeNum++;
		if (CoffeeNum < 6) {
			CoffeeButton [CoffeeNum - 1] = a;
			CoffeeButtonObj [CoffeeNum - 1].SetActive (true);
		}else{
			for (int i=0;i<CoffeeButton.Length;i++) {
				CoffeeButton [i] = 0;
				CoffeeButtonObj [i].SetActive (false);
			}
			CoffeeNum = 0;
		}
	}
	/// <summary>
	/// Needs exactly five entries, 1, 1, 2, 5, 5. Success closes panel 6 and calls
	/// SetChangeRoom(47).
	/// </summary>
	public void PushCoffeeOKButton() {
		if (CoffeeNum == 5) {
			if (CoffeeButton [0] == 1 && CoffeeButton [1] == 1 && CoffeeButton [2] == 2 && CoffeeButton [3] == 5 && CoffeeButton [4] == 5) {
				PanelObj [6].SetActive (false);
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom (47);
				LinkGuiManager.isMove = true;
				PushPuzzleOkOpenSound ();

				SetImageRayCast(true);
			} else {
				PushPuzzleOkSound ();
			}
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Each press flips the activeSelf of one jar image. That flag is the puzzle state, so it
	/// persists while the panel is hidden.
	/// </summary>
	public void JarButton(int a) {
		PushPuzzleButtonSound();
		if (JarImage [a].activeSelf) {
			JarImage [a].SetActive (false);
		} else {
			JarImage [a].SetActive (true);
		}
	}
	/// <summary>
	/// Solved when jars 0, 2 and 5 are shown and 1, 3, 4, 6 and 7 are hidden. Success closes panel
	/// 5 and calls SetChangeRoom(45).
	/// </summary>
	public void JarOKButton() {
		if (JarImage [0].activeSelf && !JarImage [1].activeSelf && JarImage [2].activeSelf &&
			!JarImage [3].activeSelf && !JarImage [4].activeSelf && JarImage [5].activeSelf &&
			!JarImage [6].activeSelf && !JarImage [7].activeSelf) {
			PanelObj [5].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (45);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// NabeLock dials wrap at NabeLockSpriteA.Length, which must be at least 4 for the answer's 3.
	/// </summary>
	public void PushNabeLockButton(int a) {
		PushPuzzleButtonSound();
		NabeLock [a]++;
		if (NabeLock [a] == NabeLockSpriteA.Length) {
			NabeLock [a] = 0;
		}
		if (a == 0) {
			NabeLockImage[a].GetComponent<Image>().sprite = NabeLockSpriteA[NabeLock [a]];
		}else if (a == 1) {
			NabeLockImage[a].GetComponent<Image>().sprite = NabeLockSpriteB[NabeLock [a]];
		}else if (a == 2) {
			NabeLockImage [a].GetComponent<Image>().sprite = NabeLockSpriteC[NabeLock [a]];
		}
	}
	/// <summary>
	/// The answer 1, 2, 3 closes panel 4 and calls SetChangeRoom(27).
	/// </summary>
	public void PushNabeLockOKButton() {
		if (NabeLock [0] == 1 && NabeLock [1] == 2 && NabeLock [2] == 3) {
			PanelObj [4].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (27);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Hiki dials wrap at HikiSpriteA.Length, which must be at least 8 for the answer's 7.
	/// </summary>
	public void PushHikiButton(int a) {
		PushPuzzleButtonSound();
		Hiki [a]++;
		if (Hiki [a] == HikiSpriteA.Length) {
			Hiki [a] = 0;
		}
		if (a == 0) {
			HikiImage[a].GetComponent<Image>().sprite = HikiSpriteA[Hiki [a]];
		}else if (a == 1) {
			HikiImage[a].GetComponent<Image>().sprite = HikiSpriteB[Hiki [a]];
		}else if (a == 2) {
			HikiImage[a].GetComponent<Image>().sprite = HikiSpriteC[Hiki [a]];
		}else if (a == 3) {
			HikiImage[a].GetComponent<Image>().sprite = HikiSpriteD[Hiki [a]];
		}
	}
	/// <summary>
	/// The answer 1, 5, 7, 3 closes panel 3 and calls SetChangeRoom(13).
	/// </summary>
	public void PushHikiOKButton() {
		if (Hiki [0] == 1 && Hiki [1] == 5 && Hiki [2] == 7 && Hiki [3] == 3) {
			PanelObj [3].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (13);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Six-slot sequence entry: presses one to six are recorded in order with a marker each, and
	/// the seventh clears everything and sets PushKeyNum to 0.
	/// </summary>
	public void PushPushKeyButton (int a) {	
		PushPuzzleButtonSound();	
		PushKeyNum++;
		if (PushKeyNum < 7) {
			PushKeyButton [PushKeyNum - 1] = a;
			PushKeyButtonObj [PushKeyNum - 1].SetActive (true);
		}else{
			for (int i=0;i<PushKeyButton.Length;i++) {
				PushKeyButton [i] = 0;
				PushKeyButtonObj [i].SetActive (false);
			}
			PushKeyNum = 0;
		}
	}
	/// <summary>
	/// Needs exactly six entries, 10, 1, 8, 3, 0, 10. Success closes panel 2 and calls
	/// SetChangeRoom(10).
	/// </summary>
	public void PushPushKeyOKButton() {
		if (PushKeyNum == 6) {
			if (PushKeyButton [0] == 10 && PushKeyButton [1] == 1 && 
				PushKeyButton [2] == 8 && PushKeyButton [3] == 3 && PushKeyButton [4] == 0 && PushKeyButton [5] == 10) {
				PanelObj [2].SetActive (false);
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom (10);
				LinkGuiManager.isMove = true;
				PushPuzzleOkOpenSound ();

				SetImageRayCast(true);
			} else {
				PushPuzzleOkSound ();
			}
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Five Hikidashi dials wrap at HikidashiSpriteA.Length, which must be at least 6 for the
	/// answer's 5.
	/// </summary>
	public void PushHikidashiButton(int a) {
		PushPuzzleButtonSound();
		Hikidashi [a]++;
		if (Hikidashi [a] == HikidashiSpriteA.Length) {
			Hikidashi [a] = 0;
		}
		if (a == 0) {
			HikidashiImage [a].GetComponent<Image>().sprite = HikidashiSpriteA[Hikidashi [a]];
		}else if (a == 1) {
			HikidashiImage [a].GetComponent<Image>().sprite = HikidashiSpriteB[Hikidashi [a]];
		}else if (a == 2) {
			HikidashiImage [a].GetComponent<Image>().sprite = HikidashiSpriteC[Hikidashi [a]];
		}else if (a == 3) {
			HikidashiImage [a].GetComponent<Image>().sprite = HikidashiSpriteD[Hikidashi [a]];
		}else if (a == 4) {
			HikidashiImage [a].GetComponent<Image>().sprite = HikidashiSpriteE[Hikidashi [a]];
		}
	}
	/// <summary>
	/// The answer 2, 1, 3, 4, 5 closes panel 1 and calls SetChangeRoom(6).
	/// </summary>
	public void PushHikidashiOKButton() {
		if (Hikidashi [0] == 2 && Hikidashi [1] == 1 && Hikidashi [2] == 3 && Hikidashi [3] == 4 && Hikidashi [4] == 5) {
			PanelObj [1].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (6);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Toaster dials wrap at ToasterSpriteA.Length, which must be at least 5 for the answer's 4.
	/// </summary>
	public void PushToasterButton(int a) {
		PushPuzzleButtonSound();
		Toaster [a]++;
		if (Toaster [a] == ToasterSpriteA.Length) {
			Toaster [a] = 0;
		}
		if (a == 0) {
			ToasterImage [a].GetComponent<Image>().sprite = ToasterSpriteA[Toaster [a]];
		}else if (a == 1) {
			ToasterImage [a].GetComponent<Image>().sprite = ToasterSpriteB[Toaster [a]];
		}else if (a == 2) {
			ToasterImage [a].GetComponent<Image>().sprite = ToasterSpriteC[Toaster [a]];
		}else if (a == 3) {
			ToasterImage [a].GetComponent<Image>().sprite = ToasterSpriteD[Toaster [a]];
		}
	}
	/// <summary>
	/// The answer 2, 4, 1, 3 closes panel 0 and calls SetChangeRoom(3).
	/// </summary>
	public void PushToasterOKButton() {
		if (Toaster [0] == 2 && Toaster [1] == 4 && Toaster [2] == 1 && Toaster [3] == 3) {
			PanelObj [0].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (3);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// BasketOpen dials wrap at BasketOpenSpriteA.Length, which must be at least 10 for the
	/// answer's 9.
	/// </summary>
	public void PushBasketOpenButton(int a) {
		PushPuzzleButtonSound();
		BasketOpen [a]++;
		if (BasketOpen [a] == BasketOpenSpriteA.Length) {
			BasketOpen [a] = 0;
		}
		if (a == 0) {
			BasketOpenImage [a].GetComponent<Image>().sprite = BasketOpenSpriteA[BasketOpen [a]];
		}else if (a == 1) {
			BasketOpenImage [a].GetComponent<Image>().sprite = BasketOpenSpriteB[BasketOpen [a]];
		}else if (a == 2) {
			BasketOpenImage [a].GetComponent<Image>().sprite = BasketOpenSpriteC[BasketOpen [a]];
		}
	}
	/// <summary>
	/// The answer 1, 9, 2 closes panel 3 and calls SetChangeRoom(15).
	/// </summary>
	public void PushBasketOpenOKButton() {
		if (BasketOpen [0] == 1 && BasketOpen [1] == 9 && BasketOpen [2] == 2) {
			PanelObj [3].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (15);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Unlike most dials, all ShowerOpen dials share ShowerOpenSprite, and the sprite is set on the
	/// button object itself rather than on a separate image.
	/// </summary>
	public void PushShowerOpenButton(int a) {
		PushPuzzleButtonSound();
		ShowerOpen [a]++;
		if (ShowerOpen [a] == ShowerOpenSprite.Length) {
			ShowerOpen [a] = 0;
		}
		ShowerOpenButton [a].GetComponent<Image>().sprite = ShowerOpenSprite [ShowerOpen [a]];
	}
	/// <summary>
	/// The answer 1, 5, 4, 2, 3 needs at least six shared sprites. Success closes panel 2 and calls
	/// SetChangeRoom(3).
	/// </summary>
	public void PushShowerOpenOKButton() {
		if (ShowerOpen [0] == 1 && ShowerOpen [1] == 5 && ShowerOpen [2] == 4 && ShowerOpen [3] == 2 && ShowerOpen [4] == 3) {
			PanelObj [2].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (3);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);

		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Works like PushShowerOpenButton: one shared sprite array, drawn on the button itself.
	/// </summary>
	public void PushNightTableButton(int a) {
		PushPuzzleButtonSound();
		NightTable [a]++;
		if (NightTable [a] == NightTableSprite.Length) {
			NightTable [a] = 0;
		}
		NightTableButton [a].GetComponent<Image>().sprite = NightTableSprite [NightTable [a]];
	}
	/// <summary>
	/// The answer 1, 4, 4, 5 needs at least six shared sprites. Success closes panel 1 and calls
	/// SetChangeRoom(10).
	/// </summary>
	public void PushNightTableOKButton() {
		if (NightTable [0] == 1 && NightTable [1] == 4 && NightTable [2] == 4 && NightTable [3] == 5) {
			PanelObj [1].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (10);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Each KyoudaiR dial draws from its own sprite array but wraps at KyoudaiRASprite.Length. The
	/// image shown is the button's own Image.
	/// </summary>
	public void PushKyoudaiRButton(int a) {
		PushPuzzleButtonSound();
		KyoudaiR[a]++;
		if (KyoudaiR [a] == KyoudaiRASprite.Length) {
			KyoudaiR [a] = 0;
		}
		if (a == 0) {
			KyoudaiRButton[a].GetComponent<Image>().sprite = KyoudaiRASprite[KyoudaiR[a]];
		}else if (a == 1) {
			KyoudaiRButton[a].GetComponent<Image>().sprite = KyoudaiRBSprite[KyoudaiR[a]];
		}else if (a == 2) {
			KyoudaiRButton[a].GetComponent<Image>().sprite = KyoudaiRCSprite[KyoudaiR[a]];
		}else if (a == 3) {
			KyoudaiRButton[a].GetComponent<Image>().sprite = KyoudaiRDSprite[KyoudaiR[a]];
		}
	}
	/// <summary>
	/// The answer 0, 2, 3, 1 closes panel 0 and calls SetChangeRoom(9).
	/// </summary>
	public void PushKyoudaiROKButton() {
		if (KyoudaiR [0] == 0 && KyoudaiR [1] == 2 && KyoudaiR [2] == 3 && KyoudaiR [3] == 1) {
			PanelObj [0].SetActive (false);
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (9);
			LinkGuiManager.isMove = true;
			PushPuzzleOkOpenSound ();

			SetImageRayCast(true);
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Ignores presses while a gacha run is in progress, then accepts a press only if one of items
	/// 3, 5, 7, 9 or 20 is held in LinkItemBox. With none of them held, nothing changes and no
	/// sound plays.
	/// </summary>
	public void PushGachaCoinButton() {
		if (isGachaPlay == true) {
			return;
		}
			
		if (LinkItemBox.ItemFlag[ 3] == 1 || LinkItemBox.ItemFlag[ 5] == 1 ||
			LinkItemBox.ItemFlag[ 7] == 1 || LinkItemBox.ItemFlag[ 9] == 1 || LinkItemBox.ItemFlag[20] == 1) {
			// Both flags are set before the coroutine starts. isGachaPlay blocks further coins,
			// and clearing isMove makes the in-room handlers that check it return early.
			isGachaPlay = true;
			LinkGuiManager.isMove = false;
			// Each later test overwrites a, so when several coins are held the last match wins, in
			// the order 3, 5, 7, 9, 20. Example: holding items 5 and 9 gives a = 9, and item 5
			// stays for the next play. The starting 3 is only a default, since the outer test
			// guarantees a match.
			int a = 3;
			if (LinkItemBox.ItemFlag [3] == 1) {
				a = 3;
			}
			if (LinkItemBox.ItemFlag [5] == 1) {
				a = 5;
			}
			if (LinkItemBox.ItemFlag [7] == 1) {
				a = 7;
			}
			if (LinkItemBox.ItemFlag [9] == 1) {
				a = 9;
			}
			if (LinkItemBox.ItemFlag [20] == 1) {
				a = 20;
			}

			// The coin is removed at once, before any animation; its reward arrives about 5.2
			// seconds later in the coroutine.
			LinkItemBox.DelItemBox (a);
			StartCoroutine (CoPushGachaCoinButton(a));
		}
	}
	/// <summary>
	/// Runs for 7.2 seconds in all. It waits 0.5 s to the coin sound, then 0.7 s more before the
	/// coin hides and the Gacha animation restarts. It waits 2 s to the Window50 swap, 2 s to the
	/// reward, and 2 s more before restoring the rest state and clearing isGachaPlay.
	/// </summary>
	IEnumerator CoPushGachaCoinButton(int a) {
		GachaCoinObj.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		GachaCoinSound ();
		yield return new WaitForSeconds (0.5f);

		yield return new  WaitForSeconds(0.2f);
		GachaCoinObj.SetActive (false);

		// Playing at normalized time 0 restarts the Gacha state from its first frame even if it is
		// already playing. The child named Gacha must exist under GachaRootObj.
		GachaRootObj.transform.Find ("Gacha").gameObject.GetComponent<Animator> ().Play ("Gacha", -1, 0.0f);
		GachaKaitenSound ();

		yield return new  WaitForSeconds(2.0f);
		GachaMat.mainTexture = Window50;
		GachaWindowMat.mainTexture = Window50;
		GachaCoinIreruObjA.SetActive (false);
		GachaCoinIreruObjB.SetActive (true);

		yield return new WaitForSeconds (2.0f);
		// Reward mapping: coin 3 gives item 11, 5 gives 12, 7 gives 13, 9 gives 14 and 20 gives
		// 21. Any other a would keep the default 11.
		int item = 11;
		if (a == 3) {
			item = 11;
		}
		if (a == 5) {
			item = 12;
		}
		if (a == 7) {
			item = 13;
		}
		if (a == 9) {
			item = 14;
		}
		if (a == 20) {
			item = 21;
		}
		LinkItemBox.GetItem (item);

		yield return new WaitForSeconds (2.0f);
		GachaMat.mainTexture = Window100;
		GachaWindowMat.mainTexture = Window100;
		GachaCoinIreruObjA.SetActive (true);
		GachaCoinIreruObjB.SetActive (false);

		// Cleared only at the very end, so the next coin is accepted once the rest textures and
		// slot visuals are back.
		isGachaPlay = false;
	}

	/// <summary>
	/// Four flowers under RoomObj[1] each cycle through five states on their own button: none of
	/// their four children shown, then the base child, then (1), (2), (3), and back to none.
	/// Nothing happens while isMove is false or once NazoFlag[12] is 1. The arrangement is checked
	/// after every press rather than on an OK button.
	/// </summary>
	public void PushFlowButton(int a) {
		if (LinkGuiManager.isMove == false) {
			return;
		}
		if (LinkChangeRoom.NazoFlag [12] == 1) {
			return;
		}
		//フラッシュライトフラワー
		if (a == 0) {
			// The all-off test comes first, so an untouched flower starts at its base child. Each
			// later branch assumes exactly one child is active, which the cycle itself maintains.
			if (LinkGuiManager.RoomObj [1].transform.Find ("J").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [1].transform.Find ("J (1)").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [1].transform.Find ("J (2)").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [1].transform.Find ("J (3)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("J").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("J").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("J").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("J (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("J (1)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("J (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("J (2)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("J (2)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("J (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("J (3)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("J (3)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("J (3)").gameObject.SetActive (false);
			}
		}

		//コンボイフラワー
		if (a == 1) {
			if (LinkGuiManager.RoomObj [1].transform.Find ("K").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("K (1)").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("K (2)").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("K (3)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("K").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("K").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("K").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("K (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("K (1)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("K (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("K (2)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("K (2)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("K (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("K (3)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("K (3)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("K (3)").gameObject.SetActive (false);
			}
		}

		//ライトフラワー
		if (a == 2) {
			if (LinkGuiManager.RoomObj [1].transform.Find ("L").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("L (1)").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("L (2)").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("L (3)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("L").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("L").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("L").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("L (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("L (1)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("L (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("L (2)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("L (2)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("L (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("L (3)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("L (3)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("L (3)").gameObject.SetActive (false);
			}
		}

		//テーパーフラワー
		if (a == 3) {
			if (LinkGuiManager.RoomObj [1].transform.Find ("M").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("M (1)").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("M (2)").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("M (3)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("M").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("M").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("M").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("M (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("M (1)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("M (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("M (2)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("M (2)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("M (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("M (3)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("M (3)").gameObject.activeSelf) {
				LinkGuiManager.RoomObj [1].transform.Find ("M (3)").gameObject.SetActive (false);
			}
		}


		// Winning arrangement: J at (3), K at (1), L at its base child and M at (2), which is 4,
		// 2, 1 and 3 presses from all-off. Success calls SetChangeRoom(12) without closing a panel
		// or touching isMove; otherwise the plain button sound plays.
		if (LinkGuiManager.RoomObj [1].transform.Find ("J (3)").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [1].transform.Find ("K (1)").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [1].transform.Find ("L").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [1].transform.Find ("M (2)").gameObject.activeSelf == true
		) {
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (12);
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleButtonSound ();
		}
	}

	/// <summary>
	/// Four colour groups under RoomObj[1], each with a base child and a (1) child, cycle through
	/// three states: nothing, base only, base plus (1), then back to nothing. Button a picks the
	/// group in reverse letter order: 0 drives F, 1 E, 2 D, 3 C. It is blocked while isMove is
	/// false or NazoFlag[6] is 1.
	/// </summary>
	public void PushHanaButton(int a) {
		if (LinkGuiManager.isMove == false) {
			return;
		}
		if (LinkChangeRoom.NazoFlag [6] == 1) {
			return;
		}
		//青
		if (a == 3) {
			if (LinkGuiManager.RoomObj [1].transform.Find ("C").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [1].transform.Find ("C (1)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("C").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("C").gameObject.activeSelf == true &&
			           LinkGuiManager.RoomObj [1].transform.Find ("C (1)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("C (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("C (1)").gameObject.activeSelf == true &&
			           LinkGuiManager.RoomObj [1].transform.Find ("C").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [1].transform.Find ("C").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("C (1)").gameObject.SetActive (false);
			}
		}

		//黄色
		if (a == 2) {
			if (LinkGuiManager.RoomObj [1].transform.Find ("D").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [1].transform.Find ("D (1)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("D").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("D").gameObject.activeSelf == true &&
			           LinkGuiManager.RoomObj [1].transform.Find ("D (1)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("D (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("D (1)").gameObject.activeSelf == true &&
				LinkGuiManager.RoomObj [1].transform.Find ("D").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [1].transform.Find ("D").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("D (1)").gameObject.SetActive (false);
			}
		}

		//赤
		if (a == 1) {
			if (LinkGuiManager.RoomObj [1].transform.Find ("E").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [1].transform.Find ("E (1)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("E").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("E").gameObject.activeSelf == true &&
				LinkGuiManager.RoomObj [1].transform.Find ("E (1)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("E (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("E (1)").gameObject.activeSelf == true &&
				LinkGuiManager.RoomObj [1].transform.Find ("E").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [1].transform.Find ("E").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("E (1)").gameObject.SetActive (false);
			}
		}

		//緑
		if (a == 0) {
			if (LinkGuiManager.RoomObj [1].transform.Find ("F").gameObject.activeSelf == false &&
				LinkGuiManager.RoomObj [1].transform.Find ("F (1)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("F").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("F").gameObject.activeSelf == true &&
				LinkGuiManager.RoomObj [1].transform.Find ("F (1)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [1].transform.Find ("F (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [1].transform.Find ("F (1)").gameObject.activeSelf == true &&
				LinkGuiManager.RoomObj [1].transform.Find ("F").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [1].transform.Find ("F").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [1].transform.Find ("F (1)").gameObject.SetActive (false);
			}
		}

		// Solved when C shows both children and D, E and F each show only their base child. From
		// empty, that is 2, 1, 1 and 1 presses. Success calls SetChangeRoom(6).
		if (LinkGuiManager.RoomObj [1].transform.Find ("C").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [1].transform.Find ("C (1)").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [1].transform.Find ("D").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [1].transform.Find ("D (1)").gameObject.activeSelf == false &&
			LinkGuiManager.RoomObj [1].transform.Find ("E").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [1].transform.Find ("E (1)").gameObject.activeSelf == false &&
			LinkGuiManager.RoomObj [1].transform.Find ("F").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [1].transform.Find ("F (1)").gameObject.activeSelf == false

		) {
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (6);
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleButtonSound ();
		}

	}

	/// <summary>
	/// Three groups, each with a five-state cycle through children B, C, D and E (suffixed (1) and
	/// (2) for groups 1 and 2), as in PushFlowButton. Every change is applied under both RoomObj[6]
	/// and RoomObj[3], so the two rooms show the same state, but only RoomObj[6] is read to choose
	/// the next step. It is blocked while isMove is false or NazoFlag[1] is 1.
	/// </summary>
	public void PushIroButton(int a) {
		if (LinkGuiManager.isMove == false) {
			return;
		}
		if (LinkChangeRoom.NazoFlag [1] == 1) {
			return;
		}
		//赤、黒
		if (a == 0) {
			if (LinkGuiManager.RoomObj [6].transform.Find ("B").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [6].transform.Find ("C").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [6].transform.Find ("D").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [6].transform.Find ("E").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [6].transform.Find ("B").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("B").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("B").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("B").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [6].transform.Find ("C").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("B").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("C").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("C").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("C").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [6].transform.Find ("D").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("C").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("D").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("D").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("D").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [6].transform.Find ("E").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("D").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("E").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("E").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("E").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("E").gameObject.SetActive (false);
			}
		}

		//緑
		if (a == 1) {
			if (LinkGuiManager.RoomObj [6].transform.Find ("B (1)").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [6].transform.Find ("C (1)").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [6].transform.Find ("D (1)").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [6].transform.Find ("E (1)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [6].transform.Find ("B (1)").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("B (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("B (1)").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("B (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [6].transform.Find ("C (1)").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("B (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("C (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("C (1)").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("C (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [6].transform.Find ("D (1)").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("C (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("D (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("D (1)").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("D (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [6].transform.Find ("E (1)").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("D (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("E (1)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("E (1)").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("E (1)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("E (1)").gameObject.SetActive (false);
			}
		}

		//青
		if (a == 2) {
			if (LinkGuiManager.RoomObj [6].transform.Find ("B (2)").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [6].transform.Find ("C (2)").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [6].transform.Find ("D (2)").gameObject.activeSelf == false &&
			    LinkGuiManager.RoomObj [6].transform.Find ("E (2)").gameObject.activeSelf == false) {
				LinkGuiManager.RoomObj [6].transform.Find ("B (2)").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("B (2)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("B (2)").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("B (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [6].transform.Find ("C (2)").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("B (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("C (2)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("C (2)").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("C (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [6].transform.Find ("D (2)").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("C (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("D (2)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("D (2)").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("D (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [6].transform.Find ("E (2)").gameObject.SetActive (true);
				LinkGuiManager.RoomObj [3].transform.Find ("D (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("E (2)").gameObject.SetActive (true);
			} else if (LinkGuiManager.RoomObj [6].transform.Find ("E (2)").gameObject.activeSelf == true) {
				LinkGuiManager.RoomObj [6].transform.Find ("E (2)").gameObject.SetActive (false);
				LinkGuiManager.RoomObj [3].transform.Find ("E (2)").gameObject.SetActive (false);
			}
		}

		// Solved when group 0 is at E (4 presses), group 1 at C (1) (2 presses) and group 2 fully
		// off, whether never pressed or cycled back after 5 presses. Success calls
		// SetChangeRoom(1).
		if (LinkGuiManager.RoomObj [6].transform.Find ("E").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [6].transform.Find ("C (1)").gameObject.activeSelf == true &&
			LinkGuiManager.RoomObj [6].transform.Find ("B (2)").gameObject.activeSelf == false &&
			LinkGuiManager.RoomObj [6].transform.Find ("C (2)").gameObject.activeSelf == false &&
			LinkGuiManager.RoomObj [6].transform.Find ("D (2)").gameObject.activeSelf == false &&
			LinkGuiManager.RoomObj [6].transform.Find ("E (2)").gameObject.activeSelf == false 

		) {
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (1);
			PushPuzzleOkOpenSound ();
		} else {
			PushPuzzleButtonSound ();
		}
	}


	/// <summary>
	/// After half a second, shows child B of RoomObj[47] and child -31 of RoomUIObj[47]. Both names
	/// must exist there, or Find returns null and the access fails.
	/// </summary>
	IEnumerator CoPushKabeButtonButton() {
		yield return new WaitForSeconds (0.5f);
			
		LinkGuiManager.RoomObj[47].transform.Find("B").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj [47].transform.Find("-31").gameObject.SetActive(true);

	}
		

	/// <summary>
	/// The string n names one of eleven children, "0" to "10", under RoomObj[2], and must parse as
	/// an integer. A press toggles that child, but a child cannot be turned on once six are already
	/// on, so at most six are active. The handler needs isMove true and item 2 held in LinkItemBox.
	/// </summary>
	public void PushApple (string n) {	
		if (LinkGuiManager.isMove == false) {
			return;
		}
		if (LinkItemBox.ItemFlag [2] != 1) {
			return;
		}
		//押されたリンゴ
		int a = int.Parse(n);

		// RedNum starts as the count of active children before this press and is then adjusted by
		// the toggle, so afterwards it equals the number now active.
		int RedNum = 0;

		//リンゴの赤い数
		for (int i = 0; i < 11; i++) {
			string childName = "" + i;
			if (LinkGuiManager.RoomObj [2].transform.Find (childName).gameObject.activeSelf) {
				RedNum++;
			}
		}

		//リンゴ置く
		if (LinkGuiManager.RoomObj [2].transform.Find (n).gameObject.activeSelf == false) {
			// Pressing an inactive child while six are active changes nothing. RedNum stays 6, so
			// the check below runs again on the same set.
			if (RedNum < 6) {
				LinkGuiManager.RoomObj [2].transform.Find (n).gameObject.SetActive (true);
				RedNum++;
			}
		} else {
			LinkGuiManager.RoomObj [2].transform.Find (n).gameObject.SetActive (false);
			RedNum--;
		}
		int itemSlot = 0;
		// Finds the inventory slot that holds item 2. If none is found, itemSlot stays 0 and the
		// first slot's sprite is changed instead.
		for (int i = 0; i < LinkItemBox.BoxItemNum.Length; i++) {
			if (LinkItemBox.BoxItemNum [i] == 2) {
				itemSlot = i;
				break;
			}
		}
		// The held item's icon reflects the count. AppleItemSprite is indexed by RedNum from 0 to
		// 6, so it needs seven sprites.
		LinkItemBox.ItemBoxObj [itemSlot].transform.Find ("ItemImage").gameObject.GetComponent<Image>().sprite = LinkItemBox.AppleItemSprite[RedNum];

		// Only a full set of six is checked, and the answer is children 0, 3, 4, 6, 8 and 10.
		// Success deletes item 2 and calls SetChangeRoom(10). A wrong set of six only plays the
		// button sound, and the player must turn some children off to try again.
		if (RedNum == 6) {
			if (LinkGuiManager.RoomObj [2].transform.Find ("0").gameObject.activeSelf &&
			    LinkGuiManager.RoomObj [2].transform.Find ("3").gameObject.activeSelf &&
			    LinkGuiManager.RoomObj [2].transform.Find ("4").gameObject.activeSelf &&
			    LinkGuiManager.RoomObj [2].transform.Find ("6").gameObject.activeSelf &&
			    LinkGuiManager.RoomObj [2].transform.Find ("8").gameObject.activeSelf &&
			    LinkGuiManager.RoomObj [2].transform.Find ("10").gameObject.activeSelf
			) {
				LinkItemBox.DelItemBox (2);
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom (10);
				PushPuzzleOkOpenSound ();
			} else {
				PushPuzzleButtonSound();
			}
		} else {
			PushPuzzleButtonSound();
		}

	}

	/// <summary>
	/// Puzzle sound helpers: each passes a fixed number and volume to CameraController.PlaySound.
	/// Button presses use this one, and wrong answers use PushPuzzleOkSound.
	/// </summary>
	public void PushPuzzleButtonSound() {
		LinkCameraController.PlaySound (7, 1.0f);
	}

	public void PushPuzzleOpenSound() {
		LinkCameraController.PlaySound (5, 1.0f);
	}

	public void PushPuzzleCloseSound() {
		LinkCameraController.PlaySound (6, 1.0f);
	}
	public void PushPuzzleOkSound() {
		LinkCameraController.PlaySound (8, 1.0f);
	}
	/// <summary>
	/// Played on every successful solve in this class, including the in-room puzzles and the sweets
	/// puzzle.
	/// </summary>
	public void PushPuzzleOkOpenSound() {
		LinkCameraController.PlaySound (9, 1.0f);
	}
	/// <summary>
	/// Played at half volume when a sweets slot fills without completing the set.
	/// </summary>
	public void PushPuzzleAtehameSound() {
		LinkCameraController.PlaySound (13, 0.5f);
	}
	
	/// <summary>
	/// The gacha helpers use LinkSoundScript rather than the camera controller. The coroutine plays
	/// GachaCoinSound and GachaKaitenSound.
	/// </summary>
	public void GachaCoinSound () {
		LinkSoundScript.PlaySound(16, 1.0f);
	}
	public void GachaKaitenSound () {
		LinkSoundScript.PlaySound(14, 0.5f);
	}
	public void GachaSound () {
		LinkSoundScript.PlaySound(15, 1.0f);
	}
	public void BreakeButaSound () {
		LinkSoundScript.PlaySound(17, 1.0f);
	}
}
