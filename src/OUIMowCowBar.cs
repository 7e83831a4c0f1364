/*
 * Drives one spinning reel of a three-reel slot machine. Update turns it while started; after
 * DoStopDown it snaps once to a stop angle that shows the requested picture on the requested line
 * and, once enough reels have stopped, gives the slot's chosen prize across all three reels. Stops
 * come from Const_MowCow.MowCowBARLIST rows indexed by BarID, and GetBarPic turns a stop angle
 * into the three pictures around it, which OMowCowSlot combines across FBarI, FBarII and FBarIII.
 * Lit and dark material sets built through TotalMat_Bar are swapped by the flicker coroutines to
 * highlight pictures. BarID must be set before TotalMat_Bar, because the material build reads the
 * stop table at that row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIMowCowBar : MonoBehaviour
{

    TUI_MowCowSLot mUI;
    /// <summary>
    /// Owning slot, read for the decided prize, game mode, auto state, stop count and the other two
    /// reels.
    /// </summary>
    OMowCowSlot mSlot;              //上層
    private int mBarID;             //BarID
    /// <summary>
    /// Rotation rate in degrees per second around local X; at 60 frames per second the default 500
    /// moves about 8.3 degrees a frame.
    /// </summary>
    private float mSpeed = 500;     //轉的速度
    /// <summary>
    /// Row of Const_MowCow.MOWCOWLINE whose entry for this bar, taken modulo 3, decides whether the
    /// target picture sits above, on or below the center stop.
    /// </summary>
    private int mLine;
    private bool mIsStart;
    private bool mIsAuto;
    /// <summary>
    /// Picture this reel must land on; UNLIMIT or NONE means no assignment, so DoFixBar skips
    /// GetAssignAngle.
    /// </summary>
    private eMowCowPic mPic = eMowCowPic.UNLIMIT;
    /// <summary>
    /// Starts true so an idle reel never snaps; DoStartUp and DoStopDown clear it, and DoFixBar
    /// sets it again so each stop snaps only once.
    /// </summary>
    private bool mIsFix = true;
    private bool mIsFixOK;

    /// <summary>
    /// Materials copied from TotalMat_Bar and renamed by slot, searched by name in GetMat.
    /// </summary>
    private Material[] mMat_Bar;
    /// <summary>
    /// Lit set in which material slot i-1 shows stop i; mDark_Bar below uses the same layout with
    /// dark materials.
    /// </summary>
    private Material[] mOrgin_Bar;
    private Material[] mDark_Bar;

    private int mPrizeIndex;

    private int[][] BarPic;

    public OMowCowSlot Slot { get { return mSlot; } set { SetSlot(value); } }
    public int BarID { get { return mBarID; } set { SetBarID(value); } }
    public float Speed { get { return mSpeed; } set { SetSpeed(value); } }
    public bool IsStart { get { return mIsStart; } set { mIsStart = value; } }
    public bool IsFix { get { return mIsFix; } set { mIsFix = value; } }
    public bool IsAuto { get { return mIsAuto; } set { mIsAuto = value; } }
    public int PrizeIndex { get { return mPrizeIndex; } set { mPrizeIndex = value; } }
    private GameObject mTotalMat_Bar;
    public GameObject TotalMat_Bar
    {
        get { return mTotalMat_Bar; }
        // Setting this builds the lit and dark sets; BarID must already hold the real bar, since
        // the build reads the stop table at that row.
        set { SetMatBar(value); }
    }

    void Awake()
    {
        // Trigger collider of 2 by 9 by 5 around the reel's center, so it takes part in no
        // physical collisions.
        BoxCollider mBoxCollider = gameObject.AddComponent<BoxCollider>();
        mBoxCollider.isTrigger = true;
        mBoxCollider.center = new Vector3(0f, 0f, 0f);
        mBoxCollider.size = new Vector3(2f, 9f, 5f);
        mUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
    }

    private void SetMatBar(GameObject vMat_Bar)
    {
        SetMat(vMat_Bar);
    }

    void Update()
    {
        // Rotation acts only while started and the snap only while stopped and unfixed, so at most
        // one of the two changes the transform in a frame.
        DoRotate();
        DoFixBar();
    }

    void OnClick()
    {
        // Clicks are ignored while the slot plays automatically; otherwise the slot decides what
        // pressing this bar means.
        if (mSlot.IsAuto)
            return;
        mSlot.DoButton(mBarID);
    }

    //開始小區塊take轉動
    private void DoRotate()
    {
        if (!CheckCanRotate())
            return;
        // Rotate with a plain vector turns in local space; scaling by deltaTime keeps the speed
        // independent of frame rate.
        gameObject.transform.Rotate((new Vector3(1f, 0f, 0f)) * UnityEngine.Time.deltaTime * mSpeed);
    }

    private void DoFixBar()
    {
        if (!CheckCanFixBar()) return;
        // Set first so this snap runs only once, even when the BarID check below returns early.
        mIsFix = true;
        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }

        Vector3 vAngle = gameObject.transform.localEulerAngles;

        // First stage: move toward a stop that shows the assigned picture on the assigned line.
        if (mPic != eMowCowPic.NONE && mPic != eMowCowPic.UNLIMIT)
            vAngle = GetAssignAngle(vAngle);


        // Second stage snaps to an exact table stop, so GetBarPic can later match this angle to a
        // stop at zero distance.
        vAngle = GetNearAngle(vAngle);
        // Third stage may override both to force the slot's decided prize once three reels have
        // stopped.
        vAngle = GetMatchPrizeAngle(vAngle);

        gameObject.transform.localEulerAngles = vAngle;

        mIsFixOK = true;
    }

    public void DoBarDark()
    {
        GetComponent<Renderer>().materials = mDark_Bar;
    }

    public void DoBarLight()
    {
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    //正常燈 ok!
    public void DoFlicking(eMowCowPic vPic, int vIndex = 0)
    {
        // Index 0 lights every stop showing vPic; any other index lights only material slot
        // vIndex-1, that is, stop vIndex.
        if (vIndex == 0)
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic), null);
        else
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic, vIndex), null);
    }

    public void DoStartUp()
    {
        // UNLIMIT turns off picture assignment for the next stop, and clearing mIsFix lets that
        // stop snap.
        mPic = eMowCowPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        mIsFix = false;
    }

    public void DoStopDown(eMowCowPic vPic, int vLine)
    {
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;
        mIsFix = false;
        // Tells the machine which bar stopped; the snap itself happens on the next Update through
        // DoFixBar.
        mSlot.Machine.SetStop(BarID);
    }

    /// <summary>
    /// Blinks the whole reel 16 times, each dark and lit phase lasting SEC_FLICKER, and ends lit.
    /// </summary>
    public IEnumerator DoBarEffect()
    {
        int mCount = 0;
        while (mCount < 16)
        {
            GetComponent<Renderer>().materials = mDark_Bar;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
            mCount++;
        }
    }

    private void SetSlot(OMowCowSlot vSlot)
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
        // A null input leaves every material array untouched, so the Flicking coroutines then exit
        // at once.
        if (vMat_Bar == null) return;
        int vAmount = vMat_Bar.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[vAmount];
        for (int i = 0; i < vAmount; i++)
        {
            mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
            // Renaming by slot lets GetMat find a material by its table name plus an h (lit) or b
            // (dark) suffix.
            mMat_Bar[i].name = Const_MowCow.MowCowBARMAT[i];
        }
        mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[GetComponent<Renderer>().materials.Length];
        Material vMat = null;
        Material vMatB = null;
        // Renderer slot i-1 gets stop i's materials; a stop missing its lit or dark material keeps
        // null in both sets.
        for (int i = 1; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vMat = GetMat(Const_MowCow.MowCowBARLIST[mBarID, i].Mat + "h");
            if (vMat == null) continue;
            vMatB = GetMat(Const_MowCow.MowCowBARLIST[mBarID, i].Mat + "b");
            if (vMatB == null) continue;
            mOrgin_Bar[i - 1] = vMat;
            mDark_Bar[i - 1] = vMatB;
        }
        // Slot 21 of both sets takes the first source material, so it looks the same lit or dark;
        // the renderer needs at least 22 material slots.
        mOrgin_Bar[21] = mMat_Bar[0];
        mDark_Bar[21] = mMat_Bar[0];
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    private bool CheckCanStartUp()
    {
        return false;   
    }

    private bool CheckCanStopDown()
    {
        return false;
    }

    //是否是轉動中
    private bool CheckCanRotate()
    {
        if (mIsStart) return true;
        return false;
    }

    private bool CheckCanFixBar()
    {
        // A snap is due only after a stop, when the reel is not spinning and has not yet been
        // snapped.
        if (!mIsStart && !mIsFix) return true;
        return false;
    }

    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }

    private Material GetMat(string vMat)
    {
        // Linear scan in which the first name match wins; null when no material carries that name.
        for (int i = 0; i < mMat_Bar.Length; i++) 
          {
            if (mMat_Bar[i].name != vMat) continue;
            return mMat_Bar[i];
        }
        return null;
    }

    private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        // Prize matching waits until at least three reels report stopped; earlier stops keep their
        // angle.
        if (mSlot.StopCount < 3) return vAngle;

        rMowCowBarPic vBarPic1;
        rMowCowBarPic vBarPic2;
        rMowCowBarPic vBarPic3;

        eMowCowPrize vPrize = eMowCowPrize.NONE;
        eMowCowPrize zPrize = eMowCowPrize.NONE;

        vBarPic1 = new rMowCowBarPic();
        vBarPic2 = new rMowCowBarPic();
        vBarPic3 = new rMowCowBarPic();

        // This reel's pictures come from the candidate angle, the other two from their current
        // transforms; a BarID outside 1 to 3 leaves all three at their defaults.
        switch (mBarID)
        {
            case 1:
                vBarPic1 = GetBarPic(vAngle);
                vBarPic2 = mSlot.FBarII.GetBarPic();
                vBarPic3 = mSlot.FBarIII.GetBarPic();
                break;
            case 2:
                vBarPic1 = mSlot.FBarI.GetBarPic();
                vBarPic2 = GetBarPic(vAngle);
                vBarPic3 = mSlot.FBarIII.GetBarPic();
                break;
            case 3:
                vBarPic1 = mSlot.FBarI.GetBarPic();
                vBarPic2 = mSlot.FBarII.GetBarPic();
                vBarPic3 = GetBarPic(vAngle);
                break;
        }

        vPrize = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
        Debug.Log("vPrize = " + vPrize.ToString());

        // Kept without correction: an exact prize match, a blank result when BAR was decided, or
        // REPLAY in either JaCin bonus mode.
        if (mSlot.Prize == vPrize)
            return vAngle;
        if (vPrize == eMowCowPrize.NONE && mSlot.Prize == eMowCowPrize.BAR)
            return vAngle;

        if (Slot.NowMode == eMowCowGameKind.FGMKind_JaCinBonus || Slot.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
        {
            if (mSlot.Prize == eMowCowPrize.REPLAY && vPrize == eMowCowPrize.REPLAY)
                return vAngle;
        }

        GameInfo.DebugMsg("開始校正獎項");

        bool vPrizeZero = false;
        Vector3 vPrizeZeroAngle = Vector3.zero;

        // Tries each stop of this reel in table order against the other two reels' pictures; the
        // first stop giving the decided prize wins, and bar 1 also needs BarIGetAngle.
        for (int i = 1; i < Const_MowCow.MAX_BARPIC + 1; i++)
        {
            switch (mBarID)
            {
                case 1:
                    vBarPic1 = GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, i].Angle);
                    zPrize = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
                    break;
                case 2:
                    vBarPic2 = GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, i].Angle);
                    zPrize = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
                    break;
                case 3:
                    vBarPic3 = GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, i].Angle);
                    zPrize = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
                    break;
            }

            if (zPrize == eMowCowPrize.NONE)
            {
                vPrizeZero = true;
                // Later blank stops overwrite earlier ones, so the fallback is the last stop that
                // gives NONE.
                vPrizeZeroAngle = Const_MowCow.MowCowBARLIST[mBarID, i].Angle;
            }
            if (mSlot.Prize == zPrize)
            {
                if (mBarID == 1 && !BarIGetAngle(i))
                {
                    GameInfo.DebugMsg("Status 3");
                    continue;
                }
                else
                {
                    Debug.Log("zPrize = " + zPrize.ToString());
                    return Const_MowCow.MowCowBARLIST[mBarID, i].Angle;
                }
            }               
        }
        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize.ToString());
        // When no stop produced the prize, a losing stop is preferred; otherwise the input angle
        // is kept.
        if (vPrizeZero)
            return vPrizeZeroAngle;

        return vAngle;
    }

    // 開始尋找適合的角度
    
    private Vector3 GetNearAngle(Vector3 vAngle)
    {
        // vIndex 0 marks not found, since stops start at 1.
        int vIndex = 0;
        float vDistance = 1000;
        float vCDistance = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_MowCow.MowCowBARLIST[mBarID, 1].Angle;
        }

        for (int i = 1; i < Const_MowCow.MAX_BARPIC + 1; i++)
        {
            // Distance is cut to an int, and equal distances pass the check below, so ties go to
            // the later stop: 7.9 to stop 4 and 7.2 to stop 5 both become 7, and stop 5 is chosen.
            vCDistance = (int)Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, i].Angle, vAngle);

            if (vDistance < vCDistance)
                continue;
            vDistance = vCDistance;
            vIndex = i;
        }

        if (vIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_MowCow.MowCowBARLIST[mBarID, 1].Angle;
        }

        // When bar 1 must not pay (prize NONE or BAR), a cherry among its three visible pictures
        // sends it to stop 10 instead.
        if (mBarID == 1)
        {
            if ( mSlot.Prize == eMowCowPrize.NONE
                || mSlot.Prize == eMowCowPrize.BAR)
            {
                rMowCowBarPic vBarPic = GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle);
                if (vBarPic.Pic1 == eMowCowPic.CHERRY)
                    return Const_MowCow.MowCowBARLIST[mBarID, 10].Angle;

                if (vBarPic.Pic2 == eMowCowPic.CHERRY)
                    return Const_MowCow.MowCowBARLIST[mBarID, 10].Angle;

                if (vBarPic.Pic3 == eMowCowPic.CHERRY)
                    return Const_MowCow.MowCowBARLIST[mBarID, 10].Angle;
            }
        }
        return Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle;
    }

    private Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int vIndex = 0;
        int vLine = 0;
        float vDistance = 1000;
        float vCDistance = 0;

        // For a cherry, bars 2 and 3 stay where they are; only bar 1 is placed for it.
        if (mBarID == 2 || mBarID == 3)
            if (mPic == eMowCowPic.CHERRY)
                return vAngle;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        

        // A regular bonus pins bar 3 to stop 3 before the line shift below.
        if (mSlot.Prize == eMowCowPrize.REGUBONUS && mBarID == 3)
        {
            vIndex = 3;
        }
        else
        {
            // JaCin bonus modes pick from a per-bar stop list and skip the line shift.
            if (Slot.NowMode == eMowCowGameKind.FGMKind_JaCinBonus || Slot.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
            {
                vAngle = GetJCainAngle(vAngle);
                return vAngle;
            }
            // Picks the nearest stop whose picture kind equals mPic; for bar 1 a stop is also
            // rejected when BarIGetAngle finds a cherry at it.
            for (int i = 1; i < Const_MowCow.MAX_BARPIC + 1; i++)
            {
                if (mPic != Const_MowCow.MowCowBARLIST[mBarID, i].Kind) continue;
                vCDistance = (int)Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, i].Angle, vAngle);
                if (vDistance < vCDistance) continue;
                if ((mBarID == 1) && !BarIGetAngle(i))
                    continue;
                vDistance = vCDistance;
                vIndex = i;
            }
            
        }

        if (vIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // Moves the center so the target lands on the line's row: remainder 1 centers on the stop
        // before it (target becomes Pic1), 0 on the stop after it (target becomes Pic3), and 2
        // keeps it as Pic2. Indices wrap between 1 and 21, so remainder 1 on stop 1 gives 21.
        vLine = Const_MowCow.MOWCOWLINE[mLine, mBarID] % 3;

        switch (vLine)
        {
            case 1:
                if (vIndex == 1)
                    vIndex = 21;
                else
                    vIndex--;
                break;
            case 0:
                if (vIndex == 21)
                    vIndex = 1;
                else
                    vIndex++;
                break;
            case 2:
                break;
        }
        return Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle;
    }

    /// <summary>
    /// Says whether bar 1 may use stop vIndex: always yes in JaCin bonus modes or for a cherry
    /// prize; otherwise no when the line-shifted center shows a cherry in any of its three
    /// pictures.
    /// </summary>
    private bool BarIGetAngle(int vIndex)
    {

        if (Slot.NowMode == eMowCowGameKind.FGMKind_JaCinBonus || Slot.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
            return true;

        if (Slot.Prize == eMowCowPrize.CHERRY2 || Slot.Prize == eMowCowPrize.CHERRY1)
            return true;

        int vLine = 0;

        // Same shift as GetAssignAngle, so the check sees what the reel would really display.
        vLine = Const_MowCow.MOWCOWLINE[mLine, mBarID] % 3;

        switch (vLine)
        {
            case 1:
                if (vIndex == 1)
                    vIndex = 21;
                else
                    vIndex--;
                break;
            case 0:
                if (vIndex == 21)
                    vIndex = 1;
                else
                    vIndex++;
                break;
            case 2:
                break;
        }

        rMowCowBarPic sBarPic = GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle);

        if (sBarPic.Pic1 == eMowCowPic.CHERRY || sBarPic.Pic2 == eMowCowPic.CHERRY || sBarPic.Pic3 == eMowCowPic.CHERRY)
            return false;

        return true;
    }

    /// <summary>
    /// Picks the nearest stop only among the indices listed for this bar in MowCowJCAINBARI, II or
    /// III, with the same truncated, later-wins distance rule; any other bar ID leaves vIndex at 0
    /// and gets row 0.
    /// </summary>
    private Vector3 GetJCainAngle(Vector3 vAngle)
    {
        int vIndex = 0;
        float vDistance = 1000;
        float vCDistance = 0;

        if (mBarID == 1)
        {
            for (int i = 0; i < Const_MowCow.MowCowJCAINBARI.Length; i++)
            {
                vCDistance = (int)Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MowCowJCAINBARI[i]].Angle, vAngle);

                if (vDistance < vCDistance)
                    continue;
                vDistance = vCDistance;
                vIndex = Const_MowCow.MowCowJCAINBARI[i];
                
            }
        }

        if (mBarID == 2)
        {
            for (int i = 0; i < Const_MowCow.MowCowJCAINBARII.Length; i++)
            {
                vCDistance = (int)Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MowCowJCAINBARII[i]].Angle, vAngle);

                if (vDistance < vCDistance)
                    continue;
                vDistance = vCDistance;
                vIndex = Const_MowCow.MowCowJCAINBARII[i];
                
            }
        }

        if (mBarID == 3)
        {
            for (int i = 0; i < Const_MowCow.MowCowJCAINBARIII.Length; i++)
            {
                vCDistance = (int)Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MowCowJCAINBARIII[i]].Angle, vAngle);

                if (vDistance < vCDistance)
                    continue;
                vDistance = vCDistance;
                vIndex = Const_MowCow.MowCowJCAINBARIII[i];
                
            }
        }
        return Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle;
    }

    //取得上中下的圖樣，ok!
    public rMowCowBarPic GetBarPic(Vector3 vAngle)
    {
        rMowCowBarPic vBarPic = new rMowCowBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vBarPic;
        }

        for (int i = 1; i < Const_MowCow.MAX_BARPIC + 1; i++)
        {
            // Only an angle less than one unit from a stop matches; an angle between stops matches
            // none and yields the default pictures.
            if ((int)Vector3.Distance(vAngle, Const_MowCow.MowCowBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    vBarPic.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, i + 1].Kind;
                    vBarPic.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, i].Kind;
                    vBarPic.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MAX_BARPIC].Kind;
                    return vBarPic;
                }
                else if (i == Const_MowCow.MAX_BARPIC)
                {
                    vBarPic.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, 1].Kind;
                    vBarPic.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, i].Kind;
                    vBarPic.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, i - 1].Kind;
                    return vBarPic;
                }
                vBarPic.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, i + 1].Kind;
                vBarPic.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, i].Kind;
                vBarPic.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, i - 1].Kind;
                return vBarPic;
            }
        }
        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vBarPic;
    }

    /// <summary>
    /// Same mapping as the overload above, read from the reel's current local rotation, so other
    /// reels can read its present stop.
    /// </summary>
    public rMowCowBarPic GetBarPic()
    {
        rMowCowBarPic vBarPic = new rMowCowBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vBarPic;
        }

        for (int i = 1; i < Const_MowCow.MAX_BARPIC + 1; i++)
        {
            if ((int)Vector3.Distance(this.transform.localEulerAngles, Const_MowCow.MowCowBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    vBarPic.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, i + 1].Kind;
                    vBarPic.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, i].Kind;
                    vBarPic.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MAX_BARPIC].Kind;
                    return vBarPic;
                }
                else if (i == Const_MowCow.MAX_BARPIC)
                {
                    vBarPic.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, 1].Kind;
                    vBarPic.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, i].Kind;
                    vBarPic.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, i - 1].Kind;
                    return vBarPic;
                }
                vBarPic.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, i + 1].Kind;
                vBarPic.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, i].Kind;
                vBarPic.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, i - 1].Kind;
                return vBarPic;
            }
        }
        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vBarPic;
    }



    /// <summary>
    /// Blinks one stop: slot vIndex-1 alternates lit and dark 16 times while the rest stays dark,
    /// then the whole reel goes back to its lit set.
    /// </summary>
    public IEnumerator Flicking(eMowCowPic vPic, int vIndex)
    {
        if (mMat_Bar == null)
            yield break;

        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];

        Material vMat = null;

        GetComponent<Renderer>().materials = mDark_Bar;

        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        // vIndex must be at least 1, since slot vIndex-1 is written.
        vMat = GetMat(Const_MowCow.MowCowBARLIST[mBarID, vIndex].Mat + "h");
        vBarAy1[vIndex - 1] = vMat;
        for (int i = 0; i < 16; i++)
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);

        }
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// Blinks every stop that shows vPic; cherries on bars 2 and 3 are not lit, so those reels stay
    /// dark for the same 16 cycles.
    /// </summary>
    public IEnumerator Flicking(eMowCowPic vPic)
    {
        if (mMat_Bar == null)
            yield break;

        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];

        Material vMat = null;

        GetComponent<Renderer>().materials = mDark_Bar;

        // Both arrays start dark because the renderer takes whole arrays; the second one stays
        // fully dark as the off phase.
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        if (vPic == eMowCowPic.CHERRY && mBarID != 1)
        {            
            for (int i = 0; i < 16; i++)
            {
                GetComponent<Renderer>().materials = vBarAy1;
                yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
                GetComponent<Renderer>().materials = vBarAy2;
                yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
            }
            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }

        for (int i = 0; i < 21; i++)
        {
            // Stop i+1 maps to material slot i, as in SetMat; a stop with no lit material stays
            // dark.
            if (Const_MowCow.MowCowBARLIST[mBarID, i + 1].Kind != vPic)
                continue;
            vMat = GetMat(Const_MowCow.MowCowBARLIST[mBarID, i + 1].Mat + "h");
            if (vMat == null)
                continue;
            vBarAy1[i] = vMat;
        }

        for (int i = 0; i < 16; i++)
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
        }
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }
}
