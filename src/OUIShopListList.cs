/*
 * Builds NGUI scrolling lists and their row controls. It covers a shop list of market entries with
 * a VIP progress panel, a jackpot record row that can toggle a server-side mark, a sub-map store
 * list whose rows gate entry by level, VIP and opening state, and a holder of seat sprite arrays.
 * Each list keeps its source records in the inherited mInfo list. Add either instantiates a new
 * row from Item and attaches the matching info component, or only widens the wrap range so that
 * recycled rows are rebound in OnUpdateItem. Every rebuild runs Clear, then Add for each record
 * with sorting off, then Reset.
 */
using LanmeLor;
using LanmeLor.Memory;
using Prime31;
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------------------//
/// <summary>
/// OUI商店資訊清單
/// </summary>
public class OUIShopListList : OUIBaseList
{
    /// <summary>
    /// Market kind used to filter Data_Markrt rows; assigning Kind through the property rebuilds
    /// the whole list.
    /// </summary>
    private int mKind;                              //商城類型
    private UISprite mNowVipLevel;                  //現在VIP等級
    private UISprite mNextVipLevel;                 //下個VIP等級
    private UILabel mBetValue;                      //遊戲額度值
    private UILabel mMoneyValue;                    //累積金額值
    private GameObject mGotoStored;                 //前往儲值
    private GameObject mStoredData;                 //儲值資訊
    private GameObject mItem2;
    /// <summary>
    /// The countdown starts at 10, so the first VIP refresh from Update comes about ten seconds
    /// after the one done in Start.
    /// </summary>
    private float mUpdateSec = 10f;                 //更新查詢VIP等級秒數，按照策劃需求10秒

    public TUI_ShopList UI { get { return GetUI(); } }
    public GameObject Item2 { get { return mItem2; } set { mItem2 = value; } }
    /// <summary>
    /// The setter is not a plain store: SetKind clears and refills the list from the market table.
    /// </summary>
    public int Kind { get { return mKind; } set { SetKind(value); } }
    #region Override EventArgument
    /// <summary>
    /// 被執行來初始化父類別
    /// </summary>
    protected override void Awake()
    {
        // Base setup runs first, then this list's layout values are assigned.
        base.Awake();
        // mUI is fetched here so that Start and GetUI can cast it to the shop list interface.
        mUI = GameInfo.UIMgr.GetUI(eUI.ShopList);
        Bounds = new Vector4(0, 0, 680, 450);
        Direction = eDirection.Horizontal;
        ItemCount = 3;
        ItemHeight = 396;
        ItemWidth = 177;
        FixX = -250;
        FixY = 130;
    }
    /// <summary>
    /// 開始遊戲執行程序
    /// </summary>
    protected override void Start()
    {
        // All six lookups use paths under Panel_ShopList/VipContainer, so they depend on that
        // hierarchy inside the shop UI.
        mNowVipLevel = mUI.FindChild("Panel_ShopList/VipContainer/Level/NowLevel").GetComponent<UISprite>();
        mNextVipLevel = mUI.FindChild("Panel_ShopList/VipContainer/Level/NextLevel").GetComponent<UISprite>();
        mGotoStored = mUI.FindChild("Panel_ShopList/VipContainer/GotoStored").gameObject;
        mStoredData = mUI.FindChild("Panel_ShopList/VipContainer/StoredData").gameObject;
        mBetValue = mUI.FindChild("Panel_ShopList/VipContainer/StoredData/Value1").GetComponent<UILabel>();
        mMoneyValue = mUI.FindChild("Panel_ShopList/VipContainer/StoredData/Value").GetComponent<UILabel>();

        // Both VIP panels start hidden, and VipInit right after shows exactly one of them
        // according to the current VIP level.
        mGotoStored.SetActive(false);
        mStoredData.SetActive(false);
        VipInit();
    }
    /// <summary>
    /// 執行每更新影格
    /// </summary>
    protected override void Update()
    {
        base.Update();

        #region Update VIP Data
        // Counts the timer down by frame time; at 60 fps it reaches zero after roughly 600 frames,
        // then it resets to 10 and refreshes the VIP icons.
        if(mUpdateSec > 0){
            mUpdateSec -= Time.deltaTime;
        }else{
            mUpdateSec = 10;
            VipInit();
        }
        #endregion

        // The progress labels read Stored and Points from VIPStoredValue, so nothing past this
        // point runs until that data exists.
        if(GameInfo.RoleMgr.OD.VIPStoredValue == null){
            return;
        }

        #region Verify lock or unlock item.
        CheckVipData();
        // Refreshes the progress text every frame once data is present, so the labels follow new
        // stored-value data without waiting for the ten-second VIP refresh.
        SetUpVipData();
        #endregion
    }
    /// <summary>
    /// 當滑輪滾動時被執行來更新項目資訊
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Rebinds a recycled row: the base call runs first, then the row's OUIShopListInfo gets
        // the fields of the market record at realIndex.
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rMarket iInfo = GetInfo<rMarket>(realIndex);
        OUIShopListInfo iControl = go.GetComponent<OUIShopListInfo>();

