/*
 * Routes horse-race and little-game network messages to the matching window or to LittleGameMgr.
 * Each pass-through handler checks that its target exists and quietly drops the message if it does
 * not. The 040_018 and 041_005 handlers run coroutines through CoroutineMgr instead. Where a
 * window must exist before it can read the data, these coroutines open it and poll every frame
 * until it reports ready, then hand it the rest of the buffer.
 */
using UnityEngine;
using System.Collections;
using LanmeLor;
using LanmeLor.Memory;

public partial class TProtocolMgr
{
	public void Rcv_040_017(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace UIHorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (UIHorseRace == null)
			return;
		if (UIHorseRace.HorseRace == null)
			return;
		UIHorseRace.HorseRace.DoSetCoinData(vMsg);
	}

	public void Rcv_040_018(ByteArrayBuffer vMsg)
	{
		// The message is reshaped by ChangeTableMsg before Rcv_SelectRoomInfo sees it; 20 is
		// passed through unchanged.
		GameInfo.CoroutineMgr.StartCoroutine( Rcv_SelectRoomInfo( ChangeTableMsg(vMsg) , 20 ), null );
	}
	private ByteArrayBuffer ChangeTableMsg(ByteArrayBuffer vMsg)
	{
		// Builds a new buffer in another layout: it copies the first byte, skips the second, and
		// copies the count byte. For each entry it keeps only the status and writes the coins as
		// min, clean, next-rank, max. Every read must match the incoming layout, because one
		// miscounted field shifts all later ones.
		ByteArrayBuffer vData = new ByteArrayBuffer();
		vData.WriteByte( vMsg.ReadByte() );
		vMsg.ReadByte();
		int nInningType = vMsg.ReadByte();
		vData.WriteByte( (byte)nInningType );
		// A count of zero yields only the two header bytes.
		for (int i = 0 ; i < nInningType ; i++ )
		{
			vMsg.ReadByte();
			vMsg.ReadByte();
			byte nStatus = vMsg.ReadByte();
			vMsg.ReadUShort();
			int minCoin = vMsg.ReadInt();
			int maxCoin = vMsg.ReadInt();
			int cleanCoin = vMsg.ReadInt();
			int nextRankCoin = vMsg.ReadInt();

			vData.WriteByte( nStatus );
			vData.WriteInt( minCoin );
			vData.WriteInt( cleanCoin );		
			vData.WriteInt( nextRankCoin );
			vData.WriteInt( maxCoin );
		}
		return vData;
	}
	IEnumerator Rcv_HorseRaceGameInfo(ByteArrayBuffer vMsg)
	{
		// A zero result opens the select window if needed and waits for InitFinish before passing
		// on the remaining bytes.
		byte result = vMsg.ReadByte();
		if (result == 0)
		{
			TUI_HorseRaceSelect UIHorseSelect = (TUI_HorseRaceSelect)GameInfo.UIMgr.GetUI(eUI.HorseRaceSelect);
			if (UIHorseSelect == null)
			{
				GameInfo.UIMgr.OpenUI(eUI.HorseRaceSelect);
				while(true)
				{
					UIHorseSelect = (TUI_HorseRaceSelect)GameInfo.UIMgr.GetUI(eUI.HorseRaceSelect);
					if (UIHorseSelect != null  && UIHorseSelect.InitFinish)
						break;
					yield return new WaitForEndOfFrame();
				}
			}
			UIHorseSelect.Rcv_TableInfo(vMsg);
		}
		else
		{
			// An error text is shown only when the result indexes the table; with length 3, result
			// 3 shows nothing.
			if (result < Const_Common.TableGameErrMsg2.Length)
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_Common.TableGameErrMsg2[result]), null));
		}
	}

	public void Rcv_040_019(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace UIHorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (UIHorseRace == null)
			return;
		if (UIHorseRace.HorseRace == null)
			return;
		UIHorseRace.HorseRace.GameTable.SetLotteryRecord(vMsg);
	}

	public void Rcv_040_020(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace UIHorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (UIHorseRace == null)
			return;
		if (UIHorseRace.HorseRace == null)
			return;
		// This consumes the leading status byte, so Rcv_HorseRaceData gets only the bytes after
		// it.
		if (vMsg.ReadByte() == 0)
			UIHorseRace.Rcv_HorseRaceData(vMsg);
	}
	//轉轉樂
	public void Rcv_041_001(ByteArrayBuffer vMsg)
	{
		// Each 041 handler drops its message while LittleGameMgr is null.
		if (GameInfo.LittleGameMgr == null)
			return;
		GameInfo.LittleGameMgr.Rcv_DoInto(vMsg);
	}
	public void Rcv_041_002(ByteArrayBuffer vMsg)
	{
		if (GameInfo.LittleGameMgr == null)
			return;
		GameInfo.LittleGameMgr.Rcv_Quit(vMsg);
	}	
	public void Rcv_041_003(ByteArrayBuffer vMsg)
	{
		if (GameInfo.LittleGameMgr == null)
			return;
		GameInfo.LittleGameMgr.Rcv_Start(vMsg);
	}	
	public void Rcv_041_004(ByteArrayBuffer vMsg)
	{
		if (GameInfo.LittleGameMgr == null)
			return;
		GameInfo.LittleGameMgr.Rcv_DoChangePrize(vMsg);
	}	

	public void Rcv_041_005(ByteArrayBuffer vMsg)
	{
		GameInfo.CoroutineMgr.StartCoroutine( LittleGameTable(vMsg), null );
	}
	IEnumerator LittleGameTable(ByteArrayBuffer vMsg)
	{
		byte result = vMsg.ReadByte();
		// Any nonzero result ends the coroutine, showing a message only for codes that pass the
		// length check.
		if (result > 0)//err
		{
			if (result <= Const_Common.TableGameErrMsg2.Length)
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_Common.TableGameErrMsg1[result]), null));
			yield break;
		}
		else//ok
		{
			TUI_LittleGameList UIListLogic = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
			if (UIListLogic == null)
			{
				// A newly opened list gets the buffer at open time, so it is not sent to
				// Rcv_TableInfo again after the wait.
				GameInfo.UIMgr.OpenUI<ByteArrayBuffer>(eUI.LittleGameList, vMsg);
				while(true)
				{
					UIListLogic = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
					// An open list that is still loading textures takes nothing from this message.
					if (UIListLogic != null && UIListLogic.LoadTexEnd)
						break;
					yield return new WaitForEndOfFrame();
				}
			}
			// The open list takes the new table once it shows its first one.
			else if (UIListLogic.LoadTexEnd)
				yield return GameInfo.CoroutineMgr.StartCoroutine(UIListLogic.Rcv_TableInfo(vMsg), null);
		}
	}

	public void Rcv_041_006(ByteArrayBuffer vMsg)
	{
		if (GameInfo.LittleGameMgr == null)
			return;
		GameInfo.LittleGameMgr.Rcv_DoChangeCoin(vMsg);
	}		
}
