using UnityEngine;
using UnityEngine.EventSystems;

public class FurButtonScript : MonoBehaviour, IDragHandler,IEndDragHandler,UnityEngine.EventSystems.IPointerClickHandler, UnityEngine.EventSystems.IPointerDownHandler {

	PlayerController LinkPlayerController;
	MofuCharCon LinkMofuCharCon;
	CameraController LinkCameraController;

	// Use this for initialization
	void Start () {
		LinkPlayerController = (PlayerController)(FindObjectOfType(typeof(PlayerController)));
		LinkMofuCharCon = (MofuCharCon)(FindObjectOfType(typeof(MofuCharCon)));
		LinkCameraController = Camera.main.GetComponent<CameraController> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 指を置いた
	public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData) {
		GameObject go = eventData.pointerPressRaycast.gameObject;
		SetPushButton(go,0);
	}
	// 指を置いて離した
	public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData) {
		GameObject go = eventData.pointerPressRaycast.gameObject;
		SetUpButton(go,0);
	}

	public void OnEndDrag(PointerEventData eventData) {
		GameObject go = eventData.pointerPressRaycast.gameObject;
		SetUpButton(go,1);
	}
	public void OnDrag(PointerEventData eventData) {
		GameObject go = eventData.pointerPressRaycast.gameObject;
		SetPushButton(go,1);
	}

	/// <summary>
	/// Any press or drag clears the jump flag. JumpButton is neither enlarged nor given a sound;
	/// every other button grows to 1.2, and plays its click on the press (a 0), not on each drag.
	/// </summary>
	void SetPushButton(GameObject go,int a) {

		string name = go.name;

		LinkMofuCharCon.isJumpButton = false;
		if (name == "JumpButton") {
		} else {
			go.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			if (a == 0) {
				SoundButton (go);
			}
		}

		if (name == "HomeButton") {
			LinkPlayerController.isPushButton = true;
		}

	}

	/// <summary>
	/// Release or end of drag restores the scale and clears both hold flags, whatever button it is.
	/// </summary>
	void SetUpButton(GameObject go,int a)  {
		go.transform.localScale = new Vector3 (1f, 1f, 1f);
		LinkPlayerController.isPushButton = false;
		LinkMofuCharCon.isJumpButton = false;

	}
	void SoundButton (GameObject go) {

		string name = go.name;

		// SetumeiButton plays clip 2, GachaStartButton is silent, and every other button plays
		// clip 1.
		if (name == "SetumeiButton") {
			LinkCameraController.PlaySound(2,1.0f);
		} else if (name == "GachaStartButton") {

		} else {
			LinkCameraController.PlaySound(1,1.0f);
		}
	}
}
