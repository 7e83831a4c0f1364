/*
 * Drives one reel of a three-reel slot machine. While started, it spins about its local X axis
 * each frame. Once stopped, it snaps in a single pass to a slot angle from
 * Const_SkySon.SKYSONBARLIST, chosen so the three reels together show the prize the owning
 * OSkySonSlot expects. The slot calls DoStartUp to spin and DoStopDown with a picture and line to
 * stop; Update then runs DoRotate and DoFixBar, and the mIsStart/mIsFix pair decides which of them
 * acts. The angle is chosen by picture target (GetAssignAngle), then nearest slot (GetNearAngle),
 * then a check of the combined prize against the other two reels read through their GetBarPic, and
 * afterwards renderer material arrays are swapped between normal, dark and lit sets to flash
 * pictures using coroutines on GameInfo.CoroutineMgr.
 */
using System.Collections;
using UnityEngine;

public class OUISkySonBar : MonoBehaviour
{
    private TUI_SkySonSlot mUI;			                        //[宣告]UI
	/// <summary>
	/// Owning slot machine; supplies the expected Prize, StopCount, the sibling reels
	/// FBarI/FBarII/FBarIII, the prize evaluator GetPrize and the Machine told about stops.
	/// </summary>
	private OSkySonSlot mSlot;			                        //[宣告]吃角子老虎機
    /// <summary>
    /// Reel number used as the first index into Const_SkySon tables; 1 to 3 select a reel, and 0 is
    /// reported as an error by the angle methods.
    /// </summary>
    private int mBarID;				                            //[宣告]Bar編號
    /// <summary>
    /// Row into Const_SkySon.SKYSONLINE given by DoStopDown; with mBarID it decides whether the
    /// target picture lands one slot before, after or on the chosen slot.
    /// </summary>
    private int mLine;				                            //[宣告]台線編號
    /// <summary>
    /// Degrees per second about the local X axis while spinning.
    /// </summary>
    private float mSpeed = (float)500;	                        //[變數]速度
    /// <summary>
    /// Picture this reel must show when it stops; UNLIMIT (set by DoStartUp) and NONE mean no
    /// picture is assigned, so only nearest-slot snapping applies.
    /// </summary>
    private eSkySonPic mPic = eSkySonPic.UNLIMIT;	            //[變數]物件圖示
    /// <summary>
    /// True while spinning; DoFixBar refuses to run as long as this is set.
    /// </summary>
    private bool mIsStart;			                            //[變數]是否開始
    /// <summary>
    /// False with mIsStart also false arms exactly one snap on the next Update, which sets it back
    /// to true; starting at true keeps a fresh reel from snapping before its first spin.
    /// </summary>
    private bool mIsFix = true;                                 //[變數]是否矯正
    private bool mIsAuto;				                        //[變數]是否自動桿
    private bool mIsFixOK;                                      //[變數]是否矯正OK
    /// <summary>
    /// Materials taken from TotalMat_Bar's renderer and renamed from SKYSONBARMAT so GetMat can
    /// find them by name.
    /// </summary>
    private Material[] mMat_Bar;                                //[變數]Bar貼圖
    /// <summary>
    /// Normal material set for this reel's own renderer; reel table slot i maps to element i-1.
    /// </summary>
    private Material[] mOrgin_Bar;                              //[變數]Bar一般貼圖
    /// <summary>
    /// Same layout as mOrgin_Bar but holding the dark variants; used as the base frame while
    /// flashing.
    /// </summary>
    private Material[] mDark_Bar;                               //[變數]Bar較暗的貼圖
    private int mPrizeIndex;                                    //[變數]獎項Index
    private int[][] BarPic;

    /// <summary>
    /// Object whose renderer holds every reel material; assigning TotalMat_Bar runs SetMat.
    /// </summary>
    private GameObject mTotalMat_Bar;						                        //[變數]Bar整張Mat貼圖
    private bool mIsFlick;					                                        //[變數]不轉動時閃爍是否開始閃爍

