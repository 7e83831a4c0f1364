/*
 * Runs each spin as two requests on group 21: DoStartup checks the chips and sends the bet as
 * message 5, Rcv_Startup takes the chips and sends the stop as 6, and Rcv_Stopdown stores the
 * result and sets GOAL. DoBalance shows the fish and the win, then hands over to a timed wait;
 * HandleDelayByTime moves to END when the wait expires, and DoEnd adopts the next mode and returns
 * to IDLE. mStage alone gates each step, and the DelayByTime stage keeps in mTempStage the stage
 * to resume. A separate jackpot message can add to the chips and the win, and the auto-stop limits
 * are counted per stop reply and checked before every start.
 */
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// Controller of the ocean (fish) slot, added by TUI_OceanSlot to the slot model. A spin runs
/// IDLE -> START -> WaitStart (21,5) -> RUNNING (21,6) -> GOAL, shows the twenty fish of the four
/// lines and the win, and comes back to IDLE through END. The server decides the fish and the
/// win; the messages are laid out as Rcv_021_006 reads them when the screen is gone: next mode
/// (byte), chips (int), bonus count (byte), win (int), then 4 lines of 5 fish (byte each).
/// </summary>
public class OOceanSlot : OBaseSlot
{
    #region member
    /// <summary>
    /// Fish on the board: 4 lines of 5.
    /// </summary>
    private const int FISH_COUNT = 20;
    /// <summary>
    /// Highest bet multiple; the stake is bet x MaxLine x SingleMoney.
    /// </summary>
    private const byte MAX_BET = 10;
    /// <summary>
    /// Game number passed to the auto-stop and data-info screens.
    /// </summary>
    private const int GAME_KIND = 113;

    private bool mIsInitFinish = false;
    private bool mIsOffLine = false;
    /// <summary>
    /// Stays None until DoInto sets IDLE; starting, betting and auto play all require IDLE.
    /// </summary>
    private Const_Ocean.SlotStage mStage = Const_Ocean.SlotStage.Ocean_None;
    /// <summary>
    /// Stage to enter when the timed wait ends; None otherwise.
    /// </summary>
    private Const_Ocean.SlotStage mTempStage = Const_Ocean.SlotStage.Ocean_None;
    /// <summary>
    /// Seconds left in the timed wait, or -1 when none is running.
    /// </summary>
    private float mDelayTime = -1f;
    private float mAutoStartDelay = -1f;

    private int mPlayerHaveChip;
    private int mCoinRate;
    private byte mBetMultiple;
    /// <summary>
    /// Last nonzero bet, used when mBetMultiple is 0; it starts at 1.
    /// </summary>
    private byte mBeforeBet = 1;
    /// <summary>
    /// Mode in effect; 1 counts as the normal game in GetIsBonus.
    /// </summary>
    private byte mGameMode = 1;
    /// <summary>
    /// Mode from the last stop reply, adopted by DoEnd when the spin finishes.
    /// </summary>
    private byte mNextMode = 1;
    /// <summary>
    /// Bonus count from the entry or stop reply; any nonzero value counts as bonus.
    /// </summary>
    private byte mBonusCnt;
    private int mWinMoney;
    /// <summary>
    /// Jackpot win of the current spin; DoReset clears it at the next start.
    /// </summary>
    private int mJPWinMoney;
    private byte[] mFishKind = new byte[FISH_COUNT];
    /// <summary>
    /// Text built from the entry reply and returned by GetDoInto.
    /// </summary>
    private string mDoIntoMsg = string.Empty;

    /// <summary>
    /// Prize history, capped at 1000 entries by DoRecord.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    /* UI of the slot model */
    private UISprite[] mFish;
    private OUINum mJPNum;
    private GameObject mChanceObj;
    private GameObject mRushObj;
    private GameObject mRushFailObj;
    private GameObject mParadiceObj;
    private GameObject mJPEffectObj;
    public GameObject mEffectMermaidObj;
    #endregion

    #region property
    public TUI_OceanSlot UI { get { return (TUI_OceanSlot)mUI; } }
    public bool IsInitFinish { get { return mIsInitFinish; } }
    public bool IsOffLine { get { return mIsOffLine; } set { mIsOffLine = value; } }
    public Const_Ocean.SlotStage Stage { get { return mStage; } set { mStage = value; } }
    public Const_Ocean.SlotStage TempStage { get { return mTempStage; } set { mTempStage = value; } }
    public int PlayerHaveChip { get { return mPlayerHaveChip; } set { mPlayerHaveChip = value; } }
    public int CoinRate { get { return mCoinRate; } set { mCoinRate = value; } }
    public byte BetMultiple { get { return mBetMultiple; } }

