/*
 * Lists up to 50 slot prize records in a recycled vertical list, newest entries first. Scratch and
 * Bingo records come from a saved text file that is chosen by language, player ID and Num. Any
 * other game type reads SlotMgr.mPrizeList, but only while that game is the one being played.
 * Start loads once; after changing GameType or Num, LoadAndSetData must be called again, since
 * GameType only updates the money column title. Rows are filled through Add, and reused rows are
 * refilled through OnUpdateItem.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class OUIPrizeRecordList : OUIBaseList
{
    #region Variable

    private int mGameType;

    private string mNum = string.Empty;

    private UILabel mMoneyTitle;

    #endregion

    #region Properties

    public int GameType { get { return mGameType; } set { SetGameType(value); } }
    public string Num { get { return mNum; } set { mNum = value; } }

    #endregion

    #region Method

    #region Unity

    /// <summary>
    /// The money title label is looked up by its full path in the slot data UI. SetMoneyTitle
    /// depends on this lookup.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.SlotDataInfo);
        Bounds = new Vector4(0, -50, 780, 420);
        Direction = eDirection.Vertical;
        ItemCount = 10;
        ItemHeight = 40;
        ItemWidth = 758;
        FixY = 120;

        mMoneyTitle = mUI.FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MoneyTitle").GetComponent<UILabel>();
    }

    protected override void Start()
    {
        LoadAndSetData();
    }

    /// <summary>
    /// realIndex picks the stored rSlotPrizeRecord for a reused row.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        var info = GetInfo<rSlotPrizeRecord>(realIndex);

        var item = go.GetComponent<OUIPrizeRecordInfo>();
        if (item != null)
        {
            item.Index = realIndex;
            item.Date = info.Date;
            item.Machine = info.Machine;
            item.PrizeItem = info.PrizeItem;
            item.Money = info.Money;
        }
    }

    #endregion

    #endregion

    #region Set & Get

    #region Private

    private void SetGameType(int vGameType)
    {
        mGameType = vGameType;
        SetMoneyTitle();
    }

    /// <summary>
    /// Bingo gets a different money column title string from every other game type.
    /// </summary>
    private void SetMoneyTitle()
    {
        switch (mGameType)
        {
            case eGameKind.Bingo:
                mMoneyTitle.text = Const_Common.GetDataString(40058);
                break;
            default:
                mMoneyTitle.text = Const_Common.GetDataString(40055);
                break;
        }
    }

    /// <summary>
    /// Returns an empty string for every other kind. LoadAndSetData only calls it for Scratch and
    /// Bingo.
    /// </summary>
    private string GetLoadPath()
    {
        switch (mGameType)
        {
            case eGameKind.Scratch: return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Save/";
            case eGameKind.Bingo: return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/Save/";
        }

        return string.Empty;
    }

    #endregion

    #region Public

    /// <summary>
    /// If CheckNeedAddItem reports that no new row is needed, the record is only stored. For a
    /// non-repeating wrap the scroll range grows to mInfo.Count - 1. Otherwise a new
    /// OUIPrizeRecordInfo row is built from the record.
    /// </summary>
    public void Add(rSlotPrizeRecord vInfo, bool vIsSort = true)
    {
        if (mInfo == null) mInfo = new List<object>();

        mInfo.Add(vInfo);

        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = (mInfo.Count - 1);
            }
            return;
        }

        var go = Instantiate(Item);
        var item = go.AddComponent<OUIPrizeRecordInfo>();
        item.List = this;
        item.Date = vInfo.Date;
        item.Machine = vInfo.Machine;
        item.PrizeItem = vInfo.PrizeItem;
        item.Money = vInfo.Money;

        Add(item, vIsSort);
    }

    public void LoadAndSetData()
    {
        const ushort COUNT_MAX = 50;
        ushort tempCount = 0;

        if (mGameType == eGameKind.Scratch || mGameType == eGameKind.Bingo)
        {
            string path = GetLoadPath();

            // Num is added to the end of the name, so different Num values read separate files for
            // the same player.
            string fileName = string.Format(Const_Common.Langeage_Name[GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords{0}.txt", mNum);

            byte[] data = Tools.Load(path, fileName, 0, false);

            // If nothing is loaded, the method returns before Clear and Reset, so the rows already
            // shown remain.
            if (data == null) return;

            rSlotPrizeRecord[] allData = Tools.DeserializeObject<rSlotPrizeRecord[]>(Encoding.UTF8.GetString(data));

            Clear();

            // Walks backwards so the last records come first. For example, with 80 records,
            // indexes 79 down to 30 are added and the counter stops further adds at 50.
            for (int i = allData.Length - 1; i >= 0; --i)
            {
                if (tempCount >= COUNT_MAX) break;

                Add(allData[i], false);

                tempCount++;
            }
        }
        else
        {
            // Other game types can only show the live prize list of the game currently running.
            // Otherwise nothing changes.
            if (mGameType != GameInfo.SlotMgr.NowGameType) return;

            Clear();

            for (int i = GameInfo.SlotMgr.mPrizeList.Count - 1; i >= 0; --i)
            {
                if (tempCount >= COUNT_MAX) break;

                var temp = GameInfo.SlotMgr.mPrizeList[i];

                Add(temp, false);

                tempCount++;
            }
        }

        Reset();
    }

    #endregion

    #endregion
}
