/*
 * Runs one slot-machine table with a normal game and a bonus game. Awake and Start build the
 * screen, and the InitSlot coroutine finds scene nodes, loads wheel materials and audio, and then
 * sets mIsInitFinish; Update does nothing until that flag is set. After that, each frame Update
 * moves the mStage state machine through DoStartRun, DoRunning, DoShow and DoEnd, and each of
 * these acts only in its own stage. A spin goes DoStartup, Send_Startup, Rcv_Startup,
 * Send_Stopdown (which sets ESLOT_START), Rcv_Stopdown, then the wheels run, DoBalance moves to
 * ESLOT_TOTAL, DoShow moves to END or CHANGE, and DoEnd returns to IDLE. mSendandRcv records the
 * request phase and blocks overlapping requests, while mNowGameKind picks OHulaNormal or
 * OHulaBonus for the work inside each stage.
 */
using System.Collections;
using LanmeLor.Memory;
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// Adds Hula-specific views on base-class state: mUI, mSlotInfo and mSlotAutoStop are held by the
/// base and cast to the Hula types in the properties below.
/// </summary>
public class OHulaSlot : OBaseSlot
{
	/// <summary>
	/// The explicit cast throws if mUI is not a TUI_HulaSlot; Awake fetches mUI for eUI.HulaSlot,
	/// so members that use BaseUI need Awake to have run.
	/// </summary>
	public TUI_HulaSlot BaseUI
	{
		get
		{
			return (TUI_HulaSlot)mUI;
		}
	}

	public bool IsInitFinish
	{
		get
		{
			return mIsInitFinish;
		}
	}

    public THulaSlotInfo[] SlotInfo
    {
        get
        {
            return (THulaSlotInfo[])mSlotInfo;
        }
        set
        {
			mSlotInfo = value;
        }
    }

	public rHulaLottery PrizeResult
	{
		get
		{
			return mPrizeResult;
		}
	}

	public int PrizeRate
	{
		get
		{
			return mPrizeResult.Rate;
		}
	}

	public byte GameCount
	{
		get
		{
			return mGameCount;
		}
	}

    public bool bIsSpecialMode
    {
        get
        {
            return mbIsSpecialMode;
        }
        set
        {
            mbIsSpecialMode = value;
        }
    }

	/// <summary>
	/// Assigning goes through SetSlotAutoStop, so it also zeroes CycleTime and CoinTime and copies
	/// QuickStop into mAutoStop. It is not a plain store.
	/// </summary>
	public THulaSlotAutoStop SlotAutoStopInfo
	{
		get
		{
			return (THulaSlotAutoStop)mSlotAutoStop;
		}
		set
		{
			SetSlotAutoStop(value);
		}
	}

	public bool AutoStop
	{
		get
		{
			return mAutoStop;
		}
		set
		{
			mAutoStop = value;
		}
	}

	public Material[] BaseMat_O
	{
		get
		{
			return mBaseMat_O;
		}
	}

	public int PlayerHaveChip
	{
		get
		{
			return mPlayerHaveChip;
		}
	}

	public OUINum PlayerCoin
	{
		get
		{
			return mPlayerCoin;
		}
	}

	/// <summary>
	/// Reads the number shown on the bet display, which SetSlotMode and DoBet keep equal to BaseBet
	/// (9 or 90).
	/// </summary>
	public int BetNum
	{
		get
		{
			return mBetNum.Value;
		}
	}

	public OUINum GetNum
	{
		get
		{
			return mGetNum;
		}
	}

	/// <summary>
	/// Holds 0 when no stop was asked for, 1 after the stop button, or a Const_Hula.SlotStop value
	/// set by DoStartRun or SetForcedStop; DoReset clears it to 0.
	/// </summary>
	public byte bForcedStop
	{
		get
		{
			return mbForcedStop;
		}
	}

	public OUINum JackPot_Big
	{
		get
		{
			return mJackPot_Big;
		}
	}

	public OUINum JackPot_Small
	{
		get
		{
			return mJackPot_Small;
		}
	}

	public UISprite BonusWords1
	{
		get
		{
			return mBonusWords1;
		}
	}

	public UISprite BonusWords2
	{
		get
		{
			return mBonusWords2;
		}
	}

	public UISprite BonusMoneyTitle
	{
		get
		{
			return mBonusMoneyTitle;
		}
	}

	public OUINum BonusMoney
	{
		get
		{
			return mBonusMoney;
		}
	}

	public ulong GetJPMoney
	{
		get
		{
			return mGetJPMoney;
		}
	}

	public Const_Hula.SlotStage GameStage
	{
		get
		{
			return mStage;
		}
	}

	public Const_Hula.SlotMode PreGameKind
	{
		get
		{
			return mPreGameKind;
		}
	}

	public Const_Hula.SlotMode NowGameKind
	{
		get
		{
			return mNowGameKind;
		}
	}

	public Const_Hula.SlotMode NexGameKind
	{
		get
		{
			return mNexGameKind;
		}
	}

	/// <summary>
	/// Request phase of the current spin: ESS_None when free, then StartSend, StartRecv, StopSend
	/// and StopRecv as messages go out and replies come back.
	/// </summary>
	public Const_Hula.SectionState SendandRcv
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

	protected override void Awake()
	{
		base.Awake();
		// Fixed placement: z of 10 in front of the parent, no rotation, unit scale.
		transform.localPosition = new Vector3(0f, 0f, 10f);
		transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		transform.localScale = new Vector3(1f, 1f, 1f);
		// The UI is fetched before CreateSounds because CreateSounds looks up the Audios node
		// through mUI.
		mUI = GameInfo.UIMgr.GetUI(eUI.HulaSlot);
		CreateSounds();
	}

	protected override void Start()
	{
		// Setup runs as a coroutine across several frames; Update ignores the stage machine until
		// InitSlot sets mIsInitFinish.
		StartCoroutine(InitSlot());
	}

	/// <summary>
	/// The four stage handlers run in a fixed order each frame, so a stage change made by one can
	/// be picked up by a later one in the same frame. For example, when DoShow sets ESLOT_END,
	/// DoEnd resets to IDLE before the frame ends.
	/// </summary>
	protected override void Update()
	{
		if (mUI == null)
		{
			return;
		}
		if (!mIsInitFinish)
		{
			return;
		}
		base.Update();
		DoStartRun();
		DoRunning();
		DoShow();
		DoEnd();
        // The monkey animation uses WrapMode.Once, so isPlaying goes false after one pass; hiding
        // it then undoes the SetActive(true) done in RandomEffect.
        if (!mJumpMonkey.isPlaying && mJumpMonkey.gameObject.activeSelf)
        {
            mJumpMonkey.gameObject.SetActive(false);
        }
	}

	private void OnClick()
	{
	}

	private void OnDestroy()
	{
		// Frees each TAudio registered in CreateSounds.
		mAud_NormalMusic.Free();
		mAud_BonusMusic.Free();
		mAud_Button_Stop.Free();
		mAud_Button_Bet.Free();
		mAud_Button_Start.Free();
		mAud_WheelStop.Free();
		mAud_GetCoin.Free();
		mAud_Line.Free();
		mAud_BonusRun.Free();
		mAud_BonusIn.Free();
	}

