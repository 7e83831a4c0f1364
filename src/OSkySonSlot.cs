/*
 * Runs a three-reel slot machine as a Unity component built on OBaseSlot. It places itself, loads
 * the reel material, audio and effects, and attaches three OUISkySonBar reels and one
 * OUISkySonMachine that all point back to it. A round moves mStatus through NONE, BET, STARTUP,
 * STOPDOWN1 to STOPDOWN3, then BALANCE. DoButton advances one step per press, and the network
 * replies Rcv_Startup and Rcv_Stopdown start the reels and store the server's result in mOpenData.
 * DoBalance reads the stopped reels, recomputes the prize from a nine-cell grid and runs the
 * Balancing coroutine, which pays out, switches mNowMode to the server's mGameMode and resets for
 * the next bet. Bonus play is tracked by comparing mNowMode (the round just played) with mGameMode
 * (the mode the server announced).
 */
using UnityEngine;
using System.Collections;

using LanmeLor.Memory;

/// <summary>
/// Setters here usually store a field and then push the value to a label on TUI_SkySonSlot, so
/// reading a property may return a field the setter never writes (see BetCredit and GetCoin).
/// </summary>
public class OSkySonSlot : OBaseSlot
{
	private readonly byte mMaxBarCount = 3;

	/// <summary>
	/// Set true by Load_Audio once the auto-button effect has loaded; the two audio groups are
	/// started before it without being awaited.
	/// </summary>
	private bool mIsFinish;
	/// <summary>
	/// True once Rcv_Stopdown has stored the server result; CheckCanStopdown refuses to stop a reel
	/// until then, and it is cleared again whenever the reels start spinning.
	/// </summary>
	private bool mIsGetStopDowm;
	/// <summary>
	/// Gate for Send_SupplyStopdown so it fires at most once per startup; DoStartup clears it.
	/// </summary>
	private bool mIsSetStopDown;
	private bool mBonusLight;
	private bool mSPBonusLight;
	/// <summary>
	/// Raised by Rcv_Stopdown when the rate is 10 or 11; the next DoBet consumes it to start the
	/// bonus lights and music.
	/// </summary>
	private bool mStartBonus;
	/// <summary>
	/// True while bonus visuals are running; while it is set, Rcv_Startup does not count the round
	/// in Cycle. Cleared by DoReset (when not in bonus) and by BonusOver.
	/// </summary>
	private bool mBonusStage;

	/// <summary>
	/// Number of reels stopped in the current round; DoReset zeroes it.
	/// </summary>
	private byte mStopCount;
	/// <summary>
	/// Shown as the bet credit on each DoBet; DoChangeMode puts it back to 3 when a general round
	/// follows a mode change.
	/// </summary>
	private byte mBetMultiple = 3;
	private byte mBonusKind;
	/// <summary>
	/// MaxLine byte from the last Rcv_Stopdown; DoBet copies it to BBLastCount and shows the Count
	/// label when it is above zero.
	/// </summary>
	private byte mRcv_BonusCount;

	/// <summary>
	/// Displayed BB and RB counts. UpdateBonusCount copies the server values in mBBNowCount and
	/// mSBNowCount into these through the BB and SB setters.
	/// </summary>
	private ushort mBBCount;
	private ushort mSBCount;

	/// <summary>
	/// Balance from Rcv_Stopdown, held back until Balancing finishes the win flash so the coin
	/// label changes only after the animation.
	/// </summary>
	private int mNowCoin;
	private int mPrizeIndex;
	/// <summary>
	/// Per reel, the row 1 to 3 of the winning cell inside that reel, filled in by CheckBarFlash.
	/// </summary>
	private int[] FlashBar;	//記錄結果圖列
    /// <summary>
    /// Per reel, the strip indices of the three visible symbols in order above, at and below the
    /// matched angle; built by CheckBarFlash.
    /// </summary>
    private int[][] BarPic;
	private int mGetCoin;
	private int mBetCredit;
	private int mBBLastCount;
	/// <summary>
	/// Cycle value captured when a bonus line is flashed; DoRecord turns it into a label such as
	/// "BB(37)" and then zeroes it.
	/// </summary>
	private int mToBonusTime;
	/// <summary>
	/// Balance field from the last Rcv_Stopdown. DoRecord records nothing while it is 0 or below,
	/// and Flicking shows it through Count during bonus play.
	/// </summary>
	private int mTotalBonusMoney;
	/// <summary>
	/// Winnings summed over bonus rounds by Balancing; BonusOver counts it up on screen and then
	/// zeroes it.
	/// </summary>
	private int mBonusMoney;

	/// <summary>
	/// Lowered by Update every frame; DoButton ignores presses while it is above zero, and a
	/// startup sets it to 1 second.
	/// </summary>
	private float mBetDelayTime;

	private eSkySonStatus mStatus;
	/// <summary>
	/// Symbol being flashed. CheckPic compares the grid against this field instead of a parameter,
	/// so Flicking must set it before calling CheckBarFlash.
	/// </summary>
	private eSkySonPic mPic;
	/// <summary>
	/// Mode of the round being played; Balancing overwrites it with mGameMode at the end of each
	/// round.
	/// </summary>
	private eSkySonGameKind mNowMode = eSkySonGameKind.FGMKind_None;
    /// <summary>
    /// Mode the server sent in the last Rcv_Stopdown; GetIsBonus and CheckIsBonusOver read it as
    /// the upcoming mode.
    /// </summary>
    private eSkySonGameKind mGameMode = eSkySonGameKind.FGMKind_None;

	private OUISkySonBar mFBarI;
	private OUISkySonBar mFBarII;
	private OUISkySonBar mFBarIII;
	private OUISkySonMachine mMachine;


	/// <summary>
	/// Current round's result. Prize, Pic, Line, Order and Rate all read through it, and Init
	/// creates it, so those properties need Awake to have run.
	/// </summary>
	private rSkySonRand mOpenData;
	private rSkySonPrizeData mPrizeData;

	private TAudio mAud_BarBet;
	private TAudio mAud_BarStartUp;
	private TAudio mAud_BarStop;
	private TAudio mAud_Prize;
	private TAudio mAud_BonusMusic;
	private TAudio mAud_Punch;
	private TAudio mAud_InBonus;
	private TAudio mAud_ArtWord;

	private ushort mBBNowCount;
	private ushort mSBNowCount;

	private GameObject mMat_Bar;	

	private GameObject mAutoArt;	//光效

	private int mCount;	//計時器 通常用於Bonus
	/// <summary>
	/// Stored by SetCount2 and not read anywhere in this class.
	/// </summary>
	private int mCount2;

	/// <summary>
	/// Win history kept by DoRecord, capped at 1000 entries with the oldest dropped first.
	/// </summary>
	private System.Collections.Generic.List<rSlotPrizeRecord> mPrizeList = new System.Collections.Generic.List<rSlotPrizeRecord>();
	
	//Debug
	public int mDebugPrizeKind;
	public int mDebugLine;
	public byte mDebugShineKind;
	public byte mDebugMode1; 
    public byte mDebugNextMode;
	public byte mDebugPrize;
	private eSkySonGameKind mDebugMode = eSkySonGameKind.FGMKind_None;

	private bool vTest;
	public bool IsFinish {get {return mIsFinish;}}
	#region Get Set  
	public eSkySonStatus Status
	{
		get {return mStatus;}
		set {mStatus = value;}
	}

	public TUI_SkySonSlot UI
	{
		get {return GetUI();}
	}

	/// <summary>
	/// Assigning goes through SetSlotAutoStop, which also zeroes BonusTime, CycleTime and CoinTime.
	/// </summary>
	public TSkySonSlotAutoStop SlotAutoStopInfo
	{
		get {return GetSlotAutoStop();}
		set {SetSlotAutoStop(value);}
	}

	public OUISkySonBar FBarI
	{
		get {return mFBarI;}
	}

	public OUISkySonBar FBarII
	{
		get {return mFBarII;}
	}

	public OUISkySonBar FBarIII
	{
		get {return mFBarIII;}
	}
	public OUISkySonMachine Machine
	{
		get {return mMachine;}
	}

	public eSkySonGameKind NowMode
	{
		get {return mNowMode;}
		set {mNowMode =value;}
	}
	
	public eSkySonGameKind GameMode
	{
		get {return mGameMode;}
		set {mGameMode = value;}
	}


	/// <summary>
	/// Server-side prize of the current round; DoBalance may rewrite CENTERBELL to BELL before
	/// payout.
	/// </summary>
	public eSkySonPrize Prize
	{
		get {return mOpenData.Prize;}
	}

	public eSkySonPic Pic
	{
		get {return mOpenData.Pic;}
	}

	public int Line
	{
		get {return mOpenData.Line;}
	}

	public int Order
	{
		get {return mOpenData.Order;}
	}

	public int BetCredit
	{
		get {return mBetCredit;}
		// Writes only the Credit label; the getter returns mBetCredit, which this setter leaves
		// unchanged.
		set {SetBetCredit(value);}
	}

	public int NowCoin
	{
		get {return mNowCoin;}
		set {mNowCoin = value;}
	}

	public int PrizeIndex
	{
		get {return mPrizeIndex;}
		set {mPrizeIndex = value;}	
	}

	public int GetCoin
	{
		get {return mGetCoin;}
		// Writes only the Hit label; the getter returns mGetCoin, which this setter leaves
		// unchanged.
		set {SetGetCoin(value);}
	}

	public int Count
	{
		get {return mCount;}
		// Also shows or hides the TotalBonusMoney label depending on whether either mode is a
		// bonus kind.
		set {SetCount(value);}
	}

	public int Count2
	{
		get {return mCount2;}
		set {SetCount2(value);}
	}

	public int BBLastCount
	{
		get {return mBBLastCount;}
		set {SetBBLastCount(value);}
	}
	public int ToBonusTime
	{
		get {return mToBonusTime;}
		set {mToBonusTime = value;}
	}

	public byte StopCount
	{
		get {return mStopCount;}
	}
	
	public byte BetMultiple
	{
		get {return mBetMultiple;}
		set {mBetMultiple = value;}
	}
	
	public byte Rate
	{
		get {return mOpenData.Rate;}
	}

	public byte BonusKind
	{
		get {return mBonusKind;}
		set {mBonusKind = value;}
	}

	public ushort SB
	{
		get {return mSBCount;}
		set {SetSBCount(value);}
	}


	public ushort BB
	{
		get {return mBBCount;}
		set {SetBBCount(value);}
	}

