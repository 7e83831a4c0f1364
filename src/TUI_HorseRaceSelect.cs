/*
 * Shows the horse-race table selection panel. BuildUI creates the mask, loads
 * Panel_HorseRaceSelect from the lobby bundle, wires the back button to close this UI and creates
 * the empty mInfo list. Rcv_TableInfo later fills that list from a server packet, adding one
 * OUIHorseRaceSelectInfo to each slot. That call needs BuildUI to have loaded the panel, since it
 * adds to mInfo and looks up slots under that panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_HorseRaceSelect : TUI_Base
{
    // 初始化 是否結束
    private bool mInitFinish    = false;

    // 物件
    private GameObject mPanel_HorseRaceSelect   = null;

    // 選擇
    private List<OUIHorseRaceSelectInfo> mInfo;

    // 取得初始化 是否結束
    public bool InitFinish  { get { return mInitFinish; } }

    // 取得場次資訊
    public List<OUIHorseRaceSelectInfo> Info { get { return mInfo; } }

    // UI Init
    public TUI_HorseRaceSelect(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        :base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_HorseRaceSelect  = null;
        mInfo                   = null;
    }

    // Close UI
    public override void CloseUI()
    {
        mPanel_HorseRaceSelect = null;

        // mInfo is only created once the panel exists, so it is still null if the panel never
        // loaded.
        if (mInfo != null) mInfo.Clear();
        mInfo = null;

        base.CloseUI();
    }
    
    // 入場畫面
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        mUIMgr.ShowLoading(mShell, true);

        {
            TResObject vObject = new TResObject();

            yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

            string vBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundlePath, "Panel_HorseRaceSelect", vObject));
            mPanel_HorseRaceSelect = vObject.Obj as GameObject;
            if (mPanel_HorseRaceSelect != null)
            {
                AddToBone(mPanel_HorseRaceSelect, "", eBone.Orginal);

                // The list exists only when the panel loaded.
                mInfo = new List<OUIHorseRaceSelectInfo>();

                OnUIClick("Panel_HorseRaceSelect/Panel_Main/Button_Back", Button_Back, null);
            }

            // The event mask goes only on a panel that exists.
            if (mPanel_HorseRaceSelect != null) SetEventMask(mPanel_HorseRaceSelect);
            SetDepth(mShell);

            mUIMgr.HideLoading(mShell);

            vObject.Dispose();
        }

        mInitFinish = true;
    }

    // 離開訊息
    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    // 場次組成
    public void Rcv_TableInfo(LanmeLor.Memory.ByteArrayBuffer vMsg)
    {
        // One record object is reused for every table. Its fields are copied into each slot's info
        // before the next read overwrites them.
        var vData = new rTableGameInfo();
        byte vCmd = vMsg.ReadByte();    // cmd = [1] 場次+ cmd = [2] 快捷

        OUIHorseRaceSelectInfo vInfo;   // 場次資訊

        // 場次數
        int vSum = vMsg.ReadByte();

        for (int i = 0; i < vSum; i++)
        {
            vData.TableID           = vMsg.ReadByte();
            vData.NumPeople         = vMsg.ReadByte();
            vData.TableKind         = vMsg.ReadByte();     // 場次類別
            vData.LimitLevel        = vMsg.ReadUShort();
            vData.LimitMinCoin      = vMsg.ReadInt();      // 至少要多少錢才能進來玩 (結果少於此金額玩家會自動跳出)
            vData.LimitMaxBet       = vMsg.ReadInt();              // 最高下注金額
            vData.MinBetCoin        = vMsg.ReadInt();          // 低銀
            vData.MaxBetCoin        = vMsg.ReadInt();          // 單局最高贏取金額

            // Slot names are built from the index, so i=0 gives Slot01 and i=9 gives Slot010.
            vInfo                   = FindChild("Panel_HorseRaceSelect/Panel_Main/ItemList/Slot0" + (i + 1)).AddComponent<OUIHorseRaceSelectInfo>();
            vInfo.Init(i);

            vInfo.TableID           = vData.TableID;
            vInfo.MinBet            = vData.MinBetCoin;
            // MaxBet and LimitMaxBet both take the packet's LimitMaxBet value.
            vInfo.MaxBet  = vData.LimitMaxBet;

            vInfo.LimitMaxBet = vData.LimitMaxBet;
            vInfo.LV                = vData.LimitLevel;
            vInfo.PeopleCount       = vData.NumPeople;

            // Entries are appended, so a repeated packet adds after the earlier entries and adds
            // another component to the same slots.
            mInfo.Add(vInfo);
        }
    }
}
