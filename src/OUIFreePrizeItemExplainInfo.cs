/*
 * Holds one line of an exchange item's explanation list and writes it to the Msg label. Text set
 * before Awake has found the label is stored but not shown.
 */
using System;
using UnityEngine;

public class OUIFreePrizeItemExplainInfo : OUIBaseInfo
{
	#region Variable
	private string mMsg = String.Empty;
	private UILabel mMsgLabel;
	#endregion
	#region Property
	public string Msg
	{
		get
		{
			return mMsg;
		}
		set
		{
			SetMsg(value);
		}
	}
	#endregion
	#region Basic
	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.Shop);
		mMsgLabel = transform.Find("Msg").GetComponent<UILabel>();
	}
	#endregion
	#region Function
	private TUI_Shop GetUI()
	{
		return (TUI_Shop)mUI;
	}

	private void SetMsg(string vMsg)
	{
		mMsg = vMsg;
		if (mMsgLabel != null)
		{
			mMsgLabel.text = mMsg;
		}
	}
	#endregion
}
