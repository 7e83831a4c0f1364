/*
 * Runs a slot machine with fifteen reels and two bonus mini-games, driven by one stage value that
 * every per-frame handler checks. Awake starts InitSlot, which caches UI nodes, loads reel and
 * line materials and audio, and only then sets mIsInitFinish so Update begins. A spin goes from
 * Send_Startup to Rcv_Startup, which spins the reels and asks for a result, and on to
 * Rcv_Stopdown, which fills mLottery and lets TickWheel settle each reel. DoBalance then pays
 * lines through timed delay callbacks until END returns to IDLE. When the server's next mode is 2
 * or 3, CloseDoor, ChangeGameMode and OpenDoor switch to the card-pick or attack bonus, whose
 * rounds also go through Send_Stopdown and Rcv_Stopdown.
 */
using LanmeLor.Memory;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Overrides the OBaseSlot hooks (bet, startup, balance, send and receive) and keeps all the game's
/// progress in mStage, so the order of the checks in Update matters.
/// </summary>
public class OTSGrilsSlot : OBaseSlot
{
    /// <summary>
    /// Control state for the whole game; every handler run from Update returns early unless it
    /// matches, and the only writer is SetStage through the Stage property.
    /// </summary>
    private Const_TSGs.SlotStage mStage = Const_TSGs.SlotStage.IDLE;
    /// <summary>
    /// Next of the 18 line checks (two reading directions for each of the nine paylines) that
    /// DoBalance resumes from; 1 means balancing has not started for this spin.
    /// </summary>
    private byte mNowLine = 1;
    private bool mIsInitFinish;
    private bool mIsOffLine;
    private int mPlayerHaveChip;
    private int mCoinRate;
    private bool mIsLink;
    private bool mIsLast;
    private bool[] mLinkKind;
    /// <summary>
    /// Sum of the line wins paid so far this spin, built by CheckLink and reset by DoInit.
    /// </summary>
    private int mGetPrize;
    /// <summary>
    /// Last nonzero bet multiple, used by DoBet kind 3 and CheckHaveChip when the current multiple
    /// has been cleared to 0.
    /// </summary>
    private byte mBeforeBet;
    /// <summary>
    /// Per-line bet multiple from 0 to 10; a spin costs this times the nine paylines, so 4 costs 36
    /// chips.
    /// </summary>
    private byte mBetMultiple;
    /// <summary>
    /// Scene now running: 1 reels, 2 card pick, 3 attack rounds. DoRunning, UpdateDropGame and
    /// UpdateCutGame each act only in their own mode.
    /// </summary>
    private byte mGameMode;
    /// <summary>
    /// Mode the server says comes next, read in DoInto and Rcv_Stopdown; 1 means the reels, and any
    /// other value sends balancing toward the bonus door sequence.
    /// </summary>
    private byte mNextMode;
    /// <summary>
    /// Stage that HandleDelayByTime or HandleDelayByAnim sets when a delay ends without a callback.
    /// </summary>
    private Const_TSGs.SlotStage mNextStage = Const_TSGs.SlotStage.IDLE;
    /// <summary>
    /// Symbol that fills all fifteen cells (set by CheckAllTheSame), or 0; GetPrizeName uses it for
    /// the record name.
    /// </summary>
    private int All_Index;
    private bool mAutoStop;
    private bool mForcedStop;
    /// <summary>
    /// Seconds left before DoAutoRun starts the next spin in auto mode; -1 means not armed.
    /// </summary>
    private float mAutoStartDelay = -1f;
    /// <summary>
    /// Seconds left on the pending timed delay; -1 means none is pending.
    /// </summary>
    private float mDelayTime = -1f;
    /// <summary>
    /// Whole seconds left on the bonus countdown shown by mTime_Num; -1 stops AutoPlayBonus.
    /// </summary>
    private float mAutoPlayDelay = -1f;
    /// <summary>
    /// Seconds before auto mode picks a card or attacks by itself in a bonus; -1 means not armed.
    /// </summary>
    private float mAutoOpenTime = -1f;
    /// <summary>
    /// Base-game spins counted in Rcv_Stopdown; HandlePool shows the extra figures only once it
    /// reaches 30, and entering a bonus or DoInto resets it.
    /// </summary>
    private int mCycle;
    /// <summary>
    /// Server value read after the reel symbols; HandlePool compares it with 2 to 6 to decide how
    /// many figures, the eyes and the light to show.
    /// </summary>
    private byte mGsGirls;
    /// <summary>
    /// Seconds before UpdateReSendStart sends the startup request again; -1 when not waiting.
    /// </summary>
    private float mReSendStartTime = -1f;
    /// <summary>
    /// Seconds before UpdateReSendStop sends the stop request again; -1 when not waiting.
    /// </summary>
    private float mReSendStopTime = -1f;
    /// <summary>
    /// Serial captured when the first stop request went out, so ReSend_Stopdown can send again
    /// under the same serial.
    /// </summary>
    private byte mReSendSerialNo;
    /// <summary>
    /// Prize history that DoRecord caps at 1000 entries by dropping the oldest.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
    /// <summary>
    /// Callback run when the pending delay ends; when it is set, the callback, not mNextStage,
    /// decides the next stage.
    /// </summary>
    private Action mDelayAction;
    /// <summary>
    /// Real seconds between the last two frames, unaffected by Time.timeScale, fed into CalcSecond
    /// for the bonus countdown.
    /// </summary>
    private float mRealTick;
    /// <summary>
    /// Real seconds gathered toward the next one-second tick of the bonus countdown.
    /// </summary>
    private float mCalcSecond;
    /// <summary>
    /// realtimeSinceStartup at the previous Update, used to derive RealTick.
    /// </summary>
    private float mBeforeTick;
    /// <summary>
    /// Animation polled each frame by HandleDelayByAnim; the delay ends once the clip in
    /// mDelayAnimName stops playing.
    /// </summary>
    private Animation mDelayAnim;
    private string mDelayAnimName;
    private GameObject mGame1;
    private GameObject mGame2;
    private GameObject mGame3;
    private GameObject mFrame;
    private GameObject[] mGirls;
    private GameObject[] mLine;
    private GameObject[] mLink;
    private GameObject[] mReplace;
    private GameObject mBonus;
    private GameObject mBet;
    private UILabel[] mBetLabel;
    private Animation mDoorAnim;
    private GameObject mLine3;
    private GameObject mCloud_Obj;
    private Animation mCloud_Anim;
    private GameObject[] mLantern;
    private TAudio[] mAud_Background;
    private TAudio[] mAud_Button;
    private TAudio[] mAud_Bonus1;
    private TAudio[] mAud_Bonus2;
    private TAudio[] mAud_Prize;
    private GameObject mTime_Obj;
    private UISprite[] mTime_Num;
    private GameObject mGetMoneyArtObj;
    private GameObject mBonusMoneyArtObj;
    private GameObject mBonusNumberObj;
    private OUINum mNum_GetMoneyArt;
    private OUINum2 mNum_BonusMoneyArt;
    private GameObject mHitScore;
    private OUINum2 mNum_Score;
    private OUINum mNum_TSPrize;
    private OUINum2 mNum_Hits;
    private GameObject mJPPrizeEffect;
    private GameObject mLight;
    private GameObject mEyes;
    private bool mIsOpen;
    private int mBonusIdx;
    private int mBonusCnt;
    private Animation[] mCard;
    private UISprite[] mCard_Sprite;
    private Animation mHitAnim;
    private Animation mDieAnim;
    private GameObject mHitEffect;
    private GameObject mDieEffect;
    private GameObject mRole;
    private GameObject mDieAction;
    private GameObject mHitAction;
    private GameObject mRunAction;
    private GameObject[] mFinger;
    private UISprite mDieItem;
    private UISprite mHitItem;
    private GameObject mItemRain;
    private GameObject mRush_Obj;
    private Animation mRush_Anim;
    private GameObject[] mAction_Obj;
    private Animation[] mAction_Anim;
    private GameObject mDefense_Obj;
    private Animation mDefense_Anim;
    private GameObject mCutParticle_Obj;
    private ParticleSystem mCutParticle;
    private GameObject mFight;
    private GameObject mFail;
    private GameObject mSuccess;
    private Animation mFight_Anim;
    private Animation mFail_Anim;
    private Animation mSuccess_Anim;
    private GameObject mBlood_Obj;
    private ParticleSystem mBloodParticle;
    private GameObject mButtonParticle;
    private GameObject TotalScore_Obj;
    private OUINum mNum_TotalScore;
    private GameObject[] mWheels;
    /// <summary>
    /// Scratch material array: it holds the loaded set only until the first spin, after which
    /// TickWheel, UpdateLink, Replace and TurnBack reuse it to edit one reel's materials before
    /// writing them back.
    /// </summary>
    private Material[] mWheelMat;
    /// <summary>
    /// Darker material for each symbol value 1 to 10 (index 0 stays empty), used by UpdateLink for
    /// cells that are not part of a win.
    /// </summary>
    private Material[] mWheelMat_Dark;
    private MeshRenderer[] mWheelMesh;
    /// <summary>
    /// Material for each symbol value, indexed by the value itself; slot 0 holds the material whose
    /// name appears twice in the load list.
    /// </summary>
    private Material[] mBaseWheelMat;
    /// <summary>
    /// Current spin result: one symbol byte per cell plus the win Rate, filled by Rcv_Stopdown.
    /// </summary>
    private rTSGsLottery mLottery;
    /// <summary>
    /// Previous result for each reel. RandomSlotNdx keeps that symbol in the visible slot when the
    /// reel restarts, so the reel does not visibly jump.
    /// </summary>
    private rTSGsLottery mOldLottery;
    /// <summary>
    /// Symbol strip for each of the 15 reels: 11 slots holding values 1 to 10 once each, with the
    /// remaining slot left 0.
    /// </summary>
    private byte[][] mWheelVal;
    /// <summary>
    /// Card chosen in the card bonus, 0 to 3 after Card_Click subtracts one; -1 means no choice
    /// yet.
    /// </summary>
    private int mOpenIdx = -1;
    /// <summary>
    /// Three symbols shown on the cards that were not picked, all different from the won symbol.
    /// </summary>
    private int[] mOtherItem = new int[3];
    /// <summary>
    /// Direction of the running figure: 2 moves toward x 230 with flipped scale, 1 moves toward x
    /// -120.
    /// </summary>
    private byte mFaceDir = 2;
    /// <summary>
    /// Motion phase per reel: 0 stopped, 1 restart, 2 free spin, 3 forced stop, 5 staggered
    /// run-out, 6 result placed, 7 eased final two cells, 8 and 9 small bounce before stopping.
    /// </summary>
    private byte[] mWheelStage = new byte[15];
    /// <summary>
    /// Whole-cell position recorded by TickWheel when a reel stops. The visible result slot is
    /// always (mMemPos + 2) % 11, for example 9 gives slot 0.
    /// </summary>
    private int[] mMemPos = new int[15];
    /// <summary>
    /// Reel angle in cells (0 to 11, one turn); each cell is 360/11, about 32.7 degrees.
    /// </summary>
    private float[] mWheelPos = new float[15];
    /// <summary>
    /// Position from the previous tick; comparing integer parts detects when a reel has just
    /// crossed a cell boundary.
    /// </summary>
    private float[] mOldWheelPos = new float[15];
    /// <summary>
    /// Per-reel phase timer, counted up or down depending on the stage in mWheelStage.
    /// </summary>
    private float[] MAct = new float[15];
    /// <summary>
    /// Set to 1 by DoLink for each payline that has a win; StartLink shows exactly those payline
    /// objects.
    /// </summary>
    private byte[] mLineSts = new byte[9];
    /// <summary>
    /// Winning cells of the last line win, kept so the final TurnBack can replay the replacement
    /// effect on wild cells.
    /// </summary>
    private byte[] mLastSts = new byte[15];
    /// <summary>
    /// For each cell, the symbol kind of the win it belongs to, or 0; CheckIntoBonusGame uses 9 to
    /// mark bonus cells.
    /// </summary>
    private byte[] mLinkSts = new byte[15];
    /// <summary>
    /// Material names by role: row 0 is the load order of 11 reel materials, row 1 gives each
    /// symbol value its position plus one, row 2 is the dark set for values 1 to 10, row 3 is one
    /// material per payline object.
    /// </summary>
    private string[][] mWheelMatName = new string[][]
    {
        new string[] { "UI_Ts_03h_mat", "UI_Ts_02h_mat", "UI_Ts_01h_mat", "UI_Ts_03h_mat", "UI_Ts_10h_mat", "UI_Ts_09h_mat", "UI_Ts_08h_mat", "UI_Ts_07h_mat", "UI_Ts_06h_mat", "UI_Ts_05h_mat", "UI_Ts_04h_mat" },
        new string[] { "UI_Ts_01h_mat", "UI_Ts_02h_mat", "UI_Ts_03h_mat", "UI_Ts_04h_mat", "UI_Ts_05h_mat", "UI_Ts_06h_mat", "UI_Ts_07h_mat", "UI_Ts_08h_mat", "UI_Ts_09h_mat", "UI_Ts_10h_mat" },
        new string[] { "UI_Ts_01b_mat", "UI_Ts_02b_mat", "UI_Ts_03b_mat", "UI_Ts_04b_mat", "UI_Ts_05b_mat", "UI_Ts_06b_mat", "UI_Ts_07b_mat", "UI_Ts_08b_mat", "UI_Ts_09b_mat", "UI_Ts_10b_mat" },
        new string[] { "5_mat", "3_mat", "4_mat", "2_mat", "1_mat", "8_mat", "8_mat", "7_mat", "6_mat" }
    };
    /// <summary>
    /// Node paths of the three lanterns; HandleLantern lights one more per line win.
    /// </summary>
    private string[] mLantern_Name = new string[] { "UI_TS00/D/02/D_P_1", "UI_TS00/D/02/03/D_P_2", "UI_TS00/D/02/03/04/D_P_3" };
    /// <summary>
    /// The nine paylines as five cell indices each; the first three are the runs 0-4, 5-9 and
    /// 10-14, and the others zigzag between them. CheckLink reads each list both ways.
    /// </summary>
    private byte[][] mLine_No = new byte[][]
    {
        new byte[] { 0, 1, 2, 3, 4 },
        new byte[] { 5, 6, 7, 8, 9 },
        new byte[] { 10, 11, 12, 13, 14 },
        new byte[] { 0, 6, 12, 8, 4 },
        new byte[] { 10, 6, 2, 8, 14 },
        new byte[] { 0, 1, 7, 13, 14 },
        new byte[] { 10, 11, 7, 3, 4 },
        new byte[] { 5, 1, 2, 3, 9 },
        new byte[] { 5, 11, 12, 13, 9 }
    };
    /// <summary>
    /// Pay per bet multiple, indexed by symbol value and then by run length. Rows 0 and 9 never
    /// pay, and row 10 pays only five in a row; for example symbol 8 five long pays 600 times the
    /// multiple.
    /// </summary>
    private float[][] mRateList = new float[][]
    {
        new float[7],
        new float[] { 0f, 0f, 0f, 2f, 5f, 20f, 30f },
        new float[] { 0f, 0f, 0f, 3f, 10f, 40f, 60f },
        new float[] { 0f, 0f, 0f, 5f, 15f, 60f, 90f },
        new float[] { 0f, 0f, 0f, 7f, 20f, 80f, 120f },
        new float[] { 0f, 0f, 0f, 10f, 30f, 120f, 180f },
        new float[] { 0f, 0f, 0f, 15f, 40f, 150f, 250f },
        new float[] { 0f, 0f, 0f, 20f, 60f, 200f, 400f },
        new float[] { 0f, 0f, 0f, 50f, 100f, 300f, 600f },
        new float[7],
        new float[] { 0f, 0f, 0f, 0f, 0f, 500f, 0f }
    };
    /// <summary>
    /// Nine opponent objects of the attack bonus, taken in turn through mBonusIdx.
    /// </summary>
    private string[] mB2ObjName = new string[] { "B1_1", "B1_2", "B1_3", "B2_1", "B2_2", "B2_3", "B3_1", "B3_2", "B3_3" };
    /// <summary>
    /// Animation names per group of three opponents, chosen through GetBsNowObjIndex. Entry 0 loops
    /// while waiting, entry 1 plays on a normal hit, entry 2 on the final or counter action.
    /// </summary>
    private string[][] mB2AnimName = new string[][]
    {
        new string[] { "B1_1_1_A", "B1_1_2_A", "B1_1_3_A" },
        new string[] { "B2_1_1_A", "B2_1_2_A", "B2_1_3_A" },
        new string[] { "B3_1_1_A", "B3_1_2_A", "B3_1_3_A" }
    };
    /// <summary>
    /// Shield clips: entry 0 plays when the attack bonus starts and on a counter success, entry 1
    /// on the losing counter.
    /// </summary>
    private string[] mB2RushAnimName = new string[] { "Shield_A1", "Shield_A2" };
    /// <summary>
    /// Clip names matched against loaded AudioClip names in LoadAllAudio; each row lines up index
    /// for index with mAudios_ModelName and with one of the mAud_ arrays.
    /// </summary>
    private string[][] mAudiosName = new string[][]
    {
        new string[] { "Normal", "Bonus1", "Bonus2" },
        new string[] { "BTN_Start", "BTN_Stop", "BTN_Single", "BTN_Max" },
        new string[] { "Click", "Die", "Hit", "Turn" },
        new string[] { "Attack", "Fight", "Fighting", "Fail", "Success", "Lv3" },
        new string[] { "Door", "Girls", "Link", "Prize", "PZ_013" }
    };
    /// <summary>
    /// Child node names under the Audios container that become the audio sources for the matching
    /// clips.
    /// </summary>
    private string[][] mAudios_ModelName = new string[][]
    {
        new string[] { "Aud_Normal", "Aud_Bonus1", "Aud_Bonus2" },
        new string[] { "Aud_BTN_Start", "Aud_BTN_Stop", "Aud_BTN_Single", "Aud_BTN_Max" },
        new string[] { "Aud_Click", "Aud_Die", "Aud_Hit", "Aud_Turn" },
        new string[] { "Aud_Attack", "Aud_Fight", "Aud_Fighting", "Aud_Fail", "Aud_Success", "Aud_Lv3" },
        new string[] { "Aud_Door", "Aud_Girls", "Aud_Link", "Aud_Prize", "Aud_Stop" }
    };
    /// <summary>
    /// Typed view of mUI, which exposes the Coin, Get, Bet, RegID and TableID number displays.
    /// </summary>
    public TUI_TSGirlsSlot UI
    {
        get
        {
            return this.GetUI();
        }
    }
    public bool IsInitFinish
    {
        get
        {
            return this.mIsInitFinish;
        }
    }
    public int CoinRate
    {
        get
        {
            return this.mCoinRate;
        }
        set
        {
            this.mCoinRate = value;
        }
    }
    public int Cycle
    {
        get
        {
            return this.mCycle;
        }
        set
        {
            this.mCycle = value;
        }
    }
    /// <summary>
    /// Win amount of the current result as sent by the server.
    /// </summary>
    public int PrizeRate
    {
        get
        {
            return this.mLottery.Rate;
        }
    }
    public rTSGsLottery Lottery
    {
        get
        {
            return this.mLottery;
        }
    }
    public int PlayerHaveChip
    {
        get
        {
            return this.mPlayerHaveChip;
        }
        set
        {
            this.mPlayerHaveChip = value;
        }
    }
    public bool IsOffLine
    {
        get
        {
            return this.mIsOffLine;
        }
        set
        {
            this.mIsOffLine = value;
        }
    }
    /// <summary>
    /// Writes go through SetStage so that every stage change passes through one method.
    /// </summary>
    public Const_TSGs.SlotStage Stage
    {
        get
        {
            return this.mStage;
        }
        set
        {
            this.SetStage(value);
        }
    }
    public bool AutoStop
    {
        get
        {
            return this.mAutoStop;
        }
        set
        {
            this.mAutoStop = value;
        }
    }
    /// <summary>
    /// Assigning a new setting resets the bonus, cycle and coin counters (see SetSlotAutoStop).
    /// </summary>
    public TTsGsSlotAutoStop SlotAutoStopInfo
    {
        get
        {
            return this.GetSlotAutoStop();
        }
        set
        {
            this.SetSlotAutoStop(value);
        }
    }
    public float CalcSecond
    {
        get
        {
            return mCalcSecond;
        }
        set
        {
            mCalcSecond = value;
        }
    }
    public float RealTick
    {
        get
        {
            return mRealTick;
        }
        set
        {
            mRealTick = value;
        }
    }
    /// <summary>
    /// Resets the local transform, binds the UI, builds the audio sources, then starts the
    /// asynchronous load; Update does nothing until that load sets mIsInitFinish.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        base.transform.localPosition = Vector3.zero;
        base.transform.localEulerAngles = Vector3.zero;
        base.transform.localScale = new Vector3(1f, 1f, 1f);
        this.mUI = GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        this.Init();
        this.InitAudio();
        base.StartCoroutine(this.InitSlot());
    }
    /// <summary>
    /// Clears the cached references and frees the audio sources when the component goes away; the
    /// audio sources are released through Free_Audios, not just dropped.
    /// </summary>
    private void OnDestroy()
    {

        for (int i = 0; i < this.mWheelMat.Length; i++)
        {
            this.mWheelMat[i] = null;
        }
        for (int j = 0; j < this.mWheelMat_Dark.Length; j++)
        {
            this.mWheelMat_Dark[j] = null;
        }
        for (int k = 0; k < this.mWheelMesh.Length; k++)
        {
            this.mWheelMesh[k] = null;
        }
        for (int l = 0; l < this.mWheels.Length; l++)
        {
            this.mWheels[l] = null;
        }
        for (int m = 0; m < this.mBetLabel.Length; m++)
        {
            this.mBetLabel[m] = null;
        }
        for (int n = 0; n < this.mGirls.Length; n++)
        {
            this.mGirls[n] = null;
        }
        for (int num = 0; num < this.mLine.Length; num++)
        {
            this.mLine[num] = null;
        }
        for (int num2 = 0; num2 < this.mLink.Length; num2++)
        {
            this.mLink[num2] = null;
        }
        for (int num3 = 0; num3 < this.mCard.Length; num3++)
        {
            this.mCard[num3] = null;
        }
        for (int num4 = 0; num4 < this.mCard_Sprite.Length; num4++)
        {
            this.mCard_Sprite[num4] = null;
        }
        for (int num5 = 0; num5 < this.mReplace.Length; num5++)
        {
            this.mReplace[num5] = null;
        }
        for (int num6 = 0; num6 < this.mFinger.Length; num6++)
        {
            this.mFinger[num6] = null;
        }
        for (int num7 = 0; num7 < this.mLantern.Length; num7++)
        {
            this.mLantern[num7] = null;
        }
        this.mBet = null;
        this.mHitScore = null;
        this.mNum_Score = null;
        this.mNum_Hits = null;
        this.mDieAnim = null;
        this.mHitAnim = null;
        this.mHitEffect = null;
        this.mDieEffect = null;
        this.mDieAction = null;
        this.mHitAction = null;
        this.mRunAction = null;
        this.mRole = null;
        this.mDieItem = null;
        this.mHitItem = null;
        this.mItemRain = null;
        this.mCloud_Obj = null;
        this.mCloud_Anim = null;
        for (int num8 = 0; num8 < this.mAction_Anim.Length; num8++)
        {
            this.mAction_Anim[num8] = null;
        }
        for (int num9 = 0; num9 < this.mAction_Obj.Length; num9++)
        {
            this.mAction_Obj[num9] = null;
        }
        this.mDefense_Anim = null;
        this.mDefense_Obj = null;
        this.mRush_Anim = null;
        this.mRush_Obj = null;
        this.mCutParticle = null;
        this.mCutParticle_Obj = null;
        this.mBlood_Obj = null;
        this.mBloodParticle = null;
        this.mButtonParticle = null;
        this.mFight = null;
        this.mFight_Anim = null;
        this.mFail = null;
        this.mFight_Anim = null;
        this.mSuccess = null;
        this.mSuccess_Anim = null;
        this.mNum_TotalScore = null;
        this.TotalScore_Obj = null;
        for (int num10 = 0; num10 < this.mTime_Num.Length; num10++)
        {
            this.mTime_Num[num10] = null;
        }
        this.mTime_Obj = null;
        this.mNum_GetMoneyArt = null;
        this.mGetMoneyArtObj = null;
        this.mNum_TSPrize = null;
        this.mNum_BonusMoneyArt = null;
        this.mBonusNumberObj = null;
        this.mBonusMoneyArtObj = null;
        this.mJPPrizeEffect = null;
        this.mLight = null;
        this.mEyes = null;
        this.mBonus = null;
        this.mFrame = null;
        this.mLine3 = null;
        this.mGame1 = null;
        this.mGame2 = null;
        this.mGame3 = null;
        this.Free_Audios();
        this.mDelayAnim = null;
        this.mPrizeList.Clear();
        this.mPrizeList.TrimExcess();
        this.mPrizeList = null;
    }
    /// <summary>
    /// Runs once as a coroutine. It creates the result holders, caches UI nodes, loads the material
    /// bundle, registers the buttons, loads the five audio groups one after another, and finally
    /// clears the bet and sets mIsInitFinish.
    /// </summary>
    private IEnumerator InitSlot()
    {
        this.mLottery = new rTSGsLottery(true);
        this.mOldLottery = new rTSGsLottery(true);
        // Fifteen reel strips, one per cell of the result.
        this.mWheelVal = new byte[15][];
        // One flag per symbol value 0 to 10, so CheckLink pays each kind only once per balance
        // step.
        this.mLinkKind = new bool[11];
        this.mGameMode = 1;
        // Every reel starts with symbol 1 as its previous result, so the first spin keeps symbol 1
        // in the visible slot.
        for (int i = 0; i < this.mOldLottery.Lottery.Length; i++)
        {
            this.mOldLottery.Lottery[i] = 1;
        }
        this.ClearLinkKind();
        this.LoadSlotComponent();
        string IOPath = "file://" + Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TSGirlsSlot/Mats/" + "Mat_Slot" + ".unity3d";
        // Builds a file URI from the local resources path so WWW can read the bundle from disk.
        IOPath = new Uri(IOPath).AbsoluteUri;
        WWW www = new WWW(IOPath);
        if (www == null)
        {
            Debug.Log("Not Load ");
        }
        // Waits until the bundle is read; the material loaders below need its contents.
        yield return www;
        if (www != null)
        {
            this.LoadWheel(www);
            this.LoadLine(www);
            this.LoadLine3(www);
        }
        // Unloading with false drops the bundle but keeps the materials already taken from it,
        // which the reels and lines still use.
        www.assetBundle.Unload(false);
        www.Dispose();
        this.LoadPool();
        this.LoadCutGameParticle();
        this.LoadButton();
        yield return base.StartCoroutine(this.LoadAllAudio("Aud_Background"));
        yield return base.StartCoroutine(this.LoadAllAudio("Aud_Button"));
        yield return base.StartCoroutine(this.LoadAllAudio("Aud_Bonus1"));
        yield return base.StartCoroutine(this.LoadAllAudio("Aud_Bonus2"));
        yield return base.StartCoroutine(this.LoadAllAudio("Aud_Prize"));
        this.LoadPrizeRecord();
        // Setting a fresh auto-stop setting also resets the auto counters through the property
        // setter.
        this.SlotAutoStopInfo = new TTsGsSlotAutoStop();
        this.UI.Bet.Value = 0;
        // Bet kind 4 clears the multiple to 0, so nothing is staked until the player bets.
        this.DoBet((byte)4);
        this.mIsInitFinish = true;
        yield break;
    }
    /// <summary>
    /// Replaces the four button sprites, the prize label and several captions with versions whose
    /// names end in the role manager's language suffix; language kind 1 keeps the defaults.
    /// </summary>
    private void SetPic()
    {
        if (GameInfo.LangKind == 1)
        {
            return;
        }
        GameObject gameObject = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/Button01").gameObject;
        UIButton component = gameObject.GetComponent<UIButton>();
        string langSpr = GameInfo.RoleMgr.LanguageString;
        component.normalSprite = "q01" + langSpr;
        component.pressedSprite = "q02" + langSpr;
        gameObject.transform.Find("Background").GetComponent<UISprite>().spriteName = "q01" + langSpr;
        GameObject gameObject2 = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/Button02").gameObject;
        UIButton component2 = gameObject2.GetComponent<UIButton>();
        component2.normalSprite = "p01" + langSpr;
        component2.pressedSprite = "p02" + langSpr;
        gameObject2.transform.Find("Background").GetComponent<UISprite>().spriteName = "p01" + langSpr;
        GameObject gameObject3 = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/Button03").gameObject;
        UIButton component3 = gameObject3.GetComponent<UIButton>();
        component3.normalSprite = "o01" + langSpr;
        component3.pressedSprite = "o02" + langSpr;
        gameObject3.transform.Find("Background").GetComponent<UISprite>().spriteName = "o01" + langSpr;
        GameObject gameObject4 = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/Button04").gameObject;
        UIButton component4 = gameObject4.GetComponent<UIButton>();
        component4.normalSprite = "n01" + langSpr;
        component4.pressedSprite = "n02" + langSpr;
        gameObject4.transform.Find("Background").GetComponent<UISprite>().spriteName = "n01" + langSpr;
        UISprite component5 = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/PrizeMoney/TU").GetComponent<UISprite>();
        component5.spriteName = "T_U" + langSpr;
        component5.width = 128;
        component5.height = 64;
        this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/PrizeMoney/TU").transform.localPosition = new Vector3(-12f, 3f);
        this.mUI.FindChild("Panel_TsSlot/InfoContainer/SlotInfo").GetComponent<UISprite>().spriteName = "UI_BACK" + langSpr;
        this.mUI.FindChild("Panel_TsSlot/UI_TS00/Damage/D").GetComponent<UISprite>().spriteName = "D" + langSpr;
        this.mUI.FindChild("Panel_TsSlot/UI_TS00/Score/Hurt").GetComponent<UISprite>().spriteName = "hurt" + langSpr;
        this.mUI.FindChild("Panel_TsSlot/UI_TS00/GetMoneyArt/TextSprite").GetComponent<UISprite>().spriteName = "Get gold" + langSpr;
        this.mUI.FindChild("Item_TsSlot/UI_TS03/Failure").gameObject.SetActive(false);
        this.mUI.FindChild("Item_TsSlot/UI_TS03/Success").gameObject.SetActive(false);
    }
    /// <summary>
    /// Finds and caches every node the games use, and sets the starting visibility: reels shown,
    /// both bonus scenes hidden, and score art hidden by scaling to zero so TweenScale can later
    /// grow it into view.
    /// </summary>
    private void LoadSlotComponent()
    {
        this.mGame1 = this.mUI.FindChild("Item_TsSlot/UI_TS01");
        this.mGame1.SetActive(true);
        this.mGame2 = this.mUI.FindChild("Item_TsSlot/UI_TS02");
        this.mGame2.SetActive(false);
        this.mGame3 = this.mUI.FindChild("Item_TsSlot/UI_TS03");
        this.mGame3.SetActive(false);
        this.mFrame = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01");
        this.mCloud_Obj = this.mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/P6");
        this.mCloud_Anim = this.mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/P6").GetComponent<Animation>();
        this.mCloud_Anim.wrapMode = WrapMode.Once;
        this.mCloud_Obj.SetActive(false);
        this.mLantern = new GameObject[3];
        for (int i = 0; i < this.mLantern.Length; i++)
        {
            this.mLantern[i] = this.mUI.FindChild("Panel_TsSlot/" + mLantern_Name[i]);
            this.mLantern[i].SetActive(false);
        }
        this.mGirls = new GameObject[4];
        for (int j = 0; j < this.mGirls.Length; j++)
        {
            this.mGirls[j] = this.mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/B0" + (j + 1).ToString());
            this.mGirls[j].SetActive(false);
        }
        this.mLight = this.mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/P07/01");
        this.mLight.SetActive(false);
        this.mEyes = this.mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/P07/Eyes");
        this.mEyes.SetActive(false);
        this.mBet = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/Bet");
        // Eighteen bet labels, nine from the RI group followed by nine from the LI group;
        // SetBetNum writes the same multiple to all of them.
        this.mBetLabel = new UILabel[18];
        int num = 0;
        for (int k = 0; k <= 1; k++)
        {
            for (int l = 1; l < 10; l++)
            {
                string text = "";
                if (k == 0)
                {
                    text = "RI0" + l.ToString() + "/L01";
                }
                else
                {
                    text = "LI0" + l.ToString() + "/L01";
                }
                this.mBetLabel[num] = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/Bet/" + text).GetComponent<UILabel>();
                num++;
            }
        }
        this.mLine = new GameObject[9];
        for (int m = 0; m < 9; m++)
        {
            this.mLine[m] = this.mUI.FindChild("Item_TsSlot/UI_TS01/P/Line/Line_k/Line" + (m + 1).ToString() + "_k");
            this.mLine[m].SetActive(false);
        }
        this.mLine3 = this.mUI.FindChild("Item_TsSlot/UI_TS01/P/LINE3");
        this.mLine3.SetActive(false);
        this.mBonus = this.mUI.FindChild("Item_TsSlot/UI_TS01/P/Bonus");
        this.mBonus.SetActive(false);
        this.mLink = new GameObject[15];
        // Link frames are named 01 to 15, so numbers below 10 get a leading zero.
        for (int n = 0; n < 15; n++)
        {
            string text2 = (n + 1).ToString();
            if (n < 9)
            {
                text2 = "0" + text2;
            }
            this.mLink[n] = this.mUI.FindChild("Item_TsSlot/UI_TS01/P/Line2/" + text2);
            this.mLink[n].SetActive(false);
        }
        this.mReplace = new GameObject[15];
        for (int num2 = 0; num2 < 15; num2++)
        {
            string text3 = (num2 + 1).ToString();
            if (num2 < 9)
            {
                text3 = "Replace_0" + text3;
            }
            else
            {
                text3 = "Replace_" + text3;
            }
            this.mReplace[num2] = this.mUI.FindChild("Item_TsSlot/UI_TS01/P/Replace/" + text3);
            // Replacement particles play once, so showing the object again replays the burst.
            this.mReplace[num2].GetComponent<ParticleSystem>().loop = false;
            this.mReplace[num2].SetActive(false);
        }
        this.mCard = new Animation[4];
        this.mCard_Sprite = new UISprite[4];
        for (int num3 = 0; num3 < this.mCard.Length; num3++)
        {
            this.mCard[num3] = this.mUI.FindChild("Item_TsSlot/UI_TS02/CARD/" + (num3 + 1).ToString()).GetComponent<Animation>();
            // ClampForever holds each card on its last flipped frame until InitDropGame or
            // ResetRun rewinds it.
            this.mCard[num3].wrapMode = WrapMode.ClampForever;
            this.mCard_Sprite[num3] = this.mUI.FindChild("Item_TsSlot/UI_TS02/CARD/" + (num3 + 1).ToString() + "/I/01").GetComponent<UISprite>();
        }
        this.mDieItem = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001/P2/T1/01").GetComponent<UISprite>();
        this.mHitItem = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001/P3/T2/01").GetComponent<UISprite>();
        this.mItemRain = this.mUI.FindChild("Item_TsSlot/UI_TS02/P1");
        this.mItemRain.SetActive(false);
        this.mRole = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001");
        this.mHitAnim = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001/P3").GetComponent<Animation>();
        this.mDieAnim = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001/P2").GetComponent<Animation>();
        this.mHitEffect = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001/P3");
        this.mDieEffect = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001/P2");
        this.mDieAction = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001/D1E");
        this.mHitAction = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001/Dizzy");
        this.mRunAction = this.mUI.FindChild("Item_TsSlot/UI_TS02/B001/RUN");
        this.mHitScore = this.mUI.FindChild("Panel_TsSlot/UI_TS00/Score");
        // Number displays are added at run time and set up with a sprite prefix and alignment
        // before use.
        this.mNum_Score = this.mUI.FindChild("Panel_TsSlot/UI_TS00/Score/Number").AddComponent<OUINum2>();
        this.mNum_Score.Init("bonus_NO_", eNumKind.HIDE, 0, 0, eNumAligh.Left);
        this.mHitScore.transform.localScale = Vector3.zero;
        this.mTime_Num = new UISprite[2];
        this.mTime_Obj = this.mUI.FindChild("Panel_TsSlot/UI_TS00/Time").gameObject;
        this.mTime_Obj.transform.localPosition = new Vector3(70f, 120f, 0f);
        this.mTime_Num[0] = this.mUI.FindChild("Panel_TsSlot/UI_TS00/Time/Num_0").GetComponent<UISprite>();
        this.mTime_Num[1] = this.mUI.FindChild("Panel_TsSlot/UI_TS00/Time/Num_1").GetComponent<UISprite>();
        this.mTime_Obj.SetActive(false);
        this.mJPPrizeEffect = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/ALLBDU");
        this.mJPPrizeEffect.SetActive(false);
        this.TotalScore_Obj = this.mUI.FindChild("Panel_TsSlot/UI_TS00/Damage");
        this.mNum_TotalScore = this.mUI.FindChild("Panel_TsSlot/UI_TS00/Damage/Number").AddComponent<OUINum>();
        this.mNum_TotalScore.Init("D_", eNumKind.ALL, 0, 0);
        this.TotalScore_Obj.transform.localScale = Vector3.zero;
        this.mGetMoneyArtObj = this.mUI.FindChild("Panel_TsSlot/UI_TS00/GetMoneyArt");
        this.mNum_GetMoneyArt = this.mGetMoneyArtObj.transform.Find("Number").gameObject.AddComponent<OUINum>();
        this.mGetMoneyArtObj.GetComponent<UIPanel>().depth = 30;
        this.mNum_GetMoneyArt.Init("Get gold", eNumKind.HIDE, 0, 0);
        this.mGetMoneyArtObj.transform.localPosition = new Vector3(-70f, -70f, 0f);
        this.mGetMoneyArtObj.transform.localScale = Vector3.zero;
        this.mNum_Hits = this.mUI.FindChild("Panel_TsSlot/UI_TS00/BonusMoneyArt/HITS/Number").AddComponent<OUINum2>();
        this.mNum_Hits.Init("Get gold", eNumKind.HIDE, 0, 0, eNumAligh.Left);
        this.mBonusMoneyArtObj = this.mUI.FindChild("Panel_TsSlot/UI_TS00/BonusMoneyArt");
        this.mBonusNumberObj = this.mUI.FindChild("Panel_TsSlot/UI_TS00/BonusMoneyArt/Number");
        this.mNum_BonusMoneyArt = this.mBonusMoneyArtObj.transform.Find("Number").gameObject.AddComponent<OUINum2>();
        this.mNum_BonusMoneyArt.Init("Get gold", eNumKind.HIDE, 0, 0, eNumAligh.Left);
        this.mBonusMoneyArtObj.transform.localScale = Vector3.zero;
        this.mAction_Obj = new GameObject[9];
        this.mAction_Anim = new Animation[9];
        for (int num4 = 0; num4 < this.mAction_Obj.Length; num4++)
        {
            // Each of the nine opponent nodes provides both its GameObject and its Animation.
            this.mAction_Obj[num4] = this.mUI.FindChild("Item_TsSlot/UI_TS03/" + this.mB2ObjName[num4]).gameObject;
            this.mAction_Anim[num4] = this.mUI.FindChild("Item_TsSlot/UI_TS03/" + this.mB2ObjName[num4]).GetComponent<Animation>();
        }
        this.mDefense_Obj = this.mUI.FindChild("Item_TsSlot/UI_TS03/Defense").gameObject;
        this.mDefense_Anim = this.mUI.FindChild("Item_TsSlot/UI_TS03/Defense/Defense_1").GetComponent<Animation>();
        this.mRush_Obj = this.mUI.FindChild("Item_TsSlot/UI_TS03/RUSH").gameObject;
        this.mRush_Anim = this.mUI.FindChild("Item_TsSlot/UI_TS03/RUSH").GetComponent<Animation>();
        this.mRush_Anim.wrapMode = WrapMode.Once;
        this.mCutParticle_Obj = this.mUI.FindChild("Item_TsSlot/UI_TS03/ATKi_P/P01").gameObject;
        this.mCutParticle = this.mUI.FindChild("Item_TsSlot/UI_TS03/ATKi_P/P01").GetComponent<ParticleSystem>();
        this.mCutParticle.loop = false;
        this.mBlood_Obj = this.mUI.FindChild("Item_TsSlot/UI_TS03/ATKi_P/P02").gameObject;
        this.mBloodParticle = this.mUI.FindChild("Item_TsSlot/UI_TS03/ATKi_P/P02").GetComponent<ParticleSystem>();
        this.mBloodParticle.loop = false;
        this.mButtonParticle = this.mUI.FindChild("Item_TsSlot/UI_TS03/Buttn/Particle").gameObject;
        this.mFight = this.mUI.FindChild("Item_TsSlot/UI_TS03/Fight").gameObject;
        this.mFight_Anim = this.mFight.GetComponent<Animation>();
        this.mFight_Anim.wrapMode = WrapMode.Once;
        // Failure and success banners use the node whose name ends in the language suffix.
        this.mFail = this.mUI.FindChild("Item_TsSlot/UI_TS03/Failure" + GameInfo.RoleMgr.LanguageString).gameObject;
        this.mFail_Anim = this.mFail.GetComponent<Animation>();
        this.mFail_Anim.wrapMode = WrapMode.Once;
        this.mSuccess = this.mUI.FindChild("Item_TsSlot/UI_TS03/Success" + GameInfo.RoleMgr.LanguageString).gameObject;
        this.mSuccess_Anim = this.mSuccess.GetComponent<Animation>();
        this.mSuccess_Anim.wrapMode = WrapMode.Once;
        this.mDoorAnim = this.mUI.FindChild("Panel_TsSlot/UI_TS00/Door").GetComponent<Animation>();
        this.mDoorAnim.wrapMode = WrapMode.Once;
        this.mUI.FindChild("Item_TsSlot/UI_TS02/CARD/F").GetComponent<Animation>().wrapMode = WrapMode.Loop;
        this.mFinger = new GameObject[4];
        for (int num5 = 0; num5 < this.mFinger.Length; num5++)
        {
            this.mFinger[num5] = this.mUI.FindChild("Item_TsSlot/UI_TS02/CARD/F/F" + (num5 + 1).ToString()).gameObject;
        }
        this.mNum_TSPrize = this.mUI.FindChild("Panel_TsSlot/UI_TS00/01/PrizeMoney/Number").gameObject.AddComponent<OUINum>();
        this.mNum_TSPrize.Init("Get gold", eNumKind.ALL, 0, 0);
    }
    /// <summary>
    /// Loads 11 reel materials in load order and files each under its symbol value in
    /// mBaseWheelMat, for example the material listed fifth in row 1 lands at index 5. A repeated
    /// name fills index 0 instead. Each reel then gets the full set and a random strip.
    /// </summary>
    private void LoadWheel(WWW awww)
    {
        this.mWheelMesh = new MeshRenderer[15];
        this.mWheels = new GameObject[15];
        this.mWheelMat = new Material[11];
        this.mWheelMat_Dark = new Material[11];
        this.mBaseWheelMat = new Material[11];
        for (int i = 0; i < 11; i++)
        {
            this.mWheelMat[i] = (awww.assetBundle.LoadAsset(mWheelMatName[0][i]) as Material);
            if (i > 0)
            {
                // Dark materials are stored one index higher than row 2, so dark index 1 is the
                // first dark material and index 0 stays empty.
                this.mWheelMat_Dark[i] = (awww.assetBundle.LoadAsset(mWheelMatName[2][i - 1]) as Material);
            }
            int wheelMatNameIdx = this.GetWheelMatNameIdx(this.mWheelMat[i].name);
            if (wheelMatNameIdx != -1)
            {
                if (this.mBaseWheelMat[wheelMatNameIdx] == null)
                {
                    this.mBaseWheelMat[wheelMatNameIdx] = this.mWheelMat[i];
                }
                else
                {
                    this.mBaseWheelMat[0] = this.mWheelMat[i];
                }
            }
        }
        for (int j = 0; j < 15; j++)
        {
            string text = "Item_TsSlot/UI_TS01/Item_TS/whell/whell_01h_" + (j + 1).ToString();
            this.mWheelMesh[j] = this.mUI.FindChild(text).GetComponent<MeshRenderer>();
            this.mWheelMesh[j].materials = this.mWheelMat;
            this.mWheels[j] = this.mUI.FindChild(text);
            this.mWheelVal[j] = new byte[11];
            // Keep value 0 places all ten symbols at random.
            this.RandomSlotNdx(j, 0);
        }
    }
    /// <summary>
    /// Gives each of the nine payline objects its own material from row 3.
    /// </summary>
    private void LoadLine(WWW awww)
    {
        for (int i = 0; i < 9; i++)
        {
            Material material = awww.assetBundle.LoadAsset(this.mWheelMatName[3][i]) as Material;
            string text = "Item_TsSlot/UI_TS01/P/Line/Line_k/Line" + (i + 1).ToString() + "_k";
            this.mUI.FindChild(text).GetComponent<MeshRenderer>().material = material;
        }
    }
    /// <summary>
    /// Puts the same material on all fifteen cells of the whole-screen highlight.
    /// </summary>
    private void LoadLine3(WWW awww)
    {
        Material material = awww.assetBundle.LoadAsset("Line3_mat") as Material;
        for (int i = 1; i <= 15; i++)
        {
            string text = "Item_TsSlot/UI_TS01/P/LINE3/" + i.ToString();
            this.mUI.FindChild(text).GetComponent<MeshRenderer>().material = material;
        }
    }
    /// <summary>
    /// Returns the 1-based position of a name in row 1, which is the symbol value that name stands
    /// for, or -1 if it is not listed.
    /// </summary>
    private int GetWheelMatNameIdx(string vMatName)
    {
        for (int i = 0; i < this.mWheelMatName[1].Length; i++)
        {
            if (vMatName == this.mWheelMatName[1][i])
            {
                return i + 1;
            }
        }
        return -1;
    }
    private void LoadPool()
    {
        string name = "Item_TsSlot/UI_TS01/TS_Panl/Back/P05";
        this.mUI.FindChild(name).GetComponent<ParticleSystem>();
    }
    private void LoadCutGameParticle()
    {
        this.mUI.FindChild("Item_TsSlot/UI_TS03/ATKi_P/P02/02").GetComponent<ParticleSystem>();
    }
    /// <summary>
    /// Buttons 1 to 4 and cards 1 to 4 share one handler each, told apart by the byte passed with
    /// the click.
    /// </summary>
    private void LoadButton()
    {
        string str = "Panel_TsSlot/UI_TS00/01/";
        for (int i = 1; i <= 4; i++)
        {
            this.mUI.OnUIClick(str + "Button0" + i.ToString(), new OnUIClickEvent(this.Button_Click), (byte)i);
            this.mUI.OnUIClick("Item_TsSlot/UI_TS02/CARD/" + i.ToString(), new OnUIClickEvent(this.Card_Click), (byte)i);
        }
        this.mUI.OnUIClick("Item_TsSlot/UI_TS03/Buttn/Image Button", new OnUIClickEvent(this.Attack_Click), null);
    }
    /// <summary>
    /// Player buttons, ignored while auto play runs: 1 raises the bet by one, 2 sets the maximum
    /// bet, 3 stops the reels early, 4 starts a spin. Bet buttons work only in IDLE.
    /// </summary>
    private void Button_Click(object vObject)
    {
        byte contral = (byte)vObject;
        if (this.IsAuto)
        {
            return;
        }
        switch (contral)
        {
            case 1:
                if (!this.CheckCanBet())
                {
                    return;
                }
                this.mAud_Button[2].Play();
                this.DoBet((byte)1);
                break;
            case 2:
                if (!this.CheckCanBet())
                {
                    return;
                }
                this.mAud_Button[3].Play();
                this.DoBet((byte)2);
                break;
            case 3:
                this.SetForcedStop(true);
                break;
            case 4:
                if (!this.CheckCanStartup())
                {
                    return;
                }
                this.mAud_Button[0].Play();
                this.DoStartup();
                break;
        }
    }
    /// <summary>
    /// Handles a card pick in the card bonus. The pick counts only in BS1_Start and only once per
    /// round, guarded by mIsOpen. It stops the countdown and turns the 1-based card number into
    /// mOpenIdx. Offline play opens the card at once; online play waits for Rcv_Stopdown to call
    /// Card_Open.
    /// </summary>
    private void Card_Click(object vObject)
    {
        if (this.Stage != Const_TSGs.SlotStage.BS1_Start)
        {
            return;
        }
        if (this.mIsOpen)
        {
            return;
        }
        this.mAud_Bonus1[0].Play();
        this.mTime_Obj.SetActive(false);
        this.mAutoPlayDelay = -1f;
        this.mAutoOpenTime = -1f;
        byte b = (byte)vObject;
        if (b > 0)
        {
            b -= 1;
        }
        this.mOpenIdx = b;
        if (this.mIsOffLine)
        {
            this.mBonusIdx = UnityEngine.Random.Range(1, 9);
            this.mIsOpen = true;
            this.Card_Open();
            return;
        }
        this.mIsOpen = true;
        Send_Stopdown( null);
    }
    /// <summary>
    /// Shows the result of a card pick. The chosen card gets the won symbol and the other three get
    /// different symbols. mNextMode decides whether this hit ends the bonus. The chosen card flips
    /// at once, the rest after 0.2 s, and DropAction runs after 0.5 s.
    /// </summary>
    private void Card_Open()
    {
        this.mBonusIdx = this.GetCardIndex();
        List<int> list = new List<int>();
        for (int i = 1; i <= 8; i++)
        {
            if (i != this.mBonusIdx)
            {
                list.Add(i);
            }
        }
        // Each pick is removed from the list, so the three symbols on the other cards are all
        // different and never equal the won symbol.
        for (int j = 0; j < 3; j++)
        {
            int index = UnityEngine.Random.Range(1, list.Count);
            this.mOtherItem[j] = list[index];
            list.RemoveAt(index);
        }
        list.Clear();
        int num = 0;
        for (int k = 0; k < 4; k++)
        {
            if (this.mOpenIdx == (byte)k)
            {
                this.mCard_Sprite[k].spriteName = "0" + this.mBonusIdx.ToString();
            }
            else
            {
                this.mCard_Sprite[k].spriteName = "0" + this.mOtherItem[num];
                num++;
            }
        }
        if (this.mIsOffLine)
        {
            // Offline play decides at random (1 or 2) whether this pick ends the bonus.
            this.mNextMode = (byte)UnityEngine.Random.Range(1, 3);
        }
        // Next mode 1 means this is the last pick: the figure goes down (die effect) and the bonus
        // then ends.
        if (this.mNextMode == 1)
        {
            this.mDieItem.spriteName = "0" + this.mBonusIdx.ToString();
            this.mIsLast = true;
        }
        else
        {
            this.mHitItem.spriteName = "0" + this.mBonusIdx.ToString();
            this.mIsLast = false;
        }
        this.mCard[this.mOpenIdx]["B2_CARD1_A"].speed = 1f;
        this.mCard[this.mOpenIdx].Play("B2_CARD1_A");
        this.mAud_Bonus1[3].Play();
        base.StartCoroutine(this.OpenOtherCard((byte)this.mOpenIdx));
        this.SetDelayByTime(Const_TSGs.SlotStage.None, 0.5f, new Action(this.DropAction));
    }
    /// <summary>
    /// Turns the first lottery value into the symbol shown on the card; for example 50 gives symbol
    /// 1 and 200 gives symbol 2, and any value not listed gives 3.
    /// </summary>
    private int GetCardIndex()
    {
        int cards = mLottery.Lottery[0];
        switch (cards)
        {
            case 5:
                return 3;
            case 10:
                return 5;
            case 15:
                return 8;
            case 20:
                return 4;
            case 30:
                return 6;
            case 50:
                return 1;
            case 100:
                return 7;
            case 200:
                return 2;
            default:
                return 3;
        }
    }
    /// <summary>
    /// Hides the pointer on every card except the chosen one, then flips those cards 0.2 s later.
    /// </summary>
    private IEnumerator OpenOtherCard(byte vIndex)
    {
        for (int i = 0; i < this.mFinger.Length; i++)
        {
            if (i != vIndex)
            {
                this.mFinger[i].SetActive(false);
            }
        }
        yield return new WaitForSeconds(0.2f);
        for (int j = 0; j < this.mCard.Length; j++)
        {
            if (j != vIndex)
            {
                this.mCard[j]["B2_CARD1_A"].speed = 1f;
                this.mCard[j].Play("B2_CARD1_A");
            }
        }
        yield break;
    }
    protected override void Start()
    {
    }
    /// <summary>
    /// Frame order matters: timed and animation delays run first, so a callback that changes the
    /// stage affects the reel, end, bonus and resend handlers in the same frame. RealTick is
    /// measured on the real clock so the bonus countdown ignores time scaling.
    /// </summary>
    protected override void Update()
    {
        if (!this.mIsInitFinish)
        {
            return;
        }
        this.RealTick = Time.realtimeSinceStartup - this.mBeforeTick;
        this.mBeforeTick = Time.realtimeSinceStartup;
        base.Update();
        this.HandelDelay();
        this.DoRunning();
        this.DoEnd();
        this.UpdateDropGame();
        this.UpdateCutGame();
        this.UpdateReSendStart();
        this.UpdateReSendStop();
    }
    protected override void Init()
    {
        
    }
    /// <summary>
    /// Switches the auto-play button sprite. In the reel game, turning auto on arms a 1 s start
    /// delay and presses start. In either bonus, it arms the automatic pick or attack after 2 s.
    /// </summary>
    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        if (!vIsAuto)
        {
            this.mUI.FindChild("Panel_TsSlot/UI_TS00/Button_Auto/Background").GetComponent<UISprite>().spriteName = "e01";
            return;
        }
        this.mUI.FindChild("Panel_TsSlot/UI_TS00/Button_Auto/Background").GetComponent<UISprite>().spriteName = "e02";
        byte b = this.mGameMode;
        if (b != 1)
        {
            if (b != 2 && b != 3)
            {
                return;
            }
        }
        else
        {
            this.mAutoStartDelay = 1f;
            Button_Click((byte)4);
            return;
        }
        this.mAutoOpenTime = 2f;
    }
    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);
        if (this.UI.RegID != null)
        {
            this.UI.RegID.Value = (int)vRegID;
        }
    }
    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);
        if (this.UI.TableID != null)
        {
            this.UI.TableID.Value = vTableID;
        }
    }
    private TUI_TSGirlsSlot GetUI()
    {
        return (TUI_TSGirlsSlot)this.mUI;
    }
    public override bool CheckCanStopdown()
    {
        return true;
    }
    /// <summary>
    /// Balancing is only allowed once all reels have stopped and the stage is GOAL.
    /// </summary>
    public override bool CheckCanBalance()
    {
        return this.Stage == Const_TSGs.SlotStage.GOAL;
    }
    public override bool CheckCanChangeCoin()
    {
        return true;
    }
    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        return true;
    }
    public override bool CheckIsBonusOver(object vValue = null)
    {
        return true;
    }
    public override bool CheckCanAutoRun()
    {
        return IsAuto && Stage == Const_TSGs.SlotStage.IDLE;
    }
    public override bool CheckCanBet()
    {
        if (this.Stage != Const_TSGs.SlotStage.IDLE)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// A spin needs the IDLE stage, a current or previous bet, and enough chips. When chips are
    /// short, DoRate is called and the spin is refused.
    /// </summary>
    public override bool CheckCanStartup()
    {
        if (this.Stage != Const_TSGs.SlotStage.IDLE)
        {
            return false;
        }
        if (!this.CheckBetRecord())
        {
            return false;
        }
        if (!this.CheckHaveChip())
        {
            this.DoRate();
            return false;
        }
        return true;
    }
    /// <summary>
    /// Uses the previous bet when the current multiple is 0; for example a previous bet of 3 needs
    /// at least 27 chips.
    /// </summary>
    private bool CheckHaveChip()
    {
        int num = (int)this.mBetMultiple;
        if (num == 0)
        {
            num = (int)this.mBeforeBet;
        }
        return this.mPlayerHaveChip >= num * 9;
    }

    /// <summary>
    /// Applies the entry data: bet multiple first, then next mode, read in that order. Also
    /// refreshes the jackpot number, makes sure a repeat bet exists, resets the cycle and figure
    /// counters, and shows the cloud when the reel game is next.
    /// </summary>
    public override void DoInto(object vValue = null){
        ByteArrayBuffer buff = (ByteArrayBuffer)vValue;
        mBetMultiple = buff.ReadByte();
        mNextMode = buff.ReadByte();
        SetPrize(7, GameInfo.JPMgr.TsGirlsPrize);
        if (this.mBetMultiple == 0)
        {
            this.mBeforeBet = 1;
        }
        this.Cycle = 0;
        this.mGsGirls = 0;
        this.SetBetNum();
        if (this.mNextMode == 1)
        {
            base.StartCoroutine(this.ShowCloud());
            this.Stage = Const_TSGs.SlotStage.IDLE;
        }
    }

    /// <summary>
    /// Adds a prize record stamped with server month, day, hour and minute, the registration and
    /// table numbers, the prize name and the coin amount. Spins without a named prize are not
    /// recorded. At 1000 entries every record shifts down one place so the newest takes the last
    /// slot.
    /// </summary>
    public override void DoRecord(object vValue = null)
    {
        int num = (int)vValue;
        string timeString = "";
        string regTable = "";
        string prizeArea = "";
        string coinString = "";
        timeString = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        coinString = num.ToString();
        regTable = this.RegID.ToString("00") + "-" + this.TableID.ToString("000");
        prizeArea = this.GetPrizeName();
        if (prizeArea == "")
        {
            return;
        }
        if (this.mPrizeList.Count >= 1000)
        {
            for (int i = 0; i < this.mPrizeList.Count; i++)
            {
                if (i != this.mPrizeList.Count - 1)
                {
                    this.mPrizeList[i] = this.mPrizeList[i + 1];
                }
                else
                {
                    this.mPrizeList[i] = new rSlotPrizeRecord(timeString, regTable, prizeArea, coinString);
                }
            }
        }
        else
        {
            this.mPrizeList.Add(new rSlotPrizeRecord(timeString, regTable, prizeArea, coinString));
        }
        this.SavePrizeRecord();
    }
    /// <summary>
    /// Bonus modes have fixed names. In the reel game, only an all-same screen (All_Index) gets a
    /// localized name; values 9 and 0 get none.
    /// </summary>
    private string GetPrizeName()
    {
        if (this.mGameMode == 2)
        {
            return "Bonus 1";
        }
        if (this.mGameMode == 3)
        {
            return "Bonus 2";
        }
        switch (this.All_Index)
        {
            case 1:
                return Const_Common.GetDataString(50458);
            case 2:
                return Const_Common.GetDataString(50459);
            case 3:
                return Const_Common.GetDataString(50460);
            case 4:
                return Const_Common.GetDataString(50461);
            case 5:
                return Const_Common.GetDataString(50462);
            case 6:
                return Const_Common.GetDataString(50463);
            case 7:
                return Const_Common.GetDataString(50464);
            case 8:
                return Const_Common.GetDataString(50465);
            case 10:
                return Const_Common.GetDataString(50466);
        }
        return "";
    }

    /// <summary>
    /// Changes the bet. Kind 1 steps the multiple up and wraps from 10 back to 1, kind 2 jumps to
    /// 10, kind 3 repeats the current or previous bet, kind 4 clears it. If kind 1 or 2 would cost
    /// more than the chips held, DoRate runs and nothing changes. The coin display then shows chips
    /// minus the stake, never below 0.
    /// </summary>
    public override void DoBet(object vValue = null){
        byte iKind = (byte)vValue;
        byte betMultiple = 0;

        switch (iKind)
        {
            case 1:
                betMultiple = (byte)(this.mBetMultiple + 1);
                if (betMultiple > 10)
                {
                    betMultiple = 1;
                }
                if (this.mPlayerHaveChip < betMultiple * 9)
                {
                    this.DoRate();
                    return;
                }
                break;
            case 2:
                betMultiple = 10;
                if (this.mPlayerHaveChip < betMultiple * 9)
                {
                    this.DoRate();
                    return;
                }
                break;
            case 3:
                if (!this.CheckBetRecord())
                {
                    return;
                }
                betMultiple = this.mBetMultiple;
                if (this.mBetMultiple == 0)
                {
                    betMultiple = this.mBeforeBet;
                }
                break;
            case 4:
                betMultiple = 0;
                break;
        }
        this.mBetMultiple = betMultiple;
        // A cleared bet (0) does not overwrite the previous bet, so kind 3 can restore it later.
        if (this.mBetMultiple != 0)
        {
            this.mBeforeBet = this.mBetMultiple;
        }
        this.SetBetNum();
        int num = this.mPlayerHaveChip;
        num -= (int)this.mBetMultiple * 9;
        if (num < 0)
        {
            num = 0;
        }
        this.UI.Coin.Value = num;
    }

    /// <summary>
    /// Starts a spin: resets per-spin state and hides all line, link and replacement effects. If an
    /// auto-stop condition is met, it opens the auto-stop dialog and does not spin. Otherwise it
    /// re-applies the bet (kind 3 restores a cleared multiple), moves to START and sends the
    /// request.
    /// </summary>
    public override void DoStartup()
    {
        if (!this.CheckCanStartup())
        {
            return;
        }
        this.DoInit();
        this.mGetMoneyArtObj.transform.localScale = new Vector3(0f, 0f, 0f);
        this.ClearLinkKind();
        this.ClearLinkSts();
        for (int i = 0; i < this.mLine.Length; i++)
        {
            this.mLine[i].SetActive(false);
        }
        for (int j = 0; j < this.mLink.Length; j++)
        {
            this.mLink[j].SetActive(false);
        }
        for (int k = 0; k < this.mReplace.Length; k++)
        {
            this.mReplace[k].SetActive(false);
        }
        if (this.CheckStopAutoRun())
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(114));
            return;
        }
        this.DoBet((byte)3);
        this.Stage = Const_TSGs.SlotStage.START;
        this.Send_Startup();
    }
    public override void DoReset()
    {
    }
    public override void DoOpenLottery(object vValue = null)
    {
    }
    protected override bool GetIsBonus()
    {
        return true;
    }
    public override void DoStopdown(object vValue = null)
    {
    }
    /// <summary>
    /// Pays one winning symbol kind per call, resuming the 18 line checks at mNowLine. Bonus entry
    /// and the all-same screen are checked only on the first call. A win shows its lines and
    /// returns; once a later delay brings the stage back to GOAL, the next call continues. When no
    /// win is left, it resets mNowLine and goes to END through TurnBack.
    /// </summary>
    public override void DoBalance()
    {
        if (!this.CheckCanBalance())
        {
            return;
        }
        if (this.mNowLine == 1)
        {
            if (this.CheckIntoBonusGame())
            {
                return;
            }
            if (this.CheckAllTheSame())
            {
                return;
            }
        }
        // Clears the bonus marks that CheckIntoBonusGame may have left on cells with fewer than
        // three bonus symbols.
        this.ClearLinkSts();
        this.mIsLink = false;
        this.mIsLast = false;
        for (int i = this.mNowLine; i <= 18; i++)
        {
            this.mNowLine += 1;
            int num = this.CheckLink(i);
            if (num >= 3)
            {
                // Keeps this win's cells so the final TurnBack can replay the wild replacement
                // effect on them.
                Array.Copy(this.mLinkSts, this.mLastSts, 15);
                // Only the visual reset here matters: StartLink schedules its own delay right
                // after, replacing the one TurnBack set, since only one delay can be pending.
                this.TurnBack();
                // A full line of five reads the same from either end, so the reverse check is
                // skipped.
                if (num == 5)
                {
                    this.mNowLine += 1;
                }
                this.mIsLink = true;
                this.StartLink();
                return;
            }
        }
        this.mNowLine = 1;
        this.mIsLast = true;
        this.TurnBack();
    }
    /// <summary>
    /// Finishes a spin in END: hides lanterns and the all-same highlight, resets per-spin state,
    /// rolls the displays to the final chips and a zero win, and returns to IDLE. In auto play the
    /// next spin waits 1.2 s.
    /// </summary>
    private void DoEnd()
    {
        if (this.Stage != Const_TSGs.SlotStage.END)
        {
            return;
        }
        this.ShowLantern(false);
        if (this.mLine3.activeSelf)
        {
            this.mLine3.SetActive(false);
            this.mGetMoneyArtObj.transform.localScale = Vector3.zero;
            this.mJPPrizeEffect.SetActive(false);
        }
        this.DoInit();
        this.HandleClearing();
        this.Stage = Const_TSGs.SlotStage.IDLE;
        if (this.IsAuto)
        {
            this.mAutoStartDelay = 1.2f;
        }
    }
    /// <summary>
    /// Counts the coin display from its shown value to the chip count the server sent, and the win
    /// display down to 0, each over one second.
    /// </summary>
    private void HandleClearing()
    {
        int value = this.UI.Coin.Value;
        this.UI.Coin.NumJumper(value, this.mPlayerHaveChip, 1f);
        int value2 = this.UI.Get.Value;
        this.UI.Get.NumJumper(value2, 0, 1f);
    }
    public override void Rcv_UseItem()
    {
    }
    /// <summary>
    /// Auto-play tick: waits while the game is not IDLE, counts mAutoStartDelay down with frame
    /// time, then starts a spin. A delay already below 0 starts at once.
    /// </summary>
    public override void DoAutoRun()
    {
        if (!this.CheckCanAutoRun())
        {
            return;
        }
        if (this.mAutoStartDelay >= 0f)
        {
            this.mAutoStartDelay -= Time.deltaTime;
            return;
        }
        this.mAutoStartDelay = -1f;
        this.DoStartup();
    }

    /// <summary>
    /// Refused unless idle and not in auto play. Offline play calls Rcv_Quit directly with an empty
    /// message instead of sending one.
    /// </summary>
    protected override void Send_Quit()
    {
        if (!this.CheckCanQuit())
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        if (this.IsOffLine)
        {
            this.Rcv_Quit(vMsg);
            return;
        }else
        {
            GameInfo.NetMgr.SendMessage(23, 4, vMsg);
        }
    }

    /// <summary>
    /// Sends the keep request and moves to the Keep stage, which no handler shown here acts on.
    /// </summary>
    protected override void Send_Keep()
    {
        if (!this.CheckCanQuit())
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(0x17, 9, vMsg);
        this.Stage = Const_TSGs.SlotStage.Keep;
    }

    protected override void Send_Info()
    {
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(0x72, new OnUIClickEvent(this.Button_SlotDataInfo_Close), ""));
    }

    /// <summary>
    /// Only sent while logged in; carries the requested limit as one int.
    /// </summary>
    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage(0x17, 7, vMsg);
    }

    /// <summary>
    /// Sends the bet multiple and waits in WaitStart. If no reply arrives within 5 s,
    /// UpdateReSendStart goes back to START and sends again. Nothing is sent before a registration
    /// and table number are set.
    /// </summary>
    protected override void Send_Startup()
    {
        if (this.Stage != Const_TSGs.SlotStage.START)
        {
            return;
        }

        if (this.RegID == 0 || this.TableID == 0)
        {
            Debug.Log("Not Enter Slot");
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(this.mBetMultiple);
        GameInfo.NetMgr.SendMessage(0x17, 5, vMsg);
        this.Stage = Const_TSGs.SlotStage.WaitStart;
        this.mReSendStartTime = 5f;
    }

    /// <summary>
    /// Asks for the spin, card or attack result. It stores the net manager's serial so a resend can
    /// reuse it, then waits in WaitStop with a 5 s resend timer. Card_Click and Attack_Click call
    /// it directly, without the START check.
    /// </summary>
    protected override void Send_Stopdown(object vValue = null)
    {
        if (this.RegID == 0 || this.TableID == 0)
        {
            Debug.Log("Not Enter Slot");
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(this.mBetMultiple);
        GameInfo.NetMgr.SendMessage(0x17, 6, vMsg);
        this.mReSendSerialNo = GameInfo.NetMgr.SerialID;
        this.Stage = Const_TSGs.SlotStage.WaitStop;
        this.mReSendStopTime = 5f;
    }
    /// <summary>
    /// Same effect as Rcv_Startup but for a spin still waiting on its startup reply: it drops the
    /// startup resend, asks for the result, and sets every reel spinning.
    /// </summary>
    public override void Send_SupplyStopdown()
    {
        if (this.Stage != Const_TSGs.SlotStage.WaitStart)
        {
            return;
        }
        this.mReSendStartTime = -1f;
        this.Send_Stopdown(null);
        this.UI.Get.Value = 0;
        for (int i = 0; i < 15; i++)
        {
            this.mWheelStage[i] = 1;
        }
    }
    /// <summary>
    /// Startup accepted. Sending the stop request first moves the stage to WaitStop, where
    /// DoRunning already turns the reels. Stage 1 makes every reel rebuild its strip and start
    /// spinning until the result arrives.
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        if (this.Stage != Const_TSGs.SlotStage.WaitStart)
        {
            return;
        }
        if (!this.IsPlayedGame)
        {
            this.IsPlayedGame = true;
        }
        this.UI.Get.Value = 0;
        this.Send_Stopdown(null);
        for (int i = 0; i < 15; i++)
        {
            this.mWheelStage[i] = 1;
        }
        this.mReSendStartTime = -1f;
    }
    /// <summary>
    /// Reads the result in a fixed order: chips, win rate, next mode, one symbol byte for each
    /// result cell, then the figure count. TestBonus2 writes a message in the same order. The reply
    /// is then sent to the reel game (Stop lets the reels settle), the card reveal, or the attack
    /// round, depending on mGameMode.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        if (this.Stage != Const_TSGs.SlotStage.WaitStop)
        {
            return;
        }
        this.mPlayerHaveChip = vMsg.ReadInt();
        this.mLottery.Rate = vMsg.ReadInt();
        this.mNextMode = vMsg.ReadByte();
        for (int i = 0; i < this.Lottery.Lottery.Length; i++)
        {
            this.mLottery.Lottery[i] = vMsg.ReadByte();
        }
        this.mGsGirls = vMsg.ReadByte();
        // Any next mode other than 1 counts as reaching a bonus for the auto-stop limit.
        if (this.mNextMode != 1)
        {
            this.DoAutoStopInfo(1);
        }
        switch (this.mGameMode)
        {
            case 1:
                this.Stage = Const_TSGs.SlotStage.Stop;
                this.mCycle++;
                this.HandlePool();
                this.DoAutoStopInfo(0);
                break;
            case 2:
                this.Card_Open();
                break;
            case 3:
                this.Rcv_Attack();
                break;
        }
        this.mForcedStop = false;
        this.mReSendStopTime = -1f;
    }
    /// <summary>
    /// Result of a coin exchange, read from its first byte. On 0 it updates the chips and allows
    /// auto play; if the reel game is next and auto is on, it spins again, and if a bonus is next
    /// it starts the door sequence. Other codes show a shop prompt (1) or a message (99) and turn
    /// auto play off.
    /// </summary>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        byte b = vMsg.ReadByte();
        if (b == 0)
        {
            this.mPlayerHaveChip = vMsg.ReadInt();
            this.UI.Coin.Value = this.mPlayerHaveChip;
            this.IsOpenAuto = true;
            byte b2 = this.mNextMode;
            if (b2 != 1)
            {
                if (b2 != 2 && b2 != 3)
                {
                    return;
                }
            }
            else
            {
                if (this.IsAuto)
                {
                    this.DoStartup();
                }
                return;
            }
            this.CloseDoor();
            return;
        }
        else
        {
            if (b == 1)
            {
                string sContent = this.ShopIntroduction + Const_Common.GetDataString(60061);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", sContent, Const_Common.GetDataString(65111), new OnUIClickEvent(this.Button_OpenShop), true, 0f, null));
            }
            else if (b == 99)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292), null));
            }
            this.IsAuto = false;
        }
    }
    /// <summary>
    /// Quitting is refused, with a bubble message, unless the game is IDLE and auto play is off.
    /// </summary>
    public bool CheckCanQuit()
    {
        if (this.Stage != Const_TSGs.SlotStage.IDLE)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50457), "[FFFF00]", 1f);
            return false;
        }
        if (this.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Reel-game frame: advances all fifteen reels while waiting for or applying a result. Once
    /// every reel reaches stage 0 in Stop, the stage becomes GOAL for balancing. With quick stop on
    /// in auto play, it asks for a forced stop every frame; SetForcedStop acts only once per spin.
    /// </summary>
    private void DoRunning()
    {
        if (!this.CheckRunStage())
        {
            return;
        }
        for (int i = 0; i < 15; i++)
        {
            this.TickWheel(i, Time.deltaTime);
        }
        if (this.CheckAllWheelSts(0))
        {
            this.Stage = Const_TSGs.SlotStage.GOAL;
            return;
        }
        if (this.IsAuto && this.AutoStop)
        {
            this.SetForcedStop(false);
        }
    }
    /// <summary>
    /// Advances one reel through the phases listed at mWheelStage, then wraps the position into one
    /// turn and sets the rotation. The result symbol is written two cells ahead of the stop point,
    /// and the eased two-cell run in stage 7 brings that slot into view.
    /// </summary>
    private void TickWheel(int ndx, float deltaTime)
    {
        if (this.mWheelStage[ndx] != 0)
        {
            if (this.mWheelStage[ndx] == 1)
            {
                this.MAct[ndx] = 0f;
                this.mWheelStage[ndx] = 2;
                // The strip is rebuilt around the previous result so the symbol already showing
                // stays in place.
                this.RandomSlotNdx(ndx, this.mOldLottery.Lottery[ndx]);
                for (int i = 0; i < 11; i++)
                {
                    this.mWheelMat[i] = this.mBaseWheelMat[(int)this.mWheelVal[ndx][i]];
                }
                this.mWheelMesh[ndx].materials = this.mWheelMat;
            }
            else if (this.mWheelStage[ndx] == 2)
            {
                this.MAct[ndx] += deltaTime;
                if (this.MAct[ndx] <= 0.5f)
                {
                    // Speeds up with the square of elapsed time for half a second, then runs at a
                    // constant 11 cells (one turn) per second.
                    this.mWheelPos[ndx] += 11f * Mathf.Pow(this.MAct[ndx], 2f) * deltaTime;
                }
                else
                {
                    this.mWheelPos[ndx] += 11f * deltaTime;
                }
                // Once the result is known (stage Stop), the reel snaps at the next cell crossing.
                // It then runs on for a countdown that grows with its index: 1 s for reel 0, about
                // 5.5 s for reel 10.
                if (this.MAct[ndx] >= 0.5f && this.Stage == Const_TSGs.SlotStage.Stop)
                {
                    if ((int)this.mWheelPos[ndx] != (int)this.mOldWheelPos[ndx])
                    {
                        this.mWheelPos[ndx] = (float)((int)this.mWheelPos[ndx]);
                        this.MAct[ndx] = 1f + (float)ndx * 5f / 11f;
                        this.mWheelStage[ndx] = 5;
                    }
                }
            }
            else if (this.mWheelStage[ndx] == 3)
            {
                this.MAct[ndx] = 0f;
                this.mWheelStage[ndx] = 5;
            }
            else if (this.mWheelStage[ndx] == 5)
            {
                this.MAct[ndx] -= deltaTime;
                this.mWheelPos[ndx] += 11f * deltaTime;
                if (this.MAct[ndx] <= 0f && (int)this.mWheelPos[ndx] != (int)this.mOldWheelPos[ndx])
                {
                    this.mMemPos[ndx] = (int)this.mWheelPos[ndx];
                    this.mWheelStage[ndx] = 6;
                }
            }
            else if (this.mWheelStage[ndx] == 6)
            {
                this.MAct[ndx] = 0f;
                this.mWheelStage[ndx] = 7;
                // Four cells ahead of the stop point becomes the visible slot after stage 7 moves
                // two cells; for example a stop at 8 writes the result into slot 1.
                int num = (this.mMemPos[ndx] + 4) % 11;
                byte idx = this.mLottery.Lottery[ndx];
                this.mWheelMat = this.mWheelMesh[ndx].materials;
                this.mWheelMat[num] = this.mBaseWheelMat[(int)idx];
                byte b = this.mWheelVal[ndx][(this.mMemPos[ndx] + 2) % 11];
                byte b2 = 0;
                // Fills the slot just before the result with a random symbol from 1 to 10,
                // stepping through candidates until one passes the check.
                byte b3 = (byte)UnityEngine.Random.Range(1, 11);
                for (int j = 0; j < 11; j++)
                {
                    b2 = (byte)((b3 + j) % 10 + 1);
                    if (b2 != b && (int)b2 != num)
                    {
                        int num2 = (this.mMemPos[ndx] + 3) % 11;
                        this.mWheelMat[num2] = this.mBaseWheelMat[(int)b2];
                        break;
                    }
                }
                this.mWheelMesh[ndx].materials = this.mWheelMat;
            }
            else if (this.mWheelStage[ndx] == 7)
            {
                this.MAct[ndx] += deltaTime;
                if (this.MAct[ndx] >= 1f)
                {
                    this.MAct[ndx] = 1f;
                }
                // Square-root easing covers the last two cells: fast at first, slowing to the
                // stop.
                this.mWheelPos[ndx] = (float)this.mMemPos[ndx] + Mathf.Pow(this.MAct[ndx], 0.5f) * 2f;
                if (this.MAct[ndx] >= 1f)
                {
                    this.MAct[ndx] = 0f;
                    this.mWheelStage[ndx] = 8;
                    this.mMemPos[ndx] = (int)this.mWheelPos[ndx];
                    // Each reel plays the stop sound as it lands.
                    this.mAud_Prize[4].Play();
                }
            }
            else if (this.mWheelStage[ndx] == 8)
            {
                float num3 = 0.1f;
                this.MAct[ndx] += deltaTime;
                this.mWheelPos[ndx] += 0.2f * deltaTime;
                if (this.MAct[ndx] > num3)
                {
                    this.MAct[ndx] = 0f;
                    this.mWheelStage[ndx] = 9;
                }
            }
            else if (this.mWheelStage[ndx] == 9)
            {
                float num4 = 0.1f;
                this.MAct[ndx] += deltaTime;
                this.mWheelPos[ndx] -= 0.5f * deltaTime;
                if (this.MAct[ndx] > num4)
                {
                    this.MAct[ndx] = 0f;
                    this.mWheelStage[ndx] = 0;
                    // Lands exactly on the recorded cell and keeps this result as the starting
                    // symbol for the next spin.
                    this.mWheelPos[ndx] = Mathf.Ceil(this.mWheelPos[ndx]);
                    this.mWheelPos[ndx] = (float)this.mMemPos[ndx];
                    this.mOldLottery.Lottery[ndx] = this.mLottery.Lottery[ndx];
                }
            }
        }
        if (this.mWheelPos[ndx] > 11f)
        {
            this.mWheelPos[ndx] -= 11f;
        }
        Quaternion identity = Quaternion.identity;
        identity.eulerAngles = new Vector3(-90f + this.mWheelPos[ndx] * 360f / 11f, 180f, 180f);
        this.mWheels[ndx].transform.rotation = identity;
        this.mOldWheelPos[ndx] = this.mWheelPos[ndx];
    }
    /// <summary>
    /// Rebuilds one reel's 11-slot strip. If vKeep is not 0, that symbol goes in the slot two past
    /// the current position. Every other value from 1 to 10 goes into a random slot, probing
    /// forward to the next empty one when taken, so each value appears once and one slot stays 0.
    /// </summary>
    private void RandomSlotNdx(int vIndex, byte vKeep = 0)
    {
        for (int i = 0; i < 11; i++)
        {
            this.mWheelVal[vIndex][i] = 0;
        }
        if (vKeep != 0)
        {
            int num = ((int)mWheelPos[vIndex] + 2) % 11;
            this.mWheelVal[vIndex][num] = vKeep;
        }
        for (int k = 1; k < 11; k++)
        {
            if (k != vKeep)
            {
                int num2 = UnityEngine.Random.Range(0, 11);
                for (int j = 0; j < 11; j++)
                {
                    int num3 = (num2 + j) % 11;
                    if (this.mWheelVal[vIndex][num3] == 0)
                    {
                        this.mWheelVal[vIndex][num3] = (byte)k;
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Works only in Stop and once per spin. Reels still spinning or counting down (stages 1 to 5)
    /// jump to stage 3. Reels already placing or showing their result are left alone.
    /// </summary>
    public void SetForcedStop(bool IsPlaySound)
    {
        if (this.Stage != Const_TSGs.SlotStage.Stop)
        {
            return;
        }
        if (this.mForcedStop)
        {
            return;
        }
        if (IsPlaySound)
        {
            this.mAud_Button[1].Play();
        }
        this.mForcedStop = true;
        for (int i = 0; i < 15; i++)
        {
            if (this.mWheelStage[i] > 0)
            {
                if (this.mWheelStage[i] < 6)
                {
                    this.mWheelStage[i] = 3;
                }
            }
        }
    }
    /// <summary>
    /// Checks line number 1 to 18: (n-1)/2 picks the payline and even numbers read it from the
    /// right. Bonus symbols, wild runs shorter than five, and kinds already paid return 0. A run of
    /// three or more pays multiple times mRateList, marks its cells, and pulls in every later line
    /// of the same kind. Example: multiple 2, symbol 3 four long gives 2 x 15 = 30.
    /// </summary>
    private int CheckLink(int vLineNo)
    {
        int num = 0;
        int vOffset = 0;
        int num2 = (vLineNo - 1) / 2;
        if (vLineNo % 2 == 0)
        {
            vOffset = 4;
        }
        int linkCount = this.GetLinkCount(num2, vOffset, out num);
        if (num == 9)
        {
            return 0;
        }
        if (num == 10 && linkCount < 5)
        {
            return 0;
        }
        if (this.mLinkKind[num])
        {
            return 0;
        }
        if (linkCount < 3)
        {
            return linkCount;
        }
        this.mGetPrize += (int)(this.mBetMultiple * mRateList[num][linkCount]);
        this.DoLink(num2, linkCount, num, vOffset);
        this.mLinkKind[num] = true;
        int i = vLineNo + 1;
        if (linkCount == 5)
        {
            i++;
        }
        // Every later line holding the same kind is paid in this step too, so one balance step
        // shows all wins of that kind together.
        while (i <= 18)
        {
            int vKind = 0;
            int num3 = 0;
            num2 = (i - 1) / 2;
            vOffset = 0;
            if (i % 2 == 0)
            {
                vOffset = 4;
            }
            num3 = this.GetLinkCount(num2, vOffset, out vKind);
            if (vKind != 10 || num3 >= 5)
            {
                if (num == vKind)
                {
                    if (num3 >= 3)
                    {
                        this.mGetPrize += (int)(this.mBetMultiple * mRateList[num][num3]);
                        this.DoLink(num2, num3, num, vOffset);
                    }
                    if (num3 == 5)
                    {
                        i++;
                    }
                }
            }
            i++;
        }
        return linkCount;
    }
    /// <summary>
    /// Counts the run from the chosen end, with symbol 10 standing in for any kind; a leading 10
    /// takes the first other symbol as the kind. Example: 10,3,3,10,5 gives kind 3 and count 4.
    /// With vOffset 4, cells are read as positions 4,3,2,1,0.
    /// </summary>
    private int GetLinkCount(int vLineNo, int vOffset, out int vKind)
    {
        int num = 1;
        int num2 = (int)this.mLine_No[vLineNo][vOffset];
        vKind = (int)this.Lottery.Lottery[num2];
        for (int i = 1; i < 5; i++)
        {
            int num3 = Mathf.Abs(vOffset - i);
            num2 = (int)this.mLine_No[vLineNo][num3];
            int num4 = (int)this.Lottery.Lottery[num2];
            if (vKind == 10 && num4 != vKind)
            {
                vKind = num4;
                num++;
            }
            else if (num4 == 10)
            {
                num++;
            }
            else
            {
                if (vKind != num4)
                {
                    return num;
                }
                num++;
            }
        }
        return num;
    }
    private void ClearLinkKind()
    {
        for (int i = 0; i < this.mLinkKind.Length; i++)
        {
            this.mLinkKind[i] = false;
        }
    }
    /// <summary>
    /// Marks the first vCount cells of the run, read from the same end as GetLinkCount, with the
    /// paid kind, and flags the payline for display.
    /// </summary>
    private void DoLink(int vLineNo, int vCount, int vKind, int vOffset)
    {
        for (int i = 0; i < vCount; i++)
        {
            int num = Mathf.Abs(vOffset - i);
            int num2 = (int)this.mLine_No[vLineNo][num];
            this.mLinkSts[num2] = (byte)vKind;
        }
        this.mLineSts[vLineNo] = 1;
    }
    /// <summary>
    /// Returns true when all fifteen cells show the same symbol other than 9, storing it in
    /// All_Index. Symbol 10 also shows the jackpot effect and sets the auto-stop jackpot flag.
    /// </summary>
    private bool CheckAllTheSame()
    {
        this.All_Index = 0;
        byte b = this.Lottery.Lottery[0];
        if (b == 9)
        {
            return false;
        }
        for (int i = 1; i < 15; i++)
        {
            if ((int)b != (int)this.Lottery.Lottery[i])
            {
                return false;
            }
        }
        this.All_Index = (int)b;
        if (this.All_Index == 10)
        {
            this.mJPPrizeEffect.SetActive(true);
            if (this.mSlotAutoStop != null)
            {
                this.mSlotAutoStop.LottoryGet = true;
            }
        }
        this.DoAllTheSame();
        return true;
    }
    /// <summary>
    /// Shows the multiple on all 18 bet labels and the total stake, multiple times 9, in the bet
    /// display.
    /// </summary>
    private void SetBetNum()
    {
        for (int i = 0; i < 18; i++)
        {
            this.mBetLabel[i].text = this.mBetMultiple.ToString();
        }
        this.UI.Bet.Value = (int)(this.mBetMultiple * 9);
    }
    private void ClearLinkSts()
    {
        for (int i = 0; i < 9; i++)
        {
            this.mLineSts[i] = 0;
        }
        for (int j = 0; j < 15; j++)
        {
            this.mLinkSts[j] = 0;
        }
    }
    private void SetStage(Const_TSGs.SlotStage value)
    {
        this.mStage = value;
    }
    private bool CheckBetRecord()
    {
        return this.mBetMultiple != 0 || this.mBeforeBet != 0;
    }
    /// <summary>
    /// In auto play, returns true once a configured limit is reached: bonus count, coin display
    /// above the limit, spin count, or a jackpot when that limit is set.
    /// </summary>
    public bool CheckStopAutoRun()
    {
        if (!this.IsAuto)
        {
            return false;
        }
        if (this.mSlotAutoStop == null)
        {
            return false;
        }
        if (this.mSlotAutoStop.Bonuslimit && this.mSlotAutoStop.BonusTime <= this.BonusTime)
        {
            return true;
        }
        if (this.mSlotAutoStop.Coinlimit && this.mSlotAutoStop.CoinTime < this.UI.Coin.Value)
        {
            return true;
        }
        if (this.mSlotAutoStop.Cyclelimit && this.mSlotAutoStop.CycleTime <= this.CycleTime)
        {
            return true;
        }
        if (this.mSlotAutoStop.Lottory && this.mSlotAutoStop.LottoryGet)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Per-spin reset shared by DoStartup and DoEnd.
    /// </summary>
    private void DoInit()
    {
        this.All_Index = 0;
        this.mIsLast = false;
        this.mIsLink = false;
        this.mGetPrize = 0;
        this.mNowLine = 1;
        this.mOpenIdx = -1;
    }
    /// <summary>
    /// Lights the result after a win or bonus entry. Winning cells show their link frame and base
    /// material; wild cells keep the replacement Replace gave them. Other cells switch to the dark
    /// material. If a bonus comes next, the door closes after 2 s; otherwise the win display counts
    /// up to the spin total and GOAL returns after 1.5 s.
    /// </summary>
    private void UpdateLink()
    {
        for (int i = 0; i < 15; i++)
        {
            this.mReplace[i].SetActive(false);
            this.mWheelMat = this.mWheelMesh[i].materials;
            if (this.mLinkSts[i] > 0)
            {
                int num = (this.mMemPos[i] + 2) % 11;
                this.mLink[i].SetActive(true);
                if (this.Lottery.Lottery[i] != 10)
                {
                    this.mWheelMat[num] = this.mBaseWheelMat[(int)this.Lottery.Lottery[i]];
                }
            }
            else
            {
                int num2 = (this.mMemPos[i] + 2) % 11;
                this.mWheelMat[num2] = this.mWheelMat_Dark[(int)this.Lottery.Lottery[i]];
                this.mLink[i].SetActive(false);
            }
            this.mWheelMesh[i].materials = this.mWheelMat;
        }
        if (this.mNextMode != 1)
        {
            this.SetDelayByTime(Const_TSGs.SlotStage.None, 2f, new Action(this.CloseDoor));
            return;
        }
        int value = this.UI.Get.Value;
        this.UI.Get.NumJumper(value, this.mGetPrize, 1f);
        this.SetDelayByTime(Const_TSGs.SlotStage.GOAL, 1.5f, null);
    }
    /// <summary>
    /// Lights one more lantern, plays the link sound, shows only the paylines DoLink flagged, and
    /// runs Replace after 0.2 s.
    /// </summary>
    private void StartLink()
    {
        this.HandleLantern();
        this.mAud_Prize[2].Play();
        for (int i = 0; i < 9; i++)
        {
            if (this.mLineSts[i] == 1)
            {
                this.mLine[i].SetActive(true);
            }
            else
            {
                this.mLine[i].SetActive(false);
            }
        }
        this.SetDelayByTime(Const_TSGs.SlotStage.None, 0.2f, new Action(this.Replace));
    }
    /// <summary>
    /// Wild cells that are part of this win take the paid kind's material and play the replacement
    /// burst. When any did, UpdateLink waits 1 s; otherwise it runs on the next frame.
    /// </summary>
    private void Replace()
    {
        float vTime = 0f;
        for (int i = 0; i < 15; i++)
        {
            if (this.Lottery.Lottery[i] == 10 && this.mLinkSts[i] != 0)
            {
                int num = (this.mMemPos[i] + 2) % 11;
                this.mWheelMat[num] = this.mBaseWheelMat[(int)this.mLinkSts[i]];
                this.mWheelMesh[i].materials = this.mWheelMat;
                this.mReplace[i].SetActive(true);
                vTime = 1f;
            }
        }
        this.SetDelayByTime(Const_TSGs.SlotStage.None, vTime, new Action(this.UpdateLink));
    }
    /// <summary>
    /// Puts every reel back to its true result material and hides link frames and paylines. On the
    /// last pass it replays the wild bursts from mLastSts, clears that record and ends the spin;
    /// otherwise it returns to GOAL. Either way the wait is 1 s if a burst plays, else 0.
    /// </summary>
    private void TurnBack()
    {
        float num = 0f;
        for (int i = 0; i < 9; i++)
        {
            this.mLine[i].SetActive(false);
        }
        for (int j = 0; j < 15; j++)
        {
            this.mWheelMat = this.mWheelMesh[j].materials;
            int num2 = (this.mMemPos[j] + 2) % 11;
            this.mWheelMat[num2] = this.mBaseWheelMat[(int)this.Lottery.Lottery[j]];
            this.mLink[j].SetActive(false);
            this.mWheelMesh[j].materials = this.mWheelMat;
            if (this.mIsLast && this.Lottery.Lottery[j] == 10 && this.mLastSts[j] != 0)
            {
                this.mReplace[j].SetActive(true);
                num = 1f;
            }
        }
        if (this.mIsLast)
        {
            for (int k = 0; k < this.mLastSts.Length; k++)
            {
                this.mLastSts[k] = 0;
            }
            this.SetDelayByTime(Const_TSGs.SlotStage.END, num, null);
            return;
        }
        this.SetDelayByTime(Const_TSGs.SlotStage.GOAL, num, null);
    }
    /// <summary>
    /// All-same payout: shows the full highlight and counts the win up to the server Rate, shaking
    /// for symbol 10. After 2 s it shows the coin effect, which ends the spin 3 s later.
    /// </summary>
    private void DoAllTheSame()
    {
        this.mLine3.SetActive(true);
        this.mAud_Prize[3].Play();
        int value = this.UI.Get.Value;
        int rate = this.Lottery.Rate;
        if (this.All_Index == 10)
        {
            this.DoShake(1f, 5f);
        }
        this.UI.Get.NumJumper(value, rate, 1f);
        this.SetDelayByTime(Const_TSGs.SlotStage.None, 2f, new Action(this.ShowEffectCoin));
    }
    private void ShowEffectCoin()
    {
        this.DoEffect("Effect_Coin", 3f);
        int num = this.Lottery.Rate;
        this.mNum_GetMoneyArt.Value = num;
        TweenScale.Begin(this.mGetMoneyArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));
        this.SetDelayByTime(Const_TSGs.SlotStage.END, 3f, null);
    }
    /// <summary>
    /// True only in Stop when every reel is in the given phase.
    /// </summary>
    private bool CheckAllWheelSts(byte vStatus)
    {
        if (this.Stage != Const_TSGs.SlotStage.Stop)
        {
            return false;
        }
        for (int i = 0; i < 15; i++)
        {
            if (this.mWheelStage[i] != vStatus)
            {
                return false;
            }
        }
        return true;
    }
    private void HandelDelay()
    {
        this.HandleDelayByTime();
        this.HandleDelayByAnim();
    }
    /// <summary>
    /// Only one delay exists at a time; a new call replaces the previous stage, clip and callback.
    /// </summary>
    private void SetDelayByAnim(Const_TSGs.SlotStage vNextStage, Animation vAnim, string vName, Action vFunc)
    {
        this.mNextStage = vNextStage;
        this.mDelayAnim = vAnim;
        this.mDelayAnimName = vName;
        this.mDelayAction = vFunc;
        this.Stage = Const_TSGs.SlotStage.DelayByAnim;
    }
    /// <summary>
    /// Also replaces any pending delay. A time of 0 fires on the next frame. A callback, when
    /// given, must move the stage on itself, because mNextStage is then ignored.
    /// </summary>
    private void SetDelayByTime(Const_TSGs.SlotStage vNextStage, float vDelayTime, Action vFunc)
    {
        this.mNextStage = vNextStage;
        this.mDelayTime = vDelayTime;
        this.mDelayAction = vFunc;
        this.Stage = Const_TSGs.SlotStage.DelayByTime;
    }
    /// <summary>
    /// Counts down in scaled frame time. When the time runs out, it runs the callback, or if there
    /// is none, switches to mNextStage. The -1 sentinel keeps it from firing twice.
    /// </summary>
    private void HandleDelayByTime()
    {
        if (this.Stage != Const_TSGs.SlotStage.DelayByTime)
        {
            return;
        }
        if (this.mDelayTime == -1f)
        {
            return;
        }
        if (this.mDelayTime > 0f)
        {
            this.mDelayTime -= Time.deltaTime;
            return;
        }
        this.mDelayTime = -1f;
        if (this.mDelayAction != null)
        {
            this.mDelayAction();
            return;
        }
        this.Stage = this.mNextStage;
    }
    /// <summary>
    /// Waits until the named clip stops playing, then runs the callback or switches to mNextStage.
    /// </summary>
    private void HandleDelayByAnim()
    {
        if (this.Stage != Const_TSGs.SlotStage.DelayByAnim)
        {
            return;
        }
        if (this.mDelayAnim.IsPlaying(this.mDelayAnimName))
        {
            return;
        }
        if (this.mDelayAction != null)
        {
            this.mDelayAction();
            return;
        }
        this.Stage = this.mNextStage;
    }
    /// <summary>
    /// Forces the next mode and switches scenes at once, skipping the door sequence.
    /// </summary>
    public void DebugChangeMode(int vMode)
    {
        this.mNextMode = (byte)vMode;
        this.ChangeGameMode();
    }
    private void SetSlotAutoStop(TTsGsSlotAutoStop vSlotAutoStop)
    {
        this.mSlotAutoStop = vSlotAutoStop;
        this.BonusTime = 0;
        this.CycleTime = 0;
        this.CoinTime = 0;
        if (vSlotAutoStop.QuickStop)
        {
            this.mAutoStop = true;
            return;
        }
        this.mAutoStop = false;
    }
    /// <summary>
    /// Kind 1 counts a bonus reached and any other kind counts a spin, each only when its limit is
    /// enabled.
    /// </summary>
    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (this.mSlotAutoStop == null)
        {
            return;
        }
        if (vKind == 1)
        {
            if (this.mSlotAutoStop.Bonuslimit)
            {
                this.BonusTime++;
            }
            return;
        }
        if (this.mSlotAutoStop.Cyclelimit)
        {
            this.CycleTime++;
        }
    }
    private TTsGsSlotAutoStop GetSlotAutoStop()
    {
        return (TTsGsSlotAutoStop)this.mSlotAutoStop;
    }
    /// <summary>
    /// Plays the cloud animation and updates the figure display, then hides the cloud after 2 s.
    /// </summary>
    private IEnumerator ShowCloud()
    {
        this.mCloud_Obj.SetActive(true);
        this.mCloud_Anim.Play("G_A");
        this.HandlePool();
        yield return new WaitForSeconds(2f);
        this.mCloud_Obj.SetActive(false);
        yield break;
    }
    /// <summary>
    /// Shows figures step by step. The first shows at any cycle count. The next three, then the
    /// eyes and the light, need at least 30 cycles and a figure count of at least 2 to 6 in turn.
    /// Newly showing the second or third figure ends the call, so each call adds at most one of
    /// them. Items whose condition fails are hidden again.
    /// </summary>
    private void HandlePool()
    {
        if (this.Cycle >= 0)
        {
            if (!this.mGirls[0].activeSelf)
            {
                this.mGirls[0].SetActive(true);
                this.mAud_Prize[1].Play();
            }
        }
        if (this.Cycle >= 30 && this.mGsGirls >= 2)
        {
            if (!this.mGirls[1].activeSelf)
            {
                this.mGirls[1].SetActive(true);
                this.mAud_Prize[1].Play();
                return;
            }
        }
        else
        {
            this.mGirls[1].SetActive(false);
        }
        if (this.Cycle >= 30 && this.mGsGirls >= 3)
        {
            if (!this.mGirls[2].activeSelf)
            {
                this.mGirls[2].SetActive(true);
                this.mAud_Prize[1].Play();
                return;
            }
        }
        else
        {
            this.mGirls[2].SetActive(false);
        }
        if (this.Cycle >= 30 && this.mGsGirls >= 4)
        {
            if (!this.mGirls[3].activeSelf)
            {
                this.mGirls[3].SetActive(true);
                this.mAud_Prize[1].Play();
            }
        }
        else
        {
            this.mGirls[3].SetActive(false);
        }
        if (this.Cycle >= 30 && this.mGsGirls >= 5)
        {
            if (!this.mEyes.activeSelf)
            {
                this.mEyes.SetActive(true);
            }
        }
        else
        {
            this.mEyes.SetActive(false);
        }
        if (this.Cycle >= 30 && this.mGsGirls >= 6)
        {
            if (!this.mLight.activeSelf)
            {
                this.mLight.SetActive(true);
            }
        }
        else
        {
            this.mLight.SetActive(false);
        }
    }
    /// <summary>
    /// Enters a bonus only when the server says a bonus mode is next and at least three cells show
    /// symbol 9. Those cells are marked so UpdateLink lights them and then closes the door.
    /// </summary>
    private bool CheckIntoBonusGame()
    {
        if (this.mNextMode == 1)
        {
            return false;
        }
        int num = 0;
        for (int i = 0; i < this.Lottery.Lottery.Length; i++)
        {
            if (this.Lottery.Lottery[i] == 9)
            {
                this.mLinkSts[i] = 9;
                num++;
            }
        }
        if (num < 3)
        {
            return false;
        }
        this.mIsLink = true;
        this.UpdateLink();
        return true;
    }
    /// <summary>
    /// Sets up the card bonus: rewinds and pauses all four cards, shows the pointers and item rain,
    /// starts the figure running right from x -120 to 230 over 3 s, clears the hit count and total,
    /// and resets the cycle count.
    /// </summary>
    private void InitDropGame()
    {
        this.mGameMode = 2;
        this.ShowLantern(true);
        for (int i = 0; i < this.mCard.Length; i++)
        {
            this.mCard[i]["B2_CARD1_A"].time = 0f;
            this.mCard[i]["B2_CARD1_A"].speed = 0f;
        }
        for (int j = 0; j < this.mFinger.Length; j++)
        {
            this.mFinger[j].SetActive(true);
        }
        this.mBonusCnt = 0;
        this.mItemRain.SetActive(true);
        this.mHitEffect.SetActive(false);
        this.mDieEffect.SetActive(false);
        this.mRole.transform.localPosition = new Vector3(-120f, 0f, 0f);
        this.mRole.SetActive(true);
        this.mDieAction.SetActive(false);
        this.mHitAction.SetActive(false);
        this.mRunAction.SetActive(true);
        this.mFaceDir = 2;
        this.mRole.transform.localScale = new Vector3(-1f, 1f, 1f);
        TweenPosition.Begin(this.mRole, 3f, new Vector3(230f, 0f, 0f));
        this.mIsOpen = false;
        this.mIsLast = false;
        this.mHitScore.transform.localScale = Vector3.zero;
        this.mBonusMoneyArtObj.SetActive(true);
        this.mBonusNumberObj.SetActive(true);
        this.mNum_BonusMoneyArt.Aligh = eNumAligh.Left;
        TweenScale.Begin(this.mBonusMoneyArtObj, 0.5f, new Vector3(0.7f, 0.7f, 0.7f));
        this.mBonusMoneyArtObj.transform.localScale = Vector3.zero;
        this.mBonusMoneyArtObj.transform.localPosition = new Vector3(-165f, 305f, 0f);
        this.mNum_BonusMoneyArt.Value = 0;
        this.mNum_Hits.Value = this.mBonusCnt;
        this.Cycle = 0;
    }
    /// <summary>
    /// Card-bonus frame, only in mode 2: countdown, figure patrol, hit resolution, then automatic
    /// pick.
    /// </summary>
    private void UpdateDropGame()
    {
        if (this.mGameMode != 2)
        {
            return;
        }
        this.AutoPlayBonus();
        this.RoleRunControl();
        this.RoleHitAction();
        this.UpdateAutoPlayBs1();
    }
    /// <summary>
    /// In auto play during BS1_Start, waits mAutoOpenTime and then picks a random card from 1 to 4.
    /// </summary>
    private void UpdateAutoPlayBs1()
    {
        if (this.Stage != Const_TSGs.SlotStage.BS1_Start)
        {
            return;
        }
        if (!this.IsAuto)
        {
            return;
        }
        if (this.mAutoOpenTime == -1f)
        {
            return;
        }
        if (this.mAutoOpenTime > 0f)
        {
            this.mAutoOpenTime -= Time.deltaTime;
            return;
        }
        this.mAutoOpenTime = -1f;
        this.mOpenIdx = UnityEngine.Random.Range(1, 5);
        this.Card_Click((byte)this.mOpenIdx);
    }
    /// <summary>
    /// While running in BS1_Start, turns the figure around at either end of the 350-unit track and
    /// tweens it back over 3 s.
    /// </summary>
    private void RoleRunControl()
    {
        if (this.Stage != Const_TSGs.SlotStage.BS1_Start)
        {
            return;
        }
        if (!this.mRunAction.activeSelf)
        {
            return;
        }
        if (this.mRole.transform.localPosition.x >= 230f)
        {
            this.mFaceDir = 1;
            this.mRole.transform.localScale = new Vector3(1f, 1f, 1f);
            TweenPosition.Begin(this.mRole, 3f, new Vector3(-120f, 0f, 0f));
        }
        if (this.mRole.transform.localPosition.x <= -120f)
        {
            this.mFaceDir = 2;
            this.mRole.transform.localScale = new Vector3(-1f, 1f, 1f);
            TweenPosition.Begin(this.mRole, 3f, new Vector3(230f, 0f, 0f));
        }
    }
    /// <summary>
    /// A zero-length tween to the current spot freezes the figure; then the die or hit effect plays
    /// and the stage moves to BS1_Hit.
    /// </summary>
    private void DropAction()
    {
        TweenPosition.Begin(this.mRole, 0f, this.mRole.transform.localPosition);
        if (this.mIsLast)
        {
            this.mDieEffect.SetActive(true);
            this.mAud_Bonus1[1].Play();
        }
        else
        {
            this.mHitEffect.SetActive(true);
            this.mAud_Bonus1[2].Play();
        }
        this.Stage = Const_TSGs.SlotStage.BS1_Hit;
    }
    /// <summary>
    /// In BS1_Hit after a pick, waits for the effect clip to end, then shows the hit score and pose
    /// once. Setting the delay changes the stage, so this does not repeat. The last pick continues
    /// to ShowBonusGetMoney, any other to ShowScore.
    /// </summary>
    private void RoleHitAction()
    {
        if (this.Stage != Const_TSGs.SlotStage.BS1_Hit)
        {
            return;
        }
        if (!this.mIsOpen)
        {
            return;
        }
        if (this.mIsLast)
        {
            if (!this.mDieAnim.isPlaying)
            {
                this.RoleHit(90f);
                this.mDieAction.SetActive(true);
                this.SetDelayByTime(Const_TSGs.SlotStage.None, 2f, new Action(this.ShowBonusGetMoney));
            }
        }
        else if (!this.mHitAnim.isPlaying)
        {
            this.RoleHit(120f);
            this.mHitAction.SetActive(true);
            this.SetDelayByTime(Const_TSGs.SlotStage.None, 2f, new Action(this.ShowScore));
        }
    }
    /// <summary>
    /// Counts the hit and puts the Rate in the score popup above the figure, rising to vOffest_Y.
    /// When facing left, the popup is moved 50 units right.
    /// </summary>
    private void RoleHit(float vOffest_Y)
    {
        this.mBonusCnt++;
        this.mNum_Hits.Value = this.mBonusCnt;
        float x = this.mRole.transform.localPosition.x;
        float z = this.mRole.transform.localPosition.z;
        this.mNum_Score.Value = this.mLottery.Rate;
        if (this.mFaceDir == 1)
        {
            x += 50f;
        }
        this.mHitScore.transform.localPosition = new Vector3(x, 60f, z);
        TweenPosition.Begin(this.mHitScore, 0.2f, new Vector3(x, vOffest_Y, z));
        TweenScale.Begin(this.mHitScore, 0.2f, new Vector3(0.5f, 0.5f, 0.5f));
        this.mRunAction.SetActive(false);
    }
    /// <summary>
    /// Rolls the popup value into the bonus total and the win display, empties the popup, and
    /// starts the next round after 1.5 s.
    /// </summary>
    private void ShowScore()
    {
        int value = this.mNum_BonusMoneyArt.Value;
        this.mNum_BonusMoneyArt.NumJumper(value, value + this.mNum_Score.Value, 1f);
        this.mNum_Score.NumJumper(this.mNum_Score.Value, 0, 1f);
        int value2 = this.UI.Get.Value;
        this.UI.Get.NumJumper(value2, value2 + this.mLottery.Rate, 1f);
        this.SetDelayByTime(Const_TSGs.SlotStage.None, 1.5f, new Action(this.ResetRun));
    }
    /// <summary>
    /// Rewinds the cards and resumes the run for the next pick. Tween time scales with the distance
    /// left: 3 s x |target - x| / 350, rounded to hundredths; for example x 55 heading right gives
    /// 175/350 x 3 = 1.5 s. It then restarts the countdown and returns to BS1_Start.
    /// </summary>
    private void ResetRun()
    {
        for (int i = 0; i < this.mCard.Length; i++)
        {
            this.mCard[i]["B2_CARD1_A"].time = 0f;
            this.mCard[i]["B2_CARD1_A"].speed = 0f;
        }
        for (int j = 0; j < this.mFinger.Length; j++)
        {
            this.mFinger[j].SetActive(true);
        }
        this.mHitEffect.SetActive(false);
        this.mDieEffect.SetActive(false);
        this.mDieAction.SetActive(false);
        this.mHitAction.SetActive(false);
        this.mRunAction.SetActive(true);
        this.mIsOpen = false;
        float x = this.mRole.transform.localPosition.x;
        float num = 0f;
        if (this.mFaceDir == 1)
        {
            num = (float)System.Math.Round((double)(3f * (Mathf.Abs(-120f - x) / 350f)), 2);
            TweenPosition.Begin(this.mRole, num, new Vector3(-120f, 0f, 0f));
        }
        if (this.mFaceDir == 2)
        {
            num = (float)System.Math.Round((double)(3f * (Mathf.Abs(230f - x) / 350f)), 2);
            TweenPosition.Begin(this.mRole, num, new Vector3(230f, 0f, 0f));
        }
        if (this.IsAuto)
        {
            this.mAutoOpenTime = 2f;
        }
        this.SetAutoPlayBonus();
        this.Stage = Const_TSGs.SlotStage.BS1_Start;
    }
    /// <summary>
    /// Final pick: adds the last score, shows the total after 1 s, and ends the bonus 3 s after
    /// this call.
    /// </summary>
    private void ShowBonusGetMoney()
    {
        int value = this.mNum_BonusMoneyArt.Value;
        this.mNum_BonusMoneyArt.NumJumper(value, value + this.mNum_Score.Value, 1f);
        this.mNum_Score.NumJumper(this.mNum_Score.Value, 0, 1f);
        int value2 = this.UI.Get.Value;
        this.UI.Get.NumJumper(value2, value2 + this.mLottery.Rate, 1f);
        base.StartCoroutine(this.ShowBS1GetScore());
        this.SetDelayByTime(Const_TSGs.SlotStage.None, 3f, new Action(this.BonusGame1Finish));
    }
    private IEnumerator ShowBS1GetScore()
    {
        yield return new WaitForSeconds(1f);
        this.mHitScore.transform.localScale = Vector3.zero;
        this.ShowGetScore();
        yield break;
    }
    /// <summary>
    /// The total shown comes from the damage total in the attack bonus and from the bonus money
    /// display in the card bonus.
    /// </summary>
    private void ShowGetScore()
    {
        if (this.mGameMode == 3)
        {
            this.mNum_GetMoneyArt.Value = this.mNum_TotalScore.Value;
        }
        else
        {
            this.mNum_GetMoneyArt.Value = this.mNum_BonusMoneyArt.Value;
        }
        TweenScale.Begin(this.mGetMoneyArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));
    }
    /// <summary>
    /// Hides the bonus score art and item rain and closes the door. Offline play forces a return to
    /// the reel game.
    /// </summary>
    private void BonusGame1Finish()
    {
        this.mGetMoneyArtObj.transform.localScale = Vector3.zero;
        this.mBonusMoneyArtObj.transform.localScale = Vector3.zero;
        this.mItemRain.SetActive(false);
        if (this.IsOffLine)
        {
            this.mNextMode = 1;
        }
        this.CloseDoor();
    }
    private bool CheckRunStage()
    {
        return this.mGameMode == 1 && (this.Stage == Const_TSGs.SlotStage.WaitStop || this.Stage == Const_TSGs.SlotStage.Stop);
    }
    /// <summary>
    /// Starts a 10-second countdown, placed for the current bonus. The tens digit shows 1 and the
    /// units 0.
    /// </summary>
    private void SetAutoPlayBonus()
    {
        if (this.mGameMode == 2)
        {
            this.mTime_Obj.transform.localPosition = new Vector3(70f, -50f, 0f);
        }
        else
        {
            this.mTime_Obj.transform.localPosition = new Vector3(220f, -185f, 0f);
        }
        this.mAutoPlayDelay = 10f;
        CalcSecond = 0f;
        this.mTime_Obj.SetActive(true);
        this.mTime_Num[0].gameObject.SetActive(true);
        this.mTime_Num[0].spriteName = "bonus_NO_1";
        this.mTime_Num[1].spriteName = "bonus_NO_0";
        this.mTime_Num[0].transform.localPosition = new Vector3(-50f, 0f, 0f);
        this.mTime_Num[1].transform.localPosition = new Vector3(30f, 0f, 0f);
        this.mHitScore.transform.localScale = Vector3.zero;
    }
    /// <summary>
    /// Adds real frame time until more than a second has passed, then runs one countdown step.
    /// Nothing runs while a pick is being resolved or the countdown is off.
    /// </summary>
    private void AutoPlayBonus()
    {
        if (this.mIsOpen)
        {
            return;
        }
        if (this.mAutoPlayDelay == -1f)
        {
            return;
        }
        if (this.CalcSecond <= 1)
        {
            this.CalcSecond += RealTick;
        }
        else
        {
            if (this.mAutoPlayDelay != -1f)
            {
                base.StartCoroutine(this.DoTimeReciprocalEffect());
            }
        }
    }
    /// <summary>
    /// Takes the whole seconds gathered off the countdown, draws it with two digits at 10 or more
    /// and one centered digit below 10, and pulses the display from 3 down. At 0 it hides the
    /// counter and picks a random card, or attacks, by itself.
    /// </summary>
    private IEnumerator DoTimeReciprocalEffect()
    {
        this.mAutoPlayDelay -= (float)((int)CalcSecond);
        if (mAutoPlayDelay >= 10)
        {
            mTime_Num[0].spriteName = "bonus_NO_" + ((int)(mAutoPlayDelay / 10)).ToString();
            mTime_Num[1].spriteName = "bonus_NO_" + ((int)(mAutoPlayDelay % 10)).ToString();
        }
        else
        {
            if (this.mTime_Num[0].gameObject.activeSelf)
            {
                this.mTime_Num[0].gameObject.SetActive(false);
                this.mTime_Num[1].transform.localPosition = Vector3.zero;
            }
            this.mTime_Num[1].spriteName = "bonus_NO_" + ((int)(this.mAutoPlayDelay % 10)).ToString();
        }
        // Clearing at once makes AutoPlayBonus start gathering the next second, so only one step
        // begins per second.
        CalcSecond = 0;
        if (this.mAutoPlayDelay <= 0f)
        {
            this.mAutoPlayDelay = -1f;
        }
        if (this.mAutoPlayDelay <= 3)
        {
            TweenScale.Begin(this.mTime_Obj, 0.2f, new Vector3(3f, 3f, 3f));
            yield return new WaitForSeconds(0.2f);
            TweenScale.Begin(this.mTime_Obj, 0.2f, new Vector3(0.7f, 0.7f, 0.7f));
            yield return new WaitForSeconds(0.2f);
        }
        if (this.mAutoPlayDelay == -1)
        {
            this.mAutoPlayDelay = -1;
            CalcSecond = 0;
            this.mTime_Obj.SetActive(false);
            this.mOpenIdx = UnityEngine.Random.Range(1, 5);
            if (this.mGameMode == 2)
            {
                this.Card_Click((byte)this.mOpenIdx);
            }
            if (this.mGameMode == 3)
            {
                this.Attack_Click(null);
            }
            this.mIsOpen = true;
        }
        yield break;
    }
    /// <summary>
    /// Attack-bonus frame, only in mode 3: countdown, round resolution, then automatic attack.
    /// </summary>
    private void UpdateCutGame()
    {
        if (this.mGameMode != 3)
        {
            return;
        }
        this.AutoPlayBonus();
        this.UpdateRound();
        this.UpdateAutoPlayBs2();
    }
    /// <summary>
    /// In auto play during BS2_Start, attacks once mAutoOpenTime runs out.
    /// </summary>
    private void UpdateAutoPlayBs2()
    {
        if (this.Stage != Const_TSGs.SlotStage.BS2_Start)
        {
            return;
        }
        if (!this.IsAuto)
        {
            return;
        }
        if (this.mAutoOpenTime == -1f)
        {
            return;
        }
        if (this.mAutoOpenTime > 0f)
        {
            this.mAutoOpenTime -= Time.deltaTime;
            return;
        }
        this.mAutoOpenTime = -1f;
        this.Attack_Click(null);
    }
    /// <summary>
    /// Sets up the attack bonus with the first of nine opponents showing and its idle loop playing.
    /// It hides the effects and banners, plays the opening shield clip, and resets the hit, score
    /// and damage totals along with the cycle count.
    /// </summary>
    private void InitCutGame()
    {
        this.mGameMode = 3;
        this.ShowLantern(true);
        this.mIsOpen = false;
        this.mIsLast = false;
        this.mBonusIdx = 0;
        this.mBonusCnt = 0;
        this.mNum_Hits.Value = this.mBonusCnt;
        this.mCutParticle_Obj.SetActive(false);
        this.mBlood_Obj.SetActive(false);
        this.mFight.SetActive(false);
        this.mFail.SetActive(false);
        this.mSuccess.SetActive(false);
        this.mDefense_Obj.SetActive(false);
        this.mRush_Obj.SetActive(false);
        this.mAction_Obj[0].SetActive(true);
        for (int i = 1; i < this.mAction_Obj.Length; i++)
        {
            this.mAction_Obj[i].SetActive(false);
        }
        this.mButtonParticle.transform.localPosition = Vector3.zero;
        int num = this.GetBsNowObjIndex();
        this.mAction_Anim[this.mBonusIdx].wrapMode = WrapMode.Loop;
        this.mAction_Anim[this.mBonusIdx].Play(this.mB2AnimName[num][0]);
        this.mDefense_Anim.wrapMode = WrapMode.Once;
        this.mDefense_Anim.Play(this.mB2RushAnimName[0]);
        this.mHitScore.transform.localScale = Vector3.zero;
        this.mHitScore.transform.localPosition = new Vector3(27.5f, 205f, 0f);
        this.mNum_Score.Value = 0;
        this.TotalScore_Obj.transform.localScale = new Vector3(1f, 1f, 1f);
        this.mNum_TotalScore.Value = 0;
        this.mBonusNumberObj.SetActive(false);
        this.mBonusMoneyArtObj.transform.localPosition = new Vector3(155f, 385f, 0f);
        TweenScale.Begin(this.mBonusMoneyArtObj, 0.5f, new Vector3(0.7f, 0.7f, 0.7f));
        this.Cycle = 0;
    }
    /// <summary>
    /// Groups the nine opponents into three animation sets: 0-2 use set 0, 3-5 set 1, 6-8 set 2.
    /// </summary>
    private int GetBsNowObjIndex()
    {
        switch (this.mBonusIdx)
        {
            case 0:
            case 1:
            case 2:
                return 0;
            case 3:
            case 4:
            case 5:
                return 1;
            case 6:
            case 7:
            case 8:
                return 2;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Opens the round for input and restarts the countdown; in auto play the attack fires after 2
    /// s.
    /// </summary>
    private void CutGameStart()
    {
        this.mFight.SetActive(false);
        this.Stage = Const_TSGs.SlotStage.BS2_Start;
        if (this.IsAuto)
        {
            this.mAutoOpenTime = 2f;
        }
        this.SetAutoPlayBonus();
    }
    /// <summary>
    /// Shows the fight banner unless the round follows a counter. The first round waits for that
    /// banner to finish; later rounds wait 1 s before CutGameStart.
    /// </summary>
    private void ShowFihgt(bool IsFirstTime, bool vIsRush)
    {
        if (!vIsRush)
        {
            this.mFight.SetActive(true);
            this.mFight_Anim.Play("B3_Fight");
        }
        if (IsFirstTime)
        {
            this.mAud_Bonus2[1].Play();
            this.SetDelayByAnim(Const_TSGs.SlotStage.None, this.mFight_Anim, "B3_Fight", new Action(this.CutGameStart));
            return;
        }
        this.SetDelayByTime(Const_TSGs.SlotStage.None, 1f, new Action(this.CutGameStart));
    }

    /// <summary>
    /// Attack button in BS2_Start, taken once per round. It stops the countdown, then asks the
    /// server for the result, or in offline play builds a local reply through TestBonus2.
    /// </summary>
    private void Attack_Click(object vObject)
    {
        if (this.Stage != Const_TSGs.SlotStage.BS2_Start)
        {
            return;
        }
        if (this.mIsOpen)
        {
            return;
        }
        mIsOpen = true;
        this.mTime_Obj.SetActive(false);
        this.mAutoPlayDelay = -1f;
        this.mAutoOpenTime = -1f;
        this.mAud_Bonus2[0].Play();
        if (this.mIsOffLine)
        {
            this.TestBonus2();
            return;
        }
        Send_Stopdown(null);
    }
    /// <summary>
    /// Builds a local stop reply in the order Rcv_Stopdown reads it. Chips stay the same, the rate
    /// is 0 or 1 at random, the mode stays 3, and symbols and figure count are zero. It then feeds
    /// the reply straight in.
    /// </summary>
    private void TestBonus2()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        this.Stage = Const_TSGs.SlotStage.WaitStop;
        vMsg.WriteInt(this.mPlayerHaveChip);
        int num = UnityEngine.Random.Range(0, 2);
        vMsg.WriteInt(num);
        vMsg.WriteByte(3);
        for (int i = 0; i < this.Lottery.Lottery.Length; i++)
        {
            vMsg.WriteByte(0);
        }
        vMsg.WriteByte(0);
        this.Rcv_Stopdown(vMsg);
    }
    /// <summary>
    /// Resolves an attack. If the next mode is 1, the bonus ends: the final animation plays, then
    /// after 1 s either the blood or the failed-counter sequence. Otherwise a Rate of 0 gives a
    /// counter without moving to the next opponent, and any other Rate a normal hit.
    /// </summary>
    private void Rcv_Attack()
    {
        int num = this.GetBsNowObjIndex();
        this.mAction_Anim[num].wrapMode = WrapMode.Once;
        this.mAud_Bonus2[2].Play();
        if (this.mNextMode == 1)
        {
            this.mIsLast = true;
            this.mAud_Bonus2[3].Play();
            this.mAction_Anim[this.mBonusIdx].wrapMode = WrapMode.Once;
            this.mAction_Anim[this.mBonusIdx].Play(this.mB2AnimName[num][2]);
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                this.SetDelayByTime(Const_TSGs.SlotStage.None, 1f, new Action(this.Bs2ShowBlood));
            }
            else
            {
                this.SetDelayByTime(Const_TSGs.SlotStage.None, 1f, new Action(this.Bs2RushFail));
            }
            return;
        }
        this.mIsLast = false;
        if (this.Lottery.Rate == 0)
        {
            this.Bs2Rush(num);
        }
        else
        {
            this.Bs2Normal(num);
        }
    }
    /// <summary>
    /// Plays the final action, then after 1 s the successful counter sequence.
    /// </summary>
    private void Bs2Rush(int vIndex)
    {
        this.mAud_Bonus2[3].Play();
        this.mAction_Anim[this.mBonusIdx].wrapMode = WrapMode.Once;
        this.mAction_Anim[this.mBonusIdx].Play(this.mB2AnimName[vIndex][2]);
        this.SetDelayByTime(Const_TSGs.SlotStage.None, 1f, new Action(this.Bs2RushSuccess));
    }
    /// <summary>
    /// Starts the slash particle and hit animation. UpdateRound then waits for the particle to
    /// finish.
    /// </summary>
    private void Bs2Normal(int vIndex)
    {
        this.mCutParticle_Obj.SetActive(true);
        this.mAud_Bonus2[4].Play();
        this.mAction_Anim[this.mBonusIdx].wrapMode = WrapMode.Once;
        this.mAction_Anim[this.mBonusIdx].Play(this.mB2AnimName[vIndex][1]);
        this.Stage = Const_TSGs.SlotStage.BS2_Result;
    }
    /// <summary>
    /// Shows the shield, then moves to BS2_Result when its clip ends; with mIsLast set, UpdateRound
    /// then shows the failure.
    /// </summary>
    private void Bs2RushFail()
    {
        this.mDefense_Obj.SetActive(true);
        this.SetDelayByAnim(Const_TSGs.SlotStage.BS2_Result, this.mDefense_Anim, this.mB2RushAnimName[1], null);
    }
    private void Bs2RushSuccess()
    {
        this.mDefense_Obj.SetActive(true);
        this.mDefense_Anim.Play(this.mB2RushAnimName[0]);
        this.SetDelayByAnim(Const_TSGs.SlotStage.None, this.mDefense_Anim, this.mB2RushAnimName[0], new Action(this.DoRushArtEffect));
    }
    /// <summary>
    /// Counts the counter as a hit and plays the rush banner, then moves to the next round through
    /// HideHitScore.
    /// </summary>
    private void DoRushArtEffect()
    {
        this.mDefense_Obj.SetActive(false);
        this.mBonusCnt++;
        this.mNum_Hits.Value = this.mBonusCnt;
        this.mRush_Obj.SetActive(true);
        this.mRush_Anim.wrapMode = WrapMode.Once;
        this.mRush_Anim.Play("B3_RUSH");
        this.SetDelayByAnim(Const_TSGs.SlotStage.None, this.mRush_Anim, "B3_RUSH", new Action(this.HideHitScore));
    }
    private void Bs2ShowBlood()
    {
        this.mBlood_Obj.SetActive(true);
        this.Stage = Const_TSGs.SlotStage.BS2_Result;
    }
    /// <summary>
    /// In BS2_Result, waits for the blood or slash particle to finish. Then it shows the failure on
    /// the last round, or counts a hit and shows the score.
    /// </summary>
    private void UpdateRound()
    {
        if (this.Stage != Const_TSGs.SlotStage.BS2_Result)
        {
            return;
        }
        this.GetBsNowObjIndex();
        if (this.mIsLast)
        {
            if (this.mBlood_Obj.activeSelf && this.mBloodParticle.isPlaying)
            {
                return;
            }
            this.mBlood_Obj.SetActive(false);
            this.mDefense_Obj.SetActive(false);
            this.ShowBS2Fail();
        }
        else
        {
            if (this.mCutParticle.isPlaying)
            {
                return;
            }
            this.mCutParticle_Obj.SetActive(false);
            this.mBonusCnt++;
            this.mNum_Hits.Value = this.mBonusCnt;
            this.ShowBS2Score();
        }
    }
    /// <summary>
    /// Shows the success banner and the Rate in the popup, then rolls the scores once the banner
    /// finishes.
    /// </summary>
    private void ShowBS2Score()
    {
        this.mSuccess.SetActive(true);
        this.mBlood_Obj.SetActive(false);
        this.mSuccess_Anim.Play("B3_Success" + GameInfo.RoleMgr.LanguageString);
        this.mNum_Score.Value = this.mLottery.Rate;
        TweenScale.Begin(this.mHitScore, 0.2f, new Vector3(0.5f, 0.5f, 0.5f));
        this.SetDelayByAnim(Const_TSGs.SlotStage.None, this.mSuccess_Anim, "B3_Success" + GameInfo.RoleMgr.LanguageString, new Action(this.ShowScoreJump));
    }
    /// <summary>
    /// Adds the popup value to the damage total and the win display, empties the popup, and moves
    /// on after 1 s.
    /// </summary>
    private void ShowScoreJump()
    {
        int value = this.mNum_TotalScore.Value;
        this.mNum_TotalScore.NumJumper(value, value + this.mNum_Score.Value, 1f);
        this.mNum_Score.NumJumper(this.mNum_Score.Value, 0, 1f);
        int value2 = this.UI.Get.Value;
        this.UI.Get.NumJumper(value2, value2 + this.mLottery.Rate, 1f);
        this.SetDelayByTime(Const_TSGs.SlotStage.None, 1f, new Action(this.HideHitScore));
    }
    private void HideHitScore()
    {
        this.mSuccess.SetActive(false);
        this.mRush_Obj.SetActive(false);
        this.mHitScore.transform.localScale = Vector3.zero;
        this.NextRound();
    }
    /// <summary>
    /// A paying round moves on to the next opponent, wrapping from 8 back to 0. A Rate of 0 stays
    /// on the same one and skips the fight banner. Example: index 2 with Rate 5 goes to 3, which
    /// uses animation set 1 and plays the level sound.
    /// </summary>
    private void NextRound()
    {
        bool flag = false;
        if (this.Lottery.Rate > 0)
        {
            this.mBonusIdx++;
        }
        else
        {
            flag = true;
        }
        if (this.mBonusIdx >= 9)
        {
            this.mBonusIdx = 0;
        }
        int num = this.GetBsNowObjIndex();
        for (int i = 0; i < this.mAction_Obj.Length; i++)
        {
            if (i == this.mBonusIdx)
            {
                this.mAction_Obj[i].SetActive(true);
                this.mAction_Anim[i].Play(this.mB2AnimName[num][0]);
                this.mAction_Anim[i].wrapMode = WrapMode.Loop;
                this.PlayAudioLv3();
            }
            else
            {
                this.mAction_Obj[i].SetActive(false);
            }
        }
        this.mIsOpen = false;
        this.ShowFihgt(false, flag);
    }
    /// <summary>
    /// Plays only when the new opponent starts one of the three groups (index 0, 3 or 6).
    /// </summary>
    private void PlayAudioLv3()
    {
        if (this.mBonusIdx != 0 && this.mBonusIdx != 3 && this.mBonusIdx != 6)
        {
            return;
        }
        this.mAud_Bonus2[5].Play();
    }
    /// <summary>
    /// Plays the failure banner, shows the bonus total, and closes the door 2.5 s later.
    /// </summary>
    private void ShowBS2Fail()
    {
        this.mFail.SetActive(true);
        this.mFail_Anim.Play("B3_Failure");
        this.SetDelayByAnim(Const_TSGs.SlotStage.None, this.mFail_Anim, "B3_Failure", new Action(this.ShowBS2GetScore));
    }
    private void ShowBS2GetScore()
    {
        this.mFail.SetActive(false);
        this.ShowGetScore();
        this.SetDelayByTime(Const_TSGs.SlotStage.None, 2.5f, new Action(this.CloseDoor));
    }
    /// <summary>
    /// Plays the door clip, then finishes the mode switch in FinishOpenDoor once it ends.
    /// </summary>
    private void OpenDoor()
    {
        this.mDoorAnim.Play("Door_C_A");
        this.SetDelayByAnim(Const_TSGs.SlotStage.None, this.mDoorAnim, "Door_C_A", new Action(this.FinishOpenDoor));
    }
    /// <summary>
    /// First step of every scene change: CloseDoor, ShowBonusEffect, ChangeGameMode, OpenDoor,
    /// FinishOpenDoor, each waiting on a clip or timer. Leaving the reels hides links, figures and
    /// the bet panel, which is moved far off-screen. Leaving a bonus plays the prize sound and
    /// settles the displays.
    /// </summary>
    private void CloseDoor()
    {
        this.mBonusMoneyArtObj.transform.localScale = Vector3.zero;
        this.mGetMoneyArtObj.transform.localScale = Vector3.zero;
        this.TotalScore_Obj.transform.localScale = Vector3.zero;
        if (this.mGameMode == 1)
        {
            for (int i = 0; i < 15; i++)
            {
                this.mLink[i].SetActive(false);
            }
            this.mBet.transform.localPosition = new Vector3(0f, 12000f, 0f);
            for (int j = 0; j < this.mGirls.Length; j++)
            {
                this.mGirls[j].SetActive(false);
            }
            this.mLight.SetActive(false);
            this.mEyes.SetActive(false);
        }
        else
        {
            this.mAud_Prize[0].Play();
            this.HandleClearing();
        }
        if (this.mGameMode == 3)
        {
            this.mButtonParticle.transform.localPosition = new Vector3(0f, 12000f, 0f);
        }
        this.mDoorAnim.Play("Door_O_A");
        this.SetDelayByAnim(Const_TSGs.SlotStage.None, this.mDoorAnim, "Door_O_A", new Action(this.ShowBonusEffect));
    }
    /// <summary>
    /// Last step of a scene change. The reel game restores the bet panel and goes IDLE, the card
    /// bonus opens picking with its countdown, and the attack bonus shows the first fight banner.
    /// </summary>
    private void FinishOpenDoor()
    {

        switch (this.mNextMode)
        {
            case 1:
                this.mBet.transform.localPosition = new Vector3(0f, 0f, 0f);
                this.Stage = Const_TSGs.SlotStage.IDLE;
                return;
            case 2:
                this.Stage = Const_TSGs.SlotStage.BS1_Start;
                if (this.IsAuto)
                {
                    this.mAutoOpenTime = 2f;
                }
                this.SetAutoPlayBonus();
                return;
            case 3:
                this.ShowFihgt(true, false);
                return;
            default:
                return;
        }
    }
    /// <summary>
    /// Shows the bonus banner for 2 s before a bonus starts, or nothing before returning to the
    /// reels, then switches scenes.
    /// </summary>
    private void ShowBonusEffect()
    {
        float vTime = 0f;
        byte b = this.mNextMode;
        if (b != 1)
        {
            if (b == 2 || b == 3)
            {
                this.mBonus.SetActive(true);
                this.mAud_Prize[0].Play();
                vTime = 2f;
            }
        }
        else
        {
           this.mBonus.SetActive(false);
        }
        this.SetDelayByTime(Const_TSGs.SlotStage.None, vTime, new Action(this.ChangeGameMode));
    }
    /// <summary>
    /// Turns on the scene and music for mNextMode and the other two off. It prepares the chosen
    /// game, with the cloud for the reels, then opens the door.
    /// </summary>
    private void ChangeGameMode()
    {
        this.mBonus.SetActive(false);
        switch (this.mNextMode)
        {
            case 1:
                this.mGameMode = 1;
                this.mGame1.SetActive(true);
                this.mAud_Background[1].Stop();
                this.mAud_Background[2].Stop();
                this.mAud_Background[0].Play();
                this.mFrame.SetActive(true);
                this.mGame2.SetActive(false);
                this.mGame3.SetActive(false);
                this.mTime_Obj.SetActive(false);
                this.ShowLantern(false);
                base.StartCoroutine(this.ShowCloud());
                break;
            case 2:
                this.mGame1.SetActive(false);
                this.mAud_Background[1].Play();
                this.mAud_Background[2].Stop();
                this.mAud_Background[0].Stop();
                this.mFrame.SetActive(false);
                this.mGame2.SetActive(true);
                this.mGame3.SetActive(false);
                this.InitDropGame();
                break;
            case 3:
                this.mGame1.SetActive(false);
                this.mAud_Background[2].Play();
                this.mAud_Background[1].Stop();
                this.mAud_Background[0].Stop();
                this.mFrame.SetActive(false);
                this.mGame2.SetActive(false);
                this.mGame3.SetActive(true);
                this.InitCutGame();
                break;
        }
        this.OpenDoor();
    }
    private void ShowLantern(bool IsShow)
    {
        for (int i = 0; i < this.mLantern.Length; i++)
        {
            this.mLantern[i].SetActive(IsShow);
        }
    }
    /// <summary>
    /// Lights the first unlit lantern, one per line win, until all three are on.
    /// </summary>
    private void HandleLantern()
    {
        for (int i = 0; i < this.mLantern.Length; i++)
        {
            if (!this.mLantern[i].activeSelf)
            {
                this.mLantern[i].SetActive(true);
                return;
            }
        }
    }
    /// <summary>
    /// Only kind 7 changes the display, rolling the prize number to iValue. Nothing changes when
    /// the exchange rate is not positive or when the registration number is 1.
    /// </summary>
    public void SetPrize(byte iKind, ulong iValue)
    {
        if (this.ExchengRate <= 0)
        {
            return;
        }
        if (this.RegID == 1)
        {
            return;
        }
        if (iKind == 7)
        {
            this.mNum_TSPrize.NumJumper(this.mNum_TSPrize.Value, (int)iValue, 1f);
        }
    }
    public void DoEffect(string vName, float vTime)
    {
        base.StartCoroutine(this.Load_Effect(vName, vTime));
    }
    /// <summary>
    /// Loads an effect bundle and moves it under the UI shell. The local position, angles and scale
    /// are saved first and restored after reparenting, because setting the parent keeps the world
    /// transform. The object is destroyed after vTime seconds.
    /// </summary>
    private IEnumerator Load_Effect(string vName, float vTime)
    {
        {
            TResObject vObj = new TResObject();
            string strPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TSGirlsSlot/UIs/Effects/";
            yield return base.StartCoroutine(GameInfo.DataMgr.LoadBundle(strPath, vName, vObj, false, true));
            GameObject gameObject = vObj.Obj as GameObject;
            if (gameObject != null)
            {
                Vector3 localPosition = gameObject.transform.localPosition;
                Vector3 localEulerAngles = gameObject.transform.localEulerAngles;
                Vector3 localScale = gameObject.transform.localScale;
                gameObject.transform.parent = this.mUI.Shell.Transform;
                gameObject.transform.localPosition = localPosition;
                gameObject.transform.localEulerAngles = localEulerAngles;
                gameObject.transform.localScale = localScale;
                gameObject.GetComponent<Renderer>().sortingOrder = 1;
                UnityEngine.Object.Destroy(gameObject, vTime);
            }
            vObj.Dispose();
        }
        yield break;
    }
    private void LoadPrizeRecord()
    {
    }
    private void SavePrizeRecord()
    {
    }
    public void DebugShowCoinEffect()
    {
        this.DoEffect("Effect_Coin", 3f);
        int rate = this.Lottery.Rate;
        this.mNum_GetMoneyArt.Value = rate;
        TweenScale.Begin(this.mGetMoneyArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));
    }

    /// <summary>
    /// Creates one audio source per clip name from the matching child node. Background entries are
    /// registered as music and the rest as sound.
    /// </summary>
    private void InitAudio()
    {
        this.mAud_Background = new TAudio[this.mAudiosName[0].Length];
        this.mAud_Button = new TAudio[this.mAudiosName[1].Length];
        this.mAud_Bonus1 = new TAudio[this.mAudiosName[2].Length];
        this.mAud_Bonus2 = new TAudio[this.mAudiosName[3].Length];
        this.mAud_Prize = new TAudio[this.mAudiosName[4].Length];
        for (int i = 0; i < this.mAud_Background.Length; i++)
        {
            string name = "Panel_TsSlot/InfoContainer/Audios/" + this.mAudios_ModelName[0][i];
            this.mAud_Background[i] = GameInfo.AudioMgr.Add(this.mUI.FindChild(name), eAudio.Music);
        }
        for (int j = 0; j < this.mAud_Button.Length; j++)
        {
            string name2 = "Panel_TsSlot/InfoContainer/Audios/" + this.mAudios_ModelName[1][j];
            this.mAud_Button[j] = GameInfo.AudioMgr.Add(this.mUI.FindChild(name2), eAudio.Sound);
        }
        for (int k = 0; k < this.mAud_Bonus1.Length; k++)
        {
            string name3 = "Panel_TsSlot/InfoContainer/Audios/" + this.mAudios_ModelName[2][k];
            this.mAud_Bonus1[k] = GameInfo.AudioMgr.Add(this.mUI.FindChild(name3), eAudio.Sound);
        }
        for (int l = 0; l < this.mAud_Bonus2.Length; l++)
        {
            string name4 = "Panel_TsSlot/InfoContainer/Audios/" + this.mAudios_ModelName[3][l];
            this.mAud_Bonus2[l] = GameInfo.AudioMgr.Add(this.mUI.FindChild(name4), eAudio.Sound);
        }
        for (int m = 0; m < this.mAud_Prize.Length; m++)
        {
            string name5 = "Panel_TsSlot/InfoContainer/Audios/" + this.mAudios_ModelName[4][m];
            this.mAud_Prize[m] = GameInfo.AudioMgr.Add(this.mUI.FindChild(name5), eAudio.Sound);
        }
    }
    /// <summary>
    /// Loads one audio group and gives each clip to the source at the same index as its name.
    /// Background clips loop and the first background track starts at once; the others play once.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName)
    {
        {
            TResObject vObject = new TResObject();
            string strPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TSGirlsSlot/Audios/";
            yield return base.StartCoroutine(GameInfo.DataMgr.LoadAllAudio(strPath, vName, vObject));
            if (vName == "Aud_Background")
            {
                if (vObject.Objs != null)
                {
                    for (int i = 0; i < vObject.Objs.Length; i++)
                    {
                        for (int j = 0; j < this.mAudiosName[0].Length; j++)
                        {
                            if (vObject.Objs[i].name == this.mAudiosName[0][j])
                            {
                                this.mAud_Background[j].clip = (vObject.Objs[i] as AudioClip);
                                this.mAud_Background[j].playOnAwake = false;
                                this.mAud_Background[j].loop = true;
                            }
                        }
                    }
                }
                this.mAud_Background[0].Play();
            }
            if (vName == "Aud_Button" && vObject.Objs != null)
            {
                for (int k = 0; k < vObject.Objs.Length; k++)
                {
                    for (int l = 0; l < this.mAudiosName[1].Length; l++)
                    {
                        if (vObject.Objs != null && vObject.Objs[k].name == this.mAudiosName[1][l])
                        {
                            this.mAud_Button[l].clip = (vObject.Objs[k] as AudioClip);
                            this.mAud_Button[l].playOnAwake = false;
                            this.mAud_Button[l].loop = false;
                        }
                    }
                }
            }
            if (vName == "Aud_Bonus1" && vObject.Objs != null)
            {
                for (int m = 0; m < vObject.Objs.Length; m++)
                {
                    for (int n = 0; n < this.mAudiosName[2].Length; n++)
                    {
                        if (vObject.Objs != null && vObject.Objs[m].name == this.mAudiosName[2][n])
                        {
                            this.mAud_Bonus1[n].clip = (vObject.Objs[m] as AudioClip);
                            this.mAud_Bonus1[n].playOnAwake = false;
                            this.mAud_Bonus1[n].loop = false;
                        }
                    }
                }
            }
            if (vName == "Aud_Bonus2" && vObject.Objs != null)
            {
                for (int num = 0; num < vObject.Objs.Length; num++)
                {
                    for (int num2 = 0; num2 < this.mAudiosName[3].Length; num2++)
                    {
                        if (vObject.Objs != null && vObject.Objs[num].name == this.mAudiosName[3][num2])
                        {
                            this.mAud_Bonus2[num2].clip = (vObject.Objs[num] as AudioClip);
                            this.mAud_Bonus2[num2].playOnAwake = false;
                            this.mAud_Bonus2[num2].loop = false;
                        }
                    }
                }
            }
            if (vName == "Aud_Prize" && vObject.Objs != null)
            {
                for (int num3 = 0; num3 < vObject.Objs.Length; num3++)
                {
                    for (int num4 = 0; num4 < this.mAudiosName[4].Length; num4++)
                    {
                        if (vObject.Objs[num3].name == this.mAudiosName[4][num4])
                        {
                            this.mAud_Prize[num4].clip = (vObject.Objs[num3] as AudioClip);
                            this.mAud_Prize[num4].playOnAwake = false;
                            this.mAud_Prize[num4].loop = false;
                        }
                    }
                }
            }
            vObject.Dispose();
        }
        yield break;
    }
    private void Free_Audios()
    {
        for (int i = 0; i < this.mAud_Background.Length; i++)
        {
            this.mAud_Background[i].Free();
        }
        for (int j = 0; j < this.mAud_Button.Length; j++)
        {
            this.mAud_Button[j].Free();
        }
        for (int k = 0; k < this.mAud_Bonus1.Length; k++)
        {
            this.mAud_Bonus1[k].Free();
        }
        for (int l = 0; l < this.mAud_Bonus2.Length; l++)
        {
            this.mAud_Bonus2[l].Free();
        }
        for (int m = 0; m < this.mAud_Prize.Length; m++)
        {
            this.mAud_Prize[m].Free();
        }
    }
    /// <summary>
    /// If no startup reply comes within 5 s of frame time, goes back to START and sends the startup
    /// request again.
    /// </summary>
    private void UpdateReSendStart()
    {
        if (this.Stage != Const_TSGs.SlotStage.WaitStart)
        {
            return;
        }
        if (this.mReSendStartTime == -1f)
        {
            return;
        }
        if (this.mReSendStartTime > 0f)
        {
            this.mReSendStartTime -= Time.deltaTime;
            return;
        }
        this.mReSendStartTime = -1f;
        this.Stage = Const_TSGs.SlotStage.START;
        this.Send_Startup();
    }
    /// <summary>
    /// If no stop reply comes within 5 s, sends the stop request again and stays in WaitStop.
    /// </summary>
    private void UpdateReSendStop()
    {
        if (this.Stage != Const_TSGs.SlotStage.WaitStop)
        {
            return;
        }
        if (this.mReSendStopTime == -1f)
        {
            return;
        }
        if (this.mReSendStopTime > 0f)
        {
            this.mReSendStopTime -= Time.deltaTime;
            return;
        }
        this.mReSendStopTime = -1f;
        this.ReSend_Stopdown(null);
    }
    /// <summary>
    /// Sends again under the stored serial instead of a new one, and re-arms the 5 s timer.
    /// </summary>
    private void ReSend_Stopdown(object vValue = null)
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(this.mBetMultiple);
        GameInfo.NetMgr.SendMessage(0x17, 6, this.mReSendSerialNo, vMsg);
        this.mReSendStopTime = 5f;
    }
}
