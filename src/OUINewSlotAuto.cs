/*
 * Builds the slot auto-play settings dialog from an array of item descriptions, and sends the
 * chosen settings to the slot UI on confirm. SetSlotAutoObject clones the Item template once per
 * entry, attaches an OUINewSlotAutoItemInfo to each clone, and shifts the title, background and
 * buttons to fit. GameKind should be set first: it stops running auto play and selects the slot UI
 * that GetCoinValue, SetStopAuto and SetAutoData use, and only kind 125 is handled there. On
 * confirm, the items' flags and values are gathered into a TBaseSlotAutoStop, given to that slot,
 * and the dialog closes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 轉輪自動遊戲設定
/// </summary>
public class OUINewSlotAuto : MonoBehaviour 
{
	/// <summary>
	/// UI物件碼
	/// </summary>
    private TUI_NewSlotAuto mUI = null;
	/// <summary>
	/// 設定項目訊息列表
	/// </summary>
	private List<OUINewSlotAutoItemInfo> mListInfo = null;
	/// <summary>
	/// 遊戲類型碼
	/// </summary>
	private int mGameKind = 0;
	/// <summary>
	/// Item count the layout is built for; SetOtherObjPos shifts elements by the difference from
	/// this count.
	/// </summary>
	private int mBaseCount = 3;

	/// <summary>
	/// 遊戲類型碼
	/// </summary>
	public int GameKind
    {
        set { SetGameKind(value); }
        get { return mGameKind; }
    }

	private UITexture mBg = null;
	private GameObject mItem = null;
	private GameObject mItemParent = null;
	private GameObject mButton_Back = null;
	private GameObject mButton_Confirm = null;
	private GameObject mTitle = null;
	
	private void Awake() 
	{
		mListInfo 				= new List<OUINewSlotAutoItemInfo>();
		mUI 					= (TUI_NewSlotAuto)(GameInfo.UIMgr.GetUI(eUI.NewSlotAuto));
		mItem					= mUI.FindChild("Panel_NewSlotAuto/Item");
		mItemParent				= mUI.FindChild("Panel_NewSlotAuto/ItemList");
		mBg 					= mUI.FindChild("Panel_NewSlotAuto/Background").GetComponent<UITexture>();
		mButton_Confirm 		= mUI.FindChild("Panel_NewSlotAuto/Button_Confirm");
		mButton_Back 			= mUI.FindChild("Panel_NewSlotAuto/Button_Back");
		mTitle 					= mUI.FindChild("Panel_NewSlotAuto/Title");

		mUI.OnUIClick(mButton_Confirm , Button_Comfirm);
	}
	
	void Start () 
	{
	
	}

	/// <summary>
	/// 設定自動資料
	/// </summary>
	/// <param name="vItemInfo">項目訊息陣列</param>
	public void SetSlotAutoObject(rUI_SlotAutoItemInfo[] vItemInfo)
	{
		// A duplicate UseType rejects the whole array and builds nothing; an empty array passes
		// this check and returns on the next line.
		if (!CheckItemInfoData(vItemInfo))
		{
			GameInfo.DebugMsg("功能重複");
			return;
		}
		if(vItemInfo.Length == 0) return;

		// Items are placed 75 apart starting at (count - 1) × 37, so three items sit at y 74, -1
		// and -76.
		int mItemPointY = (vItemInfo.Length - 1) * 37;										//設置起始位子	
		SetOtherObjPos(vItemInfo.Length);										

		for (int i=0; i<vItemInfo.Length; i++)
		{
			GameObject mAutoItem = GameObject.Instantiate(mItem);
			mAutoItem.gameObject.transform.parent = mItemParent.transform;
			mAutoItem.transform.localPosition = new Vector3(140,mItemPointY - (i * 75),0);
			mAutoItem.transform.localScale = Vector3.one;
			OUINewSlotAutoItemInfo mInfo = mAutoItem.AddComponent<OUINewSlotAutoItemInfo>();
			mInfo.IsOpen = false;
			mInfo.Type = vItemInfo[i].AutoType;
			mInfo.RuleTitle = vItemInfo[i].RuleTitle;
			mInfo.UseType = vItemInfo[i].UseType;
			// Only items of type All receive a step, limits and a starting value; other items keep
			// the defaults in OUINewSlotAutoItemInfo.
			if (mInfo.Type == eSlotAutoType.All)
			{
				mInfo.ChangeValue = vItemInfo[i].RangeValue;
				mInfo.MaxValue = vItemInfo[i].MaxValue;
				mInfo.MinValue = vItemInfo[i].MinValue;
				if (mInfo.UseType == eSlotAutoUseType.CoinCount)
				{
					// CoinCount starts at the slot's current coin plus one; it is 0 when GameKind
					// is not a kind GetCoinValue handles.
					mInfo.SetValue = GetCoinValue();
				}
				else
				{
					mInfo.SetValue = vItemInfo[i].InitValue;
				}
			}
			mListInfo.Add(mInfo);
		}
	}
	/// <summary>
	/// 檢查項目訊息
	/// </summary>
	private bool CheckItemInfoData(rUI_SlotAutoItemInfo[] vItemInfo)
	{
		bool boolFlag = true;
		// Compares every pair once; break only leaves the inner loop, but any match makes the
		// result false.
		for (int i=0; i<vItemInfo.Length; i++)
		{
			for (int j=i; j<vItemInfo.Length; j++)
			{
				if (i != j && vItemInfo[j].UseType == vItemInfo[i].UseType)
				{
					boolFlag = false;
					break;
				}
			}
		}
		return boolFlag;
	}
	
	/// <summary>
	/// 設定
	/// </summary>
	private void SetGameKind( int vKind )
	{
		mGameKind			= vKind;
		// Setting the kind immediately stops auto play on that kind's slot.
		SetStopAuto();
	}
	private OUINewSlotAutoItemInfo GetItemInfo(eSlotAutoUseType vUseType)
	{		
		// Linear search that returns the first item with the UseType, or null; a null leaves that
		// group of fields as TBaseSlotAutoStop was constructed.
		for (int i=0; i<mListInfo.Count; i++)
		{
			if (mListInfo[i].UseType == vUseType)
			{
				return mListInfo[i];
			}
		}
		return null;
	}
	/// <summary>
	/// 設定標題和物件的位置
	/// </summary>
	/// <param name="vObjCount"></param>
	private void SetOtherObjPos(int vObjCount)
	{
		float mFinddPos = mTitle.transform.localPosition.y;
		int mFinddSize = mBg.height;
		float mFinddBackPos = mButton_Back.transform.localPosition.y;
		// Each item above three raises the title by 25, grows the background by 50 and lowers both
		// buttons by 15; fewer items shift them the other way. Five items give +50, +100 and -30.
		mFinddPos += (vObjCount - mBaseCount) * 25;
		mFinddSize += (vObjCount - mBaseCount) * 50;
		mFinddBackPos -= (vObjCount - mBaseCount) * 15;
		mTitle.transform.localPosition = new Vector3(mTitle.transform.localPosition.x,mFinddPos,0);
		mBg.height = mFinddSize;
		mButton_Back.transform.localPosition = new Vector3(mButton_Back.transform.localPosition.x,mFinddBackPos,0);
		mButton_Confirm.transform.localPosition = new Vector3(mButton_Confirm.transform.localPosition.x,mFinddBackPos,0);
	}
	/// <summary>
	/// 按下確定按鈕
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_Comfirm(object vObject)
	{
		SetAutoData();
		GameInfo.UIMgr.CloseUI(eUI.NewSlotAuto); 
	}
	
	/// <summary>
	/// 取得設定項目訊息
	/// </summary>
	private TBaseSlotAutoStop GetSlotAutoData()
	{
		TBaseSlotAutoStop mAutoData = new TBaseSlotAutoStop();
		OUINewSlotAutoItemInfo mTmpInfo = new OUINewSlotAutoItemInfo();

		mTmpInfo = GetItemInfo(eSlotAutoUseType.Bonus);					//獎勵功能
		if(mTmpInfo != null)
		{
			mAutoData.Bonuslimit = mTmpInfo.IsOpen;
			// BonusTime is fixed at 1; only the flag comes from the item.
			mAutoData.BonusTime = 1;
		}
		mTmpInfo = GetItemInfo(eSlotAutoUseType.CoinCount);				//轉出獎勵到額度 / 當次贏分超過設定值時停止
		if(mTmpInfo != null)
		{
			mAutoData.Coinlimit = mTmpInfo.IsOpen;
			mAutoData.CoinTime = mTmpInfo.SetValue;
		}
		mTmpInfo = GetItemInfo(eSlotAutoUseType.Lottory);				//是否彩金”自動開始時先檢查彩池
		if(mTmpInfo != null)
		{
			mAutoData.Lottory = mTmpInfo.IsOpen;
		}
		mTmpInfo = GetItemInfo(eSlotAutoUseType.QuickStop);				//快速停輪 / 更改為[設定彩池值]
		if(mTmpInfo != null)
		{
			mAutoData.QuickStop = mTmpInfo.IsOpen;
		}
		mTmpInfo = GetItemInfo(eSlotAutoUseType.CycleCount);			//自動轉動 X 次後停止
		if(mTmpInfo != null)
		{
			mAutoData.Cyclelimit = mTmpInfo.IsOpen;
			mAutoData.CycleTime = mTmpInfo.SetValue;
		}
		mTmpInfo = GetItemInfo(eSlotAutoUseType.MinCoinCount);			//當額度低於到
		if (mTmpInfo != null)
		{
			mAutoData.MinCoinlimit = mTmpInfo.IsOpen;
			mAutoData.MinCoinTime = mTmpInfo.SetValue;
		}
		return mAutoData;
	}
	
	/// <summary>
	/// 設定自動
	/// </summary>
	private void SetAutoData()
	{
		// Kinds other than 125 apply nothing, but Button_Comfirm still closes the dialog.
		switch( mGameKind )
		{
			case 125:
				TUI_JumboWinSlot mUI		= (TUI_JumboWinSlot)GameInfo.UIMgr.GetUI( eUI.JumboWinSlot );
				mUI.Slot.SlotAutoStopInfo	= GetSlotAutoData();
				mUI.Slot.DoSetAuto();
				break;
		}
	}

	/// <summary>
	/// 設定停止狀態
	/// </summary>
	private void SetStopAuto()
	{
		switch(mGameKind)
		{
		case 125:
			TUI_JumboWinSlot mUI = (TUI_JumboWinSlot)GameInfo.UIMgr.GetUI(eUI.JumboWinSlot);
			mUI.Slot.DoSetStopAuto();
			break;
		}
	}
	
	/// <summary>
	/// 撈取預設幣值
	/// </summary>
	private int GetCoinValue()
	{
		int mCoin = 0;
		switch(mGameKind)
		{
		case 125:
			TUI_JumboWinSlot mUI = (TUI_JumboWinSlot)GameInfo.UIMgr.GetUI(eUI.JumboWinSlot);
			mCoin = mUI.Slot.LottoryData.Coin+1;
 			break;
		}
		return mCoin;
	}
}
