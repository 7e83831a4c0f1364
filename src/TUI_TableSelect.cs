/*
 * Shows a paged list of game tables for one game kind and fills it from a server table-info
 * message. BuildUI loads the panel from the lobby bundle, attaches an OUITableGameList to its list
 * panel and wires the back and paging buttons. Only after BuildUI has run do mTableList and mInfo
 * exist for Rcv_TableInfo to use. Rcv_TableInfo sets the title, clears the old entries and starts
 * HandleTableInfo_BGame, which parses each table record and feeds the list one row of UnitCount
 * entries at a time. The left and right buttons move the list through MovePage, and Send_System
 * sends an empty probe message for the current game kind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// Parsed tables are kept twice: flat in mInfo, in arrival order, and grouped into row arrays
/// inside mTableList for display.
/// </summary>
public class TUI_TableSelect : TUI_Base
{
    #region PRIVACY DATA ATTRIBUTE
    GameObject mPanel_TableSelect;
    GameObject mPanel_Main;
    GameObject mPanel_List;

    OUITableGameList mTableList;
    List<rTableGameInfo> mInfo;
    /// <summary>
    /// Holds a game-kind value that is compared against eGameKind constants; it is set from the
    /// rUI_TableSelect passed to BuildUI and copied once into the list component.
    /// </summary>
    int mGameType;

    /// <summary>
    /// Reset to 0 on each build; otherwise it is written only by outside callers through the
    /// TableID property.
    /// </summary>
    ushort mTableID;

    /// <summary>
    /// False while BuildUI is running and true at its end, whether or not the panel loaded, so
    /// callers can poll InitFinish before sending table data.
    /// </summary>
    bool mInitFinish;
    /// <summary>
    /// Takes the MaxPeople of the last parsed record that sets one; BULLBULL records leave it
    /// unchanged.
    /// </summary>
    int mMAXPeople;
    #endregion

    #region PUBLIC DATA ATTRIBUTE
    public GameObject Panel_TableSelect { get { return mPanel_TableSelect; } }
    public GameObject Panel_Main { get { return mPanel_Main; } }
    public GameObject Panel_List { get { return mPanel_List; } }
    public OUITableGameList TableList { get { return mTableList; } }

    public List<rTableGameInfo> Info { get { return mInfo; } }
    public int GameType { get { return mGameType; } set { mGameType = value; } }

    public ushort TableID { get { return mTableID; } set { mTableID = value; } }

    public bool InitFinish { get { return mInitFinish; } }
    public int MAXPeople { get { return mMAXPeople; } }
    #endregion

    #region INIT FUNCTION
    //  ==================================================
    public TUI_TableSelect(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        // Only the panel, list, info and game-kind fields are set here; TableID, InitFinish and
        // MAXPeople start at their C# defaults.
        mPanel_TableSelect = null;
        mPanel_Main = null;
        mPanel_List = null;
        mTableList = null;
        mInfo = null;
        mGameType = 0;
    }//TUI_TableSelect
    //  ==================================================
    public override void CloseUI()
    {
        // References to the loaded objects are dropped before the base class closes the UI;
        // TableID, InitFinish and MAXPeople keep their last values.
        mPanel_TableSelect = null;
        mPanel_Main = null;
        mPanel_List = null;

        mTableList = null;
        mInfo = null;
        mGameType = 0;

        base.CloseUI();
    }//CloseUI
    //  ==================================================
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // Cleared first so that InitFinish reports false for the whole load, including the frames
        // spent in the yields below.
        mInitFinish = false;
        mShell = vShell;
        // vValue must be an rUI_TableSelect, because it is cast to that type once the panel has
        // loaded.
        System.Object zValue = vValue;

        mUIMgr.ShowLoading(mShell, true);
#region LOAD BUNDLE
        //LOAD BUNDLES
        TResObject vObject = new TResObject();
        // The mask is created and awaited before the bundle load starts.
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        //      ================================
        string zBundlePath_LOBBY = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadBundle(zBundlePath_LOBBY, "Panel_TableSelect", vObject));
        // A failed load leaves mPanel_TableSelect null and skips the whole setup block, but the
        // mask, depth and loading steps after it still run.
        mPanel_TableSelect = vObject.Obj as GameObject;
        if (mPanel_TableSelect != null)
        {
            AddToBone(mPanel_TableSelect);

            mPanel_Main = FindChild("Panel_TableSelect/Panel_Main");
            mPanel_List = FindChild("Panel_TableSelect/Panel_Main/Panel_List");

            // Set before the list component is configured, because the list copies mGameType once
            // at setup.
            GameType = ((rUI_TableSelect)zValue).GameType;
            TableID = 0;

            mTableList = mPanel_List.AddComponent<OUITableGameList>();
            mTableList.Item = FindChild("Panel_TableSelect/Item");
            mTableList.GameType = mGameType;

            // mInfo is created only here, so Rcv_TableInfo needs BuildUI to have reached this
            // point.
            mInfo = new List<rTableGameInfo>();

            OnUIClick("Panel_TableSelect/Panel_Main/Button_Back", Button_Back);
            OnUIClick("Panel_TableSelect/Panel_Main/Button_L", Button_L);
            OnUIClick("Panel_TableSelect/Panel_Main/Button_R", Button_R);
        }//if

        SetEventMask(mPanel_TableSelect);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        // vObject only carries the loaded object out of LoadBundle, so it is disposed once the
        // panel has been taken from it.
        vObject.Dispose();

        mInitFinish = true;
#endregion
    }//BuildUI
    //  ==================================================
    #endregion

    #region PROCESSING OF COMMAND
    //  ==================================================
    void Button_Back(System.Object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }//Button_Back
    //  ==================================================
    void Button_L(System.Object vObject)
    {
        MovePage(TableList.SelectIndex - 1);
    }//Button_L
    //  ==================================================
    void Button_R(System.Object vObject)
    {
        // A negative SelectIndex is raised to 0 first, so from -1 a right press moves to item 1,
        // not 0.
        if (TableList.SelectIndex < 0)
            TableList.SelectIndex = 0;

        MovePage(TableList.SelectIndex + 1);
    }//Button_R
    //  ==================================================
    void MovePage(int vIndex)
    {
        // The list is scrolled before SelectIndex is updated, and SelectIndex ends up holding the
        // index that was last requested.
        TableList.MoveToItem(vIndex);
        TableList.SelectIndex = vIndex;
    }//MovePage
    #endregion

    #region SEND COMMANDS
    //  ==================================================
    void Send_System()//   廣播探測系統訊息的封包，用以判別回傳的行列封包的功能種類。
    {
        // Nothing is sent while the role is not logged in.
        if (GameInfo.RoleMgr.IsLogin == false)
            return;

        ByteArrayBuffer zData = new ByteArrayBuffer();
        // The payload is an empty buffer and only the message type changes with the game kind;
        // kinds other than these six send nothing.
        switch (mGameType)
        {
            case eGameKind.BACCARAT:
                GameInfo.NetMgr.SendMessage(eMsgType.MSG_GCD_BACCARAT, eMsgSub_BGame.MSG_GCD_B_SYSTEM, zData);
                break;
            case eGameKind.FRUIT:
                GameInfo.NetMgr.SendMessage(eMsgType.MSG_GCD_FRUIT, eMsgSub_BGame.MSG_GCD_B_SYSTEM, zData);
                break;
            case eGameKind.GOLDENFLOWER:
                GameInfo.NetMgr.SendMessage(eMsgType.MSG_GCD_GOLDENFLOWER, eMsgSub_BGame.MSG_GCD_B_SYSTEM, zData);
                break;
            case eGameKind.LANDLORD:
                GameInfo.NetMgr.SendMessage(eMsgType.MSG_GCD_LANDLORD, eMsgSub_BGame.MSG_GCD_B_SYSTEM, zData);
                break;
            case eGameKind.THIRTEEN:
                GameInfo.NetMgr.SendMessage(eMsgType.MSG_GCD_THIRTEEN, eMsgSub_BGame.MSG_GCD_B_SYSTEM, zData);
                break;
            case eGameKind.LONGFUHU:
                GameInfo.NetMgr.SendMessage(eMsgType.MSG_GCD_LONGFUHU, eMsgSub_BGame.MSG_GCD_B_SYSTEM, zData);
                break;
        }//switch
    }//Send_System
    //  ==================================================
    #endregion

    #region PROCESSING OF MESSAGES
    //  ==================================================
    public void Rcv_TableInfo(ByteArrayBuffer vMsg, int vGameType)
    {
        //Title
        UILabel zTitle = FindChild("Panel_TableSelect/Panel_Main/Title/Value").GetComponent<UILabel>();
        // Known kinds get a title built from a kind-specific data string followed by a shared
        // suffix string; RACING and BULLBULL use fixed text, and any other kind leaves the title
        // as it was.
        switch (vGameType)
        {
            case eGameKind.BACCARAT:
                zTitle.text = Const_Common.GetDataString(65012) + Const_Common.GetDataString(45701);
                break;
            case eGameKind.FRUIT:
                zTitle.text = Const_Common.GetDataString(65013) + Const_Common.GetDataString(45701);
                break;
            case eGameKind.GOLDENFLOWER:
                zTitle.text = Const_Common.GetDataString(65014) + Const_Common.GetDataString(45701);
                break;
            case eGameKind.LANDLORD:
                zTitle.text = Const_Common.GetDataString(65015) + Const_Common.GetDataString(45701);
                break;
            case eGameKind.THIRTEEN:
                zTitle.text = Const_Common.GetDataString(65017) + Const_Common.GetDataString(45701);
                break;
            case eGameKind.BETTING:
                zTitle.text = Const_Common.GetDataString(65019) + Const_Common.GetDataString(45701);
                break;
            case eGameKind.LONGFUHU:
                zTitle.text = Const_Common.GetDataString(65020) + Const_Common.GetDataString(45701);
                break;
            case eGameKind.RACING:
                zTitle.text = "賽馬選桌";
                break;
            case eGameKind.BULLBULL:
                zTitle.text = "百人牛牛";
                break;
        }
        //數量
        byte zPeopleNum = vMsg.ReadByte();
        int zTotalCount = vMsg.ReadByte();

        //reset
        mTableList.Clear();
        mInfo.Clear();

        // Only these eight kinds are parsed; any other kind, LONGFUHU included, returns here with
        // the list already cleared and without the reset and button handling below.
        switch (vGameType)
        {
            case eGameKind.BACCARAT:
            case eGameKind.GOLDENFLOWER:
            case eGameKind.LANDLORD:
            case eGameKind.THIRTEEN:
            case eGameKind.BETTING:
            case eGameKind.RACING:
            case eGameKind.BULLBULL:
            case eGameKind.FRUIT:
                // Parsing runs as a coroutine that yields after each full row, so the list can
                // fill over several frames.
                GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_BGame(vMsg, zTotalCount, vGameType));
                break;
            default:
                return;
        }//switch

        //reset
        mTableList.Reset();
        // TotalCount comes from the header count, not from the number of records parsed so far.
        mTableList.TotalCount = zTotalCount;

        // Paging buttons are hidden when there are at most four tables; nothing in this class
        // shows them again.
        if (TableList.TotalCount <= 4)
        {
            FindChild("Panel_TableSelect/Panel_Main/Button_L").SetActive(false);
            FindChild("Panel_TableSelect/Panel_Main/Button_R").SetActive(false);
        }//if
    }//Rcv_TableInfo
    //  ==================================================
    IEnumerator HandleTableInfo_BGame(ByteArrayBuffer vMsg, int vTotalCount, int vGameType)
    {
        // Records are gathered into row arrays of mTableList.UnitCount entries; each full row is
        // handed to the list in one Add call, and mInfo receives every record in order.
        rTableGameInfo[] zInfoAry = null;
        int zIndex = -1;
        for (int i = 0; i < vTotalCount; i++)
        {
            // zIndex is the slot within the current row, and a new array is started whenever it
            // wraps to 0.
            zIndex = i % mTableList.UnitCount;
            //分組
            if (zIndex == 0)
                zInfoAry = new rTableGameInfo[mTableList.UnitCount];

            //內容
            rTableGameInfo zInfo = new rTableGameInfo();
            // Record layout depends on the kind. BACCARAT, LANDLORD, BETTING, RACING and FRUIT
            // read three bytes, a ushort and four ints; GOLDENFLOWER and THIRTEEN read two bytes
            // and an int; BULLBULL reads the people count before the table ID, then an int, five
            // ushorts and four ints. Fields are read in buffer order, so changing an order here
            // shifts every later record.
            switch (vGameType)
            {
                case eGameKind.BACCARAT:
                case eGameKind.LANDLORD:
                case eGameKind.BETTING:
                case eGameKind.RACING:
                case eGameKind.FRUIT:
                    // MaxPeople is a fixed seat count per kind rather than a value read from the
                    // message: 5 here by default, 7 for BETTING and RACING.
                    zInfo.MaxPeople = 5;
                    if (vGameType == eGameKind.BETTING)
                        zInfo.MaxPeople = 7;
                    if (vGameType == eGameKind.RACING)
                        zInfo.MaxPeople = 7;

                    mMAXPeople = zInfo.MaxPeople;
                    zInfo.TableID = vMsg.ReadByte();
                    zInfo.NumPeople = vMsg.ReadByte();
                    zInfo.TableKind = vMsg.ReadByte();
                    zInfo.LimitLevel = vMsg.ReadUShort();
                    zInfo.LimitMinCoin = vMsg.ReadInt();
                    zInfo.LimitMaxBet = vMsg.ReadInt();
                    zInfo.MinBetCoin = vMsg.ReadInt();
                    zInfo.MaxBetCoin = vMsg.ReadInt();
                    break;
                case eGameKind.GOLDENFLOWER:
                case eGameKind.THIRTEEN:
                    zInfo.MaxPeople = 7;
                    mMAXPeople = zInfo.MaxPeople;
                    zInfo.TableID = vMsg.ReadByte();
                    zInfo.NumPeople = vMsg.ReadByte();
                    zInfo.LimitMinCoin = vMsg.ReadInt();
                    break;
                // BULLBULL records leave MaxPeople and mMAXPeople untouched.
                case eGameKind.BULLBULL:
                    zInfo.NumPeople = vMsg.ReadByte();
                    zInfo.TableID = vMsg.ReadByte();
                    zInfo.LimitMinCoin = vMsg.ReadInt();
                    zInfo.Chip = new ushort[5];
                    for (int j = 0; j < zInfo.Chip.Length; j++)
                        zInfo.Chip[j] = vMsg.ReadUShort();

                    zInfo.AreaMinBetCoin = new int[4];
                    for (int j = 0; j < zInfo.AreaMinBetCoin.Length; j++)
                        zInfo.AreaMinBetCoin[j] = vMsg.ReadInt();
                    break;
            }//switch
            mInfo.Add(zInfo);
            zInfoAry[zIndex] = zInfo;

            //一塞就顯示一整行
            if (zIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(zInfoAry, false);
                yield return null;
                mTableList.Reset();
            }//if
        }//for

        //尾端清理
        if (zIndex >= 0 && zIndex < mTableList.UnitCount - 1)
        {
            for (int i = zIndex + 1; i <= mTableList.UnitCount - 1; i++)
                zInfoAry[i] = new rTableGameInfo();

            mTableList.Add(zInfoAry, false);
        }//if
        mTableList.Reset();
    }//HandleTableInfo_BGame
    #endregion

}//TUI_TableSelect
