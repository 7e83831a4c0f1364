/*
 * Runs the buy panel, where the player sets a bet quantity and confirms. `Init` binds fixed child
 * paths under the SportGame screen and wires the up, down, cancel and confirm buttons. Each frame,
 * `Update` clamps the typed quantity to 1–99, writes quantity × `SportGame.Unit` into both the
 * total label and `BuyInfo.BetMoney`, and pulses the shine sprite's alpha. Confirm starts
 * `SportGame.Rcv_BuyToServer` as a coroutine, guarded by `mBet` so one bet request starts at a
 * time; only the `Bet` setter clears that flag.
 */
using UnityEngine;

public class OUISportGameBuy : MonoBehaviour
{
    private TUI_SportGame mUI;  //UI

    // 投注數量
    private int mBuyCount = 1;

    private UIInput mLbl_BuyCount;
    private UILabel mLbl_DateTime;						//時間文字
    private UILabel mLbl_TeamA;							//隊伍A文字
    private UILabel mLbl_TeamB;							//隊伍B文字
    private UILabel mLbl_Odds0;							//賠率0文字
    private UILabel mLbl_Odds1;							//賠率1文字
    private UILabel mLbl_TypePlayA;						//隊伍A玩法
    private UILabel mLbl_TypePlayB;						//隊伍B玩法
    private UILabel mLbl_TotalMoney;						//總共要投注金額


    private UISprite mShineColor;						//發亮圖

    /// <summary>
    /// Direction of the shine pulse: false while alpha is falling, true while it is rising.
    /// </summary>
    private bool mBeShine = false;						//是否已達到顏色參數

    /// <summary>
    /// Set when a buy request starts; only the public `Bet` setter clears it, and `Button_Confirm`
    /// returns early until then.
    /// </summary>
    private bool mBet = false;

    public bool Bet { get { return mBet; } set { mBet = value; } }

    /// <summary>
    /// 隊伍A
    /// </summary>
    public string TeamA{ set { SetTeamA( value ); } }
    /// <summary>
    /// 隊伍B
    /// </summary>
    public string TeamB { set { SetTeamB( value ); } }
    /// <summary>
    /// 賠率0
    /// </summary>
    public string Odds0 { set { SetOdds0( value ); } }
    /// <summary>
    /// 賠率1
    /// </summary>
    public string Odds1 { set { SetOdds1( value ); } }
    /// <summary>
    /// 玩法A
    /// </summary>
    public string TypePlayA { set { SetTypePlayA( value ); } }
    /// <summary>
    /// 玩法B
    /// </summary>
    public string TypePlayB { set { SetTypePlayB( value ); } }

    void Awake()
    {
        mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
        // `Init` runs in `Awake`, so every label exists before the setters run; the setters do not
        // check for null.
        Init();
    }

    private void Init()
    {
        mLbl_BuyCount = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Item_Input/Input/").GetComponent<UIInput>();
        // The input starts at 1, matching the lower bound kept by `CheckCanUpdate`.
        mLbl_BuyCount.text = mBuyCount.ToString();
        mLbl_DateTime = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/DateTime").GetComponent<UILabel>();
        mLbl_TeamA = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TeamA").GetComponent<UILabel>();
        mLbl_TeamB = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TeamB").GetComponent<UILabel>();
        mLbl_TypePlayA = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TypePlayA").GetComponent<UILabel>();
        mLbl_TypePlayB = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TypePlayB").GetComponent<UILabel>();
        mLbl_TotalMoney = mUI.FindChild( "Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Item_Input/Input/TotalMoney" ).GetComponent<UILabel>();
        mLbl_Odds0 = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Odds0").GetComponent<UILabel>();
        mLbl_Odds1 = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Odds1").GetComponent<UILabel>();
        mShineColor = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/Shine").GetComponent<UISprite>();

        mUI.OnUIClick("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Item_Input/Input/Button_Down", Button_Down, null);
        mUI.OnUIClick("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Item_Input/Input/Button_UP", Button_Up, null);
        mUI.OnUIClick("Panel_SportGame/GameContainer/Panel_Buy/Button_Cancel", Button_Cancel, null);
        mUI.OnUIClick("Panel_SportGame/GameContainer/Panel_Buy/Button_Confirm", Button_Confirm, null);
    }

