/*
 * Builds and runs a card-entry panel. BuildUI shows a loading overlay, loads the panel from the
 * lobby bundle, finds its containers and input items, wires the back, confirm and open buttons,
 * and sets the title from the open kind in the rUI_MyCardList argument. Confirm reads the two
 * input fields, requires each to be at least 16 characters long, and sends both strings to the
 * server. The open button shows the loading overlay and starts a purchase coroutine; SetLoadingOff
 * hides that overlay again when it is called from elsewhere.
 */
using System.Collections.Generic;
using System.Collections;
using System.Data.Common;
using UnityEngine;
using LanmeLor;
using LanmeLor.Memory;

public class TUI_MyCard : TUI_Base
{
    private GameObject mPanel_MyCard;
    private GameObject mItem_Account;
    private GameObject mItem_Password;
    private GameObject mButton_Comfirm;
    /// <summary>
    /// Container1 holds the account and password items and the confirm button, Container2 holds the
    /// item panel and the open button, and Container3 is hidden during the build.
    /// </summary>
    private GameObject mContainer1, mContainer2, mContainer3;
    private GameObject mPanel_Item;
    private OUIMyCardList mMyCardList;

    /// <summary>
    /// The Series and Password properties read and write through these two fields. While a field is
    /// null, a read returns an empty string and a write does nothing.
    /// </summary>
    private UIInput mSeries;
    private UIInput mPassword;

    /// <summary>
    /// This is copied from the build argument and chooses the title text. CloseUI does not reset
    /// it, so it keeps its value until the next BuildUI.
    /// </summary>
    private byte mOpenKind;

    public string Series
    {
        get
        {
            return GetSeries();
        }
        set
        {
            SetSeries(value);
        }
    }
    public string Password
    {
        get
        {
            return GetPassword();
        }
        set
        {
            SetPassword(value);
        }
    }
    public OUIMyCardList MyCardList
    {
        get { return mMyCardList; }
    }
    public byte OpenKind
    {
        get
        {
            return mOpenKind;
        }
        set
        {
            mOpenKind = value;
        }
    }

    private UILabel mTitle;

    /// <summary>
    /// The constructor only nulls the scene references, which BuildUI fills in later.
    /// </summary>
    public TUI_MyCard(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_MyCard = null;
        mItem_Account = null;
        mItem_Password = null;
        mButton_Comfirm = null;
        mContainer1 = null;
        mContainer2 = null;
        mContainer3 = null;
        mSeries = null;
        mPassword = null;
        mPanel_Item = null;
    }

    /// <summary>
    /// Clears the references that BuildUI fills before the base class closes the UI. mTitle and
    /// mOpenKind keep their values.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_MyCard = null;
        mItem_Account = null;
        mItem_Password = null;
        mButton_Comfirm = null;
        mContainer1 = null;
        mContainer2 = null;
        mContainer3 = null;
        mSeries = null;
        mPassword = null;
        mPanel_Item = null;

