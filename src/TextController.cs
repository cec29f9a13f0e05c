/*
 * Shows story and mission text one line at a time with a typewriter effect. Start reads the
 * language from the "Language" preference and builds a table indexed by language, text set and
 * line. It chooses set 2 when "ResetData" is 1, then runs SetStart, which shows the GUI text
 * object after half a second and loads the first line. Update reveals characters with a sound for
 * each change. A click finishes the current line or moves to the next one, and after the last line
 * Update notifies the GUI manager and stops. ChangeStart repeats this with set 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TextController : MonoBehaviour
{
	[SerializeField] private Text uiText;
	[SerializeField][Range(0.001f, 0.3f)] private float intervalForCharacterDisplay = 0.05f;
	private string currentText = string.Empty;
	/// <summary>
	/// timeElapsed is the moment the current line started, and timeUntilDisplay is its full reveal
	/// time. The line counts as complete once Time.time passes their sum.
	/// </summary>
	private float timeElapsed = 1.0f;
	private int lastUpdateCharacter = -1;
	public bool IsCompleteDisplayText {
		get { return Time.time > timeElapsed + timeUntilDisplay; }
	}
	private float timeUntilDisplay=0.0f;
	private int currentLine=0;

	/// <summary>
	/// GUIマネージャーをリンク
	/// </summary>
	public GuiManager LinkGuiManager;
	//サウンド
	public SoundScript LinkSoundScript;
	//アップデートスタート
	public bool isUpdateStart=false;

	//テキストの種類
	/// <summary>
	/// 0 ゲームスタート
	/// 1 ゲームクリア
	/// 2 ゲームのつづきから
	/// </summary>
	private int TextNum=0;

	/// <summary>
	/// Indexed as [LanguageMode][TextNum][line]. LanguageMode must be 0 or 1 because only two
	/// language tables are built.
	/// </summary>
	private string[][][] MissionText;
	private int LanguageMode=0;
	// Use this for initialization
	void Start ()
	{
		//つづきからの際の設定
		int restartSwitch = PlayerPrefs.GetInt ("ResetData", 0);
		if (restartSwitch == 1) {
			TextNum = 2;
		}

		LanguageMode = PlayerPrefs.GetInt ("Language", 0);
		MissionText = new string[2][][];
		MissionText[0] = new string[8][];
		MissionText[1] = new string[8][];
		//日本語
		//おおまかなミッション
		MissionText[0][0]=new string[]{
			"おかしな部屋に\n閉じ込められた！\n脱出しよう!",
			"つづきからスタート！"
		};
		MissionText[0][1]=new string[]{
			"モフモフ君：\n脱出成功！\nおめでとうございます！",
			"私：\nキャーッ！！\nモフモフ君が、しゃべったー！",
			"と驚いたとたん、\n目が覚めた。",
			"うちのモフモフわんこが\n昨日買ったおもちゃを\n持って私を起こしにきて\nいたのね。",
			"あー、びっくりした。\n夢でよかった！",
			"でも、もふもふだらけで\n楽しい夢だったな！",
		};
		MissionText[0][2]=new string[]{
			"目覚ましがなってる・・・・・・",
			"もう起きる時間か・・・",
			"ん？なんか、もふもふ\nしたものが手にあたる？",
			"と思って目を開いたら\nナニコレ！？",
			"もふもふだらけ！\n全部もふもふの部屋！？\n",
			"何でこんな所にいるのか\nさっぱりわからないけど\n・・・",
			"とにかくこの部屋から\n脱出しなきゃ！",
		};
		MissionText[0][3]=new string[]{
			"LEVELー4\n”いくらダンジョン”",
			"ヒント\n鍵の石板にふれろ",
			"さあ、スタート！！！"
		};
		MissionText[0][4]=new string[]{
			"LEVELー5\n”炎のダンジョン”",
			"ヒント\n３っつの鍵と人間砲弾",
			"さあ、スタート！！！"
		};
		MissionText[0][5]=new string[]{
			"LEVELー6\n”炭鉱”",
			"ヒント\n5匹以上連続でつぶすと、\nダンジョンのどこかに\n鍵が出現するよ。",
			"連続でつぶしたコンボ数は、左上に表示されるよ。",
			"５コンボ以上でコインが手に入るよ！！",
			"さあ、スタート！！！"
		};
		MissionText[0][6]=new string[]{
			"LEVELー7\n”三途の川”",
			"ヒント\nくもの糸とタイミング",
			"さあ、スタート！！！"
		};
		MissionText[0][7]=new string[]{
			"LEVELー8\n”最後のダンジョン”",
			"8っつの鍵を集めろ！！",
			"さあ、スタート！！！"
		};
		//英語
		//おおまかなミッション
		MissionText[1][0]=new string[]{
			"Somebody locked you\nin the  Fluffy Room.",
			"Can you Escape?"
		};
		MissionText[1][1]=new string[]{
			"Mr.Fluffy:\nCongratulations!\nYou did it!\nI'm Mr.Fluffy.",
			"I:\nOh Noooooo!!\nMr.Fluffy is speaking!",
			"Then I woke up in\nreal. It was a dream!",
			"My dog bring fluffy\ntoy and woke me up\nwith it.",
			"I'm so glad that was\na dream!",
			"Yes, it's so strange\nbut so nice dream!",
		};
		MissionText[1][2]=new string[]{
			"Umm...\nMy alarm is going\noff.....",
			"....Is that the time?",
			"Then I touched\nsomething fluffy. ",
			"The next moment I\nsaw the incredible\nthings.",
			"Everything is fluffy!\nFluffy room!?",
			"I don't know why\nI'm here but.....",
			"I have to escape from\nthis Fluffy room!",
		};
		MissionText[1][3]=new string[]{
			"LEVELー4\n”Dungeon”",
			"START!!!"
		};
		MissionText[1][4]=new string[]{
			"LEVELー5\n”Dungeon”",
			"START!!!"
		};
		MissionText[1][5]=new string[]{
			"LEVELー6\n”Dungeon”",
			"START!!!"
		};
		MissionText[1][6]=new string[]{
			"LEVELー7\n”Dungeon”",
			"START!!!"
		};
		MissionText[1][7]=new string[]{
			"LEVELー8\n”Dungeon”",
			"START!!!"
		};
		StartCoroutine (SetStart ());
	}
	
	// Update is called once per frame 
	void Update ()
	{
		if (isUpdateStart) {
			//ゲームの終了時
			if (IsCompleteDisplayText) {
				// When every line is shown and the player clicks, sets 0 and 2 end through
				// TextControllEnd and set 1 through TextControllGameEnd, and Update stops handling
				// input.
				if (currentLine == MissionText[LanguageMode][TextNum].Length && Input.GetMouseButtonDown(0)) {
					if (TextNum == 0 || TextNum == 2) {
						LinkGuiManager.TextControllEnd ();
					} else if (TextNum == 1) {
						LinkGuiManager.TextControllGameEnd ();
					}
					isUpdateStart = false;
				}
				// After the hand-off this test fails because currentLine equals the length, so the
				// same click cannot load a line past the end.
				if (currentLine < MissionText[LanguageMode][TextNum].Length && Input.GetMouseButtonDown (0)) {
					SetNextLine ();
				}
			} else {
				if (Input.GetMouseButtonDown (0)) {
					// A click during typing sets the duration to zero, so the line counts as
					// complete and is shown in full.
					timeUntilDisplay = 0f;
				}
			}
			// The elapsed fraction of the duration is clamped to 0..1 and multiplied by the
			// length. For example, a 20-character line at 0.05 s per character lasts 1 s, so 0.5 s
			// in shows 10 characters.
			int displayCharacterCount = (int)(Mathf.Clamp01 ((Time.time - timeElapsed) / timeUntilDisplay) * currentText.Length);
			// The sound plays only when the visible count changes. Because lastUpdateCharacter is
			// reset to -1, the first frame of each line also plays it.
			if (displayCharacterCount != lastUpdateCharacter) {
				uiText.text = currentText.Substring (0, displayCharacterCount);
				//GUI音
				LinkSoundScript.PlaySound (3, 0.5f);
				lastUpdateCharacter = displayCharacterCount;
			}
		}
	}

	/// <summary>
	/// 文字列の格納
	/// </summary>
	private void SetNextLine ()
	{
		currentText = MissionText [LanguageMode] [TextNum] [currentLine];
		timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
		timeElapsed = Time.time;
		// currentLine moves past the line just loaded, so it equals the set's length once the last
		// line is on screen.
		currentLine++;
		lastUpdateCharacter = -1;
	}

	public void ChangeStart ()
	{
		// Restarts from the first line of set 1.
		currentLine = 0;
		TextNum = 1;
		StartCoroutine (SetStart ());
	}

	/// <summary>
	/// テキスト2種類
	/// </summary>
	/// <returns>The start.</returns>
	private IEnumerator SetStart ()
	{
		uiText.text = string.Empty;
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.TextUiObj.SetActive (true);
		SetNextLine ();
		isUpdateStart = true;
	}
}
