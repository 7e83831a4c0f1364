/*
 * Drives a phone-binding dialog. BuildUI loads the panel from the lobby bundle, caches its child
 * widgets, localizes the labels and wires the buttons. It then shows the keeper-name page when the
 * passed value is 2, and the phone-number page otherwise. Button_GetAuth confirms the number, and
 * GetAuth sends a "Get" request through PhoneAuthCode_SQL; on success GoAuth slides to the code
 * page and starts a 300-second countdown that Update ticks down before re-enabling the back
 * button. Button_PhoneCheck sends a "Check" request, while Update polls
 * Const_Common.CheckIsPhoneAuth every frame and closes the dialog once it reports true. Widget
 * references are set in BuildUI and cleared in CloseUI, so every handler relies on BuildUI having
 * run first.
 */
using System.Collections;
using UnityEngine;
using LanmeLor.Memory;

public class TUI_PhoneAuth : TUI_Base
{
    /// <summary>
    /// Holds the build argument. BuildUI later unboxes it as int, so it must be a boxed int or that
    /// cast throws.
    /// </summary>
    private object mValue;
    /// <summary>
    /// Length of the back-button lockout in seconds after a code request; Update counts mBackTime
    /// down from this value using Time.deltaTime.
    /// </summary>
    private const float WAITAUTHTIME = 300;
    /// <summary>
    /// Remaining lockout seconds; zero or less means no countdown is running.
    /// </summary>
    private float mBackTime;

    #region UI
    private GameObject mPanel_PhoneAuth;

    private GameObject mObj_GetAuth;                    // 獲取驗證瑪物件
    private GameObject mObj_SendAuth;                   // 發送驗證碼物件

    private GameObject mObj_KeeperAuth;                 // 聯盟以升級分紅修改物件

    private UIButton mButton_Back;                      // 返回按鈕
    private UILabel mLabel_Back;                        // 返回提示訊息
    private UILabel mLabel_Hint;                        // 輸入手機訊息
    private UILabel mLabel_Send;                        // 輸入密碼訊息

    private UIInput mInput_PhoneNum;                    // 輸入手機號碼
    private UIInput mInput_AuthCode;                    // 輸入驗證碼

    private UIInput mInput_Name;                        // 輸入代理名稱(聯盟)
    private UILabel mLable_Title;                       // 標題

    private UIPopupList mPopupList_Country;

    private const int COUNTRY_TAIWAN = 0;
    private const int COUNTRY_HONGKONG = 1;
    private const int COUNTRY_MACAU = 2;
    /// <summary>
    /// Dialing prefixes indexed by the COUNTRY_ constants, so popup index 1 yields "852".
    /// GetPhoneNumStr reads this array without a range check, so the index must be 0..2.
    /// </summary>
    private static string[] COUNTRY_PHONEHEAD = new string[] { "886", "852", "853" };
    /// <summary>
    /// String-table IDs for the phone-entry hint, one per country, indexed like COUNTRY_PHONEHEAD
    /// by UpdateHint.
    /// </summary>
    private static ushort[] STRING_COUNTRY = new ushort[]{1001, 1002, 1003};
    /// <summary>
    /// String-table IDs for the send-page hint, read by UpdateHint with the same popup index.
    /// </summary>
    private static ushort[] STRING_SENDHINT = new ushort[]{1004, 0, 0};

    #endregion

    public TUI_PhoneAuth(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_PhoneAuth = null;

        mObj_GetAuth = null;
        mObj_SendAuth = null;
        mObj_KeeperAuth = null;

        mButton_Back = null;
        mLabel_Back = null;
        mLabel_Hint = null;
        mLabel_Send = null;

        mInput_PhoneNum = null;
        mInput_AuthCode = null;
        mInput_Name = null;

        mPopupList_Country = null;
    }

