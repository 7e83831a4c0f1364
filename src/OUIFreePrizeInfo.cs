/*
 * Drives one exchange card in the shop: icon, name, cost, a badge for the item's select type, and
 * overlays for sold-out, expired and remaining count. The owning list sets List, DataIdx,
 * SerialID, IsLimit and then RemainNum. SerialID needs List for its panel and loads the record
 * data and icon. RemainNum recomputes every overlay from IsLimit and the record's end time, so
 * IsLimit must be set first. Clicking the card or its button asks the shop UI to open the exchange
 * for DataIdx - 1. Overlays that block the exchange also remove the card's click handler.
 */
using System.Collections.Generic;
using UnityEngine;

public class OUIFreePrizeInfo : OUIBaseInfo
{
	#region Variable
	private OUILoading mLoading;
	private UITexture mIcon;
	private UILabel mTitle;
	private UILabel mPointValue;
	
	private UISprite   mItemStage;

	private GameObject mBarterOver;
	private GameObject mBarterTimeUp;
	private GameObject mMask;
	private GameObject mRemainNumObj;
	private GameObject mButton_Barter;
	private GameObject mRemainLabelObj;
	private OUINum mNum_RemainNum;

	private int mSerialID;
	private int mRemainNum;
	private int mDataIdx;

	private ushort mLimitLevel;	
	/// <summary>
	/// When true the item has a per-player cap and RemainNum is what is left. When false RemainNum
	/// is shown against the owned count instead.
	/// </summary>
	private bool mIsLimit;

	private bool mIsSelect;

	private UIPanel mPanel;

	private UILabel mTotalNum;

	#endregion
	#region Property
    public TUI_Shop UI
	{
		get
		{
			return GetUI();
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

	public bool IsSelect
	{
		get
		{
			return mIsSelect;
		}
		set
		{
			mIsSelect = value;
		}
	}

	public int RemainNum
	{
		get
		{
			return mRemainNum;
		}
		set
		{
			SetRemainNum(value);
		}
	}

	public int DataIdx
	{
		get
		{
			return mDataIdx;
		}
		set
		{
			mDataIdx = value;
		}
	}

	public bool IsLimit
	{
		get 
		{ 
			return mIsLimit;
		}
		set 
		{ 
			mIsLimit = value; 
		}
	}

	public ushort LimitLevel
    {
        get
        {
            return mLimitLevel;
        }
        set
        {
            mLimitLevel = value;
        }
    }
	#endregion
	#region Basic
	protected override void Awake()
	{
		base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);

		mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
		mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
		mTitle = transform.Find("Name").GetComponent<UILabel>();

		// Thai text gets a title label width of 135.
		if (GameInfo.LangKind == (int)eLanguageIndex.THAI)
		{
            mTitle.width = 135;
        }
		mPointValue = transform.Find("Button_Barter/PointValue").GetComponent<UILabel>();
		mItemStage = transform.Find("ItemStage").GetComponent<UISprite>();

		mBarterOver = transform.Find("BaterOver").gameObject;
		mBarterTimeUp = transform.Find("BaterTimeUp").gameObject;
		mMask = transform.Find("Mask").gameObject;

		// The remaining-count number and its caption are optional children, and every later use
		// checks them for null.
		if (transform.Find("RemainNum") != null)
		{
			mRemainNumObj = transform.Find("RemainNum").gameObject;
			mRemainNumObj.transform.localPosition = new Vector3(45, -70);
		}

		if (mRemainNumObj != null)
		{
			mNum_RemainNum = mRemainNumObj.AddComponent<OUINum>();
			mNum_RemainNum.Init("Diamond", eNumKind.HIDE, 0, 0);
		}

		if (transform.Find("RemainLabel") != null)
		{
			mRemainLabelObj = transform.Find("RemainLabel").gameObject;
			mRemainLabelObj.transform.localPosition = new Vector3(-15.81f, -70);
		}

		if (mRemainLabelObj != null)
		{
			mRemainLabelObj.GetComponent<UILabel>().text = Const_Common.GetDataString(45690);
		}

		transform.Find("Background").gameObject.SetActive(true);

		mButton_Barter = transform.Find("Button_Barter").gameObject;
		mButton_Barter.SetActive(true);
		transform.Find("Button_GetPrize").gameObject.SetActive(false);
		transform.Find("LightFrame").gameObject.SetActive(true);

		mTotalNum = transform.Find("TotalNum/Num").GetComponent<UILabel>();
		mTotalNum.gameObject.SetActive(false);

		// Both the button and the whole card trigger the same exchange handler.
		GameObject mBarter = transform.Find("Button_Barter").gameObject;
        mUI.OnUIClick(mBarter, Button_Barter, null);
        GameObject mInfo = transform.gameObject;
        mUI.OnUIClick(mInfo, Button_Barter, null);
    }
	/// <summary>
	/// Reloads the icon whenever the card is reactivated after a serial has been assigned, because
	/// LoadIcon only starts loading on an active object.
	/// </summary>
	private void OnEnable()
	{
        rExchange mData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);
		if (mIcon != null && mSerialID > 0)
		{
                LoadIcon(mData.image, SetIcon);
            
		}
	}

