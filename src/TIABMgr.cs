using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Prime31;

/// <summary>
/// In-app billing through Google Play (Prime31) and the card billing price list. Product ids and
/// prices are indexed by a market row's IAPObj - 1. A paid purchase is sent to the billing server,
/// which checks and credits it; it is consumed only after the server has answered.
/// </summary>
public class TIABMgr
{
    private const string PUBLIC_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";    // Google Play 驗證金鑰
    private const string URL_CREDITCARD_PRICE = "https://billing.example/inappbilling/GetProductItemPriceList?product=CHG";

    private MonoBehaviour mMono;
    private bool mIsSupported;                      // 是否支援內購
    private bool mIsLoaded;                         // 商品表是否已建立
    private bool mIsVerifying;                      // 是否驗證中
    private QueryDelegate mQueryCallback;           // 查詢商品回調
    private List<GooglePurchase> mVerifyList;       // 待驗證的購買

    public string[] mProducts;                      // 商品代碼 (IAPObj - 1)
    public int[] mPrices;                           // 商品價格 (IAPObj - 1)

    public TIABMgr(MonoBehaviour vMono)
    {
        GameInfo.IABMgr = this;
        mMono = vMono;
        mProducts = new string[0];
        mPrices = new int[0];
        mVerifyList = new List<GooglePurchase>();

        GoogleIABManager.billingSupportedEvent += Event_BillingSupported;
        GoogleIABManager.queryInventorySucceededEvent += Event_QueryInventorySucceeded;
        GoogleIABManager.purchaseSucceededEvent += Event_PurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent += Event_PurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent += Event_ConsumePurchaseSucceeded;
        GoogleIABManager.consumePurchaseFailedEvent += Event_ConsumePurchaseFailed;

        GoogleIAB.init(PUBLIC_KEY);
    }

    public void Free()
    {
        GoogleIABManager.billingSupportedEvent -= Event_BillingSupported;
        GoogleIABManager.queryInventorySucceededEvent -= Event_QueryInventorySucceeded;
        GoogleIABManager.purchaseSucceededEvent -= Event_PurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent -= Event_PurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent -= Event_ConsumePurchaseSucceeded;
        GoogleIABManager.consumePurchaseFailedEvent -= Event_ConsumePurchaseFailed;

        GameInfo.IABMgr = null;
        mMono = null;
        mQueryCallback = null;
        mVerifyList.Clear();
    }

    /// <summary>
    /// Builds the product table once the market data is loaded, and sends the paid purchases to
    /// the billing server one at a time.
    /// </summary>
    public void Update()
    {
        if (!mIsLoaded)
        {
            LoadProducts();
        }

        if (!mIsVerifying && mVerifyList.Count > 0)
        {
            mIsVerifying = true;
            mMono.StartCoroutine(IVerifyPurchase(mVerifyList[0]));
        }
    }

    // 查詢Google Play商品. Without billing the callback gets nulls at once.
    public void QueryInventory(QueryDelegate vCallback)
    {
        if (!mIsSupported || !mIsLoaded)
        {
            vCallback(null, null);
            return;
        }
        mQueryCallback = vCallback;
        GoogleIAB.queryInventory(mProducts);
    }

    // 查詢刷卡商品價格. A failed request gives the callback null.
    public void QueryCreditCard(QueryMyCardDelegate vCallback)
    {
        mMono.StartCoroutine(IQueryCreditCard(vCallback));
    }

