/*
 * Runs one seat's client side of a six-seat slot game in which every spin damages a shared boss.
 * Awake wires the UI and registers the sound handles, and the InitSlot coroutine then loads
 * materials and clips; Update does nothing until InitSlot sets mIsInitFinish. A spin moves through
 * mStage: Send_Startup sends the request, Rcv_Startup deducts the bet and builds the nine-symbol
 * result, and Send_Stopdown sets ESLOT_START, after which Update's DoStartRun, DoRunning, DoShow
 * and DoEnd step the round to ESLOT_IDLE again, with DoBalance moving it on from ESLOT_GOAL.
 * mSendandRcv tracks the network half of each round and blocks a new spin until DoReset or an
 * error puts it back to ESS_None. Boss messages arrive through AtkBossEvent, EndGameSet and
 * NewGameStart, and DoRank walks mRcvBossDie through the death and ranking display before
 * CallNowBoss brings in the next boss.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

public class OMythSlot : OBaseSlot
{
    /// <summary>
    /// Index values for the second argument of CheckIsBonus, selecting which of the three game-kind
    /// fields it compares.
    /// </summary>
    private const int PRE_Game = 0;
    private const int NOW_Game = 1;
    private const int NEXT_Game = 2;

    /// <summary>
    /// Set only at the end of InitSlot; Update and DoAutoRun return early until then.
    /// </summary>
    private bool mIsInitFinish;
    /// <summary>
    /// Gates both Send_Startup and DoEnd, so while it is false no spin is sent and a finished round
    /// waits at ESLOT_END. In the code shown it becomes true only through the bIsCanATK setter or
    /// CallNowBoss(true).
    /// </summary>
    private bool mbIsCanATK;
    /// <summary>
    /// Set by NewGameStart and cleared by EndGameSet; DoRank calls CallNowBoss only while it is
    /// set.
    /// </summary>
    private bool mbIsGetNewBoss;
    private Const_Myth.SlotStage mStage;
    /// <summary>
    /// Game kinds of the previous, current and next round. GetWheelList decides the next kind when
    /// a spin result arrives, and DoReset shifts all three one step at round end.
    /// </summary>
    private Const_Myth.SlotMode mPreGameKind;
    private Const_Myth.SlotMode mNowGameKind;
    private Const_Myth.SlotMode mNexGameKind;
    /// <summary>
    /// Network half of a round: ESS_None, then StartSend, StartRecv, StopSend and StopRecv, and
    /// back to ESS_None in DoReset or on an error reply. SetForcedStop acts only in ESS_StopRecv.
    /// </summary>
    private Const_Myth.SectionState mSendandRcv;
    /// <summary>
    /// Maps a server seat number minus one (seats 1 to 6) to its index in mPlayerInfo; the local
    /// seat maps to 0.
    /// </summary>
    private byte[] mSeatIdx;
    /// <summary>
    /// Parallel arrays ordered by rank: mRankIndex holds mPlayerInfo indices and mRankValue their
    /// TotalValue. Positions 0 and 1 receive the rank badges in SortRanking.
    /// </summary>
    private int[] mRankIndex;
    private int[] mRankValue;
    private OMythPlayer[] mPlayerInfo;
    private GameObject mWheelBase;
    private OMythWheel[] mSlotWheel;
    /// <summary>
    /// Eleven wheel materials, stored at the index whose name matches in Const_Myth.WheelMatName.
    /// </summary>
    private Material[] mBaseMat_O;
    private OMythBoss mBossActor;
    private rMythBoss mBossInfo;
    private UISlider mBossHPSlider;
    private OUINum2 mBossHPTotal;
    private UISprite mNumLine;
    private OUINum mBossHPNow;
    private OMythRank mRankInfo;
    private UISprite mFreeGameWord;
    private UILabel mFreeGameTimes;
    private GameObject mJumpNum;
    /// <summary>
    /// Result of the current spin; Lottery holds the nine symbols shown on the wheels.
    /// </summary>
    private rMythLottery mPrizeResult;
    /// <summary>
    /// Local chip count. Rcv_Startup subtracts the bet, then Rcv_Stopdown, Rcv_ChangeCoin and
    /// EndGameSet overwrite it with the server's figure.
    /// </summary>
    private int mPlayerHaveChip;
    private int mTempGoalMoney;
    /// <summary>
    /// Quick-stop state: 0 none, 1 armed by DoStartRun when mAutoStop is set, 2 once SetForcedStop
    /// has advanced the wheels. DoReset returns it to 0.
    /// </summary>
    private byte mbForcedStop;
    private bool mAutoStop;
    private int mSingleMoney;
    /// <summary>
    /// Sub-step of the prize display driven by DoShow; 0 means no display is running.
    /// </summary>
    private byte mShowStep;
    private float mDieTimeCount;
    /// <summary>
    /// 0 while no boss-death sequence runs; EndGameSet sets 1 and DoRank advances it to 5.
    /// </summary>
    private byte mRcvBossDie;
    /// <summary>
    /// Seconds left before auto mode starts the next spin. Enabling auto and each round end in auto
    /// mode set it to 1.
    /// </summary>
    private float mAutoStartDelay = -1f;
    /// <summary>
    /// Countdown for the current mShowStep in DoShow.
    /// </summary>
    private float mEndCount = -1f;
    /// <summary>
    /// Limit in seconds for the whole death and ranking display, counted down only while
    /// mRcvBossDie is above 0. DoReset puts it back to 30, so a round that ends during the display
    /// restarts the limit.
    /// </summary>
    private float mRankCount = 30f;

    public byte mSetTemple;
    public TAudio mAud_FreeGameMusic;
    public TAudio mAud_Button_Stop;
    public TAudio mAud_Button_Bet;
    public TAudio mAud_Button_Start;
    public TAudio mAud_WheelStop;
    public TAudio mAud_PrizeSmall;
    public TAudio mAud_PrizeBig;
    public TAudio mAud_PrizeToFree;
    public TAudio mAud_GetMoney;
    public TAudio mAud_NormalATK;
    public TAudio mAud_SpecialATK;
    public TAudio mAud_ShowRank;
    public TAudio mAud_BossIsLive;
    /// <summary>
    /// Seven handles each. LoadAllAudio assigns one clip to several indices, and Awake, OnDestroy
    /// and DoReset all loop over the same count of 7, so these sizes must change together.
    /// </summary>
    public TAudio[] mAud_BossDebut;
    public TAudio[] mAud_BossHit;
    public TAudio[] mAud_BossDie;

    /// <summary>
    /// Path prefixes that carry the language suffix, built in Awake; the button and audio lookups
    /// in this class start from InfoContainerString.
    /// </summary>
    public string InfoContainerString = string.Empty;
    public string RankString = string.Empty;

    /// <summary>
    /// Valid only after Awake has assigned mUI.
    /// </summary>
    public TUI_MythSlot BaseUI { get { return (TUI_MythSlot)mUI; } }
    public bool IsInitFinish { get { return mIsInitFinish; } }
    public bool bIsCanATK { get { return mbIsCanATK; } set { mbIsCanATK = value; } }
    public TMythSlotInfo[] SlotInfo { get { return (TMythSlotInfo[])mSlotInfo; } set { mSlotInfo = value; } }
    public int SingleMoney { get { return mSingleMoney; } set { mSingleMoney = value; } }
    public rMythLottery PrizeResult { get { return mPrizeResult; } }
    public int PrizeRate { get { return mPrizeResult.Rate; } }
    /// <summary>
    /// Setting this goes through SetSlotAutoStop, which also resets CycleTime, CoinTime and
    /// mAutoStop.
    /// </summary>
    public TMythSlotAutoStop SlotAutoStopInfo { get { return (TMythSlotAutoStop)mSlotAutoStop; } set { SetSlotAutoStop(value); } }

    public Const_Myth.SectionState SendandRcv { get { return mSendandRcv; } set { mSendandRcv = value; } }
    public bool AutoStop { get { return mAutoStop; } set { mAutoStop = value; } }
    public Material[] BaseMat_O { get { return mBaseMat_O; } }
    public OMythBoss BossActor { get { return mBossActor; } }
    public rMythBoss BossInfo { get { return mBossInfo; } }
    public OMythRank RankInfo { get { return mRankInfo; } }
    public int PlayerHaveChip { get { return mPlayerHaveChip; } }
    public byte RcvBossDie { get { return mRcvBossDie; } set { mRcvBossDie = value; } }

    public Const_Myth.SlotStage GameStage { get { return mStage; } }
    public Const_Myth.SlotMode PreGameKind { get { return mPreGameKind; } }
    public Const_Myth.SlotMode NowGameKind { get { return mNowGameKind; } }
    public Const_Myth.SlotMode NexGameKind { get { return mNexGameKind; } }

    /// <summary>
    /// Resets the transform, binds the slot UI and registers a TAudio for each child under the
    /// Audios node; clips are assigned later by LoadAudio and LoadAllAudio. InitSlot then runs as a
    /// coroutine, so no other code may assume the players or wheels exist when Awake returns.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // The UI holds one container per language, so the suffix must be in place before any
        // FindChild that uses these prefixes.
        InfoContainerString = "Panel_MythSlot/InfoContainer" + GameInfo.RoleMgr.LanguageString + "/";
        RankString = "Panel_MythSlot/UI/Rank" + GameInfo.RoleMgr.LanguageString + "/";

        mIsCanKeep = false;
        gameObject.transform.localPosition = new Vector3(0, 0, 0);
        gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
        gameObject.transform.localScale = new Vector3(1, 1, 1);

        mUI = GameInfo.UIMgr.GetUI(eUI.MythSlot);
        mUI.FindChild(InfoContainerString).transform.localScale = Vector3.one;

        mAud_FreeGameMusic = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_Music"), eAudio.Music);
        mAud_Button_Stop = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_Button_Stop"), eAudio.Sound);
        mAud_Button_Bet = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_Button_Bet"), eAudio.Sound);
        mAud_Button_Start = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_Button_Start"), eAudio.Sound);
        mAud_WheelStop = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_WheelStop"), eAudio.Sound);
        mAud_PrizeSmall = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_PrizeSmall"), eAudio.Sound);
        mAud_PrizeBig = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_PrizeBig"), eAudio.Sound);
        mAud_PrizeToFree = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_PrizeToFree"), eAudio.Sound);
        mAud_GetMoney = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_GetMoney"), eAudio.Sound);
        mAud_NormalATK = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_NormalATK"), eAudio.Sound);
        mAud_SpecialATK = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_SpecialATK"), eAudio.Sound);
        mAud_ShowRank = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_ShowRank"), eAudio.Sound);
        mAud_BossIsLive = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_BossIsLive"), eAudio.Sound);

        // Child names run Aud_BossDebut1 to Aud_BossDebut7 and so on, hence the i + 1 below.
        mAud_BossDebut = new TAudio[7];
        mAud_BossHit = new TAudio[7];
        mAud_BossDie = new TAudio[7];
        for (int i = 0; i < 7; i++)
        {
            mAud_BossDebut[i] = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_BossDebut" + (i + 1).ToString()), eAudio.Sound);
            mAud_BossHit[i] = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_BossHit" + (i + 1).ToString()), eAudio.Sound);
            mAud_BossDie[i] = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_BossDie" + (i + 1).ToString()), eAudio.Sound);
        }
        StartCoroutine(InitSlot());
    }

    protected override void Start()
    {
    }

    /// <summary>
    /// Each Do step returns unless its stage matches, and they run in stage order, so one frame can
    /// move ESLOT_START on to ESLOT_RUNNING. DoRank runs every frame whatever mStage is.
    /// </summary>
    protected override void Update()
    {
        if (mUI == null)
            return;
        if (!mIsInitFinish)
            return;

        base.Update();
        DoStartRun();
        DoRunning();
        DoShow();
        DoRank();
        DoEnd();
    }

    private void OnClick()
    {
    }

    /// <summary>
    /// Releases the sound handles registered in Awake.
    /// </summary>
    private void OnDestroy()
    {
        mAud_Button_Stop.Free();
        mAud_Button_Bet.Free();
        mAud_Button_Start.Free();
        mAud_WheelStop.Free();
        mAud_PrizeSmall.Free();
        mAud_PrizeBig.Free();
        mAud_PrizeToFree.Free();
        mAud_GetMoney.Free();
        mAud_NormalATK.Free();
        mAud_SpecialATK.Free();
        mAud_ShowRank.Free();
        mAud_BossIsLive.Free();
        for (int i = 0; i < 7; i++)
        {
            mAud_BossDebut[i].Free();
            mAud_BossHit[i].Free();
            mAud_BossDie[i].Free();
        }
    }

    protected override void Init()
    {
    }

    /// <summary>
    /// Each yield waits for the nested coroutine to finish, so the steps run strictly in sequence.
    /// mPrizeResult must exist before InitWheel writes its Lottery, and mIsInitFinish is set last
    /// so that Update and DoAutoRun stay idle during loading.
    /// </summary>
    IEnumerator InitSlot()
    {
        mPrizeResult = new rMythLottery(true);
        // BUTTON_1 to BUTTON_3 call Button_Click with their own number as the argument.
        for (int i = 1; i <= 3; i++)
            mUI.OnUIClick(InfoContainerString + "BUTTON_" + i.ToString(), Button_Click, (byte)i);

        InitPlayerInfo();
        yield return StartCoroutine(LoadMatWheel());
        InitWheel();

        // Setting the property resets the auto-stop counters and the quick-stop flag.
        SlotAutoStopInfo = new TMythSlotAutoStop();
        SetGoldJumpData();

        yield return StartCoroutine(LoadAudio("Aud_Background", "BG_F_01"));
        yield return StartCoroutine(LoadAllAudio("Aud_Button"));
        yield return StartCoroutine(LoadAllAudio("Aud_Prize"));
        yield return StartCoroutine(LoadAllAudio("Aud_Boss"));

        mIsInitFinish = true;
    }

    /// <summary>
    /// Fills six player slots: slot 0 is the local player, and slots 1 to 5 take seats 1 to 6 in
    /// order, skipping the local seat. With SelfSeat 3, slots 1 to 5 get seats 1, 2, 4, 5, 6, and
    /// mSeatIdx becomes [1, 2, 0, 3, 4, 5].
    /// </summary>
    private void InitPlayerInfo()        
    {
        string tJumpNumString = "Item_MythSlot/Item_NPC/SubBossHP";
        // mJumpNum stays hidden-text as the template that SetBossHP clones for each damage number.
        mJumpNum = mUI.FindChild(tJumpNumString);
        mJumpNum.transform.Find("JumpNum").GetComponent<UILabel>().text = "";

        string tBossNPCString = "Item_MythSlot/Item_NPC";
        mBossActor = mUI.FindChild(tBossNPCString).gameObject.AddComponent<OMythBoss>();
        mBossInfo = new rMythBoss(0);

        mBossHPSlider = mUI.FindChild("Panel_MythSlot/UI/Plear/Hp").GetComponent<UISlider>();
        mBossHPTotal = mUI.FindChild("Panel_MythSlot/UI/Plear/Hp/Hp_N1/Total").AddComponent<OUINum2>();
        mNumLine = mUI.FindChild("Panel_MythSlot/UI/Plear/Hp/Hp_N1/line").GetComponent<UISprite>();
        mBossHPNow = mUI.FindChild("Panel_MythSlot/UI/Plear/Hp/Hp_N1/Num").AddComponent<OUINum>();
        // The total is right-aligned so it sits against the separator line that SetSlotMode and
        // CallNowBoss move.
        mBossHPTotal.Init("N2_", eNumKind.HIDE, 0, 0, eNumAligh.Right);
        mBossHPNow.Init("N2_", eNumKind.HIDE, 0, 0);

        var tRank = mUI.FindChild(RankString).gameObject;
        tRank.transform.localScale = Vector3.one;
        mRankInfo = tRank.AddComponent<OMythRank>();
        mRankInfo.gameObject.SetActive(false);
        mRankInfo.InitSet();

        // All four arrays have six entries, one per seat; SortRanking and CallNowBoss loop over
        // the same count.
        mPlayerInfo = new OMythPlayer[6];
        mSeatIdx = new byte[6];
        mRankIndex = new int[6];
        mRankValue = new int[6];

        var tPlayerNPC = mUI.FindChild("Panel_MythSlot/UI/Plear/Player").gameObject;
        mPlayerInfo[0] = tPlayerNPC.AddComponent<OMythPlayer>();
        mPlayerInfo[0].InitSet(BaseUI.SelfSeat, true, GameInfo.RoleMgr.Base.PlayerID);
        mSeatIdx[BaseUI.SelfSeat - 1] = 0;
        byte tNPCSeat = 0;
        for (int i = 1; i < 6; i++)
        {
            string tString = "Panel_MythSlot/UI/NPlayer/" + (i + 1).ToString("00");
            tPlayerNPC = mUI.FindChild(tString).gameObject;
            mPlayerInfo[i] = tPlayerNPC.AddComponent<OMythPlayer>();
            tNPCSeat++;
            if (tNPCSeat == BaseUI.SelfSeat)
                tNPCSeat++;
            mPlayerInfo[i].InitSet(tNPCSeat, false, i + 1);
            mSeatIdx[tNPCSeat - 1] = (byte)i;
            // mRankIndex starts as the identity order 0 to 5; slot 0 keeps its default value of 0.
            mRankIndex[i] = i;
        }
    }

    /// <summary>
    /// Loads all wheel materials from the language folder and places each at the index whose name
    /// matches; a material with no match is skipped and its slot stays null.
    /// </summary>
    private IEnumerator LoadMatWheel()
    {
        mBaseMat_O = new Material[11];
        {
            TResObject vObject = new TResObject();
            var tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/MythSlot/Mats/";
            yield return StartCoroutine(GameInfo.DataMgr.LoadAllMat(tPath, "Mat_Wheel", vObject));

            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    if (vObject.Objs[i].name == Const_Myth.WheelMatName[j])
                        mBaseMat_O[j] = vObject.Objs[i] as Material;
                }
            }
            vObject.Dispose();
        }
    }

    /// <summary>
    /// Gives the wheels nine random symbols from GetAnyNone before any spin has a result, then
    /// attaches a wheel component to each of the nine children named 01 to 09.
    /// </summary>
    private void InitWheel()
    {
        mFreeGameWord = mUI.FindChild("Panel_MythSlot/UI/FreeGame/Title").GetComponent<UISprite>();
        mFreeGameTimes = mUI.FindChild("Panel_MythSlot/UI/FreeGame/Num").GetComponent<UILabel>();
        mFreeGameWord.enabled = false;
        mFreeGameTimes.text = "";

        byte[] tTempLot = new byte[25];
        GetAnyNone(ref tTempLot);
        for (int i = 0; i < 9; i++)
            PrizeResult.Lottery[i] = tTempLot[i];              

        mWheelBase = mUI.FindChild("Item_MythSlot/Wheel");
        mSlotWheel = new OMythWheel[9];
        for (int i = 0; i < 9; i++)
        {
            string tString = "Item_MythSlot/Wheel/" + (i + 1).ToString("00");
            mSlotWheel[i] = mUI.FindChild(tString).gameObject.AddComponent<OMythWheel>();
            mSlotWheel[i].InitSet(i);
        }
    }

    private TUI_MythSlot GetUI()
    {
        return (TUI_MythSlot)mUI;
    }

    /// <summary>
    /// Loads one clip from the game's audio bundle. Only the Aud_Background name is handled: it
    /// becomes the looping free-game music, or the music clip is cleared when the load returns
    /// nothing.
    /// </summary>
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        {
            TResObject vObject = new TResObject();
            var tString = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
            yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(tString, vName, vAudioName, vObject));
            if (vName == "Aud_Background")
            {
                if (vObject.Obj != null)
                {
                    mAud_FreeGameMusic.clip = vObject.Obj as AudioClip;
                    mAud_FreeGameMusic.playOnAwake = false;
                    mAud_FreeGameMusic.loop = true;
                }
                else
                    mAud_FreeGameMusic.clip = null;
            }
            vObject.Dispose();
        }
    }

    /// <summary>
    /// Loads every clip in one group of the audio bundle and assigns each clip by name to its
    /// handle; names not listed here are ignored. The boss clips are shared, so one clip is
    /// assigned to two or three of the seven debut, hit or die indices.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName)
    {
        {
            TResObject vObject = new TResObject();
            var tString = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
            yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(tString, vName, vObject));

            if (vName == "Aud_Button" && vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    if (vObject.Objs[i].name == "BTN_002")
                    {
                        mAud_Button_Bet.clip = vObject.Objs[i] as AudioClip;
                        mAud_Button_Bet.playOnAwake = false;
                        mAud_Button_Bet.loop = false;
                    }
                    if (vObject.Objs[i].name == "BTN_004")
                    {
                        mAud_Button_Stop.clip = vObject.Objs[i] as AudioClip;
                        mAud_Button_Stop.playOnAwake = false;
                        mAud_Button_Stop.loop = false;
                    }
                    if (vObject.Objs[i].name == "BTN_005")
                    {
                        mAud_Button_Start.clip = vObject.Objs[i] as AudioClip;
                        mAud_Button_Start.playOnAwake = false;
                        mAud_Button_Start.loop = false;
                    }
                }
            }
            if (vName == "Aud_Prize" && vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    if (vObject.Objs[i].name == "PZ_027")
                    {
                        mAud_GetMoney.clip = vObject.Objs[i] as AudioClip;
                        mAud_GetMoney.playOnAwake = false;
                        mAud_GetMoney.loop = false;
                    }
                    if (vObject.Objs[i].name == "PZ_011")
                    {
                        mAud_PrizeSmall.clip = vObject.Objs[i] as AudioClip;
                        mAud_PrizeSmall.playOnAwake = false;
                        mAud_PrizeSmall.loop = false;
                    }
                    if (vObject.Objs[i].name == "PZ_022")
                    {
                        mAud_PrizeBig.clip = vObject.Objs[i] as AudioClip;
                        mAud_PrizeBig.playOnAwake = false;
                        mAud_PrizeBig.loop = false;
                    }
                    if (vObject.Objs[i].name == "PZ_035")
                    {
                        mAud_PrizeToFree.clip = vObject.Objs[i] as AudioClip;
                        mAud_PrizeToFree.playOnAwake = false;
                        mAud_PrizeToFree.loop = false;
                    }
                    if (vObject.Objs[i].name == "PZ_013")
                    {
                        mAud_WheelStop.clip = vObject.Objs[i] as AudioClip;
                        mAud_WheelStop.playOnAwake = false;
                        mAud_WheelStop.loop = false;
                    }
                }
            }
            if (vName == "Aud_Boss" && vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    if (vObject.Objs[i].name == "Att_N")
                    {
                        mAud_NormalATK.clip = vObject.Objs[i] as AudioClip;
                        mAud_NormalATK.playOnAwake = false;
                        mAud_NormalATK.loop = false;
                    }
                    if (vObject.Objs[i].name == "Att_S")
                    {
                        mAud_SpecialATK.clip = vObject.Objs[i] as AudioClip;
                        mAud_SpecialATK.playOnAwake = false;
                        mAud_SpecialATK.loop = false;
                    }
                    if (vObject.Objs[i].name == "Ranking")
                    {
                        mAud_ShowRank.clip = vObject.Objs[i] as AudioClip;
                        mAud_ShowRank.playOnAwake = false;
                        mAud_ShowRank.loop = false;
                    }
                    if (vObject.Objs[i].name == "Boss_disspear")
                    {
                        mAud_BossIsLive.clip = vObject.Objs[i] as AudioClip;
                        mAud_BossIsLive.playOnAwake = false;
                        mAud_BossIsLive.loop = false;
                    }

                    if (vObject.Objs[i].name == "Boss_Wcome")
                    {
                        mAud_BossDebut[1].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDebut[1].playOnAwake = false;
                        mAud_BossDebut[1].loop = false;
                        mAud_BossDebut[5].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDebut[5].playOnAwake = false;
                        mAud_BossDebut[5].loop = false;
                    }
                    if (vObject.Objs[i].name == "Boss_Whit")
                    {
                        mAud_BossHit[1].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossHit[1].playOnAwake = false;
                        mAud_BossHit[1].loop = false;
                        mAud_BossHit[5].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossHit[5].playOnAwake = false;
                        mAud_BossHit[5].loop = false;
                    }
                    if (vObject.Objs[i].name == "Boss_Wdie")
                    {
                        mAud_BossDie[1].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDie[1].playOnAwake = false;
                        mAud_BossDie[1].loop = false;
                        mAud_BossDie[5].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDie[5].playOnAwake = false;
                        mAud_BossDie[5].loop = false;
                    }

                    if (vObject.Objs[i].name == "Boss_Mcome")
                    {
                        mAud_BossDebut[0].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDebut[0].playOnAwake = false;
                        mAud_BossDebut[0].loop = false;
                        mAud_BossDebut[2].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDebut[2].playOnAwake = false;
                        mAud_BossDebut[2].loop = false;
                        mAud_BossDebut[6].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDebut[6].playOnAwake = false;
                        mAud_BossDebut[6].loop = false;
                    }
                    if (vObject.Objs[i].name == "Boss_Mhit")
                    {
                        mAud_BossHit[0].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossHit[0].playOnAwake = false;
                        mAud_BossHit[0].loop = false;
                        mAud_BossHit[2].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossHit[2].playOnAwake = false;
                        mAud_BossHit[2].loop = false;
                        mAud_BossHit[6].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossHit[6].playOnAwake = false;
                        mAud_BossHit[6].loop = false;
                    }
                    if (vObject.Objs[i].name == "Boss_Mdie")
                    {
                        mAud_BossDie[0].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDie[0].playOnAwake = false;
                        mAud_BossDie[0].loop = false;
                        mAud_BossDie[2].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDie[2].playOnAwake = false;
                        mAud_BossDie[2].loop = false;
                        mAud_BossDie[6].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDie[6].playOnAwake = false;
                        mAud_BossDie[6].loop = false;
                    }

                    if (vObject.Objs[i].name == "Boss_MONcome")
                    {
                        mAud_BossDebut[3].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDebut[3].playOnAwake = false;
                        mAud_BossDebut[3].loop = false;
                        mAud_BossDebut[4].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDebut[4].playOnAwake = false;
                        mAud_BossDebut[4].loop = false;
                    }
                    if (vObject.Objs[i].name == "Boss_MONhit")
                    {
                        mAud_BossHit[3].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossHit[3].playOnAwake = false;
                        mAud_BossHit[3].loop = false;
                        mAud_BossHit[4].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossHit[4].playOnAwake = false;
                        mAud_BossHit[4].loop = false;
                    }
                    if (vObject.Objs[i].name == "Boss_MONdie")
                    {
                        mAud_BossDie[3].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDie[3].playOnAwake = false;
                        mAud_BossDie[3].loop = false;
                        mAud_BossDie[4].clip = vObject.Objs[i] as AudioClip;
                        mAud_BossDie[4].playOnAwake = false;
                        mAud_BossDie[4].loop = false;
                    }
                }
            }

            vObject.Dispose();
        }
    }

    /// <summary>
    /// Loads an effect object from the effects folder, moves it under the UI shell and destroys it
    /// after vTime seconds; nothing happens when the load returns no GameObject.
    /// </summary>
    private IEnumerator Load_Effect(string vName, float vTime)
    {
        {
            TResObject vObj = new TResObject();
            string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/MythSlot/UIs/Effects/";
            yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(tPath, vName, vObj, false, true));
            var tObj = vObj.Obj as GameObject;
            if (tObj != null)
            {
                // Setting transform.parent keeps the world position, so the local values are saved
                // first and written back to keep the prefab's own placement under the new parent.
                Vector3 tPos = tObj.transform.localPosition;
                Vector3 tRot = tObj.transform.localEulerAngles;
                Vector3 tScale = tObj.transform.localScale;
                tObj.transform.parent = mUI.Shell.Transform;
                tObj.transform.localPosition = tPos;
                tObj.transform.localEulerAngles = tRot;
                tObj.transform.localScale = tScale;
                // Assumes the effect has a Renderer; GetComponent returns null otherwise and this
                // line throws.
                tObj.GetComponent<Renderer>().sortingOrder = 1;
                GameObject.Destroy(tObj, vTime);
            }
            vObj.Dispose();
        }
    }

    public override bool CheckCanAutoRun()
    {
        if (GameInfo.NetMgr.Status != LanmeLor.ThreadSocketLine.CONNECT_CODE.OK)
            return false;
        if (!IsAuto)
            return false;
        if (IsReadyQuit)
            return false;
        return true;
    }

    /// <summary>
    /// A bet may change only while idle, outside auto mode and during a normal game, so the stake
    /// cannot change mid-spin or during free games.
    /// </summary>
    public override bool CheckCanBet()
    {
        if (IsAuto)
            return false;
        if (mStage == Const_Myth.SlotStage.ESLOT_IDLE)
        {
            if (CheckIsBonus(Const_Myth.SlotMode.Kind_Normal, NOW_Game))
                return true;
        }
        return false;
    }

    public override bool CheckCanStartup()
    {
        if (mStage == Const_Myth.SlotStage.ESLOT_IDLE && !IsReadyQuit)
            return true;
        return false;
    }

    public override bool CheckCanStopdown()
    {
        return true;
    }

    public override bool CheckCanBalance()
    {
        if (mStage != Const_Myth.SlotStage.ESLOT_GOAL)
            return false;
        return true;
    }

    public override bool CheckCanChangeCoin()
    {
        return true;
    }

    /// <summary>
    /// Both arguments must be supplied: the casts unbox them, so a null or a boxed value of another
    /// type throws. The second value selects previous, current or next round, and any other value
    /// gives false.
    /// </summary>
    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        var iValue1 = (Const_Myth.SlotMode)vValue1; int iValue2 = (int)vValue2;
        if (iValue2 == PRE_Game)
        {
            if (mPreGameKind == iValue1)
                return true;
        }
        else if (iValue2 == NOW_Game)
        {
            if (mNowGameKind == iValue1)
                return true;
        }
        else if (iValue2 == NEXT_Game)
        {
            if (mNexGameKind == iValue1)
                return true;
        }
        return false;
    }

    /// <summary>
    /// True for the last free round: the current round is free and the next is normal.
    /// </summary>
    public override bool CheckIsBonusOver(object vValue = null)
    {
        if (CheckIsBonus(Const_Myth.SlotMode.Kind_Free, NOW_Game) &&
            CheckIsBonus(Const_Myth.SlotMode.Kind_Normal, NEXT_Game))
            return true;
        return false;
    }

    /// <summary>
    /// True for the spin that triggers free games: the current round is normal and the next is
    /// free.
    /// </summary>
    public bool FirstInBouns()
    {
        if (CheckIsBonus(Const_Myth.SlotMode.Kind_Normal, NOW_Game) &&
            CheckIsBonus(Const_Myth.SlotMode.Kind_Free, NEXT_Game))
            return true;
        return false;
    }

    /// <summary>
    /// Only normal rounds count against the limits. The cycle limit compares against CycleTime,
    /// which DoAutoStopInfo raises once per spin, and the coin limit stops auto once the chip count
    /// reaches at least CoinTime.
    /// </summary>
    public bool CheckStopAutoRun()
    {
        if (!IsAuto)
            return false;
        else if (mSlotAutoStop == null)
            return false;

        if (CheckIsBonus(Const_Myth.SlotMode.Kind_Normal, NOW_Game))
        {
            if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime)
                return true;
            else if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime <= PlayerHaveChip)
                return true;
        }
        return false;
    }

    protected override bool GetIsBonus()
    {
        return true;
    }

    /// <summary>
    /// The base setters keep the value, and these overrides copy it to the UI field when the UI
    /// exposes one.
    /// </summary>
    protected override void SetRegID(UInt16 vRegID)
    {
        base.SetRegID(vRegID);
        if (BaseUI.RegID != null)
            BaseUI.RegID.Value = vRegID;
    }

    protected override void SetTableID(UInt16 vTableID)
    {
        base.SetTableID(vTableID);
        if (BaseUI.TableID != null)
            BaseUI.TableID.Value = vTableID;
    }

    protected override void SetLuckHp(UInt16 vLuckHp)
    {
        base.SetLuckHp(vLuckHp);
    }

    /// <summary>
    /// Switches the auto button sprite, keeping the language suffix; switching on also arms a
    /// one-second delay before DoAutoRun starts the first spin.
    /// </summary>
    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        var tSpriteString = InfoContainerString + "Button_Auto/Background";
        if (vIsAuto == false)
            mUI.FindChild(tSpriteString).GetComponent<UISprite>().spriteName = "AUTO_1" + GameInfo.RoleMgr.LanguageString;
        else
        {
            mUI.FindChild(tSpriteString).GetComponent<UISprite>().spriteName = "AUTO_2" + GameInfo.RoleMgr.LanguageString;
            mAutoStartDelay = 1.0f;
        }
    }

    /// <summary>
    /// With a prize, hides the wheel base by scaling it to zero, has each wheel show its prize
    /// symbol and starts DoShow at step 1 with 0.25 seconds. Kind 10 plays the free-game clip, nine
    /// matching symbols the big-prize clip and anything else the small one. Without a prize the
    /// round goes straight to ESLOT_END.
    /// </summary>
    private void SetGoalPrize()
    {
        if (PrizeResult.PrizeKind > 0)
        {
            mStage = Const_Myth.SlotStage.ESLOT_TOTAL;
            mWheelBase.transform.localScale = Vector3.zero;
            mSetTemple = 0;
            for (int i = 0; i < 9; i++)
            {
                mSlotWheel[i].SetPirze();
            }
            mSetTemple = 0;
            mShowStep = 1;
            mEndCount = 0.25f;

            if(PrizeResult.PrizeKind == 10)
                mAud_PrizeToFree.Play();
            else if (PrizeResult.PrizeNum == 9)
                mAud_PrizeBig.Play();
            else
                mAud_PrizeSmall.Play();            
        }
        else
            mStage = Const_Myth.SlotStage.ESLOT_END;
    }

    /// <summary>
    /// Fills all nine wheels with symbol 11 and refreshes them.
    /// </summary>
    public void TESTPrize()
    {
        for (int i = 0; i < 9; i++)
        {
            PrizeResult.Lottery[i] = 11;
            mSlotWheel[i].SetPirze();
        }
    }

    /// <summary>
    /// A non-zero hit kind becomes 2 when the current spin carried either extra marker
    /// (IsPrizeDouble). The boss plays the hit and the HP bar drops with a damage number.
    /// </summary>
    public void BossBomb(byte vKind, int vHP, int vATK)
    {
        if (vKind != 0)
        {
            if (IsPrizeDouble() == true)
                vKind = 2;
        }

        mBossActor.HitBoss(vKind);
        SetBossHP(vHP, vATK);
    }    

    /// <summary>
    /// Plays the local player's bomb, then stops counters 0 and 1, which DoShow started at step 2.
    /// </summary>
    public void SetSelfBomb()
    {
        mPlayerInfo[0].SetBomb();
        SetSelfPoint(0, 1);
        SetSelfPoint(1, 1);
    }

    /// <summary>
    /// vType 0 starts the local player's counter of kind vKind; any other value stops it.
    /// </summary>
    public void SetSelfPoint(byte vKind, byte vType)
    {
        if (vType == 0)
            mPlayerInfo[0].JumpNumGO(vKind);
        else
            mPlayerInfo[0].JumpNumStop(vKind);
    }

    /// <summary>
    /// Acts only after the stop reply has arrived and quick-stop is armed. Wheels with a stage from
    /// 1 to 5 jump to stage 3, while stage 0 and stages of 6 or more are left alone. Setting
    /// mbForcedStop to 2 makes this run once per spin, although DoRunning calls it every frame
    /// while the flag is 1.
    /// </summary>
    public void SetForcedStop()
    {
        if (mSendandRcv == Const_Myth.SectionState.ESS_StopRecv)
        {
            if (mbForcedStop == 1)
            {
                for (int i = 0; i < 9; i++)
                {
                    if ((mSlotWheel[i].WheelStage > 0) && (mSlotWheel[i].WheelStage < 6))
                        mSlotWheel[i].WheelStage = 3;
                }
                mbForcedStop = 2;
            }
        }
    }

    /// <summary>
    /// Resets both auto-stop counters whenever new limits are set, and copies the QuickStop choice
    /// into mAutoStop, which DoStartRun reads at the start of each spin.
    /// </summary>
    private void SetSlotAutoStop(TMythSlotAutoStop vSlotAutoStop)
    {
        mSlotAutoStop = vSlotAutoStop;
        CycleTime = 0;
        CoinTime = 0;
        if (vSlotAutoStop.QuickStop)
            mAutoStop = true;
        else
            mAutoStop = false;
    }

    public void DoEffect(string vName, float vTime)
    {
        StartCoroutine(Load_Effect(vName, vTime));
    }

    /// <summary>
    /// Reads the room-entry message in this order: boss kind byte, total HP, current HP, then the
    /// seat list read by SetSlotMode. The order must match what the server writes.
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        var iMsg = (ByteArrayBuffer)vValue;
        mBossInfo.Kind = iMsg.ReadByte();
        mBossInfo.HPTotal = iMsg.ReadInt();
        mBossInfo.HPNow = iMsg.ReadInt();
        SetSlotMode(iMsg);
    }

    /// <summary>
    /// Lays out the HP counter, shows the boss, fills the seated players and sets the starting bet.
    /// Totals of 100000 or more (six digits and up) move the separator and current-HP number
    /// further left; CallNowBoss uses the same threshold and positions.
    /// </summary>
    private void SetSlotMode(ByteArrayBuffer vMsg)
    {
        if (mBossInfo.HPTotal >= 100000)
        {
            mNumLine.transform.localPosition = new Vector3(-34f, 2f, 0f);
            mBossHPNow.transform.localPosition = new Vector3(-90, 0, 0);
        }
        else
        {
            mNumLine.transform.localPosition = new Vector3(-26.8f, 1.2f, 0f);
            mBossHPNow.transform.localPosition = new Vector3(-81.7f, 0, 0);
        }
        mBossHPTotal.Value = mBossInfo.HPTotal;
        SetBossHP(mBossInfo.HPNow);
        mBossActor.BossBefall();

        // Each player record holds a seat byte, an id int, a nickname length byte, the nickname
        // and a coin int. The seat must lie from 1 to 6 or the lookup in mSeatIdx is out of range.
        byte tTotal = vMsg.ReadByte();
        for (int i = 0; i < tTotal; i++)
        {
            byte tSeat = vMsg.ReadByte();
            int tID = vMsg.ReadInt();
            byte tStrLength = vMsg.ReadByte();
            string tNick = vMsg.ReadString(tStrLength);
            int tHaveCoin = vMsg.ReadInt();
            mPlayerInfo[mSeatIdx[tSeat - 1]].SetNewPlayer(tNick, tID, tHaveCoin);
        }

        // Entry always starts in a normal game, with next set equal to current.
        mNowGameKind = Const_Myth.SlotMode.Kind_Normal;
        mNexGameKind = mNowGameKind;
        if (BaseBet == 0) BaseBet = 1;
        BetRate = SingleMoney;
        // BetRate doubles once per level above 1: SingleMoney 100 with BaseBet 3 gives 100, then
        // 200, then 400.
        for (ushort i = 1; i < BaseBet; i++) BetRate *= 2;
        mPlayerInfo[0].BetNOValue = BetRate;

        SortRanking(0);
    }

    /// <summary>
    /// Auto spins need a finished init, attacks allowed and auto mode on. The start delay counts
    /// down only while idle, and a spin starts only when no network exchange is pending.
    /// </summary>
    public override void DoAutoRun()
    {
        if (!IsInitFinish)
            return;
        if (!mbIsCanATK)
            return;

        if (!IsAuto)
            return;

        if (mStage == Const_Myth.SlotStage.ESLOT_IDLE)
        {
            mAutoStartDelay -= Time.deltaTime;
            if (mAutoStartDelay > 0)
                return;

            if (mSendandRcv == Const_Myth.SectionState.ESS_None)
                DoStartup();
        }
    }

    /// <summary>
    /// Starts all nine wheels at stage 1, arms quick-stop when mAutoStop is set, and moves the
    /// round to ESLOT_RUNNING so this runs once per spin.
    /// </summary>
    private void DoStartRun()
    {
        if (mStage != Const_Myth.SlotStage.ESLOT_START)
            return;
        for (int i = 0; i < 9; i++)
        {
            mSlotWheel[i].WheelStage = 1;
        }
        if (mAutoStop == true)
            mbForcedStop = 1;
        mStage = Const_Myth.SlotStage.ESLOT_RUNNING;
    }

    /// <summary>
    /// The round reaches ESLOT_GOAL once every wheel reports stage 0; until then an armed
    /// quick-stop is retried each frame, and it takes effect once the stop reply sets ESS_StopRecv.
    /// </summary>
    private void DoRunning()
    {
        if (mStage != Const_Myth.SlotStage.ESLOT_RUNNING)
            return;
        bool tFinish = true;
        for (int i = 0; i < 9; i++)
        {
            if (mSlotWheel[i].WheelStage != 0)
            {
                tFinish = false;
            }
        }
        if (tFinish == true)
            mStage = Const_Myth.SlotStage.ESLOT_GOAL;
        else if (mbForcedStop == 1)
        {
            SetForcedStop();
        }
    }

    /// <summary>
    /// Timed prize display. Step 1 waits 0.25 seconds, and step 2 waits another 0.25 and then
    /// either shows the free-game title at its small size for the free-game trigger or starts the
    /// score counters. Step 3 grows the title or applies the bomb, step 4 parks the title and ends
    /// the round or starts counter 2, and step 5 ends the round after 0.8 seconds.
    /// </summary>
    private void DoShow()
    {
        if (mStage != Const_Myth.SlotStage.ESLOT_TOTAL)
            return;  
        if(mShowStep == 0)
            return;

        // The countdown is reduced before the step branches, so the first frame of each step
        // already uses up time.
        mEndCount -= Time.deltaTime;
        if (mShowStep == 1)//准备获奖组合发光
        {
            if (mEndCount <= 0)
            {
                mShowStep = 2;
                mEndCount = 0.25f;
            }
            return;
        }
        else if (mShowStep == 2)//获奖组合发光后显示FREE GAME GO!或只显示/加奖
        {
            if (mEndCount <= 0)
            {
                mShowStep = 3;
                if (FirstInBouns() == true)
                {
                    mEndCount = 1f;
                    mFreeGameWord.transform.localPosition = new Vector3(205, -40, 0);
                    mFreeGameWord.GetComponent<UIWidget>().width = 160;
                    mFreeGameWord.GetComponent<UIWidget>().height = 36;
                    mFreeGameWord.enabled = true;
                }
                else
                {
                    mEndCount = 1.02f;
                    SetSelfPoint(0, 0);
                    SetSelfPoint(1, 0);
                }
            }
            return;
        }
        else if (mShowStep == 3)//FREE GAME GO!或只显示/加奖发光闪烁
        {
            if (FirstInBouns() == true)
            {
                float tWidth = mFreeGameWord.GetComponent<UIWidget>().width,
                    tHeight = mFreeGameWord.GetComponent<UIWidget>().height;
                // The title grows by 160 by 36 per second and is capped at 320 by 72, twice its
                // starting size; the size is stored as whole numbers each frame.
                tWidth += 160 * Time.deltaTime;
                tHeight += 36 * Time.deltaTime;
                if (tWidth > 320) tWidth = 320;
                if (tHeight > 72) tHeight = 72;
                mFreeGameWord.GetComponent<UIWidget>().width = (int)tWidth;
                mFreeGameWord.GetComponent<UIWidget>().height = (int)tHeight;
            }
            if (mEndCount <= 0)
            {
                //移动FREE GAME GO!
                if (FirstInBouns() == true)
                {
                    mShowStep = 4;
                    mEndCount = 0.3f;
                }
                else
                {
                    //累积JUMP分数
                    SetSelfBomb();
                    mShowStep = 4;
                    mEndCount = 1.5f;
                }
            }
            return;
        }
        else if (mShowStep == 4)
        {
            if (mEndCount <= 0)
            {
                if (FirstInBouns() == true)
                {
                    // The title moves to its resting place at its base size, next to the number of
                    // free games left, and the free-game music starts; ResetActorHidden hides it
                    // and stops the music after the last free round.
                    mFreeGameWord.transform.localPosition = new Vector3(75, 185, 0);
                    mFreeGameWord.GetComponent<UIWidget>().width = 160;
                    mFreeGameWord.GetComponent<UIWidget>().height = 36;
                    mFreeGameWord.enabled = true;
                    mFreeGameTimes.text = BonusTime.ToString();

                    mStage = Const_Myth.SlotStage.ESLOT_END;
                    mShowStep = 0;
                    mEndCount = 0;

                    mAud_FreeGameMusic.Play();
                }
                else
                {
                    SetSelfPoint(2, 0);
                    mEndCount = 0.8f;
                    mShowStep = 5;
                }
            }
            return;
        }
        else if (mShowStep == 5)
        {
            if (mEndCount <= 0)
            {
                mStage = Const_Myth.SlotStage.ESLOT_END;
                mShowStep = 0;
                mEndCount = 0;
            }
            return;
        }
    }

    /// <summary>
    /// Boss-death display, run every frame while mRcvBossDie is above 0. Step 1 empties the HP bar,
    /// step 2 waits 1.5 seconds before the death animation, step 3 waits 2 seconds before hiding
    /// the boss, step 4 closes the tassels and shows the rankings, and step 5 waits for the next
    /// boss.
    /// </summary>
    private void DoRank()
    {
        if(mRcvBossDie == 0)
            return;

        byte tCallBoss = 0;
        //彩蛋显示伊始，计算显示时间
        if(mRcvBossDie > 0)
            mRankCount -= Time.deltaTime;
        //显示全场判定结果
        if (mRcvBossDie == 1)
        {
            mRcvBossDie = 2;
            SetBossHP(0, 0);
            mDieTimeCount = 1.5f;
        }
        else if (mRcvBossDie == 2)
        {
            mDieTimeCount -= Time.deltaTime;
            if (mDieTimeCount <= 0)
            {
                mRcvBossDie = 3;
                BossActor.PlayAnim(3);
                mDieTimeCount = 2f;
            }
        }
        //王死亡动画播放
        else if (mRcvBossDie == 3)
        {
            mDieTimeCount -= Time.deltaTime;
            if (mDieTimeCount <= 0)
            {
                mRcvBossDie = 4;
                mBossActor.BossHide();
            }
        }
        //隐藏玩家排行版，显示排名
        else if (mRcvBossDie == 4)
        {
            mRcvBossDie = 5;
            mDieTimeCount = 0;
            for (int i = 0; i < 9; i++)
                mSlotWheel[i].CloseTassel();
            mRankInfo.ShowRankUI();
        }
        //显示排名，并接收到新BOSS后示意换BOSS
        else if (mRcvBossDie == 5)
        {
            if (mbIsGetNewBoss)
            {
                mRankInfo.HideRankUI();
                mDieTimeCount = 0;
                tCallBoss = 1;
            }
        }
        //结束累计时间，并接收到新BOSS后示意换BOSS
        if(mRankCount <= 0)
            tCallBoss = 2;
        if (tCallBoss > 0 && mbIsGetNewBoss)
        {
            if (tCallBoss == 2)
                CallNowBoss(true);
            else
                CallNowBoss(false);
        }
    }

    /// <summary>
    /// Holds the round at ESLOT_END while attacks are blocked, so a round finished during a boss
    /// change resumes once bIsCanATK is true again.
    /// </summary>
    private void DoEnd()
    {
        if (mStage != Const_Myth.SlotStage.ESLOT_END)
            return;
        if (!bIsCanATK)
            return;

        DoReset();

        if (IsAuto == true)
            mAutoStartDelay = 1f;

        mStage = Const_Myth.SlotStage.ESLOT_IDLE;
    }

    /// <summary>
    /// Stops every round sound except the free-game music, resets the wheel display and clears the
    /// per-round state.
    /// </summary>
    public override void DoReset()
    {
        mAud_Button_Stop.Stop();
        mAud_Button_Bet.Stop();
        mAud_Button_Start.Stop();
        mAud_WheelStop.Stop();
        mAud_PrizeSmall.Stop();
        mAud_PrizeBig.Stop();
        mAud_PrizeToFree.Stop();
        mAud_GetMoney.Stop();
        mAud_NormalATK.Stop();
        mAud_SpecialATK.Stop();
        mAud_ShowRank.Stop();
        mAud_BossIsLive.Stop();
        for (int i = 0; i < 7; i++)
        {
            mAud_BossDebut[i].Stop();
            mAud_BossHit[i].Stop();
            mAud_BossDie[i].Stop();
        }
        // Must run before the game kinds shift: ResetActorHidden checks the next kind and
        // CheckIsBonusOver against the round that just ended.
        ResetActorHidden();
        mPreGameKind = mNowGameKind;
        mNowGameKind = mNexGameKind;
        mSendandRcv = Const_Myth.SectionState.ESS_None;
        mbForcedStop = 0;
        mShowStep = 0;
        mShowStep = 0;
        mEndCount = 0;
        mDieTimeCount = 0;
        mRankCount = 30f;

        mRankInfo.HideRankUI();
        // Copies the chip count from the last server reply to the local player's display.
        mPlayerInfo[0].HaveCoin = mPlayerHaveChip;
    }

    /// <summary>
    /// Stops counter 2, restores the wheel base that SetGoalPrize scaled to zero and clears each
    /// wheel's prize picture. Tassels appear when the coming round is free, and after the last free
    /// round the title, counter and music are cleared and the tassels closed.
    /// </summary>
    private void ResetActorHidden()
    {
        SetSelfPoint(2, 1);
        mWheelBase.transform.localScale = new Vector3(1, 1, 1);
        for (int i = 0; i < 9; i++)
        {
            mSlotWheel[i].ClosePic();
        }
  
        if (CheckIsBonus(Const_Myth.SlotMode.Kind_Free, NEXT_Game))
        {
            for (int i = 0; i < 9; i++)
            {
                mSlotWheel[i].ShowTassel();
            }
        }
        if (CheckIsBonusOver())
        {
            mFreeGameWord.enabled = false;
            mFreeGameTimes.text = "";
            mAud_FreeGameMusic.Stop();

            for (int i = 0; i < 9; i++)
            {
                mSlotWheel[i].CloseTassel();
            }
        }
    }

    public override void DoOpenLottery(object vValue = null)
    {
    }

    public override void DoRecord(object vValue = null)
    {
    }

    /// <summary>
    /// vValue must be a boxed int. Each call moves BaseBet one level in the cycle 1, 2, 3, 1, and a
    /// value of 1 jumps straight to 3. With SingleMoney 50 the levels give BetRate 50, 100 and 200.
    /// </summary>
    public override void DoBet(object vValue = null)
    {
        var iMsg = (int)vValue;
        if (!CheckCanBet())
            return;

        BaseBet++;
        if (BaseBet > 3)
            BaseBet = 1;
        if (iMsg == 1)
            BaseBet = 3;
        BetRate = SingleMoney;
        for (ushort i = 1; i < BaseBet; i++)
            BetRate *= 2;

        mPlayerInfo[0].BetNOValue = BetRate;
        mAud_Button_Bet.Play();
    }    

    /// <summary>
    /// When an auto-stop limit is reached, the auto-stop dialog opens instead of sending the next
    /// spin.
    /// </summary>
    public override void DoStartup()
    {
        if (mStage != Const_Myth.SlotStage.ESLOT_IDLE)
            return;

        if (CheckStopAutoRun())
        {
            var iTSendData = new rUI_SlotAutoStop(117);
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, iTSendData);
        }
        else
            Send_Startup();
    }

    public override void DoStopdown(object vValue = null)
    {
    }

    public override void DoBalance()
    {
        if (!CheckCanBalance())
            return;

        SetGoalPrize();
    }

    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (mSlotAutoStop == null)
            return;
        if (!IsAuto)
            return;

        // Counts spins only while a cycle limit is set; CheckStopAutoRun compares this count with
        // CycleTime.
        if (mSlotAutoStop.Cyclelimit)
            CycleTime++;
    }    

    private void Button_Click(object iObject)
    {
        // Button 1 steps the bet level, button 2 jumps to the top level and button 3 spins.
        switch ((byte)iObject)
        {
            case 1: DoBet(2); break;
            case 2: DoBet(1); break;
            case 3: DoStartup(); break;
        }
    }
    protected override void Send_Info()
    {
        var iTSendData = new rUI_SlotDataInfo(117, Button_SlotDataInfo_Close, "");
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, iTSendData);
    }

    protected override void Send_Quit()
    {
        // The quit message carries the table id and the local seat, one byte each.
        ByteArrayBuffer mMsg = new ByteArrayBuffer();
        mMsg.WriteByte((byte)TableID);
        mMsg.WriteByte(BaseUI.SelfSeat);
        GameInfo.NetMgr.SendMessage((byte)CmdSGS.CL_GAMEPLAY, (byte)CmdSGS.RES_EXIT_GAME_ROOM,mMsg);
    }

    public void Quit_Slot()
    {
        Send_Quit();
    }

    protected override void Send_Keep()
    {
    }

    /// <summary>
    /// Sends a spin only with valid table data, attacks allowed and no exchange in progress. Too
    /// few chips in a normal game opens coin exchange instead of sending.
    /// </summary>
    protected override void Send_Startup()
    {
        // Returns without a log while the current kind still holds the enum's default value.
        if (mNowGameKind == default(Const_Myth.SlotMode))
            return;
        if (RegID == 0 || TableID == 0 || BetRate <= 0)
        {
            Debug.Log("SlotData Error");
            return;
        }
        if (!bIsCanATK || mSendandRcv != Const_Myth.SectionState.ESS_None)
        {
            Debug.Log("mbIsCanATK Error || mSendandRcv Error");
            return;
        }

        if (mNowGameKind == Const_Myth.SlotMode.Kind_Normal && PlayerHaveChip < BetRate)
        {
            DoRate();
            return;
        }

        // Sends the bet level (1 to 3), not BetRate, after the table id and the seat.
        ByteArrayBuffer mMsg = new ByteArrayBuffer();
        mMsg.WriteByte((byte)TableID);
        mMsg.WriteByte(BaseUI.SelfSeat);
        mMsg.WriteByte((byte)BaseBet);
        GameInfo.NetMgr.SendMessage((byte)CmdSGS.CL_GAMEPLAY, (byte)CmdSGS.RES_START_SPIN_ACTION, mMsg);

        // StartSend blocks another Send_Startup until the reply resets the state or DoReset does.
        mSendandRcv = Const_Myth.SectionState.ESS_StartSend;
        mAud_Button_Start.Play();
    }

    /// <summary>
    /// Sets ESLOT_START at once, so the wheels start spinning in the next Update before the stop
    /// reply with the payout arrives.
    /// </summary>
    protected override void Send_Stopdown(object vValue = null)
    {
        ByteArrayBuffer mMsg = new ByteArrayBuffer();
        mMsg.WriteByte((byte)TableID);
        mMsg.WriteByte(BaseUI.SelfSeat);
        GameInfo.NetMgr.SendMessage((byte)CmdSGS.CL_GAMEPLAY, (byte)CmdSGS.RES_STOP_SPIN_ACTION, mMsg);

        mSendandRcv = Const_Myth.SectionState.ESS_StopSend;
        mStage = Const_Myth.SlotStage.ESLOT_START;
    }

    public override void Send_SupplyStopdown()
    {
        Send_Stopdown();
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer mMsg = new ByteArrayBuffer();
        mMsg.WriteByte((byte)TableID);
        mMsg.WriteByte(BaseUI.SelfSeat);
        GameInfo.NetMgr.SendMessage((byte)CmdSGS.CL_GAMEPLAY, (byte)CmdSGS.RES_EXCHANGE, mMsg);
    }

    /// <summary>
    /// Builds a pool of 25 symbols from 1 to 10, where symbol n appears tRate[n-1] times: 3, 3, 3,
    /// 3, 2, 2, 2, 2, 2, 3. The pool is shuffled by swapping each position with a random one and
    /// copied into vLot, which must hold at least 25 entries.
    /// </summary>
    public void GetAnyNone(ref byte[] vLot)
    {
        byte[] tRate = new byte[10] { 3, 3, 3, 3, 2, 2, 2, 2, 2, 3 };
        byte[] tTempLot = new byte[25];
        byte j = 0;
        // The counts must add up to exactly 25; j moves to the next symbol when a count reaches 0,
        // and a smaller total would read tRate past its end.
        for (int i = 0; i < 25; i++)
        {
            if (tRate[j] > 0)
            {
                tTempLot[i] = (byte)(j + 1);
                tRate[j]--;
            }
            if (tRate[j] == 0)
                j++;
        }
        for (int i = 0; i < 25; i++)
        {
            int tRand = UnityEngine.Random.Range(0, 24);
            byte tTemp = tTempLot[i];
            tTempLot[i] = tTempLot[tRand];
            tTempLot[tRand] = tTemp;
        }
        for (int i = 0; i < 25; i++)
            vLot[i] = tTempLot[i];
    }

    /// <summary>
    /// On success, charges the bet locally in normal games only (free rounds cost nothing) with a
    /// floor of 0. It then reads prize kind, match count and the two marker bytes, builds the wheel
    /// symbols and sends the stop request right away.
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        byte tError = vMsg.ReadByte();
        if (tError == 0)
        {
            mSendandRcv = Const_Myth.SectionState.ESS_StartRecv;
            // A short or malformed message is only logged; the auto-stop count and the stop
            // request still go out.
            try
            {
                if (mNowGameKind == Const_Myth.SlotMode.Kind_Normal)
                {
                    int tHaveCoin = mPlayerHaveChip - BetRate;
                    if (tHaveCoin < 0)
                        tHaveCoin = 0;
                    mPlayerHaveChip = tHaveCoin;
                }
                mPlayerInfo[0].HaveCoin = mPlayerHaveChip;

                mPrizeResult.PrizeKind = vMsg.ReadByte();
                mPrizeResult.PrizeNum = vMsg.ReadByte();
                mPrizeResult.TempleOne = vMsg.ReadByte();
                mPrizeResult.TempleTwo = vMsg.ReadByte();

                GetWheelList();
            }
            catch (Exception)
            {
                Debug.Log("Myth Slot Rcv_StartError");
            }

            DoAutoStopInfo();
            Send_Stopdown();
        }
        else
        {
            // Code 12 takes the same coin-exchange path as the low-chip check in Send_Startup.
            // Other codes show their text from Start_Error when the table has an entry, and 255
            // shows a general message.
            if (tError == 12)
                DoRate();
            else if (tError < Const_Myth.Start_Error.Length)
            {
                var iSendData = new rUI_Msg("", Const_Common.GetDataString(Const_Myth.Start_Error[tError]));
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, iSendData);
            }
            else if (tError == 255)
            {
                var iSendData = new rUI_Msg("", Const_Common.GetDataString(50501));
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, iSendData);
            }
            // Code 10 leaves the state at StartSend, which keeps blocking new spins; codes 10 and
            // 11 also leave auto mode running.
            if(tError != 10)
                mSendandRcv = Const_Myth.SectionState.ESS_None;
            if (tError != 11 && tError != 10 && IsAuto)
                IsAuto = false;
        }
    }

    /// <summary>
    /// On success, the server's chip count replaces the local deduction, the payout rate is kept,
    /// and the local player's attack is applied with damage, the boss's new HP and the kill value.
    /// ESS_StopRecv lets SetForcedStop act. On error the round returns to idle at once, and auto
    /// mode ends except for code 8.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        byte tError = vMsg.ReadByte();
        if (tError == 0)
        {
            mPlayerHaveChip = vMsg.ReadInt();
            mPrizeResult.Rate = vMsg.ReadInt();
            int tInjury = vMsg.ReadInt();
            int tNowHP = vMsg.ReadInt();
            int IsMonKill = vMsg.ReadInt();
            mPlayerInfo[0].AttackBoss(tInjury, tNowHP, IsMonKill);

            if (IsPlayedGame == false)
                IsPlayedGame = true;
            mSendandRcv = Const_Myth.SectionState.ESS_StopRecv;
            DoRecord();
        }
        else
        {
            if (tError < Const_Myth.Stop_Error.Length)
            {
                var iSendData = new rUI_Msg("", Const_Common.GetDataString(Const_Myth.Stop_Error[tError]));
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, iSendData);
            }
            else if (tError == 255)
            {
                var iSendData = new rUI_Msg("", Const_Common.GetDataString(50501));
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, iSendData);
            }
            if (tError != 8 && IsAuto)
                IsAuto = false;
            mStage = Const_Myth.SlotStage.ESLOT_IDLE;
            mSendandRcv = Const_Myth.SectionState.ESS_None;
        }
    }

    /// <summary>
    /// On success, updates chips, allows auto mode again and restarts the spin when auto is on.
    /// Code 1 offers the shop, code 99 shows a message, other codes show nothing, and any error
    /// ends auto mode.
    /// </summary>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        byte tError = vMsg.ReadByte();
        if(tError == 0)
        {
            mPlayerHaveChip = vMsg.ReadInt();
            mPlayerInfo[0].HaveCoin = mPlayerHaveChip;
            IsOpenAuto = true;
            if (IsAuto)
            {
                DoStartup();
            }
        }
        else
        {
            string tString = "";
            if (tError == 1)
            {
                tString = ShopIntroduction + Const_Common.GetDataString(60061);
                var iSendData = new rUI_OneBtnMsg("", tString, Const_Common.GetDataString(65111), Button_OpenShop);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, iSendData);
            }
            else if (tError == 99)
            {
                var iSendData = new rUI_Msg("", Const_Common.GetDataString(60292));
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, iSendData);
            }
            IsAuto = false;
        }
    }    

    /// <summary>
    /// All fields are read before the seat check. The local seat is skipped because its attack
    /// already arrived in Rcv_Stopdown.
    /// </summary>
    public void AtkBossEvent(ByteArrayBuffer vMsg)
    {
        int tInjury = vMsg.ReadInt();
        byte tSeat = vMsg.ReadByte();
        int tNowHP = vMsg.ReadInt();
        int IsMonKill = vMsg.ReadInt();
        if (tSeat == BaseUI.SelfSeat)
            return;

        byte tRePosSeat = mSeatIdx[tSeat - 1];
        mPlayerInfo[tRePosSeat].AttackBoss(tInjury, tNowHP, IsMonKill);
    }

    /// <summary>
    /// Stores the next boss at full HP. With no death sequence running, the boss is brought in at
    /// once; otherwise DoRank calls it at step 5 or when mRankCount runs out.
    /// </summary>
    public void NewGameStart(ByteArrayBuffer vMsg)
    {
        //收到信息判定整体一场房间游戏结束完毕，已收到转下一场BOSS
        mbIsGetNewBoss = true;

        mBossInfo.Kind = vMsg.ReadByte();
        mBossInfo.HPTotal = vMsg.ReadInt();
        mBossInfo.HPNow = mBossInfo.HPTotal;
        mBossHPTotal.Value = mBossInfo.HPTotal;
        if (mRcvBossDie == 0)
        {
            CallNowBoss();
        }
    }

    /// <summary>
    /// Ends any death sequence, refills the HP bar, clears every player's score and re-ranks. A
    /// forced call re-enables attacks and shows the boss directly; otherwise the boss plays its
    /// arrival.
    /// </summary>
    public void CallNowBoss(bool vIsForcibly = false)
    {
        mRcvBossDie = 0;
        SetBossHP(mBossInfo.HPNow);
        for (int i = 0; i < 6; i++)
            mPlayerInfo[i].TotalValue = 0;
        SortRanking(0);
        mRankInfo.HideRankUI();
        if (mBossInfo.HPTotal >= 100000)
        { 
            mNumLine.transform.localPosition = new Vector3(-34f, 2f, 0f);
            mBossHPNow.transform.localPosition = new Vector3(-90, 0, 0);
        }
        else
        {
            mNumLine.transform.localPosition = new Vector3(-26.8f, 1.2f, 0f);
            mBossHPNow.transform.localPosition = new Vector3(-81.7f, 0, 0);
        }

        if (vIsForcibly)
        {
            mbIsCanATK = true;
            mBossActor.BossShow();
        }
        else
            mBossActor.BossBefall();
    }

    /// <summary>
    /// The message is decompressed before reading. Layout: boss kind, boss HP, local chips, six
    /// entries of rank byte, extra coins and score, then the last-hit byte. A first rank entry of 0
    /// hides the boss and plays the BossIsLive clip without the death sequence; any other value
    /// starts DoRank.
    /// </summary>
    public  void EndGameSet(ByteArrayBuffer vMsg)
    {
        vMsg.Decompress();
        mbIsGetNewBoss = false;
        mRankInfo.mRankData.BossKind = vMsg.ReadByte();
        mRankInfo.mRankData.BossHP = vMsg.ReadInt();
        mPlayerHaveChip = vMsg.ReadInt();
        for (int i = 0; i < 6; i++)
        {
            mRankInfo.mRankData.RankList[i] = vMsg.ReadByte();
            mRankInfo.mRankData.ExtraCoin[i] = vMsg.ReadInt();
            mRankInfo.mRankData.TotalScore[i] = vMsg.ReadInt();
        }
        mRankInfo.mRankData.LastHit = vMsg.ReadByte();

        if (mRankInfo.mRankData.RankList[0] == 0)
        {
            BossActor.BossHide();
            mAud_BossIsLive.Play();
        }
        else
            mRcvBossDie = 1;
    }

    /// <summary>
    /// A newly seated player starts with 0 coins on display.
    /// </summary>
    public void PlayerInto(ByteArrayBuffer vMsg)
    {
        byte tSeat = vMsg.ReadByte();
        int tID = vMsg.ReadInt();
        byte tStrLength = vMsg.ReadByte();
        string tNick = vMsg.ReadString(tStrLength);
        mPlayerInfo[mSeatIdx[tSeat - 1]].SetNewPlayer(tNick, tID, 0);
    }

    /// <summary>
    /// Clears the seat and moves its ranking entry to the bottom with value 0.
    /// </summary>
    public void PlayerLeave(ByteArrayBuffer vMsg)
    {
        byte tSeat = vMsg.ReadByte();
        mPlayerInfo[mSeatIdx[tSeat - 1]].ClearPlayer();
        SortRanking(tSeat);
    }

    /// <summary>
    /// A positive vATK spawns a damage number cloned from mJumpNum. Negative HP is clamped to 0,
    /// and an attack never raises the bar: if vNowHP is above the current value the bar stays. The
    /// slider shows HPNow / HPTotal, so 2500 of 10000 gives 0.25; with HPTotal 0 the float division
    /// gives NaN or infinity instead of throwing.
    /// </summary>
    public void SetBossHP(int vNowHP, int vATK = 0)
    {
        if (vATK > 0)
        {
            var tBossHurt_P = GameObject.Instantiate(mJumpNum) as GameObject;
            tBossHurt_P.transform.parent = mJumpNum.transform.parent;            
            tBossHurt_P.transform.localPosition = new Vector3(0, 0, 0);            
            tBossHurt_P.transform.localEulerAngles = new Vector3(0, 0, 0);
            tBossHurt_P.transform.localScale = new Vector3(1, 1, 1);
            tBossHurt_P.AddComponent<OMythJumpNum>().InitSet("-" + vATK.ToString(), 1, 0, 0);
        }

        if (vNowHP < 0)
            vNowHP = 0;

        if (vATK > 0 && mBossInfo.HPNow < vNowHP)
            return;

        mBossInfo.HPNow = vNowHP;
        mBossHPNow.Value = vNowHP;
        float tNowNum = (float)mBossInfo.HPNow / (float)mBossInfo.HPTotal;
        mBossHPSlider.value = tNowNum;
    }

    /// <summary>
    /// True when either extra marker came with the current spin.
    /// </summary>
    public bool IsPrizeDouble()
    {
        if (PrizeResult.TempleOne > 0 || PrizeResult.TempleTwo > 0)
            return true;
        return false;
    }

    /// <summary>
    /// Sets start point, target and spread for the shared coin animation; nothing happens when no
    /// coin manager exists.
    /// </summary>
    public void SetGoldJumpData()
    {
        if (GameInfo.GoldCoinMgr != null)
        {
            GameInfo.GoldCoinMgr.SetBeginPos(new Vector3(70f, -200f, 0f));
            GameInfo.GoldCoinMgr.SetTargetPos(new Vector3(-400f, 210f, 0f));
            GameInfo.GoldCoinMgr.SetXRange(-50f, 50f);
            GameInfo.GoldCoinMgr.SetYRange(80f, 100f);
            GameInfo.GoldCoinMgr.GoldCoins.ShowKind = 1;
            GameInfo.GoldCoinMgr.GoldCoins.TotalShowTime = 1.8f;
            GameInfo.GoldCoinMgr.GoldCoins.TotalBackTime = 1.2f;
        }
    }

    /// <summary>
    /// vSeat is a server seat from 1 to 6; 0 gives index -1 and throws.
    /// </summary>
    public OMythPlayer GetPlayerInfo(byte vSeat)
    {
        var tRealSeat = mSeatIdx[vSeat - 1];
        return mPlayerInfo[tRealSeat];
    }

    /// <summary>
    /// Decides the next game kind and writes the nine symbols for the current result.
    /// </summary>
    private void GetWheelList(bool vSetNone = false)
    {
        //老虎机显示物排列组合
        if (CheckIsBonus(Const_Myth.SlotMode.Kind_Free, NOW_Game))
        {
            // Each free round uses up one free game; the round that brings BonusTime to 0 makes
            // the next round normal.
            BonusTime -= 1;
            if (BonusTime <= 0)
                mNexGameKind = Const_Myth.SlotMode.Kind_Normal;
            else
                mNexGameKind = Const_Myth.SlotMode.Kind_Free;
            mFreeGameTimes.text = BonusTime.ToString();
        }
        else
        {
            // In a normal game, kind 10 with 4, 5 or 6 matches grants 5, 10 or 15 free games; for
            // example 5 matches gives BonusTime 10.
            if (mPrizeResult.PrizeKind == 10 && mPrizeResult.PrizeNum >= 4 && mPrizeResult.PrizeNum <= 6)
            {
                mNexGameKind = Const_Myth.SlotMode.Kind_Free;
                int[] tBonus = { 0, 0, 0, 0, 5, 10, 15 };
                BonusTime = tBonus[mPrizeResult.PrizeNum];
            }
            else
                mNexGameKind = Const_Myth.SlotMode.Kind_Normal;    
        }

        #region 排列值从前不为琴刚序物品则为获奖物品
        //准备放群组
        int i = 0;
        //放入连锁
        for (i = 0; i < mPrizeResult.PrizeNum; i++)
        {
            mPrizeResult.Lottery[i] = mPrizeResult.PrizeKind;
        }

        //放入小飞镖
        if (mPrizeResult.TempleOne > 0 && i < 9)
        {
            mPrizeResult.Lottery[i] = 11;
            i++;
        }

        //放入大飞镖
        if (mPrizeResult.TempleTwo > 0 && i < 9)
        {
            mPrizeResult.Lottery[i] = 11;
            i++;
        }

        //放入其它松结
        byte[] tTempLot = new byte[25];
        GetAnyNone(ref tTempLot);
        byte tCount = 0;
        // The filler skips the prize symbol so the wheels show no extra matches. The pool holds at
        // most 3 of any symbol, leaving at least 21 others, so nine places can always be filled.
        while (i < 9)
        {
            tCount++;
            if (tTempLot[tCount] != mPrizeResult.PrizeKind)
            {
                mPrizeResult.Lottery[i] = tTempLot[tCount];
                i++;
            }
        }

        //混乱
        for (i = 0; i < 9; i++)
        {
            int tRand = UnityEngine.Random.Range(0, 8);
            byte tTemp = mPrizeResult.Lottery[i];
            mPrizeResult.Lottery[i] = mPrizeResult.Lottery[tRand];
            mPrizeResult.Lottery[tRand] = tTemp;
        }
        #endregion
    }

    /// <summary>
    /// vKind from 1 to 6 is a seat: its entry moves to the last place with value 0 and the entries
    /// after it move up one. Any other value refreshes every value from TotalValue and sorts
    /// descending by swapping pairs. Afterwards the first two places get badges 1 and 2, but only
    /// for seated players with a score above 0.
    /// </summary>
    public void SortRanking(int vKind)
    {
        if (vKind >= 1 && vKind <= 6)
        {
            int tSeat = mSeatIdx[vKind - 1];
            int tPoint = -1;
            for (int i = 0; i < 6; i++)
            {
                if (tSeat == mRankIndex[i])
                    tPoint = mRankValue[i];
                else if (tPoint >= 0)
                {
                    mRankIndex[i - 1] = mRankIndex[i];
                    mRankValue[i - 1] = mRankValue[i];
                }

            }

            mRankIndex[5] = tSeat;
            mRankValue[5] = 0;
        }
        else
        {
            for (int i = 0; i < 6; i++)
            {
                int tSeat = mRankIndex[i];
                mRankValue[i] = mPlayerInfo[tSeat].TotalValue;
            }
            for (int i = 0; i < 5; i++)
            {
                for (int j = (i + 1); j < 6; j++)
                {
                    if (mRankValue[i] < mRankValue[j])
                    {
                        int tTemp = mRankValue[i];
                        mRankValue[i] = mRankValue[j];
                        mRankValue[j] = tTemp;

                        tTemp = mRankIndex[i];
                        mRankIndex[i] = mRankIndex[j];
                        mRankIndex[j] = tTemp;
                    }
                }
            }
        }

        for (int i = 0; i < 6; i++)
        {
            mPlayerInfo[i].RankingSet(0);
            // Every badge is cleared first, so a player who leaves the top two loses the badge.
            if (mPlayerInfo[i].PlayerID > 0 && mPlayerInfo[i].TotalValue > 0)
            {
                if (mRankIndex[0] == i)
                    mPlayerInfo[i].RankingSet(1);
                else if (mRankIndex[1] == i)
                    mPlayerInfo[i].RankingSet(2);
            }
        }
    }

    /// <summary>
    /// Tells the item bar that the item use succeeded.
    /// </summary>
    public override void Rcv_UseItem()
    {
        BaseUI.ItemBar.DoUseItem(true);
    }

    public void Free()
    {
    }
}
