/*
 * Runs the betting table of a horse-race game. Init, started from Awake, finds every widget under
 * the owning UI and wires click handlers. Clicks on bet cells, whole-row and whole-column buttons,
 * continue, cancel and auto are turned into network messages. Incoming results come back through
 * public methods such as Rcv_BetResult, DoContinueBet and DoCancelBet, which update per-cell
 * amounts and coin labels. The shown coin is the base balance mTmpPlayerCoin minus the round's
 * staked sum mTmpBetCoin, and mSaveBetData keeps the last accepted bets so continue and auto can
 * repeat them. Update drives the bet countdown, the last-round blink, the bonus-digit roll and the
 * animated coin count.
 */
using UnityEngine;
using System.Collections;
using System;

public class OHorseRaceTable : MonoBehaviour
{
	//獎池類別
	private const byte PotKindHorse = 22;

	/// <summary>
	/// Becomes true only on the last step of Init, once every widget reference has been assigned.
	/// </summary>
	private bool mIsFinish;
	public bool IsFinish { get { return mIsFinish; } }

	private bool mCanContinue;
	/// <summary>
	/// True while auto-betting runs; it is only assigned inside SetAutoBetBackGround.
	/// </summary>
	private bool mAutoMode;	
	/// <summary>
	/// Refreshed by CheckBetData; DoCancelBet and SetButton read it to decide whether continue and
	/// auto stay usable, so CheckBetData must run first for them to see the current cells.
	/// </summary>
	private bool mHaveBetData;
	private bool mLastRound;

	/// <summary>
	/// The setter goes through SetLastRound, which also arms the blink sequence shown by
	/// SetShowwLastRound.
	/// </summary>
	public bool LastRound
	{
		get { return mLastRound; }
		set { SetLastRound(value); }
	}

	private bool mStartUpdateBonusNum;
	/// <summary>
	/// Set to true from outside to start the digit roll in UpdateBonusCard; UpdateBonusCard clears
	/// it after the last digit, and DoNewGame clears it as well.
	/// </summary>
	public bool StartUpdateBonusNum
	{
		get { return mStartUpdateBonusNum; }
		set { mStartUpdateBonusNum = value;	}

	}

	/// <summary>
	/// Set when a bet result or continue reply has been applied; DoNewGame clears it.
	/// </summary>
	private bool mRcv_Result;
	public bool Rcv_Result { get { return mRcv_Result; } }

	/// <summary>
	/// True after a bet or continue reply was applied, false after a cancel reply.
	/// </summary>
	private bool mCanAuto;
	public bool CanAuto { get { return mCanAuto; } }

	public bool AutoMode { get { return mAutoMode; } }

	/// <summary>
	/// Current step of the last-round blink: 1 to 4 alternate show and hide, 0 means idle.
	/// </summary>
	private byte mLastRoundKind;
	/// <summary>
	/// Seconds between blink steps; reloaded to 0.5 after each step.
	/// </summary>
	private float mLastRoundTimer = 0.5f;
	/// <summary>
	/// Digits received in SetHorseCardNum and revealed one per second by UpdateBonusCard.
	/// </summary>
	private byte[] mBonusNumber;

	public byte[] BonusNumber { get { return mBonusNumber; } }
	/// <summary>
	/// Visible sheet: 0 bet table, 1 record table, 2 comment table. CheckCanBet only allows bets on
	/// sheet 0.
	/// </summary>
	private int mLastSheetIndex;
	/// <summary>
	/// Value behind the coin label; written through PlayerCoin so the label follows.
	/// </summary>
	private int mPlayerCoin;
	/// <summary>
	/// Sum staked this round, mirrored by mBetCoin for display.
	/// </summary>
	private int mBetCoin;
	private int mTmpBetCoin;
	/// <summary>
	/// Base balance before this round's bets; bets are checked against it and PlayerCoin is derived
	/// from it.
	/// </summary>
	private int mTmpPlayerCoin;
	/// <summary>
	/// Pot prize stored by GetJpPrize and shown during the balance sequence in SetBalaceWinData.
	/// </summary>
	private int mTmpPrizeMoney;
	/// <summary>
	/// Index of the next bonus digit to fix in UpdateBonusCard.
	/// </summary>
	private int mUpdateBonusNumIndex;
	/// <summary>
	/// Pot value received while the race is running, held until UpdateJpMoney applies it.
	/// </summary>
	private int mTmpJpMoney;
	/// <summary>
	/// Per-cell copy of the last accepted bets. Its total is the amount the player must hold for
	/// continue or auto to proceed.
	/// </summary>
	private int[] mSaveBetData;
	
	/// <summary>
	/// Slot of the balance horse-number object currently shown, so SetMat can hide it before
	/// showing the new one.
	/// </summary>
	private int mLastIndex;


	/// <summary>
	/// Seconds left to bet. DoNewGame resets it to 28, SetBetData subtracts the server's OverTime,
	/// and UpdateBetTime subtracts RealTick each frame.
	/// </summary>
	private float mBetTimer = 28f;
	private float mRotHorseY;
	private float mUpdateBonusNumTimer = 1f;
	/// <summary>
	/// Off-screen x position of the table panel, computed by GetMovePosX in Init.
	/// </summary>
	private float mTweenPosX;
	private float mSendBetDataTimer = Const_HorseRace.SendBetTime;
	/// <summary>
	/// Last kind given to SetAutoBetBackGround; 2 means the auto button is disabled, so
	/// Button_AutoBet ignores clicks.
	/// </summary>
	byte mAutoKind = 2;
	private int mAutoCount = Const_HorseRace.AutoModeCount;
	/// <summary>
	/// Setting this animates the pot counter up from 0, while SetPrize animates from the current
	/// value.
	/// </summary>
	public int JPMoney { get { return mJPNum.Value; } set { SetJPMoney(value); } }
	public int PlayerCoin { get { return mPlayerCoin; } set { SetPlayerCoin(value); } }
	/// <summary>
	/// Write-only access to the base balance used for bet checks and PlayerCoin.
	/// </summary>
	public int TmpPlayerCoin { set { mTmpPlayerCoin = value; } }
	public int BetCoin { get { return mBetCoin; } set { SetBetCoin(value); } }
	/// <summary>
	/// These two setters only start counter animations on the balance table.
	/// </summary>
	public int TotalMoney { set { SetTotalMoney(value); } }
	public int PrizeMoney { set { SetGetPrizeMoney(value); } }
	public int AutoCount { get { return mAutoCount; } set { SetAutoCount(value); } }
	public UnityEngine.GameObject Panel_Replay { get { return mPanel_RePlay; } }
	public eHorseRaceStatus NowStatus { get { return mNowStatus; } set { SetGameStatus(value); } }
	public rHorseRaceBalanceData BalanceHorseData { get { return mBalanceHorseData; } }
	public int[] SaveBetData { get { return mSaveBetData; } }
	public rHorseRaceBetData[] BetData { get { return mBetData; } }
	/// <summary>
	/// Owning UI, looked up in Awake; every widget lookup goes through its FindChild, and its
	/// HorseRace member supplies game state and audio.
	/// </summary>
	TUI_HorseRace mUI;

	//主要UI容器
	GameObject mPanel_Table;
	//下注表
	GameObject mPanel_BetTable;
	//紀錄表
	GameObject mPanel_SaveTable;
	//說明表
	GameObject mPanel_CommentTable;
	//結算表
	GameObject mPanel_BalanceTable;
	
	GameObject mPanel_LastRound;

	//紀錄容器
	GameObject mPanel_BetTime;
	GameObject mPanel_RePlay;
	GameObject mPanel_AutoCount;

	//按鈕
	UIButton mBtn_Continue;
	UIButton mBtn_CancelBet;
	UIButton mBtn_AutoBet;

	UISprite mSp_Continue;
	UISprite mSp_CancelBet;
	UISprite mSp_AutoBet;

	UISprite mBtn_BetTable;
	UISprite mBtn_SaveTable;
	UISprite mBtn_CommentTable;

	//單數字
	OUINum mJPNum;
	OUINum mPrizeMoney;

	//數字
	UISprite mTimer1;
	UISprite mTimer2;

	UILabel mLbl_PlayerCoin;
	UILabel mLbl_BetCoin;
	UILabel mLbl_AutoCount;

	//整排下注
	UISprite[] mVerticalAllBet;
	UISprite[] mHorizontalAllBet;

	//下注面板-------------------------------------------------------
	rHorseRaceBetData[] mBetData;
	//下注面板=======================================================

	//賽馬資料-------------------------------------------------------
	rHorseData[] mHorseData;
	//賽馬資料=======================================================

	//開獎牌
	rHorseRaceBonusCard mBonusCard;

	//排名
	rHorseRaceTopRank mTopRank;
	
	//結算資料
	rHorseRaceBalanceData mBalanceHorseData;
	rHorseNamePercentage mHorseNamePercentage;
	rBalanceData mBalanceData;
	
	//開獎紀錄
	rLotteryRecode[] mLotteryRecode;

	//更新金額
	rHorseRaceUpDateMoneyData mUpdateMoneyData;

	/// <summary>
	/// Stored through NowStatus and read only by CheckCanAuto; the other checks read
	/// mUI.HorseRace.NowStatus instead.
	/// </summary>
	eHorseRaceStatus mNowStatus;	