        iControl.Index = realIndex;
        iControl.Kind = mKind;
        iControl.GoodsID = iInfo.ID;
        iControl.Status = iInfo.StatusKind;
        iControl.RequireID = iInfo.RequireObj;		//設置該Item所需消耗物品類別
        iControl.RequireCount = iInfo.RequireNum;   //設置該Item所需消耗物品數量
        iControl.ItemCount = iInfo.ObjNum;          //設置該Item可獲得多少
        iControl.IAPObj = iInfo.IAPObj;

        // Builds the price text from RequireNum, for example 150 becomes "NT$150".
        iControl.RequireStr = string.Format("NT${0}", iInfo.RequireNum.ToString());

        iControl.HintStr = iInfo.Explanation;
        //某些商品幣種代號不盡然為K幣，若物品id不等於K幣，就會前往該能獲得此物品的地方 ex. 金幣-去商城購買金幣
        iControl.ItemID = iInfo.ObjID;
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// 初始化VIP資訊
    /// </summary>
    private void VipInit()
    {
        //設置VIP等級
        mNowVipLevel.spriteName = Const_Common.VIPLEVELICON[(int)GameInfo.RoleMgr.VIPLevel];
        // Level 5 is treated as the top level: the next-level icon is shown with
        // VIPLEVELICON[level + 1] below it and hidden at 5.
        if(GameInfo.RoleMgr.VIPLevel != 5){
            mNextVipLevel.gameObject.SetActive(true);
            mNextVipLevel.spriteName = Const_Common.VIPLEVELICON[GameInfo.RoleMgr.VIPLevel + 1];
        }else{
            mNextVipLevel.gameObject.SetActive(false);
        }

        //設置VIP儲值提示
        if(GameInfo.RoleMgr.VIPLevel <= 1){
            // Levels 0 and 1 get the go-to-store prompt, and higher levels get the stored-data
            // panel; checking activeSelf first avoids toggling both objects on every ten-second
            // refresh.
            if(!mGotoStored.activeSelf){
                mGotoStored.SetActive(true);
                mStoredData.SetActive(false);
            }
        }else{
            if(!mStoredData.activeSelf){
                mGotoStored.SetActive(false);
                mStoredData.SetActive(true);
            }
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// 取得OUI清單
    /// </summary>
    /// <returns>清單介面</returns>
    private TUI_ShopList GetUI()
    {
        // Direct cast of the shared mUI; it only works when mUI is the shop list interface fetched
        // in Awake.
        TUI_ShopList iUI = (TUI_ShopList)mUI;
        return iUI;
    }
    /// <summary>
    /// 設置商城種類
    /// </summary>
    /// <param name="vKind">商城種類</param>
    private void SetKind(int vKind)
    {
        mKind = vKind;
        // The previous entries are dropped before refilling, so changing the kind replaces the
        // list rather than appending to it.
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; ++i)
        {
            rMarket iData = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            //主要為隱藏商城項目
            if(iData.Kind == mKind && GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(iData)){
                Add(iData, false);
            }
        }
        // Reset runs once after every Add, since each Add is called with sorting off.
        Reset();
    }

    /// <summary>
    /// 設置Skus to IAB.
    /// </summary>
    /// <param name="skus"></param>
    public void SetSkus(List<GoogleSkuInfo> skus)
    {
        // Uses the same filter as SetKind, but also fills each row's RequireStr with the store's
        // price text before adding it.
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; ++i)
        {
            rMarket iData = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            if (iData.Kind == mKind && GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(iData))
            {
                //Matching skuId with iData's IAB obj.
                for (int j = 0; j < skus.Count; j++)
                {
                    // IAPObj is used as a 1-based position in mProducts, so an IAPObj of 3
                    // compares mProducts[2] with each sku's productId.
                    if(GameInfo.IABMgr.mProducts[iData.IAPObj - 1] == skus[j].productId)
                    {
                        // The first sku whose productId matches supplies the displayed price
                        // string; a row with no match is still added with the RequireStr it
                        // already had.
                        iData.RequireStr = skus[j].price;
                        break;
                    }
                }
                // The row is added whether or not a sku matched.
                Add(iData, false);
            }
        }
        Reset();
    }

