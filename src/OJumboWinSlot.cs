/*
 * Drives a five-reel line slot on a UI panel. Awake builds the payout table, the pay lines and the
 * per-line and per-cell display objects, and DoInto reads the server's entry message to create the
 * reels and restore any free game in progress. A spin moves through eGameStage: DoStartup sends a
 * start request, Rcv_Startup spins the reels and sends the stop request at once, Rcv_Stopdown
 * turns the server's stop positions into the visible grid in mStopPrizeList, and DoBalance
 * evaluates that grid. CheckPrizeLine fills parallel per-line arrays that ShowPrizeLine,
 * ShowPrizeLineFreeGame and CalcuPrize read, and DoReset clears them before each spin. Free games
 * are tracked by comparing mNowGameStatus, the mode the current spin runs in, with mGetGameStatus,
 * the mode the server reported; FinishRound copies the latter into the former only after the
 * round's display, and mRandomNum is redrawn each spin so older display coroutines stop.
 */
using LanmeLor.Memory;
using System.Collections;
using UnityEngine;

public class OJumboWinSlot : OBaseSlot {
    /// <summary>
    /// Stages advance Bet, Start (Rcv_Startup), Stop (Rcv_Stopdown or DoStopdown), Goal (set inside
    /// CheckCanBalance), Balance (DoBalance) and End (FinishRound); betting and starting are
    /// allowed only in Bet or End.
    /// </summary>
    public enum eGameStage {
        none,       // 未定義階段
        Bet,        // 開放下注階段
        Start,      // 滾輪啟動階段
        Stop,       // 滾輪停止階段
        Goal,       // 滾輪停止完成階段
        Balance,    // 滾輪結算階段
        End,
        _NULL = none
    }

    /// <summary>
    /// Numeric values matter: normal is 1 and freegame is 2, which SetPrizeKind's cases and the
    /// byte casts in Rcv_Stopdown and DoInto rely on, and the integer value also indexes
    /// Const_JumboWinSlot.GameModeBonus in CalcuPrize.
    /// </summary>
    public enum eGameStauts {
        none,       // 未定義階段
        normal,     // 正常模式
        freegame    // Freegame Mode
    }

    /// <summary>
    /// The values 1 and 2 match the kinds SetPrizeAnimation uses as indices into mAniSpriteName and
    /// mBaseAniSprite; index 0 has an empty prefix.
    /// </summary>
    private enum ePrizeAnimation {
        none,   //無
        STAR,   //星星動畫
        SEVEN,  //＝數字獎金
    }

    /// <summary>
    /// Replay is what ShowPrizeLine passes to its own follow-up calls, so the combined all-lines
    /// summary runs only on the first pass.
    /// </summary>
    private enum eShowPrize {
        none,       //無
        Noraml,     //一般
        Replay,     //重新驗獎
    }

    //Wild跟獎項的判斷
    private enum eWildBonus {
        /// <summary>
        /// NotCalcu is 1 and wildCalcu is 2, the same numbers CheckPrizeLine and ChipLanPrize pass
        /// to CalcuPrize as the iWildBonus multiplier.
        /// </summary>
        none,          //沒判斷
        NotCalcu,      //普通計算
        wildCalcu,     //有Wild三倍或四倍計算
    }

    /// <summary>
    /// Indexed by the kind given to SetPrizeAnimation; each entry is a frame-name prefix, and the
    /// first frame is the prefix followed by 1.
    /// </summary>
    private string[] mAniSpriteName = { "", "star", "777" };
    /// <summary>
    /// ShowBigPrize starts on entry 0 and UpdateWinPrizeBG moves to entries 1 to 3 as the
    /// counted-up amount passes the stake-scaled thresholds.
    /// </summary>
    private string[] mBigWinString = { "BigWin", "SuperWin", "MegaWin", "SuperMegaWin" };

    //Wild 附加在Sprite上時的特效位置
    private int[] mDoubleEffectPositionX = { -325, -160, 5, 170, 335 };
    /// <summary>
    /// The X table has one entry per reel and the Y table one per row; SetDoubleEffect turns a cell
    /// index k into reel k / 3 and row k % 3, so cell 7 lands at X 5, Y -28.
    /// </summary>
    private int[] mDoubleEffectPositionY = { 108, -28, -168 };

    /// <summary>
    /// Entry 0 is the normal-mode bar background sprite and entry 1 the free-game one; each mode
    /// switch sets mBGSprite from here alongside toggling mBGObj.
    /// </summary>
    private string[] mBGName = { "BG", "BG-Free" };

    #region SlotData

    /// <summary>
    /// One row per symbol code and one column per match count: mOddList[s - 1][c - 1] is the odds
    /// for c matching cells of code s, filled from JumboWinRate in Awake.
    /// </summary>
    private double[][] mOddList;
    public double[][] OddList {
        get { return mOddList; }
    }

    /// <summary>
    /// Each pay line lists five grid-cell indices, one per reel in reel order, using the same
    /// 0-based cell numbering as mStopPrizeList.
    /// </summary>
    private int[][] mPrizeCheckLine;
    #endregion SlotData

    public TUI_JumboWinSlot UI {
        get { return GetUI(); }
    }

    private UISprite mBGSprite;

    /// <summary>
    /// Written as the first byte of every outgoing message in the Send_ methods.
    /// </summary>
    private byte mGameType;
    public byte GameType {
        get {
            return mGameType;
        }
        set {
            mGameType = value;
        }
    }

    #region OGameInfo
    private eGameStage mStage;
    public eGameStage Stage {
        get {
            return mStage;
        }
    }

    private GameObject[] mScrollBarObj;
    private OUIJumboWinBar[] mScrollBar;
    public OUIJumboWinBar[] ScrollBar {
        get {
            return mScrollBar;
        }
    }

    /// <summary>
    /// Per reel, the strip position of the last visible cell: Rcv_Stopdown adds 2 to the server's
    /// index and wraps, and SetPrizeKind reads the visible cells backwards from here.
    /// </summary>
    private int[] mBarStopIndex = new int[5];
    public int[] BarStopIndex {
        get {
            return mBarStopIndex;
        }
    }

    /// <summary>
    /// Number of reels created in DoInto; WheelStop, CheckCanBalance and Rcv_Startup loop over this
    /// many bars.
    /// </summary>
    private byte mFreeBarNumbers;
    private eGameStauts mNowGameStatus;
    public eGameStauts NowGameStatus {
        get {
            return mNowGameStatus;
        }
    }

    /// <summary>
    /// Mode the server reported in the latest stop message; while it differs from mNowGameStatus a
    /// free game is being entered (CheckIsBonus) or left (CheckIsBonusOver).
    /// </summary>
    private eGameStauts mGetGameStatus;

    public bool IsFreeGame {
        get {
            return IsInFreeGame();
        }
    }

    /// <summary>
    /// mIsLine, mLinePrize, mLineWildIndex, mframe, mIsLineWithWild and mLineMoney are parallel
    /// arrays with one entry per pay line, sized in Awake and cleared by DoReset.
    /// </summary>
    private bool[] mIsLine;
    private GameObject[] mLineOBj;

    private GameObject[] mLinePrizeNum;

    private int[] mLinePrize;
    /// <summary>
    /// Position along the line, 0 to 4, of the first wild CheckPrizeLine recorded, or WILDCHECK
    /// when none was recorded; SetDoubleEffect maps it back to a cell through the line.
    /// </summary>
    private byte[] mLineWildIndex;
    public byte[] LineWildIndex {
        get {
            return mLineWildIndex;
        }
    }

    //中獎連線的圖合數量
    private int[] mframe;
    /// <summary>
    /// mframe holds how many cells from the start of each line matched, and mFrameObj has one
    /// highlight per grid cell, named Frame_0 upward, switched on for those cells.
    /// </summary>
    private GameObject[] mFrameObj;

    private bool[] mIsLineWithWild;

    //中獎時的特效
    private GameObject mBigWinObj;
    private UISprite mBigWinSprite;
    private OUINum mBigWinNum;

    /// <summary>
    /// Symbol code of every visible cell, filled reel by reel by SetPrizeKind or DoGetSaveMoney, so
    /// each reel's visible cells sit next to each other.
    /// </summary>
    private int[] mStopPrizeList = new int[Const_JumboWinSlot.MAX_CHECKPRIZECOUNT];

    private GameObject mGetFreeGameObj;
    private GameObject mFreeGameTimeObj;
    private GameObject mFreeGameOverObj;
    private GameObject mFreeGameCountObj;
    private UILabel mFreeGameCountLabel;

    private SlotLottoryData mLottoryData;
    public SlotLottoryData LottoryData {
        get {
            return mLottoryData;
        }
    }
    private int[] mLineMoney;

    public int[] LineMoney {
        get {
            return mLineMoney;
        }
    }

    /// <summary>
    /// Chip findings for the current grid: mIsHaveChip and mChipIndex are filled only for reels 1
    /// to 3, at slot reel - 1, so a stored cell index is never 0 and 0 serves as the empty mark;
    /// DoReset replaces the object each spin.
    /// </summary>
    private JumboFreeGame mFreeGameCheck;
    public JumboFreeGame FreeGameCheck {
        get {
            return mFreeGameCheck;
        }
    }

    private bool mIsAuto;

    /// <summary>
    /// Token drawn afresh at each spin start or recovery; ShowPrizeLine carries it as vCheckNum and
    /// stops as soon as the two differ, ending an older spin's display loop.
    /// </summary>
    private int mRandomNum;

    #endregion OGameInfo

    #region BaseSlotAuto

    private int mBetNum;
    public int BetNum {
        get {
            return mBetNum;
        }
        set {
            SetBeteNum(value);
        }
    }

    private ushort[] mBetCoin;
    public ushort[] BetCoin {
        get {
            return mBetCoin;
        }
        set {
            SetBetCoin(value);
        }
    }

    /// <summary>
    /// Free spins still owed: set from the server count when a free game begins or on entry, and
    /// reduced by one for each stop message.
    /// </summary>
    private ushort mBonusTime;

    /// <summary>
    /// 1-based index into BetCoin; every stake lookup subtracts 1, and DoBet cycles it from
    /// BetCoin.Length back to 1.
    /// </summary>
    private byte mBetMultiple = 1;
    /// <summary>
    /// Free spins played in the current free game, shown on the end screen by EndFreeGameEffect and
    /// then reset to 0.
    /// </summary>
    private ushort mBouusCount;

    private GameObject mLCObj;
    public GameObject LCObj {
        get { return mLCObj; }
    }

    private OUINum mTotalCoin;
    public OUINum TotalCoin {
        get {
            return mTotalCoin;
        }
    }

    private OUINum mTotalTime;
    public OUINum TotalTime {
        get {
            return mTotalTime;
        }
    }

    public OUINum BigWinNum {
        get {
            return mBigWinNum;
        }
    }

    public TBaseSlotAutoStop SlotAutoStopInfo {
        get {
            return GetSlotAutoStop();
        }
        set {
            SetSlotAutoStop(value);
        }
    }

    /// <summary>
    /// One flag per reel telling the reel it may settle; Rcv_Stopdown sets the first or all of
    /// them, SetBarStop the middle ones, and DoReset clears them.
    /// </summary>
    private bool[] mIsBarStop;
    public bool[] IsBarStop {
        get { return mIsBarStop; }
    }

    private GameObject[] mBGObj;
    private GameObject mAlphaObj;

    /// <summary>
    /// Seconds left before DoAutoRun starts the next auto spin; -1 means no countdown, so the next
    /// DoAutoRun call tries DoStartup straight away.
    /// </summary>
    private float mAutoStartDelay = -1;
    public float AutoStartDelay {
        get { return mAutoStartDelay; }
    }

    private UILabel mGetMoneyLabel;

    /// <summary>
    /// Board and winnings of the spin that triggered the free game: the free-game win shown is
    /// TotalWinMoney minus SaveGetMoney, and DoReCoverBalance restores the reels from SaveIndex
    /// when the free game ends.
    /// </summary>
    private FreeGameSaveData mSaveData;
    public FreeGameSaveData SaveData {
        get {
            return mSaveData;
        }
    }

    #endregion BaseSlotAuto

