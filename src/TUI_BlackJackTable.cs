/*
 * rBlackJackTableInfo holds one table's data as parsed from the server. TUI_BlackJackTable builds
 * the table-list screen for several card games. BuildUI derives a name from the game type, loads
 * the list panel, attaches OUIBlackJackTable and switches the top bar to table-select mode, but it
 * leaves the loading screen up. RcvTableInfo, which must follow BuildUI, parses the server list
 * into mInfo and runs SetUI. SetUI loads a Spine animation and the background, title and help
 * textures named after mName. RcvTableInfo then hands the list to the table component and hides
 * the loading screen.
 */
using System.Collections;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// Which fields are filled depends on the game type; Chip and AreaMinBetCoin are set only for
/// DOUBLE_HOLDEM.
/// </summary>
public class rBlackJackTableInfo
{
    public byte TableID;
    public byte MaxPeople;
    public byte NumPeople;    
    public byte TableKind;
    public ushort LimitLevel;
    public int LimitMinCoin;
    public int LimitMaxBet;
    public int MinBetCoin;
    public int MaxBetCoin;
    public ushort[] Chip;
    public int[] AreaMinBetCoin;
}

public class TUI_BlackJackTable : TUI_Base
{
    #region 私有變數

    /// <summary>
    /// 黑傑克桌面板
    /// </summary>
    GameObject mPanel_BlackJackTable;

    /// <summary>
    /// 單桌信息
    /// </summary>
    OUIBlackJackTable mBlackJackTable;

    /// <summary>
    /// 判斷初始是否已完成
    /// </summary>
    bool mInitFinish;

    GameObject mTableObj;

    /// <summary>
    /// Holds the MaxPeople of the last parsed record, 5 or 7; DOUBLE_HOLDEM records leave it
    /// unchanged.
    /// </summary>
    int mMAXPeople;
    List<rBlackJackTableInfo> mInfo;

    /// <summary>
    /// Base name ("BlackJackTable" or "BaccaratTable") from which SetUI builds every asset name.
    /// </summary>
    string mName;
    #endregion

    #region 回傳值



    /// <summary>
    /// 黑傑克桌的訊息;
    /// </summary>
    public OUIBlackJackTable BlackJackTable
    {
        get { return mBlackJackTable; }
    }

    /// <summary>
    /// 判斷初始是否已完成
    /// </summary>
    public bool InitFinish
    {
        get { return mInitFinish; }
    }

    public GameObject TableObj
    {
        get { return mTableObj; }
    }

    public List<rBlackJackTableInfo> Info
    {
        get { return mInfo; }
    }
    #endregion

    #region 初始

    public TUI_BlackJackTable(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_BlackJackTable = null;
        mBlackJackTable = null;
        mTableObj = null;
        mInfo = null;
    }

    #endregion

    #region Override Function

    public override void CloseUI()
    {
        mPanel_BlackJackTable = null;
        mBlackJackTable = null;
        mTableObj = null;
        mInfo = null;

        base.CloseUI();
    }

    public override System.Collections.IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        TResObject vObject = new TResObject();

        // Cast goes through object because a generic T cannot be cast directly to rUI_TableSelect.
        rUI_TableSelect zValue = (rUI_TableSelect)(object)vValue;

        // Hidden later by RcvTableInfo once the table list arrives, not at the end of BuildUI.
        mUIMgr.ShowLoading(mShell, true);

        string vPathName = Const_Common.GetLobbyBundle(eBundleKind.None);

