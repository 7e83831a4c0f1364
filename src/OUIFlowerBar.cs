/*
 * Spins one picture bar of a three-bar flower slot and makes it stop on a position from
 * Const_Flower.FLOWERBARLIST. While mIsStart is set, Update turns the object about its local X
 * axis. After DoStopDown clears mIsStart and mIsFix, the next Update snaps the bar once through
 * GetAssignAngle (only when a specific picture was requested), then GetNearAngle, then
 * GetMatchPrizeAngle. GetMatchPrizeAngle uses the owning OFlowerSlot's GetPrize on all three bars'
 * pictures to steer the bar toward the slot's Prize. SetMat builds a highlighted ("h") and a dark
 * ("b") material set, and the flicker coroutines swap between them.
 */
using UnityEngine;
using System.Collections;

public class OUIFlowerBar : MonoBehaviour
{
    /// <summary>
    /// Flower slot UI, looked up from GameInfo.UIMgr in Awake.
    /// </summary>
    private TUI_FlowerSlot mUI;
    /// <summary>
    /// Owning slot. It supplies Prize, StopCount, NowMode, ReguIndex, the sibling bars and
    /// GetPrize, so it must be assigned before a stop or a click.
    /// </summary>
    private OFlowerSlot mSlot;
    /// <summary>
    /// Column of FLOWERBARLIST, FLOWERLINE and FLOWERREGUBONUS used by this bar. Values 1 to 3 pick
    /// per-bar behaviour, and the angle methods treat 0 as an error.
    /// </summary>
    private int mBarID;
    /// <summary>
    /// Row of FLOWERLINE, set by DoStopDown and reset to 0 by DoStartUp.
    /// </summary>
    private int mLine;
    private bool mIsStart;
    private bool mIsAuto;
    /// <summary>
    /// Set true once a snap has finished.
    /// </summary>
    private bool mIsFixOK;

    /// <summary>
    /// Copies of the source object's materials, renamed from FLOWERBARMAT so GetMat can find them
    /// by name.
    /// </summary>
    private Material[] mMat_Bar;
    /// <summary>
    /// Highlighted set, built from the "h" materials; it is also the resting look after every
    /// flicker.
    /// </summary>
    private Material[] mOrgin_Bar;
    /// <summary>
    /// Dark set, built from the "b" materials.
    /// </summary>
    private Material[] mDark_Bar;

    /// <summary>
    /// Degrees per second about local X; it is scaled by Time.deltaTime.
    /// </summary>
    private float mSpeed = 500;
    /// <summary>
    /// Picture the bar should stop on. NONE and UNLIMIT mean no specific picture, so GetAssignAngle
    /// is skipped.
    /// </summary>
    private eFlowerPic mPic = eFlowerPic.UNLIMIT;
    private int mPrizeIndex;
    private int[][] BarPic;
    /// <summary>
    /// Starts true because mIsStart starts false; otherwise CheckCanFixBar would pass and the bar
    /// would snap on its first frame.
    /// </summary>
    private bool mIsFix = true;

    private GameObject mTotalMat_Bar;

    public OFlowerSlot Slot { get { return mSlot; } set { SetSlot(value); } }
    public int BarID { get { return mBarID; } set { SetBarID(value); } }
    public float Speed { get { return mSpeed; } set { SetSpeed(value); } }
    public bool IsStart { get { return mIsStart; } set { mIsStart = value; } }
    public bool IsFix { get { return mIsFix; } set { mIsFix = value; } }
    public bool IsAuto { get { return mIsAuto; } set { mIsAuto = value; } }
    public int PrizeIndex { get { return mPrizeIndex; } set { mPrizeIndex = value; } }
    /// <summary>
    /// Setting this runs SetMat. BarID must be set first, because SetMat reads FLOWERBARLIST by
    /// mBarID.
    /// </summary>
    public GameObject TotalMat_Bar { get { return mTotalMat_Bar; } set { SetMatBar(value); } }


