/*
 * Drives a phone-number registration panel: BuildUI loads the panel from the lobby bundle, wires
 * its buttons, fills the input labels with hint text and then overwrites the referrer field from a
 * saved promotion-code file. The verification-code button asks for confirmation and then calls
 * PhoneCheck.aspx with Action "Get". The confirm button validates the password, phone number, code
 * and referrer before calling the same endpoint with Action "BindAccount". PhoneAuthCode_SQL
 * builds that request, signs it with an MD5 hash and maps the numeric Result to a message. A
 * successful bind leads to BindAndLogOut, which rewrites the saved account list and logs the
 * player out.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using System;

public class TUI_Register : TUI_Base
{
    private GameObject mPanel_Register;
    private UIInput mRole_Nickname;
    private UILabel mPhoneNumber;
    private UILabel mVerification_Code;
    private UILabel mNew_Password;
    private UILabel mConfirm_Password;
    private UILabel mRefferID;
    private UIInput[] mAry_Input;
    /// <summary>
    /// Hint strings indexed to match the fields: 1 is the phone, 2 the verification code, 3 is
    /// shared by both password fields and 4 is the referrer. Button_Input, UpdateInput and
    /// GetInputDefValue pair mAry_Input[i] with entry i, so both arrays must keep the same order.
    /// </summary>
    private string[] mAry_DefaultStr = new string[]{
        "请输入昵称",
        "请输入电话号码",
        "请输入验证码",
        "6-18位英文数字/数字",
        "推荐人ID",
    };
    public TUI_Register(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Register = null;

    }
    public override void CloseUI()
    {
        // The panel reference is dropped before the base class tears the UI down.
        mPanel_Register = null;
        base.CloseUI();
    }
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        // The loading indicator stays up until the end of the coroutine, after depth and the event
        // mask are set.
        mUIMgr.ShowLoading(mShell, true);
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());


        string zRes = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zRes, "Panel_Register", vObject));
        mPanel_Register = vObject.Obj as GameObject;

        if (mPanel_Register != null)
        {
            AddToBone(mPanel_Register, "", eBone.Orginal);

            OnUIClick("Panel_Register/Btn_Exit", Button_Close);
            OnUIClick("Panel_Register/Register/Confirm_Btn", Button_Confirm);
            OnUIClick("Panel_Register/Register/Verification_Code_Btn", Button_Verification_Code);
            mRole_Nickname = FindChild("Panel_Register/Register/Role_Nickname/input/Label").GetComponent<UIInput>();
            mPhoneNumber = FindChild("Panel_Register/Register/PhoneNumber/input/Label").GetComponent<UILabel>();
            mPhoneNumber.text = mAry_DefaultStr[1];
            mVerification_Code = FindChild("Panel_Register/Register/Verification_Code/input/Label").GetComponent<UILabel>();
            mVerification_Code.text = mAry_DefaultStr[2];
            mNew_Password = FindChild("Panel_Register/Register/New_Password/input/Label").GetComponent<UILabel>();
            mNew_Password.text = mAry_DefaultStr[3];
            mConfirm_Password = FindChild("Panel_Register/Register/Confirm_Password/input/Label").GetComponent<UILabel>();
            mConfirm_Password.text = mAry_DefaultStr[3];
            mRefferID = FindChild("Panel_Register/Register/RefferID/input/Label").GetComponent<UILabel>();
            mRefferID.text = mAry_DefaultStr[4];
        }

        LoadPromtionCode();

        // Called whether or not the bundle load produced a panel.
        SetEventMask(mPanel_Register);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
    }

    public void SetWord()
    {

    }
    public override void Update()
    {
        UpdateInput(mAry_Input);
        base.Update();
    }
    private void Button_Close(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
    /// <summary>
    /// Returns true only when the password is non-empty and matches the confirmation exactly; the
    /// caller checks the length afterwards.
    /// </summary>
    private bool CheckAccount(string vPwd, string zPwd)
    {
        if(vPwd=="")
        {
            return false;
        }
         
        if (vPwd != zPwd)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Checks run in order and the first failure shows its message and stops, for example a
    /// password of "abc12" passes CheckAccount when confirmed but fails the 6–18 length check.
    /// </summary>
    private void Button_Confirm(object vObject)
    {
      

        if (!CheckAccount(mNew_Password.text, mConfirm_Password.text))
        {
            mUIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60279)));
            return;
        }
        
        string Password = mNew_Password.text;

        if (Password.Length < 6 || Password.Length > 18)
        {
            GameInfo.BubbleMsgMgr.AddMsg("輸入的密码格式有誤", "[FFFF00]", 1);
            return;
        }

        if (mPhoneNumber.text.Length != 11)
        {
            GameInfo.BubbleMsgMgr.AddMsg("輸入的手机号码格式有誤", "[FFFF00]", 1);
            return;
        }
        string AuthCode = mVerification_Code.text;

        if (AuthCode.Length != 4)
        {
            GameInfo.BubbleMsgMgr.AddMsg("輸入的验证码格式有誤", "[FFFF00]", 1);
            return;
        }
        // If the referrer field still shows its hint, the request sends "0" as the referrer ID.
        string m_RefferID="0";
        if (mRefferID.text == mAry_DefaultStr[4])
        {
            m_RefferID = "0";
        }
        else
        {
            m_RefferID = mRefferID.text;
        }
        // The password is sent in plain form inside the query string, escaped; only the hash is
        // digested.
        GameInfo.CoroutineMgr.StartCoroutine(PhoneAuthCode_SQL(mPhoneNumber.text, "BindAccount", AuthCode, mNew_Password.text, m_RefferID));
    }
    private void Button_Verification_Code(object vObject)
    {
        // Only an empty phone label is rejected here; the 11-digit rule applies only on confirm.
        string zNumber = mPhoneNumber.text;
        if (zNumber == "")
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(45131), "[FFFF00]", 1);
            return;
        }

        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg("", string.Format(Const_Common.GetDataString(45132), zNumber), 0, GetAuth, null,
            Const_Common.GetDataString(40028), Const_Common.GetDataString(40029), false, 0f, null));
        return;
        
    }
    /// <summary>
    /// Runs from the confirmation dialog's first button; it requests a code with an empty AuthCode
    /// and closes the dialog without waiting for the reply.
    /// </summary>
    private void GetAuth(object vObject)
    {
        GameInfo.DebugMsg(mPhoneNumber.text);
        string phoneNum = mPhoneNumber.text;
        string authCode = "";
        GameInfo.CoroutineMgr.StartCoroutine(PhoneAuthCode_SQL(phoneNum, "Get", authCode));
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    /// <summary>
    /// Shared by the Get and BindAccount flows, and vAction chooses how Result is reported. The
    /// signature is the MD5 of PlayerID, phone number and action followed by a fixed suffix, so the
    /// password, code and referrer are not covered by it. Optional parameters default to empty
    /// strings, which escape to empty query values.
    /// </summary>
    private IEnumerator PhoneAuthCode_SQL(string vPhoneNum, string vAction, string vAuthCode, string vPassword = "", string vRefferID="")
    {
        TResObject vObject = new TResObject();
        string Account = GameInfo.RoleMgr.Base.Account;
        string Hash = string.Format("{0}{1}{2}{3}", GameInfo.RoleMgr.Base.PlayerID,vPhoneNum,vAction, "HASH_SALT_PLACEHOLDER");
        string zPath = string.Format("http://{0}/CAdmin/slotapi/PhoneCheck.aspx?PlayerID={1}&PhoneNum={2}&Action={3}&AuthCode={4}&Hash={5}&Password={6}&RefferID={7}",
                               GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.Base.PlayerID, System.Uri.EscapeDataString(vPhoneNum), vAction, System.Uri.EscapeDataString(vAuthCode), Hash.ToMD5(), System.Uri.EscapeDataString(vPassword), System.Uri.EscapeDataString(vRefferID));

        // Tools.Poster fills vObject, and a failed request (IsErr) shows nothing and just disposes
        // it.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(zPath, vObject));

        if (!vObject.IsErr)
        {
            rResult RobotInfo = Tools.DeserializeObject<rResult>(vObject.Text);
            Debug.Log(RobotInfo.Result);
            switch(vAction)
            {
                case "Get":
                    // A non-zero Result is an index into PHONEAUTHMESSAGE, which gives a text ID
                    // that GetDataString resolves.
                    if (RobotInfo.Result != 0)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[RobotInfo.Result]), "[FFFF00]", 1);
                    }
                    break;
                case "Check":
                    if (RobotInfo.Result != 0)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[RobotInfo.Result]), "[FFFF00]", 1);
                    }
                    break;
                case "InteralTest":
                    if (RobotInfo.Result != 0)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[RobotInfo.Result]), "[FFFF00]", 1);
                    }
                    break;
                case "BindAccount":
                    if (RobotInfo.Result == 0)
                    {
                        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("",
                               string.Format("恭喜！您已经成功完善个人资讯，成为正式用户，请转至帐号登录"),
                               Const_Common.GetDataString(60264), BindAndLogOut));
                    }
                    else
                    {
                        // BINDERRORMESSAGE is indexed by Result and used directly as the message
                        // text, without a GetDataString lookup.
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.BINDERRORMESSAGE[RobotInfo.Result], "[FFFF00]", 1);
                    }
                    break;
            }
        }

        vObject.Dispose();
    }
   
    /// <summary>
    /// Runs from the success dialog's button. If Account.txt can't be loaded it returns before
    /// logging out.
    /// </summary>
    void BindAndLogOut(object vObject)
    
    {
        string zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";
        string zFileName = "Account.txt";
        byte[] zBuffer = Tools.Load(zPath, zFileName, 0);
        if (zBuffer == null)
        {
            return;
        }
        rLoginInfo[] zLoginInfoAry = Tools.DeserializeObject<rLoginInfo[]>(Encoding.UTF8.GetString(zBuffer));
                                

        List<rLoginInfo> zLoginInfoList = new List<rLoginInfo>();
        for (int i = 0; i < zLoginInfoAry.Length; i++)
        {
            // Entries of type NONE and QUICK are dropped, and every other saved login is carried
            // over.
            if (zLoginInfoAry[i].LoginType != eLoginType.NONE && zLoginInfoAry[i].LoginType != eLoginType.QUICK)
            {
                zLoginInfoList.Add(zLoginInfoAry[i]);
            }
        }

      
        // The new COMMON entry stores the phone number as the account and the server time as an
        // OLE Automation date, a double that counts days since 1899-12-30.
        rLoginInfo zInfo = new rLoginInfo(mPhoneNumber.text, mNew_Password.text, GameInfo.RoleMgr.IP, eLoginType.COMMON,
             GameInfo.GameMgr.ServerTime.ToOADate());
        zLoginInfoList.Add(zInfo);

        string zStr = Tools.SerializeObject(zLoginInfoList.ToArray());
        byte[] zSaveBuffer = System.Text.Encoding.UTF8.GetBytes(zStr);
        // Overwrites the whole file with the filtered list plus the new entry, then logs out so
        // the player can sign in with it.
        Tools.Save(zPath, zFileName, System.Text.Encoding.UTF8.GetBytes(zStr), 0);
        GameInfo.GameMgr.Logout(null);          
    }
    /// <summary>
    /// Clears an input when it is clicked while still showing its hint. An input not found in
    /// mAry_Input leaves zDefStr empty and is left untouched.
    /// </summary>
    void Button_Input(object vObject)
    {
        UIInput zInput = (UIInput)vObject;
        string zDefStr = string.Empty;
        for (int i = 0; i < mAry_Input.Length; i++)
        {
            if (mAry_Input[i] == zInput)
            {
                zDefStr = mAry_DefaultStr[i];
                break;
            }
        }
        if (zInput.value != zDefStr || zDefStr == string.Empty)
        {
            return;
        }
        zInput.value = string.Empty;
    }
    /// <summary>
    /// Runs every frame. Inputs showing their hint are drawn gray and others white, and an empty
    /// input that isn't focused gets its hint back. A null array skips the whole pass.
    /// </summary>
    void UpdateInput(UIInput[] zInput)
    {
        if (zInput == null)
        {
            return;
        }
        for (int i = 0; i < zInput.Length; i++)
        {
            if (zInput[i].value == mAry_DefaultStr[i])
            {
                zInput[i].activeTextColor = Color.gray;
                try
                {
                    zInput[i].transform.Find("Label").GetComponent<UILabel>().color = Color.gray;
                }
                catch
                {
                    // A missing Label child or UILabel ends the loop, so later inputs aren't
                    // updated that frame.
                    break;
                }

            }
            else
            {
                zInput[i].activeTextColor = Color.white;
            }
            if (zInput[i].value == string.Empty && !zInput[i].isSelected)
            {
                zInput[i].value = mAry_DefaultStr[i];
            }
        }
    }
    /// <summary>
    /// Counts length with Tools.GetStringLength and accepts 5 to 12, a narrower range than the 6–18
    /// rule in Button_Confirm.
    /// </summary>
    bool CheckPassword(string zStr, string zDef)
    {
        if (zStr == zDef)
        {
            GameInfo.BubbleMsgMgr.AddMsg("请输入密码", "[FFFF00]", 1);
            return false;
        }
        if (Tools.GetStringLength(zStr) < 5 || Tools.GetStringLength(zStr) > 12)
        {
            GameInfo.BubbleMsgMgr.AddMsg("密码长度不正确", "[FFFF00]", 1);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns null when the input isn't in mAry_Input, unlike Button_Input, which falls back to an
    /// empty string.
    /// </summary>
    string GetInputDefValue(UIInput zInput)
    {
        for (int i = 0; i < mAry_Input.Length; i++)
        {
            if (mAry_Input[i] == zInput)
            {
                return mAry_DefaultStr[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Called after BuildUI has set the referrer hint, so a saved promotion code replaces it. A
    /// missing file leaves the hint in place.
    /// </summary>
    void LoadPromtionCode()
    {
        string zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string zFileName = "PromotionCode.txt";

        byte[] zBuffer = Tools.Load(zPath, zFileName, 0);
        if (zBuffer == null)
        {
            return;
        }

        rTransRecord PromotionCode = Tools.DeserializeObject<rTransRecord>(Encoding.UTF8.GetString(zBuffer));

        // Sets the UIInput's value on the RefferID input node rather than the label, and it uses
        // the record's PlayerName as the referrer.
        FindChild("Panel_Register/Register/RefferID/input/").GetComponent<UIInput>().value = PromotionCode.PlayerName;
    }

}