	public bool IsGetStopDowm
	{
		get {return mIsGetStopDowm;}
		set {mIsGetStopDowm = value;}
	}

	public bool IsSetStopDown
	{
		get {return mIsSetStopDown;}
		set {mIsSetStopDown = value;}
	}




	#endregion

	#region LifeCycle
	/// <summary>
	/// Startup order matters: UI and audio sources must exist before Init, because Init starts
	/// Load_Audio, which assigns clips to these sources.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		//設位置，大小，旋轉
		this.transform.localPosition = new Vector3(101f,-202f,200f);
		this.transform.localEulerAngles = new Vector3(0f,-180f,0f);
		this.transform.localScale = new Vector3(55.8f,55.8f,55.8f);
		// The reels are created asynchronously after the material bundle loads, so FBarI to
		// FBarIII can still be null for a while after Awake; SetIsAuto null-checks them for that
		// reason.
		GameInfo.CoroutineMgr.StartCoroutine(this.SetSlotBar());

		// mUI is needed by every FindChild path below and by the coroutines Init starts.
		mUI = GameInfo.UIMgr.GetUI(eUI.SkySonSlot);

		mAud_BonusMusic = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SkySonSlot/InfoContainer/AudioContainer/BonusMusic"), eAudio.Music);
		mAud_BarBet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SkySonSlot/InfoContainer/AudioContainer/Bet"), eAudio.Sound);
		mAud_BarStartUp = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SkySonSlot/InfoContainer/AudioContainer/Start"), eAudio.Sound);
		mAud_BarStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SkySonSlot/InfoContainer/AudioContainer/Stop"), eAudio.Sound);
		mAud_Prize = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SkySonSlot/InfoContainer/AudioContainer/Prize"), eAudio.Sound);
		mAud_Punch = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SkySonSlot/InfoContainer/AudioContainer/Punch"),eAudio.Sound);
		mAud_InBonus = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SkySonSlot/InfoContainer/AudioContainer/InBonus"),eAudio.Music);
		mAud_ArtWord = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SkySonSlot/InfoContainer/AudioContainer/ArtWord"),eAudio.Sound);

		// Goes through the property so the auto-stop counters start at zero.
		SlotAutoStopInfo = new TSkySonSlotAutoStop();
		
		LoadPrizeRecord();
		
		Init();
	}
	
	protected override void Update()
	{
		base.Update();
		
		// Can go negative without harm, because DoButton only blocks while the value is above
		// zero.
		mBetDelayTime -= Time.deltaTime; 

	}

	private void UpdateBonusCount()
	{
		// The setters update both the stored counts and the BB and SB labels.
		BB = mBBNowCount;			//全局顯示BB次數
		SB = mSBNowCount;			//全局顯示RB次數
	}



#endregion
	
#region Load
	/// <summary>
	/// Loads every clip of one audio group from the game's audio bundle and matches each one to a
	/// source by object name. BONUS loops and the rest play once, and names that match no source
	/// are ignored.
	/// </summary>
	private System.Collections.IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();
		string vPath;
		string vAudio;
		vAudio = Const_Common.GetGameBundle(GetUI().GameType,eBundleKind.Audio);
		vPath = vAudio;
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));

		// A null object list skips assignment, so the source keeps no clip and Play does nothing
		// audible.
		if (vName == "Aud_Game" && vObject.Objs != null)
		{
			for (int i=0; i < vObject.Objs.Length; i++)
			{
				if(vObject.Objs[i].name == "Prize")
				{
					mAud_Prize.clip = vObject.Objs[i] as AudioClip;
					mAud_Prize.playOnAwake = false;
					mAud_Prize.loop = false;
				}
				if(vObject.Objs[i].name == "BONUS")
				{
					mAud_BonusMusic.clip = vObject.Objs[i] as AudioClip;
					mAud_BonusMusic.playOnAwake = false;
					mAud_BonusMusic.loop = true;
				}
				if(vObject.Objs[i].name == "Punch")
				{
					mAud_Punch.clip = vObject.Objs[i] as AudioClip;
					mAud_Punch.playOnAwake = false;
					mAud_Punch.loop = false;
				}
				if(vObject.Objs[i].name == "InBonus")
				{
					mAud_InBonus.clip = vObject.Objs[i] as AudioClip;
					mAud_InBonus.playOnAwake = false;
					mAud_InBonus.loop = false;
				}
				if(vObject.Objs[i].name == "PrizeGet")
				{
					mAud_ArtWord.clip = vObject.Objs[i] as AudioClip;
					mAud_ArtWord.playOnAwake = false;
					mAud_ArtWord.loop = false;
				}
			}
		}

		if (vName == "Aud_Button" && vObject.Objs != null)
		{
			for (int i=0; i < vObject.Objs.Length; i++)
			{
				if(vObject.Objs[i].name == "BET")
				{
					mAud_BarBet.clip = vObject.Objs[i] as AudioClip;
					mAud_BarBet.playOnAwake = false;
					mAud_BarBet.loop = false;
				}
				if(vObject.Objs[i].name == "START")
				{
					mAud_BarStartUp.clip = vObject.Objs[i] as AudioClip;
					mAud_BarStartUp.playOnAwake = false;
					mAud_BarStartUp.loop = false;
				}
				if(vObject.Objs[i].name == "STOP")
				{
					mAud_BarStop.clip = vObject.Objs[i] as AudioClip;
					mAud_BarStop.playOnAwake = false;
					mAud_BarStop.loop = false;
				}
			}
		}
    }
#endregion
	
