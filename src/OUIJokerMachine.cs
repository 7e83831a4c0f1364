/*
 * Controls the cabinet lights and indicators of the joker slot UI. Awake finds child objects under
 * Const_Joker.PATH_UI by fixed paths (N01 to N07), hides most of them, and routes clicks on N03 to
 * OnStart. Callers turn indicators on through SetBetNum, SetBetLight, SetStatusLight and SetStop,
 * and clear them with Reset. The timed effects are coroutines: SuperGoGoEffect alternates two
 * objects until IsSuperBonus is cleared, and TopPrizeEffect blinks the top lights eight times.
 * Slot must be assigned before OnStart or SetStatusLight(1) run, because both read Slot.Status.
 */
using System.Collections;
using UnityEngine;

public class OUIJokerMachine : MonoBehaviour
{
    private TUI_JokerSlot   mUI;
    private OJokerSlot      mSlot;
    private GameObject      mMainUI;

    //下注數字
    private GameObject[] mUI_BetNumber;
    //GOGO的幾次
    private GameObject mUI_Chance;
    //GOGO的大小
    private GameObject mUI_BigChance;
    //燈泡
    private GameObject[] mUI_StatusLight;
    //下注的燈
    private GameObject[] mUI_BetButton;
    //超級GOGO
    private GameObject mSuperGoGo;
    //下注玻璃Ani
    private Animation mBetSlotAni;
    //獎項燈Ani
    private GameObject[] mPrizeAni;
    //GOGO頂燈
    private GameObject[] mPrizeOnj;

    /// <summary>
    /// Loop condition of SuperGoGoEffect; clearing it ends the alternation.
    /// </summary>
    private bool mIsSuperBonus;
    private bool mIsShowEffect;

    // Public member data
    public OJokerSlot   Slot
    {
        get { return mSlot; }
        set { SetSlot(value); }
    }

    public bool IsSuperBonus
    {
        get { return mIsSuperBonus; }
        set { mIsSuperBonus = value; }
    }

    public bool IsShowEffect
    {
        get { return mIsShowEffect; }
        set { mIsShowEffect = value; }
    }

