/*
 * Animates one reel of a slot machine. A column of child sprites named 0 to n-1 scrolls downward;
 * each child that falls past the bottom receives the next symbol from a strip, and the column is
 * snapped back onto a fixed grid, so the reel loops. WheelObj and ScrollIndex, plus
 * FreeScrollIndex during free games, must be set before ScrollNum, since SetScrollNum builds the
 * grids and calls InitWheel, which reads them. Update drives a stage machine from eReset through
 * spinning, overshoot and rebound to eStop, after which CanTurn turns false. The owning
 * OJumboWinSlot says when this bar may stop and at which strip index, and SetBarStop tells it when
 * the bar has come to rest.
 */
using UnityEngine;

public class OUIJumboWinBar : MonoBehaviour
{
    /// <summary>
    /// Reversed grid: InitSlotPos[i] = (0, -WheelObj * (n - 1 - i)), so child 0 starts in the
    /// lowest slot.
    /// </summary>
    private Vector3[] InitSlotPos;

    /// <summary>
    /// ResetSlotPos[k] = (0, -WheelObj * k): slot 0 is at the top and each next slot is one symbol
    /// height lower.
    /// </summary>
    private Vector3[] ResetSlotPos;

    private TUI_JumboWinSlot mUI;

    private OJumboWinSlot mSlot;

    private bool mCanTurn;

    private OUIJumboWinBar.eSlotRunStage mTurnStage;

    private GameObject[] mWheel;

    private UISprite[] mWheelSprite;

    private UIWidget[] mWheelWidget;

    /// <summary>
    /// Width and height tables are indexed by the sprite number after TransSpriteName, so strip
    /// values must map into 0 to 13; entry 0 gives a zero size.
    /// </summary>
    public int[] mBarIconWidth = new int[]
    {
        0,
        139,
		90,
		115,
		105,
		118,
		119,
		111,
		116,
		115,
		133,
		133,
		133,
		133
    };

    public int[] mBarIconHeight = new int[]
    {
        0,
        133,
		133,
		133,
		133,
		133,
		133,
		133,
		133,
		133,
		133,
		133,
		133,
		133
    };

    /// <summary>
    /// Horizontal positions by one-based BarID: 1 to 5 give -330, -165, 0, 165 and 330.
    /// </summary>
    private float[] mBarPosition = new float[]
    {
        0,
        -330,
        -165,
        0,
        165,
        330,
    };

    private byte mBarID;

    /// <summary>
    /// Length in seconds of both the overshoot stage and the rebound stage.
    /// </summary>
    private float mPresentTime = 0.1f;

    private float mRunOverTime;

    /// <summary>
    /// 轉動速度
    /// </summary>
    private float mSpeed;

    /// <summary>
    /// Child that wrapped during the current frame, or mNoCheck when none did.
    /// </summary>
    private int mResetIndex;

    /// <summary>
    /// Last child wrapped in eGetResult, kept so eRebound can snap the column back to the grid
    /// around it.
    /// </summary>
    private int mReboundReset;

    //停住數
    private int mStopCheck = 5;

    /// <summary>
    /// Set once the stop target has been applied; from then on each wrap counts mStopCheck down
    /// from 5, so the bar rests after five more wraps.
    /// </summary>
    private bool mCheckStop;

    /// <summary>
    /// Strip position of the next symbol to show; it moves backward through the strip and wraps to
    /// the end.
    /// </summary>
    private int mNextSpriteindex;

    /// <summary>
    /// Height of one symbol slot, default 140; it also scales the per-frame move.
    /// </summary>
    private float mWheelObj = 140f;

    private int mScrollNum;
    private byte[] mScrollIndex;

    public bool CanTurn
    {
        get
        { return mCanTurn; }
        set
        { mCanTurn = value; }
    }

    public float PresentTime
    {
        get
        { return mPresentTime; }
        set
        { mPresentTime = value; }
    }

    public byte BarID
    {
        get
        { return mBarID; }
        set
        { SetBarID(value); }
    }

    public float WheelObj
    {
        get { return mWheelObj; }
        set { mWheelObj = value; }
    }

    public int ScrollNum
    {
        get
        { return mScrollNum; }
        set
        { SetScrollNum(value); }
    }

