/*
 * Runs the insurance box window, where the player moves money between their own balance and a box
 * balance, and sets, enters or changes the box password. BuildUI loads the panel, binds its
 * widgets and buttons, picks which password sub-panel to show, then opens on the save stage. The
 * slider and the amount input drive each other through Finish and changeSlider, each pausing the
 * other's listener while it writes. Each button sends a request and keeps the pending amount or
 * password in a field; the matching Rcv_ handler commits that value to GameInfo.RoleMgr and the
 * labels only when the reply's first byte is 0.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// Tracks the active stage (save, take or password change) and the widgets for each, so button
/// handlers and server replies act on the same state.
/// </summary>
public class TUI_InsuranceBox : TUI_Base
{
    //*************变量定义开始
    private GameObject mPanel_InsuranceBox = null;

    private byte mStage;//0-None 1-Save 2-Take 3-Passwd
    /// <summary>
    /// Amount sent by the last save or take request; the reply handlers add or subtract it once the
    /// server confirms.
    /// </summary>
    private int mTempMoney;

    private UISlider mInsuranceBoxSlider = null;

    private UISprite mSaveSprite = null;
    private UIButton mSaveBtn = null;
    private UISprite mTakeSprite = null;
    private UIButton mTakeBtn = null;
    private UISprite mPasswdSprite = null;
    private UIButton mPasswdBtn = null;
    private UISprite mArrowSprite = null;
    private UIButton mSetBtn = null;
    private GameObject mPanel_Box = null;
    private GameObject mPanel_Passwd = null;
    private UIButton mConfirm = null;
    private UIButton mCancel = null;
    private UIInput mOldPasswd = null;
    private UILabel mOldPasswdLabel = null;
    private UIInput mNewPasswd = null;
    private UILabel mNewPasswdLabel = null;
    private UIInput mNewPasswdCheck = null;
    private UILabel mNewPasswdCheckLabel = null;
    private GameObject mMaxMoney = null;
    private UILabel mArrowLabel = null;
    private UILabel mMoneyA = null;
    private UILabel mMoneyB = null;
    private UILabel mMoneyC = null;
    private UIInput mMoneyCInput = null;
    private UISlider mSlider;

    //密碼介面
    private GameObject mPanel_Password = null;
    private GameObject mPanel_InitPassword = null;
    private GameObject mPanel_InputPassword = null;
    private UIInput mInitPasswordValue = null;
    private UILabel mInitPasswordLabel = null;
    private UIInput mInitAgaginValue = null;
    private UILabel mInitAgagindLabel = null;
    private UIInput mInputPasswordValue = null;
    private UILabel mInputPasswordLabel = null;

    /// <summary>
    /// Password sent by the last init, input or change request, kept until a reply with status 0
    /// copies it into GameInfo.RoleMgr.BoxPassword.
    /// </summary>
    private string mTempPassword = string.Empty;

    /// <summary>
    /// Hint text shown in every password field; comparing an input's value against it is how the
    /// code tells an untouched field from a typed one.
    /// </summary>
    private string minitPassword = "6-12位英文数字/数字";
    /// <summary>
    /// Set by Button_Input to the index of the chosen field.
    /// </summary>
    private int mSelectIndex = -1;
    //*************变量定义结束

    #region
    //构造函数
    public TUI_InsuranceBox(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        // Clears the widget references so nothing points at a panel before BuildUI has loaded one.
        mPanel_InsuranceBox = null;
        mPanel_Password = null;
        mPanel_InitPassword = null;
        mPanel_InputPassword = null;

        mNewPasswdLabel = null;
        mNewPasswdCheckLabel = null;
        mSlider = null;
        mOldPasswdLabel = null;

        mInitPasswordValue = null;
        mInitPasswordLabel = null;

        mInitAgaginValue = null;
        mInitAgagindLabel = null;

        mInputPasswordValue = null;
        mInputPasswordLabel = null;

        mMaxMoney = null;
    }

    public override void CloseUI()
    {
        // Drops every widget reference before the base close, so no handler keeps using the old
        // panel.
        mPanel_InsuranceBox = null;
        mPanel_Password = null;
        mPanel_InitPassword = null;
        mPanel_InputPassword = null;
        mOldPasswdLabel = null;
        mNewPasswdLabel = null;
        mNewPasswdCheckLabel = null;
        mSlider = null;
        mInitPasswordValue = null;
        mInitPasswordLabel = null;
        mInitAgaginValue = null;
        mInitAgagindLabel = null;
        mInputPasswordValue = null;
        mInputPasswordLabel = null;
        mMaxMoney = null;
        base.CloseUI();
    }

    //ui build
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // The shell is stored first because loading, depth and event-mask calls below all take it.
        mShell = vShell;
        rUI_Shop vParamInfo = (rUI_Shop)(object)vValue;
        mUIMgr.ShowLoading(mShell);

        TResObject vObject = new TResObject();
        // The mask coroutine finishes before the bundle is loaded, so it is in place before the
        // panel appears.
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string vBundleName = null;
        vBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        // Waits for the lobby bundle load; the result comes back through vObject.Obj and is null
        // if nothing was loaded, in which case all widget binding below is skipped.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Panel_InsuranceBox", vObject));
        mPanel_InsuranceBox = vObject.Obj as GameObject;
        if (mPanel_InsuranceBox != null)
        {
            AddToBone(mPanel_InsuranceBox, "");

            mInsuranceBoxSlider = FindChild("Panel_InsuranceBox/Panel_Box/Slider").GetComponent<UISlider>();
            mInsuranceBoxSlider.value = 0;
            // Moving the slider runs Finish, which turns the slider fraction into an amount.
            EventDelegate.Add(mInsuranceBoxSlider.onChange, Finish);
            mMoneyA = FindChild("Panel_InsuranceBox/Panel_Box/MoneyA/Money").GetComponent<UILabel>();
            // Wallet and box labels start from GameInfo.RoleMgr; later arithmetic in Finish,
            // changeSlider and the reply handlers parses these label texts back into ints.
            mMoneyA.text = GameInfo.RoleMgr.GMoney.ToString();
            mMoneyC = FindChild("Panel_InsuranceBox/Panel_Box/MoneyC/Input/Label").GetComponent<UILabel>();
            mMoneyC.text = "0";
            mMoneyB = FindChild("Panel_InsuranceBox/Panel_Box/MoneyB/Money").GetComponent<UILabel>();
            mMoneyB.text = GameInfo.RoleMgr.BoxMoney.ToString();
            mMoneyCInput = FindChild("Panel_InsuranceBox/Panel_Box/MoneyC/Input").GetComponent<UIInput>();
            mMoneyCInput.value = "0";
            // Typing an amount runs changeSlider, which clamps it and moves the slider to match.
            EventDelegate.Add(mMoneyCInput.onChange, changeSlider);

            mSaveSprite = FindChild("Panel_InsuranceBox/SaveBtn/Background").GetComponent<UISprite>();
            mSaveBtn = FindChild("Panel_InsuranceBox/SaveBtn").GetComponent<UIButton>();
            mTakeSprite = FindChild("Panel_InsuranceBox/TakeBtn/Background").GetComponent<UISprite>();
            mTakeBtn = FindChild("Panel_InsuranceBox/TakeBtn").GetComponent<UIButton>();
            mPasswdSprite = FindChild("Panel_InsuranceBox/PasswdBtn/Background").GetComponent<UISprite>();
            mPasswdBtn = FindChild("Panel_InsuranceBox/PasswdBtn").GetComponent<UIButton>();
            mArrowSprite = FindChild("Panel_InsuranceBox/Panel_Box/Arrow").GetComponent<UISprite>();
            mArrowLabel = FindChild("Panel_InsuranceBox/Panel_Box/LabelC").GetComponent<UILabel>();
            mSetBtn = FindChild("Panel_InsuranceBox/Panel_Box/SetBtn").GetComponent<UIButton>();

            mConfirm = FindChild("Panel_InsuranceBox/Panel_Passwd/Confirm_Btn").GetComponent<UIButton>();
            OnUIClick(mConfirm.gameObject, Button_Confirm);
            mCancel = FindChild("Panel_InsuranceBox/Panel_Passwd/Cancel_Btn").GetComponent<UIButton>();
            OnUIClick(mCancel.gameObject, Button_Cancel);

            mPanel_Passwd = FindChild("Panel_InsuranceBox/Panel_Passwd");
            mOldPasswd = FindChild("Panel_InsuranceBox/Panel_Passwd/OldPasswd/input").GetComponent<UIInput>();
            mOldPasswdLabel = FindChild("Panel_InsuranceBox/Panel_Passwd/OldPasswd/input/Label").GetComponent<UILabel>();
            // Each password field's label starts as the hint text; CheckPassword and UpdateInput
            // compare against it.
            mOldPasswdLabel.text = minitPassword;
            mNewPasswd = FindChild("Panel_InsuranceBox/Panel_Passwd/NewPasswd/input").GetComponent<UIInput>();
            mNewPasswdLabel = FindChild("Panel_InsuranceBox/Panel_Passwd/NewPasswd/input/Label").GetComponent<UILabel>();
            mNewPasswdLabel.text = minitPassword;
            mNewPasswdCheck = FindChild("Panel_InsuranceBox/Panel_Passwd/NewPasswdCheck/input").GetComponent<UIInput>();
            mNewPasswdCheckLabel = FindChild("Panel_InsuranceBox/Panel_Passwd/NewPasswdCheck/input/Label").GetComponent<UILabel>();
            mNewPasswdCheckLabel.text = minitPassword;

            // Same path as mInsuranceBoxSlider, so both fields refer to one slider; Button_Max and
            // ResetBox write through this one.
            mSlider = FindChild("Panel_InsuranceBox/Panel_Box/Slider").GetComponent<UISlider>();

            mPanel_Password = FindChild("Panel_InsuranceBox/Panel_Password").gameObject;
            mPanel_InitPassword = FindChild("Panel_InsuranceBox/Panel_Password/InitPassword").gameObject;
            mPanel_InputPassword = FindChild("Panel_InsuranceBox/Panel_Password/InputPassword").gameObject;
            mMaxMoney = FindChild("Panel_InsuranceBox/Button_Max").gameObject;

            mInitPasswordValue = FindChild("Panel_InsuranceBox/Panel_Password/InitPassword/Password0/Input").GetComponent<UIInput>();
            mInitPasswordLabel = FindChild("Panel_InsuranceBox/Panel_Password/InitPassword/Password0/Input/Label").GetComponent<UILabel>();
            mInitPasswordLabel.text = minitPassword;

            mInitAgaginValue = FindChild("Panel_InsuranceBox/Panel_Password/InitPassword/Password1/Input").GetComponent<UIInput>();
            mInitAgagindLabel = FindChild("Panel_InsuranceBox/Panel_Password/InitPassword/Password1/Input/Label").GetComponent<UILabel>();
            mInitAgagindLabel.text = minitPassword;

            mInputPasswordValue = FindChild("Panel_InsuranceBox/Panel_Password/InputPassword/Password0/Input").GetComponent<UIInput>();
            mInputPasswordLabel = FindChild("Panel_InsuranceBox/Panel_Password/InputPassword/Password0/Input/Label").GetComponent<UILabel>();
            mInputPasswordLabel.text = minitPassword;

            OnUIClick("Panel_InsuranceBox/SaveBtn", Button_Save);
            OnUIClick("Panel_InsuranceBox/TakeBtn", Button_Take);
            OnUIClick("Panel_InsuranceBox/PasswdBtn", Button_Passwd);
            OnUIClick("Panel_InsuranceBox/Panel_Box/SetBtn", Button_Set);
            // The back button closes the whole window, as do the cancel buttons on both password
            // sub-panels.
            OnUIClick("Panel_InsuranceBox/Button_Back", Button_Close, (byte)0);
            OnUIClick("Panel_InsuranceBox/Button_Max", Button_Max);
            OnUIClick("Panel_InsuranceBox/Panel_Password/InitPassword/Button_Cancel", Button_Close);
            OnUIClick("Panel_InsuranceBox/Panel_Password/InputPassword/Button_Cancel", Button_Close);
            OnUIClick("Panel_InsuranceBox/Panel_Password/InitPassword/Button_Submit", Button_InitPasswordSubmit);
            OnUIClick("Panel_InsuranceBox/Panel_Password/InputPassword/Button_Submit", Button_InputPasswordSubmit);

            mPanel_Box = FindChild("Panel_InsuranceBox/Panel_Box");

            // Chooses the password sub-panel: with no password set, type 1 hides the input panel
            // so the init panel stays; with a password set but not yet entered, type 2 hides the
            // init panel so the input panel stays; once entered, type 0 hides the whole password
            // panel.
            if (!Const_Common.CheckIsPasswordInit())
            {
                SetPanelPassword(1);
            }
            else
            {
                if (!GameInfo.RoleMgr.IsInputBoxPassword)
                {
                    SetPanelPassword(2);
                }
                else
                {
                    SetPanelPassword(0);
                }
            }
        }

        SetEventMask(mPanel_InsuranceBox);
        SetDepth(mShell);
        // Loading is hidden only after the mask, depth and bundle object disposal steps, whether
        // or not the panel loaded.
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();

        //默认储蓄
        this.Button_Save(null);
    }

    public override void Update()
    {
        base.Update();
        // Runs the password refresh every frame after the base update.
        this.UpdatePassword();
    }

    //函数************************************************
    //*************************************************

    //滑桿变动
    private void Finish()
    {
        // Removes changeSlider while the input is written, otherwise writing the input would call
        // changeSlider, which writes the slider and calls back into Finish.
        EventDelegate.Remove(mMoneyCInput.onChange, changeSlider);
        int money = 0;
        // In the save stage the amount is the wallet times the slider fraction, cut down by the
        // int cast: a wallet of 1000 at 0.25 gives 250, and 333 at 0.5 gives 166.
        if (mStage == 1)
        {
            money = Int32.Parse(mMoneyA.text);
            mMoneyC.text = ((int)(GameInfo.RoleMgr.GMoney * mInsuranceBoxSlider.value)).ToString();
            mMoneyCInput.value = mMoneyC.text;
        }
        if (mStage == 2)
        {
            // In the take stage the amount comes from the box label instead: a box of 800 at 0.5
            // gives 400.
            money = Int32.Parse(mMoneyB.text);
            mMoneyC.text = ((int)(Int32.Parse(mMoneyB.text) * mInsuranceBoxSlider.value)).ToString();
            mMoneyCInput.value = mMoneyC.text;
        }
        // The input ends up holding money times the slider fraction; in stage 0 or 3 money stays 0
        // and the input becomes "0".
        mMoneyCInput.value = ((int)(money * mInsuranceBoxSlider.value)).ToString();
        EventDelegate.Add(mMoneyCInput.onChange, changeSlider);
    }

    private void changeSlider()
    {
        // Removes Finish while the slider is written, so setting the slider does not rewrite the
        // input being typed into.
        EventDelegate.Remove(mInsuranceBoxSlider.onChange, Finish);
        int money = 0;
        // The upper limit is the wallet label when saving and the box label when taking; in other
        // stages it stays 0.
        if (mStage == 1)
        {
            money = Int32.Parse(mMoneyA.text);
        }
        if (mStage == 2)
        {
            money = Int32.Parse(mMoneyB.text);
        }
        int temp = 0;
        // Text that does not parse as an int is ignored and the amount counts as 0; negative
        // values are raised to 0.
        try
        {
            temp = Int32.Parse(mMoneyCInput.value);
            if (temp < 0) temp = 0;
        }
        catch
        {
        }
        // Amounts above the limit are cut to it and written back to the input: typing 900 with a
        // wallet of 500 shows 500.
        if (temp > money)
        {
            temp = money;
            mMoneyCInput.value = temp.ToString();
        }
        // The slider shows amount over limit, so 200 of 500 gives 0.4; with a limit of 0 the
        // slider is set to 1 to avoid dividing by zero.
        if (money != 0)
        {
            mInsuranceBoxSlider.value = (float)temp / (float)money;
        }
        else
        {
            mInsuranceBoxSlider.value = 1;
        }

        EventDelegate.Add(mInsuranceBoxSlider.onChange, Finish);
    }

    /// <summary>
    /// Switches stage: the slider is zeroed only when the stage actually changes, the chosen tab is
    /// drawn at 256x80 and the others at 206x70, and the box panel or password panel is shown to
    /// match.
    /// </summary>
    private void SetSprite(byte iKind)
    {
        if (iKind != mStage) ResetBox();
        mStage = iKind;
        switch (iKind)
        {
            case 1:
                mSaveBtn.normalSprite = "SaveBtnA";
                mTakeBtn.normalSprite = "TakeBtnB";
                mPasswdBtn.normalSprite = "IBoxPasswdB";
                mArrowSprite.spriteName = "SaveArrow";
                mSetBtn.normalSprite = "Save";
                mArrowLabel.text = "存入数量";
                mSaveSprite.GetComponent<UIWidget>().width = 256;
                mSaveSprite.GetComponent<UIWidget>().height = 80;
                mTakeSprite.GetComponent<UIWidget>().width = 206;
                mTakeSprite.GetComponent<UIWidget>().height = 70;
                mPasswdSprite.GetComponent<UIWidget>().width = 206;
                mPasswdSprite.GetComponent<UIWidget>().height = 70;
                // Both money stages use the box panel; the Max button is turned on only when the
                // box panel is being turned on.
                if (mPanel_Passwd.activeSelf) mPanel_Passwd.SetActive(false);
                if (!mPanel_Box.activeSelf)
                {
                    mPanel_Box.SetActive(true);
                    mMaxMoney.SetActive(true);
                }
                break;

            case 2:
                mSaveBtn.normalSprite = "SaveBtnB";
                mTakeBtn.normalSprite = "TakeBtnA";
                mPasswdBtn.normalSprite = "IBoxPasswdB";
                mArrowSprite.spriteName = "TakeArrow";
                mSetBtn.normalSprite = "Take";
                mArrowLabel.text = "取出数量";
                mTakeSprite.GetComponent<UIWidget>().width = 256;
                mTakeSprite.GetComponent<UIWidget>().height = 80;
                mSaveSprite.GetComponent<UIWidget>().width = 206;
                mSaveSprite.GetComponent<UIWidget>().height = 70;
                mPasswdSprite.GetComponent<UIWidget>().width = 206;
                mPasswdSprite.GetComponent<UIWidget>().height = 70;
                if (mPanel_Passwd.activeSelf) mPanel_Passwd.SetActive(false);
                if (!mPanel_Box.activeSelf)
                {
                    mPanel_Box.SetActive(true);
                    mMaxMoney.SetActive(true);
                }
                break;

            // The password stage keeps the take arrow and set-button sprite, hides the box panel
            // and Max button, and shows the change-password panel.
            case 3:
                mSaveBtn.normalSprite = "SaveBtnB";
                mTakeBtn.normalSprite = "TakeBtnB";
                mPasswdBtn.normalSprite = "IBoxPasswdA";
                mArrowSprite.spriteName = "TakeArrow";
                mSetBtn.normalSprite = "Take";
                mTakeSprite.GetComponent<UIWidget>().width = 206;
                mTakeSprite.GetComponent<UIWidget>().height = 70;
                mSaveSprite.GetComponent<UIWidget>().width = 206;
                mSaveSprite.GetComponent<UIWidget>().height = 70;
                mPasswdSprite.GetComponent<UIWidget>().width = 256;
                mPasswdSprite.GetComponent<UIWidget>().height = 80;
                if (!mPanel_Passwd.activeSelf)
                {
                    mPanel_Passwd.SetActive(true);
                    mMaxMoney.SetActive(false);
                }
                if (mPanel_Box.activeSelf) mPanel_Box.SetActive(false);
                break;

            default:

                break;
        }
    }

    //储蓄
    private void Button_Save(object vObject)
    {
        // Used as the default stage at the end of BuildUI and after a password change succeeds.
        SetSprite(1);
    }

    //提取
    private void Button_Take(object vObject)
    {
        SetSprite(2);
    }

    //修改密碼
    private void Button_Passwd(object vObject)
    {
        SetSprite(3);
    }

    //修改密碼Confirm
    private void Button_Confirm(object vObject)
    {
        // The old password is checked locally against the stored one before any request is sent.
        if (mOldPasswd.value != GameInfo.RoleMgr.BoxPassword)
        {
            GameInfo.BubbleMsgMgr.AddMsg("旧密码输入不正确", "[FFFF00]", 1f);
            return;
        }
        if (mNewPasswd.value != mNewPasswdCheck.value)
        {
            GameInfo.BubbleMsgMgr.AddMsg("两次密码输入不正确", "[FFFF00]", 1f);
            return;
        }
        // Kept so Rcv_ChangeBoxPassword can store the new password once the server accepts it.
        mTempPassword = mNewPasswd.value;

        // Request layout: old password length as a byte, old password, new password length as a
        // byte, new password.
        ByteArrayBuffer Buff = new ByteArrayBuffer();
        Buff.WriteByte((byte)mOldPasswd.value.Length);
        Buff.WriteString(mOldPasswd.value);
        Buff.WriteByte((byte)mNewPasswd.value.Length);
        Buff.WriteString(mNewPasswd.value);
        GameInfo.NetMgr.SendMessage((byte)NetLogic.eMessageKind.MainCmd, (byte)NetLogic.eProtocol.MegType_Box_Password_Change, Buff);
    }

    //修改密碼Cancel
    private void Button_Cancel(object vObject)
    {
    }

    //储蓄和取出金额
    private void Button_Set(object vObject)
    {
        // Save and take requests carry the stored box password (length byte then text) followed by
        // the amount as an int.
        ByteArrayBuffer Buff = new ByteArrayBuffer();
        Buff.WriteByte((byte)GameInfo.RoleMgr.BoxPassword.Length);
        Buff.WriteString(GameInfo.RoleMgr.BoxPassword);
        Buff.WriteInt(int.Parse(mMoneyC.text));
        // Remembered so the reply handler can apply the same amount to the labels.
        mTempMoney = int.Parse(mMoneyC.text);
        byte iCmd = 0;
        // Stage 2 sends the take command and stage 1 the save command; in any other stage iCmd
        // stays 0.
        if (mStage == 2) iCmd = (byte)NetLogic.eProtocol.MegType_Box_Take_Money;
        if (mStage == 1) iCmd = (byte)NetLogic.eProtocol.MegType_Box_Save_Money;
        GameInfo.NetMgr.SendMessage((byte)NetLogic.eMessageKind.MainCmd, iCmd, Buff);
    }

    //最多
    private void Button_Max(object vObject)
    {
        if (mSlider == null) return;

        // mSlider and mInsuranceBoxSlider are the same slider, so the read below sees 1 and the
        // amount becomes the whole box balance when taking or the whole wallet otherwise.
        mSlider.value = 1;
        if (mStage == 2)
            mMoneyC.text = ((int)(Int32.Parse(mMoneyB.text) * mInsuranceBoxSlider.value)).ToString();
        else
            mMoneyC.text = ((int)(GameInfo.RoleMgr.GMoney * mInsuranceBoxSlider.value)).ToString();
        mMoneyCInput.value = mMoneyC.text;
    }

    //返回
    private void Button_Close(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    #region MyRegion
    //设定新密碼
    private void Button_InitPasswordSubmit(object vOjbect)
    {
        byte iLen = 0;
        if (mInitPasswordValue == null) return;
        // Both entries must pass CheckPassword and match exactly before anything is sent.
        if (!CheckPassword(mInitPasswordValue.value)) return;

        if (mInitAgaginValue == null) return;
        if (!CheckPassword(mInitAgaginValue.value)) return;

        if (string.Compare(mInitPasswordValue.value, mInitAgaginValue.value) != 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg("两次密码输入不正确", "[FFFF00]", 1f);
            return;
        }

        string str = mInitPasswordValue.value;
        iLen = (byte)str.Length;
        // Kept until Rcv_InitPassword confirms, then stored as the box password.
        mTempPassword = str;
        // Request layout: password length as a byte, then the password.
        ByteArrayBuffer Buff = new ByteArrayBuffer();
        Buff.WriteByte(iLen);
        Buff.WriteString(str);
        GameInfo.NetMgr.SendMessage((byte)NetLogic.eMessageKind.MainCmd, (byte)NetLogic.eProtocol.MegType_Box_Password_Init, Buff);
    }

    //验证碼輸入
    private void Button_InputPasswordSubmit(object vObject)
    {
        // The entered password is sent as a length byte and the text; the server checks it and
        // Rcv_InputPassword handles the reply.
        if (mInputPasswordValue == null) return;

        if (!CheckPassword(mInputPasswordValue.value)) return;

        if (mInputPasswordValue.value.Length == 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg("请输入密码", "[FFFF00]", 1f);
            return;
        }

        byte iLen = 0;
        string vStr = mInputPasswordValue.value;
        iLen = (byte)vStr.Length;
        mTempPassword = vStr;
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        vBuffer.WriteByte(iLen);
        vBuffer.WriteString(vStr);
        GameInfo.NetMgr.SendMessage((byte)NetLogic.eMessageKind.MainCmd, (byte)NetLogic.eProtocol.MegType_Box_Password_Input, vBuffer);
    }

    public void Rcv_InitPassword(ByteArrayBuffer vMsg)
    {
        // A first byte of 0 means success; on any other value nothing changes and no message is
        // shown.
        if (vMsg.ReadByte() == 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg("密码设定成功", "[FFFF00]", 1f);
            if (!GameInfo.RoleMgr.IsInputBoxPassword)
            {
                GameInfo.RoleMgr.IsInputBoxPassword = true;
            }
            // Setting a password also counts as having entered it, so the box opens without a
            // separate input step.
            GameInfo.RoleMgr.BoxPassword = mTempPassword;
            SetPanelPassword(0);
        }
    }

    public void Rcv_InputPassword(ByteArrayBuffer vMsg)
    {
        // On success the reply carries the box balance as an int after the status byte; it
        // replaces the stored balance and the box label.
        if (vMsg.ReadByte() == 0)
        {
            if (!GameInfo.RoleMgr.IsInputBoxPassword)
            {
                GameInfo.RoleMgr.IsInputBoxPassword = true;
            }
            GameInfo.RoleMgr.BoxPassword = mTempPassword;
            GameInfo.RoleMgr.BoxMoney = vMsg.ReadInt();
            mMoneyB.text = GameInfo.RoleMgr.BoxMoney.ToString();
            SetPanelPassword(0);
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg("密码错误", "[FFFF00]", 1f);
        }
    }

    /// <summary>
    /// 修改密碼
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_ChangeBoxPassword(ByteArrayBuffer vMsg)
    {
        // On success the pending new password replaces the stored one and the window returns to
        // the save stage.
        if (vMsg.ReadByte() == 0)
        {
            //修改成功
            GameInfo.RoleMgr.BoxPassword = mTempPassword;
            GameInfo.BubbleMsgMgr.AddMsg("更换成功", "[FFFF00]", 1f);
            this.SetSprite(1);
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg("錯誤", "[FFFF00]", 1f);
        }
    }

    public void Rcv_SaveMoney(ByteArrayBuffer vMsg)
    {
        // On success the confirmed amount moves from wallet label to box label: wallet 1000, box
        // 200, amount 300 gives 700 and 500; the slider goes back to 0 and the stored box balance
        // is reread from the label.
        if (vMsg.ReadByte() == 0)
        {
            int money = Int32.Parse(mMoneyA.text);
            int boxmoney = Int32.Parse(mMoneyB.text);
            mInsuranceBoxSlider.value = 0;
            money -= mTempMoney;
            boxmoney += mTempMoney;
            mMoneyA.text = money.ToString();
            mMoneyB.text = boxmoney.ToString();
            GameInfo.RoleMgr.BoxMoney = Int32.Parse(mMoneyB.text);
            GameInfo.BubbleMsgMgr.AddMsg("已存入保险箱中", "[FFFF00]", 1f);
        }
    }

    public void Rcv_GetMoney(ByteArrayBuffer vMsg)
    {
        // Mirror of Rcv_SaveMoney: wallet 700, box 500, amount 300 gives 1000 and 200.
        if (vMsg.ReadByte() == 0)
        {
            int money = Int32.Parse(mMoneyA.text);
            int boxmoney = Int32.Parse(mMoneyB.text);
            mInsuranceBoxSlider.value = 0;
            money += mTempMoney;
            boxmoney -= mTempMoney;
            mMoneyA.text = money.ToString();
            mMoneyB.text = boxmoney.ToString();
            GameInfo.RoleMgr.BoxMoney = Int32.Parse(mMoneyB.text);
            GameInfo.BubbleMsgMgr.AddMsg("已从保险箱中领出", "[FFFF00]", 1f);
        }
    }

    /// <summary>
    /// 设定密碼介面
    /// </summary>
    /// <param name="vType"></param>
    private void SetPanelPassword(byte vType)
    {
        // Each type hides exactly one object: 0 the whole password panel, 1 the input sub-panel, 2
        // the init sub-panel; other values do nothing.
        switch (vType)
        {
            case 0:
                mPanel_Password.SetActive(false);
                break;

            case 1:
                mPanel_InputPassword.SetActive(false);
                break;

            case 2:
                mPanel_InitPassword.SetActive(false);
                break;

            default:

                break;
        }
    }

    //密碼資料輸入
    private void UpdatePassword()
    {
    }

    /// <summary>
    /// 選擇按鈕
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Input(object vObject)
    {
        // The argument must be a boxed int; the index is kept only if that field still shows the
        // hint text.
        int vIndex = (int)vObject;
        if (GetInputValue(vIndex) != minitPassword) return;
        mSelectIndex = vIndex;
        switch (vIndex)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                break;

            case 5:
                break;

            default:

                break;
        }
    }

    //獲得輸入值
    private string GetInputValue(int vIndex)
    {
        // Every index, known or not, returns the empty string.
        string str = string.Empty;
        switch (vIndex)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                break;

            case 5:
                break;

            default:

                break;
        }
        return str;
    }

    /// <summary>
    /// 輸入内容是否合法
    /// </summary>
    /// <param name="zStr"></param>
    /// <returns></returns>
    private bool CheckPassword(string zStr)
    {
        // A field still showing the hint counts as empty and is rejected.
        if (zStr == minitPassword)
        {
            GameInfo.BubbleMsgMgr.AddMsg("请输入密码", "[FFFF00]", 1f);
            return false;
        }

        // Length is measured with Tools.GetStringLength and must lie from 6 through 12 inclusive;
        // shorter or longer input shows a message and fails.
        if (Tools.GetStringLength(zStr) < 6 || Tools.GetStringLength(zStr) > 12)
        {
            GameInfo.BubbleMsgMgr.AddMsg("密码長度不正确", "[FFFF00]", 1f);
            return false;
        }
        return true;
    }

    //設定小標輸入内容
    private void UpdateInput(UIInput zInput)
    {
        if (zInput == null) return;
        // Hint text is drawn gray and typed text white.
        if (zInput.value == minitPassword)
        {
            zInput.activeTextColor = Color.gray;
            try
            {
                // If the input has no Label child with a UILabel, the method returns here and the
                // empty-field step below is skipped.
                zInput.transform.Find("Label").GetComponent<UILabel>().color = Color.gray;
            }
            catch
            {
                return;
            }
        }
        else
        {
            zInput.activeTextColor = Color.white;
        }
        // An empty field that is not focused gets the hint text back, so the next check sees it as
        // untouched.
        if (zInput.value == string.Empty && !zInput.isSelected)
        {
            zInput.value = minitPassword;
        }
    }

    /// <summary>
    /// 重置滑桿
    /// </summary>
    private void ResetBox()
    {
        // Writing through mSlider sets the shared slider that Finish listens to.
        mSlider.value = 0;
    }
    #endregion
    #endregion
}
