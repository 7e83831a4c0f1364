/*
 * Runs the client side of a dragon-versus-tiger betting table. The Init coroutine binds the table
 * widgets and loads the card, effect and chip assets. Server stage messages then drive each round
 * through Rcv_GameStage: reset and deal face-down cards, run the betting clock, flip the two
 * cards, move chips to the winning areas and update the result roads. Bets go out through
 * Button_DoBet and are confirmed in Rcv_DoBet, while Rcv_OtherPlayerBet checks the server's
 * per-area, per-chip counts against mAllAreaCoinCount and mBetChipControl so no chip is drawn
 * twice. Update does nothing until SetServerStatus marks the table as entered.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;
using System.Linq;
using Spine.Unity;
using System;
using static Const_DTFight;

/// <summary>
/// Many base-class hooks are overridden with empty bodies here; the table's real work runs through
/// its own Rcv_ and Button_ handlers and the coroutines they start.
/// </summary>
public class ODTFight : OBaseTableGame
{
    /// <summary>
    /// Only the ActionKind property reads or writes this; every stage check in this class uses
    /// mNowGameKind instead.
    /// </summary>
    private Const_DTFight.eDTFActionKind mActionKind;

    /// <summary>		
    /// 目前遊戲階段
    /// </summary>
    private Const_DTFight.eDTFActionKind mNowGameKind;

    /// <summary>
    /// 飞行金币
    /// </summary>
    private OUIFlyCoin mFlyCoin;

    /// <summary>
    /// 玩家下注選項欄NGUI Ref
    /// </summary>
    private GameObject mItem_Bet;

    /// <summary>
    /// 玩家下注選項欄NGUI Ref包裝類
    /// </summary>
    private OUIDTFightBetTable mBetInfo;

    /// <summary>
    /// 時鐘NGUI Ref包裝類
    /// </summary>
    private rCowCowClock mClock;

    /// <summary>
    /// 下注区域玩家自己下注筹码的值
    /// </summary>
    public int[] mSelfBetValue;

    /// <summary>
    /// 下注区域玩家筹码的值
    /// </summary>
    private int[] mBetValue;

    /// <summary>
    /// 牌桌下注區域，Lable的物件管理器
    /// </summary>
    private UILabel[] mAreaBetValue;

    /// <summary>
    /// 玩家下注區域，Lable的物件管理器
    /// </summary>
    private UILabel[] mPlayerBetValue;

    /// <summary>
    /// 各下注區域輸贏狀態
    /// </summary>
    private byte[] mAreaWinLose;

    /// <summary>
    /// 伺服器回傳玩家贏得資料
    /// </summary>
    public rDTFPlayerWinData mPlayerWinData;

    /// <summary>
    /// 区域玩家所下筹码的值
    /// </summary>
    private ushort[][] mAllAreaCoinCount;

    /// <summary>
    /// 玩家筹码的值,回弹用
    /// </summary>
    private ushort[][] mSelfCoinCount;

    /// <summary>
    /// 下注筹码动画控制
    /// </summary>
    private byte[][] mBetChipControl;

    /// <summary>
    /// 下注筹码区域
    /// </summary>
    private GameObject[] mBetContainer;

    /// <summary>
    /// 洗牌所剩張數
    /// </summary>
    private UILabel mLessLabel;

    /// <summary>
    /// 洗牌所用張數
    /// </summary>
    private UILabel mUseLabel;

    /// <summary>
    /// 牌桌頁面相關資訊
    /// </summary>
    public BaccaratTalbeInfo mTalbeInfo;

    /// <summary>
    /// 猜路(莊)精靈
    /// </summary>
    private UISprite[] mGuessRoadSprite_Banker;

    /// <summary>
    /// 猜路(閒)精靈
    /// </summary>
    private UISprite[] mGuessRoadSprite_Player;

    /// <summary>
    /// 龍虎板頁面相關資訊
    /// </summary>
    public OUIResultData mTableResult;

    /// <summary>		
    /// 洗牌餘剩數
    /// </summary>
    private ushort mReShuffle = 0;

    /// <summary>		
    /// 特效名稱
    /// </summary>
    private string[] mEffectString = new string[3]{
        "Spine_DTOpen",
        "Spine_DWin",
        "Spine_Twin"
    };

    /// <summary>
    /// 猜路紅色精靈名稱
    /// </summary>
    private string[] mRedString = new string[3]{
        "Baccarat_info_red_1",
        "Baccarat_info_red_2",
        "Baccarat_info_red_3"
    };

    /// <summary>
    /// 猜路藍色精靈名稱
    /// </summary>
    private string[] mBlueString = new string[3]{
        "Baccarat_info_blue_1",
        "Baccarat_info_blue_2",
        "Baccarat_info_blue_3"
    };

    /// <summary>
    /// 牌的位置
    /// </summary>
    private float[] mCardPos = new float[2] { -36.0f, 47.0f };

    /// <summary>
    /// 各下注區域籌碼散佈範圍
    /// </summary>
    public float[] mBetZone = new float[12] { -180.0f, 220.0f, 62.0f, -45.0f, -229.0f, 158.0f, 62.0f, -45.0f, -333.0f, 375.0f, 32.0f, -42.0f };

    /// <summary>
    /// 下注區域數量
    /// </summary>
    private readonly byte mMaxBetAreaNum = 3;

    /// <summary>
    /// 每堆牌數
    /// </summary>
    private readonly byte mMaxCardNum = 2;

    /// <summary>
    /// 發牌移動時間
    /// </summary>
    private readonly float mCardMoveTime = 0.5f;

    /// <summary>
    /// 牌堆數量
    /// </summary>
    private readonly byte mMaxDeckNum = 2;

    /// <summary>
    /// 是否需向伺服器索取在線玩家資訊
    /// </summary>
    private bool mCanRcvPlayerInfo = true;

    /// <summary>
    /// 在線玩家資訊
    /// </summary>
    private List<rCowCowPlayerInfo> mPlayerInfoList = new List<rCowCowPlayerInfo>();

    /// <summary>
    /// 牌移動量
    /// </summary>
    private float[] mCardMoveAct = new float[2] { -11.0f, -11.0f };

    /// <summary>
    /// 牌階段
    /// </summary>
    private byte[] mCardStage = new byte[2];

    #region 撲克牌相關
    /// <summary>		
    /// 撲克牌卡片原貼圖資訊
    /// </summary>
    private UITexture[] mPokeCard_Tex;

    /// <summary>		
    /// 撲克牌物件
    /// </summary>
    private rCardObj_DTF[] mCard;
    #endregion

    #region 翻牌機相關
    /// <summary>
    /// 牌桌翻牌機NGUIRef
    /// </summary>
    private GameObject mThrowCard;
    #endregion

    #region 贏錢動畫相關
    /// <summary>
    /// 牌桌贏錢閃燈NGUI Ref包裝類
    /// </summary>
    private rBetArea_DTF[] mBetArea;

    /// <summary>
    /// 獲勝特效
    /// </summary>
    private GameObject[] mWinEffect;

    /// <summary>
    /// 牌桌獲勝特效
    /// </summary>
    private SkeletonAnimation[] EffectAni;
    #endregion

    /// <summary>		
    /// 遊戲進行精靈顯示
    /// </summary>
    private UISprite mStageKind;

    /// <summary>		
    /// 遊戲是否進行下注精靈顯示
    /// </summary>
    private UISprite mBetTimeSprite;

    /// <summary>
    /// 目前遊戲結果
    /// </summary>
    private byte mNowGameResult = 0;

    /// <summary>
    /// 按鈕資訊
    /// </summary>
    private GameObject mButton_Info;

    /// <summary>
    /// 目前遊戲階段
    /// </summary>
    private byte mGameStageKind = 0;

    /// <summary>
    /// 洗牌特效
    /// </summary>
    private GameObject mSpine_Shuffle;

    /// <summary>
    /// 玩家本身相關資訊
    /// </summary>
    private rCowCowTableSelfInfo mSelfInfo;

    /// <summary>
    /// 遊戲局數十的位數字
    /// </summary>
    private UISprite mNowGameSpriteA;

    /// <summary>
    /// 遊戲局數個的位數字
    /// </summary>
    private UISprite mNowGameSpriteB;

    /// <summary>
    /// 遊戲局數百的位精靈
    /// </summary>
    private UISprite mNowGameSpriteC;

    /// <summary>
    /// 目前遊戲局數
    /// </summary>
    private int mNowGameCount;

    /// <summary>
    /// 伺服器通知玩家清光牌桌物件數量
    /// </summary>
    private byte mPreDelete;

    /// <summary>
    /// 目前遊戲局數顯示
    /// </summary>
    private OUINum mNum;

    /// <summary>
    /// 目前遊戲局數顯示(上方)
    /// </summary>
    private OUINum mGameSprite;

    /// <summary>
    ///入桌後是否進入遊戲
    /// </summary>
    private bool mIsInGame = false;

    /// <summary>
    ///星星特效
    /// </summary>
    private OPushDots_Effect4 mOEffect4;

    /// <summary>
    /// 是否有收到伺服器回傳牌局結果
    /// </summary>
    private bool mIsGetResult = false;

    public byte aSetGameSet;

    #region Propertys
    /// <summary>
    /// Casts mGameUI on every access, so it is only valid after Awake has fetched the DTFight UI.
    /// </summary>
    public TUI_DTFight UI
    {
        get
        {
            return GetUI();
        }
    }

    public Const_DTFight.eDTFActionKind ActionKind
    {
        get
        {
            return mActionKind;
        }
        set
        {
            // SetActionKind only stores the value; assigning it starts no stage logic.
            SetActionKind(value);
        }
    }

    /// <summary>
    /// 飛行金幣
    /// </summary>
    public OUIFlyCoin FlyCoin
    {
        get
        {
            return mFlyCoin;
        }
    }

    /// <summary>
    /// 玩家下注資訊
    /// </summary>
    public OUIDTFightBetTable BetInfo
    {
        get
        {
            return mBetInfo;
        }
    }

    /// <summary>
    /// 時鐘
    /// </summary>
    public rCowCowClock Clock
    {
        get
        {
            return mClock;
        }
    }

    /// <summary>
    /// 洗牌餘剩數
    /// </summary>
    public ushort ReShuffle
    {
        get
        {
            return mReShuffle;
        }
        set
        {
            // Assigning through the property also rewrites the remaining and used card labels, so
            // it needs Init to have bound mLessLabel and mUseLabel first.
            SetShuffle(value);
        }
    }
    #endregion

    /// <summary>
    /// 類別建構子
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Places the table at z -10 with no rotation and unit scale before any child lookups
        // happen.
        this.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        this.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        this.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // Must come before Init, because every FindChild call in Init goes through mGameUI.
        mGameUI = GameInfo.UIMgr.GetUI(eUI.DTFight);
        // Init runs as a coroutine across several frames, and IsInitFinish only becomes true at
        // its very end.
        StartCoroutine(Init());
    }

    /// <summary>
    /// 每幀更新
    /// </summary>
    protected override void Update()
    {
        // Until the table is marked as entered (SetServerStatus sets IsIntoFinish), no timer,
        // stage check or money refresh runs, and neither does the base Update.
        if(!CheckIsIntoFinish())
        {
            return;
        }

        base.Update();
        UpdateTimer();
        // CheckGameStage may start the dealing coroutine on the first betting frame, which is why
        // it runs every frame after the timer.
        CheckGameStage();
        UpdatePlayerCoin();
    }

    /// <summary>
    /// 下注倒數計時計算
    /// </summary>
    private void UpdateTimer()
    {
        // The clock is created partway through Init, so these guards cover frames that arrive
        // before it exists.
        if (mClock == null)
        {
            return;
        }

        if (mClock.Clock == null)
        {
            return;
        }

        // The clock hides once one second or less is left, or in any stage other than betting.
        // Starting at 20.5, the display counts down and disappears when Timer reaches 1.0.
        // EndGame's Timer of 4.0 is hidden at once because that stage is not betting.
        if (mClock.Timer <= 1.0f || mNowGameKind != Const_DTFight.eDTFActionKind.DTFActionKind_BeginBet)
        {
            mClock.StartUpdate = false;
            mClock.Clock.SetActive(false);
            return;
        }
        // Counts down by real frame time; SetTime redraws the two digit sprites from Timer.
        mClock.Timer -= Time.deltaTime;
        mClock.SetTime();
    }

    /// <summary>
    /// 類別程序解構開始
    /// </summary>
    void OnDestroy()
    {
    }

    /// <summary>
    /// 讀取對應遊戲特效
    /// </summary>
    private IEnumerator LoadGameResult(int iIndex)
    {
        TResObject vObject = new TResObject();
        // Loads one of the three Spine effects named in mEffectString and parents it under the
        // matching Effect/<index> node. If the load returns nothing, EffectAni for that index is
        // left unset.
        string vBundleName = Const_Common.GetGameBundle(24, eBundleKind.Spine);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, mEffectString[iIndex], vObject, false, true));
        if (vObject.Obj != null)
        {
            GameObject vGameObject = vObject.Obj as GameObject;
            vGameObject.transform.parent = mWinEffect[iIndex].transform;
            EffectAni[iIndex] = vGameObject.GetComponent<SkeletonAnimation>();
            EffectAni[iIndex].Initialize(true);
            // Only the opening effect carries a number node. mGameSprite is bound to it so
            // Rcv_GameStage can show the round number inside that animation.
            if(iIndex == 0)
            {
                mGameSprite = vGameObject.transform.Find("Base/Num").gameObject.AddComponent<OUINum>();
                mGameSprite.Init("Dragon_games_number_", eNumKind.ALL, 0, 0);
            }
            vGameObject.transform.localScale = new Vector3(55.0f, 55.0f, 25.0f);
            vGameObject.transform.localPosition = new Vector3(-380.0f, -271.0f, 0.0f);
        }
    }

    #region BaseMethod
    /// <summary>
    /// 牌桌的初始化
    /// </summary>
    /// <returns></returns>
    protected override IEnumerator Init()
    {
        // Holds 53 slots, filled by LoadCardTexture in the order of POKER_BCT_Texture. Slot 0 is
        // the image given to the throw card, to freshly dealt cards and by DoHideCard.
        mPokeCard_Tex = new UITexture[53];
        mCard = new rCardObj_DTF[mMaxDeckNum];
        // Sized one larger than the area count and filled from index 1, so index 0 stays null.
        // Every loop over mBetArea starts at 1, or adds 1 to a 0-based area index.
        mBetArea = new rBetArea_DTF[mMaxBetAreaNum + 1];
        mWinEffect = new GameObject[3];
        EffectAni = new SkeletonAnimation[3];
        // Each effect is loaded in turn and hidden right away; ShowEffect turns it on later.
        for(int i = 0; i < mWinEffect.Length; i++)
        {
            mWinEffect[i] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/Effect/" + i.ToString());
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadGameResult(i));
            mWinEffect[i].SetActive(false);
        }

        #region 初始化
        // Placeholder objects must exist before LoadCardTexture assigns their mainTexture.
        for (int i = 0; i < 52 + 1; i++)
        {
            mPokeCard_Tex[i] = new UITexture();
        }
        for (int i = 0; i < mMaxDeckNum; i++)
        {
            mCard[i] = new rCardObj_DTF();
        }
        for (int i = 1; i < mMaxBetAreaNum + 1; i++)
        {
            mBetArea[i] = new rBetArea_DTF();
        }
        #endregion

        #region UI 参照
    
        #region 牌面
        yield return StartCoroutine(LoadCardTexture());

        // Deck 1 is bound to the BankerCard nodes and deck 0 to the PlayerCard nodes. In each
        // deck, index 0 is the face-down card and index 1 is the face revealed by CardTurn.
        // Card_Tex and Card_Rotation point at the same child object.
        for (int i = 0; i < mMaxDeckNum; i++)
        {
            if(i == 1)
            {
                for (int j = 0; j < mMaxCardNum; j++)
                {
                    mCard[i].Card_Tex[j] = mGameUI.FindChild("Panel_DTFight/InfoContainer/BankerCard/Card" + (j + 1)).GetComponent<UITexture>();
                    mCard[i].Card_Tex[j].gameObject.SetActive(false);
                    mCard[i].Card_Rotation[j] = mGameUI.FindChild("Panel_DTFight/InfoContainer/BankerCard/Card" + (j + 1)).gameObject;
                }
            }
            else
            {
                for (int j = 0; j < mMaxCardNum; j++)
                {
                    mCard[i].Card_Tex[j] = mGameUI.FindChild("Panel_DTFight/InfoContainer/PlayerCard/Card" + (j + 1)).GetComponent<UITexture>();
                    mCard[i].Card_Tex[j].gameObject.SetActive(false);
                    mCard[i].Card_Rotation[j] = mGameUI.FindChild("Panel_DTFight/InfoContainer/PlayerCard/Card" + (j + 1)).gameObject;
                }
            }
        }
        #endregion

        #region 贏錢特效
        string vBasePath;
        // Area names are read from POKER_BCT_BETAREANAME starting at index 1, to match the 1-based
        // mBetArea slots.
        for (int i = 1; i < mMaxBetAreaNum + 1; i++)
        {
            vBasePath = "Panel_DTFight/InfoContainer/Table/Background/" + Const_DTFight.POKER_BCT_BETAREANAME[i];
            mBetArea[i].Area_Frame = mGameUI.FindChild(vBasePath + "/Frame").gameObject;
            mBetArea[i].Area_Frame.SetActive(false);
        }
        #endregion

        #region 遊戲顯示相關
        //遊戲現在階段
        mStageKind = mGameUI.FindChild("Panel_DTFight/InfoContainer/StageInfo/NowKind").GetComponent<UISprite>();
        mStageKind.gameObject.SetActive(false);

        //下注時間
        mBetTimeSprite = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/StageKind").GetComponent<UISprite>();
        mBetTimeSprite.gameObject.SetActive(false);
        #endregion

        #region 下注相關


        //下注資訊
        mBetInfo = mGameUI.FindChild("Panel_DTFight/Panel_BetTable").AddComponent<OUIDTFightBetTable>();
        // The fly-coin component lives on BetContainer. FlyCoinInit further down configures it, so
        // this must run first.
        mFlyCoin = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/BetContainer").AddComponent<OUIFlyCoin>();
        mFlyCoin.TempContainer = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/BetContainer/TempContainer").gameObject;
        mItem_Bet = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/Background/Item_Bet").gameObject;


        //下注區域
        mBetContainer = new GameObject[3];
        // Three clickable containers, one per bet area, looked up as BetContainer0 to
        // BetContainer2.
        for(int i = 0; i < mBetContainer.Length; i++)
        {
            mBetContainer[i] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/BetContainer/BetContainer" + i.ToString()).gameObject;
        }

        //下注按下去後直接放置桌上
        for(int i = 0; i < mBetContainer.Length; i++)
        {
            // The 0-based area index is handed to Button_DoBet as the click argument, and
            // Button_DoBet adds 1 before sending.
            mGameUI.OnUIClick("Panel_DTFight/InfoContainer/Table/BetContainer/BetContainer" + i.ToString(), Button_DoBet, i);
        }

        //生成玩家自己的下注飛行金幣
        yield return GameInfo.CoroutineMgr.StartCoroutine(FlyCoinInit());
        #endregion

        #region 時間顯示
        //下注時間Clock
        mClock = new rCowCowClock();
        mClock.Clock = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/Time").gameObject;
        mClock.Time0 = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/Time/Num_0").GetComponent<UISprite>();
        mClock.Time1 = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/Time/Num_1").GetComponent<UISprite>();
        mClock.Clock.SetActive(false);
        #endregion

        #region 顯示玩家自己目前下注資訊
        // Every per-chip table is 3 areas by 5 chip kinds. Rcv_OtherPlayerBet, Rcv_DoBet and
        // DoReset all index them in that shape.
        mSelfCoinCount = new ushort[3][];
        mBetChipControl = new byte[3][];
        mAllAreaCoinCount = new ushort[3][];
        mBetValue = new int[3];
        mAreaBetValue = new UILabel[3];
        mPlayerBetValue = new UILabel[3];
        mSelfBetValue = new int[3];
        for(int i = 0; i < mAllAreaCoinCount.Length; i++)
        {
            mAllAreaCoinCount[i] = new ushort[5];
            mSelfCoinCount[i] = new ushort[5];
            mBetChipControl[i] = new byte[5];
            mSelfBetValue[i] = 0;
            for(int j = 0; j < mAllAreaCoinCount[i].Length; j++)
            {
                mAllAreaCoinCount[i][j] = 0;
                mSelfCoinCount[i][j] = 0;
                mBetChipControl[i][j] = 0;
            }
        }
        for(int i = 0; i < mAreaBetValue.Length; i++)
        {
            // Label index i belongs to the area name at i + 1, because the name table is 1-based.
            mAreaBetValue[i] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/Background/" + Const_DTFight.POKER_BCT_BETAREANAME[i + 1] + "/TotalMoney").GetComponent<UILabel>();
            mPlayerBetValue[i] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/Background/" + Const_DTFight.POKER_BCT_BETAREANAME[i + 1] + "/BetMoney").GetComponent<UILabel>();
            mBetValue[i] = 0;
            mAreaBetValue[i].text = "0";
            mPlayerBetValue[i].text = "0";
        }
        mPlayerWinData = new rDTFPlayerWinData();
        // SetWinLost writes 0 for the winning area and 2 for every other area. WinEffect and
        // DoFlyCoinToWinner also treat a value of 1 as a winning state.
        mAreaWinLose = new byte[3] { 0, 0, 0 };
        #endregion

        #region 按鈕
        // The visible exit button opens the in-game feature menu. Only the Exit entry inside the
        // Button_Info list sends the leave request, through Button_Exit.
        mGameUI.OnUIClick("Panel_DTFight/InfoContainer/Button_Exit", OpenButtonInfo);
        mGameUI.OnUIClick("Panel_DTFight/InfoContainer/Button_Info/List/Exit", Button_Exit);
        mButton_Info = mGameUI.FindChild("Panel_DTFight/InfoContainer/Button_Info").gameObject;
        mButton_Info.SetActive(false);
        #endregion

        #region 顯示洗牌所需資訊
        //洗牌所剩張數
        mLessLabel = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/CarNumber/LessLabel").GetComponent<UILabel>();
        mLessLabel.text = "0";
        //洗牌所用張數
        mUseLabel = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/CarNumber/UseLabel").GetComponent<UILabel>();
        mUseLabel.text = "0";
        #endregion

        #region 龍虎板資訊
        mTalbeInfo = new BaccaratTalbeInfo();
        mTableResult = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/GameResult/List").AddComponent<OUIResultData>();
        mTableResult.GameType = 24;

        mGuessRoadSprite_Banker = new UISprite[3];
        mGuessRoadSprite_Player = new UISprite[3];
        mGuessRoadSprite_Banker[0] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/GameResult/List_Road/Banker/Big").GetComponent<UISprite>();
        mGuessRoadSprite_Banker[1] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/GameResult/List_Road/Banker/Small").GetComponent<UISprite>();
        mGuessRoadSprite_Banker[2] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/GameResult/List_Road/Banker/Cock").GetComponent<UISprite>();

        mGuessRoadSprite_Player[0] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/GameResult/List_Road/Player/Big").GetComponent<UISprite>();
        mGuessRoadSprite_Player[1] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/GameResult/List_Road/Player/Small").GetComponent<UISprite>();
        mGuessRoadSprite_Player[2] = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/GameResult/List_Road/Player/Cock").GetComponent<UISprite>();

        //打開路徑
        mGameUI.OnUIClick("Panel_DTFight/InfoContainer/Table/OpenGameResult", Button_OpenResult);

        #endregion

        #region 玩家自己資訊

        //玩家自己的頭像
        mSelfInfo = new rCowCowTableSelfInfo();
        OUISymbol vOUISymbol = mGameUI.FindChild("Panel_DTFight/InfoContainer/SelfInfo/Coin/Symbol").AddComponent<OUISymbol>();
        vOUISymbol.UI = mGameUI;
        vOUISymbol.GameType = 24;
        // Loads the local player's head picture by their own PlayerID.
        vOUISymbol.LoadHeadPic(GameInfo.RoleMgr.Base.PlayerID, false);
        mSelfInfo.Name = mGameUI.FindChild("Panel_DTFight/InfoContainer/SelfInfo/Name").GetComponent<UILabel>();
        mSelfInfo.Money = mGameUI.FindChild("Panel_DTFight/InfoContainer/SelfInfo/Coin/Money").GetComponent<UILabel>();
        mSelfInfo.Name.text = GameInfo.RoleMgr.NickName;
        mSelfInfo.Money.text = GameInfo.RoleMgr.GMoney.ToString();

        //玩家在線
        mGameUI.OnUIClick("Panel_DTFight/InfoContainer/OnLinePlayer", Button_OnlinePlayer);

        #endregion

        #region 上方目前局數
        mNowGameSpriteA = mGameUI.FindChild("Panel_DTFight/InfoContainer/StageInfo/Game/A").GetComponent<UISprite>();
        mNowGameSpriteB = mGameUI.FindChild("Panel_DTFight/InfoContainer/StageInfo/Game/B").GetComponent<UISprite>();
        mNowGameSpriteC = mGameUI.FindChild("Panel_DTFight/InfoContainer/StageInfo/Game/C").GetComponent<UISprite>();
        mNowGameCount = 0;
        #endregion
        #endregion

        #region 滑鼠(移動圖片)遊標相關参照
        mThrowCard = mGameUI.FindChild("Panel_DTFight/InfoContainer/ThrowCard/Card1").gameObject;
        // Relies on LoadCardTexture having finished, since it copies texture slot 0.
        mThrowCard.GetComponent<UITexture>().mainTexture = mPokeCard_Tex[0].mainTexture;
        mNum = mGameUI.FindChild("Panel_DTFight/InfoContainer/SelfInfo/WinValue").AddComponent<OUINum>();
        // Sets up the signed number that JumpWinMoney animates. It stays hidden until a round pays
        // out.
        mNum.Init("w", eNumKind.NONE, -47, 0);
        mNum.ShowSigns = true;
        mNum.gameObject.SetActive(false);
        #endregion

        #region 星星特效
        mOEffect4 = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/EF").AddComponent<OPushDots_Effect4>();
        mOEffect4.HideWaitStart();
        #endregion
        // Rcv_OtherPlayerBet ignores broadcasts until this flag is set.
        IsInitFinish = true;
        yield break;
    }

    /// <summary>
    /// 在線玩家
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_OnlinePlayer(object vObject)
    {
        // The first click asks the server for the online player list, and Rcv_GetPlayerInfo then
        // clears mCanRcvPlayerInfo. Later clicks reopen the cached list without a request, until
        // DoReset allows one request again at the next round.
        if(mCanRcvPlayerInfo == true)
        {
            LanmeLor.Memory.ByteArrayBuffer vMsg = new LanmeLor.Memory.ByteArrayBuffer();
            GameInfo.NetMgr.SendMessage((byte)47, (byte)5, vMsg);
        }
        else
        {
            rCowCowPlayerInfoPacket vPacket = new rCowCowPlayerInfoPacket();
            vPacket.PlayerInfo = mPlayerInfoList.ToArray();
            vPacket.GameType = 23;
            GameInfo.UIMgr.OpenUI<rCowCowPlayerInfoPacket>(eUI.OnlinePlayer, vPacket);
        }
    }

    /// <summary>
    /// 更新玩家資訊
    /// </summary>
    private void UpdatePlayerCoin()
    {
        if (mSelfInfo == null)
        {
            return;
        }
        if (mSelfInfo.Money == null)
        {
            return;
        }
        // Rewritten every frame from the role manager, so any change to GMoney shows up without an
        // explicit refresh.
        mSelfInfo.Money.text = GameInfo.RoleMgr.GMoney.ToString();
    }

    /// <summary>
    /// 開啟前三局路徑
    /// </summary>
    /// <param name="iObject"></param>
    private void Button_OpenResult(object iObject)
    {
        // Brings the result panel into view by moving it to the origin; nothing in this method
        // moves it back.
        UI.Result_DTF.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
    }

    /// <summary>
    /// 離開按鈕
    /// </summary>	
    private void Button_Exit(object iObject)
    {
        // Leaving is refused while any of the player's own chip counts is above zero. Those counts
        // are only cleared by DoReset at the next new round.
        if (!CheckCanExit())
        {
            GameInfo.BubbleMsgMgr.AddMsg("已下注,不能离桌", "[FFFF00]", 1.0f);
            return;
        }
        LanmeLor.Memory.ByteArrayBuffer vMsg = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)47, (byte)2, vMsg);
    }

    /// <summary>
    /// 开启游戏说明
    /// </summary>
    /// <param name="iObject"></param>
    private void OpenButtonInfo(object iObject)
    {
        Const_Common.InGameSelectFeature(24);
    }

    /// <summary>
    /// 載入玩家自己的籌碼
    /// </summary>
    /// <returns></returns>
    private IEnumerator FlyCoinInit()
    {
        List<GameObject> vList = new List<GameObject>();
        for(int i = 0; i < mMaxBetAreaNum; i++)
        {
            // One base container per bet area, in area order, so chip index i lands in area i.
            vList.Add(mBetContainer[i]);
        }
        mFlyCoin.GameKind = 24;
        mFlyCoin.CoinItem = mItem_Bet;
        // Pre-creates a pool of 300 chip items before the base list and offsets are assigned.
        yield return GameInfo.CoroutineMgr.StartCoroutine(mFlyCoin.SetCoinNum(300));
        mFlyCoin.CoinBaseList = vList;
        float[][] vTotalOffset = new float[3][];
        for(int i = 0; i < 3; i++)
        {
            vTotalOffset[i] = new float[4];
            for(int j = 0; j < 4; j++)
            {
                // mBetZone holds four values per area; area i uses entries i*4 to i*4+3. For
                // example, area 1 takes entries 4 to 7: -229, 158, 62, -45. DoFlyCoinToWinner
                // reads the first pair as an X range and the second pair as a Y range.
                vTotalOffset[i][j] = mBetZone[i * 4 + j];
            }
        }
        mFlyCoin.TotalOffset = vTotalOffset;
        // Automatic offsets are switched off, so chips scatter within the per-area TotalOffset
        // ranges set above.
        mFlyCoin.AutoOffSet = false;
        mFlyCoin.SetOffset(100.0f, -100.0f, 35.0f, -35.0f);
        yield break;
    }

    /// <summary>
    /// 下注區域框線
    /// </summary>
    /// <returns></returns>
    private IEnumerator UpdateFrame()
    {
        // Flashes the frames of areas 1 to 3 once: on for 0.5 s, then off. The second off after
        // another 0.5 s leaves them hidden.
        for(int i = 1; i < mBetArea.Length; i++)
        {
            mBetArea[i].Area_Frame.SetActive(true);
        }
        
        yield return new WaitForSeconds(0.5f);

        for (int i = 1; i < mBetArea.Length; i++)
        {
            mBetArea[i].Area_Frame.SetActive(false);
        }

        yield return new WaitForSeconds(0.5f);

        for (int i = 1; i < mBetArea.Length; i++)
        {
            mBetArea[i].Area_Frame.SetActive(false);
        }

        yield break;
    }

    /// <summary>
    /// 換桌布
    /// </summary>
    /// <returns></returns>
    private IEnumerator SetPic()
    {
        #region F_桌布Loding
        {
            TResObject vObject = new TResObject();
            // The mat path is built from the persistent data path plus the current language path.
            // The texture name also gets the player's language suffix.
            string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Mats/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, "Mat_BaccaratTable", "Ba_BG3" + GameInfo.RoleMgr.LanguageString, vObject));
            mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/Background").GetComponent<UITexture>().mainTexture = vObject.Obj as Texture;
            // The texture has already been handed to the UITexture, so the resource wrapper is
            // released right after.
            vObject.Dispose();
        }
        #endregion
        yield break;
    }

    /// <summary>
    /// 載入撲克牌圖檔
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadCardTexture()
    {
        TResObject vObject = new TResObject();
        string vBundleName = Const_Common.GetGameBundle(24, eBundleKind.Mats);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vBundleName, "Mat_Card", vObject));
        // For each expected name in POKER_BCT_Texture, this scans the first
        // POKER_BCT_Texture.Length loaded objects and copies the first match into the same slot. A
        // slot whose name has no match keeps an empty mainTexture. The loaded set needs at least
        // that many entries.
        for (int i = 0; i < Const_DTFight.POKER_BCT_Texture.Length; i++)
        {
            for (int j = 0; j < Const_DTFight.POKER_BCT_Texture.Length; j++)
            {
                if (vObject.Objs[j].name == POKER_BCT_Texture[i])
                {
                    mPokeCard_Tex[i].mainTexture = vObject.Objs[j] as Texture;
                    break;
                }
            }
        }
        vObject.Dispose();
    }

    /// <summary>
    /// 是否在遊戲中
    /// </summary>
    /// <returns></returns>
    protected override bool CheckIsInGame()
    {
        // The player counts as in game exactly when exit would be refused, meaning at least one of
        // their own chips is on the table.
        return !CheckCanExit();
    }

    /// <summary>
    /// 是否能執行操作
    /// </summary>
    /// <returns></returns>
    protected override bool CheckCanAction()
    {
        return false;
    }

    /// <summary>
    /// 是否能進行兌換籌碼
    /// </summary>
    /// <returns></returns>
    protected override bool CheckCanChangeCoin()
    {
        return true;
    }

    /// <summary>
    /// 設定撲克牌正面圖案
    /// </summary>
    /// <param name="vDeckIdx"></param>
    /// <param name="vCard"></param>
    private void SetPokeCard(byte vDeckIdx, byte vCard)
    {
        // Changes only the face-down card (index 0) of the given deck; the revealed face is set in
        // CardTurn.
        mCard[vDeckIdx].Card_Tex[0].mainTexture = mPokeCard_Tex[vCard].mainTexture;
    }
    #endregion

    /// <summary>
    /// 取得TableSe UI
    /// </summary>
    /// <returns></returns>
    private TUI_DTFight GetUI()
    {
        return (TUI_DTFight)mGameUI;
    }

    /// <summary>
    /// 隱藏牌
    /// </summary>
    private void DoHideCard()
    {
        for (int i = 0; i < mMaxDeckNum; i++)
        {
            // Each deck's face-down card goes back to its deal start position, is hidden, and gets
            // texture 0 again.
            mCard[i].Card_Tex[0].transform.localPosition = POKER_BCT_DEALSTARTPOS[i];
            mCard[i].Card_Tex[0].gameObject.SetActive(false);
            SetPokeCard((byte)i, 0);
            Quaternion vQuaternion = new Quaternion(0, 90, 0, 0);
            // The face card (index 1) gets a fixed rotation here; CardTurn sets its starting angle
            // again before tweening it open.
            mCard[i].Card_Tex[1].transform.localRotation = vQuaternion;
        }
    }

    /// <summary>
    /// 檢查遊戲進行階段
    /// </summary>
    private void CheckGameStage()
    {
        // SendCardStatus sets mGameStageKind to 1 before its first yield, so this starts dealing
        // only once per round. After a NewGame stage, which deals directly, it does not start at
        // all.
        if (mNowGameKind == Const_DTFight.eDTFActionKind.DTFActionKind_BeginBet && mGameStageKind != 1)
        {
            GameInfo.CoroutineMgr.StartCoroutine(SendCardStatus());
        }

        // Clearing the flag at the end of a round lets the next betting stage deal again.
        if (mNowGameKind == Const_DTFight.eDTFActionKind.DTFActionKind_EndGame)
        {
            mGameStageKind = 0;
        }
    }


    /// <summary>
    /// 遊戲釋放
    /// </summary>
    protected override void Free()
    {
        // 释放卡牌对象
        for (int i = 0; i < mMaxDeckNum; i++)
        {
            // Only drops the card references; the card GameObjects belong to the UI and are not
            // destroyed here.
            mCard[i] = null;
        }
        mCard = null;

        // Starts at 1 because slot 0 of mBetArea was never created.
        for (int i = 1; i < mMaxBetAreaNum + 1; i++)
        {
            UnityEngine.Object.Destroy(mBetArea[i].Area_Frame);
            mBetArea[i].Area_Frame = null;
            mBetArea[i] = null;
        }
        mBetArea = null;

        mWinEffect = null;
    }

    /// <summary>
    /// 更新開獎結果
    /// </summary>
    /// <param name="iPrizeKind"></param>
    public void SetPrizeRecord(List<byte> iPrizeKind)
    {
        // Rebuilds the whole road from the complete prize history. SetResultData is called with
        // mode 0 here, and SetUpdate later adds single results with modes 1 and 2.
        UI.ResultData.SetAllRoadData(iPrizeKind);
        mTalbeInfo.PrizeData = new List<byte>();
        mTalbeInfo.ResultDataInfo.Result = new List<GameResult>();
        mTalbeInfo.ResultDataInfo.Container = new List<int>();
        mTalbeInfo.PrizeNum = (byte)iPrizeKind.Count;
        mTalbeInfo.ZoneObj = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/GameResult/List").gameObject;
        mTalbeInfo.MoveX = 17.0f;
        mTalbeInfo.MoveY = -17.0f;
        mTalbeInfo.CopyObj = mGameUI.FindChild("Panel_DTFight/InfoContainer/Table/GameResult/CopyItem").gameObject;
        // Layout for the road grid: cells step 17 units right and 17 units down, with a print
        // range of 8.
        mTalbeInfo.TotalPrintRange = 8;
        for (int i = 0; i < iPrizeKind.Count; i++)
        {
            mTalbeInfo.PrizeData.Add(iPrizeKind[i]);
        }
        mTableResult.mBankerString = "Window_info_big_2";
        mTableResult.mPlayerString = "Window_info_big_1";
        // SetResultData returns the updated table info, which replaces the local copy.
        mTalbeInfo = mTableResult.SetResultData(mTalbeInfo, 0);
        SetGuessRoad();
        return;
    }

    /// <summary>
    /// 更新猜路
    /// </summary>
    private void SetGuessRoad()
    {
        for (int i = 0; i < 3; i++)
        {
            // For each of the three guess slots, a value of 0 shows the banker side red and the
            // player side blue. A value of 1 swaps the colours, and any other value blanks both
            // sprites.
            if (UI.ResultData.mGuessBanker[i] == 0)
            {
                mGuessRoadSprite_Banker[i].spriteName = mRedString[i];
                mGuessRoadSprite_Player[i].spriteName = mBlueString[i];
            }
            else if (UI.ResultData.mGuessBanker[i] == 1)
            {
                mGuessRoadSprite_Banker[i].spriteName = mBlueString[i];
                mGuessRoadSprite_Player[i].spriteName = mRedString[i];
            }
            else
            {
                mGuessRoadSprite_Banker[i].spriteName = "";
                mGuessRoadSprite_Player[i].spriteName = "";
            }
        }
        return;
    }

    /// <summary>
    /// 設定目前局數
    /// </summary>
    /// <param name="iGameCount"></param>
    private void SetGameSprite(int iGameCount)
    {
        int vInBit = 0;
        int vBit = 0;
        // Under 100, A shows the tens digit and B the units, and C is hidden. For example, 57
        // gives A=5 and B=7.
        if (iGameCount < 100)
        {
            vInBit = iGameCount / 10;
            vBit = iGameCount % 10;
            mNowGameSpriteC.gameObject.SetActive(false);
            mNowGameSpriteA.spriteName = string.Format("Baccarat_games_number_{0}",  vInBit);
            mNowGameSpriteB.spriteName = string.Format("Baccarat_games_number_{0}", vBit);
            mNowGameSpriteA.gameObject.transform.localPosition = new Vector3(-10.0f, 0.0f, 0.0f);
            mNowGameSpriteB.gameObject.transform.localPosition = new Vector3(10.0f, 0.0f, 0.0f);
            return;
        }
        // From 100 up, C is fixed to the digit 1 and A shows (n - 100) / 10. For example, 123
        // gives C=1, A=2 and B=3, with the digits shifted right to make room.
        mNowGameSpriteC.gameObject.SetActive(true);
        mNowGameSpriteC.spriteName = string.Format("Baccarat_games_number_{0}", 1);
        vInBit = (iGameCount - 100) / 10;
        vBit = iGameCount % 10;
        mNowGameSpriteA.spriteName = string.Format("Baccarat_games_number_{0}", vInBit);
        mNowGameSpriteA.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        mNowGameSpriteB.spriteName = string.Format("Baccarat_games_number_{0}", vBit);
        mNowGameSpriteB.gameObject.transform.localPosition = new Vector3(20.0f, 0.0f, 0.0f);
    }

    /// <summary>
    /// 設定目前遊戲的type
    /// </summary>
    /// <param name="iActionKind"></param>
    private void SetActionKind(Const_DTFight.eDTFActionKind iActionKind)
    {
        mActionKind = iActionKind;
    }
    #region AboutSpine
    /// <summary>
    /// 發牌畫面
    /// </summary>
    /// <returns></returns>
    public IEnumerator SendCardStatus()
    {
        Quaternion mQuate = new Quaternion();
        mQuate = Quaternion.identity;
        // Set before the first yield. CheckGameStage sees it in the same frame and does not start
        // a second deal.
        mGameStageKind = 1;
        // The throw card slides from the right edge to (20, -20) in 0.2 s, then hides as the real
        // cards appear.
        mThrowCard.transform.localPosition = new Vector3(748.0f, -85.0f);
        mThrowCard.SetActive(true);
        TweenPosition.Begin(mThrowCard, 0.2f, new Vector3(20.0f, -20.0f, 0.0f));
        yield return new WaitForSeconds(0.2f);
        mThrowCard.SetActive(false);
        for(int i = 0; i < 2; i++)
        {
            // Both cards start from deal position 1 at 0.4 scale, showing texture 0. Over
            // mCardMoveTime (0.5 s) each tweens to (20, -20) inside its own PlayerCard or
            // BankerCard parent and grows to full scale, with the two cards 0.5 s apart.
            mCard[i].Card_Tex[0].transform.localPosition = POKER_BCT_DEALSTARTPOS[1];
            mCard[i].Card_Tex[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            mCard[i].Card_Tex[0].gameObject.SetActive(true);
            mCard[i].Card_Rotation[0].transform.rotation = mQuate;
            mCard[i].Card_Tex[0].mainTexture = mPokeCard_Tex[0].mainTexture;
            TweenPosition.Begin(mCard[i].Card_Tex[0].gameObject,mCardMoveTime, new Vector3(20.0f, -20.0f, 0.0f));
            TweenScale.Begin(mCard[i].Card_Tex[0].gameObject, mCardMoveTime, Vector3.one);
            yield return new WaitForSeconds(0.5f);
        }
        yield break;
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <returns></returns>
    public IEnumerator ShowEffect(int iIndex)
    {
        // Index 0 is the round-opening effect and gets 1.5 s; the other effects get 2 s before
        // being hidden. EndGame passes the round's result byte directly as the index.
        mWinEffect[iIndex].SetActive(true);
        EffectAni[iIndex].AnimationState.SetAnimation(0, "animation", false);
        GameInfo.DebugMsg("Play Effect :" + iIndex);
        if (iIndex == 0)
        {
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            yield return new WaitForSeconds(2.0f);
        }
            mWinEffect[iIndex].SetActive(false);
        yield break;
    }

    /// <summary>
    /// 翻牌
    /// </summary>
    /// <returns></returns>
    public void CardTurn(int iIndex, int iResult)
    {
        Quaternion vOpenCard = new Quaternion();
        Quaternion vAngleStart = new Quaternion();
        vOpenCard = Quaternion.identity;
        vAngleStart = Quaternion.identity;
        // The server card value picks the face texture. The face is shown turned 90 degrees about
        // Y, the back card is hidden, and a 0.5 s rotation back to identity makes the flip.
        mCard[iIndex].Card_Tex[1].mainTexture = mPokeCard_Tex[iResult].mainTexture;
        mCard[iIndex].Card_Tex[1].gameObject.SetActive(true);
        vOpenCard.eulerAngles = new Vector3(0, 0, 0);
        mCard[iIndex].Card_Rotation[0].transform.rotation = vOpenCard;
        vAngleStart.eulerAngles = new Vector3(0, 90, 0);
        mCard[iIndex].Card_Rotation[1].transform.localRotation = vAngleStart;
        mCard[iIndex].Card_Tex[0].gameObject.SetActive(false);
        TweenRotation.Begin(mCard[iIndex].Card_Rotation[1], 0.5f, vOpenCard);
    }

    /// <summary>
    /// 贏得籌碼
    /// </summary>
    public void JumpWinMoney()
    {
        // Adds up the server's win money for every area where it is positive. For those areas, the
        // player's own stake is added back unless the area state is 1. For example, a 100 stake on
        // area 0 with a win of 100 and state 0 shows 200.
        int vTotalGetMoney = 0;
        for (int i = 0; i < mSelfBetValue.Length; i++ )
        {
            if(mPlayerWinData.SelfWinMoney[i] > 0)
            {
                vTotalGetMoney += mPlayerWinData.SelfWinMoney[i];
                if(mAreaWinLose[i] != 1)
                {
                    vTotalGetMoney += mSelfBetValue[i];
                }
            }
        }
        // The number animates from 0 to the total over 3 s, and only when something was won.
        if (vTotalGetMoney > 0)
        {
            GameInfo.DebugMsg("獲得金幣 : " + vTotalGetMoney);
            mNum.gameObject.SetActive(true);
            mNum.NumJump3(0, vTotalGetMoney, 3.0f);
        }
    }

    /// <summary>
    /// 桌面重置
    /// </summary>
    /// <returns></returns>
    private IEnumerator DoReset()
    {
        mNum.gameObject.SetActive(false);
        mFlyCoin.DeleteAllBetItem();
        mClock.Clock.SetActive(false);
        // CanUseButtonAgain ends up true if any area had an own bet last round, and false
        // otherwise. This must run before mSelfBetValue is zeroed further down.
        for (int i = 0; i < mSelfBetValue.Length; i++)
        {
            if(mSelfBetValue[i] > 0)
            {
                mBetInfo.CanUseButtonAgain = true;
                break;
            }
            mBetInfo.CanUseButtonAgain = false;
        }

        // Zeroing mSelfCoinCount is what lets CheckCanExit allow leaving again.
        for (int i = 0; i < mAllAreaCoinCount.Length; i++)
        {
            for (int j = 0; j < mAllAreaCoinCount[i].Length; j++)
            {
                mAllAreaCoinCount[i][j] = 0;
                mSelfCoinCount[i][j] = 0;
                mBetChipControl[i][j] = 0;
            }
        }

        for (int i = 0; i < mAreaBetValue.Length; i++)
        {
            mAreaBetValue[i].text = "0";
            mPlayerBetValue[i].text = "0";
            mBetValue[i] = 0;
            mSelfBetValue[i] = 0;
        }
        for (int i = 0; i < mBetInfo.AreaBetValue.Length; i++)
        {
            mBetInfo.AreaBetValue[i] = 0;
        }
        mPlayerWinData.Clear();
        // Allows one new online-player request for the new round and drops the old cached list.
        mCanRcvPlayerInfo = true;
        mPlayerInfoList.Clear();
        if(mSpine_Shuffle != null)
        {
            mSpine_Shuffle.SetActive(false);
        }
        WinEffectOff();
        // Hides the revealed face cards; the face-down cards are handled by DoHideCard.
        for(int i = 0; i < 2; i++)
        {
            mCard[i].Card_Tex[1].gameObject.SetActive(false);
        }
        yield break;
    }

    /// <summary>
    /// 設定伺服器端剩餘牌數
    /// </summary>
    /// <param name="iNum"></param>
    private void SetShuffle(ushort iNum)
    {
        GameInfo.DebugMsg("SetShu :" + iNum);
        mReShuffle = iNum;
        mLessLabel.text = mReShuffle.ToString();
        // Remaining cards come straight from the server, and the used count is the table's total
        // card count minus that value.
        mUseLabel.text = (_TotalCardNum - mReShuffle).ToString();
    }

    /// <summary>
    /// 伺服器傳送玩家陣列資料
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_GetPlayerInfo(ByteArrayBuffer vMsg)
    {
        // Reads, in order: a result byte; on 0, a count byte; then for each player an id byte, a
        // header byte, a name length byte, the name, an int of money and a VIP byte. Any other
        // result is ignored without a message.
        byte vResult = vMsg.ReadByte();
        if (vResult == 0)
        {
            // Stops further server requests until DoReset. Entries are appended to the list, which
            // DoReset clears.
            mCanRcvPlayerInfo = false;
            byte vLength = vMsg.ReadByte();
            for (int i = 0; i < vLength; i++)
            {
                byte vPlayerID = vMsg.ReadByte();
                byte vHeader = vMsg.ReadByte();
                byte vNameLength = vMsg.ReadByte();
                string vName = vMsg.ReadString(vNameLength);
                int vGMoney = vMsg.ReadInt();
                byte vVipType = vMsg.ReadByte();
                mPlayerInfoList.Add(new rCowCowPlayerInfo(vPlayerID, vHeader, vName, vGMoney,vVipType));
            }
            rCowCowPlayerInfoPacket _Packet = new rCowCowPlayerInfoPacket();
            _Packet.PlayerInfo = mPlayerInfoList.ToArray();
            _Packet.GameType = 23;
            GameInfo.UIMgr.OpenUI<rCowCowPlayerInfoPacket>(eUI.OnlinePlayer, _Packet);
        }
    }

    /// <summary>
    /// 伺服端傳送下個遊戲狀態前跳轉錄影
    /// </summary>
    /// <param name="iActionKind"></param>
    /// <param name="vMsg"></param>
    /// <returns></returns>
    public IEnumerator Rcv_GameStage(Const_DTFight.eDTFActionKind iActionKind, LanmeLor.Memory.ByteArrayBuffer vMsg = null, uint iSetTime = 0)
    {
        // The first stage at or before BeginBet after joining clears the just-joined flag and
        // hides the waiting star effect. This relies on the stage values being ordered.
        if(iActionKind <= eDTFActionKind.DTFActionKind_BeginBet && IsJustInto == true)
        {
            IsJustInto = false;
            mOEffect4.HideWaitStart();
        }
        // Stage messages that arrive before the table has been entered are dropped without any
        // state change.
        if (!CheckIsIntoFinish())
        {
            yield break;
        }
        // Stored before the switch so Update, CheckGameStage and Button_DoBet act on the new stage
        // while this coroutine is still waiting.
        mNowGameKind = iActionKind;
        switch (iActionKind)
        {
            case Const_DTFight.eDTFActionKind.DTFActionKind_NewGame:
                {
                    GameInfo.DebugMsg("NewGame");
                    mIsInGame = true;
                    mOEffect4.gameObject.SetActive(false);
                    // DoReset has no yield before its end, so it finishes right here, before the
                    // cards are hidden.
                    StartCoroutine(DoReset());
                    DoHideCard();
                    ushort vReShuffle = 0;
                    // Only a real server message carries the remaining card count. SetServerStatus
                    // passes null, which skips this read and the 2 s pause below.
                    if (vMsg != null)
                    {
                        vReShuffle = vMsg.ReadUShort();
                        ReShuffle = vReShuffle;
                    }
                    mNowGameKind = iActionKind;
                    mStageKind.gameObject.SetActive(true);
                    mStageKind.spriteName = "Baccarat_status_1";
                    GameInfo.CoroutineMgr.StartCoroutine(ShowEffect(0));
                    // The round shown is one more than the games already recorded in the result
                    // data.
                    mNowGameCount = UI.ResultData.GameCount + 1;
                    GameInfo.DebugMsg("目前局數B: " + mNowGameCount);
                    SetGameSprite(mNowGameCount);
                    mGameSprite.Value = mNowGameCount;
                    
                    if (vMsg != null)
                    {
                        yield return new WaitForSeconds(2.0f);
                    }
                    mStageKind.gameObject.SetActive(true);
                    mStageKind.spriteName = "Baccarat_status_2";
                    // Dealing happens here and sets mGameStageKind, so the next BeginBet does not
                    // deal again.
                    yield return GameInfo.CoroutineMgr.StartCoroutine(SendCardStatus());
                }
                mFlyCoin.mObjPool.IsStartDelet = false;
                break;
            case Const_DTFight.eDTFActionKind.DTFActionKind_BeginBet:
                {
                    mIsInGame = true;
                    mOEffect4.gameObject.SetActive(false);
                    mBetTimeSprite.gameObject.SetActive(true);
                    mBetTimeSprite.spriteName = "Baccarat_bet_start";
                    Vector3 vStopPos = new Vector3(0, mBetTimeSprite.gameObject.transform.localPosition.y, 0);
                    Vector3 vEndPos = new Vector3(2000, mBetTimeSprite.gameObject.transform.localPosition.y, 0);
                    // Slides the "bet start" banner in from x -1000, holds it, then slides it off
                    // to x 2000.
                    StartCoroutine(TableMarqueeMove(vStopPos, vEndPos, mBetTimeSprite.gameObject));
                    GameInfo.CoroutineMgr.StartCoroutine(UpdateFrame());
                    // A non-zero time comes from SetServerStatus when joining mid-bet. A normal
                    // betting stage starts the clock at 20.5 s.
                    if(iSetTime != 0)
                    {
                        mClock.Timer = iSetTime;
                    }else
                    {
                        mClock.Timer = 20.5f;
                    }
                    mClock.SetTime();
                    mClock.StartClock();
                    mStageKind.gameObject.SetActive(true);
                    mStageKind.spriteName = "Baccarat_status_3";
                }
                break;
            case Const_DTFight.eDTFActionKind.DTFActionKind_Result:
                {
                    // Read order: one int per area for the player's own stake, then one int per
                    // entry of SelfWinMoney, then two card bytes (dragon first, then tiger), then
                    // the result byte. This case needs a non-null message.
                    if (mSelfBetValue != null)
                    {
                        for (int i = 0; i < mSelfBetValue.Length; i++)
                        {
                            mSelfBetValue[i] = vMsg.ReadInt();
                        }
                    }

                    if (mPlayerWinData != null)
                    {
                        for (int i = 0; i < mPlayerWinData.SelfWinMoney.Length; i++)
                        {
                            mPlayerWinData.SelfWinMoney[i] = vMsg.ReadInt();
                        }
                    }
                    byte[] aGotCardInfo = new byte[2];
                    for (int i = 0; i < 2; i++)
                    {
                        aGotCardInfo[i] = vMsg.ReadByte();

                        if (i == 0)
                        {
                            GameInfo.DebugMsg(string.Format("龍的牌是 {0}", POKER_BCT_Texture[(int)aGotCardInfo[i]]));
                        }
                        else
                        {
                            GameInfo.DebugMsg(string.Format("虎的牌是 {0}", POKER_BCT_Texture[(int)aGotCardInfo[i]]));
                        }
                    }
                    mNowGameResult = vMsg.ReadByte();
                    mIsGetResult = true;
                    GameInfo.DebugMsg("開獎 : " + mNowGameResult);
                    // Win and lose states are set before EndGame runs, because it reads them to
                    // move chips and light frames.
                    SetWinLost((eDTFPrizeKind)mNowGameResult);
                    mBetTimeSprite.gameObject.SetActive(true);
                    mBetTimeSprite.spriteName = "Baccarat_bet_stop";
                    Vector3 vStopPos = new Vector3(0, mBetTimeSprite.gameObject.transform.localPosition.y, 0);
                    Vector3 vEndPos = new Vector3(1000, mBetTimeSprite.gameObject.transform.localPosition.y, 0);
                    StartCoroutine(TableMarqueeMove(vStopPos, vEndPos, mBetTimeSprite.gameObject));
                    mStageKind.gameObject.SetActive(true);
                    mStageKind.spriteName = "Baccarat_status_4";
                    // The dragon card flips first, then the tiger card 0.5 s later.
                    CardTurn(0, (int)aGotCardInfo[0]);
                    yield return new WaitForSeconds(0.5f);
                    CardTurn(1, (int)aGotCardInfo[1]);
                    yield return new WaitForSeconds(0.2f);
                    // EndGame subtracts this from the shoe count for its labels; the stored
                    // mReShuffle itself is not changed.
                    mPreDelete = 3;
                    // Adds this round to the road before the result data records it.
                    SetUpdate(mNowGameResult);                
                    UI.ResultData.UpdateResult(mNowGameResult);
                    mFlyCoin.mObjPool.IsStartDelet = true;
                }
                break;
            case Const_DTFight.eDTFActionKind.DTFActionKind_EndGame:
                mBetTimeSprite.gameObject.SetActive(false);
                mStageKind.gameObject.SetActive(true);
                mStageKind.spriteName = "Baccarat_status_5";
                // Chip movement, frame highlights and the win effect only play if this client saw
                // the round from NewGame or BeginBet. Joining during Result or EndGame leaves
                // mIsInGame false.
                if (mIsInGame == true)
                {
                    mClock.Timer = 4.0f;
                    StartCoroutine(DoFlyCoinToWinner());
                    StartCoroutine(WinEffect());
                    // The remaining count is floored at 0 for display. For example, 50 remaining
                    // with 3 to subtract shows 47, and used becomes the total minus 47.
                    if (mReShuffle - mPreDelete <= 0)
                    {
                        mLessLabel.text = "0";
                    }
                    else
                    {
                        mLessLabel.text = (mReShuffle - mPreDelete).ToString();
                    }
                    mUseLabel.text = (_TotalCardNum - mReShuffle + mPreDelete).ToString();
                    // Result 3 plays no win effect. The effect also needs a Result message to have
                    // arrived this round.
                    if(mNowGameResult != 3 && mIsGetResult == true)
                    {
                        GameInfo.CoroutineMgr.StartCoroutine(ShowEffect(mNowGameResult));
                    }
                    yield return new WaitForSeconds(1.5f);
                }
                // The guess road is refreshed whether or not this client took part in the round.
                UI.ResultData.GuessRoad();
                SetGuessRoad();
                mIsGetResult = false;
                CheckNoBetTimes();
                break;
            case Const_DTFight.eDTFActionKind.DTFActionKind_Shuffle:
                {
                    mStageKind.gameObject.SetActive(true);
                    mStageKind.spriteName = "Baccarat_status_6";
                    // The shuffle animation is loaded once and kept for later shuffles; DoReset
                    // hides it at the next round.
                    if (mSpine_Shuffle == null)
                    {
                        yield return GameInfo.CoroutineMgr.StartCoroutine(OpenSpine_Shuffle());
                    }
                    mSpine_Shuffle.SetActive(true);
                    // Clears both the table road and the result data, and the round number
                    // restarts at 0.
                    mTalbeInfo = mTableResult.ResetAll(mTalbeInfo, 0);
                    UI.ResultData.ResetAll();
                    mNowGameCount = 0;
                    SetGameSprite(mNowGameCount);
                }
                break;
            default:
                GameInfo.DebugMsg("RcvHBGame GameStage Error :" + (byte)iActionKind);
                break;
        }
    }

    /// <summary>
    /// 細路資訊更新
    /// </summary>
    /// <param name="ikind"></param>
    public void SetUpdate(byte ikind)
    {
        mTalbeInfo.PrizeNum++;
        mTalbeInfo.PrizeData.Add(ikind);
        // Result 3 updates the road with mode 2, and every other result with mode 1.
        if (ikind == 3)
        {
            mTalbeInfo = mTableResult.SetResultData(mTalbeInfo, 2);
        }
        else
        {
            mTalbeInfo = mTableResult.SetResultData(mTalbeInfo, 1);
        }
    }

    /// <summary>
    /// 開啟洗牌特效
    /// </summary>
    /// <returns></returns>
    private IEnumerator OpenSpine_Shuffle()
    {
        TResObject vObject = new TResObject();
        string vBundleName = Const_Common.GetLobbyBundle(eBundleKind.Spine);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Spine_Shuffle", vObject, false, true));
        if (vObject.Obj != null)
        {
            // If the bundle returns nothing, mSpine_Shuffle stays null.
            mSpine_Shuffle = vObject.Obj as GameObject;
            mSpine_Shuffle.transform.parent = UI.DTF.transform;
            mSpine_Shuffle.transform.localScale = new Vector3(55.0f, 55.0f, 25.0f);
            mSpine_Shuffle.transform.localPosition = new Vector3(5.0f, 32.0f, 0.0f);
        }
    }

    /// <summary>
    /// 子遊戲讀字移動
    /// </summary>
    /// <param name="vStopPos"></param>
    /// <param name="vEndPos"></param>
    /// <param name="vObject"></param>
    /// <returns></returns>
    private IEnumerator TableMarqueeMove(Vector3 vStopPos, Vector3 vEndPos, GameObject vObject)
    {
        // Starts the banner off to the left and slides it to the stop point in 0.2 s, where it
        // holds for the rest of a second. It then slides out in 0.2 s and is hidden.
        vObject.transform.localPosition = new Vector3(-1000, 0);
        TweenPosition.Begin(vObject.gameObject, 0.2f, vStopPos);
        yield return new WaitForSeconds(1.0f);
        TweenPosition.Begin(vObject.gameObject, 0.2f, vEndPos);
        yield return new WaitForSeconds(0.2f);
        vObject.SetActive(false);
        yield break;
    }

    /// <summary>
    /// 贏錢
    /// </summary>
    /// <returns></returns>
    private IEnumerator WinEffect()
    {
        for(int i = 0; i < 3; i++)
        {
            // Lights the frame of every area whose state counts as a win; WinEffectOff hides all
            // three at the next reset.
            if(mAreaWinLose[i] == 0 ||  mAreaWinLose[i] == 1)
            {
                mBetArea[i + 1].Area_Frame.SetActive(true);
            }
        }
        yield break;
    }
    private void WinEffectOff()
    {
        for (int i = 0; i < 3; i++)
        {
            mBetArea[i + 1].Area_Frame.SetActive(false);
        }
    }
    /// <summary>
    /// Every area is first marked as losing (2), and only the area matching the prize kind is set
    /// to 0. Any other kind leaves all three areas losing.
    /// </summary>
    private void SetWinLost(eDTFPrizeKind iKind)
    {
        for(int i = 0; i < mAreaWinLose.Length; i++)
        {
            mAreaWinLose[i] = 2;
        }
        switch (iKind)
        {
            case eDTFPrizeKind.DTFPrizeKind_DragonWin:
                mAreaWinLose[0] = 0;
                break;
            case eDTFPrizeKind.DTFPrizeKind_TigerWin:
                mAreaWinLose[1] = 0;
                break;
            case eDTFPrizeKind.DTFPrizeKind_Tie:
                mAreaWinLose[2] = 0;
                break;
            default:
                break;
        }
    }



    /// <summary>
    /// 將全部人的籌碼飛吸到贏的一方,在贏方局部飛散
    /// </summary>
    /// <returns></returns>
    private IEnumerator DoFlyCoinToWinner()
    {
        // First phase: all chips in losing areas fly to that area's AreaCoinToBankerPos over 0.2
        // s.
        for(int i = 0; i < mAreaWinLose.Length; i++)
        {
            if(mAreaWinLose[i] == 2)
            {
                mFlyCoin.AllCoinFlyToPos(Const_DTFight.AreaCoinToBankerPos[i], 0.2f, i);
            }
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < mAreaWinLose.Length; i++)
        {
            if (mAreaWinLose[i] == 0)
            {
                // Second phase: each winning area that still has chips gets copied chips, using a
                // random point inside its mBetZone rectangle and its AreaCoinToBankerPos.
                if(mFlyCoin.GetBaseChildCount(i) > 0)
                {
                    float vXPos = UnityEngine.Random.Range(mBetZone[i * 4], mBetZone[i * 4 + 1]);
                    float vYPos = UnityEngine.Random.Range(mBetZone[i * 4 + 2], mBetZone[i * 4 + 3]);
                    mFlyCoin.CopyCoinFlyToPos(new Vector3(vXPos, vYPos), 0.2f, i, Const_DTFight.AreaCoinToBankerPos[i], i);
                }
            }
        }
        yield return new WaitForSeconds(0.5f);
        int vTotalChild = 0;

        // Third phase: each winning area's chip count is split between other players (index 0) and
        // the player (index 1), and each share flies to CoinFlyPos[share][area].
        for (int i = 0; i < mAreaWinLose.Length; i++)
        {
            if (mAreaWinLose[i] == 0 ||  mAreaWinLose[i] == 1)
            {
                vTotalChild = mFlyCoin.GetBaseChildCount(i);
                GameInfo.DebugMsg("Total Child : " + vTotalChild);
                int[] vDistribution = CoinDistribution(vTotalChild, i);
                for (int j = 0; j < vDistribution.Length; j++ )
                {
                    if (j == 0)
                    {
                        GameInfo.DebugMsg(string.Format("第{0}區域其他玩家獲得{1}枚代幣", i + 1, vDistribution[j]));
                    }else
                    {
                        GameInfo.DebugMsg(string.Format("第{0}區域自己獲得{1}枚代幣", i + 1, vDistribution[j]));
                    }
                    mFlyCoin.BanlanceFlyCoin(i, Const_DTFight.CoinFlyPos[j][i], 0.3f, vDistribution[j]);
                }
            }
        }
        // The win number starts only after all three chip phases have been started.
        JumpWinMoney();
        yield break;
    }

    /// <summary>
    /// 將全部的物件依照比例分給玩家自己和其他玩家
    /// </summary>
    /// <param name="vTotalCount"></param>
    /// <returns></returns>
    private int[] CoinDistribution(int vTotalCount, int vAreaIndex)
    {
        int[] vReturnValue = new int[2];
        int vAreaValue = 0;
        // The player's share is their win money divided by twice the area's total stake. For
        // example, an area total of 1000 with an own win of 200 gives 0.1, so 25 chips split into
        // 2 for the player and 23 for others.
        vAreaValue = GetAreaTotalValue(vAreaIndex) * 2;
        float[] vRatio = new float[2];
        if(mPlayerWinData.SelfWinMoney[vAreaIndex] > 0)
        {
            vRatio[1] = mPlayerWinData.SelfWinMoney[vAreaIndex] / (float)vAreaValue;
            vRatio[0] = 1 - vRatio[1];
        }else
        {
            vRatio[1] = 0;
            vRatio[0] = 1;
        }
        // A positive share that rounds down to nothing still gets one chip. For example, 5 chips
        // at 0.1 gives 0.5, which is truncated to 0 and raised to 1.
        if(vRatio[1] > 0 && (int)(vTotalCount * vRatio[1]) <= 0)
        {
            vReturnValue[1] = 1;
        }else
        {
            vReturnValue[1] = (int)(vTotalCount * vRatio[1]);
        }
        vReturnValue[0] = vTotalCount - vReturnValue[1];
        return vReturnValue;
    }

    /// <summary>
    /// 收到自己下注回覆
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_DoBet(LanmeLor.Memory.ByteArrayBuffer vMsg)
    {
        byte vResult = vMsg.ReadByte();
        if (vResult == 0)
        {
            // Area and chip bytes are 1-based on the wire, matching Button_DoBet's +1, and are
            // turned back into 0-based indices here.
            byte vBetArea = vMsg.ReadByte();
            byte vBetCoin = vMsg.ReadByte();
            mBetInfo.AddAreaValue((int)(vBetArea - 1), (int)(vBetCoin - 1));
            mFlyCoin.AddNewBetItemByCoinCount((int)(vBetArea - 1), (int)(vBetCoin - 1), Const_DTFight.SelfCoinInitPos[vBetArea - 1], 0.5f, true);
            // Raising the own count blocks exit for this round. Raising mBetChipControl makes the
            // next broadcast skip this chip, which has already been drawn.
            mSelfCoinCount[vBetArea - 1][vBetCoin - 1]++;
            mBetChipControl[vBetArea - 1][vBetCoin - 1]++;
            // The player's own area label shows the sum of their confirmed chip values in that
            // area.
            mBetValue[vBetArea - 1] += GetCoinValue(vBetCoin - 1);
            mPlayerBetValue[vBetArea - 1].text = mBetValue[vBetArea - 1].ToString();
        }
        else
        {
            GameInfo.DebugMgr.AddMsg("下注error:" + vResult);
            // Only code 9 shows the player a message; every other failure is only logged.
            if(vResult == 9)
            {
                GameInfo.BubbleMsgMgr.AddMsg("下注失败，金额已超过下注点上限", "[FFFF00]", 1.0f);
            }
        }
    }
    
    /// <summary>
    /// 是否能離開遊戲
    /// </summary>
    /// <returns></returns>
    private bool CheckCanExit()
    {
        // True only when every area-and-chip own count is zero.
        for(int i = 0; i < mSelfCoinCount.Length; i++)
        {
            for (int j = 0; j < mSelfCoinCount[i].Length; j++)
            {
                if(mSelfCoinCount[i][j] > 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 更新其他玩家下注
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_OtherPlayerBet(LanmeLor.Memory.ByteArrayBuffer vMsg)
    {
        if (!IsInitFinish)
        {
            return;
        }
        // The broadcast holds full running totals for 3 areas by 5 chip kinds, not increments.
        ushort[][] vCoinCount = new ushort[3][];
        for (int i = 0; i < vCoinCount.Length; i++)
        {
            vCoinCount[i] = new ushort[5];
            for (int j = 0; j < vCoinCount[i].Length; j++)
            {
                vCoinCount[i][j] = vMsg.ReadUShort();
            }
        }
        int vFlotCoinCount = 0;
        for (int i = 0; i < vCoinCount.Length; i++)
        {
            for (int j = 0; j < vCoinCount[i].Length; j++)
            {
                if (vCoinCount[i][j] != 0)
                {
                    // Chips to draw = server total - count already known - own chips drawn but not
                    // yet counted. For example, server 7, known 4 and 1 pending gives 2 new chips
                    // from the other-players start position.
                    vFlotCoinCount = vCoinCount[i][j] - mAllAreaCoinCount[i][j] - mBetChipControl[i][j];
                    if (vFlotCoinCount > 0)
                    {
                        mFlyCoin.AddNewBetItemByCoinCount(i, j, Const_DTFight.OtherPlayerCoinInitPos[i], 0.3f, false, null, (ushort)vFlotCoinCount);
                    }
                    // Zero entries are skipped, so a known count is never lowered here. The
                    // pending own-chip counter drops by at most one per message.
                    mAllAreaCoinCount[i][j] = vCoinCount[i][j];

                    if (mBetChipControl[i][j] > 0)
                    {
                        mBetChipControl[i][j]--;
                    }
                }
            }
        // The area total label is refreshed once per area, after all five chip kinds are read.
        mAreaBetValue[i].text = GetAreaTotalValue(i).ToString();
        }
    }

    /// <summary>
    /// 取得該區域下注的多寡
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    private int GetAreaTotalValue(int vIndex)
    {
        int vValue = 0;
        for (int j = 0; j < mAllAreaCoinCount[vIndex].Length; j++)
        {
            // Multiplies each chip count by that chip's value from the fly-coin value table. For
            // example, if chip 0 is worth 10 and chip 2 is worth 100, counts of 2 and 1 give 120.
            vValue += mAllAreaCoinCount[vIndex][j] * GetCoinValue(j);
        }
        return vValue;
    }

    /// <summary>
    /// 指定的籌碼id轉換值
    /// </summary>
    /// <param name="vCoinID"></param>
    /// <returns></returns>
    private int GetCoinValue(int vCoinID)
    {
        return (int)mFlyCoin.CoinValueAry[vCoinID];
    }
    #endregion
    #region OutLayerEvent

    /// <summary>
    /// 執行下注動作
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_DoBet(object vObject)
    {
        // Clicks outside the betting stage only show a wait message.
        if (mNowGameKind != Const_DTFight.eDTFActionKind.DTFActionKind_BeginBet)
        {
            GameInfo.BubbleMsgMgr.AddMsg("非下注状态，请等待…", "[FFFF00]", 1.0f);
            return;
        }
        int vBetArea = (int)vObject;
        int vSelectBetCoin = mBetInfo.SelectBetCoin;
        // CheckCanBet can refuse the bet without a message here; nothing is drawn until Rcv_DoBet
        // confirms.
        if(!BetInfo.CheckCanBet(vSelectBetCoin, vBetArea))
        {
            return;
        }

        LanmeLor.Memory.ByteArrayBuffer vMsg = new LanmeLor.Memory.ByteArrayBuffer();
        // Both the area and the chip are sent 1-based.
        vMsg.WriteByte((byte)(vBetArea + 1));
        vMsg.WriteByte((byte)(vSelectBetCoin + 1));
        GameInfo.NetMgr.SendMessage((byte)47, (byte)3, vMsg);
    }

    /// <summary>
    /// 設定現在遊戲狀態(入桌)
    /// </summary>
    /// <param name="vStatus">0:None，1:Start，2:Bet，3:Result，4:End，5:Shuffle</param>
    /// <param name="iTime">剩餘秒數</param>
    public void SetServerStatus(byte vStatus, uint iTime)
    {
        // Used when joining a table. Every stage except None sets IsIntoFinish, which lets Update
        // run and Rcv_GameStage accept messages.
        Const_DTFight.eDTFActionKind vAction = (Const_DTFight.eDTFActionKind)vStatus;
        switch(vAction)
        {
            case eDTFActionKind.DTFActionKind_None:
                mNowGameKind = eDTFActionKind.DTFActionKind_None;
                break;
            case eDTFActionKind.DTFActionKind_NewGame:
                mNowGameKind = eDTFActionKind.DTFActionKind_NewGame;
                // Replays the NewGame stage with no message, so no shoe count is read and the
                // cards are dealt without the 2 s pause.
                StartCoroutine(DoReset());
                IsIntoFinish = true;
                StartCoroutine(Rcv_GameStage(mNowGameKind));
                mOEffect4.gameObject.SetActive(false);
                break;
            case eDTFActionKind.DTFActionKind_BeginBet:
                mNowGameKind = eDTFActionKind.DTFActionKind_BeginBet;
                // Joining mid-bet shows the next round number. The remaining seconds are passed on
                // so the clock starts from the server's time.
                mNowGameCount = UI.ResultData.GameCount + 1;
                SetGameSprite(mNowGameCount);
                GameInfo.DebugMsg("目前局數A: " + mNowGameCount);
                mOEffect4.gameObject.SetActive(false);
                IsIntoFinish = true;
                StartCoroutine(Rcv_GameStage(mNowGameKind, null, iTime));
                break;
            case eDTFActionKind.DTFActionKind_Result:
                mNowGameKind = eDTFActionKind.DTFActionKind_Result;
                mStageKind.gameObject.SetActive(true);
                mStageKind.spriteName = "Baccarat_status_4";
                // During Result and EndGame the round is assumed to be already counted, so the
                // recorded count is shown as is. The waiting star effect runs and no stage logic
                // is replayed.
                mNowGameCount = UI.ResultData.GameCount;
                SetGameSprite(mNowGameCount);
                GameInfo.DebugMsg("目前局數A: " + mNowGameCount);
                mOEffect4.gameObject.SetActive(true);
                mOEffect4.ShowWaitStart();
                IsIntoFinish = true;
                break;
            case eDTFActionKind.DTFActionKind_EndGame:
                mNowGameKind = eDTFActionKind.DTFActionKind_EndGame;
                mNowGameCount = UI.ResultData.GameCount;
                SetGameSprite(mNowGameCount);
                GameInfo.DebugMsg("目前局數A: " + mNowGameCount);
                mOEffect4.gameObject.SetActive(true);
                mOEffect4.ShowWaitStart();
                IsIntoFinish = true;
                break;
            case eDTFActionKind.DTFActionKind_Shuffle:
                mNowGameKind = eDTFActionKind.DTFActionKind_Shuffle;
                mOEffect4.gameObject.SetActive(true);
                mOEffect4.ShowWaitStart();
                IsIntoFinish = true;
                break;
        }
    }

    /// <summary>
    /// 設定現在遊戲的各區域下注值
    /// </summary>
    /// <param name="vCoinCount"></param>
    public void SetServerTableAreaBetValue(ushort[][] vCoinCount)
    {
        // Keeps the caller's array itself as the known per-area counts that Rcv_OtherPlayerBet
        // compares against. It must have the same 3-by-5 shape as the array built in Init.
        mAllAreaCoinCount = vCoinCount;
        for (int i = 0; i < vCoinCount.Length; i++)
        {
            if (mAreaBetValue[i] != null)
            {
                mAreaBetValue[i].text = GetAreaTotalValue(i).ToString();
            }
        }
    }
    #endregion
    #region Functions

    protected override void DoNewGame()
    {
    }

    protected override void DoBetTimeReciprocal()
    {
    }

    protected override void DoSendBetDelay()
    {
    }

    protected override void DoDealDisplay()
    {
    }

    /// <summary>
    /// 牌堆移動發牌
    /// </summary>
    /// <param name="vDeckIdx"></param>
    private void DoCardMove_Deal(byte vDeckIdx)
    {

    }

    protected override void DoChipUpdate()
    {
    }

    protected override void DoStageAction()
    {
    }

    protected override void DoClearBetData(object vValue = null)
    {
    }

    protected override void DoSetBeforeBetData()
    {
    }

    protected override void DoContinueBet(object vValue = null)
    {
    }

    protected override void DoChipBet(object vValue = null)
    {
    }

    public override void DoSetCoinData(object vValue = null)
    {
    }

    public override void DoInto(object vValue = null)
    {
    }

    public override void DoChangeCoin(object vValue = null)
    {
    }
    #endregion

    #region Send Function

    private void DoRcvBet(ByteArrayBuffer vMsg)
    {
    }

    private void DoRcvDealMoneyCorrection(ByteArrayBuffer vMsg)
    {
    }
    #endregion

    #region Send Event

    protected override void Send_Bet(object iObject = null)
    {
    }

    protected override void Send_ClearBet()
    {
    }

    protected override void Send_ContinueBet()
    {
    }

    protected override void Send_Quit()
    {
        // Same guard as Button_Exit: leaving is refused while any own chip is on the table.
        if (!CheckCanExit())
        {
            GameInfo.BubbleMsgMgr.AddMsg("已下注,不能离桌", "[FFFF00]", 1.0f);
            return;
        }
        LanmeLor.Memory.ByteArrayBuffer vMsg = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)47, (byte)2, vMsg);
    }

    public override void Send_ChangeCoin()
    {
    }
    #endregion

    #region Rcv Event
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {

    }

    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
    }

    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
    }

    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
    }

    #endregion
}
