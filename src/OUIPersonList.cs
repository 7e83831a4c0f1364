/*
 * Fills the vertical user-info list, with six 480 by 40 rows, from an rPerson array given through
 * PersonAry. The array is taken once: the setter clears the list, adds each entry unsorted and
 * calls Reset, and later assignments change nothing. Add creates OUIPersonInfo rows only while the
 * base list still needs objects, and OnUpdateItem rebinds pooled rows as they scroll.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIPersonList : OUIBaseList
{
    private rPerson[] mPersonAry;

    public rPerson[] PersonAry
    {
        set { SetPersonAry(value); }
        get { return (mPersonAry); }
    }

    //----------------------------------------------------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);

        Bounds = new Vector4(0f, 0f, 500f, 250f);

        Direction = eDirection.Vertical;
        ItemCount = 6;
        ItemHeight = 40f;
        ItemWidth = 480;

        FixY = 100;
    }

    //----------------------------------------------------------------------------------------------------
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        var tInfo = GetInfo<rPerson>(realIndex);

        var tUIInfo = go.GetComponent<OUIPersonInfo>();

        if (tUIInfo != null)
        {
            tUIInfo.Index = realIndex;
            // ColorCode comes before Title, and Kind after Text, because the row builds its labels
            // from those stored values.
            tUIInfo.ColorCode = tInfo.ColorCode;
            tUIInfo.Title = tInfo.Title;
            tUIInfo.Text = tInfo.Text;
            tUIInfo.Value = tInfo.Value;
            tUIInfo.IconName = tInfo.IconName;

            tUIInfo.Kind = tInfo.Kind;
           
        }
    }

    //--------------------------------------------------------------------
    private void SetPersonAry(rPerson[] vPersonAry)
    {
        // A list that already holds an array ignores any new one.
        if(mPersonAry!=null)
        {
            return;
        }

        mPersonAry = vPersonAry;

        Clear();
        for (int i = 0; i < mPersonAry.Length; i++)
        {
            Add(mPersonAry[i], false);
        }
        Reset();
    }

    //--------------------------------------------------------------------
    public void Add(rPerson vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);

        // With enough row objects, only the record is kept. Without repeat wrapping, the scroll
        // range is set to 0..Count-1, for example 0..5 for six entries.
        if (CheckNeedAddItem() == false)
        {
            if(mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // Attaches the row component to a new copy of the Item template, fills it in the same
        // order as OnUpdateItem, and hands it to the base Add.
        var tUIInfo = Instantiate(Item).AddComponent<OUIPersonInfo>();
        tUIInfo.List = this;
        tUIInfo.ColorCode = vInfo.ColorCode;
        tUIInfo.Title = vInfo.Title;
        tUIInfo.Text = vInfo.Text;
        tUIInfo.Value = vInfo.Value;
        tUIInfo.IconName = vInfo.IconName;

        tUIInfo.Kind = vInfo.Kind;
        
        Add(tUIInfo, vIsSort);
    }
}
