/*
 * Keeps the player's item box: it picks up scene items into free slots, plays a pick-up animation,
 * lets one held item be selected, and spends the selected item on the door and the rock. Item id 0
 * stands for "nothing" throughout: a slot whose BoxItemNum is 0 is free, and ItemSprite[0] is the
 * picture put back into a cleared slot. GetItem reserves a slot at once, but the slot's picture
 * changes only when CoGetItem ends and calls SetBoxItem. Player time is stopped for the whole
 * animation and resumed at its end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// アイテムの入手、使用管理

public class FurItemBox : MonoBehaviour {

	public GameObject[] ItemBoxObj;		// アイテムボックス（ボタン）
	/// <summary>
	/// Indexed by slot and holding an item id; 0 means the slot is empty.
	/// </summary>
	public int[] BoxItemNum;			// アイテムボックスのアイテム管理番号
	/// <summary>
	/// Indexed by item id: 1 once picked up, 2 once used up by DelItemBox.
	/// </summary>
	public int[] ItemNum;				// アイテム入手済み管理番号
	public Sprite[] ItemSprite;			// アイテム画像
	public int[] GetItemButtonNum;		// 取得予定のアイテムボタン番号
	/// <summary>
	/// Indexed by item id: 1 while that item is the selected one in the box, otherwise 0.
	/// </summary>
	public int[] ItemFlag;				// 使用判定フラグ

	public GuiManager LinkGuiManager;		// 起動確認用Gui
	public SoundScript LinkSoundScript;		// お試し起動時のサウンド

	public GameObject BlackImage;			// 取得時背景の黒
	public GameObject GetItemImage;			// 取得時のお試し画像
	public GameObject CanvasObj;			// 入手画像表示用
	private Vector2 ViewportPoint;			// 画面中のアイテム位置
	private Vector2 TouchPoint;				// アイテム位置取得
	public GameObject[] ItemBoxPosImage;	// アイテム位置情報を持ってくる
	public Sprite[] AppleItemSprite;		// 袋のリンゴ用
	public bool isItemBoxSelect;			// アイテムボックス使用中判定
	public GameObject ItemTestImage;		// お試し画像
	public GameObject ItemGetPosObj;		// 入手表示エリア位置

	private FurGameManager LinkFurGameManager;	// ゲーム内フラグ
	private FurPuzzleManager LinkFurPuzzleManager;	// パズル画面起動＆解除管理
	public GameObject[] ItemSpriteObj;		// アイテム
	public GameObject[] ItemColObj;			// アイテムの当たり判定

	public GameObject DoorPanelObj;			// 扉オープンパネル
	public GameObject ItemBoxFullObj;		// アイテムボックスいっぱいのお知らせ
	public Text ItemBoixFullText;			// アイテムボックスいっぱい文字

	private int Language;		// 言語ID
	private CameraController LinkCameraController;	// カメラ制御

	void Start () {
		LinkFurPuzzleManager = (FurPuzzleManager)FindObjectOfType (typeof(FurPuzzleManager));		// アイテム同様なので共通処理
		LinkCameraController = Camera.main.GetComponent<CameraController>();

		// アイテムボックスいっぱいのお知らせ
		Language = PlayerPrefs.GetInt ("Language", 0);
		ItemBoixFullText.text = "アイテムボックスが\nいっぱいです。";
		if (Language == 1) {
			ItemBoixFullText.text = "The item box is full.";
		}

		// インスタンス化
		LinkFurGameManager = (FurGameManager)FindObjectOfType (typeof(FurGameManager));		// ゲーム起動中管理用

		// 初期化
		ItemFlag = new int[ItemSprite.Length]; 
		BoxItemNum = new int[ItemBoxObj.Length];	// アイテムボックスの内容
		ItemNum = new int[ItemSprite.Length];		// アイテム使用状況
	}

	void Update () {
	}

	// アイテムボックスがいっぱいのメッセージを消す
	public void CloseItemBoxFull(){
		ItemBoxFullObj.SetActive (false);
	}

	public void OpenDoorPanel(){
		LinkFurGameManager.SetPlayerTimeStop ();
		LinkFurPuzzleManager.PushPuzzleOpenSound ();
		DoorPanelObj.SetActive (true);
	}

	public void PushPanelClose(){
		LinkFurGameManager.SetPlayerTimePlay ();
		LinkFurPuzzleManager.PushPuzzleCloseSound ();
		DoorPanelObj.SetActive (false);
	}
		
	public void PushOpenDoorButton(){
		// The door opens only while item 1 is selected in the box, not merely held.
		if (ItemFlag [1] != 1) {			// 鍵を持ってなければbreak
			return;
		}
		LinkFurGameManager.SetDoorOpen ();
		LinkFurPuzzleManager.PushPuzzleOkOpenSound ();
		LinkFurGameManager.SetPlayerTimePlay ();
		DoorPanelObj.SetActive (false);
		DelItemBox (1);				// 使用済みアイテムを消去
	}

	public void BreakIwa(){
		// The rock breaks only while item 5 is selected in the box.
		if (ItemFlag [5] != 1) {			// 金づちを持ってなければbreak
			return;
		}
		// 破裂
		LinkFurPuzzleManager.SetBreakIwaEff();
		DelItemBox (5);
	}

	// アイテム入手時のSE再生はCameraControllerから
	public void GetItemSound(){
		LinkCameraController.PlaySound (3, 1.0f);
	}

	// アイテム選択時のSE再生
	public void SelectItemSound(){
		LinkCameraController.PlaySound (4, 1.0f);
	}

	// ItemID（0～：配列番号）
	public void GetItem(int itemId){
		// 空きがなければbreak
		if (!CheckItemBoxEmpty ()) {
			// Shows the full-box notice and leaves the item in the scene, visible and still
			// collidable.
			ItemBoxFullObj.SetActive (true);
			return;
		}
		LinkFurGameManager.SetPlayerTimeStop ();	// 取得直後から動けるのでここで
		// アイテムをオブジェクトから消去
		ItemSpriteObj[itemId].SetActive (false);
		ItemColObj [itemId].SetActive (false);

		int box = -1;
		for (int i = 0; i < ItemBoxObj.Length; i++) {
			// A slot counts as free while its picture is the sprite named "FurEmpty", so this name
			// must match the asset, and no item is on its way to it (BoxItemNum 0).
			if (BoxItemNum [i] == 0 && ItemBoxObj [i].transform.Find ("ItemImage").gameObject.GetComponent<Image> ().sprite.name == "FurEmpty") {
				box = i;			// 空きのあるフレーム番号
				break;
			}
		}
		if (box > -1) {
			ItemNum [itemId] = 1;		// 入手したアイテム
			BoxItemNum [box] = itemId;	// 入手したアイテムのボタン番号
			GetItemImage.GetComponent<Image> ().sprite = ItemSprite [BoxItemNum [box]];
			GetItemSound ();
			StartCoroutine (CoGetItem(itemId, box));
		}
	}
	/// <summary>
	/// Runs in three phases on unscaled time, so Time.timeScale does not slow it. Grow-in takes
	/// about 0.2 s (timer rises at 5 per second). A hold lasts 1 s. A shrink of about 0.2 s
	/// follows, and then the box pictures are refreshed.
	/// </summary>
	IEnumerator CoGetItem(int itemId, int box){
		ViewportPoint = Camera.main.ScreenToViewportPoint (Input.mousePosition);
		TouchPoint = ViewportPoint;
		// UI to SCreen
		Vector2 WorldObject_ScreenPosition = WorldObjectScreenPosition(TouchPoint, CanvasObj);

		GetItemImage.GetComponent<Image> ().rectTransform.anchoredPosition = WorldObject_ScreenPosition;
		Vector2 getp = ItemGetPosObj.GetComponent<Image> ().rectTransform.transform.localPosition;

		// 黒画面復活
		BlackImage.SetActive(true);
		GetItemImage.SetActive (true);
		// 入手処理・黒背景フレームイン
		float timer = 0.0f;
		Color c = BlackImage.GetComponent<Image> ().color;
		c.a = 0.0f;
		while (timer < 1.0f) {
			timer += Time.unscaledDeltaTime * 5;
			if (timer > 1.0f) {
				timer = 1.0f;
			}
			// The background fades to at most 0.7 alpha while the image scales from 0 to 1 and
			// slides from the touch point to the display area.
			c.a = timer * 0.7f;
			BlackImage.GetComponent<Image> ().color = c;
			GetItemImage.transform.localScale = new Vector3 (timer, timer, timer);

			Vector2 vec = GetItemImage.GetComponent<Image> ().rectTransform.anchoredPosition;
			vec.x = Mathf.Lerp (WorldObject_ScreenPosition.x, getp.x, timer);
			vec.y = Mathf.Lerp (WorldObject_ScreenPosition.y, getp.y, timer);
			GetItemImage.GetComponent<Image> ().rectTransform.anchoredPosition = vec;
			yield return 0;
		}
		// 入手表示中
		float waittimer = 0.0f;
		while (waittimer < 1.0f) {
			waittimer += Time.unscaledDeltaTime * 1.0f;
			yield return 0;
		}

		// アイテム入手移動
		Vector2 boxp = ItemBoxObj [box].GetComponent<Image>().rectTransform.transform.localPosition;		// アイテムボックスの位置
		while (timer > 0.0f) {
			timer -= Time.unscaledDeltaTime * 5;
			if (timer < 0.0f) {
				timer = 0.0f;
			}
			c.a = timer * 0.7f;
			BlackImage.GetComponent<Image> ().color = c;
			GetItemImage.transform.localScale = new Vector3 (timer, timer, timer);

			Vector2 vec = GetItemImage.GetComponent<Image> ().rectTransform.anchoredPosition;
			// The lerp ends run from the slot to the display area, so as timer falls back to 0 the
			// image ends on its box slot.
			vec.x = Mathf.Lerp (boxp.x, getp.x, timer);
			vec.y = Mathf.Lerp (boxp.y, getp.y, timer);
			GetItemImage.GetComponent<Image> ().rectTransform.anchoredPosition = vec;
			yield return 0;
		}

		BlackImage.SetActive (false);
		GetItemImage.SetActive (false);

		SetBoxItem ();
		LinkFurGameManager.SetPlayerTimePlay ();	// 解除は取得終了から
	}
	private void SetBoxItem(){
		// アイテムボックスの表示を入れ替える
		for (int i = 0; i < ItemBoxObj.Length; i++) {
			// Redraws every slot from BoxItemNum, so the newly reserved slot gets its item picture
			// and empty slots get ItemSprite[0].
			ItemBoxObj [i].transform.Find ("ItemImage").gameObject.GetComponent<Image> ().sprite = ItemSprite [BoxItemNum [i]];
		}
	}
	public void PushItemBoxButton(int boxIndex){
		// Selection toggles. Tapping the selected slot clears it; tapping another slot first
		// clears every other selection, so at most one item is selected.
		if (BoxItemNum[boxIndex] != 0) {		// アイテムがなければInActiveの継続
			if (ItemBoxObj [boxIndex].transform.Find ("UseImage").gameObject.activeSelf) {			// Activeならば切る
				ItemBoxObj [boxIndex].transform.Find ("UseImage").gameObject.SetActive (false);
				SetItemUseFlag (BoxItemNum [boxIndex], 0);
			} else {
				// 他のアイテムを切ってからActive
				for (int i = 0; i < ItemBoxObj.Length; i++) {
					if (ItemBoxObj [i].transform.Find ("UseImage").gameObject.activeSelf) {
						ItemBoxObj [i].transform.Find ("UseImage").gameObject.SetActive (false);
						SetItemUseFlag (BoxItemNum [i], 0);
					}
				}
				ItemBoxObj [boxIndex].transform.Find ("UseImage").gameObject.SetActive (true);
				SetItemUseFlag (BoxItemNum [boxIndex], 1);
			}
			SelectItemSound ();
		}
	}
	private void SetItemUseFlag(int num, int flag){
		ItemFlag [num] = flag;
	}

	Vector2 WorldObjectScreenPosition(Vector2 vp, GameObject ro) {
		RectTransform CanvasRect = ro.GetComponent<RectTransform>();
		Vector2 CanvasPos = Vector2.zero;

		Vector2 ret= Vector2.zero;
		// Turns a 0–1 viewport point into coordinates centred on the canvas. For an 800×600 canvas
		// and viewport point (0.75, 0.5), the result is (600 − 400, 300 − 300) = (200, 0).
		// CanvasPos is always zero here.
		ret.x = vp.x*CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x*0.5f - CanvasPos.x;
		ret.y = vp.y*CanvasRect.sizeDelta.y- CanvasRect.sizeDelta.y*0.5f - CanvasPos.y;

		return ret;
	}

	public bool CheckGetItem(int buttonNum){
		bool Flag = false;
		// The array index is the item id, and its value is the button that gives that item. Index
		// 0 is skipped because id 0 means no item.
		for (int i = 1; i < GetItemButtonNum.Length; i++) {
			if (buttonNum == GetItemButtonNum [i]) {
				Flag = true;
			}
		}
		return Flag;
	}

	public void StartGetItem(int buttonNum){
		for (int i = 1; i < GetItemButtonNum.Length; i++) {
			if (buttonNum == GetItemButtonNum [i]) {
				// If several ids map to the same button, GetItem runs once for each of them.
				GetItem (i);
			}
		}
	}

	/// <summary>
	/// True when at least one slot still shows the "FurEmpty" sprite and holds no item yet.
	/// </summary>
	public bool CheckItemBoxEmpty(){
		// GetItem calls this before it stops time or hides the item, so a full box changes nothing
		// in the scene.
		bool Flag = false;
		for (int i = 0; i < ItemBoxObj.Length; i++) {
			if (BoxItemNum [i] == 0 && ItemBoxObj [i].transform.Find ("ItemImage").gameObject.GetComponent<Image> ().sprite.name == "FurEmpty") {
				Flag = true;			// 空きのあるフレーム番号
				break;
			}
		}
		return Flag;
	}

	public void DelItemBox(int itemId){
		ItemNum [itemId] = 2;		// 出現消滅管理
		int box = 0;
		// The slot search starts at 1, and box falls back to slot 0 when no later slot holds the
		// item.
		for (int i = 1; i < BoxItemNum.Length; i++) {
			if (BoxItemNum [i] == itemId) {
				box = i;			// アイテムのあるフレーム番号
				break;
			}
		}
		BoxItemNum [box] = 0;		// Empty
		ItemBoxObj [box].transform.Find ("ItemImage").gameObject.GetComponent<Image> ().sprite = ItemSprite [0];
		ItemBoxObj [box].transform.Find ("UseImage").gameObject.SetActive (false);		// Active false
		// Clears the selection so that a used item can't trigger the door or rock again.
		ItemFlag [itemId] = 0;
	}
		
	// アイテム拾う時と、「ほかへ」の時使われる
	public void SetItemReturn(int itemId){
		// Goes through the same full-box check and animation as a normal pick-up.
		GetItem (itemId);
	}
}