	/// <summary>
	/// The UI must be fetched before Init runs, because Init resolves all paths through it.
	/// </summary>
	void Awake()
	{
		mUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		// Init never yields before its final yield break, so StartCoroutine runs it to completion
		// inside this Awake call.
		StartCoroutine(Init());
	}

	//初始化介面
	private IEnumerator Init()
	{
		mBonusCard = new rHorseRaceBonusCard();
		mTopRank = new rHorseRaceTopRank();
		mBalanceData = new rBalanceData();
		mBalanceHorseData = new rHorseRaceBalanceData();
		mHorseNamePercentage = default(rHorseNamePercentage);
		mUpdateMoneyData = new rHorseRaceUpDateMoneyData();
		// Arrays are sized by the game constants, and every later loop relies on these lengths.
		mHorseData = new rHorseData[Const_HorseRace.Max_HorseCount];
		mBetData = new rHorseRaceBetData[Const_HorseRace.Max_BetSelect];
		mSaveBetData = new int[Const_HorseRace.Max_BetSelect];
		mVerticalAllBet = new UISprite[Const_HorseRace.Max_HorseCount];
		mHorizontalAllBet = new UISprite[Const_HorseRace.Max_HorseCount];
		mLotteryRecode = new rLotteryRecode[Const_HorseRace.Max_HorseCount];
		mBonusNumber = new byte[Const_HorseRace.Max_HorseCount];

		//面板
		mPanel_Table = mUI.FindChild("Panel_HorseRace/UI_01");
		mPanel_BalanceTable = mUI.FindChild("Panel_HorseRace/UI_02");
		mPanel_LastRound = mUI.FindChild("Panel_HorseRace/UI_07");
		mPanel_BetTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/01");
		mPanel_SaveTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/02");
		mPanel_CommentTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/03");
		mPanel_AutoCount = mUI.FindChild("Panel_HorseRace/BetContainer/Button3/Background2");

		//下注格
		for(int i=0;i < Const_HorseRace.Max_BetSelect;i++)
		{
			// "D2" pads to two digits, so i = 0 gives ".../E01/B01" and i = 11 gives ".../B12".
			string tBetPath = "Panel_HorseRace/UI_01/A01/01/E01/B" + (i + 1).ToString("D2");

			mBetData[i] = new rHorseRaceBetData();
			mSaveBetData[i] = 0;
			mBetData[i].Confirm = mUI.FindChild(tBetPath + "/C02").GetComponent<UISprite>();
			mBetData[i].Confirm.enabled = false;
			mBetData[i].Rate = mUI.FindChild(tBetPath + "/W02").GetComponent<UILabel>();
			mBetData[i].Rate.text = "0.0";
			mBetData[i].Lbl_BetMoney = mUI.FindChild(tBetPath + "/W03").GetComponent<UILabel>();
			mBetData[i].Lbl_BetMoney.text = "0";
			mBetData[i].BetMoney = 0;
			mBetData[i].ID = i;
			// The handler receives i as its object argument, and Button_BetSelect casts it back to
			// the cell index.
			mUI.OnUIClick(mUI.FindChild(tBetPath), new OnUIClickEvent(Button_BetSelect), i);
		}

		//馬匹資料和整排下注
		for(int i=0;i < Const_HorseRace.Max_HorseCount;i++)
		{
			// Horse name nodes use the raw index (Horse0, Horse1…), while row and column nodes use
			// i + 1 padded to two digits (E01, D01…).
			string tHorsePath = "Panel_HorseRace/UI_01/A01/01/NameContainer/Horse" + i.ToString();
			string tVerticalPath = "Panel_HorseRace/UI_01/A01/05/E" + (i + 1).ToString("D2");
			string tHorizontalPath = "Panel_HorseRace/UI_01/A01/04/D" + (i + 1).ToString("D2");

			mHorseData[i] = new rHorseData();
			mHorseData[i].Score = mUI.FindChild(tHorsePath + "/Score").AddComponent<OUINum>();
			mHorseData[i].Score.Init("UIH_N4_", eNumKind.ALL, 0, 0);
			mHorseData[i].HorseName = mUI.FindChild(tHorsePath + "/Name").GetComponent<UILabel>();

			mVerticalAllBet[i] = mUI.FindChild(tVerticalPath + "/Background1").GetComponent<UISprite>();
			mVerticalAllBet[i].enabled = false;
			mHorizontalAllBet[i] = mUI.FindChild(tHorizontalPath + "/Background1").GetComponent<UISprite>();
			mHorizontalAllBet[i].enabled = false;

			mUI.OnUIClick(mUI.FindChild(tVerticalPath), new OnUIClickEvent(Button_VerticalAllBet), i);
			mUI.OnUIClick(mUI.FindChild(tHorizontalPath), new OnUIClickEvent(Button_HorizontalAllBet), i);
		}

		//開獎牌
		mBonusCard.Panel_BonusCard = mUI.FindChild("Panel_HorseRace/UI_03");
		// Loop bound comes from the bonus-card array itself, not from the horse count.
		for(int i=0;i < mBonusCard.BonusNum.Length;i++)
		{
			mBonusCard.BonusNum[i] = mUI.FindChild("Panel_HorseRace/UI_03/" + (i + 1).ToString("D2")).GetComponent<UISprite>();
		}

		//排名
		mTopRank.Panel_TopRank = mUI.FindChild("Panel_HorseRace/UI_04");
		mTopRank.TopRank = mUI.FindChild("Panel_HorseRace/UI_04/01/03").GetComponent<UISprite>();
		mTopRank.SecondRank = mUI.FindChild("Panel_HorseRace/UI_04/02/03").GetComponent<UISprite>();

		//倒數時間
		mTimer1 = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E02/01").GetComponent<UISprite>();
		mTimer2 = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E02/02").GetComponent<UISprite>();
		mPanel_BetTime = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E02");

		//表格按鈕
		mBtn_BetTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/06/F01/F01_B").GetComponent<UISprite>();
		mBtn_SaveTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/06/F02/F02_B").GetComponent<UISprite>();
		mBtn_CommentTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/06/F03/F03_B").GetComponent<UISprite>();

		//獎池
		mJPNum = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E03/Num").AddComponent<OUINum>();
		mJPNum.Init("UIH_N4_", eNumKind.HIDE, 0, 0);

		//下注按鈕
		mBtn_Continue = mUI.FindChild("Panel_HorseRace/BetContainer/Button1").GetComponent<UIButton>();
		mBtn_CancelBet = mUI.FindChild("Panel_HorseRace/BetContainer/Button2").GetComponent<UIButton>();
		mBtn_AutoBet = mUI.FindChild("Panel_HorseRace/BetContainer/Button3").GetComponent<UIButton>();
		mSp_CancelBet = mUI.FindChild("Panel_HorseRace/BetContainer/Button2/background").GetComponent<UISprite>();
		mSp_Continue = mUI.FindChild("Panel_HorseRace/BetContainer/Button1/background").GetComponent<UISprite>();
		mSp_AutoBet = mUI.FindChild("Panel_HorseRace/BetContainer/Button3/background").GetComponent<UISprite>();

		//玩家金額
		mLbl_PlayerCoin = mUI.FindChild("Panel_HorseRace/PlayerInfoContainer/Money/MoneyValue").GetComponent<UILabel>();
		mLbl_BetCoin = mUI.FindChild("Panel_HorseRace/PlayerInfoContainer/BetValue/BetMoney").GetComponent<UILabel>();
		mPrizeMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/BonusCard/BonusMoney").AddComponent<OUINum>();
		mPrizeMoney.Init("UIH_N4_", eNumKind.HIDE, 0, 0);
		mLbl_AutoCount = mUI.FindChild("Panel_HorseRace/BetContainer/Button3/Background2/AutoTime").GetComponent<UILabel>();

		//結算馬匹的號碼
		for(int i=0;i < Const_HorseRace.Max_HorseCount;i++)
		{
			// For i = 0 the node is "H_001". Each number object stays hidden until SetMat shows
			// the winner's.
			mBalanceHorseData.HorseNumber[i] = mUI.FindChild("Panel_HorseRace/UI_02/A02/A_01/Hores/Bip001/Bip001 Pelvis/Bip001 Spine/H_00" + (i + 1).ToString());
			mBalanceHorseData.HorseNumber[i].SetActive(false);
		}

		// LoadHorseMat runs up to its first yield now and finishes later, so HorseTex fills after
		// Init returns; SetMat reads those textures.
		StartCoroutine(LoadHorseMat());

		//開獎紀錄
		for(int i=0;i < Const_HorseRace.Max_HorseCount;i++)
		{
			// For i = 0 the record row is ".../G02/H01"; inside it, "2-0x" holds rank digits,
			// "3-0x" single rates and "4-0x" double rates.
			string tRecordPath = "Panel_HorseRace/UI_01/A01/02/G02/H0" + (i + 1).ToString();

			mLotteryRecode[i] = new rLotteryRecode();
			mLotteryRecode[i].Panel_Index = mUI.FindChild(tRecordPath);
			for(int j=0;j < Const_HorseRace.Max_HorseCount;j++)
			{
				mLotteryRecode[i].RankNumber[j] = mUI.FindChild(tRecordPath + "/2-0" + (j + 1).ToString()).GetComponent<UISprite>();
			}

			// Each rate is drawn with three digit sprites, filled by SetLotteryRate.
			for(int j=0;j < 3;j++)
			{
				mLotteryRecode[i].DoubleRate[j] = mUI.FindChild(tRecordPath + "/4-0" + (j + 1).ToString()).GetComponent<UISprite>();
				mLotteryRecode[i].SingleRate[j] = mUI.FindChild(tRecordPath + "/3-0" + (j + 1).ToString()).GetComponent<UISprite>();
			}
		}

		//結算表
		mBalanceData.BonusCard = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/BonusCard");
		mPanel_RePlay = mUI.FindChild("Panel_HorseRace/UI_08");
		for(int i=0;i < mBalanceData.BonusNumber.Length;i++)
		{
			mBalanceData.BonusNumber[i] = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/BonusCard/0" + (i + 1).ToString()).GetComponent<UISprite>();
		}

		//玩法1
		mBalanceData.SingleWin.Score = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win0/Score").GetComponent<UILabel>();
		mBalanceData.SingleWin.Rate = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win0/Rate").GetComponent<UILabel>();
		mBalanceData.SingleWin.BetMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win0/BetMoney").GetComponent<UILabel>();
		mBalanceData.SingleWin.GetMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win0/GetMoney").AddComponent<OUINum>();
		mBalanceData.SingleWin.Rate.text = "0";
		mBalanceData.SingleWin.BetMoney.text = "0";

		//玩法2
		mBalanceData.DoubleWin.Score = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win1/Score").GetComponent<UILabel>();
		mBalanceData.DoubleWin.Rate = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win1/Rate").GetComponent<UILabel>();
		mBalanceData.DoubleWin.BetMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win1/BetMoney").GetComponent<UILabel>();
		mBalanceData.DoubleWin.GetMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win1/GetMoney").AddComponent<OUINum>();
		mBalanceData.DoubleWin.Rate.text = "0";
		mBalanceData.DoubleWin.BetMoney.text = "0";

		mBalanceData.TotalMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/TotalMoney").AddComponent<OUINum>();
		mBalanceData.HorseName = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/HorseData/Name").GetComponent<UILabel>();
		mBalanceData.HorseNumber = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/HorseData/Number").GetComponent<UILabel>();

		//結算馬匹模型
		mBalanceHorseData.BoyMat = mUI.FindChild("Panel_HorseRace/UI_02/A02/A_01/Hores/Boy").GetComponent<Renderer>().material;
		mBalanceHorseData.HorseMat = mUI.FindChild("Panel_HorseRace/UI_02/A02/A_01/Hores/Hores").GetComponent<Renderer>().material;
		mBalanceHorseData.HorseRotAni = mUI.FindChild("Panel_HorseRace/UI_02/A02").GetComponent<Animation>();
		mBalanceHorseData.HorseRotAni.Stop();

		//離開按鈕對齊
		UIWidget tExit = mUI.FindChild("Panel_HorseRace/Button_Exit").GetComponent<UIWidget>();
		// Anchors the exit button to the main camera with fixed pixel offsets on all four sides.
		tExit.SetAnchor(GameInfo.GameMgr.MainCamera.transform);
		tExit.leftAnchor.absolute = -171;
		tExit.rightAnchor.absolute = 26;
		tExit.topAnchor.absolute = -6;
		tExit.bottomAnchor.absolute = -56;

		// The counters are initialised only after all of them have been found.
		mBalanceData.SingleWin.GetMoney.Init("UIH_N4_", eNumKind.HIDE, 0, 0);
		mBalanceData.DoubleWin.GetMoney.Init("UIH_N4_", eNumKind.HIDE, 0, 0);
		mBalanceData.TotalMoney.Init("UIH_N4_", eNumKind.HIDE, 0, 0);

		SetComment();

		//按鈕事件
		mUI.OnUIClick("Panel_HorseRace/UI_01/A01/07", new OnUIClickEvent(Button_MoveTable), null);
		mUI.OnUIClick("Panel_HorseRace/UI_01/A01/06/F01", new OnUIClickEvent(Button_ChangeSheet), 0);
		mUI.OnUIClick("Panel_HorseRace/UI_01/A01/06/F02", new OnUIClickEvent(Button_ChangeSheet), 1);
		mUI.OnUIClick("Panel_HorseRace/UI_01/A01/06/F03", new OnUIClickEvent(Button_ChangeSheet), 2);
		mUI.OnUIClick(mBtn_CancelBet.gameObject, new OnUIClickEvent(Button_CancelBet), null);
		mUI.OnUIClick(mBtn_Continue.gameObject, new OnUIClickEvent(Button_Continue), null);
		mUI.OnUIClick(mBtn_AutoBet.gameObject, new OnUIClickEvent(Button_AutoBet), null);

		// Shows the pot value already known to the pot manager; SetPrize defers it instead if a
		// race is running.
		SetPrize(PotKindHorse, GameInfo.JPMgr.HorseRacePrize);

		//初始顯示狀態
		mPanel_RePlay.SetActive(false);
		mPanel_CommentTable.SetActive(false);
		mPanel_BalanceTable.SetActive(false);
		mPanel_SaveTable.SetActive(false);
		mBtn_CommentTable.enabled = false;
		mBtn_SaveTable.enabled = false;
		mBonusCard.Panel_BonusCard.SetActive(false);
		mTopRank.Panel_TopRank.SetActive(false);
		mPanel_LastRound.SetActive(false);
		mPanel_BetTime.SetActive(false);
		mPanel_AutoCount.SetActive(false);
		mBalanceData.BonusCard.SetActive(false);

		// Start state: continue and cancel gray and disabled, auto disabled (kind 2) until a bet
		// exists.
		SetContinueBackground(1);
		SetCancelBetBackGround(1);
		SetAutoBetBackGround(2);
		SetShader();

		// The setters refresh labels and counters, so the screen starts at zero.
		PrizeMoney = 0;
		mTmpPrizeMoney = 0;
		PlayerCoin = 0;
		mTmpPlayerCoin = 0;
		BetCoin = 0;

		//表格一開始收起
		mTweenPosX = GetMovePosX();
		mPanel_Table.transform.localPosition = new Vector3(mTweenPosX, mPanel_Table.transform.localPosition.y, 0f);

		mIsFinish = true;
		yield break;
	}

