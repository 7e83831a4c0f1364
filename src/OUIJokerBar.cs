/*
 * Drives one spinning reel of a three-reel slot machine. While it is started, Update turns the
 * object about its local X axis each frame. After a stop, Update snaps the reel once to a stop
 * angle from Const_Joker.JOKERBARLIST. The owning OJokerSlot sets BarID, Slot and TotalMat_Bar,
 * calls DoStartUp to spin, and calls DoStopDown with a target picture and line. The snap runs
 * GetAssignAngle, then GetNearAngle, then GetMatchPrizeAngle, which reads the other two reels
 * through GetBarPic so the three visible picture triples yield the slot's chosen prize. The
 * Flicking coroutines swap renderer material arrays to highlight pictures and then restore
 * mOrgin_Bar.
 */
using System.Collections;
using UnityEngine;

public class OUIJokerBar : MonoBehaviour
{
    // Private member data
    private TUI_JokerSlot mUI;
    private OJokerSlot mSlot;

    /// <summary>
    /// Reel number, used as the first index into JOKERBARLIST and to pick which two neighbour reels
    /// GetMatchPrizeAngle reads; with 0 the angle helpers log an error and bail out.
    /// </summary>
    private int mBarID;
    /// <summary>
    /// Degrees per second about local X in DoRotate; at 500 and a 0.02 s frame the reel turns 10
    /// degrees.
    /// </summary>
    private float mSpeed = 500f;
    /// <summary>
    /// Target picture for the next stop; UNLIMIT (set by DoStartUp) or EMPTY skips GetAssignAngle,
    /// so the reel just snaps to its nearest slot.
    /// </summary>
    private eJokerPic mPic = eJokerPic.UNLIMIT;
    /// <summary>
    /// Row into Const_Joker.JOKERLINE together with mBarID; that entry modulo 3 decides whether the
    /// target slot is shifted by one.
    /// </summary>
    private int mLine;

    private bool mIsStart;
    /// <summary>
    /// True once the snap for the current stop has run; it starts true, so nothing snaps before the
    /// first DoStartUp/DoStopDown pair.
    /// </summary>
    private bool mIsFix = true;
    private bool mIsAuto;
    private bool mIsFixOK;

    /// <summary>
    /// Materials copied from the object given to TotalMat_Bar and renamed so GetMat can find them
    /// by name; null until then, which makes both Flicking coroutines exit at once.
    /// </summary>
    private Material[] mMat_Bar;
    /// <summary>
    /// Normal and darkened material per reel slot, stored at index slot minus 1, with the
    /// background in entry 21.
    /// </summary>
    private Material[] mOrgin_Bar;
    private Material[] mDark_Bar;
    private int mPrizeIndex;

    private int[][] BarPic;
    private GameObject mTotalMat_Bar;
    private bool mIsFlick;

    // Public member data
    public OJokerSlot Slot
    {
        get { return mSlot; }
        set { SetSlot(value); }
    }

    public int BarID
    {
        get { return mBarID; }
        set { SetBarID(value); }
    }

    public float Speed
    {
        get { return mSpeed; }
        set { SetSpeed(value); }
    }

    public bool IsStart
    {
        get { return mIsStart; }
        set { mIsStart = value; }
    }

    public bool IsFix
    {
        get { return mIsFix; }
        set { mIsFix = value; }
    }

    public bool IsAuto
    {
        get { return mIsAuto; }
        set { mIsAuto = value; }
    }

    public int PrizeIndex
    {
        get { return mPrizeIndex; }
        set { mPrizeIndex = value; }
    }

    public GameObject TotalMat_Bar
    {
        get { return mTotalMat_Bar; }
        set { SetMatBar(value); }
    }

    public bool IsFlick
    {
        get { return mIsFlick; }
        set { mIsFlick = value; }
    }