#region SlotControl

	private void LoadPrizeRecord()
	{
	}
	
	private void SavePrizeRecord()
	{
	}
	/// <summary>
	/// Links the machine back to this slot, creates the result holder and starts loading audio.
	/// BaseBet 3 is the minimum coin that CheckCanBet requires and the amount Rcv_Startup adds to
	/// CoinIn.
	/// </summary>
	protected override void Init()
	{
		mMachine = ((GameObject) this.transform.gameObject).AddComponent<OUISkySonMachine>();
		mMachine.Slot = this;
		mOpenData = new rSkySonRand();
		StartCoroutine(Load_Audio());
		BaseBet = 3;
	}
	

	/// <summary>
	/// Waits for the shared reel material, then adds a reel component to each child Bar1 to Bar3.
	/// The BarIDs 1 to 3 match GetBar and the ids used by DoStopdown and SetBetLightOff.
	/// </summary>
	private System.Collections.IEnumerator SetSlotBar()
	{
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadMatBar());
		
		mFBarI = this.transform.Find("Bar1").gameObject.AddComponent<OUISkySonBar>();
		mFBarI.BarID = 1;
		mFBarI.Speed = Speed;
		mFBarI.Slot = this;
		mFBarI.TotalMat_Bar = mMat_Bar;

		mFBarII = this.transform.Find("Bar2").gameObject.AddComponent<OUISkySonBar>();
		mFBarII.BarID = 2;
		mFBarII.Speed = Speed;
		mFBarII.Slot = this;
		mFBarII.TotalMat_Bar = mMat_Bar;

		mFBarIII = this.transform.Find("Bar3").gameObject.AddComponent<OUISkySonBar>();
		mFBarIII.BarID = 3;
		mFBarIII.Speed = Speed;
		mFBarIII.Slot = this;
		mFBarIII.TotalMat_Bar = mMat_Bar;
	}

	/// <summary>
	/// Loads the reel material prefab from the language-specific folder under persistentDataPath
	/// and attaches it to the UI's common bone. If the load fails, mMat_Bar stays null and the
	/// reels receive null.
	/// </summary>
	private System.Collections.IEnumerator LoadMatBar()
	{
		TResObject vObject = new TResObject();
		string vPath = string.Empty;
		vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SkySonSlot/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_SkySonBar", vObject, false, true));
		mMat_Bar = vObject.Obj as GameObject;
		if(mMat_Bar != null)
		{
			mUI.AddToBone(mMat_Bar,"",eBone.Common);
		}
		// The object has already been taken from vObject, so disposing the wrapper does not lose
		// it.
		vObject.Dispose();
	}
	
	/// <summary>
	/// Maps a sound kind to its source; a value not listed plays nothing.
	/// </summary>
	private void PlayAudio(eSkySonSound vSound)
	{
		switch (vSound)
		{
			case eSkySonSound.Bet:
			{
				mAud_BarBet.Play();
				break;
			}
			case eSkySonSound.StartUp:
			{
				mAud_BarStartUp.Play();
				break;
			}
			case eSkySonSound.Stop:
			{
				mAud_BarStop.Play();
				break;
			}
			case eSkySonSound.PrizeSound:
			{
				mAud_Prize.Play();
				break;	
			}
			case eSkySonSound.Punch:
			{
				mAud_Punch.Play();
				break;
			}
			case eSkySonSound.BonusMusic:
			{
				mAud_BonusMusic.Play();
				break;
			}
			case eSkySonSound.InBonus:
			{
				mAud_InBonus.Play();
				break;
			}
			case eSkySonSound.ArtWord:
			{
				mAud_ArtWord.Play();
				break;
			}
		}
	}


	/// <summary>
	/// Empties the win history and frees every audio source registered in Awake.
	/// </summary>
	void OnDestroy()
	{
		
		
		mPrizeList.Clear();
		mPrizeList.TrimExcess();
		mPrizeList = null;
		

		mAud_BarBet.Free();
		mAud_BarStartUp.Free();
		mAud_BarStop.Free();
		mAud_BonusMusic.Free();
		mAud_Punch.Free();
		mAud_Prize.Free ();
		mAud_InBonus.Free();
		mAud_ArtWord.Free();
		
		mMat_Bar = null;
		mAutoArt = null;
	}

	/// <summary>
	/// Waits until the effect is loaded under vparent, then looks it up by path and hides it;
	/// SetIsAuto shows it again while auto play is on.
	/// </summary>
	private System.Collections.IEnumerator LoadAutoArt(string vparent, string veffectName)
	{
		yield return StartCoroutine(Load_AutoEffect(vparent, veffectName));
		mAutoArt = mUI.FindChild(vparent +"/" + veffectName);		
		mAutoArt.SetActive(false);
	}


	private System.Collections.IEnumerator Load_Audio()
	{
		// Both audio groups load in parallel and are not awaited, so mIsFinish can be true before
		// the clips arrive.
		StartCoroutine(LoadAllAudio("Aud_Button"));
		StartCoroutine(LoadAllAudio("Aud_Game"));
		// Turns the UI name into its panel root by replacing "UI" with "Panel", for example
		// "UI_SkySonSlot" becomes "Panel_SkySonSlot", the prefix used by the hard-coded paths in
		// Awake.
		yield return StartCoroutine(LoadAutoArt(mUI.UIName.Replace("UI", "Panel") + "/InfoContainer/SlotInfo/Button_Auto", "Effect_Auto"));
		mIsFinish = true;
	}

	/// <summary>
	/// Auto play needs the network in the eNet_Assess state, the auto flag on, and no pending quit.
	/// </summary>
	public override bool CheckCanAutoRun()
	{
		if (GameInfo.NetMgr.Status != eNet_Status.eNet_Assess) 
			return false;
		
		if (!IsAuto) 
			return false;
		
		if (IsReadyQuit)				//準備離開...不可自動
			return false;
		
		
		return true;
	}


	/// <summary>
	/// A bet is allowed only from status NONE, which DoReset restores after each round, and only
	/// with Coin at least BaseBet; for example Coin 2 with BaseBet 3 fails.
	/// </summary>
	public override bool CheckCanBet()
	{
		if (GameInfo.NetMgr.Status != eNet_Status.eNet_Assess) 
			return false;

		if (mStatus != eSkySonStatus.NONE) 
			return false;
		
		if (Coin < BaseBet)	
		{
			return false;
		}
			
		return true;
	}


	/// <summary>
	/// Also used by Rcv_Startup, so a startup reply arriving when status is not BET, or while any
	/// reel spins, is ignored.
	/// </summary>
	public override bool CheckCanStartup()
	{
		if (IsReadyQuit)				//準備離開...不可啟動遊戲
			return false;
		
		if (mStatus != eSkySonStatus.BET)
			return false;
		
		if (FBarI.IsStart)
			return false;
		
		if (FBarII.IsStart)
			return false;
		
		if (FBarIII.IsStart)
			return false;
		
		return true;
	}

	/// <summary>
	/// Needs the server result (IsGetStopDowm) and at least one reel still spinning.
	/// </summary>
	public override bool CheckCanStopdown()
	{
		if (IsReadyQuit)				//準備離開...不可啟動遊戲
			return false;
		
		if (!IsGetStopDowm)
			return false;

		if (FBarI.IsStart)
			return true;
		
		if (FBarII.IsStart)
			return true;
		
		if (FBarIII.IsStart)
			return true;
		
		return false;
	}

	/// <summary>
	/// Balancing needs all three stops done (STOPDOWN3) and every reel settled on its final
	/// position.
	/// </summary>
	public override bool CheckCanBalance()
	{
		if (GameInfo.NetMgr.Status != eNet_Status.eNet_Assess) 
			return false;

		if (mStatus != eSkySonStatus.STOPDOWN3) 
			return false;
		
		if (!FBarI.IsFix)
			return false;
		
		if (!FBarII.IsFix)
			return false;
		
		if (!FBarIII.IsFix)
			return false;
		
		
		return true;
	}

	public override bool CheckCanChangeCoin()
	{
		return true;
	}

	

	/// <summary>
	/// vValue1 must be a boxed eSkySonGameKind; null counts as FGMKind_None. Only BigBonus and
	/// RedBonus count as bonus.
	/// </summary>
	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		eSkySonGameKind vGameKind = eSkySonGameKind.FGMKind_None;
		if (vValue1 != null)
			vGameKind = (eSkySonGameKind) vValue1;

		if (vGameKind == eSkySonGameKind.FGMKind_BigBonus)
			return true;

		if (vGameKind == eSkySonGameKind.FGMKind_RedBonus)
			return true;
		
		return false;
	}

	/// <summary>
	/// True when the round just played was bonus but the next mode is not; for example NowMode
	/// BigBonus and GameMode General gives true. Balancing calls this before copying GameMode into
	/// NowMode.
	/// </summary>
	public override bool CheckIsBonusOver(object vValue = null)
	{
		bool vCurrIsBonus = CheckIsBonus(mNowMode);
		bool vNewIsBonus = CheckIsBonus(mGameMode);
		
		if (vCurrIsBonus && !vNewIsBonus)
			return true;

		return false;
	}
	#endregion 

	#region GetPrize

    private bool CheckJOKERLINE(eSkySonPic[] vPrizePic)
    {
		eSkySonPic vPicOutL = eSkySonPic.NONE;
		eSkySonPic vPicMIDL = eSkySonPic.NONE;
		eSkySonPic vPicDwnL = eSkySonPic.NONE;

		for (int i = 1; i < 6; i++)					//0為預設則0不印
		{
			vPicOutL = vPrizePic[Const_SkySon.SKYSONLINE[i,1]];
			vPicMIDL = vPrizePic[Const_SkySon.SKYSONLINE[i,2]];
			vPicDwnL = vPrizePic[Const_SkySon.SKYSONLINE[i,3]];
			 
			if (vPicOutL == eSkySonPic.SKYSON && vPicMIDL == eSkySonPic.SKYSON && vPicDwnL == eSkySonPic.SKYSON)
				return true;
		}	

        return false;
    }

	/// <summary>
	/// SKYSONLINE rows 1 to 5 each name three grid cells (1 to 9) forming a pay line; row 0 is
	/// skipped. Three RED7 on any line wins.
	/// </summary>
	private bool CheckBIGLINE(eSkySonPic[] vPrizePic)
	{
		eSkySonPic vPicOutL = eSkySonPic.NONE;
		eSkySonPic vPicMIDL = eSkySonPic.NONE;
		eSkySonPic vPicDwnL = eSkySonPic.NONE;
		
		for (int i = 1; i < 6 ; i++)	//0為預設則0不印
		{
			vPicOutL = vPrizePic[Const_SkySon.SKYSONLINE[i,1]];
			vPicMIDL = vPrizePic[Const_SkySon.SKYSONLINE[i,2]];
			vPicDwnL = vPrizePic[Const_SkySon.SKYSONLINE[i,3]];
			
			if (vPicOutL == eSkySonPic.RED7 && vPicMIDL == eSkySonPic.RED7 && vPicDwnL == eSkySonPic.RED7)
				return true;
		}	
		
		return false;
	}
	
	/// <summary>
	/// Order matters: the third cell of the line must be SKYSON and the first two RED7.
	/// </summary>
	private bool CheckRBLINE(eSkySonPic[] vPrizePic)
	{
		eSkySonPic vPicOutL = eSkySonPic.NONE;
		eSkySonPic vPicMIDL = eSkySonPic.NONE;
		eSkySonPic vPicDwnL = eSkySonPic.NONE;
		
		for (int i = 1; i < 6; i++)	//0為預設則0不印
		{
			vPicOutL = vPrizePic[Const_SkySon.SKYSONLINE[i,1]];
			vPicMIDL = vPrizePic[Const_SkySon.SKYSONLINE[i,2]];
			vPicDwnL = vPrizePic[Const_SkySon.SKYSONLINE[i,3]];		    
			if (vPicOutL == eSkySonPic.RED7 && vPicMIDL == eSkySonPic.RED7 && vPicDwnL == eSkySonPic.SKYSON)
	            return true;
		}	
		
		return false;
	}

	private bool CheckReplayLine(eSkySonPic[] vPrizePic)
	{
		eSkySonPic vPicOutL = eSkySonPic.NONE;
		eSkySonPic vPicMIDL = eSkySonPic.NONE;
		eSkySonPic vPicDwnL = eSkySonPic.NONE;

		for (int i = 1; i < 6; i++)	//0為預設則0不印
		{
			vPicOutL = vPrizePic[Const_SkySon.SKYSONLINE[i,1]];
			vPicMIDL = vPrizePic[Const_SkySon.SKYSONLINE[i,2]];
			vPicDwnL = vPrizePic[Const_SkySon.SKYSONLINE[i,3]];
			
			if (vPicOutL == eSkySonPic.REPLAY && vPicMIDL == eSkySonPic.REPLAY && vPicDwnL == eSkySonPic.REPLAY)
				return true;
		}	

		return false;
	}

	private bool CheckWaterMelonLine(eSkySonPic[] vPrizePic)
	{
		eSkySonPic vPicOutL = eSkySonPic.NONE;
		eSkySonPic vPicMIDL = eSkySonPic.NONE;
		eSkySonPic vPicDwnL = eSkySonPic.NONE;

		for (int i = 1; i < 6; i++)	//0為預設則0不印
		{
			vPicOutL = vPrizePic[Const_SkySon.SKYSONLINE[i,1]];
			vPicMIDL = vPrizePic[Const_SkySon.SKYSONLINE[i,2]];
			vPicDwnL = vPrizePic[Const_SkySon.SKYSONLINE[i,3]];
							   
			if (vPicOutL == eSkySonPic.WATERMELON && vPicMIDL == eSkySonPic.WATERMELON && vPicDwnL == eSkySonPic.WATERMELON)
				return true;
		}	

		return false;
	}

	private bool CheckBellLine(eSkySonPic[] vPrizePic)
	{
		eSkySonPic vPicOutL = eSkySonPic.NONE;
		eSkySonPic vPicMIDL = eSkySonPic.NONE;
		eSkySonPic vPicDwnL = eSkySonPic.NONE;

		for (int i = 1; i < 6; i++)	//0為預設則0不印
		{
			vPicOutL = vPrizePic[Const_SkySon.SKYSONLINE[i,1]];
			vPicMIDL = vPrizePic[Const_SkySon.SKYSONLINE[i,2]];
			vPicDwnL = vPrizePic[Const_SkySon.SKYSONLINE[i,3]];		    
			if (vPicOutL == eSkySonPic.BELL && vPicMIDL == eSkySonPic.BELL && vPicDwnL == eSkySonPic.BELL)
				return true;
		}	

		return false;
	}

	/// <summary>
	/// Cells 1 and 3 are reel one's Pic1 and Pic3; a cherry in either wins whatever the other reels
	/// show. Cell 2 is handled earlier by CheckCenterCherry.
	/// </summary>
	private bool CheckCherry(eSkySonPic[] vPrizePic)
	{
		eSkySonPic vPicOutR = vPrizePic[1] ;
		eSkySonPic vPicOutL = vPrizePic[3];
		
		if(vPicOutR == eSkySonPic.CHERRY)
		{
			return true;
		}

		if(vPicOutL == eSkySonPic.CHERRY)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// A fixed pattern rather than a line: reel one must read watermelon, replay, bell, reel two's
	/// Pic1 watermelon and reel three's Pic3 watermelon.
	/// </summary>
	private bool CheckConfirmYiLINE(eSkySonPic[] vPrizePic)
	{
                                                   
        if (vPrizePic[1] != eSkySonPic.WATERMELON ) 
            return false;
        
        if (vPrizePic[2] != eSkySonPic.REPLAY )
            return false;
                     
        if (vPrizePic[3] != eSkySonPic.BELL)  
            return false;
        
        if (vPrizePic[4] != eSkySonPic.WATERMELON)
            return false;
        
        if (vPrizePic[9] != eSkySonPic.WATERMELON)
            return false;

		return true;
	}

	/// <summary>
	/// Cells 3, 6 and 9 are the Pic3 of each reel, so all three reels must show a cherry in that
	/// position.
	/// </summary>
	private bool CheckConfirmCherryLINE(eSkySonPic[] vPrizePic)
	{
		if (vPrizePic[3] != eSkySonPic.CHERRY ) 
			return false;
		
		if (vPrizePic[6] != eSkySonPic.CHERRY )
			return false;
		
		if (vPrizePic[9] != eSkySonPic.CHERRY)  
			return false;

		return true;
	}

	private bool CheckCenterCherry(eSkySonPic[] vPrizePic)
	{
		eSkySonPic vPicOutR = vPrizePic[2] ;
		if (vPicOutR == eSkySonPic.CHERRY)
			return true;
		
		return false;
	}

	
		#region Auto
	/// <summary>
	/// Returns true as soon as any enabled limit is reached. Coin limit: stops when CoinTime is
	/// below the displayed coin, for example limit 500 with 600 coins. Cycle limit: limit 10 and
	/// counter 10 stops.
	/// </summary>
	public bool CheckStopAutoRun()
	{
		if (!IsAuto) 
			return false;
		
		if (mSlotAutoStop == null) 
			return false;

		if (mSlotAutoStop.Bonuslimit)					
		{
			if (mSlotAutoStop.BonusTime <= BonusTime) 
				return true;
		}
		
		if (mSlotAutoStop.Coinlimit)					
		{
			if (mSlotAutoStop.CoinTime < UI.Coin.Value) 
				return true;
		}
		
		if (mSlotAutoStop.Cyclelimit)					
		{
			if (mSlotAutoStop.CycleTime <= CycleTime) 
				return true;
		}
		
		if (mSlotAutoStop.Lottory)					
		{
			if (mSlotAutoStop.LottoryGet) 
				return true;
		}
		
		return false;
	}

		#endregion
	#endregion
	#region Get Set
	/// <summary>
	/// Judged on mGameMode, the upcoming mode, so the last round of a bonus already reads as
	/// non-bonus once the server announces a general round.
	/// </summary>
	protected override bool GetIsBonus()
	{
		if (mGameMode == eSkySonGameKind.FGMKind_BigBonus)
			return true;
		
		if (mGameMode == eSkySonGameKind.FGMKind_RedBonus)
			return true;

		return false;
	}

	/// <summary>
	/// Reels may not exist yet during loading, hence the null checks. The sprites and the auto
	/// effect follow the flag.
	/// </summary>
	protected override void SetIsAuto(bool vIsAuto)
	{
		base.SetIsAuto(vIsAuto);
		UIButton vButton = mUI.FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Button_Auto").GetComponent<UIButton>();
		if (FBarI != null)
			FBarI.SetAuto(vIsAuto);
		
		if (FBarII != null)
			FBarII.SetAuto(vIsAuto);

		if (FBarIII != null)
			FBarIII.SetAuto(vIsAuto);
		if (vIsAuto)
		{
			vButton.normalSprite = "auto_b02";
			vButton.hoverSprite = vButton.normalSprite;				//20117.6.2 因字串沒通用 修掉避免刷兩次BUG
			mAutoArt.SetActive(true);
		}
		else
		{
			vButton.normalSprite = "auto_b01";
			vButton.hoverSprite = "autoHover_b01";
			mAutoArt.SetActive(false);
		}
	}

	
	/// <summary>
	/// Each of these overrides calls the base setter and then writes the matching label only when
	/// it exists.
	/// </summary>
	protected override void SetRegID(ushort vRegID)
	{
		base.SetRegID(vRegID);
		if (UI.RegID != null)
			UI.RegID.Value = (int) vRegID;
	}
	
	protected override void SetTableID(ushort vTableID)
	{
		base.SetTableID(vTableID);
		if (UI.TableID != null)
			UI.TableID.Value = (int) vTableID;
	}
	
	/// <summary>
	/// Left empty, so the base SetLuckHp is not called for this slot; SetMoney and SetBonusCount
	/// below are the same.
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
		if (UI.Coin != null)
			UI.Coin.Value = vCoin;
	}
	
	protected override void SetCycle(int vCycle)
	{
		base.SetCycle(vCycle);	
		if (UI.Cycle != null)
			UI.Cycle.Value = vCycle;
	}
	
	protected override void SetTotalCycle(int vTotalCycle)
	{
		base.SetTotalCycle(vTotalCycle);		
		if (UI.TotalCycle != null)
			UI.TotalCycle.Value = vTotalCycle;
	}
	
	protected override void SetBonusCount(int vBonusCount)
	{
	}
	
	protected override void SetBonusMoney(int vBonusMoney)
	{
		base.SetBonusMoney(vBonusMoney);
	}
	
	private void SetBetCredit(int vCredit)
	{
		if (UI.Credit != null)
			UI.Credit.Value = vCredit;
	}
	
	private void SetBBCount(ushort vCount)
	{
		mBBCount = vCount;
		if (UI.BB != null)
			UI.BB.Value = vCount;
	}

	private void SetSBCount(ushort vCount)
	{
		mSBCount = vCount;
		if (UI.SB != null)
			UI.SB.Value = vCount;
	}

	private void SetGetCoin(int vCoin)
	{
		if (UI.Hit != null)
			UI.Hit.Value = vCoin;
	}

	/// <summary>
	/// Shows TotalBonusMoney while either mode is a bonus kind, and hides it otherwise. The
	/// activeSelf checks avoid redundant SetActive calls.
	/// </summary>
	private void SetCount(int vCount)
	{
		if (CheckShowLastCount()) 
		{
			if (!UI.TotalBonusMoney.gameObject.activeSelf)
				UI.TotalBonusMoney.gameObject.SetActive(true);
		}
		else 
		{
			if (UI.TotalBonusMoney.gameObject.activeSelf)
				UI.TotalBonusMoney.gameObject.SetActive(false);
		}
		
		mCount = vCount;
		if(UI.TotalBonusMoney != null)
			UI.TotalBonusMoney.Value = vCount;
	}
	
	/// <summary>
	/// Looks at both modes so the counter stays visible through the round that ends a bonus.
	/// </summary>
	private bool CheckShowLastCount()
	{
		if (mNowMode == eSkySonGameKind.FGMKind_BigBonus)
			return true;
		
		if (mNowMode == eSkySonGameKind.FGMKind_RedBonus)
			return true;
		
		if (mGameMode == eSkySonGameKind.FGMKind_BigBonus)
			return true;
		
		if (mGameMode == eSkySonGameKind.FGMKind_RedBonus)
			return true;
		
		return false;
	}
	
	private void SetBBLastCount(int vCount)
	{
		mBBLastCount = vCount;
		
		if(UI.Count != null)
			UI.Count.Value = vCount;
	}

	private void SetCount2(int vCount)
	{
		mCount2 = vCount;
	}
	#endregion 

	//初始進入房間或斷線重連房間 會回應的遊戲狀態

	#region AboutStartGame
	public override void DoInto(object vValue = null)
	{
		// vValue must be a ByteArrayBuffer. Fields are read in fixed order: skipped byte, mode
		// byte, skipped byte, TotalCycle, Cycle, skipped int, BB and RB counts, skipped ushort,
		// then an optional byte. The order must match the sender exactly.
		ByteArrayBuffer vBuffer = (ByteArrayBuffer) vValue;
		
		vBuffer.ReadByte();	//NowKind
			
		
		NowMode = (eSkySonGameKind) vBuffer.ReadByte();
		/* 這是記錄上一回合遊戲種類-倒數其實用BB 和RB能取代 這是為了防止資料有誤差而設計*/
		vBuffer.ReadByte();

		TotalCycle = vBuffer.ReadInt();		
		Cycle = vBuffer.ReadInt();		

		/* 前兩局記錄 目前用不到*/
		vBuffer.ReadInt();					

		mBBNowCount = vBuffer.ReadUShort();	//記錄BB剩餘次數
		mSBNowCount = vBuffer.ReadUShort();	//記錄RB剩餘次數
		
		Debug.Log("DoInto-NowMode  " + NowMode.ToString());
		vBuffer.ReadUShort();				//上次BB次數(通常是75?)
		byte Last_SB = 0;
		
		if (NowMode == (eSkySonGameKind)0x03 )//Bonus時才送出的 RB剩餘局次數 및 BB剩餘局次數 (剩餘局次數x지급금액)量			
		{
			// Only modes 3 and 2 carry the extra byte. For mode 3 it rebuilds Count as remaining
			// rounds times the per-round payout.
			Last_SB = vBuffer.ReadByte();
			Count = (Const_Joker.MAX_BBCONUT - Last_SB) * Const_Joker.BONUSGETMONEY;	//進入Bonuse動畫的次數
			Count2 = Const_Joker.COUUT_H;	//倒數次數
		}
		else if (NowMode == (eSkySonGameKind)0x02)
		{
			Last_SB = vBuffer.ReadByte();
		}
		
		// Restores bonus music and lights when entering or reconnecting in the middle of a bonus.
		if (NowMode == eSkySonGameKind.FGMKind_BigBonus || NowMode == eSkySonGameKind.FGMKind_RedBonus) 
		{
			PlayAudio(eSkySonSound.BonusMusic);
			mMachine.StartBonusLight();
			mBonusStage = true;
		}
		
		// NowMode equals the argument here, so in the bonus cases the NowMode None branch is
		// skipped and only BonusKind is set.
		DoChangeMode(NowMode);
		
		// The coin starts at 0 until Rcv_ChangeCoin with flag 0 supplies the real amount.
		Coin = 0;
		UpdateBonusCount();
	}
	
	/// <summary>
	/// Returns the round to status NONE so CheckCanBet passes again, and clears the stored result.
	/// Bonus lights stay on while mGameMode is still a bonus kind.
	/// </summary>
	public override void DoReset()
	{
		mStopCount = 0;

		BetCredit = 0;
		GetCoin = 0;
		mStatus = eSkySonStatus.NONE;		//0
		mOpenData.Line = 0;
		mOpenData.Order = 0;
		mOpenData.Pic = eSkySonPic.NONE;
		mOpenData.Prize = eSkySonPrize.NONE;
		mOpenData.Rate = 0;

		mMachine.Reset();

		if (!CheckIsBonus(mGameMode))								//如果不是RB BB 模式
			mMachine.SetSideEffect(false);

		if(!CheckIsBonus(mGameMode) && mMachine.BonusLight)		//不是BBRB 但又是bonus閃爍
		{
			mMachine.StopBonusLight();
			mBonusStage = false;
		}
	}
	
	/// <summary>
	/// vValue must be an rSkySonPrizeData. Pic is derived from the prize kind, and Line is chosen
	/// at random by GetStopLine for the reels to land on.
	/// </summary>
	public override void DoOpenLottery(object vValue = null)
	{
		rSkySonPrizeData vData = (rSkySonPrizeData) vValue;
		
		mOpenData.Prize = (eSkySonPrize) vData.PrizeKind;
		mOpenData.Pic = GetPic(vData.PrizeKind);
		mOpenData.Rate = (byte) vData.PrizeRate;
		mOpenData.Line = GetStopLine(vData.PrizeKind);
		mOpenData.Order = GetStopOrder();					//20117.6.2 先用舊方法--用此方法運算最後轉輪的子圖
	}

	/// <summary>
	/// Kind 1 counts a bonus entry toward the bonus limit; any other kind counts one spin toward
	/// the cycle limit.
	/// </summary>
	public void DoAutoStopInfo(byte vKind = 0)
	{
		if (mSlotAutoStop == null)
			return;
		
		//0(background)||1(BB animation)
		if (vKind == 1)				
		{
			if (mSlotAutoStop.Bonuslimit)	
				BonusTime++;
			return;
		}
		
		if (mSlotAutoStop.Cyclelimit)						//bonuse結算(回0)
			CycleTime++;
	}

	
	private int GetRandomNum(int vMaxNum, int vMinNum)
	{
		return Random.Range(vMaxNum, vMinNum);					//隨機抽球
	}

	public eSkySonPic GetPic(byte vPrize)
	{
		return GetPic((eSkySonPrize)vPrize);
	}
	
	/// <summary>
	/// Both bonus prizes show RED7, CONFIRMYI maps to EXCEPTIOM, and any kind not listed, ZERO
	/// included, returns UNLIMIT.
	/// </summary>
	public eSkySonPic GetPic(eSkySonPrize vPrize)
	{
		switch (vPrize)
		{
		case eSkySonPrize.NONE:   return eSkySonPic.NONE;
		case eSkySonPrize.REPLAY: return eSkySonPic.REPLAY;	//末尾開REplay
		case eSkySonPrize.BELL:   return eSkySonPic.BELL;	//BELL
		case eSkySonPrize.CHERRY: return eSkySonPic.CHERRY;
		case eSkySonPrize.WATERMOLEN:  return eSkySonPic.WATERMELON;
		case eSkySonPrize.BIGBONUS:     return eSkySonPic.RED7;
		case eSkySonPrize.REGUBONUS:     return eSkySonPic.RED7;
		case eSkySonPrize.CENTERBELL:  return eSkySonPic.BELL;	//替換動畫
		case eSkySonPrize.CENTERCHERRY: return eSkySonPic.CHERRY;	//替換動畫
		case eSkySonPrize.CONFIRMCHERRY:  return eSkySonPic.CHERRY;	//替換動畫
		case eSkySonPrize.CONFIRMYI:  return eSkySonPic.EXCEPTIOM;	//不替換動畫
		}
		
		return eSkySonPic.UNLIMIT;
	}
	//速度/行列的圖示/子圖名稱?/
	private int GetStopOrder()
	{
		// Random.Range with ints excludes the upper bound, so a bonus round picks 0 to 5, and any
		// other round uses 0.
		if (IsBonus)			
			return Random.Range(0,6);
		
		return 0;
	}
		
	//決定哪一個Bar停止
	private byte GetStopLine(byte vPrize)
	{
		return GetStopLine((eSkySonPrize)vPrize);
	}
	
	private byte GetStopLine(eSkySonPrize vPrize)
	{
		int iLine = 0;
		
		switch (vPrize)
		{
		default:											//有中的圖才做解碼
			if (vPrize == eSkySonPrize.ZERO)
				break;
			
			iLine = Random.Range(0,5)+1;			// 1 ~ 5

			if (vPrize == eSkySonPrize.CHERRY)
			{
				int[] vTrunc = {4,5};
				iLine = vTrunc[Random.Range(0,2)];
			}

			if (vPrize == eSkySonPrize.CENTERCHERRY)
			{
				iLine = 2;
			}
            break;      
		case eSkySonPrize.UNLIMIT:
        case  eSkySonPrize.NONE:
            break;
		}
		
		return (byte)iLine;
	}
	#endregion 