    private bool IsInFreeGame() {
        if (mNowGameStatus == eGameStauts.freegame) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only while ShowBigPrize is counting up; UpdateWinPrizeBG reads it every frame.
    /// </summary>
    private bool mIsShowBigPrize;
    private float mBigPrizeAddTime;
    
    private bool mQuickStop;
    public bool QuickStop {
        get {
            return mQuickStop;
        }
        set {
            SetQuickStop(value);
        }
    }
    /// <summary>
    /// True while FinishRound handles the end of a free game; DoPlaySound then skips the line
    /// sound, so the restored normal-mode replay stays quiet.
    /// </summary>
    private bool mIsFinishBonus;

    /// <summary>
    /// Template sprites whose atlases the cell animations borrow: index 0 (object Ani1) for chip
    /// animations, and indices 1 (Ani0) and 2 (Ani2) for the two line animations.
    /// </summary>
    public UISprite[] mBaseAniSprite;
    /// <summary>
    /// Per-cell animation parts, sized to MAX_CHECKPRIZECOUNT and indexed by the same cell numbers
    /// as mStopPrizeList; CloseAni hides them all.
    /// </summary>
    private UISprite[] mAniSprite;
    private UISpriteAnimation[] mSpriteAni;
    private GameObject[] mSpriteAniObj;
    private UISprite[] mAniBG;
    private GameObject[] mAniNameObj;

    /// <summary>
    /// Wild highlight placed over one cell by SetDoubleEffect while a wild-assisted line is shown.
    /// </summary>
    private GameObject mDoubleEffect;
    private Animation mDoubleAni;

    #region 聲音部分
    private TAudio mAud_StartUp;            //開放下注
    private TAudio mAud_Bet;                //下注
    private TAudio mAud_Stop;               //停輪
    private TAudio mAud_Line;               //線獎

    private TAudio mAud_Freegame_Scater;    //scatop音
    private TAudio mAud_Freegame_bigwin;    //freegame小BIGWIN
    private TAudio mAud_Freegame_END;       //freegame結束
    private TAudio mAud_Special_Total;      //結算時大獎SuperENBIGWIN
    private TAudio mAud_Special_SuperMegaWin;   //結算時大獎SuperENBIGWIN
    private TAudio mAud_ArtWord;                //跳出字樣時的聲音
    private TAudio mAud_expect_effect06;        //SCATER聽牌時的音效
    private TAudio mAud_eft51;                  //SCATER聽牌時的音效
    
    private TAudio mAud_game_Background;        //Game_Background音
    private TAudio mAud_Freegame_Background;    //Freegame_Background音

    private bool mIsInitFinish;
    public bool IsInitFinish {
        get {
            return mIsInitFinish;
        }
        set {
            mIsInitFinish = value;
        }
    }
    #endregion

    /// <summary>
    /// Looks up audio sources and UI objects by fixed child paths, builds the payout and line
    /// tables and hides every overlay. The per-line loops look up Line_1 to Line_n for n pay lines
    /// and the per-cell loops Frame_0 and Ani0 upward, using each result at once. It ends by
    /// starting InitSlot to load the clips.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.JumboWinSlot);
        mAud_StartUp = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_1"), eAudio.Sound);
        mAud_Bet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_2"), eAudio.Sound);
        mAud_Stop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_3"), eAudio.Sound);
        mAud_Line = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_4"), eAudio.Sound);

        mAud_Freegame_Scater = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_5"), eAudio.Sound);
        mAud_Freegame_bigwin = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_6"), eAudio.Sound);
        mAud_Freegame_END = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_7"), eAudio.Sound);

        mAud_Special_Total = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_8"), eAudio.Sound);
        mAud_Special_SuperMegaWin = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_9"), eAudio.Sound);

        mAud_ArtWord = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_10"), eAudio.Sound);
        mAud_expect_effect06 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_11"), eAudio.Sound);
        mAud_eft51 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_12"), eAudio.Sound);

        mAud_game_Background = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_13"), eAudio.Music);
        mAud_Freegame_Background = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JumboWinSlot/InfoContainer/Audios/Aud_14"), eAudio.Music);

        #region OddListInit

        // Rows come from the JumboWinRate table in order, so row j holds the odds for symbol code
        // j + 1, and columns 0 to 4 hold the odds for 1 to 5 matches.
        int mOddCount = GetUI().JumboWinRate.GetCount();

        mOddList = new double[mOddCount][];

        for (int i = 0; i < mOddList.Length; i++) {
            mOddList[i] = new double[5];
        }

        rRate[] mRate = GetUI().JumboWinRate.GetLine();

        for (int j = 0; j < mOddList.Length; j++) {
            mOddList[j][0] = mRate[j].Odds1;
            mOddList[j][1] = mRate[j].Odds2;
            mOddList[j][2] = mRate[j].Odds3;
            mOddList[j][3] = mRate[j].Odds4;
            mOddList[j][4] = mRate[j].Odds5;
        }
        #endregion OddListInit

        #region PrizeCheckLineInit

        // Line table entries are 1-based cell numbers 1 to 15; subtracting 1 turns them into
        // mStopPrizeList indices 0 to 14, so Wheel3 = 8 becomes cell 7.
        int mLineCount = GetUI().JumboWinNormalLine.GetCount();
        mPrizeCheckLine = new int[mLineCount][];

        for (int i = 0; i < mPrizeCheckLine.Length; i++) {
            mPrizeCheckLine[i] = new int[5];
        }

        rNormalLine[] mNormalLine = GetUI().JumboWinNormalLine.GetLine();

        for (int j = 0; j < mPrizeCheckLine.Length; j++) {
            //UI格式是1~15。所以減1
            mPrizeCheckLine[j][0] = mNormalLine[j].Wheel1 - 1;
            mPrizeCheckLine[j][1] = mNormalLine[j].Wheel2 - 1;
            mPrizeCheckLine[j][2] = mNormalLine[j].Wheel3 - 1;
            mPrizeCheckLine[j][3] = mNormalLine[j].Wheel4 - 1;
            mPrizeCheckLine[j][4] = mNormalLine[j].Wheel5 - 1;
        }

        #endregion PrizeCheckLineInit

        #region OddCheck

        mIsLine = new bool[mPrizeCheckLine.Length];

        for (int i = 0; i < mIsLine.Length; i++) {
            mIsLine[i] = false;
        }

        mLineMoney = new int[mPrizeCheckLine.Length];

        for (int i = 0; i < mLineMoney.Length; i++) {
            mLineMoney[i] = 0;
        }

        mLinePrizeNum = new GameObject[mPrizeCheckLine.Length];

        for (int i = 0; i < mPrizeCheckLine.Length; i++) {
            mLinePrizeNum[i] = mUI.FindChild("Panel_JumboWinSlot/FrameList/LineList/Line_" + (i + 1) + "/Num").gameObject;
            mLinePrizeNum[i].SetActive(false);
        }

        mLineOBj = new GameObject[mPrizeCheckLine.Length];

        for (int i = 0; i < mPrizeCheckLine.Length; i++) {
            mLineOBj[i] = mUI.FindChild("Panel_JumboWinSlot/FrameList/LineList/Line_" + (i + 1)).gameObject;
            mLineOBj[i].SetActive(false);
        }
        #endregion OddCheck

        mLinePrize = new int[mPrizeCheckLine.Length];
        for (int i = 0; i < mPrizeCheckLine.Length; i++) {
            mLinePrize[i] = 0;
        }

        mLineWildIndex = new byte[mPrizeCheckLine.Length];
        for (int i = 0; i < mLineWildIndex.Length; i++) {
            // WILDCHECK marks a line with no recorded wild position until CheckPrizeLine finds
            // one.
            mLineWildIndex[i] = Const_JumboWinSlot.WILDCHECK;
        }

        mframe = new int[mPrizeCheckLine.Length];
        for (int i = 0; i < mPrizeCheckLine.Length; i++) {
            mframe[i] = 0;
        }

        mFrameObj = new GameObject[Const_JumboWinSlot.MAX_CHECKPRIZECOUNT];
        for (int i = 0; i < mFrameObj.Length; i++) {
            mFrameObj[i] = mUI.FindChild("Panel_JumboWinSlot/FrameList/Frame_" + i).gameObject;
            mFrameObj[i].SetActive(false);
        }

        mIsLineWithWild = new bool[mPrizeCheckLine.Length];
        for (int i = 0; i < mIsLineWithWild.Length; i++) {
            mIsLineWithWild[i] = false;
        }

        mBigWinObj = mUI.FindChild("Panel_JumboWinSlot/FrameList/BigWin").gameObject;
        mBigWinSprite = mUI.FindChild("Panel_JumboWinSlot/FrameList/BigWin/Sprite").GetComponent<UISprite>();
        // The win counter component is added at runtime to the GetMoney child and starts hidden.
        mBigWinNum = mBigWinObj.transform.Find("GetMoney").gameObject.AddComponent<OUINum>();
        mBigWinNum.Init("Get gold", eNumKind.HIDE);
        mBigWinObj.SetActive(false);

        mGetFreeGameObj = mUI.FindChild("Panel_JumboWinSlot/FrameList/FreeGame").gameObject;
        // 965 is the off-screen rest position; FreeGameEffect and EndFreeGameEffect tween the
        // banner to y -35 and put it back here afterwards.
        mGetFreeGameObj.transform.localPosition = new Vector3(0, 965);
        mFreeGameTimeObj = mGetFreeGameObj.transform.Find("GetFreeGame").gameObject;
        mFreeGameTimeObj.SetActive(false);
        mFreeGameOverObj = mGetFreeGameObj.transform.Find("GetMoney").gameObject;
        mTotalCoin = mFreeGameOverObj.transform.Find("Money").gameObject.AddComponent<OUINum>();
        mTotalTime = mFreeGameOverObj.transform.Find("Time").gameObject.AddComponent<OUINum>();

        mTotalCoin.Init("", eNumKind.HIDE);
        mTotalTime.Init("", eNumKind.HIDE);
        mFreeGameOverObj.SetActive(false);

        mGetFreeGameObj.SetActive(false);

        mFreeGameCountObj = mUI.FindChild("Panel_JumboWinSlot/FrameList/FreeGameCount").gameObject;
        mFreeGameCountLabel = mUI.FindChild("Panel_JumboWinSlot/FrameList/FreeGameCount").gameObject.GetComponent<UILabel>();
        mFreeGameCountObj.SetActive(false);
        mLCObj = mUI.FindChild("Panel_JumboWinSlot/FrameList/LC").gameObject;
        mLCObj.SetActive(false);

        mFreeGameCheck = new JumboFreeGame();
        mLottoryData = new SlotLottoryData();

        mBGObj = new GameObject[2];
        for (int i = 0; i < mBGObj.Length; i++) {
            mBGObj[i] = mUI.FindChild("Panel_JumboWinSlot/InfoContainer/SlotInfo/Background" + (i + 1)).gameObject;
        }
        // Background1 is the normal-mode art and Background2 the free-game art, which starts
        // hidden.
        mBGObj[1].SetActive(false);
        mAlphaObj = mUI.FindChild("Panel_JumboWinSlot/FrameList/Alpha").gameObject;
        mAlphaObj.transform.localPosition = Vector3.zero;
        mAlphaObj.SetActive(false);
        mBouusCount = 0;

        mGetMoneyLabel = mUI.FindChild("Panel_JumboWinSlot/FrameList/GetMoney").GetComponent<UILabel>();
        mGetMoneyLabel.text = "";

        mBGSprite = mUI.FindChild("Panel_JumboWinSlot/BaseList/BarBG").GetComponent<UISprite>();

        // Slot order does not follow the object names: slot 0 is Ani1 and slot 1 is Ani0, and the
        // slot numbers are what SetPrizeAnimation and SetScaterAnimation use.
        mBaseAniSprite = new UISprite[3];
        mBaseAniSprite[0] = mUI.FindChild("Panel_JumboWinSlot/FrameList/Ani1").GetComponent<UISprite>();
        mBaseAniSprite[1] = mUI.FindChild("Panel_JumboWinSlot/FrameList/Ani0").GetComponent<UISprite>();
        mBaseAniSprite[2] = mUI.FindChild("Panel_JumboWinSlot/FrameList/Ani2").GetComponent<UISprite>();

        mAniSprite = new UISprite[Const_JumboWinSlot.MAX_CHECKPRIZECOUNT];
        mSpriteAni = new UISpriteAnimation[Const_JumboWinSlot.MAX_CHECKPRIZECOUNT];
        mSpriteAniObj = new GameObject[Const_JumboWinSlot.MAX_CHECKPRIZECOUNT];
        mAniBG = new UISprite[Const_JumboWinSlot.MAX_CHECKPRIZECOUNT];
        mAniNameObj = new GameObject[Const_JumboWinSlot.MAX_CHECKPRIZECOUNT];
        for (int i = 0; i < mAniSprite.Length; i++) {
            mAniSprite[i] = mUI.FindChild("Panel_JumboWinSlot/FrameList/Animation/Ani" + i).GetComponent<UISprite>();
            mSpriteAni[i] = mUI.FindChild("Panel_JumboWinSlot/FrameList/Animation/Ani" + i).GetComponent<UISpriteAnimation>();
            mSpriteAniObj[i] = mUI.FindChild("Panel_JumboWinSlot/FrameList/Animation/Ani" + i).gameObject;
            mAniBG[i] = mSpriteAniObj[i].transform.Find("BG").GetComponent<UISprite>();
            mAniNameObj[i] = mSpriteAniObj[i].transform.Find("Name").gameObject;
            mSpriteAniObj[i].SetActive(false);
        }

        mDoubleEffect = mUI.FindChild("Panel_JumboWinSlot/FrameList/F02").gameObject;
        mDoubleAni = mUI.FindChild("Panel_JumboWinSlot/FrameList/F02").GetComponent<Animation>();

        mSaveData = new FreeGameSaveData();
        // Clip loading runs as a coroutine, so IsInitFinish stays false until both bundles have
        // loaded.
        StartCoroutine(InitSlot()); //初始
    }

    protected override void Init() {  //初始
    }

    /// <summary>
    /// Loads the background-music bundle and then the effects bundle one after the other, and only
    /// then marks setup finished.
    /// </summary>
    private IEnumerator InitSlot() {
        yield return StartCoroutine(LoadAllAudio("Aud_BackGround"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));

        IsInitFinish = true;
    }

    private void CloseAni() {
        for (int i = 0; i < mAniSprite.Length; i++) {
            mSpriteAniObj[i].SetActive(false);
        }
    }

    /// <summary>
    /// Reel-stop cue for the free-game tease: 0 shows the LC object, plays the expect sound and
    /// stops background music, 1 hides LC; in both cases ShowScater then highlights the chips
    /// already found, with the same kind.
    /// </summary>
    public void FreeGameExpect(int iIndex) {
        switch (iIndex) {
            case 0:
                mLCObj.SetActive(true);
                DoPlaySound(eJumboWinSound.EXPECT);
                DoPlayMusic(eJumboWinSound.NONE);
                break;
            case 1:
                mLCObj.SetActive(false);
                break;
        }
        ShowScater(iIndex);
    }

    /// <summary>
    /// Restarts the track matching mNowGameStatus after the delay, so it follows the mode at the
    /// moment the wait ends.
    /// </summary>
    private IEnumerator RePlayMusic(float iWaitTime) {
        yield return new WaitForSeconds(iWaitTime);

        if (mNowGameStatus == eGameStauts.normal) {
            DoPlayMusic(eJumboWinSound.NORMALGAMEMUSIC);
        } else {
            DoPlayMusic(eJumboWinSound.FREEGAMEMUSIC);
        }
    }

    /// <summary>
    /// Marks a middle reel as allowed to settle; IDs 0 and 5 are ignored, and reel 0 is already
    /// flagged by Rcv_Stopdown or TestCover when stopping starts.
    /// </summary>
    public void SetBarStop(int iBarID) {
        if (iBarID == 0 || iBarID == 5) {
            return;
        } else {
            mIsBarStop[iBarID] = true;
        }
    }

    public void BarStop(int iBarID) {
    }

