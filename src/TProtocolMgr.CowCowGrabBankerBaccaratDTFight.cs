/*
 * Routes incoming server messages for the CowCowTable, GrabBankerCow, Baccarat and DTFight games,
 * plus a few role updates, to the objects that handle them. Most public Rcv_xxx_yyy methods look
 * up their panel through GameInfo.UIMgr. If the panel or its inner game object is absent, they
 * return silently; otherwise they pass the ByteArrayBuffer on with a stage or game-kind tag.
 * Several replies begin with a response byte read here: zero means success, and other values index
 * Const_Common.TableGameErrMsg2 to show a message box. Table-opening replies run as coroutines on
 * GameInfo.CoroutineMgr, so they can open a panel and wait frames for it to finish initializing
 * before the rest of the buffer is parsed.
 */
#region

  using  UnityEngine;
using  System;
using  System.Collections;
using  System.Collections.Generic;
using  System.Net.Sockets;
using  LanmeLor;
using  LanmeLor.Memory;

#endregion

public partial class TProtocolMgr {
	/// <summary>
	/// 預約排隊回應
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_006(ByteArrayBuffer vMsg) {
		// The as cast yields null both when the CowCowTable panel is not open and when GetUI
		// returns another type, so the message is dropped without error; the same guard pair
		// recurs in every CowCowTable handler below.
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		// The buffer is handed over unread, so Rcv_Reservation parses it from its start.
		Todo.CowCowTable.Rcv_Reservation(vMsg);
	}

	/// <summary>
	/// 預約排隊列表
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_007(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		Todo.CowCowTable.Rcv_ReservationList(vMsg);
	}

	/// <summary>
	/// 遊戲階段 - 新局開始
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_008(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		// The new-game stage passes null instead of vMsg, so Rcv_TableStatus gets no body for
		// NewGame and any bytes in this message are ignored.
		Todo.CowCowTable.Rcv_TableStatus(eCowCowTableStatus.NewGame, null);
	}

	/// <summary>
	/// 遊戲階段 - 投注
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_009(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		// BeginBet, and Banlance below, forward the buffer because these stages carry data the
		// table parses.
		Todo.CowCowTable.Rcv_TableStatus(eCowCowTableStatus.BeginBet, vMsg);
	}

	/// <summary>
	/// 遊戲階段 - 發牌
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_010(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		Todo.CowCowTable.Rcv_TableStatus(eCowCowTableStatus.Banlance, vMsg);
	}

	/// <summary>
	/// 遊戲階段 - 大局結束
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_011(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		// EndGame, like NewGame, is signalled with a null body.
		Todo.CowCowTable.Rcv_TableStatus(eCowCowTableStatus.EndGame, null);
	}

	/// <summary>
	/// 顯示贏的籌碼.
	/// </summary>
	/// <param name="vMsg">V message.</param>
	public void Rcv_044_012(ByteArrayBuffer vMsg) {
		// This 044 message goes to the HundredTable panel rather than CowCowTable, and is tagged
		// with eHundredTable.CowCowTable so the shared Rcv_WinInfo knows which game's win data it
		// is reading.
		var Todo = GameInfo.UIMgr.GetUI(eUI.HundredTable) as TUI_HundredTable;
		if (Todo == null) return;
		if (Todo.HundredTable == null) return;
		Todo.HundredTable.Rcv_WinInfo(vMsg, eHundredTable.CowCowTable);
	}

	/// <summary>
	/// 再來一局投注結果
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_013(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		// The again-bet result is forwarded whole; nothing is read from it here.
		Todo.CowCowTable.Rcv_AgainBet(vMsg);
	}

	/// <summary>
	/// 有玩家投注. 
	/// </summary>
	/// <param name="vMsg">V message.</param>
	public void Rcv_044_021(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		// Messages 021 and 022 both report bets by players but go to different parsers,
		// Rcv_HigerPlayerBet here and Rcv_OtherPlayerBet below, so their bodies are read by
		// separate code.
		Todo.CowCowTable.Rcv_HigerPlayerBet(vMsg);
	}
	
	/// <summary>
	/// 有玩家投注
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_022(ByteArrayBuffer vMsg){
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		Todo.CowCowTable.Rcv_OtherPlayerBet(vMsg);
	}

