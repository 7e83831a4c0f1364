/*
 * Drives one spinning reel of a three-reel game. While started, it rotates about its local X axis
 * every frame; once stopped, it snaps to one of the angles listed for its BarID in
 * Const_Island.ISLANDBARLIST. Update runs the stop pipeline once per stop: an optional
 * assigned-symbol angle (GetAssignAngle, or GetJCainAngle in the two Ja'Cin modes), then the
 * nearest table angle, then a search that re-picks the angle so all three reels together give the
 * prize the owning OIslandSlot already holds. GetBarPic reads the three visible symbols for an
 * angle, and the other reels' GetBarPic results feed the prize check. TotalMat_Bar must be
 * assigned after BarID, because its material lookups use mBarID; the flicker coroutines swap
 * between the bright and dark sets built there.
 */
using System;
using System.Collections;
using UnityEngine;

public class OUIIslandBar : MonoBehaviour
{
    private TUI_IslandSlot mUI;

    private OIslandSlot mSlot;

    /// <summary>
    /// 1, 2 or 3 selects this reel's row in ISLANDBARLIST and its branch in the prize search; 0 is
    /// treated as unset, so the angle helpers log an error and return early.
    /// </summary>
    private int mBarID;

    /// <summary>
    /// Row of Const_Island.ISLANDLINE, set by DoStopDown; the entry for this BarID, taken modulo 3,
    /// shifts the chosen table index by one step (see GetAssignAngle).
    /// </summary>
    private int mLine;

    /// <summary>
    /// While true, Update rotates the reel; clearing it while mIsFix is false triggers the snap on
    /// the next frame.
    /// </summary>
    private bool mIsStart;

    /// <summary>
    /// Set through IsAuto or SetAuto; OnClick consults the slot's IsAuto instead of this flag.
    /// </summary>
    private bool mIsAuto;

    private bool mIsFixOK;

    /// <summary>
    /// Degrees per second; at the default 500 and 60 frames per second the reel turns about 8.3
    /// degrees per frame.
    /// </summary>
    private float mSpeed = 500f;

    /// <summary>
    /// Materials copied from the TotalMat_Bar object and renamed to Const_Island.ISLANDBARMAT
    /// names, so GetMat can find the bright ("h") and dark ("b") variants by name.
    /// </summary>
    private Material[] mMat_Bar;

    /// <summary>
    /// Bright set shown at rest; slot i-1 holds the material for table index i.
    /// </summary>
    private Material[] mOrgin_Bar;

    /// <summary>
    /// Dark set, laid out like mOrgin_Bar, used as the background for every flicker.
    /// </summary>
    private Material[] mDark_Bar;

    private int mPrizeIndex;

    /// <summary>
    /// Symbol requested by DoStopDown; NONE and UNLIMIT both mean no assigned symbol, and in that
    /// case DoFixBar skips GetAssignAngle.
    /// </summary>
    private eIslandPic mPic = eIslandPic.UNLIMIT;

    /// <summary>
    /// Starts true so a new reel does not snap until DoStartUp or DoStopDown clears it; DoFixBar
    /// sets it again, so the snap runs once per stop.
    /// </summary>
    private bool mIsFix = true;

    private int[][] BarPic;

    //555所用
    private GameObject mTotalMat_Bar;

    public OIslandSlot Slot
    {
        get
        {
            return mSlot;
        }
        set
        {
            SetSlot(value);
        }
    }

    public int BarID
    {
        get
        {
            return mBarID;
        }
        set
        {
            SetBarID(value);
        }
    }

    public float Speed
    {
        get
        {
            return mSpeed;
        }
        set
        {
            SetSpeed(value);
        }
    }

    public bool IsStart
    {
        get
        {
            return mIsStart;
        }
        set
        {
            mIsStart = value;
        }
    }

    public bool IsFix
    {
        get
        {
            return mIsFix;
        }
        set
        {
            mIsFix = value;
        }
    }

