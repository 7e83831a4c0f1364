/*
 * Drives the vertical online-player list of six 690 by 80 rows, fed with rCowCowPlayerInfo
 * records. Add stores each record and builds a row component only while the base list still needs
 * item objects. OnUpdateItem later rebinds pooled rows to the record at their real index.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIOnlinePlayerList : OUIBaseList
{
    //----------------------------------------------------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.OnlinePlayer);

        Bounds = new Vector4(0f, 50f, 550f, 170f);

        Direction = eDirection.Vertical;
        ItemCount = 6;
        ItemHeight = 80;
        ItemWidth = 690;

        FixY = 10;
    }

    //----------------------------------------------------------------------------------------------------
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        var tInfo = GetInfo<rCowCowPlayerInfo>(realIndex);

        var tUIInfo = go.GetComponent<OUIOnlinePlayerInfo>();

        // Rows without the component are skipped and keep their old contents.
        if (tUIInfo != null)
        {
            tUIInfo.Index = realIndex;

            tUIInfo.OrderID = tInfo.OrderID;
            tUIInfo.Name = tInfo.NickName;
            tUIInfo.Money = tInfo.Money;
            tUIInfo.WinValue = tInfo.WinCount;
            tUIInfo.PicID = tInfo.PicID;
        }
    }

    public void Add(rCowCowPlayerInfo vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);

        // When enough rows exist, only the record is kept. Without repeat wrapping, the scroll
        // range grows to 0..Count-1.
        if (CheckNeedAddItem() == false)
        {
            if (mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // Attaches the row component to a new copy of the Item template before filling it and
        // passing it to the base Add.
        var tUIInfo = Instantiate(Item).AddComponent<OUIOnlinePlayerInfo>();
        tUIInfo.List = this;

        tUIInfo.OrderID = vInfo.OrderID;
        tUIInfo.Name = vInfo.NickName;
        tUIInfo.Money = vInfo.Money;
        tUIInfo.WinValue = vInfo.WinCount;
        tUIInfo.PicID = vInfo.PicID;

        Add(tUIInfo, vIsSort);
    }
}
