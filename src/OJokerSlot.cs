/*
 * Drives a three-reel Joker slot machine on top of OBaseSlot and steps each spin through the
 * eJokerStatus values held in mStatus. DoButton is the single entry point. From NONE it bets. From
 * BET it starts a spin by messaging the server, or by running a local fake when RegID is 99. From
 * STARTUP through STOPDOWN2 it stops one reel per call. Rcv_Startup spins the reels and requests
 * the result, and Rcv_Stopdown stores the returned mode, prize and rate in mGameMode and mOpenData
 * and then allows reel stops. Once all three reels have stopped, DoBalance reads the visible
 * symbols, works out the prize locally and runs Balancing, which animates, applies the new coin
 * total, switches modes, then copies GameMode into NowMode and resets to NONE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// One reel stop request. BarID 0 lets DoStopdown pick the first reel still spinning. DoButton
/// fills Pic and Line from the current spin's mOpenData, and DoStopdown hands them to the reel's
/// DoStopDown.
/// </summary>
public class rJokerStopdown
{
	public int	BarID;
	public eJokerPic	Pic;
	public int Line;


	public rJokerStopdown(int vBarID,eJokerPic vPic,int vLine)
	{
		BarID = vBarID;
		Pic = vPic;
		Line = vLine;
	}
};

/// <summary>
/// Auto-stop settings for this slot. OBaseSlot stores them as mSlotAutoStop, and GetSlotAutoStop
/// casts them back to this type.
/// </summary>
public class TJokerSlotAutoStop : TBaseSlotAutoStop
{
	public ushort Bonus;
	public ushort Cycle;
	public int Coin;
	public bool SpecialBonus;
}

/// <summary>
/// The reels and the machine are components that are added at runtime. Most public properties wrap
/// a private field, and their setters also push the value to the matching TUI_JokerSlot display
/// when that display exists.
/// </summary>
public class OJokerSlot : OBaseSlot
{
  
	readonly byte mMaxBarCount = 3;
	private OUIJokerBar	mFBarI=null;		//第一軸
	private OUIJokerBar	mFBarII=null;		//第二軸
	private OUIJokerBar mFBarIII=null;      //第三軸

	/// <summary>
	/// Holds the mode the current spin was played in. It keeps its old value until the end of
	/// Balancing, so DoChangeMode and CheckIsBonusOver can compare it with mGameMode to detect a
	/// mode change.
	/// </summary>
	private eJokerGameKind mNowMode = eJokerGameKind.FGMKind_General;   //當前玩法

    private OUIJokerMachine	mMachine; //機台
    private eJokerStatus mStatus;    //JOKER 狀態機制

    private eJokerPic mPic;          //中到的動畫種類

	/// <summary>
	/// Mode reported by the server in the stopdown reply, which is the mode for the next spin.
	/// </summary>
	private eJokerGameKind mGameMode;     //遊戲回來的花色

	/// <summary>
	/// DoChangeMode sets this to 1 in either bonus mode, BonusOver sets it back to 3, and DoInto
	/// reads it from the join message. DoBet copies it into BetCredit.
	/// </summary>
	private byte  mBetMultiple = 3;     //下注倍數

    /// <summary>
    /// Filled by DoOpenLottery, or by FakerDoOpenLottery in test mode, and cleared by DoReset. The
    /// Prize, Pic, Line, Order and Rate properties read it.
    /// </summary>
    private rJokerRand mOpenData;  //Rand抽出來的值
    private rJokerPrizeData mPrizeData;  //時時開獎的值

	//紀錄哪一輪為第一BONUS 
	private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    /* Sound */
    private TAudio mAud_BarStartUp; //啟動聲
    private TAudio mAud_BarBet;     //下注音效
    private TAudio mAud_BarStop;   //轉動聲 
	private TAudio mAud_Prize;      //中獎聲
	private TAudio mAud_BonusReady; //小遊戲中獎聲
	private TAudio mAud_ArtWord;    //彈跳字
    private TAudio mAud_SuperGoGo;  //SUPERGOGO
    private TAudio mAud_Bonus;      //BB聲音
    private TAudio mAud_RBonus;     //RB聲音
    private byte mBonusKind;   //遊戲狀態

    /*For UI */
    private GameObject mCountObj;  //中大獎閃爍
	private GameObject mCount2Obj; //BB跟RB的局數
    private GameObject mMat_Bar;  //大五行卷軸

    private GameObject mAutoArt;   //自動按鈕光

    private int mBetCredit;	    //下注
    private int mNowCoin;       //目前取到的金額
    private int mPrizeIndex;
    private int mTransferTime;
    /// <summary>
    /// Per reel, the 1-based row (1 to 3) that the winning line crosses. CheckBarFlash rebuilds it
    /// on every flicker of a non-cherry prize.
    /// </summary>
    private int[] FlashBar;   //閃爍的位子
    /// <summary>
    /// Per reel, the strip positions above, at and below the centre, in that order. CheckBarFlash
    /// fills it from the reel angles.
    /// </summary>
    private int[][] BarPic;	   //記住目前轉動位置
    private int mGetCoin;     //中獎紅字
    /// <summary>
    /// Counts the reels stopped in this spin. DoReset zeroes it.
    /// </summary>
    private byte mStopCount;   //三顆轉軸是否都停住
    private int mCount;     //BB+RB遊戲 的贏回來的Coin數   
    private int mCount2;    //BB+RB遊戲   局數
    private ushort mBBCount;
    private ushort mRBCount;
    /// <summary>
    /// Rcv_Stopdown and FakerStopDown set this to true once the result is known. Starting the reels
    /// sets it to false. CheckCanStopdown refuses every stop until it is true.
    /// </summary>
    private bool mIsGetStopDowm;   //藉由三次下注的回傳值 才能按直行鍵
    /// <summary>
    /// Makes Send_SupplyStopdown run at most once per spin. DoStartup clears it.
    /// </summary>
    private bool mIsSetStopDown;
    private bool mBonusLight;   //有沒有點亮BONUS燈
    private bool mSPBonusLight;   //有沒有點亮BONUS燈
    private bool mSpuerGoGoEffect;      //SUPERGOGO的閃光
    public int mDebugPrizeKind;
    private ushort mBBNowCount;
    private ushort mRBNowCount;
	/// <summary>
	/// Seconds left before DoButton accepts input again. A start press sets it to 1, and Update
	/// lowers it every frame.
	/// </summary>
	private float mBetDelayTime;

	public TUI_JokerSlot UI
	{
		get{return GetUI();}
	}
	/// <summary>
	/// Assigning a value goes through SetSlotAutoStop, which also zeroes the BonusTime, CycleTime
	/// and CoinTime counters.
	/// </summary>
	public TJokerSlotAutoStop SlotAutoStopInfo
	{
		get{return GetSlotAutoStop();}
		set{SetSlotAutoStop (value);}
	}
	public OUIJokerBar FBarI
	{
		get { return mFBarI; }
	}
	public OUIJokerBar FBarII
	{
		get { return mFBarII; }
	}
	public OUIJokerBar FBarIII
	{
		get{return mFBarIII;}
	}
    public OUIJokerMachine Machine
    {
        get{return mMachine;}
    }
    public eJokerGameKind NowMode
    {
		get { return mNowMode; }
        set { mNowMode = value; }
    }

    public eJokerGameKind GameMode
    {
        get { return mGameMode; }
        set { mGameMode = value; }
    }
	public eJokerPrize	Prize
	{
		get { return mOpenData.Prize; }
	}
	public eJokerPic    Pic
	{
		get { return mOpenData.Pic; }
	}
	public eJokerStatus Status
	{
		get { return mStatus; }
		set {mStatus = value;}
	}
	public int    Line
	{
		get { return mOpenData.Line; }
	}
    public int    Order
	{
		get { return mOpenData.Order; }
	}
    public int BetCredit
    {
        get { return mBetCredit; }
        // The setter goes through SetBetCredit, which writes the value to the Credit display.
        set { SetBetCredit(value); }
    }
    public int NowCoin
    {
        get { return mNowCoin; }
        set { mNowCoin = value; }
    }
    public int PrizeIndex
    {
        get { return mPrizeIndex;}
        set { mPrizeIndex = value; }
    }
    public int GetCoin
    {
        get { return mGetCoin; }
        // The setter goes through SetGetCoin, which writes the value to the Hit display.
        set { SetGetCoin(value); }
    }
    public int Count
    {
        get { return mCount; }
        set { SetCount(value); }
    }
    public int Count2
    {
        get { return mCount2; }
		set { SetCount2(value); }
    }
	public int TransferTime
	{
		get{return mTransferTime;}
		set{mTransferTime = value;}
	}
    public byte StopCount
    {
        get { return mStopCount;}
    }
    public byte BetMultiple
    {
        get { return mBetMultiple; }
        set { mBetMultiple = value; }
    }
    public byte Rate
    {
        get { return mOpenData.Rate; }
    }
    public byte BonusKind
    {
        get{return mBonusKind;}
        set{mBonusKind = value;}
    }
    public ushort RB
    {
        get { return mRBCount; }
        set { SetRBCount(value); }
    }
    public ushort BB
    {
        get { return mBBCount; }
        set { SetBBCount(value); }
    }
    public bool IsGetStopDowm
    {
        get{return mIsGetStopDowm;} 
        set{mIsGetStopDowm = value;}
    }
    public bool IsSetStopDown
    {
        get{return mIsSetStopDown;} 
        set{mIsSetStopDown = value;}
    }
  
    public bool IsInitFinish  //是否Init完了
    {
        get; set;
    }


    /// <summary>
    /// Order matters here. mUI must be fetched before any FindChild call, and the audio components
    /// must exist before Init starts Load_Audio, which later fills their clips. The transform
    /// values give the slot a fixed local pose.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

		//固定位置與角度
		transform.localPosition = new Vector3 (101f, -185.87f, 200f);
		transform.localEulerAngles = new Vector3 (0f , -180f , 0f);
		transform.localScale = new Vector3 (55.8f , 55.8f , 55.8f);

        mUI = GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        // Assigning through the property also resets the auto-stop counters.
        SlotAutoStopInfo = new TJokerSlotAutoStop();

        /* 聲音設定 */
        mAud_BarStartUp = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JokerSlot/InfoContainer/Audios/Aud_BarStartUp"), eAudio.Sound);
        mAud_BarBet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JokerSlot/InfoContainer/Audios/Aud_BarBet"), eAudio.Sound);
        mAud_BarStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JokerSlot/InfoContainer/Audios/Aud_BarStop"), eAudio.Sound);
		mAud_Prize = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JokerSlot/InfoContainer/Audios/Aud_Prize"), eAudio.Sound);
		mAud_BonusReady = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JokerSlot/InfoContainer/Audios/Aud_BonusReady"), eAudio.Sound);
        mAud_SuperGoGo = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JokerSlot/InfoContainer/Audios/Aud_SuperGoGo"), eAudio.Sound);
		mAud_ArtWord = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JokerSlot/InfoContainer/Audios/Aud_ArtWord"), eAudio.Sound);
		mAud_Bonus = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JokerSlot/InfoContainer/Audios/Aud_Bonus"), eAudio.Music);
        mAud_RBonus = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_JokerSlot/InfoContainer/Audios/Aud_RBonus"), eAudio.Music);
        LoadPrizeRecord();

        // Init starts the reel and audio loading as coroutines, so both finish after Awake has
        // returned.
        Init();

    }

    protected override void Update()
    {
        base.Update();

        // The value keeps falling below zero while no button is pressed. DoButton only checks that
        // it is not above zero.
        mBetDelayTime -= Time.deltaTime;
    }

    /* 更新BB RB數量 */
    private void UpdateBonusCount()
    {
        BB = mBBNowCount;
        RB = mRBNowCount;
    }

    /// <summary>
    /// Waits for Load_AutoEffect to place the effect under vparent, then finds it by path and hides
    /// it. SetIsAuto toggles mAutoArt, so it needs this method to have finished.
    /// </summary>
    private IEnumerator LoadAutoArt(string vparent, string veffectName)
    {
        yield return StartCoroutine(Load_AutoEffect(vparent, veffectName));
        mAutoArt = mUI.FindChild(vparent + "/" + veffectName);
        mAutoArt.SetActive(false);
    }

    #region 載音效

    /* 載入音效 */
    private IEnumerator LoadAllAudio(string vName)
    {
        // Loads every object in the audio group named vName and assigns clips to the AudioSources
        // created in Awake by matching the clip names. Only the groups Aud_Background, Aud_Game
        // and Aud_Button are handled. When nothing loads, Objs is null and every clip stays unset.
        TResObject vObject = new TResObject();
        string vGameBundle = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vGameBundle, vName, vObject));
        if (vName == "Aud_Background" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "BBMusic")
                {
                    // "as AudioClip" gives null if the object found under that name is not a clip.
                    // Both bonus tunes loop; every other clip in this method plays once.
                    mAud_Bonus.clip = vObject.Objs[i] as AudioClip;
                    mAud_Bonus.playOnAwake = false;
                    mAud_Bonus.loop = true;
                }
                if (vObject.Objs[i].name == "RBMusic")
                {
                    mAud_RBonus.clip = vObject.Objs[i] as AudioClip;
                    mAud_RBonus.playOnAwake = false;
                    mAud_RBonus.loop = true;
                }
            }
        }
        if (vName == "Aud_Game" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "Prize")
                {
                    mAud_Prize.clip = vObject.Objs[i] as AudioClip;
                    mAud_Prize.playOnAwake = false;
                    mAud_Prize.loop = false;
                }
                if (vObject.Objs[i].name == "BonusReady")
                {
                    mAud_BonusReady.clip = vObject.Objs[i] as AudioClip;
                    mAud_BonusReady.playOnAwake = false;
                    mAud_BonusReady.loop = false;
                }
                if (vObject.Objs[i].name == "PrizeGet")
                {
                    mAud_ArtWord.clip = vObject.Objs[i] as AudioClip;
                    mAud_ArtWord.playOnAwake = false;
                    mAud_ArtWord.loop = false;
                }
                if (vObject.Objs[i].name == "SuperGoGo")
                {
                    mAud_SuperGoGo.clip = vObject.Objs[i] as AudioClip;
                    mAud_SuperGoGo.playOnAwake = false;
                    mAud_SuperGoGo.loop = false;
                }
            }
        }
        if (vName == "Aud_Button" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "Bet")
                {
                    mAud_BarBet.clip = vObject.Objs[i] as AudioClip;
                    mAud_BarBet.playOnAwake = false;
                    mAud_BarBet.loop = false;
                }
                if (vObject.Objs[i].name == "Start")
                {
                    mAud_BarStartUp.clip = vObject.Objs[i] as AudioClip;
                    mAud_BarStartUp.playOnAwake = false;
                    mAud_BarStartUp.loop = false;
                }
                if (vObject.Objs[i].name == "Stop")
                {
                    mAud_BarStop.clip = vObject.Objs[i] as AudioClip;
                    mAud_BarStop.playOnAwake = false;
                    mAud_BarStop.loop = false;
                }
            }
        }
    }
    #endregion
		
	/* ReadLog */
    private void LoadPrizeRecord()
    {
    }
    /* SaveLog */
    private void SavePrizeRecord()
    {
    }
    /* 初始化 */
    protected override void Init()  
    {
		// The reels are created inside this coroutine, so mFBarI, mFBarII and mFBarIII stay null
		// until LoadMatBar finishes. The Check methods that read IsStart or IsFix assume the reels
		// exist by then.
		GameInfo.CoroutineMgr.StartCoroutine(SetSlotBar(), (vIsCancel) => { });

        mMachine = gameObject.AddComponent<OUIJokerMachine>();
        // The machine keeps a back-reference to this slot.
        mMachine.Slot = this;
        mOpenData = new rJokerRand();
        mMachine.SetStatusLight(2);	//尚未進行機台燈號恢復正常

        // The level and count displays stay hidden until DoChangeMode shows them for a bonus mode.
        mCountObj = mUI.FindChild("Panel_JokerSlot/UI/N_LEVEL/").gameObject;
        mCountObj.SetActive(false);
        mCount2Obj = mUI.FindChild("Panel_JokerSlot/UI/N_COUNT/").gameObject;
        mCount2Obj.SetActive(false);
		StartCoroutine(Load_Audio());

		// BaseBet is the amount CheckCanBet requires in Coin and the amount Rcv_Startup adds to
		// CoinIn for each spin.
		BaseBet = 3;
	}

	/* 轉到撥控台上 */
	private IEnumerator SetSlotBar()
	{
		//載入卷軸3D材質
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadMatBar(), (vIsCancel) => { });

		//設置第一轉軸
		mFBarI = transform.Find("Bar1").gameObject.AddComponent<OUIJokerBar>();
		mFBarI.BarID = 1;
		mFBarI.Speed = Speed;
		mFBarI.Slot = this;
		mFBarI.TotalMat_Bar = mMat_Bar; //這裡把材質回傳給轉軸OBJ

		//設置第二轉軸
		mFBarII = transform.Find("Bar2").gameObject.AddComponent<OUIJokerBar>();
		mFBarII.BarID = 2;
		mFBarII.Speed = Speed;
		mFBarII.Slot = this;
		mFBarII.TotalMat_Bar = mMat_Bar;

		//設置第三轉軸
		mFBarIII = transform.Find("Bar3").gameObject.AddComponent<OUIJokerBar>();
		mFBarIII.BarID = 3;
		mFBarIII.Speed = Speed;
		mFBarIII.Slot = this;
		mFBarIII.TotalMat_Bar = mMat_Bar;
	}

	/* 調用材質卷軸 */
	private IEnumerator LoadMatBar()
	{
		TResObject vObject = new TResObject();
		string vDicPath = string.Empty;
		// The bundle path depends on the language folder under persistentDataPath. If the load
		// fails, mMat_Bar stays null and the reels receive null as TotalMat_Bar.
		vDicPath = Application.persistentDataPath + "/Resources/"+ GameInfo.LangPath +"Games/JokerSlot/Mats/";

		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vDicPath, "Mat_JokerBar", vObject, false,true), (vIsCancel) => { });
		mMat_Bar = vObject.Obj as GameObject;
	 
		if (mMat_Bar != null)
		{
			mUI.AddToBone(mMat_Bar, "", eBone.Common);
		}
		// vObject is disposed after the GameObject has been taken from it.
		vObject.Dispose();
	}

	 
	//移除遊戲UI 
	private void OnDestroy()
    {
        // Frees each AudioSource created in Awake and drops the references to the UI objects, the
        // prize list and the material.
        mAud_BarStartUp.Free();
        mAud_Bonus.Free();
        mAud_RBonus.Free();
        mAud_BarBet.Free();
        mAud_BarStop.Free();
		mAud_Prize.Free();
        mAud_ArtWord.Free();
        mAud_BonusReady.Free();
        mCountObj = null;
        mCount2Obj = null;
        mPrizeList.Clear();
        mPrizeList.TrimExcess();
        mPrizeList = null;
        mMat_Bar = null;        
        mAutoArt = null;
    }
    //聲音讀取 
    private IEnumerator Load_Audio()
    {
        /* 背景音樂 */
        yield return StartCoroutine(LoadAllAudio("Aud_Background"));
        /* 遊戲音效 */
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));
        /* 按鈕音效 */
        yield return StartCoroutine(LoadAllAudio("Aud_Button"));
        /* 自動按鈕光_Load    slot01UI 後面那一串要讀表__*/

        yield return StartCoroutine(LoadAutoArt(mUI.UIName.Replace("UI", "Panel") + "/InfoContainer/SlotInfo/Button_Auto", "Effect_Auto"));

        // The path above is built by replacing every occurrence of "UI" in the UI name with
        // "Panel".
        IsInitFinish = true;
    }

    //里唱機播放表演 
	private byte CheckPlayLED(int vLKind)
	{
	    // Returns 1 when a general spin leads into BigBonus, 2 when it leads into JaCinBonus, and
	    // 0 otherwise.
	    if(NowMode == eJokerGameKind.FGMKind_General && GameMode == eJokerGameKind.FGMKind_BigBonus)
	    {
	        return 1;
	    }
	    if(NowMode == eJokerGameKind.FGMKind_General && GameMode == eJokerGameKind.FGMKind_JaCinBonus)
	    {
	        return 2;
	    }		
	    return 0;
	}

	//自動檢查開始 撥號台自動開始 有無暫停
    public override bool CheckCanAutoRun()
    {
        // Auto play requires a running connection, auto mode switched on and no pending quit.
        if (GameInfo.NetMgr.Status != eStatus.Running)
        {
            return false;
        }
        if (IsAuto == false)
        {
            return false;
        }
        if(IsReadyQuit==true)
		{
			return false;
		}
        return true;
    }

    //下注 開始啟動 狀態 BET(下注) 	
    public override bool CheckCanBet()
    {
        /* 斷線不能開始 */
        if (GameInfo.NetMgr.Status != eStatus.Running)
        {
            // A bet requires a running connection, an idle status of NONE and Coin of at least
            // BaseBet. For example, with BaseBet 3 and Coin 2 the bet is refused, and DoBet then
            // turns auto off.
            return false;
        }
        if (mStatus != eJokerStatus.NONE)
        {
            return false;
        }
        if (Coin < BaseBet)
		{
			return false;
		}
		return true;
    }

    //壓住才能起動  
    public override bool CheckCanStartup()
    {
        /* 保帳不能開始 */
		if(IsReadyQuit==true)
			return false;
        // A start requires a completed bet (status BET) and all three reels at rest, so a spin
        // cannot be restarted while any reel still turns.
        if (mStatus != eJokerStatus.BET)
        {
            return false;
        }

        /* 重轉不能開始 */
        if (mFBarI.IsStart == true)
        {
            return false;
        }
        if (mFBarII.IsStart == true)
		{
			return false; 
		}
        if (mFBarIII.IsStart == true)
		{
			return false;
		}
        return true;
    }
    //能不能停轉
    public override bool CheckCanStopdown()
    {
		if(IsReadyQuit==true)
			return false;
		// A stop requires the result flag from Rcv_Stopdown and at least one reel that is still
		// spinning. Once all three have stopped, this returns false.
		if(IsGetStopDowm==false)
			return false;
        /* 全停不能下注 */
        if (mFBarI.IsStart == true)
        {
            return true;
        }
        if (mFBarII.IsStart == true)
        {
            return true;
        }
        if (mFBarIII.IsStart == true)
        {
            return true;
        }
        return false;
    }

    //停轉撥休息 
	public override bool CheckCanBalance()
	{  
		/* 斷線不能開始 */
		if(GameInfo.NetMgr.Status != eStatus.Running)
		{
			return false;
		}
        /* 狀態不對不能開始 */
		if(mStatus != eJokerStatus.STOPDOWN3)
		{
			// Settlement is allowed only after the third stop, and only when every reel reports
			// IsFix.
			return false;
		}
		/* 轉的不對不能開始 */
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
    //可不可換錢
    public override bool CheckCanChangeCoin()
    {
        return true;
    }
    //確定BONUS跟免轉自動入FLAG
    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        // The first argument is unboxed as eJokerGameKind, and null counts as FGMKind_None. The
        // result is true only for BigBonus or JaCinBonus. The second argument is not read.
        eJokerGameKind vMode1 = eJokerGameKind.FGMKind_None;	
        if(vValue1 != null)
        {
            vMode1 = (eJokerGameKind)(vValue1);	
        }
        if(vMode1 == eJokerGameKind.FGMKind_BigBonus)
        {
            return true;
        }
        if(vMode1 == eJokerGameKind.FGMKind_JaCinBonus)
        {
            return true;
        }
        return false;
    }
	//BONUS是不是結束了  
    public override bool CheckIsBonusOver(object vValue = null)
    {
        // True exactly on the spin that leaves a bonus: NowMode still holds the bonus the spin was
        // played in, and mGameMode holds the non-bonus mode the server reported. Balancing calls
        // this before it copies GameMode into NowMode, and it depends on that order.
        bool vIn=CheckIsBonus(mNowMode, null);   //目前狀態是不是在BONUS
        bool vOut = CheckIsBonus(mGameMode, null);
		  //目前狀態不在BONUS  傳回來狀態不是 
        if (vIn==true && vOut==false)
        {
            return true;
        }
        return false;
    }

	//查JOKER賠率
	private bool CheckJOKERLINE(eJokerPic[] vPrizePic)
    {
        eJokerPic vPic1 = eJokerPic.NONE;
        eJokerPic vPic2 = eJokerPic.NONE;
        // The five paylines are rows 1 to 5 of Const_Joker.JOKERLINE. Each row gives three cell
        // indices into the ten-slot array from GetPrize: 1 to 3 are the first reel, 4 to 6 the
        // second and 7 to 9 the third. The method returns true on the first line with JOKER in all
        // three cells. The line checks below scan the same way with other patterns.
        for (int i = 1; i < 6; i++)
        {
            eJokerPic vPic = vPrizePic[Const_Joker.JOKERLINE[i, 1]];
            vPic1 = vPrizePic[Const_Joker.JOKERLINE[i, 2]];
            vPic2 = vPrizePic[Const_Joker.JOKERLINE[i, 3]];
            if (vPic == eJokerPic.JOKER && vPic1 == eJokerPic.JOKER && vPic2 == eJokerPic.JOKER)
            {
                return true;
            }
        }
        return false;
    }
	//查BIGPRIC賠率
    private bool CheckBIGLINE(eJokerPic[] vPrizePic)
    {
        eJokerPic vPic1 = eJokerPic.NONE;
        eJokerPic vPic2 = eJokerPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            eJokerPic vPic = vPrizePic[Const_Joker.JOKERLINE[i, 1]];
            vPic1 = vPrizePic[Const_Joker.JOKERLINE[i, 2]];
            vPic2 = vPrizePic[Const_Joker.JOKERLINE[i, 3]];
            if (vPic == eJokerPic.RED7 && vPic1 == eJokerPic.RED7 && vPic2 == eJokerPic.RED7)
            {
                return true;
            }
        }
        return false;
    }
	//查REGUBIG賠率
    private bool CheckRBLINE(eJokerPic[] vPrizePic)
    {
        eJokerPic vPic1 = eJokerPic.NONE;
        eJokerPic vPic2 = eJokerPic.NONE;
        // The pattern is RED7, RED7, then BAR. Three RED7 would already have returned BIGBONUS,
        // because GetPrize checks CheckBIGLINE first.
        for (int i = 1; i < 6; i++)
        {
            eJokerPic vPic = vPrizePic[Const_Joker.JOKERLINE[i, 1]];
            vPic1 = vPrizePic[Const_Joker.JOKERLINE[i, 2]];
            vPic2 = vPrizePic[Const_Joker.JOKERLINE[i, 3]];
            if (vPic == eJokerPic.RED7 && vPic1 == eJokerPic.RED7 && vPic2 == eJokerPic.BAR)
            {
                return true;
            }
        }
        return false;
    }
	//查REPLAY賠率
    private bool CheckReplayLine(eJokerPic[] vPrizePic)
    {
        eJokerPic vPic1 = eJokerPic.NONE;
        eJokerPic vPic2 = eJokerPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            eJokerPic vPic = vPrizePic[Const_Joker.JOKERLINE[i, 1]];
            vPic1 = vPrizePic[Const_Joker.JOKERLINE[i, 2]];
            vPic2 = vPrizePic[Const_Joker.JOKERLINE[i, 3]];
            if (vPic == eJokerPic.REPLAY && vPic1 == eJokerPic.REPLAY && vPic2 == eJokerPic.REPLAY)
            {
                return true;
            }
        }
        return false;
    }
	//查GRAPE賠率
    private bool CheckGrapeLine(eJokerPic[] vPrizePic)
    {
        eJokerPic vPic1 = eJokerPic.NONE;
        eJokerPic vPic2 = eJokerPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            eJokerPic vPic = vPrizePic[Const_Joker.JOKERLINE[i, 1]];
            vPic1 = vPrizePic[Const_Joker.JOKERLINE[i, 2]];
            vPic2 = vPrizePic[Const_Joker.JOKERLINE[i, 3]];
            if (vPic == eJokerPic.GRAPE && vPic1 == eJokerPic.GRAPE && vPic2 == eJokerPic.GRAPE)
            {
                return true;
            }
        }
        return false;
    }
	// 查 BELL賠率
    private bool CheckBellLine(eJokerPic[] vPrizePic)
    {
        eJokerPic vPic1 = eJokerPic.NONE;
        eJokerPic vPic2 = eJokerPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            eJokerPic vPic = vPrizePic[Const_Joker.JOKERLINE[i, 1]];
            vPic1 = vPrizePic[Const_Joker.JOKERLINE[i, 2]];
            vPic2 = vPrizePic[Const_Joker.JOKERLINE[i, 3]];
            if (vPic == eJokerPic.BELL && vPic1 == eJokerPic.BELL && vPic2 == eJokerPic.BELL)
            {
                return true;
            }
        }
        return false;
    }
	//查 CHERRY賠率
    private bool CheckCherry(eJokerPic[] vPrizePic)
    {
        // Only cells 1 and 3 are read, which are the first reel's Pic1 and Pic3. A cherry in
        // either of them wins, whatever the paylines show.
        eJokerPic vPic1 = vPrizePic[1];
        eJokerPic vPic2 = vPrizePic[3];
        if (vPic1 == eJokerPic.CHERRY)
        {
            return true;
        }
        if (vPic2 == eJokerPic.CHERRY)
        {
            return true;
        }
        return false;
    }
	
    //自動停下設定值 
    public bool CheckStopAutoRun()
    {
        // Returns true as soon as any enabled limit is reached. On each left side mSlotAutoStop
        // holds the setting, and the right side is the counter kept by the base slot. For example,
        // with Cyclelimit on and a setting of 10, ten spins counted by DoAutoStopInfo make the
        // next DoBet open the auto-stop window instead of betting.
        if(IsAuto == false) 
        {
            return false;
        }
        if(mSlotAutoStop == null)
        {
            return false;
        }
        
		//*************** 自動打停下設定值 ************** 
        if(mSlotAutoStop.Bonuslimit ==true &&  //設定值 == true
			mSlotAutoStop.BonusTime <= BonusTime)  //<=計算值
        {
            return true;
        }
		if(mSlotAutoStop.Coinlimit == true && 	//JOKER角下金額 == true
			mSlotAutoStop.CoinTime < UI.Coin.Value)  //計算值 < 輸贏值
		{
	        return true;
		}
        if(mSlotAutoStop.Cyclelimit ==true &&
			mSlotAutoStop.CycleTime <= CycleTime)  //<=計算值
		{
	        return true;
		}
        if(mSlotAutoStop.Lottory == true &&		    //中BONUS == true 開啟 
		mSlotAutoStop.LottoryGet == true)			//表演開始結束 == true 代表中BONUS 了
        {
            return true;
        }
        return false;
    }

	//確定是否進入BONUS
    protected override bool GetIsBonus()    
    {
        // Only NowMode, the mode of the spin in progress, is checked. mGameMode is not.
        if(mNowMode == eJokerGameKind.FGMKind_BigBonus)
        {
            return true;
        }	
        if(mNowMode == eJokerGameKind.FGMKind_JaCinBonus)
        {
            return true;
        }
        return false;
    }

	//自動任轉開始
    protected override void SetIsAuto(bool vIsAuto)
    {
        // The reels that already exist follow the auto flag; the null checks cover the time before
        // SetSlotBar has created them. In auto mode the hover sprite is the same as the normal
        // sprite. mAutoArt must already be loaded by LoadAutoArt.
        base.SetIsAuto(vIsAuto);
        //自動轉啟用後的鈕顯 
        UIButton vButton = mUI.FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Button_Auto").GetComponent<UIButton>();
        
        if (FBarI != null)
        {
			FBarI.SetAuto(vIsAuto);
		}
        if(FBarII != null)
        {
            FBarII.SetAuto(vIsAuto);
        }
        if(FBarIII != null)
        {
            FBarIII.SetAuto(vIsAuto);
        }
        if(vIsAuto == true)
        {
            vButton.normalSprite = "auto_b02";
			vButton.hoverSprite = vButton.normalSprite;
            mAutoArt.SetActive(true);
        }
        else
		{
            vButton.normalSprite = "auto_b01";
            vButton.hoverSprite = "autoHover_b01";
            mAutoArt.SetActive(false);
		}
    }
    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);
        // Each setter below calls the base setter first and then updates the matching display
        // field, but only when the UI has that field.
        if(UI.RegID != null)
        {
            UI.RegID.Value = vRegID;
        }
    }
    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);
        if(UI.TableID != null)
        {
            UI.TableID.Value = vTableID;
        }
    }
    /// <summary>
    /// This override has no body and does not call the base, so the base behaviour for luck HP is
    /// skipped for this slot. The same holds for SetMoney and SetBonusCount.
    /// </summary>
    protected override void SetLuckHp(ushort vLuckHp)
    {
    }
    protected override void SetMoney(int vMoney) 
    {
    }
    protected override void SetCoin(int vCoin)
    {
        base.SetCoin(vCoin);     
        if(UI.Coin != null)  //更新腳本上面 Coin數值
        {
            UI.Coin.Value = vCoin;
        }
    }
    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);
        if(UI.Cycle != null)
        {
            UI.Cycle.Value = vCycle;
        }
    }
    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);
        if(UI.TotalCycle != null)  //總轉動局數
        {
            UI.TotalCycle.Value = vTotalCycle;
        }
    }
    protected override void SetBonusCount(int vBonusCount)
    {
    }
    protected override void SetBonusMoney(int vBonusMoney)  //BONUS輸贏贏回來收入
    {
        base.SetBonusMoney(vBonusMoney);
        if(UI.BonusMoney != null)
        {
            UI.BonusMoney.Value = vBonusMoney;
        }
    }  
    private void SetBetCredit(int vCredit)  //下注金額
    {
        if(UI.Credit != null)
        {
            UI.Credit.Value = vCredit;
        } 	
    }
    private void SetBBCount(ushort vCount)   //BB資訊
    {
        mBBCount=vCount;
        if(UI.BB != null)
        {
            UI.BB.Value = vCount;
        }
    }
    private void SetRBCount(ushort vCount)   //RB資訊
    {
        mRBCount = vCount;
        if(UI.RB != null)
        {
            UI.RB.Value = vCount;
        }
    }
    private void SetGetCoin(int vCoin)  // 中獎數值紅字
    {
		if(UI.Hit != null)
		{
				UI.Hit.Value = vCoin;
			}
    }
    private void SetCount(int vCount)   //BB+RB遊戲時贏回的Coin數 
    {
        mCount = vCount;  
        if(UI.Count != null)
        {
            UI.Count.Value = vCount;
        }
    }
    private void SetCount2(int vCount)  //NLEVEL設定 
    {
        mCount2 = vCount;
        if(UI.Level != null)  
        {
            // The sprite name comes from the count. For example, a Count2 of 5 selects "N_N5".
            UI.Level.spriteName = string.Format("N_N{0}",vCount);
        } 
    }

	//上線設定 
    public override void DoInto(object vValue = null)  
    {
        // Reads the join message in a fixed order: multiple, total cycles, cycles, BB and RB
        // counts, mode, two light flags, one ignored ushort and, only in a bonus mode, a
        // played-count byte. The sender must write the fields in exactly this order.
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;  //拿取下注JOKER分數 抓轉動局數 總局數 
        BetMultiple = vMsg.ReadByte();
        TotalCycle = vMsg.ReadInt();
        Cycle = vMsg.ReadInt();

        //database中 BBCount , RBCount
        mBBNowCount = vMsg.ReadUShort();  
        mRBNowCount= vMsg.ReadUShort();
        NowMode = (eJokerGameKind)vMsg.ReadByte();  //玩法種類
        Debug.Log("DoInto-NowMode  " + NowMode.ToString());
        mBonusLight = vMsg.ReadBool();  //登入遊戲看有無亮燈 BB跟RB
        mSPBonusLight = vMsg.ReadBool();  //看是否亮SPGOF燈
        // The value is discarded but still read, so the next ReadByte lands on the played-count
        // field.
        vMsg.ReadUShort();
        byte vPlayCount = 0;   
        if((byte)NowMode == (byte)eJokerGameKind.FGMKind_BigBonus)
        {
            vPlayCount = vMsg.ReadByte();
            // The number of games is MAX_BBCONUT minus the byte just read, and it is multiplied by
            // BONUSGETMONEY.
            Count = (Const_Joker.MAX_BBCONUT - vPlayCount) * Const_Joker.BONUSGETMONEY;
			DoPlaySound(eJokerSound.BBMUSIC); //入場聲音一開始一進小遊戲就播放聲音 
			Count2 = Const_Joker.COUUT_H;
        }
        else if((byte)NowMode == (byte)eJokerGameKind.FGMKind_JaCinBonus)
        {
           
			vPlayCount = vMsg.ReadByte();
			Count = (Const_Joker.MAX_RBCOUNT - vPlayCount)*Const_Joker.BONUSGETMONEY;
			DoPlaySound(eJokerSound.RBMUSIC);//入場聲音一開始一進小遊戲就播放聲音 
			Count2 = Const_Joker.COUNT_L;
        }
        if(mBonusLight == true)
        {
            DoPlaySound(eJokerSound.BONUSREADY);  //入場動畫
            mMachine.BonusGOGOStatus(true);
        }
        if (mSPBonusLight == true)
        {
            mMachine.IsSuperBonus = true;
            mMachine.IsShowEffect = true;
            GameInfo.CoroutineMgr.StartCoroutine(mMachine.SuperGoGoEffect(), (vIsCancel) => { });
        }
        else
        {
            mMachine.IsSuperBonus = false;   // 中SUPERBONUS的Flag
            mMachine.IsShowEffect = false;   // SUPERBONUS遊戲特效
        }     
        // NowMode is already the restored bonus mode here, so DoChangeMode skips its
        // entry-from-General block and leaves the Count and Count2 values set above untouched.
        DoChangeMode(NowMode);  //狀態機
		// Coin starts at zero. Later replies such as Rcv_ChangeCoin and Rcv_Startup set it.
		Coin = 0;
        UpdateBonusCount();   //更新RBCOUNT , BBCOUNT
        SetGetActCycle();
    }
    public override void DoReset()   //開始重置 
    {
        // Returns the slot to NONE so the next DoButton bets. It also clears the spin target in
        // mOpenData, but it leaves NowMode and GameMode alone.
        mStopCount = 0;		//停轉計算
        BetCredit = 0;   //下注數清空
        GetCoin = 0;   //此局中獎倍率
        mStatus = eJokerStatus.NONE;  //JOKER 狀態機制
        mOpenData.Line = 0;   //最後
        mOpenData.Order = 0;  //最後停止位置
        mOpenData.Pic=  eJokerPic.NONE; 
        mOpenData.Prize = eJokerPrize.NONE;
        mOpenData.Rate = 0;

        mMachine.Reset();  //MACHINE重置
        mMachine.SetStatusLight(2);//壓注時燈全亮
    }
    private void SetGetActCycle() 
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteInt(69); 
        GameInfo.NetMgr.SendMessage(254, 1, vMsg);
    }
    public override void DoOpenLottery(object vValue = null)    //自動返還伺服器抽出的數值 
    {
        rJokerPrizeData vPrizeData = (rJokerPrizeData)vValue;
        // The server prize and rate become the target for the reel stops. GetPic maps the prize to
        // a picture, GetStopLine picks a random line and GetStopOrder picks the order. Pic and
        // Line reach the reels through the rJokerStopdown built in DoButton.
        mOpenData.Prize = (eJokerPrize)vPrizeData.PrizeKind;
        mOpenData.Pic = GetPic(vPrizeData.PrizeKind);
        mOpenData.Rate = (byte)vPrizeData.PrizeRate;
        mOpenData.Line = GetStopLine(vPrizeData.PrizeKind);
        mOpenData.Order = GetStopOrder();
    }
    public void DoAutoStopInfo(byte vKind = 0)  //頭值設定或初始化  AutoStop的值 一開始不設定會壞掉 這裡
    {
        // Does nothing when there are no auto-stop settings. Kind 1 is passed when DoChangeMode
        // enters a bonus, and it counts into BonusTime if Bonuslimit is on. Any other kind counts
        // one spin into CycleTime if Cyclelimit is on.
        if (mSlotAutoStop == null)
        {
            return;
        }
        if (vKind == 1)    //KIND=1代表遊戲有進入獎碼轉
        {
            if (mSlotAutoStop.Bonuslimit == true)
            {
                BonusTime++;
            }
        }
        else
        {
            if (mSlotAutoStop.Cyclelimit == true)
            {
                CycleTime++;
            }
        }
    }
