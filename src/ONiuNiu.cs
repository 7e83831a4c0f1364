/*
 * Runs the client side of a five-seat card table played against a bank hand. Awake and the Init
 * coroutine build the UI, audio and card textures. After that, server commands arrive through
 * Rcv_NiuNiu. Stage commands set mNextStage and call DoStageAction, which moves the table through
 * ready, wager, deal, double, open, win/lose, total and end. Update drives the timed animations
 * between server messages through small stage counters that share the one countdown mKegTime. Chip
 * clicks collect in mTempBetData and are sent in throttled batches, and the server's bet results
 * then set each seat's money and bet. Server seats run 1..5 and map to mNiuNiuPlayer indexes 0..4.
 */
using UnityEngine;
using LanmeLor.Memory;
using System.Collections;

/// <summary>
/// Table game for this card mode. It relies on base members such as mGameUI, StageTime, RealTick,
/// MineSeatIdx, TableID and SendBetDelayTime, which this class reads and writes throughout.
/// </summary>
public class ONiuNiu : OBaseTableGame {
    /// <summary>
    /// Rcv_NiuNiu sets mNextStage before it calls DoStageAction. mStage is only replaced at the end
    /// of DoStageAction, so the stage handlers still see the previous stage in mStage.
    /// </summary>
    private Const_NiuNiu.ENiuStage mStage, mNextStage;
    /// <summary>
    /// Holds the buffer of the deal (13) or open (14) command. DoStageAction reads it in sequence,
    /// so it must be stored before DoStageAction runs.
    /// </summary>
    private ByteArrayBuffer mServerRevData;

    public TUI_NiuNiu NiuNiuUI {
        get { return (TUI_NiuNiu)mGameUI; }
    }
    public Const_NiuNiu.ENiuStage NiuNiuStage {
        get { return mStage; }
    }
    /// <summary>
    /// Exposes the 53 card textures. Index 0 is the texture used whenever cards are hidden or
    /// turned face down.
    /// </summary>
    public UITexture[] PokeCard_Tex {
        get { return mPokeCard_Tex; }
    }
    public rNNCompareType BankTotal {
        get { return mBankTotal; }
    }
    public rBCData BetData {
        get { return mBetData; }
    }
    public rBCData BeforeBetData {
        get { return mBeforeBetData; }
    }
    public byte IsContinueBet {
        get { return mIsContinueBet; }
        set { mIsContinueBet = value; }
    }
    /// <summary>
    /// Serves as both the hand size and the loop bound for every bank and seat card array, which
    /// are indexed 0..4.
    /// </summary>
    public readonly byte MAX_CardNum = 5;   // TheMaxCardCount
    public readonly byte MAX_PlayerNum = 5; // TheMaxPlayerCount
    public readonly float MAX_CardMoveTime = 0.3f;         // card move time
    public readonly float MAX_CardScatterTime = 0.12f;      // card scatter time
    public readonly float MAX_CardShowTime = 0.05f;   // card time
    /// <summary>
    /// The bet countdown starts at mMAXBetTime + mMAXBetTime_Plus = 8.4 s. Because the digit is the
    /// truncated StageTime, the display starts on 8.
    /// </summary>
    private readonly float mMAXBetTime = 8f;           // Bet Time
    private readonly float mMAXBetTime_Plus = 0.4f;    // Bet Time Plus
    private readonly float mMAXDoubleTime = 7f;        // Double Time
    /// <summary>
    /// Wait after the win/lose display before DoTotalDisplay moves on to the total stage.
    /// SetGameTotal sets it.
    /// </summary>
    private readonly float MAX_WaitTotalTime1 = 1.5f; // wait total time 1
    /// <summary>
    /// Delay in the total stage before SetWinLostPic runs. SetGameResult sets it.
    /// </summary>
    private readonly float MAX_WaitTotalTime2 = 0.7f; // wait total time 2
    public readonly float MAX_WaitChangeTime = 0.3f;   // wait change time
    private readonly float MAX_WinLostTime = 1f;       // win lost time
    public readonly float MAX_CardBackTime = 0.4f;     // card turn back time
    private readonly float MAX_WinCountTime = 2f;      // win count turn back time
    /// <summary>
    /// Filled with textures in LoadCardTexture and indexed directly by the card bytes the server
    /// sends.
    /// </summary>
    private UITexture[] mPokeCard_Tex;
    // player
    private GameObject[] mPlayerInfo;
    // Bank
    private UISprite mWaitMask_SPR, mCounter_SPR;
    private GameObject mBetArror;
    private UIButton[] mBetCmdBtn, mDoubleBtn;
    private GameObject mDoubleMsgBox;
    private GameObject mStageKind;
    /// <summary>
    /// Receives the five bank card bytes in the open-card stage. DoCardsDisplay and DoSetOpenCard
    /// read it.
    /// </summary>
    private rCardData_Niu mBankData;
    private rCardObj_Niu mBankCard;
    /// <summary>
    /// Replaced wholesale by Rcv_Clearing. Its mGotCardInfo, mCompareKind and mComparePoint drive
    /// SetBankCard and CheckPokerType.
    /// </summary>
    private rNNCompareType mBankTotal;
    // player
    private ONiuNiuPlayer[] mNiuNiuPlayer;
    // coin
    private rBCData mBetData, mBeforeBetData, mTempBetData;
    // game play
    public bool mIsCommanding;
    /// <summary>
    /// DoNewGame sets this flag. BeginWager calls DoNewGame itself only when the flag is still
    /// false, so a ready stage followed by wager does not reset the table twice.
    /// </summary>
    private bool mIsSetNewGame;
    /// <summary>
    /// mDealCardStage is 0 when idle and 1..3 during the deal animation. mOpenCardStage is 0 when
    /// idle, 1..5 while revealing card index stage-1, and reaches 6 just before DoSetOpenCard
    /// resets it. mTotalStage is 0 when idle and 1..2 during the result display.
    /// </summary>
    private byte mDealCardStage, mOpenCardStage, mTotalStage;
    /// <summary>
    /// One countdown shared by the deal, open, win/lose and total animations. Each stage reloads it
    /// before it ticks down, so two of these animations must not run at the same time.
    /// </summary>
    private float mKegTime;
    /// <summary>
    /// Whole second shown on the previous tick. DoBetTimeReciprocal compares it with the new second
    /// to play a tick sound once per second.
    /// </summary>
    private int mOLDSTTime;
    private byte mIsContinueBet;   //0 means can contiune bet. 1 means can't , because alrealy contiune bet
    // audio
    public TAudio mAud_Deal, mAud_TimeUp, mAud_Win, mAud_Lose, mAud_TimeReciprocal;
    /// <summary>
    /// Slot j holds the clip for point value j. Awake binds the child "Aud_jPoint" and LoadAllAudio
    /// assigns the clip named "jPoint".
    /// </summary>
    public TAudio[] mAud_Point = new TAudio[10];
    public TAudio mAud_10NiuNiu, mAud_10DNiuNiu, mAud_NorNiuEffect, mAud_DiaNiuEffect;
#region Base
    /// <summary>
    /// Places and scales the game root, fetches the game UI, and registers each audio source with
    /// AudioMgr by its child path under the Audios node. The clips themselves are filled in later
    /// by Init, and OnDestroy frees these sources.
    /// </summary>
    protected override void Awake() {
        base.Awake();

        base.transform.localPosition = new Vector3(63f, -21f, 0f);
        base.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        base.transform.localScale = new Vector3(0.648f, 0.648f, 0.648f);
        mGameUI = GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        Aud_Music = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Music"), eAudio.Music);
        Aud_SingleBet = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_SingleBet"), eAudio.Sound);
        Aud_Command = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Command"), eAudio.Sound);
        NiuNiuUI.OUIPokerBet.Aud_ChangeChip = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_ChangeChip"), eAudio.Sound);
        mAud_Deal = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Deal"), eAudio.Sound);
        mAud_TimeUp = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_TimeUp"), eAudio.Sound);
        mAud_Win = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Win"), eAudio.Sound);
        mAud_Lose = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Lose"), eAudio.Sound);
        mAud_TimeReciprocal = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_TimeReciprocal"), eAudio.Sound);
        for (byte i = 0; i < 10; i++) {
            mAud_Point[i] = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_" + i.ToString() + "Point"), eAudio.Sound);
        }
        mAud_10NiuNiu = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_10NiuNiu"), eAudio.Sound);
        mAud_10DNiuNiu = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_10DNiuNiu"), eAudio.Sound);
        mAud_NorNiuEffect = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_NorNiuEffect"), eAudio.Sound);
        mAud_DiaNiuEffect = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_DiaNiuEffect"), eAudio.Sound);
        // Init keeps running over later frames; IsInitFinish is only set once all textures and
        // clips have loaded.
        StartCoroutine(Init());
    }

    protected override void Start() { }

    /// <summary>
    /// Does nothing until CheckIsIntoFinish passes and while IsReadyQuit is set. After that it runs
    /// the base update, then advances the card reveal and the total-display timers.
    /// </summary>
    protected override void Update() {
        if (!CheckIsIntoFinish())
            return;
        if (IsReadyQuit)
            return;
        base.Update();
        DoCardsDisplay();
        DoTotalDisplay();
    }

    /// <summary>
    /// Frees the game's audio sources, walking the same ten point slots that Awake filled.
    /// </summary>
    private void OnDestroy() {
        Aud_Music.Free();
        Aud_SingleBet.Free();
        Aud_Command.Free();
        mAud_Deal.Free();
        mAud_TimeUp.Free();
        mAud_Win.Free();
        mAud_Lose.Free();
        mAud_TimeReciprocal.Free();
        for (byte i = 0; i < 10; i++) {
            mAud_Point[i].Free();
        }
        mAud_10NiuNiu.Free();
        mAud_10DNiuNiu.Free();
        mAud_NorNiuEffect.Free();
        mAud_DiaNiuEffect.Free();
    }