    public override void CloseUI()
    {
        // Drops every cached widget reference before the base close runs, so any handler invoked
        // afterwards sees null fields.
        mPanel_PhoneAuth = null;

        mObj_GetAuth = null;
        mObj_SendAuth = null;
        mObj_KeeperAuth = null;

        mButton_Back = null;
        mLabel_Back = null;
        mLabel_Hint = null;
        mLabel_Send = null;

        mInput_PhoneNum = null;
        mInput_AuthCode = null;
        mInput_Name = null;

        mPopupList_Country = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        mValue = vValue;

        TResObject vObject = new TResObject();

        yield return mUIMgr.Mono.StartCoroutine(CreateMask());

        string sBundlePath = string.Empty;
        mUIMgr.ShowLoading(mShell, true);

        sBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);

        // Loads Panel_PhoneAuth into vObject. The coroutine is awaited so the panel exists before
        // the lookups below.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(sBundlePath, ("Panel_" + "PhoneAuth"), vObject));
        mPanel_PhoneAuth = vObject.Obj as GameObject;
        if (mPanel_PhoneAuth != null)
        {
            AddToBone(mPanel_PhoneAuth, "", eBone.Orginal);

            // These Find paths must match the panel hierarchy. A missing child makes the
            // .gameObject or GetComponent call throw here.
            mObj_GetAuth = mPanel_PhoneAuth.transform.Find("Phone").gameObject;
            mObj_SendAuth = mPanel_PhoneAuth.transform.Find("AuthCode").gameObject;
            mObj_KeeperAuth = mPanel_PhoneAuth.transform.Find("Keeper").gameObject;

            mButton_Back = mPanel_PhoneAuth.transform.Find("AuthCode/Button_Back").GetComponent<UIButton>();
            mLabel_Back = mPanel_PhoneAuth.transform.Find("AuthCode/Button_Back/Label").GetComponent<UILabel>();
            mLabel_Hint = mPanel_PhoneAuth.transform.Find("Phone/Label_Hint").GetComponent<UILabel>();
            mLabel_Send = mPanel_PhoneAuth.transform.Find("AuthCode/Label_Send").GetComponent<UILabel>();

            mInput_PhoneNum = mPanel_PhoneAuth.transform.Find("Phone/Input_Phone").GetComponent<UIInput>();
            mInput_AuthCode = mPanel_PhoneAuth.transform.Find("AuthCode/Input_AuthCode").GetComponent<UIInput>();
            mInput_Name = mPanel_PhoneAuth.transform.Find("Keeper/Input_Name").GetComponent<UIInput>();

            mPopupList_Country = mPanel_PhoneAuth.transform.Find("Phone/CountryList").GetComponent<UIPopupList>();

            mLable_Title = mPanel_PhoneAuth.transform.Find("Title/Value").GetComponent<UILabel>();

            // SetWords reads mObj_GetAuth, mObj_SendAuth and mObj_KeeperAuth, so it must run after
            // the lookups above.
            SetWords();

            // Both Close and the Keeper Cancel button route to Button_Close. Button_SendAuth maps
            // to Button_PhoneCheck, which submits the entered code.
            OnUIClick("Panel_PhoneAuth/Phone/Button_GetAuth", new OnUIClickEvent(Button_GetAuth),null);
            OnUIClick("Panel_PhoneAuth/Phone/Button_GoAuth", new OnUIClickEvent(Button_GoAuth), null);
            OnUIClick("Panel_PhoneAuth/AuthCode/Button_SendAuth", new OnUIClickEvent(Button_PhoneCheck), null);
            OnUIClick("Panel_PhoneAuth/AuthCode/Button_Back", new OnUIClickEvent(Button_Back), null);
            OnUIClick("Panel_PhoneAuth/Button_Close", new OnUIClickEvent(Button_Close), null);
            OnUIClick("Panel_PhoneAuth/Keeper/Button_GetAuth", new OnUIClickEvent(Button_KeeperAuth), null);
            OnUIClick("Panel_PhoneAuth/Keeper/Button_Cancel", new OnUIClickEvent(Button_Close), null);
        }