	/// <summary>
	/// 上莊通知玩家
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_023(ByteArrayBuffer vMsg){
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		Todo.CowCowTable.Rcv_BankerCount(vMsg);
	}

	/// <summary>
	/// 得到玩家的名次
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_024(ByteArrayBuffer vMsg){
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		Todo.CowCowTable.Rcv_Rank(vMsg);
	}
	
	/// <summary>
	/// 得到玩家的上莊條件
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_044_025(ByteArrayBuffer vMsg){
		var Todo = GameInfo.UIMgr.GetUI(eUI.CowCowTable) as TUI_CowCowTable;
		if (Todo == null) return;
		if (Todo.CowCowTable == null) return;
		Todo.CowCowTable.Rcv_BankerInfo(vMsg);
	}

	//以下為搶莊牛牛專用
	/// <summary>
	/// 收到進桌資料
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_001(ByteArrayBuffer vMsg) {
		// Entry into a GrabBankerCow table is parsed by the shared Rcv_IntoTableInfo, keyed by the
		// game-kind integer; the Baccarat and DragonTiger entry messages use it the same way.
		Rcv_IntoTableInfo(vMsg, (int)Const_Common.eGameKind.GrabBankerCow);
	}

	/// <summary>
	/// 放棄此局遊戲
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_002(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (Todo == null) return;
		if (Todo.GrabBankerCow == null) return;
		// A quit reply is acted on only while GrabBankerCow.ReadyExit is set; otherwise it is
		// discarded before Rcv_Quit runs and before the log line.
		if (!Todo.GrabBankerCow.ReadyExit) return;
		Todo.GrabBankerCow.Rcv_Quit(vMsg);
		Debug.Log("045_002");
	}

	/// <summary>
	/// 搶莊倍率結果
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_003(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (Todo == null) return;
		if (Todo.GrabBankerCow == null) return;
		Todo.GrabBankerCow.Rcv_GrabBankerRateResult(vMsg);
		// The Debug.Log lines only trace which message arrived; some GrabBankerCow handlers log
		// and others do not.
		Debug.Log("045_003");
	}

	/// <summary>
	/// 下注倍率結果
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_004(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (Todo == null) return;
		if (Todo.GrabBankerCow == null) return;
		Todo.GrabBankerCow.Rcv_BetRate(vMsg);
		Debug.Log("045_004");
	}

	/// <summary>
	/// 閒家選牌結果
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_005(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (Todo == null) return;
		if (Todo.GrabBankerCow == null) return;
		Todo.GrabBankerCow.Rcv_SelectCard(vMsg);
		Debug.Log("045_005");
	}
    
	/// <summary>
	/// 遊戲階段 - 新局開始
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_006(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (Todo == null) return;
		if (Todo.GrabBankerCow == null) return;
		Todo.GrabBankerCow.Rcv_DoNewGame(vMsg);
		Debug.Log("045_006");
	}

	/// <summary>
	/// 得到玩家的可選則倍率
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_007(ByteArrayBuffer vMsg) {
		var GamePanel = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (GamePanel == null) return;
		if (GamePanel.GrabBankerCow == null) return;
		GamePanel.GrabBankerCow.Rcv_GrabBankerRate(vMsg);
		Debug.Log("045_007");
	}

	/// <summary>
	/// 得到玩家的投注按鈕
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_008(ByteArrayBuffer vMsg) {
		var GamePanel = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (GamePanel == null) return;
		if (GamePanel.GrabBankerCow == null) return;
		GamePanel.GrabBankerCow.Rcv_SetPlayerBetButton(vMsg);
	}
	
	/// <summary>
	/// 發牌開始
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_009(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (Todo == null) return;
		if (Todo.GrabBankerCow == null) return;
		// Rcv_SendCard takes no argument, so any body of 045_009 is left unread.
		Todo.GrabBankerCow.Rcv_SendCard();
		Debug.Log("045_009");
	}

	/// <summary>
	/// 得到玩家的牌型
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_010(ByteArrayBuffer vMsg) {
		var GamePanel = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (GamePanel == null) return;
		if (GamePanel.GrabBankerCow == null) return;
		GamePanel.GrabBankerCow.Rcv_CardKind(vMsg);
	}

