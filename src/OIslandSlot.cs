/*
 * Runs the client side of a three-reel slot game on top of OBaseSlot, moving each spin through the
 * eIslandStatus steps NONE, BET, STARTUP, STOPDOWN1 to STOPDOWN3 and BALANCE as DoButton is
 * pressed by the player or by auto-run. DoBet and DoStartup act locally, then Send_Startup asks
 * the server to spin; Rcv_Startup starts the reels and at once requests the outcome, and
 * Rcv_Stopdown stores it in mOpenData so later presses halt the reels one at a time on the chosen
 * symbols. Once all three reels are fixed, DoBalance rebuilds the visible 3x3 grid and GetPrize
 * scores it along the five lines of Const_Island.ISLANDLINE. The Balancing coroutine then flashes
 * the win, pays out, switches bonus modes through DoChangeMode and returns to NONE through
 * DoReset. Reels, the bar material and audio clips are loaded by coroutines started in Init, so
 * the reel fields stay null until loading finishes.
 */
using LanmeLor.Memory;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;

public class OIslandSlot : OBaseSlot
{
    /// <summary>
    /// Number of reels; sizes the jagged BarPic array and the per-reel symbol arrays built in
    /// CheckBarFlash.
    /// </summary>
    private readonly byte mMaxBarCount = 3;
    /// <summary>
    /// Reel components, null until the SetSlotBar coroutine has loaded the bar material and
    /// attached them, which is why SetIsAuto checks each one before use.
    /// </summary>
    private OUIIslandBar mFBarI;
    private OUIIslandBar mFBarII;
    private OUIIslandBar mFBarIII;
    private OUIIslandMachine mMachine;
    /// <summary>
    /// Current spin step that DoButton dispatches on; DoStopdown advances it with ++, so STARTUP,
    /// STOPDOWN1, STOPDOWN2 and STOPDOWN3 have to stay consecutive in the enum.
    /// </summary>
    private eIslandStatus mStatus;
    /// <summary>
    /// Mode the current spin is played in; mGameMode holds the mode announced by the latest stop
    /// result, and Balancing copies it here only after DoChangeMode has compared the two.
    /// </summary>
    private eIslandGameKind mNowMode = eIslandGameKind.FGMKind_General;
    private eIslandGameKind mGameMode = eIslandGameKind.FGMKind_General;
    /// <summary>
    /// Winning symbol used by CheckPic's line search; Flicking sets it just before CheckBarFlash
    /// runs.
    /// </summary>
    private eIslandPic mPic;
    /// <summary>
    /// Server-chosen outcome of the current spin (prize, symbol, rate, stop line and order), filled
    /// by DoOpenLottery and zeroed by DoReset.
    /// </summary>
    private rIslandRand mOpenData;
    private rIslandPrizeData mPrizeData;
    /// <summary>
    /// Counter widgets: N_COUNT shows the big-bonus count and N_COUNT1 the two regular-bonus
    /// numbers; DoChangeMode shows at most one of them at a time.
    /// </summary>
    private GameObject mCountObj;
    private GameObject mCount1Obj;
    private int mBetCredit;
    /// <summary>
    /// Line number 1-5 that CheckPic found for the winning symbol; zero means no line matched.
    /// </summary>
    private int mPrizeIndex;
    /// <summary>
    /// For each reel, the 1-based row (1-3) of the winning cell on that reel, derived from the
    /// winning line in CheckBarFlash.
    /// </summary>
    private int[] FlashBar;
    /// <summary>
    /// For each reel, the strip indexes of the symbols before, at and after the reel's stop
    /// position, as found from its rotation.
    /// </summary>
    private int[][] BarPic;
    private int mGetCoin;
    /// <summary>
    /// Count of reels stopped in this spin, 1 to 3, used to pick the stop sound; DoReset sets it
    /// back to 0.
    /// </summary>
    private byte mStopCount;
    private byte mCount;
    private byte mCount2;
    private byte mCount3;
    /// <summary>
    /// Displayed big and small bonus totals; the newer server values wait in mBBNowCount and
    /// mSBNowCount until UpdateBonusCount copies them here.
    /// </summary>
    private ushort mBBCount;
    private ushort mSBCount;
    /// <summary>
    /// Credits per spin: 3 in normal play, 1 in the JaCin modes as set by DoChangeMode, and 3 again
    /// after BonusOver; each bonus spin also subtracts it from BonusMoney.
    /// </summary>
    private byte mBetMultiple = 3;
    /// <summary>
    /// Bonus progress values read from the stop result or from DoInto and passed to the count
    /// widgets through DoChangeMode.
    /// </summary>
    private byte mBBBonusCount;
    private byte mRegBonusCount;
    private byte mRegBonusNum;
    /// <summary>
    /// Random choice 0-2 from SetBonusPicKind that GetBB and GetRB turn into RED7, ISLAND or LION.
    /// </summary>
    private byte mBonusPicKind;
    /// <summary>
    /// Set once Rcv_Stopdown has stored the outcome; CheckCanStopdown refuses stop presses before
    /// that, so every reel stops on a known symbol.
    /// </summary>
    private bool mIsGetStopDowm;
    /// <summary>
    /// Makes Send_SupplyStopdown spin and request the result only once per startup; DoStartup
    /// clears it for the next spin.
    /// </summary>
    private bool mIsSetStopDown;
    /// <summary>
    /// Flag from the server passed to the machine's SetFishObj; when set, Balancing also plays the
    /// bonus-get sound after the payout.
    /// </summary>
    private bool mBonusLight;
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
    /// Set by SetPlaySound on a bonus prize; the next DoChangeMode into a bonus mode then skips
    /// starting that mode's music once and clears the flag.
    /// </summary>
    private bool mISBonusPlay;
    private TAudio mAud_Bonus;
    private TAudio mAud_JcianBonus;
    private TAudio mAud_Jcian_Final;
    /// <summary>
    /// Becomes true only after Load_Audio has loaded all four audio groups in order.
    /// </summary>
    private bool mIsInitFinish;
    /// <summary>
    /// Coin total carried by the stop result; Balancing copies it into Coin after the win
    /// animation, so the shown balance changes together with the payout.
    /// </summary>
    private int mNowCoin;
    /// <summary>
    /// Seconds left before DoButton accepts input again; set to 0.5 after a startup press and
    /// counted down every frame in Update.
    /// </summary>
    private float mBetDelayTime;
    public bool mIsRevesel;
    private byte mLottoryKind;
    private GameObject mMat_Bar;
    /// <summary>
    /// Latest bonus totals from the server, held back until UpdateBonusCount shows them, which
    /// happens on entering a bonus, on DoInto and on Rcv_UpdataSlotData.
    /// </summary>
    private ushort mBBNowCount;
    private ushort mSBNowCount;
    /// <summary>
    /// 1 while in a big bonus and 2 while in a JaCin bonus, as DoChangeMode assigns it.
    /// </summary>
    private byte mBonusKind;
    /// <summary>
    /// Prize kind and game mode values that FakerStopDown uses in place of a server result.
    /// </summary>
    public int mDebugPrizeKind = 5;
    public byte mDebugMode = 1;
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    /// <summary>
    /// Set to the Cycle count when a bonus starts from normal play and reset to 0 by DoRecord.
    /// </summary>
    private int mTransferTime;

    //----------------------------------------------
    // 屬性相關
    //----------------------------------------------

    public TUI_IslandSlot UI
    {
        // Casts the base mUI to the Island-specific UI so its named widgets can be reached.
        get { return this.GetUI(); }
    }

    public TIslandSlotAutoStop SlotAutoStopInfo
    {
        // Setting it replaces the limits and zeroes BonusTime, CycleTime and CoinTime through
        // SetSlotAutoStop, so a new configuration starts counting from zero.
        get { return this.GetSlotAutoStop(); }
        set { this.SetSlotAutoStop(value); }
    }

    public OUIIslandBar FBarI
    {
        get { return this.mFBarI; }
    }

    public OUIIslandBar FBarII
    {
        get { return this.mFBarII; }
    }

    public OUIIslandBar FBarIII
    {
        get { return this.mFBarIII; }
    }

    public OUIIslandMachine Machine
    {
        get { return this.mMachine; }
    }

    public eIslandGameKind NowMode
    {
        get { return this.mNowMode; }
        set { this.mNowMode = value; }
    }

    public eIslandGameKind GameMode
    {
        get { return this.mGameMode; }
        set { this.mGameMode = value; }
    }

    /// <summary>
    /// These read straight from mOpenData, so they describe the current spin's server outcome and
    /// return to NONE or 0 after DoReset.
    /// </summary>
    public eIslandPrize Prize
    {
        get { return this.mOpenData.Prize; }
    }

    public eIslandPic Pic
    {
        get { return this.mOpenData.Pic; }
    }

    public eIslandStatus Status
    {
        get { return this.mStatus; }
        set { this.mStatus = value; }
    }

    public Int32 Line
    {
        get { return this.mOpenData.Line; }
    }

    public Int32 Order
    {
        get { return this.mOpenData.Order; }
    }

    public Int32 BetCredit
    {
        get { return this.mBetCredit; }
        // The setter routes through SetBetCredit, which writes the value to the Credit widget when
        // it exists.
        set { this.SetBetCredit(value); }
    }

    public int GetCoin
    {
        get { return this.mGetCoin; }
        // The setter routes through SetGetCoin, which writes the win amount to the Hit widget when
        // it exists.
        set { this.SetGetCoin(value); }
    }

    public int TransferTime { get { return this.mTransferTime; } set { this.mTransferTime = value; } }

    public Byte StopCount
    {
        get { return this.mStopCount; }
    }

    public byte BetMultiple
    {
        get { return this.mBetMultiple; }
        set { this.mBetMultiple = value; }
    }

    public byte Rate
    {
        get { return this.mOpenData.Rate; }
    }

    public byte RegBonusNum
    {
        get { return this.mRegBonusNum; }
        set { this.mRegBonusNum = value; }
    }

    public byte BonusKind { get { return this.mBonusKind; } set { this.mBonusKind = value; } }

    public byte BonusPicKind { get { return this.mBonusPicKind; } set { this.mBonusPicKind = value; } }

