/*
 * Builds and runs the shop-list screen: BuildUI loads the Panel_ShopList prefab from the lobby
 * bundle, caches its tab sprites and labels, attaches an OUIShopListList to the product panel and
 * wires the four buttons. The list's Kind starts from the caller's ShopNum and is later switched
 * by the two tab handlers. Price data arrives asynchronously: BuildUI shows the loading indicator
 * and starts either a MyCard query or a store inventory query, and the matching Finish_ callback
 * passes the results to the list and hides the indicator. CloseUI drops every cached reference
 * before the base class tears the UI down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_ShopList : TUI_Base
{
    GameObject mPanel_ShopList;
    GameObject mItem_Product;
    UISprite mSP_ButtonCoin;
    UISprite mSP_ButtonProduct;
    UILabel mCoinLabel;
    UILabel mProductLabel;
    /// <summary>
    /// List controller added to ProductContainer/Panel_Product in BuildUI; its Kind selects what
    /// the list shows, and it receives SKU data from both query callbacks.
    /// </summary>
    OUIShopListList mShopList;
    eShopListKind mSelectKind;

    public TUI_ShopList(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        :base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        // Every reference starts null and is filled only by BuildUI once the panel has loaded; the
        // click handlers use them without null checks.
        mPanel_ShopList = null;
        mSP_ButtonCoin = null;
        mSP_ButtonProduct = null;
        mCoinLabel = null;
        mShopList = null;
        mItem_Product = null;
        mProductLabel = null;
    }
    /// <summary>
    /// 關掉UI
    /// </summary>
    public override void CloseUI()
    {
        // Cleared before base.CloseUI so the closed screen holds nothing from the torn-down panel;
        // a later BuildUI looks every object up again.
        mCoinLabel = null;
        mPanel_ShopList = null;
        mSP_ButtonCoin = null;
        mSP_ButtonProduct = null;
        mShopList = null;
        mItem_Product = null;
        mProductLabel = null;

        base.CloseUI();
    }
    /// <summary>
    /// 執行UI創建
    /// </summary>
    /// <returns></returns>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The cast through object lets the generic T be converted to rUI_Shop; a caller passing
        // any other type gets an InvalidCastException here.
        rUI_Shop vData = (rUI_Shop)(object)vValue;
        mUIMgr.ShowLoading(mShell);
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string vBuldle = "";
        vBuldle = Const_Common.GetLobbyBundle(eBundleKind.None);
        // LoadBundle writes its result into vObject.Obj instead of returning it; a failed load
        // leaves mPanel_ShopList null and skips all setup below.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBuldle, "Panel_ShopList", vObject, false, true));
        mPanel_ShopList = vObject.Obj as GameObject;
        if(mPanel_ShopList != null)
        {
            AddToBone(mPanel_ShopList, "", eBone.Orginal);
            // Every lookup is a path under the Panel_ShopList root, so renaming a node in the
            // prefab breaks the matching line.
            mItem_Product = FindChild("Panel_ShopList/Item_Shop/Item").gameObject;
            mSP_ButtonCoin = FindChild("Panel_ShopList/SelectContainer/Button_Coin/background").GetComponent<UISprite>();
            mSP_ButtonProduct = FindChild("Panel_ShopList/SelectContainer/Button_Product/background").GetComponent<UISprite>();
            mCoinLabel = FindChild("Panel_ShopList/SelectContainer/Button_Coin/label").GetComponent<UILabel>();
            mProductLabel = FindChild("Panel_ShopList/SelectContainer/Button_Product/label").GetComponent<UILabel>();
            // A fresh list component is attached on each build; Item and Item2 are template
            // objects handed to it, and Kind starts from the caller's ShopNum.
            mShopList = FindChild("Panel_ShopList/ProductContainer/Panel_Product").AddComponent<OUIShopListList>();
            mShopList.Item = mItem_Product;
            mShopList.Item2 = FindChild("Panel_ShopList/Item_Shop/Item1").gameObject;
            mShopList.Kind = vData.ShopNum;
            // The starting captions and colors are set directly here, while the tab handlers later
            // take their colors from Const_Common.GetTabColor.
            mCoinLabel.text = "購買金幣";
            mProductLabel.text = "產品包";
            mCoinLabel.effectColor = Color.black;
            mCoinLabel.color = Color.white;
            mProductLabel.effectColor = Color.white;
            mProductLabel.color = Color.black;
            OnUIClick("Panel_ShopList/Button_Exit", Button_Exit);
            OnUIClick("Panel_ShopList/SelectContainer/Button_Coin", Button_Coin);
            OnUIClick("Panel_ShopList/SelectContainer/Button_Product", Button_Product);
            OnUIClick("Panel_ShopList/VipContainer/Button_LevelUp", Button_VipInfo);
            SetEventMask(mPanel_ShopList);
            SetDepth(mShell);
            // The indicator shown at the start of the build is hidden after depth is set and
            // before any query shows it again.
            mUIMgr.HideLoading(mShell);
            vObject.Dispose();
            // When Kind is 8 a MyCard query starts and the coroutine ends, so neither the
            // inventory query nor the MasterID check below runs for that kind;
            // Finish_QueryCreditCard hides the indicator shown here.
            if(mShopList.Kind == 8)
            {
                mUIMgr.ShowLoading(mShell);
                GameInfo.IABMgr.QueryCreditCard(Finish_QueryCreditCard);
                yield break;
            }
            // Only Android and iOS query the store inventory, so on other platforms SetSkus is
            // never called; Finish_QueryInventory hides this indicator.
            if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                mUIMgr.ShowLoading(mShell);
                GameInfo.IABMgr.QueryInventory(Finish_QueryInventory);
            }

            // This check does not wait for the inventory query: with a positive MasterID the
            // message box appears and the shop closes right away.
            if (GameInfo.RoleMgr.OD.MasterID > 0)
            {
                GameInfo.RoleMgr.ShowKeeperErrorMsgBox();
                GameInfo.UIMgr.CloseUI(eUI.ShopList);
                yield break;
            }
        }
    }
    /// <summary>
    /// 金幣按鈕
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Coin(object vObject)
    {
        mSelectKind = eShopListKind.Coin;
        if(mSP_ButtonCoin.spriteName != "1A")
        {
            mSP_ButtonCoin.spriteName = "1A";
        }
        if(mSP_ButtonProduct.spriteName != "2B")
        {
            mSP_ButtonProduct.spriteName = "2B";
        }
        mCoinLabel.text = "購買金幣";
        mProductLabel.text = "產品包";
        mCoinLabel.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
        mCoinLabel.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
        mProductLabel.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        mProductLabel.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
        mSP_ButtonCoin.depth = 4;
        mSP_ButtonProduct.depth = 3;
        mShopList.Kind = 5;
    }
    /// <summary>
    /// 產品按鈕
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Product(object vObject)
    {
        mSelectKind = eShopListKind.Product;
        if(mSP_ButtonProduct.spriteName != "2A")
        {
            mSP_ButtonProduct.spriteName = "2A";
        }
        if(mSP_ButtonCoin.spriteName != "1B")
        {
            mSP_ButtonCoin.spriteName = "1B"; 
        }
        mCoinLabel.text = "購買金幣";
        mProductLabel.text = "產品包";
        mCoinLabel.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        mProductLabel.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
        mCoinLabel.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
        mProductLabel.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
        mSP_ButtonCoin.depth = 3;
        mSP_ButtonProduct.depth = 4;
        mShopList.Kind = 2;
    }
    /// <summary>
    /// 關閉按鈕
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Exit(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.ShopList);
    }
    /// <summary>
    /// Google Play 査詢商品資料
    /// </summary>
    /// <param name="purchases"></param>
    /// <param name="skus"></param>
    public void Finish_QueryInventory(List <Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus)
    {
        // A null skus list leaves the product list unchanged, but the indicator is hidden either
        // way so the screen does not stay blocked.
        if (skus != null)
        {
            mShopList.SetSkus(skus);
        }
        mUIMgr.HideLoading(mShell);
    }
    /// <summary>
    /// MyCard 產品查詢會調方法
    /// </summary>
    /// <param name="skus"></param>
    public void Finish_QueryCreditCard(List<rMyCardBillingDetail> skus)
    {
        // As with the inventory callback, null data is skipped but the indicator still hides.
        if (skus != null)
        {
            mShopList.SetMyCardSkus(skus);
        }
        mUIMgr.HideLoading(mShell);
    }
    void Button_VipInfo(object vObject)
    {
        // Opens the VIP detail screen without closing this shop.
        GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.VIPDetail);
    }
}
