/*
 * Runs the client side of a four-area betting table. It looks up the table's UI widgets, turns
 * server packets into table state, and animates chips, cards, banners and a countdown clock.
 * Server messages come in through the public Rcv_ methods, which read a ByteArrayBuffer in a fixed
 * field order and then set Status; the Status setter changes the timer, banner and card state.
 * Update counts the clock down every frame and can move the timer state on, including forcing
 * StopBet. Chip counts are kept per area and coin index in three tables (all players, top players,
 * self), so each area-total update flies only the chips not yet shown; NewGame clears these tables
 * and the per-round flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;
using System.Collections;

/// <summary>
/// Table controller for this game. It uses mGameUI, IsJustInto and IsInitFinish from the base
/// class, and Init must have run before any packet handler or property setter that touches a
/// widget.
/// </summary>
public class OUICowCowTable : OBaseTableGame
{
    /// <summary>跑馬燈的OTHER</summary>
    private eCowCowMarquee mCowCowMarquee = eCowCowMarquee.None;

    /// <summary>現在可不可以收人數資訊</summary>
    private bool mCanRcvPlayerInfo = true;

    /// <summary>現在可不可以離境</summary>
    private bool mCanExitGame = true;

    /// <summary>所有線上玩家資訊</summary>
    private List<rCowCowPlayerInfo> mPlayerInfoList = new List<rCowCowPlayerInfo>();

    /// <summary>遊戲狀態</summary>
    private eCowCowTableStatus mStatus;

    /// <summary>計時狀態</summary>
    private eCowCowTimerStatus mTimerStatus;

    /// <summary>飛籌碼的物件</summary>
    private GameObject mItem_Bet;

    /// <summary>各區下注容器</summary>
    private GameObject[] mBetContainer;

    /// <summary>贏家的星星</summary>
    private GameObject[] mLuckyStar;

    /// <summary>剩餘下注物件</summary>
    private GameObject mLastBetValueObj;

    /// <summary>現在莊家是輸是贏</summary>
    private bool[] mBankerWinLose;
    /// <summary>
    /// True while the local player is the banker. It is written only through the IsBanker setter,
    /// which keeps the mark sprite in step; while true, CheckIsInGame reports the player as in
    /// game.
    /// </summary>
    private bool mIsBanker;
    /// <summary>現在莊家名稱</summary>
    private string mNowBankerName = string.Empty;

    /// <summary>
    /// Set by SetBankerInfo: true when the banker name is empty. While it is true, CheckCanBet
    /// ignores the remaining-bet limit.
    /// </summary>
    private bool mIsSystemBanker;

    #region TableControl-------->
    /// <summary>連莊次數</summary>
    private UILabel mBeBankerCount;

    /// <summary>計時器</summary>
    private UILabel mTimer;

    /// <summary>此局下注總金額</summary>
    private UILabel mTotalBetValue;

    /// <summary>剩餘下注</summary>
    private UILabel mLastBet;

    /// <summary>莊家名稱</summary>
    private UILabel mBankerName;

    /// <summary>四區下注的分數</summary>
    private UILabel[] mAreaBetValue;

    /// <summary>玩家下注的分數</summary>
    private UILabel[] mPlayerBetValue;


    /// <summary>狀態的Symbol</summary>
    private UISprite mTableStatus;

    /// <summary>跑馬燈的Symbol</summary>
    private UISprite mBankerStatus;

    /// <summary>贏三把的0 </summary>
    private UISprite mBankerStatusWinCount0;

    /// <summary>贏三把的1 </summary>
    private UISprite mBankerStatusWinCount1;



    /// <summary>莊家標誌</summary>
    private UISprite mMark;


    /// <summary>玩家下注的各區總額</summary>
    private int[] mSelfBetValue;

    /// <summary>頂上五個玩家資訊</summary>
    private rCowCowTableTopRankPlayer[] mPlayerInfo;

    /// <summary>預約狀態</summary>
    private rCowCowReservation mReservation;

    /// <summary>玩家輸贏資料</summary>
    private rCowCowPlayerWinData mPlayerWinData;

    /// <summary>桌子的時間控制</summary>
    private rCowCowClock mClock;


    /// <summary>莊家資訊</summary>
    private rCowCowBankerInfo mBankerInfo;
    #endregion

    #region Script------------------->

    /// <summary>發牌的控制</summary>
    private OUICowCowCardInfo mCardInfo;

    /// <summary>提籌的控制</summary>
    private OUIFlyCoin mFlyCoin;

    /// <summary>贏家計紀錄板</summary>
    private OUICowCowWinLoseTable mWinLoseTable;

    /// <summary>頂上大頭貼</summary>
    private OUISymbol[] mTopPlayerSymbol;

    /// <summary>莊家的Symbol</summary>
    private OUISymbol mBankerSymbol;
    #endregion

    #region 統計----------------->
    /// <summary>全部地方的籌碼數量</summary>
    private ushort[][] mAllAreaCoinCount;

    /// <summary>頂上5個玩家的籌碼數量</summary>
    private ushort[][] mTopPlayerCoinCount;

    /// <summary>各區的實際所下的總額(籌碼值*籌碼數)</summary>
    private int[] mBetValue;

    /// <summary>存玩家籌碼</summary>
    private ushort[][] mSelfCoinCount;

    /// <summary>
    /// Remaining bet room shown on the LastBetValue label. It is MaxBetValue minus the table total,
    /// clamped at zero by UpdateLastBetValue; a value of zero blocks betting under a player banker.
    /// </summary>
    private int mLastBetValue;

    /// <summary>
    /// Bet ceiling read from the BeginBet packet and reset to zero at each NewGame;
    /// UpdateLastBetValue subtracts the table total from it.
    /// </summary>
    private int mMaxBetValue;
    #endregion
    /// <summary>開始遊戲時ㄉ效果</summary>
    private OPushDots_Effect4 mOEffect4;

    /// <summary>存實際頭貼</summary>
    public List<byte> SymPIcID = new List<byte>(); 

    //-----------Property
    /// <summary>
    /// 台桌UI
    /// </summary>
    public TUI_CowCowTable UI
    {
        // Casts the base-class UI object on every access, so mGameUI must be a TUI_CowCowTable or
        // the cast throws.
        get { return GetUI(); }
    }

    /// <summary>
    /// 遊戲時程
    /// </summary>
    public rCowCowClock Clock
    {
        get { return mClock; }
    }

    /// <summary>
    /// 飛籌碼
    /// </summary>
    public OUIFlyCoin FlyCoin
    {
        get { return mFlyCoin; }
    }

    /// <summary>
    /// 輸贏表顯示物件控制
    /// </summary>
    public OUICowCowWinLoseTable WinLoseTable
    {
        get { return mWinLoseTable; }
    }

    /// <summary>
    /// 台桌狀態
    /// </summary>
    public eCowCowTableStatus Status
    {
        get { return mStatus; }
        // Assigning runs CowCowTableStatus, which also changes timer, banner and card state, so
        // assigning the same value again repeats those side effects.
        set { CowCowTableStatus(value); }
    }

    /// <summary>
    /// 時間狀態
    /// </summary>
    public eCowCowTimerStatus TimerStatus
    {
        get { return mTimerStatus; }
        // Assigning runs SetTimerStatus, which loads the clock's countdown for the new state.
        set { SetTimerStatus(value); }
    }

    /// <summary>
    /// 跑馬燈
    /// </summary>
    public eCowCowMarquee CowCowMarquee
    {
        get { return mCowCowMarquee; }
        // Assigning runs SetCowCowMarquee, which starts a banner slide each time.
        set { SetCowCowMarquee(value); }
    }

    /// <summary>
    /// 總金額
    /// </summary>
    public int TotalBetValue
    {
        // Reads the value back from the label text, so it is whatever SetTotalBetValue last wrote;
        // int.Parse throws if the text is not a plain integer.
        get { return int.Parse(mTotalBetValue.text); }
        set { SetTotalBetValue(value); }
    }

    public int LastBetValue
    {
        get { return mLastBetValue; }
        // The setter writes both the field and the label, but only once Init has found the label.
        set { SetLastBetValue(value); }
    }

    /// <summary>
    /// 回傳來的餘額
    /// </summary>
    public int MaxBetValue
    {
        get { return mMaxBetValue; }
        // Plain storage with no label update; UpdateLastBetValue reads it to work out the
        // remaining room.
        set { mMaxBetValue = value; }
    }

    /// <summary>
    /// 現在是否是莊家
    /// </summary>
    public bool IsBanker
    {
        get { return mIsBanker; }
        // Setting also swaps the mark sprite, so mMark must already be assigned.
        set { SetIsBanker(value); }
    }

    /// <summary>
    /// 標誌
    /// </summary>
    public UISprite Mark
    {
        get { return mMark; }
        set { mMark = value; }
    }

    /// <summary>
    /// 預約狀態
    /// 0=無;1=有;2=正在坐莊
    /// </summary>
    public rCowCowReservation Reservation
    {
        get { return mReservation; }
    }

    /// <summary>
    /// 下注物件
    /// </summary>
    public GameObject Item_Bet
    {
        get { return mItem_Bet; }
    }

    /// <summary>
    /// 莊家資訊
    /// </summary>
    public rCowCowBankerInfo BankerInfo
    {
        get { return mBankerInfo; }
        set { mBankerInfo = value; }
    }
    #region OMonoBase

    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake()
    {
        // The UI has to be fetched before Init, because every widget lookup there goes through
        // mGameUI.
        mGameUI = GameInfo.UIMgr.GetUI(eUI.CowCowTable);
        // Init has no yield before its end, so Unity runs it to completion inside this
        // StartCoroutine call, and IsInitFinish is already true when Awake returns.
        StartCoroutine(Init());
        SymPIcID = new List<byte>();
    }

    protected override IEnumerator Init()
    {
        // These sizes fix the layout: four bet areas, five coin types per area (the rows are
        // created below), and six top-player slots.
        mBetContainer = new GameObject[4];
        mSelfBetValue = new int[4];
        mAllAreaCoinCount = new ushort[4][];
        mTopPlayerCoinCount = new ushort[4][];
        mBankerWinLose = new bool[4];
        mAreaBetValue = new UILabel[4];
        mPlayerBetValue = new UILabel[4];
        mTopPlayerSymbol = new OUISymbol[6];
        mSelfCoinCount = new ushort[4][];
        mLuckyStar = new GameObject[4];
        mBetValue = new int[4];
        mPlayerInfo = new rCowCowTableTopRankPlayer[6];
        mReservation = new rCowCowReservation();
        mPlayerWinData = new rCowCowPlayerWinData();
        mClock = new rCowCowClock();
        mBankerInfo = new rCowCowBankerInfo();




        // Each of the six top-player slots gets its child widgets found by path, its text blanked,
        // its win/lose background and light hidden, and a symbol component attached for the head
        // picture.
        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            mPlayerInfo[i] = new rCowCowTableTopRankPlayer();
            mPlayerInfo[i].Player = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/PlayerContainer/Player", i.ToString())).gameObject;
            mPlayerInfo[i].Player.transform.localPosition = Const_CowCowTable.TopPlayerPos[i];

            mPlayerInfo[i].PlayerMoney = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/PlayerContainer/Player", i.ToString(), "/Money")).GetComponent<UILabel>();
            mPlayerInfo[i].PlayerMoney.text = "";

            mPlayerInfo[i].PlayerNickName = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/PlayerContainer/Player", i.ToString(), "/Name")).GetComponent<UILabel>();
            mPlayerInfo[i].PlayerNickName.text = "";


            mPlayerInfo[i].WinLoseMoney = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/PlayerContainer/Player", i.ToString(), "/WinLoseMoney")).GetComponent<UILabel>();
            mPlayerInfo[i].WinLoseMoney.text = "";
            mPlayerInfo[i].WinLoseBack = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/PlayerContainer/Player", i.ToString(), "/WinLoseMoney/Background")).GetComponent<UISprite>();
            mPlayerInfo[i].WinLoseBack.enabled = false;
            mPlayerInfo[i].Light = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/PlayerContainer/Player", i.ToString(), "/Light")).gameObject;
            mPlayerInfo[i].Light.SetActive(false);

            mTopPlayerSymbol[i] = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/PlayerContainer/Player", i.ToString(), "/Symbol")).AddComponent<OUISymbol>();
            mTopPlayerSymbol[i].UI = mGameUI;
            mTopPlayerSymbol[i].GameType = 21;

            
            // Slots 2 to 5 have their money label hidden, so only slots 0 and 1 show a balance.
            if (i > 1)
            {
                mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/PlayerContainer/Player", i.ToString(), "/Money")).gameObject.SetActive(false);
            }

        }

        mBankerSymbol = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/BankerInfo/PlayerInfo/Symbol").AddComponent<OUISymbol>();
        mBankerSymbol.UI = mGameUI;
        mBankerSymbol.GameType = 21;


        mTotalBetValue = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/BetInfo/TotalBet/Value").GetComponent<UILabel>();
        // Goes through the property so the label reads 0. mTotalBetValue has to be assigned first,
        // because SetTotalBetValue returns early on null.
        TotalBetValue = 0;

        mBankerName = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/BankerInfo/PlayerInfo/Name").GetComponent<UILabel>();
        mBankerName.text = "";

        mLastBet = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/BetInfo/LastBetValue/Value").GetComponent<UILabel>();
        mLastBet.text = "0";

        mLastBetValueObj = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/BetInfo/LastBetValue").gameObject;

        for (int i = 0; i < mBetContainer.Length; i++)
        {
            mBetContainer[i] = mGameUI.FindChild(String.Concat("Panel_CowCowTable/CowCowContainer/BetContainer/BetContainer", i.ToString())).gameObject;
        }

        for (int i = 0; i < mLuckyStar.Length; i++)
        {
            // Lucky stars start hidden; Rcv_HigerPlayerBet lights them and DoReset hides them
            // again.
            mLuckyStar[i] = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/AreaBetValue/LuckyStar/", i.ToString())).gameObject;
            mLuckyStar[i].SetActive(false);
        }

        // Each area gets a five-entry row per count table, indexed by coin index 0–4. That is the
        // coin byte from the server minus one.
        for (int i = 0; i < mAllAreaCoinCount.Length; i++)
        {
            mAllAreaCoinCount[i] = new ushort[5];
            mTopPlayerCoinCount[i] = new ushort[5];
            mSelfCoinCount[i] = new ushort[5];
            mSelfBetValue[i] = 0;

            for (int j = 0; j < mAllAreaCoinCount[i].Length; j++)
            {
                mAllAreaCoinCount[i][j] = 0;
                mTopPlayerCoinCount[i][j] = 0;
                mSelfCoinCount[i][j] = 0;
            }

        }

        for (int i = 0; i < mAreaBetValue.Length; i++)
        {
            mAreaBetValue[i] = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/AreaBetValue/Other/", i.ToString())).GetComponent<UILabel>();
            mPlayerBetValue[i] = mGameUI.FindChild(String.Concat("Panel_CowCowTable/InfoContainer/AreaBetValue/Player/", i.ToString())).GetComponent<UILabel>();

            mBetValue[i] = 0;
            mAreaBetValue[i].text = "0";
            mPlayerBetValue[i].text = "0";
        }
        // The clock widget starts hidden; SetTimerStatus and UpdateTimer control it afterwards.
        mClock.Clock = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/Clock").gameObject;
        mClock.Time0 = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/Clock/Time0").GetComponent<UISprite>();
        mClock.Time1 = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/Clock/Time1").GetComponent<UISprite>();
        mClock.Clock.SetActive(false);





        // The card, chip-flyer and win/lose board controllers are added as components at runtime
        // on their container objects.
        mCardInfo = mGameUI.FindChild("Panel_CowCowTable/CowCowContainer/CardContainer").gameObject.AddComponent<OUICowCowCardInfo>(); ;
        mFlyCoin = mGameUI.FindChild("Panel_CowCowTable/CowCowContainer/BetContainer").AddComponent<OUIFlyCoin>();
        mItem_Bet = mGameUI.FindChild("Panel_CowCowTable/CowCowContainer/Item_Bet").gameObject;
        mWinLoseTable = mGameUI.FindChild("Panel_CowCowTable/CowCowContainer/TopInfoContainer/WinLoseTable").AddComponent<OUICowCowWinLoseTable>();




        // The chip flyer's temporary container sits under the bet container, next to the four area
        // containers.
        mFlyCoin.TempContainer = mGameUI.FindChild("Panel_CowCowTable/CowCowContainer/BetContainer/TempContainer").gameObject;

        mBeBankerCount = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/BankerInfo/PlayerInfo/BeBankerCount").GetComponent<UILabel>();




        mTimer = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/Timer").GetComponent<UILabel>();


        mTableStatus = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/TableStatus").GetComponent<UISprite>();
        mBankerStatus = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/BankerStatus").GetComponent<UISprite>();
        mBankerStatusWinCount0 = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/BankerStatus/WinCount0").GetComponent<UISprite>();
        mBankerStatusWinCount1 = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/BankerStatus/WinCount1").GetComponent<UISprite>();
        // The banker banner starts at the top banner position; SetCowCowMarquee moves it later.
        mBankerStatus.transform.localPosition = Const_CowCowTable.CowCowMarqueeTopPos;

        for (int i = 0; i < mBetContainer.Length; i++)
        {
            // Each area container is wired to Button_DoBet, with its area index 0–3 as the click
            // argument.
            mGameUI.OnUIClick(String.Concat("Panel_CowCowTable/CowCowContainer/BetContainer/BetContainer", i.ToString()), Button_DoBet, i);
        }
        mGameUI.OnUIClick("Panel_CowCowTable/InfoContainer/Button_Online", Button_OnlinePlayer);
        mGameUI.OnUIClick("Panel_CowCowTable/InfoContainer/Button_Features", Button_Features);

        mOEffect4 = mGameUI.FindChild("Panel_CowCowTable/InfoContainer/EF").AddComponent<OPushDots_Effect4>();
        // The waiting effect stays on until the first status whose enum value is below 4 arrives
        // (see CowCowTableStatus).
        mOEffect4.ShowWaitStart();

        // Must run after mBetContainer, mFlyCoin and mItem_Bet are assigned above, because it
        // hands them to the chip flyer.
        FlyCoinInit();
        IsInitFinish = true;
        yield break;
    }

    /// <summary>
    /// 飛金幣初始化
    /// </summary>
    private void FlyCoinInit()
    {
        // The list keeps area order, so chip-flyer base index i is bet area i everywhere in this
        // class.
        List<GameObject> tList = new List<GameObject>();
        for (int i = 0; i < mBetContainer.Length; i++)
        {
            tList.Add(mBetContainer[i]);
        }

        mFlyCoin.GameKind = 21;
        mFlyCoin.CoinItem = mItem_Bet;
        mFlyCoin.CoinBaseList = tList;
        // Sets the random scatter range for chip placement; DoFlyCoinToWinner reads the same
        // OffsetMin/Max values back.
        mFlyCoin.SetOffset(100, -100, 70, -70);

    }

    /// <summary>
    /// 實做
    /// </summary>
    private TUI_CowCowTable GetUI()
    {
        return (TUI_CowCowTable)mGameUI;
    }

    #endregion

    #region Action

    /// <summary>
    /// 設定自己是不是莊家
    /// </summary>
    /// <param name="vIsBanker"></param>
    private void SetIsBanker(bool vIsBanker)
    {
        // The mark switches between two status sprites, and MakePixelPerfect resizes it to the new
        // sprite. mMark is assigned only through the Mark property, so that must happen before
        // this runs.
        mIsBanker = vIsBanker;
        if (vIsBanker)
        {
            mMark.spriteName = "Status2";
        }
        else
        {
            mMark.spriteName = "Status1";
        }

        mMark.MakePixelPerfect();
    }

    /// <summary>
    /// 下注事件
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_DoBet(object vObject)
    {
        // There are two gates: the table must be in BeginBet and CheckCanBet must allow the bet.
        // Both refusals show the same waiting bubble and send nothing.
        if (mStatus != eCowCowTableStatus.BeginBet)
        {
            GameInfo.BubbleMsgMgr.AddMsg("非下注状态，请等待…", "[FFFF00]", 1);
            return;
        }

        if (!CheckCanBet())
        {
            GameInfo.BubbleMsgMgr.AddMsg("非下注状态，请等待…", "[FFFF00]", 1);
            return;
        }

        int tID = (int)vObject;
        // SelectIndex is the chosen coin's index (0–4), not its value; the coin value comes back
        // through GetCoinValue when the reply arrives.
        int tCoin = UI.CoinSelectInfo.SelectIndex; //coin value

        ByteArrayBuffer tByteData = new ByteArrayBuffer();
        // Area and coin are sent one-based. Clicking area 2 with coin index 0 sends bytes 3 and 1,
        // and Rcv_DoBet subtracts one from both on the way back.
        tByteData.WriteByte((byte)(tID + 1)); //area index 1 ~ 4
        tByteData.WriteByte((byte)(tCoin + 1)); //coin index 1 ~ 5
        // This only requests the bet. Chips, counts and labels change when the server's reply
        // reaches Rcv_DoBet.
        GameInfo.NetMgr.SendMessage((byte)44, (byte)3, tByteData);
    }

    /// <summary>
    /// 獲取坐莊列表
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Reservation(object vObject)
    {
        ByteArrayBuffer tByteData = new ByteArrayBuffer();
        // Sends an empty request; the reply arrives in Rcv_ReservationList.
        GameInfo.NetMgr.SendMessage((byte)44, (byte)7, tByteData);
    }

    /// <summary>
    /// 取消預約
    /// </summary>
    /// <param name="vObject"></param>
    public void Button_CancelBeBanker(object vObject)
    {
        //取消預約
        ByteArrayBuffer tByteData = new ByteArrayBuffer();
        // A false flag asks for cancellation; Rcv_Reservation reads the same flag back to tell an
        // add from a cancel.
        tByteData.WriteBool(false);
        GameInfo.NetMgr.SendMessage((byte)44, (byte)6, tByteData);
    }
    #endregion

    #region Function
    /// <summary>
    /// 跑遊戲狀態
    /// </summary>
    private void Update()
    {
        // The countdown is driven by frames, so the clock only moves while this component is
        // enabled.
        UpdateTimer();
    }

    /// <summary>
    /// 遊戲狀態
    /// </summary>
    /// <param name="vStatus"></param>
    private void CowCowTableStatus(eCowCowTableStatus vStatus)
    {
        mStatus = vStatus;
        //如果是剛進遊戲暫停
        if ((int)mStatus < 4 && IsJustInto)
        {
            IsJustInto = false;
            mOEffect4.HideWaitStart();
        }


        switch (mStatus)
        {
            case eCowCowTableStatus.None:
                break;
            // NewGame resets the round and then sets the timer to BankerReady. Its 0.2 s value
            // makes UpdateTimer switch to BankerLicensing on the very next frame.
            case eCowCowTableStatus.NewGame:
                StartCoroutine(DoReset());
                TimerStatus = eCowCowTimerStatus.BankerReady;
                CowCowMarquee = eCowCowMarquee.GameStart;
                break;
            case eCowCowTableStatus.Licensing:
                TimerStatus = eCowCowTimerStatus.BankerLicensing;
                // Both the Licensing status and the BankerLicensing timer state set the card
                // status to SendCard.
                mCardInfo.Status = eCowCwoTableCardStatus.SendCard;
                break;
            case eCowCowTableStatus.BeginBet:
                CowCowMarquee = eCowCowMarquee.StartBet;
                TimerStatus = eCowCowTimerStatus.BetTime;
                break;
            case eCowCowTableStatus.StopBet:
                CowCowMarquee = eCowCowMarquee.StopBet;
                TimerStatus = eCowCowTimerStatus.StopBet;
                break;
            case eCowCowTableStatus.Banlance:
                TimerStatus = eCowCowTimerStatus.Banlance;
                break;
            case eCowCowTableStatus.Result:
                break;
            case eCowCowTableStatus.EndGame:
                TimerStatus = eCowCowTimerStatus.RestTime;
                CheckNoBetTimes();
                break;
        }




    }

    /// <summary>
    /// 計時狀態
    /// </summary>
    /// <param name="vStatus"></param>
    private void SetTimerStatus(eCowCowTimerStatus vStatus)
    {
        // Each timer state loads mClock.Timer in seconds. UpdateTimer counts it down and acts once
        // it is 0.2 or less.
        mTimerStatus = vStatus;
        switch (vStatus)
        {
            case eCowCowTimerStatus.None:
                mClock.Timer = 0;
                break;
            case eCowCowTimerStatus.BankerReady:
                // 0.2 is exactly the countdown threshold, so UpdateTimer never counts this value
                // down and moves to BankerLicensing on the next frame.
                mClock.Timer = 0.2f;
                break;

            case eCowCowTimerStatus.BankerLicensing:
                mCardInfo.Status = eCowCwoTableCardStatus.SendCard;
                mClock.Timer = 5.2f;
                // Pool deletion is off while cards are dealt and chips are placed; RestTime turns
                // it back on.
                mFlyCoin.mObjPool.IsStartDelet = false;
                break;
            case eCowCowTimerStatus.BetTime:
                // Bet time starts the visible clock; the 15 s value is applied only when Timer is
                // nonzero after StartClock.
                mClock.StartClock();
                if (mClock.Timer != 0)
                    mClock.Timer = 15;
                break;
            case eCowCowTimerStatus.StopBet:
                mClock.Timer = 2;
                break;
            case eCowCowTimerStatus.Banlance:
                mClock.Timer = 5;
                break;
            case eCowCowTimerStatus.RestTime:
                mFlyCoin.mObjPool.IsStartDelet = true;
                mClock.Timer = 5;
                break;
            case eCowCowTimerStatus.BankerShuffle:
                break;
        }
    }

    /// <summary>
    /// 時間更新
    /// </summary>
    private void UpdateTimer()
    {
        // Nothing runs before the first status has been set, or before Init has found the clock
        // widget.
        if (mStatus == eCowCowTableStatus.None || mClock == null || mClock.Clock == null)
        {
            return;
        }

        // Above the 0.2 s threshold the timer drops by the frame time and the digits refresh. For
        // example, 15 s at 60 fps loses about 0.0167 per frame and reaches the threshold after
        // roughly 888 frames.
        if (mClock.Timer > .2f)
        {
            mClock.Timer -= Time.deltaTime;
            mClock.SetTime();
            return;
        }

        // At or below the threshold, the clock is stopped and hidden every frame until a new timer
        // state raises Timer again.
        mClock.StartUpdate = false;
        mClock.Clock.SetActive(false);

        // Only two timer states lead on. BankerReady becomes BankerLicensing, and the end of
        // BetTime forces the table into StopBet locally, which also shows the stop-bet banner and
        // sets a 2 s timer. Every other state just stops.
        if (TimerStatus == eCowCowTimerStatus.BankerReady)
        {
            TimerStatus = eCowCowTimerStatus.BankerLicensing;

        }
        else if (TimerStatus == eCowCowTimerStatus.BetTime)
        {
            TimerStatus = eCowCowTimerStatus.StopBet;
            Status = eCowCowTableStatus.StopBet;
        }


    }

    /// <summary>
    /// 一開始重置
    /// </summary>
    /// <returns></returns>
    private IEnumerator DoReset()
    {
        // Clears the previous round's cards and chips and lets the player leave again.
        mCardInfo.Status = eCowCwoTableCardStatus.Init;
        mFlyCoin.DeleteAllBetItem();
        mClock.Clock.SetActive(false);
        mCanExitGame = true;

        // Decides whether the repeat-bet button is offered: it is enabled if any area had a self
        // bet above zero last round. This must run before mSelfBetValue is zeroed further down.
        // For example, previous bets {0, 200, 0, 0} set CanAgain true at area 1 and stop the loop.
        for (int i = 0; i < mSelfBetValue.Length; i++)
        {
            if (UI.CoinSelectInfo == null)
            {
                break;
            }

            if (mSelfBetValue[i] > 0)
            {
                UI.CoinSelectInfo.CanAgain = true;
                break;
            }
            else
            {
                UI.CoinSelectInfo.CanAgain = false;
            }

        }

        // Clears all three per-coin count tables, so the next area-total update counts every chip
        // from zero.
        for (int i = 0; i < mAllAreaCoinCount.Length; i++)
        {
            for (int j = 0; j < mAllAreaCoinCount[i].Length; j++)
            {
                mAllAreaCoinCount[i][j] = 0;
                mTopPlayerCoinCount[i][j] = 0;
                mSelfCoinCount[i][j] = 0;
            }
        }

        for (int i = 0; i < mBankerWinLose.Length; i++)
        {
            mBankerWinLose[i] = false;
        }

        for (int i = 0; i < mAreaBetValue.Length; i++)
        {
            mAreaBetValue[i].text = "0";
            mPlayerBetValue[i].text = "0";

            mBetValue[i] = 0;
            mSelfBetValue[i] = 0;

        }

        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            mPlayerInfo[i].Reset();

        }

        for (int i = 0; i < mLuckyStar.Length; i++)
        {
            mLuckyStar[i].SetActive(false);
        }

        // Totals and limits go back to zero. CheckCanBet needs mLastBetValue above zero, so under
        // a player banker betting stays blocked until Rcv_OtherPlayerBet works it out again.
        TotalBetValue = 0;
        mPlayerWinData.Clear();

        MaxBetValue = 0;
        LastBetValue = 0;
        // Allows a fresh online-player request this round; Button_OnlinePlayer reuses the cached
        // list only while this flag is false.
        mCanRcvPlayerInfo = true;
        mPlayerInfoList.Clear();


        // Re-applies the banker info last stored by Rcv_BankerInfo, so banker changes reach the
        // screen at the start of each round.
        SetBankerInfo(mBankerInfo);

        //如果切換遊戲重置
        if (GameInfo.UIMgr.GetUI(eUI.BeBanker) as TUI_BeBanker != null)
            GameInfo.UIMgr.CloseUI(eUI.BeBanker);

        yield break;
    }

    /// <summary>
    /// 結束
    /// </summary>
    /// <returns></returns>
    IEnumerator DoEndGame()
    {
        // Runs the chip payout animation in its own coroutine, so this one ends straight away.
        StartCoroutine(DoFlyCoinToWinner());
        yield break;
    }

    /// <summary>
    /// 結算
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoBanlance(ByteArrayBuffer vMsg)
    {
        //玩家各區投注總額
        for (int i = 0; i < mSelfBetValue.Length; i++)
        {
            // Packet fields must be read in exactly this order: four self area bets, self
            // winnings, top-player winnings, other-player winnings, then five hand records. When
            // the player is banker, the self area bets are still read, which moves the buffer on,
            // but are stored as zero.
            mSelfBetValue[i] = vMsg.ReadInt();
            if (IsBanker)
            {
                mSelfBetValue[i] = 0;
            }
        }

        //玩家贏得
        for (int i = 0; i < mPlayerWinData.SelfWinMoney.Length; i++)
        {
            // Each loop reads as many ints as its array holds, so the packet must carry exactly
            // that many values per array.
            mPlayerWinData.SelfWinMoney[i] = vMsg.ReadInt();
        }

        //1位玩家贏得分數--不含自己-
        for (int i = 0; i < mPlayerWinData.HighPlayerWin.Length; i++)
        {
            // HighPlayerWin is indexed by area, the same way CoinDistribution reads it.
            mPlayerWinData.HighPlayerWin[i] = vMsg.ReadInt();
        }

        //四位玩家贏得分數
        for (int i = 0; i < mPlayerWinData.OtherPlayerWin.Length; i++)
        {
            for (int j = 0; j < mPlayerWinData.OtherPlayerWin[i].Length; j++)
            {
                // Row i of OtherPlayerWin is one top player and its columns are areas;
                // CoinDistribution reads [i][area] and GetWinLoseMoney sums each row.
                mPlayerWinData.OtherPlayerWin[i][j] = vMsg.ReadInt();
            }
        }

        //結算
        rCowCowBanlanceInfo[] tBanlanceInfo = new rCowCowBanlanceInfo[5];
        rCowCowResultData[] tResultData = new rCowCowResultData[5];

        // Each of the five hand records holds a card kind byte, a max card byte, the SortCard
        // bytes and a win flag. Each hand's sorted cards go to the card controller under the same
        // index.
        for (int i = 0; i < tBanlanceInfo.Length; i++)
        {

            tBanlanceInfo[i] = new rCowCowBanlanceInfo();
            tResultData[i] = new rCowCowResultData();

            tBanlanceInfo[i].CardKind = vMsg.ReadByte();
            tResultData[i].CardKind = tBanlanceInfo[i].CardKind;

            tBanlanceInfo[i].MaxCard = vMsg.ReadByte();

            for (int j = 0; j < tBanlanceInfo[i].SortCard.Length; j++)
            {
                tBanlanceInfo[i].SortCard[j] = vMsg.ReadByte();
            }

            tBanlanceInfo[i].IsWin = vMsg.ReadBool();
            tResultData[i].IsWin = tBanlanceInfo[i].IsWin;

            mCardInfo.SetCardKind(i, tBanlanceInfo[i].SortCard);

        }

        // The card controller gets the kinds and win flags of all five hands before the card
        // status changes to FlopCard below.
        mCardInfo.ResultData = tResultData;

        for (int i = 0; i < mBankerWinLose.Length; i++)
        {
            // Hand 0 is not copied; hands 1–4 give the flags for areas 0–3. For example, flags {x,
            // true, false, false, true} make areas 0 and 3 true.
            mBankerWinLose[i] = tBanlanceInfo[i + 1].IsWin;
        }

        // Adds the four area flags to the win/lose board, with a 2.5 s argument, on the global
        // coroutine manager, so it does not depend on this object's coroutines.
        GameInfo.CoroutineMgr.StartCoroutine(mWinLoseTable.AddWinLoseData(mBankerWinLose,2.5f));
        mCardInfo.Status = eCowCwoTableCardStatus.FlopCard;
    }

    /// <summary>
    /// 回傳全部贏或輸
    /// </summary>
    /// <returns></returns>
    public bool CheckBankerAllWin()
    {
        // Returns true only when none of the four area flags is set; a single true area flag makes
        // it false.
        bool tAllWin = true;

        for (int i = 0; i < mBankerWinLose.Length; i++)
        {
            if (mBankerWinLose[i])
            {
                tAllWin = false;
                break;
            }
        }
        return tAllWin;
    }

    /// <summary>
    /// 回傳全部輸
    /// </summary>
    /// <returns></returns>
    public bool CheckBankerAllLose()
    {
        // Returns true only when all four area flags are true, the mirror of CheckBankerAllWin.
        bool tAllLose = true;

        for (int i = 0; i < mBankerWinLose.Length; i++)
        {
            if (!mBankerWinLose[i])
            {
                tAllLose = false;
                break;
            }
        }
        return tAllLose;
    }

    /// <summary>
    /// 是否可離開
    /// </summary>
    /// <returns></returns>
    public bool CheckCanExit()
    {
        // mCanExitGame becomes false when a self bet is accepted or the player becomes banker, and
        // true again at each NewGame.
        if (!mCanExitGame)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 結算籌碼給贏著
    /// </summary>
    /// <returns></returns>
    IEnumerator DoFlyCoinToWinner()
    {
        // Step one: each area whose flag is false sends all its chips to that area's banker
        // position.
        for (int i = 0; i < mBankerWinLose.Length; i++)
        {
            if (!mBankerWinLose[i])
            {
                mFlyCoin.AllCoinFlyToPos(Const_CowCowTable.AreaCoinToBankerPos[i], 0.2f, i);
            }
        }

        // Each step waits half a second, so the previous step's 0.2 s chip flights can finish
        // first.
        yield return new WaitForSeconds(.5f);

        // Step two: each area whose flag is true gets a copy of its chips flown in from the banker
        // position, placed at a random offset within the configured scatter range. Empty areas are
        // skipped.
        for (int i = 0; i < mBankerWinLose.Length; i++)
        {
            if (mBankerWinLose[i])
            {
                if (mFlyCoin.GetBaseChildCount(i) > 0)
                {
                    float tOffsetX = UnityEngine.Random.Range(mFlyCoin.OffsetMinX, mFlyCoin.OffsetMaxX);
                    float tOffsetY = UnityEngine.Random.Range(mFlyCoin.OffsetMinY, mFlyCoin.OffsetMaxY);

                    mFlyCoin.CopyCoinFlyToPos(new Vector3(tOffsetX, tOffsetY, 0), 0.2f, i, Const_CowCowTable.AreaCoinToBankerPos[i]);
                }
            }
        }

        yield return new WaitForSeconds(.5f);

        // Step three: each winning area's chip count, now including the copies, is split by
        // CoinDistribution, and each share flies to CoinFlyPos[area][slot].
        for (int i = 0; i < mBankerWinLose.Length; i++)
        {
            if (mBankerWinLose[i])
            {
                int tTotalCount = mFlyCoin.GetBaseChildCount(i);
                int[] tFlyCount = CoinDistribution(tTotalCount, i);

                for (int j = 0; j < tFlyCount.Length; j++)
                {
                    mFlyCoin.BanlanceFlyCoin(i, Const_CowCowTable.CoinFlyPos[i][j], 0.3f, tFlyCount[j]);
                }
            }
        }

        // The six per-slot totals come from GetWinLoseMoney, and a slot shows its round result
        // only when it is nonzero.
        int[] tWinLoseMoney = new int[6];
        tWinLoseMoney = GetWinLoseMoney();


        for (int i = 0; i < mPlayerInfo.Length; i++)
        {
            if (tWinLoseMoney[i] != 0)
            {
                mPlayerInfo[i].ShowWinLoseMoney(tWinLoseMoney[i]);
            }
        }

    }

    /// <summary>
    /// 取得輸贏錢
    /// </summary>
    /// <returns></returns>
    private int[] GetWinLoseMoney()
    {
        // Slot 0 sums HighPlayerWin over all areas, and slot i+1 sums row i of OtherPlayerWin. For
        // example, HighPlayerWin {100, 0, -50, 0} gives slot 0 a total of 50.
        int[] tArr = new int[6];

        for (int i = 0; i < mPlayerWinData.HighPlayerWin.Length; i++)
        {
            tArr[0] += mPlayerWinData.HighPlayerWin[i];
        }
        for (int i = 0; i < mPlayerWinData.OtherPlayerWin.Length; i++)
        {
            for (int j = 0; j < mPlayerWinData.OtherPlayerWin[i].Length; j++)
            {
                tArr[i + 1] += mPlayerWinData.OtherPlayerWin[i][j];
            }
        }

        return tArr;
    }

    /// <summary>
    /// 回傳籌碼值
    /// </summary>
    /// <param name="vCoinID"></param>
    /// <returns></returns>
    private int GetCoinValue(int vCoinID)
    {
        // Coin values come from the chip flyer's table; an index outside CoinValueAry throws.
        return mFlyCoin.CoinValueAry[vCoinID];
    }
    #endregion

    #region Rcv
    /// <summary>
    /// 存回傳封包
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_DoBet(ByteArrayBuffer vMsg)
    {
        // The reply is an error byte, followed on success by a one-based area byte and coin byte.
        byte tErrorID = vMsg.ReadByte();
        if (tErrorID == 0)
        {
            byte tAreaIndex = vMsg.ReadByte();
            byte tCoinIndex = vMsg.ReadByte();

            // A confirmed bet spawns one chip from the self start position, adds one to the self
            // count table, and adds the coin's value to the area's self total label. For example,
            // area byte 2 and coin byte 3 with CoinValueAry[2] = 100 raise mBetValue[1] by 100.
            mFlyCoin.AddNewBetItemByCoinCount(tAreaIndex - 1, tCoinIndex - 1, Const_CowCowTable.SelfCoinInitPos[tAreaIndex - 1], 0.5f, true);

            // The self count lets the next Rcv_OtherPlayerBet skip this chip, because it is
            // already on the table.
            mSelfCoinCount[tAreaIndex - 1][tCoinIndex - 1]++;

            mBetValue[tAreaIndex - 1] += GetCoinValue(tCoinIndex - 1);

            mPlayerBetValue[tAreaIndex - 1].text = mBetValue[tAreaIndex - 1].ToString();

            // Once any bet is accepted, leaving is refused until the next NewGame.
            mCanExitGame = false;
        }
        else
        {
            GameInfo.DebugMgr.AddMsg("下注error:" + tErrorID.ToString());

            // Only error 9 shows a message to the player; every other code goes only to the debug
            // log.
            if (tErrorID == 9)
            {
                GameInfo.BubbleMsgMgr.AddMsg("下注失败，金额已超过下注点上限", "[FFFF00]", 1);
            }
        }
    }

    /// <summary>
    /// 回傳目前上線玩家24筆
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_GetPlayerInfo(ByteArrayBuffer vMsg)
    {
        // A first byte of zero means success. The list is then cached, and mCanRcvPlayerInfo
        // blocks further requests until NewGame.
        if (vMsg.ReadByte() == 0)
        {
            mCanRcvPlayerInfo = false;
            byte tPlayerCount = vMsg.ReadByte();

            // Each record is an id byte, a picture byte, a name length byte, the name, a money int
            // and a rank byte. Records are appended to the list that DoReset clears.
            for (int i = 0; i < tPlayerCount; i++)
            {
                byte tID = vMsg.ReadByte();
                byte tPicID = vMsg.ReadByte();
                byte tLengthName1 = vMsg.ReadByte();
                string tUTF16Name1 = vMsg.ReadString(tLengthName1);
                int tPlayerMoney = vMsg.ReadInt();
                byte tRank = vMsg.ReadByte();
                mPlayerInfoList.Add(new rCowCowPlayerInfo(tID, tPicID, tUTF16Name1, tPlayerMoney, tRank));
            }
            rCowCowPlayerInfoPacket tPacket = new rCowCowPlayerInfoPacket();
            tPacket.PlayerInfo = mPlayerInfoList.ToArray();
            tPacket.GameType = 21;

            // Opens the online-player panel with the whole cached list, including records added by
            // earlier replies in the same round.
            GameInfo.UIMgr.OpenUI<rCowCowPlayerInfoPacket>(eUI.OnlinePlayer, tPacket);
        }
    }

    /// <summary>
    /// 回傳台桌狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_TableStatus(eCowCowTableStatus vStatus, ByteArrayBuffer vMsg = null)
    {
        // Only NewGame, BeginBet, Banlance and EndGame are handled. BeginBet and Banlance read
        // from vMsg, so callers must pass a buffer for those two.
        switch (vStatus)
        {
            case eCowCowTableStatus.NewGame:
                Status = eCowCowTableStatus.NewGame;
                break;
            case eCowCowTableStatus.BeginBet:
                // The ceiling stored here is what UpdateLastBetValue subtracts from during this
                // round's betting.
                int tMaxBetValue = vMsg.ReadInt();
                MaxBetValue = tMaxBetValue;
                Status = eCowCowTableStatus.BeginBet;
                break;
            case eCowCowTableStatus.Banlance:
                // Status is set first, so the 5 s balance timer is already running while the
                // packet is read and the cards are flipped.
                Status = eCowCowTableStatus.Banlance;
                DoBanlance(vMsg);
                break;
            case eCowCowTableStatus.EndGame:
                Status = eCowCowTableStatus.EndGame;
                StartCoroutine(DoEndGame());
                break;

        }
    }

    /// <summary>
    /// 玩家有下注
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_HigerPlayerBet(ByteArrayBuffer vMsg)
    {

        // Bet packets that arrive before Init, or before the chip flyer has coin values, are
        // dropped, because the containers and chip values would be missing.
        if (!IsInitFinish)
        {
            return;
        }

        if (mFlyCoin.CoinValueAry == null)
        {
            return;
        }

        byte tPlayerIndex = vMsg.ReadByte();
        byte tAreaIndex = vMsg.ReadByte();
        byte tCoinIndex = vMsg.ReadByte();

        // A coin byte of zero carries no chip. Otherwise a chip flies from that top player's
        // position, and player index 0 also lights the lucky star over the area.
        if (tCoinIndex != 0)
        {
            mFlyCoin.AddNewBetItemByCoinCount(tAreaIndex - 1, tCoinIndex - 1, Const_CowCowTable.CoinFlyPos[tAreaIndex - 1][tPlayerIndex], 0.3f, false);

            if (tPlayerIndex == 0)
            {
                mLuckyStar[tAreaIndex - 1].SetActive(true);
            }

            // Counting these chips lets Rcv_OtherPlayerBet subtract them, so they are not flown a
            // second time.
            mTopPlayerCoinCount[tAreaIndex - 1][tCoinIndex - 1]++;
        }

    }

    /// <summary>
    /// 續投
    /// 失敗
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_AgainBet(ByteArrayBuffer vMsg)
    {
        // Only the failure reply is handled here. The error goes to the debug log, and error 9
        // also shows the over-limit bubble.
        byte tErrorID = vMsg.ReadByte();
        GameInfo.DebugMgr.AddMsg("續投ERROR:" + tErrorID.ToString());
        if (tErrorID == 9)
        {
            GameInfo.BubbleMsgMgr.AddMsg("下注失败，金额已超过下注点上限", "[FFFF00]", 1);
        }

    }

    /// <summary>
    /// 查看其它玩家的下注資料
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_OtherPlayerBet(ByteArrayBuffer vMsg)
    {
        if (!IsInitFinish)
        {
            return;
        }

        if (mFlyCoin.CoinValueAry == null)
        {
            return;
        }

        // The packet carries the whole table's 4×5 chip-count table as ushorts, read area by area
        // and coin by coin.
        ushort[][] tTempList = new ushort[4][];

        for (int i = 0; i < tTempList.Length; i++)
        {
            tTempList[i] = new ushort[5];

            for (int j = 0; j < tTempList[i].Length; j++)
            {
                tTempList[i][j] = vMsg.ReadUShort();
            }
        }

        int tFlyCount = 0;
        for (int i = 0; i < tTempList.Length; i++)
        {
            for (int j = 0; j < tTempList[i].Length; j++)
            {
                if (tTempList[i][j] != 0)
                {
                    // Chips to fly are the server count minus what is already shown: the last full
                    // count plus the self and top-player chips seen since. For example, a server
                    // count of 10, a previous total of 6, 2 self chips and 1 top chip give 1 new
                    // chip.
                    tFlyCount = tTempList[i][j] - mAllAreaCoinCount[i][j] - mSelfCoinCount[i][j] - mTopPlayerCoinCount[i][j];

                    // Once folded into the full count, the self and top counts are cleared, but
                    // only for coin slots where the server count is nonzero.
                    mSelfCoinCount[i][j] = 0;
                    mTopPlayerCoinCount[i][j] = 0;
                    // A zero or negative difference flies nothing, but the stored total is still
                    // replaced.
                    if (tFlyCount > 0)
                    {
                        for (int k = 0; k < tFlyCount; k++)
                        {
                            mFlyCoin.AddNewBetItemByCoinCount(i, j, Const_CowCowTable.OtherPlayerCoinInitPos[i], 0.3f, false);
                        }
                    }

                    mAllAreaCoinCount[i][j] = tTempList[i][j];
                }

            }

            // Each area label shows the new area total, worked out from mAllAreaCoinCount after
            // this update.
            mAreaBetValue[i].text = GetAreaTotalValue(i).ToString();
        }


        // The table total comes from the packet's counts, and the remaining bet room is then
        // recomputed from it.
        TotalBetValue = GetTotalBet(tTempList);
        UpdateLastBetValue();

    }

    /// <summary>
    /// 取得目前全部的下注籌碼值
    /// </summary>
    /// <param name="vAllCoin"></param>
    /// <returns></returns>
    private int GetTotalBet(ushort[][] vAllCoin)
    {
        // Sums count × coin value over all areas. For example, 3 chips of value 10 plus 2 of value
        // 100 give 230.
        int tTotalValue = 0;

        for (int i = 0; i < vAllCoin.Length; i++)
        {
            for (int j = 0; j < vAllCoin[i].Length; j++)
            {
                tTotalValue += (vAllCoin[i][j] * GetCoinValue(j));
            }
        }

        return tTotalValue;
    }

    /// <summary>
    /// 取得該地方的籌碼額
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    private int GetAreaTotalValue(int vIndex)
    {
        // The same sum for one area, using the stored full counts.
        int tTemp = 0;
        for (int i = 0; i < mAllAreaCoinCount[vIndex].Length; i++)
        {
            tTemp = tTemp + mAllAreaCoinCount[vIndex][i] * GetCoinValue(i);
        }
        return tTemp;
    }

    /// <summary>
    /// 回傳下注區域整數
    /// </summary>
    /// <param name="vCoinCount"></param>
    public void SetServerTableAreaBetValue(ushort[][] vCoinCount)
    {
        // Keeps the caller's array itself as the full count table; the next Rcv_OtherPlayerBet
        // compares against it.
        mAllAreaCoinCount = vCoinCount;
        for (int i = 0; i < vCoinCount.Length; i++)
        {
            // Labels may not exist yet if this is called before Init; those areas are skipped.
            if (mAreaBetValue[i] == null)
                continue;
            mAreaBetValue[i].text = GetAreaTotalValue(i).ToString();
        }
    }

    /// <summary>
    /// 回傳莊家連莊數
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_BankerCount(ByteArrayBuffer vMsg)
    {
        ushort tCount = vMsg.ReadUShort();


    }

    /// <summary>
    /// 回傳頂上的五個玩家
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_Rank(ByteArrayBuffer vMsg)
    {
        // Records use the online-player layout without the rank byte, and rank is stored as 0.
        byte tCount = vMsg.ReadByte();
        List<rCowCowPlayerInfo> tPlayerList = new List<rCowCowPlayerInfo>();


        for (int i = 0; i < tCount; i++)
        {
            byte tID = vMsg.ReadByte();
            byte tPicID = vMsg.ReadByte();
            byte tLengthName = vMsg.ReadByte();
            string tUTF16Name = vMsg.ReadString(tLengthName);
            int tPlayerMoney = vMsg.ReadInt();
            tPlayerList.Add(new rCowCowPlayerInfo(tID, tPicID, tUTF16Name, tPlayerMoney, 0));
        }

        // Records fill the top slots in order, starting at slot 0.
        SetTopPlayerInfo(tPlayerList);

    }


    /// <summary>
    /// 回傳莊家資訊
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_BankerInfo(ByteArrayBuffer vMsg)
    {
        // This only stores the banker data. It reaches the screen through SetBankerInfo, which
        // DoReset calls at each NewGame.
        if (mBankerInfo == null)
            mBankerInfo = new rCowCowBankerInfo();

        mBankerInfo.BeBankerCount = vMsg.ReadByte();
        mBankerInfo.PicID = vMsg.ReadByte();

        byte tLengthName = vMsg.ReadByte();
        mBankerInfo.Name = vMsg.ReadString(tLengthName);

        mBankerInfo.Money = vMsg.ReadInt();

        Debug.Log("收到莊家資料,現在的遊戲狀態是:"+Status);

    }

    /// <summary>
    /// 回傳預約上莊
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_Reservation(ByteArrayBuffer vMsg)
    {
        // The error byte and the add/cancel flag are both read before the error check, and nothing
        // changes when the error is nonzero.
        byte tErroeCode = vMsg.ReadByte();
        bool tAddOrCancaleReservation = vMsg.ReadBool();

        if (tErroeCode == 0)
        {
            if (tAddOrCancaleReservation == true)
            {
                GameInfo.BubbleMsgMgr.AddMsg("預約上莊成功", "[FFFF00]", 1);
                // Reservation codes are 0 for none, 1 for reserved and 2 for currently banker, as
                // in the property's comment.
                mReservation.Reservation = 1;
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg("取消上莊成功", "[FFFF00]", 1);
                mReservation.Reservation = 0;
                // Cancelling while still banker leaves the state at 2 instead of 0.
                if (IsBanker)
                {
                    mReservation.Reservation = 2;
                }
                // After a cancel, the player's buttons go back to offering "go banker".
                UI.CoinSelectInfo.SetButton_CancelBanker(false);
                UI.CoinSelectInfo.SetButton_GoBanker(true);
            }



            //如果有開啟面版重新要求坐莊列表
            if (GameInfo.UIMgr.GetUI(eUI.BeBanker) as TUI_BeBanker != null)
            {
                //獲取坐莊列表
                Button_Reservation(null);
            }

        }
    }

    /// <summary>
    /// 回傳坐莊列表
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_ReservationList(ByteArrayBuffer vMsg)
    {
        byte tErrorCode = vMsg.ReadByte();
        byte tNullPackCount = vMsg.ReadByte();
        List<rBeBanker> tBeBankerList = new List<rBeBanker>();

        // When an entry's name matches the current banker, that entry is dropped and every later
        // entry's ID is lowered by one. For example, A 1, current banker B 2, C 3 becomes A 1, C
        // 2.
        bool tCheckOwnBanker = false;//for no win

        for (int i = 0; i < tNullPackCount; i++)
        {
            byte tID = vMsg.ReadByte();
            byte tNameLength = vMsg.ReadByte();
            string tName = vMsg.ReadString(tNameLength);

            if (tName == mNowBankerName)
            {
                tCheckOwnBanker = true;
            }
            else
            {
                if (tCheckOwnBanker)//for no win
                    tID--;

                rBeBanker tTemp = new rBeBanker();
                tTemp.ID = tID;
                tTemp.Name = tName;
                tBeBankerList.Add(tTemp);
            }
        }

        rBeBankerPacket tPacket = new rBeBankerPacket();
        tPacket.Reservation = mReservation.Reservation;
        tPacket.BeBankerPacket = tBeBankerList.ToArray();
        // The packet carries the reservation state, the filtered list and MaxBetMoney for the
        // panel.
        tPacket.BeBankerMoney = MaxBetMoney;


        // If the panel is already open it takes the new data; otherwise the panel is opened with
        // it.
        TUI_BeBanker tUI = GameInfo.UIMgr.GetUI(eUI.BeBanker) as TUI_BeBanker;

        //初進遊戲的時候是null
        if (tUI != null)
            tUI.BeBankerList.AddNewData(tPacket);
        else
            GameInfo.UIMgr.OpenUI<rBeBankerPacket>(eUI.BeBanker, tPacket);


    }
    #endregion

    #region Set

    /// <summary>
    /// 設定台桌狀態
    /// </summary>
    /// <param name="vStatus"></param>
    public void SetServerStatus(byte vStatus)
    {
        // Turns the server's status byte into a table status. Values other than 0–4 fall through
        // and leave the status unchanged.
        switch (vStatus)
        {
            case 0x00:
                Status = eCowCowTableStatus.None;
                break;
            case 0x01:
                Status = eCowCowTableStatus.NewGame;
                break;
            case 0x02:
                Status = eCowCowTableStatus.BeginBet;
                break;
            case 0x03:
                Status = eCowCowTableStatus.Result;
                break;
            case 0x04:
                Status = eCowCowTableStatus.EndGame;
                break;
        }
    }

    /// <summary>
    /// 設定頂上的五個玩家
    /// </summary>
    /// <param name="vInfo"></param>
    public void SetTopPlayerInfo(List<rCowCowPlayerInfo> vInfo)
    {
        // SymPIcID is rebuilt alongside the top slots, with one picture ID per filled slot in slot
        // order.
        SymPIcID.Clear();
        for (int i = 0; i < vInfo.Count; i++)
        {
            // Entries fill slots 0 upward. Slots past vInfo.Count keep their previous text and
            // pictures.
            mPlayerInfo[i].PlayerMoney.text = vInfo[i].Money.ToString();
            mPlayerInfo[i].PlayerNickName.text = vInfo[i].NickName.ToString();
            mTopPlayerSymbol[i].LoadHeadPicByPicID(vInfo[i].PicID);
            SymPIcID.Add(vInfo[i].PicID);
        }
    }

    /// <summary>
    /// 檢查是否是系統莊
    /// </summary>
    /// <param name="vBankerName"></param>
    /// <returns></returns>
    private bool CheckIsSystemBanker(string vBankerName)
    {
        // An empty banker name means a system banker.
        if (vBankerName == "")
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 設定台桌莊家
    /// </summary>
    /// <param name="vInfo"></param>
    public void SetBankerInfo(rCowCowBankerInfo vInfo)
    {
        // The streak label is written before the branch, even when the system-banker branch then
        // hides it.
        mBeBankerCount.text = "連莊:" + vInfo.BeBankerCount.ToString() + "次";

        if (!CheckIsSystemBanker(vInfo.Name))
        {
            // For a player banker, the name, remaining-bet and streak widgets that the
            // system-banker branch hides are shown again.
            if (!mBankerName.gameObject.activeInHierarchy)
            {
                mBankerName.gameObject.SetActive(true);
            }
            if (!mLastBetValueObj.activeInHierarchy)
            {
                mLastBetValueObj.SetActive(true);
            }

            if (!mBeBankerCount.gameObject.activeInHierarchy)
            {
                mBeBankerCount.gameObject.SetActive(true);
            }

            // A change of name updates the label, plays the BankerChange banner and loads the
            // banker's picture. If the new banker is someone else, the player's buttons return to
            // "go banker" and any banker flag is cleared.
            if (mNowBankerName != vInfo.Name)
            {
                mNowBankerName = vInfo.Name;
                mBankerName.text = vInfo.Name;
                CowCowMarquee = eCowCowMarquee.BankerChange;
                mBankerSymbol.LoadHeadPicByPicID(vInfo.PicID);

                if (vInfo.Name != GameInfo.RoleMgr.NickName)
                {
                    UI.CoinSelectInfo.SetButton_CancelBanker(false);
                    UI.CoinSelectInfo.SetButton_GoBanker(true);
                    if (IsBanker)
                    {
                        IsBanker = false;
                    }
                }
            }

            // When the banker is the local player, leaving is blocked, the cancel button is shown,
            // the player's own head picture is loaded, repeat bets are turned off and IsBanker is
            // set. Otherwise any leftover banker flag is cleared.
            if (mNowBankerName == GameInfo.RoleMgr.NickName)
            {
                mCanExitGame = false;
                mNowBankerName = vInfo.Name;
                UI.CoinSelectInfo.SetButton_CancelBanker(true);
                UI.CoinSelectInfo.SetButton_GoBanker(false);

                mBankerSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID, false);

                UI.CoinSelectInfo.CanAgain = false;
                IsBanker = true;

            }
            else
            {
                if (IsBanker)
                {
                    IsBanker = false;
                }
            }

            mIsSystemBanker = false;

        }
        else
        {
            // For a system banker, a change of name still plays the banner. The banker widgets are
            // then hidden, the system picture is loaded, and the player is set as not banker.
            if (mNowBankerName != vInfo.Name)
            {
                mNowBankerName = vInfo.Name;
                mBankerName.text = vInfo.Name;
                CowCowMarquee = eCowCowMarquee.BankerChange;
            }

            mIsSystemBanker = true;
            mBankerName.gameObject.SetActive(false);
            mLastBetValueObj.SetActive(false);

            mBeBankerCount.gameObject.SetActive(false);
            mBankerSymbol.LoadSystemBanker();

            UI.CoinSelectInfo.SetButton_CancelBanker(false);
            UI.CoinSelectInfo.SetButton_GoBanker(true);
            if (IsBanker)
            {
                IsBanker = false;
            }
        }
    }

    /// <summary>
    /// 計算PlayerWinData
    /// </summary>
    /// <param name="vTotalCount"></param>
    /// <param name="vAreaIndex"></param>
    /// <returns></returns>
    private int[] CoinDistribution(int vTotalCount, int vAreaIndex)
    {
        // Splits a winning area's chip count into counts per destination. Slot 0 is the top high
        // player, slots from 1 on are the OtherPlayerWin rows, slot 6 is the player, and slot 7 is
        // set to -1 and left out by the loop below.
        int[] tPlayerWinAry = new int[8];
        // Shares are worked out against twice the area total. For example, an area total of 1000
        // gives 2000, and a win of 500 there gives a share of 0.25.
        int tAreaBetValue = (GetAreaTotalValue(vAreaIndex) * 2);

        float[] tFlyPerAry = new float[8];

        if (mPlayerWinData.HighPlayerWin[vAreaIndex] > 0)
        {
            tFlyPerAry[0] = (float)mPlayerWinData.HighPlayerWin[vAreaIndex] / (float)tAreaBetValue;
        }
        else
        {
            tFlyPerAry[0] = 0;
        }

        for (int i = 0; i < mPlayerWinData.OtherPlayerWin.Length; i++)
        {
            if (mPlayerWinData.OtherPlayerWin[i][vAreaIndex] > 0)
            {
                tFlyPerAry[i + 1] = (float)mPlayerWinData.OtherPlayerWin[i][vAreaIndex] / (float)tAreaBetValue;
            }
            else
            {
                tFlyPerAry[i + 1] = 0;
            }
        }

        if (mPlayerWinData.SelfWinMoney[vAreaIndex] > 0)
        {
            tFlyPerAry[5 + 1] = (float)mPlayerWinData.SelfWinMoney[vAreaIndex] / (float)tAreaBetValue;
        }
        else
        {
            tFlyPerAry[5 + 1] = 0;
        }


        tFlyPerAry[4 + 3] = -1;
        tPlayerWinAry[4 + 3] = -1;

        // Each slot gets share × chip count, truncated, and a positive share that truncates to
        // zero still gets one chip. For example, 40 chips at 0.25 give 10, while 40 chips at 0.01
        // give 0.4 and so get 1.
        for (int i = 0; i < tPlayerWinAry.Length - 1; i++)
        {
            int tFlyCount = 0;
            if (tFlyPerAry[i] > 0 && (int)((float)vTotalCount * tFlyPerAry[i]) <= 0)
            {
                tFlyCount = 1;
            }
            else
            {
                tFlyCount = (int)((float)vTotalCount * tFlyPerAry[i]);
            }

            tPlayerWinAry[i] = tFlyCount;

            if (tFlyCount == 0 && tFlyPerAry[i] != 0)
            {
                UnityEngine.Debug.LogError("算出飛回籌碼有問題喔");
            }
        }

        return tPlayerWinAry;
    }

    /// <summary>
    /// 設定跑馬燈
    /// </summary>
    /// <param name="vValue"></param>
    private void SetCowCowMarquee(eCowCowMarquee vValue)
    {
        // Both win-count sprites are hidden on every banner change.
        mBankerStatusWinCount0.enabled = false;
        mBankerStatusWinCount1.enabled = false;
        mCowCowMarquee = vValue;
        string tTemp = string.Empty;
        Vector3 tEnd;
        switch (vValue)
        {
            case eCowCowMarquee.None:
                tTemp = "";
                break;
            case eCowCowMarquee.BankerChange:
                mBankerStatus.gameObject.transform.localPosition = Const_CowCowTable.CowCowMarqueeTopPos;
                tTemp = "BankerChange";
                break;
            case eCowCowMarquee.BankerLose:
                mTableStatus.gameObject.transform.localPosition = Const_CowCowTable.CowCowMarqueeBottomPos;
                tTemp = "BankerLose";
                break;
            case eCowCowMarquee.BankerWin:
                mTableStatus.gameObject.transform.localPosition = Const_CowCowTable.CowCowMarqueeBottomPos;
                tTemp = "BankerWin";
                break;
            case eCowCowMarquee.GameStart:
                mTableStatus.gameObject.transform.localPosition = Const_CowCowTable.CowCowMarqueeBottomPos;
                tTemp = "GameStart";
                break;
            case eCowCowMarquee.StartBet:
                mTableStatus.gameObject.transform.localPosition = Const_CowCowTable.CowCowMarqueeBottomPos;
                tTemp = "StartBet";
                break;
            case eCowCowMarquee.StopBet:
                mTableStatus.gameObject.transform.localPosition = Const_CowCowTable.CowCowMarqueeBottomPos;
                tTemp = "StopBet";
                break;
            case eCowCowMarquee.WaitNext:
                mTableStatus.gameObject.transform.localPosition = Const_CowCowTable.CowCowMarqueeBottomPos;
                tTemp = "WaitNext";
                break;
            case eCowCowMarquee.WinAgain:
                mBankerStatus.gameObject.transform.localPosition = Const_CowCowTable.CowCowMarqueeTopPos;
                tTemp = "WinAgain";
                break;
        }


        // WinAgain and None use the banker banner sprite; every other value uses the table-status
        // banner. The chosen sprite is resized, moved to x = 0 at its current height, and then
        // slid out to x = 2000.
        if (vValue != eCowCowMarquee.WinAgain && vValue != eCowCowMarquee.None)
        {
            mTableStatus.spriteName = tTemp;
            mTableStatus.MakePixelPerfect();
            Vector3 tStart = new Vector3(0, mTableStatus.gameObject.transform.localPosition.y, 0);
            tEnd = new Vector3(2000, mTableStatus.gameObject.transform.localPosition.y, 0);
            StartCoroutine(TableMarqueeMove(tStart, tEnd, mTableStatus.gameObject));
        }
        else
        {
            mBankerStatus.spriteName = tTemp;
            mBankerStatus.MakePixelPerfect();
            Vector3 tStart = new Vector3(0, mBankerStatus.gameObject.transform.localPosition.y, 0);
            Vector3 tEnd1 = new Vector3(2000, mBankerStatus.gameObject.transform.localPosition.y, 0);
            StartCoroutine(TableMarqueeMove(tStart, tEnd1, mBankerStatus.gameObject));
        }
    }

    /// <summary>
    /// 跑馬燈移動
    /// </summary>
    private IEnumerator TableMarqueeMove(Vector3 vStopPos, Vector3 vEndPos, GameObject vObject)
    {
        // Tweens in over 0.2 s, holds for one second, then tweens out over 0.2 s.
        TweenPosition.Begin(vObject.gameObject, 0.2f, vStopPos);
        yield return new WaitForSeconds(1f);
        TweenPosition.Begin(vObject.gameObject, 0.2f, vEndPos);

    }

    /// <summary>
    /// 看線上玩家
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_OnlinePlayer(object vObject)
    {

        // After the first reply this round, the cached list is shown without asking the server
        // again; the cache lasts until NewGame.
        if (!mCanRcvPlayerInfo)
        {
            rCowCowPlayerInfoPacket tPacket = new rCowCowPlayerInfoPacket();
            tPacket.PlayerInfo = mPlayerInfoList.ToArray();
            tPacket.GameType = 21;
            GameInfo.UIMgr.OpenUI<rCowCowPlayerInfoPacket>(eUI.OnlinePlayer, tPacket);
            return;
        }

        ByteArrayBuffer tByteData = new ByteArrayBuffer();
        // Sends an empty request; the reply arrives in Rcv_GetPlayerInfo.
        GameInfo.NetMgr.SendMessage((byte)44, (byte)5, tByteData);
    }

    /// <summary>
    /// 設定總金額顯示
    /// </summary>
    /// <param name="vValue"></param>
    private void SetTotalBetValue(int vValue)
    {
        // Ignored until Init has found the label.
        if (mTotalBetValue == null)
        {
            return;
        }
        mTotalBetValue.text = vValue.ToString();
    }

    /// <summary>
    /// 設定
    /// </summary>
    /// <param name="vValue"></param>
    private void SetLastBetValue(int vValue)
    {
        // Before Init this returns without writing the field either, so mLastBetValue keeps its
        // old value.
        if (mLastBet == null)
        {
            return;
        }

        mLastBetValue = vValue;
        mLastBet.text = mLastBetValue.ToString();
    }

    /// <summary>
    /// 取得籌碼數值
    /// </summary>
    /// <param name="vCount"></param>
    /// <param name="vCoinValue"></param>
    /// <returns></returns>
    private int GetTotalCountValue(int vCount, int vCoinValue)
    {
        // Adds vCoinValue vCount times, giving vCount × vCoinValue; a zero or negative count gives
        // 0.
        int tValue = 0;


        for (int i = 0; i < vCount; i++)
        {
            tValue = tValue + vCoinValue;
        }

        return tValue;
    }

    /// <summary>
    /// 更新剩下下注資訊
    /// </summary>
    private void UpdateLastBetValue()
    {
        // For example, a ceiling of 5000 and a table total of 3200 leave 1800, while a total of
        // 5600 gives -600, which is clamped to 0.
        mLastBetValue = MaxBetValue - TotalBetValue;
        if (mLastBetValue < 0)
        {
            mLastBetValue = 0;
        }
        // Writes through the property so the label shows the clamped value.
        LastBetValue = mLastBetValue;
    }

    /// <summary>
    /// 是否可以下注
    /// </summary>
    /// <returns></returns>
    public bool CheckCanBet()
    {
        //系統莊不設限
        if (mIsSystemBanker)
        {
            // A system banker puts no limit on bets.
            return true;
        }

        if (mLastBetValue <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 是否能續投
    /// </summary>
    /// <returns></returns>
    public bool CheckCanAgain()
    {
        // A repeat bet needs the same conditions as a single bet: the BeginBet status and
        // CheckCanBet.
        if (Status != eCowCowTableStatus.BeginBet)
        {
            return false;
        }

        if (!CheckCanBet())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 看功能
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Features(object vObject)
    {
        Const_Common.InGameSelectFeature(21);
    }
    #endregion

    #region implement OBaseTable--------------------->
    /// <summary>
    /// [override]
    /// 是否正在遊戲中
    /// </summary>
    protected override bool CheckIsInGame()
    {
        // Being banker, or holding a bet that has been accepted, counts as being in game.
        if (IsBanker)
        {
            return true;
        }

        return !CheckCanExit();
    }

    /// <summary>
    ///[override]
    /// 動作可否進行
    /// </summary>
    protected override bool CheckCanAction()
    {
        // Always allows the action.
        return true;
    }

    /// <summary>
    /// [override]
    /// 是否可更換籌碼
    /// </summary>
    protected override bool CheckCanChangeCoin()
    {
        // Always allows changing coins.
        return true;
    }

    /// <summary>
    /// [override]
    /// 新的一輪開始時需要更新設定
    /// </summary>
    protected override void DoNewGame()
    {
    }

    /// <summary>
    /// [override]
    /// 可以下注最後3秒時 
    /// </summary>
    protected override void DoBetTimeReciprocal()
    {
    }

    /// <summary>
    /// [override]
    /// 下注時
    /// </summary>
    protected override void DoSendBetDelay()
    {
    }

    /// <summary>
    /// [override]
    /// 發牌時
    /// </summary>
    protected override void DoDealDisplay()
    {
    }

    /// <summary>
    /// [override]
    /// 結算時
    /// </summary>
    protected override void DoChipUpdate()
    {
    }

    /// <summary>
    /// [override]
    /// 結算結果是特地演出
    /// </summary>
    protected override void DoStageAction()
    {
    }

    /// <summary>
    /// [override]
    /// 當下注有任何改變都需要清理下注內容的資料
    /// </summary>
    /// <param name="vValue">清理後需執行的動作</param>
    protected override void DoClearBetData(object vValue = null)
    {
    }

    /// <summary>
    /// [override]
    /// 在下注前置動作
    /// </summary>
    protected override void DoSetBeforeBetData()
    {
    }

    /// <summary>
    /// [override]
    /// 續押
    /// </summary>
    /// <param name="vValue"></param>
    protected override void DoContinueBet(object vValue = null)
    {
    }

    /// <summary>
    /// [override]
    /// 下注
    /// </summary>
    /// <param name="vValue"></param>
    protected override void DoChipBet(object vValue = null)
    {
    }

    #endregion



    #region override

    /// <summary>
    /// [override]
    /// 使用者進入遊戲
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoInto(object vValue = null)
    {
    }

    /// <summary>
    /// [override]
    /// 更換籌碼
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoChangeCoin(object vValue = null)
    {
    }

    public override void DoSetCoinData(object vValue = null)
    {
    }

    #endregion

    #region override
    /// <summary>
    /// [override]
    /// 設定下注內容
    /// </summary>
    /// <param name="iObject"></param>
    protected override void Send_Bet(object iObject = null)
    {
    }

    /// <summary>
    /// [override]
    /// 清理下注內容
    /// </summary>
    protected override void Send_ClearBet()
    {
    }

    /// <summary>
    /// [override]
    /// 續押
    /// </summary>
    protected override void Send_ContinueBet()
    {
    }

    /// <summary>
    /// [override]
    /// 離開
    /// </summary>
    protected override void Send_Quit()
    {
        // The quit request carries an empty payload.
        ByteArrayBuffer tByteData = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)44, (byte)2, tByteData);
    }

    /// <summary>
    /// [override]
    /// 改變籌碼
    /// </summary>
    public override void Send_ChangeCoin()
    {
    }

    /// <summary>
    /// [override]
    /// 其他人進出的訊息
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
    }

    /// <summary>
    /// [override]
    /// 下注結果
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
    }

    /// <summary>
    /// [override]
    /// 玩家需要使用的額度離開遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
    }

    /// <summary>
    /// [override]
    /// 玩家贏得或輸
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
    }

    protected override void Free()
    {
    }


    #endregion
	
	#region test zone
	public string TestString = string.Empty;
	#endregion
}