    public bool IsAuto
    {
        get
        {
            return mIsAuto;
        }
        set
        {
            mIsAuto = value;
        }
    }

    public int PrizeIndex
    {
        get
        {
            return mPrizeIndex;
        }
        set
        {
            mPrizeIndex = value;
        }
    }

    /// <summary>
    /// 小Bar表面材質 555用
    /// </summary>
    public GameObject TotalMat_Bar
    {
        get { return mTotalMat_Bar; }
        // BarID must be set first, because SetMat builds material names from ISLANDBARLIST[mBarID,
        // i].
        set { SetMatBar(value); }
    }

    private void Awake()
    {
        // Trigger box of 2 by 9 by 5 units centred on the reel, giving it a hit area without
        // physical collisions.
        BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        boxCollider.center = new Vector3(0f, 0f, 0f);
        boxCollider.size = new Vector3(2f, 9, 5);

        // Looks up the slot UI through the global UI manager; the cast assumes the IslandSlot
        // entry is a TUI_IslandSlot.
        mUI = (TUI_IslandSlot)GameInfo.UIMgr.GetUI(eUI.IslandSlot);
    }

    IEnumerator Start()
    {
        yield break;
    }

    /// <summary>
    ///  555所用
    /// </summary>
    private void SetMatBar(GameObject vMat_Bar)
    {
        SetMat(vMat_Bar);
    }

    /// <summary>
    /// Rotation runs before the snap check, so on the frame mIsStart is cleared the reel no longer
    /// turns and DoFixBar reads its final resting angle.
    /// </summary>
    private void Update()
    {
        //轉動
        DoRotate();

        //固定角度
        DoFixBar();
    }

    /// <summary>
    /// Passes the tap to the slot with this reel's ID, but only when the slot is not in auto mode.
    /// </summary>
    private void OnClick()
    {
        //判斷玩家是否自動摸拉霸
        if (!mSlot.IsAuto)
        {
            mSlot.DoButton(mBarID);
        }
        else
        {
            return;
        }
    }
    
    /// <summary>
    /// 轉動
    /// </summary>
    private void DoRotate()
    {
        if (!CheckCanRotate())
        {
            return;
        }
        // Rotate works in local space by default, so the reel spins about its own X axis at mSpeed
        // degrees per second, independent of frame rate.
        gameObject.transform.Rotate(new Vector3(1, 0, 0) * Time.deltaTime * mSpeed);
    }

    private void DoFixBar()
    {
        if (!CheckCanFixBar())
        {
            return;
        }
        // Set before the BarID check, so a reel with ID 0 logs once per stop instead of every
        // frame.
        mIsFix = true;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }

        Vector3 mAngle;

        mAngle = gameObject.transform.localEulerAngles;
        // Order matters. The assigned angle is snapped to the table first, GetNearAngle may then
        // move reel 1 off a cherry, and the prize correction runs last so its choice is final.
        if (mPic != eIslandPic.NONE && mPic != eIslandPic.UNLIMIT)
        {
            mAngle = GetAssignAngle(mAngle);
        }
        
        mAngle = GetNearAngle(mAngle);

        mAngle = GetMatchPrizeAngle(mAngle);