	/// <summary>
	/// Sums the saved bets, e.g. saved 100, 0 and 50 give 150; continue and auto need at least this
	/// many coins.
	/// </summary>
	private int GetSaveMoneyTotalValue()
	{
		int tValue = 0;
		for(int i=0;i < mSaveBetData.Length;i++)
		{
			tValue += mSaveBetData[i];
		}

		return tValue;
	}

	//繼續按鈕開啟的狀況
	private bool CheckCanShowContinue()
	{
		if(mUI.HorseRace == null)
			return false;
		
		if(mPlayerCoin < GetSaveMoneyTotalValue())
			return false;
		
		return true;
	}

	//繼續下注要會判斷的事情
	private bool CheckContinueBet()
	{
		if(mUI.HorseRace == null)
			return false;

		if(mUI.HorseRace.NowStatus != eHorseRaceStatus.BET)
			return false;

		if(mPlayerCoin < GetSaveMoneyTotalValue())
			return false;
	
		return true;
	}

	public void Button_Continue(object vObject)
	{
		if(!CheckContinueBet())
			return;

		//可以下注時間
		if(!mPanel_BetTime.activeSelf)
		{
			GameInfo.BubbleMsgMgr.AddMsg("已過押注時間","[FFFF00]", 1f);
			return;
		}

		// CanAgain follows the continue button's look; auto mode grays that button, so auto calls
		// pass this gate only because mAutoMode is already true.
		if(!mUI.CoinSelectInfo.CanAgain)
		{
			if(!mAutoMode)
				return;
		}
		
		//寫入音效
		mUI.HorseRace.PlayAudio(eHorseRaceAudio.ButtonTip);

		// The request carries only seat and table id; the per-cell amounts come back in the reply
		// read by DoContinueBet.
		LanmeLor.Memory.ByteArrayBuffer tMsg = new LanmeLor.Memory.ByteArrayBuffer();
		tMsg.WriteByte(mUI.SeatID);
		tMsg.WriteByte(mUI.TableID);
		
		GameInfo.NetMgr.SendMessage((byte)Cmd2.AcSync, (byte)AcSync.HorseRace.NotAuto, tMsg);
	}

	//繼續下注按鈕的BG
	private void SetContinueBackground(byte vKind)
	{
		string tStr = string.Empty;
		if(vKind == 0)
		{
			tStr = "08_01_normal_90";
			mUI.CoinSelectInfo.CanAgain = true;
		}

		if(vKind == 1)
		{
			tStr = "08_04_gray";
			mUI.CoinSelectInfo.CanAgain = false;
		}

		mSp_Continue.spriteName = tStr;
	}

	//取消按鈕
	private void SetCancelBetBackGround(byte vKind)
	{
		string tStr = string.Empty;
		if(vKind == 0)
		{
			tStr = "09_01_normal";
			mBtn_CancelBet.enabled = true;
		}

		if(vKind == 1)
		{
			tStr = "09_04_gray";
			mBtn_CancelBet.enabled = false;
		}

		mSp_CancelBet.spriteName = tStr;
	}

