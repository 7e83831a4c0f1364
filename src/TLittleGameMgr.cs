/*
 * Runs the small in-room games (AskGod and Basketball). It holds the table state the server sends,
 * passes each incoming message to the game panel that matches the current game kind, downloads a
 * game's resources and shows progress in the list UI, and keeps a saved prize history for each
 * player and language. GameKind must be set before messages arrive, because its setter caches the
 * panel that every Rcv_ method and UpDateJP forward to; a message for a kind with no cached panel
 * is dropped. DoRecode adds a win to the 20-entry history and to the high record and saves them.
 * DoInitLoadData reloads both and drops records that carry another serial.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LanmeLor.Memory;
using System.Security.Cryptography;
/// <summary>
/// One live instance is meant to exist: the constructor stores it in GameInfo.LittleGameMgr and
/// Free clears it. The prize methods read Serial back through that global rather than through this.
/// </summary>
public class TLittleGameMgr
{
    private byte mTableID;              //目前所在桌子
    public byte TableID //目前所在桌子
    {
        get { return mTableID; }
        set { mTableID = value; }
    }
    private byte mStatus;               //0 = 不可遊戲 , 1.= 可遊戲 , 2. = 免費
    public byte Status  //0 = 不可遊戲 , 1.= 可遊戲 , 2. = 免費
    {
        get { return mStatus; }
        set { mStatus = value; }
    }
    private byte mGetCount;             //可轉哪挽
    public byte GetCount     //可轉哪挽
    {
        get { return mGetCount; }
        set { mGetCount = value; }
    }
    private bool mLoad;
    private int mGameKind;      //遊戲中的小線上模式,目前遊戲種類    
    public int GameKind         //遊戲中的小線上模式,目前遊戲種類  
    {
        get { return mGameKind; }
        // Assigning GameKind goes through SetGameKind, so the cached panel reference is refreshed
        // whenever the kind changes.
        set { SetGameKind(value); }
    }
    private int mBuyMoney;      //付費金額  
    public int BuyMoney      //付費金額  
    {
        get { return mBuyMoney; }
        set { mBuyMoney = value; }
    }

    private int mGetPrizeMoney;     //中獎金額
    public int GetPrizeMoney     //中獎金額
    {
        get { return mGetPrizeMoney; }
        set { mGetPrizeMoney = value; }
    }

    /// <summary>
    /// DoRecode compares new wins against this. DoInitLoadData restores it from the saved high
    /// record's PrizeItem, or sets it to 0 when that record belongs to another serial.
    /// </summary>
    private int mHighCount;     //紀錄最高中獎金額
    public int HighCount { get { return mHighCount; } }

    /// <summary>
    /// Rcv_DoInto fills this with the server's database serial ID as a decimal string. It is
    /// written into each prize record as Machine and used to filter records after a load.
    /// </summary>
    private string mSerial= string.Empty;       //台機號碼
    public string Serial { get { return mSerial; } set { mSerial = value; } }

    private MonoBehaviour mMono;
    /// <summary>
    /// The high record starts empty, so DoRecode can write into it before anything is loaded.
    /// </summary>
    public TLittleGameMgr(MonoBehaviour vMono)
    {
        mMono = vMono;
        mHighPrize = new rSlotPrizeRecord();
        GameInfo.LittleGameMgr = this;
    }

    private TUI_AskGod mAskGod;
    public TUI_AskGod AskGod { get { return mAskGod; } set { mAskGod = value; } }

    private TUI_Basketball mBasketBall;
    public TUI_Basketball Basketball { get { return mBasketBall; } set { mBasketBall = value; } }


    /// <summary>
    /// DoRecode keeps this at no more than 20 entries, oldest first.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
    public List<rSlotPrizeRecord> PrizeList { get { return mPrizeList; } }

    private rSlotPrizeRecord mHighPrize;
    public rSlotPrizeRecord HigePrize { get { return mHighPrize; } }

    /// <summary>
    /// The AskGod branch always falls through to reset the top bar icon to 0. The Basketball branch
    /// returns before the reset when its panel or inner game is missing.
    /// </summary>
    public void Rcv_Quit(ByteArrayBuffer vMsg)
    {
        switch (mGameKind)
        {
            case (int)eResData.RD_MuteAskGod:
                if (mAskGod != null)
                {
                    if (mAskGod.AskGod != null) mAskGod.AskGod.Rcv_Quit(vMsg);
                }
                break;
            case (int)eResData.RD_Basketball:
                if (Basketball == null) return;
                 if (Basketball.Basketball == null) return;
                Basketball.Basketball.Rcv_Quit(vMsg);
                break;
        }
        Const_Common.SetTopBarIcon(0);
    }

    public void Rcv_DoInto(ByteArrayBuffer vMsg)
    {
        // On a non-zero error byte, the byte indexes TableGameErrMsg1 for the bubble text, and the
        // rest of the message is left unread. On success the fields are read in a fixed order: int
        // serial, status byte, count byte, prize int.
        byte nErrCode = vMsg.ReadByte();
        if (nErrCode > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[nErrCode]), "[FFFF00]", 1.0f);
            return;
        }
        int nDbSerialID = vMsg.ReadInt();
        mSerial = nDbSerialID.ToString();
        mStatus = vMsg.ReadByte();
        mGetCount = vMsg.ReadByte();
        mGetPrizeMoney = vMsg.ReadInt();

        // All other UI is reset before the game panel opens. Icon 1 here pairs with the icon 0 set
        // in Rcv_Quit.
        GameInfo.UIMgr.ResetALL(00, eUI.None);
        switch (mGameKind)
        {
            case (int)eResData.RD_MuteAskGod:
                GameInfo.UIMgr.OpenUI(eUI.AskGod);
                break;
            case (int)eResData.RD_Basketball:
                GameInfo.UIMgr.OpenUI(eUI.Basketball);
                break;
        }
        Const_Common.SetTopBarIcon(1);
    }

    /// <summary>
    /// Same dispatch as Rcv_Start and Rcv_DoChangeCoin: the buffer is passed on unread, so the
    /// game's own handler parses the payload.
    /// </summary>
    public void Rcv_DoChangePrize(ByteArrayBuffer vMsg)
    {
        switch (mGameKind)
        {
            case (int)eResData.RD_MuteAskGod:
                if (mAskGod == null) return;
                if (mAskGod.AskGod == null) return;
                mAskGod.AskGod.Rcv_DoChangePrize(vMsg);
                break;
            case (int)eResData.RD_Basketball:
                if (mBasketBall == null) return;
                if (mBasketBall.Basketball == null) return;
                mBasketBall.Basketball.Rcv_DoChangePrize(vMsg);
                break;
        }
    }

    public void Rcv_Start(ByteArrayBuffer vMsg)
    {
        switch (mGameKind)
        {
            case (int)eResData.RD_MuteAskGod:
                if (mAskGod == null) return;
                if (mAskGod.AskGod == null) return;
                mAskGod.AskGod.Rcv_Start(vMsg);
                break;
            case (int)eResData.RD_Basketball:
                if (mBasketBall == null) return;
                if (mBasketBall.Basketball == null) return;
                mBasketBall.Basketball.Rcv_Start(vMsg);
                break;
        }
    }

    public void Rcv_DoChangeCoin(ByteArrayBuffer vMsg)
    {
        switch (mGameKind)
        {
            case (int)eResData.RD_MuteAskGod:
                if (mAskGod == null) return;
                if (mAskGod.AskGod == null) return;
                mAskGod.AskGod.DoSetCoinData(vMsg);
                break;
            case (int)eResData.RD_Basketball:
                if (mBasketBall == null) return;
                if (mBasketBall.Basketball == null) return;
                mBasketBall.Basketball.DoSetCoinData(vMsg);
                break;
        }
    }
    
    /// <summary>
    /// A panel is looked up only for the two known kinds. Any other value is stored, but the
    /// earlier panel references stay as they were.
    /// </summary>
    private void SetGameKind(int vGameKind)
    {
        mGameKind = vGameKind;

        switch (mGameKind)
        {
            case (int)eResData.RD_MuteAskGod:
                mAskGod = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
                break;
            case (int)eResData.RD_Basketball:
                mBasketBall = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);
                break;
        }    
    }

    /// <summary>
    /// Only the global registration and the MonoBehaviour are released. The prize list, high record
    /// and panel references are kept.
    /// </summary>
    public void Free()
    {
        GameInfo.LittleGameMgr = null;
        mMono = null;
    } 

    /// <summary>
    /// Progress callback handed to StartDownload_Game in EVT_Download_Game. The bar gets now/total;
    /// for example, 3.5 of 10 gives 0.35. With a total of zero the float division gives NaN or
    /// infinity instead of throwing.
    /// </summary>
    public void Event_Update() {

        float total_size = GameInfo.HTTPMgr.TotalSize;
        float now_size = GameInfo.HTTPMgr.NowSize;
        // The entry is found by the kind being downloaded, which is HTTPMgr.GameKind, not by
        // mGameKind.
        int vRes = (int)GameInfo.HTTPMgr.GameKind;

        //ui update
        TUI_LittleGameList _pSceneUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
        if (_pSceneUI != null) {

            if (_pSceneUI.GameList != null) {
				OUILittleGameInfo _pGameInfo = _pSceneUI.GameList.GetInfo(vRes);
				if (_pGameInfo != null)
					_pGameInfo.SetDownLoad(now_size/total_size);
			}
        }
    }
   
    /// <summary>
    /// Completion callback. vObject is the boxed eResData of the finished game. Its bar is set to
    /// full, and the Setting screen's removal list is reset so it can show the new game.
    /// </summary>
    void EVT_Finish(object vObject) { 
		
		eResData vRes = (eResData)vObject;

        TUI_LittleGameList _pSceneUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
        if (_pSceneUI != null) {

			OUILittleGameInfo _pGameInfo = _pSceneUI.GameList.GetInfo((int)vRes);
			if (_pGameInfo != null)
				_pGameInfo.SetDownLoad(1f);
        }

        TUI_Setting _pSceneUI2 = (TUI_Setting)GameInfo.UIMgr.GetUI(eUI.Setting);
        if (_pSceneUI2 != null) {
            _pSceneUI2.GameRemove.GameRemoveList.Reset();
        }

		GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(45654), "[FFFF00]", 1.0f); //下載成功請進入遊戲
    }


    /// <summary>
    /// Failure callback. It deletes the game's data for the current language, sets the HTTP
    /// manager's cancel flag and puts the bar back to 0.
    /// </summary>
    void EVT_Error(object vObject) { 
        eResData vRes = (eResData)vObject;

        GameInfo.GameMgr.Del_Game(GameInfo.Lang, vRes);
        GameInfo.HTTPMgr.IsCancel = true;

        TUI_LittleGameList _pSceneUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
        if (_pSceneUI != null)
        {
            OUILittleGameInfo _pGameInfo = _pSceneUI.GameList.GetInfo((int)vRes);
            if (_pGameInfo != null) _pGameInfo.SetDownLoad(0f);
        }
    }
    /// <summary>
    /// vObject must be a boxed eResData, because it is cast before it is passed to the downloader.
    /// The Download UI is closed whether or not the download could start.
    /// </summary>
    public void EVT_Download_Game(object vObject) { 

    //判斷是否可以下載
    if ( GameInfo.HTTPMgr.CheckCanDownload() )
        {

            //開始下載
            GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.StartDownload_Game( GameInfo.Lang, (eResData)vObject, EVT_Finish, Event_Update, EVT_Error));
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60258), "[FFFF00]", 1.0f);
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60257), "[FFFF00]", 1.0f);
        }

        GameInfo.UIMgr.CloseUI(eUI.Download);     
    }

    /// <summary>
    /// The jackpot value goes only to the active game. It is dropped when no panel or inner game is
    /// cached.
    /// </summary>
    public void UpDateJP(ulong vJP)
    {
        switch (mGameKind)
        {
            case (int)eResData.RD_MuteAskGod:
                if (mAskGod == null) return;
                if (mAskGod.AskGod == null) return;
                mAskGod.AskGod.JP = vJP;
                break;
            case (int)eResData.RD_Basketball:
                if (mBasketBall == null) return;
                if (mBasketBall.Basketball == null) return;
                mBasketBall.Basketball.JP = vJP;
                break;
        }
    }

    /// <summary>
    /// The date is built from server time as MM/dd HH:mm; for example, 3 March at 9:05 gives "03/03
    /// 09:05".
    /// </summary>
    public void DoRecode( int vCount)
    {
        string iRecord_Date = "";

        string iPrize = vCount.ToString();
        iRecord_Date = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " "
                        + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");

        //紀錄最高中獎紀錄
        if (vCount > mHighCount)
        {
            mHighPrize.PrizeItem = iPrize;
            mHighPrize.Date = iRecord_Date;
            mHighPrize.Machine = mSerial;
            mHighCount = Convert.ToInt32(vCount);
            SavePrizeRecord(1);
        }

        // When the list is full, each entry moves down one slot and the new record goes into the
        // last slot, so the oldest is dropped. With 20 entries, slot 0 takes old slot 1, and so on
        // up to slot 18, and slot 19 gets the new record.
        if (mPrizeList.Count >= 20)
        {
            for( int i=0; i<mPrizeList.Count; i++)
            {
                if (i != mPrizeList.Count - 1)
                {
                    mPrizeList[i] = mPrizeList[i + 1];
                }
                else 
                {
                    mPrizeList[i] = new rSlotPrizeRecord( iRecord_Date, GameInfo.LittleGameMgr.Serial, iPrize, "");       
                }
            }          
        }
        else
        {
            mPrizeList.Add(new rSlotPrizeRecord(iRecord_Date, GameInfo.LittleGameMgr.Serial, iPrize, ""));      
        }

        // The history file is rewritten after every win, whether or not the high record changed.
        SavePrizeRecord(0);
    }

    /// <summary>
    /// Kind 0 writes the history and kind 1 writes the high record. Any other kind leaves both the
    /// file name and the data empty. The folder comes from the language path and the game's
    /// resource path. The file name is prefixed with the language name and player ID, so each
    /// player, language and game has its own files.
    /// </summary>
    private void SavePrizeRecord(int vKind = 0)
    {
        string vFileName = string.Empty; 
        if (vKind == 0 )
        {
            vFileName = "PrizeRecords.txt";
        }
        else if (vKind == 1)
        {
            vFileName = "HighPrizeRecords.txt";
        }
        string iFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + Const_Common.GetResFilePath((eResData)mGameKind) + "Save/";

        string iFileName = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + vFileName);

        string iProtoData = "";
        if (vKind == 0)
        {
            rSlotPrizeRecord[] aa = new rSlotPrizeRecord[mPrizeList.Count];
            for (int i = 0; i < mPrizeList.Count; i++)
            {
                aa[i] = mPrizeList[i];
            }
            // Copied into an array because DoInitLoadData deserializes the history as
            // rSlotPrizeRecord[].
            iProtoData = Tools.SerializeObject(aa);
        }
        else if (vKind == 1)
        {
            iProtoData = Tools.SerializeObject(mHighPrize);
        }

        Tools.Save(iFilePath, iFileName, System.Text.Encoding.UTF8.GetBytes(iProtoData), 0);
    }

    /// <summary>
    /// Builds the same path and file name as SavePrizeRecord for the given kind, and returns early
    /// when Tools.Load gives no bytes.
    /// </summary>
    void LoadAndSetData(int vKind = 0)
    {
        string vFileName = string.Empty; 
        if (vKind == 0 )
        {
            vFileName = "PrizeRecords.txt";
        }
        else if (vKind == 1)
        {
            vFileName = "HighPrizeRecords.txt";
        }
        string iFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + Const_Common.GetResFilePath((eResData)mGameKind) + "Save/";
        string iFileName = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + vFileName);

        byte[] bytes = Tools.Load(iFilePath, iFileName, 0, false);
        if (bytes == null) return;

        Tools.DeserializeObject<rSlotPrizeRecord[]>(System.Text.Encoding.UTF8.GetString(bytes));
    }

    /// <summary>
    /// One record with a different Machine clears the whole list. For example, 19 records from the
    /// current serial and 1 from another leave nothing.
    /// </summary>
    private void CheckPrizeData()
    {
        bool _IsClearData = false;

        for (int i = 0; i < mPrizeList.Count; i++)
        {
            if (mPrizeList[i].Machine != GameInfo.LittleGameMgr.Serial) 
            {
                _IsClearData = true;
                break;
            }
        }

        if (_IsClearData) mPrizeList.Clear();
    }

    /// <summary>
    /// mGameKind, the language and mSerial must already be set, because the file path and the
    /// serial filter depend on them. Loaded records are added to whatever the list already holds;
    /// the list is not cleared here.
    /// </summary>
    public void DoInitLoadData()
    {
        string vFileName = string.Empty; 
        vFileName = "PrizeRecords.txt";
        string iFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + Const_Common.GetResFilePath((eResData)mGameKind) + "Save/";
        string iFileName = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + vFileName);

        byte[] bytes = Tools.Load(iFilePath, iFileName, 0, false);
        // If the history file is missing, the method returns before the high record is read.
        if (bytes == null) return;

        rSlotPrizeRecord[] PrizeData = Tools.DeserializeObject<rSlotPrizeRecord[]>(System.Text.Encoding.UTF8.GetString(bytes));

        for( int i=0; i< PrizeData.Length; i++)
            mPrizeList.Add(PrizeData[i]);

        CheckPrizeData();

        vFileName = "HighPrizeRecords.txt";
        iFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + Const_Common.GetResFilePath((eResData)mGameKind) + "Save/";
        iFileName = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID  + vFileName);

        byte[] bytes2 = Tools.Load(iFilePath, iFileName, 0, false);
        if (bytes2 == null) return;

        rSlotPrizeRecord vPrizeData = Tools.DeserializeObject<rSlotPrizeRecord>(System.Text.Encoding.UTF8.GetString(bytes2));

        mHighPrize = vPrizeData;

        // A high record saved for another serial is blanked and the count set to 0. Otherwise the
        // count is parsed back from PrizeItem, the string DoRecode stored.
        if (mHighPrize.Machine != GameInfo.LittleGameMgr.Serial)
        {
            mHighPrize.Date = string.Empty;
            mHighPrize.Machine = string.Empty;
            mHighPrize.Money = string.Empty;
            mHighPrize.PrizeItem = string.Empty;
            mHighCount = 0;
        }
        else
        {
            mHighCount = mHighPrize.PrizeItem.ToInt();
        }
    }


    /// <summary>
    /// Empties the history and replaces the high record with a fresh one. mHighCount is left
    /// unchanged.
    /// </summary>
    public void DoClearData()
    {
        mPrizeList.Clear();
        mHighPrize = new rSlotPrizeRecord();
    }

    /// <summary>
    /// Maps the current kind to its resource folder; any other kind gives an empty string.
    /// </summary>
    private string GetPath()
    {
        string iResult = string.Empty;
        switch(GameKind)
        {
            case (int)eResData.RD_MuteAskGod:
                iResult = "Games/AskGod/";
                break;
            case (int)eResData.RD_Basketball:
                iResult = "Games/Basketball/";
                break;
        }
        return iResult;
    }
}
