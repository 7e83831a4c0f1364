/*
 * Decodes incoming server messages for lobby services (keeper and phone authorization, login
 * prizes, server time, role data, the insurance box and withdrawal) and for several game rooms,
 * with one Rcv_ method per message. Each read advances the shared ByteArrayBuffer, so fields must
 * be read in the exact order the server writes them, and a handler that returns early leaves the
 * rest unread. Many handlers read a leading status byte, find the target screen with
 * GameInfo.UIMgr.GetUI, and pass the remaining buffer to that screen's game object, dropping the
 * message when the screen or object is absent. When a message can arrive before its screen exists,
 * a coroutine opens the screen and checks at each end of frame until InitFinish is true, then
 * hands over the buffer. Error codes index string tables in Const_Common, Const_Mahjong and
 * Const_SportGame and are shown as popups or yellow bubbles.
 */
using System.Collections;
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

public partial class TProtocolMgr
{
	/// <summary>
	/// The status byte picks the display: 0 opens a modal popup with TRANSFERMESSAGE[0], 255 opens
	/// an AchiveMsg popup with string 60013, and any other value, for example 3, shows
	/// TRANSFERMESSAGE[3] as a yellow bubble. Values other than 255 index the table directly, so a
	/// code past its end throws IndexOutOfRangeException.
	/// </summary>
	public void Rcv_239_001(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_Common.TRANSFERMESSAGE[(int)b])));
		}
		else if (b != byte.MaxValue)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TRANSFERMESSAGE[(int)b]), "[FFFF00]", 1f);
		}
		else
		{
			GameInfo.UIMgr.OpenUI<rUI_AchiveMsg>(eUI.AchiveMsg, new rUI_AchiveMsg(0, Const_Common.GetDataString(60013)));
		}
	}

	/// <summary>
	/// A nonzero status shows Keeper_Error[b] through ShowKeeperError, which first waits for any
	/// open one-button box; status 0 closes the PhoneAuth screen and shows Keeper_Error[0].
	/// </summary>
	public void Rcv_239_011(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		Debug.LogWarning(b);
		if (b != 0)
		{
			GameInfo.CoroutineMgr.Mono.StartCoroutine(ShowKeeperError(b));
		}
		else
		{
			GameInfo.UIMgr.CloseUI(eUI.PhoneAuth);
			// In this branch b is always 0, so the check only requires Keeper_Error to have at
			// least one entry.
			if (b < Const_Common.Keeper_Error.Length)
			{
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(Const_Common.Keeper_Error[(int)b]), Const_Common.GetDataString(40001), null, false, 5f));
			}
		}
	}

	/// <summary>
	/// If a one-button box is already open, this checks it at each end of frame and closes it once
	/// IsFinish is true, then opens the error box; with no box open it opens the error box at once.
	/// The loop uses the reference taken here and does not look it up again.
	/// </summary>
	private IEnumerator ShowKeeperError(byte iErr)
	{
		TUI_MsgBox vUI = (TUI_MsgBox)GameInfo.UIMgr.GetUI(eUI.OneBtnMsg);
		while (vUI != null)
		{
			if (vUI.IsFinish)
			{
				GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(Const_Common.Keeper_Error[(int)iErr]), Const_Common.GetDataString(40001), null, false, 0f));
	}

	/// <summary>
	/// Reads an int and then a string, in that order, and passes both to GameMgr.OpenKeeperMsgBox.
	/// </summary>
	public void Rcv_239_012(ByteArrayBuffer vMsg)
	{
		Debug.LogWarning(111);
		int num = vMsg.ReadInt();
		string text = vMsg.ReadStringByByte();
		GameInfo.GameMgr.OpenKeeperMsgBox(num, text);
	}

	/// <summary>
	/// A first byte of 255 means one master record (int id, then string name). Any other value is a
	/// count of keeper records, and the list is cleared first so the message replaces it. For
	/// example, 2 reads int, string, int, string, and 0 just leaves the list empty.
	/// </summary>
	public void Rcv_239_013(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		if (b == byte.MaxValue)
		{
			int num = vMsg.ReadInt();
			string text = vMsg.ReadStringByByte();
			GameInfo.RoleMgr.SetMasterName(num, text);
		}
		else
		{
			GameInfo.RoleMgr.ClearKeeper();
			for (int i = 0; i < (int)b; i++)
			{
				int iID = vMsg.ReadInt();
				string text2 = vMsg.ReadStringByByte();
				GameInfo.RoleMgr.AddKeeperName(iID, text2);
			}
		}
	}

	/// <summary>
	/// Reads nothing from the buffer and shows a fixed literal message.
	/// </summary>
	public void Rcv_246_001(ByteArrayBuffer vMsg)
	{
		GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", "充值成功"));
	}

	/// <summary>
	/// The status byte is consumed even when the LoginPrize screen is closed, and in that case it
	/// is discarded.
	/// </summary>
	public void Rcv_247_001(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_LoginPrize tUI_LoginPrize = (TUI_LoginPrize)GameInfo.UIMgr.GetUI(eUI.LoginPrize);
		if (tUI_LoginPrize != null)
		{
			tUI_LoginPrize.Rcv_Request(b);
		}
	}

	/// <summary>
	/// An open LoginPrize screen is told the result; otherwise the screen is opened.
	/// </summary>
	public void Rcv_247_002(ByteArrayBuffer vMsg)
	{
		TUI_LoginPrize tUI_LoginPrize = (TUI_LoginPrize)GameInfo.UIMgr.GetUI(eUI.LoginPrize);
		if (tUI_LoginPrize != null)
		{
			tUI_LoginPrize.Rcv_Result();
		}
		else
		{
			GameInfo.UIMgr.OpenUI(eUI.LoginPrize);
		}
	}

	public void Rcv_250_011(ByteArrayBuffer vMsg)
	{
		// Overwrites GameMgr.ServerTime with the value sent by the server.
		GameInfo.GameMgr.ServerTime = vMsg.ReadDateTime();
	}

	/// <summary>
	/// Status 0 is only logged, 1 to 4 map in order to strings 60014 to 60017 shown as bubbles, and
	/// any other value is ignored.
	/// </summary>
	public void Rcv_253_001(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		switch (b)
		{
		case 0:
			Debug.Log("253_001_0");
			break;
		case 1:
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60014), "[FFFF00]", 1f);
			break;
		case 2:
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60015), "[FFFF00]", 1f);
			break;
		case 3:
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60016), "[FFFF00]", 1f);
			break;
		case 4:
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60017), "[FFFF00]", 1f);
			break;
		}
	}

	/// <summary>
	/// Consumes one byte and does nothing else.
	/// </summary>
	public void Rcv_253_051(ByteArrayBuffer vMsg)
	{
		vMsg.ReadByte();
	}

	public void Rcv_254_001(ByteArrayBuffer vMsg)
	{
		// Hands the whole buffer to RoleMgr.Update_Role, which parses the fields itself.
		GameInfo.RoleMgr.Update_Role(vMsg);
	}

	/// <summary>
	/// Status 0 reads an rAllRecordType and opens the UserInfo screen with it; any other status
	/// shows string 60014, the same id used for case 1 of Rcv_253_001.
	/// </summary>
	public void Rcv_254_002(ByteArrayBuffer vMsg)
	{
		if (vMsg.ReadByte() == 0)
		{
			rAllRecordType obj = vMsg.ReadObject<rAllRecordType>(default(rAllRecordType));
			GameInfo.UIMgr.OpenUI<rAllRecordType>(eUI.UserInfo, obj);
		}
		else
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60014)));
		}
	}

	public void Rcv_254_003(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			byte iIndex = vMsg.ReadByte();
			bool flag = vMsg.ReadBool();
			// The server's index is 1-based: index 1 updates JumboWinRecord[0], and index 0 would
			// give -1.
			GameInfo.RoleMgr.JumboWinRecord[iIndex - 1].IsMark = flag;
			TUI_SlotRecord tUI_SlotRecord = (TUI_SlotRecord)GameInfo.UIMgr.GetUI(eUI.SlotRecord);
			if (tUI_SlotRecord != null)
			{
				// Resetting the list lets an open SlotRecord screen pick up the changed mark.
				tUI_SlotRecord.RecordList.Reset();
			}
		}
		else
		{
			GameInfo.DebugMsg("254_003_Err : " + b);
		}
	}

	/// <summary>
	/// The insurance box takes priority: if both screens are open only the box gets the message,
	/// and if neither is open it is dropped. Rcv_254_006 routes the same way.
	/// </summary>
	public void Rcv_254_005(ByteArrayBuffer vMsg)
	{
		TUI_InsuranceBox tUI_InsuranceBox = (TUI_InsuranceBox)GameInfo.UIMgr.GetUI(eUI.InsuranceBox);
		if (tUI_InsuranceBox != null)
		{
			tUI_InsuranceBox.Rcv_InitPassword(vMsg);
			return;
		}
		TUI_Withdrawal tUI_Withdrawal = (TUI_Withdrawal)GameInfo.UIMgr.GetUI(eUI.WithDrawal);
		if (tUI_Withdrawal == null)
		{
			return;
		}
		tUI_Withdrawal.Rcv_InitPassword(vMsg);
	}

	public void Rcv_254_006(ByteArrayBuffer vMsg)
	{
		TUI_InsuranceBox tUI_InsuranceBox = (TUI_InsuranceBox)GameInfo.UIMgr.GetUI(eUI.InsuranceBox);
		if (tUI_InsuranceBox != null)
		{
			tUI_InsuranceBox.Rcv_InputPassword(vMsg);
			return;
		}
		TUI_Withdrawal tUI_Withdrawal = (TUI_Withdrawal)GameInfo.UIMgr.GetUI(eUI.WithDrawal);
		if (tUI_Withdrawal == null)
		{
			return;
		}
		tUI_Withdrawal.Rcv_InputPassword(vMsg);
	}

	/// <summary>
	/// Rcv_254_007 to Rcv_254_009 go only to the insurance box and are dropped when it is closed.
	/// </summary>
	public void Rcv_254_007(ByteArrayBuffer vMsg)
	{
		TUI_InsuranceBox tUI_InsuranceBox = (TUI_InsuranceBox)GameInfo.UIMgr.GetUI(eUI.InsuranceBox);
		if (tUI_InsuranceBox == null)
		{
			return;
		}
		tUI_InsuranceBox.Rcv_ChangeBoxPassword(vMsg);
	}

	public void Rcv_254_008(ByteArrayBuffer vMsg)
	{
		TUI_InsuranceBox tUI_InsuranceBox = (TUI_InsuranceBox)GameInfo.UIMgr.GetUI(eUI.InsuranceBox);
		if (tUI_InsuranceBox == null)
		{
			return;
		}
		tUI_InsuranceBox.Rcv_GetMoney(vMsg);
	}

	public void Rcv_254_009(ByteArrayBuffer vMsg)
	{
		TUI_InsuranceBox tUI_InsuranceBox = (TUI_InsuranceBox)GameInfo.UIMgr.GetUI(eUI.InsuranceBox);
		if (tUI_InsuranceBox == null)
		{
			return;
		}
		tUI_InsuranceBox.Rcv_SaveMoney(vMsg);
	}

	/// <summary>
	/// Goes only to the withdrawal screen.
	/// </summary>
	public void Rcv_254_010(ByteArrayBuffer vMsg)
	{
		TUI_Withdrawal tUI_Withdrawal = (TUI_Withdrawal)GameInfo.UIMgr.GetUI(eUI.WithDrawal);
		if (tUI_Withdrawal == null)
		{
			return;
		}
		tUI_Withdrawal.Rcv_Withdrawal(vMsg);
	}

	/// <summary>
	/// Reads the index before the level increment, both as ints.
	/// </summary>
	public void Rcv_254_022(ByteArrayBuffer vMsg)
	{
		int iIndex = vMsg.ReadInt();
		int iAddLevel = vMsg.ReadInt();
		GameInfo.RoleMgr.Update_Level(iIndex, iAddLevel);
	}

	/// <summary>
	/// Rcv_031_001 and Rcv_031_019 both pass 15 to Rcv_IntoTableInfo, while Rcv_040_001 passes 20.
	/// </summary>
	public void Rcv_031_001(ByteArrayBuffer vMsg)
	{
		Rcv_IntoTableInfo(vMsg, 15);
	}

	/// <summary>
	/// RedDog handlers need both the RedDog screen and its RedDog object; if either is missing the
	/// message is dropped unread.
	/// </summary>
	public void Rcv_031_002(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tUI_RedDog == null || tUI_RedDog.RedDog == null)
		{
			return;
		}
		tUI_RedDog.RedDog.Rcv_OtherPlayer(vMsg);
	}

	public void Rcv_031_003(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tUI_RedDog == null || tUI_RedDog.RedDog == null)
		{
			return;
		}
		tUI_RedDog.RedDog.Rcv_RedDogNowGameType(vMsg);
	}

	public void Rcv_031_004(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tUI_RedDog == null || tUI_RedDog.RedDog == null)
		{
			return;
		}
		tUI_RedDog.RedDog.Rcv_BetResult(vMsg);
	}

	public void Rcv_031_005(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tUI_RedDog == null || tUI_RedDog.RedDog == null)
		{
			return;
		}
		// Rcv_RedDog gets the message number (5, 6, 10, 17 or 20) as its first argument so one
		// method can tell these messages apart.
		tUI_RedDog.RedDog.Rcv_RedDog(5, vMsg);
	}

	public void Rcv_031_006(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		// Because && short-circuits, the status byte is read only when the screen and game object
		// exist. A nonzero status drops the message, and Rcv_RedDog gets the buffer positioned
		// after that byte.
		if (tUI_RedDog != null && !(tUI_RedDog.RedDog == null) && vMsg.ReadByte() == 0)
		{
			tUI_RedDog.RedDog.Rcv_RedDog(6, vMsg);
		}
	}

	public void Rcv_031_008(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tUI_RedDog == null)
		{
			return;
		}
		if (tUI_RedDog.RedDog == null)
		{
			return;
		}
		tUI_RedDog.RedDog.Rcv_Quit(vMsg);
	}

	public void Rcv_031_010(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tUI_RedDog == null || tUI_RedDog.RedDog == null)
		{
			return;
		}
		tUI_RedDog.RedDog.Rcv_RedDog(10, vMsg);
	}

	public void Rcv_031_012(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tUI_RedDog == null || tUI_RedDog.RedDog == null)
		{
			return;
		}
		tUI_RedDog.RedDog.Rcv_GameKindType(vMsg);
	}

	public void Rcv_031_017(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tUI_RedDog == null || tUI_RedDog.RedDog == null)
		{
			return;
		}
		tUI_RedDog.RedDog.Rcv_RedDog(17, vMsg);
	}

	public void Rcv_031_018(ByteArrayBuffer vMsg)
	{
		// Runs as a coroutine so Rcv_TableGameInfo can take more than one frame before it
		// finishes.
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableGameInfo(15, vMsg));
	}

	public void Rcv_031_019(ByteArrayBuffer vMsg)
	{
		Rcv_IntoTableInfo(vMsg, 15);
	}

	public void Rcv_031_020(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tUI_RedDog != null && !(tUI_RedDog.RedDog == null) && vMsg.ReadByte() == 0)
		{
			tUI_RedDog.RedDog.Rcv_RedDog(20, vMsg);
		}
	}

	/// <summary>
	/// Status 0 makes sure BingoSelect is open and initialized, then passes it the table info with
	/// vGameType. Statuses 5, 8 and 9 show strings 60128, 60130 and 60127, and other nonzero values
	/// are ignored.
	/// </summary>
	private IEnumerator Rcv_BingoGameInfo(int vGameType, ByteArrayBuffer vMsg)
	{
		byte v = vMsg.ReadByte();
		if (v == 0)
		{
			TUI_BingoSelect vUI = (TUI_BingoSelect)GameInfo.UIMgr.GetUI(eUI.BingoSelect);
			if (vUI == null)
			{
				GameInfo.UIMgr.OpenUI<rUI_TableSelect>(eUI.BingoSelect, new rUI_TableSelect(vGameType, "", 0));
				// Keeps waiting one end of frame at a time until the newly opened screen exists
				// and reports InitFinish.
				while (true)
				{
					vUI = (TUI_BingoSelect)GameInfo.UIMgr.GetUI(eUI.BingoSelect);
					if (vUI != null && vUI.InitFinish)
					{
						break;
					}
					yield return new WaitForEndOfFrame();
				}
			}
			vUI.Rcv_TableInfo(vMsg, vGameType);
			yield break;
		}
		switch (v)
		{
		case 5:
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60128")));
			break;
		case 8:
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60130")));
			break;
		case 9:
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString("60127")));
			break;
		}
	}

	/// <summary>
	/// On status 0 the game type and play type come from the open MahjongSelect screen, so that
	/// screen must be open or the property access throws NullReferenceException. A nonzero status
	/// is shown as a bubble from MahjongIntoError[b].
	/// </summary>
	public void Rcv_034_001(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			TUI_MahjongSelect tUI_MahjongSelect = (TUI_MahjongSelect)GameInfo.UIMgr.GetUI(eUI.MahjongSelect);
			string aTableKind = tUI_MahjongSelect.GameType;
			byte bTablePlayType = tUI_MahjongSelect.PlayType;
			int num = vMsg.ReadInt();
			byte b2 = vMsg.ReadByte();
			byte b3 = vMsg.ReadByte();
			// All four arrays are sized by the record count b3; when it is 0 they are empty and
			// the loop is skipped.
			byte[] array = new byte[b3];
			int[] array2 = new int[b3];
			byte[] array3 = new byte[b3];
			string[] array4 = new string[b3];
			for (int i = 0; i < b3; i++)
			{
				array[i] = vMsg.ReadByte();
				array2[i] = vMsg.ReadInt();
				array3[i] = vMsg.ReadByte();
				// Each record carries its own length byte, read just before the string it sizes.
				array4[i] = vMsg.ReadString(array3[i]);
			}
			// The maximum multiple is read before the base score, but the constructor takes the
			// base score first, so the two locals are swapped in the call.
			ushort aMaxMultiple = vMsg.ReadUShort();
			ushort aBaseScore = vMsg.ReadUShort();
			rUI_MahjongData vData = new rUI_MahjongData(num, b2, b3, array, array4, aBaseScore, aMaxMultiple, aTableKind, array2, bTablePlayType);
			// ResetALL(0, eUI.None) runs before the Mahjong screen is opened, and afterwards
			// LastGame is set to 18 and the top bar icon to 1.
			GameInfo.UIMgr.ResetALL(0, eUI.None);
			GameInfo.UIMgr.OpenUI<rUI_MahjongData>(eUI.Mahjong, vData);
			GameInfo.GameMgr.LastGame = 18;
			Const_Common.SetTopBarIcon(1);
		}
		else
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Mahjong.MahjongIntoError[(int)b]), "[FFFF00]", 1f);
		}
	}

	/// <summary>
	/// Mahjong handlers need both the Mahjong screen and its MahJong object and otherwise drop the
	/// message unread.
	/// </summary>
	public void Rcv_034_002(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tUI_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tUI_Mahjong == null)
		{
			return;
		}
		if (tUI_Mahjong.MahJong == null)
		{
			return;
		}
		tUI_Mahjong.MahJong.Rcv_UpdatePlayerData(vMsg);
	}

	public void Rcv_034_003(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tUI_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tUI_Mahjong == null)
		{
			return;
		}
		if (tUI_Mahjong.MahJong == null)
		{
			return;
		}
		tUI_Mahjong.MahJong.Rcv_Stage(vMsg);
	}

	public void Rcv_034_005(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tUI_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tUI_Mahjong == null)
		{
			return;
		}
		if (tUI_Mahjong.MahJong == null)
		{
			return;
		}
		tUI_Mahjong.MahJong.Rcv_SetAuto(vMsg);
	}

	/// <summary>
	/// Status 0 passes the rest of the buffer to Rcv_Again. Status 9 starts ActivityEnd as a
	/// coroutine and leaves the rest unread. Other statuses are ignored.
	/// </summary>
	public void Rcv_034_006(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		switch (b)
		{
		case 0:
		{
			TUI_Mahjong tUI_Mahjong2 = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
			if (tUI_Mahjong2 == null)
			{
				break;
			}
			if (tUI_Mahjong2.MahJong == null)
			{
				break;
			}
			tUI_Mahjong2.MahJong.Rcv_Again(vMsg);
			break;
		}
		case 9:
		{
			TUI_Mahjong tUI_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
			if (tUI_Mahjong == null)
			{
				break;
			}
			if (tUI_Mahjong.MahJong == null)
			{
				break;
			}
			GameInfo.CoroutineMgr.StartCoroutine(tUI_Mahjong.MahJong.ActivityEnd());
			break;
		}
		}
	}

	public void Rcv_034_010(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tUI_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tUI_Mahjong == null)
		{
			return;
		}
		if (tUI_Mahjong.MahJong == null)
		{
			return;
		}
		tUI_Mahjong.MahJong.Rcv_Quit(vMsg);
	}

	public void Rcv_034_011(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tUI_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tUI_Mahjong == null)
		{
			return;
		}
		if (tUI_Mahjong.MahJong == null)
		{
			return;
		}
		tUI_Mahjong.MahJong.Rcv_ShowFace(vMsg);
	}

	public void Rcv_034_017(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tUI_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tUI_Mahjong == null)
		{
			return;
		}
		if (tUI_Mahjong.MahJong == null)
		{
			return;
		}
		tUI_Mahjong.MahJong.DoSetCoinData(vMsg);
	}

	public void Rcv_034_018(ByteArrayBuffer vMsg)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_MahjongGameInfo(vMsg));
	}

	/// <summary>
	/// Status 0 opens MahjongSelect with 18, the same value Rcv_034_001 stores in LastGame, if
	/// needed, and hands it the table info. Status 4 asks for phone authorization, and other values
	/// index MahjongSelectError.
	/// </summary>
	private IEnumerator Rcv_MahjongGameInfo(ByteArrayBuffer vMsg)
	{
		byte v = vMsg.ReadByte();
		if (v == 0)
		{
			TUI_MahjongSelect vUI = (TUI_MahjongSelect)GameInfo.UIMgr.GetUI(eUI.MahjongSelect);
			if (vUI == null)
			{
				GameInfo.UIMgr.OpenUI<rUI_TableSelect>(eUI.MahjongSelect, new rUI_TableSelect(18, "", 0));
				while (true)
				{
					vUI = (TUI_MahjongSelect)GameInfo.UIMgr.GetUI(eUI.MahjongSelect);
					if (vUI != null && vUI.InitFinish)
					{
						break;
					}
					yield return new WaitForEndOfFrame();
				}
			}
			vUI.Rcv_TableInfo(vMsg);
		}
		else if (v == 4)
		{
			Const_Common.CheckAskPhoneAuth();
		}
		else
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Mahjong.MahjongSelectError[(int)v]), "[FFFF00]", 1f);
		}
	}

	public void Rcv_039_001(ByteArrayBuffer vMsg)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_SportGameInfo(vMsg));
	}

	/// <summary>
	/// The second argument to Rcv_Data tells the screen whether it was already open (true) or was
	/// just opened by this coroutine (false). LastGame is set to 19 only on the opening path.
	/// </summary>
	private IEnumerator Rcv_SportGameInfo(ByteArrayBuffer vMsg)
	{
		TUI_SportGame vUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
		if (vUI == null)
		{
			GameInfo.UIMgr.OpenUI<rUI_TableSelect>(eUI.SportGame, new rUI_TableSelect(19, "", 0));
			GameInfo.GameMgr.LastGame = 19;
			while (true)
			{
				vUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
				if (vUI != null && vUI.InitFinish)
				{
					break;
				}
				yield return new WaitForEndOfFrame();
			}
			vUI.Rcv_Data(vMsg, false);
		}
		else
		{
			vUI.Rcv_Data(vMsg, true);
		}
	}

	/// <summary>
	/// On success the new coin amount is read even when the screen is closed, which keeps the
	/// buffer position consistent. With the screen open the buy panel hides, team rates are
	/// requested, and the rate timer restarts at UpdateRateTime.
	/// </summary>
	public void Rcv_039_005(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SportGame tUI_SportGame = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
		if (b == 0)
		{
			int num = vMsg.ReadInt();
			if (tUI_SportGame != null && tUI_SportGame.SportGame != null)
			{
				GameInfo.BubbleMsgMgr.AddMsg("下注成功", "[FFFF00]", 1f);
				tUI_SportGame.SportGame.PlayerCoin = num;
				tUI_SportGame.Panel_Buy.SetActive(false);
				tUI_SportGame.SportGame.Send_UpdateTeamRate();
				tUI_SportGame.SportGame.UpdateRateTimer = Const_SportGame.UpdateRateTime;
			}
		}
		else
		{
			// BuyError entries are shown as bubble text directly, not through GetDataString, and
			// clearing Bet lets the player place another bet.
			GameInfo.BubbleMsgMgr.AddMsg(Const_SportGame.BuyError[(int)b], "[FFFF00]", 1f);
			if (tUI_SportGame != null && tUI_SportGame.SportGame != null)
			{
				tUI_SportGame.SportGameBuy.Bet = false;
			}
		}
	}

	/// <summary>
	/// The status byte is read before the screen checks, and only status 0 passes the rest to
	/// Rcv_Quit.
	/// </summary>
	public void Rcv_036_004(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SkySonSlot tUI_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tUI_SkySonSlot == null)
		{
			return;
		}
		if (tUI_SkySonSlot.Slot == null)
		{
			return;
		}
		if (b == 0)
		{
			tUI_SkySonSlot.Slot.Rcv_Quit(vMsg);
		}
	}

	/// <summary>
	/// Nonzero statuses are logged. Status 9 shows a fixed message, 8 shows another, stops auto
	/// play and sets Status to BET, 3 sends Send_SupplyStopdown, and other codes are only logged.
	/// Status 0 passes the rest to Rcv_Startup.
	/// </summary>
	public void Rcv_036_005(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SkySonSlot tUI_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tUI_SkySonSlot == null)
		{
			return;
		}
		if (tUI_SkySonSlot.Slot == null)
		{
			return;
		}
		if (b != 0)
		{
			GameInfo.DebugMsg("Rcv 036 005 Err: " + b);
			if (b == 9)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", "機台已關閉"));
				return;
			}
			if (b == 8)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", "系統即將維護"));
				tUI_SkySonSlot.Slot.DoSetStopAuto();
				tUI_SkySonSlot.Slot.Status = eSkySonStatus.BET;
			}
			else if (b == 3)
			{
				tUI_SkySonSlot.Slot.Send_SupplyStopdown();
			}
		}
		else
		{
			tUI_SkySonSlot.Slot.Rcv_Startup(vMsg);
		}
	}

	/// <summary>
	/// Only status 0 reaches Rcv_Stopdown; other statuses are dropped.
	/// </summary>
	public void Rcv_036_006(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SkySonSlot tUI_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tUI_SkySonSlot == null)
		{
			return;
		}
		if (tUI_SkySonSlot.Slot == null)
		{
			return;
		}
		if (b == 0)
		{
			tUI_SkySonSlot.Slot.Rcv_Stopdown(vMsg);
		}
	}

	public void Rcv_036_007(ByteArrayBuffer vMsg)
	{
		TUI_SkySonSlot tUI_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tUI_SkySonSlot == null)
		{
			return;
		}
		if (tUI_SkySonSlot.Slot == null)
		{
			return;
		}
		tUI_SkySonSlot.Slot.Rcv_ChangeCoin(vMsg);
	}

	/// <summary>
	/// Status 0 passes the rest to Rcv_Keep; other statuses are only logged.
	/// </summary>
	public void Rcv_036_009(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SkySonSlot tUI_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tUI_SkySonSlot == null)
		{
			return;
		}
		if (tUI_SkySonSlot.Slot == null)
		{
			return;
		}
		if (b == 0)
		{
			tUI_SkySonSlot.Slot.Rcv_Keep(vMsg);
		}
		else
		{
			GameInfo.DebugMsg("Rcv 036 009 Err: " + b);
		}
	}

	/// <summary>
	/// DoInto parses the entry data, and the log line is written only after it returns.
	/// </summary>
	public void Rcv_036_010(ByteArrayBuffer vMsg)
	{
		TUI_SkySonSlot tUI_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tUI_SkySonSlot == null)
		{
			return;
		}
		if (tUI_SkySonSlot.Slot == null)
		{
			return;
		}
		tUI_SkySonSlot.Slot.DoInto(vMsg);
		Debug.Log("Enter Slot OK");
	}

	public void Rcv_036_017(ByteArrayBuffer vMsg)
	{
		TUI_SkySonSlot tUI_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tUI_SkySonSlot == null)
		{
			return;
		}
		if (tUI_SkySonSlot.Slot == null)
		{
			return;
		}
		tUI_SkySonSlot.Slot.Rcv_UpdataSlotData(vMsg);
	}

	public void Rcv_040_001(ByteArrayBuffer vMsg)
	{
		Rcv_IntoTableInfo(vMsg, 20);
	}

	/// <summary>
	/// Horse race handlers need both the HorseRace screen and its HorseRace object and otherwise
	/// drop the message unread.
	/// </summary>
	public void Rcv_040_003(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tUI_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tUI_HorseRace == null)
		{
			return;
		}
		if (tUI_HorseRace.HorseRace == null)
		{
			return;
		}
		tUI_HorseRace.HorseRace.Rcv_Status(vMsg);
	}

	public void Rcv_040_004(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tUI_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tUI_HorseRace == null)
		{
			return;
		}
		if (tUI_HorseRace.HorseRace == null)
		{
			return;
		}
		tUI_HorseRace.HorseRace.Rcv_BetResult(vMsg);
	}

	public void Rcv_040_008(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tUI_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tUI_HorseRace == null)
		{
			return;
		}
		if (tUI_HorseRace.HorseRace == null)
		{
			return;
		}
		tUI_HorseRace.HorseRace.Rcv_Quit(vMsg);
	}

	public void Rcv_040_012(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tUI_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tUI_HorseRace == null)
		{
			return;
		}
		if (tUI_HorseRace.HorseRace == null)
		{
			return;
		}
		tUI_HorseRace.HorseRace.Rcv_UpdateData(vMsg);
	}

	public void Rcv_040_013(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tUI_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tUI_HorseRace == null)
		{
			return;
		}
		if (tUI_HorseRace.HorseRace == null)
		{
			return;
		}
		tUI_HorseRace.HorseRace.Rcv_ClearBet(vMsg);
	}

	public void Rcv_040_014(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tUI_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tUI_HorseRace == null)
		{
			return;
		}
		if (tUI_HorseRace.HorseRace == null)
		{
			return;
		}
		tUI_HorseRace.HorseRace.Rcv_ContinueBet(vMsg);
	}

	public void Rcv_040_015(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tUI_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tUI_HorseRace == null)
		{
			return;
		}
		if (tUI_HorseRace.HorseRace == null)
		{
			return;
		}
		// Goes through GameTable, which is used here without a null check.
		tUI_HorseRace.HorseRace.GameTable.GetJpPrize(vMsg);
	}
}
