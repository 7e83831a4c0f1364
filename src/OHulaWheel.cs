/*
 * Drives one slot-machine wheel of 11 faces, where each face is a material on the wheel's
 * MeshRenderer. InitSet must run first: it stores the wheel index, fills the faces with shuffled
 * values and keeps the previous result on the face two ahead of the position. Each Update then
 * steps TickWheel, a state machine held in WheelStage, which is also set through its public
 * setter. Start reshuffles and spins, Loop waits for the slot's send/receive state to report a
 * stop, Ajust staggers the halt by wheel index, Encore writes the prize face, and Other eases onto
 * it before Stop. Position is counted in faces and turned into an x rotation on each tick.
 */
using UnityEngine;
using static Const_Hula;

public class OHulaWheel : MonoBehaviour
{
    /// <summary>
    /// Number of faces on the wheel; face values run from 1 to this count.
    /// </summary>
    private const int MAX_MatPic    = 11;
    /// <summary>
    /// Upper bound for the random probe start in RandomSlotNdx; Random.Range with ints excludes it,
    /// so starts are 0..9. GetFruitMat also sends any value above it to the fallback material.
    /// </summary>
    private const int MAX_Prize     = 10;
    private const float MAX_MatNum  = 11.0f;

    protected TUI_Base  mUI;
    private GameObject  mSlotWheel;
    private Transform   mWheelTransform;
    private MeshRenderer mWheelMesh;

    private Material[]  mResultMat;

    /// <summary>
    /// Value per face, from 1 to 11; value v uses BaseMat_O[v-1], while 0 and 11 use BaseMat_O[8].
    /// </summary>
    private byte[]      mWheelVal;
    private Quaternion  mQuate;

    /// <summary>
    /// Stage timer in seconds: it counts up in Loop, down in Ajust, and from 0 to 1 in Other.
    /// </summary>
    private float       mAct; 
    private int         mMemPos;
    private byte        mWheelStage;
    
    /// <summary>
    /// Position measured in faces, with one face equal to 360/11 degrees; the wrap at the end of
    /// TickWheel keeps it within one turn.
    /// </summary>
    private float       mWheelPos; 
    /// <summary>
    /// Previous tick's position; comparing integer parts detects the moment the wheel crosses onto
    /// a new face.
    /// </summary>
    private float       mOldWheelPos;
    private byte        mOldResult;

    private int         mIndex      = -1;
    /// <summary>
    /// Face that shows the prize; SetSPResult writes through it, so it must already hold a face
    /// index from Start or Encore.
    /// </summary>
    private int         mShowPos    = -1;

    public TUI_HulaSlot BaseUI
    {
        get { return (TUI_HulaSlot)mUI; }
    }

    public byte WheelStage
    {
        get { return mWheelStage; }
        set { mWheelStage = value; }
    }

