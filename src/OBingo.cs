/*
 * Runs the client side of one bingo table. Awake finds the UI and starts the Init coroutine. Init
 * wires up the panels, audio and auto-buy, loads the audio clips and the card and bonus tables
 * from bundles, and only then sets IsInitFinish so Update starts running countdowns, delayed
 * actions, page-tween checks and the disconnect watch. Server replies come in through the public
 * Rcv_ methods. Each one reads a ByteArrayBuffer in a fixed field order and moves mStage between
 * BuyCard, StartUp and Bingo; requests go out through SendMessage with 30 as the first byte.
 * Bought cards live in mCard and are mirrored on two main-page cards and ten preview cards. Every
 * drawn ball is stored in mList and marked on the cards by CheckNumber.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;
using UnityEngine.Networking;

public class OBingo : MonoBehaviour
{
    #region =====檔案定義=====
    /// <summary>
    /// UI root set in Awake. Every FindChild path below resolves under it, and GetUI casts it to
    /// TUI_Bingo on each access of UI.
    /// </summary>
    protected TUI_Base mUI;
    /// <summary>
    /// Gates Update. It turns true only at the end of Init, after audio, card data and records have
    /// loaded.
    /// </summary>
    private bool mIsInitFinish = false;
    /// <summary>
    /// Set once the buy panel has slid away and the main page is in place. MoveToStart returns
    /// early while it is set, so the slide plays once per round; InitGame clears it.
    /// </summary>
    private bool mIsBuyFinish = false;
    /// <summary>
    /// PreViewChange refuses page switches until this is set by Rcv_BuyCard or InitStartUp.
    /// </summary>
    private bool mIsShowTable = false;
    /// <summary>
    /// Armed by SetCountDown and cleared by DoTimeReciprocalEffect when the count runs out.
    /// Update_CountDown does nothing while it is false.
    /// </summary>
    private bool mIsCountDown = false;
    /// <summary>
    /// Saved prize history. It is filled by LoadPrizeRecord, appended by DoRecord and kept at no
    /// more than 1000 entries.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    //桌號
    private int mTableID;
    //單張筆數
    private int mSingleCardMoney;
    //JP中銀為1
    private byte mIsGetJp = 0;
    //JP 獎金
    private int mJpMoney;
    //賓果者ID
    private int mBingoPlayerID = 0;
    //結算倒數秒
    private int mFinalCountDown = 0;
    //倒數秒數
    private float mCtDownDelay = 30;
    //球開出
    private List<rBingoBall> mList = null;
    //bingo 號碼資料
    private Data_Bingo mData_Bingo = null;
    //奖池资料
    private Data_BingoBonusRate mData_Bonus = null;
    //賓果卡
    private rBingoCard[] mCard;
    //購買張數
    private byte mBuyCount = 0;
    //盤面選中
    private byte mSelectIndex = 0;
    //盤面顯示號碼
    private byte mPreViewIdx = 0;
    //倒數目的地
    private Vector3 mCtDown_Pos = Vector3.zero;
    /// <summary>
    /// Home positions of the buy countdown, the ten-card preview and the wait animation. They are
    /// captured while the UI is built so later code can move the objects back after parking them at
    /// y=2000.
    /// </summary>
    private Vector3 mBuyCtDown_Pos = Vector3.zero;
    private Vector3 mPreviewAll_Pos = Vector3.zero;
    private Vector3 mWait_Pos = Vector3.zero;
    //遊戲流程
    private Const_Bingo.Stage mStage;
    //檢查移動狀態
    public bool mIsMovePage = false;
    //按鈕狀態
    private int mBtnIndex = 0;
    //按鈕顏色
    private string[][] mBtnName = new string [2][]
    {
        new string[]{ "UI_B_B1", "UI_B_B3", "UI_B_B5", "UI_B_B7", "UI_B_B9" ,"UI_B_B11"},
        new string[]{"UI_B_B2", "UI_B_B4", "UI_B_B6", "UI_B_B8", "UI_B_B10","UI_B_B12"}
    };
    //移動目的
    private Vector3 mTween_Go = Vector3.zero;
    //一般倒數
    private GameObject mTmpCtDown_Obj;
    /// <summary>
    /// The object and digit display of the countdown currently running. SetCountDown sets them and
    /// DoTimeReciprocalEffect scales and hides them.
    /// </summary>
    private GameObject mTmpNum_Obj;
    private OUINum mTmpNum;
    //畫面物件
    private GameObject mGame_Obj;
    /// <summary>
    /// Panel roots. Each is hidden by moving it to y=2000 and shown by moving it to zero or to its
    /// saved position.
    /// </summary>
    private GameObject mBuy_Obj;
    private GameObject mBingo_Obj;
    private GameObject mPreview_Obj;
    private GameObject mBingoJP_Obj;
    private GameObject mLose_Obj;
    private OUINum mNum_JPPrize;
    private OUINum mNum_CountDown;
    private OUINum mNum_BuyCountDown;
    /// <summary>
    /// Two countdown panels: the ball-draw countdown and the buy-window countdown, each with its
    /// own digit object.
    /// </summary>
    private UnityEngine.GameObject mCountDown_Obj;
    private UnityEngine.GameObject mNumCtDown_Obj;
    private UnityEngine.GameObject mBuyCountDown_Obj;
    private UnityEngine.GameObject mBuyNumCtDown_Obj;
    private UnityEngine.GameObject mButton_Obj;
    /// <summary>
    /// Ten selection outlines. Index i belongs to the button that buys i+1 cards.
    /// </summary>
    private GameObject[] mSelectEff_Obj;
    /// <summary>
    /// Sprites and price labels of the ten buy buttons, in the same index order as the outlines.
    /// </summary>
    private UISprite[] mBuyCard_Sprite;
    private UILabel[] mBuyCard_Label;
    private Animation mLose_Anim;
    private OUISymbol mSymbol;
    private UILabel mName;
    private Animation mBingo_Anim;
    /// <summary>
    /// Real-time countdown bookkeeping. mRealTick is the frame's time from realtimeSinceStartup,
    /// mCalcSecond adds it up to whole seconds, and mBeforeTick is the previous time stamp. Because
    /// of this the countdown ignores Time.timeScale.
    /// </summary>
    private float mRealTick = 0;
    private float mCalcSecond = 0;
    private float mBeforeTick = 0;
    private GameObject mWait_Obj;
    private Animation mWait_Anim;
    private Animation mJP_Anim;
    private GameObject mGetJPPrize_Obj;
    private OUINum mNum_GetJPPrize;
    /// <summary>
    /// Places for the prize-number art: the lower spot shows the bingo prize, the upper spot the JP
    /// prize.
    /// </summary>
    private Vector3 mBingoMoneyPos = new Vector3(-130, -210, 0);
    private Vector3 mJPMoneyPos = new Vector3(-130, -60, 0);
    //JP 特效
    private string[] mJPEffName = new string[] { "B_BALL_A2", "B_BALL_A1" };
    //倒數結束動作
    private System.Action mCtAction = null;
    //盤面賓果
    private OBingoCard[] mGame_Card;
    //賓果卡
    private OBingoCard mBingo_Card;
    //預覽賓果卡
    private OBingoCard[] mPreview_Card;
    //球物件
    private GameObject mBall_Obj;
    private GameObject mBallInfo_Obj;
    private GameObject mBallList_Obj;
    private OUIBingoBallList mBallList;
    //按鈕
    private UISprite[] mButton;


    /// <summary>
    /// The animated draw-machine sprite on the ball panel. SetErine changes its restart frame name
    /// and looping.
    /// </summary>
    private UISprite mErine_Sprite;
    private Lantero_UISpriteAnim mErine_Anim;
    //玩家金錢
    private UILabel mPlayerMoney;
    /// <summary>
    /// The coin total last reported by the server. It decides which buy buttons are grayed and
    /// whether a purchase or an auto-buy may go ahead.
    /// </summary>
    private int mPlayerNowMoney = 0;
    //移動物件
    private UnityEngine.GameObject mTween_Obj;
    //自動購卡
    private bool mIsAuto = false;
    /// <summary>
    /// mAutoCount is the number of auto-buy rounds left. mBuyCardRecord is the card count of the
    /// last purchase the server confirmed, which auto-buy repeats.
    /// </summary>
    private int mAutoCount = 0;
    private byte mBuyCardRecord = 0;
    /// <summary>
    /// Auto-buy widgets: the toggle background, the round-count input, and the input's collider,
    /// which is turned off while auto-buy runs.
    /// </summary>
    private UISprite mAutoBg;
    private UIInput mAutoInput;
    private BoxCollider mAutoBox;
    //已售出張數
    private int mTotalBuyCount = 0;
    //音效
    private string[] mAudiosName = new string[] { "Normal", "bingo", "HIT", "Rock", "Page", "lose", "win", "NoBingo" };
    /// <summary>
    /// Eight audio channels registered in InitAudio. LoadAllAudio gives them their clips by
    /// matching names in mAudiosName.
    /// </summary>
    private TAudio mAud_Background;
    private TAudio mAud_Page;
    private TAudio mAud_Rock;
    private TAudio mAud_Hit;
    private TAudio mAud_Bingo;
    private TAudio mAud_Lose;
    private TAudio mAud_Win;
    private TAudio mAud_NoBingo;
    /// <summary>
    /// Bonus rate table of 6 rows by 21 bytes. Each row is one disk column of the bonus data, and
    /// entries 0..19 come from keys 1..20. DoSetBonusNum reads it as [rate level - 1][data id - 1].
    /// </summary>
    public byte[][] mBallLevel;
    /// <summary>
    /// One pending delayed step. mDelayTime of -1 means nothing is pending; otherwise
    /// HandleDelayByTime runs mDelayAction, or applies mNextStage when no action is set.
    /// </summary>
    private Const_Bingo.Stage mNextStage;
    private float mDelayTime = -1;
    private System.Action mDelayAction = null;
    //斷線時是否需送出離開
    private bool mDisConnectIsSendQuit = false;
    /// <summary>
    /// Reading returns mStage; writing goes through SetStage. Many methods assign mStage directly
    /// instead.
    /// </summary>
    public Const_Bingo.Stage Stage
    {
        get { return mStage; }
        set { SetStage(value); }
    }

    public OUIBingoBallList BallList
    {
        get { return mBallList; }
    }

    public bool IsInitFinish
    {
        get { return mIsInitFinish; }
        set { mIsInitFinish = value; }
    }

    /// <summary>
    /// Casts mUI to TUI_Bingo on every read. Ball, Bonus, People and Prize counters are reached
    /// through it.
    /// </summary>
    public TUI_Bingo UI
    {
        get
        {
            return GetUI();
        }
    }

    public int TableID
    {
        get { return mTableID; }
        set { mTableID = value; }
    }

    #endregion

    /// <summary>
    /// Resets this object to its parent's origin with unit scale before the UI is looked up. Init
    /// runs as a coroutine on this behaviour, so none of the setup is ready during the first
    /// frames.
    /// </summary>
    void Awake()
    {
        this.transform.localPosition = Vector3.zero;
        this.transform.localEulerAngles = Vector3.zero;
        this.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        mUI = GameInfo.UIMgr.GetUI(eUI.Bingo);
        StartCoroutine(Init());
    }

    /// <summary>
    ///  讀取資料 - 除非必要不可splite
    /// </summary>
    /// <returns></returns>
    protected System.Collections.IEnumerator Init()
    {
        // Ten card slots, one for each card count that can be bought (buy buttons 1..10). Slots
        // past the bought count stay as cleared cards.
        mList = new List<rBingoBall>();
        mCard = new rBingoCard[10];
        for (int i = 0; i < mCard.Length; i++)
        {
            mCard[i] = new rBingoCard(true);
        }
        // Only the six row slots are made here. The 21-byte rows are allocated in LoadData, and
        // only when the bonus table loads.
        mBallLevel = new byte[6][];

        mNum_JPPrize = mUI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_01").gameObject.AddComponent<OUINum>();
        mNum_JPPrize.Init("UI_B_N1_", eNumKind.ALL);

        // The UI builders must run before anything calls InitGame, which touches objects from all
        // of them. InitAudio must run before LoadAllAudio assigns clips to its channels.
        InitErine();
        InitMoney();
        InitUI_01();
        InitUI_02();
        InitUI_03();
        InitUI_04();
        InitUI_05();
        InitAudio();
        InitAuto();

        // Audio, then card data, are awaited in order. mData_Bingo must be loaded before DoInTo or
        // Rcv_BuyCard look up cards by ID.
        yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAllAudio("Audios"));
        yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData());

        // The record file is read last, and only then does IsInitFinish let Update run.
        LoadPrizeRecord();
        IsInitFinish = true;
    }

    /// <summary>
    /// For language kind 1 this only hides the IDN node. Otherwise it shows the language-suffixed
    /// wait art and swaps, resizes and moves the countdown and prize-text sprites.
    /// </summary>
    private void SetPic()
    {
        if (GameInfo.LangKind == 1)
        {
            mUI.FindChild("Panel_Bingo/InfoContainer/IDN").gameObject.SetActive(false);
            return;
        }
        mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Wait").gameObject.SetActive(false);
        mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Wait" + GameInfo.RoleMgr.LanguageString).gameObject.SetActive(true);
        UISprite mWaitSprite = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/01").GetComponent<UISprite>();
        mWaitSprite.spriteName = "UI_B_09" + GameInfo.RoleMgr.LanguageString;
        mWaitSprite.GetComponent<UIWidget>().SetDimensions(392, 42);
        UISprite mBeforeSprite = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/Sprite").GetComponent<UISprite>();
        mBeforeSprite.spriteName = "UI_B_10" + GameInfo.RoleMgr.LanguageString;
        mBeforeSprite.GetComponent<UIWidget>().SetDimensions(117, 41);
        mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/Sprite").transform.localPosition = new Vector3(347, 0);
        UISprite mOpenSprite = mUI.FindChild("Panel_Bingo/BingoContainer/CountDown/01").GetComponent<UISprite>();
        mOpenSprite.spriteName = "UI_B_08" + GameInfo.RoleMgr.LanguageString;
        mOpenSprite.GetComponent<UIWidget>().SetDimensions(393, 41);
        mUI.FindChild("Panel_Bingo/BingoContainer/CountDown/01").transform.localPosition = new Vector3(225, 0);
        mUI.FindChild("Panel_Bingo/BingoContainer/CountDown").transform.localPosition = new Vector3(29, 201);

        mUI.FindChild("Panel_Bingo/BingoContainer/GetMoneyArt/TextSprite").GetComponent<UISprite>().spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
    }

    /// <summary>
    /// Builds a four-field buffer in memory and passes it to DoInTo as if it had come from the
    /// server. How the fields are read is up to rUI_Bingo.
    /// </summary>
    private void TestStart()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(1);
        vMsg.WriteInt(1688);
        vMsg.WriteByte(1);
        vMsg.WriteByte(0);
        rUI_Bingo vData = new rUI_Bingo(vMsg);
        DoInTo(vData);
    }

    /// <summary>
    ///  回復數值
    /// </summary>
    private void InitGame()
    {
        // Puts the table back to a fresh round. Round counters are zeroed, every panel is parked
        // at y=2000, all cards are cleared, buttons and prices are reset and the winner display is
        // emptied. DoInTo, Rcv_Status (on a new buy window) and ReStart call it.
        mList.Clear();
        mPreViewIdx = 0;
        mBuyCount = 0;
        mSelectIndex = 0;
        mIsBuyFinish = false;
        mIsMovePage = false;
        mIsGetJp = 0;
        mJpMoney = 0;
        mFinalCountDown = 0;
        mTotalBuyCount = 0;
        mBallList.Init();
        mGame_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mBuy_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mBingo_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mPreview_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mBuyCountDown_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        // Scales go back to 1 because the countdown pulse in DoTimeReciprocalEffect may have left
        // a digit mid-tween at up to 3x.
        mBuyNumCtDown_Obj.transform.localScale = new Vector3(1, 1, 1);
        mCountDown_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mNum_CountDown.transform.localScale = new Vector3(1, 1, 1);
        mBingoJP_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mWait_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mLose_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        // The prize art is hidden by zero scale, not by position, because Rcv_Bingo and
        // ShowEffectCoin reveal it by tweening the scale up.
        mGetJPPrize_Obj.transform.localScale = Vector3.zero;
        mBingo_Anim.Stop("UI_03_A");
        SetErine("06", true);
        mErine_Anim.Play();
        mIsShowTable = false;
        mGame_Card[0].Clear();
        mGame_Card[1].Clear();
        for (int i = 0; i < mCard.Length; i++)
        {
            mCard[i].Clear();
        }
        for (int i = 0; i < mPreview_Card.Length; i++)
        {
            mPreview_Card[i].Clear();
        }
        mBingo_Card.Clear();
        SetBtnColor(true);
        UI.Ball.Value = 0;
        for (int i = 0; i < mBuyCard_Label.Length; i++)
        {
            // Each label shows the cost of buying i+1 cards. With a single-card price of 100 the
            // tenth button reads 1000.
            mBuyCard_Label[i].text = (mSingleCardMoney * (i + 1)).ToString();
        }
        InitTableColr();
        for (int i = 0; i < mSelectEff_Obj.Length; i++)
        {
            mSelectEff_Obj[i].SetActive(false);
        }
        mBingoPlayerID = 0;
        // Loads the portrait with ID 0, the same value mBingoPlayerID holds when there is no
        // winner.
        mSymbol.LoadHeadPic(0);
        mName.text = "";
        UI.Bonus.Value = 0;
    }

    /// <summary>
    /// 讀取賓果號碼
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator LoadData()
    {
        TResObject vObject = new TResObject();
        string vFilePath = string.Empty;
        vFilePath = Const_Common.GetGameBundle(16);
        string vBundleName = "bingodata";
        string url = string.Format("file://{0}{1}.unity3d", vFilePath, vBundleName);
        UnityWebRequest request = UnityWebRequestAssetBundle.GetAssetBundle(url);
        yield return request.Send();
        if (request.isNetworkError)
        {
            Debug.Log("LoadBinGoData " + request.error);
            yield break;
        }
        AssetBundle bundle = DownloadHandlerAssetBundle.GetContent(request);
        UnityEngine.Object[] models = bundle.LoadAllAssets();
        for (int i = 0; i < models.Length; i++)
        {
            byte[] contentLists = System.Text.Encoding.UTF8.GetBytes(models[i].ToString());
            switch (models[i].name)
            {
                case "BingoCardData":
                    if (mData_Bingo != null)
                        continue;

                    mData_Bingo = new Data_Bingo();
                    mData_Bingo.LoadJson(contentLists);
                    break;
                case "BingoBonusRate":
                    if (mData_Bonus != null)
                        continue;
                    mData_Bonus = new Data_BingoBonusRate();
                    mData_Bonus.LoadJson(contentLists);
                    break;
            }
        }
        // Keys 1..20 go to indexes 0..19. The rows are always in the order disk10, disk30, disk50,
        // disk75, disk100, disk200, which is the order DoSetBonusNum's rate level indexes.
        if (mData_Bonus != null)
        {
            for (int i = 0; i < mBallLevel.Length; i++)
            {
                mBallLevel[i] = new byte[21];
            }
            for (int i = 0; i < 20; i++)
            {
                mBallLevel[0][i] = mData_Bonus.GetDataByKey(i + 1).disk10;
                mBallLevel[1][i] = mData_Bonus.GetDataByKey(i + 1).disk30;
                mBallLevel[2][i] = mData_Bonus.GetDataByKey(i + 1).disk50;
                mBallLevel[3][i] = mData_Bonus.GetDataByKey(i + 1).disk75;
                mBallLevel[4][i] = mData_Bonus.GetDataByKey(i + 1).disk100;
                mBallLevel[5][i] = mData_Bonus.GetDataByKey(i + 1).disk200;
            }
        }
        // Unload(false) frees the bundle but keeps the loaded assets. The parsed tables were
        // already built from their text.
        bundle.Unload(false);
    }

    private void InitUI_01()
    {
        // InitBall runs first, so the ball list and draw countdown exist before anything else on
        // the main page.
        InitBall();
        mGame_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01");
        mButton_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Button");
        // The main page shows one pair of cards at a time. The pair is chosen by buttons 1..5
        // through PreViewChange.
        mGame_Card = new OBingoCard[2]
        {
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Table01/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Table02/Bingo").AddComponent<OBingoCard>()
        };
        for (int i = 0; i < mGame_Card.Length; i++)
        {
            mGame_Card[i].mUI = this;
        }
        // The wait art is picked by language suffix. Its home position is saved before it is
        // parked at y=2000, so ShowWait can bring it back.
        mWait_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Wait" + GameInfo.RoleMgr.LanguageString);
        mWait_Pos = mWait_Obj.transform.localPosition;
        mWait_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mWait_Anim = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Wait" + GameInfo.RoleMgr.LanguageString).GetComponent<Animation>();
        mWait_Anim.wrapMode = WrapMode.Loop;
        mWait_Anim.Play("Bingo_Wait_A" + GameInfo.RoleMgr.LanguageString);
        mButton = new UISprite[6];
        mButton[0] = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Button/ALL/Background").GetComponent<UISprite>();
        // The ALL button passes 10, which PreViewChange treats as the request to slide in the
        // ten-card preview.
        mUI.OnUIClick("Panel_Bingo/BingoContainer/Main/UI_01/Button/ALL", new OnUIClickEvent(PreViewChange), (byte)10);
        for (int i = 1; i <= 5; i++)
        {
            // Button i passes i, and PreViewChange maps it to card slots 2i-2 and 2i-1. Button 3
            // shows slots 4 and 5.
            mButton[i] = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Button/" + i.ToString() + "/Background").GetComponent<UISprite>();
            mUI.OnUIClick("Panel_Bingo/BingoContainer/Main/UI_01/Button/" + i.ToString(), new OnUIClickEvent(PreViewChange), (byte)i);
        }
        mGame_Obj.transform.localPosition = new Vector3(0, 2000, 0);
    }


    /// <summary>
    /// Builds the buy panel. It is parked at y=2000; WaitBuyCard and Rcv_Status bring it to zero
    /// when a buy window opens.
    /// </summary>
    private void InitUI_02()
    {
        mBuy_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_02");
        mBuy_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mBuyCountDown_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown");
        mBuyNumCtDown_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/Num");
        mNum_BuyCountDown = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/Num").gameObject.AddComponent<OUINum>();
        mNum_BuyCountDown.Init("UI_B_N1_", eNumKind.ALL);
        mBuyCtDown_Pos = mBuyCountDown_Obj.transform.localPosition;
        mSelectEff_Obj = new GameObject[10];
        mBuyCard_Sprite = new UISprite[10];
        mBuyCard_Label = new UILabel[10];
        // Each button passes its card count 1..10 to Buy_Click, and index i of the sprite, label
        // and outline arrays belongs to that count minus one.
        for (int i = 0; i < 10; i++)
        {
            int vId = i + 1;
            string vPath = "Panel_Bingo/BingoContainer/Main/UI_02/02/" + vId.ToString();
            mBuyCard_Sprite[i] = mUI.FindChild(vPath).GetComponent<UISprite>();
            mBuyCard_Label[i] = mUI.FindChild(vPath + "/N2").GetComponent<UILabel>();
            mSelectEff_Obj[i] = mUI.FindChild(vPath + "/Line2_k1");
            mSelectEff_Obj[i].SetActive(false);
            mUI.OnUIClick("Panel_Bingo/BingoContainer/Main/UI_02/02/" + vId.ToString(), new OnUIClickEvent(Buy_Click), (byte)vId);
        }
    }


    /// <summary>
    /// Builds the winner panel: the winning card, the winner's portrait (which opens player info
    /// when clicked) and the name label.
    /// </summary>
    private void InitUI_03()
    {
        mBingo_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03");
        mBingo_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mBingo_Anim = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03").GetComponent<Animation>();
        mBingo_Card = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03/01/B1/Bingo").AddComponent<OBingoCard>();
        mBingo_Card.mUI = this;
        mSymbol = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03/01/02/Model").AddComponent<OUISymbol>();
        mSymbol.UI = mUI;
        mSymbol.GameType = 16;
        mSymbol.OnUIClick(Button_Info);
        mName = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03/01/02/Name/Label").GetComponent<UILabel>();
        mName.text = "";
    }


    /// <summary>
    /// Ten preview cards B1..B10. Preview i always shows mCard[i], assigned in Rcv_BuyCard and
    /// InitStartUp.
    /// </summary>
    private void InitUI_04()
    {
        mPreview_Card = new OBingoCard[10]
        {
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B1/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B2/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B3/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B4/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B5/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B6/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B7/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B8/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B9/Bingo").AddComponent<OBingoCard>(),
            mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04/B10/Bingo").AddComponent<OBingoCard>()
        };
        for (int i = 0; i < mPreview_Card.Length; i++)
        {
            mPreview_Card[i].mUI = this;
        }
        mPreview_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04");
        // The preview's home position is saved before parking, so PreViewChange and PreViewClose
        // can slide it in and out relative to it.
        mPreviewAll_Pos = mPreview_Obj.transform.localPosition;
        mPreview_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mUI.OnUIClick("Panel_Bingo/BingoContainer/Main/UI_04/Back", new OnUIClickEvent(PreViewClose));
    }


    /// <summary>
    /// Builds the JP panel, the prize-number art and the no-bingo panel, all hidden until Rcv_Bingo
    /// or ShowJPEffect shows them.
    /// </summary>
    private void InitUI_05()
    {
        mBingoJP_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/UI_05");
        mBingoJP_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mJP_Anim = mUI.FindChild("Panel_Bingo/BingoContainer/UI_05").GetComponent<Animation>();
        mJP_Anim.wrapMode = WrapMode.Once;
        mGetJPPrize_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/GetMoneyArt");
        mGetJPPrize_Obj.transform.localScale = Vector3.zero;
        mNum_GetJPPrize = mUI.FindChild("Panel_Bingo/BingoContainer/GetMoneyArt/Number").gameObject.AddComponent<OUINum>();
        mNum_GetJPPrize.Init("UI_B_N1_", eNumKind.HIDE);

        ParticleSystem mPar = mUI.FindChild("Panel_Bingo/BingoContainer/UI_05/B_P/B_P_1").GetComponent<ParticleSystem>();

        mLose_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/LoseArt");
        mLose_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mLose_Anim = mUI.FindChild("Panel_Bingo/BingoContainer/LoseArt").GetComponent<Animation>();
    }

    /// <summary>
    /// Registers eight audio channels on fixed child nodes. Background is music and the rest are
    /// sound effects. They have no clips until LoadAllAudio finishes.
    /// </summary>
    private void InitAudio()
    {
        string vPath = "Panel_Bingo/InfoContainer/Audios/Aud_Normal";
        mAud_Background = (TAudio)GameInfo.AudioMgr.Add(mUI.FindChild(vPath), eAudio.Music);
        vPath = "Panel_Bingo/InfoContainer/Audios/Aud_Page";
        mAud_Page = (TAudio)GameInfo.AudioMgr.Add(mUI.FindChild(vPath), eAudio.Sound);
        vPath = "Panel_Bingo/InfoContainer/Audios/Aud_Rock";
        mAud_Rock = (TAudio)GameInfo.AudioMgr.Add(mUI.FindChild(vPath), eAudio.Sound);
        vPath = "Panel_Bingo/InfoContainer/Audios/Aud_Hit";
        mAud_Hit = (TAudio)GameInfo.AudioMgr.Add(mUI.FindChild(vPath), eAudio.Sound);
        vPath = "Panel_Bingo/InfoContainer/Audios/Aud_Bingo";
        mAud_Bingo = (TAudio)GameInfo.AudioMgr.Add(mUI.FindChild(vPath), eAudio.Sound);
        vPath = "Panel_Bingo/InfoContainer/Audios/Aud_Lose";
        mAud_Lose = (TAudio)GameInfo.AudioMgr.Add(mUI.FindChild(vPath), eAudio.Sound);
        vPath = "Panel_Bingo/InfoContainer/Audios/Aud_Win";
        mAud_Win = (TAudio)GameInfo.AudioMgr.Add(mUI.FindChild(vPath), eAudio.Sound);
        vPath = "Panel_Bingo/InfoContainer/Audios/Aud_NoBingo";
        mAud_NoBingo = (TAudio)GameInfo.AudioMgr.Add(mUI.FindChild(vPath), eAudio.Sound);
    }

    /// <summary>
    /// Sets the auto button to its off sprite and hooks up the toggle. The input holds how many
    /// rounds to auto-buy.
    /// </summary>
    private void InitAuto()
    {
        mAutoBg = mUI.FindChild("Panel_Bingo/InfoContainer/Button_Auto/Background").GetComponent<UISprite>();
        mAutoBg.spriteName = "Button_01" + GameInfo.RoleMgr.LanguageString;
        mAutoInput = mUI.FindChild("Panel_Bingo/InfoContainer/Button_Input").GetComponent<UIInput>();
        mAutoBox = mUI.FindChild("Panel_Bingo/InfoContainer/Button_Input").GetComponent<BoxCollider>();
        mUI.OnUIClick("Panel_Bingo/InfoContainer/Button_Auto", new OnUIClickEvent(Button_Auto));
    }

    /// <summary>
    /// Loads every clip under the language's Bingo audio folder and matches each by name. Normal
    /// goes to the background, which starts looping at once; bingo, HIT, Rock, Page, lose, win and
    /// NoBingo go to one-shot channels. The resource holder is disposed once the clips are
    /// assigned.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));
        if (vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                for (int j = 0; j < mAudiosName.Length; j++)
                {
                    if (vObject.Objs[i].name == mAudiosName[0])
                    {
                        mAud_Background.clip = vObject.Objs[i] as AudioClip;
                        mAud_Background.playOnAwake = false;
                        mAud_Background.loop = true;
                        mAud_Background.Play();
                    }
                    if (vObject.Objs[i].name == mAudiosName[1])
                    {
                        mAud_Bingo.clip = vObject.Objs[i] as AudioClip;
                        mAud_Bingo.playOnAwake = false;
                        mAud_Bingo.loop = false;
                    }
                    if (vObject.Objs[i].name == mAudiosName[2])
                    {
                        mAud_Hit.clip = vObject.Objs[i] as AudioClip;
                        mAud_Hit.playOnAwake = false;
                        mAud_Hit.loop = false;
                    }
                    if (vObject.Objs[i].name == mAudiosName[3])
                    {
                        mAud_Rock.clip = vObject.Objs[i] as AudioClip;
                        mAud_Rock.playOnAwake = false;
                        mAud_Rock.loop = false;
                    }
                    if (vObject.Objs[i].name == mAudiosName[4])
                    {
                        mAud_Page.clip = vObject.Objs[i] as AudioClip;
                        mAud_Page.playOnAwake = false;
                        mAud_Page.loop = false;
                    }
                    if (vObject.Objs[i].name == mAudiosName[5])
                    {
                        mAud_Lose.clip = vObject.Objs[i] as AudioClip;
                        mAud_Lose.playOnAwake = false;
                        mAud_Lose.loop = false;
                    }
                    if (vObject.Objs[i].name == mAudiosName[6])
                    {
                        mAud_Win.clip = vObject.Objs[i] as AudioClip;
                        mAud_Win.playOnAwake = false;
                        mAud_Win.loop = false;
                    }
                    if (vObject.Objs[i].name == mAudiosName[7])
                    {
                        mAud_NoBingo.clip = vObject.Objs[i] as AudioClip;
                        mAud_NoBingo.playOnAwake = false;
                        mAud_NoBingo.loop = false;
                    }
                }
            }
        }
        vObject.Dispose();
    }

    /// <summary>
    /// Adds a frame animator to the draw-machine sprite at 5 frames per second and starts it in the
    /// looping "06" setting that InitGame also restores.
    /// </summary>
    private void InitErine()
    {
        GameObject vObj = mUI.FindChild("Panel_Bingo/BingoContainer/Panel_ERNIE/ERNIE");
        mErine_Sprite = mUI.FindChild("Panel_Bingo/BingoContainer/Panel_ERNIE/ERNIE").GetComponent<UISprite>();
        mErine_Anim = vObj.AddComponent<Lantero_UISpriteAnim>();
        mErine_Anim.framesPerSecond = 5;
        SetErine("06", true);
    }

    /// <summary>
    /// Starts the money label at 0. The real value arrives in Rcv_UpdateCoin.
    /// </summary>
    private void InitMoney()
    {
        mPlayerNowMoney = 0;
        mPlayerMoney = mUI.FindChild("Panel_Bingo/BingoContainer/Money/Value").GetComponent<UILabel>();
        mPlayerMoney.text = (((mPlayerNowMoney)).ToString());
    }

    /// <summary>
    /// Only sets the animator's restart name and looping. Callers such as InitGame decide when to
    /// Play.
    /// </summary>
    private void SetErine(string vReBeginName, bool vIsLoop)
    {
        mErine_Anim.RebeginingName = vReBeginName;
        mErine_Anim.loop = vIsLoop;
    }

    /// <summary>
    /// Builds the scrolling ball list. The info object is a template parked at y=2000 with its x
    /// and z kept, and the SpringPanel target matches the list's start position (54,0,0). It also
    /// finds the ball-draw countdown, saves its home position and parks it.
    /// </summary>
    private void InitBall()
    {
        mBall_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Ball/Ball");
        mBallList_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Ball/Ball/Panel_Ball");
        mBallInfo_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Ball/Ball/BallInfo");
        mBallInfo_Obj.transform.localPosition = new Vector3(mBallInfo_Obj.transform.localPosition.x, 2000,
            mBallInfo_Obj.transform.localPosition.z);
        mBallList = mBallList_Obj.AddComponent<OUIBingoBallList>();
        mBallList.Item = mBallInfo_Obj;
        SpringPanel vSpr = mBallList_Obj.AddComponent<SpringPanel>();
        vSpr.target = new Vector3(54, 0, 0);
        vSpr.strength = 8;
        mBallList.mStartPos = new Vector3(54, 0, 0);
        mBallList.SprPanel = vSpr;
        mBallList.BallList_Obj = mBallList_Obj;

        mCountDown_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/CountDown");
        mNumCtDown_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/CountDown/Num");
        mNum_CountDown = mUI.FindChild("Panel_Bingo/BingoContainer/CountDown/Num").gameObject.AddComponent<OUINum>();
        mNum_CountDown.Init("UI_B_N1_", eNumKind.HIDE);
        mCtDown_Pos = mCountDown_Obj.transform.localPosition;
        mCountDown_Obj.transform.localPosition = new Vector3(0, 2000, 0);
    }

    /// <summary>
    /// Drops every reference on destroy. Cards and data tables get Free called first, and audio
    /// channels are released through FreeAudio before the lists are cleared.
    /// </summary>
    void OnDestroy()
    {
        mNum_JPPrize = null;
        mNum_CountDown = null;
        mNum_BuyCountDown = null;
        mBuyCountDown_Obj = null;
        mBuyNumCtDown_Obj = null;
        mCountDown_Obj = null;
        mNumCtDown_Obj = null;
        mButton_Obj = null;
        for (int i = 0; i < mSelectEff_Obj.Length; i++)
        {
            mSelectEff_Obj[i] = null;
        }
        mErine_Sprite = null;
        mErine_Anim = null;
        for (int i = 0; i < mGame_Card.Length; i++)
        {
            mGame_Card[i].Free();
            mGame_Card[i] = null;
        }
        for (int i = 0; i < mPreview_Card.Length; i++)
        {
            mPreview_Card[i].Free();
            mPreview_Card[i] = null;
        }
        mBingo_Anim = null;
        mBingo_Card = null;
        mSymbol = null;
        mName = null;
        mTmpCtDown_Obj = null;
        mTmpNum_Obj = null;
        mTmpNum = null;
        mBallList = null;
        mBallInfo_Obj = null;
        mBallList_Obj = null;
        mBall_Obj = null;
        mPlayerMoney = null;
        for (int i = 0; i < mButton.Length; i++)
        {
            mButton[i] = null;
        }
        for (int i = 0; i < mBuyCard_Sprite.Length; i++)
        {
            mBuyCard_Sprite[i] = null;
            mBuyCard_Label[i] = null;
        }
        if (mData_Bingo != null)
        {
            mData_Bingo.Free();
            mData_Bingo = null;
        }
        if (mData_Bonus != null)
        {
            mData_Bonus.Free();
            mData_Bonus = null;
        }
        mWait_Obj = null;
        mWait_Anim = null;
        mJP_Anim = null;
        mGetJPPrize_Obj = null;
        mNum_GetJPPrize = null;
        mLose_Anim = null;
        mTween_Obj = null;
        mAutoBg = null;
        mAutoInput = null;
        mAutoBox = null;
        FreeAudio();
        mList.Clear();
        mList = null;
        mPrizeList.Clear();
        mPrizeList.TrimExcess();
        mPrizeList = null;

        mGame_Obj = null;
        mBuy_Obj = null;
        mBingo_Obj = null;
        mPreview_Obj = null;
        mBingoJP_Obj = null;
        mLose_Obj = null;
        mUI = null;
    }

    private void FreeAudio()
    {
        mAud_Background.Free();
        mAud_Page.Free();
        mAud_Rock.Free();
        mAud_Hit.Free();
        mAud_Bingo.Free();
        mAud_Lose.Free();
        mAud_Win.Free();
        mAud_NoBingo.Free();
    }

    /// <summary>
    /// Does nothing until Init finishes. After that, each frame runs the delayed step, the
    /// countdown, the page-tween check and the disconnect watch, in that order.
    /// </summary>
    protected void Update()
    {
        if (mIsInitFinish == false)
            return;
        HandleDelayByTime();
        Update_CountDown();
        CheckTweenPos();
        DoDisConnectReciprocal();
    }

    /// <summary>
    ///  號碼移動
    /// </summary>
    private void MoveBall()
    {
        // Takes the ball just added to mList by Rcv_StartUp, so mList must not be empty. It then
        // adds the ball to the list, marks the cards, shows the drawn count and scrolls the list.
        int mNum = mList[mList.Count - 1].Number;
        mBallList.Add(mNum);
        CheckNumber(mNum);
        UI.Ball.Value = mList.Count;
        mBallList.MoveAllItem(); ;
    }

    public void PlayHitSound()
    {
        mAud_Hit.Play();
    }

    /// <summary>
    /// Arms the single countdown slot. It shows vPos on the given panel, sets the digits to the
    /// whole seconds, and keeps vFunc to run when the count reaches zero. A later call replaces an
    /// earlier one.
    /// </summary>
    private void SetCountDown(float vSec, GameObject vObj, GameObject vNumObj, OUINum vNum, Vector3 vPos, System.Action vFunc)
    {
        mCtDownDelay = vSec;
        mCalcSecond = 0;
        mTmpCtDown_Obj = vObj;
        mTmpNum_Obj = vNumObj;
        mTmpNum = vNum;
        mCtAction = vFunc;
        mBeforeTick = Time.realtimeSinceStartup;
        mTmpNum.Value = (int)vSec;
        mTmpCtDown_Obj.transform.localPosition = vPos;
        mIsCountDown = true;
    }
    private void Update_CountDown()
    {
        // The time stamp is updated even while idle, so the first delta after arming is not
        // stretched by earlier frames.
        mRealTick = Time.realtimeSinceStartup - mBeforeTick;
        mBeforeTick = Time.realtimeSinceStartup;
        if (mIsCountDown == false)
            return;

        if (mCtDownDelay != -1)
        {
            // Waits until a bit over one real second has built up, then lets
            // DoTimeReciprocalEffect take off the whole seconds. At 60 fps this takes about 61
            // frames.
            if (mCalcSecond <= 1)
            {
                mCalcSecond += mRealTick;
                return;
            }
            if (mCtDownDelay != -1)
            {
                StartCoroutine(DoTimeReciprocalEffect());
            }
        }
    }

    private IEnumerator DoTimeReciprocalEffect()
    {
        // Takes off only whole seconds; (int)1.02 removes 1. mCalcSecond goes back to zero at
        // once, so Update does not start a second tick for the same second.
        mCtDownDelay -= (int)(mCalcSecond);
        mTmpNum.Value = (int)(mCtDownDelay);
        mCalcSecond = 0;
        if (mCtDownDelay <= 0)
        {
            mCtDownDelay = -1;
        }

        // In the last three seconds the digits pulse to 3x and back over 0.4 s. The -1 end marker
        // also counts, so the final tick pulses too.
        if (mCtDownDelay <= 3)
        {
            TweenScale.Begin(mTmpNum_Obj, 0.2f, new Vector3(3, 3, 3));
            yield return new WaitForSeconds(0.2f);
            TweenScale.Begin(mTmpNum_Obj, 0.2f, new Vector3(1, 1, 1));
            yield return new WaitForSeconds(0.2f);

        }
        // Trace from 1: it drops to 0, the digits show 0, the value becomes -1, the pulse plays,
        // then the panel is parked, the scale reset and the stored action called.
        if (mCtDownDelay == -1)
        {
            mIsCountDown = false;
            mCtDownDelay = -1;
            mCalcSecond = 0;
            mTmpCtDown_Obj.transform.localPosition = new Vector3(0, 2000, 0);
            mTmpNum_Obj.transform.localScale = new Vector3(1, 1, 1);
            if (mCtAction != null)
                mCtAction();
        }
    }

    /// <summary>
    ///  玩家開始出現開始開出號碼
    /// </summary>
    private void StartBall()
    {
        SetErine("", false);
    }

    /// <summary>
    ///  玩家資料功能
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Info(object vObject)
    {
        // When the phone-auth check returns true, no info request is sent.
        if (Const_Common.CheckAskPhoneAuth()) return;
        GameInfo.CommunityMgr.Send_GetPlayerInfo(mBingoPlayerID);
    }

    private void Buy_Click(object vObject)
    {
        // The value is the card count 1..10. Zero is ignored, and so is a count the player cannot
        // afford; at 50 per card, four cards need 200 coins. After that the count is remembered,
        // its outline lit and a confirm dialog opened whose OK and both cancel paths go to
        // Button_OK and Button_Cancel.
        byte vIndex = (byte)vObject;
        if (vIndex == 0)
        {
            return;
        }
        if (mPlayerNowMoney < vIndex * mSingleCardMoney)
        {
            return;
        }
        mSelectIndex = vIndex;
        for (int i = 0; i < mSelectEff_Obj.Length; i++)
        {
            mSelectEff_Obj[i].SetActive(false);
        }
        mSelectEff_Obj[vIndex - 1].SetActive(true);
        string vText = string.Format(Const_Common.GetDataString("50907"), (mSingleCardMoney * mSelectIndex), mSelectIndex);
        GameInfo.UIMgr.OpenUI<rUI_QuitTip>(eUI.QuitTip, new rUI_QuitTip(Const_Common.GetDataString("60129"), vText, Button_OK, Button_Cancel, Button_Cancel));
    }

    public void InitBuyBtn()
    {
        GameInfo.UIMgr.CloseUI(eUI.QuitTip);
        // With nothing selected mSelectIndex is 0, so the index is clamped to 0 instead of reading
        // slot -1.
        int vIndex = mSelectIndex - 1;
        if (vIndex < 0)
            vIndex = 0;
        mSelectEff_Obj[vIndex].SetActive(false);
        mSelectIndex = 0;
    }

    /// <summary>
    ///  確認購卡
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_OK(object vObject)
    {
        // The dialog can outlive the buy window. If the stage has moved on, a notice is shown and
        // no purchase is sent.
        if (mStage != Const_Bingo.Stage.BuyCard)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("60123"), "[FFFF00]", 2f);
            GameInfo.UIMgr.CloseUI(eUI.QuitTip);
            return;
        }
        GameInfo.UIMgr.CloseUI(eUI.QuitTip);
        Send_BuyCard();
    }

    /// <summary>
    ///  取消購卡
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Cancel(object vObject)
    {
        InitBuyBtn();
    }

    /// <summary>
    ///  預覽介面關閉
    /// </summary>
    /// <param name="vObject"></param>
    private void PreViewClose(object vObject)
    {
        // Ignored on the winner screen or while a page slide is still running. It slides the main
        // page back to zero and the preview 1000 units right, then watches the main page's tween
        // to release mIsMovePage.
        if (mStage == Const_Bingo.Stage.Bingo)
            return;

        if (mIsMovePage)
            return;
        float vX = mPreviewAll_Pos.x;
        float vY = mPreviewAll_Pos.y;
        float vZ = mPreviewAll_Pos.z;
        TweenPosition.Begin(mGame_Obj, 1f, Vector3.zero);
        TweenPosition.Begin(mPreview_Obj, 1f, new Vector3(vX + 1000, vY, vZ));
        SetTweenPos(mGame_Obj, Vector3.zero);
        // ALL goes back to its normal sprite and the current pair button stays highlighted,
        // because mBtnIndex was not changed when the preview opened.
        mButton[0].spriteName = mBtnName[(int)0][0];
        mButton[mBtnIndex].spriteName = mBtnName[(int)1][mBtnIndex];
        mAud_Page.Play();
    }
    private void PreViewChange(object vObject)
    {
        if (mStage == Const_Bingo.Stage.Bingo)
            return;

        if (!mIsShowTable)
            return;

        if (mBuyCount == 0)
            return;

        if (mIsMovePage)
            return;

        byte vIndex = (byte)vObject;
        // A pair button needs at least its first card bought: 2i-1 cards. With 3 cards, button 2
        // (needs 3) works and button 3 (needs 5) is ignored. ALL is always allowed.
        if (mBuyCount < (vIndex * 2) - 1 && vIndex != 10)
            return;

        // Picking the pair already shown does nothing, but ALL can always be reopened.
        if (mPreViewIdx == vIndex && vIndex != 10)
            return;
        mPreViewIdx = vIndex;
        InitPreviewBtn();
        mAud_Page.Play();
        switch (mPreViewIdx)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                mButton[mPreViewIdx].spriteName = mBtnName[(int)1][mPreViewIdx];
                // Button 2 shows slots 2 and 3. mBtnIndex keeps the pair so CheckNumber knows
                // which main-page cards to mark.
                int vIndex1 = (mPreViewIdx * 2) - 2;
                mGame_Card[0].Card = mCard[vIndex1];
                int vIndex2 = (mPreViewIdx * 2) - 1;
                mGame_Card[1].Card = mCard[vIndex2];
                mBtnIndex = mPreViewIdx;
                break;
            case 10:
                mButton[0].spriteName = mBtnName[(int)1][0];
                float vX = mPreviewAll_Pos.x;
                float vY = mPreviewAll_Pos.y;
                float vZ = mPreviewAll_Pos.z;
                // The preview is first placed 1000 units right, then both pages tween for one
                // second: main out to the left, preview in to its home. The preview's arrival
                // unlocks paging.
                mPreview_Obj.transform.localPosition = new Vector3(vX + 1000, vY, vZ);
                TweenPosition.Begin(mGame_Obj, 1f, new Vector3(-1000, 0, 0));
                TweenPosition.Begin(mPreview_Obj, 1f, mPreviewAll_Pos);
                SetTweenPos(mPreview_Obj, mPreviewAll_Pos);
                break;
        }
    }

    /// <summary>
    ///  設置移動目的
    /// </summary>
    /// <param name="vObj"></param>
    /// <param name="vPos"></param>
    private void SetTweenPos(GameObject vObj, Vector3 vPos)
    {
        // Only one object is watched. mIsMovePage blocks PreViewChange and PreViewClose until
        // CheckTweenPos sees the object at its target.
        mTween_Obj = vObj;
        mTween_Go = vPos;
        mIsMovePage = true;
    }

    /// <summary>
    ///  檢查是否移動完畢
    /// </summary>
    private void CheckTweenPos()
    {
        if (mIsMovePage == false)
            return;
        if (mTween_Obj == null)
            return;
        // Unity's Vector3 equality allows tiny float differences, so a finished tween's final
        // position matches the target.
        if (mTween_Obj.transform.localPosition == mTween_Go)
        {
            mIsMovePage = false;
            mTween_Obj = null;
        }
    }

    private void SetStage(Const_Bingo.Stage value)
    {
        mStage = value;
    }

    public void DoQuit()
    {
        Send_Quit();
    }

    /// <summary>
    /// One pending slot, so a new call replaces any earlier delay. With a null vFunc, mNextStage is
    /// applied when the time runs out.
    /// </summary>
    private void SetDelayByTime(Const_Bingo.Stage vNextStage, float vDelayTime, System.Action vFunc)
    {
        mNextStage = vNextStage;
        mDelayTime = vDelayTime;
        mDelayAction = vFunc;
    }

    private void HandleDelayByTime()
    {
        if (mDelayTime == -1)
            return;
        // Counts down with Time.deltaTime, so unlike the countdown it follows timeScale. A
        // 3-second delay at 60 fps fires after about 180 frames.
        if (mDelayTime > 0)
        {
            mDelayTime -= Time.deltaTime;
        }
        else
        {
            // Cleared before the action runs, so the action can schedule the next step.
            // ShowJPEffect, ShowEffectCoin and ReStart rely on this to chain.
            mDelayTime = -1;
            if (mDelayAction != null)
            {
                mDelayAction();
            }
            else
            {
                Stage = mNextStage;
            }
        }
    }

    /// <summary>
    ///  離開遊戲訊息請求
    /// </summary>
    protected void Send_Quit()
    {
        // The player may not leave while holding cards in the buy window or during the draw. A
        // notice is shown and nothing is sent.
        if (mStage == Const_Bingo.Stage.BuyCard && mBuyCount > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("60126"), "[FFFF00]", 1f);
            return;
        }
        if (mStage == Const_Bingo.Stage.StartUp && mBuyCount > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("60124"), "[FFFF00]", 1f);
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)30, (byte)10, vMsg);
    }

    /// <summary>
    ///  購買賓果卡要求
    /// </summary>
    private void Send_BuyCard()
    {
        // The only field is the card count to buy, taken from mSelectIndex by Buy_Click or
        // DoAutoBuyCard.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(mSelectIndex);
        GameInfo.NetMgr.SendMessage((byte)30, (byte)2, vMsg);
    }

    /// <summary>
    ///  球資訊要求
    /// </summary>
    private void Send_BallInfo()
    {
        // Requests the full drawn-ball list. Rcv_StartUp sends it when ball indexes fall out of
        // step, and Rcv_BallInfo rebuilds from the reply.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)30, (byte)7, vMsg);
    }

    /// <summary>
    ///  桌資訊要求
    /// </summary>
    private void Send_TableInfo()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)30, (byte)5, vMsg);
    }

    /// <summary>
    ///  遊戲狀態資訊要求
    /// </summary>
    private void Send_Status()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)30, (byte)6, vMsg);
    }

    /// <summary>
    ///  回傳遊戲桌面
    /// </summary>
    /// <param name="vObject"></param>
    protected void Button_SlotClearing(object vObject)
    {
        // Closes the UI given as the argument and opens the lobby. Rcv_Quit passes this table's
        // own UI.
        eUI vId = (eUI)vObject;
        GameInfo.UIMgr.CloseUI(vId);
        GameInfo.UIMgr.OpenUI(eUI.Lobby);
    }

    /// <summary>
    ///  開啟購卡面板
    /// </summary>
    /// <param name="vInfo"></param>
    public void WaitBuyCard(rUI_Bingo vInfo)
    {
        // vInfo.Sec is the time already gone in a 30-second window, so 12 elapsed gives an
        // 18-second countdown with no end action. When cards were already bought, the view moves
        // straight to the main page.
        mStage = Const_Bingo.Stage.BuyCard;
        int vSec = vInfo.Sec;
        vSec = 30 - vSec;
        for (int i = 0; i < mBuyCard_Label.Length; i++)
        {
            mBuyCard_Label[i].text = (mSingleCardMoney * (i + 1)).ToString();
        }
        mBuy_Obj.transform.localPosition = Vector3.zero;
        SetCountDown(vSec, mBuyCountDown_Obj, mBuyNumCtDown_Obj, mNum_BuyCountDown, mBuyCtDown_Pos, null);
        if (vInfo.BuyCount > 0)
        {
            MoveToStart();
        }
    }

    /// <summary>
    ///  遊戲中
    /// </summary>
    /// <param name="vInfo"></param>
    public void WaitStartUp(rUI_Bingo vInfo)
    {
        // Joining during the draw: the balls drawn so far are replayed into mList, the ball list
        // and the card marks, then InitStartUp sets the stage and shows the cards.
        mBuy_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        mGame_Obj.transform.localPosition = Vector3.zero;
        mIsBuyFinish = true;
        for (int i = 0; i < vInfo.Count; i++)
        {
            mList.Add(vInfo.Ball[i]);
            mBallList.Add(vInfo.Ball[i].Number);
            CheckNumber(vInfo.Ball[i].Number);
        }
        InitStartUp();
    }

    /// <summary>
    ///  當下比賽圍中帶入資料
    /// </summary>
    /// <param name="vInfo"></param>
    public void DoInTo(rUI_Bingo vInfo)
    {

        // The price is set before InitGame because InitGame fills the buy labels from it. Card IDs
        // are then looked up in mData_Bingo, which LoadData must have filled.
        TableID = vInfo.TableID;
        mSingleCardMoney = vInfo.SingleCard;
        InitGame();
        if (vInfo.BuyCount > 0)
        {
            mBuyCount = (byte)vInfo.BuyCount;
            for (int i = 0; i < vInfo.BuyCount; i++)
            {
                mCard[i] = mData_Bingo.GetTableByID(vInfo.Card[i]);
            }
        }
        // Bingo is handled like StartUp, so a player joining on the winner screen sees the draw
        // state. Afterwards table info and status are requested, and their replies refresh the
        // counters and the countdown.
        switch (vInfo.Status)
        {
            case (byte)Const_Bingo.Stage.BuyCard:
                WaitBuyCard(vInfo);
                break;
            case (byte)Const_Bingo.Stage.StartUp:
            case (byte)Const_Bingo.Stage.Bingo:
                WaitStartUp(vInfo);
                break;
        }
        Send_TableInfo();
        Send_Status();
    }

    /// <summary>
    ///  回話購卡
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_BuyCard(ByteArrayBuffer vMsg)
    {
        // Message: a count byte, then one short card ID per card. The count is also kept as the
        // amount auto-buy will repeat.
        mBuyCount = vMsg.ReadByte();
        mBuyCardRecord = mBuyCount;
        // Each confirmed purchase uses up one auto round. The input shows what is left, and
        // auto-buy turns itself off at zero.
        if (mIsAuto && mAutoCount > 0)
        {
            mAutoCount -= 1;
            mAutoInput.value = mAutoCount.ToString();
            if (mAutoCount == 0)
            {
                SetAutoStop();
            }
        }

        for (int i = 0; i < mBuyCount; i++)
        {
            // The ID is stored on the slot and then the slot is replaced by the table's card with
            // that ID.
            mCard[i].ID = vMsg.ReadShort();
            mCard[i] = mData_Bingo.GetTableByID(mCard[i].ID);
        }
        // Shows the first pair, fills all ten previews (unbought slots stay cleared) and slides
        // from the buy panel to the main page.
        mIsShowTable = true;
        SetBtnColor(false);
        PreViewChange((byte)1);
        for (int i = 0; i < mPreview_Card.Length; i++)
        {
            mPreview_Card[i].Card = mCard[i];
        }
        MoveToStart();
    }

    /// <summary>
    ///  回話號碼發送
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_StartUp(ByteArrayBuffer vMsg)
    {
        // The first ball of a draw moves the table into StartUp even when no StartUp status was
        // seen.
        if (mStage != Const_Bingo.Stage.StartUp)
        {
            InitStartUp();
        }

        mCountDown_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        rBingoBall vBall;
        vBall = new rBingoBall();
        // Message: ball index, ball number, then the number of balls still to be drawn, each one
        // byte. The remaining count also drives the bonus value.
        vBall.Index = vMsg.ReadByte();
        vBall.Number = vMsg.ReadByte();
        mFinalCountDown = vMsg.ReadByte();
        mList.Add(vBall);
        DoSetBonusNum(mTotalBuyCount, (byte)mFinalCountDown);
        // Notices are shown when 10 balls remain and for each of the last five.
        if (mFinalCountDown == 10)
        {
            string vMsg_1 = string.Format(Const_Common.GetDataString("50906"), mFinalCountDown);
            GameInfo.BubbleMsgMgr.AddMsg(vMsg_1, "[FFFF00]", 2f);
        }
        if (mFinalCountDown > 0 && mFinalCountDown <= 5)
        {
            string vMsg_2 = string.Format(Const_Common.GetDataString("50906"), mFinalCountDown);
            GameInfo.BubbleMsgMgr.AddMsg(vMsg_2, "[FFFF00]", 2f);
        }
        // After adding, the list length should equal the ball's index. If balls 1..4 are known and
        // index 6 arrives, the list has 5 entries, so the full list is requested and this ball is
        // not animated.
        if (vBall.Index != mList.Count)
        {
            Send_BallInfo();
            return;
        }
        mErine_Anim.Play();
        mAud_Rock.Play();
        MoveBall();
    }

    /// <summary>
    ///  回話遊戲狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_Status(ByteArrayBuffer vMsg)
    {
        // Message: status byte, then seconds already gone in that phase.
        byte vStatus = vMsg.ReadByte();
        byte vSec = vMsg.ReadByte();
        float vCountDown = 0;
        switch (vStatus)
        {
            case (byte)Const_Bingo.Stage.BuyCard:
                // A repeat BuyCard status during a window where cards are already held keeps them.
                // Otherwise a new round starts: InitGame runs and the buy panel is shown.
                bool vKeepCards = mStage == Const_Bingo.Stage.BuyCard && mBuyCount > 0;
                mStage = Const_Bingo.Stage.BuyCard;
                GameInfo.UIMgr.CloseUI(eUI.QuitTip);
                if (!vKeepCards)
                {
                    InitGame();
                    mBuy_Obj.transform.localPosition = Vector3.zero;
                }
                // The buy window is 30 seconds and the StartUp countdown 5. Five seconds gone in
                // the buy window leaves 25. Every BuyCard status also gives auto-buy a chance to
                // purchase.
                vCountDown = 30 - vSec;
                SetCountDown(vCountDown, mBuyCountDown_Obj, mBuyNumCtDown_Obj, mNum_BuyCountDown, mBuyCtDown_Pos, null);
                DoAutoBuyCard();
                break;
            case (byte)Const_Bingo.Stage.StartUp:
                GameInfo.UIMgr.CloseUI(eUI.QuitTip);
                InitStartUp();
                vCountDown = 5 - vSec;
                SetCountDown(vCountDown, mCountDown_Obj, mNumCtDown_Obj, mNum_CountDown, mCtDown_Pos, StartBall);
                break;
        }
    }

    /// <summary>
    ///  桌資訊回話
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_TableInfo(ByteArrayBuffer vMsg)
    {
        // Message: player count byte, prize int, total cards sold int. The sold total is kept for
        // later bonus updates.
        byte vPlayerCount = vMsg.ReadByte();
        int vPrize = vMsg.ReadInt();
        int vTotalCount = vMsg.ReadInt();
        UI.People.Value = vPlayerCount;
        UI.Prize.Value = vPrize;
        mTotalBuyCount = vTotalCount;
        DoSetBonusNum(vTotalCount);
    }

    /// <summary>
    ///  號碼回話
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_BallInfo(ByteArrayBuffer vMsg)
    {
        // Replaces the ball state completely, then re-marks each ball on the cards. Marks already
        // set stay set.
        mList.Clear();
        mBallList.Init();
        byte vCount = vMsg.ReadByte();
        for (int i = 0; i < vCount; i++)
        {
            rBingoBall vBall;
            vBall = new rBingoBall();
            vBall.Index = vMsg.ReadByte();
            vBall.Number = vMsg.ReadByte();
            mList.Add(vBall);
            mBallList.Add(vBall.Number);
            CheckNumber(vBall.Number);
        }
    }

    /// <summary>
    ///  Bonus 切換
    /// </summary>
    public void Rcv_BonusSwitch(byte vKind)
    {
        // 0 hides the bonus counter and its background, 1 shows both; other values change nothing.
        // DoSetBonusNum skips work while the counter is hidden.
        switch (vKind)
        {
            case 0:
                if (UI.Bonus != null)
                {
                    UI.Bonus.gameObject.SetActive(false);
                }
                if (UI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/05Background") != null)
                {
                    UI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/05Background").gameObject.SetActive(false);
                }
                break;
            case 1:
                if (UI.Bonus != null)
                {
                    UI.Bonus.gameObject.SetActive(true);
                }
                if (UI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/05Background") != null)
                {
                    UI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/05Background").gameObject.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    ///  離開桌面
    /// </summary>
    public void Rcv_Quit(ByteArrayBuffer vMsg)
    {
        // Four int fields are read and not used. Then the stage becomes Quit, coin effects stop
        // and the view returns to the lobby.
        vMsg.ReadInt();
        vMsg.ReadInt();
        vMsg.ReadInt();
        vMsg.ReadInt();
        Stage = Const_Bingo.Stage.Quit;
        GameInfo.GoldCoinMgr.Stop();
        GameInfo.UIMgr.CloseUI(eUI.QuitTip);
        Button_SlotClearing(mUI.UI);
        Const_Common.SetTopBarIcon(0);
    }

    /// <summary>
    ///  bingo, lose
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_Bingo(ByteArrayBuffer vMsg)
    {
        mStage = Const_Bingo.Stage.Bingo;
        mCountDown_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        // A winner ID of 0 means no bingo this round: only the no-bingo sound and lose animation
        // play, and the rest of the message is not read.
        mBingoPlayerID = vMsg.ReadInt();
        if (mBingoPlayerID == 0)
        {
            mAud_NoBingo.Play();
            mLose_Obj.transform.localPosition = Vector3.zero;
            mLose_Anim.Stop();
            mLose_Anim.Play();
            return;
        }
        // Message order: card ID short, name length byte, name, prize int, JP flag byte, JP amount
        // int, count of winning cell indexes, then the indexes.
        int vCardID = vMsg.ReadShort();
        byte vStrLen = vMsg.ReadByte();
        string vPlayerName = vMsg.ReadString(vStrLen);
        int vPrizeMoney = vMsg.ReadInt();
        mIsGetJp = vMsg.ReadByte();
        mJpMoney = vMsg.ReadInt();
        mBingo_Card.Card = mData_Bingo.GetTableByID(vCardID);
        byte vBingoCount = vMsg.ReadByte();
        for (int i = 0; i < vBingoCount; i++)
        {
            int vIdx = vMsg.ReadByte();
            mBingo_Card.SetBingoNumber(vIdx);
        }
        // The winning card is rebuilt from the card table, so every drawn ball is checked against
        // it again to show its hits.
        for (int i = 0; i < mList.Count; i++)
        {
            byte vNumber = mList[i].Number;
            mBingo_Card.CheckNumber(vNumber);
        }
        mSymbol.LoadHeadPic(mBingoPlayerID);
        mName.text = vPlayerName;
        mBingo_Obj.transform.localPosition = new Vector3(0, 0, 0);
        mBingo_Anim.Stop("UI_03_A");
        mBingo_Anim.Play("UI_03_A");
        mNum_GetJPPrize.Value = vPrizeMoney;
        mGetJPPrize_Obj.transform.localScale = new Vector3(0, 0, 0);
        mGetJPPrize_Obj.transform.localPosition = mBingoMoneyPos;
        // The bingo prize is shown in the lower spot, growing from zero to 0.65 scale over half a
        // second.
        TweenScale.Begin(mGetJPPrize_Obj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));
        // A local winner always reaches ShowJPEffect after 3 seconds and has the bingo prize
        // recorded. For other winners the JP step runs only when the JP flag is set; otherwise the
        // table resets after 10 seconds.
        if (mBingoPlayerID == GameInfo.RoleMgr.PlayerID)
        {
            SetDelayByTime(mStage, 3f, ShowJPEffect);
            DoRecord(vPrizeMoney, false);
        }
        else
        {
            if (mIsGetJp == 0)
            {
                SetDelayByTime(mStage, 10f, ReStart);
            }
            else
            {
                SetDelayByTime(mStage, 3f, ShowJPEffect);
            }
        }
        mAud_Bingo.Play();
    }
    // 更新金幣
    public void Rcv_UpdateCoin(ByteArrayBuffer vMsg)
    {
        mPlayerNowMoney = vMsg.ReadInt();
        Debug.Log("mPlayerNowMoney =" + mPlayerNowMoney);
        if (mPlayerMoney != null)
        {
            mPlayerMoney.text = (mPlayerNowMoney).ToString();
        }
        InitTableColr();
    }

    /// <summary>
    ///  動畫放完換下一個(JP特效)
    /// </summary>
    private void ShowJPEffect()
    {
        // Any non-zero JP flag is treated as 1, which indexes mJPEffName.
        int vKind = mIsGetJp;
        if (vKind > 1)
            vKind = 1;
        // With no JP, Random.Range(0,100) gives 0..99, so about 90 in 100 calls go straight to a
        // 10-second ReStart. The others play the miss animation with the lose sound. Other
        // players' non-JP wins never reach this method.
        if (vKind == 0 && UnityEngine.Random.Range(0, 100) >= 10)
        {
            SetDelayByTime(mStage, 10f, ReStart);
        }
        else
        {
            mNum_GetJPPrize.Value = 0;
            mGetJPPrize_Obj.transform.localScale = new Vector3(0, 0, 0);
            mGetJPPrize_Obj.transform.localPosition = mJPMoneyPos;
            mJP_Anim.Stop();
            mBingoJP_Obj.transform.localPosition = new Vector3(0, 0, 0);
            mJP_Anim.Play(mJPEffName[vKind]);
            // A JP win shows the coin effect one second later and records the JP amount for the
            // local winner.
            if (vKind == 1)
            {
                SetDelayByTime(mStage, 1f, ShowEffectCoin);
                mAud_Win.Play();
                if (mBingoPlayerID == GameInfo.RoleMgr.PlayerID)
                {
                    DoRecord(mJpMoney, true);
                }
            }
            else
            {
                mAud_Lose.Play();
            }
        }
    }

    /// <summary>
    ///  重新開始(繼續購卡)
    /// </summary>
    private void ReStart()
    {
        // If a new buy window has already begun, the reset is skipped so that round's state and
        // purchase are not wiped.
        if (Stage == Const_Bingo.Stage.BuyCard)
        {
            return;
        }
        InitGame();
    }

    /// <summary>
    ///  斷線回復
    /// </summary>
    private void OffLineReStart()
    {
        // Builds a one-byte status buffer in memory and passes it to Rcv_Status as if it had come
        // from the server.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(1);
        Rcv_Status(vMsg);
    }

    /// <summary>
    ///  移動回遊戲區域
    /// </summary>
    private void MoveToStart()
    {
        // The wait art is updated on every call. The slide from buy panel to main page only plays
        // once per round.
        ShowWait();
        if (mIsBuyFinish)
        {
            return;
        }
        for (int i = 0; i < mSelectEff_Obj.Length; i++)
        {
            mSelectEff_Obj[i].SetActive(false);
        }
        TweenPosition.Begin(mBuy_Obj, 1f, new Vector3(-1200, 0, 0));
        mGame_Obj.transform.localPosition = new Vector3(1200, 0, 0);
        TweenPosition.Begin(mGame_Obj, 1f, Vector3.zero);
        mIsBuyFinish = true;
    }

    /// <summary>
    ///  檢查號碼
    /// </summary>
    /// <param name="vNumber"></param>
    public void CheckNumber(int vNumber)
    {
        // With no cards bought there is nothing to mark.
        if (mBuyCount == 0)
        {
            return;
        }
        for (int i = 0; i < mCard.Length; i++)
        {
            // The displayed pair's slots come from mBtnIndex. Pair 3 means slots 4 and 5, and with
            // mBtnIndex 0 no slot matches.
            int vIndex1 = (mBtnIndex * 2) - 2;
            int vIndex2 = (mBtnIndex * 2) - 1;
            for (int j = 0; j < mCard[i].Grid.Length; j++)
            {
                // Every matching cell in all ten slots is flagged and marked on its preview. The
                // main-page cards are marked only for the pair on screen.
                if (mCard[i].Grid[j].Number == vNumber)
                {
                    mCard[i].Grid[j].IsHit = true;
                    mPreview_Card[i].SetHit(j, vNumber);
                    if (i == vIndex1)
                    {
                        mGame_Card[0].SetHit(j, vNumber);
                    }
                    if (i == vIndex2)
                    {
                        mGame_Card[1].SetHit(j, vNumber);
                    }
                }
            }
        }
    }

    /// <summary>
    ///  取UI
    /// </summary>
    /// <returns></returns>
    private TUI_Bingo GetUI()
    {
        return (TUI_Bingo)mUI;
    }

    /// <summary>
    ///  設定預覽賓果卡按鈕顏色
    /// </summary>
    /// <param name="vIsInit"></param>
    private void SetBtnColor(bool vIsInit)
    {
        // Reset mode gives every button its normal sprite and white color. Otherwise a pair button
        // turns gray when its first card is unbought: with 3 cards, button 2 (needs 3) stays white
        // and button 3 (needs 5) turns gray. ALL turns gray only with no cards.
        if (vIsInit)
        {
            InitPreviewBtn();
            for (int i = 1; i < mButton.Length; i++)
            {
                mButton[i].color = Color.white;
            }
        }
        else
        {
            for (int i = 1; i < mButton.Length; i++)
            {
                if ((i * 2) - 1 > mBuyCount)
                    mButton[i].color = Color.gray;
                else
                    mButton[i].color = Color.white;
            }
            if (mBuyCount == 0)
            {
                mButton[0].color = Color.gray;
            }
            else
            {
                mButton[0].color = Color.white;
            }
        }
    }

    /// <summary>
    ///  初始化預覽按鈕
    /// </summary>
    private void InitPreviewBtn()
    {
        // Index 0 is ALL and 1..5 are the pairs, matching the normal-sprite row of mBtnName.
        for (int i = 0; i < mButton.Length; i++)
        {
            mButton[i].spriteName = mBtnName[(int)0][i];
        }
    }

    /// <summary>
    ///  初始化畫面顏色
    /// </summary>
    private void InitTableColr()
    {
        // Grays each buy button whose total cost is more than the coins held. With 250 coins at 50
        // per card, buttons for 6 or more cards turn gray.
        for (int i = 0; i < mBuyCard_Sprite.Length; i++)
        {
            int vCost = (i + 1) * mSingleCardMoney;
            if (mPlayerNowMoney < vCost)
            {
                mBuyCard_Sprite[i].color = Color.gray;
            }
            else
            {
                mBuyCard_Sprite[i].color = Color.white;
            }
        }
    }

    /// <summary>
    ///  賓果遊戲開始
    /// </summary>
    private void InitStartUp()
    {
        // Marks the draw phase, shows the first pair and all previews, hides the buy countdown and
        // moves to the main page if that has not happened yet.
        mStage = Const_Bingo.Stage.StartUp;
        mIsShowTable = true;
        SetBtnColor(false);
        PreViewChange((byte)1);
        for (int i = 0; i < mPreview_Card.Length; i++)
        {
            mPreview_Card[i].Card = mCard[i];
        }
        mBuyCountDown_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        SetErine("", false);
        MoveToStart();
    }

    /// <summary>
    ///  出現等待動畫
    /// </summary>
    private void ShowWait()
    {
        // The wait art appears only when the player holds no cards, so watchers see it during the
        // draw.
        if (mBuyCount == 0)
        {
            mWait_Obj.transform.localPosition = mWait_Pos;
        }
        else
        {
            mWait_Obj.transform.localPosition = new Vector3(0, 2000, 0);
        }
    }

    public void SetPrize(byte iKind, ulong iValue)
    {
        // Only kind 10 is acted on: the JP number counts from its current value to the new one.
        // The value is cast from ulong to int.
        if (iKind == 10)
        {
            mNum_JPPrize.NumJumper(mNum_JPPrize.Value, (int)iValue);
        }
    }

    /// <summary>
    ///  結算獎金效果金幣特效
    /// </summary>
    private void ShowEffectCoin()
    {
        // Runs a 3-second coin effect, shows the JP amount in the upper spot, grows the prize art
        // and resets the table 8 seconds later.
        DoEffect("Effect_Coin", 3f);
        mNum_GetJPPrize.Value = mJpMoney;
        TweenScale.Begin(mGetJPPrize_Obj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));
        SetDelayByTime(mStage, 8f, ReStart);
    }

    /// <summary>
    ///  特效物件路徑
    /// </summary>
    /// <param name="vName"></param>
    /// <param name="vTime"></param>
    public void DoEffect(string vName, float vTime)
    {
        StartCoroutine(Load_Effect(vName, vTime));
    }

    private IEnumerator Load_Effect(string vName, float vTime)
    {
        // Loads the named effect from the language's Bingo effect folder. Setting parent keeps
        // world position and changes the local values, so the saved local position, rotation and
        // scale are put back to keep the effect's own layout under the shell. It is drawn at
        // sorting order 1 and destroyed after vTime seconds.
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/UIs/Effects/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, false, true));
        GameObject vEff = vObj.Obj as GameObject;
        if (vEff != null)
        {
            Vector3 pos = vEff.transform.localPosition;
            Vector3 rot = vEff.transform.localEulerAngles;
            Vector3 sca = vEff.transform.localScale;
            vEff.transform.parent = mUI.Shell.Transform;
            vEff.transform.localPosition = pos;
            vEff.transform.localEulerAngles = rot;
            vEff.transform.localScale = sca;
            vEff.GetComponent<Renderer>().sortingOrder = 1;
            Destroy(vEff, vTime);
        }
        vObj.Dispose();
    }

    /// <summary>
    ///  開啟設定面板
    /// </summary>
    public void DoOpenUI_Setting()
    {
        return;
    }

    /// <summary>
    ///  開啟遊戲說明面板
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_OpenInfo(object vObject)
    {
        // Opens the game info panel for game type 16 with a close callback and closes the settings
        // panel.
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(16, Button_SlotDataInfo_Close, ""));
        GameInfo.UIMgr.CloseUI(eUI.SlotSetting);
    }

    /// <summary>
    ///  開啟遊戲介紹面板
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_OpenIntroduce(object vObject)
    {
        string vWeb = string.Empty;
        // Builds the hint page address from the web server address and the game's hint name.
        // Languages other than kind 1 get the EN suffix.
        if (GameInfo.LangKind == 1)
        {
            vWeb = string.Format("http://{0}/DC_Slot/Hint/{1}", GameInfo.RoleMgr.WebIP, Const_Common.GetSlotHint(GameInfo.RoleMgr.GameKind));
        }
        else
        {
            vWeb = string.Format("http://{0}/DC_Slot/Hint/{1}", GameInfo.RoleMgr.WebIP, Const_Common.GetSlotHint(GameInfo.RoleMgr.GameKind) + "EN");
        }
        Debug.Log(vWeb);
        Tools.openWeb(vWeb, null);
    }

    /// <summary>
    ///  關閉設定面板
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_CloseSetting(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.SlotSetting);
    }

    /// <summary>
    ///  關閉遊戲說明
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_SlotDataInfo_Close(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.SlotDataInfo);
    }

    /// <summary>
    ///  讀取紀錄
    /// </summary>
    private void LoadPrizeRecord()
    {
        // The file name is the language name plus player ID, so each language and player keeps a
        // separate history. A missing file leaves the list as loaded so far.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/Save/";
        string vName = Const_Common.Langeage_Name[GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        byte[] vInfo = Tools.Load(vPath, vName, 0);
        if (vInfo == null)
        {
            return;
        }
        rSlotPrizeRecord[] vRecords = Tools.DeserializeObject<rSlotPrizeRecord[]>(System.Text.Encoding.UTF8.GetString(vInfo));
        for (int i = 0; i < vRecords.Length; i++)
        {
            mPrizeList.Add(vRecords[i]);
        }
    }

    /// <summary>
    ///  存記錄
    /// </summary>
    private void SavePrizeRecord()
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/Save/";
        string vName = Const_Common.Langeage_Name[GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        // The whole list is serialized and written each time, replacing the file.
        string vConverted = Tools.SerializeObject(mPrizeList.ToArray());
        Tools.Save(vPath, vName, System.Text.Encoding.UTF8.GetBytes(vConverted), 0);

        TUI_Common vUI = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
    }

    /// <summary>
    ///  紀錄獎金
    /// </summary>
    /// <param name="vMoney"></param>
    /// <param name="vIsJpPrize"></param>
    private void DoRecord(int vMoney, bool vIsJpPrize)
    {
        string vTime = "";
        string vInfo = "";
        string vPrized = "";
        string vCoin = vMoney.ToString();
        // The time is written as MM/dd HH:mm from server time. The info field is the single-card
        // price and table ID joined by a dash, and the label text depends on whether this was a JP
        // prize.
        vTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        vInfo = mSingleCardMoney.ToString() + "-" + TableID;
        if (vIsJpPrize)
        {
            vPrized = Const_Common.GetDataString("50904");
        }
        else
        {
            vPrized = Const_Common.GetDataString("50905");
        }
        // At 1000 entries every record moves down one place, the oldest drops out and the new one
        // fills the last slot, so the count stays 1000. Otherwise the record is appended.
        if (mPrizeList.Count >= 1000)
        {
            for (int i = 0; i < mPrizeList.Count; i++)
            {
                if (i != mPrizeList.Count - 1)
                {
                    mPrizeList[i] = mPrizeList[i + 1];
                }
                else
                {
                    mPrizeList[i] = new rSlotPrizeRecord(vTime, vInfo, vPrized, vCoin);
                }
            }
        }
        else
        {
            mPrizeList.Add(new rSlotPrizeRecord(vTime, vInfo, vPrized, vCoin));
        }
        SavePrizeRecord();
    }

    /// <summary>
    ///  大金幣加號功能
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_MoneyPlus(object vObject)
    {
        GameInfo.GameMgr.OpenShop(null);
    }

    #region =====自動購卡功能=====
    private void Button_Auto(object vObject)
    {
        // Auto-buy needs a purchase to repeat. Without one a notice is shown; if the repeat costs
        // more than the coins held, auto-buy is turned off.
        if (mBuyCardRecord == 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("60132"), "[FFFF00]", 1f);
            return;
        }
        if (mPlayerNowMoney < mBuyCardRecord * mSingleCardMoney)
        {
            SetAutoStop();
            return;
        }
        // A round count of 0 in the input leaves the toggle unchanged.
        if (mAutoInput.value.ToInt() == 0)
            return;
        mIsAuto = !mIsAuto;
        // Turning on reads the round count, locks the input and tries a purchase right away, in
        // case the buy window is already open.
        if (mIsAuto)
        {
            mAutoBg.spriteName = "Button_02" + GameInfo.RoleMgr.LanguageString;
            mAutoCount = mAutoInput.value.ToInt();
            mAutoBox.enabled = false;
            DoAutoBuyCard();
        }
        else
        {
            SetAutoStop();
        }
    }
    /// <summary>
    /// Puts back the off sprite and unlocks the round input. The remaining count is kept.
    /// </summary>
    private void SetAutoStop()
    {
        mIsAuto = false;
        mAutoBg.spriteName = "Button_01" + GameInfo.RoleMgr.LanguageString;
        mAutoBox.enabled = true;
    }
    private void DoAutoBuyCard()
    {
        // Buys only in an open buy window, once per round (no cards yet), with auto on, a count to
        // repeat and rounds left. A short balance turns auto-buy off instead.
        if (Stage != Const_Bingo.Stage.BuyCard)
            return;
        if (mBuyCount > 0)
            return;
        if (mIsAuto == false)
            return;
        if (mBuyCardRecord == 0)
            return;
        if (mAutoCount == 0)
            return;
        if (mPlayerNowMoney < mBuyCardRecord * mSingleCardMoney)
        {
            SetAutoStop();
            return;
        }
        // Repeats the last confirmed count. The reply comes through Rcv_BuyCard, which uses up one
        // round.
        mSelectIndex = mBuyCardRecord;
        Send_BuyCard();
    }
    #endregion

    #region =====更新玩家金錢=====
    public void DoChangeCoin(object vValue = null)
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // Sends an empty coin-refresh request.
        GameInfo.NetMgr.SendMessage((byte)30, (byte)17, vMsg);
    }
    #endregion

    #region =====問題單-2017/06/08-6169=====
    public void DoSetBonusNum(int vSellNum, byte vBallNowNum = 30)
    {
        // Nothing is computed while the bonus counter is hidden by Rcv_BonusSwitch.
        if (UI.Bonus != null && !UI.Bonus.gameObject.activeSelf)
        {
            return;
        }
        // The rate level comes from cards sold and picks a row of mBallLevel, so it must be 1..6.
        byte vRateLevel = mData_Bonus.GetRateLevel(vSellNum);
        // The remaining count becomes the drawn count. With the default 30 remaining, 0 are drawn;
        // with 12 remaining, 18 are drawn.
        byte vNowBallNum = (byte)(30 - vBallNowNum);
        ushort vIDbyBallNum = mData_Bonus.GetDataIDByBallNum(vNowBallNum);
        // A data ID outside 1..21 shows a zero bonus.
        if (vIDbyBallNum == 0 || vIDbyBallNum > 21)
        {
            UI.Bonus.Value = 0;
            return;
        }
        byte vRate = mBallLevel[vRateLevel - 1][vIDbyBallNum - 1];
        // The bonus is the current JP number times the rate percent, using integer math. A JP of
        // 50000 at rate 20 shows 10000.
        UI.Bonus.Value = mNum_JPPrize.Value * vRate / 100;
    }
    #endregion

    private void DoDisConnectReciprocal()
    {
        // A ping age of 20000 or more sets the flag once. When the age drops back below, the flag
        // clears and one quit request is sent.
        if (!mDisConnectIsSendQuit && GameInfo.NetMgr.LastPingTick >= 20000L)
        {
            mDisConnectIsSendQuit = true;
        }
        if (GameInfo.NetMgr.LastPingTick < 20000L && mDisConnectIsSendQuit)
        {
            mDisConnectIsSendQuit = false;
            DoQuit();
        }
        // CheckConnectTick counts down each frame. When it reaches zero the network status is set
        // to 5, the socket is closed, the network indicator hidden and a one-button message opened
        // whose button calls ReLogin.
        if (GameInfo.NetMgr.CheckConnectTick > 0)
        {
            GameInfo.NetMgr.CheckConnectTick -= Time.deltaTime;
            if (GameInfo.NetMgr.CheckConnectTick <= 0)
            {
                GameInfo.NetMgr.Status = 5;
                GameInfo.NetMgr.Socket.Close();
                GameInfo.UIMgr.HideNet();
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", "網路不穩!!\n請確認網路流暢後再重新連線", "重新連線", GameInfo.GameMgr.ReLogin, false, 0, null));
            }
        }
    }
}
