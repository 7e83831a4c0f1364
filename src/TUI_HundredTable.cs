/*
 * Shows the hundred-player table selection lobby. BuildUI loads the panel and binds four room
 * buttons but leaves the loading screen up. Later, Rcv_TableInfo stores the game kind, loads that
 * kind's textures and spine through SetUI, parses the per-table data into OUIHundredTable and
 * hides the loading screen. mGameKind decides which module and command the room-select and refresh
 * requests use; only CowCowTable has a case, so other kinds send System/None. Update counts down
 * mAutoRefreshTime and sends a single refresh request when it reaches zero.
 */
using LanmeLor.Memory;
using System.Collections;
using UnityEngine;

/// <summary>
/// 百人場
/// </summary>
public class TUI_HundredTable : TUI_Base
{
    private GameObject mPanel_HundredTable = null;
    private eHundredTable mGameKind;
    private OUIHundredTable mHundredTable = null;

    private bool mInitFinish;
    public eHundredTable GameKind { get { return mGameKind; } }
    public OUIHundredTable HundredTable { get { return mHundredTable; } }
    public bool InitFinish { get { return mInitFinish; } }

    /// <summary>
    /// A positive value means the refresh countdown is running. BuildUI resets it to 60 seconds.
    /// </summary>
    private float mAutoRefreshTime = 10;

    public float AutoRefreshTime
    {
        set { mAutoRefreshTime = value; }
    }

    public TUI_HundredTable(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }

    public override void CloseUI()
    {
        mPanel_HundredTable = null;
        mHundredTable = null;
        base.CloseUI();
    }