    public TOceanSlotAutoStop SlotAutoStopInfo
    {
        get { return (TOceanSlotAutoStop)mSlotAutoStop; }
        set { SetSlotAutoStop(value); }
    }
    #endregion

    #region MonoBehaviour
    protected override void Awake()
    {
        base.Awake();
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
        transform.localScale = Vector3.one;
        // The screen is looked up before Init searches its children.
        mUI = GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        Init();
    }

    protected override void Update()
    {
        if (!mIsInitFinish)
        {
            return;
        }
        base.Update();
        // HandleDelayByTime runs first, so a wait that ends in END is finished by DoEnd in the
        // same frame.
        HandleDelayByTime();
        DoEnd();
    }
    #endregion

    #region init
    protected override void Init()
    {
        mFish = new UISprite[FISH_COUNT];
        for (int i = 0; i < FISH_COUNT; i++)
        {
            // Fish0 to Fish19 under the slot path, blanked until a result is drawn.
            mFish[i] = mUI.FindChild(Const_Ocean.Path_PlOC_Slot + "Fish" + i.ToString()).GetComponent<UISprite>();
            mFish[i].spriteName = string.Empty;
        }
        mJPNum = mUI.FindChild(Const_Ocean.Path_PlOC_Info + "JP/Num").AddComponent<OUINum>();
        mJPNum.Init("", eNumKind.LITE, 2, 0);
        mChanceObj = mUI.FindChild(Const_Ocean.Path_PlOC_Slot + "Chance");
        mRushObj = mUI.FindChild(Const_Ocean.Path_PlOC_Slot + "Rush");
        mRushFailObj = mUI.FindChild(Const_Ocean.Path_PlOC_Slot + "RushFail");
        mParadiceObj = mUI.FindChild(Const_Ocean.Path_PlOC_Slot + "Paradice");
        mJPEffectObj = mUI.FindChild(Const_Ocean.Path_PlOC_Slot + "JP");
        mEffectMermaidObj = mUI.FindChild(Const_Ocean.Path_PlOC_Slot + "Mermaid");
        // All effect objects start hidden, and DoReset hides them again at every start.
        HideEffects();

        mUI.OnUIClick(Const_Ocean.Path_PlOC_Slot + "Button_Start", Button_Start);
        // Here kind 1 raises the bet and kind 2 sets the highest, the reverse of the fruit slot's
        // kinds.
        mUI.OnUIClick(Const_Ocean.Path_PlOC_Slot + "Button_Bet", Button_Bet, (byte)1);
        mUI.OnUIClick(Const_Ocean.Path_PlOC_Slot + "Button_MaxBet", Button_Bet, (byte)2);

        SlotAutoStopInfo = new TOceanSlotAutoStop();
        mIsInitFinish = true;
    }

    private void HideEffects()
    {
        mChanceObj.SetActive(false);
        mRushObj.SetActive(false);
        mRushFailObj.SetActive(false);
        mParadiceObj.SetActive(false);
        mJPEffectObj.SetActive(false);
        mEffectMermaidObj.SetActive(false);
    }
    #endregion