    /// <summary>
    /// Kind 0 places the wild highlight on the recorded wild cell of line iIndex and plays F02_A,
    /// doing nothing when the line has no recorded wild; any other kind hides it and stops the
    /// animation. The cell is found through the line, because mLineWildIndex holds a position along
    /// it, not a cell number.
    /// </summary>
    private void SetDoubleEffect(int iKind, int iIndex) {
        if (iKind == 0) {
            if (mLineWildIndex[iIndex] == Const_JumboWinSlot.WILDCHECK) {
                return;
            } else {
                mDoubleEffect.SetActive(true);

                int k = mPrizeCheckLine[iIndex][mLineWildIndex[iIndex]];
                mDoubleEffect.transform.localPosition = new Vector3(mDoubleEffectPositionX[k / 3], mDoubleEffectPositionY[k % 3]);
                mDoubleAni.Play("F02_A");
            }
        } else {
            mDoubleEffect.SetActive(false);
            mDoubleAni.Stop();
        }
    }

    /// <summary>
    /// Starts a looping five-frames-per-second animation on the first mframe[iIndex] cells of line
    /// iIndex, with iKind choosing the atlas template and frame prefix; cells holding codes 12 or
    /// 255, which CheckPrizeLine counts as wild, keep their normal look.
    /// </summary>
    private void SetPrizeAnimation(int iKind, int iIndex) {
        for (int i = 0; i < mframe[iIndex]; i++) {
            int j = mPrizeCheckLine[iIndex][i];
            if (mStopPrizeList[j] != 12 && mStopPrizeList[j] != 255) {
                mSpriteAniObj[j].SetActive(true);
                mAniNameObj[j].SetActive(false);
                mAniSprite[j].atlas = mBaseAniSprite[iKind].atlas;
                mAniSprite[j].spriteName = mAniSpriteName[iKind] + "1";
                mSpriteAni[j].framesPerSecond = 5;
                mSpriteAni[j].namePrefix = mAniSpriteName[iKind];
                mSpriteAni[j].loop = true;
                mSpriteAni[j].ResetToBeginning();
                mSpriteAni[j].Play();
                mAniBG[j].spriteName = "BoxB";
            }
        }
    }

    /// <summary>
    /// Runs the s-prefixed loop with its name label and BoxA background on each cell stored in
    /// mChipIndex; 0 entries are empty slots and are skipped.
    /// </summary>
    private void SetScaterAnimation() {
        for (int i = 0; i < mFreeGameCheck.mChipIndex.Length; i++) {
            int j = mFreeGameCheck.mChipIndex[i];
            if (j != 0) {
                mSpriteAniObj[j].SetActive(true);
                mAniNameObj[j].SetActive(true);
                mAniSprite[j].atlas = mBaseAniSprite[0].atlas;
                mAniSprite[j].spriteName = "s1";
                mSpriteAni[j].framesPerSecond = 5;
                mSpriteAni[j].namePrefix = "s";
                mSpriteAni[j].loop = true;
                mSpriteAni[j].ResetToBeginning();
                mSpriteAni[j].Play();
                mAniBG[j].spriteName = "BoxA";
            }
        }
    }
    
    /// <summary>
    /// Tells each reel in turn to settle on its result, waiting iWaitTime between reels; the
    /// default 0.1 s staggers them, while 0 (quick stop) waits 0.3 s first and then releases all
    /// reels, each zero wait still taking a frame.
    /// </summary>
    private IEnumerator WheelStop(float iWaitTime = 0.1f) {
        if (iWaitTime == 0) {
            yield return new WaitForSeconds(0.3f);
        }

        for (int i = 0; i < mFreeBarNumbers; i++) {
            mScrollBar[i].TurnStage = OUIJumboWinBar.eSlotRunStage.eGetResult;
            yield return new WaitForSeconds(iWaitTime);
        }
    }

    //顯示獎金線
    private IEnumerator ShowPrizeLineFreeGame() {
        // Shows the spin that triggered the free game: frames the chip cells, animates them unless
        // the auto-stop settings ask for quick stop, and pays the chip prize at the current stake.
        // When the server has just switched to free game, the board and that money go into
        // mSaveData so normal mode can be restored later and the free-game win measured against
        // it.
        for (int i = 0; i < mFreeGameCheck.mChipIndex.Length; i++) {
            if (mFreeGameCheck.mChipIndex[i] != 0 && mFreeGameCheck.mIsHaveChip[i]) {
                mFrameObj[mFreeGameCheck.mChipIndex[i]].SetActive(true);
            }
        }
        if(mSlotAutoStop.QuickStop == false) 
            SetScaterAnimation();
        // The count is fixed at 3 rather than taken from mIsHaveChip, so this is always the
        // three-chip prize.
        int Money = CalcuPrize(1, 13, 3, mBetMultiple, mNowGameStatus);
        SetGetPrize(Money, eShowGetMoney.jump);
        if (mGetGameStatus == eGameStauts.freegame && mNowGameStatus == eGameStauts.normal) {
            for (int i = 0; i < mSaveData.SaveIndex.Length; i++) {
                mSaveData.SaveIndex[i] = mBarStopIndex[i];
            }
            mSaveData.SaveGetMoney = Money;

            // Shifts the four-entry Cycle history one place toward the end, puts the current round
            // number plus one in slot 1 and clears slot 0: {7, 3, 2, 1} becomes {0, 8, 3, 2}.
            mLottoryData.Cycle[mLottoryData.Cycle.Length - 1] = mLottoryData.Cycle[mLottoryData.Cycle.Length - 2];
            mLottoryData.Cycle[mLottoryData.Cycle.Length - 2] = mLottoryData.Cycle[mLottoryData.Cycle.Length - 3];
            mLottoryData.Cycle[mLottoryData.Cycle.Length - 3] = mLottoryData.Cycle[0] + 1;
            mLottoryData.Cycle[0] = 0;

        }
        // Highlights stay for 5 s before frames and animations are cleared; FreeGameEffect waits
        // for the whole coroutine.
        yield return new WaitForSeconds(5f);
        for (int i = 0; i < mFrameObj.Length; i++) {
            mFrameObj[i].SetActive(false);
        }
        CloseAni();
    }

    #region 試玩改為回復之前狀態的獲勝金額
    
    /// <summary>
    /// Rebuilds the normal-mode grid from the saved stop indices the same way SetPrizeKind case 1
    /// does, then adds every line's money and the chip prize to SaveGetMoney. DoInto calls it when
    /// the player rejoins during a free game, so the opening win can be subtracted from the running
    /// total.
    /// </summary>
    private void DoGetSaveMoney() {
        int k = 0;
        for (int i = 0; i < 5; i++) {    // 取得滾輪可見圖示
            for (int h = Const_JumboWinSlot.MAX_PRIZEICON - 1; h >= 0; h--) {  // 每個滾軸只有三個可見， h < 3 ， h 控制顯示圖示數量
                //判斷BarStopIndex - h是否為0，是的話代表此滾軸停在最上方，所以要減去1個Wheel.Count，變成一組WheelCount 如： （0，1，2，3，4） + (0+5)
                if (mSaveData.SaveIndex[i] - h < 0) {
                    // Wrap for a stop near the top of the strip: with a 20-long strip and a saved
                    // index of 1, h = 2 gives -1 and reads position 19, then h = 1 and h = 0 read
                    // positions 0 and 1.
                    mStopPrizeList[k] = mScrollBar[i].ScrollIndex[mSaveData.SaveIndex[i] - h + mScrollBar[i].ScrollIndex.Length];
                } else {
                    mStopPrizeList[k] = mScrollBar[i].ScrollIndex[mSaveData.SaveIndex[i] - h];
                }

                // Chips are looked for only on reels 1 to 3 and stored at slot reel - 1; a reel
                // showing more than one chip keeps the last cell visited.
                if (i >= 1 && i <= 3) {
                    if (mStopPrizeList[k] == 13 || mStopPrizeList[k] == 200) {
                        mFreeGameCheck.mIsHaveChip[i - 1] = true;
                        mFreeGameCheck.mChipIndex[i - 1] = k;
                    }
                }
                k++;
            }          
        }

        if (CheckPrizeLine()) {
            for (int i = 0; i < mLineMoney.Length; i++) {
                mSaveData.SaveGetMoney += mLineMoney[i];
            }

            mSaveData.SaveGetMoney += ChipLanPrize(eGameStauts.normal, mBetMultiple);
        }
    }

    /// <summary>
    /// Stage 1 turns the reels back to the saved pre-free-game positions and clears the round
    /// state; stage 2, run after the end screen, reads that board from the normal strips and
    /// replays its result with the recover flag so FinishRound only ends the stage, then drops the
    /// saved data. Both stages draw a new token, which stops any display loop still running.
    /// </summary>
    private void DoReCoverBalance(byte iStage) {
        switch (iStage) {
            case 1:
                int saveindex = 0;
                for (int i = 0; i < mSaveData.SaveIndex.Length; i++) {
                    mBarStopIndex[i] = mSaveData.SaveIndex[i];

                    // ReCoverWheel receives the saved index plus 2, wrapped to the strip length:
                    // 19 on a 20-long strip gives 21 - 20 = 1.
                    saveindex = mSaveData.SaveIndex[i] + 2;

                    if (saveindex >= mScrollBar[i].ScrollIndex.Length) {
                        saveindex -= mScrollBar[i].ScrollIndex.Length;
                    }

                    mScrollBar[i].ReCoverWheel(saveindex);
                }

                DoReset();
                mRandomNum = Random.Range(0, 999999);
                break;
            case 2:
                DoReset();
                // Reads the normal strips at mBarStopIndex, which stage 1 set from SaveIndex;
                // DoReset just before has cleared the line arrays and the chip record.
                SetPrizeKind(1, 5);
                mRandomNum = Random.Range(0, 999999);
                Debug.Log("回復到進入FreeGame前的狀態之後， 開始結算");
                if (CheckPrizeLine()) {
                    StartCoroutine(ShowPrizeLine(eGameStauts.normal, 0, mRandomNum, mBetMultiple, eShowPrize.Noraml, true));
                } else {
                    StartCoroutine(FinishRound(true));
                }
                // A fresh save object resets SaveGetMoney, so SetGetPrize no longer subtracts the
                // finished free game's opening win.
                mSaveData = new FreeGameSaveData();
                break;
        }
    }
    #endregion 試玩改為回復之前狀態的獲勝金額

    /// <summary>
    /// Runs only from Stop once CheckCanBalance confirms no reel is still turning (which itself
    /// sets Goal), then moves to Balance. A free-game trigger takes priority over line display;
    /// otherwise a win starts ShowPrizeLine with the current token and a loss goes straight to
    /// FinishRound.
    /// </summary>
    public override void DoBalance() {
        if (mStage == eGameStage.Stop && CheckCanBalance()) {
            mStage = eGameStage.Balance;
        } else {
            return;
        }

        Debug.Log("進入DoBalance()之後， 開始結算");
        //檢查是否有觸發 BONUS game
        if (CheckIsBonus()) {
            GameInfo.CoroutineMgr.StartCoroutine(FreeGameEffect());
            return;
        } else {
            if (CheckPrizeLine()) {
                StartCoroutine(ShowPrizeLine(mNowGameStatus, 0, mRandomNum, mBetMultiple));
            } else {
                StartCoroutine(FinishRound());
            }
        }
    }

    /// <summary>
    /// Scans each pay line from its first reel and counts how far its symbol runs, with codes 12
    /// and 255 filling in for the line's symbol. A run of 3 to 5, or of 2 when the code is 9 or
    /// more, marks the line as won and stores symbol, run length and money. Returns true when any
    /// line won or the chip prize is above zero. It never sets mIsLine back to false, so DoReset
    /// must run before each evaluation.
    /// </summary>
    private bool CheckPrizeLine() {
        bool mIsWin = false;
        int mPrize = 0;
        int mCount = 1;
        int wildNum = 0;
        bool isHaveWild = false;
        bool isHaveWild2 = false;

        for (int i = 0; i < mPrizeCheckLine.Length; i++) {
            #region Check11,9,10 Condition
            // When the first cell is 12 or 255, the line's symbol is replaced below by the first
            // later cell holding a different code that is not 13 or 200.
            mPrize = mStopPrizeList[mPrizeCheckLine[i][0]];
            wildNum = 0;
            isHaveWild = false;
            isHaveWild2 = false;

            if (mPrize == 12 || mPrize == 255) {
                wildNum++;
                isHaveWild = true;
                mLineWildIndex[i] = 0;
            }
            mCount = 1;
            // Trace for 5, 5, 12, 5, 3: j = 1 matches (count 2), j = 2 is a wild (count 3, wild
            // position 2), j = 3 matches (count 4), and at j = 4 the 3 neither matches nor is
            // wild, so j >= count ends the scan with count 4.
            for (int j = 1; j < 5; j++) {
                int m = mStopPrizeList[mPrizeCheckLine[i][j]];
                // Trace for 12, 12, 7, 7, 4: the second 12 raises wildNum and count to 2, the
                // first 7 becomes the line's symbol with count 3, the next 7 gives 4, and the 4
                // ends the run.
                if (mPrize == 12 || mPrize == 255) {
                    if (m != mPrize) {
                        if (m != 13 && m != 200) {
                            mPrize = m;
                            mCount++;
                            continue;
                        }
                    } else {
                        wildNum++;
                    }
                }

                if (mPrize == m) {
                    mCount++;
                } else if (mPrize != m) {
                    if (m == 12 || m == 255) {
                        mCount++;
                        isHaveWild2 = true;
                        // Only the first wild after a normal first symbol is recorded; a line that
                        // starts with a wild keeps position 0.
                        if (isHaveWild == false && mLineWildIndex[i] == Const_JumboWinSlot.WILDCHECK) {
                            mLineWildIndex[i] = (byte)j;
                        }
                    }
                }

                // Count equals j + 1 while the run is unbroken, so j >= count means the current
                // cell failed to match.
                if (j >= mCount) {
                    break;
                }
            }

            //5連線
            if (mCount >= 5) {
                //連線中出現過怪物，則取怪物的連線是否只小於等於5
                if (isHaveWild && wildNum >= 2) {
                    // With two or more wilds leading the line, the wild-only run is priced against
                    // the substituted run, both at stake multiple 1: for 12, 12, 7, 7, 4 it weighs
                    // two of code 12 against four of code 7 and keeps whichever pays more.
                    int mWildMoney = CalcuPrize(2, 12, wildNum, 1, eGameStauts.normal);
                    int mNomalMoney = CalcuPrize(2, mPrize, mCount, 1, eGameStauts.normal);
                    
                    Debug.Log("Wild Prize = " + mWildMoney);
                    Debug.Log("變圖後獎金 = " + mNomalMoney);
                    if (mWildMoney > mNomalMoney) {
                        mPrize = 12;
                        mCount = wildNum;
                    }
                }
                mIsLine[i] = true;
                mLinePrize[i] = mPrize;
                mframe[i] = mCount;
                Debug.Log("第" + (i + 1) + "線的判斷，總共有" + mCount + "相同的");
                mIsWin = true;
            }

            //3到4連線
            if ((mCount > 2) && (mCount < 5)) {
                // Same wild-only comparison as for a five-cell run.
                if (isHaveWild && wildNum >= 2) {
                    int mWildMoney = CalcuPrize(2, 12, wildNum, 1, eGameStauts.normal);
                    int mNomalMoney = CalcuPrize(2, mPrize, mCount, 1, eGameStauts.normal);

                    Debug.Log("Wild Prize = " + mWildMoney);
                    Debug.Log("變圖後獎金 = " + mNomalMoney);
                    if (mWildMoney > mNomalMoney) {
                        mPrize = 12;
                        mCount = wildNum;
                    }
                }
                mIsLine[i] = true;
                mLinePrize[i] = mPrize;
                mframe[i] = mCount;
                mIsWin = true;
                Debug.Log("第" + (i + 1) + "線的判斷，總共有" + mCount + "相同的");
            }

            //2連線 需為9號以上的圖示
            if ((mCount == 2) && mPrize >= 9) {
                // Two-cell runs pay only for codes 9 and up, and the wild-only comparison is not
                // made for them.
                mIsLine[i] = true;
                mLinePrize[i] = mPrize;
                mframe[i] = mCount;
                mIsWin = true;
                Debug.Log("第" + (i+1) + "線的判斷，總共有" + mCount + "相同的");
            }

            // A won line counts as wild-assisted if it began with a wild or picked one up later;
            // such lines are priced with iWildBonus 2, others with 1, both at the current stake
            // and game mode.
            if (mIsLine[i]) {
                if (wildNum > 0) {
                    mIsLineWithWild[i] = true;
                } else if (isHaveWild2) {
                    mIsLineWithWild[i] = true;
                } else {
                    mIsLineWithWild[i] = false;
                }

                if (mIsLineWithWild[i]) {
                    mLineMoney[i] = CalcuPrize(2, mPrize, mCount, mBetMultiple, NowGameStatus);
                } else {
                    mLineMoney[i] = CalcuPrize(1, mPrize, mCount, mBetMultiple, NowGameStatus);
                }
            }
            #endregion
        }

        // Turns the alternate codes 200 and 255 into 13 and 12, so ShowPrizeLine's checks for 11
        // and 10 see one value per symbol.
        for(int i = 0;i < mLinePrize.Length; i++) {
            if (mLinePrize[i] == 200) {
                mLinePrize[i] = 13;
            } else if (mLinePrize[i] == 255) {
                mLinePrize[i] = 12;
            }
        }
       
        // The chip prize is checked at multiple 1 only to see whether any chip pays; it is not
        // added to mLineMoney.
        if (ChipLanPrize(eGameStauts.normal, 1) > 0) {
            mIsWin = true;
        }
        return mIsWin;
    }

