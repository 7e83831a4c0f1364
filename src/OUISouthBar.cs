/*
 * Drives one reel of a three-reel slot display: while started it spins around its local X axis
 * each frame, and once stopped it snaps its rotation once to an angle from the shared SOUTHBARLIST
 * table. DoFixBar runs the snap as a pipeline. It first moves toward a target symbol when one is
 * set (GetAssignAngle, or GetJCainAngle in the JaCin bonus modes), then snaps to the nearest table
 * angle. Once the slot's StopCount reaches 3, it searches for an angle whose three-reel result
 * equals the slot's expected Prize. DoStartUp and DoStopDown flip the mIsStart and mIsFix flags
 * that Update reads, so a new snap needs a start followed by a stop. Material arrays built in
 * SetMat are swapped onto the renderer to dim, light or flash the reel's symbols.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUISouthBar : MonoBehaviour
{
    private TUI_SouthSlot mUI;
    /// <summary>
    /// The owning slot supplies StopCount, Prize, NowMode, the other reels and the machine, so it
    /// must be set before the reel is clicked or stopped.
    /// </summary>
    private OSouthSlot mSlot;
    private int mBarID;      //BarID
    /// <summary>
    /// Row index into SOUTHLINE; DoStartUp resets it to 0 and DoStopDown takes it from the caller.
    /// </summary>
    private int mLine;   //停的哪條線
    private float mSpeed = 500f;    //Bar移動的速度
    private bool mIsStart;  //Slot是否開啟
    private bool mIsAuto;   //是否為自動模式
    private bool mIsFixOK;  //是否校正成功
    /// <summary>
    /// Target symbol for the stop; NONE or UNLIMIT skips the targeted search in DoFixBar, and
    /// DoStartUp resets it to UNLIMIT.
    /// </summary>
    private eSouthPic mPic = eSouthPic.UNLIMIT;
    /// <summary>
    /// Starts true so a new reel is not snapped by Update until DoStartUp and DoStopDown have run.
    /// </summary>
    private bool mIsFix = true;    //是否已經校正過
    private Material[] mMat_Bar; //Bar上的材質 0為BarMesh 1-22為稱
    /// <summary>
    /// Lit and dimmed renderer sets built in SetMat: slot i-1 holds table entry i's material and
    /// slot 21 holds mMat_Bar[0].
    /// </summary>
    private Material[] mOrgin_Bar;
    private Material[] mDark_Bar;
    private int mPrizeIndex; //Bonus下線時要停的位置
    private int[][] BarPic;

    public OSouthSlot Slot {  get { return mSlot; } set { SetSlot(value); } }
    public int BarID { get { return mBarID; } set { SetBarID(value); } }
    public float Speed { get { return mSpeed; } set { SetSpeed(value); } }
    public bool IsStart { get { return mIsStart; } set { mIsStart = value; } }
    public bool IsFix { get { return mIsFix; } set { mIsFix = value; } }
    public bool IsAuto { get { return mIsAuto; } set { mIsAuto = value; } }
    public int PrizeIndex { get { return mPrizeIndex; } set { mPrizeIndex = value; } }
    private GameObject mTotalMat_Bar;
    /// <summary>
    /// Assigning this builds the material arrays through SetMat.
    /// </summary>
    public GameObject TotalMat_Bar { get { return mTotalMat_Bar; } set { SetMatBar(value); } }


    private void Awake()
    {
        BoxCollider tBoxCollider = gameObject.AddComponent<BoxCollider>();
        // As a trigger, the 2 x 9 x 5 box gives the reel a hit area without taking part in physics
        // collisions.
        tBoxCollider.isTrigger = true;
        tBoxCollider.center = new Vector3(0f, 0f, 0f);
        tBoxCollider.size = new Vector3(2f, 9f, 5f);

        mUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);

    }

    private IEnumerator Start()
    {
        yield break;
    }

    private void SetMatBar(GameObject vMat_Bar)
    {
        SetMat(vMat_Bar);
    }

    private void Update()
    {
        // The two guards exclude each other: rotation needs mIsStart true and the snap needs it
        // false, so a frame does at most one of them.
        DoRotate();
        DoFixBar();
    }

    private void OnClick()
    {
        if (!mSlot.IsAuto) //若非自動則可點擊
        {
            mSlot.DoButton(mBarID);
        }
    }

    private void DoRotate()
    {
        if (!CheckCanRotate()) return;

        // Rotate takes degrees and the speed is scaled by frame time, so mSpeed is degrees per
        // second; at the default 500 a 60 fps frame turns about 8.3 degrees.
        gameObject.transform.Rotate(new Vector3(1f, 0f, 0f) * Time.deltaTime * mSpeed);
    }

    private void DoFixBar()
    {
        if (!CheckCanFixBar()) return;
        // The flag is set first so the snap runs once per stop, even when the ID check below
        // returns early.
        mIsFix = true;

        // Only IDs 1 to 3 are handled by the prize matching; ID 0 is treated as unconfigured and
        // the reel keeps its current rotation.
        if(mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }

        Vector3 tVector3 = gameObject.transform.localEulerAngles;

        // A targeted search moves the angle onto a table entry first; GetNearAngle then normally
        // keeps it, since its distance to itself is 0.
        if(mPic != eSouthPic.NONE && mPic != eSouthPic.UNLIMIT)
        {
            tVector3 = GetAssignAngle(tVector3);
        }

        tVector3 = GetNearAngle(tVector3);
        tVector3 = GetMatchPrizeAngle(tVector3);

        // Writing localEulerAngles puts the reel exactly on a table angle, which GetBarPic() later
        // relies on to find a distance of 0.
        gameObject.transform.localEulerAngles = tVector3;

        mIsFixOK = true;
    }


    public IEnumerator DoBarEffect()
    {
        // Each cycle waits twice, so the effect lasts 32 x SEC_FLICKER seconds and ends on the lit
        // set.
        for(int i = 0; i  < 16; i++)
        {
            GetComponent<Renderer>().materials = mDark_Bar;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
        }
        yield break;
    }

    public void DoBarDark()
    {
        GetComponent<Renderer>().materials = mDark_Bar;
    }

    public void DoBarLight()
    {
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    public void DoFlicking(eSouthPic vPic, int vIndex = 0)
    {
        // An index of 0 selects the overload that flashes every matching symbol. Any other index
        // flashes only that table entry, whose material sits at slot vIndex-1. Both run on the
        // shared coroutine manager rather than on this component.
        if(vIndex == 0)
        {
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic), null);
        }
        else
        {
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic, vIndex), null);
        }
    }

    public void DoStartUp()
    {
        mPic = eSouthPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        // Clearing mIsFix while setting mIsStart makes Update spin the reel and arms one snap for
        // when it is stopped.
        mIsFix = false;
    }

    public void DoStopDown(eSouthPic vPic, int vLine)
    {
        // mPic and mLine must be set before the flags change, because the next Update runs
        // DoFixBar, which reads them.
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;
        mIsFix = false;
        // The machine is told this reel stopped before the snap, which happens in a later Update.
        mSlot.Machine.SetStop(BarID);
    }

    private void SetSlot(OSouthSlot vSlot)
    {
        mSlot = vSlot;
    }

    private void SetBarID(int vBarID)
    {
        mBarID = vBarID;
    }

    private void SetSpeed(float vSpeed)
    {
        mSpeed = vSpeed;
    }

    private void SetMat(GameObject vMat_Bar)
    {
        // A null object leaves every material array untouched.
        if (vMat_Bar == null)
        {
            return;
        }

        // Source materials are renamed by index from SOUTHBARMAT, so that table needs at least as
        // many names as the source has materials; GetMat later finds them by these names.
        int tList = vMat_Bar.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[tList];

        for (int i = 0; i < tList; i++)
        {
            mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
            mMat_Bar[i].name = Const_South.SOUTHBARMAT[i];
        }

        // Both sets are sized from this object's renderer, not the source's.
        mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[GetComponent<Renderer>().materials.Length];

        Material mOrgin = null;
        Material mDark = null;

        // Table entry i fills slot i-1 from the materials named Mat+"h" and Mat+"b". For example,
        // entry 3 fills slot 2. If either material is missing, the entry is skipped and its slot
        // stays null.
        for (int i = 1; i < GetComponent<Renderer>().materials.Length; i++)
        {
            mOrgin = GetMat(Const_South.SOUTHBARLIST[mBarID, i].Mat + "h");
            if (mOrgin == null)
                continue;
            mDark = GetMat(Const_South.SOUTHBARLIST[mBarID, i].Mat + "b");
            if (mDark == null)
                continue;
            mOrgin_Bar[i - 1] = mOrgin;
            mDark_Bar[i - 1] = mDark;
        }

        // Slot 21 gets the source's material 0 in both sets, so it looks the same lit or dark;
        // this index needs a renderer with at least 22 materials.
        mOrgin_Bar[21] = mMat_Bar[0];
        mDark_Bar[21] = mMat_Bar[0];

        // The reel starts with the lit set.
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }

    private bool CheckCanStartUp()
    {
        return false;
    }

    private bool CheckCanStopDown()
    {
        return false;
    }

    private bool CheckCanRotate()
    {
        if (mIsStart)
        {
            return true;
        }

        return false;
    }

    private bool CheckCanFixBar()
    {
        if(mIsStart == false && mIsFix == false)
        {
            return true;
        }

        return false;
    }

    private Material GetMat(string vMat)//材質
    {

        // Linear search by name; the first match wins and null means none. mMat_Bar must already
        // be built by SetMat.
        for (int i = 0; i < mMat_Bar.Length; i++)
        {
            if (mMat_Bar[i].name == vMat)
            {
                return mMat_Bar[i];
            }
        }

        return null;
    }

    private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        // Prize matching starts only once StopCount reaches 3; before that the angle passes
        // through unchanged.
        if (mSlot.StopCount < 3)
        {
            return vAngle;
        }

        rSouthBarPic mBarI = new rSouthBarPic();
        rSouthBarPic mBarII = new rSouthBarPic();
        rSouthBarPic mBarIII = new rSouthBarPic();

        eSouthPrize mPrize = eSouthPrize.NONE;
        eSouthPrize mPrizeTemp = eSouthPrize.NONE;

        // This reel's symbols come from the candidate angle, while the other two reels are read
        // from their current rotations through the slot's FBar references.
        switch (mBarID)
        {
            case 1:
                mBarI = GetBarPic(vAngle);
                mBarII = mSlot.FBarII.GetBarPic();
                mBarIII = mSlot.FBarIII.GetBarPic();
                break;
            case 2:
                mBarI = mSlot.FBarI.GetBarPic();
                mBarII = GetBarPic(vAngle);
                mBarIII = mSlot.FBarIII.GetBarPic();
                break;
            case 3:
                mBarI = mSlot.FBarI.GetBarPic();
                mBarII = mSlot.FBarII.GetBarPic();
                mBarIII = GetBarPic(vAngle);
                break;
        }

        mPrize = mSlot.GetPrize(mBarI, mBarII, mBarIII);
        Debug.Log("vPrize = " + mPrize.ToString());
        if(mSlot.Prize == mPrize) //一致的時候不用校正
        {
            return vAngle;
        }

        if (Slot.NowMode == eSouthGameKind.FGMKind_JaCinBonus ||
            Slot.NowMode == eSouthGameKind.FGMKind_BigBonusJC)
        {
            if (mSlot.Prize == eSouthPrize.REPLAY && mPrize == eSouthPrize.REPLAY) return vAngle;
        }
      
        GameInfo.DebugMsg("開始校正獎項");

        bool isDelay = false;
        Vector3 mDelayAngle = Vector3.zero;


        // Walks the table in order, replacing only this reel's symbols and re-scoring all three
        // reels. The first entry whose result equals the slot's Prize is returned, so ties go to
        // the lowest index. On reel 1, entries rejected by BarIGetAngle are skipped and the search
        // continues.
        for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++)
        {
            switch (mBarID)
            {
                case 1:
                    mBarI = GetBarPic(Const_South.SOUTHBARLIST[mBarID, i].Angle);
                    mPrizeTemp = mSlot.GetPrize(mBarI, mBarII, mBarIII);
                    break;
                case 2:
                    mBarII = GetBarPic(Const_South.SOUTHBARLIST[mBarID, i].Angle);
                    mPrizeTemp = mSlot.GetPrize(mBarI, mBarII, mBarIII);
                    break;
                case 3:
                    mBarIII = GetBarPic(Const_South.SOUTHBARLIST[mBarID, i].Angle);
                    mPrizeTemp = mSlot.GetPrize(mBarI, mBarII, mBarIII);
                    break;
            }
            
            if (mPrizeTemp == eSouthPrize.NONE) //停留刚好跳至，但停止时得到的是延迟的
            {
                // Records a NONE result as a fallback; a later NONE entry overwrites it, so the
                // last one seen is kept.
                isDelay = true;
                mDelayAngle = Const_South.SOUTHBARLIST[mBarID, i].Angle;
            }

            if (mSlot.Prize == mPrizeTemp)
            {
                if(mBarID == 1)
                {
                    if (!BarIGetAngle(i))
                    {
                        GameInfo.DebugMsg("Status 3");
                        continue;
                    }
                }
                Debug.Log("zPrize = " + mPrizeTemp.ToString());
                return Const_South.SOUTHBARLIST[mBarID, i].Angle;
            }
        }

        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize.ToString());

        // With no match, the last NONE angle is preferred over the unmatched input.
        if (isDelay) return mDelayAngle;
        return vAngle;
        

    }

    private Vector3 GetNearAngle(Vector3 vAngle)
    {
        int tID = 0;
        // tMin starts at 1000, so any entry closer than that replaces it; if none is, tID stays 0
        // and the check below returns entry 1.
        float tMin = 1000;
        float tSum = 0;

        if(mBarID== 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_South.SOUTHBARLIST[mBarID, 1].Angle;
        }

        for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++)
        {
            // Distances are truncated to int and compared with >=, so close entries tie and the
            // later one wins; for example, distances 3.2 and 3.9 both become 3 and the higher
            // index is chosen.
            tSum = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, i].Angle, vAngle);
            if (tMin >= tSum)
            {
                tMin = tSum;
                tID = i;
            }
        }

        if(tID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_South.SOUTHBARLIST[mBarID, 1].Angle;
        }


        // For reel 1, when the slot expects no prize, a snap whose three visible symbols include a
        // CHERRY is replaced by fixed entry 10.
        if(mBarID == 1)
        {
            if(mSlot.Prize == eSouthPrize.NONE)
            {
                rSouthBarPic mTemp = GetBarPic(Const_South.SOUTHBARLIST[mBarID, tID].Angle);

                if (mTemp.Pic1 == eSouthPic.CHERRY)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_South.SOUTHBARLIST[mBarID, 10].Angle;
                }
                else if (mTemp.Pic2 == eSouthPic.CHERRY)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_South.SOUTHBARLIST[mBarID, 10].Angle;
                }
                else if (mTemp.Pic3 == eSouthPic.CHERRY)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_South.SOUTHBARLIST[mBarID, 10].Angle;
                }
            }
        }

        return Const_South.SOUTHBARLIST[mBarID, tID].Angle;
    }

    private Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int tID = 0;
        int tLineID = 0;
        float tMin = 1000;
        float tSum = 0;

        // Reels 2 and 3 keep the incoming angle for a CHERRY target, leaving the snap to
        // GetNearAngle.
        if(mBarID == 2 || mBarID == 3)
        {
            if (mPic == eSouthPic.CHERRY)
            {
                return vAngle;
            }
        }

        

        if (mBarID== 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // A REGUBONUS prize on reel 3 takes fixed entry 18 without searching, but still goes
        // through the line shift below.
        if(mSlot.Prize == eSouthPrize.REGUBONUS && mBarID == 3)
        {
            tID = 18;
        }
        else if (Slot.NowMode == eSouthGameKind.FGMKind_JaCinBonus ||
            Slot.NowMode == eSouthGameKind.FGMKind_BigBonusJC)
        {
            // The bonus modes return straight from GetJCainAngle and skip the line shift.
            vAngle = GetJCainAngle(vAngle);

            return vAngle;
        }
        else
        {
            // Among entries showing the target symbol, the nearest one wins (truncated distance,
            // later entry on ties); on reel 1, entries rejected by BarIGetAngle are skipped.
            for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++) //找Bar需要的圖
            {
                if (mPic == Const_South.SOUTHBARLIST[mBarID, i].Kind)
                {
                    tSum = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, i].Angle, vAngle);
                    if (tMin >= tSum)
                    {
                        if(mBarID == 1)
                        {
                            if (!BarIGetAngle(i))
                            {
                                GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                                continue;
                            }
                        }

                        tMin = tSum;
                        tID = i;
                    }
                }
            }
        }

        if (tID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // GetBarPic reads entry i+1, i and i-1 as Pic1, Pic2 and Pic3. So this line's SOUTHLINE
        // value mod 3 picks where the target shows. With remainder 1 the centre moves back one,
        // putting the target in Pic1. With 0 it moves forward one, putting it in Pic3. With 2 the
        // target stays in Pic2. Indices wrap between 1 and 21: tID 1 with remainder 1 becomes 21.
        tLineID = Const_South.SOUTHLINE[mLine, mBarID] % 3;
        switch (tLineID)
        {
            case 1:
                if(tID == 1) 
                {
                    tID = 21;
                }
                else
                {
                    tID--;
                }
                break;
            case 0:
                if (tID == 21)
                {
                    tID = 1;
                }
                else
                {
                    tID++;
                }
                break;
        }

        return Const_South.SOUTHBARLIST[mBarID, tID].Angle;
    }

    private bool BarIGetAngle(int vIndex)
    {
        // Accepts without checking in the BigBonusJC mode or when the slot expects CHERRY.
        if (Slot.NowMode == eSouthGameKind.FGMKind_BigBonusJC ||
            Slot.NowMode == eSouthGameKind.FGMKind_BigBonusJC)
        {
            return true;
        }

        if(Slot.Prize == eSouthPrize.CHERRY)
        {
            return true;
        }

        // Applies the same line shift as GetAssignAngle, so it checks the symbols that would be
        // visible after that shift; any CHERRY among the three rejects the index.
        int tLineID = 0;
        tLineID = Const_South.SOUTHLINE[mLine, mBarID] % 3;
        switch (tLineID)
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
        }
        rSouthBarPic mbarIOffset = GetBarPic(Const_South.SOUTHBARLIST[mBarID, vIndex].Angle);

        if(mbarIOffset.Pic1 == eSouthPic.CHERRY)
        {
            return false;
        }
        else if (mbarIOffset.Pic2 == eSouthPic.CHERRY)
        {
            return false;
        }
        else if (mbarIOffset.Pic3 == eSouthPic.CHERRY)
        {
            return false;
        }
        return true;
    }

    private Vector3 GetJCainAngle(Vector3 vAngle)
    {
        // Only the indices listed in this reel's SOUTHJCAIN array are candidates, chosen by
        // nearest truncated distance with later ties winning. An ID outside 1 to 3 or an empty
        // list leaves pID at 0, and entry 0 is returned.
        int pID = 0;
        float tMin = 1000;
        float tSum = 0;

        if (mBarID == 1)
        {
            for(int i = 0; i < Const_South.SOUTHJCAINBARI.Length; i++)
            {
                tSum = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, Const_South.SOUTHJCAINBARI[i]].Angle, vAngle);
                if (tMin >= tSum)
                {
                    tMin = tSum;
                    pID = Const_South.SOUTHJCAINBARI[i];
                }
            }
        }

        if(mBarID == 2)
        {
            for (int i = 0; i < Const_South.SOUTHJCAINBARII.Length; i++)
            {
                tSum = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, Const_South.SOUTHJCAINBARII[i]].Angle, vAngle);
                if (tMin >= tSum)
                {
                    tMin = tSum;
                    pID = Const_South.SOUTHJCAINBARII[i];
                }
            }
        }

        if (mBarID == 3)
        {
            for (int i = 0; i < Const_South.SOUTHJCAINBARIII.Length; i++)
            {
                tSum = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, Const_South.SOUTHJCAINBARIII[i]].Angle, vAngle);
                if (tMin >= tSum)
                {
                    tMin = tSum;
                    pID = Const_South.SOUTHJCAINBARIII[i];
                }
            }
        }

        return Const_South.SOUTHBARLIST[mBarID, pID].Angle;
    }

    public rSouthBarPic GetBarPic(Vector3 vAngle)
    {
        rSouthBarPic mBarData = new rSouthBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return mBarData;
        }

        // Only a table angle within one unit matches, since the truncated distance must be 0. The
        // three symbols are the entry and its neighbours, wrapping at both ends; at entry 1, Pic1
        // is entry 2, Pic2 entry 1 and Pic3 entry MAX_BARPIC.
        for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++)
        {
            if ((int)Vector3.Distance(vAngle, Const_South.SOUTHBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    mBarData.Pic1 = Const_South.SOUTHBARLIST[mBarID, i + 1].Kind;
                    mBarData.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                    mBarData.Pic3 = Const_South.SOUTHBARLIST[mBarID, Const_South.MAX_BARPIC].Kind;
                    return mBarData;
                }
                else if (i == Const_South.MAX_BARPIC)
                {
                    mBarData.Pic1 = Const_South.SOUTHBARLIST[mBarID, 1].Kind;
                    mBarData.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                    mBarData.Pic3 = Const_South.SOUTHBARLIST[mBarID, i - 1].Kind;
                    return mBarData;
                }
                else
                {
                    mBarData.Pic1 = Const_South.SOUTHBARLIST[mBarID, i + 1].Kind;
                    mBarData.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                    mBarData.Pic3 = Const_South.SOUTHBARLIST[mBarID, i - 1].Kind;
                    return mBarData;
                }
            }
        }

        // With no match a default rSouthBarPic comes back, which is why callers pass snapped table
        // angles.
        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return mBarData;
    }

    /// <summary>
    /// Same lookup as the overload above but on the reel's current rotation, so it is meaningful
    /// only after DoFixBar has snapped it; other reels call it during prize matching.
    /// </summary>
    public rSouthBarPic GetBarPic()
    {
        rSouthBarPic mBarData = new rSouthBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return mBarData;
        }

        for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++)
        {
            if ((int)Vector3.Distance(transform.localEulerAngles, Const_South.SOUTHBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    mBarData.Pic1 = Const_South.SOUTHBARLIST[mBarID, i + 1].Kind;
                    mBarData.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                    mBarData.Pic3 = Const_South.SOUTHBARLIST[mBarID, Const_South.MAX_BARPIC].Kind;
                    return mBarData;
                }
                else if (i == Const_South.MAX_BARPIC)
                {
                    mBarData.Pic1 = Const_South.SOUTHBARLIST[mBarID, 1].Kind;
                    mBarData.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                    mBarData.Pic3 = Const_South.SOUTHBARLIST[mBarID, i - 1].Kind;
                    return mBarData;
                }
                else
                {
                    mBarData.Pic1 = Const_South.SOUTHBARLIST[mBarID, i + 1].Kind;
                    mBarData.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                    mBarData.Pic3 = Const_South.SOUTHBARLIST[mBarID, i - 1].Kind;
                    return mBarData;
                }

            }
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return mBarData;
    }

    public IEnumerator Flicking(eSouthPic vPic, int vIndex)
    {
        // Does nothing until SetMat has built the materials.
        if (mMat_Bar == null)
        {
            yield break;
        }

        // Both frames start as copies of the dark set. Only frame one gets entry vIndex's lit
        // material at slot vIndex-1, so that one symbol blinks against a dark reel for 16 cycles.
        // The lit set is restored afterwards.
        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material mTemp = null;


        GetComponent<Renderer>().materials = mDark_Bar;
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        mTemp = GetMat(Const_South.SOUTHBARLIST[mBarID, vIndex].Mat + "h");
        vBarAy1[vIndex - 1] = mTemp;
        for (int i = 0; i < 16; i++) //第一顆跳動
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);

            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
        }

        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    public IEnumerator Flicking(eSouthPic vPic)
    {
        if (mMat_Bar == null)
        {
            yield break;
        }

        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material mTemp = null;


        GetComponent<Renderer>().materials = mDark_Bar;
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        // A CHERRY on reel 2 or 3 puts no lit symbol into either frame, so the reel stays dark for
        // the whole flicker time before relighting.
        if(vPic == eSouthPic.CHERRY && mBarID != 1)
        {
            for (int i = 0; i < 16; i++) //第一顆跳動
            {
                GetComponent<Renderer>().materials = vBarAy1;
                yield return new WaitForSeconds(Const_South.SEC_FLICKER);

                GetComponent<Renderer>().materials = vBarAy2;
                yield return new WaitForSeconds(Const_South.SEC_FLICKER);
            }

            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }

        // Every table entry showing vPic gets its lit material in frame one at slot i, matching
        // SetMat's entry i+1 to slot i layout; entries whose lit material is missing stay dark.
        for (int i = 0; i < 21; i++)
        {
            if(Const_South.SOUTHBARLIST[mBarID, i + 1].Kind == vPic )
            {
                mTemp = GetMat(Const_South.SOUTHBARLIST[mBarID, i + 1].Mat + "h");
                if(mTemp == null)
                    continue;
                vBarAy1[i] = mTemp;
            }
        }



        for (int i = 0; i < 16; i++) //第一顆跳動
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);

            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
        }

        GetComponent<Renderer>().materials = mOrgin_Bar;
    }
}
