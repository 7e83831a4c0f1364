/*
 * Runs the transfer panel of the user-info screen. Awake wires the widgets once, fills the
 * recipient popup from a per-player save file and hooks the amount and popup change events. After
 * that, Update checks eligibility on every frame: it either shows the error container or refreshes
 * the limit and fee labels, and it ticks down the verification-code countdown. Fee rates and
 * transfer counts come from the Data_ShowMeMoney row for the current VIP level. Recipient names
 * are kept in mTransRecordData, which SaveTransData keeps unique, capped and written back to disk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// Awake assumes the user-info UI is already registered with GameInfo.UIMgr and that every child
/// path it looks up exists, because each Find result is used at once.
/// </summary>
public class OUITransfer : MonoBehaviour
{
    TUI_UserInfo mUI;
    GameObject mContainer_Error;
    GameObject mContainer_Transfer;
    GameObject mButton_GoPhoneAuth;
    GameObject mButton_GetAuth;
    UILabel mLabel_TransferLimit;
    UILabel mLabel_HintLimit;
    UIInput mInput_Name;
    UILabel mLabel_Name;
    /// <summary>
    /// Holds the last name picked in the popup; Sort writes it.
    /// </summary>
    string mPreSort = string.Empty;

    UIInput mInput_Money;
    UILabel mLabel_Money;
    UILabel mLabel_Fee;
    UILabel mLabel_FeeNum;

    UILabel mLabel_Error;

    /// <summary>
    /// While this flag is set, Update subtracts frame time from mCountDownTime and shows the
    /// remaining seconds on the get-code button.
    /// </summary>
    bool mCountDownTransAuth = false;
    float mCountDownTime = 0;

    UILabel mLabel_CountDown;

    UILabel mPopTitle = null;
    UIPopupList mPopupList = null;
    /// <summary>
    /// Holds the oldest name first. SaveTransData drops index 0 when the list is full, and
    /// LoadTransData selects the last entry.
    /// </summary>
    public List<rTransRecord> mTransRecordData = new List<rTransRecord>();

    public UIPopupList PopupList { get { return mPopupList; } }
    /// <summary>
    /// The setter goes through SetName, which tolerates a missing label, but the getter reads
    /// mLabel_Name directly, so it needs Awake to have run.
    /// </summary>
    public string Label_Name
    {
        set
        {
            SetName(value);
        }
        get
        {
            return mLabel_Name.text;
        }
    }

    void Awake()
    {
        // The cast requires GetUI to return a TUI_UserInfo for eUI.UserInfo.
        mUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);

        // Both containers start hidden. Update shows the error one when a check fails, and Initial
        // shows the transfer one.
        mContainer_Error = mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Error"); mContainer_Error.SetActive(false);
        mContainer_Transfer = mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer"); mContainer_Transfer.SetActive(false);

        mButton_GoPhoneAuth = mContainer_Error.transform.Find("Button").gameObject; mButton_GoPhoneAuth.SetActive(false);
        mButton_GetAuth = mContainer_Transfer.transform.Find("Button_GetAuth").gameObject;
        mLabel_CountDown = mButton_GetAuth.transform.Find("Label").GetComponent<UILabel>();

        mLabel_TransferLimit = mContainer_Transfer.transform.Find("Label_TransferLimit/TransferLimit/Label").GetComponent<UILabel>(); mLabel_TransferLimit.text = "";
        mLabel_HintLimit = mContainer_Transfer.transform.Find("Label_GoldFreeze/GoldFreeze/Label").GetComponent<UILabel>(); mLabel_HintLimit.text = "";

        mInput_Name = mContainer_Transfer.transform.Find("Name/Input").GetComponent<UIInput>(); mInput_Name.value = "";
        mLabel_Name = mContainer_Transfer.transform.Find("Name/Input/Label").GetComponent<UILabel>(); mLabel_Name.text = "";

        mInput_Money = mContainer_Transfer.transform.Find("Money/Input").GetComponent<UIInput>(); mInput_Money.value = "";
        // Recomputes the fee label on every edit of the amount field.
        EventDelegate.Add(mInput_Money.onChange, new EventDelegate.Callback(Event_MoneyChange));
        mLabel_Money = mContainer_Transfer.transform.Find("Money/Input/Label").GetComponent<UILabel>(); mLabel_Money.text = "";
        mLabel_Fee = mContainer_Transfer.transform.Find("Money/Label_Fee").GetComponent<UILabel>();
        mLabel_FeeNum = mContainer_Transfer.transform.Find("Money/Label_FeeNum").GetComponent<UILabel>();

        mLabel_Error = mContainer_Error.transform.Find("Label").GetComponent<UILabel>(); ;

        mUI.OnUIClick("Panel_UserInfo/Panel_Transfer/Container_Transfer/Button_GetAuth",new OnUIClickEvent(Button_GetTransferAuth));
        mUI.OnUIClick("Panel_UserInfo/Panel_Transfer/Container_Transfer/Button_Record",new OnUIClickEvent(Button_Center));
        mUI.OnUIClick("Panel_UserInfo/Panel_Transfer/Container_Transfer/Button_Info", new OnUIClickEvent(Button_Hint));
        mUI.OnUIClick("Panel_UserInfo/Panel_Transfer/Container_Transfer/Button_CommonList",new OnUIClickEvent(Button_CommonList));

        mPopTitle = mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer/Panel_Popup/Popup List/Label").GetComponent<UILabel>();
        mPopupList = mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer/Panel_Popup/Popup List").GetComponent<UIPopupList>();

        // Assumes a table row exists for the current VIP level; TransferMoney is shown as the
        // remaining transfer count.
        rShowMeMoney data = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey((int)GameInfo.RoleMgr.VIPLevel);
        mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer/Label_LastNum/LastNum/Label").GetComponent<UILabel>().text = data.TransferMoney.ToString();
        mUI.FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer/Label_CoinNum/CoinNum/Label").GetComponent<UILabel>().text = GameInfo.RoleMgr.GMoney.ToString();
        // Order matters here. Loading selects the newest saved name, the selection is then reset
        // to empty, and Sort is attached only afterwards, so neither change copies a name into the
        // input.
        mPopupList.Clear();
        this.LoadTransData();
        mPopupList.value = "";
        EventDelegate.Add(mPopupList.onChange, new EventDelegate.Callback(Sort));
    }

    void Sort()
    {
        // Copies the chosen entry into both the name label and the name input, so the recipient
        // field follows the popup.
        string i_Player = mPopupList.value;
        mPreSort = i_Player;
        mLabel_Name.text = mPreSort;
        mInput_Name.value = mPreSort;
    }

    void LoadTransData() 
    {
        // The file is named after the PlayerID, so each account on a device keeps its own list.
        string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string filename = GameInfo.RoleMgr.Base.PlayerID + "TransRecord.txt";
        byte[] ReadSaveData = Tools.Load(path, filename, 0);
        // A null result means there is no readable file, and the list stays empty.
        if (ReadSaveData == null)
            return;
        rTransRecord[] Trans = Tools.DeserializeObject<rTransRecord[]>(Encoding.UTF8.GetString(ReadSaveData));

        if (Trans != null)
        {
            for (int i = 0; i < Trans.Length; ++i)
            {
                mPopupList.AddItem(Trans[i].PlayerName);
                mTransRecordData.Add(Trans[i]);
            }

            // Selects the last entry, which is the most recently saved recipient.
            mPopupList.value = Trans[Trans.Length - 1].PlayerName;
        }
        
    }

    void SaveTransData(string vTransPlayerName)
    {
        string path = Application.persistentDataPath + "/Resources/"+GameInfo.LangPath+"Lobby/Save/";
        string filename = GameInfo.RoleMgr.Base.PlayerID + "TransRecord.txt";
        rTransRecord data = new rTransRecord(vTransPlayerName);
        // A name that is already stored returns before anything is added or written, so its
        // position in the list is not refreshed.
        for (int i = 0; i < mTransRecordData.Count;++i)
        {
            if (mTransRecordData[i].PlayerName == vTransPlayerName)
                return;
        }
        mTransRecordData.Add(data);

        // Caps the history at 15 names. For example, with 15 stored, adding a 16th removes the
        // oldest at index 0 and then saves 15. The popup itself is only filled by LoadTransData.
        if (mTransRecordData.Count > 15)
            mTransRecordData.RemoveAt(0);

        string szData = Tools.SerializeObject(mTransRecordData.ToArray());
        byte[] p_Data = System.Text.Encoding.UTF8.GetBytes(szData);
        Tools.Save(path, filename, p_Data, 0);
    }

    /// <summary>
    /// Leaves mTransRecordData null, so LoadTransData and SaveTransData must not run after this.
    /// </summary>
    public void Free()
    {
        mTransRecordData.Clear();
        mTransRecordData.TrimExcess();
        mTransRecordData = null;
    }

    void SetWords() 
    {
    }

    void Start()
    {

    }

    void Update()
    {
        if(mCountDownTransAuth)
        {
            // The label truncates to whole seconds; for example, 29.7 remaining shows 29.
            if (mCountDownTime > 0)
            {
                mCountDownTime -= Time.deltaTime;
                mLabel_CountDown.text = string.Format("請等待{0}秒後", (int)mCountDownTime);
            }
            else
            {
                // Once time runs out, this restores the button text, stops the countdown and
                // re-enables the button that Button_GetTransferAuth disabled.
                mCountDownTime = 0;
                mLabel_CountDown.text = "取得驗證碼";
                mCountDownTransAuth = false;
                mButton_GetAuth.transform.GetComponent<UIButton>().isEnabled = true;
            }
        }

        // Runs every frame and rebuilds the error text each time. On failure it returns early, so
        // the limit and fee labels are not refreshed.
        if(CheckIsTransferError())
        {
            mContainer_Transfer.SetActive(false);
            mContainer_Error.SetActive(true);
            return;
        }
        rShowMeMoney data = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey((int)GameInfo.RoleMgr.VIPLevel);
        mLabel_TransferLimit.text = GetTransferMoney(data.TransferMoney);
        mLabel_TransferLimit.MakePixelPerfect();
        mLabel_HintLimit.text = GameInfo.RoleMgr.Base.TransferLimitMoney.ToString();
        mLabel_HintLimit.MakePixelPerfect();

        // A player with a master always has the master's name forced into the recipient input and
        // a fixed 2% fee, which matches CalcTax. Otherwise a keeper recipient shows 0%, and anyone
        // else shows the table's Tax.
        if(GameInfo.RoleMgr.OD.MasterID > 0)
        {
            mInput_Name.value = GameInfo.RoleMgr.GetMasterName();
            mLabel_Fee.text = Const_Common.GetDataString(45069) + "(2%)"; ;
        }
        else
        {
            if (GameInfo.RoleMgr.CheckIsKeeper(mInput_Name.value))
            {
                mLabel_Fee.text = Const_Common.GetDataString(45069) + "(0%)";
            }
            else
            {
                mLabel_Fee.text = Const_Common.GetDataString(45069) + "(" + data.Tax + "%)";
            }
        }
        
    }

    public void Initial()
    {
        mContainer_Transfer.SetActive(true);
        mButton_GoPhoneAuth.SetActive(false);
    }

    bool CheckCanTransfer()
    {
        return false;
    }

    bool CheckIsTransferError()
    {
        bool _Result = false;

        mLabel_Error.text = "";
        // A GameKind other than 1 stops the checks at once, so only that message is shown.
        if (GameInfo.RoleMgr.GameKind != 1)
        {
            _Result = true;
            mLabel_Error.text += Const_Common.GetDataString(45070);
            mLabel_Error.MakePixelPerfect();
            return _Result;
        }

        //玩家等级19级以上
        if (GameInfo.RoleMgr.LV <= 19)
        {
            _Result = true;
            mLabel_Error.text += Const_Common.GetDataString(45071);
        }

        //判断次数
        rShowMeMoney data = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey((int)GameInfo.RoleMgr.VIPLevel);
        if (GameInfo.RoleMgr.OD.MasterID == 0 &&  data.TransferMoney == 0)
        {
            _Result = true;
            mLabel_Error.text += Const_Common.GetDataString(45076);
        }
        //判断手机是否认证
        if (GameInfo.RoleMgr.OD.MasterID == 0 && !GameInfo.GameMgr.CheckPhoneAuth(false))
        {
            _Result = true;
            mLabel_Error.text += Const_Common.GetDataString(45077);
            mButton_GoPhoneAuth.SetActive(true);
        }

        // Any failure above skips the gold check, so its message never mixes with theirs.
        if (_Result)
            return _Result;

        // Gold must exceed 70000 plus the frozen TransferLimitMoney. For example, with a limit of
        // 10000, GMoney 80000 fails and 80001 passes.
        if (GameInfo.RoleMgr.OD.MasterID == 0 && GameInfo.RoleMgr.GMoney <= (70000 + GameInfo.RoleMgr.Base.TransferLimitMoney))
        {
            _Result = true;
            mLabel_Error.text += Const_Common.GetDataString(45072) + Const_Common.GetDataString(45073) + Const_Common.GetDataString(45074) + 
            (50000 + GameInfo.RoleMgr.Base.TransferLimitMoney) + Const_Common.GetDataString(45023)+"\n";
            // Adds a line with the frozen amount only when one exists.
            if(GameInfo.RoleMgr.Base.TransferLimitMoney >0)
            {
                mLabel_Error.text += Const_Common.GetDataString(45075) + GameInfo.RoleMgr.Base.TransferLimitMoney + Const_Common.GetDataString(45023) +")" + "\n";
            }
        }
        mLabel_Error.MakePixelPerfect();

        return _Result;
    }

    /// <summary>
    /// VIP level 5 and players with a master see the fixed text 45078 instead of the numeric count.
    /// </summary>
    string GetTransferMoney(int iMoney)
    {
        if (GameInfo.RoleMgr.VIPLevel == 5)
        {
            return Const_Common.GetDataString(45078);
        }   
        if(GameInfo.RoleMgr.OD.MasterID > 0)
        {
            return Const_Common.GetDataString(45078);
        }
        return iMoney.ToString();
    }

    
    /// <summary>
    /// Rounds the fee up to a whole unit. At 2%, 1000 gives 20 and 1001 gives 20.02, which becomes
    /// 21. With a table Tax of 5, 999 gives 49.95, which becomes 50.
    /// </summary>
    float CalcTax(int iMoney)
    {
        if(GameInfo.RoleMgr.OD.MasterID > 0)
        {
            return Mathf.Ceil(iMoney * 0.02f);
        }
        else
        {
            rShowMeMoney data = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey((int)GameInfo.RoleMgr.VIPLevel);
            return Mathf.Ceil(iMoney * (data.Tax / 100.0f));
        }       
    }

    public void SetInput_Name(string iValue)
    {
    }

    void Button_Transfer(object vObject)
    {

    }

    void Button_GoPhoneAuth(object vObject)
    {
        GameInfo.UIMgr.OpenUI<int>(eUI.PhoneAuth, (int)ePhoneAuth.UserInfo);
    }

    void Button_GetTransferAuth(object vObject)
    {
        // Both fields are required; an empty one only raises a bubble message.
        if (mInput_Name.value == "" || mInput_Money.value == "")
        {
            GameInfo.BubbleMsgMgr.AddMsg("轉帳金額或收款玩家欄位不可空白", "[FFFF00]");
            return;
        }


        // The 30-second countdown starts and the button is disabled before the verification UI
        // opens, so repeated taps cannot request another code.
        mCountDownTransAuth = true;
        mButton_GetAuth.transform.GetComponent<UIButton>().isEnabled = false;
        mCountDownTime = 30;

        // The verification UI receives the amount text, the callbacks and the current fee labels
        // as they stand now.
        GameInfo.UIMgr.OpenUI<rUI_Verification>(eUI.Verification, new rUI_Verification(mInput_Money.value, Button_Transfer, Button_Cancel2, Button_CountDown,mLabel_Fee.text,mLabel_FeeNum.text));
    }

    void Button_Auth(object vObject)
    {
    }

    void Button_AuthBack(object vObject)
    {
    }

    void Button_Center(object vObject)
    {
        // Hashes the PlayerID plus a fixed suffix with MD5 and passes it as Hash next to the
        // PlayerID. The TW language gets one log page and every other language gets the EN page.
        string szHashCode = String.Format("{0}{1}", GameInfo.RoleMgr.Base.PlayerID, "<TRANSFER_LOG_SALT>");
        string szURL = string.Empty;
        if (GameInfo.LangKind == (int)eLang.TW)
        {
            szURL = String.Format("http://{0}/DC_Slot/TransferLog.aspx?PlayerID={1}&Hash={2}",
            GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.Base.PlayerID, szHashCode.ToMD5());
        }
        else
        { 
            szURL = String.Format("http://{0}/DC_Slot/TransferLogEN.aspx?PlayerID={1}&Hash={2}",
            GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.Base.PlayerID, szHashCode.ToMD5());
        }
        Tools.openWeb(szURL, null);
    }

    void Button_Hint(object vObject)
    {
        GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.Transfer);
    }

    void Button_CommonList(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.TransferList);
	}
	
    void Button_Confirm(object vObject)
    {
    }

    void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// 输入最高转帐金额事件
    /// </summary>
    void Event_MoneyChange()
    {
        // An empty field keeps the previously shown fee.
        if (mInput_Money.value.Length == 0)
            return;
        float fTax = CalcTax(int.Parse(mInput_Money.value));
        // CalcTax already returns a whole number, so the cast drops nothing.
        mLabel_FeeNum.text = ((int)fTax).ToString();
    }
    /// <summary>
    /// 轉帳
    /// </summary>
    protected void Send_Transfer(string iName, int iMoney)
    {
        // Nothing is sent unless the player is logged in.
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        // The payload holds the name first and then the amount as an int, and the receiver has to
        // read it in that order.
        ByteArrayBuffer buf = new ByteArrayBuffer();
        buf.WriteStringByByte(iName);
        buf.WriteInt(iMoney);

        GameInfo.NetMgr.SendMessage(239, 1, buf);
    }

    System.Collections.IEnumerator PhoneAuthCode_SQL(string vPhoneNum, string vAction, string vAuthCode)
    {
        TResObject _resObj = new TResObject();
        string szAccount = GameInfo.RoleMgr.Base.Account;
        // The hash covers PlayerID, phone number and action plus a fixed suffix, while the phone
        // number and code are escaped separately for the query string.
        string szHashCode = string.Format("{0}{1}{2}{3}", GameInfo.RoleMgr.Base.PlayerID, vPhoneNum, vAction, "<PHONE_CHECK_SALT>");
        string path = string.Format("http://{0}/CAdmin/slotapi/PhoneCheck.aspx?PlayerID={1}&PhoneNum={2}&Action={3}&AuthCode={4}&Hash={5}&Password={6}&RefferID={7}",
        GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.Base.PlayerID, System.Uri.EscapeDataString(vPhoneNum), vAction, System.Uri.EscapeDataString(vAuthCode), szHashCode.ToMD5(), string.Empty, string.Empty);
        Debug.Log("vPath:" + path);

        // Waits for the HTTP post to finish before reading _resObj.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(path, _resObj));

        if (!_resObj.IsErr)
        {
            rResult vResult = Tools.DeserializeObject<rResult>(_resObj.Text);

            Debug.Log(vResult.Result);

            switch (vAction)
            {
                case "Transfer":
                    // A successful "Transfer" opens the Watch UI with the same verification data
                    // that Button_GetTransferAuth builds.
                    if (vResult.Result == (int)ePhoneAuthRes.Ok)
                        GameInfo.UIMgr.OpenUI<rUI_Verification>(eUI.Watch, new rUI_Verification(mInput_Money.value, Button_Transfer, Button_Cancel2, Button_CountDown,mLabel_Fee.text,mLabel_FeeNum.text));
                    else
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[vResult.Result]), "[FFFF00]");//驗證碼發送失敗

                    break;
                case "CheckTransfer":
                    if (vResult.Result == (int)ePhoneAuthRes.Ok)
                    {
                    }
                    else
                    {
                        // The failure text is looked up by result code in PHONEAUTHMESSAGE, so
                        // every non-Ok code must be a valid index there.
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[vResult.Result]), "[FFFF00]");//驗證碼發送失敗
                    }
                    break;
            }
        }

        // Runs on both the success and the error path, releasing the response object.
        _resObj.Dispose();
    }

    void Button_CountDown(object vObject)
    {
    }

    void Button_Cancel2(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Verification);
    }


    void SetName(string vName)
    {
        // This guard lets the Label_Name setter be used before Awake has found the label.
        if (mLabel_Name == null)
            return;
        mLabel_Name.text = vName;
    }
}
