/*
 * Builds the hero slot machine screen as a coroutine. It loads the game's panel bundle, attaches
 * number and symbol components to named children, loads two video data tables into the shared data
 * manager if they are not there yet, then loads the machine item and copies the room settings from
 * the rUI_SlotData argument onto it. After the machine reports InitFinish it hides the loading
 * screen, records the game kind, loads the history record, sends the enter-scene message and opens
 * a welcome message whose button triggers the coin change. The button handlers forward to the
 * ONewHeroSlot component once it exists.
 */
using System;
using System.Collections;

public class TUI_NewHeroSlot : TUI_Base
{
    /// <summary>
    /// Base string id for the four static labels in SetWords. The ID, Coin, TotalCycle and Cycle
    /// labels read ids Hero_Num through Hero_Num + 3, which is 50201 to 50204 with the default
    /// value.
    /// </summary>
    public int Hero_Num = 50201;
    private UnityEngine.GameObject mPanel_Slot;             //副本面板
    private UnityEngine.GameObject mPanel_Item;             //组建面板
    private UnityEngine.GameObject mPanel_Bonus;
    private OUISymbol mSymbol;
    private UILabel mLbl_Auth;
    private ONewHeroSlot mHeroSlot;

    private OUINum mCoin;
    private OUINum mTableID;
    private OUINum mRegID;
    private OUINum mTotalCycle;
    private OUINum mBB;         //Big Bonus計數
    private OUINum mSB;         //Small Bonus計數
    private OUINum mCycle;         //Cycle Bonus計數

    //奖励
    private OUINum mBonusMoney;
    private OUINum mJPMoney;

    /// <summary>
    /// These read-only accessors expose the components that BuildUI creates. They are null until
    /// the slot panel has loaded, and CloseUI sets the cleared ones back to null.
    /// </summary>
    public OUINum BB
    {
        get { return mBB; }
    }
    public OUINum SB
    {
        get { return mSB; }
    }
    public OUINum Cycle
    {
        get { return mCycle; }
    }

    public OUINum BonusMoney
    {
        get { return mBonusMoney; }
    }
    public OUINum JPMoney
    {
        get { return mJPMoney; }
    }

    public OUINum Coin
    {
        get { return mCoin; }
    }
    public OUINum TotalCycle
    {
        get { return mTotalCycle; }
    }
    public OUINum RegID
    {
        get { return mRegID; }
    }
    public OUINum TableID
    {
        get { return mTableID; }
    }
    public OUISymbol SymBol
    {
        get { return mSymbol; }
    }
    public UnityEngine.GameObject Panel_Bonus
    {
        get { return mPanel_Bonus; }
    }
    //游戏种类
    public byte GameType { get; private set; }
    public ONewHeroSlot HeroSlot
    {
        get { return mHeroSlot; }
    }