	/// <summary>
	/// 牌局結算
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_011(ByteArrayBuffer vMsg) {
		var GamePanel = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (GamePanel == null) return;
		if (GamePanel.GrabBankerCow == null) return;
		// Rcv_Banlance is an enumerator, so settlement runs through GameInfo.CoroutineMgr and may
		// span several frames; this handler returns as soon as the coroutine starts, before
		// settlement finishes.
		GameInfo.CoroutineMgr.StartCoroutine(GamePanel.GrabBankerCow.Rcv_Banlance(vMsg));
	}

	/// <summary>
	/// 遊戲結束
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_012(ByteArrayBuffer vMsg) {
		var GamePanel = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (GamePanel == null) return;
		if (GamePanel.GrabBankerCow == null) return;
		GamePanel.GrabBankerCow.Rcv_EndGame(vMsg);
	}

	/// <summary>
	/// 有玩家搶莊倍率
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_013(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (Todo == null) return;
		if (Todo.GrabBankerCow == null) return;
		Todo.GrabBankerCow.Rcv_OtherPlayerGrabBankerRate(vMsg);
	}

	/// <summary>
	/// 有玩家選擇倍率
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_014(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (Todo == null) return;
		if (Todo.GrabBankerCow == null) return;
		Todo.GrabBankerCow.Rcv_OtherPlayerBetRate(vMsg);
		Debug.Log("045_014");
	}

	/// <summary>
	/// 額滿配桌開局
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_015(ByteArrayBuffer vMsg) {
		var Todo = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (Todo == null) return;
		if (Todo.GrabBankerCow == null) return;
		// Matching start and matching cancel (016) are separate messages; both forward the buffer
		// unread.
		Todo.GrabBankerCow.Rcv_StartMatchingTable(vMsg);
		Debug.Log("045_015");
	}

	/// <summary>
	/// 取消配桌
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_016(ByteArrayBuffer vMsg) {
		var GamePanel = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (GamePanel == null) return;
		if (GamePanel.GrabBankerCow == null) return;
		GamePanel.GrabBankerCow.Rcv_CancelMatchingTable(vMsg);
	}

