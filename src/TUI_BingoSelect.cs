/*
 * Builds the bingo table-selection screen and fills it from a table list sent by the server.
 * BuildUI loads the panel from the lobby bundle, attaches a TUI_BingoInfo to each of six slots and
 * wires the slot and back buttons. Rcv_TableInfo and DoShowConfirm both index mPanel_Info, which
 * BuildUI creates, so they must run after it. Clicking a slot opens a confirm message box that
 * carries that slot's table ID. Confirming sends a bingo enter-room request with that ID, and
 * cancelling closes the box.
 */
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using LanmeLor;
using UnityEngine;

public class TUI_BingoSelect : TUI_Base
{
    int mGameType;
    bool mInitFinish;
    /// <summary>
    /// One-based number of the last clicked slot, taken from the click argument; slot 1 maps to
    /// mPanel_Info[0].
    /// </summary>
    int mSelectIdx;

    GameObject mPanel_BingoSelect;
    TUI_BingoInfo[] mPanel_Info;
    UILabel mTitleName;

    public GameObject Panel_BingoSelect
    {
        get { return mPanel_BingoSelect; }
    }

    public int GameType
    {
        get { return mGameType; }
        set { mGameType = value; }
    }

    public bool InitFinish
    {
        get { return mInitFinish; }
    }

    public TUI_BingoSelect(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mTitleName = null;
        mPanel_BingoSelect = null;
        mGameType = 0;
    }

    #region Override Function
    public override void CloseUI()
    {
        mTitleName = null;

        for (int i = 0; i < mPanel_Info.Length; i++)
            mPanel_Info[i] = null;

        mPanel_BingoSelect = null;
        mGameType = 0;

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {        
        mInitFinish = false;
        mShell = vShell;

        // Boxed to object because a generic T cannot be cast straight to rUI_TableSelect, which
        // happens further down.
        object zValue = vValue;

        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string vPathName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPathName, "Panel_BingoSelect", vObject, false, true));

        mPanel_BingoSelect = vObject.Obj as GameObject;        
        if (mPanel_BingoSelect != null)
        {            
            AddToBone(mPanel_BingoSelect, "", eBone.Orginal);            
            // Six entries, one per Slot01 to Slot06 child in the panel.
            this.mPanel_Info = new TUI_BingoInfo[6];
            this.mTitleName = this.FindChild("Panel_BingoSelect/Panel_Main/Title/Value").GetComponent<UILabel>();
            this.mTitleName.text = "Bingo" + Const_Common.GetDataString(45701);
            this.mTitleName.MakePixelPerfect();
            for (int i = 0; i < mPanel_Info.Length; i++)
            {
                // The D2 format pads the one-based index, so i = 0 gives "Slot01" and i = 5 gives
                // "Slot06".
                string vPathName1 = string.Format("Panel_BingoSelect/Panel_Main/Panel_List/Item/Slot{0}", (i+1).ToString("D2"));
                mPanel_Info[i] = FindChild( vPathName1).AddComponent<TUI_BingoInfo>();
                // The click argument is i+1, so DoShowConfirm receives a one-based slot number.
                OnUIClick(vPathName1, DoShowConfirm, i+1);
                // Slots stay hidden until Rcv_TableInfo assigns them data.
                mPanel_Info[i].Visible = false;
            }
            GameType = (((rUI_TableSelect)zValue).GameType);                   
            OnUIClick("Panel_BingoSelect/Panel_Main/Button_Back", Button_Back);

        }
        // Mask, depth, hiding the loading screen and the finish flag run whether or not the panel
        // loaded.
        if (mPanel_BingoSelect != null) SetEventMask(mPanel_BingoSelect);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
        mInitFinish = true;
    }

    #endregion

    void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    #region Function
    public void DoShowConfirm(object vObject)
    {
        mSelectIdx = (int)vObject;
        // Converts back to a zero-based index: clicking Slot03 passes 3 and reads mPanel_Info[2].
        int _tableid = mPanel_Info[mSelectIdx - 1].Info.TableID;
        string vTitle = Const_Common.GetDataString(50909);
        string vContent = Const_Common.GetDataString(50910);
        
        // The format "000" pads the table ID to three digits, so table 7 is shown as "007".
        vContent += string.Format(Const_Common.GetDataString(50911), _tableid.ToString("000"));
        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(
            vTitle, vContent, _tableid, Button_Confirm, Button_Cancel));
    }

    private void Button_Confirm(object vObject)
    {
        // This receives the table ID passed to the message box and sends it to the server as the
        // room value.
        int vTableID = (int)vObject;

        // Without a login nothing is sent, and the message box is left for its own handling.
        if (!GameInfo.RoleMgr.IsLogin) 
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // The table ID is sent as a 16-bit value under the bingo enter-room command.
        vMsg.WriteShort((short)vTableID);
        GameInfo.NetMgr.SendMessage((byte)eMainLogic.Bingo, (byte)eBingo.EnterRoom, vMsg);  // send  intoScene

    }

    private void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    public void Rcv_TableInfo(ByteArrayBuffer vMsg, int vGameType)
    {
        // The first byte gives how many table records follow.
        int vTotalCount = vMsg.ReadByte();       
        for (int i = 0; i < mPanel_Info.Length; i++)
        {
            // Slots past the received count are hidden; with a count of 4, indices 4 and 5 are
            // hidden.
            if (vTotalCount <= i)
                mPanel_Info[i].Visible = false;
        }
        for (int i = 0; i < vTotalCount; i++)
        {            
            rBingoGameInfo _tmp = new rBingoGameInfo();
            // Each record is four bytes followed by an int, and the fields must be read in this
            // order to stay aligned with the buffer.
            _tmp.TableID = vMsg.ReadByte();
            _tmp.Status = vMsg.ReadByte();
            _tmp.PeopleNum = vMsg.ReadByte();   
            _tmp.CardCount = vMsg.ReadByte();
            _tmp.SingleCard = vMsg.ReadInt();
            mPanel_Info[i].Info = _tmp;
            mPanel_Info[i].Visible = true;
        }  
    }

    #endregion
}
