/*
 * Horizontal wrapping list whose rows are arrays of rTableGameInfo, each shown by an
 * OUITableGameInfo page of four cells. Add stores rows and creates page objects only up to
 * ItemCount + 4; past that the wrap content reuses them, and OnUpdateItem rebinds each reused page
 * to its row. Selection is kept as both an index and the selected page. Setting Selected deselects
 * the previous page, updates SelectIndex, then selects the new page, in that order because the
 * page reads SelectIndex when it is selected.
 */
using LanmeLor;
using System;
using System.Collections.Generic;
using UnityEngine;

public class OUITableGameList : OUIBaseList
{
	private OUITableGameInfo mSelected;

	public int GameType { get { return mGameType; } set { mGameType = value; } }
	public int TotalCount { get { return mTotalCount; } set { mTotalCount = value; } }
	public int SelectIndex { get { return mSelectIndex; } set { SetSelectIndex(value); } }
	public OUITableGameInfo Selected { get { return mSelected; } set { SetSelected(value); } }
	public int SelectTableID { get{return mSelectTableID;} set{mSelectTableID = value;} }

	private int mSelectIndex = -1;
	private int mGameType;
	private int mTotalCount;
	private int mSelectTableID = 0;

	protected override void Awake()
	{
		base.Awake();

		mUI = GameInfo.UIMgr.GetUI(eUI.TableSelect);

		Bounds = new Vector4(0, 30, 770, 540);
		Direction = eDirection.Horizontal;
		UnitCount = 4;
		ItemCount = 1;
		ItemHeight = 502;
		ItemWidth = 770;
	}

	protected override void Start()
	{
	}

	/// <summary>
	/// Rebinds the reused page to row realIndex. When no page is selected yet and this row matches
	/// SelectIndex, it opens the confirm dialog for cell 0 of that page, which also makes the page
	/// Selected.
	/// </summary>
	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);
		rTableGameInfo[] pInfo = GetInfo<rTableGameInfo[]>(realIndex);
		OUITableGameInfo temp = go.GetComponent<OUITableGameInfo>();

		if(temp != null){
			temp.Index = realIndex;
			temp.InfoAry = pInfo;
			if(mSelected == null && temp.Index == mSelectIndex){
				temp.DoShowConfirm(0);
			}
		}
	}

	/// <summary>
	/// Clamps into the list range, e.g. -2 becomes 0 and 9 with four rows becomes 3; a selected
	/// page showing another row is deselected and cleared, so OnUpdateItem can select again.
	/// </summary>
	private void SetSelectIndex(int vSelectIndex)
	{
		if(vSelectIndex < 0){
			vSelectIndex = 0;
		}
		if(vSelectIndex >= mInfo.Count){
			vSelectIndex = mInfo.Count-1;
		}
		
		if(mSelected != null && mSelected.Index != vSelectIndex){
			rTableGameInfo[] pInfo = (rTableGameInfo[])mInfo[mSelectIndex];
			mInfo[mSelectIndex] = pInfo;
			mSelected.IsSelect = false;
			mSelected = null;
		}
		
		rTableGameInfo[] pInfo2 = (rTableGameInfo[])mInfo[vSelectIndex];
		mInfo[vSelectIndex] = pInfo2;
		mSelectIndex = vSelectIndex;
	}
	
	/// <summary>
	/// vSelected must not be null, because its Index is read.
	/// </summary>
	private void SetSelected(OUITableGameInfo vSelected)
	{
		if(mSelected != null){
			rTableGameInfo[] pInfo = (rTableGameInfo[])mInfo[mSelectIndex];
			mInfo[mSelectIndex] = pInfo;
			mSelected.IsSelect = false;
		}else if(mSelectIndex != -1){
			rTableGameInfo[] pInfo = (rTableGameInfo[])mInfo[mSelectIndex];
			mInfo[mSelectIndex] = pInfo;
		}

		rTableGameInfo[] pInfo2 = (rTableGameInfo[])mInfo[vSelected.Index];
		mInfo[vSelected.Index] = pInfo2;
		// SelectIndex must be set before IsSelect becomes true, since SetIsSelect reads the row at
		// SelectIndex.
		SelectIndex = vSelected.Index;
		vSelected.IsSelect = true;
		mSelected = vSelected;
	}
	
	public void Add(rTableGameInfo[] vInfo, bool vIsSort = true)
	{
		if(mInfo == null){
			mInfo = new List<System.Object>();
		}
		mInfo.Add(vInfo);
		// With ItemCount 1, only the first five rows get page objects; later rows only widen the
		// wrap range to 0..Count-1 when it does not repeat.
		if(mInfo.Count > ItemCount + 4){
			if(!mWrapContent.isRepeat){
				mWrapContent.minIndex = 0;
				mWrapContent.maxIndex = mInfo.Count - 1;
			}
			return;
		}
		
		GameObject pTempGO = GameObject.Instantiate(Item);
		OUITableGameInfo temp = pTempGO.AddComponent<OUITableGameInfo>();
		temp.List = this;
		temp.InfoAry = vInfo;

		base.Add(temp, vIsSort);
	}

}
