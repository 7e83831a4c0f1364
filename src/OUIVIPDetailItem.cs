/*
 * Builds the VIP detail screen's tab list: one button per name in ButtonName. Each button's detail
 * text is looked up in the string table with the key (index + InfoDataNum). The caller must set
 * ButtonName, InfoDataNum and Select before Start runs, because Start loops over the names and
 * picks the default tab. Selecting a tab swaps its background, recolours its label, copies its
 * Text into UI.DetailText and resets the detail scroll view. Update calls UI.CheckBoxColliderOpen
 * every frame.
 */
using UnityEngine;

/// <summary>
/// Item
/// </summary>
public class OUIVIPDetailItemInfo : OUIBaseInfo
{
    #region 宣告

    /// <summary>
    /// 選取底圖
    /// </summary>
    private UISprite mBackground1;
    /// <summary>
    /// 非選取底圖
    /// </summary>
    private UISprite mBackground2;
    /// <summary>
    /// 選項
    /// </summary>
    private UILabel mValue;
    /// <summary>
    /// 選項圖示
    /// </summary>
    private UISprite mMark;

    #endregion

    #region 屬性
    /// <summary>
    /// 取得此UI對象
    /// </summary>
    public TUI_VIPDetail UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// 是否被選取
    /// </summary>
    public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
    }

    /// <summary>
    /// 選項名稱
    /// </summary>
    public string Name
    {
        get { return mName; }
        set { SetName(value); }
    }

    /// <summary>
    /// 詳細內容
    /// </summary>
    public string Text
    {
        get { return mText; }
        set { SetText(value); }
    }

    public ushort ActivityNum
    {
        get { return mActivityNum; }
        set { SetActivityNum(value); }
    }

    public ushort RankNum
    {
        get { return mRankNum; }
        set { SetRankNum(value); }
    }
    /// <summary>
    /// 選項名稱
    /// </summary>
    private string mName = string.Empty;
    /// <summary>
    /// 詳細內容
    /// </summary>
    private string mText = string.Empty;
    /// <summary>
    /// 是否被選取
    /// </summary>
    private bool mIsSelect;
    /// <summary>
    /// 是否為點保本活動
    /// </summary>
    private ushort mActivityNum;
    /// <summary>
    /// 是否為VIP階級點保本活動
    /// </summary>
    private ushort mRankNum;

    #endregion

    #region Function

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.VIPDetail);

        mBackground1 = transform.Find("Background1").GetComponent<UISprite>();
        mBackground2 = transform.Find("Background2").GetComponent<UISprite>();
        mValue = transform.Find("Value").GetComponent<UILabel>();

        // A click anywhere on the item selects it through the list.
        mUI.OnUIClick(this.gameObject, Button_Select);
    }

    private TUI_VIPDetail GetUI()
    {
        return (TUI_VIPDetail)mUI;
    }

    /// <summary>
    /// 設定是否被選取
    /// </summary>
    /// <param name="vIsSelect">是否被選取</param>
    private void SetIsSelect(bool vIsSelect)
    {
        // Shows the selected or the unselected background and the mark; each part is skipped if it
        // is null.
        mIsSelect = vIsSelect;

        if (mBackground1 != null)
        {
            mBackground1.gameObject.SetActive(vIsSelect);
        }

        if (mBackground2 != null)
        {
            mBackground2.gameObject.SetActive(!vIsSelect);
        }

        if (mMark != null)
        {
            mMark.gameObject.SetActive(vIsSelect);
        }

        // The label text is always refreshed; the selected and unselected states take their font
        // and effect colours from Const_Common's tab colours.
        if (vIsSelect)
        {
            if (mValue != null)
            {
                mValue.text = mName;
                mValue.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
                mValue.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
            }
        }
        else
        {
            if (!vIsSelect && mValue != null)
            {
                mValue.text = mName;
                mValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
                mValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
            }
        }
    }

    /// <summary>
    /// 設定選項名稱
    /// </summary>
    /// <param name="vName">選項名稱</param>
    private void SetName(string vName)
    {
        // Applies the current selection's colours as well, so renaming an item keeps its style.
        mName = vName;
        if (mIsSelect)
        {
            if (mValue != null)
            {
                mValue.text = mName;
                mValue.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
                mValue.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
            }
        }
        else
        {
            if (!mIsSelect && mValue != null)
            {
                mValue.text = mName;
                mValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
                mValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
            }
        }
    }

    /// <summary>
    /// 設定詳細內容
    /// </summary>
    /// <param name="vText">內容</param>
    private void SetText(string vText)
    {
        // Only stores the text; it appears on screen when the list's SetSelected copies it into
        // UI.DetailText.
        mText = vText;
    }

    private void SetActivityNum(ushort vActivityNum)
    {
        mActivityNum = vActivityNum;
    }

    private void SetRankNum(ushort vRankNum)
    {
        mRankNum = vRankNum;
    }

    /// <summary>
    /// 點擊按鈕
    /// </summary>
    /// <param name="vObject">事件傳入參數</param>
    private void Button_Select(System.Object vObject)
    {
        ((OUIVIPDetailItemList)List).Selected = this;
    }
    #endregion
}


