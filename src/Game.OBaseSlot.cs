/*
 * Defines the shared base for a slot-machine table in a Unity scene, along with plain records for
 * table and player data, per-slot counters and auto-stop settings. OBaseSlot keeps the table's
 * state (money, coins, cycles, bonus counters, auto flags) in backing fields. Most of its
 * properties write through overridable Set methods, so subclasses can react when a value changes.
 * Game-specific rules are abstract: Check methods gate actions, Do methods perform them, Send_
 * methods talk to the server, and Rcv_ methods parse its replies. Every frame, Update calls
 * DoBalance and then DoAutoRun. Leaving a table starts in DoQuit, which chooses a dialog; the
 * dialog buttons call Send_Quit or Send_Keep, and Rcv_Quit or Rcv_Keep then reads the result,
 * shows a clearing screen and returns to the lobby.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LanmeLor;
using LanmeLor.Memory;


/// <summary>
/// Plain data record for a table seat and its player; it has no behaviour of its own.
/// </summary>
public class TBaseInfo
{
    public ushort RegID;
    public ushort TableID;
    public double DeadLine; //該桌牌桌最早坐下玩家的存檔的最早時間。
    public int PlayerID;
    public WideChar16 NickName;
    public byte Status;
    public double SaveTime;
    public WideChar64 FBID;
    public byte HeadID;
}
/// <summary>
/// Per-slot cycle and money counters; OBaseSlot declares an array of these but never allocates it,
/// so a subclass must fill it.
/// </summary>
public class TBaseSlotInfo
{
    public int Cycle;
    public int MoneyIn;
    public int MoneyOut;
}
/// <summary>
/// Auto-stop settings, where each bool flag sits beside the int value it appears paired with.
/// </summary>
public class TBaseSlotAutoStop
{
    public bool QuickStop;
    public bool Cyclelimit;
    public int CycleTime;
    public bool Coinlimit;
    public int CoinTime;
    public bool Bonuslimit;
    public int BonusTime;
    public bool Lottory;
    public bool LottoryGet;
    public bool MinCoinlimit;
    public int MinCoinTime;
    /// <summary>
    /// The constructor clears the flags explicitly; LottoryGet and every int field keep their C#
    /// defaults of false and 0.
    /// </summary>
    public TBaseSlotAutoStop()
    {
        QuickStop = false;
        Cyclelimit = false;
        Coinlimit = false;
        Bonuslimit = false;
        Lottory = false;
        MinCoinlimit = false;
    }
}
/// <summary>
/// Base MonoBehaviour for one slot table; subclasses supply every abstract Check, Do, Send_ and
/// Rcv_ method, and the UI reference mUI.
/// </summary>
public abstract class OBaseSlot : MonoBehaviour
{
    #region 屬性:啟動、是否已經退出遊戲、啟動、暫停
    /// <summary>
    /// Rcv_Quit and Rcv_Keep read an extra trailing double only while this is true, so it has to
    /// match what the server put in the message.
    /// </summary>
    private bool mIsActivity = false;
    public bool IsActivity { get { return mIsActivity; } set { SetIsActivity(value); } }

    /// <summary>
    /// Holds the value IsAuto had before its latest assignment; for example, setting IsAuto from
    /// true to false leaves IsPreAuto true and IsAuto false.
    /// </summary>
    private bool mIsPreAuto = false;
    public bool IsPreAuto { get { return mIsPreAuto; } }

    private bool mIsAuto = false;
    public bool IsAuto { get { return mIsAuto; } set { SetIsAuto(value); } }

    private bool mIsAutoItem = false;
    public bool IsAutoItem { get { return mIsAutoItem; } set { mIsAutoItem = value; } }

    /// <summary>
    /// DoQuit sets this to true and Button_Back sets it back to false, so it marks a quit dialog
    /// that is still pending.
    /// </summary>
    private bool mIsReadyQuit = false;    
    public bool IsReadyQuit { get { return mIsReadyQuit; } set { mIsReadyQuit = value; } }

    /// <summary>
    /// Set by Rcv_Quit; after that, DoQuit returns at once, so no second quit request is sent.
    /// </summary>
    private bool mIsQuit = false;
    /// <summary>
    /// Rcv_Quit shows the clearing summary only when this is true and the VIP level is above zero.
    /// </summary>
    private bool mIsPlayedGame = false;//是否玩過遊戲
    public bool IsPlayedGame { get { return mIsPlayedGame; } set { mIsPlayedGame = value; } }

    /// <summary>
    /// When false, DoQuit offers only the plain quit tip, and this check comes before every other
    /// branch.
    /// </summary>
    protected bool mIsCanKeep = true;

    //取得中獎原因
    public bool IsBonus { get { return GetIsBonus(); } }


    private bool mIsOpenAuto = false;
    public bool IsOpenAuto //是否有出現自動按鈕 true:有  false:無
    {
        get
        {
            return mIsOpenAuto;
        }
        set
        {
            mIsOpenAuto = value;
        }
    }
    #endregion

    #region 屬性:速度、時間、位置、檯數
    /// <summary>
    /// The default speed is 500; nothing in this class reads it, so its meaning is left to
    /// subclasses.
    /// </summary>
    private float mSpeed = 500.0f;
    public float Speed { get { return mSpeed; } set { SetSpeed(value); } }

    private long mStartTick = 0;
    public long StartTick { get { return mStartTick; } set { mStartTick = value; } }

    private ushort mRegID = 0;
    public ushort RegID { get { return mRegID; } set { SetRegID(value); } }

    private ushort mTableID = 0;
    public ushort TableID { get { return mTableID; } set { SetTableID(value); } }

    private ushort mBaseBet = 1;
    public ushort BaseBet { get { return mBaseBet; } set { mBaseBet = value; } }

    private int mBetRate;
    public int BetRate { get { return mBetRate; } set { mBetRate = value; } }

    /// <summary>
    /// DoChangeCoin passes this to Send_ChangeCoin, and DoRate formats it into the shop message
    /// when it is positive.
    /// </summary>
    private int mLimitMoney = 0;
    public int LimitMoney { get { return mLimitMoney; } set { mLimitMoney = value; } }

    private ushort mLuckHp;
    public ushort LuckHp { get { return mLuckHp; } set { SetLuckHp(value); } }

    private int mMoney = 0;
    public int Money { get { return mMoney; } set { SetMoney(value); } }

    private int mCoin = 0;
    public int Coin { get { return mCoin; } set { SetCoin(value); } }

    private int mCycle = 0;
    public int Cycle { get { return mCycle; } set { SetCycle(value); } }

    private int mTotalCycle = 0;
    public int TotalCycle { get { return mTotalCycle; } set { SetTotalCycle(value); } }

    private int mBonusCount = 0;
    public int BonusCount { get { return mBonusCount; } set { SetBonusCount(value); } }

    private int mBonusMoney = 0;
    public int BonusMoney { get { return mBonusMoney; } set { SetBonusMoney(value); } }

    private int mCoinIn = 0;
    public int CoinIn { get { return mCoinIn; } set { SetCoinIn(value); } }

    private int mCoinOut = 0;
    public int CoinOut { get { return mCoinOut; } set { SetCoinOut(value); } }

    /// <summary>
    /// Used as the prefix of every DoRate message and passed to the settings dialog.
    /// </summary>
    private string mShopIntroduction = string.Empty;
    public string ShopIntroduction { get { return mShopIntroduction; } set { SetShopIntroduction(value); } }
    /// <summary>
    /// Unlike the setters above, CycleTime, CoinTime, MinCoinTime, BonusTime and ExchengRate use
    /// non-virtual setters, so subclasses cannot intercept these assignments.
    /// </summary>
    private int mCycleTime = 0;
    public int CycleTime { get { return mCycleTime; } set { SetCycleTime(value); } }

    private int mCoinTime = 0;
    public int CoinTime { get { return mCoinTime; } set { SetCoinTime(value); } }

    private int mMinCoinTime = 0;
    public int MinCoinTime { get { return mMinCoinTime; } set { SetMinCoinTime(value); } }

    private int mBonusTime = 0;
    public int BonusTime { get { return mBonusTime; } set { SetBonusTime(value); } }

    private ushort mExchengRate = 0;
    public ushort ExchengRate { get { return mExchengRate; } set { SetExchengRate(value); } }
    #endregion

    #region 屬性:存檔
    /// <summary>
    /// Not allocated in this class; it stays null until a subclass creates it.
    /// </summary>
    protected TBaseSlotInfo[] mSlotInfo;
    #endregion

    #region 屬性:自動停
    /// <summary>
    /// Created in Awake, so a subclass that overrides Awake without calling base leaves this and
    /// mShake null.
    /// </summary>
    protected TBaseSlotAutoStop mSlotAutoStop;
    #endregion


    #region Debug測試用
    /// <summary>
    /// 儲存Debug訊息
    /// </summary>
    private List<string> mDebugRecordList;
    #endregion

    #region 引用GameInfo.UI中的對象

    public List<string> DebugRecordList { get { return mDebugRecordList; } }

    #endregion

    //檢查能否啟動AutoRun
    public abstract bool CheckCanAutoRun();

    //檢查能否下注   //0120改為 不可射幣   能押注
    public abstract bool CheckCanBet();

    //檢查能否啟動Startup, 啟動後就不能下注
    public abstract bool CheckCanStartup();

    //檢查能否停動Stopdown
    public abstract bool CheckCanStopdown();

    //檢查能否設定 CheckCanBalance
    public abstract bool CheckCanBalance();

    //檢查能否轉換 CheckCanChangeCoin
    public abstract bool CheckCanChangeCoin();

    //檢查該局遊戲是否有Bonus賞金情況，如果是，則返回true, 否則返回false
    public abstract bool CheckIsBonus(object vValue1 = null, object vValue2 = null);

    //檢查該局遊戲是否已經將Bonus賞金的分數完全累加至玩家身上，如果是，則返回false，限當CheckIsBonus返回true下才能使用
    //本函數意思就是在CheckIsBonus返回為true的話，一直不斷檢查到BonusCount能不能遞回0，遞回零就是轉結束，轉結束轉盤就可恢復能轉狀態
    public abstract bool CheckIsBonusOver(object vValue = null);

    //取得中獎原因
    protected abstract bool GetIsBonus();

    //初始化遊戲狀態
    protected abstract void Init();

    //進桌
    public abstract void DoInto(object vValue = null);

    //重置遊戲
    public abstract void DoReset();

    //開彩金
    public abstract void DoOpenLottery(object vValue = null);

    //記錄紀錄
    public abstract void DoRecord(object vValue = null);

    //開始下注
    public abstract void DoBet(object vValue = null);


    //開始轉
    public abstract void DoStartup();

    //停止轉
    public abstract void DoStopdown(object vValue = null);

    //清算
    public abstract void DoBalance();

    //自動轉
    public abstract void DoAutoRun();

    //發送
    protected abstract void Send_Quit();

    protected abstract void Send_Keep();

    protected abstract void Send_Info();

    protected abstract void Send_ChangeCoin(int vLimitMoney);

    protected abstract void Send_Startup();

    protected abstract void Send_Stopdown(object vValue = null);

    public abstract void Send_SupplyStopdown();

    //接收
    public abstract void Rcv_Startup(ByteArrayBuffer vMsg);

    public abstract void Rcv_Stopdown(ByteArrayBuffer vMsg);

    public abstract void Rcv_ChangeCoin(ByteArrayBuffer vMsg);

    public abstract void Rcv_UseItem();

    /// <summary>
    /// Assigned by subclasses. Load_AutoEffect, Rcv_Quit and Rcv_Keep dereference it, so it must be
    /// set before any of them runs.
    /// </summary>
    protected TUI_Base mUI;
    private OShake mShake;

    #region Unity方法
    protected virtual void Awake()
    {
        // Every slot gets its own OShake component, and DoShake forwards to it.
        mShake = gameObject.AddComponent<OShake>();

        mSlotAutoStop = new TBaseSlotAutoStop();
    }

    // Use this for initialization
    protected virtual void Start()
    {
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        // Both calls run unconditionally every frame, in this order, so any gating has to live
        // inside the subclass implementations.
        DoBalance();
        DoAutoRun();
    }
    #endregion 

    #region 設定屬性
    private void SetIsActivity(bool vIsActivity)
    {
        mIsActivity = vIsActivity;
    }

    protected virtual void SetIsAuto(bool vIsAuto)
    {
        // The old value is copied before the overwrite; reversing these two lines would make
        // IsPreAuto always equal IsAuto. A subclass override that skips base stops IsPreAuto from
        // updating.
        mIsPreAuto = mIsAuto;
        mIsAuto = vIsAuto;
    }
    protected virtual void SetSpeed(float vSpeed)
    {
        mSpeed = vSpeed;
    }
    protected virtual void SetRegID(ushort vRegID)
    {
        mRegID = vRegID;
    }
    protected virtual void SetTableID(ushort vTableID)
    {
        mTableID = vTableID;
    }
    protected virtual void SetLuckHp(ushort vLuckHp)
    {
        mLuckHp = vLuckHp;
    }

    protected virtual void SetMoney(int vMoney)
    {
        mMoney = vMoney;
    }
    protected virtual void SetCoin(int vCoin)
    {
        mCoin = vCoin;
    }
    protected virtual void SetCycle(int vCycle)
    {
        mCycle = vCycle;
    }
    protected virtual void SetTotalCycle(int vTotalCycle)
    {
        mTotalCycle = vTotalCycle;
    }
    protected virtual void SetBonusCount(int vBonusCount)
    {
        mBonusCount = vBonusCount;
    }
    protected virtual void SetBonusMoney(int vBonusMoney)
    {
        mBonusMoney = vBonusMoney;
    }
    protected virtual void SetCoinIn(int vCoinIn)
    {
        mCoinIn = vCoinIn;
    }
    protected virtual void SetCoinOut(int vCoinOut)
    {
        mCoinOut = vCoinOut;
    }
    protected virtual void SetShopIntroduction(string vShopIntroduction)
    {
        mShopIntroduction = vShopIntroduction;
    }
    protected void SetCycleTime(int vCycleTime)
    {
        mCycleTime = vCycleTime;
    }
    protected void SetCoinTime(int vCoinTime)
    {
        mCoinTime = vCoinTime;
    }
    protected void SetMinCoinTime(int vMinCoinTime)
    {
        mMinCoinTime = vMinCoinTime;
    }
    protected void SetBonusTime(int vBonusTime)
    {
        mBonusTime = vBonusTime;
    }
    protected void SetExchengRate(ushort vExchengRate)
    {
        mExchengRate = vExchengRate;
    }
    #endregion

    #region 設定完成保留部分
    protected void SetBonusData(string vString)
    {
    }

    protected void RestBonusData()
    {
    }
    #endregion

    #region 設定金額方法
    /// <summary>
    /// Always turns auto play off first. VIP level 0 only triggers the phone-auth prompt. A
    /// positive GMoney opens a dialog whose button runs a manual coin change. Otherwise a shop
    /// dialog opens.
    /// </summary>
    public void DoRate()
    {
        string tDesc = string.Empty;
        IsAuto = false;

        if (GameInfo.RoleMgr.VIPLevel == 0)
        {
            Const_Common.CheckAskPhoneAuth();            
            return;
        }
        // With GMoney above zero, the dialog shows ShopIntroduction alone and its button calls
        // Button_ManualChangeCoin, which runs DoChangeCoin.
        if (GameInfo.RoleMgr.GMoney > 0)
        {
            tDesc = ShopIntroduction;
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(Const_Common.GetDataString(60269), tDesc, Const_Common.GetDataString(60269), Button_ManualChangeCoin));
            return;
        }
        else
        {
            if (LimitMoney > 0)
            {
                // ShopIntroduction and text 60268 are joined and used together as the format
                // string, so LimitMoney fills any {0} placeholder; for example, LimitMoney 5000
                // puts 5000 there.
                tDesc = string.Format(ShopIntroduction + Const_Common.GetDataString(60268), LimitMoney);
            }
            else
            {
                tDesc = ShopIntroduction + Const_Common.GetDataString(60268);                
            }
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, tDesc, Const_Common.GetDataString(65111), Button_OpenShop));
        }
    }
    #endregion

    #region 設定字串方法    
    #endregion

    #region   自動按鈕載入
    /// <summary>
    /// Coroutine that waits for the Effect_Auto bundle to load from the language folder under
    /// persistentDataPath. If an object comes back, it is attached under the mUI.Shell child at
    /// vlocalPath and renamed to veffectName. The holder is disposed whether or not loading
    /// succeeded.
    /// </summary>
    public IEnumerator Load_AutoEffect(string vlocalPath, string veffectName)
    {
        TResObject vObj = new TResObject();
        string pathStr = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(pathStr, "Effect_Auto", vObj));
        GameObject tObj = vObj.Obj as GameObject;


        if (tObj != null)
        {
            //Attach parent to lobby
            Vector3 tempP = tObj.transform.localPosition;
            // The local transform values are saved first because assigning transform.parent keeps
            // the world position and changes the local ones; restoring them afterwards places the
            // effect relative to its new parent.
            Vector3 tempE = tObj.transform.localEulerAngles;
            Vector3 tempS = tObj.transform.localScale;

            tObj.transform.parent = mUI.Shell.FindChild(vlocalPath).gameObject.transform;
            tObj.transform.localPosition = tempP;
            tObj.transform.localEulerAngles = tempE;
            tObj.transform.localScale = tempS;

            tObj.name = veffectName;
            // Raises the sorting order of the first child Renderer found to 1.
            tObj.GetComponentInChildren<Renderer>().sortingOrder = 1;
        }

        vObj.Dispose();
    }

    #endregion



    #region 事件方法
    /// <summary>
    /// Chooses a quit dialog in this order: no keep allowed, AutoDice game kind, VIP 1 without keep
    /// time, VIP 0 without keep time, and otherwise a dialog that also offers keeping the seat.
    /// </summary>
    public void DoQuit()
    {
        if (mIsQuit)
        {
            return;
        }

        IsReadyQuit = true;
        // The keep-time row is looked up by VIP level; only the later branches read it.
        rShowMeMoney tSaveTable = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey((int)GameInfo.RoleMgr.VIPLevel);
        if (!mIsCanKeep)
        {
            GameInfo.UIMgr.OpenUI<rUI_QuitTip>(eUI.QuitTip, new rUI_QuitTip(Const_Common.GetDataString(40020),
                                                                            Const_Common.GetDataString(40021),
                                                                            Button_Quit,
                                                                            Button_Back,
                                                                            Button_Back));
        }
        else if (GameInfo.RoleMgr.ShowGameKind == (int)eGameKind.AutoDice)
        {
            // In the AutoDice game kind, a player with an empty phone number gets the phone-auth
            // dialog, and any other player quits directly with no confirmation.
            if (GameInfo.RoleMgr.PhoneAuth.PhoneNumber == "")
            {
                GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg,
                                                        new rUI_HaveBtnMsg("離開機台",
                                                        "手機認證尚未完成",
                                                        0,
                                                        Button_Phone,
                                                        Button_BackHaveBtn,
                                                        "手機認證",
                                                        Const_Common.GetDataString(40027)));
            }
            else
            {
                Send_Quit();
            }
        }
        else if (tSaveTable.SaveTableTime == 0 && GameInfo.RoleMgr.VIPLevel == 1)//level1未開啟保留桌位
        {
            // VIP 1 with a keep time of 0 is offered the shop, or quitting through
            // Button_BackHaveBtn.
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg,
                                                    new rUI_HaveBtnMsg(Const_Common.GetDataString(40022),
                                                                        Const_Common.GetDataString(40023),
                                                                        0,
                                                                        Button_OpenShop,
                                                                        Button_BackHaveBtn,
                                                                        Const_Common.GetDataString(40026),
                                                                        Const_Common.GetDataString(40027)));
        }
        else if (tSaveTable.SaveTableTime == 0 && GameInfo.RoleMgr.VIPLevel == 0)//level0未開啟保留桌位
        {
            // VIP 0 with a keep time of 0 gets a quit-or-back dialog with no keep option.
            GameInfo.UIMgr.OpenUI<rUI_QuitTip>(eUI.QuitTip, new rUI_QuitTip(Const_Common.GetDataString(40020),
                                                                            Const_Common.GetDataString(40024),
                                                                            Button_Quit,
                                                                            Button_Back,
                                                                            Button_Back));
        }
        else
        {
            // Also reached when the keep time is 0 at a VIP level other than 0 or 1; for example,
            // level 2 with time 0 still gets the keep, quit or back choices.
            GameInfo.UIMgr.OpenUI<rUI_QuitTip>(eUI.QuitTip, new rUI_QuitTip(Const_Common.GetDataString(40020), 
                                                                            Const_Common.GetDataString(40025),
                                                                            Button_Keep,
                                                                            Button_Quit,
                                                                            Button_Back));
        }
    }

    /// <summary>
    /// Shows message 60076 and sends nothing when the subclass refuses the change; otherwise it
    /// sends LimitMoney to the server.
    /// </summary>
    public void DoChangeCoin()
    {
        if (CheckCanChangeCoin() == false)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60076)));
            return;
        }
        Send_ChangeCoin(LimitMoney);
    }

    /// <summary>
    /// vValue defaults to 5; both arguments go unchanged to the OShake component added in Awake.
    /// </summary>
    public virtual void DoShake(float vTime, float vValue = 5f)
    {
        mShake.DoShake(vTime, vValue);
    }

	public void DoOpenUI_Setting(OUISettingInfo settingInfo)
	{
	    // GuideLottery is a one-shot flag: it is cleared before the dialog opens, so the next
	    // opening passes false.
	    if (settingInfo.GuideLottery == true)
	    {
	        settingInfo.GuideLottery = false;
	        GameInfo.UIMgr.OpenUI<rUI_SlotSetting>(eUI.SlotSetting, new rUI_SlotSetting(mShopIntroduction,
	            Button_OpenInfo,
	            Button_OpenIntroduce,
	            Button_CloseSetting, true));
	    }
	    else
	        GameInfo.UIMgr.OpenUI<rUI_SlotSetting>(eUI.SlotSetting, new rUI_SlotSetting(mShopIntroduction,
	            Button_OpenInfo,
	            Button_OpenIntroduce,
	            Button_CloseSetting, false));
	}

    public void DoOpenUI_Setting()
    {
    }

    public void DoSetAuto()
    {
        // Goes through SetIsAuto, so each toggle also records the previous state in IsPreAuto.
        IsAuto = !IsAuto;
    }

    public void DoSetStopAuto()
    {
        IsAuto = false;
    }
    #endregion

    #region 按鈕事件

    /// <summary>
    /// Each button handler below does its action first and then closes the dialog it was attached
    /// to.
    /// </summary>
    private void Button_ManualChangeCoin(object vObject)
    {
        DoChangeCoin();
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
    }
    private void Button_Quit(object vObject)
    {
        Send_Quit();
        GameInfo.UIMgr.CloseUI(eUI.QuitTip);
    }
    private void Button_Keep(object vObject)
    {
        Send_Keep();
        GameInfo.UIMgr.CloseUI(eUI.QuitTip);
    }
    private void Button_Back(object vObject)
    {
        // Undoes the IsReadyQuit flag that DoQuit set, leaving the player at the table.
        IsReadyQuit = false;
        GameInfo.UIMgr.CloseUI(eUI.QuitTip);
    }
    private void Button_BackHaveBtn(object vObject)
    {
        // Despite its name, this handler also sends the quit request before closing the dialog.
        Send_Quit();
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    private void Button_OpenInfo(object vObject)
    {

        Send_Info();
        GameInfo.UIMgr.CloseUI(eUI.SlotSetting);
    }
    protected void Button_OpenIntroduce(object vObject)
    {
        string str = string.Empty;

        // The help page address is built from WebIP and the slot hint for the current game kind;
        // LangKind 1 uses the hint as is, and any other value appends EN to it.
        if (GameInfo.LangKind == 1)
            str = string.Format("http://{0}/DC_Slot/Hint/{1}", GameInfo.RoleMgr.WebIP, Const_Common.GetSlotHint(GameInfo.RoleMgr.GameKind));
        else
            str = string.Format("http://{0}/DC_Slot/Hint/{1}", GameInfo.RoleMgr.WebIP, Const_Common.GetSlotHint(GameInfo.RoleMgr.GameKind) + "EN");

        Debug.Log(str);
        Tools.openWeb(str);
    }
    private void Button_CloseSetting(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.SlotSetting);
    }
    protected void Button_SlotDataInfo_Close(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.SlotDataInfo);
    }
    protected void Button_SlotClearing(object vObject)
    {
        // vObject must be an eUI value; Rcv_Quit and Rcv_Keep pass mUI.UI, so the game's own UI is
        // closed before the lobby opens.
        eUI tType = (eUI)vObject;
        GameInfo.UIMgr.CloseUI(tType);

        GameInfo.UIMgr.OpenUI(eUI.Lobby);
        GameInfo.UIMgr.CloseUI(eUI.SlotClearing);
        GameInfo.UIMgr.CloseUI(eUI.SlotAuto);
        Const_Common.SetTopBarIcon(0);
    }
    protected void Button_OpenShop(object vObject)
    {
        // Used both by the DoRate dialog and by the DoQuit dialog, so both dialog kinds are closed
        // afterwards.
        GameInfo.GameMgr.OpenShop();

        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    #endregion

    #region 接收方法
    /// <summary>
    /// Reads four ints in a fixed order: rate, cycle, money in and money won, plus a trailing
    /// double only while the table is active. It marks the quit as done so later DoQuit calls
    /// return early.
    /// </summary>
    public void Rcv_Quit(ByteArrayBuffer vMsg)
    {
        int tGameRate = vMsg.ReadInt();
        int tGameCycle = vMsg.ReadInt();
        int tGameMoneyIn = vMsg.ReadInt();
        int tGetMoney = vMsg.ReadInt();
        double tSavingTime = -1;
        mIsQuit = true;

        GameInfo.GoldCoinMgr.Stop();

        if (mIsActivity)
        {
            // The flag must be checked before it is cleared two lines below; reading the double
            // afterwards would skip it and mismatch the message layout.
            tSavingTime = vMsg.ReadDouble();
        }
        mIsActivity = false;
        // Players who never played, or who are at VIP level 0, skip the summary and go straight to
        // the lobby.
        if (mIsPlayedGame && GameInfo.RoleMgr.VIPLevel > 0)
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotClearing>(eUI.SlotClearing, new rUI_SlotClearing(mUI.UI,
                                                                                        (int)eClearingType.Quit,
                                                                                        tGetMoney,
                                                                                        tGameCycle,
                                                                                        tGameMoneyIn,
                                                                                        tGameRate,
                                                                                        tSavingTime, 0, 0,
                                                                                        Button_SlotClearing));
        }
        else
        {
            Button_SlotClearing(mUI.UI);
        }
    }

    /// <summary>
    /// Reads the same four ints, then the server saving time, a save index byte, and the local
    /// saving time only while the table is active. Unlike Rcv_Quit, it does not set mIsQuit or
    /// clear mIsActivity.
    /// </summary>
    public void Rcv_Keep(ByteArrayBuffer vMsg)
    {
        int tGameRate = vMsg.ReadInt();
        int tGameCycle = vMsg.ReadInt();
        int tGameMoneyIn = vMsg.ReadInt();
        int tGetMoney = vMsg.ReadInt();
        double tSavingTime = vMsg.ReadDouble();
        byte tSaveIndex = vMsg.ReadByte();
        double tLocalSavingTime = -1;

        GameInfo.GoldCoinMgr.Stop();

        if (mIsActivity)
        {
            tLocalSavingTime = vMsg.ReadDouble();
        }

        if (GameInfo.RoleMgr.SaveTable != null)
        {
            // The save index is treated as one-based: index 1 reads SaveTable[0].
            GameInfo.UIMgr.OpenUI<rUI_SlotClearing>(eUI.SlotClearing, new rUI_SlotClearing(mUI.UI,
                                                                                        (int)eClearingType.Keep,
                                                                                        tGetMoney,
                                                                                        tGameCycle,
                                                                                        tGameMoneyIn,
                                                                                        tGameRate,
                                                                                        tLocalSavingTime, tSavingTime,
                                                                                        GameInfo.RoleMgr.SaveTable[tSaveIndex - 1].SaveTime,
                                                                                        Button_SlotClearing));
        }
        else
        {
            Button_SlotClearing(mUI.UI);
        }
    }

    public void Open_Info()
    {
        // Opens the user info screen only when CheckAskPhoneAuth returns false.
        if (Const_Common.CheckAskPhoneAuth()) { return; }
        GameInfo.UIMgr.OpenUI(eUI.UserInfo);
    }

    public void BaseSavePrizeRecord(string vGamePath, byte[] vData)
    {
    }

    public rSlotPrizeRecord[] BaseLoadPrizeRecord(string vGamePath)
    {
        return null;
    }

    #region 手機
    private void Button_Phone(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
        // Opens the phone-auth screen with the argument 1.
        GameInfo.UIMgr.OpenUI<int>(eUI.PhoneAuth, 1);
    }
    #endregion
    #endregion
}

/// <summary>
/// Player data for one seat at a joined table.
/// </summary>
public class rJoinTablePlayer
{
    public WideChar16 NickName;
    public int PlayerID;
    public WideChar64 FBID;
    public Byte HeadID;
    public Byte SeatIdx;
    public int Money;
    /// <summary>
    /// Resets every field to empty or zero so the same record can be filled again.
    /// </summary>
    public void Clear()
    {
        NickName = "";
        PlayerID = 0;
        FBID = "";
        HeadID = 0;
        SeatIdx = 0;
        Money = 0;
    }
}
