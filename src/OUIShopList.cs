/*
 * Fills the horizontal shop list with market rows of one kind and binds each row to an OUIShopInfo
 * entry. Setting Kind, SetSkus or SetMyCardSkus clears the list and scans the whole market table.
 * Each keeps rows of the current kind that pass the on/off check, then resets once at the end. The
 * two Sku methods also overwrite each kept row's price text from store data. Add creates entry
 * objects only while more are needed, and OnUpdateItem rebinds a recycled entry to the row at
 * realIndex as the list scrolls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OUIShopList : OUIBaseList
{
    //=========================================================================
    //    Local Instance Variables
    //=========================================================================
    private int mKind;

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

    //=========================================================================
    //    Instance Function Event
    //=========================================================================
    //===============================
    //  Unity 事件方法
    //===============================
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);


        //初始化拖曳範圍
        Bounds = new Vector4(-100f, 0, 750f, 450f);
        //設定方向
        Direction = eDirection.Horizontal;
        // Slot count, item size and position offsets used by the base list's layout.
        ItemCount = 3;
        ItemHeight = 396;
        ItemWidth = 236;
        FixX = -350f;
        FixY = 130f;

    }

    /// <summary>
    /// Order matters here: Kind comes first so RequireCount picks the right bonus group, and ItemID
    /// comes last because its setter formats the count and price text already stored. EffectNum
    /// grows with position: realIndex 0 gives 3 and realIndex 4 gives 15.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rMarket aMarket = (rMarket)GetInfo<rMarket>(realIndex);
        OUIShopInfo tOShopInfo = go.GetComponent<OUIShopInfo>();
        tOShopInfo.Index = realIndex;
        tOShopInfo.Kind = mKind;
        tOShopInfo.GoodsID = aMarket.ID;
        tOShopInfo.Status = aMarket.StatusKind;
        tOShopInfo.RequireID = aMarket.RequireObj;
        tOShopInfo.RequireCount = aMarket.RequireNum;
        tOShopInfo.ItemCount = aMarket.ObjNum;
        tOShopInfo.IAPObj = aMarket.IAPObj;
        tOShopInfo.RequireStr = aMarket.RequireStr;
        tOShopInfo.HintStr = aMarket.Explanation; 
        tOShopInfo.ItemID = aMarket.ObjID;
        tOShopInfo.EffectNum = (realIndex + 1) * 3;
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

    private void SetKind(int vKind)
    {
        mKind = vKind;

        // Starts from an empty list; rows are added unsorted and Reset runs once after the loop.
        Clear();
        for (int a = 0; a < GameInfo.DataMgr.Data_Markrt.Count; a++)
        {
            rMarket aMarket = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(a);

            if (aMarket.Kind == mKind && GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(aMarket))
            {
                   
                Add(aMarket, false);
            }
        }
        Reset();
    }

    /// <summary>
    /// Rebuilds the list with Google store prices: a row's price text becomes the price string of
    /// the first sku whose productId equals mProducts[IAPObj - 1], and rows with no matching sku
    /// keep their current text.
    /// </summary>
    public void SetSkus(List<Prime31.GoogleSkuInfo> skus)
    {
        Clear();
        for (int a = 0; a < GameInfo.DataMgr.Data_Markrt.Count; a++)
        {


            rMarket aMarket = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(a);

            if (aMarket.Kind == mKind && GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(aMarket))
                {
                    
                    for (int i = 0; i < skus.Count; i++)
                    {
                        if (GameInfo.IABMgr.mProducts[aMarket.IAPObj - 1] == skus[i].productId)
                        {
                            aMarket.RequireStr = skus[i].price;
                            break;
                        }
                       
                    }
                    Add(aMarket, false);
                }
        }
        Reset();
    }

    /// <summary>
    /// Rebuilds the list with web billing prices, matching RequireNum against each sku's price. For
    /// example, RequireNum 150 with a 150 sku shows string 45687 followed by "150".
    /// </summary>
    public void SetMyCardSkus(List<rMyCardBillingDetail> skus)
    {
        Clear();
        for (int a = 0; a < GameInfo.DataMgr.Data_Markrt.Count; a++)
        {


            rMarket aMarket = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(a);

            if (aMarket.Kind == mKind && GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(aMarket))
                {

                    for (int i = 0; i < skus.Count; i++)
                    {
                        if (aMarket.RequireNum == skus[i].price)
                        {
                            aMarket.RequireStr = Const_Common.GetDataString(45687) + skus[i].price.ToString();
                            break;
                        }

                    }
                    Add(aMarket, false);
                }
        }

        Reset();
    }


    /// <summary>
    /// Appends the row to the data list; an entry object is created only when CheckNeedAddItem says
    /// another one is needed.
    /// </summary>
    public void Add(rMarket vInfo, bool vIsSort = true)
    {
        if (mInfo == null) mInfo = new List<System.Object>();
        mInfo.Add(vInfo);

        if (!CheckNeedAddItem())
        {
            // When no new object is needed and the wrap does not repeat, the index range is
            // widened to cover every row, so 7 rows give 0 to 6.
            if (mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        //新增Item
        OUIShopInfo tOShopInfo = GameObject.Instantiate(Item).AddComponent<OUIShopInfo>();
        tOShopInfo.List = this;
        tOShopInfo.Kind = mKind;
        tOShopInfo.GoodsID = vInfo.ID;
        tOShopInfo.Status = vInfo.StatusKind;
        tOShopInfo.RequireID = vInfo.RequireObj;
        tOShopInfo.RequireCount = vInfo.RequireNum;
        tOShopInfo.ItemCount = vInfo.ObjNum;
        tOShopInfo.IAPObj = vInfo.IAPObj;
        tOShopInfo.RequireStr = vInfo.RequireStr;
        tOShopInfo.HintStr = vInfo.Explanation;
        
        tOShopInfo.ItemID = vInfo.ObjID;


        Add(tOShopInfo, vIsSort);
    }
}
