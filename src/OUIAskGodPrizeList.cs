/*
 * Shows the AskGod prize history and the best prize so far. Start asks LittleGameMgr to load its
 * data, binds the scroll bar and fills the list with the newest records through Add. It then takes
 * the high-prize record from the manager and writes its Date and PrizeItem to two labels elsewhere
 * in the AskGod window. DoRecord passes a finished game's count to the manager and rebuilds the
 * list, updating those labels only when the count beat the previous high.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
public class OUIAskGodPrizeList : OUIBaseList 
{
    //設定物件參數
    private TUI_AskGod mUI;

    private string mNum = string.Empty;
    public string Num
    {
        get { return mNum; }
        set { mNum = value; }
    }

    private bool mLoad = false;
    /// <summary>
    /// Working copy used by SavePrizeRecord and CheckPrizeData; the displayed rows are rebuilt from
    /// LittleGameMgr.PrizeList instead.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();


    private rSlotPrizeRecord mHighPrizeData;

    private UILabel mHighPrizeTime;
    private UILabel mHighPrizeCount;


    public rSlotPrizeRecord HighPrizeData
    {
        get { return mHighPrizeData; }
        set { SetHighPrizeData(value); }
    }
    //----------------------------------------
    // 指令
    //----------------------------------------
    /// <summary>
    /// 設定
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);

        //-----------------------
        // grid
        //-----------------------
        Panel.clipping = UIDrawCall.Clipping.SoftClip;
        Bounds = new Vector4(20f, 0f, 180f, 220f);
        Direction = eDirection.Vertical;
        ItemCount = 6;
        ItemHeight = 30.0f;
        FixY       = 80f;
        

        //-----------------------
        // data
        //-----------------------
        mHighPrizeTime = mUI.FindChild("Panel_AskGod/LotteryPrize/HighPrize/Time").GetComponent<UILabel>();
        mHighPrizeCount = mUI.FindChild("Panel_AskGod/LotteryPrize/HighPrize/Count").GetComponent<UILabel>();
        
        
        WrapContent.transform.localPosition = new Vector3(0f, 10, 0f);

        mHighPrizeTime.text = "";
        mHighPrizeCount.text = "";
    }
    protected void Start()
    {
        
        // The manager's data must be loaded first, since LoadAndSetData and the high-prize read
        // both come from it.
        GameInfo.LittleGameMgr.DoInitLoadData();
        SetScrollBar();
        LoadAndSetData();
        HighPrizeData = GameInfo.LittleGameMgr.HigePrize;
    }
    /// <summary>
    /// 指令 : 更新物件
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rSlotPrizeRecord vInfo = GetInfo<rSlotPrizeRecord>(realIndex);

        OUIAskGodPrizeInfo info = go.GetComponent<OUIAskGodPrizeInfo>();
        if (info != null)
        {
            info.Index = realIndex;

            info.DateTime = vInfo.Date;
            info.Count = vInfo.PrizeItem;

        }
    }


    /// <summary>
    /// 指令 : 加入物件
    /// </summary>
    public void Add(rSlotPrizeRecord vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
            mInfo = new List<object>();

        mInfo.Add(vInfo);

        //-----------------------
        // check need add item
        //-----------------------
        if (CheckNeedAddItem() == false)
        {
            if (mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // 加入物件的函式
        OUIAskGodPrizeInfo info = Instantiate(Item).AddComponent<OUIAskGodPrizeInfo>();
        info.List = this;
        info.DateTime = vInfo.Date;
        info.Count = vInfo.PrizeItem;
        // PrizeItem is compared as an integer, so the high-prize labels follow the largest count
        // among the records that get their own row object.
        if (Extension.ToInt(vInfo.PrizeItem) > Extension.ToInt(mHighPrizeData.PrizeItem))
        {
            HighPrizeData = vInfo;
        }
        Add(info, vIsSort);
    }


    private void LoadAndSetData()
    {

        ushort vTakeCount = 0;
        // Clear runs first, so each reload replaces the rows instead of appending to them.
        Clear();
        if (GameInfo.LittleGameMgr.PrizeList.Count > 0)
        {

            // Walks PrizeList backwards from its last entry and stops after 11 records. With 15
            // stored records, entries 14 down to 4 are shown, newest first.
            for (int i = GameInfo.LittleGameMgr.PrizeList.Count - 1; i >= 0; i--)
            {

                if (vTakeCount >= 11)
                {

                    break;
                }
                Add(GameInfo.LittleGameMgr.PrizeList[i], false);
                vTakeCount++;
            }
        }
        Reset();


        base.transform.localPosition = new Vector3(0f, -100f, 0f);
    }

    private void CheckDataCount()
    {
    }
    private void FindHighPrize()
    {
        for (int i = 0; i < mPrizeList.Count; i++)
        {

        }
    }
    /// <summary>
    /// 紀錄遊戲信息
    /// </summary>
    private void SavePrizeRecord()
    {

        // Writes mPrizeList as serialized UTF-8 text to a per-player file, named by PlayerID
        // followed by PrizeRecords.txt, under the language-specific Games/AskGod/Save folder in
        // persistent data, then reloads the list.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/AskGod/Save/";
        string vName = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        string vSave = Tools.SerializeObject(mPrizeList.ToArray());
        Tools.Save(vPath, vName, Encoding.UTF8.GetBytes(vSave), 0);
        LoadAndSetData();

    }
    public void DoRecord(int vCount)
    {
        bool vBeRecord = false;
        // Whether vCount beats the stored HighCount is decided before DoRecode hands the count to
        // the manager, and the high-prize labels are refreshed only when it did.
        if (vCount > GameInfo.LittleGameMgr.HighCount)
        {
            vBeRecord = true;
        }
        GameInfo.LittleGameMgr.DoRecode(vCount);
        LoadAndSetData();
        if (vBeRecord)
        {
            HighPrizeData = GameInfo.LittleGameMgr.HigePrize;
        }
        
    }
    private void CheckPrizeData()
    {
        bool vIsNew = false;
        // If any kept record belongs to a machine other than the manager's current Serial, the
        // whole working list is dropped, not just that record.
        for (int i = 0; i < mPrizeList.Count; i++)
        {
            if (mPrizeList[i].Machine != GameInfo.LittleGameMgr.Serial)
            {
                vIsNew = true;
                break;
            }
        }
        if (vIsNew)
        {
            mPrizeList.Clear();
        }
    }
    /// <summary>
    /// Setting HighPrizeData always stores the record and rewrites both high-prize labels.
    /// </summary>
    private void SetHighPrizeData(rSlotPrizeRecord vData)
    {
        mHighPrizeData = vData;
        mHighPrizeTime.text = vData.Date;
        mHighPrizeCount.text = vData.PrizeItem;
    }

    private void SetScrollBar()
    {
        // Binds the window's scroll bar to this object's UIScrollView; Start calls this before the
        // rows are loaded.
        UIScrollBar sb = mUI.FindChild("Panel_AskGod/LotteryPrize/01").GetComponent<UIScrollBar>();
        gameObject.GetComponent<UIScrollView>().verticalScrollBar = sb;

    }
}