    /// <summary>
    /// Runs when a free game is triggered: an optional big-prize show, the trigger sound and bonus
    /// count, the chip display, then a darkened screen with the banner tweened from y 965 to -35,
    /// free-game music, background swap and reel strip swap. It ends by showing the remaining
    /// free-spin counter, loading mBonusTime from the server count and starting FinishRound.
    /// </summary>
    private IEnumerator FreeGameEffect() {
        if (CheckIsBigPrize()) {
            yield return GameInfo.CoroutineMgr.StartCoroutine(ShowBigPrize());
            if (!IsAuto) {
                yield return new WaitForSeconds(3.0f);
            }
        }

        DoPlaySound(eJumboWinSound.FREEGAMEGET);
        // Kind 1 counts this trigger toward the auto-stop bonus limit.
        DoAutoStopInfo(1);
        yield return GameInfo.CoroutineMgr.StartCoroutine(ShowPrizeLineFreeGame());

        mAlphaObj.SetActive(true);
        yield return new WaitForSeconds(0.75f);
        mGetFreeGameObj.SetActive(true);
        TweenPosition.Begin(mGetFreeGameObj, 0.5f, new Vector3(0, -35));
        yield return new WaitForSeconds(0.5f);
        DoPlayMusic(eJumboWinSound.FREEGAMEMUSIC);
 
        yield return new WaitForSeconds(0.1f);
        mFreeGameTimeObj.SetActive(true);
        mBGObj[0].SetActive(false);
        mBGObj[1].SetActive(true);
        mBGSprite.spriteName = mBGName[1];
        yield return new WaitForSeconds(2f);
        // ModeChange comes after the banner has been up for 2 s, so the reels switch strips behind
        // it.
        ModeChange();
        mGetFreeGameObj.transform.localPosition = new Vector3(0, 965);
        mGetFreeGameObj.SetActive(false);

        mFreeGameTimeObj.SetActive(false);
        mAlphaObj.SetActive(false);
        mFreeGameCountObj.SetActive(true);
        UpdataFreeGameCount(mLottoryData.FreeGamecount);

        mBonusTime = mLottoryData.FreeGamecount;

        StartCoroutine(FinishRound());
        Debug.Log("FreeGame");
    }

    /// <summary>
    /// End-of-free-game screen: after the banner slides in, the free-spin count and the free-game
    /// win count up, and after 6 s DoReCoverBalance(1) restores the pre-free-game reels behind the
    /// darkened screen before ModeChange swaps the strips back.
    /// </summary>
    private IEnumerator EndFreeGameEffect() {
        yield return new WaitForSeconds(1.5f);
        mGetFreeGameObj.SetActive(true);
        TweenPosition.Begin(mGetFreeGameObj, 0.5f, new Vector3(0, -35));
        DoPlayMusic(eJumboWinSound.NONE);
        yield return new WaitForSeconds(1.5f);

        DoPlaySound(eJumboWinSound.FREEGAME_END);
        mFreeGameOverObj.SetActive(true);
        mTotalTime.Value = 0;
        mTotalCoin.Value = 0;
        yield return new WaitForSeconds(0.5f);
        mTotalTime.NumJumper(0, mBouusCount, 1.5f);
        // The coin total excludes the triggering spin's win kept in SaveData.
        mTotalCoin.NumJumper(0, mLottoryData.TotalWinMoney - SaveData.SaveGetMoney, 2f);

        yield return new WaitForSeconds(6f);

        mAlphaObj.SetActive(true);
        DoReCoverBalance(1);
        mBGObj[0].SetActive(true);
        mBGObj[1].SetActive(false);
        mBGSprite.spriteName = mBGName[0];
        yield return new WaitForSeconds(2f);
        ModeChange();
        mBouusCount = 0;

        mGetFreeGameObj.transform.localPosition = new Vector3(0, 965);
        mGetFreeGameObj.SetActive(false);
        mFreeGameOverObj.SetActive(false);
        mFreeGameCountObj.SetActive(false);
    }

    /// <summary>
    /// Calls ChangeMode on five reels; FreeGameEffect and EndFreeGameEffect each call it once, on
    /// entering and on leaving a free game.
    /// </summary>
    private void ModeChange() {
        for (int i = 0; i < 5; i++) {
            mScrollBar[i].ChangeMode();
        }
    }

    /// <summary>
    /// Plays the big-win overlay: the level from the win-to-stake ratio picks the sound, the
    /// count-up time and the coin effect, and the auto-start delay is set to cover the show plus 2
    /// s. The overlay stays for BASE_SHOWBIGPRIZETIME plus the count-up time, while Update swaps
    /// the title sprite.
    /// </summary>
    private IEnumerator ShowBigPrize() {
        DoPlayMusic(eJumboWinSound.NONE);

        // Ratio of the total win to the stake at the current multiple: 3000 won on a stake of 100
        // gives 30.
        float aRate = (float)mLottoryData.TotalWinMoney / BetCoin[mBetMultiple - 1];
        mBigWinNum.Value = 0;
        mAlphaObj.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        mBigWinObj.SetActive(true);

        mBigWinSprite.spriteName = mBigWinString[0];
        mBigPrizeAddTime = 0;
        int mLevel = BigPrizeLevel(aRate);
        if (mLevel != 4) {
            DoPlaySound(eJumboWinSound.SPECIAL_TOTAL);
        } else {
            DoPlaySound(eJumboWinSound.SPECIAL_SUPERMEGAWIN);
        }

        mBigWinNum.NumJumper(0, mLottoryData.TotalWinMoney, Const_JumboWinSlot.BigPrizeMoneyTime[mLevel]);

        mBigPrizeAddTime += Const_JumboWinSlot.BigPrizeMoneyTime[mLevel];

        mIsShowBigPrize = true;
        SetAutoDelayTime(Const_JumboWinSlot.BASE_SHOWBIGPRIZETIME + mBigPrizeAddTime + 2f);
        if(mLevel == 4) {
            DoEffect("Effect_Coin2", Const_JumboWinSlot.BASE_SHOWBIGPRIZETIME, 0);
        } else {
            DoEffect("Effect_Coin", Const_JumboWinSlot.BASE_SHOWBIGPRIZETIME, 1);
        }
        yield return new WaitForSeconds(Const_JumboWinSlot.BASE_SHOWBIGPRIZETIME + mBigPrizeAddTime);
        mIsShowBigPrize = false;

        mAlphaObj.SetActive(false);
        mBigWinObj.SetActive(false);
    }

    /// <summary>
    /// Maps the ratio into bands of BIGPRIZESPLITE: from [0] up to [1] gives 1, from [1] up to [2]
    /// gives 2, from [2] up to [3] gives 3, and [3] or above gives 4; below [0] it stays 0. The
    /// result indexes BigPrizeMoneyTime, and only 4 picks the SuperMegaWin sound and the game's own
    /// coin effect.
    /// </summary>
    private int BigPrizeLevel(float iRate) {
        int mResult = 0;

        if (iRate >= Const_JumboWinSlot.BIGPRIZESPLITE[0] && iRate < Const_JumboWinSlot.BIGPRIZESPLITE[1]) {
            mResult = 1;
        } else if (iRate >= Const_JumboWinSlot.BIGPRIZESPLITE[1] && iRate < Const_JumboWinSlot.BIGPRIZESPLITE[2]) {
            mResult = 2;
        } else if (iRate >= Const_JumboWinSlot.BIGPRIZESPLITE[2] && iRate < Const_JumboWinSlot.BIGPRIZESPLITE[3]) {
            mResult = 3;
        } else if (iRate >= Const_JumboWinSlot.BIGPRIZESPLITE[3]) {
            mResult = 4;
        }

        return mResult;
    }

    /// <summary>
    /// Ends the round. With iIsReCover it only stores the cycle, sets End and restarts normal
    /// music. If the server has left free game it plays the end screen and the final win, then
    /// DoReCoverBalance(2) replays the restored board, and that replay's FinishRound(true) sets
    /// End. Otherwise it shows a big prize if due, updates the top bar, adopts the server's mode
    /// and sets End.
    /// </summary>
    private IEnumerator FinishRound(bool iIsReCover = false) {
        // The current round number goes into Cycle[0] before any branch, including recovery.
        mLottoryData.Cycle[0] = mLottoryData.NowCycle;

        if (iIsReCover) {
            mStage = eGameStage.End;
            DoPlayMusic(eJumboWinSound.NORMALGAMEMUSIC);
            yield break;
        }
        UpdataFreeGameCount(mLottoryData.FreeGamecount);

        // Cleared so ShowScater no longer treats the board as a near-trigger.
        mFreeGameCheck.mIsReadyFreeGame = false;

        if (CheckIsBonusOver()) {
            mIsFinishBonus = true;
            // The mode switches back before the end effects, so SetGetPrize and music calls inside
            // them act as normal mode.
            mNowGameStatus = mGetGameStatus;
            yield return GameInfo.CoroutineMgr.StartCoroutine(EndFreeGameEffect());
            yield return new WaitForSeconds(1.5f);
            UI.SlotBar.SetWinMoney(SaveData.SaveGetMoney, mLottoryData.TotalWinMoney);
            if (CheckIsBigPrize()) {
                yield return GameInfo.CoroutineMgr.StartCoroutine(ShowBigPrize());
            } else {
                mAlphaObj.SetActive(false);
                SetAutoDelayTime(5f);
            }
            DoReCoverBalance(2);
            Const_JumboWinSlot.SetTopBarMoney(mLottoryData.Coin);
            mIsFinishBonus = false;
            yield break;
        } else {
            if (CheckIsBigPrize()) {
                yield return GameInfo.CoroutineMgr.StartCoroutine(ShowBigPrize());
                GameInfo.CoroutineMgr.StartCoroutine(RePlayMusic(0f));
                if (!IsAuto) {
                    yield return new WaitForSeconds(3.0f);
                }
            } else {
                // With no big prize the next auto spin waits 1 s; after a free game it waits 5 s.
                SetAutoDelayTime(1f);
            }
        }

        Const_JumboWinSlot.SetTopBarMoney(mLottoryData.Coin);
        // Adopting the server's mode only here keeps CheckIsBigPrize, CheckIsBonus and the display
        // based on the mode this spin was played in until the round ends.
        mNowGameStatus = mGetGameStatus;

        mStage = eGameStage.End;
    }

    /// <summary>
    /// Writes the label only while the counter is visible, so calls in normal mode change nothing.
    /// </summary>
    private void UpdataFreeGameCount(int iCount) {
        if (mFreeGameCountObj.activeSelf) {
            mFreeGameCountLabel.text = string.Format("FREEGAME 剩餘 {0} 次", iCount);
        }
    }

    /// <summary>
    /// Counts the chip flags and prices that count as code 13 with wild multiplier 1; no chips
    /// gives 0 because CalcuPrize skips a count of 0, and two chips price mOddList[12][1].
    /// </summary>
    private int ChipLanPrize(eGameStauts iGameStauts, byte iBetMultiple = 1) {
        int mIsHasChip = 0;
        for (int i = 0; i < mFreeGameCheck.mIsHaveChip.Length; i++) {
            if (mFreeGameCheck.mIsHaveChip[i]) {
                mIsHasChip++;
            }
        }
        mIsHasChip = CalcuPrize(1, 13, mIsHasChip, iBetMultiple, iGameStauts);
        return mIsHasChip;
    }