	//自動下注按鈕
	public void SetAutoBetBackGround(byte vKind)
	{
		string tStr = string.Empty;
		if(vKind == 0)
		{
			tStr = "Stop_02";
			mAutoMode = true;
			mBtn_AutoBet.enabled = false;
            AutoCount = Const_HorseRace.AutoModeCount;
            mPanel_AutoCount.SetActive(true);

			//自動下注一開始馬上轉動
			DoAuto();
			// Runs after DoAuto, so continue and cancel end up gray for the duration of auto mode.
			SetContinueBackground(1);
			SetCancelBetBackGround(1);
		}

		if(vKind == 1)
		{
			tStr = "Stop_01";
            mPanel_AutoCount.SetActive(false);
			mBtn_AutoBet.enabled = true;
			if(mAutoMode)
			{
				SetContinueBackground(0);
				SetCancelBetBackGround(0);
			}
			mAutoMode = false;
		}

		if(vKind == 2)
		{
			tStr = "Stop_03";
			mAutoMode = false;
			mBtn_AutoBet.enabled = false;
			mPanel_AutoCount.SetActive(false);
		}

		// Kept so Button_AutoBet can ignore clicks while the button is in the disabled kind 2.
		mAutoKind = vKind;
		mSp_AutoBet.spriteName = tStr;		
	}