	///<summary>吃角子老虎機</summary>
	public OSkySonSlot Slot{							
		get{
			return mSlot;
		}set{
			SetSlot(value); 
		}
	}
    ///<summary>BarIndex</summary>
    public int BarID
    {
		get{
			return mBarID;
		}set{
			SetBarID(value); 
		}
    }
    ///<summary>Bar速度</summary>
    public float Speed
	{							
		get{
			return mSpeed;
		}set{
			SetSpeed(value); 
		}
	}
	///<summary>是否開始</summary>
	public bool IsStart{
		get{
			return mIsStart;
		}set{
			// Writing IsStart directly changes spinning without touching mIsFix, mPic or mLine,
			// unlike DoStartUp and DoStopDown.
			mIsStart = value; 
		}
	}
	///<summary>是否矯正</summary>
	public bool IsFix{							
		get{
			return mIsFix;
		}set{
			// Setting IsFix true cancels a pending snap; setting it false while not spinning
			// re-arms one.
			mIsFix = value; 
		}
	}
    ///<summary>是否自動桿</summary>
    public bool IsAuto
	{							
		get{
			return mIsAuto;
		}set{
			mIsAuto = value; 
		}
	}
    ///<summary>獎項Index</summary>
    public int PrizeIndex
    {
        get{
			return mPrizeIndex;
		} set { 
            mPrizeIndex = value; 
        }
    }
    ///<summary>Bar整張Mat</summary>
    public GameObject TotalMat_Bar
    {
        get
        {
            return mTotalMat_Bar;
        }set { 
            // Rebuilds the normal and dark arrays and applies the normal set; BarID must already
            // be set because SetMat reads this reel's table row.
            SetMatBar(value); 
        }
    }
    ///<summary>是否閃爍</summary>
    public bool IsFlick{							
		get{
			return mIsFlick;
		}set{
			mIsFlick = true;; 
		}
	}

    //[元件生成]
    void Awake()
    {
        //[Collider]					
        BoxCollider _Collider = gameObject.AddComponent<BoxCollider>();
        // Trigger collider gives the reel a 2 by 9 by 5 hit area centred on its pivot for OnClick
        // without physical collisions.
        _Collider.isTrigger = true;
        _Collider.center = new Vector3(0, 0, 0);
        _Collider.size = new Vector3(2, 9, 5);

        //[UI]
        mUI = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
    }
    //[啟動]
    IEnumerator Start()
    {
        yield break;
    }
    //[設定BarMat]
    void SetMatBar(GameObject vMat_Bar) 
    {
        SetMat(vMat_Bar);
    }

    //[行為模式]
    void Update () 
    {
        // A spinning reel rotates; a reel stopped by DoStopDown snaps on the next frame. The two
        // never both act, since DoFixBar refuses while mIsStart is true.
        DoRotate();
        DoFixBar();
    }    

    //[觸發事件]	
	///<summary>滑鼠點擊</summary>
	void OnClick (){
		// Forwards the reel number to the slot only while the slot itself, not this reel's IsAuto,
		// is out of auto mode.
		if(!mSlot.IsAuto)
		mSlot.DoButton(mBarID);
	}

    //[方法]

    /// <summary>
    /// 轉動Bar
    /// </summary>
    void DoRotate()
    {
        //[判斷]
        if (!CheckCanRotate())
            return;

        // Frame-rate independent: at the default 500 and a 0.02 s frame the reel turns 10 degrees.
        gameObject.transform.Rotate(Vector3.right * Time.deltaTime * mSpeed);
	}
    /// <summary>
    /// 矯正與調整Bar停止在定位
    /// </summary>
    void DoFixBar()
    {
        //[判斷]
        if (!CheckCanFixBar())
            return;

        // Set before any early return so the snap runs once per stop, even when it bails out on an
        // error.
        mIsFix = true;

        //[檢查]
        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }

        Vector3 _Angle = gameObject.transform.localEulerAngles;

        //CONFIRMYI,CONFIRMCHERRY不用算

        if (CheckIsOtherPrize())
        {
            // CONFIRMCHERRY and CONFIRMYI use a fixed per-reel pose and skip every picture and
            // prize check below; mIsFixOK is left as it was in that case.
            gameObject.transform.localEulerAngles = GetOtherPrizePos(mBarID);
            return;
        }

        //[Assign]
        if (mPic != eSkySonPic.NONE && mPic != eSkySonPic.UNLIMIT)
        {
            // Only an assigned picture moves the target toward a slot showing it; the result is
            // already a table angle, so the nearest-slot pass that follows normally keeps it,
            // apart from its reel 1 cherry rule.
            _Angle = GetAssignAngle(_Angle);
        }

        //[Near]
        _Angle = GetNearAngle(_Angle);

        //[校正Angle 開繞獎項]
        _Angle = GetMatchPrizeAngle(_Angle);
        
