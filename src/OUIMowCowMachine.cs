/*
 * Controls the cabinet visuals of the MowCow slot screen. Awake finds the lights, bet lamps,
 * dancers, flowers, butterflies, backgrounds and rain under the main UI path, puts them in their
 * off state, and binds a click on N03 to OnStart, which forwards to the assigned Slot. The public
 * methods are called from outside to switch lights, run bonus and rain sequences and swap the
 * dancers. Dancers are hidden by moving them to y 5000 rather than by deactivating them. Some
 * sequences are returned as IEnumerator for the caller to start, while SetStart and NormalMode
 * start theirs on GameInfo.CoroutineMgr.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OUIMowCowMachine : MonoBehaviour
{
    #region Member
    private TUI_MowCowSLot mUI;
    private OMowCowSlot mSlot;
    /// <summary> 摩摩牛主要畫面 </summary>
    private GameObject mMainUI;

    /// <summary> 押注盤底動畫 </summary>
    private Animation mBetSlotAni;
    /// <summary> 地板底燈 </summary>
    private Animation mFloorLight;    
    /// <summary> 第一排中燈 </summary>
    private GameObject mMiddleLight;
    /// <summary> 其他燈色 </summary>
    private GameObject mCommonLight;   
    /// <summary> 押注區域燈 </summary>
    private Animation mBetLight;    
    /// <summary> 轉轉他燈 </summary>
    private Animation mDrumLight;
    /// <summary> 四連霸王 </summary>
    private GameObject mLionLight;
    /// <summary> 押注盤遊戲按鈕 </summary>
    private GameObject[] mUI_BetButton;
    /// <summary> 押注底框 </summary>
    private GameObject mUI_LeftTotal;
    /// <summary> 左側押注燈 </summary>
    private GameObject[] mUI_LeftBet;
    /// <summary> 一般字卡 </summary>
    private GameObject[] mUI_Common;
    /// <summary> 女孩唱跳 </summary>
    private GameObject mUI_FourGirlDancing;
    /// <summary> 牛仔女孩奔跑 </summary>
    private GameObject mUI_CowGirlRunning;
    /// <summary> 牛仔女孩唱跳 </summary>
    private GameObject mUI_CowGirlDancing;
    /// <summary> 左側喇叭花 </summary>
    private Animation[] mUI_TopLeftFlower;
    /// <summary> 右側喇叭花 </summary>
    private Animation[] mUI_TopRightFlower;
    /// <summary> BB 蝴蝶週邊 </summary>
    private GameObject mUI_BBButterFly;
    /// <summary> RB 蝴蝶周邊 </summary>
    private GameObject mUI_RBButterFly;
    /// <summary> 雨天下雨 & 白天背景 </summary>
    private GameObject[] mUI_Back;    
    /// <summary> 雨天動畫 </summary>
    private GameObject mUI_Particles;

    /// <summary>
    /// Off-screen parking position for the dancer objects; mShowAniPos puts one back at its
    /// parent's origin.
    /// </summary>
    private Vector3 mBaseAniPos = new Vector3(0f,5000f,0f);
    private Vector3 mShowAniPos = new Vector3(0f,0f,0f);
    /// <summary>
    /// Seconds the rain stays on in PortentMeteor; it is public so it can be set per instance.
    /// </summary>
    public float m_SetRainTime = 7f;
    #endregion

    #region Function

    public OMowCowSlot Slot
    {
        get { return mSlot; }
        set { SetSlot(value); }
    }

    void Awake()
    {     
        mUI = GameInfo.UIMgr.GetUI(eUI.MowCowSlot) as TUI_MowCowSLot;        
        // Every lookup below is relative to this object, so a renamed child path makes Awake stop
        // with a null reference.
        mMainUI = mUI.FindChild(Const_MowCow.PATH_UI).gameObject;
       
        mBetSlotAni = mMainUI.transform.Find("N03").GetComponent<Animation>();
        mFloorLight = mMainUI.transform.Find("N02/L05").GetComponent<Animation>();
        // Animated lights start stopped and plain lights start inactive, so the cabinet stays dark
        // until SetLight or BarOpenEffect.
        mFloorLight.Stop();
        mMiddleLight = mMainUI.transform.Find("N02/L04").gameObject;
        mMiddleLight.SetActive(false);
        mCommonLight = mMainUI.transform.Find("N02/L03").gameObject;
        mCommonLight.SetActive(false);
        mBetLight = mMainUI.transform.Find("N02/L02").GetComponent<Animation>();
        mBetLight.Stop();
        mDrumLight = mMainUI.transform.Find("N02/L01").GetComponent<Animation>();
        mDrumLight.Stop();
        mLionLight = mMainUI.transform.Find("N02/L08").gameObject;
        mLionLight.SetActive(false);

        // One button light per bet, found as children 01, 02 and so on of N02/L01, which is also
        // the mDrumLight object. All of them start hidden until SetBetLight.
        mUI_BetButton = new GameObject[Const_MowCow.MAX_BET];
        for(int i=0;i < mUI_BetButton.Length;i++)
        {
            mUI_BetButton[i] = mMainUI.transform.Find("N02/L01/"+(i+1).ToString("D2")).gameObject;
            mUI_BetButton[i].SetActive(false);
        }

        mUI_LeftBet = new GameObject[5];
        for (int i = 0; i < mUI_LeftBet.Length; i++)
        {
            // The five left lamps are named 01-1 to 05-1; SetBetNum lights them from the centre,
            // index 2, outward.
            mUI_LeftBet[i] = mMainUI.transform.Find("N02/L02/" + (i + 1).ToString("D2") + "-1").gameObject;
        }

        mUI_LeftTotal = mMainUI.transform.Find("N02/L02").gameObject;
        // Hides every child of N02/L02, including the five lamps just cached.
        for (int i = 0; i < mUI_LeftTotal.transform.childCount; i++)
        {
            mUI_LeftTotal.transform.GetChild(i).gameObject.SetActive(false);
        }

        mUI_Common = new GameObject[2];
        mUI_Common[0] = mMainUI.transform.Find("N02/L06").gameObject;
        mUI_Common[0].SetActive(false);
        mUI_Common[1] = mMainUI.transform.Find("N02/L07").gameObject;
        mUI_Common[1].SetActive(false);
        mUI_FourGirlDancing = mMainUI.transform.Find("BA/C/C1").gameObject;
        // All three dancers start parked off screen.
        mUI_FourGirlDancing.transform.localPosition = mBaseAniPos;
        mUI_CowGirlRunning = mMainUI.transform.Find("BA/C/C2").gameObject;
        mUI_CowGirlRunning.transform.localPosition = mBaseAniPos;
        mUI_CowGirlDancing = mMainUI.transform.Find("BA/C/C3").gameObject;
        mUI_CowGirlDancing.transform.localPosition = mBaseAniPos;

        mUI_TopLeftFlower = new Animation[4];
        for (int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            mUI_TopLeftFlower[i] = mMainUI.transform.Find("BA/L/" + (i + 1).ToString("D2") + "_A").GetComponent<Animation>();
            mUI_TopLeftFlower[i].Stop();
        }

        mUI_TopRightFlower = new Animation[4];
        // The loop bound is taken from the left array; both arrays hold four flowers.
        for (int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            mUI_TopRightFlower[i] = mMainUI.transform.Find("BA/R/" + (i + 1).ToString("D2") + "_A").GetComponent<Animation>();
            mUI_TopRightFlower[i].Stop();
        }
        mUI_BBButterFly = mMainUI.transform.Find("BA/Butterfly/Right").gameObject;
        // Both butterflies wait at the reset position until a bonus tween moves them to the
        // origin.
        mUI_BBButterFly.transform.localPosition = Const_MowCow.ButterFlyResetPosition;

        mUI_RBButterFly = mMainUI.transform.Find("BA/Butterfly/Left").gameObject;
        mUI_RBButterFly.transform.localPosition = Const_MowCow.ButterFlyResetPosition;

        mUI_Back = new GameObject[2];
        for (int i = 0; i < mUI_Back.Length; i++)
        {
            // Back1 is the day scene (index 0) and Back2 the night scene (index 1), matching
            // SetBackGround.
            mUI_Back[i] = mMainUI.transform.Find("BA/Back/Back"+(i + 1).ToString()).gameObject;
            mUI_Back[i].SetActive(false);
        }

        mUI_Particles = mMainUI.transform.Find("BA/Back/Particle System").gameObject;
        if (mUI_Particles.GetComponent<Renderer>() != null)
        {
            // Sorting order 1 draws the rain after renderers at order 0 in the same sorting layer.
            mUI_Particles.GetComponent<Renderer>().sortingOrder = 1;
        }
        mUI_Particles.SetActive(false);
        // A click on the bet plate N03 acts as the lever.
        mUI.OnUIClick(Const_MowCow.PATH_UI + "/N03", OnStart);
    }   

    void Update()
    {

    }

    /// <summary>
    /// 玩家點擊搖桿
    /// </summary>
    /// <param name="vObject"></param>
    void OnStart(object vObject)
    {
        // The lever only acts while the slot is idle or betting; clicks in any other status are
        // ignored. Slot must be assigned before the first click arrives.
        if (Slot.Status == eMowCowStatus.IDLE || Slot.Status == eMowCowStatus.BET)
        {
            Slot.DoButton(0);
        }
    }

    /// <summary>
    /// 設定遊戲機台
    /// </summary>
    /// <param name="vSlot"></param>
    void SetSlot(OMowCowSlot vSlot)
    {
        mSlot = vSlot;
    }

    /// <summary>
    /// BB模式
    /// </summary>
    public void ResetBonusMachine()
    {
        // Turns off the middle, common, bet and drum lights; the floor light is left as it is.
        mMiddleLight.SetActive(false);
        mCommonLight.SetActive(false);
        mBetLight.Stop();
        mDrumLight.Stop();

    }

    /// <summary>
    /// 押注區燈強化
    /// </summary>
    public void BarOpenEffect(byte vKind)
    {
        // A value of 0 turns these five lights off, and any other value turns all of them on.
        if (vKind == 0)
        {
            mFloorLight.Stop();
            mMiddleLight.SetActive(false);
            mCommonLight.SetActive(false);
            mBetLight.Stop();
            mDrumLight.Stop();
        }
        else
        {
            mFloorLight.Play();
            mMiddleLight.SetActive(true);
            mCommonLight.SetActive(true);
            mBetLight.Play();
            mDrumLight.Play();
        }
    }

    /// <summary>
    /// 設定機台 押注區燈
    /// </summary>
    /// <param name="vKind"></param>
    public void SetLight(eMowCowLightKind vKind)
    {
        switch (vKind)
        {
            case eMowCowLightKind.FGMLight_Top:
                {
                    mFloorLight.Play();
                }
                break;

            // Both middle kinds share one object and differ only in which clip they play on it.
            case eMowCowLightKind.FGMLight_Middle:
                {
                    mMiddleLight.SetActive(true);
                    mMiddleLight.GetComponent<Animation>().Play("N02_L04_A1");
                }
                break;

            case eMowCowLightKind.FGMLight_Middle2:
                {
                    mMiddleLight.SetActive(true);
                    mMiddleLight.GetComponent<Animation>().Play("N02_L04_A2");
                }
                break;

            case eMowCowLightKind.FGMLight_Common:
                {
                    mCommonLight.SetActive(true);
                }
                break;

            case eMowCowLightKind.FGMLight_Bet:
                {
                    mBetLight.Play();
                }
                break;

            case eMowCowLightKind.FGMLight_drum:
                {
                    mDrumLight.Play();
                }
                break;

            default:
                {

                }
                break;
        }
    }

    /// <summary>
    /// 關燈字卡
    /// </summary>
    public void StopLight(eMowCowLightKind vKind)
    {
        switch (vKind)
        {
            case eMowCowLightKind.FGMLight_Top:
                {
                    mFloorLight.Stop();
                }
                break;

            // Either middle kind deactivates the shared middle object, whichever clip it was
            // playing.
            case eMowCowLightKind.FGMLight_Middle:
            case eMowCowLightKind.FGMLight_Middle2:
                {
                    mMiddleLight.SetActive(false);
                }
                break;

            case eMowCowLightKind.FGMLight_Common:
                {
                    mCommonLight.SetActive(false);
                }
                break;

            case eMowCowLightKind.FGMLight_Bet:
                {
                    mBetLight.Stop();
                }
                break;

            case eMowCowLightKind.FGMLight_drum:
                {
                    mDrumLight.Stop();
                }
                break;

            case eMowCowLightKind.FGMLight_None:
                {
                }
                break;

            default:
                {

                }
                break;
        }
    }

    /// <summary>
    /// 搖桿啟動時出現機台和押注區的燈光特效
    /// </summary>
    public void PlayBetAnimation()
    {
        if (mBetSlotAni != null)
        {
            mBetSlotAni.Play("UI_Momo_A1");
        }
    }

    /// <summary>
    /// 設定不同背景場景
    /// </summary>
    public void SetBackGround(eMowCowBG vKind)
    {
        // All backgrounds are cleared first, so a kind other than day or night leaves none shown.
        for (int i = 0; i < mUI_Back.Length; i++)
        {
            mUI_Back[i].SetActive(false);
        }

        switch (vKind)
        {
            case eMowCowBG.FGMBG_Day:
                mUI_Back[0].SetActive(true);
                break;

            case eMowCowBG.FGMBG_Night:
                mUI_Back[1].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 設定下雨
    /// </summary>
    public void SetRain(bool vBool)
    {
        if (mUI_Particles != null)
        {
            mUI_Particles.SetActive(vBool);
        }
    }

    /// <summary>
    /// 押注底燈區
    /// </summary>
    public IEnumerator SetBetNum(byte vBetNum)
    {
        // A value of 1 lights only the centre lamp, at once. Any other value spreads outward in
        // pairs 0.2 s apart: centre, then 1 and 3, then 0 and 4, finishing after 0.4 s. The caller
        // must start this coroutine, and Reset turns the lamps off.
        if (vBetNum == 1)
        {
            mUI_LeftBet[2].SetActive(true);
        }
        else
        {
            mUI_LeftBet[2].SetActive(true);         
            yield return new WaitForSeconds(0.2f);
            mUI_LeftBet[1].SetActive(true);
            mUI_LeftBet[3].SetActive(true);
            yield return new WaitForSeconds(0.2f);
            mUI_LeftBet[0].SetActive(true);
            mUI_LeftBet[4].SetActive(true);
        }
    }

    /// <summary>
    /// 設置跑轉
    /// </summary>
    public void SetStart()
    {
        // Runs on the shared coroutine manager rather than on this component.
        GameInfo.CoroutineMgr.StartCoroutine(SetBetLight());
    }

    /// <summary>
    /// 押注按鈕燈
    /// </summary>
    /// <returns></returns>
    public IEnumerator SetBetLight()
    {
        // Lights the buttons in order, 0.2 s apart, so with n bets the last one lights 0.2 × (n -
        // 1) s after the start.
        for (int i = 0; i < mUI_BetButton.Length; i++)
        {
            mUI_BetButton[i].SetActive(true);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// 獎線亮燈
    /// </summary>
    public void SetStop(int vIndex)
    {
        // vIndex is 1-based, so 1 turns off button 0; values outside 1..MAX_BET are out of range.
        int index = vIndex - 1;
        mUI_BetButton[index].SetActive(false);
    }

    /// <summary>
    /// 四連霸王 燈
    /// </summary>
    /// <param name="vBool"></param>
    public void SetLionLight(bool vBool)
    {
        if (mLionLight != null)
        {
            mLionLight.SetActive(vBool);
        }
    }

    /// <summary>
    /// 歸零
    /// </summary>
    public void Reset()
    {
        // Clears only the left bet lamps; lights and buttons keep their state.
        for (int i = 0; i < mUI_LeftBet.Length; i++)
        {
            mUI_LeftBet[i].SetActive(false);
        }
    }
    /// <summary>
    /// 右側花開
    /// </summary>
    public void Right_Flower_Open()
    {
        for (int i = 0; i < mUI_TopRightFlower.Length; i++)
        {
            mUI_TopRightFlower[i].Play();
        }
    }

    /// <summary>
    /// 左側花開
    /// </summary>
    public void Left_Flower_Open()
    {
        for (int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            mUI_TopLeftFlower[i].Play();
        }
    }

    /// <summary>
    /// 右側關閉
    /// </summary>
    public IEnumerator Right_FlowerClose()
    {
        string vRightAni = "BAF{0}_A1";
        string tRightAni = string.Empty;
        // For each flower, clip BAF{n}_A1 (BAF1_A1 for the first) is rewound to 0, played for one
        // frame and stopped, which leaves the flower in its first pose. The four flowers settle
        // over four frames, and each must carry that clip or the indexer lookup fails.
        for (int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            tRightAni = string.Empty;
            tRightAni = string.Format(vRightAni, (i + 1).ToString());
            mUI_TopRightFlower[i].GetComponent<Animation>()[tRightAni].time = 0;
            mUI_TopRightFlower[i].Play();
            yield return new WaitForEndOfFrame();
            mUI_TopRightFlower[i].Stop();
        }
    }

    /// <summary>
    /// 左側關閉
    /// </summary>
    public IEnumerator Left_FlowerClose()
    {
        string vRightAni = "BAF{0}_A1";
        string tRightAni = string.Empty;
        // Same one-frame rewind as Right_FlowerClose, applied to the left flowers.
        for (int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            tRightAni = string.Empty;
            tRightAni = string.Format(vRightAni, (i + 1).ToString());
            mUI_TopLeftFlower[i].GetComponent<Animation>()[tRightAni].time = 0;
            mUI_TopLeftFlower[i].Play();
            yield return new WaitForEndOfFrame();
            mUI_TopLeftFlower[i].Stop();
        }
    }

    /// <summary>
    /// 下雨
    /// </summary>
    /// <returns></returns>
    public IEnumerator PortentMeteor()
    {
        // Night background, then rain 0.2 s later for m_SetRainTime seconds, then back to day;
        // about 7.2 s in all with the default.
        SetBackGround(eMowCowBG.FGMBG_Night);
        yield return new WaitForSeconds(0.2f);
        SetRain(true);
        yield return new WaitForSeconds(m_SetRainTime);
        SetRain(false);
        SetBackGround(eMowCowBG.FGMBG_Day);
    }

    public void SetPortentLight()
    {
        // Card L06 lives in mUI_Common[0]; SetReplay uses L07 in mUI_Common[1].
        mUI_Common[0].SetActive(true);
    }
    public void SetPortendLightOff()
    {
        mUI_Common[0].SetActive(false);
    }

    public void SetReplay()
    {
        mUI_Common[1].SetActive(true);
    }
    public void SetReplayOff()
    {
        mUI_Common[1].SetActive(false);
    }

    /// <summary>
    /// BB 模式
    /// </summary>
    /// <returns></returns>
    public IEnumerator PortentBigBonus()
    {
        // The right flowers open, then 0.1 s later the BB butterfly flies from its reset position
        // to the origin over 1 s. PortentReguBonus does the same on the left side.
        Right_Flower_Open();
        yield return new WaitForSeconds(0.1f);
        TweenPosition.Begin(mUI_BBButterFly, 1f, Vector3.zero);
    }

    /// <summary>
    /// RB 模式
    /// </summary>
    /// <returns></returns>
    public IEnumerator PortentReguBonus()
    {
        Left_Flower_Open();
        yield return new WaitForSeconds(0.1f);
        TweenPosition.Begin(mUI_RBButterFly, 1f, Vector3.zero);
    }

    public void BBMode()
    {
        // BBMode, BBJAcMode and RBMode each show exactly one dancer and park the other two.
        mUI_FourGirlDancing.transform.localPosition = mShowAniPos;
        mUI_CowGirlRunning.transform.localPosition = mBaseAniPos;
        mUI_CowGirlDancing.transform.localPosition = mBaseAniPos;
    }

    public void BBJAcMode()
    {
        mUI_FourGirlDancing.transform.localPosition = mBaseAniPos;
        mUI_CowGirlRunning.transform.localPosition = mShowAniPos;
        mUI_CowGirlDancing.transform.localPosition = mBaseAniPos;
    }

    public void RBMode()
    {
        mUI_FourGirlDancing.transform.localPosition = mBaseAniPos;
        mUI_CowGirlRunning.transform.localPosition = mBaseAniPos;
        mUI_CowGirlDancing.transform.localPosition = mShowAniPos;
    }

    public void NormalMode()
    {
        mUI_FourGirlDancing.transform.localPosition = mBaseAniPos;
        mUI_CowGirlRunning.transform.localPosition = mBaseAniPos;
        mUI_CowGirlDancing.transform.localPosition = mBaseAniPos;
        // The flower closing runs on the shared manager over the next frames, while the
        // butterflies snap back to the reset position immediately.
        GameInfo.CoroutineMgr.StartCoroutine(Right_FlowerClose());
        GameInfo.CoroutineMgr.StartCoroutine(Left_FlowerClose());

        mUI_BBButterFly.transform.localPosition = Const_MowCow.ButterFlyResetPosition;
        mUI_RBButterFly.transform.localPosition = Const_MowCow.ButterFlyResetPosition;

    }

    #endregion
}
