/*
 * Drives a three-reel slot machine on top of OBaseSlot. It loads reel material, audio and effects,
 * then runs each spin as a status sequence: NONE, BET, STARTUP, STOPDOWN1–3, BALANCE, then back to
 * NONE through DoReset. DoButton (or DoAutoRun) advances that sequence, and startup and stop
 * requests go to the server. Rcv_Startup starts the reels, and Rcv_Stopdown stores the server's
 * result in mOpenData and mGameMode. Once all three reels are fixed, DoBalance recomputes the
 * prize from the visible pictures and compares it with the server's. The Balancing coroutine then
 * plays win effects, updates coins and bonus counters, switches mode through DoChangeMode and
 * copies GameMode into NowMode for the next spin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// One component owns the three reel bars, the machine and LED helpers it adds to its own
/// GameObject, the spin status and the last server result. Each helper gets a back-reference
/// through its Slot property so it can read this state.
/// </summary>
public class OFlowerSlot : OBaseSlot
{
    private OUIFlowerBar mFBarI;
    private OUIFlowerBar mFBarII;
    private OUIFlowerBar mFBarIII;
    private OUIFlowerMachine mMachine;
    private OUIFlowerLed mFlowerLed;
    /// <summary>
    /// Spin phase. DoStopdown increments it, so STARTUP, STOPDOWN1, STOPDOWN2 and STOPDOWN3 must
    /// stay consecutive enum values.
    /// </summary>
    private eFlowerStatus mStatus;
    private eFlowerPic mPic;
    /// <summary>
    /// Mode the server reports for after the current spin, set in Rcv_Stopdown. mNowMode is the
    /// mode the spin itself runs in, and Balancing copies this value into it once the spin is
    /// settled.
    /// </summary>
    private eFlowerGameKind mGameMode;
    /// <summary>
    /// Server result of the current spin (prize, matching picture, rate, stop line and order).
    /// DoOpenLottery fills it and DoReset clears it field by field.
    /// </summary>
    private rFlowerRand mOpenData;
    private rPrizeData mPrizeData;
    private GameObject mCountObj;
    private GameObject mCount2Obj;
    private GameObject mMat_Bar;
    private GameObject mAutoArt;
    private int mBetCredit;
    private int mNowCoin;
    /// <summary>
    /// Bonus credit meter. It is set to 15 on entering a bonus, reduced by the bet multiple on each
    /// bonus startup and increased by each bonus payout in Balancing.
    /// </summary>
    private int mLEDNum;
    /// <summary>
    /// Line number 1–5 of the winning line, found by CheckBarFlash through CheckPic; 0 when no line
    /// matches.
    /// </summary>
    private int mPrizeIndex;
    /// <summary>
    /// For each bar, the 1–3 position within that bar of the winning line's symbol, derived in
    /// CheckBarFlash.
    /// </summary>
    private int[] FlashBar;
    /// <summary>
    /// For each bar, the symbol-table indices {previous, current, next} around its resting angle,
    /// so FlashBar[k] - 1 picks the winning symbol's index.
    /// </summary>
    private int[][] BarPic;
    private int mGetCoin;
    /// <summary>
    /// Set to 1 or 2 by DoOpenLottery when the server result is REGUBONUS.
    /// </summary>
    private int mReguIndex;
    /// <summary>
    /// Reels stopped in this spin. Reaching 3 triggers DoBarEffect, and DoReset sets it back to 0.
    /// </summary>
    private byte mStopCount;
    private byte mCount;
    private byte mCount2;
    private byte mCount3;
    private byte mRedBonusNum;
    private ushort mBBCount;
    private ushort mRBCount;
    private ushort mBonusCount;
    private ushort mRedBonusCount;
    /// <summary>
    /// Bonus counts received from the server but not yet shown; UpdateBonusCount copies them into
    /// BB and RB.
    /// </summary>
    private ushort mBBNowCount;
    private ushort mRBNowCount;
    /// <summary>
    /// True once a stop result has arrived (Rcv_Stopdown or FakerStopDown). CheckCanStopdown
    /// requires it, so reels cannot be stopped before the picture and line to stop on are known.
    /// </summary>
    private bool mIsGetStopDowm;
    /// <summary>
    /// DoStartup clears this and Send_SupplyStopdown sets it, so that path starts the reels and
    /// sends the stop request at most once per startup.
    /// </summary>
    private bool mIsSetStopDown;
    /// <summary>
    /// Seconds left before DoButton accepts input again. It is set to 1 after a startup and counted
    /// down in Update; going below zero has no effect.
    /// </summary>
    private float mBetDelayTime;
    private TAudio mAud_BarStartUp;
    private TAudio mAud_BarBet;
    private TAudio mAud_BarStop;
    private TAudio mAud_Seven;
    private TAudio mAud_Star;
    private TAudio mAud_Prize;
    private TAudio mAud_ArtWord;
    private TAudio mAud_BonusReady;
    private TAudio mAud_Bonus;
    private TAudio mAud_JcianBonus;
    /// <summary>
    /// 1 after entering big bonus and 2 after entering JaCin bonus, both set in DoChangeMode.
    /// </summary>
    private byte mBonusKind;
    /// <summary>
    /// Cycle count captured on bonus entry. DoRecord zeroes it when no lottery money is pending.
    /// </summary>
    private int mTransferTime;
    /// <summary>
    /// Becomes true once Load_Audio has loaded every audio group and the auto effect.
    /// </summary>
    private bool mIsInitFinish;
    /// <summary>
    /// Lottery payout from Rcv_GetPrizeMoney. LottoryBonus waits until it is above zero, shows it,
    /// then resets it to 0.
    /// </summary>
    private ulong mLottoryMoney;
    private OUINum mNum_JPPrize;

    public TUI_FlowerSlot UI
    {
        get { return this.GetUI(); }
    }

    /// <summary>
    /// Assigning runs SetSlotAutoStop, which also resets the bonus, cycle and coin counters, so new
    /// settings start counting from zero.
    /// </summary>
    public TFlowerSlotAutoStop SlotAutoStopInfo
    {
        get { return this.GetSlotAutoStop(); }
        set { this.SetSlotAutoStop(value); }
    }

    public OUIFlowerBar FBarI
    {
        get { return this.mFBarI; }
    }

    public OUIFlowerBar FBarII
    {
        get { return this.mFBarII; }
    }

    public OUIFlowerBar FBarIII
    {
        get { return this.mFBarIII; }
    }

    public OUIFlowerMachine Machine
    {
        get { return this.mMachine; }
    }

    public OUIFlowerLed FlowerLed
    {
        get { return this.mFlowerLed; }
    }

    /// <summary>
    /// Mode of the spin in progress. It is compared with GameMode to detect a mode change.
    /// </summary>
    public eFlowerGameKind NowMode
    {
        get { return this.mNowMode; }
        set { this.mNowMode = value; }
    }

    public eFlowerGameKind GameMode
    {
        get { return this.mGameMode; }
        set { this.mGameMode = value; }
    }

    /// <summary>
    /// Prize, Pic, Line, Order and Rate all read the server result stored by DoOpenLottery.
    /// </summary>
    public eFlowerPrize Prize
    {
        get { return this.mOpenData.Prize; }
    }

    public eFlowerPic Pic
    {
        get { return this.mOpenData.Pic; }
    }

    public eFlowerStatus Status
    {
        get { return this.mStatus; }
        set { this.mStatus = value; }
    }

    public int Line
    {
        get { return this.mOpenData.Line; }
    }

    public int Order
    {
        get { return this.mOpenData.Order; }
    }

    public int BetCredit
    {
        get { return this.mBetCredit; }
        set { this.SetBetCredit(value); }
    }

    public int NowCoin
    {
        get { return this.mNowCoin; }
        set { this.mNowCoin = value; }
    }

    public int LEDNum
    {
        get { return this.mLEDNum; }
        set { this.SetLEDNum(value); }
    }

    public int PrizeIndex
    {
        get { return this.mPrizeIndex; }
        set { this.mPrizeIndex = value; }
    }

    public int ReguIndex
    {
        get { return this.mReguIndex; }
        set { this.mReguIndex = value; }
    }

    public int GetCoin
    {
        get { return this.mGetCoin; }
        set { this.SetGetCoin(value); }
    }

    /// <summary>
    /// Read-only from outside; only DoStopdown advances it and only DoReset clears it.
    /// </summary>
    public byte StopCount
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

    public byte Count
    {
        get { return this.mCount; }
        set { this.SetCount(value); }
    }

    public byte Count2
    {
        get { return this.mCount2; }
        set { this.SetCount2(value); }
    }

    public byte Count3
    {
        get { return this.mCount3; }
        set { this.SetCount3(value); }
    }

    public byte RedBonusNum
    {
        get { return this.mRedBonusNum; }
        set { this.mRedBonusNum = value; }
    }

    public ushort RB
    {
        get { return this.mRBCount; }
        set { this.SetRBCount(value); }
    }

    public ushort BB
    {
        get { return this.mBBCount; }
        set { this.SetBBCount(value); }
    }

    public ushort BonusCount
    {
        get { return this.mBonusCount; }
        set { this.mBonusCount = value; }
    }

    public ushort RedBonusCount
    {
        get { return this.mRedBonusCount; }
        set { this.mRedBonusCount = value; }
    }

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

    public byte BonusKind
    {
        get { return this.mBonusKind; }
        set { this.mBonusKind = value; }
    }

    public int TransferTime
    {
        get { return this.mTransferTime; }
        set { this.mTransferTime = value; }
    }

    public bool IsInitFinish
    {
        get { return this.mIsInitFinish; }
        set { this.mIsInitFinish = value; }
    }

    /// <summary>
    /// Places the slot model at a fixed local position, rotation and scale, fetches its UI, creates
    /// default auto-stop settings and binds the audio sources found under the UI, all before Init.
    /// mUI has to be set first because every FindChild call here and in Init goes through it.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        base.transform.localPosition = new Vector3(63f, -234f, 200f);
        base.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
        base.transform.localScale = new Vector3(55.8f, 55.8f, 55.8f);
        this.mUI = GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        this.SlotAutoStopInfo = new TFlowerSlotAutoStop();
        this.mAud_BarStartUp = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_BarStartUp"), eAudio.Sound);
        this.mAud_Seven = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_Seven"), eAudio.Sound);
        this.mAud_BarBet = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_BarBet"), eAudio.Sound);
        this.mAud_BarStop = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_BarStop"), eAudio.Sound);
        this.mAud_Star = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_Star"), eAudio.Sound);
        this.mAud_Prize = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_Prize"), eAudio.Sound);
        this.mAud_ArtWord = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_ArtWord"), eAudio.Sound);
        this.mAud_BonusReady = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_BonusReady"), eAudio.Sound);
        this.mAud_Bonus = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_Bonus"), eAudio.Music);
        this.mAud_JcianBonus = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Audios/Aud_JcainBonus"), eAudio.Music);
        this.LoadPrizeRecord();
        this.Init();
    }

    /// <summary>
    /// Besides the base update, counts mBetDelayTime down by the frame time so the one-second
    /// startup lockout in DoButton expires.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        this.mBetDelayTime -= Time.deltaTime;
    }

    /// <summary>
    /// Publishes the pending counts received from the server; the property setters push them to the
    /// BB and RB UI numbers.
    /// </summary>
    private void UpdateBonusCount()
    {
        this.BB = this.mBBNowCount;
        this.RB = this.mRBNowCount;
    }

    /// <summary>
    /// Waits for the base class to load the auto-run effect under vparent, then looks it up by path
    /// and hides it. SetIsAuto toggles it later, so mAutoArt is usable only after this finishes.
    /// </summary>
    private IEnumerator LoadAutoArt(string vparent, string veffectName)
    {
        yield return base.StartCoroutine(base.Load_AutoEffect(vparent, veffectName));
        this.mAutoArt = this.mUI.FindChild(vparent + "/" + veffectName);
        this.mAutoArt.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Loads every clip of one audio group from the game's audio bundle and assigns clips by name
    /// to the matching TAudio. The two background clips loop; the game and button clips play once.
    /// Names that match no slot are ignored, and a load that yields null Objs leaves the slots
    /// untouched.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();
        string vBundleName = Const_Common.GetGameBundle(this.GetUI().GameType, eBundleKind.Audio);
        yield return base.StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vBundleName, vName, vObject));
        if (vName == "Aud_Background" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "Bonus")
                {
                    this.mAud_Bonus.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_Bonus.playOnAwake = false;
                    this.mAud_Bonus.loop = true;
                }
                if (vObject.Objs[i].name == "JcainBonus")
                {
                    this.mAud_JcianBonus.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_JcianBonus.playOnAwake = false;
                    this.mAud_JcianBonus.loop = true;
                }
            }
        }
        if (vName == "Aud_Game" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "Seven")
                {
                    this.mAud_Seven.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_Seven.playOnAwake = false;
                    this.mAud_Seven.loop = false;
                }
                if (vObject.Objs[i].name == "Star")
                {
                    this.mAud_Star.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_Star.playOnAwake = false;
                    this.mAud_Star.loop = false;
                }
                if (vObject.Objs[i].name == "Prize")
                {
                    this.mAud_Prize.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_Prize.playOnAwake = false;
                    this.mAud_Prize.loop = false;
                }
                if (vObject.Objs[i].name == "PrizeGet")
                {
                    // The PrizeGet clip goes to mAud_ArtWord, which LottoryBonus and BonusOver
                    // play.
                    this.mAud_ArtWord.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_ArtWord.playOnAwake = false;
                    this.mAud_ArtWord.loop = false;
                }
                if (vObject.Objs[i].name == "BonusReady")
                {
                    this.mAud_BonusReady.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BonusReady.playOnAwake = false;
                    this.mAud_BonusReady.loop = false;
                }
            }
        }
        if (vName == "Aud_Button" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "BET")
                {
                    this.mAud_BarBet.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BarBet.playOnAwake = false;
                    this.mAud_BarBet.loop = false;
                }
                if (vObject.Objs[i].name == "START")
                {
                    this.mAud_BarStartUp.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BarStartUp.playOnAwake = false;
                    this.mAud_BarStartUp.loop = false;
                }
                if (vObject.Objs[i].name == "STOP")
                {
                    this.mAud_BarStop.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BarStop.playOnAwake = false;
                    this.mAud_BarStop.loop = false;
                }
            }
        }
        yield break;
    }

    private void LoadPrizeRecord()
    {
    }

    private void SavePrizeRecord()
    {
    }

    /// <summary>
    /// Sets up the helper components and the UI counters. The reels come from SetSlotBar, which
    /// runs as a coroutine, so FBarI–FBarIII stay null until the bar material has loaded. SetIsAuto
    /// checks for null, while the Check* methods expect the bars to exist.
    /// </summary>
    protected override void Init()
    {
        GameInfo.CoroutineMgr.StartCoroutine(this.SetSlotBar(), null);
        this.mMachine = base.transform.gameObject.AddComponent<OUIFlowerMachine>();
        this.mMachine.Slot = this;
        this.mFlowerLed = base.transform.gameObject.AddComponent<OUIFlowerLed>();
        this.mFlowerLed.Slot = this;
        // Starts with an empty result, so Prize, Pic, Line and Rate read default values before the
        // first spin.
        this.mOpenData = default(rFlowerRand);
        this.mCountObj = this.mUI.FindChild("Panel_FlowerSlot/UI/F_numeral/COUNT").gameObject;
        this.mCountObj.SetActive(false);
        this.mCount2Obj = this.mUI.FindChild("Panel_FlowerSlot/UI/F_numeral/COUNT2").gameObject;
        this.mCount2Obj.SetActive(false);
        // Jackpot display, which SetPrize animates.
        this.mNum_JPPrize = this.mUI.FindChild("Panel_FlowerSlot/UI/JPPrize/N10").gameObject.AddComponent<OUINum>();
        this.mNum_JPPrize.Init("N_S_", eNumKind.ALL, 0, 0);
        base.StartCoroutine(this.Load_Audio());
        // Base bet. CheckCanBet compares it with Coin, and Rcv_Startup adds it to CoinIn.
        this.BaseBet = 3;
    }

    /// <summary>
    /// Waits for the shared bar material, then adds an OUIFlowerBar to each child object Bar1–Bar3.
    /// Their IDs 1–3 are the ones GetBar and DoStopdown use to address them.
    /// </summary>
    private IEnumerator SetSlotBar()
    {
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadMatBar(), null);
        this.mFBarI = base.transform.Find("Bar1").gameObject.AddComponent<OUIFlowerBar>();
        this.mFBarI.BarID = 1;
        this.mFBarI.Speed = this.Speed;
        this.mFBarI.Slot = this;
        this.mFBarI.TotalMat_Bar = this.mMat_Bar;
        this.mFBarII = base.transform.Find("Bar2").gameObject.AddComponent<OUIFlowerBar>();
        this.mFBarII.BarID = 2;
        this.mFBarII.Speed = this.Speed;
        this.mFBarII.Slot = this;
        this.mFBarII.TotalMat_Bar = this.mMat_Bar;
        this.mFBarIII = base.transform.Find("Bar3").gameObject.AddComponent<OUIFlowerBar>();
        this.mFBarIII.BarID = 3;
        this.mFBarIII.Speed = this.Speed;
        this.mFBarIII.Slot = this;
        this.mFBarIII.TotalMat_Bar = this.mMat_Bar;
        yield break;
    }

    /// <summary>
    /// Loads the Mat_FlowerBar object from the game's material bundle, attaches it to the UI's
    /// common bone when found and releases the resource handle. mMat_Bar stays null if the load
    /// produced no GameObject.
    /// </summary>
    private IEnumerator LoadMatBar()
    {
        TResObject vObject;
        vObject = new TResObject();
        string vBundleName = string.Empty;
        vBundleName = Const_Common.GetGameBundle(this.GetUI().GameType, eBundleKind.Mats);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Mat_FlowerBar", vObject, false, true), null);
        this.mMat_Bar = ((vObject.Obj) as GameObject);
        if (this.mMat_Bar != null)
        {
            this.mUI.AddToBone(this.mMat_Bar, "", eBone.Common);
        }
        vObject.Dispose();
        yield break;
    }

    /// <summary>
    /// Releases the ten audio handles bound in Awake and drops references to UI objects and the
    /// prize list.
    /// </summary>
    private void OnDestroy()
    {
        this.mAud_BarStartUp.Free();
        this.mAud_Bonus.Free();
        this.mAud_JcianBonus.Free();
        this.mAud_Seven.Free();
        this.mAud_BarBet.Free();
        this.mAud_BarStop.Free();
        this.mAud_Prize.Free();
        this.mAud_Star.Free();
        this.mAud_ArtWord.Free();
        this.mAud_BonusReady.Free();
        this.mCountObj = null;
        this.mCount2Obj = null;
        this.mPrizeList.Clear();
        this.mPrizeList.TrimExcess();
        this.mPrizeList = null;
        this.mNum_JPPrize = null;
        this.mAutoArt = null;
    }

    /// <summary>
    /// Loads the background, game and button audio groups one after another, then the auto effect,
    /// and only then marks initialisation finished. The effect's parent path is the UI name with
    /// each "UI" replaced by "Panel", followed by the auto button path.
    /// </summary>
    private IEnumerator Load_Audio()
    {
        yield return base.StartCoroutine(this.LoadAllAudio("Aud_Background"));
        yield return base.StartCoroutine(this.LoadAllAudio("Aud_Game"));
        yield return base.StartCoroutine(this.LoadAllAudio("Aud_Button"));
        yield return base.StartCoroutine(this.LoadAutoArt(this.mUI.UIName.Replace("UI", "Panel") + "/InfoContainer/Button_Auto", "Effect_Auto"));
        this.IsInitFinish = true;
        yield break;
    }

    /// <summary>
    /// Chooses the LED kind for a spin from the mode change the server reported. It returns 1 when
    /// a general spin leads into big bonus, 2 when it leads into JaCin bonus, and 0 otherwise; the
    /// argument does not affect the result.
    /// </summary>
    private byte CheckPlayLED(int vLKind)
    {
        if (this.NowMode == eFlowerGameKind.FGMKind_General && this.GameMode == eFlowerGameKind.FGMKind_BigBonus)
        {
            return 1;
        }
        if (this.NowMode == eFlowerGameKind.FGMKind_General && this.GameMode == eFlowerGameKind.FGMKind_JaCinBonus)
        {
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// Auto play continues only while connected, with auto on and no quit pending.
    /// </summary>
    public override bool CheckCanAutoRun()
    {
        return eNetStatus.CONNECTED == GameInfo.NetMgr.Status && this.IsAuto && !this.IsReadyQuit;
    }

    /// <summary>
    /// A bet is allowed only while connected, idle (status NONE) and holding at least BaseBet
    /// coins. With BaseBet 3, a balance of 2 fails here.
    /// </summary>
    public override bool CheckCanBet()
    {
        return eNetStatus.CONNECTED == GameInfo.NetMgr.Status && this.mStatus == eFlowerStatus.NONE && this.Coin >= this.BaseBet;
    }

    /// <summary>
    /// Startup needs a placed bet and all three reels at rest. It reads the bars, so SetSlotBar
    /// must have created them.
    /// </summary>
    public override bool CheckCanStartup()
    {
        return !this.IsReadyQuit && this.mStatus == eFlowerStatus.BET && !this.FBarI.IsStart && !this.FBarII.IsStart && !this.FBarIII.IsStart;
    }

    /// <summary>
    /// Stopping needs the stop result (IsGetStopDowm) and at least one reel still spinning.
    /// </summary>
    public override bool CheckCanStopdown()
    {
        return !this.IsReadyQuit && this.IsGetStopDowm && (this.FBarI.IsStart || this.FBarII.IsStart || this.FBarIII.IsStart);
    }

    /// <summary>
    /// Balance runs once the third stop has moved the status to STOPDOWN3 and all three reels
    /// report they are fixed.
    /// </summary>
    public override bool CheckCanBalance()
    {
        return eNetStatus.CONNECTED == GameInfo.NetMgr.Status && this.mStatus == eFlowerStatus.STOPDOWN3 && this.FBarI.IsFix && this.FBarII.IsFix && this.FBarIII.IsFix;
    }

    public override bool CheckCanChangeCoin()
    {
        return true;
    }

    /// <summary>
    /// Treats the first argument as a boxed eFlowerGameKind; null counts as FGMKind_None and so is
    /// not a bonus. BigBonus, BigBonusJC and JaCinBonus are bonus modes; BonusReady and General are
    /// not.
    /// </summary>
    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        eFlowerGameKind value = eFlowerGameKind.FGMKind_None;
        if (vValue1 != null)
        {
            value = (eFlowerGameKind)vValue1;
        }
        return value == eFlowerGameKind.FGMKind_BigBonus || value == eFlowerGameKind.FGMKind_BigBonusJC || value == eFlowerGameKind.FGMKind_JaCinBonus;
    }

    /// <summary>
    /// True exactly when the current spin is in a bonus mode and the next mode is not, which marks
    /// the spin that ends a bonus. Balancing uses this to run BonusOver.
    /// </summary>
    public override bool CheckIsBonusOver(object vValue = null)
    {
        bool result = this.CheckIsBonus(this.mNowMode, null);
        return result && !this.CheckIsBonus(this.mGameMode, null);
    }

    /// <summary>
    /// Grid indices 1–3, 4–6 and 7–9 are Pic1–Pic3 of bars I, II and III (see GetPrize). Big bonus
    /// needs DFLOWER at Pic1, MFLOWER at Pic2 and TFLOWER at Pic3 on all three bars.
    /// </summary>
    private bool CheckFLOWERLine(eFlowerPic[] vPrizePic)
    {
        return vPrizePic[1] == vPrizePic[4] && vPrizePic[4] == vPrizePic[7] && vPrizePic[7] == eFlowerPic.DFLOWER && vPrizePic[2] == vPrizePic[5] && vPrizePic[5] == vPrizePic[8] && vPrizePic[8] == eFlowerPic.MFLOWER && vPrizePic[3] == vPrizePic[6] && vPrizePic[6] == vPrizePic[9] && vPrizePic[9] == eFlowerPic.TFLOWER;
    }

    /// <summary>
    /// Counts, bar by bar, how many of its three pictures are DFLOWER, MFLOWER or TFLOWER; a bar
    /// with 3 is full and a bar with 2 is half. Only exactly two full bars plus one half bar
    /// qualify. Counts 3,3,2 or 2,3,3 pass, while 3,3,3 and 3,2,2 fail. Plain FLOWER does not
    /// count.
    /// </summary>
    private bool CheckReguBonusLINE(eFlowerPic[] vPrizePic)
    {
        byte vFlowerCount = 0;
        byte vFullBars = 0;
        byte vHalfBars = 0;
        if (vPrizePic[1] == eFlowerPic.DFLOWER || vPrizePic[1] == eFlowerPic.MFLOWER || vPrizePic[1] == eFlowerPic.TFLOWER)
        {
            vFlowerCount += 1;
        }
        if (vPrizePic[2] == eFlowerPic.DFLOWER || vPrizePic[2] == eFlowerPic.MFLOWER || vPrizePic[2] == eFlowerPic.TFLOWER)
        {
            vFlowerCount += 1;
        }
        if (vPrizePic[3] == eFlowerPic.DFLOWER || vPrizePic[3] == eFlowerPic.MFLOWER || vPrizePic[3] == eFlowerPic.TFLOWER)
        {
            vFlowerCount += 1;
        }
        if (vFlowerCount == 3)
        {
            vFullBars += 1;
        }
        else if (vFlowerCount == 2)
        {
            vHalfBars += 1;
        }
        // Reset before counting the next bar.
        vFlowerCount = 0;
        if (vPrizePic[4] == eFlowerPic.DFLOWER || vPrizePic[4] == eFlowerPic.MFLOWER || vPrizePic[4] == eFlowerPic.TFLOWER)
        {
            vFlowerCount += 1;
        }
        if (vPrizePic[5] == eFlowerPic.DFLOWER || vPrizePic[5] == eFlowerPic.MFLOWER || vPrizePic[5] == eFlowerPic.TFLOWER)
        {
            vFlowerCount += 1;
        }
        if (vPrizePic[6] == eFlowerPic.DFLOWER || vPrizePic[6] == eFlowerPic.MFLOWER || vPrizePic[6] == eFlowerPic.TFLOWER)
        {
            vFlowerCount += 1;
        }
        if (vFlowerCount == 3)
        {
            vFullBars += 1;
        }
        else if (vFlowerCount == 2)
        {
            vHalfBars += 1;
        }
        vFlowerCount = 0;
        if (vPrizePic[7] == eFlowerPic.DFLOWER || vPrizePic[7] == eFlowerPic.MFLOWER || vPrizePic[7] == eFlowerPic.TFLOWER)
        {
            vFlowerCount += 1;
        }
        if (vPrizePic[8] == eFlowerPic.DFLOWER || vPrizePic[8] == eFlowerPic.MFLOWER || vPrizePic[8] == eFlowerPic.TFLOWER)
        {
            vFlowerCount += 1;
        }
        if (vPrizePic[9] == eFlowerPic.DFLOWER || vPrizePic[9] == eFlowerPic.MFLOWER || vPrizePic[9] == eFlowerPic.TFLOWER)
        {
            vFlowerCount += 1;
        }
        if (vFlowerCount == 3)
        {
            vFullBars += 1;
        }
        else if (vFlowerCount == 2)
        {
            vHalfBars += 1;
        }
        return vFullBars == 2 && vHalfBars == 1;
    }

    private bool CheckReplayLine(eFlowerPic[] vPrizePic)
    {
        eFlowerPic vMiddle = eFlowerPic.NONE;
        eFlowerPic vRight = eFlowerPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            eFlowerPic vLeft = vPrizePic[Const_Flower.FLOWERLINE[i, 1]];
            vMiddle = vPrizePic[Const_Flower.FLOWERLINE[i, 2]];
            vRight = vPrizePic[Const_Flower.FLOWERLINE[i, 3]];
            if (vLeft == eFlowerPic.REPLAY && vMiddle == eFlowerPic.REPLAY && vRight == eFlowerPic.REPLAY)
            {
                return true;
            }
        }
        return false;
    }

    private bool CheckMelonLine(eFlowerPic[] vPrizePic)
    {
        eFlowerPic vMiddle = eFlowerPic.NONE;
        eFlowerPic vRight = eFlowerPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            eFlowerPic vLeft = vPrizePic[Const_Flower.FLOWERLINE[i, 1]];
            vMiddle = vPrizePic[Const_Flower.FLOWERLINE[i, 2]];
            vRight = vPrizePic[Const_Flower.FLOWERLINE[i, 3]];
            if (vLeft == eFlowerPic.MELON && vMiddle == eFlowerPic.MELON && vRight == eFlowerPic.MELON)
            {
                return true;
            }
        }
        return false;
    }

    private bool CheckBellLine(eFlowerPic[] vPrizePic)
    {
        eFlowerPic vMiddle = eFlowerPic.NONE;
        eFlowerPic vRight = eFlowerPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            eFlowerPic vLeft = vPrizePic[Const_Flower.FLOWERLINE[i, 1]];
            vMiddle = vPrizePic[Const_Flower.FLOWERLINE[i, 2]];
            vRight = vPrizePic[Const_Flower.FLOWERLINE[i, 3]];
            if (vLeft == eFlowerPic.BELL && vMiddle == eFlowerPic.BELL && vRight == eFlowerPic.BELL)
            {
                return true;
            }
        }
        return false;
    }

    private bool CheckFlower1(eFlowerPic[] vPrizePic)
    {
        return vPrizePic[2] == eFlowerPic.FLOWER;
    }

    private bool CheckFlower2(eFlowerPic[] vPrizePic)
    {
        eFlowerPic vTop = vPrizePic[1];
        eFlowerPic vBottom = vPrizePic[3];
        return vTop == eFlowerPic.FLOWER || vBottom == eFlowerPic.FLOWER;
    }

    /// <summary>
    /// Tells DoBet to halt auto play and open the auto-stop dialog when any enabled limit is
    /// reached. The limits are bonus entries reaching the setting's BonusTime, the displayed coin
    /// exceeding CoinTime, cycles reaching CycleTime, or a lottery payout arriving while the
    /// lottery option is on. Without auto play or without settings it returns false. For example, a
    /// cycle limit of 50 stops at the bet after the 50th counted startup.
    /// </summary>
    public bool CheckStopAutoRun()
    {
        if (!this.IsAuto)
        {
            return false;
        }
        if (this.mSlotAutoStop == null)
        {
            return false;
        }
        if (this.mSlotAutoStop.Bonuslimit && this.mSlotAutoStop.BonusTime <= this.BonusTime)
        {
            return true;
        }
        if (this.mSlotAutoStop.Coinlimit && this.mSlotAutoStop.CoinTime < this.UI.Coin.Value)
        {
            return true;
        }
        if (this.mSlotAutoStop.Cyclelimit && this.mSlotAutoStop.CycleTime <= this.CycleTime)
        {
            return true;
        }
        if (this.mSlotAutoStop.Lottory && this.mSlotAutoStop.LottoryGet)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Bonus is judged from NowMode, the mode of the spin in progress, using the same three modes
    /// as CheckIsBonus.
    /// </summary>
    protected override bool GetIsBonus()
    {
        return this.mNowMode == eFlowerGameKind.FGMKind_BigBonus || this.mNowMode == eFlowerGameKind.FGMKind_BigBonusJC || this.mNowMode == eFlowerGameKind.FGMKind_JaCinBonus;
    }

    /// <summary>
    /// Passes the auto flag to every reel that already exists and switches the auto button sprites
    /// and effect. mAutoArt is assigned by LoadAutoArt, so this expects Load_Audio to have got that
    /// far.
    /// </summary>
    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        UIButton component = this.mUI.FindChild("Panel_FlowerSlot/InfoContainer/Button_Auto").GetComponent<UIButton>();
        if (this.FBarI != null)
        {
            this.FBarI.SetAuto(vIsAuto);
        }
        if (this.FBarII != null)
        {
            this.FBarII.SetAuto(vIsAuto);
        }
        if (this.FBarIII != null)
        {
            this.FBarIII.SetAuto(vIsAuto);
        }
        if (vIsAuto)
        {
            component.normalSprite = "auto_b02";
            component.hoverSprite = component.normalSprite;
            this.mAutoArt.SetActive(true);
            return;
        }
        component.normalSprite = "auto_b01";
        component.hoverSprite = "autoHover_b01";
        this.mAutoArt.SetActive(false);
    }

    /// <summary>
    /// SetRegID, SetTableID, SetCoin, SetCycle, SetTotalCycle and SetBonusMoney keep the base value
    /// and mirror it to the UI element when that element exists. The luck, money and bonus-count
    /// overrides below do neither.
    /// </summary>
    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);
        if (this.UI.RegID != null)
        {
            this.UI.RegID.Value = (int)vRegID;
        }
    }

    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);
        if (this.UI.TableID != null)
        {
            this.UI.TableID.Value = (int)vTableID;
        }
    }

    protected override void SetLuckHp(ushort vLuckHp)
    {
    }

    protected override void SetMoney(int vMoney)
    {
    }

    protected override void SetCoin(int vCoin)
    {
        base.SetCoin(vCoin);
        if (this.UI.Coin != null)
        {
            this.UI.Coin.Value = vCoin;
        }
    }

    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);
        if (this.UI.Cycle != null)
        {
            this.UI.Cycle.Value = vCycle;
        }
    }

    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);
        if (this.UI.TotalCycle != null)
        {
            this.UI.TotalCycle.Value = vTotalCycle;
        }
    }

    protected override void SetBonusCount(int vBonusCount)
    {
    }

    protected override void SetBonusMoney(int vBonusMoney)
    {
        base.SetBonusMoney(vBonusMoney);
        if (this.UI.BonusMoney != null)
        {
            this.UI.BonusMoney.Value = vBonusMoney;
        }
    }

    private void SetBetCredit(int vCredit)
    {
        if (this.UI.Credit != null)
        {
            this.UI.Credit.Value = vCredit;
        }
    }

    /// <summary>
    /// Like the other private Set* helpers, this stores the value and mirrors it to the matching UI
    /// number only when that element is present; a missing element just skips the display.
    /// </summary>
    private void SetBBCount(ushort vCount)
    {
        this.mBBCount = vCount;
        if (this.UI.BB != null)
        {
            this.UI.BB.Value = (int)vCount;
        }
    }

    private void SetRBCount(ushort vCount)
    {
        this.mRBCount = vCount;
        if (this.UI.RB != null)
        {
            this.UI.RB.Value = (int)vCount;
        }
    }

    private void SetLEDNum(int vNum)
    {
        this.mLEDNum = vNum;
        if (this.UI.LEDNum != null)
        {
            this.UI.LEDNum.Value = vNum;
        }
    }

    private void SetGetCoin(int vCoin)
    {
        if (this.UI.Hit != null)
        {
            this.UI.Hit.Value = vCoin;
        }
    }

    private void SetCount(byte vCount)
    {
        this.mCount = vCount;
        if (this.UI.Count != null)
        {
            this.UI.Count.Value = (int)vCount;
        }
    }

    private void SetCount2(byte vCount)
    {
        this.mCount2 = vCount;
        if (this.UI.Count2 != null)
        {
            this.UI.Count2.Value = (int)vCount;
        }
    }

    private void SetCount3(byte vCount)
    {
        this.mCount3 = vCount;
        if (this.UI.Count3 != null)
        {
            this.UI.Count3.Value = (int)vCount;
        }
    }

    /// <summary>
    /// Restores state on entering the game from a server buffer, read in this order: bet multiple
    /// (byte), total cycles and cycles (int), pending BB and RB counts (ushort), current mode
    /// (byte), bonus count and red bonus count (ushort), red bonus number (byte). It then rebuilds
    /// the mode display with vIsPowerSet true. That resumes bonus music, LED looping and the
    /// machine's bonus state without the entry bookkeeping.
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        ByteArrayBuffer byteArrayBuffer = (ByteArrayBuffer)vValue;
        this.BetMultiple = byteArrayBuffer.ReadByte();
        this.TotalCycle = byteArrayBuffer.ReadInt();
        this.Cycle = byteArrayBuffer.ReadInt();
        this.mBBNowCount = byteArrayBuffer.ReadUShort();
        this.mRBNowCount = byteArrayBuffer.ReadUShort();
        this.NowMode = (eFlowerGameKind)byteArrayBuffer.ReadByte();
        Debug.Log("DoInto-NowMode  " + this.NowMode.ToString());
        this.BonusCount = byteArrayBuffer.ReadUShort();
        this.RedBonusCount = byteArrayBuffer.ReadUShort();
        this.RedBonusNum = byteArrayBuffer.ReadByte();
        // Count receives RedBonusNum + 1 here and in Balancing, so RedBonusNum 0 displays 1.
        this.DoChangeMode(this.NowMode, (byte)(this.RedBonusNum + 1), this.RedBonusCount, this.BonusCount, true);
        this.Coin = 0;
        // Shows the current jackpot from JPMgr; SetPrize ignores any kind other than 12.
        this.SetPrize(12, GameInfo.JPMgr.FlowerPrize);
        this.UpdateBonusCount();
        this.SetGetActCycle();
    }

    /// <summary>
    /// Returns the slot to idle after Balancing. The stop count becomes 0, the status NONE, the
    /// displayed credit and payout 0, the stored server result is cleared and the machine is reset.
    /// The next DoButton therefore places a bet.
    /// </summary>
    public override void DoReset()
    {
        this.mStopCount = 0;
        this.BetCredit = 0;
        this.GetCoin = 0;
        this.mStatus = eFlowerStatus.NONE;
        this.mOpenData.Line = 0;
        this.mOpenData.Order = 0;
        this.mOpenData.Pic = eFlowerPic.NONE;
        this.mOpenData.Prize = eFlowerPrize.NONE;
        this.mOpenData.Rate = 0;
        this.mMachine.Reset();
    }

    /// <summary>
    /// Sent once, at the end of DoInto, with a single int payload.
    /// </summary>
    private void SetGetActCycle()
    {
        ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
        byteArrayBuffer.WriteInt(69);
        GameInfo.NetMgr.SendMessage(254, 1, byteArrayBuffer);
    }

    /// <summary>
    /// Turns a prize record into the stop instructions the reels use: the prize, the picture that
    /// should line up (GetPic), the payout rate, a stop line (GetStopLine) and an order
    /// (GetStopOrder). The line depends on NowMode, so this must run before Balancing updates the
    /// mode.
    /// </summary>
    public override void DoOpenLottery(object vValue = null)
    {
        rPrizeData vPrizeData = (rPrizeData)vValue;
        this.mOpenData.Prize = (eFlowerPrize)vPrizeData.PrizeKind;
        this.mOpenData.Pic = this.GetPic(vPrizeData.PrizeKind);
        this.mOpenData.Rate = (byte)vPrizeData.PrizeRate;
        this.mOpenData.Line = this.GetStopLine(vPrizeData.PrizeKind);
        this.mOpenData.Order = this.GetStopOrder();
        if (this.mOpenData.Prize == eFlowerPrize.REGUBONUS)
        {
            // Random.Range with int bounds excludes the upper bound, so this yields 1 or 2.
            this.mReguIndex = this.GetRandomNum(1, 3);
        }
    }

    /// <summary>
    /// Advances the auto-stop counters. Kind 1 (bonus entry, from DoChangeMode) adds to BonusTime
    /// when the bonus limit is on. Any other kind (each startup) adds to CycleTime when the cycle
    /// limit is on. Nothing happens without settings.
    /// </summary>
    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (this.mSlotAutoStop == null)
        {
            return;
        }
        if (vKind == 1)
        {
            if (this.mSlotAutoStop.Bonuslimit)
            {
                this.BonusTime++;
            }
            return;
        }
        if (this.mSlotAutoStop.Cyclelimit)
        {
            this.CycleTime++;
        }
    }

    /// <summary>
    /// Returns an int from vMaxNum inclusive up to vMinNum exclusive, as the int overload of
    /// Random.Range does.
    /// </summary>
    private int GetRandomNum(int vMaxNum, int vMinNum)
    {
        return UnityEngine.Random.Range(vMaxNum, vMinNum);
    }

    public eFlowerPic GetPic(byte vPrize)
    {
        return this.GetPic((eFlowerPrize)vPrize);
    }

    /// <summary>
    /// Maps a prize to the picture the reels must line up. Both replay kinds give REPLAY and both
    /// flower prizes give FLOWER. BIGBONUS gives MFLOWER and REGUBONUS gives ANYFLOWER. NONE, ZERO
    /// and Bar give NONE, and any other value gives UNLIMIT.
    /// </summary>
    public eFlowerPic GetPic(eFlowerPrize vPrize)
    {
        switch (vPrize)
        {
            case eFlowerPrize.NONE:
            case eFlowerPrize.ZERO:
                return eFlowerPic.NONE;
            case eFlowerPrize.REPLAY:
            case eFlowerPrize.JACREPLAY:
                return eFlowerPic.REPLAY;
            case eFlowerPrize.BELL:
                return eFlowerPic.BELL;
            case eFlowerPrize.FLOWER1:
            case eFlowerPrize.FLOWER2:
                return eFlowerPic.FLOWER;
            case eFlowerPrize.MELON:
                return eFlowerPic.MELON;
            case eFlowerPrize.BIGBONUS:
                return eFlowerPic.MFLOWER;
            case eFlowerPrize.REGUBONUS:
                return eFlowerPic.ANYFLOWER;
            case eFlowerPrize.Bar:
                return eFlowerPic.NONE;
            default:
                return eFlowerPic.UNLIMIT;
        }
    }

    /// <summary>
    /// Bonus spins get a random order 0–5; other spins use 0.
    /// </summary>
    private int GetStopOrder()
    {
        if (this.IsBonus)
        {
            return UnityEngine.Random.Range(0, 6);
        }
        return 0;
    }

    private byte GetStopLine(byte vPrize)
    {
        return this.GetStopLine((eFlowerPrize)vPrize);
    }

    private byte GetStopLine(eFlowerPrize vPrize)
    {
        int vLine = 0;
        switch (vPrize)
        {
            case eFlowerPrize.ZERO:
            case eFlowerPrize.UNLIMIT:
                break;
            default:
                vLine = UnityEngine.Random.Range(0, 5) + 1;
                if (vPrize == eFlowerPrize.FLOWER1)
                {
                    vLine = 2;
                }
                if (vPrize == eFlowerPrize.FLOWER2)
                {
                    vLine = new int[]
                    {
                            4,
                            5
                    }[UnityEngine.Random.Range(0, 2)];
                }
                if (this.NowMode == eFlowerGameKind.FGMKind_JaCinBonus || this.NowMode == eFlowerGameKind.FGMKind_BigBonusJC)
                {
                    vLine = 2;
                }
                break;
        }
        return (byte)vLine;
    }

    /// <summary>
    /// Ignores its argument; it only zeroes TransferTime when no lottery money is waiting to be
    /// shown.
    /// </summary>
    public override void DoRecord(object vValue = null)
    {
        if (this.mLottoryMoney == 0UL)
        {
            this.TransferTime = 0;
        }
    }

    /// <summary>
    /// First step of a spin. If the bet is refused because of too few coins, auto play is turned
    /// off and DoRate is called; other refusals just return. If an auto-stop limit has been
    /// reached, the dialog opens instead and the status stays NONE. Otherwise the status moves to
    /// BET, the credit is shown, and bet numbers light: 1 in the two JaCin modes, 3 otherwise.
    /// </summary>
    public override void DoBet(object vValue = null)
    {
        if (!this.CheckCanBet())
        {
            if (this.Coin < this.BaseBet)
            {
                this.IsAuto = false;
                this.DoRate();
            }
            return;
        }
        if (this.CheckStopAutoRun())
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(115));
            return;
        }
        this.mStatus = eFlowerStatus.BET;
        this.BetCredit = (int)this.mBetMultiple;
        this.mMachine.SetBet();
        Debug.Log((byte)this.NowMode);
        if (this.NowMode == eFlowerGameKind.FGMKind_JaCinBonus || this.NowMode == eFlowerGameKind.FGMKind_BigBonusJC)
        {
            base.StartCoroutine(this.mMachine.SetBetNum(1));
        }
        else
        {
            base.StartCoroutine(this.mMachine.SetBetNum(3));
        }
        if (this.NowMode == eFlowerGameKind.FGMKind_General)
        {
            this.FlowerLed.SetLEDInit();
        }
        this.DoPlaySound(3);
    }

    /// <summary>
    /// Sound indices: 1 big bonus music, 2 JaCin bonus music, 3 bet, 4 reel start, 5 reel stop, 6
    /// prize, 7 seven, 8 star. Any other value plays nothing.
    /// </summary>
    private void DoPlaySound(byte vSoundIdx)
    {
        switch (vSoundIdx)
        {
            case 1:
                this.mAud_Bonus.Play();
                return;
            case 2:
                this.mAud_JcianBonus.Play();
                return;
            case 3:
                this.mAud_BarBet.Play();
                return;
            case 4:
                this.mAud_BarStartUp.Play();
                return;
            case 5:
                this.mAud_BarStop.Play();
                return;
            case 6:
                this.mAud_Prize.Play();
                return;
            case 7:
                this.mAud_Seven.Play();
                return;
            case 8:
                this.mAud_Star.Play();
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Runs automatic item use when enabled and clears IsSetStopDown so Send_SupplyStopdown may
    /// fire once for this spin. It then asks the server to start. The reels actually start in
    /// Rcv_Startup or Send_SupplyStopdown.
    /// </summary>
    public override void DoStartup()
    {
        if (!this.CheckCanStartup())
        {
            return;
        }
        if (this.IsAutoItem)
        {
            this.UI.ItemBar.DoAutoUseItem();
        }
        this.IsSetStopDown = false;
        this.Send_Startup();
    }

    /// <summary>
    /// Stops one reel. BarID 0 means the next spinning reel in order I, II, III, which is what
    /// DoButton and auto play send. Each accepted stop advances the status one step and raises the
    /// stop count; after the third stop the status is STOPDOWN3 and DoBarEffect runs. An ID that
    /// names a reel already stopped, or an ID outside 1–3, is ignored.
    /// </summary>
    public override void DoStopdown(object vValue = null)
    {
        rFlowerStopdown vStopdown = (rFlowerStopdown)vValue;
        if (!this.CheckCanStopdown())
        {
            return;
        }
        if (vStopdown.BarID == 0)
        {
            if (this.mFBarI.IsStart)
            {
                vStopdown.BarID = 1;
            }
            else if (this.mFBarII.IsStart)
            {
                vStopdown.BarID = 2;
            }
            else if (this.mFBarIII.IsStart)
            {
                vStopdown.BarID = 3;
            }
        }
        OUIFlowerBar bar = this.GetBar(vStopdown.BarID);
        if (bar != null && bar.IsStart)
        {
            this.mStatus++;
            this.mStopCount += 1;
            this.DoPlaySound(5);
            // The reel receives the picture and line that DoButton took from the stored server
            // result.
            bar.DoStopDown(vStopdown.Pic, vStopdown.Line);
            this.mMachine.SetBetLightOff(vStopdown.BarID);
            if (this.mStopCount == 3)
            {
                this.DoBarEffect();
                return;
            }
        }
    }

    /// <summary>
    /// For a server Bar result, darkens all three reels once the last one has stopped. Flicking
    /// later plays the bar effect and relights them.
    /// </summary>
    private void DoBarEffect()
    {
        if (this.Prize == eFlowerPrize.Bar)
        {
            this.FBarI.DoBarDark();
            this.FBarII.DoBarDark();
            this.FBarIII.DoBarDark();
        }
    }

    /// <summary>
    /// Recomputes the prize from what the three reels show and compares it with the server's
    /// result. For a Bar result, a real client-side prize is only logged. Otherwise, if the prizes
    /// differ and the server gave one, auto play is turned off and a message lists server prize,
    /// client prize and game mode. Balancing then runs with the server's rate, the client-side
    /// prize and the next mode.
    /// </summary>
    public override void DoBalance()
    {
        if (!this.CheckCanBalance())
        {
            return;
        }
        // Setting BALANCE first makes CheckCanBalance fail for repeated calls while the coroutine
        // runs.
        this.mStatus = eFlowerStatus.BALANCE;
        rFlowerBarPic vBar1 = default(rFlowerBarPic);
        rFlowerBarPic vBar2 = default(rFlowerBarPic);
        rFlowerBarPic vBar3 = default(rFlowerBarPic);
        vBar1 = this.FBarI.GetBarPic();
        vBar2 = this.FBarII.GetBarPic();
        vBar3 = this.FBarIII.GetBarPic();
        eFlowerPrize prize = this.GetPrize(vBar1, vBar2, vBar3);
        Debug.Log("Balance-Prize " + prize);
        Debug.Log("Balance-OpenData" + this.mOpenData.Prize);
        if (this.Prize == eFlowerPrize.Bar)
        {
            if (prize != eFlowerPrize.NONE && prize != eFlowerPrize.ZERO)
            {
                GameInfo.DebugMsg(string.Format("mPrize {0} mLine {1} vPrize {2}", this.Prize, this.Line, prize));
            }
        }
        else if (prize != this.Prize && this.mOpenData.Prize != eFlowerPrize.NONE)
        {
            this.IsAuto = false;
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", string.Concat(new string[]
            {
                    "獎項不符,Server--",
                    this.mOpenData.Prize.ToString(),
                    "--Client--",
                    prize.ToString(),
                    "GameMode--",
                    this.GameMode.ToString()
            }), null));
            GameInfo.DebugMsg(string.Format("mPrize {0} mLine {1} vPrize {2}", this.Prize, this.Line, prize));
        }
        GameInfo.DebugMsg("Get Prize " + prize.ToString());
        this.UI.ItemBar.DoUseItem(false);
        GameInfo.CoroutineMgr.StartCoroutine(this.Balancing(this.mOpenData.Rate, prize, this.mGameMode), null);
    }

    /// <summary>
    /// Auto play presses the button with reel 0, so DoButton decides between bet, startup and the
    /// next stop.
    /// </summary>
    public override void DoAutoRun()
    {
        if (!this.CheckCanAutoRun())
        {
            return;
        }
        this.DoButton(0);
    }

    /// <summary>
    /// Applies the mode that follows a spin, or the mode restored by DoInto, to counters, music,
    /// LEDs and bet multiple. It runs before Balancing copies GameMode into NowMode, so NowMode
    /// still holds the previous mode and NowMode != GameMode marks a transition. vIsPowerSet true
    /// restores the bonus presentation without entry bookkeeping. With false, entry from BonusReady
    /// or General sets LEDNum to 15, publishes BB/RB counts, records TransferTime and counts a
    /// bonus entry. Bonus modes zero Cycle.
    /// </summary>
    private void DoChangeMode(eFlowerGameKind vMode, byte vRedBonusNum, ushort vRedBonusCount, ushort vBonusCount, bool vIsPowerSet = false)
    {
        switch (vMode)
        {
            // General play hides both counters. On leaving a bonus it also stops both bonus tracks
            // and clears the machine's bonus state.
            case eFlowerGameKind.FGMKind_General:
                this.mCountObj.SetActive(false);
                this.mCount2Obj.SetActive(false);
                if (this.NowMode != this.GameMode)
                {
                    this.mAud_Bonus.Stop();
                    this.mAud_JcianBonus.Stop();
                    this.mMachine.IsBonus = false;
                }
                return;
            case eFlowerGameKind.FGMKind_BonusReady:
                return;
            // Big bonus uses the COUNT2 panel with Count3, and the bet multiple becomes 3. The
            // byte cast keeps only the low byte of vBonusCount, so 300 would show as 44.
            case eFlowerGameKind.FGMKind_BigBonus:
                this.mCountObj.SetActive(false);
                this.mCount2Obj.SetActive(true);
                this.Count3 = (byte)vBonusCount;
                if (!vIsPowerSet)
                {
                    if (this.NowMode == eFlowerGameKind.FGMKind_BonusReady || this.NowMode == eFlowerGameKind.FGMKind_General)
                    {
                        this.FlowerLed.IsLoop = true;
                        this.LEDNum = 15;
                        this.UpdateBonusCount();
                        this.mMachine.IsBonus = true;
                        this.TransferTime = this.Cycle;
                        this.DoAutoStopInfo(1);
                    }
                }
                else
                {
                    this.FlowerLed.IsLoop = true;
                    this.mMachine.IsBonus = true;
                    this.mAud_Bonus.Play();
                }
                if (this.NowMode != this.GameMode)
                {
                    this.mAud_Bonus.Play();
                    this.mAud_JcianBonus.Stop();
                }
                this.BetMultiple = 3;
                this.Cycle = 0;
                this.BonusKind = 1;
                return;
            // JaCin bonus uses the COUNT panel with Count and Count2 and bets 1 credit.
            case eFlowerGameKind.FGMKind_JaCinBonus:
                this.mCount2Obj.SetActive(false);
                this.mCountObj.SetActive(true);
                this.Count = vRedBonusNum;
                this.Count2 = (byte)vRedBonusCount;
                if (!vIsPowerSet)
                {
                    if (this.NowMode == eFlowerGameKind.FGMKind_BonusReady || this.NowMode == eFlowerGameKind.FGMKind_General)
                    {
                        this.FlowerLed.IsLoop = true;
                        this.LEDNum = 15;
                        this.UpdateBonusCount();
                        this.mMachine.IsBonus = true;
                        this.TransferTime = this.Cycle;
                        this.DoAutoStopInfo(1);
                    }
                }
                else
                {
                    this.FlowerLed.IsLoop = true;
                    this.mMachine.IsBonus = true;
                    this.mAud_JcianBonus.Play();
                }
                if (this.NowMode != this.GameMode)
                {
                    this.mAud_Bonus.Stop();
                    this.mAud_JcianBonus.Play();
                }
                this.BetMultiple = 1;
                this.Cycle = 0;
                this.BonusKind = 2;
                return;
            // BigBonusJC shows the JaCin counters and bets 1, but leaves BonusKind, LEDNum and the
            // auto-stop counters unchanged.
            case eFlowerGameKind.FGMKind_BigBonusJC:
                this.mCount2Obj.SetActive(false);
                this.mCountObj.SetActive(true);
                this.Count = vRedBonusNum;
                this.Count2 = (byte)vRedBonusCount;
                this.BetMultiple = 1;
                this.Cycle = 0;
                if (this.NowMode != this.GameMode)
                {
                    this.mAud_Bonus.Stop();
                    this.mAud_JcianBonus.Play();
                }
                if (vIsPowerSet)
                {
                    this.mAud_JcianBonus.Play();
                    this.FlowerLed.IsLoop = true;
                    this.mMachine.IsBonus = true;
                }
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// One input that advances the spin: NONE bets, BET starts the reels, and STARTUP to STOPDOWN2
    /// stop the next reel; other statuses do nothing. A press within 5,000,000 ticks of StartTick
    /// is dropped; DateTime ticks are 100 ns, so that is 0.5 s. Presses during the one-second delay
    /// after a startup are also dropped. StartTick updates on any press that passes both checks,
    /// even one the status ignores.
    /// </summary>
    public void DoButton(int vBarID = 0)
    {
        long vNextTick = this.StartTick + 5000000L;
        long ticks = DateTime.Now.Ticks;
        if (vNextTick > ticks)
        {
            return;
        }
        if (this.mBetDelayTime > 0f)
        {
            return;
        }
        switch (this.mStatus)
        {
            case eFlowerStatus.NONE:
                this.DoBet(null);
                break;
            case eFlowerStatus.BET:
                this.DoStartup();
                this.mBetDelayTime = 1f;
                break;
            case eFlowerStatus.STARTUP:
            case eFlowerStatus.STOPDOWN1:
            case eFlowerStatus.STOPDOWN2:
                // Passes the stored picture and line; vBarID 0 lets DoStopdown pick the reel.
                this.DoStopdown(new rFlowerStopdown(vBarID, this.Pic, this.Line));
                break;
        }
        this.StartTick = ticks;
    }

    public void DoEffect(string vName, float vTime)
    {
        GameInfo.CoroutineMgr.StartCoroutine(this.Load_Effect(vName, vTime), null);
    }

    /// <summary>
    /// Loads an effect prefab, moves it under the UI shell and destroys it after vTime seconds.
    /// Assigning Transform.parent keeps the world position, so the prefab's own local position,
    /// rotation and scale are saved first and reapplied. The object needs a Renderer on its root;
    /// sorting order 1 draws it after lower orders in its layer.
    /// </summary>
    private IEnumerator Load_Effect(string vName, float vTime)
    {
        TResObject vObj;
        vObj = new TResObject();
        string vBundleName = Const_Common.GetGameBundle(this.GetUI().GameType, eBundleKind.Effect);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, vName, vObj, false, true), null);
        GameObject gameObject = vObj.Obj as GameObject;
        if (gameObject != null)
        {
            Vector3 localPosition = gameObject.transform.localPosition;
            Vector3 localEulerAngles = gameObject.transform.localEulerAngles;
            Vector3 localScale = gameObject.transform.localScale;
            gameObject.transform.parent = this.mUI.Shell.Transform;
            gameObject.transform.localPosition = localPosition;
            gameObject.transform.localEulerAngles = localEulerAngles;
            gameObject.transform.localScale = localScale;
            gameObject.GetComponent<Renderer>().sortingOrder = 1;
            UnityEngine.Object.Destroy(gameObject, vTime);
        }
        vObj.Dispose();
        yield break;
    }

    /// <summary>
    /// Gives the LED helper a pattern index, that pattern's play time from
    /// Const_Flower.mLEDPlayTime[vKind] and the power-set flag, so vKind must be a valid index into
    /// that table. Kinds 0–2 come from Rcv_Stopdown, 3 and 4 from Flicking, and 5 from BonusOver.
    /// </summary>
    public void DoPlayLED(byte vKind, bool vIsPowerSet = false)
    {
        rFlowerLEDStatus status;
        status = default(rFlowerLEDStatus);
        status.Index = vKind;
        status.PlayerTime = Const_Flower.mLEDPlayTime[(int)vKind];
        status.IsPowerSet = vIsPowerSet;
        this.mFlowerLed.LEDStatus = status;
    }

    /// <summary>
    /// Each Send_* method returns without sending when the role is not logged in. Send_Info opens
    /// the data dialog instead of sending.
    /// </summary>
    protected override void Send_Quit()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(24, 4, vMsg);
    }

    protected override void Send_Keep()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(24, 9, vMsg);
    }

    protected override void Send_Info()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(115, new OnUIClickEvent(this.Button_SlotDataInfo_Close), ""));
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
        byteArrayBuffer.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage(24, 7, byteArrayBuffer);
    }

    /// <summary>
    /// Empty request; the reels start when Rcv_Startup or Send_SupplyStopdown runs.
    /// </summary>
    protected override void Send_Startup()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(24, 5, vMsg);
    }

    protected override void Send_Stopdown(object vValue = null)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(24, 6, vMsg);
    }

    /// <summary>
    /// Alternate start path. It starts the reels, animation and sound, counts a cycle for auto stop
    /// and requests the stop result, but skips the coin, cycle and LED updates of Rcv_Startup.
    /// IsSetStopDown makes a second call in the same spin return at once.
    /// </summary>
    public override void Send_SupplyStopdown()
    {
        if (this.IsSetStopDown)
        {
            return;
        }
        this.IsGetStopDowm = false;
        this.FBarI.DoStartUp();
        this.FBarII.DoStartUp();
        this.FBarIII.DoStartUp();
        this.mMachine.PlayBetAnimation();
        this.DoPlaySound(4);
        this.DoAutoStopInfo(0);
        this.Send_Stopdown(null);
        this.IsSetStopDown = true;
    }

    /// <summary>
    /// Server reply to the startup. The new coin balance (int) is read first, then the reply is
    /// dropped unless startup is still allowed. Otherwise the reels start; Cycle counts only
    /// outside bonus while TotalCycle counts every time. In bonus, LEDNum drops by the bet
    /// multiple, so 15 becomes 12 at multiple 3. The stop result is requested right away.
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        int vMoney = vMsg.ReadInt();
        if (!this.CheckCanStartup())
        {
            return;
        }
        this.IsGetStopDowm = false;
        this.FBarI.DoStartUp();
        this.FBarII.DoStartUp();
        this.FBarIII.DoStartUp();
        this.mMachine.PlayBetAnimation();
        this.DoPlaySound(4);
        if (!this.IsBonus)
        {
            this.Cycle++;
        }
        this.TotalCycle++;
        this.Coin = vMoney;
        if (this.IsBonus)
        {
            this.LEDNum -= (int)this.mBetMultiple;
        }
        this.CoinIn += this.BaseBet;
        this.DoAutoStopInfo(0);
        this.Send_Stopdown(null);
    }

    /// <summary>
    /// Reads the spin result in this order: coin after the spin (int), next game mode, a byte
    /// passed to rPrizeData as vPrizeRate, jackpot value (int) and LED kind. Five bonus fields
    /// follow only when the next mode is a bonus mode, so the reads must stay in this order. The
    /// result is stored through DoOpenLottery and the LED pattern is chosen. Setting STARTUP and
    /// IsGetStopDowm then lets the reels be stopped. The coin value is kept in NowCoin and shown
    /// only after Balancing.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        int nowCoin = vMsg.ReadInt();
        byte vGameMode = vMsg.ReadByte();
        byte vPrizeRate = vMsg.ReadByte();
        int vJPPrize = vMsg.ReadInt();
        byte vLEDKind = vMsg.ReadByte();
        this.mGameMode = (eFlowerGameKind)vGameMode;
        if (this.mGameMode == eFlowerGameKind.FGMKind_BigBonus || this.mGameMode == eFlowerGameKind.FGMKind_JaCinBonus || this.mGameMode == eFlowerGameKind.FGMKind_BigBonusJC)
        {
            this.BonusCount = vMsg.ReadUShort();
            this.RedBonusCount = vMsg.ReadUShort();
            this.RedBonusNum = vMsg.ReadByte();
            this.mBBNowCount = vMsg.ReadUShort();
            this.mRBNowCount = vMsg.ReadUShort();
        }
        this.NowCoin = nowCoin;
        this.DoOpenLottery(new rPrizeData(vPrizeRate, vJPPrize));
        // LED kind 3 with the byte value 6 is kept as is. Otherwise, unless the next mode is
        // BonusReady, CheckPlayLED replaces the server's kind with 1, 2 or 0 based on the mode
        // change.
        if (vLEDKind == 3 && vPrizeRate == 6)
        {
            vLEDKind = 3;
        }
        else if (this.GameMode != eFlowerGameKind.FGMKind_BonusReady)
        {
            vLEDKind = this.CheckPlayLED(vLEDKind);
        }
        if (vLEDKind != 0)
        {
            this.mAud_BonusReady.Play();
            if (vLEDKind == 1)
            {
                // Kind 1 plays LED pattern 0 or 1 at random, since Range(0, 2) gives 0 or 1. Kind
                // 2 plays pattern 1 and kind 3 plays pattern 2. Any nonzero kind also plays the
                // bonus-ready sound and starts the flower flash.
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    this.DoPlayLED(0, false);
                }
                else
                {
                    this.DoPlayLED(1, false);
                }
            }
            else if (vLEDKind == 2)
            {
                this.DoPlayLED(1, false);
            }
            else if (vLEDKind == 3)
            {
                this.DoPlayLED(2, false);
            }
            this.mMachine.IsFlowerFlash = true;
        }
        this.mStatus = eFlowerStatus.STARTUP;
        this.IsGetStopDowm = true;
        if (!this.IsPlayedGame)
        {
            this.IsPlayedGame = true;
        }
    }

    /// <summary>
    /// Starts the reels without a server round trip; pairs with FakerStopDown.
    /// </summary>
    public void FakerStatUp()
    {
        this.FBarI.DoStartUp();
        this.FBarII.DoStartUp();
        this.FBarIII.DoStartUp();
    }

    /// <summary>
    /// Supplies a local stop result from mDebugPrizeKind and mDebugMode in place of Rcv_Stopdown.
    /// BIGBONUS and REGUBONUS results also get the bonus-ready LED and sound. The status becomes
    /// STARTUP so the reels can be stopped.
    /// </summary>
    public void FakerStopDown()
    {
        this.mStatus = eFlowerStatus.STARTUP;
        this.DoOpenLottery(new rPrizeData((byte)this.mDebugPrizeKind, 0));
        this.IsGetStopDowm = true;
        this.GameMode = (eFlowerGameKind)this.mDebugMode;
        Debug.Log((byte)this.GameMode);
        if (this.Prize == eFlowerPrize.BIGBONUS)
        {
            this.mAud_BonusReady.Play();
            this.DoPlayLED(0, false);
        }
        if (this.Prize == eFlowerPrize.REGUBONUS)
        {
            this.mAud_BonusReady.Play();
            this.DoPlayLED(1, false);
        }
    }

    /// <summary>
    /// Reads a result byte and the new coin count. Result 0 applies the coins, re-enables auto and
    /// turns auto back on if it was on before (IsPreAuto). Result 1 opens the shop prompt and 99
    /// shows a message; any other value is only logged. On failure the coin value is read but not
    /// used.
    /// </summary>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        int vResult = (int)vMsg.ReadByte();
        int vCoin = vMsg.ReadInt();
        if (vResult != 0)
        {
            if (vResult == 1)
            {
                string message = this.ShopIntroduction + Const_Common.GetDataString(60061);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", message, Const_Common.GetDataString(65111), new OnUIClickEvent(this.Button_OpenShop), true, 0f, null));
                return;
            }
            if (vResult == 99)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292), null));
                return;
            }
            GameInfo.DebugMgr.AddMsg("Rcv_ChangeCoin " + vResult);
            return;
        }
        else
        {
            this.Coin = vCoin;
            this.IsOpenAuto = true;
            if (this.IsPreAuto)
            {
                this.IsAuto = true;
                return;
            }
        }
    }

    public override void Rcv_UseItem()
    {
        this.UI.ItemBar.DoUseItem(true);
    }

    /// <summary>
    /// mUI is held as the base UI type; this cast and GetSlotAutoStop's expose the flower-specific
    /// UI and auto-stop settings.
    /// </summary>
    private TUI_FlowerSlot GetUI()
    {
        return (TUI_FlowerSlot)this.mUI;
    }

    private TFlowerSlotAutoStop GetSlotAutoStop()
    {
        return (TFlowerSlotAutoStop)this.mSlotAutoStop;
    }

    /// <summary>
    /// Maps IDs 1–3 to the bars; any other ID gives null, which DoStopdown then ignores.
    /// </summary>
    private OUIFlowerBar GetBar(int vBarID)
    {
        if (vBarID == 1)
        {
            return this.FBarI;
        }
        if (vBarID == 2)
        {
            return this.FBarII;
        }
        if (vBarID != 3)
        {
            return null;
        }
        return this.FBarIII;
    }

    /// <summary>
    /// Flattens the reels into a ten-entry grid. Index 0 is unused, 1–3 are bar I Pic1–Pic3, 4–6
    /// are bar II and 7–9 are bar III. All the line tables index into this layout.
    /// </summary>
    public eFlowerPrize GetPrize(rFlowerBarPic vBar1, rFlowerBarPic vBar2, rFlowerBarPic vBar3)
    {
        eFlowerPic[] vPrizePic = new eFlowerPic[]
        {
                eFlowerPic.NONE,
                vBar1.Pic1,
                vBar1.Pic2,
                vBar1.Pic3,
                vBar2.Pic1,
                vBar2.Pic2,
                vBar2.Pic3,
                vBar3.Pic1,
                vBar3.Pic2,
                vBar3.Pic3
        };
        return this.GetPrize(vPrizePic);
    }

    /// <summary>
    /// Evaluates the grid in a fixed priority: big bonus, regular bonus, replay, melon, bell,
    /// FLOWER1, FLOWER2, else ZERO. The first match wins, so a grid with both a replay line and a
    /// bell line returns REPLAY. It never returns NONE or Bar, and the line count is only logged.
    /// </summary>
    public eFlowerPrize GetPrize(eFlowerPic[] vPrizePic)
    {
        int lineCount = this.GetLineCount(vPrizePic);
        if (lineCount > 1)
        {
            GameInfo.DebugMsg("Get Line Count: " + lineCount.ToString());
        }
        if (this.CheckFLOWERLine(vPrizePic))
        {
            return eFlowerPrize.BIGBONUS;
        }
        if (this.CheckReguBonusLINE(vPrizePic))
        {
            return eFlowerPrize.REGUBONUS;
        }
        if (this.CheckReplayLine(vPrizePic))
        {
            return eFlowerPrize.REPLAY;
        }
        if (this.CheckMelonLine(vPrizePic))
        {
            return eFlowerPrize.MELON;
        }
        if (this.CheckBellLine(vPrizePic))
        {
            return eFlowerPrize.BELL;
        }
        if (this.CheckFlower1(vPrizePic))
        {
            return eFlowerPrize.FLOWER1;
        }
        if (this.CheckFlower2(vPrizePic))
        {
            return eFlowerPrize.FLOWER2;
        }
        return eFlowerPrize.ZERO;
    }

    private int GetLineCount(eFlowerPic[] vPrizePic)
    {
        int vCount = 0;
        eFlowerPic vLeft = eFlowerPic.NONE;
        eFlowerPic vMiddle = eFlowerPic.NONE;
        eFlowerPic vRight = eFlowerPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            vLeft = vPrizePic[Const_Flower.FLOWERLINE[i, 1]];
            vMiddle = vPrizePic[Const_Flower.FLOWERLINE[i, 2]];
            vRight = vPrizePic[Const_Flower.FLOWERLINE[i, 3]];
            if (vLeft == vMiddle && vLeft == vRight)
            {
                vCount++;
            }
        }
        return vCount;
    }

    /// <summary>
    /// Replaces the settings and restarts the bonus, cycle and coin counters at 0.
    /// </summary>
    private void SetSlotAutoStop(TFlowerSlotAutoStop vSlotAutoStop)
    {
        this.mSlotAutoStop = vSlotAutoStop;
        this.BonusTime = 0;
        this.CycleTime = 0;
        this.CoinTime = 0;
    }

    /// <summary>
    /// Animates the jackpot number from its current value to iValue over one second. This happens
    /// only for kind 12 and not when RegID is 1. The ulong is cast to int for the display.
    /// </summary>
    public void SetPrize(byte iKind, ulong iValue)
    {
        if (iKind != 12)
        {
            return;
        }
        if (this.RegID == 1)
        {
            return;
        }
        this.mNum_JPPrize.NumJumper((int)this.mNum_JPPrize.Value, (int)iValue, 1f);
    }

    /// <summary>
    /// Settles a spin after DoBalance. It shows vGetCoin (the server rate) as the payout and plays
    /// the win presentation through Flicking, waiting for it to finish. It then applies the coin
    /// value from Rcv_Stopdown and adds the payout to CoinOut. In bonus, the payout is also added
    /// to LEDNum and mirrored to BonusMoney, for example 12 + 15 = 27. Finally it applies the new
    /// mode, runs BonusOver on a bonus-ending spin, unloads unused assets every MAX_CLEAR total
    /// cycles, promotes GameMode to NowMode and resets to idle.
    /// </summary>
    private IEnumerator Balancing(byte vGetCoin, eFlowerPrize vPrize, eFlowerGameKind vMode)
    {
        eFlowerPic vPic = this.GetPic(vPrize);
        this.GetCoin = (int)vGetCoin;
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.Flicking(vPrize, vPic), null);
        this.Coin = this.NowCoin;
        this.CoinOut += (int)vGetCoin;
        if (this.IsBonus)
        {
            this.LEDNum += (int)vGetCoin;
            this.BonusMoney = this.LEDNum;
        }
        this.DoChangeMode(this.mGameMode, (byte)(this.RedBonusNum + 1), this.RedBonusCount, this.BonusCount, false);
        if (this.CheckIsBonusOver(null))
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(this.BonusOver(), null);
        }
        if (this.TotalCycle % Const_Flower.MAX_CLEAR == 0)
        {
            Resources.UnloadUnusedAssets();
        }
        // Must come after DoChangeMode and CheckIsBonusOver, which both need the previous mode in
        // NowMode.
        this.NowMode = this.GameMode;
        this.DoReset();
        yield break;
    }

    /// <summary>
    /// Polls once per frame until Rcv_GetPrizeMoney stores a positive amount, so Flicking and
    /// Balancing wait here until it arrives. It then counts the amount up over two seconds, clears
    /// mLottoryMoney and plays the coin effect and sound. The display hides after six seconds.
    /// </summary>
    private IEnumerator LottoryBonus()
    {
        while (this.mLottoryMoney <= 0UL)
        {
            yield return new WaitForEndOfFrame();
        }
        this.UI.BonusMoneyTitle.gameObject.SetActive(true);
        this.UI.BonusMoney.gameObject.SetActive(true);
        this.UI.BonusMoney.NumJumper(0, (int)this.mLottoryMoney, 2f);
        this.mLottoryMoney = 0UL;
        this.DoEffect("Effect_Coin", 3f);
        this.mAud_ArtWord.Play();
        yield return new WaitForSeconds(6f);
        this.UI.BonusMoneyTitle.gameObject.SetActive(false);
        this.UI.BonusMoney.gameObject.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Ends a bonus. After DoRecord, the collected BonusMoney is counted up on screen and cleared,
    /// LED pattern 5 plays and the bet multiple returns to 3. After six seconds the LED loop stops
    /// and the display hides.
    /// </summary>
    private IEnumerator BonusOver()
    {
        this.DoRecord(this.BonusMoney);
        this.UI.BonusMoneyTitle.gameObject.SetActive(true);
        this.UI.BonusMoney.gameObject.SetActive(true);
        this.UI.BonusMoney.NumJumper(0, this.BonusMoney, 2f);
        this.BonusMoney = 0;
        this.DoPlayLED(5, true);
        this.DoEffect("Effect_Coin", 3f);
        this.mAud_ArtWord.Play();
        this.BetMultiple = 3;
        yield return new WaitForSeconds(6f);
        this.FlowerLed.IsLoop = false;
        this.UI.BonusMoneyTitle.gameObject.SetActive(false);
        this.UI.BonusMoney.gameObject.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Plays the win presentation for the client-side prize. ZERO with a server Bar result runs the
    /// bar effect for four seconds, then relights the reels; other ZERO spins wait two seconds.
    /// Ordinary prizes flash the winning symbols and the machine. The two bonus prizes flash with
    /// 999, and during big bonus they hand off to LottoryBonus and return early. The prize lights
    /// then follow the stored line, and four seconds pass before the flash is cleared.
    /// </summary>
    public IEnumerator Flicking(eFlowerPrize vPrize, eFlowerPic vPic)
    {
        if (vPrize != eFlowerPrize.ZERO)
        {
            if (vPrize != eFlowerPrize.BIGBONUS)
            {
                this.DoPlaySound(6);
            }
            // mPic must be set before CheckBarFlash, because CheckPic matches lines against it.
            this.mPic = vPic;
            if (vPrize != eFlowerPrize.BIGBONUS && vPrize != eFlowerPrize.REGUBONUS)
            {
                if (this.mPic != eFlowerPic.FLOWER)
                {
                    this.CheckBarFlash(vPrize);
                    // FlashBar gives the 1–3 position of the winning symbol on each bar. Minus
                    // one, it indexes BarPic's {previous, current, next}, which yields the
                    // symbol-table index to flash.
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
                if (this.NowMode == eFlowerGameKind.FGMKind_BigBonus && this.mPic == eFlowerPic.REPLAY)
                {
                    this.DoPlayLED(3, true);
                }
                this.mMachine.DoFlicking();
            }
            else
            {
                this.FBarI.DoFlicking(vPic, 999);
                this.FBarII.DoFlicking(vPic, 999);
                this.FBarIII.DoFlicking(vPic, 999);
                if (this.mNowMode == eFlowerGameKind.FGMKind_BigBonus)
                {
                    yield return GameInfo.CoroutineMgr.StartCoroutine(this.LottoryBonus(), null);
                    this.mMachine.IsFlowerFlash = false;
                    this.mMachine.IsFlash = false;
                    yield break;
                }
                if (vPrize == eFlowerPrize.BIGBONUS)
                {
                    this.DoPlayLED(4, false);
                    this.DoPlaySound(7);
                    this.DoShake(1f, 5f);
                }
                else
                {
                    this.DoPlayLED(3, false);
                }
                this.mMachine.IsFlowerFlash = false;
            }
            this.mMachine.IsFlash = true;
            if (this.Prize != eFlowerPrize.BIGBONUS || this.Prize != eFlowerPrize.REGUBONUS)
            {
                if (this.Prize == eFlowerPrize.FLOWER2)
                {
                    if (this.Line == 4)
                    {
                        base.StartCoroutine(this.mMachine.PlayPrizeFlashLight(this.Line, this.Line - 3));
                    }
                    else
                    {
                        base.StartCoroutine(this.mMachine.PlayPrizeFlashLight(this.Line, this.Line - 2));
                    }
                }
                else
                {
                    base.StartCoroutine(this.mMachine.PlayPrizeFlashLight(this.Line, 0));
                }
            }
            yield return new WaitForSeconds(4f);
        }
        else if (this.Prize == eFlowerPrize.Bar)
        {
            base.StartCoroutine(this.FBarI.DoBarEffect());
            base.StartCoroutine(this.FBarII.DoBarEffect());
            base.StartCoroutine(this.FBarIII.DoBarEffect());
            yield return new WaitForSeconds(4f);
            this.FBarI.DoBarLight();
            this.FBarII.DoBarLight();
            this.FBarIII.DoBarLight();
        }
        else
        {
            yield return new WaitForSeconds(2f);
        }
        this.mMachine.IsFlash = false;
        yield break;
    }

    /// <summary>
    /// Works out which visible symbol of each reel belongs to the winning line. For each bar it
    /// finds the table entry 1–MAX_BARPIC whose angle lies less than one unit from the bar's
    /// current rotation, because the distance is truncated to int. It records the indices before,
    /// at and after that entry, wrapping 1 back to 21 and 21 to 1. It then reads those symbols'
    /// kinds, finds the line through CheckPic and turns the line's grid indices into per-bar
    /// positions.
    /// </summary>
    public void CheckBarFlash(eFlowerPrize vPrize)
    {
        int vIndex = 0;
        int vPrev = 0;
        int vNext = 0;
        Vector3 vAngle = Vector3.zero;
        this.BarPic = new int[3][];
        eFlowerPic[][] vBarKind = new eFlowerPic[3][];
        // Each bar must rest on a listed angle; otherwise its BarPic entry is not filled for the
        // loop below.
        for (int i = 1; i < 4; i++)
        {
            if (i == 1)
            {
                vAngle = this.FBarI.transform.localEulerAngles;
            }
            else if (i == 2)
            {
                vAngle = this.FBarII.transform.localEulerAngles;
            }
            else if (i == 3)
            {
                vAngle = this.FBarIII.transform.localEulerAngles;
            }
            for (int j = 1; j < (int)(Const_Flower.MAX_BARPIC + 1); j++)
            {
                int vDistance = (int)Vector3.Distance(vAngle, Const_Flower.FLOWERBARLIST[i, j].Angle);
                if (vDistance == 0)
                {
                    vIndex = j;
                    if (vIndex == 1)
                    {
                        vPrev = 21;
                    }
                    else
                    {
                        vPrev = vIndex - 1;
                    }
                    if (vIndex == 21)
                    {
                        vNext = 1;
                    }
                    else
                    {
                        vNext = vIndex + 1;
                    }
                    this.BarPic[i - 1] = new int[]
                    {
                            vPrev,
                            vIndex,
                            vNext
                    };
                }
            }
        }
        for (int k = 0; k < 3; k++)
        {
            vBarKind[k] = new eFlowerPic[3];
            vBarKind[k][0] = Const_Flower.FLOWERBARLIST[k + 1, this.BarPic[k][0]].Kind;
            vBarKind[k][1] = Const_Flower.FLOWERBARLIST[k + 1, this.BarPic[k][1]].Kind;
            vBarKind[k][2] = Const_Flower.FLOWERBARLIST[k + 1, this.BarPic[k][2]].Kind;
        }
        this.mPrizeIndex = this.CheckPic(vBarKind[0], vBarKind[1], vBarKind[2]);
        if (this.mPrizeIndex == 0)
        {
            GameInfo.DebugMgr.AddMsg("PrizeIndex Error");
        }
        int vLine1 = Const_Flower.FLOWERLINE[this.mPrizeIndex, 1];
        int vLine2 = Const_Flower.FLOWERLINE[this.mPrizeIndex, 2];
        int vLine3 = Const_Flower.FLOWERLINE[this.mPrizeIndex, 3];
        this.FlashBar = new int[3];
        this.FlashBar[0] = vLine1;
        // Bar II and bar III use grid indices 4–6 and 7–9, so subtracting 3 and 6 gives positions
        // 1–3; for example, grid index 8 becomes 2.
        this.FlashBar[1] = vLine2 - 3;
        this.FlashBar[2] = vLine3 - 6;
    }

    public int CheckPic(eFlowerPic[] vPic1, eFlowerPic[] vPic2, eFlowerPic[] vPic3)
    {
        eFlowerPic[] array = new eFlowerPic[10];
        array[0] = eFlowerPic.NONE;
        array[1] = vPic1[0];
        array[2] = vPic1[1];
        array[3] = vPic1[2];
        array[4] = vPic2[0];
        array[5] = vPic2[1];
        array[6] = vPic2[2];
        array[7] = vPic3[0];
        array[8] = vPic3[1];
        array[9] = vPic3[2];
        eFlowerPic vLeft = eFlowerPic.NONE;
        eFlowerPic vMiddle = eFlowerPic.NONE;
        eFlowerPic vRight = eFlowerPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            vLeft = array[Const_Flower.FLOWERLINE[i, 1]];
            vMiddle = array[Const_Flower.FLOWERLINE[i, 2]];
            vRight = array[Const_Flower.FLOWERLINE[i, 3]];
            if (vLeft == this.mPic && vMiddle == this.mPic && vRight == this.mPic)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Refreshes the total cycle count and shows the reported BB and RB counts at once.
    /// Rcv_Stopdown, by contrast, holds its counts until a bonus starts.
    /// </summary>
    public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
    {
        int vTotalCycle = vMsg.ReadInt();
        ushort vBBCount = vMsg.ReadUShort();
        ushort vRBCount = vMsg.ReadUShort();
        this.TotalCycle = vTotalCycle;
        this.mBBNowCount = vBBCount;
        this.mRBNowCount = vRBCount;
        this.UpdateBonusCount();
    }

    /// <summary>
    /// Marks the lottery as received for CheckStopAutoRun and stores the amount LottoryBonus is
    /// waiting for.
    /// </summary>
    public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
    {
        this.mSlotAutoStop.LottoryGet = true;
        this.mLottoryMoney = vMsg.ReadULong();
    }

    private readonly byte mMaxBarCount = 3;

    /// <summary>
    /// Play starts in general mode.
    /// </summary>
    private eFlowerGameKind mNowMode = eFlowerGameKind.FGMKind_General;

    /// <summary>
    /// Initial bet multiple, and the value it returns to after a bonus; the JaCin modes switch it
    /// to 1.
    /// </summary>
    private byte mBetMultiple = 3;

    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    /// <summary>
    /// mDebugPrizeKind and mDebugMode feed FakerStopDown's local result.
    /// </summary>
    public int mDebugPrizeKind = 7;

    public byte mDebugMode = 1;

    public byte mDebugLind = 1;
}