    /// <summary>
    /// Only resets references; nothing is loaded or attached until BuildUI runs.
    /// </summary>
    public TUI_NewHeroSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Slot = null;
        mSymbol = null;
        mCoin = null;
        mTableID = null;
        mRegID = null;
        mTotalCycle = null;
        mBB = null;
        mSB = null;
        mBonusMoney = null;
        mJPMoney = null;
        mLbl_Auth = null;
        mPanel_Item = null;
        mPanel_Bonus = null;
    }
    /// <summary>
    /// Clears the panel and number references before the base close runs. mHeroSlot and mCycle are
    /// left as they are.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Slot = null;
        mSymbol = null;
        mCoin = null;
        mTableID = null;
        mRegID = null;
        mTotalCycle = null;
        mBB = null;
        mSB = null;
        mBonusMoney = null;
        mJPMoney = null;
        mLbl_Auth = null;
        mPanel_Item = null;
        mPanel_Bonus = null;
        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_SlotData. It is boxed into zValue and cast at each use, so any other
    /// type throws at the first cast. The single TResObject is reused for every load in turn, so
    /// each result is read right after its own load.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;
        TResObject zObject = new TResObject();
        string zPath = string.Empty;
        string zLaguahe = string.Empty;
        // The loading indicator stays up until the machine finishes its own init further down.
        mUIMgr.ShowLoading(mShell, true);
        GameType = ((rUI_SlotData)zValue).GameType;
        // The bundle path for the slot panel depends on the requested game type.
        zPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_HeroSlot", zObject, false, true));
        mPanel_Slot = zObject.Obj as UnityEngine.GameObject;
        if (mPanel_Slot != null)
        {
            // Everything in this block depends on the panel bundle. If it fails to load, the
            // symbol, the number components and the auth label all stay null.
            AddToBone(mPanel_Slot, "", eBone.Orginal);
            mSymbol = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Model").AddComponent<OUISymbol>();
            mSymbol.UI = this;
            mSymbol.GameType = ((rUI_SlotData)zValue).GameType;
            mSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID);
            mSymbol.OnUIClick(Button_Info);
            // The bonus panel's child name ends with the player's language string, so each
            // language uses its own variant under SlotInfo.
            mPanel_Bonus = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/BonusMoney" + GameInfo.RoleMgr.LanguageString);
            mPanel_Bonus.transform.localScale = UnityEngine.Vector3.one;
            mCoin = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTableID = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mRegID = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mBB = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
            mSB = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/SB/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mBonusMoney = mPanel_Bonus.transform.Find("Number").gameObject.AddComponent<OUINum>();
            mJPMoney = FindChild("Panel_HeroSlot/InfoContainer/JP/Num").AddComponent<OUINum>();
            mLbl_Auth = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
            // zLaguahe is never changed from empty, so both data files are requested by their bare
            // names from the language's Datas folder.
            zPath = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Datas/";
            // Both tables are cached on the shared data manager, so they are loaded only on the
            // first build that finds them null; later builds reuse them.
            if (GameInfo.DataMgr.Data_HeroVideoProb == null)
            {
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(zPath, zLaguahe + "HeroVideoProb", zObject));
                // The table object is assigned even when the load reports an error. The null check
                // above then passes on later builds, and the table stays without loaded JSON.
                GameInfo.DataMgr.Data_HeroVideoProb = new Data_HeroVideoProb();
                if (!zObject.IsErr)
                {
                    GameInfo.DataMgr.Data_HeroVideoProb.LoadJson(zObject.Data);
                    GameInfo.DataMgr.Data_HeroVideoProb.Analyze();
                }
            }
            if (GameInfo.DataMgr.Data_HeroVideoData == null)
            {
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(zPath, zLaguahe + "HeroVideoData", zObject));
                GameInfo.DataMgr.Data_HeroVideoData = new Data_HeroVideoData();
                if (!zObject.IsErr)
                {
                    GameInfo.DataMgr.Data_HeroVideoData.LoadJson(zObject.Data);
                }
            }
            // Table and register ids use eNumKind.ALL and the counters use LITE. Bonus money uses
            // HIDE with a "Get gold" prefix, and it starts hidden together with its panel.
            mTableID.Init("", eNumKind.ALL, 2);
            mRegID.Init("", eNumKind.ALL, 2);
            mCoin.Init("", eNumKind.LITE, 2);
            mTotalCycle.Init("", eNumKind.LITE, 2);
            mBB.Init("", eNumKind.LITE, 2);
            mSB.Init("", eNumKind.LITE, 2);
            mCycle.Init("", eNumKind.LITE, 2);
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 2);
            mJPMoney.Init("", eNumKind.LITE, 2);
            mBonusMoney.gameObject.SetActive(false);
            mPanel_Bonus.SetActive(false);

            // Quit and Auto are wired only when the panel loaded; the info action is wired through
            // the symbol component above.
            OnUIClick("Panel_HeroSlot/InfoContainer/Button_Quit", Button_Quit);
            OnUIClick("Panel_HeroSlot/InfoContainer/Button_Auto", Button_Auto);
        }

        // The machine item always comes from the HeroSlot items path, whatever the GameType is.
        zPath = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Items/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Item_HeroSlot", zObject, false, true));
        mPanel_Item = zObject.Obj as UnityEngine.GameObject;
        if (mPanel_Item != null)
        {
            // The machine is attached to the Common bone, while the panels use Orginal. Its
            // position and scale come from Const_NewHeroSlot.
            AddToBone(mPanel_Item, "", eBone.Common);
            mPanel_Item.transform.localPosition = Const_NewHeroSlot.HeroSlotMachinePos;
            mPanel_Item.transform.localScale = Const_NewHeroSlot.HeroSlotMacineScale;
            mHeroSlot = mPanel_Item.AddComponent<ONewHeroSlot>();
            // The request's settings are copied onto the machine component right after
            // AddComponent, before anything else touches it.
            mHeroSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mHeroSlot.RegID = ((rUI_SlotData)zValue).RegID;            //玩家选择的BB/SB
            mHeroSlot.TableID = ((rUI_SlotData)zValue).TableID;     //房间ID[0～9] 顺序
            mHeroSlot.BetRate = ((rUI_SlotData)zValue).CoinRate;
            mHeroSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mHeroSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mHeroSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
            // SetWords and mLbl_Auth use children of the slot panel, so this block also relies on
            // that panel having loaded.
            SetWords();
            // VIP level 0 gets the yellow trial label. Otherwise RegID 1 shows the exchange rate
            // against 100 and any other RegID against 1, so an ExchengRate of 5 gives "5:100" or
            // "5:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mLbl_Auth.text = "[FFFF00]試玩機台[-]";
            }
            else if (mHeroSlot.RegID == 1)
            {
                mLbl_Auth.text = mHeroSlot.ExchengRate + ":100";
            }
            else
            {
                mLbl_Auth.text = mHeroSlot.ExchengRate + ":1";
            }
        }

        // Waiting at end of frame lets the machine's own components run their init before the
        // screen is revealed.
        SetDepth(mShell);
        // Waits frame by frame until the machine finishes its own init; if the item bundle failed
        // to load, mHeroSlot is null and there is nothing to wait for.
        while (mHeroSlot != null && !mHeroSlot.InitFinish)
        {
            yield return new UnityEngine.WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell);
        // The game kind, history load and enter-scene message come only after init, so they see a
        // ready machine.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();
        Send_IntoScene();
        // The title is string 40010. The body is the shop introduction (taken from the machine if
        // it exists, otherwise from the request) followed by string 50007.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,
            new rUI_WelcomeMsg(Const_Common.GetDataString(40010), (mHeroSlot != null ? mHeroSlot.ShopIntroduction : ((rUI_SlotData)zValue).Introduction) + Const_Common.GetDataString(50007), Button_WelcomeMsg));

        // The shared result holder is disposed only after the last load that uses it.
        zObject.Dispose();
    }

    /// <summary>
    /// Fills four static labels with consecutive strings starting at Hero_Num.
    /// </summary>
    private void SetWords()
    {
        //Label_ID, Label_Coin, Label_TotalCycle, Label_Cycle
        FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Hero_Num);
        FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Hero_Num + 1);
        FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Hero_Num + 2);
        FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Hero_Num + 3);
    }

    /// <summary>
    /// Wired to the symbol component on the Model child in BuildUI.
    /// </summary>
    private void Button_Info(object vObject)
    {
        if (mHeroSlot != null)
        {
            mHeroSlot.Open_Info();
        }
    }
    /// <summary>
    /// CheckCanQuit shows its own bubble message when it refuses, so nothing more is shown here.
    /// </summary>
    private void Button_Quit(object vObject)
    {
        if (mHeroSlot != null && CheckCanQuit() == true)
        {
            mHeroSlot.DoQuit();
        }
    }
    /// <summary>
    /// Does nothing unless the machine allows auto play. A click stops auto play if it is running,
    /// and otherwise opens the SlotAuto window with the value 110.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if (!mHeroSlot.IsOpenAuto)
            return;

        if (mHeroSlot != null && mHeroSlot.IsAuto == true)
        {
            mHeroSlot.IsAuto = false;
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(110));
        }
    }
    /// <summary>
    /// Sends message 37/10 with an empty body, and sends nothing when the player is not logged in.
    /// </summary>
    public void Send_IntoScene()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }
        LanmeLor.Memory.ByteArrayBuffer zBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(37, 10, zBuffer);
    }
    /// <summary>
    /// The coin change is triggered before the welcome window closes.
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        if (mHeroSlot != null)
        {
            mHeroSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Public, and not wired in this class; it forwards to the machine's setting UI.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if (mHeroSlot != null)
        {
            mHeroSlot.DoOpenUI_Setting();
        }
    }

    /// <summary>
    /// Quitting is refused while auto play runs (string 60059) or when the stage is anything but
    /// Normal or Bet (string 60063). Each refusal shows a yellow bubble for 1 second.
    /// </summary>
    private bool CheckCanQuit()
    {
        if (mHeroSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }
        if (mHeroSlot.Stage == eHeroSlotStage.Normal || mHeroSlot.Stage == eHeroSlotStage.Bet)
        {
            return true;
        }
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1f);
        return false;
    }
}
