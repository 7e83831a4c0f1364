/*
 * Runs the table selection lobby shared by baccarat and the eGameType.DT game. BuildUI picks the
 * network command byte for the game type and loads the selection panel with its four hall tabs and
 * four limit labels. It also adds a game-specific Spine effect and title texture, and switches the
 * top bar into table selection mode. The loading overlay raised in BuildUI stays up until the
 * first RcvTableInfo message fills in the tables, loads the background and help textures, and
 * hides it. RcvTableInfo and RefreshPrizeData both restart a 60 second countdown; Update runs it
 * down and then calls AutoRefresh to request fresh history for the current hall.
 */
using LanmeLor.Memory;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 百家樂遊戲選擇介面
/// </summary>
public class TUI_BaccaratTable : TUI_Base
{
    /// <summary>百家樂遊戲選擇介面</summary>
    GameObject mPanel_BaccaratTable;
    /// <summary>是否初始化完成</summary>
    bool mInitFinish = false;
    /// <summary> 各桌的牌路資料 </summary>
    OUIResultData[] mBaccaratTableResultData;
    /// <summary>目前大廳</summary>
    byte mNowHall = 0;
    /// <summary>
    /// Seconds left before the next automatic history request; Update only counts it down while it
    /// is positive.
    /// </summary>
    float mAutoRefreshTime = 0;
    /// <summary>背景</summary>
    UISprite[] mHallBG1;
    UISprite[] mHallBG2;

    /// <summary> 桌資訊 </summary>
    BaccaratTalbeInfo[] mTalbeInfo;
    /// <summary> 限紅數字 </summary>
    UILabel[] mLimiteNum;
    /// <summary> 哪一個大廳 </summary>
    public string[] HallString = { "HallA", "HallB", "HallC", "HallD" };
	/// <summary>
	/// HallSprite entries take the hall number 1 to 4 through {0}; HallSprite2 entries have no
	/// placeholder, so string.Format returns them unchanged. In both arrays, index 0 is used for
	/// the current hall and index 1 for the others.
	/// </summary>
	public string[] HallSprite = { "Dragon_tab_{0}_light","Dragon_tab_{0}_normal"};
    public string[] HallSprite2 = { "Dragon_tab_light", "Dragon_tab_normal"};
    /// <summary>
    /// Command byte used for every request this screen sends. BuildUI sets it from GameType, and it
    /// stays 0 for any game type other than Baccarat or DT.
    /// </summary>
    byte ProNetNum = 0;

    /// <summary> 初始化狀態 </summary>
    public bool InitFinish { get { return mInitFinish; } }
    /// <summary>目前大廳</summary>
    public byte NowHall { get { return mNowHall; } 
    // The setter does more than store the value: SetNowHoll also updates every tab sprite, so it
    // needs the sprite arrays from BuildUI and a hall from 1 to 4.
    set
        {
            SetNowHoll(value);
        }
    }
    /// <summary> 自動更新 </summary>
    public float AutoRefreshTime { get { return mAutoRefreshTime; } }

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
    public TUI_BaccaratTable(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_BaccaratTable = null;
        mTalbeInfo = null;
        mBaccaratTableResultData = null;
    }

