/*
 * Builds and tears down the screen for one table game: BuildUI loads the main panel, the result
 * panel and the table model in turn, attaches ODTFight and OUIReaultData_All, waits for the model
 * to finish initialising and then feeds the entry message to SetTableStatus. SetTableStatus parses
 * that message in a fixed field order and pushes coin values, bet limits, record history and
 * status into the model and the result panel. The fields are filled in BuildUI and cleared in
 * CloseUI, so the public getters return null before a build and after closing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

public class TUI_DTFight : TUI_Base
{
    GameObject mModel_DTF;
    GameObject mPanel_DTF;
    GameObject mResult_DTF;
    ODTFight mDTF = null;
    OUIReaultData_All mResult = null;

    #region public

    public ODTFight DTF
    {
        get
        {
            return mDTF;
        }
    }

    public GameObject Result_DTF
    {
        get
        {
            return mResult_DTF;
        }
    }

    public OUIReaultData_All ResultData
    {
        get
        {
            return mResult;
        }
    }

    #endregion
    public TUI_DTFight(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_DTF = null;
        mPanel_DTF = null;
        mResult_DTF = null;
        mDTF = null;
        mResult = null;
    }

    /// <summary>
    /// Drops every reference and passes false to SetTopBar, which shows the top bar again, before
    /// the base class closes the UI.
    /// </summary>
    public override void CloseUI()
    {
        mModel_DTF = null;
        mPanel_DTF = null;
        mResult_DTF = null;
        mDTF = null;
        mResult = null;
        SetTopBar(false);
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The generic value is cast through object, so callers must pass a BaccaratTableIntoInfo
        // or the cast throws.
        BaccaratTableIntoInfo vIntoData = (BaccaratTableIntoInfo)(object)vValue;
        {
            // One holder is reused for all three loads; each load overwrites Obj, so each result
            // is read right after its own yield.
            TResObject vObject = new TResObject();
          
            string vPath = string.Empty;
            GameInfo.RoleMgr.GameKind = 24;
            GameType = GameInfo.RoleMgr.GameKind;

            mUIMgr.ShowLoading(mShell, true);

            //________________UI
            vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/DTFight/UIs/Panels/";
            yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_DTFight", vObject, false, true));
            mPanel_DTF = vObject.Obj as GameObject;
            if (mPanel_DTF != null)
            {
                AddToBone(mPanel_DTF, "", eBone.Orginal);
            }

            //結果
            yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_DTFight_Result", vObject, false, true));
            mResult_DTF = vObject.Obj as GameObject;
            if (mResult_DTF != null)
            {
                AddToBone(mResult_DTF, "", eBone.Orginal);
                // The result panel starts parked at this offset; Button_Result moves it back here
                // when its close button is clicked.
                mResult_DTF.transform.localPosition = new Vector3(5000,5000);
                mResult = mResult_DTF.AddComponent<OUIReaultData_All>();
                mResult.NowGameType = 24;
                OnUIClick("Panel_DTFight_Result/Button_List/Button_Close", Button_Result);
            }

            //__________________Model
            vPath = Const_Common.GetGameBundle(GameType, eBundleKind.Items);
            yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_DTFight", vObject, false, true));
            mModel_DTF = vObject.Obj as GameObject;
            if (mModel_DTF != null)
            {
                AddToBone(mModel_DTF, "", eBone.Common);
                mDTF = mModel_DTF.AddComponent<ODTFight>();
                mDTF.MineSeatIdx = vIntoData.GameData.SeatIdx;
                mDTF.TableID = vIntoData.GameData.TableID;
                mDTF.GameKind = 24;
                mDTF.MaxBetMoney = vIntoData.GameData.LimitMaxBet;

                // true hides the shared top bar while the table is open.
                SetTopBar(true);
            }

            SetDepth(mShell);

            // The wait and the table state are skipped when the table model bundle did not load. The
            // table state is applied only after the model reports it has finished initialising.
            while (mDTF != null && !mDTF.IsInitFinish)
            {
                yield return new WaitForEndOfFrame();
            }

            if (mDTF != null)
            {
                SetTableStatus(vIntoData.Msg);
            }

            mUIMgr.HideLoading(mShell);
            vObject.Dispose();
        }
    }

    void Button_Quit(object vObject)
    {
        if (mDTF != null)
        {
            mDTF.DoQuit();
        }
    }

    void Button_Result(object vObject)
    {
        mResult_DTF.transform.localPosition = new Vector3(5000, 5000);
    }

    /// <summary>
    /// Reads strictly in this order: status byte, uint time, five coin ints, three limit ints, a 3
    /// by 5 grid of ushorts, a ushort, a record count byte and that many record bytes. Every field
    /// is read before any status-dependent choice, so the buffer is consumed the same way whatever
    /// the status.
    /// </summary>
    void SetTableStatus(ByteArrayBuffer vMsg)
    {
        byte vStatus = vMsg.ReadByte();
        uint vTime = vMsg.ReadUInt();
        // Integer division truncates, for example 2999 becomes 2.
        vTime = vTime / 1000;

        int[] vCoinValue = new int[5];
        for (int i = 0; i < vCoinValue.Length; i++)
        {
            vCoinValue[i] = vMsg.ReadInt();
        }

        int[] vMaxVet = new int[3];
        for (int i = 0; i < vMaxVet.Length; i++)
        {
            vMaxVet[i] = vMsg.ReadInt();
        }

        ushort[][] vTableAreaBetValue = new ushort[3][];
        for (int i = 0; i < vTableAreaBetValue.Length; i++)
        {
            vTableAreaBetValue[i] = new ushort[5];
            for (int j = 0; j < vTableAreaBetValue[i].Length; j++)
            {
                vTableAreaBetValue[i][j] = vMsg.ReadUShort();
            }
        }

        ushort vReShuffle = vMsg.ReadUShort();
        mDTF.ReShuffle = vReShuffle;
        GameInfo.DebugMsg("入桌剩餘牌數: " + vReShuffle);

        // The count is a byte, so at most 255 record entries follow.
        byte vRecordCount = vMsg.ReadByte();
        List<byte> vBattleList = new List<byte>();
        for (int i = 0; i < vRecordCount; i++)
        {
            vBattleList.Add(vMsg.ReadByte());
        }
        mDTF.SetPrizeRecord(vBattleList);

        mDTF.ActionKind = (Const_DTFight.eDTFActionKind)vStatus;

        GameInfo.DebugMsg("入桌收到的狀態 : " + mDTF.ActionKind.ToString());
        mDTF.SetServerStatus(vStatus, vTime);

        mDTF.BetInfo.CoinValue = vCoinValue;
        mDTF.BetInfo.MaxBetCoin = vMaxVet;

        mDTF.FlyCoin.SetCoinValue(vCoinValue);
        // For statuses 1, 4 and 5 the grid is read but dropped; any other status puts the area
        // bets on the table and into the model.
        switch (vStatus)
        {
            case 1:
                break;
            case 4:
                break;
            case 5:
                break;
            default:
                mDTF.FlyCoin.SetTableCoin(vTableAreaBetValue);
                mDTF.SetServerTableAreaBetValue(vTableAreaBetValue);
                break;
        }

        mResult.SetRuleLabel(vCoinValue, vMaxVet);
    }

    /// <summary>
    /// The argument is the hide state: true hides the top bar, false shows it.
    /// </summary>
    void SetTopBar(bool vHide)
    {
        if (vHide)
        {
            GameInfo.Common.TopBar.HideTopBar();
        }
        else
        {
            GameInfo.Common.TopBar.ShowTopBar();
        }
    }
}
