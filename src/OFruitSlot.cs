/*
 * Runs one spin through two server round trips: DoStartup checks and restores the bet and sends
 * the start, Rcv_Startup takes the chips and sends the stop at once, and Rcv_Stopdown stores the
 * mode, win and nine symbols. Update then carries the result forward frame by frame: DoRunning
 * moves RUNNING to GOAL, DoBalance draws the result and sets END, and DoEnd returns to IDLE after
 * a pause. mStage and mSendandRcv together gate each step, and mEndDelayTime is reused for both
 * the reel delay and the end pause. Auto play restarts through DoAutoRun on mAutoStartDelay, and
 * the auto-stop limits are counted per result and checked before each start.
 */
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// Controller of the fruit machine, added by TUI_FruitSlot to the slot model, on message group 16
/// like its sibling the gibow slot on 15: 4 quit, 5 start, 6 stop, 7 coin exchange, 8 jackpot
/// paid, 9 keep, 10 enter, 11 jackpot amounts. A spin bets BetMultiple x SingleMoney, asks to
/// start, asks to stop as soon as the start is answered, shows the nine symbols and the win, and
/// returns to IDLE. SendandRcv is 0 idle, 1 start sent, 2 stop sent, 3 result received.
/// </summary>
public class OFruitSlot : OBaseSlot
{
    #region member
    /// <summary>
    /// Nine symbol sprites, filled from the nine result bytes of the stop reply.
    /// </summary>
    private const int WHEEL_COUNT = 9;
    /// <summary>
    /// Highest bet multiple; the stake is mBetMultiple x mSingleMoney, so with SingleMoney 1 it
    /// ranges from 1 to 10.
    /// </summary>
    private const byte MAX_BET = 10;
    /// <summary>
    /// Game number passed to the auto-stop and data-info screens.
    /// </summary>
    private const int GAME_KIND = 112;

    /// <summary>
    /// Update does nothing until Init has found every sprite and set this.
    /// </summary>
    private bool mIsInitFinish = false;
    private bool mIsOffLineStage = false;
    private bool mAutoStop = false;
    /// <summary>
    /// The stage moves IDLE to RUNNING in Send_Stopdown, to GOAL in DoRunning, to END in DoBalance
    /// and back to IDLE in DoEnd.
    /// </summary>
    private Const_Fruit.SlotStage mStage = Const_Fruit.SlotStage.ESLOT_IDLE;
    private Const_Fruit.SlotGameKind mGameKind = Const_Fruit.SlotGameKind.FGMKind_NormalGame;
    /// <summary>
    /// Request progress, kept apart from mStage because the start request goes out while the stage
    /// is still IDLE.
    /// </summary>
    private byte mSendandRcv = 0;
    /// <summary>
    /// Seconds left before the next automatic start; a negative value means no wait is pending.
    /// </summary>
    private float mAutoStartDelay = -1f;
    /// <summary>
    /// Shared by DoRunning for the reel delay and DoEnd for the end pause; it is -1 between spins,
    /// and CheckCanStartup requires it to be negative.
    /// </summary>
    private float mEndDelayTime = -1f;

    /// <summary>
    /// Chips as last reported by the server; the coin display can show less while a bet is chosen.
    /// </summary>
    private int mPlayerHaveChip;
    private int mSingleMoney = 1;
    private byte mBetMultiple;
    /// <summary>
    /// Bet restored at each start; it is updated whenever a bet is chosen, so every spin reuses the
    /// last choice.
    /// </summary>
    private byte mBeforeBetMultiple = 1;
    /// <summary>
    /// Rushes left, read only in rush mode and shown in the prize record.
    /// </summary>
    private byte mRushNum;
    private rFruitLottery mFruitResult = new rFruitLottery(true);
    private TFruitJPInfo mJPInfo = new TFruitJPInfo();
    private byte mPrizeKind;
    private ulong mPrizeMoney;

    /// <summary>
    /// Prize history, capped at 1000 entries by DoRecord.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    private UISprite[] mWheel;
    private OUINum mNum_DiamondPrize;
    #endregion

