/*
 * Shows a saved list of transfer target players, which can be selected and deleted.
 * OUITransferListList.Start reads this player's record file, turns each saved name into an
 * unselected rTransferList and adds it to the wrap list. New row objects are created only while
 * CheckNeedAddItem allows it; the rest are shown by recycling. Clicking a row sets the list's
 * Selected, which marks that record and clears the previous one. The delete button calls
 * DeleteInfo, which removes the name, shifts the selected index and saves the list back to the
 * same file.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 轉點人物清單OUITransferList Class
/// </summary>
public class OUITransferListInfo : OUIBaseInfo
{
    #region 宣告
    /// <summary>
    /// 選項
    /// </summary>
    private bool mIsSelect;
    /// <summary>
    /// Index
    /// </summary>
    private int mIndex = -1;
    /// <summary>
    /// 玩家名稱
    /// </summary>
    private UILabel mPlayerName;
    /// <summary>
    /// 選擇玩家圖示
    /// </summary>
    private UISprite mSelect;
    #endregion
    /// <summary>
    /// 是否被選取
    /// </summary>
    public bool IsSelect
    {
        get { return mIsSelect; }
        // Goes through SetSelect, so the flag changes only when the selection sprite was found.
        set { SetSelect(value); }
    }

    /// <summary>
    /// 玩家名稱
    /// </summary>
    public string PlayerName
    {
        // Reads the label's text directly, so the label must exist.
        get { return mPlayerName.text; }
        set { SetPlayerName(value); }
    }

    /// <summary>
    /// Index
    /// </summary>
    public int Index
    {
        get { return mIndex; }
        set { mIndex = value; }
    }

    #region Function
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.TransferList);

        mPlayerName = transform.Find("Player/Name/label").GetComponent<UILabel>();
        mSelect = transform.Find("Player/Select/background").GetComponent<UISprite>();
        if (mSelect != null)
        {
            // The highlight stays hidden until the row is selected.
            mSelect.enabled = false;
        }

        GameObject vObjDelete = transform.Find("Player/Button_Delete").gameObject;

        // A click anywhere on the row selects it; the delete button has its own handler.
        mUI.OnUIClick(this.gameObject, Button_Select);
        mUI.OnUIClick(vObjDelete, Button_Delete);
    }

    private TUI_TransferList GetUI()
    {
        return (TUI_TransferList)mUI;
    }

    /// <summary>
    /// 選項設置
    /// </summary>
    /// <param name="vIsSelect">是否有選項</param>
    private void SetIsSelect(bool vIsSelect)
    {
        mIsSelect = vIsSelect;
    }

    /// <summary>
    /// Shows the highlight, then gives this row to the list, which updates the stored record and
    /// deselects the previous row.
    /// </summary>
    private void Button_Select(System.Object vObject)
    {
        if (mSelect != null)
        {
            mSelect.enabled = true;
            mIsSelect = true;
        }

        ((OUITransferListList)List).Selected = this;
    }

    private void SetSelect(bool vSelect)
    {
        if (mSelect != null)
        {
            mSelect.enabled = vSelect;
            mIsSelect = vSelect;
        }
    }

    /// <summary>
    /// 玩家名稱設置
    /// </summary>
    /// <param name="vName">玩家名稱</param>
    private void SetPlayerName(string vName)
    {
        if (mPlayerName != null)
        {
            mPlayerName.text = vName;
        }
    }

    /// <summary>
    /// mIndex is the data index set when the row was added or recycled, so the matching name is
    /// removed from the saved list.
    /// </summary>
    private void Button_Delete(System.Object vObject)
    {
        ((OUITransferListList)List).DeleteInfo(mIndex);
    }
    #endregion
}

/// <summary>
/// Holds the transfer names both in mInfo, which feeds the rows, and in mPlayerNameList, which is
/// saved to disk; DeleteInfo removes the same index from both.
/// </summary>
public class OUITransferListList : OUIBaseList
{
    #region 宣告

    private OUITransferListInfo mSelected;
    private int mSelectIndex = -1;

    public TUI_TransferList UI
    {
        get { return GetUI(); }
    }

    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    public OUITransferListInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }
    #endregion

    /// <summary>
    /// Filled by LoadTransData and written back by SaveTransData.
    /// </summary>
    List<rTransferList> mPlayerNameList = new List<rTransferList>();

    #region IScrollView
    /// <summary>
    /// 訂定遊戲名單顯示範圍
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.TransferList);

        // Rows of 300 by 65 in a vertical list with 4 visible.
        Bounds = new Vector4(0, -45, 310, 280); //一開始項目的位置及List範圍設定
        Direction = eDirection.Vertical;
        ItemCount = 4; //物件移動滑動可見數量微調
        ItemHeight = 65;
        ItemWidth = 300;
        FixY = 70;
    }

    protected override void Start()
    {
        base.Start();


        // Rebuilds from scratch each time: each name is added with its position as its index and
        // without sorting.
        Clear();
        mPlayerNameList.Clear();
        LoadTransData();
        if(mPlayerNameList.Count > 0)
        {
            for (int i = 0; i < mPlayerNameList.Count; i++)
            {
                Add(mPlayerNameList[i], i, true, false);
            }
        }

        Reset();
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // Copies the record's selection flag and name onto the recycled row.
        rTransferList vInfo = GetInfo<rTransferList>(realIndex);
        OUITransferListInfo vFarm = go.GetComponent<OUITransferListInfo>();
        if (vFarm != null)
        {
            vFarm.Index = realIndex;
            vFarm.IsSelect = vInfo.IsSelect;
            vFarm.PlayerName = vInfo.PlayerName;
        }
    }
    #endregion

    private TUI_TransferList GetUI()
    {
        return (TUI_TransferList)mUI;
    }

    /// <summary>
    /// 選取轉點對象
    /// </summary>
    /// <param name="vSelectIndex">轉點對象</param>
    private void SetSelectIndex(int vSelectIndex)
    {
        rTransferList vInfo;
        // Clears both the data flag and the row when a different index is chosen.
        if (mSelected != null && mSelected.Index != vSelectIndex)
        {
            vInfo = (rTransferList)mInfo[mSelectIndex];
            vInfo.IsSelect = false;
            mInfo[mSelectIndex] = vInfo;
            mSelected.IsSelect = false;
            mSelected = null;
        }

        // The changed record is written back into mInfo after IsSelect is set.
        vInfo = (rTransferList)mInfo[vSelectIndex];
        vInfo.IsSelect = true;
        mInfo[vSelectIndex] = vInfo;

        mSelectIndex = vSelectIndex;
    }

    /// <summary>
    /// 選取項目
    /// </summary>
    /// <param name="vSelected">選取物件</param> 
    private void SetSelected(OUITransferListInfo vSelected)
    {

        // vSelected must not be null. Because mSelected still holds the old row when SelectIndex
        // runs, SetSelectIndex deselects it if the index differs, and the new row is stored
        // afterwards.
        rTransferList vInfo;
        if (mSelected != null)
        {
            vInfo = (rTransferList)mInfo[mSelectIndex];
            vInfo.IsSelect = false;
            mInfo[mSelectIndex] = vInfo;
            mSelected.IsSelect = false;
        }
        else
        {
            if(mSelectIndex != -1)
            {
                vInfo = (rTransferList)mInfo[mSelectIndex];
                vInfo.IsSelect = false;
                mInfo[mSelectIndex] = vInfo;
            }
        }

        vInfo = (rTransferList)mInfo[vSelected.Index];
        vInfo.IsSelect = true;
        mInfo[vSelected.Index] = vInfo;

        vSelected.IsSelect = true;
        SelectIndex = vSelected.Index;
        mSelected = vSelected;
    }

    public void Add(rTransferList vInfo, int vIndex, bool vIsSort = true, bool vIsFlag = false)
    {
        if (mInfo == null)
        {
            mInfo = new System.Collections.Generic.List<System.Object>();
        }

        mInfo.Add(vInfo);

        // When no more row objects are needed, the record is only added to the data and the wrap
        // range is widened.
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

        OUITransferListInfo vTransferListInfo = (Object.Instantiate<GameObject>(Item)).AddComponent<OUITransferListInfo>();
        vTransferListInfo.List = this;
        vTransferListInfo.IsSelect = vInfo.IsSelect;
        vTransferListInfo.PlayerName = vInfo.PlayerName;
        vTransferListInfo.Index = vIndex;
        Add(vTransferListInfo, vIsSort);
    }

    #region 本地端
    private void LoadTransData()
    {
        // Each player has a separate file named by PlayerID under the persistent data path, the
        // language path and Lobby/Save.
        string fileDir = Application.persistentDataPath + "/" + "Resources" + "/" + GameInfo.LangPath + "Lobby/Save/";
        string fileName = GameInfo.RoleMgr.Base.PlayerID + "TransRecord" + ".txt";
        byte[] vBuffer;
        vBuffer = Tools.Load(fileDir, fileName, 0);
        // A missing or unreadable file leaves the list empty.
        if (vBuffer == null)
        {
            return;
        }
        rTransRecord[] _rTransRecord = Tools.DeserializeObject<rTransRecord[]>(
            System.Text.Encoding.UTF8.GetString(vBuffer));

        
        if (_rTransRecord != null)
        {
            for(int i = 0; i < _rTransRecord.Length; i++)
            {
                rTransferList _rTransferList = new rTransferList();
                // Loaded entries always start unselected.
                _rTransferList.IsSelect = false;
                _rTransferList.PlayerName = _rTransRecord[i].PlayerName;

                mPlayerNameList.Add(_rTransferList);
            }
        }
    }

    private void SaveTransData()
    {
        string fileDir = Application.persistentDataPath + "/" + "Resources" + "/" + GameInfo.LangPath + "Lobby/Save/";
        string fileName = GameInfo.RoleMgr.Base.PlayerID + "TransRecord" + ".txt";
        // Serializes the current names as text, encodes them in UTF-8 and saves them over the same
        // file that LoadTransData reads.
        string strBuffer = Tools.SerializeObject(mPlayerNameList.ToArray());
        byte[] vBuffer = System.Text.Encoding.UTF8.GetBytes(strBuffer);
        Tools.Save(fileDir, fileName, vBuffer, 0);
    }

    #endregion

    /// <summary>
    /// Keeps the selection on the same entry. For example, with index 3 selected, deleting 1 moves
    /// the selection to 2, deleting 3 clears it, and deleting 5 leaves it unchanged. The row is
    /// then removed from the view, the list is redrawn and the file is saved.
    /// </summary>
    public void DeleteInfo(int vIndex)
    {
        mPlayerNameList.RemoveAt(vIndex);
        if (mSelectIndex == vIndex)
        {
            mSelectIndex = -1;
            mSelected = null;
        }
        else if (mSelectIndex > vIndex)
        {
            mSelectIndex--;
        }
        Del(vIndex, true);
        Reset();
        SaveTransData();
    }
}