        SetEventMask(mPanel_PhoneAuth);
        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        // 判斷是否為聯盟更換分紅係數
        if ((int)mValue == 2)
        {
            // Value 2 moves the phone page off-screen to x=1000 and brings the keeper page to the
            // origin. This branch needs the panel to have loaded, because these widget fields are
            // only set inside the block above.
            mObj_GetAuth.transform.localPosition = new Vector3(1000, 0, 0);
            mObj_KeeperAuth.transform.localPosition = Vector3.zero;

            // Replaces the default title that SetWords wrote with the keeper-specific string.
            mLable_Title.text = Const_Common.GetDataString(60224);
        }
        else
        {
            // Any other value shows the phone page; the code page and keeper page keep the
            // positions they have in the prefab.
            mObj_GetAuth.transform.localPosition = Vector3.zero;

            mLable_Title.text = Const_Common.GetDataString(45120);
        }

        vObject.Dispose();
    }

    // 設定文字
    private void SetWords()
    {
        // Writes the default title; BuildUI replaces it when the keeper page is shown.
        mPanel_PhoneAuth.transform.Find("Title/Value").GetComponent<UILabel>().text = Const_Common.GetDataString(45120);

        mObj_GetAuth.transform.Find("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45121);
        // MakePixelPerfect resizes the label widget to fit the newly assigned text.
        mObj_GetAuth.transform.Find("Label").GetComponent<UILabel>().MakePixelPerfect();
        mObj_GetAuth.transform.Find("Button_GetAuth/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45122);
        mObj_GetAuth.transform.Find("Button_GoAuth/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45123);

        mPanel_PhoneAuth.transform.Find("Memo/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45124);

        mObj_SendAuth.transform.Find("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45125);
        mObj_SendAuth.transform.Find("Button_SendAuth/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45088);
        mObj_SendAuth.transform.Find("Button_Back/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45126);

        mObj_KeeperAuth.transform.Find("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45127);
        mObj_KeeperAuth.transform.Find("Button_GetAuth/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45122);
        mObj_KeeperAuth.transform.Find("Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45128);
    }

    public override void Update()
    {
        // 判斷介面是否存在，不存在則跳回
        if (mShell == null)
            return;

        // 倒數計時
        if (mBackTime > 0)
        {
            // Each frame subtracts the elapsed time and shows the truncated seconds, so 299.7
            // displays as (299). Once the value drops below zero it is clamped to 0 and the back
            // button is re-enabled.
            mBackTime -= Time.deltaTime;
            mLabel_Back.text = Const_Common.GetDataString(45129) + "(" + (int)mBackTime + ")";
            if (mBackTime < 0)
            {
                mBackTime = 0;
                SetButtonBackState(true);
            }
        }

        // 偵測是否驗證成功
        if (Const_Common.CheckIsPhoneAuth())
        {
            // Success is polled every frame. The message's OK button calls Button_OK, and
            // PhoneAuthSuccess closes this dialog right afterwards.
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, 
                new rUI_OneBtnMsg("", Const_Common.GetDataString(45130), Const_Common.GetDataString(40001), new OnUIClickEvent(Button_OK), false));

            PhoneAuthSuccess();            
        }

        // Hints are refreshed every frame so that a country change in the popup shows immediately.
        UpdateHint();
    }

    // 更新提示訊息
    void UpdateHint()
    {
        // GetIndex returns -1 if the popup value is not among its items, and then the array reads
        // below throw.
        int index = GetIndex();

        if (mLabel_Hint != null)
            mLabel_Hint.text = GameInfo.DataMgr.Data_String.GetTextByID(STRING_COUNTRY[index], 1);

        if (mLabel_Send != null)
            mLabel_Send.text = GameInfo.DataMgr.Data_String.GetTextByID(STRING_SENDHINT[index], 1);

    }


    // 設定返回按鈕狀態
    private void SetButtonBackState(bool vOpen)
    {
        // Disabling also arms the countdown at WAITAUTHTIME. Enabling leaves mBackTime untouched;
        // Update calls it only after clamping the timer to 0.
        if (!vOpen)
        {
            mButton_Back.isEnabled = false;
            mLabel_Back.color = Color.gray;
            mBackTime = WAITAUTHTIME;
        }
        else
        {
            mButton_Back.isEnabled = vOpen;
            mLabel_Back.color = Color.white;
        }
    }

    // 取得完整格式手機號碼
    string GetPhoneNum(int iCountryId, string iPhoneNum)
    {
        // 臺灣手機號碼處理
        if (iCountryId == COUNTRY_TAIWAN)
        {
            // Accepts three Taiwan forms and normalizes them to 10 digits starting with 0.
            // "886912345678" (12 chars) becomes "0912345678", "0912345678" is kept as is, and
            // "912345678" gets a 0 prefix.
            if (iPhoneNum.Length == 12 && iPhoneNum.Substring(0, 3) == "886")
            {
                return string.Format("0{0}", iPhoneNum.Substring(3, iPhoneNum.Length - 3));
            }
            else if (iPhoneNum.Length == 10 && iPhoneNum.Substring(0, 1) == "0")
            {
                return string.Format("{0}", iPhoneNum);
            }
            else if (iPhoneNum.Length == 9 && iPhoneNum.Substring(0, 1) == "9")
            {
                return string.Format("0{0}", iPhoneNum);
            }
        }
        // 香港、澳門號碼處理
        else if (iCountryId == COUNTRY_HONGKONG || iCountryId == COUNTRY_MACAU)
        {
            // Hong Kong and Macau numbers are accepted only at exactly 8 characters and are
            // returned unchanged.
            if (iPhoneNum.Length == 8)
            {
                return string.Format("{0}", iPhoneNum);
            }
        }
        // An empty string signals an unrecognized format, including any country index outside the
        // three constants.
        return "";
    }

    // 取得顯示用帶有區域碼的手機號碼
    string GetPhoneNumStr(int iCountryId, string iPhoneNum)
    {
        // The index goes straight into COUNTRY_PHONEHEAD, so it must be 0..2.
        string phoneHead = COUNTRY_PHONEHEAD[iCountryId];
        string phoneNum = GetPhoneNum(iCountryId, iPhoneNum);

        if(phoneNum == "")
            return "";

        // For example, index 0 with "912345678" yields "(+886) 0912345678".
        return string.Format("(+{0}) {1}", phoneHead, phoneNum);
    }

    int GetIndex()
    {
        int index = 0;
        if (mPopupList_Country != null)
            index = mPopupList_Country.items.IndexOf(mPopupList_Country.value);

        return index;
    }

    void Button_GetAuth(object vObject)
    {
        int index = GetIndex();
        string phoneNum = mInput_PhoneNum.value;

        // Empty input shows a yellow bubble. Otherwise a confirm dialog quotes the raw input, not
        // the GetPhoneNum form, and runs GetAuth on confirm.
        if (phoneNum == "")
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(45131), "[FFFF00]");
        }
        else
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg("", string.Format(Const_Common.GetDataString(45132), phoneNum), 0, new OnUIClickEvent(GetAuth), null, Const_Common.GetDataString(40028), Const_Common.GetDataString(40029), false, 0f));
    }

    void GetAuth(object vObject)
    {
        int index = GetIndex();
        string phoneNum = mInput_PhoneNum.value;

        // Sends the raw input text as the phone number. PhoneAuthCode_SQL switches to the code
        // page only when the server answers 0.
        GameInfo.CoroutineMgr.StartCoroutine(PhoneAuthCode_SQL(phoneNum, "Get", ""));

        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    // 點選【傳送驗證碼】鈕
    void Button_GoAuth(object vObject)
    {
        // Goes straight to the code page without a request, and arms the back-button countdown the
        // same way a successful request does.
        GoAuth();
    }

    // 偵測手機號碼驗證碼是否正確
    void Button_PhoneCheck(object vObject)
    {
        string phoneNum = mInput_PhoneNum.value;
        string authCode = mInput_AuthCode.value;

        // The "Check" result handling only reports errors; success is picked up by the
        // CheckIsPhoneAuth poll in Update.
        GameInfo.CoroutineMgr.StartCoroutine(PhoneAuthCode_SQL(phoneNum, "Check", authCode));
    }

    // 返回
    void Button_Back(object vObject)
    {        
        // Reverses GoAuth: the code page slides off to x=1000 and the phone page returns to the
        // origin over 0.25 s. The back button stays disabled until the countdown expires.
        TweenPosition.Begin(mObj_SendAuth, 0.25f, new Vector3(1000, 0, 0));
        TweenPosition.Begin(mObj_GetAuth, 0.25f, new Vector3(0, 0, 0));
    }

    // 聯盟取得驗證碼
    void Button_KeeperAuth(object vObject)
    {
        string keeperName = mInput_Name.value;

        // 將代理名稱送給Server做處理
        ByteArrayBuffer temp = new ByteArrayBuffer();
        // Writes the name into the buffer as a byte string and sends it with message codes 239 and
        // 11; no reply is handled in this class.
        temp.WriteStringByByte(keeperName);
        GameInfo.NetMgr.SendMessage(239, 11, temp);
    }

    // 關閉
    void Button_Close(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.PhoneAuth);
    }
    
    // 綁定成功
    void PhoneAuthSuccess()
    {
        int index = GetIndex();
        // Returns without closing when CloseUI has already cleared the input field.
        if (mInput_PhoneNum == null)
            return;

        string phoneNum = GetPhoneNumStr(index, mInput_PhoneNum.value);

        GameInfo.UIMgr.CloseUI(eUI.PhoneAuth);
    }

    // 接收認證碼
    IEnumerator PhoneAuthCode_SQL(string vPhoneNum, string vAction, string vAuthCode)
    {
        TResObject vObject = new TResObject();

        string vAccount = (string)GameInfo.RoleMgr.Base.Account;
        // The hash input concatenates player ID, phone number, action and a fixed key string; its
        // MD5 goes into the Hash query field.
        string vHash = string.Format("{0}{1}{2}{3}", GameInfo.RoleMgr.Base.PlayerID, vPhoneNum, vAction, "PHONEAUTH_HASH_KEY_PLACEHOLDER");

        // The phone number and auth code are URL-escaped, while the action and hash are inserted
        // as they are. Password and RefferID are sent empty.
        string vPath = string.Format("http://{0}/CAdmin/slotapi/PhoneCheck.aspx?PlayerID={1}&PhoneNum={2}&Action={3}&AuthCode={4}&Hash={5}&Password={6}&RefferID={7}", GameInfo.GameMgr.GetWebServerIP(),
                                GameInfo.RoleMgr.Base.PlayerID, System.Uri.EscapeDataString(vPhoneNum), vAction, System.Uri.EscapeDataString(vAuthCode), Extension.ToMD5(vHash), string.Empty, string.Empty);

        Debug.Log("vPath:" + vPath);

        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));

        if (vObject.IsErr == false)
        {
            // Result 0 means success for every action. Any other value indexes
            // Const_Common.PHONEAUTHMESSAGE to pick the bubble text.
            rResult result = Tools.DeserializeObject<rResult>(vObject.Text);

            Debug.Log(result.Result);

            switch (vAction)
            {
                case "Get":  // 獲取驗證碼
                    if (result.Result == 0)
                        GoAuth();
                    else
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[result.Result]), "[FFFF00]");
                    break;
                case "Check":    // 確認驗證碼
                    if (result.Result != 0)
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[result.Result]), "[FFFF00]");
                    break;
                case "InteralTest":  // 留存IP測試
                    if (result.Result != 0)
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[result.Result]), "[FFFF00]");
                    break;
            }
        }

        // Disposed whether or not the request failed; a failed request shows no message.
        vObject.Dispose();
        yield break;
    }

    // 跳轉到認證畫面
    void GoAuth()
    {
        // The phone page slides left to x=-1000 and the code page moves to (0,-20) over 0.25 s.
        // The back button is then locked for WAITAUTHTIME seconds.
        TweenPosition.Begin(mObj_GetAuth, 0.25f, new Vector3(-1000, 0, 0));
        TweenPosition.Begin(mObj_SendAuth, 0.25f, new Vector3(0, -20, 0));
        SetButtonBackState(false);
    }

    // 確認驗證成功並更新狀態
    void Button_OK(object vObject)
    {
        // Refreshes the role's phone-auth state in a coroutine, then closes the success message
        // box.
        GameInfo.CoroutineMgr.StartCoroutine(GameInfo.RoleMgr.GetPhoneAuth());
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
    }
}
