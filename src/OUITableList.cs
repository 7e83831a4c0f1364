/*
 * Shows the select screen's game tables in a horizontally scrolling wrap list where each list item
 * is one page of tables. Sorting builds these pages by filtering the Select UI's Info records by
 * Status and packing them into TBaseInfo arrays of UnitCount entries. Awake sets the layout and
 * the page size according to whether the Select UI's GameType is SUPERDRAGONB. It then wires one
 * of two sorting controls: a button that cycles through sort kinds if the popup panel has a
 * Button_Kind child, otherwise the popup list's change event. Both controls clear the selected
 * index, rebuild the pages through Sorting and update the visible label. Send_TableInfo sends
 * GameType and RegID to the server when the player is logged in.
 */
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

public class OUITableList : OUIBaseList
{
	#region 宣告
	/// <summary>
	/// 被選擇到的項目
	/// </summary>
	private OUITableInfo mSelected;
	/// <summary>
	/// 當前選擇的遊戲種類
	/// </summary>
	private int mGameType = 0;
	/// <summary>
	/// 是否為活動桌
	/// </summary>
	private bool mIsActivity = false;
	/// <summary>
	/// 選擇的遊戲註冊號
	/// </summary>
	private ushort mRegID = (ushort)eRegID.FRUITHUNTERS;
	/// <summary>
	/// 下注倍率
	/// </summary>
	private ushort mBetRate = 0;
	/// <summary>
	/// 進桌需求金額
	/// </summary>
	private int mIntoTableMoney = 0;
	/// <summary>
	/// 當前遊戲桌的數量
	/// </summary>
	private int mTotalCount = 0;
	/// <summary>
	/// 選擇的桌位置
	/// </summary>
	private int mSelectIndex = -1;
	/// <summary>
	/// 選擇的桌號
	/// </summary>
	private int mSelectTableID = 0;
	/// <summary>
	/// PopupList選項
	/// </summary>
	private string mPreSort = string.Empty;
	/// <summary>
	/// 是否準備排序中
	/// </summary>
	private bool mIsSorting = false;
	/// <summary>
	/// 畫面中的牌桌列表Popup標題Label
	/// </summary>
	private UILabel mPopTitle;
	/// <summary>
	/// 畫面中的牌桌列表Popup
	/// </summary>
	private UIPopupList mPopupList;
    /// <summary>
    /// 筆選桌Button
    /// </summary>
    private GameObject mChangeKindBtn;
    /// <summary>
    /// 排序種類
    /// </summary>
    private byte mChangeKind = 0;
    /// <summary>
    /// 顯示排序種類
    /// </summary>    
    private UILabel mChangeLabel;

    #endregion

    #region 屬性
   
    /// <summary>
    /// 當前選擇的遊戲種類
    /// </summary>
	public int GameType
    {
        get { return mGameType; }
        set { SetGameType(value); }
    }

    /// <summary>
    /// 是否為活動桌
    /// </summary>
    public bool IsActivity
    {
        get { return mIsActivity; }
        set { SetIsActivity(value); }
    }

    /// <summary>
    /// 選擇的遊戲註冊號
    /// </summary>
    public ushort RegID
    {
        get { return mRegID; }
        set { SetRegID(value); }
    }

    /// <summary>
    /// 下注倍率
    /// </summary>
    public ushort BetRate
    {
        get { return mBetRate; }
        set { SetBetRate(value); }
    }

    /// <summary>
    /// 進桌需求金額
    /// </summary>
    public int IntoTableMoney
    {
        get { return mIntoTableMoney; }
        set { SetIntoTableMoney(value); }
    }

    /// <summary>
    /// 當前遊戲桌的數量
    /// </summary>
    public int TotalCount
    {
        get { return mTotalCount; }
        set { SetTotalCount(value); }
    }

