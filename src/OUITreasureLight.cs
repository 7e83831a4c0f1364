/*
 * Drives the lamp animation of a treasure slot machine: a ring of lamps stepped through indices 0
 * to 23, a matching set of JP overlay lamps, and two bottom groups of three lamps, all found under
 * this object's transform in Start. Each frame, Update runs one of two state machines keyed on
 * Slot.TreasureStatus. In general mode the ring steps forward, speeds up, then slows onto the ring
 * prize from Slot.PrizeData, after which the bottom groups settle on their own prize lamps. In JP
 * mode the ring steps backward one lamp per frame through each PrizeKind entry. Coroutines take
 * over while the status is CHANGEMODE, which neither machine handles, and they hand control back
 * by setting a new status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 寶箱燈邏輯
/// </summary>
public class OUITreasureLight : MonoBehaviour 
{
    private TUI_TreasureSlot mUI;                   // 寶箱UI
    private OTreasureSlot mSlot;                    // 寶箱控制器
    private OShake mShake;                          // 震動控制器
    private GameObject[] mFlashLight = null;        // 遊戲燈光
    private GameObject[] mFlashLightJP = null;      // 遊戲燈光JP
    private GameObject[] mBotLeftLight = null;      // 中獎燈光左
    private GameObject[] mBotRightLight = null;     // 中獎燈光右
    private float mDelayTime;           // 進入延遲時間
    private float mCheckTime;           // 跑馬燈檢查時間
    /// <summary>
    /// Index of the lit ring lamp; SetFlashLight keeps it within 0 to 23, wrapping in either
    /// direction.
    /// </summary>
    private byte mFlashIdx;             // 燈光索引
    private byte[] mFlashBonusIdx;      // JP燈光索引
    private byte mTempFlashIndex;       // 暫存索引
    /// <summary>
    /// Ring index at the start of a general run; SetFlashLight lights a trailing lamp only while
    /// mFlashIdx is numerically above it.
    /// </summary>
    private byte mLastGameGoal;         // 遊戲最後停止燈光索引 
    private byte mBotRightIdx;          // 右方燈光索引
    private byte mBotLeftIdx;           // 左方燈光索引
    private float mSpeedCheckTime;      // 起始轉速時間
    /// <summary>
    /// Counts the steps taken in STARTUPSTEP1; the general machine needs at least 64 before it
    /// looks for the stopping point. As a byte it wraps after 255.
    /// </summary>
    private byte mTurningTime;          // 轉動時間
    /// <summary>
    /// Seconds between ring steps. It shrinks by 0.03 toward a 0.03 floor while speeding up, grows
    /// by a quarter each step while slowing down, and then keeps that last value for the bottom
    /// lamps.
    /// </summary>
    private float mLastStep;            // 最後一到停止的時間步伐
    public float mControlTime = 0.5f;   // JP狀態等候開始時間 
    private float mRunningLight;        // 跑動燈光時間
    /// <summary>
    /// Starting step interval for the slowing phase of a general run.
    /// </summary>
    public float mStepTime = 0.25f;     // 出現停止的時間步伐
    
    /// <summary>
    /// Frame counter that OnLightReverseRunning checks before doing any work.
    /// </summary>
    private byte mSlowMark;             // 跑動狀態減慢
    private byte mSlowCheck;            // 跑動狀態減慢檢查

    private byte mBonusIdx;             // 獎勵索引
    /// <summary>
    /// Lamps left to run once slowing begins: 6 or 7, drawn at the start of each general run.
    /// </summary>
    private byte mGoalStop;             // 剃___倒數停止的格數(必定停在獎項上)
    private int mBonusMoney;            // 獎勵金額
    private bool mIsBonusEnd;           // 獎勵金額是否結束
    /// <summary>
    /// Ring index for the final JP run, 9 or 21, chosen in the reverse STOPDOWN case.
    /// </summary>
    private byte mStopBonusIdx;         // 停留獎勵時
    private bool mSetBoxEffect;         // 中獎箱子相關效果

    /// <summary>
    /// Running sum of the coins requested by SetGoldCoinEffect; it is reset only when a general run
    /// starts.
    /// </summary>
    private int mTotalCoinCreated;      // 總金幣數量

   public byte mTempGoal;       // 停止位置
   public byte mTempBotLeft;    // 下方左停止位置
   public byte mTempBotRight;   // 下方右停止位置

    /// <summary>
    /// 寶箱控制器
    /// </summary>
    public OTreasureSlot Slot
    {
        set { this.SetSlot(value); }
        get { return mSlot; }
    }

    /// <summary>
    /// 延遲時間
    /// </summary>
    public float DelayTime
    {
        get { return mDelayTime; }
        set { this.SetDelayTime(value); }
    }

    /// <summary>
    /// 檢查時間
    /// </summary>
    public float CheckTime
    {
        get { return mCheckTime; }
        set { mCheckTime = value; }
    }

    /// <summary>
    /// 燈光跑動時間
    /// </summary>
    public float RunningLight
    {
        get
        {
            return this.mRunningLight;
        }
        set
        {
            this.mRunningLight = value;
        }
    }

    /// <summary>
    /// 起始轉速時間
    /// </summary>
    public float SpeedCheckTime
    {
        get
        {
            return mSpeedCheckTime;
        }
        set
        {
            this.mSpeedCheckTime = value;
        }
    }

    /// <summary>
    /// 跑動狀態減慢
    /// </summary>
    public byte SlowMark
    {
        get
        {
            return this.mSlowMark;
        }
        set
        {
            this.mSlowMark = value;
        }
    }

    /// <summary>
    /// 燈光索引
    /// </summary>
    public byte FlashIdx
    {
        get
        {
            return this.mFlashIdx;
        }
        set
        {
            this.mFlashIdx=value;
        }
    }

    /// <summary>
    /// 總金幣數量
    /// </summary>
    public int TotalCoinCreated
    {
        get
        {
            return this.mTotalCoinCreated;
        }
    }

    /// <summary>
    /// 燈光最後減速到停止時間
    /// </summary>
    public float LastStep
    {
        get
        {
            return this.mLastStep;
        }
        set
        {
            this.mLastStep = value;
        }
    }

    // Use this for initialization
    void Start() 
    {
        // Finds the lamps by child path. Ring lamps sit under Light_1 and Light_1_JP, numbered
        // from 1. Left bottom lamps are Light_2 children numbered from 1, and right ones are
        // Light_2 children numbered from 4, so both bottom groups share one parent.
        mUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        mFlashLight = new GameObject[Const_Treasure._MAX_FLASHLIGHT]; 
        mFlashLightJP = new GameObject[Const_Treasure._MAX_FLASHLIGHT]; 
        mBotLeftLight = new GameObject[Const_Treasure._MAX_BOTLIGHT];
        mBotRightLight = new GameObject[Const_Treasure._MAX_BOTLIGHT];
        for (int i = 0; i < mFlashLight.Length; i++)
        { 
            mFlashLight[i] = this.transform.Find("Light_1/" + (i + 1).ToString()).gameObject;
            mFlashLight[i].SetActive(false);
            mFlashLightJP[i] = this.transform.Find("Light_1_JP/" + (i + 1).ToString()).gameObject;
            mFlashLightJP[i].SetActive(false);
        }

        for (int i = 0; i < mBotLeftLight.Length; i++)
        {
            mBotLeftLight[i] = this.transform.Find("Light_2/" + ((i + 1)).ToString()).gameObject;
        }

        for (int i = 0; i < mBotRightLight.Length; i++)
        {
            mBotRightLight[i] = this.transform.Find("Light_2/" + ((i + 4)).ToString()).gameObject;
        }

        // Range with integer bounds excludes the upper bound, so the ring starts somewhere from 1
        // to 23 and each bottom group starts at 1 or 2.
        mFlashIdx = (byte)UnityEngine.Random.Range(1, 24);
        mFlashBonusIdx = new byte[23];
        mBotRightIdx = (byte)UnityEngine.Random.Range(1, 3);
        mBotLeftIdx = (byte)UnityEngine.Random.Range(1, 3);
        DelayTime = 0.0f;
        mCheckTime = 0.0f;
        mRunningLight = 0.0f;
        mSpeedCheckTime = 2.0f; 
        mTurningTime = 0;
        mLastStep = 0.33f;
        mSlowMark = 0;
        mLastGameGoal = mFlashIdx;
        mSetBoxEffect = false;

        // The shake component is added at runtime rather than looked up; ReadyBonus drives it.
        mShake = gameObject.AddComponent<OShake>();

        // With no duration, SetDelayEffect just switches the lamp on and ends, so these leave the
        // starting lamps lit.
        StartCoroutine(this.SetDelayEffect(this.mFlashLight[this.mFlashIdx]));
        StartCoroutine(this.SetDelayEffect(this.mBotLeftLight[this.mBotLeftIdx])); 
        StartCoroutine(this.SetDelayEffect(this.mBotRightLight[this.mBotRightIdx])); 
        this.mSlowMark = 0;
    }

    /// <summary>
    /// 復原
    /// </summary>
    public void Reset()
    {
        // Clears every ring and JP lamp, then relights only the current ring lamp so the ring
        // shows where the last run stopped.
        for (int i = 0; i < mFlashLight.Length; i++)
        {   
            mFlashLight[i].SetActive(false);
            mFlashLightJP[i].SetActive(false);
        } 
        mFlashLight[mFlashIdx].SetActive(true);  
    }

    // Update is called once per frame
	void Update() 
    {
        // Nothing runs until the slot status reaches STARTUP; the game kind then picks the forward
        // or the reverse state machine each frame.
        if (Slot.TreasureStatus < eTreasureStatus.STARTUP) { return; }

        if (Slot.TreasureGameKind == eTreasureGameKind.FGMKind_General)
        {
            OnLightRunning(this.Slot.TreasureStatus, Time.deltaTime);
        }
        else
        {
            OnLightReverseRunning(this.Slot.TreasureStatus, Time.deltaTime);
        }
	}

    #region 左至右跑道燈
    /// <summary>
    /// 跑道運行燈光狀態
    /// </summary>
    /// <param name="vStatus"></param>
    /// <param name="vDeltaTime"></param>
    private void OnLightRunning(eTreasureStatus vStatus, float vDeltaTime)
    {
        // General sequence: STARTUP waits for server data, STARTUPSTEP1 speeds up, STARTUPSTEP4
        // slows onto the ring prize, STOPDOWN settles the bottom lamps, then STOPDOWN2 or BALANCE
        // and END finish the round.
        switch (vStatus)
        {
            case eTreasureStatus.STARTUP:  
                DelayTime += vDeltaTime;
                // Once server data is in, the run's timers are reset and its targets are read from
                // PrizeData: the ring target, the two bottom targets, and a random stopping
                // distance of 6 or 7 lamps.
                if (Slot.GetServerdata) 
                {
                    this.Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP1;
                    DelayTime = 0.0f;
                    this.mRunningLight = 0.0f;
                    this.mCheckTime = 0.0f;
                    this.mLastGameGoal = this.mFlashIdx;
                    this.mSetBoxEffect = false;
                    this.mTotalCoinCreated = 0;
                    this.mLastStep = 0.33f; 
                    mGoalStop = (byte)UnityEngine.Random.Range(6, 8);
                    mTempGoal = this.Slot.PrizeData.PrizeKind;
                    mTempBotLeft = this.Slot.PrizeData.PrizeLight1;
                    mTempBotRight = this.Slot.PrizeData.PrizeLight2; 

                    // The bottom indices are set to their targets here, but every ring step in
                    // SetFlashLight also advances them, so STOPDOWN steps each group again until
                    // it matches.
                    this.mBotLeftIdx = mTempBotLeft;
                    this.mBotRightIdx = mTempBotRight;
                }
                break;
            case eTreasureStatus.STARTUPSTEP1:
                this.mRunningLight += vDeltaTime;
                // Speeding up: one lamp every mLastStep seconds, with the interval falling by 0.03
                // per step from 0.33, so after about ten steps it sits at the 0.03 floor.
                if (this.mRunningLight >= this.mLastStep)
                {
                    this.mRunningLight = 0.0f;
                    this.SetFlashLight();
                    this.Slot.PlaySound(5);
                    this.mLastStep -= 0.03f;
                    this.mTurningTime++;
                    if (this.mLastStep <= 0.03)
                    {
                        this.mLastStep = 0.03f;
                    }

                }
         
                // Slowing starts only when the slot's SendandRcv equals 3 and at least 64 steps
                // have run. It then waits, checked each frame by CheckGoal, for an index exactly
                // mGoalStop lamps short of the target.
                if (Slot.SendandRcv == 3 && mTurningTime >= 64)
                {
                    if (this.CheckGoal())
                    { 
                        Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP4;
                        DelayTime = 0.0f;
                        this.mRunningLight = 0.0f;
                        this.mTurningTime = 0;
                        this.mLastStep = mStepTime;
                    } 
                }
                break;
            case eTreasureStatus.STARTUPSTEP4:
                this.mRunningLight += vDeltaTime;
                // Slowing down: each step lengthens the interval by a quarter, e.g. 0.25, 0.3125,
                // then 0.390625 seconds. Landing on the target lamp plays sound 7 instead of 5.
                if (this.mRunningLight >= this.mLastStep)
                {
                    this.mRunningLight = 0.0f;
                    this.SetFlashLight();
                    if(this.mFlashIdx == mTempGoal )
                    {
                        this.Slot.PlaySound(7);
                    }else
                    {
                        this.Slot.PlaySound(5);
                    }
                    
                    this.mLastStep += this.mLastStep / 4.0f;
                    
                }

                //檢查停止中間燈格子
                if (this.mFlashIdx == mTempGoal)
                {
                    // Reaching the target index ends the ring run. mLastStep is kept, so the
                    // bottom lamps step at the last slowing interval.
                    this.Slot.TreasureStatus = eTreasureStatus.STOPDOWN;
                    this.mRunningLight = 0.0f; 
                }
                break;
            case eTreasureStatus.STOPDOWN:
                this.mRunningLight += vDeltaTime;
                if (this.mRunningLight >= this.mLastStep)
                {
                    this.mRunningLight = 0.0f;
                    // Each interval, a bottom group not yet on its prize lamp steps once; only the
                    // right group's step plays sound 5.
                    if (!this.CheckBotGoal(1))
                    {
                        this.SetBotFlashLight(1);
                    }
                    if (!this.CheckBotGoal(2))
                    {
                        this.SetBotFlashLight(2);
                        this.Slot.PlaySound(5);
                    }

                    // When both groups match, the prize is credited and the prize light effect is
                    // set. The machine goes to STOPDOWN2 if the light data has any JP cycles,
                    // otherwise to BALANCE.
                    if (this.CheckBotGoal(3))
                    {
                       if(Slot.TreasureLightData.PrizeLightCycle > 0)
                       {
                           Slot.TreasureStatus = eTreasureStatus.STOPDOWN2;
                       }else
                       {
                           Slot.TreasureStatus = eTreasureStatus.BALANCE;
                       }
                       

                       Slot.DoSetGetCount(Slot.GetPrizeMoney);
                       this.Slot.TreasureMachine.SetEffectByLightPrize(Slot.PrizeColorKind);
                    }
                }
                break;
            case eTreasureStatus.STOPDOWN2:
                // Waits for the second bar to stop, then parks the machine in CHANGEMODE while
                // ReadyBonus flashes the ring and switches to JP mode.
                if(!Slot.TreasureBar2.IsRunning)
                { 
                    Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;
                    StartCoroutine(ReadyBonus()); 
                }
                break; 
            case eTreasureStatus.BALANCE:
                if(!Slot.TreasureBar2.IsRunning)
                {     
                    // A once-more result restarts the slot through OnceMoreStartUp and parks the
                    // status in CHANGEMODE; otherwise the round moves to END with the ring reset.
                    if (Slot.OnceMoreKind > 0)
                    {
                        Slot.PlaySound(14);
                        Slot.TreasureMachine.SetOnceMore(Slot.OnceMoreKind); 
                        this.Reset();
                        Slot.OnceMoreStartUp();
                        Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;
                        Slot.IsOnceMoreSaveBet = true;
                    }
                    else
                    {
                        Slot.TreasureStatus = eTreasureStatus.END; 
                        this.Reset(); 
                    }                   
                }
                break;
            case eTreasureStatus.END:
                // Lottery money is paid first by GetLottory, which ends the round itself.
                if (this.Slot.LottoryMoney > 0)  // 獎金
                {
                    Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;
                    StartCoroutine(GetLottory());
                }
                else
                {
                    DelayTime += vDeltaTime;

                    // With no winnings, Send_End is called at once on each frame this case runs.
                    if (!Slot.IsWinMoney)   // 無得獎
                    {
                        Slot.Send_End();
                        return;
                    }

                    // 自動
                    if(Slot.IsAuto)
                    {
                        // 檢查停止自動開轉
                        if(Slot.CheckStopAutoRunForTreasureSlot())
                        {
                            Slot.IsAuto = false;
                            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(116));
                        }
                        else if (DelayTime >= 2.0f)
                        {
                            // DelayTime grows only in END here and was zeroed when slowing or the
                            // last JP run began, so an auto round ends two seconds after reaching
                            // END unless the auto-stop check fires first.
                            Slot.Send_End();
                            DelayTime = 0.0f;
                        }
                    }
                    else if (!mSetBoxEffect)
                    {
                        // In manual mode the box effects start once per round; mSetBoxEffect is
                        // cleared when the next general run starts.
                        Slot.TreasureMachine.SetBoxEffect();
                        Slot.TreasureMachine.SetTopBoxEffect();
                        mSetBoxEffect = true;
                    }
                } 
                break; 
            default:
                break;
        }
    }

    /// <summary>
    /// 獲得樂透
    /// </summary>
    /// <returns></returns>
    private IEnumerator GetLottory()
    {
        // The lottery amount counts up over 2 seconds under a 3 second coin effect. It is credited
        // after 3 seconds, the display hides 3 seconds later, and Send_End closes the round, about
        // 6 seconds in all.
        Slot.BonusKind = 3;
        Slot.DoRecord((int)Slot.LottoryMoney);
        Slot.DoAutoStopInfo(1);
        mUI.BonusMoneyTitle.gameObject.SetActive(true);
        mUI.BonusMoney.gameObject.SetActive(true);
        mUI.BonusMoney.NumJumper(0, (int)Slot.LottoryMoney, 2.0f);
        this.DoEffect("Effect_Coin", 3.0f); 
        this.Slot.PlaySound(4);
        yield return new WaitForSeconds(3.0f);
        Slot.DoSetGetCount((int)Slot.LottoryMoney);  // 顯示相關訊息   

        yield return new WaitForSeconds(3.0f);
        mUI.BonusMoneyTitle.gameObject.SetActive(false);
        mUI.BonusMoney.gameObject.SetActive(false);

        Slot.Send_End();
    }

    /// <summary>
    /// 特效
    /// </summary>
    /// <param name="vName">檔名</param>
    /// <param name="vTime">播放時間</param>
    public void DoEffect(string vName, float vTime)
    {
        // The load runs on the shared coroutine manager, so its lifetime follows that object
        // rather than this one.
        GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime));
    }

    /// <summary>
    /// 讀取特效
    /// </summary>
    /// <param name="vName"></param>
    /// <param name="vTime"></param>
    /// <returns></returns>
    private IEnumerator Load_Effect(string vName, float vTime)
    {
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TreasureSlot/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, false, true));
        GameObject vEffect = vObj.Obj as GameObject;
        if (vEffect != null)
        {
            Vector3 vPos = vEffect.transform.localPosition;
            Vector3 vRot = vEffect.transform.localEulerAngles;
            Vector3 vSca = vEffect.transform.localScale;
            // Assigning transform.parent keeps the world position, so the prefab's own local
            // position, rotation and scale are saved and reapplied to lay it out relative to the
            // shell.
            vEffect.transform.parent = mUI.Shell.Transform;
            vEffect.transform.localPosition = vPos;
            vEffect.transform.localEulerAngles = vRot;
            vEffect.transform.localScale = vSca;
            vEffect.GetComponent<Renderer>().sortingOrder = 1;
            // The effect is destroyed vTime seconds later; the resource wrapper is disposed
            // whether or not a GameObject loaded.
            Destroy(vEffect, vTime);
        }
        vObj.Dispose();
    }

    /// <summary>
    /// 結束獎勵
    /// </summary>
    private IEnumerator ReadyBonus()
    { 
        // Marks the landing lamp with its JP light and flashes the ring. It then switches to JP
        // mode at prize 0 with that prize's coin value, and sets STARTUP so the reverse machine
        // takes over on the next frame.
        mFlashLightJP[FlashIdx].SetActive(true);
        yield return StartCoroutine(this.BonusLightEffect());
        mFlashLight[FlashIdx].SetActive(true);
        Slot.TreasureGameKind = eTreasureGameKind.FGMKind_JPMode;
        mBonusIdx = 0;
        mBonusMoney = Slot.TreasureLightData.PrizeCoin[mBonusIdx]; 
        Slot.TreasureStatus = eTreasureStatus.STARTUP;
        mIsBonusEnd = false;
        this.mShake.DoShake(1.0f, 5.0f);
        this.Slot.DoShake(1.0f, 5.0f);

        GameInfo.GoldCoinMgr.Play();
        // The coin shower is sized by the ring prize money through SetGoldCoinEffect.
        this.SetGoldCoinEffect(this.Slot.GetPrizeMoney);
    }

    /// <summary>
    /// 獎勵燈光效果
    /// </summary>
    /// <returns></returns>
    private IEnumerator BonusLightEffect()
    {
        // Two off-on-off blinks of the ring at 0.3 seconds per phase, then a 0.5 second pause,
        // about 1.7 seconds in all. It ends with every ring lamp off and leaves the JP lamps as
        // they are.
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < Const_Treasure._MAX_FLASHLIGHT; j++)
            {
                mFlashLight[j].SetActive(false);
            }
            yield return new WaitForSeconds(0.3f);

            for (int j = 0; j < Const_Treasure._MAX_FLASHLIGHT; j++)
            {
                mFlashLight[j].SetActive(true);
            }
            yield return new WaitForSeconds(0.3f);

            for (int j = 0; j < Const_Treasure._MAX_FLASHLIGHT; j++)
            {
                mFlashLight[j].SetActive(false);
            }
        }
        yield return new WaitForSeconds(0.5f);
    }
    #endregion

    #region 右至左跑道燈
    /// <summary>
    /// 跑道運行燈光狀態
    /// </summary>
    /// <param name="vStatus"></param>
    /// <param name="vDeltaTime"></param>
    private void OnLightReverseRunning(eTreasureStatus vStatus, float vDeltaTime)
    { 
        // mSlowMark is zeroed after each pass, so the increment makes it 1 and the machine runs
        // every frame. It skips a frame only if the counter was set to 255 and wraps to 0.
        mSlowMark++;
        if(mSlowMark < 1){ return; } 
        mSlowMark = 0;
         
        switch (vStatus)
        {
            case eTreasureStatus.STARTUP:
                DelayTime += vDeltaTime;
                // A JP run waits 0.5 seconds, then steps the ring backward one lamp per frame
                // through STARTUPSTEP1 to 4 until it lands on the target.
                if (DelayTime >= 0.5f)
                {
                    Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP1;
                    DelayTime = 0.0f;
                    this.mRunningLight = 0.0f;
                    this.mCheckTime = 0.0f;
                }
                break;
            case eTreasureStatus.STARTUPSTEP1:
                // STARTUPSTEP1 lasts one frame, and mCheckTime was just zeroed, so it equals the
                // frame time. Below mSpeedCheckTime the gain is mCheckTime squared times the frame
                // time, which reaches the frame time only if mCheckTime is at least 1. At 0.016
                // seconds a frame, no step is taken here.
                this.mCheckTime += vDeltaTime;
                if (this.mCheckTime <= this.mSpeedCheckTime)
                {
                    this.mRunningLight += Mathf.Pow(this.mCheckTime, 2.0f) * vDeltaTime;
                }
                else
                {
                    this.mRunningLight += vDeltaTime;
                }
                if (this.mRunningLight >= vDeltaTime)
                {
                    this.mRunningLight = 0.0f;
                    this.SetFlashLight();
                    Slot.PlaySound(12);
                }

                Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP2;
                this.mRunningLight = 0.0f;
                 
                break;
            case eTreasureStatus.STARTUPSTEP2:
                this.mCheckTime = 0.0f; 
                this.SetFlashLight();
                Slot.PlaySound(12);
                Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP3;
                // Target for this run: the chosen final stop index once the last prize is paid,
                // otherwise PrizeKind at the current bonus index.
                if(mIsBonusEnd)
                {
                    this.mTempGoal = this.mStopBonusIdx;
                }else
                {
                    this.mTempGoal = Slot.TreasureLightData.PrizeKind[this.mBonusIdx];  
                } 
                break;
            case eTreasureStatus.STARTUPSTEP3:
                this.SetFlashLight();
                Slot.PlaySound(12);
                // CheckJumpGoal draws a new 4 or 5 each frame, so STARTUPSTEP4 begins when the
                // target lies 4 or 5 lamps ahead in the backward direction.
                if (this.CheckJumpGoal())
                {
                    Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP4;
                } 
                break;
            case eTreasureStatus.STARTUPSTEP4:
                this.SetFlashLight();
                if (this.mFlashIdx == this.mTempGoal)
                {
                    Slot.PlaySound(13);
                }else
                {
                    Slot.PlaySound(12);
                }
                if(this.mFlashIdx == this.mTempGoal)
                {
                    this.Slot.TreasureStatus = eTreasureStatus.STOPDOWN;
                }
                break;
            case eTreasureStatus.STOPDOWN: 
                // While more cycles remain beyond the current one, the current prize is credited
                // and KeepBonus moves to the next. With PrizeLightCycle 3, runs land on PrizeKind
                // 0, 1 and 2, crediting PrizeCoin 0, 1 and 2; one more run then lands on 9 or 21,
                // with no credit, before BALANCE.
                if (Slot.TreasureLightData.PrizeLightCycle > (this.mBonusIdx + 1))
                {
                    Slot.TreasureStatus = eTreasureStatus.STOPDOWN2; 
                    this.SetGetBonusCount();
                }
                else
                {
                    if (this.mIsBonusEnd)
                    {
                        Slot.TreasureStatus = eTreasureStatus.BALANCE;
                        this.mBonusIdx = 0;

                        this.Slot.PlaySound(14);

                    }else
                    {
                        // Range(1, 10) yields 1 to 9, so a draw of 6 to 9 picks index 9 and 1 to 5
                        // picks 21.
                        if (UnityEngine.Random.Range(1, 10) > 5)
                        {
                            mStopBonusIdx = 9;
                        }
                        else
                        {
                            mStopBonusIdx = 21;
                        }
                        
                        this.SetGetBonusCount();
                        Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;  
                        StartCoroutine(StopBonus());
                    }                 
                 
                }
                break;
            case eTreasureStatus.STOPDOWN2:
                // 進入獎勵找
                Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;  
                StartCoroutine(KeepBonus());
                break;
            case eTreasureStatus.BALANCE:
                // After 3 seconds the kind returns to general while the status stays BALANCE, so
                // the general machine's BALANCE case finishes the round on the next frame. The
                // run-light total is recorded only for five or more cycles.
                this.mCheckTime += vDeltaTime;
                if (this.mCheckTime >= 3.0f)
                {
                    this.mBonusIdx = 0;
                    Slot.TreasureGameKind = eTreasureGameKind.FGMKind_General; 
                    this.mCheckTime = 0.0f; 
                    GameInfo.GoldCoinMgr.BackCoin(0.0f);
                    if (Slot.TotalRunLightMoney > 0 && Slot.TreasureLightData.PrizeLightCycle >= 5)
                    {
                        Slot.BonusKind = 1;
                        Slot.DoRecord(Slot.TotalRunLightMoney);
                        GameInfo.SlotMgr.StartCount = true;
                    }
                } 
                break; 
            default:
                break;
        }
    }

    /// <summary>
    /// 停止獎勵(最後停止的燈)
    /// </summary>
    /// <returns></returns>
    private IEnumerator StopBonus()
    {
        // Setting mIsBonusEnd makes the next JP run target mStopBonusIdx; the ring flashes and the
        // JP machine restarts at STARTUP.
        this.mIsBonusEnd = true;
        mFlashLightJP[FlashIdx].SetActive(true);
        yield return StartCoroutine(this.BonusLightEffect());
        Slot.TreasureStatus = eTreasureStatus.STARTUP;
    }

    /// <summary>
    /// 保持獎勵燈
    /// </summary>
    /// <returns></returns>
    private IEnumerator KeepBonus()
    {
        mFlashLightJP[FlashIdx].SetActive(true);
        yield return StartCoroutine(this.BonusLightEffect());
        // The index advances only after the flash, then the next prize's coin value is loaded; the
        // STOPDOWN check keeps the index below PrizeLightCycle.
        mBonusIdx++;
        mBonusMoney = Slot.TreasureLightData.PrizeCoin[mBonusIdx];
        Slot.TreasureStatus = eTreasureStatus.STARTUP;
    }

    private void SetGetBonusCount()
    {
        // Credits the current prize money and adds coins sized to it.
        this.mSlot.DoSetGetCount(this.mBonusMoney);
        this.SetGoldCoinEffect(this.mBonusMoney);
    }

    private void SetGoldCoinEffect(int vMoney)
    {
        // Coins by amount: 100 or more gives 5, 30 to 99 gives 3, exactly 0 gives none, and
        // anything else (1 to 29 or negative) gives 2. For example, 45 adds 3 coins.
        int vCoin = 2;
        if (vMoney >= 100)
        {
            vCoin = 5;
        }
        else if (vMoney >= 30 && vMoney < 100)
        {
            vCoin = 3;
        }
        else if (vMoney == 0)
        {
            vCoin = 0;
        }
        else
        {
            vCoin = 2;
        }
        this.mTotalCoinCreated += vCoin;

        GameInfo.GoldCoinMgr.AddCoin(vCoin);
    }

    #endregion

    /// <summary>
    /// 設定Slot
    /// </summary>
    /// <param name="vSlot"></param>
    private void SetSlot(OTreasureSlot vSlot)
    {
        mSlot = vSlot; 
    }

    /// <summary>
    /// 設定延遲時間
    /// </summary>
    /// <param name="vDelayTime"></param>
    private void SetDelayTime(float vDelayTime)
    {
        mDelayTime = vDelayTime;
    }

    /// <summary>
    /// 設定延遲效果
    /// </summary>
    /// <param name="vObj"></param>
    /// <param name="vTime"></param>
    /// <returns></returns>
    private IEnumerator SetDelayEffect(GameObject vObj, float vTime = 0.0f)
    {
        // With vTime 0 the object is only switched on; otherwise it is switched off again after
        // vTime seconds.
        vObj.SetActive(true); 
        if (vTime == 0.0f) { yield break; }        
        yield return new WaitForSeconds(vTime); 
        vObj.SetActive(false); 
    }

    /// <summary>
    /// 設定燈光
    /// </summary>
    private void SetFlashLight()
    { 
        // General mode clears the ring, steps forward with a wrap from 23 to 0, and advances both
        // bottom groups on every ring step. JP mode turns off the current lamp and steps backward
        // with a wrap from 0 to 23.
        if (Slot.TreasureGameKind == eTreasureGameKind.FGMKind_General)
        {
            for (int i = 0; i < Const_Treasure._MAX_FLASHLIGHT; i++)
            {
                mFlashLight[i].SetActive(false);
            }
            mFlashIdx++;
            if (mFlashIdx > 23)
            {
                mFlashIdx = 0; 
            }

            if (Slot.TreasureStatus == eTreasureStatus.STARTUPSTEP1 || Slot.TreasureStatus == eTreasureStatus.STARTUPSTEP2)
            {
                // While speeding up, the lamp behind the new one stays lit as a two-lamp trail,
                // but only while the index is numerically above the run's start index. Starting at
                // 10, index 11 also lights 10; after the wrap to 0, no trail shows.
                if ((mFlashIdx - mLastGameGoal) >= 1)
                {
                    if (mFlashIdx != 0)
                    { 
                        mTempFlashIndex = (byte)(mFlashIdx - 1);
                    }else
                    {
                        mTempFlashIndex = 23;
                    }

                    mFlashLight[mTempFlashIndex].SetActive(true);
                }
            }
            

            mFlashLight[mFlashIdx].SetActive(true);
            SetBotFlashLight(1);
            SetBotFlashLight(2);
        }
        else
        { 
            mFlashLight[mFlashIdx].SetActive(false);
            // The subtraction is done in int, so index 0 gives -1 and wraps to 23.
            if((mFlashIdx - 1) >= 0)
            {
                mFlashIdx--;
            }
            else
            {
                mFlashIdx = 23;
            }
            mFlashLight[mFlashIdx].SetActive(true);
        }
    }

    /// <summary>
    /// 設定燈光
    /// </summary>
    /// <param name="vIndex">燈光索引</param>
    private void SetBotFlashLight(byte vIndex)
    {
        // Each bottom group has three positions, 0 to 2; the lit lamp is turned off, the index
        // advanced and wrapped, then the new lamp lit.
        if (vIndex == 1)
        {
            mBotLeftLight[mBotLeftIdx].SetActive(false);
            mBotLeftIdx++;
            if (mBotLeftIdx > 2)
            {
                mBotLeftIdx = 0;
            }
            mBotLeftLight[mBotLeftIdx].SetActive(true);
        }
        else
        {
            mBotRightLight[mBotRightIdx].SetActive(false);
            mBotRightIdx++;
            if (mBotRightIdx > 2)
            {
                mBotRightIdx = 0;
            }
            mBotRightLight[mBotRightIdx].SetActive(true);
        }
    }

    /// <summary>
    /// 檢查目標
    /// </summary>
    /// <returns></returns>
    private bool CheckGoal()
    {
        // Adds the stopping distance modulo 24. For example, index 20 with mGoalStop 7 gives 27,
        // which wraps to 3 and must equal the ring target.
        byte vGoal = (byte)(mFlashIdx + mGoalStop);
        if (vGoal >= 24) { vGoal -= 24; }
        if (vGoal == mTempGoal)
        { 
            return true;
        }
        return false;
    }

    /// <summary>
    /// 檢查底下目標
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    private bool CheckBotGoal(byte vIndex)
    {
        // 1 checks the left group against PrizeLight1, 2 checks the right group against
        // PrizeLight2, and any other value requires both.
        if (vIndex == 1)
        {
            if (mBotLeftIdx == Slot.PrizeData.PrizeLight1)
            {
                return true;
            }
        }
        else if(vIndex == 2)
        {
            if (mBotRightIdx == Slot.PrizeData.PrizeLight2)
            {
                return true;
            }
        }else
        {
            if (CheckBotGoal(1) && CheckBotGoal(2))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 檢查履行模式索引停止位置
    /// </summary>
    /// <returns></returns>
    private bool CheckJumpGoal()
    {
        byte vFlashIdx = 0;
        byte vGoal = 0;

        // Range(4, 6) gives 4 or 5 lamps back. Below zero the index wraps by adding 24, e.g. index
        // 2 minus 5 gives 23 + 2 - 5 + 1 = 21.
        vFlashIdx = (byte)UnityEngine.Random.Range(4, 6);
        if ((mFlashIdx - vFlashIdx) >= 0)
        {
            vGoal = (byte)(mFlashIdx - vFlashIdx);
        }
        else
        {
            vGoal = (byte)((23 + mFlashIdx) - vFlashIdx + 1);
        }

        if (vGoal == mTempGoal)
        {
            return true;
        }
        return false;
    }
     
}
