/*
 * Runs one three-reel fruit slot machine on the client. It turns a single action button into a
 * bet, a server start request, three reel stops and a payout, and mirrors its counters into the
 * slot UI. Control runs DoButton → DoBet (status BET) → DoStartup/Send_Startup → Rcv_Startup,
 * which spins the reels and asks for the result → Rcv_Stopdown, which stores the server's mode,
 * prize and rate and sets STARTUP → three DoStopdown calls that step the status to STOPDOWN3 →
 * DoBalance/Balancing, which plays the win, settles coins and bonus mode, and calls DoReset to
 * return to NONE. The shared state is mStatus, mOpenData, mNowMode (the mode in effect) and
 * mGameMode (the mode the server just reported). The two modes are compared before mNowMode
 * catches up at the end of Balancing. Reels, audio clips, effects and the auto art load in
 * coroutines started from Awake/Init, so some of these members stay null until those coroutines
 * finish.
 */
using LanmeLor.Memory;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 水果機遊戲物件
/// </summary>
public class OSouthSlot : OBaseSlot
{
    private readonly Byte mMaxBarCount = 3;

    //Bar控制按鈕
    private OUISouthBar mFBarI;
    private OUISouthBar mFBarII;
    private OUISouthBar mFBarIII;
    //烙拉控制按鈕
    private OUISouthMachine mMachine;

    /// <summary>
    /// 目前模式
    /// </summary>
    private eSouthGameKind mNowMode = eSouthGameKind.FGMKind_General;
    /// <summary>
    /// 遊戲模式(水果機不需有大中小直接進入不須執行流程
    /// </summary>
    private eSouthGameKind mGameMode = eSouthGameKind.FGMKind_General;
    /// <summary>
    /// 遊戲狀態
    /// </summary>
    private eSouthStatus mStatus;
    /// <summary>
    /// 水果機押注倍率
    /// </summary>
    private Byte mBetMultiple = 3;
  
    //拉桿出現
    private eSouthPic mPic;
    //開獎資訊
    private rSouthRand mOpenData = new rSouthRand();
    //獎項資料
    private rSouthPrizeData mPrizeData;


    /// <summary>
    /// Counter display used in Big Bonus. Init hides it and its "01" child, and DoChangeMode shows
    /// it together with Count.
    /// </summary>
    private GameObject mCountObj;
    /// <summary>
    /// Counter display used in the JaCinBonus and BigBonusJC modes, fed by Count2 and Count3. Init
    /// moves its symbol child and resets that child's sprite before hiding it.
    /// </summary>
    private GameObject mCount1Obj;

    /// <summary>
    /// 押注金額
    /// </summary>
    private int mBetCredit;
    /// <summary>
    /// 後動次數
    /// </summary>
    private byte mStopCount;
    /// <summary>
    /// 獲得分數
    /// </summary>
    private int mGetCoin;

    /// <summary>
    /// Backing values for Count, Count2 and Count3. They are written only through SetCount,
    /// SetCount2 and SetCount3, so the UI counters stay in step with them.
    /// </summary>
    private byte mCount;
    private byte mCount2;
    private byte mCount3;

    /// <summary>
    /// Backing values for the BB and SB properties. SetBBCount and SetSBCount update them together
    /// with the UI, and UpdateBonusCount copies the server's mBBNowCount and mSBNowCount into them.
    /// </summary>
    private ushort mBBCount;
    private ushort mSBCount;

    //獎項索引
    private int mPrizeIndex;
    //停止獎項位置
    private int[] FlashBar;
    //轉盤圖片數列
    private int[][] BarPic;

    /// <summary>
    /// 紀錄獲獎的紀錄
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();


    /// <summary>
    /// Bonus round counters read from the server in Rcv_Stopdown and DoInto for bonus modes. They
    /// are passed to DoChangeMode, which zeroes them when play returns to General mode.
    /// </summary>
    private byte mBBBonusCount;
    private byte mRegBonusCount;
    private byte mRegBonusNum;
    /// <summary>
    /// Either 0 or 1, chosen at random in DoOpenLottery. GetBB and GetRB use it to pick which
    /// symbol a Big or Regular Bonus shows on the reels.
    /// </summary>
    private byte mBonusPicKind;
    /// <summary>
    /// mIsGetStopDowm is set when a stop result arrives, and CheckCanStopdown requires it.
    /// mIsSetStopDown stops Send_SupplyStopdown from sending twice until DoStartup clears it.
    /// </summary>
    private bool mIsGetStopDowm;
    private bool mIsSetStopDown;
    /// <summary>
    /// Set in Rcv_Stopdown whenever the server reports a jackpot amount above zero, and cleared
    /// when the amount is zero.
    /// </summary>
    private bool mIsReadyJp;
    /// <summary>
    /// Server flag for the top light. While it is set, Balancing plays the bonus-get sound. It is
    /// cleared once the top-flash loop takes over.
    /// </summary>
    private bool mBonusLight;

    /// <summary>
    /// Audio wrappers are created in Awake from UI children and receive their clips later from
    /// LoadAllAudio, so playing one before loading finishes has no clip to play.
    /// </summary>
    private TAudio mAud_BarStartUp;
    private TAudio mAud_BarBet;
    private TAudio mAud_BarStop;
    private TAudio mAud_7_2;
    private TAudio mAud_7_3;
    private TAudio mAud_BonusReady;
    private TAudio mAud_BonusGet;
    private TAudio mAud_Fly;
    private TAudio mAud_ArtWord;
    private TAudio mAud_Prize;
    private TAudio mAud_Bell;
    private TAudio mAud_Replay;
    /// <summary>
    /// Set by SetPlaySound when a BB or RB prize has already started the bonus music. DoChangeMode
    /// then skips starting that music once and clears the flag.
    /// </summary>
    private bool mISBonusPlay;
    private TAudio mAud_Bonus;
    private TAudio mAud_JcianBonus;
    private TAudio mAud_Jcian_Final;

    /// <summary>
    /// Holds the bonus kind (BB or RB) that DoChangeMode entered last. DoRecord uses it to label
    /// each history entry.
    /// </summary>
    private Byte mBonusKind;
    /// <summary>
    /// Copied from Cycle when a bonus starts, so DoRecord can show how many games the bonus took.
    /// DoRecord resets it to 0 afterwards.
    /// </summary>
    private int mTransferTime;
    /// <summary>
    /// Becomes true once Load_Audio has loaded all four audio groups and the auto-play art.
    /// </summary>
    private bool mIsInitFinish;
    /// <summary>
    /// Coin total sent by the server in Rcv_Stopdown. Balancing copies it into Coin only after the
    /// win flashing, so the shown balance does not change before the animation ends.
    /// </summary>
    private int mNowCoin;

    /// <summary>
    /// Bet 的間隔暫定，不然會觸發連點
    /// </summary>
    private float mBetDelayTime = 0;
    /// <summary>
    /// 判斷是否有改變拉把
    /// </summary>
    public bool mIsRevesel;
    /// <summary>
    /// 0 Start 1 Stopdown
    /// </summary>
    private Byte mLottoryKind;
    /// <summary>
    /// jp的獎金
    /// </summary>
    private int mLottoryMoney;

    /// <summary>
    /// 跑馬燈的數字
    /// </summary>
    private OUINum mNum_JPPrize;
    /// <summary>
    /// 顯示Jp的物件
    /// </summary>
    private GameObject mJPPrizeObj;

    /// <summary>
    /// 總泡
    /// </summary>
    private GameObject mMat_Bar;
    /// <summary>
    /// 自動文字動畫
    /// </summary>
    private GameObject mAutoArt;

    /// <summary>
    /// 設定時限
    /// </summary>
    private UInt16 mBBNowCount;
    /// <summary>
    /// 設定時限
    /// </summary>
    private UInt16 mSBNowCount;

    /// <summary>
    /// Inspector-editable prize kind and game mode. Only FakerStopDown reads them, in place of
    /// server data.
    /// </summary>
    public int mDebugPrizeKind = 5;
    public byte mDebugMode = 1;



    #region 屬性
    /// <summary>
    /// 取得 UI
    /// </summary>
    public TUI_SouthSlot UI
    {
        // Casts the base class's mUI to the South slot UI type on every read.
        get { return GetUI(); }
    }
    /// <summary>
    /// 設定或取得 自動遊打停損的資訊
    /// </summary>
    public TSouthSlotAutoStop SlotAutoStopInfo
    {
        // Assigning a new auto-stop configuration also zeroes BonusTime, CycleTime and CoinTime
        // through SetSlotAutoStop.
        set { SetSlotAutoStop(value); }
        get { return GetSlotAutoStop(); }
    }
    /// <summary>
    /// 取得 第一支拉桿
    /// </summary>
    public OUISouthBar FBarI
    {
        get { return mFBarI; }
    }
    /// <summary>
    /// 取得 第二支拉桿
    /// </summary>
    public OUISouthBar FBarII
    {
        get { return mFBarII; }
    }
    /// <summary>
    /// 取得第三支拉桿
    /// </summary>
    public OUISouthBar FBarIII
    {
        get { return mFBarIII; }
    }
    /// <summary>
    /// 取得操作面板
    /// </summary>
    public OUISouthMachine Machine
    {
        get { return mMachine; }
    }
    /// <summary>
    /// 當前的遊戲模式
    /// </summary>
    public eSouthGameKind NowMode
    {
        // The mode in effect for play. Balancing copies GameMode into it only after the payout, so
        // during balancing it still holds the previous game's mode.
        get { return mNowMode; }
        set { mNowMode = value; }
    }
    /// <summary>
    /// 設定或取得 遊戲模式
    /// </summary>
    public eSouthGameKind GameMode
    {
        // The mode the server reported for the game just played. Rcv_Stopdown sets it, and
        // FakerStopDown sets it from mDebugMode.
        set { mGameMode = value; }
        get { return mGameMode; }
    }
    /// <summary>
    /// 取得 獎項
    /// </summary>
    public eSouthPrize Prize
    {
        // Prize, Pic, Line, Order and Rate are read directly from mOpenData, which DoOpenLottery
        // fills and DoReset clears.
        get { return mOpenData.Prize; }
    }
    /// <summary>
    /// 取得 出現圖案
    /// </summary>
    public eSouthPic Pic
    {
        get { return mOpenData.Pic; }
    }
    /// <summary>
    /// 設備或取得 遊戲狀態
    /// </summary>
    public eSouthStatus Status
    {
        // Status moves NONE → BET → STARTUP → STOPDOWN1 → STOPDOWN2 → STOPDOWN3 → BALANCE, and
        // DoReset returns it to NONE.
        set { mStatus = value; }
        get { return mStatus; }
    }

