/*
 * Builds the JumboWin slot screen. BuildUI starts loading the reward tables from a local asset
 * bundle without waiting for them. It then loads the slot panel with its OJumboWinSlot, the info
 * bar whose buttons route to that slot, and the exit button, and waits for the slot to finish
 * initialising. After that it sends the enter-scene message, shows the welcome text, switches the
 * top bar mode and fills the auto-play rule arrays. The game info panel is loaded on demand by
 * Button_Setting and removed by CloseSlotData.
 */
using LanmeLor;
using LanmeLor.Memory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class TUI_JumboWinSlot : TUI_Base
{
    #region Variables

#pragma warning disable 0169
    // 主要Panel
    private GameObject mPanel_Slot = null;

    // 線獎UI
    private GameObject mPanel_InfoBar = null;

    // 老虎機資訊
    private GameObject mPanel_SlotData = null;

    // 本體
    private OJumboWinSlot mSlot = null;

    // 各種贏分、免費次數 資訊
    private OJumboWinInfo mInfo = null;

    //介面
    private OUISlotBar mSlotBar = null;

    //獎勵表
    private Data_JumboWinSlotLine mJumboWinNormalLine;
    /// <summary>
    /// Both tables are filled by LoadGameData, and only when still null, so a value set through a
    /// property earlier is kept.
    /// </summary>
    private Data_JumboWinSlotRate mJumboWinRate;

    #endregion

    #region Properties
    /// <summary>
    /// JumboWin 一般模式的線獎資格表
    /// </summary>
    public Data_JumboWinSlotLine JumboWinNormalLine
    {
        get
        {
            return mJumboWinNormalLine;
        }
        set
        {
            mJumboWinNormalLine = value;
        }
    }

    public Data_JumboWinSlotRate JumboWinRate
    {
        get
        {
            return mJumboWinRate;
        }
        set
        {
            mJumboWinRate = value;
        }
    }

    /// <summary>
    /// 取得老虎機本體
    /// </summary>
    public OJumboWinSlot Slot
    {
        get
        {
            return mSlot;
        }
    }

    /// <summary>
    /// 介面
    /// </summary>
    public OUISlotBar SlotBar
    {
        get
        {
            return mSlotBar;
        }
    }
    #endregion

    #region 功能方法 Function

    /// <param name="vUIMgr">UI Manager</param>
    /// <param name="vUI">當前UI類型</param>
    /// <param name="vUIName">當前Panel名稱</param>
    /// <param name="vCameraKind">使用鏡頭種類</param>
    /// <param name="vDepth">深度</param>
    /// <param name="vRank">堆疊等級</param>
    public TUI_JumboWinSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : 
                    base (vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        // Only the panel and component references are reset. The two tables keep any previous
        // value.
        mPanel_Slot = null;
        mPanel_InfoBar = null;
        mPanel_SlotData = null;

        mSlot = null;
        mInfo = null;
        mSlotBar = null;
    }


    /// <summary>
    /// The reward tables are not cleared here.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Slot = null;
        mPanel_InfoBar = null;
        mPanel_SlotData = null;

        mSlot = null;
        mInfo = null;
        mSlotBar = null;

        base.CloseUI();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="vShell"></param>
    /// <param name="vValue"></param>
    /// <returns></returns>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object vUI_Data = vValue;

        // 取出各UI模組
        {
            TResObject aObject = new TResObject();
            string _bundlePath = string.Empty;

            // Loading is shown on the stored shell before anything loads, and it is hidden only
            // after the slot finishes initialising.
            mUIMgr.ShowLoading(mShell, true);

            GameType = ((rUI_SlotData)vUI_Data).GameType;

            // Started without a yield, so the table load runs alongside the bundle loads below.
            // The tables may still be null while BuildUI goes on.
            GameInfo.CoroutineMgr.StartCoroutine(LoadGameData(GameType, "JumboWinData"), null);

            _bundlePath = Const_Common.GetGameBundle(((rUI_SlotData)vUI_Data).GameType, eBundleKind.None);

            yield return GameInfo.CoroutineMgr.StartCoroutine(
                        GameInfo.DataMgr.LoadBundle(_bundlePath, "Panel_JumboWinSlot", aObject, false, true), null);
            // The OJumboWinSlot sits on the panel itself. When the panel fails to load, mSlot
            // stays null and the info-bar buttons are never wired.
            mPanel_Slot = aObject.Obj as GameObject;
            if (mPanel_Slot != null)
            {
                AddToBone(mPanel_Slot, "", eBone.Orginal);
                mSlot = mPanel_Slot.AddComponent<OJumboWinSlot>();
                mSlot.BetCoin = ((rUI_SlotData)vUI_Data).BetCoin;
                mSlot.GameType = (byte)this.GameType;
                mSlot.RegID = ((rUI_SlotData)vUI_Data).RegID;
                mSlot.TableID = ((rUI_SlotData)vUI_Data).TableID;

                Const_Common.SetGameExit(Button_Quit);
            }

            // 取出線獎UI
            _bundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(
                        GameInfo.DataMgr.LoadBundle(_bundlePath, "Panel_SlotInfoBar", aObject, false, true), null);
            mPanel_InfoBar = aObject.Obj as GameObject;
            if (mPanel_InfoBar != null)
            {
                AddToBone(mPanel_InfoBar, "", eBone.Orginal);

                // Places the info bar at a fixed local offset near the bottom.
                mPanel_InfoBar.transform.localPosition = new Vector3(0f, -285f);

                // Every bar button sends its clicks to the slot, so the buttons are only wired
                // when the slot exists.
                if (mSlot != null)
                {
                    mSlotBar = FindChild("Panel_SlotInfoBar").AddComponent<OUISlotBar>();
                    //減免費次數
                    OnUIClick(mSlotBar.GetStartBtn(), DoStartup, null);
                    //開啟自動
                    OnUIClick(mSlotBar.GetAutoBtn(), Button_Auto, null);
                    //加押
                    OnUIClick(mSlotBar.GetBetBtn(), DoBet, null);
                    //打開資料明細
                    OnUIClick(mSlotBar.GetInfo(), Button_Setting, null);
                    //開啟聊天
                    OnUIClick(mSlotBar.GetChat(), mSlotBar.Button_OpenChatWindows, null);
                }
            }

            // 取出游戏左上方退出游戏按鈕
            _bundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(_bundlePath, "Panel_SlotExit", aObject, false, true), null);
            GameObject _UI = aObject.Obj as GameObject;
            if (_UI != null)
            {
                AddToBone(_UI, "", eBone.Orginal);
                _UI.transform.localPosition = new Vector3(460f, 275f);

                OnUIClick("Panel_SlotExit/Button_Back", Button_Quit, null);
            }

            // Depth is set only after all three prefabs are attached.
            SetDepth(mShell);

            // Yields one frame at a time until the slot finishes initialising. With no slot, the
            // wait is skipped.
            while (Slot != null && !Slot.IsInitFinish)
                yield return new WaitForEndOfFrame();

            mUIMgr.HideLoading(mShell);

            // 遊戯進入確認
            GameInfo.RoleMgr.GameKind = ((rUI_SlotData)vUI_Data).GameType;

            // Sends the enter-scene message with the game type byte taken from the slot data.
            Send_IntoScene();

            // Unlike the intro, the welcome message is only opened when the slot exists. Its text
            // is the slot's introduction followed by text id 50007.
            if (mSlot != null)
                GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(
                    eUI.WelcomeMsg,
                    new rUI_WelcomeMsg(
                        Const_Common.GetDataString(40010),
                        mSlot.ShopIntroduction + Const_Common.GetDataString(50007),
                        Button_WelcomeMsg));

            aObject.Dispose();
        }

        // These top-bar changes and the auto data run after the whole setup block.
        GameInfo.Common.TopBar.ChangeSelectTableMode();
        GameInfo.Common.TopBar.HideBottomBar();
        // Runs after Send_IntoScene, so the byte sent there is the slot-data value, not the 125
        // set inside SetSlotAutoData.
        SetSlotAutoData();
    }


    /// <summary>
    /// Reads the JSON tables from a local asset bundle. Only the assets named NormalLine_125 and
    /// NormalPrize_125 are used. Any other asset is ignored.
    /// </summary>
    private IEnumerator LoadGameData(int iGameType, string iName)
    {
        TResObject aObject = new TResObject();
        string _bundlePath = string.Empty;
        _bundlePath = Const_Common.GetGameBundle(iGameType, eBundleKind.Original);

        string path = string.Format("file://{0}{1}.unity3d", _bundlePath, iName);

        UnityWebRequest request = UnityWebRequestAssetBundle.GetAssetBundle(path);
        yield return request.Send();

        // On a network error, the error is logged and the coroutine stops with both tables left as
        // they were.
        if (request.isNetworkError)
        {
            Debug.Log("LoadData " + request.error);
            yield break;
        }

        AssetBundle bundle = DownloadHandlerAssetBundle.GetContent(request);
        UnityEngine.Object[] assets = bundle.LoadAllAssets();

        #region Get the Asset in AssetBundle

        for (int i = 0; i < assets.Length; i++)
        {
            // Each asset's ToString output is encoded as UTF-8 bytes and handed to LoadJson.
            byte[] _bytes = Encoding.UTF8.GetBytes(assets[i].ToString());
            switch (assets[i].name)
            {
                //正常模式
                case "NormalLine_125":
                    if (mJumboWinNormalLine == null)
                    {
                        JumboWinNormalLine = new Data_JumboWinSlotLine();
                        JumboWinNormalLine.LoadJson(_bytes);
                    }
                    break;
                //獎勵表
                case "NormalPrize_125":
                    if (mJumboWinRate == null)
                    {
                        JumboWinRate = new Data_JumboWinSlotRate();
                        JumboWinRate.LoadJson(_bytes);
                    }
                    break;
            }
        }

        #endregion

        // Unload(false) releases the bundle while keeping the loaded assets alive.
        bundle.Unload(false);
    }

    /// <summary>
    /// 送出遊戲進入確認
    /// </summary>
    public void Send_IntoScene()
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        // 遊戯中身分
        ByteArrayBuffer _buffer = new ByteArrayBuffer();
        // The payload is a single byte holding the game type, so values above 255 would be cut
        // down to their low byte.
        _buffer.WriteByte((byte)GameType);
        GameInfo.NetMgr.SendMessage(14, 110, _buffer);
    }

    /// <summary>
    /// Setting按鈕
    /// </summary>
    /// <param name="aObject"></param>
    public void Button_Setting(object vObject)
    {
        // Each click starts a new load of the info panel.
        GameInfo.CoroutineMgr.StartCoroutine(OpenSlotData(), null);
    }


    /// <summary>
    /// 關閉機台遊戲資料
    /// </summary>
    public void CloseSlotData()
    {
        // Destroys whichever info panel is currently referenced, then clears the reference so a
        // later OpenSlotData starts fresh.
        GameObject.DestroyImmediate(mPanel_SlotData);
        mPanel_SlotData = null;
    }

    /// <summary>
    /// 開啟機台遊戲資料
    /// </summary>
    /// <returns></returns>
    private IEnumerator OpenSlotData()
    {
        TResObject aObject = new TResObject();
        string _bundlePath = string.Empty;
        // The info panel is loaded from the game bundle of the current GameType.
        _bundlePath = Const_Common.GetGameBundle(GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
                    GameInfo.DataMgr.LoadBundle(_bundlePath, "Panel_JumboWinInfo", aObject, false, true), null);
        mPanel_SlotData = aObject.Obj as GameObject;
        if (mPanel_SlotData != null)
        {
            // The panel is scaled to 0.9 and offset before it is attached, then filled with the
            // cycle, monthly and bet data from the slot's lottery data. This needs mSlot, which
            // holds because the setting button is only wired when the slot exists.
            mPanel_SlotData.transform.localScale = new Vector3(0.9f, 0.9f);
            mPanel_SlotData.transform.localPosition = new Vector3(0f, -11.4f);
            AddToBone(mPanel_SlotData, "", eBone.Orginal);
            mInfo = mPanel_SlotData.AddComponent<OJumboWinInfo>();
            mInfo.Slot = mSlot;
            mInfo.CycleArray = mSlot.LottoryData.Cycle;
            mInfo.NowMonthArray = mSlot.LottoryData.NowMonthData;
            mInfo.PreMonethArray = mSlot.LottoryData.PreMonethData;
            mInfo.BetCount = mSlot.LottoryData.BetMode;
        }
    }

    /// <summary> 離開按鈕 </summary>
    private void Button_Quit(object vObject)
    {
        // The null check comes first, so CheckCanQuit can read mSlot directly.
        if (mSlot != null && CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }

    private void Button_WelcomeMsg(object vObject)
    {
        // Asks the slot to change coins when it exists, and closes the welcome message in every
        // case.
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary> 是否可以離開 </summary>
    private bool CheckCanQuit()
    {
        // Quitting is refused during auto play, and the player sees bubble text 60059.
        if (mSlot.IsAuto == true)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1.0f);
            return false;
        }

        // Leaving is allowed only in the Bet, End and _NULL stages. Any other stage shows bubble
        // text 60063.
        switch (mSlot.Stage)
        {
            case OJumboWinSlot.eGameStage.Bet:
            case OJumboWinSlot.eGameStage.End:
            case OJumboWinSlot.eGameStage._NULL:
                return true;

            default:
                {
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1.0f);
                    return false;
                }
        }
    }

    private void DoStartup(object iObject = null)
    {
        // A manual start is ignored while auto play runs.
        if (mSlot != null && mSlot.IsAuto == false)
        {
            mSlot.DoStartup();
        }
    }

    /// <summary>
    /// 加押
    /// </summary>
    /// <param name="iObject"></param>
    private void DoBet(object iObject = null)
    {
        // Raising the bet is ignored while auto play runs. The slot's DoBet is called with null.
        if (mSlot != null && mSlot.IsAuto == false)
        {
            mSlot.DoBet(null);
        }
    }


    private void Button_Auto(object vObject)
    {
        // Returns early when auto play is not allowed. A running auto play is switched off.
        // Otherwise OpenSlotAuto is called.
        if (!mSlot.IsOpenAuto)
        {
            return;
        }
        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
            return;
        }
        OpenSlotAuto();
    }

    #region Slot01 Auto
    /// <summary>
    /// Fills the auto-play rule arrays. They are parallel: index i in each array describes the rule
    /// at index i of AutoRules. For example, index 1 (cycle count) has a minimum of 10, a maximum
    /// of 999, a range value of 10 and an initial value of 0.
    /// </summary>
    private void SetSlotAutoData()
    {
        // Overwrites GameType with 125 after the enter-scene message has already been sent.
        GameType = 125;

        AutoRules = new string[]
        {
        "快速停輪",
        "旋轉場次",
        "大於指定代幣停止",
        "小於指定代幣停止",
        "進激爆、BONUS等各類獎勵或遊戲時停止",
        };

        AutoUse = new eSlotAutoUseType[]
        {
            eSlotAutoUseType.QuickStop,
            eSlotAutoUseType.CycleCount,
            eSlotAutoUseType.CoinCount,
            eSlotAutoUseType.MinCoinCount,
            eSlotAutoUseType.Bonus,
        };

        // The rules at indexes 0 and 4 are typed OnlyFlag with zero limits. The three middle rules
        // are typed All and carry numeric limits.
        AutoType = new eSlotAutoType[]
        {
            eSlotAutoType.OnlyFlag,
            eSlotAutoType.All,
            eSlotAutoType.All,
            eSlotAutoType.All,
            eSlotAutoType.OnlyFlag,
        };

        AutoMaxValue = new int[]
        {
            0,
            999,
            999999,
            99999,
            0,
        };

        AutoMinValue = new int[]
        {
            0,
            10,
            100,
            100,
            0,
        };

        AutoRangeValue = new int[]
        {
            0,
            10,
            100,
            100,
            0,
        };

        AutoInitValue = new int[]
        {
            0,
            0,
            10,
            10,
            0,
        };
    }

    /// <summary>
    /// 設定自動背景
    /// </summary>
    /// <param name="iKind"></param>
    public void SetAutoBG(int iKind)
    {
        // Forwards the background kind to the info bar. Nothing happens while the bar was never
        // created.
        if (mSlotBar != null)
        {
            mSlotBar.SetAutoBg(iKind);
        }
    }
    #endregion
    #endregion
}