    /// <summary>
    /// 設置MyCard skus.
    /// </summary>
    /// <param name="skus">List Mycard item</param>
    public void SetMyCardSkus(List<rMyCardBillingDetail> skus)
    {
        // Uses the same filter as SetKind, but fills each row's price text from MyCard billing
        // details.
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; ++i)
        {
            rMarket iData = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            if (iData.Kind == mKind && GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(iData))
            {
                for (int j = 0; j < skus.Count; j++) {
                    // Matching is by amount: the first sku whose price equals the row's RequireNum
                    // sets RequireStr to the localized prefix string followed by that price.
                    if (iData.RequireNum == skus[j].price) {
                        iData.RequireStr = Const_Common.GetDataString(45687) + skus[j].price.ToString();
                        break;
                    }
                }
                // As with SetSkus, unmatched rows are still added.
                Add(iData, false);
            }
        }
        Reset();
    }
    /// <summary>
    /// 新增項目內容
    /// </summary>
    /// <param name="vInfo">來源</param>
    /// <param name="vIsSort">是否排序</param>
    public void Add(rMarket vInfo, bool vIsSort = true)
    {
        #region 
        // mInfo is created on first use and holds every record in order of addition, whether or
        // not a row object is built for it.
        if (mInfo == null)
            mInfo = new List<object>();
        mInfo.Add(vInfo);

        // When CheckNeedAddItem reports that no new row object is needed, the record is only
        // appended to mInfo and existing rows are recycled for it.
        if (!CheckNeedAddItem())
        {
            // For a non-repeating wrap, the scroll range must cover every record; with 5 records
            // maxIndex becomes 4.
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // A new row is cloned from Item, and the info component is added to the clone at runtime
        // before its fields are filled.
        OUIShopListInfo iInfo = Instantiate(Item).AddComponent<OUIShopListInfo>();
        iInfo.List = this;                                          //清單
        iInfo.Kind = mKind;                                         //種類
        iInfo.GoodsID = vInfo.ID;                                   //商品id
        iInfo.Status = vInfo.StatusKind;                            //階層
        iInfo.RequireID = vInfo.RequireObj;							//需求種類
        iInfo.RequireCount = vInfo.RequireNum;					    //需求數量
        iInfo.ItemCount = vInfo.ObjNum;                             //獲得數量
        iInfo.IAPObj = vInfo.IAPObj;                                //IABProductQuantity.
        // Unlike OnUpdateItem, which rebuilds the text from RequireNum, the first bind copies
        // RequireStr from the record, so SetSkus and SetMyCardSkus prices show here.
        iInfo.RequireStr = vInfo.RequireStr;                        //需求內容
        iInfo.HintStr = vInfo.Explanation;                          //額外提醒
        iInfo.ItemID = vInfo.ObjID;			                        //來源種類
        // Passes the new row to the other Add overload, which takes the row component and the sort
        // flag.
        Add(iInfo, vIsSort);
        #endregion
    }
    /// <summary>
    /// 計算目前累積金額，檢查可否利用累積金額升級
    /// 此階段處理目前狀態，未來如需求更改，方便修改。
    /// </summary>
    private void CheckVipData(){
        // Recomputes, each frame, which VIP tier the summed stored value and summed points each
        // reach in the Data_ShowMeMoney table.
        int vLv,vMoney, vBet;
        vLv = vBet = vMoney = 0;
        // Each total is the sum of the first two elements of its array.
        int nowStored = GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0]+GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1];
        int nowBet = GameInfo.RoleMgr.OD.VIPStoredValue.Points[0]+GameInfo.RoleMgr.OD.VIPStoredValue.Points[1];
        const int OFFSET = 2;
        vMoney = vBet = OFFSET;
        rShowMeMoney VIPData;
        for (int i = 0; i < GameInfo.DataMgr.Data_ShowMeMoney.GetCount(); i++)
        {
            VIPData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(i);
            // A table row counts as reached when the total is at least the row's threshold; the
            // highest qualifying ID is kept separately for money, for points and for either.
            if(nowStored >= VIPData.StoredPoint){
                if (VIPData.ID > vLv) vLv = VIPData.ID;
                if (VIPData.ID > vMoney) vMoney = VIPData.ID;
            }
            if (nowBet >= VIPData.GamePoints){
                if (VIPData.ID > vLv) vLv = VIPData.ID;
                if (VIPData.ID > vBet) vBet = VIPData.ID;
            }
        }

        // The maximum level is the ID of the table's last row, which assumes the table is ordered
        // with the top level last.
        int maxLv = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.DataMgr.Data_ShowMeMoney.GetCount() - 1).ID;
        if(vMoney == maxLv)
            vMoney--;
        maxLv = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.DataMgr.Data_ShowMeMoney.GetCount() - 1).ID;
        if(vBet == maxLv)
            vBet--;
    }
    /// <summary>
    /// 設置VIP升級條件訊息
    /// </summary>
    private void SetUpVipData(){
        // Both labels are looked up in Start; if either is missing, the method stops without
        // touching the other.
        if(mBetValue == null)
            return;
        if(mMoneyValue == null)
            return;

        // At level 5 or higher there is no next threshold to show, so the labels keep whatever
        // they last displayed.
        if(GameInfo.RoleMgr.VIPLevel >= 5)
            return;

        // The target row is taken by table index VIPLevel + 1, so row positions must line up with
        // VIP levels.
        rShowMeMoney iVIPData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex((int)GameInfo.RoleMgr.VIPLevel + 1);

        int needBet = iVIPData.GamePoints;
        int needMoney = iVIPData.StoredPoint;
        int nowMoney = GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0]+GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1];
        int nowBet = GameInfo.RoleMgr.OD.VIPStoredValue.Points[0]+GameInfo.RoleMgr.OD.VIPStoredValue.Points[1];

        // Progress is capped at the requirement, so 7200 points against a need of 5000 shows "5000
        // / 5000" rather than going past it.
        if(nowBet > needBet)
            nowBet = needBet;
        if(nowMoney > needMoney)
            nowMoney = needMoney;

        // Labels read "current / needed" for points and for stored money.
        mBetValue.text = string.Format("{0} / {1}", nowBet, needBet);
        mMoneyValue.text = string.Format("{0} / {1}", nowMoney, needMoney);
    }
    #endregion
}
/// <summary>
/// OUI彩金紀錄資訊
/// </summary>
public class OUISlotRecordInfo : OUIBaseInfo
{
    /// <summary>
    /// Record row for one jackpot win; its date value is also the key used to find the record again
    /// when the star is clicked.
    /// </summary>
    private rJumboWinRecord mRecord;
    private UILabel mLobbyName;                     //大廳名稱
    private UILabel mRegTable;                      //店家與機台的名稱及編號
    private UILabel mGetMoney;                      //累積獲得金幣
    private UILabel mOdds;                          //累積倍率
    private UIButton mStarBG;                       //點擊重要標記星星
    private UILabel mData;                          //日期
    private UISprite mGameIcon;                     //遊戲icon
    /// <summary>
    /// Holds the bound record's Time; the click handler searches JumboWinRecord for an entry whose
    /// Time equals this value.
    /// </summary>
    private double mDateTime;
    /// <summary>
    /// Mark state of the bound record; the click handler sends its inverse to the server.
    /// </summary>
    private bool mIsMark;

