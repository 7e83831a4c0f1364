/*
 * Drives one card in the Shop's recent-exchange list and shows a redeemed prize with its icon and
 * title. The list sets IsPost, PrizeKey, Password and RowID, then ObjID and SerialID. SerialID
 * looks up the exchange record to load the icon and title, and ObjID decides what the card's
 * button does. Depending on the item kind, a click either opens the Shop's fill-out flow with the
 * card's data or shows a one-button message with the prize code and password.
 */
using UnityEngine;

public class OUIRecentlyInfo : OUIBaseInfo
{
    private OUILoading mLoading;

    private UITexture mIcon;
    private UILabel mTitle;
    private UILabel mButtonTitle;
    private GameObject mButton_GetPrize;
    private GameObject mIsFillOutTure;

    private int mRowID;
    private int mObjID;
    private int mSerialID;
    /// <summary>
    /// Read by SetObjID; when it is 1, the button is hidden and the FillOut marker is shown
    /// instead.
    /// </summary>
    private int mIsPost;

    private bool mIsSelect;

    private string mPrizeKey = string.Empty;
    private string mPassword = string.Empty;

    private UIPanel mPanel;

    private UILabel mTotalNum;

    public TUI_Shop UI
    {
        get { return GetUI(); }
    }

    public int RowID
    {
        get { return mRowID; }
        set { mRowID = value; }
    }
    public int ObjID
    {
        get { return mObjID; }
        set { SetObjID(value); }
    }
    public int SerialID
    {
        get { return mSerialID; }
        set { SetSerialID(value); }
    }

    public int IsPost
    {
        get { return mIsPost; }
        set { mIsPost = value; }
    }

    public string PrizeKey
    {
        get { return mPrizeKey; }
        set { mPrizeKey = value; }
    }

    public string Password
    {
        get { return mPassword; }
        set { mPassword = value; }
    }

    public bool IsSelect
    {
        get { return mIsSelect; }
        set { mIsSelect = value; }
    }

    /// <summary>
    /// The card reuses a Shop item layout, so exchange-only children such as the barter button,
    /// remaining count and mask are switched off here, and the needed labels are cached.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);

        mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
        mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
        mTitle = transform.Find("Name").GetComponent<UILabel>();
        mButtonTitle = transform.Find("Button_GetPrize/Title").GetComponent<UILabel>();
        transform.Find("Mask").gameObject.SetActive(false);
        transform.Find("ItemStage").gameObject.SetActive(false);
        transform.Find("BaterOver").gameObject.SetActive(false);
        transform.Find("Background").gameObject.SetActive(true);
        transform.Find("Button_Barter").gameObject.SetActive(false);
        transform.Find("RemainNum").gameObject.SetActive(false);
        mButton_GetPrize = transform.Find("Button_GetPrize").gameObject;
        mIsFillOutTure = transform.Find("FillOutTure").gameObject;
        transform.Find("LightFrame").gameObject.SetActive(false);

        mTotalNum = transform.Find("TotalNum/Num").GetComponent<UILabel>();
        mTotalNum.gameObject.SetActive(false);
    }

    /// <summary>
    /// When a recycled card becomes active again, the icon is reloaded, but only once a positive
    /// SerialID has been assigned.
    /// </summary>
    void OnEnable()
    {
        rExchange Exchange = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);

        if (mIcon != null && mSerialID > 0)
        {
            LoadIcon(Exchange.image, SetIcon);
        }
    }

    /// <summary>
    /// The loading indicator stays on until SetIcon runs as the texture callback.
    /// </summary>
    private void LoadIcon(string vIconName, EVT_SetTex1 vCallback)
    {
        mLoading.IsLoading = true;
        string Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        // No coroutine is started for an inactive card, and OnEnable repeats the load when the
        // card is shown.
        if (gameObject.activeSelf) {
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(Path, "Mat_Exchange", vIconName, vCallback));
        }
    }

    private TUI_Shop GetUI()
    {
        return mUI as TUI_Shop;
    }

    /// <summary>
    /// SetObjID reads mIsPost, so IsPost must be assigned before ObjID, and both callers do that.
    /// The click handlers are rebound on every call, for the button and the whole card alike.
    /// </summary>
    private void SetObjID(int vObjID)
    {
        mObjID = vObjID;
        rItemData ItemDT = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mObjID);

        mIsFillOutTure.SetActive(false);
        mButton_GetPrize.SetActive(true);
        if (mIsPost == 1)
        {
            mButton_GetPrize.SetActive(false);
            mIsFillOutTure.SetActive(true);
        }
        // Kind 6 items route clicks to the fill-out flow; every other kind shows the prize code
        // and password.
        if (ItemDT.Kind == 6)
        {
            mButtonTitle.text = Const_Common.GetDataString(45681);
            mUI.OnUIClick(mButton_GetPrize, Button_GetPrize_FillOut);
            mUI.OnUIClick(transform.gameObject, Button_GetPrize_FillOut);
        }
        else
        {
            mButtonTitle.text = Const_Common.GetDataString(45682);
            mUI.OnUIClick(mButton_GetPrize, Button_GetPrize_PrizeNumber);
            mUI.OnUIClick(transform.gameObject, Button_GetPrize_PrizeNumber);
        }

    }

    /// <summary>
    /// Needs List to be set first, because the panel is taken from the owning list's GameObject.
    /// </summary>
    private void SetSerialID(int vSerialID)
    {
        mSerialID = vSerialID;
        mPanel = List.gameObject.GetComponent<UIPanel>();
        rExchange Exchange = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);
        LoadIcon(Exchange.image, SetIcon);
        mTitle.text = Const_Common.GetDataGameString(Exchange.NAME);
    }

    private void SetIcon(Texture vTex)
    {
        if (mIcon != null)
        {
            mIcon.mainTexture = vTex;
        }
        if (mLoading != null)
        {
            mLoading.IsLoading = false;
        }
    }
    private void Button_GetPrize_FillOut(object o)
    {
        rProductData Data = default(rProductData);
        Data.RowID = mRowID;
        Data.ObjID = mObjID;
        // ObjNum carries the serial ID, not a count.
        Data.ObjNum = SerialID;
        Data.IsPost = mIsPost;
        UI.Button_GoFillOut(Data);
    }

    /// <summary>
    /// A PrizeKey or Password equal to "0" counts as absent and its line is left out. For example,
    /// key "0" with password "1234" gives the header, the password line and the footer.
    /// </summary>
    private void Button_GetPrize_PrizeNumber(object o)
    {
        string PrizeMessage = Const_Common.GetDataString(45683);
        if (mPrizeKey != "0")
        {
            PrizeMessage += Const_Common.GetDataString(45684) + mPrizeKey + "\n";
        }

        if (mPassword != "0")
        {
            PrizeMessage += Const_Common.GetDataString(45685) + mPassword + "\n";
        }
        PrizeMessage += Const_Common.GetDataString(45686);

        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", PrizeMessage, Const_Common.GetDataString(40001)));
    }
}
