/*
 * Builds and runs the screen for a slot machine chosen by rUI_SlotData. BuildUI loads four things
 * one after another: the machine's panel, the lobby item bar, the machine model and an exit
 * button. It binds labels and counters to fields, then waits for OGibowSlot to finish its own
 * setup before telling the server it has entered. The button handlers and CheckCanQuit all work
 * through mSlot, and SetLuckHp keeps the progress label and energy bar in step with the stored
 * value. CloseUI drops the cached references and shows the top bar again, since BuildUI hides it.
 */
using UnityEngine;
using System.Collections;

public class TUI_GibowSlot : TUI_Base{
    private GameObject     mModel_Slot          = null;
    private GameObject     mPanel_Slot          = null;
    private GameObject     mPanel_ItemBar       = null;
    private UILabel        mAuthObj             = null;

    private OGibowSlot     mSlot                = null;
    private OUISymbol      mSymbol              = null;            //符號顯示
    private OUIItemBar     mItemBar             = null;            //資訊列
    private UISprite       mEnergyBar           = null;            //能量條
    private UILabel        mMoney               = null;            //金額訊息
    private UILabel        mID                  = null;            //ID訊息
    private OUINum         mRegID               = null;            //桌號訊息
    private OUINum         mTableID             = null;            //房號訊息
    private OUINum         mCoin                = null;            //幾來一退訊息
    private OUINum         mTotalCycle          = null;            //總轉數訊息
    private OUINum         mCycle               = null;            //轉數訊息
    private OUINum         mBarPrize            = null;            //BAR獎金訊息
    private OUINum         mSevenPrize          = null;            //77獎金訊息
    private OUINum         mGet                 = null;            //此次得分訊息
    private OUINum         mBet                 = null;            //押注金額訊息
    /// <summary>
    /// Last value passed to SetLuckHp; the LuckHp setter goes through that method, so the label and
    /// bar are updated whenever the property is written.
    /// </summary>
    private ushort         mLuckHp              = 0;

    /// <summary>
    /// Info rows in the order of the name array in BuildUI. Index 0 is the background group that
    /// SetInfoListPosition measures from. An entry stays null for any row the panel lacks.
    /// </summary>
    private GameObject[]   mInfoList            = null;
    private OUISettingInfo mSettingInfo         = null;

    public  OGibowSlot     Slot                { get { return mSlot            ; } }
    public  OUISymbol      Symbol              { get { return mSymbol          ; } }
    public  OUIItemBar     ItemBar             { get { return mItemBar         ; } }
    public  UILabel        Money               { get { return mMoney           ; } }
    public  UILabel        ID                  { get { return mID              ; } }
    public  OUINum         RegID               { get { return mRegID           ; } }
    public  OUINum         TableID             { get { return mTableID         ; } }
    public  OUINum         Coin                { get { return mCoin            ; } }
    public  OUINum         TotalCycle          { get { return mTotalCycle      ; } }
    public  OUINum         Cycle               { get { return mCycle           ; } }
    public  OUINum         BarPrize            { get { return mBarPrize        ; } }
    public  OUINum         SevenPrize          { get { return mSevenPrize      ; } }
    public  OUINum         Get                 { get { return mGet             ; } }
    public  OUINum         Bet                 { get { return mBet             ; } }
    public  ushort         LuckHp              { 
                            get { return mLuckHp;}
                            set { SetLuckHp(value); }
                           }
    /// <summary>
    /// Set from the slot data at the very start of BuildUI, before any bundle loads, so it can be
    /// read while the rest of the screen is still loading.
    /// </summary>
    public  byte           GameType            { get; private set; }

    public  GameObject[]   InfoList            { get { return mInfoList; } }

