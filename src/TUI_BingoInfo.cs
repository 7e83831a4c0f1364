/*
 * Holds one bingo table's summary in rBingoGameInfo and shows it on a row of child widgets found
 * in Awake. Setting Info copies each field to a label or sprite, and Visible hides the row by
 * moving it rather than deactivating it.
 */
using UnityEngine;

public class rBingoGameInfo
{
	public byte TableID;

	public byte Status;

	public byte PeopleNum;

	public byte CardCount;

	public int SingleCard;
}

public class TUI_BingoInfo : MonoBehaviour
{
	private rBingoGameInfo mInfo;

	private UISprite mBackground;

	private UILabel mTableID;

	private UISprite mStatus;

	private UILabel mPeople;

	private UILabel mCardCount;

	private UILabel mSingleCardMoney;

	/// <summary>
	/// Captured in Awake from the People label so the normal colour can be restored after a full
	/// table turned it red.
	/// </summary>
	private Color mPeopleColor = Color.white;

	private bool mVisible;

	private Vector3 mPostion = Vector3.zero;

	private string[] mStatusIcon = new string[2] { "UI_B_O_02", "UI_B_O_03" };

	public rBingoGameInfo Info
	{
		get
		{
			return mInfo;
		}
		set
		{
			SetInfo(value);
		}
	}

	public bool Visible
	{
		get
		{
			return mVisible;
		}
		set
		{
			SetVisible(value);
		}
	}

	private void Awake()
	{
		mTableID = base.transform.Find("TableID").GetComponent<UILabel>();
		mStatus = base.transform.Find("Status").GetComponent<UISprite>();
		mPeople = base.transform.Find("People").GetComponent<UILabel>();
		mCardCount = base.transform.Find("Card").GetComponent<UILabel>();
		mSingleCardMoney = base.transform.Find("Money").GetComponent<UILabel>();
		mPeopleColor = mPeople.color;
		mPostion = base.transform.localPosition;
	}

	private void Update()
	{
	}

	public void Free()
	{
		mTableID = null;
		mStatus = null;
		mPeople = null;
		mCardCount = null;
		mSingleCardMoney = null;
	}

	/// <summary>
	/// Stores vInfo first because GetPeopleNum and SetStatus read mInfo; the table number is padded
	/// to three digits, so 7 shows as 007. Needs Awake to have run and Free not to have.
	/// </summary>
	private void SetInfo(rBingoGameInfo vInfo)
	{
		mInfo = vInfo;
		mTableID.text = vInfo.TableID.ToString("D3");
		mPeople.text = GetPeopleNum();
		mCardCount.text = vInfo.CardCount.ToString();
		mSingleCardMoney.text = Info.SingleCard.ToString();
		SetStatus();
	}

	private string GetPeopleNum()
	{
		// A count of 20 shows data string 50902 in red instead of the number.
		if (mInfo.PeopleNum == 20)
		{
			mPeople.color = Color.red;
			return Const_Common.GetDataString("50902");
		}
		mPeople.color = mPeopleColor;
		return mInfo.PeopleNum.ToString();
	}

	private void SetStatus()
	{
		// Statuses 2 to 4 and 0, 1 and 5 pick the two icons, suffixed with the language string;
		// other values leave the sprite unchanged.
		switch (mInfo.Status)
		{
		case 2:
		case 3:
		case 4:
			mStatus.spriteName = mStatusIcon[0] + GameInfo.RoleMgr.LanguageString;
			break;
		case 0:
		case 1:
		case 5:
			mStatus.spriteName = mStatusIcon[1] + GameInfo.RoleMgr.LanguageString;
			break;
		}
	}

	private void SetVisible(bool vVisible)
	{
		mVisible = vVisible;
		if (mVisible)
		{
			base.transform.localPosition = mPostion;
		}
		else
		{
			// Hides by moving far above; showing restores the position taken in Awake.
			base.transform.localPosition = new Vector3(0f, 2000f, 0f);
		}
	}
}