    // Use this for initialization
    void Awake()
    {
        //设定获奖外框
        BoxCollider BarBox;

        // A trigger box of 2 x 9 x 5 centred on the reel object is added at runtime.
        BarBox = gameObject.AddComponent<BoxCollider>();
        BarBox.isTrigger = true;
        BarBox.center = new Vector3(0, 0, 0);
        BarBox.size = new Vector3(2, 9, 5);

        mUI = (TUI_JokerSlot) GameInfo.UIMgr.GetUI(eUI.JokerSlot);
    }

    /// <summary>
    /// 初始
    /// </summary>
    /// <returns></returns>
    IEnumerator Start()
    {
        yield break;
    }

    /// <summary>
    /// 设定图档
    /// </summary>
    /// <param name="vMat_Bar"></param>
    private void SetMatBar(GameObject vMat_Bar)
    {
        // SetMat indexes JOKERBARLIST with mBarID, so BarID must be assigned before TotalMat_Bar.
        SetMat(vMat_Bar);
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // Rotation runs before the snap check; on the first frame after DoStopDown, rotation is
        // skipped and the snap happens.
        DoRotate();
        DoFixBar();
    }

    /// <summary>
    /// 按下Button
    /// </summary>
    private void OnClick()
    {
        // Clicks are ignored while the slot is in auto mode; otherwise this reel's id goes to
        // DoButton.
        if (mSlot.IsAuto)
            return;

        mSlot.DoButton(mBarID);
    }

    /// <summary>
    /// 旋轉
    /// </summary>
    private void DoRotate()
    {
        if (!CheckCanRotate())
        {
            return;
        }
        gameObject.transform.Rotate(new Vector3(1, 0, 0) * Time.deltaTime * mSpeed);
    }

    /// <summary>
    /// 修正Bar位置
    /// </summary>
    private void DoFixBar()
    {
        Vector3 v;

        if (!CheckCanFixBar())
        {
            return;
        }

        // The flag is set before the BarID check, so a bad id logs once instead of every frame.
        mIsFix = true;
        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }

        v = gameObject.transform.localEulerAngles;

        // A specific target picture first pulls the angle onto a slot showing it; GetNearAngle
        // then snaps to a table angle (a no-op if already on one) and GetMatchPrizeAngle may
        // override it to reach the slot's prize.
        if (mPic != eJokerPic.EMPTY && mPic != eJokerPic.UNLIMIT)
        {
            v = GetAssignAngle(v);
        }
        v = GetNearAngle(v);

        v = GetMatchPrizeAngle(v);

