/*
 * Runs the client side of a four-seat mahjong table. It turns server messages into widgets,
 * animations and sounds, and turns button presses into action messages sent back to the server.
 * Awake registers the audio sources and starts Init, which finds every widget, wires the click
 * handlers and builds one OMahjongPlayerAction per seat container; container 0 is always the local
 * player, and the three OUIMahjongPlayerInfo panels hold the other seats. Rcv_Stage dispatches
 * each stage message: seat shuffle, dice, dealing, flower swaps, action prompts, per-turn actions,
 * hand reveal and the two settlement screens. Seats are numbered 1 to 4 and are mapped to
 * containers and panels through FindPlayerActID and FindPlayerID. Shared fields such as
 * mNowActSeat, mThrowCardSeat and mMarkData carry state from one message to the next, so stages
 * must arrive in the server's order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LanmeLor;
using LanmeLor.Memory;

public class OMahjong : OBaseTableGame
{
    /// <summary>
    /// Counter that SetWine reads to pick the round word and sound, from 1 to 4. It starts at 1,
    /// and SetTableMark adds one each time the banker mark moves to another seat. DoAgain sets it
    /// to 0, and the next first-time SetTableMark sets it back to 1.
    /// </summary>
    private byte mWinePlay = 1;

    /// <summary>
    /// Table number taken from DoInto. DoChangeCoin sends it as a ushort, and MoveSeat shows it in
    /// the TableID label.
    /// </summary>
    private int mTableID = 0;
    private byte[] mEatBumpType;                      //選擇吃牌的類型
    private byte mThrowCardIndex = Const_Mahjong.NoneIndex; 
    /// <summary>
    /// Seventeen-slot buffer that the PairCard stage fills with the local hand. SetCardData copies
    /// it into the hand data and zeroes each slot it copies.
    /// </summary>
    private byte[] mRcvMineCard;                      //收發牌組
    /// <summary>
    /// Local seat, from 1 to 4. DoInto sets it first, and MoveSeat reassigns it once the shuffled
    /// seat list is matched against the local PlayerID.
    /// </summary>
    private byte mMineSeat;
    /// <summary>
    /// Only written through the ActSeat setter, so that SetNowActSeat can move the highlight frame
    /// from the previous actor's panel to the new one.
    /// </summary>
    private byte mNowActSeat;                         //目前的玩家動作
    private byte mActCard;                            //動作對應的牌
    /// <summary>
    /// Seat of the most recent discard, set by the Drop and Listen actions. A later Bump, Eat, Bar
    /// or Hu uses it to hide the taken discard from that seat's pile.
    /// </summary>
    private byte mThrowCardSeat = 0;
    /// <summary>
    /// Seat that last drew a tile (GetTile); the other actions reset it to 0. The Bar case compares
    /// it with the acting seat to tell a bar on a drawn tile from a bar on someone's discard.
    /// </summary>
    private byte mInCardSeat = 0;
    /// <summary>
    /// Seat that held the banker mark before the current one. SetTableMark uses it to switch off
    /// the old mark, count and panel flag when the mark moves.
    /// </summary>
    private byte mBeforceMark;
    /// <summary>
    /// The last bar's seat and tile, kept so that a Hu right after a bar can hide that bar pair.
    /// GetTile and DoNewGame clear both to 0.
    /// </summary>
    private byte mLastBarSeat;
    private byte mLastBarCard;
    /// <summary>
    /// Number of seated players, the local player included. DoInto sets it to the incoming count
    /// plus one, join and leave updates move it by one, and Button_CallMan reads it.
    /// </summary>
    private byte mPlayerCount;
    /// <summary>
    /// Tile lists read from the action prompt in ShowSelectButton. Each list is cleared only when
    /// its new count is above zero, so a zero count keeps the previous contents.
    /// </summary>
    private List<byte> mBanDropCard;
    private List<byte> mNeedDropCard;
    /// <summary>
    /// True while the local player may discard. StartDropCard and Button_Listen set it; a Drop
    /// action or the countdown running out clears it.
    /// </summary>
    private bool mCanThrowCard = false;
    /// <summary>
    /// One-shot flag raised by ShowSelectButton when the discard bit arrives. StartDropCard, called
    /// from the next Update, consumes it and starts the local discard countdown.
    /// </summary>
    private bool mRcv_Drop;
    /// <summary>
    /// True from the Listen button press until SendListen goes out or the next Drop action arrives.
    /// </summary>
    private bool mReadyLisen = false;
    /// <summary>
    /// Set at the end of Subtotal. BalanceCoin polls it every frame and waits until it is true, so
    /// the total screen never opens before the round summary has been built.
    /// </summary>
    private bool mEndSub;
    /// <summary>
    /// Mirrors the auto-play state that the server confirms in Rcv_SetAuto. Button_Auto uses it to
    /// choose which state to request, and ResetAuto uses it to decide whether to turn auto-play
    /// off.
    /// </summary>
    private bool mAuto = false;
    private bool mOverTime = false;                //玩家棄牌逾時
    private bool mStartGame;                       //開始遊戲
    private bool mRunCycle;                        //喊牌/王牌 是否在遊戲中
    private bool mOtherPlayerAction;               //是否有動作中的玩家
    /// <summary>
    /// Decides whether Cancel also hides the countdown when it is not the local turn.
    /// ShowSelectButton sets it for each prompt.
    /// </summary>
    private bool mCloseTimer;                      //關閉Timer
    private bool mCanChat = true;
    /// <summary>
    /// True once the lag warning has been shown, so it appears only once per stretch of high ping.
    /// </summary>
    private bool mNetStage;
    /// <summary>
    /// Set by the Dice stage and cleared by SmallSubtotal and DoAgain. The face buttons only
    /// respond while it is true, and a leaving player's panel is only cleared of its symbol while
    /// it is true.
    /// </summary>
    private bool mDoStart;                         //開始倒數

    /// <summary>
    /// Hand slot the local player last clicked, or -1 when none. Button_Card keeps one slot clicked
    /// at a time.
    /// </summary>
    private int mClickCardIndex = -1;
    private int mSelectEatType = 0;                  //選擇吃牌的類型
    /// <summary>
    /// Running sum of the dice from the Dice stage. Each Dice message adds to it, and ShowAllCard
    /// resets it to 0.
    /// </summary>
    private int mDicePoint = 0;
    private int mMineMoney;

    /// <summary>
    /// Seconds left on the countdown indicator. DoBetTimeReciprocal lowers it every frame while the
    /// indicator is visible.
    /// </summary>
    private float mTimer = 9.9f;
    private float mWaitCanDrop = 0.1f;
    /// <summary>
    /// Seconds of continuous high ping before the lag warning appears. CheckNetStage resets it to 5
    /// once the ping drops.
    /// </summary>
    private float mNetStageTimer = 5f;

    private eMahjongActKind eActKind = eMahjongActKind.None;      //遊戲中的動作 
    private eMahjongStage eStage = eMahjongStage.None;            //遊戲中進行的步驟
    public string mEffectString = string.Empty;
    private eMahjongEffectKind eEffectKind = eMahjongEffectKind.None;
    private UILabel mMineCoin;
    private UILabel mLastCard;
    private UISprite[] mDice = null;
    private UISprite mSp_Eat;
    private UISprite mSp_Bump;
    private UISprite mSp_Bar;
    private UISprite mSp_Listen;
    private UISprite mSp_Hu;
    private UISprite mTimerNumber;
    private UISprite mSp_Look;
    private UISprite mSp_Auto;
    private UISprite mSp_Face;
    private UISprite mSp_DoorWind;

    /// <summary>
    /// Cooldown after a call-for-players broadcast. Update counts it down and restores the button
    /// colour when it reaches zero.
    /// </summary>
    private float mCallManTimer;

    private UIButton mBtn_Eat;
    private UIButton mBtn_Bump;
    private UIButton mBtn_Bar;
    private UIButton mBtn_Hu;
    private UIButton mBtn_Listen;
    private UIButton mBtn_Cancel;
    private GameObject[] mListen;
    private GameObject mReciprocalTimer;
    private GameObject mArrow;
    private GameObject mScrollBar;
    private GameObject[] mTotalEffect = null;
    private GameObject mDiceEffect;
    private GameObject mPanel_FaceCoin;
    private UILabel[] mTotalMoney;
    private GameObject mPlayerObj;              //取得玩家的Container

    /// <summary>
    /// Panels for the three other seats. Index i wraps the panel "Player(i+1)" and carries ID i,
    /// which is what FindPlayerID returns.
    /// </summary>
    private OUIMahjongPlayerInfo[] mPlayerInfo = null;
    /// <summary>
    /// Index 0 is the local player's container; indices 1 to 3 follow the panels, with MoveSeat
    /// setting container i+1 to panel i's seat.
    /// </summary>
    private OMahjongPlayerAction[] mPlayerAct = null;         //麻將的所有玩家動作
    /// <summary>
    /// Copy of the scoring table rows, looked up by ID in FindWinName to name each scoring item.
    /// </summary>
    private rMahjongScoringData[] mMahjongData;
    /// <summary>
    /// Null until the first ThrowTop stage creates it through SetTableMark. The Dice, PairCard and
    /// ShowMark paths read it without a null check.
    /// </summary>
    private rMahjongMarkData mMarkData;
    private rMahjongEatSelect mEatSelect;
    private rMahjongBarSelect mBarSelect;
    private rMahjongTotalSub mTotalSub;
    private rMahjongSmallSub mSmallSub;
    /// <summary>
    /// One audio set per seat, indexed by seat minus one, each with 34 tile-name clips and 6 action
    /// clips.
    /// </summary>
    private rMahjongAudioData[] mAudioData;

    private List<rServerIPList> mServerIP;

    private TAudio mAud_CommonBack;
    private TAudio mAud_Ready;
    private TAudio mAud_BonusConut;
    private TAudio mAud_ChangeFlower;
    private TAudio mAud_Dice;
    private TAudio mAud_MoveSeat;
    private TAudio mAud_North;
    private TAudio mAud_East;
    private TAudio mAud_South;
    private TAudio mAud_Tie;
    private TAudio mAud_West;
    private TAudio mAud_BonusCard;
    private TAudio mAud_SortCard;
    private TAudio mAud_SendCard;
    private TAudio mAud_DropCard;
    private TAudio mAud_Countdown;
    private TAudio mAud_Push;
    private TAudio mAud_Score;
    private TAudio mAud_Final;
    private TAudio mAud_Handbell;

    public TUI_Mahjong UI
    {
        get { return GetUI(); }
    }

    public bool CanThrowCard
    {
        get { return mCanThrowCard; }
        set { mCanThrowCard = value; }
    }

    public byte ActCard
    {
        get { return mActCard; }
    }

    public byte ActSeat
    {
        get { return mNowActSeat; }
        set { SetNowActSeat(value); }
    }

    public byte ThrowCardIndex
    {
        set { mThrowCardIndex = value; }
    }

    public byte MineSeat
    {
        get { return mMineSeat; }
    }

    public byte LastCard
    {
        // The label is the only store for the remaining-tile count, so the getter parses its text
        // back into a byte.
        get { return (byte)Extension.ToInt(mLastCard.text); }
        set { SetLastCard(value); }
    }

    public List<byte> BanDropCard { get { return mBanDropCard; } }
    public List<byte> NeedDropCard { get { return mNeedDropCard; } }
    public bool Rcv_Drop { get { return mRcv_Drop; } set { mRcv_Drop = value; } }
    public GameObject ReciprocalTimer { get { return mReciprocalTimer; } }
    public eMahjongActKind ActKind { get { return eActKind; } }
    public eMahjongStage Stage { get { return eStage; } }
    public TAudio Aud_DropCard { get { return mAud_DropCard; } }
    public bool OtherPlayerAction { get { return mOtherPlayerAction; } }
    public bool ReadyLisen { get { return mReadyLisen; } }
    public bool RunCycle { get { return mRunCycle; } }
    public bool CanChat { get { return mCanChat; } }
    public bool DoStart { get { return mDoStart; } }
    public int MineMoney { get { return mMineMoney; } set { SetMineMoney(value); } }

    /// <summary>
    /// Always the local player's container.
    /// </summary>
    public OMahjongPlayerAction PlayerAction { get { return mPlayerAct[0]; } }

    /// <summary>
    /// Seconds Init may take before Update starts sending quit requests.
    /// </summary>
    private float mErrorTime = 30;
    /// <summary>
    /// mGameUI is assigned first because AudioInit looks up its audio nodes through it. AudioInit
    /// runs before Init starts, so the sources already exist when LoadAllAudio hands them clips.
    /// </summary>
    private void Awake()
    {
        mGameUI = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
        base.Awake();

        AudioInit();

        StartCoroutine(Init());
    }

    /// <summary>
    /// Builds the arrays and finds every widget, wires the click handlers, then creates the seat
    /// containers. IsInitFinish is set at the very end, so Update keeps running only its error
    /// countdown until all of this is in place. Apart from LoadAllAudio, which runs as its own
    /// coroutine, the body completes in one pass and ends with yield break.
    /// </summary>
    protected override IEnumerator Init()
    {
        // Path prefix for the effect objects, built from the effect folder and the language
        // suffix, so each language can have its own effect set.
        mEffectString = string.Format("{0}{1}/", Const_Mahjong.Mahjong_Effect, GameInfo.RoleMgr.LanguageString);

        mEatBumpType = new byte[3];
        mDice = new UISprite[3];
        // Seventeen slots, matching hand slot 16, which holds the drawn tile or the banker's extra
        // tile.
        mRcvMineCard = new byte[17];
        mPlayerInfo = new OUIMahjongPlayerInfo[3];
        // Sized to the scoring table's row count; the loop further down fills it.
        mMahjongData = new rMahjongScoringData[GameInfo.DataMgr.Data_Mahjong.GetCount()];

        mTotalMoney = new UILabel[4];
        mListen = new GameObject[4];
        mTotalEffect = new GameObject[Const_Mahjong.EffectCount];

        mBanDropCard = new List<byte>();
        mNeedDropCard = new List<byte>();

        mPlayerAct = new OMahjongPlayerAction[Const_Mahjong.PlayerCount];

        mEatSelect = new rMahjongEatSelect();
        mBarSelect = new rMahjongBarSelect();
        mTotalSub = new rMahjongTotalSub();
        mSmallSub = new rMahjongSmallSub();

        StartCoroutine(LoadAllAudio());

        //==============
        //取得遊戲介面的物件
        //==============

        //指示燈
        mReciprocalTimer = UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/ReciprocalTimer");
        //指示燈箭頭
        mArrow = UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/ReciprocalTimer/Arrow");
        //ScrollBar
        mScrollBar = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/ScrollBar");
        //小結算
        mSmallSub.Panel_SubTableWindow = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table");
        mSmallSub.Panel_SubTable = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable");
        mTotalSub.Panel_Sub = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub");
        //表情
        mPanel_FaceCoin = UI.FindChild("Panel_Mahjong/InfoContainer/FaceSelect");
        //時間
        mTimerNumber = UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/ReciprocalTimer/Number").GetComponent<UISprite>();
        // The player container is chosen per language suffix and moved to the origin. Every later
        // Player0 to Player3 lookup goes through it.
        mPlayerObj = UI.FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + GameInfo.RoleMgr.LanguageString).gameObject;
        mPlayerObj.transform.localPosition = Vector3.zero;

        //==============
        //設定基本介面數值
        //==============
        mScrollBar.SetActive(false);
        mReciprocalTimer.SetActive(false);

        //自己的金幣
        mMineCoin = mPlayerObj.transform.Find("Player0/Info/Money").GetComponent<UILabel>();
        // Going through the property also writes the value into the mMineCoin label.
        MineMoney = 0;
            //label選擇指示，在下一次摸牌時也會拿來使用
        mLastCard = mPlayerObj.transform.Find("Player0/Info/LastCard").GetComponent<UILabel>();
        mLastCard.text = "0";
        //吃、碰、槓、聽
        mSp_Eat = mPlayerObj.transform.Find("Player0/SelectButton/Eat").GetComponent<UISprite>();
        mSp_Bump = mPlayerObj.transform.Find("Player0/SelectButton/Bump").GetComponent<UISprite>();
        mSp_Bar = mPlayerObj.transform.Find("Player0/SelectButton/Bar").GetComponent<UISprite>();
        mSp_Listen = mPlayerObj.transform.Find("Player0/SelectButton/Listen").GetComponent<UISprite>();
        mSp_Hu = mPlayerObj.transform.Find("Player0/SelectButton/Hu").GetComponent<UISprite>();
        //其他按鈕
        mSp_Look = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Button_Look/Background").GetComponent<UISprite>();
        mSp_Auto = UI.FindChild("Panel_Mahjong/InfoContainer/Button_Auto/Background").GetComponent<UISprite>();
        mSp_Auto.spriteName = "DoPlay" + GameInfo.RoleMgr.LanguageString;
        mSp_Face = UI.FindChild("Panel_Mahjong/InfoContainer/Button_Face/Background").GetComponent<UISprite>();

        mSp_DoorWind = mPlayerObj.transform.Find("Player0/Info/DoorWind").GetComponent<UISprite>();
        mSp_DoorWind.spriteName = "";
        //btn
        mBtn_Eat = mPlayerObj.transform.Find("Player0/SelectButton/Eat").GetComponent<UIButton>();
        mBtn_Bump = mPlayerObj.transform.Find("Player0/SelectButton/Bump").GetComponent<UIButton>();
        mBtn_Bar = mPlayerObj.transform.Find("Player0/SelectButton/Bar").GetComponent<UIButton>();
        mBtn_Hu = mPlayerObj.transform.Find("Player0/SelectButton/Hu").GetComponent<UIButton>();
        mBtn_Cancel = mPlayerObj.transform.Find("Player0/SelectButton/Cancel").GetComponent<UIButton>();
        mBtn_Listen = mPlayerObj.transform.Find("Player0/SelectButton/Listen").GetComponent<UIButton>();

        //小結算數字
        mSmallSub.Score0 = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/Score/Score0").GetComponent<UISprite>();
        mSmallSub.Score1 = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/Score/Score1").GetComponent<UISprite>();

        //===============
        //設定表演特效
        //===============
        //擲骰子
        mDiceEffect = UI.FindChild(mEffectString + "Dice");
        mDiceEffect.SetActive(false);

        //===============
        //設定遊戲的初始狀態
        //===============

        UI.SetSelectButton(false);
        mSmallSub.Panel_SubTable.SetActive(false);
        
        //遊戲位置指示系統
        StageKind_Sprite = UI.FindChild("Panel_Mahjong/InfoContainer/StageKind").GetComponent<UISprite>();
        for (int i = 0; i < 3; i++)
        {
            StagePoint[i] = UI.FindChild("Panel_Mahjong/InfoContainer/StageKind/StagePoint" + (i + 1).ToString());
        }
        //玩家的Symbol大頭貼
        for (int i = 1; i <= 3; i++)
        {
            mPlayerObj.transform.Find("Player" + i.ToString() + "/Info/Icon").gameObject.AddComponent<OUISymbol>();
        }
        //三組玩家的資料抓取並設定為初始值
        for (int i = 0; i < 3; i++)
        {
            // Panel i wraps container "Player(i+1)" and starts empty: ID i, zero money and the
            // paper-bag placeholder hidden.
            mPlayerInfo[i] = mPlayerObj.transform.Find("Player" + (i + 1).ToString() + "/Info").gameObject.AddComponent<OUIMahjongPlayerInfo>();
            mPlayerInfo[i].ID = i;
            mPlayerInfo[i].Money = 0;
            mPlayerInfo[i].SetPaperBags(false);
        }
        LoadServerIP();
        //加入註解的麻將選擇牌組設定
        //吃
        mEatSelect.Background1 = UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/BackGround/1").GetComponent<UISprite>();
        mEatSelect.Background2 = UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/BackGround/2").GetComponent<UISprite>();
        mEatSelect.Background1.enabled = false;
        mEatSelect.Background2.enabled = false;
        //槓
        mBarSelect.Background1 = UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/BackGround/1").GetComponent<UISprite>();
        mBarSelect.Background2 = UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/BackGround/2").GetComponent<UISprite>();
        mBarSelect.Background1.enabled = false;
        mBarSelect.Background2.enabled = false;

        // One pass sets up each of the three eat-option groups and also one of the three dice
        // sprites. The first die's sprite sits under "SB", while the others sit under "SB2" and
        // "SB3".
        for (int i = 0; i < 3; i++)
        {
            mEatSelect.Eat[i] = UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/Eat" + i.ToString());
            
            if (i == 0)
            {
                mDice[i] = UI.FindChild(mEffectString + "Dice/S0" + (i + 1) + "/SB/Sprite").GetComponent<UISprite>();
            }
            else
            {
                mDice[i] = UI.FindChild(mEffectString + "Dice/S0" + (i + 1) + "/SB"+ (i + 1) + "/Sprite").GetComponent<UISprite>();
            }

            for (int j = 0; j < 3; j++)
            {
                mEatSelect.EatSelect[i][j] = UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/Eat" + i.ToString() + "/Unit" + j).GetComponent<UISprite>();
                mEatSelect.EatSelect[i][j].enabled = false;
            }
            // The click passes the eat type index i (0, 1 or 2), not the option's display order,
            // to Button_SelectEat.
            UI.OnUIClick(UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/Eat" + i.ToString()), Button_SelectEat, i);
            mEatSelect.Eat[i].SetActive(false);
        }
        // Four bar-option groups of four tile sprites each. Each click passes its group index to
        // Button_SelectBar.
        for (int i = 0; i < 4; i++)
        {
            mBarSelect.Bar[i] = UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/Bar" + i.ToString());
            for (int j = 0; j < 4; j++)
            {
                mBarSelect.BarSelect[i][j] = UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/Bar" + i.ToString() + "/Unit" + j).GetComponent<UISprite>();
                mBarSelect.BarSelect[i][j].enabled = false;
            }
            UI.OnUIClick(UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/Bar" + i.ToString()), Button_SelectBar, i);
            mBarSelect.Bar[i].SetActive(false);
        }
        // Index 0 of these per-seat labels belongs to the local player, matching container
        // Player0.
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            mTotalMoney[i] = mPlayerObj.transform.Find("Player" + i + "/Info/TotalMoney").GetComponent<UILabel>();
            mTotalMoney[i].text = "0";
            mListen[i] = mPlayerObj.transform.Find("Player" + i + "/Listen").gameObject;
            mListen[i].SetActive(false);
            mTotalSub.Money[i] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1) + "/Money").GetComponent<UILabel>();
            mTotalSub.Name[i] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1) + "/Name").GetComponent<UILabel>();
            mTotalSub.SubMoney[i] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1) + "/SubMoney").GetComponent<UILabel>();
            mTotalSub.WinLoseColor[i] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1) + "/1").GetComponent<UISprite>();
            mTotalSub.ExitStage[i] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1) + "/ExitStage").GetComponent<UILabel>();
            mTotalSub.Icon[i] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1) + "/Icon").gameObject.AddComponent<OUISymbol>();
            mTotalSub.Icon[i].Reset();
        }
        //輸贏圖示設定
        mTotalSub.Win[0] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/01/A6");
        mTotalSub.Win[1] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/02/C6/2");
        mTotalSub.Lose[1] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/02/C6/1");
        mTotalSub.Win[2] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/03/D6/2");
        mTotalSub.Lose[2] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/03/D6/1");
        mTotalSub.Lose[3] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/04/B6");

        for (int i = 0; i < Const_Mahjong.SubItemCount; i++)
        {
            mSmallSub.WinItem[i] = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/WinItem/Item/" + i.ToString());
            mSmallSub.WinCount[i] = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/WinItem/Item/" + i.ToString() + "/WinCount").GetComponent<UILabel>();
            mSmallSub.WinName[i] = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/WinItem/Item/" + i.ToString() + "/Name").GetComponent<UILabel>();

            // When LangKind is 2, the rows are re-spaced 70 units apart, starting at y 150 (row 2
            // sits at 10), and the labels and colliders are widened.
            if (GameInfo.LangKind == 2)
            {
                mSmallSub.WinItem[i].transform.localPosition = new Vector3(0, 150 - i * 70);
                mSmallSub.WinCount[i].width = 160;
                mSmallSub.WinCount[i].transform.localPosition = new Vector3(125, 0, 0);
                mSmallSub.WinName[i].width = 160;
                mSmallSub.WinName[i].transform.localPosition = new Vector3(-140, 0, 0);
                mSmallSub.WinItem[i].GetComponent<BoxCollider>().size = new Vector3(600, 80, 1);
            }           
        }
        mSmallSub.Button_Look = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Button_Look");
        mSmallSub.ScrollView = UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/WinItem").GetComponent<UIScrollView>();
        mSmallSub.Reset();

        for (int i = 0; i < GameInfo.DataMgr.Data_Mahjong.GetCount(); i++)
        {
            mMahjongData[i] = GameInfo.DataMgr.Data_Mahjong.GetDataByIndex(i);
        }

        // Each effect object is named by its 1-based number under the language effect folder.
        // DoEffect indexes this array with eMahjongEffectKind values.
        for (int i = 0; i < Const_Mahjong.EffectCount; i++) 
        {
            mTotalEffect[i] = UI.FindChild(mEffectString + (i + 1));
            mTotalEffect[i].SetActive(false);
        }

        for (int i = 0; i < Const_Mahjong.FaceIconCount; i++)
        {
            UI.OnUIClick("Panel_Mahjong/InfoContainer/FaceSelect/Face/" + (i + 1), Button_FaceSelectButton, i);
        }

        UILabel l = UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo/Label").GetComponent<UILabel>();
        l.text = Const_Common.GetDataString(51004);
        l.MakePixelPerfect();
        UILabel l2 = UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo/Label2").GetComponent<UILabel>();
        l2.text = Const_Common.GetDataString(51005);
        l2.MakePixelPerfect();
        // When LangKind is 2, the info block is moved and its two backgrounds are widened to fit.
        if (GameInfo.LangKind == 2)
        {
            mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo").gameObject.transform.localPosition = new Vector3(-100, -121, -100);
            mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo/1").GetComponent<UISprite>().width = 500;
            mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo/2").GetComponent<UISprite>().width = 490;
        }

        mTotalSub.Reset();
        mPanel_FaceCoin.SetActive(false);
        mSp_Auto.depth = 0;

        //設定按鈕觸發訊息
        SetButton();

        UI.OnUIClick(mBtn_Eat.gameObject, Button_Eat, null);
        UI.OnUIClick(mBtn_Bar.gameObject, Button_Bar, null);
        UI.OnUIClick(mBtn_Bump.gameObject, Button_Bump, null);
        UI.OnUIClick(mBtn_Listen.gameObject, Button_Listen, null);
        UI.OnUIClick(mBtn_Hu.gameObject, Button_Hu, null);
        UI.OnUIClick(mBtn_Cancel.gameObject, Button_Cancel, null);
        UI.OnUIClick("Panel_Mahjong/InfoContainer/FaceSelect/3", Button_Face, null);
        UI.OnUIClick(mSmallSub.Button_Look, Button_Look, null);
        UI.OnUIClick("Panel_Mahjong/InfoContainer/Button_Auto", Button_Auto, null);
        UI.OnUIClick("Panel_Mahjong/InfoContainer/Button_Face", Button_Face, null);
        UI.OnUIClick("Panel_Mahjong/InfoContainer/StageKind/Button_Exit", Button_Exit, null);
        UI.OnUIClick("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan", Button_CallMan, null);
        // Also registers Button_Exit as the common game-exit action, so leaving from elsewhere
        // sends the same quit message.
        Const_Common.SetGameExit(Button_Exit);

        mAudioData[0].Aud_Card[1].Play();

        // The seat containers are created last; every stage handler indexes mPlayerAct, so none
        // can run before this loop.
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            mPlayerAct[i] = mGameUI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player" + i).AddComponent<OMahjongPlayerAction>();
            mPlayerAct[i].Init();
        }
            IsInitFinish = true;
        yield break;
    }

    /// <summary>
    /// Swaps the win, lose, stage and button sprites for the versions that carry the current
    /// language suffix.
    /// </summary>
    private void SetPic()
    {
        mTotalSub.Win[0].GetComponent<UISprite>().spriteName = "UI-27" + GameInfo.RoleMgr.LanguageString;
        mTotalSub.Win[1].GetComponent<UISprite>().spriteName = "UI-27" + GameInfo.RoleMgr.LanguageString;
        mTotalSub.Lose[1].GetComponent<UISprite>().spriteName = "UI-28" + GameInfo.RoleMgr.LanguageString;
        mTotalSub.Win[2].GetComponent<UISprite>().spriteName = "UI-27" + GameInfo.RoleMgr.LanguageString;
        mTotalSub.Lose[2].GetComponent<UISprite>().spriteName = "UI-28" + GameInfo.RoleMgr.LanguageString;
        mTotalSub.Lose[3].GetComponent<UISprite>().spriteName = "UI-28" + GameInfo.RoleMgr.LanguageString;
        StageKind_Sprite.spriteName = "WaitStart" + GameInfo.RoleMgr.LanguageString;
        mGameUI.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan/background").GetComponent<UISprite>().spriteName = "UIB-12-1" + GameInfo.RoleMgr.LanguageString;
        mGameUI.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_Exit").GetComponent<UISprite>().spriteName = "ExitUp" + GameInfo.RoleMgr.LanguageString;
        mGameUI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/Button_Exit").GetComponent<UISprite>().spriteName = "ExitUp" + GameInfo.RoleMgr.LanguageString;
        mGameUI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/Button_Again").GetComponent<UISprite>().spriteName = "OneMoreUp" + GameInfo.RoleMgr.LanguageString;
    }

    /// <summary>
    /// Registers every audio source before any clip exists. LoadAudio and LoadCardAudio attach the
    /// clips later by name, so a clip that is never found leaves its source silent.
    /// </summary>
    private void AudioInit()
    {
        mAudioData = new rMahjongAudioData[Const_Mahjong.PlayerCount];
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            mAudioData[i] = new rMahjongAudioData();
        }
        mAud_CommonBack = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_CommonBack"), eAudio.Music);
        mAud_Ready = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Ready"), eAudio.Sound);
        mAud_BonusConut = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_BonusCount"), eAudio.Sound);
        mAud_ChangeFlower = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_ChangeFlower"), eAudio.Sound);
        mAud_Dice = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Dice"), eAudio.Sound);
        mAud_MoveSeat = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_MoveSeat"), eAudio.Sound);
        mAud_North = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_North"), eAudio.Sound);
        mAud_East = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_East"), eAudio.Sound);
        mAud_South = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_South"), eAudio.Sound);
        mAud_Tie = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Tie"), eAudio.Sound);
        mAud_West = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_West"), eAudio.Sound);
        mAud_BonusCard = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_BonusCard"), eAudio.Sound);
        mAud_SortCard = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_SortCard"), eAudio.Sound);
        mAud_SendCard = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_SendCard"), eAudio.Sound);
        mAud_DropCard = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_DropCard"), eAudio.Sound);
        mAud_Countdown = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Countdown"), eAudio.Sound);
        mAud_Push = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Push"), eAudio.Sound);
        mAud_Score = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Score"), eAudio.Sound);
        mAud_Final = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Final"), eAudio.Sound);
        mAud_Handbell = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Handbell"), eAudio.Sound);

        // For each seat's folder, children 0 to 33 become tile-name sources and children 34 to 39
        // become action sources stored at index minus 34, such as 36 at Aud_Action[2].
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            for (int j = 0; j < 34; j++)
            {
                mAudioData[i].Aud_Card[j] = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/" + Const_Mahjong.PositionName[i] + "/" + j.ToString()), eAudio.Sound);
            }
            for (int j = 34; j < 40; j++)
            {
                mAudioData[i].Aud_Action[j - 34] = GameInfo.AudioMgr.Add(mGameUI.FindChild("Panel_Mahjong/InfoContainer/Audios/" + Const_Mahjong.PositionName[i] + "/" + j.ToString()), eAudio.Sound);
            }
        }
    }

    /// <summary>
    /// Loads the shared background and effect sounds first, then each seat's voice folder in seat
    /// order, each waiting for the previous load to finish.
    /// </summary>
    private IEnumerator LoadAllAudio()
    {
        yield return StartCoroutine(LoadAudio());
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            yield return StartCoroutine(LoadCardAudio(Const_Mahjong.PositionPath[i], i));
        }
    }

    /// <summary>
    /// Frees every source that AudioInit registered, including the 34 tile and 6 action sources for
    /// each of the four seats.
    /// </summary>
    void OnDestroy()
    {
        mAud_CommonBack.Free();
        mAud_Ready.Free();
        mAud_BonusConut.Free();
        mAud_ChangeFlower.Free();
        mAud_Dice.Free();
        mAud_MoveSeat.Free();
        mAud_North.Free();
        mAud_East.Free();
        mAud_South.Free();
        mAud_Tie.Free();
        mAud_West.Free();
        mAud_BonusCard.Free();
        mAud_SortCard.Free();
        mAud_SendCard.Free();
        mAud_DropCard.Free();
        mAud_Countdown.Free();
        mAud_Push.Free();
        mAud_Score.Free();
        mAud_Final.Free();
        mAud_Handbell.Free();

        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 34; j++)
            {
                mAudioData[i].Aud_Card[j].Free();
            }
            for (int j = 0; j < 6; j++)
            {
                mAudioData[i].Aud_Action[j].Free();
            }
        }
    }

    /// <summary>
    /// Loads the "Aud_Background" set from the game's audio bundle and attaches each clip to its
    /// source by object name. Names that match nothing are ignored. The loaded objects are disposed
    /// once all clips are attached.
    /// </summary>
    private IEnumerator LoadAudio()
    {
        {
            TResObject vObject = new TResObject();
            string vBundle = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
            yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vBundle, "Aud_Background", vObject));

            if (vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    // "Normal" is the only clip that starts at once and loops. "Ready" also loops
                    // but waits for a Listen action to swap it in; every other clip is a one-shot.
                    if (vObject.Objs[i].name == "Normal")
                    {
                        mAud_CommonBack.clip = vObject.Objs[i] as AudioClip;
                        mAud_CommonBack.playOnAwake = false;
                        mAud_CommonBack.loop = true;
                        mAud_CommonBack.Play();
                        continue;
                    }

                    if (vObject.Objs[i].name == "Ready")
                    {
                        mAud_Ready.clip = vObject.Objs[i] as AudioClip;
                        mAud_Ready.playOnAwake = false;
                        mAud_Ready.loop = true;
                        continue;
                    }

                    if (vObject.Objs[i].name == "BonusCount")
                    {
                        mAud_BonusConut.clip = vObject.Objs[i] as AudioClip;
                        mAud_BonusConut.playOnAwake = false;
                        mAud_BonusConut.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "ChangeFlower")
                    {
                        mAud_ChangeFlower.clip = vObject.Objs[i] as AudioClip;
                        mAud_ChangeFlower.playOnAwake = false;
                        mAud_ChangeFlower.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "Dice")
                    {
                        mAud_Dice.clip = vObject.Objs[i] as AudioClip;
                        mAud_Dice.playOnAwake = false;
                        mAud_Dice.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "MoveSeat")
                    {
                        mAud_MoveSeat.clip = vObject.Objs[i] as AudioClip;
                        mAud_MoveSeat.playOnAwake = false;
                        mAud_MoveSeat.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "North")
                    {
                        mAud_North.clip = vObject.Objs[i] as AudioClip;
                        mAud_North.playOnAwake = false;
                        mAud_North.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "East")
                    {
                        mAud_East.clip = vObject.Objs[i] as AudioClip;
                        mAud_East.playOnAwake = false;
                        mAud_East.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "South")
                    {
                        mAud_South.clip = vObject.Objs[i] as AudioClip;
                        mAud_South.playOnAwake = false;
                        mAud_South.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "Tie")
                    {
                        mAud_Tie.clip = vObject.Objs[i] as AudioClip;
                        mAud_Tie.playOnAwake = false;
                        mAud_Tie.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "West")
                    {
                        mAud_West.clip = vObject.Objs[i] as AudioClip;
                        mAud_West.playOnAwake = false;
                        mAud_West.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "BonusCard")
                    {
                        mAud_BonusCard.clip = vObject.Objs[i] as AudioClip;
                        mAud_BonusCard.playOnAwake = false;
                        mAud_BonusCard.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "SortCard")
                    {
                        mAud_SortCard.clip = vObject.Objs[i] as AudioClip;
                        mAud_SortCard.playOnAwake = false;
                        mAud_SortCard.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "SendCard")
                    {
                        mAud_SendCard.clip = vObject.Objs[i] as AudioClip;
                        mAud_SendCard.playOnAwake = false;
                        mAud_SendCard.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "DropCard")
                    {
                        mAud_DropCard.clip = vObject.Objs[i] as AudioClip;
                        mAud_DropCard.playOnAwake = false;
                        mAud_DropCard.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "Countdown")
                    {
                        mAud_Countdown.clip = vObject.Objs[i] as AudioClip;
                        mAud_Countdown.playOnAwake = false;
                        mAud_Countdown.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "Final")
                    {
                        mAud_Final.clip = vObject.Objs[i] as AudioClip;
                        mAud_Final.playOnAwake = false;
                        mAud_Final.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "Handbell")
                    {
                        mAud_Handbell.clip = vObject.Objs[i] as AudioClip;
                        mAud_Handbell.playOnAwake = false;
                        mAud_Handbell.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "Push")
                    {
                        mAud_Push.clip = vObject.Objs[i] as AudioClip;
                        mAud_Push.playOnAwake = false;
                        mAud_Push.loop = false;
                        continue;
                    }

                    if (vObject.Objs[i].name == "Score")
                    {
                        mAud_Score.clip = vObject.Objs[i] as AudioClip;
                        mAud_Score.playOnAwake = false;
                        mAud_Score.loop = false;
                        continue;
                    }
                }
            }
            vObject.Dispose();
        }
    }

    /// <summary>
    /// Loads one seat's voice set and matches each loaded object to the first entry of
    /// Const_Mahjong.AudioName with the same name. Matches below 34 go to the tile-name sources and
    /// the rest to the action sources at index minus 34; for example, a match at 37 lands in
    /// Aud_Action[3], the Listen voice.
    /// </summary>
    private IEnumerator LoadCardAudio(string vName, int vIndex)
    {
        {
            TResObject vObject = new TResObject();
            string vBundle = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
            yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vBundle, vName, vObject));

            if (vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    for (int j = 0; j < Const_Mahjong.AudioName.Length; j++)
                    {
                        if (vObject.Objs[i].name == Const_Mahjong.AudioName[j])
                        {
                            if (j < 34)
                            {
                                mAudioData[vIndex].Aud_Card[j].clip = vObject.Objs[i] as AudioClip;
                                mAudioData[vIndex].Aud_Card[j].playOnAwake = false;
                                mAudioData[vIndex].Aud_Card[j].loop = false;
                            }
                            else
                            {
                                mAudioData[vIndex].Aud_Action[j - 34].clip = vObject.Objs[i] as AudioClip;
                                mAudioData[vIndex].Aud_Action[j - 34].playOnAwake = false;
                                mAudioData[vIndex].Aud_Action[j - 34].loop = false;
                            }
                            break;
                        }
                    }
                }
            }
            vObject.Dispose();
        }
    }

    /// <summary>
    /// Until Init has finished, only the error countdown runs. After that, the pending discard is
    /// handled before base.Update, then the lag check, then the call-for-players cooldown.
    /// </summary>
    protected override void Update()
    {
        if (!IsInitFinish)
        {
            mErrorTime -= Time.deltaTime;
            // Once 30 seconds pass without Init finishing, Button_Exit is called, and it is called
            // again on every later frame while init is still incomplete.
            if (mErrorTime < 0)
            {
                Button_Exit(null);
            }
            return;
        }

        StartDropCard();

        CheckNetStage();

        base.Update();

        if (mCallManTimer > 0)
        {
            mCallManTimer -= Time.deltaTime;
            // When the cooldown runs out, the call button goes back to white (SetCallManColor kind
            // 2).
            if (mCallManTimer <= 0)
            {
                SetCallManColor(2);
            }
        }
    }

    /// <summary>
    /// These three base-class checks all return false for this game.
    /// </summary>
    protected override bool CheckIsInGame() { return false; }
    protected override bool CheckCanAction() { return false; }
    protected override bool CheckCanChangeCoin() { return false; }

    //開新局
    protected override void DoNewGame()
    {
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            mPlayerAct[i].DoNewGame();
            mListen[i].SetActive(false);
            mPlayerAct[i].ResetSubMoney();
        }
        for (int i = 0; i < 3; i++)
        {
            mPlayerInfo[i].SetNowFrame(false);
        }
        mScrollBar.SetActive(false);
        mSmallSub.Reset();
        mSmallSub.Panel_SubTable.SetActive(false);
        mSmallSub.Panel_SubTableWindow.SetActive(false);
        mTotalSub.Reset();
        mLastBarSeat = 0;
        mLastBarCard = 0;
        StartCoroutine(SetWine());
    }

    //倒數計時
    protected override void DoBetTimeReciprocal()
    {
        if (!mReciprocalTimer.activeSelf)
        {
            return;
        }

        mTimer -= Time.deltaTime;
        if (mTimer > 0.8f)
        {
            string vTimerName = mTimerNumber.spriteName;
            // The sprite shows the truncated value: 9.9 gives "Number9" and 1.2 gives "Number1".
            // Below 0.8 the indicator hides, so "Number0" is never shown.
            mTimerNumber.spriteName = "Number" + (int)mTimer;

            // The tick sound only plays when CheckNeedPlayAud sees the digit change while the
            // indicator sits at the local position.
            if (CheckNeedPlayAud(vTimerName))
            {
                mAud_Countdown.Play();
            }
        }
        else
        {


            mReciprocalTimer.SetActive(false);
            if (mNowActSeat == mMineSeat)
            {
                //小於10秒復原牌的狀態

                if (mCanThrowCard)
                {
                    mOverTime = true;
                    //當玩家已選牌時，自動打出該牌
                    if (mPlayerAct[0].ClickIndex != -1)
                    {
                        byte mCancelCard;
                        byte i = (byte)mPlayerAct[0].ClickIndex;
                        mCancelCard = mPlayerAct[0].HandCardData.CardType[i];
                        mPlayerAct[0].ThrowIndex = i;
                        if (Stage <= eMahjongStage.Select)
                        {
                            if (mCanThrowCard)
                            {
                                SendThrowCard(mCancelCard);
                            }
                        }
                    }
                    // If slot 16 holds a flower tile, mCanThrowCard stays true.
                    if (!CheckIsFlorwer(mPlayerAct[0].HandCardData.CardType[16]))
                    {
                        mCanThrowCard = false;
                    }
                    if (mClickCardIndex != -1)
                    {
                        mPlayerAct[0].MahjongAct[mClickCardIndex].Click = false;
                    }
                }
            }
        }
    }

    //延遲
    protected override void DoSendBetDelay() { }

    //發牌
    protected override void DoDealDisplay() { }

    //金幣動畫
    protected override void DoChipUpdate() { }

    //開步驟相關動作
    protected override void DoStageAction() { }

    //清理下注
    protected override void DoClearBetData(object vValue = null) { }

    //記錄下注
    protected override void DoSetBeforeBetData() { }

    //繼續上一次的下注
    protected override void DoContinueBet(object vValue = null) { }

    //下注
    protected override void DoChipBet(object vValue = null) { }

    /// <summary>
    /// Takes the table ID, the local seat and the other seats from the join data. The other names
    /// stay hidden behind "???????" and paper bags until MoveSeat fills the real ones. mPlayerCount
    /// ends as the incoming count plus one for the local player.
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        rUI_MahjongData into = (rUI_MahjongData)vValue;
        mMineSeat = into.MinePosition;
        mTableID = into.TableID;
        for (int i = 0; i < into.PlayerCount; i++)
        {
            mPlayerInfo[i].SeatID = into.PlayerPosition[i];
            mPlayerInfo[i].Name = "???????";
            mPlayerInfo[i].PlayerID = into.PlayerID[i];
            mPlayerInfo[i].SetPaperBags(true);
        }

        mPlayerCount = into.PlayerCount;
        mPlayerCount++;
    }

    /// <summary>
    /// Asks the server for the current game coin of this table; DoSetCoinData handles the reply.
    /// </summary>
    public override void DoChangeCoin(object vValue = null)
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteUShort((ushort)mTableID);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_FetchGameCoin, vMsg);
    }

    public override void DoSetCoinData(object vValue = null)
    {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        // A nonzero status byte means the request failed, so the displayed coin stays unchanged.
        if (vMsg.ReadByte() > 0) { return; }
        int vCoin = vMsg.ReadInt();
        MineMoney = vCoin;
    }
    //送下注
    protected override void Send_Bet(object iObject = null) { }

    //送清除下注
    protected override void Send_ClearBet() { }

    //送繼續下注
    protected override void Send_ContinueBet() { }

    //送離開
    protected override void Send_Quit() { }

    public override void Send_ChangeCoin()
    {
    }

    //收到玩家進出
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg) { }

    //收到下注回應
    public override void Rcv_BetResult(ByteArrayBuffer vMsg) { }

    //收到玩家結束
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg) { }

    //收到結算訊息
    public override void Rcv_Clearing(ByteArrayBuffer vMsg) { }

    //收到步驟編號
    public void Rcv_Stage(ByteArrayBuffer vMsg)
    {
        byte vSTag = vMsg.ReadByte();

        ResetButton();
        switch (vSTag)
        {
            case (byte)eMahjongStage.MoveSeat:
                {
                    mAud_MoveSeat.Play();
                    // The seat shuffle hides the info label and stage sprite. MoveSeat reads the
                    // rest of vMsg only after a 2-second wait, so the buffer has to stay unread by
                    // anything else until then.
                    mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo").SetActive(false);
                    StageKind_Sprite.gameObject.SetActive(false);
                    eStage = eMahjongStage.MoveSeat;
                    eEffectKind = eMahjongEffectKind.MoveSeat;
                    StartCoroutine(DoEffect((byte)eEffectKind, Vector3.zero));
                    StartCoroutine(MoveSeat(vMsg));
                    break;
                }
            case (byte)eMahjongStage.Dice:
                {
                    // The dice stage opens the game: it enables faces, disables chat, then reads
                    // three dice, the door-wind seat and the banker's streak count into mMarkData,
                    // so a ThrowTop stage must already have created mMarkData.
                    mDoStart = true;
                    mCanChat = false;
                    byte[] vPoint = new byte[3];
                    for (int i = 0; i < 3; i++)
                    {
                        vPoint[i] = vMsg.ReadByte();
                        mDicePoint += vPoint[i];
                    }

                    byte vDoorWind = vMsg.ReadByte();
                    mMarkData.ContinuousCount = vMsg.ReadByte();
                    DoNewGame();
                    eStage = eMahjongStage.Dice;
                    StartCoroutine(DoDice(vPoint, vDoorWind));
                    break;
                }
            case (byte)eMahjongStage.PairCard:
                {
                    // The first byte is skipped. Then come the local tile count, the tiles
                    // themselves and the remaining-tile count.
                    vMsg.ReadByte();

                    byte vMineCardCount = vMsg.ReadByte();
                    for (int i = 0; i < vMineCardCount; i++)
                    {
                        mRcvMineCard[i] = vMsg.ReadByte();
                    }

                    byte vLastCount = vMsg.ReadByte();
                    LastCard = vLastCount;

                    // The first PairCard after Dice becomes PairCard and plays the dealing
                    // animation. Any later one becomes PairCardAgain and shows the hand at once,
                    // then the stage drops to None and play begins.
                    if (eStage == eMahjongStage.Dice)
                    {
                        eStage = eMahjongStage.PairCard;
                    }
                    else
                    {
                        eStage = eMahjongStage.PairCardAgain;
                    }

                    if (eStage == eMahjongStage.PairCard)
                    {
                        SetCardData(vMineCardCount);
                    }
                    else if (eStage == eMahjongStage.PairCardAgain)
                    {
                        eStage = eMahjongStage.None;
                        SetCardData(vMineCardCount, true);
                        // When another seat is banker, its 17th tile is shown face down and its
                        // panel gets the banker flag.
                        if (mMineSeat != mMarkData.MarkSeat)
                        {
                            int poindex = FindPlayerActID(mMarkData.MarkSeat);
                            mPlayerAct[poindex].ShowHandBackCard(16);
                            poindex = FindPlayerID(mMarkData.MarkSeat);
                            mPlayerInfo[poindex].SetMark(true);
                        }
                        int index = FindPlayerActID(mMarkData.MarkSeat);

                        // SetEast makes the East mark appear once per mark record; DoAgain
                        // discards the record, which re-arms it.
                        if (!mMarkData.SetEast)
                        {
                            mPlayerAct[index].TableMark.EastMark.enabled = true;
                            mMarkData.SetEast = true;
                        }

                        // The banker acts first. If that is another seat its countdown starts
                        // here; for the local banker the countdown waits for the discard prompt
                        // handled by StartDropCard.
                        ActSeat = mMarkData.MarkSeat;
                        if (ActSeat != mMineSeat)
                        {
                            SetRecoprocal();
                        }

                        mStartGame = true;
                        mRunCycle = true;
                        mAud_Handbell.Play();
                    }
                    break;
                }
            case (byte)eMahjongStage.ChangeFlower:
                {
                    mAud_ChangeFlower.Play();
                    eStage = eMahjongStage.ChangeFlower;
                    eEffectKind = eMahjongEffectKind.ChangeFlower;
                    StartCoroutine(DoEffect((byte)eEffectKind, Const_Mahjong.EffectCenterPos));
                    Rcv_FlowerCard(vMsg);
                    break;
                }
            case (byte)eMahjongStage.Select:
                {
                    // The acting seat comes first; ShowSelectButton then reads the prompt flags
                    // and tile lists.
                    ActSeat = vMsg.ReadByte();
                    ShowSelectButton(vMsg);
                    break;
                }
            case (byte)eMahjongStage.PlayerAct:
                {
                    PlayerActione(vMsg);
                    break;
                }
            case (byte)eMahjongStage.ShowCard:
                {
                    eStage = eMahjongStage.ShowCard;
                    ShowAllCard(vMsg);
                    break;
                }
            case (byte)eMahjongStage.SmallSubtotal:
                {
                    mDoStart = false;
                    eStage = eMahjongStage.SmallSubtotal;
                    StartCoroutine(Subtotal(vMsg));
                    break;
                }
            case (byte)eMahjongStage.TotalSubtotal:
                {
                    eStage = eMahjongStage.TotalSubtotal;
                    StartCoroutine(BalanceCoin(vMsg));
                    break;
                }
            case (byte)eMahjongStage.ThrowTop:
                {
                    // Carries the banker seat; SetTableMark creates the mark record on first use
                    // and moves the mark after that.
                    byte vBackSeat = vMsg.ReadByte();
                    SetTableMark(vBackSeat);
                    break;
                }
        }
    }

    /// <summary>
    /// A nonzero result only shows a bubble. Otherwise the reported state moves the auto button:
    /// OFF puts it back in the corner at normal size and depth 0, while ON centres it at 1.5 times
    /// the size and depth 60 so it covers the table until pressed again.
    /// </summary>
    public void Rcv_SetAuto(ByteArrayBuffer vMsg)
    {
        byte vResult = vMsg.ReadByte();
        if (vResult > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60154), "[FFFF00]", 1f);
            
        }
        else
        {
            byte vStatus = vMsg.ReadByte();
            if (vStatus == (int)eAuto.OFF)
            {
                UI.FindChild("Panel_Mahjong/InfoContainer/Button_Auto").transform.localPosition = new Vector3(255, 275, 0);
                mSp_Auto.spriteName = "DoPlay" + GameInfo.RoleMgr.LanguageString;
                mSp_Auto.depth = 0;
                mSp_Auto.transform.localScale = Vector3.one;
                mAuto = false;
            }
            else
            {
                UI.FindChild("Panel_Mahjong/InfoContainer/Button_Auto").transform.localPosition = new Vector3(0, -120, 0);
                mSp_Auto.spriteName = "UnDoPlay" + GameInfo.RoleMgr.LanguageString;
                mSp_Auto.depth = 60;
                mSp_Auto.transform.localScale = new Vector3(1.5f, 1.5f, 1);
                mAuto = true;
            }
        }
    }

    //場景被摧毀時
    protected override void Free()
    {
        mReciprocalTimer = null;
        mArrow = null;
        mScrollBar = null;
    }

    private TUI_Mahjong GetUI()
    {
        // The stored base UI is always this game's TUI_Mahjong, so the cast holds.
        return (TUI_Mahjong)mGameUI;
    }

    //設定玩家手牌 並開始發牌。
    private void SetCardData(int vCount, bool vBack = false)
    {
        int i;

        for (i = 0; i < vCount; i++)
        {
            mPlayerAct[0].HandCardData.CardType[i] = mRcvMineCard[i];
            mRcvMineCard[i] = 0;                                        // 用完清除
        }
        if (!vBack)
        {
            StartCoroutine(StartSendCard());
        }
        else
        {
            int vDelay = 0;     //莊是17張牌
            if (mMarkData.MarkSeat == mMineSeat)
            {
                vDelay = 17;
            }
            else
            {
                vDelay = 16;
            }
            for (int y = 0; y < vDelay; y++)
            {
                mPlayerAct[0].ShowHandBackCard((byte)y);
            }
            StartCoroutine(DelayTime());
        }
    }

    //移動玩家位置
    private IEnumerator MoveSeat(ByteArrayBuffer vMsg)
    {
        yield return new WaitForSeconds(2f);
        int[] vPlayerID = new int[4];
        byte[] vNameLength = new byte[4];
        string[] vPlayerName = new string[4];
        int[] vCoin = new int[4];
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            vPlayerID[i] = vMsg.ReadInt();
            vNameLength[i] = vMsg.ReadByte();
            vPlayerName[i] = vMsg.ReadString(vNameLength[i]);
            vCoin[i] = vMsg.ReadInt();
            if (vPlayerID[i] == GameInfo.RoleMgr.PlayerID)
            {
                mMineSeat = (byte)(i + 1);
                mPlayerAct[0].SeatID = mMineSeat;
                mPlayerAct[0].SetMahjongAction();
                mPlayerAct[0].AudioData = mAudioData[mMineSeat - 1];
            }
        }

        for (int i = 0; i < 3; i++)
        {
            mPlayerInfo[i].SetPaperBags(false);
            mPlayerInfo[i].Symbol.Reset();
            mPlayerInfo[i].Symbol.StopPic();
        }
        byte vCardSeat = 0;
        for (int i = 0; i < 3; i++)
        {
            // The seats after the local one wrap past 4. For local seat 3, panels 0, 1 and 2 get
            // seats 4, 1 and 2, and the names and coins are picked with seat minus one.
            vCardSeat = (byte)(mMineSeat + (i + 1));
            if (vCardSeat > 4)
            {
                vCardSeat -= 4;
            }
            mPlayerInfo[i].SetPaperBags(false);
            mPlayerInfo[i].SeatID = vCardSeat;
            mPlayerInfo[i].Name = vPlayerName[vCardSeat - 1];
            mPlayerInfo[i].Money = vCoin[vCardSeat - 1];
            mPlayerInfo[i].PlayerID = vPlayerID[vCardSeat - 1];
            mPlayerAct[i + 1].SeatID = vCardSeat;
            mPlayerAct[i + 1].ID = (byte)i;
            mPlayerAct[i + 1].AudioData = mAudioData[vCardSeat - 1];
        }
        UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/TableID").GetComponent<UILabel>().text = mTableID.ToString();
    }

    //開始發牌
    private IEnumerator StartSendCard()
    {
        int vOrder = mMarkData.MarkSeat;
        int vIndex = 0;
        int vSeatIndex = 0;
        do
        {
            for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
            {
                int u;
                int v; 
                if (vOrder == mMineSeat)
                {
                    mAud_SendCard.Play();
                    for (u = vIndex; u < vIndex + 4; u++)
                    {
                        mPlayerAct[0].SetHandCard((byte)u, mPlayerAct[0].HandCardData.CardType[u]);
                    }
                }
                else  //其他3位的情況
                {
                    vSeatIndex = FindPlayerActID((byte)vOrder);
                    for (v = vIndex; v < vIndex + 4; v++)
                    {
                        mPlayerAct[vSeatIndex].ShowHandBackCard((byte)v);
                    }
                }

                yield return new WaitForSeconds(0.2f);
                vOrder++;
                // The seat order wraps at 4. With banker 3, the order is 3, 4, 1, 2.
                if (vOrder > 4)
                {
                    vOrder -= 4;
                }
                // The tile window moves forward by four only after the fourth seat of a round, so
                // every seat in a round fills the same four slots.
                if (i == 3)
                {
                    vIndex += 4;
                }
            }
        } while (vIndex < 16);
        if (mMineSeat == mMarkData.MarkSeat)
        {
            mPlayerAct[0].HandCardData.HandCard[16].spriteName = Const_Mahjong.MahJongNameList[(int)mPlayerAct[0].HandCardData.CardType[16]];
            mPlayerAct[0].HandCardData.HandCard[16].enabled = true;
        }
        else
        {
            vSeatIndex = FindPlayerActID(mMarkData.MarkSeat);
            mPlayerAct[vSeatIndex].ShowHandBackCard(16);
        }
    }

    /// <summary>
    /// Handles one player action. The message holds, in order: the seat, the action kind, the tile,
    /// one extra data byte, the remaining count and the bubble bits; the remaining bytes are the
    /// next prompt, which ShowSelectButton reads at the end. Each case updates the shared seat
    /// records (draw seat, discard seat, last bar), starts any effect and voice, and moves tiles
    /// between the containers.
    /// </summary>
    private void PlayerActione(ByteArrayBuffer vMsg)
    {
        byte vPlayerID = vMsg.ReadByte();
        ActSeat = vPlayerID;
        byte vActID = vMsg.ReadByte();
        eActKind = (eMahjongActKind)vActID;
        ResetEatSelect();

        mPlayerAct[0].ResetMask();

        byte vActCard  = vMsg.ReadByte();
        mActCard = vActCard;
        byte vActData = vMsg.ReadByte();
        byte vLastCount = vMsg.ReadByte();
        LastCard = vLastCount;

        byte vMsgCount = vMsg.ReadByte();
        ShowBubbleMsg(vMsgCount);

        int poindex = 0;
        // Reset for every action; only Bump, Bar, Eat and Hu set mOtherPlayerAction back to true.
        mOtherPlayerAction = false;
        mCloseTimer = false;
        switch (eActKind)
        {
            //抓牌  
            case eMahjongActKind.GetTile:
                mLastBarSeat = 0;
                mLastBarCard = 0;
                mPlayerAct[0].ResetMask();
                mInCardSeat = vPlayerID;
                poindex = FindPlayerActID(vPlayerID);
                if (vPlayerID == mMineSeat)
                {
                    // While the local player is listening, the drawn tile goes through the
                    // ShowGetTile coroutine instead of straight into slot 16.
                    if (mPlayerAct[poindex].Listen)
                    {
                        StartCoroutine(mPlayerAct[poindex].ShowGetTile(vActCard));
                    }
                    else
                    {
                        mPlayerAct[poindex].SetHandCard(16, vActCard);
                    }
                }
                else
                {
                    mPlayerAct[poindex].ShowHandBackCard(16);
                }
                if (vPlayerID != mMineSeat)
                {
                    SetRecoprocal();
                }
                else
                {
                    // For a local draw the timer value is reset but the indicator is not shown;
                    // StartDropCard shows it once the discard prompt arrives.
                    mTimer = Const_Mahjong.Timer;
                }
                break;
            //上家棄牌
            case eMahjongActKind.Drop:
                mInCardSeat = 0;
                mReadyLisen = false;
                if (mCanThrowCard)
                {
                    mCanThrowCard = false;
                }
                // The discarding seat is remembered so that a following Bump, Eat, Bar or Hu can
                // hide this tile from its pile.
                mThrowCardSeat = vPlayerID;
                poindex = FindPlayerActID(vPlayerID);
                if (vPlayerID != mMineSeat)
                {
                    mPlayerAct[poindex].HideHandCard(16);
                }
                StartCoroutine(mPlayerAct[poindex].DoThrowCard(vPlayerID, vActCard));
                mOverTime = false;
                break;

            //碰
            case eMahjongActKind.Bump:
                mInCardSeat = 0;
                mOtherPlayerAction = true;
                eEffectKind = eMahjongEffectKind.Bump;
                StartCoroutine(DoEffect((byte)eEffectKind, GetEffectPos(vPlayerID)));
                if (vPlayerID != mMineSeat)
                {
                    SetRecoprocal();
                }

                // A bump meld is three copies of the acted tile.
                byte[] vBumpType = new byte[3];
                for (int i = 0; i < vBumpType.Length; i++)
                {
                    vBumpType[i] = mActCard;
                }
                poindex = FindPlayerActID(vPlayerID);
                mPlayerAct[poindex].DoPair(vBumpType, vPlayerID);
                mPlayerAct[poindex].AudioData.Aud_Action[1].Play();
                poindex = FindPlayerActID(mThrowCardSeat);
                mPlayerAct[poindex].HideOtherThrowCard();
                break;

            //槓
            case eMahjongActKind.Bar:
                mOtherPlayerAction = true;
                eEffectKind = eMahjongEffectKind.Bar;
                StartCoroutine(DoEffect((byte)eEffectKind, GetEffectPos(vPlayerID)));

                if (vPlayerID != mMineSeat)
                {
                    SetRecoprocal();
                }

                poindex = FindPlayerActID(vPlayerID);
                mPlayerAct[poindex].DoBar(mActCard, vPlayerID, vActData);
                mPlayerAct[poindex].AudioData.Aud_Action[2].Play();
                // When the bar seat did not just draw, the tile came from a discard, so the
                // discarder's copy is hidden.
                if (mInCardSeat != vPlayerID)
                {
                    poindex = FindPlayerActID(mThrowCardSeat);
                    mPlayerAct[poindex].HideOtherThrowCard();
                }
                mLastBarSeat = vPlayerID;
                mLastBarCard = vActCard;
                mInCardSeat = 0;
                break;

            //吃
            case eMahjongActKind.Eat:
                mInCardSeat = 0;
                mOtherPlayerAction = true;
                eEffectKind = eMahjongEffectKind.Eat;
                StartCoroutine(DoEffect((byte)eEffectKind, GetEffectPos(vPlayerID)));

                if (vPlayerID != mMineSeat)
                {
                    SetRecoprocal();
                }

                // The acted tile always sits in the middle of the meld. With vActData 1 the meld
                // is card+1, card, card+2; with 2 it is card-1, card, card+1; otherwise card-2,
                // card, card-1. For example, tile 5 with data 1 gives 6, 5, 7.
                byte[] vEatType = new byte[3];
                vEatType[1] = vActCard;
                if (vActData == 1)
                {
                    vEatType[0] = (byte)(vActCard + 1);
                    vEatType[2] = (byte)(vActCard + 2);
                }
                else if (vActData == 2)
                {
                    vEatType[0] = (byte)(vActCard - 1);
                    vEatType[2] = (byte)(vActCard + 1);
                }
                else
                {
                    vEatType[0] = (byte)(vActCard - 2);
                    vEatType[2] = (byte)(vActCard - 1);
                }
                poindex = FindPlayerActID(vPlayerID);
                mPlayerAct[poindex].DoPair(vEatType, vPlayerID);
                mPlayerAct[poindex].AudioData.Aud_Action[0].Play();
                poindex = FindPlayerActID(mThrowCardSeat);
                mPlayerAct[poindex].HideOtherThrowCard();
                break;

            //聽
            case eMahjongActKind.Listen:
                eEffectKind = eMahjongEffectKind.Listen;
                // Passing the seat lets DoEffect show that seat's listen marker once the effect
                // ends.
                StartCoroutine(DoEffect((byte)eEffectKind, GetEffectPos(vPlayerID), vPlayerID));
                poindex = FindPlayerActID(vPlayerID);
                mPlayerAct[poindex].Listen = true;
                mPlayerAct[poindex].AudioData.Aud_Action[3].Play();
                if (vPlayerID != mMineSeat)
                {
                    mPlayerAct[poindex].HideHandCard(16);
                }
                mThrowCardSeat = vPlayerID;
                StartCoroutine(mPlayerAct[poindex].DoThrowCard(vPlayerID, vActCard));
                // The background music switches to the looping "Ready" track on the first listen;
                // Subtotal switches it back.
                if (!mAud_Ready.isPlaying)
                {
                    mAud_CommonBack.Stop();
                    mAud_Ready.Play();
                }
                break;

            case eMahjongActKind.Hu:
                if (mLastBarSeat != 0)
                {
                    poindex = FindPlayerActID(mLastBarSeat);
                    mPlayerAct[poindex].HideBarPair(mLastBarCard);
                }
                mOtherPlayerAction = true;
                mMarkData.WinSeat = vPlayerID;
                mReciprocalTimer.SetActive(false);
                poindex = FindPlayerActID(vPlayerID);
                // vActData 1 is a self-drawn win, using the SelfTouch effect and voice 5; any
                // other value is a win on a discard, using voice 4, and the discarder's tile is
                // hidden.
                if (vActData == 1)
                {
                    eEffectKind = eMahjongEffectKind.SelfTouch;
                    mPlayerAct[poindex].AudioData.Aud_Action[5].Play();
                }
                else
                {
                    eEffectKind = eMahjongEffectKind.Hu;
                    mPlayerAct[poindex].AudioData.Aud_Action[4].Play();
                }
                if (vPlayerID == mMineSeat)
                {
                    mListen[0].SetActive(false);
                }
                else
                {
                    poindex = FindPlayerID(vPlayerID);
                    mListen[poindex + 1].SetActive(false);
                }
                if (vActData != 1)
                {
                    poindex = FindPlayerActID(mThrowCardSeat);
                    mPlayerAct[poindex].HideOtherThrowCard();
                }

                poindex = FindPlayerActID(vPlayerID);
                // For a local win the winning tile is placed in slot 16 before the win effect
                // plays at that container's HuPos entry.
                if (vPlayerID == mMineSeat)
                {
                    mPlayerAct[poindex].SetHandCard(16, vActCard);
                }
                StartCoroutine(DoEffect((byte)eEffectKind, Const_Mahjong.HuPos[poindex]));
                break;
            //補花
            case eMahjongActKind.ChangeFlower:
                if (vPlayerID == mMineSeat)
                {
                    mPlayerAct[0].HideHandCard(16);
                }
                ChangeFlower(vActCard, vPlayerID);
                break;
        }

        // Every action message ends with a prompt block, so ShowSelectButton consumes the
        // remaining bytes.
        ShowSelectButton(vMsg);
    }

    //顯示操作訊息
    private void ShowSelectButton(ByteArrayBuffer vMsg)
    {
        // While the local player is listening it returns before reading anything, so no prompt is
        // shown.
        if (mPlayerAct[0].Listen)
        {
            return;
        }
        byte selectCount = vMsg.ReadByte();

        byte vCount0 = vMsg.ReadByte(); //可摸陣列
        if (vCount0 > 0)
        {
            mBanDropCard.Clear();
        }
        for (int i = 0; i < vCount0; i++)
        {
            mBanDropCard.Add(vMsg.ReadByte());
        }
        byte vCount = vMsg.ReadByte(); //可拿陣列
        if (vCount > 0)
        {
            mNeedDropCard.Clear();
        }
        for (int i = 0; i < vCount; i++)
        {
            mNeedDropCard.Add(vMsg.ReadByte());
        }

        bool vCanListen = (selectCount & 8) == 8;
        if (vCanListen)
        {
            mBtn_Listen.isEnabled = true;
            mBtn_Listen.normalSprite = "Listen01" + GameInfo.RoleMgr.LanguageString;
            mBtn_Listen.pressedSprite = "Listen02" + GameInfo.RoleMgr.LanguageString;
            mSp_Listen.spriteName = "Listen01" + GameInfo.RoleMgr.LanguageString;
            UI.SetSelectButton(true);
            // Listen is handled first and leaves mCloseTimer false; any other flag in the same
            // prompt sets it back to true.
            mCloseTimer = false;
            if (!mPlayerAct[0].Listen)
            {
                SetRecoprocalForMine();
            }
        }
        bool vCanEat = ((selectCount & 1) == 1);
        if (vCanEat)
        {
            mBtn_Eat.isEnabled = true;
            mBtn_Eat.normalSprite = "Eat01" + GameInfo.RoleMgr.LanguageString;
            mBtn_Eat.pressedSprite = "Eat02" + GameInfo.RoleMgr.LanguageString;
            mSp_Eat.spriteName = "Eat01" + GameInfo.RoleMgr.LanguageString;
            UI.SetSelectButton(true);
            mCloseTimer = true;
            if (!mPlayerAct[0].Listen)
            {
                SetRecoprocalForMine();
            }
        }
        bool vCanBump = ((selectCount & 2) == 2);
        if (vCanBump)
        {
            mBtn_Bump.isEnabled = true;
            mBtn_Bump.normalSprite = "Bump01" + GameInfo.RoleMgr.LanguageString;
            mBtn_Bump.pressedSprite = "Bump02" + GameInfo.RoleMgr.LanguageString;
            mSp_Bump.spriteName = "Bump01" + GameInfo.RoleMgr.LanguageString;
            UI.SetSelectButton(true);
            mCloseTimer = true;
            if (!mPlayerAct[0].Listen)
            {
                SetRecoprocalForMine();
            }
        }
        bool vCanBar = ((selectCount & 4) == 4);

        if (vCanBar)
        {
            mBtn_Bar.isEnabled = true;
            mBtn_Bar.normalSprite = "Bar01" + GameInfo.RoleMgr.LanguageString;
            mBtn_Bar.pressedSprite = "Bar02" + GameInfo.RoleMgr.LanguageString;
            mSp_Bar.spriteName = "Bar01" + GameInfo.RoleMgr.LanguageString;
            UI.SetSelectButton(true);
            mCloseTimer = true;
            if (!mPlayerAct[0].Listen)
            {
                SetRecoprocalForMine();
            }
        }
        bool vCanHu = ((selectCount & 16) == 16);

        if (vCanHu)
        {
            mBtn_Hu.isEnabled = true;
            mBtn_Hu.normalSprite = "Hu01" + GameInfo.RoleMgr.LanguageString;
            mBtn_Hu.pressedSprite = "Hu02" + GameInfo.RoleMgr.LanguageString;
            mSp_Hu.spriteName = "Hu01" + GameInfo.RoleMgr.LanguageString;
            UI.SetSelectButton(true);
            mCloseTimer = true;
            if (!mPlayerAct[0].Listen)
            {
                SetRecoprocalForMine();
            }
        }
        bool vCanDrop = ((selectCount & 32) == 32);

        // The discard bit only raises mRcv_Drop. The countdown and permission to discard start on
        // the next Update through StartDropCard; a banned list also masks the hand with mode 0.
        if (vCanDrop)
        {
            if (!mPlayerAct[0].Listen)
            {
                mRcv_Drop = true;
            }
            ActSeat = mMineSeat;
            if (vCount0 > 0)
            {
                mPlayerAct[0].SetHandCardMask(0);
            }
        }
    }

    //訊息回應後重設按鈕
    private void ResetButton()
    {
        UI.SetSelectButton(false);
       //吃
        mBtn_Eat.isEnabled = false;
        mSp_Eat.spriteName = "Eat00" + GameInfo.RoleMgr.LanguageString;
        //胡
        mBtn_Hu.isEnabled = false;
        mSp_Hu.spriteName = "Hu00" + GameInfo.RoleMgr.LanguageString;
        //聽
        mBtn_Listen.isEnabled = false;
        mSp_Listen.spriteName = "Listen00" + GameInfo.RoleMgr.LanguageString;
        //碰
        mBtn_Bump.isEnabled = false;
        mSp_Bump.spriteName = "Bump00" + GameInfo.RoleMgr.LanguageString;
        //槓
        mBtn_Bar.isEnabled = false;
        mSp_Bar.spriteName = "Bar00" + GameInfo.RoleMgr.LanguageString;
    }

    //按下牌要丟棄
    public void Button_Card(object vObject)
    {
        if (mClickCardIndex == (int)vObject)
        {
            return;
        }
        if (mClickCardIndex != -1)
        {
            mPlayerAct[0].MahjongAct[mClickCardIndex].Click = false;
        }
        mClickCardIndex = (int)vObject;
    }

    //自動出牌按鈕
    private void Button_Auto(object vObject)
    {
        if (!mStartGame)
        {
            return;
        }

        if (mPlayerAct[0].Listen)
        {
            return;
        }
        byte vStatus = 0;
        if (!mAuto)
        {
            vStatus = (int)eAuto.ON;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(vStatus);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_SetAuto, vMsg);
    }

    //按下表情按鈕
    private void Button_Face(object vObject)
    {
        if (!mDoStart)
        {
            return;
        }
        if (mPanel_FaceCoin.activeSelf)
        {
            mPanel_FaceCoin.SetActive(false);
        }
        else
        {
            mPanel_FaceCoin.SetActive(true);
        }
    }

    //表情骰子
    private void Button_FaceSelectButton(object vObejct)
    {
        if (!mDoStart)
        {
            return;
        }
        int vFaceIndex = (int)vObejct;
        Button_Face(null);
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(mMineSeat);
        vMsg.WriteByte((byte)vFaceIndex);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Face, vMsg);
    }

    //吃
    private void Button_Eat(object vObject)
    {
        if (!mBtn_Eat.isEnabled)
        {
            return;
        }
        UI.SetSelectButton(false);
        CalEatCombination(mActCard);
    }

    //離開
    private void Button_Exit(object vObject)
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Quit, vMsg);
    }

    //再玩一局
    private void Button_Again(object vObject)
    {
        if (MineMoney <= UI.MaxCoin *2)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]", 1f);
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_AnotherGame, vMsg);
    }
    //槓牌的選擇
    private void Button_SelectBar(object vObject)
    {
        mReciprocalTimer.SetActive(false);
        mSelectEatType = (int)vObject;
        byte vCardID = NameFindIndex(mBarSelect.BarSelect[mSelectEatType][0].spriteName);
        ResetBarSelect();
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)eActType.Bar);
        vMsg.WriteByte(vCardID);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Mahjong_Act, vMsg);
    }

    //吃牌的選擇
    private void Button_SelectEat(object vObject)
    {
        mReciprocalTimer.SetActive(false);
        mSelectEatType = (int)vObject;
        if (mSelectEatType == 0)
        {
            // 123 操作順序
            mEatBumpType[0] = NameFindIndex(mEatSelect.EatSelect[mSelectEatType][1].spriteName);
            mEatBumpType[1] = NameFindIndex(mEatSelect.EatSelect[mSelectEatType][0].spriteName);
            mEatBumpType[2] = NameFindIndex(mEatSelect.EatSelect[mSelectEatType][2].spriteName);
            
        }
        else if (mSelectEatType == 1)
        {
            // 123 操作順序
            mEatBumpType[0] = NameFindIndex(mEatSelect.EatSelect[mSelectEatType][0].spriteName);
            mEatBumpType[1] = NameFindIndex(mEatSelect.EatSelect[mSelectEatType][1].spriteName);
            mEatBumpType[2] = NameFindIndex(mEatSelect.EatSelect[mSelectEatType][2].spriteName);
        }
        else
        {
            // 132 操作順序
            mEatBumpType[0] = NameFindIndex(mEatSelect.EatSelect[mSelectEatType][0].spriteName);
            mEatBumpType[1] = NameFindIndex(mEatSelect.EatSelect[mSelectEatType][2].spriteName);
            mEatBumpType[2] = NameFindIndex(mEatSelect.EatSelect[mSelectEatType][1].spriteName);
        }
        ResetEatSelect();

        UI.SetSelectButton(false);
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)eActType.Eat);
        vMsg.WriteByte(mActCard);
        vMsg.WriteByte((byte)(mSelectEatType + 1));
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Mahjong_Act, vMsg);

    }

    //胡
    private void Button_Hu(object vObject)
    {
        if (!mBtn_Hu.isEnabled)
        {
            return;
        }
        mReciprocalTimer.SetActive(false);
        UI.SetSelectButton(false);
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        byte vCard = mActCard;
        if (vCard == 0)
        {
            vCard = mPlayerAct[0].HandCardData.CardType[16];
        }
        vMsg.WriteByte((byte)eActType.Hu);
        vMsg.WriteByte(vCard);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Mahjong_Act, vMsg);
    }

    //碰
    private void Button_Bump(object vObject)
    {
        if (!mBtn_Bump.isEnabled)
        {
            return;
        }
        mReciprocalTimer.SetActive(false);
        UI.SetSelectButton(false);
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)eActType.Bump);
        vMsg.WriteByte(mActCard);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Mahjong_Act, vMsg);
    }

    //槓
    private void Button_Bar(object vObject)
    {
        if (!mBtn_Bar.isEnabled)
        {
            return;
        }
        UI.SetSelectButton(false);
        int vBarCount = 1;
        byte vBarType = 0;
        if (mNowActSeat != mMineSeat)
        {
            vBarType = mActCard;
        }
        else
        {
            vBarCount = mPlayerAct[0].CheckCanBarCount();
            vBarType = mPlayerAct[0].CheckBarCard();
        }
        if (vBarCount > 1)
        {
            SetCanBarSelect(mPlayerAct[0].GetCanBarCard());
            return;
        }
        mReciprocalTimer.SetActive(false);
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)eActType.Bar);
        vMsg.WriteByte((byte)vBarType);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Mahjong_Act, vMsg);
    }

    //聽牌
    private void Button_Listen(object vObject)
    {
        if (!mBtn_Listen.isEnabled)
        {
            return;
        }
        UI.SetSelectButton(false);
        StartCoroutine(CheckCanSetMask());
        mCanThrowCard = true;
        mReadyLisen = true;
    }

    //取消
    private void Button_Cancel(object vObject)
    {
        UI.SetSelectButton(false);
        if (mCloseTimer)
        {
            if (mNowActSeat != mMineSeat)
            {
                mReciprocalTimer.SetActive(false);
            }
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)eActType.Cancel);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Mahjong_Act, vMsg);
    }

    //歸零設定可槓的選項
    private void SetCanBarSelect(byte[] vCanBarSelect)
    {
        int vbarCount = 0;
        for (int i = 0; i < vCanBarSelect.Length; i++)
        {
            if (vCanBarSelect[i] != Const_Mahjong.NoneNumber)
            {
                vbarCount++;
            }
        }
        mBarSelect.Background1.enabled = true;
        mBarSelect.Background2.enabled = true;
        switch (vbarCount)
        {
            case 2: //二個選項
                {
                    mBarSelect.Background1.width = 360;
                    mBarSelect.Background2.width = 360;
                    break;
                }
            case 3:
                {
                    mBarSelect.Background1.width = 520;
                    mBarSelect.Background2.width = 520;
                    break;
                }
            case 4:
                {
                    mBarSelect.Background1.width = 680;
                    mBarSelect.Background2.width = 680;
                    break;
                }
        }
        for (int i = 0; i < vbarCount; i++)
        {
            mBarSelect.Bar[i].SetActive(true);
            mBarSelect.Bar[i].transform.localPosition = Const_Mahjong.BarSelectPos[i];
            for (int j = 0; j < 4; j++)
            {
                mBarSelect.BarSelect[i][j].spriteName = Const_Mahjong.MahJongNameList[vCanBarSelect[i]];
                mBarSelect.BarSelect[i][j].enabled = true;
            }
        }
    }
    //重新計算吃牌的組合
    private void CalEatCombination(byte vCard)
    {
        int vEatCount = 0;  //幾組可吃
        byte vEatType = 0;
        bool[] vCanEatType = new bool[3];
        for (int i = 0; i < vCanEatType.Length; i++)
        {
            vCanEatType[i] = false;
        }
        // Only the first slot holding the lower tile is tried, and the partner tile is searched
        // from that slot onward; the last hand slot is not scanned.
        for (int i = 0; i < Const_Mahjong.MaxCard - 1; i++)
        {
            if (mPlayerAct[0].HandCardData.CardType[i] == vCard + 1)
            {
                for (int j = i; j < Const_Mahjong.MaxCard - 1; j++)
                {
                    if (mPlayerAct[0].HandCardData.CardType[j] == vCard + 2)
                    {
                        vEatCount++;
                        vCanEatType[0] = true;
                        break;
                    }
                }
                break;
            }
        }
        for (int i = 0; i < Const_Mahjong.MaxCard - 1; i++)
        {
            if (mPlayerAct[0].HandCardData.CardType[i] == vCard - 1)
            {
                for (int j = i; j < Const_Mahjong.MaxCard - 1; j++)
                {
                    if (mPlayerAct[0].HandCardData.CardType[j] == vCard + 1)
                    {
                        vEatCount++;
                        vCanEatType[1] = true;
                        break;
                    }
                }
                break;
            }
        }
        for (int i = 0; i < Const_Mahjong.MaxCard - 1; i++)
        {
            if (mPlayerAct[0].HandCardData.CardType[i] == vCard - 2)
            {
                for (int j = i; j < Const_Mahjong.MaxCard - 1; j++)
                {
                    if (mPlayerAct[0].HandCardData.CardType[j] == vCard - 1)
                    {
                        vEatCount++;
                        vCanEatType[2] = true;
                        break;
                    }
                }
                break;
            }
        }
        if (vEatCount > 1)
        {
            int vEatOrder = 0;
            SetSelectBackground(vEatCount);
            for (int k = 0; k < 3; k++)
            {
                if (vCanEatType[k])
                {
                    // vEatOrder is the display position, so two options always take the first two
                    // positions even when their types are 0 and 2.
                    SetEatList(k, vCard, vEatOrder);
                    vEatOrder++;
                }
            }
        }
        else
        {
            if (vEatCount == 1)
            {
                for (int k = 0; k < 3; k++)
                {
                    if (vCanEatType[k])
                    {
                        vEatType = (byte)k;
                        break;
                    }
                }
                ByteArrayBuffer vMsg = new ByteArrayBuffer();
                vMsg.WriteByte((byte)eActType.Eat);
                vMsg.WriteByte(vCard);
                vMsg.WriteByte((byte)(vEatType + 1));
                GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Mahjong_Act, vMsg);
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(vCard +Const_Common.GetDataString(60155), "[FFFF00]", 1f);
            }
        }
    }

    /// <summary>
    /// A flower is any tile ID from SpringFlower to PlumFlower, both ends included.
    /// </summary>
    private bool CheckIsFlorwer(byte vCard)
    {
        if (vCard >= (byte)eCardType.SpringFlower && vCard <= (byte)eCardType.PlumFlower)
        {
            return true;
        }
        return false;
    }

    public void Rcv_ShowFace(ByteArrayBuffer vMsg)
    {
        byte vSeat = vMsg.ReadByte();
        byte vIndex = vMsg.ReadByte();
        ShowFaceIcon(vIndex, vSeat);
    }

    /// <summary>
    /// Reads a seat, a count and that many flower tiles for each player, adding each tile to the
    /// container that holds the seat.
    /// </summary>
    private void Rcv_FlowerCard(ByteArrayBuffer vMsg)
    {
        byte vSeat = 0;
        byte vCount = 0;
        int vPoindex = 0;
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            vSeat = vMsg.ReadByte();
            vCount = vMsg.ReadByte();
            vPoindex = FindPlayerActID(vSeat);
            for (int j = 0; j < vCount; j++)
            {
                mPlayerAct[vPoindex].SetFlowerCard(vMsg.ReadByte());
            }
        }
    }

    //設定可吃的牌組
    private void SetEatList(int vType, byte vCard, int vIndex)
    {
        byte vCard0 = 0;
        byte vCard1 = 0;
        byte vCard2 = 0;
        if (vType == 0)
        {
            vCard0 = vCard;
            vCard1 = (byte)(vCard + 1);
            vCard2 = (byte)(vCard + 2);
        }
        else if (vType == 1)
        {
            vCard0 = (byte)(vCard - 1);
            vCard1 = vCard;
            vCard2 = (byte)(vCard + 1);
        }
        else
        {
            vCard0 = (byte)(vCard - 2);
            vCard1 = (byte)(vCard - 1);
            vCard2 = vCard;
        }
        mEatSelect.Eat[vType].SetActive(true);
        mEatSelect.Eat[vType].transform.localPosition = Const_Mahjong.EatSelectPos[vIndex];
        mEatSelect.EatSelect[vType][0].spriteName = Const_Mahjong.MahJongNameList[vCard0];
        mEatSelect.EatSelect[vType][1].spriteName = Const_Mahjong.MahJongNameList[vCard1];
        mEatSelect.EatSelect[vType][2].spriteName = Const_Mahjong.MahJongNameList[vCard2];
        mEatSelect.EatSelect[vType][0].enabled = true;
        mEatSelect.EatSelect[vType][1].enabled = true;
        mEatSelect.EatSelect[vType][2].enabled = true;
    }

    //尋找圖片的對應編號
    private byte NameFindIndex(string vName)
    {
        for (int i = 0; i < Const_Mahjong.MahJongNameList.Length; i++)
        {
            if (vName == Const_Mahjong.MahJongNameList[i])
            { 
                return (byte)i;
            }
        }
        return 0;
    }
    //關閉所有槓牌選取動作
    private void ResetBarSelect()
    {
        for (int i = 0; i < mBarSelect.BarSelect.Length; i++)
        {
            for (int j = 0; j < mBarSelect.BarSelect[i].Length; j++)
            {
                mBarSelect.BarSelect[i][j].spriteName = "";
                mBarSelect.BarSelect[i][j].enabled = false;
            }
            mBarSelect.Bar[i].SetActive(false);
        }
        mBarSelect.Background1.enabled = false;
        mBarSelect.Background2.enabled = false;
    }
    //關閉所有吃牌選取動作
    private void ResetEatSelect()
    {
        for (int i = 0; i < mEatSelect.EatSelect.Length; i++)
        {
            for (int j = 0; j < mEatSelect.EatSelect[i].Length; j++)
            {
                mEatSelect.EatSelect[i][j].spriteName = Const_Mahjong.MahJongNameList[(int)Const_Mahjong.NoneNumber];
                mEatSelect.EatSelect[i][j].enabled = false;
            }
            mEatSelect.Eat[i].SetActive(false);
        }
        mEatSelect.Background1.enabled = false;
        mEatSelect.Background2.enabled = false;
    }
    //設定自己的倒數指針
    private void SetRecoprocalForMine()
    {
        mTimer = Const_Mahjong.Timer;
        mReciprocalTimer.SetActive(true);
        mArrow.SetActive(true);
        mReciprocalTimer.transform.localPosition = Const_Mahjong.TimerPos[0];
        mArrow.transform.localPosition = Const_Mahjong.ArrowPos[0];
        mArrow.transform.localRotation = Quaternion.Euler(0, 0, 90);
    }
    //倒數指針
    private void SetRecoprocal()
    {
        mTimer = Const_Mahjong.Timer;
        mReciprocalTimer.SetActive(true);
        byte vPoindex = 0;
        if (mNowActSeat == mMineSeat)
        {
            vPoindex = 0;
        }
        else
        {
            vPoindex = FindPlayerID(mNowActSeat);
            vPoindex++;
        }
        mArrow.SetActive(true);
        mReciprocalTimer.transform.localPosition = Const_Mahjong.TimerPos[vPoindex];
        mArrow.transform.localPosition = Const_Mahjong.ArrowPos[vPoindex];
        // The arrow turns 90 degrees per position: panel ID 1 gives index 2 and a rotation of 270.
        mArrow.transform.localRotation = Quaternion.Euler(0, 0, (vPoindex * 90) + 90);
    }
    //選莊玩家 3秒後發牌
    private IEnumerator DoDice(byte[] vPoint, byte vDoorSeat)
    {
        mAud_Dice.Play();
        mDice[0].spriteName = "sb-" + vPoint[0].ToString();
        mDice[1].spriteName = "sb-" + vPoint[1].ToString();
        mDice[2].spriteName = "sb-" + vPoint[2].ToString();
        mDiceEffect.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        mDiceEffect.SetActive(false);
        SetDoorWind(vDoorSeat);
        ShowMark();
    }

    //展示玩家所有的手牌
    private void ShowAllCard(ByteArrayBuffer vMsg)
    {
        mStartGame = false;
        mDicePoint = 0;
        if (mPanel_FaceCoin.activeSelf)
        {
            mPanel_FaceCoin.SetActive(false);
        }
        byte vWinSeat = vMsg.ReadByte();
        if (vWinSeat == 0)
        {
            mAud_Tie.Play();
            eEffectKind = eMahjongEffectKind.NoWinNoLose;
            StartCoroutine(DoEffect((byte)eEffectKind, Const_Mahjong.EffectCenterPos));
        }

        byte vBankerSeat = vMsg.ReadByte();

        if (vBankerSeat != 0)
        {
            if (vWinSeat > 0)
            {
                if (vWinSeat != vBankerSeat)
                {
                    eEffectKind = eMahjongEffectKind.Lose;
                    StartCoroutine(DoEffect((byte)eEffectKind, GetEffectPos(vBankerSeat)));
                }
            }
        }
        mAud_Push.Play();
        byte[] vPlayerSeat = new byte[4];
        byte[] vHandCardNumErs = new byte[4];
        byte[][] vHandCards = new byte[4][];

        byte[] vPublicCardNum = new byte[4];
        byte[][] vPublicCard = new byte[4][];

        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            vPlayerSeat[i] = vMsg.ReadByte();
            vHandCardNumErs[i] = vMsg.ReadByte();
            vHandCards[i] = new byte[vHandCardNumErs[i]];

            for (int j = 0; j < vHandCardNumErs[i]; j++)
            {
                vHandCards[i][j] = vMsg.ReadByte();
            }

            vPublicCardNum[i] = vMsg.ReadByte();
            vPublicCard[i] = new byte[vPublicCardNum[i]];

            for (int j = 0; j < vPublicCardNum[i]; j++)
            {
                vPublicCard[i][j] = vMsg.ReadByte();
            }
        }
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            if (vPlayerSeat[i] != mMineSeat)
            {
                for (int j = 0; j < Const_Mahjong.PlayerCount; j++)
                {
                    if (mPlayerAct[j].SeatID == vPlayerSeat[i])
                    {
                        mPlayerAct[j].ShowAllCard(vHandCardNumErs[i], vHandCards[i], vPublicCardNum[i], vPublicCard[i]);
                    }
                }
            }
        }
    }

    //分數統計
    private IEnumerator BalanceCoin(ByteArrayBuffer vMsg)
    {
        while (true)
        {
            if (mEndSub)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            mPlayerAct[i].ResetSubMoney();
        }

        mSmallSub.Panel_SubTable.SetActive(false);
        mAud_Final.Play();
        byte[] vSeat = new byte[Const_Mahjong.PlayerCount];
        int[] vCoin = new int[Const_Mahjong.PlayerCount];
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            vSeat[i] = vMsg.ReadByte();
            vCoin[i] = vMsg.ReadInt();
        }
        byte vTempSeat = 0;
        int vTempCoin = 0;
        // A swap sort: each row is swapped with any later row that has more coin. Coins of -50,
        // 120, 0 and -70 end in the order 120, 0, -50, -70, with the seats moving along.
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            for (int j = i; j < Const_Mahjong.PlayerCount; j++)
            {
                if (vCoin[i] < vCoin[j])
                {
                    vTempCoin = vCoin[i];
                    vTempSeat = vSeat[i];
                    vCoin[i] = vCoin[j];
                    vSeat[i] = vSeat[j];
                    vCoin[j] = vTempCoin;
                    vSeat[j] = vTempSeat;
                }
            }
        }

        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            mTotalSub.Name[i].text = FindPlayerName(vSeat[i], i);
            mTotalSub.Money[i].text = FindPlayerMoney(vSeat[i]);

            // A row whose balance is below twice MaxCoin gets the low-balance label, unless
            // FindPlayerName already marked that player as gone.
            if ((Extension.ToInt(mTotalSub.Money[i].text) < UI.MaxCoin *2) && (mTotalSub.ExitStage[i].text == ""))
            {
                mTotalSub.ExitStage[i].text = Const_Common.GetDataString(51001);
            }

            mTotalSub.SubMoney[i].text = vCoin[i].ToString();
            if (vCoin[i] > 0)
            {
                mTotalSub.SetWin(i);
                // Only the top row of a positive result gets the win colour; other positive rows
                // use the tie colour.
                if (i == 0)
                {
                    mTotalSub.WinLoseColor[i].color = Const_Mahjong.WinColor;
                }
                else
                {
                    mTotalSub.WinLoseColor[i].color = Const_Mahjong.TieColor;
                }
                mTotalSub.SubMoney[i].text = "+" + mTotalSub.SubMoney[i].text;
            }
            else if (vCoin[i] == 0) //平手
            {
                mTotalSub.SetTie(i);
                mTotalSub.WinLoseColor[i].color = Const_Mahjong.TieColor;
            }
            else
            {
                mTotalSub.SetLose(i);
                mTotalSub.WinLoseColor[i].color = Const_Mahjong.LoseColor;
            }
        }

        mTotalSub.Panel_Sub.SetActive(true);
        for (int i = 0; i < 4; i++)
        {
            mTotalSub.Icon[i].LoadHeadPic(GetPlayerID(vSeat[i]), true);
        }
    }

    //小結算
    private IEnumerator Subtotal(ByteArrayBuffer vMsg)
    {
        mPanel_FaceCoin.SetActive(false);
        byte vWinerSeat = vMsg.ReadByte();
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            mListen[i].SetActive(false);
        }
        if (!mAud_CommonBack.isPlaying)
        {
            mAud_Ready.Stop();
            mAud_CommonBack.Play();
        }
        if (vWinerSeat > 0)
        {
            mAud_Score.Play();
            mTotalEffect[(int)eMahjongEffectKind.SkyHu].SetActive(false);
            mTotalEffect[(int)eMahjongEffectKind.PeopleHu].SetActive(false);
            int vWinCoin = vMsg.ReadInt();
            int vPlayerCoin = vMsg.ReadInt();
            byte vShowCount = vMsg.ReadByte();
            byte[] vWinIndex = new byte[vShowCount];
            byte[] vBonusCount = new byte[vShowCount];
            byte vSpecialBonus = 0;
            byte vTotal = 0;
            int vCount = 0;
            float vTimer = 10f;
            for (int i = 0; i < vShowCount; i++)
            {
                byte vIndex = vMsg.ReadByte();
                byte vBonus = vMsg.ReadByte();
                vWinIndex[i] = vIndex;
                vBonusCount[i] = vBonus;
                // Only the first item that maps to a special effect is kept, so at most one
                // special effect plays per round.
                if (vSpecialBonus == 0)
                {
                    vSpecialBonus = CheckSpecialBonus(vWinIndex[i]);
                }
                // vTotal is a byte, so a sum above 255 wraps.
                vTotal += vBonusCount[i];
                vCount++;
            }
            byte vLoseCount = vMsg.ReadByte();
            byte[] vLoseSeat = new byte[vLoseCount];
            int[] vLoseCoin = new int[vLoseCount];
            int[] vLosePlayerCoin = new int[vLoseCount];
            for (int i = 0; i < vLoseCount; i++)
            {
                vLoseSeat[i] = vMsg.ReadByte();
                vLoseCoin[i] = vMsg.ReadInt();
                vLosePlayerCoin[i] = vMsg.ReadInt();
            }
            // A special hand plays its effect and delays the table by 3 seconds, and the summary
            // countdown shrinks from 10 to 7 seconds so the total wait stays about the same.
            if (vSpecialBonus > 0)
            {
                SetSpecialEffect(vSpecialBonus);
                vTimer = 7f;
                yield return new WaitForSeconds(3f);
            }
            SetTotalMoney(vWinerSeat, vWinCoin, vPlayerCoin);
            for (int i = 0; i < vLoseCount; i++)
            {
                SetTotalMoney(vLoseSeat[i], vLoseCoin[i], vLosePlayerCoin[i]);
            }
            SetTotalWinCount(vTotal);
            SetTimerForSmallSub(vTimer);
            SetWinItem((byte)vCount, vWinIndex, vBonusCount);
        }
        ResetAuto();
        mEndSub = true;
    }

    //設定小結算的小項目
    private void SetWinItem(byte vTotalCount, byte[] vSubIndex, byte[] vBonusCount)
    {
        mSmallSub.Panel_SubTable.SetActive(true);
        mSmallSub.Panel_SubTableWindow.SetActive(true);
        for (int i = 0; i < vTotalCount; i++)
        {
            for (int j = 0; j < mSmallSub.WinItem.Length; j++)
            {
                if (!mSmallSub.WinItem[j].activeSelf)
                {
                    mSmallSub.WinItem[j].SetActive(true);
                    mSmallSub.WinCount[j].text = vBonusCount[i].ToString() + Const_Common.GetDataString(51002);
                    mSmallSub.WinName[j].text = FindWinName(vSubIndex[i]);
                    break;
                }
            }
        }
        if (vTotalCount > 6)
        {
            mScrollBar.SetActive(true);
        }
        mSmallSub.ScrollView.ResetPosition();
    }

    //設定勝負金幣
    private void SetTotalMoney(byte vSeat, int vTotalCoin, int vPlayerCoin)
    {
        int vIndex = 0;
        int vCoin = 0;
        if (vSeat == mMineSeat)
        {
            vCoin = Extension.ToInt(mTotalMoney[0].text) ;
            vCoin += vTotalCoin;
            mTotalMoney[0].text = vCoin.ToString();

            MineMoney = vPlayerCoin;
            mPlayerAct[0].SubMoney = vTotalCoin;
        }
        else
        {
            vIndex = FindPlayerID(vSeat);
            vCoin = Extension.ToInt(mTotalMoney[vIndex + 1].text);
            vCoin += vTotalCoin;
            mTotalMoney[vIndex + 1].text = vCoin.ToString();
            mPlayerInfo[vIndex].Money = vPlayerCoin;

            vIndex = FindPlayerActID(vSeat);
            mPlayerAct[vIndex].SubMoney = vTotalCoin;
        }
    }

    //設定番數
    private void SetTotalWinCount(int vTotal)
    {
        int vOnes = vTotal % 10;
        int vTens = vTotal / 10;

        if (vTens == 0)
        {
            mSmallSub.Score1.enabled = false;
        }
        else
        {
            mSmallSub.Score1.spriteName = vTens.ToString();
            mSmallSub.Score1.enabled = true;
        }

        mSmallSub.Score0.spriteName = vOnes.ToString();
    }

    /// <summary>
    /// Returns the scoring item's localized name, or an empty string when no row has that ID. When
    /// IDs repeat, the last match wins.
    /// </summary>
    private string FindWinName(byte vSubIndex)
    {
        string mWindName = string.Empty;
        for (int i = 0; i < mMahjongData.Length; i++)
        {
            if (mMahjongData[i].ID == vSubIndex)
            {
                mWindName = Const_Common.GetDataGameString(mMahjongData[i].NAME);
            }
        }
        return mWindName;
    }


    //按下檢視詳細訊息
    private void Button_Look(object vObject)
    {
        if (mSmallSub.Panel_SubTableWindow.activeSelf)
        {
            mSmallSub.Panel_SubTableWindow.SetActive(false);
        }
        else
        {
            mSmallSub.Panel_SubTableWindow.SetActive(true);
        }
    }

    //發送已經丟了的牌
    public void SendThrowCard(byte vCard)
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)eActType.Throw);
        vMsg.WriteByte(vCard);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Mahjong_Act, vMsg);
    }

    //尋找玩家SEATID
    private byte FindPlayerID(byte vPlayerSeat)
    {
        byte vPlayerId = 0;

        for (int i = 0; i < 3; i++)
        {
            if (mPlayerInfo[i].SeatID == vPlayerSeat)
            {
                vPlayerId = (byte)mPlayerInfo[i].ID;
                break;
            }
        }

        return vPlayerId;
    }

    /// <summary>
    /// One second after a re-deal, plays the sort sound and sorts the local hand.
    /// </summary>
    private IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1f);
        mAud_SortCard.Play();
        mPlayerAct[0].SortNoneData(false, true);
    }

    /// <summary>
    /// Adds a flower tile to the seat's container with its effect and sound. It does nothing for a
    /// non-flower tile or when the remaining-tile label reads 0.
    /// </summary>
    private void ChangeFlower(byte vCard, byte vSeat)
    {
        if (CheckIsFlorwer(vCard))
        {
            if (Extension.ToInt(mLastCard.text) == 0)
            {
                return;
            }
            mAud_ChangeFlower.Play();
            eEffectKind = eMahjongEffectKind.ChangeFlower;
            StartCoroutine(DoEffect((byte)eEffectKind, Const_Mahjong.EffectCenterPos));
            for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
            {
                if (vSeat == mPlayerAct[i].SeatID)
                {
                    mPlayerAct[i].SetFlowerCard(vCard);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Moves the effect object to vPos, shows it for EffectTimer seconds, then hides it. After a
    /// Listen effect it shows the listen marker of the given seat, and finally it resets
    /// eEffectKind to None.
    /// </summary>
    private IEnumerator DoEffect(byte vKind, Vector3 vPos, byte vSeat = 0)
    {
        mTotalEffect[vKind].transform.localPosition = vPos;
        mTotalEffect[vKind].SetActive(true);
        yield return new WaitForSeconds(Const_Mahjong.EffectTimer);
        if (vKind != (int)eMahjongEffectKind.SkyHu || vKind != (int)eMahjongEffectKind.PeopleHu)
        {
            mTotalEffect[vKind].SetActive(false);
        }
        if (vKind == (int)eMahjongEffectKind.Listen)
        {
            if (vSeat != 0)
            {
                if (vSeat == mMineSeat)
                {
                    mListen[0].SetActive(true);
                }
                else
                {
                    byte vListenSeat = FindPlayerID(vSeat);
                    mListen[vListenSeat + 1].SetActive(true);
                }
            }
        }
        eEffectKind = eMahjongEffectKind.None;
    }

    /// <summary>
    /// Effect position for a seat: entry 0 for the local seat, otherwise the panel ID plus one.
    /// </summary>
    private Vector3 GetEffectPos(byte vSeat)
    {
        Vector3 vPos = Vector3.zero;
        if (vSeat == mMineSeat)
        {
            vPos = Const_Mahjong.EffectPos[0];
        }
        else
        {
            byte vPosition = FindPlayerID(vSeat);
            vPos = Const_Mahjong.EffectPos[vPosition + 1];
        }
        return vPos;
    }

    /// <summary>
    /// Adds a flower tile to the container holding vSeat, without the checks and effect that
    /// ChangeFlower adds.
    /// </summary>
    private void SetFlower(byte vSeat, byte vCard)
    {
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            if (vSeat == mPlayerAct[i].SeatID)
            {
                mPlayerAct[i].SetFlowerCard(vCard);
                return;
            }
        }
    }

    //送聽牌
    public void SendListen(byte vCard)
    {
        mReadyLisen = false;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)eActType.Listen);
        vMsg.WriteByte(vCard);
        vMsg.WriteByte(0);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Mahjong_Act, vMsg);
    }

    /// <summary>
    /// Consumes the one-shot discard flag: it makes the local seat the actor and starts its
    /// countdown, and allows discarding unless the player is listening.
    /// </summary>
    private void StartDropCard()
    {
        if (!mRcv_Drop)
        {
            return;
        }
        mRcv_Drop = false;
        ActSeat = mMineSeat;
        SetRecoprocal();
        if (!mPlayerAct[0].Listen)
        {
            mCanThrowCard = true;
        }
    }

    /// <summary>
    /// Returns the account ID used to load a seat's avatar. It is 0 when the seat's player has left
    /// (empty name) or no panel holds the seat.
    /// </summary>
    private int GetPlayerID(byte vSeat)
    {
        int vReturnID = 0;
        if (vSeat == mMineSeat)
        {
            vReturnID = GameInfo.RoleMgr.PlayerID;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                if (mPlayerInfo[i].SeatID == vSeat)
                {
                    if (mPlayerInfo[i].Name == "")
                    {
                        vReturnID = 0;
                        break;
                    }
                    else
                    {
                        vReturnID = mPlayerInfo[i].PlayerID;
                        break;
                    }
                }
            }
        }
        return vReturnID;
    }

    /// <summary>
    /// Returns the seat's display name. For a player who has left it returns the saved TempName and
    /// marks that row with the exit label.
    /// </summary>
    private string FindPlayerName(byte vSeat, int vIndex)
    {
        string vReturnName = string.Empty;
        if (vSeat == mMineSeat)
        {
            vReturnName = GameInfo.RoleMgr.NickName;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                if (mPlayerInfo[i].SeatID == vSeat)
                {
                    if (mPlayerInfo[i].Name == "")
                    {
                        vReturnName = mPlayerInfo[i].TempName;
                        mTotalSub.ExitStage[vIndex].text = Const_Common.GetDataString(60062);
                        break;
                    }
                    else
                    {
                        vReturnName = mPlayerInfo[i].Name;
                        break;
                    }
                }
            }
        }
        return vReturnName;
    }

    /// <summary>
    /// The local balance comes from MineMoney; any other seat's comes from its panel.
    /// </summary>
    private string FindPlayerMoney(byte vSeat)
    {
        string vReturnCoin = string.Empty;
        if (vSeat == mMineSeat)
        {
            vReturnCoin = MineMoney.ToString();
        }
        else
        {
            byte vIndex = FindPlayerID(vSeat);
            vReturnCoin = mPlayerInfo[vIndex].Money.ToString();
        }
        return vReturnCoin;
    }

    /// <summary>
    /// Waits 2 seconds and does nothing else.
    /// </summary>
    private IEnumerator DelaySubTime()
    {
        yield return new WaitForSeconds(2f);
    }

    /// <summary>
    /// Shows the remaining-tile count. Above 12 it is drawn plainly; at 12 or fewer it turns red
    /// and shrinks from 1.5 times its size back to normal over 0.2 seconds. For example, 13 stays
    /// plain and 12 pulses.
    /// </summary>
    private void SetLastCard(byte vLastCard)
    {
        mLastCard.text = vLastCard.ToString();
        if (vLastCard > 12)
        {            
            mLastCard.color = new Color(255f, 255f, 255f);
        }
        else
        {
            mLastCard.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1);
            mLastCard.color = new Color(255f, 0, 0);
            TweenScale.Begin(mLastCard.gameObject, 0.2f, Vector3.one);
        }
    }

    /// <summary>
    /// Counts the copies of vCard across the whole local hand: four copies give 2, three copies or
    /// one copy give 1, and any other count gives 0.
    /// </summary>
    private byte CheckBarKind(byte vCard)
    {
        byte vBarNum = 0;
        int vSameCard = 0;
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if (mPlayerAct[0].HandCardData.CardType[i] == vCard)
            {
                vSameCard++;
            }
        }
        if (vSameCard == 4)
        {
            vBarNum = 2;
            return vBarNum;
        }
        else if (vSameCard == 3 || vSameCard == 1)
        {
            vBarNum = 1;
            return vBarNum;
        }
        else
        {
            return vBarNum;
        }
    }

    //收到玩家訊息
    public void Rcv_UpdatePlayerData(ByteArrayBuffer vMsg)
    {
        byte vType = vMsg.ReadByte();
        byte vSeat = vMsg.ReadByte();
        int vID = vMsg.ReadInt();
        byte vLength = vMsg.ReadByte();
        string vName = vMsg.ReadString(vLength);

        if (vType == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                if (mPlayerInfo[i].SeatID == 0)
                {
                    mPlayerInfo[i].Name = "???????";
                    mPlayerInfo[i].SeatID = vSeat;
                    mPlayerInfo[i].SetPaperBags(true);
                    break;
                }
            }
            mPlayerCount++;
        }
        else if (vType == 2)
        {
            for (int i = 0; i < 3; i++)
            {
                if (mPlayerInfo[i].SeatID == vSeat)
                {
                    mPlayerInfo[i].PlayerID = 0;
                    mPlayerInfo[i].SeatID = 0;
                    mPlayerInfo[i].TempName = mPlayerInfo[i].Name;
                    mPlayerInfo[i].Name = "";
                    mPlayerInfo[i].Money = 0;
                    mPlayerInfo[i].TotalMoney = 0;
                    mPlayerInfo[i].SetPaperBags(false);
                    if (mDoStart)
                    {
                        mPlayerInfo[i].PlayerExit();
                        mPlayerInfo[i].Symbol.Reset();
                    }
                }
            }
            mPlayerCount--;
        }
    }

    //尋找玩家的Container ID
    private int FindPlayerActID(byte vSeat)
    {
        int vID = 0;
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            if (mPlayerAct[i].SeatID == vSeat)
            {
                vID = i;
            }
        }
        return vID;
    }

    //設定吃牌的選取背景
    private void SetSelectBackground(int vCount)
    {
        if (vCount == 2)
        {
            mEatSelect.Background1.width = 440;
            mEatSelect.Background2.width = 440;
        }
        else
        {
            mEatSelect.Background1.width = 600;
            mEatSelect.Background2.width = 600;
        }
        mEatSelect.Background1.enabled = true;
        mEatSelect.Background2.enabled = true;
    }

    private void CheckSpecialEffect(byte[] vID)
    {
        int vLength = vID.Length;
    }

    /// <summary>
    /// Returns the item ID itself when it is one of the special hands listed below, and
    /// eScoring.None otherwise.
    /// </summary>
    private byte CheckSpecialBonus(byte vID)
    {
        if (vID == (int)eScoring.SkyHu)
        {
            return (int)eScoring.SkyHu;
        }
        else if (vID == (int)eScoring.GroundHu)
        {
            return (int)eScoring.GroundHu;
        }
        else if (vID == (int)eScoring.PeopleHu)
        {
            return (int)eScoring.PeopleHu;
        }
        else if (vID == (int)eScoring.BigFour)
        {
            return (int)eScoring.BigFour;
        }
        else if (vID == (int)eScoring.SmallFour)
        {
            return (int)eScoring.SmallFour;
        }
        else if (vID == (int)eScoring.BigThree)
        {
            return (int)eScoring.BigThree;
        }
        else if (vID == (int)eScoring.SmallThree)
        {
            return (int)eScoring.SmallThree;
        }
        else if (vID == (int)eScoring.CharOneColor)
        {
            return (int)eScoring.CharOneColor;
        }
        else if (vID == (int)eScoring.OneColor)
        {
            return (int)eScoring.OneColor;
        }
        else if (vID == (int)eScoring.OtherOneColor)
        {
            return (int)eScoring.OtherOneColor;
        }
        else if (vID == (int)eScoring.BumpBump)
        {
            return (int)eScoring.BumpBump;
        }
        else if (vID == (int)eScoring.NightGod)
        {
            return (int)eScoring.NightGod;
        }
        else if (vID == (int)eScoring.Miji)
        {
            return (int)eScoring.Miji;
        }
        else
        {
            return (int)eScoring.None;
        }
    }

    /// <summary>
    /// Maps a special-hand ID to its effect kind, then plays the bonus sound and the effect below
    /// the table centre. An ID that is not listed leaves eEffectKind at its current value.
    /// </summary>
    private void SetSpecialEffect(byte vID)
    {
        switch (vID)
        {
            case (byte)eScoring.SkyHu:
                eEffectKind = eMahjongEffectKind.SkyHu;
                break;
            case (byte)eScoring.GroundHu:
                eEffectKind = eMahjongEffectKind.GroundHu;
                break;
            case (byte)eScoring.PeopleHu:
                eEffectKind = eMahjongEffectKind.PeopleHu;
                break;
            case (byte)eScoring.BigFour:
                eEffectKind = eMahjongEffectKind.BigFour;
                break;
            case (byte)eScoring.SmallFour:
                eEffectKind = eMahjongEffectKind.SmallFour;
                break;
            case (byte)eScoring.BigThree:
                eEffectKind = eMahjongEffectKind.BigThree;
                break;
            case (byte)eScoring.SmallThree:
                eEffectKind = eMahjongEffectKind.SmallThree;
                break;
            case (byte)eScoring.CharOneColor:
                eEffectKind = eMahjongEffectKind.CharOneColor;
                break;
            case (byte)eScoring.OneColor:
                eEffectKind = eMahjongEffectKind.OneColor;
                break;
            case (byte)eScoring.OtherOneColor:
                eEffectKind = eMahjongEffectKind.OtherOneColor;
                break;
            case (byte)eScoring.BumpBump:
                eEffectKind = eMahjongEffectKind.BumpBump;
                break;
            case (byte)eScoring.NightGod:
                eEffectKind = eMahjongEffectKind.NightGod;
                break;
            case (byte)eScoring.Miji:
                eEffectKind = eMahjongEffectKind.Miji;
                break;
        }
        mAud_BonusCard.Play();
        StartCoroutine(DoEffect((byte)eEffectKind, new Vector3(0, -85, -100)));
    }

    /// <summary>
    /// Shows the face on the container holding vSeat; if no container holds the seat, nothing is
    /// shown.
    /// </summary>
    private void ShowFaceIcon(int vIndex, byte vSeat)
    {
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            if (mPlayerAct[i].SeatID == vSeat)
            {
                mPlayerAct[i].ShowFaceIcon(vIndex);
                return;
            }
        }
    }

    /// <summary>
    /// Moves the active-turn frame to the new actor's panel. The local seat has no panel, so it is
    /// skipped on both sides.
    /// </summary>
    private void SetNowActSeat(byte vSeat)
    {
        if (mNowActSeat != mMineSeat)
        {
            int vPosindex = FindPlayerID(mNowActSeat);
            mPlayerInfo[vPosindex].SetNowFrame(false);
        }
        mNowActSeat = vSeat;
        if (mNowActSeat != mMineSeat)
        {
            int vPosindex = FindPlayerID(mNowActSeat);
            mPlayerInfo[vPosindex].SetNowFrame(true);
        }
    }

    /// <summary>
    /// The first call creates the mark record and starts the round counter at 1. Later calls with a
    /// different seat add one round and switch off the previous banker's mark, count and panel
    /// flag; the same seat only refreshes the record.
    /// </summary>
    private void SetTableMark(byte vMarkSeat)
    {
        if (mMarkData == null)   //只有第一次初始設定值的時候會發生
        {
            mMarkData = new rMahjongMarkData();
            mMarkData.MarkSeat = vMarkSeat;
            mBeforceMark = mMarkData.MarkSeat;
            mWinePlay = 1;
        }
        else
        {
            if (mMarkData.MarkSeat != vMarkSeat)
            {
                mWinePlay++;
                int vID = FindPlayerActID(mBeforceMark);
                mPlayerAct[vID].TableMark.Mark.enabled = false;
                mPlayerAct[vID].TableMark.MarkCount.enabled = false;
                vID = FindPlayerID(mBeforceMark);
                mPlayerInfo[vID].SetMark(false);
                mBeforceMark = mMarkData.MarkSeat;
            }
            mMarkData.MarkSeat = vMarkSeat;
        }
    }


    ///顯示莊家
    private void ShowMark()
    {
        int vID = FindPlayerActID(mMarkData.MarkSeat);
        mPlayerAct[vID].TableMark.Mark.enabled = true;
        mBeforceMark = mMarkData.MarkSeat;
    }

    //設定莊家標記
    private void SetMark()
    {
        int vID = FindPlayerActID(mMarkData.MarkSeat);
        mPlayerAct[vID].TableMark.Mark.enabled = true;
    }


    /// <summary>
    /// Shows the banker's streak count when it is nonzero and hides it otherwise, then redraws the
    /// banker mark.
    /// </summary>
    private void CountMark()
    {
        int vID = FindPlayerActID(mMarkData.MarkSeat);
        if (mMarkData.ContinuousCount != 0)
        {
            mPlayerAct[vID].TableMark.ChangeMarkCount(mMarkData.ContinuousCount);
            mPlayerAct[vID].TableMark.MarkCount.enabled = true;
        }
        else
        {
            mPlayerAct[vID].TableMark.MarkCount.enabled = false;
        }
        SetMark();
    }

    /// <summary>
    /// Sends the same empty quit request as Button_Exit.
    /// </summary>
    public void TestUseExit()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_Quit, vMsg);
    }

    //局數轉換
    private IEnumerator SetWine()
    {
        if (mWinePlay == 1)
        {
            mAud_East.Play();
        }
        else if (mWinePlay == 2)
        {
            mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/Word2").GetComponent<UISprite>().spriteName = "South_Word";
            mAud_South.Play();
        }
        else if (mWinePlay == 3)
        {
            mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/Word2").GetComponent<UISprite>().spriteName = "West_Word";
            mAud_West.Play();
        }
        else if (mWinePlay == 4)
        {
            mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/Word2").GetComponent<UISprite>().spriteName = "North_Word";
            mAud_North.Play();
        }
        yield return new WaitForSeconds(1.5f);
        CountMark();
        if (mMarkData.ContinuousCount > 0)
        {
            mAud_BonusConut.Play();
        }
    }

    /// <summary>
    /// Returns false only for item 1 when the local player is neither the winner nor the banker;
    /// every other combination returns true.
    /// </summary>
    private bool CheckShowItem(byte vWinSeat, byte vWinIndex)
    {
        if (vWinIndex != 1)
        {
            return true;
        }
        if (vWinSeat != mMineSeat && mMineSeat != mMarkData.MarkSeat)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// When the hand is sorting it waits one end of frame before masking the hand for choosing a
    /// listen discard (mode 1).
    /// </summary>
    private IEnumerator CheckCanSetMask()
    {
        if (mPlayerAct[0].SortCard)
        {
            yield return new WaitForEndOfFrame();
        }
        mPlayerAct[0].SetHandCardMask(1);
    }

    ///設定門風
    private void SetDoorWind(byte vDoorSeat)
    {
        int vSeatIndex = FindPlayerActID(vDoorSeat);
        switch (vSeatIndex)
        {
            case 0:
                {
                    mSp_DoorWind.spriteName = "East";
                    break;
                }
            case 1:
                {
                    mSp_DoorWind.spriteName = "North";
                    break;
                }
            case 2:
                {
                    mSp_DoorWind.spriteName = "West";
                    break;
                }
            case 3:
                {
                    mSp_DoorWind.spriteName = "South";
                    break;
                }
        }
    }

    /// <summary>
    /// The tick plays only when the indicator is at the local position and the digit just changed.
    /// When the digit equals the starting Const_Mahjong.Timer value, the tick plays only during the
    /// small settlement.
    /// </summary>
    private bool CheckNeedPlayAud(string vName)
    {
        if (mReciprocalTimer.transform.localPosition != Const_Mahjong.TimerPos[0])
        {
            return false;
        }
        if (vName == mTimerNumber.spriteName)
        {
            return false;
        }
        if ((int)mTimer == (int)Const_Mahjong.Timer)
        {
            if (eStage != eMahjongStage.SmallSubtotal)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// During play, a ping above CheckLagPing for 5 seconds in a row shows one lag bubble. Ping
    /// back under the limit re-arms both the flag and the timer.
    /// </summary>
    private void CheckNetStage()
    {
        if (!mStartGame)
        {
            return;
        }
        if (GameInfo.NetMgr.LastPingTick > Const_Mahjong.CheckLagPing)
        {
            if (!mNetStage)
            {
                mNetStageTimer -= Time.deltaTime;
                if (mNetStageTimer < 0)
                {
                    mNetStage = true;
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(51003), "[FFFF00]", 2f);
                }
            }
        }
        else
        {
            mNetStage = false;
            mNetStageTimer = 5f;
        }
    }

    /// <summary>
    /// Reuses the countdown indicator for the summary screen: it moves to a fixed spot without the
    /// arrow and counts from vTimer.
    /// </summary>
    private void SetTimerForSmallSub(float vTimer)
    {
        mReciprocalTimer.SetActive(true);
        mReciprocalTimer.transform.localPosition = new Vector3(265, -140, 0);
        mArrow.SetActive(false);
        mTimer = vTimer;
    }

    //收到氣泡訊息
    private void ShowBubbleMsg(byte vMsg)
    {
        //加槓
        if ((vMsg & 1) == 1)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60156), "[FFFF00]", 1f);
        }

        //殺報
        if ((vMsg & 2) == 2)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60157), "[FFFF00]", 1f);
        }

        //明報
        if ((vMsg & 4) == 4)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60158), "[FFFF00]", 1f);
        }

        //暗報
        if ((vMsg & 8) == 8)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60159), "[FFFF00]", 1f);
        }
    }

    //設定GameType
    private void SetButton()
    {
        if (UI.GameType == 0)
        {
            UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/Button_Again").SetActive(false);
            UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/Button_Exit").SetActive(false);
            UI.OnUIClick("Panel_Mahjong/InfoContainer/SubTable/Button_Again", Button_Again, null);
            UI.OnUIClick("Panel_Mahjong/InfoContainer/SubTable/Button_Exit", Button_Exit, null);
        }
        else
        {
            UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Button_Again").SetActive(false);
            UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Button_Exit").SetActive(false);
            UI.OnUIClick("Panel_Mahjong/InfoContainer/TotalSub/Button_Again", Button_Again, null);
            UI.OnUIClick("Panel_Mahjong/InfoContainer/TotalSub/Button_Exit", Button_Exit, null);
        }
    }

    /// <summary>
    /// Starts another game at the same UI: it requests the coin balance using the table ID still
    /// held, resets the table, then reads the new table ID, local seat and seated players and
    /// passes them on as join data.
    /// </summary>
    public void Rcv_Again(ByteArrayBuffer vMsg)
    {
        DoChangeCoin();
        DoAgain();
        int vID = vMsg.ReadInt();
        byte vSeat = vMsg.ReadByte();
        byte vCount = vMsg.ReadByte();
        byte[] vSeats = new byte[vCount];
        int[] vPlayerID = new int[vCount];
        byte[] vNameLength = new byte[vCount];
        string[] vName = new string[vCount];
        for (int i = 0; i < vCount; i++)
        {
            vSeats[i] = vMsg.ReadByte();
            vPlayerID[i] = vMsg.ReadInt();
            vNameLength[i] = vMsg.ReadByte();
            vName[i] = vMsg.ReadString(vNameLength[i]);
        }
        rUI_MahjongData vAgain = new rUI_MahjongData(vID, vSeat, vCount, vSeats, vName, 0, 0, "", vPlayerID, 0);
        DoInto(vAgain);
    }

    /// <summary>
    /// Returns the table to its pre-game state and drops the mark record, so the next ThrowTop
    /// rebuilds it and the round counter restarts.
    /// </summary>
    private void DoAgain()
    {
        mWinePlay = 0;
        mPlayerCount = 0;
        mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/Word2").GetComponent<UISprite>().spriteName = "East_Word";
        mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo").SetActive(true);
        mGameUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/TableID").GetComponent<UILabel>().text = "????";
        mLastCard.text = "0";
        mMarkData = null;
        mDoStart = false;
        mReciprocalTimer.SetActive(false);
        StageKind_Sprite.gameObject.SetActive(true);
        for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
        {
            mPlayerAct[i].DoNewGame();
            mListen[i].SetActive(false);
            mPlayerAct[i].ResetSubMoney();
            mPlayerAct[i].TableMark.ResetItem();
        }
        for (int i = 0; i < 3; i++)
        {
            mPlayerInfo[i].SetNowFrame(false);
            mPlayerInfo[i].Reset();
        }
        MineMoney = 0;
        mTotalMoney[0].text = "0";
        mScrollBar.SetActive(false);
        mSmallSub.Reset();
        mSmallSub.Panel_SubTable.SetActive(false);
        mSmallSub.Panel_SubTableWindow.SetActive(false);
        mTotalSub.Reset();
    }

    /// <summary>
    /// Sends a request with status 0, but only while auto-play is on.
    /// </summary>
    private void ResetAuto()
    {
        if (!mAuto)
        {
            return;
        }
        byte vStatus = 0;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(vStatus);
        GameInfo.NetMgr.SendMessage((byte)eMgID.Sm, (byte)eSmID.CG_SetAuto, vMsg);
    }

    /// <summary>
    /// Stores the balance and writes it to the local coin label.
    /// </summary>
    private void SetMineMoney(int vMoney)
    {
        mMineMoney = vMoney;
        mMineCoin.text = vMoney.ToString();
    }

    /// <summary>
    /// Broadcasts a call for players to public chat. It is refused while the 5-second cooldown runs
    /// or when four players are already seated. The text includes the server name, the coin limits,
    /// the seated count and the free seats: 3 seated gives "3" and "1".
    /// </summary>
    private void Button_CallMan(object vObject)
    {
        if (mCallManTimer > 0f)
        {
            return;
        }
        if (mPlayerCount >= 4)
        {
            return;
        }
        mCallManTimer = 5f;
        string vContent = string.Empty;
        vContent = string.Format(Const_Common.GetDataString(51006), GetIPName(), UI.MaxCoin, UI.MinCoin, mPlayerCount.ToString(), (4 - mPlayerCount).ToString());
        GameInfo.ChatMgr.Send_PublicMsg(vContent);
        SetCallManColor(1);
    }

    /// <summary>
    /// Kind 1 greys the call button and kind 2 restores white; other values change nothing.
    /// </summary>
    private void SetCallManColor(byte vKind)
    {
        if (vKind == 1)
        {
            mGameUI.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan/background").GetComponent<UISprite>().color = Color.gray;
        }
        if (vKind == 2)
        {
            mGameUI.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan/background").GetComponent<UISprite>().color = Color.white;
        }
    }


    /// <summary>
    /// Returns the configured name of the server whose IP equals the current connection, or an
    /// empty string when none matches or the list was never loaded.
    /// </summary>
    private string GetIPName()
    {
        if (mServerIP != null)
        {
            string vIP = GameInfo.NetMgr.IP;
            for (int i = 0; i < mServerIP.Count; i++)
            {
                if (vIP == mServerIP[i].ServerIP)
                {
                    return mServerIP[i].Name;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Copies the server table into a list of name, server IP and web IP records, which GetIPName
    /// searches.
    /// </summary>
    private void LoadServerIP()
    {
        mServerIP = new List<rServerIPList>();
        for (int i = 0; i < GameInfo.DataMgr.Data_ServerIP.Count; i++)
        {
            rServerIP data = GameInfo.DataMgr.Data_ServerIP.GetDataByIndex(i);
            rServerIPList mdata = new rServerIPList();
            mdata.Name = data.ServerName;
            mdata.ServerIP = data.ServerIP;
            mdata.WebIP = data.WebIP;
            mServerIP.Add(mdata);
        }
    }

    /// <summary>
    /// Shows a bubble, waits 3 seconds, then passes Rcv_Quit a message holding one zero byte.
    /// </summary>
    public IEnumerator ActivityEnd()
    {
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(51156), "[FFFF00]", 1f);
        yield return new WaitForSeconds(3f);
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(0);
        Rcv_Quit(vMsg);
    }
}