    /// <summary>
    /// 當前選擇的桌位置
    /// </summary>	
	public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    /// <summary>
    /// 當前選擇的遊戲桌
    /// </summary>
    public OUITableInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }

    /// <summary>
    /// 當前選擇的桌號
    /// </summary>
    public int SelectTableID
    {
        get { return mSelectTableID; }
        set { mSelectTableID = value; }
    }

    /// <summary>
    /// 排序後準備顯示中
    /// </summary>
    public bool IsSorting
    {
        get { return mIsSorting; }
        set { SetIsSorting(value); }
    }

    /// <summary>
    /// PopupList
    /// </summary>    
    public UIPopupList PopupList
    {
        get { return mPopupList; }
    }

    /// <summary>
    /// 變更List排序文字Label
    /// </summary>    
    public UILabel ChangeLabel
    {
        get { return mChangeLabel; }
    }

    /// <summary>
    /// 排序種類
    /// </summary>
    public byte ChangeKind
    {
        get { return mChangeKind; }
        set { mChangeKind = value; }
    }

    #endregion

    #region IScrollView

    protected override void Awake()
    {
        base.Awake();
        
        // Every later use casts mUI to TUI_Select, so this list depends on the Select UI already
        // being registered with the UI manager.
        mUI = GameInfo.UIMgr.GetUI(eUI.Select);

        // SUPERDRAGONB pages hold 4 tables and sit 60 units down with the bounds top at 15; other
        // games hold 12 tables per page and sit 30 down with the bounds top at -10.
        if (((TUI_Select)mUI).GameType == (byte)eRegID.SUPERDRAGONB)
        {
            // 在超級龍寶BS桌次區列表資訊Y向統一下修30 遊戲種類Bar高準與大廳統一修正為85
            gameObject.transform.localPosition = new Vector3(0, -60, 0);
            Bounds = new Vector4(0, 15, 500, 420);
            UnitCount = 4; //超級龍寶一個Item為一列裡有4筆資料
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(0, -30, 0);
            Bounds = new Vector4(0, -10, 500, 420);
            UnitCount = 12; //桌次選擇單一item有兩欄所以需12筆資料
        }

        // One item of 500 by 462 is visible at a time, so each item shows a whole page of
        // UnitCount tables.
        Direction = eDirection.Horizontal;
        ItemCount = 1;
        ItemHeight = 462;
        ItemWidth = 500;

        mPopTitle = ((TUI_Select)mUI).Panel_Popup.transform.Find("Popup List/Label").GetComponent<UILabel>();

        mPopupList = ((TUI_Select)mUI).Panel_Popup.transform.Find("Popup List").GetComponent<UIPopupList>();
        // Vertical offset applied to the popup list.
        mPopupList.FixY = -18;

        mChangeKind = 0;
        // 判斷是否為任選桌的Button_Kind
        if (((TUI_Select)mUI).Panel_Popup.transform.Find("Button_Kind") != null)
        {
            // Registers OnChangeKind as the click handler for the kind button on the Select UI.
            mChangeKindBtn = ((TUI_Select)mUI).Panel_Popup.transform.Find("Button_Kind").gameObject;
            ((TUI_Select)mUI).Shell.OnUIClick((TUI_Select)mUI, 
                mChangeKindBtn,
                OnChangeKind,
                mChangeKind);

            // Starting at SortAll means the first click wraps to SortTotalUnder50 (SortAll plus
            // one is greater than SortAll), and the label starts as the "all" text.
            mChangeKind = (byte)eTableSortID.SortAll;
            mChangeLabel = mChangeKindBtn.transform.Find("Label").GetComponent<UILabel>();
            mChangeLabel.text = Const_Common.GetDataString((int)eStringID.SORTKIND_ALL);
        }
        else
        {
            // Without the kind button, each change of the popup value runs Sort.
            EventDelegate.Add(mPopupList.onChange, Sort);
        }
    }

    /// <summary>
    /// 變更排序鈕事件
    /// </summary>    
    private void OnChangeKind(System.Object vObject)
    {
        byte vCode = (byte)vObject;
        // Cycles the filter: the value is incremented and, once it passes SortAll, it wraps back
        // to SortTotalUnder50; from SortAll the next click therefore gives SortTotalUnder50.
        mChangeKind++;
        if (mChangeKind > (byte)eTableSortID.SortAll)
        {
            mChangeKind = (byte)eTableSortID.SortTotalUnder50;
        }

        // The old index points into pages that Sorting is about to replace, so it is cleared
        // first.
        mSelectIndex = -1; //重置選擇項目
        Sorting(mChangeKind);

        // The label is set after the rebuild; for SortTotalUnder50 and SortTotal the text differs
        // between SUPERDRAGONB and other games.
        switch (mChangeKind)
        {
            case (byte)eTableSortID.SortAll:
                mChangeLabel.text = Const_Common.GetDataString((int)eStringID.SORTKIND_ALL);
                break;
            case (byte)eTableSortID.SortTotalUnder50:
                if (((TUI_Select)mUI).GameType == (byte)eRegID.SUPERDRAGONB)
                {
                    mChangeLabel.text = Const_Common.GetDataString((int)eStringID.SORTKIND_1_50);
                }
                else
                {
                    mChangeLabel.text = Const_Common.GetDataString((int)eStringID.SORTKIND_0);
                }
                break;
            case (byte)eTableSortID.SortTotalUnder100:
                mChangeLabel.text = Const_Common.GetDataString((int)eStringID.SORTKIND_100);
                break;
            case (byte)eTableSortID.SortTotal:
                if (((TUI_Select)mUI).GameType == (byte)eRegID.SUPERDRAGONB)
                {
                    mChangeLabel.text = Const_Common.GetDataString((int)eStringID.SORTKIND_UPPER);
                }
                else
                {
                    mChangeLabel.text = Const_Common.GetDataString((int)eStringID.SORTKIND_100MORE);
                }
                break;

        }
    }

    /// <summary>
    /// Left empty, so the base Start does not run; the pages are filled by Sorting.
    /// </summary>
    protected override void Start()
    {
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // realIndex selects a page in mInfo, and each page is a TBaseInfo array with UnitCount
        // entries.
        TBaseInfo[] vInfo = GetInfo<TBaseInfo[]>(realIndex);
        OUITableInfo vTable = go.GetComponent<OUITableInfo>();

        if (vTable != null)
        {
            vTable.Index = realIndex;
            vTable.InfoAry = vInfo;

            // When a recycled item scrolls onto the selected page while no component is selected,
            // its table confirmation is shown again.
            if (mSelected == null && vTable.Index == mSelectIndex)
            {
                vTable.DoShowConfirm(0); // 顯示確認桌次
            }
        }
    }

    private void SetGameType(int vGameType)
    {        
        mGameType = vGameType;
    }

    private void SetIsActivity(bool vIsActivity)
    {
        mIsActivity = vIsActivity;
    }

    private void SetRegID(ushort vRegID)
    {
        mRegID = vRegID;
    }

    private void SetBetRate(ushort vBetRate)
    {
        mBetRate = vBetRate;
    }

    private void SetIntoTableMoney(int vIntoTableMoney)
    {
        mIntoTableMoney = vIntoTableMoney;
    }

    private void SetTotalCount(int vTotalCount)
    {
        mTotalCount = vTotalCount;
    }

    private void SetIsSorting(bool vIsSorting)
    {
        mIsSorting = vIsSorting;
    }

    private void SetSelectIndex(int vSelectIndex)
    {
        #region Check Value

        // Clamps to the valid page range: with 3 pages, -5 becomes 0 and 7 becomes 2; with no
        // pages the value ends at -1 and the method returns without changing anything.
        if (vSelectIndex < 0)
        {
            vSelectIndex = 0;
        }

        if (vSelectIndex >= mInfo.Count)
        {
            vSelectIndex = mInfo.Count - 1;
        }

        if (vSelectIndex < 0)
            return;

        #endregion

        //取消前一個項目
        if (mSelected != null && mSelected.Index != vSelectIndex)
        {
            // When a different index is chosen, the previous component is deselected and set to
            // null; this reads mInfo at the old mSelectIndex, so that index must still be valid.
            var vPreInfo = ((TBaseInfo[])mInfo[mSelectIndex]);
            mInfo[mSelectIndex] = vPreInfo;
            mSelected.IsSelect = false;
            mSelected = null;
        }

        var vInfo = ((TBaseInfo[])mInfo[vSelectIndex]);
        mInfo[vSelectIndex] = vInfo;
        mSelectIndex = vSelectIndex;
    }

    /// <summary>
    /// vSelected must not be null because its Index is read. When no component was selected but an
    /// index was, that page is still touched before the new index is applied.
    /// </summary>
    private void SetSelected(OUITableInfo vSelected)
    {
        if (mSelected != null)
        {
            var vPreInfo = ((TBaseInfo[])mInfo[mSelectIndex]);
            mInfo[mSelectIndex] = vPreInfo;
            mSelected.IsSelect = false;
        }
        else if (mSelectIndex != -1)
        {
            var vPreInfo = ((TBaseInfo[])mInfo[mSelectIndex]);
            mInfo[mSelectIndex] = vPreInfo;
        }

        var vInfo = ((TBaseInfo[])mInfo[vSelected.Index]);
        mInfo[vSelected.Index] = vInfo;

        // Goes through the property so the clamping applies. Because mSelected still holds the old
        // item here, SetSelectIndex deselects it when the index differs, and the new item is
        // stored afterwards.
        SelectIndex = vSelected.Index;
        vSelected.IsSelect = true;
        mSelected = vSelected;
    }

    /// <summary>
    /// Appends a page, but creates a new item object only while the page count is at most ItemCount
    /// + 4 (5 here). With 7 pages, 5 objects are created and the last two pages only widen the wrap
    /// range, to a maxIndex of 6.
    /// </summary>
    public void Add(TBaseInfo[] vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new System.Collections.Generic.List<System.Object>();
        }

        mInfo.Add(vInfo);

        if (mInfo.Count > (ItemCount + 4))
        {
            #region wrap

            // When the wrap list is not looping, its index range follows the data so that
            // scrolling stops at the last page.
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }

            #endregion

            return; //超過合理範圍不用新增更多
        }

        // Clones the Item prefab, attaches OUITableInfo and links the item back to this list
        // before the base Add places it.
        OUITableInfo vTable = (Object.Instantiate<GameObject>(Item)).AddComponent<OUITableInfo>();
        vTable.List = this;
        vTable.InfoAry = vInfo;
        base.Add(vTable, vIsSort);
    }

    /// <summary>
    /// 排序
    /// </summary>
    private void Sort()
    {
        // A change that arrives mid-sort is ignored and the title shows the previous choice again.
        if (mIsSorting)
        {
            mPopTitle.text = mPreSort;
            return;
        }

        mSelectIndex = -1; //重置選擇項目

        string vString = mPopupList.value;

        // Both branches map the same four popup strings to the same statuses; any other text opens
        // a sort error message and leaves the list as it was.
        if (((TUI_Select)mUI).GameType == (byte)eRegID.SUPERDRAGONB)
        {
            if (vString == Const_Common.GetDataString((int)eStringID.SORTKIND_ALL))
            {
                Sorting((byte)eTableSortID.SortAll);
            }
            else if (vString == Const_Common.GetDataString((int)eStringID.SORTKIND_1_50))
            {
                Sorting((byte)eTableSortID.SortTotalUnder50);
            }
            else if (vString == Const_Common.GetDataString((int)eStringID.SORTKIND_100))
            {
                Sorting((byte)eTableSortID.SortTotalUnder100);
            }
            else if (vString == Const_Common.GetDataString((int)eStringID.SORTKIND_100MORE))
            {
                Sorting((byte)eTableSortID.SortTotal);
            }
            else
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString((int)eStringID.OUITABLELIST_SORTERROR), null));
            }
        }
        else
        {
            if (vString == Const_Common.GetDataString((int)eStringID.SORTKIND_ALL))
            {
                Sorting((byte)eTableSortID.SortAll);
            }
            else if (vString == Const_Common.GetDataString((int)eStringID.SORTKIND_1_50))
            {
                Sorting((byte)eTableSortID.SortTotalUnder50);
            }
            else if (vString == Const_Common.GetDataString((int)eStringID.SORTKIND_100))
            {
                Sorting((byte)eTableSortID.SortTotalUnder100);
            }
            else if (vString == Const_Common.GetDataString((int)eStringID.SORTKIND_100MORE))
            {
                Sorting((byte)eTableSortID.SortTotal);
            }
            else
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString((int)eStringID.OUITABLELIST_SORTERROR), null));
            }
        }

        // Stored even when the text matched no sort kind.
        mPreSort = vString;
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="vStatus"></param>
    private void Sorting(byte vStatus)
    {
        // The flag stays set from Clear through Reset so that Sort cannot start a second rebuild.
        mIsSorting = true;
        Clear();

        TUI_Select vUI = (TUI_Select)mUI;
        TBaseInfo[] vInfo = null;
        // vInfoCount is the last filled slot of the open page, -1 meaning no page is open. A new
        // array is made when it reaches 0, and the page is added when it reaches UnitCount - 1.
        // With UnitCount 12 and 30 matching tables, two full pages are added and the third stops
        // at slot 5.
        int vInfoCount = -1;
        for (int i = 0; i < vUI.Info.Count; i++)
        {
            byte vInfoStatus = vUI.Info[i].Status;

            // SortAll keeps every table; any other value keeps only the tables whose Status equals
            // it.
            if (vStatus == (byte)eTableSortID.SortAll || vStatus == vInfoStatus)
            {
                vInfoCount += 1;

                if (vInfoCount == 0)
                {
                    vInfo = new TBaseInfo[UnitCount];
                }

                vInfo[vInfoCount] = vUI.Info[i];

                if (vInfoCount == (UnitCount - 1))
                {
                    Add(vInfo, vIsSort: false);
                    vInfoCount = -1;
                }
            }
        }

        // 剩餘不足UnitCount的項目塞值
        if (vInfoCount >= 0 && vInfoCount < (UnitCount - 1))
        {
            // Fills the rest of a partial page with empty TBaseInfo; in the 30-table example,
            // slots 6 to 11. An exact multiple of UnitCount leaves vInfoCount at -1, so no extra
            // page is added, and no matches adds no pages.
            for (int i = vInfoCount + 1; i <= (UnitCount - 1); i++)
            {
                vInfo[i] = new TBaseInfo();
            }

            Add(vInfo, vIsSort: false);
        }

        // Pages were added without sorting, so Reset refreshes the view once after all of them are
        // in place.
        Reset();
        mIsSorting = false;
    }

    /// <summary>
    /// 取得遊戲桌資訊
    /// </summary>
    public void Send_TableInfo()
    {
        // Does nothing when the player is not logged in.
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        ByteArrayBuffer vByteArrayBuffers = new ByteArrayBuffer();
        // Payload order is GameType as one byte (the int is cast down), then RegID as an unsigned
        // short.
        vByteArrayBuffers.WriteByte((byte)GameType);
        vByteArrayBuffers.WriteUShort(RegID);
        GameInfo.NetMgr.SendMessage((byte)ProtocolMes_M.ePROTOCOLMES_SelectUI_S, (byte)ePROTOCOLSelectUI_S.SC_EnterGameTewi, vByteArrayBuffers);
    }
    #endregion
}
