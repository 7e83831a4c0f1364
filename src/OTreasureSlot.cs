/*
 * Runs a nine-bet treasure slot machine as a round of server messages. Awake places the reel
 * model, finds the UI, attaches the light and machine components and registers audio sources. Init
 * then starts coroutines that load the reel material, create the three reel components and load
 * the audio clips. Each round, Send_Startup sends the nine bets (keeping a copy in mSaveBetData),
 * and Rcv_Startup resets the round and at once requests the stop result. Rcv_Stopdown fills the
 * shared prize, symbol and light records that other components read through the properties.
 * Guess-box replies then settle the balance and set the status back to BET, which allows the next
 * startup.
 */
using UnityEngine;
using LanmeLor;
using LanmeLor.Memory;
using System.Collections;
using System.Collections.Generic;

public class OTreasureSlot : OBaseSlot
{
    /// <summary>
    /// Light display on the jackpot panel, given this slot as its Slot so it can read round data
    /// back through the public properties.
    /// </summary>
    private OUITreasureLight mTreasutrLight;
    /// <summary>
    /// The three reel components stay null until SetSlotBar has finished loading the reel material,
    /// so any access before then finds no reel.
    /// </summary>
    private OUITreasureBar mTreasureBar;
    private OUITreasureBar mTreasureBar1;
    private OUITreasureBar mTreasureBar2;
    /// <summary>
    /// Added to this GameObject in Awake; supplies the bet check for auto play, the guess-box
    /// animations and the coin value synced in UpdateCoin.
    /// </summary>
    private OUITreasureMachine mTreasureMachine;
    /// <summary>
    /// None after Awake, General on every Rcv_Startup or FakerStart, and JPMode only through
    /// FakerJumpMode.
    /// </summary>
    private eTreasureGameKind mTreasureGameKind;
    /// <summary>
    /// NONE until DoInto sets BET, STARTUP from Rcv_Startup, and BET again after Rcv_StopGuessBox;
    /// CheckCanStartup accepts only BET.
    /// </summary>
    private eTreasureStatus mTreasureStatus;
    private rTreasureResult mResult;
    private bool mIsInitFinish;
    /// <summary>
    /// Round phase marker: set to 1 when the startup reply arrives and to 3 once stop data has been
    /// parsed (the fake helpers use the same values).
    /// </summary>
    private byte mSendandRcv;
    /// <summary>
    /// Jackpot number display created in Awake; SetPrize animates it.
    /// </summary>
    private OUINum mLottoryPrize;
    /// <summary>
    /// All three records are replaced by new objects in ResetData at every startup, so a reference
    /// kept from an earlier round still points at the old data.
    /// </summary>
    private rTreasurPrizeData mPrizedata; //得獎資料
    private rTreasurSymBolData mPrizeSymBoldata; //中圖得獎資料
    private rTreasureLightData mTreasureLightData; //送燈資料
    /// <summary>
    /// Prize money read in Rcv_Stopdown; it counts toward mIsWinMoney.
    /// </summary>
    private int mGetPrizeMoney;
    private int mGetSymbolPrize;
    private int mGetCount;
    private int mBonusCount;
    /// <summary>
    /// Applied directly to the coin display by UpdateCoin(1).
    /// </summary>
    private int mClientMoney;
    /// <summary>
    /// Balance sent by the server at stopdown. Rcv_StopGuessBox raises it by the guess payout and
    /// lottery money, and UpdateCoin(0) then shows it.
    /// </summary>
    private int mServerSendMoney;
    /// <summary>
    /// 1 when the server prize kind is 23, 2 when it is 24, otherwise 0; reset at each stopdown.
    /// </summary>
    private byte mOnceMoreKind;
    /// <summary>
    /// True when prize money, symbol prize and run-light money sum above zero for the round.
    /// </summary>
    private bool mIsWinMoney;
    /// <summary>
    /// When true, the next Send_Startup first copies the saved bets back into the UI and then
    /// clears this flag.
    /// </summary>
    private bool mIsOnceMoreSaveBet;
    /// <summary>
    /// Lottery kind from Rcv_GetPrizeMoney; kind 9 raises the LottoryGet auto-stop condition.
    /// </summary>
    private byte mLottoryKind;
    /// <summary>
    /// Cleared on each Rcv_Startup, set by Rcv_GetPrizeMoney and added to the balance in
    /// Rcv_StopGuessBox.
    /// </summary>
    private ulong mLottoryMoney;
    private int mTotalRunLightMoney;
    /// <summary>
    /// Countdown in seconds used by DoAutoRun. Starting at -1 lets the first auto start go at once.
    /// After an auto start it becomes 10, which blocks a repeat send while status still reads BET,
    /// and Rcv_Stopdown lowers it to 1 so the next auto round waits about a second.
    /// </summary>
    float mAutoStartDelay = -1;
    /// <summary>
    /// One byte per bet slot, written from the UI on each Send_Startup and replayed by DoAutoRun
    /// and the once-more path. Values are cut to a byte, so a bet of 300 would be kept as 44.
    /// </summary>
    public byte[] mSaveBetData;
    /// <summary>
    /// Cleared, trimmed and dropped in OnDestroy.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
    /// <summary>
    /// False from Rcv_Startup until Rcv_Stopdown has parsed the full result, then true.
    /// </summary>
    private bool mGetServerdata;
    /// <summary>
    /// Light colour taken from Const_Treasure.PrizeLightKind, indexed by the raw server prize kind
    /// before translation.
    /// </summary>
    private byte mPrizeColorKind;
    #region 聲音資訊
    /// <summary>
    /// Each source is registered in Awake, gets its clip in LoadAllAudio by clip name and is played
    /// through PlaySound by index; the background source is registered as music and looped by
    /// LoadAudio.
    /// </summary>
    private TAudio mAud_Bet;
    private TAudio mAud_Balance;
    private TAudio mAud_BoxLose;
    private TAudio mAud_BoxWin;
    private TAudio mAud_PrizeGet;
    private TAudio mAud_RunLight;
    private TAudio mAud_Select;
    private TAudio mAud_BarStop;
    private TAudio mAud_BonusLightA;
    private TAudio mAud_BonusLightB;
    private TAudio mAud_OnceMore;
    private TAudio mAud_BonusLightStop;
    private TAudio mAud_BonusLightRun;

    private TAudio mAud_BackGround;
    #endregion



    /// <summary>
    /// Symbol kind that FakerGetData uses in place of server data.
    /// </summary>
    public byte mDebugIndex = 1;

    /// <summary>
    /// Reel material object loaded from a bundle in LoadMatBar and shared by all three reels as
    /// TotalMat_Bar.
    /// </summary>
    private GameObject mMat_Bar;
    /// <summary>
    /// Set to 2 by Rcv_StopGuessBox after a winning streak of three or more; while it is non-zero,
    /// DoRecord clears it along with TransferTime and mLottorySaveKind.
    /// </summary>
    private byte mBonusKind;
    /// <summary>
    /// Number of successful guesses in a row: it goes up by one per success and is reset to 0 on a
    /// failure or a new startup.
    /// </summary>
    private int mTransferTime;
    /// <summary>
    /// Set by CheckBarStopPic: 0 for symbol kinds 1 to 12, 1 for kind 13 and 2 for kind 14.
    /// </summary>
    private byte mLottorySaveKind;

