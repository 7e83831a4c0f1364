/*
 * Builds the blackjack game screen by loading, in order, the main panel, the coin-select panel and
 * the game-model item, all through one shared TResObject. The coin selector and the OBlackJack
 * module are set up with game kind BJ. The module also receives the seat and table data passed in
 * as rUI_BoardGameData. BuildUI waits for the module to report it is ready, then sends an
 * enter-room request and opens a wait-for-table message box. The top bar is hidden during the
 * build, and CloseUI shows it again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

public class TUI_BlackJack : TUI_Base
{
    public int String_Num = 50801;

    #region 變數

    /// <summary>
    /// 黑傑克模型
    /// </summary>
    GameObject mModel_BJ;

    /// <summary>
    /// 黑傑克主面板
    /// </summary>
    GameObject mPanel_BJ;

    /// <summary>
    /// 指令的容器
    /// </summary>
    GameObject mCommandContainer;

    /// <summary>
    /// 押注功能容器
    /// </summary>
    GameObject mBetContainer;

    /// <summary>
    /// 零錢包面板選擇
    /// </summary>
    GameObject mPanel_CoinSelect;
    /// <summary>
    /// Component added to the coin-select panel in BuildUI, given the game kind, this UI and the
    /// nonzero chip values.
    /// </summary>
    OUICoinSelect mCoinSelectInfo;

    /// <summary>
    /// 黑傑克遊戲模塊
    /// </summary>
    OBlackJack mBJ;

    /// <summary>
    /// 觸碰區域
    /// </summary>
    OUIPokerBet mOUIPokerBet;

    /// <summary>
    /// 籌碼列表
    /// </summary>
    OUIBetChipList mBetList;

    #region 回傳值
    public OBlackJack BJ
    {
        get { return mBJ; }
    }

    public OUIBetChipList BetList
    {
        get { return mBetList; }
    }

    public OUIPokerBet OUIPokerBet
    {
        get { return mOUIPokerBet; }
    }

    public GameObject CommandContainer
    {
        get { return mCommandContainer; }
    }

    public GameObject BetContainer
    {
        get { return mBetContainer; }
    }

    public OUICoinSelect CoinSelectInfo
    {
        get { return mCoinSelectInfo; }
    }

    public GameObject CoinSelect
    {
        get { return mPanel_CoinSelect; }
    }
    #endregion

    #endregion

    #region 初始

    public TUI_BlackJack(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_BJ = null;
        mBJ = null;
        mPanel_BJ = null;
        mCommandContainer = null;
        mBetContainer = null;
        mOUIPokerBet = null;
        mBetList = null;
        mCoinSelectInfo = null;
    }

    #endregion

    #region Override

    public override void CloseUI()
    {
        mModel_BJ = null;
        mBJ = null;
        mPanel_BJ = null;
        mCommandContainer = null;
        mBetContainer = null;
        mOUIPokerBet = null;
        mBetList = null;
        mCoinSelectInfo = null;

        // Restores the top bar that BuildUI hid.
        GameInfo.Common.TopBar.ShowTopBar();

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        // Boxed so it can be cast to rUI_BoardGameData when the game module is configured.
        object zValue = vValue;

        // One result holder serves all three loads, so each load's Obj is read right after that
        // load and before the next load starts.
        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);

        //主面板
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/UIs/Panels/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_BlackJack", vObject, false, true));

        GameInfo.RoleMgr.GameKind = (int)eSecondPlayingArmy.BJ;
        mPanel_BJ = vObject.Obj as GameObject;
        if (mPanel_BJ != null)
        {
            AddToBone(mPanel_BJ, "", eBone.Orginal);

            // The container name ends with the player's language string, so the panel holds one
            // container per language; both containers are placed at (700, 10).
            mCommandContainer = FindChild("Panel_BlackJack/BJContainer/CommandContainer" + GameInfo.RoleMgr.LanguageString);
            mCommandContainer.transform.localPosition = new Vector3(700, 10);
            mBetContainer = FindChild("Panel_BlackJack/BJContainer/BetContainer" + GameInfo.RoleMgr.LanguageString);
            mBetContainer.transform.localPosition = new Vector3(700, 10);
        }

        //零錢包選擇
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_CoinSelect", vObject, false, true));
        mPanel_CoinSelect = vObject.Obj as GameObject;
        if (mPanel_CoinSelect != null)
        {
            AddToBone(mPanel_CoinSelect, "", eBone.Orginal);

            // The coin selector is given the game kind before it reads the chip list, which it
            // does by that kind.
            mCoinSelectInfo = mPanel_CoinSelect.AddComponent<OUICoinSelect>();
            mCoinSelectInfo.GameKind = (int)eSecondPlayingArmy.BJ;
            mCoinSelectInfo.UI = this;
            mCoinSelectInfo.SetButton_CancelBanker(false);

            mPanel_CoinSelect.transform.localPosition = new Vector3(0, -315, 0);

            // Zero entries are dropped from the chip list, so a list of {100, 0, 500} becomes
            // {100, 500}.
            List<int> _tmplist = new List<int>();
            int[] chipList = Const_BetChip.GetChipList(mCoinSelectInfo.GameKind);
            for (int i = 0; i < chipList.Length; i++)
            {
                if (chipList[i] != 0)
                {
                    _tmplist.Add(chipList[i]);
                }
            }

            mCoinSelectInfo.SetCoinValue(_tmplist.ToArray());

            // Init runs after SetCoinValue, so the selector starts with the filtered values.
            mCoinSelectInfo.Init(true);
        }

        //籌碼預置物
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/UIs/Items/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_BlackJack", vObject, false, true));

        mModel_BJ = vObject.Obj as GameObject;
        if (mModel_BJ != null)
        {
            AddToBone(mModel_BJ, "", eBone.Common);

            mBJ = mModel_BJ.AddComponent<OBlackJack>();
            // The seat index, table ID and the whole board-game data come from the value passed to
            // BuildUI.
            mBJ.MineSeatIdx = ((rUI_BoardGameData)zValue).SeatIdx;
            mBJ.TableID = ((rUI_BoardGameData)zValue).TableID;
            mBJ.GameKind = (int)eSecondPlayingArmy.BJ;
            mBJ.BoardGameInfo = ((rUI_BoardGameData)zValue);
            // SetBetInfo is called only after the seat, table, kind and board data are assigned.
            mBJ.SetBetInfo();
            FindChild("Panel_BlackJack/InfoContainer/Table/TableID").SetActive(false);
        }

        GameInfo.Common.TopBar.HideTopBar();

        SetDepth(mShell);

        // Waits until the game module reports that setup is done; if the model bundle failed to
        // load, mBJ is null and there is nothing to wait for.
        while (mBJ != null && !mBJ.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        // Registers Button_Quit as the handler used when the game exits.
        Const_Common.SetGameExit(Button_Quit);

        mUIMgr.HideLoading(mShell);

        // The enter-room request is sent only when the game module exists and has finished setup.
        if (mBJ != null)
            Send_IntoScene();

        vObject.Dispose();

        // Its callback, Button_WaitMatchingTableMsg, asks the game module to change coin.
        GameInfo.UIMgr.OpenUI<rUI_WaitMatchingTableMsg>(eUI.WaitMatchingTable, new rUI_WaitMatchingTableMsg(3, "等待配桌", ".", Button_WaitMatchingTableMsg));
    }

    #region 進入場景

    public void Send_IntoScene()
    {
        if (!GameInfo.RoleMgr.IsLogin) return;

        ByteArrayBuffer vBuf = new ByteArrayBuffer();
        // Writes the seat index, then the table ID, as single bytes for the table enter-room
        // command.
        vBuf.WriteByte(BJ.MineSeatIdx);
        vBuf.WriteByte(BJ.TableID);
        GameInfo.NetMgr.SendMessage((byte)eMainLogic.Table, (byte)eTable.EnterRoom, vBuf);  // send  intoScene
    }

    #endregion

    private void Button_WaitMatchingTableMsg(object vObject)
    {
        // mBJ is null if the model failed to load or after CloseUI, so the guard skips the call
        // then.
        if (mBJ != null)
            mBJ.DoChangeCoin(null);
    }

    private void Button_Quit(object vObject)
    {
        if (mBJ != null)
            mBJ.DoQuit();
    }

    #endregion
}
