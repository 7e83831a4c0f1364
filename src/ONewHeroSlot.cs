/*
 * Runs one client-side slot machine whose results come from the server, moving a round through the
 * stages None, Bet, StartUp and StopBar1 to StopBar3. DoButton routes each press by mStage: the
 * bet picks the mode and story video, startup asks the server to spin, and each stop halts one
 * reel. After the third stop, StartShine reads the grid and sends it. Rcv_Stopdown then starts the
 * Balancing coroutine, which applies coins and the server's next mode and raises mBalanceEnd. The
 * mode fields, the video data and the reel objects are shared by all these steps, and jackpot wins
 * are appended to a per-player record file.
 */
using LanmeLor.Memory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Owns the three reels, the machine lights and the story movie, and keeps them in step with the
/// server's round results.
/// </summary>
public class ONewHeroSlot : OBaseSlot
{
    /// <summary>
    /// The three reels are created in Init with BarID 1, 2 and 3. GetBar and DoStopdown select them
    /// by that ID.
    /// </summary>
    private ONewHeroBar mBar1 = null;
    private ONewHeroBar mBar2 = null;
    private ONewHeroBar mBar3 = null;
    private ONewMachine mMachine = null;
    private ONewHeroMovie mMovie = null;
    /// <summary>
    /// Status values mirrored to the movie's BonusStatus widgets by the Stage1 and Stage2 setters.
    /// Stage2 holds the server value plus one, capped at Const_NewHeroSlot.ENDING_STAGE.
    /// </summary>
    private byte mStage1 = 0;
    private byte mStage2 = 0;
    /// <summary>
    /// Counts the reels stopped this round and is cleared by DoReset.
    /// </summary>
    private byte mStopCount = 0;
    private byte mStoryID = 0;
    private byte mStopPrize = 0;
    /// <summary>
    /// The rounds left in the current story's cycle. DoBet reloads it when the story changes and
    /// decrements it otherwise. While it is above 1, a pending scene change is held back.
    /// </summary>
    private byte mMovieCycle = 0;
    /// <summary>
    /// The story whose cycle length mMovieCycle is counting. A different story id on the next bet
    /// triggers a reload.
    /// </summary>
    private byte mCycleStoryID = 0;
    private bool mInitFinish = false;
    private bool mBalanceEnd = false;
    /// <summary>
    /// Stays true until the first DoReset. Until then SetMode does not flag scene changes, so
    /// restoring the mode in DoInto starts no change video.
    /// </summary>
    private bool mFirstCycle = true;
    /// <summary>
    /// Set by SetMode when the mode moves into MODEA, MODEB or HEAVEN. DoReset clears it only after
    /// a story numbered 3 to 5 has played.
    /// </summary>
    private bool mChangeSence = false;
    /// <summary>
    /// Set when DoBet keeps the current story because its cycle is not used up, so the pending
    /// change is retried on later bets.
    /// </summary>
    private bool mDelayChangeScene = false;
    private ulong mPrizeMoney = 0;
    private ushort mNowVideoID = 0;
    private ushort mNextVideoID = 0;
    private int mRateIndex = 0;
    /// <summary>
    /// Snapshot of Cycle taken when ANY7 leads into BIGBONUS or HERO leads into SUPERBONUS.
    /// Save_Record clears it.
    /// </summary>
    private int mTmpCycle = 0;
    private eHeroSlotStage mStage = eHeroSlotStage.None;
    private eNewHeroMode mMode = eNewHeroMode.NONE;
    private eNewHeroMode mNextMode = eNewHeroMode.NONE;
    /// <summary>
    /// The next mode that was in force just before it first became PORTENT. Repeated PORTENT
    /// assignments keep the original value.
    /// </summary>
    private eNewHeroMode mBeforeMode = eNewHeroMode.NONE;
    /// <summary>
    /// The mode that raised the pending scene change. DoBet passes it to GetVideoData to fetch the
    /// change video.
    /// </summary>
    private eNewHeroMode mChangeMode = eNewHeroMode.NONE;
    private eNewHeroEnding mEndingStage = eNewHeroEnding.NONE;
    private eNewHeroScene mScene = eNewHeroScene.STREET;
    /// <summary>
    /// The scene saved before a change video is chosen with UNLIMIT. DoReset writes it back once
    /// the change completes.
    /// </summary>
    private eNewHeroScene mTmpScene = eNewHeroScene.NONE;
    /// <summary>
    /// Holds ANY7 or HERO when such a line was seen by DoRecord. BonusOver resets it to NONE.
    /// </summary>
    private eNewHeroPrize mBonusPrize = eNewHeroPrize.NONE;
    /// <summary>
    /// This round's server result (prize, picture, rate, stop line and stop order). DoOpenLottery
    /// fills it and DoReset clears it.
    /// </summary>
    private rNewHeroRand mOpenData;
    private rHeroVideoData mVideoData;
    private ushort mBBNowCount = 0;
    private ushort mSBNowCount = 0;
    /// <summary>
    /// Incremented on each startup or stopdown request and zeroed when the matching reply arrives.
    /// </summary>
    public int SendStartCount = 0;
    public int SendStopCount = 0;
    /// <summary>
    /// Public round markers. The two flags are set when a reply is received, and ResetTest clears
    /// every field here on each DoReset.
    /// </summary>
    public bool bIntoStart = false;
    public int StartCoin = 0;
    public byte StartPrize = 0;
    public byte StartRate = 0;
    public bool bIntoStopDown = false;
    public int StopHaveCoin = 0;
    public int StopGetCoin = 0;
    public byte StopPrize1 = 0;
    public byte StopMode = 0;
    public byte StopStatus1 = 0;
    public byte StopStatus2 = 0;
    public byte StopEnding = 0;
    public int StopBonusCount = 0;

    /// <summary>
    /// Jackpot history kept at no more than 1000 entries by SaveJPInfo and written in full to the
    /// player's record file after each addition.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    public bool InitFinish
    {
        get { return mInitFinish; }
        set { mInitFinish = value; }
    }

    public bool BalanceEnd
    {
        get { return mBalanceEnd; }
        set { mBalanceEnd = value; }
    }

    public byte Stage1
    {
        get { return mStage1; }
        // Goes through SetVideoStage1, so the movie's status widget is updated along with the
        // field.
        set { SetVideoStage1(value); }
    }

    public byte Stage2
    {
        get { return mStage2; }
        set { SetVideoStage2(value); }
    }

    public byte StopCount { get { return mStopCount; } }

    /// <summary>
    /// Line, Rate, Order, Prize and Pic all read the current round's mOpenData.
    /// </summary>
    public byte Line { get { return mOpenData.Line; } }

    public byte Rate { get { return mOpenData.Rate; } }

    public byte StoryID { get { return mStoryID; } }

    public byte StopPrize
    {
        get { return mStopPrize; }
        set { mStopPrize = value; }
    }

    public ushort NowVideoID { get { return mNowVideoID; } }

    public ushort NextVideoID { get { return mNextVideoID; } }

    public int Order { get { return mOpenData.Order; } }

    public int RateIndex { get { return mRateIndex; } }

    public eNewHeroPrize Prize { get { return mOpenData.Prize; } }

    public eNewHeroPic Pic { get { return mOpenData.Pic; } }

    public eNewHeroPrize BonusPrize
    {
        get { return mBonusPrize; }
        set { mBonusPrize = value; }
    }

    public TUI_NewHeroSlot UI { get { return GetUI(); } }

    public TNewHeroSlotAutoStop SlotAutoStop
    {
        get { return GetSlotAutoStop(); }
        // Assigning new auto-stop settings also zeroes the bonus, cycle and coin counters that
        // CheckStopAutoRun compares against.
        set { SetSlotAutoStopInfo(value); }
    }

    public eNewHeroMode Mode
    {
        get { return mMode; }
        // Goes through SetMode, which may flag a scene change and switches the movie to bonus
        // display for the bonus modes.
        set { SetMode(value); }
    }