    public rJumboWinRecord Record { get { return mRecord; } set { SetRecord(value); } }

    #region Built-In Methods
    /// <summary>
    /// 因為這隻腳本會使用在UGUI(NGUI)元件上，行為類似於其他腳本Ａwake一開始載入時。
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.SlotRecord);
        // Each child is found by a fixed name, so renaming a child in the row prefab breaks this
        // setup.
        mGameIcon = this.transform.Find("GameIcon").GetComponent<UISprite>();
        mLobbyName = this.transform.Find("Lobby").GetComponent<UILabel>();
        mRegTable = this.transform.Find("RegTable").GetComponent<UILabel>();
        mGetMoney = this.transform.Find("GetMoney").GetComponent<UILabel>();
        mOdds = this.transform.Find("Odds").GetComponent<UILabel>();
        mStarBG = this.transform.Find("SaveStar").GetComponent<UIButton>();
        mData = this.transform.Find("Data").GetComponent<UILabel>();

        GameObject obj = this.transform.Find("SaveStar").gameObject;
        // The callback takes an object argument, so SetRecord here resolves to the object overload
        // that sends the mark toggle.
        mUI.OnUIClick(obj, SetRecord, Index);
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// 取得OUI訊息，大多用於直接存取UI元素
    /// </summary>
    /// <returns></returns>
    private TUI_SlotRecord GetUI()
    {
        TUI_SlotRecord iUI = (TUI_SlotRecord)mUI;
        return iUI;
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// 初始化Item
    /// </summary>
    /// <param name="vIndex"></param>
    protected override void SetIndex(int vIndex)
    {
        base.SetIndex(vIndex);
    }
    /// <summary>
    /// Fills every label from the record; building RegTable with D2 and D3 turns RegID 3 and
    /// TableID 12 into "NO. 03-012 機台".
    /// </summary>
    private void SetRecord(rJumboWinRecord iRecord)
    {
        mLobbyName.text = Const_Common.GetRegName(iRecord.RegID);
        mRegTable.text = "NO. " + iRecord.RegID.ToString("D2") + "-" + iRecord.TableID.ToString("D3") + " 機台";
        mGetMoney.text = iRecord.TotalWinMoney.ToString();
        mOdds.text = iRecord.TotalOdds.ToString() + " X ";
        // A marked record shows the star_A sprite and an unmarked one shows star_B, and mIsMark
        // follows that state for the next click.
        if(iRecord.IsMark){
            mStarBG.normalSprite = "star_A";
            mIsMark = true;
        }else{
            mStarBG.normalSprite = "star_B";
            mIsMark = false;
        }
        // The displayed date uses the yyyy/MM/dd pattern, while the raw Time value is kept for the
        // later lookup.
        mData.text = iRecord.Time.ToDateTime().ToString("yyyy/MM/dd");
        mDateTime = iRecord.Time;
        //設置遊戲圖示
        mGameIcon.spriteName = "Game" + iRecord.GameKind;
    }
    /// <summary>
    /// Finds the record's position by matching mDateTime against the role manager's record times,
    /// then asks the server to flip its mark.
    /// </summary>
    private void SetRecord(object vObject)
    {
        // 0xFE is the not-found value; the loop keeps the first record whose Time matches.
        byte idx = 0xFE;
        //get index by date time
        for (int i = 0; i < GameInfo.RoleMgr.JumboWinRecord.Length; i++)
        {
            if(mDateTime == GameInfo.RoleMgr.JumboWinRecord[i].Time){
                idx = (byte)i;
                break;
            }
        }
        // Without a matching record no request is sent, and only a debug message is written.
        if(idx == 0xFE){
            GameInfo.DebugMsg("Index Error");
            return;
        }

        ByteArrayBuffer mBuffer = new ByteArrayBuffer();
        // The index is sent 1-based, so the record at array position 3 is sent as 4, followed by
        // the inverted mark flag.
        mBuffer.WriteByte((byte)(idx + 1));
        mBuffer.WriteBool(!mIsMark);
        GameInfo.NetMgr.SendMessage(eMainCmd.BaGa, (byte)eClient_CMD.MarkJumboWinRecord, mBuffer);
    }
    #endregion
}
/// <summary>
/// OUI小地圖資訊
/// </summary>
public class OUISubMapInfo : OUIBaseInfo
{
    /// <summary>
    /// Row control for one store on the sub-map; each property setter stores its value and, where a
    /// widget exists, updates that widget at once.
    /// </summary>
    private UISprite mBackground;                   //背景
    private UISprite mMark;                         //標記
    private UILabel mTitle;                         //標題
    private UILabel mRate;                          //匯率
    private UILabel mText;                          //介紹內容
    private UILabel mTime;                          //營業時間
    /// <summary>
    /// Text values start empty rather than null, so the getters return a string before any setter
    /// runs.
    /// </summary>
    private string mTitleValue = string.Empty;
    private string mRateValue = string.Empty;
    private string mTextValue = string.Empty;
    private bool mIsOpen;                           //是否營運
    private bool mIsActivity;                       //是否活動
    private bool mIsView;                           //是否特殊視野
    private byte mRegID;                            //店家ID
    /// <summary>
    /// Along with mSmallMoney, mGameKind, mIsView, mRegID and mTitleValue, this value is passed to
    /// the select screen when entry is allowed.
    /// </summary>
    private int mCoinRate;                          //小遊戲兌換金幣率，製作mini game
    private int mSmallMoney;                        //1. 為小遊戲進出樓層額度、2.兌換籌碼老虎機一次押注額度
    /// <summary>
    /// Entry is refused when the role's level is below this value.
    /// </summary>
    private ushort mLevel;                          //主帳號進入條件
    /// <summary>
    /// Entry is refused when the role's VIP level is below this value.
    /// </summary>
    private ushort mVip;                            //主帳號進入條件(VIP等級)
    private ushort mGameKind;                       //主遊戲類型
    private ushort mOpenH;                          //營業時間(開)-時
    private ushort mOpenM;                          //營業時間(開)-分
    private ushort mCloseH;                         //營業時間(關)-時
    private ushort mCloseM;                         //營業時間(關)-分

