/*
 * Shows one entry of the ShopList window and starts its purchase when tapped, bound to
 * TUI_ShopList. The setters act in the order the list calls them: SetKind styles the icons,
 * SetRequireCount picks the bonus record, and SetItemID fills the count and price labels and loads
 * the icon. The kind, goods id, count and price text must therefore be set before ItemID. Update
 * rechecks the bonus window every frame, and OnEnable reloads the icon after reactivation.
 */
using System;
using System.Collections;
using UnityEngine;
using Newtonsoft.Json;

public class OUIShopListInfo : OUIBaseInfo
{
    //=========================================================================
    //    Local Instance Variables
    //=========================================================================
    private int mKind;
    private int mGoodsID;
    private byte mStatus;
    private int mRequireID;
    private int mRequireCount;
    private int mItemCount;
    private int mIAPObj;
    private int mItemID;
    private UITexture mIcon;
    private OUILoading mLoading;
    private UISprite mTitleIcon;
    private UILabel mTitle;
    private UISprite mMoneyIcon;
    private UILabel mBValue;
    private UILabel mLabel_Bonus;
    private UILabel mLabel_Memo;
    
    private string mRequireStr = "";
    private string mHintStr = "";

    /// <summary>
    /// Typed reference to the ShopList window, cast once in Awake so GetUI and the loading overlay
    /// need no further cast.
    /// </summary>
    private TUI_ShopList mUI;
    private rFirstStored mFirstStoredData;

    //=========================================================================
    //    Instance Variables Property
    //=========================================================================
    public int Kind
    {
        get { return mKind; }
        set { SetKind(value); }
    }

    public int GoodsID
    {
        get { return mGoodsID; }
        set { SetGoodsID(value); }
    }

    public byte Status
    {
        get { return mStatus; }
        set { SetStatus(value); }
    }

    public int RequireID
    {
        get { return mRequireID; }
        set { SetRequireID(value); }
    }

    public int RequireCount
    {
        get { return mRequireCount; }
        set { SetRequireCount(value); }
    }

    public int ItemCount
    {
        get { return mItemCount; }
        set { SetItemCount(value); }
    }

    public int IAPObj
    {
        get { return mIAPObj; }
        set { mIAPObj = value; }
    }


    public string RequireStr
    {
        get { return mRequireStr; }
        set { mRequireStr = value; }
    }

    public string HintStr
    {
        get { return mHintStr; }
        set { mHintStr = value; }
    }

    public int ItemID
    {
        get { return mItemID; }
        set { SetItemID(value); }
    }

    public TUI_ShopList UI
    {
        get { return GetUI(); }
    }

    public string Label_Bonus_Txt
    {
        set { mLabel_Bonus.text = value; mLabel_Bonus.MakePixelPerfect(); }
        get { return mLabel_Bonus.text; }
    }

    //=========================================================================
    //    Instance Function Event
    //=========================================================================
    //===============================
    //  Unity 事件方法
    //===============================
    protected override void Awake()
    {
        base.Awake();
        // The explicit cast throws if the UI registered for eUI.ShopList is not a TUI_ShopList.
        mUI = (TUI_ShopList)GameInfo.UIMgr.GetUI(eUI.ShopList);

        mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
        mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();

        mTitleIcon = transform.Find("Title/Icon").gameObject.GetComponent<UISprite>();
        mTitle = transform.Find("Title/Title_txt").GetComponent<UILabel>();
        mMoneyIcon = transform.Find("Money/Icon").gameObject.GetComponent<UISprite>();
        mBValue = transform.Find("Money/Money_txt").GetComponent<UILabel>();
        mLabel_Bonus = transform.Find("Icon/Label_Bonus").GetComponent<UILabel>();
        // Same pulsing fade as the shop entry: toward alpha 0 over 0.75 s, back and forth.
        TweenAlpha tween = TweenAlpha.Begin(mLabel_Bonus.gameObject, 0.75f, 0.0f);
        tween.style = UITweener.Style.PingPong;
        tween.animationCurve = AnimationCurve.EaseInOut(0, 0f, 1.5f, 1f);
        mLabel_Memo = transform.Find("Icon/Label_Memo").GetComponent<UILabel>();
        // The memo label is emptied here, and no setter in this class fills it.
        mLabel_Memo.text = "";


        // The whole entry is the tap target.
        mUI.OnUIClick(gameObject, Button_Purchase);
    }

    //===============================
    //  私有的方法/属性 
    //===============================
    //---------------------------------------------
    // 取得 UI
    //---------------------------------------------
    private TUI_ShopList GetUI()
    {
        return mUI;
    }



    public void Update()
    {
        // Per-frame refresh so the bonus label follows server time.
        UpdateBonus();
    }

