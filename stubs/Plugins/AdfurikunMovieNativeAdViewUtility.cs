// Stand-in for the Adfurikun SDK's native ad view utility: no ad network, the view keeps its state and prints it.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieNativeAdViewUtility : MonoBehaviour {

	public enum ADF_MovieStatus {
		PREPARE = 0,
		ERROR = 3,
	}

	public string State = "none";		// loaded / playing / paused / hidden / disposed
	public bool AutoReload = true;
	public int X, Y, Width, Height;

	private GameObject srcObject;

	public void setMovieNativeAdViewSrcObject(GameObject obj){
		srcObject = obj;
	}

	public void loadMovieNativeAdView(){
		Show ("loaded");
		srcObject.SendMessage ("MovieNativeAdViewCallback", new ArrayList { (int)ADF_MovieStatus.PREPARE, "", "" });
	}

	public void setMovieNativeAdView(int x, int y, int w, int h){
		X = x;
		Y = y;
		Width = w;
		Height = h;
		Show (State);
	}

	public void playMovieNativeAdView(){
		Show ("playing");
	}

	public void pauseMovieNativeAdView(){
		Show ("paused");
	}

	public void hideMovieNativeAdView(){
		Show ("hidden");
	}

	public void startAutoReload(){
		AutoReload = true;
		Show (State);
	}

	public void stopAutoReload(){
		AutoReload = false;
		Show (State);
	}

	public void disposeResource(){
		Show ("disposed");
	}

	void Show(string state){
		State = state;
		EngineHost.Print ("Native ad: " + State + " at " + X + "," + Y + " size " + Width + "x" + Height + (AutoReload ? "" : ", auto reload off"));
	}
}