    public TUI_SubMap UI { get { return GetUI(); } }
    /// <summary>
    /// Not set by OUISubMapList when it adds or rebinds rows, yet Button_Enter refuses entry while
    /// it is false.
    /// </summary>
    public bool IsOpen { get { return mIsOpen; } set { SetIsOpen(value); } }
    public bool IsActivity { get { return mIsActivity; } set { SetIsActivity(value); } }
    public bool IsView { get { return mIsView; } set { SetIsView(value); } }
    public byte RegID { get { return mRegID; } set { SetRegID(value); } }
    public int CoinRate { get { return mCoinRate; } set { SetCoinRate(value); } }
    public int SmallMoney { get { return mSmallMoney; } set { SetSmallMoney(value); } }
    public ushort Level { get { return mLevel; } set { SetLevel(value); } }
    public ushort Vip { get { return mVip; } set { SetVip(value); } }
    public ushort GameKind { get { return mGameKind; } set { SetGameKind(value); } }
    public ushort OpenH { get { return mOpenH; } set { SetOpenH(value); } }
    public ushort OpenM { get { return mOpenM; } set { SetOpenM(value); } }
    public ushort CloseH { get { return mCloseH; } set { SetCloseH(value); } }
    public ushort CloseM { get { return mCloseM; } set { SetCloseM(value); } }
    public string Title { get { return mTitleValue; } set { SetTitleValue(value); } }
    public string Rate { get { return mRateValue; } set { SetRateValue(value); } }
    public string Text { get { return mTextValue; } set { SetTextValue(value); } }

