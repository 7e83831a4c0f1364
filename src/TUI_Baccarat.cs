/*
 * Builds a baccarat table screen from the entry data passed to BuildUI and applies the table's
 * current server state to the game component. BuildUI loads three prefabs in turn into one shared
 * TResObject: the main panel, a result panel parked off screen, and the table model. An OBaccarat
 * component is attached to the model and given seat, table and bet-limit data. Once OBaccarat
 * reports IsInitFinish, SetTableStatus parses the entry message and pushes status, timer, bet
 * limits, table bets, remaining cards and prize history into it and into the result panel. The top
 * bar is hidden while the screen is open and shown again by CloseUI.
 */
using LanmeLor.Memory;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 百家樂介面
/// </summary>
public class TUI_Baccarat : TUI_Base
{
    /// <summary> 字典編號 </summary>
    public int String_Num = 50651;
    /// <summary> 百家樂模型面板 </summary>
    GameObject mModel_BCT;
    /// <summary>百家樂</summary>
    GameObject mPanel_BCT;
    /// <summary> 結果面板 </summary>
    GameObject mResult_BCT;
    /// <summary>百家樂下注面板 </summary>
    GameObject mPanel_PokerBet;
    /// <summary>百家樂</summary>
    OBaccarat mBCT;
    /// <summary> 撲克牌WIN和LOSE的背景顯示 </summary>
    OUIPokerBet mOUIPokerBet;
    /// <summary> 下注籌碼 </summary>
    OUIBetChipList mBetList;
    /// <summary>結果面板</summary>
    GameObject mPanel_Result;
    /// <summary>結果資料</summary>
    OUIReaultData_All mResult;
    /// <summary>百家樂</summary>
    public OBaccarat BCT { get { return mBCT; } }
    /// <summary>下注籌碼</summary>
    public OUIBetChipList BetList { get { return mBetList; } }
    /// <summary>撲克牌背景顯示 </summary>
    public OUIPokerBet OUIPokerBet { get { return mOUIPokerBet; } }
    /// <summary> 撲克牌背景面板 </summary>
    public GameObject PokerBet { get { return mPanel_PokerBet; } }
    /// <summary> 結果面板 </summary>
    public GameObject Result_BCT { get { return mResult_BCT; } }
    /// <summary>結果資料</summary>
    public OUIReaultData_All ResultData { get { return mResult; } }

    #region 初始化
    /// <summary>
    /// 自訂建構員
    /// </summary>
    /// <param name="vUIMgr"></param>
    /// <param name="vUI"></param>
    /// <param name="vUIName"></param>
    /// <param name="vCameraKind"></param>
    /// <param name="vDepth"></param>
    /// <param name="vRank"></param>
    public TUI_Baccarat(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_BCT = null;
        mPanel_BCT = null;
        mResult_BCT = null;
        mBCT = null;
        mPanel_PokerBet = null;
        mOUIPokerBet = null;
        mBetList = null;
        mPanel_Result = null;
        mResult = null;
    }

    /// <summary>
    /// 關閉UI
    /// </summary>
    public override void CloseUI()
    {
        mModel_BCT = null;
        mPanel_BCT = null;
        mResult_BCT = null;
        mBCT = null;
        mPanel_PokerBet = null;
        mOUIPokerBet = null;
        mBetList = null;
        mPanel_Result = null;
        mResult = null;
        SetTopBar(false);
        base.CloseUI();
    }