    /// <summary>
    /// 關閉UI
    /// </summary>
    public override void CloseUI()
    {
        mPanel_BaccaratTable = null;
        mTalbeInfo = null;
        mBaccaratTableResultData = null;
        base.CloseUI();
    }
    public override void Update()
    {
        base.Update();
        // Worked through: RcvTableInfo sets 60 and each frame subtracts deltaTime. The first frame
        // where the value reaches 0 or below calls AutoRefresh once and parks the timer at -10.
        // Being negative, it is not counted again until RcvTableInfo or RefreshPrizeData set it
        // back to 60.
        if(mAutoRefreshTime >0)
        {
            mAutoRefreshTime -= Time.deltaTime;
            if(mAutoRefreshTime <= 0)
            {
                AutoRefresh();
                mAutoRefreshTime = -10;
            }
        }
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
        TResObject vObject = new TResObject();
        object value = vValue;
        // vValue must be a boxed int game type. It selects both the command byte here and which
        // Spine effect and title texture are loaded below.
        GameType = (int)value;
        switch (GameType)
        {
            case ((int)eGameType.Baccarat):
            {
                ProNetNum = (byte)OMessage.Commands.BaccaratHall;
                break;
            }
           case ((int)eGameType.DT):
            {
                ProNetNum = (byte)OMessage.Commands.TigerHall;
                break;
            }
        }
        // This overlay is not hidden in BuildUI; RcvTableInfo hides it after the first table list
        // is shown.
        mUIMgr.ShowLoading(mShell, true);
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_TableGameSelect_A", vObject, false, true), null);
        mPanel_BaccaratTable = vObject.Obj as GameObject;
        if (mPanel_BaccaratTable != null)
        {
            AddToBone(mPanel_BaccaratTable, "", eBone.Orginal);
            // The result data array, hall backgrounds and limit labels are all fixed at four
            // entries, which bounds how many tables RcvTableInfo can fill.
            mBaccaratTableResultData = new OUIResultData[4];
           
            mHallBG1 = new UISprite[4];
            //各大廳的底圖
            for (int i=0;i<4;i++)
            {
                mHallBG1[i] = FindChild("Panel_TableGameSelect_A/HallList/" + HallString[i] + "/BackGround").GetComponent<UISprite>();
            }
            mHallBG2 = new UISprite[4];
            //各大廳的底圖
            for (int i = 0; i < 4; i++)
            {
                mHallBG2[i] = FindChild("Panel_TableGameSelect_A/HallList/" + HallString[i] + "/BackGround2").GetComponent<UISprite>();
            }

            mLimiteNum = new UILabel[4];
            for (int i=0;i<4;i++)
            {
                mLimiteNum[i] = FindChild("Panel_TableGameSelect_A/GameList/Enter_List/Enter" + (i + 1).ToString() + "/Limite/MaxMin").GetComponent<UILabel>(); //Limite
            }
        }

        // Each branch loads a different Spine effect and parents it under the selection panel with
        // its own scale and position. It then sets the top bar title texture when that texture
        // loads.
        if (GameType == ((int)eGameType.Baccarat))
        {
            vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/UIs/Spine/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle_Spine(vPath, "Spine_Baccarat", vObject, false, true), null);
            if (vObject.Obj != null)
            {
                GameObject vEffect = vObject.Obj as GameObject;
                vEffect.transform.parent = mPanel_BaccaratTable.transform;
                vEffect.transform.localScale = new Vector3(33, 33,25);
                vEffect.transform.localPosition = new Vector3(-380, -271, 0);
            }
            vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Mats/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, "Mat_Title", "Baccarat_title", vObject), null);
            if (vObject.Obj != null)
            {
                Texture vTitle = vObject.Obj as Texture;
                GameInfo.Common.TopBar.GameTitle = vTitle;
            }
        }else if(GameType == ((int)eGameType.DT))
        {
            vPath = Const_Common.GetGameBundle(GameType, eBundleKind.Spine);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle_Spine(vPath, "Spine_DTFight", vObject, false, true), null);
            if (vObject.Obj != null)
            {
                GameObject vEffect = vObject.Obj as GameObject;
                vEffect.transform.parent = mPanel_BaccaratTable.transform;
                vEffect.transform.localScale = new Vector3(33, 33, 25);
                vEffect.transform.localPosition = new Vector3(-413, -296, 0);
            }
            vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/DTFight/Mats/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, "Mat_Title", "Dragon_title", vObject), null);
            if (vObject.Obj != null)
            {
                Texture vTitle = vObject.Obj as Texture;
                GameInfo.Common.TopBar.GameTitle = vTitle;
            }
              
        }
        SetDepth(mShell);
        vObject.Dispose();
        GameInfo.Common.TopBar.ChangeSelectTableMode();
        GameInfo.Common.TopBar.HideBottomBar();        
        // The top bar's shared return button is rebound to this screen's Button_Return.
        OnUIClick(GameInfo.Common.TopBar.Return, Button_Return);
        mInitFinish = true;
    }
    /// <summary>
    /// Started from RcvTableInfo. Loads the selection background and help textures from the current
    /// game type's Mats bundle and applies whichever of them loaded.
    /// </summary>
    private IEnumerator SetUI()
    {
        string vPath = string.Empty;
        TResObject vObject = new TResObject();
        vPath = Const_Common.GetGameBundle(GameType, eBundleKind.Mats);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, "Mat_SelectBG", "Mat_SelectBG", vObject), null);
        if (vObject.Obj!= null)
        {
            Texture vChange = vObject.Obj as Texture;
            FindChild("Panel_TableGameSelect_A/Background").GetComponent<UITexture>().mainTexture = vChange;
        }
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, "Mat_SelectBG","Help" ,vObject), null);
        if (vObject.Obj != null)
        {
            Texture vChange = vObject.Obj as Texture;
            GameInfo.Common.TopBar.GameHelp = vChange;
        }
    }
    #endregion

    #region 訊息
    /// <summary>
    /// 接收檯次訊息
    /// </summary>
    public IEnumerator RcvTableInfo(ByteArrayBuffer vMsg)
    {
        // Assigning through NowHall rather than mNowHall makes the hall tabs highlight the hall
        // the message reports.
        NowHall = vMsg.ReadByte(); 
       // Table count for this hall. It sizes mTalbeInfo and must not exceed 4, since the limit
       // labels, result data and hall names hold four entries each.
       int id = vMsg.ReadByte(); 
        if (mTalbeInfo != null)
        {
            mTalbeInfo = null;
        }
        mTalbeInfo = new BaccaratTalbeInfo[id];
        byte vTmpPrizeData = 0;
        for (int i=0;i<mTalbeInfo.Length;i++)
        {
            // Per table the message holds: table ID byte, an int that is read and discarded,
            // minimum bet, maximum bet, prize count byte, then that many prize bytes read further
            // down. The limits are shown as min~max after TransString formatting.
            mTalbeInfo[i] = new BaccaratTalbeInfo();
            //桌號
            byte vTableID = vMsg.ReadByte(); 
            //UID
            vMsg.ReadInt();
            int vMinBet =  vMsg.ReadInt(); 
            int vMaxBet = vMsg.ReadInt();
            //顯示限紅
            mLimiteNum[i].text = string.Format("{0}~{1}", Const_Common.TransString(vMinBet), Const_Common.TransString(vMaxBet));
            //路單資料個數
            mTalbeInfo[i].PrizeNum = vMsg.ReadByte();
            //設定桌資訊
            mTalbeInfo[i].PrizeData = new List<byte>();
            //結果資料資訊
            mTalbeInfo[i].ResultDataInfo.Result = new List<GameResult>();
            //容器資料
            mTalbeInfo[i].ResultDataInfo.Container = new List<int>();
            //結果顯示座標
            mTalbeInfo[i].ZoneObj = FindChild("Panel_TableGameSelect_A/ResultList/Result_" + (i + 1).ToString()).gameObject;
            //移動量
            mTalbeInfo[i].MoveX = 21;
            mTalbeInfo[i].MoveY = -21;
            //翻牌之移動物件
            mTalbeInfo[i].CopyObj = FindChild("Panel_TableGameSelect_A/ResultList/ResultObj").gameObject;

            // The zone object's result component is reused when present, so receiving table info
            // again does not add another one to the same zone object.
            mBaccaratTableResultData[i] = mTalbeInfo[i].ZoneObj.GetComponent<OUIResultData>();
            if (mBaccaratTableResultData[i] == null)
                mBaccaratTableResultData[i] =  mTalbeInfo[i].ZoneObj.AddComponent<OUIResultData>();
            //設定遊戲種類
            mBaccaratTableResultData[i].GameType = GameType;

            // ResetAll with the Background kind is called before sprite names and prize data are
            // filled in; RefreshPrizeData calls ResetAll with the ResultData kind instead.
            mBaccaratTableResultData[i].ResetAll(mTalbeInfo[i], (int)eResultDataKind.Background);

            // The two game types use opposite colour sprites for banker and player: red banker and
            // blue player for baccarat, and the reverse for eGameType.DT.
            if (GameType == ((int)eGameType.Baccarat))
            {//紅龍藍虎 
                mBaccaratTableResultData[i].mBankerString = "Dragon_form_cir_red";
                mBaccaratTableResultData[i].mPlayerString = "Dragon_form_cir_blue";
            }else if (GameType == ((int)eGameType.DT))
            {//藍龍紅虎 
                mBaccaratTableResultData[i].mBankerString = "Dragon_form_cir_blue";
                mBaccaratTableResultData[i].mPlayerString = "Dragon_form_cir_red";
            }
            //取得桌的牌路資料
            for (int k=0;k<mTalbeInfo[i].PrizeNum;k++)
            {
                vTmpPrizeData = vMsg.ReadByte();
                mTalbeInfo[i].PrizeData.Add(vTmpPrizeData);
            }
            //背景大小 (要比路單多1)
            mTalbeInfo[i].TotalPrintRange = 29;
            // SetResultData returns the table info, and the returned value replaces the array
            // entry, so any changes it makes reach later calls.
            mTalbeInfo[i] = mBaccaratTableResultData[i].SetResultData(mTalbeInfo[i], (int)eResultDataObjectKind.ResultDataObject);

            // Each table's enter button is bound with its table ID, and hall button i with hall
            // number i+1, so hall numbers run from 1 while indices run from 0.
            OnUIClick("Panel_TableGameSelect_A/GameList/Enter_List/Enter" + (i + 1).ToString() + "/Button", Enter_Table, vTableID);
            OnUIClick("Panel_TableGameSelect_A/HallList/" + HallString[i], Button_ChangeHall, (byte)(i+1));
        }
        yield return GameInfo.CoroutineMgr.StartCoroutine(SetUI(), null);
        // Restarts the 60 second countdown once the list is built, then hides the overlay raised
        // in BuildUI.
        mAutoRefreshTime = 60;
        mUIMgr.HideLoading(mShell);
    }

    /// <summary>
	/// 更新路單结果
	/// </summary>
	public void RefreshPrizeData(ByteArrayBuffer vMsg)
    {
        // Writes mNowHall directly, so unlike RcvTableInfo it does not update the tab sprites.
        mNowHall = vMsg.ReadByte();
        byte vID = vMsg.ReadByte();
        byte vTmpPrizeData = 0;
        // Loops over the tables from the last RcvTableInfo rather than a count in this message.
        // The message must therefore carry prize data for exactly that many tables, in the same
        // order.
        for (int i = 0; i < mTalbeInfo.Length; i++)
        {
            mBaccaratTableResultData[i].ResetAll(mTalbeInfo[i], (int)eResultDataKind.ResultData);
            mTalbeInfo[i].PrizeNum = vMsg.ReadByte();
            for (int k = 0; k < mTalbeInfo[i].PrizeNum; k++)
            {
                vTmpPrizeData = vMsg.ReadByte();
                // Prize bytes are appended to the table's existing PrizeData list, after ResetAll
                // with the ResultData kind above.
                mTalbeInfo[i].PrizeData.Add(vTmpPrizeData);
            }
            //背景大小 (要比路單多1)
            mTalbeInfo[i].TotalPrintRange = 29;
            mTalbeInfo[i] = mBaccaratTableResultData[i].SetResultData(mTalbeInfo[i], (int)eResultDataObjectKind.ResultDataObject);
        }
        mAutoRefreshTime = 60;
    }
    #endregion
    #region 進入檯訊息
    /// <summary>
    /// 進入牌桌
    /// </summary>
    /// <param name="iObject"></param>
    private void Enter_Table(object iObject)
    {
        // The argument is the boxed byte table ID bound in RcvTableInfo; the request sends that
        // single byte.
        byte vTableID = (byte)iObject;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(vTableID);
        GameInfo.NetMgr.SendMessage(ProNetNum, (byte)ProtoReq.SubCommands.C_BaccaratInto, vMsg);
    }
    #endregion

    #region 回大廳訊息
    /// <summary>
    /// 回到大廳
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Return(object vObject)
    {
        // The top bar is switched back to lobby mode before this screen is closed by its eUI id.
        GameInfo.Common.TopBar.ChangeLobbyMode();
        GameInfo.UIMgr.CloseUI(eUI.BaccaratTable);  //關閉UI
    }
    #endregion

    #region 改變大廳訊息
    /// <summary>
    /// 改變大廳
    /// </summary>
    /// <param name="iObject"></param>
    private void Button_ChangeHall(object iObject)
    {
        byte vToHall = (byte)iObject;
        // Clicking the current hall sends nothing. mNowHall is not changed here; in this class it
        // changes only when RcvTableInfo or RefreshPrizeData read a hall byte.
        if(mNowHall == vToHall)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(vToHall);
        GameInfo.NetMgr.SendMessage(ProNetNum, (byte)ProtoReq.SubCommands.C_GoOtherHall, vMsg);
    }

    private void SetNowHoll(byte iNowHall)
    {
        mNowHall = iNowHall;
        //更換背景
        for (int i=0;i<4;i++)
        {
            // Example for hall 2: all four tabs are first set to their normal sprites, such as
            // Dragon_tab_3_normal for index 2. Then index 1 gets Dragon_tab_2_light in the first
            // set and Dragon_tab_light in the second.
            mHallBG1[i].spriteName = string.Format(HallSprite[1], i+1);
            mHallBG2[i].spriteName = string.Format (HallSprite2[1], i + 1);
        }
        // iNowHall is 1-based; 0 or a value above 4 falls outside the four-entry arrays.
        mHallBG1[iNowHall-1].spriteName = string.Format(HallSprite[0], iNowHall);
        mHallBG2[iNowHall-1].spriteName = string.Format(HallSprite2[0], iNowHall);
    }

    //換大廳
    private void ChangHall()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(mNowHall);
        GameInfo.NetMgr.SendMessage(ProNetNum, (byte)ProtoReq.SubCommands.C_GoOtherHall, vMsg); //換大廳
    }
    public void AutoRefresh()
    {
        // Requests history for the current hall with a single hall byte; Update calls this once
        // each time the countdown expires.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(mNowHall);
        GameInfo.NetMgr.SendMessage(ProNetNum, (byte)ProtoReq.SubCommands.C_GetHistory, vMsg); //取得路單
    }
    #endregion
}