    public eNewHeroMode NextMode
    {
        get { return mNextMode; }
        set { SetNextMode(value); }
    }

    public eNewHeroMode BeforeMode { get { return mBeforeMode; } }

    public eHeroSlotStage Stage
    {
        get { return mStage; }
        set { mStage = value; }
    }

    public eNewHeroScene Scene
    {
        get { return mScene; }
        set { mScene = value; }
    }

    public ONewHeroBar Bar1 { get { return mBar1; } }

    public ONewHeroBar Bar2 { get { return mBar2; } }

    public ONewHeroBar Bar3 { get { return mBar3; } }

    public rHeroVideoData VideoData
    {
        get { return mVideoData; }
        // Goes through SetVideoData, which also draws the next video id and takes over the story
        // and scene.
        set { SetVideoData(value); }
    }

    public eNewHeroEnding EndingStage { get { return mEndingStage; } }

    public ONewHeroMovie Movie { get { return mMovie; } }

    protected override void Awake()
    {
        // The UI is fetched before Init because Init looks up its child objects through
        // UI.FindChild.
        base.Awake();
        mUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        Init();
    }

    /// <summary>
    /// Attaches the machine, movie and reel components to their child objects and links each back
    /// to this slot. The reels share one Speed. BaseBet 3 makes a bet cost BetRate times 3 in
    /// CheckCanBet.
    /// </summary>
    protected override void Init()
    {
        mOpenData = new rNewHeroRand();
        mSlotAutoStop = new TNewHeroSlotAutoStop();
        mMachine = UI.FindChild("Item_HeroSlot/Machine").AddComponent<ONewMachine>();
        mMachine.Slot = this;
        mMovie = UI.FindChild("Item_HeroSlot/Movie").AddComponent<ONewHeroMovie>();
        mMovie.Slot = this;
        mBar1 = UI.FindChild("Item_HeroSlot/Bar1").AddComponent<ONewHeroBar>();
        mBar1.Slot = this;
        mBar1.BarID = 1;
        mBar1.Speed = Speed;
        mBar2 = UI.FindChild("Item_HeroSlot/Bar2").AddComponent<ONewHeroBar>();
        mBar2.Slot = this;
        mBar2.BarID = 2;
        mBar2.Speed = Speed;
        mBar3 = UI.FindChild("Item_HeroSlot/Bar3").AddComponent<ONewHeroBar>();
        mBar3.Slot = this;
        mBar3.BarID = 3;
        mBar3.Speed = Speed;
        BaseBet = 3;

        LoadPrizeRecord();

        mStage = eHeroSlotStage.None;
    }

    /// <summary>
    /// Manual clicks are ignored while auto play is on, since DoAutoRun presses the button itself.
    /// </summary>
    private void OnClick()
    {
        if (IsAuto == false)
        {
            DoButton();
        }
    }

    private void UpdateBonusCount()
    {
        UI.BB.Value = mBBNowCount;
        UI.SB.Value = mSBNowCount;
    }

