/*
 * Handles incoming server messages for several mini-games: a flower slot, a scratch card, a
 * treasure slot, a myth slot, a SanGo slot, bingo and a south slot. Each handler gets one
 * ByteArrayBuffer. Many first read a one-byte result code, where 0 means success. A handler then
 * finds the open screen through GameInfo.UIMgr.GetUI, casts it, and passes the rest of the buffer
 * to that screen or to its Slot or Bingo object. When the screen or its game object is absent, the
 * message is dropped without a log. Nonzero codes either open a message box built from
 * Const_Common.GetDataString or go to GameInfo.DebugMsg. A few handlers also write shared state
 * such as GameInfo.GameMgr.LastGame and TemporaryData.mSlotExRate.
 */
using LanmeLor.Memory;
using UnityEngine;

public partial class TProtocolMgr
{
	public void Rcv_024_005(ByteArrayBuffer vMsg)
	{
		// The result byte is consumed first, so on success Rcv_Startup starts reading just after
		// it.
		byte b = vMsg.ReadByte();
		// A null from GetUI casts to null, and the check below ends the handler in that case.
		TUI_FlowerSlot tui_FlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (tui_FlowerSlot == null)
		{
			return;
		}
		if (tui_FlowerSlot.Slot == null)
		{
			return;
		}
		// Only codes 9, 8 and 3 get extra handling; every other nonzero code is just logged and
		// the buffer is left unread.
		if (b != 0)
		{
			GameInfo.DebugMsg("Rcv 024 005 Err: " + b);
			if (b == 9)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60011), null));
			}
			else if (b == 8)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009), null));
				// Status is assigned after DoSetStopAuto, so the slot ends in BET whatever
				// DoSetStopAuto set.
				tui_FlowerSlot.Slot.DoSetStopAuto();
				tui_FlowerSlot.Slot.Status = eFlowerStatus.BET;
			}
			else if (b == 3)
			{
				// Code 3 opens no message box; the slot sends a supply stopdown request instead.
				tui_FlowerSlot.Slot.Send_SupplyStopdown();
			}
			return;
		}
		tui_FlowerSlot.Slot.Rcv_Startup(vMsg);
	}

	public void Rcv_024_006(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_FlowerSlot tui_FlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (tui_FlowerSlot == null)
		{
			return;
		}
		if (tui_FlowerSlot.Slot == null)
		{
			return;
		}
		// Code 1 shows message 60012. Any other nonzero code is ignored, even in the debug log.
		if (b == 0)
		{
			tui_FlowerSlot.Slot.Rcv_Stopdown(vMsg);
			return;
		}
		if (b == 1)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60012), null));
		}
	}

	public void Rcv_024_007(ByteArrayBuffer vMsg)
	{
		// This message has no result byte, so Rcv_ChangeCoin reads the buffer from its start.
		TUI_FlowerSlot tui_FlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (tui_FlowerSlot == null)
		{
			return;
		}
		if (tui_FlowerSlot.Slot == null)
		{
			return;
		}
		tui_FlowerSlot.Slot.Rcv_ChangeCoin(vMsg);
	}

	private void Rcv_024_008(ByteArrayBuffer vMsg)
	{
		TUI_FlowerSlot tui_FlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (tui_FlowerSlot == null)
		{
			return;
		}
		if (tui_FlowerSlot.Slot == null)
		{
			return;
		}
		// The buffer goes to Rcv_GetPrizeMoney unread, with no status byte checked here.
		tui_FlowerSlot.Slot.Rcv_GetPrizeMoney(vMsg);
	}

	public void Rcv_024_009(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_FlowerSlot tui_FlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (tui_FlowerSlot == null)
		{
			return;
		}
		if (tui_FlowerSlot.Slot == null)
		{
			return;
		}
		// On 0, Rcv_Keep reads from the byte after the result; failures are only logged.
		if (b == 0)
		{
			tui_FlowerSlot.Slot.Rcv_Keep(vMsg);
			return;
		}
		GameInfo.DebugMsg("Rcv 024 009 Err: " + b);
	}

	public void Rcv_024_010(ByteArrayBuffer vMsg)
	{
		// The result is checked before the screen lookup, and a nonzero code returns with no log
		// or message.
		if (vMsg.ReadByte() != 0)
		{
			return;
		}
		TUI_FlowerSlot tui_FlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (tui_FlowerSlot == null)
		{
			return;
		}
		if (tui_FlowerSlot.Slot == null)
		{
			return;
		}
		// DoInto reads the buffer positioned after the result byte.
		tui_FlowerSlot.Slot.DoInto(vMsg);
		Debug.Log("Enter Slot OK");
	}

	public void Rcv_024_017(ByteArrayBuffer vMsg)
	{
		TUI_FlowerSlot tui_FlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (tui_FlowerSlot == null)
		{
			return;
		}
		if (tui_FlowerSlot.Slot == null)
		{
			return;
		}
		// Rcv_UpdataSlotData gets the whole buffer, as there is no leading status here.
		tui_FlowerSlot.Slot.Rcv_UpdataSlotData(vMsg);
	}

	public void Rcv_025_001(ByteArrayBuffer vMsg)
	{
		// The buffer is handed unread to OpenUI as the scratch selection screen's data.
		GameInfo.UIMgr.OpenUI<ByteArrayBuffer>(eUI.ScratchSelect, vMsg);
	}

	public void Rcv_025_002(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			// On success the selection screen decides the path: if it is open, the game is entered
			// fresh; otherwise an already open Scratch screen is refreshed.
			TUI_ScratchSelect tui_ScratchSelect = (TUI_ScratchSelect)GameInfo.UIMgr.GetUI(eUI.ScratchSelect);
			if (tui_ScratchSelect != null)
			{
				// Info is taken from the selection screen before ResetALL runs. The buffer, now
				// past the result byte, is attached as Msg for the Scratch screen to read.
				rLuckyCardSaleInfoType rData = tui_ScratchSelect.Info;
				rData.Msg = vMsg;
				GameInfo.UIMgr.ResetALL(0, eUI.None);
				// LastGame is set to 14 between the reset and the opening of the Scratch screen.
				GameInfo.GameMgr.LastGame = 14;
				GameInfo.UIMgr.OpenUI<rLuckyCardSaleInfoType>(eUI.Scratch, rData);
				GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
				Const_Common.SetTopBarIcon(1);
			}
			else
			{
				TUI_Scratch tui_Scratch = (TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch);
				if (tui_Scratch != null)
				{
					// GetScratchInfo reads the buffer before ResetTex2d runs.
					tui_Scratch.OUIScratch.GetScratchInfo(vMsg);
					tui_Scratch.OUIScratch.ResetTex2d();
				}
				// The money label is refreshed from RoleMgr.GMoney, not from anything in the
				// buffer.
				UILabel component = tui_Scratch.FindChild("Panel_Scratch/InfoContainer/Money/MoneyValue").GetComponent<UILabel>();
				int gMoney = GameInfo.RoleMgr.GMoney;
				component.text = gMoney.ToString();
			}
		}
		else
		{
			// The error code goes to whichever of the two screens is open, with the selection
			// screen checked first.
			TUI_ScratchSelect tui_ScratchSelect2 = (TUI_ScratchSelect)GameInfo.UIMgr.GetUI(eUI.ScratchSelect);
			if (tui_ScratchSelect2 != null)
			{
				tui_ScratchSelect2.ErrorMsg(b);
			}
			else
			{
				TUI_Scratch tui_Scratch2 = (TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch);
				tui_Scratch2.OUIScratch.ErrorMsg(b);
			}
		}
	}

	public void Rcv_025_003(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			// On success only the money label is refreshed from RoleMgr.GMoney; nothing after the
			// result byte is read.
			TUI_Scratch tui_Scratch = (TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch);
			UILabel component = tui_Scratch.FindChild("Panel_Scratch/InfoContainer/Money/MoneyValue").GetComponent<UILabel>();
			int gMoney = GameInfo.RoleMgr.GMoney;
			component.text = gMoney.ToString();
		}
		else
		{
			GameInfo.DebugMsg("Rcv 025 003 Err: " + b);
		}
	}

	public void Rcv_026_004(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_TreasureSlot tui_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (tui_TreasureSlot == null)
		{
			return;
		}
		if (tui_TreasureSlot.Slot == null)
		{
			return;
		}
		// Rcv_Quit runs only on 0; other codes end the handler with no log.
		if (b == 0)
		{
			tui_TreasureSlot.Slot.Rcv_Quit(vMsg);
		}
	}

	public void Rcv_026_005(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_TreasureSlot tui_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (tui_TreasureSlot == null)
		{
			return;
		}
		if (tui_TreasureSlot.Slot == null)
		{
			return;
		}
		// This follows the flower slot's error handling, with TreasureStatus in place of Status,
		// and then adds a table lookup.
		if (b != 0)
		{
			GameInfo.DebugMsg("Rcv 026 005 Err: " + b);
			if (b == 9)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60011), null));
			}
			else if (b == 8)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009), null));
				tui_TreasureSlot.Slot.DoSetStopAuto();
				tui_TreasureSlot.Slot.TreasureStatus = eTreasureStatus.BET;
			}
			else if (b == 3)
			{
				tui_TreasureSlot.Slot.Send_SupplyStopdown();
			}
			// The bound check keeps the byte inside Const_Treasure.ErrorString. For example, b = 3
			// with a table of at least four entries logs entry 3 after the supply stopdown
			// request; a code at or past the length logs only the numeric Err line.
			if (b < Const_Treasure.ErrorString.Length)
			{
				GameInfo.DebugMsg(Const_Common.GetDataString(Const_Treasure.ErrorString[(int)b]));
			}
			return;
		}
		tui_TreasureSlot.Slot.Rcv_Startup(vMsg);
	}

	public void Rcv_026_006(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_TreasureSlot tui_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (tui_TreasureSlot == null)
		{
			return;
		}
		if (tui_TreasureSlot.Slot == null)
		{
			return;
		}
		// On 0, Rcv_Stopdown reads the data after the result byte; other codes are logged.
		if (b == 0)
		{
			tui_TreasureSlot.Slot.Rcv_Stopdown(vMsg);
			return;
		}
		GameInfo.DebugMsg("Rcv 026 006 Err: " + b);
	}

	public void Rcv_026_007(ByteArrayBuffer vMsg)
	{
		TUI_TreasureSlot tui_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (tui_TreasureSlot == null)
		{
			return;
		}
		if (tui_TreasureSlot.Slot == null)
		{
			return;
		}
		// No status byte is read, so Rcv_ChangeCoin starts at the buffer's first byte.
		tui_TreasureSlot.Slot.Rcv_ChangeCoin(vMsg);
	}

	public void Rcv_026_009(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_TreasureSlot tui_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (tui_TreasureSlot == null)
		{
			return;
		}
		if (tui_TreasureSlot.Slot == null)
		{
			return;
		}
		if (b == 0)
		{
			// On 0, Rcv_Keep reads the data after the result byte.
			tui_TreasureSlot.Slot.Rcv_Keep(vMsg);
			return;
		}
		GameInfo.DebugMsg("Rcv 026 009 Err: " + b);
	}

	public void Rcv_026_010(ByteArrayBuffer vMsg)
	{
		// A nonzero result returns before the screen is looked up, with no log.
		if (vMsg.ReadByte() != 0)
		{
			return;
		}
		TUI_TreasureSlot tui_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (tui_TreasureSlot == null)
		{
			return;
		}
		if (tui_TreasureSlot.Slot == null)
		{
			return;
		}
		tui_TreasureSlot.Slot.DoInto(vMsg);
		Debug.Log("Enter Slot OK");
	}

	public void Rcv_026_011(ByteArrayBuffer vMsg)
	{
		// A nonzero result is dropped quietly. On 0, Rcv_GuessBox reads the data after the byte.
		if (vMsg.ReadByte() != 0)
		{
			return;
		}
		TUI_TreasureSlot tui_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (tui_TreasureSlot == null)
		{
			return;
		}
		if (tui_TreasureSlot.Slot == null)
		{
			return;
		}
		tui_TreasureSlot.Slot.Rcv_GuessBox(vMsg);
	}

	public void Rcv_026_012(ByteArrayBuffer vMsg)
	{
		// A nonzero result is dropped quietly. On 0, Rcv_StopGuessBox reads the data after the
		// byte.
		if (vMsg.ReadByte() != 0)
		{
			return;
		}
		TUI_TreasureSlot tui_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (tui_TreasureSlot == null)
		{
			return;
		}
		if (tui_TreasureSlot.Slot == null)
		{
			return;
		}
		tui_TreasureSlot.Slot.Rcv_StopGuessBox(vMsg);
	}

	public void Rcv_026_013(ByteArrayBuffer vMsg)
	{
		TUI_TreasureSlot tui_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (tui_TreasureSlot == null)
		{
			return;
		}
		if (tui_TreasureSlot.Slot == null)
		{
			return;
		}
		// Rcv_GetPrizeMoney gets the buffer unread.
		tui_TreasureSlot.Slot.Rcv_GetPrizeMoney(vMsg);
	}

	public void Rcv_027_001(ByteArrayBuffer vMsg)
	{
		// Both this message and Rcv_027_010 go to EnterSlot_2 with the buffer unread.
		this.EnterSlot_2(vMsg);
	}

	public void Rcv_027_002(ByteArrayBuffer vMsg)
	{
		// The myth slot handlers check only that the screen exists, not a Slot object. Each passes
		// the second number of its own name to Rcv_MythSlot, which reads the buffer from its
		// start.
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(2, vMsg);
	}

	public void Rcv_027_003(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(3, vMsg);
	}

	public void Rcv_027_004(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(4, vMsg);
	}

	public void Rcv_027_005(ByteArrayBuffer vMsg)
	{
		// Table info is handled in a coroutine started through CoroutineMgr, with 117 and false
		// passed through as they stand.
		GameInfo.CoroutineMgr.StartCoroutine(this.Rcv_TableInfo(vMsg, 117, false), null);
	}

	public void Rcv_027_006(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(6, vMsg);
	}

	public void Rcv_027_007(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(7, vMsg);
	}

	public void Rcv_027_008(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(8, vMsg);
	}

	public void Rcv_027_009(ByteArrayBuffer vMsg)
	{
		byte result = vMsg.ReadByte();
		// Code 1 shows message 60001 and closes the Select screen; other nonzero codes are
		// ignored.
		if (result != 0)
		{
			if (result == 1)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60001), null));
				GameInfo.UIMgr.CloseUI(eUI.Select);
			}
		}
		else
		{
			byte b = 0;
			ushort num = 0;
			ushort level = 0;
			// The payload holds three records of a byte and two ushorts each, read in that order
			// and stored in mSlotExRate slots 0 to 2.
			for (int i = 0; i < 3; i++)
			{
				b = vMsg.ReadByte();
				num = vMsg.ReadUShort();
				level = vMsg.ReadUShort();
				if (i < 6)
				{
					GameInfo.GameMgr.TemporaryData.mSlotExRate[i].RegId = (int)b;
					GameInfo.GameMgr.TemporaryData.mSlotExRate[i].ExchengRate = num;
					GameInfo.GameMgr.TemporaryData.mSlotExRate[i].Level = level;
				}
			}
			// The first record's RegId came from a byte, so casting it back to byte loses nothing.
			// If that RegId is 4, the message sent under 27 and 5 carries the single byte 4.
			byte b2 = (byte)GameInfo.GameMgr.TemporaryData.mSlotExRate[0].RegId;
			ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
			byteArrayBuffer.WriteByte(b2);
			GameInfo.NetMgr.SendMessage(27, 5, byteArrayBuffer);
		}
	}

	public void Rcv_027_010(ByteArrayBuffer vMsg)
	{
		this.EnterSlot_2(vMsg);
	}

	public void Rcv_027_011(ByteArrayBuffer vMsg)
	{
		// The buffer goes to the screen unread, tagged with 11.
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(11, vMsg);
	}

	public void Rcv_027_012(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(12, vMsg);
	}

	public void Rcv_027_013(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(13, vMsg);
	}

	public void Rcv_027_014(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(14, vMsg);
	}

	public void Rcv_027_015(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(15, vMsg);
	}

	public void Rcv_027_016(ByteArrayBuffer vMsg)
	{
		TUI_MythSlot tui_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		if (tui_MythSlot == null)
		{
			return;
		}
		tui_MythSlot.Rcv_MythSlot(16, vMsg);
	}

	public void Rcv_028_004(ByteArrayBuffer vMsg)
	{
		// Rcv_Quit runs only on 0; other codes are dropped.
		byte b = vMsg.ReadByte();
		TUI_SanGoSlot tui_SanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
		if (tui_SanGoSlot == null)
		{
			return;
		}
		if (tui_SanGoSlot.Slot == null)
		{
			return;
		}
		if (b == 0)
		{
			tui_SanGoSlot.Slot.Rcv_Quit(vMsg);
		}
	}

	public void Rcv_028_005(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SanGoSlot tui_SanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
		if (tui_SanGoSlot == null)
		{
			return;
		}
		if (tui_SanGoSlot.Slot == null)
		{
			return;
		}
		// Unlike the flower and treasure slots, code 8 here sets SanGoStatus to IDLE after
		// stopping auto play.
		if (b != 0)
		{
			GameInfo.DebugMsg("Rcv 028 005 Err: " + b);
			if (b == 9)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60011), null));
			}
			else if (b == 8)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009), null));
				tui_SanGoSlot.Slot.DoSetStopAuto();
				tui_SanGoSlot.Slot.SanGoStatus = eSanGoStatus.IDLE;
			}
			else if (b == 3)
			{
				tui_SanGoSlot.Slot.Send_SupplyStopdown();
			}
			// Const_SanGo.ErrorString is indexed only for codes below its length, as in the
			// treasure handler.
			if (b < Const_SanGo.ErrorString.Length)
			{
				GameInfo.DebugMsg(Const_Common.GetDataString(Const_SanGo.ErrorString[(int)b]));
			}
			return;
		}
		// The OK log comes before Rcv_Startup reads the data after the result byte.
		GameInfo.DebugMsg("Rcv 028 005 OK " + b);
		tui_SanGoSlot.Slot.Rcv_Startup(vMsg);
	}

	public void Rcv_028_006(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SanGoSlot tui_SanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
		if (tui_SanGoSlot == null)
		{
			return;
		}
		if (tui_SanGoSlot.Slot == null)
		{
			return;
		}
		// This log line is written for every result code, so a nonzero code logs both this line
		// and the Err line below.
		GameInfo.DebugMsg("Rcv 028 006 OK " + (int)b);
		if (b == 0)
		{
			tui_SanGoSlot.Slot.Rcv_Stopdown(vMsg);
			return;
		}
		GameInfo.DebugMsg("Rcv 028 006 Err: " + (int)b);
	}

	public void Rcv_028_007(ByteArrayBuffer vMsg)
	{
		TUI_SanGoSlot tui_SanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
		if (tui_SanGoSlot == null)
		{
			return;
		}
		if (tui_SanGoSlot.Slot == null)
		{
			return;
		}
		// Rcv_ChangeCoin reads the buffer from its start.
		tui_SanGoSlot.Slot.Rcv_ChangeCoin(vMsg);
	}

	public void Rcv_028_009(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SanGoSlot tui_SanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
		if (tui_SanGoSlot == null)
		{
			return;
		}
		if (tui_SanGoSlot.Slot == null)
		{
			return;
		}
		// On 0, Rcv_Keep reads the data after the result byte; other codes are logged.
		if (b == 0)
		{
			tui_SanGoSlot.Slot.Rcv_Keep(vMsg);
			return;
		}
		GameInfo.DebugMsg("Rcv 028 009 Err: " + b);
	}

	public void Rcv_028_010(ByteArrayBuffer vMsg)
	{
		// A nonzero result ends the handler before the screen lookup.
		if (vMsg.ReadByte() != 0)
		{
			return;
		}
		TUI_SanGoSlot tui_SanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
		if (tui_SanGoSlot == null)
		{
			return;
		}
		if (tui_SanGoSlot.Slot == null)
		{
			return;
		}
		tui_SanGoSlot.Slot.DoInto(vMsg);
		Debug.Log("Enter Slot OK");
	}

	public void Rcv_028_013(ByteArrayBuffer vMsg)
	{
		TUI_SanGoSlot tui_SanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
		if (tui_SanGoSlot == null)
		{
			return;
		}
		if (tui_SanGoSlot.Slot == null)
		{
			return;
		}
		// Rcv_GetPrizeMoney gets the buffer unread.
		tui_SanGoSlot.Slot.Rcv_GetPrizeMoney(vMsg);
	}

	public void Rcv_029_001(ByteArrayBuffer vMsg)
	{
		// The payload is read as a run of ushorts until Available reaches 0. For example, six
		// remaining bytes log three numbers.
		while (vMsg.Available > 0)
		{
			ushort num = vMsg.ReadUShort();
			Debug.Log("ActNo:" + (int)num);
		}
	}

	public void Rcv_030_001(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		// On success the buffer, past the result byte, is parsed into rUI_Bingo before ResetALL.
		// LastGame becomes 16 after the Bingo screen opens.
		if (b == 0)
		{
			rUI_Bingo rData = new rUI_Bingo(vMsg);
			GameInfo.UIMgr.ResetALL(0, eUI.None);
			GameInfo.UIMgr.OpenUI<rUI_Bingo>(eUI.Bingo, rData);
			GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
			GameInfo.GameMgr.LastGame = 16;
			Const_Common.SetTopBarIcon(1);
		}
		else
		{
			// HaveBtnMsg is closed before the code's message is shown, so the code 6 dialog below
			// opens after that close. Codes 1, 2 and anything above 9 show nothing further.
			GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
			switch (b)
			{
			case 3:
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60093"), null));
				break;
			case 4:
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60125"), null));
				break;
			case 5:
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60128"), null));
				break;
			case 6:
				// Code 6 opens a two-button dialog: one button cancels it and the other runs
				// Button_GuideVIP, with labels 40001 and 60007.
				GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString("60118"), Const_Common.GetDataString("60131"), 0, new OnUIClickEvent(Const_Common.Button_Cancel_HaveBtnMsg), new OnUIClickEvent(Const_Common.Button_GuideVIP), Const_Common.GetDataString(40001), Const_Common.GetDataString(60007), false, 0f, null));
				break;
			case 7:
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60117"), null));
				break;
			case 8:
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60130"), null));
				break;
			case 9:
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60127"), null));
				break;
			}
		}
	}

	public void Rcv_030_002(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// On failure the buy button is reset first. Then code 3 shows 60093, code 8 shows 60130,
		// and other codes show nothing.
		if (b != 0)
		{
			tui_Bingo.Bingo.InitBuyBtn();
			byte b2 = b;
			if (b2 != 3)
			{
				if (b2 == 8)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60130"), null));
					return;
				}
			}
			else
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60093"), null));
			}
			return;
		}
		tui_Bingo.Bingo.Rcv_BuyCard(vMsg);
	}

	public void Rcv_030_003(ByteArrayBuffer vMsg)
	{
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// No status byte here; Rcv_StartUp reads from the buffer's start.
		tui_Bingo.Bingo.Rcv_StartUp(vMsg);
	}

	public void Rcv_030_004(ByteArrayBuffer vMsg)
	{
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// Rcv_Bingo reads the buffer from its start.
		tui_Bingo.Bingo.Rcv_Bingo(vMsg);
	}

	public void Rcv_030_005(ByteArrayBuffer vMsg)
	{
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// Rcv_TableInfo reads the buffer from its start.
		tui_Bingo.Bingo.Rcv_TableInfo(vMsg);
	}

	public void Rcv_030_006(ByteArrayBuffer vMsg)
	{
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// Rcv_Status reads the buffer from its start.
		tui_Bingo.Bingo.Rcv_Status(vMsg);
	}

	public void Rcv_030_007(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// A nonzero result drops the ball info without a log.
		if (b != 0)
		{
			return;
		}
		tui_Bingo.Bingo.Rcv_BallInfo(vMsg);
	}

	public void Rcv_030_008(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// Only the byte itself is passed on; anything after it in the buffer is not read.
		tui_Bingo.Bingo.Rcv_BonusSwitch(b);
	}

	public void Rcv_030_010(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// Rcv_Quit runs only on 0, and reads from after the result byte.
		if (b != 0)
		{
			return;
		}
		tui_Bingo.Bingo.Rcv_Quit(vMsg);
	}

	public void Rcv_030_011(ByteArrayBuffer vMsg)
	{
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// Rcv_UpdateCoin reads the buffer from its start.
		tui_Bingo.Bingo.Rcv_UpdateCoin(vMsg);
	}

	public void Rcv_030_017(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_Bingo tui_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (tui_Bingo == null)
		{
			return;
		}
		if (tui_Bingo.Bingo == null)
		{
			return;
		}
		// Codes 2, 3 and 13 show messages 60122, 60093 and 60097. Other nonzero codes show
		// nothing.
		if (b != 0)
		{
			byte b2 = b;
			if (b2 != 2)
			{
				if (b2 != 3)
				{
					if (b2 == 13)
					{
						GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60097"), null));
					}
				}
				else
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60093"), null));
				}
			}
			else
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60122"), null));
			}
		}
		// Rcv_UpdateCoin runs whatever the result byte was, after any message box, reading from
		// after that byte.
		tui_Bingo.Bingo.Rcv_UpdateCoin(vMsg);
	}

	public void Rcv_030_018(ByteArrayBuffer vMsg)
	{
		// Runs as a coroutine with 16, the same value Rcv_030_001 writes to LastGame.
		GameInfo.CoroutineMgr.StartCoroutine(this.Rcv_BingoGameInfo(16, vMsg), null);
	}

	public void Rcv_032_004(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SouthSlot tui_SouthSlot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
		if (tui_SouthSlot == null)
		{
			return;
		}
		if (tui_SouthSlot.Slot == null)
		{
			return;
		}
		// Rcv_QuitBR runs only on 0; other codes are dropped without a log.
		if (b == 0)
		{
			tui_SouthSlot.Slot.Rcv_Quit(vMsg);
		}
	}
}
