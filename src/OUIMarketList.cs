/*
 * Vertical scrolling list of shop categories that reuses a fixed set of row objects. Setting Kind
 * rebuilds the entries from Const_Market.MARKETSET. Selection is tracked twice: as the IsSelect
 * flag in the mInfo entries and as the mSelected row. Choosing a row passes its Num to the UI's
 * ShopList as its Kind. Num names the entry that Add selects automatically while rows are being
 * created.
 */
using System.Collections.Generic;
using UnityEngine;

public class OUIMarketList : OUIBaseList
{
    private int mKind = 0;//类型
    private int mNum = 0;//第几个
    private int mSelectIndex = -1;//当前选中
    private OUIMarketInfo mSelected;//选中物体

    public TUI_Shop UI { get { return GetUI(); } }

    public int Kind
    {
        get { return mKind; }
        set { SetKind(value); }
    }

    public int Num
    {
        get { return mNum; }
        set { SetNum(value); }
    }

    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    public OUIMarketInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }

    #region 主体组件
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        this.Bounds = new Vector4(0, 0, 185, 400);
        Direction = eDirection.Vertical;
        ItemCount = 8;
        ItemHeight = 62;
        ItemWidth = 178;
        FixX = -296;
        FixY = 170;
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // Recycled rows are rebound from mInfo by realIndex, so the highlight follows the data
        // entry rather than the row object.
        rMarketSet vInfo = this.GetInfo<rMarketSet>(realIndex);
        OUIMarketInfo item = go.GetComponent<OUIMarketInfo>();
        if (item != null)
        {
            item.Index = realIndex;
            item.IsSelect = vInfo.IsSelect;
            item.Kind = this.mKind;
            item.Num = vInfo.MarketNum;
            item.Name = vInfo.Name;
        } 
    }
    #endregion

    #region 对象方法
    TUI_Shop GetUI() { return (TUI_Shop)mUI; }

    void SetKind(int vKind)
    {
        this.mKind = vKind;
        // Selection is cleared and the shop list is set to kind 0 before the entries are replaced,
        // because old indexes would point into the new list.
        mSelectIndex = -1;
        mSelected = null;

        if (this.UI.ShopList != null)
        {
            this.UI.ShopList.Kind = 0;
        }

        this.Clear();
        // Matching entries are added unsorted, which keeps their MARKETSET order.
        for (int i = 0; i < Const_Market.MARKETSET.Length; i++)
        {
            if (this.mKind == Const_Market.MARKETSET[i].Kind)
            {
                this.Add(Const_Market.MARKETSET[i], false);
            }
        }
		Reset();
    }

    void SetNum(int vNum)
    {
        this.mNum = vNum;
    }

    void SetSelectIndex(int vSelectIndex)
    {
        // When a different row is held, its entry and row are unflagged and it is forgotten. This
        // setter neither stores the new row nor updates ShopList.
        if (this.mSelected != null && this.mSelected.Index != vSelectIndex)
        {
            // The entry is written back into mInfo after the change, so the stored flag changes
            // whether the cast gave a copy or a reference.
            rMarketSet _Selected = (rMarketSet)this.mInfo[this.mSelectIndex];
            _Selected.IsSelect = false;
            this.mInfo[this.mSelectIndex] = _Selected;
            this.mSelected.IsSelect = false;
            mSelected = null;
        }

        rMarketSet _Info = (rMarketSet)this.mInfo[vSelectIndex];
        _Info.IsSelect = true;
        this.mInfo[vSelectIndex] = _Info;
        this.mSelectIndex = vSelectIndex;
    }

    /// <summary>
    /// 选择物体
    /// </summary>
    /// <param name="vSelected"> 物体 </param>
    void SetSelected(OUIMarketInfo vSelected)
    {
        // Unlike SetSelectIndex, this also clears the previous entry when no row object is held
        // for it, using mSelectIndex alone.
        if (this.mSelected != null)
        {
            rMarketSet _Selected = (rMarketSet)this.mInfo[this.mSelectIndex];
            _Selected.IsSelect = false;
            this.mInfo[this.mSelectIndex] = _Selected;
            this.mSelected.IsSelect = false;
        }
        else if (this.mSelectIndex != -1)
        {
            rMarketSet _Selected = (rMarketSet)this.mInfo[this.mSelectIndex];
            _Selected.IsSelect = false;
            this.mInfo[this.mSelectIndex] = _Selected;
        }

        rMarketSet _Info = (rMarketSet)this.mInfo[vSelected.Index];
        _Info.IsSelect = true;
        this.mInfo[vSelected.Index] = _Info;
        vSelected.IsSelect = true;
        this.mSelectIndex = vSelected.Index;
        this.mSelected = vSelected;
        // The selected row's Num becomes ShopList.Kind, which passes the choice on to the shop
        // list.
        this.UI.ShopList.Kind = this.mSelected.Num;
    }

    public void Add(rMarketSet vInfo, bool vIsSort = true)
    {
        if (this.mInfo == null)
        {
            this.mInfo = new List<System.Object>();
        }
        this.mInfo.Add(vInfo);

        // When no new row object is needed, the entry is only stored. For a non-repeating wrap
        // content, the index range is widened to 0..Count-1 so the existing rows can scroll over
        // every entry.
        if (!this.CheckNeedAddItem())
        {
            if (!this.mWrapContent.isRepeat)
            {
                this.mWrapContent.minIndex = 0;
                this.mWrapContent.maxIndex = this.mInfo.Count - 1;
            }
            return;
        }

        OUIMarketInfo item = Instantiate(this.Item).AddComponent<OUIMarketInfo>();
        item.List = this;
        item.IsSelect = vInfo.IsSelect;
        item.Kind = this.mKind;
        item.Num = vInfo.MarketNum;
        item.Name = vInfo.Name;

        this.Add(item, vIsSort);

        // With nothing selected and Num 0, the first entry is picked; otherwise any row whose
        // MarketNum equals Num is picked. This only happens for entries that got a row object
        // here.
        if (this.Selected == null && this.Info.Count == 1 && this.Num == 0)
        {
            this.Selected = item;
        }
        else
        {
            if (item.Num == this.Num)
            {
                this.Selected = item;
            }
        }
    }
    #endregion

    #region UI事件

    #endregion
}