    public byte[] ScrollIndex
    {
        get
        { return mScrollIndex; }
        set
        { SetScrollIndex(value); }
    }

    public int NextSpriteindex
    {
        get
        { return mNextSpriteindex; }
        set
        { mNextSpriteindex = value; }
    }

    public OUIJumboWinBar.eSlotRunStage TurnStage
    {
        get
        { return mTurnStage; }
        set
        { mTurnStage = value; }
    }

    public float Speed
    {
        get
        { return mSpeed; }
        set
        { mSpeed = value; }
    }

    // 老虎機
    public OJumboWinSlot Slot
    {
        get
        { return mSlot; }
        set
        { SetSlot(value); }
    }

    /// <summary>
    /// Marker meaning no child wrapped this frame.
    /// </summary>
    private const int mNoCheck = 99;
    /// <summary>
    /// 移動速度
    /// </summary>
    private float mMoveSpeed;

    /// <summary>
    /// mMinSpeed caps the normal per-frame move; mMaxSpeed is the fixed move used while mSpeedUp is
    /// on.
    /// </summary>
    public float mMinSpeed = 70f;

    public float mMaxSpeed = 140f;

    /// <summary>
    /// 加速平移
    /// </summary>
    private bool mSpeedUp;

    /// <summary>
    /// Counts down in Update; reaching zero moves the effect to stage 2.
    /// </summary>
    private float mFreeGameEffectTime;

    /// <summary>
    /// Bar 4's free-game effect: 0 idle, 1 speed-up running on a 3-second timer, 2 timer expired
    /// and ready to stop, 3 stop target applied; eStop returns it to 0.
    /// </summary>
    private byte mFreeGameEffectStage;

    private byte[] mFreeScrollIndex;

    public byte[] FreeScrollIndex
    {
        get
        { return mFreeScrollIndex; }
        set
        { SetFreeScrollIndex(value); }
    }

    //目前停止的輪子
    private GameObject mStopObj;
    public GameObject StopObj { get { return mStopObj; } }

    //跳躍程度
    private float mOverLevel;
    public float OverLevel
    {
        get { return mOverLevel; }
        set { mOverLevel = value; }
    }

    private void Awake()
    {
        mUI = (TUI_JumboWinSlot)GameInfo.UIMgr.GetUI(eUI.JumboWinSlot);
    }

    private void SetSlot(OJumboWinSlot vSlot)
    {
        mSlot = vSlot;
    }

    /// <summary>
    /// With WheelObj 140 and 5 children, ResetSlotPos is y = 0, -140, -280, -420, -560 and
    /// InitSlotPos holds the same values reversed; OverLevel is reset to 10 each time.
    /// </summary>
    private void SetScrollNum(int iValue)
    {
        mScrollNum = iValue;

        ResetSlotPos = new Vector3[mScrollNum];

        for (int i = 0; i < ResetSlotPos.Length; i++)
        {
            ResetSlotPos[i] = new Vector3(0, -mWheelObj * i, 0);
        }

        int j = ResetSlotPos.Length - 1;
        InitSlotPos = new Vector3[mScrollNum];

        for (int i = 0; i < InitSlotPos.Length; j--, i++)
        {
            InitSlotPos[i] = new Vector3(0, -mWheelObj * j, 0);
        }

        mWheel = new GameObject[ScrollNum];
        mWheelSprite = new UISprite[ScrollNum];
        mWheelWidget = new UIWidget[ScrollNum];
        mOverLevel = 10f;
        InitWheel();
    }

    /// <summary>
    /// Strip values 255 and 200 become sprite numbers 12 and 13; all others are used as they are.
    /// </summary>
    private int TransSpriteName(int iNumber)
    {
        if (iNumber == 255)
        {
            return 12;
        }

        if (iNumber == 200)
        {
            return 13;
        }

        return iNumber;
    }

    /// <summary>
    /// Points the next symbol back at strip index 0; SetPic picks which strip is read from the
    /// free-game flag.
    /// </summary>
    public void ChangeMode()
    {
        mNextSpriteindex = 0;
    }