//**********************************************************************以下是決定轉軸圖樣**********************************************************************
	//取隨機數
	private int GetRandomNum(int vMaxNum, int vMinNum)
	{	
		// The arguments go straight to Random.Range(int, int), which treats the first as the
		// inclusive lower bound and the second as the exclusive upper bound.
		return UnityEngine.Random.Range(vMaxNum , vMinNum);
	}
	//隨機選取圖樣
    public eJokerPic GetPic(byte vPrize)
    {
        return GetPic((eJokerPrize)vPrize);
    }
    public eJokerPic GetPic(eJokerPrize vPrize)
    {
        // Both bonus prizes map to RED7 and Elephant maps to REPLAY. Any value not listed gives
        // UNLIMIT.
        switch (vPrize)
        {
            case eJokerPrize.NONE:
                return eJokerPic.NONE;
            case eJokerPrize.Elephant:
                return eJokerPic.REPLAY;
            case eJokerPrize.BELL:
                return eJokerPic.BELL;
            case eJokerPrize.CHERRY:
                return eJokerPic.CHERRY;
            case eJokerPrize.GRAPE:
                return eJokerPic.GRAPE;
            case eJokerPrize.JOKER:
                return eJokerPic.JOKER;
            case eJokerPrize.BIGBONUS:
                return eJokerPic.RED7;
            case eJokerPrize.REGUBONUS:
                return eJokerPic.RED7;
            default:
                return eJokerPic.UNLIMIT;
        }
    }
    private int GetStopOrder()
    {
        // During a bonus the order is drawn from 0 to 5, because Random.Range excludes its maximum
        // of 6. Otherwise it is 0.
        if (IsBonus)
        {
            return UnityEngine.Random.Range(0, 6);
        }
        return 0;
    }
    private byte GetStopLine(byte vPrize)
	{
		return GetStopLine((eJokerPrize)vPrize);
	}
	private byte GetStopLine(eJokerPrize vPrize)
	{
		int vLine = 0;
		switch(vPrize)
		{
		case eJokerPrize.NONE:
		case eJokerPrize.UNLIMIT:
			break;
		default:
			vLine = UnityEngine.Random.Range(0, 5) + 1;
			if(vPrize == eJokerPrize.CHERRY)
			{//因為CHERRY的關係所以BAR不可以出在1 3    因此直線只會有4和5出現
				vLine = new int[]{4, 5}[UnityEngine.Random.Range(0, 2)];
			}
			break;
		}	
		return (byte)vLine;
	}

	//讀RECORD 如果是RECORD就不要比較THATJOKER
    public override void DoRecord(object vValue = null)   
    {
        // The argument is unboxed as int. Both spin counters start again from zero.
        int vWinner = (int)vValue;
        TransferTime = 0;   //遊戲圈數設定
        Cycle = 0;
    }
	//啟動壓住 
    public override void DoBet(object vValue=null)  
    {
        // In test mode (RegID 99) every check is skipped. Otherwise a failed CheckCanBet returns
        // early, and if Coin is short it also turns auto off and calls DoRate. A reached auto-stop
        // limit opens the auto-stop window in place of the bet.
        if (UI.RegID.Value != 99)   //遊戲ID不等於99 就進入for判斷下注條件
        {
            if (CheckCanBet() == false)   //判斷能不能下注
            {
                if (Coin < BaseBet)                 //目前金額 < 下注金額
                {
                    IsAuto = false;
                    DoRate();
                    return;
                }
                return;
            }
            if (CheckStopAutoRun() == true)      //檢查自動停止條件
            {
                //打開自動停止視窗
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(120));
                return;
            }
        }
        // Moving to BET is what lets the next DoButton call DoStartup.
        mStatus = eJokerStatus.BET;    //JOKER 狀態機制設定
        BetCredit = mBetMultiple;   //設定BETCREDIT
        Debug.Log((byte)NowMode);   //確認玩法種類  0一般 1小遊戲1 2小遊戲2
        if (NowMode == eJokerGameKind.FGMKind_JaCinBonus || NowMode == eJokerGameKind.FGMKind_BigBonus)  //目前玩法為小遊戲
        {
            
			StartCoroutine(mMachine.SetBetNum(1));   //SetBetNum = 1
        }
        else
        {
            StartCoroutine(mMachine.SetBetNum(3));   //一般玩法SetBetNum = 3
        }
        DoPlaySound(eJokerSound.BETSOUND);  //播放壓住音效
    }
    private void DoPlaySound(eJokerSound vSound)
    {
        // Plays the AudioSource that matches the value. A value with no case plays nothing.
        switch (vSound)
        {
            case eJokerSound.BBMUSIC:
                mAud_Bonus.Play();
                break;
            case eJokerSound.RBMUSIC:
                mAud_RBonus.Play();
                break;
            case eJokerSound.BETSOUND:
                mAud_BarBet.Play();
                break;
            case eJokerSound.STARTSOUND:
                mAud_BarStartUp.Play();
                break;
            case eJokerSound.STOPSOUND:
                mAud_BarStop.Play();
                break;
            case eJokerSound.BONUSREADY:
                mAud_BonusReady.Play();
                break;
            case eJokerSound.PRIZESOUND:
                mAud_Prize.Play();
                break;
            case eJokerSound.ARTWORD:
                mAud_ArtWord.Play();
                break;
            case eJokerSound.SUPERGOGO:
                mAud_SuperGoGo.Play();
                break;
        }
    }
    //啟動 
	public override void DoStartup()   //啟動  
    {
		if (CheckCanStartup() == false) { return; }
        /* 自動使用道具 */
        if (IsAutoItem)
        {
            UI.ItemBar.DoAutoUseItem();
        }
        // Clearing this flag lets Send_SupplyStopdown run once for the new spin.
        IsSetStopDown = false;

        //判斷遊戲ID
        if (UI.RegID.Value != 99)
        {
            Send_Startup();   //啟動發球給RCV
        }
        else    //遊戲ID=99代表測試
        {
            // The test path runs the whole start and result step locally, with no server round
            // trip.
            FakerStatUp();
        }
    }
    //啟動停止 收控台傳送來的數值 
	public override void DoStopdown(object vValue=null)   
    {
        rJokerStopdown vBar = (rJokerStopdown)vValue;
        if (CheckCanStopdown() == false) { return; }
        // BarID 0 becomes the first reel still spinning, checked in the order 1, 2, 3.
        // CheckCanStopdown has already ensured that at least one reel is spinning.
        if (vBar.BarID == 0)
        {
            if (mFBarI.IsStart == true)
            {
                vBar.BarID = 1;
            }
            else if(mFBarII.IsStart == true)
            {
                vBar.BarID = 2;
            }
            else if (mFBarIII.IsStart == true)
            {
                vBar.BarID = 3;
            }
        }
        OUIJokerBar vBarObject = GetBar(vBar.BarID);
        // The stop counts only if that reel is still spinning, so pressing for a reel that has
        // already stopped does not advance the status.
        if (vBarObject != null && vBarObject.IsStart)
		{
			// Each accepted stop moves the status one enum value forward. Starting from STARTUP,
			// three stops are needed before CheckCanBalance, which accepts only STOPDOWN3.
			mStatus++;//停止狀態機往下走
            mStopCount++;  //記錄停轉次數
            DoPlaySound(eJokerSound.STOPSOUND);
            vBarObject.DoStopDown(vBar.Pic , vBar.Line);
		}
    }
    //休息設定 查JO工獎金額算轉動圖樣等
	public override void DoBalance()       //查獎判斷 
	{
        if (CheckCanBalance() == false) { return; }
        mStatus = eJokerStatus.BALANCE;

        rJokerBarPic vPic1 = default(rJokerBarPic);   //比較中獎數值 為甚麼這邊不賦值 內定值匹呀VAL1...3
        rJokerBarPic vPic2= default(rJokerBarPic);
        rJokerBarPic vPic3= default(rJokerBarPic);

        vPic1 = FBarI.GetBarPic();  //取得滾軸的圖檔
       	vPic2 = FBarII.GetBarPic();
        vPic3 = FBarIII.GetBarPic();

        /* 依照當前圖檔取得獎項 */
        eJokerPrize vPrize = GetPrize(vPic1, vPic2, vPic3);   //得獎獎慷切貞  
        Debug.Log("Balance-Prize " + vPrize);
        
        Debug.Log("Balance-OpenData" + mOpenData.Prize);
        // A difference from the server prize is only logged, and only when the server prize is not
        // zero.
        if(vPrize != Prize && (int)mOpenData.Prize !=0)  //判斷獲得獎項
        {
            GameInfo.DebugMsg(string.Format("mPrize {0} mLine {1} vPrize {2}", Prize, Line, vPrize));
        }

        GameInfo.DebugMsg("Get Prize " + vPrize);
		UI.ItemBar.DoUseItem(false);  //道具使用處裡

        GameInfo.CoroutineMgr.StartCoroutine(Balancing(mOpenData.Rate, vPrize, mGameMode), (vIsCancel) => { });  //協同程序 -- 計算符得金額  這一批是在機台上做判斷 最後flag會傳到baseslot 讓遊戲畫面切回 
	}
    public override void DoAutoRun()
    {
        if (CheckCanAutoRun() == false) { return; }
        // Auto play takes the same DoButton path with BarID 0, so each accepted call performs the
        // next step of the spin.
        DoButton(0);
    }
    private void DoChangeMode(eJokerGameKind vMode)
    {
        // Called with the new mode while NowMode still holds the previous one. NowMode == General
        // therefore means a bonus is starting, and NowMode != GameMode means the mode is changing.
        // Every bonus spin sets BetMultiple to 1 and BonusKind to 1 or 2.
        switch (vMode)   //vmode
        {
		//一般玩法
		case eJokerGameKind.FGMKind_General:
			mCountObj.SetActive(false);
			mCount2Obj.SetActive(false);
			// Leaving a bonus stops both bonus tunes and clears Count. The prize animation stays
			// on while the machine's IsSuperBonus flag is set.
			if (NowMode != GameMode)
			{
				mAud_Bonus.Stop();
				mAud_RBonus.Stop();
				Count = 0;
				if (mMachine.IsSuperBonus == false)
				{
					mMachine.PlayPrizeAnimation(false);
				}
			}
			break;

			//獎金轉
		case eJokerGameKind.FGMKind_BigBonus:
			mCountObj.SetActive(true);      //顯示局數
			mCount2Obj.SetActive(true);   //顯示得獎金額
			if (NowMode == eJokerGameKind.FGMKind_General)// 目前狀態 = 一般玩法
			{
				// On bonus entry the current Cycle is kept in TransferTime, the bonus is counted
				// for auto-stop, and the displayed BB and RB counts are refreshed.
				TransferTime = Cycle; //設定局數
				DoAutoStopInfo(1);		//更新AUTO co
				Count = 0;		//累積金額
				Count2 = Const_Joker.COUUT_H;	//遊戲過程計時
				mMachine.BonusGOGOStatus(false);
				UpdateBonusCount();
			}
			if (NowMode != GameMode)  //目前模式
			{
				// Stops the other bonus tune when the mode changes.
				mAud_RBonus.Stop();
				mMachine.PlayPrizeAnimation(true);
			}
			BetMultiple = 1;
			BonusKind = 1;
			break;

			//免費轉轉玩法
		case eJokerGameKind.FGMKind_JaCinBonus:
			mCount2Obj.SetActive(true);
			mCountObj.SetActive(true);
			if (NowMode == eJokerGameKind.FGMKind_General)
			{
				TransferTime = Cycle;
				DoAutoStopInfo(1);
				Count = 0;  //累積金額
				Count2 = Const_Joker.COUNT_L;	//遊戲過程計時
				mMachine.BonusGOGOStatus(false);
				UpdateBonusCount();
			}
			if (NowMode != GameMode)
			{
				mAud_Bonus.Stop();
				mMachine.PlayPrizeAnimation(true);
			}
			BetMultiple = 1;
			BonusKind = 2;
			break;
        }
    }
 
    public void DoButton(int vBarID = 0)
    {
        /* 防連點 */
        long vNeedTick = StartTick + 5000000;
        long vNowTick = System.DateTime.Now.Ticks;
        if (vNeedTick > vNowTick)
        {
            return;
        }
		if(mBetDelayTime > 0)
		{
			return;
		}

        switch (mStatus)   //JOKER狀態機制 
        {   //swich(JOKER狀態機)
            case eJokerStatus.NONE:    //未按下取得分數
                DoBet();  //取得UI壓住分數
                break;
            case eJokerStatus.BET:     //按住 
                DoStartup();
				// Blocks further presses for one second after a start request.
				mBetDelayTime = 1;
				break;
            case eJokerStatus.STARTUP:   //啟動
                DoStopdown(new rJokerStopdown(vBarID , Pic , Line));
                break;
            case eJokerStatus.STOPDOWN1:
                DoStopdown(new rJokerStopdown(vBarID , Pic , Line));   
                break;
            case eJokerStatus.STOPDOWN2:
                DoStopdown(new rJokerStopdown(vBarID , Pic , Line));
                break;
            //此行為BALANCING期間 （結算）轉動畫面
        }
        // StartTick is updated for every press that gets past the checks above, including presses
        // in states with no case, such as BALANCE.
        StartTick = vNowTick;
    }

    public void DoEffect(string vName, float vTime)
    {
        GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime),(vIsCancel) => { });
    }

    //為 abs 獎金瓶子大小 
    private IEnumerator Load_Effect(string vName, float vTime)
    {
        // Loads the effect prefab, moves it under the UI shell and destroys it after vTime
        // seconds. Setting transform.parent keeps the world pose, so the prefab's own local
        // position, angles and scale are saved first and written back afterwards.
        TResObject vObj = new TResObject();
        string vDicPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/JokerSlot/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vDicPath, vName, vObj , false , true) ,(vIsCancel) => { });
        GameObject vEffect = vObj.Obj as GameObject;  //載入哪一種瓶子類型
        if (vEffect != null)
        {
            Vector3 vPos = vEffect.transform.localPosition;
            Vector3 vAngle = vEffect.transform.localEulerAngles;
            Vector3 vScale = vEffect.transform.localScale;

            vEffect.transform.parent = mUI.Shell.Transform;
            vEffect.transform.localPosition = vPos;
            vEffect.transform.localEulerAngles = vAngle;
            vEffect.transform.localScale = vScale;
            // A sorting order of 1 draws the effect above renderers at the default order of 0.
            vEffect.GetComponent<Renderer>().sortingOrder = 1;
            UnityEngine.Object.Destroy(vEffect, vTime);//依照vTime時間Destory 瓶子
        }
        vObj.Dispose();
    }
