/*
 * Shows the jumbo win records from GameInfo.RoleMgr as a vertical wrap list, with marked records
 * placed before unmarked ones. Awake sets the list layout and borrows the texture pool of the game
 * UI's list. Start then calls Reset, which rebuilds the data. Reset passes each record to Add,
 * which stores it in mInfo and either creates a new item object or only widens the wrap index
 * range. OnUpdateItem later binds the record at an item's real index to its OUISlotRecordInfo
 * component.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUISlotRecordList : OUIBaseList
{
    private TUI_Game vGameUI;
    private int mTotalMarkNum;
    public int TotalMarkNum
    {
        set { mTotalMarkNum = value; }
        get { return mTotalMarkNum; }
    }

    protected override void Awake()
    {
        base.Awake();

        //UI設定
        mUI = GameInfo.UIMgr.GetUI(eUI.SlotRecord);

        // Five rows of height 85 take 425, which fits inside the 450 high bounds.
        Bounds = new Vector4(0f, -70f, 758f, 450f);
        Direction = eDirection.Vertical;
        ItemCount = 5;
        ItemHeight = 85f;
        ItemWidth = 758f;
        FixY = 110f;//開場時候位置修正Y

        vGameUI = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (vGameUI != null)
            TexPool = vGameUI.GameList.TexPool;
    }
    protected override void Start()
    {
        base.Start();
        Reset();
    }
    public override void Reset()
    {

        // Clearing first keeps a repeated Reset from adding the records twice; with no record
        // array the list stays empty.
        Clear();
        if (GameInfo.RoleMgr.JumboWinRecord == null)
            return;
        //計算被標記的數量
        int mTotalMarkNum = GetTotalMark();

        //記錄由幾個被標記
        GetUI().SaveNum = (byte)mTotalMarkNum;

        //重新排序
        rJumboWinRecord[] NotMark = new rJumboWinRecord[15];
        rJumboWinRecord[] Mark = null;
        int GoTo = 0;
        // Both passes keep the array order, so the result is marked records in order, then
        // unmarked records in order.
        if (mTotalMarkNum != 0)
        {
            Mark = new rJumboWinRecord[mTotalMarkNum];
            for (int i = 0; i < GameInfo.RoleMgr.JumboWinRecord.Length; i++)
            {
                if (GameInfo.RoleMgr.JumboWinRecord[i].IsMark)
                {
                    Mark[GoTo] = GameInfo.RoleMgr.JumboWinRecord[i];
                    ++GoTo;
                }
            }
        }

        GoTo = 0;
        for (int i = 0; i < GameInfo.RoleMgr.JumboWinRecord.Length; i++)
        {
            if (!GameInfo.RoleMgr.JumboWinRecord[i].IsMark)
            {
                NotMark[GoTo] = GameInfo.RoleMgr.JumboWinRecord[i];
                ++GoTo;
            }
        }

        //添加進去
        if (Mark != null)
            for (int i = 0; i < Mark.Length; i++)
            {
                // Records with RegID 0 are skipped in both loops, so they get no row.
                if (Mark[i].RegID != 0)
                    Add(Mark[i]);
            }
        for (int i = 0; i < NotMark.Length; i++)
        {
            if (NotMark[i].RegID != 0)
                Add(NotMark[i]);
        }

        // The base reset runs only after every record has been added.
        base.Reset();
    }
    //項目刷新
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rJumboWinRecord vInfo = GetInfo<rJumboWinRecord>(realIndex);

        OUISlotRecordInfo vScripetGUI = go.GetComponent<OUISlotRecordInfo>();
        if (vScripetGUI != null)
        {
            // realIndex indexes mInfo, so the row shows the record at the position where Reset
            // added it.
            vScripetGUI.Index = (byte)realIndex;
            vScripetGUI.Record = vInfo;
        }

    }

    TUI_SlotRecord GetUI()
    {
        return (TUI_SlotRecord)mUI;
    }
    /// <summary>
    /// 添加大獎紀錄進去資料
    /// </summary>
    /// <param name="vIsSort">排序(刷新Item)</param>
    public void Add(rJumboWinRecord vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
            mInfo = new List<object>();
        //添加信息
        mInfo.Add(vInfo);
        // When no new item object is needed, existing ones are reused; a non-repeating wrap only
        // needs its range widened, e.g. seven stored records give indices 0 to 6.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }
        //生成節點
        OUISlotRecordInfo vScripet = Instantiate(Item).AddComponent<OUISlotRecordInfo>();
        vScripet.List = this;
        vScripet.Record = vInfo;
        Add(vScripet, vIsSort);
    }
    /// <summary>
    /// 取得標記
    /// </summary>
    private int GetTotalMark()
    {
        // Writes the count into the field behind TotalMarkNum as well as returning it.
        mTotalMarkNum = 0;
        for (int i = 0; i < GameInfo.RoleMgr.JumboWinRecord.Length; i++)
        {
            if (GameInfo.RoleMgr.JumboWinRecord[i].IsMark)
                mTotalMarkNum++;
        }
        return mTotalMarkNum;
    }

    protected override void Update()
    {
        // Adds no per-frame work of its own.
        base.Update();
    }
}
