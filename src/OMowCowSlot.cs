/*
 * Runs one three-reel slot machine as a Unity component on top of OBaseSlot. Player presses go
 * through DoButton, which picks a step from mStatus. DoBet moves to BET. DoStartup sends a startup
 * request. Rcv_Startup spins the reels and asks for stop data. Rcv_Stopdown stores the server's
 * prize and mode and moves to STARTUP. Each DoStopdown stops one reel, and DoBalance reads the
 * symbols, checks them against the server prize and starts Balancing, which pays out, switches
 * mode and resets to NONE. Modes are compared two ways: mNowMode holds the mode before the spin
 * and mGameMode the mode the server just reported, and DoChangeMode and the bonus checks depend on
 * that difference. Reels, materials, audio clips and the auto effect load in coroutines after
 * Awake.
 */
using System;
using System.Collections;
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

public class OMowCowSlot : OBaseSlot
{
	/// <summary>
	/// Casts the shared base UI to this slot's UI type on every access; the explicit cast throws if
	/// mUI holds another type.
	/// </summary>
	public TUI_MowCowSLot UI
	{
		get
		{
			return this.GetUI();
		}
	}

	/// <summary>
	/// Assigning goes through SetSlotAutoStop, which also zeroes BonusTime, CycleTime and CoinTime,
	/// so new auto-stop settings always start counting from zero.
	/// </summary>
	public TMowCowSlotAutoStop SlotAutoStopInfo
	{
		get
		{
			return this.GetSlotAutoStop();
		}
		set
		{
			this.SetSlotAutoStop(value);
		}
	}

	public OUIMowCowBar FBarI
	{
		get
		{
			return this.mFBarI;
		}
	}

	public OUIMowCowBar FBarII
	{
		get
		{
			return this.mFBarII;
		}
	}

	public OUIMowCowBar FBarIII
	{
		get
		{
			return this.mFBarIII;
		}
	}

	public OUIMowCowMachine Machine
	{
		get
		{
			return this.mMachine;
		}
	}

	public eMowCowGameKind NowMode
	{
		get
		{
			return this.mNowMode;
		}
		set
		{
			this.mNowMode = value;
		}
	}

	public eMowCowGameKind GameMode
	{
		get
		{
			return this.mGameMode;
		}
		set
		{
			this.mGameMode = value;
		}
	}

	/// <summary>
	/// Prize, Pic, Line, Order and Rate read the current spin's open data, filled by DoOpenLottery
	/// and cleared by DoReset.
	/// </summary>
	public eMowCowPrize Prize
	{
		get
		{
			return this.mOpenData.Prize;
		}
	}

	public eMowCowPic Pic
	{
		get
		{
			return this.mOpenData.Pic;
		}
	}

	public eMowCowStatus Status
	{
		get
		{
			return this.mStatus;
		}
		set
		{
			this.mStatus = value;
		}
	}

	public int Line
	{
		get
		{
			return this.mOpenData.Line;
		}
	}

	public int Order
	{
		get
		{
			return this.mOpenData.Order;
		}
	}

	/// <summary>
	/// The setter only pushes the value to the UI credit display through SetBetCredit.
	/// </summary>
	public int BetCredit
	{
		get
		{
			return this.mBetCredit;
		}
		set
		{
			this.SetBetCredit(value);
		}
	}

	/// <summary>
	/// The setter pushes the win amount to the UI hit display through SetGetCoin.
	/// </summary>
	public int GetCoin
	{
		get
		{
			return this.mGetCoin;
		}
		set
		{
			this.SetGetCoin(value);
		}
	}

	public byte StopCount
	{
		get
		{
			return this.mStopCount;
		}
	}

	public byte BetMultiple
	{
		get
		{
			return this.mBetMultiple;
		}
		set
		{
			this.mBetMultiple = value;
		}
	}

	public byte Rate
	{
		get
		{
			return this.mOpenData.Rate;
		}
	}

	public byte BonusPicKind
	{
		get
		{
			return this.mBonusPicKind;
		}
		set
		{
			this.mBonusPicKind = value;
		}
	}

	/// <summary>
	/// RB and BB setters store the count and mirror it to the UI; UpdateBonusCount feeds them from
	/// the server-side counters mBBNowCount and mRBNowCount.
	/// </summary>
	public ushort RB
	{
		get
		{
			return this.mRBCount;
		}
		set
		{
			this.SetRBCount(value);
		}
	}

	public ushort BB
	{
		get
		{
			return this.mBBCount;
		}
		set
		{
			this.SetBBCount(value);
		}
	}

	public byte BBBonusCount
	{
		get
		{
			return this.mBBBonusCount;
		}
		set
		{
			this.mBBBonusCount = value;
		}
	}

	public byte RegBonusNum
	{
		get
		{
			return this.mRegBonusNum;
		}
		set
		{
			this.mRegBonusNum = value;
		}
	}

	public byte RegBonusCount
	{
		get
		{
			return this.mRegBonusCount;
		}
		set
		{
			this.mRegBonusCount = value;
		}
	}

	/// <summary>
	/// Set true by Rcv_Stopdown once server stop data is stored; CheckCanStopdown refuses every
	/// stop until then.
	/// </summary>
	public bool IsGetStopDowm
	{
		get
		{
			return this.mIsGetStopDowm;
		}
		set
		{
			this.mIsGetStopDowm = value;
		}
	}

	/// <summary>
	/// Makes Send_SupplyStopdown act at most once per spin; DoStartup clears it before each startup
	/// request.
	/// </summary>
	public bool IsSetStopDown
	{
		get
		{
			return this.mIsSetStopDown;
		}
		set
		{
			this.mIsSetStopDown = value;
		}
	}

	public bool IsInitFinish
	{
		get
		{
			return this.mIsInitFinish;
		}
		set
		{
			this.mIsInitFinish = value;
		}
	}

	public int NowCoin
	{
		get
		{
			return this.mNowCoin;
		}
		set
		{
			this.mNowCoin = value;
		}
	}

	/// <summary>
	/// Count, Count2 and Count3 setters store the byte and mirror it to the matching UI number.
	/// </summary>
	public byte Count
	{
		get
		{
			return this.mCount;
		}
		set
		{
			this.SetCount(value);
		}
	}

	public byte Count2
	{
		get
		{
			return this.mCount2;
		}
		set
		{
			this.SetCount2(value);
		}
	}

	public byte Count3
	{
		get
		{
			return this.mCount3;
		}
		set
		{
			this.SetCount3(value);
		}
	}