    //顯示獎金線
    private IEnumerator ShowPrizeLine(eGameStauts iGameStauts, int vIndex, int vCheckNum, byte iBetMultiple, eShowPrize iShowPrize = eShowPrize.Noraml ,bool mIsReCover = false) {
        // Display loop for a winning board. In auto mode it lights every won line and the chips at
        // once, shows the total, starts FinishRound and clears after 1 s. Otherwise the first
        // (Normal) call shows the same summary and starts FinishRound after 0.5 s, then each call
        // shows line vIndex alone for 1.5 s and starts a call for the next line, wrapping to 0
        // with Replay. It is only started after CheckPrizeLine reported a win, and the chain ends
        // when mRandomNum no longer equals vCheckNum.
        int m;

        if(mIsAuto) {
            int mTotalMoney = 0;
            for (int i = 0; i < mIsLine.Length; i++) {
                if (mIsLine[i]) {
                    mLineOBj[i].SetActive(true);
                    mTotalMoney = mTotalMoney + (int)mLineMoney[i];
                }
            }

            int l = ChipLanPrize(iGameStauts, iBetMultiple);
            mTotalMoney += l;
            Debug.Log("Total Get = " + mTotalMoney);
            SetGetPrize(mTotalMoney, eShowGetMoney.none);

            if(l > 0) {
                for (int i = 0; i < mFreeGameCheck.mChipIndex.Length; i++) {
                    if (mFreeGameCheck.mChipIndex[i] != 0 && mFreeGameCheck.mIsHaveChip[i]) {
                        mFrameObj[mFreeGameCheck.mChipIndex[i]].SetActive(true);
                    }
                }
            }

            // FinishRound starts before the highlights are cleared, so the round can end and auto
            // play continue while lines are still lit.
            StartCoroutine(FinishRound(mIsReCover));
            if (!mIsReCover) {
                DoPlaySound(eJumboWinSound.LINE);
            }
            yield return new WaitForSeconds(1f);
            for (int i = 0; i < mIsLine.Length; i++) {
                mLineOBj[i].SetActive(false);
            }

            for (int i = 0; i < mFrameObj.Length; i++) {
                mFrameObj[i].SetActive(false);
            }

            yield break;
        } else {
            if (iShowPrize == eShowPrize.Noraml) {
                int mTotalMoney = 0;

                for (int i = 0; i < mIsLine.Length; i++) {
                    if (mIsLine[i]) {
                        mLineOBj[i].SetActive(true);
                        mTotalMoney = mTotalMoney + (int)mLineMoney[i];
                    }
                }

                int l = ChipLanPrize(iGameStauts, iBetMultiple);
                mTotalMoney += l;
                Debug.Log("Total Get = " + mTotalMoney);
                SetGetPrize(mTotalMoney, eShowGetMoney.jump);

                if (ChipLanPrize(iGameStauts, 1) > 0) {
                    for (int i = 0; i < mFreeGameCheck.mChipIndex.Length; i++) {
                        if (mFreeGameCheck.mChipIndex[i] != 0 && mFreeGameCheck.mIsHaveChip[i]) {
                            mFrameObj[mFreeGameCheck.mChipIndex[i]].SetActive(true);
                        }
                    }
                }
                DoPlaySound(eJumboWinSound.LINE);
                yield return new WaitForSeconds(0.5f);
                StartCoroutine(FinishRound(mIsReCover));
                yield return new WaitForSeconds(1f);
                for (int i = 0; i < mIsLine.Length; i++) {
                    if (mIsLine[i]) { 
                        mLineOBj[i].SetActive(false);
                    }
                }

                for (int i = 0; i < mFrameObj.Length; i++) {
                    mFrameObj[i].SetActive(false);
                }
                yield return new WaitForSeconds(1f);
            }


            // Stops here when a new spin has begun during the summary.
            if (vCheckNum != mRandomNum) {
                yield break;
            }

            // Before the first line of each pass, chip wins get their own 1.5 s showing with the
            // chip prize at the current stake.
            if (vIndex == 0 && ChipLanPrize(iGameStauts, 1) > 0) {
                for (int i = 0; i < mFreeGameCheck.mChipIndex.Length; i++) {
                    if (mFreeGameCheck.mChipIndex[i] != 0) {
                        mFrameObj[mFreeGameCheck.mChipIndex[i]].SetActive(true);
                    }
                }

                m = ChipLanPrize(iGameStauts, iBetMultiple);
                mGetMoneyLabel.text = m.ToString();

                SetScaterAnimation();
                DoPlaySound(eJumboWinSound.LINE);
                yield return new WaitForSeconds(1.5f);

                for (int i = 0; i < mFreeGameCheck.mChipIndex.Length; i++) {
                    mFrameObj[mFreeGameCheck.mChipIndex[i]].SetActive(false);
                }

                CloseAni();
                mGetMoneyLabel.text = "";
                yield return new WaitForSeconds(1f);
            }

            if (mIsLine[vIndex]) {
                mLineOBj[vIndex].SetActive(true);
                mLinePrizeNum[vIndex].SetActive(true);

                for (int i = 0; i < mframe[vIndex]; i++) {
                    mFrameObj[mPrizeCheckLine[vIndex][i]].SetActive(true);
                }

                m = (int)mLineMoney[vIndex];
                mGetMoneyLabel.text = m.ToString();

                // Code 11 uses the star animation and code 10 the 777 animation; other symbols get
                // only the frames.
                if (mLinePrize[vIndex] == 11) {
                    SetPrizeAnimation(1, vIndex);
                } else if (mLinePrize[vIndex] == 10) {
                    SetPrizeAnimation(2, vIndex);
                }

                if (mIsLineWithWild[vIndex]) {
                    SetDoubleEffect(0, vIndex);
                }

                DoPlaySound(eJumboWinSound.LINE);
                yield return new WaitForSeconds(1.5f);

                mLineOBj[vIndex].SetActive(false);
                mLinePrizeNum[vIndex].SetActive(false);
                for (int i = 0; i < mframe[vIndex]; i++) {
                    mFrameObj[mPrizeCheckLine[vIndex][i]].SetActive(false);
                }

                if (mIsLineWithWild[vIndex]) {
                    SetDoubleEffect(1, vIndex);
                }

                mGetMoneyLabel.text = "";

                CloseAni();
                yield return new WaitForSeconds(1f);
            }
        }

        // The next step is a new coroutine rather than a nested wait, so this one ends right after
        // starting it.
        if (vIndex == mIsLine.Length - 1) {
            if (vCheckNum != mRandomNum) {
                yield break;
            } else {
                StartCoroutine(ShowPrizeLine(iGameStauts, 0, vCheckNum, iBetMultiple, eShowPrize.Replay));
            }
        } else {
            if (vCheckNum != mRandomNum) {
                yield break;
            } else {
                StartCoroutine(ShowPrizeLine(iGameStauts, vIndex + 1, vCheckNum, iBetMultiple, eShowPrize.Replay));
            } 
        }
    }

    /// <summary>
    /// Moves Goal to Balance; any other stage is left unchanged.
    /// </summary>
    private void CheckBalance() {
        if (mStage == eGameStage.Goal) {
            mStage = eGameStage.Balance;
        } else {
            return;
        }

    }

    /// <summary>
    /// Besides the base work, refreshes the big-win title every frame while it shows.
    /// </summary>
    protected override void Update() {
        base.Update();
        UpdateWinPrizeBG();
    }

    /// <summary>
    /// While the big-win counter runs, picks the title from the amount counted so far against the
    /// thresholds scaled by the stake; with a stake of 100 and a hypothetical BIGPRIZESPLITE[1] of
    /// 20, the title becomes SuperWin once the counter reaches 2000. Below that, the sprite set at
    /// the start of ShowBigPrize stays.
    /// </summary>
    private void UpdateWinPrizeBG() {
        if (mIsShowBigPrize) {
            float bonusgamewinmulti = BetCoin[mBetMultiple - 1];

            if (mBigWinNum.Value >= bonusgamewinmulti * Const_JumboWinSlot.BIGPRIZESPLITE[1] && mBigWinNum.Value < bonusgamewinmulti * Const_JumboWinSlot.BIGPRIZESPLITE[2]) {
                mBigWinSprite.spriteName = mBigWinString[1];
            } else if (mBigWinNum.Value >= bonusgamewinmulti * Const_JumboWinSlot.BIGPRIZESPLITE[2] && mBigWinNum.Value < bonusgamewinmulti * Const_JumboWinSlot.BIGPRIZESPLITE[3]) {
                mBigWinSprite.spriteName = mBigWinString[2];
            } else if (mBigWinNum.Value >= bonusgamewinmulti * Const_JumboWinSlot.BIGPRIZESPLITE[3]) {
                mBigWinSprite.spriteName = mBigWinString[3];
            }
        }
    }

    private void UpdateBonusCount() {

    }

