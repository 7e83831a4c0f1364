/*
 * Drives a siege bonus round. SetStopZone or FakerStopZone chooses stop angles for an outer and an
 * inner wheel. Once AtkStage is raised above 1, Update spins both wheels until a forced spin has
 * elapsed and each has landed near its angle. DoDamage then adds attack turns, money and one point
 * of city damage, plays the matching effect and any lottery payout, and either ends the round or
 * sets StageOver. Separately, setting TargetStage to 1 makes the target hop three times and then
 * rest at stage 2, which Attacking requires; InitBonus and FinishBonus reset the shared HP, turn
 * and money state.
 */
using System.Collections;
using UnityEngine;

public class OUISanGoSlotBonus3 : MonoBehaviour
{
    /// <summary>
    /// Hops left in the current target sequence; it counts down from 3 to 0 and is reset to 3 when
    /// the target settles.
    /// </summary>
    private byte mMineMoveTime = 3;
    private byte mAtkTime = 10;
    /// <summary>
    /// City HP ceiling; SetCityHp and the reset paths use the literal 30 alongside it, and the end
    /// tally is this value minus the remaining HP.
    /// </summary>
    private float mMAXCITYHP = 30;
    private float mTotalHp = 30;


    /// <summary>
    /// Seconds the wheels must keep spinning before they may stop; SetStopZone and FakerStopZone
    /// set it to 2, and Update counts it down to 0.
    /// </summary>
    private float mStopTime = 5;
    /// <summary>
    /// Wheel speed in degrees per second about z; at 60 frames per second a wheel turns about 8.3
    /// degrees per frame, close to the 8 and 10 degree stop windows in CheckStop.
    /// </summary>
    private int mSpeed = 500;

    private TUI_SanGoSlot mUI;
    private OSanGoSlot mSlot;
    private Transform mRollingBig;
    private Transform mRollingSmall;
    private GameObject mBonus3;
    private GameObject mTarget;
    private GameObject[] mAtkEffect;

    private UISprite mHp;
    private OUINum mTotalTime;
    private UILabel mGetMoneyLabel;

    public string[] InString = new string[] { "汽油桶", "石頭", "拖鞋", "手榴彈" };

    /// <summary>
    /// Stop-angle ranges in degrees: rows 0 to 3 serve the outer wheel and rows 4 to 7 the inner
    /// one, and SetStopPosition picks a value inside the chosen row.
    /// </summary>
    public float[][] CyclePosition = new float[][]
    {

        new float[] { 320,260 },
        new float[] { 150,220 },
        new float[] { 90,65 },
        new float[] { 18,10 },
        new float[] { 250,300 },
        new float[] {10,350 },// 350~10
        new float[] { 100,65 },  // 100~65
        new float[] { 165,200 },
    };
    private byte mTargetStage;
    private byte mAtkStage;
    private byte mAtkKind;

    /// <summary>
    /// 0 while intact, 1 after the first damage animation at 15 HP or less, 2 after the second at 0
    /// HP; stage 1 also forces target hops to use area type 1.
    /// </summary>
    private byte mCityStage;

    private float mOutCycleStop;
    private float mInCycleStop;

    private int mNowGetmoney;
    private int mAtkGetMoney;
    private int mGetTime;
    private bool mStageOver;
    private bool mBonus3Lottory;
    private bool mLottoryEffect;
    private byte mBonus3Conut;

    public OSanGoSlot Slot { get => mSlot; set => SetSlot(value); }
    public OUINum TotalTime { get => mTotalTime; }
    public byte AtkStage { get => mAtkStage; set => mAtkStage = value; }
    public byte TargetStage { get => mTargetStage; set => SetStage(value); }
    public byte AtkTime { get => mAtkTime; }
    public int NowGetmoney { get => mNowGetmoney; set => mNowGetmoney = value; }
    public int AtkGetMoney { get => mAtkGetMoney; set => mAtkGetMoney = value; }
    public float TotalHp { get => mTotalHp; }
    public bool StageOver { get => mStageOver; set => mStageOver = value; }
    public bool Bonus3Lottory { get => mBonus3Lottory; set => mBonus3Lottory = value; }
    public bool LottoryEffect { get => mLottoryEffect; set => mLottoryEffect = value; }
    public byte Bonus3Conut { get => mBonus3Conut; set => mBonus3Conut = value; }

    private void SetStage(byte vStage)
    {
        mTargetStage = vStage;
    }