//啟動通訊
    protected override void Send_Quit()
    {
        // Each Send_ method returns without doing anything when the player is not logged in.
        // Otherwise it sends a message with fixed codes; Send_Info instead opens the data-info
        // panel locally.
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(38, 4, vMsg);
    }
    protected override void Send_Keep()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(38, 9, vMsg);
    }
    protected override void Send_Info()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(120, Button_SlotDataInfo_Close,""));
    }
    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        //打開輸入金額介面
        ByteArrayBuffer vMsg = new ByteArrayBuffer();  
        // The only payload is the limit amount.
        vMsg.WriteInt(vLimitMoney);  
        GameInfo.NetMgr.SendMessage(38, 7, vMsg);
    }

	//為開始 啟動轉動
    protected override void Send_Startup()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();  //啟動轉動發包 進RCVSTATUP 
        GameInfo.NetMgr.SendMessage(38, 5, vMsg);
    }

    protected override void Send_Stopdown(object vValue = null)  //發送轉動訊號兰RCV
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(38, 6, vMsg);
    }

    public override void Send_SupplyStopdown()
    {
        // Another way to start a spin: it spins the reels and requests the result without going
        // through Rcv_Startup. It therefore does not call SetStart, count cycles or update Coin.
        // IsSetStopDown allows it at most once until DoStartup clears the flag.
        if (IsSetStopDown == true)
        {
            return;
        }
        IsGetStopDowm = false;

        //啟動第一軸、第二軸、第三軸
        FBarI.DoStartUp();
        FBarII.DoStartUp();
        FBarIII.DoStartUp();

        mMachine.PlayBetAnimation();  //轉動加速
        DoPlaySound(eJokerSound.STARTSOUND);
        DoAutoStopInfo();

        Send_Stopdown();   
        IsSetStopDown = true;
    }
    //開始啟動回傳
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        // The coin is read before the check, so the message is consumed even when the start is now
        // refused.
        int vCoin = vMsg.ReadInt();  //取得登入RCV的COIN數值
        //判斷能不能轉動
        if (CheckCanStartup() == false) 
        { 
            return;
        }
        IsGetStopDowm = false;

        //啟動第一軸、第二軸、第三軸
        FBarI.DoStartUp();
        FBarII.DoStartUp();
        FBarIII.DoStartUp();

        mMachine.PlayBetAnimation();  //轉動加速
        mMachine.SetStart();
        DoPlaySound(eJokerSound.STARTSOUND);
        // Cycle counts only spins outside a bonus. TotalCycle counts every spin.
        if (IsBonus == false)  //如果目前股戲機制不是BONUS
        {
            Cycle++;    //一般遊戲轉動  撥號台轉動後局數+1
        }
        TotalCycle++; //總局數 + 1

        Coin = vCoin; //使用登入時RCV返回的COIN數值 設定自己遊戲的COIN數值
        CoinIn += BaseBet;  //輸入COIN + 下注額度
        DoAutoStopInfo();  //做轉軸計數 (應該是用來算遊戲自己圈數)
        // Asks for the result, which comes back through Rcv_Stopdown.
        Send_Stopdown();   //發送停止訊息給撥號台
    }

	
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)  
  {
        // The fields are read in a fixed order: coin, mode, prize, rate, two light flags, then the
        // BB and RB counts.
        int vNowCoin = vMsg.ReadInt();  //取得RCV COIN數值
        byte vMode = vMsg.ReadByte();   //BYTE.值玩法種差 是否為小遊戲
		byte vPrize = vMsg.ReadByte();
		byte vRate = vMsg.ReadByte();
        mGameMode = (eJokerGameKind)vMode;  //取得玩法種類 一般     讀取小遊戲種類

        mBonusLight = vMsg.ReadBool();
        mSPBonusLight = vMsg.ReadBool();
        mBBNowCount = vMsg.ReadUShort();   //遊戲圈數設置
        mRBNowCount = vMsg.ReadUShort();   //遊戲圈數設置

        if (mBonusLight == true)   //如果要跑小獎動畫
        {
            DoPlaySound(eJokerSound.BONUSREADY);
            mMachine.BonusGOGOStatus(true);  //小獎動畫啟動
        }

        // The ready sound and bonus status play only when the super flag turns on for the first
        // time. When the flag is off, both super flags are cleared.
        if (mSPBonusLight == true)
        {
            if (mMachine.IsSuperBonus == false)
            {
                DoPlaySound(eJokerSound.BONUSREADY);
                mMachine.BonusGOGOStatus(true);
            }
            mMachine.IsSuperBonus = true;
        }
        else
        {
            mMachine.IsSuperBonus = false;
            mMachine.IsShowEffect = false;
        }
        mMachine.SetStatusLight(0);  //LED回到待機狀態
        // The new coin is only stored here. Balancing copies it into Coin after the flicker
        // animation, so the shown balance changes after the reels have settled.
        NowCoin = vNowCoin;
        DoOpenLottery(new rJokerPrizeData(vPrize, vRate));  //啟動獎金機動器

        // Setting the status and the stop flag together is what allows DoStopdown to act.
        mStatus = eJokerStatus.STARTUP;
        IsGetStopDowm = true;  //讓角色可以按下直列鈕
        if(IsPlayedGame == false)
        {
            IsPlayedGame = true;
        }
    }
    //換錢 
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        // Kind 0 means success. Any other kind shows a message or writes a log entry, and Coin
        // stays unchanged.
        int vKind = vMsg.ReadByte();
        int vCoin = vMsg.ReadInt();
        if (vKind != 0)  //如果標籤不等於0 -- 出現跳窗
        {
            switch (vKind)
            {
                case 1:    //如果執行這個case表示遊戲幣不足了，需要請玩家前往商城
                    string vMsg1 = ShopIntroduction + Const_Common.GetDataString(60061);
                    GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", vMsg1, Const_Common.GetDataString(65111), Button_OpenShop, true));
                    break;
                case 99:   //在測試地檢查遊戲幣存量
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("",Const_Common.GetDataString(60292), null));
                    break;
                default:
                    GameInfo.DebugMgr.AddMsg("Rcv_ChangeCoin " + vKind);
                    break;
            }
            return;
        }
        // On success the coin is applied and the auto button is enabled. Auto play resumes if
        // IsPreAuto was set.
        Coin = vCoin;   //更新最多金額
        IsOpenAuto = true;   //開啟自動按鈕
        if (IsPreAuto == true)
        {
            IsAuto = true;   //設置有開啟自動開始
        }
    }
    //使用道具
    public override void Rcv_UseItem()
    {
        UI.ItemBar.DoUseItem(true);
    }
    private TUI_JokerSlot GetUI()
	{
		return ((TUI_JokerSlot)mUI);
	}
    private TJokerSlotAutoStop GetSlotAutoStop()
    {
        return ((TJokerSlotAutoStop)mSlotAutoStop);
    }
    private OUIJokerBar GetBar(int vBarID)
	{
		// Maps reel IDs 1 to 3 to the reels; any other ID gives null.
		switch(vBarID)
		{
		    case 1:	    return FBarI;
		    case 2:	    return FBarII;
		    case 3:		return FBarIII;
		}
		return null;
	}
    public eJokerPrize GetPrize(rJokerBarPic vBar1 , rJokerBarPic vBar2 , rJokerBarPic vBar3)   //得獎獎樣切換的地方
	{
        // Index 0 is a NONE placeholder, so the cell indices in JOKERLINE start at 1, in the order
        // first reel Pic1 to Pic3, then the second reel, then the third.
        eJokerPic[] vPrizePic = new eJokerPic[10];
        vPrizePic[0] = eJokerPic.NONE;
        vPrizePic[1] = vBar1.Pic1;
        vPrizePic[2] = vBar1.Pic2;
        vPrizePic[3] = vBar1.Pic3;
        vPrizePic[4] = vBar2.Pic1;
        vPrizePic[5] = vBar2.Pic2;
        vPrizePic[6] = vBar2.Pic3;
        vPrizePic[7] = vBar3.Pic1;
        vPrizePic[8] = vBar3.Pic2;
        vPrizePic[9] = vBar3.Pic3;
        
        return GetPrize(vPrizePic);
	}
	//查賠
	public eJokerPrize GetPrize(eJokerPic[] vPrizePic)
	{
        // The first match wins, in the order below. For example, a cherry in the first reel's Pic1
        // together with three JOKERs on a line gives CHERRY, because JOKER is checked last. The
        // line count only feeds a debug message.
        int vLineCount;
        vLineCount=GetLineCount(vPrizePic);
        if (vLineCount > 1)
        {
            GameInfo.DebugMsg("Get Line Count: " + vLineCount);
        }
        /* 大獎 */
        if (CheckBIGLINE(vPrizePic) == true)
        {
            return eJokerPrize.BIGBONUS;
        }
        /* 惜獎 */
        if (CheckRBLINE(vPrizePic) == true)
        {
            return eJokerPrize.REGUBONUS;
        }
        /* 象 */
        if (CheckReplayLine(vPrizePic) == true)
        {
            return eJokerPrize.Elephant;
        }
        /* 橙 */
        if (CheckGrapeLine(vPrizePic) == true)
        {
            return eJokerPrize.GRAPE;
        }
        /* 鈴 */
        if (CheckBellLine(vPrizePic) == true)
        {
            return eJokerPrize.BELL;
        }
        /* 櫻桃 */
        if (CheckCherry(vPrizePic) == true)
        {
            return eJokerPrize.CHERRY;
        }
        /* LOGO */
        if (CheckJOKERLINE(vPrizePic) == true)
        {
            return eJokerPrize.JOKER;
        }
        return eJokerPrize.NONE;
	}
	//查幾條線
	private int GetLineCount(eJokerPic[] vPrizePic)
    {
        // Counts the lines whose three cells show the same picture, whatever that picture is.
        int vFlag = 0;   //查有沒有線設定	
        eJokerPic vPic1 = eJokerPic.NONE;
        eJokerPic vPic2 = eJokerPic.NONE;
        eJokerPic vPic3 = eJokerPic.NONE;
        for (int i = 1; i < 6; i++)   //5次回圈 5條線去判斷
        {
            vPic1 = vPrizePic[Const_Joker.JOKERLINE[i, 1]];    //看第一次循環這批JOKER東西跑那個陣列 VPIC1等於19 不等於0 表是紅7   
			vPic2 = vPrizePic[Const_Joker.JOKERLINE[i, 2]];   //比較VPIC數值
			vPic3 = vPrizePic[Const_Joker.JOKERLINE[i, 3]];   //取詞鄰近中央的VPIC
			if (vPic1 == vPic2 && vPic1 == vPic3)   //如果上端下端中間VPIC 一樣
            {
                vFlag++;  //中獎加一
            }
        }
        return vFlag;  //取得VFLAG 
    }
    //設定自動停止條件
    private void SetSlotAutoStop(TJokerSlotAutoStop vSlotAutoStop)
    {
        // Replacing the settings always restarts the three counters from zero.
        mSlotAutoStop = vSlotAutoStop;
        BonusTime = 0;
        CycleTime = 0;
        CoinTime = 0;
    }
	//紀錄PRIZE
    public void SetPrize(byte iKind , ulong iValue)  
    {
        
    }

	//JOKER平衡自檢  
    private IEnumerator Balancing(byte vGetCoin, eJokerPrize vPrize , eJokerGameKind vMode)
    {
        // The order of steps matters here. The flicker finishes first, then the stored coin is
        // applied, then DoChangeMode and CheckIsBonusOver run while NowMode still holds the old
        // mode, and only then does NowMode take GameMode before DoReset reopens betting. vGetCoin
        // is the server rate, used both as the won amount and for the bonus total.
        eJokerPic vPic = GetPic(vPrize);
        GetCoin = vGetCoin;
        
        yield return GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPrize, vPic, vGetCoin), (vIsCancel) => { });  //啟動閃爍協同任務
        Coin = NowCoin;   //累積COIN
        CoinOut += vGetCoin;  //一次贏的錢累積起來
        DoChangeMode(mGameMode);   //切換玩法
        if (CheckIsBonusOver() == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(BonusOver(), (vIsCancel) => { });  //所有BONUS玩法結束準備協同程序
        }

        // Unused assets are unloaded every MAX_CLEAR total spins. A TotalCycle of 0 also meets the
        // condition.
        if (TotalCycle % Const_Joker.MAX_CLEAR == 0)
        {
            Resources.UnloadUnusedAssets();
        }

        NowMode=GameMode;   //遊玩模式
        DoReset();  //遊問模式重置
    }

	//BONUS遊戲結束動畫
    private IEnumerator BonusOver()
    {
		// Restarts the spin counters, then shows the bonus total counting up from 0. BonusMoney is
		// cleared right after, because NumJumper has already received the value. BetMultiple goes
		// back to 3, and the panels stay visible for 6 seconds.
		DoRecord(BonusMoney);

		UI.BonusMoneyTitle.gameObject.SetActive(true);;
		UI.BonusMoney.gameObject.SetActive(true) ;

		UI.BonusMoney.NumJumper (0 , BonusMoney ,2);

		BonusMoney = 0 ;
		DoEffect("Effect_Coin",3);
		DoPlaySound(eJokerSound.BONUSMONEYGET);
        BetMultiple = 3;
        yield return new WaitForSeconds(6);

		UI.BonusMoneyTitle.gameObject.SetActive(false);
		UI.BonusMoney.gameObject.SetActive(false) ;
	}

	//機台中的閃爍機制
	public IEnumerator Flicking(eJokerPrize vPrize, eJokerPic vPic, byte vGetCoin)
	{
		// A spin with no prize just waits 2 seconds. A winning spin picks a sound, flickers the
		// winning cells and waits 2 seconds, and a bonus hit with the super flag set, before its
		// effect has been shown, runs the 9-second SuperGoGo sequence in place of the tune.
		if(vPrize == eJokerPrize.NONE)
		{
			yield return new WaitForSeconds(2);
		}
		else
		{	
	        if (vPrize == eJokerPrize.BIGBONUS || vPrize == eJokerPrize.REGUBONUS)//確定說中得獎項目 
	        {
	            if (mMachine.IsSuperBonus == true)//如果是SP機型
	            {
	                if (mMachine.IsShowEffect == false)
	                {
	                    if (vPrize == eJokerPrize.BIGBONUS)
	                    {
							GameInfo.CoroutineMgr.StartCoroutine(SuperGoGoEffect(eJokerSound.BBMUSIC), (vIsCancel) => { });
	                    }
	                    else if (vPrize == eJokerPrize.REGUBONUS)
	                    {
							GameInfo.CoroutineMgr.StartCoroutine(SuperGoGoEffect(eJokerSound.RBMUSIC), (vIsCancel) => { }); 
	                    }
	                }
	                else
	                {
	                    if (vPrize == eJokerPrize.BIGBONUS)
	                    {
	                        DoPlaySound(eJokerSound.BBMUSIC);
	                    }
	                    else if (vPrize == eJokerPrize.REGUBONUS)
	                    {
	                        DoPlaySound(eJokerSound.RBMUSIC);
	                    }
	                }
	            }
	            else//如果不是SP機型或是沒有SUPERBONUS flag 直接播放聲音
	            {
	                if (vPrize == eJokerPrize.BIGBONUS)
	                {
						DoPlaySound(eJokerSound.BBMUSIC);  //如果最後看到經過運算BONUS == 大獎
	                }
	                else if (vPrize == eJokerPrize.REGUBONUS)
	                {
	                    DoPlaySound(eJokerSound.RBMUSIC); //如果最後看到經過運算BONUS == 小獎
	                }
	            }
	        }
	        else
	        {
				DoPlaySound(eJokerSound.PRIZESOUND);
	        }
	        // mPic must be set before CheckBarFlash, because CheckPic compares the cells against
	        // it.
	        mPic = vPic;
			if(mNowMode != eJokerGameKind.FGMKind_BigBonus && mNowMode != eJokerGameKind.FGMKind_JaCinBonus)
			{//BONUS階段不會發生

				GameInfo.CoroutineMgr.StartCoroutine(mMachine.TopPrizeEffect(), (vIsCancel) => { });
			}
			if (mPic != eJokerPic.CHERRY)  //不是櫻桃才會亮中間燈
	        {
				CheckBarFlash(vPrize , mPic);
	            // FlashBar gives a row from 1 to 3, so subtracting 1 picks the Up, Middle or Low
	            // strip position stored by CheckBarFlash.
	            FBarI.DoFlicking(vPic, BarPic[0][FlashBar[0] - 1]);	// mPic = 該局圖樣 ，FlashBar[0]=該局那一條線得獎線
	            FBarII.DoFlicking(vPic, BarPic[1][FlashBar[1] - 1]);  
	            FBarIII.DoFlicking(vPic, BarPic[2][FlashBar[2] - 1]);
	        }
	        else
	        {
	            // A cherry flickers with position 0, because it does not sit on a payline.
	            FBarI.DoFlicking(vPic, 0);
	            FBarII.DoFlicking(vPic, 0);
	            FBarIII.DoFlicking(vPic, 0);
	        }

			if(vPrize == eJokerPrize.Elephant && GameMode == eJokerGameKind.FGMKind_General)
			{
				mMachine.SetStatusLight(3);
			}
       		
	        // During a bonus each win adds to Count, and BonusMoney mirrors the running total that
	        // BonusOver shows at the end.
	        if (IsBonus == true)
	        {
	            Count += vGetCoin;   //模式中一次得分數統合起來
	            BonusMoney = Count;
	        }
	        yield return new WaitForSeconds(2);   //兩秒後啟動自檢
		}
		float vWaitTime = 0;
		// If mSpuerGoGoEffect is false the wait jumps to 10, so the loop ends after one frame.
		// While SuperGoGoEffect holds the flag, the loop keeps yielding until the flag clears. By
		// now 2 seconds have passed, so a sequence started above has already set the flag.
		while(mSpuerGoGoEffect==true||vWaitTime<10)   //如果出現SUPERBONUS閃光 || 過了10秒
		{
		    
			vWaitTime += Time.deltaTime;
			if(mSpuerGoGoEffect == false)
			{
				vWaitTime = 10;
			}
	        yield return new WaitForEndOfFrame();  //偵測到SUPERBONUS出現閃光動畫後，一定要在這裡卡到撐過動畫期間（9秒鐘）
		}
		vWaitTime = 0;
        //如果在SpuerGoGoEffect不設定為false，joker平台會卡死
    }

    //中BONUS時運作動畫
    private IEnumerator SuperGoGoEffect(eJokerSound vSound)
    {
        // Holds mSpuerGoGoEffect true for 9 seconds, which keeps Flicking, and with it Balancing,
        // waiting. It then plays the bonus tune and sets IsShowEffect, so later bonus hits play
        // the tune directly.
        DoPlaySound(eJokerSound.SUPERGOGO);    //閃光聲
        mMachine.PlaySuperGoGo(true);
        mSpuerGoGoEffect = true;

		yield return new WaitForSeconds(9);
        mSpuerGoGoEffect = false;

        DoPlaySound(vSound); //聲音設定位子
        mMachine.PlaySuperGoGo(false);
        mMachine.IsShowEffect = true;
		GameInfo.CoroutineMgr.StartCoroutine(mMachine.SuperGoGoEffect(), (vIsCancel) => { }); //閃爍動畫
    }

    //滾輪變數設定
    public void CheckBarFlash(eJokerPrize vPrize, eJokerPic vCheckPic)
    {
        // Finds each reel's centre strip position by matching its angle to
        // Const_Joker.JOKERBARLIST, then reads the three visible pictures per reel. CheckPic uses
        // them to find the winning line, and that line's cell indices become per-reel rows in
        // FlashBar. Every reel's angle must match one strip entry, or its BarPic row stays null.
        int Up = 0;  //設定滾輪中上下位置
        int Low = 0;
        int Middle = 0;

        UnityEngine.Vector3 vBarRotation;
        vBarRotation = Vector3.zero;

        BarPic = new int[3][];//這裡設定XYZ滾輪位置 --> 設定含上下中的陣列變數先，然後再把該數值返回到對應的fbar，每間fbar都會有含上下中的陣列。
        eJokerPic[][] vPicViewList = new eJokerPic[3][];

		for (int i = 1 ; i < 4 ; i++) 
        {
				if (i == 1) 
                {
					vBarRotation = FBarI.transform.localEulerAngles;
				} 
                else if (i == 2) 
                {
					vBarRotation = FBarII.transform.localEulerAngles;
			   	} 
                else if (i == 3) 
                {
					vBarRotation = FBarIII.transform.localEulerAngles;
			   	}
		   for (int j = 1; j < Const_Joker.MAX_BARPIC + 1; j++) 
           {
		       // The cast to int truncates, so any distance below 1 counts as a match.
		       if ((int)UnityEngine.Vector3.Distance(vBarRotation, Const_Joker.JOKERBARLIST[i, j].Angle) == 0) 
               {
		           Middle = j;
	               // The strip wraps at 21. A centre of 1 has 21 above it, and a centre of 21 has
	               // 1 below it.
	               if (Middle == 1) 
                   {
						Up = 21;
	               } 
                   else
                   {
						Up = Middle - 1;
					}
			       if (Middle == 21) 
                   {
						Low = 1;
			       } 
                   else 
                   {
						Low = Middle + 1;
					}
			       BarPic[i - 1] = new int[3];
			       BarPic[i - 1][0] = Up;
			       BarPic[i - 1][1] = Middle;
			       BarPic[i - 1][2] = Low;
		       	}               
			}
		}
	
        for(int k = 0 ; k < 3 ; k++)
        {
			vPicViewList[k] = new eJokerPic[3];
			vPicViewList[k][0] = Const_Joker.JOKERBARLIST[k + 1, BarPic[k][0]].Kind;
			vPicViewList[k][1] = Const_Joker.JOKERBARLIST[k + 1, BarPic[k][1]].Kind; 
			vPicViewList[k][2] = Const_Joker.JOKERBARLIST[k + 1, BarPic[k][2]].Kind;
        }

		// A RED7 regular bonus looks for RED7, RED7, BAR on a line. Every other prize looks for
		// three mPic.
		if (vPrize== eJokerPrize.REGUBONUS && vCheckPic == eJokerPic.RED7)
        {
            mPrizeIndex = CheckPic(vPicViewList[0],vPicViewList[1],vPicViewList[2], true);//檢查四種得項，顯示獎代號
		}
        else
        {
			mPrizeIndex = CheckPic(vPicViewList[0], vPicViewList[1], vPicViewList[2], false);//檢查另外三種得項，顯示獎代號
		}

        // A result of 0 means no line matched, and it is only logged.
        if (mPrizeIndex == 0)
        {
			GameInfo.DebugMgr.AddMsg("PrizeIndex Error");
        }

		int One = Const_Joker.JOKERLINE[mPrizeIndex, 1];
		int Two = Const_Joker.JOKERLINE[mPrizeIndex, 2];
		int Three = Const_Joker.JOKERLINE[mPrizeIndex, 3];

		FlashBar = new int[3];
		FlashBar[0] = One;
		// Cells 4 to 6 and 7 to 9 are shifted down to rows 1 to 3. For example, a line with cells
		// 2, 5 and 8 gives FlashBar 2, 2, 2, which is the centre row of each reel.
		FlashBar[1] = Two - 3;
		FlashBar[2] = Three - 6;
    }
    public int CheckPic(eJokerPic[] vPic1, eJokerPic[] vPic2, eJokerPic[] vPic3, bool vRegJoker = false)
    {
        // Builds the same ten-slot layout as GetPrize, but from the pictures computed from the
        // reel angles. It returns the first matching line from 1 to 5, or 0 when no line matches.
        eJokerPic[] vPrizePic = new eJokerPic[10];
        vPrizePic[0] = eJokerPic.NONE;
        vPrizePic[1] = vPic1[0]; //第一排
        vPrizePic[2] = vPic1[1];
        vPrizePic[3] = vPic1[2];
        vPrizePic[4] = vPic2[0]; //第二排
        vPrizePic[5] = vPic2[1];
        vPrizePic[6] = vPic2[2];
        vPrizePic[7] = vPic3[0]; //第三排
        vPrizePic[8] = vPic3[1];
        vPrizePic[9] = vPic3[2];

        eJokerPic vPicView1 = eJokerPic.NONE;
        eJokerPic vPicView2 = eJokerPic.NONE;
        eJokerPic vPicView3 = eJokerPic.NONE;

        if (vRegJoker == true)
        {
            for (int i = 1; i < 6; i++)
            {
                vPicView1 = vPrizePic[Const_Joker.JOKERLINE[i, 1]];
                vPicView2 = vPrizePic[Const_Joker.JOKERLINE[i, 2]];
                vPicView3 = vPrizePic[Const_Joker.JOKERLINE[i, 3]];
                if (vPicView1 == mPic && vPicView2 == mPic && vPicView3 == eJokerPic.BAR)
                {
                   
					return i;
                }
            }
        }
        else
        {
            for (int i = 1; i < 6; i++)
            {
                vPicView1 = vPrizePic[Const_Joker.JOKERLINE[i, 1]];
                vPicView2 = vPrizePic[Const_Joker.JOKERLINE[i, 2]];
                vPicView3 = vPrizePic[Const_Joker.JOKERLINE[i, 3]];
                if (vPicView1 == mPic && vPicView2 == mPic && vPicView3 == mPic)
                {
                    
					return i;
                }
            }
        }
        return 0;
    }
    /* 接收更新遊戲資訊 */
    public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
    {
        // Reads total cycles, then the BB and RB counts, and shows them at once.
        int vTotalCycle = vMsg.ReadInt();
        ushort vBBCount = vMsg.ReadUShort();
        ushort vRBCount = vMsg.ReadUShort();
        TotalCycle = vTotalCycle;
        mBBNowCount = vBBCount;
        mRBNowCount = vRBCount; 
        UpdateBonusCount();
    }

    public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
    {
     
    }
	//測試撥號台正常
    public void FakerStatUp()
    {
        // In test mode the reels start with no server call. mDebugPrizeKind is drawn from 0 to 6,
        // because Random.Range excludes its maximum of 7.
        if (NowMode == eJokerGameKind.FGMKind_JaCinBonus || NowMode == eJokerGameKind.FGMKind_BigBonus)  //判定了 NowMode BONUS
        {
            StartCoroutine(mMachine.SetBetNum(1));  //撥號台轉設為1
        }
        else
        {
            StartCoroutine(mMachine.SetBetNum(3)); // 這邊會一只在判斷NOWMODE是一般玩法狀態，所以轉設為3
        }
        
        //啟動第一軸、第二軸、第三軸
        FBarI.DoStartUp();
        FBarII.DoStartUp();
        FBarIII.DoStartUp();

        mMachine.PlayBetAnimation();  //轉動加速
        mMachine.SetStart();
        mStatus = eJokerStatus.STARTUP;
        mDebugPrizeKind = UnityEngine.Random.Range(0, 7);  //這是設定STOPDOWN階段的Mode類型，也就是強迫一般遊戲轉設為小遊戲BIG或小遊戲RB。
        FakerStopDown();
    }

	//測試撥號台轉設
    public void FakerStopDown()
    {
        // Stands in for Rcv_Stopdown with a fixed rate of 50, and it takes the next mode from
        // mDebugMode. NowCoin and the light flags are not changed.
        mStatus = eJokerStatus.STARTUP;
        FakerDoOpenLottery(new rJokerPrizeData((byte)mDebugPrizeKind,0)); // 以獎勵數字來設定得獎圖型 --> BOUNS(大、小遊戲)、一般獎勵等翻譯為圖形函式。
        
        IsGetStopDowm = true;  //設計成聰座台確認後的拿回得獎的數值
		GameMode = (eJokerGameKind)mDebugMode;
        Debug.Log((byte)GameMode);
        mMachine.SetStatusLight(0);  //機台燈號恢復正常。
    }

    private void FakerDoOpenLottery(object vValue = null)
    {
        rJokerPrizeData vPrizeData = (rJokerPrizeData)vValue;
        mOpenData.Prize = (eJokerPrize)vPrizeData.PrizeKind;
        mOpenData.Pic = GetPic(vPrizeData.PrizeKind);	// prizeKINd = 啟用轉軸的大小 
		mOpenData.Rate = 50;
        mOpenData.Line = GetStopLine(vPrizeData.PrizeKind);//判定哪一條轉軸要待機，按照prGRAND的因子判定。 
        mOpenData.Order = GetStopOrder();
    }

    /// <summary>
    /// The next mode used by test spins, cast to eJokerGameKind. It is public, so it can be changed
    /// from outside the class.
    /// </summary>
    public byte mDebugMode = 1;
    public byte mDebugLind = 1;
}