        // All three Euler components are replaced, so the reel sits exactly on a table angle that
        // GetBarPic can match later.
        gameObject.transform.localEulerAngles = _Angle;
        mIsFixOK = true;
    }

    /// <summary>
    /// 是否是其他獎項，如果直接停下來不用判斷誰在中心點
    /// </summary>
    /// <returns></returns>
    bool CheckIsOtherPrize()
    {
        // True only for the two prizes whose reel poses come from fixed tables in
        // GetOtherPrizePos.
        if (Slot.Prize == eSkySonPrize.CONFIRMCHERRY)
        {
            return true;
        }
        if (Slot.Prize == eSkySonPrize.CONFIRMYI)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 獎項不正常的位置，不用判斷誰在中心點時
    /// </summary>
    /// <returns></returns>
    Vector3 GetOtherPrizePos(int vBarID)
    {
        // Indexed by reel number; any other prize falls through to Vector3.zero, so callers gate
        // this with CheckIsOtherPrize.
        Vector3 _Angle = Vector3.zero;

        switch (mSlot.Prize)
        {
            case eSkySonPrize.CONFIRMYI:
                _Angle = Const_SkySon.ConfirmYiPos[vBarID];
                break;
            case eSkySonPrize.CONFIRMCHERRY:
                _Angle = Const_SkySon.ConfirmCherryPos[vBarID];
                break;
        }

        return _Angle;
    }

    #region 下轉上擺

    /// <summary>
    /// 小獎上轉下擺
    /// </summary>
    public void DoFlicking(eSkySonPic vPic, eSkySonPrize vPrize, int vIndex = 0)
    {
        // vIndex 0 lights every slot showing vPic; any other value lights only slot vIndex for a
        // prize. Both coroutines are started on GameInfo.CoroutineMgr, not on this component.
        if (vIndex == 0)
        {
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic));
            return;
        }
        GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic, vPrize, vIndex));
    }

    #endregion

    #region Bar控制
    /// <summary>
    /// 啟動Bar
    /// </summary>
    public void DoStartUp()
    {
        // Clears the previous stop's picture and line so nothing from it carries into the next
        // stop.
        mPic = eSkySonPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        mIsFix = false;
    }
    /// <summary>
    /// 關閉Bar,停在指定獎項
    /// </summary>
    public void DoStopDown(eSkySonPic vPic, int vLine)
    {
        // Records the target DoFixBar uses on the next Update; clearing both flags is what arms
        // that single snap.
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;
        mIsFix = false;
        // The machine is told this reel stopped at once, before the snap has run.
        mSlot.Machine.SetStop(BarID);
    }
    /// <summary>
    /// 檢查大獎是否有例外，BarI Prize = CENTERCHERRY , CONFIRMYI 為大獎但用小獎控制
    /// </summary>
    /// <returns></returns>
    eSkySonPic CheckPic(eSkySonPic vPic)
    {
        // CENTERCHERRY on reel 2 and CONFIRMCHERRY on any reel become CHERRY; CENTERBELL,
        // CONFIRMYI and every non-exception prize pass vPic through unchanged.
        if (CheckException())
        {
            if (Slot.Prize == eSkySonPrize.CENTERCHERRY && BarID == 2)
            {
                vPic = eSkySonPic.CHERRY;
            }
            if (Slot.Prize == eSkySonPrize.CONFIRMCHERRY)
            {
                vPic = eSkySonPic.CHERRY;
            }
        }
        return vPic;
    }
    /// <summary>
    /// 大獎是否有例外
    /// </summary>
    /// <returns></returns>
    bool CheckException()
    {
        // The four prizes CheckPic treats specially; only two of them change the picture there.
        if (Slot.Prize == eSkySonPrize.CENTERBELL)
            return true;
        if (Slot.Prize == eSkySonPrize.CENTERCHERRY)
            return true;
        if (Slot.Prize == eSkySonPrize.CONFIRMCHERRY)
            return true;
        if (Slot.Prize == eSkySonPrize.CONFIRMYI)
            return true;

        return false;
    }

    #endregion

    #region  設定與取得 各變數
    /// <summary>
    /// SetSlot
    /// </summary>
    /// <param name="vSlot"></param>
    void SetSlot (	OSkySonSlot vSlot){	 						
		mSlot = vSlot;      
    }
    /// <summary>
    /// SetBarID
    /// </summary>
    /// <param name="vBarID"></param>
    void SetBarID(int vBarID)    {
		mBarID = vBarID;
	}
	/// <summary>
    /// Speed
    /// </summary>
    /// <param name="vSpeed"></param>
    void SetSpeed(float vSpeed)    {
		mSpeed = vSpeed;
	}

    /// <summary>
    /// 設定Bar貼圖
    /// </summary>
    void SetMat(GameObject vMat_Bar)
    {
        // A null object leaves every material array untouched.
        if (vMat_Bar == null)
            return;

        //所有材質
        int vMaxAy = (int)vMat_Bar.GetComponent<Renderer>().materials.Length;
        // Source materials are renamed after SKYSONBARMAT in the same order, so that table needs
        // at least as many names as the source renderer has materials.
        mMat_Bar = new Material[vMaxAy];
        for (int i = 0; i < vMaxAy; i++)
        {
            mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
            mMat_Bar[i].name = Const_SkySon.SKYSONBARMAT[i];
        }

        //BarI目前有1 Mat所以相等  BarII、BarIII目前有2 Mat所以相乘 0 -> 1 = 0*2  1 -> 1 = 1*2 , 2 -> 3 = 6 * 2 ..
        mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[GetComponent<Renderer>().materials.Length];
        Material _mMat_Bar = null, _mMat_Bar2 = null;
        // Starts at 1 because reel table slots start at 1, and slot i fills element i-1. A slot is
        // filled only when both its "h" and "b" named materials exist; otherwise that element
        // stays null in both arrays.
        for (int i = 1; i < GetComponent<Renderer>().materials.Length; i++)
        {
            _mMat_Bar = GetMat(Const_SkySon.SKYSONBARLIST[mBarID, i].Mat + "h");
            if (_mMat_Bar == null)
                continue;
            else
            {
                _mMat_Bar2 = GetMat(Const_SkySon.SKYSONBARLIST[mBarID, i].Mat + "b");
                if (_mMat_Bar2 == null)
                    continue;

                mOrgin_Bar[i - 1] = _mMat_Bar;
                mDark_Bar[i - 1] = _mMat_Bar2;
            }
        }

        //七 index = 21
        mOrgin_Bar[21] = mMat_Bar[0];
        // Element 21 of both arrays gets the first source material, so this renderer needs at
        // least 22 materials, and that element looks the same in normal and dark states.
        mDark_Bar[21] = mMat_Bar[0];
        // The reel starts out showing the normal set.
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }
    /// <summary>
    /// 設定是否自動模式
    /// </summary>
    /// <param name="vIsAuto"></param>
    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }
    #endregion

    #region 指令判斷

    /// <summary>
    /// 是否可以啟動Bar
    /// </summary>
    /// <returns></returns>
    bool CheckCanStartUp()
    {
        return false;
    }
    /// <summary>
    /// 是否可以關閉Bar,停在指定獎項
    /// </summary>
    /// <returns></returns>
    bool CheckCanStopDown()
    {
        return false;
    }
    /// <summary>
    /// 是否可以轉動
    /// </summary>
    /// <returns></returns>
    bool CheckCanRotate()
    {
        //[判斷]
        if (!mIsStart)
            return false;

        return true;
    }
    /// <summary>
    /// 是否可以校正位置
    /// </summary>
    /// <returns></returns>
    bool CheckCanFixBar()
    {
        //[判斷]
        if (mIsFix || mIsStart)
            return false;

        return true;
    }
    #endregion

    #region Mat
    /// <summary>
    /// 取得 Mat
    /// </summary>
    /// <param name="vMat"></param>
    /// <returns></returns>
    Material GetMat(string vMat)
    {
        // Linear search by the names assigned in SetMat; returns the first match, or null, which
        // callers treat as skip. SetMat must have run first, or mMat_Bar is null.
        for(int i = 0; i < mMat_Bar.Length; i++)
        {
            if(mMat_Bar[i].name == vMat)
            {
                return mMat_Bar[i];
            }
        }
        return null;
    }
    #endregion

    #region Angle

    /// <summary>
    /// 取得比對過中央獎項的角度
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    Vector3 GetMatchPrizeAngle(Vector3 vAngle){

        //BarI 有機率沒跑完
        if (mSlot.StopCount < 3)
            return vAngle;

        // Triples of visible pictures: this reel's comes from the candidate angle, the other two
        // from their current transforms. The check runs only once StopCount reaches 3.
        rSkySonBarPic _BarIPic = new rSkySonBarPic();
        rSkySonBarPic _BarIIPic = new rSkySonBarPic();
        rSkySonBarPic _BarIIIPic = new rSkySonBarPic();

        eSkySonPrize _ZeroPrize = eSkySonPrize.NONE , _Prize = eSkySonPrize.NONE;

        // A mBarID outside 1 to 3 leaves all three triples at their defaults.
        switch (mBarID)
        {
            case 1:
                _BarIPic = GetBarPic(vAngle);
                _BarIIPic = mSlot.FBarII.GetBarPic();
                _BarIIIPic = mSlot.FBarIII.GetBarPic();
                break;

            case 2:
                _BarIPic = mSlot.FBarI.GetBarPic();
                _BarIIPic = GetBarPic(vAngle);
                _BarIIIPic = mSlot.FBarIII.GetBarPic();
                break;
            
            case 3:
                _BarIPic = mSlot.FBarI.GetBarPic();
                _BarIIPic = mSlot.FBarII.GetBarPic();
                _BarIIIPic = GetBarPic(vAngle);
                break;
        }
        // Prize the reels would show if this reel stopped at vAngle.
        _ZeroPrize = mSlot.GetPrize(_BarIPic, _BarIIPic, _BarIIIPic);

        Debug.Log("vPrize = " + _ZeroPrize.ToString());

        //獎項是正確的
        if (mSlot.Prize == _ZeroPrize)
            return vAngle;

        //獎項不正確需要校正Angle
        GameInfo.DebugMsg("開始校正獎項");
        // Remembers a fallback slot that evaluates to NONE or ZERO; a later such slot overwrites
        // an earlier one, so the last one found wins.
        bool _IsCheck = false;
        Vector3 _ZeroAngle = Vector3.zero;
        // Tries every slot of this reel in table order with the other two reels fixed and returns
        // the first slot whose prize matches. Example: expected CHERRY, current result ZERO; if
        // slot 7 is the first to evaluate to CHERRY, slot 7's angle is returned.
        for (int i = 1; i < Const_SkySon.MAX_BARPIC+1; i++)
        {
            switch (mBarID)
            {
                case 1:
                    _BarIPic = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle);
                    _Prize = mSlot.GetPrize(_BarIPic, _BarIIPic, _BarIIIPic);
                    break;

                case 2:
                    _BarIIPic = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle);
                    _Prize = mSlot.GetPrize(_BarIPic, _BarIIPic, _BarIIIPic);
                    break;

                case 3:
                    _BarIIIPic = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle);
                    _Prize = mSlot.GetPrize(_BarIPic, _BarIIPic, _BarIIIPic);
                    break;
            }

            if (_Prize == eSkySonPrize.NONE || _Prize == eSkySonPrize.ZERO)
            {
                _IsCheck = true;
                _ZeroAngle = Const_SkySon.SKYSONBARLIST[mBarID, i].Angle;
            }

            //因為中間獎可以有兩種圖案的判斷方式不同
            if (mSlot.Prize == eSkySonPrize.CENTERBELL)
            {
                // For CENTERBELL a slot is accepted when the evaluator reports BELL; the earlier
                // check compared against CENTERBELL directly.
                if (_Prize != eSkySonPrize.BELL)
                    continue;
            }
            else
            {
                if (mSlot.Prize != _Prize)
                    continue;
            }

            Debug.Log("zPrize = " + _Prize.ToString());
            return Const_SkySon.SKYSONBARLIST[mBarID, i].Angle;
        }
        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize.ToString());

        // With no match, a no-prize slot is preferred over keeping vAngle, so a wrong prize is
        // replaced by no prize where one exists.
        if (_IsCheck)
        {
            return _ZeroAngle;
        }

        return vAngle;
    }


    /// <summary>
    /// 取得最近的Angle
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    Vector3 GetNearAngle(Vector3 vAngle)
    {
        //Bar Index
        int _Index = 0;

        //最近距離
        float _MinDistance = (float)1000;

        //距離
        float _Distance = 0;

        //BarIndex 錯誤
        if (mBarID == 0)
        {
            // Reel 0 has no real row, so the first angle of row 0 is returned.
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_SkySon.SKYSONBARLIST[mBarID, 1].Angle;
        }
        
        // Distances are between raw Euler vectors truncated to whole numbers, so 359 and 1 degrees
        // count as far apart. Ties go to the later slot: distances 12.6 and 12.2 both become 12,
        // and the higher index is kept.
        for (int i = 1; i < Const_SkySon.MAX_BARPIC+1; i++)
        {
            _Distance = (int)Vector3.Distance(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle, vAngle);
            if (_MinDistance < _Distance)
                continue;

            _MinDistance = _Distance;
            _Index = i;
        }

        //算法錯誤
        if (_Index == 0)
        {
            // _Index stays 0 only if no slot came within the starting distance of 1000.
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_SkySon.SKYSONBARLIST[mBarID, 1].Angle;
        }

        //當角度校正算出的角度是指定圖案無法達到Prize (BarI該角度有Cherry)
        //ZERO找出Prize在BarI = 13 (當前面圖案都不是CHERRY時) 假如其中一圖是CHERRY會找BarII
        if (mBarID == 1)
        {
            // On reel 1 with NONE or ZERO expected, a nearest slot that would show CHERRY in any
            // of its three rows is replaced by slot 13's angle.
            if (mSlot.Prize == eSkySonPrize.NONE || mSlot.Prize == eSkySonPrize.ZERO)
            {
                rSkySonBarPic _IPic = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, _Index].Angle);
                if (_IPic.Pic1 == eSkySonPic.CHERRY)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_SkySon.SKYSONBARLIST[mBarID, 13].Angle;
                }
                if (_IPic.Pic2 == eSkySonPic.CHERRY)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_SkySon.SKYSONBARLIST[mBarID, 13].Angle;
                }
                if (_IPic.Pic3 == eSkySonPic.CHERRY)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_SkySon.SKYSONBARLIST[mBarID, 13].Angle;
                }
            }
        }

        return Const_SkySon.SKYSONBARLIST[mBarID, _Index].Angle;
    }

    /// <summary>
    /// 取得指定Picture的角度
    /// </summary>
    /// <returns></returns>
    Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int _Index = 0;         //指定Bar Index
        int _Line = 0;          //目前Line
        float _MinDistance = (float)1000;   //[最近距離]
        float _Distance = 0;                //[距離]

        //BarII Flower
        if (mBarID == 2 || mBarID == 3)
        {
            // CHERRY on reels 2 and 3 skips the nearest search and the line shift below and
            // returns a random slot directly.
            if (mPic == eSkySonPic.CHERRY)
            {
                int vIndex = 0;
                if (BarID == 2)
                {
                    // Reel 2 draws a position in BarIIRandomIndex and uses the slot stored there.
                    vIndex = Random.Range(0, Const_SkySon.BarIIRandomIndex.Length);
                    vIndex = Const_SkySon.BarIIRandomIndex[vIndex];
                }
                if (mBarID == 3)
                {
                    // Integer Random.Range excludes its upper bound, so reel 3 lands on slot 13 to
                    // 17.
                    vIndex = Random.Range(13, 18);

                    return Const_SkySon.SKYSONBARLIST[mBarID, vIndex].Angle;
                }
                return Const_SkySon.SKYSONBARLIST[mBarID, vIndex].Angle;
            }
        }               

        //[檢查]BarIndex錯誤
        if (mBarID == 0)
        {
            // Reel 0 reaches here only outside the cherry branch; the spin angle is kept.
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        //當獎項是REGUBONUS 且需要刻果圖案時輸出的位置為大猩猩圖案位置
        if(mSlot.Prize == eSkySonPrize.REGUBONUS && mBarID == 3)
        {
            // REGUBONUS on reel 3 ignores mPic and fixes slot 16 before the line shift.
            _Index = 16;
        }
        
        else
        {
            // BarI OR BarII OR BarIII
            for (int i = 1; i < Const_SkySon.MAX_BARPIC + 1; i++)
            {
                //[檢查]指定圖檔正確
                if (mPic != Const_SkySon.SKYSONBARLIST[mBarID, i].Kind)
                    continue;

                //[檢查]距離指定角度最近
                _Distance = (int)Vector3.Distance(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle, vAngle);
                // Same truncated distance and later-wins tie rule as GetNearAngle, but only over
                // slots whose Kind equals mPic.
                if (_MinDistance < _Distance)
                    continue;

                //當前面是Flower不可為BarI可能跳出
                if (mBarID == 1 && !BarIGetAngle(i))
                {
                    // On reel 1 a candidate rejected by BarIGetAngle is skipped even when nearer,
                    // so the search may settle on a farther slot or none.
                    GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                    continue;
                }

                //[取得]
                _MinDistance = _Distance;
                _Index = i;
            }
        }

        //[檢查]算法錯誤
        if (_Index == 0)
        {
            // No slot with that picture, or every one rejected on reel 1, leaves the spin angle as
            // is.
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        //[設定Line與Angle]
        _Line = Const_SkySon.SKYSONLINE[mLine, mBarID] % 3;
        switch (_Line)
        {
            //[黃線]Angle -1
            case 1:
                // Wraps with 21 as the last slot: slot 1 shifted back becomes 21.
                if (_Index == 1)
                {
                    _Index = 21;
                }
                else
                {
                    _Index--;
                }
                break;
            case 0:     //[綠線]Angle +1
                // Slot 21 shifted forward becomes 1.
                if (_Index == 21)
                {
                    _Index = 1;
                }
                else
                {
                    _Index++;
                }
                break;
            case 2:     //[紅線]Angle 不動
                break;
        }

        return Const_SkySon.SKYSONBARLIST[mBarID, _Index].Angle;
    }

    /// <summary>
    /// 判別是否可以停BarI在指定角度有沒有Flower Jump打出來
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    bool BarIGetAngle(int vIndex)
    {
        // Cherry prizes accept any slot on reel 1.
        if (Slot.Prize == eSkySonPrize.CHERRY || Slot.Prize == eSkySonPrize.CENTERCHERRY)
        {
            return true;
        }

        //當前列

        int _Line = 0;          //目前Line
        // Applies the same line shift as GetAssignAngle, so the triple checked is the one the reel
        // would actually show.
        _Line = Const_SkySon.SKYSONLINE[mLine, mBarID] % 3;
        switch (_Line)
        {
            //[黃線]Angle -1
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
            case 0:     //[綠線]Angle +1
                if (vIndex == 21)
                {
                    vIndex = 1;
                }
                else
                {
                    vIndex++;
                }
                break;
            case 2:     //[紅線]Angle 不動
                break;
        }


        //比例要判斷的Index
        rSkySonBarPic _Index = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, vIndex].Angle);

        //如果是跳出Flower
        if (_Index.Pic1 == eSkySonPic.CHERRY)
        {
            // Rejects the slot when CHERRY would appear in any of the three visible rows.
            return false;
        }
        if (_Index.Pic2 == eSkySonPic.CHERRY)
        {
            return false;
        }
        if (_Index.Pic3 == eSkySonPic.CHERRY)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 依Angle取得Bar前、當下、後的圖案
    /// </summary>
    /// <returns></returns>
    public rSkySonBarPic GetBarPic(Vector3 vAngle)
    {
        // Reel 0, or an angle with no matching table slot, returns this default triple.
        rSkySonBarPic _pic = new rSkySonBarPic();

        //[BarIndex錯誤]
        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return _pic;
        }
        
        // A slot matches when the truncated distance is 0, meaning within one unit, so only angles
        // snapped to the table match reliably.
        for (int i = 1; i < Const_SkySon.MAX_BARPIC+1; i++)
        {
            //[取得]比對BarIndex
            if ((int)Vector3.Distance(vAngle, Const_SkySon.SKYSONBARLIST[mBarID, i].Angle) == 0)
            {
                //[是1]
                if (i == 1)
                {
                    // Neighbours wrap: for slot 1, Pic3 comes from the last slot MAX_BARPIC.
                    _pic.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Kind;
                    _pic.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                    _pic.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, Const_SkySon.MAX_BARPIC].Kind;
                    return _pic;
                }
                //[是max]
                if (i == Const_SkySon.MAX_BARPIC)
                {
                    // For the last slot, Pic1 wraps to slot 1.
                    _pic.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, 1].Kind;
                    _pic.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                    _pic.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, i - 1].Kind;
                    return _pic;
                }
                //[一般]
                _pic.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Kind;
                _pic.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                _pic.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, i - 1].Kind;
                return _pic;
            }
        }
        //[沒找到]
        GameInfo.DebugMsg("GetBarPic Distance != 0");

        return _pic;
    }

    /// <summary>
    /// 依當下Angle取得Bar前、當下、後的圖案
    /// </summary>
    /// <returns></returns>
    public rSkySonBarPic GetBarPic()
    {
        // Same lookup as GetBarPic(Vector3) but on the current localEulerAngles, so a sibling reel
        // gives a real triple only after its own snap set an exact table angle.
        rSkySonBarPic _pic = new rSkySonBarPic();

        //[BarIndex錯誤]
        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return _pic;
        }

        for (int i = 1; i < Const_SkySon.MAX_BARPIC + 1; i++)
        {
            //[取得]比對BarIndex
            if ((int)Vector3.Distance(transform.localEulerAngles, Const_SkySon.SKYSONBARLIST[mBarID, i].Angle) == 0)
            {
                //[是1]
                if (i == 1)
                {
                    _pic.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Kind;
                    _pic.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                    _pic.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, Const_SkySon.MAX_BARPIC].Kind;
                    return _pic;
                }
                //[是max]
                if (i == Const_SkySon.MAX_BARPIC)
                {
                    _pic.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, 1].Kind;
                    _pic.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                    _pic.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, i - 1].Kind;
                    return _pic;
                }
                //[一般]
                _pic.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Kind;
                _pic.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                _pic.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, i - 1].Kind;
                return _pic;
            }
        }
        //[沒找到]
        GameInfo.DebugMsg("GetBarPic Distance != 0");

        return _pic;
    }

    #endregion

    #region Flicking

    /// <summary>
    /// 大獎閃爍Bar
    /// </summary>
    /// <returns></returns>
    public IEnumerator Flicking(eSkySonPic vPic, eSkySonPrize vPrize, int vIndex)
    {
        //[檢查]
        if (mMat_Bar == null)
            yield break;

        //[宣告]
        Material[] _Ay1 = new Material[gameObject.GetComponent<Renderer>().materials.Length];
        Material[] _Ay2 = new Material[gameObject.GetComponent<Renderer>().materials.Length];
        Material _Mat = null;
        // The whole reel dims before the first toggle.
        gameObject.GetComponent<Renderer>().materials = mDark_Bar;

        //[設定初始陣列值]
        for (int i = 0; i < gameObject.GetComponent<Renderer>().materials.Length; i++)
        {
            _Ay1[i] = mDark_Bar[i];
            _Ay2[i] = mDark_Bar[i];
        }

        //為獎項圖案比對成發亮
        _Mat = GetMat(Const_SkySon.SKYSONBARLIST[mBarID, vIndex].Mat + "h");
        // Slot vIndex maps to element vIndex-1, matching SetMat's layout.
        _Ay1[vIndex-1] = _Mat;

        // 8 on/off cycles for ordinary prizes, 35 for REGUBONUS and BIGBONUS; each cycle waits
        // SEC_FLICKER twice, so 8 cycles last 16 times SEC_FLICKER before the normal set returns.
        int _Count = 8;

        if(vPrize == eSkySonPrize.REGUBONUS || vPrize == eSkySonPrize.BIGBONUS)
        {
            _Count = 35;
        }

        //[閃爍次數]
        for (int i = 0; i < _Count; i++)
        {
            gameObject.GetComponent<Renderer>().materials = _Ay1;
            yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
            gameObject.GetComponent<Renderer>().materials = _Ay2;
            yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
        }
        //[返回一般顏色]
        gameObject.GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// 閃爍Bar
    /// </summary>
    /// <returns></returns>
    public IEnumerator Flicking(eSkySonPic vPic)
    {
        //[檢查]
        if (mMat_Bar == null)
            yield break;

        //[宣告]
        Material[] _Ay1 = new Material[gameObject.GetComponent<Renderer>().materials.Length];
        Material[] _Ay2 = new Material[gameObject.GetComponent<Renderer>().materials.Length];
        Material _Mat = null;
        gameObject.GetComponent<Renderer>().materials = mDark_Bar;

        //[設定初始陣列值]
        for (int i = 0; i < gameObject.GetComponent<Renderer>().materials.Length; i++)
        {
            _Ay1[i] = mDark_Bar[i];
            _Ay2[i] = mDark_Bar[i];
        }
        
        //[檢查]BarI不亮
		if(vPic == eSkySonPic.CHERRY && mBarID != 1 && Slot.Prize != eSkySonPrize.CONFIRMCHERRY)
		{
			//[閃爍次數]
			for (int i = 0; i < 8; i++)
			{
				// Both arrays hold only dark materials in this branch, so the reel stays dimmed
				// for 8 cycles and then returns to normal.
				gameObject.GetComponent<Renderer>().materials = _Ay1;
				yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
				gameObject.GetComponent<Renderer>().materials = _Ay2;
				yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
			}
			//[返回一般顏色]
			gameObject.GetComponent<Renderer>().materials = mOrgin_Bar;
			yield break;
		}
        
        //[BarIndex]
        for (int i = 0; i < 21; i++)
        {
            //[找到符合圖示]
            if (Const_SkySon.SKYSONBARLIST[mBarID, i+1].Kind == vPic)
            {
                // Lights every slot whose Kind is vPic; table slot i+1 maps to element i, and a
                // missing lit material leaves that element dark.
                _Mat = GetMat(Const_SkySon.SKYSONBARLIST[mBarID, i+1].Mat + "h");
                if (_Mat == null)
                    continue;
                _Ay1[i] = _Mat;
            }
        }

		//[閃爍次數]
		for (int i = 0; i < 8; i++)
        {
            // Always 8 cycles here, whatever the prize, before the normal set is restored.
            gameObject.GetComponent<Renderer>().materials = _Ay1;
            yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
            gameObject.GetComponent<Renderer>().materials = _Ay2;
            yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
        }

        //[返回一般顏色]
        gameObject.GetComponent<Renderer>().materials = mOrgin_Bar;
    }
    #endregion
}
