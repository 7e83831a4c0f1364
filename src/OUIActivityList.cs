/*
 * Builds a scrolling list of activities when the activity window opens. Start reads every activity
 * record, keeps the ones CheckNeedAdd accepts and stores their computed start and end times, then
 * FilterData orders them with club activities first and non-club ones after. Each record goes
 * through Add, which stores the data and creates an item only while more items are needed.
 * OnUpdateItem refills recycled items from the stored data, and SetSelectIndex moves the highlight
 * by matching each item's Index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// 活動列表 UI
/// </summary>
public class OUIActivityList : OUIBaseList
{
    /// <summary>
    /// Holds only the item components that Add created, which can be fewer than the data entries.
    /// SetSelectIndex searches it by each item's Index.
    /// </summary>
    private List<OUIActivityInfo> mActivityInfo;

    /// <summary>
    /// Activities that passed CheckNeedAdd, with StartTime and EndTime already filled in.
    /// FilterData reads it.
    /// </summary>
    private List<rActivity> mTempData;

    /// <summary>
    /// Final display order built by FilterData: unexpired club activities, one per ClubNum, then
    /// non-club activities with IsShow equal to 1.
    /// </summary>
    private List<rActivity> mActivityData;

    /// <summary>
    /// 目前被點選的 Index
    /// </summary>
    private int mSelectIndex = -1;

    /// <summary>
    /// 目前被點選的圖片名稱
    /// </summary>
    private string mSelectPicName = string.Empty;

    /// <summary>
    /// 活動 UI
    /// </summary>
    public TUI_Activity UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// 目前被點選的 Index
    /// </summary>
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // 設定 UI 物件
        mUI = GameInfo.UIMgr.GetUI(eUI.Activity);

        Bounds = new Vector4(0.0f, 0.0f, 300.0f, 480.0f);
        Direction = eDirection.Vertical;
        // Six items of height 90 span 540 units, more than the 480-unit bounds.
        ItemCount = 6;
        ItemHeight = 90.0f;
        FixY = 180.0f;
    }

    protected override void Start()
    {
        base.Start();

        // 清除資料
        Clear();
        // Add writes into mActivityInfo, so these lists must exist before the Add loop below runs.
        mActivityInfo = new List<OUIActivityInfo>();
        mTempData = new List<rActivity>();
        mActivityData = new List<rActivity>();

        for (int i = 0; i < GameInfo.DataMgr.Data_Activity.Count; i++)
        {
            rActivity lInfo = GameInfo.DataMgr.Data_Activity.GetDataByIndex(i);

            if (CheckNeedAdd(lInfo) == true)
            {
                lInfo.StartTime = TActivityMgr.GetStartTime(lInfo);
                lInfo.EndTime = TActivityMgr.GetEndTime(lInfo);

                mTempData.Add(lInfo);
            }
        }

        FilterData();

        for (int i = 0; i < mActivityData.Count; i++)
        {
            // Passing false adds items without sorting, which keeps the order FilterData built.
            Add(mActivityData[i], false);
        }

        // If nothing was shown, the window shows a notice and closes itself and returns before any
        // selection is made.
        if (GameInfo.ClientSW.IOSCheck == true || mActivityInfo.Count == 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg("目前沒有活動!", "[FFFF00]", 1.0f);

            GameInfo.UIMgr.CloseUI(eUI.Activity);

            return;
        }

        mActivityInfo[0].Init();
        SetSelectIndex(0);

        Reset();
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // Reads the record that Add stored at this position, so a recycled item shows the data of
        // the row it now occupies.
        rActivity lData = this.GetInfo<rActivity>(realIndex);
        OUIActivityInfo lInfo = go.GetComponent<OUIActivityInfo>();

        if (lInfo != null)
        {
            lInfo.Index = realIndex;
            lInfo.Name = lData.Name;
            lInfo.StartTime = lData.StartTime;
            lInfo.EndTime = lData.EndTime;
            lInfo.GameKind = lData.GameKind;
            lInfo.PicName = lData.PicName;
            lInfo.Detail = lData.Detail;
            // Sets the highlight again on each refill, so a recycled item does not keep the
            // highlight of its earlier row.
            lInfo.IsSelect = (realIndex == mSelectIndex);
        }
    }

    private bool CheckNeedAdd(rActivity vData)
    {
        // Any IsShow other than 0 passes here, but FilterData keeps a non-club activity only when
        // IsShow is 1.
        if (vData.IsShow == 0)
        {
            return false;
        }
        
        // The cast drops the fraction of the OLE date, which is the time of day. For example,
        // 45000.75 becomes 45000, so the start check compares against the beginning of that day.
        double lStartTime = (int)TActivityMgr.GetStartTime(vData);
        double lEndTime = TActivityMgr.GetEndTime(vData);
        // Both time checks apply only when ClubNum is 0. Club activities pass here at any time,
        // and FilterData drops the ones that have already ended.
        if (GameInfo.GameMgr.ServerTime.ToOADate() < lStartTime && vData.ClubNum == 0)
        {
            return false;
        }
        if (GameInfo.GameMgr.ServerTime.ToOADate() > lEndTime && vData.ClubNum == 0)
        {
            return false;
        }
        return true;
    }

        /// <summary>
        /// 取得 UI 物件
        /// </summary>
        /// <returns></returns>
    private TUI_Activity GetUI()
    {
        return (TUI_Activity)mUI;
    }

    /// <summary>
    /// 設定被點選的 Index
    /// </summary>
    /// <param name="vSelectIndex"></param>
    private void SetSelectIndex(int vSelectIndex)
    {
        // Clears the highlight on the item shown at the old index, if any, before the index
        // changes.
        if (mSelectIndex != -1)
        {
            for (int i = 0; i < mActivityInfo.Count; i++)
            {
                if (mActivityInfo[i].Index == mSelectIndex)
                {
                    mActivityInfo[i].IsSelect = false;
                }
            }
        }
        
        mSelectIndex = vSelectIndex;
        // Scrolls the detail comment panel back to its start for the new selection.
        UI.Panel_Info.transform.Find("Panel_Comment").GetComponent<UIScrollView>().ResetPosition();
        for (int i = 0; i < mActivityInfo.Count; i++)
        {
            if (mActivityInfo[i].Index == mSelectIndex)
            {
                mActivityInfo[i].UpdatePic(mActivityInfo[i].PicName);
                mActivityInfo[i].IsSelect = true;
            }
        }
    }

    /// <summary>
    /// 加入活動
    /// </summary>
    /// <param name="vInfo"></param>
    public void Add(rActivity vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);
        // When no new item is needed, only the data is stored and the wrap range grows;
        // mActivityInfo holds only the created items, which are refilled as they scroll.
        if (CheckNeedAddItem() == false)
        {
            if (mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
        }
        else
        {
            OUIActivityInfo lItemComp = UnityEngine.Object.Instantiate(Item).AddComponent<OUIActivityInfo>();
            lItemComp.List = this;
            lItemComp.Name = vInfo.Name;
            lItemComp.StartTime = vInfo.StartTime;
            lItemComp.EndTime = vInfo.EndTime;
            lItemComp.GameKind = vInfo.GameKind;
            lItemComp.PicName = vInfo.PicName;
            lItemComp.Detail = vInfo.Detail;
            mActivityInfo.Add(lItemComp);
            Add(lItemComp, vIsSort);
        }
    }

    private void FilterData()
    {
        for (int i = 0; i < mTempData.Count; i++)
        {
            if (mTempData[i].ClubNum > 0)
            {
                DateTime lServerTime = GameInfo.GameMgr.ServerTime;
                double lServerDate = lServerTime.ToOADate();
                // When this is the first club activity kept, it is added without a duplicate
                // check.
                if (mActivityData.Count > 0)
                {
                    if (lServerDate < mTempData[i].EndTime)
                    {
                        if (CheckAddList(mTempData[i]))
                        {                           
                            mActivityData.Add(mTempData[i]);
                         }
                         else
                         {
                             // A second unexpired activity with the same ClubNum goes to
                             // CheckChangeData instead of being added.
                             CheckChangeData(mTempData[i]);
                         }
                    }                 
                }
                else
                {
                    if(lServerDate < mTempData[i].EndTime)
                    {
                        mActivityData.Add(mTempData[i]);
                    }
                }
               
            }
        }
        // A second pass appends non-club activities after all club ones, in their original record
        // order.
        for (int j = 0; j < mTempData.Count; j++)
        {
            if (mTempData[j].IsShow == 1 && mTempData[j].ClubNum == 0)
            {
                mActivityData.Add(mTempData[j]);              
            }
        }
    }
    /// <summary>
    /// Returns false as soon as a kept activity has the same ClubNum.
    /// </summary>
    private bool CheckAddList(rActivity vActivity)
    {
        for (int i =0; i< mActivityData.Count ;i++)
		{
            if(mActivityData[i].ClubNum == vActivity.ClubNum)
            {
                return false ;
            }
		}
        return true;
    }
    
    private void CheckChangeData(rActivity vActivity)
    {
        DateTime lServerTime = GameInfo.GameMgr.ServerTime;
        double lServerDate = lServerTime.ToOADate();
        for (int i = 0; i < mActivityData.Count; i++)
        {
            if (mActivityData[i].ClubNum == vActivity.ClubNum)
            {
                // Keeps the earliest-starting activity for each club. For example, if 44990
                // arrives after 45000 for ClubNum 5, the 44990 entry replaces it in the same
                // position.
                if (vActivity.StartTime < mActivityData[i].StartTime)
                {
                    mActivityData[i] = vActivity;
                }
            }
        }      
    }
}
