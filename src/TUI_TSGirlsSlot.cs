/*
 * Builds the slot-machine screen as a coroutine and routes its buttons to the machine component.
 * BuildUI loads four bundle objects in a fixed order: the info panel, the item bar, the machine
 * model and an exit panel. It parents each one that loads, wires labels, counters and click
 * handlers, and copies the startup data onto the item bar and the machine. It then waits for the
 * machine to finish initialising before it hides the loading screen, notifies the server and opens
 * a welcome message. Most button handlers pass through to the OTSGrilsSlot held in mSlot, so they
 * need BuildUI to have run first.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class TUI_TSGirlsSlot : TUI_Base
{
    /// <summary>
    /// Only this model is parented to the Common bone; the two panels and the exit button go to the
    /// Orginal bone. Its UIPanel depth is later copied from the slot panel so both draw at the same
    /// layer.
    /// </summary>
    private UnityEngine.GameObject mModel_Slot;                     //機台模型
    private UnityEngine.GameObject mPanel_Slot;                     //UI參與物件
    private UnityEngine.GameObject mPanel_ItemBar;                  //道具列
    private UILabel mAuthObj;                                       //兌換比例
    private OTSGrilsSlot mSlot;
    private OUISymbol mSymbol;
    private OUIItemBar mItemBar;
    private UISprite mEnergyBar;
    private UILabel mID;
    private OUINum mRegID;
    private OUINum mTableID;
    private OUINum mCoin;
    private OUINum mGet;
    private OUINum mBet;

    public OTSGrilsSlot Slot { get { return mSlot; } }
    public OUISymbol Symbol { get { return mSymbol; } }
    public OUIItemBar ItemBar { get { return mItemBar; } }
    public UILabel ID { get { return mID; } }
    public OUINum RegID { get { return mRegID; } }
    public OUINum TableID { get { return mTableID; } }
    public OUINum Coin { get { return mCoin; } }
    public OUINum Get { get { return mGet; } }
    public OUINum Bet { get { return mBet; } }

    /// <summary>
    /// Set only in BuildUI, from the rUI_SlotData passed in, before any bundle is loaded.
    /// </summary>
    public byte GameType { get; private set; }

    public int String_Num = 50201;

    public TUI_TSGirlsSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
			: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mAuthObj = null;
        mSlot = null;
        mSymbol = null;
        mItemBar = null;
        mID = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mGet = null;
        mBet = null;
    }

    /// <summary>
    /// Drops every cached reference before the base class closes the UI, so the accessors above
    /// return null after closing.
    /// </summary>
    public override void CloseUI()
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mAuthObj = null;
        mSlot = null;
        mSymbol = null;
        mItemBar = null;
        mID = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mGet = null;
        mBet = null;

        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_SlotData; it is boxed once into zValue and cast again at each use.
    /// Every load is awaited before the next one starts, so later steps can rely on earlier objects
    /// already being in place.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;

        // One TResObject is shared by all four loads. Each load replaces Obj, so each result is
        // read straight after its own load, and the object is disposed once at the end.
        TResObject lObject = new TResObject();
        string lBundle = string.Empty;
        mUIMgr.ShowLoading(mShell);

        GameType = ((rUI_SlotData)zValue).GameType;

        //載入機台介面
        lBundle = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lBundle, "Panel_TsSlot", lObject));
        mPanel_Slot = lObject.Obj as UnityEngine.GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);

            // The symbol component gets the player's head picture and opens the machine info panel
            // when clicked, through Button_Info. The same literal 114 is also given to
            // rUI_SlotAutoStop in Button_Auto.
            mSymbol = FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Model").AddComponent<OUISymbol>();
            mSymbol.UI = this;
            mSymbol.GameType = 114;
            mSymbol.LoadHeadPic(GameInfo.RoleMgr.Base.PlayerID, false);
            mSymbol.OnUIClick(Button_Info, null);

            mID = FindChild("Panel_TsSlot/InfoContainer/SlotInfo/ID/Value").GetComponent<UILabel>();
            mRegID = FindChild("Panel_TsSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_TsSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mCoin = FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mGet = FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Get/Num").AddComponent<OUINum>();
            mBet = FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Bet/Num").AddComponent<OUINum>();
            mAuthObj = FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Money/Value").GetComponent<UILabel>();

            // Registration and table IDs use eNumKind.ALL while the coin, win and bet counters use
            // eNumKind.LITE; all five share the same remaining arguments.
            mRegID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mTableID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mCoin.Init(string.Empty, eNumKind.LITE, 2, 0);
            mGet.Init(string.Empty, eNumKind.LITE, 2, 0);
            mBet.Init(string.Empty, eNumKind.LITE, 2, 0);

            OnUIClick("Panel_TsSlot/InfoContainer/Button_Quit", Button_Quit);      //離開
            OnUIClick("Panel_TsSlot/UI_TS00/Button_Auto", Button_Auto);            //自動
        }

        //載入道具列
        lBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lBundle, "Panel_ItemBar", lObject));
        mPanel_ItemBar = lObject.Obj as UnityEngine.GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);

            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = 10;
        }

        //載入機台模型
        lBundle = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lBundle, "Item_TsSlot", lObject));
        mModel_Slot = lObject.Obj as UnityEngine.GameObject;
        if (mModel_Slot != null)
        {
            AddToBone(mModel_Slot, string.Empty, eBone.Common);

            mSlot = mModel_Slot.AddComponent<OTSGrilsSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.CoinRate = ((rUI_SlotData)zValue).CoinRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;

            // mAuthObj is looked up in the slot-panel block above, so this line needs that panel
            // to have loaded. A VIP level of 0 shows the yellow trial-machine label; otherwise the
            // rate is shown, for example ExchengRate 10 gives "10:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            else
                mAuthObj.text = mSlot.ExchengRate + ":1";
        }

        //載入離開按鈕
        lBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lBundle, "Panel_SlotExit", lObject));
        UnityEngine.GameObject lExit = lObject.Obj as UnityEngine.GameObject;
        if (lExit != null)
        {
            AddToBone(lExit, string.Empty, eBone.Orginal);
            // Moves the exit panel to local position (460, 275) under its bone. Its back button
            // runs the same handler as the panel's quit button.
            lExit.transform.localPosition = new Vector3(460f, 275f);
            OnUIClick("Panel_SlotExit/Button_Back", Button_Quit);
        }

        //設定UI層級關係
        SetDepth(mShell);
        // Neither object is null-checked here, so both the slot panel and the machine model must
        // have loaded or this step throws.
        UIPanel lPanel = mPanel_Slot.transform.GetComponent<UIPanel>();
        mModel_Slot.transform.GetComponent<UIPanel>().depth = lPanel.depth;

        // Polls once per frame end until the machine component reports it has finished
        // initialising. Only after that does the loading screen close and the server get told.
        while (!Slot.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell);

        // The game kind is stored before the history load and the scene message, which run in that
        // order.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();
        Send_IntoScene();

        // The welcome dialog's callback is Button_WelcomeMsg, which changes coins on the machine
        // and then closes the dialog.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010),
            mSlot.ShopIntroduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));

        //release unused object
        lObject.Dispose();
    }

    /// <summary>
    /// Does nothing unless the player is logged in. Otherwise it sends message 23/10 with an empty
    /// buffer.
    /// </summary>
    public void Send_IntoScene()
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        LanmeLor.Memory.ByteArrayBuffer lBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)23, (byte)10, lBuffer);
    }

    private void Button_Info(System.Object vObject)
    {
        if (mSlot != null)
            mSlot.Open_Info();
    }

    public void Button_Setting(System.Object vObject)
    {
        if (mSlot != null)
            mSlot.DoOpenUI_Setting();
    }

    /// <summary>
    /// Returns if auto-play is not available. A click while auto-play is running turns it off; a
    /// click while it is stopped opens the auto-stop selection UI instead.
    /// </summary>
    private void Button_Auto(System.Object vObject)
    {
        if (!mSlot.IsOpenAuto)
            return;

        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
            return;
        }

        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(114));
    }

    /// <summary>
    /// Quitting happens only when the machine's CheckCanQuit returns true; otherwise the click has
    /// no effect.
    /// </summary>
    private void Button_Quit(System.Object vObject)
    {
        if (mSlot != null && mSlot.CheckCanQuit())
            mSlot.DoQuit();
    }

    private void Button_WelcomeMsg(System.Object vObject)
    {
        if (mSlot != null)
            mSlot.DoChangeCoin();

        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }
}
