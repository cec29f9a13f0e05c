// Stand-in for the Adfurikun SDK's interstitial video utility: no ad network, the video "plays" over a few frames.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieInterstitialUtility : MonoBehaviour {

	public enum ADF_MovieStatus {
		PREPARE = 0,
		START = 1,
		FINISH = 2,
		ERROR = 3,
		CLOSE = 4,
	}

	private GameObject srcObject;

	public void setMovieInterstitialSrcObject(GameObject obj){
		srcObject = obj;
	}

	public void playMovieInterstitial(){
		StartCoroutine (CoPlay ());
	}

	IEnumerator CoPlay(){
		EngineHost.Print ("Interstitial video: playing");
		Send (ADF_MovieStatus.START);
		yield return null;
		Send (ADF_MovieStatus.FINISH);
		yield return null;
		EngineHost.Print ("Interstitial video: closed");
		Send (ADF_MovieStatus.CLOSE);
	}

	void Send(ADF_MovieStatus status){
		srcObject.SendMessage ("MovieInterstitialCallback", new ArrayList { (int)status, "", "" });
	}
}
