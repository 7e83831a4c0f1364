/*
 * Drives the client side of a Baccarat table: it loads card art and UI references, follows the
 * server's round stages, animates dealing and revealing cards, tracks bets and pays out chips with
 * animations. Awake starts the Init coroutine, and Init sets IsInitFinish only as its last step.
 * Server messages enter through SetServerStatus, Rcv_HBGameStage and the Rcv_ bet handlers.
 * Rcv_HBGameStage switches on the action kind: NewGame resets and deals face-down cards, BeginBet
 * runs the clock, Result reads cards and payouts and reveals them, EndGame flies chips and shows
 * the result, and Shuffle clears the road history. Update advances the reveal fill animations and
 * the clock every frame once base entry is finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// Inherits table hooks from OBaseTableGame; the round flow that this class actually drives runs
/// through the public Rcv_/Set methods further down, which other code calls with decoded server
/// messages.
/// </summary>
public class OBaccarat : OBaseTableGame
{

    #region Custom

    /// <summary>
    /// Indexed by guess-road slot 0..2; SetGuessRoad gives either the banker or the player sprite
    /// the red name, depending on the ResultData guess for that slot.
    /// </summary>
    private string[] mRedString = new string[] { "Baccarat_info_red_1", "Baccarat_info_red_2", "Baccarat_info_red_3" };

    /// <summary>
    /// Blue counterpart of mRedString, same slot indices; SetGuessRoad always assigns a red and a
    /// blue name to opposite sides of the same slot.
    /// </summary>
    private string[] mBlueString = new string[] { "Baccarat_info_blue_1", "Baccarat_info_blue_2", "Baccarat_info_blue_3" };

    /// <summary>
    /// 兩張蓋牌結束時的Posx
    ///     (0)代表左邊閒的兩張牌,(1)代表右邊莊的兩張蓋牌
    /// </summary>
    private float[] mCardPos = new float[] { -36f, 47f };

    /// <summary>
    /// 開牌時四張牌的位置
    /// </summary>
    private float[] mShowCardPos_Open = new float[] { -700f, -570f, -425f, -295f };
    /// <summary>
    /// 開牌時四張牌的位置
    /// </summary>
    private float[] mShowCardPos_Hide = new float[] { -675f, -550f, -400f, -270f };
    /// <summary>
    /// 補牌時開牌的二處位置
    /// </summary>
    private float[] mShowCardPos_Opne_B = new float[] { 150f, -125f };
    /// <summary>
    /// 補牌時開牌的二處位置
    /// </summary>
    private float[] mShowCardPos_Hide_B = new float[] { 125f, -105f };

    /// <summary>
    /// 最大下注區域數 
    /// </summary>    
    private readonly byte mMaxBetAreaNum = 5;

    /// <summary>    
    /// 每副牌最大玩家牌數 
    /// </summary>    
    private readonly byte mMaxCardNum = 3;

    /// <summary>
    /// 移動時間
    /// </summary>
    private readonly float mCardMoveTime = 0.2f;

    /// <summary>
    /// 多少人可以坐的牌桌
    /// </summary>
    private readonly byte mMaxDeckNum = 2;

    /// <summary>
    /// 是否可以收到在線玩家session
    /// </summary>
    private bool mCanRcvPlayerInfo = true;

    /// <summary>
    /// Filled by Rcv_GetPlayerInfo and emptied by DoReset each round; while mCanRcvPlayerInfo is
    /// false, Button_OnlinePlayer opens this cached list instead of sending a new request.
    /// </summary>
    private List<rCowCowPlayerInfo> mPlayerInfoList = new List<rCowCowPlayerInfo>();

    /// <summary>
    /// Per-deck countdown in seconds for DoCardRecover: 4 s for the pause, then mCardMoveTime for
    /// the move; the idle value -11 is restored when recovery ends.
    /// </summary>
    private float[] mCardMoveAct = new float[] { -11f, -11f };
    /// <summary>
    /// Per-deck eCARDSTAGE value, written by DoCardRecover alongside mCardMoveAct.
    /// </summary>
    private byte[] mCardStage = new byte[2];
    private float[] mChipMoveAct = new float[] { -11f, -11f, -11f, -11f, -11f, -11f, -11f, -11f };
    private byte[] mChipStage = new byte[8];

    /// <summary>
    /// 牌桌下注限制 
    /// </summary>
    private int[] mAreaBetLimite = null;

    /// <summary>
    /// 牌桌代幣數量
    /// </summary>
    private AreaChipCount[] mAreaChipCount = null;

    /// <summary>
    /// 服務端ActionKind
    /// </summary>
    private Const_Baccarat.eHBActionKind mActionKind = Const_Baccarat.eHBActionKind.HBActionKind_None;

    /// <summary>
    /// Stage the table is currently showing. Rcv_HBGameStage and SetServerStatus write it;
    /// Button_DoBet accepts bets only in BeginBet, and CheckGameStage reads it every frame.
    /// </summary>
    private Const_Baccarat.eHBActionKind mNowGameKind = Const_Baccarat.eHBActionKind.HBActionKind_None;

    /// <summary>
    /// [0]為閒上面、[1]為莊上面、[2]為閒下面、[3]為莊下面
    /// </summary>
    private GameObject mShowCardList_A;
    /// <summary>
    /// Open (face) textures of the four reveal slots: 0 and 1 take the player's first two cards, 2
    /// and 3 the banker's.
    /// </summary>
    private UITexture[] mCardList_A_Open;
    /// <summary>
    /// Back textures paired with mCardList_A_Open by index; the two faces swap positions while
    /// their fill amounts cross-fade.
    /// </summary>
    private UITexture[] mCardList_A_Hide;
    /// <summary>
    /// Panel for revealing a third card; it is shown only while a third card is being opened.
    /// </summary>
    private GameObject mShowCardList_B;
    /// <summary>
    /// Index 0 is the player's third card and 1 the banker's, matching the iKind argument of
    /// ShowCard_AddCard and ResetShowCard.
    /// </summary>
    private UITexture[] mCardList_B_Open;
    private UITexture[] mCardList_B_Hide;

    /// <summary>
    /// 目前要開的牌是哪一張,Boolean
    ///     閒補牌2張,莊補牌2張
    /// </summary>
    private bool[] mMove;
    /// <summary>
    /// Animation flags for the two third-card slots; they share mTimeA/mTimeB entries 0 and 1 with
    /// the first two reveal slots.
    /// </summary>
    private bool[] mMoveAdd;
    
    /// <summary>
    /// 基準值
    ///     閒補牌2張,莊補牌2張
    /// </summary>
    private float[] mTimeA;
    /// <summary>
    /// Counts down from 0.5 for the back face while mTimeA counts up for the open face. With the
    /// 0.4 divisor, after 0.3 s the open fill is 0.75 and the back fill is 0.5.
    /// </summary>
    private float[] mTimeB;

    /// <summary>
    /// 收集下注籌碼
    /// </summary>
    private OUIFlyCoin mFlyCoin = null;

    /// <summary>
    /// Template chip object handed to mFlyCoin as CoinItem in FlyCoinInit.
    /// </summary>
    private GameObject mItem_Bet = null;

    private OUIBaccaratBetTable mBetInfo;
    private rCowCowClock mClock;
    /// <summary>
    /// [area][coin id] chip counts for the whole table, taken from server snapshots;
    /// GetAreaTotalValue prices them to fill the area totals.
    /// </summary>
    private ushort[][] mAllAreaCoinCount;
    /// <summary>
    /// [area][coin id] chips this client bet in the current round; any nonzero entry blocks leaving
    /// (CheckCanExit) and marks the client as in game.
    /// </summary>
    private ushort[][] mSelfCoinCount;
    /// <summary>
    /// [area][coin id] own chips confirmed by Rcv_DoBet that a later table snapshot has not yet
    /// absorbed; Rcv_OtherPlayerBet subtracts these so your own chips are not spawned a second time
    /// as other players' chips.
    /// </summary>
    private byte[][] mBetChipControl;
    /// <summary>
    /// Own stake per area. The Result stage overwrites it with server values, JumpWinMoney reads
    /// it, and DoReset checks it before zeroing to decide whether the repeat-bet button stays
    /// usable.
    /// </summary>
    public int[] mSelfBetValue;
    /// <summary>
    /// Own stake per area added up locally from confirmed bets, shown in mPlayerBetValue.
    /// </summary>
    private int[] mBetValue;
    private UILabel[] mAreaBetValue;
    private UILabel[] mPlayerBetValue;
    /// <summary>
    /// Per-area outcome (win, lose or draw) set by SetWinLost; it drives chip flights, frame
    /// flashes and payout totals.
    /// </summary>
    private byte[] mAreaWinLose;
    /// <summary>
    /// Per-area payout multiple filled in the Result stage as integer win divided by own stake.
    /// </summary>
    private byte[] mWinRate;
    public rBarractPlayerWinData mPlayerWinData;
    private GameObject[] mBetContainer;
    private UILabel mLessLabel;
    private UILabel mUseLabel;
    public BaccaratTalbeInfo mTalbeInfo;
    private UISprite[] mGuessRoadSprite_Banker;
    private UISprite[] mGuessRoadSprite_Player;
    public OUIResultData mTableResult;
    /// <summary>
    /// Cards remaining in the shoe as last set through ReShuffle; EndGame subtracts the cards dealt
    /// this round for display.
    /// </summary>
    private ushort mReShuffle;
    /// <summary>
    /// Card faces indexed by the server's card byte; slot 0 is the card back, used for every
    /// face-down card.
    /// </summary>
    private UITexture[] mPokeCard_Tex;
    /// <summary>
    /// Table hands: [0] is the player side and [1] the banker side, each with three card textures
    /// and a point label.
    /// </summary>
    private rCardObj_BCT[] mCard;
    /// <summary>
    /// One-based: Init fills slots 1..mMaxBetAreaNum to match POKER_BCT_BETAREANAME, and slot 0
    /// stays null, so loops over zero-based areas add 1.
    /// </summary>
    private rBetArea_BCT[] mBetArea;
    private GameObject[] mWinEffect;
    private bool mIsOpenGameInfo;
    private UISprite mStageKind;
    private UISprite mBetTimeSprite;
    private UISprite mResultSprite;
    /// <summary>
    /// Prize-kind byte from the Result message; SetWinLost, SetUpdate, ResultData and GetString all
    /// key off it.
    /// </summary>
    private byte mNowGameResult;
    private GameObject mButton_Info;
    /// <summary>
    /// Dealing/recovery state shared across decks: 0 idle; SendCardStatus(2) sets 1; DoCardRecover
    /// steps 1→2→3→0; EndGame resets it to 0 through CheckGameStage.
    /// </summary>
    private byte mGameStageKind;
    /// <summary>
    /// Loaded on demand by OpenSpine_Shuffle the first time a Shuffle stage arrives, then reused.
    /// </summary>
    private GameObject mSpine_Shuffle;
    private UISprite mBankerPointSprite;
    private UISprite mPlayerPointSprite;
    private rCowCowTableSelfInfo mSelfInfo;
    private UISprite mNowGameSpriteA;
    private UISprite mNowGameSpriteB;
    /// <summary>
    /// Hand number shown as two digit sprites; it is set from the history length plus one and
    /// zeroed on Shuffle.
    /// </summary>
    private int mNowGameCount;
    /// <summary>
    /// Cards dealt in the current round: 4, plus 1 for each third card drawn, so the value is
    /// between 4 and 6.
    /// </summary>
    private byte mPreDelete;
    private OUINum mNum;
    /// <summary>
    /// Waiting overlay shown when the client joins mid-round during clearing, end or shuffle, and
    /// hidden once a new round or betting begins.
    /// </summary>
    private OPushDots_Effect4 mOEffect4;
    public byte aSetGameSet;

    /// <summary>
    /// 每次下注離開後初始化
    /// </summary>
    private void ResetShowCard(byte iKind)
    {

        // 2 is the all-first-deal case; any other value is used as a third-card index, so only 0
        // and 1 are valid there.
        if (iKind == 2)
        {
            for (int i = 0; i < mCardList_A_Open.Length; i++)
            {
                // The open face starts at the "Open" x and the back at the "Hide" x; ShowCard
                // tweens them to each other's positions, and this puts them back.
                mCardList_A_Open[i].transform.localPosition = new Vector3(mShowCardPos_Open[i], 0, 0);
                mCardList_A_Open[i].fillAmount = 0f;
                mCardList_A_Hide[i].transform.localPosition = new Vector3(mShowCardPos_Hide[i], 0, 0);
                // Backs start fully drawn and faces empty, so each slot looks face down until
                // UpdateMoveCard runs.
                mCardList_A_Hide[i].fillAmount = 1f;

                // Timer values match the start of a cross-fade: face 0 counting up, back 0.5
                // counting down.
                mTimeA[i] = 0f;
                mTimeB[i] = 0.5f;
                mMove[i] = false;
            }
        }
        else
        {
            // Third-card slots are laid out vertically, so their positions use the y axis, unlike
            // the horizontal first-deal row.
            mCardList_B_Open[iKind].transform.localPosition = new Vector3(0f, mShowCardPos_Opne_B[iKind], 0f);
            mCardList_B_Open[iKind].fillAmount = 0f;
            mCardList_B_Hide[iKind].transform.localPosition = new Vector3(0f, mShowCardPos_Hide_B[iKind], 0f);
            mCardList_B_Hide[iKind].fillAmount = 1f;
            // The back stays hidden until ShowCard_AddCard activates it for the side that actually
            // draws.
            mCardList_B_Hide[iKind].gameObject.SetActive(false);

            // These are the same timer entries that the first-deal slots 0 and 1 use.
            mTimeA[iKind] = 0f;
            mTimeB[iKind] = 0.5f;
            mMoveAdd[iKind] = false;
        }
    }

    /// <summary>
    /// 一般發牌的流程
    /// </summary>
    private IEnumerator ShowCard(byte[][] iGotCardInfo)
    {

        mShowCardList_A.SetActive(true);
        for (int i = 0; i < mCardList_A_Open.Length; i++)
        {
            // Slot 0 of mPokeCard_Tex is the card back.
            mCardList_A_Hide[i].mainTexture = mPokeCard_Tex[0].mainTexture;
            mCardList_A_Hide[i].gameObject.SetActive(true);
            mCardList_A_Open[i].fillAmount = 0f;
        }

        // Short pause so the backs are on screen before the first flip.
        yield return new WaitForSeconds(0.3f);

        for (int i = 0; i < mCardList_A_Open.Length; i++)
        {
            // Setting the flag hands the fill animation to UpdateMoveCard on later frames.
            mMove[i] = true;
            // Slots 0..1 read player row 0, and slots 2..3 read banker row 1 at i - 2; for example
            // slot 3 shows iGotCardInfo[1][1].
            if (i < 2)
            {
                mCardList_A_Open[i].mainTexture = mPokeCard_Tex[iGotCardInfo[0][i]].mainTexture;
            }
            else
            {
                mCardList_A_Open[i].mainTexture = mPokeCard_Tex[iGotCardInfo[1][i - 2]].mainTexture;
            }

            TweenPosition.Begin(mCardList_A_Open[i].transform.gameObject, 0.3f, new Vector3(mShowCardPos_Hide[i], 0, 0));
            TweenPosition.Begin(mCardList_A_Hide[i].transform.gameObject, 0.3f, new Vector3(mShowCardPos_Open[i], 0, 0));
            // Copies the revealed face onto the matching card of the table hand so it stays
            // visible after the reveal panel is hidden.
            switch (i)
            {
                case 0: { mCard[0].Card_Tex[0].mainTexture = mCardList_A_Open[i].mainTexture; } break;
                case 1: { mCard[0].Card_Tex[1].mainTexture = mCardList_A_Open[i].mainTexture; } break;
                case 2: { mCard[1].Card_Tex[0].mainTexture = mCardList_A_Open[i].mainTexture; } break;
                case 3: { mCard[1].Card_Tex[1].mainTexture = mCardList_A_Open[i].mainTexture; } break;
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// 有補牌時的發牌流程 要先開自己的蓋牌 在開補的牌
    /// </summary>
    public IEnumerator ShowCard_AddCard(int iKind, int iIndex)
    {
        // Only one reveal panel is visible at a time; the first-deal panel is closed here.
        mShowCardList_A.SetActive(false);
        mShowCardList_B.SetActive(true);
        mCardList_B_Hide[iKind].mainTexture = mPokeCard_Tex[0].mainTexture;
        mCardList_B_Hide[iKind].gameObject.SetActive(true);
        mCardList_B_Open[iKind].fillAmount = 0f;
        // Started, not awaited, so the face-down card slides onto the table while the reveal panel
        // animates.
        GameInfo.CoroutineMgr.StartCoroutine(SendCardStatus((byte)iKind));

        yield return new WaitForSeconds(0.3f);

        {
            // Flags the slot for the second loop of UpdateMoveCard, which drives its fill.
            mMoveAdd[iKind] = true;
            mCardList_B_Open[iKind].mainTexture = mPokeCard_Tex[iIndex].mainTexture;
            TweenPosition.Begin(mCardList_B_Open[iKind].transform.gameObject, 0.3f, new Vector3(0, mShowCardPos_Hide_B[iKind], 0));
            TweenPosition.Begin(mCardList_B_Hide[iKind].transform.gameObject, 0.3f, new Vector3(0, mShowCardPos_Opne_B[iKind], 0));
            // Stores the face as card index 2 (the third card) of the chosen side's table hand.
            switch (iKind)
            {
                case 0: { mCard[0].Card_Tex[2].mainTexture = mCardList_B_Open[iKind].mainTexture; } break;
                case 1: { mCard[1].Card_Tex[2].mainTexture = mCardList_B_Open[iKind].mainTexture; } break;
            }
        }
    }

    #endregion    

    #region MonoBehaviour

    /// <summary>
    /// The transform is reset before Init starts. mGameUI must be assigned first because every
    /// FindChild in Init goes through it.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        transform.localPosition = new Vector3(0, 0, -10);
        transform.localEulerAngles = new Vector3(0, 0, 0);
        transform.localScale = new Vector3(1, 1, 1);

        mGameUI = GameInfo.UIMgr.GetUI(eUI.Baccarat);
        StartCoroutine(Init());
    }

    protected override void Start()
    {
    }

    /// <summary>
    /// Frame work is skipped until the base class reports that table entry is finished. After that
    /// the order is: card fills, clock, stage check, then the coin label.
    /// </summary>
    protected override void Update()
    {
        if (!CheckIsIntoFinish()) return;

        base.Update();

        UpdateMoveCard();
        UpdateTimer();
        CheckGameStage();

        UpdatePlayerCoin();
    }

    /// <summary>
    /// Advances the cross-fade for every flagged slot. The face fill is mTimeA/0.4 and the back
    /// fill is mTimeB/0.4, with mTimeB clamped to 0 once it runs out; mTimeA stops at 0.5 and
    /// clears the slot's flag.
    /// </summary>
    private void UpdateMoveCard()
    {
        for (int i = 0; i < mMove.Length; i++)
        {
            if (!mMove[i]) continue;

            mTimeA[i] += Time.deltaTime;
            mTimeB[i] -= Time.deltaTime;

            if (mTimeA[i] >= 0.5f)
            {
                mTimeA[i] = 0.5f;
                mMove[i] = false;
            }

            // The face reaches a fill of 1 at 0.4 s, while its timer keeps running to 0.5 s.
            mCardList_A_Open[i].fillAmount = mTimeA[i] / 0.4f;
            if (mTimeB[i] <= 0f)
            {
                mCardList_A_Hide[i].fillAmount = 0f;
            }
            else
            {
                mCardList_A_Hide[i].fillAmount = mTimeB[i] / 0.4f;
            }
        }

        // Third-card slots use the same timers as first-deal slots 0 and 1; ResetShowCard(0) and
        // (1) reset those timers before each third-card reveal.
        for (int i = 0; i < mMoveAdd.Length; i++)
        {
            if (!mMoveAdd[i]) continue;

            mTimeA[i] += Time.deltaTime;
            mTimeB[i] -= Time.deltaTime;

            if (mTimeA[i] >= 0.5f)
            {
                mTimeA[i] = 0.5f;
                mMove[i] = false;
            }

            // Same fade as above, but drawn on the third-card panel.
            mCardList_B_Open[i].fillAmount = mTimeA[i] / 0.4f;
            if (mTimeB[i] <= 0f)
            {
                mCardList_B_Hide[i].fillAmount = 0f;
            }
            else
            {
                mCardList_B_Hide[i].fillAmount = mTimeB[i] / 0.4f;
            }
        }
    }

    /// <summary>
    /// Counts the clock down each frame and redraws its digits; at or below 0.2 s it stops updating
    /// and hides itself. For example, Timer = 20 stays visible for about 19.8 s.
    /// </summary>
    private void UpdateTimer()
    {
        // Both checks let the clock tolerate frames that arrive before Init has created it.
        if (mClock == null) return;
        if (mClock.Clock == null) return;

        if (mClock.Timer > 0.2f)
        {
            mClock.Timer -= Time.deltaTime;
            mClock.SetTime();
        }
        else
        {
            mClock.StartUpdate = false;
            mClock.Clock.SetActive(false);
        }
    }

    private void OnDestroy()
    {
    }

    public override void DoInto(object vValue = null)
    {
    }

    public override void DoChangeCoin(object vValue = null)
    {
    }

    #endregion	

    #region Init

    /// <summary>
    /// Builds all runtime state and UI bindings in order: arrays, card textures, table hands, bet
    /// areas, reveal panels, chip flyer, clock, bet counters, labels and buttons. IsInitFinish is
    /// set only at the end, so handlers that check it wait until everything exists.
    /// </summary>
    protected override IEnumerator Init()
    {
        // 53 slots: index 0 is the card back, and the rest are indexed by the server's card byte.
        this.mPokeCard_Tex = new UITexture[53];
        this.mCard = new rCardObj_BCT[mMaxDeckNum];
        this.mBetArea = new rBetArea_BCT[mMaxBetAreaNum + 1];
        this.mWinEffect = new GameObject[3];

        for (int i = 0; i < 53; i++)
        {
            mPokeCard_Tex[i] = new UITexture();
        }

        for (int i = 0; i < mMaxDeckNum; i++)
        {
            this.mCard[i] = new rCardObj_BCT();
        }

        // Starts at 1 because bet areas are one-based here; slot 0 is left null.
        for (int i = 1; i < mMaxBetAreaNum + 1; i++)
        {
            this.mBetArea[i] = new rBetArea_BCT();
        }

        // Faces must be loaded before later code copies mainTexture from these slots.
        yield return StartCoroutine(LoadCardTexture());

        for (int i = 0; i < mMaxDeckNum; i++)
        {
            // Deck 1 binds to the BankerCard nodes and deck 0 to the PlayerCard nodes, with
            // Card1..Card3 for card indices 0..2.
            if (i == 1)
            {
                for (int j = 0; j < mMaxCardNum; j++)
                {
                    mCard[i].Card_Tex[j] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/BankerCard/Card" + (j + 1)).
                        GetComponent<UITexture>();

                    mCard[i].Card_Tex[j].gameObject.SetActive(false);
                }

                mCard[i].Card_Point = mGameUI.FindChild("Panel_Baccarat/InfoContainer/BankerCard/Point").
                    GetComponent<UILabel>();
                mCard[i].Card_Point.text = "";
            }
            else
            {
                for (int j = 0; j < mMaxCardNum; j++)
                {
                    mCard[i].Card_Tex[j] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/PlayerCard/Card" + (j + 1)).
                        GetComponent<UITexture>();

                    mCard[i].Card_Tex[j].gameObject.SetActive(false);
                }

                mCard[i].Card_Point = mGameUI.FindChild("Panel_Baccarat/InfoContainer/PlayerCard/Point").GetComponent<UILabel>();
                mCard[i].Card_Point.text = "";
            }
        }

        // POKER_BCT_BETAREANAME is indexed one-based here, the same as mBetArea.
        for (int i = 1; i < mMaxBetAreaNum + 1; i++)
        {
            string tStr = "Panel_Baccarat/InfoContainer/Table/Background/" + Const_Baccarat.POKER_BCT_BETAREANAME[i];

            mBetArea[i].Area_Frame = mGameUI.FindChild(tStr + "/Frame").gameObject;
            mBetArea[i].Area_Frame.SetActive(false);

            mBetArea[i].Area_TotalMoney_Label = mGameUI.FindChild(tStr + "/TotalMoney").GetComponent<UILabel>();
            mBetArea[i].Area_TotalMoney_Label.text = "";

            mBetArea[i].Area_BetMoney_Label = mGameUI.FindChild(tStr + "/BetMoney").GetComponent<UILabel>();
            mBetArea[i].Area_BetMoney_Label.text = "";
        }

        mStageKind = mGameUI.FindChild("Panel_Baccarat/InfoContainer/StageInfo/NowKind").GetComponent<UISprite>();
        mStageKind.gameObject.SetActive(false);

        mBetTimeSprite = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/StageKind").GetComponent<UISprite>();
        mBetTimeSprite.gameObject.SetActive(false);

        mResultSprite = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/Result").GetComponent<UISprite>();
        mResultSprite.gameObject.SetActive(false);

        #region 開牌用的結算方式

        // =======================================================
        // 宣告四個手牌位置的價值
        // =======================================================
        mShowCardList_A = mGameUI.FindChild("Panel_Baccarat/InfoContainer/ShowCard/Card_list1").gameObject;
        mCardList_A_Open = new UITexture[4];
        mCardList_A_Hide = new UITexture[4];

        // Child names A_n hold the open faces and B_n the backs, for n = 1..4.
        for (int i = 0; i < mCardList_A_Open.Length; i++)
        {
            mCardList_A_Open[i] = mShowCardList_A.transform.Find("A_" + (i + 1).ToString()).GetComponent<UITexture>();
            mCardList_A_Hide[i] = mShowCardList_A.transform.Find("B_" + (i + 1).ToString()).GetComponent<UITexture>();
        }
        mShowCardList_A.SetActive(false);

        mShowCardList_B = mGameUI.FindChild("Panel_Baccarat/InfoContainer/ShowCard/Card_list2").gameObject;
        mCardList_B_Open = new UITexture[2];
        mCardList_B_Hide = new UITexture[2];
        for (int i = 0; i < mCardList_B_Open.Length; i++)
        {
            mCardList_B_Open[i] = mShowCardList_B.transform.Find("A_" + (i + 1).ToString()).GetComponent<UITexture>();
            mCardList_B_Hide[i] = mShowCardList_B.transform.Find("B_" + (i + 1).ToString()).GetComponent<UITexture>();
            // Third-card backs start hidden; ShowCard_AddCard shows only the side that draws.
            mCardList_B_Hide[i].gameObject.SetActive(false);
        }
        mShowCardList_B.SetActive(false);

        // =======================================================
        // 初始化所有會用到的變數
        // =======================================================
        mTimeA = new float[4];
        mTimeB = new float[4];

        mMove = new bool[4];
        mMoveAdd = new bool[2];

        // =======================================================
        // 初始化位置套用所有變數
        // =======================================================
        ResetShowCard(2);

        #endregion

        // =======================================================
        // 設定下注超過100的時候，顯示要下注之值
        // =======================================================
        mBetInfo = mGameUI.FindChild("Panel_Baccarat/Panel_BetTable").AddComponent<OUIBaccaratBetTable>();
        mFlyCoin = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/BetContainer").AddComponent<OUIFlyCoin>();
        mFlyCoin.TempContainer = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/BetContainer/TempContainer").gameObject;

        mItem_Bet = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/Background/Item_Bet").gameObject;

        // Chip containers are zero-based, area i in 0..4, unlike mBetArea.
        mBetContainer = new GameObject[mMaxBetAreaNum];
        for (int i = 0; i < mBetContainer.Length; i++)
        {
            mBetContainer[i] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/BetContainer/BetContainer" + i.ToString()).gameObject;
        }

        for (int i = 0; i < mBetContainer.Length; i++)
        {
            // The click argument is the zero-based area index; Button_DoBet adds 1 before sending.
            mGameUI.OnUIClick("Panel_Baccarat/InfoContainer/Table/BetContainer/BetContainer" + i.ToString(), this.Button_DoBet, i);
        }

        // Needs mBetContainer and mItem_Bet, so it runs after both are bound.
        yield return GameInfo.CoroutineMgr.StartCoroutine(FlyCoinInit());

        // =======================================================
        // 設定倒數計時器秒數
        // =======================================================
        mClock = new rCowCowClock();
        mClock.Clock = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/Time").gameObject;
        mClock.Time0 = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/Time/Num_0").GetComponent<UISprite>();
        mClock.Time1 = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/Time/Num_1").GetComponent<UISprite>();
        mClock.Clock.SetActive(false);

        // Every counter is 5×5: the first index is the bet area and the second the coin id, and
        // both bounds reuse mMaxBetAreaNum.
        mSelfCoinCount = new ushort[mMaxBetAreaNum][];
        mAllAreaCoinCount = new ushort[mMaxBetAreaNum][];
        mBetChipControl = new byte[mMaxBetAreaNum][];
        mBetValue = new int[mMaxBetAreaNum];
        mAreaBetValue = new UILabel[mMaxBetAreaNum];
        mPlayerBetValue = new UILabel[mMaxBetAreaNum];
        mSelfBetValue = new int[mMaxBetAreaNum];
        mWinRate = new byte[mMaxBetAreaNum];

        for (int i = 0; i < mAllAreaCoinCount.Length; i++)
        {
            mAllAreaCoinCount[i] = new ushort[mMaxBetAreaNum];
            mSelfCoinCount[i] = new ushort[mMaxBetAreaNum];
            mBetChipControl[i] = new byte[mMaxBetAreaNum];


            // New arrays are already zeroed; these loops keep the reset explicit, the same as
            // DoReset.
            mSelfBetValue[i] = 0;

            for (int j = 0; j < mAllAreaCoinCount[i].Length; j++)
            {
                mAllAreaCoinCount[i][j] = 0;
                mSelfCoinCount[i][j] = 0;
                mBetChipControl[i][j] = 0;
            }
        }

        for (int i = 0; i < mAreaBetValue.Length; i++)
        {
            // Area i binds to name i + 1, so these are the same label objects that mBetArea[i + 1]
            // holds.
            mAreaBetValue[i] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/Background/" + Const_Baccarat.POKER_BCT_BETAREANAME[i + 1] + "/TotalMoney").GetComponent<UILabel>();
            mPlayerBetValue[i] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/Background/" + Const_Baccarat.POKER_BCT_BETAREANAME[i + 1] + "/BetMoney").GetComponent<UILabel>();
            mBetValue[i] = 0;
            mAreaBetValue[i].text = "0";
            mPlayerBetValue[i].text = "0";
        }


        // init win
        mAreaWinLose = new byte[mMaxBetAreaNum];
        // Filled in the Result stage and cleared in DoReset.
        mPlayerWinData = new rBarractPlayerWinData();

        // The exit button only opens the in-game menu; the menu's own Exit entry calls
        // Button_Exit.
        mGameUI.OnUIClick("Panel_Baccarat/InfoContainer/Button_Exit", this.OpenButtonInfo);
        mGameUI.OnUIClick("Panel_Baccarat/InfoContainer/Button_Info/List/Exit", this.Button_Exit);

        mButton_Info = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Button_Info").gameObject;
        mButton_Info.SetActive(false);

        mLessLabel = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/CarNumber/LessLabel").GetComponent<UILabel>();
        mLessLabel.text = "0";

        mUseLabel = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/CarNumber/UseLabel").GetComponent<UILabel>();
        mUseLabel.text = "0";

        mTalbeInfo = new BaccaratTalbeInfo();
        // The history list gets the result component; SetPrizeRecord, SetUpdate and the Shuffle
        // stage write through it.
        mTableResult = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameResult/List").AddComponent<OUIResultData>();
        mTableResult.GameType = (int)Const_Game.eGameKind.Baccarat;

        mGuessRoadSprite_Banker = new UISprite[3];
        mGuessRoadSprite_Player = new UISprite[3];

        // Slots 0..2 of both guess-road arrays follow the Big, Small and Cock child order,
        // matching mRedString/mBlueString indices.
        mGuessRoadSprite_Banker[0] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameResult/List_Road/Banker/Big").GetComponent<UISprite>();
        mGuessRoadSprite_Banker[1] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameResult/List_Road/Banker/Small").GetComponent<UISprite>();
        mGuessRoadSprite_Banker[2] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameResult/List_Road/Banker/Cock").GetComponent<UISprite>();

        mGuessRoadSprite_Player[0] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameResult/List_Road/Player/Big").GetComponent<UISprite>();
        mGuessRoadSprite_Player[1] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameResult/List_Road/Player/Small").GetComponent<UISprite>();
        mGuessRoadSprite_Player[2] = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameResult/List_Road/Player/Cock").GetComponent<UISprite>();

        mGameUI.OnUIClick("Panel_Baccarat/InfoContainer/Table/OpenGameResult", this.Button_OpenResult);

        mBankerPointSprite = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/BN/Point").GetComponent<UISprite>();
        mBankerPointSprite.gameObject.SetActive(false);

        mPlayerPointSprite = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/PN/Point").GetComponent<UISprite>();
        mPlayerPointSprite.gameObject.SetActive(false);

        mSelfInfo = new rCowCowTableSelfInfo();
        // The symbol component loads the local player's head picture for this game type.
        OUISymbol tSymbol = mGameUI.FindChild("Panel_Baccarat/InfoContainer/SelfInfo/Coin/Symbol").AddComponent<OUISymbol>();
        tSymbol.UI = mGameUI;
        tSymbol.GameType = (int)Const_Game.eGameKind.Baccarat;
        tSymbol.LoadHeadPic(GameInfo.RoleMgr.Base.PlayerID, false);
        mSelfInfo.Name = mGameUI.FindChild("Panel_Baccarat/InfoContainer/SelfInfo/Name").GetComponent<UILabel>();
        mSelfInfo.Money = mGameUI.FindChild("Panel_Baccarat/InfoContainer/SelfInfo/Coin/Money").GetComponent<UILabel>();
        mSelfInfo.Name.text = GameInfo.RoleMgr.NickName;
        mSelfInfo.Money.text = GameInfo.RoleMgr.GMoney.ToString();

        mGameUI.OnUIClick("Panel_Baccarat/InfoContainer/OnLinePlayer", this.Button_OnlinePlayer);

        mNowGameSpriteA = mGameUI.FindChild("Panel_Baccarat/InfoContainer/StageInfo/Game/A").GetComponent<UISprite>();
        mNowGameSpriteB = mGameUI.FindChild("Panel_Baccarat/InfoContainer/StageInfo/Game/B").GetComponent<UISprite>();
        mNowGameCount = 0;

        // Floating win-amount number with signs shown, hidden until JumpWinMoney has a positive
        // total.
        mNum = mGameUI.FindChild("Panel_Baccarat/InfoContainer/SelfInfo/WinValue").AddComponent<OUINum>();
        mNum.Init("w", eNumKind.NONE, -47, 0);
        mNum.ShowSigns = true;
        mNum.gameObject.SetActive(false);

        mOEffect4 = mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/EF").AddComponent<OPushDots_Effect4>();
        mOEffect4.HideWaitStart();
        // Set last so code that checks IsInitFinish never sees half-bound fields.
        this.IsInitFinish = true;
    }

    /// <summary>
    /// 更新玩家金幣
    /// </summary>
    void UpdatePlayerCoin()
    {
        if (mSelfInfo == null) return;
        if (mSelfInfo.Money == null) return;
        mSelfInfo.Money.text = GameInfo.RoleMgr.GMoney.ToString();
    }

    /// <summary>
    /// Shows the online player list. The first click of a round sends a request, whose reply
    /// (Rcv_GetPlayerInfo) fills the cache and opens the list; later clicks in the same round open
    /// the cache directly.
    /// </summary>
    private void Button_OnlinePlayer(object vObject)
    {
        if (!mCanRcvPlayerInfo)
        {
            rCowCowPlayerInfoPacket packet = new rCowCowPlayerInfoPacket();
            packet.PlayerInfo = mPlayerInfoList.ToArray();
            packet.GameType = (int)Const_Game.eGameKind.Baccarat;
            GameInfo.UIMgr.OpenUI<rCowCowPlayerInfoPacket>(eUI.OnlinePlayer, packet);
        }
        else
        {
            ByteArrayBuffer Buffer = new ByteArrayBuffer();
            GameInfo.NetMgr.SendMessage((byte)EHsSSmallMsgType.NC, (byte)ENCSmallMsgType.BarracGetPlayerInfo, Buffer);
        }
    }

    /// <summary>
    /// 開啟玩家歷史中獎紀錄
    /// </summary>
    private void Button_OpenResult(object iObject)
    {
        UI.Result_BCT.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// 點擊離開牌桌
    /// </summary>
    private void Button_Exit(object iObject)
    {
        if (!CheckCanExit())
        {
            GameInfo.BubbleMsgMgr.AddMsg("已下注,不能离桌", "[FFFF00]");
            return;
        }

        ByteArrayBuffer Buffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)EHsSSmallMsgType.NC, (byte)ENCSmallMsgType.BarracLeave, Buffer);
    }

    /// <summary>
    /// 選單點擊後出現
    /// </summary>
    private void OpenButtonInfo(object iObject)
    {
        Const_Common.InGameSelectFeature((int)Const_Game.eGameKind.Baccarat);
    }

    /// <summary>
    /// Points the chip flyer at the five area containers and the chip template, waits for it to
    /// build its chip pool, then sets the random placement offsets that DoFlyCoinToWinner later
    /// reads.
    /// </summary>
    private IEnumerator FlyCoinInit()
    {
        List<GameObject> tBasePosList = new List<GameObject>();
        for (int i = 0; i < mMaxBetAreaNum; i++)
        {
            tBasePosList.Add(mBetContainer[i]);
        }
        mFlyCoin.GameKind = 21;
        mFlyCoin.CoinItem = mItem_Bet;
        mFlyCoin.CoinBaseList = tBasePosList;

        yield return GameInfo.CoroutineMgr.StartCoroutine(mFlyCoin.SetCoinNum(300));
        mFlyCoin.SetOffset(100, -100, 35, -35);
    }

    /// <summary>
    /// 贏的晃光標，勝利閃爍
    /// </summary>
    private IEnumerator UpdateFrame()
    {
        for (int i = 1; i < mBetArea.Length; i++)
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
    }

    /// <summary>
    /// 取得牌桌背景貼圖
    /// </summary>
    private IEnumerator SetPic()
    {
        TResObject tObject = new TResObject();
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Mats/";

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(tPath, "Mat_BaccaratTable", "Ba_BG3" + GameInfo.RoleMgr.LanguageString, tObject));

        mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/Background").GetComponent<UITexture>().mainTexture = tObject.Obj as Texture;
        tObject.Dispose();
    }

    /// <summary>
    /// Loads one audio clip through DataMgr into a temporary holder, which is disposed of after the
    /// load completes.
    /// </summary>
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject tObject = new TResObject();
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Audios/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(tPath, vName, vAudioName, tObject));

        tObject.Dispose();
    }

    private IEnumerator LoadAllAudio(string vName)
    {
        TResObject tObject = new TResObject();
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Audios/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(tPath, vName, tObject));

        tObject.Dispose();
    }

    /// <summary>
    /// 取得卡牌貼圖
    /// </summary>
    private IEnumerator LoadCardTexture()
    {
        TResObject tObject = new TResObject();
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Mats/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllTexture(tPath, "Mat_Card", tObject));

        for (int i = 0; i < Const_Baccarat.POKER_BCT_Texture.Length; i++)
        {
            for (int j = 0; j < Const_Baccarat.POKER_BCT_Texture.Length; j++)
            {
                if (tObject.Objs[j].name == Const_Baccarat.POKER_BCT_Texture[i])
                {
                    mPokeCard_Tex[i].mainTexture = tObject.Objs[j] as Texture;
                    break;
                }
            }
        }

        tObject.Dispose();
    }

    /// <summary>
    /// Sums the point values of the deck's three card values and keeps the last digit, as in
    /// Baccarat; for example 7 + 8 + 0 = 15 shows 5, followed by a localized suffix.
    /// </summary>
    private void CalcCardPoint(byte vDeckIdx)
    {
        byte tPoint = 0;

        for (int i = 0; i < mMaxCardNum; i++)
        {
            tPoint += Const_Baccarat.POKER_BCT_POINT[mCard[vDeckIdx].Card_Value[i]];
        }

        tPoint %= 10;
        mCard[vDeckIdx].Card_Point.text = tPoint.ToString() + Const_Common.GetDataString(50656);
    }

    #endregion

    #region Update

    /// <summary>
    /// The table counts as in a game exactly when leaving is blocked, that is, while any own chip
    /// is placed.
    /// </summary>
    protected override bool CheckIsInGame()
    {
        return !CheckCanExit();
    }

    protected override bool CheckCanAction()
    {
        return false;
    }

    protected override bool CheckCanChangeCoin()
    {
        return true;
    }

    /// <summary>
    /// 設置牌面
    /// </summary>
    private void SetPokeCard(byte vDeckIdx, byte vCardIdx, byte vCard)
    {
        mCard[vDeckIdx].Card_Tex[vCardIdx].mainTexture = mPokeCard_Tex[vCard].mainTexture;
    }

    #region 牌局
    private TUI_Baccarat GetUI()
    {
        return ((TUI_Baccarat)this.mGameUI);
    }

    /// <summary>
    /// 牌局狀態初始
    /// </summary>
    private void DoHideCard()
    {
        for (int i = 0; i < mMaxDeckNum; i++)
        {
            for (int j = 0; j < mMaxCardNum; j++)
            {
                this.mCard[i].Card_Tex[j].transform.localPosition = Const_Baccarat.POKER_BCT_DEALSTARTPOS[i];
                mCard[i].Card_Tex[j].gameObject.SetActive(false);
                SetPokeCard((byte)i, (byte)j, 0);
                this.mCard[i].Card_Value[j] = 0;
            }
        }
    }

    /// <summary>
    /// 選單打開時，檢查狀態時顯示或不顯示
    /// </summary>
    private void CheckGameStage()
    {
        if (mNowGameKind == Const_Baccarat.eHBActionKind.HBActionKind_BeginBet && mGameStageKind != 1)
        {
            GameInfo.CoroutineMgr.StartCoroutine(this.SendCardStatus(2));
        }

        // Resets the state at EndGame so the next BeginBet can deal again.
        if (this.mNowGameKind == Const_Baccarat.eHBActionKind.HBActionKind_EndGame)
        {
            this.mGameStageKind = 0;
        }
    }

    /// <summary>
    /// 卡牌若為服務端回復，按此流程
    /// </summary>
    private void DoCardRecoverDisplay()
    {
        for (int i = 0; i < this.mMaxDeckNum; i++)
        {
            DoCardRecover((byte)i);
        }
    }

    /// <summary>
    /// 卡牌回復
    /// </summary>
    private void DoCardRecover(byte vDeckIdx)
    {
        if (this.mGameStageKind == 1)
        {
            this.mGameStageKind = 2;
            this.mCardStage[vDeckIdx] = (byte)Const_Baccarat.eCARDSTAGE.START_CARD_RECOVER;
            this.mCardMoveAct[vDeckIdx] = 4f;
        }

        if (this.mGameStageKind == 2)
        {
            if (this.mCardMoveAct[vDeckIdx] >= 0)
            {
                this.mCardMoveAct[vDeckIdx] -= RealTick;
            }

            else
            {
                // The overshoot below zero is written back into RealTick.
                RealTick = Mathf.Abs(this.mCardMoveAct[vDeckIdx]);

                this.mGameStageKind = 3;
                this.mCardStage[vDeckIdx] = (byte)Const_Baccarat.eCARDSTAGE.CARD_MOVE_RECOVER;
                this.mCardMoveAct[vDeckIdx] = this.mCardMoveTime;

                // The move is started for both decks at once, not only for vDeckIdx.
                for (int i = 0; i < this.mMaxDeckNum; i++)
                {
                    for (int j = 0; j < this.mMaxCardNum; j++)
                    {
                        TweenScale.Begin(mCard[i].Card_Tex[j].gameObject, mCardMoveTime, new Vector3(0.6f, 0.6f, 0.6f));
                        TweenPosition.Begin(mCard[i].Card_Tex[j].gameObject, mCardMoveTime, Const_Baccarat.POKER_BCT_CARDRECOVERPOS[i]);
                    }
                }
            }
        }

        if (this.mGameStageKind == 3)
        {
            if (this.mCardMoveAct[vDeckIdx] >= 0)
            {
                this.mCardMoveAct[vDeckIdx] -= this.RealTick;
            }

            else
            {
                this.mGameStageKind = 0;
                this.mCardStage[vDeckIdx] = (byte)Const_Baccarat.eCARDSTAGE.CARD_NULL;
                this.mCardMoveAct[vDeckIdx] = -11;
                DoHideCard();
            }
        }
    }

    private IEnumerator DoTimeReciprocalEffect()
    {
        yield break;
    }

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

    private void DoRcvBet(ByteArrayBuffer vMsg)
    {

    }

    private void DoRcvDealMoneyCorrection(ByteArrayBuffer vMsg)
    {

    }

    /// <summary>
    /// 下注，代號B1
    /// </summary>
    protected override void Send_Bet(object iObject = null)
    {
    }

    /// <summary>
    /// 清除下注，代號B2
    /// </summary>
    protected override void Send_ClearBet()
    {

    }

    /// <summary>
    /// 續注，代號B3
    /// </summary>
    protected override void Send_ContinueBet()
    {

    }

    /// <summary>
    /// 客戶端開牌，目前無用可作為備用項目
    /// </summary>
    private void Send_OpenCard()
    {

    }

    /// <summary>
    /// 離開
    /// </summary>
    protected override void Send_Quit()
    {
        // Same guard and leave request as Button_Exit, reached through the base class quit path.
        if (!CheckCanExit())
        {
            GameInfo.BubbleMsgMgr.AddMsg("已下注,不能离桌", "[FFFF00]");
            return;
        }

        ByteArrayBuffer Buffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)EHsSSmallMsgType.NC, (byte)ENCSmallMsgType.BarracLeave, Buffer);
    }

    /// <summary>
    /// 換碼
    /// </summary>
    public override void Send_ChangeCoin()
    {

    }

    /// <summary>
    /// 上線的玩家，代號A11
    /// </summary>
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
    }

    /// <summary>
    /// 下注結果，代號A12
    /// </summary>
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
    }

    /// <summary>
    /// 離開，代號A13
    /// </summary>
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
    }

    /// <summary>
    /// 玩家控制權轉換，代號A14
    /// </summary>
    public void Rcv_ActionOfPlayer(ByteArrayBuffer vMsg)
    {
    }

    /// <summary>
    /// 結算請求回應，代號A15
    /// </summary>
    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {

    }

    /// <summary>
    /// Releases references to table cards and bet areas. Bet-area frames are destroyed with
    /// Destroy; the other objects are only unreferenced. The bet-area loop is one-based to match
    /// Init.
    /// </summary>
    protected override void Free()
    {
        for (int i = 0; i < mMaxDeckNum; i++)
        {
            for (int j = 0; j < mMaxCardNum; j++)
            {
                mCard[i].Card_Tex[j] = null;
            }
            mCard[i].Card_Point = null;
            mCard[i] = null;
        }
        mCard = null;

        for (int i = 1; i < mMaxBetAreaNum + 1; i++)
        {
            Destroy(mBetArea[i].Area_Frame);
            mBetArea[i].Area_Frame = null;
            mBetArea[i].Area_TotalMoney_Label = null;
            mBetArea[i].Area_BetMoney_Label = null;
            mBetArea[i] = null;
        }
        mBetArea = null;



        mWinEffect = null;
    }

    #endregion
    #endregion

    /// <summary>
    /// 牌桌下注限制 
    /// </summary>
    public int[] AreaBetLimite
    {
        get
        {
            return mAreaBetLimite;
        }
        set
        {
            // The public setter passes the value to SetAreaBetLimite rather than storing it here.
            SetAreaBetLimite(value);
        }
    }

    /// <summary>
    /// 牌桌代幣數量
    /// </summary>
    public AreaChipCount[] AreaChipCount
    {
        get
        {
            return mAreaChipCount;
        }
        set
        {
            SetAreaChipCount(value);
        }
    }

    /// <summary>
    /// 服務端ActionKind
    /// </summary>
    public Const_Baccarat.eHBActionKind ActionKind
    {
        get
        {
            return mActionKind;
        }
        set
        {
            SetActionKind(value);
        }
    }

    /// <summary>
    /// 飛代幣
    /// </summary>
    public OUIFlyCoin FlyCoin
    {
        get
        {
            return mFlyCoin;
        }
    }

    public OUIBaccaratBetTable BetInfo
    {
        get
        {
            return mBetInfo;
        }
    }
    public rCowCowClock Clock
    {
        get
        {
            return mClock;
        }
    }

    /// <summary>
    /// 剩餘牌數
    /// </summary>
    public ushort ReShuffle
    {
        get
        {
            return mReShuffle;
        }
        set
        {
            // The setter goes through SetShuffle, so the remaining and used labels always update
            // with the field.
            SetShuffle(value);
        }
    }

    public TUI_Baccarat UI
    {
        get
        {
            // Casts the generic game UI to the Baccarat UI type; the cast throws if mGameUI is any
            // other type.
            return GetUI();
        }
    }

    private void SetAreaBetLimite(int[] iAreaBetLimite)
    {

    }

    private void SetAreaChipCount(AreaChipCount[] iAreaChipCount)
    {

    }

    /// <summary>
    /// Rebuilds the history display from a full list of prize kinds: it loads the road data, resets
    /// the table info lists, copies every kind, redraws the layout, updates the guess road, and
    /// sets the hand number to count + 1. For example, 23 past results show hand 24.
    /// </summary>
    public void SetPrizeRecord(List<byte> iPrizeKind)
    {
        UI.ResultData.SetAllRoadData(iPrizeKind);

        this.mTalbeInfo.PrizeData = new List<byte>();
        this.mTalbeInfo.ResultDataInfo.Result = new List<GameResult>();
        this.mTalbeInfo.ResultDataInfo.Container = new List<int>();
        this.mTalbeInfo.PrizeNum = (byte)iPrizeKind.Count;
        this.mTalbeInfo.ZoneObj = this.mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameResult/List").gameObject;
        // Grid step and print range for the history layout, consumed by SetResultData.
        this.mTalbeInfo.MoveX = 17f;
        this.mTalbeInfo.MoveY = -17f;
        this.mTalbeInfo.CopyObj = this.mGameUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameResult/CopyItem").gameObject;
        this.mTalbeInfo.TotalPrintRange = 8;

        for (int i = 0; i < iPrizeKind.Count; i++)
        {
            this.mTalbeInfo.PrizeData.Add(iPrizeKind[i]);
        }
        this.mTableResult.mBankerString = "Window_info_big_1";
        this.mTableResult.mPlayerString = "Window_info_big_2";
        // SetResultData returns the updated info, which replaces the local one.
        this.mTalbeInfo = this.mTableResult.SetResultData(this.mTalbeInfo, 0);
        this.SetGuessRoad();

        //設遊戲場次
        mNowGameCount = iPrizeKind.Count + 1;
        SetGameSprite(mNowGameCount);
        GameInfo.DebugMsg("目前局數A: " + mNowGameCount);
    }

    /// <summary>
    /// 設置場次
    /// </summary>
    /// <param name="iGameCount"></param>
    private void SetGameSprite(int iGameCount)
    {
        int tFirstNum = iGameCount / 10;
        int tSecondNum = iGameCount % 10;

        mNowGameSpriteA.spriteName = string.Format("Baccarat_games_number_{0}", tFirstNum);
        mNowGameSpriteB.spriteName = string.Format("Baccarat_games_number_{0}", tSecondNum);
    }


    private void SetActionKind(Const_Baccarat.eHBActionKind iActionKind)
    {
        this.mActionKind = iActionKind;
    }

    /// <summary>
    /// Deals face-down cards onto the table. iKind 2 deals two per side, alternating player then
    /// banker, 0.5 s apart (about 2 s in all); iKind 0 or 1 deals that side's third card. Each card
    /// starts small at its deck's deal start and tweens to 0.8 scale.
    /// </summary>
    public IEnumerator SendCardStatus(byte iKind)
    {
        switch (iKind)
        {
            case 2:
                {
                    for (int i = 0; i < 2; i++)
                    {
                        // Set before the first wait, so CheckGameStage on the next frame sees
                        // state 1 and does not start another deal.
                        mGameStageKind = 1;
                        mCard[0].Card_Tex[i].transform.localPosition = Const_Baccarat.POKER_BCT_DEALSTARTPOS[0];
                        mCard[0].Card_Tex[i].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        mCard[0].Card_Tex[i].gameObject.SetActive(true);
                        mCard[0].Card_Tex[i].mainTexture = mPokeCard_Tex[0].mainTexture;
                        // Both hands use the same mCardPos x for card i, relative to their own
                        // PlayerCard and BankerCard parents.
                        TweenPosition.Begin(mCard[0].Card_Tex[i].gameObject, mCardMoveTime, new Vector3(mCardPos[i], 0, 0));
                        TweenScale.Begin(mCard[0].Card_Tex[i].gameObject, mCardMoveTime, new Vector3(0.8f, 0.8f, 0.8f));
                        yield return new WaitForSeconds(0.5f);
                        mCard[1].Card_Tex[i].transform.localPosition = Const_Baccarat.POKER_BCT_DEALSTARTPOS[1];
                        mCard[1].Card_Tex[i].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        mCard[1].Card_Tex[i].gameObject.SetActive(true);
                        mCard[1].Card_Tex[i].mainTexture = mPokeCard_Tex[0].mainTexture;
                        TweenPosition.Begin(mCard[1].Card_Tex[i].gameObject, mCardMoveTime, new Vector3(mCardPos[i], 0, 0));
                        TweenScale.Begin(mCard[1].Card_Tex[i].gameObject, mCardMoveTime, new Vector3(0.8f, 0.8f, 0.8f));
                        yield return new WaitForSeconds(0.5f);
                    }
                    break;
                }

            case 0:
                {
                    mCard[0].Card_Tex[2].transform.localPosition = Const_Baccarat.POKER_BCT_DEALSTARTPOS[0];
                    mCard[0].Card_Tex[2].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    mCard[0].Card_Tex[2].gameObject.SetActive(true);
                    mCard[0].Card_Tex[2].mainTexture = mPokeCard_Tex[0].mainTexture;
                    // The player's third card goes above and left of its pair; the banker case
                    // mirrors it at +20.
                    TweenPosition.Begin(mCard[0].Card_Tex[2].gameObject, mCardMoveTime, new Vector3(-20, 95, 0));   //要去的位置
                    TweenScale.Begin(mCard[0].Card_Tex[2].gameObject, mCardMoveTime, new Vector3(0.8f, 0.8f, 0.8f));
                    break;
                }

            case 1:
                {
                    mCard[1].Card_Tex[2].transform.localPosition = Const_Baccarat.POKER_BCT_DEALSTARTPOS[1];
                    mCard[1].Card_Tex[2].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    mCard[1].Card_Tex[2].gameObject.SetActive(true);
                    mCard[1].Card_Tex[2].mainTexture = mPokeCard_Tex[0].mainTexture;
                    TweenPosition.Begin(mCard[1].Card_Tex[2].gameObject, mCardMoveTime, new Vector3(20, 95, 0));   //要去的位置
                    TweenScale.Begin(mCard[1].Card_Tex[2].gameObject, mCardMoveTime, new Vector3(0.8f, 0.8f, 0.8f));
                    break;
                }

        }
    }

    /// <summary>
    /// 加錢特效
    /// </summary>
    public void JumpWinMoney()
    {
        int tValue = 0;

        for (int i = 0; i < mSelfBetValue.Length; i++)
        {
            if (mPlayerWinData.SelfWinMoney[i] > 0)
            {
                tValue += mPlayerWinData.SelfWinMoney[i];
                if (mAreaWinLose[i] != Const_Baccarat.BACCARAT_AREARESULT_DRAW)
                {
                    tValue += mSelfBetValue[i];
                }
            }
        }

        if (tValue <= 0) return;

        GameInfo.DebugMsg("獲得金幣 : " + tValue);
        mNum.gameObject.SetActive(true);
        mNum.NumJump3(0, tValue, 3);
    }


    /// <summary>
    /// 每回合重置
    /// </summary>
    private IEnumerator DoReset()
    {
        mNum.gameObject.SetActive(false);
        mFlyCoin.DeleteAllBetItem();

        mClock.Clock.SetActive(false);

        // Decided before the stakes are zeroed below: the repeat-bet button stays usable only if
        // some area had an own stake; the loop stops at the first positive one.
        for (int i = 0; i < mSelfBetValue.Length; i++)
        {
            if (mSelfBetValue[i] > 0)
            {
                mBetInfo.CanUseButtonAgain = true;
                break;
            }
            else
            {
                mBetInfo.CanUseButtonAgain = false;
            }
        }

        for (int i = 0; i < mAllAreaCoinCount.Length; i++)
        {
            for (int j = 0; j < mAllAreaCoinCount[i].Length; j++)
            {
                this.mAllAreaCoinCount[i][j] = 0;
                this.mSelfCoinCount[i][j] = 0;
                this.mBetChipControl[i][j] = 0;
            }
        }

        for (int i = 0; i < mAreaBetValue.Length; i++)
        {
            this.mAreaBetValue[i].text = "0";
            this.mPlayerBetValue[i].text = "0";
            this.mBetValue[i] = 0;
            this.mSelfBetValue[i] = 0;
        }

        for (int i = 0; i < mBetInfo.AreaBetValue.Length; i++)
        {
            this.mBetInfo.AreaBetValue[i] = 0;
        }

        this.mPlayerWinData.Clear();
        // Allows one fresh online-player request in the new round.
        mCanRcvPlayerInfo = true;
        mPlayerInfoList.Clear();

        mResultSprite.gameObject.SetActive(false);

        if (mSpine_Shuffle != null)
        {
            mSpine_Shuffle.SetActive(false);
        }
        mBankerPointSprite.gameObject.SetActive(false);
        mPlayerPointSprite.gameObject.SetActive(false);

        WinEffectOff();
        yield break;
    }

    /// <summary>
    /// 檯面上已發出的牌數
    /// </summary>
    private void SetShuffle(ushort iNum)
    {
        mReShuffle = iNum;
        this.mLessLabel.text = mReShuffle.ToString();
        mUseLabel.text = ((ushort)Const_Baccarat._TotalCardNum - mReShuffle).ToString();
    }
    /// <summary>
    /// Reply to the online-player request. A result byte of 0 is followed by a count and, per
    /// player, seat, status, name length, name, money (int) and head icon. Players are appended to
    /// the cache and the list opens; any other result changes nothing.
    /// </summary>
    public void Rcv_GetPlayerInfo(ByteArrayBuffer vMsg)
    {
        byte tResult = vMsg.ReadByte();

        if (tResult == 0)
        {
            // Later clicks this round reuse the cache instead of requesting again.
            mCanRcvPlayerInfo = false;
            byte tSeatId = 0;
            byte tStatus = 0;
            byte tLength = 0;
            string tName = string.Empty;
            int tGMoney = 0;
            byte tHeadIcon = 0;


            byte tValue = vMsg.ReadByte();   //獲得個數
            for (int i = 0; i < tValue; i++)
            {
                tSeatId = vMsg.ReadByte();
                tStatus = vMsg.ReadByte();
                tLength = vMsg.ReadByte();
                tName = vMsg.ReadString(tLength);
                tGMoney = vMsg.ReadInt();
                tHeadIcon = vMsg.ReadByte();

                mPlayerInfoList.Add(new rCowCowPlayerInfo(tSeatId, tStatus, tName, tGMoney, tHeadIcon));

            }
            rCowCowPlayerInfoPacket packet = new rCowCowPlayerInfoPacket();
            packet.PlayerInfo = mPlayerInfoList.ToArray();
            packet.GameType = (int)Const_Game.eGameKind.Baccarat;
            GameInfo.UIMgr.OpenUI<rCowCowPlayerInfoPacket>(eUI.OnlinePlayer, packet);
        }
    }

    /// <summary>
    /// 遊戲階段
    /// </summary>
    private bool mIsInGame;
    /// <summary>
    /// Main stage handler. Its early parts run synchronously, but several cases wait for
    /// animations, so callers start it as a coroutine. vMsg is read only in NewGame (optional) and
    /// Result, and iSetTime overrides the 20 s betting clock.
    /// </summary>
    public IEnumerator Rcv_HBGameStage(Const_Baccarat.eHBActionKind iActionKind, ByteArrayBuffer vMsg = null, uint iSetTime = 0)
    {
        // The first pre-Result stage after joining hides the waiting overlay.
        if (iActionKind < Const_Baccarat.eHBActionKind.HBActionKind_Result && IsJustInto)
        {
            IsJustInto = false;
            mOEffect4.HideWaitStart();
        }

        if (!CheckIsIntoFinish()) yield break;

        // Recorded before the switch, so Button_DoBet and CheckGameStage see the new stage even
        // while the case below is still waiting.
        mNowGameKind = iActionKind;

        switch (iActionKind)
        {
            case Const_Baccarat.eHBActionKind.HBActionKind_NewGame:
                {
                    mIsInGame = true;
                    mOEffect4.gameObject.SetActive(false);
                    // Started rather than awaited, so the reset and the hiding of cards below
                    // happen in the same frame.
                    StartCoroutine(DoReset());
                    DoHideCard();       //每回合先隱藏卡牌
                    ushort tValue = 0;
                    if (vMsg != null)
                    {
                        tValue = vMsg.ReadUShort();
                        // Remaining cards in the shoe, sent with NewGame when vMsg is present.
                        ReShuffle = tValue;
                    }

                    mClock.Timer = 2;
                    mNowGameKind = Const_Baccarat.eHBActionKind.HBActionKind_NewGame;
                    mStageKind.gameObject.SetActive(true);
                    mStageKind.spriteName = "Baccarat_status_2";

                    // Waits for the face-down deal to finish before the frame blink and the hand
                    // number update.
                    yield return GameInfo.CoroutineMgr.StartCoroutine(this.SendCardStatus((byte)2));
                    GameInfo.CoroutineMgr.StartCoroutine(UpdateFrame());

                    //設遊戲場次
                    mNowGameCount = UI.ResultData.GameCount + 1;
                    GameInfo.DebugMsg("目前局數B: " + mNowGameCount);
                    SetGameSprite(mNowGameCount);

                    mFlyCoin.mObjPool.IsStartDelet = false;
                    break;
                }

            case Const_Baccarat.eHBActionKind.HBActionKind_BeginBet:
                {
                    mIsInGame = true;
                    mOEffect4.gameObject.SetActive(false);
                    mShowCardList_A.SetActive(false);
                    mShowCardList_B.SetActive(false);
                    mResultSprite.gameObject.SetActive(false);
                    mBetTimeSprite.gameObject.SetActive(true);
                    mBetTimeSprite.spriteName = "Baccarat_bet_start";

                    Vector3 tStopPos = new Vector3(0, mBetTimeSprite.gameObject.transform.localPosition.y, 0);
                    Vector3 tEndPos = new Vector3(2000, mBetTimeSprite.gameObject.transform.localPosition.y, 0);
                    StartCoroutine(TableMarqueeMove(tStopPos, tEndPos, mBetTimeSprite.gameObject));

                    // A join-time remaining time from SetServerStatus wins; otherwise a full 20 s.
                    if (iSetTime != 0) mClock.Timer = iSetTime;
                    else mClock.Timer = 20f;

                    mClock.StartClock();

                    mStageKind.gameObject.SetActive(true);
                    mStageKind.spriteName = "Baccarat_status_3";

                    GameInfo.DebugMsg(GameInfo.GameMgr.ServerTime.ToLongTimeString());
                    break;
                }

            case Const_Baccarat.eHBActionKind.HBActionKind_Result:
                {
                    mShowCardList_A.SetActive(false);
                    mShowCardList_B.SetActive(false);
                    mResultSprite.gameObject.SetActive(false);

                    // Message layout: one int per area for own stake, one int per area for own
                    // win, 2×3 card bytes (row 0 player, row 1 banker, index 2 the third card),
                    // then the prize-kind byte. The order of reads must match exactly.
                    if (mSelfBetValue != null)
                    {
                        for (int i = 0; i < mSelfBetValue.Length; i++)
                        {
                            this.mSelfBetValue[i] = vMsg.ReadInt();
                        }
                    }
                    if (mPlayerWinData != null)
                    {
                        for (int i = 0; i < mPlayerWinData.SelfWinMoney.Length; i++)
                        {
                            this.mPlayerWinData.SelfWinMoney[i] = vMsg.ReadInt();
                        }
                    }

                    if (mWinRate != null)
                    {
                        // Integer payout multiple truncated to a byte; for example a win of 195 on
                        // a stake of 100 stores 1.
                        for (int i = 0; i < mPlayerWinData.SelfWinMoney.Length; i++)
                        {
                            mWinRate[i] = 0;
                            if (mPlayerWinData.SelfWinMoney[i] > 0)
                            {
                                mWinRate[i] = (byte)(mPlayerWinData.SelfWinMoney[i] / mSelfBetValue[i]);
                            }
                        }
                    }

                    byte[][] tGotCardInfo = new byte[mMaxCardNum - 1][];

                    for (int i = 0; i < tGotCardInfo.Length; i++)
                    {
                        tGotCardInfo[i] = new byte[mMaxCardNum];
                        for (int j = 0; j < tGotCardInfo[i].Length; j++)
                        {
                            tGotCardInfo[i][j] = vMsg.ReadByte();
                        }
                    }

                    for (int i = 0; i < (mMaxCardNum - 1); i++)
                    {
                        for (int j = 0; j < mMaxCardNum; j++)
                        {
                            if (i == 0)
                            {
                                GameInfo.DebugMsg(string.Format("閒的牌是 {0}", Const_Baccarat.POKER_BCT_Texture[tGotCardInfo[i][j]]));
                            }
                            else
                            {
                                GameInfo.DebugMsg(string.Format("莊的牌是 {0}", Const_Baccarat.POKER_BCT_Texture[tGotCardInfo[i][j]]));
                            }
                        }
                    }

                    // Read after the card bytes; it selects the area outcomes used by every later
                    // step.
                    mNowGameResult = vMsg.ReadByte();
                    GameInfo.DebugMsg("開獎 : " + mNowGameResult);
                    SetWinLost((Const_Baccarat.eHBPrizeKind)mNowGameResult);

                    mClock.Timer = 3f;
                    mBetTimeSprite.gameObject.SetActive(true);
                    mBetTimeSprite.spriteName = "Baccarat_bet_stop";
                    Vector3 tStopPos = new Vector3(0, mBetTimeSprite.gameObject.transform.localPosition.y, 0);
                    Vector3 tEndPos = new Vector3(1000, mBetTimeSprite.gameObject.transform.localPosition.y, 0);
                    StartCoroutine(TableMarqueeMove(tStopPos, tEndPos, mBetTimeSprite.gameObject));

                    mStageKind.gameObject.SetActive(true);
                    mStageKind.spriteName = "Baccarat_status_4";
                    // The reveal must finish before the points are shown.
                    yield return GameInfo.CoroutineMgr.StartCoroutine(ShowCard(tGotCardInfo));
                    // The first shown points come from the first two cards only, then the last
                    // digit; for example 9 + 7 = 16 shows 6.
                    int tBankerPoint = Const_Baccarat.POKER_BCT_POINT[tGotCardInfo[1][0]] + Const_Baccarat.POKER_BCT_POINT[tGotCardInfo[1][1]];
                    int tPlayerPoint = Const_Baccarat.POKER_BCT_POINT[tGotCardInfo[0][0]] + Const_Baccarat.POKER_BCT_POINT[tGotCardInfo[0][1]];

                    mBankerPointSprite.gameObject.SetActive(true);
                    mPlayerPointSprite.gameObject.SetActive(true);
                    tBankerPoint %= 10;
                    tPlayerPoint %= 10;

                    mBankerPointSprite.spriteName = SetPointString(tBankerPoint);
                    mPlayerPointSprite.spriteName = SetPointString(tPlayerPoint);
                    yield return new WaitForSeconds(0.2f);

                    // Four cards are dealt by default; each third card below adds one.
                    mPreDelete = 4;
                    //先將補牌的隱藏 等到需要開時再顯示
                    mShowCardList_B.SetActive(true);
                    mCardList_B_Hide[0].gameObject.SetActive(false);
                    mCardList_B_Hide[1].gameObject.SetActive(false);
                    mShowCardList_B.SetActive(false);

                    // A card byte of 0 in the third position means that side did not draw.
                    if (tGotCardInfo[0][2] > 0)
                    {
                        ResetShowCard(0);
                        yield return GameInfo.CoroutineMgr.StartCoroutine(ShowCard_AddCard(0, tGotCardInfo[0][2]));
                        // The point is updated after the third card; for example 6 + 8 = 14 shows
                        // 4.
                        tPlayerPoint += Const_Baccarat.POKER_BCT_POINT[tGotCardInfo[0][2]];                             //判斷是否有補牌
                        tPlayerPoint %= 10;
                        mPlayerPointSprite.spriteName = SetPointString(tPlayerPoint);
                        mPreDelete++;
                    }

                    if (tGotCardInfo[1][2] > 0)
                    {
                        // The banker's third card waits briefly after the player's so the two
                        // reveals do not overlap.
                        yield return new WaitForSeconds(0.2f);
                        ResetShowCard(1);
                        yield return GameInfo.CoroutineMgr.StartCoroutine(ShowCard_AddCard(1, tGotCardInfo[1][2]));
                        tBankerPoint += Const_Baccarat.POKER_BCT_POINT[tGotCardInfo[1][2]];                           //莊的結果 + avoid over 10
                        tBankerPoint %= 10;
                        mBankerPointSprite.spriteName = SetPointString(tBankerPoint);
                        mPreDelete++;
                    }

                    //===============================================
                    // 出路的圖
                    // ==============================================
                    SetUpdate(mNowGameResult);
                    UI.ResultData.UpdateResult(mNowGameResult);
                    mFlyCoin.mObjPool.IsStartDelet = false;
                    break;
                }

            case Const_Baccarat.eHBActionKind.HBActionKind_EndGame:
                {
                    // All reveal slots are reset and both panels hidden before the payout
                    // animations.
                    ResetShowCard(2);
                    ResetShowCard(1);
                    ResetShowCard(0);
                    mShowCardList_A.SetActive(false);
                    mShowCardList_B.SetActive(false);

                    if (mIsInGame)
                    {
                        mClock.Timer = 4f;
                        mBetTimeSprite.gameObject.SetActive(false);
                        mStageKind.gameObject.SetActive(true);
                        mStageKind.spriteName = "Baccarat_status_5";

                        StartCoroutine(DoFlyCoinToWinner());
                        StartCoroutine(WinEffect());

                        // Remaining minus dealt, clamped at 0 for display; for example 100
                        // remaining and 5 dealt shows 95, with used going up by 5.
                        int tTatol = mReShuffle - mPreDelete;

                        if (tTatol <= 0)
                        {
                            mLessLabel.text = "0";
                        }
                        else
                        {
                            mLessLabel.text = (mReShuffle - mPreDelete).ToString();
                        }
                        mUseLabel.text = ((ushort)Const_Baccarat._TotalCardNum - mReShuffle + mPreDelete).ToString();

                        yield return new WaitForSeconds(1.5f);
                        // The result sprite appears blank for 0.5 s and then takes the win, lose
                        // or draw name.
                        mResultSprite.gameObject.SetActive(true);
                        mResultSprite.spriteName = "";
                        yield return new WaitForSeconds(0.5f);
                        mResultSprite.spriteName = GetString(mNowGameResult);
                    }

                    // Runs whether or not the client played, so the guess road stays current for
                    // spectators.
                    UI.ResultData.GuessRoad();
                    SetGuessRoad();
                    CheckNoBetTimes();

                    break;
                }

            case Const_Baccarat.eHBActionKind.HBActionKind_Shuffle:
                {
                    if (mSpine_Shuffle == null)
                    {
                        // The shuffle animation is loaded only once and then reused.
                        yield return GameInfo.CoroutineMgr.StartCoroutine(OpenSpine_Shuffle());
                    }

                    mSpine_Shuffle.SetActive(true);

                    //結果紀錄清除
                    mTalbeInfo = this.mTableResult.ResetAll(this.mTalbeInfo, 0);

                    for (int i = 0; i < 3; i++)
                    {
                        this.mGuessRoadSprite_Banker[i].spriteName = "";
                        this.mGuessRoadSprite_Player[i].spriteName = "";
                    }

                    UI.ResultData.ResetAll();

                    mNowGameCount = 0;

                    break;
                }
            default:
                GameInfo.DebugMsg("RcvHBGame GameStage Error :" + (byte)iActionKind);
                break;
        }
    }

    /// <summary>
    /// Maps a point to its number sprite name. Values of 10 or more are reduced by 10 once; callers
    /// already pass values modulo 10, so 0..9 pass through unchanged.
    /// </summary>
    private string SetPointString(int iPoint)
    {
        if (iPoint >= 10)
        {
            iPoint -= 10;
        }
        GameInfo.DebugMsg(iPoint + "點");
        return string.Format("Baccarat_number_{0}", iPoint);
    }

    /// <summary>
    /// 開啟洗牌動畫
    /// </summary>
    private IEnumerator OpenSpine_Shuffle()
    {
        TResObject tResObject = new TResObject();
        string tPath = Const_Common.GetLobbyBundle(eBundleKind.Spine);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tPath, "Spine_Shuffle", tResObject, false, true));

        if (tResObject.Obj != null)
        {
            mSpine_Shuffle = tResObject.Obj as GameObject;
            mSpine_Shuffle.transform.parent = UI.BCT.transform;
            mSpine_Shuffle.transform.localScale = new Vector3(55f, 55f, 25f);
            mSpine_Shuffle.transform.localPosition = new Vector3(5f, 32f, 0f);
        }
    }

    /// <summary>
    /// 結算後，更新贏錢出路的排列
    /// ikind為遊戲贏的結果，分類請看Const_Baccarat
    /// </summary>
    public void SetUpdate(byte ikind)
    {
        this.mTalbeInfo.PrizeNum++;
        this.mTalbeInfo.PrizeData.Add(ikind);

        switch (ikind)
        {
            case 0x09:  
            case 0x0b:  
            case 0x0c:
            case 0x0a: { this.mTalbeInfo = this.mTableResult.SetResultData(this.mTalbeInfo, 2); } break;
            default: { this.mTalbeInfo = this.mTableResult.SetResultData(this.mTalbeInfo, 1); } break;
        }
    }

    /// <summary>
    /// 更新大路，閒贏 閒贏.閒和.閒莊  莊贏 莊贏.閒和.閒莊
    /// </summary>
    private void SetGuessRoad()
    {
        for (int i = 0; i < 3; i++)
        {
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
    }

    /// <summary>
    /// 播放結果參數
    /// 
    /// </summary>
    /// <param name="iNowGameResult"></param>
    /// <returns></returns>
    private string GetString(byte iNowGameResult)
    {
        string tString = "";
        switch (iNowGameResult)
        {
            case 0x01:
            case 0x02:
            case 0x03:
            case 0x04:
                {
                    mResultSprite.width = 261;
                    mResultSprite.height = 135;
                    tString = "Baccarat_player_win";
                    break;
                }

            case 0x05:
            case 0x06:
            case 0x07:
            case 0x08:
                {
                    mResultSprite.width = 261;
                    mResultSprite.height = 135;
                    tString = "Baccarat_banker_win";
                    break;
                }

            case 0x09:
            case 0x0a:
            case 0x0b:
            case 0x0c:
                {
                    mResultSprite.width = 136;
                    mResultSprite.height = 142;
                    tString = "Baccarat_Draw";
                    break;
                }
        }
        return tString;
    }

    /// <summary>
    /// 眼睛看到的倒數與開牌動畫
    /// </summary>
    /// <param name="vStopPos"></param>
    /// <param name="vEndPos"></param>
    /// <param name="vObject"></param>
    /// <returns></returns>
    private IEnumerator TableMarqueeMove(Vector3 vStopPos, Vector3 vEndPos, GameObject vObject)
    {
        // The start y is 0, while the stop and end positions keep the banner's previous y.
        vObject.transform.localPosition = new Vector3(-1000, 0);
        TweenPosition.Begin(vObject.gameObject, 0.2f, vStopPos);
        yield return new WaitForSeconds(1f);
        TweenPosition.Begin(vObject.gameObject, 0.2f, vEndPos);
        yield return new WaitForSeconds(0.2f);
        vObject.SetActive(false);
    }

    //新增贏的人閃爍
    private IEnumerator WinEffect()
    {
        for (int i = 0; i < mMaxBetAreaNum; i++)
        {
            if (mAreaWinLose[i] == Const_Baccarat.BACCARAT_AREARESULT_WIN || mAreaWinLose[i] == Const_Baccarat.BACCARAT_AREARESULT_DRAW)
            {
                mBetArea[i + 1].Area_Frame.SetActive(true);
            }
        }
        yield break;
    }

    //將閃爍關閉
    private void WinEffectOff()
    {
        for (int i = 0; i < mMaxBetAreaNum; i++)
        {
            mBetArea[i + 1].Area_Frame.SetActive(false);
        }
    }

    /// <summary>
    /// 遊戲結果 參數
    /// </summary>
    /// <param name="iKind"></param>
    private void SetWinLost(Const_Baccarat.eHBPrizeKind iKind)
    {
        for (int i = 0; i < mAreaWinLose.Length; i++)
        {
            mAreaWinLose[i] = Const_Baccarat.BACCARAT_AREARESULT_LOSE;
        }

        switch (iKind)
        {
            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PlayerWin:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYER] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PlayerW_PlayerPair:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYER] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PlayerW_BankerPair:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYER] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_PlayerW_BothPair:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYER] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_BankerWin:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKER] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_BankerW_PlayerPair:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKER] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_BankerW_BankerPair:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKER] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_BankerW_BothPair:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKER] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_Tie:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_TIE] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYER] = Const_Baccarat.BACCARAT_AREARESULT_DRAW;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKER] = Const_Baccarat.BACCARAT_AREARESULT_DRAW;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_Tie_PlayerPair:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_TIE] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYER] = Const_Baccarat.BACCARAT_AREARESULT_DRAW;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKER] = Const_Baccarat.BACCARAT_AREARESULT_DRAW;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_Tie_BankerPair:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_TIE] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYER] = Const_Baccarat.BACCARAT_AREARESULT_DRAW;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKER] = Const_Baccarat.BACCARAT_AREARESULT_DRAW;
                    break;
                }

            case Const_Baccarat.eHBPrizeKind.HBPrizeKind_Tie_BothPair:
                {
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_TIE] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKERPAIR] = Const_Baccarat.BACCARAT_AREARESULT_WIN;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_PLAYER] = Const_Baccarat.BACCARAT_AREARESULT_DRAW;
                    this.mAreaWinLose[Const_Baccarat.BACCARAT_AREAIDX_BANKER] = Const_Baccarat.BACCARAT_AREARESULT_DRAW;
                    break;
                }

            default:
                break;
        }
    }

    /// <summary>
    /// 飛錢特效
    /// </summary>
    private IEnumerator DoFlyCoinToWinner()
    {
        for (int i = 0; i < mAreaWinLose.Length; i++)
        {
            if (mAreaWinLose[i] == Const_Baccarat.BACCARAT_AREARESULT_LOSE)
            {
                mFlyCoin.AllCoinFlyToPos(Const_Baccarat.AreaCoinToBankerPos[i], 0.2f, i);
            }
        }

        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < mAreaWinLose.Length; i++)
        {
            if (mAreaWinLose[i] == Const_Baccarat.BACCARAT_AREARESULT_WIN)
            {
                if (mFlyCoin.GetBaseChildCount(i) > 0)
                {
                    // Copies land at a random point inside the offsets set in FlyCoinInit.
                    float tX = UnityEngine.Random.Range(mFlyCoin.OffsetMinX, mFlyCoin.OffsetMaxX);
                    float tY = UnityEngine.Random.Range(mFlyCoin.OffsetMinY, mFlyCoin.OffsetMaxY);
                    mFlyCoin.CopyCoinFlyToPos(new Vector3(tX, tY, 0), 0.2f, i, Const_Baccarat.AreaCoinToBankerPos[i], 0);
                }
            }
        }

        yield return new WaitForSeconds(0.5f);
        // 交錯飛出
        for (int i = 0; i < mAreaWinLose.Length; i++)
        {
            if (mAreaWinLose[i] == Const_Baccarat.BACCARAT_AREARESULT_WIN || mAreaWinLose[i] == Const_Baccarat.BACCARAT_AREARESULT_DRAW)
            {
                int tTotalChildCount = mFlyCoin.GetBaseChildCount(i);
                GameInfo.DebugMsg("Total Child : " + tTotalChildCount);

                // Entry 0 is the others' share and entry 1 is the own share, as the log lines
                // below show; j also selects the CoinFlyPos destination row.
                int[] tWinCoinCount = CoinDistribution(tTotalChildCount, i);

                for (int j = 0; j < tWinCoinCount.Length; j++)
                {
                    if (j == 0) GameInfo.DebugMsg(string.Format("第{0}區域其他玩家獲得{1}枚代幣", i + 1, tWinCoinCount[j]));
                    else GameInfo.DebugMsg(string.Format("第{0}區域自己獲得{1}枚代幣", i + 1, tWinCoinCount[j]));

                    mFlyCoin.BanlanceFlyCoin(i, Const_Baccarat.CoinFlyPos[j][i], 0.3f, tWinCoinCount[j]);
                }
            }
        }
        JumpWinMoney();
    }

    /// <summary>
    /// 計算贏的錢
    /// </summary>
    /// <param name="TotalCount"></param>
    /// <param name="AreaIndex"></param>
    /// <returns></returns>
    private int[] CoinDistribution(int vTotalCount, int vAreaIndex)
    {
        int[] tWinCount = new int[2];
        int tTotalAreaValue = 0;
        {
            if (vAreaIndex != Const_Baccarat.BACCARAT_AREAIDX_BANKER)
            {
                tTotalAreaValue = GetAreaTotalValue(vAreaIndex) * 2;
            }
            else
            {
                tTotalAreaValue = (int)(GetAreaTotalValue(vAreaIndex) * 1.95f);
            }
        }

        float[] tPercent = new float[2];                                    //數值比例
        if (mPlayerWinData.SelfWinMoney[vAreaIndex] > 0)
        {
            tPercent[Const_Baccarat.WIN_SELFPLAYER] = (float)mPlayerWinData.SelfWinMoney[vAreaIndex] / (float)tTotalAreaValue;    //贏的錢 除 總額度
            tPercent[Const_Baccarat.WIN_OTHERPLAYER] = 1f - tPercent[Const_Baccarat.WIN_SELFPLAYER];
        }
        else
        {
            tPercent[Const_Baccarat.WIN_SELFPLAYER] = 0f;
            tPercent[Const_Baccarat.WIN_OTHERPLAYER] = 1f;
        }

        // Any positive own share gets at least one chip even when truncation would give 0.
        if (tPercent[Const_Baccarat.WIN_SELFPLAYER] > 0 && (int)(vTotalCount * tPercent[Const_Baccarat.WIN_SELFPLAYER]) <= 0)
        {
            tWinCount[Const_Baccarat.WIN_SELFPLAYER] = 1;
        }
        else
        {
            tWinCount[Const_Baccarat.WIN_SELFPLAYER] = (int)(vTotalCount * tPercent[Const_Baccarat.WIN_SELFPLAYER]);
        }
        tWinCount[Const_Baccarat.WIN_OTHERPLAYER] = vTotalCount - tWinCount[Const_Baccarat.WIN_SELFPLAYER];

        return tWinCount;
    }

    #region DoBet
    /// <summary>
    /// 下注 只有自己
    /// </summary>
    public void Rcv_DoBet(ByteArrayBuffer vMsg)
    {
        byte tResult = vMsg.ReadByte();

        if (tResult == 0)
        {
            byte tArea = vMsg.ReadByte();
            byte tCoinID = vMsg.ReadByte();

            mBetInfo.AddAreaValue(tArea - 1, tCoinID - 1);
            mFlyCoin.AddNewBetItemByCoinCount(tArea - 1, tCoinID - 1, Const_Baccarat.SelfCoinInitPos[tArea - 1], 0.5f, true, null, 1);
            mSelfCoinCount[tArea - 1][tCoinID - 1]++;
            // Marks the chip as pending, so the next table snapshot does not spawn it again for
            // another player.
            mBetChipControl[tArea - 1][tCoinID - 1]++;
            mBetValue[tArea - 1] += GetCoinValue(tCoinID - 1);
            this.mPlayerBetValue[tArea - 1].text = mBetValue[tArea - 1].ToString();
        }
        else
        {
            GameInfo.DebugMgr.AddMsg("下注error:" + tResult);
            if (tResult == 9)
            {
                GameInfo.BubbleMsgMgr.AddMsg("下注失败，金额已超过下注点上限", "[FFFF00]");
            }
        }
    }

    /// <summary>
    /// 未下注不能離開
    /// </summary>
    /// <returns></returns>
    private bool CheckCanExit()
    {
        for (int i = 0; i < mSelfCoinCount.Length; i++)
        {
            for (int j = 0; j < mSelfCoinCount[i].Length; j++)
            {
                if (mSelfCoinCount[i][j] > 0) return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 別人的
    /// </summary>
    public void Rcv_OtherPlayerBet(ByteArrayBuffer vMsg)
    {
        // Snapshots arriving before Init has finished are dropped.
        if (!this.IsInitFinish) return;

        ushort[][] tAreaBet = new ushort[5][];
        for (int i = 0; i < tAreaBet.Length; i++)
        {
            tAreaBet[i] = new ushort[5];
            for (int j = 0; j < tAreaBet[i].Length; j++)
            {
                tAreaBet[i][j] = vMsg.ReadUShort();
            }
        }

        int tNewAddCount = 0;
        for (int i = 0; i < tAreaBet.Length; i++)
        {
            for (int j = 0; j < tAreaBet[i].Length; j++)
            {
                if (tAreaBet[i][j] != 0)
                {
                    tNewAddCount = tAreaBet[i][j] - mAllAreaCoinCount[i][j] - mBetChipControl[i][j];
                    if (tNewAddCount > 0)
                    {
                        mFlyCoin.AddNewBetItemByCoinCount(i, j, Const_Baccarat.OtherPlayerCoinInitPos[i], 0.3f, false, null, (ushort)tNewAddCount);
                    }
                    mAllAreaCoinCount[i][j] = tAreaBet[i][j];

                    if (mBetChipControl[i][j] > 0) this.mBetChipControl[i][j]--;
                }
            }

            // Area totals are refreshed per row after all of its coin ids are applied.
            this.mAreaBetValue[i].text = GetAreaTotalValue(i).ToString();
        }

    }

    /// <summary>
    /// 紀錄所有下注區域的金額
    /// </summary>
    private int GetAreaTotalValue(int vIndex)
    {
        int tTotal = 0;
        for (int i = 0; i < mAllAreaCoinCount[vIndex].Length; i++)
        {
            tTotal += mAllAreaCoinCount[vIndex][i] * GetCoinValue(i);
        }
        return tTotal;
    }

    /// <summary>
    /// 獲得代幣面額
    /// </summary>
    private int GetCoinValue(int vCoinID)
    {
        return mFlyCoin.CoinValueAry[vCoinID];
    }

    /// <summary>
    /// 下注按鈕
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_DoBet(object vObject)
    {
        if (this.mNowGameKind != Const_Baccarat.eHBActionKind.HBActionKind_BeginBet)
        {
            GameInfo.BubbleMsgMgr.AddMsg("非下注状态，请等待…", "[FFFF00]");
            return;
        }

        int iBetArea = (int)vObject;
        int iCoinID = (int)mBetInfo.SelectBetCoin;

        if (!this.BetInfo.CheckCanBet(iCoinID, iBetArea)) return;

        ByteArrayBuffer Buffer = new ByteArrayBuffer();
        Buffer.WriteByte((byte)(iBetArea + 1));
        Buffer.WriteByte((byte)(iCoinID + 1));

        GameInfo.NetMgr.SendMessage((byte)EHsSSmallMsgType.NC, (byte)ENCSmallMsgType.BarracDoBet, Buffer);
    }

    #endregion

    /// <summary>
    /// UIupdate的
    /// </summary>
    public void SetServerStatus(byte vStatus, uint iTime)
    {
        switch (vStatus)
        {
            case (byte)ESBarraceStatus.wait:
                mNowGameKind = Const_Baccarat.eHBActionKind.HBActionKind_None;
                SetStageObj();
                break;
            case (byte)ESBarraceStatus.openTable:
                {
                    mNowGameKind = Const_Baccarat.eHBActionKind.HBActionKind_NewGame;
                    StartCoroutine(DoReset());
                    IsIntoFinish = true;
                    // vMsg is null here, so NewGame skips reading the remaining card count.
                    StartCoroutine(Rcv_HBGameStage(mNowGameKind, null));
                    mOEffect4.gameObject.SetActive(false);
                }
                break;
            case (byte)ESBarraceStatus.bet:
                {
                    mNowGameKind = Const_Baccarat.eHBActionKind.HBActionKind_BeginBet;
                    IsIntoFinish = true;
                    // Passes the server's remaining betting time to the clock.
                    StartCoroutine(Rcv_HBGameStage(mNowGameKind, null, iTime));
                    mOEffect4.gameObject.SetActive(false);
                }
                break;
            case (byte)ESBarraceStatus.clearing:
                {
                    mNowGameKind = Const_Baccarat.eHBActionKind.HBActionKind_Result;
                    mStageKind.gameObject.SetActive(true);
                    mStageKind.spriteName = "Baccarat_status_4";
                    mOEffect4.gameObject.SetActive(true);
                    mOEffect4.ShowWaitStart();
                    IsIntoFinish = true;
                }
                break;
            case (byte)ESBarraceStatus.end:
                {
                    mNowGameKind = Const_Baccarat.eHBActionKind.HBActionKind_EndGame;
                    mOEffect4.gameObject.SetActive(true);
                    mOEffect4.ShowWaitStart();
                    IsIntoFinish = true;
                }
                break;
            case (byte)ESBarraceStatus.shuffle:
                {
                    mNowGameKind = Const_Baccarat.eHBActionKind.HBActionKind_Shuffle;
                    SetStageObj();
                    mOEffect4.gameObject.SetActive(true);
                    mOEffect4.ShowWaitStart();
                    IsIntoFinish = true;
                }
                break;
        }
    }

    /// <summary>
    /// Resets every reveal slot, hides both panels and hides the result sprite, unless the stage is
    /// Result.
    /// </summary>
    private void SetStageObj()
    {
        if (mNowGameKind != Const_Baccarat.eHBActionKind.HBActionKind_Result)
        {
            ResetShowCard(2);
            ResetShowCard(1);
            ResetShowCard(0);
            mShowCardList_A.SetActive(false);
            mShowCardList_B.SetActive(false);
            mResultSprite.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 更新玩家的coin數量
    /// </summary>
    public void SetServerTableAreaBetValue(ushort[][] vCoinCount)
    {
        mAllAreaCoinCount = vCoinCount;

        for (int i = 0; i < vCoinCount.Length; i++)
        {
            if (mAreaBetValue[i] == null) continue;
            mAreaBetValue[i].text = GetAreaTotalValue(i).ToString();
        }
    }
}
