/*
 * Runs the horse-race game screen. BuildUI loads the race panel, the lobby coin-select panel and
 * the race item model, attaches OHorseRace and OUICoinSelect, loads the race JSON, waits for
 * OHorseRace to finish its init, stores the table and seat from the entry data, then reports the
 * finished build to the server. Rcv_HorseRaceData parses each state packet into an rHorseRaceData
 * and sets the race status. It then uses the countdown to decide whether the player joins midway,
 * waits for the next game, or gets an unmasked table. HideMask slides the waiting panel and both
 * masks away, and the button handlers forward to OHorseRace.
 */
using UnityEngine;
using System.Collections;

// 馬場 UI
public class TUI_HorseRace : TUI_Base
{
    /// <summary>
    /// Table and seat are copied from the entry data near the end of BuildUI and are sent back to
    /// the server in SendServerBuildEnd.
    /// </summary>
    private byte                mTableID;
    private byte                mSeatID;

    /// <summary>
    /// Turns true only after the server has been told that the build has ended.
    /// </summary>
    private bool                mInitFinish = false;
    /// <summary>
    /// Set to true by Rcv_HorseRaceData when the player must sit out the current race. In this
    /// class it is cleared only through the WaitNewGame setter.
    /// </summary>
    private bool                mWaitNewGame = false;

    // 物件
    private GameObject          mPanel_HorseRace   = null;
    private GameObject          mPanel_PokerBet    = null;
    private GameObject          mModel_HorseRace   = null;
    private GameObject          mPanel_Waiting     = null;
    /// <summary>
    /// mHorseMask comes from Item_HorseRace and mDoubleMask comes from Panel_HorseRace; each state
    /// packet either hides both or leaves both as they are.
    /// </summary>
    private GameObject          mHorseMask         = null;
    private GameObject          mDoubleMask        = null;

    // 子 UI
    private OUIBetChipList      mBetList         = null;
    private OUIPokerBet         mOUIPokerBet     = null;
    private OHorseRace          mHorseRace       = null;
    private GameObject          mPanel_CoinSelect   = null;   // CoinSelect 選幣介面
    private OUICoinSelect       mCoinSelectInfo     = null;   // 選幣的資訊介面
    
    public GameObject   Panel_PokerBet  { get { return mPanel_PokerBet; } }
    public OHorseRace   HorseRace       { get { return mHorseRace; } }
    /// <summary>
    /// Holds the countdown from the latest state packet.
    /// </summary>
    public int GetTime;    // 紀錄狀態時間

    public bool         InitFinish  { get { return mInitFinish; } }

    // true 等到下一局才入座
    public bool         WaitNewGame 
    { 
        get { return mWaitNewGame; }
        set { mWaitNewGame = value; }
    }

    // 回傳 座位代號
    public byte         SeatID      { get { return mSeatID; } }

    // 回傳 桌子代號
    public byte         TableID     { get { return mTableID; } }

    // 取得自己場次挑選金額的介面
    public OUICoinSelect CoinSelectInfo { get { return mCoinSelectInfo; } }

    // UI Init
    public TUI_HorseRace(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_HorseRace    = null;
        mHorseRace          = null;
        mModel_HorseRace    = null;

        mPanel_PokerBet     = null;
        mBetList            = null;
        mOUIPokerBet        = null;

        mDoubleMask         = null;
        mHorseMask          = null;

        mPanel_Waiting      = null;

        mCoinSelectInfo = null;
    }

    // Close UI
    public override void CloseUI()
    {
        mPanel_HorseRace    = null;
        mHorseRace          = null;
        mModel_HorseRace    = null;

        mBetList            = null;
        mPanel_PokerBet     = null;
        mOUIPokerBet        = null;

        mDoubleMask         = null;
        mHorseMask          = null;

        mPanel_Waiting      = null;

        mCoinSelectInfo     = null;

        GameInfo.Common.TopBar.ShowTopBar();

        base.CloseUI();
    }

    // UI Build
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // 存 Shell 方便建立順序使用
        mShell = vShell;
        // The value passes through object because a generic T can't be cast straight to a concrete
        // type. Any other type makes the cast throw.
        object vTempVaule = vValue;

        rHorseRaceIntoData    vIntoData = (rHorseRaceIntoData)vTempVaule;

        GameType = 20;

