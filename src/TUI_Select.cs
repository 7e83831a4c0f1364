/*
 * Builds and runs a table-selection screen for slot games. BuildUI loads the Panel_Select prefab
 * from the lobby bundle, caches its labels and buttons, copies the start-up values from rUI_Select
 * and attaches an OUITableList that shows tables one page at a time. A rate-button click disables
 * every rate button and calls Send_TableInfo; the reply comes back through Rcv_TableInfo, which
 * clears the list and starts the HandleTableInfo_* coroutine for the game. Each handler sets the
 * info titles, lays out the rate buttons, reads one record per table, adds them to the list page
 * by page, and then re-enables the rate buttons. mGameType, mRegID and mIsExperienceSlot decide
 * how replies are parsed and how the buttons behave, and Rcv_TableInfo uses the list and mInfo
 * that BuildUI creates, so BuildUI has to run first.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using LanmeLor;
using LanmeLor.Memory;
//----------------------------------------------------

/// <summary>
/// TUI_Select 玩家選台
/// </summary>
public class TUI_Select : TUI_Base
{
    /// <summary>
    /// Free text handed in through rUI_Select.Content and stored by SetContent; nothing in this
    /// class reads it back except the Content getter.
    /// </summary>
    private string mContent = string.Empty;

    /// <summary>
    /// Root object loaded from the bundle in BuildUI. Every other panel, label and button is found
    /// by a path under "Panel_Select", so those lookups depend on the prefab keeping that
    /// hierarchy.
    /// </summary>
    private GameObject mPanel_Select;
    private GameObject mPanel_Main;
    private GameObject mPanel_Info;
    private GameObject mPanel_List;

    //週轉右邊框框
    private GameObject mPanel_Popup;

    /// <summary>
    /// Created in BuildUI with AddComponent on mPanel_List, so it exists only after a successful
    /// build. Every handler, the page buttons and ResetPopuplistValue use it without a null check.
    /// </summary>
    private OUITableList mTableList;

    //面板集合
    public GameObject Panel_Select { get { return mPanel_Select; } }
    /// <summary>
    /// Read-only access to the panels cached in BuildUI. Each one is null before BuildUI and again
    /// after CloseUI.
    /// </summary>
    public GameObject Panel_Main { get { return mPanel_Main; } }
    public GameObject Panel_Info { get { return mPanel_Info; } }
    public GameObject Panel_List { get { return mPanel_List; } }
    public GameObject Panel_Popup { get { return mPanel_Popup; } }

    //表格集合
    public OUITableList TableList { get { return mTableList; } }

    //----------------------------------------------------

    /// <summary>
    /// 遊戲資料
    /// </summary>
    private List<TBaseInfo> mInfo;
    /// <summary>
    /// Flat list of every table record read by the current handler, in the order they arrive.
    /// Rcv_TableInfo clears it before each new reply, and padding entries added to fill the last
    /// page are not put in it.
    /// </summary>
    public List<TBaseInfo> Info { get { return mInfo; } }

    /// <summary>
    /// 遊戲型態
    /// </summary>
    private int mGameType;
    /// <summary>
    /// The setter only stores the value through SetGameType. Changing it after BuildUI does not
    /// update mTableList.GameType or the slot-record panel, both of which were set from it during
    /// the build.
    /// </summary>
    public int GameType
    {
        get { return mGameType; }
        set { SetGameType(value); }
    }

    /// <summary>
    /// 是否為活動檯
    /// </summary>
    private bool mIsActivity;
    /// <summary>
    /// Copied into mTableList.IsActivity once during BuildUI. Later changes are only stored.
    /// </summary>
    public bool IsActivity
    {
        get { return mIsActivity; }
        set { SetIsActivity(value); }
    }

    /// <summary>
    /// 該區號
    /// </summary>
    private ushort mRegID;
    /// <summary>
    /// Besides the setter, Rcv_TableInfo writes the backing field directly from the reply for the
    /// Myth game. DoSetButton_MtyhRate and HandleTableInfo_MythSlot then read that value to pick
    /// the highlighted button and to stamp each TMythInfo.
    /// </summary>
    public ushort RegID
    {
        get { return mRegID; }
        set { SetRegID(value); }
    }

    /// <summary>
    /// 檯號 (/6)
    /// </summary>
    private ushort mTableID;
    /// <summary>
    /// BuildUI always resets this to 0. It is stored through SetTableID and not used by any other
    /// code here.
    /// </summary>
    public ushort TableID
    {
        get { return mTableID; }
        set { SetTableID(value); }
    }

    /// <summary>
    /// 內容
    /// </summary>
    public string Content
    {
        get { return mContent; }
        set { SetContent(value); }
    }

    /// <summary>
    /// (Init) 籌碼匯率
    /// </summary>
    private int mCoinRate;
    /// <summary>
    /// Passed to mTableList.BetRate after being cast to ushort in BuildUI. Like the other setters,
    /// it only stores the value.
    /// </summary>
    public int CoinRate
    {
        get { return mCoinRate; }
        set { SetCoinRate(value); }
    }
    /// <summary>
    /// (Init) 最小押注額
    /// </summary>
    private int mSmallMoney;
    /// <summary>
    /// Passed unchanged to mTableList.IntoTableMoney during BuildUI.
    /// </summary>
    public int SmallMoney
    {
        get { return mSmallMoney; }
        set { SetSmallMoney(value); }
    }

    //----------------------------------------------------

    private bool mInitFinish;
    /// <summary>
    /// False from the start of BuildUI until its last line. Because BuildUI is a coroutine that
    /// yields while loading, callers can poll this to know when the screen's fields are ready.
    /// </summary>
    public bool InitFinish { get { return mInitFinish; } }

    /// <summary>
    /// Holds mTotalRate + 1 entries, which is six. Button i uses entry i, so the sixth entry has no
    /// button. It is filled by DoSetButton_Rate or DoSetButton_MtyhRate and indexed by Button_Rate
    /// to get the RegId to request.
    /// </summary>
    private rExchengRateData[] mRateData;

    //文字
    private UILabel mTitle1;
    /// <summary>
    /// Title1–Title5 and Value1–Value5 are the caption and value labels of the five info rows. The
    /// handlers rewrite the titles for each game. Row 5 starts blank and only the Jumbo handler
    /// fills it.
    /// </summary>
    private UILabel mTitle2;
    private UILabel mTitle3;
    private UILabel mTitle4;
    private UILabel mTitle5;

    private UILabel mValue1;
    private UILabel mValue2;
    private UILabel mValue3;
    private UILabel mValue4;
    private UILabel mValue5;

    /// <summary>
    /// Number of rate buttons. It sizes mButton_Rate, mLabel_Rate and mLabel_Level and matches the
    /// five Button_Rate1..Button_Rate5 children under Panel_Popup.
    /// </summary>
    private const byte mTotalRate = 5;
    /// <summary>
    /// Number of rate buttons that BuildUI binds to Button_Rate. Its value equals mTotalRate, so
    /// every cached rate button gets a click handler.
    /// </summary>
    private int mRateButtonCount = mTotalRate;

    private UILabel mID;
    private UILabel mName;

    /// <summary>
    /// Public accessors over the cached labels. They are null until BuildUI has found them.
    /// </summary>
    public UILabel Title1 { get { return mTitle1; } }
    public UILabel Title2 { get { return mTitle2; } }
    public UILabel Title3 { get { return mTitle3; } }
    public UILabel Title4 { get { return mTitle4; } }
    public UILabel Title5 { get { return mTitle5; } }

    public UILabel Value1 { get { return mValue1; } }
    public UILabel Value2 { get { return mValue2; } }
    public UILabel Value3 { get { return mValue3; } }
    public UILabel Value4 { get { return mValue4; } }
    public UILabel Value5 { get { return mValue5; } }

    public UILabel ID { get { return mID; } }
    public UILabel Name { get { return mName; } }

    /// <summary>
    /// mLabel_Rate[i] is the main caption and mLabel_Level[i] the level-requirement caption of
    /// button i. The three arrays share one index, which is also the index into mRateData.
    /// </summary>
    private UIButton[] mButton_Rate; //0系統 1初級場 2中級場 3高級場 4皇家大廳
    private UILabel[] mLabel_Rate;
    private UILabel[] mLabel_Level;

    //----------------------------------------------------

    /// <summary>
    /// 體驗老虎機
    /// </summary>
    private bool mIsExperienceSlot;
    //老虎機紀錄資料
    private GameObject[] mRecordList;
    /// <summary>
    /// Ten background sprites paired by index with mRecordList. Their sprite names are switched
    /// between "Record_G" and "Record_R" by the record helpers.
    /// </summary>
    private UISprite[] mRecordSprite;
    //進入鈕與文字
    private UIButton mButton_Enter;
    /// <summary>
    /// Enter button and its caption. SetEnterButton changes their state from a seat status.
    /// </summary>
    private UILabel mButton_Enter_Label;
    //老虎機紀錄資料
    private GameObject mSlotRecodeData;
    //免費遊戲資訊
    private GameObject mFreeGameInfo;
    
    //--------------------------------------------------------------

    public TUI_Select(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        // Puts every cached reference in the same empty state that CloseUI leaves behind, so a
        // fresh instance and a closed one look the same before BuildUI.
        mPanel_Select = null;
        mPanel_Main = null;
        mPanel_Info = null;
        mPanel_List = null;

        mPanel_Popup = null;

        mTableList = null;

        mInfo = null;
        mGameType = 0;
        mRegID = 0;
        mContent = string.Empty;

        mCoinRate = 0;
        mSmallMoney = 0;

        mTitle1 = null;
        mTitle2 = null;
        mTitle3 = null;
        mTitle4 = null;
        mTitle5 = null;

        mValue1 = null;
        mValue2 = null;
        mValue3 = null;
        mValue4 = null;
        mValue5 = null;

        mID = null;
        mName = null;

        mButton_Rate = null;
        mLabel_Rate = null;
        mLabel_Level = null;
    }

    //----------------------------------------------------

    /// <summary>
    /// 關閉UI
    /// </summary>
    public override void CloseUI()
    {
        // Drops the cached scene references and resets the start-up values, then lets the base
        // class finish closing. Fields not listed here, such as mRateData, the record arrays,
        // mIsActivity and mTableID, keep their values until BuildUI sets them again.
        mPanel_Select = null;
        mPanel_Main = null;
        mPanel_Info = null;
        mPanel_List = null;

        mPanel_Popup = null;

        mTableList = null;

        mInfo = null;
        mGameType = 0;
        mRegID = 0;
        mContent = string.Empty;

        mCoinRate = 0;
        mSmallMoney = 0;

        mTitle1 = null;
        mTitle2 = null;
        mTitle3 = null;
        mTitle4 = null;
        mTitle5 = null;

        mValue1 = null;
        mValue2 = null;
        mValue3 = null;
        mValue4 = null;
        mValue5 = null;

        mID = null;
        mName = null;

        mButton_Rate = null;
        mLabel_Rate = null;
        mLabel_Level = null;

        base.CloseUI();
    }

    //----------------------------------------------------

    /// <summary>
    /// 建立UI
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // Cleared first so InitFinish reads false for the whole asynchronous build, even when the
        // screen is rebuilt.
        mInitFinish = false;

        mShell = vShell;
        // A generic T cannot be cast straight to a class type, so the value is boxed to object and
        // then cast. A caller passing anything other than rUI_Select gets an InvalidCastException
        // here.
        rUI_Select zValue = (rUI_Select)(object)vValue;

        // Loading is shown before the mask and bundle loads, and hidden again only after depth has
        // been set further down, so the screen never appears half built.
        mUIMgr.ShowLoading(mShell);

        TResObject vObject;

        vObject = new TResObject();
        {// Mask
            
            // Yielding on the nested coroutine makes the build wait until the mask exists before
            // loading the panel.
            yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
        }

        // Lobby bundle for eBundleKind.None. The panel prefab is loaded from it by name on the
        // next step, and the result is returned through vObject.
        string vBundle = Const_Common.GetLobbyBundle(eBundleKind.None);

        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundle, "Panel_Select", vObject));

            mPanel_Select = vObject.Obj as GameObject;
            // If the prefab fails to load, every lookup and binding inside this block is skipped,
            // but the loading overlay is still hidden and vObject still disposed below.
            if (mPanel_Select != null)
            {
                //----------------------------------------------------

                AddToBone(mPanel_Select, "", eBone.Orginal);

                // These paths are relative to the bone that AddToBone attached the panel to, which
                // is why they all start with "Panel_Select".
                mPanel_Main = FindChild("Panel_Select/Panel_Main");
                mPanel_Info = FindChild("Panel_Select/Panel_Info");
                mPanel_List = FindChild("Panel_Select/Panel_Main/Panel_List");
                

                mPanel_Popup = FindChild("Panel_Select/Panel_Main/Panel_Popup");

                mTitle1 = FindChild("Panel_Select/Panel_Main/Info/Value1/Title").GetComponent<UILabel>();
                mTitle2 = FindChild("Panel_Select/Panel_Main/Info/Value2/Title").GetComponent<UILabel>();
                mTitle3 = FindChild("Panel_Select/Panel_Main/Info/Value3/Title").GetComponent<UILabel>();
                mTitle4 = FindChild("Panel_Select/Panel_Main/Info/Value4/Title").GetComponent<UILabel>();
                mTitle5 = FindChild("Panel_Select/Panel_Main/Info/Value5/Title").GetComponent<UILabel>();
                // Row 5 starts blank for every game. Only HandleTableInfo_JumboSlot gives it text
                // later.
                mTitle5.text = "";

                mValue1 = FindChild("Panel_Select/Panel_Main/Info/Value1/Value").GetComponent<UILabel>();
                mValue2 = FindChild("Panel_Select/Panel_Main/Info/Value2/Value").GetComponent<UILabel>();
                mValue3 = FindChild("Panel_Select/Panel_Main/Info/Value3/Value").GetComponent<UILabel>();
                mValue4 = FindChild("Panel_Select/Panel_Main/Info/Value4/Value").GetComponent<UILabel>();
                mValue5 = FindChild("Panel_Select/Panel_Main/Info/Value5/Value").GetComponent<UILabel>();
                mValue5.text = "";

                mID = FindChild("Panel_Select/Panel_Main/Info/ID/Value").GetComponent<UILabel>();
                mName = FindChild("Panel_Select/Panel_Main/Info/Name/Value").GetComponent<UILabel>();

                // The three arrays are allocated together with the same length so that button i,
                // its caption and its level caption always share index i.
                mButton_Rate = new UIButton[mTotalRate];
                mLabel_Rate = new UILabel[mTotalRate];
                mLabel_Level = new UILabel[mTotalRate];

                // Index i maps to the child named Button_Rate(i + 1), so index 0 is Button_Rate1
                // and index 4 is Button_Rate5.
                for (int i = 0; i < mButton_Rate.Length; i++)
                {
                    mButton_Rate[i] = FindChild("Panel_Select/Panel_Main/Panel_Popup/Button_Rate" + (i + 1).ToString()).GetComponent<UIButton>();
                    mLabel_Rate[i] = FindChild("Panel_Select/Panel_Main/Panel_Popup/Button_Rate" + (i + 1).ToString() + "/Label").GetComponent<UILabel>();
                    mLabel_Level[i] = FindChild("Panel_Select/Panel_Main/Panel_Popup/Button_Rate" + (i + 1).ToString() + "/Label_Level").GetComponent<UILabel>();
                }

                //----------------------------------------------------

                GameType = zValue.GameType;
                // Goes through the property setters, which only store values. TableID always
                // starts at 0 whatever the caller passed.
                IsActivity = zValue.IsActivity;

                RegID = zValue.RegID;
                TableID = 0;
                Content = zValue.Content;
                CoinRate = zValue.CoinRate;
                SmallMoney = zValue.SmallMoney;

				// The two branches differ only in the list item template: the Myth game uses the
				// "Panel_Select/Table" object and every other game uses "Panel_Select/Item". The
				// list then copies the game type, activity flag, region, rate and entry money set
				// just above.
				if (GameType == Const_Game.MYTH_SLOTGAME)
				{
                
					mTableList = mPanel_List.AddComponent<OUITableList>();
                    mTableList.Item = FindChild("Panel_Select/Table");
                    mTableList.GameType = mGameType;
                    mTableList.IsActivity = mIsActivity;
                    mTableList.RegID = mRegID;
                    mTableList.BetRate = (ushort)mCoinRate;
                    mTableList.IntoTableMoney = mSmallMoney;
                
				}
				else
				{
					mTableList = mPanel_List.AddComponent<OUITableList>();
                    mTableList.Item = FindChild("Panel_Select/Item");
                    mTableList.GameType = mGameType;
                    mTableList.IsActivity = mIsActivity;
                    mTableList.RegID = mRegID;
                    mTableList.BetRate = (ushort)mCoinRate;
                    mTableList.IntoTableMoney = mSmallMoney;	
				}

                

                //----------------------------------------------------

                mInfo = new List<TBaseInfo>();

                // Each click handler receives an object argument. For the rate buttons it is the
                // boxed loop index i, which Button_Rate unboxes to know which mRateData entry was
                // picked.
                OnUIClick("Panel_Select/Panel_Main/Button_Back", Button_Back);

                for (int i = 0; i < mRateButtonCount; i++)
                {
                    OnUIClick("Panel_Select/Panel_Main/Panel_Popup/Button_Rate" + (i + 1).ToString(), Button_Rate, i);
                }

                // MoveObject has an empty body. SetWords fills the fixed title and enter-button
                // captions from the string table.
                MoveObject();
                SetWords();

                // Page buttons step TableList.SelectIndex down or up by one page through MovePage.
                OnUIClick("Panel_Select/Panel_Main/Button_L", Button_L);
                OnUIClick("Panel_Select/Panel_Main/Button_R", Button_R);
                

                //Slot紀錄資料

                
                mRecordList = new GameObject[10];
                // The ten record rows are named "000" to "009" by the "000" format, for example
                // index 7 becomes "007". All start hidden until SetSlotRecordData fills them.
                for (int i = 0; i < mRecordList.Length; i++)
                {
                    mRecordList[i] = FindChild("Panel_Select/Panel_Main/SlotData/RecordList/" + i.ToString("000")).gameObject;
                    mRecordList[i].SetActive(false);
                }
                mRecordSprite = new UISprite[10];
                for (int i = 0; i < mRecordSprite.Length; i++)
                {
                    // Every record background starts with the "Record_R" sprite, the same name
                    // ResetRecordData restores through GetPrizeKindString's default.
                    mRecordSprite[i] = FindChild("Panel_Select/Panel_Main/SlotData/RecordList/RecordBG/" + i.ToString("000")).gameObject.GetComponent<UISprite>();
                    mRecordSprite[i].spriteName = "Record_R";
                }
                mButton_Enter = FindChild("Panel_Select/Panel_Main/Info/Button_Enter").GetComponent<UIButton>();
                mButton_Enter_Label = FindChild("Panel_Select/Panel_Main/Info/Button_Enter/Label").GetComponent<UILabel>();
                mSlotRecodeData = FindChild("Panel_Select/Panel_Main/SlotData").gameObject;
                // The whole slot-record panel is shown only for the five game types listed in
                // SetSlotRecordOnOff and stays hidden for the others.
                mSlotRecodeData.SetActive(SetSlotRecordOnOff(mGameType));
                mFreeGameInfo = FindChild("Panel_Select/Panel_Main/Info/FreeGame").gameObject;
                // Hidden at build time. Only ResetPosition, called by the Jumbo handler, turns it
                // on.
                mFreeGameInfo.SetActive(false);
                //----------------------------------------------------
            }

            // Event mask and depth are applied even when the prefab failed to load.
            SetEventMask(mPanel_Select);

            SetDepth(mShell);

            mUIMgr.HideLoading(mShell);

            // Releases the resource holder once its object has been taken into mPanel_Select.
            vObject.Dispose();
        }

        // Placeholder dashes shown until a table is picked. Row 5 stays blank because its label
        // was cleared above.
        ID.text = "-";
        Name.text = "-";

        Value1.text = "-";
        Value2.text = "-";
        Value3.text = "-";
        Value4.text = "-";

        // Set only after every lookup and placeholder, so a true value means the labels, buttons
        // and list are ready for Rcv_TableInfo.
        mInitFinish = true;
    }

    /// <summary>
    /// Returns true only for the five listed game types, which decides whether the slot-record
    /// panel is visible. Any other type, including 0, returns false.
    /// </summary>
    private bool SetSlotRecordOnOff(int iGameType)
    {
        switch (iGameType)
        {
            case Const_Game.FLOWER_SLOTGAME:
            case Const_Game.SOUTH_SLOTGAME:
            case Const_Game.JOKER_SLOTGAME:
            case Const_Game.MOWCOW_SLOTGAME:
            case Const_Game.SKYSON_SLOTGAME:
                return true;
            default:
                return false;
        }
    }
    //--

    //----------------------------------------------------

    /// <summary>
    /// 設定文字
    /// </summary>
    void SetWords()
    {
        //Title
        FindChild("Panel_Select/Panel_Main/Title/Value").gameObject.SetActive(false); //場次號碼
        // The title's Value child is hidden and the title label and enter-button caption are read
        // from the string table by id.
        FindChild("Panel_Select/Panel_Main/Title/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45001); //選 ...

        //進入遊戲鈕
        FindChild("Panel_Select/Panel_Main/Info/Button_Enter/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45008);
    }

    //----------------------------------------------------

    /// <summary>
    /// 調整位置
    /// </summary>
    void MoveObject()
    {

    }

    //--

    //----------------------------------------------------

    /// <summary>
    /// 設定遊戲型態
    /// </summary>
    /// <param name="vGameType"></param>
    void SetGameType(int vGameType)
    {
        // Like the other Set* methods below, this only stores the value. No label, list or button
        // is refreshed, so callers that need the screen to change must do that themselves.
        mGameType = vGameType;
    }

    /// <summary>
    /// 設定是否為活動檯
    /// </summary>
    /// <param name="vIsActivity"></param>
    void SetIsActivity(bool vIsActivity)
    {
        mIsActivity = vIsActivity;
    }

    /// <summary>
    /// 設定該區號
    /// </summary>
    /// <param name="vRegID"></param>
    void SetRegID(ushort vRegID)
    {
        mRegID = vRegID;    
    }

    /// <summary>
    /// 設定檯號 (/6)
    /// </summary>
    /// <param name="vTableID"></param>
    void SetTableID(ushort vTableID)
    {
        mTableID = vTableID;    
    }

    /// <summary>
    /// 設定內容
    /// </summary>

    //--

    void SetContent(string vContent)
    {
        mContent = vContent;
    }

    void SetCoinRate(int vCoinRate)
    {
        mCoinRate = vCoinRate;
    }

    void SetSmallMoney(int vSmallMoney)
    {
        mSmallMoney = vSmallMoney;
    }

    //----------------------------------------------------

    /// <summary>
    /// 關閉
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Back(object vObject)
    {
        // Asks the UI manager to close this screen by its eUI id. The manager is then expected to
        // call CloseUI, which clears the cached references.
        mUIMgr.CloseUI(mUI);
    }

    //向左頁
    void Button_L(object vObject)
    {
        // No lower bound is applied here, so from page 0 this moves to -1. MoveToItem receives
        // that value as it is.
        MovePage(TableList.SelectIndex - 1);
    }

    //向右頁
    void Button_R(object vObject)
    {
        // A negative selection, for example -1 after Button_L, is treated as 0 first, so the next
        // step lands on page 1.
        if (TableList.SelectIndex < 0)
        {
            TableList.SelectIndex = 0;
        }

        MovePage(TableList.SelectIndex + 1);
    }

    void MovePage(int vIndex)
    {
        // Scrolls the list to the page and then records the new index. The 5f is passed to
        // MoveToItem as its second argument.
        TableList.MoveToItem(vIndex, 5f);
        TableList.SelectIndex = vIndex;
    }

    /// <summary>
    /// Click handler that only triggers Send_System for the current game type.
    /// </summary>
    void Button_System(object vObject)
    {
        //載入該遊戲的系統公告
        Send_System();
    }

    //--

    void Button_Rate(object vObject)
    {
        // An experience slot shows a single rate button, and mRateData is not refreshed in that
        // mode, so clicks are ignored before any index lookup.
        if (mIsExperienceSlot)
        {
            return;
        }
        // The index is the boxed int given to OnUIClick in BuildUI, from 0 to 4, and is used
        // directly to look up mRateData.
        int index = (int)vObject;
        //幣額按鈕全關閉
        for (int i = 0; i < mButton_Rate.Length; i++)
        {
            mButton_Rate[i].isEnabled = false;
        }
        // All rate buttons stay disabled until the reply is handled: a successful reply re-enables
        // them at the end of the handler, and an error reply re-enables them in Rcv_TableInfo.
        Send_TableInfo((byte)mGameType, (ushort)mRateData[index].RegId);
    }

    //----------------------------------------------------

    /// <summary>
    /// 載入該遊戲的系統公告
    /// </summary>
    void Send_System()
    {
        // Nothing is sent while not logged in, and the caller gets no error.
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        // The request body is empty. Only the channel and command id tell the server which game's
        // system message is wanted.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        // Each listed slot type sends the RCV_SYSTEMMESSAGE command on its own channel. Any game
        // type not listed here sends nothing.
        switch (mGameType)
        {
            case Const_Game.HERO_SLOTGAME: //HERO 老虎機
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Heroslt, (byte)eCMID_Heroslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.GIBOW_SLOTGAME: //金鼓 老虎機
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Jinboslt, (byte)eCMID_Jinboslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.FRUIT_SLOTGAME: //水果拉霸 老虎機
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Fruitsslt, (byte)eCMID_Fruitsslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.OCEAN_SLOTGAME: //海洋之心 老虎機
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Heartsslt, (byte)eCMID_Heartsslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.TSGIRLS_SLOTGAME: //TS GIRLS老虎機 
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Tsgirlsslt, (byte)eCMID_Tsgirlsslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.FLOWER_SLOTGAME://玉嬌龍 
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Flowerslt, (byte)eCMID_Flowerslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.MYTH_SLOTGAME://瑞獸迎春 
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Mythslt, (byte)eCMID_Mythslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.SANGO_SLOTGAME:  //三國
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Sangoslt, (byte)eCMID_Sangoslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.SOUTH_SLOTGAME: //南國拉霸
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Southslt, (byte)eCMID_Southslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.JOKER_SLOTGAME: //小丑水果
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Jokerslt, (byte)eCMID_Jokerslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
            case Const_Game.HULA_SLOTGAME: //夏威夷草裙
                GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Hulagirlslt, (byte)eCMID_Hulagirlslt.RCV_SYSTEMMESSAGE, vMsg);
                break;
        }
    }

    /// <summary>
    /// 發送進入該遊戲的指定檯面通知
    /// </summary>
    /// <param name="vGameType"></param>
    /// <param name="vRegID"></param>
    public void Send_TableInfo(byte vGameType, ushort vRegID)
    {
        // Public so other screens can ask for a region's tables. It does nothing when not logged
        // in, which leaves the rate buttons disabled if Button_Rate already turned them off.
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // The Myth game has its own channel and ENTER_AREA command and sends the region as one
        // byte, so vRegID is cut to its low 8 bits: for example 300 becomes 44.
        if(vGameType == Const_Game.MYTH_SLOTGAME)
        {
            vMsg.WriteByte((byte)vRegID);
            GameInfo.NetMgr.SendMessage((byte)eNetChannelID.Mythslt, (byte)eCMID_Mythslt.ENTER_AREA, vMsg);
        }
        else
        {
            // Other games go through the room channel with the USERINFO command: one byte of game
            // type followed by a ushort region.
            vMsg.WriteByte(vGameType);
            vMsg.WriteUShort(vRegID);

            //進入指定的檯面
            GameInfo.NetMgr.SendMessage((byte)eCMID.Room, (byte)ECommand.USERINFO, vMsg);
        }
        

    }

    /// <summary>
    /// 收到玩家檯號資訊
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <param name="vGameType"></param>
    public void Rcv_TableInfo(ByteArrayBuffer vMsg, byte vErr, byte vGameType, bool vIsExperience = false)
    {
        // Error code 0 means the message contains a table count and table records. Any other code
        // goes to the error branch below.
        if (vErr == 0)
        {
            // The experience flag is stored before any parsing because DoSetButton_Rate and
            // Button_Rate check it.
            mIsExperienceSlot = vIsExperience;
            int vTotalCount = 0;
            // The branch depends on the stored GameType, while the handler below is chosen by the
            // vGameType argument. For the Myth game the reply starts with a one-byte region, which
            // overwrites mRegID, and a one-byte table count, so at most 255 tables. Other games
            // send a ushort count.
            if (GameType == Const_Game.MYTH_SLOTGAME)
            {
                mRegID = vMsg.ReadByte();
                vTotalCount = vMsg.ReadByte();
            }
            else
            {
                vTotalCount = vMsg.ReadUShort();
            }
            //----------------------------------------------------

            //列表Reset
            mTableList.Clear();
            // Both the visible list and mInfo are emptied before the new handler starts, so
            // records from an earlier region never mix with the new ones.
            mInfo.Clear();

            //----------------------------------------------------

            switch (vGameType)
            {
                case Const_Game.HERO_SLOTGAME: //HERO 老虎機
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_HeroSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.GIBOW_SLOTGAME: //金鼓 老虎機
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_GibowSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.FRUIT_SLOTGAME: //水果拉霸 老虎機
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_FruitSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.OCEAN_SLOTGAME: //海洋之心 老虎機
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_OceanSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.TSGIRLS_SLOTGAME: //Tsgirls老虎機 
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_TsGirlsSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.FLOWER_SLOTGAME://玉嬌龍 
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_FlowerSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.TREASURE_SLOTGAME://聚寶盆 
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_TreasureSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.MYTH_SLOTGAME://瑞獸迎春 
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_MythSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.SOUTH_SLOTGAME: //南國拉霸
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_SouthSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.SANGO_SLOTGAME: //三國
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_SanGoSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.JOKER_SLOTGAME: //小丑水果
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_JokerSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.HULA_SLOTGAME: //夏威夷草裙
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_HulaSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.SKYSON_SLOTGAME: //鼠來寶
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_SkySonSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.MOWCOW_SLOTGAME: //牛牛牛
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_MowCowSlot(vMsg, vTotalCount));
                    break;
                //有福島關閉
                case Const_Game.ISLAND_SLOTGAME: //有福島
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_IslandSlot(vMsg, vTotalCount));
                    break;
                case Const_Game.JUMBO_SLOTGAME://珍寶 
                    GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_JumboSlot(vMsg, vTotalCount));
                    break;
                default:
                    // An unknown game type returns here with the list already cleared, skipping
                    // the Reset and TotalCount below.
                    return;
            }

            // These run right after the handler coroutine is started. The handler may still be
            // adding pages on later frames and calls Reset again when it finishes.
            mTableList.Reset();
            mTableList.TotalCount = vTotalCount;
        }
        else
        {
            // Each known error code shows either a message box or a short yellow bubble. Unknown
            // codes show nothing but still reach the button re-enable below.
            switch (vErr)
            {
                case (byte)eErrCode.Err_NewbieflagEnoughVictory:
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60001), null));
                    GameInfo.UIMgr.CloseUI(eUI.Select);
                    break;
                case (byte)eErrCode.Err_GameStatus:
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60002), "[FFFF00]", 1f);
                    break;
                case (byte)eErrCode.Err_NotAllowedToIpIntoGame:
                    if (GameInfo.ClientSW.IOSCheck)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60003), "[FFFF00]", 1f);
                    }
                    else
                    {
                        // When the IOS check flag is off, the error carries a ushort VIP level. It
                        // indexes Const_Common.VIPNAME to name the level in the prompt, which
                        // offers cancel or a VIP guide button.
                        ushort vVIPMinLevel = vMsg.ReadUShort();
                        string mString = Const_Common.GetDataString(60004) + "「" + Const_Common.GetDataString(Const_Common.VIPNAME[vVIPMinLevel]) + "」?";
                        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(60003), mString, 0,
                        Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP,
                        Const_Common.GetDataString(40001), Const_Common.GetDataString(60007), false, 0f));
                    }
                    break;
                case (byte)eErrCode.Err_BackpackEmptyGold: //金幣 牌具不足
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60005), "[FFFF00]", 1f);
                    break;
                case (byte)eErrCode.Err_RoleNotStartbagnum:
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60006), null));
                    break;
            }
            // Undoes the disabling done by Button_Rate so the player can pick another rate after a
            // failure.
            SetButton_RateOpen();
        }
    }

    //----------------------------------------------------

    #region 表格專區

    /// <summary>
    /// 收到玩家檯號資訊 - (Hero)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_HeroSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // IsSorting stays true while pages are being added. It is cleared only after the last
        // Reset, so the list knows a rebuild is in progress across the frames this coroutine
        // yields.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50008); //檯名
        mTitle2.text = Const_Common.GetDataString(50009); //局號
        mTitle3.text = "SB";
        mTitle4.text = "BB";
        // Reads the current entry rate and the six rate records from the reply. This must happen
        // before the table loop because those fields come first in the message.
        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            // Records are grouped into pages of UnitCount. For example, with a UnitCount of 4 and
            // 10 tables, i = 3 and i = 7 close full pages, and the loop ends with vIndex = 1 after
            // i = 9.
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            // ReadObject fills a new THeroInfo from the buffer, so the field layout of that type
            // must match the server's record layout or every later record is read out of step.
            THeroInfo vInfo = (THeroInfo)vMsg.ReadObject<THeroInfo>(new THeroInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                // Waits one frame after each full page so a long table list is spread over several
                // frames, then resets the list so the new page is laid out.
                yield return null;
                mTableList.Reset();
            }
        }

        // Fills the last partial page with empty records. In the 10-table example, slots 2 and 3
        // are filled and a third page is added. If the count is a multiple of UnitCount, vIndex
        // ends at UnitCount - 1 and nothing is padded. With zero tables vIndex stays -1 and no
        // page is added.
        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new THeroInfo();
            }

            mTableList.Add(vInfoAry);
        }

        // Final layout, then sorting is cleared, the rate buttons are re-enabled and the popup
        // selector is put back to its default text.
        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (Gibow)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_GibowSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TGibowInfo records and string-table titles for
        // rows 3 and 4.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50008); //檯名
        mTitle2.text = Const_Common.GetDataString(50009); //局號
        mTitle3.text = Const_Common.GetDataString(50010); //最小押金倍值
        mTitle4.text = Const_Common.GetDataString(50011); //最大押金倍值

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TGibowInfo vInfo = (TGibowInfo)vMsg.ReadObject<TGibowInfo>(new TGibowInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TGibowInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (Fruit)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_FruitSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50008); //檯名
        mTitle2.text = Const_Common.GetDataString(50009); //局號
        mTitle3.text = Const_Common.GetDataString(50055); //最小押金倍值
        mTitle4.text = Const_Common.GetDataString(50056); //最大押金倍值
        // When LangKind is 2, row 3's title gets a smaller font and a wider label. This change is
        // never reverted, so it stays for later games on the same instance.
        if (GameInfo.LangKind == 2) //英語框比較大 要移
        {
            mTitle3.fontSize = 22;
            mTitle3.width = 180;
        }

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TFruitInfo vInfo = (TFruitInfo)vMsg.ReadObject<TFruitInfo>(new TFruitInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TFruitInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (Ocean)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_OceanSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TOceanInfo records and its own title ids.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50008); //檯名
        mTitle2.text = Const_Common.GetDataString(50009); //局號
        mTitle3.text = Const_Common.GetDataString(50105); //最小押金倍值
        mTitle4.text = Const_Common.GetDataString(50106); //最大押金倍值

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TOceanInfo vInfo = (TOceanInfo)vMsg.ReadObject<TOceanInfo>(new TOceanInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TOceanInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (TsGirls)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_TsGirlsSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TTSInfo records.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50008); //檯名
        mTitle2.text = Const_Common.GetDataString(50009); //局號
        mTitle3.text = Const_Common.GetDataString(50455); //最小押金倍值
        mTitle4.text = Const_Common.GetDataString(50456); //最大押金倍值

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TTSInfo vInfo = (TTSInfo)vMsg.ReadObject<TTSInfo>(new TTSInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TTSInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (Flower)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_FlowerSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TFlowerInfo records and literal "BB"/"RB" captions
        // for rows 3 and 4.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50153); //檯號
        mTitle2.text = Const_Common.GetDataString(50154); //局號
        mTitle3.text = "BB";
        mTitle4.text = "RB";

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TFlowerInfo vInfo = (TFlowerInfo)vMsg.ReadObject<TFlowerInfo>(new TFlowerInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TFlowerInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (Treasure)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_TreasureSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TTreasureInfo records.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50153); //檯號
        mTitle2.text = Const_Common.GetDataString(50154); //局號
        mTitle3.text = Const_Common.GetDataString(50306); //最低押金
        mTitle4.text = Const_Common.GetDataString(50307); //最大押金

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TTreasureInfo vInfo = (TTreasureInfo)vMsg.ReadObject<TTreasureInfo>(new TTreasureInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TTreasureInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (Myth)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_MythSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Differs from the other handlers in two ways: the rate buttons come from stored data
        // rather than the reply, and each record is read field by field instead of through
        // ReadObject.
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50153);
        mTitle2.text = Const_Common.GetDataString(50516); //局號
        mTitle3.text = Const_Common.GetDataString(50517); //強運局數
        mTitle4.text = "";

        // No rate data is read from the message here. After the region and count already read in
        // Rcv_TableInfo, the buffer starts directly with table records.
        DoSetButton_MtyhRate();

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            // Each record is, in order, a one-byte table id, a one-byte player count and three
            // ints. The region is not in the record and is copied from RegID, which was just read
            // from the reply.
            TMythInfo vInfo = new TMythInfo();

            vInfo.RegID = RegID;
            vInfo.TableID = vMsg.ReadByte();
            vInfo.PeopleNow = vMsg.ReadByte();
            vInfo.TotalCycle = vMsg.ReadInt();
            vInfo.FreeGame = vMsg.ReadInt();
            vInfo.OverAll = vMsg.ReadInt();

            // The status comes from occupancy: 0 when nobody is seated, 2 when PeopleNow equals
            // PeopleMAX, otherwise 1. For example, with a PeopleMAX of 4, 0 players gives 0, 2
            // players gives 1 and 4 players gives 2.
            if (vInfo.PeopleNow == 0)
            {
                vInfo.Status = 0;
            }
            else if (vInfo.PeopleNow == vInfo.PeopleMAX)
            {
                vInfo.Status = 2;
            }
            else
            {
                vInfo.Status = 1;
            }
            
            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TMythInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (South)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_SouthSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TSouthInfo records and "BB"/"RB" captions.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50153); //檯號
        mTitle2.text = Const_Common.GetDataString(50154); //局號
        mTitle3.text = "BB";
        mTitle4.text = "RB";

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TSouthInfo vInfo = (TSouthInfo)vMsg.ReadObject<TSouthInfo>(new TSouthInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TSouthInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (SanGo)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_SanGoSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TSanGoInfo records. Row 4's title is left empty.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50153); //檯號
        mTitle2.text = Const_Common.GetDataString(50154); //局號
        mTitle3.text = Const_Common.GetDataString(50352); //目前累計押金
        mTitle4.text = "";

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TSanGoInfo vInfo = (TSanGoInfo)vMsg.ReadObject<TSanGoInfo>(new TSanGoInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TSanGoInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (Joker)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_JokerSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TJokerInfo records and "BB"/"RB" captions.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50153); //檯號
        mTitle2.text = Const_Common.GetDataString(50154); //局號
        mTitle3.text = "BB";
        mTitle4.text = "RB";

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TJokerInfo vInfo = (TJokerInfo)vMsg.ReadObject<TJokerInfo>(new TJokerInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TJokerInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (Hula)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_HulaSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with THulaInfo records and string-table titles for all
        // four rows.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50153); //檯號
        mTitle2.text = Const_Common.GetDataString(50154); //局號
        mTitle3.text = Const_Common.GetDataString(50352); //目前累計押金
        mTitle4.text = Const_Common.GetDataString(50551); //牌檯獎勵倍率

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            THulaInfo vInfo = (THulaInfo)vMsg.ReadObject<THulaInfo>(new THulaInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new THulaInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (SkySon)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_SkySonSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TSkySonInfo records. Rows 1 and 2 use fixed text
        // instead of string-table ids, so they do not follow the language setting.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = "總轉次";
        mTitle2.text = "轉次";
        mTitle3.text = "BB";
        mTitle4.text = "RB";

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TSkySonInfo vInfo = (TSkySonInfo)vMsg.ReadObject<TSkySonInfo>(new TSkySonInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TSkySonInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (MowCow)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_MowCowSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TMowCowInfo records and "BB"/"RB" captions.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50153); //檯號
        mTitle2.text = Const_Common.GetDataString(50154); //局號
        mTitle3.text = "BB";
        mTitle4.text = "RB";

        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TMowCowInfo vInfo = (TMowCowInfo)vMsg.ReadObject<TMowCowInfo>(new TMowCowInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TMowCowInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }



    #region 關閉遊戲 【有福島、珍寶盆】

    /// <summary>
    /// 收到玩家檯號資訊 - (Island)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_IslandSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Ends at once without touching the list, so a reply for this game leaves the list empty.
        // It also never calls SetButton_RateOpen, so rate buttons disabled by Button_Rate stay
        // disabled.
        yield break;
    }

    /// <summary>
    /// 收到玩家檯號資訊 - (Jumbo)
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vErr"></param>
    /// <returns></returns>
    IEnumerator HandleTableInfo_JumboSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same paging as the Hero handler, with TJumboInfo records, but it also uses the fifth
        // info row and a different rate-button layout.
        mTableList.IsSorting = true;

        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        //Title
        mTitle1.text = Const_Common.GetDataString(50153); //檯號
        mTitle2.text = "未開轉數"; //強運局數
        mTitle3.text = "前1轉數"; //局號
        mTitle4.text = "前2轉數";
        // Row 5, blank for every other game, gets a title and a dash placeholder here.
        mTitle5.text = "前3轉數";
        mValue5.text = "-";

        // Moves rows 2–5 closer together, makes the info background taller and shows the free-game
        // panel before the buttons are laid out.
        ResetPosition();
        // true selects the newer layout: region names instead of "rate:1" captions, narrower
        // buttons placed right to left, and "BA"/"BB" sprites.
        DoSetButton_Rate(vMsg,true);

        for (int i = 0; i < vTotalCount; i++)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TJumboInfo vInfo = (TJumboInfo)vMsg.ReadObject<TJumboInfo>(new TJumboInfo());

            mInfo.Add(vInfo);
            vInfoAry[vIndex] = vInfo;

            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; i++)
            {
                vInfoAry[i] = new TJumboInfo();
            }

            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;
        SetButton_RateOpen();
        ResetPopuplistValue();
    }
    #endregion

    /// <summary>
    /// 設定RATION按鈕
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoSetButton_Rate(ByteArrayBuffer vMsg,bool iIsNewSlot = false)
    {
        //經驗獎勵老虎機
        if (mIsExperienceSlot)
        {
            // In experience mode the reply carries only one int, the current entry amount, shown
            // as "1:amount" on button 0. All other buttons are hidden, and mRateData is left as it
            // was.
            int vRegId = vMsg.ReadInt(); //目前入場幣額
            mLabel_Rate[0].text = string.Format("1:{0}",vRegId);
            mLabel_Rate[0].transform.localPosition = Vector3.zero;
            mLabel_Level[0].transform.localPosition = Vector3.zero;
            mLabel_Level[0].text = "";
            for (int i = 0; i < mButton_Rate.Length; i++)
            {
                mButton_Rate[i].gameObject.SetActive(false);
            }
            mButton_Rate[0].gameObject.SetActive(true);
            mButton_Rate[0].normalSprite = "Button_Rate1";
            return;
        }
        
        // Entry amount currently in force. It is compared with each record's RegId below to mark
        // the active button.
        int vRegID = vMsg.ReadInt(); //目前入場幣額

        // Six records are read in a row even though only five buttons exist. Reading the sixth
        // keeps the buffer in step, so the table records that follow start at the right byte.
        mRateData = new rExchengRateData[mTotalRate + 1];

        for (int i = 0; i < mRateData.Length; i++)
        {
            mRateData[i] = vMsg.ReadObject(mRateData[i]);

            // Records with RegId 0 have no button, and i < mTotalRate skips the sixth record.
            // Their labels keep whatever text they had before.
            if (mRateData[i].RegId != 0 && i < mTotalRate)
            {
                if (iIsNewSlot)
                {
                    mLabel_Rate[i].text =  Const_Common.GetRegName(mRateData[i].RegId);
                }
                else
                {
                    mLabel_Rate[i].text = mRateData[i].ExchengRate + ":1";
                }
                mLabel_Rate[i].transform.localPosition = Vector3.zero;
                mLabel_Level[i].transform.localPosition = Vector3.zero;
                // If the player's level is below the record's required level, a level caption is
                // shown and the two labels are moved 10 units up and down so they stack. Otherwise
                // both stay centred and the level caption is cleared.
                if (GameInfo.RoleMgr.LV < mRateData[i].Level)
                {
                    mLabel_Level[i].text = Const_Common.GetDataString(45014) + mRateData[i].Level;
                    mLabel_Rate[i].transform.localPosition = new Vector3(0, 10, 0);
                    mLabel_Level[i].transform.localPosition = new Vector3(0, -10, 0);
                }
                else
                {
                    mLabel_Level[i].text = "";
                }
            }
        }
        if (iIsNewSlot)
        {
            for (int i = 0; i < mButton_Rate.Length; i++)
            {
                mButton_Rate[i].gameObject.SetActive(true);
                mButton_Rate[i].transform.Find("Background").GetComponent<UISprite>().width = 110;
                // Buttons are 120 units apart going left from x = 520: indices 0 to 4 sit at 520,
                // 400, 280, 160 and 40, each with a 110-wide background.
                mButton_Rate[i].transform.localPosition = new Vector3((float)(520 - i * 120), 0);
                // Every button starts disabled and stays so until SetButton_RateOpen runs when
                // parsing ends.
                mButton_Rate[i].isEnabled = false; //關閉按鈕

                // A RegId of 0 hides that button. Otherwise the sprite marks whether it matches
                // the current entry amount.
                if (mRateData[i].RegId == 0)
                {
                    mButton_Rate[i].gameObject.SetActive(false);
                }
                else
                {
                    if (vRegID == mRateData[i].RegId)
                    {
                        mButton_Rate[i].normalSprite = "BA";
                    }
                    else
                    {
                        mButton_Rate[i].normalSprite = "BB";
                    }
                }
            }
        }
        else
        {
            // Older layout: positions and widths are left as they are in the prefab. The active
            // rate uses "Button_Rate1" and the others "Button_Rate2".
            for (int i = 0; i < mButton_Rate.Length; i++)
            {
                mButton_Rate[i].gameObject.SetActive(true);
                mButton_Rate[i].isEnabled = false; //關閉按鈕

                if (mRateData[i].RegId == 0)
                {
                    mButton_Rate[i].gameObject.SetActive(false);
                }
                else
                {
                    if (vRegID == mRateData[i].RegId)
                    {
                        mButton_Rate[i].normalSprite = "Button_Rate1";
                    }
                    else
                    {
                        mButton_Rate[i].normalSprite = "Button_Rate2";
                    }
                }
            }
        }
    }

    private void DoSetButton_MtyhRate()
    {

        mRateData = new rExchengRateData[mTotalRate + 1];

        for (int i = 0; i < mTotalRate + 1; i++)
        {
            // Copies six entries from GameMgr.TemporaryData.mSlotExRate instead of reading them
            // from the reply. The source array needs at least six elements or this line throws.
            mRateData[i]  = GameInfo.GameMgr.TemporaryData.mSlotExRate[i];
        }

        // Only the first three records get captions. The loop bound and the extra i < 3 test both
        // limit this to indices 0–2, so the labels of buttons 3 and 4 keep their old text.
        for (int i = 0; i < 3; i++)
        {
            if (mRateData[i].RegId != 0 && i < 3)
            {
                mLabel_Rate[i].text =  mRateData[i].ExchengRate + ":1";
                
                mLabel_Rate[i].transform.localPosition = Vector3.zero;
                mLabel_Level[i].transform.localPosition = Vector3.zero;
                if (GameInfo.RoleMgr.LV < mRateData[i].Level)
                {
                    mLabel_Level[i].text = Const_Common.GetDataString(45014) + mRateData[i].Level;
                    mLabel_Rate[i].transform.localPosition = new Vector3(0, 10, 0);
                    mLabel_Level[i].transform.localPosition = new Vector3(0, -10, 0);
                }
                else
                {
                    mLabel_Level[i].text = "";
                }
            }
        }
        
            // All five buttons are still processed. Each one is shown unless its copied RegId is
            // 0, and starts disabled.
            for (int i = 0; i < mButton_Rate.Length; i++)
            {
                mButton_Rate[i].gameObject.SetActive(true);
                mButton_Rate[i].isEnabled = false; //關閉按鈕

                if (mRateData[i].RegId == 0)
                {
                    mButton_Rate[i].gameObject.SetActive(false);
                }
                else
                {
                    // The active button is the one whose RegId, cast to ushort, equals the region
                    // read from the Myth reply.
                    if (RegID == (ushort)mRateData[i].RegId)
                    {
                        mButton_Rate[i].normalSprite = "Button_Rate1";
                    }
                    else
                    {
                        mButton_Rate[i].normalSprite = "Button_Rate2";
                    }
                }
            }

    }

    /// <summary>
    /// 將按鈕打開
    /// </summary>
    private void SetButton_RateOpen()
    {
        // Turns on every rate button, including hidden ones. It is called at the end of each
        // handler that runs fully and after any error reply.
        for (int i = 0; i < mButton_Rate.Length; i++)
        {
            mButton_Rate[i].isEnabled = true; 
        }
    }

    /// <summary>
    /// 重拉下拉式賠率
    /// </summary>
    void ResetPopuplistValue()
    {
        // Puts the popup list and its optional change label back to string 45004 and sets
        // ChangeKind to 3 after every new table list.
        TableList.PopupList.value = Const_Common.GetDataString(45004);
        if (TableList.ChangeLabel != null)
        {
            TableList.ChangeLabel.text = Const_Common.GetDataString(45004);
        }
        
        TableList.ChangeKind = 3;
    }

    #endregion
    //----------------------------------------------------

    #region ==Slot== 老虎機專區
    /// <summary>
    /// 設定進入房間按鈕
    /// </summary>
    /// <param name="iStatus"></param>
    public void SetEnterButton(byte iStatus,int iPlayerID)
    {
        // An empty seat enables the enter button, an occupied or reserved seat disables it with a
        // fixed caption, and any other status behaves like empty.
        switch ((eSlotStatus)iStatus)
        {
            case eSlotStatus.NONE: //空的
                mButton_Enter.isEnabled = true;
                mButton_Enter_Label.text = "進入遊戲";
                break;
            case eSlotStatus.USED: //有人
                mButton_Enter.isEnabled = false;
                mButton_Enter_Label.text = "有人";
                break;
            case eSlotStatus.SAVED: //保留中
                mButton_Enter.isEnabled = false;
                mButton_Enter_Label.text = "保留中";
                break;
            default:
                mButton_Enter.isEnabled = true;
                mButton_Enter_Label.text = "進入遊戲";
                break;
        }

        // A seat held by the player's own id is always enterable, even when its status is USED or
        // SAVED, although the caption set above stays.
        if (iPlayerID == GameInfo.RoleMgr.PlayerID)
        {
            mButton_Enter.isEnabled = true;
        }
    }

    //遊戲內紀錄放在nowcycle加上 / 100 + 1 

    /// <summary>
    /// 清空遊戲內紀錄
    /// </summary>
    private void ResetRecordData()
    {
        // Hides all ten rows and sets every background to GetPrizeKindString's default, which
        // gives "Record_R".
        for (int i = 0; i < mRecordList.Length; i++)
        {
            mRecordList[i].SetActive(false);
        }
        for (int i = 0; i < mRecordSprite.Length; i++)
        {
            mRecordSprite[i].spriteName = GetPrizeKindString();
        }
    }
    /// <summary>
    /// Row 0 shows the current cycle count. Rows 1 and up show past records, newest first, and any
    /// unused rows stay hidden after the reset.
    /// </summary>
    public void SetSlotRecordData(int iNowCycle, rPrizeRecord[] iRecord)
    {
        ResetRecordData(); //玉嬌龍前先清空資訊 //瑞獸

        // A cycle count of 0 or less leaves row 0 hidden. Past records still start at row 1.
        if (iNowCycle > 0)
        {
            mRecordList[0].SetActive(true);
            AddRecordData(mRecordList[0], iNowCycle);
        }
            
        
        int vIndex = 1;//玉嬌龍動畫目前iNowCycle/100+1的架構會讓首個遊戲內紀錄為RecordList/001
        // Walks iRecord from its last element to its first, so the last array entry goes into row
        // 1.
        for (int i = iRecord.Length - 1; i >= 0; i--)
        {
            // A record with both fields 0 ends the fill, and every older record is skipped, even a
            // non-empty one.
            if (iRecord[i].OpenLotteryCount == 0 && iRecord[i].PrizeKind == 0) { return; }
            AddRecordData(mRecordList[vIndex], iRecord[i].OpenLotteryCount);
            SetPrizeKind(vIndex, iRecord[i].PrizeKind);
            vIndex++;
        }
    }

    /// <summary>
    /// The null check covers only the sprite slot. The index must still be within the ten rows.
    /// </summary>
    private void SetPrizeKind(int iIndex, byte iPrizeKind)
    {
        if(mRecordSprite[iIndex] != null)
        {
            mRecordSprite[iIndex].spriteName = GetPrizeKindString(iPrizeKind);
        }
    }
    /// <summary>
    /// Only prize kind 1 gives "Record_G". Every other value, including the default 2, gives
    /// "Record_R". The initial assignment is always overwritten.
    /// </summary>
    private string GetPrizeKindString(byte iPrizeKind = 2)
    {
        string sReturnString = "Record_G";
        if (iPrizeKind == 1)
        {
            sReturnString = "Record_G";
        }
        else
        {
            sReturnString = "Record_R";
        }
        return sReturnString;
    }
    /// <summary>
    /// 設置紀錄本方法流程為關閉上層物件再迴圈對物件細部開關
    /// </summary>
    /// <param name="iItemList"></param>
    /// <param name="iPrizeCycle"></param>
    private void AddRecordData(GameObject iItemList, int iPrizeCycle)
    {
        // Each row has ten children named "0" to "9", used as a bar. The local array has the same
        // name as the field but is separate, so the field is not changed.
        iItemList.SetActive(true);
        GameObject[] mRecordList = new GameObject[10];
        for (int i = 0; i < mRecordList.Length; i++)
        {
            mRecordList[i] = iItemList.transform.Find(i.ToString()).gameObject;
            mRecordList[i].SetActive(false);
        }
        // From 1000 upward all ten children are lit.
        if(iPrizeCycle >= 1000)
        {
            for(int i = 0; i < 10; i++)
            {
                mRecordList[i].SetActive(true);
            }
            return;
        }
        int vIndex = 0;
        // Lights count / 100 + 1 children using integer division: 0 lights 1, 250 lights 3 and 999
        // lights 10. A negative value such as -150 gives 0 and lights none.
        vIndex = iPrizeCycle / 100 + 1;
        for(int i = 0; i < vIndex; i++)
        {
            mRecordList[i].SetActive(true);
        }
    }
    #endregion

    /// <summary>
    /// Called only from the Jumbo handler. It turns on the free-game panel and packs rows 2–5 into
    /// a column 30 units apart at x = -235.
    /// </summary>
    public void ResetPosition()
    {
        mFreeGameInfo.SetActive(true);
        int vIndex = 0;
        FindChild("Panel_Select/Panel_Main/Info/Value2").gameObject.transform.localPosition = new Vector3(-235, 15);
        vIndex++;
        // With vIndex at 1, 2 and 3, rows 3, 4 and 5 land at y = -15, -45 and -75, below row 2 at
        // y = 15.
        FindChild("Panel_Select/Panel_Main/Info/Value3").gameObject.transform.localPosition = new Vector3(-235, 15 - 30 * vIndex);
        vIndex++;
        FindChild("Panel_Select/Panel_Main/Info/Value4").gameObject.transform.localPosition = new Vector3(-235, 15 - 30 * vIndex);
        vIndex++;
        FindChild("Panel_Select/Panel_Main/Info/Value5").gameObject.transform.localPosition = new Vector3(-235, 15 - 30 * vIndex);
        vIndex++;
        // The info background is made 265 high to cover the repositioned rows. Nothing here
        // restores the earlier positions or height.
        FindChild("Panel_Select/Panel_Main/Info/InfoBg").GetComponent<UISprite>().height = 265;
    }
}
