/*
 * Drives one prize wheel of the slot screen: a mesh with 11 material faces that spins, lands on
 * this wheel's lottery result, then plays that result's win effects. InitSet must run first,
 * because it finds the child UI objects for the wheel index, shuffles the faces and fills the mesh
 * materials. Each frame, once the slot reports it has finished initializing, Update runs TickWheel
 * and then TickEffect. TickWheel is a numbered stage machine that outside code starts by writing 1
 * or 3 to WheelStage. TickEffect is a PrizeState machine that SetPirze starts and ReSetST ends,
 * timed by mKegTime. Both machines read the result, the receive state and the bonus data from
 * BaseUI.Slot.
 */
using static Const_Myth;
using UnityEngine;

/// <summary>
/// 輪轉盤
/// </summary>
public class OMythWheel : MonoBehaviour
{
    //獎項
    private PrizeState mState;
    //停留時間
    private float mKegTime;
    //小球飛行階段
    private byte mBallFlag;
    // 飛行方向
    private Vector3 mFlyLoc = Vector3.zero;
    // 山峰位置
    private Vector3 mMidLoc = Vector3.zero;
    //小球跳躍幅度
    private float mJumpZ;
    //獎項號碼
    const int MAX_MatPic = 11;
    /// <summary>
    /// Float copy of the face count, used in the wheel-position math, where one position unit is
    /// one face, or 360/11 degrees.
    /// </summary>
    const float MAX_MatNum = 11f;
    //
    //--------------------------------------------------------------------------
    #region 外部物件 参考点 宣告 ***
    //程式UI參考
    protected TUI_Base mUI;
    #endregion
    //
    //--------------------------------------------------------------------------
    #region 內部物件 宣告
    private int mIndex = -1;
    //輪盤物件
    private GameObject mSlotWheel;
    //輪盤效果
    private Transform mWheelTransform;
    /// <summary>
    /// Holds one material slot per face; the stages below swap whole material arrays on it.
    /// </summary>
    private MeshRenderer mWheelMesh;
    //獎項結算光效
    private GameObject mBaseMat_S; //特效背景
    /// <summary>
    /// Prize sprites: entry i shows prize value i + 1, so a result r is always read at index r - 1.
    /// </summary>
    private UISprite[] mBaseMat_H;
    /// <summary>
    /// Free-game labels hang under the sprite for prize 10: entry 0 is the common label, and
    /// entries 1 to 3 are picked by PrizeNum 4, 5 or 6.
    /// </summary>
    GameObject[] mFreeGameObj;
    /// <summary>
    /// Multiplier labels under the sprite for prize 11, picked by TempleOne or TempleTwo minus one.
    /// </summary>
    GameObject[] mTempleObj;
    /// <summary>
    /// Two flying balls: entry 1 is used when the result is 11, entry 0 for any other winning
    /// result.
    /// </summary>
    private ParticleSystem[] mLightBall; //小球
    private ParticleSystem mPirzeEffect; //特效背景者
    //輪盤連結材質
    private Material[] mResultMat;
    //輪盤編號
    private byte[] mWheelVal;
    /// <summary>
    /// Reused each frame: its euler angles are rebuilt from mWheelPos before being copied to the
    /// transform.
    /// </summary>
    private Quaternion mQuate;
    //輪盤速度
    private float mAct;
    /// <summary>
    /// Whole face position where the fast spin ended; stages 6 to 9 land the wheel relative to it.
    /// </summary>
    private int mMemPos;
    //輪盤狀態
    private byte mWheelStage;     //0:stop 1:start 2:run
    //輪盤位置
    private float mWheelPos;
    //輪盤計算值
    private float mOldWheelPos;
    //記錄上次中獎號碼
    private byte mOldResult;
    #endregion
    //
    //--------------------------------------------------------------------------
    //程式UI參考
    public TUI_MythSlot BaseUI { get { return (TUI_MythSlot)mUI; } }
    /// <summary>
    /// Writing 1 starts a full spin, and writing 3 goes straight to the slow stage; the machine
    /// returns it to 0 after the rebound.
    /// </summary>
    public byte WheelStage { get { return mWheelStage; } set { mWheelStage = value; } }