	//取消下注要會判斷的事情
	private bool CheckCanCancelBet()
	{
		if(!mBtn_CancelBet.enabled)
			return false;

		for(int i=0;i < Const_HorseRace.Max_BetSelect;i++)
		{
			if(mBetData[i].BetMoney > 0)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Only sends the request; cells and coins are cleared later in DoCancelBet.
	/// </summary>
	void Button_CancelBet(object vObject)
	{
		if(!CheckCanCancelBet())
			return;
		
		//可以下注時間
		if(!mPanel_BetTime.activeSelf)
		{
			GameInfo.BubbleMsgMgr.AddMsg("已過押注時間","[FFFF00]", 1f);
			return;
		}

		//寫入音效
		mUI.HorseRace.PlayAudio(eHorseRaceAudio.ButtonTip);

		LanmeLor.Memory.ByteArrayBuffer tMsg = new LanmeLor.Memory.ByteArrayBuffer();
		tMsg.WriteByte(mUI.SeatID);
		tMsg.WriteByte(mUI.TableID);
		
		GameInfo.NetMgr.SendMessage((byte)Cmd2.AcSync, (byte)AcSync.HorseRace.Cancel, tMsg);
	}

	/// <summary>
	/// Toggles auto mode: off starts it (kind 0), on stops it (kind 1).
	/// </summary>
	private void Button_AutoBet(object vObject)
	{
		if(!CheckCanBet())
			return;

		if(mAutoKind == 2)
			return;

		//可以下注時間
		if(!mPanel_BetTime.activeSelf)
		{
			GameInfo.BubbleMsgMgr.AddMsg("已過押注時間","[FFFF00]", 1f);
			return;
		}

		//寫入音效
		mUI.HorseRace.PlayAudio(eHorseRaceAudio.ButtonTip);

		if(!mAutoMode)
		{
			SetAutoBetBackGround(0);
			return;
		}
		
		SetAutoBetBackGround(1);
	}

	//下注遊戲要會判斷的事情
	private bool CheckCanBet()
	{
		if(mUI.HorseRace == null)
			return false;
		
		if(mUI.HorseRace.NowStatus != eHorseRaceStatus.BET)
			return false;		

		if(!mAutoMode)
		{
			if(!mPanel_BetTime.activeSelf)
				return false;
		}

		if(mLastSheetIndex != 0)
			return false;

		return true;
	}

	//計算已經下注的金額
	private int GetTotalBetMoney()
	{
		int tValue = 0;
		for(int i=0;i < Const_HorseRace.Max_BetSelect;i++)
		{
			tValue += mBetData[i].BetMoney;
		}
		
		return tValue;
	}

	//玩家下注
	private void Button_BetSelect(object vObject)
	{
		if(!CheckCanBet())
			return;

		//玩家下注
		int tIndex = (int)vObject;

		//玩家的金錢不足
		if(GetTotalBetMoney() + mUI.CoinSelectInfo.SelectValue > mTmpPlayerCoin)
		{
			GameInfo.BubbleMsgMgr.AddMsg("金額不足","[FFFF00]", 1f);
			return;
		}

		//超過押注金額
		if(mBetData[tIndex].BetMoney + mUI.CoinSelectInfo.SelectValue > mUI.HorseRace.MaxBetMoney)
		{
			// The limit message is only queued when no bubble is waiting, which avoids piling up
			// repeats.
			if(GameInfo.BubbleMsgMgr.ListCount == 0)
				GameInfo.BubbleMsgMgr.AddMsg("超過押注金額","[FFFF00]", 1f);
			return;	
		}

		//寫入音效
		mUI.HorseRace.PlayAudio(eHorseRaceAudio.Bet);

		// Packet layout: seat, table, count 1, cell kind (index + 1) and amount as ushort.
		LanmeLor.Memory.ByteArrayBuffer tMsg = new LanmeLor.Memory.ByteArrayBuffer();
		tMsg.WriteByte(mUI.SeatID);
		tMsg.WriteByte(mUI.TableID);
		tMsg.WriteByte(1);					//單一下注
		tMsg.WriteByte((byte)(tIndex+1));	//下注的玩法編號
		tMsg.WriteUShort((ushort)mUI.CoinSelectInfo.SelectValue);	//金額
		
		GameInfo.NetMgr.SendMessage((byte)Cmd2.AcSync, (byte)AcSync.HorseRace.Bet, tMsg);
	}
	
	//幫玩家把一大塊玩法的籌碼給壓下去了
	private void BetLineAll(int fIndex, byte fVerHor)
	{
		int tIndexCnt = 0;
		if(fVerHor == 0)
			tIndexCnt = Const_HorseRace.VerticalAllBetIndex[fIndex].Length;
		else 
			tIndexCnt = Const_HorseRace.HorizontalAllBetIndex[fIndex].Length;

		int tBetCount = 0;
		int tIndex = 0;

		//計算有幾注彩可以下注
		for(int i=0;i < tIndexCnt;i++)
		{
			//把線型轉換位成玩法的不分綠
			if(fVerHor == 0)
				tIndex = Const_HorseRace.VerticalAllBetIndex[fIndex][i];
			else
				tIndex = Const_HorseRace.HorizontalAllBetIndex[fIndex][i];

			if(mBetData[tIndex].BetMoney + mUI.CoinSelectInfo.SelectValue <= mUI.HorseRace.MaxBetMoney)
			{
				tBetCount++;
			}
		}

		if(tBetCount == 0)
		{
			GameInfo.BubbleMsgMgr.AddMsg("超過押注金額", "[FFFF00]", 1f);
			return;
		}

		//玩家的金錢不足
		if(GetTotalBetMoney() + (mUI.CoinSelectInfo.SelectValue * tBetCount) > mTmpPlayerCoin)
		{
			GameInfo.BubbleMsgMgr.AddMsg("金額不足","[FFFF00]", 1f);
			return;
		}

		//寫入音效
		mUI.HorseRace.PlayAudio(eHorseRaceAudio.Bet);

		LanmeLor.Memory.ByteArrayBuffer tMsg = new LanmeLor.Memory.ByteArrayBuffer();
		tMsg.WriteByte(mUI.SeatID);
		tMsg.WriteByte(mUI.TableID);
		// The count written here matches the pairs below, because the second loop applies the same
		// limit test to the same cells.
		tMsg.WriteByte((byte)tBetCount);	//幾注		
		
		//把指定的序號放入封包
		for(int i=0;i < tIndexCnt;i++)
		{
			if(fVerHor == 0)
				tIndex = Const_HorseRace.VerticalAllBetIndex[fIndex][i];
			else
				tIndex = Const_HorseRace.HorizontalAllBetIndex[fIndex][i];

			if(mBetData[tIndex].BetMoney + mUI.CoinSelectInfo.SelectValue <= mUI.HorseRace.MaxBetMoney)
			{
				tMsg.WriteByte((byte)(tIndex + 1));
				tMsg.WriteUShort((ushort)mUI.CoinSelectInfo.SelectValue);
			}
		}

		GameInfo.NetMgr.SendMessage((byte)Cmd2.AcSync, (byte)AcSync.HorseRace.Bet, tMsg);
	}

	//重設存檔
	private void DoResetSaveData()
	{
		for(int i=0;i < mSaveBetData.Length;i++)
		{
			mSaveBetData[i] = 0;
		}
	}

	//紀錄並存檔 
	private void DoSetSaveData()
	{		
		for(int i=0;i < mBetData.Length;i++)
		{
			mSaveBetData[i] = mBetData[i].BetMoney;
		}
	}

	private void DoSetSaveData(int vIndex, int vMoney)
	{		
		mSaveBetData[vIndex] += vMoney;
	}

	//表格移動
	void Button_MoveTable(object vObject)
	{
		if(mUI.HorseRace.NowStatus == eHorseRaceStatus.BET)
			return;

		if(mUI.HorseRace.NowStatus == eHorseRaceStatus.END)
			return;

		
		//表格往左移動了
		if(mPanel_Table.transform.localPosition.x == 0)
		{
			TweenPosition.Begin(mPanel_Table,0.3f,new Vector3(mTweenPosX,0,0));
		}

		//表格往右移動了
		if(mPanel_Table.transform.localPosition.x == mTweenPosX)
		{			
			TweenPosition.Begin(mPanel_Table, 0.3f, new Vector3(0, 0, 0));
		}
	}

	public void ShowTable(bool vShow)
	{
		if(vShow)
		{
			TweenPosition.Begin(mPanel_Table,0.3f, new Vector3(0,0,0));
			return;
		}
		TweenPosition.Begin(mPanel_Table,0.3f, new Vector3(mTweenPosX,0,0));
	}

	//改變表格
	void Button_ChangeSheet(object vObject)
	{
		int tIndex = (int)vObject;
		if(mLastSheetIndex == tIndex)
			return;
		
		SetSheetPanel(tIndex,true);
		SetSheetPanel(mLastSheetIndex,false);

		mLastSheetIndex = tIndex;
	}

	//設定表格表面
	private void SetSheetPanel(int vIndex,bool vShow)
	{
		if(vIndex == 0)
		{
			mPanel_BetTable.SetActive(vShow);
			mBtn_BetTable.enabled = vShow;
			return;
		}

		if(vIndex == 1)
		{
			mPanel_SaveTable.SetActive(vShow);
			mBtn_SaveTable.enabled = vShow;			
			return;
		}

		if(vIndex == 2)
		{
			mPanel_CommentTable.SetActive(vShow);
			mBtn_CommentTable.enabled = vShow;			
			return;
		}
	}

	private void Button_VerticalAllBet(object vObject)
	{
		if(!CheckCanBet())
			return;

		int tIndex = (int)vObject;		
		BetLineAll(tIndex,0);
	}

	private void Button_HorizontalAllBet(object vObject)
	{
		if(!CheckCanBet())
			return;

		int tIndex = (int)vObject;
		BetLineAll(tIndex,1);
	}

	private void SetShader()
	{
	}

	/// <summary>
	/// Order per frame: last-round blink, bet countdown (which may start an auto repeat), bonus
	/// digits, then the coin count animation.
	/// </summary>
	private void Update()
	{
		SetShowwLastRound();

		//更新押注時間
		UpdateBetTime();
		
		UpdateBonusCard();

		//下注表格記數
		UpdatePlayerCoin();
	}

	//重設下注金額
	public void DoResetBetData()
	{
		for(int i=0;i < Const_HorseRace.Max_BetSelect;i++)
		{
			mBetData[i].Lbl_BetMoney.text = "0";
			mBetData[i].BetMoney = 0;
			mBetData[i].Rate.text = "0.0";
		}
	}

	//重置遊戲
	public void DoNewGame()
	{
		//畫面回到下注畫面(若面是結算畫面)
		Button_ChangeSheet(0);

		//重設下注資料
		for(int i=0;i < Const_HorseRace.Max_BetSelect;i++)
		{
			mBetData[i].Lbl_BetMoney.text = "0";
			mBetData[i].BetMoney = 0;
			mBetData[i].Rate.text = "0.0";
		}

		//把所有可能有出現的ALLbet關掉
		for(int i=0;i < Const_HorseRace.Max_HorseCount;i++)
		{
			mVerticalAllBet[i].enabled = false;
			mHorizontalAllBet[i].enabled = false;
		}
	
		//把上一局的開獎資料關閉
		ResetBonusCard();

		// SetButton reads mHaveBetData, so CheckBetData needs to have run beforehand for the right
		// continue and auto state.
		SetButton();
		//隱藏最後一輪
		mPanel_RePlay.SetActive(false);
		mLastRound = false;

		//重設金額的資料 
		mTmpBetCoin = 0;	
		BetCoin = 0;
		
		//重設預備倒數時間
		mBetTimer = 28f;

		//重設最後獲利金額
		TotalMoney = 0;
		PrizeMoney = 0;
		mRcv_Result = false;
		mTmpPrizeMoney = 0;

		//重設
		mUpdateBonusNumTimer = 1f;
		mStartUpdateBonusNum = false;
		mUpdateBonusNumIndex = 0;
	}
	
	private void SetJPMoney(int vJP)
	{
		if(mJPNum == null) return;
		mJPNum.NumJumper(0,vJP,1f);
	}
	/// <summary>
	/// Applies table data from the server: odds per cell, horse per slot, and either the bet time
	/// left (BET) or the race phase (START).
	/// </summary>
	public void SetBetData(rHorseRaceData vTableData)
	{
		//設定下注倍率
		for(int i=0;i < Const_HorseRace.Max_BetSelect;i++)
		{
			// "#0.0" keeps one decimal, so a rate of 12 shows as "12.0".
			mBetData[i].Rate.text = vTableData.Rate[i].ToString("#0.0");
		}

		//設定馬匹對應位置
		for(int i=0;i < Const_HorseRace.Max_HorseCount;i++)
		{
			SetHorseData(i,vTableData.HorseNum[i]);
		}

		//設定開獎時間
		if(mUI.HorseRace.NowStatus == eHorseRaceStatus.BET)
		{
			// OverTime is subtracted from the running timer, e.g. 28 - 25 leaves 3, which is
			// already at the 3-second cut-off and closes betting.
			mBetTimer -= vTableData.OverTime;
			//時間小於三秒之後就不能下注了
			if(mBetTimer <= 3f)
			{
				mUI.HorseRace.ShowBetContainer(false);
				ShowTable(false);
				mPanel_BetTime.SetActive(false);
			}
			else
			{
				mUI.HorseRace.ShowBetContainer(true);
			}
		}


		//開獎中
		if(mUI.HorseRace.NowStatus == eHorseRaceStatus.START)
		{
			CheckNowRunStatus(vTableData);
		}
	}

	//判斷現在的狀態是在 起跑還是拉近或是最後一段
	private void CheckNowRunStatus(rHorseRaceData vTableData)
	{
		//設定速度
		mUI.HorseRace.SetHorseRank(vTableData.HorseRank);

		mUI.HorseRace.SetHorseSpeedID(vTableData.HorseRunID);

		
		//起跑延遲中
		if(mUI.HorseRace.IsHalfway)
		{
			mUI.HorseRace.DoHalfwayStart(vTableData.OverTime);
			return;
		}

		//進入結算模式
		if(vTableData.OverTime <= 5f)
		{
			mUI.HorseRace.DoStart();
			mUI.HorseRace.SetBalanceData();
		}
	}

	//決定每一格的下注數值
	private void SetBetMoney(int vIndex, ushort vMoney)
	{
		// Any accepted bet makes cancel usable.
		SetCancelBetBackGround(0);
		mBetData[vIndex].BetMoney += vMoney;
		mBetData[vIndex].Lbl_BetMoney.text = mBetData[vIndex].BetMoney.ToString();
		mTmpBetCoin += vMoney;
		BetCoin = mTmpBetCoin;
		PlayerCoin = mTmpPlayerCoin - mTmpBetCoin;
	}

	//重設下注金額
	private void ResetBet()
	{
		for(int i=0;i < mBetData.Length;i++)
		{
			mBetData[i].BetMoney = 0;
			mBetData[i].Lbl_BetMoney.text = mBetData[i].BetMoney.ToString();
		}

		PlayerCoin = mTmpPlayerCoin;
		mTmpBetCoin = 0;
		BetCoin = mTmpBetCoin;
		SetCancelBetBackGround(1);
	}

	//回傳資料取消請求
	public void DoCancelBet()
	{
		for(int i=0;i < mBetData.Length;i++)
		{
			mBetData[i].BetMoney = 0;
			mBetData[i].Lbl_BetMoney.text = mBetData[i].BetMoney.ToString();
		}

		//判斷有沒有前一次計錄的下注
		//有前一次的下注就可以讓繼續按鈕開啟
		PlayerCoin = mTmpPlayerCoin;
		mTmpBetCoin = 0;
		BetCoin = mTmpBetCoin;

		//請求取消後自動下注都會關閉
		if(mHaveBetData)
		{
			SetAutoBetBackGround(1);
			SetContinueBackground(0);
		}
		else
		{
			SetAutoBetBackGround(2);
			SetContinueBackground(1);
		}

		SetCancelBetBackGround(1);
		mCanAuto = false;
	}
	
	//回傳資料繼續要求
	public void DoContinueBet(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		SetCancelBetBackGround(0);
		ResetBet();	
		SetContinueBackground(1);
		mRcv_Result = true;
		//讀取送出去的請求
		for(int i=0;i < Const_HorseRace.Max_BetSelect;i++)
		{
			ushort tMoney = vMsg.ReadUShort();
			SetBetMoney(i,tMoney);
		}

		mCanAuto =  true;		
		mUI.HorseRace.HaveBet = true;
	}

	//馬匹材質更換重製
	private System.Collections.IEnumerator LoadHorseMat()
	{
		TResObject tObject = new TResObject();
		string tBundelName = Const_Common.GetGameBundle(mUI.GameType, eBundleKind.Mats);
		string tName = "Mat_Horse";

		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(tBundelName,tName,tObject),null);

		if (tObject.Objs != null)
		{
			for (int i = 0; i < tObject.Objs.Length; i++)
			{
				for (int j = 0; j < Const_HorseRace.BanlanceHorseMatName.Length; j++)
				{
					if (tObject.Objs[i].name == Const_HorseRace.BanlanceHorseMatName[j])
					{
						// Position j in the name list becomes the texture index that SetMat looks
						// up by the winner slot.
						mBalanceHorseData.HorseTex[j] = tObject.Objs[i] as Texture;
						break;
					}
				}
			}
		}
		tObject.Dispose();
	}
	
	//設定排次和賠率
	private void SetHorseData(int vIndex, byte vHorseNum)
	{
		mHorseNamePercentage = GameInfo.DataMgr.Data_HorseNamePercentage.GetDataByIndex(vHorseNum - 1);
		mHorseData[vIndex].Score.NumJumper(0,mHorseNamePercentage.Rating,5.0f);
		mHorseData[vIndex].HorseName.text = mHorseNamePercentage.HorseName;

		mUI.HorseRace.HorseStatus[vIndex].HorseName = mHorseNamePercentage.HorseName;
		mUI.HorseRace.HorseStatus[vIndex].HorseNumber = 0;
		mUI.HorseRace.HorseStatus[vIndex].HorseNumber = vHorseNum;
	}

	/// <summary>
	/// Hides the previous winner's number object, shows the one for Rcv_Top and puts the same
	/// texture on rider and horse materials.
	/// </summary>
	private void SetMat()
	{
		mBalanceHorseData.HorseNumber[mLastIndex].SetActive(false);
		mBalanceHorseData.HorseNumber[mUI.HorseRace.Rcv_Top].SetActive(true);

		mBalanceHorseData.BoyMat.mainTexture = mBalanceHorseData.HorseTex[mUI.HorseRace.Rcv_Top];
		mBalanceHorseData.HorseMat.mainTexture = mBalanceHorseData.HorseTex[mUI.HorseRace.Rcv_Top];
		mLastIndex = mUI.HorseRace.Rcv_Top;
	}

	private void SetPlayerCoin(int vCoin)
	{
		mPlayerCoin = vCoin;
		mLbl_PlayerCoin.text = mPlayerCoin.ToString();
	}
	
	private void SetBetCoin(int vBetCoin)
	{
		mBetCoin = vBetCoin;
		mLbl_BetCoin.text = mBetCoin.ToString();
	}
	
	//計算有幾個有下注
	private int GetHaveBetCount()
	{
		int tCount = 0;
		for(int i=0;i < Const_HorseRace.Max_BetSelect;i++)
		{
			if(mBetData[i].BetMoney > 0)
			{
				tCount++;
			}
		}
		return tCount;
	}

	//送出下注金額請求
	public void SendBetData()
	{
		int tHaveBetCount = GetHaveBetCount();
		rHorseBetData[] tSendData = new rHorseBetData[tHaveBetCount];

		//把有下注的資料轉存
		for(int i=0;i < Const_HorseRace.Max_BetSelect; i++)
		{
			if(mBetData[i].BetMoney > 0)
			{
				// Each matching cell goes into the first empty slot, which keeps the cell order.
				for(int j=0;j < tSendData.Length;j++)
				{
					if(tSendData[j] == null)
					{
						tSendData[j] = new rHorseBetData();
						tSendData[j].Money = (ushort)mBetData[i].BetMoney;
						tSendData[j].Kind = (byte)(mBetData[i].ID + 1);			//解決同名的問題
						break;
					}
				}
			}
		}

		//最後判斷有沒有可以下注下去
		if(!CheckHaveBetData())
			return;

		LanmeLor.Memory.ByteArrayBuffer tMsg = new LanmeLor.Memory.ByteArrayBuffer();
		tMsg.WriteByte(mUI.SeatID);
		tMsg.WriteByte(mUI.TableID);
		tMsg.WriteByte((byte)tHaveBetCount);		
		for(int i=0;i < tSendData.Length; i++)
		{
			tMsg.WriteByte(tSendData[i].Kind);
			tMsg.WriteUShort(tSendData[i].Money);
		}		
		
		GameInfo.NetMgr.SendMessage((byte)Cmd2.AcSync, (byte)AcSync.HorseRace.Bet, tMsg);		
	}

	//是否是最後一輪
	private void SetLastRound(bool vBool)
	{
		mLastRound = vBool;
		mLastRoundKind = 1;
	}

	/// <summary>
	/// Every 0.5 s steps show, hide, show, hide and then rests at 0, so the last-round panel blinks
	/// twice starting 0.5 s after arming.
	/// </summary>
	private void SetShowwLastRound()
	{
		if(!mLastRound)
			return;

		mLastRoundTimer -= Time.deltaTime;
		if(mLastRoundTimer > 0f)
			return;

		mLastRoundTimer = 0.5f;
		switch(mLastRoundKind)
		{
		case 0:
			break;

		case 1:
			mPanel_LastRound.SetActive(true);
			mLastRoundKind = 2;
			break;

		case 2:
			mPanel_LastRound.SetActive(false);
			mLastRoundKind = 3;
			break;

		case 3:
			mPanel_LastRound.SetActive(true);
			mLastRoundKind = 4;
			break;

		case 4:
			mPanel_LastRound.SetActive(false);
			mLastRoundKind = 0;
			break;

		}


	}

	//顯示結算畫面
	public void ShowBalanceTable(bool vShow)
	{
		if(vShow)
		{
			mPanel_BalanceTable.SetActive(true);
			//設定開獎牌消失和背景改變
			mBonusCard.Panel_BonusCard.SetActive(false);
			//更換材質
			SetMat();
			return;
		}

		mPanel_BalanceTable.SetActive(false);
	}

	//住單剩餘時間
	private void UpdateBetTime()
	{
		//顯示倒數時間
		if(mUI.HorseRace == null)
			return;
		
		if(mUI.HorseRace.NowStatus != eHorseRaceStatus.BET)
			return;

		if(mBetTimer <= 0)
			return;

		// The first frame of a betting window reopens the countdown and, in auto mode, repeats the
		// saved bets or leaves auto when CheckCanAuto refuses.
		if(!mPanel_BetTime.activeSelf)
		{
			mPanel_BetTime.SetActive(true);

			//自動下注模式繼續下注
			if(CheckCanAuto())
			{
				AutoCount--;
				DoAuto();
			}
			else if(mAutoMode)
			{
				SetAutoBetBackGround(2);
				SetContinueBackground(1);
				SetCancelBetBackGround(1);
			}
		}

		//計算秒數
		mBetTimer -= mUI.HorseRace.RealTick;
		if(mBetTimer > 0)
		{
			// Splits the seconds into two digit sprites, e.g. 17.4 gives tens 1 and ones 7.
			mTimer1.spriteName = "UIH_N4_" + (int)(mBetTimer / 10);
			mTimer2.spriteName = "UIH_N4_" + (int)(mBetTimer % 10);

			if(CheckIsLastTime((int)(mBetTimer / 10),(int)(mBetTimer % 10)))
			{
				mUI.HorseRace.PlayAudio(eHorseRaceAudio.LastTip);			
			}
		}
		else
		{
			// Once the timer reaches 0 the panel hides and the early return above keeps it closed.
			mPanel_BetTime.SetActive(false);
		}
	}

	/// <summary>
	/// True while the display reads 07, that is, while the timer is at least 7 and below 8.
	/// </summary>
	private bool CheckIsLastTime(int vTime1, int vTime2)
	{
		if(vTime1 != 0)
			return false;

		if(vTime2 != 7)
			return false;

		return true;
	}

	//發送單子
	private void UpdateSendBetDta()
	{
		//檢查能不能送
		if(!CheckHaveBetData())
			return;

		mSendBetDataTimer -= Time.deltaTime;
		if(mSendBetDataTimer <= 0)
		{
			mSendBetDataTimer = Const_HorseRace.SendBetTime;
			SendBetData();
		}
	}
	
	/// <summary>
	/// True only in the BET state and when at least one cell has money.
	/// </summary>
	private bool CheckHaveBetData()
	{
		if(mUI.HorseRace == null)
			return false;

		if(mUI.HorseRace.NowStatus != eHorseRaceStatus.BET)
			return false;

		for(int i=0;i < Const_HorseRace.Max_BetSelect;i++)
		{
			if(mBetData[i].BetMoney > 0)
				return true;
		}
		return false;
	}


	//決定要讀前端傳送過來的下注是否成功還是失敗
	public void Rcv_BetResult(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		mRcv_Result = true;
		//下注玩法的數量
		byte tCount = vMsg.ReadByte();
		byte tKind = 0;
		ushort tMoney = 0;
		//把下注成功的資料放到前端
		for(int i=0;i < tCount;i++)
		{
			tKind = vMsg.ReadByte();
			tMoney = vMsg.ReadUShort();
			SetBetMoney((byte)(tKind - 1),tMoney);
		}

		mCanAuto =  true;	

		//紀錄這次下注成功的資料
		DoSetSaveData();
	}

	//設定總計金額
	private void SetTotalMoney(int vMoney)
	{
		mBalanceData.TotalMoney.NumJumper(0,vMoney,2f);
	}

	//結算資料設定
	//冠亞軍的提示
	public void SetBalanceData(byte vTop, byte vTwo)
	{
		mBalanceData.SingleWin.Score.text = vTop.ToString();

		if(vTop > vTwo)
		{
			byte tTmpVal = vTop;
			vTop = vTwo;
			vTwo = tTmpVal;
		}
		mBalanceData.DoubleWin.Score.text = vTop.ToString() + " - " + vTwo.ToString();

		//找尋開獎者是誰
		for(int i=0;i < Const_HorseRace.Max_HorseCount;i++)
		{
			// The winner is the slot whose Rcv_Rank is 1; its slot number is shown 1-based.
			if(mUI.HorseRace.HorseStatus[i].Rcv_Rank == 1)
			{
				//設定馬號
				mBalanceData.HorseNumber.text = (i + 1).ToString();
				mBalanceData.HorseName.text = mUI.HorseRace.HorseStatus[i].HorseName;
				return;
			}
		}
	}

	//得獎馬匹的金額
	public IEnumerator SetBalaceWinData(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		//玩家
		int tPlayerCoin = vMsg.ReadInt();
		//玩法1
		ushort tTmpWinRate1 = vMsg.ReadUShort();
		// A raw rate of 35 becomes 3.5, and a raw win of 1230 becomes 123 after the division
		// below.
		float tWinRate1 = (float)tTmpWinRate1 / 10f;
		ushort tTmpWinBetMoney1 = vMsg.ReadUShort();
		int tTmpWinMoney1 = vMsg.ReadInt();
		int tWin1Money = tTmpWinMoney1 / 10;

		//玩法2
		ushort tTmpWinRate2 = vMsg.ReadUShort();
		float tWinRate2 = (float)tTmpWinRate2 / 10;
		ushort tWinBetMoney2 = vMsg.ReadUShort();
		int tTmpWinMoney2 = vMsg.ReadInt();
		int tWin2Money = tTmpWinMoney2 / 10;

		bool tGetMoney = false;

		
		//玩法1
		mBalanceData.SingleWin.Rate.text = tWinRate1.ToString("#0.0");
		mBalanceData.SingleWin.BetMoney.text = tTmpWinBetMoney1.ToString();		
		//玩法2
		mBalanceData.DoubleWin.Rate.text = tWinRate2.ToString("#0.0");
		mBalanceData.DoubleWin.BetMoney.text = tWinBetMoney2.ToString();		


		//設定金額
		mBalanceData.SingleWin.GetMoney.NumJumper(0,tWin1Money,2f);
		mBalanceData.DoubleWin.GetMoney.NumJumper(0,tWin2Money,2f);
		
		//金額飄
		if(tWin1Money > 0 || tWin2Money > 0 || mTmpPrizeMoney > 0)
		{
			mUI.HorseRace.PlayAudio(eHorseRaceAudio.UpdateMoney);
			tGetMoney = true;
		}

		PrizeMoney = mTmpPrizeMoney;

		yield return new WaitForSeconds(2f);

		// Reads the prize counter's current Value, which the PrizeMoney setter started animating
		// two seconds earlier.
		TotalMoney = tWin1Money + tWin2Money + mPrizeMoney.Value;
		

		if(tGetMoney)
			mUI.HorseRace.PlayAudio(eHorseRaceAudio.UpdateMoney);

		yield return new WaitForSeconds(2f);

		//第一個端畫面的人才會做這個動作
		if(mUI.HorseRace.CheckCanBalance())
		{
			SetUpdateMoneyData(Const_HorseRace.UpdatePlayerCoinTime, tPlayerCoin);
		}

		if(tGetMoney)
			mUI.HorseRace.PlayAudio(eHorseRaceAudio.UpdateMoney);

		//最後一次設定顯示金額的資料
        if (mUI.HorseRace.CheckCanBalance())
		{			
			mTmpPlayerCoin = tPlayerCoin;
		}
	}

	/// <summary>
	/// Per-second rate toward the server balance, e.g. from 800 to 1400 over 2 s gives 300 per
	/// second.
	/// </summary>
	private void SetUpdateMoneyData(float vTime, int vTrueMoney)
	{
		mUpdateMoneyData.UpdateMoney = true;

		mUpdateMoneyData.UseTime = vTime;
		mUpdateMoneyData.SecMoney = (float)(vTrueMoney - PlayerCoin) / vTime;
		mUpdateMoneyData.TotalMoney = vTrueMoney;
	}

	private void UpdatePlayerCoin()
	{
		if(!mUpdateMoneyData.UpdateMoney)
			return;

		//第一個端畫面的人才會做這個動作
		if(!mUI.HorseRace.CheckCanBalance())
			return;

		mUpdateMoneyData.UseTime -= Time.deltaTime;
		// Stops when time runs out or the target is reached, then snaps to the exact value; a
		// target below the shown coins therefore snaps on the first frame.
		if(mUpdateMoneyData.UseTime <= 0 || PlayerCoin >= mUpdateMoneyData.TotalMoney)
		{
			mUpdateMoneyData.UpdateMoney = false;
			PlayerCoin = mUpdateMoneyData.TotalMoney;
			return;
		}

		// The per-frame step is truncated to an int, and the final snap makes up any shortfall.
		PlayerCoin += (int)(mUpdateMoneyData.SecMoney * Time.deltaTime);
	}

	//停止更換開獎牌的資料
	public void SetHorseCardNum(byte[] vNumber)
	{
		if(vNumber[0] > 0)
		{
			mBalanceData.BonusCard.SetActive(true);
			mBonusCard.Panel_BonusCard.SetActive(true);

			for(int i=0;i < vNumber.Length;i++)
			{
				mBonusNumber[i] = vNumber[i];
			}

			string tStr = string.Empty;	
			//更新賠率表
			for(int i=0;i < Const_HorseRace.Max_HorseCount;i++)
			{
				// First digit uses the N2 sprite set, second N3, all others N4, the same split as
				// GetSpriteName and GetRankNumberName.
				if(i == 0)
					tStr = "UIH_N2_" + vNumber[i];
				else if(i == 1)
					tStr = "UIH_N3_" + vNumber[i];
				else
					tStr = "UIH_N4_" + vNumber[i];

				mBalanceData.BonusNumber[i].spriteName = tStr;
			}

			return;
		}

		mBalanceData.BonusCard.SetActive(false);
	}

	//重製開獎牌
	private void ResetBonusCard()
	{
		string tStr = string.Empty;

		for(int i=0;i < Const_HorseRace.Max_HorseCount;i++)
		{
			if(i == 0)
				tStr = "UIH_N2_0";
			else if(i == 1)
				tStr = "UIH_N3_0";
			else 
				tStr = "UIH_N4_0";

			mBonusCard.BonusNum[i].spriteName = tStr;
		}
	}

    //自動下注模式
    public void DoAuto()
	{
        ResetBet();
        Button_CancelBet(null);
        SetCancelBetBackGround(0);
        Button_Continue(null);
	}
	
	//自動下注檢查
	private bool CheckCanShowAuto()
	{
		//已經是自動模式關閉
		if(mAutoMode)
			return false;

		return true;
	}

	//要繼續自動下注的檢查
	bool CheckCanAuto()
	{
		if(!mAutoMode)
			return false;

		if(AutoCount <= 0)
		{			
			mPanel_AutoCount.SetActive(false);
			SetAutoBetBackGround(1);
			return false;
		}
		
		if(mNowStatus != eHorseRaceStatus.BET)
			return false;

		//沒下注的狀態關閉
		if(GetSaveMoneyTotalValue() <= 0)
			return false;

		//金錢不足關閉
		if(mPlayerCoin < GetSaveMoneyTotalValue())
			return false;
		
		return true;
	}

	//設定遊戲狀態
	private void SetGameStatus(eHorseRaceStatus vStatus)
	{
		// Only stores the state; every case is left empty.
		mNowStatus = vStatus;

		switch(mNowStatus)
		{
		case eHorseRaceStatus.NONE:
			break;
		case eHorseRaceStatus.READY:
			break;
		case eHorseRaceStatus.BET:
			break;
		case eHorseRaceStatus.START:
			break;
		case eHorseRaceStatus.END:
			break;
		}
	}

	/// <summary>
	/// Auto mode keeps continue gray and cancel usable; otherwise mHaveBetData decides between
	/// continue plus auto and both disabled, and cancel is grayed.
	/// </summary>
	private void SetButton()
	{
		if(mAutoMode)
		{
			SetContinueBackground(1);
			SetCancelBetBackGround(0);
		}
		else
		{
			//自動下注沒開啟看自動下注和繼續下注的狀況

			if(mHaveBetData)
			{
				SetContinueBackground(0);
				SetAutoBetBackGround(1);
			}
			else
			{
				SetContinueBackground(1);
				SetAutoBetBackGround(2);
			}

			SetCancelBetBackGround(1);		
		}
	}

	//設定水晶獎金
	public void SetPrize(byte vKind, ulong vJP)
	{
		//非獎池類
		if(vKind != PotKindHorse)
			return;

		// During the race the value is held in mTmpJpMoney for UpdateJpMoney; otherwise the
		// counter animates from its current value.
		if(mUI.HorseRace != null && mUI.HorseRace.NowStatus == eHorseRaceStatus.START)
		{
			//賽馬演出中
			mTmpJpMoney = (int)vJP;
			return;
		}

		mJPNum.NumJumper(mJPNum.Value, (int)vJP, 1f);
	}

	//打開遊戲進來時查詢的狀況
	public void GetJpPrize(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		// Both fields are read before the kind check, so the message is fully consumed even when
		// it is ignored.
		byte tKind = vMsg.ReadByte();
		int vJp = vMsg.ReadInt();

		//非獎池類
		if(tKind != PotKindHorse)
			return;

		mTmpPrizeMoney = vJp;
	}
	
	private void SetGetPrizeMoney(int vPrizeMoney)
	{
		if(mPrizeMoney == null) return;
		mPrizeMoney.NumJumper(0 ,vPrizeMoney, 2f);
	}

	//開獎紀綠回傳資料
	public void SetLotteryRecord(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte[] tTmp = new byte[Const_HorseRace.Max_HorseCount];
		ushort tRate1 = 0;
		ushort tRate2 = 0;
		for(int i=0;i < Const_HorseRace.Max_HorseCount;i++)
		{
			//確認父節點有沒有開啟
			if(!mLotteryRecode[i].Panel_Index.activeSelf)
			{
				mLotteryRecode[i].Panel_Index.SetActive(true);
			}

			//紀錄號數
			for(int j=0;j < Const_HorseRace.Max_HorseCount;j++)
			{
				tTmp[j] = vMsg.ReadByte();
				mLotteryRecode[i].RankNumber[j].spriteName = GetRankNumberName(j,tTmp[j]);			
			}
			
			//紀錄賠率
			tRate1 = vMsg.ReadUShort();
			tRate2 = vMsg.ReadUShort();
			SetLotteryRate(i,tRate1,tRate2);
			// 等於零視為沒有開獎紀綠
			if(tRate1 == 0 || tRate2 == 0)
			{
				mLotteryRecode[i].Panel_Index.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Two-digit rates hide the hundreds sprite, e.g. 35 gives 3 and 5; other lengths use three
	/// sprites, e.g. 125 gives 1, 2, 5 and 5 gives 0, 0, 5.
	/// </summary>
	private void SetLotteryRate(int vIndex,ushort vRate1,ushort vRate2)
	{
		int tLength1 = vRate1.ToString().Length;
		int tLength2 = vRate2.ToString().Length;

		int tTmp1 = vRate1;
		int tTmp2 = vRate2;

		if(tLength1 == 2)
		{
			mLotteryRecode[vIndex].SingleRate[0].enabled = false;
			mLotteryRecode[vIndex].SingleRate[1].spriteName = "UIH_N2_" + vRate1 / 10;
			mLotteryRecode[vIndex].SingleRate[2].spriteName = "UIH_N2_" + vRate1 % 10;
		}
		else
		{
			mLotteryRecode[vIndex].SingleRate[0].enabled = true;
			tTmp1 = vRate1 / 100;
			mLotteryRecode[vIndex].SingleRate[0].spriteName = "UIH_N2_" + tTmp1;
			tTmp1 = vRate1 % 100 / 10;
			mLotteryRecode[vIndex].SingleRate[1].spriteName = "UIH_N2_" + tTmp1;
			tTmp1 = vRate1 % 10;
			mLotteryRecode[vIndex].SingleRate[2].spriteName = "UIH_N2_" + tTmp1;
		}

		if(tLength2 == 2)
		{
			mLotteryRecode[vIndex].DoubleRate[0].enabled = false;
			mLotteryRecode[vIndex].DoubleRate[1].spriteName = "UIH_N3_" + vRate2 / 10;
			mLotteryRecode[vIndex].DoubleRate[2].spriteName = "UIH_N3_" + vRate2 % 10;
		}
		else
		{
			mLotteryRecode[vIndex].DoubleRate[0].enabled = true;
			tTmp2 = vRate2 / 100;
			mLotteryRecode[vIndex].DoubleRate[0].spriteName = "UIH_N3_" + tTmp2;
			tTmp2 = vRate2 % 100 / 10;
			mLotteryRecode[vIndex].DoubleRate[1].spriteName = "UIH_N3_" + tTmp2;
			tTmp2 = vRate2 % 10;
			mLotteryRecode[vIndex].DoubleRate[2].spriteName = "UIH_N3_" + tTmp2;
		}
	}

	//設定開獎紀錄的號碼spritename
	private string GetRankNumberName(int vRankIndex, byte vHorseNumber)
	{
		string tStr = string.Empty;
		if(vRankIndex == 0)
		{
			tStr = "UIH_N2_" + vHorseNumber;
		}
		else if(vRankIndex == 1)
		{
			tStr = "UIH_N3_" + vHorseNumber;
		}
		else
		{
			tStr = "UIH_N4_" + vHorseNumber;
		}

		return tStr;
	}

	private string GetSpriteName(int vIndex)
	{
		string tStr = string.Empty;
		if(vIndex == 0)
		{
			tStr = "UIH_N2_";
		}
		else if(vIndex == 1)
		{
			tStr = "UIH_N3_";
		}
		else
		{
			tStr = "UIH_N4_";
		}

		return tStr;
	}

	//設定開獎牌的背景
	public void SetBonusCardBackground()
	{
		string tStr = string.Empty;

		// Card colour depends on the table id; ids 1 to 6 map to three colours.
		switch(mUI.TableID)
		{
		case 1:
		case 4:
			tStr = "UIH_21";	//紅色
			break;
		case 2:
		case 5:
			tStr = "UIH_26";	//綠色
			break;
		case 3:
		case 6:
			tStr = "UIH_25";	//藍色
			break;
		}

		mUI.FindChild("Panel_HorseRace/UI_03/BACK").GetComponent<UISprite>().spriteName = tStr;
	}

	/// <summary>
	/// Each second fixes one digit from mBonusNumber, and in between the current digit shows a
	/// random 1 to 6. When the index reaches 6, digit 6 is fixed in the same frame and the roll
	/// stops.
	/// </summary>
	private void UpdateBonusCard()
	{
		if(!mStartUpdateBonusNum)
			return;

		//計算是否換下一個數值時間
		if(mUpdateBonusNumIndex > 6)
			return;
		
		mUpdateBonusNumTimer -= Time.deltaTime;
		if(mUpdateBonusNumTimer <= 0)
		{
			//應該固定的數字
			mBonusCard.BonusNum[mUpdateBonusNumIndex].spriteName = GetSpriteName(mUpdateBonusNumIndex) + mBonusNumber[mUpdateBonusNumIndex];
			//累計下個index
			mUpdateBonusNumIndex++;
			mUpdateBonusNumTimer = 1f;

			if(mUpdateBonusNumIndex >= 6)
			{
				mStartUpdateBonusNum = false;
				mBonusCard.BonusNum[mUpdateBonusNumIndex].spriteName = GetSpriteName(mUpdateBonusNumIndex) + mBonusNumber[mUpdateBonusNumIndex];
				return;
			}
		}
		else
		{
			//動畫變數
			int tRan = UnityEngine.Random.Range(1,7);
			mBonusCard.BonusNum[mUpdateBonusNumIndex].spriteName = GetSpriteName(mUpdateBonusNumIndex) + tRan;
		}
	}

	//重設計滿玩家金額
	//平常下注結束的時候用
	public void ResetPlayerCoin()
	{
		for(int i=0;i < mBetData.Length;i++)
		{
			mBetData[i].BetMoney = 0;
			mBetData[i].Lbl_BetMoney.text = mBetData[i].BetMoney.ToString();
		}
		
		PlayerCoin = mTmpPlayerCoin;
		mTmpBetCoin = 0;
		BetCoin = mTmpBetCoin;
		SetCancelBetBackGround(1);
	}

	private void SetAutoCount(int vCount)
	{
		// If the label is not found yet, the count is not stored either.
		if (mLbl_AutoCount == null) return;
		mAutoCount = vCount;
		mLbl_AutoCount.text = mAutoCount + "次";
	}

	//更新TmpJpMoney
	public void UpdateJpMoney()
	{
		if(mTmpJpMoney > 0)
		{
			mJPNum.NumJumper(mJPNum.Value ,mTmpJpMoney , 1f);
			mTmpJpMoney = 0;
		}
	}

	//設定說明
	private void SetComment()
	{
		string tStr = string.Empty;
		// The help text comes from the shared data strings by id.
		tStr = Const_Common.GetDataString(30004);
		mUI.FindChild("Panel_HorseRace/UI_01/A01/03/Comment").GetComponent<UILabel>().text = tStr;
	}

	//設定遊戲編號
	public void SetTable()
	{
		// Places the table-id sprite at fixed local coordinates.
		UISprite tTableID = mUI.FindChild("Panel_HorseRace/UI_01/A01/TableID").GetComponent<UISprite>();
		tTableID.gameObject.transform.localPosition = new Vector3(20000f, 285f, 0);
	}

	//確認是否有沒送出去的下注資料
	public void CheckBetData()
	{
		for(int i=0; i < Const_HorseRace.Max_BetSelect; i++)
		{
			if(mBetData[i].BetMoney > 0)
			{
				mHaveBetData = true;
				return;
			}
		}

		mHaveBetData = false;
	}

	//計算要移動到哪裡
	private float GetMovePosX()
	{
		// Depends on screen width, e.g. a width of 1280 gives -(640 - 476 + 802) = -966.
		return -(GameInfo.UIMgr.GameScreenSize.x / 2f - 476f + 802f);
	}
}
