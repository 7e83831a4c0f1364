/*
 * Builds the horizontal card-shop list from market data. It keeps only records with Version 1 and
 * Kind 6 that the market table reports as switched on. Start fills the list once. Add stores each
 * record and creates an OUIMyCardInfo only while the base list still needs item objects.
 * OnUpdateItem rebinds pooled cards to the record at their real index as the list scrolls.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIMyCardList : OUIBaseList
{
    public new TUI_MyCard UI
    {
        get { return (GetUI()); }
    }

    //----------------------------------------------------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.MyCard);
        
        // Viewport for three cards of 236 by 396 laid out across, with FixX and FixY offsetting
        // where the first card sits.
        Bounds = new Vector4(-100, 0, 750, 450);

        Direction = eDirection.Horizontal;
        ItemCount = 3;
        ItemHeight = 396;
        ItemWidth = 236;

        FixX = -350;
        FixY = 130;
    }

    protected override void Start()
    {
        SetData();
    }

    //----------------------------------------------------------------------------------------------------
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // Fields are copied in the same order as in Add, with Kind last because SetKind renders
        // from the values set before it.
        var tInfo = GetInfo<rMarket>(realIndex);

        var tUIInfo = go.GetComponent<OUIMyCardInfo>();

        tUIInfo.Index = realIndex;

        tUIInfo.GoodsID = tInfo.ID;
        tUIInfo.Status = tInfo.StatusKind;

        tUIInfo.RequireID = tInfo.RequireObj;
        tUIInfo.RequireCount = tInfo.RequireNum;

        tUIInfo.ItemCount = tInfo.ObjNum;
        tUIInfo.ItemID = tInfo.ObjID;

        tUIInfo.IAPObj = tInfo.IAPObj;

        tUIInfo.RequireStr = tInfo.RequireStr;
        tUIInfo.HintStr = tInfo.Explanation;
        
        tUIInfo.Kind = tInfo.Kind;
        
        // Particle rate grows with position: real index 0 gets 3 and index 2 gets 9.
        tUIInfo.EffectNum = (realIndex + 1)*3;
    }

    //--------------------------------------------------------------------
    private TUI_MyCard GetUI()
    {
        return ((TUI_MyCard)mUI);
    }


    //--------------------------------------------------------------------
    private void SetData()
    {
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            rMarket tData = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            // Only records with Version 1 and Kind 6 that ChcekMarketOnOff accepts are added.
            if(tData.Version==1&&tData.Kind == 6 && GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(tData))
            {
                Add(tData, false);
            }
        }
        // Records are added unsorted, then Reset lays out the list once.
        Reset();
    }

    //--------------------------------------------------------------------
    public void Add(rMarket vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);

        // Once enough item objects exist for the visible window, the record is only stored.
        // Without repeat wrapping, the scroll range becomes 0..Count-1, for example 0..4 for five
        // records.
        if (CheckNeedAddItem() == false)
        {
            if(mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // Attaches the card component to a new copy of the Item template, fills it, and hands it
        // to the base Add overload.
        var tUIInfo = Instantiate(Item).AddComponent<OUIMyCardInfo>();
        tUIInfo.List = this;

        tUIInfo.GoodsID = vInfo.ID;
        tUIInfo.Status = vInfo.StatusKind;

        tUIInfo.RequireID = vInfo.RequireObj;
        tUIInfo.RequireCount = vInfo.RequireNum;

        tUIInfo.ItemCount = vInfo.ObjNum;
        tUIInfo.ItemID = vInfo.ObjID;
        tUIInfo.IAPObj = vInfo.IAPObj;

        tUIInfo.RequireStr = vInfo.RequireStr;
        tUIInfo.HintStr = vInfo.Explanation;

        tUIInfo.Kind = vInfo.Kind;

        Add(tUIInfo, vIsSort);
    }
}
