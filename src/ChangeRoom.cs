/*
 * Keeps the game's puzzle progress as an array of 100 integer flags, saves each flag to
 * PlayerPrefs under a main key and a backup key, and shows or hides scene objects to match. Start
 * loads the flags in one of three ways, picked by the saved "ResetData" value, and then calls
 * RoomChange. RoomChange reads the flags and turns on or off named children of
 * LinkGuiManager.RoomObj and RoomUIObj, so those child names are part of how this class works. The
 * public Check methods look at which children are active; when a puzzle is solved they clear or
 * set a block of flags through PlayerPrefsSetInt. The coroutines run timed sequences and set
 * LinkGuiManager.isMove to false until they finish.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ChangeRoom : MonoBehaviour {

	/// <summary>
	/// Links set in the Inspector. Start reads and writes counters on the GuiManager and
	/// HintScript, and nearly every method reaches the rooms through LinkGuiManager.RoomObj and
	/// RoomUIObj, so these must be assigned before Start runs.
	/// </summary>
	public GuiManager		LinkGuiManager;
	public TextController	LinkTextController;
	public ItemBox			LinkItemBox;
	public SoundScript		LinkSoundScript;
	public HintScript		LinkHintScript;

	/// <summary>
	/// SetChangeRoom writes this value. Every non-Z branch in RoomChange, and each Z pickup block,
	/// checks for exactly 1. If this held any other value, a flag set through SetChangeRoom would
	/// be skipped by those branches.
	/// </summary>
	public int RoomChangeNum = 1;
	/// <summary>
	/// First index of the Z flag group. For n = 0..3, flag ChangeZ0+2n holds the chosen variant
	/// (1..4) and flag ChangeZ0+2n+1 is a one-shot pickup request. ChangeZ0+8 is the solved flag.
	/// With 25: variants are 25, 27, 29, 31, requests are 26, 28, 30, 32, and solved is 33.
	/// </summary>
	public int ChangeZ0 = 25;
	/// <summary>
	/// Item numbers that the Z pickup blocks pass to LinkItemBox.SetItemReturn. Item0 is used when
	/// only the "Z" child is active, Item1 for "ZZ", Item2 for "ZZZ" and Item3 for "ZZZZ". Start
	/// overwrites the Inspector values of these four.
	/// </summary>
	public int Z0Item0 = 9;
	public int Z0Item1 = 5;
	public int Z0Item2 = 6;
	public int Z0Item3 = 7;
	/// <summary>
	/// Index into RoomObj and RoomUIObj for the room whose Z children and "-25" to "-32" UI markers
	/// the Z code toggles. Start forces this to 13.
	/// </summary>
	public int Z0Current = 13;
	/// <summary>
	/// Second RoomObj index that mirrors the Z variant children of Z0Current. Start sets it to 0,
	/// so that room shows the same variant.
	/// </summary>
	public int Z0Back;
	/// <summary>
	/// First index of the nine flags used by CheckCookie. With 47, flags 47, 49, 51 and 53 are
	/// cleared and 55 is set on success, and the UI names "-48", "-50", "-52" and "-54" come from
	/// the odd offsets. Start does not reset the X0 fields, so their Inspector values apply.
	/// </summary>
	public int ChangeX0 = 47;
	public int X0Item0 = 9;
	public int X0Item1 = 10;
	public int X0Item2 = 11;
	public int X0Item3 = 12;
	/// <summary>
	/// CheckCookie checks the X children of this room and hides its UI markers. X0Back is the room
	/// where "F" is turned on when that puzzle is solved.
	/// </summary>
	public int X0Current = 22;
	public int X0Back = 3;

	/// <summary>
	/// Start allocates 100 entries, so every index passed in from outside must be 0..99. Each entry
	/// is written to "NazoFlag"+i and "NazoFlagBak"+i.
	/// </summary>
	public int[] NazoFlag;//部屋遷移用のフラグ
	/// <summary>
	/// SetEffect moves effect positions toward this object's world position.
	/// </summary>
	public GameObject CanvasCameraObj;//スクリーンポジション取得用カメラ

	/// <summary>
	/// Runs once. It loads progress, updates the counter texts, and applies the flags to the scene
	/// before the GuiManager's start calls.
	/// </summary>
	void Start () {
		// These assignments replace whatever the Inspector held, so changing the Z layout in the
		// scene alone has no effect. The values must change here.
		ChangeZ0	= 25;
		Z0Item0		= 9;
		Z0Item1		= 5;
		Z0Item2		= 6;
		Z0Item3		= 7;
		Z0Current	= 13;
		Z0Back		= 0;
		// A new array starts at zero. The reset branch relies on this: it writes zeros to
		// PlayerPrefs but never fills the array itself.
		NazoFlag = new int[100];
		// 1 wipes saved progress, -1 loads from the "Debug"-prefixed keys, and any other value
		// (including the default 0 when the key is missing) resumes normally.
		int rd = PlayerPrefs.GetInt("ResetData",0);

		// Reset branch: zeros the main and backup key of every flag and counter. It never assigns
		// TapCount, HintCount or TimeCount on the linked components, so the texts below show
		// whatever values those components already hold.
		if(rd == 1){
			for(int i=0; i< NazoFlag.Length; i++ ){
				PlayerPrefs.SetInt("NazoFlag"+i, 0);
				PlayerPrefs.SetInt("NazoFlagBak"+i, 0);
			}
			PlayerPrefs.SetInt("HintCount",0);
			PlayerPrefs.SetInt("HintCountBak",0);
			PlayerPrefs.SetInt("TapCount", 0);
			PlayerPrefs.SetInt("TapCountBak", 0);
			PlayerPrefs.SetFloat("TimeCount", 0);
			PlayerPrefs.SetFloat("TimeCountBak", 0);
		}else if(rd == -1){
			// Debug branch: copies each "DebugNazoFlag"+i straight into the array and both saved
			// keys. Flags have no backup fallback here; the three counters below do fall back to
			// their "Debug…Bak" keys.
			for(int i=0; i< NazoFlag.Length; i++ ){
				NazoFlag[i] = PlayerPrefs.GetInt("DebugNazoFlag"+i, 0);
				PlayerPrefs.SetInt("NazoFlag"+i, NazoFlag[i]);
				PlayerPrefs.SetInt("NazoFlagBak"+i, NazoFlag[i]);
			}
			// A fallback is used only when the first read gives exactly 0. A counter that is truly
			// zero is therefore indistinguishable from a missing key, and the backup value wins.
			LinkGuiManager.TapCount = PlayerPrefs.GetInt("DebugTapCount", 0);
			if(LinkGuiManager.TapCount == 0){
				LinkGuiManager.TapCount = PlayerPrefs.GetInt("DebugTapCountBak", 0);
			}
			LinkHintScript.HintCount = PlayerPrefs.GetInt("DebugHintCount", 0);
			if(LinkHintScript.HintCount == 0){
				LinkHintScript.HintCount = PlayerPrefs.GetInt("DebugHintCountBak", 0);
			}
			LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("DebugTimeCount", 0f);
			if(LinkGuiManager.TimeCount == 0){
				LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("DebugTimeCountBak", 0f);
			}
			// Copies the debug counters into the live and backup keys, so the next normal start
			// resumes from them.
			PlayerPrefs.SetInt("HintCount",  LinkHintScript.HintCount);
			PlayerPrefs.SetInt("HintCountBak", LinkHintScript.HintCount);
			PlayerPrefs.SetInt("TapCount", LinkGuiManager.TapCount);
			PlayerPrefs.SetInt("TapCountBak", LinkGuiManager.TapCount);
			PlayerPrefs.SetFloat("TimeCount", LinkGuiManager.TimeCount);
			PlayerPrefs.SetFloat("TimeCountBak", LinkGuiManager.TimeCount);
		}else{
			// Normal resume. Each flag is read from its main key, and the backup key is consulted
			// only when the main one reads 0.
			for(int i=0; i< NazoFlag.Length; i++ ){
				NazoFlag[i] = PlayerPrefs.GetInt("NazoFlag"+i, 0);
				// Example: "NazoFlag7" missing or 0 and "NazoFlagBak7" = 1 gives NazoFlag[7] = 1.
				// A main value of 2 is kept without looking at the backup.
				if(NazoFlag[i] == 0){
					NazoFlag[i] = PlayerPrefs.GetInt("NazoFlagBak"+i, 0);
				}
			}
			// Counters follow the same main-then-backup rule. For TimeCount the float must equal
			// exactly 0 for the backup to be read.
			LinkGuiManager.TapCount = PlayerPrefs.GetInt("TapCount",0);
			if(LinkGuiManager.TapCount == 0){
				LinkGuiManager.TapCount = PlayerPrefs.GetInt("TapCountBak",0);
			}
			LinkHintScript.HintCount = PlayerPrefs.GetInt("HintCount",0);
			if(LinkHintScript.HintCount == 0){
				LinkHintScript.HintCount = PlayerPrefs.GetInt("HintCountBak",0);
			}
			LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("TimeCount",0f);
			if(LinkGuiManager.TimeCount == 0){
				LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("TimeCountBak",0f);
			}
		}
		// The displayed counts are built from the values just loaded (or left unchanged in the
		// reset branch).
		LinkHintScript.HintText.text = "Hint : " + LinkHintScript.HintCount.ToString();
		LinkGuiManager.TapText.text = "Tap : " + LinkGuiManager.TapCount.ToString();
		LinkGuiManager.SetTimeText(LinkGuiManager.TimeCount);

		// RoomChange runs before SetStartRoom and StartOpenPuzzle, so the room objects already
		// reflect the loaded flags by then.
		RoomChange();
		LinkGuiManager.SetStartRoom();
		LinkGuiManager.StartOpenPuzzle();
	}

	void Update () {
		
	}
	//入室したフラグをクリア以降はデフォルトの部屋に異変を反映
	public void SetChangeRoom( int f){
		// Marks flag f with RoomChangeNum, saves it under both keys, and reapplies the whole scene
		// state. An f outside 0..99 throws before anything is saved.
		NazoFlag[f] = RoomChangeNum;
		PlayerPrefs.SetInt("NazoFlag"+f, NazoFlag[f]);
		PlayerPrefs.SetInt("NazoFlagBak"+f, NazoFlag[f]);
		RoomChange();
	}

	//異変を表示
	private void RoomChange(){

		// RoomChange only applies flags that are set. It never restores objects for flags that are
		// 0, so each call only adds or overrides changes on top of the current scene. Every
		// Transform.Find here returns null for a missing child name, and the following .gameObject
		// then throws, stopping the rest of the pass.
		if(NazoFlag[1] == 1){
			LinkGuiManager.RoomObj[1].transform.Find("B").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[5].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[5].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[5].transform.Find("D").gameObject.SetActive(true);
		}
		// Order matters: flag 2 turns off what flag 1 turned on. With flags 1 and 2 both set, room
		// 1 ends with "B" off and "C" on, and room 5 ends with only "E" of B..E active.
		if(NazoFlag[2] == 1){
			LinkGuiManager.RoomObj[1].transform.Find("B").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[5].transform.Find("B").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("C").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("D").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(true);

			// The marker "-3" is turned on here and off again by the next branch. It stays visible
			// only while flag 2 is set and flag 3 is not.
			LinkGuiManager.RoomUIObj[5].transform.Find("-3").gameObject.SetActive(true);
		}
		// Flags 4 to 11 repeat this pair pattern: the even flag shows objects and a UI marker, and
		// the following odd flag shows the next object and hides that marker again.
		if(NazoFlag[3] == 1){
			LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[5].transform.Find("-3").gameObject.SetActive(false);
		}
		if(NazoFlag[4] == 1){
			LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[6].transform.Find("-5").gameObject.SetActive(true);
		}
		if(NazoFlag[5] == 1){
			LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[6].transform.Find("-5").gameObject.SetActive(false);
		}
		if(NazoFlag[6] == 1){
			LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[7].transform.Find("B").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[7].transform.Find("-7").gameObject.SetActive(true);
		}
		if(NazoFlag[7] == 1){
			LinkGuiManager.RoomObj[7].transform.Find("C").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[7].transform.Find("-7").gameObject.SetActive(false);
		}
		if(NazoFlag[8] == 1){
			LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[8].transform.Find("B").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[8].transform.Find("-9").gameObject.SetActive(true);
		}
		if(NazoFlag[9] == 1){
			LinkGuiManager.RoomObj[8].transform.Find("C").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[8].transform.Find("-9").gameObject.SetActive(false);
		}
		if(NazoFlag[10] == 1){
			LinkGuiManager.RoomObj[2].transform.Find("B").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[9].transform.Find("B").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[9].transform.Find("-11").gameObject.SetActive(true);
		}
		if(NazoFlag[11] == 1){
			LinkGuiManager.RoomObj[9].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("C").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[9].transform.Find("-11").gameObject.SetActive(false);
		}
		// Flag 12 also shows the three "Sabo" children. Flag 14 later does the same with the three
		// "Tree" children of room 11, and it also adds "D" to room 10.
		if(NazoFlag[12] == 1){
			LinkGuiManager.RoomObj[10].transform.Find("SaboA").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[10].transform.Find("SaboB").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[10].transform.Find("SaboC").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[3].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[10].transform.Find("B").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[10].transform.Find("-13").gameObject.SetActive(true);
		}
		if(NazoFlag[13] == 1){
			LinkGuiManager.RoomObj[10].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[10].transform.Find("-13").gameObject.SetActive(false);
		}
		if(NazoFlag[14] == 1){
			LinkGuiManager.RoomObj[11].transform.Find("TreeA").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[11].transform.Find("TreeB").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[11].transform.Find("TreeC").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[3].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[11].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[10].transform.Find("D").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[11].transform.Find("-15").gameObject.SetActive(true);
		}
		if(NazoFlag[15] == 1){
			LinkGuiManager.RoomObj[11].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[3].transform.Find("E").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[11].transform.Find("-15").gameObject.SetActive(false);
		}
		// Flags 16 to 21 each add one child in room 12 and one in room 2. Flags 16 to 19 and 21
		// hide markers "-16" to "-19" and "-21", while flag 20 shows "-21", so that marker is
		// visible only between flags 20 and 21.
		if(NazoFlag[16] == 1){
			LinkGuiManager.RoomObj[12].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[12].transform.Find("-16").gameObject.SetActive(false);
		}
		if(NazoFlag[17] == 1){
			LinkGuiManager.RoomObj[12].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[12].transform.Find("-17").gameObject.SetActive(false);
		}
		if(NazoFlag[18] == 1){
			LinkGuiManager.RoomObj[12].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[12].transform.Find("-18").gameObject.SetActive(false);
		}
		if(NazoFlag[19] == 1){
			LinkGuiManager.RoomObj[12].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("G").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[12].transform.Find("-19").gameObject.SetActive(false);
		}
		if(NazoFlag[20] == 1){
			LinkGuiManager.RoomObj[12].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("H").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[12].transform.Find("-21").gameObject.SetActive(true);
		}
		if(NazoFlag[21] == 1){
			LinkGuiManager.RoomObj[12].transform.Find("G").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("I").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[12].transform.Find("-21").gameObject.SetActive(false);
		}
		// Flags 22 and 23 chain UI markers in room 0: flag 22 swaps "-22" for "-23", flag 23 swaps
		// "-23" for "-35", and flag 35 further down hides "-35".
		if(NazoFlag[22] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("-22").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[0].transform.Find("-23").gameObject.SetActive(true);
		}
		if(NazoFlag[23] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("-23").gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[0].transform.Find("-35").gameObject.SetActive(true);
		}

		// Z display block for n = 0. A variant value of 1..4 in NazoFlag[25] turns on "Z0", "ZZ0",
		// "ZZZ0" or "ZZZZ0" in both Z0Current and Z0Back. Example: value 3 turns on "ZZZ0" in
		// rooms 13 and 0. A value above 4 turns on no variant but still swaps the UI markers.
		if(NazoFlag[ChangeZ0] > 0){
			int n	= 0;
			int RoomNum = Z0Current;
			int BackNum = Z0Back;
			int num0	= ChangeZ0 + n *2;
			int num1	= ChangeZ0 + 1 + n*2;
			// UI marker names are the flag numbers with a minus sign. For n = 0 they are "-25"
			// (shown while empty) and "-26" (shown while a variant is placed).
			string na0	= "-" + num0.ToString();
			string na1	= "-" + num1.ToString();
			string ns	= n.ToString();
			string na = "Z";
			string na2 = "ZZ";
			string na3 = "ZZZ";
			string na4 = "ZZZZ";
			// These checks only turn variants on. A variant left active from an earlier value
			// stays active unless a pickup block turns all four off.
			if(NazoFlag[num0] == 1){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 2){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 3){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 4){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 1){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 2){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na2 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 3){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na3 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 4){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na4 + ns).gameObject.SetActive(true);
			}
			// Swaps the room's marker from the "empty" name to the "placed" name, matching the
			// variant just shown.
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(true);
		}

		//黄金の絵画「絵画（黄金）」　0
		if(NazoFlag[ChangeZ0+1] == 1){
			// Pickup block for n = 0, run when request flag 26 is exactly 1. It relies on the
			// display block above having already turned on the current variant in this same pass,
			// because it reads activeSelf to choose the item.
			int n	= 0;
			int RoomNum = Z0Current;
			int BackNum = Z0Back;
			int Item0 = Z0Item0;
			int Item1 = Z0Item1;
			int Item2 = Z0Item2;
			int Item3 = Z0Item3 ;
			int num0	= ChangeZ0 + n *2;
			int num1	= ChangeZ0 + 1 + n*2;
			string na0	= "-" + num0.ToString();
			string na1	= "-" + num1.ToString();
			string ns	= n.ToString();
			string na = "Z";
			string na2 = "ZZ";
			string na3 = "ZZZ";
			string na4 = "ZZZZ";
			// With an empty item box the item is handed over. Otherwise the full-box object is
			// shown and isMove is set false, and the variant stays in place.
			if(LinkItemBox.CheckItemBoxEmpty()){
				// Later checks override earlier ones, so if several variants are active the
				// longest name wins. Example: flag 25 = 2 turns on "ZZ0", and getNum becomes
				// Z0Item1 = 5.
				int getNum = Item0;
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.activeSelf)
				{
					getNum = Item1;
				}
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.activeSelf)
				{
					getNum = Item2;
				}
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.activeSelf)
				{
					getNum = Item3;
				}
				// After the item is given, all four variants are turned off in both rooms. This
				// also clears any stale variants left from earlier values.
				LinkItemBox.SetItemReturn(getNum);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na2 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na3 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na4 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(false);
				LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(true);
				// Clearing the variant flag means the display block above will not show the item
				// again on the next pass.
				PlayerPrefsSetInt(num0, 0);
			}else{
				// The variant and its flag are left as they are, so the player can ask again once
				// the box has room.
				LinkGuiManager.ItemBoxFulObj.SetActive(true);
				LinkGuiManager.isMove = false;
			}
			// The request flag is reset whether or not the pickup succeeded. A full box therefore
			// does not repeat the pickup on every later RoomChange pass.
			PlayerPrefsSetInt(num1, 0);
		}


		// n = 1 copy of the display block: variant flag 27, children "Z1".."ZZZZ1", markers "-27"
		// and "-28".
		if(NazoFlag[ChangeZ0+2] > 0){
			int n	= 1;
			int RoomNum = Z0Current;
			int BackNum = Z0Back;
			int num0	= ChangeZ0 + n *2;
			int num1	= ChangeZ0 + 1 + n*2;
			string na0	= "-" + num0.ToString();
			string na1	= "-" + num1.ToString();
			string ns	= n.ToString();
			string na = "Z";
			string na2 = "ZZ";
			string na3 = "ZZZ";
			string na4 = "ZZZZ";
			if(NazoFlag[num0] == 1){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 2){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 3){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 4){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 1){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 2){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na2 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 3){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na3 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 4){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na4 + ns).gameObject.SetActive(true);
			}
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(true);
		}
		

		//黄金の絵画だけ違う処理が必要
		if(NazoFlag[ChangeZ0+3] == 1){
			// n = 1 copy of the pickup block, triggered by request flag 28. It works exactly as
			// the n = 0 block, but on children "Z1".."ZZZZ1" and flags 27 and 28.
			int n	= 1;
			int RoomNum = Z0Current;
			int BackNum = Z0Back;
			int Item0 = Z0Item0;
			int Item1 = Z0Item1;
			int Item2 = Z0Item2;
			int Item3 = Z0Item3 ;

			// num0 = 25 + 2 = 27 and num1 = 28. These name the flags and the "-27" and "-28"
			// markers that this copy uses.
			int num0	= ChangeZ0 + n*2;
			int num1	= ChangeZ0 + 1 + n*2;
			string na0	= "-" + num0.ToString();
			string na1	= "-" + num1.ToString();
			string ns	= n.ToString();
			string na = "Z";
			string na2 = "ZZ";
			string na3 = "ZZZ";
			string na4 = "ZZZZ";
			if(LinkItemBox.CheckItemBoxEmpty()){
				int getNum = Item0;
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.activeSelf)
				{
					getNum = Item1;
				}
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.activeSelf)
				{
					getNum = Item2;
				}
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.activeSelf)
				{
					getNum = Item3;
				}
				LinkItemBox.SetItemReturn(getNum);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na2 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na3 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na4 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(false);
				LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(true);
				PlayerPrefsSetInt(num0, 0);
			}else{
				LinkGuiManager.ItemBoxFulObj.SetActive(true);
				LinkGuiManager.isMove = false;
			}
			PlayerPrefsSetInt(num1, 0);
		}


		// n = 2 display block: variant flag 29, children suffixed "2", markers "-29" and "-30".
		if(NazoFlag[ChangeZ0+4] > 0){
			int n	= 2;
			int RoomNum = Z0Current;
			int BackNum = Z0Back;
			int num0	= ChangeZ0 + n *2;
			int num1	= ChangeZ0 + 1 + n*2;
			string na0	= "-" + num0.ToString();
			string na1	= "-" + num1.ToString();
			string ns	= n.ToString();
			string na = "Z";
			string na2 = "ZZ";
			string na3 = "ZZZ";
			string na4 = "ZZZZ";
			if(NazoFlag[num0] == 1){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 2){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 3){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 4){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 1){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 2){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na2 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 3){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na3 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 4){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na4 + ns).gameObject.SetActive(true);
			}
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(true);
		}
		//黄金の絵画だけ違う処理が必要
		if(NazoFlag[ChangeZ0+5] == 1){
			// n = 2 pickup block, triggered by request flag 30. On success it clears flag 29.
			int n	= 2;
			int RoomNum = Z0Current;
			int BackNum = Z0Back;
			int Item0 = Z0Item0;
			int Item1 = Z0Item1;
			int Item2 = Z0Item2;
			int Item3 = Z0Item3 ;

			int num0	= ChangeZ0 + n *2;
			int num1	= ChangeZ0 + 1 + n*2;
			string na0	= "-" + num0.ToString();
			string na1	= "-" + num1.ToString();
			string ns	= n.ToString();
			string na = "Z";
			string na2 = "ZZ";
			string na3 = "ZZZ";
			string na4 = "ZZZZ";
			if(LinkItemBox.CheckItemBoxEmpty()){
				int getNum = Item0;
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.activeSelf)
				{
					getNum = Item1;
				}
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.activeSelf)
				{
					getNum = Item2;
				}
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.activeSelf)
				{
					getNum = Item3;
				}
				LinkItemBox.SetItemReturn(getNum);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na2 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na3 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na4 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(false);
				LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(true);
				PlayerPrefsSetInt(num0, 0);
			}else{
				LinkGuiManager.ItemBoxFulObj.SetActive(true);
				LinkGuiManager.isMove = false;
			}

			PlayerPrefsSetInt(num1, 0);
		}

		// n = 3 display block: variant flag 31, children suffixed "3", markers "-31" and "-32".
		if(NazoFlag[ChangeZ0+6] > 0){
			int n	= 3;
			int RoomNum = Z0Current;
			int BackNum = Z0Back;
			int num0	= ChangeZ0 + n *2;
			int num1	= ChangeZ0 + 1 + n*2;
			string na0	= "-" + num0.ToString();
			string na1	= "-" + num1.ToString();
			string ns	= n.ToString();
			string na = "Z";
			string na2 = "ZZ";
			string na3 = "ZZZ";
			string na4 = "ZZZZ";
			if(NazoFlag[num0] == 1){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 2){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 3){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 4){
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 1){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 2){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na2 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 3){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na3 + ns).gameObject.SetActive(true);
			}
			if(NazoFlag[num0] == 4){
				LinkGuiManager.RoomObj[BackNum].transform.Find(na4 + ns).gameObject.SetActive(true);
			}
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(true);
		}
		//黄金の絵画だけ違う処理が必要
		if(NazoFlag[ChangeZ0+7] == 1){
			// n = 3 pickup block, triggered by request flag 32. On success it clears flag 31.
			int n	= 3;
			int RoomNum = Z0Current;
			int BackNum = Z0Back;
			int Item0 = Z0Item0;
			int Item1 = Z0Item1;
			int Item2 = Z0Item2;
			int Item3 = Z0Item3 ;

			int num0	= ChangeZ0 + n *2;
			int num1	= ChangeZ0 + 1 + n*2;
			string na0	= "-" + num0.ToString();
			string na1	= "-" + num1.ToString();
			string ns	= n.ToString();
			string na = "Z";
			string na2 = "ZZ";
			string na3 = "ZZZ";
			string na4 = "ZZZZ";
			if(LinkItemBox.CheckItemBoxEmpty()){
				int getNum = Item0;
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.activeSelf)
				{
					getNum = Item1;
				}
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.activeSelf)
				{
					getNum = Item2;
				}
				if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.activeSelf)
				{
					getNum = Item3;
				}
				LinkItemBox.SetItemReturn(getNum);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na2 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na3 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomObj[BackNum].transform.Find(na4 + ns).gameObject.SetActive(false);
				LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(false);
				LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(true);
				PlayerPrefsSetInt(num0, 0);
			}else{
				LinkGuiManager.ItemBoxFulObj.SetActive(true);
				LinkGuiManager.isMove = false;
			}
			PlayerPrefsSetInt(num1, 0);
		}

		// Solved state of the Z group (flag ChangeZ0+8, which CheckPenPen sets). It hides all
		// eight Z markers and shows a fixed set of variants in both rooms, then opens the next
		// step in room 13.
		if(NazoFlag[33] == 1){
			string na = "Z";
			string na2 = "ZZ";
			string na3 = "ZZZ";
			string na4 = "ZZZZ";
			string ns1 = "3";
			string ns2 = "0";
			string ns3 = "1";
			string ns4 = "2";

			// na2 is the "ZZ" prefix, while na2a to na7a are marker names such as "-27" and "-32".
			// The similar names refer to different things.
			int RoomNum = Z0Current;
			int BackNum = Z0Back;
			int num0	= ChangeZ0;
			int num1	= ChangeZ0+1;
			int num2	= ChangeZ0+2;
			int num3	= ChangeZ0+3;
			int num4	= ChangeZ0+4;
			int num5	= ChangeZ0+5;
			int num6	= ChangeZ0+6;
			int num7	= ChangeZ0+7;
			string na0	= "-" + num0.ToString();
			string na1	= "-" + num1.ToString();
			string na2a	= "-" + num2.ToString();
			string na3a	= "-" + num3.ToString();
			string na4a	= "-" + num4.ToString();
			string na5a	= "-" + num5.ToString();
			string na6a	= "-" + num6.ToString();
			string na7a	= "-" + num7.ToString();

			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(false);//1
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na3a).gameObject.SetActive(false);//3
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na5a).gameObject.SetActive(false);//5
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na7a).gameObject.SetActive(false);//7

			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(false);//0
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na2a).gameObject.SetActive(false);//2
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na4a).gameObject.SetActive(false);//4
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na6a).gameObject.SetActive(false);//6

			// The fixed arrangement pairs each prefix with a different slot: "Z3", "ZZ0", "ZZZ1"
			// and "ZZZZ2". Variants turned on earlier in the pass by other slot values are not
			// turned off here.
			LinkGuiManager.RoomObj[RoomNum].transform.Find(na + ns1).gameObject.SetActive(true);
			LinkGuiManager.RoomObj[RoomNum].transform.Find(na2 + ns2).gameObject.SetActive(true);
			LinkGuiManager.RoomObj[RoomNum].transform.Find(na3 + ns3).gameObject.SetActive(true);
			LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + ns4).gameObject.SetActive(true);

			LinkGuiManager.RoomObj[BackNum].transform.Find(na + ns1).gameObject.SetActive(true);
			LinkGuiManager.RoomObj[BackNum].transform.Find(na2 + ns2).gameObject.SetActive(true);
			LinkGuiManager.RoomObj[BackNum].transform.Find(na3 + ns3).gameObject.SetActive(true);
			LinkGuiManager.RoomObj[BackNum].transform.Find(na4 + ns4).gameObject.SetActive(true);

			// Shows the next step in room 13 and room 0, and the marker "-34" that flag 34 below
			// hides again.
			LinkGuiManager.RoomObj[13].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[0].transform.Find("D").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[13].transform.Find("-34").gameObject.SetActive(true);
		}
		// Here flags 34, 35 and 36 act only when they equal exactly 1. CheckKasa reads the same
		// three flags as values 0..2.
		if(NazoFlag[34] == 1){
			LinkGuiManager.RoomObj[13].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[0].transform.Find("E").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[13].transform.Find("-34").gameObject.SetActive(false);
		}
		if(NazoFlag[35] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[0].transform.Find("-35").gameObject.SetActive(false);
		}

		// Flags 36 and 37 add "J" and "K" to room 2. These are two of the four children
		// CheckColorItem requires.
		if(NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[15].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("J").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[15].transform.Find("-37").gameObject.SetActive(true);
		}
		if(NazoFlag[37] == 1){
			LinkGuiManager.RoomObj[15].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[2].transform.Find("K").gameObject.SetActive(true);

			LinkGuiManager.RoomUIObj[15].transform.Find("-37").gameObject.SetActive(false);
		}
	}

	// Inu用の異変

	public void InuChange(int a){
		// Always hides room 3 "C" and room 4 "A" and "B" first. Only a = 1 turns "C" and "B" back
		// on and shows marker "20"; any other value leaves all three hidden. Room 4 "A" is never
		// turned back on here. Because this hides room 3 "C", it also undoes what flag 13 turned
		// on in RoomChange.
		LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[4].transform.Find("A").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[4].transform.Find("B").gameObject.SetActive(false);
		switch(a){
		case 1:
			LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(true);

			LinkGuiManager.RoomObj[4].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[4].transform.Find("20").gameObject.SetActive(true);
			break;
		default:
			break;
		}
	}

	public void CheckKasa(){
		// Turns off all 27 children "0".."26" of room 0, then turns on at most one, chosen from
		// flags 34, 35 and 36.
		LinkGuiManager.RoomObj[0].transform.Find("0").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("1").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("2").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("3").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("4").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("5").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("6").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("7").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("8").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("9").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("10").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("11").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("12").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("13").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("14").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("15").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("16").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("17").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("18").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("19").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("20").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("21").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("22").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("23").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("24").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("25").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("26").gameObject.SetActive(false);
		// The branches encode the three flags as digits in base 3: child = 9*NazoFlag[34] +
		// 3*NazoFlag[35] + NazoFlag[36]. Example: 1, 0, 1 gives child "10", and 2, 1, 2 gives
		// "23". If any flag is outside 0..2, no branch matches and all 27 stay hidden.
		if(NazoFlag[34] == 0 && NazoFlag[35] == 0 && NazoFlag[36] == 0){
			LinkGuiManager.RoomObj[0].transform.Find("0").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 0 && NazoFlag[35] == 0 && NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("1").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 0 && NazoFlag[35] == 0 && NazoFlag[36] == 2){
			LinkGuiManager.RoomObj[0].transform.Find("2").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 0 && NazoFlag[35] == 1 && NazoFlag[36] == 0){
			LinkGuiManager.RoomObj[0].transform.Find("3").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 0 && NazoFlag[35] == 1 && NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("4").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 0 && NazoFlag[35] == 1 && NazoFlag[36] == 2){
			LinkGuiManager.RoomObj[0].transform.Find("5").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 0 && NazoFlag[35] == 2 && NazoFlag[36] == 0){
			LinkGuiManager.RoomObj[0].transform.Find("6").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 0 && NazoFlag[35] == 2 && NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("7").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 0 && NazoFlag[35] == 2 && NazoFlag[36] == 2){
			LinkGuiManager.RoomObj[0].transform.Find("8").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 1 && NazoFlag[35] == 0 && NazoFlag[36] == 0){
			LinkGuiManager.RoomObj[0].transform.Find("9").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 1 && NazoFlag[35] == 0 && NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("10").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 1 && NazoFlag[35] == 0 && NazoFlag[36] == 2){
			LinkGuiManager.RoomObj[0].transform.Find("11").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 1 && NazoFlag[35] == 1 && NazoFlag[36] == 0){
			LinkGuiManager.RoomObj[0].transform.Find("12").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 1 && NazoFlag[35] == 1 && NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("13").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 1 && NazoFlag[35] == 1 && NazoFlag[36] == 2){
			LinkGuiManager.RoomObj[0].transform.Find("14").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 1 && NazoFlag[35] == 2 && NazoFlag[36] == 0){
			LinkGuiManager.RoomObj[0].transform.Find("15").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 1 && NazoFlag[35] == 2 && NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("16").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 1 && NazoFlag[35] == 2 && NazoFlag[36] == 2){
			LinkGuiManager.RoomObj[0].transform.Find("17").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 2 && NazoFlag[35] == 0 && NazoFlag[36] == 0){
			LinkGuiManager.RoomObj[0].transform.Find("18").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 2 && NazoFlag[35] == 0 && NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("19").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 2 && NazoFlag[35] == 0 && NazoFlag[36] == 2){
			LinkGuiManager.RoomObj[0].transform.Find("20").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 2 && NazoFlag[35] == 1 && NazoFlag[36] == 0){
			LinkGuiManager.RoomObj[0].transform.Find("21").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 2 && NazoFlag[35] == 1 && NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("22").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 2 && NazoFlag[35] == 1 && NazoFlag[36] == 2){
			LinkGuiManager.RoomObj[0].transform.Find("23").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 2 && NazoFlag[35] == 2 && NazoFlag[36] == 0){
			LinkGuiManager.RoomObj[0].transform.Find("24").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 2 && NazoFlag[35] == 2 && NazoFlag[36] == 1){
			LinkGuiManager.RoomObj[0].transform.Find("25").gameObject.SetActive(true);
		}else if(NazoFlag[34] == 2 && NazoFlag[35] == 2 && NazoFlag[36] == 2){
			LinkGuiManager.RoomObj[0].transform.Find("26").gameObject.SetActive(true);
		}
	}


	public void CheckColorItem(){
		// One-shot: once flag 61 is set, later calls do nothing, even if the four children change.
		if(NazoFlag[61] == 1){
			return ;
		}
		// All four of room 2's "J", "K", "L" and "M" must be active. RoomChange turns on "J" and
		// "K" through flags 36 and 37.
		if(LinkGuiManager.RoomObj[2].transform.Find("J").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[2].transform.Find("K").gameObject.activeSelf && 
			LinkGuiManager.RoomObj[2].transform.Find("L").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[2].transform.Find("M").gameObject.activeSelf){
			NazoFlag[61] = 1;
			PlayerPrefsSetInt(61, 1);
			LinkGuiManager.RoomObj[2].transform.Find("O").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.SetActive(true);
		}
	}
	public void CheckHikidashi(){
		// Recomputes flag 52 on every call from the five room 15 children "C" to "G". All active
		// shows "-53" and saves 1; anything else hides it and saves 0, so the flag can go back to
		// 0. CheckDoll also writes index 52.
		if(LinkGuiManager.RoomObj[15].transform.Find("C").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[15].transform.Find("D").gameObject.activeSelf && 
			LinkGuiManager.RoomObj[15].transform.Find("E").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[15].transform.Find("F").gameObject.activeSelf &&
			LinkGuiManager.RoomObj[15].transform.Find("G").gameObject.activeSelf){
			LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(true);
			NazoFlag[52] = 1;
			PlayerPrefsSetInt(52, 1);
		}else{
			LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(false);
			NazoFlag[52] = 0;
			PlayerPrefsSetInt(52, 0);
		}
	}
	//クッキー
	public void CheckCookie() {
		// Each pair is a cleared flag (even offset) and a marker name (next odd offset). With
		// ChangeX0 = 47 the markers are "-48", "-50", "-52" and "-54", and n7 = 55 is the solved
		// flag.
		int n0		= ChangeX0;
		int num0	= ChangeX0+1;
		string na0	= "-" + num0.ToString();

		int n1		= ChangeX0+2;
		int n2		= ChangeX0+3;
		string na1	= "-" + n2.ToString();

		int n3		= ChangeX0+4;
		int n4		= ChangeX0+5;
		string na2	= "-" + n4.ToString();

		int n5		= ChangeX0+6;
		int n6		= ChangeX0+7;
		string na3	= "-" + n6.ToString();

		int n7		= ChangeX0+8;
		int RoomNum = X0Current;

		int BackNum = X0Back;
		string na = "X";
		string na2s = "XX";
		string na3s = "XXX";
		string na4 = "XXXX";
		string n4s = "0";
		string n5s = "1";
		string n6s = "2";
		string n7s = "3";
		// The solution is "X0", "XX1", "XXX2" and "XXXX3" all active in room X0Current. na2 is a
		// marker name ("-52"), while na2s is the "XX" prefix.
		if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na + n4s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na2s + n5s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na3s + n6s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + n7s).gameObject.activeSelf
		){
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na2).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na3).gameObject.SetActive(false);

			// Marker "-64" is found in RoomUIObj[22] by a fixed index, not through X0Current, so
			// it only stays in step with the hidden markers while X0Current is 22.
			LinkGuiManager.RoomObj[RoomNum].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[BackNum].transform.Find("F").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[22].transform.Find("-64").gameObject.SetActive(true);

			// Clearing the four slot flags and setting n7 saves the solved state. This method does
			// not call RoomChange, so nothing else is redrawn until a later pass.
			NazoFlag[n0] = 0;
			PlayerPrefsSetInt(n0, 0);

			NazoFlag[n1] = 0;
			PlayerPrefsSetInt(n1, 0);

			NazoFlag[n3] = 0;
			PlayerPrefsSetInt(n3, 0);

			NazoFlag[n5] = 0;
			PlayerPrefsSetInt(n5, 0);

			NazoFlag[n7] = 1;
			PlayerPrefsSetInt(n7, 1);
		}
	}

	//ペンペンパズル チェック
	public void CheckPenPen() {
		// The same routine as CheckCookie applied to the Z group. With ChangeZ0 = 25 it hides
		// markers "-26", "-28", "-30" and "-32", clears flags 25, 27, 29 and 31, and sets flag 33.
		int n0		= ChangeZ0;
		int num0	= ChangeZ0+1;
		string na0	= "-" + num0.ToString();

		int n1		= ChangeZ0+2;
		int n2		= ChangeZ0+3;
		string na1	= "-" + n2.ToString();

		int n3		= ChangeZ0+4;
		int n4		= ChangeZ0+5;
		string na2	= "-" + n4.ToString();

		int n5		= ChangeZ0+6;
		int n6		= ChangeZ0+7;
		string na3	= "-" + n6.ToString();

		int n7		= ChangeZ0+8;
		int RoomNum = Z0Current;

		string na = "Z";
		string na2s = "ZZ";
		string na3s = "ZZZ";
		string na4 = "ZZZZ";
		string n4s = "0";
		string n5s = "1";
		string n6s = "2";
		string n7s = "3";
		// The expected arrangement is "Z0", "ZZ1", "ZZZ2" and "ZZZZ3" in room Z0Current. This
		// differs from the arrangement that RoomChange shows once flag 33 is set.
		if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na + n4s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na2s + n5s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na3s + n6s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + n7s).gameObject.activeSelf
		){
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na2).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na3).gameObject.SetActive(false);

			// No scene objects are shown on success here. The flag 33 branch of RoomChange shows
			// them on its next pass.
			NazoFlag[n0] = 0;
			PlayerPrefsSetInt(n0, 0);

			NazoFlag[n1] = 0;
			PlayerPrefsSetInt(n1, 0);

			NazoFlag[n3] = 0;
			PlayerPrefsSetInt(n3, 0);

			NazoFlag[n5] = 0;
			PlayerPrefsSetInt(n5, 0);

			NazoFlag[n7] = 1;
			PlayerPrefsSetInt(n7, 1);
		}
	}

	//ごはんパズル チェック
	public void CheckFood() {
		// The same routine with fixed numbers: flags 65, 67, 69 and 71 are cleared and 73 is set,
		// room 16 is checked, and room 3 receives "D". Flag 71 is also cleared by
		// CoCheckBerroomTakara.
		int n0		= 65;
		string na0	= "-66";

		int n1		= 67;
		string na1	= "-68";

		int n3		= 69;
		string na2	= "-70";

		int n5		= 71;
		string na3	= "-72";

		int n7		= 73;
		int RoomNum = 16;

		int BackNum = 3;
		string na = "Z";
		string na2s = "ZZ";
		string na3s = "ZZZ";
		string na4 = "ZZZZ";
		string n4s = "3";
		string n5s = "2";
		string n6s = "0";
		string n7s = "1";
		// Besides the arrangement "Z3", "ZZ2", "ZZZ0" and "ZZZZ1", flag 44 must equal 1. Without
		// it the puzzle does not complete even with the right pieces.
		if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na + n4s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na2s + n5s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na3s + n6s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + n7s).gameObject.activeSelf &&
		   NazoFlag[44] == 1
		){
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na2).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na3).gameObject.SetActive(false);

			LinkGuiManager.RoomObj[RoomNum].transform.Find("E").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[BackNum].transform.Find("D").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find("-74").gameObject.SetActive(true);

			NazoFlag[n0] = 0;
			PlayerPrefsSetInt(n0, 0);

			NazoFlag[n1] = 0;
			PlayerPrefsSetInt(n1, 0);

			NazoFlag[n3] = 0;
			PlayerPrefsSetInt(n3, 0);

			NazoFlag[n5] = 0;
			PlayerPrefsSetInt(n5, 0);

			NazoFlag[n7] = 1;
			PlayerPrefsSetInt(n7, 1);
		}
	}
	//人形パズル
	public void CheckDoll() {
		// Fixed-number version for room 23: flags 50, 52, 54 and 56 are cleared, 58 is set, and
		// room 2 gets "J". Index 52 is shared with CheckHikidashi and index 54 with CoCheckFood,
		// so each of those can overwrite this one's values.
		int n0		= 50;
		string na0	= "-51";

		int n1		= 52;
		string na1	= "-53";

		int n3		= 54;
		string na2	= "-55";

		int n5		= 56;
		string na3	= "-57";

		int n7		= 58;
		int RoomNum = 23;

		int BackNum = 2;
		string na = "Z";
		string na2s = "ZZ";
		string na3s = "ZZZ";
		string na4 = "ZZZZ";
		string n4s = "0";
		string n5s = "1";
		string n6s = "2";
		string n7s = "3";
		// Solved when "Z0", "ZZ1", "ZZZ2" and "ZZZZ3" are all active in room 23.
		if(LinkGuiManager.RoomObj[RoomNum].transform.Find(na + n4s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na2s + n5s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na3s + n6s).gameObject.activeSelf &&
		   LinkGuiManager.RoomObj[RoomNum].transform.Find(na4 + n7s).gameObject.activeSelf
		){
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na0).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na1).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na2).gameObject.SetActive(false);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find(na3).gameObject.SetActive(false);

			LinkGuiManager.RoomObj[RoomNum].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[BackNum].transform.Find("J").gameObject.SetActive(true);
			LinkGuiManager.RoomUIObj[RoomNum].transform.Find("-59").gameObject.SetActive(true);

			NazoFlag[n0] = 0;
			PlayerPrefsSetInt(n0, 0);

			NazoFlag[n1] = 0;
			PlayerPrefsSetInt(n1, 0);

			NazoFlag[n3] = 0;
			PlayerPrefsSetInt(n3, 0);

			NazoFlag[n5] = 0;
			PlayerPrefsSetInt(n5, 0);

			NazoFlag[n7] = 1;
			PlayerPrefsSetInt(n7, 1);
		}
	}

	//コイン落とし
	IEnumerator CoCoinOtoshi(){
		// Movement is blocked for the whole animation and only turned back on at the very end.
		LinkGuiManager.isMove = false;
		GameObject Pos 	= LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject;
		// The target is read once as a position, and the start position is saved before the loop.
		// Each frame therefore interpolates from a fixed start rather than from the moving object.
		Vector3 Pos2 	= LinkGuiManager.RoomObj[3].transform.Find("Pos2").gameObject.transform.position;
		Vector3 Pos1	= Pos.transform.position;
		float ac		= 0f;
		float per		= 0f;

		while (true) {
			ac += Time.deltaTime;
			// The progress rises with the square of the elapsed time. At 0.5 s it is 1.2*0.25 =
			// 0.3, so the object is 30% of the way down. Mathf.Lerp clamps at 1, which is reached
			// near 0.913 s, so the object rests on the target until the loop exits at 1 s.
			per = Mathf.Pow(ac, 2f) * 1.2f;
			Vector3 sou = Pos.transform.position;
			sou.y = Mathf.Lerp(Pos1.y, Pos2.y, per);
			Pos.transform.position = sou;
			if(ac >= 1f){
				break;
			}
			// Yielding 0 resumes the loop on the next frame, so the motion advances once per frame
			// using Time.deltaTime.
			yield return 0;
		}
		// A short pause before the swap, so the finished drop stays on screen.
		yield return new WaitForSeconds(0.2f);
		LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[3].transform.Find("ZZCoin").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[3].transform.Find("Pos2").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[3].transform.Find("ZZCoin2").gameObject.SetActive(true);		
		LinkGuiManager.RoomUIObj[3].transform.Find("-25").gameObject.SetActive(true);	
		// Value 2 marks this step as done. It is saved under both keys through PlayerPrefsSetInt.
		NazoFlag[24] = 2;
		PlayerPrefsSetInt(24,2);
		LinkGuiManager.isMove = true;
	}

	//遺跡
	void MahouBinBlack(){
		// Starts the coroutine and returns at once. The caller does not wait for the 2 s sequence.
		StartCoroutine(CoMahouBinBlack());
	}

	//遺跡 
	IEnumerator CoMahouBinBlack(){
		// Room 13 sequence: "D" on, then "F" on, then "D" and "C" off with "G" and "E" on and
		// marker "-88" swapped for "-89", and finally "F" off. Waits of 0.5, 0.5 and 1 s separate
		// the steps.
		LinkGuiManager.isMove = false;
		LinkGuiManager.RoomObj[13].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[13].transform.Find("F").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[13].transform.Find("D").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[13].transform.Find("C").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[13].transform.Find("G").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[13].transform.Find("E").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[13].transform.Find("-88").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[13].transform.Find("-89").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		
		LinkGuiManager.RoomObj[13].transform.Find("F").gameObject.SetActive(false);
		// The flag is saved only after the last wait, so leaving mid-sequence saves nothing for
		// this step.
		NazoFlag[88] = 2;
		PlayerPrefsSetInt(88,2);
		LinkGuiManager.isMove = true;
	}

	//お宝部屋
	void CheckBerroomTakaraOku(){		
		// Starts the sequence only when room 56 "C" and "D" are both active. They stay active
		// during the first 0.5 s wait, so a second call in that window also passes this check.
		if(LinkGuiManager.RoomObj[56].transform.Find("C").gameObject.activeSelf && LinkGuiManager.RoomObj[56].transform.Find("D").gameObject.activeSelf){
			StartCoroutine(CoCheckBerroomTakaraOku());
		}
	}
	//お宝部屋
	IEnumerator CoCheckBerroomTakaraOku(){
		// Swaps "C"/"D" for "E"/"F", and then for "G" with marker "61", 0.5 s apart. After that it
		// saves flags 77 = 0, 78 = 0 and 79 = 1.
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[56].transform.Find("C").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[56].transform.Find("D").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[56].transform.Find("E").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[56].transform.Find("F").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[56].transform.Find("E").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[56].transform.Find("F").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[56].transform.Find("G").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[56].transform.Find("61").gameObject.SetActive(true);
		// The array is set directly, and then PlayerPrefsSetInt writes the same values again
		// together with both saved keys.
		NazoFlag[77] = 0;
		NazoFlag[78] = 0;
		NazoFlag[79] = 1;
		PlayerPrefsSetInt(77,0);
		PlayerPrefsSetInt(78,0);
		PlayerPrefsSetInt(79,1);
		LinkGuiManager.isMove = true;
	}

	//我が家２
	void MahouBinAttackGet(){
		// Starts the room 55 coroutine, which runs for 2 s in total.
		StartCoroutine(CoMahouBinAttackGet());
	}
	//我が家２
	IEnumerator CoMahouBinAttackGet(){
		// Besides room 55, the middle step turns on pairs of children in rooms 26, 24 and 21, so
		// progress in one room shows up in the others. Marker "-74" is swapped for "-75".
		LinkGuiManager.isMove = false;
		LinkGuiManager.RoomObj[55].transform.Find("E").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[55].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[55].transform.Find("E").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[55].transform.Find("B").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[55].transform.Find("C").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[26].transform.Find("G").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[26].transform.Find("H").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[24].transform.Find("B").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[24].transform.Find("C").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[21].transform.Find("B").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[21].transform.Find("C").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[55].transform.Find("-74").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[55].transform.Find("-75").gameObject.SetActive(true);

		yield return new WaitForSeconds(1f);
		LinkGuiManager.RoomObj[55].transform.Find("D").gameObject.SetActive(false);
		// Value 2 records that this step finished. It is saved after the final 1 s wait.
		NazoFlag[74] = 2;
		PlayerPrefsSetInt(74,2);
		LinkGuiManager.isMove = true;
	}

	//大宝部屋
	void CheckBerroomTakara(){
		// Room 26 "B" and "C" must both be active to start the sequence.
		if(LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.activeSelf && LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.activeSelf){
			StartCoroutine(CoCheckBerroomTakara());
		}
	}

	//大宝部屋
	IEnumerator CoCheckBerroomTakara(){
		// The same three-stage swap as CoCheckBerroomTakaraOku: "B"/"C", then "D"/"E", then "F"
		// with marker "59". It saves flags 70 = 0, 71 = 0 and 72 = 1.
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[26].transform.Find("F").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[26].transform.Find("59").gameObject.SetActive(true);
		NazoFlag[70] = 0;
		NazoFlag[71] = 0;
		NazoFlag[72] = 1;
		PlayerPrefsSetInt(70,0);
		PlayerPrefsSetInt(71,0);
		PlayerPrefsSetInt(72,1);
		LinkGuiManager.isMove = true;
	}

	void ChechHouseki(){
		// All four of room 50's "C" to "F" must be active. On success it changes rooms 50, 31 and
		// 29 and saves flag 57 = 1. It does not guard against a second call, so each call with all
		// four active repeats the changes.
		if(LinkGuiManager.RoomObj[50].transform.Find("C").gameObject.activeSelf && LinkGuiManager.RoomObj[50].transform.Find("D").gameObject.activeSelf && LinkGuiManager.RoomObj[50].transform.Find("E").gameObject.activeSelf && LinkGuiManager.RoomObj[50].transform.Find("F").gameObject.activeSelf){
			LinkGuiManager.RoomObj[50].transform.Find("B").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[31].transform.Find("A").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[31].transform.Find("C").gameObject.SetActive(true);
			LinkGuiManager.RoomObj[29].transform.Find("E").gameObject.SetActive(true);
			// Marker "-8" is shown only while flag 8 is still 0, meaning the step that flag 8
			// records in RoomChange has not happened yet.
			if(NazoFlag[8] == 0){
				LinkGuiManager.RoomUIObj[31].transform.Find("-8").gameObject.SetActive(true);		
			}
			NazoFlag[57] = 1;
			PlayerPrefsSetInt(57,1);
		}
	}
	//ごはんパズル クリア
	IEnumerator CoCheckFood() {
		// Timed sequence for room 35 with waits of 0.5, 0.5, 1.5 and 0.2 s, about 2.7 s in total,
		// with movement blocked throughout.
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		// Passes the EffPosObj child named "35" to SetEff with 3, and later with 4.
		SetEff(LinkGuiManager.EffPosObj.transform.Find("35").gameObject, 3);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[35].transform.Find("D").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("G (1)").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("B (2)").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("C (3)").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[52].transform.Find("C").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("H").gameObject.SetActive(false);
		LinkSoundScript.EffNumFals(5);

		// Clears flags 45, 47, 49, 51 and 53 and sets 54. CheckDoll also writes index 54.
		NazoFlag[45] = 0;
		NazoFlag[47] = 0;
		NazoFlag[49] = 0;
		NazoFlag[51] = 0;
		NazoFlag[53] = 0;
		NazoFlag[54] = 1;
		PlayerPrefsSetInt(45,0);
		PlayerPrefsSetInt(47,0);
		PlayerPrefsSetInt(49,0);
		PlayerPrefsSetInt(51,0);
		PlayerPrefsSetInt(53,0);
		PlayerPrefsSetInt(54,1);
		// Hides the four slot markers "-46" to "-52" and shows "I"; after the next waits "I" is
		// swapped for "J" and marker "-55".
		LinkGuiManager.RoomUIObj[35].transform.Find("-46").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[35].transform.Find("-48").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[35].transform.Find("-50").gameObject.SetActive(false);
		LinkGuiManager.RoomUIObj[35].transform.Find("-52").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("I").gameObject.SetActive(true);

		yield return new WaitForSeconds(1.5f);
		SetEff(LinkGuiManager.EffPosObj.transform.Find("35").gameObject, 4);
		yield return new WaitForSeconds(0.2f);
		LinkGuiManager.RoomObj[35].transform.Find("I").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[35].transform.Find("J").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[35].transform.Find("-55").gameObject.SetActive(true);
		LinkGuiManager.isMove = true;
	}
	//フラグを保存
	public void PlayerPrefsSetInt(int num0, int par){
		// The single path that puts a flag into the array and both saved keys. num0 outside 0..99
		// throws before any key is written.
		NazoFlag[num0] = par;
		PlayerPrefs.SetInt("NazoFlag"+num0, NazoFlag[num0]);
		PlayerPrefs.SetInt("NazoFlagBak"+num0, NazoFlag[num0]);
	}

	//てんびん
	public void SetTenBin(GameObject go){
		// Balance with two pans. "L" uses room 39 "B", "C", "D", room 5 "E", "F", "G" and room 0
		// "F", "G", "H"; "R" uses room 39 "E", "F", "G", room 5 "H", "I", "J" and room 0 "I", "J",
		// "K". Item flag 3 maps to the first name of each set, 4 to the second and 2 to the third.
		if(go.name == "L"){
			bool no = false;
			//選んでなかったかを返す
			if(LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.activeSelf ||
				LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.activeSelf ||
				LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.activeSelf){
				// A pan that already holds something is only emptied, even if an item is held. A
				// second tap therefore removes the piece instead of swapping it.
				no = true;
			}


			// All of this pan's objects are turned off in room 39 and in both mirror rooms before
			// any new piece is placed.
			LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(false);

			LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(false);

			LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(false);
			if(!no){
				// Item flags are checked in the order 2, 3, 4, and the first that equals 1 is
				// placed. Placing it also turns off the same item on the other pan; for example
				// item 2 on "L" turns off "G" in 39, "J" in 5 and "K" in 0. So an item appears on
				// at most one pan.
				if(LinkItemBox.ItemFlag[2] == 1){
					LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(true);

					LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);
				}else if(LinkItemBox.ItemFlag[3] == 1){
					LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
				}else if(LinkItemBox.ItemFlag[4] == 1){
					LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
				}
			}
		}
		// Mirror of the "L" case. The same item checks pick "G", "E" or "F" in room 39 and turn
		// off the matching object on "L".
		if(go.name == "R"){
			bool no = false;
			//選んでなかったかを返す
			if(LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.activeSelf ||
				LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.activeSelf ||
				LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.activeSelf){
				no = true;
			}

			LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(false);

			LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(false);

			LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
			LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);
			if(!no){
				if(LinkItemBox.ItemFlag[2] == 1){
					LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(true);
				}else if(LinkItemBox.ItemFlag[3] == 1){
					LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(true);
				}else if(LinkItemBox.ItemFlag[4] == 1){
					LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(true);
					LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(false);
					LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(true);
				}
			}
		}

		// The win check runs after either tap: item 3 on the left ("B") together with item 4 on
		// the right ("F"). Movement is blocked here, and CoSetTenbin turns it back on when it
		// finishes.
		if(LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.activeSelf && LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.activeSelf){
			LinkGuiManager.isMove = false;
			SetEff(LinkGuiManager.EffPosObj.transform.Find("39").gameObject, 1);
			StartCoroutine(CoSetTenbin());
		}
	}

	IEnumerator CoSetTenbin(){
		// The pans are cleared and items 3 and 4 are removed from the box after 0.5 s. The results
		// in rooms 39, 5 and 0 and marker "-16" appear 1 s later, and movement returns 0.5 s after
		// that, for 2 s in total.
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
		LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
		LinkItemBox.DelItemBox(3);
		LinkItemBox.DelItemBox(4);
		yield return new WaitForSeconds(0.8f);
		SetEff(LinkGuiManager.EffPosObj.transform.Find("39").gameObject, 2);
		yield return new WaitForSeconds(0.2f);
		LinkGuiManager.RoomObj[39].transform.Find("H").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[5].transform.Find("K").gameObject.SetActive(true);
		LinkGuiManager.RoomObj[0].transform.Find("L").gameObject.SetActive(true);
		LinkGuiManager.RoomUIObj[39].transform.Find("-16").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.isMove = true;
	}

	//エフェクト用
	public void SetEffect(GameObject go, string name,int Effnum,float scale,float shindo){
		// Goes through the direct children of go and plays effect Effnum at every child whose name
		// matches. Duplicate names each get their own effect, and no match plays nothing.
		foreach (Transform tr in go.transform) {
			if(tr.name == name){
				Vector3 po = tr.position;
				// shindo pulls the position toward CanvasCameraObj: 0 keeps it, and 1 (or more,
				// since Lerp clamps) puts it at the camera. Example: x = 10, camera x = 0, shindo
				// 0.2 gives x = 8.
				po.x = Mathf.Lerp(po.x, CanvasCameraObj.transform.position.x,shindo);
				po.y = Mathf.Lerp(po.y, CanvasCameraObj.transform.position.y,shindo);
				po.z = Mathf.Lerp(po.z, CanvasCameraObj.transform.position.z,shindo);
				LinkSoundScript.PlayEff(po, Effnum,3f,scale);
			}
		}
	}

	public void SetEff(GameObject go,int set){
		int num = 0;

		foreach (Transform tr in go.transform) {
			num = int.Parse(tr.name);
		}		
	}

	public void SetDellAll(){
		// Deletes every PlayerPrefs key, including both copies of every flag, the counters and
		// "ResetData". The NazoFlag array in memory keeps its values until the next Start.
		PlayerPrefs.DeleteAll();
	}
}