        base.CloseUI();
    }

    /// <summary>
    /// Each yield return waits for the mask or the bundle load to finish, so the panel exists
    /// before any of its children are looked up.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);

        // The argument is cast through object. Any type other than rUI_MyCardList throws here,
        // after the loading overlay is already shown.
        rUI_MyCardList zValue = (rUI_MyCardList)(object)vValue;

        mOpenKind = zValue.Kind;

        using (TResObject zObj = new TResObject())
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

            string zBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_MyCard", zObj));
            mPanel_MyCard = zObj.Obj as GameObject;
            // If the load gives no GameObject, the lookups and button wiring are skipped, but the
            // event mask, depth, hiding the overlay and positioning still run.
            if (mPanel_MyCard != null)
            {
                AddToBone(mPanel_MyCard, "", eBone.Orginal);

                mContainer1 = mPanel_MyCard.transform.Find("Container1").gameObject;
                mContainer2 = mPanel_MyCard.transform.Find("Container2").gameObject;
                mContainer3 = mPanel_MyCard.transform.Find("Container3").gameObject;
                mContainer3.SetActive(false);
                mPanel_Item = FindChild("Panel_MyCard/Container2/Panel_Item");

                mItem_Account = mContainer1.transform.Find("Item_Account").gameObject;
                mItem_Password = mContainer1.transform.Find("Item_Password").gameObject;

                OnUIClick("Panel_MyCard/Button_Back", this.Button_Back);
                OnUIClick("Panel_MyCard/Container1/Button_Comfirm", this.Button_Comfirm);
                OnUIClick("Panel_MyCard/Container2/Button_OpenMyCard", this.Button_OpenMyCard);

                mTitle = mPanel_MyCard.transform.Find("Title/Value").GetComponent<UILabel>();
                // The title comes from the open kind; for example, 105 picks the fifth text in
                // this chain. A kind outside 102–106 leaves the label text as it is in the loaded
                // prefab.
                if (mOpenKind == 102)
                {
                    mTitle.text = "MyCard";
                }
                else if (mOpenKind == 103)
                {
                    mTitle.text = "CodaPay";
                }
                else if (mOpenKind == 104)
                {
                    mTitle.text = "Telkomsel";
                }
                else if (mOpenKind == 106)
                {
                    mTitle.text = "Indosat";
                }
                else if (mOpenKind == 105)
                {
                    mTitle.text = "XL";
                }

                // The panel opens on the entry view, with the open-button container hidden.
                mContainer1.SetActive(true);
                mContainer2.SetActive(false);
            }

            SetEventMask(mPanel_MyCard);
            SetDepth(mShell);

            mUIMgr.HideLoading(mShell);

            // The shell is moved to z = -250 after its depth has been set.
            mShell.Transform.localPosition = new Vector3(0.0f, 0.0f, -250.0f);
        }
    }

    private string GetSeries()
    {
        if (mSeries != null)
        {
            return mSeries.value;
        }

        return string.Empty;
    }

    private string GetPassword()
    {
        if (mPassword != null)
        {
            return mPassword.value;
        }

        return string.Empty;
    }

    /// <summary>
    /// The setters write the input's text, while the getters read its value.
    /// </summary>
    private void SetSeries(string vSeries)
    {
        if (mSeries != null)
        {
            mSeries.text = vSeries;
        }
    }

    private void SetPassword(string vPassword)
    {
        if (mPassword != null)
        {
            mPassword.text = vPassword;
        }
    }

    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// Each click looks up the Input child of both items again, so it does not depend on mSeries or
    /// mPassword. If the check fails, a message dialog opens and nothing is sent. Otherwise the
    /// account is written before the password, and the receiver must read them in that order. The
    /// message is sent with codes 253 and 51.
    /// </summary>
    private void Button_Comfirm(object vObject)
    {
        UIInput zAccount = mItem_Account.transform.Find("Input").GetComponent<UIInput>();
        UIInput zPassword = mItem_Password.transform.Find("Input").GetComponent<UIInput>();
        string zEncodingAccount = zAccount.value;
        string zEncodingPassword = zPassword.value;

        if (!CheckInPutData(zEncodingAccount, zEncodingPassword))
        {
            mUIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", "請確認輸入資料"));
            return;
        }

        ByteArrayBuffer zSendMsg = new ByteArrayBuffer();
        zSendMsg.WriteStringByByte(zEncodingAccount);
        zSendMsg.WriteStringByByte(zEncodingPassword);


        GameInfo.NetMgr.SendMessage(253, 51, zSendMsg);

    }

    /// <summary>
    /// vObject must be a boxed int product id, because the unboxing cast throws for any other type
    /// after the overlay is already shown. The coroutine runs on the UI manager's MonoBehaviour.
    /// Nothing here hides the overlay; SetLoadingOff does.
    /// </summary>
    public void Button_OpenMyCard(object vObject)
    {
        mUIMgr.ShowLoading(mShell, true);
        
        int prodcucid = (int)vObject;
        GameInfo.UIMgr.Mono.StartCoroutine(GameInfo.GameMgr.MyCardSDK.BuyMyCard(prodcucid));
    }

    /// <summary>
    /// Looks vCount up in a fixed table chosen by vKind. For example, 550 gives 500 with kind 1 and
    /// 220000 with kind 2. Any unlisted count, or any kind other than 1 or 2, gives 0. With kind 2,
    /// both 1150 and 1375 give 550000.
    /// </summary>
    private int GetSetCount(int vCount, byte vKind)
    {
        int zResult = 0;
        if (vKind == 1)
        {
            switch (vCount)
            {
                case 69: zResult = 50; break;
                case 206: zResult = 150; break;
                case 330: zResult = 300; break;
                case 385: zResult = 350; break;
                case 440: zResult = 400; break;
                case 495: zResult = 450; break;
                case 550: zResult = 500; break;
                case 1100: zResult = 1000; break;
                case 1150: zResult = 1150; break;
                case 2200: zResult = 2000; break;
                case 3300: zResult = 3000; break;
                case 5500: zResult = 5000; break;
                case 10000: zResult = 10000; break;
            }
        }
        else if (vKind == 2)
        {
            switch (vCount)
            {
                case 69: zResult = 27500; break;
                case 206: zResult = 82500; break;
                case 330: zResult = 132000; break;
                case 385: zResult = 154000; break;
                case 440: zResult = 176000; break;
                case 495: zResult = 198000; break;
                case 550: zResult = 220000; break;
                case 1100: zResult = 440000; break;
                case 1150:
                case 1375:
                    zResult = 550000; break;
                case 2200: zResult = 880000; break;
                case 3300: zResult = 1320000; break;
                case 5500: zResult = 2200000; break;
                case 10000: zResult = 4000000; break;
            }
        }
        return zResult;
    }

    /// <summary>
    /// Both strings must be non-empty and at least 16 characters long. For example, a 15-character
    /// account fails even if the password is valid.
    /// </summary>
    private bool CheckInPutData(string vSeries, string vPassword)
    {
        if (vSeries == "")
        {
            return false;
        }
        else
        {
            if (vSeries.Length < 16)
            {
                return false;
            }
        }

        if (vPassword == "")
        {
            return false;
        }
        else
        {
            if (vPassword.Length < 16)
            {
                return false;
            }
        }

        return true;
    }

    public void SetLoadingOff()
    {
        mUIMgr.HideLoading(mShell);
    }


}