    /// <summary>
    /// Adds a trigger BoxCollider of 2 by 5 by 5 at the object's centre and fetches the flower slot
    /// UI.
    /// </summary>
    void Awake()
    {
        BoxCollider bc = gameObject.AddComponent<BoxCollider>();
        bc.isTrigger = true;
        bc.center = new Vector3(0, 0, 0);
        bc.size = new Vector3(2.0f, 5.0f, 5.0f);

        mUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
    }

    IEnumerator Start()
    {
        yield break;
    }

    void SetMatBar(GameObject vMat_Bar)
    {
        SetMat(vMat_Bar);
    }

    /// <summary>
    /// mIsStart decides which of the two steps can act, so at most one of them does anything in a
    /// frame.
    /// </summary>
    void Update()
    {
        DoRotate();

        DoFixBar();
    }

    /// <summary>
    /// Clicks are ignored while the slot is in auto mode; otherwise the slot receives this bar's
    /// ID.
    /// </summary>
    void OnClick()
    {
        if (mSlot.IsAuto)
        {
            return;
        }

        mSlot.DoButton(mBarID);
    }

    void DoRotate()
    {
        if (!CheckCanRotate())
        {
            return;
        }

        // At 500 degrees per second and a 0.02 s frame, this turns the bar 10 degrees.
        gameObject.transform.Rotate(new Vector3(1.0f, 0, 0) * Time.deltaTime * mSpeed);
    }

    void DoFixBar()
    {
        if (!CheckCanFixBar())
        {
            return;
        }

        // mIsFix is set before the bar-ID check, so a bar with ID 0 logs its error once instead of
        // on every frame.
        mIsFix = true;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }

        Vector3 Angle = gameObject.transform.localEulerAngles;

        // Order matters: the picture target comes first, then GetNearAngle turns the result into
        // an exact table angle. That exact angle is what GetBarPic needs inside
        // GetMatchPrizeAngle.
        if (mPic != eFlowerPic.NONE && mPic != eFlowerPic.UNLIMIT)
        {
            Angle = GetAssignAngle(Angle);
        }

        Angle = GetNearAngle(Angle);

        Angle = GetMatchPrizeAngle(Angle);

        gameObject.transform.localEulerAngles = Angle;

