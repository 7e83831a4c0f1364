/*
 * Drives a slot game's bottom info bar. Start attaches number widgets to the bet and win labels
 * and finds the auto button's sprite, and the properties and setters then write to them. Start
 * must run before BetNum, WinMoneyNum, SetWinMoney or SetAutoBg, because those read fields that
 * only Start assigns. The Get* methods return fixed hierarchy paths that callers use to locate the
 * bar's controls.
 */
using UnityEngine;

public class OUISlotBar : MonoBehaviour
{
    OUINum mBetNum;
    OUINum mWinMoneyNum;
    UISprite mAutoBG;

    public int BetNum
    {
        set { SetBtnNum(value); }
    }

    public int WinMoneyNum
    {
        set { SetWinNum(value); }
    }

    // Use this for initialization
    public void Start()
    {
        mBetNum = transform.Find("BackGround/Bet/BetNum").gameObject.AddComponent<OUINum>();
        mBetNum.Init("UIIL_N", eNumKind.HIDE, 2, 0);

        mWinMoneyNum = transform.Find("BackGround/Win/WinMoneyNum").gameObject.AddComponent<OUINum>();
        mWinMoneyNum.Init("UIIL_N", eNumKind.HIDE, 2, 0);
        mAutoBG = transform.Find("BackGround/Auto/BG").gameObject.GetComponent<UISprite>();
        // Puts the bar in the manual state; this needs mAutoBG, which is found on the line before.
        SetAutoBg(0);
    }

    public string GetStartBtn()
    {
        // Unlike the relative paths that Start passes to transform.Find, these returned strings
        // begin with a Panel_SlotInfoBar segment.
        return "Panel_SlotInfoBar/BackGround/StartBtn";
    }

    public string GetAutoBtn()
    {
        return "Panel_SlotInfoBar/BackGround/Auto";
    }

    public string GetBetBtn()
    {
        return "Panel_SlotInfoBar/BackGround/Bet";
    }

    public string GetInfo()
    {
        return "Panel_SlotInfoBar/BackGround/Info";
    }

    public string GetChat()
    {
        return "Panel_SlotInfoBar/BackGround/Chat";
    }

    void SetBtnNum(int iValue)
    {
        mBetNum.Value = iValue;
    }

    void SetWinNum(int iValue)
    {
        mWinMoneyNum.NumJumper(0, iValue,0.5f);
    }

    /// <summary>
    /// set win money display 0:set directly , 1:count up
    /// </summary>
    /// <param name="iKind"></param>
    /// <param name="iValue"></param>
    public void SetWinMoney(int iKind, int iValue)
    {
        // Only 0 sets the value directly; any other kind, such as 2, takes the NumJumper path with
        // start 0 and duration 0.5f.
        if(iKind == 0)
            mWinMoneyNum.Value = iValue;
        else
            mWinMoneyNum.NumJumper(0, iValue, 0.5f);
    }

    public void SetWinMoney(int iValue)
    {
        mWinMoneyNum.NumJumper(0, iValue, 0.5f);
    }

    /// <summary>
    /// set auto icon , with automatic stop
    /// </summary>
    /// <param name="iKind">0:to B(manualy), 1:to A(automatic)</param>
    public void SetAutoBg(int iKind)
    {
        // Only 1 selects auto_A; 0 and any other value, such as -1, show auto_B.
        switch(iKind)
        {
            case 0:
                mAutoBG.spriteName = "auto_B";
                break;
            case 1:
                mAutoBG.spriteName = "auto_A";
                break;
            default:
                mAutoBG.spriteName = "auto_B";
                break;
        }
    }
    #region 開啟聊天室界面
    //開啟聊天室界面
    public void Button_OpenChatWindows(object vObject)
    {
        //未進行帳號驗證,無法使用功能
        if (!Const_Common.CheckPhoneAuth())
        {
            // When the phone-auth check fails, the chat window is not opened; vObject is never
            // read.
            return;
        }
        GameInfo.ChatMgr.OpenCommonChatWin();
    }

    #endregion

}
