/*
 * Routes incoming server messages, each held in a ByteArrayBuffer, to whichever game screen is
 * open, looked up through GameInfo.UIMgr.GetUI. Most handlers return quietly when the screen or
 * its inner component is null, so a message that arrives after its screen has gone is dropped.
 * Many handlers first read a leading result byte and forward the buffer only when that byte is 0,
 * so the downstream reader starts just after it. Table entry works in stages: Rcv_TableGameInfo
 * and Rcv_BlackJackTable open a table-list screen, wait frame by frame until it reports
 * InitFinish, and then hand it the buffer. Rcv_IntoTableInfo later takes the chosen table's bet
 * limits from that list, resets the UI and opens the screen for the game type. Failures are shown
 * through message boxes, bubbles or ShowInToTableGameErrMsg.
 */
using LanmeLor.Memory;
using System.Collections;
using UnityEngine;

public partial class TProtocolMgr
{
	/// <summary>
	/// The null guard on the screen and its SB member is repeated in each 020 handler that follows.
	/// The buffer is passed on unread, so the callee starts reading at the message's current
	/// position.
	/// </summary>
	public void Rcv_020_002(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_OtherPlayer(vMsg);
	}

	public void Rcv_020_003(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_GameStage(vMsg);
	}

	public void Rcv_020_004(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_BetResult(vMsg);
	}

	public void Rcv_020_008(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_Quit(vMsg);
	}

	public void Rcv_020_009(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_PlayerLeave(vMsg);
	}