	/// <summary>
	///  收到進桌位置資料
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_017(ByteArrayBuffer vMsg) {
		// Room-selection info is parsed in Rcv_SelectRoomInfo, started as a coroutine with
		// GrabBankerCow as the game kind.
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_SelectRoomInfo(vMsg, (int)Const_Common.eGameKind.GrabBankerCow));
	}

	/// <summary>
	/// 玩家無花牌
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_018(ByteArrayBuffer vMsg) {
		var GamePanel = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (GamePanel == null) return;
		if (GamePanel.GrabBankerCow == null) return;
		GamePanel.GrabBankerCow.Rcv_CardCompareOK(vMsg);
	}

	/// <summary>
	/// 玩家的GB值，左範圍0~1
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_045_019(ByteArrayBuffer vMsg) {
		var GamePanel = GameInfo.UIMgr.GetUI(eUI.GrabBankerCow) as TUI_GrabBankerCow;
		if (GamePanel == null) return;
		if (GamePanel.GrabBankerCow == null) return;
		// The buffer is only forwarded; no range is checked here.
		GamePanel.GrabBankerCow.Rcv_PlayerGB(vMsg);
	}

	/// <summary>
	/// Parses a room-selection reply and either opens the SelectRoom UI with the parsed data or
	/// shows an error message. The wire order is: a response byte, a table-count byte, then for
	/// each table a kind byte, a minimum-coin int and a base-bet int. For GrabBanker or ShowHand
	/// kinds, two further ints follow for max bet and max coin. It never yields before yield break,
	/// so all of its work runs on the coroutine's first step.
	/// </summary>
	IEnumerator Rcv_SelectRoomInfo(ByteArrayBuffer vMsg, int vGameKind) {
		byte RespCode = vMsg.ReadByte();
		if (RespCode == 0) {
			// TableCount is one byte, so there are at most 255 entries; a count of zero opens
			// SelectRoom with empty arrays.
			byte TableCount = vMsg.ReadByte();
			rSelectRoom AreasMaxPlayer = new rSelectRoom(TableCount);
			rSelectRoomData[] RoomData = new rSelectRoomData[TableCount];
			for (int i = 0; i < TableCount; i++) {
				RoomData[i] = new rSelectRoomData();
				 RoomData[i].TableKind = vMsg.ReadByte();
				 RoomData[i].LimitMinCoin = vMsg.ReadInt();
				 RoomData[i].BaseBet = vMsg.ReadInt();
				 // Example: with TableCount 2 and vGameKind GrabBanker, the loop reads byte, int,
				 // int, int, int twice, ten values in all. For a kind not listed here it reads
				 // byte, int, int twice, six values, and MaxBet and LimitMaxCoin are not set from
				 // the buffer.
				 switch (vGameKind) {
					 case (int)Const_Common.eGameKind.GrabBanker:
					 case (int)Const_Common.eGameKind.ShowHand:
						RoomData[i].MaxBet     = vMsg.ReadInt();
					    RoomData[i].LimitMaxCoin  = vMsg.ReadInt();
						break;
				 }
			}

			// rSelectRoom is sized with TableCount in its constructor, then given the game kind
			// and the parsed array before being passed as OpenUI's argument.
			AreasMaxPlayer.GameKind = vGameKind;
			AreasMaxPlayer.RoomData = RoomData;
			GameInfo.UIMgr.OpenUI(eUI.SelectRoom, AreasMaxPlayer);
		} else {
			// Code 0 is success, so only codes from 1 reach this table, and a code at or past
			// TableGameErrMsg2.Length shows nothing. Example: with four entries, codes 1 to 3 show
			// a message box and code 4 or higher is silently ignored.
			if (RespCode < Const_Common.TableGameErrMsg2.Length) {
				GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg("",
				Const_Common.GetDataString(Const_Common.TableGameErrMsg2[RespCode])));
			}
		}
		yield break;
	}


			
	/// <summary>
	/// 收到進桌資料
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_001(ByteArrayBuffer vMsg) {
		Rcv_IntoTableInfo(vMsg, (int)Const_Common.eGameKind.BaccaratTable);
	}

	/// <summary>
	/// 離開遊戲,需等本局結束後才能離開
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_002(ByteArrayBuffer vMsg) {
		// The Baccarat handlers check both the TUI_Baccarat panel and its BCT object before
		// forwarding, the same drop-on-missing rule as above.
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
		if (BctPanel == null) return;
		if (BctPanel.BCT == null) return ;
        BctPanel.BCT.Rcv_Quit(vMsg);
	}

	/// <summary>
	/// 下注結果
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_003(ByteArrayBuffer vMsg) {
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
		if (BctPanel == null) return;
		if (BctPanel.BCT == null) return;
        BctPanel.BCT.Rcv_DoBet(vMsg);
	}

	/// <summary>
	/// 遊戲百家樂桌
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_004(ByteArrayBuffer vMsg) {
		// The table reply is handled in a coroutine because it may need to open BaccaratTable and
		// wait for it.
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_BaccaratTable(vMsg));
		

	}
	
	/// <summary>
	/// Reads the response byte. On success it makes sure the BaccaratTable panel exists and has
	/// finished initializing, then starts the panel's RcvTableInfo on the rest of the buffer. On
	/// failure it shows the mapped error text. Rcv_DTFTable below follows the same steps with the
	/// DragonTiger game kind.
	/// </summary>
	IEnumerator Rcv_BaccaratTable(ByteArrayBuffer vMsg) {
		byte RespCode = vMsg.ReadByte();
		if (RespCode == 0) {
			var Panel = GameInfo.UIMgr.GetUI(eUI.BaccaratTable) as TUI_BaccaratTable;
			if (Panel == null) {
				// The panel is opened with the BaccaratTable game kind as its argument; OpenUI
				// alone does not make it ready, hence the wait below.
				GameInfo.UIMgr.OpenUI(eUI.BaccaratTable, (int)Const_Common.eGameKind.BaccaratTable);
				// Polls once per frame, waiting for end of frame, until GetUI returns the panel
				// and InitFinish is true; it loops for as long as that takes.
				while (true) {
					Panel = GameInfo.UIMgr.GetUI(eUI.BaccaratTable) as TUI_BaccaratTable;
					if (Panel != null && Panel.InitFinish)
						break;
					yield return new WaitForEndOfFrame();
				}
			}
			// vMsg has already had its response byte consumed, so RcvTableInfo reads the table
			// data that follows. If the panel was already open, no wait happens and InitFinish is
			// not checked.
			GameInfo.CoroutineMgr.StartCoroutine(Panel.RcvTableInfo(vMsg));
		} else {
			if (RespCode < Const_Common.TableGameErrMsg2.Length) {
				GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg("",
				Const_Common.GetDataString(Const_Common.TableGameErrMsg2[RespCode])));
			}
		}
	}

	/// <summary>
	/// 收到玩家資訊
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_005(ByteArrayBuffer vMsg) {
		
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
		if (BctPanel == null) return;
		if (BctPanel.BCT == null) return;
        BctPanel.BCT.Rcv_GetPlayerInfo(vMsg);

	}

	/// <summary>
	/// 遊戲階段 - 新局開始
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_006(ByteArrayBuffer vMsg) {
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
		if (BctPanel == null) return;
		if (BctPanel.BCT == null) return;
        // Each Baccarat stage handler calls Rcv_HBGameStage with the matching eHBActionKind, the
        // full buffer and 0 as the third argument, started as a coroutine so the stage can play
        // out over frames.
        GameInfo.CoroutineMgr.StartCoroutine(BctPanel.BCT.Rcv_HBGameStage(Const_Baccarat.eHBActionKind.HBActionKind_NewGame, vMsg, 0));
		

	}

	/// <summary>
	/// 遊戲階段 - 投注
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_007(ByteArrayBuffer vMsg) {
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
		if (BctPanel == null) return;
		if (BctPanel.BCT == null) return;
        GameInfo.CoroutineMgr.StartCoroutine(BctPanel.BCT.Rcv_HBGameStage(Const_Baccarat.eHBActionKind.HBActionKind_BeginBet, vMsg, 0));
	}

	/// <summary>
	/// 遊戲階段 - 開牌
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_008(ByteArrayBuffer vMsg) {
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
		if (BctPanel == null) return;
		if (BctPanel.BCT == null) return;
        GameInfo.CoroutineMgr.StartCoroutine(BctPanel.BCT.Rcv_HBGameStage(Const_Baccarat.eHBActionKind.HBActionKind_Result, vMsg, 0));
	}

	/// <summary>
	/// 遊戲階段 - 大局結束
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_009(ByteArrayBuffer vMsg) {
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
		if (BctPanel == null) return;
		if (BctPanel.BCT == null) return;
        GameInfo.CoroutineMgr.StartCoroutine(BctPanel.BCT.Rcv_HBGameStage(Const_Baccarat.eHBActionKind.HBActionKind_EndGame, vMsg, 0));
	}

	/// <summary>
	/// 遊戲階段 - 洗牌
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_010(ByteArrayBuffer vMsg) {
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
		if (BctPanel == null) return;
		if (BctPanel.BCT == null) return;
        GameInfo.CoroutineMgr.StartCoroutine(BctPanel.BCT.Rcv_HBGameStage(Const_Baccarat.eHBActionKind.HBActionKind_Shuffle, vMsg, 0));
	}

	/// <summary>
	/// 遊戲牌路表新局開始
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_011(ByteArrayBuffer vMsg) {
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.BaccaratTable) as TUI_BaccaratTable;
		if (BctPanel == null) return;
		// Unlike the stage handlers, this one looks up the BaccaratTable panel, not Baccarat, and
		// reads the response byte itself. Only a zero code passes the remaining buffer to
		// RefreshPrizeData; any other code is written to GameInfo.DebugMsg.
		byte RespCode = vMsg.ReadByte();
		if(RespCode==0)BctPanel.RefreshPrizeData(vMsg);
        else GameInfo.DebugMsg("046_011 Error :" + RespCode);

	}

	/// <summary>
	/// 投注超過押注限紅
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_012(ByteArrayBuffer vMsg) {
		
	}

	/// <summary>
	/// 有玩家投注
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_046_021(ByteArrayBuffer vMsg) {
		var BctPanel = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;
		if (BctPanel == null) return;
		if (BctPanel.BCT == null) return;
        BctPanel.BCT.Rcv_OtherPlayerBet(vMsg);
	}
			


	/// <summary>
	/// 收到進桌資料
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_001(ByteArrayBuffer vMsg) {
		// DragonTiger table entry shares Rcv_IntoTableInfo with the other games, differing only in
		// the kind passed.
		Rcv_IntoTableInfo(vMsg, (int)Const_Common.eGameKind.DragonTiger);
	}

	/// <summary>
	/// 離開遊戲,需等本局結束後才能離開
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_002(ByteArrayBuffer vMsg) {
		// The DTFight handlers guard on the TUI_DTFight panel and its DTF object in the same way
		// the Baccarat ones guard on BCT.
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;
		if (DtfPanel == null) return;
		if (DtfPanel.DTF == null) return ;
        DtfPanel.DTF.Rcv_Quit(vMsg);
	}

	/// <summary>
	/// 下注結果
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_003(ByteArrayBuffer vMsg) {
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;
		if (DtfPanel == null) return;
		if (DtfPanel.DTF == null) return;
        DtfPanel.DTF.Rcv_DoBet(vMsg);
	}

	/// <summary>
	/// 龙虎斗遊戲桌
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_004(ByteArrayBuffer vMsg) {
		
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_DTFTable(vMsg));
	}
	
	/// <summary>
	/// Opens eUI.BaccaratTable with the DragonTiger kind as its argument, so the one BaccaratTable
	/// panel type is used for both games. A BaccaratTable panel that is already open is reused as
	/// is, whatever kind it was opened with.
	/// </summary>
	IEnumerator Rcv_DTFTable(ByteArrayBuffer vMsg) {
		byte RespCode = vMsg.ReadByte();
		if (RespCode == 0) {
			var Panel = GameInfo.UIMgr.GetUI(eUI.BaccaratTable) as TUI_BaccaratTable;
			if (Panel == null) {
				GameInfo.UIMgr.OpenUI(eUI.BaccaratTable, (int)Const_Common.eGameKind.DragonTiger);
				while (true) {
					Panel = GameInfo.UIMgr.GetUI(eUI.BaccaratTable) as TUI_BaccaratTable;
					if (Panel != null && Panel.InitFinish)
						break;
					yield return new WaitForEndOfFrame();
				}
			}
			GameInfo.CoroutineMgr.StartCoroutine(Panel.RcvTableInfo(vMsg));
		} else {
			if (RespCode < Const_Common.TableGameErrMsg2.Length) {
				GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg("",
				Const_Common.GetDataString(Const_Common.TableGameErrMsg2[RespCode])));
			}
		}
	}

	/// <summary>
	/// 收到玩家資訊
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_005(ByteArrayBuffer vMsg) {
		
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;
		if (DtfPanel == null) return;
		if (DtfPanel.DTF == null) return;
        DtfPanel.DTF.Rcv_GetPlayerInfo(vMsg);

	}

	/// <summary>
	/// 遊戲階段 - 新局開始
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_006(ByteArrayBuffer vMsg) {
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;
		if (DtfPanel == null) return;
		if (DtfPanel.DTF == null) return;
        // The DTFight stages mirror Baccarat's: each passes its eDTFActionKind, the buffer and 0
        // to Rcv_GameStage as a coroutine.
        GameInfo.CoroutineMgr.StartCoroutine(DtfPanel.DTF.Rcv_GameStage(Const_DTFight.eDTFActionKind.DTFActionKind_NewGame, vMsg, 0));
		

	}

	/// <summary>
	/// 遊戲階段 - 投注
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_007(ByteArrayBuffer vMsg) {
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;
		if (DtfPanel == null) return;
		if (DtfPanel.DTF == null) return;
        GameInfo.CoroutineMgr.StartCoroutine(DtfPanel.DTF.Rcv_GameStage(Const_DTFight.eDTFActionKind.DTFActionKind_BeginBet, vMsg, 0));
	}

	/// <summary>
	/// 遊戲階段 - 開牌
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_008(ByteArrayBuffer vMsg) {
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;
		if (DtfPanel == null) return;
		if (DtfPanel.DTF == null) return;
        GameInfo.CoroutineMgr.StartCoroutine(DtfPanel.DTF.Rcv_GameStage(Const_DTFight.eDTFActionKind.DTFActionKind_Result, vMsg, 0));
	}

	/// <summary>
	/// 遊戲階段 - 大局結束
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_009(ByteArrayBuffer vMsg) {
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;
		if (DtfPanel == null) return;
		if (DtfPanel.DTF == null) return;
        GameInfo.CoroutineMgr.StartCoroutine(DtfPanel.DTF.Rcv_GameStage(Const_DTFight.eDTFActionKind.DTFActionKind_EndGame, vMsg, 0));
	}

	/// <summary>
	/// 遊戲階段 - 洗牌
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_010(ByteArrayBuffer vMsg) {
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;
		if (DtfPanel == null) return;
		if (DtfPanel.DTF == null) return;
        GameInfo.CoroutineMgr.StartCoroutine(DtfPanel.DTF.Rcv_GameStage(Const_DTFight.eDTFActionKind.DTFActionKind_Shuffle, vMsg, 0));
	}

	/// <summary>
	/// 遊戲牌路表新局開始
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_011(ByteArrayBuffer vMsg) {
		// The DragonTiger road-map update also goes to the BaccaratTable panel, with the same
		// response-byte rule as 046_011.
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.BaccaratTable) as TUI_BaccaratTable;
		if (DtfPanel == null) return;
		byte RespCode = vMsg.ReadByte();
		if(RespCode==0)DtfPanel.RefreshPrizeData(vMsg);
        else GameInfo.DebugMsg("047_011 Error :" + RespCode);
	}

	/// <summary>
	/// 投注超過押注限紅
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_012(ByteArrayBuffer vMsg) {
		
	}

	/// <summary>
	/// 有玩家投注
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_047_021(ByteArrayBuffer vMsg) {
		var DtfPanel = GameInfo.UIMgr.GetUI(eUI.DTFight) as TUI_DTFight;
		if (DtfPanel == null) return;
		if (DtfPanel.DTF == null) return;
        DtfPanel.DTF.Rcv_OtherPlayerBet(vMsg);
	}
		
	/// <summary>
	/// Uses the same open-and-wait flow as Rcv_BaccaratTable, but for the HundredTable panel, which
	/// is opened with no argument. Rcv_TableInfo is then started with the eHundredTable kind passed
	/// in, and a nonzero response code maps to TableGameErrMsg2 as above.
	/// </summary>
	IEnumerator Rcv_HundredTableInfo(ByteArrayBuffer vMsg, eHundredTable vTableKind) {
		byte RespCode = vMsg.ReadByte();
		if(RespCode == 0) {
			var Panel = GameInfo.UIMgr.GetUI(eUI.HundredTable) as TUI_HundredTable;
			if(Panel == null) {
				GameInfo.UIMgr.OpenUI(eUI.HundredTable);
				while(true) {
					Panel = GameInfo.UIMgr.GetUI(eUI.HundredTable) as TUI_HundredTable;
					if(Panel != null && Panel.InitFinish)
						break;
					yield return new WaitForEndOfFrame();
				}
			}
			GameInfo.CoroutineMgr.StartCoroutine(Panel.Rcv_TableInfo(vMsg, vTableKind));
		} else {
            if (RespCode < Const_Common.TableGameErrMsg2.Length) {
                GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg("",
                Const_Common.GetDataString(Const_Common.TableGameErrMsg2[RespCode])));
            }
		}				
	}

	/// <summary>
	/// 得到玩家的服勤時間戳記
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_248_001(ByteArrayBuffer vMsg) {
		// Both duty-timestamp messages go through Update_EffortMark, and the flag 0x01 here versus
		// 0x02 below is the only difference between the two handlers.
		GameInfo.RoleMgr.Update_EffortMark(vMsg, 0x01);
	}

	/// <summary>
	/// 更新玩家的服勤時間戳記
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_248_002(ByteArrayBuffer vMsg) {
					
		GameInfo.RoleMgr.Update_EffortMark(vMsg, 0x02);

	}

	/// <summary>
	/// 62.收到遊戲幣轉換免費籌碼
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_248_003(ByteArrayBuffer vMsg) {
		// Two bytes are read in this order, change count and then reward kind, and are passed as
		// separate values rather than as the buffer.
		Byte changeCount = vMsg.ReadByte();
		Byte moneyRewardKind = vMsg.ReadByte();
		GameInfo.RoleMgr.Rcv_ChangeItem(changeCount, moneyRewardKind);
	}
}
