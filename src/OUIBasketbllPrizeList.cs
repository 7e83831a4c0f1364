/*
 * Shows the latest basketball prize records in a scrolling list, plus a separate high-prize date
 * and count. Start has LittleGameMgr load its data, links the scroll bar, fills the list from
 * LittleGameMgr.PrizeList, then shows LittleGameMgr.HigePrize. DoRecord passes a new count to the
 * manager and rebuilds the list. Add keeps each record in mInfo, instantiates
 * OUIbasketbalPrizeInfo rows until the pool is full, and replaces the high-prize display when a
 * record's prize value is larger.
 */
using System.Collections.Generic;
using UnityEngine;

public class OUIBasketbllPrizeList : OUIBaseList
{
    #region member

    bool mLoad;
    string mNum = string.Empty;
    /// <summary>
    /// Local record list that SavePrizeRecord writes and CheckPrizeData may empty; the list view
    /// reads LittleGameMgr.PrizeList instead.
    /// </summary>
    List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
    rSlotPrizeRecord mHighPrizeData;

    UILabel mHighPrizeTime;
    UILabel mHighPrizeCount;

    public rSlotPrizeRecord HighPrizeData
    {
        get { return mHighPrizeData; }
        set { SetHighPrizeData(value); }
    }

    public string Num
    {
        get { return mNum; }
        set{ mNum = value; }
    }
    #endregion

    #region system

    protected override void Awake()
    {
        base.Awake();
        // mUI is inherited; the high-prize labels below are found through it.
        mUI = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);
        
        Panel.clipping = UIDrawCall.Clipping.SoftClip;
        Bounds = new Vector4(20f, 0f, 180f, 220f);
        Direction = eDirection.Vertical;
        // Six row objects are recycled over up to eleven records.
        ItemCount = 6;
        ItemHeight = 30f;
        FixY = 80f;
        mHighPrizeTime = mUI.FindChild("Panel_Basketball/LotteryPrize/HighPrize/Time").GetComponent<UILabel>();
        mHighPrizeCount = mUI.FindChild("Panel_Basketball/LotteryPrize/HighPrize/Count").GetComponent<UILabel>();
        WrapContent.transform.localPosition = new Vector3(0f, 10f, 0f);
        mHighPrizeTime.text = "";
        mHighPrizeCount.text = "";
    }

    protected void Start()
    {
        // The manager's data is loaded first because the list and the high prize are read from it.
        GameInfo.LittleGameMgr.DoInitLoadData();
        SetScrollBar();
        LoadAndSetData();
        HighPrizeData = GameInfo.LittleGameMgr.HigePrize;
    }
    #endregion

    #region override

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        var info = GetInfo<rSlotPrizeRecord>(realIndex);
        var Item = go.GetComponent<OUIbasketbalPrizeInfo>();

        if (Item != null)
        {
            Item.Index = realIndex;
            Item.DateTime = info.Date;
            Item.Count = info.PrizeItem;
        }
    }
    #endregion

    #region public

    public void Add(rSlotPrizeRecord vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
            mInfo = new List<object>();
        mInfo.Add(vInfo);

        if (CheckNeedAddItem() == false)
        {
            if (mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }
        var Item = ((GameObject)Instantiate(this.Item)).AddComponent<OUIbasketbalPrizeInfo>();

        Item.List = this;
        Item.DateTime = vInfo.Date;
        Item.Count = vInfo.PrizeItem;

        // Prize values are strings and are compared as integers.
        if (Extension.ToInt(vInfo.PrizeItem) > Extension.ToInt(mHighPrizeData.PrizeItem))
        {
            HighPrizeData = vInfo;
        }

        Add(Item, vIsSort);
    }
    #endregion

    #region Load and Set data

    void LoadAndSetData()
    {
        ushort ItemCount = 0;

        // Clearing first keeps a reload after a new record from duplicating rows.
        Clear();

        if (GameInfo.LittleGameMgr.PrizeList.Count > 0)
        {
            // Walks PrizeList from the end so the newest records come first, stopping after 11.
            for(int i = GameInfo.LittleGameMgr.PrizeList.Count - 1; i >= 0; i--)
            {
                if (ItemCount >= 11)
                {
                    break;
                }
                Add(GameInfo.LittleGameMgr.PrizeList[i], false);
                ItemCount++;
            }
        }

        Reset();
        transform.localPosition = new Vector3(0.0f, -100f, 0.0f);
    }

    void SavePrizeRecord()
    {
        // The save folder depends on the language path and the file name on the player ID; after
        // saving, the list is reloaded.
        string VerPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Basketball/Save/";
        string SaveFile = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";

        byte[] byteTable = System.Text.Encoding.UTF8.GetBytes(Tools.SerializeObject(mPrizeList.ToArray()));
        Tools.Save(VerPath, SaveFile, byteTable, 0);
        LoadAndSetData();
    }    
    #endregion

    #region public set

    public void DoRecord(int vCount)
    {
        // Compared with the high count as it stood before DoRecode stores this record, so a new
        // best is detected and the high-prize labels are refreshed afterwards.
        var IsHighPrize = false;
        if (vCount > GameInfo.LittleGameMgr.HighCount) IsHighPrize = true;
        
        GameInfo.LittleGameMgr.DoRecode(vCount);
        LoadAndSetData();
        if (IsHighPrize) HighPrizeData = GameInfo.LittleGameMgr.HigePrize;
    }

    void CheckPrizeData()
    {
        bool vIsChange = false;

        // If any stored record came from a different machine serial, the whole list is discarded,
        // not only the mismatched records.
        for (int i = 0; i <mPrizeList.Count; i++)
        {
            if (mPrizeList[i].Machine != GameInfo.LittleGameMgr.Serial)
            {
                vIsChange = true;
                break;
            }
        }
        if (vIsChange)
        {
            mPrizeList.Clear();
        }
    }

    /// <summary>
    /// Writes the record's date and prize straight to the high-prize labels.
    /// </summary>
    void SetHighPrizeData( rSlotPrizeRecord vData)
    {
        mHighPrizeData = vData;
        mHighPrizeTime.text = vData.Date;
        mHighPrizeCount.text = vData.PrizeItem;
    }

    /// <summary>
    /// Attaches the scroll bar at LotteryPrize/01 to this list's scroll view.
    /// </summary>
    void SetScrollBar()
    {
        var mScorll = mUI.FindChild("Panel_Basketball/LotteryPrize/01").GetComponent<UIScrollBar>();

        var mWarpContent = this.gameObject.GetComponent<UIScrollView>();
        mWarpContent.verticalScrollBar = mScorll;
    }
    #endregion
}
