/*
 * Shows a vertical, recycled list in the item UI in which each row holds up to three TManItem
 * entries. Assigning ItemAry splits the array into groups of three and passes each group to Add,
 * then calls Reset. Add always records the group in mInfo, but builds a new OUIPopInfo row only
 * when CheckNeedAddItem asks for one. When the base list reuses a row, OnUpdateItem fills it with
 * the group stored at that row's real index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OUIPopList : OUIBaseList
{

    #region Variable

    private TManItem[] mItemAry;

    #endregion

    #region Properties

    public TManItem[] ItemAry { get { return mItemAry; } set { SetItemAry(value); } }

    #endregion

    #region Method

    #region Unity

    /// <summary>
    /// Fixed layout: four pooled rows, each 350 by 166, inside these bounds. The whole list is then
    /// shifted 130 units to the left.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Item);
        Bounds = new Vector4(0, 15, 1000, 265);
        Direction = eDirection.Vertical;
        ItemCount = 4;
        ItemHeight = 166;
        ItemWidth = 350;
        FixY = 65.5f;
        transform.localPosition = new Vector3(-130, 0, 0);
    }

    /// <summary>
    /// Rows are reused, so each row's content comes from realIndex, not from the group it was first
    /// built with.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        var info = GetInfo<TManItem[]>(realIndex);

        var item = go.GetComponent<OUIPopInfo>();
        if (item != null)
        {
            item.Index = realIndex;
            item.SetItemInfo(info);
        }
    }

    #endregion

    #endregion

    #region Set & Get

    #region Private

    /// <summary>
    /// A null array is stored but returns early, so the rows already shown stay. For example, 7
    /// items gives num values of 7, 4 and 1, which make groups of 3, 3 and 1; then num drops to -2
    /// and the loop ends.
    /// </summary>
    private void SetItemAry(TManItem[] vItemAry)
    {
        mItemAry = vItemAry;

        if (mItemAry == null) return;

        Clear();

        var num = vItemAry.Length;
        var index = 0;

        while (num > 0)
        {
            TManItem[] temp = null;

            if (num >= 3)
            {
                temp = new TManItem[3];

                for (int i = 0; i < 3; i++)
                {
                    temp[i] = vItemAry[index];
                    index++;
                }
            }
            else
            {
                temp = new TManItem[num];

                for (int i = 0; i < num; i++)
                {
                    temp[i] = vItemAry[index];
                    index++;
                }
            }

            // Passing false keeps the groups in array order.
            Add(temp, false);

            num -= 3;
        }

        Reset();
    }

    #endregion

    #region Public

    /// <summary>
    /// Once no new row is needed, the group is only stored. For a non-repeating wrap the scroll
    /// range then grows to cover it; for example, five groups give indexes 0 to 4.
    /// </summary>
    public void Add(TManItem[] vInfo, bool vIsSort = true)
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
        var item = go.AddComponent<OUIPopInfo>();
        item.List = this;
        item.SetItemInfo(vInfo);

        Add(item, vIsSort);
    }

    #endregion

    #endregion
}
