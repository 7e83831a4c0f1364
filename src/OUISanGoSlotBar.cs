/*
 * Drives one reel of a ten-symbol slot machine. Each frame Update passes the frame time to
 * DoRunning, which runs a stage-numbered state machine: TickWheel normally, or TickWheel2 while
 * the owning slot is in its second bonus mode. The machine spins the reel up, runs it out, picks a
 * stop cell, writes the result symbol there and settles, then turns the transform by the
 * accumulated wheel position. Materials are collected once, when TotalMat_Bar is assigned.
 * RandomSlotNdx lays a shuffled order of symbol values 1 to 10 across the renderer's material
 * slots, and a spin begins once WheelStage is set to 1. Awake must have run before TotalMat_Bar is
 * assigned, and Slot must be set before the first Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 控制三國滾輪
/// </summary>
public class OUISanGoSlotBar : MonoBehaviour
{
    /// <summary>
    /// 存在場景的UI
    /// </summary>
    private TUI_SanGoSlot mUI;

    /// <summary>
    /// 滾軸的最高數
    /// </summary>
    private readonly float mMaxCount = 10;

    /// <summary>
    /// 滾輪圖案
    /// </summary>
    private readonly byte mMaterialMaxCount = 10;

    public OSanGoSlot Slot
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

    /// <summary>
    /// 所屬拉霸
    /// </summary>
    private OSanGoSlot mSlot;

    /// <summary>
    /// 輪軸的ID
    /// </summary>
    private int mBarID;

    /// <summary>
    /// 滾輪狀態
    /// </summary>
    private byte mWheelStage;

    /// <summary>
    /// 累加時間
    /// </summary>
    private float MAct;

    /// <summary>
    /// 個別停輪後作校正的中繼站
    /// </summary>
    private int mMemPos;

    /// <summary>
    /// 滾輪高度
    /// </summary>
    private float mWheelPos;

    /// <summary>
    /// 舊的滾輪高度
    /// </summary>
    private float mOldWheelPos;

    /// <summary>
    /// 舊的滾輪結果
    /// </summary>
    private byte mOldResult;

    /// <summary>
    /// 設定角度
    /// </summary>
    private Quaternion mQuate;

    /// <summary>
    /// 滾輪每格的值
    /// </summary>
    private byte[] mWheelVal;

    /// <summary>
    /// 需要的材質
    /// </summary>
    private string[][] mWheelMatName = new string[][]
    {
        new string[]{"01_L","02_L","03_L","04_L","05_L","06_L","07_L","08_L","09_L","10_L"},
        new string[]{"01_h","02_h","03_h","04_h","05_h","06_h","07_h","08_h","09_h","10_h"}
    };

    /// <summary>
    /// 滾輪暗圖
    /// </summary>
    private Material[] mBaseMat_D;

    /// <summary>
    /// 滾輪亮圖
    /// </summary>
    private Material[] mBaseMat_H;

    /// <summary>
    /// 生成結果
    /// </summary>
    private Material[] mResultMat;

    /// <summary>
    /// Filled from the same "_L" material names as mBaseMat_D; SetMaterial takes its replacement
    /// materials from here, indexed by symbol value minus one.
    /// </summary>
    private Material[] mBaseWheelMat;
    /// <summary>
    /// Starts with the "_h" materials, but SetMaterial, SetMaterialDark and the end of each stop
    /// overwrite it with the renderer's current shared materials.
    /// </summary>
    private Material[] mWheelMat;

    /// <summary>
    /// 滾輪轉換
    /// </summary>
    private Transform mWheelTransform;

    /// <summary>
    /// 滾輪MeshRenderer
    /// </summary>
    private MeshRenderer mWheelMesh;

    /// <summary>
    /// 加速
    /// </summary>
    private bool mStopRolling;

    /// <summary>
    /// Symbol chosen at stage 6 of TickWheel2, either the bonus prize plus one or this bar's
    /// lottery value; it becomes mOldResult when the reel settles.
    /// </summary>
    private byte mBonus2Index;

    /// <summary>
    /// Backing value for Bonus2StopIndex, which takes BarID's place when TickWheel2 works out how
    /// long to keep spinning before stopping.
    /// </summary>
    private byte mBonus2StopIndex;

    /// <summary>
    /// True from the moment a spin starts at stage 1 until stage 9 finishes settling the reel.
    /// </summary>
    private bool mIsRunning;
    /// <summary>
    /// When 1 or more, TickWheel2 stops on the bonus prize instead of the lottery value; it is
    /// reset to 0 once the reel settles.
    /// </summary>
    private byte mStage;

    private bool mForceStop;

    /// <summary>
    /// BarID is used as a one-based index into the slot's lottery array and also scales the stop
    /// delay, so bars with a higher ID keep spinning longer.
    /// </summary>
    public int BarID
    {
        get
        {
            return mBarID;
        }
        set
        {
            mBarID = value;
        }
    }

    /// <summary>
    /// Spin state: 0 idle, 1 start, 2 spin-up and wait, 4 stop with no extra delay, 5 run-out
    /// countdown, 6 place result, 7 glide two cells, 8 and 9 small bounce; any other value only
    /// reapplies the rotation.
    /// </summary>
    public byte WheelStage
    {
        get
        {
            return mWheelStage;
        }
        set
        {
            mWheelStage = value;
        }
    }

    /// <summary>
    /// Reel position in cells; ten cells make one full turn, and the tick methods subtract 10
    /// whenever it exceeds 10.
    /// </summary>
    public float WheelPos
    {
        get
        {
            return mWheelPos;
        }
    }

    public byte MaterialMaxCount
    {
        get
        {
            return mMaterialMaxCount;
        }
    }

    public MeshRenderer WheelMesh
    {
        get
        {
            return mWheelMesh;
        }
    }

    /// <summary>
    /// TickWheel2 sets this when the reel lands on the bonus prize; while it is set, a stage-1
    /// start is refused and a stage-4 request on a reel that is not running drops back to idle.
    /// </summary>
    public bool StopRolling
    {
        get
        {
            return mStopRolling;
        }
        set
        {
            mStopRolling = value;
        }
    }

    private GameObject mTotalMat_Bar;

    public bool IsRunning
    {
        get
        {
            return mIsRunning;
        }
        set
        {
            mIsRunning = value;
        }
    }

    public byte Stage
    {
        get
        {
            return mStage;
        }
        set
        {
            mStage = value;
        }
    }

    public byte Bonus2StopIndex
    {
        get
        {
            return mBonus2StopIndex;
        }
        set
        {
            mBonus2StopIndex = value;
        }
    }

    public bool ForceStop
    {
        get
        {
            return mForceStop;
        }
        set
        {
            mForceStop = value;
        }
    }

    /// <summary>
    /// Assigning a model here copies its numbered materials into this reel and lays out a fresh
    /// random symbol order through SetMatBar.
    /// </summary>
    public GameObject TotalMat_Bar
    {
        get
        {
            return mTotalMat_Bar;
        }
        set
        {
            SetMatBar(value);
        }
    }

    /// <summary>
    /// Looks up one of the "_L" materials by exact name and returns null when none matches, even
    /// though loading matched names by substring.
    /// </summary>
    public Material GetMat(string vString)
    {
        for (int i = 0; i < mBaseMat_D.Length; i++)
        {
            if (mBaseMat_D[i].name == vString)
            {
                return mBaseMat_D[i];
            }
        }
        return null;
    }

    public Material[] GetMats()
    {
        return mBaseMat_D;
    }

    /// <summary>
    /// 取得滾輪該數值
    /// </summary>
    /// <returns>index</returns>
    public int GetIndex()
    {
        // After stage 7 moves mMemPos forward by 2, this equals the cell where stage 6 wrote the
        // result. Example: with a stop at cell 9 the result goes to (9+4)%10 = 3, mMemPos becomes
        // 11, and (11+2)%10 = 3.
        return (mMemPos + 2) % (int)MaterialMaxCount;
    }

    #region Unity

    /// <summary>
    /// Allocates every per-symbol array at the symbol count and resets the motion state; SetMatBar
    /// writes into these arrays, so this must come first.
    /// </summary>
    private void Awake()
    {
        mUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);

        var shader = Shader.Find("Unlit/Texture");
        // Switches the first material of this reel to the unlit texture shader.
        this.transform.GetComponent<MeshRenderer>().materials[0].shader = shader;

        mWheelVal = new byte[mMaterialMaxCount];
        mResultMat = new Material[mMaterialMaxCount];
        mBaseMat_D = new Material[mMaterialMaxCount];
        mBaseMat_H = new Material[mMaterialMaxCount];
        mBaseWheelMat = new Material[mMaterialMaxCount];
        mWheelMat = new Material[mMaterialMaxCount];
        mWheelTransform = transform;
        mQuate = Quaternion.identity;
        mWheelMesh = GetComponent<MeshRenderer>();
        mWheelStage = 0;
        MAct = 0;
        mMemPos = 0;
        mWheelPos = 0;
        mOldWheelPos = 0;
        mOldResult = 0;

        GameInfo.CoroutineMgr.StartCoroutine(Init());
    }

    private void Start()
    {

    }

    /// <summary>
    /// Drops the material array references when the reel object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        mBaseMat_D = null;
        mBaseMat_H = null;
        mResultMat = null;
        mBaseWheelMat = null;
        mWheelMat = null;
    }

    private void Update()
    {
        // The reel advances every frame by the frame time; DoRunning reads Slot at once, so Slot
        // must already be assigned.
        DoRunning(Time.deltaTime);
    }

    #endregion

    #region 私有方法
    /// <summary>
    /// 初始化
    /// </summary>
    private IEnumerator Init()
    {
        yield break;
    }

    private void SetMatBar(GameObject vMat_Bar)
    {
        var shader = Shader.Find("Unlit/Texture");

        //取得所有 材質大小
        int tLength = vMat_Bar.GetComponent<Renderer>().materials.Length;

        for (int i = 0; i < tLength; i++)
        {
            for (int j = 0; j < mMaterialMaxCount; j++)
            {
                // Names are matched with Contains, and index j stores the material for symbol
                // value j+1, e.g. a name containing "01_L" fills index 0.
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[0][j]))
                {
                    mBaseMat_D[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                }

                // The "_L" materials go both to mBaseMat_D, used by GetBaseMat kind 1 and GetMat,
                // and to mBaseWheelMat, used by SetMaterial.
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[0][j]))
                {
                    mBaseWheelMat[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                }

                // The "_h" materials go both to mBaseMat_H, used by SetMaterialDark and GetBaseMat
                // kind 2, and to mWheelMat.
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[1][j]))
                {
                    mBaseMat_H[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                }

                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[1][j]))
                {
                    mWheelMat[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                }
            }
        }

        // Shows the plain symbol set until the shuffled layout below replaces it.
        GetComponent<Renderer>().materials = mBaseMat_D;

        //正常隨機
        RandomSlotNdx();
        // Index 2 is the cell GetIndex reports while mMemPos is 0, so its symbol is remembered as
        // the result the next spin keeps in place.
        mOldResult = mWheelVal[2];
        for (int i = 0; i < mMaterialMaxCount; i++)
        {
            // Each cell shows the material for its symbol value; values run 1 to 10, hence the
            // minus one.
            mResultMat[i] = mBaseMat_D[mWheelVal[i] - 1];
        }

        //先設定值
        GetComponent<Renderer>().materials = mResultMat;

        // -126 degrees on X is the rest angle for position 0; the tick methods subtract 36 degrees
        // per cell from it.
        mQuate.eulerAngles = new Vector3(-126, 0, 180);
        mWheelTransform.rotation = mQuate;

        // Clears the bonus stop flag so TickWheel2 will accept a new start.
        mStopRolling = false;
    }

    #endregion

    #region 對外方法

    /// <summary>
    /// 開始滾輪
    /// </summary>
    /// <param name="vDeltaTime"></param>
    public void DoRunning(float vDeltaTime)
    {
        // Bonus2 mode uses TickWheel2, which can land on the bonus prize and reports back to the
        // slot; every other game kind uses TickWheel.
        if (Slot.SanGoGameKind == eSanGoGameKind.FGMKind_Bonus2Mode)
        {
            TickWheel2(vDeltaTime);
        }
        else
        {
            TickWheel(vDeltaTime);
        }
    }

    /// <summary>
    /// 軸輪轉動
    /// </summary>
    private void TickWheel(float vDeltaTime)
    {
        // At stage 0 the state machine is skipped, but the rotation below is still applied every
        // frame.
        if (mWheelStage != 0)
        {
            //開始轉動
            if (mWheelStage == 1)
            {
                // Stage 1 lasts a single frame: it reshuffles the symbols around the last result
                // and shows them.
                MAct = 0;
                mWheelStage = 2;

                // The position here is the last stop cell, so the previous result is placed at
                // (position+2)%10, the same cell GetIndex reported, and the face does not change
                // when the new materials go on.
                RandomSlotNdx(mOldResult);

                mIsRunning = true;

                for (int i = 0; i < mMaterialMaxCount; i++)
                {
                    mResultMat[i] = GetBaseMat(mWheelVal[i], 1);
                }

                mWheelMesh.materials = mResultMat;
            }
            //加速,慢下來
            else if (mWheelStage == 2)
            {

                // Spin-up: for the first half second, speed grows with the square of elapsed time,
                // e.g. at 0.5 s it is 10 * 0.25 = 2.5 cells per second; after that it holds at 10
                // cells, one full turn, per second.
                MAct += vDeltaTime;

                if (MAct <= 0.5f)
                {
                    mWheelPos += (mMaxCount * Mathf.Pow(MAct, 2) * vDeltaTime);
                }
                else
                {
                    mWheelPos += (mMaxCount * vDeltaTime);
                }

                // The stop sequence starts only after the half-second spin-up and once the slot's
                // SendandRcv is 3. It also waits for a frame where the position enters a new cell,
                // so truncating to a whole cell moves the reel back only slightly.
                if (MAct >= 0.5f && mSlot.SendandRcv == 3 && (int)mWheelPos != (int)mOldWheelPos)
                {
                    mWheelPos = (int)mWheelPos;
                    // Stop delay grows with the bar: BarID 1 gives 1 + 5/10 = 1.5 s and BarID 3
                    // gives 2.5 s; BarID * 5 is an integer, but dividing by the float keeps the
                    // fraction.
                    MAct = 1 + BarID * 5 / mMaxCount;
                    mWheelStage = 5;
                }
            }
            else if (mWheelStage == 4)
            {
                // Stage 4 moves on to stage 5 with no delay left, so the reel stops at the next
                // cell crossing.
                MAct = 0f;

                mWheelStage = 5;
            }
            //算要停到哪
            else if (mWheelStage == 5)
            {
                // Keeps spinning at full speed while the delay counts down, then records the cell
                // entered at the first boundary crossing after it runs out.
                MAct -= vDeltaTime;
                mWheelPos += (mMaxCount * vDeltaTime);
                if (MAct <= 0f && (int)mWheelPos != (int)mOldWheelPos)
                {
                    mMemPos = (int)mWheelPos;
                    mWheelStage = 6;
                }
            }
            //結果
            else if (mWheelStage == 6)
            {
                // Stage 6 lasts one frame and rewrites two cells just ahead of the stop cell
                // before the reel glides forward onto them.
                MAct = 0f;
                mWheelStage = 7;

                //結果圖寫入
                int tResultPos1 = (mMemPos + 4) % mMaterialMaxCount;
                // This bar's result symbol from the slot's prize data, a value 1 to 10 as
                // GetBaseMat expects.
                byte tResultNdx = mSlot.PrizeData.Lottery[BarID - 1];

                //聽說不需要main
                mResultMat = mWheelMesh.sharedMaterials;
                // (mMemPos+4) is where GetIndex will point once stage 7 has added 2 to mMemPos.
                mResultMat[tResultPos1] = GetBaseMat(tResultNdx, 1);

                //重新設定圖

                byte tOldMemPos = mWheelVal[(mMemPos + 2) % mMaterialMaxCount];

                // Cell +3 sits between the symbol shown at +2 and the result at +4; it gets a
                // filler value that matches neither of them.
                byte tNewMemPos = 0;

                // Random start from 1 to 9, since the integer upper bound is exclusive; probing
                // forward yields values 1 to 10. For example, start 4 with k 0 gives 5, and if 5
                // is excluded, k 1 gives 6. With only two values excluded, a filler is always
                // found.
                byte tRandomResult = (byte)UnityEngine.Random.Range(1, mMaterialMaxCount);

                for (int k = 0; k < mMaterialMaxCount; k++)
                {
                    tNewMemPos = (byte)(((tRandomResult + (k)) % mMaterialMaxCount) + 1);

                    if (tNewMemPos != tOldMemPos && tNewMemPos != tResultNdx)
                    {
                        int tResultPos2 = (mMemPos + 3) % mMaterialMaxCount;

                        mResultMat[tResultPos2] = GetBaseMat(tNewMemPos, 1);

                        break;
                    }
                }

                // Assigning the array back is what makes the renderer show the two changed cells.
                mWheelMesh.materials = mResultMat;
            }
            //停輪回去
            else if (mWheelStage == 7)
            {
                // Glide: MAct reaches 1 in half a second, and the square root eases the reel out
                // over exactly two cells, e.g. MAct 0.25 puts it 1 cell past mMemPos.
                MAct += vDeltaTime * 2;
                if (MAct >= 1f)
                {
                    MAct = 1f;
                }

                mWheelPos = mMemPos + (Mathf.Pow(MAct, 0.5f) * 2f);

                if (MAct >= 1f)
                {
                    MAct = 0f;
                    mWheelStage = 8;
                    // mMemPos now points two cells on, so GetIndex lands on the result cell; the
                    // value can exceed 10 here, which the modulo in GetIndex absorbs.
                    mMemPos = (int)mWheelPos;
                }
            }
            else if (mWheelStage == 8)
            {
                // Small bounce: 0.1 s drifting forward at 0.2 cells per second, then 0.1 s back at
                // 0.5 cells per second, before snapping to mMemPos.
                float tStopTime = 0.1f;
                MAct += vDeltaTime;
                mWheelPos += 0.2f * vDeltaTime;

                if (MAct > tStopTime)
                {
                    MAct = 0f;
                    mWheelStage = 9;
                }
            }
            else if (mWheelStage == 9)
            {
                float tStopTime = 0.1f;
                MAct += vDeltaTime;
                mWheelPos -= 0.5f * vDeltaTime;
                if (MAct > tStopTime)
                {
                    MAct = 0f;
                    mWheelStage = 0;
                    mWheelPos = Mathf.Ceil(mWheelPos);

                    // Snaps to the exact stop cell, so the next spin's RandomSlotNdx works from a
                    // whole-number position.
                    mWheelPos = mMemPos;

                    // Stored so the next spin keeps this symbol in place.
                    mOldResult = mSlot.PrizeData.Lottery[BarID - 1];
                    //聽說不需要main
                    if (mBarID == 15)
                    {
                        // Only the bar with ID 15 moves the slot to its BALANCE status when it
                        // settles.
                        Slot.SanGoStatus = eSanGoStatus.BALANCE;
                    }
                    // Records the materials now on screen.
                    mWheelMat = mWheelMesh.sharedMaterials;
                    mIsRunning = false;
                }
            }
        }

        // Wraps by one turn; together with the angle below, positions 0 to 10 cover one
        // revolution.
        if (mWheelPos > mMaxCount)
        {
            mWheelPos -= mMaxCount;
        }

        // Each cell is 360/10 = 36 degrees, e.g. position 2.5 gives -126 - 90 = -216 degrees on X.
        mQuate.eulerAngles = new Vector3(-126f - (float)(mWheelPos * 360 / mMaxCount), 0f, 180);
        transform.rotation = mQuate;
        // Saved for the next frame's whole-cell crossing checks.
        mOldWheelPos = mWheelPos;
    }

    /// <summary>
    /// Runs the same state machine as TickWheel with bonus-mode differences. It refuses to start
    /// once the bonus prize has been hit, times its stop by Bonus2StopIndex and may land on the
    /// bonus prize. Its glide lasts a full second, and it hands control back through
    /// CheckBonus2Status.
    /// </summary>
    private void TickWheel2(float vDeltaTime)
    {
        if (mWheelStage != 0)
        {
            //開始轉動
            if (mWheelStage == 1)
            {
                // Once the bonus prize has been hit, a start request is dropped and the frame
                // returns before the rotation update.
                if (mStopRolling)
                {
                    mWheelStage = 0;
                    return;
                }

                MAct = 0;
                mWheelStage = 2;
                RandomSlotNdx(mOldResult);

                mIsRunning = true;

                for (int i = 0; i < mMaterialMaxCount; i++)
                {
                    mResultMat[i] = GetBaseMat(mWheelVal[i], 1);
                }

                mWheelMesh.materials = mResultMat;
            }
            //加速,慢下來
            else if (mWheelStage == 2)
            {

                MAct += vDeltaTime;

                if (MAct <= 0.5f)
                {
                    mWheelPos += (mMaxCount * Mathf.Pow(MAct, 2) * vDeltaTime);
                }
                else
                {
                    mWheelPos += (mMaxCount * vDeltaTime);
                }

                if (MAct >= 0.5f && mSlot.SendandRcv == 3 && (int)mWheelPos != (int)mOldWheelPos)
                {
                    mWheelPos = (int)mWheelPos;
                    // Bonus2StopIndex takes BarID's place here, e.g. 2 gives a 1 + 10/10 = 2 s
                    // delay.
                    MAct = 1 + Bonus2StopIndex * 5 / mMaxCount;
                    mWheelStage = 5;
                }
            }
            else if (mWheelStage == 4)
            {
                // A reel that is not running and has already hit the bonus prize returns to stage
                // 0 instead of running out.
                if (mStopRolling && !mIsRunning)
                {
                    mWheelStage = 0;
                    return;
                }

                MAct = 0f;

                mWheelStage = 5;
            }
            //算要停到哪
            else if (mWheelStage == 5)
            {
                MAct -= vDeltaTime;
                mWheelPos += (mMaxCount * vDeltaTime);
                if (MAct <= 0f && (int)mWheelPos != (int)mOldWheelPos)
                {
                    mMemPos = (int)mWheelPos;
                    mWheelStage = 6;
                }
            }
            //結果
            else if (mWheelStage == 6)
            {
                MAct = 0f;
                mWheelStage = 7;

                //結果圖寫入
                int tResultPos1 = (mMemPos + 4) % mMaterialMaxCount;

                //滾軸停 
                if (mStage >= 1)
                {
                    // The bonus prize is numbered from 0 and symbols from 1, hence the +1.
                    mBonus2Index = (byte)((mSlot.Bonus2.Bonus2Prize) + 1);
                }
                else
                {
                    mBonus2Index = mSlot.PrizeData.Lottery[BarID - 1];
                }

                byte tResultNdx = mBonus2Index;

                //聽說不需要main
                mResultMat = mWheelMesh.sharedMaterials;
                mResultMat[tResultPos1] = GetBaseMat(tResultNdx, 1);

                //重新設定圖

                byte tOldMemPos = mWheelVal[(mMemPos + 2) % mMaterialMaxCount];

                byte tNewMemPos = 0;

                byte tRandomResult = (byte) UnityEngine.Random.Range(1, mMaterialMaxCount);

                for (int k = 0; k < mMaterialMaxCount; k++)
                {
                    tNewMemPos = (byte)(((tRandomResult + (k)) % mMaterialMaxCount) + 1);

                    if (tNewMemPos != tOldMemPos && tNewMemPos != tResultNdx)
                    {
                        int tResultPos2 = (mMemPos + 3) % mMaterialMaxCount;

                        mResultMat[tResultPos2] = GetBaseMat(tNewMemPos, 1);

                        break;
                    }
                }

                mWheelMesh.materials = mResultMat;

                // Flags the hit whenever the landed symbol equals the bonus prize symbol,
                // including when a lottery value happens to match it.
                if (mBonus2Index == (mSlot.Bonus2.Bonus2Prize) + 1)
                {
                    //結果停過去
                    mStopRolling = true;
                }
            }
            //停輪回去
            else if (mWheelStage == 7)
            {
                // Half the speed of TickWheel's stage 7: MAct reaches 1 after a full second.
                MAct += vDeltaTime;
                if (MAct >= 1f)
                {
                    MAct = 1f;
                }

                mWheelPos = mMemPos + (Mathf.Pow(MAct, 0.5f) * 2f);

                if (MAct >= 1f)
                {
                    MAct = 0f;
                    mWheelStage = 8;
                    mMemPos = (int) mWheelPos;
                }
            }
            else if (mWheelStage == 8)
            {
                float tStopTime = 0.1f;
                MAct += vDeltaTime;
                mWheelPos += 0.2f * vDeltaTime;

                if (MAct > tStopTime)
                {
                    MAct = 0f;
                    mWheelStage = 9;
                }
            }
            else if (mWheelStage == 9)
            {
                float tStopTime = 0.1f;
                MAct += vDeltaTime;
                mWheelPos -= 0.5f * vDeltaTime;
                if (MAct > tStopTime)
                {
                    MAct = 0f;
                    mWheelStage = 0;
                    mWheelPos = Mathf.Ceil(mWheelPos);

                    mWheelPos = mMemPos;

                    mOldResult = mBonus2Index;

                    mWheelMat = mWheelMesh.sharedMaterials;

                    // Clears the bonus request, so the next stop uses the lottery value unless
                    // mStage is set again.
                    mStage = 0;
                    mIsRunning = false;

                    // Lets the slot react to this reel's outcome once it has fully stopped.
                    Slot.CheckBonus2Status();
                }
            }
        }

        if (mWheelPos > mMaxCount)
        {
            mWheelPos -= mMaxCount;
        }

        mQuate.eulerAngles = new Vector3(-126f - (float)(mWheelPos * 360 / mMaxCount), 0f, 180);
        transform.rotation = mQuate;
        mOldWheelPos = mWheelPos;
    }

    /// <summary>
    /// 隨機 滾輪陣列
    /// </summary>
    private void RandomSlotNdx(byte Rv = 0)
    {
        //上一次結果的次一次順行位置
        int tRand;

        // Builds a permutation of symbol values 1 to 10 in mWheelVal. A nonzero Rv, which must be
        // 1 to 10, is fixed at (position+2)%10 and the other values are scattered around it. Each
        // value picks a random start cell and probes forward to the first empty one, so every cell
        // ends up with exactly one value.
        int tSeat;

        //暫存資料歸零
        for (int zz = 0; zz < mMaterialMaxCount; zz++)
        {
            // Zero marks an empty cell for the probing below, which is why symbols start at 1.
            mWheelVal[zz] = 0;
        }

        //如果 R列舊值不為0 代表 我們要保留他的位置 從BAR_RV計算
        if (Rv != 0)
        {
            //用目前高度和上次結果決定 這次上次結果出現位置
            //OldResult+2 在 OldResult 前面兩格
            tSeat = ((int)mWheelPos + 2) % mMaterialMaxCount;

            //把舊結果放到上次結果的位置
            mWheelVal[tSeat] = Rv;
        }

        //隨機設定其它值
        for (int zz = 0; zz < mMaterialMaxCount; zz++)
        {
            //如果滾輪是0或是現在已放到的值不等於0，就隨機放值
            if (Rv == 0 || zz + 1 != Rv)
            {
                //先從第幾個隨 再從陣列的第幾個下手
                tRand = UnityEngine.Random.Range(0, mMaterialMaxCount);

                //隨機填入暫存位置
                for (int ss = 0; ss < mMaterialMaxCount; ss++)
                {
                    // Example: tRand 7 with cells 7 and 8 taken puts the value in cell 9; the walk
                    // wraps past 9 to 0.
                    tSeat = (tRand + ss) % mMaterialMaxCount;

                    if (mWheelVal[tSeat] == 0)
                    {
                        mWheelVal[tSeat] = (byte)(zz + 1);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 取得基本貼圖
    /// </summary>
    /// <returns></returns>
    private Material GetBaseMat(byte vValue, byte vKind, byte vDiamondCount = 0)
    {
        // Kind 1 returns an "_L" material and kind 2 an "_h" one, by symbol value 1 to 10; any
        // other kind returns null.
        switch (vKind)
        {

            case 1:
                return mBaseMat_D[vValue - 1];

            case 2:
                return mBaseMat_H[vValue - 1];
        }

        return null;
    }

    /// <summary>
    /// 設定拉霸台
    /// </summary>
    /// <param name="vSlot"></param>
    private void SetSlot(OSanGoSlot vSlot)
    {
        mSlot = vSlot;
    }

    /// <summary>
    /// 設定Main Mat
    /// </summary>
    /// <param name="vIndex"></param>
    public void SetMaterial(byte vIndex)
    {
        //聽說不需要main
        mWheelMat = mWheelMesh.sharedMaterials;
        // Replaces only the result cell reported by GetIndex with the "_L" material for symbol
        // vIndex (1 to 10), then reassigns all materials so the change shows.
        mWheelMat[GetIndex()] = mBaseWheelMat[vIndex - 1];
        mWheelMesh.materials = mWheelMat;
    }

    /// <summary>
    /// Same as SetMaterial, but uses the "_h" material for the symbol.
    /// </summary>
    public void SetMaterialDark(byte vIndex)
    {
        mWheelMat = mWheelMesh.sharedMaterials;
        mWheelMat[GetIndex()] = mBaseMat_H[vIndex - 1];
        mWheelMesh.materials = mWheelMat;
    }

    /// <summary>
    /// Returns the bonus prize symbol when Random.Range(0, 100) gives 51 to 99, which is 49 times
    /// in 100; otherwise returns a different symbol from GetRandomNum.
    /// </summary>
    private byte SetBonus2Prize()
    {
        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            //中獎
            return (byte)((mSlot.Bonus2.Bonus2Prize) + 1);
        }
        else
        {
            //沒中獎
            return GetRandomNum();
        }
    }

    /// <summary>
    /// True once TickWheel2 has landed on the bonus prize symbol.
    /// </summary>
    public bool CheckBonus2Pirze()
    {
        return mStopRolling;
    }

    /// <summary>
    /// Draws 1 to 7, since the integer upper bound is exclusive, and retries until the value is not
    /// the bonus prize symbol.
    /// </summary>
    private byte GetRandomNum()
    {
        int tNum = -1;

        while (tNum == -1)
        {
            int tTmp = UnityEngine.Random.Range(1, 8);
            
            if (tTmp != ((mSlot.Bonus2.Bonus2Prize) + 1) && (tTmp != 8 && tTmp != 9))
            {
                tNum = tTmp;
            }
        }

        return (byte)tNum;
    }
    #endregion
}
