public partial class TProtocolMgr
{
	/// <summary>
	/// Writes iKind as a four-byte int into a fresh buffer and sends it under message pair 254 and
	/// 1; the buffer carries nothing else, so the receiver sees only that one value.
	/// </summary>
	public void Send_Get_OD_Data(int iKind)
	{
		LanmeLor.Memory.ByteArrayBuffer MsgData = new LanmeLor.Memory.ByteArrayBuffer();
		MsgData.WriteInt(iKind);
		GameInfo.NetMgr.SendMessage(254, 1, MsgData);
	}
	/// <summary>
	/// Coroutine that waits iTime seconds and then calls ReLogin with no argument. Unity's
	/// WaitForSeconds runs on scaled time, so the wait stretches or never ends if the time scale is
	/// changed or set to zero.
	/// </summary>
	private System.Collections.IEnumerator WaitAndReLogin(float iTime)
	{
		yield return new UnityEngine.WaitForSeconds(iTime);
		GameInfo.GameMgr.ReLogin(null);
	}
	/// <summary>
	/// Handles the login result. The first byte picks the branch: Kind 0 is a forced logout
	/// carrying a reason byte, and Kind 1 is a successful login carrying two ids. Any other Kind
	/// falls out of the switch, logs out and shows a message with the Kind value formatted in.
	/// </summary>
	public void Rcv_001_000(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Kind;
		Kind = vMsg.ReadByte();
		switch (Kind)
		{
			case 0:
			{
				byte Reason;
				Reason = vMsg.ReadByte();
				// Logout2 runs before any reason is checked, so every reason, including 11, leaves
				// the client logged out before its message or retry.
				GameInfo.GameMgr.Logout2(null);
				if (Reason == 3)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60018)));
					return ;
				}
				if (Reason == 4)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60019)));
					return ;
				}
				if (Reason == 5)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60020)));
					return ;
				}
				if (Reason == 9)
				{
					if ("https://play.google.com/store/apps/details?id=com.example.game".Length == 0)
					{
						GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60021)));
					}
					else
					{
						GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(60021), Const_Common.GetDataString(60022), GameInfo.GameMgr.UpdataNewVersion));
					}
					return ;
				}
				if (Reason == 10)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009)));
					return ;
				}
				if (Reason == 11)
				{
					// Reason 11 shows no message. It schedules a relogin two seconds later on
					// mMono's coroutine runner, so mMono must still be active or the retry never
					// fires.
					this.mMono.StartCoroutine(this.WaitAndReLogin(2f));
					return ;
				}
				if (Reason == 46)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60281)));
					return ;
				}
				// Reasons with no branch of their own share one text, with the raw reason number
				// formatted into it. For example, Reason 7 reaches this line with 7 as the format
				// argument.
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", string.Format(Const_Common.GetDataString(60023), Reason)));
				return ;
			}
			case 1:
			{
				// Both ids must be stored before Login runs, so that whatever Login triggers can
				// see the new values; only then are the lobby and common UIs opened.
				GameInfo.DBID = vMsg.ReadByte();
				GameInfo.GSID = vMsg.ReadByte();
				GameInfo.GameMgr.Login();
				GameInfo.UIMgr.OpenUI(eUI.Lobby);
				GameInfo.UIMgr.OpenUI(eUI.Common);
				return ;
			}
		}
		GameInfo.GameMgr.Logout(null);
		GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", string.Format(Const_Common.GetDataString(60024), Kind)));
	}
	/// <summary>
	/// Handles the role-creation result as a ushort. 0 marks the first login, 1 to 5 each show
	/// their own message, and any other value shows a generic text with the code formatted in.
	/// </summary>
	public void Rcv_001_005(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		ushort Kind;
		Kind = vMsg.ReadUShort();
		switch (Kind)
		{
			case 0:
			{
				GameInfo.DebugMsg(Const_Common.GetDataString(60025));
				GameInfo.RoleMgr.IsFirstLogin = true;
				break;
			}
			case 1:
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60026)));
				break;
			}
			case 2:
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60027)));
				break;
			}
			case 3:
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60028)));
				break;
			}
			case 4:
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60029)));
				break;
			}
			case 5:
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60030)));
				break;
			}
			default:
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", string.Format(Const_Common.GetDataString(60031), Kind)));
				break;
			}
		}
		// Every non-zero result resets the creation form on the login UI so the player can try
		// again. If that UI is not open, the method returns quietly.
		if (Kind != 0)
		{
			TUI_Login TLoginMenu;
			TLoginMenu = (TUI_Login) GameInfo.UIMgr.GetUI(eUI.Login);
			if (TLoginMenu == default(TUI_Login))
			{
				return ;
			}
			TLoginMenu.ResetCreate();
		}
	}
	/// <summary>
	/// A result byte of 0 only shows a yellow bubble. Any other value first calls
	/// GameInfo.FBMgr.Logout and then shows a different bubble.
	/// </summary>
	public void Rcv_001_007(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		if (vMsg.ReadByte() == 0)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60032), "[FFFF00]");
		}
		else
		{
			GameInfo.FBMgr.Logout();
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60033), "[FFFF00]");
		}
	}
	/// <summary>
	/// Sets the network status to 1 before any check, so the status changes even when RoleMgr is
	/// null or the login UI is closed. Only when both exist is Rcv_CreatRole forwarded to the login
	/// UI.
	/// </summary>
	public void Rcv_001_008(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		GameInfo.NetMgr.Status = 1;
		if (GameInfo.RoleMgr == null)
		{
			return ;
		}
		TUI_Login TLoginMenu;
		TLoginMenu = (TUI_Login) GameInfo.UIMgr.GetUI(eUI.Login);
		if (TLoginMenu == default(TUI_Login))
		{
			return ;
		}
		TLoginMenu.Rcv_CreatRole();
	}
	/// <summary>
	/// Stores the server-issued session id on the socket, where it overwrites any earlier value.
	/// </summary>
	public void Rcv_001_010(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		uint SessionID;
		SessionID = vMsg.ReadUInt();
		GameInfo.DebugMsg("SessionID: " + SessionID.ToString());
		GameInfo.NetMgr.Socket.SessionID = SessionID;
	}
	/// <summary>
	/// Disconnect notice. Pinging is turned off before the socket is closed, so nothing pings the
	/// closed socket. Type 1 offers a choice between ReLogin and Logout2, and any other type offers
	/// ReLogin only. The network indicator is hidden last.
	/// </summary>
	public void Rcv_001_011(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte iType;
		iType = vMsg.ReadByte();
		GameInfo.NetMgr.IsCanPing = false;
		GameInfo.NetMgr.CloseSocket(5, true);
		if (iType == 1)
		{
			GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg("", Const_Common.GetDataString(60034), 0, GameInfo.GameMgr.ReLogin, GameInfo.GameMgr.Logout2, Const_Common.GetDataString(40028), Const_Common.GetDataString(40029)));
		}
		else
		{
			GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(60035), Const_Common.GetDataString(60036), GameInfo.GameMgr.ReLogin));
		}
		GameInfo.UIMgr.HideNet();
	}
	/// <summary>
	/// Maps result bytes 0 to 4 to their own yellow bubble texts; every other value gets one shared
	/// fallback text.
	/// </summary>
	public void Rcv_001_012(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Kind;
		Kind = vMsg.ReadByte();
		switch (Kind)
		{
			case 0:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60037), "[FFFF00]");
				break;
			}
			case 1:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60038), "[FFFF00]");
				break;
			}
			case 2:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60039), "[FFFF00]");
				break;
			}
			case 3:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60040), "[FFFF00]");
				break;
			}
			case 4:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60041), "[FFFF00]");
				break;
			}
			default:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60042), "[FFFF00]");
				break;
			}
		}
	}
	/// <summary>
	/// Only Kind 1 has a visible effect. All other values are read and ignored.
	/// </summary>
	public void Rcv_001_013(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Kind;
		Kind = vMsg.ReadByte();
		if (Kind == 1)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60280)));
		}
	}
	/// <summary>
	/// When a hall-change event is pending, the hall change is started as a coroutine toward the
	/// stored ToServerIP. Otherwise the same message ends the session through Logout2.
	/// </summary>
	public void Rcv_001_019(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		if (GameInfo.GameMgr.ChangeHallData.ChangeHallEvent != null)
		{
			GameInfo.CoroutineMgr.StartCoroutine(GameInfo.GameMgr.ChangeHall(GameInfo.GameMgr.ChangeHallData.ToServerIP));
		}
		else
		{
			GameInfo.GameMgr.Logout2(null);
		}
	}
	public void Rcv_001_082(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		// The current ClientSW is passed to ReadObject and the result replaces it, so the field
		// always holds whatever the read returns.
		GameInfo.ClientSW = vMsg.ReadObject<rClientSW>(GameInfo.ClientSW);
	}
	/// <summary>
	/// Ping reply. No payload is read; the buffer is handed nowhere and DoRevPing is told a reply
	/// arrived.
	/// </summary>
	public void Rcv_001_199(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		GameInfo.NetMgr.DoRevPing();
	}
	/// <summary>
	/// Fatal server error: the ushort code is read before logging out, then shown formatted into
	/// the error text.
	/// </summary>
	public void Rcv_001_255(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		ushort Code;
		Code = vMsg.ReadUShort();
		GameInfo.GameMgr.Logout(null);
		GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", string.Format(Const_Common.GetDataString(60043), Code)));
	}
	/// <summary>
	/// The fields are read in wire order, byte then three ints, so this order must match the sender
	/// exactly. Any reordering shifts every later value.
	/// </summary>
	public void Rcv_002_020(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Kind = default(byte);
		int Id = default(int);
		int Count = default(int);
		int Time = default(int);
		Kind = vMsg.ReadByte();
		Id = vMsg.ReadInt();
		Count = vMsg.ReadInt();
		Time = vMsg.ReadInt();
		GameInfo.RoleMgr.Update_Obj(Kind, Id, Count, Time);
	}
	/// <summary>
	/// The wire order is byte, int, ushort, byte, double. Count here is a ushort, unlike the int
	/// count in Rcv_002_020, so the two layouts are not interchangeable.
	/// </summary>
	public void Rcv_002_021(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Kind = default(byte);
		int Id = default(int);
		ushort Count = default(ushort);
		byte Type = default(byte);
		double TimeSpan = default(double);
		Kind = vMsg.ReadByte();
		Id = vMsg.ReadInt();
		Count = vMsg.ReadUShort();
		Type = vMsg.ReadByte();
		TimeSpan = vMsg.ReadDouble();
		GameInfo.RoleMgr.Update_LimitedTimeObj(Kind, Id, Count, Type, TimeSpan);
	}
	/// <summary>
	/// Shows Value multiplied by 100 in the message. For example, Value 3 is displayed as 300. The
	/// second argument is text 60044 when Part is positive and empty otherwise.
	/// </summary>
	public void Rcv_002_023(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		int Value = default(int);
		int Part = default(int);
		string Kind = default(string);
		Value = vMsg.ReadInt();
		Part = vMsg.ReadInt();
		if (Part > 0)
		{
			Kind = Const_Common.GetDataString(60044);
		}
		else
		{
			Kind = "";
		}
		GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", string.Format(Const_Common.GetDataString(60045), Value * 100, Kind)));
	}
	/// <summary>
	/// Forwards a type byte and an unsigned 64-bit value to JPMgr without checking either.
	/// </summary>
	public void Rcv_005_014(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte type;
		ulong value;
		type = vMsg.ReadByte();
		value = vMsg.ReadULong();
		GameInfo.JPMgr.Rcv_JP(type, value);
	}
	/// <summary>
	/// The fields are read in wire order: the nickname comes with ReadStringByByte and the chat
	/// text with ReadStringByUShort, so swapping these readers misparses every field after them.
	/// The result goes to CheckMessage as channel 1.
	/// </summary>
	public void Rcv_006_001(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		int UserIdx;
		ushort HeadID;
		string NickName;
		string Chat;
		byte ShowType;
		UserIdx = vMsg.ReadInt();
		HeadID = vMsg.ReadUShort();
		NickName = vMsg.ReadStringByByte();
		Chat = vMsg.ReadStringByUShort();
		ShowType = vMsg.ReadByte();
		GameInfo.ChatMgr.CheckMessage(1, 0, Chat, UserIdx, HeadID, NickName, 0, 0, "", 1, ShowType);
	}
	/// <summary>
	/// idx and Evolution are read for every result. Only result 0 carries the rest of the payload.
	/// </summary>
	public void Rcv_006_002(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Result;
		int idx, Evolution;
		Result = vMsg.ReadByte();
		idx = vMsg.ReadInt();
		Evolution = vMsg.ReadInt();
		// These default to the local player's head and name, so error results still hand
		// CheckMessage valid sender fields.
		ushort HeadID = GameInfo.RoleMgr.HeadID;
		ushort RchHeadID = GameInfo.RoleMgr.HeadID;
		string NickName = GameInfo.RoleMgr.NickName;
		string RchNickName = GameInfo.RoleMgr.NickName;
		string Chat = string.Empty;
		if (Result == 0)
		{
			HeadID = vMsg.ReadUShort();
			RchHeadID = vMsg.ReadUShort();
			NickName = vMsg.ReadStringByByte();
			RchNickName = vMsg.ReadStringByByte();
			Chat = vMsg.ReadStringByUShort();
		}
		else if (Result < Const_Common.CHAT_Error03.Length)
		{
			Chat = Const_Common.GetDataString(Const_Common.CHAT_Error03[Result]);
		}
		else
		{
			return ;
		}
		GameInfo.ChatMgr.CheckMessage(2, Result, Chat, idx, HeadID, NickName, Evolution, RchHeadID, RchNickName, 0, 0);
	}
	/// <summary>
	/// Passes the display-flag byte and the chat text straight to SetShowKind, which decides
	/// between chat, marquee or both.
	/// </summary>
	public void Rcv_006_003(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte ShowKind;
		string Chat;
		ShowKind = vMsg.ReadByte();
		Chat = vMsg.ReadStringByUShort();
		this.SetShowKind(ShowKind, Chat);
	}
	/// <summary>
	/// Chat rejection notice. Only results 1 to 4 produce a line; every other result is read and
	/// ignored.
	/// </summary>
	public void Rcv_006_010(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Result;
		string Msg;
		Result = vMsg.ReadByte();
		Msg = "";
		if (Result == 1)
		{
			System.TimeSpan Temp;
			// The remaining mute time is MuteTime minus server time. The int cast truncates, so
			// 2.9 minutes shows as 2, and anything under one minute uses the separate
			// CHAT_Error02[1] text.
			Temp = GameInfo.RoleMgr.OD.MuteTime - GameInfo.GameMgr.ServerTime;
			Msg = Const_Common.GetDataString(Const_Common.CHAT_Error01[Result]);
			if (Temp.TotalMinutes >= 1)
			{
				int Minute;
				Minute = (int) Temp.TotalMinutes;
				Msg = string.Format(Const_Common.GetDataString(Const_Common.CHAT_Error02[0]), Minute.ToString());
			}
			else
			{
				Msg = Const_Common.GetDataString(Const_Common.CHAT_Error02[1]);
			}
			eChatShowKind ShowKind;
			ShowKind = eChatShowKind.Muted;
			GameInfo.ChatMgr.AddCommon(new rChatItem(true, 0, 0, string.Empty, string.Empty, Msg, (int) ShowKind, 0, 0), true);
		}
		else if (Result == 2 || Result == 3 || Result == 4)
		{
			Msg = Const_Common.GetDataString(Const_Common.CHAT_Error01[Result]);
			eChatShowKind ShowKind = eChatShowKind.Muted;
			GameInfo.ChatMgr.AddCommon(new rChatItem(true, 0, 0, string.Empty, string.Empty, Msg, (int) ShowKind, 0, 0), true);
		}
	}
	/// <summary>
	/// Server message built from a text id plus typed arguments. The template is fetched first, and
	/// the arguments are then read from vMsg in the order its markers appear, so the payload layout
	/// is dictated by the template.
	/// </summary>
	public void Rcv_006_200(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte ShowKind;
		int varInt = default(int);
		byte varByte = default(byte);
		string varString = default(string);
		System.Collections.Generic.List<string> SList = default(System.Collections.Generic.List<string>);
		ShowKind = vMsg.ReadByte();
		ushort dataID = default(ushort);
		dataID = vMsg.ReadUShort();
		// Ids above 25001 are rejected before the lookup and only logged.
		if (dataID < 0 || dataID > 25001)
		{
			GameInfo.DebugMsg("SeverMessage Error 1");
			return;
		}
		string str = default(string);
		str = Const_Common.GetDataString(dataID);
		GameInfo.DebugMsg("006_200:\n " + str);
		if (str == "")
		{
			GameInfo.DebugMsg("SeverMessage Error 2");
			return;
		}
		if (str == null)
		{
			GameInfo.DebugMsg("SeverMessage Error 3");
			return;
		}
		SList = new System.Collections.Generic.List<string>();
		
		// The loop stops one character early so that str[i + 1] stays in range. A % at the very
		// end of the template is therefore never treated as a marker and reads nothing.
		for (int i = 0; i < str.Length - 1; i++)
		{
			// %d reads an int. %s reads a length byte followed by a string of that length. %q
			// reads an int and looks it up as a game string. Each position matches at most one of
			// the three, and the values are collected in template order.
			if (str[i] == '%' && str[i + 1] == 'd')
			{
				varInt = vMsg.ReadInt();
				SList.Add(varInt.ToString());
			}
			if (str[i] == '%' && str[i + 1] == 's')
			{
				varByte = vMsg.ReadByte();
				varString = vMsg.ReadString(varByte);
				SList.Add(varString);
			}
			if (str[i] == '%' && str[i + 1] == 'q')
			{
				varInt = vMsg.ReadInt();
				varString = Const_Common.GetDataGameString(varInt);
				SList.Add(varString);
			}
		}
		this.SetMessage(ShowKind, str, SList.ToArray());
	}
	/// <summary>
	/// Removes every two-character %d, %s and %q marker from the template and then lets
	/// string.Format fill the {n} placeholders with vShowString. For example, "%d{0} coins" with
	/// ["50"] becomes "{0} coins" and then "50 coins". The template must carry those {n}
	/// placeholders, or the values are dropped.
	/// </summary>
	public void SetMessage(byte vKind, string vDataString, string[] vShowString)
	{
		string InsertString = string.Empty;
		for (int i = 0; i < vDataString.Length; i++)
		{
			if (vDataString[i] == '%' && i + 1 < vDataString.Length && vDataString[i + 1] == 'd')
			{
				i++;
			}
			else if (vDataString[i] == '%' && i + 1 < vDataString.Length && vDataString[i + 1] == 's')
			{
				i++;
			}
			else if (vDataString[i] == '%' && i + 1 < vDataString.Length && vDataString[i + 1] == 'q')
			{
				i++;
			}
			else
			{
				InsertString += vDataString[i].ToString();
			}
		}
		string Content;
		Content = string.Format(InsertString, vShowString);
		this.SetShowKind(vKind, Content);
	}
	/// <summary>
	/// vKind is a bit set, and the later tests overwrite earlier ones. 1 gives Common, 2 gives
	/// System, 3 gives Both, and bit 8 wins over all of them. For example, 9 ends as CycleSystem.
	/// Bit 4 only adds a marquee, so 4 alone shows a marquee with no chat line, while 5 shows both
	/// a marquee and a Common line.
	/// </summary>
	private void SetShowKind(byte vKind, string vContent)
	{
		eChatShowKind ShowKind = eChatShowKind.None;
		if ((vKind & 1) == 1)
		{
			ShowKind = eChatShowKind.Common;
		}
		if ((vKind & 2) == 2)
		{
			ShowKind = eChatShowKind.System;
		}
		if ((vKind & 3) == 3)
		{
			ShowKind = eChatShowKind.Both;
		}
		if ((vKind & 4) == 4)
		{
			GameInfo.MarqueeMgr.AddMsg(new rMarqueeItem(vContent));
		}
		if ((vKind & 8) == 8)
		{
			ShowKind = eChatShowKind.CycleSystem;
		}
		if (ShowKind == eChatShowKind.Common || ShowKind == eChatShowKind.System || 
			ShowKind == eChatShowKind.Both || ShowKind == eChatShowKind.CycleSystem)
		{
			GameInfo.ChatMgr.AddCommon(new rChatItem(true, 0, 0, string.Empty, string.Empty, vContent, (int) ShowKind, 0, 0), true);
		}
	}
	/// <summary>
	/// Roulette spin result. The pending-send flag is cleared first, so every result, success or
	/// error, allows the next request.
	/// </summary>
	public void Rcv_007_001(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		GameInfo.NetMgr.mRouleSendCheck = false;
		byte Result = vMsg.ReadByte();
		if (Result == 0)
		{
			ushort StarItemID, ItemID;
			int iPrize;
			StarItemID = vMsg.ReadUShort();
			ItemID = vMsg.ReadUShort();
			iPrize = vMsg.ReadInt();
			// With no roulette open, one is opened with the prize. If the open roulette uses the
			// same start item, only its prize icon is updated; otherwise it is closed and reopened
			// for the new item.
			TUI_Roule ui = (TUI_Roule) GameInfo.UIMgr.GetUI(eUI.Roule);
			if (ui == null)
			{
				GameInfo.UIMgr.OpenUI<rUI_Roule>(eUI.Roule, new rUI_Roule(StarItemID, ItemID, iPrize));
				return ;
			}
			if (ui.BaseRoule.UseItemID == StarItemID)
			{
				ui.BaseRoule.SetPrizeIcon(StarItemID, ItemID, iPrize, false);
				return ;
			}
			GameInfo.UIMgr.CloseUI(eUI.Roule);
			GameInfo.UIMgr.OpenUI<rUI_Roule>(eUI.Roule, new rUI_Roule(StarItemID, ItemID, iPrize));
			return ;
		}
		// Error results still carry an item id, which is read here to keep the read order; the
		// error text comes only from the result code.
		ushort ItemId;
		ItemId = vMsg.ReadUShort();
		string ErrMsg = "";
		// Codes inside P007_Err01 are used as an index. Code 11 has its own text only when it lies
		// past that array. Any other unmatched code leaves ErrMsg empty, and no dialog opens.
		if (Result < Const_Common.P007_Err01.Length)
		{
			ErrMsg = Const_Common.GetDataString(Const_Common.P007_Err01[Result]);
		}
		else if (Result == 11)
		{
			ErrMsg = Const_Common.GetDataString(Const_Common.P007_Err01_11);
		}
		if (ErrMsg.Length > 0)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", ErrMsg));
		}
	}
	/// <summary>
	/// Shows the prize picture for the given byte, but only when the roulette UI is open.
	/// </summary>
	public void Rcv_007_002(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Item;
		Item = vMsg.ReadByte();
		TUI_Roule ui = (TUI_Roule) GameInfo.UIMgr.GetUI(eUI.Roule);
		if (ui == null)
		{
			return ;
		}
		ui.BaseRoule.ShowGetPrizePic(Item);
	}
	/// <summary>
	/// Same flow as Rcv_007_001. The one difference is the error mapping, which adds a dedicated
	/// text for code 6.
	/// </summary>
	public void Rcv_007_003(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		GameInfo.NetMgr.mRouleSendCheck = false;
		byte Result = vMsg.ReadByte();
		if (Result == 0)
		{
			ushort StarItemID, ItemID;
			int iPrize;
			StarItemID = vMsg.ReadUShort();
			ItemID = vMsg.ReadUShort();
			iPrize = vMsg.ReadInt();
			TUI_Roule ui = (TUI_Roule) GameInfo.UIMgr.GetUI(eUI.Roule);
			if (ui == null)
			{
				GameInfo.UIMgr.OpenUI<rUI_Roule>(eUI.Roule, new rUI_Roule(StarItemID, ItemID, iPrize));
				return ;
			}
			if (ui.BaseRoule.UseItemID == StarItemID)
			{
				ui.BaseRoule.SetPrizeIcon(StarItemID, ItemID, iPrize, false);
				return ;
			}
			GameInfo.UIMgr.CloseUI(eUI.Roule);
			GameInfo.UIMgr.OpenUI<rUI_Roule>(eUI.Roule, new rUI_Roule(StarItemID, ItemID, iPrize));
			return ;
		}
		ushort ItemId;
		ItemId = vMsg.ReadUShort();
		string ErrMsg = "";
		// The special cases for 6 and 11 apply only when the code is at or past P007_Err01's
		// length, since the array lookup is tried first.
		if (Result < Const_Common.P007_Err01.Length)
		{
			ErrMsg = Const_Common.GetDataString(Const_Common.P007_Err01[Result]);
		}
		else if (Result == 6)
		{
			ErrMsg = Const_Common.GetDataString(Const_Common.P007_Err03_06);
		}
		else if (Result == 11)
		{
			ErrMsg = Const_Common.GetDataString(Const_Common.P007_Err01_11);
		}
		if (ErrMsg.Length > 0)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", ErrMsg));
		}
	}
	/// <summary>
	/// Item-use result. Result 0 shows a bubble and then notifies the slot screen for the player's
	/// current GameKind. Results 1 to 4 and 99 are only logged, and other values do nothing.
	/// </summary>
	public void Rcv_008_001(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Result = vMsg.ReadByte();
		switch (Result)
		{
			case 0:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60046), "[FFFF00]");
				int GameKind = GameInfo.RoleMgr.GameKind;
				// Each GameKind case needs both the screen and its inner slot object to exist. If
				// either is missing, the method returns and Rcv_UseItem is not called. GameKinds
				// not listed only get the bubble.
				switch (GameKind)
				{
				case 110:
					var NewHeroSlot = (TUI_NewHeroSlot) GameInfo.UIMgr.GetUI(eUI.HeroSlot);
					if (NewHeroSlot == default(TUI_NewHeroSlot))
					{
						return ;
					}
					if (NewHeroSlot.HeroSlot == default(ONewHeroSlot))
					{
						return ;
					}
					NewHeroSlot.HeroSlot.Rcv_UseItem();
					break;
				case 111:
					var GibowSlot = (TUI_GibowSlot) GameInfo.UIMgr.GetUI(eUI.GibowSlot);
					if (GibowSlot == default(TUI_GibowSlot))
					{
						return ;
					}
					if (GibowSlot.Slot == default(OGibowSlot))
					{
						return ;
					}
					GibowSlot.Slot.Rcv_UseItem();
					break;
				case 112:
					var FruitSlot = (TUI_FruitSlot) GameInfo.UIMgr.GetUI(eUI.FruitSlot);
					if (FruitSlot == default(TUI_FruitSlot))
					{
						return ;
					}
					if (FruitSlot.Slot == default(OFruitSlot))
					{
						return ;
					}
					FruitSlot.Slot.Rcv_UseItem();
					break;
				case 113:
					var OceanSlot = (TUI_OceanSlot) GameInfo.UIMgr.GetUI(eUI.OceanSlot);
					if (OceanSlot == default(TUI_OceanSlot))
					{
						return ;
					}
					if (OceanSlot.Slot == default(OOceanSlot))
					{
						return ;
					}
					OceanSlot.Slot.Rcv_UseItem();
					break;
				case 114:
					var TSGirlsSlot = (TUI_TSGirlsSlot) GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
					if (TSGirlsSlot == default(TUI_TSGirlsSlot))
					{
						return ;
					}
					if (TSGirlsSlot.Slot == default(OTSGrilsSlot))
					{
						return ;
					}
					TSGirlsSlot.Slot.Rcv_UseItem();
					break;
				case 115:
					var FlowerSlot = (TUI_FlowerSlot) GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
					if (FlowerSlot == default(TUI_FlowerSlot))
					{
						return ;
					}
					if (FlowerSlot.Slot == default(OFlowerSlot))
					{
						return ;
					}
					FlowerSlot.Slot.Rcv_UseItem();
					break;
				case 14:
					var OScratch = (TUI_Scratch) GameInfo.UIMgr.GetUI(eUI.Scratch);
					if (OScratch == default(TUI_Scratch))
					{
						return ;
					}
					if (OScratch.OUIScratch == default(OUIScrath))
					{
						return ;
					}
					break;
				case 118:
					var SouthSlot = (TUI_SouthSlot) GameInfo.UIMgr.GetUI(eUI.SouthSlot);
					if (SouthSlot == default(TUI_SouthSlot))
					{
						return ;
					}
					if (SouthSlot.Slot == default(OSouthSlot))
					{
						return ;
					}
					SouthSlot.Slot.Rcv_UseItem();
					break;
				case 120:
					var JokerSlot = (TUI_JokerSlot) GameInfo.UIMgr.GetUI(eUI.JokerSlot);
					if (JokerSlot == default(TUI_JokerSlot))
					{
						return ;
					}
					if (JokerSlot.Slot == default(OJokerSlot))
					{
						return ;
					}
					JokerSlot.Slot.Rcv_UseItem();
					break;
				case 123:
					var MowCowSlot = (TUI_MowCowSLot) GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
					if (MowCowSlot == default(TUI_MowCowSLot))
					{
						return ;
					}
					if (MowCowSlot.Slot == default(OMowCowSlot))
					{
						return ;
					}
					MowCowSlot.Slot.Rcv_UseItem();
					break;
				case 124:
					var IslandSlot = (TUI_IslandSlot) GameInfo.UIMgr.GetUI(eUI.IslandSlot);
					if (IslandSlot == default(TUI_IslandSlot))
					{
						return ;
					}
					if (IslandSlot.Slot == default(OIslandSlot))
					{
						return ;
					}
					IslandSlot.Slot.Rcv_UseItem();
					break;
				}
				break;
			}
			
			case 1:
			{
				GameInfo.DebugMsg(Const_Common.GetDataString(60047));
				break;
			}
			
			case 2:
			{
				GameInfo.DebugMsg(Const_Common.GetDataString(60048));
				break;
			}
			
			case 3:
			{
				GameInfo.DebugMsg(Const_Common.GetDataString(60049));
				break;
			}
			
			case 4:
			{
				GameInfo.DebugMsg(Const_Common.GetDataString(60050));
				break;
			}
			
			case 99:
			{
				GameInfo.DebugMsg(Const_Common.GetDataString(60051));
				break;
			}
			
		}
	}
	/// <summary>
	/// Gift-box contents. A leading byte is skipped, then an int count of items follows. A negative
	/// count stops here; a count of zero still builds an empty list.
	/// </summary>
	public void Rcv_008_002(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		vMsg.ReadByte();
		int ItemCount;
		ItemCount = vMsg.ReadInt();
		if (ItemCount < 0)
		{
			return ;
		}
		System.Collections.Generic.List<TManItem> ItemList = new System.Collections.Generic.List<TManItem>();
		for (int Loop = 0; Loop < ItemCount; Loop++)
		{
			ItemList.Add(vMsg.ReadObject<TManItem>(default(TManItem)));
		}
		TManItem[] Items;
		Items = ItemList.ToArray();
		// The item list is shown only while the gift box is open. It opens once for each item-data
		// entry whose ID equals GetGiftItemID and whose Value_7 is 1.
		if (GameInfo.UIMgr.GetUI(eUI.GiftBox) != default(TUI_GiftBox))
		{
			rItemData TItem = default(rItemData);
			for (int Loop = 0; Loop < GameInfo.DataMgr.Data_ItemData.Count; Loop++)
			{
				TItem = GameInfo.DataMgr.Data_ItemData.GetDataByIndex(Loop);
				if (TItem.ID == GameInfo.RoleMgr.GetGiftItemID && TItem.Value_7 == 1)
				{
					GameInfo.UIMgr.OpenUI<rUI_ItemList>(eUI.ItemList, new rUI_ItemList(Const_Common.GetDataString(60052), Items));
				}
			}
		}
	}
	/// <summary>
	/// Evolution change. On result 0 the new id is looked up in Data_LuckEffect, and each open
	/// screen among user info, common bar, hero slot, gibow slot and fruit slot reloads its model.
	/// This happens only when the player's HeadID equals that entry's EvolutionID.
	/// </summary>
	public void Rcv_008_010(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Result = vMsg.ReadByte();
		switch (Result)
		{
			case 0:
			{
				ushort EvolutionID = vMsg.ReadUShort();
				rLuckEffect TC = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(EvolutionID);
				TUI_Base TUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);
				if (TUI != default(TUI_Base) && GameInfo.RoleMgr.Base.HeadID == TC.EvolutionID)
				{
					((TUI_UserInfo) TUI).Person.Symbol.LoadModel(TC.EvolutionID);
				}
				TUI = GameInfo.UIMgr.GetUI(eUI.Common);
				if (TUI != default(TUI_Base) && GameInfo.RoleMgr.Base.HeadID == TC.EvolutionID)
				{
					((TUI_Common) TUI).TopBar.Symbol.LoadModel(TC.EvolutionID);
				}
				TUI = GameInfo.UIMgr.GetUI(eUI.HeroSlot);
				if (TUI != default(TUI_Base) && GameInfo.RoleMgr.Base.HeadID == TC.EvolutionID)
				{
					((TUI_NewHeroSlot) TUI).SymBol.LoadModel(TC.EvolutionID);
				}
				TUI = GameInfo.UIMgr.GetUI(eUI.GibowSlot);
				if (TUI != default(TUI_Base) && GameInfo.RoleMgr.Base.HeadID == TC.EvolutionID)
				{
					((TUI_GibowSlot) TUI).Symbol.LoadModel(TC.EvolutionID);
				}
				TUI = GameInfo.UIMgr.GetUI(eUI.FruitSlot);
				if (TUI != default(TUI_Base) && GameInfo.RoleMgr.Base.HeadID == TC.EvolutionID)
				{
					((TUI_FruitSlot) TUI).Symbol.LoadModel(TC.EvolutionID);
				}
				break;
			}
			// Failure results 1 to 4 each show a yellow bubble. Other codes are ignored.
			case 1:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60053), "[FFFF00]");
				break;
			}
			case 2:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60054), "[FFFF00]");
				break;
			}
			case 3:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60055), "[FFFF00]");
				break;
			}
			case 4:
			{
				GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60056), "[FFFF00]");
				break;
			}
		}
	}
	/// <summary>
	/// Hands the unread rest of the buffer to the shop screen. When the shop is closed, the payload
	/// is left unread.
	/// </summary>
	public void Rcv_010_011(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		TUI_Shop ShopMenu;
		ShopMenu = (TUI_Shop) GameInfo.UIMgr.GetUI(eUI.Shop);
		if (ShopMenu != null)
		{
			ShopMenu.Rcv_ExchagneData(vMsg);
		}
	}
	/// <summary>
	/// Barter result. Ret 0 shows a confirmation only while the shop is open, and its button calls
	/// Button_BarterOver. 99 has its own text, other codes index Const_Exchange.ErrMsg, and
	/// out-of-range codes show nothing.
	/// </summary>
	public void Rcv_010_015(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Ret;
		Ret = vMsg.ReadByte();
		if (Ret == 0)
		{
			TUI_Shop ShopMenu;
			ShopMenu = (TUI_Shop) GameInfo.UIMgr.GetUI(eUI.Shop);
			if (ShopMenu != null)
			{
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(60057), Const_Common.GetDataString(40001), ShopMenu.Button_BarterOver));
			}
		}
		else
		{
			if (Ret == 99)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60058)));
				return ;
			}
			if (Ret < Const_Exchange.ErrMsg.Length)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_Exchange.ErrMsg[Ret])));
			}
		}
	}
	public void Rcv_014_001(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		// The payload is compressed, so it must be decompressed before the first read; otherwise
		// every value is misread.
		vMsg.Decompress();
		byte Status;
		Status = vMsg.ReadByte();
		if (Status != 0)
		{
			return ;
		}
		// The store count is a single byte, so at most 255 stores are read. A zero count still
		// opens the map with an empty array.
		byte Count;
		Count = vMsg.ReadByte();
		rStore[] Stores;
		Stores = new rStore[Count];
		for (int Loop = 0; Loop < Stores.Length; Loop++)
		{
			rStore TStore = default(rStore);
			Stores[Loop] = vMsg.ReadObject<rStore>(TStore);
		}
		GameInfo.UIMgr.OpenUI<rStore[]>(eUI.SubMap, Stores);
	}
	/// <summary>
	/// Reads a count byte followed by that many level bytes, at most 255, and opens the game UI
	/// with the array.
	/// </summary>
	public void Rcv_014_002(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte Count;
		Count = vMsg.ReadByte();
		byte[] Levels;
		Levels = new byte[Count];
		for (int Loop = 0; Loop < Levels.Length; Loop++)
		{
			Levels[Loop] = vMsg.ReadByte();
		}
		GameInfo.UIMgr.OpenUI<byte[]>(eUI.Game, Levels);
	}
	/// <summary>
	/// Table info is parsed by Rcv_TableInfo as a coroutine through CoroutineMgr, with fixed
	/// arguments 0 and false, instead of inline.
	/// </summary>
	public void Rcv_014_004(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		GameInfo.CoroutineMgr.StartCoroutine(this.Rcv_TableInfo(vMsg, 0, false));
	}
}
