/*
 * Drives the native ad component on the scene object named "AdfuriNative". Start runs
 * CoPlayNativeAd on Android or iOS, which waits for the GUI manager's isMove flag and then either
 * plays an ad slot chosen from ChangeRoom's first NazoFlag entry or hides the ad. Other callers
 * can play a given slot, hide the ad or dispose of it. Each method looks the object up by name at
 * call time and does nothing if it is absent. The play paths request a load only when _readyNative
 * is false, and always call SetSet before SetPlay, one second apart.
 */
using UnityEngine;
using System.Collections;

public class SetNativeAd : MonoBehaviour
{
	public GuiManager LinkGuiManager;
	public ChangeRoom LinkChangeRoom;

	// Use this for initialization
	void Start ()
	{
		if (Application.platform == RuntimePlatform.Android
			|| Application.platform == RuntimePlatform.IPhonePlayer) {
			SetNativeSet ();		
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// ネイティブアドの使用を開始する
	/// </summary>
	public void SetNativeSet ()
	{
		if (Application.platform == RuntimePlatform.Android
			|| Application.platform == RuntimePlatform.IPhonePlayer) {
			//ネイティブ広告のセット
			StartCoroutine (CoPlayNativeAd ());
		}
	}
	
	/// <summary>
	/// ネイティブ広告の再生
	/// </summary>
	/// <returns>The play native ad.</returns>
	private IEnumerator CoPlayNativeAd ()
	{
		//クリア直前からだとnativeが動かないので、1秒待つ
		yield return new WaitForSeconds (1.0f);
		GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
		// Polls once per frame until the GUI manager sets isMove; the object was already looked up
		// before this wait.
		while (!LinkGuiManager.isMove) {
			yield return 0;
		}
		if (AdfuriNativeObj != null) {
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
			if (!LinkAdfurikunSampleC._readyNative) {
				LinkAdfurikunSampleC.SetLoad ();
			}
			yield return new WaitForSeconds (1.0f);
			//セット
			if (LinkChangeRoom.NazoFlag [0] == 2) {
				LinkAdfurikunSampleC.SetSet (0, 0);
				yield return new WaitForSeconds (1.0f);
				LinkAdfurikunSampleC.SetPlay ();
			} else if (LinkChangeRoom.NazoFlag [0] == 14) {
				LinkAdfurikunSampleC.SetSet (0, 1);
				yield return new WaitForSeconds (1.0f);
				LinkAdfurikunSampleC.SetPlay ();
			} else if (LinkChangeRoom.NazoFlag [0] == 15) {
				LinkAdfurikunSampleC.SetSet (0, 2);
				yield return new WaitForSeconds (1.0f);
				LinkAdfurikunSampleC.SetPlay ();
			} else {
				LinkAdfurikunSampleC.SetHide ();
			}
		}
	}
	
	/// <summary>
	/// デバッグ用のネイティブ広告の再生
	/// </summary>
	public void DebugSetPlayNativeAd (int a)
	{
		if (Application.platform == RuntimePlatform.Android
			|| Application.platform == RuntimePlatform.IPhonePlayer) {
			GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
			if (AdfuriNativeObj != null) {
				// Sets slot a with a second argument of 0 but neither loads nor plays, unlike the
				// coroutines.
				AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
				//セット
				LinkAdfurikunSampleC.SetSet (a, 0);
			}
		}
	}

	/// <summary>
	/// ネイティブ広告の再生
	/// </summary>
	public void SetPlayNativeAd (int st)
	{
		//ネイティブアドセット
		if (Application.platform == RuntimePlatform.Android
			|| Application.platform == RuntimePlatform.IPhonePlayer) {
			StartCoroutine (CoSetPlayNativeAd (st));
		}
	}

	/// <summary>
	/// ネイティブ広告の再生
	/// </summary>
	/// <returns>The play native ad.</returns>
	public IEnumerator CoSetPlayNativeAd (int st)
	{
		GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
		if (AdfuriNativeObj != null) {
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
			// Unlike CoPlayNativeAd, there is no pause after the load request: SetSet follows at
			// once, and only the play step is delayed by one second.
			if (!LinkAdfurikunSampleC._readyNative) {
				LinkAdfurikunSampleC.SetLoad ();
			}
			//セット
			LinkAdfurikunSampleC.SetSet (0, st);
			yield return new WaitForSeconds (1.0f);
			LinkAdfurikunSampleC.SetPlay ();
		}
	}
	
	/// <summary>
	/// ネイティブ広告の消去
	/// </summary>
	public void ColseNativeAd ()
	{
		// There is no platform check here, so this hide and the dispose in QuitNativeAd run on any
		// platform when the object exists.
		GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
		if (AdfuriNativeObj != null) {
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
			LinkAdfurikunSampleC.SetHide ();
		}
	}

	/// <summary>
	/// ネイティブ広告の終了
	/// </summary>
	public void QuitNativeAd ()
	{
		GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
		if (AdfuriNativeObj != null) {
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
			LinkAdfurikunSampleC.Setdispose ();
		}
	}
}
