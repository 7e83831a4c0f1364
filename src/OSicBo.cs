/*
 * Runs the client side of a three-dice betting table. It finds its UI, sounds and chip sprites,
 * turns server messages into table state, and plays each round back as timed animations. The
 * server sends a stage byte through Rcv_GameStage, which hides the previous stage's objects and
 * hands off in DoStageAction to new-game, shake, wager, open-dice or end-game handling. During
 * wagering, area clicks are checked in CheckBetRule, batched in mTempBetData and sent by Send_Bet
 * or DoSendBetDelay; the server's replies then update mPlayerBetData, BetData and the chip stacks.
 * Seats are kept twice: mPlayerData is indexed by server seat, while labels, bet records and win
 * records use the rotated on-screen GameSeatIdx, with the local player always in slot 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor;
using System;
using LanmeLor.Memory;

//骰寶
public class OSicBo : OBaseTableGame
{
    #region Const值
    /// <summary>
    /// Bet kinds are numbered 1 to 29 by the area buttons and on the wire, and stored at index kind
    /// - 1. As SetPrizeFrame lights them: indices 0–13 are totals 4–17, index 14 wins on totals
    /// 11–17 and index 15 on totals 4–10, indices 16–21 are the six specific triples, 22 is any
    /// triple, and 23–28 are single faces 1–6.
    /// </summary>
    private readonly byte mMaxBetKind = 29;//理論上總共可以下在幾種區域上，這是固定的東西
    /// <summary>
    /// Arrays sized mMaxPlayerNum + 1 hold 8 entries, are indexed 1 to 7 and leave index 0 unused.
    /// A GameSeatIdx of 0 marks an empty or cleared seat throughout the class.
    /// </summary>
    private readonly byte mMaxPlayerNum = 7;//最多玩家人數(不含自家)
    private readonly byte mMaxDiceNum = 3;//總共骰幾顆骰子
    /// <summary>
    /// Also the number of history rows in the panel. SetAllHistoryData trims History_List to this
    /// length, and the history coroutines fill rows starting from index 15 and working down.
    /// </summary>
    private readonly byte mMaxHistoryNum = 16;//歷史紀錄牌面
    /// <summary>
    /// SetPlayerLevel clamps the level to this value, so the area limits top out at 200 × 50 =
    /// 10000 and 1000 × 50 = 50000.
    /// </summary>
    private readonly ushort mMaxPlayerLevel = 50;//最大等級設定
    /// <summary>
    /// Loaded into mAutoBetTime each time auto betting is switched on. DoStageAction uses up one
    /// per wager stage.
    /// </summary>
    private readonly byte mMaxAutoTime = 20;//最高自動次數
    #endregion
    #region 時間設定
    /// <summary>
    /// Duration of the TweenPosition that flies the 2D dice to the newest history row in
    /// SetHistoryEffect.
    /// </summary>
    private float mDiceMoveTime = 0.4f;//骰子朝歷史紀錄移動時間
    private float mDiceScaleSmallTime = 0.4f;//骰子縮小時間
    /// <summary>
    /// Used as the TweenRotation duration in ShakeDice, which is one swing of the cup between +25
    /// and -25 degrees in ping-pong mode. A larger value therefore gives slower swings.
    /// </summary>
    private float mShakeSpeed = 0.18f;//晃動速度，越大越慢
    private float mChipBackTime = 0.8f;//贏家籌碼回收的移動時間
    /// <summary>
    /// Assigned to the cup-lid TweenTransform duration in StageOpenDice. The coroutine's own waits
    /// do not depend on it, so changing it only stretches the lid motion.
    /// </summary>
    private float mOpenDiceTime = 3.5f;//第三階段開牌動畫時間//設定時間,時間內動畫完成
    /// <summary>
    /// StageOpenDice waits mWaitEffectTime - 2 seconds (0.6 with the default) between starting the
    /// per-die sounds and fading the lid.
    /// </summary>
    private float mWaitEffectTime = 2.6f;//切換成等待效果的時間
    /// <summary>
    /// Duration of the lid's TweenAlpha fade in StageOpenDice.
    /// </summary>
    private float mDiceHideTime = 1;//骰子上蓋的隱藏時間
    /// <summary>
    /// StageShowChipEffect waits this long after sending losing chips to the table before paying
    /// winners. The losing-chip tweens themselves use a fixed 0.6 s in TableCoin_Recycle.
    /// </summary>
    private float mLoseChipBackTime = 0.6f;//莊家籌碼回收的移動時間
    /// <summary>
    /// Gap between consecutive per-die sounds in PlayPrizeSound stage 1, plus one extra gap after
    /// the last die.
    /// </summary>
    private float mDiceSoundTime = 0.5f;//音效撥放時間
    #endregion
    #region 屬性
    /// <summary>
    /// The setter goes through SetPlayerLevel, so assigning a level also recomputes all four area
    /// limits and both limit labels. The stored value is clamped to mMaxPlayerLevel.
    /// </summary>
    public ushort PlayerLevel//1~500
    {
        get { return mPlayerLevel; }
        set { SetPlayerLevel(value); }
    }
    /// <summary>
    /// Caps each triple kind 17–23 per player in CheckBetRule. It is also the value shown on the
    /// second limit label and the threshold for chip trimming in DoChipUpdate.
    /// </summary>
    public int Area_Triple // 各種區域下注上限
    {
        get { return mArea_Triple; }
        set { mArea_Triple = value; }
    }
    /// <summary>
    /// Caps each total kind 1–14 per player in CheckBetRule.
    /// </summary>
    public int Area_Total // 各種區域下注上限
    {
        get { return mArea_Total; }
        set { mArea_Total = value; }
    }
    /// <summary>
    /// Caps kinds 15 and 16 per player in CheckBetRule and is shown on the first limit label.
    /// </summary>
    public int Area_BigSmall // 各種區域下注上限
    {
        get { return mArea_BigSmall; }
        set { mArea_BigSmall = value; }
    }
    /// <summary>
    /// Caps the single-face kinds 24–29 per player in CheckBetRule.
    /// </summary>
    public int Area_Point // 各種區域下注上限
    {
        get { return mArea_Point; }
        set { mArea_Point = value; }
    }
    public TAudio Aud_ContinueBet
    {
        set { mAud_ContinueBet = value; }
        get { return mAud_ContinueBet; }
    }
    /// <summary>
    /// The local player's server-confirmed bets for the current round, at index bet kind - 1.
    /// DoSetBetData fills it and ClearBetData zeroes it.
    /// </summary>
    public rSB_BetData BetData
    {
        get { return mBetData; }
    }
    /// <summary>
    /// Copy of the last round that had any bet, written by DoSetBetData's caller DoSetBeforeBetData
    /// at game end. CheckContinueBet and SetContinueBet read it.
    /// </summary>
    public rSB_BetData BeforeBetData
    {
        get { return mBeforeBetData; }
    }
    public float ShakeSpeed
    {
        get { return mShakeSpeed; }
        set { mShakeSpeed = value; }
    }
    /// <summary>
    /// Seconds left in the wager countdown. DoNewGame sets 30 and DoBetTimeReciprocal subtracts
    /// RealTick. Once time runs out it is parked at -10, so the expiry branch runs only once.
    /// </summary>
    public float BetTime
    {
        get { return mBetTime; }
        set { mBetTime = value; }
    }
    public bool IsAutoBet
    {
        get { return mIsAutoBet; }
        set { mIsAutoBet = value; }
    }
    public float ChipBackTime
    {
        get { return mChipBackTime; }
        set { mChipBackTime = value; }
    }
    public float OpenDiceTime
    {
        get { return mOpenDiceTime; }
        set { mOpenDiceTime = value; }
    }
    public float WaitEffectTime
    {
        get { return mWaitEffectTime; }
        set { mWaitEffectTime = value; }
    }
    public float DiceHideTime
    {
        get { return mDiceHideTime; }
        set { mDiceHideTime = value; }
    }
    public float DiceSoundTime
    {
        get { return mDiceSoundTime; }
        set { mDiceSoundTime = value; }
    }
    /// <summary>
    /// Remaining automatic continue bets. DoStageAction decrements it, and CheckAutoBet switches
    /// auto mode off when it reads 0.
    /// </summary>
    public byte AutoBetTime
    {
        get { return mAutoBetTime; }
        set { mAutoBetTime = value; }
    }
    /// <summary>
    /// True once the local player has made a continue bet during this wager stage. It is reset to
    /// false at each BeginWager and on a full clear.
    /// </summary>
    public bool IsContinueBet
    {
        get { return mIsContinueBet; }
        set { mIsContinueBet = value; }
    }
    /// <summary>
    /// Set to true when Button_AutoBet sends a continue bet immediately. Set to false when the
    /// player had already continued this round.
    /// </summary>
    public bool IsAutoContinueBet
    {
        get { return mIsAutoContinueBet; }
        set { mIsAutoContinueBet = value; }
    }
    #endregion
    #region 宣告
    #region UI
    OShake mShake;
    public TUI_SicBo UI
    {
        get { return GetUI(); }
    }
    /// <summary>
    /// Casts the base class's mUI to the game-specific UI type. It is only valid after Awake has
    /// assigned mUI.
    /// </summary>
    private TUI_SicBo GetUI()
    {
        return (TUI_SicBo)mUI;
    }
    #endregion
    #region 遊戲
    private float mBetTime;//下注時間計算
    /// <summary>
    /// Open-dice progress: 0 means idle or reset, 1 is set by DoOpenDice, and 2 to 6 are set as
    /// DoOpenDiceStage and the Stage coroutines advance. DoNewGame's reset to 0 makes CheckStage
    /// end any sequence still running.
    /// </summary>
    private byte mOpenDiceStage;//開牌階段紀錄
    /// <summary>
    /// Incremented by every DoOpenDice. Each DoOpenDiceStage run keeps its own copy and only
    /// continues while the two match, so only the newest sequence animates.
    /// </summary>
    private int mNowOpenDiceIdx;//開牌"這次"動態用
    private byte mAutoBetTime;//自動時間紀錄
    private bool mIsZoom;//是否放大投注歷史紀錄介面
    /// <summary>
    /// Becomes true only at the ReadyGame stage. Before that, Rcv_TableInfo ignores table data and
    /// every later stage just shows the waiting screen.
    /// </summary>
    private bool mIsStartGame;//是否已開遊戲
    #endregion
    #region BetData
    /// <summary>
    /// The 1-based bet kind of the area the local player last clicked, taken from the click payload
    /// in DoChipBet.
    /// </summary>
    public byte mSelfBetKind;//只有自家押注時用這欄位串值
    /// <summary>
    /// Per-area total bet by other players only, because SetTotalMoney is called just for non-local
    /// seats. It sizes the shared other-player chip stacks and is zeroed in SetPrizeFrameStop.
    /// </summary>
    int[] mBetKind_TotalMoney;//各區域目前下注總額
    private bool mIsContinueBet;//是否可以點選續押
    private bool mIsAutoContinueBet;//是否自動續押
    #endregion
    #region DataMsg
    rSB_BetData mBetData;//等候下注前用來儲存玩家下注相關資訊
    rSB_BetData mBeforeBetData;//用來存放上一次押注的資料
    rDiceData mDiceData;//骰子的數據
    /// <summary>
    /// Indexed by server seat 1–7. Each entry's GameSeatIdx says which on-screen slot shows that
    /// player.
    /// </summary>
    rJoinTablePlayer_SB[] mPlayerData;//玩家的數據
    /// <summary>
    /// Indexed by GameSeatIdx, not by server seat. Each entry holds per-kind bets, their total and
    /// the round's winnings for one on-screen slot.
    /// </summary>
    public rPlayerBetData[] mPlayerBetData;//玩家的押注數據
    /// <summary>
    /// BetKind_BetChip holds 58 stacks: entries 0–28 are the local player's chips per area and
    /// 29–57 are the shared other-player chips. Each stack has 10 chip sprites in
    /// BetKind_MoveBetChip.
    /// </summary>
    rTableBetCoin mTableBetCoin;//每個押注區域個別的數據
    /// <summary>
    /// Scratch buffer for the 29 per-area records read by SetContinueBetData.
    /// </summary>
    rBetCoinAry[] mBetCoinAry;
    /// <summary>
    /// Chips that have been clicked but not yet sent. CheckBetRule adds to it and Send_Bet drains
    /// it. Its totals count towards the funds and limit checks, so batched clicks cannot exceed the
    /// limits.
    /// </summary>
    rTempCoinAry mTempBetData;//暫存押注封包用
    rSicBoRedressMoney mRedressMoney;//區域漏注時所回覆到的分數，使用此結構來記錄
    rSB_Stage_Obj mStageObj;//每個階段獨有的UI控制項
    /// <summary>
    /// Current server stage. Comparisons such as below OpenDice in SetPrizeFrame and at or after
    /// OpenDice in DoBetTimeReciprocal depend on the enum's numeric order.
    /// </summary>
    public Const_SicBo.SBStage mStage;
    rOpenDice mOpenDice;//暫存開牌UI控制項
    /// <summary>
    /// Sixteen history rows. Row 15 shows the newest result and lower rows show older ones.
    /// </summary>
    rHistory_OpenDice[] mHistory_OpenDice;//暫存歷史記錄中的UI控制項
    /// <summary>
    /// The separate History row object. SetAllHistoryData writes the latest result's point and
    /// result text into its labels.
    /// </summary>
    rHistory_OpenDice mTempHistory_OpenDice;//用來暫存上一把開牌資料
    rSicBoPrizeMoney mPrizeMoney;//獎金資訊
    /// <summary>
    /// Indexed by GameSeatIdx. DoPrizeMoney stores the server seat and new balance here, and
    /// SetChipEffect applies them once the chip animation starts.
    /// </summary>
    rWinMoney[] mWinMoney;//玩家獲獎
    #endregion
    #region GameObject
    GameObject[] mPlayerInfo;//單玩家資訊的Game Object
    GameObject[] mBetKind;//暫存各個押注區域的UI項目
    UISprite[] mPrize_Frame;//各個押注區域框框
    UISprite[] mOtherFrame;//其他變化特殊的
    GameObject mDice_Cup;//靜止的骰盅
    GameObject mOpen_Cup;//跑骰子可以打開的骰盅
    GameObject[] mRecycle_Coin;//各個玩家區域玩家贏錢回收的地方
    GameObject mHistory_Container;
    GameObject mBet_odds_Container;
    /// <summary>
    /// Per-slot placeholders shown while a seat is empty. Slot 4 has none because it always holds
    /// the local player.
    /// </summary>
    GameObject[] vVacancy;//自動退坐產生的空位物件
    GameObject mButtonContainer;//按鈕區域
    GameObject mPlayerLucky;//漫畫贏錢
    GameObject mPlayerBad;//漫畫輸錢
    GameObject mRecycle_Table;//回收桌面  
    GameObject mAutoTime;//自動剩餘次數
    #endregion
    #region UISprite
    UISprite mAlpha;//遮罩層
    UISprite mTime_Color;//遊戲的時間累積，形成累積動畫
    UISprite mTenTime_Sprite;//十位數
    UISprite mUnitTime_Sprite;//個位數
    UISprite mHistory_Sprite;//歷史紀錄按鈕，出來時按鈕的跳動
    UISprite mBet_odds_Sprite;//押注區域按鈕
    UISprite mPleaseBet_Sprite;//請下注字樣
    UISprite mStopBet_Sprite;//封單字樣 
    #endregion
    #region Label
    UILabel mTotalMoney;//目前玩家身上擁有的總額
    UILabel[] mPlayer_NowMoney_Label;//每個玩家目前所有的金額
    UILabel[] mPlayer_BetMoney_Label;//每個玩家目前下注的金額
    UILabel[] mPlayer_Name_Label;//每個玩家的名字
    UILabel[] mPlayer_PrizeMoney_Label;//每個玩家的輸贏金額
    UILabel mMaxBetAreaOne;//大小區域壓注上限
    UILabel mMaxBetAreaTwo;//點數區域押注上限
    UILabel mAutoTimeLable;//剩餘自動次數
    #endregion
    #region 單參數
    private ushort mPlayerLevel;
    private int mArea_Triple;
    private int mArea_Total;
    private int mArea_BigSmall;
    private int mArea_Point;
    /// <summary>
    /// Start positions of each area's own and other-player chip stacks, captured in Init. Resets
    /// use them to put the stacks back after recycle animations have moved them.
    /// </summary>
    Vector3[] Own_BetCoin_LocalPosition;//各押注區域初始位置紀錄
    Vector3[] Other_BetCoin_LocalPosition;//各押注區域初始位置紀錄
    AnimationCurve mAnimationCurve;//動畫曲線
    /// <summary>
    /// Whether auto continue-betting is running. Button_AutoBet toggles it, and SetContinueStop or
    /// CheckAutoBet clear it.
    /// </summary>
    bool mIsAutoBet;//是否自動續押
    #endregion
    #region Button
    /// <summary>
    /// Button_01, Button_02 and Button_03 in the language-specific button container, wired in Init
    /// to clear, continue and auto betting.
    /// </summary>
    UIButton mBtn1;
    UIButton mBtn2;
    UIButton mBtn3;
    #endregion
    #region Audio
    TAudio mAud_ContinueBet;
    TAudio mAud_TimeReciprocal;
    TAudio mAud_CountDown;
    TAudio mAud_LoseMoney;
    TAudio mAud_WinMoney;
    TAudio mAud_ShowHistroy;
    TAudio mAud_ShakeDice;
    TAudio mAud_StartBet;
    TAudio mAud_ShowOpenDice;
    TAudio mAud_Open3DDice;
    TAudio mAud_ChangePage;
    TAudio mAud_PrizeFlash;
    TAudio[] mAud_SicboBS;
    TAudio[] mAud_Sicbo;
    TAudio[] mAud_Sicbo_MG;
    #endregion
    //歷史開牌紀錄
    private List<rHistoryLabel> History_List = new List<rHistoryLabel>();
    #endregion
    #region Unity
    /// <summary>
    /// Pins this object at local z -10 with neutral rotation and scale, fetches the UI and
    /// registers every sound source with the audio manager. It then starts Init, which attaches
    /// clips to these sources once the asset loads finish.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        transform.localPosition = new Vector3(0, 0, -10);
        transform.localEulerAngles = new Vector3(0, 0, 0);
        transform.localScale = new Vector3(1, 1, 1);
        mUI = GameInfo.UIMgr.GetUI(eUI.SicBo);
        mStage = Const_SicBo.SBStage.SBActKind_None;
        Aud_Music = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_Music"), eAudio.Music);
        Aud_SingleBet = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_SingleBet"), eAudio.Sound);
        mAud_ContinueBet = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ContinueBet"), eAudio.Sound);
        mAud_TimeReciprocal = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_TimeReciprocal"), eAudio.Sound);
        mAud_CountDown = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_CountDown"), eAudio.Sound);
        mAud_LoseMoney = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_LoseMoney"), eAudio.Sound);
        mAud_WinMoney = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_WinMoney"), eAudio.Sound);
        mAud_ShowHistroy = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ShowHistroy"), eAudio.Sound);
        mAud_ShakeDice = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ShakeDice"), eAudio.Sound);
        mAud_StartBet = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_StartBet"), eAudio.Sound);
        mAud_ShowOpenDice = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ShowOpenDice"), eAudio.Sound);
        mAud_Open3DDice = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_Open3DDice"), eAudio.Sound);
        mAud_ChangePage = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ChangePage"), eAudio.Sound);
        mAud_PrizeFlash = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_PrizeFlash"), eAudio.Sound);
        mAud_Sicbo_MG = new TAudio[6];
        mAud_Sicbo = new TAudio[6];
        // Six per-face sources for each of the two face sound sets. Loop index i maps to face i +
        // 1.
        for (byte i = 0; i < 6; i++)
        {
            mAud_Sicbo_MG[i] = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_Sicbo_MG_" + (i + 1)), eAudio.Sound);
            mAud_Sicbo[i] = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_Sicbo" + (i + 1)), eAudio.Sound);
        }
        // Fourteen sources for totals 4 to 17, named with suffix i + 4, so the index is total - 4
        // as PlayPrizeSound expects.
        mAud_SicboBS = new TAudio[14];
        for (byte i = 0; i < 14; i++)
            mAud_SicboBS[i] = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_SicboBS" + (i + 4)), eAudio.Sound);
        UI.OUIPokerBet.Aud_ChangeChip = GameInfo.AudioMgr.Add(UI.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ChangeChip"), eAudio.Sound);
        this.StartCoroutine(Init());

    }

    protected override void Start()
    {
    }

    protected override void Update()
    {
        base.Update();
        CheckIsIntoFinish();
    }

    /// <summary>
    /// Releases the audio sources registered in Awake. The loop counts must match the array sizes
    /// created there (14 and 6).
    /// </summary>
    private void OnDestroy()
    {
        Aud_Music.Free();
        Aud_SingleBet.Free();
        mAud_ContinueBet.Free();
        mAud_TimeReciprocal.Free();
        mAud_CountDown.Free();
        mAud_LoseMoney.Free();
        mAud_WinMoney.Free();
        mAud_ShowHistroy.Free();
        mAud_ShakeDice.Free();
        mAud_StartBet.Free();
        mAud_ShowOpenDice.Free();
        mAud_Open3DDice.Free();
        for (byte i = 0; i < 14; i++)
            mAud_SicboBS[i].Free();
        for (byte i = 0; i < 6; i++)
        {
            mAud_Sicbo_MG[i].Free();
            mAud_Sicbo[i].Free();
        }
    }
    /// <summary>
    /// 初始設定
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator Init()
    {
        //先初始構造，不能為空
        mBetData = new rSB_BetData();
        // Every data record is allocated before any UI lookup, because the loops below write into
        // their inner arrays. Seat-sized arrays get 8 entries so that server seats 1–7 index them
        // directly.
        mBeforeBetData = new rSB_BetData();
        mStageObj = new rSB_Stage_Obj();
        mDiceData = new rDiceData();
        mOpenDice = new rOpenDice();
        mRedressMoney = new rSicBoRedressMoney();
        mPrizeMoney = new rSicBoPrizeMoney();
        mTableBetCoin = new rTableBetCoin();
        mPlayerData = new rJoinTablePlayer_SB[mMaxPlayerNum + 1];
        mPlayerBetData = new rPlayerBetData[mMaxPlayerNum + 1];
        mHistory_OpenDice = new rHistory_OpenDice[mMaxHistoryNum];
        mTempHistory_OpenDice = new rHistory_OpenDice();
        mBetCoinAry = new rBetCoinAry[mMaxBetKind];
        mTempBetData = new rTempCoinAry();
        mPlayerInfo = new GameObject[mMaxPlayerNum + 1];
        mBetKind = new GameObject[mMaxBetKind];
        mPrize_Frame = new UISprite[mMaxBetKind];
        mOtherFrame = new UISprite[3];
        mRecycle_Coin = new GameObject[mMaxPlayerNum + 1];
        vVacancy = new GameObject[mMaxPlayerNum + 1];
        mBetKind_TotalMoney = new int[mMaxBetKind];
        Own_BetCoin_LocalPosition = new Vector3[29];
        Other_BetCoin_LocalPosition = new Vector3[29];
        mPlayer_Name_Label = new UILabel[mMaxPlayerNum + 1];
        mPlayer_NowMoney_Label = new UILabel[mMaxPlayerNum + 1];
        mPlayer_BetMoney_Label = new UILabel[mMaxPlayerNum + 1];
        mPlayer_PrizeMoney_Label = new UILabel[mMaxPlayerNum + 1];
        mAnimationCurve = new AnimationCurve(Const_SicBo.KeyFrame);
        mWinMoney = new rWinMoney[mMaxPlayerNum + 1];
        // Every seat starts with GameSeatIdx 0, which ClearBetData, BetCoin_Recycle and
        // SetChipEffect treat as an empty seat.
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            mPlayerBetData[i] = new rPlayerBetData();
            mPlayerData[i] = new rJoinTablePlayer_SB();
            mPlayerData[i].GameSeatIdx = 0;
        }
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
            mWinMoney[i] = new rWinMoney();
        SetWinMoneyReset();
        for (int i = 0; i < mMaxHistoryNum; i++)
            mHistory_OpenDice[i] = new rHistory_OpenDice();
        //↓下注項目頁面
        for (int i = 0; i < mMaxBetKind; i++)//各種下注區域點擊設定
            UI.OnUIClick("Panel_SicBo/SBContainer/BetContainer/BetKind_" + (i + 1), Button_Chip_Click, (byte)(i + 1));
        // The area buttons are wired to pass n = index + 1 as their payload. Here each area also
        // gets a pending-bet record and a continue-bet record.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mBetCoinAry[i] = new rBetCoinAry();
            mTempBetData.BetCoinAry[i] = new rBetCoinAry();
        }
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mBetKind[i] = UI.FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_" + (i + 1)).gameObject;
            mPrize_Frame[i] = mBetKind[i].transform.Find("Prize_Frame").GetComponent<UISprite>();
        }
        for (int i = 0; i < 3; i++)
        {
            mOtherFrame[i] = UI.FindChild("Panel_SicBo/SBContainer/BetContainer/Background_" + (i + 1) + "/Prize_Frame").GetComponent<UISprite>();
        }
        // Own stacks go at index i and other-player stacks at i + 29. Each start position is
        // recorded so later resets can restore it.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mTableBetCoin.BetKind_BetChip[i] = mBetKind[i].transform.Find("OwnBet").gameObject;
            Own_BetCoin_LocalPosition[i] = mTableBetCoin.BetKind_BetChip[i].transform.localPosition;
            mTableBetCoin.BetKind_BetChip[i + mMaxBetKind] = mBetKind[i].transform.Find("OtherBet").gameObject;
            Other_BetCoin_LocalPosition[i] = mTableBetCoin.BetKind_BetChip[i + mMaxBetKind].transform.localPosition;
        }
        // All 58 stacks get their 10 chip sprites hidden at the stack origin. Depths run from 3 to
        // 12, so later chips in a stack draw above earlier ones.
        for (int bBetKind = 0; bBetKind < mMaxBetKind * 2; bBetKind++)
        {
            for (int bChip_Idx = 0; bChip_Idx < 10; bChip_Idx++)
            {
                mTableBetCoin.BetKind_MoveBetChip[bBetKind][bChip_Idx] = mTableBetCoin.BetKind_BetChip[bBetKind].transform.Find("Chip_" + (bChip_Idx + 1)).GetComponent<UISprite>();
                mTableBetCoin.BetKind_MoveBetChip[bBetKind][bChip_Idx].depth = 3 + bChip_Idx;
                mTableBetCoin.BetKind_MoveBetChip[bBetKind][bChip_Idx].transform.localPosition = new Vector3(0, 0, 0);
                mTableBetCoin.BetKind_MoveBetChip[bBetKind][bChip_Idx].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mTableBetCoin.BetNumObj[i] = mBetKind[i].transform.Find("BetNum").gameObject;
            mTableBetCoin.BetNumObj[i].SetActive(false);
            mTableBetCoin.BetKindNum[i] = mBetKind[i].transform.Find("BetNum/BetNumLabel").GetComponent<UILabel>();
        }
        // Slot 0 is skipped. Slot 4 gets money labels but no vacancy, name label or icon, because
        // it is the local player's slot.
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            if (i > 0)
            {
                mPlayerInfo[i] = UI.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + i).gameObject;
                mRecycle_Coin[i] = mPlayerInfo[i].transform.Find("Recycle_Coin").gameObject;
                mPlayer_NowMoney_Label[i] = UI.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + i + "/NowMoney/Value").GetComponent<UILabel>();
                mPlayer_BetMoney_Label[i] = UI.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + i + "/BetMoney/Value").GetComponent<UILabel>();
                mPlayer_PrizeMoney_Label[i] = mPlayerInfo[i].transform.Find("PrizeMoney").GetComponent<UILabel>();
                if (i != 4)
                {
                    vVacancy[i] = UI.FindChild("Panel_SicBo/InfoContainer/Vacancy_Container/Vacancy" + i).gameObject;
                    vVacancy[i].GetComponent<UISprite>().spriteName = "Vacancy" + GameInfo.RoleMgr.LanguageString;
                    mPlayer_Name_Label[i] = UI.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + Const_SicBo.PlayerInfo_Index[i] + "/Name").GetComponent<UILabel>();
                    UI.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + Const_SicBo.PlayerInfo_Index[i] + "/Icon").gameObject.AddComponent<OUISymbol>();
                    mPlayerInfo[i].transform.Find("Icon").GetComponent<OUISymbol>().Reset();
                    mPlayerInfo[i].SetActive(false);
                }
            }
        }
        mRecycle_Table = UI.FindChild("Panel_SicBo/InfoContainer/Recycle_Coin").gameObject;
        mStageObj.ReadyGame = UI.FindChild(Const_SicBo.PATH_STAGE_READYGAME).gameObject;
        mStageObj.BeginWager = UI.FindChild(Const_SicBo.PATH_STAGE_BEGINWAGER).gameObject;
        mStageObj.Shake = UI.FindChild(Const_SicBo.PATH_STAGE_SHAKE).gameObject;
        mStageObj.OpenDice = UI.FindChild(Const_SicBo.PATH_STAGE_OPENDICE).gameObject;
        mStageObj.Alpha = UI.FindChild(Const_SicBo.PATH_STAGE_ALPHA).gameObject;
        UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container").GetComponent<UIWidget>().SetAnchor(this.transform.parent.parent);
        mHistory_Container = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container").gameObject;
        mBet_odds_Container = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Container").gameObject;
        mBet_odds_Container.SetActive(false);
        for (int i = 0; i < mMaxDiceNum; i++)
        {
            mOpenDice.Dice_3D[i] = mStageObj.OpenDice.transform.Find("Dice_3D/Dice" + (i + 1)).GetComponent<UISprite>();
            mOpenDice.Dice_2D[i] = mStageObj.OpenDice.transform.Find("Dice_2D/Dice" + (i + 1)).GetComponent<UISprite>();
        }
        mOpenDice.Obj_Dice_3D = mStageObj.OpenDice.transform.Find("Dice_3D").gameObject;
        mOpenDice.Obj_Dice_2D = mStageObj.OpenDice.transform.Find("Dice_2D").gameObject;
        mOpenDice.Obj_DiceCup_Top = mOpenDice.Obj_Dice_3D.transform.Find("DiceCup_Top").gameObject;
        mOpenDice.Obj_Point = mStageObj.OpenDice.transform.Find("Point").gameObject;
        mOpenDice.Obj_Point.SetActive(false);
        // Two digit sprites for the total: point[0] shows the units digit and point[1] the tens
        // digit, as filled by SetDiceData_Word.
        for (int i = 0; i < 2; i++)
        {
            mOpenDice.point[i] = mStageObj.OpenDice.transform.Find("Point/Point_" + (i + 1)).GetComponent<UISprite>();
            mOpenDice.point[i].spriteName = "";
        }
        mOpenDice.BigSmall = mStageObj.OpenDice.transform.Find("Point/word").GetComponent<UISprite>();
        mOpenDice.BigSmall.spriteName = "";
        // History rows start hidden with blank dice. SetHistoryListData reveals them as entries
        // arrive.
        for (int i = 0; i < mMaxHistoryNum; i++)
        {
            mHistory_OpenDice[i].Item = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History_" + (i + 1)).gameObject;
            mHistory_OpenDice[i].Item.SetActive(false);
            for (int j = 0; j < mMaxDiceNum; j++)
            {
                mHistory_OpenDice[i].Dice_2D[j] = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History_"
                    + (i + 1) + "/Dice" + (j + 1)).GetComponent<UISprite>();
                mHistory_OpenDice[i].Dice_2D[j].spriteName = "";
            }
            mHistory_OpenDice[i].point = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History_" + (i + 1) + "/Point").GetComponent<UILabel>();
            mHistory_OpenDice[i].BigSmall = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History_" + (i + 1) + "/BigSmall").GetComponent<UILabel>();
        }
        mTempHistory_OpenDice.Item = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History").gameObject;
        mTempHistory_OpenDice.Item.SetActive(false);
        for (int j = 0; j < mMaxDiceNum; j++)
        {
            mTempHistory_OpenDice.Dice_2D[j] = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History"
                + "/Dice" + (j + 1)).GetComponent<UISprite>();
            mTempHistory_OpenDice.Dice_2D[j].spriteName = "";
        }
        mTempHistory_OpenDice.point = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History/Point").GetComponent<UILabel>();
        mTempHistory_OpenDice.BigSmall = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History/BigSmall").GetComponent<UILabel>();
        mHistory_Sprite = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Buton/Background").GetComponent<UISprite>();
        mBet_odds_Sprite = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Button/Background").GetComponent<UISprite>();
        mTime_Color = UI.FindChild("Panel_SicBo/InfoContainer/Table/Time/Time_Color").GetComponent<UISprite>();
        mTime_Color.fillAmount = 0;
        mTenTime_Sprite = UI.FindChild("Panel_SicBo/InfoContainer/Table/Time/Value_1").GetComponent<UISprite>();
        mUnitTime_Sprite = UI.FindChild("Panel_SicBo/InfoContainer/Table/Time/Value_2").GetComponent<UISprite>();
        // The countdown starts as a single, centred units digit. DoStageAction shows the tens
        // digit and shifts the units digit right when wagering begins.
        mTenTime_Sprite.spriteName = "number_0";
        mTenTime_Sprite.gameObject.SetActive(false);
        mUnitTime_Sprite.spriteName = "number_0";
        mUnitTime_Sprite.transform.localPosition = new Vector3(0, 0, 0);
        mOpen_Cup = mStageObj.Shake.transform.Find("DiceCup").gameObject;
        mOpen_Cup.AddComponent<TweenRotation>();
        mDice_Cup = UI.FindChild("Panel_SicBo/InfoContainer/Table/Dice_Cup").gameObject;
        mDice_Cup.SetActive(false);
        mButtonContainer = UI.FindChild("Panel_SicBo/SBContainer/ButtonContainer" + GameInfo.RoleMgr.LanguageString).gameObject;
        mButtonContainer.transform.localScale = Vector3.one;
        mButtonContainer.SetActive(false);
        mPlayerLucky = UI.FindChild("Item_SicBo/Mat_Lucky");
        mPlayerLucky.SetActive(false);
        mPlayerBad = UI.FindChild("Item_SicBo/Mat_Bad");
        mPlayerBad.SetActive(false);
        mPleaseBet_Sprite = UI.FindChild("Panel_SicBo/InfoContainer/Table/BetStage/word1").GetComponent<UISprite>();
        mPleaseBet_Sprite.spriteName = "please" + GameInfo.RoleMgr.LanguageString;
        mPleaseBet_Sprite.gameObject.SetActive(false);
        mStopBet_Sprite = UI.FindChild("Panel_SicBo/InfoContainer/Table/BetStage/word").GetComponent<UISprite>();
        mStopBet_Sprite.spriteName = "stop" + GameInfo.RoleMgr.LanguageString;
        // Outside wagering the stop text is shown. DoBetTimeReciprocal swaps the two texts while
        // time remains.
        mStopBet_Sprite.gameObject.SetActive(true);
        mBtn1 = mButtonContainer.transform.Find("Button_01").GetComponent<UIButton>();
        mBtn2 = mButtonContainer.transform.Find("Button_02").GetComponent<UIButton>();
        mBtn3 = mButtonContainer.transform.Find("Button_03").GetComponent<UIButton>();
        // Auto betting starts disabled. DoStageAction enables it only when CheckContinueBet
        // passes.
        mBtn3.isEnabled = false;
        mAutoTimeLable = mButtonContainer.transform.Find("Button_03/Background2/AutoTime").GetComponent<UILabel>();
        mAutoTime = mButtonContainer.transform.Find("Button_03/Background2").gameObject;
        mAutoTime.SetActive(false);
        mMaxBetAreaOne = UI.FindChild("Panel_SicBo/InfoContainer/Table/BetRule/word").GetComponent<UILabel>();
        mMaxBetAreaTwo = UI.FindChild("Panel_SicBo/InfoContainer/Table/BetRule/word1").GetComponent<UILabel>();
        UI.OnUIClick(Const_SicBo.ButtonContainer + GameInfo.RoleMgr.LanguageString + "/Button_01", Button_ClearBet);
        UI.OnUIClick(Const_SicBo.ButtonContainer + GameInfo.RoleMgr.LanguageString + "/Button_02", Button_ContinueBet);
        UI.OnUIClick(Const_SicBo.ButtonContainer + GameInfo.RoleMgr.LanguageString + "/Button_03", Button_AutoBet);
        UI.OnUIClick("Panel_SicBo/InfoContainer/Table/History/Container/History_Buton", Button_History);
        UI.OnUIClick("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Button", Button_Betting_odds);
        UI.OnUIClick("Panel_SicBo/InfoContainer/Table/History/Container/Zoom", Button_Zoom);
        UI.FindChild("Panel_SicBo/InfoContainer/Button_Quit").GetComponent<UIWidget>().SetAnchor(this.transform.parent.parent);
        // DoHideTableInfo uses every reference found above, so it must stay after those lookups.
        DoHideTableInfo();
        // MaxBetMoney and the player level are set only after the limit labels exist, because the
        // PlayerLevel setter writes to them.
        MaxBetMoney = 50000;
        PlayerLevel = GameInfo.RoleMgr.Base.LV;
        AutoBetTime = mMaxAutoTime;
        // For any LangKind other than 1, the odds tab is hidden and the history tab is widened to
        // take its place.
        if (GameInfo.LangKind != 1)
        {
            UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Button").gameObject.SetActive(false);
            mHistory_Sprite.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Left;
            mHistory_Sprite.width = 208;
            UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Buton/Label").transform.localPosition = new Vector3(55, -2.4f);
        }
        // Asset loads run one after another. IsInitFinish is raised only after all of them have
        // completed.
        yield return StartCoroutine(LoadAudio("Aud_Background", "SicBoBG"));
        yield return StartCoroutine(LoadAudio("Aud_DiceType", "ShowHistroy"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));
        yield return StartCoroutine(LoadAllAudio("Aud_GameEnd"));
        yield return StartCoroutine(LoadAllAudio("Aud_PointBS"));
        yield return StartCoroutine(LoadAllAudio("Aud_PointSound"));
        yield return StartCoroutine(LoadAllAudio("Aud_PointTriple"));
        IsInitFinish = true;
    }
    #endregion
    #region  Load
    /// <summary>
    /// Loads one named clip from the language-specific audio folder under persistentDataPath. The
    /// background clip starts looping at once; the history clip is only attached. Any other name is
    /// loaded and then discarded, and a failed load leaves the source untouched.
    /// </summary>
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        {
            TResObject vObject = new TResObject();
            string vFileName = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/Audios/";
            yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vFileName, vName, vAudioName, vObject));
            if (vName == "Aud_Background" && vObject.Obj != null)
            {
                Aud_Music.clip = vObject.Obj as AudioClip;
                Aud_Music.playOnAwake = false;
                Aud_Music.loop = true;
                Aud_Music.Play();
            }
            if (vName == "Aud_DiceType" && vObject.Obj != null)
            {
                mAud_ShowHistroy.clip = vObject.Obj as AudioClip;
                mAud_ShowHistroy.playOnAwake = false;
                mAud_ShowHistroy.loop = false;
            }
            vObject.Dispose();
        }
    }

    /// <summary>
    /// Loads a whole asset group and matches each asset to a source by name. Names that match
    /// nothing are ignored, and the resource object is disposed once the clips have been taken from
    /// it.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName)
    {
        {
            TResObject vObject = new TResObject();
            string vFileName = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/Audios/";
            yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vFileName, vName, vObject));
            if (vName == "Aud_GameEnd" && vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    if (vObject.Objs[i].name == "LoseMoney")
                    {
                        mAud_LoseMoney.clip = vObject.Objs[i] as AudioClip;
                        mAud_LoseMoney.playOnAwake = false;
                        mAud_LoseMoney.loop = false;
                    }
                    if (vObject.Objs[i].name == "WinMoney")
                    {
                        mAud_WinMoney.clip = vObject.Objs[i] as AudioClip;
                        mAud_WinMoney.playOnAwake = false;
                        mAud_WinMoney.loop = false;
                    }
                    if (vObject.Objs[i].name == "PrizeFlash")
                    {
                        mAud_PrizeFlash.clip = vObject.Objs[i] as AudioClip;
                        mAud_PrizeFlash.playOnAwake = false;
                        mAud_PrizeFlash.loop = false;
                    }
                }
            }
            if (vName == "Aud_Game" && vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    if (vObject.Objs[i].name == "ChangeChip")
                    {
                        UI.OUIPokerBet.Aud_ChangeChip.clip = vObject.Objs[i] as AudioClip;
                        UI.OUIPokerBet.Aud_ChangeChip.playOnAwake = false;
                        UI.OUIPokerBet.Aud_ChangeChip.loop = false;
                    }
                    if (vObject.Objs[i].name == "ChangePage")
                    {
                        mAud_ChangePage.clip = vObject.Objs[i] as AudioClip;
                        mAud_ChangePage.playOnAwake = false;
                        mAud_ChangePage.loop = false;
                    }
                    if (vObject.Objs[i].name == "ContinueBet_Chip")
                    {
                        mAud_ContinueBet.clip = vObject.Objs[i] as AudioClip;
                        mAud_ContinueBet.playOnAwake = false;
                        mAud_ContinueBet.loop = false;
                    }
                    if (vObject.Objs[i].name == "CountDown")
                    {
                        mAud_CountDown.clip = vObject.Objs[i] as AudioClip;
                        mAud_CountDown.playOnAwake = false;
                        mAud_CountDown.loop = false;
                    }
                    if (vObject.Objs[i].name == "Open3DDice")
                    {
                        mAud_Open3DDice.clip = vObject.Objs[i] as AudioClip;
                        mAud_Open3DDice.playOnAwake = false;
                        mAud_Open3DDice.loop = false;
                    }
                    if (vObject.Objs[i].name == "ShakeDice")
                    {
                        mAud_ShakeDice.clip = vObject.Objs[i] as AudioClip;
                        mAud_ShakeDice.playOnAwake = false;
                        mAud_ShakeDice.loop = false;
                    }
                    if (vObject.Objs[i].name == "ShowOpenDice")
                    {
                        mAud_ShowOpenDice.clip = vObject.Objs[i] as AudioClip;
                        mAud_ShowOpenDice.playOnAwake = false;
                        mAud_ShowOpenDice.loop = false;
                    }
                    if (vObject.Objs[i].name == "SingleBet_Chip")
                    {
                        Aud_SingleBet.clip = vObject.Objs[i] as AudioClip;
                        Aud_SingleBet.playOnAwake = false;
                        Aud_SingleBet.loop = false;
                    }
                    if (vObject.Objs[i].name == "StartBet")
                    {
                        mAud_StartBet.clip = vObject.Objs[i] as AudioClip;
                        mAud_StartBet.playOnAwake = false;
                        mAud_StartBet.loop = false;
                    }
                    if (vObject.Objs[i].name == "TimeReciprocal")
                    {
                        mAud_TimeReciprocal.clip = vObject.Objs[i] as AudioClip;
                        mAud_TimeReciprocal.playOnAwake = false;
                        mAud_TimeReciprocal.loop = false;
                    }
                }
            }
            if (vName == "Aud_PointBS" && vObject.Objs != null)
            {
                // Asset SicboBS{j+4} goes to index j, so SicboBS11 lands at index 7, matching the
                // DicePoint - 4 lookup in PlayPrizeSound.
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    for (int j = 0; j < 14; j++)
                    {
                        if (vObject.Objs[i].name == ("SicboBS" + (j + 4)))
                        {
                            mAud_SicboBS[j].clip = vObject.Objs[i] as AudioClip;
                            mAud_SicboBS[j].playOnAwake = false;
                            mAud_SicboBS[j].loop = false;
                            break;
                        }
                    }
                }
            }
            if (vName == "Aud_PointTriple" && vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        if (vObject.Objs[i].name == ("Sicbo" + (j + 1)))
                        {
                            mAud_Sicbo[j].clip = vObject.Objs[i] as AudioClip;
                            mAud_Sicbo[j].playOnAwake = false;
                            mAud_Sicbo[j].loop = false;
                            break;
                        }
                    }
                }
            }
            if (vName == "Aud_PointSound" && vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        if (vObject.Objs[i].name == ("Sicbo_MG_" + (j + 1)))
                        {
                            mAud_Sicbo_MG[j].clip = vObject.Objs[i] as AudioClip;
                            mAud_Sicbo_MG[j].playOnAwake = false;
                            mAud_Sicbo_MG[j].loop = false;
                            break;
                        }
                    }
                }
            }
            vObject.Dispose();
        }
    }
    #endregion
    /// <summary>
    /// 設置自己座位
    /// </summary>
    /// <param name="vSeatIdx"></param>
    void SetGameSeatIdx(byte vSeatIdx)
    {
        // Rotates server seats so the local player always sits in on-screen slot 4. arr[k] equals
        // (4 - k) mod 7, and a result of 0 becomes 7. Example with MineSeatIdx 1 (offset 3): seat
        // 2 becomes 5, seat 4 gives 7 % 7 = 0 and becomes 7, and seat 7 gives 10 % 7 = 3. The
        // local seat itself is forced to 4, which the formula would also give.
        if (vSeatIdx == MineSeatIdx)
        {
            mPlayerData[vSeatIdx].GameSeatIdx = 4;
        }
        else
        {
            int[] arr = { 0, 3, 2, 1, 0, 6, 5, 4 };
            if ((vSeatIdx + arr[MineSeatIdx]) % 7 != 0)
                mPlayerData[vSeatIdx].GameSeatIdx = (byte)((vSeatIdx + arr[MineSeatIdx]) % 7);
            else
                mPlayerData[vSeatIdx].GameSeatIdx = 7;
        }
    }
    /// <summary>
    /// 設置續押數據
    /// </summary>
    void SetContinueBet()
    {
        // Copies the previous round's bets into BetData so the local record matches what the
        // continue bet placed. SetContinueBetData calls it after the chips are drawn.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            BetData.Money[i] = BeforeBetData.Money[i];
        }
        BetData.TotalMoney = BeforeBetData.TotalMoney;
        UnityEngine.Debug.Log("BetData Money :" + BetData.TotalMoney);
    }
    /// <summary>
    /// 設置續押數據
    /// </summary>
    /// <param name="vMsg"></param>
    public void SetContinueBetData(ByteArrayBuffer vMsg, byte vSeatIdx)
    {
        // Applies a continue bet for any seat, using 29 per-area records read straight from the
        // buffer, so the caller must already have read the error or seat byte. For the local seat,
        // existing bets and chips are cleared first. Each area's player amount is then replaced by
        // the record's total, other players' amounts also go into mBetKind_TotalMoney, and the
        // matching chip stack is redrawn.
        byte bGameSeatIdx;
        int iMoney;
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mBetCoinAry[i] = vMsg.ReadObject<rBetCoinAry>(mBetCoinAry[i]);
        }
        bGameSeatIdx = 0;
        iMoney = 0;
        if (vSeatIdx == MineSeatIdx)
        {
            bGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
            if (!IsContinueBet)
            {
                IsContinueBet = true;
            }
            // Clearing first stops a second continue from stacking on bets already on the table.
            // The vIndex of 1 passed down to DoClearBetCoin leaves the auto-bet state alone.
            DoClearBetData();
            DoSetTableBetDataOff();
            mBtn2.isEnabled = false;
            mBtn1.isEnabled = true;
            mAud_ContinueBet.Play();
        }
        else
        {
            bGameSeatIdx = mPlayerData[vSeatIdx].GameSeatIdx;
        }
        for (int i = 0; i < mMaxBetKind; i++)
        {
            // Reset before adding, so the record's total replaces the area amount instead of
            // adding to it. For other seats, DoOthertContinueBet has already subtracted the old
            // amount from mBetKind_TotalMoney.
            mPlayerBetData[bGameSeatIdx].Money[i] = 0;
            if (mBetCoinAry[i].TotalMoney > 0)
            {
                iMoney = mBetCoinAry[i].TotalMoney;
                SetPlayerBetData(bGameSeatIdx, i, iMoney);
                if (vSeatIdx != MineSeatIdx)
                {
                    SetTotalMoney((byte)(i), iMoney);
                }
            }
            if (mPlayerBetData[bGameSeatIdx].Money[i] > 0)
            {
                if (vSeatIdx == MineSeatIdx)
                {
                    // Own chips are stacked by the local player's amount in that area. Other
                    // players share one stack sized by the whole area total.
                    StartCoroutine(SetChipObj_BetData
                        (mTableBetCoin.BetKind_MoveBetChip[i],
                        mPlayerBetData[bGameSeatIdx].Money[i], new Vector3(0, 150, 0), Vector3.zero, true));
                    DeSetTableBetData((byte)(i), mPlayerBetData[bGameSeatIdx].Money[i]);
                }
                else
                {
                    StartCoroutine(SetChipObj_ChipClick
                        (mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind], mBetKind_TotalMoney[i], new Vector3(0, 150, 0), Vector3.zero, true));
                }
            }
        }
        if (vSeatIdx == MineSeatIdx)
        {
            SetContinueBet();
            // The shown balance is the wallet minus everything bet this round; for example, 10000
            // - 1500 shows 8500.
            mPlayer_NowMoney_Label[bGameSeatIdx].text = (PlayerMoney - mPlayerBetData[bGameSeatIdx].TotalMoney).ToString();
        }
        else
        {
            mPlayer_NowMoney_Label[bGameSeatIdx].text = (mPlayerData[vSeatIdx].Money - mPlayerBetData[bGameSeatIdx].TotalMoney).ToString();
        }
        mPlayer_BetMoney_Label[bGameSeatIdx].text = mPlayerBetData[bGameSeatIdx].TotalMoney.ToString();
    }
    /// <summary>
    /// 設置玩家押注的數據紀錄
    /// </summary>
    /// <param name="vGameSeatIdx"></param>
    /// <param name="vKind"></param>
    /// <param name="vAddMoney"></param>
    private void SetPlayerBetData(byte vGameSeatIdx, int vKind, int vAddMoney)
    {
        // Adds to one area and to the running total of a GameSeatIdx record. vKind is 0-based
        // here, unlike the 1-based kind in SetBetData.
        mPlayerBetData[vGameSeatIdx].Money[vKind] += vAddMoney;
        mPlayerBetData[vGameSeatIdx].TotalMoney += vAddMoney;
    }
    /// <summary>
    /// 設置各區域目前下注總金額
    /// </summary>
    /// <param name="vBetKind"></param>
    /// <param name="vBetMoney"></param>
    private void SetTotalMoney(byte vBetKind, int vBetMoney)
    {
        // Adds a signed amount to one area's other-player total; ClearBetData passes negative
        // amounts to undo bets. The index is 0-based, and a value above mMaxBetKind shows a bubble
        // message and changes nothing.
        if (vBetKind > mMaxBetKind)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60070), "[FFFF00]");//超過該下注區域可下注金額上限
            return;
        }
        mBetKind_TotalMoney[vBetKind] += vBetMoney;
    }
    /// <summary>
    /// 設置下注數據
    /// </summary>
    /// <param name="vSeatIdx"></param>
    /// <param name="vBetKind"></param>
    /// <param name="vMoney"></param>
    void SetBetData(byte vSeatIdx, byte vBetKind, int vMoney)
    {
        // Records a server-confirmed bet for any seat. The bet kind is 1-based, and the amount
        // goes into that seat's GameSeatIdx record. Bets by other players also feed the area
        // totals. Both money labels are then refreshed from the new total.
        byte bGameSeatIdx = mPlayerData[vSeatIdx].GameSeatIdx;
        if (bGameSeatIdx != mPlayerData[MineSeatIdx].GameSeatIdx)
        {
            mPlayerBetData[bGameSeatIdx].Money[vBetKind - 1] += vMoney;
        }
        else
        {
            mPlayerBetData[bGameSeatIdx].Money[vBetKind - 1] += vMoney;
        }
        mPlayerBetData[bGameSeatIdx].TotalMoney += vMoney;
        if (vSeatIdx != MineSeatIdx)
        {
            SetTotalMoney((byte)(vBetKind - 1), vMoney);
            mPlayer_NowMoney_Label[bGameSeatIdx].text = (mPlayerData[vSeatIdx].Money - mPlayerBetData[bGameSeatIdx].TotalMoney).ToString();
        }
        else
        {
            mPlayer_NowMoney_Label[bGameSeatIdx].text = (PlayerMoney - mPlayerBetData[bGameSeatIdx].TotalMoney).ToString();
        }
        mPlayer_BetMoney_Label[bGameSeatIdx].text = mPlayerBetData[bGameSeatIdx].TotalMoney.ToString();
    }
    /// <summary>
    /// 設置晃動初始值
    /// </summary>
    /// <param name="vObjt"></param>
    /// <param name="vFrom"></param>
    /// <param name="vTo"></param>
    /// <param name="vDuration"></param>
    /// <param name="vStyle"></param>
    /// <param name="vAnimationCurve"></param>
    private void SetShake(TweenTransform vObjt, Transform vFrom, Transform vTo, float vDuration, UITweener.Style vStyle, AnimationCurve vAnimationCurve)
    {
        // Copies the endpoints, duration, style and curve into a TweenTransform without starting
        // it.
        vObjt.from = vFrom;
        vObjt.to = vTo;
        vObjt.duration = vDuration;
        vObjt.style = vStyle;
        vObjt.animationCurve = vAnimationCurve;
    }
    /// <summary>
    /// 設定押注區域UI的顯示
    /// true是顯示下注區
    /// false便是水平位移關閉
    /// </summary>
    /// <param name="vBool"></param>
    private void SetBetUIActive(bool vBool)
    {
        // Showing activates the chip panel and buttons first, then slides them in over 0.2 s.
        // Hiding slides them out and only deactivates them after the same 0.2 s, so the slide is
        // seen before they vanish.
        if (vBool)
        {
            UI.PokerBet.SetActive(vBool);
            this.mButtonContainer.SetActive(vBool);
            TweenPosition.Begin(UI.PokerBet, 0.2f, new Vector3(-35, 0.0f));
            TweenPosition.Begin(mButtonContainer, 0.2f, new Vector3(0f, -11.9f, 0));
        }
        else
        {
            TweenPosition.Begin(UI.PokerBet, 0.2f, new Vector3(730, 0));
            TweenPosition.Begin(mButtonContainer, 0.2f, new Vector3(700, -11.9f, 0));
            StartCoroutine(SetDelayEffect(UI.PokerBet, vBool, 0.2f));
            StartCoroutine(SetDelayEffect(mButtonContainer, vBool, 0.2f));
        }
    }
    /// <summary>
    /// 設置押注區域框框們
    /// </summary>
    private void SetPrizeFrame()
    {
        // Marks winning areas by switching their frame sprite to Prize_Light_Box[0]. That sprite
        // name is the only record of which areas won, and CheckAward reads it later. Nothing
        // happens before the OpenDice stage.
        if ((byte)(mStage) < (byte)(Const_SicBo.SBStage.SBActKind_OpenDice))
            return;
        for (int i = 0; i < mMaxDiceNum; i++)
        {
            // Single-face areas sit at index 22 + face, so a 3 lights index 25. A face rolled
            // twice just sets the same frame again.
            byte bDice_Point = mDiceData.DiceInfo[i];
            mPrize_Frame[22 + bDice_Point].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        // Totals 4–17 map to index total - 4, so a total of 12 lights index 8. Totals 3 and 18
        // have no area.
        if (mDiceData.DicePoint >= 4 && mDiceData.DicePoint <= 17)
        {
            mPrize_Frame[mDiceData.DicePoint - 4].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        // Example 3,3,3: index 18 and mOtherFrame[1] light here. The loop below then lights the
        // any-triple index 22 and mOtherFrame[2] and blocks both halves of the total range.
        // Triples of 4–6 light mOtherFrame[0] instead.
        bool bIsTriple = false;
        if (mDiceData.DiceInfo[0] == 1 && mDiceData.DiceInfo[1] == 1 && mDiceData.DiceInfo[2] == 1)
        {
            mPrize_Frame[16].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[1].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 2 && mDiceData.DiceInfo[1] == 2 && mDiceData.DiceInfo[2] == 2)
        {
            mPrize_Frame[17].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[1].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 3 && mDiceData.DiceInfo[1] == 3 && mDiceData.DiceInfo[2] == 3)
        {
            mPrize_Frame[18].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[1].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 4 && mDiceData.DiceInfo[1] == 4 && mDiceData.DiceInfo[2] == 4)
        {
            mPrize_Frame[19].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[0].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 5 && mDiceData.DiceInfo[1] == 5 && mDiceData.DiceInfo[2] == 5)
        {
            mPrize_Frame[20].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[0].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 6 && mDiceData.DiceInfo[1] == 6 && mDiceData.DiceInfo[2] == 6)
        {
            mPrize_Frame[21].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[0].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        for (int i = 1; i < 7; i++)
        {
            if (mDiceData.DiceInfo[0] == i && mDiceData.DiceInfo[1] == i && mDiceData.DiceInfo[2] == i)
            {
                mPrize_Frame[22].spriteName = Const_SicBo.Prize_Light_Box[0];
                mOtherFrame[2].spriteName = Const_SicBo.Prize_Light_Box[0];
                bIsTriple = true;
                break;
            }
        }
        // The two halves of the total range win only when there is no triple: 4–10 lights index 15
        // and 11–17 lights index 14. Example: 2,4,6 (total 12) lights 24, 26, 28, 8 and 14.
        if (!bIsTriple)
        {
            if (mDiceData.DicePoint >= 4 && mDiceData.DicePoint <= 10)
            {
                mPrize_Frame[15].spriteName = Const_SicBo.Prize_Light_Box[0];
            }
            if (mDiceData.DicePoint >= 11 && mDiceData.DicePoint <= 17)
            {
                mPrize_Frame[14].spriteName = Const_SicBo.Prize_Light_Box[0];
            }
        }
        // Every frame is shown. SetFrameEffect pulses the lit ones and holds the rest at alpha
        // 0.7.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mPrize_Frame[i].gameObject.SetActive(true);
            SetFrameEffect(mPrize_Frame[i]);
        }
        for (int i = 0; i < 3; i++)
        {
            mOtherFrame[i].gameObject.SetActive(true);
            SetFrameEffect(mOtherFrame[i]);
        }
        mAud_PrizeFlash.Play();

    }
    /// <summary>
    /// 設置開牌的文字
    /// </summary>
    private void SetDiceData_Word()
    {
        // Picks the result text. A triple overrides the total-range text and uses a wider sprite;
        // otherwise totals 4–10 and 11–17 each pick one of the two other sprites.
        if (mDiceData.DiceInfo[0] == 1 && mDiceData.DiceInfo[1] == 1 && mDiceData.DiceInfo[2] == 1 ||
            mDiceData.DiceInfo[0] == 2 && mDiceData.DiceInfo[1] == 2 && mDiceData.DiceInfo[2] == 2 ||
            mDiceData.DiceInfo[0] == 3 && mDiceData.DiceInfo[1] == 3 && mDiceData.DiceInfo[2] == 3 ||
            mDiceData.DiceInfo[0] == 4 && mDiceData.DiceInfo[1] == 4 && mDiceData.DiceInfo[2] == 4 ||
            mDiceData.DiceInfo[0] == 5 && mDiceData.DiceInfo[1] == 5 && mDiceData.DiceInfo[2] == 5 ||
            mDiceData.DiceInfo[0] == 6 && mDiceData.DiceInfo[1] == 6 && mDiceData.DiceInfo[2] == 6)
        {
            mOpenDice.BigSmall.spriteName = "game_6" + GameInfo.RoleMgr.LanguageString;
            mOpenDice.BigSmall.height = 80;
            mOpenDice.BigSmall.width = 150;
            mOpenDice.BigSmall.transform.localPosition = new Vector3(80, 15, 0);
        }
        else if (mDiceData.DicePoint >= 4 && mDiceData.DicePoint <= 10)
        {
            mOpenDice.BigSmall.spriteName = "game_5" + GameInfo.RoleMgr.LanguageString;
            mOpenDice.BigSmall.height = 80;
            mOpenDice.BigSmall.width = 76;
            mOpenDice.BigSmall.transform.localPosition = new Vector3(50, 15, 0);
        }
        else if (mDiceData.DicePoint >= 11 && mDiceData.DicePoint <= 17)
        {
            mOpenDice.BigSmall.spriteName = "game_4" + GameInfo.RoleMgr.LanguageString;
            mOpenDice.BigSmall.height = 80;
            mOpenDice.BigSmall.width = 76;
            mOpenDice.BigSmall.transform.localPosition = new Vector3(50, 15, 0);
        }
        // Digits: totals below 10 show one digit in point[0] and clear point[1]. A total of 10
        // shows 1 and 0. Totals 11–18 show 1 in point[1] and total % 10 in point[0], so 14 gives
        // point_1 and point_4.
        if (mDiceData.DicePoint >= 3 && mDiceData.DicePoint < 10)
        {
            mOpenDice.point[1].spriteName = "";
            mOpenDice.point[0].spriteName = "point_" + (mDiceData.DicePoint % 10);
        }
        else if (mDiceData.DicePoint == 10)
        {
            mOpenDice.point[1].spriteName = "point_1";
            mOpenDice.point[0].spriteName = "point_0";
        }
        else if (mDiceData.DicePoint >= 11 && mDiceData.DicePoint <= 18)
        {
            mOpenDice.point[1].spriteName = "point_1";
            mOpenDice.point[0].spriteName = "point_" + (mDiceData.DicePoint % 10);
        }
    }
    /// <summary>
    /// 設置押注區域框框發光效果
    /// </summary>
    /// <param name="vSprite"></param>
    private void SetFrameEffect(UISprite vSprite)
    {
        // Lit frames start transparent and ping-pong between alpha 0 and 0.7 on a 0.2 s tween.
        // Unlit frames jump to 0.7 at once with a one-shot tween, which also replaces any earlier
        // ping-pong.
        if (CheckAward(vSprite.spriteName))
        {
            vSprite.color = new Color(1F, 1F, 1F, 0F);
            TweenAlpha vPrizeFrame = TweenAlpha.Begin(vSprite.gameObject, 0, 0);
            TweenAlpha.Begin(vSprite.gameObject, 0.2f, 0.7f);
            vPrizeFrame.style = UITweener.Style.PingPong;
        }
        else
        {
            TweenAlpha vPrizeFrame = TweenAlpha.Begin(vSprite.gameObject, 0, 0.7f);
            vPrizeFrame.style = UITweener.Style.Once;
        }
    }
    /// <summary>
    /// 設置押注區域框框結束效果
    /// </summary>
    private void SetFrameStop()
    {
        // Stops the pulsing by giving every frame a zero-length tween to alpha 0.7. Unlike
        // SetPrizeFrameStop it keeps the lit sprite names, so CheckAward still sees the winners
        // during chip recycling.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            TweenAlpha vPrizeFrame = TweenAlpha.Begin(mPrize_Frame[i].gameObject, 0, 0.7f);
            vPrizeFrame.style = UITweener.Style.Once;
        }
        for (int i = 0; i < 3; i++)
        {
            TweenAlpha vPrizeFrame = TweenAlpha.Begin(mOtherFrame[i].gameObject, 0, 0.7f);
            vPrizeFrame.style = UITweener.Style.Once;
        }
    }
    /// <summary>
    /// 設置押注區域框框重置效果
    /// </summary>
    private void SetPrizeFrameStop()
    {
        // Fully resets all frames to the unlit sprite with a dark tint. It also zeroes
        // mBetKind_TotalMoney, so it must run after anything that still needs the area totals or
        // the lit state.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mPrize_Frame[i].color = new Color(0, 0, 0, 0.7F);
            mPrize_Frame[i].spriteName = Const_SicBo.Prize_Light_Box[1];
            TweenAlpha vPrizeFrame = TweenAlpha.Begin(mPrize_Frame[i].gameObject, 0, 0.7f);
            vPrizeFrame.style = UITweener.Style.Once;
            mBetKind_TotalMoney[i] = 0;
        }
        for (int i = 0; i < 3; i++)
        {
            mOtherFrame[i].color = new Color(0, 0, 0, 0.7F);
            mOtherFrame[i].spriteName = Const_SicBo.Prize_Light_Box[1];
            TweenAlpha vPrizeFrame = TweenAlpha.Begin(mOtherFrame[i].gameObject, 0, 0.7f);
            vPrizeFrame.style = UITweener.Style.Once;
        }
    }
    /// <summary>
    /// 設置押注框框開關
    /// </summary>
    /// <param name="vBool"></param>
    private void SetFrameStatus(bool vBool)
    {
        // Shows or hides all 32 frames (29 areas plus 3 extra) at once.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mPrize_Frame[i].gameObject.SetActive(vBool);
        }
        for (int i = 0; i < 3; i++)
        {
            mOtherFrame[i].gameObject.SetActive(vBool);
        }
    }
    /// <summary>
    /// 設置延遲撥放效果
    /// </summary>
    /// <param name="vObj"></param>
    /// <param name="vBool"></param>
    /// <param name="vTime"></param>
    /// <returns></returns>
    private IEnumerator SetDelayEffect(GameObject vObj, bool vBool, float vTime)
    {
        // Waits vTime seconds and only then sets the object's active state, skipping the call if
        // the state already matches. Several effects use this to hide objects after their tweens
        // finish.
        yield return new WaitForSeconds(vTime);
        if (vObj.activeSelf != vBool)
        {
            vObj.SetActive(vBool);
        }
    }
    /// <summary>
    /// 設置籌碼
    /// </summary>
    /// <param name="vSpriteList"></param>
    private void SetChipOffSet(UISprite[] vSpriteList)
    {
        // Hides every chip in a stack except the first.
        for (int i = 1; i < vSpriteList.Length; i++)
        {
            vSpriteList[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 設置開牌歷史紀錄的牌面資料
    /// </summary>
    /// <param name="vDiceData"></param>
    private void SetAllHistoryData(rDiceData vDiceData)
    {
        // Turns one dice result into a history entry. Slots 0–2 hold 2D dice sprite names, slot 3
        // the coloured total and slot 4 the coloured result text. Triples are green, totals up to
        // 10 yellow and higher totals red. The same text also goes to the separate latest-result
        // row. The list keeps at most 16 entries by dropping the oldest.
        rHistoryLabel vLabel = new rHistoryLabel();
        for (int i = 0; i < vLabel.HistoryLabel.Length; i++)
            vLabel.HistoryLabel[i] = new UILabel();
        bool bIsTriple = false;
        for (int i = 0; i < 3; i++)
        {
            vLabel.HistoryLabel[i].text = "2d_dice_" + vDiceData.DiceInfo[i];
        }
        for (int i = 1; i < 7; i++)
        {
            if (vDiceData.DiceInfo[0] == i && vDiceData.DiceInfo[1] == i && vDiceData.DiceInfo[2] == i)
            {
                mTempHistory_OpenDice.point.text = "[00cc00]" + vDiceData.DicePoint.ToString();
                mTempHistory_OpenDice.BigSmall.text = "[00cc00]" + Const_Common.GetDataString(50602);
                bIsTriple = true;
                vLabel.HistoryLabel[3].text = "[00cc00]" + vDiceData.DicePoint.ToString();
                vLabel.HistoryLabel[4].text = "[00cc00]" + Const_Common.GetDataString(50602);
                break;
            }
        }
        if (!bIsTriple)
        {
            if (vDiceData.DicePoint <= 10)
            {
                mTempHistory_OpenDice.point.text = "[ffff00]" + vDiceData.DicePoint.ToString();
                mTempHistory_OpenDice.BigSmall.text = "[ffff00]" + Const_Common.GetDataString(50603);
                vLabel.HistoryLabel[3].text = "[ffff00]" + vDiceData.DicePoint.ToString();
                vLabel.HistoryLabel[4].text = "[ffff00]" + Const_Common.GetDataString(50603);
            }
            else
            {
                mTempHistory_OpenDice.point.text = "[ff0000]" + vDiceData.DicePoint.ToString();
                mTempHistory_OpenDice.BigSmall.text = "[ff0000]" + Const_Common.GetDataString(50604);
                vLabel.HistoryLabel[3].text = "[ff0000]" + vDiceData.DicePoint.ToString();
                vLabel.HistoryLabel[4].text = "[ff0000]" + Const_Common.GetDataString(50604);
            }
        }
        History_List.Add(vLabel);
        if (History_List.Count > mMaxHistoryNum)
        {
            History_List.RemoveAt(0);
        }
    }
    /// <summary>
    /// 開牌歷史的動畫
    /// </summary>
    /// <returns></returns>
    private IEnumerator SetHistoryEffect()
    {
        // Animates the new result into the history panel. Older rows shift down one slot at once,
        // and the 2D dice shrink and fly to row 15's world position. After 0.5 s all rows are
        // rewritten, including row 15 with the new entry, and the dice are reset for the next
        // round.
        mAud_ShowHistroy.Play();
        StartCoroutine(DoMoveHistoryItem());
        Scale(mOpenDice.Obj_Dice_2D, mDiceScaleSmallTime, Const_SicBo.Dice_2D_ScaleSmall);
        TweenPosition.Begin(mOpenDice.Obj_Dice_2D, mDiceMoveTime, mHistory_OpenDice[mMaxHistoryNum - 1].Item.transform.position, true);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(SetHistoryListData());
        DoResetDice_2D();
    }
    /// <summary>
    /// 開牌歷史紀錄動畫
    /// </summary>
    /// <returns></returns>
    private IEnumerator SetHistoryListData()
    {
        // Writes entries newest first, from row 15 downward; with 3 entries, rows 15, 14 and 13
        // get the newest, middle and oldest. The 16-entry cap in SetAllHistoryData keeps iRevise
        // from dropping below 0.
        int irecord = 0;
        int iRevise = mMaxHistoryNum - 1;
        while (irecord < History_List.Count)
        {
            mHistory_OpenDice[iRevise].Dice_2D[0].spriteName = History_List[History_List.Count - 1 - irecord].HistoryLabel[0].text;
            mHistory_OpenDice[iRevise].Dice_2D[1].spriteName = History_List[History_List.Count - 1 - irecord].HistoryLabel[1].text;
            mHistory_OpenDice[iRevise].Dice_2D[2].spriteName = History_List[History_List.Count - 1 - irecord].HistoryLabel[2].text;
            mHistory_OpenDice[iRevise].point.text = History_List[History_List.Count - 1 - irecord].HistoryLabel[3].text;
            mHistory_OpenDice[iRevise].BigSmall.text = History_List[History_List.Count - 1 - irecord].HistoryLabel[4].text;
            mHistory_OpenDice[iRevise].Item.SetActive(true);
            irecord++;
            iRevise--;
        }
        yield break;
    }
    /// <summary>
    /// 輸贏錢的動畫
    /// </summary>
    /// <param name="vSeatIdx"></param>
    /// <param name="vDeckIdx"></param>
    /// <param name="vMoneyMsg"></param>
    /// <returns></returns>
    private IEnumerator SetMoneyChangeEffect(byte vSeatIdx, byte vDeckIdx, string vMoneyMsg)
    {
        // vSeatIdx is a GameSeatIdx here. Labels are staggered by vDeckIdx × 0.5 s. The label
        // rises 30 units over 1.5 s while it pops to scale 6 and back within 0.6 s, and its text
        // is cleared 1.5 s after it appears.
        float fDelayTime = vDeckIdx * .5f;
        yield return new WaitForSeconds(fDelayTime);
        mPlayer_PrizeMoney_Label[vSeatIdx].text = vMoneyMsg;
        Vector3 vOriginPos = mPlayer_PrizeMoney_Label[vSeatIdx].transform.localPosition;
        mPlayer_PrizeMoney_Label[vSeatIdx].transform.localPosition = new Vector3(vOriginPos.x, vOriginPos.y, 0);
        MoveTo(mPlayer_PrizeMoney_Label[vSeatIdx].gameObject, 1.5f, new Vector3(vOriginPos.x, vOriginPos.y + 30, 0));
        Scale(mPlayer_PrizeMoney_Label[vSeatIdx].gameObject, 0.3f, new Vector3(6, 6, 6));
        yield return new WaitForSeconds(0.3f);
        Scale(mPlayer_PrizeMoney_Label[vSeatIdx].gameObject, 0.3f, new Vector3(1, 1, 1));
        yield return new WaitForSeconds(1.2f);
        mPlayer_PrizeMoney_Label[vSeatIdx].text = "";
    }
    /// <summary>
    /// 籌碼獎勵動畫
    /// </summary>
    private void SetChipEffect()
    {
        // Hides the shared other-player chips first. BetCoin_Recycle then re-shows one chip per
        // winning seat to animate.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind][j].transform.localPosition = new Vector3(0, 0, 0);
                mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind][j].gameObject.SetActive(false);
            }
        }
        // The loop index is the server seat, and slots with GameSeatIdx 0 are skipped as empty. A
        // seat's winnings trigger the chip and +amount effects. The balance stored by DoPrizeMoney
        // is applied here, once the animation has started; a stored seat or balance of 0 is
        // treated as no update.
        for (int i = 1; i < mMaxPlayerNum + 1; i++)
        {
            byte bGameSeatIdx = mPlayerData[i].GameSeatIdx;
            if (bGameSeatIdx == 0) continue;
            if (mPlayerBetData[bGameSeatIdx].WinMoney > 0)
            {
                BetCoin_Recycle((byte)i);//贏錢的籌碼回收動畫
                StartCoroutine(SetMoneyChangeEffect(bGameSeatIdx, 0, Const_Common.ColorCode[0] + "+" + mPlayerBetData[bGameSeatIdx].WinMoney.ToString()));//贏錢後金額的改變式紀錄　
            }
            if (mWinMoney[bGameSeatIdx].SeatIdx != 0 && mWinMoney[bGameSeatIdx].NowMoney != 0)
            {
                mPlayerData[mWinMoney[bGameSeatIdx].SeatIdx].Money = mWinMoney[bGameSeatIdx].NowMoney;
                mPlayer_NowMoney_Label[bGameSeatIdx].text = mPlayerData[mWinMoney[bGameSeatIdx].SeatIdx].Money.ToString();
            }
        }
    }
    /// <summary>
    /// 重置籌碼
    /// </summary>
    private void SetChipEffectReset()
    {
        // Snaps every own stack back to its recorded start with a zero-length tween and hides it,
        // and moves every other-player chip back the same way. DoHideTableInfo reactivates the own
        // stacks for the next round.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            TweenPosition vPosition_MyBet = TweenPosition.Begin(mTableBetCoin.BetKind_BetChip[i], 0, Own_BetCoin_LocalPosition[i], false);
            vPosition_MyBet.style = UITweener.Style.Once;
            mTableBetCoin.BetKind_BetChip[i].SetActive(false);
            for (int j = 0; j < 10; j++)
            {
                mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind][j].transform.localPosition = new Vector3(0, 0, 0);
                TweenPosition vPosition_OtherBet = TweenPosition.Begin(mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind][j].gameObject, 0, Other_BetCoin_LocalPosition[i], false);
                vPosition_OtherBet.style = UITweener.Style.Once;
                mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind][j].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 重置獲獎訊息
    /// </summary>
    private void SetWinMoneyReset()
    {
        // Clears stored winnings, so SetChipEffect applies nothing until DoPrizeMoney fills them
        // again.
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            mWinMoney[i].SeatIdx = 0;
            mWinMoney[i].NowMoney = 0;
        }
    }
    /// <summary>
    /// 設置玩家等級
    /// </summary>
    /// <param name="vLevel"></param>
    void SetPlayerLevel(ushort vLevel)
    {
        // Limits scale with the clamped level. Level 12 gives 2400 for triples and totals and
        // 12000 for the range halves and single faces, shown as 12K and 2.4K. Values under 1000
        // are shown plainly, so level 3 shows 3K and 600.
        mPlayerLevel = vLevel;
        if (mPlayerLevel >= mMaxPlayerLevel)
        {
            mPlayerLevel = mMaxPlayerLevel;
        }
        Area_Triple = 200 * mPlayerLevel;
        Area_Total = 200 * mPlayerLevel;
        Area_BigSmall = 1000 * mPlayerLevel;
        Area_Point = 1000 * mPlayerLevel;
        if (Area_BigSmall < 1000)
        {
            mMaxBetAreaOne.text = "" + Area_BigSmall;
        }
        else
        {
            mMaxBetAreaOne.text = "" + Area_BigSmall / 1000F + "K";
        }
        if (Area_Triple < 1000)
        {
            mMaxBetAreaTwo.text = "" + Area_Triple;
        }
        else
        {
            mMaxBetAreaTwo.text = "" + Area_Triple / 1000F + "K";
        }
    }
    /// <summary>
    /// 續押結束
    /// </summary>
    private void SetContinueStop()
    {
        // Ends auto betting and disables its button until the next wager stage re-enables it.
        mBtn3.isEnabled = false;
        mBtn3.normalSprite = "Stop_01" + GameInfo.RoleMgr.LanguageString;
        mIsAutoBet = false;
        mAutoTime.SetActive(false);
    }
    #region 判斷式
    /// <summary>
    /// 是否是在遊戲中//用來檢查切場景中回來後的等級
    /// </summary>
    /// <returns></returns>
    protected override bool CheckIsInGame()
    {
        // Always true in this game, whatever the stage.
        return true;
    }
    /// <summary>
    /// 是否可以操作遊戲
    /// </summary>
    /// <returns></returns>
    protected override bool CheckCanAction()
    {
        return true;
    }
    /// <summary>
    /// 判斷桌子是否在遊戲中
    /// </summary>
    /// <returns></returns>
    private bool CheckIsPlayGame()
    {
        return mIsStartGame;
    }
    /// <summary>
    /// 檢查押注規則
    /// </summary>
    /// <param name="vBetKind"></param>
    /// <returns></returns>
    private bool CheckBetRule(byte vBetKind)
    {
        // Checks a click against funds and limits, then queues the chip. For funds, the wallet
        // minus confirmed bets, pending chips and the chip about to be sent must stay at 0 or
        // above. If nothing has been bet yet the no-money prompt is shown; otherwise a bubble
        // message is shown.
        byte bGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
        if (PlayerMoney - (BetData.TotalMoney + Const_SicBo.Sicbo_ChipKind[GetBetChipKind_SendBet()] + mTempBetData.TotalMoney) < 0)
        {
            if (BetData.TotalMoney == 0)
            {
                NoMoneyAsk();
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60074), "[FFFF00]");//玩家金額已達可下注上限
            }
            return false;
        }
        // Kinds 15 and 16 exclude each other. Kind 15 checks index 15 (kind 16) and kind 16 checks
        // index 14 (kind 15), counting both confirmed and pending amounts.
        if (vBetKind == 15)
        {
            if (mPlayerBetData[bGameSeatIdx].Money[vBetKind] > 0 || mTempBetData.BetCoinAry[vBetKind].TotalMoney > 0)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50605), "[FFFF00]");//不能下在相反的選項
                return false;
            }
        }
        else if (vBetKind == 16)
        {
            if (mPlayerBetData[bGameSeatIdx].Money[vBetKind - 2] > 0 || mTempBetData.BetCoinAry[vBetKind - 2].TotalMoney > 0)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50605), "[FFFF00]");//不能下在相反的選項
                return false;
            }
        }
        // Per-area limit for this player: confirmed plus chip plus pending must not exceed the
        // group's limit. Example: with Area_Total 2400, 2000 already on kind 5 and a 500 chip,
        // 2500 > 2400, so the click is rejected.
        if (vBetKind >= 1 && vBetKind <= 14)
        {
            if (mPlayerBetData[bGameSeatIdx].Money[vBetKind - 1] + BetChipKind + mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney > Area_Total)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50606), "[FFFF00]");//超過該下注區域可下注金額上限
                return false;
            }
        }
        else if (vBetKind >= 15 && vBetKind <= 16)
        {
            if (mPlayerBetData[bGameSeatIdx].Money[vBetKind - 1] + BetChipKind + mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney > Area_BigSmall)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50606), "[FFFF00]");//超過該下注區域可下注金額上限
                return false;
            }
        }
        else if (vBetKind >= 17 && vBetKind <= 23)
        {
            if (mPlayerBetData[bGameSeatIdx].Money[vBetKind - 1] + BetChipKind + mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney > Area_Triple)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50606), "[FFFF00]");//超過該下注區域可下注金額上限
                return false;
            }
        }
        else if (vBetKind >= 24 && vBetKind <= 29)
        {
            if (mPlayerBetData[bGameSeatIdx].Money[vBetKind - 1] + BetChipKind + mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney > Area_Point)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50606), "[FFFF00]");//超過該下注區域可下注金額上限
                return false;
            }
        }
        // The chip is queued even when false is returned below. A false there only means the send
        // is left to DoSendBetDelay, which sends the batch when its window ends.
        mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney += BetChipKind;
        mTempBetData.TotalMoney += BetChipKind;
        // A SendBetDelayTime above -10 means a send window is open (Send_Bet sets it to 0.3). Only
        // the first click outside a window returns true and is sent immediately.
        if (SendBetDelayTime > -10.0f)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 判斷遊戲是否可以續押
    /// </summary>
    /// <returns></returns>
    private bool CheckContinueBet()
    {
        // A continue bet is allowed only while wagering, and only when a stored previous round
        // above 0 can be covered by the wallet. For example, 3000 stored with 2500 in the wallet
        // is refused.
        if (mStage != Const_SicBo.SBStage.SBActKind_BeginWager)
        {
            return false;
        }
        if (BeforeBetData.TotalMoney <= 0)
        {
            return false;
        }
        if (BeforeBetData.TotalMoney > PlayerMoney)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 判斷押注區域強調框框是否為發亮狀態
    /// true是優先處理發光顯示的
    /// </summary>
    /// <param name="vSpriteName"></param>
    /// <returns></returns>
    private bool CheckAward(string vSpriteName)
    {
        // True only for the lit sprite name; any other name, including the unlit one, gives false.
        if (vSpriteName == Const_SicBo.Prize_Light_Box[0])
        {
            return true;
        }
        else if (vSpriteName == (Const_SicBo.Prize_Light_Box[1]))
        {
            return false;
        }
        return false;
    }
    /// <summary>
    /// 判斷是否有贏錢//若有贏錢判定為高興
    /// </summary>
    /// <returns></returns>
    private bool CheckWinMoney()
    {
        // True if any lit area holds a local bet. Used to choose between the win and loss comics.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            if (CheckAward(mPrize_Frame[i].spriteName))
            {
                if (BetData.Money[i] > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 判斷自家是否有參與遊戲
    /// </summary>
    /// <returns></returns>
    private bool CheckPlayGame()
    {
        // True if the local player has any bet this round.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            if (BetData.Money[i] > 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 是否可以退坐
    /// </summary>
    /// <returns></returns>
    protected override bool CheckCanChangeCoin()
    {
        return true;
    }
    /// <summary>
    /// 自動押注次數檢查
    /// </summary>
    public void CheckAutoBet()
    {
        if (mAutoBetTime == 0)
        {
            mIsAutoBet = false;
        }
    }
    /// <summary>
    /// 玩家每次遊戲結束後發送並檢查是否達成該次數成就
    /// </summary>
    /// <param name="vKind"></param>
    private void SendAndCheckAchievement(byte vKind)
    {
        // Maps kinds 0 and 1 to fixed achievement IDs and asks the manager to check them. Any
        // other kind does nothing.
        ushort bID = 0;
        switch (vKind)
        {
            case 0:
                bID = 191;
                GameInfo.AchievementMgr.CheckAchievementAllClearByID(bID);
                break;
            case 1:
                bID = 201;
                GameInfo.AchievementMgr.CheckAchievementAllClearByID(bID);
                break;
        }
    }

    /// <summary>
    /// Stage 1 plays each die's face sound in order, at index face - 1, DiceSoundTime apart. Stage
    /// 2 plays the triple sound for that face, or otherwise the total sound at DicePoint - 4.
    /// Example 2,5,6: face sounds 1, 4 and 5, then total sound 9 for a total of 13.
    /// </summary>
    private IEnumerator PlayPrizeSound(byte vStage)
    {
        if (vStage == 1)
        {
            for (int i = 0; i < mMaxDiceNum; i++)
            {
                mAud_Sicbo_MG[mDiceData.DiceInfo[i] - 1].Play();
                yield return new WaitForSeconds(DiceSoundTime);
            }
            yield return new WaitForSeconds(DiceSoundTime);
        }
        else if (vStage == 2)
        {
            for (int i = 1; i < 7; i++)
            {
                if ((mDiceData.DiceInfo[0] == i) && (mDiceData.DiceInfo[1] == i) && (mDiceData.DiceInfo[2] == i))
                {
                    mAud_Sicbo[i - 1].Play();
                    yield break;
                }
            }
            mAud_SicboBS[mDiceData.DicePoint - 4].Play();
        }
    }
    #endregion
    #region DO
    /// <summary>
    /// 處理發牌。//
    /// </summary>
    protected override void DoDealDisplay()
    {

    }
    /// <summary>
    /// 重置階段文字動作
    /// </summary>
    private void DoResetStageWord()
    {
        // Re-shows the Text child of the ready, wager and open-dice stage objects, which
        // DoCloseStageWord and StageOpenDice hide.
        GameObject vReadyWord = mStageObj.ReadyGame.transform.Find("Text").GetComponent<UISprite>().gameObject;
        GameObject vBeginWord = mStageObj.BeginWager.transform.Find("Text").GetComponent<UISprite>().gameObject;
        GameObject vOpenWord = mStageObj.OpenDice.transform.Find("Text").GetComponent<UISprite>().gameObject;
        vReadyWord.SetActive(true);
        vBeginWord.SetActive(true);
        vOpenWord.SetActive(true);
    }
    /// <summary>
    /// 關閉時間過後的一些不必要的動畫
    /// </summary>
    /// <returns></returns>
    private IEnumerator DoCloseBeforeStage()
    {
        // Hides every stage object. There is no wait before the yield break, so StartCoroutine
        // completes all of it within the call.
        mOpen_Cup.SetActive(false);
        mStageObj.ReadyGame.SetActive(false);
        mStageObj.OpenDice.SetActive(false);
        mStageObj.Shake.SetActive(false);
        mStageObj.BeginWager.SetActive(false);
        mOpenDice.Obj_Point.SetActive(false);
        mOpenDice.Obj_Dice_2D.SetActive(false);
        mOpenDice.Obj_Dice_3D.SetActive(false);
        mOpenDice.Obj_DiceCup_Top.SetActive(false);
        yield break;
    }
    /// <summary>
    /// 押注倒數計時
    /// </summary>
    protected override void DoBetTimeReciprocal()
    {
        // Outside wagering it shows the stop text and empties the timer. From OpenDice on, it also
        // collapses the timer to a single 0 digit.
        if (mStage != Const_SicBo.SBStage.SBActKind_BeginWager)
        {
            mPleaseBet_Sprite.gameObject.SetActive(false);
            mStopBet_Sprite.gameObject.SetActive(true);
            mTime_Color.fillAmount = 0;
            if (mStage >= Const_SicBo.SBStage.SBActKind_OpenDice)
            {
                if (mTenTime_Sprite.gameObject.activeSelf)
                {
                    mTenTime_Sprite.gameObject.SetActive(false);
                    mUnitTime_Sprite.transform.localPosition = new Vector3(0, 0, 0);
                }
                mTenTime_Sprite.spriteName = "number_0";
                mUnitTime_Sprite.spriteName = "number_0";
            }
            return;
        }
        // Digits come from truncation: 23.7 gives tens 2 and units 3. The fill is BetTime × 0.033,
        // so 30 s gives 0.99.
        if (BetTime > 0)
        {
            byte bTenUnit = (byte)(BetTime / 10);
            byte bCalcUnit = (byte)(BetTime % 10);
            if (bTenUnit == 0 && mTenTime_Sprite.gameObject.activeSelf)
            {
                mTenTime_Sprite.gameObject.SetActive(false);
                mUnitTime_Sprite.transform.localPosition = new Vector3(0, 0, 0);
            }
            // CalcSecond accumulates frame time, and DoTimeReciprocalEffect resets it once it
            // reaches 1, giving one tick per second during the final seconds.
            if (CalcSecond <= 1)
            {
                CalcSecond += RealTick;
            }
            StartCoroutine(DoTimeReciprocalEffect());
            mTenTime_Sprite.spriteName = "number_" + bTenUnit;
            mUnitTime_Sprite.spriteName = "number_" + bCalcUnit;
            BetTime -= RealTick;
            mTime_Color.fillAmount = BetTime * 0.033F;
            mPleaseBet_Sprite.gameObject.SetActive(true);
            mStopBet_Sprite.gameObject.SetActive(false);
        }
        else if (BetTime <= 0 && BetTime != -10f)
        {
            // Expiry runs only once: BetTime is parked at -10, the betting panel slides away, the
            // countdown sound plays and the mask appears after 0.5 s.
            BetTime = -10f;
            mUnitTime_Sprite.spriteName = "number_" + 0;
            mTime_Color.fillAmount = 0;
            mPleaseBet_Sprite.gameObject.SetActive(false);
            mStopBet_Sprite.gameObject.SetActive(true);
            mAud_CountDown.Play();
            SetBetUIActive(false);
            StartCoroutine(SetDelayEffect(mStageObj.Alpha, true, 0.5f));
        }
    }
    /// <summary>
    /// 文字退場之後的SW判斷
    /// </summary>
    protected override void DoStageAction()
    {
        // Runs the stage's logic after its text has been set up. Until ReadyGame has set
        // mIsStartGame, every later stage shows the waiting screen.
        switch (mStage)
        {
            case Const_SicBo.SBStage.SBActKind_None:
                break;
            case Const_SicBo.SBStage.SBActKind_ReadyGame:
                mIsStartGame = true;
                DoNewGame();
                SetGameLimite();
                break;
            case Const_SicBo.SBStage.SBActKind_ShakeDice:
                if (CheckIsPlayGame())
                {
                    DoShakeDice();
                }
                else
                {
                    DoWaitGame();
                }
                break;
            case Const_SicBo.SBStage.SBActKind_BeginWager:
                if (CheckIsPlayGame())
                {
                    // Wager start: frames hide, the two-digit timer appears, continue is offered
                    // if CheckContinueBet passes, and clear stays off until a bet lands.
                    mStageObj.Alpha.SetActive(false);
                    SetFrameStatus(false);
                    mTenTime_Sprite.gameObject.SetActive(true);
                    mUnitTime_Sprite.transform.localPosition = new Vector3(18, 0, 0);
                    mAud_StartBet.Play();
                    mBtn2.isEnabled = CheckContinueBet();
                    mBtn1.isEnabled = false;
                    IsContinueBet = false;
                    // Auto mode sends one continue bet per round and counts down. On the round
                    // where the counter would reach 0, it sends the last bet and stops; for
                    // example, with 2 left it sends and drops to 1, then next round sends and
                    // stops. It also stops whenever a continue bet is not possible.
                    if (mIsAutoBet)
                    {
                        if (CheckContinueBet())// 若達此把不可續押
                        {
                            if (mBtn2.isEnabled)
                            {
                                Send_ContinueBet();
                                if (mAutoBetTime - 1 == 0)
                                {
                                    SetContinueStop();
                                }
                                else
                                {
                                    mAutoBetTime -= 1;
                                    mAutoTimeLable.text = Const_Common.GetDataString(50607) + mAutoBetTime.ToString();
                                }
                            }
                            else
                            {
                                SetContinueStop();
                            }
                        }
                        else
                        {
                            SetContinueStop();
                        }
                    }
                    else
                    {
                        // Without auto mode, the auto button shows its idle sprite and is enabled
                        // only when a continue bet is possible.
                        mBtn3.normalSprite = "Stop_01" + GameInfo.RoleMgr.LanguageString;
                        mIsAutoBet = false;
                        if (CheckContinueBet())
                        {
                            mBtn3.isEnabled = true;
                        }
                    }
                }
                else
                {
                    // A player who joined mid-round sees the ready screen instead during wagering.
                    mStageObj.ReadyGame.SetActive(true);
                }
                break;
            case Const_SicBo.SBStage.SBActKind_OpenDice:
                if (CheckIsPlayGame())
                {
                    SetFrameStatus(false);
                    DoOpenDice();
                }
                else
                {
                    DoWaitGame();
                }
                break;
            case Const_SicBo.SBStage.SBActKind_EndGame:
                if (CheckIsPlayGame())
                {
                    DoEndGame();
                }
                else
                {
                    DoWaitGame();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 各階段文字進場前的優先關閉處理
    /// </summary>
    /// <param name="vStage"></param>
    /// <returns></returns>
    private IEnumerator DoCloseStageWord(Const_SicBo.SBStage vStage)
    {
        // BeginWager slides the bet UI in and hides its text after 1 s. OpenDice re-shows its
        // text, which StageOpenDice hides later.
        switch (vStage)
        {
            case Const_SicBo.SBStage.SBActKind_None:
                break;
            case Const_SicBo.SBStage.SBActKind_ReadyGame:
                break;
            case Const_SicBo.SBStage.SBActKind_ShakeDice:
                break;
            case Const_SicBo.SBStage.SBActKind_BeginWager:
                SetBetUIActive(true);
                GameObject vText = mStageObj.BeginWager.transform.Find("Text").GetComponent<UISprite>().gameObject;
                yield return new WaitForSeconds(1.0f);
                vText.SetActive(false);
                break;
            case Const_SicBo.SBStage.SBActKind_OpenDice:
                mStageObj.OpenDice.transform.Find("Text").GetComponent<UISprite>().gameObject.SetActive(true);
                break;
            case Const_SicBo.SBStage.SBActKind_EndGame:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 剛進入場景的初始設定
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoInto(object vValue = null)
    {
        // Reads a count, then for each player: nickname (16), player ID (int), FBID (64), head ID,
        // server seat and money, in that order, the same layout as Rcv_OtherPlayer. Each record
        // fills mPlayerData at its server seat and is placed with SetGameSeatIdx before any label
        // is written. Other players get their slot, name and icon. The local wallet is taken from
        // its own record after the loop.
        ByteArrayBuffer cMsg = (ByteArrayBuffer)vValue;
        byte bCnt = cMsg.ReadByte();
        for (int i = 0; i < bCnt; i++)
        {
            string sNickName = cMsg.ReadString(16);
            int iPlayerID = cMsg.ReadInt();
            string sFBID = cMsg.ReadString(64);
            byte bHeadID = cMsg.ReadByte();
            byte bSeatIdx = cMsg.ReadByte();
            int iMoney = cMsg.ReadInt();
            mPlayerData[bSeatIdx].NickName = (WideChar16)sNickName;
            mPlayerData[bSeatIdx].PlayerID = iPlayerID;
            mPlayerData[bSeatIdx].FBID = (WideChar64)sFBID;
            mPlayerData[bSeatIdx].HeadID = bHeadID;
            mPlayerData[bSeatIdx].SeatIdx = bSeatIdx;
            mPlayerData[bSeatIdx].Money = iMoney;
            SetGameSeatIdx(bSeatIdx);
            mPlayer_NowMoney_Label[mPlayerData[bSeatIdx].GameSeatIdx].text = iMoney.ToString();
            if (bSeatIdx != MineSeatIdx)
            {
                mPlayerInfo[mPlayerData[bSeatIdx].GameSeatIdx].SetActive(true);
                vVacancy[mPlayerData[bSeatIdx].GameSeatIdx].SetActive(false);
                mPlayer_Name_Label[mPlayerData[bSeatIdx].GameSeatIdx].text = sNickName;
                OUISymbol vSymbol = UI.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + mPlayerData[bSeatIdx].GameSeatIdx + "/Icon").gameObject.GetComponent<OUISymbol>();
                vSymbol.Reset();
                vSymbol.UI = UI;
                vSymbol.LoadHeadPic(iPlayerID, false);
                vSymbol.OnUIClick(new OnUIClickEvent(Button_PlayerIcon), iPlayerID);
            }
        }
        DoHideTableInfo();
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        mPlayer_NowMoney_Label[mPlayerData[MineSeatIdx].GameSeatIdx].text = PlayerMoney.ToString();
        mPlayer_BetMoney_Label[mPlayerData[MineSeatIdx].GameSeatIdx].text = "0";
        IsIntoFinish = true;
        UnityEngine.Debug.Log("換場景");
        DoWaitGame();
    }
    /// <summary>
    /// 請求退還分數
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoChangeCoin(object vValue = null)
    {
        // CheckCanChangeCoin returns true in this class, so the request is always sent.
        if (!CheckCanChangeCoin())
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60076), null));
            return;
        }
        Send_ChangeCoin();
    }
    /// <summary>
    /// 遊戲靜止畫面(等待遊戲狀態前)
    /// </summary>
    private void DoWaitGame()
    {
        mStageObj.ReadyGame.SetActive(true);
        mStageObj.Alpha.SetActive(true);
    }
    /// <summary>
    /// 遊戲一開始的初期化
    /// </summary>
    protected override void DoNewGame()
    {
        // Resets the table for a new round. The first round after entering also hides the waiting
        // text and requests the history. BetTime restarts at 30, and setting mOpenDiceStage to 0
        // stops any open-dice sequence still running.
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        DoHideTableInfo();
        if (IsJustInto)
        {
            IsJustInto = false;
            mStageObj.ReadyGame.SetActive(false);//移除"請稍後進入該場景讓字樣
            CalcSecond = 0;//換場景的歷史重設需要再開計時用
            Send_AcquireHistoryData();
        }
        BetTime = 30.0f;
        mOpenDiceStage = 0;
    }
    /// <summary>
    /// 遊戲限制
    /// </summary>
    void SetGameLimite()
    {

    }
    /// <summary>
    /// 開牌
    /// </summary>
    private void DoOpenDice()
    {
        // Starts the open-dice sequence: text and sound first, then stage 1 and a new sequence
        // index. IsPlayedGame is set once the local player has bet in any round.
        mAud_ShowOpenDice.Play();
        SetDiceData_Word();
        mOpenDiceStage = 1;
        mNowOpenDiceIdx += 1;
        if (!IsPlayedGame)
        {
            if (CheckPlayGame())
            {
                IsPlayedGame = true;
            }
        }
        StartCoroutine(DoOpenDiceStage(mNowOpenDiceIdx));
    }
    /// <summary>
    /// 搖骰中
    /// </summary>
    private void DoShakeDice()
    {
        StartCoroutine(ShakeDice());
    }
    /// <summary>
    /// 搖骰動畫
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShakeDice()
    {
        // After 0.2 s the cup swings ±25° in ping-pong for 3 s and is tweened back to 0°. One
        // second later it is swapped for the resting cup.
        mStageObj.BeginWager.SetActive(true);
        mOpen_Cup.SetActive(true);
        mStageObj.Shake.SetActive(true);
        mStageObj.Alpha.SetActive(true);
        TweenRotation vRotation = mOpen_Cup.GetComponent<TweenRotation>();
        yield return new WaitForSeconds(0.2f);
        mAud_ShakeDice.Play();
        vRotation.from = new Vector3(0, 0, 25);
        vRotation.to = new Vector3(0, 0, -25);
        vRotation.duration = mShakeSpeed;
        vRotation.style = UITweener.Style.PingPong;
        vRotation.Play();
        yield return new WaitForSeconds(3.0f);
        mAud_ShakeDice.Stop();
        vRotation.from = Vector3.zero;
        vRotation.to = Vector3.zero;
        vRotation.duration = mShakeSpeed;
        vRotation.style = UITweener.Style.Once;
        vRotation.Play();
        yield return new WaitForSeconds(1.0f);
        mDice_Cup.SetActive(true);
        mOpen_Cup.SetActive(false);
    }
    /// <summary>
    /// 遊戲結束
    /// </summary>
    private void DoEndGame()
    {
        // Saves this round's bets for continue betting before checking the auto counter.
        DoSetBeforeBetData();
        CheckAutoBet();
    }
    /// <summary>
    /// 開牌歷史的動畫//開始移動//加入資料
    /// </summary>
    /// <returns></returns>
    private IEnumerator DoMoveHistoryItem()
    {
        // Shifts older results down one row before the new one flies in. Row 15 is hidden, then
        // row 14 gets the second-newest entry, row 13 the next, and so on. With 5 entries, rows
        // 14–11 receive entries 3, 2, 1 and 0; with 1 entry or none there is nothing to shift.
        mHistory_OpenDice[15].Item.SetActive(false);
        if (History_List.Count <= 1) yield break;//如果此次是首局，需是歷史紀錄最後一位開牌記錄才會出現
        int idx = 15 - 1;
        int reviseidx = 1;
        while (idx >= 0)
        {
            if (History_List.Count - reviseidx < 1)
                yield break;
            mHistory_OpenDice[idx].Dice_2D[0].spriteName = History_List[History_List.Count - 1 - reviseidx].HistoryLabel[0].text;
            mHistory_OpenDice[idx].Dice_2D[1].spriteName = History_List[History_List.Count - 1 - reviseidx].HistoryLabel[1].text;
            mHistory_OpenDice[idx].Dice_2D[2].spriteName = History_List[History_List.Count - 1 - reviseidx].HistoryLabel[2].text;
            mHistory_OpenDice[idx].point.text = History_List[History_List.Count - 1 - reviseidx].HistoryLabel[3].text;
            mHistory_OpenDice[idx].BigSmall.text = History_List[History_List.Count - 1 - reviseidx].HistoryLabel[4].text;
            mHistory_OpenDice[idx].Item.SetActive(true);
            idx -= 1;
            reviseidx += 1;
        }
        yield break;
    }
    /// <summary>
    /// Restores the 2D dice group's scale instantly and hides it until StageOpenDice shows it
    /// again.
    /// </summary>
    private void DoResetDice_2D()
    {
        Scale(mOpenDice.Obj_Dice_2D, 0, Const_SicBo.Dice_2D_ScaleDeOne);
        mOpenDice.Obj_Dice_2D.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns false once DoNewGame has reset mOpenDiceStage to 0, and in that case also hides the
    /// win and loss comics.
    /// </summary>
    private bool CheckStage()
    {
        if (mOpenDiceStage == 0)
        {
            mPlayerBad.SetActive(false);
            mPlayerLucky.SetActive(false);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Walks stages 1 to 5 in one pass. Each Stage coroutine sets the next number, so the following
    /// check sees it. Each step runs only while vNowIdx still equals mNowOpenDiceIdx and CheckStage
    /// passes, so a newer DoOpenDice or a DoNewGame reset stops the sequence between steps.
    /// </summary>
    private IEnumerator DoOpenDiceStage(int vNowIdx)
    {
        if (mOpenDiceStage == 1)
        {
            if (vNowIdx == mNowOpenDiceIdx)
            {
                if (CheckStage())
                {
                    mOpenDiceStage = 2;
                }
                else
                {
                    yield break;
                }
            }
        }
        if (mOpenDiceStage == 2)
        {
            if (vNowIdx == mNowOpenDiceIdx)
            {
                if (CheckStage())
                {
                    yield return StartCoroutine(StageOpenDice());
                }
                else
                {
                    yield break;
                }
            }
        }
        if (mOpenDiceStage == 3)
        {
            if (vNowIdx == mNowOpenDiceIdx)
            {
                if (CheckStage())
                {
                    yield return StartCoroutine(StageShowPrize());
                }
                else
                {
                    yield break;
                }
            }
        }
        if (mOpenDiceStage == 4)
        {
            if (vNowIdx == mNowOpenDiceIdx)
            {
                if (CheckStage())
                {
                    yield return StartCoroutine(StageShowEffect());
                }
                else
                {
                    yield break;
                }
            }
        }
        if (mOpenDiceStage == 5)
        {
            if (vNowIdx == mNowOpenDiceIdx)
            {
                if (CheckStage())
                {
                    yield return StartCoroutine(StageShowChipEffect());
                }
            }
        }
        // Reached by every path that does not exit early, so the comics always end hidden.
        mPlayerBad.SetActive(false);
        mPlayerLucky.SetActive(false);
    }
    /// <summary>
    /// Takes about 7.4 s with the defaults. The resting cup shows for 0.5 s and the lid tween
    /// plays. Face sounds start after 1 s, and the lid fades after mWaitEffectTime - 2. The point
    /// and 2D dice appear over the next 1.3 s and the total sound plays. Three seconds later the
    /// history animation starts, and 1 s after that the 3D view is hidden.
    /// </summary>
    private IEnumerator StageOpenDice()
    {
        mOpenDiceStage = 3;
        mDice_Cup.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        mDice_Cup.SetActive(false);
        mStageObj.OpenDice.SetActive(true);
        mStageObj.Alpha.SetActive(true);
        for (int i = 0; i < mMaxDiceNum; i++)
        {
            mOpenDice.Dice_3D[i].spriteName = "3d_dice_" + mDiceData.DiceInfo[i];
        }
        mOpenDice.Obj_Dice_3D.SetActive(true);
        mOpenDice.Obj_DiceCup_Top.SetActive(true);
        TweenTransform vTransform = mOpenDice.Obj_DiceCup_Top.GetComponent<TweenTransform>();
        vTransform.ResetToBeginning();
        vTransform.duration = OpenDiceTime;
        vTransform.Play();
        mAud_Open3DDice.Play();
        yield return new WaitForSeconds(1f);
        StartCoroutine(PlayPrizeSound(1));
        yield return new WaitForSeconds(mWaitEffectTime - 2f);
        TweenAlpha vAlpha = mOpenDice.Obj_DiceCup_Top.GetComponent<TweenAlpha>();
        vAlpha.ResetToBeginning();
        vAlpha.duration = mDiceHideTime;
        vAlpha.Play();
        yield return new WaitForSeconds(0.5f);
        mOpenDice.Obj_Point.SetActive(true);
        mStageObj.OpenDice.transform.Find("Text").GetComponent<UISprite>().gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        mOpenDice.Obj_Dice_2D.transform.localPosition = Const_SicBo.Dice_2D_DefaultLocation;
        mOpenDice.Obj_Dice_2D.SetActive(true);
        for (int i = 0; i < mMaxDiceNum; i++)
        {
            mOpenDice.Dice_2D[i].spriteName = "2d_dice_" + mDiceData.DiceInfo[i];
            mOpenDice.Dice_2D[i].transform.gameObject.SetActive(true);
        }
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(PlayPrizeSound(2));
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(2f);
        StartCoroutine(SetHistoryEffect());
        yield return new WaitForSeconds(1f);
        vTransform.ResetToBeginning();
        vAlpha.ResetToBeginning();
        mOpenDice.Obj_Dice_3D.SetActive(false);
        mOpenDice.Obj_Point.SetActive(false);
        mStageObj.Alpha.SetActive(false);
    }
    /// <summary>
    /// Lights the winning frames and holds them for 3 s.
    /// </summary>
    private IEnumerator StageShowPrize()
    {
        mOpenDiceStage = 4;
        SetPrizeFrame();
        yield return new WaitForSeconds(3);
    }
    /// <summary>
    /// Only a local player with bets sees a comic: the win comic if any lit area holds a bet,
    /// otherwise the loss comic, shown from 0.1 s to 3.8 s. The frames stop pulsing at once but
    /// keep their lit sprites.
    /// </summary>
    private IEnumerator StageShowEffect()
    {
        mOpenDiceStage = 5;
        if (BetData.TotalMoney > 0)
        {
            if (CheckWinMoney())
            {
                mAud_WinMoney.Play();
                StartCoroutine(SetDelayEffect(mPlayerLucky, true, 0.1f));
                StartCoroutine(SetDelayEffect(mPlayerLucky, false, 3.8f));
            }
            else
            {
                mAud_LoseMoney.Play();
                StartCoroutine(SetDelayEffect(mPlayerBad, true, 0.1f));
                StartCoroutine(SetDelayEffect(mPlayerBad, false, 3.8f));
            }
        }
        SetFrameStop();
        yield break;
    }
    /// <summary>
    /// Waits for the comic, then sends losing chips to the table. After mLoseChipBackTime it pays
    /// out winners and applies balances. After mChipBackTime it resets the chips and frames, then
    /// holds for 2 s.
    /// </summary>
    private IEnumerator StageShowChipEffect()
    {
        yield return new WaitForSeconds(3.8f);
        mOpenDiceStage = 6;
        TableCoin_Recycle();//開牌後的莊家籌碼回收
        yield return new WaitForSeconds(mLoseChipBackTime);
        SetChipEffect();
        DoSetTableBetDataOff();
        yield return new WaitForSeconds(mChipBackTime);
        SetChipEffectReset();
        SetPrizeFrameStop();
        yield return new WaitForSeconds(2);
    }
    /// <summary>
    /// When 4 s or less remain and a full second has accumulated, plays the tick and pops the units
    /// digit to 3× for 0.2 s.
    /// </summary>
    private IEnumerator DoTimeReciprocalEffect()//時間最後5秒的倒數音效
    {
        if (BetTime <= 4 && CalcSecond >= 1)
        {
            mAud_TimeReciprocal.Play();
            CalcSecond = 0;
            Scale(mUnitTime_Sprite.gameObject, 0.2f, new Vector3(3F, 3F, 3F));
            yield return new WaitForSeconds(0.2f);
            Scale(mUnitTime_Sprite.gameObject, 0.2f, Vector3.one);
            yield return new WaitForSeconds(0.2f);
        }
    }
    /// <summary>
    /// Starts a position tween on the object; the returned tween is not kept.
    /// </summary>
    private void MoveTo(GameObject vObj, float vDuration, Vector3 vPosition)
    {
        TweenPosition vPosObj = TweenPosition.Begin(vObj, vDuration, vPosition);
    }
    private void Scale(GameObject vObj, float vDuration, Vector3 vScale)
    {
        TweenScale vScaleObj = TweenScale.Begin(vObj, vDuration, vScale);
    }
    /// <summary>
    /// 其他玩家清除押注
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoClearBetAction(ByteArrayBuffer vMsg)
    {
        // Handles another player's clear. The local player's own clear arrives through
        // Rcv_ClearBetData, so its seat is ignored here. ClearBetData must run first so the area
        // totals used to redraw the chips are already reduced.
        byte bSeatIdx = vMsg.ReadByte();
        if (bSeatIdx == MineSeatIdx) { return; }

        ClearBetData(bSeatIdx);
        DoClearBetCoin(bSeatIdx);
    }
    /// <summary>
    /// 其他玩家續押
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoOthertContinueBet(ByteArrayBuffer vMsg)
    {
        // Drops the player's old bets and chips, then applies the continue records that follow the
        // seat byte in the same buffer.
        byte bSeatIdx = vMsg.ReadByte();
        if (bSeatIdx == MineSeatIdx) { return; }

        ClearBetData(bSeatIdx);
        DoClearBetCoin(bSeatIdx);
        SetContinueBetData(vMsg, bSeatIdx);

    }
    /// <summary>
    /// 清除本局籌碼
    /// </summary>
    private void DoClearBetCoin(byte vSeatIdx, int vIndex = 0)
    {
        // For another seat, the shared stacks are redrawn from the current area totals. For the
        // local seat its chips are hidden. vIndex 1, passed by DoClearBetData before a continue,
        // only disables continue; the default path also resets the buttons and ends auto and
        // continue state.
        if (vSeatIdx != MineSeatIdx)
        {
            for (int i = 0; i < mMaxBetKind; i++)
            {
                StartCoroutine(SetChipObj_ChipClick
                    (mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind], mBetKind_TotalMoney[i], new Vector3(0, 150, 0), Vector3.zero, true));
            }
        }
        else
        {
            for (int i = 0; i < mMaxBetKind; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    mTableBetCoin.BetKind_MoveBetChip[i][j].gameObject.SetActive(false);
                }
            }
            if (vIndex == 1)
            {
                if (IsAutoContinueBet)
                {
                    mBtn2.isEnabled = false;
                }
                else
                {
                    mBtn2.isEnabled = false;
                }
            }
            else
            {
                mBtn1.isEnabled = false;
                mBtn2.isEnabled = CheckContinueBet();
                mBtn3.normalSprite = "Stop_01" + GameInfo.RoleMgr.LanguageString;
                mAutoTime.SetActive(false);
                IsAutoBet = false;
                IsContinueBet = false;
            }
        }
    }
    /// <summary>
    /// 清除押注
    /// </summary>
    /// <param name="vValue"></param>
    protected override void DoClearBetData(object vValue = null)
    {
        // Used before a continue bet is applied. Passing 1 keeps the auto-bet state and button
        // sprite as they are.
        ClearBetData(MineSeatIdx);
        DoClearBetCoin(MineSeatIdx, 1);
    }
    /// <summary>
    /// 清除玩家押注
    /// </summary>
    /// <param name="vSeatIdx"></param>
    private void ClearBetData(byte vSeatIdx)
    {
        // Empty slots (GameSeatIdx 0) are skipped. For the local seat, BetData is zeroed and the
        // label restored from the wallet. For another seat, its amounts are subtracted from the
        // area totals before its record is zeroed, which is why this order matters. Winnings are
        // also reset.
        byte bGameSeatIdx = mPlayerData[vSeatIdx].GameSeatIdx;
        if (bGameSeatIdx == 0) { return; }
        if (vSeatIdx == MineSeatIdx)
        {
            for (int i = 0; i < mMaxBetKind; i++)
            {
                BetData.Money[i] = 0;
            }
            BetData.TotalMoney = 0;
            mPlayer_NowMoney_Label[bGameSeatIdx].text = PlayerMoney.ToString();
        }
        else
        {
            mPlayer_NowMoney_Label[bGameSeatIdx].text = mPlayerData[vSeatIdx].Money.ToString();
            for (int i = 0; i < mMaxBetKind; i++)
            {
                SetTotalMoney((byte)(i), -mPlayerBetData[bGameSeatIdx].Money[i]);
            }
        }
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mPlayerBetData[bGameSeatIdx].Money[i] = 0;
        }
        mPlayerBetData[bGameSeatIdx].TotalMoney = 0;
        mPlayer_BetMoney_Label[bGameSeatIdx].text = "0";
        mPlayerBetData[bGameSeatIdx].WinMoney = 0;
    }
    /// <summary>
    /// 續押數據設置
    /// </summary>
    protected override void DoSetBeforeBetData()
    {
        //如果一回合都沒押注，續押紀錄將不設置
        if (BetData.TotalMoney == 0)
        {
            return;
        }
        // Copies BetData so the next round can repeat it. A round with no bets keeps the older
        // copy.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            BeforeBetData.Money[i] = BetData.Money[i];
        }
        BeforeBetData.TotalMoney = BetData.TotalMoney;
        UnityEngine.Debug.Log("BeforeBetData Money :" + BeforeBetData.TotalMoney);
    }
    /// <summary>
    /// 重置桌面一切數據
    /// </summary>
    private void DoHideTableInfo()
    {
        // Full table reset, used on entry and at each new round. Seat bets are cleared before
        // SetPrizeFrameStop zeroes the area totals. Chips, pending bets, frames, win records, dice
        // and cups return to their start state, and the clear and continue buttons are disabled.
        for (byte i = 0; i < mMaxPlayerNum + 1; i++)
        {
            if (i > 0)
            {
                ClearBetData(i);
            }
        }
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            if (i > 0)
            {
                // Slot 4, the local player, uses a fixed prize-label position from Const_SicBo;
                // the other slots reset to their origin.
                if (i == 4)
                {
                    mPlayer_PrizeMoney_Label[i].transform.localPosition = Const_SicBo.PrizeMoney_Label_Location;
                }
                else
                {
                    mPlayer_PrizeMoney_Label[i].transform.localPosition = Vector3.zero;
                }
            }
        }
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mTableBetCoin.BetKind_BetChip[i].SetActive(true);
            mTableBetCoin.BetKind_BetChip[i].transform.localPosition = Own_BetCoin_LocalPosition[i];
            mTableBetCoin.BetKind_BetChip[i + mMaxBetKind].transform.localPosition = Other_BetCoin_LocalPosition[i];
            mTempBetData.BetCoinAry[i].TotalMoney = 0;
        }
        mTempBetData.TotalMoney = 0;
        for (int i = 0; i < mMaxBetKind * 2; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                TweenPosition.Begin(mTableBetCoin.BetKind_MoveBetChip[i][j].gameObject, 0, new Vector3(0, 150, 0));
                mTableBetCoin.BetKind_MoveBetChip[i][j].gameObject.SetActive(false);
            }
        }
        DoSetTableBetDataOff();
        SetPrizeFrameStop();
        SetWinMoneyReset();
        for (int i = 0; i < mMaxDiceNum; i++)
        {
            mOpenDice.Dice_2D[i].transform.gameObject.SetActive(false);
        }
        mOpenDice.Obj_DiceCup_Top.transform.localRotation = new Quaternion(0, 0, 0, 0);
        mOpenDice.Obj_DiceCup_Top.transform.localPosition = new Vector3(0, 90, 0);
        mDice_Cup.transform.localPosition = new Vector3(240, 245, 0);
        mDice_Cup.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        mDice_Cup.SetActive(false);
        mOpen_Cup.transform.localPosition = new Vector3(-20, -108.0f, 0);
        mOpen_Cup.transform.localScale = new Vector3(1, 1, 1);
        mBtn2.isEnabled = false;
        mBtn1.isEnabled = false;
        StartCoroutine(DoCloseBeforeStage());
    }
    /// <summary>
    /// 點下注區域籌碼
    /// </summary>
    /// <param name="vObject"></param>
    protected override void Button_Chip_Click(object vObject)
    {
        // Area clicks count only during wagering.
        if (mStage != Const_SicBo.SBStage.SBActKind_BeginWager)
        {
            return;
        }
        DoChipBet(vObject);
    }
    /// <summary>
    /// Available only when a continue bet is possible. Turning it on refills the counter to 20 and,
    /// if no continue was made this round, sends one at once without using up the counter. Turning
    /// it off just resets the button and hides the counter.
    /// </summary>
    private void Button_AutoBet(object vObject)
    {
        if (!CheckContinueBet())
        {
            return;
        }
        mIsAutoBet = !mIsAutoBet;
        if (mIsAutoBet)
        {
            mBtn3.normalSprite = "Stop_02";
            mAutoTime.SetActive(true);
            mAutoBetTime = mMaxAutoTime;
            mAutoTimeLable.text = Const_Common.GetDataString(50607) + mAutoBetTime.ToString();
            if (!IsContinueBet)
            {
                IsAutoContinueBet = true;
                Send_ContinueBet();
            }
            else
            {
                IsAutoContinueBet = false;
            }
        }
        else
        {
            mBtn3.normalSprite = "Stop_01" + GameInfo.RoleMgr.LanguageString;
            mAutoTime.SetActive(false);
        }
    }
    /// <summary>
    /// 歷史紀錄
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_History(object vObject)
    {
        // Tab switch: the active tab uses record_1 at height 32 and the other tab uses record_2 at
        // height 30.
        mAud_ChangePage.Play();
        mBet_odds_Container.SetActive(false);
        mHistory_Container.SetActive(true);
        this.mBet_odds_Sprite.spriteName = "record_2";
        this.mBet_odds_Sprite.GetComponent<UIWidget>().height = 30;
        this.mHistory_Sprite.spriteName = "record_1";
        this.mHistory_Sprite.GetComponent<UIWidget>().height = 32;
    }
    /// <summary>
    /// 押注區域
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Betting_odds(object vObject)
    {
        // Ignored while dice are opening; otherwise it is the mirror image of Button_History.
        if (mStage == Const_SicBo.SBStage.SBActKind_OpenDice)
        {
            return;
        }
        mAud_ChangePage.Play();
        mBet_odds_Container.SetActive(true);
        mHistory_Container.SetActive(false);
        this.mBet_odds_Sprite.spriteName = "record_1";
        this.mBet_odds_Sprite.GetComponent<UIWidget>().height = 32;
        this.mHistory_Sprite.spriteName = "record_2";
        this.mHistory_Sprite.GetComponent<UIWidget>().height = 30;
    }
    /// <summary>
    /// 切換放大縮小
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Zoom(object vObject)
    {
        // Toggles the history panel between a tall and a short view by resizing the frame, moving
        // the panel and changing the container's top anchor. Ignored while dice are opening.
        if (mStage == Const_SicBo.SBStage.SBActKind_OpenDice)
        {
            return;
        }
        mIsZoom = !mIsZoom;
        UISprite vZoomFrame = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Frame").GetComponent<UISprite>();
        UISprite vFrame = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Background").GetComponent<UISprite>();
        UIPanel vHistoryPanel = UI.FindChild("Panel_SicBo/InfoContainer/Table/History").GetComponent<UIPanel>();
        UIWidget vContainer = UI.FindChild("Panel_SicBo/InfoContainer/Table/History/Container").GetComponent<UIWidget>();
        if (mIsZoom)
        {
            vZoomFrame.height = 328;
            vZoomFrame.width = 207;
            vZoomFrame.transform.localPosition = new Vector3(0, 3, 0);
            vHistoryPanel.transform.localPosition = new Vector3(373, -160, 0);
            vContainer.topAnchor.absolute = 430;
        }
        else
        {
            vZoomFrame.height = 110;
            vZoomFrame.width = 207;
            vZoomFrame.transform.localPosition = new Vector3(0, 110, 0);
            vHistoryPanel.transform.localPosition = new Vector3(373, -375, 0);
            vContainer.topAnchor.absolute = -5;
        }
    }
    /// <summary>
    /// 玩家按下押注區域時判斷流程
    /// </summary>
    /// <param name="iObject"></param>
    protected override void DoChipBet(object iObject = null)
    {
        // The click payload is the 1-based bet kind. If CheckBetRule passes, the pending chips are
        // sent right away.
        mSelfBetKind = (byte)iObject;
        if (!CheckBetRule(mSelfBetKind))
        {
            return;
        }
        Send_Bet();
    }
    /// <summary>
    /// 設置押注資料
    /// </summary>
    /// <param name="vBetKind"></param>
    /// <param name="vMoney"></param>
    private void DoSetBetData(byte vBetKind, int vMoney)
    {
        // Adds a confirmed local bet to BetData and shows the area's new local total.
        if (vBetKind > mMaxBetKind)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60070), "[FFFF00]");//超過該下注區域可下注金額上限
            return;
        }
        this.BetData.Money[(int)vBetKind - 1] += vMoney;
        this.BetData.TotalMoney += vMoney;
        DeSetTableBetData((byte)(vBetKind - 1), this.BetData.Money[(int)vBetKind - 1]);
    }
    /// <summary>
    /// 設置下注時的桌面下注數值
    /// </summary>
    /// <param name="vBetKind"></param>
    /// <param name="vMoney"></param>
    private void DeSetTableBetData(byte vBetKind, int vMoney)
    {
        // Amounts under 1000 are shown as they are; larger ones are divided by 1000 and given a K,
        // so 1500 shows 1.5K and 20000 shows 20K.
        mTableBetCoin.BetNumObj[vBetKind].SetActive(true);
        if (vMoney < 1000)
        {
            mTableBetCoin.BetKindNum[vBetKind].text = "" + vMoney;
        }
        else
        {
            mTableBetCoin.BetKindNum[vBetKind].text = "" + vMoney / 1000F + "K";
        }
    }
    /// <summary>
    /// 設置桌面下注數值為不顯示
    /// </summary>
    private void DoSetTableBetDataOff()
    {
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mTableBetCoin.BetNumObj[i].SetActive(false);
        }
    }
    /// <summary>
    /// 設置籌碼
    /// </summary>
    protected override void DoChipUpdate()
    {
        for (int i = 0; i < mMaxBetKind * 2; i++)//每個區域都要更新設定才會跟著面板跑
        {
            for (int j = 0; j < 10; j++)
            {
                mTableBetCoin.BetKind_MoveBetChip[i][j].MarkAsChanged();
            }
        }
        // Slot 4 is the local player's record. If a triple area's amount is above Area_Triple,
        // only the first chip of that own stack stays visible.
        for (int i = 17; i <= 23; i++)
        {
            if (mPlayerBetData[4].Money[i - 1] > Area_Triple)
            {
                SetChipOffSet(mTableBetCoin.BetKind_MoveBetChip[i - 1]);
            }
        }
    }
    /// <summary>
    /// 按左下角無限額籌碼按鈕
    /// </summary>
    /// <param name="iObject"></param>
    protected override void DoContinueBet(object iObject = null)
    {

    }
    /// <summary>
    /// 設置獎勵金額
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoSetCoinData(object vValue = null)
    {
        // Reads a server seat and its new balance and shows the balance in that seat's slot. Used
        // for table-info kind 9.
        ByteArrayBuffer cMsg = (ByteArrayBuffer)vValue;
        byte bSeatIdx = cMsg.ReadByte();
        byte bGameSeatIdx = mPlayerData[bSeatIdx].GameSeatIdx;
        int iAmount = cMsg.ReadInt();
        mPlayerData[bSeatIdx].Money = iAmount;
        mPlayer_NowMoney_Label[bGameSeatIdx].text = iAmount.ToString();
    }
    #endregion
    #region 籌碼移動
    /// <summary>
    /// 輸家籌碼回收
    /// </summary>
    private void TableCoin_Recycle()
    {
        // For each area where the local player bet and lost (frame not lit), the own stack and
        // that area's other-player chips move to the table's recycle point over 0.6 s. Areas
        // without a local bet are left alone. The frame sprites must still be lit, so this runs
        // before SetPrizeFrameStop.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            if (BetData.Money[i] > 0 && !CheckAward(mPrize_Frame[i].spriteName))
            {
                TweenPosition mChipBackAnimation = TweenPosition.Begin(mTableBetCoin.BetKind_BetChip[i], 0.6f, mRecycle_Table.transform.position, true);
                mChipBackAnimation.style = UITweener.Style.Once;
                for (int j = 0; j < 10; j++)
                {
                    // A Unity object converts to false once it is destroyed, so destroyed chips
                    // are skipped.
                    if (mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind][j].gameObject)
                    {
                        TweenPosition mChipBackAnimation1 = TweenPosition.Begin(mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind][j].gameObject, 0.6f, mRecycle_Table.transform.position, true);
                        mChipBackAnimation1.style = UITweener.Style.Once;
                    }

                }

            }
        }

    }
    /// <summary>
    /// 籌碼回收
    /// </summary>
    /// <param name="vObject"></param>
    private void BetCoin_Recycle(object vObject)
    {
        // The payload is a boxed server seat. The local player's winning stacks move to its slot's
        // recycle point. For another player, chip number GameSeatIdx in each winning area's shared
        // stack is shown and moved, giving one chip per seat.
        byte bSeatIdx = (byte)vObject;
        byte bGameSeatIdx = mPlayerData[bSeatIdx].GameSeatIdx;
        if (bGameSeatIdx == 0)//clearData不算籌碼回收
        {
            return;
        }
        for (int i = 0; i < mMaxBetKind; i++)
        {
            if (bSeatIdx == MineSeatIdx)
            {
                if (BetData.Money[i] > 0 && CheckAward(mPrize_Frame[i].spriteName))
                {
                    TweenPosition mChipBackAnimation = TweenPosition.Begin(mTableBetCoin.BetKind_BetChip[i], mChipBackTime, mRecycle_Coin[bGameSeatIdx].transform.position, true);
                    mChipBackAnimation.style = UITweener.Style.Once;
                }
            }
            else
            {
                if (CheckAward(mPrize_Frame[i].spriteName))
                {
                    if (mPlayerBetData[bGameSeatIdx].Money[i] > 0)
                    {
                        if (!mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind][bGameSeatIdx].gameObject.activeSelf)
                        {
                            mTableBetCoin.BetKind_MoveBetChip[i + mMaxBetKind][bGameSeatIdx].gameObject.SetActive(true);
                        }
                        TweenPosition mChipBackAnimation1 = TweenPosition.Begin(mTableBetCoin.BetKind_MoveBetChip[
                           i + mMaxBetKind][bGameSeatIdx].gameObject, mChipBackTime, mRecycle_Coin[bGameSeatIdx].transform.position, true);
                        mChipBackAnimation1.style = UITweener.Style.Once;
                    }
                }
            }
        }
        if (bSeatIdx == MineSeatIdx)
        {
            Aud_SingleBet.Play();
        }
    }
    #endregion
    #region Player
    /// <summary>
    /// 清除座位數據
    /// </summary>
    /// <param name="vSeatIdx"></param>
    void ClearPlayerData(byte vSeatIdx)
    {
        // GameSeatIdx is read to hide the slot and show its vacancy before it is zeroed, so that
        // reset must stay last.
        mPlayerInfo[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(false);
        vVacancy[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(true);
        mPlayerData[vSeatIdx].NickName = (WideChar16)"";
        mPlayerData[vSeatIdx].PlayerID = 0;
        mPlayerData[vSeatIdx].FBID = (WideChar64)"";
        mPlayerData[vSeatIdx].HeadID = 0;
        mPlayerData[vSeatIdx].SeatIdx = 0;
        mPlayerData[vSeatIdx].Money = 0;
        mPlayerData[vSeatIdx].GameSeatIdx = 0;
    }
    #endregion
    #region Send
    /// <summary>
    /// Payload is the table ID then the seat.
    /// </summary>
    protected override void Send_ClearBet()
    {
        ByteArrayBuffer cMsg = new ByteArrayBuffer();
        cMsg.WriteByte(TableID);//桌子的IDX
        cMsg.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage(20, 13, cMsg);
    }

    /// <summary>
    /// Checked again here because DoStageAction and Button_AutoBet call this directly.
    /// </summary>
    protected override void Send_ContinueBet()
    {
        if (!CheckContinueBet())
        {
            return;
        }
        ByteArrayBuffer cMsg = new ByteArrayBuffer();
        cMsg.WriteByte(TableID);//桌子的IDX
        cMsg.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage(20, 14, cMsg);
    }
    /// <summary>
    /// 下注
    /// </summary>
    /// <param name="iObject"></param>
    protected override void Send_Bet(object iObject = null)
    {
        // Writes a count byte, then every pending area as a (kind byte, amount int) pair, then
        // empties the pending buffer and opens a 0.3 s window in which clicks only queue. Example:
        // 200 pending on kind 3 and 500 on kind 16 writes table, seat, 2, 3, 200, 16, 500.
        ByteArrayBuffer cMsg = new ByteArrayBuffer();
        SendBetDelayTime = 0.3f;
        cMsg.WriteByte(TableID);//桌子的IDX
        cMsg.WriteByte(MineSeatIdx);//座位IDX
        byte bKind = 0;
        for (int i = 0; i < mMaxBetKind; i++)
        {
            if (mTempBetData.BetCoinAry[i].TotalMoney > 0)
            {
                bKind += 1;
            }
        }
        rBetMoney[] BetMoneyAry = new rBetMoney[bKind];
        for (int i = 0; i < BetMoneyAry.Length; i++)
        {
            BetMoneyAry[i] = new rBetMoney();
        }
        int vCount = 0;
        for (int i = 0; i < mMaxBetKind; i++)
        {
            if (mTempBetData.BetCoinAry[i].TotalMoney > 0)
            {
                BetMoneyAry[vCount].BetKind = (byte)(i + 1);
                BetMoneyAry[vCount].BetMoney = mTempBetData.BetCoinAry[i].TotalMoney;
                vCount += 1;
            }
        }
        cMsg.WriteByte(bKind);
        for (int i = 0; i < bKind; i++)
        {
            cMsg.WriteByte(BetMoneyAry[i].BetKind);
            cMsg.WriteInt(BetMoneyAry[i].BetMoney);
        }
        GameInfo.NetMgr.SendMessage(20, 4, cMsg);
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mTempBetData.BetCoinAry[i].TotalMoney = 0;
        }
        mTempBetData.TotalMoney = 0;
    }
    /// <summary>
    /// 發送離開位置訊息
    /// </summary>
    protected override void Send_Quit()
    {
        // Writes the seat before the table, the reverse of the clear, continue and bet messages.
        ByteArrayBuffer cMsg = new ByteArrayBuffer();
        cMsg.WriteByte(MineSeatIdx);//座位IDX
        cMsg.WriteByte(TableID);//桌子的IDX
        GameInfo.NetMgr.SendMessage(20, 8, cMsg);
    }
    /// <summary>
    /// 請求退坐
    /// </summary>
    public override void Send_ChangeCoin()
    {
        ByteArrayBuffer cMsg = new ByteArrayBuffer();
        cMsg.WriteByte(MineSeatIdx);
        cMsg.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage(20, 17, cMsg);
    }
    /// <summary>
    /// 請求所有歷史紀錄
    /// </summary>
    private void Send_AcquireHistoryData()
    {
        // Requested once per entry, from the first DoNewGame.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(TableID);
        UnityEngine.Debug.Log("Acquire_History");
        GameInfo.NetMgr.SendMessage(20, 15, vMsg);
    }
    #endregion
    #region Receive
    /// <summary>
    /// 接收玩家位置
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
        // Same record layout as DoInto. A joining player's slot is computed with SetGameSeatIdx
        // first, then the labels and icon are filled. For the local seat, the slot is shown
        // without a name or icon.
        string vFBName = vMsg.ReadString(16);
        int vPlayerID = vMsg.ReadInt();
        string vFBID = vMsg.ReadString(64);
        byte vHeadID = vMsg.ReadByte();
        byte vSeatIdx = vMsg.ReadByte();
        int vAmount = vMsg.ReadInt();
        mPlayerData[vSeatIdx].NickName = (WideChar16)vFBName;
        mPlayerData[vSeatIdx].PlayerID = vPlayerID;
        mPlayerData[vSeatIdx].FBID = (WideChar64)vFBID;
        mPlayerData[vSeatIdx].HeadID = vHeadID;
        mPlayerData[vSeatIdx].SeatIdx = vSeatIdx;
        mPlayerData[vSeatIdx].Money = vAmount;
        SetGameSeatIdx(vSeatIdx);
        mPlayerInfo[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(true);
        if (vSeatIdx != MineSeatIdx)
            mPlayer_Name_Label[mPlayerData[vSeatIdx].GameSeatIdx].text = vFBName;
        mPlayer_NowMoney_Label[mPlayerData[vSeatIdx].GameSeatIdx].text = vAmount.ToString();
        mPlayer_BetMoney_Label[mPlayerData[vSeatIdx].GameSeatIdx].text = "0";
        if (vSeatIdx != MineSeatIdx)
        {
            OUISymbol vSymbol = UI.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + mPlayerData[vSeatIdx].GameSeatIdx + "/Icon").gameObject.GetComponent<OUISymbol>();
            vVacancy[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(false);
            vSymbol.UI = UI;
            vSymbol.Reset();
            vSymbol.LoadHeadPic(vPlayerID, false);
            vSymbol.OnUIClick(new OnUIClickEvent(Button_PlayerIcon), vPlayerID);
        }
    }
    /// <summary>
    /// 遊戲狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_GameStage(ByteArrayBuffer vMsg)
    {
        // Order matters: the previous stage's objects are hidden, the stage texts restored and the
        // stage's text handling run, and only then DoStageAction, which may re-show objects hidden
        // just before.
        mStage = (Const_SicBo.SBStage)vMsg.ReadByte();
        StartCoroutine(DoCloseBeforeStage());
        DoResetStageWord();
        StartCoroutine(DoCloseStageWord(mStage));
        DoStageAction();
    }
    public IEnumerator DoStageEffect()
    {
        yield break;
    }
    /// <summary>
    /// 玩家押注訊息
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        // Error 0 applies the bet. Codes 6 and 7 only go to the debug log. Other codes show the
        // mapped message as a bubble.
        byte bErrCode = vMsg.ReadByte();
        if (bErrCode == 0)//沒問題
        {
            UnityEngine.Debug.Log("押注成功");
            DoPlayerBetData(vMsg);
        }
        else if (bErrCode == 6 || bErrCode == 7)
        {
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[bErrCode]));
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[bErrCode]), "[FFFF00]");//例如超額或把錢押在等於1以下的點數或遊戲狀態不是押注中等等的error
        }
    }
    /// <summary>
    /// 玩家押注訊息
    /// </summary>
    /// <param name="vMsg"></param>
    public void DoPlayerBetData(ByteArrayBuffer vMsg)
    {
        // Reads a count and that many (kind, amount) records for the local player; a count of 0
        // changes nothing. Clear is enabled, and continue too when a previous round exists. Each
        // record updates the seat record and labels, BetData and the area number, and redraws the
        // own chip stack from the seat's area amount.
        byte bBetKind = vMsg.ReadByte();
        byte bGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
        if (bBetKind <= 0)
            return;
        rBetMoney vBetKind = new rBetMoney();
        if (!mBtn1.isEnabled)
        {
            mBtn1.isEnabled = true;
        }
        if (BeforeBetData.TotalMoney > 0 && !mBtn2.isEnabled)
        {
            mBtn2.isEnabled = true;
        }
        for (int i = 0; i < bBetKind; i++)
        {
            vBetKind = vMsg.ReadObject<rBetMoney>(vBetKind);
            SetBetData(MineSeatIdx, vBetKind.BetKind, vBetKind.BetMoney);
            DoSetBetData(vBetKind.BetKind, vBetKind.BetMoney);
            StartCoroutine(SetChipObj_ChipClick(
                mTableBetCoin.BetKind_MoveBetChip[(int)vBetKind.BetKind - 1],
                mPlayerBetData[bGameSeatIdx].Money[(int)vBetKind.BetKind - 1],
                new Vector3(0, 150, 0),
                Vector3.zero, true));
        }
    }
    /// <summary>
    /// 玩家離開遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
        // Bets and chips are cleared before ClearPlayerData zeroes the GameSeatIdx they depend on.
        byte vSeatIdx = vMsg.ReadByte();
        ClearBetData(vSeatIdx);
        DoClearBetCoin(vSeatIdx);
        ClearPlayerData(vSeatIdx);
    }
    /// <summary>
    /// 桌子資訊
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_TableInfo(ByteArrayBuffer vMsg)
    {
        // Dispatches on a kind byte from 3 to 9. Everything is ignored until this client has seen
        // ReadyGame. Unknown kinds are read and dropped.
        byte bTableKind = vMsg.ReadByte();
        UnityEngine.Debug.Log("vTableKind " + bTableKind);
        if (!CheckIsPlayGame())
        {
            return;
        }
        switch (bTableKind)
        {
            case 3://押注資料
                DoOtherPlayerBetData(vMsg);
                break;
            case 4://開牌資料
                DoSetDiceData(vMsg);
                break;
            case 5://獎金資料
                DoPrizeMoney(vMsg);
                break;
            case 6://金額修正
                DoRedressMoney(vMsg);
                break;
            case 7://清除押注
                DoClearBetAction(vMsg);
                break;
            case 8://其他玩家續押
                DoOthertContinueBet(vMsg);
                break;
            case 9://餘額
                DoSetCoinData(vMsg);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 其他玩家押注資料
    /// </summary>
    /// <param name="vMsg"></param>
    public void DoOtherPlayerBetData(ByteArrayBuffer vMsg)
    {
        // Reads a player count, then for each player a seat, a record count and that many (kind,
        // amount) records. Local records are still read, keeping the buffer aligned, but skipped
        // because local bets arrive through Rcv_BetResult. Other seats' bets are recorded and the
        // shared area stack is redrawn from the new area total.
        byte vBetPlayer = vMsg.ReadByte();
        byte vSeatIdx = 0;
        byte vBetCnt = 0;
        rBetMoney vBetMoney = new rBetMoney();
        for (int i = 0; i < vBetPlayer; i++)
        {
            vSeatIdx = vMsg.ReadByte();
            vBetCnt = vMsg.ReadByte();
            byte bGameSeatIdx = mPlayerData[vSeatIdx].GameSeatIdx;
            for (int j = 0; j < vBetCnt; j++)
            {
                vBetMoney = vMsg.ReadObject<rBetMoney>(vBetMoney);
                if (vSeatIdx != MineSeatIdx)
                {
                    SetBetData(vSeatIdx, vBetMoney.BetKind, vBetMoney.BetMoney);
                    StartCoroutine(SetChipObj_ChipClick(
                       mTableBetCoin.BetKind_MoveBetChip[(int)vBetMoney.BetKind - 1 + mMaxBetKind]
                       , mBetKind_TotalMoney[(int)vBetMoney.BetKind - 1], new Vector3(0, 150, 0),
                       Vector3.zero, true));
                }
            }
        }
    }
    /// <summary>
    /// Each record holds a server seat, winnings and a new balance. They are stored by GameSeatIdx
    /// and applied in SetChipEffect, so the balance label only changes when the chips pay out.
    /// </summary>
    public void DoPrizeMoney(ByteArrayBuffer vMsg)
    {
        byte bSeat = 0;
        int vChangeCnt = 0;
        int iMoney = 0;
        byte bGameSeatIdx;
        byte vPrizeMoney = vMsg.ReadByte();
        for (int i = 0; i < vPrizeMoney; i++)
        {
            mPrizeMoney = vMsg.ReadObject<rSicBoPrizeMoney>(mPrizeMoney);
            bSeat = mPrizeMoney.SeatIdx;
            vChangeCnt = mPrizeMoney.WinMoney;
            iMoney = mPrizeMoney.GMoney;
            bGameSeatIdx = mPlayerData[bSeat].GameSeatIdx;
            mWinMoney[bGameSeatIdx].SeatIdx = bSeat;
            mWinMoney[bGameSeatIdx].NowMoney = iMoney;
            mPlayerBetData[(bGameSeatIdx)].WinMoney = vChangeCnt;
        }
    }
    /// <summary>
    /// 金額修正
    /// </summary>
    /// <param name="vMsg"></param>
    public void DoRedressMoney(ByteArrayBuffer vMsg)
    {
        // The count is an int here, unlike the byte counts elsewhere. Each record overwrites a
        // seat's balance. Seat 0 is skipped, and the local record also updates PlayerMoney.
        int vPrize = vMsg.ReadInt();
        byte bSeat = 0;
        byte bGameSeatIdx = 0;
        for (int i = 0; i < vPrize; i++)
        {
            mRedressMoney = vMsg.ReadObject<rSicBoRedressMoney>(mRedressMoney);
            bSeat = mRedressMoney.SeatIdx;
            if (bSeat != 0)
            {
                bGameSeatIdx = mPlayerData[bSeat].GameSeatIdx;
                mPlayerData[bSeat].Money = mRedressMoney.GMoney;
                if (bSeat != MineSeatIdx)
                {
                    mPlayer_NowMoney_Label[bGameSeatIdx].text = mPlayerData[bSeat].Money.ToString();
                }
                else
                {
                    PlayerMoney = mPlayerData[bSeat].Money;
                    mPlayer_NowMoney_Label[bGameSeatIdx].text = PlayerMoney.ToString();
                }
            }
        }
    }

    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {

    }
    /// <summary>
    /// 清除押注結果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_ClearBetData(ByteArrayBuffer vMsg)
    {
        // On success, clears the local bets, chips, buttons and auto state through
        // DoClearBetCoin's default path, and hides the area numbers.
        byte bErrCode = vMsg.ReadByte();
        if (bErrCode > 0)
        {
            if (bErrCode == 6 || bErrCode == 7)
            {
                GameInfo.DebugMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[bErrCode]));
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[bErrCode]), "[FFFF00]");
            }
            return;
        }
        else
        {
            ClearBetData(MineSeatIdx);
            DoClearBetCoin(MineSeatIdx);
            DoSetTableBetDataOff();
        }
    }
    /// <summary>
    /// 續押
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_ContinueBetData(ByteArrayBuffer vMsg)
    {
        // On success, the remaining bytes are the 29 area records for the local seat.
        byte bErrCode = vMsg.ReadByte();
        if (bErrCode > 0)
        {
            if (bErrCode == 6 || bErrCode == 7)
            {
                GameInfo.DebugMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[bErrCode]));
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[bErrCode]), "[FFFF00]");
            }
            return;
        }
        else
        {
            SetContinueBetData(vMsg, MineSeatIdx);
        }
    }
    /// <summary>
    /// 接收歷史資料
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_HistoryData(ByteArrayBuffer vMsg)
    {
        // Appends each received result in order, so the last one read becomes the newest. A count
        // of 0 returns without redrawing. A non-zero error code skips reading but still redraws
        // the current list.
        byte vErrCode = vMsg.ReadByte();
        byte vHistoryCnt = 0;
        if (vErrCode == 0)
        {
            vHistoryCnt = vMsg.ReadByte();
            if (vHistoryCnt == 0) return;
            rDiceData[] BetDiceCnt = new rDiceData[vHistoryCnt];
            for (int i = 0; i < vHistoryCnt; i++)
            {
                BetDiceCnt[i] = new rDiceData();
                BetDiceCnt[i] = vMsg.ReadObject<rDiceData>(BetDiceCnt[i]);
                SetAllHistoryData(BetDiceCnt[i]);
            }
        }
        StartCoroutine(SetHistoryListData());

    }
    /// <summary>
    /// 接收退坐後的金額
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        // Both fields are read before the error check. On success, the new wallet value replaces
        // both PlayerMoney and the seat's stored money.
        byte bErrCode = vMsg.ReadByte();
        int vPlayerMoney = vMsg.ReadInt();
        UnityEngine.Debug.Log(vPlayerMoney);
        if (bErrCode > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[bErrCode]), "[FFFF00]");
        }
        else
        {
            byte bGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
            PlayerMoney = vPlayerMoney;
            mPlayerData[MineSeatIdx].Money = vPlayerMoney;
            mPlayer_NowMoney_Label[bGameSeatIdx].text = mPlayerData[MineSeatIdx].Money.ToString();
        }
    }

    /// <summary>
    /// Stores the result for the open-dice coroutines and appends it to the history before the
    /// animation, which is why DoMoveHistoryItem shifts starting from the second-newest entry.
    /// </summary>
    private void DoSetDiceData(ByteArrayBuffer vMsg)
    {
        mDiceData = vMsg.ReadObject<rDiceData>(mDiceData);
        // 切換至歷史紀錄
        Button_History(null);
        SetAllHistoryData(mDiceData);
    }
    #endregion
    #region Update
    /// <summary>
    /// 發送押注延遲
    /// </summary>
    protected override void DoSendBetDelay()
    {
        // Counts the send window down by RealTick. When it drops below 0, the window closes at -11
        // and any chips queued meanwhile are sent, which opens a new 0.3 s window.
        if (SendBetDelayTime > -10.0f)
        {
            if (SendBetDelayTime >= 0)
            {
                SendBetDelayTime -= RealTick;
            }
            else
            {
                SendBetDelayTime = -11.0f;
                if (mTempBetData.TotalMoney > 0)
                {
                    Send_Bet();
                }
            }
        }
    }
    #endregion
    #region Destroy
    /// <summary>
    /// Drops references to UI objects and data records. It only clears fields and destroys nothing.
    /// </summary>
    protected override void Free()
    {
        for (int i = 0; i < mMaxDiceNum; i++)
        {
            mOpenDice.Dice_3D[i] = null;
            mOpenDice.Dice_2D[i] = null;
        }
        for (int i = 0; i < 2; i++)
        {
            mOpenDice.point[i] = null;
        }
        mOpenDice.Obj_Dice_2D = null;
        mOpenDice.Obj_Dice_3D = null;
        mOpenDice.Obj_Point = null;
        mOpenDice.Obj_DiceCup_Top = null;
        mOpenDice = null;
        for (int i = 0; i < mMaxHistoryNum; i++)
        {
            mHistory_OpenDice[i].Dice_2D[0] = null;
            mHistory_OpenDice[i].Dice_2D[1] = null;
            mHistory_OpenDice[i].Item = null;
            mHistory_OpenDice[i].point = null;
            mHistory_OpenDice[i].BigSmall = null;
        }
        mHistory_OpenDice = null;
        mTempHistory_OpenDice.Dice_2D[0] = null;
        mTempHistory_OpenDice.Dice_2D[1] = null;
        mTempHistory_OpenDice.Item = null;
        mTempHistory_OpenDice.point = null;
        mTempHistory_OpenDice.BigSmall = null;
        mTempHistory_OpenDice = null;
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            if (mPlayerInfo[i] != null)
                mPlayerInfo[i] = null;
            if (vVacancy[i] != null)
                vVacancy[i] = null;
        }
        for (int i = 0; i < mMaxBetKind; i++)
        {
            if (mBetKind[i] != null)
            {
                mBetKind[i] = null;
            }
        }
        mBetKind = null;
        mPrize_Frame = null;
        mOtherFrame = null;
        mDice_Cup = null;
        mOpen_Cup = null;
        mHistory_Container = null;
        mBet_odds_Container = null;
        mButtonContainer = null;
        mPlayerLucky = null;
        mPlayerBad = null;
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            mPlayerData[i] = null;
            mPlayerBetData[i] = null;
            mRecycle_Coin[i] = null;
        }
        mPlayerData = null;
        mPlayerBetData = null;
        mRecycle_Coin = null;
        mStageObj = null;
        for (int i = 0; i < mMaxPlayerNum; i++)
        {
            mPlayer_Name_Label[i] = null;
        }
        for (int i = 0; i < mMaxPlayerNum; i++)
        {
            mPlayer_NowMoney_Label[i] = null;
            mPlayer_BetMoney_Label[i] = null;
            mPlayer_Name_Label[i] = null;
            mPlayer_PrizeMoney_Label[i] = null;
        }
        mPlayer_Name_Label = null;
        mPlayer_NowMoney_Label = null;
        mPlayer_BetMoney_Label = null;
        mPlayer_Name_Label = null;
        mPlayer_PrizeMoney_Label = null;
        mTotalMoney = null;
        mAlpha = null;
        mTime_Color = null;
        mTenTime_Sprite = null;
        mUnitTime_Sprite = null;
        mHistory_Sprite = null;
        mHistory_Sprite = null;
        mBet_odds_Sprite = null;
        mPleaseBet_Sprite = null;
        mStopBet_Sprite = null;
        mBtn1 = null;
        mBtn2 = null;
        mBtn3 = null;
        mAutoTimeLable = null;
        mMaxBetAreaOne = null;
        mMaxBetAreaTwo = null;
        mRecycle_Table = null;
    }
    #endregion
}