    protected void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.HulaSlot);
    }

    protected void Start()
    {
    }

    public void InitSet(int vIdx)
    {
        mIndex          = vIdx;
        mSlotWheel      = this.gameObject;
        mWheelTransform = mSlotWheel.transform;
        mWheelMesh      = mSlotWheel.GetComponent<MeshRenderer>();

        mWheelVal       = new byte[MAX_MatPic];
        mResultMat      = new Material[MAX_MatPic];
        mOldResult      = BaseUI.Slot.mSlotNormal.mInitPrzPic[vIdx];

        RandomSlotNdx(mOldResult);
        for (int i = 0; i < MAX_MatPic; i++)
            mResultMat[i]   = GetFruitMat(mWheelVal[i]);
        mWheelMesh.materials = mResultMat;

        mQuate          = Quaternion.identity;
    }

    protected void Update()
    {
        // Skip ticks until the slot exists and has finished init, since TickWheel reads its state.
        if (BaseUI == null ||
            BaseUI.Slot == null ||
            !BaseUI.Slot.IsInitFinish)
            return;

        TickWheel(Time.deltaTime);
    }

    /// <summary>
    /// Clears all faces, puts a nonzero Rv on face (pos+2)%11, then places every other value from 1
    /// to 11 once, probing forward from a random face to the first empty one. Example: with Pv=9
    /// and faces 9 and 10 filled, the value lands on face 0.
    /// </summary>
    private void RandomSlotNdx(byte Rv = 0)
    {
        int Pv, Tv;

        for (int i = 0; i < MAX_MatPic; i++)
            mWheelVal[i] = 0;

        if (Rv != 0)
        {
            Tv = ((int)mWheelPos + 2) % MAX_MatPic;
            mWheelVal[Tv] = Rv;
        }

        for (int i = 0; i < MAX_MatPic; i++)
        {
            // Rv is already on the wheel, so it is skipped to keep each value unique.
            if (Rv != 0 && i + 1 == Rv)
                continue;

            Pv = Random.Range(0, MAX_Prize);
            for (int j = 0; j < MAX_MatPic; j++)
            {
                Tv = (Pv + j) % MAX_MatPic;
                if (mWheelVal[Tv] == 0)
                {
                    mWheelVal[Tv] = (byte)(i + 1);
                    break;
                }
            }
        }
    }

    private void TickWheel(float deltaTime)
    {
        if (mWheelStage == (byte)eHulaWheelState.Stop)
        {

        }
        else if (mWheelStage == (byte)eHulaWheelState.Start)
        {
            mAct            = 0.0f;
            mShowPos        = 0;
            mWheelStage     = (byte)eHulaWheelState.Loop;

            RandomSlotNdx(mOldResult);
            for (int i = 0; i < MAX_MatPic; i++)
                mResultMat[i]   = GetFruitMat(mWheelVal[i]);
            mWheelMesh.materials = mResultMat;
        }
        else if (mWheelStage == (byte)eHulaWheelState.Loop)
        {
            mAct    += deltaTime;
            // Ease in: the speed of 11*act² faces/s reaches 2.75 at 0.5 s, then stays at 11
            // faces/s, one turn per second.
            if (mAct <= 0.5f)
                mWheelPos   += MAX_MatNum * Mathf.Pow(mAct, 2) * deltaTime;
            else
                mWheelPos   += MAX_MatNum * deltaTime;

            // A stop happens only after the stop is received and just as the wheel crosses onto a
            // new face, so the snap lands on a whole face; in special mode the wheel keeps
            // looping.
            if (mAct >= 0.5f && 
                GetSendRev() == SectionState.ESS_StopRecv &&
                (int)mWheelPos != (int)mOldWheelPos)
            {
                if (BaseUI.Slot.bIsSpecialMode == false)
                {
                    mWheelPos   = (int)mWheelPos;
                    // The halt delay is staggered by index: index 5 gives 0.3 + 6/11 ≈ 0.85 s.
                    mAct        = 0.3f + mIndex * 1.2f / MAX_MatNum;
                    mWheelStage = (byte)eHulaWheelState.Ajust;
                }

            }
        }
        else if (mWheelStage == (byte)eHulaWheelState.Over)
        {
            mAct            = 0.0f;
            // A zero timer makes Ajust halt at the very next face crossing.
            mWheelStage     = (byte)eHulaWheelState.Ajust;
        }
        else if (mWheelStage == (byte)eHulaWheelState.Ajust)
        {
            mAct    -= deltaTime;
            mWheelPos   += MAX_MatNum * deltaTime;
            if (mAct <= 0.0f && 
                (int)mWheelPos != (int)mOldWheelPos)
            {
                mMemPos         = (int)mWheelPos;
                mWheelStage     = (byte)eHulaWheelState.Encore;
            }
        }
        else if (mWheelStage == (byte)eHulaWheelState.Encore)
        {
            mAct            = 0.0f;
            mWheelStage     = (byte)eHulaWheelState.Other;

            // The prize face is four ahead of the halt; Other then adds two faces, leaving it two
            // ahead of the final position, the same offset RandomSlotNdx uses for Rv.
            mShowPos        = (mMemPos + 4) % MAX_MatPic;
            byte rValue     = GetPrizeResult();
            // Changes to this array take effect only when it is assigned back to materials below.
            mResultMat      = mWheelMesh.sharedMaterials;
            mResultMat[mShowPos]    = GetFruitMat(rValue);

            // The next face gets a value that differs from both this face and the prize, searched
            // from a random start between 1 and 11.
            byte tbValue    = mWheelVal[(mMemPos + 2) % MAX_MatPic];
            byte tmValue    = 0;
            byte sValue     = (byte)Random.Range(0, MAX_MatPic);
            for (int i = 0; i < MAX_MatPic; i++)
            {
                tmValue = (byte)(((sValue + i) % MAX_MatPic) + 1);
                if (tmValue != rValue && tmValue != tbValue)
                {
                    int _viewPos    = (mMemPos + 3) % MAX_MatPic;
                    mResultMat[_viewPos]    = GetFruitMat(tmValue);
                    break;
                }
            }

            mWheelMesh.materials = mResultMat;
        }
        else if (mWheelStage == (byte)eHulaWheelState.Other)
        {
            mAct        += deltaTime * 2.0f;
            if (mAct >= 1.0f)
                mAct    = 1.0f;

            // The square root eases out: the wheel covers two faces in 0.5 s, moving fastest at
            // first.
            mWheelPos   = mMemPos + Mathf.Pow(mAct, 0.5f) * 2.0f;
            if (mAct >= 1.0f)
            {
                // The stop sound is skipped during a forced stop, except on wheel 14.
                if (BaseUI.Slot.bForcedStop == 0 || mIndex == 14)
                    BaseUI.Slot.mAud_WheelStop.Play();
                mAct            = 0.0f;
                mWheelStage     = (byte)eHulaWheelState.Stop;
     
                mMemPos         = (int)mWheelPos;
                mWheelPos       = mMemPos;
                // The result is kept so the next Start puts it back on the shown face.
                mOldResult      = GetPrizeResult();
            }
        }
        else if (mWheelStage == (byte)eHulaWheelState.LastRotate)
        {
            // A short nudge: 0.02 faces forward over 0.1 s, then 0.05 back, ending at mMemPos.
            float rTarget   = 0.1f;
            mAct            += deltaTime;
            mWheelPos       += 0.2f * deltaTime;
            if (mAct > rTarget)
            {
                mAct        = 0.0f;
                mWheelStage = (byte)eHulaWheelState.ReLastRotate;
            }
        }
        else if (mWheelStage == (byte)eHulaWheelState.ReLastRotate)
        {
            float rTarget   = 0.1f;
            mAct            += deltaTime;
            mWheelPos       -= 0.5f * deltaTime;
            if (mAct > rTarget)
            {
                mAct            = 0.0f;
                mWheelStage     = (byte)eHulaWheelState.Stop;
                mWheelPos       = Mathf.Ceil(mWheelPos);

                mWheelPos       = mMemPos;
                mOldResult      = GetPrizeResult();
            }
        }

        // Wraps the position into one turn; for example, 11.3 becomes 0.3.
        if (mWheelPos > MAX_MatNum)
            mWheelPos -= MAX_MatNum;

        // A base tilt of -90 degrees plus 360/11 degrees per face, turning around x.
        mQuate.eulerAngles = new Vector3(-90.0f + mWheelPos * 360.0f / MAX_MatNum, 180.0f, 180.0f);
        mWheelTransform.rotation = mQuate;

        mOldWheelPos = mWheelPos;
    }

    private Material GetFruitMat(byte vValue)
    {
        // Zero and values above 10 fall back to one shared material.
        if (vValue > MAX_Prize || 
            vValue == 0)
            return BaseUI.Slot.BaseMat_O[8];

        return BaseUI.Slot.BaseMat_O[vValue - 1];
    }

    private SectionState GetSendRev()
    {
        return BaseUI.Slot.SendandRcv;
    }

    private byte GetPrizeResult()
    {
        if (BaseUI.Slot.bIsSpecialMode)
        {
            // In special mode, wheels 1–3, 6–8 and 11–13 are forced to value 1; the others read
            // the lottery.
            if (mIndex >= 1 && mIndex <= 3 || 
                mIndex >= 6 && mIndex <= 8 || 
                mIndex >= 11 && mIndex <= 13)
                return 1;
            else
                return BaseUI.Slot.PrizeResult.Lottery[mIndex];
        }
        else
            return BaseUI.Slot.PrizeResult.Lottery[mIndex];
    }

    /// <summary>
    /// Redraws the prize face with the current result and stores that result for the next
    /// reshuffle.
    /// </summary>
    public void SetSPResult()
    {
        mOldResult      = GetPrizeResult();
        mResultMat      = mWheelMesh.sharedMaterials;
        mResultMat[mShowPos] = GetFruitMat(mOldResult);
        mWheelMesh.materials = mResultMat;
    }
}
