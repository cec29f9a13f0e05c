/*
 * Keeps a single persistent object that drives native, reward and interstitial video ads through
 * three utility components, each found in the scene by its GameObject name. On iPhone and Android,
 * Start runs a coroutine that loads the native ad view and then plays it one second later. The
 * first Update hands this GameObject to all three utilities, and Update also steps a quit
 * sequence. The public Set* methods forward single commands to a utility, and SetSet converts
 * canvas anchor positions into a native view rectangle in pixels or dp. The three status methods
 * unpack an ArrayList into log lines, and the native one also updates the _readyNative and
 * _loadNative flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AdfurikunSampleC : MonoBehaviour
{
    // Scene List
    private enum SCENE_STATE {
		MAIN		= 0,	// 通常
		QUIT_WAIT	= 1,	// 終了待ち
		QUIT		= 2,	// 終了
        END			= 3,	// 処理完了
    }

	// 処理フラグ
	private SCENE_STATE		sceneState;
    private bool            initialized;

	// 画面サイズ
	public int 	ScreenOrgX;
	public int 	ScreenOrgY;

	/// <summary>
	/// Static, so it is shared by every instance across scene loads; the first Awake claims it and
	/// later copies see it already set.
	/// </summary>
	private  static bool created = false;

	/// <summary>
	/// Newest entry first; addLog prepends each timestamped line wrapped in a size tag.
	/// </summary>
	private string logText = string.Empty;

	/// <summary>
	/// Stage flags for the timed sequence in Update: load runs while _loadNative is true, then play
	/// runs while _playNative is true; each is cleared after it fires.
	/// </summary>
	private bool _loadNative = true;
	private bool _playNative = true;
	/// <summary>
	/// Set true only when the native status method receives PREPARE; nothing here resets it.
	/// </summary>
	public bool _readyNative = false;

	/// <summary>
	/// Gates the timed load and play sequence in Update; it starts false and SetLoadMaxTime sets it
	/// back to false after its delay.
	/// </summary>
	private bool isLoad = false;

	/// <summary>
	/// Filled from the "Kaizou" PlayerPrefs key, default 0, each time SetSet runs; it selects
	/// AddScale.
	/// </summary>
	private int KaizouNum = 0;

    /// <summary>
    /// The first instance survives scene changes, and any instance created later is destroyed at
    /// once, so a scene that is reloaded with this object in it does not produce duplicates.
    /// </summary>
    void Awake(){
        if (!created) {
            DontDestroyOnLoad (this.gameObject);
            created = true;
        } else {
            Destroy (this.gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
		// スクリーンサイズの取得
		ScreenOrgX = Screen.width;
		ScreenOrgY = Screen.height;

		// Runs alongside Update; on other platforms the coroutine ends immediately without
		// touching the ad view.
		StartCoroutine (SetNativeInit ());

    }

	/// <summary>
	/// Seconds gathered since the last staged step; it is reset to 0 after each step fires.
	/// </summary>
	float _timeEvent = 0.0f;
    // Update is called once per frame
    void Update()
    {
        // Runs once, on the first frame. GameObject.Find returns null for a missing name, and the
        // GetComponent call after it would then throw, so all three utility objects must exist
        // under these exact names.
        if (!initialized)
        {
			initialized = true;

			GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
			GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
			GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");

			AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
			AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
			AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

			movieRewardUtil.setMovieRewardSrcObject(gameObject);
			movieInterstitialUtil.setMovieInterstitialSrcObject(gameObject);
			movieNativeAdViewUtility.setMovieNativeAdViewSrcObject(gameObject);
			addLog("読込開始");
        }

		// Each stage waits until more than one second has accumulated. At 60 fps that is about 61
		// frames for the load, then another 61 for the play. An ERROR from the native status
		// method sets _loadNative back to true, so the load branch fires again a second later
		// while isLoad stays true.
		if (isLoad) {

			if (_loadNative) {
				_timeEvent += Time.deltaTime;
				if (_timeEvent > 1.0f) {
					GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
					AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

					movieNativeAdViewUtility.loadMovieNativeAdView ();

					addLog ("ネイティブ広告の読み込み開始");
					_timeEvent = 0.0f;
					_loadNative = false;
				}
			} else if (_playNative) {
				_timeEvent += Time.deltaTime;
				if (_timeEvent > 1.0f) {
					GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
					AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

					movieNativeAdViewUtility.playMovieNativeAdView ();

					addLog ("ネイティブ広告再生");

					_timeEvent = 0.0f;
					_playNative = false;
				}
			}
			
		}

        // MAIN and END do nothing. QUIT_WAIT moves to QUIT on one frame, and QUIT moves to END and
        // calls Application.Quit on the next, so the quit happens one frame after QUIT_WAIT is
        // entered.
        switch (sceneState)
        {
            case SCENE_STATE.MAIN:
                break;
            case SCENE_STATE.QUIT_WAIT:
                sceneState = SCENE_STATE.QUIT;
                break;
            case SCENE_STATE.QUIT:
                sceneState = SCENE_STATE.END;

                Application.Quit();
                break;

            case SCENE_STATE.END:
                break;
        }
    }

    /// <summary>
    /// After t seconds this clears isLoad, which stops Update from starting any further staged load
    /// or play, and logs the end.
    /// </summary>
    private IEnumerator SetLoadMaxTime(float t)
    {
        yield return new WaitForSeconds(t);

        isLoad = false;

        addLog("Load_End");

    }

	/// <summary>
	/// The components are looked up before the first wait. The load is issued after one second and
	/// the play after a second more. The play is not gated on _readyNative, so it is issued whether
	/// or not PREPARE has arrived.
	/// </summary>
	private IEnumerator SetNativeInit()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
			GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
			GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");

			AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
			AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
			AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

			yield return new WaitForSeconds(1.0f);
			movieNativeAdViewUtility.loadMovieNativeAdView ();
			addLog ("ネイティブ広告の読み込み開始");

			yield return new WaitForSeconds(1.0f);

			movieNativeAdViewUtility.playMovieNativeAdView ();

			addLog ("ネイティブ広告再生");
		}
	}

	/// <summary>
	/// Issues the native load immediately, with none of the one-second delay used by Update or
	/// SetNativeInit.
	/// </summary>
	public void SetLoad()
	{
		GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");

		AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		movieNativeAdViewUtility.loadMovieNativeAdView ();
		addLog ("ネイティブ広告の読み込み開始");
	}

	// set creative to NativeADView
	public void SetSet(int debug,int st)
	{
		GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

        // KaizouNum maps 0→1.0, 1→1.5 and 2→2.0; any other stored value leaves AddScale at 1.0.
        KaizouNum = PlayerPrefs.GetInt("Kaizou", 0);
		float AddScale = 1.0f;
		if (KaizouNum == 0) {
			AddScale = 1.0f;
		} else if (KaizouNum == 1) {
			AddScale = 1.5f;
		} else if (KaizouNum == 2) {
			AddScale = 2.0f;
		}

		GameObject NP;
		GameObject NW;
		// st selects the anchor pair: 0 uses the plain names, 1 uses the " (1)" pair, and any
		// other value uses the " (2)" pair. A missing object makes the later GetComponent call
		// throw.
		if (st == 0) {
			NP = GameObject.Find ("NativePos");
			NW = GameObject.Find ("NativeWide");
		} else if (st == 1) {
			NP = GameObject.Find ("NativePos (1)");
			NW = GameObject.Find ("NativeWide (1)");
		}else {
			NP = GameObject.Find ("NativePos (2)");
			NW = GameObject.Find ("NativeWide (2)");
		}
		// The camera that renders the canvas; its projection turns the anchors' world positions
		// into viewport and screen coordinates.
		GameObject cc = GameObject.Find ("CanvasCamera");

		Camera cm = cc.GetComponent<Camera> ();

		//座標（canvas上)ビューポート座標系に変換
		Vector3 t = cm.WorldToViewportPoint (NP.GetComponent<RectTransform>().position);
		// t is in viewport units (0–1, origin at the bottom left), while tc and tw are in screen
		// pixels and are used only for the width.
		Vector3 tc = cm.WorldToScreenPoint (NP.GetComponent<RectTransform>().position);
		Vector3 tw = cm.WorldToScreenPoint (NW.GetComponent<RectTransform>().position);
		int sW = Screen.width;
		int sH = Screen.height;
		// Viewport values are scaled to pixels, and 1 - t.y measures from the top edge. For
		// example, with sW 1080, t.x 0.25 and AddScale 1.5, xx is 405; with sH 1920 and t.y 0.8,
		// yy is 1920 * 0.2 * 1.5 = 576.
		int xx = (int)(sW * t.x * AddScale);
		int yy = (int)(sH * (1f - t.y) * AddScale);
		// The width is the horizontal pixel gap between the NativePos and NativeWide anchors,
		// times AddScale. The height keeps a 16:9 ratio, but the division by 16 truncates first: a
		// width of 1000 gives 62 * 9 = 558, not 562.
		int ww = (int)((tw.x - tc.x)*AddScale);
		int hh = (ww / 16) * 9;

		// Only the size is converted to dp here. At density 3.0, a width of 1000 px gives
		// (int)(333.3 + 0.5) = 333.
		int w = GetDpFromPx (ww);
		int h = GetDpFromPx (hh);

		// Android receives the position in scaled pixels and the size in dp. iPhone recomputes the
		// position from the Start-time screen size without AddScale and converts it to dp as well.
		// Other platforms make no call.
		if(debug==0){
			if (Application.platform == RuntimePlatform.Android) {
				movieNativeAdViewUtility.setMovieNativeAdView (xx, yy, w, h);
			} else if(Application.platform == RuntimePlatform.IPhonePlayer) {
				xx = (int)(ScreenOrgX * t.x);
				yy = (int)(ScreenOrgY * (1f - t.y));
				movieNativeAdViewUtility.setMovieNativeAdView (GetDpFromPx (xx), GetDpFromPx (yy), w, h);
			}
		} else if(debug==1){
			// Debug modes 1, 2 and 3 send the scaled pixel position divided by 1, 2 and 4
			// respectively, with the size in dp, and log which divisor was used.
			xx = xx ;
			yy = yy;
			movieNativeAdViewUtility.setMovieNativeAdView (xx, yy, w, h);
			addLog("1/1");
		} else if(debug==2){
			xx = xx/2;
			yy = yy/2;
			movieNativeAdViewUtility.setMovieNativeAdView (xx, yy, w, h);
			addLog("1/2");
		} else if(debug==3){
			xx = xx / 4;
			yy = yy/ 4 ;
			addLog("1/4");
			movieNativeAdViewUtility.setMovieNativeAdView (xx, yy, w, h);
		} else if (debug == 4) {
			// Mode 4 logs the window size and the current resolution, then places the view the
			// same way as the iPhone branch. Debug values outside 0–4 do nothing.
			addLog ("Info");
			addLog ("Screen" + sW.ToString () + " " + sH.ToString ());

			int cW = Screen.currentResolution.width;
			int cH = Screen.currentResolution.height;

			addLog ("Current" + cW.ToString () + " " + cH.ToString ());
			xx = (int)(ScreenOrgX * t.x);
			yy = (int)(ScreenOrgY * (1f - t.y));


			movieNativeAdViewUtility.setMovieNativeAdView (GetDpFromPx (xx), GetDpFromPx (yy), w, h);
			
		}
	}

	/// <summary>
	/// Each of the following control methods looks up the native utility by name and forwards one
	/// call to it: hide, play, pause, stop or start auto reload, or dispose.
	/// </summary>
	public void SetHide()
	{
		GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		
		AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		
		movieNativeAdViewUtility.hideMovieNativeAdView ();
	}

	public void SetPlay()
	{
		GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");

		AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		
		movieNativeAdViewUtility.playMovieNativeAdView ();
	}

	public void SetPause()
	{
		GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");

		AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		
		movieNativeAdViewUtility.pauseMovieNativeAdView ();
	}

	public void SetStop()
	{
		GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");

		AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		
		movieNativeAdViewUtility.stopAutoReload ();
	}

	public void SetStart()
	{
		GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");

		AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		
		movieNativeAdViewUtility.startAutoReload ();
	}

	public void Setdispose()
	{
		GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		GameObject movieNativeAdViewObject = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");

		AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility movieNativeAdViewUtility = movieNativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		
		movieNativeAdViewUtility.disposeResource ();
		addLog ("disposeResource");
	}

	/// <summary>
	/// Needs only the reward utility object to exist in the scene.
	/// </summary>
	public void SetPlayMovieReward()
	{
		GameObject movieRewardObject = GameObject.Find ("AdfurikunMovieRewardUtility");
		AdfurikunMovieRewardUtility movieRewardUtil = movieRewardObject.GetComponent<AdfurikunMovieRewardUtility>();

		movieRewardUtil.playMovieReward ();
	}

	public void SetPlayMovieInterstitial()
	{
		GameObject movieInterstitialObject = GameObject.Find ("AdfurikunMovieInterstitialUtility");
		AdfurikunMovieInterstitialUtility movieInterstitialUtil = movieInterstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();

		movieInterstitialUtil.playMovieInterstitial ();
	}

	void OnGUI()
	{
	}

	/// <summary>
	/// vars must hold at least three entries: a boxed int status, then two strings. A shorter list
	/// or different types make the indexer or the casts throw. The int is cast to the reward
	/// utility's status enum, and any unlisted value falls to the default case and is ignored.
	/// </summary>
	private void MovieRewardCallback( ArrayList vars ) {
		int nType = (int)vars[0];
		string adnetworkKey = (string)vars[1];
		string adType = (string)vars[2];
		
		AdfurikunMovieRewardUtility.ADF_MovieStatus movieType = (AdfurikunMovieRewardUtility.ADF_MovieStatus)nType;
		switch (movieType)
		{
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE:
				addLog (":準備完了");
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:
			addLog (":再生開始(" + adType + ")");
				break;

			case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH:
				addLog (":再生完了");

				GameObject G = GameObject.Find ("uGUI");

				if (G != null) {
				}
				break;

		case AdfurikunMovieRewardUtility.ADF_MovieStatus.ERROR:
				addLog (":再生失敗");
				break;


		case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:
				addLog (":動画を閉じた");
				break;

		default:
				break;
		}
	}

	/// <summary>
	/// Same unpacking as the reward version, but cast to the interstitial utility's status enum.
	/// </summary>
	private void MovieInterstitialCallback( ArrayList vars ) {
		int nType = (int)vars[0];
		string adnetworkKey = (string)vars[1];
		string adType = (string)vars[2];
		
		AdfurikunMovieInterstitialUtility.ADF_MovieStatus movieType = (AdfurikunMovieInterstitialUtility.ADF_MovieStatus)nType;
		switch (movieType)
		{
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.PREPARE:
			addLog (":インタースティシャル準備完了");
				break;
				
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.START:
			addLog (":インタースティシャル再生開始(" + adType + ")");
				break;
				
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.FINISH:
			addLog (":インタースティシャル再生完了");
				break;
				
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.ERROR:
			addLog (":インタースティシャル再生失敗");
				break;
				
				
			case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.CLOSE:
			addLog (":インタースティシャル動画を閉じた");
				break;
				
			default:
				break;
		}
	}

	/// <summary>
	/// Only PREPARE and ERROR are handled. PREPARE marks the view ready, and ERROR re-arms
	/// _loadNative for the timed retry in Update.
	/// </summary>
	private void MovieNativeAdViewCallback( ArrayList vars ) {
		int nType = (int)vars[0];
		string adnetworkKey = (string)vars[1];
		string adType = (string)vars[2];
		
		AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus movieType = (AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus)nType;
		switch (movieType)
		{
			case AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus.PREPARE:
			addLog ("ネイティブ広告の読み込み成功");
			_readyNative = true;
				break;
				
			case AdfurikunMovieNativeAdViewUtility.ADF_MovieStatus.ERROR:
			addLog ("ネイティブ広告の読み込み失敗" + adType);
			_loadNative = true;
				break;
				
			default:
				break;
		}
	}

	/// <summary>
	/// Uses local time formatted as HH:mm:ss. The string grows without limit because nothing trims
	/// it.
	/// </summary>
	private void addLog(string str){
		logText = "<size=18>" + System.DateTime.Now.ToString("HH:mm:ss: ") + str + "</size>\n" + logText;
	}

    /// <summary>
    /// Reads Android DisplayMetrics.density through JNI, releasing the Java objects it creates.
    /// Off Android there is no JNI, so the density is worked out as dpi / 160, the same ratio.
    /// </summary>
    public static float GetDensity()
    {
        // If Screen.dpi reports 0, this branch returns 0.
        if (Application.platform != RuntimePlatform.Android)
        {
            return Screen.dpi / 160f;
        }
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))

        using (AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext"))

        using (AndroidJavaObject resources = context.Call<AndroidJavaObject>("getResources"))

        using (AndroidJavaObject displayMetrics = resources.Call<AndroidJavaObject>("getDisplayMetrics"))
        return displayMetrics.Get<float>("density");
    }

    /// <summary>
    /// Adding 0.5 before truncating rounds positive values to the nearest whole number. For
    /// example, 1000 px at density 2.625 gives 380.95 + 0.5, which becomes 381. Negative inputs
    /// truncate toward zero, so -2.7 becomes -2. On Android each call repeats the JNI lookup.
    /// </summary>
    public static int GetDpFromPx(float px)
    {
        return (int)(px / GetDensity() + 0.5f);
    }

	/// <summary>
	/// The inverse conversion with the same rounding: 100 dp at density 2.625 gives 262.5 + 0.5,
	/// which becomes 263.
	/// </summary>
	public static int GetPxFromDp( float dp )
	{
        return (int)(dp * GetDensity() + 0.5f);
	}
}