	protected override void Init()
	{
	}

    /// <summary>
    /// The order of steps matters: buttons are wired first, materials load before the sub-game
    /// components are added, and mIsInitFinish is set only after all three audio groups load. That
    /// way Update never drives a spin with clips still unassigned, and SetPrize runs only once the
    /// jackpot numbers exist.
    /// </summary>
    private IEnumerator InitSlot()
    {
        mPrizeResult = new rHulaLottery(true);
		for (int i = 1; i <= 3; i++)
		{
			// For i = 1 this builds "Panel_HulaSlot/InfoContainer/Button/01/B01". The byte i is
			// the click payload, which Button_Click maps to 1 bet, 2 stop and 3 start.
			string uiName = "Panel_HulaSlot/InfoContainer/Button/" + i.ToString("D2") + "/B" + i.ToString("D2");
			mUI.OnUIClick(uiName, Button_Click, (byte)i);
		}
		yield return StartCoroutine(LoadMatObj());
		mSlotNormal = mUI.FindChild("Panel_HulaSlot/UI/NormalGame").AddComponent<OHulaNormal>();
		mSlotNormal.transform.localScale = Vector3.one;
		mSlotBonus = mUI.FindChild("Panel_HulaSlot/UI/BonusGame").AddComponent<OHulaBonus>();
		// The bonus layer starts at zero scale so only the normal wheels show at first.
		mSlotBonus.transform.localScale = Vector3.zero;
		mDoorToBonus = mUI.FindChild("Panel_HulaSlot/UI/BonusDoor/04").GetComponent<Animation>();
		mDoorToBonus.gameObject.SetActive(false);
		mDoorOutBonus = mUI.FindChild("Panel_HulaSlot/UI/BonusDoor/05").GetComponent<Animation>();
		mDoorOutBonus.gameObject.SetActive(false);
		mAboveHula = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/HulaBG").GetComponent<Animation>();
		// With autoplay off and a single pass, each Play call in RandomEffect gives one run of the
		// animation and then stops.
		mAboveHula.playAutomatically = false;
		mAboveHula.wrapMode = WrapMode.Once;
        mAboveHula.clip.wrapMode = WrapMode.Once;
		mAboveHula.Stop();
		mBelowButton = mUI.FindChild("Panel_HulaSlot/InfoContainer/Button").GetComponent<Animation>();
		mBelowButton.playAutomatically = false;
		mBelowButton.Stop();
		mLineNumber = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/BackLineBG").GetComponent<Animation>();
		mLineNumber.playAutomatically = false;
		mLineNumber.Stop();
		mButterfly = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/Animal/Butterfly").GetComponent<Animation>();
		mButterfly.playAutomatically = false;
		mButterfly.Play();
		// Walks 3 by 4 child paths, from "M01/A01/01" to "M03/A03/04", and puts all 12 butterfly
		// sprites at sorting order 0, which is below the order 1 that Load_Effect gives to spawned
		// effects.
		for (var i = 1; i <= 3; i++)
		{
			for (var j = 1; j <= 4; j++)
			{
				var path = "M0" + i + "/A0" + i + "/" + "0" + j;
				mButterfly.transform.Find(path).GetComponent<SpriteRenderer>().sortingOrder = 0;
			}
		}
		mJumpMonkey = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/Animal/Monkey").GetComponent<Animation>();
		// The monkey sprite is moved to its start offset and the object is hidden until
		// RandomEffect shows it.
		mJumpMonkey.transform.Find("A01").localPosition = new Vector3(0f, 146f, 0f);
		mJumpMonkey.playAutomatically = false;
		mJumpMonkey.wrapMode = WrapMode.Once;
        mJumpMonkey.clip.wrapMode = WrapMode.Once;
        mJumpMonkey.Stop();
        mJumpMonkey.gameObject.SetActive(false);
		mFlyingBird = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/Animal/Bird").GetComponent<Animation>();
		mFlyingBird.playAutomatically = false;
		mFlyingBird.wrapMode = WrapMode.Once;
        mFlyingBird.clip.wrapMode = WrapMode.Once;
        mFlyingBird.Stop();
		mPlayerCoin = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
		mBetNum = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Bet/Num").AddComponent<OUINum>();
		mGetNum = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Get/Num").AddComponent<OUINum>();
		mPlayerCoin.Init("", eNumKind.LITE);
		mBetNum.Init("", eNumKind.LITE);
		mGetNum.Init("", eNumKind.LITE);
		mJackPot_Big = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/JPBase1/Num").AddComponent<OUINum>();
		mJackPot_Small = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/JPBase2/Num").AddComponent<OUINum>();
		mJackPot_Big.Init("", eNumKind.HIDE, 3);
		mJackPot_Small.Init("", eNumKind.HIDE, 3);
		mBonusWords1 = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/BonusMoney/Words/Name").GetComponent<UISprite>();
		mBonusWords1.gameObject.SetActive(false);
		mBonusWords2 = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/BonusMoney/Words/AllOne").GetComponent<UISprite>();
		mBonusWords2.gameObject.SetActive(false);
		mBonusMoneyTitle = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
		mBonusMoneyTitle.gameObject.SetActive(false);
		mBonusMoney = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
		mBonusMoney.gameObject.SetActive(false);
		// The bonus-money display starts hidden.
		mBonusMoney.Init("Get gold", eNumKind.HIDE, 0);
		mEncryptObj = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Encrypt").GetComponent<UILabel>();
		mEncryptObj.text = "";
		// Goes through the property setter, so it starts with fresh auto-stop counters and
		// mAutoStop taken from a default THulaSlotAutoStop.
		SlotAutoStopInfo = new THulaSlotAutoStop();
		yield return StartCoroutine(LoadAllAudio("Aud_Background"));
		yield return StartCoroutine(LoadAllAudio("Aud_Button"));
		yield return StartCoroutine(LoadAllAudio("Aud_Sound"));
		mIsInitFinish = true;
		// Refreshes the big and small jackpot displays by passing each of the four kinds that
		// SetPrize handles; kinds that do not match this table's RegID return early.
		SetPrize(17);
		SetPrize(18);
		SetPrize(19);
		SetPrize(20);
	}

