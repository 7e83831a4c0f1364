/*
 * Runs an arrow-shooting bonus round. Init loads the target's lit and dimmed materials, Start
 * finds the scene objects and hides them, and InitBonus shows the arrow count and sets an object
 * rotating. SetRolling plays the shot, lights the hit target segment and arms a one-second
 * countdown. When Update sees it run out, it stops the rotation, pops up the prize picture and
 * starts SetDelayEffect, which counts the points up, resets the target and either returns the slot
 * to IDLE or plays the leave sequence and ends the round. mNowGetmoney accumulates winnings across
 * shots until InitBonus zeroes it.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// SanGo模式選擇1
/// </summary>
public class OUISanGoSlotBonus1 : MonoBehaviour
{
    /// <summary>
    /// 存在場景的UI
    /// </summary>
    private TUI_SanGoSlot mUI;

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

    private Transform mRollingObj;

    private GameObject[] mArrowObj;

    private GameObject[] mArrowList;

    /// <summary>
    /// Debug log text for SetEffect, indexed by the same 2 to 7 hit values; entries 0 and 1 are
    /// empty.
    /// </summary>
    private string[] InString = new string[] { "", "", "甄姬", "賈栩", "典韋", "龐德", "夏侯惇", "夏侯淵" };
    /// <summary>
    /// Maps a hit index to the target material slot to light, e.g. 3 lights slot 6 and 5 lights
    /// slot 4; indices 0, 1 and 7 all map to slot 0.
    /// </summary>
    private byte[] ElementIndex = new byte[] { 0, 0, 2, 6, 5, 4, 3, 0 };

    private GameObject mTarget;

    private GameObject mHideArrow;

    private UISprite mPrizePic;

    private UISprite mArrowBG;

    private byte mBonusStage;

    private Material[] mBaseMat_H;

    private Material[] mBaseMat_D;

    private Material[] mResultMat;

    private int mNowGetmoney;

    private int mGetMoney;

    /// <summary>
    /// 得點數
    /// </summary>
    private OUINum mGetPoint;

    /// <summary>
    /// Lit target materials by material slot 0 to 6; Init matches these names exactly.
    /// </summary>
    private static string[] BonusOneLight = new string[]
    {
        "p_01h",
        "tsao_10h",
        "p_06h",
        "p_02h",
        "p_03h",
        "p_04h",
        "p_05h",
    };

    /// <summary>
    /// Dimmed counterparts for the same slots; slot 1 has the same name in both lists, so it looks
    /// the same either way.
    /// </summary>
    private static string[] BonusOneDark = new string[]
    {
        "p_01h_d",
        "tsao_10h",
        "p_06h_d",
        "p_02h_d",
        "p_03h_d",
        "p_04h_d",
        "p_05h_d",
    };

    /// <summary>
    /// Seconds left before the shot's result appears; Update counts it down only while mShoot is
    /// set.
    /// </summary>
    private float mStopTime;

    /// <summary>
    /// Set by SetEffect; Update clears it when StopTime reaches zero.
    /// </summary>
    private bool mShoot;

    private bool mStageOver;

    /// <summary>
    /// Arrows left in the round, shown as up to five icons by SetArrow.
    /// </summary>
    private byte mTotalArrow = 5;

    public byte BonusStage
    {
        get
        {
            return mBonusStage;
        }
        set
        {
            mBonusStage = value;
        }
    }

    public float StopTime
    {
        get
        {
            return mStopTime;
        }
        set
        {
            mStopTime = value;
        }
    }

    public byte TotalArrow
    {
        get
        {
            return mTotalArrow;
        }
        set
        {
            mTotalArrow = value;
        }
    }

    public OUINum GetPoint
    {
        get
        {
            return mGetPoint;
        }
    }

    public bool StageOver
    {
        get
        {
            return mStageOver;
        }
        set
        {
            mStageOver = value;
        }
    }

    public int NowGetmoney
    {
        get
        {
            return mNowGetmoney;
        }
        set
        {
            mNowGetmoney = value;
        }
    }

    public int GetMoney
    {
        get
        {
            return mGetMoney;
        }
    }

    public GameObject HideArrow
    {
        get
        {
            return mHideArrow;
        }
    }

    #region Unity
    /// <summary>
    /// Material loading starts here; SetTargetMaterial relies on the arrays it fills.
    /// </summary>
    private void Awake()
    {
        mUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);

        GameInfo.CoroutineMgr.StartCoroutine(Init());
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private IEnumerator Init()
    {
        TResObject tObject = new TResObject();

        string url = string.Empty;

        url = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/Mats/";

        // Waits until the Mat_Bonus3 material set has been loaded into tObject.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllMat(url, "Mat_Bonus3", tObject));

        int tLength = tObject.Objs.Length;

        var shader = Shader.Find("Unlit/Texture");

        // Seven slots, one per target segment, matching the two name lists.
        mBaseMat_D = new Material[7];
        mBaseMat_H = new Material[7];
        mResultMat = new Material[7];

        for (int i = 0; i < tLength; i++)
        {
            for (int j = 0; j < BonusOneLight.Length; j++)
            {
                // Exact name match; a loaded material whose name is in neither list is ignored.
                if (tObject.Objs[i].name == BonusOneDark[j])
                {
                    mBaseMat_D[j] = tObject.Objs[i] as Material;
                }

                if (tObject.Objs[i].name == BonusOneLight[j])
                {
                    mBaseMat_H[j] = tObject.Objs[i] as Material;
                }
            }
        }

        // The loader is disposed once the needed materials have been copied out.
        tObject.Dispose();
    }

    private void Start()
    {
        mRollingObj = transform.Find("Bonus/Dummy09");

        mArrowObj = new GameObject[6];

        for (int i = 0; i < mArrowObj.Length; i++)
        {
            // Arrow objects are named 01h to 06h, and index i holds the arrow for hit index i + 2,
            // as SetEffect uses it.
            mArrowObj[i] = transform.Find("Bonus/" + (i + 1).ToString("D2") + "h").gameObject;
            mArrowObj[i].SetActive(false);
        }

        mPrizePic = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus1/Background").GetComponent<UISprite>();
        mPrizePic.gameObject.SetActive(false);

        mTarget = transform.Find("Bonus/Mesh03").gameObject;

        mGetPoint = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus1/arrow/GetPoint/Num").AddComponent<OUINum>();

        mGetPoint.Init("", eNumKind.HIDE, 4);

        mArrowBG = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus1/arrow").GetComponent<UISprite>();
        // The arrow panel sprite name carries the player's language suffix.
        mArrowBG.spriteName = "tsao_arrow_01h" + GameInfo.RoleMgr.LanguageString;
        mArrowBG.gameObject.SetActive(false);

        mArrowList = new GameObject[5];

        for (int k = 0; k < 5; k++)
        {
            mArrowList[k] = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus1/arrow/arrowlist/arrowlist" + (k + 1).ToString()).gameObject;
            mArrowList[k].SetActive(false);
        }

        mHideArrow = transform.Find("Model2/Mat_Pet/Object002").gameObject;
        // Stage 0 keeps the rotating object still until InitBonus.
        mBonusStage = 0;
    }

    private void Update()
    {
        if(mBonusStage >= 1)
        {
            // Turns 10 degrees every frame without scaling by frame time, so the spin speed
            // follows the frame rate.
            mRollingObj.Rotate(Vector3.left * 10f);
        }

        if (mShoot)
        {
            mStopTime -= Time.deltaTime;
            // When the countdown ends, the rotation stops and the prize picture grows from 0.2 to
            // full size over half a second before the delayed scoring runs.
            if (mStopTime <= 0)
            {
                mStopTime = 0;
                mShoot = false;

                mBonusStage = 0;

                mPrizePic.gameObject.SetActive(true);
                mPrizePic.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                TweenScale.Begin(mPrizePic.gameObject, 0.5f, Vector3.one);

                StartCoroutine(SetDelayEffect());
            }
        }
    }

    #endregion

    public IEnumerator SetDelayEffect()
    {
        yield return new WaitForSeconds(0.8f);
        mPrizePic.gameObject.SetActive(false);
        // Both the bonus counter and the main UI counter animate from the running total to the new
        // total over 0.8 s, e.g. a win of 50 on top of 300 counts from 300 to 350.
        mGetPoint.NumJumper(mNowGetmoney, mNowGetmoney + mGetMoney, 0.8f);
        mUI.GetPoint.NumJumper(mNowGetmoney, mNowGetmoney + mGetMoney, 0.8f);
        mNowGetmoney += mGetMoney;
        yield return new WaitForSeconds(0.8f);
        Reset();
        Slot.PlayAnimationByString("i dle");
        // The round ends when no arrows remain or the slot has no next mode; otherwise the slot
        // waits for the next shot.
        if (mTotalArrow == 0 || Slot.NextMode == 0)
        {
            mHideArrow.SetActive(false);
            Slot.PlayAnimationByString("leave");

            // Allows 8 seconds for the leave animation before the status switches to END.
            yield return new WaitForSeconds(8f);
            //依箭數為0，退出結束SanGo
            Slot.SanGoStatus = eSanGoStatus.END;
            StartCoroutine(Slot.SetDelayBonusEffect(0, 1f));
            Slot.PlayAnimations(2, 0, 0);
        }
        else
        {
            //進入IDLE
            Slot.SanGoStatus = eSanGoStatus.IDLE;
        }
        // Set on both paths, after the status change.
        StageOver = true;
        Slot.SetAutoDelayTime();
    }

    public IEnumerator SetRolling(byte vIndex, int vGetMoney)
    {
        // Timing: a 2 s wait, the shot animation and sound, 0.5 s more, then the hit is shown and
        // the 1 s result countdown begins.
        yield return new WaitForSeconds(2.0f);
        Slot.PlayAnimationByString("shoot");
        Slot.DoPlaySound(10);
        SetArrow();
        yield return new WaitForSeconds(0.5f);

        SetEffect(vIndex);
        StopTime = 1;
        // Stored for SetDelayEffect, which adds it to the running total once the countdown
        // finishes.
        mGetMoney = vGetMoney;
    }

    /// <summary>
    /// SET TARGET
    /// </summary>
    public void SetTargetMaterial(byte vKind = 0)
    {
        // Kind 0 lights every segment; any other kind lights only the segment ElementIndex maps it
        // to and dims the rest, e.g. kind 4 lights slot 5.
        if (vKind == 0)
        {
            mTarget.GetComponent<Renderer>().materials = mBaseMat_H;
        }
        else
        {
            vKind = ElementIndex[vKind];

            for (int i = 0; i < mResultMat.Length; i++)
            {
                if (vKind != i)
                {
                    mResultMat[i] = mBaseMat_D[i];
                }
                else
                {
                    mResultMat[i] = mBaseMat_H[i];
                }
            }

            // The same mResultMat array is reused on every call.
            mTarget.GetComponent<Renderer>().materials = mResultMat;
        }
    }

    /// <summary>
    /// 設定結果
    /// </summary>
    public void SetEffect(byte vIndex)
    {
        Debug.Log("Index = " + vIndex + "  " + InString[vIndex]);
        for (int i = 0; i < mArrowObj.Length; i++)
        {
            mArrowObj[i].SetActive(false);
        }

        SetTargetMaterial(vIndex);

        // vIndex must be 2 to 7 to select one of the six arrow objects.
        mArrowObj[vIndex - 2].SetActive(true);

        mShoot = true;

        // The prize popup's sprite name comes from the shared prize table, indexed like the
        // arrows.
        mPrizePic.spriteName = Const_SanGo.BonusOnePrize[vIndex];
    }

    /// <summary>
    /// Clears the shot: hides the arrows, relights the whole target and zeroes the pending win,
    /// which SetDelayEffect has already added to the total.
    /// </summary>
    private void Reset()
    {
        for (int i = 0; i < mArrowObj.Length; i++)
        {
            mArrowObj[i].SetActive(false);
        }
        SetTargetMaterial();
        mGetMoney = 0;
    }

    /// <summary>
    /// 設定第一次箭數
    /// </summary>
    public void SetArrow()
    {
        // Shows the first mTotalArrow icons of five; a count of five or more shows them all.
        for (int i = 0; i < 5; i++)
        {
            if (mTotalArrow > i)
            {
                mArrowList[i].SetActive(true);
            }
            else
            {
                mArrowList[i].SetActive(false);
            }
        }
    }

    #region 對外方法
    /// <summary>
    /// 設定bonus
    /// </summary>
    /// <param name="vTotalArrow"></param>
    public void InitBonus(byte vTotalArrow = 5)
    {
        // Zero arrows is treated as the default of five.
        if (vTotalArrow == 0)
        {
            vTotalArrow = 5;
        }
        TotalArrow = vTotalArrow;
        
        SetArrow();
        mArrowBG.gameObject.SetActive(true);

        // Stage 1 starts the object rotating in Update.
        mBonusStage = 1;

        mNowGetmoney = 0;
        mGetMoney = 0;

        // Resets the on-screen point counter to 0 at once.
        mGetPoint.NumJumper(0, 0, 0f);

        StageOver = false;
    }

    /// <summary>
    /// 關閉Bonus
    /// </summary>
    public void FinishBonus()
    {
        // Hides only the arrow panel; other bonus objects keep their state.
        mArrowBG.gameObject.SetActive(false);
    }

    private void SetSlot(OSanGoSlot vSlot)
    {
        mSlot = vSlot;
    }
    #endregion

}
