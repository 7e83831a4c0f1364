/*
 * Builds a slot-machine screen from asset bundles and drives its lifecycle: BuildUI loads a panel,
 * an item bar, the machine model and an exit panel in that order, attaching number displays and
 * click handlers to each. It then waits for the machine component to finish its own setup before
 * it hides the loading screen, registers the game kind, tells the server the player has entered
 * and opens a welcome message. The OIslandSlot component in mSlot is the state every button
 * handler forwards to, and each handler checks it for null because the model bundle may not load.
 * CloseUI drops all references and restores the top bar that BuildUI hides.
 */
using System.Collections;
using UnityEngine;
public class TUI_IslandSlot : TUI_Base
{
    /// <summary>
    /// Machine model loaded from the game's Items bundle; unlike the panels, it is attached to the
    /// Common bone.
    /// </summary>
    private GameObject mModel_Slot;
    private GameObject mPanel_Slot;
    private GameObject mPanel_ItemBar;

    /// <summary>
    /// Bonus title and number are hidden at build time and exposed through BonusMoneyTitle and
    /// BonusMoney so other code can show them.
    /// </summary>
    private UISprite mBonusMoneyTitle;
    private OIslandSlot mSlot;
    private OUISymbol mSymbol;
    private OUIItemBar mItemBar;

    private OUINum mRegID;
    private OUINum mTableID;

    private OUINum mCoin;
    private OUINum mTotalCycle;
    private OUINum mCycle;
    private OUINum mSB;
    private OUINum mBB;

    private OUINum mBonusMoney;
    private OUINum mCredit;
    private OUINum mCount;
    private OUINum mCount2;
    private OUINum mCount3;
    private OUINum mHit;
    private UILabel mAuthObj;


    public UISprite BonusMoneyTitle { get { return mBonusMoneyTitle; } }
    public OIslandSlot Slot { get { return mSlot; } }
    public OUISymbol SymBol { get { return mSymbol; } }
    public OUIItemBar ItemBar { get { return mItemBar; } }

    public OUINum RegID { get { return mRegID; } }
    public OUINum TableID { get { return mTableID; } }

    public OUINum Coin { get { return mCoin; } }
    public OUINum TotalCycle { get { return mTotalCycle; } }
    public OUINum Cycle { get { return mCycle; } }
    public OUINum SB { get { return mSB; } }
    public OUINum BB { get { return mBB; } }

    public OUINum BonusMoney { get { return mBonusMoney; } }
    public OUINum Credit { get { return mCredit; } }
    public OUINum Count { get { return mCount; } }
    public OUINum Count2 { get { return mCount2; } }
    public OUINum Count3 { get { return mCount3; } }
    public OUINum Hit { get { return mHit; } }

    /// <summary>
    /// Set from the slot data at the start of BuildUI, before any bundle is loaded.
    /// </summary>
    public byte GameType { get; private set; }

    public TUI_IslandSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        // Every reference starts null and is only filled by BuildUI, so any member read before the
        // matching bundle has loaded is null.
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;

        mRegID = null;
        mTableID = null;

        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mSB = null;
        mBB = null;

        mBonusMoney = null;
        mCredit = null;
        mCount = null;
        mCount2 = null;
        mCount3 = null;
        mHit = null;

        mAuthObj = null;
        mBonusMoneyTitle = null;