    /// <summary>
    /// 線號
    /// </summary>
    public Int32 Line
    {
        get { return mOpenData.Line; }
    }
    /// <summary>
    /// 第幾步 數越小越先停
    /// </summary>
    public Int32 Order
    {
        get { return mOpenData.Order; }
    }
    /// <summary>
    /// 押注金額
    /// </summary>
    public Int32 BetCredit
    {
        get { return mBetCredit; }
        set { SetBetCredit(value); }
    }
    /// <summary>
    /// 獲得分數
    /// </summary>
    public Int32 GetCoin
    {
        get { return mGetCoin; }
        set { SetGetCoin(value); }
    }
    public Int32 TransferTime
    {
        set { mTransferTime = value; }
        get { return mTransferTime; }
    }
    /// <summary>
    /// 停止次數
    /// </summary>
    public Byte StopCount
    {
        get { return mStopCount; }
    }
    /// <summary>
    /// 押注倍數
    /// </summary>
    public Byte BetMultiple
    {
        // Starts at 3. DoChangeMode sets it to 1 in the JaCin modes and to 3 in Big Bonus, and
        // BonusOver restores it to 3.
        set { mBetMultiple = value; }
        get { return mBetMultiple; }
    }
    /// <summary>
    /// 機率數值
    /// </summary>
    public Byte Rate
    {
        get { return mOpenData.Rate; }
    }
    /// <summary>
    /// 紀錄獲得RB的局數
    /// </summary>
    public Byte RegBonusNum
    {
        // Comes from the server in bonus modes (JaCin fixes it at 1). Balancing and DoInto also
        // pass it to the bonus-count light.
        get { return mRegBonusNum; }
        set { mRegBonusNum = value; }
    }
    /// <summary>
    /// 取得或設定紀錄BB還是RB的現象
    /// </summary>
    public Byte BonusKind
    {
        get { return mBonusKind; }
        set { mBonusKind = value; }
    }
    /// <summary>
    /// 轉盤的BonusPic(拉出來的南瓜或小瓜)
    /// </summary>
    public Byte BonusPicKind
    {
        get { return mBonusPicKind; }
        set { mBonusPicKind = value; }
    }
    /// <summary>
    /// 設定時限
    /// </summary>
    public UInt16 SB
    {
        // Setting SB or BB stores the count and refreshes the matching UI number when that element
        // exists.
        set { SetSBCount(value); }
        get { return mSBCount; }
    }
    /// <summary>
    /// 設定時限
    /// </summary>
    public UInt16 BB
    {
        set { SetBBCount(value); }
        get { return mBBCount; }
    }
    /// <summary>
    /// 已經按過拉把的
    /// </summary>
    public Byte BBBonusCount
    {
        set { mBBBonusCount = value; }
        get { return mBBBonusCount; }
    }
    /// <summary>
    /// 已經按過拉把的
    /// </summary>
    public Byte RegBonusCount
    {
        set { mRegBonusCount = value; }
        get { return mRegBonusCount; }
    }
    /// <summary>
    /// 是否已經取得按鈕的時間點
    /// </summary>
    public Boolean IsGetStopDowm
    {
        set { mIsGetStopDowm = value; }
        get { return mIsGetStopDowm; }
    }
    /// <summary>
    /// 設定然後判斷是否可以在按一次stop
    /// </summary>
    public Boolean IsSetStopDown
    {
        set { mIsSetStopDown = value; }
        get { return mIsSetStopDown; }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public bool IsInitFinish
    {
        get { return mIsInitFinish; }
        set { mIsInitFinish = value; }
    }
    /// <summary>
    /// 跑Jp是否已經搓扎了可以播下拉桿音效
    /// </summary>
    public bool IsReadyJp
    {
        set { mIsReadyJp = value; }
        get { return mIsReadyJp; }
    }
    public int NowCoin
    {
        set { mNowCoin = value; }
        get { return mNowCoin; }
    }
    public Byte Count
    {
        // Setting Count, Count2 or Count3 stores the value and refreshes the matching UI counter
        // when it exists.
        set { SetCount(value); }
        get { return mCount; }
    }
    public Byte Count2
    {
        set { SetCount2(value); }
        get { return mCount2; }
    }
    public Byte Count3
    {
        set { SetCount3(value); }
        get { return mCount3; }
    }
    /// <summary>
    /// jp的物件
    /// </summary>
    public GameObject JPPrizeObj
    {
        get { return mJPPrizeObj; }
    }

    #endregion

    #region 功用函數
    protected override void Awake()
    {
        base.Awake();

        //設置位置尺吋
        transform.localPosition = new Vector3(100.0f, -185.0f, 200.0f);
        transform.localEulerAngles = new Vector3(0.0f, -180.0f, 0.0f);
        // Fixed local pose and uniform scale of the machine model under its parent.
        transform.localScale = new UnityEngine.Vector3(55.8f, 55.8f, 55.8f);

        //設定紀錄獎項的列表
        mUI = GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        // Creating a fresh auto-stop config through the property also resets the auto-play
        // progress counters. mUI is already fetched at this point because the audio lookups below
        // and Init both search its children.
        SlotAutoStopInfo = new TSouthSlotAutoStop();

        //----------------------------Audio-------------------------------

        mAud_BarStartUp = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_BarStartUp"), eAudio.Sound);
        mAud_BarBet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_BarBet"), eAudio.Sound);
        mAud_BarStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_BarStop"), eAudio.Sound);
        mAud_Prize = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_Prize"), eAudio.Sound);
        mAud_Replay = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_Replay"), eAudio.Sound);
        mAud_Bell = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_Bell"), eAudio.Sound);
        mAud_7_2 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/7_2"), eAudio.Sound);
        mAud_7_3 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/7_3"), eAudio.Sound);
        mAud_ArtWord = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_ArtWord"), eAudio.Sound);
        mAud_BonusReady = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_BonusReady"), eAudio.Sound);
        mAud_BonusGet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_BonusGet"), eAudio.Sound);
        mAud_Fly = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_Fly"), eAudio.Sound);
        // The bonus tracks are registered as Music rather than Sound. Their clips and looping are
        // set later in LoadAllAudio.
        mAud_Bonus = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_Bonus"), eAudio.Music);
        mAud_JcianBonus = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_JcainBonus"), eAudio.Music);
        mAud_Jcian_Final = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SouthSlot/InfoContainer/Audios/Aud_Jacin_Final"), eAudio.Music);

        //-----------------------------------------------------------------------------
        LoadPrizeRecord();
        // Init runs after every audio wrapper exists, because the Load_Audio coroutine it starts
        // assigns clips to them.
        Init();
    }

    /// <summary>
    /// 更新押注的間隔時間
    /// </summary>
    protected  override void Update()
    {
        base.Update();
        // Counts the bet debounce down every frame. DoButton ignores presses while the value is
        // above zero, so after a start sets it to 0.5 the next press has to wait half a second.
        mBetDelayTime -= Time.deltaTime;
    }
    /// <summary>
    /// 更新menu的數字
    /// </summary>
    private void UpdateBonusCount()
    {
        // Pushes the latest server counts into the BB and SB displays through their property
        // setters.
        BB = mBBNowCount;
        SB = mSBNowCount;
    }
    /// <summary>
    /// 設置起始狀態
    /// </summary>
    protected override void Init()
    {
        // The reels are built in a coroutine after their shared material loads, so mFBarI, mFBarII
        // and mFBarIII are null for the first frames. SetIsAuto null-checks them for this reason.
        GameInfo.CoroutineMgr.StartCoroutine(SetSlotBar(), null);
        //操作面板
        mMachine = transform.gameObject.AddComponent<OUISouthMachine>();
        // The machine panel gets a back reference so it can call into this slot.
        mMachine.Slot = this;
        mMachine.SetStatusLight((Byte)eStatusLight.None);

        // A fresh open-result record. DoReset later clears its fields rather than replacing it.
        mOpenData = new rSouthRand();

        mCountObj = mUI.FindChild("Panel_SouthSlot/UI/N_COUNT").gameObject;
        mCountObj.transform.Find("01").gameObject.SetActive(false);
        mCountObj.SetActive(false);
        mCount1Obj = mUI.FindChild("Panel_SouthSlot/UI/N_COUNT1").gameObject;
        var iTen = mCount1Obj.transform.Find("N_SYMBOL").gameObject;
        // Places the symbol child beside the digits and resets the position of its inner sprite
        // for the JaCin counter.
        iTen.transform.localPosition = new Vector3(22f, 0, 0);
        iTen.transform.Find("01").GetComponent<UISprite>().spriteName = "N_N11";
        iTen.transform.Find("01").transform.localPosition = Vector3.zero;
        mCount1Obj.SetActive(false);
        mNum_JPPrize = (OUINum)mUI.FindChild("Panel_SouthSlot/UI/JPPrize/N10").gameObject.AddComponent<OUINum>();
        mNum_JPPrize.Init("N_S_", eNumKind.ALL, 0, 0);
        mJPPrizeObj = mUI.FindChild("Panel_SouthSlot/UI/JPPrize").gameObject;

        // Load_Audio also loads the auto art and sets IsInitFinish when it is done.
        StartCoroutine(Load_Audio());

        // CheckCanBet and DoBet compare Coin against this base bet, and Rcv_Startup adds it to
        // CoinIn.
        BaseBet = 3;
    }
    /// <summary>
    /// 建立拉桿
    /// </summary>
    /// <returns></returns>
    private IEnumerator SetSlotBar()
    {
        // Waits for the shared reel material, so each bar can receive mMat_Bar as TotalMat_Bar.
        yield return GameInfo.CoroutineMgr.StartCoroutine(LoadMatBar(), null);

        // Expects child objects named Bar1, Bar2 and Bar3 under this transform. Each gets an
        // OUISouthBar with its ID, the shared Speed and a back reference to this slot.
        Transform iBar1Transfrom = this.transform.Find("Bar1");
        mFBarI = iBar1Transfrom.gameObject.AddComponent<OUISouthBar>();
        mFBarI.BarID = (byte)eSouthBarID.BarI;
        mFBarI.Speed = Speed;
        mFBarI.Slot = this;
        mFBarI.TotalMat_Bar = mMat_Bar;

        Transform iBar2Transform = this.transform.Find("Bar2");
        mFBarII = iBar2Transform.gameObject.AddComponent<OUISouthBar>();
        mFBarII.BarID = (byte)eSouthBarID.BarII;
        mFBarII.Speed = Speed;
        mFBarII.Slot = this;
        mFBarII.TotalMat_Bar = mMat_Bar; ;

        Transform iBar3Transform = this.transform.Find("Bar3");
        mFBarIII = iBar3Transform.gameObject.AddComponent<OUISouthBar>();
        mFBarIII.BarID = (byte)eSouthBarID.BarIII;
        mFBarIII.Speed = Speed;
        mFBarIII.Slot = this;
        mFBarIII.TotalMat_Bar = mMat_Bar;

    }
    /// <summary>
    /// 讀取外層的材質
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadMatBar()
    {
        TResObject iTResObj = new TResObject();
        String iPath = String.Empty;

        // The bundle path is built from the persistent data path and the language folder.
        iPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SouthSlot/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(iPath, "Mat_Bar", iTResObj), null);
        mMat_Bar = iTResObj.Obj as GameObject;
        // If the bundle yields no GameObject, mMat_Bar stays null and is not attached to the UI
        // bones, but the bars are still created with that null material.
        if (mMat_Bar != null)
        {
            mUI.AddToBone(mMat_Bar, "", eBone.Common);
        }
        // The resource holder is disposed only after its object has been taken.
        iTResObj.Dispose();
    }
    /// <summary>
    /// 當物件即將消滅時才處理
    /// </summary>
    private void OnDestroy()
    {
        // Releases the audio wrappers, then drops references to UI objects, the JP number and the
        // prize history.
        mAud_Bonus.Free();
        mAud_JcianBonus.Free();
        mAud_BarStartUp.Free();
        mAud_BarBet.Free();
        mAud_BarStop.Free();
        mAud_7_2.Free();
        mAud_7_3.Free();
        mAud_Prize.Free();
        mAud_Replay.Free();
        mAud_Bell.Free();
        mAud_ArtWord.Free();
        mAud_BonusReady.Free();
        mAud_BonusGet.Free();
        mAud_Fly.Free();

        mCountObj = null;
        mCount1Obj = null;

        mPrizeList.Clear();
        mPrizeList.TrimExcess();
        mPrizeList = null;
        mNum_JPPrize = null;

        mAutoArt = null;
    }
    /// <summary>
    /// 送出離開訊息
    /// </summary>
    protected override void Send_Quit()
    {
        // Quit is sent only while logged in. The message carries nothing beyond the
        // GameFruit/ReqQuitGame protocol bytes.
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer iMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((Byte)eMainProtoType.GameFruit,
                                    (Byte)eSubProtoType.ReqQuitGame,
                                     iMsg);
    }
    /// <summary>
    /// 送出保持連線訊息
    /// </summary>
    protected override void Send_Keep()
    {
        // Keep-alive follows the same login check and sends an empty GameFruit/ReqKeepAlive
        // message.
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer iMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((Byte)eMainProtoType.GameFruit,
                                    (Byte)eSubProtoType.ReqKeepAlive,
                                     iMsg);
    }
    /// <summary>
    /// 開啟機台資訊
    /// </summary>
    protected override void Send_Info()
    {

        // Opens the machine info dialog locally. No message is sent over the network here.
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        //訊息框面
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(118, new OnUIClickEvent(Button_SlotDataInfo_Close), ""));
    }
    /// <summary>
    /// 送出兌換訊息
    /// </summary>
    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer iMsg = new ByteArrayBuffer();

        // The only payload is the coin limit as one int. The server's reply is handled by
        // Rcv_ChangeCoin.
        iMsg.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage((Byte)eMainProtoType.GameFruit,
                                    (Byte)eSubProtoType.ReqGameInCoin,
                                     iMsg);
    }
    /// <summary>
    /// 送出開始訊息
    /// </summary>
    protected override void Send_Startup()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        // Empty start request. The server answers through Rcv_Startup.
        ByteArrayBuffer iMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((Byte)eMainProtoType.GameFruit,
                                    (Byte)eSubProtoType.ReqStart,
                                     iMsg);
    }
    /// <summary>
    /// 送出停止訊息
    /// </summary>
    protected override void Send_Stopdown(object vValue = null)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        // Empty stop request. The result comes back through Rcv_Stopdown.
        ByteArrayBuffer iMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((Byte)eMainProtoType.GameFruit,
                                    (Byte)eSubProtoType.ReqStopDown,
                                     iMsg);
    }

    public override void Send_SupplyStopdown()
    {
        // Re-sends the stop request with a local reel spin-up. IsSetStopDown, cleared in
        // DoStartup, allows this only once per game.
        if (IsSetStopDown) return;
        IsGetStopDowm = false;

        FBarI.DoStartUp();
        FBarII.DoStartUp();
        FBarIII.DoStartUp();

        mMachine.PlayBetAnimation();
        DoPlaySound(eSouthSound.STARTSOUND);
        DoAutoStopInfo(0);
        Send_Stopdown();

        IsSetStopDown = true;

    }

    /// <summary>
    /// 開始
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        // The gain is read before the state check, so the buffer is consumed even when the start
        // is ignored.
        Int32 iGain = vMsg.ReadInt();
        if (!CheckCanStartup()) return;

        // Stops stay blocked until Rcv_Stopdown delivers the result.
        IsGetStopDowm = false;

        FBarI.DoStartUp();
        FBarII.DoStartUp();
        FBarIII.DoStartUp();

        mMachine.PlayBetAnimation();
        DoPlaySound(eSouthSound.STARTSOUND);

        // Cycle counts only non-bonus games, while TotalCycle counts all games.
        if (IsBonus == false)
        {
            Cycle += 1;
        }

        TotalCycle += 1;
        Coin = iGain;

        if (IsBonus == true)
        {
            // Each bonus game costs mBetMultiple from the running bonus total: 3 in Big Bonus, 1
            // in the JaCin modes.
            BonusMoney -= mBetMultiple;
        }

        // CoinIn grows by BaseBet, not by the current multiplier.
        CoinIn += BaseBet;
        //自動台的狀態
        DoAutoStopInfo(0);
        // Counts this game toward the auto-stop cycle limit, then immediately requests the result.
        Send_Stopdown();
    }
    /// <summary>
    /// 停止
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        // The read order has to match the server: gain int; mode, prize and rate bytes;
        // bonus-light and fly bools; jackpot int; then the mode-specific counters.
        Int32 iGain = vMsg.ReadInt();
        Byte iMode = vMsg.ReadByte();
        Byte iPrize = vMsg.ReadByte();
        Byte iRate = vMsg.ReadByte();
        // mGameMode takes the server mode right away, while NowMode lags until Balancing finishes.
        // This gap is how the start and end of a bonus are detected.
        mGameMode = (eSouthGameKind)iMode;
        mBonusLight = vMsg.ReadBool();
        Boolean iFlyL = vMsg.ReadBool();
        mLottoryMoney = vMsg.ReadInt();

        //處理是否重新抓到Jp
        if (mLottoryMoney > 0)
        {
            // A positive jackpot amount arms the jackpot state. Zero disarms it and stops the
            // butterfly effect.
            IsReadyJp = true;
        }
        else
        {
            IsReadyJp = false;
            mMachine.StopJpButterFly();
        }

        if (mBonusLight)
        {
            // A bonus light starts a looping top flash and the ready sound.
            mMachine.DoTopFlicking();
            mMachine.IsTopFlashLoop = true;
            DoPlaySound(eSouthSound.BONUSREADY);
        }


        if (iFlyL)
        {
            // The butterfly effect starts only when it is not already looping, so a repeated flag
            // does not restart it.
            if (!mMachine.IsButterFlyLoop)
            {
                mMachine.IsButterFlyLoop = true;
                mMachine.DoButterFlyFlicking();
                DoPlaySound(eSouthSound.FLYSOUND);
            }
        }
        //解析Byte資訊
        if (iMode == (Byte)eSouthGameKind.FGMKind_BigBonus || iMode == (Byte)eSouthGameKind.FGMKind_BigBonusJC)
        {
            // Big Bonus modes carry three bytes and two ushorts. JaCin carries one byte and two
            // ushorts and fixes RegBonusNum at 1. Other modes carry no further fields.
            BBBonusCount = vMsg.ReadByte();
            RegBonusNum = vMsg.ReadByte();
            RegBonusCount = vMsg.ReadByte();

            //取得次數
            mBBNowCount = vMsg.ReadUShort();
            mSBNowCount = vMsg.ReadUShort();
        }
        else if (iMode == (Byte)eSouthGameKind.FGMKind_JaCinBonus)
        {
            RegBonusCount = vMsg.ReadByte();
            RegBonusNum = 1;
            mBBNowCount = vMsg.ReadUShort();
            mSBNowCount = vMsg.ReadUShort();
        }

        mMachine.SetStatusLight((Byte)eStatusLight.Start);
        //停止訊息
        NowCoin = iGain;
        // Stores the prize and picks symbol, line and order. Setting status STARTUP and
        // IsGetStopDowm then lets DoButton stop the reels.
        DoOpenLottery(new rSouthPrizeData(iPrize, iRate));
        mStatus = eSouthStatus.STARTUP;
        IsGetStopDowm = true;

        if (!IsPlayedGame)
        {
            // IsPlayedGame becomes true on the first result and is not cleared here.
            IsPlayedGame = true;
        }
    }
    /// <summary>
    /// 兌換
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {

        // Both fields are read before branching, so the buffer is fully consumed. Code 0 is
        // success; 1 offers the shop, 99 shows a game-money message, and other codes only go to
        // the debug log.
        int iError = vMsg.ReadByte();
        int iLastGain = vMsg.ReadInt();
        if (iError != 0)
        {
            if (iError == 1)
            {
                string iText = ShopIntroduction + Const_Common.GetDataString(eData.COMMON_ASK_OPENSHOP);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", iText, Const_Common.GetDataString(eData.COMMON_BUTTON_OPENSHOP), new OnUIClickEvent(Button_OpenShop), true));
            }
            else if (iError == 99)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(eData.COMMON_SHOP_GAME_MONEY), null));
            }
            else
            {
                GameInfo.DebugMgr.AddMsg("Rcv_ChangeCoin " + iError);
            }
            return;
        }
        //邏輯修改
        Coin = iLastGain;
        // A successful exchange makes auto play available again, and turns it back on when it was
        // on before (IsPreAuto).
        IsOpenAuto = true;

        if (IsPreAuto)
        {
            IsAuto = true;
        }
    }
    /// <summary>
    /// 使用道具
    /// </summary>
    public override void Rcv_UseItem()
    {
        UI.ItemBar.DoUseItem(true);
    }
  
    /// <summary>
    /// 平衡
    /// </summary>
    /// <returns></returns>
    private IEnumerator Balancing(Byte vGetCoin, eSouthPrize vPrize, eSouthGameKind vMode)
    {
        // vGetCoin is the server rate from mOpenData. For example, a rate of 10 shows 10 in the
        // hit box and adds 10 to CoinOut after the flashing.
        eSouthPic iPic = GetPic(vPrize);

        GetCoin = vGetCoin;

        // Waits for the win flashing (4 s with a prize, 2 s without) before touching the balance.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPrize, iPic), null);

        //等IEnumerator
        Coin = NowCoin;

        CoinOut += vGetCoin;

        if (IsBonus == true)
        {
            // BonusMoney drops by the multiplier at each start and rises by each win. For example,
            // a bonus entered at 15 with a game at multiplier 3 that wins 10 ends at 22.
            BonusMoney += vGetCoin;
        }

        if (mBonusLight)
        {
            DoPlaySound(eSouthSound.BONUSGET);
        }

        // Once a top-flash loop is running, the bonus-light flag is consumed here, so the
        // bonus-get sound plays only once.
        if (mMachine.IsTopFlashLoop)
        {
            mBonusLight = false;
            mMachine.DoTopFlickingLoop();
        }

        // DoChangeMode and CheckIsBonusOver both compare NowMode with GameMode, so they must run
        // before NowMode is updated below.
        DoChangeMode(GameMode, BBBonusCount, RegBonusNum, RegBonusCount);
        mMachine.SetBonusCountLight(RegBonusNum);

        // True when the previous mode was a bonus and the server's new mode is not. The payout
        // summary then plays before the reset.
        if (CheckIsBonusOver())
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(BonusOver(), null);
        }

        //讀取資源過多清除閒置資源
        if (TotalCycle % Const_South.MAX_CLEAR == 0)
        {
            // Frees unused assets once every MAX_CLEAR total games.
            Resources.UnloadUnusedAssets();
        }

        NowMode = GameMode;
        // Puts status back to NONE, so the next DoButton press bets again.
        DoReset();
    }
    /// <summary>
    /// 獎金獎獲玩
    /// </summary>
    /// <returns></returns>
    private IEnumerator BonusOver()
    {
        // Records the bonus total before zeroing it, then shows it counting up from 0 for 6
        // seconds with a coin effect.
        DoRecord(BonusMoney);
        UI.BonusMoneyTitle.gameObject.SetActive(true);
        UI.BonusMoney.gameObject.SetActive(true);
        UI.BonusMoney.NumJumper(0, BonusMoney, 2);
        BonusMoney = 0;

        mMachine.SetBonusCountLight(0);

        DoEffect("Effect_Coin", 3.0f);
        mAud_ArtWord.Play();
        //將倍率恢復預設
        BetMultiple = 3;
        yield return new WaitForSeconds(6);
        UI.BonusMoneyTitle.gameObject.SetActive(false);
        UI.BonusMoney.gameObject.SetActive(false);

        //開始JP的結算
        if (mLottoryMoney > 0)
        {
            // A pending jackpot is shown as a second summary after a 1 s pause, then cleared so it
            // is not shown again.
            yield return new WaitForSeconds(1);
            UI.BonusMoneyTitle.gameObject.SetActive(true);
            UI.BonusMoney.gameObject.SetActive(true);
            UI.BonusMoney.NumJumper(0, mLottoryMoney, 2);
            mLottoryMoney = 0;
            DoEffect("Effect_Coin", 3.0f);
            mAud_ArtWord.Play(); 
            //將倍率恢復預設
            BetMultiple = 3;
            yield return new WaitForSeconds(6);
            UI.BonusMoneyTitle.gameObject.SetActive(false);
            UI.BonusMoney.gameObject.SetActive(false);
        }
      
    }
    /// <summary>
    /// 檢查能否自動操作
    /// </summary>
    /// <returns></returns>
    public override Boolean CheckCanAutoRun()
    {

        // Auto play needs a live connection, auto mode switched on and no pending quit.
        if (GameInfo.NetMgr.Status != (Byte)eNetStatus.Connected)
        {
            return false;
        }

        if (IsAuto == false)
        {
            return false;
        }

        if (IsReadyQuit == true)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 檢查能否押注
    /// </summary>
    /// <returns></returns>
    public override Boolean CheckCanBet()
    {
        // Betting is allowed only from NONE and when Coin covers BaseBet. For example, Coin 2
        // against BaseBet 3 fails, and DoBet then turns auto off.
        if (GameInfo.NetMgr.Status != (Byte)eNetStatus.Connected)
        {
            return false;
        }

        if (mStatus != eSouthStatus.NONE)
        {
            return false;
        }

        if (Coin < (Int32)BaseBet)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 檢查能否開始
    /// </summary>
    /// <returns></returns>
    public override Boolean CheckCanStartup()
    {
        // A start needs BET status, no pending quit, and all three reels at rest.
        if (IsReadyQuit == true)
        {
            return false;
        }

        if (mStatus != eSouthStatus.BET)
        {
            return false;
        }
        if (FBarI.IsStart == true) return false;
        if (FBarII.IsStart == true) return false;
        if (FBarIII.IsStart == true) return false;
        return true;
    }
    /// <summary>
    /// 檢查能否停止
    /// </summary>
    /// <returns></returns>
    public override Boolean CheckCanStopdown()
    {
        //收到才能停
        if (IsReadyQuit == true|| !IsGetStopDowm)
        {
            return false;
        }
        // Any reel still spinning allows a stop. Once all three have stopped, this returns false.
        if (FBarI.IsStart == true)
        {
            return true;
        }
        if (FBarII.IsStart == true)
        {
            return true;
        }
        if (FBarIII.IsStart == true)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 檢查能否平衡
    /// </summary>
    /// <returns></returns>
    public override Boolean CheckCanBalance()
    {
        // Balancing is allowed only after the third stop (STOPDOWN3), on a live connection, and
        // once each reel reports IsFix.
        if (GameInfo.NetMgr.Status != (Byte)eNetStatus.Connected)
        {
            return false;
        }

        if (mStatus != eSouthStatus.STOPDOWN3)
        {
            return false;
        }

        if (FBarI.IsFix == false)
        {
            return false;
        }

        if (FBarII.IsFix == false)
        {
            return false;
        }

        if (FBarIII.IsFix == false)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 檢查能否兌換
    /// </summary>
    /// <returns></returns>
    public override Boolean CheckCanChangeCoin()
    {
        return true;
    }
    /// <summary>
    /// 檢查是否為BONUS
    /// </summary>
    /// <returns></returns>
    public override Boolean CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        // The mode arrives boxed as an object. Null counts as FGMKind_None, which is not a bonus.
        // Only BigBonus, BigBonusJC and JaCinBonus return true.
        eSouthGameKind iMode = eSouthGameKind.FGMKind_None;
        if (vValue1 != null)
        {
            iMode = (eSouthGameKind)vValue1;
        }

        if (iMode == eSouthGameKind.FGMKind_BigBonus)
        {
            return true;
        }

        if (iMode == eSouthGameKind.FGMKind_BigBonusJC)
        {
            return true;
        }

        if (iMode == eSouthGameKind.FGMKind_JaCinBonus)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 檢查BONUS是否結束
    /// </summary>
    /// <returns></returns>
    public override Boolean CheckIsBonusOver(object vValue = null)
    {
        // For example, NowMode BigBonus with GameMode General gives true, while BigBonus to
        // JaCinBonus gives false because both are bonus modes.
        Boolean iIsBonus = CheckIsBonus(mNowMode);
        Boolean iIsGameBonus = CheckIsBonus(mGameMode);

        if (iIsBonus == true && iIsGameBonus == false)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 檢查是否有中7
    /// </summary>
    /// <param name="vPrizePic"></param>
    /// <param name="vKind"></param>
    /// <returns></returns>
    private Boolean CheckBIGLINE(eSouthPic[] vPrizePic, byte vKind)
    {
        eSouthPic iPic1 = eSouthPic.NONE;
        eSouthPic iPic2 = eSouthPic.NONE;
        eSouthPic iPic3 = eSouthPic.NONE;

        // vPrizePic is the 10-slot grid from GetPrize: slot 0 is unused and the reels fill slots
        // 1-3, 4-6 and 7-9. SOUTHLINE rows 1-5 list the three cells of each pay line. Kind 0 looks
        // for three BLUE7, any other kind for three RED7.
        for (int i = 1; i < 6; i++)
        {
            iPic1 = vPrizePic[Const_South.SOUTHLINE[i, 1]];
            iPic2 = vPrizePic[Const_South.SOUTHLINE[i, 2]];
            iPic3 = vPrizePic[Const_South.SOUTHLINE[i, 3]];

            if (vKind == 0)
            {
                if (iPic1 == eSouthPic.BLUE7 && iPic2 == eSouthPic.BLUE7 && iPic3 == eSouthPic.BLUE7)
                {
                    return true;
                }
            }
            else
            {
                if (iPic1 == eSouthPic.RED7 && iPic2 == eSouthPic.RED7 && iPic3 == eSouthPic.RED7)
                {
                    return true;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// 檢查是否有瓜
    /// </summary>
    /// <param name="vPrizePic"></param>
    /// <param name="vKind"></param>
    /// <returns></returns>
    private Boolean CheckSOUTHLINE(eSouthPic[] vPrizePic, byte vKind)
    {
        eSouthPic iPic1 = eSouthPic.NONE;
        eSouthPic iPic2 = eSouthPic.NONE;
        eSouthPic iPic3 = eSouthPic.NONE;

        // Kind 0 looks for three SOUTH symbols on a line. Any other kind looks for RED7, RED7,
        // SOUTH in that cell order.
        for (int i = 1; i < 6; i++)
        {
            iPic1 = vPrizePic[Const_South.SOUTHLINE[i, 1]];
            iPic2 = vPrizePic[Const_South.SOUTHLINE[i, 2]];
            iPic3 = vPrizePic[Const_South.SOUTHLINE[i, 3]];

            if (vKind == 0)
            {
                if (iPic1 == eSouthPic.SOUTH && iPic2 == eSouthPic.SOUTH && iPic3 == eSouthPic.SOUTH)
                {
                    return true;
                }
            }
            else
            {
                if (iPic1 == eSouthPic.RED7 && iPic2 == eSouthPic.RED7 && iPic3 == eSouthPic.SOUTH)
                {
                    return true;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// 檢查RB
    /// </summary>
    /// <param name="vPrizePic"></param>
    /// <returns></returns>
    private Boolean CheckReguBonusLINE(eSouthPic[] vPrizePic)
    {
        eSouthPic iPic2 = eSouthPic.NONE;
        eSouthPic iPic3 = eSouthPic.NONE;

        // Returns true on the first of the five lines holding three SOUTH symbols.
        for (int i = 1; i < 6; i++)
        {
            eSouthPic iPic1 = vPrizePic[Const_South.SOUTHLINE[i, 1]];
            iPic2 = vPrizePic[Const_South.SOUTHLINE[i, 2]];
            iPic3 = vPrizePic[Const_South.SOUTHLINE[i, 3]];

            if (iPic1 == eSouthPic.SOUTH && iPic2 == eSouthPic.SOUTH && iPic3 == eSouthPic.SOUTH)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 檢查是否有三倍
    /// </summary>
    /// <param name="vPrizePic"></param>
    /// <returns></returns>
    private Boolean CheckReplayLine(eSouthPic[] vPrizePic)
    {
        eSouthPic iPic2 = eSouthPic.NONE;
        eSouthPic iPic3 = eSouthPic.NONE;

        // Returns true on the first of the five lines holding three REPLAY symbols.
        for (int i = 1; i < 6; i++)
        {
            eSouthPic iPic1 = vPrizePic[Const_South.SOUTHLINE[i, 1]];
            iPic2 = vPrizePic[Const_South.SOUTHLINE[i, 2]];
            iPic3 = vPrizePic[Const_South.SOUTHLINE[i, 3]];

            if (iPic1 == eSouthPic.REPLAY && iPic2 == eSouthPic.REPLAY && iPic3 == eSouthPic.REPLAY)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 檢查是否有西瓜
    /// </summary>
    /// <param name="vPrizePic"></param>
    /// <returns></returns>
    private Boolean CheckMelonLine(eSouthPic[] vPrizePic)
    {
        eSouthPic iPic2 = eSouthPic.NONE;
        eSouthPic iPic3 = eSouthPic.NONE;

        // Returns true on the first of the five lines holding three MELON symbols.
        for (int i = 1; i < 6; i++)
        {
            eSouthPic iPic1 = vPrizePic[Const_South.SOUTHLINE[i, 1]];
            iPic2 = vPrizePic[Const_South.SOUTHLINE[i, 2]];
            iPic3 = vPrizePic[Const_South.SOUTHLINE[i, 3]];

            if (iPic1 == eSouthPic.MELON && iPic2 == eSouthPic.MELON && iPic3 == eSouthPic.MELON)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 檢查是否有鈴鐺
    /// </summary>
    /// <param name="vPrizePic"></param>
    /// <returns></returns>
    private Boolean CheckBellLine(eSouthPic[] vPrizePic)
    {
        eSouthPic iPic2 = eSouthPic.NONE;
        eSouthPic iPic3 = eSouthPic.NONE;

        // Returns true on the first of the five lines holding three BELL symbols.
        for (int i = 1; i < 6; i++)
        {
            eSouthPic iPic1 = vPrizePic[Const_South.SOUTHLINE[i, 1]];
            iPic2 = vPrizePic[Const_South.SOUTHLINE[i, 2]];
            iPic3 = vPrizePic[Const_South.SOUTHLINE[i, 3]];

            if (iPic1 == eSouthPic.BELL && iPic2 == eSouthPic.BELL && iPic3 == eSouthPic.BELL)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 檢查車厘
    /// </summary>
    /// <param name="vPrizePic"></param>
    /// <returns></returns>
    private Boolean CheckCherry(eSouthPic[] vPrizePic)
    {
        // A cherry needs no line: a CHERRY in slot 1 or slot 3, the first or third picture of the
        // first reel, is enough.
        eSouthPic iPic1 = vPrizePic[1];
        eSouthPic iPic2 = vPrizePic[3];

        if (iPic1 == eSouthPic.CHERRY)
        {
            return true;
        }

        if (iPic2 == eSouthPic.CHERRY)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 檢查是否結束自動
    /// </summary>
    public Boolean CheckStopAutoRun()
    {
        // Returns true when any enabled auto-stop limit is reached: bonus count at or above its
        // limit, shown coin above its limit, played cycles at or above their limit, or a lottery
        // hit when that option is on.
        if (IsAuto == false)
        {
            return false;
        }

        if (mSlotAutoStop == null)
        {
            return false;
        }

        if (mSlotAutoStop.Bonuslimit == true && mSlotAutoStop.BonusTime <= BonusTime)
        {
            return true;
        }

        // The coin limit uses strict greater-than against UI.Coin.Value. For example, a limit of
        // 500 stops at 501 but not at 500.
        if (mSlotAutoStop.Coinlimit == true && mSlotAutoStop.CoinTime < UI.Coin.Value)
        {
            return true;
        }

        if (mSlotAutoStop.Cyclelimit == true && mSlotAutoStop.CycleTime <= CycleTime)
        {
            return true;
        }

        if (mSlotAutoStop.Lottory == true && mSlotAutoStop.LottoryGet == true)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 決定每條橫線的停止索引位置
    /// </summary>
    /// <param name="vPrize"></param>
    /// <param name="vCheckPic"></param>
    public void CheckBarFlash(eSouthPrize vPrize, eSouthPic vCheckPic)
    {


        int iLocIndex = 0;//實際位置
        int iPosIndex = 0;//前一個位置
        int iNextIndex = 0;//後一個位置;
        Vector3 iPos = Vector3.zero;
        // For each reel, BarPic holds the previous, current and next strip index around the stop
        // the reel rests on.
        BarPic = new int[3][];//某支Bar的實際位置 and 前位置 and 後位置
        eSouthPic[][] iPicLine = new eSouthPic[3][];
        // Loops over reels 1-3 and strip entries 1..MAX_BARPIC, matching each reel's current Euler
        // angles against the stored angle of each strip entry.
        for (int i = 1; i < 4; i++)//BarI,II,III
        {
            if (i == 1)
            {
                iPos = mFBarI.transform.localEulerAngles;
            }
            else if (i == 2)
            {
                iPos = mFBarII.transform.localEulerAngles;
            }
            else if (i == 3)
            {
                iPos = mFBarIII.transform.localEulerAngles;
            }

            for (int j = 1; j < Const_South.MAX_BARPIC + 1; j++)
            {
                // Truncating the distance to int accepts any angle less than one unit from the
                // stored one.
                if ((int)Vector3.Distance(iPos, Const_South.SOUTHBARLIST[i, j].Angle) == 0)
                {
                    iLocIndex = j;

                    // Neighbours wrap on a 21-entry strip. A match at 1 gives previous 21 and next
                    // 2; a match at 21 gives previous 20 and next 1.
                    if (iLocIndex == 1)
                    {
                        iPosIndex = 21;
                    }
                    else
                    {
                        iPosIndex = iLocIndex - 1;
                    }

                    if (iLocIndex == 21)
                    {
                        iNextIndex = 1;
                    }
                    else
                    {
                        iNextIndex = iLocIndex + 1;
                    }

                    BarPic[i - 1] = new int[3];
                    BarPic[i - 1][0] = iPosIndex;
                    BarPic[i - 1][1] = iLocIndex;
                    BarPic[i - 1][2] = iNextIndex;
                }
            }
        }
        //建立每支Bar的圖片
        for (int i = 0; i < 3; i++)
        {
            // Turns the three indices per reel into symbols, which CheckPic then reads.
            iPicLine[i] = new eSouthPic[3];
            iPicLine[i][0] = Const_South.SOUTHBARLIST[i + 1, BarPic[i][0]].Kind;
            iPicLine[i][1] = Const_South.SOUTHBARLIST[i + 1, BarPic[i][1]].Kind;
            iPicLine[i][2] = Const_South.SOUTHBARLIST[i + 1, BarPic[i][2]].Kind;
        }

        //檢查圖片獲得獎項位置
        if (vPrize == eSouthPrize.REGUBONUS && vCheckPic == eSouthPic.RED7)
        {
            // A Regular Bonus drawn with RED7 shows as RED7, RED7, SOUTH, so CheckPic searches for
            // that pattern instead of three equal symbols.
            mPrizeIndex = CheckPic(iPicLine[0], iPicLine[1], iPicLine[2], true);
        }
        else
        {
            mPrizeIndex = CheckPic(iPicLine[0], iPicLine[1], iPicLine[2], false);
        }

        // 0 means no line carried mPic. Only a debug message follows, and the code below still
        // reads SOUTHLINE row 0.
        if (mPrizeIndex == 0)
        {
            GameInfo.DebugMgr.AddMsg("PrizeIndex Error");
        }
        //依據獎項位置顯示跑馬童陳
        int iBarIndex1 = Const_South.SOUTHLINE[mPrizeIndex, 1];
        int iBarIndex2 = Const_South.SOUTHLINE[mPrizeIndex, 2];
        int iBarIndex3 = Const_South.SOUTHLINE[mPrizeIndex, 3];

        // SOUTHLINE gives grid cells. Subtracting 3 and 6 turns the second and third reel's cells
        // (4-6 and 7-9 in CheckPic's layout) into 1-based rows like the first reel's. For example,
        // cells 2, 5, 8 become rows 2, 2, 2.
        FlashBar = new int[3];
        FlashBar[0] = iBarIndex1;
        FlashBar[1] = iBarIndex2 - 3;
        FlashBar[2] = iBarIndex3 - 6;
    }
    /// <summary>
    /// 檢查圖片索引的位置
    /// </summary>
    /// <param name="vPic1"></param>
    /// <param name="vPic2"></param>
    /// <param name="vPic3"></param>
    /// <param name="vRegSouth"></param>
    /// <returns></returns>
    public int CheckPic(eSouthPic[] vPic1, eSouthPic[] vPic2, eSouthPic[] vPic3, Boolean vRegSouth = false)
    {
        // Builds the same 10-slot grid as GetPrize, with slot 0 left NONE so SOUTHLINE's 1-based
        // cells index it directly.
        eSouthPic[] iPrize = new eSouthPic[10];
        iPrize[0] = eSouthPic.NONE;
        iPrize[1] = vPic1[0];
        iPrize[2] = vPic1[1];
        iPrize[3] = vPic1[2];
        iPrize[4] = vPic2[0];
        iPrize[5] = vPic2[1];
        iPrize[6] = vPic2[2];
        iPrize[7] = vPic3[0];
        iPrize[8] = vPic3[1];
        iPrize[9] = vPic3[2];

        eSouthPic iPic1 = eSouthPic.NONE;
        eSouthPic iPic2 = eSouthPic.NONE;
        eSouthPic iPic3 = eSouthPic.NONE;

        if (vRegSouth)
        {
            //檢查RB
            for (int i = 1; i < 6; i++)
            {
                iPic1 = iPrize[Const_South.SOUTHLINE[i, 1]];
                iPic2 = iPrize[Const_South.SOUTHLINE[i, 2]];
                iPic3 = iPrize[Const_South.SOUTHLINE[i, 3]];

                // Compares against mPic, which Flicking sets before calling CheckBarFlash. The
                // first matching line number (1-5) is returned.
                if (iPic1 == mPic && iPic2 == mPic && iPic3 == eSouthPic.SOUTH)
                {
                    return i;
                }
            }
        }
        else
        {
            for (int i = 1; i < 6; i++)
            {
                iPic1 = iPrize[Const_South.SOUTHLINE[i, 1]];
                iPic2 = iPrize[Const_South.SOUTHLINE[i, 2]];
                iPic3 = iPrize[Const_South.SOUTHLINE[i, 3]];

                if (iPic1 == mPic && iPic2 == mPic && iPic3 == mPic)
                {
                    return i;
                }
            }
        }

        // Returns 0 when no line matches.
        return 0;
    }
    /// <summary>
    /// 剛進入遊戲，由Server端發訊息過來
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoInto(object vValue = null)
    {
        // Entry snapshot from the server, read in order: multiplier, total and current cycles, the
        // two bonus counts, mode, bonus-light and fly flags, then the same mode-specific bytes as
        // Rcv_Stopdown.
        ByteArrayBuffer iMsg = (ByteArrayBuffer)vValue;

        BetMultiple = iMsg.ReadByte();
        TotalCycle = iMsg.ReadInt();
        Cycle = iMsg.ReadInt();
        mBBNowCount = iMsg.ReadUShort();
        mSBNowCount = iMsg.ReadUShort();
        NowMode = (eSouthGameKind)iMsg.ReadByte();
        Debug.Log("DoInto-NowMode  " + NowMode.ToString());
        mBonusLight = iMsg.ReadBool();
        Boolean iFlyL = iMsg.ReadBool();

        if (NowMode == eSouthGameKind.FGMKind_BigBonus || NowMode == eSouthGameKind.FGMKind_BigBonusJC)
        {
            BBBonusCount = iMsg.ReadByte();
            RegBonusNum = iMsg.ReadByte();
            RegBonusCount = iMsg.ReadByte();
        }
        else if (NowMode == eSouthGameKind.FGMKind_JaCinBonus)
        {
            RegBonusCount = iMsg.ReadByte();
            RegBonusNum = 1;
        }

        // On entry, a lit bonus goes straight to the looping top flash and the bonus-get sound,
        // instead of the ready sound used in Rcv_Stopdown.
        if (mBonusLight)
        {
            mMachine.IsTopFlashLoop = true;
            mBonusLight = false;
            mMachine.DoTopFlickingLoop();
            DoPlaySound(eSouthSound.BONUSGET);
        }


        if (iFlyL)
        {
            // In General mode the fly flag only sets the butterfly status. In other modes it
            // starts the loop unless one is already running.
            if (NowMode == eSouthGameKind.FGMKind_General)
            {
                mMachine.ButterFlyStatus(true);
            }
            else
            {
                if (!mMachine.IsButterFlyLoop)
                {
                    mMachine.IsButterFlyLoop = true;
                    mMachine.DoButterFlyFlicking();
                }
            }
            DoPlaySound(eSouthSound.FLYSOUND);
        }
        // Applies the restored mode to the counters, multiplier, music and lights.
        DoChangeMode(NowMode, BBBonusCount, RegBonusNum, RegBonusCount);
        mMachine.SetBonusCountLight(RegBonusNum);

        // Coin starts at 0 until an exchange through Rcv_ChangeCoin sets it.
        Coin = 0;
        SetPrize(24, GameInfo.JPMgr.SouthPrize);
        UpdateBonusCount();
    }
    /// <summary>
    /// 重設有些操作性訊息
    /// </summary>
    public override void DoReset()
    {
        // Clears the per-game counters and the open result. Setting mStatus to NONE is what lets
        // CheckCanBet pass again.
        this.mStopCount = 0;
        this.BetCredit = 0;
        this.GetCoin = 0;
        this.mStatus = eSouthStatus.NONE;
        mOpenData.Line = 0;
        mOpenData.Order = 0;
        mOpenData.Pic = eSouthPic.NONE;
        mOpenData.Prize = eSouthPrize.NONE;
        mOpenData.Rate = 0;
        this.mMachine.Reset();
        mMachine.SetStatusLight((Byte)eStatusLight.None);
    }
    /// <summary>
    /// 開獎動作
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoOpenLottery(object vValue = null)
    {
        rSouthPrizeData iData = (rSouthPrizeData)vValue;

        mOpenData.Prize = (eSouthPrize)iData.PrizeKind;
        // mBonusPicKind is chosen before GetPic because GetPic reads it for BB and RB prizes.
        mBonusPicKind = SetBonusPicKind();
        mOpenData.Pic = GetPic(iData.PrizeKind);
        mOpenData.Rate = iData.PrizeRate;

        // Line and order depend on the prize kind, on NowMode (for the line) and on the bonus
        // state (for the order).
        mOpenData.Line = GetStopLine(iData.PrizeKind);   //決定獎項
        mOpenData.Order = GetStopOrder();        //決定順序
    }
    private Byte SetBonusPicKind()
    {
        // Range(0, 100) yields 0-99. Values 51-99 (49 of the 100) pick kind 1, and values 0-50
        // pick kind 0.
        Byte iPicKind = 0;
        Int32 iNum = UnityEngine.Random.Range(0, 100);
        if (iNum > 50)
        {
            iPicKind = 1;
        }
        return iPicKind;
    }
    /// <summary>
    /// 自動遊戲的狀態
    /// </summary>
    public void DoAutoStopInfo(byte vKind = 0)
    {
        // Does nothing without a config. Kind 1 counts a bonus start toward the bonus limit; any
        // other kind counts a game toward the cycle limit, each only when that limit is enabled.
        if (mSlotAutoStop == null)
        {
            return;
        }

        if (vKind == 1)
        {
            if (mSlotAutoStop.Bonuslimit == true)
            {
                BonusTime += 1;
            }
        }
        else
        {
            if (mSlotAutoStop.Cyclelimit == true)
            {
                CycleTime += 1;
            }
        }
    }
    /// <summary>
    /// 計算開獎次數
    /// </summary>
    public override void DoRecord(object vValue = null)
    {
        // vValue must be a boxed int, which BonusOver passes as the bonus total. Time is formatted
        // MM/dd HH:mm from server time. The ID is RegID in two digits and TableID in three, so 3
        // and 12 give "03-012".
        int vCoin = (int)vValue;

        String iTime = "";

        String iID = "";
        String iKind = "";
        String iCoin = "";
        //time
        iTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/"
               + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " "
               + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":"
               + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        //coin
        iCoin = vCoin.ToString();
        //ID
        iID = RegID.ToString("00") + "-" + TableID.ToString("000");
        //kind
        if (TransferTime > 0)
        {
            // With TransferTime above 0 the label includes it. For example, BonusKind 1 with
            // TransferTime 37 gives "BB(37)", and any other kind gives "RB(37)". Without it, kind
            // 2 gives "RB" and other kinds the normal-game text.
            if (BonusKind == 1)
            {
                iKind = string.Format("BB({0})", TransferTime.ToString());
            }
            else
            {
                iKind = string.Format("RB({0})", TransferTime.ToString());
            }
        }
        else
        {
            if (BonusKind == 1)
            {
                iKind = "BB";
            }
            else if (BonusKind == 2)
            {
                iKind = "RB";
            }
            else
            {
                iKind = Const_Common.GetDataString(eData.FRUIT_RECORD_NORMAL);
            }
        }
        //條面
        if (mPrizeList.Count >= 1000)
        {
            // History is capped at 1000 entries. At the cap each entry moves down one place,
            // dropping index 0, and the new record takes the last slot.
            for (int i = 0; i < mPrizeList.Count; i++)
            {
                if (i != mPrizeList.Count - 1)
                {
                    mPrizeList[i] = mPrizeList[i + 1];
                }
                else
                {
                    mPrizeList[i] = new rSlotPrizeRecord(iTime, iID, iKind, iCoin);
                }
            }
        }
        else
        {
            mPrizeList.Add(new rSlotPrizeRecord(iTime, iID, iKind, iCoin));
        }

        SavePrizeRecord();
        // TransferTime and Cycle restart, so the next bonus counts games from zero.
        TransferTime = 0;
        Cycle = 0;
    }
    /// <summary>
    /// 決定進行的指令
    /// </summary>
    public override void DoBet(object vValue = null)
    {
        // When betting is blocked because Coin is below BaseBet, auto play is switched off before
        // DoRate. Other blocks just return.
        if (CheckCanBet() == false)
        {
            if (Coin < BaseBet)
            {
                IsAuto = false;
                DoRate();
            }
            return;
        }

        // A reached auto-stop limit opens the auto-stop dialog and leaves status NONE, so no game
        // starts.
        if (CheckStopAutoRun() == true)
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(118));
            return;
        }
        
        // BET status is what CheckCanStartup requires next. The credit display shows the current
        // multiplier.
        mStatus = eSouthStatus.BET;
        BetCredit = mBetMultiple;
        mMachine.SetStart();
        Debug.Log((byte)NowMode);
        // The JaCin modes show a bet of 1, matching the multiplier of 1 that DoChangeMode sets for
        // them. Other modes show 3.
        if (NowMode == eSouthGameKind.FGMKind_JaCinBonus || NowMode == eSouthGameKind.FGMKind_BigBonusJC)
        {
            StartCoroutine(mMachine.SetBetNum(1)); //将一倍属性传过去
        }
        else
        {
            StartCoroutine(mMachine.SetBetNum(3));
        }
        DoPlaySound(eSouthSound.BETSOUND);
      
    }
    /// <summary>
    /// 依照聲音列表撥放聲音
    /// </summary>
    /// <param name="vSound"></param>
    private void DoPlaySound(eSouthSound vSound)
    {
        // Maps sound ids to audio wrappers. Ids without a case play nothing.
        switch (vSound)
        {
            case eSouthSound.BBMUSIC:
                mAud_Bonus.Play();
                break;
            case eSouthSound.JBMUSIC:
                mAud_JcianBonus.Play();
                break;
            case eSouthSound.BETSOUND:
                mAud_BarBet.Play();
                break;
            case eSouthSound.STARTSOUND:
                mAud_BarStartUp.Play();
                break;
            case eSouthSound.STOPSOUND:
                mAud_BarStop.Play();
                break;
            case eSouthSound.SEVENSTOP1:
                mAud_7_2.Play();
                break;
            case eSouthSound.SEVENSTOP2:
                mAud_7_3.Play();
                break;
            case eSouthSound.PRIZEBELL:
                mAud_Bell.Play();
                break;
            case eSouthSound.PRIZEREPLAY:
                mAud_Replay.Play();
                break;
            case eSouthSound.PRIZEOTHER:
                mAud_Prize.Play();
                break;
            case eSouthSound.BONUSREADY:
                mAud_BonusReady.Play();
                break;
            case eSouthSound.BONUSGET:
                mAud_BonusGet.Play();
                break;
            case eSouthSound.FLYSOUND:
                mAud_Fly.Play();
                break;
        }
    }
    /// <summary>
    /// 決定開始
    /// </summary>
    public override void DoStartup()
    {
        if (CheckCanStartup() == false)
        {
            return;
        }

        //使用道具
        if (IsAutoItem == true)
        {
            // With auto-item on, the item bar uses an item before each start.
            UI.ItemBar.DoAutoUseItem();
        }
        // Clearing IsSetStopDown re-enables one Send_SupplyStopdown for this game.
        IsSetStopDown = false;
        Send_Startup();
    }
    /// <summary>
    /// 決定停止
    /// </summary>
    public override void DoStopdown(object vValue = null)
    {
        // vValue must be an rSouthStopdown. DoButton builds it from the pressed bar id and the
        // current Pic and Line.
        rSouthStopdown iData = (rSouthStopdown)vValue;

        if (CheckCanStopdown() == false)
        {
            return;
        }

        mIsRevesel = false;
        if (mIsRevesel == false)
        {
            // Bar id NONE stops the first spinning reel in the order I, II, III.
            if (iData.BarID == (Byte)eSouthBarID.NONE)
            {
                if (mFBarI.IsStart == true)
                {
                    iData.BarID = (Byte)eSouthBarID.BarI;
                }
                else if (mFBarII.IsStart == true)
                {
                    iData.BarID = (Byte)eSouthBarID.BarII;
                }
                else if (mFBarIII.IsStart == true)
                {
                    iData.BarID = (Byte)eSouthBarID.BarIII;
                }
            }
        }
        else
        {
            if (iData.BarID == (Byte)eSouthBarID.NONE)
            {
                if (mFBarII.IsStart == true)
                {
                    iData.BarID = (Byte)eSouthBarID.BarII;
                }
                else if (mFBarIII.IsStart == true)
                {
                    iData.BarID = (Byte)eSouthBarID.BarIII;
                }
                else if (mFBarI.IsStart == true)
                {
                    iData.BarID = (Byte)eSouthBarID.BarI;
                }
            }
        }

        OUISouthBar iBar = GetBar(iData.BarID);

        // Each successful stop advances mStatus by one enum step, from STARTUP through STOPDOWN1
        // and STOPDOWN2 to STOPDOWN3, which DoButton and CheckCanBalance read. Pressing a reel
        // that has already stopped changes nothing.
        if (iBar != null && iBar.IsStart == true)
        {
            mStatus += 1;
            mStopCount += 1;
            DoSetPlaySound(mStopCount);
            iBar.DoStopDown(iData.Pic, iData.Line);
        }
    }
    /// <summary>
    /// 判斷何時該播放runfast
    /// </summary>
    /// <param name="vStopConut"></param>
    private void DoSetPlaySound(Byte vStopConut)
    {
        // For a Big Bonus, the second and third stops play the 7_2 and 7_3 sounds. The first stop,
        // and every stop for other prizes, plays the normal stop sound.
        if(Prize== eSouthPrize.BIGBONUS)
        {
            if(vStopConut == 2)
            {
                DoPlaySound(eSouthSound.SEVENSTOP1);
                return;
            }
            else if(vStopConut == 3)
            {
                DoPlaySound(eSouthSound.SEVENSTOP2);
                return;
            }
            DoPlaySound(eSouthSound.STOPSOUND);
        }
        else
        {
            DoPlaySound(eSouthSound.STOPSOUND);
        }
    }
    /// <summary>
    /// 決定平衡
    /// </summary>
    public override void DoBalance()
    {
        if (CheckCanBalance() == false)
        {
            return;
        }

        mStatus = eSouthStatus.BALANCE;

        rSouthBarPic iBar1 = new rSouthBarPic();
        rSouthBarPic iBar2 = new rSouthBarPic();
        rSouthBarPic iBar3 = new rSouthBarPic();

        // The prize is recomputed from the symbols the reels actually show. A mismatch with the
        // server prize is only logged, and the shown symbols decide the sound and flashing.
        iBar1 = FBarI.GetBarPic();
        iBar2 = FBarII.GetBarPic();
        iBar3 = FBarIII.GetBarPic();

        eSouthPrize iPrize = GetPrize(iBar1, iBar2, iBar3);
        Debug.Log("Balance-Prize " + iPrize);
        Debug.Log("Balance-OpenData"+ mOpenData.Prize);

        if (iPrize != Prize && mOpenData.Prize != eSouthPrize.NONE)
        {
            GameInfo.DebugMsg(string.Format("mPrize {0} mLine {1} vPrize {2}", Prize, Line, iPrize));
        }

        GameInfo.DebugMsg("Get Prize " + iPrize);
        UI.ItemBar.DoUseItem(false);

        // The coins paid come from the server rate in mOpenData, not from the recomputed prize.
        GameInfo.CoroutineMgr.StartCoroutine(Balancing(mOpenData.Rate, iPrize, mGameMode), null);
    }
    /// <summary>
    /// 設定自動
    /// </summary>
    public override void DoAutoRun()
    {
        if (CheckCanAutoRun() == false)
        {
            return;
        }

        // Auto play takes the same path as a press on the main button, with bar id 0.
        DoButton(0);
    }
    /// <summary>
    /// 判斷人機介面
    /// </summary>
    private void DoChangeMode(eSouthGameKind vMode, byte vBonusCount, byte vRegBonusNum, byte vRegBonusCount)
    {
        // Applies a game mode to the counters, bet multiplier, bonus kind, music and lights.
        // Transitions are detected with NowMode != GameMode, so callers have to run this before
        // updating NowMode.
        switch (vMode)
        {
            case eSouthGameKind.FGMKind_BigBonus:
                mCountObj.SetActive(true);
                mCount1Obj.SetActive(false);
                Count = vBonusCount;

                // On entering Big Bonus, the other tracks stop and the bonus track starts, unless
                // SetPlaySound already started it in this game.
                if (NowMode != GameMode)
                {
                    mAud_BonusGet.Stop();
                    mAud_JcianBonus.Stop();
                    mAud_Jcian_Final.Stop();
                    if (!mISBonusPlay)
                    {
                        mAud_Bonus.Play();
                    }
                    else
                    {
                        mISBonusPlay = false;
                    }
                }

                // Coming from BonusReady or General marks a fresh bonus. TransferTime takes the
                // games played, BonusMoney starts at 15, the bonus counts toward auto-stop, the
                // butterfly status is cleared and the displays refresh.
                if (NowMode == eSouthGameKind.FGMKind_BonusReady || NowMode == eSouthGameKind.FGMKind_General)
                {
                    TransferTime = Cycle;
                    BonusMoney = 15;
                    DoAutoStopInfo(1);
                    mMachine.ButterFlyStatus(false);
                    UpdateBonusCount();
                }

                // Big Bonus plays at multiplier 3; JaCin and BigBonusJC set 1 below.
                BetMultiple = 3;
                BonusKind = (byte)eBonusKind.BB;
                break;
            case eSouthGameKind.FGMKind_JaCinBonus:
                mCount1Obj.SetActive(true);
                mCountObj.SetActive(false);
                Count2 = vRegBonusNum;
                Count3 = vRegBonusCount;

                if (NowMode == eSouthGameKind.FGMKind_BonusReady || NowMode == eSouthGameKind.FGMKind_General)
                {
                    TransferTime = Cycle;
                    BonusMoney = 15;
                    DoAutoStopInfo(1);
                    mMachine.ButterFlyStatus(false);

                    UpdateBonusCount();
                }

                if (NowMode != GameMode)
                {
                    mAud_BonusGet.Stop();
                    mAud_Bonus.Stop();
                    mAud_Jcian_Final.Stop();
                    if (!mISBonusPlay)
                    {
                        mAud_JcianBonus.Play();
                    }
                    else
                    {
                        mISBonusPlay = false;
                    }
                }


                BetMultiple = 1;
                BonusKind = (byte)eBonusKind.RB;
                break;
            case eSouthGameKind.FGMKind_General:
                mCountObj.SetActive(false);
                mCount1Obj.SetActive(false);

                // Leaving a bonus for General ends the butterfly and top-flash loops, stops the
                // bonus music and resets all three bonus counters.
                if (NowMode != GameMode)
                {
                    if (mMachine.IsButterFlyLoop)
                    {
                        mMachine.IsButterFlyLoop = false;
                    }

                    if (mMachine.IsTopFlashLoop)
                    {
                        mMachine.IsTopFlashLoop = false;
                        mMachine.TopFlashStatus(false);
                    }
                }

                if (NowMode != GameMode)
                {
                    mAud_Bonus.Stop();
                    mAud_JcianBonus.Stop();
                    mAud_Jcian_Final.Stop();
                    RegBonusNum = 0;
                    BBBonusCount = 0;
                    RegBonusCount = 0;
                }
               
                break;

            case eSouthGameKind.FGMKind_BigBonusJC:
                mCount1Obj.SetActive(true);
                mCountObj.SetActive(false);
                Count2 = vRegBonusNum;
                Count3 = vRegBonusCount;

                BetMultiple = 1;
                if (NowMode != GameMode)
                { 
                    mAud_Bonus.Stop();
                    // Inside BigBonusJC, a RegBonusNum of 1 switches to the final track. Other
                    // values use the regular JaCin track.
                    if(vRegBonusNum==1)
                    {
                        mAud_JcianBonus.Stop();
                        mAud_Jcian_Final.Play();
                    }
                    else
                    {
                        mAud_Jcian_Final.Stop();
                        mAud_JcianBonus.Play();
                    }
                    
                }
                
                break;
        }


    }
    /// <summary>
    /// 因應遊戲動作所做的反應
    /// </summary>
    /// <param name="vBarID"></param>
    public void DoButton(int vBarID = 0)
    {

        // Ticks are 100 ns each, so adding 5,000,000 ticks to StartTick means presses within half
        // a second of the last handled press are dropped.
        Int64 iDelayTime = StartTick + 10 * 500000; //等待0.5秒
        Int64 iTicks = System.DateTime.Now.Ticks;
        if (iDelayTime > iTicks)
        {
            return;
        }

        // A second guard driven by the countdown in Update, which is set only after a start.
        if (mBetDelayTime > 0)
        {
            return;
        }

        // The status decides the action: NONE bets, BET starts, and STARTUP plus the first two
        // stop states stop one reel. STOPDOWN3 and BALANCE do nothing here.
        switch (mStatus)
        {
            case eSouthStatus.NONE: DoBet(); break;
            case eSouthStatus.BET: DoStartup();
                mBetDelayTime = 0.5f;
                break;
            case eSouthStatus.STARTUP:
                DoStopdown(new rSouthStopdown(vBarID, Pic, Line));
                break;
            case eSouthStatus.STOPDOWN1:
                DoStopdown(new rSouthStopdown(vBarID, Pic, Line));

                break;
            case eSouthStatus.STOPDOWN2:
                DoStopdown(new rSouthStopdown(vBarID, Pic, Line));
                break;
        }

        // StartTick moves to this press even when the switch took no action.
        StartTick = iTicks;
    }
    /// <summary>
    /// 做特效動作
    /// </summary>
    /// <param name="vName"></param>
    /// <param name="vTime"></param>
    public void DoEffect(string vName, float vTime)
    {
        // Loads and shows a bundle effect asynchronously. Load_Effect destroys it after vTime
        // seconds.
        GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime), null);
    }
    /// <summary>
    /// 取得 UI
    /// </summary>
    private TUI_SouthSlot GetUI()
    {
        return (TUI_SouthSlot)mUI;
    }
    /// <summary>
    /// 取得 自動購買
    /// </summary>
    private TSouthSlotAutoStop GetSlotAutoStop()
    {
        return (TSouthSlotAutoStop)mSlotAutoStop;
    }
    /// <summary>
    /// 是否在bonus的folw的模式
    /// </summary>
    /// <returns></returns>
    protected override Boolean GetIsBonus()
    {
        // Tests the same three bonus modes as CheckIsBonus, but on the mode currently in effect
        // rather than a passed value.
        if (mNowMode == eSouthGameKind.FGMKind_BigBonus)
        {
            return true;
        }
        if (mNowMode == eSouthGameKind.FGMKind_BigBonusJC)
        {
            return true;
        }
        if (mNowMode == eSouthGameKind.FGMKind_JaCinBonus)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 依照條面事項取得獎項
    /// </summary>
    /// <param name="vPrize"></param>
    /// <returns></returns>
    public eSouthPic GetPic(Byte vPrize)
    {
        return GetPic((eSouthPrize)vPrize);
    }
    /// <summary>
    /// 依照條面事項取得獎項
    /// </summary>
    /// <param name="vPrize"></param>
    /// <returns></returns>
    public eSouthPic GetPic(eSouthPrize vPrize)
    {
        // For BB and RB the symbol depends on mBonusPicKind: BB gives RED7 for kind 1 and BLUE7
        // for 0; RB gives SOUTH for kind 1 and RED7 for 0. Unlisted prizes map to UNLIMIT.
        switch (vPrize)
        {
            case eSouthPrize.NONE: return eSouthPic.NONE;
            case eSouthPrize.REPLAY: return eSouthPic.REPLAY;
            case eSouthPrize.BELL: return eSouthPic.BELL;
            case eSouthPrize.CHERRY: return eSouthPic.CHERRY;
            case eSouthPrize.MELON: return eSouthPic.MELON;
            case eSouthPrize.BIGBONUS: return GetBB(mBonusPicKind);
            case eSouthPrize.REGUBONUS: return GetRB(mBonusPicKind);
            default: return eSouthPic.UNLIMIT;
        }
    }
    /// <summary>
    /// 依照BB的小分類取得獎項
    /// </summary>
    /// <param name="vKind"></param>
    /// <returns></returns>
    private eSouthPic GetBB(Byte vKind)
    {
        if (vKind > 0)
        {
            return eSouthPic.RED7;
        }

        return eSouthPic.BLUE7;
    }
    /// <summary>
    /// 依照RB的小分類取得獎項
    /// </summary>
    /// <param name="vKind"></param>
    /// <returns></returns>
    private eSouthPic GetRB(Byte vKind)
    {
        if (vKind > 0)
        {
            return eSouthPic.SOUTH;
        }

        return eSouthPic.RED7;
    }
    /// <summary>
    /// 決定停止順序
    /// </summary>
    /// <returns></returns>
    private Int32 GetStopOrder()
    {
        // Returns 0 outside a bonus. Inside a bonus, Range(0, 6) gives 0-5.
        Int32 iOrder = 0;

        if (IsBonus == true)
        {
            iOrder = UnityEngine.Random.Range(0, 6);
        }

        return iOrder;
    }
    /// <summary>
    /// 遊戲到指定圖片拉把時停止的機率
    /// </summary>
    /// <param name="vPrize"></param>
    /// <returns></returns>
    private Byte GetStopLine(Byte vPrize)
    {
        return GetStopLine((eSouthPrize)vPrize);
    }
    /// <summary>
    /// 遊戲到指定圖片拉把時停止的機率
    /// </summary>
    /// <param name="vPrize"></param>
    /// <returns></returns>
    private Byte GetStopLine(eSouthPrize vPrize)
    {
        int iLine = 0;

        //BB 1~1 直接拉BB
        //RB 1~3 and 4,5  直接拉BB or 櫻桃
        if (vPrize != eSouthPrize.UNLIMIT)
        {
            iLine = UnityEngine.Random.Range(0, 5) + 1;
            //1 2 3 4 5
            if (vPrize == eSouthPrize.CHERRY)
            {
                int[] tmpInt = { 4, 5 };
                iLine = tmpInt[UnityEngine.Random.Range(0, 2)];
            }
            //4 5

            if (NowMode == eSouthGameKind.FGMKind_JaCinBonus || NowMode == eSouthGameKind.FGMKind_BigBonusJC)
            {
                iLine = 2;
            }
        }

        return (byte)iLine;
    }
    /// <summary>
    /// 取得拉桿
    /// </summary>
    /// <param name="vBarID"></param>
    /// <returns></returns>
    private OUISouthBar GetBar(Int32 vBarID)
    {
        // Unknown ids return null, which DoStopdown checks before stopping a reel.
        switch (vBarID)
        {
            case (Int32)eSouthBarID.BarI:
                return FBarI;
            case (Int32)eSouthBarID.BarII:
                return FBarII;
            case (Int32)eSouthBarID.BarIII:
                return FBarIII;
        }

        return null;
    }
    /// <summary>
    /// 取得獎項
    /// </summary>
    public eSouthPrize GetPrize(rSouthBarPic vBar1, rSouthBarPic vBar2, rSouthBarPic vBar3)
    {
        // Flattens the three reels into the 10-slot grid that the line checks index: slot 0
        // unused, then three pictures per reel.
        eSouthPic[] iPrize = new eSouthPic[10];
        iPrize[0] = eSouthPic.NONE;
        iPrize[1] = vBar1.Pic1;
        iPrize[2] = vBar1.Pic2;
        iPrize[3] = vBar1.Pic3;
        iPrize[4] = vBar2.Pic1;
        iPrize[5] = vBar2.Pic2;
        iPrize[6] = vBar2.Pic3;
        iPrize[7] = vBar3.Pic1;
        iPrize[8] = vBar3.Pic2;
        iPrize[9] = vBar3.Pic3;

        return GetPrize(iPrize);
    }
    /// <summary>
    /// 取得獎項
    /// </summary>
    public eSouthPrize GetPrize(eSouthPic[] vPrizePic)
    {
        // Checks run in priority order and the first match wins: blue 7 line, red 7 line (both
        // BIGBONUS), three SOUTH or RED7-RED7-SOUTH (REGUBONUS), replay, melon, bell, then a
        // cherry on the first reel. For example, a grid with both a bell line and a replay line
        // scores REPLAY.
        int iCount = GetLineCount(vPrizePic);

        // More than one full line is only logged.
        if (iCount > 1)
        {
            GameInfo.DebugMsg("Get Line Count: " + iCount);
        }

        if (CheckBIGLINE(vPrizePic, 0) == true)
        {
            return eSouthPrize.BIGBONUS;
        }

        if (CheckBIGLINE(vPrizePic, 1) == true)
        {
            return eSouthPrize.BIGBONUS;
        }

        if (CheckSOUTHLINE(vPrizePic, 0) == true)
        {
            return eSouthPrize.REGUBONUS;
        }

        if (CheckSOUTHLINE(vPrizePic, 1) == true)
        {
            return eSouthPrize.REGUBONUS;
        }

        if (CheckReplayLine(vPrizePic))
        {
            return eSouthPrize.REPLAY;
        }

        if (CheckMelonLine(vPrizePic))
        {
            return eSouthPrize.MELON;
        }

        if (CheckBellLine(vPrizePic))
        {
            return eSouthPrize.BELL;
        }

        if (CheckCherry(vPrizePic))
        {
            return eSouthPrize.CHERRY;
        }

        return eSouthPrize.NONE;
    }
    /// <summary>
    /// 取得連線數
    /// </summary>
    /// <param name="vPrizePic"></param>
    /// <returns></returns>
    private int GetLineCount(eSouthPic[] vPrizePic)
    {
        // Counts the lines whose three cells hold the same symbol, whatever that symbol is.
        int iCount = 0;
        eSouthPic iPic1 = eSouthPic.NONE;
        eSouthPic iPic2 = eSouthPic.NONE;
        eSouthPic iPic3 = eSouthPic.NONE;

        for (int i = 1; i < 6; i++)
        {
            iPic1 = vPrizePic[Const_South.SOUTHLINE[i, 1]];
            iPic2 = vPrizePic[Const_South.SOUTHLINE[i, 2]];
            iPic3 = vPrizePic[Const_South.SOUTHLINE[i, 3]];

            if (iPic1 == iPic2 && iPic1 == iPic3)
            {
                iCount += 1;
            }
        }

        return iCount;
    }
    /// <summary>
    /// 設定 自動
    /// </summary>
    /// <param name="vIsAuto"></param>
    protected override void SetIsAuto(Boolean vIsAuto)
    {
        // Applies the base state first, then each reel that already exists, then the button
        // sprites and the auto art. mAutoArt is assigned by LoadAutoArt during Load_Audio.
        base.SetIsAuto(vIsAuto);

        UIButton iAutoBtn = mUI.FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Button_Auto").GetComponent<UIButton>();

        if (FBarI != null)
        {
            FBarI.SetAuto(vIsAuto);
        }

        if (FBarII != null)
        {
            FBarII.SetAuto(vIsAuto);
        }

        if (FBarIII != null)
        {
            FBarIII.SetAuto(vIsAuto);
        }

        if (vIsAuto == true)
        {
            iAutoBtn.normalSprite = "auto_b02";
            iAutoBtn.hoverSprite = iAutoBtn.normalSprite;
            mAutoArt.SetActive(true);
        }
        else
        {
            iAutoBtn.normalSprite = "auto_b01";
            iAutoBtn.hoverSprite = "autoHover_b01";
            mAutoArt.SetActive(false);
        }
    }
    /// <summary>
    /// 設定 押注金額
    /// </summary>
    /// <param name="vCredit"></param>
    private void SetBetCredit(Int32 vCredit)
    {
        // Only the credit display is updated, and only when that element exists.
        if (UI.Credit != null)
        {
            UI.Credit.Value = vCredit;
        }
    }
    /// <summary>
    /// 設定 所得金額
    /// </summary>
    /// <param name="vCoin"></param>
    private void SetGetCoin(Int32 vCoin)
    {
        if (UI.Hit != null)
        {
            UI.Hit.Value = vCoin;
        }
    }
    /// <summary>
    /// 設定時限
    /// </summary>
    /// <param name="vCount"></param>
    private void SetBBCount(UInt16 vCount)
    {
        // Stores the count before touching the UI, so the BB getter is right even without a UI
        // element.
        mBBCount = vCount;
        if (UI.BB != null)
        {
            UI.BB.Value = vCount;
        }
    }
    /// <summary>
    /// 設定時限
    /// </summary>
    /// <param name="vCount"></param>
    private void SetSBCount(UInt16 vCount)
    {
        mSBCount = vCount;
        if (UI.SB != null)
        {
            UI.SB.Value = vCount;
        }
    }
    /// <summary>
    /// 設定 自動購買
    /// </summary>
    /// <param name="vSlotAutoStop"></param>
    private void SetSlotAutoStop(TSouthSlotAutoStop vSlotAutoStop)
    {
        // Installing a config restarts all three progress counters, so the limits count from this
        // point.
        mSlotAutoStop = vSlotAutoStop;
        BonusTime = 0;
        CycleTime = 0;
        CoinTime = 0;
    }
    /// <summary>
    /// 設定 房號
    /// </summary>
    /// <param name="vRegID"></param>
    protected override void SetRegID(UInt16 vRegID)
    {
        base.SetRegID(vRegID);

        if (UI.RegID != null)
        {
            UI.RegID.Value = vRegID;
        }
    }
    /// <summary>
    /// 設定 桌號
    /// </summary>
    /// <param name="vTableID"></param>
    protected override void SetTableID(UInt16 vTableID)
    {
        base.SetTableID(vTableID);

        if (UI.TableID != null)
        {
            UI.TableID.Value = vTableID;
        }
    }
    /// <summary>
    /// 設定 幸運值
    /// </summary>
    /// <param name="vLuckHp"></param>
    protected override void SetLuckHp(UInt16 vLuckHp)
    {
        //屬性修改
    }
    /// <summary>
    /// 設定 個人金錢
    /// </summary>
    /// <param name="vMoney"></param>
    protected override void SetMoney(Int32 vMoney)
    {
        //屬性修改
    }
    /// <summary>
    /// 設定 分數
    /// </summary>
    /// <param name="vCoin"></param>
    protected override void SetCoin(Int32 vCoin)
    {
        // The coin, cycle, total-cycle and bonus-money setters each update the base value and then
        // mirror it into the matching UI number when that element exists.
        base.SetCoin(vCoin);

        if (UI.Coin != null)
        {
            UI.Coin.Value = vCoin;
        }
    }
    /// <summary>
    /// 設定 玩的次數
    /// </summary>
    /// <param name="vCycle"></param>
    protected override void SetCycle(Int32 vCycle)
    {
        base.SetCycle(vCycle);

        if (UI.Cycle != null)
        {
            UI.Cycle.Value = vCycle;
        }
    }
    /// <summary>
    /// 設定 總次數
    /// </summary>
    /// <param name="vTotalCycle"></param>
    protected override void SetTotalCycle(Int32 vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);

        if (UI.TotalCycle != null)
        {
            UI.TotalCycle.Value = vTotalCycle;
        }
    }
    /// <summary>
    /// 設定 Bonus 次數
    /// </summary>
    /// <param name="vBonusCount"></param>
    protected override void SetBonusCount(Int32 vBonusCount)
    {
        //無需使用
    }
    /// <summary>
    /// 設定 Bonus 金額
    /// </summary>
    /// <param name="vBonusMoney"></param>
    protected override void SetBonusMoney(Int32 vBonusMoney)
    {
        base.SetBonusMoney(vBonusMoney);

        if (UI.BonusMoney != null)
        {
            UI.BonusMoney.Value = vBonusMoney;
        }
    }
    /// <summary>
    /// 設定目前遊玩的種類次數
    /// </summary>
    private void SetCount(Byte vCount)
    {
        mCount = vCount;
        if (UI.Count != null)
        {
            UI.Count.Value = vCount;
        }
    }
    /// <summary>
    /// 設定目前遊玩的種類次數
    /// </summary>
    private void SetCount2(Byte vCount)
    {
        mCount2 = vCount;
        if (UI.Count2 != null)
        {
            UI.Count2.Value = vCount;
        }
    }
    /// <summary>
    /// 設定目前遊玩的種類次數
    /// </summary>
    private void SetCount3(Byte vCount)
    {
        mCount3 = vCount;
        if (UI.Count3 != null)
        {
            UI.Count3.Value = vCount;
        }
    }
    /// <summary>
    /// 讀取自動圖釘
    /// </summary>
    private IEnumerator LoadAutoArt(string vparent, string veffectName)
    {
        // Loads the effect under vparent, then finds it by name and hides it until SetIsAuto shows
        // it.
        yield return StartCoroutine(Load_AutoEffect(vparent, veffectName));

        mAutoArt = mUI.FindChild(vparent + "/" + veffectName);
        mAutoArt.SetActive(false);
    }
    /// <summary>
    /// > 讀取所有的Audio物件
    /// </summary>
    private IEnumerator Load_Audio()
    {
        // The groups load one after another. IsInitFinish becomes true only after the last group
        // and the auto art.
        yield return StartCoroutine(LoadAllAudio("Aud_Background"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));
        yield return StartCoroutine(LoadAllAudio("Aud_Button"));
        yield return StartCoroutine(LoadAllAudio("Aud_Prize"));
        // The panel path is built from the UI name by replacing "UI" with "Panel".
        yield return StartCoroutine(LoadAutoArt(mUI.UIName.Replace("UI", "Panel") + "/InfoContainer/SlotInfo/Button_Auto", "Effect_Auto"));
        IsInitFinish = true;
    }

    private IEnumerator LoadAllAudio(string vName)
    {
        // Loads every clip of one group from the game's audio bundle and assigns clips to wrappers
        // by clip name. Unknown names are ignored, and a null result leaves the clips unset.
        TResObject iTResObj = new TResObject();

        String iSouthPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);

        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(iSouthPath, vName, iTResObj));
        if (vName == "Aud_Background" && iTResObj.Objs != null)
        {
            for (int i = 0; i < iTResObj.Objs.Length; i++)
            {
                if (iTResObj.Objs[i].name == "Bonus")
                {
                    // The three background tracks loop until DoChangeMode stops them on a mode
                    // change.
                    mAud_Bonus.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_Bonus.playOnAwake = false;
                    mAud_Bonus.loop = true;
                }
                if (iTResObj.Objs[i].name == "JcainBonus")
                {
                    mAud_JcianBonus.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_JcianBonus.playOnAwake = false;
                    mAud_JcianBonus.loop = true;
                }
                if (iTResObj.Objs[i].name == "Jacin_Final")
                {
                    mAud_Jcian_Final.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_Jcian_Final.playOnAwake = false;
                    mAud_Jcian_Final.loop = true;
                }
            }
        }
        if (vName == "Aud_Game" && iTResObj.Objs != null)
        {
            for (int i = 0; i < iTResObj.Objs.Length; i++)
            {
                if (iTResObj.Objs[i].name == "PrizeGet")//得分音效
                {
                    mAud_ArtWord.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_ArtWord.playOnAwake = false;
                    mAud_ArtWord.loop = false;
                }
                if (iTResObj.Objs[i].name == "Bonus_Ready")//得分音效
                {
                    mAud_BonusReady.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_BonusReady.playOnAwake = false;
                    mAud_BonusReady.loop = false;
                }
                if (iTResObj.Objs[i].name == "BonusGet")//得分音效
                {
                    mAud_BonusGet.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_BonusGet.playOnAwake = false;
                    // BonusGet is the only game effect set to loop; DoChangeMode stops it when a
                    // bonus mode begins.
                    mAud_BonusGet.loop = true;
                }
                if (iTResObj.Objs[i].name == "FLY")//得分音效
                {
                    mAud_Fly.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_Fly.playOnAwake = false;
                    mAud_Fly.loop = false;
                }
            }
        }
        if (vName == "Aud_Button" && iTResObj.Objs != null)
        {
            for (int i = 0; i < iTResObj.Objs.Length; i++)
            {
                if (iTResObj.Objs[i].name == "BET")//bar下注
                {
                    mAud_BarBet.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_BarBet.playOnAwake = false;
                    mAud_BarBet.loop = false;

                }
                if (iTResObj.Objs[i].name == "START")//bar啟動
                {
                    mAud_BarStartUp.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_BarStartUp.playOnAwake = false;
                    mAud_BarStartUp.loop = false;
                }
                if (iTResObj.Objs[i].name == "STOP")//bar停止
                {
                    mAud_BarStop.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_BarStop.playOnAwake = false;
                    mAud_BarStop.loop = false;
                }
                if (iTResObj.Objs[i].name == "7_2")//bar停止
                {
                    mAud_7_2.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_7_2.playOnAwake = false;
                    mAud_7_2.loop = false;
                }
                if (iTResObj.Objs[i].name == "7_3")//bar停止
                {
                    mAud_7_3.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_7_3.playOnAwake = false;
                    mAud_7_3.loop = false;
                }
            }
        }
        if (vName == "Aud_Prize" && iTResObj.Objs != null)
        {
            for (int i = 0; i < iTResObj.Objs.Length; i++)
            {
                if (iTResObj.Objs[i].name == "OtherPrize")//其他得分音效
                {
                    mAud_Prize.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_Prize.playOnAwake = false;
                    mAud_Prize.loop = false;
                }
                if (iTResObj.Objs[i].name == "Bell")//鈴鐺
                {
                    mAud_Bell.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_Bell.playOnAwake = false;
                    mAud_Bell.loop = false;
                }
                if (iTResObj.Objs[i].name == "Replay")//replay
                {
                    mAud_Replay.clip = iTResObj.Objs[i] as AudioClip;
                    mAud_Replay.playOnAwake = false;
                    mAud_Replay.loop = false;
                }
            }
        }
    }
    /// <summary>
    /// 設定 遊戲獎項
    /// </summary>
    private void LoadPrizeRecord()
    {
    }
    /// <summary>
    /// BB動畫
    /// </summary>
    private IEnumerator Load_Effect(string vName, float vTime)
    {
        TResObject iTResObj = new TResObject();

        String iPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SouthSlot/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(iPath, vName, iTResObj), null);
        GameObject iObj = iTResObj.Obj as GameObject;

        if (iObj != null)
        {
            // The local pose is saved before reparenting under the UI shell and reapplied
            // afterwards, so the bundle's offsets stay relative to the new parent.
            Vector3 iVector = iObj.transform.localPosition;
            Vector3 iRotate = iObj.transform.localEulerAngles;
            Vector3 iScale = iObj.transform.localScale;

            iObj.transform.parent = mUI.Shell.Transform;
            iObj.transform.localPosition = iVector;
            iObj.transform.localEulerAngles = iRotate;
            iObj.transform.localScale = iScale;
            // Sorting order 1 draws the effect above default-order renderers, and the delayed
            // Destroy removes it after vTime seconds.
            iObj.GetComponent<Renderer>().sortingOrder = 1;
            UnityEngine.Object.Destroy(iObj, vTime);
        }

        iTResObj.Dispose();
    }
    /// <summary>
    /// 設定 遊戲獎項
    /// </summary>
    private void SavePrizeRecord()
    {
    }
    /// <summary>
    /// 依照獎項撥放聲音
    /// </summary>
    /// <param name="vPrize"></param>
    private void SetPlaySound(eSouthPrize vPrize)
    {
        // Melon, cherry and any unlisted prize share the generic prize sound. BB and RB start
        // bonus music and set mISBonusPlay.
        switch (vPrize)
        {
            case eSouthPrize.BELL:
                DoPlaySound(eSouthSound.PRIZEBELL);
                break;
            case eSouthPrize.MELON:
            case eSouthPrize.CHERRY:
                DoPlaySound(eSouthSound.PRIZEOTHER);
                break;
            case eSouthPrize.REPLAY:
                DoPlaySound(eSouthSound.PRIZEREPLAY);
                break;
            case eSouthPrize.BIGBONUS:
                DoPlaySound(eSouthSound.BBMUSIC);
                mISBonusPlay = true;
                break;
            case eSouthPrize.REGUBONUS:
                DoPlaySound(eSouthSound.JBMUSIC);
                mISBonusPlay = true;
                break;
            default:
                DoPlaySound(eSouthSound.PRIZEOTHER);
                break;
        }
    }
    public IEnumerator Flicking(eSouthPrize vPrize, eSouthPic vPic)
    {
        // NONE skips sound and flashing and waits 2 s; any prize waits 4 s.
        if (vPrize != eSouthPrize.NONE)
        {
            SetPlaySound(vPrize);//得分音效

            // mPic has to be set before CheckBarFlash, because CheckPic compares the grid against
            // it.
            mPic = vPic;
            SetAnimation(vPrize);
            if (mPic != eSouthPic.CHERRY)
            {
                CheckBarFlash(vPrize, mPic);
                // FlashBar holds 1-based rows, so subtracting 1 indexes BarPic and yields the
                // strip index to flash. For example, row 2 picks BarPic[k][1], the stop the reel
                // rests on.
                FBarI.DoFlicking(vPic, BarPic[0][FlashBar[0] - 1]);
                FBarII.DoFlicking(vPic, BarPic[1][FlashBar[1] - 1]);
                FBarIII.DoFlicking(vPic, BarPic[2][FlashBar[2] - 1]);
            }
            else
            {//後面還有動畫
                // A cherry has no pay line, so each reel gets index 0.
                FBarI.DoFlicking(vPic, 0);
                FBarII.DoFlicking(vPic, 0);
                FBarIII.DoFlicking(vPic, 0);
            }

            if (vPrize == eSouthPrize.REPLAY && GameMode == eSouthGameKind.FGMKind_General)
            {
                // In General mode a replay also lights the prize status light.
                mMachine.SetStatusLight((Byte)eStatusLight.Prize);
            }

            yield return new WaitForSeconds(4);
        }
        else
        {
            yield return new WaitForSeconds(2);
        }
        if (GameMode == eSouthGameKind.FGMKind_General)
        {
            // In General mode the machine then receives prize animation 1.
            mMachine.SetPrizeAnimation(1);
        }
    }
    private void SetAnimation(eSouthPrize vPrize)
    {
        // Animation ids 4, 3 and 2 go to the machine for RB, BB and other prizes.
        if (vPrize == eSouthPrize.REGUBONUS)
        {
            mMachine.SetPrizeAnimation(4);
        }
        else if (vPrize == eSouthPrize.BIGBONUS)
        {
            mMachine.SetPrizeAnimation(3);
        }
        else
        {
            mMachine.SetPrizeAnimation(2);
        }
    }

    public void FakerStatUp()
    {
        // Runs the visible start of a game with no server message and no coin changes, and leaves
        // status at STARTUP.
        if (NowMode == eSouthGameKind.FGMKind_JaCinBonus || NowMode == eSouthGameKind.FGMKind_BigBonusJC)
        {
            StartCoroutine(mMachine.SetBetNum(1)); //将一倍属性传过去
        }
        else
        {
            StartCoroutine(mMachine.SetBetNum(3));
        }

        FBarI.DoStartUp();
        FBarII.DoStartUp();
        FBarIII.DoStartUp();

        mMachine.PlayBetAnimation();
        mMachine.SetStart();
        mStatus = eSouthStatus.STARTUP;
    }
    public void FakerStopDown()
    {
        // Stands in for Rcv_Stopdown using mDebugPrizeKind and mDebugMode, so the reels can be
        // stopped without a server round trip.
        mStatus = eSouthStatus.STARTUP;
        FakerDoOpenLottery(new rSouthPrizeData((Byte)mDebugPrizeKind,0));
        IsGetStopDowm = true;
        GameMode = (eSouthGameKind)mDebugMode;
        Debug.Log((Byte)GameMode);
        mMachine.SetStatusLight((Byte)eStatusLight.Start);
    }
    private void FakerDoOpenLottery(object vValue = null)
    {
        rSouthPrizeData iData = (rSouthPrizeData)vValue;

        mOpenData.Prize = (eSouthPrize)iData.PrizeKind;
        mBonusPicKind = SetBonusPicKind();
        mOpenData.Pic = GetPic(iData.PrizeKind);
        // Uses a fixed rate of 50 in place of a server rate.
        mOpenData.Rate = 50;
        mOpenData.Line = GetStopLine(iData.PrizeKind);   //決定獎項
        mOpenData.Order = GetStopOrder();        //決定順序
    }

    public void SetPrize(Byte iKind, UInt64 iValue)
    {
        // Only kind eBonusKind.J updates the jackpot display, and not when RegID is 1. The number
        // animates from its current value over 1 s, and the ulong is cast to int for display.
        if (iKind != (byte)eBonusKind.J)
        {
            return;
        }
        if (RegID == 1)
        {
            return;
        }
        mNum_JPPrize.NumJumper(mNum_JPPrize.Value, (Int32)iValue, 1.0f);
    }

    /// <summary>
    /// 更新 當局遊戲資料
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
    {
        // Reads a cycle int and two ushorts in that order, then refreshes TotalCycle and the BB/SB
        // displays.
        Int32 iCycle = vMsg.ReadInt();
        UInt16 iBonus = vMsg.ReadUShort();
        UInt16 iReg = vMsg.ReadUShort();
        TotalCycle = iCycle;
        mBBNowCount = iBonus;
        mSBNowCount = iReg;
        UpdateBonusCount();
    }
    #endregion
}
