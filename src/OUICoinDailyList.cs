/*
 * Builds the daily token-progress list once its data is flagged ready. A coroutine waits for
 * IsGetData to become true, reads the prize table, then creates one OUICoinDailyInfo row per token
 * kind under the shop table. Each row receives its title with the player's current points, its
 * description, thresholds, stage count and current points. Thresholds come first because the row
 * needs them for the other two.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUICoinDailyList : OUIBaseList
{
	#region Variable
	private UITable mTable;
	private int mCreateID;
	private bool mIsGetData = false;
	public rTokenPrizeData_Client[] TokenData_Client;
	#endregion
	#region Property
	public TUI_Shop UI
	{
		get
		{
			return GetUI();
		}
	}

	public bool IsGetData
	{
		get
		{
			return mIsGetData;
		}
		set
		{
			mIsGetData = value;
		}
	}
	#endregion
	#region Basic
	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.Shop);

		Bounds = new Vector4(0, 0, 750, 345);
		Direction = eDirection.Vertical;
		ItemCount = 3;
		ItemHeight = 120;
		FixY = 130;
	}

	protected override void Start()
	{
		base.Start();
		GameInfo.CoroutineMgr.StartCoroutine(SetData());
	}
	#endregion
	#region Function
	IEnumerator SetData()
	{
		// Outside code must set IsGetData to true. Until then the coroutine polls once per frame.
		while (!mIsGetData)
		{
			yield return new WaitForEndOfFrame();
		}

		// The kind count sizes both the client data array and the number of rows. Kinds and stages
		// are queried with 1-based indexes.
		byte mKind = GameInfo.DataMgr.Data_ViewProductTokenPrize.GetTotalKind();
		TokenData_Client = new rTokenPrizeData_Client[mKind];
		GetData();
		mCreateID = 0;

		mTable = mUI.FindChild("Panel_Shop/Container_DailyProgress/Panel_DailyProgress/Panel_Item_Daily_Table/Table").GetComponent<UITable>();
		for (int i = 0; i < mKind; i++)
		{
			GameObject mItemGO = GameObject.Instantiate(Item);
			mItemGO.transform.parent = mTable.transform;
			mItemGO.transform.localPosition = Vector3.zero;
			mItemGO.transform.localScale = new Vector3(1, 1, 1);
			mItemGO.name = mCreateID.ToString();
			OUICoinDailyInfo mScript = mItemGO.AddComponent<OUICoinDailyInfo>();
			mScript.GameTitle = Const_Common.GetDataGameString((int)TokenData_Client[i].GameName) + string.Format("[FFFF00] 【目前累積積分:{0}】", GameInfo.RoleMgr.Base.ViewProductTokenSource[i]);
			mScript.Info = Const_Common.GetDataGameString((int)TokenData_Client[i].GameInfo);
			mScript.Score = TokenData_Client[i].StageScore;
			mScript.Stage = TokenData_Client[i].StageNum;
			mScript.NowScore = GameInfo.RoleMgr.Base.ViewProductTokenSource[i];
			mCreateID++;
		}

		mTable.Reposition();

		// Scrolling is only turned on with two or more rows.
		if (mCreateID >= 2)
		{
			mUI.FindChild("Panel_Shop/Container_DailyProgress/Panel_DailyProgress/Panel_Item_Daily_Table").GetComponent<UIScrollView>().enabled = true;
		}

		// The flag is cleared after building. This coroutine is started once from Start, so
		// setting the flag again does not rebuild the rows.
		mIsGetData = false;
    }

	private TUI_Shop GetUI()
	{
		return (TUI_Shop)mUI;
	}

	/// <summary>
	/// The first pass fills each entry's index and stage count and gives it an empty threshold
	/// array of that size. The second pass hands each entry to the prize table and stores the
	/// returned entry back in its slot.
	/// </summary>
	private void GetData()
	{
		int mLength = TokenData_Client.Length;
		for (int i = 0; i < mLength; i++)
		{
			TokenData_Client[i].Index = (byte)(i + 1);
			TokenData_Client[i].StageNum = GameInfo.DataMgr.Data_ViewProductTokenPrize.GetTotalStage((byte)(i + 1));
			TokenData_Client[i].StageScore = new int[TokenData_Client[i].StageNum];
		}

		for (int i = 0; i < mLength; i++)
		{
			TokenData_Client[i] = GameInfo.DataMgr.Data_ViewProductTokenPrize.GetPrizeData(TokenData_Client[i], (byte)(i + 1));
		}
	}
	#endregion
}