    /// <summary>
    /// Auto play may press only while logged in, not quitting, and with auto mode on.
    /// </summary>
    public override bool CheckCanAutoRun()
    {
        if (GameInfo.NetMgr.Status != (byte)eNetStatus.LoginOK)
        {
            return false;
        }

        if (IsReadyQuit == true)
        {
            return false;
        }

        if (IsAuto == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// True once any enabled auto-stop limit is reached. Bonus and cycle limits trigger at
    /// equality: a cycle limit of 50 stops when the counter reaches 50. The coin limit needs Coin
    /// strictly above it, so a limit of 1000 stops at 1001 but not at 1000.
    /// </summary>
    public bool CheckStopAutoRun()
    {
        if (IsAuto == false)
        {
            return false;
        }

        if (mSlotAutoStop == null)
        {
            return false;
        }

        if (mSlotAutoStop.Bonuslimit == true && mSlotAutoStop.BonusTime <= BonusTime)
        {
            return true;
        }

        if (mSlotAutoStop.Coinlimit == true && mSlotAutoStop.CoinTime < Coin)
        {
            return true;
        }

        if (mSlotAutoStop.Cyclelimit == true && mSlotAutoStop.CycleTime <= CycleTime)
        {
            return true;
        }

        if (mSlotAutoStop.Lottory == true && mSlotAutoStop.LottoryGet == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A bet needs a login, an idle stage and enough coin. For example, with BetRate 2 the cost is
    /// 2 × 3 = 6, so 5 coins refuse the bet.
    /// </summary>
    public override bool CheckCanBet()
    {
        if (GameInfo.NetMgr.Status != (byte)eNetStatus.LoginOK)
        {
            return false;
        }

        if (mStage != eHeroSlotStage.None)
        {
            return false;
        }

        if (Coin < (BetRate * BaseBet))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Startup is allowed only after a bet and while no reel is still spinning from an earlier
    /// round.
    /// </summary>
    public override bool CheckCanStartup()
    {
        if (IsReadyQuit == true)
        {
            return false;
        }

        if (mStage != eHeroSlotStage.Bet)
        {
            return false;
        }

        if (mBar1.IsStart == true)
        {
            return false;
        }

        if (mBar2.IsStart == true)
        {
            return false;
        }

        if (mBar3.IsStart == true)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Stopping is possible while at least one reel is spinning.
    /// </summary>
    public override bool CheckCanStopdown()
    {
        if (IsReadyQuit == true)
        {
            return false;
        }

        if (mBar1.IsStart == true)
        {
            return true;
        }

        if (mBar2.IsStart == true)
        {
            return true;
        }

        if (mBar3.IsStart == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Balancing needs the third stop recorded and all three reels settled.
    /// </summary>
    public override bool CheckCanBalance()
    {
        if (GameInfo.NetMgr.Status != (byte)eNetStatus.LoginOK)
        {
            return false;
        }

        if (mStage != eHeroSlotStage.StopBar3)
        {
            return false;
        }

        if (mBar1.IsFix == false)
        {
            return false;
        }

        if (mBar2.IsFix == false)
        {
            return false;
        }

        if (mBar3.IsFix == false)
        {
            return false;
        }

        return true;
    }

    public override bool CheckCanChangeCoin()
    {
        return true;
    }

    /// <summary>
    /// Expects a boxed eNewHeroMode in vValue1 and ignores vValue2. Null counts as NONE, so only
    /// BIGBONUS, CRAZYBONUS and SUPERBONUS return true.
    /// </summary>
    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        eNewHeroMode tMode = eNewHeroMode.NONE;
        if (vValue1 != null)
        {
            tMode = (eNewHeroMode)vValue1;
        }

        if (tMode == eNewHeroMode.BIGBONUS)
        {
            return true;
        }
        else if (tMode == eNewHeroMode.CRAZYBONUS)
        {
            return true;
        }
        else if (tMode == eNewHeroMode.SUPERBONUS)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True on the round where a bonus mode gives way to a non-bonus next mode. Balancing calls it
    /// after DoChangeMode has stored the server's next mode.
    /// </summary>
    public override bool CheckIsBonusOver(object vValue = null)
    {
        bool tIsBonus = CheckIsBonus(mMode, null);
        bool tIsNextBonus = CheckIsBonus(mNextMode, null);
        if (tIsBonus == true && tIsNextBonus == false)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The grid is indexed 1 to 9 as built by GetPrize, and HEROLINE rows 1 to 5 give the three
    /// cells of each line in columns 1 to 3. Red and blue sevens may be mixed on one line.
    /// </summary>
    private bool CheckAny7Line(eNewHeroPic[] vPrizePic)
    {
        eNewHeroPic tPic1 = eNewHeroPic.NONE;
        eNewHeroPic tPic2 = eNewHeroPic.NONE;
        eNewHeroPic tPic3 = eNewHeroPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            tPic1 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 1]];
            tPic2 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 2]];
            tPic3 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 3]];
            if (tPic1 == eNewHeroPic.BLUE7 || tPic1 == eNewHeroPic.RED7)
            {
                if (tPic2 == eNewHeroPic.BLUE7 || tPic2 == eNewHeroPic.RED7)
                {
                    if (tPic3 == eNewHeroPic.BLUE7 || tPic3 == eNewHeroPic.RED7)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// With vBonus true, a match counts only while the current mode is a bonus mode. This lets
    /// GetPrize report a bell line as BONUSBELL in a bonus and as plain BELL otherwise.
    /// </summary>
    private bool CheckPicLine(eNewHeroPic[] vPrizePic, eNewHeroPic vPic, bool vBonus = false)
    {
        eNewHeroPic tPic2 = eNewHeroPic.NONE;
        eNewHeroPic tPic3 = eNewHeroPic.NONE;
        //非bonus時中bonus獎項，檢查是否為最後停供bonus
        if (vBonus == true &&
            mMode != eNewHeroMode.BIGBONUS &&
            mMode != eNewHeroMode.SUPERBONUS &&
            mMode != eNewHeroMode.CRAZYBONUS)
        {
            return false;
        }

        for (int i = 1; i < 6; i++)
        {
            eNewHeroPic tPic1 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 1]];
            tPic2 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 2]];
            tPic3 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 3]];
            if (tPic1 == vPic && tPic2 == vPic && tPic3 == vPic)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Cell 2 is the first reel's Pic2 in the grid layout used by GetPrize.
    /// </summary>
    private bool CheckFlower1(eNewHeroPic[] vPrizePic)
    {
        if (vPrizePic[2] == eNewHeroPic.FLOWER)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Cells 1 and 3 are the first reel's Pic1 and Pic3. GetPrize tests FLOWER1 first, so a flower
    /// in cell 2 never reaches this check.
    /// </summary>
    private bool CheckFlower2(eNewHeroPic[] vPrizePic)
    {
        eNewHeroPic tPic2 = vPrizePic[1];
        eNewHeroPic tPic4 = vPrizePic[3];
        if (tPic2 == eNewHeroPic.FLOWER || tPic4 == eNewHeroPic.FLOWER)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false in every case. Bonus state for this machine is carried by mMode and tested
    /// through CheckIsBonus.
    /// </summary>
    protected override bool GetIsBonus()
    {
        return false;
    }

    private TUI_NewHeroSlot GetUI()
    {
        return (TUI_NewHeroSlot)mUI;
    }

    /// <summary>
    /// IDs outside 1 to 3, including 0, give null. DoStopdown converts 0 to a spinning reel before
    /// calling this.
    /// </summary>
    private ONewHeroBar GetBar(int vBarID)
    {
        if (vBarID == 1)
        {
            return mBar1;
        }
        else if (vBarID == 2)
        {
            return mBar2;
        }
        else if (vBarID == 3)
        {
            return mBar3;
        }

        return null;
    }

    /// <summary>
    /// Counts lines whose three cells are equal, whatever the picture, NONE included. GetPrize uses
    /// the count only for a debug message.
    /// </summary>
    private int GetLineCount(eNewHeroPic[] vPrizePic)
    {
        int tLineCount = 0;
        eNewHeroPic tPic1 = eNewHeroPic.NONE;
        eNewHeroPic tPic2 = eNewHeroPic.NONE;
        eNewHeroPic tPic3 = eNewHeroPic.NONE;
        for (int i = 1; i < 6; i++)
        {
            tPic1 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 1]];
            tPic2 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 2]];
            tPic3 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 3]];
            if (tPic1 == tPic2 && tPic1 == tPic3)
            {
                tLineCount += 1;
            }
        }

        return tLineCount;
    }

    public eNewHeroPic GetPic(byte vPrize)
    {
        return GetPic((eNewHeroPrize)vPrize);
    }

    /// <summary>
    /// Maps a prize to the picture the reels should show. Both flower prizes map to FLOWER and both
    /// bonus bell prizes map to BELL. Any prize not listed gives UNLIMIT.
    /// </summary>
    public eNewHeroPic GetPic(eNewHeroPrize vPrize)
    {
        switch (vPrize)
        {
            case eNewHeroPrize.NONE:
                return eNewHeroPic.NONE;
            case eNewHeroPrize.REPLAY:
                return eNewHeroPic.REPLAY;
            case eNewHeroPrize.BELL:
                return eNewHeroPic.BELL;
            case eNewHeroPrize.FLOWER1:
                return eNewHeroPic.FLOWER;
            case eNewHeroPrize.FLOWER2:
                return eNewHeroPic.FLOWER;
            case eNewHeroPrize.MELON:
                return eNewHeroPic.MELON;
            case eNewHeroPrize.ANY7:
                return eNewHeroPic.ANY7;
            case eNewHeroPrize.HERO:
                return eNewHeroPic.HERO;
            case eNewHeroPrize.BONUSGRAY:
                return eNewHeroPic.BELL;
            case eNewHeroPrize.BONUSBELL:
                return eNewHeroPic.BELL;
        }

        return eNewHeroPic.UNLIMIT;
    }

    /// <summary>
    /// Flattens the reels into a 10-cell grid: cells 1 to 3 are reel 1, 4 to 6 reel 2 and 7 to 9
    /// reel 3. Cell 0 stays NONE so the 1-based HEROLINE indices can be used directly.
    /// </summary>
    public eNewHeroPrize GetPrize(rNewHeroBarPic vBar1, rNewHeroBarPic vBar2, rNewHeroBarPic vBar3)
    {
        eNewHeroPic[] tPicPrize = new eNewHeroPic[10];
        tPicPrize[0] = eNewHeroPic.NONE;
        tPicPrize[1] = vBar1.Pic1;
        tPicPrize[2] = vBar1.Pic2;
        tPicPrize[3] = vBar1.Pic3;
        tPicPrize[4] = vBar2.Pic1;
        tPicPrize[5] = vBar2.Pic2;
        tPicPrize[6] = vBar2.Pic3;
        tPicPrize[7] = vBar3.Pic1;
        tPicPrize[8] = vBar3.Pic2;
        tPicPrize[9] = vBar3.Pic3;
        return GetPrize(tPicPrize);
    }

    /// <summary>
    /// Checks run in fixed priority and the first match wins: ANY7, HERO, REPLAY, MELON, BONUSBELL,
    /// BELL, FLOWER1, FLOWER2. For example, a grid with both a seven line and a melon line reports
    /// ANY7.
    /// </summary>
    public eNewHeroPrize GetPrize(eNewHeroPic[] vPrizePic)
    {
        int tLineCount = GetLineCount(vPrizePic);
        if (tLineCount > 1)
        {
            GameInfo.DebugMsg("Get Line Count: " + tLineCount.ToString());
        }
        if (CheckAny7Line(vPrizePic) == true)
        {
            return eNewHeroPrize.ANY7;
        }
        if (CheckPicLine(vPrizePic, eNewHeroPic.HERO) == true)
        {
            return eNewHeroPrize.HERO;
        }
        if (CheckPicLine(vPrizePic, eNewHeroPic.REPLAY) == true)
        {
            return eNewHeroPrize.REPLAY;
        }
        if (CheckPicLine(vPrizePic, eNewHeroPic.MELON) == true)
        {
            return eNewHeroPrize.MELON;
        }
        if (CheckPicLine(vPrizePic, eNewHeroPic.BELL, true) == true)
        {
            return eNewHeroPrize.BONUSBELL;
        }
        if (CheckPicLine(vPrizePic, eNewHeroPic.BELL, false) == true)
        {
            return eNewHeroPrize.BELL;
        }
        if (CheckFlower1(vPrizePic) == true)
        {
            return eNewHeroPrize.FLOWER1;
        }
        if (CheckFlower2(vPrizePic) == true)
        {
            return eNewHeroPrize.FLOWER2;
        }

        return eNewHeroPrize.NONE;
    }

    /// <summary>
    /// During a bonus the stop order is drawn from 0 to 5, since the int Random.Range excludes its
    /// upper bound. Otherwise it is 0.
    /// </summary>
    private int GetStopOrder()
    {
        if (IsBonus == true)
        {
            return UnityEngine.Random.Range(0, 6);
        }

        return 0;
    }

    private byte GetStopLine(byte vPrize)
    {
        return GetStopLine((eNewHeroPrize)vPrize);
    }

    private byte GetStopLine(eNewHeroPrize vPrize)
    {
        int tLine = 0;
        switch (vPrize)
        {
            case eNewHeroPrize.NONE:
                break;
            case eNewHeroPrize.UNLIMIT:
                break;
            default:
                tLine = UnityEngine.Random.Range(0, 5) + 1;
                if (vPrize == eNewHeroPrize.FLOWER1)
                {
                    tLine = 2;
                }
                if (vPrize == eNewHeroPrize.FLOWER2)
                {
                    int[] tRandArr = new int[4] { 1, 3, 4, 5 };
                    tLine = tRandArr[UnityEngine.Random.Range(0, 4)];
                }
                break;
        }

        return (byte)tLine;
    }

    private TNewHeroSlotAutoStop GetSlotAutoStop()
    {
        return (TNewHeroSlotAutoStop)mSlotAutoStop;
    }

    /// <summary>
    /// The null checks let this run when the reels have not been created yet. The auto button
    /// sprite is swapped to match the new state.
    /// </summary>
    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        if (mBar1 != null)
        {
            mBar1.SetAuto(vIsAuto);
        }
        if (mBar2 != null)
        {
            mBar2.SetAuto(vIsAuto);
        }
        if (mBar3 != null)
        {
            mBar3.SetAuto(vIsAuto);
        }
        if (vIsAuto == true)
        {
            mUI.FindChild("Panel_HeroSlot/InfoContainer/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b02";
        }
        else
        {
            mUI.FindChild("Panel_HeroSlot/InfoContainer/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b01";
        }
    }

    /// <summary>
    /// The setters from here to SetBonusMoney store the value in the base class and then mirror it
    /// to the display widget, if that widget exists.
    /// </summary>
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

    protected override void SetCoin(int vCoin)
    {
        base.SetCoin(vCoin);
        if (UI.Coin != null)
        {
            UI.Coin.Value = vCoin;
        }
    }

    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);
        if (UI.Cycle != null)
        {
            UI.Cycle.Value = vCycle;
        }
    }

    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);
        if (UI.TotalCycle != null)
        {
            UI.TotalCycle.Value = vTotalCycle;
        }
    }

    protected override void SetBonusCount(int vBonusCount)
    {
        base.SetBonusCount(vBonusCount);
        if (mMovie.BonusCount != null)
        {
            mMovie.BonusCount.Value = vBonusCount;
        }
    }

    protected override void SetBonusMoney(int vBonusMoney)
    {
        base.SetBonusMoney(vBonusMoney);
        if (mMovie.BonusMoney != null)
        {
            mMovie.BonusMoney.Value = vBonusMoney;
        }
        if (UI.BonusMoney != null)
        {
            UI.BonusMoney.Value = vBonusMoney;
        }
    }

    /// <summary>
    /// After the first round, a change into MODEA, MODEB or HEAVEN raises a pending scene change
    /// for DoBet to act on. Bonus modes turn on the movie's bonus display. Other modes leave that
    /// display as it is, and SetNextMode clears it.
    /// </summary>
    private void SetMode(eNewHeroMode vMode)
    {
        if (mMode != vMode && mFirstCycle == false)
        {
            if (vMode == eNewHeroMode.MODEA
                || vMode == eNewHeroMode.MODEB
                || vMode == eNewHeroMode.HEAVEN)
            {
                mChangeSence = true;
                mChangeMode = vMode;
            }
        }
        mMode = vMode;
        if (vMode == eNewHeroMode.BIGBONUS)
        {
            mMovie.IsBonus = true;
        }
        else if (vMode == eNewHeroMode.SUPERBONUS)
        {
            mMovie.IsBonus = true;
        }
        else if (vMode == eNewHeroMode.CRAZYBONUS)
        {
            mMovie.IsBonus = true;
        }
    }

    /// <summary>
    /// Clears the movie's bonus display when the next mode is one of the four non-bonus modes
    /// listed.
    /// </summary>
    private void SetNextMode(eNewHeroMode vMode)
    {
        if (vMode == eNewHeroMode.PORTENT && mNextMode != eNewHeroMode.PORTENT)
        {
            mBeforeMode = mNextMode;
        }
        mNextMode = vMode;
        if (vMode == eNewHeroMode.MODEA)
        {
            mMovie.IsBonus = false;
        }
        else if (vMode == eNewHeroMode.MODEB)
        {
            mMovie.IsBonus = false;
        }
        else if (vMode == eNewHeroMode.HEAVEN)
        {
            mMovie.IsBonus = false;
        }
        else if (vMode == eNewHeroMode.PORTENT)
        {
            mMovie.IsBonus = false;
        }
    }

    /// <summary>
    /// Stores the status and shows it on the movie's first bonus status widget when that widget
    /// exists.
    /// </summary>
    private void SetVideoStage1(byte vStage)
    {
        mStage1 = vStage;
        if (mMovie.BonusStatus1 != null)
        {
            mMovie.BonusStatus1.Value = mStage1;
        }
    }

    private void SetVideoStage2(byte vStage)
    {
        mStage2 = vStage;
        if (mMovie.BonusStatus2 != null)
        {
            mMovie.BonusStatus2.Value = mStage2;
        }
    }

    /// <summary>
    /// Takes up to 12 weights and stops at the first one that is zero or negative, so positive
    /// weights after a gap are ignored. It makes a weighted draw for mRateIndex and asks the movie
    /// for the next video id. It also takes the story and scene from the new data.
    /// </summary>
    private void SetVideoData(rHeroVideoData vData)
    {
        mVideoData = vData;
        int tCount = 0;
        int tTotalRate = 0;
        int[] tRateList = new int[12];
        tRateList[0] = vData.Rate1;
        tRateList[1] = vData.Rate2;
        tRateList[2] = vData.Rate3;
        tRateList[3] = vData.Rate4;
        tRateList[4] = vData.Rate5;
        tRateList[5] = vData.Rate6;
        tRateList[6] = vData.Rate7;
        tRateList[7] = vData.Rate8;
        tRateList[8] = vData.Rate9;
        tRateList[9] = vData.Rate10;
        tRateList[10] = vData.Rate11;
        tRateList[11] = vData.Rate12;

        for (int i = 0; i < tRateList.Length; i++)
        {
            if (tRateList[i] <= 0)
            {
                break;
            }
            tCount += 1;
            tTotalRate += tRateList[i];
        }
        mNextVideoID = 0;
        mRateIndex = 0;
        int tTotalIndex = 0;
        int tSatisfiedRate = 0;
        // Random.Range with int arguments leaves out the upper bound, hence the +1 so the draw is
        // from 1 to tTotalRate. Example: rates 3,5,2 give a total of 10; a draw of 1-3 picks
        // index 0, 4-8 picks index 1, and 9-10 picks index 2.
        tSatisfiedRate = UnityEngine.Random.Range(1, tTotalRate + 1);
        // When every weight is zero, tCount is 0 and this loop does not run, so mRateIndex stays
        // 0.
        for (int i = 0; i < tCount; i++)
        {
            tTotalIndex += tRateList[i];
            if (tTotalIndex >= tSatisfiedRate)
            {
                mRateIndex = i;
                break;
            }
        }
        byte tRepeat = mVideoData.IsOrigin;
        // The movie lookup takes a 1-based rate index and the IsOrigin flag plus one.
        mNextVideoID = mMovie.GetVideoID(mRateIndex + 1, mVideoData.Story, (byte)(tRepeat + 1));
        mNowVideoID = vData.ID;
        mStoryID = vData.Story;
        mScene = (eNewHeroScene)vData.Scene;
    }

    /// <summary>
    /// Starting new auto-stop settings zeroes all three progress counters, so the limits count from
    /// this point.
    /// </summary>
    private void SetSlotAutoStopInfo(TNewHeroSlotAutoStop mAutoStop)
    {
        mSlotAutoStop = mAutoStop;
        BonusTime = 0;
        CycleTime = 0;
        CoinTime = 0;
    }

    public void SetJP(byte vKind, ulong vMoney)
    {
        if (ExchengRate < 0) //非金額機台不走
        {
            return;
        }
        // Machines in region 1 do not show the jackpot.
        if(RegID == 1)
        {
            return;
        }
        int vJackpotMoney = (int)vMoney;
        // The jackpot display counts up from its current value to the new amount over one second.
        UI.JPMoney.NumJumper(UI.JPMoney.Value, vJackpotMoney, 1f);
    }

    /// <summary>
    /// Restores machine state from the server's entry message. The fields are read in a fixed order
    /// that must match the sender. mFirstCycle is still true here, so setting Mode flags no scene
    /// change.
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        ByteArrayBuffer tMsg = (ByteArrayBuffer)vValue;
        TotalCycle = tMsg.ReadInt();
        Cycle = tMsg.ReadInt();
        mBBNowCount = tMsg.ReadUShort();
        mSBNowCount = tMsg.ReadUShort();
        Mode = (eNewHeroMode)tMsg.ReadByte();
        // The next mode starts equal to the restored mode, so the first bet keeps playing in it.
        NextMode = Mode;
        BonusCount = tMsg.ReadInt();
        Stage1 = tMsg.ReadByte();
        // Stored one above the server's value and capped at ENDING_STAGE, as DoChangeMode also
        // does.
        byte tStage2 = (byte)(tMsg.ReadByte() + 1);
        if (tStage2 > Const_NewHeroSlot.ENDING_STAGE)
        {
            tStage2 = Const_NewHeroSlot.ENDING_STAGE;
        }
        Stage2 = tStage2;
        mEndingStage = (eNewHeroEnding)tMsg.ReadByte();
        int tBonusMoney = tMsg.ReadInt();
        LuckHp = GameInfo.RoleMgr.LuckHP;
        // The restored bonus money is shown only when the restored mode is a bonus mode.
        if (CheckIsBonus(Mode, null) == true)
        {
            BonusMoney = tBonusMoney;
        }
        // Coin starts at 0 until a change-coin reply supplies the balance.
        Coin = 0;
        SetJP(5, GameInfo.JPMgr.HeroPrize);
        UpdateBonusCount();
    }

    /// <summary>
    /// Ends a round: it clears the per-round state, and after this first reset SetMode may start
    /// flagging scene changes. Resetting StartTick makes DoButton wait OPERATE_DELAY before the
    /// next press is accepted.
    /// </summary>
    public override void DoReset()
    {
        ResetTest();
        mStopCount = 0;
        mMovie.Reset();
        mOpenData.Clear();
        mFirstCycle = false;
        mBalanceEnd = false;
        // A pending scene change completes only after a story numbered 3 to 5 has played. The
        // saved scene then becomes current again.
        if (mChangeSence == true && mVideoData.Story >= 3 && mVideoData.Story <= 5)
        {
            mChangeSence = false;
            mDelayChangeScene = false;
            mScene = mTmpScene;
        }
        StartTick = DateTime.Now.Ticks;
        mStage = eHeroSlotStage.None;
    }

    /// <summary>
    /// Stores the server's prize and rate, and derives the picture, stop line and stop order from
    /// them.
    /// </summary>
    public override void DoOpenLottery(object vValue = null)
    {
        rNewHeroPrize tValue = (rNewHeroPrize)vValue;
        mOpenData.Prize = (eNewHeroPrize)tValue.Prize;
        mOpenData.Pic = GetPic(tValue.Prize);
        mOpenData.Rate = tValue.Rate;
        mOpenData.Line = GetStopLine(tValue.Prize);
        mOpenData.Order = GetStopOrder();
        // When no scene change is pending, the movie may swap in a video fixed to this prize. An
        // ID of 0 means no swap.
        if (mChangeSence == false)
        {
            rHeroVideoData tCheck = mMovie.GetFixVideoData(mNowVideoID, (eNewHeroPrize)tValue.Prize, mScene, mStoryID);
            if (tCheck.ID != 0)
            {
                GameInfo.DebugMsg(string.Format("Movie Change {0} -> {1}", mVideoData.ID, tCheck.ID));
                VideoData = tCheck;
            }
        }
    }

    /// <summary>
    /// Remembers only ANY7 and HERO results. Other prizes leave mBonusPrize as it is.
    /// </summary>
    public override void DoRecord(object vValue = null)
    {
        if (vValue != null)
        {
            eNewHeroPrize tPrize = (eNewHeroPrize)vValue;
            switch (tPrize)
            {
                case eNewHeroPrize.ANY7:
                case eNewHeroPrize.HERO:
                    mBonusPrize = tPrize;
                    break;
            }
        }
    }

    /// <summary>
    /// A refused bet with too little coin turns auto play off and calls DoRate. An auto-stop limit
    /// opens the auto-stop dialog and leaves the stage at None.
    /// </summary>
    public override void DoBet(object vValue = null)
    {
        if (CheckCanBet() == false)
        {
            if (Coin < (BaseBet * BetRate))
            {
                IsAuto = false;
                DoRate();
            }
            return;
        }
        if (CheckStopAutoRun() == true)
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(110));
            return;
        }

        mStage = eHeroSlotStage.Bet;
        // The next mode decided by the last balance becomes the mode for this round.
        Mode = mNextMode;
        if (mMode == eNewHeroMode.ANY7 || mMode == eNewHeroMode.HERO)
        {
            // Rounds played in ANY7 or HERO mode count toward the auto-stop bonus limit.
            DoAutoStopInfo(1);
        }
        mMachine.DoBet(mMode);
        if (mChangeSence == true || mDelayChangeScene == true)
        {
            // mMovieCycle still holds the value from the previous bet here. For example, a cycle
            // of 3 delays the change on the next two bets, which see 3 and then 2, and allows it
            // on the bet that sees 1.
            if (mMovieCycle > 1)
            {
                mDelayChangeScene = true;
                VideoData = mMovie.GetVideoData(mNextVideoID, mMode, mScene, mStage1, mStage2, mEndingStage, mNextMode);
            }
            else
            {
                mTmpScene = mScene;
                // For the change video the scene is saved to mTmpScene, and the lookup uses the
                // mode that caused the change with an UNLIMIT scene.
                VideoData = mMovie.GetVideoData(0, mChangeMode, eNewHeroScene.UNLIMIT, mStage1, mStage2, mEndingStage, mNextMode);
            }
        }
        else
        {
            VideoData = mMovie.GetVideoData(mNextVideoID, mMode, mScene, mStage1, mStage2, mEndingStage, mNextMode);
        }
        if (mCycleStoryID != mVideoData.Story)
        {
            mCycleStoryID = mVideoData.Story;
            mMovieCycle = mMovie.GetVideoCycle(mMode, mScene, mCycleStoryID);
        }
        else
        {
            mMovieCycle -= 1;
        }
        bool tRepeat = false;
        // The repeat flag applies only when the stage has exactly one clip.
        if (mVideoData.Bet1Count == 1)
        {
            tRepeat = Convert.ToBoolean(mVideoData.Play1);
        }
        if (mVideoData.Bet1Count > 0)
        {
            // A round with no startup or stop clips outside a bonus starts its bet clip at -0.5
            // instead of -2.
            if(CheckWalkMovie()==true)
            {
                mMovie.MoviePlayTime = -0.5f;
            }
            else
            {
                mMovie.MoviePlayTime = -2f;
            }
            mMovie.DoPlay(mVideoData.Bet1, tRepeat);
        }
    }

    /// <summary>
    /// Only sends the request. The reels start and the stage advances when Rcv_Startup arrives.
    /// </summary>
    public override void DoStartup()
    {
        if (CheckCanStartup() == false)
        {
            return;
        }

        Send_Startup();
    }

    public override void DoStopdown(object vValue = null)
    {
        rNewHeroStopdown tValue = (rNewHeroStopdown)vValue;
        if (CheckCanStopdown() == false)
        {
            return;
        }
        // BarID 0 means stop the first reel still spinning, checked in the order 1, 2, 3.
        if (tValue.BarID == 0)
        {
            if (mBar1.IsStart == true)
            {
                tValue.BarID = 1;
            }
            else if (mBar2.IsStart == true)
            {
                tValue.BarID = 2;
            }
            else if (mBar3.IsStart == true)
            {
                tValue.BarID = 3;
            }
        }
        ONewHeroBar tBar = GetBar(tValue.BarID);
        bool tRepeat = false;

        // A reel that is already stopped is ignored, so repeated presses on it change nothing.
        if (tBar != null && tBar.IsStart == true)
        {
            mStopCount += 1;
            // Advances the stage by one enum step, so the three stops move StartUp through
            // StopBar1 and StopBar2 to StopBar3, the stage CheckCanBalance requires.
            mStage += 1;
            switch (mStage)
            {
                case eHeroSlotStage.StopBar1:
                    mMovie.MovieStage = eHeroMovieStage.None;
                    if (mVideoData.Stop1Count == 1)
                    {
                        tRepeat = Convert.ToBoolean(mVideoData.Play3);
                    }
                    if (mVideoData.Stop1Count > 0)
                    {
                        mMovie.MoviePlayTime = -2f;
                        mMovie.DoPlay(mVideoData.Stop1, tRepeat);
                    }
                    break;
                case eHeroSlotStage.StopBar2:
                    mMovie.MovieStage = eHeroMovieStage.None;
                    if (mVideoData.Stop2Count == 1)
                    {
                        tRepeat = Convert.ToBoolean(mVideoData.Play4);
                    }
                    if (mVideoData.Stop2Count > 0)
                    {
                        mMovie.MoviePlayTime = -2f;
                        mMovie.DoPlay(mVideoData.Stop2, tRepeat);
                    }
                    break;
                case eHeroSlotStage.StopBar3:
                    mMovie.MovieStage = eHeroMovieStage.None;
                    if (mVideoData.Stop3Count == 1)
                    {
                        tRepeat = Convert.ToBoolean(mVideoData.Play5);
                        mMovie.AllMovieIsEnd = true;
                    }
                    // Without final-stop clips, the movie is marked finished and given a
                    // 1.5-second balance timer instead.
                    if (mVideoData.Stop3Count > 0)
                    {
                        mMovie.MoviePlayTime = -2f;
                        mMovie.DoPlay(mVideoData.Stop3, tRepeat);
                    }else
                    {
                        mMovie.CanBalanceTimer = 1.5f;
                        if (CheckWalkMovie() == true)
                        {
                            mMovie.MoviePlayTime = -0.5f;
                        }
                        mMovie.AllMovieIsEnd = true;
                    }
                    break;
            }
            // Each reel stops on the round's picture and line from mOpenData, passed in by
            // DoButton.
            tBar.DoStopDown(tValue.Pic, tValue.Line);
            mMachine.DoStopDown(tValue.BarID);
        }
    }

    public override void DoBalance()
    {
        
    }

    /// <summary>
    /// Presses the same button as a manual click, so auto play follows the same stage routing and
    /// press delay.
    /// </summary>
    public override void DoAutoRun()
    {
        if (CheckCanAutoRun() == false)
        {
            return;
        }

        DoButton();
    }

    /// <summary>
    /// Applies the server's next mode and statuses. Stage2 is stored one higher and capped, as in
    /// DoInto.
    /// </summary>
    private void DoChangeMode(eNewHeroMode vMode, byte vStatus1, byte vStatus2, eNewHeroEnding vEnding)
    {
        NextMode = vMode;
        Stage1 = vStatus1;
        byte tStage2 = (byte)(vStatus2 + 1);
        if (tStage2 > Const_NewHeroSlot.ENDING_STAGE)
        {
            tStage2 = Const_NewHeroSlot.ENDING_STAGE;
        }
        Stage2 = tStage2;
        mEndingStage = vEnding;
        // Entering BIGBONUS from ANY7 or SUPERBONUS from HERO saves the current Cycle and
        // refreshes the bonus counters.
        switch (mMode)
        {
            case eNewHeroMode.ANY7:
                if (mNextMode == eNewHeroMode.BIGBONUS)
                {
                    mTmpCycle = Cycle;
                    UpdateBonusCount();
                }
                break;
            case eNewHeroMode.HERO:
                if (mNextMode == eNewHeroMode.SUPERBONUS)
                {
                    mTmpCycle = Cycle;
                    UpdateBonusCount();
                }
                break;
        }
    }

    public void DoButton(int vBarID = 0)
    {
        // DateTime ticks are 100 ns, so OPERATE_DELAY seconds times 10,000,000 gives the delay in
        // ticks. Presses that arrive sooner are dropped.
        long NowPressTime = StartTick + (long)(Const_NewHeroSlot.OPERATE_DELAY * 10000000l);
        long CurrentPressTime = DateTime.Now.Ticks;
        if (NowPressTime > CurrentPressTime)
        {
            return;
        }
        // StopBar3 has no case, so presses after the third stop do nothing until DoReset sets the
        // stage back to None.
        switch (mStage)
        {
            case eHeroSlotStage.None:
                DoBet();
                break;
            case eHeroSlotStage.Bet:
                DoStartup();
                break;
            case eHeroSlotStage.StartUp:
                DoStopdown(new rNewHeroStopdown(vBarID, Pic, Line));
                break;
            case eHeroSlotStage.StopBar1:
                DoStopdown(new rNewHeroStopdown(vBarID, Pic, Line));
                break;
            case eHeroSlotStage.StopBar2:
                DoStopdown(new rNewHeroStopdown(vBarID, Pic, Line));
                break;
        }
        // Any press that passes the delay restarts it, even when the stage had nothing to do.
        StartTick = CurrentPressTime;
    }

    /// <summary>
    /// Kind 1 loads an item effect, kind 2 loads a particle effect, and kind 99 destroys the named
    /// effect. Other kinds do nothing.
    /// </summary>
    public void DoEffect(int vKind, string vName, float vTime)
    {
        switch (vKind)
        {
            case 1:
                GameInfo.CoroutineMgr.StartCoroutine(Load_Effect01(vName, vTime));
                break;
            case 2:
                GameInfo.CoroutineMgr.StartCoroutine(Load_Effect02(vName, vTime));
                break;
            case 99:
                Destroy_Effect(vName);
                break;
        }
    }

    /// <summary>
    /// Kind 1 counts a bonus round and any other kind counts a normal cycle. Each counter rises
    /// only when its limit is enabled.
    /// </summary>
    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (mSlotAutoStop == null)
        {
            return;
        }

        if (vKind == 1)
        {
            if (mSlotAutoStop.Bonuslimit == true)
            {
                BonusTime += 1;
            }
        }
        else
        {
            if (mSlotAutoStop.Cyclelimit == true)
            {
                CycleTime += 1;
            }
        }
    }

    /// <summary>
    /// The count-up animation reads BonusMoney before the bonus totals are zeroed, so it shows the
    /// bonus just won. The panel stays up for five seconds before the round resets.
    /// </summary>
    private IEnumerator BonusOver()
    {
        Save_Record();
        UI.Panel_Bonus.gameObject.SetActive(true);
        UI.BonusMoney.gameObject.SetActive(true);
        UI.BonusMoney.NumJumper(0,BonusMoney,2f);
        mBonusPrize = eNewHeroPrize.NONE;
        BonusCount = 0;
        BonusMoney = 0;
        Cycle = 0;
        DoEffect(2, "Effect_Coin", 3f);
        yield return new WaitForSeconds(5);
        UI.Panel_Bonus.gameObject.SetActive(false);
        UI.BonusMoney.gameObject.SetActive(false);
        DoReset();
    }

    /// <summary>
    /// Runs after Rcv_Stopdown. It flashes the win first, then applies the coins, the mode change
    /// and any bonus ending, and finally raises mBalanceEnd.
    /// </summary>
    private IEnumerator Balancing(int vHaveCoin, int vGetCoin, eNewHeroPrize vPrize, eNewHeroMode vMode, byte vStatus1, byte vStatus2, eNewHeroEnding vEnding)
    {
        eNewHeroPic tPic = GetPic(vPrize);
        yield return GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPrize, tPic));
        Coin = vHaveCoin;
        CoinOut += vGetCoin;
        // The current round's mode decides where the win goes: during a bonus it adds to
        // BonusMoney, otherwise a win only adds a half-second pause.
        if (CheckIsBonus(Mode, null) == true)
        {
            BonusMoney += vGetCoin;
        }
        else if (vGetCoin > 0)
        {
            yield return new WaitForSeconds(0.5f);
        }

        // Must come before CheckIsBonusOver, which compares the current mode with the next mode
        // stored here.
        DoChangeMode(vMode, vStatus1, vStatus2, vEnding);

        if (CheckIsBonusOver() == true)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(BonusOver());
        }
        // Unused assets are released on each round whose total count is a multiple of
        // Const_Hero.MAX_CLEAR.
        if (TotalCycle % Const_Hero.MAX_CLEAR == 0)
        {
            UnityEngine.Resources.UnloadUnusedAssets();
        }
        mBalanceEnd = true;
    }

    /// <summary>
    /// A prize flashes the machine and all three reels, and HERO or ANY7 also shakes the screen and
    /// shows an effect. No prize resets the machine lights. Either way it waits 0.2 seconds.
    /// </summary>
    public IEnumerator Flicking(eNewHeroPrize vPrize, eNewHeroPic vPic)
    {
        if (vPrize != eNewHeroPrize.NONE)
        {
            mMachine.DoFlicking(vPrize);
            mBar1.DoFlicking(vPic);
            mBar2.DoFlicking(vPic);
            mBar3.DoFlicking(vPic);
            if (vPrize == eNewHeroPrize.HERO)
            {
                DoShake(1f, 5f);
                DoEffect(1, "Item_Hero001", 1.1f);
            }
            else if (vPrize == eNewHeroPrize.ANY7)
            {
                DoShake(1f, 5f);
                DoEffect(1, "Item_Hero005" + GameInfo.RoleMgr.LanguageString, 1.1f);
            }
        }
        else
        {
            mMachine.DoChangeColor(eNewHeroPrize.NONE);
            mMachine.DoReset();
        }

        yield return new WaitForSeconds(0.2f);
    }

    private void Destroy_Effect(string vName)
    {
        try
        {
            GameObject tObj = null;
            // When no child has this name, Find returns null and the gameObject access throws. The
            // catch only logs the message.
            tObj = mUI.Shell.Transform.Find(vName).gameObject;
            if (tObj != null)
            {
                UnityEngine.GameObject.Destroy(tObj);
            }
        }
        catch (Exception ex)
        {
            GameInfo.DebugMsg(ex.Message);
        }
    }

    /// <summary>
    /// Loads an item effect from the language-specific bundle path and centres it in front at z
    /// -100. It grows to 1.5x while fading out over one second and is destroyed after vTime.
    /// </summary>
    private IEnumerator Load_Effect01(string vName, float vTime)
    {
        TResObject vObj = new TResObject();
        String tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Items/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tPath, vName, vObj));
        GameObject tObj = vObj.Obj as GameObject;
        if (tObj != null)
        {
            tObj.transform.parent = mUI.Shell.Transform;
            tObj.transform.localPosition = new Vector3(0, 0, -100);
            tObj.transform.localEulerAngles = Vector3.zero;
            tObj.transform.localScale = new Vector3(1, 1, 1);
            TweenScale.Begin(tObj, 1, new Vector3(1.5f, 1.5f, 1.5f));
            TweenAlpha.Begin(tObj, 1, 0);
            UnityEngine.GameObject.Destroy(tObj, vTime);
        }
        // The load holder is disposed after the loaded object has been moved under the UI.
        vObj.Dispose();
    }

    private IEnumerator Load_Effect02(string vName, float vTime)
    {
        TResObject vObj = new TResObject();
        String tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tPath, vName, vObj));
        GameObject tObj = vObj.Obj as GameObject;
        if (tObj != null)
        {
            // The effect's own local transform is saved and written back after reparenting, so it
            // keeps the placement authored in the bundle.
            Vector3 tPos = tObj.transform.localPosition;
            Vector3 tAngle = tObj.transform.localEulerAngles;
            Vector3 tScale = tObj.transform.localScale;
            tObj.transform.parent = mUI.Shell.Transform;
            tObj.transform.localPosition = tPos;
            tObj.transform.localEulerAngles = tAngle;
            tObj.transform.localScale = tScale;
            tObj.GetComponent<Renderer>().sortingOrder = 1;
            UnityEngine.GameObject.Destroy(tObj, vTime);
        }
        vObj.Dispose();
    }

    /// <summary>
    /// Reads the player's record file and appends its entries to the current list. A missing file
    /// (null data) leaves the list unchanged.
    /// </summary>
    private void Load_Record()
    {
        if (mPrizeList == null)
        {
            mPrizeList = new List<rSlotPrizeRecord>();
        }

        String tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Save/";
        String tFileName = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        byte[] tFileData = Tools.Load(tPath, tFileName);
        if (tFileData == null)
        {
            return;
        }

        rSlotPrizeRecord[] tRecordObj = Tools.DeserializeObject<rSlotPrizeRecord[]>(Encoding.UTF8.GetString(tFileData));
        for (int i = 0; i < tRecordObj.Length; i++)
        {
            mPrizeList.Add(tRecordObj[i]);
        }
    }

    /// <summary>
    /// Zeroes the cycle counter and its bonus snapshot when a bonus ends.
    /// </summary>
    private void Save_Record()
    {
        Cycle = 0;
        mTmpCycle = 0;
    }

    private void SavePrizeRecord()
    {
    }

    private void LoadPrizeRecord()
    {
    }

    /// <summary>
    /// Each send from here on is skipped while the player is not logged in. Quit and keep-alive
    /// carry an empty payload.
    /// </summary>
    protected override void Send_Quit()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer tMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eNetMsg.HeroSlot, (byte)eNewHeroMsg.C2S_QUIT, tMsg);
    }

    protected override void Send_Keep()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer tMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eNetMsg.HeroSlot, (byte)eNewHeroMsg.C2S_KEEP, tMsg);
    }

    /// <summary>
    /// Opens the data info window locally and sends no network message.
    /// </summary>
    protected override void Send_Info()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        rUI_SlotDataInfo tObj = new rUI_SlotDataInfo(110, Button_SlotDataInfo_Close, "");
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, tObj);
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer tMsg = new ByteArrayBuffer();
        tMsg.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage((byte)eNetMsg.HeroSlot, (byte)eNewHeroMsg.C2S_CHANGE_COIN, tMsg);
    }

    protected override void Send_Startup()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        // Zeroed again when the startup reply arrives.
        SendStartCount += 1;

        ByteArrayBuffer tMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eNetMsg.HeroSlot, (byte)eNewHeroMsg.C2S_STARTUP, tMsg);
    }

    /// <summary>
    /// Sends the prize the client read from the stopped reels, or NONE when no prize is given.
    /// </summary>
    protected override void Send_Stopdown(object vValue = null)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        eNewHeroPrize vPrize = eNewHeroPrize.NONE;
        if (vValue != null)
        {
            vPrize = (eNewHeroPrize)vValue;
        }

        SendStopCount += 1;

        ByteArrayBuffer tMsg = new ByteArrayBuffer();
        tMsg.WriteByte((byte)vPrize);
        GameInfo.NetMgr.SendMessage((byte)eNetMsg.HeroSlot, (byte)eNewHeroMsg.C2S_STOPDOWN, tMsg);
    }

    public override void Send_SupplyStopdown()
    {
    }

    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        bIntoStart = true;
        //for test
        int tCoin = vMsg.ReadInt();
        byte tPrize = vMsg.ReadByte();
        byte tRate = vMsg.ReadByte();

        if (CheckCanStartup() == false)
        {
            return;
        }
        // Only rounds outside a bonus advance Cycle, while TotalCycle counts every round.
        if (IsBonus == false)
        {
            Cycle += 1;
        }
        TotalCycle += 1;
        Coin = tCoin;
        // Runs before the startup clip is chosen because it may replace mVideoData with a
        // prize-specific video.
        DoOpenLottery(new rNewHeroPrize(tPrize, tRate));
        bool tRepeat = false;
        if (mVideoData.StartupCount == 1)
        {
            tRepeat = Convert.ToBoolean(mVideoData.Play2);
        }
        if (mVideoData.StartupCount > 0)
        {
            mMovie.MoviePlayTime = -2f;
            mMovie.DoPlay(mVideoData.Startup, tRepeat);
        }
        mBar1.DoStartUp();
        mBar2.DoStartUp();
        mBar3.DoStartUp();
        mMachine.DoStartup();
        mStage = eHeroSlotStage.StartUp;
        // Counts one normal cycle toward the auto-stop cycle limit.
        DoAutoStopInfo();
        SendStartCount = 0;
    }

    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        bIntoStopDown = true;
        //for test
        int tHaveCoin = vMsg.ReadInt();
        int tGetCoin = vMsg.ReadInt();
        byte tPrize = vMsg.ReadByte();
        byte tMode = vMsg.ReadByte();
        byte tStatus1 = vMsg.ReadByte();
        byte tStatus2 = vMsg.ReadByte();
        byte tEnding = vMsg.ReadByte();
        int tBonusCount = vMsg.ReadInt();
        ushort tBBNowCount = vMsg.ReadUShort();
        ushort tSBNowCount = vMsg.ReadUShort();
        mStopPrize = tPrize;
        mBBNowCount = tBBNowCount;
        mSBNowCount = tSBNowCount;
        if (tBonusCount != 0)
        {
            UnityEngine.Debug.Log("BonusCount " + tBonusCount);
        }
        BonusCount = tBonusCount;
        // Balancing runs as a coroutine, so this method returns before the coins and mode are
        // applied. mBalanceEnd signals when it finishes.
        GameInfo.CoroutineMgr.StartCoroutine(Balancing(tHaveCoin, tGetCoin, (eNewHeroPrize)tPrize, (eNewHeroMode)tMode, tStatus1, tStatus2, (eNewHeroEnding)tEnding));
        if (IsPlayedGame == false)
        {
            IsPlayedGame = true;
        }
        SendStopCount = 0;
    }

    /// <summary>
    /// Status 0 sets the balance, enables auto play and restores it if it was requested earlier.
    /// Status 1 offers the shop and status 99 shows a notice. Other statuses are ignored.
    /// </summary>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        byte tStatus = vMsg.ReadByte();
        int tValue = vMsg.ReadInt();
        if (tStatus == 0)
        {
            Coin = tValue;
            IsOpenAuto = true;
            if (IsPreAuto == true)
            {
                IsAuto = true;
            }
        }
        else if (tStatus == 1)
        {
            string tMsg = ShopIntroduction + Const_Common.GetDataString(60061);
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", tMsg, Const_Common.GetDataString(65111), Button_OpenShop));
        }
        else if (tStatus == 99)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292)));
        }
    }

    public override void Rcv_UseItem()
    {
        
    }

    public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
    {
        byte vKind = vMsg.ReadByte();
        // Kind 5 marks a lottery win, which stops auto play when the lottery auto-stop option is
        // on.
        if (vKind == 5)
        {
            mSlotAutoStop.LottoryGet = true;
        }
        mPrizeMoney = vMsg.ReadULong();
        SaveJPInfo((int)mPrizeMoney);
    }

    /// <summary>
    /// Refreshes the total round count and the bonus counters that the server sends between rounds.
    /// </summary>
    public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
    {
        int tTotalCycle = vMsg.ReadInt();
        ushort tBBNowCount = vMsg.ReadUShort();
        ushort tSBNowCount = vMsg.ReadUShort();
        TotalCycle = tTotalCycle;
        mBBNowCount = tBBNowCount;
        mSBNowCount = tSBNowCount;
        UpdateBonusCount();
    }

    /// <summary>
    /// Reads the grid the reels actually stopped on and works out its prize. If that differs from
    /// the server's prize, auto play is turned off. The prize from the grid is what gets recorded
    /// and sent.
    /// </summary>
    public void StartShine()
    {
        rNewHeroBarPic tPic1 = mBar1.GetBarPic();
        rNewHeroBarPic tPic2 = mBar2.GetBarPic();
        rNewHeroBarPic tPic3 = mBar3.GetBarPic();
        eNewHeroPrize tPrize = GetPrize(tPic1, tPic2, tPic3);
        if (tPrize != Prize)
        {
            IsAuto = false;
        }
        DoRecord(tPrize);
        Send_Stopdown(tPrize);
    }

    /// <summary>
    /// True only outside a bonus when the video has no startup or stop clips. DoBet and DoStopdown
    /// then use the shorter -0.5 start time.
    /// </summary>
    private bool CheckWalkMovie()
    {
        if (CheckIsBonus(mMode, null) == true)
        {
            return false;
        }
        if (mVideoData.StartupCount > 0)
        {
            return false;
        }
        if (mVideoData.Stop1Count > 0)
        {
            return false;
        }
        if (mVideoData.Stop2Count > 0)
        {
            return false;
        }
        if (mVideoData.Stop3Count > 0)
        {
            return false;
        }
        return true;
    }

    private void ResetTest()
    {
        bIntoStart = false;
        bIntoStopDown = false;
        StartCoin = 0;
        StartPrize = 0;
        StartRate = 0;
        StopHaveCoin = 0;
        StopGetCoin = 0;
        StopPrize1 = 0;
        StopMode = 0;
        StopStatus1 = 0;
        StopStatus2 = 0;
        StopEnding = 0;
        StopBonusCount = 0;
    }
    /// <summary>
    /// Builds a record stamped with server time as MM/dd HH:mm and a region-table tag. For example,
    /// RegID 3 and TableID 12 give "03-012".
    /// </summary>
    private void SaveJPInfo(int vJPMoney)   //紀錄各機台彩金資訊
    {
        if (mPrizeList == null)
        {
            mPrizeList = new List<rSlotPrizeRecord>();
        }

        string tDate =  GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" +
                        GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " +
                        GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" +
                        GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        string tRegTable = RegID.ToString("00") + "-" + TableID.ToString("000");
        string tPrizeMoney = (vJPMoney ).ToString();
        string tPrizeDetail = string.Empty;

        tPrizeDetail = "英雄彩金";

        // At 1000 entries every record shifts down one place, dropping the oldest, and the new
        // record takes the last slot, so the count stays at 1000.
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
                    mPrizeList[i] = new rSlotPrizeRecord(tDate, tRegTable, tPrizeDetail, tPrizeMoney);
                }
            }
        }
        else
        {
            mPrizeList.Add(new rSlotPrizeRecord(tDate, tRegTable, tPrizeDetail, tPrizeMoney));
        }

        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Save/";
        string tFileName = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        // The whole list is serialized and rewrites the player's record file each time.
        string tRecordJson = Tools.SerializeObject(mPrizeList.ToArray());
        Tools.Save(tPath, tFileName, Encoding.UTF8.GetBytes(tRecordJson));
    }
}