    /// <summary>
    /// Creates the bet records and the texture placeholders, finds and hides the bank card widgets,
    /// maps the seats to UI slots, and binds every button handler. It then loads the card textures
    /// and the audio one after another. IsInitFinish becomes true only after the last load.
    /// </summary>
    protected override IEnumerator Init()
    {
        MaxBetMoney = 10000;
        mBetData = new rBCData();
        // coin
        mBeforeBetData = new rBCData();
        mTempBetData = new rBCData();

        // pokecards
        mPokeCard_Tex = new UITexture[53];
        // Creates 53 empty holders whose mainTexture LoadCardTexture fills in later.
        for (int i = 0; i < 53; i++) {
            mPokeCard_Tex[i] = new UITexture();

        }

        mBankData = new rCardData_Niu();
        mBankCard = new rCardObj_Niu();
        mBankTotal = new rNNCompareType();


        // Depth (i + 1) * 2 + 2 gives 4, 6, 8, 10 and 12, so each later card draws over the one
        // before it. The odd depth in between is left for the highlight frame, which SetBankCard
        // sets to card depth + 1.
        for (byte i = 0; i < MAX_CardNum; i++) {
            mBankCard.Card_Tex[i] = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/Card" + (i + 1)).GetComponent<UITexture>();
            mBankCard.Card_Tex[i].depth = (i + 1) * 2 + 2;
            mBankCard.Card_Tex[i].gameObject.SetActive(false);
        }
        mBankCard.Card_Frame = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/CardFame/Card_Fame").GetComponent<UISprite>();
        mBankCard.Card_Frame.enabled = false;
        mBankCard.Card_Type = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/CardTypeArt" + GameInfo.RoleMgr.LanguageString).gameObject;
        mBankCard.Card_Type.transform.localScale = Vector3.one;
        mBankCard.Card_Type.transform.Find("DimNiuNiu").gameObject.SetActive(true);
        mBankCard.Card_Type.transform.Find("DimNiuNiu/UIB_ef_02").gameObject.GetComponent<Renderer>().sortingOrder = 1;
        mBankCard.Card_Type.SetActive(false);
        mBankCard.Card_Kind = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/DrawWord").GetComponent<UISprite>();
        mBankCard.Card_Kind.gameObject.SetActive(false);
        mBankCard.Card_Point[0] = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/Points/Num").GetComponent<UISprite>();
        mBankCard.Card_Point[1] = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/Points/Point").GetComponent<UISprite>();
        mBankCard.Card_Point[0].gameObject.SetActive(false);
        mBankCard.Card_Point[1].gameObject.SetActive(false);



        // player info
        mPlayerInfo = new GameObject[MAX_PlayerNum];
        // The local seat (RealSeatIndex equal to i + 1) always takes UI slot FIX_PlayerDir. Other
        // seats take slots 1, 2, ... in order and skip FIX_PlayerDir. For example, with
        // FIX_PlayerDir equal to 3 and local seat 2, seats 1..5 get slots 1, 3, 2, 4 and 5.
        mNiuNiuPlayer = new ONiuNiuPlayer[MAX_PlayerNum];
        byte PlayerDir = 1;
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            if (NiuNiuUI.RealSeatIndex == i + 1) {
                mPlayerInfo[i] = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/PlayerInfo/PlayerInfo" + Const_NiuNiu.FIX_PlayerDir).gameObject;
                mNiuNiuPlayer[i] = mPlayerInfo[i].AddComponent<ONiuNiuPlayer>();
                mNiuNiuPlayer[i].Direction = Const_NiuNiu.FIX_PlayerDir;
            } else {
                if (PlayerDir == Const_NiuNiu.FIX_PlayerDir) {
                    PlayerDir += 1;
                }
                mPlayerInfo[i] = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/PlayerInfo/PlayerInfo" + PlayerDir).gameObject;
                mNiuNiuPlayer[i] = mPlayerInfo[i].AddComponent<ONiuNiuPlayer>();
                mNiuNiuPlayer[i].Direction = PlayerDir;
                PlayerDir += 1;
            }
            mPlayerInfo[i].SetActive(false);
        }
        // foreground
        mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/StageKind" + GameInfo.RoleMgr.LanguageString).transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        // The stage hint and background shown here are hidden by DoStageAction once a late joiner
        // reaches a ready or wager stage.
        mWaitMask_SPR = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/WaitBackground").GetComponent<UISprite>();
        StageKind_Sprite = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/StageKind" + GameInfo.RoleMgr.LanguageString).GetComponent<UISprite>();
        StageKindBg_Sprite = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/StageKind/StageBackground").GetComponent<UISprite>();
        // The three stage point objects start hidden. DoStageAction hides them again when the
        // waiting mask is dropped.
        for (byte i = 0; i < 3; i++) {
            StagePoint[i] = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/StageKind/StagePoint" + (i + 1));
            StagePoint[i].SetActive(false);
        }

        // table info
        mStageKind = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Table/StageTitle");
        // mStageKind is the parent of this title sprite. SetStageWord_Effect and MoveStageTitle
        // slide the parent, not the sprite.
        StageTitle_Sprite = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Table/StageTitle/StageKind").GetComponent<UISprite>();
        StageTitleBg_Sprite = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Table/StageTitle/StageBackground").GetComponent<UISprite>();
        mStageKind.SetActive(false);
        mCounter_SPR = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Table/Time").GetComponent<UISprite>();
        mCounter_SPR.enabled = false;
        mBetArror = mGameUI.FindChild("Panel_NiuNiu/InfoContainer/Table/Arrow");
        mBetArror.SetActive(false);

        // Button 0 sends continue-bet and button 1 sends clear-bet. SetContinueButton and
        // SetClearButton enable them by the same indexes.
        mBetCmdBtn = new UIButton[2];
        mBetCmdBtn[0] = mGameUI.FindChild(Const_NiuNiu.BetContainer + GameInfo.RoleMgr.LanguageString + "/Button_01").GetComponent<UIButton>();
        mBetCmdBtn[1] = mGameUI.FindChild(Const_NiuNiu.BetContainer + GameInfo.RoleMgr.LanguageString + "/Button_02").GetComponent<UIButton>();
        mGameUI.OnUIClick(mBetCmdBtn[0].gameObject, new OnUIClickEvent(Button_ContinueBet));
        mGameUI.OnUIClick(mBetCmdBtn[1].gameObject, new OnUIClickEvent(Button_ClearBet));

        // bet
        mDoubleBtn = new UIButton[5];
        // Each of the five double buttons passes its choice 1..5 to Button_Double as a boxed byte.
        for (int i = 0; i < 5; i++) {
            mDoubleBtn[i] = mGameUI.FindChild("Panel_NiuNiu/Container/CommandContainer/Button_0" + (i + 1)).GetComponent<UIButton>();
            mGameUI.OnUIClick(mDoubleBtn[i].gameObject, new OnUIClickEvent(Button_Double), (byte)(i + 1));
            mDoubleBtn[i].gameObject.SetActive(false);
        }
        mDoubleMsgBox = mGameUI.FindChild("Panel_NiuNiu/Container/DoubleMsgBox" + GameInfo.RoleMgr.LanguageString);
        mDoubleMsgBox.transform.localScale = Vector3.one;
        mDoubleMsgBox.SetActive(false);
        // In the double prompt, Yes sends choice 1 and No sends choice 0 on the same server
        // command as the double buttons.
        mGameUI.OnUIClick(Const_NiuNiu.DoubleMsgBox + GameInfo.RoleMgr.LanguageString + "/Button_Yes", new OnUIClickEvent(Button_DoDouble));
        mGameUI.OnUIClick(Const_NiuNiu.DoubleMsgBox + GameInfo.RoleMgr.LanguageString + "/Button_No", new OnUIClickEvent(Button_NoDouble));
        mGameUI.OnUIClick("Panel_NiuNiu/InfoContainer/Table/BetClick", new OnUIClickEvent(Button_Chip_Click));
        // Starts with the bet panels off screen and CanStartBet false.
        SetBetUIActive(false);

        // load textures
        yield return StartCoroutine(LoadCardTexture());