    // Use this for initialization
    void Awake()
    {
        #region Initialize
        mUI     = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        mMainUI = mUI.FindChild(Const_Joker.PATH_UI).gameObject;

        mUI_BetNumber = new GameObject[Const_Joker.MAX_BET];
        for (int i = 0; i < mUI_BetNumber.Length; i++)
        {
            // Children are named with two digits, so i = 0 finds "N05/01"; each bet number starts
            // hidden.
            mUI_BetNumber[i] = mMainUI.transform.Find("N05/" + (i+1).ToString("D2")).gameObject;
            mUI_BetNumber[i].SetActive(false);
        }

        mUI_Chance      = mMainUI.transform.Find("N01/05").gameObject;
        mUI_Chance.SetActive(false);

        mUI_BigChance   = mMainUI.transform.Find("N01/07").gameObject;
        mUI_BigChance.SetActive(false);

        // Four status lights, found at N04/01 to N04/04.
        mUI_StatusLight = new GameObject[4];
        for (int i = 0; i < mUI_StatusLight.Length; i++)
        {
            mUI_StatusLight[i] = mMainUI.transform.Find("N04/" + (i+1).ToString("D2")).gameObject;
            mUI_StatusLight[i].SetActive(false);
        }

        mBetSlotAni = mMainUI.transform.Find("N03").GetComponent<Animation>();

        //bounsGoGo AniPlay fixd
        mPrizeAni = new GameObject[2];
        mPrizeAni[0] = mMainUI.transform.Find("N02/03").gameObject;
        mPrizeAni[1] = mMainUI.transform.Find("N02/04").gameObject;
        
        // The prize animation objects start hidden.
        PlayPrizeAnimation(false);

        mUI_BetButton = new GameObject[Const_Joker.MAX_BET];
        for (int i = 0; i < mUI_BetButton.Length; i++)
        {
            mUI_BetButton[i] = mMainUI.transform.Find("N06/" + (i+1).ToString("D2")).gameObject;
            mUI_BetButton[i].SetActive(false);
        }

        //superGOGO
        mSuperGoGo = mMainUI.transform.Find("N07").gameObject;
        mSuperGoGo.SetActive(false);

        //中獎閃爍的燈(用序號判斷)
        mPrizeOnj = new GameObject[2];
        mPrizeOnj[0] = mMainUI.transform.Find("N02/01").gameObject;
        mPrizeOnj[1] = mMainUI.transform.Find("N02/02").gameObject;

        mPrizeOnj[0].SetActive(false);
        mPrizeOnj[1].SetActive(false);
        #endregion
        
        //修改下注mode時，可按下下注玻璃開始按鈕
        mUI.OnUIClick(Const_Joker.PATH_UI + "/N03", new OnUIClickEvent(OnStart), null);
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 新增開始按鈕
    /// </summary>
    /// <param name="vObject"></param>
    void OnStart(object vObject)
    {
        // Starting is allowed only in NONE or BET status; DoButton(0) is the start request,
        // distinct from the reel ids 1 to 3 that reel clicks pass.
        if(Slot.Status == eJokerStatus.NONE || Slot.Status == eJokerStatus.BET)
            Slot.DoButton(0);
    }

    /// <summary>
    /// 預取Bonus GOGO圖片
    /// </summary>
    /// <param name="vBool"></param>
    public void BonusGOGOStatus(bool vBool)
    {
        //預取圖檔
        mUI_Chance.SetActive(vBool);
        mUI_BigChance.SetActive(vBool);
    }

    /// <summary>
    /// 設定遊戲
    /// </summary>
    /// <param name="vSlot"></param>
    private void SetSlot(OJokerSlot vSlot)
    {
        mSlot = vSlot;
    }

    /// <summary>
    /// 設定下注數
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    public IEnumerator SetBetNum(int vIndex = 1)
    {
        // Any index other than 1 reveals all bet numbers one every 0.2 s; index 1 shows only the
        // first at once. In both cases status light 1 follows. Must run as a coroutine for the
        // waits to take effect.
        if (vIndex != 1)
        {
            for (int i = 0; i < mUI_BetNumber.Length; i++)
            {
                mUI_BetNumber[i].SetActive(true);
                yield return new WaitForSeconds(0.2f);
            }
        }
        else
        {
            mUI_BetNumber[0].SetActive(true);
        }

        SetStatusLight(1);
    }

    /// <summary>
    /// 設定起始值
    /// </summary>
    public void SetStart()
    {
        // Runs SetBetLight through the shared coroutine manager.
        GameInfo.CoroutineMgr.StartCoroutine(SetBetLight(), null);
    }

    /// <summary>
    /// 設定下注燈號
    /// </summary>
    /// <returns></returns>
    public IEnumerator SetBetLight()
    {
        // Lights the bet buttons in order, one every 0.1 s.
        for (int i = 0; i < Const_Joker.MAX_BET; i++)
        {
            mUI_BetButton[i].SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// 設定亮燈
    /// </summary>
    /// <param name="vIndex"></param>
    public void SetStatusLight(int vIndex)
    {
        // Case 0 clears all lights; 1 lights the first only in BET status; 2 lights the fourth; 3
        // lights the second. No case here lights the third, and other values do nothing.
        switch (vIndex)
        {
            // Reset all
            case 0:
                for (int i = 0; i < mUI_StatusLight.Length; i++)
                {
                    mUI_StatusLight[i].SetActive(false);
                }
                break;

            case 1:
                if (Slot.Status == eJokerStatus.BET)
                    mUI_StatusLight[0].SetActive(true);
                break;

            case 2:
                mUI_StatusLight[3].SetActive(true);
                break;

            case 3:
                mUI_StatusLight[1].SetActive(true);
                break;
        }
    }

    #region Intialize

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        // Clears bet buttons, bet numbers and status lights only; the chance, prize and super
        // objects are left as they are.
        for (int i = 0; i < Const_Joker.MAX_BET; i++)
        {
            mUI_BetButton[i].SetActive(false);
        }

        for (int i = 0; i < mUI_BetNumber.Length; i++)
        {
            mUI_BetNumber[i].SetActive(false);
        }

        SetStatusLight(0);
    }
    #endregion

    /// <summary>
    /// 物理動畫
    /// </summary>
    public void PlayBetAnimation()
    {
        if(mBetSlotAni != null)
        {
            mBetSlotAni.Play("N03_A");
        }
    }

    /// <summary>
    /// wildrum開關 bouns gogo 動畫
    /// </summary>
    /// <param name="vBool"></param>
    public void PlayPrizeAnimation(bool vBool)
    {
        if (mPrizeAni[0] != null)
        {
            mPrizeAni[0].SetActive(vBool);
        }
        if (mPrizeAni[1] != null)
        {
            mPrizeAni[1].SetActive(vBool);
        }
    }

    /// <summary>
    /// 超級GOGO開關
    /// </summary>
    /// <param name="vBool"></param>
    public void PlaySuperGoGo(bool vBool)
    {
        if(mSuperGoGo != null)
        {
            mSuperGoGo.SetActive(vBool);
        }
    }

    /// <summary>
    /// 超級GOGO
    /// </summary>
    /// <returns></returns>
    public IEnumerator SuperGoGoEffect()
    {
        // The flag is checked once per full cycle of 6 x SEC_FLICKER, so after it is cleared, up
        // to one cycle may pass before both objects are hidden.
        while(IsSuperBonus)
        {
            mUI_Chance.SetActive(true);
            mUI_BigChance.SetActive(false);
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER * 3);

            mUI_Chance.SetActive(false);
            mUI_BigChance.SetActive(true);
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER * 3);
        }
        
        //loop end
        mUI_BigChance.SetActive(false);
        mUI_Chance.SetActive(false);
    }

    /// <summary>
    /// 中獎閃爍燈效
    /// </summary>
    /// <returns></returns>
    public IEnumerator TopPrizeEffect()
    {
        // Eight on/off blinks of both top lights, 16 waits of SEC_FLICKER in all.
        for(int i = 0; i < 8; i++)
        {
            mPrizeOnj[0].SetActive(true);
            mPrizeOnj[1].SetActive(true);
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);

            mPrizeOnj[0].SetActive(false);
            mPrizeOnj[1].SetActive(false);
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
        }
    }

    /// <summary>
    /// 增減下注按鈕燈號
    /// </summary>
    /// <param name="vIndex"></param>
    public void SetStop(int vIndex)
    {
        // vIndex is 1-based, so reel BarID 1 turns off button 0; a value of 0 would index out of
        // range.
        int iIndex = vIndex - 1;
        mUI_BetButton[iIndex].SetActive(false);
    }
}