    /// <summary>
    /// When the countdown crosses zero it sends one refresh, then parks the timer at -10 so the
    /// positive check stops it. For example, after BuildUI sets 60, the refresh goes out about 60
    /// seconds later and not again unless AutoRefreshTime is set positive again.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (mAutoRefreshTime > 0)
        {
            mAutoRefreshTime -= Time.deltaTime;

            if (mAutoRefreshTime <= 0)
            {
                Button_ReSet(null);
                mAutoRefreshTime = -10;
            }
        }
    }

    /// <summary>
    /// Leaves the loading screen visible; Rcv_TableInfo hides it after the table data arrives.
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        TResObject vObject = new TResObject();

        mUIMgr.ShowLoading(mShell, true);
        //*********************************************************

        string zBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Panel_HundredTable", vObject), null);
        mPanel_HundredTable = vObject.Obj as GameObject;
        if (mPanel_HundredTable != null)
        {
            AddToBone(mPanel_HundredTable, "", eBone.Orginal);

            mHundredTable = FindChild("Panel_HundredTable/Room").AddComponent<OUIHundredTable>();
            for (int i = 0; i < 4; i++)
            {
                // Children named "0" to "3" pass room numbers 1 to 4 as the click argument.
                OnUIClick("Panel_HundredTable/Room/" + i.ToString(), Button_SelectRoom, i + 1);
            }
        }
        //*********************************************************
        SetDepth(mShell);
        vObject.Dispose();
        mInitFinish = true;
        mAutoRefreshTime = 60;
    }

    /// <summary>
    /// Paths and names are filled only for CowCowTable; any other kind keeps empty strings. The
    /// shared vObject is checked after each load, so a failed texture leaves its previous target
    /// unchanged. The spine object is parented to the panel at a fixed scale and position.
    /// </summary>
    private IEnumerator SetUI()
    {
        string vBackName = string.Empty;
        string vRoomName = string.Empty;
        string vPath = string.Empty;
        string vMatName = string.Empty;
        string vTitleName = string.Empty;
        string vSpinePath = string.Empty;
        string vSpineName = string.Empty;
        string vHelpName = string.Empty;
        switch (mGameKind)
        {
            case eHundredTable.CowCowTable:
                vBackName = "CowCowBack";
                vRoomName = "CowCowRoom";
                vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/CowCowTable/Mats/";
                vMatName = "Mat_Room";
                vTitleName = "RoomName";
                vSpinePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/CowCowTable/Spine/";
                vSpineName = "Lobby_CowTable";
                vHelpName = "Help";
                break;
        }
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vBackName, vObject), null);
        if (vObject.Obj != null)
        {
            Texture vTexture = vObject.Obj as Texture;
            FindChild("Panel_HundredTable/Background").GetComponent<UITexture>().mainTexture = vTexture;
        }
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vRoomName, vObject), null);
        if (vObject.Obj != null)
        {
            Texture vTexture = vObject.Obj as Texture;
            FindChild("Panel_HundredTable/Room").GetComponent<UITexture>().mainTexture = vTexture;
        }
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vTitleName, vObject), null);
        if (vObject.Obj != null)
        {
            Texture vTexture = vObject.Obj as Texture;
            GameInfo.Common.TopBar.GameTitle = vTexture;
        }
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vHelpName, vObject), null);
        if (vObject.Obj != null)
        {
            Texture vTexture = vObject.Obj as Texture;
            GameInfo.Common.TopBar.GameHelp = vTexture;
        }
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vSpinePath, vSpineName, vObject), null);
        if (vObject.Obj != null)
        {
            GameObject vSkelObject = vObject.Obj as GameObject;
            vSkelObject.transform.parent = mPanel_HundredTable.transform;
            vSkelObject.transform.localScale = new Vector3(33, 33, 25);
            vSkelObject.transform.localPosition = new Vector3(-380, -235, 0);
        }
    }

    private void Button_Close(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HundredTable);
    }

    private void Button_SelectRoom(object vObject)
    {
        // The 1-based room number bound in BuildUI, sent as a single byte.
        int index = (int)vObject;
        byte vModule = (byte)eNetModule.System;
        byte vCmd = (byte)eNetSysCmd.None;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        switch (mGameKind)
        {
            case eHundredTable.CowCowTable:
                vMsg.WriteByte((byte)index);
                vModule = (byte)eNetModule.CowCow_Module;
                vCmd = (byte)eCowCow_SendCmd.RequestEnterRoom;
                break;
        }
        GameInfo.NetMgr.SendMessage(vModule, vCmd, vMsg);
    }

    /// <summary>
    /// The first byte is skipped and the second gives the table count. SetUI runs only after
    /// mGameKind is stored, because it chooses its assets by kind. For each table the data holds a
    /// byte ID, an int minimum coin value and 12 rows of 4 bools, 48 in all, read in that order.
    /// IsWin is indexed directly, so it must already hold 12 rows of 4 entries.
    /// </summary>
    public IEnumerator Rcv_TableInfo(ByteArrayBuffer vMsg, eHundredTable vTableKind)
    {
        vMsg.ReadByte();
        byte vTableNum = vMsg.ReadByte();
        rHundredTable vTableData = new rHundredTable();
        rHundredTableData[] vData = new rHundredTableData[vTableNum];

        mGameKind = vTableKind;

        yield return GameInfo.CoroutineMgr.StartCoroutine(SetUI(), null);

        for (int i = 0; i < vTableNum; i++)
        {
            vData[i] = new rHundredTableData();
            vData[i].TableID = vMsg.ReadByte();
            vData[i].LimitMinCoin = vMsg.ReadInt();

            for (int j = 0; j < 12; j++)
            {
                for (int k = 0; k < 4; k++)
                {
                    vData[i].IsWin[j][k] = vMsg.ReadBool();
                }
            }
        }
        vTableData.TableData = vData;

        mHundredTable.SetInfo(vTableData);
        GameInfo.Common.TopBar.ChangeSelectTableMode();
        GameInfo.Common.TopBar.HideBottomBar();

        // Takes over the shared top bar's return button for this screen; Button_Return puts the
        // bar back in lobby mode before closing.
        OnUIClick(GameInfo.Common.TopBar.Return, Button_Return);
        mUIMgr.HideLoading(mShell);
    }

    private void Button_Return(object vObject)
    {
        GameInfo.Common.TopBar.ChangeLobbyMode();
        GameInfo.UIMgr.CloseUI(eUI.HundredTable);
    }

    /// <summary>
    /// The refresh request has an empty body and is sent from Update's countdown.
    /// </summary>
    private void Button_ReSet(object vObject)
    {
        byte vModule = (byte)eNetModule.System;
        byte vCmd = (byte)eNetSysCmd.None;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        switch (mGameKind)
        {
            case eHundredTable.CowCowTable:
                vModule = (byte)eNetModule.CowCow_Module;
                vCmd = (byte)eCowCow_SendCmd.ReSelectInRoom;
                break;
        }
        GameInfo.NetMgr.SendMessage(vModule, vCmd, vMsg);
    }
}