    /// <summary>
    /// Shows the bonus only while server time, as an OLE day count, lies between StartTime and
    /// EndTime inclusive; outside that window the label is cleared.
    /// </summary>
    public void UpdateBonus()
    {
        //检查开始时间
        if (GameInfo.GameMgr.ServerTime.ToOADate() < mFirstStoredData.StartTime)
        {
            Label_Bonus_Txt = "";
            return;
        }
        //检查结束时间
        if (GameInfo.GameMgr.ServerTime.ToOADate() > mFirstStoredData.EndTime)
        {
            Label_Bonus_Txt = "";
            return;
        }
        CheckBonus(mFirstStoredData.MarkID);


    }

    //判斷紅利旗標 iIndex:旗標位置 非綁定物品所以讀取UI_RoleMgr.Base
    private bool CheckBonus(int iIndex)
    {
        // The label starts empty and gets text only when the mark check passes.
        Label_Bonus_Txt = "";

        if (GameInfo.RoleMgr.Base.FirstStoredMark == null)
        {

            return false;
        }
        // A 0 mark at this index, or a MarkID of -1, shows the resolved Detail text.
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, iIndex) == 0 || iIndex == -1)
        {
            Label_Bonus_Txt = Const_Common.GetDataGameString(mFirstStoredData.Detail);
            return true;
        }

        return false;
    }

    //---------------------------------------------
    // 自動執行 : 物件啟用
    //---------------------------------------------  
    void OnEnable()
    {
        
        // Reloads the icon on activation, since LoadIcon starts no load while the object is
        // inactive; kind 3 uses the item row's icon and the other listed kinds use the market
        // row's icon.
        rItemData aItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        rMarket aMarket = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        switch (mKind)
        {
            case Const_Item.TYPE_CRYSTAL:
            case Const_Shop.MARKET_SINGLE_CACHAPON:
            case Const_Shop.MARKET_ITEM_TICKET:
            case Const_Shop.MARKET_GOLD_BUY:
            case Const_Shop.MARKET_CREDIT_CARD:
                LoadIcon(aMarket.Icon, aMarket.Mat, SetIcon);
                break;
            case 3:
                LoadIcon(aItemData.Icon, aItemData.Mat, SetIcon);
                break;
        }
    }
    private void SetGoodsID(int vGoodsID)
    {
        mGoodsID = vGoodsID;
    }

    /// <summary>
    /// Styles the entry for its kind; MARKET_SINGLE_CACHAPON reads the stored RequireID to pick a
    /// sprite for the two listed ids.
    /// </summary>
    private void SetKind(int vKind)
    {
        mKind = vKind;
        switch (mKind)
        {
            case Const_Shop.MARKET_SINGLE_CACHAPON:
                // 表示是抽卡机抽奖
                mTitle.transform.parent.gameObject.SetActive(true);
                mMoneyIcon.gameObject.SetActive(true);

                if (RequireID == 41002)
                {
                    mMoneyIcon.spriteName = "coin";
                }
                else if (RequireID == 41006)
                {
                    mMoneyIcon.spriteName = "Cachapon_btn_diamond";
                }
                else
                {
                    mMoneyIcon.gameObject.SetActive(true);
                }
                

                // MARKET_SINGLE_CACHAPON entries centre the texture at 110 by 149.
                mIcon.transform.localPosition = new Vector3(0, 0, 0);

                mIcon.width = 110;
                mIcon.height = 149;
                break;
            case Const_Shop.MARKET_GOLD_BUY:
		    case Const_Shop.MARKET_ITEM_TICKET:
                break;
            case Const_Item.TYPE_CRYSTAL:
                // TYPE_CRYSTAL entries show a diamond title icon and hide the separate currency
                // icon.
                mTitleIcon.spriteName = "Cachapon_btn_diamond";
                mTitleIcon.MakePixelPerfect();
            
                mMoneyIcon.gameObject.SetActive(false);
                break;
        }
    }

    private void SetStatus(byte vStatus)
    {
        mStatus = vStatus;
    }

    private void SetRequireID(int vRequiredID)
    {
        mRequireID = vRequiredID;
    }

    /// <summary>
    /// Bonus group by kind: 2 for MARKET_ITEM_TICKET, 3 for MARKET_CREDIT_CARD and
    /// MARKET_HOUSE_GOLD_BUY, and 1 for MARKET_GOLD_BUY; other kinds keep the previous record.
    /// </summary>
    private void SetRequireCount(int vRequireCount)
    {
        mRequireCount = vRequireCount;
        switch (mKind)
        {
            case Const_Shop.MARKET_ITEM_TICKET:
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(2, mRequireCount);
                break;
            case Const_Shop.MARKET_CREDIT_CARD:
            case Const_Shop.MARKET_HOUSE_GOLD_BUY:
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(3, mRequireCount);
                break;
            case Const_Shop.MARKET_GOLD_BUY:
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(1, mRequireCount);
                break;
            
        }
    }

    private void SetItemCount(int vItemCount)
    {
        mItemCount = vItemCount;
    }

    /// <summary>
    /// MARKET_SINGLE_CACHAPON is also included among the kinds whose labels are filled here, so
    /// ItemCount 10 shows "10" in the title; TYPE_CRYSTAL entries get nothing from this setter.
    /// </summary>
    private void SetItemID(int vItemID)
    {
        mItemID = vItemID;

        rItemData aItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        rMarket aMarket = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID); 
        switch (mKind)
        {
            case Const_Shop.MARKET_SINGLE_CACHAPON:
            case Const_Shop.MARKET_ITEM_TICKET:
            case Const_Shop.MARKET_CREDIT_CARD:
            case Const_Shop.MARKET_GOLD_BUY:
                //付費相關的就要顯示購買多少物品
                mTitle.text = string.Format("{0}", mItemCount);
                mBValue.text = string.Format("{0}", mRequireStr);
                LoadIcon(aMarket.Icon, aMarket.Mat, SetIcon);
                break;
            case Const_Item.TYPE_CRYSTAL:
                break;
        }
    }


    /// <summary>
    /// MARKET_CREDIT_CARD goods use the web checkout. For other goods, if the ApplePay and
    /// GooglePay totals plus mPrices[IAPObj - 1] exceed StoredLevel while PayLimitSW is on, message
    /// 45688 is shown instead of buying.
    /// </summary>
    private void Button_Purchase(System.Object vObject)
    {
        if (Kind == Const_Shop.MARKET_CREDIT_CARD)
        {
            StartCoroutine(ICreditCard_Purchase());
        }

        //充值額度受限制停止購買，且支付上限開關開啟
        else if(GameInfo.RoleMgr.OD.PlayerProperty.ApplePay + GameInfo.RoleMgr.OD.PlayerProperty.GooglePay + GameInfo.IABMgr.mPrices[IAPObj-1] > GameInfo.RoleMgr.Base.StoredLevel && GameInfo.ClientSW.PayLimitSW)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg,
                new rUI_Msg(
                    "",
                    Const_Common.GetDataString(45688),
                    null));
        }
        else
        {
            Prime31.GoogleIAB.purchaseProduct(GameInfo.IABMgr.mProducts[IAPObj - 1]);
        }
    }


    /// <summary>
    /// Requests the service list at RequireCount, takes the first row with that price and the fixed
    /// factory id, and opens its purchase page; the overlay is hidden on every path once the
    /// request returns.
    /// </summary>
    private IEnumerator ICreditCard_Purchase()
    {

        GameInfo.UIMgr.ShowLoading(UI.Shell, true);

        TResObject vResObj = new TResObject();
        string aAccount = GameInfo.RoleMgr.Base.Account;
        int aPlayerID = GameInfo.RoleMgr.PlayerID;

        //credit card
        yield return StartCoroutine(Tools.Poster("https://billing.example/inappbilling/GetServiceList?price=" + RequireCount + "&product=CHG", vResObj));

        // A request error ends the flow with the overlay hidden.
        if (vResObj.IsErr)
        {
            GameInfo.UIMgr.HideLoading(UI.Shell);
            yield break;
        }

        rMyCardFactoryInfo aMyCardFactory = JsonConvert.DeserializeObject<rMyCardFactoryInfo>((string)vResObj.Text);
        for (int i = 0; i < aMyCardFactory.Table.Length; i++)
        {
            // If no row matches, no page opens.
            if (aMyCardFactory.Table[i].Price == RequireCount && aMyCardFactory.Table[i].FactoryId == "HC0004")
            {
                Tools.openWeb("https://billing.example/inappbilling/PurchaseItem?serviceid=" + 
                    aMyCardFactory.Table[i].StoreProductServiceId +
                    "&price=" + aMyCardFactory.Table[i].Price +
                    "&userid=" + aAccount +
                    "&item=" +
                    "&product=CHG" +
                    "&facextra=DalteTix|" + aAccount +"|"+ aPlayerID
                    );
                break;
            }
        }
        GameInfo.UIMgr.HideLoading(UI.Shell);

    }

    /// <summary>
    /// Clears the texture before loading so recycled entries drop their old picture; an empty name
    /// returns before the spinner starts.
    /// </summary>
    private void LoadIcon(String vName, String vMat, EVT_SetTex1 vCallback)
    {
        mIcon.mainTexture = null;
        if (vMat == null || vMat == "") return;
        if (vName == null || vName == "") return;

        mLoading.IsLoading = true;

        String szPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        // Runs on the shared coroutine manager and only while this object is active; otherwise
        // OnEnable loads the icon again.
        if(this.gameObject.activeSelf) GameInfo.CoroutineMgr.StartCoroutine(this.LoadTexture(szPath, vMat, vName, vCallback));
    }

    /// <summary>
    /// Load callback: sets the texture if the widget still exists, and always stops the spinner.
    /// </summary>
    private void SetIcon(UnityEngine.Texture vTex)
    {
        if (mIcon != null) mIcon.mainTexture = vTex;
        mLoading.IsLoading = false;
    }
}
