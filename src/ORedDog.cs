/*
 * Runs the client side of a card round at a shared table, with the server pushing each step. Awake
 * registers the sounds and starts Init, which loads the card textures, binds the NGUI widgets and
 * then sets IsInitFinish. After that, Update drives the per-frame effects: the peek drag, the
 * arrows, the lamp blinking, chip clearing, the bonus lights and the slot reels.
 * Rcv_RedDogNowGameType moves mStage and the step code mDealKind, while Rcv_GameKindType fills in
 * card, bet, rank and bonus data. The dealing coroutines wait on the shared bReceive flag, so
 * animation and data may arrive in either order. Player actions go out as group-31 messages and
 * their replies come back through Rcv_RedDog and Rcv_BetResult.
 */
using UnityEngine;
using System.Collections;
using LanmeLor;
using LanmeLor.Memory;
using System.Runtime.CompilerServices;

public class ORedDog : OBaseTableGame
{
	//[區域變數]

	//遊戲主UI
	public TUI_RedDog UI							{ get { return GetUI(); }}

	/// <summary>
	/// Auto-play settings. ReSetAutoData restores their defaults, CheckContinueAuto reads the
	/// limits at each wager stage, and Button_DoubleYes clears bCanDouble after it sends a double.
	/// </summary>
	public TRedDogAutoStop RedDogAutoStop
	{
		get { return mRedDogAutoStop; }
		set { mRedDogAutoStop = value; }
	}

	/// <summary>
	/// Auto-mode switch. The wager stage, the double stage and MoveLastCard read it to decide
	/// whether to act without a click.
	/// </summary>
	public bool Auto
	{
		get { return bAuto; }
		set { bAuto = value; }
	}

	/// <summary>
	/// Text describing the last protocol step sent; the send and receive methods overwrite it, and
	/// this class never reads it back.
	/// </summary>
	public string ForDebugSend
	{
		get { return mForDebugSend; }
	}

	/// <summary>
	/// Text describing the last protocol step received; it is exposed read-only in the same way as
	/// ForDebugSend.
	/// </summary>
	public string ForDebugRecive
	{
		get { return mForDebugRecive; }
	}

	//--------------------
	//Panel 宣告區
	//所有panel應該由這邊開始指向為優
	//--------------------

	private GameObject mPanel_DoubleMsgBox;
	/// <summary>
	/// Waiting overlay shown at start-up; DoStageAction hides it on the first reset received after
	/// joining.
	/// </summary>
	private GameObject mPanel_WaitInGame;
	private GameObject mPanel_Title;
	private GameObject mPanel_BetClip;
	private GameObject mPanel_Option;
	private GameObject mPanel_Rank;
	private GameObject mPanel_RankMark;
	private GameObject mWinEffect;
	private GameObject mLoseEffect;
	private GameObject mCoinEffect;
	private GameObject mPanel_BonusTitle;

	//--------------------
	//Panel 宣告區 end
	//--------------------

	//--------------------
	//物件宣告區
	//為遊戲背後記憶體物件
	//--------------------

	//全局UISprite
	private UISprite mSp_StageTitle;
	private UISprite mSp_WaitTIme;
	/// <summary>
	/// Four arrow sprites drawn over the peek card. ClearArrow and ShowArrow hide or show them by
	/// how far the card is lifted.
	/// </summary>
	private UISprite[] mPanel_Arrow;
	private UISprite mSp_StageBG;

	//全局UILabel
	private UILabel mLbl_PlayerMoney;
	private UILabel mLbl_PlayerBetValue;
	private UILabel mLbl_MeCardPlayerName;
	private UILabel mLbl_AddMoney;

	//全局按鈕
	private UIButton mBtn_ClearBet;
	private UIButton mBtn_ContinueBet;
	private UIButton mBtn_AutoStop;
    //獎金數字
    private OUINum mBonusMoney;

	/// <summary>
	/// Material fields for the 3D peek card. InitBankInfo and MoveLastCard each build a new
	/// Material instance from the mesh's current one rather than editing it in place.
	/// </summary>
	private Material m3DCardMat_NoValue;
	private Material m3DCardMat_Value;

	//other
	private UITexture[] mTex_Card;

	//--------------------
	//物件宣告區
	//--------------------

	//--------------------
	//聲音宣告區
	//--------------------

	private TAudio mAud_Wait;
	private TAudio mAud_Start;
	private TAudio mAud_Chip;
	private TAudio mAud_Clean;
	private TAudio mAud_Back;
	private TAudio mAud_Even;
	private TAudio mAud_21;
	private TAudio mAud_41;
	private TAudio mAud_51;
	private TAudio mAud_WheelShow;
	private TAudio mAud_WheelStart;
	private TAudio mAud_WheelMove;
	private TAudio mAud_Coin;
	private TAudio mAud_Win;
	private TAudio mAud_Tie;
	private TAudio mAud_Lose;

	//--------------------
	//聲音宣告區 end
	//--------------------

	//--------------------
	//CLASS區
	//--------------------

	private rBankCard mBankBase = null;
	/// <summary>
	/// Own bet for the current round. TotalMoney grows per accepted chip or is set to the whole
	/// repeated amount, and it is the sum that doubling and the bonus payout use.
	/// </summary>
	private rBCData mTempBetData = null;
	/// <summary>
	/// Previous round's bet total. DoSetBeforeBetData carries it over only when a bet was placed,
	/// so a skipped round does not erase the repeatable amount.
	/// </summary>
	private rBCData mBeforeBetData = null;
	private rDogModel mDog = null;
	private rBetCoin mBetCoin = null;
	/// <summary>
	/// Seat roster. An entry with PlayerID 0 is free, which is how Rcv_OtherPlayer picks a slot and
	/// how SetRankBetData matches names to rank entries.
	/// </summary>
	private rJoinTablePlayer[] mPlayerData = null;
	/// <summary>
	/// Running bet total for each other seat. SeatIndex 0 marks a free entry, and this client's own
	/// seat is never stored here.
	/// </summary>
	private rGapBetData[] mTotalPlayerBetData = null;
	/// <summary>
	/// Payout per seat from the clearing message, filled in the order received by Rcv_Clearing.
	/// </summary>
	private rGapBetData[] mWinMoneyData = null;
	private rRedDogBetMoney[] mRankData = null;
	private rRedDogRank[] mRankLbl = null;
	private rTie mTie = null;
	private rBonusItem mBonusBar;
	private TRedDogAutoStop mRedDogAutoStop = null;

	//--------------------
	//CLASS區
	//--------------------

	//--------------------
	//CONST區
	//--------------------

	private readonly byte MAX_Card = 3;
	/// <summary>
	/// Wager countdown in seconds, loaded into StageTime at stage 2. Because (int)10.3 is 10 and
	/// DoBetTimeReciprocal clamps it, the digit first shows 9.
	/// </summary>
	private readonly float MAX_BetTime = 10.3f;
	/// <summary>
	/// Bounds the roster, the bet arrays and chip stacks 0 to 19. Stack 20 is an extra one used for
	/// this client's doubled chips.
	/// </summary>
	private readonly byte MAX_Player = 20;
	
	//--------------------
	//CONST區 end
	//--------------------

	//---------------------
	//暫存資料區
	//---------------------

	//時間
	private int mOldStTime = 0;
	/// <summary>
	/// Half-period of the result-lamp blink in ShineLight; it is reset to 0.5 seconds after each
	/// toggle.
	/// </summary>
	private float mShineTimer = 0.5f;
	/// <summary>
	/// Delay between the clearing message and MoveCoin wiping the stacks and crediting the
	/// winnings.
	/// </summary>
	private float mCoinClearTimer = 0.5f;
	/// <summary>
	/// Step timer for BounsLight: 0.3 seconds per flash and 0.2 seconds per chase step.
	/// </summary>
	private float mBounsTimer = 0.2f;

	//玩家遊戲開始時身上的錢
	private int mThisGameInitMoney = 0;
	//小遊戲一共多少人
	private int mInGamePlayerCount = 0;
	//獎金燈光
	private int mBounsLightCount = 0;
	/// <summary>
	/// Index of the single lit lamp during the chase phases of BounsLight. It runs from 0 up to 6
	/// and then back down to 0.
	/// </summary>
	private int mBounsLight = 0;
	//Bonus倍率
	private int mBonusRate = 0;
	//小遊戲結果種類
	private byte mWinOrLoseKind = 0;
	//拉霸器運轉種類
	private byte mTurnSlotKind = 0;
	//拉霸器運轉計時器種類
	private byte mSlotTImerKind = 0;
	//玩家要贏得分數
	private int mPlayerWinMoney = 0;
	//小遊戲進行過程說明
	private byte mDealKind = 0;
	//獎金燈光種類
	private byte mBounsLightKind = 0;
	//設置發牌條件
	private bool bReceive = false;
	//說明是誰搶到瞇牌
	private string mMeCardName = string.Empty;
	/// <summary>
	/// Seat chosen to peek the third card, from stage-5 data. The value 0 means no seat, and
	/// MoveLastCard then sends the open request at once.
	/// </summary>
	private byte mMeCardIdx = 0;
	//移動箭頭開始
	private bool bMoveArrow = false;
	//交換卡片資料
	private bool bChangePoint = false;
	//亮燈設定
	private bool bShineLight = false;
	//判定一二張卡片是不是相同
	private bool bPairNum = false;
	//籌碼移動條件
	private bool bCoinClear = false;
	//玩家金額增加開關
	private bool bAddPlayerMoney = false;
	//續押條件
	private bool bBetContinue = false;
	//大三元條件
	private bool bBouns = false;
	//燈光模式開關
	private bool bBounsLight = false;
	//終止亮燈
	private bool bEndBoundLight = false;
	//更新排行旁
	private bool bUpdateRank = false;
	//是否轉拉霸數字
	private bool bTurnSlot = false;
	//倍率數字停止轉動條件
	private bool bStopRunRedSlot = false;
	/// <summary>
	/// Set once the blue reel has slowed to 12. From then on, each wrapping blue digit is checked
	/// against the target.
	/// </summary>
	private bool bStopRunBlueSlot = false;
	//下注開關
	private bool bDoBet = false;
	//自動模式開關
	private bool bAuto = false;
	//說明目前遊戲階段情形
	private Const_RedDog.RedDogStage mStage = Const_RedDog.RedDogStage.ReadyGame;

	private string mForDebugSend = string.Empty;
	private string mForDebugRecive = string.Empty;

	//---------------------
	//暫存資料區 end
	//---------------------

	public float mScale = 5;

	//-----------------------------------
	//以下取得../Games/[GameName]裡的ub
	//-----------------------------------
	
	protected override void Awake()
	{
		// AudioInit must run before Init starts, so the TAudio objects already exist when
		// LoadAllAudio, launched from inside Init, assigns their clips.
		base.Awake();
		mGameUI = GameInfo.UIMgr.GetUI(eUI.RedDog);
		AudioInit();
		StartCoroutine(Init());
	}