    /// <summary>
    /// Waits for Load_AutoEffect to finish before completing.
    /// </summary>
    private IEnumerator LoadAutoArt(string vparent, string veffectName) {
        yield return StartCoroutine(Load_AutoEffect(vparent, veffectName));
    }
    #region AudioLoad
    /// <summary>
    /// Loads every clip in the named bundle and assigns clips to audio sources by exact clip name;
    /// clips with other names are ignored. Background tracks are set to loop, effects are not, and
    /// none play on awake.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName) {
        TResObject mObject = new TResObject();
        string vPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, mObject));

        if(vName.Equals("Aud_BackGround") && mObject.Objs != null) {
            for(int i = 0;i< mObject.Objs.Length;i++) {
                if(mObject.Objs[i].name == "Freegame_Background music") {
                    mAud_Freegame_Background.clip = mObject.Objs[i] as AudioClip;
                    mAud_Freegame_Background.playOnAwake = false;
                    mAud_Freegame_Background.loop = true;
                }

                if (mObject.Objs[i].name == "game_Background music") {
                    mAud_game_Background.clip = mObject.Objs[i] as AudioClip;
                    mAud_game_Background.playOnAwake = false;
                    mAud_game_Background.loop = true;
                }
            }
        }

        if (vName.Equals("Aud_Game") && mObject.Objs != null) {
            for (int i = 0; i < mObject.Objs.Length; i++) {
                if (mObject.Objs[i].name == "BET") {
                    mAud_Bet.clip = mObject.Objs[i] as AudioClip;
                    mAud_Bet.playOnAwake = false;
                    mAud_Bet.loop = false;
                }

                if (mObject.Objs[i].name == "LINE") {
                    mAud_Line.clip = mObject.Objs[i] as AudioClip;
                    mAud_Line.playOnAwake = false;
                    mAud_Line.loop = false;
                }

                if (mObject.Objs[i].name == "START") {
                    mAud_StartUp.clip = mObject.Objs[i] as AudioClip;
                    mAud_StartUp.playOnAwake = false;
                    mAud_StartUp.loop = false;
                }

                if (mObject.Objs[i].name == "STOP") {
                    mAud_Stop.clip = mObject.Objs[i] as AudioClip;
                    mAud_Stop.playOnAwake = false;
                    mAud_Stop.loop = false;
                }

                if (mObject.Objs[i].name == "Specil-total") {
                    mAud_Special_Total.clip = mObject.Objs[i] as AudioClip;
                    mAud_Special_Total.playOnAwake = false;
                    mAud_Special_Total.loop = false;
                }

                if (mObject.Objs[i].name == "Specil-SuperMegaWin") {
                    mAud_Special_SuperMegaWin.clip = mObject.Objs[i] as AudioClip;
                    mAud_Special_SuperMegaWin.playOnAwake = false;
                    mAud_Special_SuperMegaWin.loop = false;
                }

                if (mObject.Objs[i].name == "Freegame-Scater") {
                    mAud_Freegame_Scater.clip = mObject.Objs[i] as AudioClip;
                    mAud_Freegame_Scater.playOnAwake = false;
                    mAud_Freegame_Scater.loop = false;
                }

                if (mObject.Objs[i].name == "Freegame-bigwin") {
                    mAud_Freegame_bigwin.clip = mObject.Objs[i] as AudioClip;
                    mAud_Freegame_bigwin.playOnAwake = false;
                    mAud_Freegame_bigwin.loop = false;
                }

                if (mObject.Objs[i].name == "Freegame-END") {
                    mAud_Freegame_END.clip = mObject.Objs[i] as AudioClip;
                    mAud_Freegame_END.playOnAwake = false;
                    mAud_Freegame_END.loop = false;
                }

                if (mObject.Objs[i].name == "PrizeGet") {
                    mAud_ArtWord.clip = mObject.Objs[i] as AudioClip;
                    mAud_ArtWord.playOnAwake = false;
                    mAud_ArtWord.loop = false;
                }

                if (mObject.Objs[i].name == "expect_effect06") {
                    mAud_expect_effect06.clip = mObject.Objs[i] as AudioClip;
                    mAud_expect_effect06.playOnAwake = false;
                    mAud_expect_effect06.loop = false;
                }

                if (mObject.Objs[i].name == "eft51") {
                    mAud_eft51.clip = mObject.Objs[i] as AudioClip;
                    mAud_eft51.playOnAwake = false;
                    mAud_eft51.loop = false;
                }
            }
        }
    }

    /// <summary>
    /// At most one background track plays: each case stops the other track first, and NONE stops
    /// both.
    /// </summary>
    public void DoPlayMusic(eJumboWinSound iMusic) {
        switch (iMusic) {
            case eJumboWinSound.NONE:
                mAud_Freegame_Background.Stop();
                mAud_game_Background.Stop();
                break;
            case eJumboWinSound.NORMALGAMEMUSIC:
                mAud_Freegame_Background.Stop();
                mAud_game_Background.Play();
                break;
            case eJumboWinSound.FREEGAMEMUSIC:
                mAud_game_Background.Stop();
                mAud_Freegame_Background.Play();
                break;

        } 

    }

    /// <summary>
    /// Only LINE is conditional; NONE and any value not listed play nothing.
    /// </summary>
    public void DoPlaySound(eJumboWinSound vSound) {
        switch (vSound) {
            case eJumboWinSound.BET:
                mAud_Bet.Play();               
                break;
            case eJumboWinSound.START:
                mAud_StartUp.Play();
                break;
            case eJumboWinSound.STOP:
                mAud_Stop.Play();
                break;
            case eJumboWinSound.LINE:
                if (!mIsFinishBonus) {
                    mAud_Line.Play();
                }
                break;
            case eJumboWinSound.FREEGAME_SCATER:
                mAud_Freegame_Scater.Play();
                break;
            case eJumboWinSound.FREEGAME_BIGWIN:
                mAud_Freegame_bigwin.Play();
                break;
            case eJumboWinSound.FREEGAME_END:
                mAud_Freegame_END.Play();
                break;
            case eJumboWinSound.SPECIAL_TOTAL:
                mAud_Special_Total.Play();
                break;
            case eJumboWinSound.SPECIAL_SUPERMEGAWIN:
                mAud_Special_SuperMegaWin.Play();
                break;
            case eJumboWinSound.PRIZEGET:
                mAud_ArtWord.Play();
                break;
            case eJumboWinSound.EXPECT:
                mAud_expect_effect06.Play();
                break;
            case eJumboWinSound.FREEGAMEGET:
                mAud_eft51.Play();
                break;
            case eJumboWinSound.NONE:
                break;
        }

    }

    private void OnDestroy() {
        mAud_StartUp.Free();
        mAud_Bet.Free();
        mAud_Stop.Free();
        mAud_Line.Free();

        mAud_Freegame_Scater.Free();
        mAud_Freegame_bigwin.Free();
        mAud_Freegame_END.Free();

        mAud_Special_Total.Free();
        mAud_Special_SuperMegaWin.Free();

        mAud_ArtWord.Free();
    }

    private IEnumerator Load_Audio() {
        yield break;
    }
    #endregion

    #region BaseSlotAutoFunc
    /// <summary>
    /// Auto play needs a live connection, auto mode on and no pending quit; DoAutoRun checks this
    /// on every call.
    /// </summary>
    public override bool CheckCanAutoRun() {
        if (GameInfo.NetMgr.Status != eNetStatus.Liveing) {
            return false;
        }
        if (!IsAuto) {
            return false;
        }
        if (IsReadyQuit) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Bets change only between spins (Bet or End) and never while in free game.
    /// </summary>
    public override bool CheckCanBet() {
        if (IsReadyQuit) {
            return false;
        } else if (mStage != eGameStage.Bet && mStage != eGameStage.End) {
            return false;
        } else if (mNowGameStatus == eGameStauts.freegame) {
            return false;
        } else {
            return true;
        }
    }

    public override bool CheckCanStartup() {
        if (IsReadyQuit) {
            return false;
        } else if (mStage != eGameStage.Bet && mStage != eGameStage.End) {
            return false;
        }
        return true;
    }

    public override bool CheckCanStopdown() {
        if (IsReadyQuit) {
            return false;
        } else if (mStage != eGameStage.Start) {
            return false;
        } else {
            return true;
        }
    }

    /// <summary>
    /// Besides answering, it advances the stage from Stop to Goal once no reel reports CanTurn, and
    /// DoBalance then replaces Goal with Balance.
    /// </summary>
    public override bool CheckCanBalance() {
        if (mStage != eGameStage.Stop) {
            return false;
        }

        for (int i = 0; i < mFreeBarNumbers; i++) {
            if (mScrollBar[i].CanTurn) {
                return false;
            }
        }

        mStage = eGameStage.Goal;
        return true;
    }

    public override bool CheckCanChangeCoin() {
        return true;
    }

    /// <summary>
    /// True when the server has just switched from normal to free game, or when every chip slot
    /// holds a chip.
    /// </summary>
    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null) {
        if (mGetGameStatus == eGameStauts.freegame && mNowGameStatus == eGameStauts.normal) {
            return true;
        }
        for (int i = 0; i < mFreeGameCheck.mIsHaveChip.Length; i++) {
            if (!mFreeGameCheck.mIsHaveChip[i]) {
                return false;
            }
        }
        return true;
    }

    public override bool CheckIsBonusOver(object vValue = null) {
        if (mGetGameStatus == eGameStauts.normal && mNowGameStatus == eGameStauts.freegame) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Needs the win to reach BIGPRIZESPLITE[0] times the stake and the server's mode after this
    /// spin to be normal, so big wins are shown in normal play and at the end of a free game but
    /// not during one or on entering it.
    /// </summary>
    private bool CheckIsBigPrize() {
        if ((float)mLottoryData.TotalWinMoney / (float)BetCoin[mBetMultiple - 1] < Const_JumboWinSlot.BIGPRIZESPLITE[0]) {
            return false;
        }
        if (mNowGameStatus == eGameStauts.normal && mGetGameStatus == eGameStauts.normal) {
            return true;
        }
        if (mNowGameStatus == eGameStauts.freegame && mGetGameStatus == eGameStauts.normal) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checked before each start: auto play stops when the bonus or cycle counts reach their
    /// limits, when the balance rises above CoinTime or falls below MinCoinTime, or when a lottery
    /// hit is flagged. Without auto mode or auto-stop settings it returns false.
    /// </summary>
    public bool CheckStopAutoRun() {
        if (!IsAuto) {
            return false;
        }

        if (mSlotAutoStop == null) {
            return false;
        }

        if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime) {
            return true;
        }

        if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < Const_JumboWinSlot.GetTopBarMoney()) {
            return true;
        }

        if (mSlotAutoStop.MinCoinlimit && mSlotAutoStop.MinCoinTime > Const_JumboWinSlot.GetTopBarMoney()) {
            return true;
        }

        if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime) {
            return true;
        }

        if (mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Turning auto off replaces the auto-stop settings with a fresh object, dropping the limits
    /// and counters; the UI background switches to state 1 for auto and 0 otherwise.
    /// </summary>
    protected override void SetIsAuto(bool vIsAuto) {
        base.SetIsAuto(vIsAuto);
        if (!vIsAuto) {
            mSlotAutoStop = new TBaseSlotAutoStop();
        }
        if (vIsAuto) {
            UI.SetAutoBG(1);
        } else {
            UI.SetAutoBG(0);
        }
    }

    protected override void SetRegID(ushort vRegID) {
        base.SetRegID(vRegID);
    }

    protected override void SetTableID(ushort vTableID) {
        base.SetTableID(vTableID);
    }

    /// <summary>
    /// Parses the entry message, creates the reels and restores the display. Fields are read
    /// strictly in wire order, including values that are not kept, such as the int after the
    /// free-game count and the tip list, so the reads here must match the sender byte for byte.
    /// </summary>
    public override void DoInto(object vValue = null) {
        ByteArrayBuffer mRcv = (ByteArrayBuffer)vValue;

        int mTotalCycle = mRcv.ReadInt();
        int mCycle = mRcv.ReadInt();
        int mWinMoney = mRcv.ReadInt();
        double mOdds = mRcv.ReadDouble();
        byte mGameState = mRcv.ReadByte();
        // The state byte is cast directly, so 1 is normal and 2 free game; background and music
        // are set from it before the reels exist.
        mNowGameStatus = (eGameStauts)mGameState;
        if (mNowGameStatus == eGameStauts.normal) {
            mBGObj[0].SetActive(true);
            mBGObj[1].SetActive(false);
            mBGSprite.spriteName = mBGName[0];
            DoPlayMusic(eJumboWinSound.NORMALGAMEMUSIC);
        } else {
            mBGObj[0].SetActive(false);
            mBGObj[1].SetActive(true);
            mBGSprite.spriteName = mBGName[1];
            DoPlayMusic(eJumboWinSound.FREEGAMEMUSIC);
        }
        ushort mFreeGamewall = mRcv.ReadUShort();
        int i32Pat_Stop1 = mRcv.ReadInt();
        byte[] mTipList = new byte[mRcv.ReadByte()];

        for (int i = 0; i < mTipList.Length; i++) {
            mTipList[i] = mRcv.ReadByte();
        }

        byte mBet = mRcv.ReadByte();

        int[] mLottery_Idx = { 0, 0, 0, 0 };
        for (int i = 0; i < mLottery_Idx.Length; i++) {
            mLottery_Idx[i] = mRcv.ReadInt();
        }

        //取得當時復歸前的停止位置
        byte mBarStop = mRcv.ReadByte();

        //拉霸數量
        for (int i = 0; i < mBarStop; i++) {
            // Saved stops get the same +2 shift as live stops; wrapping waits until the reels
            // exist, further down.
            mSaveData.SaveIndex[i] = mRcv.ReadByte() + 2;
        }

        byte mTotalBarCount = mRcv.ReadByte();
        mFreeBarNumbers = mTotalBarCount;
        GameObject mBaseBar = transform.Find("BaseBar").gameObject;
        mScrollBar = new OUIJumboWinBar[mTotalBarCount];
        mScrollBarObj = new GameObject[mTotalBarCount];
        for (int i = 0; i < mTotalBarCount; i++) {
            // Each reel is a copy of the BaseBar template moved under BaseList, named Bar1 upward,
            // with position and scale reset.
            mScrollBarObj[i] = Instantiate(mBaseBar, transform);
            mScrollBarObj[i].transform.parent = transform.Find("BaseList").transform;
            mScrollBarObj[i].name = "Bar" + (i + 1);
            mScrollBarObj[i].transform.localPosition = Vector3.zero;
            mScrollBarObj[i].transform.localScale = Vector3.one;
        }

        //normal每個輪帶上的圖案數量
        byte[] mScrollerIndexCount = new byte[mTotalBarCount];
        for (int j = 0; j < mTotalBarCount; j++) {
            mScrollerIndexCount[j] = mRcv.ReadByte();
        }
        //normal輪帶圖樣
        byte[][] nScrollIndex = new byte[mTotalBarCount][];

        for (int j = 0; j < mTotalBarCount; j++) {
            nScrollIndex[j] = new byte[mScrollerIndexCount[j]];
        }

        for (int j = 0; j < mTotalBarCount; j++) {
            for (int i = 0; i < mScrollerIndexCount[j]; i++) {
                nScrollIndex[j][i] = mRcv.ReadByte();
            }
        }


        //freeGame每個輪帶上的圖案數量
        byte mScrollerFreeIndexCount = mRcv.ReadByte();
        // The free-game strip count is sent separately, and freeScrollIndex[i] is read below for
        // every reel i.
        byte[] mScrollerFreeIndexCountList = new byte[mScrollerFreeIndexCount];
        for (int j = 0; j < mScrollerFreeIndexCount; j++) {
            mScrollerFreeIndexCountList[j] = mRcv.ReadByte();
        }
        //freeGame輪帶圖樣
        byte[][] freeScrollIndex = new byte[mScrollerFreeIndexCount][];

        for (int j = 0; j < mScrollerFreeIndexCount; j++) {
            freeScrollIndex[j] = new byte[mScrollerFreeIndexCountList[j]];
        }

        for (int j = 0; j < mScrollerFreeIndexCount; j++) {
            for (int i = 0; i < mScrollerFreeIndexCountList[j]; i++) {
                freeScrollIndex[j][i] = mRcv.ReadByte();
            }
        }

        for (int i = 0; i < mTotalBarCount; i++) {
            // Bar IDs are 1-based while array slots are 0-based.
            mScrollBar[i] = mScrollBarObj[i].AddComponent<OUIJumboWinBar>();
            mScrollBar[i].BarID = (byte)(i + 1);
            mScrollBar[i].Slot = this;
            mScrollBar[i].ScrollIndex = nScrollIndex[i];
            mScrollBar[i].FreeScrollIndex = freeScrollIndex[i];
            mScrollBar[i].ScrollNum = Const_JumboWinSlot.MAX_SCROLLNUM;
            mScrollBar[i].Speed = Const_JumboWinSlot.WHEELSPEED;
        }

        int[] mNowMonthProbability = new int[4];
        for (int i = 0; i < mNowMonthProbability.Length; i++) {
            mNowMonthProbability[i] = mRcv.ReadInt();
        }

        int[] mPreMonthProbablity = new int[4];
        for (int i = 0; i < mPreMonthProbablity.Length; i++) {
            mPreMonthProbablity[i] = mRcv.ReadInt();
        }


        mLottoryData.TotalCycle = mTotalCycle;
        mLottoryData.Cycle = mLottery_Idx;
        mLottoryData.BetMode = mBet;
        mLottoryData.TotalWinMoney = mWinMoney;
        mLottoryData.TotalOdds = mOdds;
        mLottoryData.GameState = mGameState;
        mLottoryData.FreeGamecount = mFreeGamewall;
        mLottoryData.NowMonthData = mNowMonthProbability;
        mLottoryData.PreMonethData = mPreMonthProbablity;
        // Setting BetNum indexes BetCoin with the bet mode, so BetCoin must be assigned before
        // DoInto runs.
        BetNum = mLottoryData.BetMode;
        mBetMultiple = (byte)mLottoryData.BetMode;
        mBonusTime = mLottoryData.FreeGamecount;
        if (mNowGameStatus == eGameStauts.freegame) {
            mFreeGameCountObj.SetActive(true);
            UpdataFreeGameCount(mLottoryData.FreeGamecount);
        }
        mStage = eGameStage.Bet;


        // One flag per reel, all false until stopping begins.
        mIsBarStop = new bool[mTotalBarCount];
        for (int i = 0; i < mIsBarStop.Length; i++) {
            mIsBarStop[i] = false;
        }

        // A received stop of 19 on a 20-long strip became 21 above and wraps to 1 here.
        for (int i = 0; i < mBarStop; i++) {
            if (mSaveData.SaveIndex[i] >= ScrollBar[i].ScrollIndex.Length) {
                mSaveData.SaveIndex[i] -= ScrollBar[i].ScrollIndex.Length;
            }
        }

        // Rejoining mid free game rebuilds the opening win, so the displayed free-game win
        // excludes it.
        if (IsFreeGame) {
            DoGetSaveMoney();
            SetGetPrize(mLottoryData.TotalWinMoney, eShowGetMoney.jump);
        }
    }

    /// <summary>
    /// Clears every per-line array, hides lines, frames, amounts, animations and the wild
    /// highlight, zeroes the win display and replaces the chip record. It runs at each spin start
    /// and before recovery evaluation, and CheckPrizeLine depends on it.
    /// </summary>
    public override void DoReset() {
        Debug.Log("--重置所有判斷--");
        for (int i = 0; i < mIsLine.Length; i++) {
            mIsLine[i] = false;
        }

        for (int i = 0; i < mLinePrize.Length; i++) {
            mLinePrize[i] = 0;
        }

        for (int i = 0; i < mframe.Length; i++) {
            mframe[i] = 0;
        }

        for (int i = 0; i < mFrameObj.Length; i++) {
            mFrameObj[i].SetActive(false);
        }

        for (int i = 0; i < mLineOBj.Length; i++) {
            mLinePrizeNum[i].SetActive(false);
        }

        for (int i = 0; i < mLineOBj.Length; i++) {
            mLineOBj[i].SetActive(false);
        }

        for (int i = 0; i < mIsLineWithWild.Length; i++) {
            mIsLineWithWild[i] = false;
        }

        for (int i = 0; i < mIsBarStop.Length; i++) {
            mIsBarStop[i] = false;
        }

        for (int i = 0; i < mLineMoney.Length; i++) {
            mLineMoney[i] = 0;
        }

        for (int i = 0; i < mLineWildIndex.Length; i++) {
            mLineWildIndex[i] = Const_JumboWinSlot.WILDCHECK;
        }

        CloseAni();
        SetDoubleEffect(1, 0);
        SetGetPrize(0, eShowGetMoney.jump);
        mFreeGameCheck = new JumboFreeGame();
        mGetMoneyLabel.text = "";
    }

    public override void DoOpenLottery(object vValue = null) {

    }

    /// <summary>
    /// Kind 1 counts a bonus and any other kind counts a spin, each only when that limit is
    /// enabled; without auto-stop settings nothing is counted.
    /// </summary>
    public void DoAutoStopInfo(byte vKind = 0) {
        if (mSlotAutoStop == null) {
            return;
        }

        if (vKind == 1) {
            if (mSlotAutoStop.Bonuslimit) {
                BonusTime++;
            }
        } else {
            if (mSlotAutoStop.Cyclelimit) {
                CycleTime++;
            }
        }
    }

    /// <summary>
    /// Passes its first argument as Random.Range's inclusive minimum and its second as the
    /// exclusive maximum.
    /// </summary>
    int GetRandomNum(int vMaxNum, int vMinNum) {
        int RandomNum = Random.Range(vMaxNum, vMinNum);
        return RandomNum;
    }

    /// <summary>
    /// During a bonus returns 0 to 5, since the int form of Random.Range excludes 6; otherwise 0.
    /// </summary>
    int GetStopOrder() {
        if (IsBonus) {
            return Random.Range(0, 6);
        }
        return 0;

    }

    byte GetStopLine(byte vPrize) {
        return GetStopLine((eJokerPrize)vPrize);
    }

    /// <summary>
    /// NONE and UNLIMIT give 0; any other prize gets a line from 1 to 5, and CHERRY is narrowed to
    /// 4 or 5.
    /// </summary>
    byte GetStopLine(eJokerPrize vPrize) {

        int tStopLine = 0;

        switch (vPrize) {
            case eJokerPrize.NONE:

                break;
            case eJokerPrize.UNLIMIT:
                break;
            default:
                tStopLine = Random.Range(0, 5) + 1;

                if (vPrize == eJokerPrize.CHERRY) {
                    int[] Target = { 4, 5 };
                    tStopLine = Target[Random.Range(0, 2)];
                }

                break;
        }

        return (byte)tStopLine;
    }

    public override void DoRecord(object vValue = null) {

        int vIndex = (int)vValue;

        Cycle = 0;
    }

    /// <summary>
    /// Steps the bet multiple up and wraps: with four bet levels, 4 becomes 5, exceeds the length
    /// and returns to 1. The UI stake and LottoryData follow.
    /// </summary>
    public override void DoBet(object vValue = null) {

        if (!CheckCanBet()) {
            return;
        }

        mBetMultiple++;

        if (mBetMultiple > BetCoin.Length) {
            mBetMultiple = 1;
        }
        BetNum = mBetMultiple;
        mLottoryData.BetMode = mBetMultiple;
        DoPlaySound(eJumboWinSound.BET);
    }

    private void DoPlaySound(eJokerSound vSound) {

    }

    /// <summary>
    /// When an auto-stop limit has been reached, the auto settings panel opens instead of a spin
    /// starting.
    /// </summary>
    public override void DoStartup() {

        if (!CheckCanStartup()) {
            return;
        }

        if (CheckStopAutoRun()) {
            mUI.OpenSlotAuto();
            return;
        }
        //播放啟動聲音
        DoPlaySound(eJumboWinSound.START);
        Send_Startup();
    }

    /// <summary>
    /// Starts the staggered stop locally; the stop positions themselves come from Rcv_Stopdown.
    /// </summary>
    public override void DoStopdown(object vValue = null) {

        if (!CheckCanStopdown()) {
            return;
        }

        Debug.Log("滾輪開始停止");
        StartCoroutine(WheelStop());
        mStage = eGameStage.Stop;
    }

    /// <summary>
    /// Each call counts the delay down by frame time; once it is below zero it is set to -1 and
    /// DoStartup is tried, which is refused until the stage is Bet or End. SetAutoDelayTime(1f) at
    /// 60 frames per second gives about 60 calls before the next spin.
    /// </summary>
    public override void DoAutoRun() {

        if (!CheckCanAutoRun())
            return;

        if (mAutoStartDelay >= 0) {
            mAutoStartDelay -= Time.deltaTime;
        } else {            
            mAutoStartDelay = -1;
            DoStartup();
        }
    }

    /// <summary>
    /// Only takes effect in auto mode.
    /// </summary>
    public void SetAutoDelayTime(float iDelayTime = 1f) {
        if (IsAuto) {
            mAutoStartDelay = iDelayTime;
        }
    }

    public void DoEffect(string vName, float vTime, byte vKind) {
        GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime, vKind));
    }

    /// <summary>
    /// Reads three blocks of four ints in order, cycle history, then current-month and
    /// previous-month data, replacing the stored arrays.
    /// </summary>
    public void UpdateDataInfo(ByteArrayBuffer vMsg) {
        int[] vLottory_Idx = new int[4];       
        for (int i = 0; i < vLottory_Idx.Length; i++) {
            vLottory_Idx[i] = vMsg.ReadInt();
        }
        mLottoryData.Cycle = vLottory_Idx;

        int[] mNowMonth = new int[4];
        for (int i = 0; i < mNowMonth.Length; i++) {
            mNowMonth[i] = vMsg.ReadInt();
        }
        mLottoryData.NowMonthData = mNowMonth;

        int[] mPreMonth = new int[4];
        for (int i = 0; i < mPreMonth.Length; i++) {
            mPreMonth[i] = vMsg.ReadInt();
        }
        mLottoryData.PreMonethData = mPreMonth;
    }

    /// <summary>
    /// Kind 0 loads from the game's own effect folder and any other kind from the lobby's. The
    /// loaded object is moved under the UI shell keeping its local position, rotation and scale,
    /// drawn with sorting order 1 and destroyed after vTime seconds; if nothing loads, only the
    /// resource handle is disposed.
    /// </summary>
    private IEnumerator Load_Effect(string vName, float vTime, byte vKind) {
        TResObject vObj = new TResObject();
        string mPath = string.Empty;
        if (vKind == 0) {
            mPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/JumboWinSlot/UIs/Effects/";
        } else {
            mPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(mPath, vName, vObj, false, true));

        GameObject vObject = vObj.Obj as GameObject;

        if (vObject != null) {
            Vector3 vPosition = vObject.transform.localPosition;
            Vector3 vAngles = vObject.transform.localEulerAngles;
            Vector3 vScale = vObject.transform.localScale;

            vObject.transform.parent = mUI.Shell.Transform;
            vObject.transform.localPosition = vPosition;
            vObject.transform.localEulerAngles = vAngles;
            vObject.transform.localScale = vScale;

            vObject.GetComponent<Renderer>().sortingOrder = 1;

            Destroy(vObject, vTime);
        }

        vObj.Dispose();
    }
    #endregion

    #region Send&Rcv

    /// <summary>
    /// The outgoing messages here are skipped when not logged in and start with the GameType byte.
    /// </summary>
    protected override void Send_Quit() {
        if (!GameInfo.RoleMgr.IsLogin) {
            return;
        }
        ByteArrayBuffer wMsg = new ByteArrayBuffer();
        wMsg.WriteByte(GameType);
        GameInfo.NetMgr.SendMessage(eProgram.GameJumboWinSlot, (byte)JumboWinSlotmsg.GameJumboWinSlotSndOut, wMsg);
    }

    protected override void Send_Keep() {
        if (!GameInfo.RoleMgr.IsLogin) {
            return;
        }
        ByteArrayBuffer wMsg = new ByteArrayBuffer();
        wMsg.WriteByte(GameType);
        GameInfo.NetMgr.SendMessage(eProgram.GameJumboWinSlot, (byte)JumboWinSlotmsg.GameJumboWinSlotKeep, wMsg);
    }

    protected override void Send_Info() {
        if (!GameInfo.RoleMgr.IsLogin) {
            return;
        }
        // Opens the data panel locally instead of sending a message.
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(120, Button_SlotDataInfo_Close, ""));
    }

    protected override void Send_ChangeCoin(int vLimitMoney) {
        if (!GameInfo.RoleMgr.IsLogin) {
            return;
        }

        ByteArrayBuffer wMsg = new ByteArrayBuffer();
        wMsg.WriteByte(GameType);
        GameInfo.NetMgr.SendMessage(eProgram.GameJumboWinSlot, (byte)JumboWinSlotmsg.GameJumboWinSlotSndChangeCoin, wMsg);

    }

    protected override void Send_Startup() {
        if (!GameInfo.RoleMgr.IsLogin) {
            return;
        }
        ByteArrayBuffer wMsg = new ByteArrayBuffer();
        wMsg.WriteByte(GameType);
        // The multiple is sent as a ushort although it is held as a byte.
        wMsg.WriteUShort(mBetMultiple);
        GameInfo.NetMgr.SendMessage(eProgram.GameJumboWinSlot, (byte)JumboWinSlotmsg.GameJumboWinSlotSndStartup, wMsg);
    }

    protected override void Send_Stopdown(object vValue = null) {
        if (!GameInfo.RoleMgr.IsLogin) {
            return;
        }
        ByteArrayBuffer wMsg = new ByteArrayBuffer();
        wMsg.WriteByte(GameType);
        GameInfo.NetMgr.SendMessage(eProgram.GameJumboWinSlot, (byte)JumboWinSlotmsg.GameJumboWinSlotSndStopdown, wMsg);
    }

    public override void Send_SupplyStopdown() {
        DoAutoStopInfo();
        Send_Stopdown();
    }

    /// <summary>
    /// Server accepted the start: the round state is reset and the balance shown before the stage
    /// check, so the balance updates even if the start is then refused locally. Reels spin, a fresh
    /// token is drawn, the spin is counted for auto-stop, and the stop request is sent at once so
    /// the result arrives while the reels turn.
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg) {
        DoReset();
        Const_JumboWinSlot.SetTopBarMoney(vMsg.ReadInt());
        if (!CheckCanStartup()) {
            return;
        }
        Debug.Log("滾輪開始啟動");

        for (int i = 0; i < mFreeBarNumbers; i++) {
            mScrollBar[i].CanTurn = true;
            mScrollBar[i].TurnStage = OUIJumboWinBar.eSlotRunStage.eReset;
        }

        mStage = eGameStage.Start;

        mRandomNum = Random.Range(0, 999999);
        DoAutoStopInfo();
        Send_Stopdown();
    }

    /// <summary>
    /// Reads the result in wire order, converts each stop to the grid's reference position and
    /// fills the visible grid. The strip used is the one for mNowGameStatus, the mode this spin was
    /// played in, while the server's new mode goes to mGetGameStatus for balancing.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg) {
        int mTotalCycle = vMsg.ReadInt();                               //當天總局號
        int mCycle = vMsg.ReadInt();                                    //當天局號
        int mWinMoney = vMsg.ReadInt();                                 //中獎金額
        double mOdds = vMsg.ReadDouble();                               //中獎倍率
        byte mState = vMsg.ReadByte();                                  //遊戲狀況
        ushort mFreeGamewall = vMsg.ReadUShort();                       //還剩幾次的FREE GAME
        int mCoin = vMsg.ReadInt();                                     //目前的余额                                               
        byte length = vMsg.ReadByte();                                  //目前的轮带根数
        // The array is replaced only when the message has more reels than it holds; a shorter
        // count reuses it and leaves later entries as they were.
        if (mBarStopIndex == null) {
            mBarStopIndex = new int[length];
        } else if (length > mBarStopIndex.Length) {
            mBarStopIndex = new int[length];
        }
        //每个轮带实际停止的位置
        for (int i = 0; i < length; i++) {
            mBarStopIndex[i] = vMsg.ReadByte();
        }
        mGetGameStatus = (eGameStauts)mState;
        if (mNowGameStatus == eGameStauts.normal) {
            for (int i = 0; i < length; i++) {
                mLottoryData.BarStopIndex[i] = mBarStopIndex[i];
                // Adds 2 and wraps: 19 on a 20-long strip gives 1, and SetPrizeKind then reads
                // positions 19, 0 and 1, so the server's index is the first visible cell.
                mBarStopIndex[i] = mBarStopIndex[i] + 2;
                if (mBarStopIndex[i] >= mScrollBar[i].ScrollIndex.Length) {
                    mBarStopIndex[i] -= mScrollBar[i].ScrollIndex.Length;
                }
            }
        } else {
            for (int i = 0; i < length; i++) {
                mLottoryData.BarStopIndex[i] = mBarStopIndex[i];
                mBarStopIndex[i] = mBarStopIndex[i] + 2;
                if (mBarStopIndex[i] >= mScrollBar[i].FreeScrollIndex.Length) {
                    mBarStopIndex[i] -= mScrollBar[i].FreeScrollIndex.Length;
                }
            }
        }

        // The enum's value, 1 for normal and 2 for free game, selects the strip set in
        // SetPrizeKind.
        SetPrizeKind((byte)mNowGameStatus, length);
        // Ready when the earlier chip slots hold exactly two chips; ShowScater uses this flag as
        // reels stop.
        mFreeGameCheck.mIsReadyFreeGame = IsThreeChip();

        if (!IsPlayedGame) {
            IsPlayedGame = true;
        }

        mLottoryData.TotalCycle = mTotalCycle;
        mLottoryData.NowCycle = mCycle;
        mLottoryData.TotalWinMoney = mWinMoney;
        mLottoryData.TotalOdds = mOdds;
        mLottoryData.GameState = mState;
        mLottoryData.FreeGamecount = mFreeGamewall;
        mLottoryData.Coin = mCoin;

        // Each stop during a free game uses one free spin and adds one to the count shown on the
        // end screen.
        if (mBonusTime > 0) {
            mBonusTime--;
            mBouusCount++;
            UpdataFreeGameCount(mBonusTime);
        }
        // Quick stop flags every reel and releases them together with the stop sound; otherwise
        // only reel 0 is flagged and the others stop 0.1 s apart as SetBarStop flags them.
        if (mQuickStop) {
            for (int i = 0; i < mIsBarStop.Length; i++) {
                mIsBarStop[i] = true;
            }

            Debug.Log("滾輪開始停止");
            StartCoroutine(WheelStop(0f));
            DoPlaySound(eJumboWinSound.STOP);
        } else {
            mIsBarStop[0] = true;
            Debug.Log("滾輪開始停止");
            StartCoroutine(WheelStop());
        }
        mStage = eGameStage.Stop;
    }

    /// <summary>
    /// Counts chips in every slot except the last and returns true only when exactly two are found.
    /// </summary>
    private bool IsThreeChip() {
        int mCheckHowManyChip = 0;
        for (int i = 0; i < mFreeGameCheck.mIsHaveChip.Length - 1; i++) {
            if (mFreeGameCheck.mIsHaveChip[i]) {
                mCheckHowManyChip++;
            }
        }

        if (mCheckHowManyChip == 2) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Kind 0 frames the chip cells of every slot but the last when the board is flagged ready;
    /// kind 1 frames all found chips and, when the number found is not three and free spins remain,
    /// restarts background music after 1 s, since FreeGameExpect(0) stopped it.
    /// </summary>
    public void ShowScater(int iKind) {
        if (iKind == 0) {
            if (mFreeGameCheck.mIsReadyFreeGame) {
                for (int i = 0; i < mFreeGameCheck.mChipIndex.Length - 1; i++) {
                    if (mFreeGameCheck.mChipIndex[i] != 0) {
                        mFrameObj[mFreeGameCheck.mChipIndex[i]].SetActive(true);
                    }
                }
            }
        } else {
            byte i = 0;
            if (mFreeGameCheck.mIsReadyFreeGame) {
                for (int j = 0; j < mFreeGameCheck.mChipIndex.Length; j++) {
                    if (mFreeGameCheck.mChipIndex[j] != 0) {
                        mFrameObj[mFreeGameCheck.mChipIndex[j]].SetActive(true);
                        i++;
                    }
                }

                if (i != 3 && mLottoryData.FreeGamecount != 0) {
                    GameInfo.CoroutineMgr.StartCoroutine(RePlayMusic(1f));
                }
            }
        }
    }

    /// <summary>
    /// Fills mStopPrizeList reel by reel from mBarStopIndex, reading the normal strips for state 1
    /// and the free-game strips for state 2; any other state leaves the grid as it is. It also
    /// records chips on reels 1 to 3 on top of what mFreeGameCheck already holds, so it belongs
    /// after DoReset.
    /// </summary>
    private void SetPrizeKind(byte iGameState, byte iBarCount) {
        int k = 0;
        switch (iGameState) {
            case 1:
                for (int i = 0; i < iBarCount; i++) {    // 取得滾輪可見圖示
                    for (int h = Const_JumboWinSlot.MAX_PRIZEICON - 1; h >= 0; h--) {  // 每個滾軸只有三個可見， h < 3 ， h 控制顯示圖示數量
                        //判斷BarStopIndex - h是否為0，是的話代表此滾軸停在最上方，所以要減去1個Wheel.Count，變成一組WheelCount 如： （0，1，2，3，4） + (0+5)
                        if (mBarStopIndex[i] - h < 0) {
                            // Wrap for stops near the strip start, as in DoGetSaveMoney: index 1
                            // on a 20-long strip reads positions 19, 0 and 1.
                            mStopPrizeList[k] = mScrollBar[i].ScrollIndex[mBarStopIndex[i] - h + mScrollBar[i].ScrollIndex.Length];
                        } else {
                            mStopPrizeList[k] = mScrollBar[i].ScrollIndex[mBarStopIndex[i] - h];
                        }

                        if (i >= 1 && i <= 3) {
                            if (mStopPrizeList[k] == 13 || mStopPrizeList[k] == 200) {
                                mFreeGameCheck.mIsHaveChip[i - 1] = true;
                                mFreeGameCheck.mChipIndex[i - 1] = k;
                            }
                        }
                        k++;
                    }
                }
                break;

            case 2:
                for (int i = 0; i < iBarCount; i++) {    // 取得滾輪可見圖示
                    for (int h = Const_JumboWinSlot.MAX_PRIZEICON - 1; h >= 0; h--) {  // 每個滾軸只有三個可見， h < 3 ， h 控制顯示圖示數量
                                                                                       //判斷BarStopIndex - h是否為0，是的話代表此滾軸停在最上方，所以要減去1個Wheel.Count，變成一組WheelCount 如： （0，1，2，3，4） + (0+5)
                        if (mBarStopIndex[i] - h < 0) {
                            // Same wrap, measured against the free-game strip length.
                            mStopPrizeList[k] = mScrollBar[i].FreeScrollIndex[mBarStopIndex[i] - h + mScrollBar[i].FreeScrollIndex.Length];
                        } else {
                            mStopPrizeList[k] = mScrollBar[i].FreeScrollIndex[mBarStopIndex[i] - h];
                        }

                        if (i >= 1 && i <= 3) {
                            if (mStopPrizeList[k] == 13 || mStopPrizeList[k] == 200) {
                                mFreeGameCheck.mIsHaveChip[i - 1] = true;
                                mFreeGameCheck.mChipIndex[i - 1] = k;
                            }
                        }
                        k++;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Error 1 offers the shop, 99 shows a message and others are logged; in each error case the
    /// balance is left unchanged. On success the balance is stored and shown, auto play is enabled,
    /// and auto mode resumes if it was on before.
    /// </summary>
    public void Rcv_ChangeCoin(ByteArrayBuffer vMsg, byte vErr) {
        int vCoin = vMsg.ReadInt();                             //剩餘金額

        if (vErr != 0) {
            if (vErr == 1) {
                string mParm = ShopIntroduction
                + Const_Common.GetDataString(60061);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", mParm, Const_Common.GetDataString(65111), Button_OpenShop));
            } else if (vErr == 99) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292)));
            } else {
                GameInfo.DebugMgr.AddMsg("Rcv_ChangeCoin " + vErr);
            }
            return;
        }

        mLottoryData.Coin = vCoin;
        Const_JumboWinSlot.SetTopBarMoney(vCoin);

        IsOpenAuto = true;
        if (IsPreAuto) {
            IsAuto = true;
        }

    }

    /// <summary>
    /// Sets every reel's OverLevel to 0 for quick stop and 10 otherwise, so the reels must exist,
    /// which they do only after DoInto.
    /// </summary>
    private void SetQuickStop(bool vBool) {
        mQuickStop = vBool;
        for (int i = 0; i < ScrollBar.Length; i++) {
            if (mQuickStop) {
                ScrollBar[i].OverLevel = 0;
            } else {
                ScrollBar[i].OverLevel = 10f;
            }
        }
    }

    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg) {
    }

    public override void Rcv_UseItem() {
    }

    private TBaseSlotAutoStop GetSlotAutoStop() {
        return mSlotAutoStop;
    }

    /// <summary>
    /// New settings start the bonus, cycle and coin counters from 0 and carry their quick-stop
    /// choice over to the reels.
    /// </summary>
    private void SetSlotAutoStop(TBaseSlotAutoStop vSlotAutoStop) {
        mSlotAutoStop = vSlotAutoStop;

        BonusTime = 0;
        CycleTime = 0;
        CoinTime = 0;
        if (mSlotAutoStop.QuickStop) {
            QuickStop = true;
        } else {
            QuickStop = false;
        }
    }

    public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg) {
    }

    public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg) {
    }
    #endregion

    private TUI_JumboWinSlot GetUI() {
        return (TUI_JumboWinSlot)mUI;
    }

    /// <summary>
    /// In free game it shows the free-game win so far, the total minus the saved opening win,
    /// whatever iValue is. Otherwise a zero or none-kind value uses the two-argument form, and a
    /// win above twice the stake uses the one-argument form: 150 on a stake of 50 gives 3 and takes
    /// the one-argument call, while 100 gives exactly 2 and does not.
    /// </summary>
    private void SetGetPrize(int iValue, eShowGetMoney iKind = eShowGetMoney.jump) {
        if (IsFreeGame) {
            UI.SlotBar.SetWinMoney(0, LottoryData.TotalWinMoney - SaveData.SaveGetMoney);
            return;
        }
        if (iValue == 0 || iKind == eShowGetMoney.none) {
            UI.SlotBar.SetWinMoney(0, iValue);
        } else {
            float mRoundNum = (float)iValue / BetCoin[mBetMultiple - 1];
            Debug.Log(mRoundNum);
            if (mRoundNum > 2) {
                UI.SlotBar.SetWinMoney(iValue);
            } else {
                UI.SlotBar.SetWinMoney(0, iValue);
            }
        }
    }

    public void SetGetPrizeNum(int iValue) {
        UI.SlotBar.WinMoneyNum = iValue;
    }

    /// <summary>
    /// iValue is 1-based: 1 shows BetCoin[0].
    /// </summary>
    public void SetBeteNum(int iValue) {
        UI.SlotBar.BetNum = BetCoin[iValue - 1];
    }

    /// <summary>
    /// Only the first assignment is kept; later ones are ignored while mBetCoin is set.
    /// </summary>
    private void SetBetCoin(ushort[] iBetCoin) {
        if (mBetCoin == null) {
            mBetCoin = new ushort[iBetCoin.Length];
            mBetCoin = iBetCoin;
        }
    }

    protected override bool GetIsBonus() {
        return false;
    }

    /// <summary>
    /// Money is odds[symbol - 1][count - 1] times GameModeBonus[mode] times iWildBonus times the
    /// stake, truncated to int, after 255 and 200 are turned into 12 and 13. With hypothetical odds
    /// 5, mode bonus 1, wild bonus 2 and stake 100 the result is 1000; a count of 0 returns 0.
    /// </summary>
    public int CalcuPrize(int iWildBonus, int iPrizeKind, int iCount, int iBetMultiple = 1, eGameStauts iGameStauts = eGameStauts.normal) {
        int mPrizeMoney = 0;
        iPrizeKind = TransSpriteName(iPrizeKind);

        if (iCount > 0) {
            mPrizeMoney = (int)(mOddList[iPrizeKind - 1][iCount - 1] * Const_JumboWinSlot.GameModeBonus[(int)iGameStauts]
                                * iWildBonus * BetCoin[iBetMultiple - 1]);
        }
        return mPrizeMoney;
    }

    /// <summary>
    /// Maps the alternate codes onto the symbols whose odds rows they share: 255 to 12 and 200 to
    /// 13.
    /// </summary>
    private int TransSpriteName(int iNumber) {
        if (iNumber == 255) {
            return 12;
        } else if (iNumber == 200) {
            return 13;
        } else {
            return iNumber;
        }
    }

    protected override void SetLuckHp(ushort vLuckHp) {
    }

    protected override void SetMoney(int vMoney) {
    }

    protected override void SetCoin(int vCoin) {
    }

    protected override void SetCycle(int vCycle) {
    }

    protected override void SetTotalCycle(int vTotalCycle) {
    }

    protected override void SetBonusCount(int vBonusCount) {
    }

    protected override void SetBonusMoney(int vBonusMoney) {
    }

    /// <summary>
    /// Plays a spin locally with given stop positions for five reels, strings converted with ToInt,
    /// following the same steps as Rcv_Startup and Rcv_Stopdown without server messages: reset,
    /// spin, +2 shift with wrapping, grid fill, a free spin counted if any remain, then after 1 s
    /// the staggered stop.
    /// </summary>
    public IEnumerator TestCover(string[] iSaveIndex) {
        DoReset();
        Debug.Log("滾輪開始啟動");

        for (int i = 0; i < mFreeBarNumbers; i++) {
            mScrollBar[i].CanTurn = true;
            mScrollBar[i].TurnStage = OUIJumboWinBar.eSlotRunStage.eReset;
        }

        mStage = eGameStage.Start;

        mRandomNum = Random.Range(0, 999999);

        if (mNowGameStatus == eGameStauts.normal) {
            for (int i = 0; i < 5; i++) {
                mLottoryData.BarStopIndex[i] = iSaveIndex[i].ToInt();
                mBarStopIndex[i] = mLottoryData.BarStopIndex[i] + 2;
                if (mBarStopIndex[i] >= mScrollBar[i].ScrollIndex.Length) {
                    mBarStopIndex[i] -= mScrollBar[i].ScrollIndex.Length;
                }
            }
        } else {
            for (int i = 0; i < 5; i++) {
                mLottoryData.BarStopIndex[i] = iSaveIndex[i].ToInt();
                mBarStopIndex[i] = mLottoryData.BarStopIndex[i] + 2;
                if (mBarStopIndex[i] >= mScrollBar[i].FreeScrollIndex.Length) {
                    mBarStopIndex[i] -= mScrollBar[i].FreeScrollIndex.Length;
                }
            }
        }

        SetPrizeKind((byte)mNowGameStatus, 5);
        mFreeGameCheck.mIsReadyFreeGame = IsThreeChip();

        if (!IsPlayedGame) {
            IsPlayedGame = true;
        }

        if (mBonusTime > 0) {
            mBonusTime--;
            mBouusCount++;
            UpdataFreeGameCount(mBonusTime);
        }

        yield return new WaitForSeconds(1);

        Debug.Log("滾輪開始停止");
        StartCoroutine(WheelStop());
        mIsBarStop[0] = true;
      
        mStage = eGameStage.Stop;
    }
}