    #region 按鈕事件

    /// <summary>
    /// 加1按鈕
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Up( object vObject )
    {
        if (!CheckCanUp())
        {
            return;
        }

        // Steps from the typed value rather than the stored one: typed "5" plus a click gives 6.
        mBuyCount = (mLbl_BuyCount.text).ToInt();
        mBuyCount += 1;
        mLbl_BuyCount.text = mBuyCount.ToString();
    }

    /// <summary>
    /// 減1按鈕
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Down(object vObject)
    {
        if (!CheckCanDown())
        {
            return;
        }

        // Steps down from the typed value, after `CheckCanDown` has required both it and
        // `mBuyCount` to exceed 1.
        mBuyCount = (mLbl_BuyCount.text).ToInt();
        mBuyCount -= 1;
        mLbl_BuyCount.text = mBuyCount.ToString();
    }

    /// <summary>
    /// 確定購買按鈕
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Confirm(object vObject)
    {
        if (mBet)
        {
            return;
        }

        // This exact text is written only when the input is not an integer, because "{0:0,0}"
        // formats zero as "00". This check therefore blocks confirming with an empty or
        // non-numeric quantity.
        if (mLbl_TotalMoney.text == "0 金幣")
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(51124), "[FFFF00]", 1.0f);
            return;
        }

        // Set before starting the coroutine so repeated clicks during the request return at the
        // check above.
        mBet = true;

        StartCoroutine(mUI.SportGame.Rcv_BuyToServer());
    }

    /// <summary>
    /// 取消購買按鈕
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Cancel(object vObject)
    {
        // Only hides the panel; the quantity, `mBet` and BuyInfo keep their values.
        gameObject.SetActive(false);
    }
    #endregion

    #region 設置

    /// <summary>
    /// 隊伍A
    /// </summary>
    /// <param name="vTeam"></param>
    private void SetTeamA( string vTeam )
    {
        mLbl_TeamA.text = vTeam;
    }

    /// <summary>
    /// 隊伍B
    /// </summary>
    /// <param name="vTeam"></param>
    private void SetTeamB( string vTeam )
    {
        mLbl_TeamB.text = vTeam;
    }

    /// <summary>
    /// 賠率0
    /// </summary>
    /// <param name="vOdds"></param>
    private void SetOdds0(string vOdds)
    {
        mLbl_Odds0.text = vOdds;
    }

    /// <summary>
    /// 賠率1
    /// </summary>
    /// <param name="vOdds"></param>
    private void SetOdds1(string vOdds)
    {
        mLbl_Odds1.text = vOdds;
    }

    /// <summary>
    /// 玩法A
    /// </summary>
    /// <param name="vTypePlay"></param>
    private void SetTypePlayA( string vTypePlay )
    {
        mLbl_TypePlayA.text = vTypePlay;
    }

    /// <summary>
    /// 玩法B
    /// </summary>
    /// <param name="vTypePlay"></param>
    private void SetTypePlayB(string vTypePlay)
    {
        mLbl_TypePlayB.text = vTypePlay;
    }

    #endregion

    #region 私有方法

    /// <summary>
    /// 檢查是否可以向下
    /// </summary>
    /// <returns></returns>
    private bool CheckCanDown()
    {
        // 輸入格子數量為最少了
        if (mLbl_BuyCount.text.ToInt() <= 1)
        {
            // `mBuyCount` lags the text after typing. If the player typed 5 while `mBuyCount` is
            // still 1, the check below refuses the step.
            return false;
        }
        // 目前最大數量為最少了
        if (mBuyCount <= 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 檢查是否可以向上
    /// </summary>
    /// <returns></returns>
    private bool CheckCanUp()
    {
        // 輸入格子數量為最大量
        if (mLbl_BuyCount.text.ToInt() >= 99)
        {
            // 99 is the same ceiling that `CheckCanUpdate` enforces on typed input.
            return false;
        }
        // 目前最大數量為最大量
        if (mBuyCount >= 99)
        {
            return false;
        }

        // 沒有足夠金額
        if (mUI.SportGame.PlayerMoney < (mBuyCount + 1) * mUI.SportGame.Unit)
        {
            // Checks the cost of the next quantity from `mBuyCount`. With Unit 100 and count 3,
            // stepping to 4 needs PlayerMoney of at least 400.
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50857), "[FFFF00]", 1.0f);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 計算總金額
    /// </summary>
    /// <returns></returns>
    private int CalTotalMoney()
    {
        // Typed quantity times unit price; for example "3" with Unit 100 gives 300.
        return ((mLbl_BuyCount.text).ToInt() * mUI.SportGame.Unit);
    }

    #endregion

    void Update()
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }

            
        // 檢查是否可以更動
        if (CheckCanUpdate())
        {
            // 計算輸入的文字是要更改的總金額
            string _totalMoney = string.Format("{0:0,0}", CalTotalMoney());
            // Updated every frame while the input parses, so BuyInfo follows typed edits without a
            // button press. For example, 1500 is shown as "1,500 金幣".
            mUI.SportGame.BuyInfo.BetMoney = CalTotalMoney();
            mLbl_TotalMoney.text = _totalMoney + " 金幣";
        }

        //顏色渲染
        Update_Shine();

    }

    /// <summary>
    /// 檢查是否可以更新
    /// </summary>
    /// <returns></returns>
    private bool CheckCanUpdate()
    {
        int _count = 0;
        // Non-integer text, such as an empty box while typing, shows "0 金幣" and skips the BetMoney
        // update, so BuyInfo keeps its last amount.
        if (!int.TryParse(mLbl_BuyCount.text, out _count))
        {
            mLbl_TotalMoney.text = "0 金幣";
            return false;
        }

        //如果輸入數字為0或負數變成1
        if (mLbl_BuyCount.text.ToInt() <= 0)
        {
            // Clamps before the total is computed: "0" or "-4" becomes "1", and "150" becomes
            // "99".
            mLbl_BuyCount.text = "1";

        }
        //如果輸入數字超過99則設定為99
        if (mLbl_BuyCount.text.ToInt() > 99)
        {
            mLbl_BuyCount.text = "99";

        }

        return true;
        
    }

    /// <summary>
    /// 發光按鈕的顏色
    /// </summary>
    private void Update_Shine()
    {        
        if (!mBeShine)
        {
            // The floor is 120/255 ≈ 0.47. Each frame moves alpha by 3/340 ≈ 0.0088, so one fade
            // from 1 takes about 60 frames, and its speed depends on frame rate.
            float _alpha = 120.0f / 255.0f;
            if (mShineColor.color.a > _alpha)
            {
                mShineColor.color = GetAlpha(mShineColor.color.a - (3.0f/ 340.0f));
            }
            else
            {
                mBeShine = true;
            }
        }
        else
        {
            // Keeps rising while alpha is at or below 1, so it flips direction only after alpha
            // steps just past 1.
            if (mShineColor.color.a <= 1.0f)
            {
                mShineColor.color = GetAlpha(mShineColor.color.a + (3.0f / 340.0f));
            }
            else
            {
                mBeShine = false;
            }
        }
    }

    /// <summary>
    /// 取得阿法值
    /// </summary>
    /// <param name="vA"></param>
    /// <returns></returns>
    private Color GetAlpha(float vA)
    {
        // Keeps the sprite's RGB and replaces only alpha; Unity converts the `Vector4` to `Color`
        // implicitly.
        return new Vector4(mShineColor.color.r, mShineColor.color.g, mShineColor.color.b, vA);
    }


    /// <summary>
    /// 重置投注數量
    /// </summary>
    public void ResetBuyCount()
    {
        // Resets both the stored count and the input text, so the two agree again.
        mBuyCount = 1;
        mLbl_BuyCount.text = mBuyCount.ToString();
    }
}
