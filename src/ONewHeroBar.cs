/*
 * Drives one reel of a three-reel slot. While started it spins about its local X axis every frame.
 * Once stopped it snaps a single time to a table angle, chosen to show a requested picture on a
 * given line and, after all three reels stop, to agree with the slot's prize. The owning slot
 * calls DoStartUp to spin and DoStopDown with a target picture and line; Update then runs DoRotate
 * and DoFixBar, which the shared mIsStart and mIsFix flags keep apart. Angle-to-picture lookups
 * use the constant table indexed by bar ID and entries 1 to Max_BarPic, wrapping at both ends,
 * while Start loads materials that Flicking alternates to highlight matching pictures.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ONewHeroBar : MonoBehaviour
{
	private TUI_NewHeroSlot mUI;

	private ONewHeroSlot mSlot;

	/// <summary>
	/// Row into the picture table. The values 1, 2 and 3 decide which of the slot's other bars
	/// GetMatchPrizeAngle reads, and the angle lookups treat 0 as an error.
	/// </summary>
	private int mBarID;

	/// <summary>
	/// Row into HEROLINE, set by DoStopDown and reset to 0 by DoStartUp. HEROLINE[mLine, mBarID] %
	/// 3 decides which visible row the target picture lands in.
	/// </summary>
	private int mLine;

    /// <summary>
    /// True from DoStartUp until DoStopDown; while it is true DoRotate spins the bar and DoFixBar
    /// is held back.
    /// </summary>
    private bool mIsStart;

    /// <summary>
    /// DoRotate multiplies this by Time.deltaTime, so it is degrees per second; at 300 and 60
    /// frames per second the bar turns 5 degrees per frame.
    /// </summary>
    private float mSpeed = 300f;	// v /秒

    /// <summary>
    /// Target picture given by DoStopDown. NONE and UNLIMIT both mean no target, so DoFixBar skips
    /// GetAssignAngle and only snaps to the nearest table angle.
    /// </summary>
    private eNewHeroPic mPic = eNewHeroPic.UNLIMIT;

    /// <summary>
    /// Starts true so nothing snaps before the first spin. DoStopDown clears it and DoFixBar sets
    /// it again, so each stop is corrected once.
    /// </summary>
    private bool mIsFix = true;

    private bool mIsAuto;

    /// <summary>
    /// Materials copied from the loaded bundle and renamed by position from HEROBARMAT so GetMat
    /// can find them by name; stays null if the bundle yields no object.
    /// </summary>
    private Material[] mMat_Bar;

    /// <summary>
    /// Normal material per renderer slot: slot i-1 holds the picture of table entry i, and slot 21
    /// holds the cover material.
    /// </summary>
    private Material[] mOrgin_Bar;

    /// <summary>
    /// Same layout as mOrgin_Bar, but each slot uses its picture's material name plus "_b";
    /// Flicking uses this set as the dimmed background.
    /// </summary>
    private Material[] mDark_Bar;

    // 中獎顏色 Test
    private eNewHeroPrize mTestPrize;

    public ONewHeroSlot Slot
    {
        get { return mSlot; }
        set { SetSlot(value); }
    }
    
    /// <summary>
    /// Must be set before the material bundle finishes loading, because SetMat indexes the picture
    /// table by this ID.
    /// </summary>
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
    }

    public bool IsFix
    {
        get { return mIsFix; }
    }

    public bool IsAuto
    {
        get { return mIsAuto; }
    }

    public eNewHeroPrize TestPrize
    {
        get { return mTestPrize; }
    }

    // ======================================== System

    private void Awake()
    {
        // Adds a trigger collider of 2 by 5 by 5 local units, centered on the bar; as a trigger it
        // reports hits without physically blocking anything.
        BoxCollider box = gameObject.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.center = new Vector3(0, 0, 0);
        box.size = new Vector3(2, 5, 5);

        mUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
    }

    /// <summary>
    /// Runs as a coroutine. It waits for the language-specific material bundle, attaches the loaded
    /// object to the UI and then builds the material arrays; SetMat returns early when no object
    /// came back.
    /// </summary>
    private IEnumerator Start()
    {
        TResObject vObject = new TResObject();
        
        string vPath = string.Empty;
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_Bar" + GameInfo.RoleMgr.LanguageString, vObject));
        GameObject obj = vObject.Obj as GameObject;
        if (obj != null)
        {
            mUI.AddToBone(obj);
        }
        
        SetMat(obj);
        SetShader();
        
        vObject.Dispose();
    }
    
    private void Update()
    {
        // Rotation runs first, then the snap check; the two depend on opposite values of mIsStart,
        // so at most one of them does work in a frame.
        DoRotate();
        DoFixBar();
    }

    private void OnClick()
    {
        // Presses are ignored while the slot plays automatically; otherwise the slot is told which
        // bar was pressed.
        if (mSlot.IsAuto)
        {
            return;
        }

        mSlot.DoButton(mBarID);
    }

    // ======================================== Function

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
        if (mIsStart == true)
        {
            return true;
        }

        return false;
    }

    private bool CheckCanFixBar()
    {
        // True only between DoStopDown and the next DoFixBar, when the bar has been told to stop
        // but has not yet snapped.
        if (mIsStart == false && mIsFix == false)
        {
            return true;
        }

        return false;
    }

    private Material GetMat(string vMat)
    {
        // Linear search by the names assigned in SetMat. Returns null when nothing matches, and
        // callers then skip that slot.
        for (int i = 0; i < mMat_Bar.Length; i++)
        {
            if (mMat_Bar[i].name != vMat)
            {
                continue;
            }
            return mMat_Bar[i];
        }
        return null;
    }

    // ======================================== SetFunc

    private void SetSlot(ONewHeroSlot vSlot)
    {
        mSlot = vSlot;
    }

    private void SetBarID(int vBarID)
    {
        mBarID = vBarID;
    }

    /// <param name="vSpeed"> v/每秒</param>
    private void SetSpeed(float vSpeed)
    {
        mSpeed = vSpeed;
    }

    private void SetMat(GameObject vMat)
    {
        if (vMat == null)
        {
            return;
        }

        // 取圖片
        int vMatCount = vMat.GetComponent<Renderer>().materials.Length;
        // Each loaded material takes the name at the same position in HEROBARMAT, so the bundle's
        // material order must match that array.
        mMat_Bar = new Material[vMatCount];
        for (int i = 0; i < vMatCount; i++)
        {
            mMat_Bar[i] = vMat.GetComponent<Renderer>().materials[i];
            mMat_Bar[i].name = Const_NewHeroSlot.HEROBARMAT[i];
        }

        // 套圖
        mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
        // Both arrays are sized to this renderer's slot count. Slots whose normal or dark material
        // cannot be found stay null.
        mDark_Bar = new Material[GetComponent<Renderer>().materials.Length];
        Material vMatOrgin = null;        
        Material vMatDark = null;
        // Table entries are 1-based, so entry i fills slot i-1: entry 1 fills slot 0 and entry 21
        // would fill slot 20.
        for (int i = 1; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vMatOrgin = GetMat(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Mat);
            if (vMatOrgin == null)
            {
                continue;
            }

            vMatDark = GetMat(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Mat + "_b");
            if (vMatDark == null)
            {
                continue;
            }
            mOrgin_Bar[i - 1] = vMatOrgin;
            mDark_Bar[i - 1] = vMatDark;
        }
        // Cover Mat
        mOrgin_Bar[21] = mMat_Bar[0];
        // Slot 21 holds no picture: the normal and dark arrays both put the first loaded material
        // there, so that slot looks the same in both sets.
        mDark_Bar[21] = mMat_Bar[0];
        
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    private void SetShader()
    {
    }

    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }

    /// <summary>
    /// Returns the first table entry whose angle lies less than 1 from vAngle, because the int cast
    /// truncates the distance. That entry is the center picture, with entry i+1 above it and entry
    /// i-1 below it, wrapping at the ends. Entry 5, for example, gives Pic1 from 6, Pic2 from 5 and
    /// Pic3 from 4, while entry 1 takes Pic3 from Max_BarPic. A bar ID of 0, or no match, returns a
    /// default result after a debug message.
    /// </summary>
    public rNewHeroBarPic GetBarPic(Vector3 vAngle)
    {
        rNewHeroBarPic vPic = new rNewHeroBarPic();
        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vPic;
        }

        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            if ((int)Vector3.Distance(vAngle, Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle) != 0)
            {
                continue;
            }

            // 注意：此時的vAngle 是對應原票的中心
            // Pic1,Pic2,Pic3 是指 
            //     Pic1
            //  Pic2(中心)
            //     Pic3
            //
            // 因此是實際畫面的左邊
            //
            if (i == 1)
            {
                // 最上面
                vPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind;
                vPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, Const_NewHeroSlot.Max_BarPic].Kind;
            }
            else if (i == Const_NewHeroSlot.Max_BarPic)
            {
                // 最下面
                vPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 1].Kind;
                vPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i - 1].Kind;
            }
            else
            {
                vPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind;
                vPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i - 1].Kind;
            }
            return vPic;
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vPic;
    }

    /// <summary>
    /// Same lookup, matched against the bar's current local rotation, so the result is only
    /// meaningful once the bar rests on a table angle; GetMatchPrizeAngle uses it to read the other
    /// two bars.
    /// </summary>
    public rNewHeroBarPic GetBarPic()
    {
        rNewHeroBarPic vPic = new rNewHeroBarPic();
        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vPic;
        }

        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            if ((int)Vector3.Distance(transform.localEulerAngles, Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle) != 0)
            {
                continue;
            }

            if (i == 1)
            {
                // 最上面
                vPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind;
                vPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, Const_NewHeroSlot.Max_BarPic].Kind;
            }
            else if (i == Const_NewHeroSlot.Max_BarPic)
            {
                // 最下面
                vPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 1].Kind;
                vPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i - 1].Kind;
            }
            else
            {
                vPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind;
                vPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i - 1].Kind;
            }

            return vPic;
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vPic;
    }

    /// <summary>
    /// 取得符合此獎項的角度 Sync獎項用
    /// 解決隨機亂數所亂數出來的Angle，無法停在獎項角度內
    /// 1.取得左右bar pic組合
    /// 2.利用roll出來的Angle混血取得左右bar的Kind
    /// 3.試出roll出來的Angle是否對到獎項
    /// 4-1.如果沒有對到獎項
    /// 4-2.逐次取得其他角度的Pic組合
    /// 4-3.因為只差一pic所以只要逐次取中間bar pic驗證是否對到獎項
    /// 5-1.有找到其他角度可以對到獎項 return該角度
    /// 5-2.無法找到則return vAngle
    /// </summary>
    private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        // UNLIMIT means the slot sets no prize, so the angle needs no correction.
        if (mSlot.Prize == eNewHeroPrize.UNLIMIT)
        {
            return vAngle;
        }

        // Correction waits until StopCount reaches 3, so the other two bars are read at their
        // current rotations; earlier stops keep the given angle.
        if (mSlot.StopCount < 3)
        {
            return vAngle;
        }

        rNewHeroBarPic vBarPic1 = new rNewHeroBarPic();
        rNewHeroBarPic vBarPic2 = new rNewHeroBarPic();
        rNewHeroBarPic vBarPic3 = new rNewHeroBarPic();

        eNewHeroPrize vRealPrize = eNewHeroPrize.NONE;
        eNewHeroPrize vCheckPrize = eNewHeroPrize.NONE;
        // This bar is judged at the candidate angle and the other two at their present angles, and
        // the slot's GetPrize rates the combination. Bar IDs outside 1 to 3 leave all three
        // pictures at their defaults.
        switch (mBarID)
        {
            case 1:
                vBarPic1 = GetBarPic(vAngle);
                vBarPic2 = mSlot.Bar2.GetBarPic();
                vBarPic3 = mSlot.Bar3.GetBarPic();
                break;
            case 2:
                vBarPic1 = mSlot.Bar1.GetBarPic();
                vBarPic2 = GetBarPic(vAngle);
                vBarPic3 = mSlot.Bar3.GetBarPic();
                break;
            case 3:
                vBarPic1 = mSlot.Bar1.GetBarPic();
                vBarPic2 = mSlot.Bar2.GetBarPic();
                vBarPic3 = GetBarPic(vAngle);
                break;
        }
        
        vRealPrize = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);

        if (mSlot.Prize == vRealPrize)
        {
            return vAngle;
        }
        
        GameInfo.DebugMsg("開始校正獎項");

        bool vIsFind = false;
        Vector3 vFindAngle = Vector3.zero;

        // Tries every table angle for this bar only, keeping the other two pictures fixed; it
        // returns the first angle whose prize equals the slot's prize at once.
        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            switch (mBarID)
            {
                case 1:
                    vBarPic1 = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle);
                    vCheckPrize = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
                    break;
                case 2:
                    vBarPic2 = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle);
                    vCheckPrize = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
                    break;
                case 3:
                    vBarPic3 = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle);
                    vCheckPrize = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
                    break;
            }

            // Angles that give no prize are kept as a fallback; each later one overwrites the
            // last, so the final no-prize entry wins.
            if (vCheckPrize == eNewHeroPrize.NONE)
            {
                vIsFind = true;
                vFindAngle = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle;
            }

            if (mSlot.Prize != vCheckPrize)
            {
                continue;
            }
            return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle;
        }        
        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize);

        // When no angle gives the slot's prize, a no-prize angle is preferred; if none exists, the
        // original angle is kept.
        if(vIsFind == true)
        {
            return vFindAngle;
        }
        return vAngle;
    }

    /// <summary>
    /// 如TestMode沒有亂數，Bar停止時會粗現數度圖片爭對到正常數度圖片
    /// 因此要在userNewPrize結束後 師bar對正度數到正常位置
    /// </summary>
    private Vector3 GetNearAngle(Vector3 vAngle)
    {
        // Picks the table entry with the smallest truncated distance to vAngle. The comparison is
        // >=, so a tie goes to the later entry, and the start value of 1000 lets any distance up
        // to 1000 be taken.
        int vAngleIndex = 0;
        float vDis = 1000f;
        float vBuf = 0f;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 1].Angle;
        }
        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            vBuf = (int)Vector3.Distance(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle, vAngle);
            if (vDis >= vBuf)
            {
                vDis = vBuf;
                vAngleIndex = i;
            }
        }

        if (vAngleIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 1].Angle;
        }

        // On bar 1 when the slot's prize is NONE, the bar goes to table entry 8 if any of the
        // three pictures visible at the chosen angle is FLOWER.
        if (mBarID == 1 && mSlot.Prize == eNewHeroPrize.NONE)
        {
            // 當獎項不是花
            // 找出來的角度要bar1 pic不能是花
            // 當角度不能剛好是花時(找不到角度符合沒有花)還是會亂跳至花
            // 必現強制度數
            // bar1當獎項無為花圖時 強制轉至5度空間避免圖片到花

            rNewHeroBarPic vPic = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, vAngleIndex].Angle);
            if (vPic.Pic1 == eNewHeroPic.FLOWER)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 8].Angle;
            }
            if (vPic.Pic2 == eNewHeroPic.FLOWER)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 8].Angle;
            }
            if (vPic.Pic3 == eNewHeroPic.FLOWER)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 8].Angle;
            }
        }

        return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, vAngleIndex].Angle;
    }

    /// <summary>
    /// Finds the nearest table entry that shows the target picture, then shifts the index so the
    /// picture appears in the row chosen by the line. Bars 2 and 3 with a FLOWER target keep their
    /// angle unchanged.
    /// </summary>
    private Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int vAngleIndex = 0;
        int vRealLine = 0;
        float vDis = 1000f;
        float vBuf = 0f;

        // TestMode BarII BarIII 沒有亂度數
        // 因此要把亂數跳過
        if (mBarID == 2 || mBarID == 3)
        {
            if (mPic == eNewHeroPic.FLOWER)
            {
                return vAngle;
            }
        }

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }
        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            // ANY7 accepts RED7 or BLUE7 entries. Only a strictly greater distance is skipped, so
            // ties go to the later entry, and bar 1's flower check does not apply in this branch.
            if (mPic == eNewHeroPic.ANY7)
            {
                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind == eNewHeroPic.RED7)
                {
                    vBuf = (int)Vector3.Distance(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle, vAngle);
                    if (vDis < vBuf)
                    {
                        continue;
                    }
                    vDis = vBuf;
                    vAngleIndex = i;
                }

                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind == eNewHeroPic.BLUE7)
                {
                    vBuf = (int)Vector3.Distance(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle, vAngle);
                    if (vDis < vBuf)
                    {
                        continue;
                    }
                    vDis = vBuf;
                    vAngleIndex = i;
                }
            }
            else
            {
                if (mPic == Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind)
                {
                    vBuf = (int)Vector3.Distance(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle, vAngle);
                    if (vDis < vBuf)
                    {
                        continue;
                    }

                    // On bar 1 a candidate is dropped when BarIGetAngle reports that a FLOWER
                    // would be visible after the line shift, so a farther entry may win.
                    if (mBarID == 1 && BarIGetAngle(i) == false)
                    {
                        GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                        continue;
                    }

                    vDis = vBuf;
                    vAngleIndex = i;
                }
            }
        }

        if (vAngleIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }
        // Remainder 1 centers the bar one entry lower, so the target becomes Pic1 at the top.
        // Remainder 0 centers it one entry higher, so the target becomes Pic3 at the bottom, and
        // remainder 2 leaves it in the center. Example: target entry 5 with a HEROLINE value of 4
        // gives 4 % 3 = 1, so entry 4 is centered and entry 5 shows above it; 21 is the wrap
        // point.
        vRealLine = Const_NewHeroSlot.HEROLINE[mLine, mBarID] % 3;
        switch(vRealLine)
        {
            case 1:
                if (vAngleIndex == 1)
                {
                    vAngleIndex = 21;
                }
                else
                {
                    vAngleIndex--;
                }
                break;
            case 0:
                if (vAngleIndex == 21)
                {
                    vAngleIndex = 1;
                }
                else
                {
                    vAngleIndex++;
                }
                break;
            case 2:
                break;
        }
        return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, vAngleIndex].Angle;
    }

    // ======================================== Rotate
    private void DoFixBar()
    {
        if (CheckCanFixBar() == false)
        {
            return;
        }

        // Set before the bar ID check, so even a bar with ID 0 goes through this only once per
        // stop.
        mIsFix = true;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }
        Vector3 vAngle = gameObject.transform.localEulerAngles;

        // Each step feeds the next: the target-picture angle if one is set, then the nearest exact
        // table angle, then prize correction. The result is written back to the rotation.
        if (mPic != eNewHeroPic.NONE && mPic != eNewHeroPic.UNLIMIT)
        {
            vAngle = GetAssignAngle(vAngle);
        }
        vAngle = GetNearAngle(vAngle);
        vAngle = GetMatchPrizeAngle(vAngle);

        gameObject.transform.localEulerAngles = vAngle;

        // When StopCount equals 3, the snap is followed by the slot's StartShine.
        if(mSlot.StopCount == 3)
        {
            mSlot.StartShine();
        }
    }

    private void DoRotate()
    {
        // Transform.Rotate is incremental about the local X axis, so the angle builds up frame by
        // frame without a stored value.
        if (CheckCanRotate() == false)
        {
            return;
        }

        // 不須持續加國定值
        // 只須持續做rotate即可 scale值在方法裡面
        gameObject.transform.Rotate(new Vector3(1, 0, 0) * Time.deltaTime * mSpeed);
    }

    // ======================================== Coroutine

    public void DoFlicking(eNewHeroPic vPic)
    {
        // Starts Flicking on the shared coroutine manager rather than on this component.
        GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic));
    }

    public void DoStartUp()
    {
        // Clears the target picture and line so those of the last stop cannot steer the next snap;
        // mIsStart lets DoRotate run and keeps DoFixBar from acting.
        mPic = eNewHeroPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        mIsFix = false;
    }

    /// <summary>
    /// Rotation stops on the next frame because DoRotate checks mIsStart. Clearing mIsFix makes the
    /// next Update snap once toward vPic on line vLine.
    /// </summary>
    public void DoStopDown(eNewHeroPic vPic, int vLine)
    {
        // 要產生的特徵
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;
        mIsFix = false;
    }

    public IEnumerator Flicking(eNewHeroPic vPic)
    {
        // Without loaded materials there is nothing to flash.
        if (mMat_Bar == null)
        {
            yield break;
        }

        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material vMaterial = null;

        // Both work arrays start as copies of the dark set. vBarAy1 later gets bright materials
        // for matching pictures while vBarAy2 stays dark, and switching between them makes the
        // matches blink.
        GetComponent<Renderer>().materials = mDark_Bar;
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        // For FLOWER on any bar other than 1, both arrays stay the dark set. The loop then
        // switches between identical materials until the slot stage leaves StopBar3 or 1000 cycles
        // pass, and the normal materials come back.
        if (vPic == eNewHeroPic.FLOWER && mBarID != 1)
        {
            for (int i = 0; i < 1000; i++)
            {
                // 花全亮
                // 因為目前為1代表flower不明
                GetComponent<Renderer>().materials = vBarAy1;
                yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);

                GetComponent<Renderer>().materials = vBarAy2;
                if (mSlot.Stage != eHeroSlotStage.StopBar3)
                {
                    break;
                }
                yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);
            }
            GetComponent<Renderer>().materials = mOrgin_Bar;

            yield break;
        }

        // 裡面有7ANY
        if (vPic == eNewHeroPic.ANY7)
        {
            // Slot i corresponds to table entry i+1, as SetMat lays them out; red and blue sevens
            // get fixed highlight materials looked up by name.
            for (int i = 0; i < 21; i++)
            {
                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind == eNewHeroPic.RED7)
                {
                    vMaterial = GetMat("hero_p_01h");
                    if (vMaterial == null)
                    {
                        continue;
                    }
                    vBarAy1[i] = vMaterial;
                }

                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind == eNewHeroPic.BLUE7)
                {
                    vMaterial = GetMat("hero_p_02h");
                    if (vMaterial == null)
                    {
                        continue;
                    }
                    vBarAy1[i] = vMaterial;
                }
            }
        }
        else
        {
            for (int i = 0; i < 21; i++)
            {
                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind != vPic)
                {
                    continue;
                }

                vMaterial = GetMat(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Mat);
                if (vMaterial == null)
                {
                    continue;
                }

                vBarAy1[i] = vMaterial;
            }
        }

        // Each cycle shows the highlights, waits Sec_Flicker, switches to dark, then stops if the
        // stage is no longer StopBar3, so at least one flash always shows. The loop ends after at
        // most 1000 cycles, and the normal materials are restored either way.
        for (int i = 0; i < 1000; i++)
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);

            GetComponent<Renderer>().materials = vBarAy2;
            if (mSlot.Stage != eHeroSlotStage.StopBar3)
            {
                break;
            }
            yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);
        }
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }
    
    /// <summary>
    /// GetAssignAngle 會詢問此BarPic可不可以停
    /// </summary>
    private bool BarIGetAngle(int vIndex)
    {
        // Allows the stop outright in ANY7 or HERO mode, or when the prize is FLOWER1 or FLOWER2.
        // Otherwise it applies the same line shift as GetAssignAngle to vIndex and refuses the
        // stop if any of the three pictures visible at the shifted center is FLOWER.
        if (Slot.Mode == eNewHeroMode.ANY7 || Slot.Mode == eNewHeroMode.HERO)
        {
            return true;
        }

        //目前只有大小獎兩種---
        //---花也有大小之分---
        if (Slot.Prize == eNewHeroPrize.FLOWER1 || Slot.Prize == eNewHeroPrize.FLOWER2)
        {
            return true;
        }

        int vRealLine = 0;
        vRealLine = Const_NewHeroSlot.HEROLINE[mLine, mBarID] % 3;
        switch (vRealLine)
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

        rNewHeroBarPic vPic = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, vIndex].Angle);

        if (vPic.Pic1 == eNewHeroPic.FLOWER)
        {
            return false;
        }

        if (vPic.Pic2 == eNewHeroPic.FLOWER)
        {
            return false;
        }

        if (vPic.Pic3 == eNewHeroPic.FLOWER)
        {
            return false;
        }
        return true;
    }  
}
