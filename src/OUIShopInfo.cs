/*
 * Shows one shop entry in the Shop window and starts its purchase when tapped. A list sets each
 * value through the properties, and their setters restyle the entry, pick a bonus record and fill
 * the labels. Kind must come before RequireCount, and ItemID must come last, because SetItemID
 * reads the goods id, item count and price text already stored. Icons load asynchronously and
 * OnEnable reloads them. Update rechecks the bonus label every frame, and a tap goes either to a
 * web checkout or to Google in-app billing through Prime31.
 */
using UnityEngine;
using System;
using System.Collections;
using LanmeLor.Memory;
using Newtonsoft.Json;

public class OUIShopInfo : OUIBaseInfo
{
    //=========================================================================
    //    Local Instance Variables
    //=========================================================================
    //========= UI =========
    private OUILoading mLoading;        //Loading动画
    private UITexture mIcon;            //icon

    private UISprite mTitleIcon;        //标题Icon
    private UISprite mMoneyIcon;
    private UILabel mTitle;             //标题
    private UILabel mBValue;            //花费
    private UILabel mLabel_Bonus;
    private UILabel mLabel_Memo;

    /// <summary>
    /// Price text for the money label; the list may replace it with a store price string before
    /// binding.
    /// </summary>
    private string mRequireStr = "";
    private string mHintStr = "";

    //========= Data =========
    private int mKind;            //类型
    private int mGoodsID;         //商品ID
    private int mItemID;          //道具ID
    private int mItemCount;       //道具数量
    private int mRequireID;       //需求道具ID
    private int mRequireCount;    //需求道具数量
    private byte mStatus;         //道具状态
    private int mEffectNum;       //特效数量
    /// <summary>
    /// One-based index into GameInfo.IABMgr.mPrices and mProducts; Button_Purchase subtracts 1, so
    /// a value of 1 selects element 0.
    /// </summary>
    private int mIAPObj;			//商品内购代码

    /// <summary>
    /// Bonus record chosen by SetRequireCount from the kind and the required count; UpdateBonus
    /// reads its time window, mark index and text key.
    /// </summary>
    private rFirstStored mFirstStoredData;

    private UISprite mBuyBtnSprite;


    //=========================================================================
    //    Instance Variables Property
    //=========================================================================
    public TUI_Shop UI
    {
        get { return GetUI(); }
    }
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

    public int ItemID
    {
        get { return mItemID; }
        set { SetItemID(value); }
    }

    public int ItemCount
    {
        get { return mItemCount; }
        set { SetItemCount(value); }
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

    public byte Status
    {
        get { return mStatus; }
        set { SetStatus(value); }
    }

    public int EffectNum
    {
        get { return mEffectNum; }
        set { SetEffectNum(value); }
    }
	
	public int IAPObj
	{
		get {return mIAPObj;}
		set {mIAPObj = value;}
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

    public string Label_Bonus_Txt
    {
        // Every assignment also calls MakePixelPerfect so the label resizes to the new text, and
        // CheckBonus assigns it on every frame.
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
        // The shop window handles click routing, so it is fetched before the tap handler is
        // registered at the end of Awake.
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);

        mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
        // The loading component is added at runtime rather than found, and LoadIcon and SetIcon
        // switch its IsLoading.
        mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();

        mTitleIcon = transform.Find("Title/Icon").gameObject.GetComponent<UISprite>();
        mTitle = transform.Find("Title/Title_txt").GetComponent<UILabel>();
        mMoneyIcon = transform.Find("Money/Icon").gameObject.GetComponent<UISprite>();
        mBValue = transform.Find("Money/Money_txt").GetComponent<UILabel>();
        mLabel_Bonus = transform.Find("Icon/Label_Bonus").GetComponent<UILabel>();
        // Fades the bonus label toward alpha 0 over 0.75 s; the PingPong style keeps it pulsing
        // back and forth instead of stopping after one fade.
        TweenAlpha tween = TweenAlpha.Begin(mLabel_Bonus.gameObject, 0.75f, 0.0f);
        tween.style = UITweener.Style.PingPong;
        tween.animationCurve = AnimationCurve.EaseInOut(0, 0f, 1.5f, 1f);
        mLabel_Memo = transform.Find("Icon/Label_Memo").GetComponent<UILabel>();

        // The whole entry object is the button, so a tap anywhere on it runs Button_Purchase.
        mUI.OnUIClick(gameObject, Button_Purchase);
    }

    public void Update()
    {
        // Running every frame lets the bonus label appear or disappear as server time crosses the
        // record's window, with no other trigger.
        UpdateBonus();
    }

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
        // Inside the window, the role's stored marks decide the label; the returned bool is not
        // used here.
        CheckBonus(mFirstStoredData.MarkID);


    }