    private void Awake()
    {
        mUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
    }
    void Start()
    {
        mRollingBig = transform.Find("Bonus/02h").transform;
        mRollingBig.localEulerAngles = Vector3.zero;
        mRollingSmall = transform.Find("Bonus/01h").transform;
        mRollingSmall.localEulerAngles = Vector3.zero;

        mTotalTime = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/Background3/Time").AddComponent<OUINum>();
        mTotalTime.Init("", eNumKind.ALL, 9);

        mBonus3 = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3").gameObject;
        mBonus3.SetActive(false);

        mHp = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/Background2").GetComponent<UISprite>();
        mHp.fillAmount = 1;

        mTarget = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/Target").gameObject;
        mTarget.SetActive(false);

        mAtkEffect = new GameObject[4];
        for (int i = 0; i < mAtkEffect.Length; i++)
        {
            mAtkEffect[i] = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/Target/E0" + (i + 3)).gameObject;
            mAtkEffect[i].SetActive(false);
        }

        mGetMoneyLabel = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/GetMoney").GetComponent<UILabel>();
        mGetMoneyLabel.text = "";

    }

    void Update()
    {
        // The wheels only run while AtkStage is above 1; Rolling resets it to 0 when both stop, so
        // each raise produces one spin and one DoDamage.
        if (mAtkStage > 1)
        {
            if (mStopTime >= 0)
            {
                mStopTime = mStopTime - Time.deltaTime;
            }
            else
            {
                mStopTime = 0;
            }
            Rolling();
        }

    if (mTargetStage > 0)
        {
            TargetMoving();
        }
    }

    public void SetCityHp(byte vValue = 1)
    {

        mTotalHp -= (vValue );
        if (mTotalHp <= 0)
        {
            mTotalHp = 0;
        }

        // The fill is the HP fraction; for example, an initial damage of 18 leaves 12 HP and a
        // fill of 0.4. HP is clamped at 0 so the fill never goes negative.
        mHp.fillAmount = (float)(mTotalHp / 30f);
    }

    public void FakerStopZone()
    {
        // Integer Random.Range excludes its upper bound, so the outer row is 0 to 3 and the inner
        // row, after adding 4, is 4 to 7; no attack kind or turn count is stored here.
        int randomBigIndex = Random.Range(0, 4);
        int randomSmallIndex = Random.Range(0, 4);
        Debug.Log("IN=======  " + InString[randomSmallIndex]);
        Debug.Log("OUT======  " + randomBigIndex);

        SetStopPosition(0, randomBigIndex);
        SetStopPosition(1, randomSmallIndex + 4);
        mStopTime = 2;
    }

    public void SetStopZone(int vKind, int vTime)
    {

        // vTime picks the outer row and is also the turn gain used by DoDamage; attack kinds 1 to
        // 4 map to inner rows 4 to 7, and kind 5 uses row 7 through the path that flags the
        // lottery.
        SetStopPosition(0, vTime);
        if (vKind == 5)
        {
            SetStopPosition(2, 7);
        }
        else
        {
            SetStopPosition(1, vKind + 3);
        }
        mAtkKind = (byte)vKind;
        mGetTime = vTime;
        mStopTime = 2;
        // Shows one turn as spent; DoDamage later replaces this with the new total.
        TotalTime.Value = (byte)(mAtkTime - 1);
    }

    private void TargetMoving()
    {
        // Only stage 1 starts a hop; setting stage 2 first keeps later frames from starting
        // another hop before MoveTarget finishes.
        if (mTargetStage == 2 || mTargetStage == 0)
            return;
        mTargetStage = 2;
        StartCoroutine(MoveTarget());
    }

    private IEnumerator MoveTarget()
    {
        int randomType = Random.Range(0, 2);
        float xPosition =0, yPosition =0;
        if (mCityStage == 1)
        {
            randomType = 1;
        }
        // When a lottery is pending, the last of the three hops goes to a fixed spot; other hops
        // pick a random point inside the Const_SanGo.TargetPosition box for the chosen type.
        if (mMineMoveTime == 1 && Bonus3Lottory)
        {
            xPosition = -29.8f;
            yPosition = 100f;
        }
        else
        {
            xPosition = Random.Range(Const_SanGo.TargetPosition[randomType][0], Const_SanGo.TargetPosition[randomType][1]);
            yPosition = Random.Range(Const_SanGo.TargetPosition[randomType][2], Const_SanGo.TargetPosition[randomType][3]);

        }

        TweenPosition.Begin(mTarget, 0.5f, new Vector3(xPosition, yPosition, -185f));
        if (mMineMoveTime >= 1)
            mMineMoveTime--;
        yield return new WaitForSeconds(0.8f);
        CheckNeedStop();
    }
    private void CheckNeedStop()
    {
        // After three hops the target rests at stage 2, which Attacking checks; otherwise stage 1
        // makes the next Update start another hop.
        if (mMineMoveTime == 0)
        {
            TargetStage = 2;
            mMineMoveTime = 3;
        }
        else
        {
            TargetStage = 1;
        }
    }

