/*
 * Drives one page of the table-selection list: each instance binds four table cells
 * (Table01–Table04) to an array of rTableGameInfo rows and shows occupancy, bet range, table
 * number and level or VIP rule. Awake caches every child sprite and object once, and lays out
 * five- or seven-seat icons according to the select UI's MAXPeople. Setting InfoAry hides cells
 * whose TableID is 0 and registers click and double-click handlers on the rest, both calling
 * DoShowConfirm. DoShowConfirm makes this page the list's selection, which through SetIsSelect
 * caches the selected row in mRealInfoAry. It then opens a confirm dialog whose OK button sends a
 * join-table request built from that cached row.
 */
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;
public class OUITableGameInfo : OUIBaseInfo
{
	/// <summary>
	/// Local positions of the five empty-seat sprites, indexed by seat slot; Awake applies them
	/// when MAXPeople is 5, pairing each with the same index in FivePeople.
	/// </summary>
	public static Vector3[] FiveSeats = new Vector3[] {
		new Vector3(-138, 8, 0),
		new Vector3(132, 8, 0),
		new Vector3(-105, -65, 0),
		new Vector3(105, -65, 0),
		new Vector3(-3, -80, 0),
	};

	public static Vector3[] FivePeople = new Vector3[] {
		new Vector3(-135, 80, 0),
		new Vector3(135, 80, 0),
		new Vector3(-100, 15, 0),
		new Vector3(92, 25, 0),
		new Vector3(0, 2, 0),
	};	

	/// <summary>
	/// Seven-seat counterparts, used when MAXPeople is 7; each array needs one entry per seat slot,
	/// since Awake indexes them up to MAXPeople-1.
	/// </summary>
	public static Vector3[] SevenSeats = new Vector3[] {
		new Vector3(-138, 20, 0),
		new Vector3(132, 20, 0),
		new Vector3(-123, -30, 0),
		new Vector3(119, -30, 0),
		new Vector3(-81, -68, 0),
		new Vector3(77, -66, 0),
		new Vector3(-3, -80, 0),
	};

	public static Vector3[] SevenPeople = new Vector3[] {
		new Vector3(-135, 90, 0),
		new Vector3(135, 90, 0),
		new Vector3(-120, 40, 0),
		new Vector3(100, 50, 0),
		new Vector3(-70, 20, 0),
		new Vector3(70, 10, 0),
		new Vector3(0, 2, 0),
	};

	/// <summary>
	/// Cells are found as Table01..Table04, and every per-cell array below has this length and
	/// shares the cell index.
	/// </summary>
	private const int _TABLE_GAME_NUM = 4; // 表格數量

	private rTableGameInfo[] mInfoAry;           // 每一格的資訊
	/// <summary>
	/// Filled only by SetIsSelect; Button_Confirm reads it, so it must be set before the confirm
	/// dialog's OK is pressed.
	/// </summary>
	private rTableGameInfo[] mRealInfoAry;       // 移動靜止時的資訊
	private GameObject[] mGameTableAry;          // 顯示每格的物件
	private UILabel[] mIDAry;                    // ID實體
	private rTableGameListPeople[] mPeople;      // 人數實體
	private GameObject[] mSelectFrameAry;        // 點選框實體

	/// <summary>
	/// Per cell, the GameInfo panel that holds the table number digits and the LV and VIP rule
	/// objects.
	/// </summary>
	private GameObject[] mGameInfo;
	/// <summary>
	/// Per cell, two digit sprites for the table number: [0] tens, [1] units.
	/// </summary>
	private UISprite [][] mTableID;
	private GameObject[] mLVRule;
	/// <summary>
	/// Per cell, tens and units sprites for the minimum level, found under each LVRule's Num child.
	/// </summary>
	private UISprite[][] mLowestLV;
	private GameObject[] mVIPRule;

	private bool mIsSelect;                                 // 是否被選擇
	public bool IsSelect { get { return mIsSelect; } set { SetIsSelect(value); } }
	public rTableGameInfo[] InfoAry { get { return mInfoAry; } set { SetInfoAry(value); } }

	/// <summary>
	/// The UI looked up in Awake, cast to the table-select UI; MAXPeople and GameType are read from
	/// it.
	/// </summary>
	public TUI_TableSelect BaseUI { get { return (TUI_TableSelect)mUI; } } 

