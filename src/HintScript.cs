/*
 * Opens the hint panel with the child named after the current NazoFlag[0], counts each opening in
 * HintCount, saves it under two PlayerPrefs keys and shows it; CloseHint hides the panel and that
 * child.
 */
using UnityEngine;
using UnityEngine.UI;

// 動画視聴後のヒント表示

public class HintScript : MonoBehaviour {

	public int HintCount;				// ヒントを見た回数
	public Text HintText;				// 回数表示
	public GameObject HintPanelObj;		// ヒントパネル（子に部屋番号の名前のヒント）
	public ChangeRoom LinkChangeRoom;

	private GameObject HintRoomObj;		// 表示中の部屋のヒント

	// 今いる部屋のヒントを開く
	public void OpenHint(){
		HintPanelObj.SetActive (true);
		Transform room = HintPanelObj.transform.Find (LinkChangeRoom.NazoFlag [0].ToString ());
		if (room != null) {
			HintRoomObj = room.gameObject;
			HintRoomObj.SetActive (true);
		}
		HintCount++;
		PlayerPrefs.SetInt ("HintCount", HintCount);
		PlayerPrefs.SetInt ("HintCountBak", HintCount);
		HintText.text = "Hint : " + HintCount.ToString ();
	}

	public void CloseHint(){
		HintPanelObj.SetActive (false);
		if (HintRoomObj != null) {
			HintRoomObj.SetActive (false);
		}
	}
}