        // load audio
        yield return StartCoroutine(LoadAudio("Aud_Background", "BackgroundMusic"));
        // The loads run in sequence because each is awaited. Win and Lose keep whatever clip they
        // had if their load returns nothing.
        yield return StartCoroutine(LoadAudio("Aud_Lose", "Lose"));
        yield return StartCoroutine(LoadAudio("Aud_Win", "Win"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));
        yield return StartCoroutine(LoadAllAudio("Aud_CardType"));
        IsInitFinish = true;
        yield break;
    }

    /// <summary>
    /// These overrides always allow the game, actions and coin changes, so DoChangeCoin always
    /// sends its request.
    /// </summary>
    protected override bool CheckIsInGame() {
        return true;
    }

    protected override bool CheckCanAction() {
        return true;
    }
    protected override bool CheckCanChangeCoin() {
        return true;
    }

    /// <summary>
    /// Loads one named clip and binds it to the source chosen by vName. The background clip loops
    /// and starts playing at once. If it is missing, the music source is left with no clip.
    /// </summary>
    private IEnumerator LoadAudio(string vName, string vAudioName) {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
        if (vName == "Aud_Background") {
            if (vObject.Obj != null) {
                Aud_Music.clip = vObject.Obj as AudioClip;
                Aud_Music.playOnAwake = false;
                Aud_Music.loop = true;
                Aud_Music.Play();
            }
            else {
                Aud_Music.clip = null;
            }
        }
        if (vName == "Aud_Lose" && vObject.Obj != null) {
            mAud_Lose.clip = vObject.Obj as AudioClip;
            mAud_Lose.playOnAwake = false;
            mAud_Lose.loop = false;
        }
        if (vName == "Aud_Win" && vObject.Obj != null) {
            mAud_Win.clip = vObject.Obj as AudioClip;
            mAud_Win.playOnAwake = false;
            mAud_Win.loop = false;
        }

        vObject.Dispose();
        yield break;
    }
    /// <summary>
    /// Loads every clip under vName and binds each one by its asset name. Names that match no
    /// source are ignored, and a null object list skips binding entirely.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName) {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));
        if (vName == "Aud_Game") {
            if (vObject.Objs != null) {
                for (int i = 0; i < vObject.Objs.Length; i++) {
                    if (vObject.Objs[i].name == "SingleBet_Chip") {
                        Aud_SingleBet.clip = vObject.Objs[i] as AudioClip;
                        Aud_SingleBet.playOnAwake = false;
                        Aud_SingleBet.loop = false;
                    }
                    if (vObject.Objs[i].name == "TimeUp") {
                        mAud_TimeUp.clip = vObject.Objs[i] as AudioClip;
                        mAud_TimeUp.playOnAwake = false;
                        mAud_TimeUp.loop = false;
                    }
                    if (vObject.Objs[i].name == "DealCard") {
                        mAud_Deal.clip = vObject.Objs[i] as AudioClip;
                        mAud_Deal.playOnAwake = false;
                        mAud_Deal.loop = false;
                    }
                    if (vObject.Objs[i].name == "TimeReciprocal") {
                        mAud_TimeReciprocal.clip = vObject.Objs[i] as AudioClip;
                        mAud_TimeReciprocal.playOnAwake = false;
                        mAud_TimeReciprocal.loop = false;
                    }
                    if (vObject.Objs[i].name == "Command_Button") {
                        Aud_Command.clip = vObject.Objs[i] as AudioClip;
                        Aud_Command.playOnAwake = false;
                        Aud_Command.loop = false;
                    }
                    if (vObject.Objs[i].name == "ChangeChip") {
                        NiuNiuUI.OUIPokerBet.Aud_ChangeChip.clip = vObject.Objs[i] as AudioClip;
                        NiuNiuUI.OUIPokerBet.Aud_ChangeChip.playOnAwake = false;
                        NiuNiuUI.OUIPokerBet.Aud_ChangeChip.loop = false;
                    }
                }
            }
        }
        if (vName == "Aud_CardType") {
            if (vObject.Objs != null) {
                for (int i = 0; i < vObject.Objs.Length; i++) {
                    // Matches "0Point" through "9Point" to the point slot of the same value. The
                    // break stops the search once a slot is found.
                    for (int j = 0; j < 10; j++) {
                        if (vObject.Objs[i].name == j + "Point") {
                            mAud_Point[j].clip = vObject.Objs[i] as AudioClip;
                            mAud_Point[j].playOnAwake = false;
                            mAud_Point[j].loop = false;
                            break;
                        }
                    }
                    if (vObject.Objs[i].name == "10NiuNiu") {
                        mAud_10NiuNiu.clip = vObject.Objs[i] as AudioClip;
                        mAud_10NiuNiu.playOnAwake = false;
                        mAud_10NiuNiu.loop = false;
                    }
                    if (vObject.Objs[i].name == "10DNiuNiu") {
                        mAud_10DNiuNiu.clip = vObject.Objs[i] as AudioClip;
                        mAud_10DNiuNiu.playOnAwake = false;
                        mAud_10DNiuNiu.loop = false;
                    }
                    if (vObject.Objs[i].name == "NorNiuEffect") {
                        mAud_NorNiuEffect.clip = vObject.Objs[i] as AudioClip;
                        mAud_NorNiuEffect.playOnAwake = false;
                        mAud_NorNiuEffect.loop = false;
                    }
                    if (vObject.Objs[i].name == "DiaNiuEffect") {
                        mAud_DiaNiuEffect.clip = vObject.Objs[i] as AudioClip;
                        mAud_DiaNiuEffect.playOnAwake = false;
                        mAud_DiaNiuEffect.loop = false;
                    }
                }
            }
        }

        vObject.Dispose();
        yield break;
    }
    /// <summary>
    /// For each name in POKER_Texture, searches the loaded textures by name and stores the match at
    /// the same index. The inner loop indexes vObject.Objs up to POKER_Texture.Length, so the load
    /// must return at least that many objects. POKER_Texture must also not have more than the 53
    /// entries in mPokeCard_Tex.
    /// </summary>
    private IEnumerator LoadCardTexture() {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/Mats/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath, "Mat_Card", vObject));

        for (int i = 0; i < Const_NiuNiu.POKER_Texture.Length; i++) {
            for (int j = 0; j < Const_NiuNiu.POKER_Texture.Length; j++) {
                if (vObject.Objs[j].name == Const_NiuNiu.POKER_Texture[i]) {
                    mPokeCard_Tex[i].mainTexture = vObject.Objs[j] as Texture;
                    break;
                }
            }
        }
        vObject.Dispose();
        yield break;
    }
    /// <summary>
    /// Hiding slides the chip panel and the bet buttons to x = 1000, off screen. Showing slides
    /// them back and clears mIsCommanding so clear and continue can be sent again. In both cases
    /// CanStartBet follows the panel state.
    /// </summary>
    private void SetBetUIActive(bool vActive) {
        if (!vActive) {
            TweenPosition.Begin(NiuNiuUI.PokerBet, MAX_CardMoveTime, new Vector3(1000f, 0f, 0f));
            TweenPosition.Begin(NiuNiuUI.BetContainer, MAX_CardMoveTime, new Vector3(1000f, 10f, 0f));
        }
        else {
            TweenPosition.Begin(NiuNiuUI.PokerBet, MAX_CardMoveTime, new Vector3(30f, 0f, 0f));
            TweenPosition.Begin(NiuNiuUI.BetContainer, MAX_CardMoveTime, new Vector3(0f, 10f, 0f));

            mIsCommanding = false;
        }
        CanStartBet = vActive;
    }
    /// <summary>
    /// Showing re-enables all five double buttons and clears mIsCommanding before sliding the
    /// command panel in. Hiding only slides it out to x = 1000.
    /// </summary>
    private void SetCommandUIActive(bool vActive) {
        if (vActive) {
            for (int i = 0; i < 5; i++) {
                mDoubleBtn[i].isEnabled = true;
            }
            mIsCommanding = false;
            TweenPosition.Begin(NiuNiuUI.CommandContainer, MAX_CardMoveTime, new Vector3(0f, 10f, 0f));
        }
        else {
            TweenPosition.Begin(NiuNiuUI.CommandContainer, MAX_CardMoveTime, new Vector3(1000f, 10f, 0f));
        }
    }
    /// <summary>
    /// The Clamp test accepts only choices 1..5; any other value sends nothing. The message is main
    /// 22, sub 4, with table, seat and choice bytes.
    /// </summary>
    private void Button_Double(object vObject) {
        byte vChoice = (byte)vObject;
        if (Mathf.Clamp(vChoice, 1, 5) == vChoice) {
            ByteArrayBuffer vMsg = new ByteArrayBuffer();
            vMsg.WriteByte(TableID);
            vMsg.WriteByte(MineSeatIdx);
            vMsg.WriteByte(vChoice);
            GameInfo.NetMgr.SendMessage(22, 4, vMsg);
        }
    }
    /// <summary>
    /// Sends choice 1 on the double command, plays the click sound and closes the prompt.
    /// </summary>
    private void Button_DoDouble(object vObject) {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        byte vChoice = 1;
        vMsg.WriteByte(TableID);
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(vChoice);
        GameInfo.NetMgr.SendMessage(22, 4, vMsg);
        Aud_Command.Play();
        mDoubleMsgBox.SetActive(false);
    }
    /// <summary>
    /// Sends choice 0 on the double command, the same message Button_DoDouble sends with 1.
    /// </summary>
    private void Button_NoDouble(object vObject) {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        byte vChoice = 0;
        vMsg.WriteByte(TableID);
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(vChoice);
        GameInfo.NetMgr.SendMessage(22, 4, vMsg);
        Aud_Command.Play();
        mDoubleMsgBox.SetActive(false);
    }
