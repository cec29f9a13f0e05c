/*
 * Runs room navigation for a room-based puzzle game. Awake indexes the children of the room sprite
 * root and the UI root into two parallel arrays, so a room's number is its child index. Each
 * button press parses the pressed object's name: a non-negative number switches to that room with
 * a zoom, slide or shrink-out transition, and a negative number is passed as an item or flag
 * action to ChangeRoom and ItemBox. The isMove flag gates all input and is cleared while a
 * transition plays. The current room (NazoFlag[0]), tap count and play time are saved to
 * PlayerPrefs under both a plain key and a "Bak" key.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GuiManager : MonoBehaviour {

	/// <summary>
	/// True while the SetQuitAgain prompt runs; Update checks it so a held Escape key does not
	/// start a second prompt every frame.
	/// </summary>
	private bool isQuit;
	private Coroutine QuitCoroutine;
	public GameObject OuitImageObj;

	public GameObject[] RootRoomObj;
	public GameObject[] RootUIObj;
	public GameObject[] JikkenRoom;
	public GameObject[] JikkenUI;

	public GameObject UIRootObj;
	public GameObject TextUiObj;

	public int RoomNum = 1;
	/// <summary>
	/// Input gate. PushButton, SetRoom and PushModoruButton return early while it is false. Each
	/// transition wrapper clears it, and its coroutine sets it again at the end; the item-box-full
	/// panel and several effect coroutines also hold it false.
	/// </summary>
	public bool isMove;

	public GameObject CanvasObj;
	public GameObject RoomSpriteObj;
	public GameObject PuzzleObj;

	/// <summary>
	/// Filled in Awake from RoomSpriteObj's direct children in hierarchy order, so RoomObj[n] is
	/// the room reached by a button named n.
	/// </summary>
	public GameObject[] RoomObj;
	/// <summary>
	/// Filled from UIRootObj's children. Loops index it with RoomObj.Length, so it must have at
	/// least as many entries as RoomObj.
	/// </summary>
	public GameObject[] RoomUIObj;

	public ChangeRoom LinkChangeRoom;
	public ColorChange LinkColorChange;
	public ItemBox LinkItemBox;
	public SoundScript LinkSoundScript;
	public PuzzleScript LinkPuzzleScript;
	public TextController LinkTextController;
	public EndPanelScript LinkEndPanelScript;
	public SetNativeAd LinkSetNativeAd;

	public GameObject EffPosObj;
	public GameObject ItemBoxFulObj;

	public GameObject ImageCamera;
	public Texture[] LUTTexture;
	public Texture LUTNight;


	public GameObject WarpEffObj;
	public GameObject ModelRootObj;

	public Camera CanvasCamera;
	public LayerMask CanvasMask; 

	public GameObject FrontCanvasObj;

	public GameObject TestObj;
	public bool isSoundUseItem;
	public int PlayBGM;
	public AudioSource BGMAudioSource;

	public GameObject EndImageObj;
	public GameObject EndImageBGObj;
	public GameObject EndFalsObjA;
	public GameObject EndFalsObjB;
	public GameObject EndFalsObjC;

	public GameObject EndReturnMenu;

	public bool isEnding;

	public Text ItemBoxFullObjText;

	public string[] ItemBoxFullText;
	public int Language;
	public int TapCount;
	public bool isTapStart;
	public Text TapText;

	public float TimeCount;
	/// <summary>
	/// Starts at -1, which no real seconds value equals, so the first SetTimeText call always saves
	/// and updates the text.
	/// </summary>
	public int OldSec = -1;
	public Text TimeText;

	public GameObject DebugObj;
	public bool isDebug;

	public Sprite BlackSplite;
	public GameObject BGImageObj;

	public GameObject HashiObj;

	public int OldA;

	public GameObject YokowakuObj;
	public GameObject YokowakuObj2;


	/// <summary>
	/// One zoom-origin point per room number, allocated with 100 entries in Start, so room numbers
	/// must stay below 100. CoSetRoomZoom writes it under the room being entered, and CoSetRoomOut
	/// reads it back under the room being left, so leaving a zoomed view shrinks toward the point
	/// where the zoom began.
	/// </summary>
	Vector3[] ZoomHitPos;

	void Awake()
	{
		// Both arrays are sized from childCount before the loops fill them; the foreach over a
		// Transform visits only direct children, in sibling order.
		RoomObj = new GameObject[RoomSpriteObj.transform.childCount];
		RoomUIObj = new GameObject[UIRootObj.transform.childCount];
		
		int k = 0;
		foreach (Transform child in RoomSpriteObj.transform)
		{
			RoomObj[k] = child.gameObject;
			k++;
		}
		
		k = 0;
		foreach (Transform child in UIRootObj.transform)
		{
			RoomUIObj[k] = child.gameObject;
			k++;
		}	

		// Every puzzle child starts hidden; SetRoom and SetStartRoom later show only the child
		// whose name matches the room number.
		foreach (Transform child in PuzzleObj.transform)
		{
			child.gameObject.SetActive(false);
		}
	
		// Resets every room's images recursively to their "A" state before any room is shown.
		ResetRoom (RoomSpriteObj);
	}
	void Start()
	{
		YokowakuObj.SetActive(true);
		YokowakuObj2.SetActive(true);
		// A saved value of 0 means background music is on; a missing key also defaults to 0.
		PlayBGM = PlayerPrefs.GetInt("PlayBGM" ,0);
		// Used directly as an index into ItemBoxFullText, so it must be 0 or 1.
		Language = PlayerPrefs.GetInt("Language" ,0);

		if(PlayBGM == 0)
		{
			BGMAudioSource.Play();
		}

		if(isDebug == true)
		{
			DebugObj.SetActive(true);
		}
		else
		{
			DebugObj.SetActive(false);
		}

		SetStart(0);

		// SetText must run before SetLanguageChangeObj, because the latter reads the array that
		// SetText allocates.
		SetText();
		SetLanguageChangeObj();

		// Allocated here, not in Awake, so no zoom transition should start before Start has run.
		ZoomHitPos = new Vector3[100];
	}
	void Update()
	{
		// GetKey is true on every frame the key is held. The isQuit check keeps a held Escape from
		// restarting the prompt, and isEnding blocks it once the ending sequence has begun.
		if(Input.GetKey(KeyCode.Escape) == true && isEnding == false && isQuit == false )
		{
			SetQuit();
		}
	
		// Taps are counted on left-button release, and time accumulates, only after
		// CoTextControllEnd sets isTapStart; CoOpenDoorSound clears it again.
		if(isTapStart == true)
		{
			if (Input.GetMouseButtonUp (0)) {
				SetTapCount(1);
			}
			TimeCount += Time.deltaTime;
			SetTimeText(TimeCount);
		}
	}
	
	/// <summary>
	/// Splits seconds into hours, minutes and seconds. For t = 3725.4: h = 1, t1 = 125.4, m = 2, s
	/// = 5, which shows "Time 1:2:5" with no zero padding. PlayerPrefs is written only when the
	/// whole-second value changes, about once a second, and it saves the TimeCount field, not the
	/// argument.
	/// </summary>
	public void SetTimeText(float t)
	{
		int h = (int)(t / 3600);
		float t1 = t % 3600;
		int m = (int)(t1 / 60);
		int s = (int)(t1 % 60);
		if(OldSec != s)
		{
			PlayerPrefs.SetFloat("TimeCount",TimeCount);
			PlayerPrefs.SetFloat("TimeCountBak",TimeCount);
			if(isDebug == true)
			{
				TimeText.text = "Time " + h.ToString() + ":" + m.ToString() + ":" + s.ToString();
			}
			OldSec = s;
		}

	}
	/// <summary>
	/// The argument may be negative; PushModoruButton passes -1. Each call rewrites the label and
	/// both saved keys.
	/// </summary>
	public void SetTapCount(int a)
	{
		TapCount += a;
		TapText.text = "Tap : " + TapCount.ToString();
		PlayerPrefs.SetInt("TapCount",TapCount);
		PlayerPrefs.SetInt("TapCountBak",TapCount);
	}

	void SetText()
	{
		ItemBoxFullText = new string[2];
		ItemBoxFullText[0] = "アイテムボックスが\nいっぱいです。";
		ItemBoxFullText[1] = "The item box is full.";
	}
	/// <summary>
	/// Shows the item-box-full message in the language chosen by the saved Language index.
	/// </summary>
	void SetLanguageChangeObj()
	{
		ItemBoxFullObjText.text = ItemBoxFullText[Language];
	}


	/// <summary>
	/// Does nothing while input is locked. Each accepted press lowers the tap count by one, while
	/// Update adds one for every left-button release when counting is on. The first press opens the
	/// quit prompt; a press while the prompt is still showing (isQuit true) loads the scene
	/// instead.
	/// </summary>
	public void PushModoruButton()
	{
		if(isMove == false)
		{
			return;
		}
		SetTapCount(-1);

		LinkSoundScript.PlaySound(0,1);

		if(isQuit == false)
		{
			SetQuit();

		}
		else
		{
			SetSceneLoad();

		}
	}
	public void SetReturnTitle()
	{
		SetSceneLoad();

	}
	/// <summary>
	/// Closes the native ad before leaving, then loads the scene named "Inter".
	/// </summary>
	public void SetSceneLoad()
	{
		LinkSetNativeAd.ColseNativeAd();
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Inter");
	}

	public void SetColseNativeAd()
	{
		LinkSetNativeAd.ColseNativeAd();
	}

	public void SetOpenNativeAd(int a)
	{
		LinkSetNativeAd.SetPlayNativeAd(a);
	}
	/// <summary>
	/// Makes every Image whose sprite is named "Waku" fully transparent under the UI root and the
	/// effect root; the argument is not read.
	/// </summary>
	public void SetStart(int a)
	{

		WakuKeshi (UIRootObj, "Waku");
		WakuKeshi (EffPosObj, "Waku");
	}

	/// <summary>
	/// Opens the puzzle panel for the current room. Room 5 opens panel 5 when NazoFlag[1] is 1 and
	/// panel 4 otherwise, rooms 6 to 13 open the panel with the same number, and room 15 opens
	/// panel 14. Any other room opens nothing. CoSetRoomZoom ends with the same mapping keyed on
	/// the room it entered.
	/// </summary>
	public void StartOpenPuzzle()
	{

		if(LinkChangeRoom.NazoFlag[0] == 5)
		{
			if(LinkChangeRoom.NazoFlag[1] == 1)
			{
				LinkPuzzleScript.OpenBoxPanel(5);
			}
			else
			{
				LinkPuzzleScript.OpenBoxPanel(4);
			}

		}
		if(LinkChangeRoom.NazoFlag[0] == 6)
		{
			LinkPuzzleScript.OpenBoxPanel(6);
		}
		if(LinkChangeRoom.NazoFlag[0] == 7)
		{
			LinkPuzzleScript.OpenBoxPanel(7);
		}
		if(LinkChangeRoom.NazoFlag[0] == 8)
		{
			LinkPuzzleScript.OpenBoxPanel(8);
		}
		if(LinkChangeRoom.NazoFlag[0] == 9)
		{
			LinkPuzzleScript.OpenBoxPanel(9);
		}
		if(LinkChangeRoom.NazoFlag[0] == 10)
		{
			LinkPuzzleScript.OpenBoxPanel(10);
		}
		if(LinkChangeRoom.NazoFlag[0] == 11)
		{
			LinkPuzzleScript.OpenBoxPanel(11);
		}
		if(LinkChangeRoom.NazoFlag[0] == 12)
		{
			LinkPuzzleScript.OpenBoxPanel(12);
		}
		if(LinkChangeRoom.NazoFlag[0] == 13)
		{
			LinkPuzzleScript.OpenBoxPanel(13);
		}
		if(LinkChangeRoom.NazoFlag[0] == 15)
		{
			LinkPuzzleScript.OpenBoxPanel(14);
		}
	}


	/// <summary>
	/// Shows only the saved room (NazoFlag[0]) and its UI. It hides UIRootObj itself, which is the
	/// parent of every RoomUIObj entry, so no room UI is visible until something reactivates that
	/// root, such as CoTextControllEnd.
	/// </summary>
	public void SetStartRoom()
	{
		for(int i = 0; i < RoomObj.Length; ++i)
		{
			RoomObj[i].SetActive(false);
			RoomUIObj[i].SetActive(false);
		}
		RoomObj[LinkChangeRoom.NazoFlag[0]].SetActive(true);
		RoomUIObj[LinkChangeRoom.NazoFlag[0]].SetActive(true);
		UIRootObj.SetActive(false);
		ChildFalse(EffPosObj);
		// Effect and puzzle children are looked up by the room number as a string, for example
		// room 7 uses the child named "7". Rooms without such a child are skipped.
		string wk0 = LinkChangeRoom.NazoFlag[0].ToString();
		if(EffPosObj.transform.Find(wk0) != null)
		{
			EffPosObj.transform.Find(wk0).gameObject.SetActive(true);
			LinkChangeRoom.SetEff(EffPosObj.transform.Find(wk0).gameObject,0);
		}

		if(LinkPuzzleScript.PuzzleObj.transform.Find(wk0) != null)
		{
			LinkPuzzleScript.PuzzleObj.transform.Find(wk0).gameObject.SetActive(true);
		}
	}



	/// <summary>
	/// Hides direct children only; grandchildren keep their own active flag and become visible
	/// again when their parent is reactivated.
	/// </summary>
	void ChildFalse(GameObject go)
	{
		foreach (Transform child in go.transform)
		{
			child.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Walks the whole subtree recursively. Any Image found must have a sprite, because the
	/// sprite's name is read. A matching image only gets alpha 0 and stays active.
	/// </summary>
	void WakuKeshi(GameObject go, string name)
	{
		foreach (Transform child in go.transform)
		{
			if(child.gameObject.GetComponent<Image>() != null&&child.gameObject.GetComponent<Image>().sprite.name == "Waku")
			{
				child.gameObject.GetComponent<Image>().color = new Color(1,1,1,0);
			}
			if(child.childCount > 0)
			{
				WakuKeshi(child.gameObject,name);
			}
		}
	}	

	/// <summary>
	/// In the subtree, every object that has an Image is shown if it is named "A" and hidden
	/// otherwise. Objects without an Image are left as they are, but their children are still
	/// visited.
	/// </summary>
	void ResetRoom(GameObject go)
	{
		foreach (Transform child in go.transform)
		{

			if(child.gameObject.GetComponent<Image>() != null)
			{
				if(child.gameObject.name == "A")
				{
					child.gameObject.SetActive(true);
				}
				else
				{
					child.gameObject.SetActive(false);
				}
			}

			if(child.childCount > 0)
			{
				ResetRoom(child.gameObject);
			}
		}
	}

	/// <summary>
	/// Entry point for room and action buttons. When music is enabled, it also unmutes the BGM
	/// source after the room change.
	/// </summary>
	public void PushButton(GameObject go)
	{
		if(isMove == false)
		{
			return;
		}
		SetRoom(go);
		if(PlayBGM == 0)
		{
			BGMAudioSource.mute = false;
		}
	}


	/// <summary>
	/// Only start == 0 has any effect. Rooms 2, 14 and 15 show native ads 0, 1 and 2; every other
	/// room closes the ad. It runs at the end of each animated transition except CoSetRoomRL.
	/// </summary>
	public void SetNativeRoom(int start)
	{
		if(start == 0)
		{
			if(LinkChangeRoom.NazoFlag[0] == 2)
			{
				LinkSetNativeAd.SetPlayNativeAd(0);
			}
			else if(LinkChangeRoom.NazoFlag[0] == 14)
			{
				LinkSetNativeAd.SetPlayNativeAd(1);
			}
			else if(LinkChangeRoom.NazoFlag[0] == 15)
			{
				LinkSetNativeAd.SetPlayNativeAd(2);
			}
			else
			{
				LinkSetNativeAd.ColseNativeAd();
			}
		}
	}

	/// <summary>
	/// The button's name carries the action. For example "12" moves to room 12 with the transition
	/// chosen by the button's tag, and "-16" becomes action 16, which needs item flag 1 in
	/// ChackUseItem.
	/// </summary>
	public void SetRoom(GameObject go)
	{
		
		if(isMove == false)
		{
			return;
		}
		// int.Parse throws a FormatException on a name that is not an integer, so every button
		// routed here must be named with a number.
		int n = int.Parse(go.name);
		// Reset to 1 on every press; ChackUseItem may raise it to 2, 3 or 4 for the Z0 group
		// before SetChangeRoom reads it.
		LinkChangeRoom.RoomChangeNum = 1;

		if(n >= 0)
		{
			ChildFalse(EffPosObj);
			LinkSoundScript.EffFals();

			ChildFalse(LinkPuzzleScript.PuzzleObj);
			if(LinkPuzzleScript.PuzzleObj.transform.Find(go.name) != null)
			{
				LinkPuzzleScript.PuzzleObj.transform.Find(go.name).gameObject.SetActive(true);
			}

			// OldA keeps the room being left. The slide and shrink-out transitions need it as the
			// outgoing room, and CoSetRoomOut uses it to find the stored zoom point.
			OldA = LinkChangeRoom.NazoFlag[0];
			LinkChangeRoom.NazoFlag[0] = n;
			PlayerPrefs.SetInt("NazoFlag" + 0,LinkChangeRoom.NazoFlag[0]);
			PlayerPrefs.SetInt("NazoFlagBak" + 0,LinkChangeRoom.NazoFlag[0]);

			LinkSetNativeAd.ColseNativeAd();
			// The tag chooses the transition. "Zoom" grows the new room from the click point, "R"
			// and "L" slide sideways, and "Out" shrinks the current room back toward its zoom
			// point. Any other tag swaps rooms at once, with no animation and no change to isMove.
			if(go.tag == "Zoom")
			{
				KakudaiSound();
				for(int i = 0; i < RoomObj.Length; ++i)
				{
					RoomUIObj[i].SetActive(false);
				}
				SetRoomZoom(RoomObj[n],RoomUIObj[n],go);
			}
			else if(go.tag == "R" || go.tag == "L")
			{

				// Room UI is hidden before the coroutine starts; each coroutine turns on only the
				// new room's UI when its animation ends.
				IdouSound();
				for(int i = 0; i < RoomObj.Length; ++i)
				{
					RoomUIObj[i].SetActive(false);
				}
				SetRoomRLS(RoomObj[n],RoomObj[OldA],RoomUIObj[n],go,go.tag);
			}
			else if(go.tag == "Out")
			{

				IdouSound();
				for(int i = 0; i < RoomObj.Length; ++i)
				{
					RoomUIObj[i].SetActive(false);
				}
				SetRoomOut(RoomObj[n],RoomObj[OldA],RoomUIObj[n],go,go.tag);
				LinkPuzzleScript.ClosePuzzlePanel();
			}
			else
			{
				// The instant swap does not call SetNativeRoom, so the ad stays closed from the
				// call above.
				IdouSound();
				for(int i = 0; i < RoomObj.Length; ++i)
				{
					RoomObj[i].SetActive(false);
					RoomUIObj[i].SetActive(false);
				}
				RoomObj[n].SetActive(true);
				RoomUIObj[n].SetActive(true);
				LinkPuzzleScript.ClosePuzzlePanel();
			}

			// Runs right after the transition starts, not after it ends, so the new room's effect
			// appears during the animation.
			if(EffPosObj.transform.Find(go.name) != null)
			{
				EffPosObj.transform.Find(go.name).gameObject.SetActive(true);
				LinkChangeRoom.SetEff(EffPosObj.transform.Find(go.name).gameObject,0);
			}


		}
		else
		{
			// Negates the number back to a positive action id, so "-35" gives g = 35.
			int g = -n;
			// Cleared so that anything setting it during ChackUseItem, such as UseItemSound or a
			// sound-check coroutine, stops the move sound below from also playing.
			isSoundUseItem = false;
			// A false result means a required item is missing; the press then does nothing.
			if(ChackUseItem(g))
			{
				if(LinkItemBox.CheckGetItem(g) == true)//アイテム取得条件
				{
					// When the box is full, the panel stays up and input stays locked until
					// PushItemBoxFullButton runs.
					if(LinkItemBox.CheckItemBoxEmpty() == true)
					{
						LinkChangeRoom.SetChangeRoom(g);
						LinkItemBox.StartGetItem(g);
					}
					else
					{
						ItemBoxFulObj.SetActive(true);
						isMove = false;
					}
				}
				else
				{
					// Non-pickup actions go straight to SetChangeRoom. The move sound plays only
					// if no item sound already played.
					if(g != -1)
					{
						if(isSoundUseItem == false)
						{
							IdouSound();
						}
						LinkChangeRoom.SetChangeRoom(g);
					}
				}

			}
		}
	}

	/// <summary>
	/// Hides the UI and plays a three-step animation in room 3, 0.5 s per step, using children J,
	/// N, K, L and M, then applies change 67. Transform.Find returns null for a missing child, so
	/// each named child must exist under that room.
	/// </summary>
	IEnumerator CoPutBone()
	{
		UIRootObj.SetActive(false);
		RoomObj[3].transform.Find("J").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[3].transform.Find("N").gameObject.SetActive(true);
		RoomObj[3].transform.Find("K").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[3].transform.Find("K").gameObject.SetActive(false);
		RoomObj[3].transform.Find("L").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[3].transform.Find("L").gameObject.SetActive(false);
		RoomObj[3].transform.Find("M").gameObject.SetActive(true);
		RoomObj[3].transform.Find("J").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		LinkChangeRoom.SetChangeRoom(67);

	}

	/// <summary>
	/// Plays a 1.5 s frame sequence in room 14 (E, then F, then G, each then hidden) with the UI
	/// hidden, then applies change 25.
	/// </summary>
	IEnumerator CoOpenMadoKagi()
	{
		RoomObj[14].transform.Find("E").gameObject.SetActive(true);
		UIRootObj.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		RoomObj[14].transform.Find("E").gameObject.SetActive(false);
		RoomObj[14].transform.Find("F").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[14].transform.Find("F").gameObject.SetActive(false);
		RoomObj[14].transform.Find("G").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		RoomObj[14].transform.Find("G").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		LinkChangeRoom.SetChangeRoom(25);
	}

	/// <summary>
	/// Shows room 16's B for one second, applies change 44, then starts the food check, which reads
	/// NazoFlag[44] one frame later.
	/// </summary>
	IEnumerator CoPutJucie()
	{

		RoomObj[16].transform.Find("B").gameObject.SetActive(true);
		UIRootObj.SetActive(false);
		yield return new WaitForSeconds(1.0f);
		RoomObj[16].transform.Find("B").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		LinkChangeRoom.SetChangeRoom(44);
		StartCoroutine(CoCheckFoodSound());
	}

	/// <summary>
	/// Hides room 21's A for good and shows B for one second with the UI hidden, then applies
	/// change 42.
	/// </summary>
	IEnumerator CoMakeJucie()
	{
		RoomObj[21].transform.Find("A").gameObject.SetActive(false);
		RoomObj[21].transform.Find("B").gameObject.SetActive(true);
		UIRootObj.SetActive(false);
		yield return new WaitForSeconds(1.0f);
		RoomObj[21].transform.Find("B").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		LinkChangeRoom.SetChangeRoom(42);
	}



	/// <summary>
	/// Waits one frame, then checks NazoFlag[5] to [8] for the combination 3, 1, 2, 0. A match
	/// plays the open sound and applies change 9 with RoomChangeNum 1; any other combination only
	/// plays the button sound.
	/// </summary>
	IEnumerator CoMoveStar()
	{
		yield return 0;
		if(LinkChangeRoom.NazoFlag[5] == 3 && LinkChangeRoom.NazoFlag[6] == 1 
			&& LinkChangeRoom.NazoFlag[7] == 2 && LinkChangeRoom.NazoFlag[8] == 0)
		{
			LinkPuzzleScript.PushPuzzleOkOpenSound();
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(9);
		}
		else
		{
			LinkPuzzleScript.PushPuzzleButtonSound();
		}

	}

	/// <summary>
	/// Waits one frame, then needs NazoFlag[14] to [25] to read 1, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0
	/// in that order before applying change 26.
	/// </summary>
	IEnumerator CoOpenCheckCupBox()
	{
		yield return 0;
		if(LinkChangeRoom.NazoFlag[14] == 1 && LinkChangeRoom.NazoFlag[15] == 0 && LinkChangeRoom.NazoFlag[16] == 1
			&& LinkChangeRoom.NazoFlag[17] == 1 && LinkChangeRoom.NazoFlag[18] == 1 && LinkChangeRoom.NazoFlag[19] == 1
			&& LinkChangeRoom.NazoFlag[20] == 1 && LinkChangeRoom.NazoFlag[21] == 1 && LinkChangeRoom.NazoFlag[22] == 1
			&&LinkChangeRoom.NazoFlag[23] == 1 && LinkChangeRoom.NazoFlag[24] == 1 && LinkChangeRoom.NazoFlag[25] == 0)
		{
			LinkPuzzleScript.PushPuzzleOkOpenSound();
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(26);
		}
		else
		{
			LinkPuzzleScript.PushPuzzleButtonSound();
		}

	}

	/// <summary>
	/// Shows room 4's D for one second with the UI hidden. Change 8 is applied only if NazoFlag[9]
	/// is 1 at that moment.
	/// </summary>
	IEnumerator CoShowerOn()
	{
		RoomObj[4].transform.Find("D").gameObject.SetActive(true);
		UIRootObj.SetActive(false);
		yield return new WaitForSeconds (1.0f);
		RoomObj[4].transform.Find("D").gameObject.SetActive(false);
		UIRootObj.SetActive(true);
		if(LinkChangeRoom.NazoFlag[9] == 1)
		{
			LinkChangeRoom.SetChangeRoom(8);
		}
		
	}

	/// <summary>
	/// Input is locked for the 1.5 s sequence. Room 18's C and D are left active afterward, and
	/// effect 17 plays on the effect child named "18".
	/// </summary>
	IEnumerator CoChessEff()
	{
		isMove = false;
		RoomObj[18].transform.Find("C").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("18").gameObject,17);
		RoomObj[18].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkChangeRoom.SetChangeRoom(114);
		isMove = true;
	}

	/// <summary>
	/// Runs a 3.5 s sequence on room 64 with effects 14, 15 and 16. It ends by showing F in room 64
	/// and F and G in room 17, then applies change 112; input is locked throughout.
	/// </summary>
	IEnumerator CoBossEff()
	{
		isMove = false;

		RoomObj[64].transform.Find("A").gameObject.SetActive(false);
		RoomObj[64].transform.Find("B").gameObject.SetActive(false);
		RoomObj[64].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject,14);
		yield return new WaitForSeconds(0.5f);
		RoomObj[64].transform.Find("A").gameObject.SetActive(true);
		RoomObj[64].transform.Find("B").gameObject.SetActive(true);
		RoomObj[64].transform.Find("D").gameObject.SetActive(false);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject,15);
		yield return new WaitForSeconds(0.5f);
		RoomObj[64].transform.Find("A").gameObject.SetActive(false);
		RoomObj[64].transform.Find("B").gameObject.SetActive(false);
		RoomObj[64].transform.Find("E").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject,16);
		RoomObj[64].transform.Find("F").gameObject.SetActive(true);
		RoomObj[17].transform.Find("F").gameObject.SetActive(true);
		RoomObj[17].transform.Find("G").gameObject.SetActive(true);
		LinkChangeRoom.SetChangeRoom(112);

		isMove = true;
	}

	/// <summary>
	/// Plays effect 9 and then 10 on effect child "13". SetChangeRoom(86) is called twice, 0.5 s
	/// and 3 s after the start; input stays locked until the second call.
	/// </summary>
	IEnumerator CoKobitoEff()
	{
		isMove = false;
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("13").gameObject,9);
		yield return new WaitForSeconds(0.5f);
		LinkChangeRoom.SetChangeRoom(86);

		yield return new WaitForSeconds(0.5f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("13").gameObject,10);
		yield return new WaitForSeconds(2.0f);
		isMove = true;
		LinkChangeRoom.SetChangeRoom(86);
	}
	/// <summary>
	/// After 0.5 s, waits for a new left-button press. GetMouseButtonDown is true only in the frame
	/// the button goes down, so holding it does not count. Then it hides room 52's B and applies
	/// change f.
	/// </summary>
	IEnumerator CoSetTuboOwan(int f)
	{
		isMove = false;
		RoomObj[52].transform.Find("B").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		while(Input.GetMouseButtonDown(0) == false)
		{
			yield return 0;
		}
		RoomObj[52].transform.Find("B").gameObject.SetActive(false);
		LinkChangeRoom.SetChangeRoom(f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("52").gameObject,0);
		isMove = true;
	}

	/// <summary>
	/// Closes the panel opened by SetRoom and restores the input that SetRoom locked.
	/// </summary>
	public void PushItemBoxFullButton()
	{
		ItemBoxFulObj.SetActive(false);
		isMove = true;

	}

	/// <summary>
	/// Covers the screen with a solid black EndImageObj and swaps the background sprite before
	/// closing the end panel.
	/// </summary>
	public void PushBackMenuGui()
	{
		EndImageObj.SetActive(true);
		EndImageObj.GetComponent<Image>().color = Color.black;
		BGImageObj.GetComponent<Image>().sprite = BlackSplite;
		LinkEndPanelScript.CloseEndPanel();
	}
	/// <summary>
	/// Returns true for any id it does not list. Listed ids need their item flag to be 1; the item
	/// is then consumed and a sound plays. The mapping is 16 to item 1, 17 to 4, 18 to 2, 19 to 3,
	/// 22 to 8 and 35 to 10. The blocks are separate ifs, so if a Z0 id matched a fixed id, both
	/// blocks would run and the later one would set the result.
	/// </summary>
	bool ChackUseItem(int f)
	{
		bool canUse = true;
		if(f == 16)
		{
			canUse = false;
			if(LinkItemBox.ItemFlag[1] == 1)
			{
				canUse = true;
				UseItemSound();
				LinkItemBox.DelItemBox(1);
			}
		}
		if(f == 17)
		{
			canUse = false;
			if(LinkItemBox.ItemFlag[4] == 1)
			{
				canUse = true;
				UseItemSound();
				LinkItemBox.DelItemBox(4);
			}
		}
		if(f == 18)
		{
			canUse = false;
			if(LinkItemBox.ItemFlag[2] == 1)
			{
				canUse = true;
				UseItemSound();
				LinkItemBox.DelItemBox(2);
			}
		}
		if(f == 19)
		{
			canUse = false;
			if(LinkItemBox.ItemFlag[3] == 1)
			{
				canUse = true;
				UseItemSound();
				LinkItemBox.DelItemBox(3);
			}
		}

		if(f == 22)//ボスモード解放用アイテム
		{
			canUse = false;
			if(LinkItemBox.ItemFlag[8] == 1)
			{
				canUse = true;
				UseItemSound();
				LinkItemBox.DelItemBox(8);
			}
		}
		//〇おしボタン
		if(f == LinkChangeRoom.ChangeZ0
			||f == LinkChangeRoom.ChangeZ0 + 2
			||f == LinkChangeRoom.ChangeZ0 + 4
			||f == LinkChangeRoom.ChangeZ0 + 6
			)
		{
			// The four ids ChangeZ0, +2, +4 and +6 share one rule: the first held item among
			// Z0Item0 to Z0Item3 is consumed, and RoomChangeNum becomes 1 to 4 to match. For
			// example, if only Z0Item2 is held, RoomChangeNum becomes 3.
			canUse = false;
			if(LinkItemBox.ItemFlag[LinkChangeRoom.Z0Item0] == 1)
			{
				canUse = true;
				UseItemSound();
				LinkChangeRoom.RoomChangeNum = 1;
				LinkItemBox.DelItemBox(LinkChangeRoom.Z0Item0);
			}
			else if(LinkItemBox.ItemFlag[LinkChangeRoom.Z0Item1] == 1)
			{
				canUse = true;
				UseItemSound();
				LinkChangeRoom.RoomChangeNum = 2;
				LinkItemBox.DelItemBox(LinkChangeRoom.Z0Item1);
			}
			else if(LinkItemBox.ItemFlag[LinkChangeRoom.Z0Item2] == 1)
			{
				canUse = true;
				UseItemSound();
				LinkChangeRoom.RoomChangeNum = 3;
				LinkItemBox.DelItemBox(LinkChangeRoom.Z0Item2);
			}
			else if(LinkItemBox.ItemFlag[LinkChangeRoom.Z0Item3] == 1)
			{
				canUse = true;
				UseItemSound();
				LinkChangeRoom.RoomChangeNum = 4;
				LinkItemBox.DelItemBox(LinkChangeRoom.Z0Item3);
			}
		}

		if(f == 35)
		{
			canUse = false;
			if(LinkItemBox.ItemFlag[10] == 1)
			{
				canUse = true;
				// Item 10 starts the ending sequence instead of the usual item sound; the
				// coroutine also sets isSoundUseItem before its first yield.
				StartCoroutine(CoOpenDoorSound());
				LinkItemBox.DelItemBox(10);
			}
		}
		return canUse;
	}



	/// <summary>
	/// Waits one frame. When NazoFlag[29] to [32] are all 1, it removes item 5 and applies change
	/// 33.
	/// </summary>
	IEnumerator CoUseDriver()
	{
		yield return 0;
		if(LinkChangeRoom.NazoFlag[29] == 1 && LinkChangeRoom.NazoFlag[30] == 1 
			&&LinkChangeRoom.NazoFlag[31] == 1 && LinkChangeRoom.NazoFlag[32] == 1)
		{

			LinkItemBox.DelItemBox(5);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom(33);
		}
		
	}


	/// <summary>
	/// Locks input before the coroutine starts, so a second press during the slide is ignored.
	/// </summary>
	void SetRoomRLS(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag)
	{
		isMove = false;
		StartCoroutine(CoSetRoomRLS(room,oldroom,ui,go,RLtag));
	}

	/// <summary>
	/// Slides the new room in from the side tagged R or L while the old room slides out the other
	/// way, then puts both back under the normal room root.
	/// </summary>
	IEnumerator CoSetRoomRLS(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag)
	{
		int n = int.Parse(go.name);
		Vector3 WorldPos = Vector3.zero;

		// The slide distance comes from HashiObj's x position, negated for "L". Any other tag
		// leaves it at 0, and neither room moves.
		if(RLtag == "R")
		{
			WorldPos.x = HashiObj.transform.position.x;
		}
		else if(RLtag == "L")
		{
			WorldPos.x = -HashiObj.transform.position.x;
		}
		// Both rooms are moved under FrontCanvasObj during the animation so they draw above the
		// normal room layer.
		oldroom.transform.SetParent(FrontCanvasObj.transform);
		oldroom.transform.position = FrontCanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);
		room.transform.SetParent(FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		// Sibling order sets draw order: the new room goes on top of the old one, then the two
		// Yokowaku frames, then the puzzle layer above them.
		room.transform.SetAsLastSibling();

		YokowakuObj.transform.SetParent(FrontCanvasObj.transform);
		YokowakuObj.transform.SetAsLastSibling();
		YokowakuObj2.transform.SetParent(FrontCanvasObj.transform);
		YokowakuObj2.transform.SetAsLastSibling();

		LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();

		room.SetActive(true);

		room.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		room.transform.position = WorldPos;
		LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;


		// add grows by 20 per second, and timer grows by add per second, so timer is about 10·t².
		// It reaches 1 after about 0.32 s, which is 19 frames at 60 fps. Mathf.Lerp clamps, so a
		// last step past 1 still lands exactly on the end point.
		float timer = 0f;
		float add = 0f;
		Vector3 cpos = FrontCanvasObj.transform.position;
		while(timer < 1f)
		{
			add += Time.deltaTime * 20;
			timer += Time.deltaTime * add;
			Vector3 pos = room.transform.position;
			// The new room starts twice the HashiObj distance out and ends centred; the old room
			// leaves from the centre to twice the distance on the opposite side. The puzzle layer
			// follows the new room.
			pos.x = Mathf.Lerp(WorldPos.x * 2,cpos.x,timer);
			pos.y = cpos.y;
			pos.z = cpos.z;
			room.transform.position = pos;

			Vector3 oldpos = oldroom.transform.position;
			oldpos.x = Mathf.Lerp(cpos.x,-WorldPos.x * 2,timer);
			oldpos.y = cpos.y;
			oldpos.z = cpos.z;
			oldroom.transform.position = oldpos;

			LinkPuzzleScript.PuzzleObj.transform.position = pos;

			yield return 0;
		}
		// Every room except n is hidden before reparenting, which also hides the old room.
		for(int i = 0; i < RoomObj.Length; ++i)
		{
			if(i != n)
			{
				RoomObj[i].SetActive(false);
				RoomUIObj[i].SetActive(false);
			}
		}
		// Puts both rooms back under RoomSpriteObj at the canvas position with unit scale; the new
		// room is made the last sibling so it stays on top.
		oldroom.transform.SetParent(RoomSpriteObj.transform);
		oldroom.transform.position = CanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);

		room.transform.SetParent(RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		room.transform.SetAsLastSibling();
		LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		ui.SetActive(true);


		// Input is released before the ad update for the new room.
		isMove = true;
		SetNativeRoom(0);
	}

	/// <summary>
	/// Locks input, then starts the shrink-out transition.
	/// </summary>
	void SetRoomOut(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag)
	{
		isMove = false;
		StartCoroutine(CoSetRoomOut(room,oldroom,ui,go,RLtag));
	}

	/// <summary>
	/// Shrinks the room being left toward the point where it was zoomed into, while the room being
	/// entered waits full size underneath.
	/// </summary>
	IEnumerator CoSetRoomOut(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag)
	{
		int n = int.Parse(go.name);

		// Reads the point stored for the room being left. A room that was never zoomed into still
		// holds the default Vector3.zero.
		Vector3 WorldPos = ZoomHitPos [OldA];


		room.transform.SetParent(FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);

		oldroom.transform.SetParent(FrontCanvasObj.transform);
		oldroom.transform.position = FrontCanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);
		// The old room is the last sibling here, so it draws over the new room while it shrinks;
		// the puzzle layer is placed above both.
		oldroom.transform.SetAsLastSibling();

		LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();

		room.SetActive(true);

		room.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);

		oldroom.transform.position = WorldPos;

		float timer = 0f;
		float add = 0f;
		Vector3 cpos = FrontCanvasObj.transform.position;
		while(timer < 1f)
		{
			add += Time.deltaTime * 20;
			timer += Time.deltaTime * add;
			Vector3 pos = oldroom.transform.position;
			// Uses the same accelerating timer as the slide. Position moves from the centre to the
			// stored point while all three scale axes go from 1 to 0.
			pos.x = Mathf.Lerp(cpos.x,WorldPos.x,timer);
			pos.y = Mathf.Lerp(cpos.y,WorldPos.y,timer);
			pos.z = cpos.z;
			oldroom.transform.position = pos;

			Vector3 sc = oldroom.transform.localScale;
			sc.x = Mathf.Lerp(1,0,timer);
			sc.y = Mathf.Lerp(1,0,timer);
			sc.z = Mathf.Lerp(1,0,timer);
			oldroom.transform.localScale = sc;

			yield return 0;
		}
		for(int i = 0; i < RoomObj.Length; ++i)
		{
			if(i != n)
			{
				RoomObj[i].SetActive(false);
				RoomUIObj[i].SetActive(false);
			}
		}
		oldroom.transform.SetParent(RoomSpriteObj.transform);
		oldroom.transform.position = CanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3(1,1,1);

		room.transform.SetParent(RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		room.transform.SetAsLastSibling();
		LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		ui.SetActive(true);


		isMove = true;
		SetNativeRoom(0);
	}


		/// <summary>
		/// Locks input, then starts the squash-style side transition.
		/// </summary>
		void SetRoomRL(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag)
		{
			isMove = false;
			StartCoroutine(CoSetRoomRL(room,oldroom,ui,go,RLtag));
		}

		/// <summary>
		/// Like CoSetRoomRLS, but it travels only one HashiObj distance, squashes horizontal scale,
		/// and does not call SetNativeRoom at the end.
		/// </summary>
		IEnumerator CoSetRoomRL(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag)
		{
			int n = int.Parse(go.name);
			Vector3 WorldPos = Vector3.zero;
			if(RLtag == "R")
			{
				WorldPos.x = HashiObj.transform.position.x;
			}
			else if(RLtag == "L")
			{
				WorldPos.x = -HashiObj.transform.position.x;
			}

			oldroom.transform.SetParent(FrontCanvasObj.transform);
			oldroom.transform.position = FrontCanvasObj.transform.position;
			oldroom.transform.localScale = new Vector3(1,1,1);

			room.transform.SetParent(FrontCanvasObj.transform);
			room.transform.position = FrontCanvasObj.transform.position;
			room.transform.localScale = new Vector3(1,1,1);
			room.transform.SetAsLastSibling();


		
			LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
			LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();

			room.SetActive(true);

			// The new room and the puzzle layer start with zero width at the side position.
			room.transform.localScale = new Vector3(0,1,1);
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(0,1,1);
			room.transform.position = WorldPos;
			LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;

			float timer = 0f;
			float add = 0f;
			Vector3 cpos = FrontCanvasObj.transform.position;
			while(timer < 1f)
			{
				add += Time.deltaTime * 20;
				timer += Time.deltaTime * add;
				Vector3 pos = room.transform.position;
				pos.x = Mathf.Lerp(WorldPos.x,cpos.x,timer);
				pos.y = cpos.y;
				pos.z = cpos.z;
				room.transform.position = pos;

				Vector3 oldpos = oldroom.transform.position;
				oldpos.x = Mathf.Lerp(cpos.x,-WorldPos.x,timer);
				oldpos.y = cpos.y;
				oldpos.z = cpos.z;
				oldroom.transform.position = oldpos;

				LinkPuzzleScript.PuzzleObj.transform.position = pos;

				// sc is read from the new room, so y and z stay 1. The old room gets the mirrored
				// width, 1 - x, so one room narrows as the other widens.
				Vector3 sc = room.transform.localScale;
				sc.x = Mathf.Lerp(0,1,timer);
				room.transform.localScale = sc;
				LinkPuzzleScript.PuzzleObj.transform.localScale = sc;
				sc.x = 1 - sc.x;
				oldroom.transform.localScale = sc;
			


				yield return 0;
			}
			for(int i = 0; i < RoomObj.Length; ++i)
			{
				if(i != n)
				{
					RoomObj[i].SetActive(false);
					RoomUIObj[i].SetActive(false);
				}
			}
			oldroom.transform.SetParent(RoomSpriteObj.transform);
			oldroom.transform.position = CanvasObj.transform.position;
			oldroom.transform.localScale = new Vector3(1,1,1);

			room.transform.SetParent(RoomSpriteObj.transform);
			room.transform.position = CanvasObj.transform.position;
			room.transform.localScale = new Vector3(1,1,1);
			room.transform.SetAsLastSibling();
			LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
			ui.SetActive(true);


			isMove = true;
		}

		/// <summary>
		/// Locks input, then starts the zoom transition.
		/// </summary>
		void SetRoomZoom(GameObject room,GameObject ui,GameObject go)
		{
			isMove = false;
			StartCoroutine(CoSetRoomZoom(room,ui,go));
		}
	/// <summary>
	/// Grows the new room from the clicked point to full size at the centre, then opens the
	/// matching puzzle panel.
	/// </summary>
	IEnumerator CoSetRoomZoom(GameObject room, GameObject ui, GameObject go)
	{

		int n = int.Parse(go.name);
		Vector3 WorldPos = Vector3.zero;

		RaycastHit hit;
		// Casts a ray from CanvasCamera through the mouse position, up to 100 units, against 3D
		// colliders on CanvasMask only. If nothing is hit, the zoom grows from world zero and no
		// point is stored.
		if (Physics.Raycast (CanvasCamera.ScreenPointToRay (Input.mousePosition), out hit, 100, CanvasMask)) {
			WorldPos = hit.point;
			// NazoFlag[0] already holds the new room number here, because SetRoom sets it before
			// starting this coroutine.
			ZoomHitPos[LinkChangeRoom.NazoFlag[0]] = hit.point;
		}


		room.transform.SetParent(FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);

		LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();

		room.SetActive(true);

		// Both start at zero size on x and y at the hit point.
		room.transform.localScale = new Vector3(0,0,1);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(0,0,1);
		room.transform.position = WorldPos;
		LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;

		float timer = 0f;
		float add = 0f;
		Vector3 cpos = FrontCanvasObj.transform.position;
		while(timer < 1f)
		{
			add += Time.deltaTime * 20;
			timer += Time.deltaTime * add;
			Vector3 pos = room.transform.position;
			// Position and scale share the same accelerating timer, so the room reaches the centre
			// and full size in the same frame.
			pos.x = Mathf.Lerp(WorldPos.x,cpos.x,timer);
			pos.y = Mathf.Lerp(WorldPos.y,cpos.y,timer);
			pos.z = Mathf.Lerp(WorldPos.z,cpos.z,timer);
			room.transform.position = pos;
			LinkPuzzleScript.PuzzleObj.transform.position = pos;

			Vector3 sc = room.transform.localScale;
			sc.x = Mathf.Lerp(0,1,timer);
			sc.y = Mathf.Lerp(0,1,timer);
			sc.z = Mathf.Lerp(0,1,timer);
			room.transform.localScale = sc;
			LinkPuzzleScript.PuzzleObj.transform.localScale = sc;
			yield return 0;
		}
		for(int i = 0; i < RoomObj.Length; ++i)
		{
			if(i != n)
			{
				RoomObj[i].SetActive(false);
				RoomUIObj[i].SetActive(false);
			}
		}
		room.transform.SetParent(RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3(1,1,1);
		LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1,1,1);
		ui.SetActive(true);
		isMove = true;

		// The panel is opened only after isMove is restored and the room is back under its normal
		// parent; the mapping matches StartOpenPuzzle.
		if(n == 5)
		{
			if(LinkChangeRoom.NazoFlag[1] == 1)
			{
				LinkPuzzleScript.OpenBoxPanel(5);
			}
			else
			{
				LinkPuzzleScript.OpenBoxPanel(4);
			}
		}
		if(n == 6)
		{
			LinkPuzzleScript.OpenBoxPanel(6);
		}
		if(n == 7)
		{
			LinkPuzzleScript.OpenBoxPanel(7);
		}
		if(n == 8)
		{
			LinkPuzzleScript.OpenBoxPanel(8);
		}
		if(n == 9)
		{
			LinkPuzzleScript.OpenBoxPanel(9);
		}
		if(n == 10)
		{
			LinkPuzzleScript.OpenBoxPanel(10);
		}
		if(n == 11)
		{
			LinkPuzzleScript.OpenBoxPanel(11);
		}
		if(n == 12)
		{
			LinkPuzzleScript.OpenBoxPanel(12);
		}
		if(n == 13)
		{
			LinkPuzzleScript.OpenBoxPanel(13);
		}
		if(n == 15)
		{
			LinkPuzzleScript.OpenBoxPanel(14);
		}
		SetNativeRoom(0);
	}

	/// <summary>
	/// Called when the opening text finishes; it hides the text, and after 0.5 s enables the room
	/// UI, input and the tap and time counters.
	/// </summary>
	public void TextControllEnd()
	{
		StartCoroutine (CoTextControllEnd());
	}

	IEnumerator CoTextControllEnd()
	{
		TextUiObj.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		UIRootObj.SetActive(true);
		isMove = true;
		isTapStart = true;
	}


	/// <summary>
	/// Called when the closing text finishes; it hides the text and opens the end panel after 0.5
	/// s.
	/// </summary>
	public void TextControllGameEnd()
	{
		StartCoroutine (CoTextControllGameEnd());
	}

	IEnumerator CoTextControllGameEnd()
	{
		TextUiObj.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		LinkEndPanelScript.OpenEndPanel();
	}

	/// <summary>
	/// Keeps the handle of the started prompt coroutine.
	/// </summary>
	void SetQuit()
	{
		QuitCoroutine = StartCoroutine (SetQuitAgain());
	}
	/// <summary>
	/// Shows the quit image for three seconds. A second Escape press during that time loads the
	/// "Inter" scene.
	/// </summary>
	IEnumerator SetQuitAgain()
	{
		isQuit = true;
		float t = 0;
		float a = 0;
		Color c = new Color (1, 1, 1, 0);
		OuitImageObj.SetActive (true);
		OuitImageObj.GetComponent<Image> ().color = c;
		// Alpha rises with t over the first second, holds at 1 until t = 2, then falls as 3 - t.
		// For example, t = 2.5 gives 0.5. At exactly t = 2, neither branch matches and a keeps its
		// previous value.
		while(t < 3)
		{
			// Yielding before reading input means the frame of the first Escape press is never
			// checked, so only a fresh press counts as the second one.
			yield return 0;
			t += Time.deltaTime;
			if(t < 1)
			{
				a = t;
			}
			if(t >= 1 && t < 2)
			{
				a = 1;
			}
			if(t > 2)
			{
				a = 3 - t;
			}
			if(a < 0)
			{
				a = 0;
			}
			c.a = a;
			OuitImageObj.GetComponent<Image> ().color = c;
			if(Input.GetKeyDown(KeyCode.Escape) == true)
			{
				SetSceneLoad();
			}
		}
		OuitImageObj.SetActive (false);
		isQuit = false;
	}





	/// <summary>
	/// Sets isSoundUseItem so SetRoom skips the move sound for the same press.
	/// </summary>
	public void UseItemSound()
	{
		LinkSoundScript.PlaySound(4,1);
		isSoundUseItem = true;
	}
	public void IdouSound()
	{
		LinkSoundScript.PlaySound(18,0.5f);
	}
	public void KakudaiSound()
	{
		LinkSoundScript.PlaySound(2,1);
	}
	public void KeyKachaSound()
	{
		LinkSoundScript.PlaySound(20,1);

	}
	public void OpenDoorSound()
	{
		LinkSoundScript.PlaySound(21,1);

	}
	/// <summary>
	/// Waits one frame, then checks room X0Current for active children "X0", "XX1", "XXX2" and
	/// "XXXX3". All four active plays the success sound; otherwise the item sound plays.
	/// </summary>
	IEnumerator CoCheckCookieSound()
	{
		int n = LinkChangeRoom.X0Current;
		string a = "X";
		string b = "XX";
		string c = "XXX";
		string d = "XXXX";

		string aa = "0";
		string bb = "1";
		string cc = "2";
		string dd = "3";

		// Set before the first yield, so when this runs inside a SetRoom call it is already true
		// when SetRoom decides whether to play the move sound.
		isSoundUseItem = true;
		yield return 0;
		if(RoomObj[n].transform.Find(a + aa).gameObject.activeSelf
			&& RoomObj[n].transform.Find(b + bb).gameObject.activeSelf
			&& RoomObj[n].transform.Find(c + cc).gameObject.activeSelf
			&& RoomObj[n].transform.Find(d + dd).gameObject.activeSelf
			)
		{
			LinkPuzzleScript.PushPuzzleOkOpenSound();
		
		}
		else
		{
			UseItemSound();
		}
	}

	/// <summary>
	/// Same check as the cookie one, but with the Z prefix on room Z0Current: "Z0", "ZZ1", "ZZZ2"
	/// and "ZZZZ3".
	/// </summary>
	IEnumerator CoCheckPenPenSound()
	{
		int n = LinkChangeRoom.Z0Current;
		string a = "Z";
		string b = "ZZ";
		string c = "ZZZ";
		string d = "ZZZZ";
		
		string aa = "0";
		string bb = "1";
		string cc = "2";
		string dd = "3";
		
		isSoundUseItem = true;
		yield return 0;
		if(RoomObj[n].transform.Find(a + aa).gameObject.activeSelf
		   && RoomObj[n].transform.Find(b + bb).gameObject.activeSelf
		   && RoomObj[n].transform.Find(c + cc).gameObject.activeSelf
		   && RoomObj[n].transform.Find(d + dd).gameObject.activeSelf
		   )
		{
			LinkPuzzleScript.PushPuzzleOkOpenSound();
			
		}
		else
		{
			UseItemSound();
		}
	}

	/// <summary>
	/// Same Z-prefixed check, fixed to room 23.
	/// </summary>
	IEnumerator CoCheckDollSound()
	{
		int n = 23;
		string a = "Z";
		string b = "ZZ";
		string c = "ZZZ";
		string d = "ZZZZ";
		
		string aa = "0";
		string bb = "1";
		string cc = "2";
		string dd = "3";
		
		isSoundUseItem = true;
		yield return 0;
		if(RoomObj[n].transform.Find(a + aa).gameObject.activeSelf
		   && RoomObj[n].transform.Find(b + bb).gameObject.activeSelf
		   && RoomObj[n].transform.Find(c + cc).gameObject.activeSelf
		   && RoomObj[n].transform.Find(d + dd).gameObject.activeSelf
		   )
		{
			LinkPuzzleScript.PushPuzzleOkOpenSound();
			
		}
		else
		{
			UseItemSound();
		}
	}

	/// <summary>
	/// Checks room 16 with the digit order 3, 2, 0, 1, that is "Z3", "ZZ2", "ZZZ0" and "ZZZZ1". It
	/// also requires NazoFlag[44] to be 1.
	/// </summary>
	IEnumerator CoCheckFoodSound()
	{
		int n = 16;
		string a = "Z";
		string b = "ZZ";
		string c = "ZZZ";
		string d = "ZZZZ";
		
		string aa = "3";
		string bb = "2";
		string cc = "0";
		string dd = "1";
		
		isSoundUseItem = true;
		yield return 0;
		if(RoomObj[n].transform.Find(a + aa).gameObject.activeSelf
		   && RoomObj[n].transform.Find(b + bb).gameObject.activeSelf
		   && RoomObj[n].transform.Find(c + cc).gameObject.activeSelf
		   && RoomObj[n].transform.Find(d + dd).gameObject.activeSelf
		   && LinkChangeRoom.NazoFlag[44] == 1
		   )
		{
			LinkPuzzleScript.PushPuzzleOkOpenSound();
		}
		else
		{
			UseItemSound();
		}
	}

	/// <summary>
	/// Checks that children J, K, L and M of room 2 are all active.
	/// </summary>
	IEnumerator CoCheckPutSound()
	{
		isSoundUseItem = true;
		yield return 0;
		if(RoomObj[2].transform.Find("J").gameObject.activeSelf
		   && RoomObj[2].transform.Find("K").gameObject.activeSelf
		   && RoomObj[2].transform.Find("L").gameObject.activeSelf
		   && RoomObj[2].transform.Find("M").gameObject.activeSelf
		   )
		{
			LinkPuzzleScript.PushPuzzleOkOpenSound();
		}
		else
		{
			UseItemSound();
		}
	}

	/// <summary>
	/// Suppresses the move sound, then plays the puzzle script's break sound one frame later.
	/// </summary>
	IEnumerator CoBreakButaSound()
	{
		isSoundUseItem = true;
		yield return 0;
			LinkPuzzleScript.BreakeButaSound();
	}

	/// <summary>
	/// Ending sequence started by using item 10.
	/// </summary>
	IEnumerator CoOpenDoorSound()
	{
		isSoundUseItem = true;
		// Locks input, stops tap and time counting, and sets isEnding so Escape no longer opens
		// the quit prompt.
		isMove = false;
		isTapStart = false;
		isEnding = true;
		yield return 0;

		OpenDoorSound();
		RoomUIObj[0].SetActive(false);

		yield return new WaitForSeconds (0.5f);
		EndImageObj.SetActive(true);
		float Timer = 0;
		Color c = new Color(1,1,1,0);
		// Fades EndImageObj in over one second, with alpha equal to elapsed time.
		while(Timer < 1.0f)
		{
			Timer += Time.deltaTime;
			c.a = Timer;
			EndImageObj.GetComponent<Image>().color = c;
			yield return 0;
		}
		// These three objects are hidden while the screen is fully covered, so their removal is
		// not seen.
		EndFalsObjA.SetActive(false);
		EndFalsObjB.SetActive(false);
		EndFalsObjC.SetActive(false);
		yield return new WaitForSeconds (0.5f);
		Timer = 0;
		EndImageBGObj.SetActive(true);
		while(Timer < 1.0f)
		{
			Timer += Time.deltaTime;
			c.a = 1 - Timer;
			EndImageObj.GetComponent<Image>().color = c;
			yield return 0;
		}
		EndImageObj.SetActive(false);

		// The text controller takes over once the cover has faded out.
		LinkTextController.ChangeStart();

	}
}
