/*
 * Builds and drives the horizontal strip of bet chips for one game. Setting GameKind loads that
 * game's chip table, keeps the positive values as rChipBtn entries in mInfo, and creates an
 * OUIBetChipInfo view for each entry the wrap content still needs. The selection flag lives on the
 * entries, and OnUpdateItem copies it onto views as they are recycled. SelectIndex and Selected
 * both move the selection; when the first entry is added and nothing is selected, its view becomes
 * Selected.
 */
using System.Collections.Generic;
using UnityEngine;

public class OUIBetChipList : OUIBaseList
{
    #region 屬性
    public TUI_Base UI
    {
        get { return this.mUI; }
        set { SetUI(value); }
    }
    public int GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }
    public OUIBetChipInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }
    #endregion


    #region 欄位
    private OUIBetChipInfo mSelected = null;
    private int mSelectIndex = -1;
    private int mGameKind = 0;
    #endregion


    /// <summary>
    /// Three items across a horizontal strip, each 95 wide and 75 high.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        Bounds = new Vector4(0, 0, 300, 100);
        Direction = eDirection.Horizontal;
        ItemCount = 3;
        ItemHeight = 75;
        ItemWidth = 95;
        FixX = 0;
    }

    /// <summary>
    /// Overridden empty, so the base Start does not run; the strip is filled by SetGameKind.
    /// </summary>
    protected override void Start()
    {

    }

    private void SetUI(TUI_Base vTUI_Base)
    {
        this.mUI = vTUI_Base;
    }
    /// <summary>
    /// UI must be set first, because each view that Add creates takes this.mUI. Entries of zero or
    /// less are skipped, and the table order is kept (no sort).
    /// </summary>
    private void SetGameKind(int vGameKind)
    {
        this.mGameKind = vGameKind;

        int[] mChipList = Const_BetChip.GetChipList(mGameKind);

        for (int i = 0; i < mChipList.Length; i++)
        {
            if (mChipList[i] > 0)
            {
                rChipBtn mChipInfo = new rChipBtn();
                mChipInfo.ChipKind = mChipList[i];
                Add(mChipInfo, false);
            }
        }

        // Dragging is forced on when there are three entries or fewer, the same count as
        // ItemCount.
        if (mInfo.Count <= 3)
        {
            IsForceDrag = true;
        }

        Reset();
    }

    /// <summary>
    /// Rebinds a reused view to entry realIndex, copying its Index, chip value and selection flag,
    /// so a recycled view shows that entry's state and not its previous one.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rChipBtn mInfo = GetInfo<rChipBtn>(realIndex);

        OUIBetChipInfo mlbItem = go.GetComponent<OUIBetChipInfo>();
        if (mlbItem != null)
        {
            mlbItem.Index = realIndex;
            mlbItem.ChipKind = mInfo.ChipKind;
            mlbItem.IsSelect = mInfo.IsSelect;
        }
    }

    /// <summary>
    /// The old entry is found through mSelectIndex, so that index must be valid whenever it is not
    /// -1. Only the entry flag changes here; the view picks it up in OnUpdateItem. mSelected
    /// stays null after a change.
    /// </summary>
    private void SetSelectIndex(int vSelectIndex)
    {
        if (mSelectIndex != -1 && mSelectIndex != vSelectIndex)
        {
            rChipBtn mOldInfo = (rChipBtn)mInfo[mSelectIndex];
            mOldInfo.IsSelect = false;
            // The changed entry is stored back into mInfo, so the list keeps the new flag even if
            // the cast returned a copy.
            mInfo[mSelectIndex] = mOldInfo;
        }

        if (mSelected != null && mSelected.Index != vSelectIndex)
        {
            mSelected.IsSelect = false;
            mSelected = null;
        }

        rChipBtn mTempInfo = (rChipBtn)mInfo[vSelectIndex];
        mTempInfo.IsSelect = true;
        mInfo[vSelectIndex] = mTempInfo;

        mSelectIndex = vSelectIndex;
    }

    /// <summary>
    /// Requires a non-null vSelected whose Index is a valid entry, and treats mSelectIndex as the
    /// old view's entry whenever mSelected is set. The old entry and view are cleared before the
    /// new ones are marked, then mSelectIndex and mSelected follow the new view.
    /// </summary>
    private void SetSelected(OUIBetChipInfo vSelected)
    {
        if (mSelected != null)
        {
            rChipBtn mOldInfo = (rChipBtn)mInfo[mSelectIndex];
            mOldInfo.IsSelect = false;
            mInfo[mSelectIndex] = mOldInfo;

            mSelected.IsSelect = false;
        }
        else
        {
            if (mSelectIndex != -1)
            {
                rChipBtn mOldInfo = (rChipBtn)mInfo[mSelectIndex];
                mOldInfo.IsSelect = false;
                mInfo[mSelectIndex] = mOldInfo;
            }
        }

        rChipBtn mTempInfo = (rChipBtn)mInfo[vSelected.Index];
        mTempInfo.IsSelect = true;
        mInfo[vSelected.Index] = mTempInfo;

        vSelected.IsSelect = true;

        mSelectIndex = vSelected.Index;
        mSelected = vSelected;
    }

    /// <summary>
    /// The entry is appended first, so the counts below already include it. A new view is cloned
    /// from Item only when CheckNeedAddItem asks for one; a zero chip gets blank sprites. The view
    /// gets List before GameKind because SetGameKind reads List. When no view is needed, a
    /// non-repeating wrap content is widened to cover every entry, for example 0 to 4 for five
    /// entries.
    /// </summary>
    public void Add(rChipBtn vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        if (CheckNeedAddItem())
        {
            GameObject mlbItem = Object.Instantiate(Item) as GameObject;

            if (vInfo.ChipKind == 0)
            {
                mlbItem.transform.Find("Background").GetComponent<UISprite>().spriteName = "";
                mlbItem.GetComponent<UIButton>().hoverSprite = "";
                mlbItem.GetComponent<UIButton>().pressedSprite = "";
                mlbItem.GetComponent<UIButton>().disabledSprite = "";
            }

            OUIBetChipInfo m = mlbItem.AddComponent<OUIBetChipInfo>();
            m.List = this;
            m.UI = this.mUI;
            m.ChipKind = vInfo.ChipKind;
            m.GameKind = GameKind;
            m.IsSelect = vInfo.IsSelect;
            Add(m, vIsSort);

            if (Selected == null && Info.Count == 1)
            {
                Selected = m;
            }
        }
        else
        {
            if (mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = (mInfo.Count - 1);
            }
        }
    }

    /// <summary>
    /// Reapplies ChipKind, which resets the sprites, on the view of the first matching entry that
    /// currently has a view in Container, then stops. The argument is a byte, so chip values above
    /// 255 never match.
    /// </summary>
    public void UpdateItem(byte vChipKind)
    {
        for (int i = 0; i < Info.Count; i++)
        {
            rChipBtn mInfo = (rChipBtn)Info[i];

            if (mInfo.ChipKind == vChipKind)
            {
                for (int x = 0; x < Container.Count; x++)
                {
                    OUIBetChipInfo m = Container[x].GetComponent<OUIBetChipInfo>();

                    if (m.Index == i)
                    {
                        m.ChipKind = mInfo.ChipKind;
                        return;
                    }
                }
            }
        }
    }

    public void Select(int vIndex)
    {
        MoveToItem(vIndex, 4, true);
    }
}
