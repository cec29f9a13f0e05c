/*
 * Holds the inventory: slot i shows ItemBoxObj[i] and item id BoxItemNum[i] (0 is empty), and that
 * id indexes ItemSprite and ItemFlag. All slot changes go through SetBox, which saves the id under
 * main and backup PlayerPrefs keys and sets the ItemImage sprite. GetItem fills the first empty
 * slot, a slot tap toggles selection, and DelItemBox empties a used item's slot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// アイテムの入手、使用管理（脱出ゲーム用）

public class ItemBox : MonoBehaviour {

	public GameObject[] ItemBoxObj;		// アイテムボックス（ボタン）子に ItemImage と UseImage
	public int[] BoxItemNum;			// アイテムボックスのアイテム管理番号（0は空き）
	public Sprite[] ItemSprite;			// アイテム画像（0は空きの画像）
	public int[] GetItemButtonNum;		// 取得予定のアイテムボタン番号
	public int[] ItemFlag;				// 使用判定フラグ（選択中は1）
	public Sprite[] AppleItemSprite;	// 袋のリンゴ用

	public SoundScript LinkSoundScript;

	void Awake () {
		// 初期化
		ItemFlag = new int[ItemSprite.Length];
		BoxItemNum = new int[ItemBoxObj.Length];
	}

	// 保存したアイテムを戻す（メインが0ならBak）。ResetData 1 は新しいゲーム：空の箱を書き戻す
	void Start () {
		bool newGame = PlayerPrefs.GetInt ("ResetData", 0) == 1;
		for (int i = 0; i < ItemBoxObj.Length; i++) {
			int itemId = 0;
			if (!newGame) {
				itemId = PlayerPrefs.GetInt ("ItemBox" + i, 0);
				// E.g. ItemBox2 saved as 0 and ItemBoxBak2 as 5 restores item 5 into slot 2.
				if (itemId == 0) {
					itemId = PlayerPrefs.GetInt ("ItemBoxBak" + i, 0);
				}
			}
			SetBox (i, itemId);
		}
	}

	// 枠にアイテムを入れて（0は空き）保存する
	void SetBox(int i, int itemId){
		BoxItemNum [i] = itemId;
		PlayerPrefs.SetInt ("ItemBox" + i, itemId);
		PlayerPrefs.SetInt ("ItemBoxBak" + i, itemId);
		ItemBoxObj [i].transform.Find ("ItemImage").gameObject.GetComponent<Image> ().sprite = ItemSprite [itemId];
	}

	// アイテム入手時のSE
	public void GetItemSound(){
		LinkSoundScript.PlaySound (3, 1.0f);
	}

	// アイテム選択時のSE
	public void SelectItemSound(){
		LinkSoundScript.PlaySound (4, 1.0f);
	}

	// ItemID（1～：配列番号）空きの最初のフレームに入れる
	public void GetItem(int itemId){
		for (int i = 0; i < ItemBoxObj.Length; i++) {
			// With every slot full the item is not added and no sound plays; CheckItemBoxEmpty
			// tells a caller beforehand.
			if (BoxItemNum [i] == 0) {
				SetBox (i, itemId);
				GetItemSound ();
				return;
			}
		}
	}

	public void PushItemBoxButton(int boxIndex){
		if (BoxItemNum [boxIndex] == 0) {		// アイテムがなければ何もしない
			return;
		}
		GameObject use = ItemBoxObj [boxIndex].transform.Find ("UseImage").gameObject;
		bool select = !use.activeSelf;
		// 他のアイテムを切ってから選択
		for (int i = 0; i < ItemBoxObj.Length; i++) {
			ItemBoxObj [i].transform.Find ("UseImage").gameObject.SetActive (false);
			ItemFlag [BoxItemNum [i]] = 0;
		}
		use.SetActive (select);
		ItemFlag [BoxItemNum [boxIndex]] = select ? 1 : 0;
		SelectItemSound ();
	}

	public bool CheckGetItem(int buttonNum){
		// Index 0 is skipped and the matching index itself becomes the item id, e.g.
		// GetItemButtonNum[3] == buttonNum gives item 3.
		for (int i = 1; i < GetItemButtonNum.Length; i++) {
			if (buttonNum == GetItemButtonNum [i]) {
				return true;
			}
		}
		return false;
	}

	public void StartGetItem(int buttonNum){
		for (int i = 1; i < GetItemButtonNum.Length; i++) {
			if (buttonNum == GetItemButtonNum [i]) {
				// There is no break, so every matching index gives its own item.
				GetItem (i);
			}
		}
	}

	// 空きがあればtrue
	public bool CheckItemBoxEmpty(){
		for (int i = 0; i < BoxItemNum.Length; i++) {
			if (BoxItemNum [i] == 0) {
				return true;
			}
		}
		return false;
	}

	// 使用済みアイテムを消去
	public void DelItemBox(int itemId){
		for (int i = 0; i < BoxItemNum.Length; i++) {
			if (BoxItemNum [i] == itemId) {
				SetBox (i, 0);
				ItemBoxObj [i].transform.Find ("UseImage").gameObject.SetActive (false);
				break;
			}
		}
		ItemFlag [itemId] = 0;
	}

	// アイテムを戻す時に使われる
	public void SetItemReturn(int itemId){
		GetItem (itemId);
	}
}
