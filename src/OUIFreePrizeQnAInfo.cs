/*
 * Holds one message of the shop's question-and-answer view and shows it in the Msg label. A
 * message set before Awake has found the label is stored but not displayed.
 */
using UnityEngine;

public class OUIFreePrizeQnAInfo : OUIBaseInfo
{
	#region Variable
	private string mMsg = string.Empty;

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
	#region UIHandle

	#endregion

}