    /// <summary>
    /// Switches sprites to the current language by adding GameInfo.RoleMgr.LanguageString to each
    /// base sprite name. On each of the three buttons, the normal and hover states use the "-1"
    /// sprite and the pressed and disabled states use the "-2" sprite.
    /// </summary>
    private void SetPic()
    {
        if ((eLang)GameInfo.LangKind == eLang.Idn)
        {
            mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/IDN").gameObject.SetActive(false);
        }
        mUI.FindChild("Panel_HulaSlot/UI/BaseTex/JPBase1").GetComponent<UISprite>().spriteName = "UI_03" + GameInfo.RoleMgr.LanguageString;
        mUI.FindChild("Panel_HulaSlot/UI/BaseTex/JPBase2").GetComponent<UISprite>().spriteName = "UI_26" + GameInfo.RoleMgr.LanguageString;
        mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/01/B01/Background").GetComponent<UISprite>().spriteName = "UIB_1-1" + GameInfo.RoleMgr.LanguageString;
        mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/02/B02/Background").GetComponent<UISprite>().spriteName = "UIB_2-1" + GameInfo.RoleMgr.LanguageString;
        mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/03/B03/Background").GetComponent<UISprite>().spriteName = "UIB_3-1" + GameInfo.RoleMgr.LanguageString;
        UIImageButton UIB_Bet = mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/01/B01").GetComponent<UIImageButton>();
        UIB_Bet.normalSprite = "UIB_1-1" + GameInfo.RoleMgr.LanguageString;
        UIB_Bet.hoverSprite = "UIB_1-1" + GameInfo.RoleMgr.LanguageString;
        UIB_Bet.pressedSprite = "UIB_1-2" + GameInfo.RoleMgr.LanguageString;
        UIB_Bet.disabledSprite = "UIB_1-2" + GameInfo.RoleMgr.LanguageString;
        UIImageButton UIB_Stop = mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/02/B02").GetComponent<UIImageButton>();
        UIB_Stop.normalSprite = "UIB_2-1" + GameInfo.RoleMgr.LanguageString;
        UIB_Stop.hoverSprite = "UIB_2-1" + GameInfo.RoleMgr.LanguageString;
        UIB_Stop.pressedSprite = "UIB_2-2" + GameInfo.RoleMgr.LanguageString;
        UIB_Stop.disabledSprite = "UIB_2-2" + GameInfo.RoleMgr.LanguageString;
        UIImageButton UIB_WheelSpin = mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/03/B03").GetComponent<UIImageButton>();
        UIB_WheelSpin.normalSprite = "UIB_3-1" + GameInfo.RoleMgr.LanguageString;
        UIB_WheelSpin.hoverSprite = "UIB_3-1" + GameInfo.RoleMgr.LanguageString;
        UIB_WheelSpin.pressedSprite = "UIB_3-2" + GameInfo.RoleMgr.LanguageString;
        UIB_WheelSpin.disabledSprite = "UIB_3-2" + GameInfo.RoleMgr.LanguageString;
        mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
    }
    