        mIsFixOK = true;
    }

    /// <summary>
    /// Sixteen cycles of dark then highlighted, each held for SEC_FLICKER, ending on the
    /// highlighted set.
    /// </summary>
    public IEnumerator DoBarEffect()
    {
        for (int i = 0; i < 16; i++)
        {
            GetComponent<Renderer>().materials = mDark_Bar;
            yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);

            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
        }
    }

    public void DoBarDark()
    {
        GetComponent<Renderer>().materials = mDark_Bar;
    }

    public void DoBarLight()
    {
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// A vIndex of 0 picks the picture-based overload; any other value is used as a 1-based table
    /// position. The coroutine runs on GameInfo.CoroutineMgr, not on this object.
    /// </summary>
    public void DoFlicking(eFlowerPic vPic, int vIndex = 0)
    {
        if (vIndex == 0)
        {
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic));
        }
        else
        {
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic, vIndex));
        }
    }

    /// <summary>
    /// Clears the target picture and line and starts spinning. mIsFix is cleared so the next stop
    /// snaps again.
    /// </summary>
    public void DoStartUp()
    {
        mPic = eFlowerPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        mIsFix = false;
    }

    /// <summary>
    /// Records the target and stops the spin. Clearing mIsFix lets the next Update run DoFixBar
    /// exactly once.
    /// </summary>
    public void DoStopDown(eFlowerPic vPic, int vLine)
    {
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;
        mIsFix = false;
    }
    void SetSlot(OFlowerSlot vSlot)
    {
        mSlot = vSlot;
    }

    void SetBarID(int vBarID)
    {
        mBarID = vBarID;
    }

    void SetSpeed(float vSpeed)
    {
        mSpeed = vSpeed;
    }

    /// <summary>
    /// Does nothing when the source object is null. FLOWERBARMAT needs at least as many entries as
    /// the source renderer has materials.
    /// </summary>
    void SetMat(GameObject vMat_Bar)
    {
        if(vMat_Bar == null)
        {
            return;
        }

        int len = vMat_Bar.GetComponent<Renderer>().materials.Length;

        mMat_Bar = new Material[len];

        for (int i=0; i<len; i++)
        {
            mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
            mMat_Bar[i].name = Const_Flower.FLOWERBARMAT[i];
        }
        
        // Both sets are sized from this bar's own renderer, not from the source.
        mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[GetComponent<Renderer>().materials.Length];
        
        Material vMatH = null;
        Material vMatB = null;
        // Table position i fills slot i - 1, starting at position 1. A position missing either its
        // "h" or its "b" material leaves that slot null in both sets.
        for (int i = 1; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vMatH = GetMat(Const_Flower.FLOWERBARLIST[mBarID, i].Mat + "h");
            if (vMatH == null)
            {
                continue;
            }

            vMatB = GetMat(Const_Flower.FLOWERBARLIST[mBarID, i].Mat + "b");
            if (vMatB == null)
            {
                continue;
            }

            mOrgin_Bar[i - 1] = vMatH;
            mDark_Bar[i - 1] = vMatB;
        }

        // Slot 21 takes the source's first material in both sets, so that slot looks the same lit
        // or dark.
        mOrgin_Bar[21] = mMat_Bar[0];
        mDark_Bar[21] = mMat_Bar[0];

        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }

    bool CheckCanStartUp()
    {
        return false;
    }

    bool CheckCanStopDown()
    {
        return false;
    }

    bool CheckCanRotate()
    {
        if (mIsStart)
        {
            return true;
        }

        return false;
    }

    bool CheckCanFixBar()
    {
        if (!mIsStart && !mIsFix)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Linear search by name that returns the first match, or null. It requires mMat_Bar to be
    /// built already.
    /// </summary>
    Material GetMat(string vMat)
    {
        for (int i=0; i<mMat_Bar.Length; i++)
        {
            if (mMat_Bar[i].name == vMat)
            {
                return mMat_Bar[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Acts only once the slot's StopCount is at least 3. This bar is judged at the candidate
    /// angle, and the other bars at their current rotation.
    /// </summary>
    Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        if (mSlot.StopCount < 3)
        {
            return vAngle;
        }

        rFlowerBarPic rBarPic = new rFlowerBarPic();
        rFlowerBarPic rBarPicII = new rFlowerBarPic();
        rFlowerBarPic rBarPicIII = new rFlowerBarPic();

        eFlowerPrize curPrize = eFlowerPrize.ZERO;
        eFlowerPrize checkPrize = eFlowerPrize.ZERO;
        bool canfind = false;
        Vector3 defaultAngle = Vector3.zero;

        switch (mBarID)
        {
            case 1:
                rBarPic = GetBarPic(vAngle);
                rBarPicII = mSlot.FBarII.GetBarPic();
                rBarPicIII = mSlot.FBarIII.GetBarPic();
                break;
            case 2:
                rBarPic = mSlot.FBarI.GetBarPic();
                rBarPicII = GetBarPic(vAngle);
                rBarPicIII = mSlot.FBarIII.GetBarPic();
                break;
            case 3:
                rBarPic = mSlot.FBarI.GetBarPic();
                rBarPicII = mSlot.FBarII.GetBarPic();
                rBarPicIII = GetBarPic(vAngle);
                break;
        }

        curPrize = mSlot.GetPrize(rBarPic, rBarPicII, rBarPicIII);

        // The candidate is kept when it gives the slot's Prize, when Prize is Bar and the
        // candidate gives ZERO or NONE, or in either JC bonus mode when both are REPLAY.
        if (mSlot.Prize == curPrize)
        {
            return vAngle;
        }
        else if (mSlot.Prize == eFlowerPrize.Bar && (curPrize == eFlowerPrize.ZERO || curPrize == eFlowerPrize.NONE))
        {
            return vAngle;
        }
        else if ((Slot.NowMode == eFlowerGameKind.FGMKind_JaCinBonus || Slot.NowMode == eFlowerGameKind.FGMKind_BigBonusJC)
                    && mSlot.Prize == eFlowerPrize.REPLAY && curPrize == eFlowerPrize.REPLAY)
        {
            return vAngle;
        }

        GameInfo.DebugMsg("開始校正獎項");

        // Tries every table position for this bar and returns the first one that yields Prize.
        for (int i = 1; i <= Const_Flower.MAX_BARPIC; i++)
        {
            switch (mBarID)
            {
                case 1:
                    rBarPic = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, i].Angle);
                    checkPrize = mSlot.GetPrize(rBarPic, rBarPicII, rBarPicIII);
                    break;
                case 2:
                    rBarPicII = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, i].Angle);
                    checkPrize = mSlot.GetPrize(rBarPic, rBarPicII, rBarPicIII);
                    break;
                case 3:
                    rBarPicIII = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, i].Angle);
                    checkPrize = mSlot.GetPrize(rBarPic, rBarPicII, rBarPicIII);
                    break;
            }

            // Remembers a ZERO-yielding position as the fallback; each later one overwrites the
            // earlier, so the last wins.
            if (checkPrize == eFlowerPrize.ZERO)
            {
                canfind = true;
                defaultAngle = Const_Flower.FLOWERBARLIST[mBarID, i].Angle;
            }

            

            if (mSlot.Prize == checkPrize)
            {
                return Const_Flower.FLOWERBARLIST[mBarID, i].Angle;
            }
        }

        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize.ToString());

        // With no exact match, a ZERO position is preferred over the unchanged candidate.
        if(canfind)
        {
            return defaultAngle;
        }

        return vAngle;
    }

    /// <summary>
    /// Snaps to the table angle closest in Euler-space distance. Because the components are
    /// compared directly, 359 and 1 count as 358 apart.
    /// </summary>
    Vector3 GetNearAngle(Vector3 vAngle)
    {
        int index = 0;
        float tmpMin = 1000f, tmpDis = 0f;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_Flower.FLOWERBARLIST[mBarID, 1].Angle;
        }

        for (int i = 1; i <= Const_Flower.MAX_BARPIC; i++)
        {
            // Distances are truncated to int, and the >= test lets a tie go to the later position.
            // For example, distance 3 at positions 4 and 9 picks 9.
            tmpDis = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, i].Angle, vAngle);
            if (tmpMin >= tmpDis)
            {
                tmpMin = tmpDis;
                index = i;
            }
        }

        // index stays 0 only if every table angle is 1000 or more away.
        if (index == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_Flower.FLOWERBARLIST[mBarID, 1].Angle;
        }

        // For bar 1, when Prize is ZERO, NONE or Bar, any FLOWER among the three visible pictures
        // sends the bar to position 10 instead.
        if (mBarID == 1)
        {
            
            if (mSlot.Prize == eFlowerPrize.ZERO || mSlot.Prize == eFlowerPrize.NONE || mSlot.Prize == eFlowerPrize.Bar)
            {
                rFlowerBarPic tmpBarPic = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, index].Angle);
                if (tmpBarPic.Pic1 == eFlowerPic.FLOWER)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_Flower.FLOWERBARLIST[mBarID, 10].Angle;
                }
                else if (tmpBarPic.Pic2 == eFlowerPic.FLOWER)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_Flower.FLOWERBARLIST[mBarID, 10].Angle;
                }
                else if (tmpBarPic.Pic3 == eFlowerPic.FLOWER)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_Flower.FLOWERBARLIST[mBarID, 10].Angle;
                }
            }
        }

        return Const_Flower.FLOWERBARLIST[mBarID, index].Angle;
    }

    /// <summary>
    /// Picks a stop position by Prize or mode. Bars 2 and 3 leave the angle alone when the target
    /// is FLOWER.
    /// </summary>
    Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int index = 0;
        int Line = 0;
        float tmpMin = 1000f, tmpDis = 0f;
        float tmpII = 0f, tmpIII = 0f;

        if (mBarID == 2 || mBarID == 3)
        { 
            if (mPic == eFlowerPic.FLOWER)
            {
                return vAngle;
            }
        }

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // For BIGBONUS, bars 1 and 3 use position 3. Bar 2 takes the nearer of 3 and 12, and a tie
        // goes to 12.
        if (mSlot.Prize == eFlowerPrize.BIGBONUS)
        {
            if (mBarID == 1)
            {

                index = 3;
            }
            else if (mBarID == 2)
            {
                tmpII = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, 3].Angle, vAngle);
                tmpIII = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, 12].Angle, vAngle);
                if (tmpII < tmpIII)
                {
                    index = 3;
                }
                else
                {
                    index = 12;
                }
            }
            else if (mBarID == 3)
            {
                index = 3;
            }

            return Const_Flower.FLOWERBARLIST[mBarID, index].Angle;
        }
        else if(mSlot.Prize == eFlowerPrize.REGUBONUS)
        {
            // For REGUBONUS, the position comes from FLOWERREGUBONUS by the slot's ReguIndex and
            // this bar's ID.
            index = Const_Flower.FLOWERREGUBONUS[Slot.ReguIndex, mBarID];

            return Const_Flower.FLOWERBARLIST[mBarID, index].Angle;
        }
        else if (Slot.NowMode == eFlowerGameKind.FGMKind_JaCinBonus || Slot.NowMode == eFlowerGameKind.FGMKind_BigBonusJC)
        {
            vAngle = GetJCainAngle(vAngle);
            return vAngle;
        }

        // Nearest position whose Kind equals mPic, with ties going to the later one. For bar 1,
        // positions rejected by BarIGetAngle are skipped.
        for (int i = 1; i <= Const_Flower.MAX_BARPIC; i++)
        {
            if (mPic == Const_Flower.FLOWERBARLIST[mBarID, i].Kind)
            {
                tmpDis = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, i].Angle, vAngle);
                if (tmpMin < tmpDis)
                {
                    continue;
                }

                if (mBarID == 1 && !BarIGetAngle(i))
                {
                    GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                    continue;
                }

                tmpMin = tmpDis;
                index = i;
            }
        }

        if (index == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // Shifts the stop so the found picture lands in a chosen window row. GetBarPic shows
        // position+1, position and position-1 as Pic1, Pic2 and Pic3. Residue 1 stops one step
        // back, so the target becomes Pic1 (index 5 gives 4, and 1 wraps to 21). Residue 0 stops
        // one step on, so it becomes Pic3. Residue 2 keeps it as Pic2.
        Line = Const_Flower.FLOWERLINE[mLine, mBarID] % 3;

        switch (Line)
        {
            case 1:
                if (index == 1)
                {
                    index = 21;
                }
                else
                {
                    index--;
                }
                break;
            case 0:
                if (index == 21)
                {
                    index = 1;
                }
                else
                {
                    index++;
                }
                break;
            case 2:
                break;
        }

        return Const_Flower.FLOWERBARLIST[mBarID, index].Angle;
    }

    /// <summary>
    /// Returns true to accept a bar 1 position. Acceptance is automatic in FGMKind_BigBonusJC mode
    /// or when Prize is FLOWER1 or FLOWER2.
    /// </summary>
    bool BarIGetAngle(int vIndex)
    {
        int line = 0;

        if (Slot.NowMode == eFlowerGameKind.FGMKind_BigBonusJC || Slot.NowMode == eFlowerGameKind.FGMKind_BigBonusJC)
        {
            return true;
        }

        if (Slot.Prize == eFlowerPrize.FLOWER1 || Slot.Prize == eFlowerPrize.FLOWER2)
        {
            return true;
        }


        // Applies the same line shift as GetAssignAngle, so the check looks at the pictures that
        // would actually show.
        line = Const_Flower.FLOWERLINE[mLine, mBarID] % 3;

        switch (line)
        {
            case 1:
                if (vIndex == 1)
                {
                    vIndex = 21;
                }
                else
                {
                    vIndex--;
                }
                break;
            case 0:
                if (vIndex == 21)
                {
                    vIndex = 1;
                }
                else
                {
                    vIndex++;
                }
                break;
            case 2:
                break;
        }

        // The position is rejected if any of the three visible pictures is FLOWER.
        rFlowerBarPic tmpBarPic = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, vIndex].Angle);
        if (tmpBarPic.Pic1 == eFlowerPic.FLOWER)
        {
            return false;
        }
        else if (tmpBarPic.Pic2 == eFlowerPic.FLOWER)
        {
            return false;
        }
        else if (tmpBarPic.Pic3 == eFlowerPic.FLOWER)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Nearest position among the bar's own JC list (FLOWERJCAINBARI, II or III), with ties going
    /// to the later entry.
    /// </summary>
    Vector3 GetJCainAngle(Vector3 vAngle)
    {
        int index = 0;
        float tmpMin = 1000f, tmpDis = 0f;

        if (mBarID == 1)
        {
            for (int i = 0; i < Const_Flower.FLOWERJCAINBARI.Length; i++)
            {
                tmpDis = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.FLOWERJCAINBARI[i]].Angle, vAngle);
                if (tmpMin < tmpDis)
                {
                    continue;
                }

                tmpMin = tmpDis;
                index = Const_Flower.FLOWERJCAINBARI[i];
            }
        }

        if (mBarID == 2)
        {
            for (int i = 0; i < Const_Flower.FLOWERJCAINBARII.Length; i++)
            {
                tmpDis = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.FLOWERJCAINBARII[i]].Angle, vAngle);
                if (tmpMin < tmpDis)
                {
                    continue;
                }

                tmpMin = tmpDis;
                index = Const_Flower.FLOWERJCAINBARII[i];
            }
        }

        if (mBarID == 3)
        {
            for (int i = 0; i < Const_Flower.FLOWERJCAINBARIII.Length; i++)
            {
                tmpDis = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.FLOWERJCAINBARIII[i]].Angle, vAngle);
                if (tmpMin < tmpDis)
                {
                    continue;
                }

                tmpMin = tmpDis;
                index = Const_Flower.FLOWERJCAINBARIII[i];
            }
        }

        return Const_Flower.FLOWERBARLIST[mBarID, index].Angle;
    }

    /// <summary>
    /// Finds the table position whose truncated distance to vAngle is 0, meaning under 1 unit. Pic1
    /// is the next position, Pic2 the position itself and Pic3 the previous one, wrapping at both
    /// ends. For example, position 1 gives Pic1 from 2 and Pic3 from MAX_BARPIC. With no match, a
    /// default rFlowerBarPic is returned.
    /// </summary>
    public rFlowerBarPic GetBarPic(Vector3 vAngle)
    {
        rFlowerBarPic rtnBarPic = new rFlowerBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return rtnBarPic;
        }

        for (int i = 1; i <= Const_Flower.MAX_BARPIC; i++)
        {
            if ((int)Vector3.Distance(vAngle, Const_Flower.FLOWERBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    rtnBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind;
                    rtnBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
                    rtnBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.MAX_BARPIC].Kind;
                    return rtnBarPic;
                }
                else if (i == Const_Flower.MAX_BARPIC)
                {
                    rtnBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, 1].Kind;
                    rtnBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
                    rtnBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, i - 1].Kind;
                    return rtnBarPic;
                }
                else
                {
                    rtnBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind;
                    rtnBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
                    rtnBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, i - 1].Kind;
                    return rtnBarPic;
                }
            }
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return rtnBarPic;
    }

    /// <summary>
    /// Same lookup using the bar's current local rotation. Other bars call it in
    /// GetMatchPrizeAngle, so it only finds a match after this bar has snapped.
    /// </summary>
    public rFlowerBarPic GetBarPic()
    {
        rFlowerBarPic rtnBarPic = new rFlowerBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return rtnBarPic;
        }

        for (int i = 1; i <= Const_Flower.MAX_BARPIC; i++)
        {
            if ((int)Vector3.Distance(gameObject.transform.localEulerAngles, Const_Flower.FLOWERBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    rtnBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind;
                    rtnBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
                    rtnBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.MAX_BARPIC].Kind;
                    return rtnBarPic;
                }
                else if (i == Const_Flower.MAX_BARPIC)
                {
                    rtnBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, 1].Kind;
                    rtnBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
                    rtnBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, i - 1].Kind;
                    return rtnBarPic;
                }
                else
                {
                    rtnBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind;
                    rtnBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
                    rtnBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, i - 1].Kind;
                    return rtnBarPic;
                }
            }
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return rtnBarPic;
    }

    /// <summary>
    /// Quits if SetMat has not run. Both arrays start as copies of the dark set.
    /// </summary>
    public IEnumerator Flicking(eFlowerPic vPic, int vIndex)
    {
        if (mMat_Bar == null)
        {
            yield break;
        }

        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        
        Material mMat = null;

        GetComponent<Renderer>().materials = mDark_Bar;

        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        // BIGBONUS lights every position, REGUBONUS lights only DFLOWER, MFLOWER and TFLOWER
        // positions, and any other prize lights just slot vIndex - 1.
        if(Slot.Prize == eFlowerPrize.BIGBONUS)
        {
            for(int i=0; i < Const_Flower.MAX_BARPIC; i++)
            {
                mMat = GetMat(Const_Flower.FLOWERBARLIST[mBarID, i + 1].Mat + "h");
                vBarAy1[i] = mMat;
            }
        }
        else if(Slot.Prize == eFlowerPrize.REGUBONUS)
        {
            for(int i=0; i < Const_Flower.MAX_BARPIC; i++)
            {
                if(Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind == eFlowerPic.DFLOWER ||
                    Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind == eFlowerPic.MFLOWER ||
                    Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind == eFlowerPic.TFLOWER)
                {
                    mMat = GetMat(Const_Flower.FLOWERBARLIST[mBarID, i + 1].Mat + "h");
                    vBarAy1[i] = mMat;
                }
            }
        }
        else
        {
            mMat = GetMat(Const_Flower.FLOWERBARLIST[mBarID, vIndex].Mat + "h");
            vBarAy1[vIndex - 1] = mMat;
        }

        

        // Sixteen cycles of lit then dark, each held for SEC_FLICKER, then the highlighted set is
        // restored.
        for (int i = 0; i < 16; i++)
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);

            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
        }


        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    public IEnumerator Flicking(eFlowerPic vPic)
    {
        if (mMat_Bar == null)
        {
            yield break;
        }

        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material mMat = null;

        GetComponent<Renderer>().materials = mDark_Bar;

        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        // For FLOWER on bars 2 and 3, both arrays are dark, so the bar stays dark for the whole
        // flicker before it is restored.
        if (vPic == eFlowerPic.FLOWER && mBarID !=1 )
        {
            for (int i = 0; i < 16; i++)
            {
                GetComponent<Renderer>().materials = vBarAy1;
                yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);

                GetComponent<Renderer>().materials = vBarAy2;
                yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
            }
            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }

        // Lights each position whose Kind equals vPic. A position with no "h" material stays dark.
        for (int i = 0; i < 21; i++)
        {
            if (Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind == vPic)
            {
                mMat = GetMat(Const_Flower.FLOWERBARLIST[mBarID, i + 1].Mat + "h");
                if (mMat == null)
                {
                    continue;
                }

                vBarAy1[i] = mMat;
            }
        }

        for (int i = 0; i < 16; i++)
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);

            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
        }

        GetComponent<Renderer>().materials = mOrgin_Bar;
    }
}
