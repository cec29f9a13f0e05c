/*
 * Runs the room puzzles of an escape game. Most puzzles keep their state in an int array of dial
 * positions or a fixed-length sequence of pressed buttons. A per-dial button advances that state
 * and swaps the dial's sprite, and an OK handler compares the state against a fixed answer. On a
 * match the handler hides the panel, sets RoomChangeNum to 1, calls SetChangeRoom on the
 * ChangeRoom link and sets GuiManager.isMove back to true; otherwise it plays the failure sound.
 * Other puzzles store their state as which named children of a room object are active. A coin
 * gacha runs as a coroutine guarded by isGachaPlay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// None of the Link references or object arrays are assigned in this class, so they must be set
/// before any handler runs. Every handler dereferences them and indexes them without null or range
/// checks.
/// </summary>
public class PuzzleScript : MonoBehaviour
{
    /// <summary>
    /// Shared with the rest of the game. isMove gates room movement and panel opening, and RoomObj
    /// and RoomUIObj hold the per-room objects whose children several puzzles read and toggle by
    /// name.
    /// </summary>
    public GuiManager LinkGuiManager;
    /// <summary>
    /// Supplies ItemFlag (read as "holds item N" when equal to 1), BoxItemNum, ItemBoxObj,
    /// AppleItemSprite, and the DelItemBox and GetItem calls used by the gacha and apple puzzles.
    /// </summary>
    public ItemBox LinkItemBox;
    /// <summary>
    /// NazoFlag entries equal to 1 make OpenBoxPanel and the room-child puzzles return early. Every
    /// solved puzzle sets RoomChangeNum to 1 immediately before calling SetChangeRoom with a
    /// per-puzzle number.
    /// </summary>
    public ChangeRoom LinkChangeRoom;
    public SoundScript LinkSoundScript;
    public GameObject PuzzleObj;//パズル親
    /// <summary>
    /// Indexed by the panel number that OpenBoxPanel, PushPanelOpenButton and PushCloseButton
    /// receive. Several OK handlers hide the same index: for example, index 6 is hidden by the
    /// Toge, Kago and Coffee handlers.
    /// </summary>
    public GameObject[] PanelObj;//0～　パズル
 
    /// <summary>
    /// The gacha coroutine looks up a child named "Gacha" under this object and plays its Animator,
    /// so that child must exist and carry an Animator.
    /// </summary>
    public GameObject GachaRootObj;
    public GameObject GachaCoinObj;
    /// <summary>
    /// A and B are shown alternately. The coroutine hides A and shows B while a coin is being
    /// processed, then restores A and hides B at the end.
    /// </summary>
    public GameObject GachaCoinIreruObjA;
    public GameObject GachaCoinIreruObjB;
    /// <summary>
    /// Window100 and Window50 are swapped onto both GachaMat and GachaWindowMat together. Window50
    /// is shown during a run and Window100 when it ends.
    /// </summary>
    public Texture Window100;
    public Texture Window50;
    public Material GachaMat;
    public Material GachaWindowMat;
    public GameObject HazureEffObj;
    /// <summary>
    /// True from a successful coin press until the coroutine's last line. While it is set, further
    /// coin presses and PushCloseButton are ignored.
    /// </summary>
    public bool isGachaPlay;

    /// <summary>
    /// One set of fields per dial puzzle. The Button or Image array holds one object per dial, each
    /// Sprite array holds the faces of one dial, and the int array holds each dial's current face
    /// index.
    /// </summary>
    public GameObject[] KyoudaiRButton;
    public Sprite[] KyoudaiRASprite;
    public Sprite[] KyoudaiRBSprite;
    public Sprite[] KyoudaiRCSprite;
    public Sprite[] KyoudaiRDSprite;
    /// <summary>
    /// Wrapping is measured against KyoudaiRASprite.Length for every dial. The B, C and D arrays
    /// must therefore have at least as many entries as the A array, or a press can index past their
    /// end.
    /// </summary>
    public int[] KyoudaiR;

    public GameObject[] NightTableButton;
    /// <summary>
    /// Shared by every NightTable dial, so all dials show the same face for the same index. It also
    /// sets the wrap length.
    /// </summary>
    public Sprite[] NightTableSprite;
    public int[] NightTable;

    public GameObject[] ShowerOpenButton;
    /// <summary>
    /// Like NightTableSprite, this single array serves every ShowerOpen dial for both the face
    /// shown and the wrap length.
    /// </summary>
    public Sprite[] ShowerOpenSprite;
    public int[] ShowerOpen;
    public GameObject[] BasketOpenButton;
    public GameObject[] BasketOpenImage;
    public Sprite[] BasketOpenSpriteA;
    public Sprite[] BasketOpenSpriteB;
    public Sprite[] BasketOpenSpriteC;
    public int[] BasketOpen;

    public GameObject[] ToasterButton;
    public GameObject[] ToasterImage;
    public Sprite[] ToasterSpriteA;
    public Sprite[] ToasterSpriteB;
    public Sprite[] ToasterSpriteC;
    public Sprite[] ToasterSpriteD;
    public int[] Toaster;

    public GameObject[] HikidashiButton;
    public GameObject[] HikidashiImage;
    public Sprite[] HikidashiSpriteA;
    public Sprite[] HikidashiSpriteB;
    public Sprite[] HikidashiSpriteC;
    public Sprite[] HikidashiSpriteD;
    public Sprite[] HikidashiSpriteE;
    public int[] Hikidashi;

    /// <summary>
    /// Holds the sequence of values pressed so far, filled from slot 0 upward. PushKeyNum counts
    /// the entries and is the index of the next free slot plus one.
    /// </summary>
    public int[] PushKeyButton;
    public GameObject[] PushKeyButtonObj;
    public int PushKeyNum;

    public GameObject[] HikiButton;
    public GameObject[] HikiImage;
    public Sprite[] HikiSpriteA;
    public Sprite[] HikiSpriteB;
    public Sprite[] HikiSpriteC;
    public Sprite[] HikiSpriteD;
    public int[] Hiki;

    public GameObject[] NabeLockButton;
    public GameObject[] NabeLockImage;
    public Sprite[] NabeLockSpriteA;
    public Sprite[] NabeLockSpriteB;
    public Sprite[] NabeLockSpriteC;
    public int[] NabeLock;

    /// <summary>
    /// The Jar puzzle has no int state. Each image's own active flag is the on/off value that
    /// JarOKButton reads.
    /// </summary>
    public GameObject[] JarImage;

    public int[] CoffeeButton;
    public GameObject[] CoffeeButtonObj;
    public int CoffeeNum;

    public GameObject[] TulipButton;
    public GameObject[] TulipImage;
    public Sprite[] TulipSpriteA;
    public Sprite[] TulipSpriteB;
    public Sprite[] TulipSpriteC;
    public int[] Tulip;

    public GameObject[] TukueButton;
    public GameObject[] TukueImage;
    public Sprite[] TukueSpriteA;
    public Sprite[] TukueSpriteB;
    public Sprite[] TukueSpriteC;
    public Sprite[] TukueSpriteD;
    public int[] Tukue;

    public GameObject[] TokeiButton;
    public GameObject[] TokeiImage;
    public Sprite[] TokeiSpriteA;
    public Sprite[] TokeiSpriteB;
    public int[] Tokei;

    public GameObject[] HatButton;
    public GameObject[] HatImage;
    public Sprite[] HatSpriteA;
    public Sprite[] HatSpriteB;
    public Sprite[] HatSpriteC;
    public Sprite[] HatSpriteD;
    public Sprite[] HatSpriteE;
    public Sprite[] HatSpriteF;
    public Sprite[] HatSpriteG;
    public Sprite[] HatSpriteH;
    public Sprite[] HatSpriteI;
    public Sprite[] HatSpriteJ;
    public Sprite[] HatSpriteK;
    public Sprite[] HatSpriteL;
    public int[] Hat;

    public GameObject[] TansuButton;
    public GameObject[] TansuImage;
    public Sprite[] TansuSpriteA;
    public Sprite[] TansuSpriteB;
    public Sprite[] TansuSpriteC;
    public int[] Tansu;

    public GameObject[] SchoolButton;
    public GameObject[] SchoolImage;
    public Sprite[] SchoolSpriteA;
    public Sprite[] SchoolSpriteB;
    public Sprite[] SchoolSpriteC;
    public Sprite[] SchoolSpriteD;
    public int[] School;

    public GameObject[] KagoButton;
    public GameObject[] KagoImage;
    public Sprite[] KagoSpriteA;
    public Sprite[] KagoSpriteB;
    public Sprite[] KagoSpriteC;
    public int[] Kago;

    /// <summary>
    /// Four-slot sequence driven by PushKeyButton's pattern. KinkoNum counts recorded entries, and
    /// KinkoButtonObj shows one marker per entry.
    /// </summary>
    public int[] KinkoButton;
    public GameObject[] KinkoButtonObj;
    public int KinkoNum;

    public GameObject[] BoxBlueButton;
    public GameObject[] BoxBlueImage;
    public Sprite[] BoxBlueSpriteA;
    public Sprite[] BoxBlueSpriteB;
    public Sprite[] BoxBlueSpriteC;
    public Sprite[] BoxBlueSpriteD;
    public int[] BoxBlue;

    public GameObject[] BoxShikaButton;
    public GameObject[] BoxShikaImage;
    public Sprite[] BoxShikaSpriteA;
    public Sprite[] BoxShikaSpriteB;
    public Sprite[] BoxShikaSpriteC;
    public Sprite[] BoxShikaSpriteD;
    public int[] BoxShika;

    public GameObject[] TogeButton;
    public GameObject[] TogeImage;
    public Sprite[] TogeSpriteA;
    public Sprite[] TogeSpriteB;
    public Sprite[] TogeSpriteC;
    public int[] Toge;

    public GameObject[] MaruButton;
    public GameObject[] MaruImage;
    public Sprite[] MaruSpriteA;
    public Sprite[] MaruSpriteB;
    public Sprite[] MaruSpriteC;
    public Sprite[] MaruSpriteD;
    public Sprite[] MaruSpriteE;
    public Sprite[] MaruSpriteF;
    public Sprite[] MaruSpriteG;
    public Sprite[] MaruSpriteH;
    public int[] Maru;

    /// <summary>
    /// Five-slot sequence, filled and cleared by PushAkaButton, with AkaNum counting the entries.
    /// </summary>
    public int[] AkaButton;
    public GameObject[] AkaButtonObj;
    public int AkaNum;
    public GameObject[] SRDPButton;
    public GameObject[] SRDPImage;
    public Sprite[] SRDPSpriteA;
    public Sprite[] SRDPSpriteB;
    public Sprite[] SRDPSpriteC;
    public Sprite[] SRDPSpriteD;
    public int[] SRDP;

    public GameObject[] SaboButton;
    public GameObject[] SaboImage;
    public Sprite[] SaboSpriteA;
    public Sprite[] SaboSpriteB;
    public Sprite[] SaboSpriteC;
    public int[] Sabo;

    public GameObject[] TreeButton;
    public GameObject[] TreeImage;
    public Sprite[] TreeSpriteA;
    public Sprite[] TreeSpriteB;
    public Sprite[] TreeSpriteC;
    public int[] Tree;

    public GameObject[] TeniButton;
    public GameObject[] TeniImage;
    public Sprite[] TeniSpriteA;
    public Sprite[] TeniSpriteB;
    public Sprite[] TeniSpriteC;
    public int[] Teni;

    /// <summary>
    /// 1 selects the English prompt in Start. Any other stored value keeps the Japanese prompt.
    /// </summary>
    private int Language;
    public Text FurGameText;

    // Use this for initialization
    void Start () {
        // GetInt returns the given default 0 when the "Language" key has never been saved.
        Language=PlayerPrefs.GetInt("Language", 0);
		// The Japanese text is always written first and is replaced only when Language is exactly
		// 1.
		FurGameText.text="僕のゲームの謎をといたら\nヒントを教えてあげるよ！\n\nゲームで遊ぶ？";
		if(Language==1){
			FurGameText.text="If you can solve my problem, you'll get the PIN!\n\nDo you want to play?";
		}
    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Plays FurGameSound, calls SetColseNativeAd on the GUI manager, then loads the "Furball"
    /// scene.
    /// </summary>
    public void PushPlayFurGame()
    {
        FurGameSound();
        LinkGuiManager.SetColseNativeAd();
        // LoadScene with only a name uses Unity's single mode, which unloads the currently loaded
        // scenes. Nothing after this call in the method depends on this scene.
        SceneManager.LoadScene("Furball");
    }
    //---------------------------------------------ここからパズル
    //あるパズルを表示
    public void OpenBoxPanel(int a)
    {
        // Prepares a puzzle panel for use by resetting its dials to face 0 and activating
        // PanelObj[a]. The numbers 4 to 14 each map to one dial set and one NazoFlag guard, and
        // any other value of a does nothing.
        if(a == 4)
        {
            // A flag of 1 returns from the whole method, so neither the reset nor the SetActive
            // happens and the panel stays as it was.
            if(LinkChangeRoom.NazoFlag[1]==1){return;}
            // The loop length comes from BoxBlue, so BoxBlueImage needs at least that many
            // entries.
            for (int i = 0; i < BoxBlue.Length; i++)
            {
                BoxBlue[i] = 0;
                // Each dial index picks its own sprite array. A dial at index 4 or higher would
                // have its value reset but its sprite left unchanged.
                if(i==0){BoxBlueImage[i].GetComponent<Image>().sprite = BoxBlueSpriteA[BoxBlue[i]];}
                else if(i==1){BoxBlueImage[i].GetComponent<Image>().sprite = BoxBlueSpriteB[BoxBlue[i]];}
                else if(i==2){BoxBlueImage[i].GetComponent<Image>().sprite = BoxBlueSpriteC[BoxBlue[i]];}
                else if(i==3){BoxBlueImage[i].GetComponent<Image>().sprite = BoxBlueSpriteD[BoxBlue[i]];}
            }
            PanelObj[a].SetActive(true);
        }
        // Same reset for the BoxShika dials, guarded by NazoFlag[2]. PushBoxBlueOKButton also
        // reaches this branch through its call to OpenBoxPanel(5).
        if(a == 5)
        {
            if(LinkChangeRoom.NazoFlag[2]==1){return;}
            for (int i = 0; i < BoxShika.Length; i++)
            {
                BoxShika[i] = 0;
                if(i==0){BoxShikaImage[i].GetComponent<Image>().sprite = BoxShikaSpriteA[BoxShika[i]];}
                else if(i==1){BoxShikaImage[i].GetComponent<Image>().sprite = BoxShikaSpriteB[BoxShika[i]];}
                else if(i==2){BoxShikaImage[i].GetComponent<Image>().sprite = BoxShikaSpriteC[BoxShika[i]];}
                else if(i==3){BoxShikaImage[i].GetComponent<Image>().sprite = BoxShikaSpriteD[BoxShika[i]];}
            }
            PanelObj[a].SetActive(true);
        }
        // Toge has three dials, so only the A to C sprite arrays are consulted.
        if(a == 6)
        {
            if(LinkChangeRoom.NazoFlag[4]==1){return;}
            for (int i = 0; i < Toge.Length; i++)
            {
                Toge[i] = 0;
                if(i==0){TogeImage[i].GetComponent<Image>().sprite = TogeSpriteA[Toge[i]];}
                else if(i==1){TogeImage[i].GetComponent<Image>().sprite = TogeSpriteB[Toge[i]];}
                else if(i==2){TogeImage[i].GetComponent<Image>().sprite = TogeSpriteC[Toge[i]];}
            }
            PanelObj[a].SetActive(true);
        }
        // Maru has up to eight dials, each with its own sprite array A to H, and all are reset to
        // face 0.
        if(a == 7)
        {
            if(LinkChangeRoom.NazoFlag[6]==1){return;}
            for (int i = 0; i < Maru.Length; i++)
            {
                Maru[i] = 0;
                if(i==0){MaruImage[i].GetComponent<Image>().sprite = MaruSpriteA[Maru[i]];}
                else if(i==1){MaruImage[i].GetComponent<Image>().sprite = MaruSpriteB[Maru[i]];}
                else if(i==2){MaruImage[i].GetComponent<Image>().sprite = MaruSpriteC[Maru[i]];}
                else if(i==3){MaruImage[i].GetComponent<Image>().sprite = MaruSpriteD[Maru[i]];}
                else if(i==4){MaruImage[i].GetComponent<Image>().sprite = MaruSpriteE[Maru[i]];}
                else if(i==5){MaruImage[i].GetComponent<Image>().sprite = MaruSpriteF[Maru[i]];}
                else if(i==6){MaruImage[i].GetComponent<Image>().sprite = MaruSpriteG[Maru[i]];}
                else if(i==7){MaruImage[i].GetComponent<Image>().sprite = MaruSpriteH[Maru[i]];}
            }
            PanelObj[a].SetActive(true);
        }
        // Sequence puzzles are reset differently from dial puzzles: each slot returns to 0, each
        // marker object is hidden, and AkaNum returns to 0 so the next press records into slot 0.
        if(a == 8)
        {
            if(LinkChangeRoom.NazoFlag[8]==1){return;}
            for (int i = 0; i < AkaButton.Length; i++)
            {
                AkaButton[i] = 0;
                AkaButtonObj[i].SetActive(false);
            }
            // Without this reset the count would carry over from an earlier attempt, and
            // PushAkaOKButton could see a stale count of 5.
            AkaNum = 0;
            PanelObj[a].SetActive(true);
        }
        // Panel 9 holds the SRDP dials, guarded by NazoFlag[10].
        if(a == 9)
        {
            if(LinkChangeRoom.NazoFlag[10]==1){return;}
            for (int i = 0; i < SRDP.Length; i++)
            {
                SRDP[i] = 0;
                if(i==0){SRDPImage[i].GetComponent<Image>().sprite = SRDPSpriteA[SRDP[i]];}
                else if(i==1){SRDPImage[i].GetComponent<Image>().sprite = SRDPSpriteB[SRDP[i]];}
                else if(i==2){SRDPImage[i].GetComponent<Image>().sprite = SRDPSpriteC[SRDP[i]];}
                else if(i==3){SRDPImage[i].GetComponent<Image>().sprite = SRDPSpriteD[SRDP[i]];}
            }
            PanelObj[a].SetActive(true);
        }
        // Panel 10 holds the Sabo dials, guarded by NazoFlag[12].
        if(a == 10)
        {
            if(LinkChangeRoom.NazoFlag[12]==1){return;}
            for (int i = 0; i < Sabo.Length; i++)
            {
                Sabo[i] = 0;
                if(i==0){SaboImage[i].GetComponent<Image>().sprite = SaboSpriteA[Sabo[i]];}
                else if(i==1){SaboImage[i].GetComponent<Image>().sprite = SaboSpriteB[Sabo[i]];}
                else if(i==2){SaboImage[i].GetComponent<Image>().sprite = SaboSpriteC[Sabo[i]];}
            }
            PanelObj[a].SetActive(true);
        }
        // Panel 11 holds the Tree dials, guarded by NazoFlag[14].
        if(a == 11)
        {
            if(LinkChangeRoom.NazoFlag[14]==1){return;}
            for (int i = 0; i < Tree.Length; i++)
            {
                Tree[i] = 0;
                if(i==0){TreeImage[i].GetComponent<Image>().sprite = TreeSpriteA[Tree[i]];}
                else if(i==1){TreeImage[i].GetComponent<Image>().sprite = TreeSpriteB[Tree[i]];}
                else if(i==2){TreeImage[i].GetComponent<Image>().sprite = TreeSpriteC[Tree[i]];}
            }
            PanelObj[a].SetActive(true);
        }
        // Panels 12 and 13 have no dial state to reset. Their OK handlers read NazoFlag entries or
        // room children rather than arrays in this class.
        if(a == 12)
        {
            if(LinkChangeRoom.NazoFlag[20]==1){return;}
            PanelObj[a].SetActive(true);
        }
        if(a == 13)
        {
            if(LinkChangeRoom.NazoFlag[33]==1){return;}
            PanelObj[a].SetActive(true);
        }
        // Panel 14 holds the Teni dials, guarded by NazoFlag[36].
        if(a == 14)
        {
            if(LinkChangeRoom.NazoFlag[36]==1){return;}
            for (int i = 0; i < Teni.Length; i++)
            {
                Teni[i] = 0;
                if(i==0){TeniImage[i].GetComponent<Image>().sprite = TeniSpriteA[Teni[i]];}
                else if(i==1){TeniImage[i].GetComponent<Image>().sprite = TeniSpriteB[Teni[i]];}
                else if(i==2){TeniImage[i].GetComponent<Image>().sprite = TeniSpriteC[Teni[i]];}
            }
            PanelObj[a].SetActive(true);
        }
    }
    //あるパズル閉じる
    public void ClosePuzzlePanel()
    {
        // Hides every panel but leaves isMove and the raycast targets as they are. A caller that
        // needs input restored must do so itself.
        for (int i = 0; i < PanelObj.Length; i++)
        {
            PanelObj[i].SetActive(false);
        }
    }

    //パズルオープンボタン
    public void PushPanelOpenButton(int a)
    {
        // When isMove is false the press is ignored. PushPanelOpenButton clears isMove itself, so
        // this also prevents a second panel from opening over an open one.
        if(LinkGuiManager.isMove==false){return;}
        PushPuzzleOpenSound();
        PanelObj[a].SetActive(true);
        // Clearing isMove blocks room movement while the panel is open. PushCloseButton or a
        // successful OK handler sets it back to true.
        LinkGuiManager.isMove=false;
        // Turns off raycasts on the current room's UI images so presses reach only the panel and
        // not the room behind it.
        SetImageRayCast(false);
    }
    //パズルクローズボタン
    public void PushCloseButton(int a)
    {
        // While the gacha coroutine runs, closing is refused. Otherwise isMove would be set back
        // to true in the middle of the animation.
        if(isGachaPlay){return;}
        PushPuzzleCloseSound();
        PanelObj[a].SetActive(false);
        LinkGuiManager.isMove=true;
        SetImageRayCast(true);
    }

    //全部屋------------------------------------------------------------------------
    //フラッグボタン画像切り替え
    public void PushTeniButton(int NUm)
    {
        // Advances one Teni dial by one face. For example, with 11 sprites in TeniSpriteA a dial
        // at 10 goes to 11, is wrapped to 0, and shows sprite 0.
        PushPuzzleButtonSound();
        Teni[NUm]+=1;
        // The wrap compares against TeniSpriteA's length for all three dials, so TeniSpriteB and
        // TeniSpriteC need at least that many entries.
        if(Teni[NUm]==TeniSpriteA.Length){Teni[NUm] = 0;}
        // NUm selects both the image and the dial's own sprite array. NUm values other than 0 to 2
        // change the counter but not the picture.
        if(NUm==0){TeniImage[NUm].GetComponent<Image>().sprite = TeniSpriteA[Teni[NUm]];}
        else if(NUm==1){TeniImage[NUm].GetComponent<Image>().sprite = TeniSpriteB[Teni[NUm]];}
        else if(NUm==2){TeniImage[NUm].GetComponent<Image>().sprite = TeniSpriteC[Teni[NUm]];}
    }
    //フラッグの番号決定ボタン
    public void PushTeniOKButton()
    {
        // The answer needs dial 1 at face 10, so TeniSpriteA must have at least 11 sprites for
        // that face to be reachable before the wrap.
        if(Teni[0]==6 && Teni[1]==10 && Teni[2]==7)
        {
            PanelObj[14].SetActive(false);
            // RoomChangeNum is set before SetChangeRoom in every solved branch, so SetChangeRoom
            // sees it during the call.
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(36);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleOkSound();
        }
    }


    //19番目の部屋------------------------------------------------------------------------
    //鍵ボタン
    public void PushKeyOKButton()
    {
        // Solved when four named children of RoomObj[13] are all active at once. Transform.Find
        // returns null for a missing name, so each of these names must exist as a direct child or
        // the .gameObject access throws.
        if(LinkGuiManager.RoomObj[13].transform.Find("Z3").gameObject.activeSelf && LinkGuiManager.RoomObj[13].transform.Find("ZZ0").gameObject.activeSelf && LinkGuiManager.RoomObj[13].transform.Find("ZZZ1").gameObject.activeSelf&& LinkGuiManager.RoomObj[13].transform.Find("ZZZZ2").gameObject.activeSelf){
            PanelObj[13].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(33);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleOkSound();
        }
    }


    //16番目の部屋------------------------------------------------------------------------
    //ボタンサンゲン
    public void PushDaiOKButton()
    {
        // This check reads no dial state. It passes only when NazoFlag entries 16 to 19 have all
        // been set to 1 by other code before OK is pressed.
        if(LinkChangeRoom.NazoFlag[16]==1 && LinkChangeRoom.NazoFlag[17]==1 && LinkChangeRoom.NazoFlag[18]==1 && LinkChangeRoom.NazoFlag[19]==1)
        {
            PanelObj[12].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(20);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleOkSound();
        }
    }

    //11番目の部屋------------------------------------------------------------------------
    //フラッグボタン画像切り替え
    public void PushTreeButton(int NUm)
    {
        // Same advance-and-wrap step as the Teni dials, measured against TreeSpriteA's length.
        PushPuzzleButtonSound();
        Tree[NUm]+=1;
        if(Tree[NUm]==TreeSpriteA.Length){Tree[NUm] = 0;}
        if(NUm==0){TreeImage[NUm].GetComponent<Image>().sprite = TreeSpriteA[Tree[NUm]];}
        else if(NUm==1){TreeImage[NUm].GetComponent<Image>().sprite = TreeSpriteB[Tree[NUm]];}
        else if(NUm==2){TreeImage[NUm].GetComponent<Image>().sprite = TreeSpriteC[Tree[NUm]];}
    }
    //フラッグの番号決定ボタン
    public void PushTreeOKButton()
    {
        // All three dials must show face 2, so each Tree sprite array needs at least three
        // entries.
        if(Tree[0]==2 && Tree[1]==2 && Tree[2]==2)
        {
            PanelObj[11].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(14);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleOkSound();
        }
    }

    //10番目の部屋------------------------------------------------------------------------
    //ボタン画像切り替え
    public void PushSaboButton(int NUm)
    {
        // Advances one Sabo dial. The wrap length comes from SaboSpriteA.
        PushPuzzleButtonSound();
        Sabo[NUm]+=1;
        if(Sabo[NUm]==SaboSpriteA.Length){Sabo[NUm] = 0;}
        if(NUm==0){SaboImage[NUm].GetComponent<Image>().sprite = SaboSpriteA[Sabo[NUm]];}
        else if(NUm==1){SaboImage[NUm].GetComponent<Image>().sprite = SaboSpriteB[Sabo[NUm]];}
        else if(NUm==2){SaboImage[NUm].GetComponent<Image>().sprite = SaboSpriteC[Sabo[NUm]];}
    }
    //番号決定ボタン
    public void PushSaboOKButton()
    {
        // Solved at faces 1, 3 and 2. A face-3 dial needs at least four sprites in SaboSpriteA.
        if(Sabo[0]==1 && Sabo[1]==3 && Sabo[2]==2)
        {
            PanelObj[10].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(12);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleOkSound();
        }
    }

    //赤渦巻き------------------------------------------------------------------------
    //SRDPボタン画像切り替え
    public void PushSRDPButton(int NUm)
    {
        // Four-dial version of the cycle, with sprite arrays A to D and the wrap length taken from
        // SRDPSpriteA.
        PushPuzzleButtonSound();
        SRDP[NUm]+=1;
        if(SRDP[NUm]==SRDPSpriteA.Length){SRDP[NUm] = 0;}
        if(NUm==0){SRDPImage[NUm].GetComponent<Image>().sprite = SRDPSpriteA[SRDP[NUm]];}
        else if(NUm==1){SRDPImage[NUm].GetComponent<Image>().sprite = SRDPSpriteB[SRDP[NUm]];}
        else if(NUm==2){SRDPImage[NUm].GetComponent<Image>().sprite = SRDPSpriteC[SRDP[NUm]];}
        else if(NUm==3){SRDPImage[NUm].GetComponent<Image>().sprite = SRDPSpriteD[SRDP[NUm]];}
    }
    //SRDPの番号決定ボタン
    public void PushSRDPOKButton()
    {
        // The answer needs face 4 on dial 0, so SRDPSpriteA must hold at least five sprites.
        if(SRDP[0]==4 && SRDP[1]==3 && SRDP[2]==1 && SRDP[3]==2)
        {
            PanelObj[9].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(10);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleOkSound();
        }
    }

    //青渦巻き------------------------------------------------------------------------
    //Akaボタン
    public void PushAkaButton(int NUm)
    {
        // Records NUm into the next free slot. For example, after four presses AkaNum is 4; the
        // fifth press makes it 5 and writes slot 4; a sixth press makes it 6 and clears every slot
        // instead of recording.
        PushPuzzleButtonSound();
        AkaNum++;
        if(AkaNum<6)
        {
            // AkaNum is incremented first, so AkaNum - 1 is the slot just filled: 0 for the first
            // press, 4 for the fifth.
            AkaButton[AkaNum-1] = NUm;
            AkaButtonObj[AkaNum-1].SetActive(true);
        }else{
            // An overflow press discards the whole sequence, so the player starts again from an
            // empty row, and the sixth value itself is not kept.
            for (int i = 0; i < AkaButton.Length; i++)
            {
                AkaButton[i] = 0;
                AkaButtonObj[i].SetActive(false);
            }
            AkaNum = 0;
        }
    }
    //Akaの番号決定ボタン
    public void PushAkaOKButton()
    {
        // Exactly five entries are required. A shorter sequence plays the failure sound without
        // comparing slots, and the sequence is not cleared either way.
        if(AkaNum==5)
        {
            if(AkaButton[0]==0 && AkaButton[1]==0 && AkaButton[2]==0 && AkaButton[3]==3 && AkaButton[4]==3)
            {
                PanelObj[8].SetActive(false);
                LinkChangeRoom.RoomChangeNum=1;
                LinkChangeRoom.SetChangeRoom(8);
                LinkGuiManager.isMove=true;
                PushPuzzleOkOpenSound();
                // Unlike the dial handlers above, the sequence handlers also restore the room's
                // raycast targets here.
                SetImageRayCast(true);
            }else{
                PushPuzzleOkSound();
            }
        }else{
            PushPuzzleOkSound();
        }
    }

    //6番目の部屋パズル------------------------------------------------------------------------
    //Maruボタン画像切り替え
    public void PushMaruButton(int NUm)
    {
        // Eight dials, each with its own sprite array A to H, all wrapping at MaruSpriteA's
        // length.
        PushPuzzleButtonSound();
        Maru[NUm]+=1;
        if(Maru[NUm]==MaruSpriteA.Length){Maru[NUm] = 0;}
        if(NUm==0){MaruImage[NUm].GetComponent<Image>().sprite = MaruSpriteA[Maru[NUm]];}
        else if(NUm==1){MaruImage[NUm].GetComponent<Image>().sprite = MaruSpriteB[Maru[NUm]];}
        else if(NUm==2){MaruImage[NUm].GetComponent<Image>().sprite = MaruSpriteC[Maru[NUm]];}
        else if(NUm==3){MaruImage[NUm].GetComponent<Image>().sprite = MaruSpriteD[Maru[NUm]];}
        else if(NUm==4){MaruImage[NUm].GetComponent<Image>().sprite = MaruSpriteE[Maru[NUm]];}
        else if(NUm==5){MaruImage[NUm].GetComponent<Image>().sprite = MaruSpriteF[Maru[NUm]];}
        else if(NUm==6){MaruImage[NUm].GetComponent<Image>().sprite = MaruSpriteG[Maru[NUm]];}
        else if(NUm==7){MaruImage[NUm].GetComponent<Image>().sprite = MaruSpriteH[Maru[NUm]];}
    }
    //Maruの番号決定ボタン
    public void PushMaruOKButton()
    {
        // The answer uses only faces 0 and 1, so the eight dials act as an on/off pattern. A dial
        // left at any higher face fails the check.
        if(Maru[0]==1 && Maru[1]==1 && Maru[2]==1 && Maru[3]==0 && Maru[4]==1 && Maru[5]==1 && Maru[6]==1 && Maru[7]==0)
        {
            PanelObj[7].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(6);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleOkSound();
        }
    }

    //4番目の部屋パズル------------------------------------------------------------------------
    //とげボタン画像切り替え
    public void PushTogeButton(int NUm)
    {
        // Advances one Toge dial and wraps at TogeSpriteA's length.
        PushPuzzleButtonSound();
        Toge[NUm]+=1;
        if(Toge[NUm]==TogeSpriteA.Length){Toge[NUm] = 0;}
        if(NUm==0){TogeImage[NUm].GetComponent<Image>().sprite = TogeSpriteA[Toge[NUm]];}
        else if(NUm==1){TogeImage[NUm].GetComponent<Image>().sprite = TogeSpriteB[Toge[NUm]];}
        else if(NUm==2){TogeImage[NUm].GetComponent<Image>().sprite = TogeSpriteC[Toge[NUm]];}
    }
    //とげの番号決定ボタン
    public void PushTogeOKButton()
    {
        // Solved at faces 3, 2 and 1. On success panel 6 is hidden and SetChangeRoom(4) is called.
        if(Toge[0]==3 && Toge[1]==2 && Toge[2]==1)
        {
            PanelObj[6].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(4);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleOkSound();
        }
    }

    //2番目の部屋パズル------------------------------------------------------------------------
    //ボックス鹿ボタン画像切り替え
    public void PushBoxShikaButton(int NUm)
    {
        // Four-dial cycle for the BoxShika panel, using sprite arrays A to D.
        PushPuzzleButtonSound();
        BoxShika[NUm]+=1;
        if(BoxShika[NUm]==BoxShikaSpriteA.Length){BoxShika[NUm] = 0;}
        if(NUm==0){BoxShikaImage[NUm].GetComponent<Image>().sprite = BoxShikaSpriteA[BoxShika[NUm]];}
        else if(NUm==1){BoxShikaImage[NUm].GetComponent<Image>().sprite = BoxShikaSpriteB[BoxShika[NUm]];}
        else if(NUm==2){BoxShikaImage[NUm].GetComponent<Image>().sprite = BoxShikaSpriteC[BoxShika[NUm]];}
        else if(NUm==3){BoxShikaImage[NUm].GetComponent<Image>().sprite = BoxShikaSpriteD[BoxShika[NUm]];}
    }
    //ボックス鹿の番号決定ボタン
    public void PushBoxShikaOKButton()
    {
        // Solved at faces 2, 4, 1 and 3, so BoxShikaSpriteA needs at least five sprites.
        if(BoxShika[0]==2 && BoxShika[1]==4 && BoxShika[2]==1 && BoxShika[3]==3)
        {
            PanelObj[5].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(2);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleOkSound();
        }
    }

    //1番目の部屋パズル------------------------------------------------------------------------
    //ボックス青ボタン画像切り替え
    public void PushBoxBlueButton(int NUm)
    {
        // Four-dial cycle for the BoxBlue panel. The wrap length comes from BoxBlueSpriteA.
        PushPuzzleButtonSound();
        BoxBlue[NUm]+=1;
        if(BoxBlue[NUm]==BoxBlueSpriteA.Length){BoxBlue[NUm] = 0;}
        if(NUm==0){BoxBlueImage[NUm].GetComponent<Image>().sprite = BoxBlueSpriteA[BoxBlue[NUm]];}
        else if(NUm==1){BoxBlueImage[NUm].GetComponent<Image>().sprite = BoxBlueSpriteB[BoxBlue[NUm]];}
        else if(NUm==2){BoxBlueImage[NUm].GetComponent<Image>().sprite = BoxBlueSpriteC[BoxBlue[NUm]];}
        else if(NUm==3){BoxBlueImage[NUm].GetComponent<Image>().sprite = BoxBlueSpriteD[BoxBlue[NUm]];}
    }
    //ボックス青の番号決定ボタン
    public void PushBoxBlueOKButton()
    {
        // The answer is faces 0, 1, 2 and 3 in order. Dial 0 therefore matches straight after
        // OpenBoxPanel(4) resets it, without being pressed.
        if(BoxBlue[0]==0 && BoxBlue[1]==1 && BoxBlue[2]==2 && BoxBlue[3]==3)
        {
            PanelObj[4].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(1);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            // This runs after the room change has been requested. It resets and shows panel 5
            // unless NazoFlag[2] is already 1.
            OpenBoxPanel(5);//開始地点で開くのを防止
        }else{
            PushPuzzleOkSound();
        }
    }

    //Kinkoボタン
    public void PushKinkoButton(int NUm)
    {
        // Same record-or-clear pattern as PushAkaButton, with four slots: presses one to four
        // record, and the fifth press clears everything and resets KinkoNum to 0.
        PushPuzzleButtonSound();
        KinkoNum++;
        if(KinkoNum<5)
        {
            KinkoButton[KinkoNum-1] = NUm;
            KinkoButtonObj[KinkoNum-1].SetActive(true);
        }else{
            for (int i = 0; i < KinkoButton.Length; i++)
            {
                KinkoButton[i] = 0;
                KinkoButtonObj[i].SetActive(false);
            }
            KinkoNum = 0;
        }
    }
    //Kinkoの番号決定ボタン
    public void PushKinkoOKButton()
    {
        // Only a full four-entry sequence is compared. Any other count plays the failure sound.
        if(KinkoNum==4)
        {
            // All four entries must be 10, so the Kinko button that passes NUm 10 must be pressed
            // four times in a row.
            if(KinkoButton[0]==10 && KinkoButton[1]==10 && KinkoButton[2]==10 && KinkoButton[3]==10)
            {
                PanelObj[7].SetActive(false);
                LinkChangeRoom.RoomChangeNum=1;
                LinkChangeRoom.SetChangeRoom(32);
                LinkGuiManager.isMove=true;
                PushPuzzleOkOpenSound();
                SetImageRayCast(true);
            }else{
                PushPuzzleOkSound();
            }
        }else{
            PushPuzzleOkSound();
        }
    }

	//Kagoボタン
    public void PushKagoButton(int NUm)
    {
        // Three-dial cycle for the Kago panel, wrapping at KagoSpriteA's length.
        PushPuzzleButtonSound();
        Kago[NUm]+=1;
        if(Kago[NUm]==KagoSpriteA.Length){Kago[NUm] = 0;}
        if(NUm==0){KagoImage[NUm].GetComponent<Image>().sprite = KagoSpriteA[Kago[NUm]];}
        else if(NUm==1){KagoImage[NUm].GetComponent<Image>().sprite = KagoSpriteB[Kago[NUm]];}
        else if(NUm==2){KagoImage[NUm].GetComponent<Image>().sprite = KagoSpriteC[Kago[NUm]];}
    }
    //Kagoの番号決定ボタン
    public void PushKagoOKButton()
    {
        // Solved at faces 3, 6 and 1, so KagoSpriteA needs at least seven sprites.
        if(Kago[0]==3 && Kago[1]==6 && Kago[2]==1)
        {
            PanelObj[6].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(28);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //Schoolボタン
    public void PushSchoolButton(int NUm)
    {
        // Four-dial cycle for the School panel, using sprite arrays A to D.
        PushPuzzleButtonSound();
        School[NUm]+=1;
        if(School[NUm]==SchoolSpriteA.Length){School[NUm] = 0;}
        if(NUm==0){SchoolImage[NUm].GetComponent<Image>().sprite = SchoolSpriteA[School[NUm]];}
        else if(NUm==1){SchoolImage[NUm].GetComponent<Image>().sprite = SchoolSpriteB[School[NUm]];}
        else if(NUm==2){SchoolImage[NUm].GetComponent<Image>().sprite = SchoolSpriteC[School[NUm]];}
        else if(NUm==3){SchoolImage[NUm].GetComponent<Image>().sprite = SchoolSpriteD[School[NUm]];}
    }
    //Schoolの番号決定ボタン
    public void PushSchoolOKButton()
    {
        // Solved at faces 4, 5, 1 and 3, so SchoolSpriteA needs at least six sprites.
        if(School[0]==4 && School[1]==5 && School[2]==1 && School[3]==3)
        {
            PanelObj[5].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(27);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //Tansuボタン
    public void PushTansuButton(int NUm)
    {
        // Three-dial cycle for the Tansu panel, wrapping at TansuSpriteA's length.
        PushPuzzleButtonSound();
        Tansu[NUm]+=1;
        if(Tansu[NUm]==TansuSpriteA.Length){Tansu[NUm] = 0;}
        if(NUm==0){TansuImage[NUm].GetComponent<Image>().sprite = TansuSpriteA[Tansu[NUm]];}
        else if(NUm==1){TansuImage[NUm].GetComponent<Image>().sprite = TansuSpriteB[Tansu[NUm]];}
        else if(NUm==2){TansuImage[NUm].GetComponent<Image>().sprite = TansuSpriteC[Tansu[NUm]];}
    }
    //Tansuの番号決定ボタン
    public void PushTansuOKButton()
    {
        // Solved at faces 9, 0 and 2. Dial 0 needs ten sprites to reach face 9, and dial 1 passes
        // when it sits on face 0.
        if(Tansu[0]==9 && Tansu[1]==0 && Tansu[2]==2)
        {
            PanelObj[4].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(19);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //Hatボタン
    public void PushHatButton(int NUm)
    {
        // Twelve dials, each with its own sprite array A to L. Every one wraps at HatSpriteA's
        // length.
        PushPuzzleButtonSound();
        Hat[NUm]+=1;
        if(Hat[NUm]==HatSpriteA.Length){Hat[NUm] = 0;}
        if(NUm==0){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteA[Hat[NUm]];}
        else if(NUm==1){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteB[Hat[NUm]];}
        else if(NUm==2){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteC[Hat[NUm]];}
        else if(NUm==3){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteD[Hat[NUm]];}
        else if(NUm==4){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteE[Hat[NUm]];}
        else if(NUm==5){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteF[Hat[NUm]];}
        else if(NUm==6){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteG[Hat[NUm]];}
        else if(NUm==7){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteH[Hat[NUm]];}
        else if(NUm==8){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteI[Hat[NUm]];}
        else if(NUm==9){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteJ[Hat[NUm]];}
        else if(NUm==10){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteK[Hat[NUm]];}
        else if(NUm==11){HatImage[NUm].GetComponent<Image>().sprite = HatSpriteL[Hat[NUm]];}
    }
    //Hatの番号決定ボタン
    public void PushHatOKButton()
    {
        // The twelve faces are checked as three groups of four. A mismatch in any group plays the
        // failure sound, and all three groups must match for the room change.
        if(Hat[0]==0 && Hat[1]==0 && Hat[2]==1 && Hat[3]==1)
        {
            // Second group, dials 4 to 7. It is reached only when dials 0 to 3 already match.
            if(Hat[4]==0 && Hat[5]==0 && Hat[6]==1 && Hat[7]==0)
            {
                // Last group, dials 8 to 11. The whole answer uses faces 0 and 1 only, so it reads
                // as a twelve-cell on/off pattern.
                if(Hat[8]==1 && Hat[9]==0 && Hat[10]==0 && Hat[11]==1)
                {
                    PanelObj[3].SetActive(false);
                    LinkChangeRoom.RoomChangeNum=1;
                    LinkChangeRoom.SetChangeRoom(11);
                    LinkGuiManager.isMove=true;
                    PushPuzzleOkOpenSound();
                    SetImageRayCast(true);
                }else{
                    PushPuzzleOkSound();
                }
            }else{
                PushPuzzleOkSound();
            }
        }else{
            PushPuzzleOkSound();
        }
    }

    //Tokeiボタン
    public void PushTokeiButton(int NUm)
    {
        // Two-dial cycle. Only TokeiSpriteA and TokeiSpriteB exist, and NUm above 1 changes the
        // counter without changing a sprite.
        PushPuzzleButtonSound();
        Tokei[NUm]+=1;
        if(Tokei[NUm]==TokeiSpriteA.Length){Tokei[NUm] = 0;}
        if(NUm==0){TokeiImage[NUm].GetComponent<Image>().sprite = TokeiSpriteA[Tokei[NUm]];}
        else if(NUm==1){TokeiImage[NUm].GetComponent<Image>().sprite = TokeiSpriteB[Tokei[NUm]];}
    }
    //Tokeiの番号決定ボタン
    public void PushTokeiOKButton()
    {
        // Solved at faces 2 and 7, so TokeiSpriteA needs at least eight sprites.
        if(Tokei[0]==2 && Tokei[1]==7)
        {
            PanelObj[2].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(10);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //Tukueボタン
    public void PushTukueButton(int NUm)
    {
        // Four-dial cycle for the Tukue panel, using sprite arrays A to D.
        PushPuzzleButtonSound();
        Tukue[NUm]+=1;
        if(Tukue[NUm]==TukueSpriteA.Length){Tukue[NUm] = 0;}
        if(NUm==0){TukueImage[NUm].GetComponent<Image>().sprite = TukueSpriteA[Tukue[NUm]];}
        else if(NUm==1){TukueImage[NUm].GetComponent<Image>().sprite = TukueSpriteB[Tukue[NUm]];}
        else if(NUm==2){TukueImage[NUm].GetComponent<Image>().sprite = TukueSpriteC[Tukue[NUm]];}
        else if(NUm==3){TukueImage[NUm].GetComponent<Image>().sprite = TukueSpriteD[Tukue[NUm]];}
    }
    //Tukueの番号決定ボタン
    public void PushTukueOKButton()
    {
        // Solved at faces 4, 4, 3 and 2. Two dials share the same face value here.
        if(Tukue[0]==4 && Tukue[1]==4 && Tukue[2]==3 && Tukue[3]==2)
        {
            PanelObj[1].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(4);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //Tulipボタン
    public void PushTulipButton(int NUm)
    {
        // Three-dial cycle for the Tulip panel, wrapping at TulipSpriteA's length.
        PushPuzzleButtonSound();
        Tulip[NUm]+=1;
        if(Tulip[NUm]==TulipSpriteA.Length){Tulip[NUm] = 0;}
        if(NUm==0){TulipImage[NUm].GetComponent<Image>().sprite = TulipSpriteA[Tulip[NUm]];}
        else if(NUm==1){TulipImage[NUm].GetComponent<Image>().sprite = TulipSpriteB[Tulip[NUm]];}
        else if(NUm==2){TulipImage[NUm].GetComponent<Image>().sprite = TulipSpriteC[Tulip[NUm]];}
    }
    //Tulipの番号決定ボタン
    public void PushTulipOKButton()
    {
        // Solved at faces 3, 4 and 1. On success panel 0 is hidden and SetChangeRoom(3) is called.
        if(Tulip[0]==3 && Tulip[1]==4 && Tulip[2]==1)
        {
            PanelObj[0].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(3);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //Coffeeボタン
    public void PushCoffeeButton(int NUm)
    {
        // Five-slot record-or-clear sequence. The sixth press clears all slots and markers and
        // resets CoffeeNum to 0.
        PushPuzzleButtonSound();
        CoffeeNum++;
        if(CoffeeNum<6)
        {
            CoffeeButton[CoffeeNum-1] = NUm;
            CoffeeButtonObj[CoffeeNum-1].SetActive(true);
        }else{
            for (int i = 0; i < CoffeeButton.Length; i++)
            {
                CoffeeButton[i] = 0;
                CoffeeButtonObj[i].SetActive(false);
            }
            CoffeeNum = 0;
        }
    }
    //Coffeeの番号決定ボタン
    public void PushCoffeeOKButton()
    {
        // Compared only when exactly five values have been entered. The answer repeats values 1
        // and 5 twice each.
        if(CoffeeNum==5)
        {
            if(CoffeeButton[0]==1 && CoffeeButton[1]==1 && CoffeeButton[2]==2 && CoffeeButton[3]==5 && CoffeeButton[4]==5)
            {
                PanelObj[6].SetActive(false);
                LinkChangeRoom.RoomChangeNum=1;
                LinkChangeRoom.SetChangeRoom(47);
                LinkGuiManager.isMove=true;
                PushPuzzleOkOpenSound();
                SetImageRayCast(true);
            }else{
                PushPuzzleOkSound();
            }
        }else{
            PushPuzzleOkSound();
        }
    }

    //Jarボタン
    public void JarButton(int NUm)
    {
        // Each press flips one jar image between shown and hidden, so the puzzle state is the
        // active flag of the images themselves.
        PushPuzzleButtonSound();
        if(JarImage[NUm].activeSelf==true)
        {
            JarImage[NUm].SetActive(false);
        }else{
            JarImage[NUm].SetActive(true);
        }
    }
    //Jarの番号決定ボタン
    public void JarOKButton()
    {
        // Solved when jars 0, 2 and 5 are shown and jars 1, 3, 4, 6 and 7 are hidden. Any extra
        // shown jar fails.
        if(JarImage[0].activeSelf==true && JarImage[1].activeSelf==false && JarImage[2].activeSelf==true && JarImage[3].activeSelf==false && JarImage[4].activeSelf==false && JarImage[5].activeSelf==true && JarImage[6].activeSelf==false&& JarImage[7].activeSelf==false)
        {
            PanelObj[5].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(45);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

	//NabeLockボタン
    public void PushNabeLockButton(int NUm)
    {
        // Three-dial cycle for the NabeLock panel, wrapping at NabeLockSpriteA's length.
        PushPuzzleButtonSound();
        NabeLock[NUm]+=1;
        if(NabeLock[NUm]==NabeLockSpriteA.Length){NabeLock[NUm] = 0;}
        if(NUm==0){NabeLockImage[NUm].GetComponent<Image>().sprite = NabeLockSpriteA[NabeLock[NUm]];}
        else if(NUm==1){NabeLockImage[NUm].GetComponent<Image>().sprite = NabeLockSpriteB[NabeLock[NUm]];}
        else if(NUm==2){NabeLockImage[NUm].GetComponent<Image>().sprite = NabeLockSpriteC[NabeLock[NUm]];}
    }
    //NabeLockの番号決定ボタン
    public void PushNabeLockOKButton()
    {
        // Solved at faces 1, 2 and 3. On success panel 4 is hidden and SetChangeRoom(27) is
        // called.
        if(NabeLock[0]==1 && NabeLock[1]==2 && NabeLock[2]==3)
        {
            PanelObj[4].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(27);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //Hikiボタン
    public void PushHikiButton(int NUm)
    {
        // Four-dial cycle for the Hiki panel, using sprite arrays A to D.
        PushPuzzleButtonSound();
        Hiki[NUm]+=1;
        if(Hiki[NUm]==HikiSpriteA.Length){Hiki[NUm] = 0;}
        if(NUm==0){HikiImage[NUm].GetComponent<Image>().sprite = HikiSpriteA[Hiki[NUm]];}
        else if(NUm==1){HikiImage[NUm].GetComponent<Image>().sprite = HikiSpriteB[Hiki[NUm]];}
        else if(NUm==2){HikiImage[NUm].GetComponent<Image>().sprite = HikiSpriteC[Hiki[NUm]];}
        else if(NUm==3){HikiImage[NUm].GetComponent<Image>().sprite = HikiSpriteD[Hiki[NUm]];}
    }
    //Hikiの番号決定ボタン
    public void PushHikiOKButton()
    {
        // Solved at faces 1, 5, 7 and 3, so HikiSpriteA needs at least eight sprites.
        if(Hiki[0]==1 && Hiki[1]==5 && Hiki[2]==7 && Hiki[3]==3)
        {
            PanelObj[3].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(13);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //Pushkeyボタン
    public void PushPushKeyButton(int NUm)
    {
        // Six-slot record-or-clear sequence. The seventh press clears all slots and markers and
        // resets PushKeyNum to 0.
        PushPuzzleButtonSound();
        PushKeyNum++;
        if(PushKeyNum<7)
        {
            PushKeyButton[PushKeyNum-1] = NUm;
            PushKeyButtonObj[PushKeyNum-1].SetActive(true);
        }else{
            for (int i = 0; i < PushKeyButton.Length; i++)
            {
                PushKeyButton[i] = 0;
                PushKeyButtonObj[i].SetActive(false);
            }
            PushKeyNum = 0;
        }
    }
    //Pushkeyの番号決定ボタン
    public void PushPushKeyOKButton()
    {
        // Compared only when exactly six values have been entered. The first and last entries must
        // both be 10.
        if(PushKeyNum==6)
        {
            if(PushKeyButton[0]==10 && PushKeyButton[1]==1 && PushKeyButton[2]==8 && PushKeyButton[3]==3 && PushKeyButton[4]==0 && PushKeyButton[5]==10)
            {
                PanelObj[2].SetActive(false);
                LinkChangeRoom.RoomChangeNum=1;
                LinkChangeRoom.SetChangeRoom(10);
                LinkGuiManager.isMove=true;
                PushPuzzleOkOpenSound();
                SetImageRayCast(true);
            }else{
                PushPuzzleOkSound();
            }
        }else{
            PushPuzzleOkSound();
        }
    }

    //Hikidashiボタン
    public void PushHikidashiButton(int NUm)
    {
        // Five dials, each with its own sprite array A to E, all wrapping at HikidashiSpriteA's
        // length.
        PushPuzzleButtonSound();
        Hikidashi[NUm]+=1;
        if(Hikidashi[NUm]==HikidashiSpriteA.Length){Hikidashi[NUm] = 0;}
        if(NUm==0){HikidashiImage[NUm].GetComponent<Image>().sprite = HikidashiSpriteA[Hikidashi[NUm]];}
        else if(NUm==1){HikidashiImage[NUm].GetComponent<Image>().sprite = HikidashiSpriteB[Hikidashi[NUm]];}
        else if(NUm==2){HikidashiImage[NUm].GetComponent<Image>().sprite = HikidashiSpriteC[Hikidashi[NUm]];}
        else if(NUm==3){HikidashiImage[NUm].GetComponent<Image>().sprite = HikidashiSpriteD[Hikidashi[NUm]];}
        else if(NUm==4){HikidashiImage[NUm].GetComponent<Image>().sprite = HikidashiSpriteE[Hikidashi[NUm]];}
    }
    //Hikidashiの番号決定ボタン
    public void PushHikidashiOKButton()
    {
        // Solved at faces 2, 1, 3, 4 and 5, so HikidashiSpriteA needs at least six sprites.
        if(Hikidashi[0]==2 && Hikidashi[1]==1 && Hikidashi[2]==3 && Hikidashi[3]==4 && Hikidashi[4]==5)
        {
            PanelObj[1].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(6);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //Toasterボタン
    public void PushToasterButton(int NUm)
    {
        // Four-dial cycle for the Toaster panel, using sprite arrays A to D.
        PushPuzzleButtonSound();
        Toaster[NUm]+=1;
        if(Toaster[NUm]==ToasterSpriteA.Length){Toaster[NUm] = 0;}
        if(NUm==0){ToasterImage[NUm].GetComponent<Image>().sprite = ToasterSpriteA[Toaster[NUm]];}
        else if(NUm==1){ToasterImage[NUm].GetComponent<Image>().sprite = ToasterSpriteB[Toaster[NUm]];}
        else if(NUm==2){ToasterImage[NUm].GetComponent<Image>().sprite = ToasterSpriteC[Toaster[NUm]];}
        else if(NUm==3){ToasterImage[NUm].GetComponent<Image>().sprite = ToasterSpriteD[Toaster[NUm]];}
    }
    //Toasterの番号決定ボタン
    public void PushToasterOKButton()
    {
        // Solved at faces 2, 4, 1 and 3. On success panel 0 is hidden and SetChangeRoom(3) is
        // called.
        if(Toaster[0]==2 && Toaster[1]==4 && Toaster[2]==1 && Toaster[3]==3)
        {
            PanelObj[0].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(3);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

	//BasketOpenボタン
    public void PushBasketOpenButton(int NUm)
    {
        // Three-dial cycle. The sprites go onto BasketOpenImage, not onto the BasketOpenButton
        // objects.
        PushPuzzleButtonSound();
        BasketOpen[NUm]+=1;
        if(BasketOpen[NUm]==BasketOpenSpriteA.Length){BasketOpen[NUm] = 0;}
        if(NUm==0){BasketOpenImage[NUm].GetComponent<Image>().sprite = BasketOpenSpriteA[BasketOpen[NUm]];}
        else if(NUm==1){BasketOpenImage[NUm].GetComponent<Image>().sprite = BasketOpenSpriteB[BasketOpen[NUm]];}
        else if(NUm==2){BasketOpenImage[NUm].GetComponent<Image>().sprite = BasketOpenSpriteC[BasketOpen[NUm]];}
    }
    //BasketOpenの番号決定ボタン
    public void PushBasketOpenOKButton()
    {
        // Solved at faces 1, 9 and 2, so BasketOpenSpriteA needs at least ten sprites.
        if(BasketOpen[0]==1 && BasketOpen[1]==9 && BasketOpen[2]==2)
        {
            PanelObj[3].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(15);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //ShowerOpenボタン
    public void PushShowerOpenButton(int NUm)
    {
        // Unlike most dial puzzles, the sprite is set on the pressed button object itself, and a
        // single sprite array serves every dial.
        PushPuzzleButtonSound();
        ShowerOpen[NUm]+=1;
        if(ShowerOpen[NUm]==ShowerOpenSprite.Length){ShowerOpen[NUm] = 0;}
        ShowerOpenButton[NUm].GetComponent<Image>().sprite = ShowerOpenSprite[ShowerOpen[NUm]];
    }
    //ShowerOpenの番号決定ボタン
    public void PushShowerOpenOKButton()
    {
        // Five dials, solved at faces 1, 5, 4, 2 and 3, so ShowerOpenSprite needs at least six
        // entries.
        if(ShowerOpen[0]==1 && ShowerOpen[1]==5 && ShowerOpen[2]==4 && ShowerOpen[3]==2 && ShowerOpen[4]==3)
        {
            PanelObj[2].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(3);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //NightTableボタン
    public void PushNightTableButton(int NUm)
    {
        // Same single-array pattern as ShowerOpen. The face is drawn on NightTableButton[NUm]
        // itself.
        PushPuzzleButtonSound();
        NightTable[NUm]+=1;
        if(NightTable[NUm]==NightTableSprite.Length){NightTable[NUm] = 0;}
        NightTableButton[NUm].GetComponent<Image>().sprite = NightTableSprite[NightTable[NUm]];
    }
    //NightTableの番号決定ボタン
    public void PushNightTableOKButton()
    {
        // Solved at faces 1, 4, 4 and 5, so NightTableSprite needs at least six entries.
        if(NightTable[0]==1 && NightTable[1]==4 && NightTable[2]==4 && NightTable[3]==5)
        {
            PanelObj[1].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(10);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    //KyoudaiRボタン
    public void PushKyoudaiRButton(int NUm)
    {
        // Four dials whose faces are drawn on the button objects, each dial with its own sprite
        // array and the wrap taken from KyoudaiRASprite.
        PushPuzzleButtonSound();
        KyoudaiR[NUm]+=1;
        if(KyoudaiR[NUm]==KyoudaiRASprite.Length){KyoudaiR[NUm] = 0;}
        if(NUm==0){KyoudaiRButton[NUm].GetComponent<Image>().sprite = KyoudaiRASprite[KyoudaiR[NUm]];}
        else if(NUm==1){KyoudaiRButton[NUm].GetComponent<Image>().sprite = KyoudaiRBSprite[KyoudaiR[NUm]];}
        else if(NUm==2){KyoudaiRButton[NUm].GetComponent<Image>().sprite = KyoudaiRCSprite[KyoudaiR[NUm]];}
        else if(NUm==3){KyoudaiRButton[NUm].GetComponent<Image>().sprite = KyoudaiRDSprite[KyoudaiR[NUm]];}
    }
    //KyoudaiRの番号決定ボタン
    public void PushKyoudaiROKButton()
    {
        // Solved at faces 0, 2, 3 and 1. Dial 0 matches straight after a reset, before it is ever
        // pressed.
        if(KyoudaiR[0]==0 && KyoudaiR[1]==2 && KyoudaiR[2]==3 && KyoudaiR[3]==1)
        {
            PanelObj[0].SetActive(false);
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(9);
            LinkGuiManager.isMove=true;
            PushPuzzleOkOpenSound();
            SetImageRayCast(true);
        }else{
            PushPuzzleOkSound();
        }
    }

    /// <summary>
    /// Sets raycastTarget on every Image found on a direct child of the RoomUIObj entry chosen by
    /// NazoFlag[0]. false stops those images from receiving presses and true restores them.
    /// Grandchildren are not visited, and children without an Image are skipped.
    /// </summary>
    public void SetImageRayCast(bool Flag)
    {
        foreach (Transform child in LinkGuiManager.RoomUIObj[LinkChangeRoom.NazoFlag[0]].transform){
            if(child.gameObject.GetComponent<Image>())
            {
                child.gameObject.GetComponent<Image>().raycastTarget=Flag;
            }
        }
    }

    //ガチャコイン
    public void PushGachaCoinButton()
    {
        // While a run is in progress further presses are ignored, so two coroutines never change
        // the shared gacha objects at once.
        if(isGachaPlay){return;}
        // A run starts only if at least one coin item (flags 3, 5, 7, 9 or 20) is held. With none
        // held, nothing happens and no sound plays.
        if(LinkItemBox.ItemFlag[3]==1 ||LinkItemBox.ItemFlag[5]==1 ||LinkItemBox.ItemFlag[7]==1 ||LinkItemBox.ItemFlag[9]==1 ||LinkItemBox.ItemFlag[20]==1)
        {
            isGachaPlay=true;
            LinkGuiManager.isMove=false;

            // The checks are not else-if, so the last held coin wins. For example, holding coins 3
            // and 9 gives Sen = 9, and only coin 9 is spent.
            int Sen=3;
            if(LinkItemBox.ItemFlag[3]==1){Sen=3;}
            if(LinkItemBox.ItemFlag[5]==1){Sen=5;}
            if(LinkItemBox.ItemFlag[7]==1){Sen=7;}
            if(LinkItemBox.ItemFlag[9]==1){Sen=9;}
            if(LinkItemBox.ItemFlag[20]==1){Sen=20;}
            // The coin is removed before the coroutine starts, so the item is gone even if the run
            // is interrupted.
            LinkItemBox.DelItemBox(Sen);
            StartCoroutine(CoPushGachaCoinButton(Sen));
        }
    }
    //ガチャコイン
    private IEnumerator CoPushGachaCoinButton(int Sen)
    {
        // The timeline runs as follows: the coin shows for 1.2 s (its sound plays at 0.5 s), then
        // the machine animates for 2 s, then the 50 window holds for 2 s before the prize, then
        // another 2 s before the reset. That is 7.2 s in all.
        GachaCoinObj.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GachaCoinSound();
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(0.2f);
        GachaCoinObj.SetActive(false);
        // Layer -1 with normalized time 0 restarts the "Gacha" state from its first frame even if
        // it played before.
        GachaRootObj.transform.Find("Gacha").gameObject.GetComponent<Animator>().Play("Gacha",-1,0); 
        GachaKaitenSound();

        yield return new WaitForSeconds(2);
        GachaMat.mainTexture = Window50;
        GachaWindowMat.mainTexture = Window50;
        GachaCoinIreruObjA.SetActive(false);
        GachaCoinIreruObjB.SetActive(true);

        yield return new WaitForSeconds(2f);
        // The coin value sets the prize: 3→11, 5→12, 7→13, 9→14 and 20→21. An unexpected Sen would
        // keep the default 11.
        int ItemNum=11;
        if(Sen==3){ItemNum=11;}
        if(Sen==5){ItemNum=12;}
        if(Sen==7){ItemNum=13;}
        if(Sen==9){ItemNum=14;}
        if(Sen==20){ItemNum=21;}
        // The prize is added two seconds before the machine visuals are reset, while the Window50
        // texture is still showing.
        LinkItemBox.GetItem(ItemNum);

        yield return new WaitForSeconds(2f);
        GachaMat.mainTexture = Window100;
        GachaWindowMat.mainTexture = Window100;
        GachaCoinIreruObjA.SetActive(true);
        GachaCoinIreruObjB.SetActive(false);
        // Only the gacha guard is cleared here. isMove stays false until PushCloseButton sets it
        // back to true.
        isGachaPlay=false;
    }

    //フラグの色変更
    public void PushFlowButton(int NUm)
    {
        // Requires isMove to be false, which PushPanelOpenButton sets, and does nothing once
        // NazoFlag[12] is 1.
        if(LinkGuiManager.isMove==false){return;}
        if(LinkChangeRoom.NazoFlag[12]==1){return;}
        if(NUm==0)
        {
            // Each of the four groups J, K, L and M has five states: none shown → base → (1) → (2)
            // → (3) → none. The branches are checked in order, so the first active object found
            // decides the step.
            if(LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("J").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("J (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("J (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.SetActive(false);
            }
        }
        if(NUm==1)
        {
            if(LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("K").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("K (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("K (3)").gameObject.SetActive(false);
            }
        }
        if(NUm==2)
        {
            if(LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("L (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("L (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("L (3)").gameObject.SetActive(false);
            }
        }
        if(NUm==3)
        {
            if(LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("M").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("M (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("M (3)").gameObject.SetActive(false);
            }
        }
        // Checked after every press, so the press that moves the last group into place also
        // triggers the room change. The target is J at (3), K at (1), L at base and M at (2).
        if(LinkGuiManager.RoomObj[1].transform.Find("J (3)").gameObject.activeSelf
        && LinkGuiManager.RoomObj[1].transform.Find("K (1)").gameObject.activeSelf
        && LinkGuiManager.RoomObj[1].transform.Find("L").gameObject.activeSelf
        && LinkGuiManager.RoomObj[1].transform.Find("M (2)").gameObject.activeSelf)
        {
            // This path never sets isMove or hides a panel. It only requests the room change and
            // plays the opening sound.
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(12);
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleButtonSound();
        }
    }

    //フラグの色変更
    public void PushHanaButton(int NUm)
    {
        // Requires isMove to be false and returns once NazoFlag[6] is 1. NUm 3 to 0 map to groups
        // C, D, E and F.
        if(LinkGuiManager.isMove==false){return;}
        if(LinkChangeRoom.NazoFlag[6]==1){return;}
        if(NUm==3)
        {
            // Each group has three states: none → base → base and (1) → none. If only the (1)
            // object is active, no branch matches and the press leaves the group unchanged.
            if(LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf == true && LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf == false){
                LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf == true && LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.SetActive(false);
            }
        }
        if(NUm==2)
        {
            if(LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf == true && LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf == false){
                LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf == true && LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.SetActive(false);
            }
        }
        if(NUm==1)
        {
            if(LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf == true && LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf == false){
                LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf == true && LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.SetActive(false);
            }
        }
        if(NUm==0)
        {
            if(LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf == false && LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf == true && LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf == false){
                LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf == true && LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.SetActive(false);
            }
        }

        //6番目の扉
        if(LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.activeSelf
        && LinkGuiManager.RoomObj[1].transform.Find("C (1)").gameObject.activeSelf
        && LinkGuiManager.RoomObj[1].transform.Find("D").gameObject.activeSelf
        && LinkGuiManager.RoomObj[1].transform.Find("D (1)").gameObject.activeSelf==false
        && LinkGuiManager.RoomObj[1].transform.Find("E").gameObject.activeSelf
        && LinkGuiManager.RoomObj[1].transform.Find("E (1)").gameObject.activeSelf==false
        && LinkGuiManager.RoomObj[1].transform.Find("F").gameObject.activeSelf
        && LinkGuiManager.RoomObj[1].transform.Find("F (1)").gameObject.activeSelf==false)
        {
            // This branch runs only when C shows both objects and D, E and F show only their base
            // object. Reaching it requests SetChangeRoom(6).
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(6);
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleButtonSound();
        }
    }

    //Black/Whiteボタン
    public void PushIroButton(int NUm)
    {
        // Requires isMove to be false and returns once NazoFlag[1] is 1. NUm 0, 1 and 2 select the
        // groups with no suffix, "(1)" and "(2)".
        if(LinkGuiManager.isMove==false){return;}
        if(LinkChangeRoom.NazoFlag[1]==1){return;}
        if(NUm==0)
        {
            // Branches are chosen only from RoomObj[6]'s children. Each matching child under
            // RoomObj[3] is switched the same way, so both rooms keep showing the same state.
            if(LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.activeSelf == false 
            && LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.activeSelf == false 
            && LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.activeSelf == false 
            && LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.SetActive(true);
                // Both rooms must contain children with the same names, since each step calls Find
                // on both.
                LinkGuiManager.RoomObj[3].transform.Find("B").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("B").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("D").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("D").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("D").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("E").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("E").gameObject.SetActive(false);
            }
        }
        if(NUm==1)
        {
            if(LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.activeSelf == false 
            && LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.activeSelf == false 
            && LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.activeSelf == false 
            && LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("B (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("B (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("B (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("C (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("C (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("D (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("D (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("D (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("E (1)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("E (1)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("E (1)").gameObject.SetActive(false);
            }
        }
        if(NUm==2)
        {
            if(LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.activeSelf == false 
            && LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.activeSelf == false 
            && LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.activeSelf == false 
            && LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.activeSelf == false)
            {
                LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("B (2)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("B (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("C (2)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("C (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("D (2)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("D (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("E (2)").gameObject.SetActive(true);
            }else if(LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.activeSelf == true){
                LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("E (2)").gameObject.SetActive(false);
            }
        }
        //クリア判定
        if(LinkGuiManager.RoomObj[6].transform.Find("E").gameObject.activeSelf
        && LinkGuiManager.RoomObj[6].transform.Find("C (1)").gameObject.activeSelf
        && LinkGuiManager.RoomObj[6].transform.Find("B (2)").gameObject.activeSelf==false
        && LinkGuiManager.RoomObj[6].transform.Find("C (2)").gameObject.activeSelf==false
        && LinkGuiManager.RoomObj[6].transform.Find("D (2)").gameObject.activeSelf==false
        && LinkGuiManager.RoomObj[6].transform.Find("E (2)").gameObject.activeSelf==false)
        {
            // This branch requires group 0 at E, group 1 at C (1) and group 2 fully hidden. The
            // other children of groups 0 and 1 are not checked.
            LinkChangeRoom.RoomChangeNum=1;
            LinkChangeRoom.SetChangeRoom(1);
            PushPuzzleOkOpenSound();
        }else{
            PushPuzzleButtonSound();
        }
    }

    //KabeButonボタン
    private IEnumerator CoPushKabeButtonButton()
    {
        // After half a second, shows child "B" of RoomObj[47] and child "-31" of RoomUIObj[47].
        // Both names must exist as direct children.
        yield return new WaitForSeconds(0.5f);
        LinkGuiManager.RoomObj[47].transform.Find("B").gameObject.SetActive(true);
        LinkGuiManager.RoomUIObj[47].transform.Find("-31").gameObject.SetActive(true);
    }

    //リンゴボタン判定
    public void PushApple(string n)
    {
        // Requires isMove to be false and item 2 to be held. n must be the name of a child of
        // RoomObj[2] and also parse as an integer.
        if(LinkGuiManager.isMove==false){return;}
        if(LinkItemBox.ItemFlag[2]!=1){return;}
        // int.Parse throws a FormatException for text that is not an integer, which stops the
        // handler before any state changes.
        int Num=int.Parse(n);

        // Counts how many of the children named "0" to "10" are active. All eleven names must
        // exist under RoomObj[2].
        int SelNum=0;
        for (int i = 0; i < 11; i++)
        {
            string childName=string.Empty+i;
            if(LinkGuiManager.RoomObj[2].transform.Find(childName).gameObject.activeSelf==true){SelNum++;}
        }
        
        // Turning an apple on is allowed only while fewer than six are on. Turning one off is
        // always allowed. For example, with six on, pressing a seventh does nothing and SelNum
        // stays 6.
        if(LinkGuiManager.RoomObj[2].transform.Find(n).gameObject.activeSelf==false)
        {
            if(SelNum<6)
            {
                LinkGuiManager.RoomObj[2].transform.Find(n).gameObject.SetActive(true);
                SelNum++;
            }
        }else{
            LinkGuiManager.RoomObj[2].transform.Find(n).gameObject.SetActive(false);
            SelNum--;
        }

        int ItemSlot=0;
        // Finds the ItemBox slot holding item 2 so its icon can show the current count. If no slot
        // holds it, ItemSlot stays 0.
        for (int i = 0; i < LinkItemBox.BoxItemNum.Length; i++)
        {
            if(LinkItemBox.BoxItemNum[i]==2){ItemSlot=i;break;}
        }
        // The item icon shows AppleItemSprite[SelNum]. SelNum ranges from 0 to 6, so that array
        // needs at least seven sprites.
        LinkItemBox.ItemBoxObj[ItemSlot].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite=LinkItemBox.AppleItemSprite[SelNum];

        // The answer is checked only when exactly six apples are on, so these six named apples
        // must be the complete selection.
        if(SelNum==6)
        {
            if(LinkGuiManager.RoomObj[2].transform.Find("0").gameObject.activeSelf
            && LinkGuiManager.RoomObj[2].transform.Find("3").gameObject.activeSelf
            && LinkGuiManager.RoomObj[2].transform.Find("4").gameObject.activeSelf
            && LinkGuiManager.RoomObj[2].transform.Find("6").gameObject.activeSelf
            && LinkGuiManager.RoomObj[2].transform.Find("8").gameObject.activeSelf
            && LinkGuiManager.RoomObj[2].transform.Find("10").gameObject.activeSelf)
            {
                // Item 2 is removed before the room change, so it is no longer held once the
                // puzzle is solved.
                LinkItemBox.DelItemBox(2);
                LinkChangeRoom.RoomChangeNum=1;
                LinkChangeRoom.SetChangeRoom(10);
                PushPuzzleOkOpenSound();
            }else{
                PushPuzzleButtonSound();
            }
        }else{
            PushPuzzleButtonSound();
        }
    }

    //ボタンのサウンド
    public void PushPuzzleButtonSound()
    {
        // Each sound helper passes a fixed index to LinkSoundScript.PlaySound. Changing an index
        // changes the sound for every puzzle that calls that helper.
        LinkSoundScript.PlaySound(24, 1.0f);
    }
    //ボタンのサウンド
    public void PushPuzzleOpenSound()
    {
        LinkSoundScript.PlaySound(13, 1.0f);
    }
    //ボタンのサウンド
    public void PushPuzzleCloseSound()
    {
        LinkSoundScript.PlaySound(19, 1.0f);
    }
    //パズルの番号の決定
    public void PushPuzzleOkSound()
    {
        // Played for every wrong OK press, including sequences that are too short.
        LinkSoundScript.PlaySound(10, 1.0f);
    }
    //パズルの番号の決定からの門が開いた
    public void PushPuzzleOkOpenSound()
    {
        // Played on every solved puzzle, whether it was solved through an OK button or through a
        // room-child toggle.
        LinkSoundScript.PlaySound(11, 1.0f);
    }
    //ガチャのコインをいれた
    public void GachaCoinSound()
    {
        LinkSoundScript.PlaySound(16, 1.0f);
    }
    //ガチャの回転音
    public void GachaKaitenSound()
    {
        // The only helper here that passes 0.5f as the second argument. The others pass 1.0f.
        LinkSoundScript.PlaySound(14, 0.5f);
    }
    //ガチャの排出時
    public void GachaSound()
    {
        LinkSoundScript.PlaySound(15, 1.0f);
    }
    //ブタを壊した
    public void BreakeButaSound()
    {
        LinkSoundScript.PlaySound(17, 1.0f);
    }
    //ゲームをやめた
    public void FurGameCancelSound()
    {
        LinkSoundScript.PlaySound(0, 1.0f);
    }
    //ゲームを始めた
    public void FurGameSound()
    {
        // Called by PushPlayFurGame just before the scene load.
        LinkSoundScript.PlaySound(1, 1.0f);
    }

}