	/// <summary>
	/// Coroutine that allocates the per-round data, waits for the card textures and then binds
	/// widgets and listeners. IsInitFinish is set only at the very end, and Update returns early
	/// until then, so the frame drivers never touch widgets that are not yet bound.
	/// </summary>
	protected override IEnumerator Init()
	{
		mBankBase = new rBankCard();
		// One texture slot per card face, plus slot 0. InitBankInfo shows slot 0 on every card
		// that has not been turned yet.
		mTex_Card = new UITexture[53];
		mPlayerData = new rJoinTablePlayer[MAX_Player];
		mRankLbl = new rRedDogRank[5];
		mDog = new rDogModel();
		mTie = new rTie();
		mBonusBar = new rBonusItem();
		mBetCoin = new rBetCoin();
		mTotalPlayerBetData = new rGapBetData[20];
		mRedDogAutoStop = new TRedDogAutoStop();
		mWinMoneyData = new rGapBetData[20];
		mPanel_Arrow = new UISprite[4];
		mRankData = new rRedDogBetMoney[5];

		
		mTempBetData = new rBCData();
		mBeforeBetData = new rBCData();
		
		for(int i=0;i<MAX_Player;i++)
		{
			mPlayerData[i] = new rJoinTablePlayer();
			mPlayerData[i].Clear();
			mTotalPlayerBetData[i] = new rGapBetData();
			mWinMoneyData[i] = new rGapBetData();
		}

		for(int i=0;i<5;i++)
		{
			mRankLbl[i] = new rRedDogRank();
			mRankData[i] = new rRedDogBetMoney();
		}


		for(int i=0;i<53;i++)
		{
			mTex_Card[i] = new UITexture();
		}



		// Card textures must be loaded before the 3D card's default material below copies
		// mTex_Card[0].
		yield return StartCoroutine(LoadCardTexture());

		#region 取得面板(打包顛倒)
		mPanel_DoubleMsgBox = UI.FindChild("Panel_RedDog/Container/DoubleMsgBox");
		mPanel_DoubleMsgBox.SetActive(false);

		mPanel_WaitInGame = UI.FindChild("Panel_RedDog/InfoContainer/Foreground");

		mPanel_BetClip = UI.FindChild("Panel_PokerBet/Container_ChipButton");
		// The chip panel and option buttons start at x 880. ShowBet(true) slides them to x 0 when
		// wagering opens, and ShowBet(false) slides them back.
		mPanel_BetClip.transform.localPosition = new Vector3(880,-272,0);//初始化為準備下注時的位置

		mPanel_Option = UI.FindChild("Panel_RedDog/Container/ButtonContainer");
		mPanel_Option.transform.localPosition = new Vector3(880,15,0);//初始化為準備下注時的位置

		mPanel_Rank = UI.FindChild("Panel_RedDog/InfoContainer/Rank");

		mPanel_RankMark = UI.FindChild("Panel_RedDog/InfoContainer/Rank/BetMoneyLabel");
		mPanel_RankMark.SetActive(false);

		mPanel_BonusTitle = UI.FindChild("Panel_RedDog/InfoContainer/BounsMoney/Title");

		mBonusBar.Bar = UI.FindChild("Panel_RedDog/InfoContainer/SlotMachine");

		mTie.Tie = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie");
		mTie.Tie_T = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie/T");
		mTie.Tie_I = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie/I");
		mTie.Tie_E = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie/E");
		for(int i=0;i<3;i++)
		{
			mTie.Tie_Point[i] = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie/Point" + i.ToString());
		}
		mTie.Tie.SetActive(false);
		//取得特效所需須做的物件

		InitEffect();
		// Each slot digit keeps its own index in the NumberIndex arrays, so TurnSlotNumber can
		// still tell digits apart after ResetPos moves them around.
		mBonusBar.LaBar = UI.FindChild("Panel_RedDog/InfoContainer/SlotMachine/Bar").GetComponent<UISprite>();
		for(int i=0;i<10;i++)
		{
			mBonusBar.BlueNumber[i] = UI.FindChild("Panel_RedDog/InfoContainer/SlotMachine/Machine/BlueNumber/BlueNumber" + i.ToString()).GetComponent<UISprite>();
			mBonusBar.BlueNumberIndex[i] = i;
			mBonusBar.RedNumber[i] = UI.FindChild("Panel_RedDog/InfoContainer/SlotMachine/Machine/RedNumber/RedNumber" + i.ToString()).GetComponent<UISprite>();
			mBonusBar.RedNumberIndex[i] = i;
		}
		
		//監聽UI
		UI.OnUIClick("Panel_RedDog/Container/DoubleMsgBox/Button_Yes",Button_DoubleYes);
		UI.OnUIClick("Panel_RedDog/Container/DoubleMsgBox/Button_No",Button_DoubleNo);
		mSp_WaitTIme = UI.FindChild("Panel_RedDog/InfoContainer/Table/Time").GetComponent<UISprite>();
		mSp_WaitTIme.enabled = false;
		mBtn_ContinueBet = UI.FindChild("Panel_RedDog/Container/ButtonContainer/Button1").GetComponent<UIButton>();
		mBtn_ClearBet = UI.FindChild("Panel_RedDog/Container/ButtonContainer/Button2").GetComponent<UIButton>();
		mBtn_AutoStop = UI.FindChild("Panel_RedDog/Container/ButtonContainer/Button3").GetComponent<UIButton>();
		mBtn_ContinueBet.isEnabled = false;
		mBtn_ClearBet.isEnabled = false;
		mBonusMoney = UI.FindChild("Panel_RedDog/InfoContainer/BounsMoney/Number").AddComponent<OUINum>();
		mBonusMoney.Init("",eNumKind.HIDE,2);
		mPanel_BonusTitle.SetActive(false);
		mBonusMoney.gameObject.SetActive(false);
		//新手提示區域
		UI.FindChild("Panel_RedDog/InfoContainer/Button_Exit").GetComponent<UIWidget>().leftAnchor.absolute=300;
		UI.FindChild("Panel_RedDog/InfoContainer/Button_Exit").GetComponent<UIWidget>().rightAnchor.absolute=-450;
		UI.FindChild("Panel_RedDog/InfoContainer/Button_Exit").GetComponent<UIWidget>().bottomAnchor.absolute=150;
		UI.FindChild("Panel_RedDog/InfoContainer/Button_Exit").GetComponent<UIWidget>().topAnchor.absolute=-270;

		//遊戲階段UI
		StageKind_Sprite = UI.FindChild("Panel_RedDog/InfoContainer/Foreground/StageKind").GetComponent<UISprite>();
		StageKind_Sprite.spriteName = "WaitStart" + GameInfo.RoleMgr.LanguageString;
		StageKind_Sprite.gameObject.SetActive(true);

		mPanel_WaitInGame.SetActive(true);
		for(int i=0;i<3;i++)
		{
			StagePoint[i] = UI.FindChild("Panel_RedDog/InfoContainer/Foreground/StageKind/StagePoint" + (i+1).ToString());
			StagePoint[i].SetActive(true);
		}
		
		//箭頭
		for(int i=0;i<4;i++)
		{
			mPanel_Arrow[i] = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Arrow/Arrow" + i.ToString()).GetComponent<UISprite>();
			mPanel_Arrow[i].enabled = false;
		}

		//排行榜

		for(int i=0;i<5;i++)
		{
			mRankLbl[i].Name = UI.FindChild("Panel_RedDog/InfoContainer/Rank/Number" + i.ToString() + "/Name").GetComponent<UILabel>();
			mRankLbl[i].Name.text = "";
			mRankLbl[i].Money = UI.FindChild("Panel_RedDog/InfoContainer/Rank/Number" + i.ToString() + "/Money").GetComponent<UILabel>();
			mRankLbl[i].Money.text = "";
		}
		
		//莊家資訊
		for(int i=0;i<MAX_Card;i++)
		{
			mBankBase.CardTex[i] = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Card" + (i+1).ToString()).GetComponent<UITexture>();
			// Each bank card starts at DealCardPos[0] at scale 0.3 and hidden. DealDarkCard and
			// DealLastCard tween it to its slot at full scale.
			mBankBase.CardTex[i].gameObject.transform.localPosition = Const_RedDog.DealCardPos[0];
			mBankBase.CardTex[i].gameObject.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
			mBankBase.CardTex[i].gameObject.SetActive(false);
			mBankBase.Number[i] = 0;
		}

		mBankBase.LookCardBase = UI.FindChild("Item_RedDog/Bankerpoker");
		mBankBase.LookCardBase.transform.localPosition = Vector3.zero;
		mBankBase.LookCardBase.SetActive(false);
		mBankBase.LookCardBackground = UI.FindChild("Panel_RedDog/InfoContainer/Bank/LookBackground");
		mBankBase.LookCardBackground.SetActive(false);

		mBankBase.LookCardMesh = mBankBase.LookCardBase.transform.Find("poker").GetComponent<SkinnedMeshRenderer>();
		mBankBase.LookCardAni = mBankBase.LookCardBase.GetComponent<Animation>();
		mBankBase.LookCardAniState = mBankBase.LookCardAni["open"];
		// ClampForever holds the open animation on its last frame instead of looping. MeCard
		// scrubs its time by hand while speed is 0.
		mBankBase.LookCardAniState.wrapMode = WrapMode.ClampForever;

		m3DCardMat_NoValue = new Material(mBankBase.LookCardMesh.materials[0]);
		
		SkinnedMeshRenderer mTool = mBankBase.LookCardBase.transform.Find("Object001").GetComponent<SkinnedMeshRenderer>();
		Material[] mDefaultMat = new Material[1];
		mDefaultMat[0] = new Material(mTool.materials[0]);
		mDefaultMat[0].mainTexture = mTex_Card[0].mainTexture;
		mTool.materials = mDefaultMat;

		// A higher NGUI depth makes the third card draw above the first two where they overlap.
		mBankBase.CardTex[2].depth = 50;

		//玩家介面
		mLbl_PlayerMoney = UI.FindChild("Panel_RedDog/InfoContainer/PlayerInfo/Money/MoneyValue").GetComponent<UILabel>();
		mLbl_PlayerBetValue = UI.FindChild("Panel_RedDog/InfoContainer/PlayerInfo/BetValue").GetComponent<UILabel>();
		mLbl_PlayerBetValue.gameObject.SetActive(false);
		//莊家介面按鈕功能
		mLbl_MeCardPlayerName = UI.FindChild("Panel_RedDog/InfoContainer/Bank/MeCardPlayer/Name").GetComponent<UILabel>();
		mLbl_MeCardPlayerName.text = "";
		mLbl_MeCardPlayerName.enabled = false;
		//玩家金額增加量
		mLbl_AddMoney = UI.FindChild("Panel_RedDog/InfoContainer/PlayerInfo/AddMoney").GetComponent<UILabel>();
		mLbl_AddMoney.text = "";

		//標題
		mPanel_Title = UI.FindChild("Panel_RedDog/InfoContainer/Table/StageStartTitle");
		mSp_StageTitle = UI.FindChild("Panel_RedDog/InfoContainer/Table/StageStartTitle/StageKind").GetComponent<UISprite>();
		mSp_StageTitle.spriteName = "Start" + GameInfo.RoleMgr.LanguageString;

		// The title starts at x -3000. ChangeTitle slides it to x 0 and, for the ready title, back
		// out again.
		mPanel_Title.transform.localPosition = new Vector3(-3000,100,0);//初始化必須讓他出離邊界以外
		mPanel_Title.SetActive(false);

		// Dog[0] is the sprite that walks the path. Dog[1] to Dog[7] are end poses that DogMove
		// enables according to MoveKind, and there are seven lamps, one per step.
		for(int i=0;i<8;i++)
		{
			mDog.Dog[i] = UI.FindChild("Panel_RedDog/InfoContainer/DogContainer/Dog" + i.ToString()).GetComponent<UISprite>();
			mDog.DogAni[i] = UI.FindChild("Panel_RedDog/InfoContainer/DogContainer/Dog" + i.ToString()).GetComponent<UISpriteAnimation>();
			if(i<7)
			{
				mDog.LotteryLight[i] = UI.FindChild("Panel_RedDog/InfoContainer/DogContainer/Light" + (i+1).ToString());
				mDog.LotteryLight[i].SetActive(false);
			}
			if(i!=0)
			{
				mDog.Dog[i].enabled = false;
			}
		}

		//開始 參與玩家和莊家下注資訊
		for(int i=0;i<MAX_Player;i++)
		{
			if(i==0)
			{
				mBetCoin.BetClip[i] = UI.FindChild("Panel_RedDog/Container/BetContainer/MineBet");
			}
			else
			{
				mBetCoin.BetClip[i] = UI.FindChild("Panel_RedDog/Container/BetContainer/OtherBet" + i.ToString());
			}
		}
		// Stack 20 shows this client's doubled chips and is filled by DoDouble, separately from
		// this client's base stack 0.
		mBetCoin.BetClip[20] = UI.FindChild("Panel_RedDog/Container/BetContainer/MineDoubleBet");

		// Covers 21 stacks of 10 chip sprites each; every chip starts hidden until
		// SetChipObj_ChipClick draws a total.
		for(int i=0;i<MAX_Player+1;i++)
		{
			for(int j=0;j<10;j++)
			{
				mBetCoin.Sp_Bet[i][j] = mBetCoin.BetClip[i].transform.Find("Chip_" + (j+1).ToString()).GetComponent<UISprite>();
				mBetCoin.Sp_Bet[i][j].gameObject.SetActive(false);
				mBetCoin.SeatIdx[j] = 0;	
			}

		}
		//參考robinhood現行的滿級後，下注上限用
		MaxBetMoney = GameInfo.RoleMgr.LV * 1000; 
		if (MaxBetMoney > 20000) 
		{
			MaxBetMoney = 20000;
		}
		//監聽UI
		UI.OnUIClick(UI.FindChild("Panel_RedDog/Container/BetContainer"), Button_Chip_Click);
		UI.OnUIClick(mBtn_ClearBet.gameObject,Button_ClearBet);
		UI.OnUIClick(mBtn_ContinueBet.gameObject,DoContinueBet);
		UI.OnUIClick(mBtn_AutoStop.gameObject,SetAutoMode);

		// Press and release are tracked on the peek background, but OnPress and UnPress ignore
		// them outside the MeCard stage.
		UI.OnUIPress(mBankBase.LookCardBackground,OnPress,UnPress);


		//--------------------
		//聲音取得區
		//--------------------
		StartCoroutine(LoadAllAudio());
		//--------------------

		StageTime = MAX_BetTime + 0.8f;

		//下注初始化
		mTempBetData.TotalMoney = 0;

		mBonusBar.Bar.SetActive(false);
		mBonusBar.BlueLotteryNumber = 0;
		mBonusBar.RedLotteryNumber = 0;
		mBonusBar.RedTimer = 3;
		mBonusBar.BlueTimer = 3;
		mBonusBar.RedSlotSpeed = 0;
		mBonusBar.BlueSlotSpeed = 0;
		mRedDogAutoStop.bAutoOpen = false;
		mRedDogAutoStop.bAutoDouble = false;
		// Default gap for auto-double: CheckAutoDouble accepts two cards whose numbers differ by
		// at least 8.
		mRedDogAutoStop.mAutoDouble = 7;
		mRedDogAutoStop.bCanDouble = false;
		IsInitFinish = true;
		
		#endregion
	}

	/// <summary>
	/// Switches button and dialog sprites to language variants by appending LanguageString to each
	/// base sprite name. When LangKind is 1, the current names are left as they are.
	/// </summary>
	private void SetPic()
	{
		if(GameInfo.LangKind != 1)
		{
			mPanel_BonusTitle.GetComponent<UISprite>().spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
			mPanel_DoubleMsgBox.transform.Find("Background").GetComponent<UISprite>().spriteName = "BetDouble" + GameInfo.RoleMgr.LanguageString;
			UIButton mTemp = mPanel_DoubleMsgBox.transform.Find("Button_Yes").GetComponent<UIButton>();
			mTemp.normalSprite = "17_yes_normal" + GameInfo.RoleMgr.LanguageString;
			mTemp.hoverSprite = "17_yes_normal" + GameInfo.RoleMgr.LanguageString;
			mTemp.pressedSprite = "17_yes_click" + GameInfo.RoleMgr.LanguageString;
			mTemp.disabledSprite = "17_yes_gray" + GameInfo.RoleMgr.LanguageString;
			mPanel_DoubleMsgBox.transform.Find("Button_Yes/Background").GetComponent<UISprite>().spriteName = "17_yes_normal" + GameInfo.RoleMgr.LanguageString;
			UIButton mTemp2 = mPanel_DoubleMsgBox.transform.Find("Button_No").GetComponent<UIButton>();
			mTemp2.normalSprite = "18_no_normal" + GameInfo.RoleMgr.LanguageString;
			mTemp2.hoverSprite = "18_no_normal" + GameInfo.RoleMgr.LanguageString;
			mTemp2.pressedSprite = "18_no_click" + GameInfo.RoleMgr.LanguageString;
			mTemp2.disabledSprite = "18_no_gray" + GameInfo.RoleMgr.LanguageString;
			mPanel_DoubleMsgBox.transform.Find("Button_No/Background").GetComponent<UISprite>().spriteName = "18_no_normal" + GameInfo.RoleMgr.LanguageString;
			mBtn_ContinueBet.normalSprite = "08_01_normal_90" + GameInfo.RoleMgr.LanguageString;
			mBtn_ContinueBet.transform.Find("Background").GetComponent<UISprite>().spriteName = "08_01_normal_90" + GameInfo.RoleMgr.LanguageString;
			mBtn_ClearBet.normalSprite = "09_01_normal" + GameInfo.RoleMgr.LanguageString;
			mBtn_ClearBet.transform.Find("Background").GetComponent<UISprite>().spriteName = "09_01_normal" + GameInfo.RoleMgr.LanguageString;
			mBtn_AutoStop.normalSprite = "AUTO" + GameInfo.RoleMgr.LanguageString;
			mBtn_AutoStop.transform.Find("Background").GetComponent<UISprite>().spriteName = "AUTO" + GameInfo.RoleMgr.LanguageString;
		}
	}

	private void AudioInit()
	{
		mAud_Wait = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWait"), eAudio.Sound);
		mAud_Start = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDStart"), eAudio.Sound);
		mAud_Chip = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDChip"), eAudio.Sound);
		mAud_Clean = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDClean"), eAudio.Sound);
		mAud_Back = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDBack"), eAudio.Sound);
		mAud_Even = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDEven"), eAudio.Sound);
		mAud_21 = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RD21"), eAudio.Sound);
		mAud_41 = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RD41"), eAudio.Sound);
		mAud_51 = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RD51"), eAudio.Sound);
		mAud_WheelShow = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWheelShow"), eAudio.Sound);
		mAud_WheelStart = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWheelStart"), eAudio.Sound);
		mAud_WheelMove = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWheelMove"), eAudio.Sound);
		mAud_Coin = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDCoin"), eAudio.Sound);
		mAud_Win = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWin"), eAudio.Sound);
		mAud_Tie = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDTie"), eAudio.Sound);
		mAud_Lose = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDLose"), eAudio.Sound);

	}