#endregion
#region DoGame
    /// <summary>
    /// Clears the table visuals and saves the last bet total before DoClearBetData zeroes it. If
    /// the order were reversed, continue-bet would lose the previous round's amount. It then drops
    /// any unsent chips, hides the bet panels and resets the deal and open counters.
    /// </summary>
    protected override void DoNewGame() {
        DoHideTableInfo();
        DoSetBeforeBetData();
        DoClearBetData(MineSeatIdx);
        mTempBetData.TotalMoney = 0;
        SetBetUIActive(false);
        mDealCardStage = 0; // prepare deal
        mOpenCardStage = 0; // prepare open
        mIsSetNewGame = true;
        mOLDSTTime = 0;
    }

    /// <summary>
    /// Runs only in the wager and double stages while the counter is shown. It stores the old whole
    /// second, subtracts RealTick and clamps the digit to 0..9. When the digit changes it plays a
    /// tick, or the time-up sound when the new digit is 0. For example, StageTime 1.02 becoming
    /// 0.98 changes the digit from 1 to 0 and plays time-up. Truncation maps -0.3 to digit 0 as
    /// well.
    /// </summary>
    protected override void DoBetTimeReciprocal() {
        if (mStage == Const_NiuNiu.ENiuStage.ENNStage_BeginWager || mStage == Const_NiuNiu.ENiuStage.ENNStage_DouBleBet) {
            if (mCounter_SPR.enabled) {
                mOLDSTTime = (int)StageTime;
                if (StageTime > 0f) {
                    StageTime -= RealTick;
                }
                int vTime = (int)StageTime;
                if (vTime >= 10) {
                    vTime = 9;
                }
                else if (vTime < 0) {
                    vTime = 0;
                }
                if (mOLDSTTime != vTime) {
                    if (vTime == 0) {
                        mAud_TimeUp.Play();
                    }
                    else {
                        mAud_TimeReciprocal.Play();
                    }
                }
                // The sprite name is "BJ_numc_0" followed by the single digit, which is why the
                // digit is capped at 9.
                mCounter_SPR.spriteName = "BJ_numc_0" + vTime.ToString();
                // Once StageTime is negative, the wager stage hides the bet panels and the arrow.
                // The double stage closes its prompt. Both blank and hide the counter.
                if (StageTime < 0) {
                    if (mStage == Const_NiuNiu.ENiuStage.ENNStage_BeginWager) {
                        SetBetUIActive(false);
                        mCounter_SPR.spriteName = Const_Game.CommBlank;
                        mCounter_SPR.enabled = false;
                        mBetArror.SetActive(false);
                    }
                    else {
                        mDoubleMsgBox.SetActive(false);
                        mCounter_SPR.spriteName = Const_Game.CommBlank;
                        mCounter_SPR.enabled = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// SendBetDelayTime throttles bet messages. Send_Bet sets it to 0.3, and this method counts it
    /// down. When it goes negative, it is parked at -11 as the idle mark and any pending chips are
    /// flushed. For example, three clicks within 0.3 s send the first chip at once and the other
    /// two as one later total.
    /// </summary>
    protected override void DoSendBetDelay() {
        if (SendBetDelayTime > -10f) {
            if (SendBetDelayTime >= 0) {
                SendBetDelayTime -= RealTick;
            }
            else {
                SendBetDelayTime = -10f - 1f;
                if (CheckIsCanStartBet() && mTempBetData.TotalMoney > 0) {
                    Send_Bet(mTempBetData.TotalMoney);
                }
            }
        }
    }
    /// <summary>
    /// Runs the bank deal animation. Stage 1 waits for the dealt card's move, then stacks all five
    /// cards at the move position. Stage 2 starts tweens that spread them to their five offsets.
    /// Stage 3 waits for the spread to finish, places each card at its offset plus (1, 1, 1), and
    /// returns to idle.
    /// </summary>
    protected override void DoDealDisplay() {
        switch (mDealCardStage) {
            case 1:
                mKegTime -= Time.deltaTime;
                if (mKegTime <= 0) {
                    mKegTime = 0f;
                    mDealCardStage = 2;
                    for (byte i = 0; i < MAX_CardNum; i++) {
                        mBankCard.Card_Tex[i].transform.localPosition = Const_NiuNiu.POKER_CARDMOVEPOS[0];
                        mBankCard.Card_Tex[i].gameObject.SetActive(true);
                    }
                }
                break;
            case 2:
                Vector3 vPos = Const_NiuNiu.POKER_CARDMOVEPOS[0];
                for (byte i = 0; i < MAX_CardNum; i++) {
                    TweenPosition.Begin(mBankCard.Card_Tex[i].gameObject, MAX_CardScatterTime, vPos + Const_NiuNiu.POKER_FIVECARDSPOS[i]);
                }
                mKegTime = MAX_CardScatterTime;
                mDealCardStage = 3;
                break;
            case 3:
                mKegTime -= Time.deltaTime;
                if (mKegTime <= 0) {
                    Vector3 vBasePos = Const_NiuNiu.POKER_CARDMOVEPOS[0];
                    Vector3 vOffPos = new Vector3(1f, 1f, 1f);
                    for (byte i = 0; i < MAX_CardNum; i++) {
                        mBankCard.Card_Tex[i].transform.localPosition = vBasePos + Const_NiuNiu.POKER_FIVECARDSPOS[i] - vOffPos;
                        mBankCard.Card_Tex[i].transform.localPosition = vBasePos + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vOffPos;
                    }
                    mKegTime = 0f;
                    mDealCardStage = 0;
                }
                break;
        }
    }
    /// <summary>
    /// Reveals one card index every MAX_CardShowTime for the bank and all five seats together. For
    /// example, stage 3 shows index 2 everywhere. After the fifth reveal the stage becomes 6, and
    /// DoSetOpenCard re-applies all cards and resets to idle.
    /// </summary>
    private void DoCardsDisplay() {
        if (mOpenCardStage >= 1 && mOpenCardStage <= MAX_CardNum) {
            mKegTime -= Time.deltaTime;
            if (mKegTime <= 0f) {
                byte i = (byte)(mOpenCardStage - 1);
                byte vCardValue = mBankData.Cards[i];
                mBankCard.Card_Tex[i].mainTexture = mPokeCard_Tex[vCardValue].mainTexture;
                for (byte j = 0; j < MAX_PlayerNum; j++) {
                    byte vPlayerCardValue = mNiuNiuPlayer[j].CardData.Cards[i];
                    mNiuNiuPlayer[j].SetPokerCard(i, vPlayerCardValue);
                }
                mKegTime = MAX_CardShowTime;
                mOpenCardStage += 1;
                if (mOpenCardStage > MAX_CardNum) {
                    DoSetOpenCard();
                }
            }
        }
    }
    /// <summary>
    /// In the win/lose stage, waits out MAX_WaitTotalTime1 and then moves itself into the total
    /// stage through DoStageAction. In the total stage, sub-stage 1 waits 0.7 s and shows the
    /// win/lose pictures, then sub-stage 2 waits 1 s before going idle.
    /// </summary>
    private void DoTotalDisplay() {
        if (mStage == Const_NiuNiu.ENiuStage.ENNStage_WinLost) {
            mKegTime -= Time.deltaTime;
            if (mKegTime <= 0) {
                mNextStage = Const_NiuNiu.ENiuStage.ENNStage_Total;
                DoStageAction();
            }
        }
        else if (mStage == Const_NiuNiu.ENiuStage.ENNStage_Total && mTotalStage > 0) {
            mKegTime -= Time.deltaTime;
            if (mKegTime <= 0) {
                if (mTotalStage == 1) {
                    mTotalStage = 2;
                    mKegTime = MAX_WinLostTime;
                    SetWinLostPic();
                }
                else if (mTotalStage == 2) {
                    mTotalStage = 0;
                    mKegTime = 0;
                }
            }
        }
    }
    /// <summary>
    /// Marks each seat's moving chip sprites as changed so NGUI redraws them while they tween.
    /// </summary>
    protected override void DoChipUpdate() {
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            for (byte j = 0; j < mNiuNiuPlayer[i].mMaxBetChipNum; j++) {
                mNiuNiuPlayer[i].PlayerCard.Card_MoveChip_Sprite[j].MarkAsChanged();
            }
        }
    }
    /// <summary>
    /// Applies mNextStage. A player who just joined (IsJustInto) ignores every stage except ready
    /// and wager. The first of those drops the waiting mask and stage hints. Every applied stage
    /// then closes the double prompt, counter and arrow, runs its handler, and only then records
    /// the stage and plays its title effect.
    /// </summary>
    protected override void DoStageAction() {
        if (IsJustInto) {
            if (mNextStage == Const_NiuNiu.ENiuStage.ENNStage_ReadyGame) {
                IsJustInto = false;
            }
            else if (mNextStage == Const_NiuNiu.ENiuStage.ENNStage_BeginWager) {
                IsJustInto = false;
            }
            else
                return;
            if (!IsJustInto) {
                mWaitMask_SPR.gameObject.SetActive(false);
                StageKind_Sprite.gameObject.SetActive(false);
                for (int vPointIdx = 0; vPointIdx < 3; vPointIdx++) {
                    StagePoint[vPointIdx].SetActive(false);
                }
                CalcSecond = 0;
            }
        }
        if (mDoubleMsgBox.activeSelf) {
            mDoubleMsgBox.SetActive(false);
        }
        if (mCounter_SPR.enabled) {
            mCounter_SPR.spriteName = Const_Game.CommBlank;
            mCounter_SPR.enabled = false;
        }
        if (mBetArror.activeSelf) {
            mBetArror.SetActive(false);
        }

        // vAddPlayerCount and i are shared by the deal and open cases, which both loop over a seat
        // list.
        byte vAddPlayerCount = 0, i;
        switch (mNextStage) {
            case Const_NiuNiu.ENiuStage.ENNStage_ReadyGame:
                DoNewGame();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_BeginWager:
                if (!mIsSetNewGame) {
                    DoNewGame();
                }
                SetBetUIActive(true);
                SetContinueButton();
                SetClearButton();
                mCounter_SPR.spriteName = Const_Game.CommBlank;
                mCounter_SPR.enabled = true;
                // Loads the 8.4 s wager countdown that DoBetTimeReciprocal runs down.
                StageTime = mMAXBetTime + mMAXBetTime_Plus;
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_DealCard:
                {
                    SetBetUIActive(false);
                    for (byte vIdx = 0; vIdx < MAX_CardNum; vIdx++) {
                        mBankCard.Card_Tex[vIdx].gameObject.SetActive(true);
                    }
                    
                    // Deal message layout: a seat count, then per seat a seat byte, bet int, money
                    // int and the first two card bytes. All five fields are read before the range
                    // check, so an out-of-range seat is still consumed.
                    vAddPlayerCount = mServerRevData.ReadByte();
                    for (i = 0; i < vAddPlayerCount; i++) {
                        byte vSeatIdx = mServerRevData.ReadByte();
                        int vBetMoney = mServerRevData.ReadInt();
                        int vHaveMoney = mServerRevData.ReadInt();
                        byte vCard0 = mServerRevData.ReadByte();
                        byte vCard1 = mServerRevData.ReadByte();

                        if (vSeatIdx >= 1 && vSeatIdx <= MAX_PlayerNum) {
                            mNiuNiuPlayer[vSeatIdx - 1].SetBetMoney(vBetMoney);
                            mNiuNiuPlayer[vSeatIdx - 1].SetHaveMoney(vHaveMoney);
                            mNiuNiuPlayer[vSeatIdx - 1].CardData.Cards[0] = vCard0;
                            mNiuNiuPlayer[vSeatIdx - 1].CardData.Cards[1] = vCard1;
                            // IsPlayedGame turns true once the local seat is dealt into a round,
                            // and stays true.
                            if (!IsPlayedGame && vSeatIdx == MineSeatIdx) {
                                IsPlayedGame = true;
                            }
                        }
                    }
                    DoDealCards();
                }
            break;
            case Const_NiuNiu.ENiuStage.ENNStage_DouBleBet:
                DoDoubleInfo();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_OpenCard:
                {
                    // Open message layout: five bank card bytes, a seat count, then per seat a
                    // seat byte followed, for seats 1..5, by cards 2, 3 and 4.
                    for (byte j = 0; j < MAX_CardNum; j++) {
                        mBankData.Cards[j] = mServerRevData.ReadByte();
                    }
                    vAddPlayerCount = mServerRevData.ReadByte();
                    for (i = 0; i < vAddPlayerCount; i++) {
                        byte vSeatIdx = mServerRevData.ReadByte();
                        if (vSeatIdx >= 1 && vSeatIdx <= MAX_PlayerNum) {
                            mNiuNiuPlayer[vSeatIdx - 1].CardData.Cards[2] = mServerRevData.ReadByte();
                            mNiuNiuPlayer[vSeatIdx - 1].CardData.Cards[3] = mServerRevData.ReadByte();
                            mNiuNiuPlayer[vSeatIdx - 1].CardData.Cards[4] = mServerRevData.ReadByte();
                        }
                    }
                    DoOpenCards();
                break;
                }
            case Const_NiuNiu.ENiuStage.ENNStage_WinLost:
                SetGameTotal();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_Total:

                SetGameResult();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_End:
                StartCoroutine(SetGameEnd());
                break;
        }
        // Set only after the handler, so the handlers above compare against the stage being left.
        mStage = mNextStage;
        SetStageWord_Effect(mStage);
    }

    /// <summary>
    /// vLPX parks the title just past the left screen edge: half the screen width plus half the
    /// background width, negated. For example, a screen width of 1280 and a background width of 300
    /// give -790. The ready stage sets up the start title there, wager keeps the current title for
    /// MoveStageTitle to slide out, and other stages hide it.
    /// </summary>
    private void SetStageWord_Effect(Const_NiuNiu.ENiuStage vStage) {
        float vLPX = -(GameInfo.UIMgr.GameScreenSize.x / 2f + StageTitleBg_Sprite.width / 2);
        switch (vStage) {
            case Const_NiuNiu.ENiuStage.ENNStage_ReadyGame:
                StageTitle_Sprite.spriteName = "Start" + GameInfo.RoleMgr.LanguageString;
                StageTitle_Sprite.GetComponent<UIWidget>().width = 218;
                StageTitle_Sprite.GetComponent<UIWidget>().height = 62;
                mStageKind.transform.localPosition = new Vector3(vLPX, 100f, 0f);
                mStageKind.SetActive(true);
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_BeginWager:
                break;
            default:
                if (mStageKind.activeSelf) {
                    mStageKind.SetActive(false);
                }
                break;
        }
        StartCoroutine(MoveStageTitle(vStage));
    }
    /// <summary>
    /// For ready, slides the title from the left edge to x = -1 and snaps it to 0. For wager,
    /// slides it back out, swaps in the wager sprite, and slides it in again. After 1 s it moves
    /// the title to the top-left corner and shows the bet arrow.
    /// </summary>
    private IEnumerator MoveStageTitle(Const_NiuNiu.ENiuStage vStage) {
        float vLPX = -(GameInfo.UIMgr.GameScreenSize.x / 2f + StageTitleBg_Sprite.width / 2);
        switch (vStage) {
            case Const_NiuNiu.ENiuStage.ENNStage_ReadyGame:
                mStageKind.transform.localPosition = new Vector3(vLPX, 100f, 0f);
                TweenPosition.Begin(mStageKind, 0.2f, new Vector3(-1f, 100f, 0f));
                yield return new WaitForSeconds(0.2f);
                mStageKind.transform.localPosition = new Vector3(0f, 100f, 0f);
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_BeginWager:
                TweenPosition.Begin(mStageKind, 0.2f, new Vector3(vLPX + 1f, 100f, 0f));
                yield return new WaitForSeconds(0.2f);
                mStageKind.transform.localPosition = new Vector3(vLPX, 100f, 0f);
                mStageKind.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                mStageKind.SetActive(true);
                StageTitle_Sprite.spriteName = "Wager" + GameInfo.RoleMgr.LanguageString;
                StageTitle_Sprite.GetComponent<UIWidget>().width = 175;
                StageTitle_Sprite.GetComponent<UIWidget>().height = 62;
                TweenPosition.Begin(mStageKind, 0.2f, new Vector3(-1f, 100f, 0f));
                yield return new WaitForSeconds(1f);
                // Aligns the title's left and top edges with the screen's. For example, a 1280 by
                // 720 screen and a 300 by 80 background give (-490, 320).
                float vlpx = -GameInfo.UIMgr.GameScreenSize.x / 2f + StageTitleBg_Sprite.width / 2;
                float vlpy = (GameInfo.UIMgr.GameScreenSize.y / 2f - StageTitleBg_Sprite.height / 2);
                mStageKind.transform.localPosition = new Vector3(vlpx, vlpy, 0f);
                mBetArror.SetActive(true);
                break;
        }
        yield break;
    }

    /// <summary>
    /// Enables continue-bet exactly when CheckCanContinueBet passes.
    /// </summary>
    private void SetContinueButton() {
        if (CheckCanContinueBet()) {
            mBetCmdBtn[0].isEnabled = true;
        }
        else {
            mBetCmdBtn[0].isEnabled = false;
        }
    }
    /// <summary>
    /// Enables clear-bet only while a confirmed bet exists.
    /// </summary>
    private void SetClearButton() {
        if (CheckCanClearBet()) {
            mBetCmdBtn[1].isEnabled = true;
        }
        else {
            mBetCmdBtn[1].isEnabled = false;
        }
    }

    /// <summary>
    /// Continue is allowed once per round, while mIsContinueBet is 0. It also needs a previous
    /// total above zero that the local seat's money still covers. It indexes the local seat, so
    /// MineSeatIdx must be 1..5.
    /// </summary>
    private bool CheckCanContinueBet() {
        if (mIsContinueBet != 0) {
            return false;
        }
        if (BeforeBetData.TotalMoney > 0 && mNiuNiuPlayer[MineSeatIdx - 1].PlayerData.Money >= BeforeBetData.TotalMoney) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Reads the server-confirmed total, not the unsent chips in mTempBetData.
    /// </summary>
    private bool CheckCanClearBet() {
        if (BetData.TotalMoney > 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// vValue must be a boxed byte seat number. A seat outside 1..5 falls back to the local seat.
    /// The seat's bet is refunded into its shown money, then its bet and chips are cleared. For the
    /// local seat, the total and the continue flag are also reset and both buttons are
    /// re-evaluated.
    /// </summary>
    protected override void DoClearBetData(object vValue = null) {
        byte vSeatIdx = (byte)vValue;
        if (vSeatIdx < 1 || vSeatIdx > MAX_PlayerNum)
            vSeatIdx = MineSeatIdx;
        if (vSeatIdx < 1 || vSeatIdx > MAX_PlayerNum)
            return;

        if (vSeatIdx == MineSeatIdx) {
            mIsContinueBet = 0;
            BetData.TotalMoney = 0;
            if (NiuNiuUI.BetContainer.activeSelf)
                SetContinueButton();
        }

        int vCBM = mNiuNiuPlayer[vSeatIdx - 1].CardData.BetMoney;
        int vMM = mNiuNiuPlayer[vSeatIdx - 1].PlayerData.Money;
        mNiuNiuPlayer[vSeatIdx - 1].SetHaveMoney(vMM + vCBM);
        mNiuNiuPlayer[vSeatIdx - 1].SetBetMoney(0);
        mNiuNiuPlayer[vSeatIdx - 1].HideAllChip();
        if (vSeatIdx == MineSeatIdx) {
            SetClearButton();
        }
    }

    /// <summary>
    /// Only overwrites when there was a bet, so a round without betting keeps the older amount for
    /// continue.
    /// </summary>
    protected override void DoSetBeforeBetData() {
        if (BetData.TotalMoney > 0) {
            BeforeBetData.TotalMoney = BetData.TotalMoney;
        }
    }

    /// <summary>
    /// Runs when the server accepts continue. It clears the local bet display, disables the button
    /// and marks continue as used for this round.
    /// </summary>
    protected override void DoContinueBet(object vValue = null) {
        DoClearBetData(MineSeatIdx);
        mBetCmdBtn[0].isEnabled = false;
        mIsContinueBet = 1;
    }

    /// <summary>
    /// Only acts in the wager stage when betting is open. It rejects a chip when the money check
    /// fails, with a top-up prompt if nothing is bet yet. It also rejects a chip that would push
    /// the total over MaxBetMoney. For example, with 9500 confirmed, 300 pending and a 500 chip,
    /// 10300 is over 10000 and is refused.
    /// </summary>
    protected override void DoChipBet(object vValue = null) {
        if (mStage != Const_NiuNiu.ENiuStage.ENNStage_BeginWager || !CheckIsCanStartBet()) {
            return;
        }

        if (mNiuNiuPlayer[MineSeatIdx - 1].PlayerData.Money - mTempBetData.TotalMoney < 0) {
            if (BetData.TotalMoney == 0) {
                NoMoneyAsk();
            }
            else {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]", 1f);
            }
            return;
        }
        if (BetData.TotalMoney + mTempBetData.TotalMoney + BetChipKind > MaxBetMoney) {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60109) + MaxBetMoney, "[FFFF00]", 1f);
            return;
        }
        mTempBetData.TotalMoney += BetChipKind;
        // Sends at once only while the throttle is idle. Otherwise the chip waits in mTempBetData
        // for DoSendBetDelay to flush it.
        if (SendBetDelayTime < -10f) {
            Send_Bet(mTempBetData.TotalMoney);
        }
    }
#endregion
#region Do Rcv Msg
    /// <summary>
    /// Parses the join reply after its result byte: a count, then per player a seat, id, win-count
    /// byte, money, and a length-prefixed nickname. FBID and HeadID are left empty. It then resets
    /// the bank hand and sets IsIntoFinish, which lets Update start running.
    /// </summary>
    public override void DoInto(object vValue = null)    // enter msg
    {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;

        // 截取包
        byte vStandbyCount = vMsg.ReadByte();
        for (byte i = 0; i < vStandbyCount; i++) {
            byte vSeatIdx = vMsg.ReadByte();
            int vPlayerID = vMsg.ReadInt();
            byte vWinCountType = vMsg.ReadByte();
            int vMoney = vMsg.ReadInt();
            byte vNickNameLen = vMsg.ReadByte();    //NickName
            string vNickName = vMsg.ReadString(vNickNameLen);
            string vFBID = "";
            byte vHeadID = 0;
            rJoinTablePlayer vPlayer = new rJoinTablePlayer();
            vPlayer.NickName = vNickName;
            vPlayer.PlayerID = vPlayerID;
            vPlayer.SeatIdx = vSeatIdx;
            vPlayer.Money = vMoney;
            vPlayer.FBID = vFBID;
            vPlayer.HeadID = vHeadID;
            SetPlayerInfo(vPlayer, vWinCountType);
        }
        DoHideBankInfo();
        IsIntoFinish = true;
    }

    /// <summary>
    /// Shows a message instead of sending when coin change is refused. Here the check always
    /// passes.
    /// </summary>
    public override void DoChangeCoin(object vValue = null) {
        if (!CheckCanChangeCoin()) {
            GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60076), null));
            return;
        }
        Send_ChangeCoin();
    }
    /// <summary>
    /// Reads the seat and money before the range check, so the buffer is consumed even for an
    /// ignored seat.
    /// </summary>
    public override void DoSetCoinData(object vValue = null) {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        byte vSeatIdx = vMsg.ReadByte();
        int vMoney = vMsg.ReadInt();
        if (vSeatIdx < 1 || vSeatIdx > MAX_PlayerNum)
            return;
        mNiuNiuPlayer[vSeatIdx - 1].SetHaveMoney(vMoney);
    }
    /// <summary>
    /// Returns each bank card to the deal start position at its original size, face down with
    /// texture 0. It hides the frame, type art, kind label and points, and clears the bank result.
    /// </summary>
    private void DoHideBankInfo() {
        for (byte i = 0; i < MAX_CardNum; i++) {
            mBankCard.Card_Tex[i].gameObject.SetActive(false);
            mBankCard.Card_Tex[i].transform.localPosition = Const_NiuNiu.POKER_DEALSTARTPOS[0] + Const_NiuNiu.POKER_DEALCARDPOS;
            mBankCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)Const_NiuNiu.POKER_ORISIZE.x;
            mBankCard.Card_Tex[i].GetComponent<UIWidget>().height = (int)Const_NiuNiu.POKER_ORISIZE.y;
            mBankCard.Card_Tex[i].mainTexture = PokeCard_Tex[0].mainTexture;
        }
        mBankCard.Card_Frame.enabled = false;
        mBankCard.Card_Type.SetActive(false);
        mBankCard.Card_Kind.gameObject.SetActive(false);
        mBankCard.Card_Point[0].gameObject.SetActive(false);
        mBankCard.Card_Point[1].gameObject.SetActive(false);
        mBankTotal.Clear();
    }
    /// <summary>
    /// Also clears each seat's shown info, result and cards, ready for a new round.
    /// </summary>
    private void DoHideTableInfo() {
        DoHideBankInfo();
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            mNiuNiuPlayer[i].HidePlayInfo();
            mNiuNiuPlayer[i].PlayerTotal.Clear();
            mNiuNiuPlayer[i].CardData.Clear();
        }
    }
    /// <summary>
    /// Ignores seats outside 1..5. For other players' seats it also loads the head picture and
    /// binds the icon click to their id. Any exception there is caught and logged, so a bad icon
    /// never stops the seat from showing.
    /// </summary>
    private void SetPlayerInfo(rJoinTablePlayer vData, byte vWinCount) {
        if (vData.SeatIdx < 1 || vData.SeatIdx > MAX_PlayerNum)
            return;

        mNiuNiuPlayer[vData.SeatIdx - 1].gameObject.SetActive(true);
        mNiuNiuPlayer[vData.SeatIdx - 1].PlayerData = vData;
        mNiuNiuPlayer[vData.SeatIdx - 1].CardData.WinCount = vWinCount;
        mNiuNiuPlayer[vData.SeatIdx - 1].HidePlayInfo();
        try {
            if (vData.SeatIdx != MineSeatIdx) {
                OUISymbol vSymbol = mNiuNiuPlayer[vData.SeatIdx - 1].PlayerIcon.GetComponent<OUISymbol>();
                vSymbol.Reset();
                vSymbol.UI = mGameUI;
                vSymbol.LoadHeadPic(vData.PlayerID,false);
                vSymbol.OnUIClick(Button_PlayerIcon, vData.PlayerID);
            }
        } catch {
            Debug.Log("NiuNiu OUISymbol Init Error");
        }
        
    }
    /// <summary>
    /// Sets the bank textures and finds the card with the highest POKER_WEIGHT to place the
    /// highlight frame on it. The strict &gt; keeps the first card on ties: weights 3, 7, 7, 2, 5
    /// pick index 1. The frame is only shown when the bank has a compare kind and some seat shares
    /// its compare point.
    /// </summary>
    private void SetBankCard(byte[] vCard) {
        int vWidth = 0;
        byte vWeight = 0;
        for (byte i = 0; i < MAX_CardNum; i++) {
            mBankCard.Card_Tex[i].mainTexture = mPokeCard_Tex[vCard[i]].mainTexture;
            if (Const_NiuNiu.POKER_WEIGHT[mBankTotal.mGotCardInfo[i]] > vWeight) {
                vWidth = i;
                vWeight = Const_NiuNiu.POKER_WEIGHT[mBankTotal.mGotCardInfo[i]];
            }
        }
        mBankCard.Card_Frame.depth = mBankCard.Card_Tex[vWidth].depth + 1;
        mBankCard.Card_Frame.transform.localPosition = mBankCard.Card_Tex[vWidth].transform.localPosition;
        mBankCard.Card_Frame.width = mBankCard.Card_Tex[vWidth].GetComponent<UIWidget>().width;
        mBankCard.Card_Frame.height = mBankCard.Card_Tex[vWidth].GetComponent<UIWidget>().height;
        if (mBankTotal.mCompareKind != (byte)Const_NiuNiu.ENiuCardType.ENNCompareKind_None) {
            for (byte i = 0; i < MAX_PlayerNum; i++) {
                if (mBankTotal.mComparePoint == mNiuNiuPlayer[i].PlayerTotal.mComparePoint) {
                    mBankCard.Card_Frame.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Shifts bank cards 3 and 4 right by 10 and enlarges them, then shows the bank hand and its
    /// type and each seat's final hand. It then starts the wait that DoTotalDisplay counts down.
    /// </summary>
    private void SetGameTotal() {
        Vector3 vPos = Const_NiuNiu.POKER_CARDMOVEPOS[0];
        Vector3 vPos2 = new Vector3(10, 0, 0);
        for (byte i = 3; i < MAX_CardNum; i++) {
            mBankCard.Card_Tex[i].transform.localPosition = vPos + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vPos2;
            mBankCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)Const_NiuNiu.POKER_BIGSIZE.x;
            mBankCard.Card_Tex[i].GetComponent<UIWidget>().height = (int)Const_NiuNiu.POKER_BIGSIZE.y;
        }
        SetBankCard(mBankTotal.mGotCardInfo);
        CheckPokerType();
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            mNiuNiuPlayer[i].SetFinalCard();
        }
        mKegTime = MAX_WaitTotalTime1;
    }
    /// <summary>
    /// Starts every seat's money animation at once and enters total sub-stage 1.
    /// </summary>
    private void SetGameResult() {
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            StartCoroutine(mNiuNiuPlayer[i].SetMoneyChange());
        }
        mTotalStage = 1;
        mKegTime = MAX_WaitTotalTime2;
    }
    /// <summary>
    /// Tells each seat the round has ended and waits MAX_WinCountTime. It then hides the bank
    /// result, turns all cards face down and tweens them back to the deck. After MAX_CardBackTime
    /// it hides the bank cards and every seat's cards.
    /// </summary>
    private IEnumerator SetGameEnd() {
        byte vWinCountNum = 0;
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            mNiuNiuPlayer[i].SetGameEnd();
            if (mNiuNiuPlayer[i].CardData.WinCount > 1) {
                vWinCountNum++;
            }
        }
        yield return new WaitForSeconds(MAX_WinCountTime);
        mBankCard.Card_Frame.enabled = false;
        mBankCard.Card_Type.SetActive(false);
        mBankCard.Card_Kind.gameObject.SetActive(false);
        mBankCard.Card_Point[0].gameObject.SetActive(false);
        mBankCard.Card_Point[1].gameObject.SetActive(false);
        for (byte i = 0; i < MAX_CardNum; i++) {
            mBankCard.Card_Tex[i].mainTexture = mPokeCard_Tex[0].mainTexture;
            TweenPosition.Begin(mBankCard.Card_Tex[i].gameObject, MAX_CardBackTime, Const_NiuNiu.POKER_DEALSTARTPOS[0] + Const_NiuNiu.POKER_BACKCARDPOS);
        }
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            mNiuNiuPlayer[i].TurnBackCards();
        }
        yield return new WaitForSeconds(MAX_CardBackTime);

        for (byte i = 0; i < MAX_CardNum; i++) {
            mBankCard.Card_Tex[i].gameObject.SetActive(false);
        }
        mBankCard.Card_Frame.enabled = false;
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            mNiuNiuPlayer[i].HideCards();
        }
        yield break;
    }
    private void SetWinLostPic() {
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            mNiuNiuPlayer[i].SetWinLostEff();
        }
    }
    /// <summary>
    /// Five and NN both show the "NiuNiu" label. Big and Small show the compare point as a digit
    /// sprite next to the point word. Nothing shows its own label, and None shows nothing.
    /// </summary>
    private void CheckPokerType() {
        switch ((Const_NiuNiu.ENiuCardType)mBankTotal.mCompareKind) {
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Five:
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_NN:
                mBankCard.Card_Kind.spriteName = "NiuNiu" + GameInfo.RoleMgr.LanguageString;
                mBankCard.Card_Kind.gameObject.SetActive(true);
                break;
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Big:
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Small:
                mBankCard.Card_Point[0].spriteName = mBankTotal.mComparePoint.ToString();
                mBankCard.Card_Point[0].gameObject.SetActive(true);
                mBankCard.Card_Point[1].gameObject.SetActive(true);
                break;
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Nothing:
                mBankCard.Card_Kind.spriteName = "Nothing" + GameInfo.RoleMgr.LanguageString;
                mBankCard.Card_Kind.gameObject.SetActive(true);
                break;
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_None:
                break;
        }
    }
    /// <summary>
    /// Snaps the bank cards to their final spread positions and stops the deal animation by
    /// resetting its counter, in case the double stage arrives before the deal finishes. The double
    /// prompt only opens when the local seat has a bet. The counter then runs from 7 s.
    /// </summary>
    private void DoDoubleInfo() {
        Vector3 vPos = Const_NiuNiu.POKER_CARDMOVEPOS[0];
        for (byte i = 0; i < MAX_CardNum; i++) {
            if (mBankCard.Card_Tex[i].gameObject.activeSelf) {
                mBankCard.Card_Tex[i].gameObject.SetActive(true);
            }
            Vector3 vPos2 = new Vector3(1f, 1f, 1f);
            mBankCard.Card_Tex[i].transform.localPosition = vPos + Const_NiuNiu.POKER_FIVECARDSPOS[i] - vPos2;
            mBankCard.Card_Tex[i].transform.localPosition = vPos + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vPos2;
        }

        for (byte i = 0; i < MAX_PlayerNum; i++) {
            mNiuNiuPlayer[i].SetCardsPos();
        }
        mKegTime = 0f;
        mDealCardStage = 0;
        if (mNiuNiuPlayer[MineSeatIdx - 1].CardData.BetMoney > 0) {
            mDoubleMsgBox.SetActive(true);
        }
        mCounter_SPR.spriteName = Const_Game.CommBlank;
        mCounter_SPR.enabled = true;
        StageTime = mMAXDoubleTime;
    }
    /// <summary>
    /// Only starts from idle. Seats with a player but no bet have their chips cleared. Every seat
    /// starts its card move, and bank card 4 tweens from the deal start to the move position.
    /// DoDealDisplay takes over at stage 1 once MAX_CardMoveTime has passed.
    /// </summary>
    private void DoDealCards() {
        if (mDealCardStage == 0) {
            for (byte i = 0; i < MAX_PlayerNum; i++) {
                if (mNiuNiuPlayer[i].PlayerData.PlayerID > 0) {
                    if (mNiuNiuPlayer[i].CardData.BetMoney <= 0) {
                        mNiuNiuPlayer[i].SetBetMoney(0);
                        mNiuNiuPlayer[i].HideAllChip();
                    }
                }
            }
            for (byte i = 0; i < MAX_PlayerNum; i++) {
                mNiuNiuPlayer[i].CardsBeginMove();
            }
            mBankCard.Card_Tex[4].transform.localPosition = Const_NiuNiu.POKER_DEALSTARTPOS[0] + Const_NiuNiu.POKER_DEALCARDPOS;
            mBankCard.Card_Tex[4].gameObject.SetActive(true);
            TweenPosition.Begin(mBankCard.Card_Tex[4].gameObject, MAX_CardMoveTime, Const_NiuNiu.POKER_CARDMOVEPOS[0]);
            mKegTime = MAX_CardMoveTime;
            mAud_Deal.Play();
            mDealCardStage = 1;
        }
    }
    /// <summary>
    /// Starts the reveal sequence in DoCardsDisplay only if none is running.
    /// </summary>
    private void DoOpenCards() {
        if (mOpenCardStage == 0) {
            mKegTime = MAX_CardShowTime;
            mOpenCardStage = 1;
        }
    }
    /// <summary>
    /// Applies every bank and seat card in one pass and returns the reveal counter to idle.
    /// </summary>
    private void DoSetOpenCard() {
        for (byte i = 0; i < MAX_CardNum; i++) {
            byte vCardValue = mBankData.Cards[i];
            mBankCard.Card_Tex[i].mainTexture = mPokeCard_Tex[vCardValue].mainTexture;
        }
        for (byte i = 0; i < MAX_PlayerNum; i++) {
            for (byte j = 0; j < MAX_CardNum; j++) {
                byte vPlayerCardValue = mNiuNiuPlayer[i].CardData.Cards[j];
                mNiuNiuPlayer[i].SetPokerCard(j, vPlayerCardValue);
            }
        }
        mKegTime = 0;
        mOpenCardStage = 0;
    }

    private void DoSetBetData(int vBetMoney) {
        BetData.TotalMoney = vBetMoney;
    }