        // Only the two listed game types produce a name, and SetUI relies on one of them having
        // been chosen.
        switch (zValue.GameType)
        { 
            case (int)eSecondPlayingArmy.BJ:
                mName = "BlackJackTable";
                break;
            case (int)eSecondPlayingArmy.BACCARAT:
                mName = "BaccaratTable";
                break;      
            default:
                mName = null;
                break;
        }


        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPathName, "Panel_BlackJackTable", vObject, false, true));

        mPanel_BlackJackTable = vObject.Obj as GameObject;
        if (mPanel_BlackJackTable != null)
        {
            AddToBone(mPanel_BlackJackTable, "", eBone.Orginal);

            mBlackJackTable = FindChild("Panel_BlackJackTable/Panel_Main").AddComponent<OUIBlackJackTable>();
            
        }

        // Starts empty; SetTableInfoData appends one record per table.
        mInfo = new List<rBlackJackTableInfo>();

        SetDepth(mShell);

        vObject.Dispose();

        GameInfo.Common.TopBar.ChangeSelectTableMode();
        GameInfo.Common.TopBar.HideBottomBar( );
        // The top bar's return button closes this screen through Button_Return.
        OnUIClick(GameInfo.Common.TopBar.Return, Button_Return);

        mInitFinish = true;
    }

    #endregion

    System.Collections.IEnumerator SetUI()
    {
        // "BlackJackTable" gives "BlackJack", which yields "Mat_BlackJackTable",
        // "BlackJack_background", "BlackJack_title" and "Help_BlackJack".
        string vGameName = mName.Replace("Table", "");
        string vPath = "Games/" + vGameName + "/";
        string MatFileName = "Mat_" + mName;
        string vBackgroundName = vGameName + "_background";
        string vTitleName = vGameName + "_title";
        string vFrameName = vGameName + "_frame";
        string vHelpName = "Help_" + vGameName;

        TResObject vObject = new TResObject();

        //先取得spine動畫
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + vPath + "UIs/Spine/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Spine_" + vGameName, vObject, false, true));
        if (vObject.Obj != null)
        {
            GameObject zPrg = vObject.Obj as GameObject;
            // The Spine object is parented under the list panel and given a fixed scale and
            // position.
            zPrg.transform.parent = this.mPanel_BlackJackTable.transform;
            zPrg.transform.localScale = new Vector3(33, 33, 25);
            zPrg.transform.localPosition = new Vector3(-380, -305, 0);
        }

        // Textures always come from the BlackJack Mats folder; only the material file and texture
        // names change with the game.
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/Mats/";
        //背景圖
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, MatFileName, vBackgroundName, vObject));
        if (vObject.Obj != null)
        {
            Texture zBackground = vObject.Obj as Texture;
            // The background texture goes onto the panel's "Background" child, while the title and
            // help textures go to the top bar.
            this.mPanel_BlackJackTable.transform.Find("Background").GetComponent<UITexture>().mainTexture = zBackground;
        }

        //遊戲Title
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, MatFileName, vTitleName, vObject));
        if (vObject.Obj != null)
        {
            Texture zTitle = vObject.Obj as Texture;
            GameInfo.Common.TopBar.GameTitle = zTitle;
        }

        //遊戲幫助
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, MatFileName, vHelpName, vObject));
        if (vObject.Obj != null)
        {
            Texture zHelp = vObject.Obj as Texture;
            GameInfo.Common.TopBar.GameHelp = zHelp;
        }
    }

    #region function
    public IEnumerator RcvTableInfo(ByteArrayBuffer vMsg, int vGameType)
    {
        // The first byte is skipped; the second is the table count.
        vMsg.ReadByte();
        int vTotalCount = vMsg.ReadByte();
        SetTableInfoData(vMsg, vTotalCount, vGameType);
        // SetUI runs after parsing, so the textures are in place before the table component
        // receives the list.
        yield return GameInfo.CoroutineMgr.StartCoroutine(SetUI());
        mBlackJackTable.SetTableInfo( mInfo);
        mUIMgr.HideLoading(mShell);
    }

    private void SetTableInfoData(ByteArrayBuffer vMsg, int vTotalCount, int vGameType)
    {
        // Record layout on the wire depends on the game type, so the switch decides both the
        // fields and how many bytes are read.
        for (int i = 0; i < vTotalCount; i++)
        {
            rBlackJackTableInfo _tmp = new rBlackJackTableInfo();
            switch (vGameType)
            { 
                case (int)eSecondPlayingArmy.BJ:
                case (int)eSecondPlayingArmy.RED_DOG:
                case (int)eSecondPlayingArmy.SUPER_TRIBLE_POKER:
                case (int)eSecondPlayingArmy.CHARACTER_GAME:
                case (int)eSecondPlayingArmy.BACCARAT:
                    // Defaults to 5 seats and is raised to 7 for SUPER_TRIBLE_POKER and
                    // CHARACTER_GAME.
                    _tmp.MaxPeople = 5;
                    if (vGameType == (int)eSecondPlayingArmy.SUPER_TRIBLE_POKER)
                    {
                        _tmp.MaxPeople = 7;
                    }
                    if (vGameType == (int)eSecondPlayingArmy.CHARACTER_GAME)
                    {
                        _tmp.MaxPeople = 7;
                    }
                    mMAXPeople = _tmp.MaxPeople;
                    // Reads three bytes, a ushort and four ints in this order, 21 bytes per
                    // record.
                    _tmp.TableID = vMsg.ReadByte();
                    _tmp.NumPeople = vMsg.ReadByte();
                    _tmp.TableKind = vMsg.ReadByte();
                    _tmp.LimitLevel = vMsg.ReadUShort();
                    _tmp.LimitMinCoin = vMsg.ReadInt();
                    _tmp.LimitMaxBet = vMsg.ReadInt();
                    _tmp.MinBetCoin = vMsg.ReadInt();
                    _tmp.MaxBetCoin = vMsg.ReadInt();
                    break;
                // Ante records are only table ID, player count and minimum coin, 6 bytes each.
                case (int)eSecondPlayingArmy.ANTE:
                case (int)eSecondPlayingArmy.WM_ANTE:
                    _tmp.MaxPeople = 7;
                    mMAXPeople = _tmp.MaxPeople;
                    _tmp.TableID = vMsg.ReadByte();
                    _tmp.NumPeople = vMsg.ReadByte();
                    _tmp.LimitMinCoin = vMsg.ReadInt();
                    break;
                // This layout puts the player count before the table ID and adds five ushort chips
                // and four int area minimums, 32 bytes in total.
                case (int)eSecondPlayingArmy.DOUBLE_HOLDEM:
                    _tmp.NumPeople = vMsg.ReadByte();
                    _tmp.TableID = vMsg.ReadByte();
                    _tmp.LimitMinCoin = vMsg.ReadInt();
                    _tmp.Chip = new ushort[5];
                    for (int j = 0; j < _tmp.Chip.Length; j++)
                    {
                        _tmp.Chip[j] = vMsg.ReadUShort();
                    }
                    _tmp.AreaMinBetCoin = new int[4];
                    for (int j = 0; j < _tmp.AreaMinBetCoin.Length; j++)
                    {
                        _tmp.AreaMinBetCoin[j] = vMsg.ReadInt();
                    }

                    break;
            
            }

            // Game types with no case still add a record with default fields, and read nothing
            // from the buffer.
            mInfo.Add(_tmp);
        }
    }

    void Button_Return(object vObject)
    {
        // Returns the top bar to lobby mode before the screen closes.
        GameInfo.Common.TopBar.ChangeLobbyMode();
        GameInfo.UIMgr.CloseUI(UI);
    }
    #endregion
}
