/*
 * Row view for the banker list that shows an order number and a name in one label, and swaps a
 * background sprite between two names to mark selection. Awake finds both child widgets by name.
 */
using UnityEngine;

public class OUIBeBankerInfo : OUIBaseInfo
{
	private bool mIsSelect;
	private int mOrderID;
	private UISprite mSelect;
	private UILabel mName;

	public bool IsSelect
	{
		get
		{
			return mIsSelect;
		}
		set
		{
			SetIsSelect(value);
		}
	}

	public int OrderID
	{
		get
		{
			return mOrderID;
		}
		set
		{
			mOrderID = value;
		}
	}

	public string Name
	{
		get
		{
			return mName.text;
		}
		set
		{
			SetName(value);
		}
	}

	private void Awake()
	{
		base.Awake();
		mSelect = base.transform.Find("Background").GetComponent<UISprite>();
		mName = base.transform.Find("Name").GetComponent<UILabel>();
	}

	/// <summary>
	/// The label combines the current OrderID with the name, e.g. 3 and "Ann" give "3.Ann", so
	/// OrderID must be set first; the Name getter returns this combined text.
	/// </summary>
	private void SetName(string vName)
	{
		if (!(mName == null))
		{
			mName.text = mOrderID + "." + vName;
		}
	}

	private void SetIsSelect(bool vIsSelect)
	{
		if (!(mSelect == null))
		{
			mIsSelect = vIsSelect;
			if (vIsSelect)
			{
				mSelect.spriteName = "Mask1";
			}
			else
			{
				mSelect.spriteName = "Mask2";
			}
		}
	}
}
