using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The chat window's list of private-chat partners (rChatPlayerItem), one row
/// (OUIChatWindowsPlayerInfo) each, kept in the order they were added. Selecting a partner makes
/// the private list show that conversation and clears the partner's red dot; a message from a
/// partner who is not selected adds or marks the partner with a red dot. As in OUITableList, the
/// list remembers the selected index and the row that shows it.
/// </summary>
public class OUIChatWindowsPlayerList : OUIBaseList
{
    private OUIChatWindowsPlayerInfo mSelected;     // 被選擇到的項目
    private int mSelectIndex = -1;                  // 選擇的位置

    /// <summary>
    /// The row of the selected partner, null when none is selected.
    /// </summary>
    public OUIChatWindowsPlayerInfo Selected
    {
        get { return mSelected; }
    }

    public int SelectIndex
    {
        get { return mSelectIndex; }
    }

    /// <summary>
    /// Replaces the whole list.
    /// </summary>
    public rChatPlayerItem[] PlayerAry
    {
        set { SetPlayerAry(value); }
    }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        Bounds = new Vector4(0, 0, 300, 420);
        Direction = eDirection.Vertical;
        ItemCount = 5;
        ItemHeight = 84;
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        OUIChatWindowsPlayerInfo vRow = go.GetComponent<OUIChatWindowsPlayerInfo>();
        if (vRow == null || realIndex < 0 || realIndex >= mInfo.Count)
            return;

        vRow.Index = realIndex;
        vRow.Player = GetInfo<rChatPlayerItem>(realIndex);
        SetRowSelect(vRow);
    }

    private void SetPlayerAry(rChatPlayerItem[] vAry)
    {
        Clear();
        mSelected = null;
        mSelectIndex = -1;
        if (vAry != null)
        {
            for (int i = 0; i < vAry.Length; i++)
            {
                Add(vAry[i], false);
            }
        }
        Reset();
    }

    /// <summary>
    /// Adds a partner at the end; the local player and partners already listed are skipped.
    /// </summary>
    public void Add(rChatPlayerItem vItem, bool vIsSort = true)
    {
        if (vItem.PlayerID == GameInfo.RoleMgr.PlayerID || GetIndex(vItem.PlayerID) >= 0)
            return;

        vItem.IsSelect = false;
        mInfo.Add(vItem);

        if (CheckNeedAddItem() == false)
        {
            if (WrapContent.isRepeat == false)
            {
                WrapContent.minIndex = 0;
                WrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        OUIChatWindowsPlayerInfo vRow = GameObject.Instantiate(Item).AddComponent<OUIChatWindowsPlayerInfo>();
        vRow.List = this;
        Add(vRow, vIsSort);
        vRow.Player = vItem;
        SetRowSelect(vRow);
    }

    /// <summary>
    /// With vIsSelect the partner becomes the one the private tab talks to; otherwise (a message
    /// came in) a partner other than the selected one only takes the item's red dot.
    /// </summary>
    public void Select(rChatPlayerItem vItem, bool vIsSelect)
    {
        if (vItem.PlayerID == GameInfo.RoleMgr.PlayerID)
            return;

        int vIndex = GetIndex(vItem.PlayerID);
        if (vIndex < 0)
        {
            Add(vItem, true);
            vIndex = GetIndex(vItem.PlayerID);
            if (vIndex < 0)
                return;
        }

        rChatPlayerItem vData = (rChatPlayerItem)mInfo[vIndex];
        if (vIsSelect)
        {
            vData.IsReddog = false;
            mInfo[vIndex] = vData;
            mSelectIndex = vIndex;
            GameInfo.ChatMgr.SetPlayerListReddog(vData.PlayerID, false);
            if (GameInfo.ChatMgr.PrivateChatList != null)
            {
                GameInfo.ChatMgr.PrivateChatList.PlayerID = vData.PlayerID;
            }
        }
        else if (vIndex != mSelectIndex)
        {
            vData.IsReddog = vItem.IsReddog;
            mInfo[vIndex] = vData;
        }

        UpdateRows();
    }

    /// <summary>
    /// Scrolls back to the first partner.
    /// </summary>
    public void MoveToTop()
    {
        mScrollView.ResetPosition();
        if (mInfo.Count > 0)
        {
            MoveToItem(0, 100f, true);
        }
    }

    private int GetIndex(int vPlayerID)
    {
        for (int i = 0; i < mInfo.Count; i++)
        {
            if (((rChatPlayerItem)mInfo[i]).PlayerID == vPlayerID)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Draws every row from its data again.
    /// </summary>
    private void UpdateRows()
    {
        for (int i = 0; i < mContainer.Count; i++)
        {
            OUIChatWindowsPlayerInfo vRow = mContainer[i] as OUIChatWindowsPlayerInfo;
            if (vRow == null || vRow.Index < 0 || vRow.Index >= mInfo.Count)
                continue;
            vRow.Player = GetInfo<rChatPlayerItem>(vRow.Index);
            SetRowSelect(vRow);
        }
    }

    /// <summary>
    /// A row is the selected one exactly while it shows the selected index.
    /// </summary>
    private void SetRowSelect(OUIChatWindowsPlayerInfo vRow)
    {
        if (vRow.Index == mSelectIndex)
        {
            if (mSelected != null && mSelected != vRow)
            {
                mSelected.IsSelect = false;
            }
            vRow.IsSelect = true;
            mSelected = vRow;
        }
        else
        {
            vRow.IsSelect = false;
            if (mSelected == vRow)
            {
                mSelected = null;
            }
        }
    }
}
