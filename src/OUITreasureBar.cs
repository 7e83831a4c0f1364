/*
 * Drives one spinning reel of a treasure slot machine. Assigning TotalMat_Bar collects per-symbol
 * materials from a source renderer, lays out 21 symbols around the reel and shows them, and Update
 * then advances the stage machine in TickWheel every frame. External code starts a spin by setting
 * WheelStage to 1 and supplies BarPrizeKind and WaitTime. The reel leaves full speed only after
 * the owning OTreasureSlot reports SendandRcv 3 and a TreasureStatus of 7 or more. The last landed
 * symbol and its two neighbours are carried into the next spin's layout, and bar 3 reports the
 * outcome back to the slot when it settles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUITreasureBar : MonoBehaviour
{
    /// <summary>
    /// Setting routes through SetSlot; SendandRcv, the stop check in stage 2 and the bar-3
    /// reporting in stage 9 all read this, so it must be set before a spin reaches those stages.
    /// </summary>
    public OTreasureSlot Slot
    {
        get
        {
            return this.mSlot;
        }
        set
        {
            this.SetSlot(value);
        }
    }

    public float DeltaTime
    {
        get
        {
            return this.mDeltaTime;
        }

        set
        {
            this.mDeltaTime = value;
        }
    }

    /// <summary>
    /// Used as a stagger: stage 2 adds BarID*5/21 seconds to the slowdown countdown, and only bar 3
    /// reports the result to the slot.
    /// </summary>
    public byte BarID
    {
        get
        {
            return this.mBarID;
        }

        set
        {
            this.mBarID = value;
        }
    }

    /// <summary>
    /// Read straight from Slot, so it throws if Slot has not been set.
    /// </summary>
    public byte SendandRcv
    {
        get
        {
            return this.Slot.SendandRcv;
        }
    }

    /// <summary>
    /// Stage of the spin state machine in TickWheel; 0 is idle and setting 1 starts a spin on the
    /// next tick. Stages run 1, 2, 4, 5, 6, 7, 8, 9 and back to 0.
    /// </summary>
    public byte WheelStage
    {
        get
        {
            return this.mWheelStage;
        }

        set
        {
            this.mWheelStage = value;
        }
    }

    public byte PrizeIdx
    {
        get
        {
            return this.mPrizeIdx;
        }

        set
        {
            this.mPrizeIdx = value;
        }
    }

    /// <summary>
    /// Set true when stage 1 starts a spin and false when stage 9 settles.
    /// </summary>
    public bool IsRunning
    {
        get
        {
            return this.mIsRunning;
        }

        set
        {
            this.mIsRunning = value;
        }
    }

    /// <summary>
    /// Extra seconds of full-speed spinning in stage 4 before the slowdown begins; zero or less
    /// goes straight to stage 5.
    /// </summary>
    public float WaitTime
    {
        get
        {
            return this.mWaitTime;
        }

        set
        {
            this.mWaitTime = value;
        }
    }

    /// <summary>
    /// One-based symbol value placed on the centre row when the reel stops; it indexes the second
    /// material set as value - 1.
    /// </summary>
    public byte BarPrizeKind
    {
        get
        {
            return this.mBarPrizeKind;
        }

        set
        {
            this.mBarPrizeKind = value;
        }
    }

    /// <summary>
    /// Reel position in slot units, wrapped back by 21 whenever it passes 21; one unit turns the
    /// reel 360/21 degrees.
    /// </summary>
    public float WheelPos
    {
        get
        {
            return this.mWheelPos;
        }
    }

    /// <summary>
    /// Assigning a bar object runs the whole reel setup in SetMat; null is ignored.
    /// </summary>
    public GameObject TotalMat_Bar
    {
        get
        {
            return this.mTotalMat_Bar;
        }

        set
        {
            this.SetMatBar(value);
        }
    }

    /// <summary>
    /// Caches the treasure-slot UI window from the UI manager.
    /// </summary>
    private void Awake()
    {
        this.mUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
    }

    private void OnDestroy()
    {
        this.mSlotWheel = null;
        this.mBaseMat_D = null;
        this.mResultMat = null;
        this.mOldResultNear = null;
    }

    private void Start()
    {
    }

    /// <summary>
    /// Each frame advances the reel by the frame's elapsed time; DoRunning is public so the reel
    /// can also be driven with another delta.
    /// </summary>
    private void Update()
    {
        this.DoRunning(Time.deltaTime);
    }

    private IEnumerator Init()
    {
        yield break;
    }

    private void SetMatBar(GameObject vMat_Bar)
    {
        this.SetMat(vMat_Bar);
    }

    /// <summary>
    /// Resets all spin state and rebuilds the arrays before reading materials, so calling it again
    /// restarts the reel from a fresh layout.
    /// </summary>
    private void SetMat(GameObject vMat_Bar)
    {
        if (vMat_Bar == null)
        {
            return;
        }
        this.mDeltaTime = 0f;
        this.mWheelStage = 0;
        this.MAct = 0f;
        this.mMemPos = 0;
        this.mWheelPos = 0f;
        this.mOldWheelPos = 0f;
        this.mOldResult = 0;
        this.mFruitOnOff = 0;
        this.mQuate = Quaternion.identity;
        this.mOldResultNear = new byte[2];
        this.mWheelVal = new byte[(int)this.mMaterialMaxCount];
        this.mResultMat = new Material[(int)this.mMaterialMaxCount];
        this.mBaseMat_D = new Material[(int)this.mMaterialMaxCount];
        this.mBaseMat_H = new Material[(int)this.mMaterialMaxCount];
        this.mBarDelayTime = 0f;
        this.mWheelMesh = base.GetComponent<MeshRenderer>();
        this.mWheelTransform = base.transform;
        // Each material name is matched by substring against both name rows; a later material
        // matching the same entry replaces an earlier one, and entries that never match stay null.
        // Names repeat within a row, so several slots can share one material.
        int materialCount = vMat_Bar.GetComponent<Renderer>().materials.Length;
        this.mMat_Bar = new Material[materialCount];
        for (int i = 0; i < materialCount; i++)
        {
            for (int j = 0; j < (int)this.mMaterialMaxCount; j++)
            {
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(this.mWheelMatName[0][j]))
                {
                    this.mBaseMat_D[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                }
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(this.mWheelMatName[1][j]))
                {
                    this.mBaseMat_H[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                }
            }
        }
        // With no fixed values RandomSlotNdx places every value once, so the layout is a random
        // permutation of 1..21. At position 0 the centre is slot 2 with neighbours in slots 1 and
        // 3, so their values seed the carried-over result.
        base.GetComponent<Renderer>().materials = this.mBaseMat_D;
        this.RandomSlotNdx(0, 0, 0);
        this.mOldResult = this.mWheelVal[2];
        this.mOldResultNear[0] = this.mWheelVal[1];
        this.mOldResultNear[1] = this.mWheelVal[3];
        for (int k = 0; k < (int)this.mMaterialMaxCount; k++)
        {
            // Values are one-based, so value 5 uses mBaseMat_D[4].
            this.mResultMat[k] = this.mBaseMat_D[(int)(this.mWheelVal[k] - 1)];
        }
        base.GetComponent<Renderer>().materials = this.mResultMat;
        // -90 on X is the rest angle for position 0; TickWheel subtracts from it as the reel
        // turns.
        this.mQuate.eulerAngles = new Vector3(-90f, 0f, 180f);
        this.mWheelTransform.rotation = this.mQuate;
    }

    public void DoRunning(float vDeltaTime)
    {
        this.TickWheel(vDeltaTime);
    }

    private void TickWheel(float vDeltaTime)
    {
        if (this.mWheelStage != 0)
        {
            if (this.mWheelStage == 1)
            {
                // Builds a new layout that keeps the previous centre and neighbours at the current
                // position, so the spin starts from the faces already shown, and switches every
                // slot to the second material set.
                this.MAct = 0f;
                this.mWheelStage = 2;
                this.RandomSlotNdx(this.mOldResult, this.mOldResultNear[0], this.mOldResultNear[1]);
                this.IsRunning = true;
                for (int i = 0; i < (int)this.mMaterialMaxCount; i++)
                {
                    this.mResultMat[i] = this.GetFruitMat(this.mWheelVal[i], 2, 0);
                }
                this.mWheelMesh.materials = this.mResultMat;
            }
            else if (this.mWheelStage == 2)
            {
                this.MAct += vDeltaTime;
                // Ease-in for half a second: speed grows with the square of elapsed time, reaching
                // 21*0.25 = 5.25 slots per second at 0.5 s, then holds at 21 slots (one turn) per
                // second.
                if (this.MAct <= 0.5f)
                {
                    this.mWheelPos += this.mMaxCount * Mathf.Pow(this.MAct, 2f) * vDeltaTime;
                }
                else
                {
                    this.mWheelPos += this.mMaxCount * vDeltaTime;
                }
                // Leaves full speed only once the exchange is done (SendandRcv 3, status 7 or
                // more) and the reel has just crossed a slot boundary, then snaps to that
                // boundary. MAct becomes the slowdown countdown: bar 0 gets 1 s, bar 3 gets 1 +
                // 15/21 ≈ 1.71 s, so higher bars stop later.
                if (this.MAct >= 0.5f && this.SendandRcv == 3 && (int)this.Slot.TreasureStatus >= 7 && (int)this.mWheelPos != (int)this.mOldWheelPos)
                {
                    this.mWheelPos = (float)((int)this.mWheelPos);
                    this.MAct = 1f + (float)(this.BarID * 5) / this.mMaxCount;
                    this.mWheelStage = 4;
                    this.mBarDelayTime = 0f;
                }
            }
            else if (this.mWheelStage == 4)
            {
                // mBarDelayTime was zeroed when stage 2 ended, so the wait is measured from that
                // moment.
                if (this.mWaitTime > 0f)
                {
                    this.mWheelPos += this.mMaxCount * vDeltaTime;
                    this.mBarDelayTime += vDeltaTime;
                    if (this.mBarDelayTime >= this.mWaitTime)
                    {
                        this.mWheelStage = 5;
                    }
                }
                else
                {
                    this.mWheelStage = 5;
                }
            }
            else if (this.mWheelStage == 5)
            {
                // Keeps full speed while the countdown runs out, then waits for the next slot
                // boundary and records that whole slot in mMemPos.
                this.MAct -= vDeltaTime;
                this.mWheelPos += this.mMaxCount * vDeltaTime;
                if (this.MAct <= 0f && (int)this.mWheelPos != (int)this.mOldWheelPos)
                {
                    this.mMemPos = (int)this.mWheelPos;
                    this.mWheelStage = 6;
                }
            }
            else if (this.mWheelStage == 6)
            {
                this.MAct = 0f;
                this.mWheelStage = 7;
                // Stage 7 advances exactly two more slots and the centre row sits two slots past
                // the position, so memPos+4 lands in the centre; for memPos 19, (19+4)%21 = 2.
                int prizeIndex = (int)((this.mMemPos + 4) % (int)this.mMaterialMaxCount);
                byte barPrizeKind = this.BarPrizeKind;
                // Starts from the renderer's current shared materials so only the three landing
                // slots change.
                this.mResultMat = this.mWheelMesh.sharedMaterials;
                this.mResultMat[prizeIndex] = this.GetFruitMat(barPrizeKind, 2, 0);
                // Symbol now at the centre; both neighbour picks skip it and the prize so the
                // landing row repeats neither.
                byte centerValue = this.mWheelVal[(this.mMemPos + 2) % (int)this.mMaterialMaxCount];
                byte nearValue = 0;
                // Each neighbour is found by scanning values 1..21 from a random start and taking
                // the first that is neither excluded value; with only two exclusions a match comes
                // within three steps.
                byte startValue = (byte)UnityEngine.Random.Range(0, (int)this.mMaterialMaxCount);
                for (int j = 0; j < (int)this.mMaterialMaxCount; j++)
                {
                    nearValue = (byte)(((int)(startValue + (byte)j) % (int)this.mMaterialMaxCount) + 1);
                    if (nearValue != centerValue && nearValue != barPrizeKind)
                    {
                        // memPos+3 is the slot just above the landing centre.
                        int upperIndex = (this.mMemPos + 3) % (int)this.mMaterialMaxCount;
                        this.mResultMat[upperIndex] = this.GetFruitMat(nearValue, 2, 0);
                        this.mOldResultNear[0] = nearValue;
                        break;
                    }
                }
                nearValue = 0;
                startValue = (byte)UnityEngine.Random.Range(0, (int)this.mMaterialMaxCount);
                for (int k = 0; k < (int)this.mMaterialMaxCount; k++)
                {
                    nearValue = (byte)(((int)(startValue + (byte)k) % (int)this.mMaterialMaxCount) + 1);
                    if (nearValue != centerValue && nearValue != barPrizeKind)
                    {
                        // memPos+5 is the slot just below the landing centre.
                        int lowerIndex = (this.mMemPos + 5) % (int)this.mMaterialMaxCount;
                        this.mResultMat[lowerIndex] = this.GetFruitMat(nearValue, 2, 0);
                        this.mOldResultNear[1] = nearValue;
                        break;
                    }
                }
                this.mWheelMesh.materials = this.mResultMat;
            }
            else if (this.mWheelStage == 7)
            {
                this.MAct += vDeltaTime;
                if (this.MAct >= 1f)
                {
                    this.MAct = 1f;
                }
                // Ease-out over one second: the square root moves the reel fast then slow,
                // covering exactly two slots; MAct 0.25 gives memPos + 1.
                this.mWheelPos = (float)this.mMemPos + Mathf.Pow(this.MAct, 0.5f) * 2f;
                if (this.MAct >= 1f)
                {
                    this.MAct = 0f;
                    this.mWheelStage = 8;
                    this.mMemPos = (int)this.mWheelPos;
                    this.Slot.PlaySound(6);
                }
            }
            else if (this.mWheelStage == 8)
            {
                // Small overshoot past the stop: 0.2 slots per second for about 0.1 s, roughly
                // 0.02 slot.
                float overshootTime = 0.1f;
                this.MAct += vDeltaTime;
                this.mWheelPos += 0.2f * vDeltaTime;
                if (this.MAct > overshootTime)
                {
                    this.MAct = 0f;
                    this.mWheelStage = 9;
                }
            }
            else if (this.mWheelStage == 9)
            {
                // Pulls back at 0.5 slots per second for about 0.1 s, then lands exactly on
                // mMemPos and records the prize as the next spin's centre.
                float settleTime = 0.1f;
                this.MAct += vDeltaTime;
                this.mWheelPos -= 0.5f * vDeltaTime;
                if (this.MAct > settleTime)
                {
                    this.MAct = 0f;
                    this.mWheelStage = 0;
                    this.mWheelPos = Mathf.Ceil(this.mWheelPos);
                    this.mWheelPos = (float)this.mMemPos;
                    this.mOldResult = this.BarPrizeKind;
                    this.IsRunning = false;
                    // Only bar 3 reports back: it passes the symbol prize count to the slot and
                    // picks the machine effect from the prize kind, or 13 when that count is zero
                    // or less.
                    if (this.BarID == 3)
                    {
                        this.Slot.DoSetGetCount(this.Slot.GetSymbolPrize);
                        if (this.Slot.GetSymbolPrize > 0)
                        {
                            this.Slot.TreasureMachine.SetEffectByBarPrize(this.BarPrizeKind);
                        }
                        else
                        {
                            this.Slot.TreasureMachine.SetEffectByBarPrize(13);
                        }
                    }
                }
            }
        }
        if (this.mWheelPos > this.mMaxCount)
        {
            this.mWheelPos -= this.mMaxCount;
        }
        // Each slot unit is 360/21 ≈ 17.14 degrees; position 2 gives an X angle of about -124.3.
        this.mQuate.eulerAngles = new Vector3(-90f - this.mWheelPos * 360f / this.mMaxCount, 0f, 180f);
        if (this.mWheelTransform != null)
        {
            this.mWheelTransform.rotation = this.mQuate;
        }
        // Saved so stages 2 and 5 can tell when the reel crosses a slot boundary between frames.
        this.mOldWheelPos = this.mWheelPos;
    }

    /// <summary>
    /// Kind 1 picks the first material set, 2 the second, anything else returns null; vValue is
    /// one-based, so 0 would index -1 and throw.
    /// </summary>
    private Material GetFruitMat(byte vValue, byte vKind, byte vDiamondCount = 0)
    {
        switch (vKind)
        {
            case 1:
                return this.mBaseMat_D[(int)(vValue - 1)];
            case 2:
                return this.mBaseMat_H[(int)(vValue - 1)];
            default:
                return null;
        }
    }

    /// <summary>
    /// Fixes Rv at the centre slot (position + 2), Rv2 above and Rv3 below, relative to the integer
    /// position, then drops each remaining value 1..21 into the first empty slot found from a
    /// random start. Only Rv is skipped in that pass, so Rv2 and Rv3 can appear twice, and once all
    /// 21 slots fill the last values find no empty slot and are left out.
    /// </summary>
    private void RandomSlotNdx(byte Rv = 0, byte Rv2 = 0, byte Rv3 = 0)
    {
        for (int i = 0; i < (int)this.mMaterialMaxCount; i++)
        {
            this.mWheelVal[i] = 0;
        }
        if (Rv != 0)
        {
            int centerIndex = ((int)this.mWheelPos + 2) % (int)this.mMaterialMaxCount;
            this.mWheelVal[centerIndex] = Rv;
        }
        if (Rv2 != 0)
        {
            int upperIndex = ((int)this.mWheelPos + 1) % (int)this.mMaterialMaxCount;
            this.mWheelVal[upperIndex] = Rv2;
        }
        if (Rv3 != 0)
        {
            int lowerIndex = ((int)this.mWheelPos + 3) % (int)this.mMaterialMaxCount;
            this.mWheelVal[lowerIndex] = Rv3;
        }
        for (int j = 0; j < (int)this.mMaterialMaxCount; j++)
        {
            if (Rv == 0 || j + 1 != (int)Rv)
            {
                int startIndex = UnityEngine.Random.Range(0, (int)this.mMaterialMaxCount);
                for (int k = 0; k < (int)this.mMaterialMaxCount; k++)
                {
                    int slotIndex = (startIndex + k) % (int)this.mMaterialMaxCount;
                    if (this.mWheelVal[slotIndex] == 0)
                    {
                        this.mWheelVal[slotIndex] = (byte)(j + 1);
                        break;
                    }
                }
            }
        }
    }

    private void SetSlot(OTreasureSlot vSlot)
    {
        this.mSlot = vSlot;
    }

    /// <summary>
    /// Slot count as a byte for array sizes and modulo; mMaxCount holds the same count as a float
    /// for speed and angle math.
    /// </summary>
    private readonly byte mMaterialMaxCount = 21;

    private readonly float mMaxCount = 21f;

    /// <summary>
    /// Two name rows matched against material names, one per material set; only the first 21
    /// entries of each are read.
    /// </summary>
    private string[][] mWheelMatName = new string[][]
    {
        new string[]
        {
            "Treasure_03",
            "Treasure_02",
            "Treasure_01",
            "Treasure_04",
            "Treasure_05",
            "Treasure_06",
            "Treasure_07",
            "Treasure_08",
            "Treasure_09",
            "Treasure_10",
            "Treasure_11",
            "Treasure_12",
            "Treasure_01",
            "Treasure_02",
            "Treasure_03",
            "Treasure_04",
            "Treasure_05",
            "Treasure_06",
            "Treasure_07",
            "Treasure_08",
            "Treasure_09",
            "Treasure_10",
            "Treasure_11"
        },
        new string[]
        {
            "Treasure_03",
            "Treasure_02",
            "Treasure_01",
            "Treasure_04",
            "Treasure_05",
            "Treasure_06",
            "Treasure_07",
            "Treasure_08",
            "Treasure_09",
            "Treasure_10",
            "Treasure_11",
            "Treasure_12",
            "Treasure_01",
            "Treasure_02",
            "Treasure_03",
            "Treasure_04",
            "Treasure_05",
            "Treasure_06",
            "Treasure_07",
            "Treasure_08",
            "Treasure_09",
            "Treasure_10",
            "Treasure_11"
        }
    };

    private TUI_TreasureSlot mUI;

    private OTreasureSlot mSlot;

    private byte mBarID;

    private GameObject mSlotWheel;

    private float mDeltaTime;

    private byte mWheelStage;

    /// <summary>
    /// Per-stage timer, reused as a countdown in stage 5.
    /// </summary>
    private float MAct;

    private int mMemPos;

    private float mWheelPos;

    private float mOldWheelPos;

    /// <summary>
    /// Centre and neighbour symbols of the last stop, carried into the next spin's layout.
    /// </summary>
    private byte mOldResult;

    private byte[] mOldResultNear;

    private byte mFruitOnOff;

    /// <summary>
    /// One-based symbol value for each of the 21 reel slots.
    /// </summary>
    private byte[] mWheelVal;

    private Quaternion mQuate;

    /// <summary>
    /// Two per-symbol material sets, read by GetFruitMat as kind 1 and kind 2.
    /// </summary>
    private Material[] mBaseMat_D;

    private float mWaitTime;

    private float mBarDelayTime;

    private byte mBarPrizeKind;

    private Material[] mMat_Bar;

    private Material[] mBaseMat_H;

    private MeshRenderer mWheelMesh;

    /// <summary>
    /// Materials assigned to the renderer, one per slot.
    /// </summary>
    private Material[] mResultMat;

    private Transform mWheelTransform;

    private byte mPrizeIdx;

    private bool mIsRunning;

    private GameObject mTotalMat_Bar;
}
