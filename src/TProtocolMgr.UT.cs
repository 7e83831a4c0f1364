/*
 * Receive-side handlers of TProtocolMgr for several slot games and table games, each named after a
 * message group and number. Most handlers fetch the game's view from GameInfo.UIMgr by its eUI key
 * and return quietly when that view, or the game object inside it, is null. Otherwise they pass
 * the rest of the buffer to a Rcv_ or DoInto method on the game object. Where a reply begins with
 * a status byte, that byte is read first, so the game method starts reading just past it.
 * Depending on the group and the code, a non-zero status becomes a popup, a state change, a
 * follow-up request or a debug line.
 */
using System;
using LanmeLor;
using LanmeLor.Memory;

public partial class TProtocolMgr {
    /// <summary>
    /// 自动开始的时候服务器推数据，进入spin的状态
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_032_005(ByteArrayBuffer vMsg) {
        // The status byte is taken from the buffer before the view lookup, so Rcv_Startup starts
        // reading at the payload after it. The byte is consumed even when the handler returns
        // early.
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        // A null from GetUI stays null through this explicit cast and is caught by the check
        // below. A view of another type would throw InvalidCastException here instead.
        TUI_SouthSlot _TUI_Slot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (_TUI_Slot == null) {
            return;
        }
        // The view can exist without its game object, and every branch below touches Slot. A reply
        // that arrives before both are present is dropped silently, error code included.
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Error codes are handled here and never reach Rcv_Startup. Codes 9, 8 and 3 have their
        // own branches; any other non-zero code only produces the debug line.
        if (_ProtoErrCode != 0) {
            GameInfo.DebugMsg("Rcv 032 005 Err: " + _ProtoErrCode);
            if (_ProtoErrCode == 9) {
                // Code 9 only shows string-table text 60011 in a message box; the slot's auto mode
                // and status are left as they are.
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60011)));
            } else if (_ProtoErrCode == 8) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009)));
                // Code 8 shows text 60009, turns auto play off and sets the slot back to BET, so
                // the machine leaves the auto run and waits in its betting state.
                _TUI_Slot.Slot.DoSetStopAuto();
                _TUI_Slot.Slot.Status = eSouthStatus.BET;
            } else if (_ProtoErrCode == 3) {
                // Code 3 shows nothing and instead calls the slot's Send_SupplyStopdown.
                _TUI_Slot.Slot.Send_SupplyStopdown();
            }
            return;
        }
        // Success path: the slot's start handler parses the buffer, which is already past the
        // status byte.
        _TUI_Slot.Slot.Rcv_Startup(vMsg);
    }

    /// <summary>
    /// 旋转结果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_032_006(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_SouthSlot _TUI_Slot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Code 0 passes the spin result on and code 1 shows text 60012. Any other code is dropped
        // without a log, unlike in the start reply above.
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Stopdown(vMsg);
        } else if (_ProtoErrCode == 1) {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60012)));
        }
    }

    public void Rcv_032_007(ByteArrayBuffer vMsg) {
        // No status byte is read here, so the whole payload goes to Rcv_ChangeCoin and this
        // handler does no error filtering of its own.
        TUI_SouthSlot _TUI_Slot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        _TUI_Slot.Slot.Rcv_ChangeCoin(vMsg);
    }

    public void Rcv_032_009(ByteArrayBuffer vMsg) {
        int _ProtoErrCode;
        // The byte widens into an int; the comparisons below behave the same as they would with a
        // Byte.
        _ProtoErrCode = vMsg.ReadByte();
        TUI_SouthSlot _TUI_Slot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Keep(vMsg);
            return;
        }
        // Reached only for a non-zero code after both view checks pass; nothing is shown to the
        // player.
        GameInfo.DebugMsg("Rcv 032 009 Err: " + _ProtoErrCode);
    }


    public void Rcv_032_010(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        // Unlike the other replies in this group, the status is tested before the view lookup. A
        // failed enter reply therefore never touches the UI and leaves no log.
        if (_ProtoErrCode != 0) {
            return;
        }
        TUI_SouthSlot _TUI_Slot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // DoInto receives the buffer past the status byte. The Unity log line after it runs only
        // if DoInto returns normally.
        _TUI_Slot.Slot.DoInto(vMsg);
        UnityEngine.Debug.Log("Enter Slot OK");
    }

    public void Rcv_032_017(ByteArrayBuffer vMsg) {
        TUI_SouthSlot _TUI_Slot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // A data update is forwarded whole, with no status byte read.
        _TUI_Slot.Slot.Rcv_UpdataSlotData(vMsg);
    }



    public void Rcv_033_001(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        // Any non-zero code goes to ShowInToTableGameErrMsg with 17. That is the same value this
        // handler later stores in LastGame and that Rcv_033_018 passes to Rcv_SelectRoomInfo.
        if (_ProtoErrCode > 0) {

            //错误码

            ShowInToTableGameErrMsg(_ProtoErrCode, 17);
            return;
        }
        UInt16 _Dots;
        // The array has four entries because the loop below reads exactly Length ints. Changing
        // its size changes how many ints are consumed and shifts every field read after it.
        Int32[] _RichestTotal = new int[4];
        UInt16 _MyBetDots;
        UInt16 _TableBetDots;
        Int32 _CurrentMoney;//当前剩余钱数
        
        
        // Fields are read in wire order: dots, the four totals, my bet, table bet, current money.
        // Each read advances the buffer, so this order must match the server's layout exactly.
        _Dots = vMsg.ReadUShort();  //当前结果
        for (int i = 0;i< _RichestTotal.Length;i++) {
            _RichestTotal[i] = vMsg.ReadInt();
        }
        _MyBetDots = vMsg.ReadUShort();      // My total，默认下注总额为0
        _TableBetDots = vMsg.ReadUShort();      // Room total,房间当前，默认为0
        _CurrentMoney = vMsg.ReadInt();         //当前剩余钱数
        
        rUI_PushDotsData _PropsPushDotsData; //数据类
        _PropsPushDotsData = new rUI_PushDotsData(
            _Dots,
            _RichestTotal,
            _MyBetDots,
            _TableBetDots,
            _CurrentMoney
            );
     
        
        
        // Bet chip state is set from the two bet totals before any view is reset or opened.
        Const_BetChip.SetBoardGameChip(_MyBetDots, _TableBetDots);
        // ResetALL runs before the push-dots view is opened with the freshly built data.
        GameInfo.UIMgr.ResetALL(0, eUI.None);     
        GameInfo.UIMgr.OpenUI<rUI_PushDotsData>(eUI.PushDots, _PropsPushDotsData);

        // LastGame is recorded only on success. The value 17 matches the one passed on the error
        // path above.
        GameInfo.GameMgr.LastGame = 17;
        Const_Common.SetTopBarIcon(1);
    }

    /// <summary>
    /// 旋转结果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_033_002(ByteArrayBuffer vMsg) {
        // Every handler in this group uses the same guard: the PushDots view and its PushDots
        // object must both exist, otherwise the message is dropped without being read.
        TUI_PushDots _TUI_PushDots;                        //刷新
        _TUI_PushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (_TUI_PushDots == null) {
            return;
        }
        if (_TUI_PushDots.PushDots == null) {
            return;
        }  
        // No status byte is read here, so Rcv_BetResult sees the message from its first byte.
        _TUI_PushDots.PushDots.Rcv_BetResult(vMsg);
    }

    public void Rcv_033_003(ByteArrayBuffer vMsg) {
        TUI_PushDots _TUI_PushDots;                        //刷新
        _TUI_PushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (_TUI_PushDots == null) {
            return;
        }
        if (_TUI_PushDots.PushDots == null) {
            return;
        }
          
        // A status update is forwarded whole after the same two checks.
        _TUI_PushDots.PushDots.Rcv_Status(vMsg);
    }

    public void Rcv_033_004(ByteArrayBuffer vMsg) {
        TUI_PushDots _TUI_PushDots;                        //刷新
        _TUI_PushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (_TUI_PushDots == null) {
            return;
        }
        if (_TUI_PushDots.PushDots == null) {
            return;
        }
         // Banker info is forwarded whole; no bytes are consumed in this handler.
         _TUI_PushDots.PushDots.Rcv_BankerInfo(vMsg);
    }
    public void Rcv_033_005(ByteArrayBuffer vMsg) {
        TUI_PushDots _TUI_PushDots;                        //刷新
        _TUI_PushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (_TUI_PushDots == null) {
            return;
        }
        if (_TUI_PushDots.PushDots == null) {
            return;
        }
        // An open-door message is forwarded whole to the game object.
        _TUI_PushDots.PushDots.Rcv_OpenDoor(vMsg);
    }
    public void Rcv_033_010(ByteArrayBuffer vMsg) {

        TUI_PushDots _TUI_PushDots;                        //刷新
        _TUI_PushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (_TUI_PushDots == null) {
            return;
        }
        if (_TUI_PushDots.PushDots == null) {
            return;
        }

        // The quit reply goes to the game object with no status check here.
        _TUI_PushDots.PushDots.Rcv_Quit(vMsg);
    }

     
    
    
    
    public void Rcv_033_015(ByteArrayBuffer vMsg) {

        TUI_PushDots _TUI_PushDots;                        //刷新
        _TUI_PushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (_TUI_PushDots == null) {
            return;
        }
        if (_TUI_PushDots.PushDots == null) {
            return;
        }

        
        // A chip-clear message is forwarded whole; no status byte is read here.
        _TUI_PushDots.PushDots.Rcv_ChipClear(vMsg);
    }
    public void Rcv_033_016(ByteArrayBuffer vMsg) {

        TUI_PushDots _TUI_PushDots;                        //刷新
        _TUI_PushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (_TUI_PushDots == null) {
            return;
        }
        if (_TUI_PushDots.PushDots == null) {
            return;
        }
         
        // A chip-continue message is forwarded the same way as chip clear.
        _TUI_PushDots.PushDots.Rcv_ChipContinue(vMsg);
       
    }
    
    
    public void Rcv_033_017(ByteArrayBuffer vMsg) {

        TUI_PushDots _TUI_PushDots;                        //刷新
        _TUI_PushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (_TUI_PushDots == null) {
            return;
        }
        if (_TUI_PushDots.PushDots == null) {
            return;
        }
        _TUI_PushDots.PushDots.Rcv_ChangeCoin(vMsg);
    }
    public void Rcv_033_018(ByteArrayBuffer vMsg) {
        // ChangeTableMsg(vMsg) is evaluated before StartCoroutine is called, so the buffer is
        // converted at once. Only the result is handed to the coroutine, together with 17.
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_SelectRoomInfo(ChangeTableMsg(vMsg), 17), null);
    }



    public void Rcv_035_004(ByteArrayBuffer vMsg) {
        TUI_HulaSlot _TUI_HulaSlot;
        // Hula handlers check only the view, not an inner game object. Each passes a number equal
        // to its message's own suffix, so one method, Rcv_HulaSlot, receives all seven messages
        // from 4 to 10.
        _TUI_HulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (_TUI_HulaSlot == null) {
            return;
        }
    
        // The number is 4 here, 5 in Rcv_035_005 and so on up to 10. A new message in this group
        // needs its own number passed the same way.
        _TUI_HulaSlot.Rcv_HulaSlot(4, vMsg);  
    }

    public void Rcv_035_005(ByteArrayBuffer vMsg) {
        TUI_HulaSlot _TUI_HulaSlot;
        _TUI_HulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (_TUI_HulaSlot == null) {
            return;
        }
        _TUI_HulaSlot.Rcv_HulaSlot(5,  vMsg); 
    }
    public void Rcv_035_006(ByteArrayBuffer vMsg) {
        TUI_HulaSlot _TUI_HulaSlot;
        _TUI_HulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (_TUI_HulaSlot == null) {
            return;
        }
        _TUI_HulaSlot.Rcv_HulaSlot(6,  vMsg);  
    }
    public void Rcv_035_007(ByteArrayBuffer vMsg) {
        TUI_HulaSlot _TUI_HulaSlot;
        _TUI_HulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (_TUI_HulaSlot == null) {
            return;
        }
        _TUI_HulaSlot.Rcv_HulaSlot(7, vMsg);  
    }
    public void Rcv_035_008(ByteArrayBuffer vMsg) {
        TUI_HulaSlot _TUI_HulaSlot;
        _TUI_HulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (_TUI_HulaSlot == null) {
            return;
        }
        _TUI_HulaSlot.Rcv_HulaSlot(8, vMsg);   
    }

    public void Rcv_035_009(ByteArrayBuffer vMsg) {
        TUI_HulaSlot _TUI_HulaSlot;
        _TUI_HulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (_TUI_HulaSlot == null) {
            return;
        }
        _TUI_HulaSlot.Rcv_HulaSlot(9, vMsg); 
    }
    public void Rcv_035_010(ByteArrayBuffer vMsg) {
        TUI_HulaSlot _TUI_HulaSlot;
        _TUI_HulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (_TUI_HulaSlot == null) {
            return;
        }
         
        _TUI_HulaSlot.Rcv_HulaSlot(10, vMsg);            
    }	
    public void Rcv_037_003(ByteArrayBuffer vMsg) { 
        Int32 _ProtoErrCode;
        Int32 _TableID;
        UInt16 _Node;
        // This reply has a different layout: table id and node come before the status byte, so the
        // code is the third field read. Both ids must still be read to move the buffer to it.
        _TableID = vMsg.ReadUShort();
        _Node = vMsg.ReadUShort();
        _ProtoErrCode = vMsg.ReadByte();
        
         
        // The text is looked up in HEROPROTOCOLERRMSG with ERR_SYSTEM as the first index and the
        // code as the second, then resolved through GetDataString. This log runs before the code
        // is tested.
        GameInfo.DebugMsg("Rcv 037 003 Err: " + Const_Common.GetDataString(Const_Hero.HEROPROTOCOLERRMSG[Const_Hero.ERR_SYSTEM,_ProtoErrCode]));
        if (_ProtoErrCode != 0) {
            // Only a non-zero code is shown to the player, using the same looked-up text.
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(Const_Hero.HEROPROTOCOLERRMSG[Const_Hero.ERR_SYSTEM,_ProtoErrCode])));
        }
    }
    public void Rcv_037_004(ByteArrayBuffer vMsg) {
        Int32 _ProtoErrCode;
           _ProtoErrCode = vMsg.ReadByte();
           TUI_NewHeroSlot _TUI_HeroSlot;
           _TUI_HeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
           if (_TUI_HeroSlot == null) {
               return;
           }
           if (_TUI_HeroSlot.HeroSlot == null) {
               return;
           }
           if (_ProtoErrCode == 0) {
               _TUI_HeroSlot.HeroSlot.Rcv_Quit(vMsg);
               return;
           }    
                    
        // A failed quit is logged twice: once as the raw code, and once as the ERR_QUITTABLE text
        // from the same table. Nothing is shown to the player.
        GameInfo.DebugMsg("Rcv 037 004 Err: " + _ProtoErrCode); 
        GameInfo.DebugMsg("Rcv 037 004 Err: " + Const_Common.GetDataString(Const_Hero.HEROPROTOCOLERRMSG[Const_Hero.ERR_QUITTABLE,_ProtoErrCode]));
    }
 
    public void Rcv_037_005(ByteArrayBuffer vMsg) { 
        Int32 _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_NewHeroSlot _TUI_HeroSlot;
        _TUI_HeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (_TUI_HeroSlot == null) {
            return;
        }
        if (_TUI_HeroSlot.HeroSlot == null) {
            return;
        }
        // Handled like the other start replies, except that code 3 has no branch here. It falls
        // through to the bare return with nothing shown or logged.
        if (_ProtoErrCode != 0) {
            if (_ProtoErrCode == 9) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60011)));
            } else if (_ProtoErrCode == 8) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009)));
                _TUI_HeroSlot.HeroSlot.DoSetStopAuto();
                // The hero slot sets Stage to eHeroSlotStage.Bet where the other slots set Status.
                _TUI_HeroSlot.HeroSlot.Stage = eHeroSlotStage.Bet;
            }
            return;
        }
        _TUI_HeroSlot.HeroSlot.Rcv_Startup(vMsg);
    }  
    
    
    public void Rcv_037_006(ByteArrayBuffer vMsg) { 
        Int32 _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_NewHeroSlot _TUI_HeroSlot;
        _TUI_HeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (_TUI_HeroSlot == null) {
            return;
        }
        if (_TUI_HeroSlot.HeroSlot == null) {
            return;
        }
        // Code 0 passes the spin result on and code 1 shows text 60012; other codes are ignored.
        if (_ProtoErrCode == 0) {
            _TUI_HeroSlot.HeroSlot.Rcv_Stopdown(vMsg);
            return;
        }
        if (_ProtoErrCode == 1) {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60012)));
        }       
    }    
    
    public void Rcv_037_007(ByteArrayBuffer vMsg) { 
        TUI_NewHeroSlot _TUI_HeroSlot;
        _TUI_HeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (_TUI_HeroSlot == null) {
            return;
        }
        if (_TUI_HeroSlot.HeroSlot == null) {
            return;
        }
        // A coin change is forwarded whole after both checks.
        _TUI_HeroSlot.HeroSlot.Rcv_ChangeCoin(vMsg);
    }    
    
    public void Rcv_037_008(ByteArrayBuffer vMsg) { 
        TUI_NewHeroSlot _TUI_HeroSlot;
        _TUI_HeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (_TUI_HeroSlot == null) {
            return;
        }
        if (_TUI_HeroSlot.HeroSlot == null) {
            return;
        }
        // A prize-money reply is forwarded whole, with no status byte read here.
        _TUI_HeroSlot.HeroSlot.Rcv_GetPrizeMoney(vMsg);
    }
   
    public void Rcv_037_009(ByteArrayBuffer vMsg) { 
        Int32 _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_NewHeroSlot _TUI_HeroSlot;
        _TUI_HeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (_TUI_HeroSlot == null) {
            return;
        }
        if (_TUI_HeroSlot.HeroSlot == null) {
            return;
        }
        if (_ProtoErrCode == 0) {
            _TUI_HeroSlot.HeroSlot.Rcv_Keep(vMsg);
            return;
        }    
                    
        // A non-zero keep reply is only logged.
        GameInfo.DebugMsg("Rcv 037 009 Err: " + _ProtoErrCode); 
    }
    public void Rcv_037_010(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        // The status is checked before the lookup, as in the other enter replies, so a failure
        // returns without touching the view.
        if (_ProtoErrCode != 0) {
            return;
        }
        TUI_NewHeroSlot _TUI_HeroSlot;
        _TUI_HeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (_TUI_HeroSlot == null) {
            return;
        }
        if (_TUI_HeroSlot.HeroSlot == null) {
            return;
        }
        // No Unity log follows here, unlike the enter replies of the other slot groups.
        _TUI_HeroSlot.HeroSlot.DoInto(vMsg);     
    }
    
    public void Rcv_037_017(ByteArrayBuffer vMsg) {
        TUI_NewHeroSlot _TUI_HeroSlot;
        _TUI_HeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (_TUI_HeroSlot == null) {
            return;
        }
        if (_TUI_HeroSlot.HeroSlot == null) {
            return;
        }
        _TUI_HeroSlot.HeroSlot.Rcv_UpdataSlotData(vMsg);
    }
    
    
     /// <summary>
    /// Joker7
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_038_004(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_JokerSlot _TUI_Slot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Only code 0 is acted on; a non-zero quit code is dropped without a message or log.
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Quit(vMsg);
        }
    }


    public void Rcv_038_005(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_JokerSlot _TUI_Slot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // The same code handling as Rcv_032_005, applied to the Joker view.
        if (_ProtoErrCode != 0) {
            GameInfo.DebugMsg("Rcv 038 005 Err: " + _ProtoErrCode);
            if (_ProtoErrCode == 9) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60011)));
            } else if (_ProtoErrCode == 8) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009)));
                _TUI_Slot.Slot.DoSetStopAuto();
                // Code 8 leaves the Joker slot in eJokerStatus.BET after auto play is stopped.
                _TUI_Slot.Slot.Status = eJokerStatus.BET;
            } else if (_ProtoErrCode == 3) {
                _TUI_Slot.Slot.Send_SupplyStopdown();
            }
            return;
        }
        _TUI_Slot.Slot.Rcv_Startup(vMsg);
    }

    /// <summary>
    /// 旋转结果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_038_006(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
       
        TUI_JokerSlot _TUI_Slot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Code 0 passes the spin result on; code 1 shows text 60012, and other codes are dropped.
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Stopdown(vMsg);
            return;
        }
        if (_ProtoErrCode == 1) {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60012)));
        }
       
    }

    public void Rcv_038_007(ByteArrayBuffer vMsg) {
        TUI_JokerSlot _TUI_Slot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // A coin change is forwarded whole; no status byte is read.
        _TUI_Slot.Slot.Rcv_ChangeCoin(vMsg);
    }

 

    public void Rcv_038_009(ByteArrayBuffer vMsg) {
        int _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_JokerSlot _TUI_Slot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Only code 0 reaches Rcv_Keep; other codes go to the debug log.
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Keep(vMsg);
            return;
        }
        GameInfo.DebugMsg("Rcv 038 009 Err: " + _ProtoErrCode);
    }


    public void Rcv_038_010(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        // A failed enter reply returns before the Joker view is looked up.
        if (_ProtoErrCode != 0) {
            return;
        }
        TUI_JokerSlot _TUI_Slot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        _TUI_Slot.Slot.DoInto(vMsg);
        UnityEngine.Debug.Log("Enter Slot OK");
    }

    public void Rcv_038_017(ByteArrayBuffer vMsg) {
        TUI_JokerSlot _TUI_Slot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // A data update is forwarded whole to the Joker slot.
        _TUI_Slot.Slot.Rcv_UpdataSlotData(vMsg);
    }


	
	
	
	
	/// <summary>
    /// MowCow
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_042_004(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_MowCowSLot _TUI_Slot = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // The same pattern as the Joker group, keyed by eUI.MowCowSlot; only code 0 reaches
        // Rcv_Quit.
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Quit(vMsg);
        }
    }


    public void Rcv_042_005(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_MowCowSLot _TUI_Slot = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Codes 9, 8 and 3 are handled as in Rcv_032_005, and code 8 ends with eMowCowStatus.BET.
        if (_ProtoErrCode != 0) {
            GameInfo.DebugMsg("Rcv 032 005 Err: " + _ProtoErrCode);
            if (_ProtoErrCode == 9) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60011)));
            } else if (_ProtoErrCode == 8) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009)));
                _TUI_Slot.Slot.DoSetStopAuto();
                _TUI_Slot.Slot.Status = eMowCowStatus.BET;
            } else if (_ProtoErrCode == 3) {
                _TUI_Slot.Slot.Send_SupplyStopdown();
            }
            return;
        }
        _TUI_Slot.Slot.Rcv_Startup(vMsg);
    }

    /// <summary>
    /// 旋转结果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_042_006(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
       
        TUI_MowCowSLot _TUI_Slot = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Code 0 forwards the spin result and code 1 shows text 60012.
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Stopdown(vMsg);
            return;
        }
        if (_ProtoErrCode == 1) {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60012)));
        }
       
    }

    public void Rcv_042_007(ByteArrayBuffer vMsg) {
        TUI_MowCowSLot _TUI_Slot = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // A coin change is forwarded whole.
        _TUI_Slot.Slot.Rcv_ChangeCoin(vMsg);
    }

 

    public void Rcv_042_009(ByteArrayBuffer vMsg) {
        int _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_MowCowSLot _TUI_Slot = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Only code 0 reaches Rcv_Keep; other codes are only logged.
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Keep(vMsg);
            return;
        }
        GameInfo.DebugMsg("Rcv 032 009 Err: " + _ProtoErrCode);
    }


    public void Rcv_042_010(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        // The status is tested before the lookup, so a failed enter reply leaves the view
        // untouched.
        if (_ProtoErrCode != 0) {
            return;
        }
        TUI_MowCowSLot _TUI_Slot = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        _TUI_Slot.Slot.DoInto(vMsg);
        UnityEngine.Debug.Log("Enter Slot OK");
    }

    public void Rcv_042_017(ByteArrayBuffer vMsg) {
        TUI_MowCowSLot _TUI_Slot = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // A data update is forwarded whole to the MowCow slot.
        _TUI_Slot.Slot.Rcv_UpdataSlotData(vMsg);
    }
	
    /// <summary>
    /// The Island group repeats the same seven handlers: quit, start, spin result, coin change,
    /// keep, enter and data update. Each runs behind the view and Slot checks, and only code 0
    /// reaches Rcv_Quit here.
    /// </summary>
    public void Rcv_043_004(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_IslandSlot _TUI_Slot = (TUI_IslandSlot)GameInfo.UIMgr.GetUI(eUI.IslandSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Quit(vMsg);
        }
    }


    public void Rcv_043_005(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_IslandSlot _TUI_Slot = (TUI_IslandSlot)GameInfo.UIMgr.GetUI(eUI.IslandSlot);
        
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Codes 9, 8 and 3 are handled as in the other slot groups, and code 8 ends with
        // eIslandStatus.BET.
        if (_ProtoErrCode != 0) {
            GameInfo.DebugMsg("Rcv 043 005 Err: " + _ProtoErrCode);
            if (_ProtoErrCode == 9) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60011)));
            } else if (_ProtoErrCode == 8) {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60009)));
                _TUI_Slot.Slot.DoSetStopAuto();
                _TUI_Slot.Slot.Status = eIslandStatus.BET;
            } else if (_ProtoErrCode == 3) {
                _TUI_Slot.Slot.Send_SupplyStopdown();
            }
            return;
        }
        _TUI_Slot.Slot.Rcv_Startup(vMsg);
    }

    /// <summary>
    /// 旋转结果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_043_006(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
       
        TUI_IslandSlot _TUI_Slot = (TUI_IslandSlot)GameInfo.UIMgr.GetUI(eUI.IslandSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Code 0 forwards the spin result, code 1 shows text 60012, and others are dropped.
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Stopdown(vMsg);
            return;
        }
        if (_ProtoErrCode == 1) {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60012)));
        }
       
    }

    public void Rcv_043_007(ByteArrayBuffer vMsg) {
        TUI_IslandSlot _TUI_Slot = (TUI_IslandSlot)GameInfo.UIMgr.GetUI(eUI.IslandSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // A coin change is forwarded whole.
        _TUI_Slot.Slot.Rcv_ChangeCoin(vMsg);
    }

 

    public void Rcv_043_009(ByteArrayBuffer vMsg) {
        int _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        TUI_IslandSlot _TUI_Slot = (TUI_IslandSlot)GameInfo.UIMgr.GetUI(eUI.IslandSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // Only code 0 reaches Rcv_Keep; other codes are logged.
        if (_ProtoErrCode == 0) {
            _TUI_Slot.Slot.Rcv_Keep(vMsg);
            return;
        }
        GameInfo.DebugMsg("Rcv 043 009 Err: " + _ProtoErrCode);
    }


    public void Rcv_043_010(ByteArrayBuffer vMsg) {
        Byte _ProtoErrCode;
        _ProtoErrCode = vMsg.ReadByte();
        // A failed enter reply returns before the Island view is looked up.
        if (_ProtoErrCode != 0) {
            return;
        }
        TUI_IslandSlot _TUI_Slot = (TUI_IslandSlot)GameInfo.UIMgr.GetUI(eUI.IslandSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        _TUI_Slot.Slot.DoInto(vMsg);
        UnityEngine.Debug.Log("Enter Slot OK");
    }

    public void Rcv_043_017(ByteArrayBuffer vMsg) {
        TUI_IslandSlot _TUI_Slot = (TUI_IslandSlot)GameInfo.UIMgr.GetUI(eUI.IslandSlot);
        if (_TUI_Slot == null) {
            return;
        }
        if (_TUI_Slot.Slot == null) {
            return;
        }
        // A data update is forwarded whole to the Island slot.
        _TUI_Slot.Slot.Rcv_UpdataSlotData(vMsg);
    }
    
	
	
	
    public void Rcv_044_001(ByteArrayBuffer vMsg) {
        // Entering the cow table goes through the shared Rcv_IntoTableInfo with 21, instead of
        // reading fields here.
        Rcv_IntoTableInfo(vMsg, 21);
    }
    public void Rcv_044_002(ByteArrayBuffer vMsg) {
        TUI_CowCowTable _TUI_CowCowTable;    
        _TUI_CowCowTable = (TUI_CowCowTable)GameInfo.UIMgr.GetUI(eUI.CowCowTable);
        if (_TUI_CowCowTable == null) {
            return;
        }
        // Both the CowCowTable view and its inner object must exist; the payload is then forwarded
        // whole to Rcv_Quit.
        if (_TUI_CowCowTable.CowCowTable == null) {
            return;
        }
        _TUI_CowCowTable.CowCowTable.Rcv_Quit(vMsg);          
    }
      public void Rcv_044_003(ByteArrayBuffer vMsg) {
        TUI_CowCowTable _TUI_CowCowTable;    
        _TUI_CowCowTable = (TUI_CowCowTable)GameInfo.UIMgr.GetUI(eUI.CowCowTable);
        if (_TUI_CowCowTable == null) {
            return;
        }
        if (_TUI_CowCowTable.CowCowTable == null) {
            return;
        }
        // Bet replies likewise go to Rcv_DoBet without being read here.
        _TUI_CowCowTable.CowCowTable.Rcv_DoBet(vMsg);          
    }

    public void Rcv_044_004(ByteArrayBuffer vMsg) {
        // The buffer itself is handed to a coroutine along with eHundredTable.CowCowTable.
        // Rcv_HundredTableInfo reads it, not this handler.
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_HundredTableInfo(vMsg, eHundredTable.CowCowTable), null);
    }
    public void Rcv_044_005(ByteArrayBuffer vMsg) {
        TUI_CowCowTable _TUI_CowCowTable;    
        _TUI_CowCowTable = (TUI_CowCowTable)GameInfo.UIMgr.GetUI(eUI.CowCowTable);
        if (_TUI_CowCowTable == null) {
            return;
        }
        if (_TUI_CowCowTable.CowCowTable == null) {
            return;
        }
        // Player info is forwarded whole after the same two checks.
        _TUI_CowCowTable.CowCowTable.Rcv_GetPlayerInfo(vMsg);          
    }
}