    //判斷紅利旗標 iIndex:旗標位置 非綁定物品所以讀取UI_RoleMgr.Base
    private bool CheckBonus(int iIndex)
    {
        // Cleared first so that every early return leaves the label empty.
        Label_Bonus_Txt = "";

        if (GameInfo.RoleMgr.Base.FirstStoredMark == null)
        {

            return false;
        }
        // The bonus shows when Tools.Get_ArrayMark gives 0 for this index, or when MarkID is -1,
        // which shows it whenever the time window is open.
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, iIndex) == 0 || iIndex == -1)
        {
            // Detail is a game-string key and is resolved to display text here.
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
        // Runs each time the entry is activated; LoadIcon starts no load while the object is
        // inactive, so this reloads the icon after reactivation.
        rItemData aItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        rMarket aMarket = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        // Most kinds show the market row's icon; kind 3 shows the item row's own icon instead.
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


    //===============================
    //  私有的方法/属性 
    //===============================
    //---------------------------------------------
    // 取得 UI
    //---------------------------------------------
    private TUI_Shop GetUI()
    {
        return ((TUI_Shop)mUI);
    }

    /// <summary>
    /// Reads RequireID, so whatever value is stored when Kind is assigned decides the currency
    /// sprite; MARKET_CREDIT_CARD and MARKET_ITEM_TICKET keep the prefab's look.
    /// </summary>
    private void SetKind(int vKind)
    {
        mKind = vKind;

        switch(mKind)
        {
            case Const_Shop.MARKET_CREDIT_CARD:
                break;
            case Const_Shop.MARKET_ITEM_TICKET:
                break;
            case Const_Shop.MARKET_HOUSE_GOLD_BUY:
                mTitleIcon.spriteName = "Cachapon_btn_diamond";
                mTitleIcon.MakePixelPerfect();
                // This kind shows only the title icon, so the separate currency icon is hidden.
                mMoneyIcon.gameObject.SetActive(false);
                break;
            case Const_Shop.MARKET_SINGLE_CACHAPON:
                // 因為是抽獎改為隱藏標題文字 | 换貨幣圖示
                mTitle.transform.parent.gameObject.SetActive(false);
                mMoneyIcon.gameObject.SetActive(true);

                // Two requirement ids get their own sprite; any other id hides the currency icon.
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
                    mMoneyIcon.gameObject.SetActive(false);
                }
                

                // Centres the texture and sets it to 110 by 149, replacing the prefab size for
                // MARKET_SINGLE_CACHAPON entries.
                mIcon.transform.localPosition = new Vector3(0, 0, 0);

                mIcon.width = 110;
                mIcon.height = 149;

                break;
        }

    }
    
    private void SetGoodsID(int vGoodsID)
    {
        mGoodsID = vGoodsID;
    }

    /// <summary>
    /// Only the three purchasable kinds fill labels here: the title shows the item count as plain
    /// text (ItemCount 300 shows "300") and the money label shows RequireStr unchanged, so both
    /// must be set before ItemID.
    /// </summary>
    private void SetItemID(int vItemID)
    {
        mItemID = vItemID;

        rItemData aItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        rMarket aMarket = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        switch (mKind)
        {
            case Const_Shop.MARKET_ITEM_TICKET:
            case Const_Shop.MARKET_CREDIT_CARD:
            case Const_Shop.MARKET_GOLD_BUY:
                mTitle.text = string.Format("{0}", mItemCount);
                mBValue.text = string.Format("{0}", mRequireStr);

                mLabel_Memo.text = string.Format("{0}", mHintStr);

                mLabel_Memo.MakePixelPerfect();

                // If the object is inactive, LoadIcon turns on the spinner but starts no
                // coroutine, and OnEnable loads the icon again later.
                LoadIcon(aMarket.Icon,aMarket.Mat, SetIcon);
                break;
        }
    }

    private void SetItemCount(int vItemCount)
    {
        mItemCount = vItemCount;
    }

    private void SetRequireID(int vRequireID)
    {
        mRequireID = vRequireID;
    }

    /// <summary>
    /// Chooses the bonus record group by kind: 2 for MARKET_ITEM_TICKET, 3 for MARKET_CREDIT_CARD
    /// and MARKET_HOUSE_GOLD_BUY, and 1 for MARKET_GOLD_BUY. For example, MARKET_GOLD_BUY with
    /// RequireNum 300 calls GetData(1, 300); other kinds keep the previous record.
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

    private void SetStatus(byte vStatus)
    {
        mStatus = vStatus;
    }

    private void SetEffectNum(int vEffectNum)
    {
        mEffectNum = vEffectNum;

        if (vEffectNum == 0) return;
    }

    /// <summary>
    /// Callback passed to LoadTexture; it turns the spinner off even when the texture widget is
    /// gone.
    /// </summary>
    private void SetIcon(UnityEngine.Texture vTex)
    {
        if (mIcon != null) mIcon.mainTexture = vTex; 
        mLoading.IsLoading = false;
    }

    private void LoadIcon(String vName, String vMat, EVT_SetTex1 vCallback)
    {
        // Clearing first means a recycled entry never shows the previous goods' picture while
        // loading or when the new goods has no icon.
        mIcon.mainTexture = null;
        // An empty material or icon name means no icon, and the method returns before the spinner
        // is turned on.
        if (vMat == null || vMat == "") return;
        if (vName == null || vName == "") return;

        mLoading.IsLoading = true;

        // Textures are read from the language-specific Lobby/Mats folder under the persistent data
        // path.
        String szPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        // The coroutine runs on the shared coroutine manager, and only when this object is active
        // itself.
        if(this.gameObject.activeSelf) GameInfo.CoroutineMgr.StartCoroutine(this.LoadTexture(szPath, vMat, vName, vCallback));
    }

    //买按鈕
    private void Button_Purchase(System.Object vObject)
    {
        // MARKET_CREDIT_CARD goods go to the web checkout; every other kind is billed through
        // Google in-app billing.
        if (Kind == Const_Shop.MARKET_CREDIT_CARD)
        {
            StartCoroutine(ICreditCard_Purchase());
        }
        //充值额度受限制停止购买，且支付上限开关开启
        else if (GameInfo.RoleMgr.OD.PlayerProperty.ApplePay + GameInfo.RoleMgr.OD.PlayerProperty.GooglePay + GameInfo.IABMgr.mPrices[IAPObj - 1] > GameInfo.RoleMgr.Base.StoredLevel && GameInfo.ClientSW.PayLimitSW)
        {
            // Reached when the ApplePay and GooglePay totals plus this product's price exceed
            // StoredLevel while PayLimitSW is on. For example, 300 + 200 + 100 = 600 > 500 blocks
            // the purchase and shows message string 45688.
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg,
                new rUI_Msg(
                    "",
                    Const_Common.GetDataString(45688),
                    null));
        }
        else
        {
            // Starts the purchase for the product id at IAPObj - 1, the same index used for the
            // price in the limit check.
            Prime31.GoogleIAB.purchaseProduct(GameInfo.IABMgr.mProducts[IAPObj - 1]);
        }
    }

    /// <summary>
    /// Asks the billing service for its service list at RequireCount and takes the row with that
    /// price and the fixed factory id. It then opens that row's purchase page in a browser; the
    /// loading overlay stays up until the request returns.
    /// </summary>
    private IEnumerator ICreditCard_Purchase()
    {

        GameInfo.UIMgr.ShowLoading(UI.Shell, true);

        // Holds the request result; IsErr and Text are read after the yield.
        TResObject vResObj = new TResObject();
        string aAccount = GameInfo.RoleMgr.Base.Account;
        int aPlayerID = GameInfo.RoleMgr.PlayerID;

        //credit card
        yield return StartCoroutine(Tools.Poster("https://billing.example/inappbilling/GetServiceList?price=" + RequireCount + "&product=CHG", vResObj));

        // On a failed request the overlay is hidden and no page opens.
        if (vResObj.IsErr)
        {
            GameInfo.UIMgr.HideLoading(UI.Shell);
            yield break;
        }

        // The response text is JSON and is deserialized into the factory table.
        rMyCardFactoryInfo aMyCardFactory = JsonConvert.DeserializeObject<rMyCardFactoryInfo>((string)vResObj.Text);
        for (int i = 0; i < aMyCardFactory.Table.Length; i++)
        {
            // Only the first row matching both price and factory id is used; if no row matches, no
            // page opens and the overlay is just hidden.
            if (aMyCardFactory.Table[i].Price == RequireCount && aMyCardFactory.Table[i].FactoryId == "HC0004")
            {
                // The facextra parameter carries the account and player id joined by '|', after a
                // fixed prefix.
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
    /// Only MARKET_SINGLE_CACHAPON entries have a prize list; each prize becomes one TManItem
    /// holding its object id and count.
    /// </summary>
    private void Button_Content(System.Object vObject)
    {
        if (mKind != Const_Shop.MARKET_SINGLE_CACHAPON) return;

        rItemData aData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        rPrize[] aPrize = GameInfo.DataMgr.Data_Prize.GetDataByCachaponID(aData.ID);
        TManItem[] aManItem = new TManItem[aPrize.Length];
        for (int a = 0; a < aManItem.Length; a++)
        {
            aManItem[a] = new TManItem(aPrize[a].ObjID, aPrize[a].ObjNum);
        }

    }

    private void Button_Once(System.Object vObject)
    {
    }
    
    private void Button_Ten(System.Object vObject)
    {
    }

    /// <summary>
    /// Closes the purchase dialog and sends a ushort page 0, an int item id and a one-byte count,
    /// then records the request on the shop UI. The count is cast to byte, so 10 stays 10 but 256
    /// would be sent as 0.
    /// </summary>
    private void Button_Confirm(System.Object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);
        ByteArrayBuffer tDataArray = new ByteArrayBuffer();
        tDataArray.WriteUShort(0);      //Page
        tDataArray.WriteInt(mItemID);   //GoodsID
        tDataArray.WriteByte((byte)mItemCount);
        GameInfo.NetMgr.SendMessage(253, 1, tDataArray);
        
        UI.RaffleItemID = mItemID;
        UI.DataVer = 0;
        UI.RaffleTime = (byte)ItemCount;
        UI.IsRaffle = true;


    }

    /// <summary>
    /// Same request as Button_Confirm with the count fixed at 1, and UI.RaffleTime set to match.
    /// </summary>
    private void Button_Confirm_Once(System.Object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);

        ByteArrayBuffer tDataArray = new ByteArrayBuffer();
        tDataArray.WriteUShort(0);      //Page
        tDataArray.WriteInt(mItemID);   //GoodsID
        tDataArray.WriteByte(1);
        GameInfo.NetMgr.SendMessage(253, 1, tDataArray);

        UI.RaffleItemID = mItemID;
        UI.DataVer = 0;
        UI.RaffleTime = 1;
    }

    /// <summary>
    /// Same request with the count fixed at 10, and UI.RaffleTime set to match.
    /// </summary>
    private void Button_Confirm_Ten(System.Object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);

        ByteArrayBuffer tDataArray = new ByteArrayBuffer();
        tDataArray.WriteUShort(0);      //Page
        tDataArray.WriteInt(mItemID);   //GoodsID
        tDataArray.WriteByte(10);
        GameInfo.NetMgr.SendMessage(253, 1, tDataArray);

        UI.RaffleItemID = mItemID;
        UI.DataVer = 0;
        UI.RaffleTime = 10;
    }

    private void Button_Cancel(System.Object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);
    }

    /// <summary>
    /// Loads an effect bundle, attaches it to this entry and destroys it after vTime seconds.
    /// </summary>
    private IEnumerator Load_Effect(String vName, Single vTime)
    {
        TResObject aObj = new TResObject();
        String aPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(aPath, vName, aObj, false, true));

        GameObject aEffect = aObj.Obj as GameObject;
        if (aEffect != null)
        {
            // Local values are saved first because assigning transform.parent keeps the world pose
            // and rewrites local position, rotation and scale; restoring them keeps the prefab's
            // offsets relative to this entry.
            Vector3 aPos = aEffect.transform.localPosition;
            Vector3 aAngle = aEffect.transform.localEulerAngles;
            Vector3 aScale = aEffect.transform.localScale;

            aEffect.transform.parent = this.transform;
            aEffect.transform.localPosition = aPos;
            aEffect.transform.localEulerAngles = aAngle;
            aEffect.transform.localScale = aScale;

            ParticleSystem aPS = aEffect.transform.GetComponent<ParticleSystem>();
            // The emission rate comes from EffectNum, which the list sets according to the row's
            // position.
            if (aPS != null) aPS.emissionRate = mEffectNum;
            // Sorting order 1 draws the effect above renderers left at the default order 0.
            aEffect.GetComponent<Renderer>().sortingOrder = 1;
            Destroy(aEffect, vTime);
        }
        // Disposed whether or not the bundle produced an effect object.
        aObj.Dispose();
    }
}