	public void Rcv_020_010(ByteArrayBuffer vMsg)
	{
		// The result byte is consumed here, so DoInto reads from the byte after it. A 0 result
		// with no open screen does nothing.
		int result = vMsg.ReadByte();
		if (result == 0)
		{
			TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
			if (!(tUI_SicBo == null) && !(tUI_SicBo.SB == null))
			{
				tUI_SicBo.SB.DoInto(vMsg);
			}
		}
		else if (result == 6 || result == 7)
		{
			// Results 6 and 7 go only to the debug log, and every other nonzero result becomes a
			// yellow bubble. Both paths index Const_SicBo.ErrMsg directly with the byte, so any
			// result the server sends has to fall inside that array.
			GameInfo.DebugMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[result]));
		}
		else
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[result]), "[FFFF00]");
		}
	}

	public void Rcv_020_012(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_TableInfo(vMsg);
	}

	public void Rcv_020_013(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_ClearBetData(vMsg);
	}

	public void Rcv_020_014(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_ContinueBetData(vMsg);
	}

	public void Rcv_020_015(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_HistoryData(vMsg);
	}

	public void Rcv_020_017(ByteArrayBuffer vMsg)
	{
		TUI_SicBo tUI_SicBo = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
		if (tUI_SicBo == null || tUI_SicBo.SB == null)
		{
			return;
		}
		tUI_SicBo.SB.Rcv_ChangeCoin(vMsg);
	}

	public void Rcv_021_004(ByteArrayBuffer vMsg)
	{
		// In the 021 handlers the result byte is read before the screen lookup, so Rcv_Quit sees
		// the buffer just past it. A nonzero result is ignored without any feedback.
		byte result = vMsg.ReadByte();
		TUI_OceanSlot tUI_OceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
		if (!(tUI_OceanSlot == null) && !(tUI_OceanSlot.Slot == null) && result == 0)
		{
			tUI_OceanSlot.Slot.Rcv_Quit(vMsg);
		}
	}

	public void Rcv_021_005(ByteArrayBuffer vMsg)
	{
		// Decompress comes before the first read, which means the compressed payload includes the
		// result byte itself. Any read moved ahead of this call would see compressed data.
		vMsg.Decompress();
		byte result = vMsg.ReadByte();
		TUI_OceanSlot tUI_OceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
		if (tUI_OceanSlot == null || tUI_OceanSlot.Slot == null)
		{
			return;
		}
		if (result == 0)
		{
			tUI_OceanSlot.Slot.Rcv_Startup(vMsg);
		}
		else if (result == 8)
		{
			// On result 8 a message box built from string 60009 is opened, auto mode is stopped
			// and Stage is set back to Ocean_IDLE. Other nonzero results leave Stage as it was,
			// unlike the TSGirls handler 023_005.
			GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009)));
			tUI_OceanSlot.Slot.DoSetStopAuto();
			tUI_OceanSlot.Slot.Stage = Const_Ocean.SlotStage.Ocean_IDLE;
		}
	}

	public void Rcv_021_006(ByteArrayBuffer vMsg)
	{
		byte result = vMsg.ReadByte();
		TUI_OceanSlot tUI_OceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
		if (tUI_OceanSlot == null)
		{
			vMsg.ReadByte();
			vMsg.ReadInt();
			vMsg.ReadByte();
			vMsg.ReadInt();
			for (int i = 0; i < 4; i++)
			{
				string text = "UI Null Line " + i.ToString() + " : ";
				for (int j = 0; j < 5; j++)
				{
					byte cell = vMsg.ReadByte();
					if (cell != 0)
					{
						text = text + "," + cell.ToString();
					}
				}
				Debug.LogError(text);
			}
		}
		// This check can only pass when the screen exists, so it never runs after the logging
		// branch above has consumed the buffer.
		if (!(tUI_OceanSlot == null) && !(tUI_OceanSlot.Slot == null) && result == 0)
		{
			tUI_OceanSlot.Slot.Rcv_Stopdown(vMsg);
		}
	}

	public void Rcv_021_007(ByteArrayBuffer vMsg)
	{
		TUI_OceanSlot tUI_OceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
		if (!(tUI_OceanSlot == null) && !(tUI_OceanSlot.Slot == null))
		{
			tUI_OceanSlot.Slot.Rcv_ChangeCoin(vMsg);
		}
	}

	public void Rcv_021_009(ByteArrayBuffer vMsg)
	{
		byte result = vMsg.ReadByte();
		TUI_OceanSlot tUI_OceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
		if (!(tUI_OceanSlot == null) && !(tUI_OceanSlot.Slot == null) && result == 0)
		{
			tUI_OceanSlot.Slot.Rcv_Keep(vMsg);
		}
	}

	public void Rcv_021_010(ByteArrayBuffer vMsg)
	{
		// The result is checked before the screen lookup, and "Enter Slot OK" is logged only after
		// DoInto has run on the success path.
		if (vMsg.ReadByte() != 0)
		{
			return;
		}
		TUI_OceanSlot tUI_OceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
		if (!(tUI_OceanSlot == null) && !(tUI_OceanSlot.Slot == null))
		{
			tUI_OceanSlot.Slot.DoInto(vMsg);
			UnityEngine.Debug.Log("Enter Slot OK");
		}
	}

	public void Rcv_021_013(ByteArrayBuffer vMsg)
	{
		TUI_OceanSlot tUI_OceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
		if (!(tUI_OceanSlot == null) && !(tUI_OceanSlot.Slot == null))
		{
			tUI_OceanSlot.Slot.Rcv_OCJPPrize(vMsg);
		}
	}

	/// <summary>
	/// 022_001 and 022_022 both enter a table as game type 13.
	/// </summary>
	public void Rcv_022_001(ByteArrayBuffer vMsg)
	{
		Rcv_IntoTableInfo(vMsg, 13);
	}

	/// <summary>
	/// Each handler from 022_002 to 022_020 passes its own trailing number, 2 through 20, as the
	/// first argument of Rcv_NiuNiu, so a single method tells the messages apart by that value.
	/// </summary>
	public void Rcv_022_002(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(2, vMsg);
		}
	}

	public void Rcv_022_003(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(3, vMsg);
		}
	}

	public void Rcv_022_004(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(4, vMsg);
		}
	}

	public void Rcv_022_005(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(5, vMsg);
		}
	}

	public void Rcv_022_006(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(6, vMsg);
		}
	}

	public void Rcv_022_007(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(7, vMsg);
		}
	}

	public void Rcv_022_008(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(8, vMsg);
		}
	}

	public void Rcv_022_009(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(9, vMsg);
		}
	}

	public void Rcv_022_010(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(10, vMsg);
		}
	}

	public void Rcv_022_011(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(11, vMsg);
		}
	}

	public void Rcv_022_012(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(12, vMsg);
		}
	}

	public void Rcv_022_013(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(13, vMsg);
		}
	}

	public void Rcv_022_014(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(14, vMsg);
		}
	}

	public void Rcv_022_015(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(15, vMsg);
		}
	}

	public void Rcv_022_016(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(16, vMsg);
		}
	}

	public void Rcv_022_017(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(17, vMsg);
		}
	}

	public void Rcv_022_018(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(18, vMsg);
		}
	}

	public void Rcv_022_019(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(19, vMsg);
		}
	}

	public void Rcv_022_020(ByteArrayBuffer vMsg)
	{
		TUI_NiuNiu tUI_NiuNiu = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		if (!(tUI_NiuNiu == null) && !(tUI_NiuNiu.NiuNiuBase == null))
		{
			tUI_NiuNiu.NiuNiuBase.Rcv_NiuNiu(20, vMsg);
		}
	}

	public void Rcv_018_018(ByteArrayBuffer vMsg)
	{
		// Rcv_BlackJackTable may need to wait several frames, so it runs as a coroutine on
		// GameInfo.CoroutineMgr and this handler returns at once.
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_BlackJackTable(vMsg, 10));
	}

	public void Rcv_018_019(ByteArrayBuffer vMsg)
	{
		Rcv_IntoTableInfo(vMsg, 10);
	}

	public void Rcv_019_018(ByteArrayBuffer vMsg)
	{
	}

	public void Rcv_019_019(ByteArrayBuffer vMsg)
	{
	}

	public void Rcv_020_018(ByteArrayBuffer vMsg)
	{
		// The argument order here is (game type, buffer), the reverse of Rcv_BlackJackTable and
		// Rcv_IntoTableInfo.
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableGameInfo(12, vMsg));
	}

	public void Rcv_020_019(ByteArrayBuffer vMsg)
	{
		Rcv_IntoTableInfo(vMsg, 12);
	}

	public void Rcv_022_021(ByteArrayBuffer vMsg)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableGameInfo(13, vMsg));
	}

	public void Rcv_022_022(ByteArrayBuffer vMsg)
	{
		Rcv_IntoTableInfo(vMsg, 13);
	}

	/// <summary>
	/// Opens the BlackJackTable screen when it is not already open, passing rUI_TableSelect with
	/// the game type. It then waits for that screen's InitFinish before starting the screen's own
	/// RcvTableInfo coroutine on the rest of the buffer. A nonzero result shows the matching
	/// TableGameErrMsg2 text instead.
	/// </summary>
	private IEnumerator Rcv_BlackJackTable(ByteArrayBuffer vMsg, int vGameType)
	{
		byte result = vMsg.ReadByte();
		if (result == 0)
		{
			TUI_BlackJackTable tUI_BlackJackTable = (TUI_BlackJackTable)GameInfo.UIMgr.GetUI(eUI.BlackJackTable);
			if (tUI_BlackJackTable == null)
			{
				GameInfo.UIMgr.OpenUI(eUI.BlackJackTable, new rUI_TableSelect(vGameType));
				// GetUI is called again on every pass to pick up the newly opened screen. The loop
				// yields with WaitForEndOfFrame until the screen exists and reports InitFinish,
				// and it keeps looping for as long as neither holds.
				while (true)
				{
					tUI_BlackJackTable = (TUI_BlackJackTable)GameInfo.UIMgr.GetUI(eUI.BlackJackTable);
					if (tUI_BlackJackTable != null && tUI_BlackJackTable.InitFinish)
					{
						break;
					}
					yield return new WaitForEndOfFrame();
				}
			}
			GameInfo.CoroutineMgr.StartCoroutine(tUI_BlackJackTable.RcvTableInfo(vMsg, vGameType));
		}
		else if (result < Const_Common.TableGameErrMsg2.Length)
		{
			// Only nonzero results below TableGameErrMsg2.Length produce a message box. With a
			// 5-entry table, for example, result 3 shows entry 3 and result 7 shows nothing.
			GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_Common.TableGameErrMsg2[(int)result])));
		}
	}

	/// <summary>
	/// Follows the same open-and-wait sequence as Rcv_BlackJackTable, but for the TableSelect
	/// screen. The list is handed to it synchronously through Rcv_TableInfo rather than through a
	/// coroutine.
	/// </summary>
	private IEnumerator Rcv_TableGameInfo(int vGameType, ByteArrayBuffer vMsg)
	{
		byte result = vMsg.ReadByte();
		if (result == 0)
		{
			TUI_TableSelect tUI_TableSelect = (TUI_TableSelect)GameInfo.UIMgr.GetUI(eUI.TableSelect);
			if (tUI_TableSelect == null)
			{
				GameInfo.UIMgr.OpenUI(eUI.TableSelect, new rUI_TableSelect(vGameType));
				while (true)
				{
					tUI_TableSelect = (TUI_TableSelect)GameInfo.UIMgr.GetUI(eUI.TableSelect);
					if (tUI_TableSelect != null && tUI_TableSelect.InitFinish)
					{
						break;
					}
					yield return new WaitForEndOfFrame();
				}
			}
			tUI_TableSelect.Rcv_TableInfo(vMsg, vGameType);
		}
		else if (result < Const_Common.TableGameErrMsg2.Length)
		{
			GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_Common.TableGameErrMsg2[(int)result])));
		}
	}

	/// <summary>
	/// After a 0 result, reads a table id byte and a line byte and wraps them in rUI_BoardGameData.
	/// </summary>
	public void Rcv_IntoTableInfo(ByteArrayBuffer vMsg, int vGameType)
	{
		byte result = vMsg.ReadByte();
		if (result == 0)
		{
			byte tableID = vMsg.ReadByte();
			byte vLine = vMsg.ReadByte();
			rUI_BoardGameData rUI_BoardGameData = new rUI_BoardGameData(tableID, vLine);
			// Bet limits are copied only for game types 10, 13 and 20. The copy comes from the
			// first Info entry whose id matches tableID. When tableID is 0, the list screen is
			// absent or no entry matches, the limits stay as the rUI_BoardGameData constructor set
			// them, and SetBoardGameChip is still called with those values.
			switch (vGameType)
			{
			case 10:
			{
				TUI_BlackJackTable tUI_BlackJackTable = (TUI_BlackJackTable)GameInfo.UIMgr.GetUI(eUI.BlackJackTable);
				if (tUI_BlackJackTable != null && tableID != 0)
				{
					for (int j = 0; j < tUI_BlackJackTable.Info.Count; j++)
					{
						if (tableID == tUI_BlackJackTable.Info[j].TableID)
						{
							rUI_BoardGameData.MinBetCoin = tUI_BlackJackTable.Info[j].MinBetCoin;
							rUI_BoardGameData.MaxBetCoin = tUI_BlackJackTable.Info[j].MaxBetCoin;
							rUI_BoardGameData.LimitMaxBet = tUI_BlackJackTable.Info[j].LimitMaxBet;
							break;
						}
					}
				}
				Const_BetChip.SetBoardGameChip(rUI_BoardGameData.MinBetCoin, rUI_BoardGameData.MaxBetCoin);
				break;
			}
			case 13:
			{
				TUI_TableSelect tUI_TableSelect = (TUI_TableSelect)GameInfo.UIMgr.GetUI(eUI.TableSelect);
				if (tUI_TableSelect != null && tableID != 0)
				{
					for (int k = 0; k < tUI_TableSelect.Info.Count; k++)
					{
						if (tableID == tUI_TableSelect.Info[k].TableID)
						{
							rUI_BoardGameData.MinBetCoin = tUI_TableSelect.Info[k].MinBetCoin;
							rUI_BoardGameData.MaxBetCoin = tUI_TableSelect.Info[k].MaxBetCoin;
							rUI_BoardGameData.LimitMaxBet = tUI_TableSelect.Info[k].LimitMaxBet;
							break;
						}
					}
				}
				Const_BetChip.SetBoardGameChip(rUI_BoardGameData.MinBetCoin, rUI_BoardGameData.MaxBetCoin);
				break;
			}
			case 20:
			{
				// For type 20 the list lives under SelectRoom.Info. It is matched on RoomKind, and
				// its BaseBet, MaxBet and LimitMaxCoinValue become the minimum, maximum and limit.
				TUI_SelectRoom tUI_SelectRoom = (TUI_SelectRoom)GameInfo.UIMgr.GetUI(eUI.SelectRoom);
				if (tUI_SelectRoom != null && tableID != 0)
				{
					for (int i = 0; i < tUI_SelectRoom.SelectRoom.Info.Count; i++)
					{
						if (tableID == tUI_SelectRoom.SelectRoom.Info[i].RoomKind)
						{
							rUI_BoardGameData.MinBetCoin = tUI_SelectRoom.SelectRoom.Info[i].BaseBet;
							rUI_BoardGameData.MaxBetCoin = tUI_SelectRoom.SelectRoom.Info[i].MaxBet;
							rUI_BoardGameData.LimitMaxBet = tUI_SelectRoom.SelectRoom.Info[i].LimitMaxCoinValue;
							break;
						}
					}
				}
				Const_BetChip.SetBoardGameChip(rUI_BoardGameData.MinBetCoin, rUI_BoardGameData.MaxBetCoin);
				break;
			}
			}
			// The limits have already been copied into rUI_BoardGameData at this point, and
			// ResetALL(0) runs before the new game screen is opened.
			GameInfo.UIMgr.ResetALL(0);
			switch (vGameType)
			{
			case 10:
				GameInfo.UIMgr.OpenUI(eUI.BlackJack, rUI_BoardGameData);
				break;
			case 12:
				GameInfo.UIMgr.OpenUI(eUI.SicBo, rUI_BoardGameData);
				break;
			case 13:
				GameInfo.UIMgr.OpenUI(eUI.NiuNiu, rUI_BoardGameData);
				break;
			case 15:
				GameInfo.UIMgr.OpenUI(eUI.RedDog, rUI_BoardGameData);
				break;
			// For types 20, 21, 23 and 24 the buffer itself travels in the open data, so the game
			// screen continues reading after the table id and line. Type 24 reuses
			// BaccaratTableIntoInfo but opens DTFight.
			case 20:
				GameInfo.UIMgr.OpenUI(eUI.HorseRace, new rHorseRaceIntoData
				{
					GameData = rUI_BoardGameData,
					Msg = vMsg
				});
				break;
			case 21:
				GameInfo.UIMgr.OpenUI(eUI.CowCowTable, new rCowCowTableIntoInfo
				{
					GameData = rUI_BoardGameData,
					Msg = vMsg
				});
				break;
			case 22:
			{
				// Type 22 reads a RoomKind byte and a BaseBet int here, and the table id, line and
				// limits read above are not passed on.
				rGBIntoData vRegData = new rGBIntoData
				{
					RoomKind = vMsg.ReadByte(),
					BaseBet = vMsg.ReadInt()
				};
				GameInfo.UIMgr.OpenUI(eUI.GrabBankerCow, vRegData);
				break;
			}
			case 23:
				GameInfo.UIMgr.OpenUI(eUI.Baccarat, new BaccaratTableIntoInfo
				{
					GameData = rUI_BoardGameData,
					Msg = vMsg
				});
				break;
			case 24:
				GameInfo.UIMgr.OpenUI(eUI.DTFight, new BaccaratTableIntoInfo
				{
					GameData = rUI_BoardGameData,
					Msg = vMsg
				});
				break;
			}
			// LastGame and the top bar icon are set on every 0 result, even for a game type that
			// matches no case and opens no screen.
			GameInfo.GameMgr.LastGame = vGameType;
			Const_Common.SetTopBarIcon(1);
		}
		else
		{
			ShowInToTableGameErrMsg(result, vGameType);
		}
	}

	/// <summary>
	/// Turns a failed table-entry result into feedback. Results 2 and 4 open a message box and
	/// close TableSelect. Result 6 depends on the player's VIP level. Other results show a bubble
	/// only when they are below TableGameErrMsg1.Length.
	/// </summary>
	private void ShowInToTableGameErrMsg(byte vErr, int vGameType)
	{
		if (vErr == 2 || vErr == 4)
		{
			GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_Common.TableGameErrMsg1[(int)vErr])));
			GameInfo.UIMgr.CloseUI(eUI.TableSelect);
		}
		else if (vErr == 6)
		{
			if (GameInfo.RoleMgr.VIPLevel == 0)
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[(int)vErr]), "[FFFF00]");
				return;
			}
			ushort vipLevel = 4;
			string vMsg = Const_Common.GetDataString(60004) + "\u300c" + Const_Common.GetDataString(Const_Common.VIPNAME[vipLevel]) + "\u300d?";
			GameInfo.UIMgr.OpenUI(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(60003), vMsg, 0, Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP, Const_Common.GetDataString(40001), Const_Common.GetDataString(60007)));
		}
		else if (vErr < Const_Common.TableGameErrMsg1.Length)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[(int)vErr]), "[FFFF00]");
		}
	}

	public void Rcv_023_004(ByteArrayBuffer vMsg)
	{
		// The 023 handlers follow the same pattern as the 021 ones, with the result byte read
		// first and the call forwarded only on 0. Unlike 021_005, 023_005 does not call
		// Decompress.
		byte result = vMsg.ReadByte();
		TUI_TSGirlsSlot tUI_TSGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
		if (!(tUI_TSGirlsSlot == null) && !(tUI_TSGirlsSlot.Slot == null) && result == 0)
		{
			tUI_TSGirlsSlot.Slot.Rcv_Quit(vMsg);
		}
	}

	public void Rcv_023_005(ByteArrayBuffer vMsg)
	{
		byte result = vMsg.ReadByte();
		TUI_TSGirlsSlot tUI_TSGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
		if (tUI_TSGirlsSlot == null || tUI_TSGirlsSlot.Slot == null)
		{
			return;
		}
		if (result == 0)
		{
			tUI_TSGirlsSlot.Slot.Rcv_Startup(vMsg);
		}
		else if (result == 8)
		{
			GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009)));
			tUI_TSGirlsSlot.Slot.DoSetStopAuto();
			tUI_TSGirlsSlot.Slot.Stage = Const_TSGs.SlotStage.IDLE;
		}
		else if (result == 3)
		{
			// Result 3 asks the component to send Send_SupplyStopdown, while any other unlisted
			// nonzero result just returns Stage to IDLE. Every failure result therefore ends with
			// a defined action.
			tUI_TSGirlsSlot.Slot.Send_SupplyStopdown();
		}
		else
		{
			tUI_TSGirlsSlot.Slot.Stage = Const_TSGs.SlotStage.IDLE;
		}
	}

	public void Rcv_023_006(ByteArrayBuffer vMsg)
	{
		byte result = vMsg.ReadByte();
		TUI_TSGirlsSlot tUI_TSGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
		if (!(tUI_TSGirlsSlot == null) && !(tUI_TSGirlsSlot.Slot == null) && result == 0)
		{
			tUI_TSGirlsSlot.Slot.Rcv_Stopdown(vMsg);
		}
	}

	public void Rcv_023_007(ByteArrayBuffer vMsg)
	{
		TUI_TSGirlsSlot tUI_TSGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
		if (!(tUI_TSGirlsSlot == null) && !(tUI_TSGirlsSlot.Slot == null))
		{
			tUI_TSGirlsSlot.Slot.Rcv_ChangeCoin(vMsg);
		}
	}

	public void Rcv_023_009(ByteArrayBuffer vMsg)
	{
		byte result = vMsg.ReadByte();
		TUI_TSGirlsSlot tUI_TSGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
		if (!(tUI_TSGirlsSlot == null) && !(tUI_TSGirlsSlot.Slot == null) && result == 0)
		{
			tUI_TSGirlsSlot.Slot.Rcv_Keep(vMsg);
		}
	}

	public void Rcv_023_010(ByteArrayBuffer vMsg)
	{
		// Returns on a nonzero result without looking up the screen, so DoInto always starts just
		// after the result byte.
		if (vMsg.ReadByte() != 0)
		{
			return;
		}
		TUI_TSGirlsSlot tUI_TSGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
		if (!(tUI_TSGirlsSlot == null) && !(tUI_TSGirlsSlot.Slot == null))
		{
			tUI_TSGirlsSlot.Slot.DoInto(vMsg);
		}
	}

	public void Rcv_024_004(ByteArrayBuffer vMsg)
	{
		// Follows the same quit pattern as the 021 and 023 handlers, applied to the FlowerSlot
		// screen.
		byte result = vMsg.ReadByte();
		TUI_FlowerSlot tUI_FlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (!(tUI_FlowerSlot == null) && !(tUI_FlowerSlot.Slot == null) && result == 0)
		{
			tUI_FlowerSlot.Slot.Rcv_Quit(vMsg);
		}
	}
}