#region AboutRecord
	//結算 紀錄座標 紀錄遊戲局號
	public override void DoRecord(object vValue = null)
	{
		// vValue must be a boxed int; it becomes the money column.
		int vGet = (int)vValue;
		
		// With no bonus money, nothing is recorded and mToBonusTime and Cycle keep their values.
		if( mTotalBonusMoney <=0)
			return;
		
		string vDate = "";
		string vRegTable = "";
		string vBonus = "";
		string vMoney = "";

		// Server time formatted as two-digit month/day hour:minute.
		vDate = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");  
		vMoney = vGet.ToString();
		
		// Zero-padded, for example RegID 5 and TableID 12 give "05-012".
		vRegTable = RegID.ToString("00") + "-" + TableID.ToString("000");

		// With a captured cycle count, BonusKind 1 gives "BB(n)" and any other kind gives "RB(n)".
		// Without a count, kinds 1 and 2 give bare labels and anything else a fixed text.
		if (mToBonusTime > 0)
		{
			if (BonusKind == 1)
			{
				vBonus = string.Format("BB({0})", mToBonusTime.ToString());
			}
			else
			{
				vBonus = string.Format("RB({0})", mToBonusTime.ToString());
			}
		}
		else
		{
			if (BonusKind == 1)
			{
				vBonus = "BB";
			}
			else if (BonusKind == 2)
			{
				vBonus = "RB";
			}
			else
			{
				vBonus = "斷線";
			}
		}

		// At 1000 entries, every record shifts down one slot and the new one goes last, so the
		// oldest is dropped and the count stays at 1000.
		if (mPrizeList.Count >= 1000)
		{
			for (int i=0 ; i<mPrizeList.Count ; i++) {
				if(i != mPrizeList.Count - 1) {
					mPrizeList[i] = mPrizeList[i+1];
				}
				else {
					mPrizeList[i] = new rSlotPrizeRecord(vDate, vRegTable, vBonus, vMoney);
				}
			}
		}
		else {
			mPrizeList.Add(new rSlotPrizeRecord(vDate, vRegTable, vBonus, vMoney));
		}
		
		SavePrizeRecord();
		

		mToBonusTime = 0;
		Cycle = 0;
	}
