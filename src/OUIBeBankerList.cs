/*
 * Fills a banker list from a packet. AddNewData clears the list, stores the packet's reservation
 * on the banker UI, adds each entry and then refreshes that UI's buttons. Awake fixes a vertical
 * layout of 4 visible rows 40 high, and OnUpdateItem copies an entry's ID, name and selection into
 * a recycled row, setting the ID before the name.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIBeBankerList : OUIBaseList
{
	public TUI_BeBanker UI
	{
		get
		{
			return GetUI();
		}
	}

	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.BeBanker);
		Bounds = new Vector4(0f, 50f, 550f, 170f);
		Direction = eDirection.Vertical;
		ItemCount = 4;
		ItemHeight = 40f;
		ItemWidth = 500f;
		FixY = 10f;
	}

	private TUI_BeBanker GetUI()
	{
		return (TUI_BeBanker)mUI;
	}

	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);
		rBeBanker info = GetInfo<rBeBanker>(realIndex);
		OUIBeBankerInfo component = go.GetComponent<OUIBeBankerInfo>();
		if (component != null)
		{
			component.Index = realIndex;
			component.OrderID = info.ID;
			component.Name = info.Name;
			component.IsSelect = info.IsSelect;
		}
	}

	/// <summary>
	/// Always stores the entry. A new row view is made from the Item prefab only while
	/// CheckNeedAddItem allows it; otherwise only the wrap range is extended. A new row starts
	/// selected only when its ID is 1.
	/// </summary>
	public void Add(rBeBanker vInfo, bool vIsSort = true)
	{
		if (mInfo == null)
		{
			mInfo = new List<object>();
		}
		mInfo.Add(vInfo);
		if (!CheckNeedAddItem())
		{
			if (!mWrapContent.isRepeat)
			{
				mWrapContent.minIndex = 0;
				mWrapContent.maxIndex = mInfo.Count - 1;
			}
			return;
		}
		OUIBeBankerInfo oUIBeBankerInfo = UnityEngine.Object.Instantiate(Item).AddComponent<OUIBeBankerInfo>();
		oUIBeBankerInfo.List = this;
		oUIBeBankerInfo.OrderID = vInfo.ID;
		oUIBeBankerInfo.Name = vInfo.Name;
		if (oUIBeBankerInfo.OrderID == 1)
		{
			oUIBeBankerInfo.IsSelect = true;
		}
		else
		{
			oUIBeBankerInfo.IsSelect = false;
		}
		Add(oUIBeBankerInfo, vIsSort);
	}

	public void AddNewData(rBeBankerPacket vData)
	{
		Clear();
		UI.Reservation = vData.Reservation;
		for (int i = 0; i < vData.BeBankerPacket.Length; i++)
		{
			Add(vData.BeBankerPacket[i]);
		}
		UI.SetButtonStatus();
	}
}