        gameObject.transform.localEulerAngles = mAngle;
        mIsFixOK = true;
    }

    /// <summary>
    /// Alternates the dark and bright sets 16 times, each half lasting SEC_FLICKER, so the effect
    /// takes 32 × SEC_FLICKER and ends on the bright set.
    /// </summary>
    public IEnumerator DoBarEffect()
    {
        for (int i = 0; i < 16; i++)
        {
            GetComponent<Renderer>().materials = mDark_Bar;
            yield return new WaitForSeconds(Const_Island.SEC_FLICKER);

            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield return new WaitForSeconds(Const_Island.SEC_FLICKER);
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
    /// Index 0 means no single position, since table indices start at 1. In that case every
    /// position showing vPic flickers; otherwise only position vIndex does. Both run on
    /// GameInfo.CoroutineMgr rather than on this component.
    /// </summary>
    public void DoFlicking(eIslandPic vPic, int vIndex=0)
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
    /// 開始滾動
    /// </summary>
    public void DoStartUp()
    {
        // Clears the previous stop's symbol and line; clearing mIsFix lets the next stop snap
        // again.
        mPic = eIslandPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;

        mIsFix = false;
    }

    /// <summary>
    /// 開始停止
    /// </summary>
    public void DoStopDown(eIslandPic vPic, int vLine)
    {
        // Only stores the target; the snap happens on the next Update, when DoFixBar sees mIsStart
        // and mIsFix both false.
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;

        mIsFix = false;
    }

    private void SetSlot(OIslandSlot vSlot)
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

    /// <summary>
    /// 設定動態材質
    /// </summary>
    private void SetMat(GameObject vMat_Bar)
    {
        if (vMat_Bar == null)
        {
            return;
        }

        // Source materials are renamed in order from ISLANDBARMAT, so the source renderer must
        // have no more materials than that table has names.
        int _num = vMat_Bar.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[_num];

        for (int i = 0; i < _num; i++)
        {
            mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
            mMat_Bar[i].name = Const_Island.ISLANDBARMAT[i];
        }

        mOrgin_Bar = new Material[this.GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[this.GetComponent<Renderer>().materials.Length];
        Material _orgin_mat = null;
        Material _dark_mat = null;
        // Starts at 1 because table index 0 is not a symbol position; table index i fills material
        // slot i-1. If either the bright or the dark name is missing, both slots stay null.
        for (int i = 1; i < this.GetComponent<Renderer>().materials.Length; i++)
        {
            _orgin_mat = GetMat(Const_Island.ISLANDBARLIST[mBarID, i].Mat + "h");
            if (_orgin_mat == null)
            {
                continue;
            }
            _dark_mat = GetMat(Const_Island.ISLANDBARLIST[mBarID, i].Mat + "b");
            if (_dark_mat == null)
            {
                continue;
            }
            mOrgin_Bar[i - 1] = _orgin_mat;
            mDark_Bar[i - 1] = _dark_mat;
        }

        // Slot 21 bypasses the table and gets the first source material in both sets, so it looks
        // the same whether bright or dark.
        mOrgin_Bar[21] = mMat_Bar[0];//反光材質
        mDark_Bar[21] = mMat_Bar[0];//反光材質

        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// 設定是否為自動模式
    /// </summary>
    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }

    /// <summary>
    /// 能否因為DoStartUp而做事情
    /// </summary>
    private bool CheckCanStartUp()
    {
        return false;
    }

    /// <summary>
    /// 能否因為DoStopDown而做事情
    /// </summary>
    private bool CheckCanStopDown()
    {
        return false;
    }

    /// <summary>
    /// 能否轉動
    /// </summary>
    private bool CheckCanRotate()
    {
        if (mIsStart)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 能否固定
    /// </summary>
    private bool CheckCanFixBar()
    {
        if (!mIsStart && !mIsFix)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 找到相同材質名稱
    /// </summary>
    /// <param name="vMat"></param>
    /// <returns></returns>
    private Material GetMat(string vMat)
    {
        // Linear search by name that returns the first match, or null when no copied material
        // carries that name.
        for (int i = 0; i < mMat_Bar.Length; i++)
        {
            if (mMat_Bar[i].name == vMat)
            {
                return mMat_Bar[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 配合獎項
    /// </summary>
    private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        // Leaves the angle unchanged until the slot's StopCount reaches 3.
        if (mSlot.StopCount < 3)
        {
            return vAngle;
        }


        rIslandBarPic mBarI = new rIslandBarPic();
        rIslandBarPic mBarII = new rIslandBarPic();
        rIslandBarPic mBarIII = new rIslandBarPic();

        eIslandPrize mPrize = eIslandPrize.NONE;
        eIslandPrize mzPrize = eIslandPrize.NONE;

        // This reel's symbols come from the candidate angle. The other two are read from their
        // current rotation through the slot's FBarI, FBarII and FBarIII, and those reads match
        // only if the reels already rest on a table angle.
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
        if (mSlot.Prize == mPrize)
        {
            return vAngle;
        }

        if (Slot.NowMode == eIslandGameKind.FGMKind_JaCinBonus || Slot.NowMode == eIslandGameKind.FGMKind_BigBonusJC)
        {
            if (mSlot.Prize == eIslandPrize.REPLAY && mPrize == eIslandPrize.REPLAY)
            {
                return vAngle;
            }
        }

        GameInfo.DebugMsg("開始校正獎項");

        bool mFlag = false;
        Vector3 mFixAngle = Vector3.zero;

        // Tries every table angle for this reel while the other two are held. The first angle that
        // gives the slot's prize wins, except on reel 1, where BarIGetAngle can reject it. Each
        // angle that gives NONE overwrites mFixAngle. Example: if indices 4 and 9 give NONE and
        // none gives the prize, the reel stops at index 9.
        for (int i = 1; i < Const_Island.MAX_BARPIC+1; i++)
        {
            switch (mBarID)
            {
                case 1:
                    mBarI = GetBarPic(Const_Island.ISLANDBARLIST[mBarID, i].Angle);
                    mzPrize = mSlot.GetPrize(mBarI, mBarII, mBarIII);
                    break;
                case 2:
                    mBarII = GetBarPic(Const_Island.ISLANDBARLIST[mBarID, i].Angle);
                    mzPrize = mSlot.GetPrize(mBarI, mBarII, mBarIII);
                    break;
                case 3:
                    mBarIII = GetBarPic(Const_Island.ISLANDBARLIST[mBarID, i].Angle);
                    mzPrize = mSlot.GetPrize(mBarI, mBarII, mBarIII);
                    break;
            }

            if (mzPrize == eIslandPrize.NONE)
            {
                mFlag = true;
                mFixAngle = Const_Island.ISLANDBARLIST[mBarID, i].Angle;
            }

            if (mSlot.Prize == mzPrize)
            {
                if (mBarID == 1 && !BarIGetAngle(i))
                {
                    GameInfo.DebugMsg("Status 3");
                    continue;
                }
                else
                {
                    Debug.Log("zPrize = " + mzPrize.ToString());
                    return Const_Island.ISLANDBARLIST[mBarID, i].Angle;
                }         
            }
        }

        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize.ToString());

        // Falls back to a no-prize angle if one was found; otherwise it keeps the incoming angle
        // even though its prize differs.
        if (mFlag)
        {
            return mFixAngle;
        }
        else
        {
            return vAngle;
        }
    }

    /// <summary>
    /// 取得固定的角度
    /// </summary>
    private Vector3 GetNearAngle(Vector3 vAngle)
    {
        int mIndex = 0;
        // Distances are truncated to int and compared with >=, so ties and sub-unit differences go
        // to the later index. Entries 0.4 and 0.9 away both count as 0, and the higher index wins.
        float mDist = 1000, mTemp;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_Island.ISLANDBARLIST[mBarID, 1].Angle;
        }

        for (int i = 1; i < Const_Island.MAX_BARPIC+1; i++)
        {
            mTemp = (int)Vector3.Distance(Const_Island.ISLANDBARLIST[mBarID, i].Angle, vAngle);
            if (mDist >=  mTemp)
            {
                mDist = mTemp;
                mIndex = i;
            }
        }

        // mIndex stays 0 only when no entry lies within 1000 of vAngle.
        if (mIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_Island.ISLANDBARLIST[mBarID, 1].Angle;
        }

        
        //只有在當BarID = 1時以及剛好停在6花色的條件下自動修正成10停在Jin的第二個位置 

        if (mBarID == 1 && mSlot.Prize == eIslandPrize.NONE)
        {

            // When reel 1 should show no prize and its chosen stop shows CHERRY in any of its
            // three visible rows, the reel is sent to table index 10 instead.
            rIslandBarPic _temp_pic = GetBarPic(Const_Island.ISLANDBARLIST[mBarID, mIndex].Angle);
            if (_temp_pic.Pic1 == eIslandPic.CHERRY)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_Island.ISLANDBARLIST[mBarID, 10].Angle;
            }
            else if (_temp_pic.Pic2 == eIslandPic.CHERRY)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_Island.ISLANDBARLIST[mBarID, 10].Angle;
            }
            else if (_temp_pic.Pic3 == eIslandPic.CHERRY)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_Island.ISLANDBARLIST[mBarID, 10].Angle;
            }
        }

        return Const_Island.ISLANDBARLIST[mBarID, mIndex].Angle;
    }

    /// <summary>
    /// 取得指定的角度
    /// </summary>
    private Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int _index = 0;
        int _line = 0;

        float mDist = 1000, mTemp;
        // Reel 3 with CHERRY requested keeps the raw spin angle; GetNearAngle snaps it afterward.
        if(mBarID == 3 && mPic == eIslandPic.CHERRY)
        {
            return vAngle;
        }

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // Bonus prizes on reel 3 use indices 11–13 instead of a symbol search. Range(0, 100)
        // returns 0–99, so "> 50" picks 11 for 51–99 (49 of 100) and 13 otherwise (51 of 100). A
        // BIGBONUS BonusPicKind outside 0–2 leaves _index at 0.
        if (mSlot.Prize == eIslandPrize.BIGBONUS && mBarID == 3)
        {
            if (mSlot.BonusPicKind == 0)
            {
                _index = 12;
            }
            else if (mSlot.BonusPicKind == 1)
            {
                if (UnityEngine.Random.Range(0, 100) > 50)
                {
                    _index = 11;
                }
                else
                {
                    _index = 13;
                }
            }
            else if (mSlot.BonusPicKind == 2)
            {
                _index = 12; //2013.03.12 暫時先停在中間避免出跳圖
            }

        }
        else if (mSlot.Prize == eIslandPrize.REGUBONUS && mBarID == 3)
        {
            if (mSlot.BonusPicKind == 1)
            {
                _index = 12;
            }
            else
            {
                if (UnityEngine.Random.Range(0, 100) > 50)
                {
                    _index = 11;
                }
                else
                {
                    _index = 13;
                }
            }
        }
        else 
        {
            // The two Ja'Cin modes return straight from GetJCainAngle and skip the line shift
            // below.
            if (Slot.NowMode == eIslandGameKind.FGMKind_JaCinBonus || Slot.NowMode == eIslandGameKind.FGMKind_BigBonusJC)
            {
                vAngle = GetJCainAngle(vAngle);
                return vAngle;
            }

            // Picks the nearest table index showing mPic. A candidate rejected by BarIIGetAngle or
            // BarIGetAngle does not update mDist, so a farther valid one can still win.
            for (int i = 1; i < Const_Island.MAX_BARPIC+1; i++)
            {
                if (mPic == Const_Island.ISLANDBARLIST[mBarID, i].Kind)
                {
                    mTemp = (int)Vector3.Distance(Const_Island.ISLANDBARLIST[mBarID, i].Angle, vAngle);
                    if (mDist >= mTemp)
                    {
                        if (mSlot.Prize == eIslandPrize.CHERRY && mBarID == 2 && !BarIIGetAngle(i))
                        {
                            GameInfo.DebugMsg("BarII - CHERRY");
                        }
                        else if (mBarID == 1 && !BarIGetAngle(i))
                        {
                            GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                        }
                        else
                        {
                            mDist = mTemp;
                            _index = i;
                        }
                    }
                }
            }
        }

        if (_index == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // The line entry modulo 3 shifts the index: 1 moves one back (1 wraps to 21), 0 moves one
        // forward (21 wraps to 1), and 2 leaves it. Example: index 7 with remainder 1 becomes 6. A
        // negative entry gives a negative remainder and no shift.
        _line = Const_Island.ISLANDLINE[mLine, mBarID] % 3;
        switch (_line)
        {
            case 1:
                if (_index == 1)
                {
                    _index = 21;
                }
                else
                {
                    _index--;
                }
                break;
            case 0:
                if (_index == 21)
                {
                    _index = 1;
                }
                else
                {
                    _index++;
                }
                break;
            case 2:
                break;
        }

        return Const_Island.ISLANDBARLIST[mBarID, _index].Angle;
    }

    //BarI若為Flower，在該Position上下不可為同一花色
    private bool BarIGetAngle(int vIndex)
    {
        // Accepts any index in BigBonusJC mode or when the slot's prize is CHERRY.
        if (Slot.NowMode == eIslandGameKind.FGMKind_BigBonusJC || Slot.NowMode == eIslandGameKind.FGMKind_BigBonusJC)
        {
            return true;
        }

        if (Slot.Prize == eIslandPrize.CHERRY)
        {
            return true;
        }

        int _line = 0;

        // Applies the same one-step shift as GetAssignAngle, then rejects the index if any of the
        // three symbols visible at the shifted position is CHERRY.
        _line = Const_Island.ISLANDLINE[mLine, mBarID] % 3;
        switch (_line)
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

        rIslandBarPic _BarPic = GetBarPic(Const_Island.ISLANDBARLIST[mBarID, vIndex].Angle);
        if (_BarPic.Pic1 == eIslandPic.CHERRY)
        {
            return false;
        }
        else if (_BarPic.Pic2 == eIslandPic.CHERRY)
        {
            return false;
        }
        else if (_BarPic.Pic3 == eIslandPic.CHERRY)
        {
            return false;
        }
        return true;
    }

    //BarII若為Cherry，在該Position上下不可為同一花色
    private bool BarIIGetAngle(int vIndex)
    {
        int _line = 0;

        // Applies the same shift, then rejects the index when the middle symbol at the shifted
        // position is REPLAY.
        _line = Const_Island.ISLANDLINE[mLine, mBarID] % 3;
        switch (_line)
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

        if (GetBarPic(Const_Island.ISLANDBARLIST[mBarID, vIndex].Angle).Pic2 == eIslandPic.REPLAY)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Get Ja'Cin 平行圖
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    private Vector3 GetJCainAngle(Vector3 vAngle)
    {
        int _index = 0;
        float mDist=1000, mTemp;


        // Finds the nearest entry among the reel's allowed Ja'Cin indices, using the same
        // truncated distance and later-wins tie rule as GetNearAngle. For a BarID outside 1–3 or
        // an empty list, _index stays 0 and row 0's angle is returned.
        if (mBarID == 1)
        {
            for (int i = 0; i < Const_Island.ISLANDJCAINBARI.Length; i++)
            {
                mTemp = (int)Vector3.Distance(Const_Island.ISLANDBARLIST[mBarID, Const_Island.ISLANDJCAINBARI[i]].Angle, vAngle);
                if (mDist >= mTemp)
                {
                    mDist = mTemp;
                    _index = Const_Island.ISLANDJCAINBARI[i];
                }
            }
        }

        if (mBarID == 2)
        {
            for (int i = 0; i < Const_Island.ISLANDJCAINBARII.Length; i++)
            {
                mTemp = (int)Vector3.Distance(Const_Island.ISLANDBARLIST[mBarID, Const_Island.ISLANDJCAINBARII[i]].Angle, vAngle);
                if (mDist >= mTemp)
                {
                    mDist = mTemp;
                    _index = Const_Island.ISLANDJCAINBARII[i];
                }
            }
        }

        if (mBarID == 3)
        {
            for (int i = 0; i < Const_Island.ISLANDJCAINBARIII.Length; i++)
            {
                mTemp = (int)Vector3.Distance(Const_Island.ISLANDBARLIST[mBarID, Const_Island.ISLANDJCAINBARIII[i]].Angle, vAngle);
                if (mDist >= mTemp)
                {
                    mDist = mTemp;
                    _index = Const_Island.ISLANDJCAINBARIII[i];
                }
            }
        }

        return Const_Island.ISLANDBARLIST[mBarID, _index].Angle;
    }


    /// <summary>
    /// 取得目前Bar的Pic
    /// </summary>
    public rIslandBarPic GetBarPic(Vector3 vAngle)
    {
        // Matches vAngle to a table entry less than one unit away, because the int cast truncates
        // (0.7 counts as 0). Pic2 is the matched entry, Pic1 the next index and Pic3 the previous,
        // wrapping between 1 and MAX_BARPIC. With no match, the default-constructed result is
        // returned.
        rIslandBarPic mResult = new rIslandBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return mResult;
        }

        for (int i = 1; i < Const_Island.MAX_BARPIC+1; i++)
        {
            if ((int)Vector3.Distance(vAngle, Const_Island.ISLANDBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    mResult.Pic1 = Const_Island.ISLANDBARLIST[mBarID, i + 1].Kind;
                    mResult.Pic2 = Const_Island.ISLANDBARLIST[mBarID, i].Kind;
                    mResult.Pic3 = Const_Island.ISLANDBARLIST[mBarID, Const_Island.MAX_BARPIC].Kind;

                    return mResult;
                }
                else if (i == Const_Island.MAX_BARPIC)
                {
                    mResult.Pic1 = Const_Island.ISLANDBARLIST[mBarID, 1].Kind;
                    mResult.Pic2 = Const_Island.ISLANDBARLIST[mBarID, i].Kind;
                    mResult.Pic3 = Const_Island.ISLANDBARLIST[mBarID, i - 1].Kind;
                    return mResult;
                }
                else
                {
                    mResult.Pic1 = Const_Island.ISLANDBARLIST[mBarID, i + 1].Kind;
                    mResult.Pic2 = Const_Island.ISLANDBARLIST[mBarID, i].Kind;
                    mResult.Pic3 = Const_Island.ISLANDBARLIST[mBarID, i - 1].Kind;
                    return mResult;
                }
            }
        }
        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return mResult;
    }

    /// <summary>
    /// 取得目前Bar的Pic
    /// </summary>
    public rIslandBarPic GetBarPic()
    {
        // Same lookup as GetBarPic(Vector3), using the reel's current local rotation, so it finds
        // symbols only while the reel rests on a table angle.
        rIslandBarPic mResult = new rIslandBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return mResult;
        }

        for (int i = 1; i < Const_Island.MAX_BARPIC+1; i++)
        {
            if ((int)Vector3.Distance(transform.localEulerAngles, Const_Island.ISLANDBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    mResult.Pic1 = Const_Island.ISLANDBARLIST[mBarID, i + 1].Kind;
                    mResult.Pic2 = Const_Island.ISLANDBARLIST[mBarID, i].Kind;
                    mResult.Pic3 = Const_Island.ISLANDBARLIST[mBarID, Const_Island.MAX_BARPIC].Kind;

                    return mResult;
                }
                else if (i == Const_Island.MAX_BARPIC)
                {
                    mResult.Pic1 = Const_Island.ISLANDBARLIST[mBarID, 1].Kind;
                    mResult.Pic2 = Const_Island.ISLANDBARLIST[mBarID, i].Kind;
                    mResult.Pic3 = Const_Island.ISLANDBARLIST[mBarID, i - 1].Kind;
                    return mResult;
                }
                else
                {
                    mResult.Pic1 = Const_Island.ISLANDBARLIST[mBarID, i + 1].Kind;
                    mResult.Pic2 = Const_Island.ISLANDBARLIST[mBarID, i].Kind;
                    mResult.Pic3 = Const_Island.ISLANDBARLIST[mBarID, i - 1].Kind;
                    return mResult;
                }
            }
        }
        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return mResult;
    }

    public IEnumerator Flicking(eIslandPic vPic, int vIndex)
    {
        // Returns at once until SetMat has run.
        if (mMat_Bar == null)
        {
            yield break;
        }

        //表演用材質
        Material[] _barAy1 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material[] _barAy2 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material _temp_mat = null;

        // Shows the dark set right away, then builds two dark copies. Only the first gets a bright
        // material, so alternating them flickers one position 16 times before the bright set is
        // restored.
        this.GetComponent<Renderer>().materials = mDark_Bar;

        for (int i = 0; i < this.GetComponent<Renderer>().materials.Length; i++)
        {
            _barAy1[i] = mDark_Bar[i];
            _barAy2[i] = mDark_Bar[i];

        }
        
             // Table index vIndex maps to material slot vIndex-1, as in SetMat.
             _temp_mat = GetMat(Const_Island.ISLANDBARLIST[mBarID, vIndex].Mat + "h");//亮
             
             _barAy1[vIndex - 1] = _temp_mat;

        for (int c = 0; c < 16; c++)
        {
            this.GetComponent<Renderer>().materials = _barAy1;
            yield return new WaitForSeconds(Const_Island.SEC_FLICKER);

            this.GetComponent<Renderer>().materials = _barAy2;
            yield return new WaitForSeconds(Const_Island.SEC_FLICKER);
        }

        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    public IEnumerator Flicking(eIslandPic vPic)
    {
        if (mMat_Bar == null)
        {
            yield break;
        }
        
        //表演用材質
        Material[] _barAy1 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material[] _barAy2 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material _temp_mat = null;

        this.GetComponent<Renderer>().materials = mDark_Bar;

        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            _barAy1[i] = mDark_Bar[i];
            _barAy2[i] = mDark_Bar[i];

        }

        //非中間數字時才會跑全亮
        if (vPic == eIslandPic.CHERRY && mBarID != 1)
        {
            // For CHERRY on reels 2 and 3, both arrays hold only dark materials, so the reel stays
            // dark for 32 × SEC_FLICKER and then returns to the bright set.
            for (int i = 0; i < 16; i++)
            {
                this.GetComponent<Renderer>().materials = _barAy1;
                yield return new WaitForSeconds(Const_Island.SEC_FLICKER);

                this.GetComponent<Renderer>().materials = _barAy2;
                yield return new WaitForSeconds(Const_Island.SEC_FLICKER);
            }

            this.GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }

        // Walks table indices 1–21 and brightens slot i for each entry whose Kind is vPic; a
        // missing bright material leaves that slot dark.
        for (int i = 0; i < 21; i++)
        {
            if (Const_Island.ISLANDBARLIST[mBarID, i+1].Kind == vPic)
            {
                _temp_mat = GetMat(Const_Island.ISLANDBARLIST[mBarID, i + 1].Mat + "h");//亮
                if (_temp_mat == null)
                {
                    continue;
                }
                _barAy1[i] = _temp_mat;
            }
        }

        for (int c = 0; c < 16; c++)
        {
            this.GetComponent<Renderer>().materials = _barAy1;
            yield return new WaitForSeconds(Const_Island.SEC_FLICKER);

            this.GetComponent<Renderer>().materials = _barAy2;
            yield return new WaitForSeconds(Const_Island.SEC_FLICKER);
        }

        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }
}
