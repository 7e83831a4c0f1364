/*
 * Horizontal wrapped list of exchange cards taken from the shop UI's ExchangeList. SetKind
 * rebuilds it, keeping entries whose SelectKind equals the kind, or every entry when the kind is 0
 * or less. It then adds centring to the Container child. Cards are created in Add while there is
 * room and refilled in OnUpdateItem as they scroll into view.
 */
using System.Collections.Generic;
using UnityEngine;

public class OUIFreePrizeList : OUIBaseList
{
	#region Variable
	private int mKind;

    private int mSelectIndex = -1;

    private OUIFreePrizeInfo mSelected;
	#endregion
	#region Property
	public TUI_Shop UI
	{
		get
		{
			return GetUI();
		}
	}
	public int Kind
	{
		get
		{
			return mKind;
		}
		set
		{
			SetKind(value);
		}
	}
	#endregion
	#region Basic
	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.Shop);

		Bounds = new Vector4(0, 0, 750, 380);
		Direction = eDirection.Horizontal;
		ItemCount = 3;
		ItemHeight = 360;
		ItemWidth = 250;
		FixX = (float)-250;
		FixY = (float)130;
	}

	/// <summary>
	/// Sets IsLimit before RemainNum because the card's overlays depend on it. A capped entry shows
	/// the cap minus what was converted, for example 10 - 3 = 7, while an uncapped one passes the
	/// converted count.
	/// </summary>
	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);
		rSendClientData mInfo = GetInfo<rSendClientData>(realIndex);
		OUIFreePrizeInfo mScript = go.GetComponent<OUIFreePrizeInfo>();
		if (mScript != null)
		{
			mScript.Index = realIndex;
            mScript.DataIdx = mInfo.DataIdx;
            mScript.SerialID = mInfo.Serial;
            mScript.LimitLevel = mInfo.LimitLevel;
            if(mInfo.LimitNum > 0)
            {
                mScript.IsLimit = true;
                mScript.RemainNum = mInfo.LimitNum - mInfo.ConvertedNum;
            }
            else
            {
                mScript.IsLimit = false;
                mScript.RemainNum = mInfo.ConvertedNum;
            }
		}
	}
	#endregion
	#region Function
	private TUI_Shop GetUI()
	{
		return (TUI_Shop)mUI;
	}

	private void SetKind(int vKind)
	{
		mKind = vKind;
		Clear();
        mSelectIndex = 1;


		for (int i = 0; i < UI.ExchangeList.Count; i++)
		{
			rSendClientData mSendData = UI.ExchangeList[i];
			{
				if (mKind > 0)
				{
					if (mSendData.SelectKind == mKind)
					{
						Add(mSendData, false);
					}
				}
				else
				{
					Add(mSendData, false);
				}
			}
		}
		// Reset runs once after all entries are added, since each Add here passes false for
		// sorting.
		Reset();

		if (transform.Find("Container").gameObject != null)
		{
			transform.Find("Container").gameObject.AddComponent<UICenterOnChild>();
		}

    }

    /// <summary>
    /// Follows the same capacity rule as the explanation list. List is assigned before SerialID
    /// because SerialID reads the list's panel, and IsLimit again precedes RemainNum.
    /// </summary>
    public void Add(rSendClientData vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);

        if (!CheckNeedAddItem())
        {
	        //代表超過最大能容納量
         	if (!mWrapContent.isRepeat)
        	{
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            	//這邊要自己做修正Min,Max
			}
			return;
        }

        GameObject mGO = GameObject.Instantiate(Item);
		OUIFreePrizeInfo mInfoScript = mGO.AddComponent<OUIFreePrizeInfo>();
        mInfoScript.List = this;
		mInfoScript.DataIdx = vInfo.DataIdx;
		mInfoScript.SerialID = vInfo.Serial;
		if (vInfo.LimitNum > 0)
		{
			mInfoScript.IsLimit = true;
			mInfoScript.RemainNum = vInfo.LimitNum - vInfo.ConvertedNum;
		}
		else
		{
			mInfoScript.IsLimit = false;
			mInfoScript.RemainNum = vInfo.ConvertedNum;
		}

		Add(mInfoScript, vIsSort);
    }
	#endregion
}
