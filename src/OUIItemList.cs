using System.Collections.Generic;

/// <summary>
/// The item screen's list of the player's items, three to a row (OUIPopList): the items in the
/// backpack (RoleMgr.Base.Item), or with IsLimited the limited-time items (Base.LimitedTimeItem, one
/// piece each). Reset reads them again, so the list follows every change TRoleMgr reports.
/// </summary>
public class OUIItemList : OUIPopList
{
    private bool mIsLimited;        // 限時道具
    private bool mIsReading;        // 讀取中

    public bool IsLimited
    {
        get { return mIsLimited; }
        set { mIsLimited = value; }
    }

    public override void Reset()
    {
        // Setting ItemAry lays the rows out with Reset again; that call only lays out.
        if (mIsReading)
        {
            base.Reset();
            return;
        }

        mIsReading = true;
        ItemAry = GetItems();
        mIsReading = false;
    }

    private TManItem[] GetItems()
    {
        List<TManItem> vItems = new List<TManItem>();
        TManBaseType vBase = GameInfo.RoleMgr.Base;
        if (mIsLimited)
        {
            if (vBase.LimitedTimeItem != null)
            {
                for (int i = 0; i < vBase.LimitedTimeItem.Length; i++)
                {
                    if (vBase.LimitedTimeItem[i].ID != 0)
                        vItems.Add(new TManItem(vBase.LimitedTimeItem[i].ID, 1));
                }
            }
        }
        else if (vBase.Item != null)
        {
            for (int i = 0; i < vBase.Item.Length; i++)
            {
                if (vBase.Item[i].ID != 0 && vBase.Item[i].Num > 0)
                    vItems.Add(vBase.Item[i]);
            }
        }
        return vItems.ToArray();
    }
}