    private void Rolling()
    {
        // CheckStop returns true while a wheel should keep turning, so each wheel stops on the
        // first frame it falls inside its window after the forced spin.
        if (CheckStop(0))
        {
            mRollingBig.Rotate(new Vector3(0, 0, mSpeed) * Time.deltaTime);
        }
        if (CheckStop(1))
        {
            mRollingSmall.Rotate(new Vector3(0, 0, -mSpeed) * Time.deltaTime);
        }

        if (!CheckStop(0) && !CheckStop(1) && mAtkStage != 0)
        {
            mAtkStage = 0;
            StartCoroutine(DoDamage());

        }
    }
    private IEnumerator DoDamage()
    {
        // The net turn change is the wheel result minus the turn just spent; for example, 9 turns
        // left with a result of 2 gives 10.
        mAtkTime = (byte)(mAtkTime + mGetTime - 1);
        TotalTime.Value = mAtkTime;
        mUI.GetPoint.NumJumper(NowGetmoney, NowGetmoney + mAtkGetMoney, 1f);
        NowGetmoney += mAtkGetMoney;
        Attacking(mAtkGetMoney);
        SetCityHp(1);

        // A lottery hit waits frame by frame until the slot reports a nonzero lottery amount, then
        // shows and records that amount before continuing.
        if (Bonus3Lottory)
        {
            while (Slot.LottoryMoney == 0)
            {
                yield return new WaitForEndOfFrame();

            }
            yield return new WaitForSeconds(0.5f);
            Slot.SetTasoMove();
            yield return new WaitForSeconds(1.5f);
            Slot.BonusGetMoneyWord(0, (int)Slot.LottoryMoney);
            Slot.DoSanGoRecord((int)Slot.LottoryMoney, 4);
            yield return new WaitForSeconds(6f);
            Slot.BonusGetMoneyWord(1, 0);
            yield return new WaitForSeconds(3);
            Bonus3Lottory = false;


        }
        else
        {
            yield return new WaitForSeconds(0.5f);
        }

        // The city animations finish before the end check, so the final damage stage plays first.
        yield return StartCoroutine(CheckCityHp());

        // The round ends when turns or HP run out or the slot reports no next mode; mBonus3Conut
        // records the hits taken, for example 30 minus 12 gives 18.
        if (mAtkTime <= 0 || mTotalHp <= 0 || Slot.NextMode == 0)
        {
            Slot.SanGoStatus = eSanGoStatus.END;
            mBonus3Conut = (byte)(mMAXCITYHP - mTotalHp);
            Slot.PlayAnimations(6);
        }
        else
        {
            yield return new WaitForSeconds(1f);
            StageOver = true;
            Slot.SetAutoDelayTime();
        }


    }

    private IEnumerator CheckCityHp()
    {
        // The else-if lets one call advance only one stage; since HP falls by 1 per attack,
        // crossing 15 and reaching 0 happen on different calls.
        if (mTotalHp <= 15 && mCityStage == 0)
        {
            mCityStage = 1;
            Slot.PlayAnimation(Slot.CityAni, "Take 001");
            yield return new WaitForSeconds(2);
        }
        else if (mTotalHp <= 0 && mCityStage == 1)
        {
            mCityStage = 2;
            Slot.PlayAnimation(Slot.CityAni, "Take 002");
            yield return new WaitForSeconds(2);
        }

    }

    private void Attacking(int vGetMoney)
    {

        // Effects only fire when both wheels and the target have settled; setting TargetStage to 0
        // then stops further hops until it is set again.
        if (!CheckStop(0) && !CheckStop(1) && TargetStage == 2)

        {
            TargetStage = 0;
            // Kinds 1 to 4 use effects E03 to E06 and sounds 11 to 14; any other kind reuses the
            // last effect and sets the lottery-effect flag, so FinishBonus calls SetTasoMove.
            if (mAtkKind > 0 && mAtkKind <= 4)
            {
                StartCoroutine(DealyEffect(mAtkEffect[mAtkKind - 1], 0.5f));
                Slot.DoPlaySound((byte)(10 + mAtkKind));
            }
            else
            {
                StartCoroutine(DealyEffect(mAtkEffect[3], 0.5f));
                mLottoryEffect = true;
                Slot.DoPlaySound(13);
            }

            if (vGetMoney != 0)
            {
                GameInfo.CoroutineMgr.StartCoroutine(SetMoneyChangeEffect(vGetMoney.ToString()), null);
            }

        }
    }
    private IEnumerator DealyEffect(GameObject vObj, float vTime)
    {
        vObj.SetActive(true);
        yield return new WaitForSeconds(vTime);
        vObj.SetActive(false);
    }
    private bool CheckStop(byte vIndex)
    {
        if (mStopTime > 0)
            return true;
        if (vIndex == 0)
        {
            // Whole Euler-angle vectors are compared; with rotation only about z from a zeroed
            // start, this in practice measures the z gap. The outer window is 8 degrees and the
            // inner 10.
            if (Vector3.Distance(mRollingBig.localEulerAngles, new Vector3(0, 0, mOutCycleStop)) <= 8)
            {
                return false;
            }
        }
        else
        {
            if (Vector3.Distance(mRollingSmall.localEulerAngles, new Vector3(0, 0, mInCycleStop)) <= 10)
            {
                return false;
            }
        }
        return true;
    }