    #region Unity function
    //--------------------------------------------------------------------------
    //
    //--------------------------------------------------------------------------
    protected void Awake()
    {
        // BaseUI casts this reference to TUI_MythSlot, so the UI registered as eUI.MythSlot must
        // be of that type.
        mUI = GameInfo.UIMgr.GetUI((eUI.MythSlot));
    }
    //--------------------------------------------------------------------------
    //
    //--------------------------------------------------------------------------
    protected void Start()
    {
    }
    #endregion
    #region public function
    /// <summary>
    /// vIdx selects both this wheel's Lottery entry and its UI folders, whose names use vIdx + 1 in
    /// two digits (index 0 gives "01").
    /// </summary>
    public void InitSet(int vIdx)
    {
        //-----------------------------------------
        //索引
        mIndex = vIdx;
        //
        mSlotWheel = this.gameObject;
        mWheelTransform = mSlotWheel.transform;
        mWheelMesh = mSlotWheel.GetComponent<MeshRenderer>();
        //輪盤編號
        mWheelVal = new byte[MAX_MatPic];
        //
        //獎項轉盤
        int Sel = mIndex + 1;
        // For example, vIdx 2 gives "Panel_MythSlot/EffectContainer/TasselLight/03".
        string path = "Panel_MythSlot/EffectContainer/TasselLight/" + Sel.ToString("00");
        mBaseMat_S = mUI.FindChild(path);
        //
        //文字
        mBaseMat_H = new UISprite[MAX_MatPic];
        for (int i = 0; i < MAX_MatPic; i++)
        {
            // For example, vIdx 2 and i 0 give ".../NinePrize/A_03/01".
            string path_s = "Panel_MythSlot/EffectContainer/NinePrize/A_" + Sel.ToString("00") + "/" + (i + 1).ToString("00");
            mBaseMat_H[i] = mUI.FindChild(path_s).GetComponent<UISprite>();
            // Animations start paused; SetPirze plays only the winning one.
            mBaseMat_H[i].gameObject.GetComponent<UISpriteAnimation>().Pause();
        }
        //免費遊戲
        mFreeGameObj = new GameObject[4];
        // Looked up under sprite index 9, which is prize value 10.
        mFreeGameObj[0] = mBaseMat_H[9].transform.Find("Free").gameObject;  // 免費遊戲
        mFreeGameObj[1] = mBaseMat_H[9].transform.Find("5").gameObject;  // 免費五場
        mFreeGameObj[2] = mBaseMat_H[9].transform.Find("10").gameObject;  // 免費十場
        mFreeGameObj[3] = mBaseMat_H[9].transform.Find("15").gameObject;  // 免費十五場
        for (int j = 0; j < 4; j++)
        {
            mFreeGameObj[j].SetActive(false);
        }
        mTempleObj = new GameObject[3];
        // Looked up under sprite index 10, which is prize value 11.
        mTempleObj[0] = mBaseMat_H[10].transform.Find("1.25").gameObject;  // 神廟12.5倍
        mTempleObj[1] = mBaseMat_H[10].transform.Find("1.5").gameObject;  // 神廟15倍
        mTempleObj[2] = mBaseMat_H[10].transform.Find("2").gameObject;  // 神廟20倍
        for (int k = 0; k < 3; k++)
        {
            mTempleObj[k].SetActive(false);
        }
        mLightBall = new ParticleSystem[2];
        for (int i = 0; i < 2; i++)
        {
            string path_s = "Panel_MythSlot/EffectContainer/ATKBossSelf/" + Sel.ToString("00") + "/P" + (i + 1).ToString("00");
            mLightBall[i] = mUI.FindChild(path_s).GetComponent<ParticleSystem>();
        }
        //
        string path1 = "Panel_MythSlot/EffectContainer/PrizeLight/" + Sel.ToString("00");
        mPirzeEffect = mUI.FindChild(path1).GetComponent<ParticleSystem>();
        //
        mResultMat = new Material[MAX_MatPic];
        // 初始化顯示結果 上期開獎結果
        mOldResult = GetPrizeResult();
        // 初始化顯示結果 隨機排列
        RandomSlotNdx(mOldResult);
        for (int i = 0; i < MAX_MatPic; i++)
        {
            // A face value v maps to BaseMat_O[v - 1] through GetFruitMat.
            mResultMat[i] = GetFruitMat(mWheelVal[i]);
        }
        mWheelMesh.materials = mResultMat;

        // Only a holder; TickWheel overwrites its angles every frame.
        mQuate = Quaternion.identity;
    }
    //--------------------------------------------------------------------------
    //輪盤更新
    //--------------------------------------------------------------------------
    protected void Update()
    {
        // Skips every tick until the slot UI and its slot exist and report that initialization has
        // finished.
        if (BaseUI == null || BaseUI.Slot == null || BaseUI.Slot.IsInitFinish == false) return;
        //輪盤動作
        TickWheel(Time.deltaTime);
        //特效動作
        TickEffect(Time.deltaTime);
    }
    //--------------------------------------------------------------------------
    //隨機號碼
    //--------------------------------------------------------------------------
    private void RandomSlotNdx(byte Rv = 0)
    {
        // Fills mWheelVal with a permutation of 1..11, and a nonzero Rv is pinned at face
        // ((int)mWheelPos + 2) % 11.
        int i, j;
        for (i = 0; i < MAX_MatPic; i++)
            mWheelVal[i] = 0;

        // 滾輪隨機前 若收到的值 作期值
        if (Rv != 0)
        {
            // Face position + 2 is where a landed result shows (see stages 6 and 7); for example,
            // mWheelPos 9.6 gives face 0.
            j = ((int)mWheelPos + 2) % MAX_MatPic;
            mWheelVal[j] = Rv;
        }
        // 隨機賠率
        for (i = 0; i < MAX_MatPic; i++)
        {
            // mOldResult去除打亂
            if (Rv != 0 && i + 1 == Rv)
                continue;

            // The integer Range excludes its upper bound, giving a start face from 0 to 10; linear
            // probing from there finds a free face, because 11 faces take at most 11 values.
            int imax = UnityEngine.Random.Range(0, MAX_MatPic);
            // 
            for (int k = 0; k < MAX_MatPic; k++)
            {
                j = (imax + k) % MAX_MatPic;
                if (mWheelVal[j] == 0)
                {
                    mWheelVal[j] = (byte)(i + 1);
                    break;
                }
            }
        }
    }
    //--------------------------------------------------------------------------
    //輪盤更新
    //--------------------------------------------------------------------------
    private void TickWheel(float deltaTime)
    {

        // Reshuffles at the start of a spin but keeps the previous result on the visible face, so
        // the jump to new faces is not seen.
        if (mWheelStage == 1)
        { // 開始
            mAct = 0f;
            mWheelStage = 2;
            //
            RandomSlotNdx(mOldResult);
            for (int i = 0; i < MAX_MatPic; i++)
            {
                mResultMat[i] = GetFruitMat(mWheelVal[i]);
            }
            mWheelMesh.materials = mResultMat;
        }
        else if (mWheelStage == 2)
        { // 滾動
            // mAct counts spin time here, and later stages reuse it as a countdown or an easing
            // parameter.
            mAct += deltaTime;
            // 0.5秒快轉
            if (mAct <= 0.5f)
            {
                // Speeds up as 11·t² faces per second, so at t = 0.5 the speed is 2.75, and then
                // it switches to the steady speed below.
                mWheelPos += MAX_MatNum * Mathf.Pow(mAct, 2) * deltaTime;
            }
            // 0.5秒後常速
            else
            {
                // Steady speed of 11 faces per second, one turn per second.
                mWheelPos += MAX_MatNum * deltaTime;
            }
            // 接收已經完畢 且 位置已變動
            if (mAct >= 0.5f)
            {
                // Does not stop until the slot's receive state reaches ESS_StopRecv, so the result
                // is known before the landing.
                if (GetSendRev() == SectionState.ESS_StopRecv)
                {
                    // Acts only on the frame when the whole face number changes, then snaps the
                    // wheel to that face boundary.
                    if ((int)mWheelPos != (int)mOldWheelPos)
                    {
                        mWheelPos = (int)mWheelPos;
                        // Sets the slow-spin time, growing with the index, so wheels stop one
                        // after another: index 0 gives 1 s, index 2 gives 1 + 10/11 ≈ 1.91 s.
                        mAct = 1f + mIndex * 5 / MAX_MatNum;
                        mWheelStage = 5;
                    }
                }
            }
        }
        else if (mWheelStage == 3)
        {  // 快速滾動 直接只做一個階段
            // With mAct at 0, stage 5 ends at the next face boundary.
            mAct = 0f;
            mWheelStage = 5;
        }
        else if (mWheelStage == 5)
        {  // 慢慢滾動
            // Counts down the slow-spin time while still turning at 11 faces per second.
            mAct -= deltaTime;
            mWheelPos += MAX_MatNum * deltaTime;
            // 滾動時間到了 且不是一開始 狀態
            if (mAct <= 0f)
            {
                // Waits for a face boundary after the time runs out, so mMemPos is a face the
                // wheel has just reached.
                if ((int)mWheelPos != (int)mOldWheelPos)
                {
                    // Truncates, so a position of 3.05 gives 3.
                    mMemPos = (int)mWheelPos;
                    mWheelStage = 6;
                }
            }
        }
        else if (mWheelStage == 6)
        {
            // Moves the result onto the faces the last two face steps will bring into view; only
            // the materials change, and mWheelVal is left as it is.
            mAct = 0f;
            mWheelStage = 7;

            // The face at mMemPos + 4 becomes position + 2 once stage 7 adds 2, so the result
            // shows there.
            int r1 = (mMemPos + 4) % MAX_MatPic;
            byte r2 = GetPrizeResult();
            //
            mResultMat = mWheelMesh.sharedMaterials;
            mResultMat[r1] = GetFruitMat(r2);
            //
            byte r3 = mWheelVal[(mMemPos + 2) % MAX_MatPic];
            byte r4 = 0;
            // Random start from 0 to 10; r4 walks the values 1..11 from there and skips at most
            // two, so it is found within three tries.
            byte r5 = (byte)UnityEngine.Random.Range(0, MAX_MatPic);
            for (int i = 0; i < MAX_MatPic; i++)
            {
                r4 = (byte)(((r5 + i) % MAX_MatPic) + 1);
                if (r4 != r2 && r4 != r3)
                {
                    // The face that lands next to the result gets a value that differs from the
                    // result and from the value now at position + 2.
                    int r6 = (mMemPos + 3) % MAX_MatPic;
                    mResultMat[r6] = GetFruitMat(r4);
                    break;
                }
            }

            mWheelMesh.materials = mResultMat;
        }
        else if (mWheelStage == 7)
        {
            // mAct is capped at 1, giving a one-second ease-out.
            mAct += deltaTime;
            if (mAct >= 1f) mAct = 1f;
            // Sets the position from mMemPos each frame instead of adding to it, moving exactly 2
            // faces: mAct 0.25 gives +1, and mAct 1 gives +2.
            mWheelPos = mMemPos + Mathf.Pow(mAct, 0.5f) * 2f;
            if (mAct >= 1f)
            {
                mAct = 0f;
                mWheelStage = 8;
                // Taken before the wrap check below, so it can be 11 or 12; the rotation is the
                // same after the wrap.
                mMemPos = (int)mWheelPos;
                BaseUI.Slot.mAud_WheelStop.Play();
            }
        }
        else if (mWheelStage == 8)
        {
            const float XTime = 0.1f;
            //
            mAct += deltaTime;
            // Small overshoot of about 0.02 faces over 0.1 s.
            mWheelPos += 0.2f * deltaTime;
            if (mAct > XTime)
            {
                mAct = 0f;
                mWheelStage = 9;
            }
        }
        else if (mWheelStage == 9)
        { // 回彈
            const float XTime = 0.1f;
            mAct += deltaTime;
            // Pulls back for 0.1 s before the exact snap.
            mWheelPos -= 0.5f * deltaTime;
            if (mAct > XTime)
            {
                mAct = 0f;
                mWheelStage = 0;
                mWheelPos = Mathf.Ceil(mWheelPos);
                // Ends exactly on the landed face, whatever the overshoot and rebound left.
                mWheelPos = mMemPos;
                // 記錄上次結果
                mOldResult = GetPrizeResult();
            }
        }
        //
        if (mWheelPos > MAX_MatNum) mWheelPos -= MAX_MatNum;
        // Each face unit turns 360/11 degrees from a base of -90 on X: position 1 gives about
        // -57.3 degrees.
        mQuate.eulerAngles = new Vector3(-90f + (mWheelPos * 360f / MAX_MatNum), 180f, 180f);
        mWheelTransform.rotation = mQuate;
        // Saved for the face-boundary checks in stages 2 and 5 on the next frame.
        mOldWheelPos = mWheelPos;
    }
    //--------------------------------------------------------------------------
    //特效更新
    //--------------------------------------------------------------------------
    private void TickEffect(float deltaTime)
    {
        // mKegTime counts down in every state, including EP_FlyBall, where it is also reused as an
        // angle.
        if (mState == PrizeState.EP_None) return;
        mKegTime -= deltaTime;
        //出現獎項時間
        switch (mState)
        {
            //放煙火
            case PrizeState.EP_FireLight:
                // Fires 0.1 s after SetPirze, then chooses the free-game path on the first entry
                // into the bonus and the ball path otherwise.
                if (mKegTime < 0)
                {
                    // 會有兩個特效 開啟 免費遊戲標籤 or 只有小球的特效
                    if (isFirstInBouns() == true)
                    {
                        // The free-game path never flies a ball: it shows labels and then resets.
                        mKegTime = 0.25f;
                        mState = PrizeState.EP_ShowFree;
                    }
                    else
                    {
                        mKegTime = 0.25f;
                        mState = PrizeState.EP_ShowBall;
                    }
                    // 產生煙火
                    if (IsShowEffect())
                    {
                        mPirzeEffect.gameObject.SetActive(true);
                    }
                }
                break;
            // 產生中獎球
            case PrizeState.EP_ShowBall:
                // Without a win effect, no ball is made active, but the state still passes through
                // EP_FlyBall for its timing.
                if (mKegTime <= 0)
                {
                    mKegTime = 0;
                    mState = PrizeState.EP_FlyBall;
                    mBallFlag = 1;
                    // 煙火球
                    if (IsShowEffect())
                    {
                        int prizeResult = GetPrizeResult();
                        if (prizeResult == MAX_MatPic)
                        {
                            mLightBall[1].gameObject.SetActive(true);
                        }
                        else
                        {
                            mLightBall[0].gameObject.SetActive(true);
                        }
                        //
                        float x = Const_Myth.Self_FlyToBoss[mIndex].x + UnityEngine.Random.Range(-40f, 40f);
                        float y = Const_Myth.Self_FlyToBoss[mIndex].y;
                        float z = Const_Myth.Self_FlyToBoss[mIndex].z + UnityEngine.Random.Range(-40f, 40f);

                        mFlyLoc = new Vector3(x, y, z);
                        mMidLoc = Vector3.zero;
                        // Arc height from 80 to 99; the parity of the whole X value flips the side
                        // it bows to.
                        mJumpZ = UnityEngine.Random.Range(80f, 99f);
                        if ((int)x % 2 == 0) mJumpZ = 0f - mJumpZ;
                    }
                    else
                    {
                        mFlyLoc = Vector3.zero;
                        mJumpZ = 0f;
                    }
                }
                break;
            // 飛行球
            case PrizeState.EP_FlyBall:
                // Starts from the first active ball's position; phases 1 and 2 replace it.
                Vector3 mt = Vector3.zero;
                //
                for (int i = 0; i < 2; i++)
                {
                    if (mLightBall[i].gameObject.activeSelf == true)
                    {
                        mt = mLightBall[i].transform.localPosition;
                        break;
                    }
                }
                // 第一階段
                if (mBallFlag == 1)
                {
                    // 90 × 1.8181817 ≈ 163.6 degrees per second, so the angle reaches 90 in about
                    // 0.55 s; the 1-per-second countdown above also applies each frame.
                    mKegTime += 90f * 1.8181817f * deltaTime;
                    if (mKegTime >= 90)
                    {
                        mKegTime = 90;
                        mBallFlag = 2;
                    }
                    //
                    double angle = (double)mKegTime * System.Math.PI / 180;
                    //
                    float kx = (mJumpZ * (float)System.Math.Sin(angle));
                    // 持續飛行
                    float jy = mMidLoc.z + (mFlyLoc.z / 2) / 0.55f * deltaTime;
                    // Each phase moves the midpoint by half the target over about 0.55 s, so both
                    // phases together cover about the whole target.
                    float jx = mMidLoc.x + (mFlyLoc.x / 2) / 0.55f * deltaTime;
                    // Y stays 0 during the flight, so the target's Y is applied only in the final
                    // snap.
                    mMidLoc = new Vector3(jx, 0f, jy);
                    // 飛行方向
                    mt = mMidLoc + new Vector3(0f, 0f, kx);
                }
                // 第二階段
                else if (mBallFlag == 2)
                {
                    // Same rate back down, so the sideways offset returns to 0 as the angle does.
                    mKegTime -= 90f * 1.8181817f * deltaTime;
                    if (mKegTime <= 0)
                    {
                        mBallFlag = 3;
                    }
                    //
                    double angle = (double)mKegTime * System.Math.PI / 180;
                    //
                    float kx = (mJumpZ * (float)System.Math.Sin(angle));
                    // 持續飛行
                    float jy = mMidLoc.z + (mFlyLoc.z / 2) / 0.55f * deltaTime;
                    float jx = mMidLoc.x + (mFlyLoc.x / 2) / 0.55f * deltaTime;
                    mMidLoc = new Vector3(jx, 0f, jy);
                    // 飛行方向
                    mt = mMidLoc + new Vector3(0f, 0f, kx);
                }
                //
                for (int i = 0; i < 2; i++)
                {
                    if (mLightBall[i].gameObject.activeSelf == true)
                    {
                        // Moves only the active ball; without a win effect, no ball is moved.
                        mLightBall[i].transform.localPosition = mt;
                    }
                }
                //階段結束
                if (mBallFlag == 3)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (mLightBall[i].gameObject.activeSelf == true)
                        {
                            // Snaps to the exact target, because the accumulated steps only come
                            // close to it.
                            mLightBall[i].transform.localPosition = mFlyLoc;
                        }
                    }
                    mKegTime = 0f;
                    mBallFlag = 0;
                    mState = PrizeState.EP_HideBall;
                }
                break;
            // 隱藏球
            case PrizeState.EP_HideBall:
                HideBall();
                mState = PrizeState.EP_JumpNum;
                // Leaves 0.8 s for the jumping amount text before the reset.
                mKegTime = 0.8f;
                break;
            // JUMP金額字樣跳動完成 狀態重置
            case PrizeState.EP_JumpNum:
                if (mKegTime <= 0)
                {
                    ReSetST();
                }
                break;
            //顯示免費遊戲  小秘密 中獎口訣
            case PrizeState.EP_ShowFree:
                if (mKegTime <= 0)
                {
                    mBaseMat_S.SetActive(true); // 後方的邊框光效
                    // 顯示免費遊戲字樣及場次
                    if (BaseUI.Slot.PrizeResult.PrizeNum == 4)
                    {
                        mFreeGameObj[0].SetActive(true);
                        mFreeGameObj[1].SetActive(true); // 5 場書法
                    }
                    else if (BaseUI.Slot.PrizeResult.PrizeNum == 5)
                    {
                        mFreeGameObj[0].SetActive(true);
                        mFreeGameObj[2].SetActive(true); // 10 場書法
                    }
                    else if (BaseUI.Slot.PrizeResult.PrizeNum == 6)
                    {
                        mFreeGameObj[0].SetActive(true);
                        mFreeGameObj[3].SetActive(true); // 15 場書法
                    }
                    //
                    mKegTime = 1f;
                    mState = PrizeState.EP_FreeGameWord;
                }
                break;
            //顯示小秘密
            case PrizeState.EP_FreeGameWord:
                if (mKegTime <= 0)
                {
                    HideBall();
                    ReSetST();
                }
                break;
        }
    }
    #endregion
    #region private function
    //--------------------------------------------------------------------------
    //取得材質
    //--------------------------------------------------------------------------
    private Material GetFruitMat(byte vValue)
    {
        // Value 12 shares the first material; values 1 to 11 use BaseMat_O[value - 1].
        if (vValue == 12)
        {
            return BaseUI.Slot.BaseMat_O[0];
        }
        else
        {
            return BaseUI.Slot.BaseMat_O[vValue - 1];
        }
    }
    //--------------------------------------------------------------------------
    //開始顯示獎項
    //--------------------------------------------------------------------------
    public void SetPirze()
    {
        // Starts the effect sequence and must follow the landing, since it reads the current
        // result.
        byte PrizeRes = GetPrizeResult();
        if (IsShowEffect())
        {
            mBaseMat_H[PrizeRes - 1].gameObject.GetComponent<UISpriteAnimation>().Play();
            //產生倍率卷軸抽到幾處顯示哪一個
            if (GetPrizeResult() == MAX_MatPic)
            {
                // mSetTemple is a counter on the shared slot, so across wheels with result 11 the
                // first call shows TempleOne and the next shows TempleTwo; ReSetST sets it back to
                // 0.
                if (BaseUI.Slot.PrizeResult.TempleOne > 0 && BaseUI.Slot.mSetTemple == 0)
                {
                    BaseUI.Slot.mSetTemple++;
                    byte IdxTemple = BaseUI.Slot.PrizeResult.TempleOne;
                    // TempleOne values 1 to 3 select the 12.5×, 15× or 20× labels.
                    mTempleObj[IdxTemple - 1].SetActive(true);
                }
                else if (BaseUI.Slot.PrizeResult.TempleTwo > 0 && BaseUI.Slot.mSetTemple == 1)
                {
                    BaseUI.Slot.mSetTemple++;
                    byte IdxTemple = BaseUI.Slot.PrizeResult.TempleTwo;
                    mTempleObj[IdxTemple - 1].SetActive(true);
                }
            }
        }
        else
        {
            mBaseMat_H[PrizeRes - 1].gameObject.GetComponent<UISpriteAnimation>().Pause();
        }
        //
        if (mBaseMat_H[PrizeRes - 1].gameObject.activeSelf == false)
            mBaseMat_H[PrizeRes - 1].gameObject.SetActive(true);

        // Enables the sprite again, since ClosePic disables every prize sprite.
        mBaseMat_H[PrizeRes - 1].enabled = true;
        mState = PrizeState.EP_FireLight;
        // Gives the 0.1 s delay before EP_FireLight acts.
        mKegTime = 0.1f;
    }
    //--------------------------------------------------------------------------
    //隱藏小球
    //--------------------------------------------------------------------------
    private void HideBall()
    {
        // Pauses the prize animations and sets each sprite back to frame "01" without hiding it,
        // then hides every label, the fireworks and both balls.
        for (int i = 0; i < MAX_MatPic; i++)
        {
            if (mBaseMat_H[i].gameObject.activeSelf == true)
                mBaseMat_H[i].gameObject.GetComponent<UISpriteAnimation>().Pause();
            //
            mBaseMat_H[i].spriteName = "01";
        }
        //
        for (int i = 0; i < 4; i++)
        {
            if (mFreeGameObj[i].activeSelf == true)
                mFreeGameObj[i].SetActive(false);

        }
        for (int i = 0; i < 3; i++)
        {
            if (mTempleObj[i].activeSelf == true)
                mTempleObj[i].SetActive(false);
        }
        //
        if (mPirzeEffect.gameObject.activeSelf == true)
        {
            mPirzeEffect.gameObject.SetActive(false);
        }
        for (int i = 0; i < 2; i++)
        {
            // Balls return to the local origin, where each flight starts.
            mLightBall[i].transform.localPosition = Vector3.zero;
            if (mLightBall[i].gameObject.activeSelf == true)
                mLightBall[i].gameObject.SetActive(false);
        }
    }
    //狀態重設
    public void ReSetST()
    {
        mState = PrizeState.EP_None;
        mKegTime = 0f;
        mBallFlag = 0;
        // Also clears the shared temple counter, so the next SetPirze starts again from TempleOne.
        BaseUI.Slot.mSetTemple = 0;
    }
    //--------------------------------------------------------------------------
    //關閉小球
    //--------------------------------------------------------------------------
    public void ClosePic()
    {
        // Unlike HideBall, this deactivates the prize sprites and disables their UISprite
        // components as well.
        for (int i = 0; i < MAX_MatPic; i++)
        {
            if (mBaseMat_H[i].gameObject.activeSelf == true)
                mBaseMat_H[i].gameObject.SetActive(false);
            //
            mBaseMat_H[i].spriteName = "01";
            mBaseMat_H[i].enabled = false;
        }
    }
    //--------------------------------------------------------------------------
    //秀小秘密
    //--------------------------------------------------------------------------
    public void ShowTassel()
    {
        if (mBaseMat_S.activeSelf == false)
        {
            mBaseMat_S.SetActive(true);
        }
    }
    //--------------------------------------------------------------------------
    //關小秘密
    //--------------------------------------------------------------------------
    public void CloseTassel()
    {
        if (mBaseMat_S.activeSelf == true)
        {
            mBaseMat_S.SetActive(false);
        }
    }
    #endregion
    #region 外部參考
    private Const_Myth.SectionState GetSendRev()
    {
        return BaseUI.Slot.SendandRcv;
    }
    private byte GetPrizeResult()
    {
        // Lottery holds one result per wheel, indexed by this wheel's index.
        return BaseUI.Slot.PrizeResult.Lottery[mIndex];
    }
    private bool IsPrizeDouble()
    {
        return BaseUI.Slot.IsPrizeDouble();
    }
    private byte GetPrizeKind()
    {
        return BaseUI.Slot.PrizeResult.PrizeKind;
    }
    //是否顯示中獎效果
    private bool IsShowEffect()
    {
        // 中獎火球
        if (GetPrizeResult() == GetPrizeKind())
        {
            return true;
        }
        if (GetPrizeResult() == MAX_MatPic)
        {
            return true;
        }
        return false;
    }
    private bool isFirstInBouns()
    {
        return BaseUI.Slot.FirstInBouns();
    }

    #endregion
}