    /// <summary>
    /// Product ids are named from the bundle id and IAPObj; prices are the rows' RequireNum. The
    /// first row with an IAPObj fills its slot.
    /// </summary>
    private void LoadProducts()
    {
        if (GameInfo.DataMgr == null || GameInfo.DataMgr.Data_Markrt == null || GameInfo.DataMgr.Data_Markrt.Count == 0)
        {
            return;
        }

        int aMax = 0;
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            aMax = Mathf.Max(aMax, GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i).IAPObj);
        }

        mProducts = new string[aMax];
        mPrices = new int[aMax];
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            rMarket aMarket = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            if (aMarket.IAPObj > 0 && mProducts[aMarket.IAPObj - 1] == null)
            {
                mProducts[aMarket.IAPObj - 1] = string.Format("{0}.iap{1}", VersionInfo.BUNDLEID.ToLower(), aMarket.IAPObj);
                mPrices[aMarket.IAPObj - 1] = aMarket.RequireNum;
            }
        }
        mIsLoaded = true;
    }

    private IEnumerator IQueryCreditCard(QueryMyCardDelegate vCallback)
    {
        TResObject aRes = new TResObject();
        yield return mMono.StartCoroutine(Tools.Poster(URL_CREDITCARD_PRICE, aRes));

        List<rMyCardBillingDetail> aList = null;
        if (!aRes.IsErr)
        {
            rMyCardBillingInfo aInfo = JsonConvert.DeserializeObject<rMyCardBillingInfo>(aRes.Text);
            if (aInfo != null && aInfo.ProductItemPriceList != null)
            {
                aList = new List<rMyCardBillingDetail>(aInfo.ProductItemPriceList);
            }
        }
        vCallback(aList);
    }

    /// <summary>
    /// The server checks the purchase and credits the points; its answer is shown and the product
    /// consumed. On a failed request the purchase stays owned, and the next inventory query brings
    /// it back.
    /// </summary>
    private IEnumerator IVerifyPurchase(GooglePurchase vPurchase)
    {
        WWWForm aForm = new WWWForm();
        aForm.AddField("PlayerID", GameInfo.RoleMgr.PlayerID);
        aForm.AddField("ProductID", vPurchase.productId);
        aForm.AddField("OrderID", vPurchase.orderId);
        aForm.AddField("Token", vPurchase.purchaseToken);
        aForm.AddField("Data", vPurchase.originalJson);
        aForm.AddField("Signature", vPurchase.signature);

        TResObject aRes = new TResObject();
        yield return mMono.StartCoroutine(Tools.Poster(Const_Common.URL_GOOGLEVERIFY, aForm, aRes));

        mVerifyList.Remove(vPurchase);
        mIsVerifying = false;
        if (aRes.IsErr)
        {
            yield break;
        }

        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", aRes.Text, null));
        GoogleIAB.consumeProduct(vPurchase.productId);
    }

    private void Event_BillingSupported()
    {
        mIsSupported = true;
    }

    /// <summary>
    /// Purchases still owned were paid but not yet credited, so they go to the server again.
    /// </summary>
    private void Event_QueryInventorySucceeded(List<GooglePurchase> vPurchases, List<GoogleSkuInfo> vSkus)
    {
        for (int i = 0; i < vPurchases.Count; i++)
        {
            if (!mVerifyList.Exists(p => p.purchaseToken == vPurchases[i].purchaseToken))
            {
                mVerifyList.Add(vPurchases[i]);
            }
        }

        if (mQueryCallback != null)
        {
            QueryDelegate aCallback = mQueryCallback;
            mQueryCallback = null;
            aCallback(vPurchases, vSkus);
        }
    }

    private void Event_PurchaseSucceeded(GooglePurchase vPurchase)
    {
        mVerifyList.Add(vPurchase);
    }

    private void Event_PurchaseFailed(string vError, int vResponse)
    {
        GameInfo.DebugMsg("IAB purchase failed (" + vResponse + "): " + vError);
        GameInfo.BubbleMsgMgr.AddMsg(vError);
    }

    private void Event_ConsumePurchaseSucceeded(GooglePurchase vPurchase)
    {
        GameInfo.DebugMsg("IAB consumed: " + vPurchase.productId);
    }

    private void Event_ConsumePurchaseFailed(string vError)
    {
        GameInfo.DebugMsg("IAB consume failed: " + vError);
    }
}
