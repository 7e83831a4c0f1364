/*
 * Shows a vertical, scrollable list of ranking entries and tracks which one is selected. Start
 * walks the rank table and keeps only entries whose linked activity window, widened by RankLeftMin
 * minutes, contains the current server time. Each kept entry goes through Add, which stores the
 * data and creates a row component only while the base list still wants more rows. OnUpdateItem
 * then copies stored data onto recycled rows. Selection is held in two forms, mSelectIndex into
 * mInfo and the mSelected row component, and both setters keep the stored IsSelect flags in step
 * while RankDataList is not loading.
 */
using UnityEngine;

public class OUIRankItemList : OUIBaseList
{
    /// <summary>
    /// -1 means nothing is selected; otherwise it indexes mInfo and matches mSelected.Index
    /// whenever mSelected is set.
    /// </summary>
    private int mSelectIndex = -1;
    private OUIRankItemInfo mSelected;

    public TUI_Rank UI
    {
        get { return GetUI(); }
    }

    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    public OUIRankItemInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }

    protected override void Awake()
    {
        base.Awake();
        // The list is bound to the Rank UI and laid out as a vertical strip of 196 by 90 rows
        // inside the given bounds, with seven row objects.
        mUI = GameInfo.UIMgr.GetUI(eUI.Rank);
        //設定容器框
        Bounds = new Vector4(0, 35, 300, 575);
        //設定排列方式
        Direction = eDirection.Vertical;
        ItemCount = 7;
        //項目高度
        ItemHeight = 90;
        ItemWidth = 196;
        FixY = 275;
    }

    protected override void Start()
    {
        base.Start();
        //清空
        Clear();

        // Entries are added unsorted one by one, and Reset runs once afterwards, so the rows are
        // refreshed once instead of once per entry.
        for (int i = 0; i < GameInfo.DataMgr.Data_Rank.GetCount(); i++)
        {
            rRank Data = GameInfo.DataMgr.Data_Rank.GetDataByIndex(i);
            if(CheckNeedAdd(Data))
            {
                Add(new rRankItem(false, Const_Common.GetDataGameString(Data.Name), Const_Common.GetDataGameString(Data.Info), Data.AcivityNum, Data.RankNum), false);
            }
        }
        //重設Info列表
        Reset();
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        //修正顯示項目Prefab
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // Rows are recycled, so the selection highlight comes from the stored entry's IsSelect
        // rather than from the component's previous state.
        rRankItem Data = GetInfo<rRankItem>(realIndex);
        OUIRankItemInfo Info = go.GetComponent<OUIRankItemInfo>();
        if (Info != null)
        {
            Info.Index = realIndex;
            Info.IsSelect = Data.IsSelect;
            Info.Name = Data.Name;
            Info.Text = Data.Info;
            Info.ActivityNum = Data.AcivityNum;
            Info.RankNum = Data.RankNum;
        }
    }

    #region 刷新項目

    /// <summary>
    /// The window is inclusive at both ends: an entry is kept when start ≤ server time ≤ end, with
    /// both compared as OLE Automation dates.
    /// </summary>
    private bool CheckNeedAdd(rRank vData)
    {
        rActivity Data = GameInfo.DataMgr.Data_Activity.GetDataByKey(vData.AcivityNum);

        double fSTime = GetStartTime(Data);
        double fETime = GetEndTime(Data);

        if (GameInfo.GameMgr.ServerTime.ToOADate() < fSTime)
            return false;

        if (GameInfo.GameMgr.ServerTime.ToOADate() > fETime)
            return false;

        return true;
    }

    #endregion

    private TUI_Rank GetUI()
    {
        return mUI as TUI_Rank;
    }

    /// <summary>
    /// RankCycle 1 uses the activity's own StartTime, 2 a weekday in the current Monday-based week,
    /// and 3 today at StartHour:StartMin. Example for cycle 2: on a Sunday DayOfWeek is 0 and
    /// becomes 7, so WeekStart 3 gives AddDays(3 - 7) = -4, which is the Wednesday before.
    /// </summary>
    private double GetStartTime(rActivity vData)
    {
        System.DateTime DTNow = GameInfo.GameMgr.ServerTime;
        System.DateTime DTTime = GameInfo.GameMgr.ServerTime;
        switch (vData.RankCycle)
        {
            case 1:
                return vData.StartTime;
            case 2:
                {
                    int WeekToDay = (int)DTNow.DayOfWeek;
                    if (WeekToDay == 0) WeekToDay = 7;
                    DTNow = DTNow.AddDays(vData.WeekStart - WeekToDay);
                    DTTime = new System.DateTime(DTNow.Year, DTNow.Month, DTNow.Day, vData.StartHour, vData.StartMin, 0);
                    return DTTime.ToOADate();
                }
            case 3:
                {
                    DTTime = new System.DateTime(DTNow.Year, DTNow.Month, DTNow.Day, vData.StartHour, vData.StartMin, 0);
                    return DTTime.ToOADate();
                }
        }

        // Any other cycle returns 0.0, and GetEndTime does the same, so the current server time is
        // always later than the end and CheckNeedAdd drops the entry.
        return 0.0;

    }

    /// <summary>
    /// The end time mirrors GetStartTime but uses EndTime, WeekEnd and EndHour:EndMin, and it
    /// always adds RankLeftMin. Example: a daily end of 22:00 with RankLeftMin 30 keeps the entry
    /// listed until 22:30.
    /// </summary>
    private double GetEndTime(rActivity vData)
    {
        System.DateTime DTNow = GameInfo.GameMgr.ServerTime;
        System.DateTime DTTime = GameInfo.GameMgr.ServerTime;
        switch (vData.RankCycle)
        {
            case 1:
                {
                    DTTime = vData.EndTime.ToDateTime();
                    DTTime = DTTime.AddMinutes(vData.RankLeftMin);
                    return DTTime.ToOADate();
                }
            case 2:
                {
                    int WeekToDay = (int)DTNow.DayOfWeek;
                    if (WeekToDay == 0) WeekToDay = 7;
                    DTNow = DTNow.AddDays(vData.WeekEnd - WeekToDay);
                    DTTime = new System.DateTime(DTNow.Year, DTNow.Month, DTNow.Day, vData.EndHour, vData.EndMin, 0);
                    DTTime = DTTime.AddMinutes(vData.RankLeftMin);
                    return DTTime.ToOADate();
                }
            case 3:
                {
                    DTTime = new System.DateTime(DTNow.Year, DTNow.Month, DTNow.Day, vData.EndHour, vData.EndMin, 0);
                    DTTime = DTTime.AddMinutes(vData.RankLeftMin);
                    return DTTime.ToOADate();
                }
        }

        return 0.0;
    }

    /// <summary>
    /// Selects by index without a row component. Requests made while RankDataList is loading are
    /// ignored. The previous stored entry is cleared only when mSelected is set and points at a
    /// different index.
    /// </summary>
    private void SetSelectIndex(int vSelectIndex)
    {
        if (UI.RankDataList.IsLoading)
            return;

        rRankItem Data;
        //如果指標不為null且還有選取的話要取消
        if (mSelected != null && mSelected.Index != vSelectIndex)
        {
            // The entry is read, changed and written back, so later OnUpdateItem calls see the
            // cleared flag.
            Data = (rRankItem)mInfo[mSelectIndex];
            Data.IsSelect = false;
            mInfo[mSelectIndex] = Data;
            mSelected.IsSelect = false;
            mSelected = null;
        }
        //輪放到原位置
        Data = (rRankItem)mInfo[vSelectIndex];
        Data.IsSelect = true;
        mInfo[vSelectIndex] = Data;

        mSelectIndex = vSelectIndex;
    }

    /// <summary>
    /// Selects a row component. It clears the previous selection, then marks the new entry and row,
    /// and pushes the row's text and RankNum to the Rank UI. vSelected.Index must be a valid mInfo
    /// index.
    /// </summary>
    private void SetSelected(OUIRankItemInfo vSelected)
    {
        if (UI.RankDataList.IsLoading)
            return;

        rRankItem Data;
        //如果已經有一個選取的設為false
        if (mSelected != null)
        {
            Data = (rRankItem)mInfo[mSelectIndex];
            Data.IsSelect = false;
            mInfo[mSelectIndex] = Data;
            mSelected.IsSelect = false;
        }
        else if (mSelectIndex != -1)
        {
            Data = (rRankItem)mInfo[mSelectIndex];
            Data.IsSelect = false;
            mInfo[mSelectIndex] = Data;
        }

        //輪放到原位置
        Data = (rRankItem)mInfo[vSelected.Index];
        Data.IsSelect = true;
        mInfo[vSelected.Index] = Data;

        //如果目前的選取出則設為TRUE
        vSelected.IsSelect = true;
        mSelectIndex = vSelected.Index;
        mSelected = vSelected;
        // These lines feed the ranking panel, so choosing a row also changes which rank the data
        // list shows.
        UI.Text = mSelected.Text;
        UI.RankDataList.RankNum = mSelected.RankNum;
    }

    /// <summary>
    /// Data is always appended. A row component is created only when CheckNeedAddItem allows it,
    /// and its fields are copied from vInfo.
    /// </summary>
    public void Add(rRankItem vInfo, bool vIsSort = true)
    {
        if (mInfo == null) mInfo = new System.Collections.Generic.List<object>();
        mInfo.Add(vInfo);
        
        //確認是否需要加入項目
        if (!CheckNeedAddItem())
        {
            // Without repeat wrapping, the scroll range is stretched to cover every stored entry.
            // For example, ten entries give indexes 0 to 9.
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        OUIRankItemInfo Info = GameObject.Instantiate(Item).AddComponent<OUIRankItemInfo>();
        Info.List = this;
        Info.IsSelect = vInfo.IsSelect;
        Info.Name = vInfo.Name;
        Info.Text = vInfo.Info;
        Info.ActivityNum = vInfo.AcivityNum;
        Info.RankNum = vInfo.RankNum;

        //加入項目
        Add(Info, vIsSort);

        // The first row created is selected automatically when nothing is selected yet, which
        // fills the UI's text and rank number at start-up.
        if (Selected == null && this.Info.Count == 1)
		{
            Selected = Info;
        }
    }
}