    #region property
    public TUI_FruitSlot UI { get { return (TUI_FruitSlot)mUI; } }
    public bool IsInitFinish { get { return mIsInitFinish; } }
    public bool IsOffLineStage { get { return mIsOffLineStage; } set { mIsOffLineStage = value; } }
    /// <summary>
    /// Quick stop: the reels stop as soon as the result is in.
    /// </summary>
    public bool AutoStop { get { return mAutoStop; } set { mAutoStop = value; } }
    public byte SendandRcv { get { return mSendandRcv; } set { mSendandRcv = value; } }
    public int SingleMoney { get { return mSingleMoney; } set { mSingleMoney = value; } }
    public int PrizeRate { get { return mFruitResult.Rate; } }
    public Const_Fruit.SlotStage Stage { get { return mStage; } }

    public TFruitSlotAutoStop SlotAutoStopInfo
    {
        // The base field mSlotAutoStop holds the limits; the setter also resets the counters.
        get { return (TFruitSlotAutoStop)mSlotAutoStop; }
        set { SetSlotAutoStop(value); }
    }
    #endregion

    #region MonoBehaviour
    protected override void Awake()
    {
        base.Awake();
        // The controller is placed at its parent's origin with no rotation or scale, and the
        // screen is looked up before Init searches its children.
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
        transform.localScale = Vector3.one;
        mUI = GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        Init();
    }

    protected override void Update()
    {
        if (!mIsInitFinish)
        {
            return;
        }
        base.Update();
        // DoRunning advances RUNNING to GOAL and DoEnd finishes END; GOAL itself is left only by
        // DoBalance.
        DoRunning();
        DoEnd();
    }
    #endregion

    #region init
    protected override void Init()
    {
        mWheel = new UISprite[WHEEL_COUNT];
        for (int i = 0; i < WHEEL_COUNT; i++)
        {
            // Wheel0 to Wheel8 under the slot container, blanked until a result is drawn.
            mWheel[i] = mUI.FindChild("Panel_FruitSlot/SlotContainer/Wheel" + i.ToString()).GetComponent<UISprite>();
            mWheel[i].spriteName = string.Empty;
        }
        mNum_DiamondPrize = mUI.FindChild("Panel_FruitSlot/InfoContainer/DiamondPrize/Num").AddComponent<OUINum>();
        mNum_DiamondPrize.Init("", eNumKind.LITE, 2, 0);

        mUI.OnUIClick("Panel_FruitSlot/SlotContainer/Button_Start", Button_Start);
        // Bet raises the bet by one (kind 2) and MaxBet sets the highest bet (kind 1); the kind
        // reaches DoBet through Button_Bet.
        mUI.OnUIClick("Panel_FruitSlot/SlotContainer/Button_Bet", Button_Bet, (byte)2);
        mUI.OnUIClick("Panel_FruitSlot/SlotContainer/Button_MaxBet", Button_Bet, (byte)1);

        // Goes through SetSlotAutoStop, which zeroes the counters and copies the quick stop
        // setting.
        SlotAutoStopInfo = new TFruitSlotAutoStop();
        mIsInitFinish = true;
    }
    #endregion