    /// <summary>
    /// Lays out the already found children from the normal strip. Child i shows entry iIndex - i,
    /// wrapped once by the strip length: with iIndex 0, a 20-entry strip and 5 children, they show
    /// 0, 19, 18, 17, 16 and the next symbol becomes 15. The strip must be long enough for a single
    /// wrap to suffice.
    /// </summary>
    public void ReCoverWheel(int iIndex)
    {
        int loop = iIndex;
        int SpriteData = 0;
        for (int i = 0; i < mWheel.Length; i++)
        {
            mWheel[i].transform.localPosition = InitSlotPos[i];

            if ((loop - i) < 0)
            {
                SpriteData = TransSpriteName(mScrollIndex[loop - i + mScrollIndex.Length]);
                mWheelSprite[i].spriteName = string.Format("b{0}", SpriteData);
                SetWheelWidget(i, SpriteData);
            }
            else
            {
                SpriteData = TransSpriteName(mScrollIndex[loop - i]);
                mWheelSprite[i].spriteName = string.Format("b{0}", SpriteData);
                SetWheelWidget(i, SpriteData);
            }

            mNextSpriteindex = loop - mWheel.Length;
            if (mNextSpriteindex < 0)
            {
                mNextSpriteindex = mScrollIndex.Length + mNextSpriteindex;
            }
        }
    }

    /// <summary>
    /// Finds children named "0" to "n-1" and fills them like ReCoverWheel, reading the free strip
    /// instead while the slot is in a free game.
    /// </summary>
    public void InitWheel(int iIndex = 0, bool iIsReset = false)
    {
        int loop = iIndex;
        int SpriteData = 0;
        for (int i = 0; i < mWheel.Length; i++)
        {
            mWheel[i] = transform.Find(i.ToString()).gameObject;
            mWheelSprite[i] = mWheel[i].GetComponent<UISprite>();
            mWheelWidget[i] = mWheelSprite[i].GetComponent<UIWidget>();
            mWheel[i].transform.localPosition = InitSlotPos[i];

            if (mUI.Slot.IsFreeGame == false)
            {
                if ((loop - i) < 0)
                {
                    SpriteData = TransSpriteName(mScrollIndex[loop - i + mScrollIndex.Length]);
                    mWheelSprite[i].spriteName = string.Format("b{0}", SpriteData);
                    SetWheelWidget(i, SpriteData);
                }
                else
                {
                    SpriteData = TransSpriteName(mScrollIndex[loop - i]);
                    mWheelSprite[i].spriteName = string.Format("b{0}", SpriteData);
                    SetWheelWidget(i, SpriteData);
                }

                mNextSpriteindex = loop - mWheel.Length;
                if (mNextSpriteindex < 0)
                {
                    mNextSpriteindex = mScrollIndex.Length + mNextSpriteindex;
                }
            }
            else
            {
                if ((loop - i) < 0)
                {
                    SpriteData = TransSpriteName(mFreeScrollIndex[loop - i + mFreeScrollIndex.Length]);
                    mWheelSprite[i].spriteName = string.Format("b{0}", SpriteData);
                    SetWheelWidget(i, SpriteData);
                }
                else
                {
                    SpriteData = TransSpriteName(mFreeScrollIndex[loop - i]);
                    mWheelSprite[i].spriteName = string.Format("b{0}", SpriteData);
                    SetWheelWidget(i, SpriteData);
                }

                mNextSpriteindex = loop - mWheel.Length;
                if (mNextSpriteindex < 0)
                {
                    mNextSpriteindex = mFreeScrollIndex.Length + mNextSpriteindex;
                }
            }
        }
    }

    /// <summary>
    /// Places the bar at its column x, with y fixed at 385.
    /// </summary>
    private void SetBarID(byte iBarID)
    {
        mBarID = iBarID;
        transform.localPosition = new Vector3(mBarPosition[iBarID], 385, 0);
    }

    /// <summary>
    /// Copies into a new array, so later changes to the caller's array do not reach the reel.
    /// </summary>
    private void SetScrollIndex(byte[] iIndex)
    {
        mScrollIndex = new byte[iIndex.Length];

        for (int i = 0; i < mScrollIndex.Length; i++)
        {
            mScrollIndex[i] = iIndex[i];
        }
    }

