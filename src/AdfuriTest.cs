/*
 * Hooks this object up to the scene's reward-video utility on the first frame, starts a reward
 * video when the ad button is pushed, and reacts to the video's status reports. When a video
 * finishes, it closes the native ad, opens a hint and may unmute the background music. A failed
 * video only does the music step. Update also steps a small scene state machine, one state per
 * frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AdfuriTest : MonoBehaviour
{

    public HintScript LinkHintScript;
    public UnityAds LinkUnityAds;
    public GuiManager LinkGuiManager;
    public ChangeRoom LinkChangeRoom;
    public SetNativeAd LinkSetNativeAd;

    private int test_num;

    enum SCENE_STATE
    {
        MAIN,
        QUIT_WAIT,
        QUIT,
        END,
    }
    private SCENE_STATE sceneState;


    private bool initialized;

    public Text DebugText;


    void Update()
    {

        // Registration runs on the first Update rather than in Start. If the utility object isn't
        // in the scene at that moment, it is not looked for again.
        if (!initialized)
        {
            this.initialized = true;
            GameObject obj = GameObject.Find("AdfurikunMovieRewardUtility");
            if (obj != null)
            {
                AdfurikunMovieRewardUtility movieRewardUtil = obj.GetComponent<AdfurikunMovieRewardUtility>();
                movieRewardUtil.setMovieRewardSrcObject(this.gameObject);

            }
        }

        // QUIT_WAIT becomes QUIT, and QUIT becomes END, one step per frame. MAIN and END stay as
        // they are.
        switch (sceneState)
        {
            case SCENE_STATE.MAIN:
                break;
            case SCENE_STATE.QUIT_WAIT:
                sceneState = SCENE_STATE.QUIT;
                break;
            case SCENE_STATE.QUIT:
                sceneState = SCENE_STATE.END;
                break;
            case SCENE_STATE.END:
                break;
        }
    }

    //----------------------------------------
    //
    // 広告ボタン押下
    //
    //----------------------------------------
    public void PushAdsense()
    {
        // With no utility object in the scene, pushing the button does nothing.
        GameObject obj = GameObject.Find("AdfurikunMovieRewardUtility");
        if (obj != null)
        {
            AdfurikunMovieRewardUtility movieRewardUtil = obj.GetComponent<AdfurikunMovieRewardUtility>();
            movieRewardUtil.playMovieReward();
        }
        else
        {

        }
    }

    //----------------------------------------
    //
    // 動画終了時のコールバック
    //
    //----------------------------------------
    private void MovieRewardCallback(ArrayList vars)
    {
        // vars holds the status code at index 0, a message at index 1 and a parameter at index 2.
        // The casts throw if any entry has another type.
        int i_status = (int)vars[0];
        string message = (string)vars[1];
        string param = (string)vars[2];

        switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus)i_status)
        {
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess:
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying:
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
                // The order is: close the native ad, open the hint, then restore the music.
                LinkSetNativeAd.ColseNativeAd();
                LinkHintScript.OpenHint();
                SetMovieRewardEnd();
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying:
                SetMovieRewardFailed();
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose:
                break;
        }
    }
    public void SetMovieRewardEnd()
    {
        // Only a PlayBGM of 0 unmutes the background music after the video. Any other value leaves
        // the mute setting alone.
        if (LinkGuiManager.PlayBGM == 0)
        {
            LinkGuiManager.BGMAudioSource.mute = false;
        }
    }
    public void SetMovieRewardFailed()
    {
        if (LinkGuiManager.PlayBGM == 0)
        {
            LinkGuiManager.BGMAudioSource.mute = false;
        }
    }
}
