/*
 * Shows the end panel; closing it hides the panel and shows the GuiManager's EndReturnMenu object.
 */
using UnityEngine;

// エンディング後のパネル

public class EndPanelScript : MonoBehaviour {

	public GameObject EndPanelObj;		// 終了パネル
	public GuiManager LinkGuiManager;

	public void OpenEndPanel(){
		EndPanelObj.SetActive (true);
	}

	// メニューへ戻るボタンを出す
	public void CloseEndPanel(){
		EndPanelObj.SetActive (false);
		LinkGuiManager.EndReturnMenu.SetActive (true);
	}
}