	/// <summary>
	/// mUI must be fetched before the audio lookups and Init, because each of them finds children
	/// under that UI.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		base.transform.localPosition = new Vector3(105f, -220f, 200f);
		base.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
		base.transform.localScale = new Vector3(47f, 47f, 47f);
		this.mUI = GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
		// Assigning through the property also resets the auto-stop counters.
		this.SlotAutoStopInfo = new TMowCowSlotAutoStop();
		this.mAud_BarStartUp = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/Audios/Aud_BarStartUp"), eAudio.Sound);
		this.mAud_BarBet = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/Audios/Aud_BarBet"), eAudio.Sound);
		this.mAud_BarStop = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/Audios/Aud_BarStop"), eAudio.Sound);
		this.mAud_Prize = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/Audios/Aud_Prize"), eAudio.Sound);
		this.mAud_ArtWord = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/Audios/Aud_ArtWord"), eAudio.Sound);
		this.mAud_BonusReady = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/Audios/Aud_BonusReady"), eAudio.Sound);
		// The three bonus tracks are registered as Music, while the short cues above are
		// registered as Sound.
		this.mAud_Bonus = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/Audios/Aud_Bonus"), eAudio.Music);
		this.mAud_JcianBonus = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/Audios/Aud_JcainBonus"), eAudio.Music);
		this.mAud_ReadyBonus = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/Audios/Aud_ReadyBonus"), eAudio.Music);
		this.Init();
	}

	protected override void Update()
	{
		base.Update();
		// Counts the post-startup input lock down each frame; DoButton ignores presses while it is
		// above zero.
		this.mBetDelayTime -= Time.deltaTime;
	}

	/// <summary>
	/// Copies the server bonus counters into the displayed BB and RB values.
	/// </summary>
	private void UpdateBonusCount()
	{
		this.BB = this.mBBNowCount;
		this.RB = this.mRBNowCount;
	}

	/// <summary>
	/// The reels are created in a coroutine after the bar material loads, so FBarI to FBarIII stay
	/// null for a while after Init returns; SetIsAuto checks them for null.
	/// </summary>
	protected override void Init()
	{
		GameInfo.CoroutineMgr.StartCoroutine(this.SetSlotBar(), null);
		this.mMachine = base.transform.gameObject.AddComponent<OUIMowCowMachine>();
		this.mMachine.Slot = this;
		// Clears the per-spin prize, picture, line, order and rate.
		this.mOpenData = default(rMowCowRand);
		this.mCountObj = this.mUI.FindChild("Panel_MowCowSlot/UI/N04/COUNT").gameObject;
		this.mCountObj.SetActive(false);
		this.mCount2Obj = this.mUI.FindChild("Panel_MowCowSlot/UI/N04/COUNT2").gameObject;
		this.mCount2Obj.SetActive(false);
		base.StartCoroutine(this.Load_Audio());
		// The base bet is 3 coins: CheckCanBet requires Coin of at least this, and Rcv_Startup
		// adds it to CoinIn on every spin.
		this.BaseBet = 3;
	}

	/// <summary>
	/// Waits for the bar material, then attaches a reel component to each of the children Bar1 to
	/// Bar3. BarIDs 1 to 3 match GetBar and the reel ids used by DoStopdown. All three reels share
	/// the same mMat_Bar, which is null if the bundle did not load.
	/// </summary>
	private IEnumerator SetSlotBar()
	{
		yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadMatBar(), null);
		this.mFBarI = base.transform.Find("Bar1").gameObject.AddComponent<OUIMowCowBar>();
		this.mFBarI.BarID = 1;
		this.mFBarI.Speed = this.Speed;
		this.mFBarI.Slot = this;
		this.mFBarI.TotalMat_Bar = this.mMat_Bar;
		this.mFBarII = base.transform.Find("Bar2").gameObject.AddComponent<OUIMowCowBar>();
		this.mFBarII.BarID = 2;
		this.mFBarII.Speed = this.Speed;
		this.mFBarII.Slot = this;
		this.mFBarII.TotalMat_Bar = this.mMat_Bar;
		this.mFBarIII = base.transform.Find("Bar3").gameObject.AddComponent<OUIMowCowBar>();
		this.mFBarIII.BarID = 3;
		this.mFBarIII.Speed = this.Speed;
		this.mFBarIII.Slot = this;
		this.mFBarIII.TotalMat_Bar = this.mMat_Bar;
		yield break;
	}

	private IEnumerator LoadMatBar()
	{
		TResObject vObject = new TResObject();
		string tmp_BundlePath = string.Empty;
		// Bundle path is persistentDataPath/Resources/ + language path + Games/MowCowSlot/Mats/.
		tmp_BundlePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/MowCowSlot/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tmp_BundlePath, "Mat_MowCowBar", vObject, false, true), null);
		this.mMat_Bar = (vObject.Obj as GameObject);
		// The loaded object is attached to the UI's common bone only when loading produced a
		// GameObject.
		if (this.mMat_Bar != null)
		{
			this.mUI.AddToBone(this.mMat_Bar, "", eBone.Common);
		}
		// The resource holder is disposed once its object has been taken out.
		vObject.Dispose();
		yield break;
	}

	/// <summary>
	/// Releases each of the nine audio entries registered in Awake and drops the cached scene
	/// references.
	/// </summary>
	private void OnDestroy()
	{
		this.mAud_Bonus.Free();
		this.mAud_JcianBonus.Free();
		this.mAud_ReadyBonus.Free();
		this.mAud_BarStartUp.Free();
		this.mAud_BarBet.Free();
		this.mAud_BarStop.Free();
		this.mAud_Prize.Free();
		this.mAud_ArtWord.Free();
		this.mAud_BonusReady.Free();
		this.mCountObj = null;
		this.mCount2Obj = null;
		this.mAutoArt = null;
	}

	/// <summary>
	/// Every network request here uses main id 42 with its own sub id (4 quit, 9 keep, 7 change
	/// coin, 5 startup, 6 stopdown), and each returns without sending when the player is not logged
	/// in.
	/// </summary>
	protected override void Send_Quit()
	{
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		ByteArrayBuffer theMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(42, 4, theMsg);
	}

	protected override void Send_Keep()
	{
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		ByteArrayBuffer theMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(42, 9, theMsg);
	}

	protected override void Send_Info()
	{
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		// The info request opens the slot data window locally instead of sending a message; the
		// close button calls Button_SlotDataInfo_Close.
		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(123, new OnUIClickEvent(this.Button_SlotDataInfo_Close), ""));
	}

	protected override void Send_ChangeCoin(int vLimitMoney)
	{
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		ByteArrayBuffer theMsg = new ByteArrayBuffer();
		// The only payload is the requested coin limit as an int.
		theMsg.WriteInt(vLimitMoney);
		GameInfo.NetMgr.SendMessage(42, 7, theMsg);
	}

	protected override void Send_Startup()
	{
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		ByteArrayBuffer theMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(42, 5, theMsg);
	}

	protected override void Send_Stopdown(object vValue = null)
	{
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		ByteArrayBuffer theMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(42, 6, theMsg);
	}

	/// <summary>
	/// Starts the reels and asks for stop data locally, without waiting for a startup reply. Unlike
	/// Rcv_Startup it does not change Cycle, TotalCycle, Coin, CoinIn or BonusMoney. IsSetStopDown
	/// is set last so that repeat calls do nothing until DoStartup clears it.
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
		this.DoPlaySound(eMowCowSound.STARTSOUND);
		this.DoAutoStopInfo(0);
		this.Send_Stopdown(null);
		this.IsSetStopDown = true;
	}

	public override void Rcv_Startup(ByteArrayBuffer vMsg)
	{
		// The coin value is read before the check; when startup is not allowed the reply is
		// dropped and no state changes.
		int tCoin = vMsg.ReadInt();
		if (!this.CheckCanStartup())
		{
			return;
		}
		this.IsGetStopDowm = false;
		this.DoPlaySound(eMowCowSound.STARTSOUND);
		this.FBarI.DoStartUp();
		this.FBarII.DoStartUp();
		this.FBarIII.DoStartUp();
		this.mMachine.PlayBetAnimation();
		// Cycle counts only non-bonus spins, while TotalCycle counts every spin.
		if (!this.IsBonus)
		{
			this.Cycle++;
		}
		this.TotalCycle++;
		this.Coin = tCoin;
		// During a bonus each spin takes the bet multiple out of the running bonus total, for
		// example 1 in JaCin modes or 3 in big bonus.
		if (this.IsBonus)
		{
			this.BonusMoney -= (int)this.mBetMultiple;
		}
		this.CoinIn += this.BaseBet;
		// Counts one spin toward the auto-stop cycle limit.
		this.DoAutoStopInfo(0);
		// Stop data is requested right away, so the reels spin while Rcv_Stopdown is pending.
		this.Send_Stopdown(null);
	}

	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{
		// The read order must match the server layout: int coin, byte mode, byte prize kind, byte
		// rate, byte bonus kind, two bools, then extra fields that depend on the mode.
		int tNowCoin = vMsg.ReadInt();
		byte tGameMode = vMsg.ReadByte();
		byte tPrizeKind = vMsg.ReadByte();
		byte tPrizeRate = vMsg.ReadByte();
		this.mGameMode = (eMowCowGameKind)tGameMode;
		this.mBonusKind = vMsg.ReadByte();
		bool tIsBigBonusorRBGet = vMsg.ReadBool();
		bool tIsReplay = vMsg.ReadBool();
		if (this.mBonusKind != 0)
		{
			if (this.mBonusKind == 1)
			{
				// Bonus kind 1 always shows the big-bonus portent.
				this.mMachine.SetPortentLight();
				GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentBigBonus(), null);
			}
			else if (UnityEngine.Random.Range(0, 1) == 0)
			{
				this.mMachine.SetPortentLight();
				GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentBigBonus(), null);
			}
			else
			{
				this.mMachine.SetPortentLight();
				GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentReguBonus(), null);
			}
			// The bonus hint is consumed here so that it plays only once.
			this.mBonusKind = 0;
			GameInfo.CoroutineMgr.StartCoroutine(this.BonusReadySound(), null);
		}
		if (tIsBigBonusorRBGet)
		{
			GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentMeteor(), null);
		}
		if (tIsReplay)
		{
			this.mMachine.SetLionLight(true);
		}
		// Big-bonus modes carry three bytes and two ushort counters; JaCin carries one byte and
		// the two counters, with RegBonusNum fixed at 1; other modes carry nothing more. The
		// counters are only shown when UpdateBonusCount runs.
		if (this.mGameMode == eMowCowGameKind.FGMKind_BigBonus || this.mGameMode == eMowCowGameKind.FGMKind_BigBonusJC)
		{
			this.BBBonusCount = vMsg.ReadByte();
			this.RegBonusNum = vMsg.ReadByte();
			this.RegBonusCount = vMsg.ReadByte();
			this.mBBNowCount = vMsg.ReadUShort();
			this.mRBNowCount = vMsg.ReadUShort();
		}
		else if (this.mGameMode == eMowCowGameKind.FGMKind_JaCinBonus)
		{
			this.RegBonusCount = vMsg.ReadByte();
			this.RegBonusNum = 1;
			this.mBBNowCount = vMsg.ReadUShort();
			this.mRBNowCount = vMsg.ReadUShort();
		}
		// The new balance is held in NowCoin; Balancing copies it into Coin after the prize
		// animation, so the display changes only after the flash.
		this.NowCoin = tNowCoin;
		this.DoOpenLottery(new rMowCowPrizeData(tPrizeKind, tPrizeRate));
		// Moving to STARTUP makes DoButton route later presses to DoStopdown.
		this.mStatus = eMowCowStatus.STARTUP;
		this.IsGetStopDowm = true;
		if (!this.IsPlayedGame)
		{
			this.IsPlayedGame = true;
		}
	}

	/// <summary>
	/// Error 0 sets Coin to the returned limit, enables the auto button and turns auto on if it was
	/// requested earlier. Error 1 shows a shop prompt, and any other code is only logged.
	/// </summary>
	public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		int tErrorCode = (int)vMsg.ReadByte();
		int tLimitMoney = vMsg.ReadInt();
		if (tErrorCode != 0)
		{
			if (tErrorCode != 1)
			{
				GameInfo.DebugMgr.AddMsg("Rcv_ChangeCoin " + tErrorCode);
			}
			else
			{
				string tMsg = this.ShopIntroduction + Const_Common.GetDataString(60061);
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, tMsg, Const_Common.GetDataString(65111), new OnUIClickEvent(this.Button_OpenShop), true, 0f, null));
			}
		}
		else
		{
			this.Coin = tLimitMoney;
			this.IsOpenAuto = true;
			if (this.IsPreAuto)
			{
				this.IsAuto = true;
			}
		}
	}

	public override void Rcv_UseItem()
	{
		this.UI.ItemBar.DoUseItem(true);
	}

	/// <summary>
	/// Order matters. Coin, CoinOut and BonusMoney change only after Flicking ends. DoChangeMode
	/// and CheckIsBonusOver both compare the old NowMode with GameMode, so NowMode must be updated
	/// after them. Example: NowMode BigBonus and GameMode General makes CheckIsBonusOver true, so
	/// BonusOver runs before NowMode becomes General.
	/// </summary>
	private IEnumerator Balancing(byte vGetCoin, eMowCowPrize vPrize, eMowCowGameKind vMode)
	{
		eMowCowPic tPic = this.GetPic(vPrize);
		// Shows the win (the server rate) on the hit display while the flash runs.
		this.GetCoin = (int)vGetCoin;
		yield return GameInfo.CoroutineMgr.StartCoroutine(this.Flicking(vPrize, tPic), null);
		this.Coin = this.NowCoin;
		this.CoinOut += (int)vGetCoin;
		if (this.IsBonus)
		{
			this.BonusMoney += (int)vGetCoin;
		}
		this.DoChangeMode(this.GameMode, this.BBBonusCount, this.RegBonusNum, this.RegBonusCount);
		if (this.CheckIsBonusOver(null))
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(this.BonusOver(), null);
		}
		// Frees unused assets each time TotalCycle reaches a multiple of MAX_CLEAR.
		if (this.TotalCycle % Const_MowCow.MAX_CLEAR == 0)
		{
			Resources.UnloadUnusedAssets();
		}
		this.NowMode = this.GameMode;
		// DoReset returns the status to NONE, which lets the next DoBet go through.
		this.DoReset();
		yield break;
	}

	/// <summary>
	/// Records the bonus, counts the display up from 0 to the bonus total over 2 seconds, then
	/// zeroes the stored total and restores the normal multiple of 3. The panel hides after 6
	/// seconds.
	/// </summary>
	private IEnumerator BonusOver()
	{
		this.DoRecord(this.BonusMoney);
		this.UI.BonusMoneyTitle.gameObject.SetActive(true);
		this.UI.BonusMoney.gameObject.SetActive(true);
		this.UI.BonusMoney.NumJumper(0, this.BonusMoney, 2f);
		this.BonusMoney = 0;
		this.DoEffect("Effect_Coin", 3f);
		this.mAud_ArtWord.Play();
		this.BetMultiple = 3;
		yield return new WaitForSeconds(6f);
		this.UI.BonusMoneyTitle.gameObject.SetActive(false);
		this.UI.BonusMoney.gameObject.SetActive(false);
		yield break;
	}

	public override bool CheckCanAutoRun()
	{
		// Auto play continues only with a live connection, auto on and no pending quit.
		return GameInfo.NetMgr.Status == NetMgr.NetStatus.ALIVE && this.IsAuto && !this.IsReadyQuit;
	}

	public override bool CheckCanBet()
	{
		// A bet is allowed only from NONE, with a live connection and at least BaseBet coins.
		return GameInfo.NetMgr.Status == NetMgr.NetStatus.ALIVE && this.mStatus == eMowCowStatus.NONE && this.Coin >= this.BaseBet;
	}

	/// <summary>
	/// Startup needs a placed bet (BET), no pending quit and all three reels at rest.
	/// </summary>
	public override bool CheckCanStartup()
	{
		if (this.IsReadyQuit)
		{
			return false;
		}
		if (this.mStatus != eMowCowStatus.BET)
		{
			return false;
		}
		if (this.FBarI.IsStart)
		{
			return false;
		}
		if (this.FBarII.IsStart)
		{
			return false;
		}
		if (this.FBarIII.IsStart)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// A stop is allowed once server stop data has arrived and at least one reel is still spinning.
	/// </summary>
	public override bool CheckCanStopdown()
	{
		if (this.IsReadyQuit)
		{
			return false;
		}
		if (!this.IsGetStopDowm)
		{
			return false;
		}
		if (this.FBarI.IsStart)
		{
			return true;
		}
		if (this.FBarII.IsStart)
		{
			return true;
		}
		if (this.FBarIII.IsStart)
		{
			return true;
		}
		return false;
	}

	public override bool CheckCanBalance()
	{
		// Balancing waits for the third stop state and for every reel to report IsFix.
		return GameInfo.NetMgr.Status == NetMgr.NetStatus.ALIVE && this.mStatus == eMowCowStatus.STOPDOWN3 && this.FBarI.IsFix && this.FBarII.IsFix && this.FBarIII.IsFix;
	}

	public override bool CheckCanChangeCoin()
	{
		return true;
	}

	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		// vValue1 is a boxed mode; null counts as None and gives false. vValue2 is ignored.
		eMowCowGameKind tMode = eMowCowGameKind.FGMKind_None;
		if (vValue1 != null)
		{
			tMode = (eMowCowGameKind)vValue1;
		}
		return tMode == eMowCowGameKind.FGMKind_BigBonus || tMode == eMowCowGameKind.FGMKind_BigBonusJC || tMode == eMowCowGameKind.FGMKind_JaCinBonus;
	}

	/// <summary>
	/// True only at the moment a bonus ends: the previous mode is a bonus kind and the new server
	/// mode is not.
	/// </summary>
	public override bool CheckIsBonusOver(object vValue = null)
	{
		bool tPreIsBonus = this.CheckIsBonus(this.mNowMode, null);
		bool tIsBonus = this.CheckIsBonus(this.mGameMode, null);
		return tPreIsBonus && !tIsBonus;
	}

	/// <summary>
	/// vPrizePic uses cells 1 to 9 (cell 0 unused), and MOWCOWLINE rows 1 to 5 give the three cells
	/// of each line. A line of three symbols counts: kind 0 white sevens, kind 1 red sevens, any
	/// other kind MowCow.
	/// </summary>
	private bool CheckBIGLINE(eMowCowPic[] vPrizePic, byte vKind)
	{
		eMowCowPic tPic = eMowCowPic.NONE;
		eMowCowPic tPic2 = eMowCowPic.NONE;
		eMowCowPic tPic3 = eMowCowPic.NONE;
		for (int i = 1; i < 6; i++)
		{
			tPic = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 1]];
			tPic2 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 2]];
			tPic3 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 3]];
			if (vKind == 0)
			{
				if (tPic == eMowCowPic.WHITE7 && tPic2 == eMowCowPic.WHITE7 && tPic3 == eMowCowPic.WHITE7)
				{
					return true;
				}
			}
			else if (vKind == 1)
			{
				if (tPic == eMowCowPic.RED7 && tPic2 == eMowCowPic.RED7 && tPic3 == eMowCowPic.RED7)
				{
					return true;
				}
			}
			else if (tPic == eMowCowPic.MowCow && tPic2 == eMowCowPic.MowCow && tPic3 == eMowCowPic.MowCow)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Matches two sevens followed by MowCow in the line's third cell: white sevens for kind 0, red
	/// sevens otherwise.
	/// </summary>
	private bool CheckMOWCOWLINE(eMowCowPic[] vPrizePic, byte vKind)
	{
		eMowCowPic tPic = eMowCowPic.NONE;
		eMowCowPic tPic2 = eMowCowPic.NONE;
		eMowCowPic tPic3 = eMowCowPic.NONE;
		for (int i = 1; i < 6; i++)
		{
			tPic = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 1]];
			tPic2 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 2]];
			tPic3 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 3]];
			if (vKind == 0)
			{
				if (tPic == eMowCowPic.WHITE7 && tPic2 == eMowCowPic.WHITE7 && tPic3 == eMowCowPic.MowCow)
				{
					return true;
				}
			}
			else if (tPic == eMowCowPic.RED7 && tPic2 == eMowCowPic.RED7 && tPic3 == eMowCowPic.MowCow)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Matches a line of three MowCow symbols.
	/// </summary>
	private bool CheckReguBonusLINE(eMowCowPic[] vPrizePic)
	{
		eMowCowPic tPic = eMowCowPic.NONE;
		eMowCowPic tPic2 = eMowCowPic.NONE;
		for (int i = 1; i < 6; i++)
		{
			eMowCowPic tPic3 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 1]];
			tPic = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 2]];
			tPic2 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 3]];
			if (tPic3 == eMowCowPic.MowCow && tPic == eMowCowPic.MowCow && tPic2 == eMowCowPic.MowCow)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Replay, melon and bell checks each look for a line of three identical symbols of their kind.
	/// </summary>
	private bool CheckReplayLine(eMowCowPic[] vPrizePic)
	{
		eMowCowPic tPic = eMowCowPic.NONE;
		eMowCowPic tPic2 = eMowCowPic.NONE;
		for (int i = 1; i < 6; i++)
		{
			eMowCowPic tPic3 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 1]];
			tPic = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 2]];
			tPic2 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 3]];
			if (tPic3 == eMowCowPic.REPLAY && tPic == eMowCowPic.REPLAY && tPic2 == eMowCowPic.REPLAY)
			{
				return true;
			}
		}
		return false;
	}

	private bool CheckMelonLine(eMowCowPic[] vPrizePic)
	{
		eMowCowPic tPic = eMowCowPic.NONE;
		eMowCowPic tPic2 = eMowCowPic.NONE;
		for (int i = 1; i < 6; i++)
		{
			eMowCowPic tPic3 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 1]];
			tPic = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 2]];
			tPic2 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 3]];
			if (tPic3 == eMowCowPic.MELON && tPic == eMowCowPic.MELON && tPic2 == eMowCowPic.MELON)
			{
				return true;
			}
		}
		return false;
	}

	private bool CheckBellLine(eMowCowPic[] vPrizePic)
	{
		eMowCowPic tPic = eMowCowPic.NONE;
		eMowCowPic tPic2 = eMowCowPic.NONE;
		for (int i = 1; i < 6; i++)
		{
			eMowCowPic tPic3 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 1]];
			tPic = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 2]];
			tPic2 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 3]];
			if (tPic3 == eMowCowPic.BELL && tPic == eMowCowPic.BELL && tPic2 == eMowCowPic.BELL)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// With the cell layout of GetPrize, cells 1 and 3 are the first reel's top and bottom symbols.
	/// </summary>
	private bool CheckCherry1(eMowCowPic[] vPrizePic)
	{
		eMowCowPic tPic = vPrizePic[1];
		eMowCowPic tPic2 = vPrizePic[3];
		return tPic == eMowCowPic.CHERRY || tPic2 == eMowCowPic.CHERRY;
	}

	/// <summary>
	/// Cell 2 is the first reel's middle symbol; GetPrize tests CHERRY1 first, so a cherry in cells
	/// 1 and 2 reports CHERRY1.
	/// </summary>
	private bool CheckCherry2(eMowCowPic[] vPrizePic)
	{
		return vPrizePic[2] == eMowCowPic.CHERRY;
	}

	/// <summary>
	/// Returns true on the first limit reached. Bonus and cycle limits trigger when the counter
	/// reaches the setting; the coin limit triggers only when the displayed coin is strictly
	/// greater. Example: cycle limit 10 stops auto after the tenth counted spin.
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
	/// For each reel, finds the table stop whose angle is within distance 1 of the reel's current
	/// rotation (the int cast truncates) and records the stops above, at and below it, wrapping at
	/// 21. Example: stop 1 gives {21,1,2}; stop 21 gives {20,21,1}. If no angle matches, that
	/// reel's BarPic row is never allocated.
	/// </summary>
	public void CheckBarFlash(eMowCowPrize vPrize, eMowCowPic vCheckPic)
	{
		int barAngle1 = 0;
		int num = 0;
		int num2 = 0;
		Vector3 tanglr = Vector3.zero;
		this.BarPic = new int[3][];
		eMowCowPic[][] tBarPic = new eMowCowPic[3][];
		for (int i = 1; i < 4; i++)
		{
			if (i == 1)
			{
				tanglr = this.FBarI.transform.localEulerAngles;
			}
			else if (i == 2)
			{
				tanglr = this.FBarII.transform.localEulerAngles;
			}
			else if (i == 3)
			{
				tanglr = this.FBarIII.transform.localEulerAngles;
			}
			for (int j = 1; j < Const_MowCow.MAX_BARPIC + 1; j++)
			{
				if ((int)Vector3.Distance(tanglr, Const_MowCow.MowCowBARLIST[i, j].Angle) == 0)
				{
					barAngle1 = j;
					if (barAngle1 == 1)
					{
						num = 21;
					}
					else
					{
						num = barAngle1 - 1;
					}
					if (barAngle1 == 21)
					{
						num2 = 1;
					}
					else
					{
						num2 = barAngle1 + 1;
					}
					this.BarPic[i - 1] = new int[3];
					this.BarPic[i - 1][0] = num;
					this.BarPic[i - 1][1] = barAngle1;
					this.BarPic[i - 1][2] = num2;
				}
			}
		}
		for (int k = 0; k < 3; k++)
		{
			tBarPic[k] = new eMowCowPic[3];
			tBarPic[k][0] = Const_MowCow.MowCowBARLIST[k + 1, this.BarPic[k][0]].Kind;
			tBarPic[k][1] = Const_MowCow.MowCowBARLIST[k + 1, this.BarPic[k][1]].Kind;
			tBarPic[k][2] = Const_MowCow.MowCowBARLIST[k + 1, this.BarPic[k][2]].Kind;
		}
		// Regular bonus with a seven uses the seven-seven-MowCow pattern in CheckPic; every other
		// prize uses three of mPic.
		if (vPrize == eMowCowPrize.REGUBONUS && (vCheckPic == eMowCowPic.RED7 || vCheckPic == eMowCowPic.WHITE7))
		{
			this.mPrizeIndex = this.CheckPic(tBarPic[0], tBarPic[1], tBarPic[2], true);
		}
		else
		{
			this.mPrizeIndex = this.CheckPic(tBarPic[0], tBarPic[1], tBarPic[2], false);
		}
		// A result of 0 means no line matched; it is logged, and row 0 of MOWCOWLINE is then used.
		if (this.mPrizeIndex == 0)
		{
			GameInfo.DebugMgr.AddMsg("PrizeIndex Error");
		}
		int tmp1 = (int)Const_MowCow.MOWCOWLINE[this.mPrizeIndex, 1];
		int tmp2 = (int)Const_MowCow.MOWCOWLINE[this.mPrizeIndex, 2];
		int tmp3 = (int)Const_MowCow.MOWCOWLINE[this.mPrizeIndex, 3];
		// Converts the line's cells 1-9 into a row 0-2 on each reel: reel 1 is cell-1, reel 2
		// cell-4, reel 3 cell-7. Example: cells 2, 5, 8 give {1,1,1}.
		this.FlashBar = new int[3];
		this.FlashBar[0] = tmp1 - 1;
		this.FlashBar[1] = tmp2 - 3 - 1;
		this.FlashBar[2] = tmp3 - 6 - 1;
	}

	/// <summary>
	/// Builds the same 1-9 cell layout as GetPrize and returns the first line (1 to 5) matching
	/// mPic, or 0. mPic must be set first, which Flicking does.
	/// </summary>
	public int CheckPic(eMowCowPic[] vPic1, eMowCowPic[] vPic2, eMowCowPic[] vPic3, bool vReg = false)
	{
		eMowCowPic[] tPic = new eMowCowPic[10];
		tPic[0] = eMowCowPic.NONE;
		tPic[1] = vPic1[0];
		tPic[2] = vPic1[1];
		tPic[3] = vPic1[2];
		tPic[4] = vPic2[0];
		tPic[5] = vPic2[1];
		tPic[6] = vPic2[2];
		tPic[7] = vPic3[0];
		tPic[8] = vPic3[1];
		tPic[9] = vPic3[2];
		eMowCowPic tPic2 = eMowCowPic.NONE;
		eMowCowPic tPic3 = eMowCowPic.NONE;
		eMowCowPic tPic4 = eMowCowPic.NONE;
		int result;
		if (vReg)
		{
			for (int i = 1; i < 6; i++)
			{
				tPic2 = tPic[(int)Const_MowCow.MOWCOWLINE[i, 1]];
				tPic3 = tPic[(int)Const_MowCow.MOWCOWLINE[i, 2]];
				tPic4 = tPic[(int)Const_MowCow.MOWCOWLINE[i, 3]];
				if (tPic2 == this.mPic && tPic3 == this.mPic && tPic4 == eMowCowPic.MowCow)
				{
					result = i;
					return result;
				}
			}
		}
		else
		{
			for (int j = 1; j < 6; j++)
			{
				tPic2 = tPic[(int)Const_MowCow.MOWCOWLINE[j, 1]];
				tPic3 = tPic[(int)Const_MowCow.MOWCOWLINE[j, 2]];
				tPic4 = tPic[(int)Const_MowCow.MOWCOWLINE[j, 3]];
				if (tPic2 == this.mPic && tPic3 == this.mPic && tPic4 == this.mPic)
				{
					result = j;
					return result;
				}
			}
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Restores table state from the entry message. Big-bonus modes carry only three bytes here,
	/// without the ushort counters that Rcv_Stopdown reads. On a fresh instance GameMode is still
	/// General, so entering in BigBonus makes DoChangeMode see a mode change and start the bonus
	/// music.
	/// </summary>
	public override void DoInto(object vValue = null)
	{
		ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
		this.BetMultiple = vMsg.ReadByte();
		this.TotalCycle = vMsg.ReadInt();
		this.Cycle = vMsg.ReadInt();
		this.mBBNowCount = vMsg.ReadUShort();
		this.mRBNowCount = vMsg.ReadUShort();
		this.NowMode = (eMowCowGameKind)vMsg.ReadByte();
		Debug.Log("DoInto-NowMode  " + this.NowMode);
		this.mMachine.SetBackGround(eMowCowBG.FGMBG_Day);
		this.mBonusKind = vMsg.ReadByte();
		// These two flags are read only to keep the read position aligned.
		vMsg.ReadBool();
		vMsg.ReadBool();
		if (this.NowMode == eMowCowGameKind.FGMKind_BigBonus || this.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
		{
			this.BBBonusCount = vMsg.ReadByte();
			this.RegBonusNum = vMsg.ReadByte();
			this.RegBonusCount = vMsg.ReadByte();
			this.SetAnimation(eMowCowPrize.BIGBONUS);
			if (this.NowMode == eMowCowGameKind.FGMKind_BigBonus)
			{
				this.mMachine.BBMode();
			}
			else
			{
				this.mMachine.BBJAcMode();
			}
		}
		else if (this.NowMode == eMowCowGameKind.FGMKind_JaCinBonus)
		{
			this.RegBonusCount = vMsg.ReadByte();
			this.RegBonusNum = 1;
			this.SetAnimation(eMowCowPrize.REGUBONUS);
			this.mMachine.RBMode();
		}
		// A pending bonus hint on entry shows both portents and the ready sound.
		if (this.mBonusKind != 0)
		{
			this.mMachine.SetPortentLight();
			GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentBigBonus(), null);
			GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentReguBonus(), null);
			this.mBonusKind = 0;
			GameInfo.CoroutineMgr.StartCoroutine(this.BonusReadySound(), null);
		}
		this.DoChangeMode(this.NowMode, this.BBBonusCount, this.RegBonusNum, this.RegBonusCount);
		// Coin is zeroed after restoring; a later change-coin reply sets the real value.
		this.Coin = 0;
		this.UpdateBonusCount();
	}

	/// <summary>
	/// Returns to NONE and clears the stop count, credit, win display and open data for the next
	/// bet.
	/// </summary>
	public override void DoReset()
	{
		this.mStopCount = 0;
		this.BetCredit = 0;
		this.GetCoin = 0;
		this.mStatus = eMowCowStatus.NONE;
		this.mOpenData.Line = 0;
		this.mOpenData.Order = 0;
		this.mOpenData.Pic = eMowCowPic.NONE;
		this.mOpenData.Prize = eMowCowPrize.NONE;
		this.mOpenData.Rate = 0;
		this.mMachine.Reset();
	}

	public override void DoOpenLottery(object vValue = null)
	{
		rMowCowPrizeData tResult = (rMowCowPrizeData)vValue;
		this.mOpenData.Prize = (eMowCowPrize)tResult.PrizeKind;
		// The bonus picture kind must be chosen before GetPic, because big and regular bonus
		// pictures depend on it. Example: kind 1 makes BIGBONUS show WHITE7, and kind 2 makes
		// REGUBONUS show WHITE7.
		this.mBonusPicKind = this.SetBonusPicKind();
		this.mOpenData.Pic = this.GetPic(tResult.PrizeKind);
		this.mOpenData.Rate = tResult.PrizeRate;
		this.mOpenData.Line = this.GetStopLine(tResult.PrizeKind);
		this.mOpenData.Order = this.GetStopOrder();
	}

	private byte SetBonusPicKind()
	{
		// The int overload excludes the upper bound, so the result is 0, 1 or 2.
		return (byte)UnityEngine.Random.Range(0, 3);
	}

	/// <summary>
	/// Kind 1 counts a bonus entry and any other kind counts a spin, each only when its limit is
	/// enabled.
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
		}
		else if (this.mSlotAutoStop.Cyclelimit)
		{
			this.CycleTime++;
		}
	}

	public override void DoRecord(object vValue = null)
	{
		// Only clears Cycle; the value passed in is ignored.
		this.Cycle = 0;
	}

	public override void DoBet(object vValue = null)
	{
		// When the bet fails for lack of coins (below BaseBet), auto play is switched off and
		// DoRate runs; other failures return silently.
		if (!this.CheckCanBet())
		{
			if (this.Coin < this.BaseBet)
			{
				this.IsAuto = false;
				this.DoRate();
			}
			return;
		}
		// A reached auto-stop limit opens the auto-stop window and leaves the status at NONE.
		if (this.CheckStopAutoRun())
		{
			GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(123));
			return;
		}
		this.DoPlaySound(eMowCowSound.BETSOUND);
		this.mStatus = eMowCowStatus.BET;
		this.BetCredit = this.mBetMultiple;
		this.mMachine.SetStart();
		Debug.Log((byte)this.NowMode);
		// JaCin modes show a bet of 1 on the machine, other modes show 3.
		if (this.NowMode == eMowCowGameKind.FGMKind_JaCinBonus || this.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
		{
			base.StartCoroutine(this.mMachine.SetBetNum(1));
		}
		else
		{
			base.StartCoroutine(this.mMachine.SetBetNum(3));
		}
	}

	private void DoPlaySound(eMowCowSound vSound)
	{
		switch (vSound)
		{
		case eMowCowSound.BBMUSIC:
			this.mAud_Bonus.Play();
			break;
		case eMowCowSound.JBMUSIC:
			this.mAud_JcianBonus.Play();
			break;
		case eMowCowSound.BETSOUND:
			this.mAud_BarBet.Play();
			break;
		case eMowCowSound.STARTSOUND:
			this.mAud_BarStartUp.Play();
			break;
		case eMowCowSound.STOPSOUND:
			this.mAud_BarStop.Play();
			break;
		case eMowCowSound.PRIZE:
			this.mAud_Prize.Play();
			break;
		case eMowCowSound.BONUSREADY:
			this.mAud_BonusReady.Play();
			break;
		// BONUSGET starts the looping ready-bonus track, which stays on until a bonus prize or
		// mode change stops it.
		case eMowCowSound.BONUSGET:
			this.mAud_ReadyBonus.Play();
			break;
		}
	}

	/// <summary>
	/// Plays the one-shot ready cue, then starts the looping ready track 0.1 seconds later.
	/// </summary>
	private IEnumerator BonusReadySound()
	{
		this.DoPlaySound(eMowCowSound.BONUSREADY);
		yield return new WaitForSeconds(0.1f);
		this.DoPlaySound(eMowCowSound.BONUSGET);
		yield break;
	}

	public override void DoStartup()
	{
		if (!this.CheckCanStartup())
		{
			return;
		}
		// Uses an item first when auto item use is on.
		if (this.IsAutoItem)
		{
			this.UI.ItemBar.DoAutoUseItem();
		}
		// Clearing this lets Send_SupplyStopdown act once more for the new spin.
		this.IsSetStopDown = false;
		this.Send_Startup();
	}

	public override void DoStopdown(object vValue = null)
	{
		rMowCowStopdown tResult = (rMowCowStopdown)vValue;
		if (!this.CheckCanStopdown())
		{
			return;
		}
		// BarID 0 means the next spinning reel in order 1, 2, 3. Example: with reel 1 stopped, it
		// becomes 2.
		if (tResult.BarID == 0)
		{
			if (this.mFBarI.IsStart)
			{
				tResult.BarID = 1;
			}
			else if (this.mFBarII.IsStart)
			{
				tResult.BarID = 2;
			}
			else if (this.mFBarIII.IsStart)
			{
				tResult.BarID = 3;
			}
		}
		// An unknown id makes GetBar return null and the press is ignored.
		OUIMowCowBar tBar = this.GetBar(tResult.BarID);
		if (tBar != null && tBar.IsStart)
		{
			// Moves mStatus one enum step per stopped reel and passes the server picture and line
			// to the reel.
			this.mStatus += 1;
			this.mStopCount += 1;
			this.DoPlaySound(eMowCowSound.STOPSOUND);
			tBar.DoStopDown(tResult.Pic, tResult.Line);
			this.mMachine.SetStop(tResult.BarID);
		}
	}

	/// <summary>
	/// Only for a BAR opening: dims all reels and shows the bar effect for 4 seconds, then restores
	/// them.
	/// </summary>
	private IEnumerator DoBarEffect()
	{
		if (this.mOpenData.Prize == eMowCowPrize.BAR)
		{
			this.mMachine.BarOpenEffect(1);
			this.mFBarI.DoBarDark();
			this.mFBarII.DoBarDark();
			this.mFBarIII.DoBarDark();
			yield return new WaitForSeconds(4f);
			this.mMachine.BarOpenEffect(0);
			this.mFBarI.DoBarLight();
			this.mFBarII.DoBarLight();
			this.mFBarIII.DoBarLight();
		}
		yield break;
	}

	public override void DoBalance()
	{
		if (!this.CheckCanBalance())
		{
			return;
		}
		this.mStatus = eMowCowStatus.BALANCE;
		rMowCowBarPic tBar = new rMowCowBarPic();
		rMowCowBarPic tBar2 = new rMowCowBarPic();
		rMowCowBarPic tBar3 = new rMowCowBarPic();
		// Reads the three visible symbols of each reel as they rest after stopping.
		tBar = this.FBarI.GetBarPic();
		tBar2 = this.FBarII.GetBarPic();
		tBar3 = this.FBarIII.GetBarPic();
		eMowCowPrize tPrize = this.GetPrize(tBar, tBar2, tBar3);
		Debug.Log("Balance-Prize " + tPrize);
		Debug.Log("Balance-OpenData" + this.mOpenData.Prize);
		// For a BAR opening, a local prize is only logged; otherwise a mismatch with a non-NONE
		// server prize stops auto play and shows both values.
		if (this.mOpenData.Prize == eMowCowPrize.BAR)
		{
			if (tPrize != eMowCowPrize.NONE)
			{
				GameInfo.DebugMsg(string.Format("mPrize {0} mLine {1} vPrize {2}", this.mOpenData.Prize, this.Line, tPrize));
			}
		}
		else if (tPrize != this.mOpenData.Prize && this.mOpenData.Prize != eMowCowPrize.NONE)
		{
			this.IsAuto = false;
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, "獎項不符,Server--" + this.mOpenData.Prize.ToString() + "--Client--" + tPrize.ToString() + "GameMode--" + this.GameMode.ToString(), null));
			GameInfo.DebugMsg(string.Format("mPrize {0} mLine {1} vPrize {2}", this.mOpenData.Prize, this.Line, tPrize));
		}
		GameInfo.DebugMsg("Get Prize " + tPrize);
		this.UI.ItemBar.DoUseItem(false);
		// The payout uses the server rate while the animation uses the locally read prize.
		GameInfo.CoroutineMgr.StartCoroutine(this.Balancing(this.mOpenData.Rate, tPrize, this.mGameMode), null);
	}

	public override void DoAutoRun()
	{
		if (!this.CheckCanAutoRun())
		{
			return;
		}
		// Auto play goes through the same button dispatch; BarID 0 stops reels in order.
		this.DoButton(0);
	}

	/// <summary>
	/// vMode is the mode to show, NowMode the mode before the spin and GameMode the server's new
	/// mode. Entering big bonus or JaCin from General or BonusReady sets the bonus total to 15,
	/// counts a bonus for auto-stop and refreshes the counters. When SetPlaySound has already
	/// started bonus music, mISBonusPlay stops it from restarting here and is then cleared.
	/// </summary>
	private void DoChangeMode(eMowCowGameKind vMode, byte vBonusCount, byte vRegBonusNum, byte vRegBonusCount)
	{
		switch (vMode)
		{
		case eMowCowGameKind.FGMKind_General:
			this.mCountObj.SetActive(false);
			this.mCount2Obj.SetActive(false);
			// Leaving a bonus stops both bonus tracks, clears the bonus counters and puts the
			// machine back in normal mode.
			if (this.NowMode != this.GameMode)
			{
				this.mAud_Bonus.Stop();
				this.mAud_JcianBonus.Stop();
				this.RegBonusNum = 0;
				this.BBBonusCount = 0;
				this.RegBonusCount = 0;
				this.mMachine.NormalMode();
				this.mMachine.ResetBonusMachine();
			}
			this.BetMultiple = 3;
			break;
		case eMowCowGameKind.FGMKind_BigBonus:
			this.mCountObj.SetActive(false);
			this.mCount2Obj.SetActive(true);
			// Count3 shows the big-bonus count, while Count and Count2 below show the regular
			// bonus number and count.
			this.Count3 = vBonusCount;
			if (this.NowMode != this.GameMode)
			{
				this.mAud_ReadyBonus.Stop();
				this.mAud_JcianBonus.Stop();
				if (!this.mISBonusPlay)
				{
					this.mAud_Bonus.Play();
				}
				else
				{
					this.mISBonusPlay = false;
				}
			}
			if (this.NowMode == eMowCowGameKind.FGMKind_BonusReady || this.NowMode == eMowCowGameKind.FGMKind_General)
			{
				this.BonusMoney = 15;
				this.DoAutoStopInfo(1);
				this.UpdateBonusCount();
				this.mMachine.BBMode();
				this.SetAnimation(eMowCowPrize.BIGBONUS);
				GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentBigBonus(), null);
				GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentReguBonus(), null);
			}
			if (this.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
			{
				this.mMachine.BBMode();
			}
			this.BetMultiple = 3;
			break;
		case eMowCowGameKind.FGMKind_JaCinBonus:
			this.mCount2Obj.SetActive(false);
			this.mCountObj.SetActive(true);
			this.Count = vRegBonusNum;
			this.Count2 = vRegBonusCount;
			if (this.NowMode == eMowCowGameKind.FGMKind_BonusReady || this.NowMode == eMowCowGameKind.FGMKind_General)
			{
				this.BonusMoney = 15;
				this.DoAutoStopInfo(1);
				this.UpdateBonusCount();
				this.mMachine.RBMode();
				this.SetAnimation(eMowCowPrize.REGUBONUS);
				GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentBigBonus(), null);
				GameInfo.CoroutineMgr.StartCoroutine(this.mMachine.PortentReguBonus(), null);
			}
			if (this.NowMode != this.GameMode)
			{
				this.mAud_ReadyBonus.Stop();
				this.mAud_Bonus.Stop();
				if (!this.mISBonusPlay)
				{
					this.mAud_JcianBonus.Play();
				}
				else
				{
					this.mISBonusPlay = false;
				}
			}
			// JaCin and big-bonus JaCin use a multiple of 1; general and big bonus use 3.
			this.BetMultiple = 1;
			break;
		case eMowCowGameKind.FGMKind_BigBonusJC:
			this.mCount2Obj.SetActive(false);
			this.mCountObj.SetActive(true);
			this.Count = vRegBonusNum;
			this.Count2 = vRegBonusCount;
			this.BetMultiple = 1;
			if (this.NowMode != this.GameMode)
			{
				this.mAud_Bonus.Stop();
				this.mAud_JcianBonus.Play();
				this.mMachine.BBJAcMode();
			}
			break;
		}
	}

	public void DoButton(int vBarID = 0)
	{
		// DateTime ticks are 100 ns, so 5,000,000 ticks is 0.5 s. A press within 0.5 s of the last
		// accepted press is dropped without moving StartTick.
		long checktick = this.StartTick + 5000000L;
		long localtick = DateTime.Now.Ticks;
		if (checktick > localtick)
		{
			return;
		}
		if (this.mBetDelayTime > 0f)
		{
			return;
		}
		switch (this.mStatus)
		{
		case eMowCowStatus.NONE:
			this.DoBet(null);
			break;
		case eMowCowStatus.BET:
			this.DoStartup();
			// Blocks further presses for 0.5 s after a startup request, counted down in Update.
			this.mBetDelayTime = 0.5f;
			break;
		case eMowCowStatus.STARTUP:
			this.DoStopdown(new rMowCowStopdown(vBarID, this.Pic, this.Line));
			break;
		case eMowCowStatus.STOPDOWN1:
			this.DoStopdown(new rMowCowStopdown(vBarID, this.Pic, this.Line));
			break;
		case eMowCowStatus.STOPDOWN2:
			this.DoStopdown(new rMowCowStopdown(vBarID, this.Pic, this.Line));
			break;
		}
		// StartTick moves even when the status has no action, as in STOPDOWN3 or BALANCE.
		this.StartTick = localtick;
	}

	public void DoEffect(string vName, float vTime)
	{
		// Load_Effect loads the named effect bundle and destroys the instance after vTime seconds.
		GameInfo.CoroutineMgr.StartCoroutine(this.Load_Effect(vName, vTime), null);
	}

	private TUI_MowCowSLot GetUI()
	{
		return (TUI_MowCowSLot)this.mUI;
	}

	private TMowCowSlotAutoStop GetSlotAutoStop()
	{
		return (TMowCowSlotAutoStop)this.mSlotAutoStop;
	}

	protected override bool GetIsBonus()
	{
		// Uses the mode before the spin, so a spin that just entered a bonus is not treated as
		// bonus until Balancing updates NowMode.
		return this.mNowMode == eMowCowGameKind.FGMKind_BigBonus || this.mNowMode == eMowCowGameKind.FGMKind_BigBonusJC || this.mNowMode == eMowCowGameKind.FGMKind_JaCinBonus;
	}

	public eMowCowPic GetPic(byte vPrize)
	{
		return this.GetPic((eMowCowPrize)vPrize);
	}

	/// <summary>
	/// BAR shows no picture; prizes not listed map to UNLIMIT.
	/// </summary>
	public eMowCowPic GetPic(eMowCowPrize vPrize)
	{
		switch (vPrize)
		{
		case eMowCowPrize.NONE:
			return eMowCowPic.NONE;
		case eMowCowPrize.REPLAY:
			return eMowCowPic.REPLAY;
		case eMowCowPrize.BELL:
			return eMowCowPic.BELL;
		case eMowCowPrize.CHERRY1:
		case eMowCowPrize.CHERRY2:
			return eMowCowPic.CHERRY;
		case eMowCowPrize.MELON:
			return eMowCowPic.MELON;
		case eMowCowPrize.BIGBONUS:
			return this.GetBB(this.mBonusPicKind);
		case eMowCowPrize.REGUBONUS:
			return this.GetRB(this.mBonusPicKind);
		case eMowCowPrize.BAR:
			return eMowCowPic.NONE;
		}
		return eMowCowPic.UNLIMIT;
	}

	/// <summary>
	/// 0 gives red seven, 1 white seven, any other kind MowCow.
	/// </summary>
	private eMowCowPic GetBB(byte vKind)
	{
		if (vKind == 0)
		{
			return eMowCowPic.RED7;
		}
		if (vKind == 1)
		{
			return eMowCowPic.WHITE7;
		}
		return eMowCowPic.MowCow;
	}

	/// <summary>
	/// 0 gives red seven, any other kind white seven.
	/// </summary>
	private eMowCowPic GetRB(byte vKind)
	{
		if (vKind == 0)
		{
			return eMowCowPic.RED7;
		}
		return eMowCowPic.WHITE7;
	}

	private int GetStopOrder()
	{
		// In a bonus a random order 0 to 5 is picked; otherwise 0.
		if (this.IsBonus)
		{
			return UnityEngine.Random.Range(0, 6);
		}
		return 0;
	}

	private byte GetStopLine(byte vPrize)
	{
		return this.GetStopLine((eMowCowPrize)vPrize);
	}

	private byte GetStopLine(eMowCowPrize vPrize)
	{
		int tLine = 0;
		if (vPrize != eMowCowPrize.UNLIMIT)
		{
			tLine = UnityEngine.Random.Range(0, 5) + 1;
			if (vPrize == eMowCowPrize.CHERRY2)
			{
				tLine = 2;
			}
			if (vPrize == eMowCowPrize.CHERRY1)
			{
				int[] array = new int[]
				{
					4,
					5
				};
				tLine = array[UnityEngine.Random.Range(0, 2)];
			}
			if (this.NowMode == eMowCowGameKind.FGMKind_JaCinBonus || this.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
			{
				tLine = 2;
			}
		}
		return (byte)tLine;
	}

	private OUIMowCowBar GetBar(int vBarID)
	{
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

	/// <summary>
	/// Cells 1-3 are reel 1 top to bottom, 4-6 reel 2 and 7-9 reel 3; cell 0 is unused.
	/// </summary>
	public eMowCowPrize GetPrize(rMowCowBarPic vBar1, rMowCowBarPic vBar2, rMowCowBarPic vBar3)
	{
		eMowCowPic[] tPrizePic = new eMowCowPic[10];
		tPrizePic[0] = eMowCowPic.NONE;
		tPrizePic[1] = vBar1.Pic1;
		tPrizePic[2] = vBar1.Pic2;
		tPrizePic[3] = vBar1.Pic3;
		tPrizePic[4] = vBar2.Pic1;
		tPrizePic[5] = vBar2.Pic2;
		tPrizePic[6] = vBar2.Pic3;
		tPrizePic[7] = vBar3.Pic1;
		tPrizePic[8] = vBar3.Pic2;
		tPrizePic[9] = vBar3.Pic3;
		return this.GetPrize(tPrizePic);
	}

	public eMowCowPrize GetPrize(eMowCowPic[] vPrizePic)
	{
		// More than one winning line is only logged; the first match in the order below decides
		// the prize.
		int tLineCount = this.GetLineCount(vPrizePic);
		if (tLineCount > 1)
		{
			GameInfo.DebugMsg("Get Line Count: " + tLineCount);
		}
		// Priority: big bonus (white, red, MowCow), regular bonus, replay, melon, bell, then
		// cherries. Example: three REPLAY and three BELL on different lines gives REPLAY.
		if (this.CheckBIGLINE(vPrizePic, 0))
		{
			return eMowCowPrize.BIGBONUS;
		}
		if (this.CheckBIGLINE(vPrizePic, 1))
		{
			return eMowCowPrize.BIGBONUS;
		}
		if (this.CheckBIGLINE(vPrizePic, 2))
		{
			return eMowCowPrize.BIGBONUS;
		}
		if (this.CheckMOWCOWLINE(vPrizePic, 0))
		{
			return eMowCowPrize.REGUBONUS;
		}
		if (this.CheckMOWCOWLINE(vPrizePic, 1))
		{
			return eMowCowPrize.REGUBONUS;
		}
		if (this.CheckReplayLine(vPrizePic))
		{
			return eMowCowPrize.REPLAY;
		}
		if (this.CheckMelonLine(vPrizePic))
		{
			return eMowCowPrize.MELON;
		}
		if (this.CheckBellLine(vPrizePic))
		{
			return eMowCowPrize.BELL;
		}
		if (this.CheckCherry1(vPrizePic))
		{
			return eMowCowPrize.CHERRY1;
		}
		if (this.CheckCherry2(vPrizePic))
		{
			return eMowCowPrize.CHERRY2;
		}
		return eMowCowPrize.NONE;
	}

	/// <summary>
	/// Counts lines whose three cells hold the same symbol, whatever that symbol is.
	/// </summary>
	private int GetLineCount(eMowCowPic[] vPrizePic)
	{
		int tOut = 0;
		eMowCowPic tPic = eMowCowPic.NONE;
		eMowCowPic tPic2 = eMowCowPic.NONE;
		eMowCowPic tPic3 = eMowCowPic.NONE;
		for (int i = 1; i < 6; i++)
		{
			tPic = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 1]];
			tPic2 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 2]];
			tPic3 = vPrizePic[(int)Const_MowCow.MOWCOWLINE[i, 3]];
			if (tPic == tPic2 && tPic == tPic3)
			{
				tOut++;
			}
		}
		return tOut;
	}

	protected override void SetIsAuto(bool vIsAuto)
	{
		// Reels are updated only if they already exist. mAutoArt is assigned by LoadAutoArt.
		base.SetIsAuto(vIsAuto);
		UIButton tBtn_Auto = this.mUI.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Button_Auto").GetComponent<UIButton>();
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
			// With auto on, hover uses the same sprite as normal; with auto off it has its own
			// hover sprite.
			tBtn_Auto.normalSprite = "auto_b02";
			tBtn_Auto.hoverSprite = tBtn_Auto.normalSprite;
			this.mAutoArt.SetActive(true);
		}
		else
		{
			tBtn_Auto.normalSprite = "auto_b01";
			tBtn_Auto.hoverSprite = "autoHover_b01";
			this.mAutoArt.SetActive(false);
		}
	}

	private void SetBetCredit(int vCredit)
	{
		if (this.UI.Credit != null)
		{
			this.UI.Credit.Value = vCredit;
		}
	}

	private void SetGetCoin(int vCoin)
	{
		if (this.UI.Hit != null)
		{
			this.UI.Hit.Value = vCoin;
		}
	}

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

	private void SetSlotAutoStop(TMowCowSlotAutoStop vSlotAutoStop)
	{
		this.mSlotAutoStop = vSlotAutoStop;
		this.BonusTime = 0;
		this.CycleTime = 0;
		this.CoinTime = 0;
	}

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

	/// <summary>
	/// Luck HP, money and bonus-count updates do nothing in this slot, and the base handling is not
	/// called.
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
	/// Loads the auto effect under the auto button, then keeps a reference to it and hides it until
	/// auto is switched on.
	/// </summary>
	private IEnumerator LoadAutoArt(string vparent, string veffectName)
	{
		yield return base.StartCoroutine(this.Load_AutoEffect(vparent, veffectName));
		this.mAutoArt = this.mUI.FindChild(vparent + "/" + veffectName);
		this.mAutoArt.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Audio groups load one after another, then the auto effect; IsInitFinish becomes true only
	/// after all of them.
	/// </summary>
	private IEnumerator Load_Audio()
	{
		yield return base.StartCoroutine(this.LoadAllAudio("Aud_Background"));
		yield return base.StartCoroutine(this.LoadAllAudio("Aud_Game"));
		yield return base.StartCoroutine(this.LoadAllAudio("Aud_Button"));
		yield return base.StartCoroutine(this.LoadAllAudio("Aud_Prize"));
		yield return base.StartCoroutine(this.LoadAutoArt(this.mUI.UIName.Replace("UI", "Panel") + "/InfoContainer/SlotInfo/Button_Auto", "Effect_Auto"));
		this.IsInitFinish = true;
		yield break;
	}

	/// <summary>
	/// The group name picks which clip names are matched. Bonus tracks are set to loop and cues
	/// play once. A name missing from the bundle leaves that source without a clip.
	/// </summary>
	private IEnumerator LoadAllAudio(string vName)
	{
		TResObject vObject = new TResObject();
		yield return base.StartCoroutine(GameInfo.DataMgr.LoadAllAudio(Const_Common.GetGameBundle(this.GetUI().GameType, eBundleKind.Audio), vName, vObject));
		if (vName == "Aud_Background" && vObject.Objs != null)
		{
			for (int i = 0; i < vObject.Objs.Length; i++)
			{
				if (vObject.Objs[i].name == "mAud_BigBonus")
				{
					this.mAud_Bonus.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_Bonus.playOnAwake = false;
					this.mAud_Bonus.loop = true;
				}
				if (vObject.Objs[i].name == "mAud_RBJBBonus")
				{
					this.mAud_JcianBonus.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_JcianBonus.playOnAwake = false;
					this.mAud_JcianBonus.loop = true;
				}
				if (vObject.Objs[i].name == "mAud_ReadyBonus")
				{
					this.mAud_ReadyBonus.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_ReadyBonus.playOnAwake = false;
					this.mAud_ReadyBonus.loop = true;
				}
			}
		}
		if (vName == "Aud_Game" && vObject.Objs != null)
		{
			for (int j = 0; j < vObject.Objs.Length; j++)
			{
				if (vObject.Objs[j].name == "PrizeGet")
				{
					this.mAud_ArtWord.clip = (vObject.Objs[j] as AudioClip);
					this.mAud_ArtWord.playOnAwake = false;
					this.mAud_ArtWord.loop = false;
				}
				if (vObject.Objs[j].name == "Bonus_Ready")
				{
					this.mAud_BonusReady.clip = (vObject.Objs[j] as AudioClip);
					this.mAud_BonusReady.playOnAwake = false;
					this.mAud_BonusReady.loop = false;
				}
			}
		}
		if (vName == "Aud_Button" && vObject.Objs != null)
		{
			for (int k = 0; k < vObject.Objs.Length; k++)
			{
				if (vObject.Objs[k].name == "BET")
				{
					this.mAud_BarBet.clip = (vObject.Objs[k] as AudioClip);
					this.mAud_BarBet.playOnAwake = false;
					this.mAud_BarBet.loop = false;
				}
				if (vObject.Objs[k].name == "START")
				{
					this.mAud_BarStartUp.clip = (vObject.Objs[k] as AudioClip);
					this.mAud_BarStartUp.playOnAwake = false;
					this.mAud_BarStartUp.loop = false;
				}
				if (vObject.Objs[k].name == "STOP")
				{
					this.mAud_BarStop.clip = (vObject.Objs[k] as AudioClip);
					this.mAud_BarStop.playOnAwake = false;
					this.mAud_BarStop.loop = false;
				}
			}
		}
		if (vName == "Aud_Prize" && vObject.Objs != null)
		{
			for (int l = 0; l < vObject.Objs.Length; l++)
			{
				if (vObject.Objs[l].name == "Prize")
				{
					this.mAud_Prize.clip = (vObject.Objs[l] as AudioClip);
					this.mAud_Prize.playOnAwake = false;
					this.mAud_Prize.loop = false;
				}
			}
		}
		yield break;
	}

	private IEnumerator Load_Effect(string vName, float vTime)
	{
		TResObject vObj = new TResObject();
		string tmp_Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/MowCowSlot/UIs/Effects/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tmp_Path, vName, vObj, false, true), null);
		GameObject tmp_Obj = vObj.Obj as GameObject;
		if (tmp_Obj != null)
		{
			Vector3 tmp_localPosition = tmp_Obj.transform.localPosition;
			Vector3 tmp_localRotation = tmp_Obj.transform.localEulerAngles;
			Vector3 tmp_localScale = tmp_Obj.transform.localScale;
			// Setting transform.parent keeps the world transform, so the prefab's local position,
			// rotation and scale are saved and restored after reparenting.
			tmp_Obj.transform.parent = this.mUI.Shell.Transform;
			tmp_Obj.transform.localPosition = tmp_localPosition;
			tmp_Obj.transform.localEulerAngles = tmp_localRotation;
			tmp_Obj.transform.localScale = tmp_localScale;
			tmp_Obj.GetComponent<Renderer>().sortingOrder = 1;
			// The effect removes itself after vTime seconds.
			UnityEngine.Object.Destroy(tmp_Obj, vTime);
		}
		vObj.Dispose();
		yield break;
	}

	/// <summary>
	/// Bonus prizes start their bonus track, stop the ready track and set mISBonusPlay so
	/// DoChangeMode does not start the track again; other prizes play the prize cue.
	/// </summary>
	private void SetPlaySound(eMowCowPrize vPrize)
	{
		if (vPrize != eMowCowPrize.REGUBONUS)
		{
			if (vPrize == eMowCowPrize.BIGBONUS)
			{
				this.DoPlaySound(eMowCowSound.BBMUSIC);
				this.mAud_ReadyBonus.Stop();
				this.mISBonusPlay = true;
			}
			else
			{
				this.DoPlaySound(eMowCowSound.PRIZE);
			}
		}
		else
		{
			this.DoPlaySound(eMowCowSound.JBMUSIC);
			this.mAud_ReadyBonus.Stop();
			this.mISBonusPlay = true;
		}
	}

	/// <summary>
	/// Runs the stop phase locally without a server reply: picks a random prize kind from 1 to 8,
	/// fills the open data and allows stops.
	/// </summary>
	public void FakerStopDown()
	{
		this.mStatus = eMowCowStatus.STARTUP;
		this.mDebugPrizeKind = UnityEngine.Random.Range(1, 9);
		this.FakerDoOpenLottery(new rMowCowPrizeData((byte)this.mDebugPrizeKind, 0));
		this.IsGetStopDowm = true;
		Debug.Log((byte)this.GameMode);
	}

	private void FakerDoOpenLottery(object vValue = null)
	{
		rMowCowPrizeData tResult = (rMowCowPrizeData)vValue;
		this.mOpenData.Prize = (eMowCowPrize)tResult.PrizeKind;
		this.mBonusPicKind = this.SetBonusPicKind();
		this.mOpenData.Pic = this.GetPic(tResult.PrizeKind);
		// Rate is fixed at 50 here rather than taken from a message.
		this.mOpenData.Rate = 50;
		this.mOpenData.Line = this.GetStopLine(tResult.PrizeKind);
		this.mOpenData.Order = this.GetStopOrder();
	}

	public IEnumerator Flicking(eMowCowPrize vPrize, eMowCowPic vPic)
	{
		if (vPrize != eMowCowPrize.NONE)
		{
			this.SetPlaySound(vPrize);
			// mPic must be set before CheckBarFlash, because CheckPic compares against it.
			this.mPic = vPic;
			// Bonus prizes light the common and top lamps through UNLIMIT; other prizes light the
			// top lamp.
			if (vPrize != eMowCowPrize.BIGBONUS && vPrize != eMowCowPrize.REGUBONUS)
			{
				this.SetAnimation(vPrize);
			}
			else
			{
				this.SetAnimation(eMowCowPrize.UNLIMIT);
			}
			// Cherries are not on a line, so the reels flash them with row 0 instead of a computed
			// row.
			if (this.mPic != eMowCowPic.CHERRY)
			{
				this.CheckBarFlash(vPrize, this.mPic);
				this.FBarI.DoFlicking(vPic, this.BarPic[0][this.FlashBar[0]]);
				this.FBarII.DoFlicking(vPic, this.BarPic[1][this.FlashBar[1]]);
				this.FBarIII.DoFlicking(vPic, this.BarPic[2][this.FlashBar[2]]);
			}
			else
			{
				this.FBarI.DoFlicking(vPic, 0);
				this.FBarII.DoFlicking(vPic, 0);
				this.FBarIII.DoFlicking(vPic, 0);
			}
			if (vPrize == eMowCowPrize.REPLAY && this.NowMode == eMowCowGameKind.FGMKind_General)
			{
				this.mMachine.SetReplay();
			}
			// The prize flash lasts 4 seconds, a BAR effect its own 4 seconds, and no prize waits
			// 2 seconds.
			yield return new WaitForSeconds(4f);
			this.mMachine.StopLight(eMowCowLightKind.FGMLight_Top);
			this.mMachine.SetReplayOff();
			this.mMachine.StopLight(eMowCowLightKind.FGMLight_Common);
		}
		else if (this.mOpenData.Prize == eMowCowPrize.BAR)
		{
			yield return base.StartCoroutine(this.DoBarEffect());
		}
		else
		{
			yield return new WaitForSeconds(2f);
		}
		yield break;
	}

	/// <summary>
	/// UNLIMIT turns on the common and top lights and turns off the portent and lion lights; other
	/// prizes without their own case light the top.
	/// </summary>
	private void SetAnimation(eMowCowPrize vPrize)
	{
		switch (vPrize)
		{
		case eMowCowPrize.UNLIMIT:
			this.mMachine.SetLight(eMowCowLightKind.FGMLight_Common);
			this.mMachine.SetLight(eMowCowLightKind.FGMLight_Top);
			this.mMachine.SetPortendLightOff();
			this.mMachine.SetLionLight(false);
			break;
		case eMowCowPrize.BIGBONUS:
			this.mMachine.SetLight(eMowCowLightKind.FGMLight_Middle2);
			break;
		case eMowCowPrize.REGUBONUS:
			this.mMachine.SetLight(eMowCowLightKind.FGMLight_Middle);
			break;
		default:
			this.mMachine.SetLight(eMowCowLightKind.FGMLight_Top);
			break;
		}
	}

	public void SetPrize(byte iKind, ulong iValue)
	{
	}

	public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
	{
		// Message layout: int total cycles, then ushort big and regular bonus counts, shown right
		// away.
		int tTotalCycle = vMsg.ReadInt();
		ushort tBBCount = vMsg.ReadUShort();
		ushort tRBCount = vMsg.ReadUShort();
		this.TotalCycle = tTotalCycle;
		this.mBBNowCount = tBBCount;
		this.mRBNowCount = tRBCount;
		this.UpdateBonusCount();
	}

	/// <summary>
	/// Starts a spin locally without a server request; coins and cycle counters do not change.
	/// </summary>
	public void FakerStatUp()
	{
		if (this.NowMode == eMowCowGameKind.FGMKind_JaCinBonus || this.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
		{
			base.StartCoroutine(this.mMachine.SetBetNum(1));
		}
		else
		{
			base.StartCoroutine(this.mMachine.SetBetNum(3));
		}
		this.FBarI.DoStartUp();
		this.FBarII.DoStartUp();
		this.FBarIII.DoStartUp();
		this.mMachine.PlayBetAnimation();
		this.mMachine.SetStart();
		this.mStatus = eMowCowStatus.STARTUP;
	}

	private readonly byte mMaxBarCount = 3;

	private OUIMowCowBar mFBarI;

	private OUIMowCowBar mFBarII;

	private OUIMowCowBar mFBarIII;

	private OUIMowCowMachine mMachine;

	/// <summary>
	/// The spin state: NONE, BET, STARTUP, the stop states, then BALANCE.
	/// </summary>
	private eMowCowStatus mStatus;

	/// <summary>
	/// The symbol being flashed, set in Flicking and read by CheckPic.
	/// </summary>
	private eMowCowPic mPic;

	/// <summary>
	/// The mode before the current spin; Balancing sets it to mGameMode at the end of each spin.
	/// </summary>
	private eMowCowGameKind mNowMode = eMowCowGameKind.FGMKind_General;

	/// <summary>
	/// The latest mode reported by the server in Rcv_Stopdown.
	/// </summary>
	private eMowCowGameKind mGameMode = eMowCowGameKind.FGMKind_General;

	private rMowCowRand mOpenData;

	private rMowCowPrizeData mPrizeData;

	private int mPrizeIndex;

	/// <summary>
	/// Per-reel row (0-2) of the winning line, used as an index into BarPic.
	/// </summary>
	private int[] FlashBar;

	/// <summary>
	/// Per reel, the stop indices above, at and below the payline.
	/// </summary>
	private int[][] BarPic;

	private int mGetCoin;

	private byte mStopCount;

	private int mBetCredit;

	private byte mBetMultiple = 3;

	private byte mCount;

	private byte mCount2;

	private byte mCount3;

	private byte mRedBonusNum;

	private ushort mBBCount;

	private ushort mRBCount;

	private byte mBonusPicKind;

	private bool mIsGetStopDowm;

	private bool mIsSetStopDown;

	private GameObject mCountObj;

	private GameObject mCount2Obj;

	/// <summary>
	/// Server bonus hint; any non-zero value shows a portent and is then cleared.
	/// </summary>
	private byte mBonusKind;

	private TAudio mAud_BarStartUp;

	private TAudio mAud_BarBet;

	private TAudio mAud_BarStop;

	private TAudio mAud_BonusReady;

	private TAudio mAud_ArtWord;

	private TAudio mAud_Prize;

	private TAudio mAud_Bonus;

	private TAudio mAud_JcianBonus;

	private TAudio mAud_ReadyBonus;

	/// <summary>
	/// Set when a bonus prize has already started its music, so the next mode change does not start
	/// it again.
	/// </summary>
	private bool mISBonusPlay;

	private bool mIsInitFinish;

	private int mNowCoin;

	/// <summary>
	/// Seconds during which DoButton ignores presses; Update counts it down.
	/// </summary>
	private float mBetDelayTime;

	private GameObject mMat_Bar;

	private GameObject mAutoArt;

	/// <summary>
	/// Server bonus counters, shown only when UpdateBonusCount copies them to BB and RB.
	/// </summary>
	private ushort mBBNowCount;

	private ushort mRBNowCount;

	private byte mBBBonusCount;

	private byte mRegBonusCount;

	private byte mRegBonusNum;

	/// <summary>
	/// FakerStopDown overwrites this with its random prize kind.
	/// </summary>
	public int mDebugPrizeKind = 5;

	public byte mDebugMode = 1;

	public bool mIsRevesel;
}