#endregion

	#region AboutStartGameDoMethod
	/// <summary>
	/// The coin and auto-limit checks are skipped when the displayed RegID is 99. Otherwise an
	/// ordinary bet sets status BET, shows the credit and starts the machine's bet countdown.
	/// </summary>
	public override void DoBet(object vValue = null)
	{
		//測試 斷線結算 防止 moner 記錄為0的bug
		if(UI.RegID.Value!=99)
		{
			//一般판단--存款確認
			if (!CheckCanBet())
			{
				//判斷持有量不夠=-->變自動後 stop
				if (Coin<BaseBet)
				{
					// Running out of coin turns auto play off before giving up on the bet.
					IsAuto = false;
					DoRate();
				}
				return;
			}
			
			// A reached auto limit opens the auto-stop dialog instead of betting.
			if (CheckStopAutoRun())
			{
				GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(122));
				return;
			}
		}
		mStatus = eSkySonStatus.BET;
		
		PlayAudio(eSkySonSound.Bet);
		BetCredit = mBetMultiple;
		Debug.Log((byte)NowMode);
		
		
		// Bonus lights and music start on the first bet after Rcv_Stopdown flagged a bonus entry.
		if (mStartBonus) //20117.6.8 TEST FIX BONUS BET tO FALSE:mStartBonus
		{
			mMachine.StartBonusLight();
			
			mStartBonus = false;
			PlayAudio(eSkySonSound.BonusMusic);
		}
		
		if (mRcv_BonusCount > 0)
		{
			//20117.6.8 關閉自動轉軸小球倒數--結束bonus時 BonusLeft欄位要開啟-->不然bonus會變這個次數-1
			UI.Count.gameObject.SetActive(true);
		}
		
		BBLastCount = mRcv_BonusCount;
		
				
		StartCoroutine(mMachine.SetBetNum(3));			//上方燈倒數
	}
	
	/// <summary>
	/// Status stays BET here; it changes only when Rcv_Startup arrives and starts the reels.
	/// </summary>
	public override void DoStartup()
	{
		if (!CheckCanStartup())
			return;

		// Re-arms Send_SupplyStopdown for this round.
		IsSetStopDown = false;
		
		if(UI.RegID.Value != 99)		//如果玩過了 然後測試
			Send_Startup(); 
	}
	
	public override void DoStopdown(object vValue = null)
	{
		// vValue must be an rSkySonStopdown.
		rSkySonStopdown vBar = (rSkySonStopdown) vValue;
		if (!CheckCanStopdown())
			return;

		// BarID 0 means stop the first reel still spinning, checked from left to right.
		if (vBar.BarID == 0)
		{
			if (mFBarI.IsStart) vBar.BarID = 1;
			else if (mFBarII.IsStart) vBar.BarID = 2;
			else if (mFBarIII.IsStart) vBar.BarID = 3;
		}

		OUISkySonBar vStop = GetBar(vBar.BarID);

		if (vStop != null && vStop.IsStart)
		{
			// Depends on STARTUP, STOPDOWN1, STOPDOWN2 and STOPDOWN3 being consecutive enum
			// values: STARTUP+1 is STOPDOWN1, and the third stop reaches STOPDOWN3, which
			// CheckCanBalance requires.
			mStatus = (eSkySonStatus)((int) mStatus +1) ;			//BET > START > STOP1 > STOP1 > STOP3
			mStopCount++;
			// A CENTERBELL result advances the machine's shine index and plays the punch sound
			// instead of the normal stop sound.
			if(mOpenData.Prize == eSkySonPrize.CENTERBELL)
			{
				mMachine.StartShineIndex++;
				PlayAudio(eSkySonSound.Punch);
			}
			else
				PlayAudio(eSkySonSound.Stop);									//蓄力音效
			vStop.DoStopDown(vBar.Pic, vBar.Line);
			

			mMachine.SetBetLightOff(vBar.BarID);
		}
	}
	
	/// <summary>
	/// Runs once the third reel has settled. The prize is recomputed locally from the reel
	/// pictures, and that local prize is what gets flashed.
	/// </summary>
	public override void DoBalance()
	{
		if (!CheckCanBalance())
			return;

		// Moving to BALANCE makes any repeat call fail CheckCanBalance.
		mStatus = eSkySonStatus.BALANCE;

		rSkySonBarPic vBar1;
		vBar1 = new rSkySonBarPic();
		rSkySonBarPic vBar2;
		vBar2 = new rSkySonBarPic();
		rSkySonBarPic vBar3;
		vBar3 = new rSkySonBarPic();
		
		vBar1 = FBarI.GetBarPic();
		vBar2 = FBarII.GetBarPic();
		vBar3 = FBarIII.GetBarPic();

		eSkySonPrize vPrize = GetPrize(vBar1, vBar2, vBar3);
		Debug.Log("Balance-Prize " + vPrize );		
		Debug.Log("Balance-OpenData" + mOpenData.Prize );		
			
		// The server sends CENTERBELL for a bell shown in a special way, so it is compared with
		// the local result as a plain BELL.
		if (Prize == eSkySonPrize.CENTERBELL) mOpenData.Prize = eSkySonPrize.BELL;
		if (vPrize != Prize)
		{
			if (mOpenData.Prize != eSkySonPrize.NONE || Prize != eSkySonPrize.ZERO)
			GameInfo.DebugMsg(string.Format("mPrize {0} mLine {1} vPrize {2}", Prize, Line , vPrize));
		}
		
		GameInfo.DebugMsg("Get Prize " + vPrize);

		// The rate byte from the server is the coin amount shown and added to CoinOut.
		GameInfo.CoroutineMgr.StartCoroutine(Balancing(mOpenData.Rate, vPrize, mGameMode));
	}
	
	public override void DoAutoRun()
	{
		if (!CheckCanAutoRun())
			return;
		
		DoButton();
	}

	/// <summary>
	/// Entering a bonus updates the counters and counts a bonus for auto-stop only when the
	/// previous mode was FGMKind_None, not FGMKind_General. A general round after a mode change
	/// clears Count and restores the multiple.
	/// </summary>
	private void DoChangeMode(eSkySonGameKind vMode)
	{
		switch (vMode)
		{
			case eSkySonGameKind.FGMKind_BigBonus:
			{
				if (NowMode == eSkySonGameKind.FGMKind_None)
				{
					UpdateBonusCount();				//全局右下顯示目前BB值
					DoAutoStopInfo(1);

				}
						
				BonusKind = 1;
				break;
			}
			case eSkySonGameKind.FGMKind_RedBonus:
			{
				if (NowMode == eSkySonGameKind.FGMKind_None)
				{
					UpdateBonusCount();
					DoAutoStopInfo(1);
				}
				BonusKind = 2;
				break;
			}
			case eSkySonGameKind.FGMKind_General:
			{
				if (NowMode != GameMode)
				{
					Count = 0;
					BetMultiple = 3;
				}
				break;
			}
		}
	}

	public void DoButton(int vBarID = (int) 0)
	{
		// DateTime ticks are 100 ns, so 5,000,000 ticks enforce at least 0.5 s between accepted
		// presses.
		long vNextPush = StartTick + 5000000L;
		long vNow = System.DateTime.Now.Ticks;
		if (vNextPush > vNow)
		{
			return;
		}

		
		if (mBetDelayTime > 0f)			//20117.6.2小球放開後的倒數時間---限制重按按鈕的情況(Delay = 1 下一次DoButton必須等1秒)
			return;		
		
		// Each press performs exactly one step for the current status; BALANCE and other states do
		// nothing here.
		switch (mStatus)
		{
			case eSkySonStatus.NONE:							//起始狀態
			{
				DoBet();									//開局
				break;
			}
			case eSkySonStatus.BET:								//已下注
			{
				DoStartup();								//啟動遊戲
				// Blocks the next press for 1 second through Update's countdown.
				mBetDelayTime = 1f;							//開局後等一秒才能繼續一下個DoButton
				break;
			}
			//1,2,3旋轉器
			case eSkySonStatus.STARTUP:							//啟動
			{
				//這是自動走法用的 20117.6.8
				if (IsAuto)
				{
					// For CENTERBELL in auto play, the machine picks which reel belongs to stop
					// step 1, and later 2 and 3.
					if(mOpenData.Prize == eSkySonPrize.CENTERBELL)
					{
						vBarID = mMachine.FindBottomNumber(1);
					}
				}
				
				if (!CheckCanStop(vBarID, 1))
					return;
				
				DoStopdown(new rSkySonStopdown(vBarID, Pic, Line));
				break;
			}
			case eSkySonStatus.STOPDOWN1:						//已經停了1輪
			{
				//這是自動走法用的 20117.6.8
				if (IsAuto)
				{
					if(mOpenData.Prize == eSkySonPrize.CENTERBELL)
					{
						vBarID = mMachine.FindBottomNumber(2);
					}
				}
				if (!CheckCanStop(vBarID, 2))
					return;
				
				DoStopdown(new rSkySonStopdown(vBarID, Pic, Line));
				break;
			}
			case eSkySonStatus.STOPDOWN2:							//已經停了2輪
			{
				//這是自動走法用的 20117.6.8
				if (IsAuto && mOpenData.Prize == eSkySonPrize.CENTERBELL)
				{
					vBarID = mMachine.FindBottomNumber(3);
				}
				
				if (!CheckCanStop(vBarID, 3))
					return;
				
				DoStopdown(new rSkySonStopdown(vBarID, Pic, Line));
				break;
			}
		}

		// Reached only when the switch completes; the early returns inside the stop cases leave
		// the last press time unchanged.
		StartTick = vNow;
	}

	/// <summary>
	/// For a CENTERBELL result a reel may stop only if the machine's bottom number for it equals
	/// the stop step; for example the second stop needs 2. Other prizes allow any reel.
	/// </summary>
	private bool CheckCanStop(int vBarID, int vCount)
	{
		if (mOpenData.Prize != eSkySonPrize.CENTERBELL)
			return true;
		
		if (mMachine.GetBottomNum(vBarID) != vCount)
			return false;
		
		return true;
	}
	#endregion 

	/// <summary>
	/// Runs on the shared coroutine manager and does not wait; the effect removes itself after
	/// vTime seconds.
	/// </summary>
	public void DoEffect(string vName , float vTime)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName , vTime));
	}

	private System.Collections.IEnumerator Load_Effect(string vName , float vTime)
	{
		TResObject vObj = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SkySonSlot/UIs/Effects/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, false, true));
		GameObject obj;
		obj = vObj.Obj as GameObject;
		if (obj != null)
		{
			Vector3 vV3 = obj.transform.localPosition;
			Vector3 vV1 = obj.transform.localEulerAngles;
			Vector3 vV2 = obj.transform.localScale;
			// Assigning transform.parent keeps the world pose, so the prefab's local position,
			// rotation and scale are saved first and then re-applied under the UI shell.
			obj.transform.parent = mUI.Shell.Transform;
			obj.transform.localPosition = vV3;
			obj.transform.localEulerAngles = vV1;
			obj.transform.localScale = vV2;
			obj.GetComponent<Renderer>().sortingOrder = 1;
			// Destroyed after vTime seconds; the renderer on the root object is moved to sorting
			// order 1.
			Object.Destroy(obj,vTime);
		}
		vObj.Dispose();
	}

	#region Send
	/// <summary>
	/// Each Send method does nothing while not logged in, and all of them use the same first
	/// message code 0x24.
	/// </summary>
	protected override void Send_Quit()
	{
		if (!GameInfo.RoleMgr.IsLogin)
			return;

		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(0x24, 0x04, vMsg);
	}
	
	protected override void Send_Keep()
	{
		if (!GameInfo.RoleMgr.IsLogin)
			return;

		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(0x24, 0x09, vMsg);
	}

	protected override void Send_Info()
	{
		if (!GameInfo.RoleMgr.IsLogin)
			return;

		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(122, Button_SlotDataInfo_Close));
	}
	
	protected override void Send_ChangeCoin(int vLimitMoney)
	{
		if (!GameInfo.RoleMgr.IsLogin)
			return;

		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		
		// The only payload is the limit amount.
		vMsg.WriteInt(vLimitMoney);
		GameInfo.NetMgr.SendMessage(0x24, 0x07, vMsg);
	}

	protected override void Send_Startup()																				//< 啟動
	{
		if (!GameInfo.RoleMgr.IsLogin)
			return;
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(0x24, 0x05, vMsg);
	}
	
	protected override void Send_Stopdown(object vValue = null)												//< 결과 요구
	{
		if (!GameInfo.RoleMgr.IsLogin)
			return;
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(0x24,0x06,vMsg);
	}
	#endregion

	#region HotKeyControl

	/// <summary>
	/// Starts all reels locally and requests the result without the startup checks, at most once
	/// until DoStartup clears IsSetStopDown.
	/// </summary>
	public override void Send_SupplyStopdown()
	{
		if (IsSetStopDown)
			return;

		IsGetStopDowm = false;
		FBarI.DoStartUp();
		FBarII.DoStartUp();
		FBarIII.DoStartUp();
		DoAutoStopInfo(0);

		Send_Stopdown();

		IsSetStopDown = true;

	}
	#endregion
	#region Rcv

	//啟動紀錄
	public override void Rcv_Startup(ByteArrayBuffer vMsg)
	{
		// Reads the coin, then the lamp kind. The lamp animation is set before CheckCanStartup, so
		// it still plays when the rest of the reply is ignored.
		int vCoin = vMsg.ReadInt();
		byte Kind = vMsg.ReadByte();
		mDebugShineKind = Kind;
		GameInfo.DebugMsg("閃燈的kind"+Kind.ToString());
		mMachine.SetLedAni( Kind );
		
		if (!CheckCanStartup())
			return;

		//本地端不知道啥時候會停 等待伺服器回傳則開始
		
		IsGetStopDowm = false;
		// IsGetStopDowm is cleared first, so no reel can be stopped before Rcv_Stopdown arrives.
		FBarI.DoStartUp();
		FBarII.DoStartUp();
		FBarIII.DoStartUp();
		mMachine.PlayBetAnimation();
		mMachine.SetStart();
		PlayAudio(eSkySonSound.StartUp);									//蓄力音效
		
		// Cycle counts only normal rounds, while TotalCycle counts every round.
		if (!IsBonus && !mBonusStage)
			Cycle++;													//Bonus不計回合
		TotalCycle++;													//Bonus 累積[記載的BB >- 過往遊玩BB總數]

		// The server balance already includes the bet; CoinIn adds BaseBet for statistics.
		Coin = vCoin;													//-下注/增加Hit紀錄/統計流水量
		CoinIn += BaseBet;

		DoAutoStopInfo(0);
		// The result is requested right away, while the reels keep spinning until the player stops
		// them.
		Send_Stopdown();												//發出旋轉大請求
	}
	//停止紀錄
	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{
		// Field order: coin, mode, skipped byte, prize, rate, line count, balance, BB count, RB
		// count; the reads must stay in this order.
		int vCoin = vMsg.ReadInt();											//金燈餘額: 加上尚未配結果的支付餘額
		byte Mode = vMsg.ReadByte();										//控制遊玩方式(一般遊戲(0x00)，大獎賞(0x01)，紅色獎賞(0x02)，兩次復活(0x03))
		vMsg.ReadByte();
		int vPrize = vMsg.ReadInt();										//遊戲結果: 0x00  鎖定圖示遊戲結果 轉動式回伝
		byte Rate = vMsg.ReadByte();										//倍率
		byte MaxLine = vMsg.ReadByte();										//最大線數
		int vBalance  = vMsg.ReadInt();										//配結果控制轉動式的金額
		mBBNowCount = vMsg.ReadUShort();	//記錄目前BB剩餘次數
		mSBNowCount = vMsg.ReadUShort();	//記錄目前RB剩餘次數

				
	    // Stored as the upcoming mode; mNowMode changes only at the end of Balancing.
	    mGameMode = (eSkySonGameKind) Mode;
		mTotalBonusMoney = vBalance;
		mRcv_BonusCount = MaxLine;
		
		if (Rate == 0x0A || Rate == 0x0B) 	//10 or 11 進入BONUSE動畫
		{
			mStartBonus = true;		//BONUSE Animation
			PlayAudio (eSkySonSound.InBonus);
		}		
    	#region debug 無視伺服器結果
		// Replaces the server rate after the bonus-entry check, so it changes what is passed to
		// DoOpenLottery but not mStartBonus.
		if (mDebugPrize != 0)
			Rate = mDebugPrize;
		#endregion
    	
		NowCoin = vCoin;
		
		DoOpenLottery(new rSkySonPrizeData(Rate, vPrize));				//決定停轉時間-等DoStopDown( 受DoBUtton指揮)	
		// Together with IsGetStopDowm, this allows DoButton to stop the reels.
		mStatus = eSkySonStatus.STARTUP;
		IsGetStopDowm = true;
		if (Rate == 9)
		{
			mMachine.SetBottom();
		}
		if (!IsPlayedGame)								
			IsPlayedGame = true;
	}

	/// <summary>
	/// Flag 0 applies the new coin and re-enables auto play if it was on before. Flag 1 offers the
	/// shop, flag 99 shows a stored message, and any other flag is only logged.
	/// </summary>
	public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		int iFlag = vMsg.ReadByte();
		int vNowCoin = vMsg.ReadInt();

		switch (iFlag)
		{
			case 0:
			{
				Coin = vNowCoin;
				IsOpenAuto = true;
				if (IsPreAuto)
					IsAuto = true;
				break;
			}
			case 1:
			{
				string vMsgStr = ShopIntroduction + "\n\n[FFFF00]金幣可兌換代幣不足";
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", vMsgStr, "商城", Button_OpenShop));
				break;
			}
			case 99:
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292), null));
				break;
			}
			default:
			{
				GameInfo.DebugMgr.AddMsg("Rcv_ChangeCoin " + iFlag);
				break;	
			}
		}
	}

	#endregion
	public override void Rcv_UseItem()
	{
		
	}
	private TUI_SkySonSlot GetUI()
	{
		return (TUI_SkySonSlot) mUI;
	}

	private TSkySonSlotAutoStop GetSlotAutoStop()
	{
		return (TSkySonSlotAutoStop) mSlotAutoStop;
	}
	
	/// <summary>
	/// Ids outside 1 to 3 give null, which DoStopdown checks before stopping.
	/// </summary>
	private OUISkySonBar GetBar(int vBarID)
	{
		switch (vBarID)
		{
			case 1: return FBarI;
			case 2: return FBarII;
			case 3: return FBarIII;
		}
		
		return null;
	}
	
	//獎項公式
	public eSkySonPrize GetPrize(rSkySonBarPic vBar1, rSkySonBarPic vBar2, rSkySonBarPic vBar3)
	{
		// Index 0 stays NONE so SKYSONLINE's cell numbers 1 to 9 index directly. Cells 1 to 3 are
		// reel one's Pic1 to Pic3, 4 to 6 reel two's, and 7 to 9 reel three's.
		eSkySonPic[] vPrizePic = new eSkySonPic[10];
		
		vPrizePic[0] = eSkySonPic.NONE;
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
	
	/// <summary>
	/// The first match wins, in this order: BB, RB, replay, watermelon, bell, the two fixed
	/// patterns, center cherry, cherry, else ZERO. A grid with three RED7 on a line and a cherry in
	/// cell 1 returns BIGBONUS.
	/// </summary>
	public eSkySonPrize GetPrize(eSkySonPic[] vPrizePic)
	{
		int lineCount = GetLineCount(vPrizePic);
		if (lineCount > 1) GameInfo.DebugMsg("Get Line Count: " + lineCount);

		if (CheckBIGLINE(vPrizePic))			//BB值大
			return eSkySonPrize.BIGBONUS;
		
		if (CheckRBLINE(vPrizePic))				//RB值小 偏大
			return eSkySonPrize.REGUBONUS;
		
		if (CheckReplayLine(vPrizePic))			//回傳
			return eSkySonPrize.REPLAY;
		
		if (CheckWaterMelonLine(vPrizePic))		//50分好圖/西瓜
			return eSkySonPrize.WATERMOLEN;
		
		if (CheckBellLine(vPrizePic))			//10分 弱搞
			return eSkySonPrize.BELL;
			
		#region //特殊版面
		if (CheckConfirmYiLINE(vPrizePic))		//一
			return eSkySonPrize.CONFIRMYI;				

		if (CheckConfirmCherryLINE(vPrizePic))	//我是櫻桃(上中下全部封)
			return eSkySonPrize.CONFIRMCHERRY;
		#endregion
		
		#region //櫻桃

		if (CheckCenterCherry(vPrizePic))		//我是中間櫻桃
		{
			return eSkySonPrize.CENTERCHERRY;
		}			
		
		if (CheckCherry(vPrizePic) )			//我是上中下 櫻桃
			return eSkySonPrize.CHERRY;
		#endregion 
		
		return eSkySonPrize.ZERO;						//不中獎
	}
	
	//每種遊戲作不同檢查模式
	private int GetLineCount(eSkySonPic[] vPrizePic)
	{
		// Counts lines whose three cells are equal, whatever the symbol (NONE included); only used
		// for the debug message in GetPrize.
		int count = 0;

		eSkySonPic vPicOutL = eSkySonPic.NONE;
		eSkySonPic vPicMidL = eSkySonPic.NONE;
		eSkySonPic vPicDwnL = eSkySonPic.NONE;

		for (int i = 1; i < 6; i++)	//0為預設則0不印
		{
			vPicOutL = vPrizePic[Const_SkySon.SKYSONLINE[i,1]];
			vPicMidL = vPrizePic[Const_SkySon.SKYSONLINE[i,2]];
			vPicDwnL = vPrizePic[Const_SkySon.SKYSONLINE[i,3]];

			if (vPicOutL == vPicMidL && vPicOutL == vPicDwnL)
				count ++;
		}	

		return count;
	}
	
	/// <summary>
	/// Replacing the limits also restarts the counters they are compared against.
	/// </summary>
	private void SetSlotAutoStop(TSkySonSlotAutoStop vSlotAutoStop)				//設定自動遊戲
	{
		mSlotAutoStop = vSlotAutoStop;

		BonusTime = 0;							//何時Bonus停止
		CycleTime = 0;		//何時回到0回合
		CoinTime = 0;
	}
	#region UseLess
		
	public void SetPrize(byte iKind, ulong iValue)
	{
	}
	#endregion
	
	/// <summary>
	/// The steps run in order: show the win, wait for the flash, apply the held coin, add bonus
	/// money, update the mode, run BonusOver while NowMode is still the old mode, then copy the
	/// mode and reset. DoReset must come last because status NONE re-enables betting.
	/// </summary>
	private IEnumerator Balancing(byte vGetCoin, eSkySonPrize vPrize, eSkySonGameKind vMode)
	{
		eSkySonPic vPic = GetPic(vPrize);
		GetCoin = vGetCoin;
		 yield return GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPrize, vPic,vGetCoin));

		Coin = NowCoin;
		CoinOut += vGetCoin;

		// IsBonus follows the upcoming mode, so the last bonus round's payout is not added.
		if (IsBonus)
		{
			mBonusMoney += vGetCoin;
		}
		
		DoChangeMode(mGameMode);

		if (CheckIsBonusOver())
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(BonusOver());
		}

		// Frees unused assets whenever TotalCycle is a multiple of MAX_CLEAR.
		if (TotalCycle % Const_SkySon.MAX_CLEAR == 0)
			Resources.UnloadUnusedAssets();

		NowMode = GameMode;
		DoReset();
	}

	/// <summary>
	/// Counts the bonus total up from 0 over 2 s with a 3 s coin effect, keeps the result on screen
	/// for 6 s, then stops the lights and clears the bonus state.
	/// </summary>
	private IEnumerator BonusOver()
	{
		mAud_BonusMusic.Stop();
		UI.BonusTitle.gameObject.SetActive(true);
		UI.BonusMoney.gameObject.SetActive(true);
		
		UI.BonusMoney.NumJumper(0, mBonusMoney, 2f);
		// NumJumper has already received the value, so clearing the total here does not affect the
		// display.
		mBonusMoney = 0;
		DoEffect("Effect_Coin" , 3f);
		PlayAudio(eSkySonSound.ArtWord);
		yield return new WaitForSeconds(6f);
		UI.BonusTitle.gameObject.SetActive(false);
		UI.BonusMoney.gameObject.SetActive(false);

		mMachine.StopBonusLight();
		UI.Count.gameObject.SetActive(false);							//把關閉的自動rb/bb顯示打開
		mTotalBonusMoney = 0;
		mBonusStage = false;
	}


	public IEnumerator Flicking(eSkySonPrize vPrize, eSkySonPic vPic, byte vGetCoin)
	{
		// NONE and ZERO return at once without lights, sound or wait.
		if (vPrize != eSkySonPrize.NONE && vPrize != eSkySonPrize.ZERO)
		{
			mMachine.SetSideEffect(true);

			if (vPrize != eSkySonPrize.BIGBONUS && vPrize != eSkySonPrize.REGUBONUS)
				PlayAudio(eSkySonSound.PrizeSound);			//對獎音效
			mPic = vPic;
			
			if (mPic != eSkySonPic.CHERRY)
			{
				CheckBarFlash(vPrize, mPic);			//判斷要閃的圖
				// Each reel gets the strip index of its winning cell, BarPic[reel][row-1]; for
				// example row 2 on reel two uses BarPic[1][1], the matched center symbol. A prize
				// index of 0 passes 0.
				FBarI.DoFlicking(vPic, vPrize, mPrizeIndex == 0 ? 0 : BarPic[0][FlashBar[0] - 1]);
				FBarII.DoFlicking(vPic, vPrize, mPrizeIndex == 0 ? 0 : BarPic[1][FlashBar[1] - 1]);
				FBarIII.DoFlicking(vPic, vPrize, mPrizeIndex == 0 ? 0 : BarPic[2][FlashBar[2] - 1]);

			}
			else
			{
				// Cherries pass 0, so no winning cell is picked.
				FBarI.DoFlicking(vPic, vPrize, 0);			//櫻桃不閃
				FBarII.DoFlicking(vPic, vPrize, 0);
				FBarIII.DoFlicking(vPic, vPrize, 0);
			}
			




			if (IsBonus)
			{
				Count = mTotalBonusMoney;
			}

			float vEffectTime = 2f;
			// A bonus hit flashes for 8 s instead of 2, and moves the normal-round count into
			// mToBonusTime; hitting on the 37th round stores 37 and restarts Cycle at 0.
			if (vPrize == eSkySonPrize.REGUBONUS || vPrize == eSkySonPrize.BIGBONUS)//20117.6.2 區分大獎
			{
				vEffectTime = 8f;
				mMachine.SetLedAni(1);
				mBonusStage = true;
				
				mToBonusTime = Cycle;
				
				Cycle = 0;
			}
			
			yield return new WaitForSeconds(vEffectTime);

		}
	}

	/// <summary>
	/// Finds which strip symbol each reel is resting on by matching its rotation to the stored
	/// strip angles, then finds the winning line among the nine visible symbols.
	/// </summary>
	public void CheckBarFlash(eSkySonPrize vPrize, eSkySonPic vCheckPic)
	{
		int vIndex1 = 0;		//第N張圖
		int vIndex2 = 0;
		int vIndex3 = 0;

		Vector3 vRotate = Vector3.zero;		//吃共有Combox屬性? 只能吃最後更改過的值？

		BarPic = new int[3][]; 

		eSkySonPic[][] barIndex = new eSkySonPic[3][];
		int Index1, Index2, Index3;

		for (int i = 1; i < 4; i++) 
		//BarI~BarIII
		{
			if (i == 1)
			{
				vRotate = FBarI.transform.localEulerAngles;
			}
			else if (i == 2)
			{
				vRotate = FBarII.transform.localEulerAngles;
			}
			else if (i == 3)
			{
				vRotate = FBarIII.transform.localEulerAngles;
			}

            for (int i2 = 1 ; i2 < Const_SkySon.MAX_BARPIC+1 ; i2++)
			 {
				  // Truncating the distance to int accepts any angle less than one unit away from
				  // the stored angle.
				  if ((int)Vector3.Distance(vRotate , Const_SkySon.SKYSONBARLIST[i , i2].Angle) == 0)
				  {
						vIndex1 = i2;
						// Neighbors wrap around a 21-symbol strip: index 1 gives [21,1,2], 21
						// gives [20,21,1] and 7 gives [6,7,8].
						if (vIndex1 == 1) vIndex2 = 21;
						else vIndex2 = vIndex1 - 1;
						if (vIndex1 == 21) vIndex3 = 1;
						else vIndex3 = vIndex1 + 1;

						BarPic[i - 1] = new int[3];
						BarPic[i - 1][0] = vIndex2;
						BarPic[i - 1][1] = vIndex1;
						BarPic[i - 1][2] = vIndex3;
						
					}
			 }

		}
		
		for ( int i = 0 ; i < 3 ; i++)
		{
			barIndex[i] = new eSkySonPic[3];
			barIndex[i][0] = Const_SkySon.SKYSONBARLIST[i+1, BarPic[i][0]].Kind;
			barIndex[i][1] = Const_SkySon.SKYSONBARLIST[i+1, BarPic[i][1]].Kind;
			barIndex[i][2] = Const_SkySon.SKYSONBARLIST[i+1, BarPic[i][2]].Kind;
		}


		// A red bonus is matched as two RED7 followed by SKYSON rather than three equal symbols.
		if (vPrize == eSkySonPrize.REGUBONUS && vCheckPic == eSkySonPic.RED7)
		{
			mPrizeIndex = CheckPic(barIndex[0], barIndex[1], barIndex[2], true);
		}
		else 
		{
			mPrizeIndex = CheckPic(barIndex[0], barIndex[1], barIndex[2]);
		}

		if (mPrizeIndex == 0)
			GameInfo.DebugMgr.AddMsg("PrizeIndex Error");

		// SKYSONLINE gives the line's grid cells, and subtracting each reel's offset 0, 3 or 6
		// turns them into a row inside that reel; cells 1, 5 and 9 become rows 1, 2 and 3.
		Index1 = Const_SkySon.SKYSONLINE[mPrizeIndex, 1];
		Index2 = Const_SkySon.SKYSONLINE[mPrizeIndex, 2];
		Index3 = Const_SkySon.SKYSONLINE[mPrizeIndex, 3];

		FlashBar = new int[3];
		FlashBar[0] = Index1;
		FlashBar[1] = Index2 - 3;
		FlashBar[2] = Index3 - 6;
	}

	/// <summary>
	/// Uses the same nine-cell layout as GetPrize, compares against the mPic field, and returns the
	/// first matching line from 1 to 5, or 0.
	/// </summary>
	public int CheckPic(eSkySonPic[] vPic1, eSkySonPic[] vPic2, eSkySonPic[] vPic3, bool vRegJoker = false)
	{
		eSkySonPic[] vList = new eSkySonPic[10];
		
		vList[0] = eSkySonPic.NONE;
		vList[1] = vPic1[0];
		vList[2] = vPic1[1];
		vList[3] = vPic1[2];
		vList[4] = vPic2[0];
		vList[5] = vPic2[1];
		vList[6] = vPic2[2];
		vList[7] = vPic3[0];
		vList[8] = vPic3[1];
		vList[9] = vPic3[2];
		
		eSkySonPic vTop = eSkySonPic.NONE;
		eSkySonPic vMid = eSkySonPic.NONE;
		eSkySonPic vBot = eSkySonPic.NONE;
		
		if(vRegJoker)
		{
			for (int i = 1; i < 6 ; i++)      
			{
				vTop = vList[(int)Const_SkySon.SKYSONLINE[i, 1]];
				vMid = vList[(int)Const_SkySon.SKYSONLINE[i, 2]];
				vBot = vList[(int)Const_SkySon.SKYSONLINE[i, 3]];
				
				if (vTop == mPic && vMid == mPic && vBot == eSkySonPic.SKYSON)
					return i;
			}
		}
		else 
		{
			for (int i = 1; i < 6; i ++)
			{
				//記錄哪個病圖的大小

				vTop = vList[(int)Const_SkySon.SKYSONLINE[i, 1]];
				vMid = vList[(int)Const_SkySon.SKYSONLINE[i, 2]];
				vBot = vList[(int)Const_SkySon.SKYSONLINE[i, 3]];
				
				if (vTop == mPic && vMid == mPic && vBot == mPic)
					return i;
			}
		}
		return 0;
	}
	
	//bonus再來 這個方法只是用來檢查給中
	public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
	{
		// Reads total cycles and the BB and RB counts in that order, then refreshes the labels.
		int vTC = vMsg.ReadInt();
		ushort vBBCount = vMsg.ReadUShort();
		ushort vSBCount = vMsg.ReadUShort();
		TotalCycle = vTC;
		mBBNowCount = vBBCount;
		mSBNowCount = vSBCount;
		UpdateBonusCount();
	}
	
	public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
	{
	}

	/// <summary>
	/// Runs a round start locally without any network message, for testing, and goes straight to a
	/// fake result.
	/// </summary>
	public void FakerStatUp()
	{
		StartCoroutine(mMachine.SetBetNum(3));			//上方燈倒數
		FBarI.DoStartUp();
		FBarII.DoStartUp();
		FBarIII.DoStartUp();
		mMachine.PlayBetAnimation();
		mMachine.SetStart();
		mStatus = eSkySonStatus.STARTUP;
		FakerStopDown();
		
	}
	public void FakerStopDown()
	{
		// The debug fields choose the prize and, when not zero, force the next and current modes.
		mStatus = eSkySonStatus.STARTUP;
		FakerDoOpenLottery(new rSkySonPrizeData((byte)mDebugPrizeKind, 0));
		IsGetStopDowm = true;
		if (mDebugNextMode != 0)
			GameMode = (eSkySonGameKind) mDebugNextMode;
		if (mDebugMode1 != 0)
			mNowMode = (eSkySonGameKind) mDebugMode1;
		Debug.Log((byte)GameMode);
	}

	private void FakerDoOpenLottery(object vValue = null)
	{
		rSkySonPrizeData vData = (rSkySonPrizeData) vValue;
		mOpenData.Prize = (eSkySonPrize) vData.PrizeKind;
		mOpenData.Pic = GetPic(vData.PrizeKind);
		// The rate is fixed at 50, so a fake round shows 50 as the win in Balancing.
		mOpenData.Rate = 50;
		mOpenData.Line = GetStopLine(vData.PrizeKind);
		mOpenData.Order = GetStopOrder();					//20117.6.2 先用舊方法--用此方法運算最後轉輪的子圖
	}
}
