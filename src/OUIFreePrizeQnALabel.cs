/*
 * Shows one of three question-and-answer texts. Pages 1 to 3 become the serial, and the string
 * with ID QnANum + serial - 1 is shown, so page 2 with the default 45678 reads string 45679. Other
 * page numbers keep the previous text. The scroll view is moved back to its start after each
 * change.
 */
using UnityEngine;

public class OUIFreePrizeQnALabel : MonoBehaviour
{
	#region Variable
	private int mPage;
	private int mSerialID;
	private UILabel mLebel;

	public int QnANum = 45678;
	#endregion
	#region Property
	public int Page
	{
		get
		{
			return mPage;
		}
		set
		{
			SetPage(value);
		}
	}
	public int SerialID
	{
		get
		{
			return mSerialID;
		}
		set
		{
			SetSerialID(value);
		}
	}
	#endregion
	#region Basic
	protected void Awake()
	{
		mLebel = transform.Find("Label").GetComponent<UILabel>();
	}
	#endregion
	#region Function
	private void SetPage(int vPage)
	{
		mPage = vPage;
		switch (mPage)
		{
			case 1:
			case 2:
			case 3:
				SerialID = vPage;
				break;
			default:
				break;
		}
	}

	private void SetSerialID(int vSerialID)
	{
		mSerialID = vSerialID;
		string mContent = Const_Common.GetDataString(QnANum + SerialID - 1);
		mLebel.text = mContent;
		transform.GetComponent<UIScrollView>().ResetPosition();
	}
	#endregion
}