    public void SetStopPosition(int vKind, int vIndex)
    {
        if (vKind == 0)
        {
            ReturnRandomNum(0, CyclePosition[vIndex][0], CyclePosition[vIndex][1]);

        }
        else if (vKind == 1)
        {
            // Row 5 spans across 0/360, which one Range call cannot express, so one of two
            // sub-ranges is chosen at random.
            if (vIndex == 5)
            {
                if (Random.Range(0, 2) == 0)
                {
                    ReturnRandomNum(1, CyclePosition[vIndex][0], 0);
                }
                else
                {
                    ReturnRandomNum(1, 360, CyclePosition[vIndex][1]);
                }

            }
            else
            {
                ReturnRandomNum(1, CyclePosition[vIndex][0], CyclePosition[vIndex][1]);
            }

        }
        else if (vKind == 2)
        {
            // Kind 2 flags the lottery before choosing the inner stop, which changes MoveTarget's
            // last hop and DoDamage's payout path.
            mBonus3Lottory = true;
            ReturnRandomNum(1, CyclePosition[vIndex][0], CyclePosition[vIndex][1]);
        }
    }

    public void ReturnRandomNum(byte vIndex, float vNumA, float vNumB)
    {
        // Float Random.Range includes both bounds; index 0 sets the outer stop and any other index
        // sets the inner stop.
        float mTotalCycle = Random.Range(vNumA, vNumB);
        if (vIndex == 0)
        {
            mOutCycleStop = mTotalCycle;
        }
        else
        {
            mInCycleStop = mTotalCycle;
        }
    }


    /// <summary>
    /// vCityHpMMine is starting damage subtracted from a full 30 HP; CheckCityHp then plays the
    /// first damage animation at once if that leaves 15 or less.
    /// </summary>
    public void InitBonus(byte vAtkTime = 10,byte vCityHpMMine=0)
    {
        mTarget.SetActive(true);
        mBonus3.SetActive(true);
        mCityStage = 0;
        NowGetmoney = 0;
        StageOver = true;
        mTotalHp = 30;
        mBonus3Conut = 0;
        mAtkTime = vAtkTime;
        TotalTime.Value = mAtkTime;
        SetCityHp(vCityHpMMine);
        StartCoroutine(CheckCityHp());
    }

    public void FinishBonus()
    {
        mTarget.SetActive(false);
        mBonus3.SetActive(false);
        mCityStage = 0;
        mAtkTime = 0;
        NowGetmoney = 0;
        mTotalHp = 30;
        mHp.fillAmount = (float)(mTotalHp / 30f);
        // Only a round that showed the lottery effect calls SetTasoMove here and clears both
        // lottery flags.
        if (mLottoryEffect)
        {
            mLottoryEffect = false;
            mBonus3Lottory = false;
            Slot.SetTasoMove();
        }
        mBonus3Conut = 0;
    }


    private IEnumerator SetMoneyChangeEffect(string vMoneyMsg)
    {
        // The label starts 30 units right of the target and drifts to 30 units below it over 1.5
        // seconds; its text is cleared at 1.2 seconds, before the tween ends.
        mGetMoneyLabel.text = vMoneyMsg;

        Vector3 startPos = mTarget.transform.localPosition;
        mGetMoneyLabel.transform.localPosition = new Vector3(startPos.x + 30, startPos.y, 0);
        TweenPosition.Begin(mGetMoneyLabel.gameObject, 1.5f, new Vector3(startPos.x, startPos.y - 30, 0));

        yield return new WaitForSeconds(1.2f);
        mGetMoneyLabel.text = "";
    }

    private void SetSlot(OSanGoSlot vSlot)
    {
        mSlot = vSlot;
    }
}