    /// <summary>
    /// 新建UI 管理UI管理器等等
    /// </summary>
    /// <param name="vShell">UI殻</param>
    /// <param name="vValue"></param>
    /// <returns></returns>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object value = vValue;
        // The value is boxed to object first so the generic T can be cast; anything other than a
        // BaccaratTableIntoInfo throws InvalidCastException here.
        BaccaratTableIntoInfo vIntoData = (BaccaratTableIntoInfo)value;
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        GameInfo.RoleMgr.GameKind = ((int)eGameType.Baccarat);
        GameType = GameInfo.RoleMgr.GameKind;
        mUIMgr.ShowLoading(mShell, true);

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/UIs/Panels/";
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Baccarat", vObject, false, true));
        mPanel_BCT = vObject.Obj as GameObject;
        if (mPanel_BCT != null)
        {
            AddToBone(mPanel_BCT, "", eBone.Orginal);

        }
        // The same TResObject is reused for every load, so each result is read from vObject.Obj
        // right after its load and before the next one starts.
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Baccarat_Result", vObject, false, true));
        mResult_BCT = vObject.Obj as GameObject;
        if (mResult_BCT != null)
        {
            AddToBone(mResult_BCT, "", eBone.Orginal);
            // The result panel stays loaded but is moved to local position 5000,5000 to hide it;
            // Button_Result moves it back there when its close button is clicked.
            mResult_BCT.transform.localPosition = new Vector3(5000, 5000);
            mResult = mResult_BCT.AddComponent<OUIReaultData_All>();
            mResult.NowGameType = (int)eGameType.Baccarat;
            OnUIClick("Panel_Baccarat_Result/Button_List/Button_Close", (object vObject1) =>
            {
                Button_Result(null);
            });
        }
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/UIs/Items/";
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_Baccarat", vObject, false, true));
        mModel_BCT = vObject.Obj as GameObject;
        if (mModel_BCT != null)
        {
            AddToBone(mModel_BCT, "", eBone.Common);
            mBCT = mModel_BCT.AddComponent<OBaccarat>();
            // Seat index, table ID and maximum bet come from the entry data and are set in the
            // same frame the component is added, before the wait below. GameKind is set to the
            // fixed value 23.
            mBCT.MineSeatIdx = vIntoData.GameData.SeatIdx;
            mBCT.TableID = vIntoData.GameData.TableID;
            mBCT.GameKind = 23;
            mBCT.MaxBetMoney = vIntoData.GameData.LimitMaxBet;
            // Passing true hides the top bar; CloseUI passes false to show it again.
            SetTopBar(true);
        }
        SetDepth(mShell);
        // The loop also ends at once when the model failed to load and mBCT is null, so a missing
        // model does not hang the coroutine.
        while (mBCT != null && mBCT.IsInitFinish == false)
        {
            yield return new WaitForEndOfFrame();
        }
        // The table state is applied only after the component reports it is ready. SetTableStatus
        // also writes into mResult, so it expects the result panel to have loaded.
        if (mBCT != null)
        {
            SetTableStatus(vIntoData.Msg);
        }
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
    }
    #endregion

    /// <summary>
    /// 設定字典
    /// </summary>
    private void SetWords()
    {

    }
    /// <summary>
    /// 進入遊戲
    /// </summary>
    public void Send_IntoScene()
    {
        // Nothing is sent when the role is not logged in. The request carries two bytes, seat
        // index then table ID, both taken from BCT, so it requires a built screen.
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(BCT.MineSeatIdx);
        vMsg.WriteByte(BCT.TableID);
        GameInfo.NetMgr.SendMessage((byte)OMessage.Commands.Client_Request, (byte)ProtoReq.Commands.BaccaratAgent, vMsg);
    }
    #region 兌換訊息
    private void Button_WelcomeMsg(object vObject)
    {
        if (mBCT != null)
        {
            mBCT.DoChangeCoin(null);  //玩家退踢
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);   //關閉UI 
    }
    #endregion
    #region 離開訊息
    /// <summary>
    /// 回到大廳
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Quit(object vObject)
    {
        if (mBCT != null)
        {
            mBCT.DoQuit();
        }
    }
    #endregion
    public void CloseSlotData()
    {
        GameObject.DestroyImmediate(mPanel_Result);
        mPanel_Result = null;
    }
    #region 結果 大
    private void Button_Result(object vObject)
    {
        // Hides the result panel by moving it back to the off-screen position used in BuildUI.
        mResult_BCT.transform.localPosition = new Vector3(5000, 5000);
    }

    private IEnumerator OpenSlotData()
    {
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        vPath = Const_Common.GetGameBundle(GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Baccarat_Result", vObject, false, true), null);
        mPanel_Result = vObject.Obj as GameObject;
    }


    #endregion
    /// <summary>
    /// 設定桌台狀態
    /// </summary>
    /// <param name="vMsg"></param>
    private void SetTableStatus(ByteArrayBuffer vMsg)
    {
        // Fields are read in a fixed order that must match the sender. The order is: status byte,
        // timer, five seat coin values, five seat max bets, a 5 by 5 grid of table coins,
        // remaining card count, then a prize count followed by that many prize bytes.
        byte vStatus = vMsg.ReadByte();
        uint vTime = vMsg.ReadUInt();
        // The timer is divided by 1000 with integer division, so 12500 becomes 12 and any
        // remainder is dropped.
        vTime = vTime / 1000;
        int[] vSeatPosCoin = new int[5];
        for (int i = 0; i < vSeatPosCoin.Length; i++)
        {
            vSeatPosCoin[i] = vMsg.ReadInt();
        }
        int[] vSeatMaxBet = new int[5];
        for (int i = 0; i < vSeatMaxBet.Length; i++)
        {
            vSeatMaxBet[i] = vMsg.ReadInt();
        }
        // All 25 table coin values are read regardless of status. This keeps the read position
        // correct for the later fields, even when the switch below ignores the grid.
        ushort[][] vTableCoin = new ushort[5][];
        for (int i = 0; i < vTableCoin.Length; i++)
        {
            vTableCoin[i] = new ushort[5];
            for (int j = 0; j < vTableCoin[i].Length; j++)
            {
                vTableCoin[i][j] = vMsg.ReadUShort();
            }
        }
        //重洗牌
        ushort vRemainCard = vMsg.ReadUShort();
        GameInfo.DebugMsg("入桌剩餘牌數: " + vRemainCard);
        mBCT.ReShuffle = vRemainCard;
        //紀錄
        byte vPrizeCount = vMsg.ReadByte();
        List<byte> vPrizeData = new List<byte>();
        for (int i = 0; i < vPrizeCount; i++)
        {
            vPrizeData.Add(vMsg.ReadByte());
        }
        mBCT.SetPrizeRecord(vPrizeData);
        //设定桌次状态
        mBCT.ActionKind = (Const_Baccarat.eHBActionKind)vStatus;
        GameInfo.DebugMsg("入桌收到的狀態 : " + mBCT.ActionKind);
        mBCT.SetServerStatus(vStatus, vTime);
        mBCT.BetInfo.CoinValue = vSeatPosCoin;
        mBCT.BetInfo.MaxBetCoin = vSeatMaxBet;
        mBCT.FlyCoin.SetCoinValue(vSeatPosCoin);
        // Statuses 1, 4 and 5 leave the table coin display and area bet values untouched; every
        // other status applies the grid read above to both FlyCoin and the bet areas.
        switch (vStatus)
        {
            case 1:
            case 4:
            case 5:
                {
                    break;
                }
            default:
                {
                    mBCT.FlyCoin.SetTableCoin(vTableCoin);
                    mBCT.SetServerTableAreaBetValue(vTableCoin);
                    break;
                }
        }
        //下注額度
        mResult.SetRuleLabel(vSeatPosCoin, vSeatMaxBet);
    }

    private void SetTopBar(bool vHide)
    {
        // The parameter means hide: true hides the top bar and false shows it.
        if (vHide == true)
        {
            GameInfo.Common.TopBar.HideTopBar();
        }
        else
        {
            GameInfo.Common.TopBar.ShowTopBar();
        }
    }
}