        mSymbol = null;
        mItemBar = null;
    }

    public override void CloseUI()
    {
        // Clears the same references the constructor clears, so nothing from the closed screen can
        // be reached through the accessors.
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;

        mRegID = null;
        mTableID = null;

        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mSB = null;
        mBB = null;

        mBonusMoney = null;
        mCredit = null;
        mCount = null;
        mCount2 = null;
        mCount3 = null;
        mHit = null;

        mAuthObj = null;
        mBonusMoneyTitle = null;

        mSymbol = null;
        mItemBar = null;

        // Runs whether or not BuildUI reached HideTopBar, which only happens when the model
        // loaded.
        GameInfo.Common.TopBar.ShowTopBar();

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The generic T cannot be cast straight to rUI_SlotData, so the value is boxed to object
        // first and cast each time it is read.
        var zValue = (object)vValue;

        // One TResObject serves all four loads; each result is read from vObject.Obj right after
        // its load, before the next load reuses it, and it is disposed at the end.
        TResObject vObject = new TResObject();
        string zBundleName = string.Empty;

        // Stays visible until the machine reports IsInitFinish further down.
        mUIMgr.ShowLoading(mShell, true);

        // zValue must be an rUI_SlotData. Any other type makes the first cast here throw.
        GameType = ((rUI_SlotData)zValue).GameType;

        // The same game type with eBundleKind.None selects the panel bundle; with
        // eBundleKind.Items it selects the bundle holding the machine model.
        zBundleName = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Panel_IslandSlot", vObject, false, true), null);

        mPanel_Slot = vObject.Obj as GameObject;

        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, "", eBone.Orginal);
            mSymbol = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/Model").AddComponent<OUISymbol>();
            mSymbol.UI = this;
            mSymbol.GameType = 124;
            mSymbol.LoadHeadPic(GameInfo.RoleMgr.Base.PlayerID, false);
            // mSlot does not exist yet at this point; Button_Info looks it up at click time and
            // does nothing while it is null.
            mSymbol.OnUIClick(Button_Info, null);


            mRegID = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();

            mCoin = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mSB = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/SB/Num").AddComponent<OUINum>();
            mBB = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();

            mCredit = FindChild("Panel_IslandSlot/UI/N_CREDIT").AddComponent<OUINum>();
            mCount = FindChild("Panel_IslandSlot/UI/N_COUNT").AddComponent<OUINum>();
            mCount2 = FindChild("Panel_IslandSlot/UI/N_COUNT1/COUNT_A").AddComponent<OUINum>();
            mCount3 = FindChild("Panel_IslandSlot/UI/N_COUNT1/COUNT_B").AddComponent<OUINum>();
            mHit = FindChild("Panel_IslandSlot/UI/N_WIN").AddComponent<OUINum>();

            mBonusMoneyTitle = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
            // The sprite name is the fixed prefix plus the player's language string, so the atlas
            // needs one sprite per language.
            mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
            mBonusMoneyTitle.gameObject.SetActive(false);
            mBonusMoney = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            mBonusMoney.gameObject.SetActive(false);
            mAuthObj = FindChild("Panel_IslandSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

            // Numbers are set up here, after every node has been found; a missing child path would
            // fail at the FindChild line above, before any Init runs.
            mRegID.Init("", eNumKind.ALL, 2, 0);
            mTableID.Init("", eNumKind.ALL, 2, 0);

            mCoin.Init("", eNumKind.LITE, 2, 0);
            mTotalCycle.Init("", eNumKind.LITE, 2, 0);
            mCycle.Init("", eNumKind.LITE, 2, 0);
            mSB.Init("", eNumKind.LITE, 2, 0);
            mBB.Init("", eNumKind.LITE, 2, 0);

            mCredit.Init("", eNumKind.ALL, 2, 0);
            mCount.Init("", eNumKind.ALL, 2, 0);
            mCount2.Init("", eNumKind.ALL, 0, 0);
            mCount3.Init("", eNumKind.ALL, 0, 0);
            mHit.Init("", eNumKind.ALL, 2, 0);
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);

            // The quit path is wired twice, here and on the exit panel's back button; both go
            // through Button_Quit and its checks.
            Const_Common.SetGameExit(Button_Quit);
            OnUIClick("Panel_IslandSlot/InfoContainer/SlotInfo/Button_Auto", Button_Auto, null);
        }

        zBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Panel_ItemBar", vObject, false, true), null);

        mPanel_ItemBar = vObject.Obj as GameObject;

        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, "", eBone.Orginal);

            // The item bar gets the same activity flag, exchange rate and game type as the
            // machine, plus a fixed AchKind.
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.NewItemObj = true;

            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameRate = ((rUI_SlotData)zValue).ExchengRate;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = 11;
        }

        zBundleName = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Item_IslandSlot", vObject, false, true), null);

        mModel_Slot = vObject.Obj as GameObject;

        if (mModel_Slot != null)
        {
            AddToBone(mModel_Slot, "", eBone.Common);

            // The machine component receives all table and betting values from the slot data
            // before the screen waits on its IsInitFinish flag.
            mSlot = mModel_Slot.AddComponent<OIslandSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.BetRate = ((rUI_SlotData)zValue).CoinRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;

            // SetWords has an empty body, so this call changes nothing.
            SetWords();

            // Players at VIP level 0 see a fixed label; others see the exchange rate as a ratio,
            // for example ExchengRate 100 gives "100:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
            }

            // The top bar is hidden only once the machine exists, so a failed model load leaves it
            // showing.
            GameInfo.Common.TopBar.HideTopBar();
        }

        zBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Panel_SlotExit", vObject, false, true), null);

        var panel_SlotExit = vObject.Obj as GameObject;

        if (panel_SlotExit != null)
        {
            AddToBone(panel_SlotExit, "", eBone.Orginal);

            // The exit panel is placed at a fixed local position after attaching, overriding where
            // AddToBone left it.
            panel_SlotExit.transform.localPosition = new Vector3(460, 275);
            OnUIClick("Panel_SlotExit/Button_Back", Button_Quit, null);
        }
        // Runs after all panels are attached so the depth setting reaches each of them.
        SetDepth(mShell);

        // Holds the loading screen until the slot component reports it has finished its own setup.
        // Hiding the loading screen, sending the enter message or opening the welcome message any
        // earlier could act on a machine that is not ready. If the machine bundle failed to load
        // and mSlot stayed null, there is nothing to wait for.
        while (Slot != null && !Slot.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell);

        // The game kind is recorded before the history record is loaded and before the enter
        // message is sent.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();

        Send_IntoScene();

        GameInfo.UIMgr.OpenUI(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010),
        (mSlot != null ? mSlot.ShopIntroduction : ((rUI_SlotData)zValue).Introduction) + Const_Common.GetDataString(50007), Button_WelcomeMsg));

        vObject.Dispose();
    }

    private void SetWords()
    {
    }

    public void Send_IntoScene()
    {
        // Sends nothing when the player is not logged in; otherwise the enter message carries an
        // empty buffer and only the two codes.
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        LanmeLor.Memory.ByteArrayBuffer IntoScene = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(43, 10, IntoScene);
    }

    private void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting();
        }
    }

    /// <summary>
    /// Three cases: auto play unavailable or no machine does nothing, auto play running stops it,
    /// and otherwise the auto play dialog opens.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if (mSlot == null || !mSlot.IsOpenAuto)
            return;

        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
            return;
        }

        GameInfo.UIMgr.OpenUI(eUI.SlotAuto, new rUI_SlotAutoStop(124));
    }

    private void Button_Quit(object vObject)
    {
        // Quitting needs a machine and a passing CheckCanQuit; otherwise the click has no effect
        // beyond any message CheckCanQuit shows.
        if (mSlot != null && CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }

    private void Button_WelcomeMsg(object vObject)
    {
        // The coin change runs only when a machine exists, but the welcome message closes either
        // way.
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Requires mSlot to be non-null, which both callers ensure; it refuses while auto play runs,
    /// allows quitting only in the NONE or BET status, and shows a bubble message for every
    /// refusal.
    /// </summary>
    private bool CheckCanQuit()
    {
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1);
            return false;
        }

        if (mSlot.Status == eIslandStatus.NONE || mSlot.Status == eIslandStatus.BET)
        {
            return true;
        }

        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1);
        return false;
    }
}