    public ushort SB
    {
        get { return this.mSBCount; }
        // The setters store the total and refresh the matching UI counter in one step, via
        // SetSBCount and SetBBCount.
        set { this.SetSBCount(value); }
    }

    public ushort BB
    {
        get { return this.mBBCount; }
        set { this.SetBBCount(value); }
    }

    public byte BBBonusCount
    {
        get { return this.mBBBonusCount; }
        set { this.mBBBonusCount = value; }
    }

    public byte RegBonusCount { get { return this.mRegBonusCount; } set { this.mRegBonusCount = value; } }

    public bool IsGetStopDowm
    {
        get { return this.mIsGetStopDowm; }
        set { this.mIsGetStopDowm = value; }
    }

    public bool IsSetStopDown
    {
        get { return this.mIsSetStopDown; }
        set { this.mIsSetStopDown = value; }
    }

    public bool IsInitFinish { get { return this.mIsInitFinish; } set { this.mIsInitFinish = value; } }

    public int NowCoin
    {
        get { return this.mNowCoin; }
        set { this.mNowCoin = value; }
    }



    /// <summary>
    /// The setters store the byte and update the UI widget of the same name, if that widget exists.
    /// </summary>
    public Byte Count { get { return this.mCount; } set { this.SetCount(value); } }

    public Byte Count2 { get { return this.mCount2; } set { this.SetCount2(value); } }

    public Byte Count3 { get { return this.mCount3; } set { this.SetCount3(value); } }

    //----------------------------------------------
    // 方法區
    //----------------------------------------------
    protected override void Awake()
    {
        base.Awake();
        // Fixed local placement, rotation and scale of the machine model under its parent.
        transform.localPosition = new Vector3(105, -175, 200);
        transform.localEulerAngles = new Vector3(0, -180, 0);
        transform.localScale = new Vector3(55.8f, 55.8f, 55.8f);
        // The UI has to be fetched first, since every audio lookup below searches its children by
        // path.
        this.mUI = GameInfo.UIMgr.GetUI(eUI.IslandSlot);
        this.SlotAutoStopInfo = new TIslandSlotAutoStop();
        // Each audio node is registered with the audio manager here; its clip, loop and
        // playOnAwake settings are filled in later by LoadAllAudio.
        mAud_BarStartUp = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_BarStartUp"), eAudio.Sound);
        mAud_BarBet = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_BarBet"), eAudio.Sound);
        mAud_BarStop = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_BarStop"), eAudio.Sound);
        mAud_Prize = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_Prize"), eAudio.Sound);
        mAud_Replay = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_Replay"), eAudio.Sound);
        mAud_Bell = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_Bell"), eAudio.Sound);
        mAud_7_2 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/7_2"), eAudio.Sound);
        mAud_7_3 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/7_3"), eAudio.Sound);
        mAud_ArtWord = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_ArtWord"), eAudio.Sound);
        mAud_BonusReady = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_BonusReady"), eAudio.Sound);
        mAud_BonusGet = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_BonusGet"), eAudio.Sound);
        mAud_Fly = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_Fly"), eAudio.Sound);

        // The three bonus tracks are registered as music rather than sound; LoadAllAudio makes all
        // three loop.
        mAud_Bonus = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_Bonus"), eAudio.Music);
        mAud_JcianBonus = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_JcainBonus"), eAudio.Music);
        mAud_Jcian_Final = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_IslandSlot/InfoContainer/Audios/Aud_Jacin_Final"), eAudio.Music);

        // Init starts the reel and audio loaders; IsAuto is set afterwards through SetIsAuto,
        // which tolerates reels that are not created yet.
        this.Init();
        IsAuto = false;

    }

    protected override void Update()
    {
        base.Update();
        // Counts the input delay down; it may go below zero, which DoButton treats as ready.
        mBetDelayTime -= Time.deltaTime;
    }

    #region Function

    private void UpdateBonusCount()
    {
        // Publishes the pending totals to the BB and SB counters, whose setters also refresh the
        // UI.
        this.BB = this.mBBNowCount;
        this.SB = this.mSBNowCount;
    }

    protected override void Init()
    {
        // The reels are created only after the bar material bundle loads, so FBarI to FBarIII are
        // null until this coroutine completes.
        GameInfo.CoroutineMgr.StartCoroutine(SetSlotBar());
        // The machine component is created on the same GameObject and given a back reference;
        // status light 2 is the same light DoReset sets after every spin.
        this.mMachine = this.transform.gameObject.AddComponent<OUIIslandMachine>();
        this.mMachine.Slot = this;
        this.mMachine.SetStatusLight(2);

        this.mOpenData = new rIslandRand();
        // Hides both count widgets until a bonus mode shows them; the N_COUNT1 symbol gets its
        // position and sprite once here.
        mCountObj = mUI.FindChild("Panel_IslandSlot/UI/N_COUNT").gameObject;
        mCountObj.transform.Find("01").gameObject.SetActive(false);
        mCountObj.SetActive(false);
        mCount1Obj = mUI.FindChild("Panel_IslandSlot/UI/N_COUNT1").gameObject;
        GameObject mSign = mCount1Obj.transform.Find("N_SYMBOL").gameObject;
        mSign.transform.localPosition = new Vector3(22f, 0, 0);
        mSign.transform.Find("01").GetComponent<UISprite>().spriteName = "UIIL_N11";
        mSign.transform.Find("01").transform.localPosition = Vector3.zero;
        mCount1Obj.SetActive(false);
        // Audio clips load in the background; IsInitFinish turns true when they are done.
        StartCoroutine(Load_Audio());
        // BaseBet is the least Coin that CheckCanBet accepts and the amount added to CoinIn on
        // each spin.
        BaseBet = 3;
    }

    private IEnumerator SetSlotBar()
    {
        // Waits for the material first so each reel receives a valid TotalMat_Bar reference.
        yield return GameInfo.CoroutineMgr.StartCoroutine(LoadMatBar());

        // Each reel gets its ID 1-3, which GetBar and DoStopdown use to find it, plus the slot's
        // speed and a back reference to this slot.
        this.mFBarI = this.transform.Find("Bar1").gameObject.AddComponent<OUIIslandBar>();
        this.mFBarI.BarID = 1;
        this.mFBarI.Speed = this.Speed;
        this.mFBarI.Slot = this;
        this.mFBarI.TotalMat_Bar = mMat_Bar;

        this.mFBarII = this.transform.Find("Bar2").gameObject.AddComponent<OUIIslandBar>();
        this.mFBarII.BarID = 2;
        this.mFBarII.Speed = this.Speed;
        this.mFBarII.Slot = this;
        this.mFBarII.TotalMat_Bar = mMat_Bar;

        this.mFBarIII = this.transform.Find("Bar3").gameObject.AddComponent<OUIIslandBar>();
        this.mFBarIII.BarID = 3;
        this.mFBarIII.Speed = this.Speed;
        this.mFBarIII.Slot = this;
        this.mFBarIII.TotalMat_Bar = mMat_Bar;
   
    }

    private IEnumerator LoadMatBar()
    {
        TResObject vObject = new TResObject();
        string vPath = String.Empty;


        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/IslandSlot/Mats/";

        // Loads the Mat_Bar bundle; if no GameObject comes back, mMat_Bar stays null and nothing
        // is added to the UI bones.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_Bar", vObject, false, true));

        this.mMat_Bar = vObject.Obj as GameObject;
        if (this.mMat_Bar != null)
        {
            this.mUI.AddToBone(this.mMat_Bar, "", eBone.Common);
        }
        // The resource holder is disposed once the GameObject reference has been taken from it.
        vObject.Dispose();
    }

    void OnDestroy()
    {
        // Releases the registered audio entries and drops the widget and list references when the
        // component is destroyed.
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
    }

    #endregion

    #region 發送相關

    protected override void Send_Quit()
    {
        // Each send returns early when the role is not logged in; the two message numbers are
        // passed to the network manager as given.
        if (!GameInfo.RoleMgr.IsLogin) return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage(43, 4, vMsg);
    }

    protected override void Send_Keep()
    {
        if (!GameInfo.RoleMgr.IsLogin) return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage(43, 9, vMsg);
    }

