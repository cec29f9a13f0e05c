// Stand-in for the Adfurikun SDK's reward video utility: no ad network, the video "plays" over a few frames.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour {

	public enum ADF_MovieStatus {
		PrepareSuccess = 0, PREPARE = 0,
		StartPlaying = 1, START = 1,
		FinishedPlaying = 2, FINISH = 2,
		FailedPlaying = 3, ERROR = 3,
		AdClose = 4, CLOSE = 4,
	}

	// For tests: the next video fails to play
	public static bool FailNext;

	private GameObject srcObject;

	public void setMovieRewardSrcObject(GameObject obj){
		srcObject = obj;
	}

	public void playMovieReward(){
		StartCoroutine (CoPlay ());
	}

	IEnumerator CoPlay(){
		if (FailNext) {
			FailNext = false;
			EngineHost.Print ("Reward video: failed");
			Send (ADF_MovieStatus.FailedPlaying);
			yield break;
		}
		EngineHost.Print ("Reward video: playing");
		Send (ADF_MovieStatus.StartPlaying);
		yield return null;
		Send (ADF_MovieStatus.FinishedPlaying);
		yield return null;
		EngineHost.Print ("Reward video: closed");
		Send (ADF_MovieStatus.AdClose);
	}

	void Send(ADF_MovieStatus status){
		srcObject.SendMessage ("MovieRewardCallback", new ArrayList { (int)status, "", "" });
	}
}