    #region Built-In Methods
    /// <summary>
    /// 因為這隻腳本會使用在UGUI(NGUI)元件上，行為類似於其他腳本Ａwake一開始載入時。
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.SubMap);
        mBackground = this.transform.Find("Background").GetComponent<UISprite>();
        mMark = this.transform.Find("Mark").GetComponent<UISprite>();
        mTitle = this.transform.Find("Title").GetComponent<UILabel>();
        mRate = this.transform.Find("Rate").GetComponent<UILabel>();
        mText = this.transform.Find("Text").GetComponent<UILabel>();
        // The business-hours label sits under the Time child, at Time/Value.
        mTime = this.transform.Find("Time/Value").GetComponent<UILabel>();
        
        //進入按鈕
        mUI.OnUIClick(this.transform.Find("Button_Enter").gameObject, Button_Enter, null);
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// 取得OUI訊息，大多用於直接存取UI元素
    /// </summary>
    /// <returns></returns>
    private TUI_SubMap GetUI()
    {
        TUI_SubMap iUI = (TUI_SubMap)mUI;
        return iUI;
    }
    /// <summary>
    /// 設置是否營運
    /// </summary>
    /// <param name="vIsOpen">是否營運</param>
    private void SetIsOpen(bool vIsOpen)
    {
        mIsOpen = vIsOpen;
    }
    /// <summary>
    /// 設置是否活動
    /// </summary>
    /// <param name="vIsActivity">是否活動</param>
    private void SetIsActivity(bool vIsActivity)
    {
        mIsActivity = vIsActivity;
        // The activity mark is shown only while IsActivity is true; the null check skips it if the
        // widget is absent.
        if(mMark != null){
            mMark.gameObject.SetActive(mIsActivity);
        }
    }
    /// <summary>
    /// 設置是否特殊背景
    /// </summary>
    /// <param name="vIsView">是否特殊背景</param>
    private void SetIsView(bool vIsView)
    {
        mIsView = vIsView;
        if(mBackground != null){
            // Chooses between two background frame sprites; both names end in the same 60X290 size
            // suffix.
            if(mIsView){
                mBackground.spriteName = "special_frame_60X290";
            }else{
                mBackground.spriteName = "general_frame_60X290";
            }
        }
    }
    /// <summary>
    /// 設置店家ID
    /// </summary>
    /// <param name="vRegID">店家Id</param>
    private void SetRegID(byte vRegID)
    {
        mRegID = vRegID;
    }
    /// <summary>
    /// 設置小遊戲兌換金幣率，製作mini game
    /// </summary>
    /// <param name="vCoinRate">小遊戲兌換金幣率</param>
    private void SetCoinRate(int vCoinRate)
    {
        mCoinRate = vCoinRate;
    }
    /// <summary>
    /// 設置1. 為小遊戲進出樓層額度、2.兌換籌碼老虎機一次押注額度
    /// </summary>
    /// <param name="vSmallMoney"></param>
    private void SetSmallMoney(int vSmallMoney)
    {
        mSmallMoney = vSmallMoney;
    }
    /// <summary>
    /// 設置主帳號進入條件
    /// </summary>
    /// <param name="vLevel">主帳號進入條件</param>
    private void SetLevel(ushort vLevel)
    {
        mLevel = vLevel;
    }
    /// <summary>
    /// 設置主帳號進入條件(VIP等級)
    /// </summary>
    /// <param name="vVip">(VIP等級)</param>
    private void SetVip(ushort vVip)
    {
        mVip = vVip;
    }
    /// <summary>
    /// 設置主遊戲類型
    /// </summary>
    /// <param name="vGameKind">主遊戲類型</param>
    private void SetGameKind(ushort vGameKind)
    {
        mGameKind = vGameKind;
    }
    /// <summary>
    /// 設置營業時間(開)-時
    /// </summary>
    /// <param name="vOpenH">營業時間(開)-時</param>
    private void SetOpenH(ushort vOpenH)
    {
        mOpenH = vOpenH;
        if(mTime != null){
            // The text is rebuilt from both stored hours, so the hours can be set in either order;
            // D2 pads 9 to "09".
            mTime.text = string.Format("營業時間 {0}時~{1}時", mOpenH.ToString("D2"), mCloseH.ToString("D2"));
        }
    }
    /// <summary>
    /// 設置營業時間(開)-分
    /// </summary>
    /// <param name="vOpenM">營業時間(開)-分</param>
    private void SetOpenM(ushort vOpenM)
    {
        mOpenM = vOpenM;
        if(mTime != null){
            mTime.text = string.Format("營業時間 {0}時~{1}時", mOpenH.ToString("D2"), mCloseH.ToString("D2"));
        }
    }
    /// <summary>
    /// 設置營業時間(關)-時
    /// </summary>
    /// <param name="vCloseH">營業時間(關)-時</param>
    private void SetCloseH(ushort vCloseH)
    {
        mCloseH = vCloseH;
        if(mTime != null){
            mTime.text = string.Format("營業時間 {0}時~{1}時", mOpenH.ToString("D2"), mCloseH.ToString("D2"));
        }
    }
    /// <summary>
    /// 設置營業時間(關)-分
    /// </summary>
    /// <param name="vCloseM">營業時間(關)-分</param>
    private void SetCloseM(ushort vCloseM)
    {
        mCloseM = vCloseM;
        if(mTime != null){
            mTime.text = string.Format("營業時間 {0}時~{1}時", mOpenH.ToString("D2"), mCloseH.ToString("D2"));
        }
    }
    /// <summary>
    /// 設置標題
    /// </summary>
    /// <param name="vTitleValue">標題</param>
    private void SetTitleValue(string vTitleValue)
    {
        mTitleValue = vTitleValue;
        if(mTitle != null){
            // The title tint is applied only if IsView is already true, so IsView has to be
            // assigned before Title for a special store.
            if(mBackground != null && mIsView){
                // Bottom gradient colour, with RGB channels given as 0–255 values divided by 255.
                mTitle.gradientBottom = new Color(197/255f, 253/255f, 1);
            }
            mTitle.text = mTitleValue;
        }
    }
    /// <summary>
    /// 設置匯率
    /// </summary>
    /// <param name="vRateValue">匯率</param>
    private void SetRateValue(string vRateValue)
    {
        mRateValue = vRateValue;
        if(mRate != null){
            mRate.text = mRateValue;
        }
    }
    /// <summary>
    /// 設置內容
    /// </summary>
    /// <param name="vTextValue">內容</param>
    private void SetTextValue(string vTextValue)
    {
        mTextValue = vTextValue;
        if(mText != null){
            // Writes the argument itself to the label; it is the same string just stored in
            // mTextValue.
            mText.text = vTextValue;
        }
    }
    /// <summary>
    /// 觸發點擊進入按鈕
    /// </summary>
    /// <param name="vObject">Null訊息</param>
    private void Button_Enter(object vObject)
    {
        //等級不足
        if(GameInfo.RoleMgr.Base.LV < mLevel){
            GameInfo.BubbleMsgMgr.AddMsg("等級不足", "[FFFF00]", 1);
            return;
        }
        //Vip等級不夠
        if(GameInfo.RoleMgr.Base.VIPLevel < mVip){
            GameInfo.BubbleMsgMgr.AddMsg("Vip等級不夠", "[FFFF00]", 1);
            return;
        }
        //目前非店家營業時間
        if(!mIsOpen){
            GameInfo.BubbleMsgMgr.AddMsg("目前非店家營業時間", "[FFFF00]", 1);
            return;
        }
        // Passes the row's game kind, view flag, store ID, title, coin rate and small-money value
        // to the select screen.
        GameInfo.UIMgr.OpenUI<rUI_Select>(eUI.Select, new rUI_Select(mGameKind, mIsView, mRegID, mTitleValue, mCoinRate, mSmallMoney));
    }
    #endregion
}
/// <summary>
/// OUI 小地圖資訊清單
/// </summary>
public class OUISubMapList : OUIBaseList
{
    /// <summary>
    /// The records the list was last built from; the same references are also added to mInfo.
    /// </summary>
    private rStore[] mStoreAry;                     //店家ID的集合