    private void SetFreeScrollIndex(byte[] iIndex)
    {
        mFreeScrollIndex = new byte[iIndex.Length];

        for (int i = 0; i < mFreeScrollIndex.Length; i++)
        {
            mFreeScrollIndex[i] = iIndex[i];
        }
    }

    /// <summary>
    /// Runs the stage machine first, then the free-game effect timer, which ticks even while the
    /// reel is not turning.
    /// </summary>
    private void Update()
    {
        TickWheel(Time.deltaTime);

        if(mFreeGameEffectTime > 0f)
        {
            mFreeGameEffectTime -= Time.deltaTime;

            if(mFreeGameEffectTime <= 0f)
            {
                mFreeGameEffectTime = 0f;
                mFreeGameEffectStage = 2;
            }
        }
    }

    /// <summary>
    /// Does nothing unless CanTurn is set; eGetResult is reached only through the TurnStage setter,
    /// because this method never sets it.
    /// </summary>
    private void TickWheel(float iDeltaTime)
    {
        if (mCanTurn == false)
        {
            return;
        }

        switch (mTurnStage)
        {
            // Fresh spin: five counted stop wraps, no wrapped child and no stopped child.
            case OUIJumboWinBar.eSlotRunStage.eReset://輪子初始化
                mStopCheck = 5;
                mTurnStage = OUIJumboWinBar.eSlotRunStage.eStart;
                mResetIndex = mNoCheck;
                mStopObj = null;
                break;
            case OUIJumboWinBar.eSlotRunStage.eStart://RUN
                // Per-frame move, truncated and capped: Speed 20 at 0.016 s with WheelObj 140
                // gives 44; Speed 40 gives 89, which is capped to 70.
                mMoveSpeed = (int)(mSpeed * iDeltaTime * mWheelObj);

                if (mMoveSpeed > mMinSpeed)
                {
                    mMoveSpeed = mMinSpeed;
                }

                for (int i = 0; i < mWheel.Length; i++)
                {
                    mWheel[i].transform.localPosition = new Vector3(mWheel[i].transform.localPosition.x, mWheel[i].transform.localPosition.y - mMoveSpeed);

                    // A child at or below -WheelObj * n, for example -700 with 5 children, has
                    // left the column; it takes the next symbol and becomes the top slot.
                    if (mWheel[i].transform.localPosition.y <= -mWheelObj * mWheel.Length)//掉落一整個時
                    {
                        SetPic(i);
                        mResetIndex = i;
                    }
                }

                // Only the last child wrapped this frame is used; ResetPos snaps every child onto
                // the grid, which also removes drift from uneven steps.
                if (mResetIndex != mNoCheck)
                {
                    ResetPos(mResetIndex);
                    mResetIndex = mNoCheck;
                }
                break;
            case OUIJumboWinBar.eSlotRunStage.eGetResult://輪軸停住大降速
                mMoveSpeed = (int)(mSpeed * iDeltaTime * mWheelObj);

                if (mMoveSpeed > mMinSpeed)
                {
                    mMoveSpeed = mMinSpeed;
                }

                // The bar-4 speed-up overrides the cap with the fixed mMaxSpeed.
                if (mSpeedUp == true)//加速的時候
                {
                    mMoveSpeed = mMaxSpeed;
                }

                for (int i = 0; i < mWheel.Length; i++)
                {
                    mWheel[i].transform.localPosition = new Vector3(mWheel[i].transform.localPosition.x, mWheel[i].transform.localPosition.y - mMoveSpeed);

                    if (mWheel[i].transform.localPosition.y <= -mWheelObj * mWheel.Length)
                    {
                        if (mCheckStop)
                        {
                            mStopCheck--;
                        }

                        SetPic(i);

                        // After the target symbol was applied, the fifth counted wrap ends the
                        // spin and reports the stop to the slot.
                        if (mStopCheck <= 0)//輪子停住了，這局結束了
                        {
                            mStopCheck = 0;
                            mTurnStage = OUIJumboWinBar.eSlotRunStage.eRunOver;
                            mRunOverTime = 0f;
                            mCheckStop = false;
                            mSlot.SetBarStop(BarID);
                        }

                        mResetIndex = i;
                    }
                }

                if (mResetIndex != mNoCheck)
                {
                    ResetPos(mResetIndex);
                    // Remembered for eRebound, which ends by snapping the grid around this child.
                    mReboundReset = mResetIndex;
                    mResetIndex = mNoCheck;
                }
                break;
            // Overshoot: the downward step grows with elapsed time times OverLevel, so with
            // OverLevel 10 the step after 0.05 s is 0.5.
            case OUIJumboWinBar.eSlotRunStage.eRunOver://上沖
                mRunOverTime += iDeltaTime;

                for (int i = 0; i < mWheel.Length; i++)
                {
                    mWheel[i].transform.localPosition = new Vector3(mWheel[i].transform.localPosition.x, mWheel[i].transform.localPosition.y - (mRunOverTime * OverLevel));
                }

                if (mRunOverTime > mPresentTime)
                {
                    mRunOverTime = 0f;
                    mTurnStage = OUIJumboWinBar.eSlotRunStage.eRebound;
                }
                break;
            // Rebound pushes upward twice as hard for another mPresentTime; ResetPos then restores
            // the exact grid, so the bounce leaves no offset.
            case OUIJumboWinBar.eSlotRunStage.eRebound://滾輪下沖
                mRunOverTime += iDeltaTime;

                for (int i = 0; i < mWheel.Length; i++)
                {
                    mWheel[i].transform.localPosition = new Vector3(mWheel[i].transform.localPosition.x, mWheel[i].transform.localPosition.y + ((mRunOverTime * OverLevel) * 2));
                }

                if (mRunOverTime > mPresentTime)
                {
                    mTurnStage = OUIJumboWinBar.eSlotRunStage.eStop;
                    ResetPos(mReboundReset);
                }
                break;
            // Ends the spin; if bar 4 finished its free-game effect, the stage is cleared, Speed
            // is restored to the standard value and the slot is notified with 1.
            case OUIJumboWinBar.eSlotRunStage.eStop://輪軸結果動畫
                mTurnStage = OUIJumboWinBar.eSlotRunStage.eNone;
                mCanTurn = false;

                if (BarID == 4 &&
                    mFreeGameEffectStage == 3)
                {
                    mFreeGameEffectStage = 0;
                    Speed = Const_JumboWinSlot.WHEELSPEED;
                    mUI.Slot.FreeGameExpect(1);
                }
                break;
        }
    }