        {
            TResObject vObject = new TResObject();

            GameInfo.GameMgr.MainCamera.depth = 1;
            // Depth-only clearing lets the main camera draw over lower-depth cameras without
            // wiping their color.
            GameInfo.GameMgr.MainCamera.clearFlags = CameraClearFlags.Depth;

            string vBundlePath = string.Empty;
            mUIMgr.ShowLoading(mShell, true);

            // 遊戲主要選單
            vBundlePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/UIs/Panels/";
            // vObject is reused for every bundle load, so each result is read from vObject.Obj
            // right after its own load.
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundlePath, "Panel_HorseRace", vObject));
            mPanel_HorseRace = vObject.Obj as GameObject;
            if (mPanel_HorseRace != null)
            {
                AddToBone(mPanel_HorseRace, "", eBone.Orginal);

                // 遮罩
                mDoubleMask = FindChild("Panel_HorseRace/DoubleMask");
            }

            // 選幣介面
            vBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundlePath, "Panel_CoinSelect", vObject));
            mPanel_CoinSelect = vObject.Obj as GameObject;
            if (mPanel_CoinSelect != null)
            {
                AddToBone(mPanel_CoinSelect, "", eBone.Orginal);

                mCoinSelectInfo = mPanel_CoinSelect.AddComponent<OUICoinSelect>();
                mCoinSelectInfo.GameKind = eHorseRaceScene.HORSERACE;
                mCoinSelectInfo.UI = this;

                mCoinSelectInfo.SetButton_CancelBanker(false);

                // The coin-select panel is placed before its values are set and Init runs.
                mPanel_CoinSelect.transform.localPosition = new Vector3(0, -315, 0);

                // 安排場次對應按鈕圖片
                var vChip = new System.Collections.Generic.List<int>();
                var vArrary = Const_BetChip.GetChipList(mCoinSelectInfo.GameKind);

                // Zero entries are dropped, so a chip list of {10, 0, 50} becomes {10, 50} before
                // it is passed to SetCoinValue.
                for (int i = 0; i < vArrary.Length; i++)
                {
                    if(vArrary[i] != 0)
                        vChip.Add(vArrary[i]);
                }

                mCoinSelectInfo.SetCoinValue(vChip.ToArray());
                mCoinSelectInfo.Init(true);
            }

            // 遊戲主要元件
            vBundlePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/UIs/Items/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundlePath, "Item_HorseRace", vObject));
            mModel_HorseRace = vObject.Obj as GameObject;
            if (mModel_HorseRace != null)
            {
                AddToBone(mModel_HorseRace, "", eBone.Common);

                // UI_01 sits under Panel_HorseRace, so attaching OHorseRace here relies on the
                // first panel having loaded.
                mHorseRace = FindChild("Panel_HorseRace/UI_01").AddComponent<OHorseRace>();
                mHorseMask = FindChild("Item_HorseRace/DoubleMask");

                // 等待下一局
                mPanel_Waiting = FindChild("Panel_HorseRace/UI_09");

                mHorseRace.GameKind = eHorseRaceScene.HORSERACE;
                mHorseRace.SetBetInfo();
                // The bet ceiling comes from the entry data's LimitMaxBet.
                mHorseRace.MaxBetMoney = vIntoData.GameData.LimitMaxBet;
            }

            // 設定遊戲代號
            GameInfo.RoleMgr.GameKind = (int)eHorseRaceScene.HORSERACE;

            // 離開遊戲
            Const_Common.SetGameExit(Button_Exit);

            // 設定 Json 資料
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadGameData((int)eHorseRaceScene.HORSERACE, "horsedata"));

            GameInfo.Common.TopBar.HideTopBar();

            // 初始化
            while (mHorseRace != null && mHorseRace.IsInitFinish == false)
                yield return new WaitForEndOfFrame();

            // Stored before SendServerBuildEnd runs, because that method writes these two values.
            mTableID = vIntoData.GameData.TableID;
            mSeatID = vIntoData.GameData.SeatIdx;

            vObject.Dispose();
        }

        // 關閉聊天室
        if (GameInfo.ChatMgr != null)
        {
            GameInfo.ChatMgr.Chat.HideChat();
        }

        mUIMgr.HideLoading(mShell);
        // The order matters: the loading overlay is hidden, the server is told the build ended,
        // InitFinish is set, and only then is the coin change triggered.
        SendServerBuildEnd();

        mInitFinish = true;

        Button_WaitMatchingTableMsg(null);
    }
    
    // 遊戲內的 所有資料
    public void Rcv_HorseRaceData(LanmeLor.Memory.ByteArrayBuffer vMsg)
    {
        int vTime = 0;

        // 目前遊戲狀態 [1byte]
        byte vStatus = vMsg.ReadByte();

        // 下一個遊戲狀態 [1byte]
        byte vNext = vMsg.ReadByte();
        
        rHorseRaceData vData = new rHorseRaceData();

        // 每馬號碼
        for(int i=0; i< Const_HorseRace.Max_HorseCount; ++i)
        {
            vData.HorseNum[i] = vMsg.ReadByte();
        }

        // 每匹馬的倍率
        for (int i = 0; i < vData.Rate.Length; ++i)
        {
            // Rates come as tenths, so a raw 35 becomes 3.5.
            vData.Rate[i] = vMsg.ReadUShort() / 10.0f;
        }

        // 倒數時間 [4byte]
        vTime = vMsg.ReadInt();
        
        GetTime     = vTime; 
        vData.OverTime = vTime;
        // Both statuses are set before the checks below, because both checks read NowStatus.
        mHorseRace.NowStatus    = (eHorseRaceStatus)vStatus;
        mHorseRace.NextStatus   = (eHorseRaceStatus)vNext;
                
        if (vStatus == (byte)eHorseRaceStatus.REPLAY)
        {
            // 馬匹跑 完的順位
            for (int i = 0; i < Const_HorseRace.Max_HorseCount; ++i)
            {
                vData.HorseRank[i] = vMsg.ReadByte();
            }

            // 馬匹跑 完的ID
            for (int i = 0; i < Const_HorseRace.Max_HorseCount; ++i)
            {
                vData.HorseRunID[i] = vMsg.ReadUShort();
            }
        }

        // 開始歷程
        if (CheckIsHalfway(vTime) && !CheckWaitNewGame(vTime))
        {
            mHorseRace.IsHalfway = true;
            mHorseRace.NoReplay = true;
        }
        // 等待下一局
        else if(CheckWaitNewGame(vTime) == true)
        {
            mWaitNewGame = true;

            mHorseRace.ShowBetContainer(false);

            // 關閉 開始畫面
            mHorseRace.GameTable.ShowTable(false);
        }
        else
        {
            mPanel_Waiting.SetActive(false);

            mDoubleMask.SetActive(false);
            mHorseMask.SetActive(false);
        }
        
        // The table gets the parsed data in every branch.
        HorseRace.GameTable.SetBetData(vData);
        HorseRace.GameTable.SetTable();
    }

    // 離開遊戲 系統訊息
    public void Button_Exit(object vObject)
    {
        // 離開遊戲
        if (mHorseRace != null)
        {
            // 關閉聊天對話
            if (GameInfo.ChatMgr.Chat != null)
            {
                GameInfo.ChatMgr.Chat.Clear();
            }

            mHorseRace.DoQuit();
        }
    }

    // 歡迎訊息 系統訊息
    private void Button_WelcomeMsg(object vObject)
    {
        if (HorseRace != null)
        {
            HorseRace.DoChangeCoin(null);
        }

        if (HorseRace != null && HorseRace.GameTable != null)
        {
            HorseRace.SendGetLotteryRecord();
        }

        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    // 遊戲開始進行到一半
    private bool CheckIsHalfway(float vTime)
    {
        // Only a running race can be joined halfway.
        if (mHorseRace.NowStatus != eHorseRaceStatus.START)
        {
            return false;
        }

        if (vTime < 5 || vTime > Const_HorseRace.CheckHalfTime)
        {
            return false;
        }

        return true;
    }

    // 至於下一局進場
    private bool CheckWaitNewGame(float vTime)
    {
        // A START countdown at or over CheckHalfTime, or any END state, means the player joins
        // next round.
        if (mHorseRace.NowStatus == eHorseRaceStatus.START && vTime >= Const_HorseRace.CheckHalfTime)
        {
            return true;
        }

        // 遊戲結束開始新遊戲
        if (mHorseRace.NowStatus == eHorseRaceStatus.END)
        {
            return true;
        }

        return false;
    }

    // 遮罩不見
    public IEnumerator HideMask(float vWaitTime = 0)
    {
        // 等待時間
        if (vWaitTime > 0)
        {
            yield return new WaitForSeconds(vWaitTime);
        }

        TweenPosition.Begin(mPanel_Waiting, 3, new Vector3(0, 2000, 0));
        TweenPosition.Begin(mDoubleMask, 3, new Vector3(0, 2000, 0));
        TweenPosition.Begin(mHorseMask, 3, new Vector3(0, 2000, 0));
    }

    // Tell Server Client BuildUI End
    private void SendServerBuildEnd()
    {
        // The payload is seat first, then table, sent as a Play2 command for the horse-race game
        // ID.
        var vMsg = new LanmeLor.Memory.ByteArrayBuffer();
        vMsg.WriteByte(mSeatID);
        vMsg.WriteByte(mTableID);

        GameInfo.NetMgr.SendMessage((byte)eMsgCommand.Play2, (byte)eGameID.HORSERACE, vMsg);
    }

    // ***** 遊戲基本資料 Data下的 Json格式 *****
    private IEnumerator LoadGameData(int iGameType, string iName)
    {
        var vObject = new TResObject();

        string vPath = Const_Common.GetGameBundle(iGameType, eBundleKind.Original);

        // Builds a file URL "<path><name>.unity3d" to read the local bundle through
        // UnityWebRequest.
        string url = string.Format("file://{0}{1}.unity3d", vPath, iName);
        UnityEngine.Networking.UnityWebRequest request = UnityEngine.Networking.UnityWebRequestAssetBundle.GetAssetBundle(url);
        yield return request.Send();

        if (request.isNetworkError)
        {
            Debug.Log("LoadData " + request.error);
            // On a network error the method logs and stops, so the data sets stay as they were.
            yield break;
        }
        AssetBundle vBundle = UnityEngine.Networking.DownloadHandlerAssetBundle.GetContent(request);
        Object[] vAssets = vBundle.LoadAllAssets();

        for (int i = 0; i < vAssets.Length; i++)
        {
            // Each asset's text is turned into UTF-8 bytes for LoadJson.
            byte[] vByte = System.Text.Encoding.UTF8.GetBytes(vAssets[i].ToString());

            switch (vAssets[i].name)
            {
                case "HorseRacingSpeed":
                    // A data set that already exists is skipped, so repeated entries into the game
                    // parse each set only once.
                    if (GameInfo.DataMgr.Data_HorseRacingSpeed != null)
                        continue;

                    GameInfo.DataMgr.Data_HorseRacingSpeed = new Data_HorseRacingSpeed();
                    GameInfo.DataMgr.Data_HorseRacingSpeed.LoadJson(vByte);
                    break;

                // 取得馬場名稱百分比
                case "HorseNamePercentage":
                    if (GameInfo.DataMgr.Data_HorseNamePercentage != null)
                        continue;

                    GameInfo.DataMgr.Data_HorseNamePercentage = new Data_HorseNamePercentage();
                    GameInfo.DataMgr.Data_HorseNamePercentage.LoadJson(vByte);
                    break;
            }
        }

        // Unload(false) frees the bundle but keeps the parsed assets.
        vBundle.Unload(false);
    }

    private IEnumerator LoadHorseData(TResObject vObject)
    {
        vObject.Clear();

        // Reads the same two data sets as plain files under the persistent Datas folder.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Datas/";

        if (GameInfo.DataMgr.Data_HorseRacingSpeed == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(vPath, "HorseRacingSpeed", vObject));

            // The data object is created even when loading fails. It then stays non-null but
            // empty, so a later call won't retry.
            GameInfo.DataMgr.Data_HorseRacingSpeed = new Data_HorseRacingSpeed();

            if (!vObject.IsErr)
            {
                GameInfo.DataMgr.Data_HorseRacingSpeed.LoadJson(vObject.Data);
            }
        }

        if (GameInfo.DataMgr.Data_HorseNamePercentage == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(vPath, "HorseNamePercentage", vObject));

            GameInfo.DataMgr.Data_HorseNamePercentage = new Data_HorseNamePercentage();

            if (!vObject.IsErr)
            {
                GameInfo.DataMgr.Data_HorseNamePercentage.LoadJson(vObject.Data);
            }
        }
    }

    /// <summary>
    /// Triggers a coin change on the race; BuildUI calls it once its setup has finished.
    /// </summary>
    private void Button_WaitMatchingTableMsg(object vObject)
    {
        if (mHorseRace != null)
        {
            mHorseRace.DoChangeCoin(null);
        }
    }
}