    public TUI_SubMap UI { get { return GetUI(); } }
    /// <summary>
    /// Assigning a non-null array rebuilds the whole list.
    /// </summary>
    public rStore[] StoreAry { get { return mStoreAry; } set { SetStoreAry(value); } }

    #region Override EventAguments
    /// <summary>
    /// 被執行來初始化父類別
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.SubMap);
        Bounds = new Vector4(0, 0, 680, 300);
        Direction = eDirection.Horizontal;
        ItemCount = 3;
        ItemHeight = 290;
        ItemWidth = 230;
        // Unlike the shop list, no FixY is set here, so the base list's vertical offset is used.
        FixX = -230;
    }
    /// <summary>
    /// 當滑輪滾動時被執行來更新項目資訊
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rStore iInfo = GetInfo<rStore>(realIndex);
        OUISubMapInfo iControl = go.GetComponent<OUISubMapInfo>();
        // Rows without an OUISubMapInfo component are skipped rather than rebound.
        if(iControl != null){
            iControl.Index = realIndex;
            iControl.IsActivity = iInfo.IsActivity;
            iControl.RegID = iInfo.RegID;
            iControl.CoinRate = iInfo.CoinRate;
            iControl.SmallMoney = iInfo.SmallMoney;
            iControl.Level = iInfo.Level;
            iControl.Vip = iInfo.Vip;
            iControl.GameKind = iInfo.GameKind;
            // The shop name, introduction and rate fields are cast to string before use, so each
            // must hold a string value.
            iControl.Title = (string)iInfo.ShopName;
            iControl.Text = (string)iInfo.Introduction;
            iControl.Rate = (string)iInfo.Rate;
        }
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// 取得OUI清單
    /// </summary>
    /// <returns>清單介面</returns>
    private TUI_SubMap GetUI()
    {
        // Direct cast of the shared mUI to the sub-map interface fetched in Awake.
        TUI_SubMap iUI = (TUI_SubMap)mUI;
        return iUI;
    }
    /// <summary>
    /// 設置StoreAry
    /// </summary>
    /// <param name="vStoreAry">店家Id的集合</param>
    private void SetStoreAry(rStore[] vStoreAry)
    {
        mStoreAry = vStoreAry;
        // A null array is stored but the current rows are left as they are, since the method
        // returns before Clear.
        if(mStoreAry == null)
            return;

        Clear();
        for (int i = 0; i < mStoreAry.Length; i++)
        {
            // Records are added in array order with sorting off, and Reset runs once after the
            // loop.
            Add(mStoreAry[i], false);
        }
        Reset();
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// 新增項目內容
    /// </summary>
    /// <param name="vInfo">來源</param>
    /// <param name="vIsSort">是否排序</param>
    public void Add(rStore vInfo, bool vIsSort = true)
    {
        // Same flow as the shop list's Add: the record is always stored, and a row object is built
        // only when CheckNeedAddItem asks for one.
        if(mInfo == null)
            mInfo = new List<object>();
        mInfo.Add(vInfo);

        if(!CheckNeedAddItem()){
            // For a non-repeating wrap the scroll range is stretched to the last record index.
            if (!mWrapContent.isRepeat) {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // Clones Item and attaches OUISubMapInfo, then sets fields through the property setters so
        // the row's widgets update at once.
        OUISubMapInfo iInfo = Instantiate(Item).AddComponent<OUISubMapInfo>();
        iInfo.List = this;                                          //清單
        iInfo.IsActivity = vInfo.IsActivity;                        //是否活動
        iInfo.RegID = vInfo.RegID;                                  //店家ID
        iInfo.CoinRate = vInfo.CoinRate;                            //小遊戲兌換金幣率
        iInfo.SmallMoney = vInfo.SmallMoney;                        //1. 為小遊戲進出樓層額度、2.兌換籌碼老虎機一次押注額度
        iInfo.Level = vInfo.Level;                                  //主帳號進入條件
        iInfo.Vip = vInfo.Vip;                                      //主帳號進入條件(VIP等級)
        iInfo.GameKind = vInfo.GameKind;                            //主遊戲類型
        iInfo.Title = (string)vInfo.ShopName;                       //標題
        iInfo.Text = (string)vInfo.Introduction;                    //內容
        iInfo.Rate = (string)vInfo.Rate;                            //匯率
        // Hands the finished row to the other Add overload along with the sort flag.
        Add(iInfo, vIsSort);
    }
    #endregion
}
/// <summary>
/// table game list people class, class of people in game area.
/// </summary>
public class rTableGameListPeople
{
    /// <summary>
    /// Seven sprite slots for the people count, allocated by the constructor; the slots stay null
    /// until assigned.
    /// </summary>
    public UISprite[] NumPeople;            //number of people.
    public UISprite[] NumSeat;              //number of seats.

    /// <summary>
    /// Constructor
    /// </summary>
    public rTableGameListPeople()
    {
        // Both arrays are allocated at a fixed length of 7, so code using them must keep its
        // indexes from 0 to 6.
        NumPeople = new UISprite[7];
        NumSeat = new UISprite[7];
    }
}