    /// <summary>
    /// 將移動到下方軸心的物件移動置上方，致使循環
    /// </summary>
    /// <param name="vIndex"></param>
    private void ResetPos(int vIndex)
    {
        // Child i goes to slot (vIndex - i) mod n, so the wrapped child takes the top slot: vIndex
        // 2 with 5 children puts children 2, 1, 0, 4, 3 at y = 0, -140, -280, -420, -560.
        int ResetIndex = 0;

        for (int i = 0; i < mWheel.Length; i++)
        {
            ResetIndex = vIndex - i;

            if (ResetIndex < 0)
            {
                ResetIndex += mWheel.Length;
            }

            mWheel[i].transform.localPosition = ResetSlotPos[ResetIndex];
        }
    }

    /// <summary>
    /// Gives wrapped child vKind the symbol at mNextSpriteindex and steps the pointer back one,
    /// wrapping to the strip end; it then decides whether this wrap starts the stop.
    /// </summary>
    private void SetPic(int vKind)
    {
        //圖片防呆
        int SpriteData = 0;

        if (mUI.Slot.IsFreeGame == false)
        {
            SpriteData = TransSpriteName(mScrollIndex[mNextSpriteindex]);
            mWheelSprite[vKind].spriteName = string.Format("b{0}", SpriteData);
            SetWheelWidget(vKind, SpriteData);

            mNextSpriteindex--;

            if (mNextSpriteindex < 0)
            {
                mNextSpriteindex = mScrollIndex.Length + mNextSpriteindex;
            }
        }
        else
        {
            SpriteData = TransSpriteName(mFreeScrollIndex[mNextSpriteindex]);
            mWheelSprite[vKind].spriteName = string.Format("b{0}", SpriteData);
            SetWheelWidget(vKind, SpriteData);
            
            mNextSpriteindex--;

            if (mNextSpriteindex < 0)
            {
                mNextSpriteindex = mFreeScrollIndex.Length + mNextSpriteindex;
            }
        }

        //輪軸判斷繼續旋轉或是停住
        if(CheckReadyBonus() == true)
        {
            // On bar 4 with a free game pending, the first allowed stop starts a 3-second speed-up
            // instead; the real stop waits until Update has moved the effect to stage 2.
            if(mFreeGameEffectStage == 0 &&
                CheckCanStop() == true)
            {
                mFreeGameEffectTime = 3f;
                mFreeGameEffectStage = 1;
                mSpeedUp = true;
                mUI.Slot.FreeGameExpect(0);
            }

            if(CheckCanStopBar() == true &&
                CheckCanStop() == true &&
                mFreeGameEffectStage == 2)
            {
                // The pointer jumps to the slot's chosen index for this one-based bar, so the
                // remaining counted wraps feed the result symbols.
                mNextSpriteindex = mSlot.BarStopIndex[BarID - 1];
                mCheckStop = true;
                mFreeGameEffectStage = 3;
                mSpeedUp = false;
                mStopObj = mWheel[vKind];

                if (mUI.Slot.QuickStop == false)
                {
                    mUI.Slot.DoPlaySound(eJumboWinSound.STOP);
                }
            }
        }
        else if (CheckCanStopBar() == true && 
            CheckCanStop() == true)
        {
            // Normal stop uses the same jump; any running bar-4 effect is cut short and marked
            // finished so eStop clears it.
            mNextSpriteindex = mSlot.BarStopIndex[BarID - 1];
            mCheckStop = true;

            if (mFreeGameEffectStage != 0)
            {
                mFreeGameEffectTime = 0f;
                mFreeGameEffectStage = 3;
                mSpeedUp = false;
            }

            if (mUI.Slot.QuickStop == false)
            {
                mUI.Slot.DoPlaySound(eJumboWinSound.STOP);
            }
            mStopObj = mWheel[vKind];
        }
    }

