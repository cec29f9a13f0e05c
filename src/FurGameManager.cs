/*
 * Runs one room scene. It sets up the closed door, the room label and the home text, and shows the
 * end-of-room buttons when SetRetryButton is called. It also loads scenes by name or build index
 * and stops or resumes time. Room numbers come from the build index minus 3. The scene named
 * "Furball" is treated apart: it returns to "Room" rather than "Title".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FurGameManager : MonoBehaviour {

	public GameObject DoorCloseOblj;
	public GameObject DoorOpenObj;
	public GameObject DoorColObj;
	public GameObject DoorEnterColObj;
	public GameObject RetryButton;
	public GameObject BackRoomButton;

	public GameObject NextButton;

	MofuCharCon LinkMofuCharCon;

	public GameObject RoomTextObj;

	public int currentSceneIndex;
	public GameObject CompObj;

	public AudioClip[] AudioClipSound;	

	CameraController LinkCameraController;

	public GameObject BacktoHomeBGImage;

	public UnityEngine.UI.Text HomeText;

	// Use this for initialization
	void Start () {

		LinkCameraController = Camera.main.GetComponent<CameraController> ();

		LinkMofuCharCon = (MofuCharCon)(FindObjectOfType(typeof(MofuCharCon)));

		DoorCloseOblj.SetActive (true);
		DoorOpenObj.SetActive (false);

		// For example, build index 5 gives Room 2, and OmakeStage is stored as 1.
		currentSceneIndex = SceneManager.GetActiveScene ().buildIndex;
		currentSceneIndex -= 3;

		if (SceneManager.GetActiveScene ().name == "Furball") {
			RoomTextObj.SetActive(false);
			HomeText.text = "Back to Room";
		} else {
			RoomTextObj.SetActive(true);
			RoomTextObj.GetComponent<UnityEngine.UI.Text>().text = "Room "+ currentSceneIndex;
			
			int stage = currentSceneIndex -1;
			PlayerPrefs.SetInt("OmakeStage",stage);
			HomeText.text = "Back to Home";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BacktoHomeBGButtonOK() {
		if (SceneManager.GetActiveScene ().name == "Furball") {
			SceneManager.LoadScene("Room");
		} else {	
			SceneManager.LoadScene("Title");
		}
	}
	
	public void BacktoHomeBGButtonCancel() {
		BacktoHomeBGImage.SetActive (false);
		
	}

	public void PushHomeButton() {
	
		BacktoHomeBGImage.SetActive (true);
	}

	public void PushRetryButton() {
		string name = SceneManager.GetActiveScene().name;
		SceneManager.LoadScene (name);
	}

	public void SetRetryButton() {
		if (SceneManager.GetActiveScene ().name == "Furball") {
			BackRoomButton.SetActive(true);
		} else if (SceneManager.GetActiveScene ().name == "Furball 5") {
			CompObj.SetActive(true);
			LinkCameraController.PlaySound(11,1f);
		} else {
			NextButton.SetActive(true);
		}
	}

	/// <summary>
	/// For example, with currentSceneIndex 2, stageNum is 3 and build index 6 is loaded. The cap at
	/// 5 keeps the target at build index 8 or lower.
	/// </summary>
	public void PushNextRoom() {
		int MaxStage = 5;

		int stageNum = currentSceneIndex + 1;
		if (stageNum > MaxStage) {
			stageNum = MaxStage;
		}
		int scAdd = stageNum + 3;
		SceneManager.LoadScene (scAdd);
	}

	public void SetDoorOpen() {
		DoorCloseOblj.SetActive(false);
		DoorOpenObj.SetActive (true);
		DoorColObj.SetActive (false);
		DoorEnterColObj.SetActive (true);
	}

	public void PushBackRoomButton() {
		SceneManager.LoadScene("Room");
	}

	/// <summary>
	/// A timeScale of 0 also freezes anything driven by deltaTime, including the camera follow.
	/// Clearing isActive on the character stops it as well.
	/// </summary>
	public void SetPlayerTimeStop() {
		Time.timeScale = 0f;
		LinkMofuCharCon.isActive = false;
	}

	public void SetPlayerTimePlay() {
		Time.timeScale = 1f;
		LinkMofuCharCon.isActive = true;
	}
}
