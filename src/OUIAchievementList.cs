/*
 * Builds a vertical, recycled list of achievement category buttons. Awake sets the layout: five
 * pooled items of 130 by 60 inside a 150 by 335 area. Start fills one rAchievementBtn per
 * EffortName entry and then resets the view. mInfo holds the per-row data, and pooled
 * OUIAchievementInfo objects are rebound to rows in OnUpdateItem. Selection lives both in each
 * row's IsSelect flag and in mSelected/mSelectIndex, and the two setters keep them in step.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-row data for one button. Being a struct, it is boxed inside mInfo, so a change must be
/// copied out, edited and stored back.
/// </summary>
[System.Serializable]
public struct rAchievementBtn
{
    public bool IsSelect;
    public byte MainKind;
    public string Title;

    public rAchievementBtn(bool vIsSelect, byte vMainKind, string vTitle)
    {
        IsSelect = vIsSelect;
        MainKind = vMainKind;
        Title = vTitle;
    }
}

public class OUIAchievementList : OUIBaseList
{
    private int mSelectIndex = -1;
    private OUIAchievementInfo mSelected = null;

    public int SelectIndex
    {
        set
        {
            SetSelectIndex(value);
        }
        get
        {
            return mSelectIndex;
        }
    }

    public OUIAchievementInfo Selected
    {
        set
        {
            SetSelected(value);
        }
        get
        {
            return mSelected;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);

        Bounds = new Vector4(0, 0, 150, 335);

        Direction = eDirection.Vertical;
        ItemCount = 5;
        ItemHeight = 60f;
        ItemWidth = 130f;
        FixY = 135f;
    }

    protected override void Start()
    {
        base.Start();

        Clear();
        // The loop starts at 1, so MainKind values are 1-based. For example, an EffortName of
        // length 6 yields five rows with kinds 1 to 5.
        for(int vIndex = 1; vIndex < Const_Achievement.EffortName.Length; vIndex++)
        {
            Add(new rAchievementBtn(false, (byte)vIndex, Const_Achievement.EffortName[vIndex]), false);
        }
        Reset();
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // realIndex is the data row, while go is whichever pooled item now displays it. Every
        // field is reassigned so no stale row data survives reuse.
        rAchievementBtn vData = GetInfo<rAchievementBtn>(realIndex);

        OUIAchievementInfo vInfo = go.GetComponent<OUIAchievementInfo>();
        if(vInfo != null)
        {
            vInfo.Index = realIndex;
            vInfo.IsSelect = vData.IsSelect;
            vInfo.MainKind = vData.MainKind;
            vInfo.Title = vData.Title;
        }
    }

    private void SetSelectIndex(int vSelectIndex)
    {
        rAchievementBtn vData;

        // When a live item is selected and differs from the target, its row flag and its visuals
        // are cleared and the reference is dropped. When no item is held but an older row index
        // is, only that row's flag is cleared.
        if(mSelected != null && mSelected.Index != vSelectIndex)
        {
            // The copy is unboxed, modified and written back, because changing the unboxed copy
            // alone would leave mInfo unchanged.
            vData = (rAchievementBtn) mInfo[mSelectIndex];
            vData.IsSelect = false;
            mInfo[mSelectIndex] = vData;

            mSelected.IsSelect = false;
            mSelected = null;
        }
        else if(mSelected == null && mSelectIndex != -1 && mSelectIndex != vSelectIndex)
        {
            vData = (rAchievementBtn) mInfo[mSelectIndex];
            vData.IsSelect = false;
            mInfo[mSelectIndex] = vData;
        }

        // Only the row flag is set for the new index, and no item is assigned to mSelected here.
        // An item shows the highlight once OnUpdateItem binds it to this row.
        vData = (rAchievementBtn) mInfo[vSelectIndex];
        vData.IsSelect = true;
        mInfo[vSelectIndex] = vData;

        mSelectIndex = vSelectIndex;
    }

    private void SetSelected(OUIAchievementInfo vSelected)
    {
        rAchievementBtn vData;

        // Unlike SetSelectIndex, this also updates vSelected's visuals and keeps the reference.
        // vSelected must be non-null and bound to a valid row Index.
        if(mSelected != null)
        {
            vData = (rAchievementBtn) mInfo[mSelectIndex];
            vData.IsSelect = false;
            mInfo[mSelectIndex] = vData;

            mSelected.IsSelect = false;
        }
        else if(mSelectIndex != -1)
        {
            vData = (rAchievementBtn) mInfo[mSelectIndex];
            vData.IsSelect = false;
            mInfo[mSelectIndex] = vData;
        }

        vData = (rAchievementBtn) mInfo[vSelected.Index];
        vData.IsSelect = true;
        mInfo[vSelected.Index] = vData;

        vSelected.IsSelect = true;

        mSelectIndex = vSelected.Index;
        mSelected = vSelected;
    }

    public void Add(rAchievementBtn vInfo, bool vIsSort = true)
    {
        if(mInfo == null)
            mInfo = new List<object>();

        mInfo.Add(vInfo);

        // Once the pool needs no more items, only the data grows. A non-repeating wrap then has
        // its index range widened to cover every row, so eight rows give 0 to 7.
        if(!CheckNeedAddItem())
        {
            if(!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }

            return;
        }

        // A pooled item is cloned from the Item template and passed to the base Add overload.
        OUIAchievementInfo vObj = GameObject.Instantiate(Item).AddComponent<OUIAchievementInfo>();
        vObj.List = this;
        vObj.IsSelect = vInfo.IsSelect;
        vObj.MainKind = vInfo.MainKind;
        vObj.Title = vInfo.Title;

        Add(vObj, vIsSort);

        // The first row added is selected automatically.
        if(Selected == null && Info.Count == 1)
            Selected = vObj;
    }

    public void UpdateItem(byte vMainKind)
    {
        rAchievementBtn vInfo;

        // Finds the first row with this MainKind, then the pooled item bound to that row, and
        // reassigns its MainKind to rerun the New badge scan. If no item is bound to the row,
        // nothing changes until it is rebound.
        for(int vIndex = 0; vIndex < Info.Count; vIndex++)
        {
            vInfo = (rAchievementBtn) Info[vIndex];

            if(vInfo.MainKind == vMainKind)
            {
                for(int vIndex2 = 0; vIndex2 < Container.Count; vIndex2++)
                {
                    OUIAchievementInfo vObject = Container[vIndex2].GetComponent<OUIAchievementInfo>();

                    if(vObject.Index == vIndex)
                    {
                        vObject.MainKind = vInfo.MainKind;
                        return;
                    }
                }
            }
        }
    }
}