    #region set
    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        if (vIsAuto)
        {
            // The first automatic start waits half a second after auto play is switched on.
            mAutoStartDelay = 0.5f;
        }
    }

    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);
        if (UI.RegID != null)
        {
            UI.RegID.Value = vRegID;
        }
    }

    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);
        if (UI.TableID != null)
        {
            UI.TableID.Value = vTableID;
        }
    }

    protected override void SetLuckHp(ushort vLuckHp)
    {
        base.SetLuckHp(vLuckHp);
        UI.LuckHp = vLuckHp;
    }

    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);
        UI.Cycle.Value = vCycle;
    }

    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);
        UI.TotalCycle.Value = vTotalCycle;
    }

    private void SetSlotAutoStop(TFruitSlotAutoStop vSlotAutoStop)
    {
        // Counters restart with each new set of limits, and quick stop follows the new limits'
        // QuickStop.
        mSlotAutoStop = vSlotAutoStop;
        BonusTime = 0;
        CycleTime = 0;
        CoinTime = 0;
        mAutoStop = vSlotAutoStop.QuickStop;
    }

    /// <summary>
    /// Kind 1 counts a bonus, kind 0 a spin, each only when its limit is enabled.
    /// </summary>
    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (mSlotAutoStop == null)
        {
            return;
        }
        if (vKind == 1)
        {
            if (mSlotAutoStop.Bonuslimit)
            {
                BonusTime++;
            }
            return;
        }
        if (mSlotAutoStop.Cyclelimit)
        {
            CycleTime++;
        }
    }

    public bool CheckStopAutoRun()
    {
        if (!IsAuto || mSlotAutoStop == null)
        {
            return false;
        }
        // The limit object's BonusTime, CoinTime and CycleTime are targets, while the unqualified
        // BonusTime and CycleTime are this slot's counters; the coin target is compared with the
        // shown coins, so a target of 500 stops auto play once 520 is displayed.
        if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime)
        {
            return true;
        }
        if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < UI.Coin.Value)
        {
            return true;
        }
        if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime)
        {
            return true;
        }
        // LottoryGet is set by Rcv_GetPrizeMoney when the diamond jackpot is paid.
        if (mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Kind 1 is the diamond jackpot; it is shown only while idle and not on room 1.
    /// </summary>
    public void SetPrize(byte iKind, ulong iValue)
    {
        // Outside IDLE the update is dropped rather than queued; DoInto calls this again with the
        // stored diamond amount.
        if (mStage != Const_Fruit.SlotStage.ESLOT_IDLE || ExchengRate <= 0 || RegID == 1)
        {
            return;
        }
        if (iKind == 1)
        {
            // Counts up from the shown value to the new one over one second; the ulong amount is
            // cast to int.
            mNum_DiamondPrize.NumJumper(mNum_DiamondPrize.Value, (int)iValue, 1f);
        }
    }

    /// <summary>
    /// 0 asks whether auto play is on, any other kind whether quick stop is on.
    /// </summary>
    public bool DebugAutoStage(byte iKind)
    {
        if (iKind == 0)
        {
            return IsAuto;
        }
        return mAutoStop;
    }
    #endregion

    #region check
    public override bool CheckCanAutoRun()
    {
        return IsAuto && !IsReadyQuit;
    }

    public override bool CheckCanBet()
    {
        // Bets change only between spins of the normal game; in bonus modes the stored bet is
        // kept.
        return mStage == Const_Fruit.SlotStage.ESLOT_IDLE && mGameKind == Const_Fruit.SlotGameKind.FGMKind_NormalGame;
    }

    public override bool CheckCanStartup()
    {
        // All four must hold: the stage is idle, no request is in flight, no delay is pending and
        // no quit is pending.
        return mStage == Const_Fruit.SlotStage.ESLOT_IDLE && mSendandRcv == 0 && mEndDelayTime < 0f && !IsReadyQuit;
    }

    public override bool CheckCanStopdown()
    {
        return true;
    }

    public override bool CheckCanBalance()
    {
        return mStage == Const_Fruit.SlotStage.ESLOT_GOAL;
    }

    public override bool CheckCanChangeCoin()
    {
        return true;
    }

    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        return mGameKind != Const_Fruit.SlotGameKind.FGMKind_NormalGame;
    }

    public override bool CheckIsBonusOver(object vValue = null)
    {
        return mGameKind == Const_Fruit.SlotGameKind.FGMKind_NormalGame;
    }

    protected override bool GetIsBonus()
    {
        return mGameKind != Const_Fruit.SlotGameKind.FGMKind_NormalGame;
    }
    #endregion

    #region do
    /// <summary>
    /// Entry reply: the bell and small-flower jackpots, the game mode, the bet, and the total and
    /// normal cycles.
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        mJPInfo.Bell_JP = vMsg.ReadDouble();
        mJPInfo.SmallFlower_JP = vMsg.ReadDouble();
        mGameKind = (Const_Fruit.SlotGameKind)vMsg.ReadByte();
        // A stored bet of 0 becomes 1, so the first spin has a stake.
        mBetMultiple = vMsg.ReadByte();
        if (mBetMultiple == 0)
        {
            mBetMultiple = 1;
        }
        // The current bet and the restore bet both start from the stored value.
        mBeforeBetMultiple = mBetMultiple;
        TotalCycle = vMsg.ReadInt();
        Cycle = vMsg.ReadInt();
        // The jackpots arrive as doubles and are shown truncated to int.
        UI.BellPrize.Value = (int)mJPInfo.Bell_JP;
        UI.CherryPrize.Value = (int)mJPInfo.SmallFlower_JP;
        UI.Bet.Value = mBetMultiple * mSingleMoney;
        // mPlayerHaveChip is not read from this reply, so the coins shown are the chips already
        // held.
        UI.Coin.Value = mPlayerHaveChip;
        LuckHp = GameInfo.RoleMgr.LuckHP;
        SetPrize(1, GameInfo.JPMgr.DiamondPrize);
    }

    /// <summary>
    /// Kind 1 sets the highest bet, kind 2 raises it by one (wrapping from 10 to 1), kind 3 only
    /// refreshes the shown bet and coins.
    /// </summary>
    public override void DoBet(object vValue = null)
    {
        byte vKind = (byte)vValue;
        if (!CheckCanBet())
        {
            return;
        }
        // Example: with SingleMoney 5 and 40 chips, the highest bet needs 50, so the rate screen
        // opens instead.
        if (vKind == 1 && mPlayerHaveChip < mSingleMoney * MAX_BET)
        {
            DoRate();
            return;
        }
        // At 10 the raise wraps to 1 without a chip check, because this condition needs the next
        // bet to be at most 10.
        if (vKind == 2 && mBetMultiple + 1 <= MAX_BET && mPlayerHaveChip < mSingleMoney * (mBetMultiple + 1))
        {
            DoRate();
            return;
        }
        if (vKind == 1)
        {
            mBetMultiple = MAX_BET;
            mBeforeBetMultiple = mBetMultiple;
        }
        else if (vKind == 2)
        {
            // For example 3 becomes 4 and 10 becomes 1.
            mBetMultiple = (byte)(mBetMultiple >= MAX_BET ? 1 : mBetMultiple + 1);
            mBeforeBetMultiple = mBetMultiple;
        }
        UI.Bet.Value = mBetMultiple * mSingleMoney;
        // Shows the chips as they would be after the stake: 100 chips with bet 3 and SingleMoney 5
        // shows 85 until Rcv_Startup sets the real value.
        UI.Coin.Value = mPlayerHaveChip - mBetMultiple * mSingleMoney;
    }

    public override void DoStartup()
    {
        if (!CheckCanStartup())
        {
            return;
        }
        // When any enabled limit is reached, the auto-stop screen opens instead of a spin.
        if (CheckStopAutoRun())
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(GAME_KIND));
            return;
        }
        if (mGameKind == Const_Fruit.SlotGameKind.FGMKind_NormalGame)
        {
            if (mBeforeBetMultiple == 0)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60060), null));
                return;
            }
            if (mPlayerHaveChip < mBeforeBetMultiple * mSingleMoney)
            {
                DoRate();
                return;
            }
            // Restores the last chosen bet; DoBet with kind 3 changes no bet and only refreshes
            // the bet and coin displays.
            mBetMultiple = mBeforeBetMultiple;
            DoBet((byte)3);
        }
        // In bonus modes the bet is neither checked nor redrawn, and the stored multiple is sent
        // as it is.
        DoReset();
        // Marks the start as sent; Send_Startup puts it back to 0 if the slot has no room or
        // table.
        mSendandRcv = 1;
        Send_Startup();
    }

    public override void DoStopdown(object vValue = null)
    {
    }

    /// <summary>
    /// Reels spin until the result is in; then they stop, at once with quick stop or after a
    /// short spin otherwise.
    /// </summary>
    private void DoRunning()
    {
        // Waits until Rcv_Stopdown has set 3, so the reels keep turning while the result is
        // outstanding.
        if (mStage != Const_Fruit.SlotStage.ESLOT_RUNNING || mSendandRcv != 3)
        {
            return;
        }
        // Without quick stop, the first frame only arms 0.8 s. With quick stop, mEndDelayTime
        // stays -1, so neither branch runs and the stage reaches GOAL in the same frame.
        if (!mAutoStop && mEndDelayTime < 0f)
        {
            mEndDelayTime = 0.8f;
            return;
        }
        if (mEndDelayTime > 0f)
        {
            mEndDelayTime -= Time.deltaTime;
            if (mEndDelayTime > 0f)
            {
                return;
            }
        }
        mEndDelayTime = -1f;
        mStage = Const_Fruit.SlotStage.ESLOT_GOAL;
    }

    public override void DoBalance()
    {
        if (!CheckCanBalance())
        {
            return;
        }
        DoOpenLottery();
        // Rate is the win; only a win counts up on the display and is recorded.
        if (mFruitResult.Rate > 0)
        {
            UI.Get.NumJumper(0, mFruitResult.Rate, 1f);
            DoRecord(mFruitResult.Rate);
        }
        mStage = Const_Fruit.SlotStage.ESLOT_END;
        // Pause before DoEnd finishes the spin: 1.5 s after a win, 0.3 s otherwise.
        mEndDelayTime = mFruitResult.Rate > 0 ? 1.5f : 0.3f;
    }

    public override void DoOpenLottery(object vValue = null)
    {
        for (int i = 0; i < WHEEL_COUNT; i++)
        {
            byte vPic = mFruitResult.Lottery[i];
            // Symbol 0 shows blank; the others map to two-digit sprite names, so 7 becomes
            // Fruit_07.
            mWheel[i].spriteName = vPic == 0 ? string.Empty : "Fruit_" + vPic.ToString("00");
        }
    }

    public override void DoRecord(object vValue = null)
    {
        int vCoin = (int)vValue;
        // Server time as MM/dd HH:mm, and the table as room-table, so room 3 table 12 gives
        // 03-012.
        string vTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " "
            + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        string vTable = RegID.ToString("00") + "-" + TableID.ToString("000");
        // Rush mode shows the rushes left, for example Rush(4); other modes show their enum name.
        string vPrize = mGameKind == Const_Fruit.SlotGameKind.FGMKind_Rush ? "Rush(" + mRushNum.ToString() + ")" : mGameKind.ToString();
        // Once 1000 records are held, the oldest is dropped before the new one is added.
        if (mPrizeList.Count >= 1000)
        {
            mPrizeList.RemoveAt(0);
        }
        mPrizeList.Add(new rSlotPrizeRecord(vTime, vTable, vPrize, vCoin.ToString()));
    }

    public override void DoReset()
    {
        UI.Get.Value = 0;
        for (int i = 0; i < WHEEL_COUNT; i++)
        {
            mWheel[i].spriteName = string.Empty;
        }
    }

    private void DoEnd()
    {
        if (mStage != Const_Fruit.SlotStage.ESLOT_END)
        {
            return;
        }
        // Counts down once per frame; the spin ends on the first frame that finds the pause used
        // up.
        if (mEndDelayTime > 0f)
        {
            mEndDelayTime -= Time.deltaTime;
            return;
        }
        mEndDelayTime = -1f;
        // The coin display counts up to the chips of the stop reply, replacing the preview shown
        // by DoBet.
        UI.Coin.NumJumper(UI.Coin.Value, mPlayerHaveChip, 1f);
        // Clearing this together with IDLE lets CheckCanStartup pass again.
        mSendandRcv = 0;
        mStage = Const_Fruit.SlotStage.ESLOT_IDLE;
        if (IsAuto)
        {
            // One second before the next automatic start.
            mAutoStartDelay = 1f;
        }
    }

    public override void DoAutoRun()
    {
        // Counts down only while a start would be allowed, so the delay does not run out during a
        // spin.
        if (!CheckCanStartup() || !CheckCanAutoRun())
        {
            return;
        }
        if (mAutoStartDelay >= 0f)
        {
            mAutoStartDelay -= Time.deltaTime;
            return;
        }
        mAutoStartDelay = -1f;
        DoStartup();
    }

    public void Open_Info()
    {
        Send_Info();
    }
    #endregion

    #region send
    protected override void Send_Info()
    {
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(GAME_KIND, Button_SlotDataInfo_Close, ""));
    }

    protected override void Send_Quit()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eGameMessage.GameInfo, 4, vMsg);
    }

    protected override void Send_Keep()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eGameMessage.GameInfo, 9, vMsg);
    }

    protected override void Send_Startup()
    {
        // Without a room and a table no start is sent, and the request state returns to 0 so a
        // start can be tried again.
        if (RegID == 0 || TableID == 0)
        {
            Debug.Log("Not Enter Slot");
            mSendandRcv = 0;
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // The only payload is the bet multiple.
        vMsg.WriteByte(mBetMultiple);
        GameInfo.NetMgr.SendMessage((byte)eGameMessage.GameInfo, 5, vMsg);
        mSendandRcv = 1;
    }

    /// <summary>
    /// The stop request starts the reels at once, before the result arrives.
    /// </summary>
    protected override void Send_Stopdown(object vValue = null)
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // RUNNING is set before the send, so the reels turn while the reply is awaited.
        mStage = Const_Fruit.SlotStage.ESLOT_RUNNING;
        GameInfo.NetMgr.SendMessage((byte)eGameMessage.GameInfo, 6, vMsg);
        mSendandRcv = 2;
    }

    public override void Send_SupplyStopdown()
    {
        Send_Stopdown(null);
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage((byte)eGameMessage.GameInfo, 7, vMsg);
    }
    #endregion

    #region receive
    /// <summary>
    /// Start reply: the chips after the stake.
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        mPlayerHaveChip = vMsg.ReadInt();
        UI.Coin.Value = mPlayerHaveChip;
        if (mGameKind == Const_Fruit.SlotGameKind.FGMKind_NormalGame)
        {
            // The normal cycle count grows only in the normal game; the total grows on every start
            // reply.
            Cycle++;
        }
        TotalCycle++;
        // The stop is requested at once, so a spin never waits for the player to stop it.
        Send_Stopdown();
    }

    /// <summary>
    /// Stop reply: chips, game mode, win and the nine symbols; in rush mode the rushes left
    /// follow.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        mPlayerHaveChip = vMsg.ReadInt();
        Const_Fruit.SlotGameKind vOldKind = mGameKind;
        // The old mode is kept to detect the entry into a bonus mode.
        mGameKind = (Const_Fruit.SlotGameKind)vMsg.ReadByte();
        mFruitResult.Rate = vMsg.ReadInt();
        for (int i = 0; i < WHEEL_COUNT; i++)
        {
            mFruitResult.Lottery[i] = vMsg.ReadByte();
        }
        if (mGameKind == Const_Fruit.SlotGameKind.FGMKind_Rush)
        {
            // The rush count is present in the message only in rush mode.
            mRushNum = vMsg.ReadByte();
        }
        // A bonus is counted once, on entering a non-normal mode: normal to rush counts, but rush
        // to rush does not.
        if (vOldKind != mGameKind && mGameKind != Const_Fruit.SlotGameKind.FGMKind_NormalGame)
        {
            DoAutoStopInfo(1);
        }
        DoAutoStopInfo();
        // Lets DoRunning stop the reels.
        mSendandRcv = 3;
        if (!IsPlayedGame)
        {
            IsPlayedGame = true;
        }
    }

    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        byte vReturnCode = vMsg.ReadByte();
        if (vReturnCode == 0)
        {
            mPlayerHaveChip = vMsg.ReadInt();
            UI.Coin.Value = mPlayerHaveChip;
            IsOpenAuto = true;
            if (IsAuto)
            {
                // In auto play a successful exchange starts the next spin at once, still subject
                // to CheckCanStartup.
                DoStartup();
            }
            return;
        }
        if (vReturnCode == 1)
        {
            string vMessage = ShopIntroduction + Const_Common.GetDataString(60061);
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", vMessage, Const_Common.GetDataString(65111), Button_OpenShop));
        }
        else if (vReturnCode == 99)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292), null));
        }
        // Every non-zero code, including unlisted ones, ends auto play.
        IsAuto = false;
    }

    /// <summary>
    /// Jackpot amounts: when the first byte is 1 a jackpot was won (kind 1 bell, 2 small flower)
    /// with its amount; the bell and small-flower jackpots follow.
    /// </summary>
    public void Rcv_UpdateJP(ByteArrayBuffer vMsg)
    {
        byte vIsUpdate = vMsg.ReadByte();
        // Kind and amount are present only when the first byte is 1; the two jackpots follow
        // either way.
        if (vIsUpdate == 1)
        {
            mPrizeKind = vMsg.ReadByte();
            mJPInfo.GetJPMoney = vMsg.ReadInt();
        }
        mJPInfo.Bell_JP = vMsg.ReadDouble();
        mJPInfo.SmallFlower_JP = vMsg.ReadDouble();
        UI.BellPrize.Value = (int)mJPInfo.Bell_JP;
        UI.CherryPrize.Value = (int)mJPInfo.SmallFlower_JP;
    }

    /// <summary>
    /// Jackpot paid: kind 1 (the diamond jackpot) ends auto play when the jackpot limit is on.
    /// </summary>
    public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
    {
        mPrizeKind = vMsg.ReadByte();
        if (mPrizeKind == 1 && mSlotAutoStop != null)
        {
            // CheckStopAutoRun then stops auto play at the next start if the jackpot limit is on.
            mSlotAutoStop.LottoryGet = true;
        }
        mPrizeMoney = vMsg.ReadULong();
    }

    public override void Rcv_UseItem()
    {
        UI.ItemBar.DoUseItem(true);
    }
    #endregion

    #region button
    private void Button_Start(object vObject)
    {
        // Ignored during auto play, which starts spins on its own.
        if (IsAuto)
        {
            return;
        }
        DoStartup();
    }

    private void Button_Bet(object vObject)
    {
        DoBet(vObject);
    }
    #endregion
}