	protected override void Awake()
	{
		mUI = GameInfo.UIMgr.GetUI(eUI.TableSelect);

		// Table00 is not one of the four cells but still forwards drags, so dragging on it scrolls
		// the list as well.
		transform.Find("Table00").gameObject.AddComponent<UIDragScrollView>();

		// Each block builds its cache only while it is still null, so a repeated Awake keeps the
		// existing references.
		if(mGameTableAry == null){
			mGameTableAry = new GameObject[_TABLE_GAME_NUM];
			for(int i=0; i<mGameTableAry.Length; i++){
				// D2 gives two-digit names, so index 0 finds Table01 and index 3 finds Table04.
				mGameTableAry[i] = transform.Find("Table" + (i + 1).ToString("D2")).gameObject;
				mGameTableAry[i].AddComponent<UIDragScrollView>();
			}
		}
		if(mIDAry == null){
			mIDAry = new UILabel[_TABLE_GAME_NUM];
			for(int i=0; i<mIDAry.Length; i++){
				mIDAry[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/ID").GetComponent<UILabel>();
			}
		}
		if(mPeople == null){ 
			mPeople = new rTableGameListPeople[_TABLE_GAME_NUM];
			for(int nI = 0; nI < mPeople.Length; nI++){
				// All seven people and seat sprites of a cell are first hidden and deactivated, so
				// slots the five-seat layout does not use stay off.
				for (int j = 0; j< 7 ; j++){
					UISprite p = transform.Find("Table" + (nI + 1).ToString("D2") + "/People/P" + (j + 1).ToString("D2")).GetComponent<UISprite>();
					UISprite s = transform.Find("Table" + (nI + 1).ToString("D2") + "/Seats/S" + (j + 1).ToString("D2")).GetComponent<UISprite>();
					p.enabled = false;
					s.enabled = false;
					p.gameObject.SetActive(false);
					s.gameObject.SetActive(false);
				}

				mPeople[nI] = new rTableGameListPeople();
				
				// MAXPeople picks the layout; only 5 and 7 fill the per-cell sprite slots, and
				// SetInfoAry later indexes those slots up to MAXPeople.
				int pMaxPeople = BaseUI.MAXPeople;
				if (pMaxPeople == 5){
					// The five-seat layout takes P01–P04 and S01–S04 for slots 0–3 and P07/S07 for
					// slot 4; FiveSeats[4] and SevenSeats[6] share the position (-3, -80).
					for (int j = 0; j < pMaxPeople-1 ; j++){
						string pPeople1 = "Table" + (nI + 1).ToString("D2") + "/People/P" + (j + 1).ToString("D2");
						mPeople[nI].NumPeople[j] = transform.Find(pPeople1).GetComponent<UISprite>();
						mPeople[nI].NumPeople[j].gameObject.SetActive(true);
						string pSeat1 = "Table" + (nI + 1).ToString("D2") + "/Seats/S" + (j + 1).ToString("D2");
						mPeople[nI].NumSeat[j] = transform.Find(pSeat1).GetComponent<UISprite>();
						mPeople[nI].NumSeat[j].gameObject.SetActive(true);
					}
					
					string pPeopleLast = "Table" + (nI + 1).ToString("D2") + "/People/P07";
					mPeople[nI].NumPeople[pMaxPeople-1] = transform.Find(pPeopleLast).GetComponent<UISprite>();
					mPeople[nI].NumPeople[pMaxPeople-1].gameObject.SetActive(true);
					string pSeatLast = "Table" + (nI + 1).ToString("D2") + "/Seats/S07";
					mPeople[nI].NumSeat[pMaxPeople-1] = transform.Find(pSeatLast).GetComponent<UISprite>();
					mPeople[nI].NumSeat[pMaxPeople-1].gameObject.SetActive(true);
					
					// Starting state of each slot: the empty-seat sprite visible and the person
					// sprite hidden; SetInfoAry flips these for each occupant.
					for(int i=0; i<pMaxPeople; i++){
						mPeople[nI].NumSeat[i].transform.localPosition = FiveSeats[i];
						mPeople[nI].NumSeat[i].enabled = true;
						mPeople[nI].NumPeople[i].transform.localPosition = FivePeople[i];
						mPeople[nI].NumPeople[i].enabled = false;
					}
				}
				else if(pMaxPeople == 7){
					
					for(int j = 0; j < pMaxPeople ; j++){
						
						string pPeople1 = "Table" + (nI + 1).ToString("D2") + "/People/P" + (j + 1).ToString("D2");
						mPeople[nI].NumPeople[j] = transform.Find(pPeople1).GetComponent<UISprite>();
						mPeople[nI].NumPeople[j].gameObject.SetActive(true);
						string pSeat1 = "Table" + (nI + 1).ToString("D2") + "/Seats/S" + (j + 1).ToString("D2");
						mPeople[nI].NumSeat[j] = transform.Find(pSeat1).GetComponent<UISprite>();
						mPeople[nI].NumSeat[j].gameObject.SetActive(true);
						
						mPeople[nI].NumSeat[j].transform.localPosition = SevenSeats[j];
						mPeople[nI].NumSeat[j].enabled = true;
						mPeople[nI].NumPeople[j].transform.localPosition = SevenPeople[j];
						mPeople[nI].NumPeople[j].enabled = false;
					}
				}
			}
		}
		if(mSelectFrameAry == null){
			mSelectFrameAry = new GameObject[_TABLE_GAME_NUM];
			for(int i=0; i<mSelectFrameAry.Length; i++){
				mSelectFrameAry[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/SelectFrame").gameObject;
				mSelectFrameAry[i].SetActive(false);
			}
		}
		if(mGameInfo == null){
			mGameInfo = new GameObject[_TABLE_GAME_NUM];
			for(int i=0; i<mGameInfo.Length; i++){
				mGameInfo[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/GameInfo").gameObject;
			}
		}

		if (mTableID == null) {
			int num = 2;//0, 1  十位數，個位數
			mTableID = new UISprite[_TABLE_GAME_NUM][];
			for(int i = 0; i< _TABLE_GAME_NUM; i++){
				mTableID[i] = new UISprite[num];
				for(int j=0; j<num; j++){
					mTableID[i][j] = transform.Find("Table" + (i + 1).ToString("D2") + "/GameInfo/TableID/" + j.ToString()).GetComponent<UISprite>();
				}
			}
		}

		// Only the jagged array is created here; its sprites are filled in the LVRule loop below,
		// so this block must run first.
		if (mLowestLV == null) {
			int num = 2;//0, 1  十位數，個位數
			mLowestLV = new UISprite[_TABLE_GAME_NUM][];
			for(int i=0; i<_TABLE_GAME_NUM; i++){
				mLowestLV[i] = new UISprite[num];
			}
		}

		// Each LVRule is found and its two Num digit sprites cached before the object is hidden.
		if(mLVRule == null){
			mLVRule = new GameObject[_TABLE_GAME_NUM];
			for(int i=0; i<mLVRule.Length; i++){
				mLVRule[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/GameInfo/LVRule").gameObject;
				for(int j=0; j<2; j++){
					mLowestLV[i][j] = mLVRule[i].transform.Find("Num/" + j.ToString()).GetComponent<UISprite>();
				}
				mLVRule[i].SetActive(false);
			}
		}
		if(mVIPRule == null){
			mVIPRule = new GameObject[_TABLE_GAME_NUM];
			for(int i=0; i<mLVRule.Length; i++){
				mVIPRule[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/GameInfo/VIPRule").gameObject;
				mVIPRule[i].SetActive(false);
			}
		}

		// Info panels start hidden; SetInfoAry shows them only for game types accepted by
		// CheckIsShowNewInfo.
		for(int i=0; i<mGameInfo.Length; i++){
			mGameInfo[i].SetActive(false);
			mLVRule[i].SetActive(false);
			mVIPRule[i].SetActive(false);
		}
	}

	/// <summary>
	/// Stores the array and refreshes each cell whose row is non-null; a null row leaves its cell
	/// as it was. Rows are matched to cells by index, so the array is expected to hold at most four
	/// entries.
	/// </summary>
	private void SetInfoAry(rTableGameInfo[] vInfoAry)
	{
		mInfoAry = vInfoAry;
		if(mInfoAry == null){
			return;
		}

		for(int i=0; i<mInfoAry.Length; i++){
			if(mInfoAry[i] != null){
				// TableID 0 marks an empty slot and hides its cell.
				if(mInfoAry[i].TableID == 0){
					mGameTableAry[i].SetActive(false);
				}else{
					mGameTableAry[i].SetActive(true);
					// Both click kinds pass the cell index i to DoShowConfirm.
					mUI.OnUIClick(mGameTableAry[i], DoShowConfirm, i);
					mUI.OnUIDoubleClick(mGameTableAry[i], DoShowConfirm, i);

					
					int pMaxPeople = BaseUI.MAXPeople;
					// Every slot is reset to an empty seat before occupants are marked, so a
					// reused cell does not keep the previous table's players.
					for (int j = 0; j < pMaxPeople; j++){
					 	mPeople[i].NumSeat[j].enabled = true;
						mPeople[i].NumPeople[j].enabled = false;
					}

					// The first NumPeople slots show a person, stopping at the table's MaxPeople;
					// e.g. NumPeople 3 with MaxPeople 5 fills slots 0–2 and leaves 3–4 as empty
					// seats.
					for (int j = 0; j < mInfoAry[i].NumPeople; j++){
						if (j >= mInfoAry[i].MaxPeople){
							break;
						}
						mPeople[i].NumSeat[j].enabled = false;
						mPeople[i].NumPeople[j].enabled = true;
					}

					if (CheckIsShowNewInfo()) {
						mGameInfo[i].SetActive(true);

						// Amounts of 1000 or more get a K suffix; with integer amounts 2500/1000
						// gives 2, so the label reads e.g. 500-2K and the remainder is dropped.
						string MinBetCoin = mInfoAry[i].MinBetCoin.ToString();
						string MaxBetCoin = mInfoAry[i].LimitMaxBet.ToString();
						if(mInfoAry[i].MinBetCoin>=1000){
							MinBetCoin = (mInfoAry[i].MinBetCoin/1000).ToString() + "K";
						}
						if(mInfoAry[i].LimitMaxBet >= 1000){
							MaxBetCoin = (mInfoAry[i].LimitMaxBet/1000).ToString() + "K";
						}
						mIDAry[i].text = MinBetCoin + "-" + MaxBetCoin;

						// The table number is drawn as two digit sprites and capped at 99: 47
						// gives PU2_04 and PU2_07, while 150 is shown as 99.
						byte num = mInfoAry[i].TableID;
						if(num > 99){num = 99;}

						//tableid
						mTableID[i][0].spriteName = "PU2_" + (num/10).ToString("D2");
						mTableID[i][1].spriteName = "PU2_" + (num%10).ToString("D2") ;

						//lowestLV or VIP
						if(mInfoAry[i].TableKind == 3)//VIP
						{
							// VIP tables (TableKind 3) show the VIP badge in place of the level
							// rule.
							mLVRule[i].SetActive(false);
							mVIPRule[i].SetActive(true);
						}
						else{
							mVIPRule[i].SetActive(false);
							mLVRule[i].SetActive(true);
							// Minimum level: below 10 it uses one sprite and clears the second,
							// e.g. 7 gives PU1_07; 10 or more is capped at 99 and split, e.g. 23
							// gives PU1_02 and PU1_03.
							ushort numInt = mInfoAry[i].LimitLevel;
							if(numInt<10)
							{
								mLowestLV[i][0].spriteName = "PU1_" + numInt.ToString("D2");
								mLowestLV[i][1].spriteName = null;
							}
							else{
								if(numInt>99)
									numInt = 99;
								mLowestLV[i][0].spriteName = "PU1_" + (numInt/10).ToString("D2");
								mLowestLV[i][1].spriteName = "PU1_" + (numInt%10).ToString("D2");
							}
						}
					}
					else{
						// Other game types show only the table number padded to three digits, e.g.
						// 7 becomes 007.
						mIDAry[i].text = mInfoAry[i].TableID.ToString("D3");
						mIDAry[i].fontSize = 44;
					}
				}
			}
		}
	}


	/// <summary>
	/// True for the five game types that use the detailed info panel (bet range, digit-sprite table
	/// number, level or VIP rule); every other type gets the plain number label.
	/// </summary>
	private bool CheckIsShowNewInfo()
	{
		if (BaseUI.GameType == (int)eGameType.Table_Long_Hu) {
			return true;
		}
		else if (BaseUI.GameType == (int)eGameType.Table_PaiGow) {
			return true;
		}
		else if (BaseUI.GameType == (int)eGameType.Table_Mahjong) {
			return true;
		}
		else if (BaseUI.GameType == (int)eGameType.Table_Slot_7) {
			return true;
		}
		else if (BaseUI.GameType == (int)eGameType.Table_Horse) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// When selected, caches the list's row array at its current SelectIndex, so the list must
	/// update SelectIndex before setting this true, as SetSelected does; deselecting drops the
	/// cache.
	/// </summary>
	public void SetIsSelect(bool vIsSelect)
	{
		mIsSelect = vIsSelect;
		if(vIsSelect){
			mRealInfoAry = ((OUITableGameList)mList).GetInfo<rTableGameInfo[]>(((OUITableGameList)mList).SelectIndex);

		}
		else{
			mRealInfoAry = null;
		}
	}

	/// <summary>
	/// Table ID of the cell last passed to DoShowConfirm, also copied to the list's SelectTableID.
	/// </summary>
	private ushort vTableID = 0;
	private byte mAbandonGameID = 0;
	
	/// <summary>
	/// vObject is the cell index 0–3 boxed as an int. Setting the list's Selected to this page runs
	/// SetIsSelect(true), which fills mRealInfoAry before the dialog opens; the same index is
	/// handed to the dialog and comes back to Button_Confirm or Button_Cancel.
	/// </summary>
	public void DoShowConfirm(object vObject)
	{
		int pGameType = ((OUITableGameList)mList).GameType;
		int pIndex = (int)vObject;
		
		vTableID = mInfoAry[pIndex].TableID;

		((OUITableGameList)mList).SelectTableID = vTableID;

		((OUITableGameList)mList).Selected = this;

		string pShowTitle = "";
		string pShowMsg = "";
		// Title and message come from the string table for each game type, with [FFFF00] as an
		// NGUI colour tag on the title; Horse and BaiRenNiuNiu use fixed text, and an unlisted
		// type keeps both strings empty.
		switch (pGameType)
		{
		case (int)eGameType.Table_Long_Hu:
			pShowTitle = "[FFFF00]" + Const_Common.GetDataString((int)eString_Base.表單桌子Long_Hu) + Const_Common.GetDataString((int)eStrTableOp.TitleTableInfo);
			pShowMsg =  Const_Common.GetDataString((int)eStrTableOp.TitleJoinTable) + Const_Common.GetDataString((int)eString_Base.表單桌子Long_Hu);
			break;
		case (int)eGameType.Table_Slot_7:
			pShowTitle = "[FFFF00]" + Const_Common.GetDataString((int)eString_Base.表單桌子Slot_7) + Const_Common.GetDataString((int)eStrTableOp.TitleTableInfo);
			pShowMsg =  Const_Common.GetDataString((int)eStrTableOp.TitleJoinTable) + Const_Common.GetDataString((int)eString_Base.表單桌子Slot_7);
			break;
		case (int)eGameType.Table_BaiRen:
			pShowTitle = "[FFFF00]" + Const_Common.GetDataString((int)eString_Base.表單桌子BaiRen) + Const_Common.GetDataString((int)eStrTableOp.TitleTableInfo);
			pShowMsg =  Const_Common.GetDataString((int)eStrTableOp.TitleJoinTable) + Const_Common.GetDataString((int)eString_Base.表單桌子BaiRen);
			break;
		case (int)eGameType.Table_PaiGow:
			pShowTitle = "[FFFF00]" + Const_Common.GetDataString((int)eString_Base.表單桌子PaiGow) + Const_Common.GetDataString((int)eStrTableOp.TitleTableInfo);
			pShowMsg =  Const_Common.GetDataString((int)eStrTableOp.TitleJoinTable) + Const_Common.GetDataString((int)eString_Base.表單桌子PaiGow);
			break;
		case (int)eGameType.Table_Bull_Bull:
			pShowTitle = "[FFFF00]" + Const_Common.GetDataString((int)eString_Base.表單桌子BullBull) + Const_Common.GetDataString((int)eStrTableOp.TitleTableInfo);
			pShowMsg =  Const_Common.GetDataString((int)eStrTableOp.TitleJoinTable) + Const_Common.GetDataString((int)eString_Base.表單桌子BullBull);
			break;
		case (int)eGameType.Table_Mahjong:
			pShowTitle = "[FFFF00]" + Const_Common.GetDataString((int)eString_Base.表單桌子Mahjong) + Const_Common.GetDataString((int)eStrTableOp.TitleTableInfo);
			pShowMsg =  Const_Common.GetDataString((int)eStrTableOp.TitleJoinTable) + Const_Common.GetDataString((int)eString_Base.表單桌子Mahjong);
			break;
		case (int)eGameType.Table_PDK:
			pShowTitle = "[FFFF00]" + Const_Common.GetDataString((int)eString_Base.表單桌子PDK) + Const_Common.GetDataString((int)eStrTableOp.TitleTableInfo);
			pShowMsg =  Const_Common.GetDataString((int)eStrTableOp.TitleJoinTable) + Const_Common.GetDataString((int)eString_Base.表單桌子PDK);
			break;

		case (int)eGameType.Table_Horse:
			pShowTitle = "[FFFF00]賽馬入桌";
			pShowMsg =  "是否要進入賽馬";
			break;

		case (int)eGameType.Table_BaiRenNiuNiu:
			pShowTitle = "[FFFF00]百人牛牛入桌";
			pShowMsg =  "是否要進入百人牛牛";
			break;
		}

		// The table number is appended through the MsgTableNumber format with three digits, e.g.
		// 12 becomes 012.
		pShowMsg += string.Format(Const_Common.GetDataString((int)eStrTableOp.MsgTableNumber), vTableID.ToString("000"));
		GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(pShowTitle, pShowMsg, pIndex, 
		                                                                        Button_Confirm, Button_Cancel, "", ""));

		return;
	}

	/// <summary>
	/// Same join path as Button_Confirm, reading the row from mRealInfoAry, but it leaves the
	/// dialog open.
	/// </summary>
	private void Button_IntoTable(object vObject)
	{
		int vIndex = (int)vObject;
		
		rTableGameInfo pTemp = mRealInfoAry[vIndex];

		int pGameType = ((OUITableGameList)mList).GameType;
		Send_IntoTable(pGameType, pTemp.TableID);
	}

	/// <summary>
	/// Sends a join request whose only payload is the table ID byte; nothing is sent when not
	/// logged in, when the game type or table ID is 0, or when the game type has no case below.
	/// </summary>
	private void Send_IntoTable(int vGameType, byte vTableID)
	{
		if (!GameInfo.RoleMgr.IsLogin) {
			return;
		}

		ByteArrayBuffer pBufWrite = new ByteArrayBuffer();
		if (vGameType == 0) {
			return;
		}
		if (vTableID == 0) {
			return;
		}
		pBufWrite.WriteByte(vTableID);
		// Each game type selects its own socket channel and join message ID; Horse takes its
		// message ID from its own send enum.
		switch (vGameType) {
		    case (int)eGameType.Table_Long_Hu:
			    GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_Long_Hu,
		                                (byte)eGameSend.Table_Long_Hu_Into, pBufWrite);
			    break;

		    case (int)eGameType.Table_Slot_7:
			    GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_Slot_7,
		                                (byte)eGameSend.Table_Slot_7_Into, pBufWrite);
			    break;

		    case (int)eGameType.Table_BaiRen:
			    GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_BaiRen,
		                                (byte)eGameSend.Table_BaiRen_Into, pBufWrite);
			    break;
		        case (int)eGameType.Table_PaiGow:
			    GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_Paigow,
			                                (byte)eGameSend.Table_Paigow_Into, pBufWrite);
			    break;
		    case (int)eGameType.Table_Bull_Bull:
			    GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_BullBull,
		                                (byte)eGameSend.Table_BullBull_Into, pBufWrite);
			    break;
		    case (int)eGameType.Table_Mahjong:
			    GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_Mahjong,
		                                (byte)eGameSend.Table_Mahjong_Into, pBufWrite);
			    break;
		    case (int)eGameType.Table_PDK:
			    GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_PDK,
		                                (byte)eGameSend.Table_PDK_Into, pBufWrite);
			    break;
		    case (int)eGameType.Table_Horse:
			    GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_Horse, (byte)eHORSE_GAME_SEND.eHorse_TableIn, pBufWrite);
				break;
		    case (int)eGameType.Table_BaiRenNiuNiu:
			    GameInfo.NetMgr.SendMessage((byte)eCGSocketMessage.eCGSocketMessage_Table_Niuniu,
		                                (byte)eGameSend.Table_Niuniu_Into, pBufWrite);
			    break;
		}
	}

	/// <summary>
	/// Looks up the row in mRealInfoAry by the cell index the dialog returns, sends the join
	/// request, then closes the dialog; the dialog closes even when Send_IntoTable sent nothing.
	/// </summary>
	private void Button_Confirm(object vObject)
	{
		int vIndex = (int)vObject;
		rTableGameInfo pTemp = mRealInfoAry[vIndex];
		
		// Send 進入桌子
		int pGameType = ((OUITableGameList)mList).GameType;
		Send_IntoTable(pGameType, pTemp.TableID);
		
		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
	}
	
	/// <summary>
	/// Closes the dialog and leaves the current selection and cached row in place.
	/// </summary>
	private void Button_Cancel(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
	}
}