	/// <summary>
	/// Loads every clip in the audio bundle and hands each one to the TAudio whose object name
	/// matches. Only the wait clip loops, and it starts playing at once; DoStageAction stops it on
	/// the first reset. A name missing from the bundle leaves that TAudio without a clip.
	/// </summary>
	private IEnumerator LoadAllAudio()
	{
		string mPath = "";
		
		#region 聲音取得

		TResObject vObject = new TResObject();
		mPath = Application.persistentDataPath+"/Resources/"+GameInfo.LangPath+"Games/RedDog/Audios/"; 
		yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(mPath, "Aud_Music", vObject));
		if(vObject.Objs != null)
		{
			for(int i=0;i<vObject.Objs.Length;i++)
			{
				if(vObject.Objs[i].name == "Aud_RDWait")
				{
					mAud_Wait.clip = vObject.Objs[i] as AudioClip;
					mAud_Wait.playOnAwake = false;
					mAud_Wait.loop = true;
					mAud_Wait.Play();
				}
				if(vObject.Objs[i].name == "Aud_RDStart")
				{
					mAud_Start.clip = vObject.Objs[i] as AudioClip;
					mAud_Start.playOnAwake = false;
					mAud_Start.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDChip")
				{
					mAud_Chip.clip = vObject.Objs[i] as AudioClip;
					mAud_Chip.playOnAwake = false;
					mAud_Chip.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDClean")
				{
					mAud_Clean.clip = vObject.Objs[i] as AudioClip;
					mAud_Clean.playOnAwake = false;
					mAud_Clean.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDBack")
				{
					mAud_Back.clip = vObject.Objs[i] as AudioClip;
					mAud_Back.playOnAwake = false;
					mAud_Back.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDEven")
				{
					mAud_Even.clip = vObject.Objs[i] as AudioClip;
					mAud_Even.playOnAwake = false;
					mAud_Even.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RD21")
				{
					mAud_21.clip = vObject.Objs[i] as AudioClip;
					mAud_21.playOnAwake = false;
					mAud_21.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RD41")
				{
					mAud_41.clip = vObject.Objs[i] as AudioClip;
					mAud_41.playOnAwake = false;
					mAud_41.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RD51")
				{
					mAud_51.clip = vObject.Objs[i] as AudioClip;
					mAud_51.playOnAwake = false;
					mAud_51.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDWheelShow")
				{
					mAud_WheelShow.clip = vObject.Objs[i] as AudioClip;
					mAud_WheelShow.playOnAwake = false;
					mAud_WheelShow.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDWheelStart")
				{
					mAud_WheelStart.clip = vObject.Objs[i] as AudioClip;
					mAud_WheelStart.playOnAwake = false;
					mAud_WheelStart.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDWheelMove")
				{
					mAud_WheelMove.clip = vObject.Objs[i] as AudioClip;
					mAud_WheelMove.playOnAwake = false;
					mAud_WheelMove.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDCoin")
				{
					mAud_Coin.clip = vObject.Objs[i] as AudioClip;
					mAud_Coin.playOnAwake = false;
					mAud_Coin.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDWin")
				{
					mAud_Win.clip = vObject.Objs[i] as AudioClip;
					mAud_Win.playOnAwake = false;
					mAud_Win.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDTie")
				{
					mAud_Tie.clip = vObject.Objs[i] as AudioClip;
					mAud_Tie.playOnAwake = false;
					mAud_Tie.loop = false;
				}
				if(vObject.Objs[i].name == "Aud_RDLose")
				{
					mAud_Lose.clip = vObject.Objs[i] as AudioClip;
					mAud_Lose.playOnAwake = false;
					mAud_Lose.loop = false;
				}
			}
		}
		vObject.Dispose();

		#endregion
	}

	/// <summary>
	/// Releases the TAudio entries registered in AudioInit. Free does not touch them, so this is
	/// where they are let go.
	/// </summary>
	private void OnDestroy()
	{
		mAud_Wait.Free();
		mAud_Start.Free();
		mAud_Chip.Free();
		mAud_Clean.Free();
		mAud_Back.Free();
		mAud_Even.Free();
		mAud_21.Free();
		mAud_41.Free();
		mAud_51.Free();
		mAud_WheelShow.Free();
		mAud_WheelStart.Free();
		mAud_WheelMove.Free();
		mAud_Coin.Free();
		mAud_Win.Free();
		mAud_Tie.Free();
		mAud_Lose.Free();

	}

	private IEnumerator LoadAudio(string vName, string vAudioName)
	{
		yield break;
	}

	/// <summary>
	/// The guards run in order: initialisation done, not quitting, in game. Only then do the
	/// per-frame drivers run, before base.Update.
	/// </summary>
	protected override void Update()
	{
		if(!IsInitFinish)
		{
			return;
		}
		if(IsReadyQuit)
		{
			return;
		}
		if(!CheckIsInGame())
		{
			return;
		}
		MeCard();
		MoveArrow();
		ShineLight();
		MoveCoin();
		BounsLight();
		TurnSlotNumber();
		base.Update();
	}

	/// <summary>
	/// Marks the peek card as held. MeCard turns the card only while this flag is set and the stage
	/// is MeCard.
	/// </summary>
	private void OnPress(int vValue)
	{
		if(mStage != Const_RedDog.RedDogStage.MeCard)
		{
			return;
		}
		mBankBase.IsPress = true;
	}

	private void UnPress(int vValue)
	{
		if(mStage != Const_RedDog.RedDogStage.MeCard)
		{
			return;
		}
		mBankBase.IsPress = false;
	}
	
	/// <summary>
	/// For each expected name in POKER_Texture, searches the loaded objects and stores the match in
	/// the same slot of mTex_Card. The inner search assumes there are at least as many loaded
	/// objects as names. Slot 13 is then taken from loaded object 53, replacing any match by name.
	/// </summary>
	private IEnumerator LoadCardTexture()
	{
		#region 圖片取得

		TResObject vObject = new TResObject();
		string mPath = Application.persistentDataPath+"/Resources/"+GameInfo.LangPath+"Games/RedDog/Mats/"; 
		yield return StartCoroutine(GameInfo.DataMgr.LoadAllTexture(mPath, "Mat_Card", vObject));
		for(int i=0;i<Const_RedDog.POKER_Texture.Length;i++)
		{
			for(int j=0;j<Const_RedDog.POKER_Texture.Length;j++)
			{
				if(vObject.Objs[j].name == Const_RedDog.POKER_Texture[i])
				{
					mTex_Card[i].mainTexture = vObject.Objs[j] as Texture;
					break;	
				}	
			}
		}
		mTex_Card[13].mainTexture = vObject.Objs[53] as Texture;
		vObject.Dispose();

		#endregion

	}

	/// <summary>
	/// These three checks return true unconditionally, so the in-game guard in Update and the
	/// coin-exchange check in DoChangeCoin never block.
	/// </summary>
	protected override bool CheckIsInGame()
	{
		//遊戲裡是否可動作判斷
		return true;
	}

	protected override bool CheckCanAction()
	{
		//遊戲中裡是否可動作判斷
		return true;
	}

	protected override bool CheckCanChangeCoin()//遊戲裡兌換代幣條件
	{
		//遊戲裡是否可動作判斷
		return true;
	}

	/// <summary>
	/// The order matters. ResetDog reads the previous round's MoveKind before clearing it.
	/// DoSetBeforeBetData must run before ResetPlayerInfo, whose SetContinueButton tests
	/// mBeforeBetData. ResetPlayerInfo records mThisGameInitMoney before any new bet is made.
	/// </summary>
	protected override void DoNewGame()
	{
		InitBankInfo();
		ResetData();
		ResetDog();
		ResetBetCoin();
		TieInit();
		DoSetBeforeBetData();
		ResetPlayerInfo();
		InitSlot();
	}

	#region 下注時進行動作

		#region 下注時間計算
			/// <summary>
			/// Counts StageTime down during the wager and double stages and shows its whole part as
			/// one digit clamped to 0–9. For example, 4.7 shows sprite "BJ_numc_04". At zero it
			/// hides the digit. After a wager it starts dealing with mDealKind 1. After a double
			/// window it may auto-double if bCanDouble is still set, then closes the box. It then
			/// sets mStage to None so the countdown stops.
			/// </summary>
			protected override void DoBetTimeReciprocal()
			{
				if(mStage==Const_RedDog.RedDogStage.BeginWager || mStage==Const_RedDog.RedDogStage.DoubleRate)
				{
					mOldStTime = (int)StageTime;
					if(StageTime>0)
					{	StageTime-=Time.deltaTime;	}
					int mNum = (int)StageTime;
					if(mNum>9) 
					{
						mNum= 9;
					}
					if(mNum<0)
					{
						mNum=0;
					}
					mSp_WaitTIme.spriteName = "BJ_numc_0"+mNum.ToString();
					if(StageTime<=0)
					{
						mSp_WaitTIme.spriteName = "";
						mSp_WaitTIme.enabled=false;
						if(mStage==Const_RedDog.RedDogStage.BeginWager)
						{
							mPanel_Title.SetActive(false);
							mDealKind = 1;
						}
						if(mStage==Const_RedDog.RedDogStage.DoubleRate)
						{
							if(bAuto)
							{
								if(mRedDogAutoStop.bAutoDouble)
								{
									if(mRedDogAutoStop.bCanDouble)
									{
										Button_DoubleYes(null);
									}
								}
							}
							mPanel_DoubleMsgBox.SetActive(false);
						}
						mStage = Const_RedDog.RedDogStage.None;
					}
				}
				
			}
		#endregion
		#region 延遲下注Send
		/// <summary>
		/// Runs a one-shot delayed send. While SendBetDelayTime is at 0 or above it counts down by
		/// RealTick. The first negative value is replaced by -11, which falls outside the active
		/// range (above -10), so the bet is sent once, and only when betting is allowed and
		/// something was bet.
		/// </summary>
		protected override void DoSendBetDelay()
		{
			if(SendBetDelayTime>-10)
			{
				if(SendBetDelayTime>=0)
				{
					SendBetDelayTime-=RealTick;
				}
				else
				{
					SendBetDelayTime=-11;
					
					if(CheckIsCanStartBet() && mTempBetData.TotalMoney > 0)
					{
						Send_Bet(mTempBetData.TotalMoney);
					}		
				}
			}
		}
		#endregion
	#endregion

	#region 發牌流程

		#region 處理發牌過程
		/// <summary>
		/// Starts the coroutine for the current dealing step and resets the code to 0, so the step
		/// does not start again every frame. Each coroutine sets the next code when it finishes: 1
		/// goes to 2, and 3 goes to 4. Codes 3 and 5 are set by the stage messages.
		/// </summary>
		protected override void DoDealDisplay()
		{
			//Deal Process Action
			switch(mDealKind)
			{
				case 1://發暗牌
					StartCoroutine(DealDarkCard());
					mDealKind = 0;
					break;
				case 2://第一張翻牌
					StartCoroutine(FlopCard());
					mDealKind = 0;
					break;
				case 3://發瞇牌
					StartCoroutine(DealLastCard());
					mDealKind = 0;
					break;
				case 4://瞇牌移動
					StartCoroutine(MoveLastCard());
					mDealKind = 0;
					break;
				case 5://翻牌並結果動畫
					StartCoroutine(OpenCardAni());
					mDealKind = 0;
					break;
			}
		}
		#endregion	
		
	#endregion	

	#region 當顯示籌碼動畫時檢查依需求降碼水
	/// <summary>
	/// Marks all 21×10 chip sprites as changed so NGUI redraws them during chip animation.
	/// </summary>
	protected override void DoChipUpdate()
	{
		for(int i=0;i<MAX_Player+1;i++)
		{
			for(int j=0;j<10;j++)
			{
				mBetCoin.Sp_Bet[i][j].MarkAsChanged();
			}
		}			
	}
	
	#endregion	

	#region 依場次Servr資料動作

		#region 遊戲進行動作
		/// <summary>
		/// While just joined, only ReadyGame is handled. On that first reset it stops the wait
		/// music, clears IsJustInto and hides the waiting overlay and stage points, so the first
		/// round the player sees starts from a reset.
		/// </summary>
		protected override void DoStageAction()
		{
			if ((IsJustInto) && (mStage != Const_RedDog.RedDogStage.ReadyGame))//第一進來只能判準備
				return;

			if ((mStage ==Const_RedDog.RedDogStage.ReadyGame) || (mStage ==Const_RedDog.RedDogStage.BeginWager) ||
				(mStage ==Const_RedDog.RedDogStage.DealAll) || (mStage ==Const_RedDog.RedDogStage.DoubleRate) ||
				(mStage ==Const_RedDog.RedDogStage.MeCard) || (mStage ==Const_RedDog.RedDogStage.Open) ||
				(mStage ==Const_RedDog.RedDogStage.EndGame))
			{
				if ((mStage < Const_RedDog.RedDogStage.BeginWager) && IsJustInto)
				{
					mAud_Wait.Stop();
					IsJustInto = false;
					mPanel_WaitInGame.SetActive(false);
					StageKind_Sprite.enabled = false;
					for(int j=0;j<3;j++)
					{
						StagePoint[j].SetActive(false);
					}
				}
				switch(mStage)
				{
				case Const_RedDog.RedDogStage.ReadyGame:
					StartCoroutine(ChangeTitle(Const_RedDog.RedDogStage.ReadyGame));
					break;
				case Const_RedDog.RedDogStage.BeginWager:
					break;
				case Const_RedDog.RedDogStage.DealAll:
					break;
				case Const_RedDog.RedDogStage.DoubleRate:
					break;
				case Const_RedDog.RedDogStage.MeCard:
					break;
				case Const_RedDog.RedDogStage.Open:
					break;
				case Const_RedDog.RedDogStage.EndGame:
					break;
				}
			}
			
		}
		#endregion

		#region 清空下注回調
		/// <summary>
		/// Reply to a clear request. PlayerMoney returns to its value at the start of the round,
		/// which refunds every chip placed. If the clear was part of a repeat bet, the previous
		/// total is re-sent at once. Otherwise the labels and buttons are reset. Own stack 0 is
		/// redrawn empty either way.
		/// </summary>
		protected override void DoClearBetData(object vValue = null)
		{
			if(bBetContinue==true)
			{
				PlayerMoney = mThisGameInitMoney;
				DoContinueBet();
			}
			else
			{
				PlayerMoney = mThisGameInitMoney;
				mLbl_PlayerMoney.text = PlayerMoney.ToString();
				mLbl_PlayerBetValue.text = "0";
				mTempBetData.TotalMoney = 0;
				mBtn_ClearBet.isEnabled = false;
				SetContinueButton();
			}

			StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[0],0,new Vector3(0,80,0),new Vector3(0,-150,0),true,true));
		}			
		#endregion

		#region 設定準備下注資料
			/// <summary>
			/// Keeps the last non-zero bet as the amount to repeat, then zeros the current bet for
			/// the new round.
			/// </summary>
			protected override void DoSetBeforeBetData()
			{
				if(mTempBetData.TotalMoney > 0)
				{
					mBeforeBetData.TotalMoney = mTempBetData.TotalMoney;
				}

				mTempBetData.TotalMoney = 0;
			}
		#endregion

		#region 續押回同
		/// <summary>
		/// Second half of a repeat bet: it loads the previous total and sends it as one bet.
		/// Rcv_BetResult then lets DoBetMoney deduct the whole amount and clear bBetContinue.
		/// </summary>
		private void DoContinueBet()
		{
			bBetContinue = true;
			mTempBetData.TotalMoney = mBeforeBetData.TotalMoney;
			Send_ContinueBet();
			mAud_Chip.Play();
		}
		#endregion

		#region 續押按鈕
		/// <summary>
		/// Repeat-bet button handler. It refuses when PlayerMoney is below the previous total.
		/// Otherwise it disables the button, flags the repeat and asks the server to clear first;
		/// the clear reply in DoClearBetData sends the repeated amount.
		/// </summary>
		protected override void DoContinueBet(object vValue = null)
		{
			if(PlayerMoney < mBeforeBetData.TotalMoney)
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]",1.0f);
				return;
			}
			mBtn_ContinueBet.isEnabled = false;
			bBetContinue = true;
			Send_ClearBet();
		}
		#endregion

		#region 下注回調
		/// <summary>
		/// Places one chip of BetChipKind. It is refused when it would pass MaxBetMoney (for
		/// example, a total of 6800 plus a 500 chip against a cap of 7000), when money is short,
		/// right after joining, or while an earlier chip is still waiting for Rcv_BetResult, which
		/// clears bDoBet. The total rises before the reply arrives.
		/// </summary>
		protected override void DoChipBet(object vValue = null)
		{
			if(mTempBetData.TotalMoney + BetChipKind > MaxBetMoney)
			{
				GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString(60109) + MaxBetMoney.ToString(), "[FFFF00]", 1.0f);
				return;
			}
			// check has bet money , or fly out!!!
			if(PlayerMoney < BetChipKind)
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]",1.0f);
				return;
			}
			if(IsJustInto == true)
			{
				return;
			}
			if(bDoBet)
			{
				return;
			}
			bDoBet = true;
			if(CheckCanContinue())
			{
				mBtn_ContinueBet.isEnabled = true;
			}
			mTempBetData.TotalMoney += BetChipKind;
			
			mAud_Chip.Play();
			
			Send_Bet(null);
		}
		#endregion

		#region 進入遊戲回傳覆寫
		/// <summary>
		/// Join reply: reads the seat roster, resets the bank display, then marks the join
		/// complete.
		/// </summary>
		public override void DoInto(object vValue = null)
		{
			ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
			SetPlayerInfo(vMsg);
			InitBankInfo();
			IsIntoFinish = true;
		}
		#endregion

		#region 兌換代幣Client
		public override void DoChangeCoin(object vValue = null)
		{			
			if(!CheckCanChangeCoin())
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg,new rUI_Msg("",Const_Common.GetDataString(60076),null));
				return;
			}
			Send_ChangeCoin();
		}
		#endregion

		#region 兌換代幣Server回值
		/// <summary>
		/// Reads the result byte and then the coin amount. The amount is read whatever the result,
		/// but only result 0 applies it.
		/// </summary>
		public override void DoSetCoinData(object vValue = null)
		{
			ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
			byte mResult = vMsg.ReadByte();
			int mCoin = vMsg.ReadInt();
			if(mResult == 0)//成功
			{
				SetMineMoneyCoin(mCoin);
			}
			else//匯入失敗
			{
				mForDebugSend = "兌換代幣失敗 error NUM:" + mResult.ToString();
			}				
		}
		#endregion
		
		#region 送協定
		//=============================
		// Send Message to Server
		// 玩家下注
		//=============================
		protected override void Send_Bet(object iObject = null)
		{
			// Layout for a bet message: seat byte, table byte, then the amount as an int. Each
			// press sends a single chip's value.
			ByteArrayBuffer iMsg = new ByteArrayBuffer();
			iMsg.WriteByte(MineSeatIdx);	// 玩家Seat	
			iMsg.WriteByte(TableID);		// 桌號
			int mMoney = BetChipKind;//每PRESS一次傳出去
			iMsg.WriteInt(mMoney);
			mForDebugSend = "送協定4(下注) Start";
			GameInfo.NetMgr.SendMessage(31, 4 , iMsg);
		}
		
		//=============================
		// Send Message to Server
		// 玩家清空下注
		//=============================
		protected override void Send_ClearBet()
		{
			ByteArrayBuffer iMsg = new ByteArrayBuffer();	
			iMsg.WriteByte(MineSeatIdx);	// 玩家Seat
			iMsg.WriteByte(TableID);		// 桌號
			mForDebugSend = "送協定6(清空) Start";
			GameInfo.NetMgr.SendMessage(31, 6 , iMsg);
			// Skips the clear sound and label reset during a repeat bet, because the repeated
			// amount is shown again as soon as it is accepted.
			if(!bBetContinue)
			{	mAud_Clean.Play();
				mLbl_PlayerBetValue.gameObject.SetActive(false);
				mLbl_PlayerBetValue.text = "0";
			}
		}
		//=============================
		// Send Message to Server
		// 玩家續押
		//=============================
		protected override void Send_ContinueBet()
		{
			ByteArrayBuffer iMsg = new ByteArrayBuffer();	
			iMsg.WriteByte(MineSeatIdx);	// 玩家Seat
			iMsg.WriteByte(TableID);		// 桌號
			// A repeat bet goes out as a single bet message carrying the whole previous total
			// rather than chip by chip.
			int mMoney = mBeforeBetData.TotalMoney;
			iMsg.WriteInt(mMoney);
			mForDebugSend = "送協定4(下注) Start";
			GameInfo.NetMgr.SendMessage(31, 4 , iMsg);
		}
		
		//=============================
		// Send Message to Server
		// 玩家放棄遊戲
		//=============================
		protected override void Send_Quit()
		{
			ByteArrayBuffer iMsg = new ByteArrayBuffer();	
			iMsg.WriteByte(MineSeatIdx);	// 玩家Seat
			iMsg.WriteByte(TableID);		// 桌號
			mForDebugSend = "送協定8(離開) Start";
			GameInfo.NetMgr.SendMessage(31, 8, iMsg);
		}

		//=============================
		// Send Message to Server
		// 要求Server兌換代幣
		//=============================
		public override void Send_ChangeCoin()
		{
			ByteArrayBuffer iMsg = new ByteArrayBuffer();
			iMsg.WriteByte(MineSeatIdx);	// 玩家Seat
			iMsg.WriteByte(TableID);		// 桌號
			mForDebugSend = "送協定17(兌換代幣) Start";
			GameInfo.NetMgr.SendMessage(31, 17 , iMsg);
		}
		#endregion

		#region Server回覆協定

		// 遊戲中其他玩家進來
		public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
		{
			// Takes the first roster entry with PlayerID 0 and reads name, ID, social ID, head,
			// seat and money in that order, then gives the seat a bet entry and a chip column. The
			// player count rises even when no free entry is found.
			mInGamePlayerCount++;
			byte mSeatIdx = 0;
			
			for(int i=0; i<MAX_Player; i++)
			{
				if(mPlayerData[i].PlayerID==0)
				{
					mPlayerData[i].NickName = (WideChar16)vMsg.ReadString(16);
					mPlayerData[i].PlayerID = vMsg.ReadInt();
					mPlayerData[i].FBID = (WideChar64)vMsg.ReadString(64);
					mPlayerData[i].HeadID = vMsg.ReadByte();
					mSeatIdx = vMsg.ReadByte();
					mPlayerData[i].SeatIdx = mSeatIdx;
					mPlayerData[i].Money = vMsg.ReadInt();
					SetBetMoneySeat(mSeatIdx);
					SetSeatBetCoin(mSeatIdx);
					break;
				}
			}
		}
		
		// 自己下注結果
		public override void Rcv_BetResult(ByteArrayBuffer vMsg)
		{
			// Clears the pending flag whether or not the bet succeeded, so the next chip can be
			// sent. A failed bet is only logged.
			bDoBet = false;
			mForDebugRecive = "收協定4(下注) End";
			byte mResult = vMsg.ReadByte();

			if(mResult==0)
			{
				DoBetMoney();
			}
			else//小遊戲不須監聽錯誤應扣方式
			{
				Debug.Log("RedDogError1:" + mResult.ToString());
			}
		}
		
		// 其他玩家離開或遊戲結束
		public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
		{
			//小遊戲需求清空其他玩家下注資料
			byte mSeatIdx = vMsg.ReadByte();
			// Frees the roster entry and the bet entry whose seat matches the leaving seat, then
			// empties that seat's chip column.
			mInGamePlayerCount--;
			for(int i=0;i<MAX_Player;i++)
			{
				if(mSeatIdx==mPlayerData[i].SeatIdx)
				{
					mPlayerData[i].NickName = (WideChar16)string.Empty;
					mPlayerData[i].PlayerID = 0;
					mPlayerData[i].FBID = (WideChar64)string.Empty;
					mPlayerData[i].HeadID = 0;
					mPlayerData[i].SeatIdx = 0;
					mPlayerData[i].Money = 0;
					break;
				}
			}

			for(int i=0;i<mTotalPlayerBetData.Length;i++)
			{
				if(mTotalPlayerBetData[i].SeatIndex == mSeatIdx)
				{
					mTotalPlayerBetData[i].SeatIndex = 0;
					break;
				}
			}

			int mSeatCoin= FindSeatBetCoin(mSeatIdx);
			StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[mSeatCoin],0,new Vector3(0,80,0),Vector3.zero,true,false,true,20));
		}
		
		// 結算
		public override void Rcv_Clearing(ByteArrayBuffer vMsg)
		{
			// Reads a count, then a seat byte and an int payout for each entry. This client's
			// stacks 0 and 20 tween to BetCoinPos[1] on a win and to BetCoinPos[0] otherwise. A
			// winning other seat picks one of BetCoinPos[2], [3] or [4] at random. MoveCoin
			// finishes the clearing half a second later.
			byte mCount = vMsg.ReadByte();
			for(int i=0; i<mCount; i++)
			{
				mWinMoneyData[i].SeatIndex = vMsg.ReadByte();
				mWinMoneyData[i].Money = vMsg.ReadInt();
				if(mWinMoneyData[i].SeatIndex == MineSeatIdx)
				{
					if(mWinMoneyData[i].Money > 0)
					{
						TweenPosition.Begin(mBetCoin.BetClip[0], 0.4f ,Const_RedDog.BetCoinPos[1]);
						TweenPosition.Begin(mBetCoin.BetClip[20], 0.4f ,Const_RedDog.BetCoinPos[1]);
						bAddPlayerMoney = true;
						mPlayerWinMoney = mWinMoneyData[i].Money;
					}
					else
					{
						TweenPosition.Begin(mBetCoin.BetClip[0], 0.4f ,Const_RedDog.BetCoinPos[0]);
						TweenPosition.Begin(mBetCoin.BetClip[20], 0.4f ,Const_RedDog.BetCoinPos[0]);
					}
				}
				else
				{
					int mSeatID = FindSeatBetCoin(mWinMoneyData[i].SeatIndex);
					if(mWinMoneyData[i].Money > 0)
					{
						// Random.Range with int bounds excludes the upper bound, so this yields 2,
						// 3 or 4.
						int mSeatPosKind = Random.Range(2,5);
						TweenPosition.Begin(mBetCoin.BetClip[mSeatID], 0.4f ,Const_RedDog.BetCoinPos[mSeatPosKind]);
					}
					else
					{
						TweenPosition.Begin(mBetCoin.BetClip[mSeatID], 0.4f ,Const_RedDog.BetCoinPos[0]);
					}
				}

				
			}		
			bCoinClear = true;

		}

		//小遊戲專屬
		public void Rcv_RedDog(byte vIndex,ByteArrayBuffer vMsg)
		{
			// Game-specific replies, selected by message index. Index 5 is the double result, 6
			// the clear, 10 the join, 17 the coin import and 20 the acknowledgement of the open
			// request, which carries no data.
			switch(vIndex)
			{
				case 5://加倍
					mForDebugRecive = "收協定5(加倍) End";
					byte mResult = vMsg.ReadByte();
					if(mResult!= 0)//小遊戲不須監聽錯誤應扣方式
					{
						break;
					}
					DoDouble();
					StartCoroutine(MoveMoney(1));
					break;

				case 6://清空
					mForDebugRecive = "收協定6(清空) End";
					DoClearBetData();
					break;
					
				case 10://進入遊戲
					mResult = vMsg.ReadByte();
					if(mResult != 0)
					{
						break;
					}
					else//成功
					{
						DoInto(vMsg);
					}
					break;

				case 17://匯入代幣
					mForDebugRecive = "收協定17(匯入代幣) End";
					DoSetCoinData(vMsg);
					break;

				case 20://開牌
					mForDebugRecive = "收協定20(開牌) End";
					//不用接資料
					break;
			}
		}

		//談話流程Client
		public void Rcv_RedDogNowGameType(ByteArrayBuffer vMsg)
		{
			// Stage messages drive the round: 1 reset, 2 wager, 3 deal two cards, 4 double window,
			// 5 peek, 6 open and settle, 7 end. Until the first reset after joining, every other
			// stage is dropped, so a player arriving mid-round waits for the next round.
			byte vStage = vMsg.ReadByte();
			if(IsJustInto)
			{
				if(vStage != 1)
				{
					return;
				}					
			}
			switch(vStage)
			{
				case 1://遊戲重置
					mStage = Const_RedDog.RedDogStage.ReadyGame;
					DoNewGame();
					DoStageAction();
					CloseItem();
					break;
				case 2://下注2結果
						StartCoroutine(ChangeTitle(Const_RedDog.RedDogStage.BeginWager));
						StageTime = MAX_BetTime;
						mStage = Const_RedDog.RedDogStage.BeginWager;
						mSp_WaitTIme.enabled = true;
						mAud_Start.Play();
						CloseItem();
						// In auto mode, each wager stage checks the limits first. When they are
						// reached, SetAutoMode turns auto off and reopens its settings. Otherwise
						// the previous bet is repeated and the round is counted.
						if(bAuto)
						{
							if(!CheckContinueAuto())
							{
								SetAutoMode(null);
								break;
							}	
							// This call has no arguments, so C# binds it to the private overload
							// rather than the one with an optional parameter. Auto mode therefore
							// re-sends the previous total directly, without a clear first.
							DoContinueBet();					
							mRedDogAutoStop.mAutoCount++;
						}
						break;
				case 3://第一二張牌3
						mSp_WaitTIme.enabled = false;
						mDealKind = 1;
						mAud_Back.Play();
						CloseItem();
						break;
				case 4://加倍4
						// ChangePoint swaps the first two cards when the first number is larger;
						// CheckWinOrLose does not depend on their order.
						ChangePoint();
						if(CheckCanDouble())
						{
							mPanel_DoubleMsgBox.SetActive(true);
						}
						// The double window is 5.5 seconds. DoBetTimeReciprocal counts it down and
						// closes the box when it runs out.
						StageTime = 5.5f;
						mStage = Const_RedDog.RedDogStage.DoubleRate;
						mSp_WaitTIme.enabled = true;
						CloseItem();
						if(bAuto)
						{
							if(RedDogAutoStop.bAutoDouble)
							{
								if(RedDogAutoStop.bCanDouble)
								{
									Button_DoubleYes(null);
								}
							} 
						}
						break;
				case 5://瞇牌5
						mSp_WaitTIme.enabled = false;
						mStage = Const_RedDog.RedDogStage.MeCard;
						mDealKind = 3;
						CloseItem();
						break;
				case 6://翻牌並結算資料6
						mDealKind = 5;
						mStage = Const_RedDog.RedDogStage.Open;
						CloseItem();
						break;
				case 7://遊戲結束7
						mStage = Const_RedDog.RedDogStage.EndGame;
						StartCoroutine(RecoverCard());
						StartAni();
						CloseItem();
						break;
			}
		}

		/// <summary>
		/// Doubling is offered only to a player who bet this round.
		/// </summary>
		private bool CheckCanDouble()
		{
			if(mTempBetData.TotalMoney > 0)
			{
				return true;
			}
			return false;
		}
		#endregion

	#endregion
	
	#region RELEASE

	/// <summary>
	/// Drops references to widgets and round data. Audio is left to OnDestroy.
	/// </summary>
	protected override void Free()
	{
		mPanel_DoubleMsgBox = null;
		mPanel_WaitInGame = null;
		mPanel_Title = null;
		mPanel_BetClip = null;
		mPanel_Option = null;
		mPanel_Rank = null;
		mPanel_RankMark = null;
		mWinEffect = null;
		mLoseEffect = null;
		mCoinEffect = null;
		mPanel_BonusTitle = null;


		
		mSp_StageTitle = null;
		mSp_WaitTIme = null;
		
		mBankBase = null;
		mTempBetData = null;
		
		
		mLbl_PlayerMoney = null;
		mLbl_PlayerBetValue = null;
		mLbl_MeCardPlayerName = null;
		mLbl_AddMoney = null;
		
		mBtn_ClearBet = null;
		mBtn_ContinueBet= null;
		mBonusMoney = null;
		
		m3DCardMat_NoValue = null;
		m3DCardMat_Value = null;

		mTie = null;
		mBonusBar = null;
		mTempBetData = null;
		mBeforeBetData = null;
		mDog = null;
		mBetCoin = null;

		for(int i=0;i<mTex_Card.Length;i++)
		{
			mTex_Card[i] = null;
		}
		for(int i=0;i<mPanel_Arrow.Length;i++)
		{
			mPanel_Arrow[i] = null;
		}
		for(int i=0;i<mPlayerData.Length;i++)
		{
			mPlayerData[i] = null;
		}
		for(int i=0;i<mTotalPlayerBetData.Length;i++)
		{
			mTotalPlayerBetData[i] = null;
		}
		for(int i=0;i<mWinMoneyData.Length;i++)
		{
			mWinMoneyData[i] = null;
		}
		for(int i=0;i<mRankData.Length;i++)
		{
			mRankData[i] = null;
		}
		for(int i=0;i<mRankLbl.Length;i++)
		{
			mRankLbl[i] = null;
		}
	}
	#endregion

	#region BUTTON FUNC
		#region 加倍區
		/// <summary>
		/// Doubling costs the current bet again, so it needs PlayerMoney to be at least that total.
		/// It sends the double request and clears bCanDouble, so an auto-double is not sent a
		/// second time when the window closes. Money moves only when the reply reaches DoDouble.
		/// </summary>
		private void Button_DoubleYes(object vObject)
		{
			if(mTempBetData.TotalMoney > PlayerMoney)
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]",1.0f);
				mPanel_DoubleMsgBox.SetActive(false);
				return;
			}
			ByteArrayBuffer iMsg = new ByteArrayBuffer();	
			iMsg.WriteByte(MineSeatIdx);	// 玩家Seat
			iMsg.WriteByte(TableID);		// 桌號
			mForDebugSend = "送協定5(加倍) Start";
			GameInfo.NetMgr.SendMessage(31, 5 , iMsg);
			mRedDogAutoStop.bCanDouble = false;
			mAud_Chip.Play();
			mPanel_DoubleMsgBox.SetActive(false);
		}
		
		private void Button_DoubleNo(object vObject)
		{
			mAud_Clean.Play();
			mPanel_DoubleMsgBox.SetActive(false);
		}

		#endregion

		private TUI_RedDog GetUI()
		{
			return (TUI_RedDog)mGameUI;
		}

		#region 初始化

			#region 莊家初始化
			
			/// <summary>
			/// Returns the three cards to their start slot with the texture from slot 0, hides the
			/// arrows, gives the 3D card a fresh material showing slot 0 and clears the per-round
			/// peek, flip, light and rank flags.
			/// </summary>
			private void InitBankInfo()
			{
				for(int i=0;i<3;i++)
				{
					//莊家資訊
					mBankBase.CardTex[i].mainTexture = mTex_Card[0].mainTexture;
					mBankBase.CardTex[i].gameObject.transform.localPosition = Const_RedDog.DealCardPos[0];
					mBankBase.CardTex[i].gameObject.SetActive(false);
					mBankBase.Number[i] = 0;
					mBankBase.CardColor[i] = 0;
				}
				
				for(int i=0;i<mPanel_Arrow.Length;i++)
				{
					mPanel_Arrow[i].enabled = false;	
				}
				
				Material mTemp = new Material(mBankBase.LookCardMesh.material);
				mTemp.mainTexture = mTex_Card[0].mainTexture;
				mBankBase.LookCardMesh.material = mTemp;
				mBankBase.LookCardBase.SetActive(false);
				//每事件發生都會清掉
				mBankBase.LastMousePos = Vector3.zero;
				mBankBase.IsOpen = false;//開牌條件
				mBankBase.IsPress = false;//是否在按滑鼠
				mMeCardName = string.Empty;
				mMeCardIdx = 0;
				bMoveArrow = false;
				bChangePoint = false;
				bShineLight = false;
				bPairNum = false;
				mPanel_RankMark.SetActive(false);
				mWinEffect.SetActive(false);
				mLoseEffect.SetActive(false);
				mWinOrLoseKind = 0;
				mBounsLightKind = 0;
				mBounsLightCount = 0;
				mBounsLight = 0;
				mBounsTimer = 0.3f;
				bBounsLight = false;
				bUpdateRank = false;
				bEndBoundLight = false;
			}

			#endregion

			#region 更動遊戲標題
			/// <summary>
			/// The ready title slides in, holds for one second and slides back out. The wager title
			/// slides in, opens the betting panels and stays until the countdown or CloseItem hides
			/// it.
			/// </summary>
			private IEnumerator ChangeTitle(Const_RedDog.RedDogStage vStage)
			{
				if(vStage == Const_RedDog.RedDogStage.ReadyGame)
				{
					mPanel_Title.SetActive(true);
					mSp_StageTitle.spriteName = "Start" + GameInfo.RoleMgr.LanguageString;
					TweenPosition.Begin(mPanel_Title, 0.3f,new Vector3(0,100,0));
					yield return new WaitForSeconds(1.0f);
					TweenPosition.Begin(mPanel_Title, 0.3f,new Vector3(-3000,100,0));
					yield return new WaitForSeconds(0.2f);
				}
				if(vStage == Const_RedDog.RedDogStage.BeginWager)
				{
					mPanel_Title.SetActive(true);
					mSp_StageTitle.spriteName = "Wager" + GameInfo.RoleMgr.LanguageString;
					TweenPosition.Begin(mPanel_Title, 0.5f,new Vector3(0,100,0));
					ShowBet(true);
					yield return new WaitForSeconds(0.7f);
				}
			}
			#endregion

		#endregion

		#region 發牌動畫

		/// <summary>
		/// Hides the betting panels, deals the first two cards to DealCardPos[1] and [2], then
		/// waits for the stage-3 card data that sets bReceive before moving to the flip step.
		/// Either the animation or the data may arrive first.
		/// </summary>
		private IEnumerator DealDarkCard()
		{
			yield return new WaitForSeconds(0.2f);
			ShowBet(false);
			mBankBase.CardTex[0].gameObject.SetActive(true);
			TweenPosition.Begin(mBankBase.CardTex[0].gameObject,0.5f,Const_RedDog.DealCardPos[1]);
			TweenScale.Begin(mBankBase.CardTex[0].gameObject,0.5f,Vector3.one);
			yield return new WaitForSeconds(0.6f);
			mBankBase.CardTex[1].gameObject.SetActive(true);
			TweenPosition.Begin(mBankBase.CardTex[1].gameObject,0.5f,Const_RedDog.DealCardPos[2]);
			TweenScale.Begin(mBankBase.CardTex[1].gameObject,0.5f,Vector3.one);
			yield return new WaitForSeconds(0.6f);
			while(!bReceive)
			{
				yield return new WaitForEndOfFrame();
			}
			mDealKind = 2;
		}
		private IEnumerator FlopCard()
		{
			yield return new WaitForSeconds(0.8f);
			Debug.Log("RedDogError2:" + mBankBase.Number[0].ToString());
			// Face texture index is Number + CardColor*13. For example, number 5 with colour 1
			// gives slot 18.
			mBankBase.CardTex[0].mainTexture = mTex_Card[mBankBase.Number[0] + mBankBase.CardColor[0] * 13].mainTexture;
			Debug.Log("RedDogError3:" + mBankBase.Number[0].ToString());
			yield return new WaitForSeconds(0.6f);
			Debug.Log("RedDogError4:" + mBankBase.Number[1].ToString());
			mBankBase.CardTex[1].mainTexture = mTex_Card[mBankBase.Number[1] + mBankBase.CardColor[1] * 13].mainTexture;
			Debug.Log("RedDogError5:" + mBankBase.Number[1].ToString());
			yield return new WaitForSeconds(0.6f);
			// The dog walks here only if it is still at its start and the cards are neither a pair
			// nor the bonus case. A pair walks after the third card is opened instead.
			if(mDog.Dog[0].transform.localPosition == Const_RedDog.DogPos[0] && !bPairNum && !bBouns)
			{
				StartCoroutine(DogMove());
			}
			// Resets the handshake so the stage-5 data can set it again.
			bReceive = false;
		}
		/// <summary>
		/// Deals the third card to DealCardPos[3], then after one second hands over to
		/// MoveLastCard.
		/// </summary>
		private IEnumerator DealLastCard()
		{
			mBankBase.CardTex[2].gameObject.SetActive(true);
			TweenPosition.Begin(mBankBase.CardTex[2].gameObject,0.5f,Const_RedDog.DealCardPos[3]);
			TweenScale.Begin(mBankBase.CardTex[2].gameObject,0.5f,Vector3.one);
			yield return new WaitForSeconds(1.0f);

			mDealKind = 4;
		}
		/// <summary>
		/// Enlarges the flat third card, then swaps it for the 3D peek card. The 3D card shows the
		/// real face, has animation speed 0 and time 0, and sits over a background that catches
		/// presses. Only the seat that peeks gets the arrows. With no peeking seat, or in auto mode
		/// with auto-open, the open request is sent immediately.
		/// </summary>
		private IEnumerator MoveLastCard()
		{
			yield return new WaitForSeconds(1f);
			TweenScale.Begin(mBankBase.CardTex[2].gameObject, 0.2f,new Vector3(1.63f,1.83f,2.0f));
			mBankBase.LookCardBackground.SetActive(true);
			yield return new WaitForSeconds(1.0f);
			mBankBase.CardTex[2].gameObject.SetActive(false);
			mBankBase.CardTex[2].gameObject.transform.localScale = Vector3.one;

			mBankBase.LookCardBase.transform.localScale = new Vector3(1000,1000,1000);
			Material mTemp = new Material(mBankBase.LookCardMesh.material);
			mTemp.mainTexture = mTex_Card[mBankBase.Number[2] + mBankBase.CardColor[2] * 13].mainTexture;
			mBankBase.LookCardMesh.material = mTemp;

			mBankBase.LookCardBase.transform.localPosition = Const_RedDog.DealCardPos[3];
			mBankBase.LookCardBase.transform.localPosition = new Vector3(25,-40,-30);
			mBankBase.LookCardBase.SetActive(true);
			mBankBase.LookCardAniState.speed = 0;
			mBankBase.LookCardAniState.time = 0;
			mBankBase.LookCardAni.Play ("open");

			mLbl_MeCardPlayerName.enabled = true;
			mLbl_MeCardPlayerName.text = mMeCardName;
			if(mMeCardIdx == MineSeatIdx)
			{
				for(int i=0;i<4;i++)
				{
					mPanel_Arrow[i].enabled = true;
				}
				bMoveArrow = true;
			}
			// Seat 0 means nobody was chosen to peek, so this client sends the open request right
			// away.
			if(mMeCardIdx == 0)
			{
				Send_OpenEnd();
			}
			if(bAuto)
			{
				if(mMeCardIdx == MineSeatIdx)
				{
					if(mRedDogAutoStop.bAutoOpen)
					{
						Send_OpenEnd();
					}
				}
			}
		}
		
		
		/// <summary>
		/// Slides the chip panel and option buttons between x 0 (shown) and x 880 (hidden) over 0.2
		/// seconds.
		/// </summary>
		private void ShowBet(bool bShow)
		{
			if(bShow)
			{
				TweenPosition.Begin(mPanel_BetClip, 0.2f,new Vector3(0,-272,0));
				TweenPosition.Begin(mPanel_Option, 0.2f,new Vector3(0,15,0));
			}
			else
			{
				TweenPosition.Begin(mPanel_BetClip, 0.2f,new Vector3(880,-272,0));
				TweenPosition.Begin(mPanel_Option, 0.2f,new Vector3(880,15,0));
			}
		}
		#endregion

		#region 下注籌碼回調(覆寫)
			/// <summary>
			/// Chips count only during the wager stage; clicks at other times are ignored.
			/// </summary>
			protected override void Button_Chip_Click(object iObject = null) 
			{
				if(mStage == Const_RedDog.RedDogStage.BeginWager)
				{
					DoChipBet(iObject);
				}
					
			} 
		#endregion
			

	#endregion
		
	#region 加倍情形

		#region  檢查加倍 區
		private void CheckDoubleBet()
		{
			mPanel_DoubleMsgBox.SetActive(true);
			mStage = Const_RedDog.RedDogStage.DoubleRate;
		}
		
		
		#endregion 
		#region 狗前進
		/// <summary>
		/// Walks Dog[0] through DogPos[0] to DogPos[MoveKind], waiting for each arrival. Each step
		/// lights lamp i-1 and turns off lamp i-2, so only the newest lamp stays on. For example,
		/// MoveKind 2 ends with only lamp 1 lit. Step 3 restores the scale that ResetDog mirrored.
		/// Finally it plays the sound, starts blinking on MoveKind 3 or a pair, and swaps to the
		/// end pose Dog[MoveKind].
		/// </summary>
		private IEnumerator DogMove()
		{
			yield return new WaitForSeconds(0.1f);
			for(int i=0;i<=mBankBase.MoveKind;i++)
			{
				TweenPosition.Begin(mDog.Dog[0].gameObject,0.3f,Const_RedDog.DogPos[i]);
				if(i==3)
				{
					mDog.Dog[0].transform.localScale = Vector3.one;
				}
				while(mDog.Dog[0].transform.localPosition != Const_RedDog.DogPos[i])
				{
					yield return new WaitForEndOfFrame();
				}
				if(i>=1)
				{
					mDog.LotteryLight[i-1].SetActive(true);
				}
				if(i>=2)
				{
					mDog.LotteryLight[i-2].SetActive(false);
				}
			}
			PlayDogAudio();
			if(mBankBase.MoveKind == 3)
			{
				bShineLight = true;
			}
			if(bPairNum)
			{
				bShineLight = true;
			}
			mDog.Dog[0].enabled = false;
			mDog.Dog[mBankBase.MoveKind].enabled = true;
		}
		#endregion

		#region 卡片復原
		/// <summary>
		/// Shrinks the dealt cards to DealCardPos[4] and then hides them. When MoveKind is 3, only
		/// the first two cards are gathered.
		/// </summary>
		private IEnumerator RecoverCard()
		{
			yield return new WaitForSeconds(0.5f);
			int vCount = 3;
			if(mBankBase.MoveKind == 3)
			{
				vCount = 2;
			}
			
			for(int i=0;i<vCount;i++)
			{
				TweenScale.Begin(mBankBase.CardTex[i].gameObject,0.5f,new Vector3(0.5f,0.5f,0.5f));
				TweenPosition.Begin(mBankBase.CardTex[i].gameObject,0.5f,Const_RedDog.DealCardPos[4]);			
			}
			
			yield return new WaitForSeconds(0.5f);
			for(int i=0;i<vCount;i++)
			{
				mBankBase.CardTex[i].gameObject.SetActive(false);
			}
		}
		#endregion

		#region 設定玩家分數
		/// <summary>
		/// Sets my money
		/// </summary>
		/// <param name='vMoney'>
		/// Money.
		/// </param>
		private void SetMineMoneyCoin(int vMoney)
		{
			PlayerMoney = vMoney;
			mLbl_PlayerMoney.text = vMoney.ToString();

		}
		#endregion

		#region 顯示玩家自己下注分數
		/// <summary>
		/// Shows an accepted bet. A repeat bet deducts the whole total and ends the repeat. A
		/// single chip deducts only BetChipKind, because the total already includes earlier chips.
		/// In both cases stack 0 is redrawn at the total.
		/// </summary>
		private void DoBetMoney()
		{
			SetClearButton();
			if(bBetContinue)
			{
				StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[0],mTempBetData.TotalMoney,new Vector3(-40,80,0),new Vector3(-40,-130,0),true,true));
				PlayerMoney -= mTempBetData.TotalMoney;
				bBetContinue = false;
			}
			else
			{
				StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[0],mTempBetData.TotalMoney,new Vector3(-40,80,0),new Vector3(-40,-130,0),true,true));
				PlayerMoney -= BetChipKind;
			}
				
			mLbl_PlayerBetValue.gameObject.SetActive(true);
			mLbl_PlayerBetValue.text = mTempBetData.TotalMoney.ToString();
			mLbl_PlayerMoney.text = PlayerMoney.ToString();
		}
		#endregion
	#endregion

	#region SERVER資料讀取

		#region Server讀取資料
		//取得遊戲目前牌局狀態
		//小遊戲專屬
		public void Rcv_GameKindType(ByteArrayBuffer vMsg)
		{
			// Data messages, selected by sub-stage. Fields are read in a fixed order, so each case
			// must consume exactly the bytes the server wrote for it.
			byte vStage = vMsg.ReadByte();
			switch(vStage)
			{
			case 1://玩家人員資訊1
				// Case 1 reads a seat byte and an int for each listed seat, and replaces
				// PlayerMoney with the server value for this client's seat.
				mForDebugSend = "牌局狀態1(校正代幣) Start";
				byte mCount = vMsg.ReadByte();
				for(int i=0; i < mCount; i++)
				{
					byte mSeatIdx  = vMsg.ReadByte();
					int  mMoney    = vMsg.ReadInt();
					if(mSeatIdx  == MineSeatIdx)
					{
						PlayerMoney = mMoney;
						mLbl_PlayerMoney.text = mMoney.ToString();
					}	
				}
				mForDebugRecive = "牌局狀態1(校正代幣) End";
				break;
			case 2://這場押注資料2
				mForDebugSend = "牌局狀態2(接收這場的押注資料) Start";
				SetTotalBetData(vMsg);
				mForDebugRecive = "牌局狀態2(接收這場的押注資料) End";
				break;
			case 3://第一二張牌及倍率給算3
				mForDebugSend = "牌局狀態3(接收兩張卡片的點數) Start";
				// Case 3 reads the move kind, then colour and number for the first two cards. A
				// move kind of 14 marks the bonus round.
				mBankBase.MoveKind = vMsg.ReadByte();
					if (mBankBase.MoveKind == 14)
					{
						bBouns = true;
					}
				mBankBase.CardColor[0] = vMsg.ReadByte();
				// Colours arrive counted from 1 and are shifted to start at 0, which the texture
				// index Number + CardColor*13 requires.
				mBankBase.CardColor[0]--;
				mBankBase.Number[0] = vMsg.ReadByte();
				mBankBase.CardColor[1] = vMsg.ReadByte();
				mBankBase.CardColor[1]--;
				mBankBase.Number[1] = vMsg.ReadByte();
				if(mBankBase.Number[0]==mBankBase.Number[1])
				{
					bPairNum = true;
				}
				// The swap flag and the auto-double gap are worked out on the raw numbers, where
				// 14 is still above 13.
				if(mBankBase.Number[0] > mBankBase.Number[1])
				{
					bChangePoint = true;
				}
				if(bAuto)
				{
					if(mRedDogAutoStop.bAutoDouble)
					{
						if(CheckAutoDouble(mBankBase.Number[0],mBankBase.Number[1]))
						{
							mRedDogAutoStop.bCanDouble = true;
						}
					}
				}
				// 14 is stored as 1 for the texture lookup. CheckWinOrLose maps 1 back to 14 so
				// that it ranks highest.
				if(mBankBase.Number[0] == 14)
				{
					mBankBase.Number[0] =1;
				}

				if(mBankBase.Number[1] == 14)
				{
					mBankBase.Number[1] =1;
				}

				// MoveKind 3 presets a tie result. CheckWinOrLose replaces it if third-card data
				// arrives.
				if(mBankBase.MoveKind == 3)
				{
					mWinOrLoseKind = 2;
				}
				bReceive = true;
			Debug.Log("RedDogError6:" + mBankBase.Number[0].ToString());
			Debug.Log("RedDogError7:" + mBankBase.Number[1].ToString());
				mForDebugRecive = "牌局狀態3(接收兩張卡片的點數) End";
				break;
			case 4://加倍4
				mForDebugSend = "牌局狀態3(接收兩張卡片的點數) Start";
				// Case 4 stops at once when the doubling seat is this client, because its own
				// doubled chips are drawn by DoDouble. For another seat, it redraws that seat's
				// column at twice its running total. Rank data follows the seat byte in the same
				// message.
				byte mMeSeatIdx = vMsg.ReadByte();
				for(int i=0;i<MAX_Player;i++)
				{
					if(mMeSeatIdx == MineSeatIdx)
					{
						break;
					}
					if(mMeSeatIdx == mTotalPlayerBetData[i].SeatIndex)
					{
						int mMoney = mTotalPlayerBetData[i].TotalBetMoney;
						int mSeat = FindSeatBetCoin(mTotalPlayerBetData[i].SeatIndex);
						StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[mSeat],mMoney*2,new Vector3(0,80,0),Vector3.zero,true,false,true,20));
					}
				}
				SetRankBetData(vMsg);
				mForDebugRecive = "牌局狀態4(接收加倍的人) End";
				break;
			case 5://瞇牌5
				mForDebugSend = "牌局狀態5(接收瞇牌的人) Start";
				mBankBase.CardColor[2] = vMsg.ReadByte();
				mBankBase.CardColor[2]--;
				mBankBase.Number[2] = vMsg.ReadByte();
				if(mBankBase.Number[2] == 14)
				{
					mBankBase.Number[2] = 1;
				}
				// Case 5 reads the peek seat after the third card, and a name only when that seat
				// is non-zero. It then releases the wait and decides the result in advance for
				// StartAni.
				mMeCardIdx = vMsg.ReadByte();
				if(mMeCardIdx != 0)
				{
					mMeCardName = vMsg.ReadStringByByte();
				}
				bReceive = true;
				CheckWinOrLose();
				mForDebugRecive = "牌局狀態5(接收瞇牌的人) End";
				break;
			case 7://結算/翻牌在這邊7
				mForDebugSend = "牌局狀態7(結算資料) Start";
				Rcv_Clearing(vMsg);
				mForDebugRecive = "牌局狀態7(結算資料) End";
				break;
			case 8://回覆清除其他玩家下注資料8
				byte mClearSeatIdx = vMsg.ReadByte();
				CleanOhterPlayerBetData(mClearSeatIdx);
				break;
			case 11://某人離開遊戲11
				mForDebugSend = "牌局狀態11(某玩家離桌) Start";
				Rcv_PlayerLeave(vMsg);
				mForDebugRecive = "牌局狀態11(某玩家離桌) End";
				break;
			case 12://Bonus倍率12
				mForDebugSend = "牌局狀態12(Bonus倍率) Start";
				// Splits the bonus rate into two reel targets. For example, 37 gives blue 3 and
				// red 7, and the payout shown later is (37+1) times the bet.
				mBonusRate = vMsg.ReadInt();
				mBonusBar.BlueLotteryNumber = mBonusRate/10;
				mBonusBar.RedLotteryNumber = mBonusRate%10;
				Debug.Log("RedDogError8:" + mBonusBar.BlueLotteryNumber.ToString());
				Debug.Log("RedDogError9:" + mBonusBar.RedLotteryNumber.ToString());
				mForDebugRecive = "牌局狀態12(Bonus倍率) End";
				break;
			case 13://排行榜資料13
				mForDebugSend = "牌局狀態13(排行榜資料) Start";
				SetRankBetData(vMsg);
				mForDebugRecive = "牌局狀態13(排行榜資料) End";
				break;
			}
		}
		#endregion

		#region 轉做結算資訊與大廳房間整理
		/// <summary>
		/// Reads a count followed by roster records laid out as in Rcv_OtherPlayer, and stores them
		/// in entries 0 to count-1 in order. Each seat also gets a bet entry and a chip column.
		/// </summary>
		private void SetPlayerInfo(ByteArrayBuffer vMsg)
		{
			byte mCount = vMsg.ReadByte();
			mInGamePlayerCount = mCount;
			for(int i=0; i < mCount; i++)
			{
				mPlayerData[i].NickName = (WideChar16)vMsg.ReadString(16);
				mPlayerData[i].PlayerID = vMsg.ReadInt();
				mPlayerData[i].FBID = (WideChar64)vMsg.ReadString(64);
				mPlayerData[i].HeadID = vMsg.ReadByte();
				byte mSeatIdx = vMsg.ReadByte();
				mPlayerData[i].SeatIdx = mSeatIdx;
				mPlayerData[i].Money = vMsg.ReadInt();
				SetBetMoneySeat(mSeatIdx);
				SetSeatBetCoin(mPlayerData[i].SeatIdx);
			}
			
		}
		
		/// <summary>
		/// Reads exactly 20 seat/amount pairs, so the stream stays aligned even for skipped
		/// entries. For each other non-zero seat it adds the amount to that seat's running total
		/// and redraws the column. An amount of 0 or less is added but triggers no redraw.
		/// </summary>
		private void SetTotalBetData(ByteArrayBuffer vMsg)
		{			
			for(int i=0;i<MAX_Player;i++)
			{
				byte mSeatIdx = vMsg.ReadByte();
				int mPlayerRate = vMsg.ReadInt();
				if(mSeatIdx != 0 && mSeatIdx != MineSeatIdx)
				{
					int mSeatID = FindSeatBetCoin(mSeatIdx);
					for(int j=0;j<MAX_Player;j++)
					{
						if(mTotalPlayerBetData[j].SeatIndex == mSeatIdx)
						{
							mTotalPlayerBetData[j].TotalBetMoney += mPlayerRate;
							if(mPlayerRate <= 0)
							{
								break;
							}
							StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[mSeatID],mTotalPlayerBetData[j].TotalBetMoney,new Vector3(0,80,0),Vector3.zero,true,false,true,20));
							break;
						}
					}	
				}
			}
		}

		/// <summary>
		/// Reads five entries of seat byte, player ID and money, and counts those with a non-zero
		/// ID. Labels are filled for rows 0 to count-1 in the order received, with names looked up
		/// by player ID in the roster. Rows from count onward are blanked.
		/// </summary>
		private void SetRankBetData(ByteArrayBuffer vMsg)
		{
			int mRankLblCount = 0;
			for(int i=0;i<5;i++)
			{
				mRankData[i].SeatIdx = vMsg.ReadByte();
				mRankData[i].PlayerID = vMsg.ReadInt();
				mRankData[i].Money = vMsg.ReadInt();
				if(mRankData[i].PlayerID != 0)
				{
					mRankLblCount++;	
				}
			}

			// The board is shown when more than one player is ranked, when it is already shown
			// this round, or when at least one player is ranked with more than one player at the
			// table.
			if((mRankLblCount>1) || (bUpdateRank) || ((mInGamePlayerCount>1) && (mRankLblCount>=1)))
			{
				mPanel_RankMark.SetActive(true);
				if(!bUpdateRank)
				{
					bUpdateRank = true;
				}
				for(int i=0;i<mRankLblCount;i++)
				{
					if(mRankLblCount>1)
					{
						for(int j=0;j<mPlayerData.Length;j++)
						{
							if(mPlayerData[j].PlayerID == mRankData[i].PlayerID)
							{
								mRankLbl[i].Name.text = (string)mPlayerData[j].NickName;
								mRankLbl[i].Money.text = mRankData[i].Money.ToString();
								break;
							}
						}
					}
					else if(mRankLblCount==1)
					{
						for(int j=0;j<mPlayerData.Length;j++)
						{
							if(mRankData[i].PlayerID != 0)
							{
								if(mPlayerData[j].PlayerID == mRankData[i].PlayerID)
								{
									mRankLbl[i].Name.text = (string)mPlayerData[j].NickName;
									mRankLbl[i].Money.text = mRankData[i].Money.ToString();
									break;
								}	
							}
							else
							{
								mRankLbl[i].Name.text = "";
								mRankLbl[i].Money.text = "";
							}
						}
					}

				}
				if((mRankLblCount == 1) && bUpdateRank)
				{
					for(int i=1;i<5;i++)
					{
						mRankLbl[i].Name.text = string.Empty;
						mRankLbl[i].Money.text = string.Empty;
					}
				}
				
				if(mRankLblCount==0)
				{
					mPanel_RankMark.SetActive(false);
					for(int i=0;i<5;i++)
					{
						mRankLbl[i].Name.text = string.Empty;
						mRankLbl[i].Money.text = string.Empty;
					}
				}
				for(int i=mRankLblCount;i<5;i++)
				{
					mRankLbl[i].Name.text = "";
					mRankLbl[i].Money.text = "";
				}
			}
		}
		#endregion
	#endregion

	#region 遊戲初始
		#region DOG初始
			/// <summary>
			/// Undoes the previous round's walk. The bonus case blanks every lamp and returns
			/// Dog[4] from where BounsDogMove left it. A normal case turns off the end pose and its
			/// lamp. Dog[0] is then mirrored back at the start and MoveKind is cleared. A MoveKind
			/// of 0 means nothing moved.
			/// </summary>
			private void ResetDog()
			{
				if(mBankBase.MoveKind != 0 || mBankBase.MoveKind == 14)
				{
					if(mBankBase.MoveKind == 14)
					{
						for(int i=0;i<7;i++)
						{
							mDog.LotteryLight[i].SetActive(false);
						}
						mDog.Dog[4].enabled = false;
						mDog.Dog[4].transform.localPosition = Const_RedDog.DogPos[4];
					}
					else
					{
						mDog.Dog[mBankBase.MoveKind].enabled = false;
						mDog.LotteryLight[mBankBase.MoveKind-1].SetActive(false);
					}
					mDog.Dog[0].gameObject.transform.localPosition = Const_RedDog.DogPos[0];
					mDog.Dog[0].transform.localScale = new Vector3(-1,1,1);
					mDog.Dog[0].enabled = true;
					mBankBase.MoveKind = 0;
				}
			}
			#endregion		

		#region 續押按鈕
		private bool CheckCanContinue()
		{
			if(mBeforeBetData.TotalMoney>0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The repeat button is enabled only when there is a previous total, and is always disabled
		/// in auto mode, which repeats by itself.
		/// </summary>
		private void SetContinueButton()
		{
			if(!CheckCanContinue())
			{
				mBtn_ContinueBet.isEnabled = false;
			}
			else
			{	
				mBtn_ContinueBet.isEnabled = true;
			}
			if(bAuto)	
			{
				mBtn_ContinueBet.isEnabled = false;
			}
		}
		#endregion

		#region 清空下注按鈕
		private bool CheckCanClear()
		{
			if(mTempBetData.TotalMoney>0)
			{
				return true;
			}
			return false;
		}
		private bool CheckCanAuto()
		{
			if(mBeforeBetData.TotalMoney>0)
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// The clear button is enabled only while something is bet this round.
		/// </summary>
		private void SetClearButton()
		{
			if(!CheckCanClear())
			{
				mBtn_ClearBet.isEnabled = false;
			}
			else
			{
				mBtn_ClearBet.isEnabled = true;
			}
		}

		private void SetAutoButton()
		{
			if(!CheckCanAuto())
			{
				mBtn_AutoStop.isEnabled = false;
			}
			else
			{
				mBtn_AutoStop.isEnabled = true;
			}
		}
		#endregion

		#region 加倍區
		/// <summary>
		/// Runs on the double reply. It deducts the bet once more, shows twice the bet, and draws
		/// the added amount on stack 20. For example, a bet of 300 takes 300 more and the label
		/// reads 600.
		/// </summary>
		private void DoDouble()
		{
			int mRecordMoney = mTempBetData.TotalMoney;

			PlayerMoney -= mRecordMoney;
			mLbl_PlayerMoney.text = PlayerMoney.ToString();
			mLbl_PlayerBetValue.text = (mRecordMoney*2).ToString();
			StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[20],mRecordMoney,new Vector3(80,80,0),new Vector3(80,-130,0),true,true));

		}
		#endregion

		#region 玩家初始
		/// <summary>
		/// Records the starting money that DoClearBetData refunds to, resets the bet label, buttons
		/// and per-round bet flags, and hides the bonus payout.
		/// </summary>
		private void ResetPlayerInfo()
		{
			mThisGameInitMoney = PlayerMoney;
			mLbl_PlayerBetValue.gameObject.SetActive(false);
			mLbl_PlayerBetValue.text = "0";
			
			SetClearButton();
			SetContinueButton();
			SetAutoButton();
			
			mPlayerWinMoney = 0;
			bBetContinue = false;
			bDoBet = false;
			mPanel_BonusTitle.SetActive(false);
			mBonusMoney.gameObject.SetActive(false);	

			mRedDogAutoStop.bCanDouble = false;

		}
		#endregion

		#region 各種動畫
		/// <summary>
		/// Plays the peek card open at normal speed. After two seconds it hides the name and
		/// shrinks the 3D card. A second later it swaps in the flat third card. After one more
		/// second it starts the pair walk, the result blink, or the bonus run and light show.
		/// </summary>
		private IEnumerator OpenCardAni()
		{
			if(mMeCardIdx == MineSeatIdx)
			{
				for(int i=0;i<4;i++)
				{
					mPanel_Arrow[i].enabled = false;
				}
			}
			mBankBase.LookCardAniState.speed = 1;
			mBankBase.LookCardAni.Play ("open");
			if(!mBankBase.IsOpen)
			{
				mBankBase.IsOpen = true;
			}
			yield return new WaitForSeconds(2.0f);
			mLbl_MeCardPlayerName.text = "";
			mLbl_MeCardPlayerName.enabled = false;
			TweenScale.Begin(mBankBase.LookCardBase.gameObject, 0.2f,new Vector3(600,550,550));
			yield return new WaitForSeconds(1.0f);
			mBankBase.CardTex[2].mainTexture = mTex_Card[mBankBase.Number[2] + mBankBase.CardColor[2] * 13].mainTexture;
			mBankBase.CardTex[2].gameObject.SetActive(true);
			mBankBase.LookCardBase.SetActive(false);
			mBankBase.LookCardBackground.SetActive(false);
			yield return new WaitForSeconds(1.0f);
			bReceive = false;
			if(bPairNum && mDog.Dog[0].transform.localPosition == Const_RedDog.DogPos[0] && !bBouns)
			{
				StartCoroutine(DogMove());
			}
			if(!bBouns)
			{
				bShineLight = true;
			}
			else
			{
				StartCoroutine(BounsDogMove());
				bBounsLight = true;
				mBounsLightKind = 1;
			}
		}
		
		/// <summary>
		/// Lets only the peeking seat turn its card, and only while it is pressed. Dragging upward
		/// adds 0.01 per frame to the clip time and downward takes 0.01 away. When one more step
		/// would pass 0.32 (about 32 upward frames from closed), the card counts as open: the
		/// arrows go, the open request is sent and the bobbing stops.
		/// </summary>
		private void MeCard()
		{
			if(mStage != Const_RedDog.RedDogStage.MeCard)
			{
				return;
			}
			if(mMeCardIdx != MineSeatIdx)
			{
				return;
			}
			if(!mBankBase.IsOpen)
			{
				if(mBankBase.IsPress)
				{
						if(Input.mousePosition.y > mBankBase.LastMousePos.y)
						{
						if((mBankBase.LookCardAniState.time + 0.01f) > 0.32f)
						{
							ClearArrow(0.32f);
							mBankBase.IsOpen = true;
							Send_OpenEnd();
							bMoveArrow = false;
						}
						else
						{
							mBankBase.LookCardAniState.time += 0.01f;
							ClearArrow(mBankBase.LookCardAniState.time);
						}
							mBankBase.LastMousePos = Input.mousePosition;
						}
						else
						{
							if((mBankBase.LookCardAniState.time - 0.01f) > 0)
							{
								mBankBase.LookCardAniState.time -= 0.01f;
								if(mBankBase.LookCardAniState.time < 0.08f)
								{
									ShowArrow(0);
								}
								else
								{
									ShowArrow(mBankBase.LookCardAniState.time);
								}
							
							}
							else
							{
								mBankBase.LookCardAniState.time = 0;
								ShowArrow(0);
							}
							mBankBase.LastMousePos = Input.mousePosition;
						}
				}
				// Play is called each frame until the card opens. With speed 0, the clip stays at
				// whatever time the drag set.
				mBankBase.LookCardAni.Play ("open");	
			}		
		}
		
		/// <summary>
		/// Open request: seat byte, then table byte. The server acknowledges it as index 20 in
		/// Rcv_RedDog.
		/// </summary>
		private void Send_OpenEnd()
		{
			ByteArrayBuffer iMsg = new ByteArrayBuffer();
			iMsg.WriteByte(MineSeatIdx);	// 玩家Seat
			iMsg.WriteByte(TableID);		// 桌號
			mForDebugSend = "送協定20(開牌) Start";
			GameInfo.NetMgr.SendMessage(31, 20 , iMsg);
		}
		
		/// <summary>
		/// Bobs the arrows. An arrow at y -280 tweens up to -260, and one that has reached exactly
		/// -260 snaps back to -280. This only works if the tween lands on the exact value.
		/// </summary>
		private void MoveArrow()
		{
			if(bMoveArrow)
			{
				for(int i=0;i<4;i++)
				{
					if(mPanel_Arrow[i].transform.localPosition.y == -280f)
					{
						TweenPosition.Begin(mPanel_Arrow[i].gameObject, 0.4f,new Vector3(mPanel_Arrow[i].transform.localPosition.x,-260,0));
					}
					if(mPanel_Arrow[i].transform.localPosition.y == -260f)
					{
						mPanel_Arrow[i].transform.localPosition = new Vector3(mPanel_Arrow[i].transform.localPosition.x,-280,0);
					}
				}
			}
		}
		
		/// <summary>
		/// Hides the first (int)(rate*100/8) arrows. For example, rate 0.24 gives 3 and hides
		/// arrows 0 to 2, and 0.32 gives 4 and hides all of them.
		/// </summary>
		private void ClearArrow(float vRate)
		{
			int mKind = 0;
			mKind = (int)(vRate*100/8);
			for(int i=0;i<mKind;i++)
			{
				mPanel_Arrow[i].enabled = false;
			}
		}
		
		/// <summary>
		/// Shows arrows from index 3 down to one above (int)(rate*100/8). For example, rate 0.17
		/// gives 2 and shows only arrow 3.
		/// </summary>
		private void ShowArrow(float vRate)
		{
			int mKind = 0;
			mKind = (int)(vRate*100/8);
			for(int i=3;i>mKind;i--)
			{
				mPanel_Arrow[i].enabled = true;
			}
		}
		
		/// <summary>
		/// Toggles the lamp for the final step every half second. This needs MoveKind of at least
		/// 1, because the lamp used is MoveKind-1.
		/// </summary>
		private void ShineLight()
		{
			if(bShineLight)
			{
				mShineTimer -= Time.deltaTime;
				if(mShineTimer <= 0)
				{
					if(mDog.LotteryLight[mBankBase.MoveKind - 1].activeSelf)
					{
						mDog.LotteryLight[mBankBase.MoveKind - 1].SetActive(false);
						mShineTimer = 0.5f;
					}
					else
					{
						mDog.LotteryLight[mBankBase.MoveKind - 1].SetActive(true);
						mShineTimer = 0.5f;
					}
				}
			}
		}
		#endregion
		
		#region 檯間初始化	
			/// <summary>
			/// Redraws all 21 chip stacks empty and puts their containers back at their origin
			/// after the clearing tweens.
			/// </summary>
			private void ResetBetCoin()
			{
				for(int i=0;i<MAX_Player+1;i++)
				{
					StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[i],0,new Vector3(0,80,0),new Vector3(0,-150,0),true,true));
					mBetCoin.BetClip[i].transform.localPosition = Vector3.zero;
				}
			}
		#endregion
		#region 其他資料初始化
		/// <summary>
		/// Clears rank entries and labels, per-seat bet totals and per-column chip totals. Seat
		/// assignments are kept, because those follow joins and leaves.
		/// </summary>
		private void ResetData()
		{
			for(int i=0;i<mRankData.Length;i++)
			{
				mRankData[i].PlayerID = 0;
				mRankData[i].Money = 0;
				mRankLbl[i].Money.text = "";
				mRankLbl[i].Name.text = "";
			}

			for(int i=0;i<mTotalPlayerBetData.Length;i++)
			{
				mTotalPlayerBetData[i].Money = 0;
				mTotalPlayerBetData[i].TotalBetMoney = 0;
			}

			for(int i=0;i<mBetCoin.BetTotalMoney.Length;i++)
			{
				mBetCoin.BetTotalMoney[i] = 0;
			}
		}
		#endregion
	#endregion

	#region 其他函式
	/// <summary>
	/// Finds the bet money seat.
	/// </summary>
	/// <returns>
	/// The bet money seat.
	/// </returns>
	/// <param name='vSeatIdx'>
	/// I seat index.
	/// </param>
	private int FindSeatBetCoin(byte vSeatIdx)
	{
		// Returns the chip column assigned to a seat. When no column holds that seat, it returns
		// 0, which is this client's own column.
		for(int i=0;i<MAX_Player;i++)
		{
			if(mBetCoin.SeatIdx[i] == vSeatIdx)
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// This client's seat always uses column 0. Another seat takes the first free column from 1 to
	/// 19, where a column is free when its SeatIdx is 0, and starts with a zero chip total.
	/// </summary>
	private void SetSeatBetCoin(byte vSeatIdx)
	{
		if(vSeatIdx == MineSeatIdx)
		{
			mBetCoin.SeatIdx[0] = vSeatIdx;
			return;
		}

		for(int i=1;i<MAX_Player;i++)
		{
			if(mBetCoin.SeatIdx[i] == 0)
			{
				mBetCoin.SeatIdx[i] = vSeatIdx;	
				mBetCoin.BetTotalMoney[i] = 0;
				break;
			}
		}
	}

	/// <summary>
	/// Gives another seat the first free bet entry. This client's seat is skipped because its bet
	/// lives in mTempBetData.
	/// </summary>
	private void SetBetMoneySeat(byte vSeatIdx)
	{
		if(vSeatIdx == MineSeatIdx)
		{
			return;
		}

		for(int i=0;i<MAX_Player;i++)
		{
			if(mTotalPlayerBetData[i].SeatIndex == 0)
			{
				mTotalPlayerBetData[i].SeatIndex = vSeatIdx;
				return;
			}
		}		
	}

		#region 結算移動籌碼與加分區
		/// <summary>
		/// After the clearing delay, empties all stacks once, credits any pending win to
		/// PlayerMoney with a rising-number cue, and zeros the bet label.
		/// </summary>
		private void MoveCoin()
		{
			if(bCoinClear)
			{
				mCoinClearTimer -= Time.deltaTime;
				if(mCoinClearTimer<= 0)
				{
					for(int i=0;i<MAX_Player+1;i++)
					{
						StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[i],0,new Vector3(0,80,0),new Vector3(0,-150,0),true,true));
					}

					bCoinClear = false;
					mCoinClearTimer = 0.5f;

					if(bAddPlayerMoney)
					{
						PlayerMoney = mPlayerWinMoney + PlayerMoney;
						mLbl_PlayerMoney.text = PlayerMoney.ToString();
						StartCoroutine(MoveMoney(2));
						bAddPlayerMoney = false;
					}
					mLbl_PlayerBetValue.text = "0";
				}
			}
		}

		/// <summary>
		/// Kind 1, after a double, floats "+bet" from y -60 up to -30. Kind 2, after a win, floats
		/// "+winnings" from y -30 down to -60. Each waits for the exact end position and then
		/// clears the text.
		/// </summary>
		private IEnumerator MoveMoney(byte vKind)
		{
		if(vKind == 1)
		{
			mLbl_AddMoney.gameObject.transform.localPosition = new Vector3(-30,-60,0);
			mLbl_AddMoney.text = "+" + mTempBetData.TotalMoney.ToString();
			TweenPosition.Begin(mLbl_AddMoney.gameObject, 0.5f,new Vector3(-30,-30,0));
			while(mLbl_AddMoney.transform.localPosition.y != -30)
			{
				yield return new WaitForEndOfFrame();
			}
			mLbl_AddMoney.text = "";
		}
		else if(vKind == 2)
		{
			mLbl_AddMoney.gameObject.transform.localPosition = new Vector3(-30,-30,0);
			mLbl_AddMoney.text = "+" + mPlayerWinMoney.ToString();
			TweenPosition.Begin(mLbl_AddMoney.gameObject, 0.5f,new Vector3(-30,-60,0));
			while(mLbl_AddMoney.transform.localPosition.y != -60)
			{
				yield return new WaitForEndOfFrame();
			}
			mLbl_AddMoney.text = "";
		}
		}

		#endregion

		#region 遊戲結束判定與load特效
		/// <summary>
		/// Binds the win and lose effects and sets their particle sorting order to 1. It starts
		/// their animations at half speed from time 0 and leaves the effects hidden until StartAni
		/// shows one.
		/// </summary>
		private void InitEffect()
		{
				mWinEffect = UI.FindChild("Panel_RedDog/InfoContainer/Bank/WinArt");
				mWinEffect.transform.Find("WIN/UIB_ef_01").gameObject.GetComponent<Renderer>().sortingOrder = 1;
				mWinEffect.SetActive(false);

				mLoseEffect = UI.FindChild("Panel_RedDog/InfoContainer/Bank/LoseArt");
				mLoseEffect.transform.Find("Lost/UIB_ef_04").gameObject.GetComponent<Renderer>().sortingOrder = 1;
				mLoseEffect.SetActive(false);
 
				Animation mTemp = mWinEffect.GetComponent<Animation>();
				AnimationState mState = mTemp["UIB_Win"];
				mState.speed = 0.5f;
				mState.time = 0;
				mTemp.Play("UIB_Win");
				
				Animation mTemp2 = mLoseEffect.GetComponent<Animation>();
				AnimationState mState2 = mTemp2["UIB_Lost"];
				mState2.speed = 0.5f;
				mState2.time = 0;
				mTemp2.Play("UIB_Lost");
		}

		/// <summary>
		/// Acts on the result decided in CheckWinOrLose: 1 shows the win effect, 2 the tie
		/// lettering and 3 the lose effect. Each of these stops the deal sound first. 0 shows
		/// nothing.
		/// </summary>
		private void StartAni()
		{
			switch(mWinOrLoseKind)
			{
				case 1:
				mAud_Back.Stop();
					mAud_Win.Play();
					mWinEffect.SetActive(true);
					break;
				case 2:
				mAud_Back.Stop();
					mAud_Tie.Play();
					StartCoroutine(TieEffect());
					break;
				case 3:
				mAud_Back.Stop();
					mAud_Lose.Play();
					mLoseEffect.SetActive(true);
					break;
			}
		}

		/// <summary>
		/// Compares the three numbers with 1 counted as 14. Without a pair, a third card strictly
		/// between the first two wins, for example 4 and 9 with a 7. Failing that, first cards one
		/// apart tie, for example 4 and 5. Anything else loses. With a pair, three equal cards win,
		/// or give 0 in the bonus round. Any other third card ties.
		/// </summary>
		private void CheckWinOrLose()
		{
			byte mBankK = mBankBase.Number[0];
			byte mPlayerM = mBankBase.Number[1];
			byte mFisrtM = mBankBase.Number[2];
			if(mBankK == 1)
			{
				mBankK = 14;
			}
			if(mPlayerM == 1)
			{
				mPlayerM = 14;
			}
			if(mFisrtM == 1)
			{
				mFisrtM = 14;
			}
			if(!bPairNum)
			{
				if((mFisrtM < mPlayerM && mFisrtM > mBankK) || (mFisrtM > mPlayerM && mFisrtM < mBankK))
				{
					mWinOrLoseKind = 1;
					return;
				}
				if((mPlayerM == (mBankK + 1)) || (mPlayerM == mBankK - 1))
				{
					mWinOrLoseKind = 2;
					return;
				}
				mWinOrLoseKind = 3;
			}
			else
			{
				if((mFisrtM == mBankK) && (mFisrtM == mPlayerM))
				{
					if(bBouns)
					{
						mWinOrLoseKind = 0;//大三元不算
					}
					else
					{
						mWinOrLoseKind = 1;
					}
					return;
				}
				else
				{
					mWinOrLoseKind = 2;
					return;
				}
			}
		}
		#endregion

		#region 十字燈計算與動畫
		//10字燈:byte mBounsLightKind 0:關閉，1一輪明,2一輪滅,3正向走,4逆向走 
		private void BounsLight()
		{
			// The light show runs in four modes. Modes 1 and 2 alternate all lamps on and off
			// every 0.3 seconds. After four flashes, mode 3 chases one lamp from 0 to 6 and mode 4
			// chases it back, at 0.2 seconds per step. The chase sets bEndBoundLight, so the next
			// four flashes end in mode 0, where nothing changes.
			if(bBounsLight)
			{
				mBounsTimer -= Time.deltaTime;
				switch(mBounsLightKind)
				{
					case 1:
						if(bEndBoundLight)
						{
							mDog.LotteryLight[0].SetActive(false);
						}
						if(mBounsTimer <= 0)
						{
							for(int i=0;i<7;i++)
							{
								mDog.LotteryLight[i].SetActive(true);
							}
							mBounsLightCount++;
							mBounsLightKind = 2;
							if(mBounsLightCount >= 4)
							{
								mBounsLightKind = 3;
							}
							mBounsTimer = 0.3f;
						}
						break;
					case 2:					
						if(mBounsTimer <= 0)
						{
							for(int i=0;i<7;i++)
							{
								mDog.LotteryLight[i].SetActive(false);
							}
							mBounsLightCount++;
							mBounsLightKind = 1;
							if(mBounsLightCount >= 4)
							{
								mBounsLightCount = 0;
								if(!bEndBoundLight)
								{
									mBounsLightKind = 3;	
								}
								else
								{
									mBounsLightKind = 0;
								}
							}
							mBounsTimer = 0.3f;
						}
						break;
					case 3:
						if(mBounsTimer <= 0)
						{
							mDog.LotteryLight[mBounsLight].SetActive(true);
							if(mBounsLight >=1)
							{
								mDog.LotteryLight[mBounsLight-1].SetActive(false);
							}
							mBounsLight++;
							if(mBounsLight >= 7)
							{
								mBounsLight = 6;
								mBounsLightKind = 4;
							}
							mBounsTimer = 0.2f;
						}
						break;
					case 4:
						if(mBounsTimer <= 0)
						{
							mDog.LotteryLight[mBounsLight].SetActive(true);
							if(mBounsLight<6)
							{
								mDog.LotteryLight[mBounsLight + 1].SetActive(false);
							}
							mBounsLight--;
							if(mBounsLight < 0)
							{
								mBounsLight = 0;
								mBounsLightKind = 1;
								bEndBoundLight = true;
							}
							mBounsTimer = 0.2f;
						}
						break;
			}
		}
		}

		/// <summary>
		/// Walks Dog[0] through DogPos[0] to DogPos[4]. It then swaps to Dog[4], lifts it to
		/// (15,120), and starts the slot machine half a second later.
		/// </summary>
		private IEnumerator BounsDogMove()
		{
			yield return new WaitForSeconds(0.1f);
			for(int i=0;i<5;i++)
			{
				TweenPosition.Begin(mDog.Dog[0].gameObject,0.3f,Const_RedDog.DogPos[i]);
				while(mDog.Dog[0].transform.localPosition != Const_RedDog.DogPos[i])
				{
					yield return new WaitForEndOfFrame();
				}
				if(i == 4)
				{
					mDog.Dog[0].enabled = false;
					mDog.Dog[4].enabled = true;
					TweenPosition.Begin(mDog.Dog[4].gameObject,0.3f,new Vector3(15,120,0));
				}
			}

			yield return new WaitForSeconds(0.5f);
			StartCoroutine(LaBar());
		}
		#endregion

		#region 音效處理
		/// <summary>
		/// Only move kinds 4 to 7 have their own sound.
		/// </summary>
		private void PlayDogAudio()
		{
			switch(mBankBase.MoveKind)
			{
			case 4:
				mAud_Even.Play();
				break;
			case 5:
				mAud_21.Play();
				break;
			case 6:
				mAud_41.Play();
				break;
			case 7:
				mAud_51.Play();
				break;
			}
		}
		#endregion
			
		#region 和局
		private IEnumerator TieEffect()
		{
			mTie.Tie.SetActive(true);
			TweenScale.Begin(mTie.Tie_T,0.2f,new Vector3(mScale,mScale,mScale));
			while(mTie.Tie_T.transform.localScale != new Vector3(mScale,mScale,mScale))
			{
				yield return new WaitForEndOfFrame();
			}
			TweenScale.Begin(mTie.Tie_T,0.2f,Vector3.one);
			while(mTie.Tie_T.transform.localScale != Vector3.one)
			{
				yield return new WaitForEndOfFrame();
			}
			TweenPosition.Begin(mTie.Tie_I,0.2f,Const_RedDog.Tie_IPos);
			while(mTie.Tie_I.transform.localPosition != Const_RedDog.Tie_IPos)
			{
				yield return new WaitForEndOfFrame();
			}
			TweenPosition.Begin(mTie.Tie_E,0.5f,Const_RedDog.Tie_EPos);
			TweenRotation.Begin(mTie.Tie_E,0.5f,Quaternion.Euler(0,0,-45));
			while(mTie.Tie_E.transform.localPosition != Const_RedDog.Tie_EPos)
			{
				yield return new WaitForEndOfFrame();
			}
			for(int i=0;i<3;i++)
			{
				mTie.Tie_Point[i].SetActive(true);
				yield return new WaitForSeconds(0.1f);
			}
		}

		private void TieInit()
		{
			mTie.Tie.SetActive(false);
			mTie.Tie_T.transform.localScale = new Vector3(0,0,0);
			mTie.Tie_I.transform.localPosition = new Vector3(-32,400,0);
			mTie.Tie_E.transform.localPosition = new Vector3(750,-20,0);
			mTie.Tie_E.transform.localRotation = Quaternion.Euler(0,0,0);
			for(int i=0;i<3;i++)
			{
				mTie.Tie_Point[i].SetActive(false);
			}
		}
		#endregion

		#region 蘿蔔機
		/// <summary>
		/// Drops the slot machine in from y 800, plays the lever frames Bar1 to Bar5 and back, then
		/// sets the reels spinning through TurnSlotNumber.
		/// </summary>
		private IEnumerator LaBar()
		{
			mAud_WheelShow.Play();
			mBonusBar.Bar.SetActive(true);
			mBonusBar.Bar.transform.localPosition = new Vector3(0,800,0);
			yield return new WaitForSeconds(1.5f);
			TweenPosition.Begin(mBonusBar.Bar,0.2f,Vector3.zero);
			while(mBonusBar.Bar.transform.localPosition != Vector3.zero)
			{
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForSeconds(0.2f);
			mAud_WheelStart.Play();
			for(int i=1;i<=5;i++)
			{
				mBonusBar.LaBar.spriteName = "Bar" + i.ToString();
				yield return new WaitForSeconds(0.05f);
			}
			for(int i=5;i>=1;i--)
			{
				mBonusBar.LaBar.spriteName = "Bar" + i.ToString();
				yield return new WaitForSeconds(0.01f);
			}
			bTurnSlot = true;
			mTurnSlotKind = 1;
		}

		/// <summary>
		/// Resets reel positions, speeds, timers and stop flags for the next bonus, destroys the
		/// previous coin effect and clears the bonus flag.
		/// </summary>
		private void InitSlot()
		{

			mBonusBar.Bar.SetActive(false);
			for(int i=0;i<10;i++)
			{
				mBonusBar.RedNumber[i].transform.localPosition = Const_RedDog.SlotRedInitPos[i];
				mBonusBar.BlueNumber[i].transform.localPosition = Const_RedDog.SlotBlueInitPos[i];
			}
			mBonusBar.BlueLotteryNumber = 0;
			mBonusBar.BlueSlotSpeed = 0;
			mBonusBar.bStartBlueSlow = false;
			mBonusBar.RedLotteryNumber = 0;
			mBonusBar.RedSlotSpeed = 0;
			mBonusBar.bStartRedSlow = false;
			mBonusBar.RedTimer = 3;
			mBonusBar.BlueTimer = 3;
			bStopRunRedSlot = false;
			bStopRunBlueSlot = false;
			mTurnSlotKind = 0;
			mBonusRate = 0;
			Destroy(mCoinEffect);
			mSlotTImerKind = 0;
			bTurnSlot = false;
			bBouns = false;
		}

		/// <summary>
		/// Spins the reels each frame. Both reels speed up by about 0.433 per frame to a cap of 80
		/// while the red timer runs. Once red has wrapped with its timer out, red slows by about
		/// 0.333 per frame. At 40 or below red starts the blue timer, and at 12 it is marked
		/// stopping. Blue slows the same way after its own timer. Digits move down by their reel's
		/// speed.
		/// </summary>
		private void TurnSlotNumber()
		{
			if(bTurnSlot)
			{
				float vRedPos = 0;
				float vBluePos = 0;
				switch(mSlotTImerKind)
				{
					case 1:
						mBonusBar.RedTimer -= Time.deltaTime;
						break;
					case 2:
						mBonusBar.RedTimer -= Time.deltaTime;
						mBonusBar.BlueTimer -= Time.deltaTime;
						break;
				}
				switch(mTurnSlotKind)
				{
				case 1:
					if(mBonusBar.RedTimer > 0 && !bStopRunRedSlot)
					{
						mSlotTImerKind = 1;
						if(!mBonusBar.bStartRedSlow)
						{
							mBonusBar.RedSlotSpeed += 0.43333334f;
							mBonusBar.BlueSlotSpeed += 0.43333334f;
							if(mBonusBar.RedSlotSpeed>= 80)
							{
								mBonusBar.RedSlotSpeed = 80;
							}
							if(mBonusBar.BlueSlotSpeed >= 80)
							{
								mBonusBar.BlueSlotSpeed = 80;
							}
						}
						
					}
					if(mBonusBar.RedTimer <= 0 && !bStopRunRedSlot && mBonusBar.bStartRedSlow)
					{
						mBonusBar.RedSlotSpeed -= 0.33333334f;
						if(mBonusBar.RedSlotSpeed <= 40)//加的先到40停
						{
						mSlotTImerKind = 2;	
						}
						if(mBonusBar.RedSlotSpeed <= 12)//加的停後，再繼續減速
						{
							mBonusBar.RedSlotSpeed = 12;
							bStopRunRedSlot = true;
						}
					}
					if(mBonusBar.BlueTimer <=0 && !bStopRunBlueSlot && mBonusBar.bStartBlueSlow)
					{
						mBonusBar.BlueSlotSpeed -= 0.33333334f;
						if(mBonusBar.BlueSlotSpeed <= 12)
						{
							mBonusBar.BlueSlotSpeed = 12;
							bStopRunBlueSlot = true;
						}
					}
					
					for(int i=0;i<10;i++)
					{
						vRedPos = mBonusBar.RedNumber[i].transform.localPosition.y - mBonusBar.RedSlotSpeed;
						mBonusBar.RedNumber[i].transform.localPosition = new Vector3(mBonusBar.RedNumber[i].transform.localPosition.x,vRedPos,0);
						if(mBonusBar.RedNumber[i].transform.localPosition.y <= -130)
						{
							if(bStopRunRedSlot)
							{
								if(mBonusBar.RedLotteryNumber >=4)
								{
									// While stopping, the digit three before the target slows its
									// reel to 8 as it wraps. For example, target 5 slows at digit
									// 2. Targets below 4 skip this step.
									if(mBonusBar.RedNumberIndex[i] == mBonusBar.RedLotteryNumber - 3)
									{
										mBonusBar.RedSlotSpeed = 8;
									}
								}
							}
							bool vRedStop = false;
							if(bStopRunRedSlot)
							{
								// The reel stops when the digit just before the target wraps.
								// Target 0 matches digit 9 through the +9 case.
								if(mBonusBar.RedNumberIndex[i] == mBonusBar.RedLotteryNumber -1 || mBonusBar.RedNumberIndex[i] == mBonusBar.RedLotteryNumber + 9)
								{
									mBonusBar.RedSlotSpeed = 0;
									vRedStop = true;
								}
							}
							if(!vRedStop)
							{
								ResetPos(i,1);
							}
						}
						vBluePos = mBonusBar.BlueNumber[i].transform.localPosition.y - mBonusBar.BlueSlotSpeed;
						mBonusBar.BlueNumber[i].transform.localPosition = new Vector3(mBonusBar.BlueNumber[i].transform.localPosition.x,vBluePos,0);
						if(mBonusBar.BlueNumber[i].transform.localPosition.y <= -125)
						{
							if(bStopRunBlueSlot)
							{
								if(mBonusBar.BlueLotteryNumber >=4)
								{
									if(mBonusBar.BlueNumberIndex[i] == mBonusBar.BlueLotteryNumber - 3)
									{
										mBonusBar.BlueSlotSpeed = 8;
									}
								}
							}
							if(bStopRunBlueSlot)
							{
								if(mBonusBar.BlueNumberIndex[i] == mBonusBar.BlueLotteryNumber -1 || mBonusBar.BlueNumberIndex[i] == mBonusBar.BlueLotteryNumber + 9)
								{
									int mCheckIndex = i+1;
									if(mCheckIndex >9)
									{
										mCheckIndex = 0;
									}
									// Before the blue reel stops, the digit after the stopping one
									// is put back at the top position if it is not already there.
									if(mBonusBar.BlueNumber[mCheckIndex].transform.localPosition.y != Const_RedDog.SlotBlueInitPos[9].y)
									{
										mBonusBar.BlueNumber[mCheckIndex].transform.localPosition = Const_RedDog.SlotBlueInitPos[9];
									}
									mBonusBar.BlueSlotSpeed = 0;
									mTurnSlotKind = 3;
									if(mTempBetData.TotalMoney > 0)
									{
										mPanel_BonusTitle.SetActive(true);
										mBonusMoney.gameObject.SetActive(true);
										// Blue stopping ends the spin. A player who bet sees the
										// payout count up to (rate+1) × bet over three seconds,
										// and the coin effect loads through the shared coroutine
										// manager.
										mBonusMoney.NumJumper(0,(mBonusRate+1)* mTempBetData.TotalMoney, 3.0f);
										GameInfo.CoroutineMgr.StartCoroutine(Load_Effect ("Effect_Coin" ,5f) ,null);
									}
									continue;
								}
							}
							ResetPos(i,2);
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Realigns all ten digits of one reel after digit vIndex wraps: digit i goes to position
		/// (vIndex - i) mod 10. For example, when digit 2 wraps, digit 0 goes to position 2 and
		/// digit 9 to position 3. A wrap of digit 9 after the timer has run out starts that reel's
		/// slowdown.
		/// </summary>
		private void ResetPos(int vIndex,int vKind)
		{
			int mTempIndex = 0;
			if(mBonusBar.RedTimer <= 0 && (vIndex == 9) && (vKind==1))
			{
				mBonusBar.bStartRedSlow = true;
			}
			if(mBonusBar.BlueTimer <= 0  && (vIndex == 9)  && (vKind==2))
			{
				mBonusBar.bStartBlueSlow = true;
			}
			for(int i=0;i<10;i++)
			{
				if(vKind == 1)
				{
					mTempIndex = vIndex - i;
					if(mTempIndex < 0)
					{
						mTempIndex += 10;
					}
					mBonusBar.RedNumber[i].transform.localPosition = Const_RedDog.SlotRedNumberPos[mTempIndex];
				}
				if(vKind == 2)
				{
					mTempIndex = vIndex - i;
					if(mTempIndex < 0)
					{
						mTempIndex += 10;
					}
					mBonusBar.BlueNumber[i].transform.localPosition = Const_RedDog.SlotBlueNumberPos[mTempIndex];
					// This plays inside the per-digit loop, so one blue wrap plays the tick ten
					// times.
					mAud_WheelMove.PlayOneShot();
				}
			}
		}
		#endregion

		#region 換點位置
		/// <summary>
		/// Trades the slots of the first two cards over 0.5 seconds. Only ChangeTitle's neighbour
		/// stage 4 calls this, and only when the first number was larger.
		/// </summary>
		private void ChangePoint()
		{
			if(bChangePoint)
			{
				TweenPosition.Begin(mBankBase.CardTex[0].gameObject,0.5f,Const_RedDog.DealCardPos[2]);
				TweenPosition.Begin(mBankBase.CardTex[1].gameObject,0.5f,Const_RedDog.DealCardPos[1]);
			}
		}
		#endregion
		
		#region 結束關同所有東西
		/// <summary>
		/// Hides the leftovers of earlier steps for the current mStage. The wager stage turns off
		/// the dog end poses and lamps. The later stages close the title, the double box and the
		/// countdown digit where they are still showing.
		/// </summary>
		private void CloseItem()
		{
			switch(mStage)
			{
				case Const_RedDog.RedDogStage.BeginWager:
					for(int i=1;i<mDog.Dog.Length;i++)
					{
						if(mDog.Dog[i].enabled)
						{
							mDog.Dog[i].enabled = false;	
						}
					}

					for(int i=0;i<mDog.LotteryLight.Length;i++)
					{
						if(mDog.LotteryLight[i].activeSelf)
						{
							mDog.LotteryLight[i].SetActive(false);
						}
					}
					break;
				case Const_RedDog.RedDogStage.DealAll:
					if(mPanel_Title.activeSelf)
					{
						mPanel_Title.SetActive(false);
					}
					if(mPanel_DoubleMsgBox.activeSelf)
					{
						mPanel_DoubleMsgBox.SetActive(false);
					}
					if(mSp_WaitTIme.enabled)
					{	
						mSp_WaitTIme.enabled = false;
					}
					break;
				case Const_RedDog.RedDogStage.DoubleRate:
					if(mPanel_Title.activeSelf)
					{
						mPanel_Title.SetActive(false);
					}
					break;
				case Const_RedDog.RedDogStage.EndGame:
					if(mPanel_Title.activeSelf)
					{
						mPanel_Title.SetActive(false);
					}
					break;
				case Const_RedDog.RedDogStage.MeCard:
					if(mPanel_Title.activeSelf)
					{
						mPanel_Title.SetActive(false);
					}
					if(mPanel_DoubleMsgBox.activeSelf)
					{
						mPanel_DoubleMsgBox.SetActive(false);
					}
					if(mSp_WaitTIme.enabled)
					{	
						mSp_WaitTIme.enabled = false;
					}
					break;
				case Const_RedDog.RedDogStage.Open:
					if(mPanel_Title.activeSelf)
					{
						mPanel_Title.SetActive(false);
					}
					if(mPanel_DoubleMsgBox.activeSelf)
					{
						mPanel_DoubleMsgBox.SetActive(false);
					}
					if(mSp_WaitTIme.enabled)
					{	
						mSp_WaitTIme.enabled = false;
					}
					break;
			}
		}
		#endregion
	

		#region 清掉其他玩家下注資料

		/// <summary>
		/// Zeros one seat's running bet and redraws its chip column empty, in answer to the server
		/// clearing that seat's bet.
		/// </summary>
		private void CleanOhterPlayerBetData(byte vIndex)
		{
			for(int i=0;i<MAX_Player;i++)
			{
				if(mTotalPlayerBetData[i].SeatIndex == vIndex)
				{
					mTotalPlayerBetData[i].TotalBetMoney = 0;
					break;
				}
			}	
			int mSeat =  FindSeatBetCoin(vIndex);
			StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[mSeat],0,new Vector3(0,80,0),Vector3.zero,true,false,true,20));
			for(int j=0;j<MAX_Player;j++)
			{
				if(mBetCoin.SeatIdx[j] == mSeat)
				{
					mBetCoin.BetTotalMoney[j] = 0;
				}
			}
		}

		#endregion
		#region 自動下注模式
		/// <summary>
		/// Turns auto play off and resets its settings, restores the normal button sprite and opens
		/// the auto-settings window.
		/// </summary>
		private void SetAutoMode(object vObject)
		{
			ReSetAutoData();
			mBtn_AutoStop.normalSprite = "AUTO" + GameInfo.RoleMgr.LanguageString;
			GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(15));
		}

		/// <summary>
		/// Checks the gap between the two numbers: cards 2 and 12 give 12-2-1 = 9, which meets the
		/// default of 7. The byte operands are promoted to int, so the wrong-way difference is
		/// negative rather than wrapping.
		/// </summary>
		private bool CheckAutoDouble(byte vNum1,byte vNum2)
		{
			if((vNum1 - vNum2 - 1) >= RedDogAutoStop.mAutoDouble)
			{
				return true;
			}
			if((vNum2 - vNum1 - 1) >= RedDogAutoStop.mAutoDouble)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Auto play stops when the coin limit is on and PlayerMoney has reached CoinTime, or when
		/// the round limit is on and the counted rounds reach CycleTime. For example, with
		/// CycleTime 5 it stops after five rounds.
		/// </summary>
		private bool CheckContinueAuto()
		{
			if(!bAuto)
			{
				return false;
			}
			if(RedDogAutoStop.Coinlimit)
			{
				if(PlayerMoney >= RedDogAutoStop.CoinTime)
				{
					return false;
				}
			}
			if(RedDogAutoStop.Cyclelimit)
			{
				if(RedDogAutoStop.mAutoCount >= RedDogAutoStop.CycleTime)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Restores the auto defaults, including the double gap of 7, and clears the round count
		/// and bFirstBet.
		/// </summary>
		private void ReSetAutoData()
		{
			bAuto = false;
			RedDogAutoStop.bAutoDouble = false;
			RedDogAutoStop.bAutoOpen = false;
			RedDogAutoStop.bCanDouble = false;
			RedDogAutoStop.Bonuslimit = false;
			RedDogAutoStop.BonusTime = 0;
			RedDogAutoStop.Coinlimit = false;
			RedDogAutoStop.CoinTime = 0;
			RedDogAutoStop.Cyclelimit = false;
			RedDogAutoStop.CycleTime = 0;
			RedDogAutoStop.mAutoCount = 0;
			RedDogAutoStop.mAutoDouble = 7;
			RedDogAutoStop.bFirstBet = false;
		}

		/// <summary>
		/// Starts auto play only during the wager stage. It stops at once when the coin limit is
		/// already met or CycleTime is 0 or less. Otherwise it repeats the previous bet through the
		/// clear-first path and counts the round.
		/// </summary>
		public void DoAutoStart()
		{
			mBtn_AutoStop.normalSprite = "AUTO2";
			if(mStage != Const_RedDog.RedDogStage.BeginWager)
			{
				return;
			}
			if((RedDogAutoStop.CoinTime <= PlayerMoney && RedDogAutoStop.Coinlimit) || (RedDogAutoStop.CycleTime <= 0))
			{
				SetAutoMode(null);
				return;
			}
			RedDogAutoStop.bFirstBet = true;
			DoContinueBet(null);
			mRedDogAutoStop.mAutoCount++;
		}
		#endregion

		#region Load特效
		/// <summary>
		/// Loads the coin effect bundle, moves it under the UI shell and sets its sorting order to
		/// 1. It keeps it for ten seconds, then shrinks it to zero and waits for that to finish.
		/// InitSlot destroys it at the next reset.
		/// </summary>
		private IEnumerator Load_Effect(string vName, float vTime)
		{
			TResObject vObj = new TResObject();
			string mPath = Application.persistentDataPath + "/Resources/"+GameInfo.LangPath+"Games/RedDog/UIs/Effects/";
			yield return GameInfo.CoroutineMgr.StartCoroutine (GameInfo.DataMgr.LoadBundle(mPath, vName, vObj, false, true),null);

			mCoinEffect = vObj.Obj as GameObject;

			
			if(mCoinEffect != null)
			{
				mAud_Coin.Play();
				
				// The local transform is saved before reparenting and restored after it, so the
				// effect keeps the placement it was built with under its new parent.
				Vector3 localPos = mCoinEffect.transform.localPosition;
				Vector3 localAngle = mCoinEffect.transform.localEulerAngles;
				Vector3 localScale = mCoinEffect.transform.localScale;
				mCoinEffect.transform.parent = mGameUI.Shell.Transform;
				mCoinEffect.transform.localPosition = localPos;
				mCoinEffect.transform.localEulerAngles = localAngle;
				mCoinEffect.transform.localScale = localScale;
				
				mAud_Coin.Play();
				
				mCoinEffect.GetComponent<Renderer>().sortingOrder = 1;
				yield return new WaitForSeconds(10f);
				TweenScale.Begin(mCoinEffect,0.3f,new Vector3(0,0,0));
				while(mCoinEffect.transform.localScale.x != 0)
				{
					yield return new WaitForEndOfFrame();
				}
			}
			
			vObj.Dispose();
			
			yield break;
		}
		#endregion

		#endregion
}