    #region set
    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        // The first automatic start waits half a second, and only if auto play is switched on
        // while idle.
        if (vIsAuto && mStage == Const_Ocean.SlotStage.Ocean_IDLE)
        {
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

    private void SetSlotAutoStop(TOceanSlotAutoStop vSlotAutoStop)
    {
        // New limits restart the counters.
        mSlotAutoStop = vSlotAutoStop;
        BonusTime = 0;
        CycleTime = 0;
        CoinTime = 0;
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

    /// <summary>
    /// Auto play stops on any enabled limit: bonuses reached, coins above the set amount, spins
    /// reached, or a jackpot won.
    /// </summary>
    public bool CheckStopAutoRun()
    {
        if (!IsAuto || mSlotAutoStop == null)
        {
            return false;
        }
        if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime)
        {
            return true;
        }
        // The coin limit is compared with the chips held, not the display, so a target of 500
        // stops auto play once the chips reach 501.
        if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < mPlayerHaveChip)
        {
            return true;
        }
        if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime)
        {
            return true;
        }
        if (mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region check
    public override bool CheckCanAutoRun()
    {
        // Auto play also needs IDLE here, so DoAutoRun's countdown runs only between spins.
        return IsAuto && mStage == Const_Ocean.SlotStage.Ocean_IDLE && !IsReadyQuit;
    }

    public override bool CheckCanBet()
    {
        return mStage == Const_Ocean.SlotStage.Ocean_IDLE;
    }

    public override bool CheckCanStartup()
    {
        if (mStage != Const_Ocean.SlotStage.Ocean_IDLE)
        {
            return false;
        }
        // Too few chips opens the rate screen as a side effect and refuses the start.
        if (!CheckHaveChip())
        {
            DoRate();
            return false;
        }
        return true;
    }

    public override bool CheckCanStopdown()
    {
        return mStage == Const_Ocean.SlotStage.Ocean_RUNNING;
    }

    public override bool CheckCanBalance()
    {
        return mStage == Const_Ocean.SlotStage.Ocean_GOAL;
    }

    public override bool CheckCanChangeCoin()
    {
        // None allows an exchange before the entry reply.
        return mStage == Const_Ocean.SlotStage.Ocean_IDLE || mStage == Const_Ocean.SlotStage.Ocean_None;
    }

    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        return mBonusCnt > 0;
    }

    public override bool CheckIsBonusOver(object vValue = null)
    {
        return mBonusCnt == 0;
    }

    protected override bool GetIsBonus()
    {
        return mGameMode != 1;
    }

    /// <summary>
    /// The stake covers all lines: bet x MaxLine x SingleMoney.
    /// </summary>
    private bool CheckHaveChip()
    {
        // A cleared bet falls back to the last one: bet 0 with a last bet of 3 checks 3 x MaxLine
        // x SingleMoney.
        int vBet = mBetMultiple != 0 ? mBetMultiple : mBeforeBet;
        return mPlayerHaveChip >= vBet * Const_Ocean.MaxLine * Const_Ocean.SingleMoney;
    }