	/// <summary>
	/// Clears the old texture and shows the spinner first. SetIcon hides the spinner when the
	/// texture arrives, so on an inactive object the spinner stays until OnEnable retries.
	/// </summary>
	private void LoadIcon(string vIconName, EVT_SetTex1 vCallback)
	{
        mIcon.mainTexture = null;
		mLoading.IsLoading = true;
        string mPerFolder = Application.persistentDataPath + "/Resources/" + (string)GameInfo.LangPath + "Lobby/Mats/";
		if (gameObject.activeSelf)
		{
			GameInfo.CoroutineMgr.StartCoroutine
				(LoadTexture(mPerFolder, "Mat_Exchange", vIconName, vCallback));
		}
    }
	#endregion
	#region Function
	private TUI_Shop GetUI()
	{
		return (TUI_Shop)mUI;
	}

	private void SetSerialID(int vSerialID)
	{
		mSerialID = vSerialID;
		mPanel = List.gameObject.GetComponent<UIPanel>();
		rExchange tmpData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);

        LoadIcon(tmpData.image, SetIcon);

        mTitle.text = Const_Common.GetDataGameString(tmpData.NAME);
		mPointValue.text = "X" + tmpData.DemandNum1;
		mItemStage.gameObject.SetActive(true);

		// Picks a localized badge sprite by appending the player's language suffix. NONE hides the
		// badge, and unknown values keep whatever sprite it already had.
		switch (tmpData.select)

