/*
 * Handles incoming server messages for the table games by reading each ByteArrayBuffer and passing
 * it to a UI screen or its game object. Table lists go through the Rcv_TableInfo coroutine, which
 * opens the select screen when it is absent and waits for it to finish initialising before handing
 * the buffer over. Enter-table replies go through EnterSlot or EnterSlot_2, which read a header,
 * build slot data, reset all UI and open the screen chosen by game type, or show a notice chosen
 * by error code. Most later messages look up the open game screen and its Slot or BJ object, drop
 * the message silently when either is missing, and forward the buffer. Reads are sequential, so
 * each handler must consume fields in exactly the order the server wrote them.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using LanmeLor.Memory;

public partial class TProtocolMgr
{
    /// <summary>
    /// 老虎机初始化表格数据
    /// </summary>
    System.Collections.IEnumerator Rcv_TableInfo(ByteArrayBuffer vMsg, int fGameType = 0, bool vIsExperience = false)
    {
        // The buffer is decompressed before any field is read, and the error byte is always the
        // first field taken from it.
        vMsg.Decompress();
        byte vErr = vMsg.ReadByte();
        byte vGameType = 0;
        // A fGameType of 0 means the message carries its own game-type byte right after the error
        // byte. Any other value is used instead, and that byte is not read, so the caller must
        // match the message layout. Rcv_014_019 passes 0, so for that message the second byte is
        // the game type.
        if (fGameType == 0)
        {
            vGameType = vMsg.ReadByte();
        }
        else { vGameType = (byte)fGameType; }

        // The as cast gives null both when no select screen is open and when the registered screen
        // is another type, and either case leads to a new one being opened.
        TUI_Select vSelect = GameInfo.UIMgr.GetUI(eUI.Select) as TUI_Select;
        if (vSelect == null)
        {
            // For game type 117 the select screen is opened with a table id and exchange rate
            // taken from the first mSlotExRate entry, so that list must hold at least one entry
            // before this message arrives. RegId is narrowed to ushort.
            if (vGameType == 117)
            {
                ushort vTableID = (ushort)GameInfo.GameMgr.TemporaryData.mSlotExRate[0].RegId;
                int ExRate = GameInfo.GameMgr.TemporaryData.mSlotExRate[0].ExchengRate;
                GameInfo.UIMgr.OpenUI<rUI_Select>(eUI.Select, new rUI_Select(vGameType, false, vTableID, "", ExRate));
            }
            else
            {
                GameInfo.UIMgr.OpenUI<rUI_Select>(eUI.Select, new rUI_Select(vGameType));
            }
            // Polls once per frame end until the newly opened screen can be fetched and reports
            // InitFinish. The loop has no limit, so the coroutine stays suspended until both
            // conditions hold.
            while (true)
            {
                vSelect = GameInfo.UIMgr.GetUI(eUI.Select) as TUI_Select;
                if (vSelect != null && vSelect.InitFinish)
                {
                    break;
                }
                yield return new WaitForEndOfFrame();
            }
        }
        // Reached directly when the select screen was already open, with no frame wait. The error
        // and game-type bytes have already been consumed, so the screen reads from the next field
        // on, and it receives the error code separately.
        vSelect.Rcv_TableInfo(vMsg, vErr, vGameType, vIsExperience);
    }

    /// <summary>
    /// 進遊戲 -- 1代幣 通用
    /// </summary>
    void EnterSlot(ByteArrayBuffer vMsg)
    {
        // The header is read in a fixed order: game type byte, game id ushort, table id ushort,
        // then the error byte. On success the rest of the buffer holds the rStore JSON; on error
        // the buffer may hold more fields depending on the code.
        vMsg.Decompress();
        byte vGameType = vMsg.ReadByte();
        ushort vGameId = vMsg.ReadUShort();
        ushort vGameTableId = vMsg.ReadUShort();

        int vErr = vMsg.ReadByte();

        if (vErr == 0)
        {
            // The rest of the buffer is parsed as JSON into vTemp. The return value only gates the
            // debug line, and the code below reads vTemp's fields whether or not parsing
            // succeeded.
            rStore vTemp = new rStore();
            if (vMsg.ReadBufToJSON<rStore>(ref vTemp))
            {
                GameInfo.DebugMsg("rStore OK!");
            }

            rUI_SlotData vData = new rUI_SlotData();
            // BetCoin defaults to five zero entries. It is replaced by the server's array,
            // whatever its length, only when rStore supplies one.
            vData.BetCoin = new ushort[5];
            TUI_Select vUI = (TUI_Select)GameInfo.UIMgr.GetUI(eUI.Select);
            // IsActivity is copied from the select screen when it is open, and is false otherwise.
            if (vUI != null)
            {
                vData.IsActivity = vUI.IsActivity;
            }
            else { vData.IsActivity = false; }
            vData.RegID = vGameId;
            vData.TableID = vGameTableId;
            vData.CoinRate = vTemp.CoinRate;
            vData.ExchengRate = vTemp.ExchengRate;
            vData.SmallMoney = vTemp.SmallMoney;
            vData.GameType = vGameType;
            if (vData.BetCoin != null)
                if (vTemp.BetCoin != null)
                {
                    vData.BetCoin = vTemp.BetCoin;
                }

            // Introduction is built from the exchange text formatted with 1 and the exchange rate,
            // so a rate of 50 formats the pair (1, 50). A minimum-spend line is appended only when
            // SmallMoney is above zero.
            vData.Introduction += string.Format(Const_Common.GetDataString(ConstString.洗分) + Const_Common.GetDataString(ConstString._XX兌換XX), 1, vTemp.ExchengRate);
            if (vTemp.SmallMoney > 0)
            {
                vData.Introduction += string.Format(Const_Common.GetDataString(ConstString._低消XX), vTemp.SmallMoney);
            }

            // All UI is reset before the switch. An unknown game type therefore returns from the
            // method after the reset, leaving LastGame and the top bar icon unchanged and no game
            // screen opened.
            GameInfo.UIMgr.ResetALL();
            // Each game type code selects one slot screen, and every branch passes the same vData.
            // The codes are not in numeric order, and 14 opens Scratch alongside the 110-125
            // range.
            switch (vGameType)
            {
                case 110:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.HeroSlot, vData);
                    break;
                case 111:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.GibowSlot, vData);
                    break;
                case 112:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.FruitSlot, vData);
                    break;
                case 113:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.OceanSlot, vData);
                    break;
                case 114:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.TsGirlsSlot, vData);
                    break;
                case 115:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.FlowerSlot, vData);
                    break;
                case 14:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.Scratch, vData);
                    break;
                case 116:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.TreasureSlot, vData);
                    break;
                case 119:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.SanGoSlot, vData);
                    break;
                case 118:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.SouthSlot, vData);
                    break;
                case 120:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.JokerSlot, vData);
                    break;
                case 121:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.HulaSlot, vData);
                    break;
                case 122:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.SkySonSlot, vData);
                    break;
                case 123:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.MowCowSlot, vData);
                    break;
                case 124:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.IslandSlot, vData);
                    break;
                case 125:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.JumboWinSlot, vData);
                    break;
                default:
                    return;
            }
            // Reached only after one of the screens above was opened. It records that game type in
            // LastGame and sets top bar icon 1.
            GameInfo.GameMgr.LastGame = vGameType;
            Const_Common.SetTopBarIcon(1);
        }
        else
        {
            // On error the rStore is never read, so any extra fields follow the error byte
            // directly. Code 1 shows a message and closes the select screen. Codes 2 and 5 show
            // yellow bubble messages. Code 3 reads a VIP level, 4 asks for phone verification, and
            // 10, 11 and 99 show message boxes. Codes 6 to 9 and any other value do nothing.
            switch (vErr)
            {
                case 1://1 => 玩家現金不足，無法進台
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.身上代幣不足)));
                    GameInfo.UIMgr.CloseUI(eUI.Select);
                    break;
                case 2://2 => 低消不合規定
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(ConstString.桌台低消過高), "[FFFF00]", 1);
                    break;
                case 3://3 => VIP等級不符合
                    // The VIP level ushort follows the error byte and indexes VIPNAME to build the
                    // requirement text. The dialog pairs Button_Cancel_HaveBtnMsg with
                    // Button_GuideVIP under the cancel and go-to labels.
                    ushort vTableVIP = vMsg.ReadUShort();
                    string vMsgString = Const_Common.GetDataString(ConstString.需達) + "「" + Const_Common.GetDataString(Const_Common.VIPNAME[vTableVIP]) + "」?";
                    GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(ConstString.賭神廳警告), vMsgString, 0, Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP, Const_Common.GetDataString(ConstString.取消), Const_Common.GetDataString(ConstString.前往)));
                    break;
                case 4://4 => 手機號碼驗證未通過
                    Const_Common.AskPhoneAuth();
                    break;
                case 5://5 => 人數已滿
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(ConstString.當前人數已達上限), "[FFFF00]", 1);
                    break;
                case 10://10 => 進台資訊錯誤!
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.進台資訊錯誤)));
                    break;
                case 11://11 => 此遊戲已關閉
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.此遊戲已關閉)));
                    break;
                case 99://99 => 內部錯誤!  
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.內部錯誤)));
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Handles an enter-table reply for one fixed game type, 117, which opens MythSlot. Its layout
    /// differs from EnterSlot: the error byte comes first, then game id, table id and seat as
    /// single bytes, then the exchange rate as a ushort. All of these are read before the error
    /// check, so an error-specific field starts after the exchange rate.
    /// </summary>
    void EnterSlot_2(ByteArrayBuffer vMsg)
    {
        int vGameType = 117;
        byte vErr = vMsg.ReadByte();

        byte vGameId = vMsg.ReadByte();
        byte vGameTableId = vMsg.ReadByte();
        byte vSeatID = vMsg.ReadByte();
        ushort vExchengRate = vMsg.ReadUShort();

        if (vErr == 0)
        {
            rUI_SlotData2 vData = new rUI_SlotData2();
            vData.IsActivity = false;

            vData.RegID = vGameId;
            vData.TableID = vGameTableId;
            vData.CoinRate = 0;
            vData.ExchengRate = vExchengRate;
            // The minimum spend is derived rather than received: 200 times the exchange rate, so a
            // rate of 5 gives 1000. CoinRate is fixed at 0.
            vData.SmallMoney = vExchengRate * 200;
            vData.Seat = vSeatID;

            // Game id 1 formats the exchange text with 100 instead of 1. With a rate of 5, id 1
            // shows the pair (100, 5) and any other id shows (1, 5).
            if (vData.RegID == 1)
            {
                vData.Introduction += string.Format(Const_Common.GetDataString(ConstString.洗分) + Const_Common.GetDataString(ConstString._XX兌換XX), 100, vData.ExchengRate);
            }
            else
            {
                vData.Introduction += string.Format(Const_Common.GetDataString(ConstString.洗分) + Const_Common.GetDataString(ConstString._XX兌換XX), 1, vData.ExchengRate);
            }


            GameInfo.UIMgr.ResetALL();
            // vGameType is fixed at 117, so the MythSlot branch is the one taken, and LastGame
            // becomes 117. Unlike EnterSlot, no top bar icon is set here.
            switch (vGameType)
            {
                case 117:
                    GameInfo.UIMgr.OpenUI<rUI_SlotData2>(eUI.MythSlot, vData);
                    break;
                default:
                    return;
            }

            GameInfo.GameMgr.LastGame = vGameType;
        }
        else
        {
            // These codes follow the TableGameErrMsg1 table rather than EnterSlot's codes. Codes 2
            // and 4 show that table's entry in a message box and close the select screen. Code 9
            // shows the minimum-spend bubble and 10 reads a VIP level. Any other code below the
            // table length shows its entry as a bubble. Code 255, if it lies past the table, shows
            // an internal error box, and anything else is ignored.
            switch (vErr)
            {
                case 2:
                case 4:
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_Common.TableGameErrMsg1[vErr])));
                    GameInfo.UIMgr.CloseUI(eUI.Select);
                    break;
                case 9:
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(ConstString.桌台低消過高), "[FFFF00]", 1);
                    break;
                case 10://10 => VIP等級不符合
                    // The VIP level ushort sits after the exchange rate, because the whole header
                    // was read before the error check. It is used the same way as in EnterSlot.
                    ushort vTableVIP = vMsg.ReadUShort();
                    string vMsgString = Const_Common.GetDataString(ConstString.需達) + "「" + Const_Common.GetDataString(Const_Common.VIPNAME[vTableVIP]) + "」?";
                    GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(ConstString.賭神廳警告), vMsgString, 0, Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP, Const_Common.GetDataString(ConstString.取消), Const_Common.GetDataString(ConstString.前往)));
                    break;
                default:
                    if (vErr < Const_Common.TableGameErrMsg1.Length)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[vErr]), "[FFFF00]", 1);
                    }
                    else if (vErr == 255)
                    {//255 => 內部錯誤
                        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.內部錯誤)));
                    }
                    break;
            }
        }
    }
    #region 唯一台 通用
    /// <summary>
    /// 進遊戲 -- 1元=1代幣 , 100元=1代幣
    /// </summary>
    public void Rcv_014_005(ByteArrayBuffer vMsg)
    {
        //進遊戲
        EnterSlot(vMsg);
    }
    /// <summary>
    /// Shares EnterSlot with Rcv_014_005, so both messages must use the same layout and the same
    /// game-type-to-screen mapping.
    /// </summary>
    public void Rcv_014_006(ByteArrayBuffer vMsg)
    {
        //進遊戲
        EnterSlot(vMsg);
    }
    /// <summary>
    /// Passes 0 so the game type is read from the message, and sets vIsExperience. It runs on
    /// CoroutineMgr because Rcv_TableInfo may wait several frames for the select screen.
    /// </summary>
    public void Rcv_014_019(ByteArrayBuffer vMsg)
    {
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableInfo(vMsg, 0, true));
    }
    public void Rcv_014_020(ByteArrayBuffer vMsg)
    {
        // A record constructed with true is passed into ReadObject, and the object it returns is
        // what gets saved. vData is reassigned rather than assumed to be filled in place.
        rSlotPrizeData vData = new rSlotPrizeData(true);
        vData = vMsg.ReadObject<rSlotPrizeData>(vData);
        GameInfo.SlotMgr.ToSaveRecord(vData);
    }
    #endregion
    #region 
    /// <summary>
    /// The error byte is consumed here. On 0, SlotRcvLeaveTable reads from the next field;
    /// otherwise only a debug line is written.
    /// </summary>
    public void Rcv_014_104(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr == 0)
        {
            Const_RcvSlot.SlotRcvLeaveTable(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 104 Err: " + vErr);
        }
    }
    /// <summary>
    /// No error byte is read, so SlotRcvStart receives the buffer from its first byte.
    /// </summary>
    public void Rcv_014_105(ByteArrayBuffer vMsg)
    {
        Const_RcvSlot.SlotRcvStart(vMsg);
    }
    /// <summary>
    /// Code 0 forwards to SlotRcvStopdown. Code 1 shows the cannot-operate-while-spinning message,
    /// and other codes are only logged.
    /// </summary>
    public void Rcv_014_106(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr == 0)
        {
            Const_RcvSlot.SlotRcvStopdown(vMsg);
        }
        else if (vErr == 1)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.轉彎中無法操作)));
        }
        else
        {
            GameInfo.DebugMsg("Rcv 106 Err: " + vErr);
        }
    }
    /// <summary>
    /// The whole buffer is forwarded with nothing consumed first.
    /// </summary>
    public void Rcv_014_107(ByteArrayBuffer vMsg)
    {
        Const_RcvSlot.SlotRcvChangeCoin(vMsg);
    }

    /// <summary>
    /// As with the leave and stop replies, the error byte is stripped before SlotRcvSaveTable sees
    /// the buffer.
    /// </summary>
    public void Rcv_014_109(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr == 0)
        {
            Const_RcvSlot.SlotRcvSaveTable(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 109 Err: " + vErr);
        }
    }
    /// <summary>
    /// Only error 0 reaches SlotRcvDoInTo, which reads from the byte after the error.
    /// </summary>
    public void Rcv_014_110(ByteArrayBuffer vMsg)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr == 0)
        {
            Const_RcvSlot.SlotRcvDoInTo(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 110 Err: " + vErr);
        }
    }
    /// <summary>
    /// The whole buffer goes to SlotRcvDataInfo with no error check.
    /// </summary>
    public void Rcv_014_117(ByteArrayBuffer vMsg)
    {
        Const_RcvSlot.SlotRcvDataInfo(vMsg);
    }
    #endregion
    #region 進財神
    /// <summary>
    /// The error byte is read before the screen lookup. If the GibowSlot screen or its Slot is
    /// missing, the message is dropped without a log even when it carries an error.
    /// </summary>
    public void Rcv_015_004(ByteArrayBuffer vMsg)
    {   //Rcv_Quit
        byte vErr = vMsg.ReadByte();
        TUI_GibowSlot vUI = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        if (vErr == 0)
        {
            vUI.Slot.Rcv_Quit(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 015 004 Err: " + vErr);
        }
    }
    /// <summary>
    /// Code 9 shows the insufficient-funds message. Code 8 shows the table-info error, stops auto
    /// play and zeroes SendandRcv. Code 3 sends a supply stopdown, and other codes are only logged.
    /// </summary>
    public void Rcv_015_005(ByteArrayBuffer vMsg)
    {   //Rcv_Startup
        byte vErr = vMsg.ReadByte();
        TUI_GibowSlot vUI = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        if (vErr == 0)
        {
            vUI.Slot.Rcv_Startup(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 015 005 Err: " + vErr);
            if (vErr == 9)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.金額不足GotoSetter)));
            }
            else if (vErr == 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.進台資訊錯誤)));
                vUI.Slot.DoSetStopAuto();
                vUI.Slot.SendandRcv = 0;
            }
            else if (vErr == 3)
            {   //還在轉動或壓分不足，則叫用戶端傳Supply ToStopdown 
                vUI.Slot.Send_SupplyStopdown();
            }
        }
    }
    /// <summary>
    /// Mirrors the generic stop handler: 0 forwards to Rcv_Stopdown, 1 shows the cannot-operate
    /// message, and others are logged.
    /// </summary>
    public void Rcv_015_006(ByteArrayBuffer vMsg)
    {   //Rcv_Stopdown
        byte vErr = vMsg.ReadByte();
        TUI_GibowSlot vUI = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        if (vErr == 0)
        {
            vUI.Slot.Rcv_Stopdown(vMsg);
        }
        else if (vErr == 1)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.轉彎中無法操作)));
        }
        else
        {
            GameInfo.DebugMsg("Rcv 015 006 Err: " + vErr);
        }
    }
    /// <summary>
    /// No error byte here, so Rcv_ChangeCoin receives the buffer from its start.
    /// </summary>
    public void Rcv_015_007(ByteArrayBuffer vMsg)
    {   //Rcv_ChangeCoin
        TUI_GibowSlot vUI = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        vUI.Slot.Rcv_ChangeCoin(vMsg);
    }
    /// <summary>
    /// Also forwarded whole, with no error byte consumed.
    /// </summary>
    public void Rcv_015_008(ByteArrayBuffer vMsg)
    {   //Rcv_GetPrizeMoney
        TUI_GibowSlot vUI = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        vUI.Slot.Rcv_GetPrizeMoney(vMsg);
    }
    /// <summary>
    /// Only error 0 reaches Rcv_Keep; other codes are logged once the screen and Slot are confirmed
    /// present.
    /// </summary>
    public void Rcv_015_009(ByteArrayBuffer vMsg)
    {   //Rcv_Keep
        byte vErr = vMsg.ReadByte();
        TUI_GibowSlot vUI = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        if (vErr == 0)
        {
            vUI.Slot.Rcv_Keep(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 015 009 Err: " + vErr);
        }
    }
    /// <summary>
    /// A nonzero status returns before the screen lookup and without any message. On 0, DoInto
    /// reads the remaining fields and a log line confirms entry.
    /// </summary>
    public void Rcv_015_010(ByteArrayBuffer vMsg)
    {
        if (vMsg.ReadByte() != 0) { return; }

        TUI_GibowSlot vUI = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        vUI.Slot.DoInto(vMsg);
        Debug.Log("Enter Slot OK");
    }
    /// <summary>
    /// Uses an as cast, so a registered screen of another type is treated the same as a missing
    /// one. The hard casts elsewhere in this region would throw in that case.
    /// </summary>
    public void Rcv_015_011(ByteArrayBuffer vMsg)
    {
        TUI_GibowSlot vUI = GameInfo.UIMgr.GetUI(eUI.GibowSlot) as TUI_GibowSlot;
        if (vUI == null) { return; }
        if (vUI.Slot == null) { return; }

        vUI.Slot.Rcv_UpdateJP(vMsg);
    }
    #endregion
    #region 進水果機
    /// <summary>
    /// The fruit slot handlers mirror the GibowSlot ones code for code and differ only in the
    /// screen they look up and the log text, so a change to one set usually needs the same change
    /// to the other.
    /// </summary>
    public void Rcv_016_004(ByteArrayBuffer vMsg)
    {   //Rcv_Quit
        byte vErr = vMsg.ReadByte();
        TUI_FruitSlot vUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        if (vErr == 0)
        {
            vUI.Slot.Rcv_Quit(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 016 004 Err: " + vErr);
        }

    }
    /// <summary>
    /// Error 8 stops auto play and zeroes SendandRcv, and error 3 triggers Send_SupplyStopdown,
    /// exactly as in the GibowSlot version.
    /// </summary>
    public void Rcv_016_005(ByteArrayBuffer vMsg)
    {   //Rcv_Startup
        byte vErr = vMsg.ReadByte();
        TUI_FruitSlot vUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        if (vErr == 0)
        {
            vUI.Slot.Rcv_Startup(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 016 005 Err: " + vErr);
            if (vErr == 9)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.金額不足GotoSetter)));
            }
            else if (vErr == 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.進台資訊錯誤)));
                vUI.Slot.DoSetStopAuto();
                vUI.Slot.SendandRcv = 0;
            }
            else if (vErr == 3)
            {   //還在轉動或壓分不足，則叫用戶端傳Supply ToStopdown 
                vUI.Slot.Send_SupplyStopdown();
            }
        }
    }
    public void Rcv_016_006(ByteArrayBuffer vMsg)
    {   //Rcv_Stopdown
        byte vErr = vMsg.ReadByte();
        TUI_FruitSlot vUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        if (vErr == 0)
        {
            vUI.Slot.Rcv_Stopdown(vMsg);
        }
        else if (vErr == 1)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(ConstString.轉彎中無法操作)));
        }
        else
        {
            GameInfo.DebugMsg("Rcv 016 006 Err: " + vErr);
        }
    }
    public void Rcv_016_007(ByteArrayBuffer vMsg)
    {   //Rcv_ChangeCoin
        TUI_FruitSlot vUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        vUI.Slot.Rcv_ChangeCoin(vMsg);
    }
    public void Rcv_016_008(ByteArrayBuffer vMsg)
    {   //Rcv_GetPrizeMoney
        TUI_FruitSlot vUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        vUI.Slot.Rcv_GetPrizeMoney(vMsg);
    }
    public void Rcv_016_009(ByteArrayBuffer vMsg)
    {   //Rcv_Keep
        byte vErr = vMsg.ReadByte();
        TUI_FruitSlot vUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        if (vErr == 0)
        {
            vUI.Slot.Rcv_Keep(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 016 009 Err: " + vErr);
        }

    }
    /// <summary>
    /// The status byte is consumed before DoInto, which therefore reads from the second byte.
    /// </summary>
    public void Rcv_016_010(ByteArrayBuffer vMsg)
    {
        if (vMsg.ReadByte() != 0) { return; }

        TUI_FruitSlot vUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (vUI == null) { return; }

        if (vUI.Slot == null) { return; }
        vUI.Slot.DoInto(vMsg);
        Debug.Log("Enter Slot OK");
    }
    public void Rcv_016_011(ByteArrayBuffer vMsg)
    {
        TUI_FruitSlot vUI = GameInfo.UIMgr.GetUI(eUI.FruitSlot) as TUI_FruitSlot;
        if (vUI == null) { return; }
        if (vUI.Slot == null) { return; }

        vUI.Slot.Rcv_UpdateJP(vMsg);
    }
    #endregion
    #region 21點
    /// <summary>
    /// Hands the buffer to Rcv_IntoTableInfo with the fixed value 10.
    /// </summary>
    public void Rcv_018_001(ByteArrayBuffer vMsg)
    {
        Rcv_IntoTableInfo(vMsg, 10);
    }
    /// <summary>
    /// Each blackjack handler forwards the whole buffer to the BJ object of the open BlackJack
    /// screen and drops the message when either is missing.
    /// </summary>
    public void Rcv_018_002(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_OtherPlayer(vMsg);
    }
    public void Rcv_018_003(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_GameStage(vMsg);
    }
    public void Rcv_018_004(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_BetResult(vMsg);
    }
    public void Rcv_018_005(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_Insurance(vMsg);
    }
    public void Rcv_018_007(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_Command(vMsg);
    }
    public void Rcv_018_008(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_Quit(vMsg);
    }
    public void Rcv_018_009(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_CardData(vMsg);
    }
    /// <summary>
    /// The only blackjack handler that reads an error byte first. On 0 the rest goes to DoInto. Any
    /// other code indexes Const_BlackJack.ErrMsg and shows that entry in a message box, even when
    /// no BlackJack screen is open.
    /// </summary>
    public void Rcv_018_010(ByteArrayBuffer vMsg)
    {
        int vErr = vMsg.ReadByte();
        if (vErr == 0)
        {
            TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
            if (vUI == null) { return; }
            if (vUI.BJ == null) { return; }

            vUI.BJ.DoInto(vMsg);
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_BlackJack.ErrMsg[vErr])));
        }
    }
    public void Rcv_018_011(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_PlayerLeave(vMsg);
    }
    public void Rcv_018_012(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_ActionOfPlayer(vMsg);
    }
    public void Rcv_018_013(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_Clearing(vMsg);
    }
    public void Rcv_018_014(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        // Own-hand card data goes to Rcv_MineCardData, separate from Rcv_CardData above.
        vUI.BJ.Rcv_MineCardData(vMsg);
    }
    public void Rcv_018_015(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_ClearBet(vMsg);
    }
    public void Rcv_018_016(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_ContinueBet(vMsg);
    }
    public void Rcv_018_017(ByteArrayBuffer vMsg)
    {
        TUI_BlackJack vUI = GameInfo.UIMgr.GetUI(eUI.BlackJack) as TUI_BlackJack;
        if (vUI == null) { return; }
        if (vUI.BJ == null) { return; }

        vUI.BJ.Rcv_ChangeCoin(vMsg);
    }
    #endregion
    #region 蠍子
    /// <summary>
    /// These handlers take the buffer and return without reading it.
    /// </summary>
    public void Rcv_019_001(ByteArrayBuffer vMsg)
    {

    }
    public void Rcv_019_002(ByteArrayBuffer vMsg)
    {

    }
    public void Rcv_019_003(ByteArrayBuffer vMsg)
    {

    }

    public void Rcv_019_004(ByteArrayBuffer vMsg)
    {
    }
    public void Rcv_019_008(ByteArrayBuffer vMsg)
    {
    }

    public void Rcv_019_009(ByteArrayBuffer vMsg)
    {
    }
    public void Rcv_019_010(ByteArrayBuffer vMsg)
    {
    }
    public void Rcv_019_011(ByteArrayBuffer vMsg)
    {
    }
    public void Rcv_019_012(ByteArrayBuffer vMsg)
    {
    }
    public void Rcv_019_013(ByteArrayBuffer vMsg)
    {
    }
    public void Rcv_019_014(ByteArrayBuffer vMsg)
    {
    }
    public void Rcv_019_017(ByteArrayBuffer vMsg)
    {
    }
    #endregion
    #region 神話
    public void Rcv_020_001(ByteArrayBuffer vMsg)
    {
        // Takes the same route as Rcv_018_001 but passes 12 instead of 10.
        Rcv_IntoTableInfo(vMsg, 12);
    }
    #endregion
}