    /// <summary>
    /// Casts the base mUI to the treasure slot UI on each access.
    /// </summary>
    public TUI_TreasureSlot UI
    {
        get
        {
            return GetUI();
        }
    }

    /// <summary>
    /// Setting this through the property also clears the BonusTime, CycleTime and CoinTime counters
    /// (see SetSlotAutoStop).
    /// </summary>
    public TTreasureSlotAutoStop SlotAutoStopInfo
    {
        get
        {
            return GetSlotAutoStop();
        }
        set
        {
            SetSlotAutoStop(value);
        }
    }


    public OUITreasureLight TreasutrLight
    {
        get
        {
            return mTreasutrLight;
        }
    }

    public eTreasureGameKind TreasureGameKind
    {
        get
        {
            return mTreasureGameKind;
        }
        set
        {
            mTreasureGameKind = value;
        }
    }

    public eTreasureStatus TreasureStatus
    {
        get
        {
            return mTreasureStatus;
        }
        set
        {
            mTreasureStatus = value;
        }
    }

    public bool IsInitFinish
    {
        get
        {
            return mIsInitFinish;
        }
        set
        {
            mIsInitFinish = value;
        }
    }

    public OUITreasureBar TreasureBar
    {
        get
        {
            return mTreasureBar;
        }
    }

    public OUITreasureBar TreasureBar1
    {
        get
        {
            return mTreasureBar1;
        }
    }

    public OUITreasureBar TreasureBar2
    {
        get
        {
            return mTreasureBar2;
        }
    }

    public OUITreasureMachine TreasureMachine
    {
        get
        {
            return mTreasureMachine;
        }
    }

    public byte SendandRcv
    {
        get
        {
            return mSendandRcv;
        }
        set
        {
            mSendandRcv = value;
        }
    }

    public rTreasurPrizeData PrizeData
    {
        get
        {
            return mPrizedata;
        }
    }

    public rTreasurSymBolData PrizeSymBoldata
    {
        get
        {
            return mPrizeSymBoldata;
        }
    }

    public rTreasureLightData TreasureLightData
    {
        get
        {
            return mTreasureLightData;
        }
    }

    /// <summary>
    /// The setter animates UI.GetPoint toward the value via SetGetCount and does not store it in
    /// mGetCount.
    /// </summary>
    public int GetCount
    {
        get
        {
            return mGetCount;
        }
        set
        {
            SetGetCount(value);
        }
    }

    /// <summary>
    /// The setter writes the value to the UI BetPoint display through SetBonusGetCount and does not
    /// store it in mBonusCount.
    /// </summary>
    public int BonusCount
    {
        get
        {
            return mBonusCount;
        }
        set
        {
            SetBonusGetCount(value);
        }
    }

    



    public int GetPrizeMoney
    {
        get
        {
            return mGetPrizeMoney;
        }
        set
        {
            mGetPrizeMoney = value;
        }
    }

    public int GetSymbolPrize
    {
        get
        {
            return mGetSymbolPrize;
        }
        set
        {
            mGetSymbolPrize = value;
        }
    }

    public byte OnceMoreKind
    {
        get
        {
            return mOnceMoreKind;
        }
        set
        {
            mOnceMoreKind = value;
        }
    }

    public bool IsWinMoney
    {
        get
        {
            return mIsWinMoney;
        }
        set
        {
            mIsWinMoney = value;
        }
    }

    public int ServerSendMoney
    {
        get { return mServerSendMoney; }
    }

    public ulong LottoryMoney
    {
        get
        {
            return mLottoryMoney;
        }
        set
        {
            mLottoryMoney = value;
        }
    }

    public byte BonusKind
    {
        get
        {
            return mBonusKind;
        }
        set
        {
            mBonusKind = value;
        }
    }

    public int TransferTime
    {
        get
        {
            return mTransferTime;
        }
        set
        {
            mTransferTime = value;
        }
    }

    public int TotalRunLightMoney
    {
        get
        {
            return mTotalRunLightMoney;
        }
        set
        {
            mTotalRunLightMoney = value;
        }
    }

    public byte LottorySaveKind
    {
        get
        {
            return mLottorySaveKind;
        }
        set
        {
            mLottorySaveKind = value;
        }
    }

    public bool GetServerdata
    {
        get
        {
            return mGetServerdata;
        }
        set
        {
            mGetServerdata = value;
        }
    }

    public byte PrizeColorKind
    {
        get
        {
            return mPrizeColorKind;
        }
        set
        {
            mPrizeColorKind = value;
        }
    }

    public bool IsOnceMoreSaveBet
    {
        get
        {
            return mIsOnceMoreSaveBet;
        }
        set
        {
            mIsOnceMoreSaveBet = value;
        }
    }


    protected override void Awake()
    {
        base.Awake();
        #region 設定轉輪背景位置大小
        // Fixed placement, rotation and scale of the reel model inside its parent.
        this.gameObject.transform.localPosition = new Vector3(131.2f, -122, 100.0f);
        this.gameObject.transform.localEulerAngles = new Vector3(0, -180, 0);
        this.gameObject.transform.localScale = new Vector3(55.8f, 55.8f, 55.8f);
        #endregion
        // The UI must be looked up before the FindChild calls below, because they all go through
        // mUI.
        mUI = GameInfo.UIMgr.GetUI(eUI.TreasureSlot);

        mTreasureGameKind = eTreasureGameKind.FGMKind_None;
        mTreasureStatus = eTreasureStatus.NONE;

        mLottoryPrize = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/JackPot/N").AddComponent<OUINum>();
        mLottoryPrize.Init("Get gold", eNumKind.LITE, 0, 0);

        mTreasutrLight = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01").AddComponent<OUITreasureLight>();
        mTreasutrLight.Slot = this;

        mTreasureMachine = this.gameObject.AddComponent<OUITreasureMachine>();
        mTreasureMachine.Slot = this;

        mResult = new rTreasureResult();

        mPrizedata = new rTreasurPrizeData();
        mPrizeSymBoldata = new rTreasurSymBolData();
        mTreasureLightData = new rTreasureLightData();

        mSaveBetData = new byte[9];

        // Assigning through the property resets the auto-stop counters as well as storing the
        // object.
        SlotAutoStopInfo = new TTreasureSlotAutoStop();
        #region 聲音資訊
        mAud_Bet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_Bet"), eAudio.Sound);
        mAud_Balance = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_Balance"), eAudio.Sound);
        mAud_BoxLose = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BoxLose"), eAudio.Sound);
        mAud_BoxWin = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BoxWin"), eAudio.Sound);
        mAud_PrizeGet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_PrizeGet"), eAudio.Sound);
        mAud_RunLight = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_RunLight"), eAudio.Sound);
        mAud_BarStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BarStop"), eAudio.Sound);
        mAud_Select = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_Select"), eAudio.Sound);
        mAud_BonusLightA = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BonusLightA"), eAudio.Sound);
        mAud_BonusLightB = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BonusLightB"), eAudio.Sound);
        mAud_BonusLightRun = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BonusLightRun"), eAudio.Sound);
        mAud_BonusLightStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BonusLightStop"), eAudio.Sound);
        mAud_OnceMore = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_OnceMore"), eAudio.Sound);
        mAud_BackGround = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_Background"), eAudio.Music);
        #endregion
        // Init starts the asynchronous loading, so the reels and audio clips are not ready when
        // Awake returns.
        Init();
    }