    /// <summary>
    /// Leaving is refused while a spin runs or auto play is on.
    /// </summary>
    public bool CheckCanQuit()
    {
        if (mStage != Const_Ocean.SlotStage.Ocean_IDLE && mStage != Const_Ocean.SlotStage.Ocean_None)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Ocean.Str007, "[FFFF00]", 1f);
            return false;
        }
        if (IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Ocean.Str006, "[FFFF00]", 1f);
            return false;
        }
        return true;
    }
    #endregion

    #region do
    /// <summary>
    /// Entry reply: bonus count, game mode, bet and cycle.
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        mBonusCnt = vMsg.ReadByte();
        mGameMode = vMsg.ReadByte();
        mBetMultiple = vMsg.ReadByte();
        Cycle = vMsg.ReadInt();
        mDoIntoMsg = string.Format(Const_Ocean.DoInToMsg, mBonusCnt, mGameMode, mBetMultiple, Cycle);
        // A stored bet of 0 leaves a last bet of 1; otherwise the last bet is the stored one.
        if (mBetMultiple == 0)
        {
            mBeforeBet = 1;
        }
        else
        {
            mBeforeBet = mBetMultiple;
        }
        // The next mode starts equal to the current one, so DoEnd keeps the mode until a stop
        // reply says otherwise.
        mNextMode = mGameMode;
        SetPrize(6, GameInfo.JPMgr.OceanPrize);
        SetBetNum();
        // IDLE is set last; only from now on can a spin or a bet start.
        mStage = Const_Ocean.SlotStage.Ocean_IDLE;
    }

    public string GetDoInto()
    {
        return mDoIntoMsg;
    }

    /// <summary>
    /// Kind 1 raises the bet by one (wrapping from 10 to 1), kind 2 sets the highest bet, kind 3
    /// keeps the current or last bet, kind 4 clears it.
    /// </summary>
    public override void DoBet(object vValue = null)
    {
        byte vKind = (byte)vValue;
        byte vBet = 0;
        switch (vKind)
        {
            case 1:
                // For example 4 becomes 5 and 10 becomes 1.
                vBet = (byte)(mBetMultiple + 1);
                if (vBet > MAX_BET)
                {
                    vBet = 1;
                }
                break;
            case 2:
                vBet = MAX_BET;
                break;
            case 3:
                // Same fallback as CheckHaveChip, so a cleared bet comes back as the last one.
                vBet = mBetMultiple != 0 ? mBetMultiple : mBeforeBet;
                break;
            case 4:
                vBet = 0;
                break;
        }
        // Clearing is always allowed; any other bet that costs more than the chips is refused, the
        // bet stays unchanged and the rate screen opens.
        if (vBet * Const_Ocean.MaxLine * Const_Ocean.SingleMoney > mPlayerHaveChip && vKind != 4)
        {
            DoRate();
            return;
        }
        mBetMultiple = vBet;
        if (mBetMultiple != 0)
        {
            mBeforeBet = mBetMultiple;
        }
        SetBetNum();
    }

    private void SetBetNum()
    {
        UI.Bet.Value = mBetMultiple * Const_Ocean.MaxLine * Const_Ocean.SingleMoney;
    }

    public override void DoStartup()
    {
        if (!CheckCanStartup())
        {
            return;
        }
        if (CheckStopAutoRun())
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(GAME_KIND));
            return;
        }
        // DoBet with kind 3 cannot be refused here, because CheckCanStartup checked the same
        // stake; it restores a cleared bet from the last one.
        DoBet((byte)3);
        DoReset();
        // Send_Startup sends only from START.
        mStage = Const_Ocean.SlotStage.Ocean_START;
        Send_Startup();
    }

    public override void DoStopdown(object vValue = null)
    {
        if (!CheckCanStopdown())
        {
            return;
        }
        Send_Stopdown();
    }

    public override void DoReset()
    {
        mWinMoney = 0;
        mJPWinMoney = 0;
        UI.Get.Value = 0;
        for (int i = 0; i < FISH_COUNT; i++)
        {
            mFishKind[i] = 0;
            mFish[i].spriteName = string.Empty;
        }
        HideEffects();
    }

    /// <summary>
    /// Shows the fish of the stop reply and the win, then waits before the spin ends.
    /// </summary>
    public override void DoBalance()
    {
        if (!CheckCanBalance())
        {
            return;
        }
        DoOpenLottery();
        if (mWinMoney > 0)
        {
            UI.Get.NumJumper(0, mWinMoney, 1f);
            DoRecord(mWinMoney);
        }
        // Holds the board for 1.5 s after a win and 0.5 s otherwise; then HandleDelayByTime moves
        // on to END.
        SetDelayByTime(Const_Ocean.SlotStage.Ocean_END, mWinMoney > 0 ? 1.5f : 0.5f);
    }

    public override void DoOpenLottery(object vValue = null)
    {
        for (int i = 0; i < FISH_COUNT; i++)
        {
            byte vKind = mFishKind[i];
            // Kind 0 shows blank; the others use BoxSpriteName with two digits, so kind 7 ends in
            // 07.
            mFish[i].spriteName = vKind == 0 ? string.Empty : Const_Ocean.BoxSpriteName + vKind.ToString("00");
        }
    }

    public override void DoRecord(object vValue = null)
    {
        int vCoin = (int)vValue;
        string vTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " "
            + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        string vTable = RegID.ToString("00") + "-" + TableID.ToString("000");
        // The jackpot label comes first, then the bonus label with its count, and Fish otherwise.
        string vPrize = mJPWinMoney > 0 ? Const_Ocean.Str001 : (mBonusCnt > 0 ? Const_Ocean.Str002 + mBonusCnt.ToString() : "Fish");
        if (mPrizeList.Count >= 1000)
        {
            mPrizeList.RemoveAt(0);
        }
        mPrizeList.Add(new rSlotPrizeRecord(vTime, vTable, vPrize, vCoin.ToString()));
    }

    private void DoEnd()
    {
        if (mStage != Const_Ocean.SlotStage.Ocean_END)
        {
            return;
        }
        UI.Coin.NumJumper(UI.Coin.Value, mPlayerHaveChip, 1f);
        // The mode of the stop reply takes effect only now, so GetIsBonus reports the old mode
        // through the balance.
        mGameMode = mNextMode;
        mStage = Const_Ocean.SlotStage.Ocean_IDLE;
        if (IsAuto)
        {
            // 1.2 seconds before the next automatic start.
            mAutoStartDelay = 1.2f;
        }
    }

    public override void DoAutoRun()
    {
        if (!CheckCanAutoRun())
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

    private void SetDelayByTime(Const_Ocean.SlotStage vNextStage, float vDelayTime)
    {
        mTempStage = vNextStage;
        mDelayTime = vDelayTime;
        mStage = Const_Ocean.SlotStage.Ocean_DelayByTime;
    }

    private void HandleDelayByTime()
    {
        if (mStage != Const_Ocean.SlotStage.Ocean_DelayByTime)
        {
            return;
        }
        // Counts down per frame; the stage changes on the first frame that reaches zero or below,
        // about 30 frames for 0.5 s at 60 frames per second.
        mDelayTime -= Time.deltaTime;
        if (mDelayTime > 0f)
        {
            return;
        }
        mDelayTime = -1f;
        mStage = mTempStage;
        mTempStage = Const_Ocean.SlotStage.Ocean_None;
    }

    public void Open_Info()
    {
        Send_Info();
    }

    /// <summary>
    /// Kind 6 is the ocean jackpot: the amount in coins (divided by the exchange rate) counts up
    /// on the jackpot number.
    /// </summary>
    public void SetPrize(int vKind, ulong vValue)
    {
        if (vKind != 6 || mJPNum == null)
        {
            return;
        }
        // An exchange rate of 0 counts as 1; 5000 at rate 10 shows 500, with the ulong quotient
        // cast to int.
        int vRate = ExchengRate == 0 ? 1 : ExchengRate;
        mJPNum.NumJumper(mJPNum.Value, (int)(vValue / (ulong)vRate), 1f);
    }
    #endregion

    #region send
    protected override void Send_Quit()
    {
        if (!CheckCanQuit())
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // Offline, the quit reply is handled locally with an empty message instead of being sent.
        if (mIsOffLine)
        {
            Rcv_Quit(vMsg);
            return;
        }
        GameInfo.NetMgr.SendMessage(21, 4, vMsg);
    }

    protected override void Send_Keep()
    {
        if (!CheckCanQuit())
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(21, 9, vMsg);
        // Keep is neither IDLE nor None, so starting, betting and quitting are all refused while
        // in it.
        mStage = Const_Ocean.SlotStage.Ocean_Keep;
    }

    protected override void Send_Info()
    {
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(GAME_KIND, new OnUIClickEvent(Button_SlotDataInfo_Close), ""));
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage(21, 7, vMsg);
    }

    protected override void Send_Startup()
    {
        if (mStage != Const_Ocean.SlotStage.Ocean_START)
        {
            return;
        }
        if (RegID == 0 || TableID == 0)
        {
            Debug.Log(Const_Ocean.Str003);
            // Without a room and a table the stage returns to IDLE, so the spin can be tried
            // again.
            mStage = Const_Ocean.SlotStage.Ocean_IDLE;
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(mBetMultiple);
        GameInfo.NetMgr.SendMessage(21, 5, vMsg);
        mStage = Const_Ocean.SlotStage.Ocean_WaitStart;
    }

    protected override void Send_Stopdown(object vValue = null)
    {
        // Without a room and a table the stop is not sent, and the stage stays as it is.
        if (RegID == 0 || TableID == 0)
        {
            Debug.Log(Const_Ocean.Str003);
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(mBetMultiple);
        GameInfo.NetMgr.SendMessage(21, 6, vMsg);
        mStage = Const_Ocean.SlotStage.Ocean_RUNNING;
    }

    /// <summary>
    /// Sends the stop while the start reply is still awaited.
    /// </summary>
    public override void Send_SupplyStopdown()
    {
        // Only while waiting for the start reply; once RUNNING, the stop has already been sent.
        if (mStage != Const_Ocean.SlotStage.Ocean_WaitStart)
        {
            return;
        }
        Send_Stopdown();
    }
    #endregion

    #region receive
    /// <summary>
    /// Start reply: the chips left after the stake. The stop is asked for straight away.
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        // If the Start button already sent the stop, the stage is RUNNING and this reply is
        // dropped; the stop reply brings the chips anyway.
        if (mStage != Const_Ocean.SlotStage.Ocean_WaitStart)
        {
            return;
        }
        mPlayerHaveChip = vMsg.ReadInt();
        UI.Coin.Value = mPlayerHaveChip;
        if (!IsPlayedGame)
        {
            IsPlayedGame = true;
        }
        Send_Stopdown();
    }

    /// <summary>
    /// Stop reply: next mode, chips, bonus count, win and the twenty fish.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        if (mStage != Const_Ocean.SlotStage.Ocean_RUNNING)
        {
            return;
        }
        // Read in the reply's order: next mode, chips, bonus count, win, then the twenty fish.
        mNextMode = vMsg.ReadByte();
        mPlayerHaveChip = vMsg.ReadInt();
        mBonusCnt = vMsg.ReadByte();
        mWinMoney = vMsg.ReadInt();
        for (int i = 0; i < FISH_COUNT; i++)
        {
            mFishKind[i] = vMsg.ReadByte();
        }
        // Both cycle counts grow with every stop reply, whatever the mode.
        Cycle += 1;
        TotalCycle += 1;
        DoAutoStopInfo(0);
        // Every spin with a nonzero bonus count counts one bonus, not only the spin that enters
        // the bonus.
        if (mBonusCnt > 0)
        {
            DoAutoStopInfo(1);
        }
        mStage = Const_Ocean.SlotStage.Ocean_GOAL;
    }

    /// <summary>
    /// Exchange reply: 0 and the chips, 1 not enough game money (offer the shop), 99 a test table
    /// without game money.
    /// </summary>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        byte vResult = vMsg.ReadByte();
        if (vResult == 0)
        {
            mPlayerHaveChip = vMsg.ReadInt();
            UI.Coin.Value = mPlayerHaveChip;
            IsOpenAuto = true;
            // Auto play resumes only if it was asked for before the exchange.
            if (IsPreAuto)
            {
                IsAuto = true;
            }
            return;
        }
        if (vResult == 1)
        {
            string vText = ShopIntroduction + Const_Common.GetDataString(60061);
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", vText, Const_Common.GetDataString(65111), Button_OpenShop, true));
        }
        else if (vResult == 99)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292)));
        }
        // Every non-zero code, including unlisted ones, ends auto play.
        IsAuto = false;
    }

    public override void Rcv_UseItem()
    {
    }

    /// <summary>
    /// Jackpot won: the amount is added to the chips and the win.
    /// </summary>
    public void Rcv_OCJPPrize(ByteArrayBuffer vMsg)
    {
        mJPWinMoney = vMsg.ReadInt();
        // A zero or negative amount is ignored.
        if (mJPWinMoney <= 0)
        {
            return;
        }
        // Added to the chips locally; DoEnd later counts the coin display up to mPlayerHaveChip.
        mPlayerHaveChip += mJPWinMoney;
        mJPEffectObj.SetActive(true);
        // Get counts up from its current value, so the jackpot adds to any win already shown.
        UI.Get.NumJumper(UI.Get.Value, UI.Get.Value + mJPWinMoney, 1f);
        if (mSlotAutoStop != null)
        {
            mSlotAutoStop.LottoryGet = true;
        }
        DoRecord(mJPWinMoney);
    }
    #endregion

    #region button
    private void Button_Start(object vObject)
    {
        if (IsAuto)
        {
            return;
        }
        // The same button starts a spin from IDLE, or sends the stop early while the start reply
        // is awaited.
        if (mStage == Const_Ocean.SlotStage.Ocean_IDLE)
        {
            DoStartup();
        }
        else if (mStage == Const_Ocean.SlotStage.Ocean_WaitStart)
        {
            Send_SupplyStopdown();
        }
    }

    private void Button_Bet(object vObject)
    {
        if (!CheckCanBet())
        {
            return;
        }
        DoBet(vObject);
    }
    #endregion

    #region debug
    public void DebugHideBox()
    {
        mChanceObj.SetActive(false);
    }

    public void DebugShowChance()
    {
        mChanceObj.SetActive(true);
        // Each debug effect returns to IDLE through the same timed wait.
        SetDelayByTime(Const_Ocean.SlotStage.Ocean_IDLE, 1.5f);
    }

    public void DebugShowRush(bool vIsSuccess)
    {
        mRushObj.SetActive(vIsSuccess);
        mRushFailObj.SetActive(!vIsSuccess);
        SetDelayByTime(Const_Ocean.SlotStage.Ocean_IDLE, 1.5f);
    }

    public void DebugSeaParadice()
    {
        mParadiceObj.SetActive(true);
        SetDelayByTime(Const_Ocean.SlotStage.Ocean_IDLE, 1.5f);
    }

    public void DebugEndJp()
    {
        mJPEffectObj.SetActive(false);
        SetDelayByTime(Const_Ocean.SlotStage.Ocean_IDLE, 0.5f);
    }
    #endregion
}