		{
			case (int)eBarterStage.NONE:
				mItemStage.gameObject.SetActive(false);
				break;

			case (int)eBarterStage.SELECT:
				mItemStage.spriteName = "label5" + GameInfo.RoleMgr.LanguageString;
				break;

			case (int)eBarterStage.DOUBLE:
                mItemStage.spriteName = "label6" + GameInfo.RoleMgr.LanguageString;
				break;

			case (int)eBarterStage.SPECIL:
				mItemStage.spriteName = "label7" + GameInfo.RoleMgr.LanguageString;
				break;
            default:
				break;
		}
    }

	/// <summary>
	/// Starts by resetting every overlay to the purchasable state and restoring the click handler.
	/// The cap and the end time are then applied on top.
	/// </summary>
	private void SetRemainNum(int vRemainNum)
	{
        mRemainNum = vRemainNum;

		mBarterOver.SetActive(false);
		if (mRemainNumObj != null)
		{
			mRemainNumObj.SetActive(false);
		}
		mMask.SetActive(false);
		mBarterTimeUp.SetActive(false);
		mButton_Barter.SetActive(true);
        mUI.OnUIClick(gameObject, Button_Barter, null);
		mTotalNum.gameObject.SetActive(false);
		if (mRemainLabelObj != null)
		{
			mRemainLabelObj.SetActive(false);
		}

		if (mIsLimit)
		{
			// Cap used up: the card gets the sold-out overlay and the mask, and loses its button
			// and click handler.
			if (mRemainNum <= 0)
			{
				mBarterOver.SetActive(true);
				mMask.SetActive(true);
				mButton_Barter.SetActive(false);
                mUI.OnUIClick(gameObject, null, null);
            }
			else
			{
                if (mRemainNumObj != null)
                {
					mRemainNumObj.SetActive(true);
					mNum_RemainNum.Value = mRemainNum;
                }

				if (mRemainLabelObj != null)
				{
					mRemainLabelObj.SetActive(true);
				}
				SetLabeLPosition(mRemainNum);
			}
		}
		else
        {
			// Uncapped items show an owned/remaining count instead.
			SetDataNum();
		}

		// The expiry check applies only while the item is still obtainable, meaning uncapped, or
		// capped with some left.
		if ((mIsLimit && mRemainNum > 0) || !mIsLimit)
		{
			// EndTime is compared with server time as an OLE Automation date, so a difference of
			// zero or less means the end time has passed.
			if (GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID).EndTime - GameInfo.GameMgr.ServerTime.ToOADate() <= 0)
			{
				mBarterTimeUp.SetActive(true);
				mMask.SetActive(true);
				mButton_Barter.SetActive(false);
                mUI.OnUIClick(gameObject, null, null);
                if (mRemainNumObj != null)
                {
					mRemainNumObj.SetActive(false);
                }
			}

			else
			{
				mBarterTimeUp.SetActive(false);
				mMask.SetActive(false);
			}
		}

    }

	/// <summary>
	/// Slides the caption left as the number gains digits: 100 and up at 2.7, 10 to 99 at 21.7,
	/// below 10 at 40.7.
	/// </summary>
	private void SetLabeLPosition(int vChechNum)
	{
        if (mRemainLabelObj != null)
		{
            if (vChechNum >= 100)
            {
				mRemainLabelObj.transform.localPosition = new Vector3(2.7f, -70);
			}
			else if (vChechNum < 100 && vChechNum >= 10)
            {
				mRemainLabelObj.transform.localPosition = new Vector3(21.7f, -70);
			}
            else
            {
				mRemainLabelObj.transform.localPosition = new Vector3(40.7f, -70);
			}
		
		}
	}

	/// <summary>
	/// Shows the player's owned amount of the gift item next to RemainNum, for example 5/3 when
	/// five are owned and RemainNum is 3. Records of kind 0, expired records and some gift IDs are
	/// left without it.
	/// </summary>
	private void SetDataNum()
	{
		rExchange mData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);

		if(mData.kind == 0)
        {
			return;
		}

		if (mData.EndTime - GameInfo.GameMgr.ServerTime.ToOADate() <= 0)
        {
			return;
		}

		if(mData.GiftID == 12016)
        {
			return;
		}
		if (mData.GiftID == 41002 && mData.select == 1)
		{
			return;
		}
		mTotalNum.gameObject.SetActive(true);

		string mLocal = "{0}/{1}";
		int mPropValue = 0;
		// Takes the first inventory entry with the gift's ID. An item missing from the inventory
		// counts as 0.
		for (int i = 0; i < GameInfo.RoleMgr.Base.Item.Length; i++)
        {
			if(GameInfo.RoleMgr.Base.Item[i].ID == mData.GiftID)
            {
				mPropValue = GameInfo.RoleMgr.Base.Item[i].Num;
				break;
            }
        }
		mTotalNum.text = string.Format(mLocal,mPropValue, mRemainNum);
	}

	private void SetIcon(Texture vTex)
	{
		if (mIcon != null)
		{
			mIcon.mainTexture = vTex;
		}

		if (mLoading != null)
		{
			mLoading.IsLoading = false;
		}
	}
	#endregion
	#region UIHandle

	/// <summary>
	/// DataIdx is passed less one, so it is treated as 1-based here.
	/// </summary>
	private void Button_Barter(object vObject)
	{
		UI.Button_GoBarter(DataIdx - 1);
	}
	#endregion
}