    protected override void Send_Info()
    {
        if (!GameInfo.RoleMgr.IsLogin) return;
        // Opens the slot data panel locally instead of sending a network message, with
        // Button_SlotDataInfo_Close as its close handler.
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(124, Button_SlotDataInfo_Close, ""));
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin) return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        // The only payload is the int limit passed in.
        vMsg.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage(43, 7, vMsg);
    }

    protected override void Send_Startup()
    {
        if (!GameInfo.RoleMgr.IsLogin) return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage(43, 5, vMsg);
    }

    protected override void Send_Stopdown(Object vValue = null)
    {
        // vValue is not written into the message, so the request carries no payload.
        if (!GameInfo.RoleMgr.IsLogin) return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage(43, 6, vMsg);
    }
    
    public override void Send_SupplyStopdown()
    {
        // Spins the reels locally and asks for the result without waiting for a startup reply; the
        // IsSetStopDown guard keeps it to once per spin.
        if (this.IsSetStopDown) return;
        this.IsGetStopDowm = false;

        this.FBarI.DoStartUp();
        this.FBarII.DoStartUp();
        this.FBarIII.DoStartUp();

        this.mMachine.PlayBetAnimation();
        DoPlaySound(eIslandSound.STARTSOUND);

        // Counts the spin toward the cycle auto-stop limit before the request goes out, as
        // Rcv_Startup does.
        DoAutoStopInfo(0);
        Send_Stopdown(null);

        this.IsSetStopDown = true;
    }

    #endregion

    #region 接收相關

    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        // The coin value is read before the status check, so a reply that arrives while status is
        // not BET is consumed and then dropped.
        Int32 iCoin = vMsg.ReadInt();

        if (!CheckCanStartup()) return;

        // Clears the flag so no reel can be stopped until Rcv_Stopdown delivers the outcome.
        this.IsGetStopDowm = false;

        this.FBarI.DoStartUp();
        this.FBarII.DoStartUp();
        this.FBarIII.DoStartUp();
        this.mMachine.PlayBetAnimation();
        DoPlaySound(eIslandSound.STARTSOUND);
        // Cycle counts only normal spins while TotalCycle counts every spin; during a bonus the
        // spin cost comes off BonusMoney, for example 15 - 1 = 14 on a first JaCin spin.
        if (!IsBonus)
            Cycle += 1;
        TotalCycle += 1;
        this.Coin = iCoin;
        if (IsBonus)
            BonusMoney -= this.mBetMultiple;
        // CoinIn grows by BaseBet, 3, per spin, even in bonus modes where BetMultiple is 1.
        CoinIn += BaseBet;
        DoAutoStopInfo(0);
        // The stop result is requested at once; the reels keep spinning until presses in STARTUP
        // and the STOPDOWN steps halt them.
        Send_Stopdown(null);
    }

    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        Int32 iMoney = 0;
        // Fields are read in the server's order: coin, game mode, prize kind, prize rate, two
        // flags, then a block whose content depends on the mode.
        iMoney = vMsg.ReadInt();

        byte iGameMode = vMsg.ReadByte();
        byte iPrizeKind = vMsg.ReadByte();
        byte iPrizeRate = vMsg.ReadByte();
        // The announced mode is stored only in mGameMode; mNowMode keeps this spin's mode until
        // Balancing has finished with it.
        mGameMode = (eIslandGameKind)iGameMode;

        mBonusLight = vMsg.ReadBool();
        bool iOneHint = vMsg.ReadBool();

        mMachine.SetFishObj(mBonusLight);
        if (iOneHint) GameInfo.CoroutineMgr.StartCoroutine(mMachine.SetOneGHint());

        // Big bonus modes carry three count bytes and two totals, JaCin carries one count and two
        // totals with RegBonusNum fixed at 1, and other modes carry neither.
        if (iGameMode == (byte)eIslandGameKind.FGMKind_BigBonus || iGameMode == (byte)eIslandGameKind.FGMKind_BigBonusJC)
        {
            this.BBBonusCount = vMsg.ReadByte();
            this.RegBonusNum = vMsg.ReadByte();
            this.RegBonusCount = vMsg.ReadByte();
            this.mBBNowCount = vMsg.ReadUShort();
            // Totals are held in the pending fields and reach the display only through
            // UpdateBonusCount.
            this.mSBNowCount = vMsg.ReadUShort();
        }

        if (iGameMode == (byte)eIslandGameKind.FGMKind_JaCinBonus)
        {
            this.RegBonusCount = vMsg.ReadByte();
            this.RegBonusNum = 1;
            this.mBBNowCount = vMsg.ReadUShort();
            this.mSBNowCount = vMsg.ReadUShort();
        }

        this.mMachine.SetStatusLight(0);
        // The new coin total is held back; Balancing applies it after the win animation.
        this.NowCoin = iMoney;
        // Fills mOpenData with prize, symbol, rate, stop line and order before the flag below
        // allows the reels to stop.
        DoOpenLottery(new rIslandPrizeData(iPrizeKind, iPrizeRate));
        // STARTUP makes DoButton turn the next press into a stop request.
        this.mStatus = eIslandStatus.STARTUP;
        this.IsGetStopDowm = true;

        if(!IsPlayedGame)
        {
            IsPlayedGame = true;
        }
    }

    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        // The result byte selects the outcome: 0 applies the coin and re-enables auto if it was
        // pending, 1 prompts to open the shop, 99 shows a message, any other value is only logged.
        int iResult = (int)vMsg.ReadByte();
        int iCoin = vMsg.ReadInt();

        switch (iResult)
        {
            case 0:
                this.Coin = iCoin;
                this.IsOpenAuto = true;
                if (IsPreAuto) IsAuto = true;
                break;
            case 1:
                {
                    String vText = ShopIntroduction + Const_Common.GetDataString(60061);
                    GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", vText,
                        Const_Common.GetDataString(65111), Button_OpenShop, true));
                }
                break;
            case 99:
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292)));
                break;
            default:
                GameInfo.DebugMgr.AddMsg("Rcv_ChangeCoin " + iResult);
                break;
        }
    }

    public override void Rcv_UseItem() { }

    private IEnumerator Balancing(byte vGetCoin, eIslandPrize vPrize, eIslandGameKind vMode)
    {
        // The flashed symbol comes from the prize computed from the reels, while the payout
        // vGetCoin is the server rate from mOpenData passed in by DoBalance.
        eIslandPic vPic = GetPic(vPrize);

        GetCoin = vGetCoin;
        // Coin is updated only after the flashing coroutine has finished.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPrize, vPic));
        Coin = NowCoin;

        CoinOut += vGetCoin;
        // Wins during a bonus add to the bonus tally that BonusOver later shows.
        if (IsBonus)
            BonusMoney += vGetCoin;

        if (this.mBonusLight) DoPlaySound(eIslandSound.BONUSGET);
        // Has to run before NowMode is overwritten below, because DoChangeMode compares NowMode
        // with GameMode to detect a mode change.
        DoChangeMode(this.GameMode, this.BBBonusCount, this.RegBonusNum, this.RegBonusCount);

        this.mMachine.SetBonusCountLight(this.RegBonusNum);

        // A bonus ends when this spin was in a bonus mode and the next one is not; the summary
        // coroutine is awaited before the reset.
        if (CheckIsBonusOver()) yield return GameInfo.CoroutineMgr.StartCoroutine(BonusOver());
        // Every Const_Island.MAX_CLEAR total spins, unused assets are released.
        if (TotalCycle % Const_Island.MAX_CLEAR == 0) Resources.UnloadUnusedAssets();
        this.NowMode = this.GameMode;
        // Returns status to NONE so the next DoButton press bets again.
        DoReset();
    }

    private IEnumerator BonusOver()
    {
        // DoRecord ignores its argument; it zeroes TransferTime and Cycle for the next bonus.
        DoRecord(BonusMoney);
        this.UI.BonusMoneyTitle.gameObject.SetActive(true);
        this.UI.BonusMoney.gameObject.SetActive(true);
        // NumJumper receives the tally before BonusMoney is zeroed on the next line.
        this.UI.BonusMoney.NumJumper(0, BonusMoney, 2);
        BonusMoney = 0;
        this.mMachine.SetBonusCountLight(0);
        DoEffect("Effect_Coin", 3f);
        mAud_ArtWord.Play();
        // Bet size returns to 3 for normal play.
        this.BetMultiple = 3;

        // The summary stays on screen six seconds, then both widgets are hidden.
        yield return new WaitForSeconds(6f);

        this.UI.BonusMoneyTitle.gameObject.SetActive(false);
        this.UI.BonusMoney.gameObject.SetActive(false);
    }

    public override Boolean CheckCanAutoRun()
    {
        // Auto-run requires the network status byte to equal 1, auto to be on and no quit pending.
        if ((Byte)GameInfo.NetMgr.Status != 1) return false;
        if (!this.IsAuto) return false;
        if (IsReadyQuit) return false;

        return true;
    }

    public override Boolean CheckCanBet()
    {
        if ((Byte)GameInfo.NetMgr.Status != 1) return false;
        // A bet is only taken from NONE and only when Coin covers BaseBet.
        if (this.mStatus != eIslandStatus.NONE) return false;
        if (this.Coin < this.BaseBet) return false;

        return true;
    }

    public override Boolean CheckCanStartup()
    {
        if (IsReadyQuit) return false;
        // Startup requires a placed bet and all three reels at rest.
        if (this.mStatus != eIslandStatus.BET) return false;
        if (this.FBarI.IsStart) return false;
        if (this.FBarII.IsStart) return false;
        if (this.FBarIII.IsStart) return false;
        return true;
    }

    public override Boolean CheckCanStopdown()
    {
        if (IsReadyQuit) return false;
        // Stopping requires the server outcome to be present and at least one reel still spinning.
        if (!this.IsGetStopDowm) return false;
        if (this.FBarI.IsStart) return true;
        if (this.FBarII.IsStart) return true;
        if (this.FBarIII.IsStart) return true;
        return false;
    }

    public override Boolean CheckCanBalance()
    {
        if ((Byte)GameInfo.NetMgr.Status != 1) return false;
        // Balance waits for the third stop step and for every reel to report IsFix.
        if (this.mStatus != eIslandStatus.STOPDOWN3) return false;
        if (!this.FBarI.IsFix) return false;
        if (!this.FBarII.IsFix) return false;
        if (!this.FBarIII.IsFix) return false;

        return true;
    }

    public override Boolean CheckCanChangeCoin()
    {
        return true;
    }

    public override Boolean CheckIsBonus(Object vValue1 = null, Object vValue2 = null)
    {

        // vValue1 has to be a boxed eIslandGameKind; null counts as FGMKind_None and gives false.
        eIslandGameKind iMode = eIslandGameKind.FGMKind_None;
        if (vValue1 != null) iMode = (eIslandGameKind)vValue1;
        if (iMode == eIslandGameKind.FGMKind_BigBonus) return true;
        if (iMode == eIslandGameKind.FGMKind_BigBonusJC) return true;
        if (iMode == eIslandGameKind.FGMKind_JaCinBonus) return true;
        return false;
    }

    public override Boolean CheckIsBonusOver(Object vValue = null)
    {
        // True only on the change from a bonus mode in NowMode to a non-bonus mode in GameMode.
        Boolean iNowIsBouns = CheckIsBonus(this.mNowMode);
        Boolean iNextIsBouns = CheckIsBonus(this.mGameMode);
        if (iNowIsBouns && !iNextIsBouns) return true;

        return false;
    }


    private Boolean CheckBIGLINE(eIslandPic[] vPrizePic, Byte vKind)
    {
        eIslandPic vPic1 = eIslandPic.NONE;
        eIslandPic vPic2 = eIslandPic.NONE;
        eIslandPic vPic3 = eIslandPic.NONE;

        for (int i = 1; i < 6; i++)
        {
            vPic1 = vPrizePic[Const_Island.ISLANDLINE[i, 1]];
            vPic2 = vPrizePic[Const_Island.ISLANDLINE[i, 2]];
            vPic3 = vPrizePic[Const_Island.ISLANDLINE[i, 3]];

            if (vKind == 0)
            {
                if (vPic1 == eIslandPic.RED7 && vPic2 == eIslandPic.RED7 && vPic3 == eIslandPic.RED7) return true;
            }
            else if (vKind == 1)
            {
                if (vPic1 == eIslandPic.ISLAND && vPic2 == eIslandPic.ISLAND && vPic3 == eIslandPic.ISLAND) return true;
            }
            else
            {
                if (vPic1 == eIslandPic.LION && vPic2 == eIslandPic.LION && vPic3 == eIslandPic.RED7) return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Kind 0 matches RED7 RED7 ISLAND, kind 1 ISLAND ISLAND RED7 and kind 2 LION LION ISLAND;
    /// GetPrize reports any of them as REGUBONUS.
    /// </summary>
    private Boolean CheckISLANDLINE(eIslandPic[] vPrizePic, Byte vKind)
    {
        eIslandPic vPic1 = eIslandPic.NONE;
        eIslandPic vPic2 = eIslandPic.NONE;
        eIslandPic vPic3 = eIslandPic.NONE;

        for (int i = 1; i < 6; i++)
        {
            vPic1 = vPrizePic[Const_Island.ISLANDLINE[i, 1]];
            vPic2 = vPrizePic[Const_Island.ISLANDLINE[i, 2]];
            vPic3 = vPrizePic[Const_Island.ISLANDLINE[i, 3]];

            if (vKind == 0)
            {
                if (vPic1 == eIslandPic.RED7 && vPic2 == eIslandPic.RED7 && vPic3 == eIslandPic.ISLAND) return true;
            }
            else if (vKind == 1)
            {
                if (vPic1 == eIslandPic.ISLAND && vPic2 == eIslandPic.ISLAND && vPic3 == eIslandPic.RED7) return true;
            }
            else
            {
                if (vPic1 == eIslandPic.LION && vPic2 == eIslandPic.LION && vPic3 == eIslandPic.ISLAND) return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches three ISLAND symbols on any of the five lines.
    /// </summary>
    private Boolean CheckReguBonusLINE(eIslandPic[] vPrizePic)
    {
        eIslandPic vPic1 = eIslandPic.NONE;
        eIslandPic vPic2 = eIslandPic.NONE;
        eIslandPic vPic3 = eIslandPic.NONE;

        for (int i = 1; i < 6; i++)
        {
            vPic1 = vPrizePic[Const_Island.ISLANDLINE[i, 1]];
            vPic2 = vPrizePic[Const_Island.ISLANDLINE[i, 2]];
            vPic3 = vPrizePic[Const_Island.ISLANDLINE[i, 3]];

            if (vPic1 == eIslandPic.ISLAND && vPic2 == eIslandPic.ISLAND && vPic3 == eIslandPic.ISLAND) return true;
        }
        return false;
    }

    /// <summary>
    /// Matches three REPLAY symbols on any of the five lines.
    /// </summary>
    private Boolean CheckReplayLine(eIslandPic[] vPrizePic)
    {
        eIslandPic vPic1 = eIslandPic.NONE;
        eIslandPic vPic2 = eIslandPic.NONE;
        eIslandPic vPic3 = eIslandPic.NONE;

        for (int i = 1; i < 6; i++)
        {
            vPic1 = vPrizePic[Const_Island.ISLANDLINE[i, 1]];
            vPic2 = vPrizePic[Const_Island.ISLANDLINE[i, 2]];
            vPic3 = vPrizePic[Const_Island.ISLANDLINE[i, 3]];
            if (vPic1 == eIslandPic.REPLAY && vPic2 == eIslandPic.REPLAY && vPic3 == eIslandPic.REPLAY) return true;
        }
        return false;
    }

    /// <summary>
    /// Matches three MELON symbols on any of the five lines.
    /// </summary>
    private Boolean CheckMelonLine(eIslandPic[] vPrizePic)
    {
        eIslandPic vPic1 = eIslandPic.NONE;
        eIslandPic vPic2 = eIslandPic.NONE;
        eIslandPic vPic3 = eIslandPic.NONE;

        for (int i = 1; i < 6; i++)
        {
            vPic1 = vPrizePic[Const_Island.ISLANDLINE[i, 1]];
            vPic2 = vPrizePic[Const_Island.ISLANDLINE[i, 2]];
            vPic3 = vPrizePic[Const_Island.ISLANDLINE[i, 3]];
            if (vPic1 == eIslandPic.MELON && vPic2 == eIslandPic.MELON && vPic3 == eIslandPic.MELON) return true;
        }
        return false;
    }

    /// <summary>
    /// Matches three BELL symbols on any of the five lines.
    /// </summary>
    private Boolean CheckBellLine(eIslandPic[] vPrizePic)
    {
        eIslandPic vPic1 = eIslandPic.NONE;
        eIslandPic vPic2 = eIslandPic.NONE;
        eIslandPic vPic3 = eIslandPic.NONE;

        for (int i = 1; i < 6; i++)
        {
            vPic1 = vPrizePic[Const_Island.ISLANDLINE[i, 1]];
            vPic2 = vPrizePic[Const_Island.ISLANDLINE[i, 2]];
            vPic3 = vPrizePic[Const_Island.ISLANDLINE[i, 3]];
            if (vPic1 == eIslandPic.BELL && vPic2 == eIslandPic.BELL && vPic3 == eIslandPic.BELL) return true;
        }
        return false;
    }

    /// <summary>
    /// A cherry counts in the first reel's cells 1 or 3 of the grid, with no line check.
    /// </summary>
    private Boolean CheckCherry(eIslandPic[] vPrizePic)
    {
        eIslandPic vPic1 = vPrizePic[1];
        eIslandPic vPic2 = vPrizePic[3];
        if (vPic1 == eIslandPic.CHERRY) return true;
        if (vPic2 == eIslandPic.CHERRY) return true;
        return false;
    }

    /// <summary>
    /// Each enabled limit stops auto-run once its counter reaches the target; with a cycle target
    /// of 50, CycleTime is 50 after the 50th startup, so the 51st DoBet opens the stop dialog.
    /// </summary>
    public Boolean CheckStopAutoRun()
    {
        if (!this.IsAuto) return false;
        if (this.mSlotAutoStop == null) return false;

        if (this.mSlotAutoStop.Bonuslimit)
        {
            if (this.mSlotAutoStop.BonusTime <= this.BonusTime) return true;
        }

        if (this.mSlotAutoStop.Cyclelimit)
        {
            if (this.mSlotAutoStop.CycleTime <= this.CycleTime) return true;
        }

        if (this.mSlotAutoStop.Lottory)
        {
            if (this.mSlotAutoStop.LottoryGet) return true;
        }
        return false;
    }

    public void CheckBarFlash(eIslandPrize vPrize, eIslandPic vCheckPic)
    {
        int iPrizeBarIndex = 0;
        int iPrePicIndex = 0;
        int iNextPicIndex = 0;
        int iHaveCount = 0;

        Vector3 iEulerAnlge = Vector3.zero;
        this.BarPic = new int[mMaxBarCount][];
        eIslandPic[][] iAngle = new eIslandPic[mMaxBarCount][];

        // For each reel, finds the strip entry whose angle lies within 1 unit of the reel's Euler
        // angles, since the distance is truncated to int, and records its neighbours.
        for (int i = 1; i < 4; i++)
        {
            if (i == 1) iEulerAnlge = this.FBarI.transform.localEulerAngles;
            else if (i == 2) iEulerAnlge = this.FBarII.transform.localEulerAngles;
            else if (i == 3) iEulerAnlge = this.FBarIII.transform.localEulerAngles;
            for (int j = 1; j < Const_Island.MAX_BARPIC + 1; j++)
            {
                if ((int)Vector3.Distance(iEulerAnlge, Const_Island.ISLANDBARLIST[i, j].Angle) == 0)
                {
                    iPrizeBarIndex = j;
                    // Neighbours wrap at the strip ends: a stop at 1 gives [21, 1, 2], a stop at
                    // 21 gives [20, 21, 1].
                    if (iPrizeBarIndex == 1) iPrePicIndex = 21;
                    else iPrePicIndex = iPrizeBarIndex - 1;

                    if (iPrizeBarIndex == 21) iNextPicIndex = 1;
                    else iNextPicIndex = iPrizeBarIndex + 1;

                    this.BarPic[i - 1] = new int[3];
                    this.BarPic[i - 1][0] = iPrePicIndex;
                    this.BarPic[i - 1][1] = iPrizeBarIndex;
                    this.BarPic[i - 1][2] = iNextPicIndex;
                }
            }
        }
        // Turns strip indexes into symbols, giving each reel its three visible symbols in the same
        // order as BarPic.
        for (int j = 0; j < mMaxBarCount; j++)
        {
            iAngle[j] = new eIslandPic[3];
            iAngle[j][0] = Const_Island.ISLANDBARLIST[j + 1, this.BarPic[j][0]].Kind;
            iAngle[j][1] = Const_Island.ISLANDBARLIST[j + 1, this.BarPic[j][1]].Kind;
            iAngle[j][2] = Const_Island.ISLANDBARLIST[j + 1, this.BarPic[j][2]].Kind;
        }

        // REGUBONUS uses CheckPic kind 1, BIGBONUS kind 2, and every other prize the
        // three-of-a-kind kind 0.
        if (vPrize == eIslandPrize.REGUBONUS)
        {
            mPrizeIndex = CheckPic(iAngle[0], iAngle[1], iAngle[2], 1);
        }
        else if (vPrize == eIslandPrize.BIGBONUS)
        {
            mPrizeIndex = CheckPic(iAngle[0], iAngle[1], iAngle[2], 2);
        }
        else
        {
            mPrizeIndex = CheckPic(iAngle[0], iAngle[1], iAngle[2]);
        }
        // A zero line index is only logged; the lookup below still runs with it.
        if (mPrizeIndex == 0)
        {
            GameInfo.DebugMgr.AddMsg("PrizeIndex Error");
        }

        // Line cells are grid numbers 1-9; subtracting 0, 3 and 6 turns them into each reel's row
        // 1-3, so a line with cells 3, 5 and 7 gives FlashBar [3, 2, 1].
        int iBarOneNum = Const_Island.ISLANDLINE[mPrizeIndex, 1];
        int iBarTwoNum = Const_Island.ISLANDLINE[mPrizeIndex, 2];
        int iBarThreeNum = Const_Island.ISLANDLINE[mPrizeIndex, 3];

        this.FlashBar = new int[3];
        this.FlashBar[0] = iBarOneNum;
        this.FlashBar[1] = iBarTwoNum - 3;
        this.FlashBar[2] = iBarThreeNum - 6;
    }

    public int CheckPic(eIslandPic[] vPic1, eIslandPic[] vPic2, eIslandPic[] vPic3, byte vKind = 0)
    {
        const int iUBonusArrayLen = 10;
        // Same grid layout as GetPrize: cell 0 is unused, cells 1-3 are reel I, 4-6 reel II and
        // 7-9 reel III.
        eIslandPic[] vPic = new eIslandPic[iUBonusArrayLen];

        vPic[0] = eIslandPic.NONE;

        vPic[1] = vPic1[0];
        vPic[2] = vPic1[1];
        vPic[3] = vPic1[2];
        vPic[4] = vPic2[0];
        vPic[5] = vPic2[1];
        vPic[6] = vPic2[2];
        vPic[7] = vPic3[0];
        vPic[8] = vPic3[1];
        vPic[9] = vPic3[2];

        eIslandPic vPattern1 = eIslandPic.NONE;
        eIslandPic vPattern2 = eIslandPic.NONE;
        eIslandPic vPattern3 = eIslandPic.NONE;

        // Kind 0 needs three of mPic on one line and returns the first such line.
        if (vKind == 0)
        {
            for (int iLine = 1; iLine < 6; iLine++)
            {
                vPattern1 = vPic[Const_Island.ISLANDLINE[iLine, 1]];
                vPattern2 = vPic[Const_Island.ISLANDLINE[iLine, 2]];
                vPattern3 = vPic[Const_Island.ISLANDLINE[iLine, 3]];

                if (vPattern1 == mPic && vPattern2 == mPic && vPattern3 == mPic) return iLine;
            }
        }
        else if (vKind == 2)
        {
            // Kind 2, big bonus: two of mPic then RED7 when mPic is RED7 or LION, otherwise
            // ISLAND, mirroring CheckBIGLINE.
            for (int iLine = 1; iLine < 6; iLine++)
            {
                vPattern1 = vPic[Const_Island.ISLANDLINE[iLine, 1]];
                vPattern2 = vPic[Const_Island.ISLANDLINE[iLine, 2]];
                vPattern3 = vPic[Const_Island.ISLANDLINE[iLine, 3]];

                if (vPattern1 == mPic && vPattern2 == mPic)
                {
                    if (mPic == eIslandPic.RED7 || mPic == eIslandPic.LION)
                    {
                        if (vPattern3 == eIslandPic.RED7) return iLine;
                    }
                    else if (vPattern3 == eIslandPic.ISLAND) return iLine;
                }
            }
        }
        else
        {
            // Kind 1, regular bonus: RED7 or LION pairs end in ISLAND, other pairs end in RED7,
            // mirroring CheckISLANDLINE.
            for (int iLine = 1; iLine < 6; iLine++)
            {
                vPattern1 = vPic[Const_Island.ISLANDLINE[iLine, 1]];
                vPattern2 = vPic[Const_Island.ISLANDLINE[iLine, 2]];
                vPattern3 = vPic[Const_Island.ISLANDLINE[iLine, 3]];

                if (vPattern1 == mPic && vPattern2 == mPic)
                {
                    if (mPic == eIslandPic.RED7 || mPic == eIslandPic.LION)
                    {
                        if (vPattern3 == eIslandPic.ISLAND) return iLine;
                    }
                    else if (vPattern3 == eIslandPic.RED7) return iLine;
                }
            }
        }

        return 0;
    }

    //----------------------------------------------
    // 遊戲相關-上下分
    //----------------------------------------------

    public override void DoInto(Object vValue = null)
    {
        // vValue has to be the entry ByteArrayBuffer; bet size, cycle counts, bonus totals, mode
        // and two flags are read in the server's order.
        ByteArrayBuffer vInfo = (ByteArrayBuffer)vValue;


        this.BetMultiple = vInfo.ReadByte();
        this.TotalCycle = vInfo.ReadInt();
        this.Cycle = vInfo.ReadInt();
        this.mBBNowCount = vInfo.ReadUShort();
        this.mSBNowCount = vInfo.ReadUShort();

        this.NowMode = (eIslandGameKind)vInfo.ReadByte();
        Debug.Log("DoInto-NowMode  " + NowMode);
        this.mBonusLight = vInfo.ReadBool();
        Boolean iOneHint = vInfo.ReadBool();

        // Mode values 3 and 4 carry three bonus bytes and 2 carries one, with RegBonusNum fixed at
        // 1, the same layout Rcv_Stopdown reads.
        if (NowMode == (eIslandGameKind)3 || NowMode == (eIslandGameKind)4)
        {
            this.BBBonusCount = vInfo.ReadByte();
            this.RegBonusNum = vInfo.ReadByte();
            this.RegBonusCount = vInfo.ReadByte();
        }
        else if (NowMode == (eIslandGameKind)2)
        {
            this.RegBonusCount = vInfo.ReadByte();
            this.RegBonusNum = 1;
        }

        this.mMachine.SetFishObj(mBonusLight);
        if (iOneHint) GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.SetOneGHint());
        // Shows counters and music for the restored mode; its change checks compare against
        // whatever GameMode holds at this point.
        DoChangeMode(this.NowMode, this.BBBonusCount, this.RegBonusNum, this.RegBonusCount);
        this.mMachine.SetBonusCountLight(this.RegBonusNum);
        // Coin starts at 0 here and is set by later messages.
        this.Coin = 0;

        UpdateBonusCount();
       
    }

    public override void DoReset()
    {
        // Clears the spin so status returns to NONE and every mOpenData field reads empty until
        // the next stop result.
        this.mStopCount = 0;

        this.BetCredit = 0;
        this.GetCoin = 0;
        this.mStatus = eIslandStatus.NONE;
        this.mOpenData.Line = 0;
        this.mOpenData.Order = 0;
        this.mOpenData.Pic = eIslandPic.NONE;
        this.mOpenData.Prize = eIslandPrize.NONE;
        this.mOpenData.Rate = 0;

        // Puts the machine back to its reset look with status light 2.
        this.mMachine.Reset();
        this.mMachine.SetStatusLight(2);
        
    }

    public override void DoOpenLottery(Object vValue = null)
    {
        // vValue has to be an rIslandPrizeData; mBonusPicKind is drawn before GetPic because bonus
        // prizes map through it to RED7, ISLAND or LION.
        rIslandPrizeData iData = (rIslandPrizeData)vValue;
        this.mOpenData.Prize = (eIslandPrize)iData.PrizeKind;
        mBonusPicKind = SetBonusPicKind();

        this.mOpenData.Pic = GetPic(iData.PrizeKind);
        this.mOpenData.Rate = iData.PrizeRate;
        this.mOpenData.Line = GetStopLine(iData.PrizeKind);
        this.mOpenData.Order = GetStopOrder();
    }

    private byte SetBonusPicKind()
    {
        byte PicKind = 0;
        // Range(0, 100) gives 0-99: 0-33 yield 1 (34 in 100), 34-66 yield 2 (33 in 100), and 67-99
        // keep 0 (33 in 100).
        int iNum = UnityEngine.Random.Range(0, 100);
        if (iNum >= 0 && iNum < 34) PicKind = 1;
        else if (iNum >= 34 && iNum < 67) PicKind = 2;
        return PicKind;
    }
    public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
    {
        // Reads total cycles and both bonus totals in that order and shows the totals at once.
        Int32 iCycleCnt = vMsg.ReadInt();
        UInt16 iBBCount = vMsg.ReadUShort();
        UInt16 iSBCount = vMsg.ReadUShort();

        TotalCycle = iCycleCnt;
        mBBNowCount = iBBCount;
        mSBNowCount = iSBCount;
        UpdateBonusCount();
    }
    //----------------------------------------
    // 統計相關
    //----------------------------------------

    public void DoAutoStopInfo(byte vKind = 0)
    {
        // Kind 1 counts a bonus entry and any other kind counts a spin; each counter moves only
        // while its limit is enabled.
        if (mSlotAutoStop == null) return;

        if (vKind == 1)
        {
            if (mSlotAutoStop.Bonuslimit) BonusTime += 1;
            return;
        }

        if (mSlotAutoStop.Cyclelimit) CycleTime += 1;
    }

    //----------------------------------------------
    // 遊戲相關
    //----------------------------------------------

    public override void DoRecord(Object vValue = null)
    {
        // Resets the per-bonus counters; vValue is not used.
        this.TransferTime = 0;
        this.Cycle = 0;
    }

    public override void DoBet(Object vValue = null)
    {
        // A refusal caused by too few coins also turns off auto and calls DoRate; other refusals
        // just return.
        if (!this.CheckCanBet())
        {
            if (this.Coin < this.BaseBet)
            {
                this.IsAuto = false;
                DoRate();
            }
            return;
        }

        // Auto-stop limits are checked before betting, so reaching one opens the dialog and leaves
        // status at NONE.
        if (this.CheckStopAutoRun())
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(124));
            return;
        }

        this.mStatus = eIslandStatus.BET;
        // Shows the bet size; the machine displays 1 in the JaCin modes and 3 otherwise.
        this.BetCredit = this.mBetMultiple;

        this.mMachine.SetStart();
        Debug.Log((byte)this.NowMode);
        if (this.NowMode == eIslandGameKind.FGMKind_JaCinBonus || this.NowMode == eIslandGameKind.FGMKind_BigBonusJC)
        {

            StartCoroutine(this.mMachine.SetBetNum(1));
        }
        else
        {

            StartCoroutine(this.mMachine.SetBetNum(3));
        }

        DoPlaySound(eIslandSound.BETSOUND);
    }

    private void DoPlaySound(eIslandSound vSound)
    {
    }

    public override void DoStartup()
    {
        // Clears IsSetStopDown so Send_SupplyStopdown can act once for this spin, then asks the
        // server to start.
        if (!this.CheckCanStartup()) return;
        this.IsSetStopDown = false;
        Send_Startup();
    }

    public override void DoStopdown(Object vValue = null)
    {
        // vValue has to be an rIslandStopdown; BarID 0 comes from auto-run or a general button and
        // selects the leftmost reel still spinning.
        rIslandStopdown iStop = (rIslandStopdown)vValue;
        if (!this.CheckCanStopdown()) return;

        this.mIsRevesel = true;
        this.mIsRevesel = false;
        if (!mIsRevesel)
        {
            if (iStop.BarID == 0)
            {
                if (mFBarI.IsStart)
                {
                    iStop.BarID = 1;
                }
                else if (mFBarII.IsStart)
                {
                    iStop.BarID = 2;
                }
                else if (mFBarIII.IsStart)
                {
                    iStop.BarID = 3;
                }
            }
        }
        else
        {
            if (iStop.BarID == 0)
            {
                if (mFBarII.IsStart)
                {
                    iStop.BarID = 2;
                }
                else if (mFBarIII.IsStart)
                {
                    iStop.BarID = 3;
                }
                else if (mFBarI.IsStart)
                {
                    iStop.BarID = 1;
                }
            }
        }

        // An unknown ID gives null and a reel already stopped is ignored, so status only advances
        // on a real stop.
        OUIIslandBar iBar = GetBar(iStop.BarID);

        if (iBar != null && iBar.IsStart)
        {
            // Moves STARTUP to STOPDOWN1 and onward while mStopCount goes 1, 2, 3 in step.
            this.mStatus++;
            mStopCount++;
            DoSetPlaySound(this.mStopCount);
            // The reel gets the target symbol and line that DoButton copied from mOpenData.
            iBar.DoStopDown(iStop.Pic, iStop.Line);
        }
    }

    private void DoSetPlaySound(byte vStopConut)
    {
        // For a big bonus, the second and third stops use the seven-stop sounds; every other stop
        // uses the plain one.
        if (Prize == eIslandPrize.BIGBONUS)
        {
            if (vStopConut == 2) DoPlaySound(eIslandSound.SEVENSTOP1);
            else if (vStopConut == 3) DoPlaySound(eIslandSound.SEVENSTOP2);
            else DoPlaySound(eIslandSound.STOPSOUND);
            return;
        }
        DoPlaySound(eIslandSound.STOPSOUND);
    }

    public override void DoBalance()
    {
        if (!this.CheckCanBalance()) return;
        // Status BALANCE blocks a second balance until DoReset runs.
        this.mStatus = eIslandStatus.BALANCE;
        rIslandBarPic vBar1;
        vBar1 = new rIslandBarPic();
        rIslandBarPic vBar2;
        vBar2 = new rIslandBarPic();
        rIslandBarPic vBar3;
        vBar3 = new rIslandBarPic();
        // Reads each reel's three visible symbols into the form GetPrize evaluates.
        vBar1 = this.FBarI.GetBarPic();
        vBar2 = this.FBarII.GetBarPic();
        vBar3 = this.FBarIII.GetBarPic();

        eIslandPrize vPrize = GetPrize(vBar1, vBar2, vBar3);
        Debug.Log("Balance-Prize " + vPrize);
        Debug.Log("Balance-OpenData" + this.mOpenData.Prize);
        // A difference between the reels and the server prize is only logged, and only when the
        // server prize is nonzero.
        if (vPrize != this.Prize)
        {
            if ((int)this.mOpenData.Prize != 0)
            {
                GameInfo.DebugMsg(string.Format("mPrize {0} mLine {1} vPrize {2}", Prize, Line, vPrize));
            }
        }
        GameInfo.DebugMsg("Get Prize " + vPrize);
        // The payout is the server rate, the shown prize is the one read from the reels.
        GameInfo.CoroutineMgr.StartCoroutine(Balancing(this.mOpenData.Rate, vPrize, this.mGameMode));
    }

    public override void DoAutoRun()
    {
        // Auto-run presses the same button as the player, so it walks the same status steps.
        if (!this.CheckCanAutoRun()) return;
        DoButton();
    }

    private void DoChangeMode(eIslandGameKind vMode, byte vBonusCount, byte vRegBonusNum, byte vRegBonusCount)
    {

        // Shows counters and switches music for vMode; music and resets only happen when NowMode
        // differs from GameMode, so callers set GameMode first and NowMode afterwards.
        switch (vMode)
        {
            case eIslandGameKind.FGMKind_BigBonus:
                mCountObj.SetActive(true);
                mCount1Obj.SetActive(false);
                // The big-bonus count widget shows vBonusCount.
                Count = vBonusCount;

                if (this.NowMode != this.GameMode)
                {
                    mAud_BonusGet.Stop();
                    mAud_JcianBonus.Stop();
                    mAud_Jcian_Final.Stop();
                    if (!mISBonusPlay)
                        mAud_Bonus.Play();
                    else
                    {
                        mISBonusPlay = false;
                    }
                }
                // Entering from normal play starts the bonus tally at 15, stores the spins it took
                // in TransferTime, counts a bonus for auto-stop and shows the new totals.
                if (NowMode == eIslandGameKind.FGMKind_BonusReady || NowMode == eIslandGameKind.FGMKind_General)
                {
                    TransferTime = Cycle;
                    BonusMoney = 15;
                    DoAutoStopInfo(1);
                    UpdateBonusCount();
                    Machine.SetSellAni();
                }

                BetMultiple = 3;
                BonusKind = 1;

                break;

            case eIslandGameKind.FGMKind_JaCinBonus:
                // JaCin shows both regular-bonus numbers and, on entry from normal play, starts
                // the tally at 15 as the big bonus does.
                mCount1Obj.SetActive(true);
                mCountObj.SetActive(false);
                Count2 = vRegBonusNum;
                Count3 = vRegBonusCount;
                if (NowMode == eIslandGameKind.FGMKind_BonusReady || NowMode == eIslandGameKind.FGMKind_General)
                {
                    TransferTime = Cycle;
                    BonusMoney = 15;
                    DoAutoStopInfo(1);
                    UpdateBonusCount();
                }
                if (this.NowMode != this.GameMode)
                {
                    mAud_BonusGet.Stop();
                    mAud_Bonus.Stop();
                    mAud_Jcian_Final.Stop();
                    if (!mISBonusPlay)
                        mAud_JcianBonus.Play();
                    else
                    {
                        mISBonusPlay = false;
                    }
                }
                
                // JaCin spins cost 1 credit.
                BetMultiple = 1;
                BonusKind = 2;
                break;
            case eIslandGameKind.FGMKind_General:
            case eIslandGameKind.FGMKind_BonusReady:
                mCountObj.SetActive(false);
                mCount1Obj.SetActive(false);
                // Leaving a bonus clears all three counts and turns off the shell light and the
                // prize animation.
                if (this.NowMode != this.GameMode)
                {
                    mAud_Bonus.Stop();
                    mAud_JcianBonus.Stop();
                    mAud_Jcian_Final.Stop();
                    this.RegBonusNum = 0;
                    this.BBBonusCount = 0;
                    this.RegBonusCount = 0;
                    this.Machine.SetShellLight(false);
                    this.Machine.SetPrizeAnimation(false);
                }
                break;

            case eIslandGameKind.FGMKind_BigBonusJC:
                mCount1Obj.SetActive(true);
                mCountObj.SetActive(false);
                Count2 = vRegBonusNum;
                Count3 = vRegBonusCount;
                BetMultiple = 1;
                // BigBonusJC plays the final track when RegBonusNum is 1 and the JaCin loop
                // otherwise.
                if (this.NowMode != this.GameMode)
                {
                    mAud_Bonus.Stop();
                    if (vRegBonusNum == 1)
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

            case eIslandGameKind.FGMKind_GameKind_FishG:
                mCountObj.SetActive(false);
                mCount1Obj.SetActive(false);
                // Same clearing as normal play when the mode changes.
                if (this.NowMode != this.GameMode)
                {
                    mAud_Bonus.Stop();
                    mAud_JcianBonus.Stop();
                    mAud_Jcian_Final.Stop();
                    this.RegBonusNum = 0;
                    this.BBBonusCount = 0;
                    this.RegBonusCount = 0;
                    this.Machine.SetShellLight(false);
                    this.Machine.SetPrizeAnimation(false);
                }
                break;

        }
    }

    //----------------------------------------------
    // 按鈕相關
    //----------------------------------------------

    public void DoButton(int vBarID = 0)
    {
        // Presses within half a second of the last accepted press are ignored, since
        // TicksPerSecond / 2 is 5,000,000 ticks; StartTick is only updated when a press gets
        // through both checks.
        Int64 iLockTime = StartTick + TimeSpan.TicksPerSecond / 2;
        Int64 iTimeNow = DateTime.Now.Ticks;

        if (iLockTime > iTimeNow) return;
        if (mBetDelayTime > 0) return;

        // NONE bets, BET starts the spin, and STARTUP or the first two stop steps stop the next
        // reel; other statuses do nothing here.
        switch (this.mStatus)
        {
            case eIslandStatus.NONE:
                
                DoBet();
                break;
            case eIslandStatus.BET:
                DoStartup();
                // The delay is set whether or not DoStartup actually sent a request.
                mBetDelayTime = 0.5f;
                break;
            case eIslandStatus.STARTUP:
                DoStopdown(new rIslandStopdown(vBarID, this.Pic, this.Line));
                break;
            case eIslandStatus.STOPDOWN1:
                DoStopdown(new rIslandStopdown(vBarID, this.Pic, this.Line));
                break;
            case eIslandStatus.STOPDOWN2:
                DoStopdown(new rIslandStopdown(vBarID, this.Pic, this.Line));
                break;
        }
        //设置时间
        StartTick = iTimeNow;
    }

    public void DoEffect(String vName, float vTime)
    {
        // Loads and shows the named effect through the coroutine manager; Load_Effect destroys it
        // after vTime seconds.
        GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime));
    }

    //----------------------------------------------
    // Private
    //----------------------------------------------

    private TUI_IslandSlot GetUI()
    {
        return (TUI_IslandSlot)this.mUI;
    }

    private TIslandSlotAutoStop GetSlotAutoStop()
    {
        return (TIslandSlotAutoStop)this.mSlotAutoStop;
    }

    protected override Boolean GetIsBonus()
    {
        // Bonus state follows NowMode, the mode of the spin in progress.
        if (this.mNowMode == eIslandGameKind.FGMKind_BigBonus) return true;
        if (this.mNowMode == eIslandGameKind.FGMKind_BigBonusJC) return true;
        if (this.mNowMode == eIslandGameKind.FGMKind_JaCinBonus) return true;
        return false;
    }

    public eIslandPic GetPic(byte vPrize)
    {
        return this.GetPic((eIslandPrize)vPrize);
    }

    /// <summary>
    /// Bonus prizes take their symbol from mBonusPicKind; values not listed fall back to UNLIMIT.
    /// </summary>
    public eIslandPic GetPic(eIslandPrize vPrize)
    {
        switch (vPrize)
        {
            case eIslandPrize.NONE:
                return eIslandPic.NONE;
            case eIslandPrize.REPLAY:
                return eIslandPic.REPLAY;
            case eIslandPrize.BELL:
                return eIslandPic.BELL;
            case eIslandPrize.CHERRY:
                return eIslandPic.CHERRY;
            case eIslandPrize.MELON:
                return eIslandPic.MELON;
            case eIslandPrize.BIGBONUS:
                return GetBB(mBonusPicKind);
            case eIslandPrize.REGUBONUS:
                return GetRB(mBonusPicKind);
            case eIslandPrize.UNLIMIT:
                return eIslandPic.UNLIMIT;
        }
        return eIslandPic.UNLIMIT;
    }

    private eIslandPic GetBB(byte vKind)
    {
        // Kind 0 and any value outside 0-2 give RED7.
        switch (vKind)
        {
            case 0:
                return eIslandPic.RED7;
            case 1:
                return eIslandPic.ISLAND;
            case 2:
                return eIslandPic.LION;
            default:
                return eIslandPic.RED7;
        }
    }

    private eIslandPic GetRB(byte vKind)
    {
        // Same mapping as GetBB: 0 or out of range RED7, 1 ISLAND, 2 LION.
        switch (vKind)
        {
            case 0:
                return eIslandPic.RED7;
            case 1:
                return eIslandPic.ISLAND;
            case 2:
                return eIslandPic.LION;
            default:
                return eIslandPic.RED7;
        }
    }

    private Int32 GetStopOrder()
    {
        // A random order 0-5 during a bonus, otherwise 0.
        if (IsBonus) return UnityEngine.Random.Range(0, 6);
        return 0;
    }

    private byte GetStopLine(byte vPrize)
    {
        return GetStopLine((eIslandPrize)vPrize);
    }

    private byte GetStopLine(eIslandPrize vPrize)
    {
        Int32 iLine = 0;
        if (vPrize != eIslandPrize.UNLIMIT)
        {
            byte[] iNolimit = { 4, 5 };
            iLine = UnityEngine.Random.Range(0, 5) + 1;
            if (vPrize == eIslandPrize.CHERRY)
            {
                iLine = iNolimit[UnityEngine.Random.Range(0, 2)];
            }

            if (this.NowMode == eIslandGameKind.FGMKind_JaCinBonus || this.NowMode == eIslandGameKind.FGMKind_BigBonusJC)
            {
                iLine = 2;
            }

        }
        return (byte)iLine;
    }


    private OUIIslandBar GetBar(int vBarID)
    {
        // IDs other than 1-3, including 0, return null.
        switch (vBarID)
        {
            case 1:
                return this.FBarI;
            case 2:
                return this.FBarII;
            case 3:
                return this.FBarIII;
        }
        return null;
    }

    public eIslandPrize GetPrize(rIslandBarPic vBar1, rIslandBarPic vBar2, rIslandBarPic vBar3)
    {
        // Cell 0 is a NONE pad so ISLANDLINE entries can be used as 1-based cell numbers.
        eIslandPic[] iBarPic = new eIslandPic[10];
        iBarPic[0] = eIslandPic.NONE;
        iBarPic[1] = vBar1.Pic1;
        iBarPic[2] = vBar1.Pic2;
        iBarPic[3] = vBar1.Pic3;
        iBarPic[4] = vBar2.Pic1;
        iBarPic[5] = vBar2.Pic2;
        iBarPic[6] = vBar2.Pic3;
        iBarPic[7] = vBar3.Pic1;
        iBarPic[8] = vBar3.Pic2;
        iBarPic[9] = vBar3.Pic3;
        return GetPrize(iBarPic);
    }

    public eIslandPrize GetPrize(eIslandPic[] vPrizePic)
    {
        int iLineCount = GetLineCount(vPrizePic);
        // More than one equal line is only logged; the prize is still the single highest-priority
        // match.
        if (iLineCount > 1)
        {
            GameInfo.DebugMsg("Get Line Count: " + iLineCount);
        }

        // Order sets priority: big bonus patterns, then regular bonus, replay, melon, bell and
        // cherry; the first match wins.
        if (CheckBIGLINE(vPrizePic, 0)) return eIslandPrize.BIGBONUS;
        if (CheckBIGLINE(vPrizePic, 1)) return eIslandPrize.BIGBONUS;
        if (CheckBIGLINE(vPrizePic, 2)) return eIslandPrize.BIGBONUS;

        if (CheckISLANDLINE(vPrizePic, 0)) return eIslandPrize.REGUBONUS;
        if (CheckISLANDLINE(vPrizePic, 1)) return eIslandPrize.REGUBONUS;
        if (CheckISLANDLINE(vPrizePic, 2)) return eIslandPrize.REGUBONUS;

        if (CheckReplayLine(vPrizePic)) return eIslandPrize.REPLAY;
        if (CheckMelonLine(vPrizePic)) return eIslandPrize.MELON;
        if (CheckBellLine(vPrizePic)) return eIslandPrize.BELL;
        if (CheckCherry(vPrizePic)) return eIslandPrize.CHERRY;
        return eIslandPrize.NONE;
    }

    private Int32 GetLineCount(eIslandPic[] vPrizePic)
    {
        Int32 iLineCount = 0;
        eIslandPic vPic1 = eIslandPic.NONE;
        eIslandPic vPic2 = eIslandPic.NONE;
        eIslandPic vPic3 = eIslandPic.NONE;

        for (int i = 1; i < 6; i++)
        {
            vPic1 = vPrizePic[Const_Island.ISLANDLINE[i, 1]];
            vPic2 = vPrizePic[Const_Island.ISLANDLINE[i, 2]];
            vPic3 = vPrizePic[Const_Island.ISLANDLINE[i, 3]];
            // Counts lines whose three cells hold the same symbol, whatever that symbol is.
            if (vPic1 == vPic2 && vPic1 == vPic3) iLineCount++;
        }
        return iLineCount;
    }

    //----------------------------------------------
    // Set
    //----------------------------------------------

    protected override void SetIsAuto(Boolean vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        // Reels may not exist yet when this runs from Awake, hence the null checks.
        if (this.mFBarI != null) this.mFBarI.SetAuto(vIsAuto);
        if (this.mFBarII != null) this.mFBarII.SetAuto(vIsAuto);
        if (this.mFBarIII != null) this.mFBarIII.SetAuto(vIsAuto);
        if (vIsAuto)
        {
            // The auto button's sprite shows the on or off state.
            this.mUI.FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b02";
        }
        else
        {
            this.mUI.FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b01";
        }
    }

    private void SetBetCredit(Int32 vCredit)
    {
        if (this.UI.Credit != null)
            this.UI.Credit.Value = vCredit;
    }

    private void SetGetCoin(Int32 vCoin)
    {
        if (this.UI.Hit != null)
            this.UI.Hit.Value = vCoin;
    }

    private void SetBBCount(UInt16 vCount)
    {
        this.mBBCount = vCount;
        if (this.UI.BB != null)
            this.UI.BB.Value = vCount;
    }

    private void SetSBCount(UInt16 vCount)
    {
        this.mSBCount = vCount;
        if (this.UI.SB != null)
            this.UI.SB.Value = vCount;
    }

    private void SetSlotAutoStop(TIslandSlotAutoStop vSlotAutoStop)
    {
        // Replaces the limits and restarts all three auto-stop counters at zero.
        this.mSlotAutoStop = vSlotAutoStop;
        this.BonusTime = 0;
        this.CycleTime = 0;
        this.CoinTime = 0;
    }

    protected override void SetRegID(UInt16 vRegID)
    {
        base.SetRegID(vRegID);
        if (this.UI.RegID != null)
            this.UI.RegID.Value = vRegID;
    }

    protected override void SetTableID(UInt16 vTableID)
    {
        base.SetTableID(vTableID);
        if (this.UI.TableID != null)
            this.UI.TableID.Value = vTableID;
    }

    protected override void SetLuckHp(ushort vLuckHp)
    {
    }

    protected override void SetMoney(Int32 vMoney)
    {
    }

    protected override void SetCoin(Int32 vCoin)
    {
        // Each override keeps the base behaviour and mirrors the value into the matching widget
        // when it exists.
        base.SetCoin(vCoin);
        if (this.UI.Coin != null)
            this.UI.Coin.Value = vCoin;
    }

    protected override void SetCycle(Int32 vCycle)
    {
        base.SetCycle(vCycle);
        if (this.UI.Cycle != null)
            this.UI.Cycle.Value = vCycle;
    }

    protected override void SetTotalCycle(Int32 vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);
        if (this.UI.TotalCycle != null)
            this.UI.TotalCycle.Value = vTotalCycle;
    }

    protected override void SetBonusCount(Int32 vBonusCount)
    {
    }

    protected override void SetBonusMoney(Int32 vBonusMoney)
    {
        base.SetBonusMoney(vBonusMoney);
        if (this.UI.BonusMoney != null)
            this.UI.BonusMoney.Value = vBonusMoney;
    }

    private void SetCount(Byte vCount)
    {
        this.mCount = vCount;
        if (this.UI.Count != null)
            this.UI.Count.Value = vCount;
    }

    private void SetCount2(Byte vCount)
    {
        this.mCount2 = vCount;
        if (this.UI.Count2 != null)
            this.UI.Count2.Value = vCount;
    }

    private void SetCount3(Byte vCount)
    {
        this.mCount3 = vCount;
        if (this.UI.Count3 != null)
            this.UI.Count3.Value = vCount;
    }

    //----------------------------------------
    // 載入相關
    //----------------------------------------

    private IEnumerator Load_Audio()
    {
        // The groups load one after another; IsInitFinish is set only after the last.
        yield return StartCoroutine(LoadAllAudio("Aud_Background"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));
        yield return StartCoroutine(LoadAllAudio("Aud_Button"));
        yield return StartCoroutine(LoadAllAudio("Aud_Prize"));
        this.IsInitFinish = true;
    }

    private IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();
        // Clips are matched by asset name and only the names below are used; the three background
        // tracks and BonusGet loop, the rest play once.
        string iPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(iPath, vName, vObject));

        if (vName == "Aud_Background" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "Bonus")
                {
                    this.mAud_Bonus.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_Bonus.playOnAwake = false;
                    this.mAud_Bonus.loop = true;
                }
                if (vObject.Objs[i].name == "JcainBonus")
                {
                    this.mAud_JcianBonus.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_JcianBonus.playOnAwake = false;
                    this.mAud_JcianBonus.loop = true;
                }
                if (vObject.Objs[i].name == "Jacin_Final")
                {
                    this.mAud_Jcian_Final.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_Jcian_Final.playOnAwake = false;
                    this.mAud_Jcian_Final.loop = true;
                }

            }
        }

        if (vName == "Aud_Game" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "PrizeGet")
                {
                    this.mAud_ArtWord.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_ArtWord.playOnAwake = false;
                    this.mAud_ArtWord.loop = false;
                }
                if (vObject.Objs[i].name == "Bonus_Ready")
                {
                    this.mAud_BonusReady.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_BonusReady.playOnAwake = false;
                    this.mAud_BonusReady.loop = false;
                }

                if (vObject.Objs[i].name == "BonusGet")
                {
                    this.mAud_BonusGet.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_BonusGet.playOnAwake = false;
                    this.mAud_BonusGet.loop = true;
                }
                if (vObject.Objs[i].name == "FLY")
                {
                    this.mAud_Fly.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_Fly.playOnAwake = false;
                    this.mAud_Fly.loop = false;
                }
            }
        }

        if (vName == "Aud_Button" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {

                if (vObject.Objs[i].name == "BET")
                {
                    this.mAud_BarBet.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_BarBet.playOnAwake = false;
                    this.mAud_BarBet.loop = false;
                }

                if (vObject.Objs[i].name == "START")
                {
                    this.mAud_BarStartUp.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_BarStartUp.playOnAwake = false;
                    this.mAud_BarStartUp.loop = false;
                }

                if (vObject.Objs[i].name == "STOP")
                {
                    this.mAud_BarStop.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_BarStop.playOnAwake = false;
                    this.mAud_BarStop.loop = false;
                }

                if (vObject.Objs[i].name == "7_2")
                {
                    this.mAud_7_2.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_7_2.playOnAwake = false;
                    this.mAud_7_2.loop = false;
                }

                if (vObject.Objs[i].name == "7_3")
                {
                    this.mAud_7_3.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_7_3.playOnAwake = false;
                    this.mAud_7_3.loop = false;
                }
            }
        }

        if (vName == "Aud_Prize" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "OtherPrize")
                {
                    this.mAud_Prize.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_Prize.playOnAwake = false;
                    this.mAud_Prize.loop = false;
                }

                if (vObject.Objs[i].name == "Bell")
                {
                    this.mAud_Bell.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_Bell.playOnAwake = false;
                    this.mAud_Bell.loop = false;
                }

                if (vObject.Objs[i].name == "Replay")
                {
                    this.mAud_Replay.clip = vObject.Objs[i] as AudioClip;
                    this.mAud_Replay.playOnAwake = false;
                    this.mAud_Replay.loop = false;
                }
            }
        }
    }

    private void LoadPrizeRecord()
    {
    }

    private IEnumerator Load_Effect(string vName, float vTime)
    {
        TResObject vObj = new TResObject();
        // Loads the named effect bundle; nothing is shown if it yields no GameObject.
        string vBundlePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/IslandSlot/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundlePath, vName, vObj, false, true));
        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
            // The local transform is captured before reparenting and written back afterwards, so
            // the effect keeps its authored placement under the shell.
            Vector3 vPos = vObject.transform.localPosition;
            Vector3 vAng = vObject.transform.localEulerAngles;
            Vector3 vScl = vObject.transform.localScale;

            vObject.transform.parent = this.mUI.Shell.Transform;
            vObject.transform.localPosition = vPos;
            vObject.transform.localEulerAngles = vAng;
            vObject.transform.localScale = vScl;
            // Sorting order 1 draws the effect above default-order renderers, and Destroy removes
            // it after vTime seconds.
            vObject.GetComponent<Renderer>().sortingOrder = 1;
            UnityEngine.Object.Destroy(vObject, vTime);
        }
        vObj.Dispose();
    }


    private void SetPlaySound(eIslandPrize vPrize)
    {
        // Picks the prize sound; the two bonus prizes also set mISBonusPlay so the next
        // DoChangeMode skips its music start once.
        switch (vPrize)
        {
            case eIslandPrize.BELL:
                DoPlaySound(eIslandSound.PRIZEBELL);
                break;
            case eIslandPrize.CHERRY:
            case eIslandPrize.MELON:
                DoPlaySound(eIslandSound.PRIZEOTHER);
                break;
            case eIslandPrize.REPLAY:
                DoPlaySound(eIslandSound.PRIZEREPLAY);
                break;
            case eIslandPrize.BIGBONUS:
                DoPlaySound(eIslandSound.BBMUSIC);
                this.mISBonusPlay = true;
                break;
            case eIslandPrize.REGUBONUS:
                DoPlaySound(eIslandSound.JBMUSIC);
                this.mISBonusPlay = true;
                break;
            default:
                DoPlaySound(eIslandSound.PRIZEOTHER);
                break;
        }
    }

    public IEnumerator Flicking(eIslandPrize vPrize, eIslandPic vPic)
    {
        if (vPrize != eIslandPrize.NONE)
        {
            SetPlaySound(vPrize);
            this.mPic = vPic;
            SetAnimation(vPrize);

            // Cherry skips the line lookup and passes index 0 to every reel, since it pays from
            // the first reel without a line.
            if (this.mPic != eIslandPic.CHERRY)
            {
                CheckBarFlash(vPrize, this.mPic);
                // FlashBar rows are 1-based, so - 1 turns them into BarPic positions 0-2,
                // selecting the strip index of the winning cell.
                this.FBarI.DoFlicking(vPic, this.BarPic[0][this.FlashBar[0] - 1]);
                this.FBarII.DoFlicking(vPic, this.BarPic[1][this.FlashBar[1] - 1]);
                this.FBarIII.DoFlicking(vPic, this.BarPic[2][this.FlashBar[2] - 1]);
            }
            else
            {
                this.FBarI.DoFlicking(vPic, 0);
                this.FBarII.DoFlicking(vPic, 0);
                this.FBarIII.DoFlicking(vPic, 0);
            }
            // A replay in normal play lights status light 3.
            if (vPrize == eIslandPrize.REPLAY && this.GameMode == eIslandGameKind.FGMKind_General)
                this.mMachine.SetStatusLight(3);

            if (vPrize == eIslandPrize.BIGBONUS)
            {
                this.Machine.SetShellLight(true);
            }
            // A win is shown 4 seconds, a miss waits 2.
            yield return new WaitForSeconds(4f);
        }
        else yield return new WaitForSeconds(2f);

        // In normal play the prize animation is cleared when the wait ends.
        if (this.GameMode == eIslandGameKind.FGMKind_General)
            this.mMachine.SetPrizeAnimation(false);
    }

    private void SetAnimation(eIslandPrize vPrize)
    {
        // Both bonus prizes use animation 5; other prizes pass their enum value.
        if (vPrize == eIslandPrize.REGUBONUS)
            this.mMachine.SetPrizeAnimation((byte)5);
        else if (vPrize == eIslandPrize.BIGBONUS)
            this.mMachine.SetPrizeAnimation((byte)5);
        else
            this.mMachine.SetPrizeAnimation((byte)vPrize);
    }

    public void FakerStatUp()
    {
        // Spins the reels and enters STARTUP without any server message, with the same bet display
        // as DoBet.
        if (NowMode == eIslandGameKind.FGMKind_JaCinBonus || NowMode == eIslandGameKind.FGMKind_BigBonusJC)
        {

            StartCoroutine(this.mMachine.SetBetNum(1));
        }
        else
        {

            StartCoroutine(this.mMachine.SetBetNum(3));
        }


        this.FBarI.DoStartUp();
        this.FBarII.DoStartUp();
        this.FBarIII.DoStartUp();
        this.mMachine.PlayBetAnimation();

        this.mMachine.SetStart();
        this.mStatus = eIslandStatus.STARTUP;

    }

    public void FakerStopDown()
    {
        // Fills mOpenData from mDebugPrizeKind and sets GameMode from mDebugMode so stops and
        // balance can proceed without a stop reply.
        this.mStatus = eIslandStatus.STARTUP;
        FakerDoOpenLottery(new rIslandPrizeData((byte)mDebugPrizeKind, 0));
        this.IsGetStopDowm = true;

        this.GameMode = (eIslandGameKind)mDebugMode;
        Debug.Log((byte)GameMode);
        this.mMachine.SetStatusLight(0);
       
    }
    private void FakerDoOpenLottery(Object vValue = null)
    {
        rIslandPrizeData iData = (rIslandPrizeData)vValue;
        this.mOpenData.Prize = (eIslandPrize)iData.PrizeKind;
        mBonusPicKind = SetBonusPicKind();

        this.mOpenData.Pic = GetPic(iData.PrizeKind);
        // Differs from DoOpenLottery only in the fixed rate of 50, which Balancing then pays out.
        this.mOpenData.Rate = 50;
        this.mOpenData.Line = GetStopLine(iData.PrizeKind);
        this.mOpenData.Order = GetStopOrder();
    }

    public void SetPrize(byte iKind, UInt64 iValue)
    {
    }
    #endregion
}