    /// <summary>
    /// Releases the registered audio sources, zeroes the saved bet bytes before dropping the array,
    /// and empties the prize list.
    /// </summary>
    void OnDestroy()
    {
        mAud_Bet.Free();
        mAud_Balance.Free();
        mAud_BoxLose.Free();
        mAud_BoxWin.Free();
        mAud_PrizeGet.Free();
        mAud_BarStop.Free();
        mAud_RunLight.Free();
        mAud_Select.Free();
        mAud_BonusLightA.Free();
        mAud_BonusLightB.Free();
        mAud_OnceMore.Free();
        mAud_BonusLightStop.Free();
        mAud_BonusLightRun.Free();
        mLottoryPrize = null;
        if (mSaveBetData != null)
        {
            for (int Vi = 0; Vi < mSaveBetData.Length; Vi++)
            {
                mSaveBetData[Vi] = 0;
            }
            mSaveBetData = null;
        }

        mPrizeList.Clear();
        mPrizeList.TrimExcess();
        mPrizeList = null;
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Both coroutines run side by side. IsInitFinish is set here before they end and set again
    /// when Load_Audio finishes.
    /// </summary>
    protected override void Init()
    {
        StartCoroutine(SetSlotBar());
        StartCoroutine(Load_Audio());

        mTotalRunLightMoney = 0;
        LoadPrizeRecord();

        mIsOnceMoreSaveBet = false;

        IsInitFinish = true;
    }

    private void SetPic()
    {
        // Every language except TW gets sprite names with the RoleMgr language suffix added,
        // covering the titles and the normal, hover, pressed and disabled states of the ALL, CLEAR
        // and STAR buttons.
        if (GameInfo.LangKind != (int)eLang.TW)
        {
            mUI.FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>().spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo").GetComponent<UISprite>().spriteName = "UI_G_05" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/ALL/Background").GetComponent<UISprite>().spriteName = "B01_1" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/CLEAR/Background").GetComponent<UISprite>().spriteName = "B02_1" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/STAR/Background").GetComponent<UISprite>().spriteName = "B03_1" + GameInfo.RoleMgr.LanguageString;


            UIImageButton mBetAllButton = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/ALL").GetComponent<UIImageButton>();
            mBetAllButton.normalSprite = "B01_1" + GameInfo.RoleMgr.LanguageString;
            mBetAllButton.hoverSprite = "B01_1" + GameInfo.RoleMgr.LanguageString;
            mBetAllButton.pressedSprite = "B01_1-2" + GameInfo.RoleMgr.LanguageString;
            mBetAllButton.disabledSprite = "B01_1-2" + GameInfo.RoleMgr.LanguageString;
                
            UIImageButton mBetClearButton = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/CLEAR").GetComponent<UIImageButton>();
            mBetClearButton.normalSprite = "B02_1" + GameInfo.RoleMgr.LanguageString;
            mBetClearButton.hoverSprite = "B02_1" + GameInfo.RoleMgr.LanguageString;
            mBetClearButton.pressedSprite = "B02_2" + GameInfo.RoleMgr.LanguageString;
            mBetClearButton.disabledSprite = "B02_2" + GameInfo.RoleMgr.LanguageString;

            UIImageButton mBetStarButton = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/STAR").GetComponent<UIImageButton>();
            mBetStarButton.normalSprite = "B03_1" + GameInfo.RoleMgr.LanguageString;
            mBetStarButton.hoverSprite = "B03_1" + GameInfo.RoleMgr.LanguageString;
            mBetStarButton.pressedSprite = "B03_1" + GameInfo.RoleMgr.LanguageString;
            mBetStarButton.disabledSprite = "B03_1" + GameInfo.RoleMgr.LanguageString;
        }
    }

    /// <summary>
    /// Waits for the shared reel material and then attaches one reel component to each of the child
    /// objects Bar1, Bar2 and Bar3.
    /// </summary>
    IEnumerator SetSlotBar()
    {
        yield return GameInfo.CoroutineMgr.StartCoroutine(LoadMatBar());
        {
            mTreasureBar = transform.Find("Bar1").gameObject.AddComponent<OUITreasureBar>();
            mTreasureBar.BarID = 1;//轉輪1
            mTreasureBar.WaitTime = 0;
            mTreasureBar.Slot = this;
            mTreasureBar.TotalMat_Bar = mMat_Bar;
        }
      
        {
            mTreasureBar1 = transform.Find("Bar2").gameObject.AddComponent<OUITreasureBar>();
            mTreasureBar1.BarID = 2;//轉輪2
            mTreasureBar1.WaitTime = 0;
            mTreasureBar1.Slot = this;
            mTreasureBar1.TotalMat_Bar = mMat_Bar;
        }

        {
            mTreasureBar2 = transform.Find("Bar3").gameObject.AddComponent<OUITreasureBar>();
            mTreasureBar2.BarID = 3;//轉輪3
            // The third reel waits 2 by default, so it stops after the first two; CheckBarStopPic
            // and SetNonePrize change this wait for each round.
            mTreasureBar2.WaitTime = 2;
            mTreasureBar2.Slot = this;
            mTreasureBar2.TotalMat_Bar = mMat_Bar;
        }
    }

    /// <summary>
    /// Loads the reel material bundle from persistent data under the current language path,
    /// attaches it to the UI when found, and then disposes the holder.
    /// </summary>
    IEnumerator LoadMatBar()
    {
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TreasureSlot/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_TreasureBar", vObject));
        mMat_Bar = vObject.Obj as GameObject;
        if (mMat_Bar != null)
        {
            mUI.AddToBone(mMat_Bar, "", eBone.Common);
        }
        vObject.Dispose();
    }


    #region 支票處理
    //讀取獎勵紀錄
    private void LoadPrizeRecord()
    {
    }

    //存獎勵紀錄
    private void SavePrizeRecord()
    {
    }
    #endregion
    //處理斷線
    public override void DoRecord(object vValue = null)
    {
        // Does nothing unless BonusKind is set, which happens only after a guess-box streak in
        // Rcv_StopGuessBox; vValue is not read.
        if (BonusKind == 0)
        {
            return;
        }
        BonusKind = 0;
        TransferTime = 0;
        mLottorySaveKind = 0;
    }

    /// <summary>
    /// Loads the background music first and then the game clips, one after the other.
    /// </summary>
    IEnumerator Load_Audio()
    {
        yield return StartCoroutine(LoadAudio("Aud_Background", "Background"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));
        IsInitFinish = true;
    }

    /// <summary>
    /// Loads one clip from the game's audio bundle; only the background name is acted on, and it is
    /// looped and started at once.
    /// </summary>
    IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject vObject = new TResObject();
        string vBundleName = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vBundleName, vName, vAudioName, vObject));

        if (vName == "Aud_Background" && vObject.Obj != null)
        {
            mAud_BackGround.clip = vObject.Obj as AudioClip;
            mAud_BackGround.playOnAwake = false;
            mAud_BackGround.loop = true;
            mAud_BackGround.Play();
        }
    }

    #region 聲音撥放
    /// <summary>
    /// Index map: 0 bet, 1 balance, 2 box lose, 3 box win, 4 prize get, 5 run light, 6 bar stop, 7
    /// select, 10 and 11 bonus light A and B, 12 bonus light run, 13 bonus light stop, 14 once
    /// more. Indices 5 and 12 use PlayOneShot, and any other index plays nothing.
    /// </summary>
    public void PlaySound(byte vIndex)
    {
        switch (vIndex)
        {
            case 0:
                mAud_Bet.Play();
                break;
            case 1:
                mAud_Balance.Play();
                break;
            case 2:
                mAud_BoxLose.Play();
                break;
            case 3:
                mAud_BoxWin.Play();
                break;
            case 4:
                mAud_PrizeGet.Play();
                break;
            case 5:
                mAud_RunLight.PlayOneShot();
                break;
            case 6:
                mAud_BarStop.Play();
                break;
            case 7:
                mAud_Select.Play();
                break;
            case 10:
                mAud_BonusLightA.Play();
                break;
            case 11:
                mAud_BonusLightB.Play();
                break;
            case 12:
                mAud_BonusLightRun.PlayOneShot();
                break;
            case 13:
                mAud_BonusLightStop.Play();
                break;
            case 14:
                mAud_OnceMore.Play();
                break;
        }
    }

    /// <summary>
    /// Loads every clip in the named bundle entry and matches each one by its asset name; names
    /// that match no source are ignored, and every matched source is set not to loop.
    /// </summary>
    IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();
        string vBundleName = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vBundleName, vName, vObject));

        if (vName == "Aud_Game" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "Bet")
                {
                    mAud_Bet.clip = vObject.Objs[i] as AudioClip;
                    mAud_Bet.playOnAwake = false;
                    mAud_Bet.loop = false;
                }

                if (vObject.Objs[i].name == "Balance")
                {
                    mAud_Balance.clip = vObject.Objs[i] as AudioClip;
                    mAud_Balance.playOnAwake = false;
                    mAud_Balance.loop = false;
                }

                if (vObject.Objs[i].name == "BoxLose")
                {
                    mAud_BoxLose.clip = vObject.Objs[i] as AudioClip;
                    mAud_BoxLose.playOnAwake = false;
                    mAud_BoxLose.loop = false;
                }

                if (vObject.Objs[i].name == "BoxWin")
                {
                    mAud_BoxWin.clip = vObject.Objs[i] as AudioClip;
                    mAud_BoxWin.playOnAwake = false;
                    mAud_BoxWin.loop = false;
                }

                if (vObject.Objs[i].name == "PrizeGet")
                {
                    mAud_PrizeGet.clip = vObject.Objs[i] as AudioClip;
                    mAud_PrizeGet.playOnAwake = false;
                    mAud_PrizeGet.loop = false;
                }

                if (vObject.Objs[i].name == "RunLight")
                {
                    mAud_RunLight.clip = vObject.Objs[i] as AudioClip;
                    mAud_RunLight.playOnAwake = false;
                    mAud_RunLight.loop = false;
                }

                if (vObject.Objs[i].name == "Select")
                {
                    mAud_Select.clip = vObject.Objs[i] as AudioClip;
                    mAud_Select.playOnAwake = false;
                    mAud_Select.loop = false;
                }

                if (vObject.Objs[i].name == "BarStop")
                {
                    mAud_BarStop.clip = vObject.Objs[i] as AudioClip;
                    mAud_BarStop.playOnAwake = false;
                    mAud_BarStop.loop = false;
                }

                // Clip names do not match source names here: Laughing feeds bonus light A, Roaning
                // bonus light B, OMlaughing once more, Lightstop bonus stop and Lightround bonus
                // run.
                if (vObject.Objs[i].name == "Laughing")
                {
                    mAud_BonusLightA.clip = vObject.Objs[i] as AudioClip;
                    mAud_BonusLightA.playOnAwake = false;
                    mAud_BonusLightA.loop = false;
                }

                if (vObject.Objs[i].name == "Roaning")
                {
                    mAud_BonusLightB.clip = vObject.Objs[i] as AudioClip;
                    mAud_BonusLightB.playOnAwake = false;
                    mAud_BonusLightB.loop = false;
                }

                if (vObject.Objs[i].name == "OMlaughing")
                {
                    mAud_OnceMore.clip = vObject.Objs[i] as AudioClip;
                    mAud_OnceMore.playOnAwake = false;
                    mAud_OnceMore.loop = false;
                }

                if (vObject.Objs[i].name == "Lightstop")
                {
                    mAud_BonusLightStop.clip = vObject.Objs[i] as AudioClip;
                    mAud_BonusLightStop.playOnAwake = false;
                    mAud_BonusLightStop.loop = false;
                }
                if (vObject.Objs[i].name == "Lightround")
                {
                    mAud_BonusLightRun.clip = vObject.Objs[i] as AudioClip;
                    mAud_BonusLightRun.playOnAwake = false;
                    mAud_BonusLightRun.loop = false;
                }

            }
        }
    }
    #endregion

    private TUI_TreasureSlot GetUI()
    {
        return (TUI_TreasureSlot)mUI;
    }

    /// <summary>
    /// Auto play continues only with the network in DEAL status, auto on and no pending quit. A
    /// failed machine bet check turns auto off.
    /// </summary>
    public override bool CheckCanAutoRun()
    {
        if (GameInfo.NetMgr.Status != (byte)eNetStatus.DEAL)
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

        if (mTreasureMachine.CheckBet() == false)
        {
            IsAuto = false;
            return false;
        }


        //自動下分
        if (TreasureStatus == eTreasureStatus.BET && CheckStopAutoRun() == true)
        {
            IsAuto = false;
            rUI_SlotAutoStop vParams = new rUI_SlotAutoStop(116);
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, vParams);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reports true when any enabled limit is reached. BonusTime holds this round's light count, so
    /// a bonus limit of 3 stops after a round with 3 or more lights. The coin limit needs the
    /// balance to be strictly above CoinTime, and the cycle limit fires once CycleTime reaches it
    /// (a limit of 10 stops after 10 counted startups).
    /// </summary>
    public bool CheckStopAutoRun()
    {
        if (IsAuto == false)
        {
            return false;
        }

        if (mSlotAutoStop == null || IsAuto == false)
        {
            return false;
        }

        if (mSlotAutoStop.Bonuslimit == true)
        {
            if (mSlotAutoStop.BonusTime <= BonusTime)
            {
                return true;
            }
        }

        if (mSlotAutoStop.Coinlimit == true)
        {
            if (mSlotAutoStop.CoinTime < UI.Coin.Value)
            {
                return true;
            }
        }

        if (mSlotAutoStop.Cyclelimit == true)
        {
            if (mSlotAutoStop.CycleTime <= CycleTime)
            {
                return true;
            }
        }

        if (mSlotAutoStop.Lottory == true)
        {
            if (mSlotAutoStop.LottoryGet == true)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks only the bonus-light limit and ignores the coin, cycle and lottery conditions.
    /// </summary>
    public bool CheckStopAutoRunForTreasureSlot()
    {
        if (IsAuto == false)
        {
            return false;
        }

        if (mSlotAutoStop.Bonuslimit == true)
        {
            if (mSlotAutoStop.BonusTime <= BonusTime)
            {
                return true;
            }
        }

        return false;
    }

    public override bool CheckCanBet()
    {
        return true;
    }

    #region Memory Function

    /// <summary>
    /// A startup is allowed only in BET status and while no quit is pending.
    /// </summary>
    public override bool CheckCanStartup()
    {
        if (IsReadyQuit == true)
        {
            return false;
        }

        if (mTreasureStatus != eTreasureStatus.BET)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Stopping is never player-driven; Rcv_Startup sends the stop request itself.
    /// </summary>
    public override bool CheckCanStopdown()
    {
        return false;
    }

    public override bool CheckCanBalance()
    {
        if (GameInfo.NetMgr.Status != (byte)eNetStatus.DEAL)
        {
            return false;
        }

        return true;
    }

    public override bool CheckCanChangeCoin()
    {
        return true;
    }

    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        return false;
    }

    public override bool CheckIsBonusOver(object vValue = null)
    {
        return false;
    }

    /// <summary>
    /// Reads two ints in order, total cycle and then cycle. It then shows the current jackpot and
    /// sets BET so the first startup is allowed.
    /// </summary>
    public override void DoInto(System.Object vValue = null)
    {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        TotalCycle = vMsg.ReadInt();
        Cycle = vMsg.ReadInt();
        SetPrize((byte)eTreasureKind.FGMT_PROGRESSIVE_GUESSBOX, GameInfo.JPMgr.TreasurePrize);
        TreasureStatus = eTreasureStatus.BET;
    }

    /// <summary>
    /// Animates the won-points display from its current value down to 0 over half a second.
    /// </summary>
    public override void DoReset()
    {
        UI.GetPoint.NumJumper(UI.GetPoint.Value, 0, 0.5f);
    }

    /// <summary>
    /// New record objects are created instead of clearing the old ones (see the note on the record
    /// fields).
    /// </summary>
    public void ResetData()
    {
        mPrizedata = new rTreasurPrizeData(); //得獎資料
        mPrizeSymBoldata = new rTreasurSymBolData(); //中圖得獎資料
        mTreasureLightData = new rTreasureLightData();
    }

    /// <summary>
    /// Case 0 animates the coin display to the server balance and syncs the machine's coin value;
    /// case 1 sets the display to the client money at once. Any other index does nothing.
    /// </summary>
    public void UpdateCoin(byte vIdx = 0)
    {
        switch (vIdx)
        {
            case 0: //開牌更新金額
                UI.Coin.NumJumper(UI.Coin.Value, mServerSendMoney, 0.5f);
                TreasureMachine.RealCoinNum = mServerSendMoney;
                break;
            case 1:
                UI.Coin.Value = mClientMoney;
                break;
        }
    }

    public override void DoOpenLottery(object vValue = null)
    {
    }

    public override void DoBet(System.Object vValue = null)
    {
        if (CheckCanBet() == false)
        {

            // When coins fall below the base bet, auto play is turned off and DoRate is called.
            if (Coin < BaseBet)
            {
                IsAuto = false;
                DoRate();
            }
            return;
        }
    }

    public override void DoStartup()
    {
        if (CheckCanStartup() == false)
        {
            return;
        }

        Send_Startup();
    }

    public override void DoStopdown(System.Object vValue = null)
    {
    }

    public override void DoBalance()
    {
        if (CheckCanBalance() == false)
        {
            return;
        }
    }

    /// <summary>
    /// Runs the auto-play step: it checks the auto conditions, applies the start delay, replays the
    /// saved bets and sends the startup.
    /// </summary>
    public override void DoAutoRun()
    {
        if (CheckCanAutoRun() == false)
        {
            return;
        }

        if (CheckCanStartup() == true)
        {

            //延遲執行第二次
            if (mAutoStartDelay > 0)
            {
                // Decreases by the frame time on each call; the bets are not replayed until the
                // countdown reaches 0.
                mAutoStartDelay -= Time.deltaTime;
                return;
            }
            else
            {
                mAutoStartDelay = 10f;
            }

            // Replays the saved bets into the UI and shows their total as the bet point. For
            // example, saved bytes 1, 0, 2 and six zeros give a total of 3.
            int vTotal = 0;
            for (int i = 0; i < 9; i++)
            {
                UI.mBetArray[i].Value = (int)mSaveBetData[i];
                vTotal += UI.mBetArray[i].Value;
            }
            SetBonusGetCount(vTotal);
            Send_Startup();
        }
    }
    #endregion

    protected override bool GetIsBonus()
    {
        return false;
    }

    private TTreasureSlotAutoStop GetSlotAutoStop()
    {
        return (TTreasureSlotAutoStop)mSlotAutoStop;
    }

    /// <summary>
    /// Replacing the auto-stop settings starts all three limit counters again from zero.
    /// </summary>
    private void SetSlotAutoStop(TTreasureSlotAutoStop vSlotAutoStop)
    {
        mSlotAutoStop = vSlotAutoStop;
        BonusTime = 0;
        CycleTime = 0;
        CoinTime = 0;
    }

    /// <summary>
    /// Switches the auto button sprite between auto_b02 (on) and auto_b01 (off) after the base
    /// class stores the flag.
    /// </summary>
    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);

        if (vIsAuto == true)
        {
            mUI.FindChild("Panel_TreasureSlot/InfoContainer/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b02";
        }
        else
        {
            mUI.FindChild("Panel_TreasureSlot/InfoContainer/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b01";
        }
    }

    public void Send_End()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eLotteryMainKind.MACHINE, (byte)eMACCSendKind.EXITY, vMsg);

        // Frees unused assets on every tenth total cycle: a total of 20 gives remainder 0 and
        // unloads, while 23 does not; a total of 0 also unloads.
        int i = TotalCycle % 10;
         if (i == 0)
        {
            Resources.UnloadUnusedAssets();
        }
    }

    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);
        if (UI.RegID != null)
        {
            UI.RegID.Value = vRegID;
        }
    }

    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);
        if (UI.TableID != null)
        {
            UI.TableID.Value = vTableID;
        }
    }

    /// <summary>
    /// These overrides have empty bodies, so the base setters are not called for luck HP, money or
    /// bonus count.
    /// </summary>
    protected override void SetLuckHp(ushort vLuckHp)
    {
    }

    protected override void SetMoney(int vMoney)
    {
    }

    /// <summary>
    /// The base class stores the value first, and the display is updated only if the coin widget
    /// exists.
    /// </summary>
    protected override void SetCoin(int vCoin)
    {
        base.SetCoin(vCoin);

        if (UI.Coin != null)
        {
            UI.Coin.Value = vCoin;
        }
    }

    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);
        if (UI.Cycle != null)
        {
            UI.Cycle.Value = vCycle;
        }
    }

    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);

        if (UI.TotalCycle != null)
        {
            UI.TotalCycle.Value = vTotalCycle;
        }
    }

    protected override void SetBonusCount(int vBonusCount)
    {
    }

    protected override void SetBonusMoney(int vBonusMoney)
    {
        base.SetBonusMoney(vBonusMoney);
    }

    /// <summary>
    /// Writes the total bet to UI.BetPoint when that widget exists.
    /// </summary>
    private void SetBonusGetCount(int vBetPoint)
    {
        if (UI.BetPoint != null)
        {
            UI.BetPoint.Value = vBetPoint;
        }
    }

    /// <summary>
    /// Ignored while the exchange rate is zero or less, or when RegID is 1. Only kind 9 updates the
    /// jackpot display, which animates over one second with the value cast to int.
    /// </summary>
    public void SetPrize(byte iKind, ulong iValue)
    {
        if (ExchengRate <= 0)
        {
            return;
        }

        if (RegID == 1)
        {
            return;
        }

        if (iKind == 9)
        {
            mLottoryPrize.NumJumper(mLottoryPrize.Value, (int)iValue, 1f);
        }
    }

    /// <summary>
    /// The send methods below all do nothing while the role is not logged in.
    /// </summary>
    protected override void Send_Quit()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eLotteryMainKind.MACHINE, (byte)eMACCSendKind.QUIT, vMsg);
    }

    protected override void Send_Keep()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage((byte)eLotteryMainKind.MACHINE, (byte)eMACCSendKind.KEEP, vMsg);
    }

    /// <summary>
    /// Opens the local data-info window for game 116 instead of sending a network message.
    /// </summary>
    protected override void Send_Info()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        rUI_SlotDataInfo vParams = new rUI_SlotDataInfo(116, new OnUIClickEvent(Button_SlotDataInfo_Close), "");
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, vParams);
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteInt(vLimitMoney);

        GameInfo.NetMgr.SendMessage((byte)eLotteryMainKind.MACHINE, (byte)eMACCSendKind.CHAGE, vMsg);
    }

    public void Send_Start()
    {
        Send_Startup();
    }

    /// <summary>
    /// Sends the BET message with nine single-byte bets in UI order.
    /// </summary>
    protected override void Send_Startup()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        // A pending once-more restore puts the last saved bets back into the UI first, so the
        // payload below repeats the previous round.
        if (mIsOnceMoreSaveBet == true)
        {
            int vTotal = 0;
            for (int i = 0; i < 9; i++)
            {
                UI.mBetArray[i].Value = (int)mSaveBetData[i];
                vTotal += UI.mBetArray[i].Value;
            }
            SetBonusGetCount(vTotal);
            mIsOnceMoreSaveBet = false;
        }

        // Every bet sent is also saved, so DoAutoRun and the once-more path can replay exactly
        // what the server received.
        for (int i = 0; i < 9; i++)
        {
            vMsg.WriteByte((byte)UI.mBetArray[i].Value);
            mSaveBetData[i] = (byte)UI.mBetArray[i].Value;
        }

        GameInfo.NetMgr.SendMessage((byte)eLotteryMainKind.MACHINE, (byte)eMACCSendKind.BET, vMsg);
    }

    /// <summary>
    /// Sends the current UI bets without updating mSaveBetData, so a later restore still uses the
    /// bets from the last Send_Startup.
    /// </summary>
    public void OnceMoreStartUp()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        int vTotal = 0;
        for (int i = 0; i < 9; i++)
        {
            vMsg.WriteByte((byte)UI.mBetArray[i].Value);
            vTotal += UI.mBetArray[i].Value;
        }
        SetBonusGetCount(vTotal);

        GameInfo.NetMgr.SendMessage((byte)eLotteryMainKind.MACHINE, (byte)eMACCSendKind.BET, vMsg);
    }

    /// <summary>
    /// Requests the round result with an empty END message.
    /// </summary>
    protected override void Send_Stopdown(System.Object vValue = null)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eLotteryMainKind.MACHINE, (byte)eMACCSendKind.END, vMsg);
    }

    public override void Send_SupplyStopdown()
    {
        Send_Stopdown();
    }


    /// <summary>
    /// Startup reply: it sets all three reels to wheel stage 1 and marks that server data is not
    /// ready yet. The cycle count rises only outside bonus, but the total cycle always rises. The
    /// auto-stop cycle is counted, guess box, lottery, won points and streak are cleared, and new
    /// records are created. It ends by sending END at once, so the stop result follows with no
    /// player input.
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        mTreasureGameKind = eTreasureGameKind.FGMKind_General;
        TreasureStatus = eTreasureStatus.STARTUP;
        TreasureBar.WheelStage = 1;
        TreasureBar1.WheelStage = 1;
        TreasureBar2.WheelStage = 1;
        SendandRcv = 1;
        GetServerdata = false;
        if (IsBonus == false)
        {
            Cycle += 1;
        }
        TotalCycle += 1;

        DoAutoStopInfo();
        mTreasureMachine.ResetGuessBox();

        LottoryMoney = 0;
        UI.GetPoint.Value = 0;
        TransferTime = 0;

        ResetData();

        Send_Stopdown();
    }

    /// <summary>
    /// The cycle counter used by CheckStopAutoRun rises only when the cycle limit is enabled.
    /// </summary>
    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (mSlotAutoStop == null)
        {
            return;
        }
        if (mSlotAutoStop.Cyclelimit == true)
        {
            CycleTime += 1;
        }
    }

    /// <summary>
    /// The reply must be read in this order: balance int, prize record, prize money int, symbol
    /// record, symbol prize int, light record, run-light money int. Any change on the server side
    /// shifts every later field.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        mServerSendMoney = vMsg.ReadInt();
        mOnceMoreKind = 0;
        mTreasureMachine.OnceMoreSaveMoney = 0;

        rTreasurPrizeData vData = new rTreasurPrizeData();
        vData = vMsg.ReadObject<rTreasurPrizeData>(vData);

        if (vData.PrizeKind == 23)
        {
            mOnceMoreKind = 1;
        }
        else if (vData.PrizeKind == 24)
        {
            mOnceMoreKind = 2;
        }
        PrizeColorKind = Const_Treasure.PrizeLightKind[vData.PrizeKind];
        
        mPrizedata.PrizeKind = Const_Treasure.PrizeKindTrans[vData.PrizeKind];//最後得獎項目
        // The two light values are swapped and scaled. A raw PrizeLight1 of 15 gives 15/5-2 = 1 as
        // PrizeLight2, and a raw PrizeLight2 of 30 gives 30/10-2 = 1 as PrizeLight1.
        mPrizedata.PrizeLight2 = (byte)((vData.PrizeLight1 / 5) - 2); //中獎方塊Y
        mPrizedata.PrizeLight1 = (byte)((vData.PrizeLight2 / 10) - 2); //中獎方塊X

        #region 演出數值
        int vMoney = vMsg.ReadInt(); //得獎獎勵
        mGetPrizeMoney = vMoney;
        rTreasurSymBolData vsymData = new rTreasurSymBolData();
        vsymData = vMsg.ReadObject<rTreasurSymBolData>(vsymData);
        mPrizeSymBoldata.PrizeKind = vsymData.PrizeKind; //中圖種類
        mPrizeSymBoldata.PrizeRate = vsymData.PrizeRate; //中圖倍率
        // The reels' stop symbols are chosen here from the symbol kind, before the rest of the
        // reply is read.
        CheckBarStopPic(mPrizeSymBoldata.PrizeKind);
        int vSymbol = vMsg.ReadInt(); //中圖獎項
        GetSymbolPrize = vSymbol;
        rTreasureLightData vlightData = new rTreasureLightData();
        vlightData = vMsg.ReadObject<rTreasureLightData>(vlightData);
        mTreasureLightData.PrizeLightCycle = vlightData.PrizeLightCycle; //送燈次數

        // The light count also serves as BonusTime, which the bonus auto-stop limit compares
        // against.
        BonusTime = mTreasureLightData.PrizeLightCycle; //送燈次數

        // Each light entry translates its prize kind through PrizeKindTrans and copies its coin.
        // Both arrays must hold at least PrizeLightCycle entries.
        for (int i = 0; i < mTreasureLightData.PrizeLightCycle; i++)
        {
            mTreasureLightData.PrizeKind[i] = Const_Treasure.PrizeKindTrans[vlightData.PrizeKind[i]];

            mTreasureLightData.PrizeCoin[i] = vlightData.PrizeCoin[i];
            
        }

        // Five or more lights switch off the slot manager's StartCount.
        if (mTreasureLightData.PrizeLightCycle >= 5)
        {
            GameInfo.SlotMgr.StartCount = false;
        }

        

        SetSoundEffect();
        int vRunLightMoney = vMsg.ReadInt(); //跑馬燈獎項
        mTotalRunLightMoney = vRunLightMoney;
        #endregion
        SendandRcv = 3;
        // The balance display jumps straight to the server value here; the animated update comes
        // later through UpdateCoin.
        mAutoStartDelay = 1;
        UI.Coin.Value = mServerSendMoney;
        mIsWinMoney = false;
        // Any positive part counts as a win. For example, prize 0, symbol 0 and run-light 50 sum
        // to 50, so the round is a win.
        if (mGetPrizeMoney + vSymbol + vRunLightMoney > 0)
        {
            mIsWinMoney = true;
        }

        

        mGetServerdata = true;
        if (IsPlayedGame == false)
        {
            IsPlayedGame = true;
        }
    }

    /// <summary>
    /// Picks bonus light sound 10 or 11 from Range(1, 100), which yields 1 to 99, so 50 to 99 gives
    /// 10. The sound plays whenever the round has lights; otherwise it plays only when a second
    /// roll comes up 1, about once in 99 rounds.
    /// </summary>
    private void SetSoundEffect()
    {
        byte vRunLightIndex = 0;

        if (UnityEngine.Random.Range(1, 100) >=50)
        {
            vRunLightIndex = 10;
        }
        else
        {
            vRunLightIndex = 11;
        }

        if (mTreasureLightData.PrizeLightCycle  > 0)
        {
            if (vRunLightIndex != 0)
            {
                PlaySound(vRunLightIndex);
            }
        }
        else if(UnityEngine.Random.Range(1, 100) == 1)
        {
            if(vRunLightIndex != 0)
                PlaySound(vRunLightIndex);
        }
    
            
    }

    /// <summary>
    /// Symbol kinds 1 to 11 put the same symbol on all three reels, with the third waiting 2. Kind
    /// 12 is a loss with random symbols. Kind 13 shows symbol 12 on every reel, and kind 14 shows
    /// it on the first two with a random 1 to 10 on the third; both of these wait 3. Other kinds
    /// leave the reels unchanged.
    /// </summary>
    private void CheckBarStopPic(byte vPrizeKind)
    {
        switch (vPrizeKind)
        {
            case 1: //黃金
            case 2: //鑽石
            case 3: //寶石
            case 4://藍色
            case 5: //紅色
            case 6://金幣黃
            case 7://三條
            case 8://鐘
            case 9:
            case 10:
            case 11:
                TreasureBar.BarPrizeKind = vPrizeKind;
                TreasureBar1.BarPrizeKind = vPrizeKind;
                TreasureBar2.BarPrizeKind = vPrizeKind;
                TreasureBar2.WaitTime = 2;
                mLottorySaveKind = 0;
                break;
            case 12://未中獎
                SetNonePrize();
                mLottorySaveKind = 0;
                break;
            case 13://猜大小
                TreasureBar.BarPrizeKind = 12;
                TreasureBar1.BarPrizeKind = 12;
                TreasureBar2.BarPrizeKind = 12;
                TreasureBar2.WaitTime = 3;
                mLottorySaveKind = 1;
                break;
            case 14://轉寶箱
                TreasureBar.BarPrizeKind = 12;
                TreasureBar1.BarPrizeKind = 12;
                // Integer Range excludes its upper bound, so this picks 1 to 10.
                TreasureBar2.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 11);
                TreasureBar2.WaitTime = 3;
                mLottorySaveKind = 2;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Builds a losing display. With Range(1, 12) yielding 1 to 11, each reel is drawn from 1 to
    /// 11, and the second reel is drawn again below.
    /// </summary>
    private void SetNonePrize()
    {
        
        TreasureBar.BarPrizeKind = (byte)UnityEngine.Random.Range(1,12);
        TreasureBar1.BarPrizeKind = (byte)UnityEngine.Random.Range(1,12);
        TreasureBar2.BarPrizeKind = (byte)UnityEngine.Random.Range(1,12);

        if (TreasureBar.BarPrizeKind == 12)
        {
            TreasureBar1.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 11);
        }
        else
        {
            TreasureBar1.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 12);
        }

        // When the first two reels differ, the third is drawn from 1 to 10 and stops quickly after
        // 0.5.
        if (TreasureBar.BarPrizeKind  != TreasureBar1.BarPrizeKind  )
        {
            TreasureBar2.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 11);
            TreasureBar2.WaitTime = 0.5f;
        }
        else
        {
            // When the first two match, a matching third is moved into the other group so the
            // three never agree. For example, 8, 8, 8 turns the third into 1 to 5, while 3, 3, 3
            // turns it into 7 to 10. The longer wait of 2 then keeps the third reel spinning.
            if (TreasureBar2.BarPrizeKind == TreasureBar.BarPrizeKind)
            {
                if (TreasureBar.BarPrizeKind >= 7)
                {
                    
                    TreasureBar2.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 6);
                }
                else
                {
                    
                    TreasureBar2.BarPrizeKind = (byte)UnityEngine.Random.Range(7, 11);
                }
            }

            TreasureBar2.WaitTime = 2;
        }
    }

    /// <summary>
    /// Reads a result byte, then a money int. Case 0 sets coins, enables auto, syncs the machine
    /// and resumes auto if it was queued. Case 1 offers the shop, case 99 shows a message, and
    /// other results are only logged.
    /// </summary>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        int vRcvKind = vMsg.ReadByte();
        int vLimitMoney = vMsg.ReadInt();

        switch (vRcvKind)
        {
            case 0:
                Coin = vLimitMoney;
                IsOpenAuto = true;

                TreasureMachine.RealCoinNum = vLimitMoney;

                if (IsPreAuto == true)
                {
                    IsAuto = true;
                }
                break;
            case 1:
                string tm = ShopIntroduction + Const_Common.GetDataString(60061);
                rUI_OneBtnMsg vParams = new rUI_OneBtnMsg("", tm, Const_Common.GetDataString(65111), new OnUIClickEvent(Button_OpenShop), true, 0f, null);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, vParams);
                break;
            case 99:
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292), null));
                break;
            default:
                GameInfo.DebugMgr.AddMsg("Rcv_ChangeCoin " + vRcvKind);
                break;
        }
    }

    /// <summary>
    /// Animates the won-points display to an absolute value over half a second.
    /// </summary>
    public void SetGetCount(int vGetCount)
    {
        if (UI.GetPoint != null)
        {
            UI.GetPoint.NumJumper(UI.GetPoint.Value, vGetCount, 0.5f);
        }
    }

    /// <summary>
    /// Animates the won-points display upward by the given amount; for example, 100 plus 40 ends at
    /// 140.
    /// </summary>
    public void DoSetGetCount(int vGetMoney)
    {
        UI.GetPoint.NumJumper(UI.GetPoint.Value, UI.GetPoint.Value + vGetMoney, 0.5f);
    }


    public override void Rcv_UseItem()
    {
    }

    /// <summary>
    /// Result 1 carries an int payout, plays the win animation and sound, and extends the streak.
    /// Any other result has no payout field and resets the streak to 0.
    /// </summary>
    public void Rcv_GuessBox(ByteArrayBuffer vMsg)
    {
        byte vRet = vMsg.ReadByte();
        int vMoney = 0;

        if (vRet == 1)
        {
            vMoney = vMsg.ReadInt();
            StartCoroutine(mTreasureMachine.PlayAniSuccess(vMoney));
            PlaySound(3);
            TransferTime += 1;
        }
        else
        {
            StartCoroutine(mTreasureMachine.PlayAniFail());
            PlaySound(2);
            TransferTime = 0;
        }
    }

    /// <summary>
    /// Adds the guess payout and the lottery money to the server balance and animates it; for
    /// example, 1000 + 200 + 50 shows 1250. Won points then return to 0 and the box effects are
    /// cleared.
    /// </summary>
    public void Rcv_StopGuessBox(ByteArrayBuffer vMsg)
    {
        int vMoney = 0;
        vMoney = vMsg.ReadInt();
        mServerSendMoney += vMoney;
        mServerSendMoney += (int)mLottoryMoney;
        UpdateCoin();
        DoReset();

        mTreasureMachine.ResetBoxEffect();
        mTreasureMachine.ResetTopBoxEffect();

        if (vMoney > 0)
        {
            PlaySound(1);
        }

        // A streak of three or more with a payout sets BonusKind 2, and DoRecord clears that
        // straight away together with the streak.
        if (TransferTime >= 3 && vMoney > 0)
        {
            BonusKind = 2;
            DoRecord(vMoney);
        }

        // Returning to BET is what lets CheckCanStartup allow the next round.
        TreasureStatus = eTreasureStatus.BET;
    }

    /// <summary>
    /// Reads the lottery kind byte, then a ulong amount; kind 9 marks the lottery condition for
    /// auto-stop.
    /// </summary>
    public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
    {
        mLottoryKind = vMsg.ReadByte();
        if (mLottoryKind == 9)
        {
            mSlotAutoStop.LottoryGet = true;
        }
        mLottoryMoney = vMsg.ReadULong();
    }

    #region 假裝接收
    /// <summary>
    /// Moves the slot into the startup state locally, with no server message, and marks the data as
    /// ready.
    /// </summary>
    public void FakerStart()
    {
        mTreasureGameKind = eTreasureGameKind.FGMKind_General;
        TreasureStatus = eTreasureStatus.STARTUP;
        TreasureBar.WheelStage = 1;
        TreasureBar1.WheelStage = 1;
        TreasureBar2.WheelStage = 1;
        SendandRcv = 1;
        mGetServerdata = true;
    }

    public void FakerJumpMode()
    {
        mTreasureGameKind = eTreasureGameKind.FGMKind_JPMode;
        TreasureStatus = eTreasureStatus.STARTUP;
    }

    /// <summary>
    /// Fills the round records with random prize and light values and uses mDebugIndex as the
    /// symbol kind, in place of a server reply. Range(1, 24) yields 1 to 23, and the X and Y values
    /// come out as 1 or 2.
    /// </summary>
    public void FakerGetData()
    {
        int vTempKind = UnityEngine.Random.Range(1, 24);
        mPrizedata.PrizeKind = Const_Treasure.PrizeKindTrans[vTempKind];//最後得獎項目
        mPrizedata.PrizeLight1 = (byte)UnityEngine.Random.Range(1, 3); //中獎方塊X
        mPrizedata.PrizeLight2 = (byte)UnityEngine.Random.Range(1, 3); //中獎方塊Y
        mPrizeSymBoldata.PrizeKind = mDebugIndex;
        CheckBarStopPic(mDebugIndex);
        mTreasureLightData.PrizeLightCycle = 0;
        UnityEngine.Debug.Log("送燈----" + mTreasureLightData.PrizeLightCycle);
        for (int i = 0; i < mTreasureLightData.PrizeLightCycle; i++)
        {
            vTempKind = UnityEngine.Random.Range(1, 24);
            UnityEngine.Debug.Log("VtempKind = " + vTempKind);
            mTreasureLightData.PrizeKind[i] = Const_Treasure.PrizeKindTrans[vTempKind];
            mTreasureLightData.PrizeCoin[i] = vTempKind;
        }
    }

    /// <summary>
    /// Marks stop data as ready locally, in the same way as Rcv_Stopdown.
    /// </summary>
    public void FakerStop()
    {
        SendandRcv = 3;
    }
    #endregion
}