/// <summary>
/// Keeps one rVIPDetail record per tab in mInfo, and SetSelected drives what the detail panel
/// shows.
/// </summary>
public class OUIVIPDetailItemList : OUIBaseList
{
    #region 宣告

    /// <summary>
    /// 預設選擇
    /// </summary>
    private int mSelect;
    /// <summary>
    /// 帳變資料筆數Initial
    /// </summary>
    private int mInfoDataNum;
    /// <summary>
    /// -1 until a tab is selected.
    /// </summary>
    private int mSelectIndex = -1;
    /// <summary>
    /// Found only in Start after the items are added, so SetSelected checks it for null when Add
    /// selects an item earlier.
    /// </summary>
    private UIScrollView mScrollView;
    private OUIVIPDetailItemInfo mSelected;
    /// <summary>
    /// Must be set before Start, which loops over it.
    /// </summary>
    private string[] mButtonName;

    #endregion

    #region 屬性

    /// <summary>
    /// 取得此UI對象
    /// </summary>
    public TUI_VIPDetail UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// 目前選擇
    /// </summary>
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    /// <summary>
    /// 目前選擇的項目
    /// </summary>
    public OUIVIPDetailItemInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }

    /// <summary>
    /// Index of the tab selected at start.
    /// </summary>
    public int Select
    {
        set { mSelect = value; }
    }

    /// <summary>
    /// Offset added to each tab index to build its string table key.
    /// </summary>
    public int InfoDataNum
    {
        set { mInfoDataNum = value; }
    }

    public string[] ButtonName
    {
        set { SetButtonName(value); }
    }

    #endregion


    #region IScrollView
    /// <summary>
    /// 訂定公告資訊顯示範圍
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.VIPDetail);

        Bounds = new Vector4(0, -5, 230, 400); //一開始項目的位置及List範圍設定
        Direction = eDirection.Vertical;
        ItemCount = 7; //物件移動滑動可見數量微調
        ItemHeight = 90;
        ItemWidth = 196;
        FixY = 140;
    }

    protected override void Start()
    {
        base.Start();

        Clear();

        // With an InfoDataNum of 100 and three names, the detail texts come from the keys "100",
        // "101" and "102".
        for (int i = 0; i < mButtonName.Length; i++)
        {
            rVIPDetail vInfo = new rVIPDetail();
            vInfo.Info = Const_Common.GetDataString((i + mInfoDataNum).ToString());
            vInfo.Name = mButtonName[i];

            // The default tab is added with the flag set, so Add selects it, and SelectIndex then
            // marks its record.
            if (mSelect == i)
            {
                Add(vInfo, false, true);
                SelectIndex = i;
            }
            else
            {
                Add(vInfo, false);
            }


        }

        // Resets the detail text scroll view after the default text has been placed.
        mScrollView = UI.FindChild("Panel_VIPDetail/Panel_Info/Info").GetComponent<UIScrollView>();
        mScrollView.ResetPosition();

        // Sets the default index again after the loop; it must lie within the added tabs because
        // mInfo is indexed directly.
        SelectIndex = mSelect;
        Reset();
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rVIPDetail vInfo = GetInfo<rVIPDetail>(realIndex);
        OUIVIPDetailItemInfo vItem = go.GetComponent<OUIVIPDetailItemInfo>();

        if (vItem != null)
        {
            vItem.Index = realIndex;
            // Rebinds a recycled item to its record, including whether it is the selected one.
            vItem.IsSelect = vInfo.IsSelect;
            vItem.Name = vInfo.Name;
            vItem.Text = vInfo.Info;
        }
    }
    #endregion

    /// <summary>
    /// 設置UI
    /// </summary>
    private TUI_VIPDetail GetUI()
    {
        return (TUI_VIPDetail)mUI;
    }

    /// <summary>
    ///  設定目前選擇
    /// </summary>
    /// <param name="vSelectIndex">選擇項目編號</param>
    private void SetSelectIndex(int vSelectIndex)
    {
        rVIPDetail vInfo;
        // Updates only the data flags and the index; unlike SetSelected, it does not change the
        // detail text.
        if (mSelected != null && mSelected.Index != vSelectIndex)
        {
            vInfo = (rVIPDetail)mInfo[mSelectIndex];
            vInfo.IsSelect = false;
            mInfo[mSelectIndex] = vInfo;
            mSelected.IsSelect = false;
            mSelected = null;
        }

        vInfo = (rVIPDetail)mInfo[vSelectIndex];
        vInfo.IsSelect = true;
        mInfo[vSelectIndex] = vInfo;

        mSelectIndex = vSelectIndex;
    }

    /// <summary>
    ///  設定目前選擇的項目
    /// </summary>
    /// <param name="vSelected">選擇項目</param>
    private void SetSelected(OUIVIPDetailItemInfo vSelected)
    {
        // vSelected must not be null. The index is set directly rather than through SelectIndex,
        // and the detail text and scroll position are updated after every selection.
        rVIPDetail vInfo;
        if (mSelected != null)
        {
            vInfo = (rVIPDetail)mInfo[mSelectIndex];
            vInfo.IsSelect = false;
            mInfo[mSelectIndex] = vInfo;
            mSelected.IsSelect = false;
        }
        else
        {
            if (mSelectIndex != -1)
            {
                vInfo = (rVIPDetail)mInfo[mSelectIndex];
                vInfo.IsSelect = false;
                mInfo[mSelectIndex] = vInfo;
            }
        }

        vInfo = (rVIPDetail)mInfo[vSelected.Index];
        vInfo.IsSelect = true;
        mInfo[vSelected.Index] = vInfo;

        vSelected.IsSelect = true;
        mSelectIndex = vSelected.Index;
        mSelected = vSelected;

        UI.DetailText = mSelected.Text;

        if(mScrollView != null)
        {
            mScrollView.ResetPosition();
        }

    }

    private void Update()
    {
        // Runs every frame while the list is active.
        if(UI != null)
        {
            UI.CheckBoxColliderOpen();
        }
    }

    /// <summary>
    /// 增加清單項目
    /// </summary>
    /// <param name="vInfo">資訊</param>
    /// <param name="vIsSort">加入後是否排序</param>
    public void Add(rVIPDetail vInfo, bool vIsSort = true, bool vIsFlag = false)
    {
        if (mInfo == null)
        {
            mInfo = new System.Collections.Generic.List<System.Object>();
        }

        mInfo.Add(vInfo);

        // No new item object is needed, so only the data is added and the wrap range is widened;
        // the selection checks below do not run in this case.
        if (!CheckNeedAddItem())
        {
            #region wrap

            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }

            #endregion

            return; //超過合理範圍不用新增更多
        }

        OUIVIPDetailItemInfo vItem = (Object.Instantiate<GameObject>(Item)).AddComponent<OUIVIPDetailItemInfo>();
        vItem.List = this;
        vItem.IsSelect = vInfo.IsSelect;
        vItem.Name = vInfo.Name;
        vItem.Text = vInfo.Info;
        Add(vItem, vIsSort);

        // The first item added is selected automatically when nothing is selected yet; later items
        // are selected only when vIsFlag is true.
        if (Selected == null && Info.Count == 1)
        {
            Selected = vItem;
        }
        else
        {
            if (vIsFlag == true)
            {
                Selected = vItem;
            }
        }
    }

    /// <summary>
    /// 置換按鈕名稱
    /// </summary>
    /// <param name="vButtonName">按鈕名稱宣告</param>
    private void SetButtonName(string[] vButtonName)
    {
        mButtonName = vButtonName;
    }
}
