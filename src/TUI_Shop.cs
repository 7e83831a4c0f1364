/*
 * Runs the lobby shop screen. BuildUI loads the Panel_Shop prefab, caches its panels and list
 * components, wires the buttons and then opens the first view picked by rUI_Shop.ShopKind. Views
 * are switched by moving containers between the origin and an off-screen spot at (2000, 1000, 0)
 * and turning them on or off. Each view rebinds the shared Panel_Shop/Button_Back so that Back
 * leads to the right place. Prize exchange runs from a Format_Package request, through
 * Rcv_ExchagneData filling mExchangeList, to Button_GoBarter and Button_DoBarter, which read that
 * list by index. Delivery details are edited in the Barter form, posted by SendFillOutData and
 * kept per account in a local record file.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using Prime31;

/// <summary>
/// The GameObject and component fields below are filled by BuildUI from paths under Panel_Shop. The
/// handlers in this class therefore depend on BuildUI having finished and CloseUI not having run
/// yet.
/// </summary>
public class TUI_Shop : TUI_Base
{
    #region Private Variables

    private GameObject mPanel_Shop;
    private GameObject mPanel_Main;
    private GameObject mPanel_Select;
    private GameObject mPanel_Item;
    private GameObject mContainer_Main;
    private GameObject mContainer_Shop;
    private GameObject mContainer_FreePrize;
    private GameObject mContainer_Barter;
    private GameObject mContainer_ItemExplain;
    private GameObject mContainer_DailyProgress;
    private GameObject mPanel_Item_FreePrize;
    private GameObject mPanel_Item_Recently;
    private GameObject mPanel_Item_DailyProgress;
    private GameObject mMyCardObj;
    private GameObject mCreditCardObj;
    private GameObject mGoogleCashObj;
    private GameObject[] mIndCashObj;

    private string mPreSort = string.Empty;
    private UILabel mMonthTitle;
    private UILabel mMonthText;
    private UILabel mMonthBtn;
    private UILabel mItemName;
    private UILabel mLabel_Hint;
    private UILabel mLabel_Change;

    private OUIMarketList mMarketList;
    private OUIShopList mShopList;
    private OUIFreePrizeList mFreePrizeList;
    private OUIRecentlyList mRecentlyList;
    private OUIFreePrizeItemExplainLabel mFreePrizeItemExplainList;
    private OUICoinDailyList mCoinDailyList;

    private int mRaffleItemID;
    /// <summary>
    /// Sort mode cycled by Sort. The same value picks the sort label string and is written to
    /// mFreePrizeList.Kind.
    /// </summary>
    private int mChangeKind;
    /// <summary>
    /// Last exchange quantity sent. It starts at 1, and Button_GoBarter copies it into the quantity
    /// input, so each item detail view opens with the previous amount.
    /// </summary>
    private byte mChangeNum = 1;
    private byte mDataVer;
    private byte mRaffleTime;
    private bool mIsRaffle;
    /// <summary>
    /// Entries of the latest server exchange list, in the order they were received. Button_GoBarter
    /// and Button_DoBarter look entries up by the index bound to their buttons, so the order must
    /// stay the same between those two calls.
    /// </summary>
    private List<rSendClientData> mExchangeList;

    /// <summary>
    /// True while GetFillOutData_SQL or SendFillOutData is waiting on its web request.
    /// </summary>
    private bool mIsLoading;
    private UILabel mPopTitle;

    private UITexture mTexture1;
    private UITexture mTexture2;
    /// <summary>
    /// Optional PNG bytes that SendFillOutData posts as Pic1 and Pic2 when they are not null.
    /// Button_GoFillOut resets both, so pictures from one row are not posted with another.
    /// </summary>
    private byte[] mBytes1;
    private byte[] mBytes2;
    /// <summary>
    /// Picture slot, 1 or 2, whose Photo button Button_Photo handled last.
    /// </summary>
    private byte mPictureIndex;

    /// <summary>
    /// Quantity input of the item detail view, looked up in Button_GoBarter. The arrow handlers and
    /// Button_DoBarter read and write its text.
    /// </summary>
    private UIInput mExchangeValue;

    /// <summary>
    /// Base ID for this screen's localized strings; each lookup adds an offset. For example,
    /// Shop_Num + 8 = 45659 labels the recent barter button. The field is public, so changing it
    /// shifts every Shop_Num-based lookup at once.
    /// </summary>
    public int Shop_Num = 45651;

    /// <summary>
    /// Set once in BuildUI from CheckCoinActivity. Rcv_ExchagneData uses it to choose between the
    /// daily progress list and the free prize list.
    /// </summary>
    private bool mIsCoinActivity;
    private GameObject mButton_DailyProgress;
    private GameObject mButton_RecentlybBarter;

    #endregion

    #region Public Property

    public string MonthTitle
    {
        get { return mMonthTitle.text; }
        set { SetMonthTitle(value); }
    }

    public string MonthText
    {
        get { return mMonthText.text; }
        set { SetMonthText(value); }
    }

    public string MonthBtn
    {
        get { return mMonthBtn.text; }
        set { SetMonthBtn(value); }
    }

    public OUIMarketList MarketList
    {
        get { return mMarketList; }
    }

    public OUIShopList ShopList
    {
        get { return mShopList; }
    }

    public int RaffleItemID
    {
        get { return mRaffleItemID; }
        set { mRaffleItemID = value; }
    }

    public byte DataVer
    {
        get { return mDataVer; }
        set { mDataVer = value; }
    }

    public byte RaffleTime
    {
        get { return mRaffleTime; }
        set { mRaffleTime = value; }
    }

    public bool IsRaffle
    {
        get { return mIsRaffle; }
        set { mIsRaffle = value; }
    }

    /// <summary>
    /// Returns the live list, not a copy. A holder sees its contents replaced each time
    /// Rcv_ExchagneData runs.
    /// </summary>
    public List<rSendClientData> ExchangeList
    {
        get { return mExchangeList; }
    }

    public byte ChangeNum
    {
        get { return mChangeNum; }
        set { mChangeNum = value; }
    }

    public OUICoinDailyList CoinDailyList
    {
        get { return mCoinDailyList; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Only clears cached references. Nothing from the prefab exists until BuildUI runs.
    /// </summary>
    public TUI_Shop(
		TUIMgr vUIMgr,
		eUI vUI,
		string vUIName,
		eCamera vCameraKind,
		int vDepth,
		int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
        mPanel_Shop = null;
        mPanel_Main = null;
        mPanel_Select = null;
        mPanel_Item = null;
        mContainer_Main = null;
        mContainer_Shop = null;
        mContainer_FreePrize = null;
        mContainer_Barter = null;
        mContainer_ItemExplain = null;
        mPanel_Item_FreePrize = null;
        mPanel_Item_Recently = null;
        mMonthTitle = null;
        mMonthText = null;
        mMonthBtn = null;
        mItemName = null;
        mLabel_Hint = null;
        mMarketList = null;
        mShopList = null;
        mFreePrizeList = null;
        mRecentlyList = null;
        mExchangeList = null;
        mFreePrizeItemExplainList = null;
        mExchangeValue = null;
        mButton_DailyProgress = null;
        mButton_RecentlybBarter = null;
        mLabel_Change = null;
    }

    #endregion

    #region Public Functions

    /// <summary>
    /// Drops the cached references and empties the exchange list in place before the base class
    /// tears the UI down. Any code still holding the ExchangeList reference therefore sees it
    /// empty.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Shop = null;
        mPanel_Main = null;
        mPanel_Select = null;
        mPanel_Item = null;
        mContainer_Main = null;
        mContainer_Shop = null;
        mContainer_FreePrize = null;
        mContainer_Barter = null;
        mContainer_ItemExplain = null;
        mPanel_Item_FreePrize = null;
        mPanel_Item_Recently = null;
        mMonthTitle = null;
        mMonthText = null;
        mMonthBtn = null;
        mItemName = null;
        mLabel_Hint = null;
        mMarketList = null;
        mShopList = null;
        mFreePrizeList = null;
        mRecentlyList = null;
        mExchangeList.Clear();
        mExchangeList = null;
        mFreePrizeItemExplainList = null;
        mExchangeValue = null;
        mButton_DailyProgress = null;
        mButton_RecentlybBarter = null;
        mLabel_Change = null;

        base.CloseUI();
    }

    /// <summary>
    /// Coroutine. It shows loading, creates the mask and loads Panel_Shop from the lobby bundle.
    /// Caching children, wiring handlers and setting texts happen only when the prefab loaded. The
    /// event mask, depth and hiding the loading screen run in either case. Afterwards it requests
    /// OD data, evaluates the coin activity and opens the starting view.
    /// </summary>
    public override IEnumerator BuildUI<T>(
		TShell vShell,
		T vValue)
	{
		mShell = vShell;

		// Casting through object lets the generic T be unboxed to rUI_Shop. A caller that passes
		// any other type gets an InvalidCastException here.
		rUI_Shop vData = (rUI_Shop)(object)vValue;

        mUIMgr.ShowLoading(mShell);

		TResObject vObject = new TResObject();
		yield return GameInfo.CoroutineMgr.StartCoroutine(
			CreateMask(), null);

		string strLobbyBundle = Const_Common.GetLobbyBundle();
		yield return GameInfo.CoroutineMgr.StartCoroutine(
			GameInfo.DataMgr.LoadBundle(strLobbyBundle, "Panel_Shop", vObject), null);
		mPanel_Shop = vObject.Obj as GameObject;
		if (mPanel_Shop != null)
		{
			AddToBone(mPanel_Shop, "", eBone.Orginal);

            // The list is created only once per instance, so building the UI again reuses the same
            // list object.
            if (mExchangeList == null)
            {
                mExchangeList = new List<rSendClientData>();
            }

			mPanel_Main = FindChild("Panel_Shop/Container_Main/Panel_Main");
			mPanel_Main.transform.localPosition = Vector3.zero;
			mPanel_Select = FindChild("Panel_Shop/Container_Shop1/Panel_Select");
			mPanel_Item = FindChild("Panel_Shop/Container_Shop1/Panel_Item");
			mContainer_Main = FindChild("Panel_Shop/Container_Main");
			// Container_Shop and Container_Shop1 are both moved off-screen. The field ends up
			// holding Container_Shop1, the container that holds Panel_Select and Panel_Item.
			mContainer_Shop = FindChild("Panel_Shop/Container_Shop");
			mContainer_Shop.transform.localPosition = new Vector3(2000, 1000, 0);
			mContainer_Shop = FindChild("Panel_Shop/Container_Shop1");
			mContainer_Shop.transform.localPosition = new Vector3(2000, 1000, 0);
			mContainer_FreePrize = FindChild("Panel_Shop/Container_FreePrize");
			mContainer_Barter = FindChild("Panel_Shop/Container_Barter");
			mContainer_Barter.transform.localPosition = new Vector3(2000, 1000, 0);
			mContainer_ItemExplain = FindChild("Panel_Shop/Container_ItemExplain");
			mContainer_ItemExplain.transform.localPosition = new Vector3(2000, 1000, 0);
			// Adds the spinner component that LoadIcon later finds with GetComponent and switches
			// on and off.
			mContainer_ItemExplain.transform.Find("Panel_FreePrize_ItemExplain/Icon/Loading").gameObject.AddComponent<OUILoading>();
			mPanel_Item_FreePrize = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Panel_Item_FreePrize");
			mPanel_Item_Recently = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Panel_Item_Recently");
			mItemName = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Icon/Name").GetComponent<UILabel>();
			mLabel_Change = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Panel_Popup/Button_Change/Value").GetComponent<UILabel>();
			mLabel_Hint = FindChild("Panel_Shop/Container_Shop1/Label").GetComponent<UILabel>();

			mMarketList = mPanel_Select.AddComponent<OUIMarketList>();
			mMarketList.Item = FindChild("Panel_Shop/Item_Select");
			mShopList = mPanel_Item.AddComponent<OUIShopList>();
            mShopList.Item = FindChild("Panel_Shop/Item_Shop1/Item");
			// The shop list starts with the shop number from the open request. Button_Cash and
			// Button_CreditCard later overwrite this kind before querying products.
			mShopList.Kind = vData.ShopNum;
			mFreePrizeList = mPanel_Item_FreePrize.AddComponent<OUIFreePrizeList>();
			// Item templates are looked up with the language suffix, so the prefab needs one Item
			// child per language string.
			mFreePrizeList.Item = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Item" + GameInfo.RoleMgr.LanguageString);
			mRecentlyList = mPanel_Item_Recently.AddComponent<OUIRecentlyList>();
			mRecentlyList.Item = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Item" + GameInfo.RoleMgr.LanguageString);
			mFreePrizeItemExplainList = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Panel_Item").gameObject.AddComponent<OUIFreePrizeItemExplainLabel>();
			mTexture1 = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture/Texture").GetComponent<UITexture>();
			mTexture2 = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture2/Texture").GetComponent<UITexture>();
			

			// The daily progress container, its item panel, its list and its button are optional
			// in the prefab. Each step checks the result of the previous lookup, so a prefab
			// without them still builds.
			if (FindChild("Panel_Shop/Container_DailyProgress") != null)
			{
				mContainer_DailyProgress = FindChild("Panel_Shop/Container_DailyProgress");
			}
			if (mContainer_DailyProgress != null)
			{
				mContainer_DailyProgress.transform.localPosition = new Vector3(2000, 1000, 0);
			}
			if (FindChild("Panel_Shop/Container_DailyProgress/Panel_DailyProgress/Panel_Item_Daily") != null)
			{
				mPanel_Item_DailyProgress = FindChild("Panel_Shop/Container_DailyProgress/Panel_DailyProgress/Panel_Item_Daily");
			}

			if (mPanel_Item_DailyProgress != null)
			{
				mCoinDailyList = mPanel_Item_DailyProgress.AddComponent<OUICoinDailyList>();
			}

			if (mCoinDailyList != null)
			{
				mCoinDailyList.Item = FindChild("Panel_Shop/Container_DailyProgress/Item_DailyProgress" + GameInfo.RoleMgr.LanguageString);
			}

			if (FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_DailyProgress") != null)
			{
				mButton_DailyProgress = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_DailyProgress").gameObject;
			}

			// Fills the money and point labels from role data before any server list arrives.
			SetMoneyAndPoint();

			mMyCardObj = FindChild("Panel_Shop/Container_Main/Panel_Main/Point/Background").gameObject;
			mCreditCardObj = FindChild("Panel_Shop/Container_Main/Panel_Main/CreditCard").gameObject;
			mGoogleCashObj = FindChild("Panel_Shop/Container_Main/Panel_Main/Cash").gameObject;

            OnUIClick("Panel_Shop/Container_Main/Panel_Main/Cash/Background", Button_Cash);
			OnUIClick("Panel_Shop/Container_Main/Panel_Main/Point/Background", Button_MyCard, (byte)0);
			OnUIClick("Panel_Shop/Container_Main/Panel_Main/CreditCard/Background", Button_CreditCard);

			mButton_RecentlybBarter = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_RecentlyBarter").gameObject;


			OnUIClick("Panel_Shop/Button_Back", Button_Close);
			OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_RecentlyBarter", Button_RecentlyBarter);
			OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_Filter", Button_FreePrizeFilter);
			OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/Panel_Popup/Button_Change", Sort);
			FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_Filter").SetActive(false);


			// Binds payloads 1 and 2 to the two free prize filter entries and to the two contact
			// time checkboxes, Button_Check1 and Button_Check2.
			for (byte i = 0; i < 2; i++)
			{
				OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/FilterKindList_FreePrize/Button_" + (i + 1).ToString(), Button_FreePrizeFilterSelect, (byte)(i + 1));
				OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check" + (i + 1).ToString(), Button_CheckTime, (byte)(i + 1));
			}

			if (mButton_DailyProgress != null)
			{
				OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_DailyProgress", Button_DailyProgress);
				// Placed and hidden here. Rcv_ExchagneData shows it when a coin activity is
				// running.
				mButton_DailyProgress.transform.localPosition = new Vector3(305, -194);
				mButton_DailyProgress.SetActive(false);
			}

			// SetWords uses mButton_RecentlybBarter and mContainer_ItemExplain, so it has to come
			// after they are cached above.
			SetWords();
		}

		SetEventMask(mPanel_Shop);
		SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

		vObject.Dispose();

        GameInfo.ProtocolMgr.Send_Get_OD_Data(68);

        mIsCoinActivity = CheckCoinActivity();

        // Kind 1 shows the main view with the point and credit card entries hidden. Kind 2 goes
        // straight to the free prize view and requests its list. Kind 3 shows the main view with
        // only the point entry, moved up. Any other kind keeps the layout built above.
        switch (vData.ShopKind)
        {
            case 1:
                Button_Back((byte)0);
                break;
            case 2:
                Button_Point(0);
                break;
            case 3:
                Button_Back((byte)4);
                break;
        }
        // This check runs after the view is built and the requests are sent. When MasterID is
        // positive, the shop shows the keeper error and closes itself.
        if (GameInfo.RoleMgr.OD.MasterID > 0)
        {
            GameInfo.RoleMgr.ShowKeeperErrorMsgBox();
            GameInfo.UIMgr.CloseUI(eUI.Shop);
            yield break;
        }
    }

    //檢查活動
    private bool CheckCoinActivity()
    {
        // Returns true if any of three activity IDs is active. Each check returns at once, so
        // their order does not change the result.
        if (TActivityMgr.IsInActivity_ByActID(29) == true)
        {
            return true;
        }
        if (TActivityMgr.IsInActivity_ByActID(30) == true)
        {
            return true;
        }
        if (TActivityMgr.IsInActivity_ByActID(31) == true)
        {
            return true;
        }

        return false;
    }

    //設置文字
    private void SetWords()
    {
        UILabel label = null;

        // The label font shrinks to 20 when GameInfo.LangKind is 2.
        label = mButton_RecentlybBarter.transform.Find("Label").GetComponent<UILabel>();
        label.text = Const_Common.GetDataString(Shop_Num + 8);
        if (GameInfo.LangKind == 2)
        {
            label.fontSize = 20;
        }

        label = mContainer_ItemExplain.transform.Find("Panel_FreePrize_ItemExplain/Button_BarterTure/Title").GetComponent<UILabel>();
        label.text = Const_Common.GetDataString(Shop_Num + 19);
        //日常進度獎勵
        if (mButton_DailyProgress != null)
        {
            label = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_DailyProgress/Label").GetComponent<UILabel>();
            label.text = "兌換景品";
        }
    }

    #endregion

    #region Private Functions

    //提示信息
    public override void Update()
    {
        // Runs every frame. While the shop list is on GooglePay and PayLimitSW is on, the hint
        // shows the summed Apple and Google pay total together with StoredLevel. In every other
        // state the hint is blanked. Either way, hint text written by another handler is replaced
        // on the next frame.
        base.Update();
        if (mLabel_Hint != null)
        {
            if (mShopList.Kind == (int)eShopKind.GooglePay && GameInfo.ClientSW.PayLimitSW)
            {
                int vPayTotal = GameInfo.RoleMgr.OD.PlayerProperty.ApplePay + GameInfo.RoleMgr.OD.PlayerProperty.GooglePay;
                mLabel_Hint.text = string.Format(Const_Common.GetDataString(Shop_Num + 1), vPayTotal, GameInfo.RoleMgr.Base.StoredLevel);
                return;
            }
            mLabel_Hint.text = "";
        }
    }

	

	//重新下載交換數據
	private IEnumerator AgainDownloadData(
       byte vVer)
	{
		// Closes the shop first, so the player has to reopen it to see the refreshed list. It
		// reloads the HTTP resource list and syncs lobby data, and stops without touching
		// Data_Exchange when the status is ERROR. Otherwise it rereads Exchange from persistent
		// storage into a new Data_Exchange, so the next Rcv_ExchagneData compares against the
		// downloaded version.
		mUIMgr.CloseUI(eUI.Shop);
		GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Shop_Num + 2), "[FFFF00]", 1.0f);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Load_HTTP());
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang,
			eResData.LOBBY, null, null, null));

		if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
		{
			yield break;
		}

		TResObject vObject = new TResObject();
		string pPath = Application.persistentDataPath + "/Resources/" +
			GameInfo.LangPath + "Datas/";
		string vFileName = "";
		vFileName = "Exchange";
		yield return GameInfo.CoroutineMgr.StartCoroutine(
			GameInfo.DataMgr.LoadData(pPath, vFileName, vObject));

		GameInfo.DataMgr.Data_Exchange = new Data_Exchange();
		GameInfo.DataMgr.Data_Exchange.LoadJson(vObject.Data);

		vObject.Dispose();
		GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Shop_Num + 3), "[FFFF00]", 1.0f);
	}

	//拉哄體
	private IEnumerator LoadIcon(string vMat, string vName)
	{
		// A null, empty or "None" material or name ends the load before the icon is cleared, so
		// the previous texture stays on screen.
		if (vMat == null ||
			vMat == "" ||
			vMat == "None")
		{
			yield break;
		}

		if (vName == null ||
			vName == "" ||
			vName == "None")
		{
			yield break;
		}

		// The icon is cleared and the spinner shown while the texture loads. vIcon is tested again
		// after the yield because the shop can close during the wait.
		UITexture vIcon = mContainer_ItemExplain.transform.Find("Panel_FreePrize_ItemExplain/Icon/Texture").GetComponent<UITexture>();
		vIcon.mainTexture = null;
		TResObject vObject = new TResObject();
		OUILoading vLoadIng = mContainer_ItemExplain.transform.Find("Panel_FreePrize_ItemExplain/Icon/Loading").GetComponent<OUILoading>();
		vLoadIng.IsLoading = true;
		string pPath = Application.persistentDataPath + "/Resources/" +
			GameInfo.LangPath + "Lobby/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(
			GameInfo.DataMgr.LoadTexture(pPath, vMat, vName, vObject));
		if (vIcon != null)
		{
			vIcon.mainTexture = vObject.Obj as Texture;
		}
		vLoadIng.IsLoading = false;
	}

	//讀取玩家填過的資料
	private void LoadRecord()
	{
		// Reads the record file kept for this account. When there is no file the method returns,
		// and the form keeps whatever it showed before.
		string pPath = Application.persistentDataPath + "/Resources/" +
			GameInfo.LangPath + "Lobby/Exchange/Save/";
		string pFilename = GameInfo.RoleMgr.Account + "_ExchangeRecord.txt";
		byte[] vByte = Tools.Load(pPath, pFilename);
		if (vByte == null)
		{
			return;
		}

		rExchangeRecord vRecord = Tools.DeserializeObject<rExchangeRecord>(Encoding.UTF8.GetString(vByte));

		SetFillOutData(vRecord);
	}

	//儲存填過的資料
	private void SaveRecord(rExchangeRecord vRecord)
	{
		// Overwrites the same per-account file that LoadRecord reads, storing the serialized
		// record as UTF-8 text.
		string pPath = Application.persistentDataPath + "/Resources/" +
			GameInfo.LangPath + "Lobby/Exchange/Save/";
		string pFilename = GameInfo.RoleMgr.Account + "_ExchangeRecord.txt";
		string vRecordText = Tools.SerializeObject(vRecord);
		Tools.Save(pPath, pFilename, Encoding.UTF8.GetBytes(vRecordText));
	}

	//設置填寫資料
	private void SetFillOutData(rExchangeRecord vRecord, bool vIsCanEditor = true)
	{
		// The account label always comes from the current role. Read-only mode (server data) shows
		// the record's nickname, and editable mode shows the current nickname. A CheckTime of 1
		// ticks the first checkbox; any other value ticks the second.
		string vObjectPath = "Panel_Shop/Container_Barter/Panel_FreePrize_Barter/";
		FindChild(vObjectPath + "Account/Input/Label").GetComponent<UILabel>().text = GameInfo.RoleMgr.Account;
		if (vIsCanEditor == false)
		{
			FindChild(vObjectPath + "NickName/Input/Label").GetComponent<UILabel>().text = vRecord.Nickname;
		}
		else
		{
			FindChild(vObjectPath + "NickName/Input/Label").GetComponent<UILabel>().text = GameInfo.RoleMgr.NickName;
		}
		SetInPutData(vIsCanEditor);
		FindChild(vObjectPath + "Name/Input").GetComponent<UIInput>().value = vRecord.Name;
		FindChild(vObjectPath + "IDCard/Input").GetComponent<UIInput>().value = vRecord.IDCard;
		FindChild(vObjectPath + "Phone/Input").GetComponent<UIInput>().value = vRecord.Phone;
		FindChild(vObjectPath + "Address/Input").GetComponent<UIInput>().value = vRecord.Address;
		if (vRecord.CheckTime == 1)
		{
			FindChild(vObjectPath + "Check/Button_Check1/Check").SetActive(true);
			FindChild(vObjectPath + "Check/Button_Check2/Check").SetActive(false);
		}
		else
		{
			FindChild(vObjectPath + "Check/Button_Check1/Check").SetActive(false);
			FindChild(vObjectPath + "Check/Button_Check2/Check").SetActive(true);
		}
	}

	/// <summary>
	/// Turns the colliders on or off so the four text inputs and both time checkboxes can or cannot
	/// be clicked. The text in the fields is not changed.
	/// </summary>
	private void SetInPutData(bool vIsCanEditor = true)
	{
		string vObjectPath = "Panel_Shop/Container_Barter/Panel_FreePrize_Barter/";
		FindChild(vObjectPath + "Name/Input").GetComponent<BoxCollider>().enabled = vIsCanEditor;
		FindChild(vObjectPath + "IDCard/Input").GetComponent<BoxCollider>().enabled = vIsCanEditor;
		FindChild(vObjectPath + "Phone/Input").GetComponent<BoxCollider>().enabled = vIsCanEditor;
		FindChild(vObjectPath + "Address/Input").GetComponent<BoxCollider>().enabled = vIsCanEditor;
		FindChild(vObjectPath + "Check/Button_Check1").GetComponent<BoxCollider>().enabled = vIsCanEditor;
		FindChild(vObjectPath + "Check/Button_Check2").GetComponent<BoxCollider>().enabled = vIsCanEditor;
	}

	private void SetMonthTitle(string vTitle)
	{
		if (mMonthTitle != null)
		{
			// Puts the value into the localized format string Shop_Num + 4. With no label
			// assigned, the call does nothing.
			mMonthTitle.text = string.Format(Const_Common.GetDataString(Shop_Num + 4), vTitle);
		}
	}

	private void SetMonthText(string vText)
	{
		if (mMonthText != null)
		{
			mMonthText.text = vText;
		}
	}

	private void SetMonthBtn(string vValue)
	{
		if (mMonthBtn != null)
		{
			// Puts the value into format string Shop_Num + 5, and likewise does nothing without a
			// label.
			mMonthBtn.text = string.Format(Const_Common.GetDataString(Shop_Num + 5), vValue);
		}
	}

	private void SetMoneyAndPoint()
	{
		// Writes the same money and point values to the free prize header and the item detail
		// header, so both agree after each list refresh. ViewProduct is cast to long before it is
		// turned into text.
		UILabel vValueTXT = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Money/Value").GetComponent<UILabel>();
		TManBaseType vBase = GameInfo.RoleMgr.Base;
		vValueTXT.text = vBase.GMoney.ToString();
		FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Point/Value").GetComponent<UILabel>().text = ((long)GameInfo.RoleMgr.Base.ViewProduct).ToString();
		vValueTXT = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Money/Value").GetComponent<UILabel>();
		vBase = GameInfo.RoleMgr.Base;
		vValueTXT.text = vBase.GMoney.ToString();
		FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Point/Value").GetComponent<UILabel>().text = ((long)GameInfo.RoleMgr.Base.ViewProduct).ToString();
	}

	//拉資料
	private IEnumerator GetFillOutData_SQL(
		int vRowID)
	{
		// Fetches the delivery details already posted for vRowID and shows them read-only. The
		// Hash field is the MD5 of the account, player ID, row ID and a fixed suffix joined in
		// that order, the same recipe SendFillOutData uses. On a transport error or a result other
		// than OK, the form is left as it was.
		mIsLoading = true;

		TResObject vObject = new TResObject();
		string vAccount = GameInfo.RoleMgr.Base.Account;
		string vKey = string.Format("{0}{1}{2}{3}", vAccount, GameInfo.RoleMgr.Base.PlayerID, vRowID, "YOUR_WEB_HASH_KEY");
		string vPath = string.Format("http://{0}/DC_Slot/change.aspx", GameInfo.GameMgr.GetWebServerIP());

		WWWForm queryPost = new WWWForm();
		queryPost.AddField("Account", vAccount);
		queryPost.AddField("PlayerID", GameInfo.RoleMgr.Base.PlayerID.ToString());
		queryPost.AddField("RowID", vRowID);
		queryPost.AddField("Hash", vKey.ToMD5());
		queryPost.AddField("Action", "Get");
		Debug.Log("vPath:" + vPath);
		yield return GameInfo.CoroutineMgr.StartCoroutine(
			Tools.Poster(vPath, queryPost, vObject));
		if (vObject.IsErr == false)
		{
			rChangeDataPacket vData = Tools.DeserializeObject<rChangeDataPacket>(vObject.Text);
			if (vData.Result.Result == (int)eWebResultID.OK)
			{
				SetFillOutData(vData.ChangeData, false);
			}
		}
		vObject.Dispose();

		mIsLoading = false;
	}
	
	private void Button_Close(System.Object vObject)
	{
		mUIMgr.CloseUI(eUI.Shop);
	}

	/// <summary>
	/// Empty handler bound to the photo buttons when the row was already posted. It replaces
	/// Button_Photo so those buttons do nothing.
	/// </summary>
	private void Button_Nothing(System.Object vObject)
	{

	}

	/// <summary>
	/// The payload picks the view to restore. 0 shows main with the point and credit card entries
	/// hidden. 1 goes from item detail back to the free prize list. 2 reopens the free prize view
	/// through Button_Point. 3 goes from the Barter form back to the list and restores the back
	/// button and title. 4 shows main with only the point entry, at y 168.7. 5 resets to the free
	/// prize list through Button_DailyProgress.
	/// </summary>
	private void Button_Back(System.Object vObject)
	{
		switch ((byte)vObject)
		{
			case 0:
				mContainer_Main.SetActive(true);
				mContainer_Main.transform.localPosition = new Vector3(0, 0, 0);
				mContainer_Shop.transform.localPosition = new Vector3(2000, 1000, 0);
				mContainer_FreePrize.transform.localPosition = new Vector3(2000, 1000, 0);
				mContainer_FreePrize.SetActive(false);
				mMyCardObj.SetActive(false);
				mCreditCardObj.SetActive(false);
				break;
			case 1:
				mContainer_FreePrize.SetActive(true);
				mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);
				mContainer_ItemExplain.transform.localPosition = new Vector3(2000, 1000, 0);
				mContainer_ItemExplain.SetActive(false);
				break;
			case 2:
				Button_Point(null);
				break;
			case 3:
				mContainer_FreePrize.SetActive(true);
				mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);
				mContainer_Barter.transform.localPosition = new Vector3(2000, 1000, 0);
				mContainer_Barter.SetActive(false);
				FindChild("Panel_Shop/Button_Back").gameObject.SetActive(true);
				FindChild("Panel_Shop/Title").gameObject.SetActive(true);
				// Case 3 returns early, so Back keeps this binding to case 2 instead of the close
				// binding at the end of the method.
				OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)2);
				return;
			case 4:
				mContainer_Main.SetActive(true);
				mContainer_Main.transform.localPosition = new Vector3(0, 0, 0);
				mContainer_Shop.transform.localPosition = new Vector3(2000, 1000, 0);
				mContainer_FreePrize.transform.localPosition = new Vector3(2000, 1000, 0);
				mContainer_FreePrize.SetActive(false);
				mMyCardObj.SetActive(true);
				mGoogleCashObj.SetActive(false);
                mMyCardObj.transform.localPosition = new Vector3(0, 168.7f, 0);
				break;
			case 5:
				Button_DailyProgress(0);
				break;
		}
		// Replaces any Back binding made by Button_Point or Button_DailyProgress above, so Back
		// closes the shop from every view handled by the other cases.
		OnUIClick("Panel_Shop/Button_Back", Button_Close);
	}

	/// <summary>
	/// Shows the product container. For the credit card kind it queries billing details. Otherwise
	/// it queries the store inventory, but only on Android and iPhone. Both queries keep loading
	/// visible until Finish_QueryCreditCard or Finish_QueryInventory hides it. On other platforms
	/// no query is made and the list stays unfilled.
	/// </summary>
	private void Button_Assign(System.Object vObject)
	{
		mContainer_Main.SetActive(false);
		mContainer_Main.transform.localPosition = new Vector3(2000, 1000, 0);
		mContainer_Shop.transform.localPosition = new Vector3(0, 0, 0);
		if (mShopList.Kind == (int)eShopKind.CreditCard)
		{
			mUIMgr.ShowLoading(mShell);
			GameInfo.IABMgr.QueryCreditCard(Finish_QueryCreditCard);
			return;
		}
		if (Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer)
		{
			mUIMgr.ShowLoading(mShell);
			GameInfo.IABMgr.QueryInventory(Finish_QueryInventory);
		}
	}
	private void Button_Cash(System.Object vObject)
	{
		OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)0);
		// The combined Apple and Google total is compared with StoredLevel only while PayLimitSW
		// is on. For example, a total of 3000 with StoredLevel 3000 reaches the limit and writes
		// hint Shop_Num + 6 with the level first and the total second. The method then still sets
		// GooglePay and calls Button_Assign.
		int vPayTotal = GameInfo.RoleMgr.OD.PlayerProperty.ApplePay + GameInfo.RoleMgr.OD.PlayerProperty.GooglePay;
		if (vPayTotal >= GameInfo.RoleMgr.Base.StoredLevel && GameInfo.ClientSW.PayLimitSW)
		{
			mLabel_Hint.text = string.Format(Const_Common.GetDataString(Shop_Num + 6), GameInfo.RoleMgr.Base.StoredLevel, vPayTotal);
			Button_Back((byte)0);
		}
        mShopList.Kind = (int)eShopKind.GooglePay;
		Button_Assign(null);
	}

	private void Button_MyCard(System.Object vObject)
	{
		// Maps payloads 0 to 5 onto eWebShopKind values and opens the MyCard list for the chosen
		// one. Any other payload logs a message and opens nothing. BuildUI binds only payload 0.
		byte vKind = (byte)vObject;
		switch (vKind)
		{
			case 0:
				vKind = (byte)eWebShopKind.MyCard;
				break;
			case 1:
				vKind = (byte)eWebShopKind.Garena;
				break;
			case 2:
				vKind = (byte)eWebShopKind.GASH;
				break;
			case 3:
				vKind = (byte)eWebShopKind.Twn_mobile;
				break;
			case 4:
				vKind = (byte)eWebShopKind.Product_Test;
				break;
			case 5:
				vKind = (byte)eWebShopKind.ZPEY;
				break;
			default:
				GameInfo.DebugMsg("Error MyCard Kind");
				return;
		}
        GameInfo.UIMgr.OpenUI<rUI_MyCardList>(eUI.MyCard, new rUI_MyCardList(vKind));
	}

	private void Button_CreditCard(System.Object vObject)
	{
		OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)0);
		// The kind has to be set before Button_Assign, because that method branches on it.
		mShopList.Kind = (int)eShopKind.CreditCard;
		Button_Assign(null);
	}

	/// <summary>
	/// Shows the free prize container and sends an empty Format_Package request. The list arrives
	/// later through Rcv_ExchagneData. Back is bound to CloseShop here, but callers such as
	/// Button_Back may rebind it afterwards.
	/// </summary>
	private void Button_Point(object vObject)
	{
		mContainer_Main.SetActive(false);
		mContainer_Main.transform.localPosition = new Vector3(2000, 1000, 0);
		mContainer_FreePrize.SetActive(true);
		mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);

        if (mContainer_DailyProgress != null)
		{
			mContainer_DailyProgress.transform.localPosition = new Vector3(2000, 1000, 0);
		}
		mLabel_Hint.gameObject.SetActive(false);
		OnUIClick("Panel_Shop/Button_Back", CloseShop, (byte)0);
		ByteArrayBuffer vData = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(
			(byte)eNetCmd_LI_Lobby.MainHead,
			(byte)eNetCmd_LI_Lobby.Format_Package,
			vData);
	}

	/// <summary>
	/// vObject is the int index into ExchangeList. The same index is bound to Button_DoBarter, so
	/// confirming acts on this entry. The icon loads asynchronously from the Mat_Exchange material.
	/// </summary>
	public void Button_GoBarter(object vObject)
	{
		int Index = (int)vObject;
		mContainer_FreePrize.SetActive(false);
		mContainer_FreePrize.transform.localPosition = new Vector3(2000, 1000, 0);
		mContainer_ItemExplain.SetActive(true);
		mContainer_ItemExplain.transform.localPosition = new Vector3(0, 0, 0);
		rSendClientData vData = ExchangeList[Index];
		rExchange vChangeData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(vData.Serial);
		GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Mat_Exchange", vChangeData.image));
		mFreePrizeItemExplainList.SerialID = vData.Serial;
		mItemName.text = Const_Common.GetDataGameString(vChangeData.NAME);
		mExchangeValue = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/ExchangeNumber/Item_Input/Input").GetComponent<UIInput>();
		mExchangeValue.value = ChangeNum.ToString();
		OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)1);
		OnUIClick("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Button_BarterTure", 
			Button_DoBarter, Index);

		// Each arrow gets a single-step click handler and a held-press handler that repeats the
		// step.
		GameObject vObjButton = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/ExchangeNumber/Item_Input/Input/Button_UP").gameObject;
		OnUIClick(vObjButton, Button_NumberChange, (byte)1);
		OnUIEvenPress(vObjButton, Button_KeepNumberChangeUp, 3000000);
		vObjButton = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/ExchangeNumber/Item_Input/Input/Button_Down").gameObject;
		OnUIClick(vObjButton, Button_NumberChange, (byte)2);
		OnUIEvenPress(vObjButton, Button_KeepNumberChangeDown, 3000000);
	}

	private void Button_RecentlyBarter(object vObject)
	{
		// Opens the VIPDetail screen on its FreeGift page. It is also reached after a post result
		// is confirmed, through Button_SendFillOutDataTure.
		GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.FreeGift);
	}

	/// <summary>
	/// Leaves the daily progress view for the free prize list. It hides the daily button and panel,
	/// sets the list kind to 0 and moves the daily container off-screen. Back is rebound to
	/// Button_Back case 2.
	/// </summary>
	private void Button_DailyProgress(object vObject)
	{
		OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)2);

		if (mButton_DailyProgress != null)
		{
			mButton_DailyProgress.SetActive(false);
		}
		if (mFreePrizeList != null)
		{
			mPanel_Item_FreePrize.SetActive(true);
			mPanel_Item_Recently.SetActive(false);
			if (mPanel_Item_DailyProgress != null)
			{
				mPanel_Item_DailyProgress.SetActive(false);
			}
			mFreePrizeList.Kind = 0;
			if (mContainer_DailyProgress != null)
			{
				mContainer_DailyProgress.transform.localPosition = new Vector3(2000, 1000);
			}
		}
	}

	/// <summary>
	/// Toggles the filter list that belongs to the active item panel. If both panels are active,
	/// both lists toggle.
	/// </summary>
	private void Button_FreePrizeFilter(object vObject)
	{
		if (mPanel_Item_FreePrize.activeSelf)
		{
			GameObject vFilterKindList = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/FilterKindList_FreePrize");
			if (vFilterKindList != null)
			{
				if (vFilterKindList.activeSelf)
				{
					vFilterKindList.SetActive(false);
				}
				else
				{
					vFilterKindList.SetActive(true);
				}
			}
		}


		if (mPanel_Item_Recently.activeSelf)
		{
			GameObject vFilterKindList = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/FilterKindList_Recently");
			if (vFilterKindList != null)
			{
				if (vFilterKindList.activeSelf)
				{
					vFilterKindList.SetActive(false);
				}
				else
				{
					vFilterKindList.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Kind 1 adds one, capped at 99; any other kind subtracts one but stops at 1. For example, 98
	/// becomes 99, 99 stays 99 and 1 stays 1. Extension.ToInt parses the input text.
	/// </summary>
	private void Button_NumberChange(System.Object vObject)
	{
		byte Kind = (byte)vObject;
		int Value = Extension.ToInt(mExchangeValue.value);
		if (Kind == 1)
		{
			Value++;
			if (Value >= 99)
			{
				Value = 99;
			}
		}
		else
		{
			if (Value == 1)
			{
				return;
			}
			Value--;
		}
		mExchangeValue.value = Value.ToString();
	}

	/// <summary>
	/// Applies the same 99 cap as the click step, once per repeat while the up arrow is held.
	/// </summary>
	private void Button_KeepNumberChangeUp(System.Object vObject)
	{
		int Value = Extension.ToInt(mExchangeValue.value);
		Value++;
		if (Value >= 99)
		{
			Value = 99;
		}
		mExchangeValue.value = Value.ToString();
	}

	/// <summary>
	/// Stops at 1 like the click step, once per repeat while the down arrow is held.
	/// </summary>
	private void Button_KeepNumberChangeDown(System.Object vObject)
	{
		int Value = Extension.ToInt(mExchangeValue.value);
		if (Value == 1)
		{
			return;
		}
		Value--;
		mExchangeValue.value = Value.ToString();
	}

	/// <summary>
	/// Checks the player level first, then reads the quantity, then the once-only limit; each
	/// failed check shows a hint and sends nothing. The packet layout, in order, is: the version
	/// byte of the Send entry in Data_Exchange, the serial as int, the quantity as byte and the
	/// gift ID as ushort.
	/// </summary>
	private void Button_DoBarter(System.Object vObject)
	{
		int Index = (int)vObject;
		rSendClientData vData = ExchangeList[Index];
		if (GameInfo.RoleMgr.Base.LV < vData.LimitLevel)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60002), "[FFFF00]", 1.0f);
			return;
		}
		rExchange vChangeData = GameInfo.DataMgr.Data_Exchange.GetDataByKey((int)eConvertFormatKind.Send);
		ByteArrayBuffer vPacket = new ByteArrayBuffer();
		// ChangeNum is stored before the once-only check, so the next detail view opens with this
		// amount even when the send is refused.
		ChangeNum = (byte)Extension.ToInt(mExchangeValue.value);
		//若為限量-數量=1
		if (vData.ChangeLimitKind == (int)eChangeLimitKind.Once && ChangeNum > 1)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Shop_Num + 9), "[FFFF00]", 1.0f);
			return;
		}
		vPacket.WriteByte(vChangeData.Ver);
		vPacket.WriteInt(vData.Serial);
		vPacket.WriteByte(ChangeNum);
		vPacket.WriteUShort(vData.Gift_ID);
		GameInfo.NetMgr.SendMessage(
			(byte)eNetCmd_LI_Lobby.MainHead,
			(byte)eNetCmd_LI_Lobby.Sub_Convert_Format,
			vPacket);
	}

	/// <summary>
	/// Public so a caller outside the class can end an exchange. It closes the one-button message,
	/// returns to the free prize list, rebinds Back to close and requests a fresh list so
	/// Rcv_ExchagneData rebuilds the entries.
	/// </summary>
	public void Button_BarterOver(System.Object vObject)
	{
		mContainer_ItemExplain.SetActive(false);
		mContainer_ItemExplain.transform.localPosition = new Vector3(2000, 1000, 0);
		mContainer_FreePrize.SetActive(true);
		mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);
		mUIMgr.CloseUI(eUI.OneBtnMsg);
		OnUIClick("Panel_Shop/Button_Back", Button_Close);
		ByteArrayBuffer vData = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(
			(byte)eNetCmd_LI_Lobby.MainHead,
			(byte)eNetCmd_LI_Lobby.Format_Package,
			vData);
	}

	/// <summary>
	/// vObject is an rProductData. IsPost 0 means the row has not been posted yet: the local record
	/// is loaded, Next is shown and the photo buttons work. Otherwise the posted data is fetched,
	/// and the form ends up read-only. That happens because GetFillOutData_SQL calls SetFillOutData
	/// with false after its response, which arrives after the SetInPutData() below has enabled the
	/// inputs.
	/// </summary>
	public void Button_GoFillOut(System.Object vObject)
	{
		rProductData vPd = (rProductData)vObject;
		if (vPd.IsPost == 0)
		{
			LoadRecord();
		}
		else
		{
			GameInfo.CoroutineMgr.StartCoroutine(GetFillOutData_SQL(vPd.RowID));
		}
		if (vPd.IsPost == 0)
		{
			FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Button_Next").SetActive(true);
		}
		else
		{
			FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Button_Next").SetActive(false);
		}
		SetInPutData();
		mContainer_FreePrize.SetActive(false);
		mContainer_FreePrize.transform.localPosition = new Vector3(2000, 1000, 0);
		mContainer_Barter.SetActive(true);
		mContainer_Barter.transform.localPosition = new Vector3(0, 45, 0);
		FindChild("Panel_Shop/Button_Back").gameObject.SetActive(false);
		FindChild("Panel_Shop/Title").gameObject.SetActive(false);
		UILabel vTell = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Account/Input/Label").GetComponent<UILabel>();
		// Fills the account and nickname from the role only when no record has supplied them.
		if (vTell.text == "")
		{
			vTell.text = GameInfo.RoleMgr.Account;
		}
		vTell = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/NickName/Input/Label").GetComponent<UILabel>();
		if (vTell.text == "")
		{
			vTell.text = GameInfo.RoleMgr.NickName;
		}
		// Clears pictures from an earlier fill-out, so they are neither shown nor posted with this
		// row.
		mBytes1 = null;
		mBytes2 = null;
		if (mTexture1.mainTexture != null)
		{
			mTexture1.mainTexture = null;
		}
		if (mTexture2.mainTexture != null)
		{
			mTexture2.mainTexture = null;
		}
		rExchange vChangeData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(vPd.ObjNum);
		vTell = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/BarterKind/Input/Label").GetComponent<UILabel>();
		vTell.text = Const_Common.GetDataGameString(vChangeData.NAME);

		OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Button_Back", Button_Back, (byte)3);
		// Next carries the row ID, so Button_FillOutNext posts the form for this product.
		OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Button_Next", Button_FillOutNext, (int)vPd.RowID);
		if (vPd.IsPost == 0)
		{
			OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture/Button_Photo", Button_Photo, (byte)1);
			OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture2/Button_Photo", Button_Photo, (byte)2);
		}
		else
		{
			OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture/Button_Photo", Button_Nothing, (byte)1);
			OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture2/Button_Photo", Button_Nothing, (byte)2);
		}
	}
	
	/// <summary>
	/// Remembers the slot, 1 or 2, then asks the player to choose between camera and album in a
	/// two-button message. Both answers go to OpenCamera and OpenPhoto.
	/// </summary>
	private void Button_Photo(System.Object vObject)
	{
		byte vPictureIndex = (byte)vObject;
		mPictureIndex = vPictureIndex;
		Debug.Log("mPictureIndex = " + mPictureIndex);
		GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg,
			new rUI_HaveBtnMsg("",
			Const_Common.GetDataString(Shop_Num + 10),
			(int)eHaveBtnMsg.Camera_Photo,
			OpenCamera, OpenPhoto,
			Const_Common.GetDataString(Shop_Num + 11),
			Const_Common.GetDataString(Shop_Num + 12)));
	}

	

	private void imageLoaded(string vImagePath)
	{
		Debug.Log("vImagePath = " + vImagePath);
	}

	private IEnumerator LoadImage(string vImagePath)
	{
		yield break;
	}

	//開相機
	private void OpenCamera(System.Object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
	}

	//開啟相簿
	private void OpenPhoto(System.Object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
	}

	/// <summary>
	/// Builds the record from the UILabel under each input, not from the UIInput values. The state
	/// of the first checkbox picks Day; anything else gives Night. When any field fails
	/// CheckSendData, a hint is shown and nothing is posted.
	/// </summary>
	private void Button_FillOutNext(System.Object vObject)
	{
		int RowID = (int)vObject;
		rExchangeRecord vRecord = new rExchangeRecord();
		string vObjectPath = "Panel_Shop/Container_Barter/Panel_FreePrize_Barter/";
		vRecord.Nickname = FindChild(vObjectPath + "NickName/Input/Label").GetComponent<UILabel>().text;
		vRecord.Name = FindChild(vObjectPath + "Name/Input/Label").GetComponent<UILabel>().text;
		vRecord.IDCard = FindChild(vObjectPath + "IDCard/Input/Label").GetComponent<UILabel>().text;
		vRecord.Phone = FindChild(vObjectPath + "Phone/Input/Label").GetComponent<UILabel>().text;
		vRecord.Address = FindChild(vObjectPath + "Address/Input/Label").GetComponent<UILabel>().text;
		if (FindChild(vObjectPath + "Check/Button_Check1/Check").activeSelf)
		{
			vRecord.CheckTime = (byte)eChangeCheckTime.Day;
		}
		else
		{
			vRecord.CheckTime = (byte)eChangeCheckTime.Night;
		}

		if (CheckSendData(vRecord.Name, vRecord.IDCard, vRecord.Phone, vRecord.Address) == false)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Shop_Num + 13), "[FFFF00]", 1.0f);
			return;
		}

		GameInfo.CoroutineMgr.StartCoroutine(SendFillOutData(vRecord, RowID));
	}

	/// <summary>
	/// Returns false if any of the four values equals one of the localized strings Shop_Num + 14 to
	/// Shop_Num + 17, that is IDs 45665 to 45668. All four fields are checked against the same four
	/// strings.
	/// </summary>
	private bool CheckSendData(string vName, string vName1, string vName2, string vName3)
	{
		if (vName == Const_Common.GetDataString(Shop_Num + 14) ||
			vName == Const_Common.GetDataString(Shop_Num + 15) ||
			vName == Const_Common.GetDataString(Shop_Num + 16) ||
			vName == Const_Common.GetDataString(Shop_Num + 17))
		{
			return false;
		}

		if (vName1 == Const_Common.GetDataString(Shop_Num + 14) ||
			vName1 == Const_Common.GetDataString(Shop_Num + 15) ||
			vName1 == Const_Common.GetDataString(Shop_Num + 16) ||
			vName1 == Const_Common.GetDataString(Shop_Num + 17))
		{
			return false;
		}

		if (vName2 == Const_Common.GetDataString(Shop_Num + 14) ||
			vName2 == Const_Common.GetDataString(Shop_Num + 15) ||
			vName2 == Const_Common.GetDataString(Shop_Num + 16) ||
			vName2 == Const_Common.GetDataString(Shop_Num + 17))
		{
			return false;
		}

		if (vName3 == Const_Common.GetDataString(Shop_Num + 14) ||
			vName3 == Const_Common.GetDataString(Shop_Num + 15) ||
			vName3 == Const_Common.GetDataString(Shop_Num + 16) ||
			vName3 == Const_Common.GetDataString(Shop_Num + 17))
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Kind is 1 or 2 from the filter buttons. The matching sprite is set and resized to its atlas
	/// size, and the kind is passed to mFreePrizeList.Kind. A kind matching neither enum value
	/// keeps the old sprite but still sets the kind.
	/// </summary>
	private void Button_FreePrizeFilterSelect(object vObject)
	{
		byte Kind = (byte)vObject;
		FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/FilterKindList_FreePrize").SetActive(false);
		UISprite vFilterKind = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_Filter/FilterKind").GetComponent<UISprite>();
		if (Kind == (int)eFreePrizeFilter.All)
		{
			vFilterKind.spriteName = "scoll-menu_txt2_off";
		}
		else if (Kind == (int)eFreePrizeFilter.CanBarter)
		{
			vFilterKind.spriteName = "scoll-menu_txt3_off";
		}
		vFilterKind.width = vFilterKind.GetAtlasSprite().width;
		vFilterKind.height = vFilterKind.GetAtlasSprite().height;

		if (mFreePrizeList != null)
		{
			mFreePrizeList.Kind = Kind;
		}
	}

	/// <summary>
	/// Increments mChangeKind and wraps it to eChangeKind.List once it reaches 3. The label ID is
	/// Shop_Num + 20 + mode; for example, mode 2 gives 45673.
	/// </summary>
	private void Sort(System.Object vObject)
	{
		mChangeKind++;
		if (mChangeKind >= 3)
		{
			mChangeKind = (int)eChangeKind.List;
		}
		int Value = Shop_Num + 20 + mChangeKind;
		mLabel_Change.text = Const_Common.GetDataString(Value);
		mFreePrizeList.Kind = mChangeKind;
	}

	/// <summary>
	/// Works like a radio pair. A payload equal to eCheckTimeKind.Day ticks the first box and
	/// anything else ticks the second. Button_FillOutNext later reads the first box's state.
	/// </summary>
	private void Button_CheckTime(System.Object vObject)
	{
		if ((byte)vObject == (int)eCheckTimeKind.Day)
		{
			FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check1/Check").SetActive(true);
			FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check2/Check").SetActive(false);
		}
		else
		{
			FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check1/Check").SetActive(false);
			FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check2/Check").SetActive(true);
		}
	}

	/// <summary>
	/// Confirm handler of the post result message. It restores the back button and the free prize
	/// list, closes the Barter form and opens the recent barter view.
	/// </summary>
	private void Button_SendFillOutDataTure(System.Object vObject)
	{
		mUIMgr.CloseUI(eUI.OneBtnMsg);
		FindChild("Panel_Shop/Button_Back").gameObject.SetActive(true);
		mContainer_FreePrize.SetActive(true);
		mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);
		mContainer_Barter.transform.localPosition = new Vector3(2000, 1000, 0);
		mContainer_Barter.SetActive(false);
		Button_RecentlyBarter(null);
	}

	//送資料
	private IEnumerator SendFillOutData(
		rExchangeRecord vRecord,
		int vRowID)
	{
		// Posts the form with Action Post, using the same hash recipe as GetFillOutData_SQL, here
		// hashed before it is added. Pictures are attached only when their bytes exist. Result
		// codes below 8 open a message with the mapped text, whose confirm returns to the list;
		// higher codes are only logged.
		mIsLoading = true;

		TResObject vObject = new TResObject();
		string vAccount = GameInfo.RoleMgr.Base.Account;
		string vKey = string.Format("{0}{1}{2}{3}", vAccount, GameInfo.RoleMgr.Base.PlayerID, vRowID, "YOUR_WEB_HASH_KEY");

		vKey = vKey.ToMD5();

		string vPath = string.Format("http://{0}/DC_Slot/change.aspx", GameInfo.GameMgr.GetWebServerIP());
		WWWForm queryPost = new WWWForm();
		queryPost.AddField("Account", vAccount);
		queryPost.AddField("PlayerID", GameInfo.RoleMgr.Base.PlayerID.ToString());
		queryPost.AddField("RowID", vRowID);
		queryPost.AddField("Nickname", vRecord.Nickname);
		queryPost.AddField("Name", vRecord.Name);
		queryPost.AddField("IDCard", vRecord.IDCard);
		queryPost.AddField("Phone", vRecord.Phone);
		queryPost.AddField("Address", vRecord.Address);
		queryPost.AddField("CheckTime", vRecord.CheckTime);
		if (mBytes1 != null)
		{
			queryPost.AddBinaryData("Pic1", mBytes1, "Shot1.png", "image/png");
		}
		if (mBytes2 != null)
		{
			queryPost.AddBinaryData("Pic2", mBytes2, "Shot2.png", "image/png");
		}
		queryPost.AddField("Hash", vKey);
		queryPost.AddField("Action", "Post");

		yield return GameInfo.CoroutineMgr.StartCoroutine(
			Tools.Poster(vPath, queryPost, vObject));
		if (vObject.IsErr == false)
		{
			rSendChangeDataPacket vData = Tools.DeserializeObject<rSendChangeDataPacket>(vObject.Text);
			if (vData.Result.Result < 8)//部分結果碼需要提示玩家
			{
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, 
					new rUI_OneBtnMsg("",
					Const_Common.GetDataString(Const_Exchange.SendFillOutData_ErrMsg[vData.Result.Result]),
					Const_Common.GetDataString(40001),
					Button_SendFillOutDataTure));
			}
			else
			{
				Debug.Log(Const_Common.GetDataString(Const_Exchange.SendFillOutData_ErrMsg[vData.Result.Result]));
			}
		}
		vObject.Dispose();

		mIsLoading = false;
		// The record is saved after the request whatever the outcome, so the next unposted
		// fill-out starts from these values.
		SaveRecord(vRecord);
	}

	//給交換清單
	public void Rcv_ExchagneData(ByteArrayBuffer vMsg)
	{
		// The payload is compressed and holds a version byte, a ushort count, then count records
		// of int serial, ushort gift ID and int converted count. The list is cleared first, so on
		// a version mismatch it stays empty while AgainDownloadData refreshes the data and closes
		// the shop.
		vMsg.Decompress();

		mExchangeList.Clear();

		//Ver
		byte mVer = vMsg.ReadByte();

		//比對版號
		rExchange vChangeData = new rExchange();
		vChangeData = GameInfo.DataMgr.Data_Exchange.GetDataByIndex(0);
		if (vChangeData.Ver != mVer)
		{
			GameInfo.CoroutineMgr.StartCoroutine(AgainDownloadData(mVer));
			return;
		}

		FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Info/Value").GetComponent<UILabel>().text = Const_Common.GetDataGameString(vChangeData.Detail);
		//Count
		ushort wCount = vMsg.ReadUShort();
		for (int i = 0; i < wCount; i++)
		{
			rSendClientData vData = new rSendClientData();
			vData.Ver = mVer;
			vData.Serial = vMsg.ReadInt();
			vData.Gift_ID = vMsg.ReadUShort();
			vData.ConvertedNum = vMsg.ReadInt();
			// DataIdx is 1-based, so the third record gets 3. The limits, select kind and level
			// are copied from the local Data_Exchange row for the serial.
			vData.DataIdx = i + 1;
			vChangeData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(vData.Serial);
			vData.LimitNum = vChangeData.LimitNum;
			vData.SelectKind = vChangeData.select;
			vData.LimitLevel = vChangeData.LimitLevel;
			vData.ChangeLimitKind = vChangeData.kind;
			mExchangeList.Add(vData);
		}

		// During a coin activity, the daily progress list replaces the free prize list and its
		// container is placed at Vector3.one; without a daily list nothing is switched. Otherwise
		// the free prize list is shown with kind All.
		if (mIsCoinActivity)
		{
			if (mCoinDailyList != null)
			{
				mPanel_Item_FreePrize.SetActive(false);
				mPanel_Item_Recently.SetActive(false);
				if (mPanel_Item_DailyProgress != null)
				{
					mPanel_Item_DailyProgress.SetActive(true);
				}
				if (mContainer_DailyProgress != null)
				{
					mContainer_DailyProgress.transform.localPosition = Vector3.one;
				}
				if (mButton_DailyProgress != null)
				{
					mButton_DailyProgress.SetActive(true);
				}
				mButton_RecentlybBarter.SetActive(true);
			}
		}
		else
		{
			if (mFreePrizeList != null)
			{
				mPanel_Item_FreePrize.SetActive(true);
				mPanel_Item_Recently.SetActive(false);
				if (mPanel_Item_DailyProgress != null)
				{
					mPanel_Item_DailyProgress.SetActive(false);
				}
				mFreePrizeList.Kind = (int)eItemKind.All;
				if (mButton_DailyProgress != null)
				{
					mButton_DailyProgress.SetActive(false);
				}
				mButton_RecentlybBarter.SetActive(true);
			}
		}

        SetMoneyAndPoint();
    }

	private void CloseShop(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.Shop);
	}

    //查詢所有可購買的商品成功
    public void Finish_QueryInventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // Loading is hidden even when skus is null, which leaves the list as it was.
        if (skus != null)
        {
            mShopList.SetSkus(skus);
        }
        mUIMgr.HideLoading(mShell);
    }

    //查詢該帳號所有可購買的商品成功
    public void Finish_QueryCreditCard(List<rMyCardBillingDetail> skus)
    {
        // Same rule as Finish_QueryInventory: a null list leaves mShopList unchanged, but loading
        // is still hidden.
        if (skus != null)
        {
            mShopList.SetMyCardSkus(skus);
        }
        mUIMgr.HideLoading(mShell);
    }

    #endregion
}