    /// <summary>
    /// Fills a 10-slot material table whose index is the position of a name in
    /// Const_Hula.WheelMatName. A loaded material whose name is not in that table is dropped, a
    /// slot with no match stays null, and if two loaded materials share a name the later one wins.
    /// </summary>
    private IEnumerator LoadMatObj()
    {
        mBaseMat_O = new Material[10];
        TResObject vObject = new TResObject();
        var path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HulaSlot/Mats/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllMat(path, "Mat_Wheel", vObject));
        for (int i = 0; i < vObject.Objs.Length; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if (vObject.Objs[i].name == Const_Hula.WheelMatName [j])
                {
                    mBaseMat_O[j] = vObject.Objs[i] as Material;
                }
            }
        }
        vObject.Dispose();
    }

    /// <summary>
    /// Creates one empty child under the Audios node for each title, with identity local transform,
    /// then looks each child up by path and registers it with AudioMgr. The first two are
    /// registered as music and the rest as sound. Each Add line uses a fixed index into AudioTitle,
    /// so reordering the array changes which field gets which node.
    /// </summary>
    private void CreateSounds()
    {
        string[] AudioTitle = { "Aud_NormalMusic", "Aud_BonusMusic", "Aud_Button_Stop", "Aud_Button_Bet", "Aud_Button_Start", "Aud_WheelStop", "Aud_GetCoin", "Aud_Line", "Aud_BonusRun", "Aud_BonusIn" };
        GameObject AudioRoot = mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios");

        for (int i = 0; i < AudioTitle.Length; i++)
        {
            GameObject Audioobject = new GameObject(AudioTitle[i]);
            Audioobject.transform.parent = AudioRoot.transform;
            Audioobject.transform.localPosition = new Vector3(0f, 0f, 0f);
            Audioobject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            Audioobject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        mAud_NormalMusic = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[0]), eAudio.Music);
        mAud_BonusMusic = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[1]), eAudio.Music);
        mAud_Button_Stop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[2]), eAudio.Sound);
        mAud_Button_Bet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[3]), eAudio.Sound);
        mAud_Button_Start = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[4]), eAudio.Sound);
        mAud_WheelStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[5]), eAudio.Sound);
        mAud_GetCoin = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[6]), eAudio.Sound);
        mAud_Line = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[7]), eAudio.Sound);
        mAud_BonusRun = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[8]), eAudio.Sound);
        mAud_BonusIn = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + AudioTitle[9]), eAudio.Sound);
    }

	private TUI_HulaSlot GetUI()
	{
		return (TUI_HulaSlot)mUI;
	}

    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject vObject = new TResObject();
        var bundle = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(bundle, vName, vAudioName, vObject));
        vObject.Dispose();
    }

	/// <summary>
	/// vName picks which clip names to look for, and clips are matched by asset name. If Objs is
	/// null nothing is assigned and the TAudio keeps no clip. Background music is set to loop;
	/// button and sound effects play once.
	/// </summary>
	private IEnumerator LoadAllAudio(string vName)
	{
		TResObject vObject = new TResObject();
		var bundle = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
		yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(bundle, vName, vObject));
		if (vName == "Aud_Background")
		{
			if (vObject.Objs != null)
			{
				for (int i = 0; i < vObject.Objs.Length; i++)
				{
					if (vObject.Objs[i].name == "HulaBackground")
					{
						mAud_NormalMusic.clip = vObject.Objs[i] as AudioClip;
						mAud_NormalMusic.playOnAwake = false;
						mAud_NormalMusic.loop = true;
					}
					if (vObject.Objs[i].name == "BonusTime")
					{
						mAud_BonusMusic.clip = vObject.Objs[i] as AudioClip;
						mAud_BonusMusic.playOnAwake = false;
						mAud_BonusMusic.loop = true;
					}
				}
			}
		}
		if (vName == "Aud_Button")
		{
			if (vObject.Objs != null)
			{
				for (int i = 0; i < vObject.Objs.Length; i++)
				{
					if (vObject.Objs[i].name == "HulaBet")
					{
						mAud_Button_Bet.clip = vObject.Objs[i] as AudioClip;
						mAud_Button_Bet.playOnAwake = false;
						mAud_Button_Bet.loop = false;
					}
                    // The same "HulaStop" clip serves both the stop button and the wheel-stop
                    // sound.
                    if (vObject.Objs[i].name == "HulaStop")
                    {
						mAud_Button_Stop.clip = vObject.Objs[i] as AudioClip;
						mAud_Button_Stop.playOnAwake = false;
						mAud_Button_Stop.loop = false;
						mAud_WheelStop.clip = vObject.Objs[i] as AudioClip;
						mAud_WheelStop.playOnAwake = false;
						mAud_WheelStop.loop = false;
					}
					if (vObject.Objs[i].name == "HulaStar")
					{
						mAud_Button_Start.clip = vObject.Objs[i] as AudioClip;
						mAud_Button_Start.playOnAwake = false;
						mAud_Button_Start.loop = false;
					}
				}
			}
		}
		if (vName == "Aud_Sound")
		{
			if (vObject.Objs != null)
			{
				for (int i = 0; i < vObject.Objs.Length; i++)
				{
					if (vObject.Objs[i].name == "HilaLine")
					{
						mAud_Line.clip = vObject.Objs[i] as AudioClip;
						mAud_Line.playOnAwake = false;
						mAud_Line.loop = false;
					}
					if (vObject.Objs[i].name == "HulaBonusLightround")
					{
						mAud_BonusRun.clip = vObject.Objs[i] as AudioClip;
						mAud_BonusRun.playOnAwake = false;
						mAud_BonusRun.loop = false;
					}
					if (vObject.Objs[i].name == "HulaGetCoin")
					{
						mAud_GetCoin.clip = vObject.Objs[i] as AudioClip;
						mAud_GetCoin.playOnAwake = false;
						mAud_GetCoin.loop = false;
					}
					if (vObject.Objs[i].name == "HulaBonusIn")
					{
						mAud_BonusIn.clip = vObject.Objs[i] as AudioClip;
						mAud_BonusIn.playOnAwake = false;
						mAud_BonusIn.loop = false;
					}
				}
			}
		}
		vObject.Dispose();
	}

    /// <summary>
    /// Loads an effect bundle, parents it under the UI shell and destroys it vTime seconds later.
    /// </summary>
    private IEnumerator Load_Effect(string vName, float vTime)
	{
        TResObject vObj = new TResObject();
        string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HulaSlot/UIs/Effects/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(path, vName, vObj, false));

        var vEffect = vObj.Obj as GameObject;
        if (vEffect != null)
        {
			// The local transform is saved first because setting transform.parent keeps the world
			// pose, which would change the local values; they are written back after reparenting
			// so the prefab's own layout holds.
			Vector3 vPosition = vEffect.transform.localPosition;
			Vector3 vRotation = vEffect.transform.localEulerAngles;
			Vector3 vScale = vEffect.transform.localScale;
			vEffect.transform.parent = mUI.Shell.Transform;
			vEffect.transform.localPosition = vPosition;
			vEffect.transform.localEulerAngles = vRotation;
			vEffect.transform.localScale = vScale;
			vEffect.GetComponent<Renderer>().sortingOrder = 1;
			Destroy(vEffect, vTime);
        }
        vObj.Dispose();
    }

    /// <summary>
    /// Auto play may run only when the socket is Idle, auto mode is on, and the player is not on
    /// the way out.
    /// </summary>
    public override bool CheckCanAutoRun()
    {
        if (GameInfo.NetMgr.Status != (byte)SocketStatus.Idle)
        {
            return false;
        }
        if (!IsAuto) return false;
        if (IsReadyQuit) return false;
        return true;
    }

    /// <summary>
    /// Betting is refused in auto mode and during the bonus game, and is otherwise allowed only
    /// while idle.
    /// </summary>
    public override bool CheckCanBet()
    {
        if (IsAuto || mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)
        {
            return false;
        }
        else if(mStage == Const_Hula.SlotStage.ESLOT_IDLE)
        {
            return true;
        }
        return false;
    }

    public override bool CheckCanStartup()
    {
        if (mStage == Const_Hula.SlotStage.ESLOT_IDLE && !IsReadyQuit)
        {
            return true;
        }
        return false;
    }

    public override bool CheckCanStopdown()
	{
		return true;
    }

    /// <summary>
    /// Balance is allowed only in ESLOT_GOAL, which DoRunning sets once the active sub-game reports
    /// that it has finished.
    /// </summary>
    public override bool CheckCanBalance()
    {
        if (mStage != Const_Hula.SlotStage.ESLOT_GOAL)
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

    /// <summary>
    /// True on the last bonus round, when the current mode is bonus and the reply says the next is
    /// normal. GoInBouns is the reverse check. Both compare mNowGameKind with mNexGameKind, so they
    /// hold only between Rcv_Stopdown and the DoReset that copies next into now.
    /// </summary>
    public override bool CheckIsBonusOver(object vValue = null)
    {
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus && mNexGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            return true;
        }
        return false;
    }

    public bool GoInBouns()
    {
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal && mNexGameKind == Const_Hula.SlotMode.Kind_Bonus)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks the auto-stop limits, in normal mode only. For example, with Cyclelimit on and a
    /// limit of 10, DoAutoStopInfo raises CycleTime once per started spin, and on the tenth the
    /// check 10 &lt;= 10 stops auto play. The coin limit fires once the chip count reaches CoinTime
    /// or more, and the lottery limit fires after Rcv_GetJPMoney sets LottoryGet.
    /// </summary>
    public bool CheckStopAutoRun()
    {
        if (!IsAuto) return false;
        if (mSlotAutoStop == null) return false;
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            if (mSlotAutoStop.Cyclelimit)
            {
                if (mSlotAutoStop.CycleTime <= CycleTime)
                {
                   return true;
                }
            }
            if (mSlotAutoStop.Coinlimit)
            {
                if (mSlotAutoStop.CoinTime <= PlayerHaveChip)
                {
                    return true;
                }
            }
            if (mSlotAutoStop.Lottory)
            {
                if (mSlotAutoStop.LottoryGet)
                {
                    return true;
                }
            }
        }
        return false;
    }

    protected override bool GetIsBonus()
    {
        return true;
    }

	/// <summary>
	/// Each of these setters updates base state, then mirrors the value into the matching UI number
	/// if the UI has one.
	/// </summary>
	protected override void SetRegID(ushort vRegID)
	{
		base.SetRegID(vRegID);
		if (BaseUI.RegID != null)
		{
			BaseUI.RegID.Value = vRegID;
		}
	}

	protected override void SetTableID(ushort vTableID)
	{
		base.SetTableID(vTableID);
		if (BaseUI.TableID != null)
		{
			BaseUI.TableID.Value = vTableID;
		}
	}

	protected override void SetCycle(int vCycle)
	{
		base.SetCycle(vCycle);
		if (BaseUI.Cycle != null)
		{
			BaseUI.Cycle.Value = vCycle;
		}
	}

	protected override void SetTotalCycle(int vTotalCycle)
	{
		base.SetTotalCycle(vTotalCycle);
		if (BaseUI.TotalCycle != null)
		{
			BaseUI.TotalCycle.Value = vTotalCycle;
		}
	}

	protected override void SetLuckHp(ushort vLuckHp)
	{
		base.SetLuckHp(vLuckHp);
	}

	/// <summary>
	/// Swaps the auto button sprite. Turning auto on also arms a 1 second countdown that DoAutoRun
	/// must run down before the first automatic start.
	/// </summary>
	protected override void SetIsAuto(bool vIsAuto)
	{
		base.SetIsAuto(vIsAuto);
        if (!vIsAuto)
        {
            BaseUI.mButton_AutoObj.transform.Find("Background").GetComponent<UISprite>().spriteName = "UIB_4-1";
        }
        else
        {
            BaseUI.mButton_AutoObj.transform.Find("Background").GetComponent<UISprite>().spriteName = "UIB_4-2";
            mAutoStartDelay = (float)1;
        }
	}

	/// <summary>
	/// Hands prize display to the active sub-game, then moves to ESLOT_TOTAL, where DoShow waits
	/// for that sub-game's show step.
	/// </summary>
	private void SetGoalPrize()
	{
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            mSlotNormal.SetGoalPrize();
        }
        else if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)
        {
            mSlotBonus.SetGoalPrize();
        }
        mStage = Const_Hula.SlotStage.ESLOT_TOTAL;
	}

    /// <summary>
    /// Acts only after the stop reply has arrived (StopRecv) and only while a stop is pending as
    /// ESS_Stop. In normal, non-special mode it orders the wheels to stop; in every case it then
    /// moves the flag to ESS_Best, so DoRunning stops calling it.
    /// </summary>
    public void SetForcedStop()
    {
        if (mSendandRcv == Const_Hula.SectionState.ESS_StopRecv)
        {
            if (mbForcedStop == (byte)Const_Hula.SlotStop.ESS_Stop)
            {
                if (!bIsSpecialMode && mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
                {
                    mSlotNormal.SetWheelStage((byte)Const_Hula.SlotWheelStage.ESWS_STOP);
                }
                mbForcedStop = (byte)Const_Hula.SlotStop.ESS_Best;
            }
        }
    }

    /// <summary>
    /// Counters are zeroed so the new limits count from now. QuickStop becomes mAutoStop, which
    /// DoStartRun turns into a stop request at the start of each spin.
    /// </summary>
    private void SetSlotAutoStop(THulaSlotAutoStop vSlotAutoStop)
	{
		mSlotAutoStop = vSlotAutoStop;
		CycleTime = 0;
		CoinTime = 0;
        if (vSlotAutoStop.QuickStop)
        {
            mAutoStop = true;
        }
        else
        {
            mAutoStop = false;
        }
	}

    public void DoEffect(string vName, float vTime)
    {
        StartCoroutine(Load_Effect(vName, vTime));
    }

	/// <summary>
	/// Reads the entry message in fixed order: the mode block, then TotalCycle, then Cycle.
	/// </summary>
	public override void DoInto(object vValue = null)
	{
		ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        SetSlotMode(vMsg);
		TotalCycle = vMsg.ReadInt();
		Cycle = vMsg.ReadInt();
	}

    /// <summary>
    /// Only message version 0 is read past its first byte. The bet rate is limited to 1 or 2, with
    /// 0 or anything above 2 becoming 2 (for example 5 becomes 2, giving BaseBet 90); rate 1 gives
    /// 9.
    /// </summary>
    private void SetSlotMode(ByteArrayBuffer vMsg)
    {
        byte bVersion = vMsg.ReadByte();
        if (bVersion != 0)
        {
            return;
        }
        mGameCount = vMsg.ReadByte();
        byte betRate = vMsg.ReadByte();
        byte xMode = vMsg.ReadByte();
        mNowGameKind = (Const_Hula.SlotMode)xMode;
        // Now and next start equal, so GoInBouns and CheckIsBonusOver stay false until a stop
        // reply brings a different next mode.
        mNexGameKind = mNowGameKind;
        BetRate = betRate;
        if (BetRate <= 0 || BetRate > 2)
        {
            BetRate = 2;
        }
        if (BetRate == 1)
        {
            BaseBet = 9;
        }
        else if (BetRate == 2)
        {
            BaseBet = 90;
        }
        mBetNum.Value = BaseBet;
        // When entering while in the bonus game, the bonus layer and bonus music are shown at once
        // without the door transition.
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)
        {
            mSlotBonus.SetObjHide(false);
            mSlotNormal.SetObjHide(true);
            mSlotBonus.FirstInSet();
            mAud_BonusMusic.Play();
        }
        else
        {
            mAud_NormalMusic.Play();
        }
    }

    /// <summary>
    /// Counts down mAutoStartDelay while idle and starts a spin once it reaches zero and no request
    /// is in flight. For example, after a 1 second delay at 60 frames per second, the start happens
    /// about 60 calls later.
    /// </summary>
    public override void DoAutoRun()
	{
        if (!IsInitFinish)
        {
            return;
        }
        if (!IsAuto)
        {
            return;
        }
        if (mStage == Const_Hula.SlotStage.ESLOT_IDLE)
        {
            mAutoStartDelay -= Time.deltaTime;
            if (mAutoStartDelay > (float)0)
            {
                return;
            }
            if (mSendandRcv == Const_Hula.SectionState.ESS_None)
            {
                DoStartup();
            }
        }
    }

    /// <summary>
    /// Runs once per spin, because it leaves ESLOT_START right away. It is entered when
    /// Send_Stopdown sets that stage, so the wheels start moving before the result has arrived.
    /// </summary>
    private void DoStartRun()
	{
		if (mStage != Const_Hula.SlotStage.ESLOT_START)
		{
			return;
		}
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
          	mSlotNormal.SetWheelStage((byte)Const_Hula.SlotWheelStage.ESWS_START);
        }
        else if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)
        {
			mSlotBonus.SetGameStart();
        }
        // With quick stop on, every spin asks for a forced stop as soon as it starts.
        if (mAutoStop)
        {
			mbForcedStop = (byte)Const_Hula.SlotStop.ESS_Stop;
        }
		mStage = Const_Hula.SlotStage.ESLOT_RUNNING;
	}

	private void DoRunning()
	{
		if (mStage != Const_Hula.SlotStage.ESLOT_RUNNING)
		{
			return;
		}
		// Starts as true, so a mode that is neither normal nor bonus goes straight to ESLOT_GOAL.
		bool bGameEnd = true;
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            bGameEnd = mSlotNormal.GetWheelStage();
        }
        else if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)
        {
			bGameEnd = mSlotBonus.GetGameStage();
        }
		if (bGameEnd)
		{
			mStage = Const_Hula.SlotStage.ESLOT_GOAL;
			return;
		}
        // A pending stop is retried every frame, because SetForcedStop does nothing until the stop
        // reply has set StopRecv.
        if (mbForcedStop == (byte)Const_Hula.SlotStop.ESS_Stop)
        {
            SetForcedStop();
        }
    }

    /// <summary>
    /// In ESLOT_TOTAL it waits until the sub-game's show step reaches EWSS_PRIZE, then goes to
    /// ESLOT_CHANGE if the mode changes next and to ESLOT_END otherwise; the jackpot fields are
    /// cleared at that point.
    /// </summary>
    private void DoShow()
    {
        if (mStage == Const_Hula.SlotStage.ESLOT_TOTAL)
        {
            byte bShowStep = (byte)Const_Hula.SlotWheelShowStep.EWSS_TOTAL;
            if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
            {
				bShowStep = mSlotNormal.ShowStep;
            }
            else if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)
            {
				bShowStep = mSlotBonus.ShowStep;
            }
            if (bShowStep == (byte)Const_Hula.SlotWheelShowStep.EWSS_PRIZE)
            {
                if (GoInBouns() || CheckIsBonusOver(null))
                {
                    mStage = Const_Hula.SlotStage.ESLOT_CHANGE;
                }
                else
                {
                    mStage = Const_Hula.SlotStage.ESLOT_END;
                }
                mGetJPKind = 0;
                mGetJPMoney = 0;
            }
        }
		else if (GoInBouns() && mStage == Const_Hula.SlotStage.ESLOT_CHANGE)
		{
			// The timer drops before the step is checked, so on the first frame the new value set
			// in that step replaces the drop. The entry door runs in three timed phases: 0.4 s to
			// open, when the layers swap; 2.1 s closed; then 0.5 s before ESLOT_END. That is about
			// 3.0 s in all.
			mChangeKegTime -= Time.deltaTime;
			if (mChangeStep == (byte)Const_Hula.BonusChange.EBC_BEGIN)
			{
				mChangeStep = (byte)Const_Hula.BonusChange.EBC_OPEN;
				mChangeKegTime = (float)0.4;
				mDoorToBonus.gameObject.SetActive(true);
				mAud_BonusIn.PlayOneShot();
			}
			else if (mChangeStep == (byte)Const_Hula.BonusChange.EBC_OPEN)
			{
				if (mChangeKegTime < (float)0)
				{
					mSlotNormal.SetObjHide(true);
					mSlotBonus.SetObjHide(false);
					mChangeStep = (byte)Const_Hula.BonusChange.EBC_CLOSE;
					mChangeKegTime = (float)2.1;
				}
			}
			else if (mChangeStep == (byte)Const_Hula.BonusChange.EBC_CLOSE)
			{
				if (mChangeKegTime < (float)0)
				{
					mChangeStep = (byte)Const_Hula.BonusChange.EBC_END;
					mChangeKegTime = 0.5f;
				}
			}
			else if (mChangeStep == (byte)Const_Hula.BonusChange.EBC_END)
			{
				if (mChangeKegTime < (float)0)
				{
					mStage = Const_Hula.SlotStage.ESLOT_END;
				}
			}
		}
        else if (CheckIsBonusOver(null) && mStage == Const_Hula.SlotStage.ESLOT_CHANGE)
		{
			// The exit door uses shorter phases, 0.38 s, 0.1 s and 0.2 s (about 0.68 s in all),
			// and plays no sound.
			mChangeKegTime -= Time.deltaTime;
			if (mChangeStep == (byte)Const_Hula.BonusChange.EBC_BEGIN)
			{
				mChangeStep = (byte)Const_Hula.BonusChange.EBC_OPEN;
				mChangeKegTime = (float)0.38;
				mDoorOutBonus.gameObject.SetActive(true);
			}
			else if (mChangeStep == (byte)Const_Hula.BonusChange.EBC_OPEN)
			{
				if (mChangeKegTime < (float)0)
				{
					mSlotBonus.SetObjHide(true);
					mSlotNormal.SetObjHide(false);
					mChangeStep = (byte)Const_Hula.BonusChange.EBC_CLOSE;
					mChangeKegTime = (float)0.1;
				}
			}
			else if (mChangeStep == (byte)Const_Hula.BonusChange.EBC_CLOSE)
			{
				if (mChangeKegTime < (float)0)
				{
					mChangeStep = (byte)Const_Hula.BonusChange.EBC_END;
					mChangeKegTime = (float)0.2;
				}
			}
			else if (mChangeStep == (byte)Const_Hula.BonusChange.EBC_END)
			{
				if (mChangeKegTime < (float)0)
				{
					mStage = Const_Hula.SlotStage.ESLOT_END;
				}
			}
		}
	}

    /// <summary>
    /// Resets the round, re-arms the 1 second auto delay when auto is on, and returns to idle so
    /// the next DoStartup can go ahead.
    /// </summary>
    private void DoEnd()
    {
        if (mStage != Const_Hula.SlotStage.ESLOT_END)
        {
            return;
        }

        DoReset();
        if (IsAuto)
        {
            mAutoStartDelay = (float)1;
        }
        mStage = Const_Hula.SlotStage.ESLOT_IDLE;
    }

	public override void DoReset()
	{
        // Must run before the mode shift below, because it uses GoInBouns and CheckIsBonusOver;
        // once now equals next, both return false.
        ResetActorHidden();
		mPreGameKind = mNowGameKind;
		mNowGameKind = mNexGameKind;
		mSendandRcv = Const_Hula.SectionState.ESS_None;
		mbForcedStop = 0;
	}

	/// <summary>
	/// Clears the transition state. When entering the bonus game it shows the bonus layer, hides
	/// the door, plays the line-number and button animations and switches to bonus music. When
	/// leaving, it restores the normal layer, hides the exit door, rewinds the animations and
	/// switches music back.
	/// </summary>
	private void ResetActorHidden()
	{
		mGetJPKind = 0;
		mGetJPMoney = 0;
		mChangeStep = 0;
		mChangeKegTime = (float)0;
		if (GoInBouns())
		{
			mSlotBonus.SetObjHide(false);
			mSlotNormal.SetObjHide(true);
			mSlotBonus.FirstInSet();
			mDoorToBonus.gameObject.SetActive(false);
			mLineNumber.Play("UI_L_A1");
			mBelowButton.Play();
			mAud_NormalMusic.Stop();
			mAud_BonusMusic.Play();
		}
		else if (CheckIsBonusOver(null))
		{
			mSlotBonus.SetObjHide(true);
			mSlotNormal.SetObjHide(false);
			mDoorOutBonus.gameObject.SetActive(false);
			// Passes 0 and 1, which StopResetEffect matches against the eStopEffect values.
			StopResetEffect(0);
			StopResetEffect(1);
			mAud_NormalMusic.Play();
			mAud_BonusMusic.Stop();
		}
    }

	public override void DoOpenLottery(object vValue = null)
	{
	}

	public override void DoRecord(object vValue = null)
	{
	}

	public override void DoBet(object vValue = null)
	{
		if (!CheckCanBet())
		{
			return;
		}
		// vValue must be a boxed int, or the cast throws. The bet button passes 0, which toggles
		// the rate between 1 and 2; a nonzero value is stored as given. For example, rate 2 with
		// input 0 gives rate 1 and BaseBet 9.
		int vBetRate = (int)vValue;
		if (vBetRate == 0)
		{
			if (BetRate == 2)
			{
				BetRate = 1;
			}
			else
			{
				BetRate = 2;
			}
		}
		else
		{
			BetRate = vBetRate;
		}
        if (BetRate == 1)
        {
            BaseBet = 9;
        }
        else
        {
            BaseBet = 90;
        }
        mBetNum.Value = BaseBet;
        mAud_Button_Bet.PlayOneShot();
    }

    public override void DoStartup()
    {
        if (mStage != Const_Hula.SlotStage.ESLOT_IDLE)
        {
            return;
        }
        // When an auto-stop limit is reached, the auto-stop window opens and no start request is
        // sent.
        if (CheckStopAutoRun())
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(121));
            return;
        }
        Send_Startup();
    }

    public override void DoStopdown(object vValue = null)
    {
    }

    public override void DoBalance()
    {
        if (!CheckCanBalance())
        {
            return;
        }
        SetGoalPrize();
    }

    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (mSlotAutoStop == null) return;
        if (!IsAuto) return;
        if (mSlotAutoStop.Cyclelimit)
        {
            CycleTime++;
        }
    }

    private void Button_Click(object iObject)
	{
		switch ((byte)iObject)
		{
			case 1:
				DoBet(0);
				break;
			case 2:
				// A stop can be requested only while the wheels run and only once per spin;
				// DoReset clears the flag.
				if (mStage == Const_Hula.SlotStage.ESLOT_RUNNING && mbForcedStop == 0)
				{
					mbForcedStop = 1;
					mAud_Button_Stop.PlayOneShot();
				}
				break;
			case 3:
				DoStartup();
				break;
		}
	}

	protected override void Send_Info()
	{
		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(121, Button_SlotDataInfo_Close, ""));
	}

	protected override void Send_Quit()
	{
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(35, 4, vMsg);
	}

	protected override void Send_Keep()
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(35, 9, vMsg);
	}

	protected override void Send_Startup()
	{
		// Each of these checks returns after only a log line, so the stage and request state stay
		// as they were.
		if (RegID == 0)
		{
			Debug.Log("SlotData Error");
			return;
		}
		if (TableID == 0)
		{
			Debug.Log("SlotData Error");
			return;
		}
		if (BetRate <= 0)
		{
			Debug.Log("SlotData Error");
			return;
		}
		if (mSendandRcv != Const_Hula.SectionState.ESS_None)
		{
			Debug.Log("mSendandRcv Error");
			return;
		}
        // For example, with 50 chips and BaseBet 90, DoRate is called instead of starting a spin.
        if (PlayerHaveChip < BaseBet)
        {
            DoRate();
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)BetRate);
		GameInfo.NetMgr.SendMessage(35, 5, vMsg);
		// Marking StartSend makes later starts fail the mSendandRcv check until a reply or a reset
		// sets it back to ESS_None.
		mSendandRcv = Const_Hula.SectionState.ESS_StartSend;
		mAud_Button_Start.PlayOneShot();
    }

	/// <summary>
	/// Sends an empty stop request and sets ESLOT_START, so DoStartRun starts the wheels on the
	/// next Update while the result is still on its way.
	/// </summary>
	protected override void Send_Stopdown(object vValue = null)
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(35, 6, vMsg);
		mSendandRcv = Const_Hula.SectionState.ESS_StopSend;
		mStage = Const_Hula.SlotStage.ESLOT_START;
	}

    public override void Send_SupplyStopdown()
    {
        Send_Stopdown();
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
	{
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(35, 7, vMsg);
	}

	/// <summary>
	/// On a nonzero status, one message may come from the 9 or 8 branch and a second from the
	/// ErrorString lookup. Status 3 keeps the request state and sends the stop request again. Every
	/// other status frees mSendandRcv, and auto mode is turned off except for statuses 3 and 4.
	/// </summary>
	public override void Rcv_Startup(ByteArrayBuffer vMsg)
	{
		byte vStatus = vMsg.ReadByte();
		if (vStatus != 0)
		{
			Debug.Log("Hula_005 Err: " + vStatus);

			if (vStatus == 9)
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60011), null));
			else if (vStatus == 8)
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009), null));
			else if (vStatus == 3)
				Send_SupplyStopdown();

            if (vStatus < Const_SanGo.ErrorString.Length)
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_SanGo.ErrorString[vStatus]), null));

			if (vStatus != 3)
				mSendandRcv = Const_Hula.SectionState.ESS_None;
            if (vStatus != 3 && vStatus != 4 && IsAuto)
            {
                IsAuto = false;
            }
			return;
		}
        int nPlayerHaveChip = vMsg.ReadInt();
        // Cycle counts only non-bonus starts, while TotalCycle counts every start.
        if (!IsBonus)
        {
            Cycle++;
        }
        TotalCycle++;
        mPlayerHaveChip = nPlayerHaveChip;
        PlayerCoin.Value = mPlayerHaveChip;
		mSendandRcv = Const_Hula.SectionState.ESS_StartRecv;

        // Counts this spin toward the cycle limit, then asks for the result straight away.
        DoAutoStopInfo(0);
        Send_Stopdown();
    }

	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{
		// On error the spin is dropped back to idle with no request in flight.
		byte vStatus = vMsg.ReadByte();
		if (vStatus != 0)
		{
            Debug.Log("Hula_006_Err: " + vStatus);
            mStage = Const_Hula.SlotStage.ESLOT_IDLE;
            mSendandRcv = Const_Hula.SectionState.ESS_None;
			return;
		}
        // Reads the reply in fixed order: int chips, byte next mode, lottery object, byte game
        // count. The code label is built from the symbols before they are checked.
        Cycle += 1;
        mPlayerHaveChip = vMsg.ReadInt();
        byte nNexKind = vMsg.ReadByte();
        rHulaLottery prizeReult = new rHulaLottery(true);
        prizeReult = vMsg.ReadObject(prizeReult);
        byte nGameCount = vMsg.ReadByte();
        EncryptionResult(prizeReult.Lottery);

        mPrizeResult = prizeReult;
		// In normal mode all 15 symbols must lie in 1..10. On failure a message opens and the
		// method returns, after mPrizeResult has been replaced but before mNexGameKind, mGameCount
		// and mSendandRcv are set.
		if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
		{
			for (int i = 0; i < 15; i++)
			{
				if (mPrizeResult.Lottery[i] <= 0 || mPrizeResult.Lottery[i] > 10)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Hula.Stop_ErrorSP, null));
					return;
				}
			}
		}
        mNexGameKind = (Const_Hula.SlotMode)nNexKind;
        mGameCount = nGameCount;
        if (!IsPlayedGame)
        {
            IsPlayedGame = true;
        }
		// StopRecv is what allows SetForcedStop to act on a pending stop.
		mSendandRcv = Const_Hula.SectionState.ESS_StopRecv;
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            mSlotNormal.CheckPrize();
        }

		// Unused assets are released every tenth cycle, for example at Cycle 10, 20 and 30.
		if (Cycle % 10 == 0)
		{
			Resources.UnloadUnusedAssets();
		}
		
		RandomEffect();
				
		DoRecord();
	}

	public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		byte vStatus = vMsg.ReadByte();
		// On success the new balance is shown, and auto play resumes straight away if it is still
		// on. On any failure auto play is turned off, after a shop prompt for status 1 or a
		// message for status 99.
		if (vStatus == 0)
		{
			mPlayerHaveChip = vMsg.ReadInt();
			PlayerCoin.Value = mPlayerHaveChip;
            IsOpenAuto = true;
            if (IsAuto)
            {
                DoStartup();
            }
		}
		else
		{
			if (vStatus == 1)
			{
				string vTextContent = ShopIntroduction + Const_Common.GetDataString(60061);
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", vTextContent, Const_Common.GetDataString(65111), Button_OpenShop));
			}
			else if(vStatus == 99)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292), null));
			}
			IsAuto = false;
		}
	}

	/// <summary>
	/// Marks LottoryGet so CheckStopAutoRun can stop auto play, stores the jackpot kind and amount,
	/// and adds the amount to the chip count.
	/// </summary>
	public void Rcv_GetJPMoney(ByteArrayBuffer vMsg)
	{
		mSlotAutoStop.LottoryGet = true;
		mGetJPKind = vMsg.ReadByte();
		mGetJPMoney = vMsg.ReadULong();
		mPlayerHaveChip += (int)mGetJPMoney;
		DoRecord();
	}

	/// <summary>
	/// Moves a jackpot display from its current number to the new one over 1 second. The big
	/// jackpot uses HulaPrize[0] and is skipped when RegID is 1. Each mini kind applies only at its
	/// own RegID (2, 3 or 4, using HulaPrize[1] to [3]), and any other kind returns early. The cast
	/// comes before the division, so with HulaPrize[1] = 12345 and ExchengRate 100 the target is
	/// 123.
	/// </summary>
	public void SetPrize(int iKind)
	{
		ulong vLuckPrize = 0L;
        int vBase = 0;
        int vGet = 0;

        if (iKind == (int)eLotteryKind.ErLotteryMegaHuly)
        {
            if (mJackPot_Big == null) return;

            if (RegID == 1) return;
            vLuckPrize = GameInfo.JPMgr.HulaPrize[0];
            vBase = mJackPot_Big.Value;
            vGet = (int)vLuckPrize / ExchengRate;
			mJackPot_Big.NumJumper(vBase, vGet, (float)1);
            return;
        }
        switch (iKind)
        {
            case (int)eLotteryKind.ErLotteryMiniHuly1:
                {
                    if (RegID != 2) return;
                    if (RegID == 1) return;
                    vLuckPrize = GameInfo.JPMgr.HulaPrize[1];
                }
                break;
            case (int)eLotteryKind.ErLotteryMiniHuly2:
                {
                    if (RegID != 3) return;
                    if (RegID == 1) return;
                    vLuckPrize = GameInfo.JPMgr.HulaPrize[2];
                }
                break;
            case (int)eLotteryKind.ErLotteryMiniHuly3:
                {
                    if (RegID != 4) return;
                    if (RegID == 1) return;
                    vLuckPrize = GameInfo.JPMgr.HulaPrize[3];
                }
                break;
            default:
                return;
        }
        if (mJackPot_Small == null) return;
        vBase = mJackPot_Small.Value;
        vGet = (int)vLuckPrize / ExchengRate;
		mJackPot_Small.NumJumper(vBase, vGet, (float)1);
    }

	/// <summary>
	/// Random.Range with int bounds leaves out the upper bound, so random falls in 1..199. The
	/// values 10 and 11 play the monkey, 20 and 21 play the bird, 30 plays the bird and the hula,
	/// 40 plays all three, and the other 193 values play nothing.
	/// </summary>
	private void RandomEffect()
	{
        int random = Random.Range(1, 200);
		if (random >= 10 && random <= 11)
		{
			mJumpMonkey.gameObject.SetActive(true);
			mJumpMonkey.Play();
		}
		else if (random >= 20 && random <= 21)
		{
			mFlyingBird.Play();
		}
		else if (random == 30)
        {
			mFlyingBird.Play();
            mAboveHula.Play();
        }
		else if (random == 40)
		{
            mJumpMonkey.gameObject.SetActive(true);
            mJumpMonkey.Play();
            mFlyingBird.Play();
            mAboveHula.Play();
        }
	}

    /// <summary>
    /// The animation is disabled, rewound and sampled so the object is posed at its first frame,
    /// then stopped and enabled again so a later Play starts clean.
    /// </summary>
    public void StopResetEffect(byte vKind)
    {
        switch (vKind)
        {
            case (byte)eStopEffect.EStopUI_L_A1:
				mLineNumber.enabled = false;
				mLineNumber.Rewind();
				mLineNumber.Sample();
				mLineNumber.Stop();
				mLineNumber.enabled = true;
                break;
            case (byte)eStopEffect.EStopUI_Normal:
				mBelowButton.enabled = false;
				mBelowButton.Rewind();
				mBelowButton.Sample();
				mBelowButton.Stop();
				mBelowButton.enabled = true;
                break;
        }
    }

    /// <summary>
    /// Turns the 15 symbols into a display code. A value above 10 becomes 'x'; a value from 0 to 10
    /// picks the character at that index in the 11-character table. Each character is then XORed
    /// with the key character at position i % 5 and followed by a space. vLot must hold at least 15
    /// entries.
    /// </summary>
    private void EncryptionResult(byte[] vLot)
    {
        string eAward = "zersfwlcbkj";
        string eRand = "95278";
        string sEncrypt = "";

        for (int i = 0; i < 15; i++)
        {
            char eLot;
            if (vLot[i] > 10)
            {
                eLot = 'x';
            }
            else
            {
                eLot = eAward[vLot[i]];
            }
            sEncrypt += ((char)(eLot ^ eRand[i % 5])).ToString() + " ";
        }
        mEncryptChar = sEncrypt;
        mEncryptObj.text = mEncryptChar;
    }

	public override void Rcv_UseItem()
	{
		BaseUI.ItemBar.DoUseItem(true);
	}

    public void Free()
    {
    }


    private bool mIsInitFinish;
    /// <summary>
    /// Stage of the spin state machine; only IDLE accepts a new start.
    /// </summary>
    private Const_Hula.SlotStage mStage;
	private Const_Hula.SlotMode mPreGameKind;
	private Const_Hula.SlotMode mNowGameKind;
	private Const_Hula.SlotMode mNexGameKind;
    private Const_Hula.SectionState mSendandRcv;

    /// <summary>
    /// The normal and bonus sub-games; only the one matching mNowGameKind gets calls.
    /// </summary>
    public OHulaNormal mSlotNormal;
    public OHulaBonus mSlotBonus;
    private Animation mDoorToBonus;
    private Animation mDoorOutBonus;
    public Animation mAboveHula;
    public Animation mBelowButton;
    public Animation mLineNumber;
    public Animation mButterfly;
    public Animation mJumpMonkey;
    public Animation mFlyingBird;
    private int mPlayerHaveChip;
    private OUINum mPlayerCoin;
    private OUINum mBetNum;
    private OUINum mGetNum;
	private OUINum mJackPot_Big;
	private OUINum mJackPot_Small;
    private UISprite mBonusWords1;
    private UISprite mBonusWords2;
    private UISprite mBonusMoneyTitle;
    private OUINum mBonusMoney;
	private Material[] mBaseMat_O;
    private rHulaLottery mPrizeResult;
    private UILabel mEncryptObj;
    private string mEncryptChar = "";
    private byte mGameCount;
    private bool mbIsSpecialMode;
    private byte mbForcedStop;
    private bool mAutoStop;
    /// <summary>
    /// Seconds left before the next automatic start; SetIsAuto and DoEnd set it to 1.
    /// </summary>
    private float mAutoStartDelay = -1f;
    /// <summary>
    /// Step and countdown of the door transition in DoShow; ResetActorHidden clears both.
    /// </summary>
    private byte mChangeStep;
    private float mChangeKegTime;
    /// <summary>
    /// Last jackpot kind and amount from Rcv_GetJPMoney, cleared when DoShow leaves ESLOT_TOTAL.
    /// </summary>
    private byte mGetJPKind;
    private ulong mGetJPMoney;
	public TAudio mAud_NormalMusic;
	public TAudio mAud_BonusMusic;
	public TAudio mAud_Button_Stop;
	public TAudio mAud_Button_Bet;
	public TAudio mAud_Button_Start;
	public TAudio mAud_WheelStop;
	public TAudio mAud_GetCoin;
	public TAudio mAud_Line;
	public TAudio mAud_BonusRun;
	public TAudio mAud_BonusIn;
}