#endregion
#region Send Msg
    /// <summary>
    /// iObject must be a boxed int amount. The method re-arms the 0.3 s throttle, sends main 22,
    /// sub 3 with table, seat and amount, and empties the pending chips.
    /// </summary>
    protected override void Send_Bet(object iObject = null) {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        int vBetMoney = (int)iObject;
        SendBetDelayTime = 0.3f;
        vMsg.WriteByte(TableID);
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteInt(vBetMoney);
        GameInfo.NetMgr.SendMessage(22, 3, vMsg);
        mTempBetData.TotalMoney = 0;
    }
    /// <summary>
    /// Refuses while nothing is bet or while a clear or continue reply is still pending.
    /// mIsCommanding stays set until Rcv_NiuNiu handles reply 7.
    /// </summary>
    protected override void Send_ClearBet() {
        if (!CheckCanClearBet() || mIsCommanding) {
            return;
        }
        mIsCommanding = true;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(TableID);
        vMsg.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage(22, 7, vMsg);
    }
    /// <summary>
    /// Uses the same guard as clear. The reply arrives as command 6, which clears mIsCommanding
    /// whatever the result.
    /// </summary>
    protected override void Send_ContinueBet() {
        if (!CheckCanContinueBet() || mIsCommanding) {
            return;
        }
        mIsCommanding = true;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(TableID);
        vMsg.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage(22, 6, vMsg);
    }
    protected override void Send_Quit() {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(TableID);
        vMsg.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage(22, 2, vMsg);
    }
    public override void Send_ChangeCoin() {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(TableID);
        vMsg.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage(22, 8, vMsg);
    }