    public TUI_GibowSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank){
    }

    /// <summary>
    /// After the references are cleared, mSlot is null, so Button_Quit, Button_Setting and
    /// Button_WelcomeMsg do nothing if called later. The top bar is shown again before the base
    /// close runs.
    /// </summary>
    public override void CloseUI(){
        mModel_Slot         = null;
        mPanel_Slot         = null;
        mPanel_ItemBar      = null;
        mAuthObj            = null;
                            
        mSlot               = null;
        mSymbol             = null;
        mItemBar            = null;
        mEnergyBar          = null;
        mMoney              = null;
        mID                 = null;
        mRegID              = null;
        mTableID            = null;
        mCoin               = null;
        mTotalCycle         = null;
        mCycle              = null;
        mBarPrize           = null;
        mSevenPrize         = null;
        mGet                = null;
        mBet                = null;
                            
        mInfoList           = null;
        mSettingInfo        = null;

        GameInfo.Common.TopBar.ShowTopBar();


        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_SlotData, because it is cast to that type for the game type, rates and
    /// table details. The same TResObject is passed to every load, so each result is read from
    /// vObject.Obj right after its load and before the next load starts.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue){
        mShell = vShell;
        object zValue = vValue;
        //***************************************************
        TResObject vObject    = new TResObject();
        string     zBundleURL = string.Empty;

        // The loading indicator stays up until the model reports its setup done, near the end of
        // this method.
        mUIMgr.ShowLoading(mShell, true);

        // # DSO zData.GameType 在這裡的意思是資料(處理)決定是要進哪一台機台, 這裡是決定金條機台的遊戲類別跟對應的AseetBundle
        GameType = (( rUI_SlotData )zValue).GameType; // 金條機台: 11-常規, 12-超級
        // The game type selects the bundle holding the machine panel; the same type selects the
        // model bundle further down, with eBundleKind.Items.
        zBundleURL = Const_Common.GetGameBundle((( rUI_SlotData )zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleURL, "Panel_GibowSlot", vObject));
        mPanel_Slot = vObject.Obj as GameObject;

        // If the panel failed to load, the label, bar and counter fields stay null, and SetLuckHp
        // leaves the display alone.
        if(mPanel_Slot != null){ 
            // 掛上物件
            AddToBone(mPanel_Slot, "", eBone.Orginal);

            mMoney           = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Money/Value"             ).GetComponent<UILabel>();
            mID              = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/ID/Value"                ).GetComponent<UILabel>();
            mEnergyBar       = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Money/Background2"      ).GetComponent<UISprite>();
            // Counters get a new OUINum component added at run time, while the money, ID, energy
            // bar and auth fields use components already on the panel.
            mRegID           = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/ID/RegID"                ).AddComponent<OUINum>();
            mTableID         = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/ID/TableID"              ).AddComponent<OUINum>();
            mCoin            = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Coin/Num"                ).AddComponent<OUINum>();
            mTotalCycle      = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/TotalCycle/Num"          ).AddComponent<OUINum>();
            mCycle           = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Cycle/Num"               ).AddComponent<OUINum>();
            mBarPrize        = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/BarPrize/Num"            ).AddComponent<OUINum>();
            mSevenPrize      = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/SevenPrize/Num"          ).AddComponent<OUINum>();
            mGet             = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Get/Num"                 ).AddComponent<OUINum>();
            mBet             = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Bet/Num"                 ).AddComponent<OUINum>();
            mSettingInfo     = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Button_Info"             ).AddComponent<OUISettingInfo>();
            mAuthObj         = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Auth/Value"              ).GetComponent<UILabel>();

            // Names of the rows that SetInfoListPosition restacks. Index 0 must stay the
            // background group, since it is the anchor and is never moved.
            string[] zObjects = new string[]{"InfoBGs", "Auth", "Coin", "BarPrize", "SevenPrize", "Get", "Bet"};
            for(int i = 0; i < zObjects.Length; ++i){ 
                // Missing children leave null holes in mInfoList; if none of these children exists
                // mInfoList stays null, and SetInfoListPosition then leaves the rows as they are.
                if(FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/" + zObjects[i]) != null ){
                    if(mInfoList == null){
                        mInfoList = new GameObject[zObjects.Length];
                    }
                    mInfoList[i] = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/" + zObjects[i]).gameObject;
                }
            }
            // The Cycle and TotalCycle rows are hidden. mTotalCycle is then pointed at the counter
            // under TotalCycle1, so the TotalCycle property and the Init below refer to that row.
            // The OUINum added to the first TotalCycle row stays uninitialised on a hidden object.
            mCycle      .transform   .parent   .gameObject .SetActive (false );
            mTotalCycle .transform   .parent   .gameObject .SetActive (false );
            mTotalCycle                        = FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/TotalCycle1/Num"                    ).AddComponent<OUINum>();
            // The two ID counters use eNumKind.ALL and the rest use eNumKind.LITE, all with the
            // same remaining arguments.
            mRegID      .Init("", eNumKind.ALL , 2 ,0);
            mTableID    .Init("", eNumKind.ALL , 2 ,0);
            mCoin       .Init("", eNumKind.LITE, 2 ,0);
            mTotalCycle .Init("", eNumKind.LITE, 2 ,0);
            mCycle      .Init("", eNumKind.LITE, 2 ,0);
            mBarPrize   .Init("", eNumKind.LITE, 2 ,0);
            mSevenPrize .Init("", eNumKind.LITE, 2 ,0);
            mGet        .Init("", eNumKind.LITE, 2 ,0);
            mBet        .Init("", eNumKind.LITE, 2 ,0);
            // The settings widget is given Button_Setting and this UI. Button_Setting forwards to
            // mSlot, so it only has an effect once the model further down has loaded.
            mSettingInfo.Init(Button_Setting, this); 
                //雙語化

            yield return GameInfo.CoroutineMgr.StartCoroutine(SetWords());

            // Registers Button_Quit as the game's exit handler, the same handler the exit panel's
            // back button gets later.
            Const_Common .SetGameExit(Button_Quit);                                     // # Exit Button Event 
            //監聽事件

            OnUIClick("Panel_GibowSlot/InfoContainer/Button_Auto" , Button_Auto      , null); // # TUI_Base
            
            // Hidden here and shown again in CloseUI.
            GameInfo.Common.TopBar.HideTopBar();
        }
        //***************************************************
        // 載入 ItemBar
        zBundleURL = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleURL, "Panel_ItemBar", vObject));

        mPanel_ItemBar = vObject.Obj as GameObject;
        
        if(mPanel_ItemBar != null){
            AddToBone(mPanel_ItemBar, "", eBone.Orginal);

            // The item bar gets a back reference to this UI, plus the activity flag, exchange rate
            // and game type from the same slot data the machine model receives.
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI          = this;
            mItemBar.IsActivity  = (( rUI_SlotData )zValue).IsActivity; // 活動活動 true
            mItemBar.GameRate    = (( rUI_SlotData )zValue).ExchengRate;
            mItemBar.GameKind    = (( rUI_SlotData )zValue).GameType ;
            // 成就用
            mItemBar.AchKind     = 3;
        }
        //***************************************************
        // 載入 Slot
        zBundleURL = Const_Common.GetGameBundle((( rUI_SlotData )zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleURL, "Item_GibowSlot", vObject));

        mModel_Slot = vObject.Obj as GameObject;

        if(mModel_Slot != null){
            AddToBone(mModel_Slot, "", eBone.Common);

            // OGibowSlot is added at run time and configured straight away; the wait loop near the
            // end depends on its IsInitFinish flag.
            mSlot                = mModel_Slot.AddComponent<OGibowSlot>();
            //判断机台
            mSlot.IsActivity     = (( rUI_SlotData)zValue).IsActivity;                   // 判斷是否為活動中 true
            mSlot.RegID          = (( rUI_SlotData)zValue).RegID;
            mSlot.TableID        = (( rUI_SlotData)zValue).TableID;
            mSlot.SingleMoney    = 8;                                                      //押注金額目前寫死
            mSlot.ExchengRate    = (( rUI_SlotData)zValue).ExchengRate;                    //籌碼兌換率
            mSlot.LimitMoney     = (( rUI_SlotData)zValue).SmallMoney;                     //露珠與金額限制
            mSlot.ShopIntroduction = (( rUI_SlotData)zValue).Introduction;                  //機台歡迎介紹
            
            // VIP level 0 shows a trial label. Any other level shows the exchange rate as a ratio;
            // for example, a rate of 10 gives "10:1".
            if(GameInfo.RoleMgr.VIPLevel == 0) mAuthObj.text = "[FFFF00]試玩機台[-]" ;                   // 當玩家為試玩狀態
            else mAuthObj.text = mSlot.ExchengRate + ":1";
        }
        //***************************************************
        // 離開按紐
        zBundleURL = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleURL, "Panel_SlotExit", vObject));

        GameObject zModel_SlotExit = vObject.Obj as GameObject;

        if(zModel_SlotExit != null){
            AddToBone(zModel_SlotExit, "", eBone.Orginal);
            // Fixed local offset for the exit panel within the UI.
            zModel_SlotExit.transform .localPosition = new Vector3(460, 275);
            OnUIClick("Panel_SlotExit/Button_Back" , Button_Quit , null);
        }
        // Runs only after all panels are attached, and before the depth pass.
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);
        //***************************************************
        while(Slot != null && Slot.IsInitFinish == false){
            yield return new WaitForEndOfFrame();
        }
        mUIMgr.HideLoading(mShell);
        // These steps run only after the wait: the global game kind is set, the history record is
        // loaded and the scene entry is sent.
        GameInfo.RoleMgr.GameKind = (( rUI_SlotData )zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();
        Send_IntoScene();
        // The welcome dialog opens only when the model exists; its confirm handler is
        // Button_WelcomeMsg.
        if(mSlot != null)
            GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,
                new rUI_WelcomeMsg(Const_Common.GetDataString(40010), mSlot.ShopIntroduction + Const_Common.GetDataString(50007),
                    Button_WelcomeMsg));
        // Disposed only after every load has used it.
        vObject .Dispose();
    }

    /// <summary>
    /// 改變中英靜態文字
    /// </summary>
    /// <returns>The words.</returns>
    private IEnumerator SetWords(){


        FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text          = Const_Common.GetDataString(50001);
        FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text        = Const_Common.GetDataString(50002);
        FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Get/Label").GetComponent<UILabel>().text         = Const_Common.GetDataString(50005);
        FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/Bet/Label").GetComponent<UILabel>().text         = Const_Common.GetDataString(50006);
        // For LangKind 2, the Word children of the two prize rows are hidden and their Label texts
        // are replaced. For any other value, both stay as the panel built them.
        if(GameInfo.LangKind == 2)//如果语系为中文
        {
            FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/BarPrize/Word").gameObject.SetActive(false);
            FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/SevenPrize/Word").gameObject.SetActive(false);
            FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/BarPrize/Label").GetComponent<UILabel>().text  = Const_Common.GetDataString(50003);
            FindChild("Panel_GibowSlot/InfoContainer/SlotInfo/SevenPrize/Label").GetComponent<UILabel>().text= Const_Common.GetDataString(50004);
        }

        // All text is set on the first step, so the coroutine ends at once.
        yield break;
    }

    /// <summary>
    /// 設定累積進度
    /// </summary>
    /// <param name="vHp">V hp.</param>
    public void SetLuckHp(ushort vHp){
        // The value is stored even when the label or bar is missing. Example: vHp 30 with
        // ExtreLuckHp 120 shows "30/120" and fills the bar to 0.25.
        mLuckHp = vHp;
        if(mMoney != null){
            mMoney.text = vHp.ToString() + "/" + GameInfo.RoleMgr.ExtreLuckHp.ToString();
        }
        // Both operands are cast to float so the fraction survives; integer division would give 0
        // for any vHp below ExtreLuckHp.
        float vHpPercent = (( float )vHp / ( float )GameInfo.RoleMgr.ExtreLuckHp);
        if(mEnergyBar != null){
            mEnergyBar.fillAmount = vHpPercent;
        }
    }



    /// <summary>
    /// 進入場景
    /// </summary>
    public void Send_IntoScene(){
        // Sends nothing when not logged in; otherwise sends an empty buffer under message ids 15
        // and 10.
        if(GameInfo.RoleMgr.IsLogin == false){
            return;
        }
        LanmeLor.Memory.ByteArrayBuffer zBuff = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(15, 10, zBuff);
    }

    /// <summary>
    /// 按下說明紐
    /// </summary>
    private void Button_Info(object vObject){
        if(mSlot != null){
            mSlot.Open_Info();
        }
    }

    /// <summary>
    /// 按下設定紐
    /// </summary>
    public void Button_Setting(object vObject){
        // 防呆
        if(mSlot != null){ 
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// 按下自動紐
    /// </summary>
    private void Button_Auto(object vObject){

        // Does nothing while the model reports auto mode as not open. While auto is running, a
        // press stops it and clears AutoStop; otherwise it opens the auto-stop dialog with the
        // value 111.
        if(mSlot.IsOpenAuto == false) return;

        if(mSlot != null){
            if(mSlot.IsAuto) { 
                mSlot.IsAuto = false;
                mSlot.AutoStop = false;
            }else {
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(111));
            }
        }
    }

    /// <summary>
    /// 按下離開
    /// </summary>
    private void Button_Quit(object vObject){
        // The quit goes through only when CheckCanQuit allows it.
        if(mSlot != null){
            if(CheckCanQuit() == true){
                mSlot .DoQuit();
            }
        }
    }

    /// <summary>
    /// 歡迎語按確定
    /// </summary>
    private void Button_WelcomeMsg(object vObject){
        // The coin change runs before the welcome dialog is closed.
        if(mSlot != null){
            mSlot .DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Blocks quitting while auto play is on, showing a bubble message. It also blocks silently
    /// while SendandRcv is 1 or 2. Values 0, or 3 and above, allow the quit; for example,
    /// SendandRcv 2 returns false and 3 returns true.
    /// </summary>
    private bool CheckCanQuit(){
        if(mSlot .IsAuto == true){
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]");
            return false;
        }
        Debug.Log(mSlot .SendandRcv);
        if(mSlot .SendandRcv >= 1 && mSlot .SendandRcv < 3){
            return false;
        }
        return true;
    }

    /// <summary>
    /// Stacks the active rows after index 0 downward, starting 140 above the first row and spacing
    /// them 40 apart, keeping each row's x and z. Inactive and null rows keep their place and take
    /// no slot. Example: with the first row at y 0 and rows 1 to 6 active except row 3, rows 1, 2,
    /// 4, 5 and 6 go to 140, 100, 60, 20 and -20.
    /// </summary>
    private void SetInfoListPosition(GameObject[] m_InfoList){
        // Index 0 is the anchor, so nothing moves when it is missing.
        if (m_InfoList == null || m_InfoList[0] == null)
            return;
        var m_firstPos = m_InfoList[0].transform.localPosition;
        var m_num = 0;
        for(int i = 0; i < m_InfoList.Length; i++){
            if (m_InfoList[i] == null)
                continue;
            var tempPos = m_InfoList[i].transform.localPosition;
            if(i != 0 && m_InfoList[i].activeSelf){
                m_InfoList[i].transform.localPosition = new Vector3(tempPos.x, m_firstPos.y + 140 - m_num * 40, tempPos.z);
                m_num++;
            }
        }
    }
}