        gameObject.transform.localEulerAngles = v;
        mIsFixOK = true;
    }

    /// <summary>
    /// 做閃爍
    /// </summary>
    public void DoFlicking(eJokerPic vPic, int vIndex = 0) //閃爍指定料件
    { 
        // Index 0 uses the overload that lights every slot of picture vPic; any other index lights
        // only that one slot.
        if (vIndex == 0)
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic), null);
        else
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic, vIndex), null);
    }

    /// <summary>
    /// 做啟動
    /// </summary>
    public void DoStartUp()
    {
        mPic = eJokerPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        // mIsFix is cleared now, but CheckCanFixBar also needs mIsStart false, so the snap waits
        // for DoStopDown.
        mIsFix = false;
    }

    /// <summary>
    /// 做停止
    /// </summary>
    public void DoStopDown(eJokerPic vPic, int vLine)
    {
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;
        // Clearing both flags makes the next Update stop rotating and snap once.
        mIsFix = false;

        // Reports this reel's BarID to the slot's Machine so its stop indicator can be updated.
        mSlot.Machine.SetStop(BarID);
    }

    /// <summary>
    /// 設定遊戲
    /// </summary>
    private void SetSlot(OJokerSlot vSlot)
    {
        mSlot = vSlot;
    }

    /// <summary>
    /// 設定ID
    /// </summary>
    /// <param name="vBarID"></param>
    private void SetBarID(int vBarID)
    {
        mBarID = vBarID;
    }

    /// <summary>
    /// 設定速度
    /// </summary>
    private void SetSpeed(float vSpeed)
    {
        mSpeed = vSpeed;
    }

    private void SetMat(GameObject vMat_Bar)
    {
        int tMaxSlot;
        Material tMat;
        Material original;
        Material dark;

        if (vMat_Bar == null)
            return;

        // Allocates one entry per material on the source renderer.
        tMaxSlot = vMat_Bar.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[tMaxSlot];

        //Get Background Material
        for (int i = 0; i < tMaxSlot; i++)
        {
            mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
            // Each material is renamed from JOKERBARMAT, which must hold at least as many names as
            // the source has materials; GetMat later matches on these names.
            mMat_Bar[i].name = Const_Joker.JOKERBARMAT[i];
        }

        // Both arrays are sized by this reel's own renderer, not by the source.
        mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[GetComponent<Renderer>().materials.Length];

        original = null;
        dark = null;

        // Slot i looks up its Mat name with an "h" suffix for the normal set and a "b" suffix for
        // the dark set; if either is missing, entry i-1 stays null in both. With 22 materials, i
        // runs 1 to 21, filling entries 0 to 20.
        for (int i = 1; i < GetComponent<Renderer>().materials.Length; i++)
        {
            original = GetMat(Const_Joker.JOKERBARLIST[mBarID, i].Mat + "h");
            if (original == null)
                continue;

            dark = GetMat(Const_Joker.JOKERBARLIST[mBarID, i].Mat + "b");
            if (dark == null)
                continue;

            mOrgin_Bar[i - 1] = original;
            mDark_Bar[i - 1] = dark;
        }

        //bg
        mOrgin_Bar[21] = mMat_Bar[0];
        mDark_Bar[21] = mMat_Bar[0];
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// 設定Auto
    /// </summary>
    /// <param name="vIsAuto"></param>
    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }

    /// <summary>
    ///  啟動檢查
    /// </summary>
    /// <returns></returns>
    private bool CheckCanStartUp()
    {
        return false;
    }

    /// <summary>
    ///  停止檢查
    /// </summary>
    /// <returns></returns>
    private bool CheckCanStopDown()
    {
        return false;
    }

    /// <summary>
    ///  可否旋轉
    /// </summary>
    /// <returns></returns>
    private bool CheckCanRotate()
    {
        // Spinning depends only on mIsStart.
        if (mIsStart)
            return true;

        return false;
    }

    /// <summary>
    ///  可否Fix Bar
    /// </summary>
    /// <returns></returns>
    private bool CheckCanFixBar()
    {
        // Snapping happens only when stopped and not yet fixed, so DoFixBar acts once per stop.
        if (!mIsStart && !mIsFix)
            return true;

        return false;
    }

    /// <summary>
    /// 取得圖檔
    /// </summary>
    /// <returns></returns>
    private Material GetMat(string vMat)
    {
        // Linear search that returns the first material with the exact name, or null when none
        // matches.
        for (int i = 0; i < mMat_Bar.Length; i++)
        {
            if (mMat_Bar[i].name == vMat)
                return mMat_Bar[i];
        }
        return null;
    }

    #region 本地新增
    /// <summary>
    /// 取得符合中獎對應角度
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        // Prize correction starts only once the slot's StopCount is at least 3; earlier stops keep
        // the snapped angle.
        if(mSlot.StopCount < 3)
        {
            return vAngle;
        }

        rJokerBarPic tPicA, tPicB, tPicC; //barI barII barIII 圖片
        tPicA = new rJokerBarPic();
        tPicB = new rJokerBarPic();
        tPicC = new rJokerBarPic();

        eJokerPrize tPrize, tPrize2; //當前獲獎項 修正後獲獎項
        tPrize = eJokerPrize.NONE;
        tPrize2 = eJokerPrize.NONE;

        //test bool
        bool tBool;
        Vector3 tempV;

        // This reel's triple comes from the candidate angle; the other two come from their current
        // transforms. A BarID outside 1 to 3 leaves all three triples empty.
        switch(mBarID)
        {
            case 1:
                tPicA = GetBarPic(vAngle);
                tPicB = mSlot.FBarII.GetBarPic();
                tPicC = mSlot.FBarIII.GetBarPic();
                break;
            case 2:
                tPicA = mSlot.FBarI.GetBarPic();
                tPicB = GetBarPic(vAngle);
                tPicC = mSlot.FBarIII.GetBarPic();
                break;
            case 3:
                tPicA = mSlot.FBarI.GetBarPic();
                tPicB = mSlot.FBarII.GetBarPic();
                tPicC = GetBarPic(vAngle);
                break;
        }

        tPrize = mSlot.GetPrize(tPicA, tPicB, tPicC);

        Debug.Log("vPrize = " + tPrize.ToString());

        // If the current triples already give the slot's chosen prize, the angle stands.
        if (mSlot.Prize == tPrize)
        {
            return vAngle;
        }

        GameInfo.DebugMsg("開始校正獎項");

        tBool = false;
        tempV = Vector3.zero;

        //修正獎項
        for (int i = 1; i < Const_Joker.MAX_BARPIC + 1; i++)
        {
            switch (mBarID)
            {
                case 1:
                    tPicA = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, i].Angle);
                    tPrize2 = mSlot.GetPrize(tPicA, tPicB, tPicC);
                    break;
                case 2:
                    tPicB = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, i].Angle);
                    tPrize2 = mSlot.GetPrize(tPicA, tPicB, tPicC);
                    break;
                case 3:
                    tPicC = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, i].Angle);
                    tPrize2 = mSlot.GetPrize(tPicA, tPicB, tPicC);
                    break;
            }

            //換料件獎項為空白 (用,for mBarID=3 獎項為bonus 無法校正的情形)
            if(tPrize2 == eJokerPrize.EMPTY)
            {
                tBool = true;
                tempV = Const_Joker.JOKERBARLIST[mBarID, i].Angle;
            }

            if (mSlot.Prize == tPrize2)
            {
                Debug.Log("zPrize = " + tPrize2.ToString());

                return Const_Joker.JOKERBARLIST[mBarID, i].Angle;
            }
        }

        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize.ToString());

        // Without an exact match, the last EMPTY slot is used if one was seen; otherwise the angle
        // is left unchanged.
        if (tBool)
        {
            return tempV;
        }

        return vAngle;
    }
    #endregion

    /// <summary>
    /// 取得最接近要停止的角度
    /// </summary>
    /// <returns></returns>
    private Vector3 GetNearAngle(Vector3 vAngle)
    {
        int tIndex = 0;
        // Start value for the minimum search; any slot within 1000 units replaces it.
        float tNearPoint = 1000;
        float tDistance = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_Joker.JOKERBARLIST[mBarID, 1].Angle;
        }

        for (int i = 1; i < Const_Joker.MAX_BARPIC + 1; i++)
        {
            // Distance is truncated to int, and the >= comparison gives ties to the later slot;
            // for example, 12.7 and 12.2 both become 12 and the higher index wins.
            tDistance = (int)Vector3.Distance(Const_Joker.JOKERBARLIST[mBarID, i].Angle, vAngle);

            if (tNearPoint >= tDistance)
                {
                tNearPoint = tDistance;
                tIndex = i;
            }
        }

        if (tIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_Joker.JOKERBARLIST[mBarID, 1].Angle;
        }

        //barI
        //FLOWER: 花(只能再停花位置)
        //JOKER:該BAR的JOKER為花的位置 當過大獎且料件數1 強制分配Joker(花)的位置 判斷利用料件數
        if (mBarID == 1 && mSlot.Prize == eJokerPrize.EMPTY)
        {
            rJokerBarPic tPic = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, tIndex].Angle);

            if (tPic.Pic1 == eJokerPic.CHERRY)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_Joker.JOKERBARLIST[mBarID, 10].Angle;
            }
            else if (tPic.Pic2 == eJokerPic.CHERRY)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_Joker.JOKERBARLIST[mBarID, 10].Angle;
            }
            else if (tPic.Pic3 == eJokerPic.CHERRY)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_Joker.JOKERBARLIST[mBarID, 10].Angle;
            }
        }

        return Const_Joker.JOKERBARLIST[mBarID, tIndex].Angle;
    }

    /// <summary>
    /// 取得指定角度
    /// </summary>
    /// <returns></returns>
    private Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int tIndex = 0;
        int tOffset = 0;
        float tNearPoint = 1000;
        float tDistance = 0;

        #region 本地新增, 為了BARII BARIII新增修改
        // Reels 2 and 3 with a CHERRY target keep the raw angle and leave the choice to
        // GetNearAngle.
        if(mBarID == 2 || mBarID == 3) //當打中FLOWER時，轉動角度變化產生錯誤問題
        {
            if(mPic == eJokerPic.CHERRY)
            {
                return vAngle;
            }
        }
        #endregion

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        //當中獎且強制分配料件，barIII在界面上無法反應剛發放物件 (調整角度7)
        if(mSlot.Prize == eJokerPrize.REGUBONUS && mBarID == 3)
        {
            tIndex = 7;
        }
        else
        {
            // Otherwise picks the nearest slot whose Kind equals mPic, with ties going to the
            // later slot; on reel 1, slots rejected by BarIGetAngle are skipped.
            for (int i = 1; i < Const_Joker.MAX_BARPIC + 1; i++)
            {
                if (mPic == Const_Joker.JOKERBARLIST[mBarID, i].Kind)
                {
                    tDistance = (int)Vector3.Distance(Const_Joker.JOKERBARLIST[mBarID, i].Angle, vAngle);

                    if (tNearPoint >= tDistance)
                    {
                        if (mBarID == 1 && !BarIGetAngle(i))
                        {
                            GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                            continue;
                        }

                        tNearPoint = tDistance;
                        tIndex = i;
                    }
                }
            }
        }

        if (tIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // 判斷該Bar是否為第一或第三Bar
        tOffset = Const_Joker.JOKERLINE[mLine, mBarID] % 3;
        switch (tOffset)
        {
            case 1:
                if (tIndex == 1)
                    tIndex = 21;
                else
                    tIndex--;
                break;
            case 0:
                if (tIndex == 21)
                    tIndex = 1;
                else
                    tIndex++;
                break;
            case 2:
                //第二Bar
                break;
        }
        return Const_Joker.JOKERBARLIST[mBarID, tIndex].Angle;
    }

    /// <summary>
    /// BarI IsJoker?
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    private bool BarIGetAngle(int vIndex)
    {
        // Called only for reel 1. A CHERRY prize accepts every slot; otherwise the candidate is
        // shifted like in GetAssignAngle and rejected if the resulting triple has CHERRY in any
        // row.
        if (Slot.Prize == eJokerPrize.CHERRY)
            return true;

        int tOffset = 0;

        // 判斷該Bar是否為第一或第三Bar
        tOffset = Const_Joker.JOKERLINE[mLine, mBarID] % 3;
        switch (tOffset)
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
                //第二Bar
                break;
        }

        rJokerBarPic pic = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, vIndex].Angle);

        if (pic.Pic1 == eJokerPic.CHERRY)
            return false;
        if (pic.Pic2 == eJokerPic.CHERRY)
            return false;
        if (pic.Pic3 == eJokerPic.CHERRY)
            return false;

        return true;
    }

    /// <summary>
    /// 取得barI料件
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    public rJokerBarPic GetBarPic(Vector3 vAngle)
    {
        rJokerBarPic tPic;
        tPic = new rJokerBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return tPic;
        }

        for (int i = 1; i < Const_Joker.MAX_BARPIC + 1; i++)
        {
            if ((int)Vector3.Distance(vAngle, Const_Joker.JOKERBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    tPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, i + 1].Kind;
                    tPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                    tPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, Const_Joker.MAX_BARPIC].Kind;

                    return tPic;
                }

                if (i == Const_Joker.MAX_BARPIC)
                {
                    tPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, 1].Kind;
                    tPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                    tPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, i - 1].Kind;

                    return tPic;
                }

                tPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, i + 1].Kind;
                tPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                tPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, i - 1].Kind;

                return tPic;
            }
        }
        GameInfo.DebugMsg("GetBarPic Distance != 0");

        return tPic;
    }

    /// <summary>
    /// 取得barI料件
    /// </summary>
    /// <returns></returns>
    public rJokerBarPic GetBarPic()
    {
        rJokerBarPic tPic;
        tPic = new rJokerBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return tPic;
        }

        for (int i = 1; i < Const_Joker.MAX_BARPIC + 1; i++)
        {
            if ((int)Vector3.Distance(transform.localEulerAngles, Const_Joker.JOKERBARLIST[mBarID, i].Angle) == 0)
            {
                if (i == 1)
                {
                    tPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, i + 1].Kind;
                    tPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                    tPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, Const_Joker.MAX_BARPIC].Kind;

                    return tPic;
                }

                if (i == Const_Joker.MAX_BARPIC)
                {
                    tPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, 1].Kind;
                    tPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                    tPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, i - 1].Kind;

                    return tPic;
                }

                tPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, i + 1].Kind;
                tPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                tPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, i - 1].Kind;

                return tPic;
            }
        }
        GameInfo.DebugMsg("GetBarPic Distance != 0");

        return tPic;
    }

    /// <summary>
    /// 閃爍效果
    /// </summary>
    /// <param name="vPic"></param>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    public IEnumerator Flicking(eJokerPic vPic, int vIndex)
    {
        // Needs SetMat to have run first.
        if (mMat_Bar == null)
            yield break;

        Material[] tBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] tBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material mBarMat = null;

        // The reel goes dark; both working arrays start as copies of the dark set.
        GetComponent<Renderer>().materials = mDark_Bar;
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            tBarAy1[i] = mDark_Bar[i];
            tBarAy2[i] = mDark_Bar[i];
        }

        // Only entry vIndex-1 gets the lit "h" material. The loop then alternates lit and dark
        // eight times, which is 16 waits of SEC_FLICKER in all.
        mBarMat = GetMat(Const_Joker.JOKERBARLIST[mBarID, vIndex].Mat + "h");
        tBarAy1[vIndex - 1] = mBarMat;

        for (int i = 0; i < 8; i++)
        {
            GetComponent<Renderer>().materials = tBarAy1;
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);

            GetComponent<Renderer>().materials = tBarAy2;
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
        }
        //恢復顯示
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// 閃爍效果
    /// </summary>
    /// <param name="vPic"></param>
    /// <returns></returns>
    public IEnumerator Flicking(eJokerPic vPic)
    {
        if (mMat_Bar == null)
            yield break;

        Material[] tBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] tBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material mBarMat = null;

        GetComponent<Renderer>().materials = mDark_Bar;
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            tBarAy1[i] = mDark_Bar[i];
            tBarAy2[i] = mDark_Bar[i];
        }

        // CHERRY on reels 2 and 3 keeps both arrays dark, so the whole reel simply stays dark for
        // 16 waits before being restored.
        if (vPic == eJokerPic.CHERRY && mBarID != 1)
        {
            for (int i = 0; i < 8; i++)
            {
                GetComponent<Renderer>().materials = tBarAy1;
                yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);

                GetComponent<Renderer>().materials = tBarAy2;
                yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
            }
            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }

        // Slot j+1 maps to entry j; every slot of picture vPic gets its lit material, and a
        // missing lit material leaves that entry dark.
        for (int j = 0; j < 21; j++)
        {
            if (Const_Joker.JOKERBARLIST[mBarID, j + 1].Kind == vPic)
            {
                mBarMat = GetMat(Const_Joker.JOKERBARLIST[mBarID, j + 1].Mat + "h");
                if (mBarMat != null)
                    tBarAy1[j] = mBarMat;
            }
        }

        for (int i = 0; i < 8; i++)
        {
            GetComponent<Renderer>().materials = tBarAy1;
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);

            GetComponent<Renderer>().materials = tBarAy2;
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
        }
        //恢復顯示
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }
}