    /// <summary>
    /// Sizes the child from the tables by sprite number.
    /// </summary>
    private void SetWheelWidget(int iKind, int iSpriteData)
    {
        mWheelWidget[iKind].width = mBarIconWidth[iSpriteData];
        mWheelWidget[iKind].height = mBarIconHeight[iSpriteData];
    }

    /// <summary>
    /// A bar takes its stop only once per spin, and only in eGetResult.
    /// </summary>
    private bool CheckCanStopBar()
    {
        if (mCheckStop == true)
        {
            return false;
        }

        if (mTurnStage != eSlotRunStage.eGetResult)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// True only for bar 4 when the slot flags a pending free game and quick stop is off.
    /// </summary>
    private bool CheckReadyBonus()
    {
        if (BarID != 4)
        {
            return false;
        }

        if (mUI.Slot.FreeGameCheck.mIsReadyFreeGame == false)
        {
            return false;
        }

        if (mUI.Slot.QuickStop)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Per-bar flag from the slot, indexed by the one-based BarID minus one.
    /// </summary>
    private bool CheckCanStop()
    {
        return mSlot.IsBarStop[BarID - 1];
    }

    private void FrocePos(int vIndex)
    {
        if (vIndex == 0)
        {
            mWheel[0].transform.localPosition = new Vector2(mWheel[0].transform.localPosition.x, mWheel[6].transform.localPosition.y + mWheelObj);
            return;
        }

        mWheel[vIndex].transform.localPosition = new Vector2(mWheel[vIndex].transform.localPosition.x, mWheel[vIndex - 1].transform.localPosition.y + mWheelObj);
    }

    /// <summary>
    /// Stages run in declared order from eReset to eStop; eNone is the idle state left after eStop.
    /// </summary>
    public enum eSlotRunStage : int
    {
        eNone = 0,//未轉動
        eReset,//初始化階段
        eStart,//開始擺動    
        eGetResult,//輪軸結果
        eRunOver,//跑超過
        eRebound,//回轉
        eStop,//輪軸動畫

    }
}