#endregion
#region Rcv Msg
    /// <summary>
    /// Reads a seat, id and length-prefixed nickname. Money is not part of this message, so the new
    /// seat starts with the record's default money and a win count of 0.
    /// </summary>
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg) {
        byte vSeatIdx = vMsg.ReadByte();
        int vPlayerID = vMsg.ReadInt();
        byte vNickNameLen = vMsg.ReadByte();    //NickName
        string vNickName = vMsg.ReadString(vNickNameLen);
        string vFBID = "";
        byte vHeadID = 0;
        rJoinTablePlayer vPlayer = new rJoinTablePlayer();
        vPlayer.NickName = vNickName;
        vPlayer.PlayerID = vPlayerID;
        vPlayer.SeatIdx = vSeatIdx;
        vPlayer.FBID = vFBID;
        vPlayer.HeadID = vHeadID;
        SetPlayerInfo(vPlayer, 0);
    }

    /// <summary>
    /// Each entry is a seat and its new bet total. A total of 0 refunds and clears the seat. A seat
    /// flagged by DoRcvDoubleBet skips one result and drops the flag, since the double was already
    /// applied. Otherwise the money moves by the difference: money 800, old bet 200 and new bet 500
    /// give money 500.
    /// </summary>
    public override void Rcv_BetResult(ByteArrayBuffer vMsg) {
        byte vPlayerCount = vMsg.ReadByte();
        for (byte i = 0; i < vPlayerCount; i++) {
            byte vSeatIdx = vMsg.ReadByte();
            int vBetMoney = vMsg.ReadInt();
            if (vSeatIdx >= 1 && vSeatIdx <= MAX_PlayerNum) {
                if (vBetMoney == 0) {
                    DoClearBetData(vSeatIdx);
                }
                else {
                    if (mNiuNiuPlayer[vSeatIdx - 1].CardData.IsHaveDouble != 0) {
                        mNiuNiuPlayer[vSeatIdx - 1].CardData.IsHaveDouble = 0;
                    }
                    else {
                        int mOldBetMoney = mNiuNiuPlayer[vSeatIdx - 1].CardData.BetMoney;
                        if (vSeatIdx == MineSeatIdx) {
                            DoSetBetData(vBetMoney);
                        }
                        int vHaveMoney = mNiuNiuPlayer[vSeatIdx - 1].PlayerData.Money + mOldBetMoney - vBetMoney;
                        mNiuNiuPlayer[vSeatIdx - 1].SetHaveMoney(vHaveMoney);
                        mNiuNiuPlayer[vSeatIdx - 1].SetBetMoney(vBetMoney);
                        mNiuNiuPlayer[vSeatIdx - 1].BetMoveChip();
                        if (vSeatIdx == MineSeatIdx) {
                            SetClearButton();
                            SetContinueButton();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears and hides the seat's info before deactivating its object.
    /// </summary>
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg) {
        byte vSeatIdx = vMsg.ReadByte();
        if (vSeatIdx < 1 || vSeatIdx > MAX_PlayerNum)
            return;
        mNiuNiuPlayer[vSeatIdx - 1].ClearPlayInfo();
        mNiuNiuPlayer[vSeatIdx - 1].HidePlayInfo();
        mNiuNiuPlayer[vSeatIdx - 1].gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads the bank result object, then a count and per seat: win money, result object and win
    /// count. The per-seat fields are read only for seats 1..5.
    /// </summary>
    public override void Rcv_Clearing(ByteArrayBuffer vMsg) {
        mBankTotal = vMsg.ReadObject(mBankTotal);
        byte vCount = vMsg.ReadByte();
        for (byte i = 0; i < vCount; i++) {
            byte vSeatIdx = vMsg.ReadByte();
            if (vSeatIdx >= 1 && vSeatIdx <= MAX_PlayerNum) {
                mNiuNiuPlayer[vSeatIdx - 1].CardData.WinMoney = vMsg.ReadInt();
                mNiuNiuPlayer[vSeatIdx - 1].PlayerTotal = vMsg.ReadObject(mNiuNiuPlayer[vSeatIdx - 1].PlayerTotal);
                mNiuNiuPlayer[vSeatIdx - 1].CardData.WinCount = vMsg.ReadByte();
            }
        }
    }
    //双倍下注信息
    private void DoRcvDoubleBet(ByteArrayBuffer vMsg) {
        // A multiple of 0 is ignored. Otherwise the extra stake is the old bet times the multiple.
        // For example, bet 100 and multiple 2 give an extra 200, so the bet becomes 300 and money
        // drops by 200. IsHaveDouble makes Rcv_BetResult skip this seat's next result.
        byte vSeatIdx = vMsg.ReadByte();
        byte vMultiple = vMsg.ReadByte();
        if (vSeatIdx < 1 || vSeatIdx > MAX_PlayerNum)
            return;
        if (vMultiple == 0)
            return;
        int vOldBetMoney = mNiuNiuPlayer[vSeatIdx - 1].CardData.BetMoney;
        int vPlusBetMoney = vOldBetMoney * vMultiple;
        int vHaveMoney = mNiuNiuPlayer[vSeatIdx - 1].PlayerData.Money - vPlusBetMoney;
        mNiuNiuPlayer[vSeatIdx - 1].CardData.IsHaveDouble = 1;
        mNiuNiuPlayer[vSeatIdx - 1].SetHaveMoney(vHaveMoney);
        mNiuNiuPlayer[vSeatIdx - 1].SetBetMoney(vOldBetMoney + vPlusBetMoney);
        StartCoroutine(mNiuNiuPlayer[vSeatIdx - 1].SetNumJump(vPlusBetMoney));
        StartCoroutine(mNiuNiuPlayer[vSeatIdx - 1].SetDoubleChip());
    }
    /// <summary>
    /// Result codes 1..6 show the matching ErrMsg8 text in a message window. 0 and larger values
    /// show nothing.
    /// </summary>
    private void DoRcvCoinValue(ByteArrayBuffer vMsg) {
        byte vResult = vMsg.ReadByte();
        if (vResult != 0 && vResult <= 6) {
            GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_NiuNiu.ErrMsg8[vResult]), null));
        }
    }
    /// <summary>
    /// Dispatches by sub-command. Replies to requests are 2..8, stage changes are 9, 10, 11, 13,
    /// 14, 15 and 16, and table events are 12 and 17..20. Commands not listed are ignored.
    /// </summary>
    public void Rcv_NiuNiu(byte vCmd, ByteArrayBuffer vMsg) {
        byte vResult = 255;
        switch (vCmd) {
            case 2:
                Rcv_Quit(vMsg);
                break;
            case 3:
                // Bet reply. 0 plays the chip sound and resets the continue flag. 8 shows the
                // over-limit message with MaxBetMoney. Other codes up to 9 use ErrMsg3.
                vResult = vMsg.ReadByte(); // result
                if (vResult == 0) {
                    mIsContinueBet = 0;
                    Aud_SingleBet.Play();
                }
                else if (vResult <= 9) {
                    if (vResult == 8) {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60109) + MaxBetMoney, "[FFFF00]", 1f);
                    }
                    else {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg3[vResult]), "[FFFF00]", 1f);
                    }
                }
            break;
            case 4:
                vResult = vMsg.ReadByte();
                if (vResult != 0 && vResult <= 9) {
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg4[vResult]), "[FFFF00]", 1f);
                }
                break;
            case 5:
                vResult = vMsg.ReadByte();
                // Join reply. On success DoInto reads the rest of the same buffer after the result
                // byte.
                if (vResult == 0) {
                    // into table
                    DoInto(vMsg);
                }
                else if (vResult <= 5) {
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg5[vResult]), "[FFFF00]", 1f);
                }
                break;
            case 6:
                vResult = vMsg.ReadByte();
                if (vResult == 0) {
                    DoContinueBet();
                }
                else if (vResult <= 6) {
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg6[vResult]), "[FFFF00]", 1f);
                }
                // Cleared whatever the result, so a refused continue can be requested again.
                mIsCommanding = false;
                break;
            case 7:
                vResult = vMsg.ReadByte();
                if (vResult == 0) {
                    mBetCmdBtn[1].isEnabled = false;
                }
                else {
                    if (vResult <= 7) {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg7[vResult]), "[FFFF00]", 1f);
                    }
                }
                mIsCommanding = false;
                break;
            case 8:
                DoRcvCoinValue(vMsg);
                break;
            case 9:
                // Stage commands: 9 is ready, 10 is end, 11 is wager.
                mNextStage = Const_NiuNiu.ENiuStage.ENNStage_ReadyGame;
                DoStageAction();
                break;
            case 10:
                mNextStage = Const_NiuNiu.ENiuStage.ENNStage_End;
                DoStageAction();
                break;
            case 11:
                mNextStage = Const_NiuNiu.ENiuStage.ENNStage_BeginWager;
                DoStageAction();
                break;
            case 12:
                // Bet results are ignored until a late joiner reaches a ready or wager stage.
                if (IsJustInto)
                    return;
                Rcv_BetResult(vMsg);
                break;
            case 13:
                mNextStage = Const_NiuNiu.ENiuStage.ENNStage_DealCard;
                // The buffer must be stored before DoStageAction, which reads the deal data from
                // it.
                mServerRevData = vMsg;
                DoStageAction();
                break;
            case 14:
                mNextStage = Const_NiuNiu.ENiuStage.ENNStage_OpenCard;
                mServerRevData = vMsg;
                DoStageAction();
                break;
            case 15:
                mNextStage = Const_NiuNiu.ENiuStage.ENNStage_WinLost;
                // Rcv_Clearing must run first so that SetGameTotal, reached through DoStageAction,
                // uses this round's results.
                Rcv_Clearing(vMsg);
                DoStageAction();
                break;
            case 16:
                mNextStage = Const_NiuNiu.ENiuStage.ENNStage_DouBleBet;
                DoStageAction();
                break;
            case 17:
                // Double results are ignored while the player is still waiting to enter the round.
                if (IsJustInto) {
                    return;
                }
                DoRcvDoubleBet(vMsg);
                break;
            case 18:
                Rcv_OtherPlayer(vMsg);
                break;
            case 19:
                Rcv_PlayerLeave(vMsg);
                break;
            case 20:
                DoSetCoinData(vMsg);
                break;
        }
    }
#endregion
    /// <summary>
    /// Clears the flag that DoInto sets, so Update's join check no longer passes.
    /// </summary>
    protected override void Free() {
        IsIntoFinish = false;
    }
}
