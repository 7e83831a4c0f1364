/*
 * Builds the screen for a treasure slot game and connects its panels to an OTreasureSlot
 * component. BuildUI loads four bundles in turn: the game's slot panel, the lobby item bar, the
 * game's slot model and the lobby exit panel. It reuses one TResObject for all of them and skips
 * setup for any bundle that fails to load. It then lays out the info rows, waits for the slot to
 * finish initializing, records the game kind, loads history, announces entry to the server and
 * opens a welcome message whose button converts coin. Quit requests go through CheckCanQuit, and
 * CloseUI restores the top bar that BuildUI hid.
 */
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

public class TUI_TreasureSlot : TUI_Base
{
    #region PRIVATE DATA ATTRIBUTE
    private GameObject mModel_Slot;
    private GameObject mPanel_Slot;
    private GameObject mPanel_ItemBar;
    private UISprite mBonusMoneyTitle;

    private OUINum mBonusMoney;
    private OTreasureSlot mSlot;
    private OUISymbol mSymbol;
    private OUIItemBar mItemBar;
    private OUINum mRegID;
    private OUINum mTableID;
    private OUINum mCoin;
    private OUINum mTotalCycle;
    private OUINum mCycle;
    private OUINum mBetPoint;
    private OUINum mGetPoint;
    /// <summary>
    /// Nine counters for the payout values, bound in BuildUI to children named 1 to 9.
    /// </summary>
    public OUINum[] mBetArray;
    private UILabel mAuthObj;

    /// <summary>
    /// Info rows in the fixed order InfoBGs, Auth, Coin, BetPoint, GetPoint; entry 0 is the anchor
    /// that SetInfoListPosition measures from.
    /// </summary>
    private GameObject[] mInfoList;
    private OUISettingInfo mSettingInfo;

    /// <summary>
    /// Taken from the rUI_SlotData given to BuildUI and written there before any bundle loads.
    /// </summary>
    public byte GameType { get; private set; }
    #endregion

    #region PUBLIC DATA ATTRIBUTE
    public UISprite BonusMoneyTitle { get { return mBonusMoneyTitle; } }
    public OTreasureSlot Slot { get { return mSlot; } }
    public OUISymbol SymBol { get { return mSymbol; } }
    public OUIItemBar ItemBar { get { return mItemBar; } }
    public OUINum RegID { get { return mRegID; } }
    public OUINum TableID { get { return mTableID; } }
    public OUINum Coin { get { return mCoin; } }
    public OUINum TotalCycle { get { return mTotalCycle; } }
    public OUINum Cycle { get { return mCycle; } }
    public OUINum BetPoint { get { return mBetPoint; } }
    public OUINum GetPoint { get { return mGetPoint; } }
    public OUINum BonusMoney { get { return mBonusMoney; } }
    public GameObject[] InfoList { get { return mInfoList; } }
    #endregion

    #region INIT FUNCTION
    public TUI_TreasureSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;

        mSlot = null;
        mSymbol = null;
        mItemBar = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mAuthObj = null;
        mBetArray = null;
        mBetPoint = null;
        mGetPoint = null;
        mBonusMoney = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        mSettingInfo = null;
        if (mBetArray != null)
            for (int i = 0; i < mBetArray.Length; i++)
                mBetArray[i] = null;
    }//TUI_TreasureSlot
    //  ==================================================
    public override void CloseUI()
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;

        mSlot = null;
        mSymbol = null;
        mItemBar = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mAuthObj = null;
        mBetArray = null;
        mBetPoint = null;
        mGetPoint = null;
        mBonusMoney = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        mSettingInfo = null;
        if (mBetArray != null)
            for (int i = 0; i < mBetArray.Length; i++)
                mBetArray[i] = null;

        // Undoes the HideTopBar call that BuildUI makes once the slot model loads.
        GameInfo.Common.TopBar.ShowTopBar();

        base.CloseUI();
    }//CloseUI
    //  ==================================================
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // vValue must be an rUI_SlotData, because every setting below comes from casting it.
        System.Object zValue = vValue;

        // LOAD BUNDLES
        TResObject vObject = new TResObject();
        string zBundlePath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);
        #region LOAD BUNDLE
        // PANEL_TREASURE
        GameType = ((rUI_SlotData)zValue).GameType;
        // The panel comes from the game's own bundle, chosen by the game kind, while the item bar
        // and exit panel later come from the lobby bundle.
        zBundlePath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadBundle(
                    zBundlePath,
                    "Panel_TreasureSlot",
                    vObject));
        // The counters and label below are bound only when this panel loaded.
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot);

            //初始化slot info相關物件
            mRegID = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/ID/RegID")
                .AddComponent<OUINum>();
            mTableID = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/ID/TableID")
                .AddComponent<OUINum>();
            mCoin = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/Coin/Num")
                .AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/TotalCycle/Num")
                .AddComponent<OUINum>();
            mCycle = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/Cycle/Num")
                .AddComponent<OUINum>();
            mBetPoint = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/BetPoint/Num")
                .AddComponent<OUINum>();
            mGetPoint = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/GetPoint/Num")
                .AddComponent<OUINum>();
            mSettingInfo = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/Button_Info")
                .AddComponent<OUISettingInfo>();

            //初始化右下角顯示賠率的數值
            mBetArray = new OUINum[9];
            // i.ToString("D2") pads to two digits, so i = 3 finds ".../Num_1/3/03" and stores it
            // at mBetArray[2].
            for (int i = 1; i < 10; i++)
                mBetArray[i - 1] = FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Num_1/" + i + "/" + i.ToString("D2")).AddComponent<OUINum>();

            mBonusMoneyTitle = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
            // The bonus title and number both start hidden.
            mBonusMoneyTitle.gameObject.SetActive(false);
            mBonusMoney = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/BonusMoney/Number")
                .AddComponent<OUINum>();
            mBonusMoney.gameObject.SetActive(false);
            mAuthObj = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/Auth/Value")
                .GetComponent<UILabel>();

            //設置物移動時物件
            string[] zInfoName = new string[] { "InfoBGs", "Auth", "Coin", "BetPoint", "GetPoint" };
            for (int i = 0; i < zInfoName.Length; i++)
            {
                // mInfoList is created only when one of these children exists, and any missing
                // child leaves a null slot, which SetInfoListPosition skips.
                if (FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/" + zInfoName[i]) != null)
                {
                    if (mInfoList == null)
                        mInfoList = new GameObject[zInfoName.Length];
                    mInfoList[i] = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/" + zInfoName[i]).gameObject;
                }//if
            }//for

            //隱藏
            ((Component)((Component)mCycle).transform.parent).gameObject.SetActive(false);
            ((Component)((Component)mTotalCycle).transform.parent).gameObject.SetActive(false);
            mTotalCycle = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/TotalCycle1/Num")
                .AddComponent<OUINum>();

            //初始化
            mRegID.Init("", eNumKind.ALL, 2, 0);
            mTableID.Init("", eNumKind.ALL, 2, 0);
            mCoin.Init("", eNumKind.LITE, 2, 0);
            mTotalCycle.Init("", eNumKind.LITE, 2, 0);
            mCycle.Init("", eNumKind.LITE, 2, 0);
            mBetPoint.Init("", eNumKind.LITE, 2, 0);
            mGetPoint.Init("", eNumKind.LITE, 2, 0);
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 0);
            // A click on this control goes to Button_Setting, which passes mSettingInfo to the
            // slot's DoOpenUI_Setting.
            mSettingInfo.Init(new OnUIClickEvent(Button_Setting), this);

            for (int i = 0; i < 9; i++)
                mBetArray[i].Init("", eNumKind.LITE, 2, 0);

            //UI Button
            Const_Common.SetGameExit(Button_Quit);
            OnUIClick("Panel_TreasureSlot/InfoContainer/Button_Auto", Button_Auto);
        }//if
        #endregion

        #region LOAD ITEMS
        // ITEM_BAR
        zBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadBundle(
                    zBundlePath,
                    "Panel_ItemBar",
                    vObject));
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar);

            // The item bar gets this UI, the activity flag and the game kind from the same
            // rUI_SlotData.
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = 13;
        }//if

        // SLOT / SYMBOL / BET
        zBundlePath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadBundle(
                    zBundlePath,
                    "Item_TreasureSlot",
                    vObject));
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            // The slot model is attached with eBone.Common, where the other loads here use
            // AddToBone's default arguments.
            AddToBone(mModel_Slot, string.Empty, eBone.Common);

            //SLOT
            mSlot = mModel_Slot.AddComponent<OTreasureSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.BetRate = ((rUI_SlotData)zValue).CoinRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;

            //Auth
            if (GameInfo.RoleMgr.VIPLevel == 0)
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            else
                mAuthObj.text = mSlot.ExchengRate + ":1";
            // The top bar is hidden only when the slot model loaded, yet CloseUI shows it again in
            // every case.
            GameInfo.Common.TopBar.HideTopBar();
        }//if

        // PANEL_SLOT_EXIT
        zBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadBundle(
                    zBundlePath,
                    "Panel_SlotExit",
                    vObject));
        GameObject obj = vObject.Obj as GameObject;
        if (obj != null)
        {
            AddToBone(obj);
            // The exit panel is placed at the fixed local position x 460, y 275.
            obj.transform.localPosition = new Vector3(460f, 275f);
            OnUIClick("Panel_SlotExit/Button_Back", Button_Quit);
        }
        #endregion

        #region ADJUST
        //調整infobar的位置
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);

        //等Slot初始化完成
        while (Slot != null && !Slot.IsInitFinish)
            yield return new WaitForEndOfFrame();

        mUIMgr.HideLoading(mShell);

        //RoleMgr
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;

        //Coin, Table, Treasure
        GameInfo.SlotMgr.LoadHistoryRecord();

        //CARRAY INFO
        Send_IntoScene();

        // The welcome message opens only when a slot exists, and its button leads to
        // Button_WelcomeMsg.
        if (mSlot != null)
            GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,
                new rUI_WelcomeMsg(Const_Common.GetDataString(40010), mSlot.ShopIntroduction + Const_Common.GetDataString(50007),
                Button_WelcomeMsg));
        #endregion

        vObject.Dispose();
    }//BuildUI
    //  ==================================================
    #endregion

    #region PROCESSING OF COMMAND
    //  ==================================================
    void Button_Info(System.Object vObject)
    {
        // Does nothing when the slot model did not load.
        if (mSlot != null)
            mSlot.Open_Info();
    }//Button_Info
    //  ==================================================
    public void Button_Setting(System.Object vObject)
    {
        if (mSlot != null)
            mSlot.DoOpenUI_Setting(mSettingInfo);
    }//Button_Setting
    //  ==================================================
    void Button_Auto(System.Object vObject)
    {
        // Presses are ignored while the slot does not allow auto mode. Otherwise a press stops a
        // running auto mode, or, when auto is off, opens the auto dialog instead of starting auto
        // directly.
        if (mSlot.IsOpenAuto == false)
            return;

        if (mSlot != null)
        {
            if (mSlot.IsAuto)
                mSlot.IsAuto = false;
            else
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(116));
        }//if
    }//Button_Auto
    //  ==================================================
    void Button_Quit(System.Object vObject)
    {
        // Quit reaches the slot only when a slot exists and CheckCanQuit allows it.
        if (mSlot != null && CheckCanQuit())
            mSlot.DoQuit();
    }//Button_Quit
    //  ==================================================

    void Button_WelcomeMsg(System.Object vObject)
    {
        if (mSlot != null)
        {
            // Coin is converted before the welcome message closes; the message also closes when
            // there is no slot.
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Auto mode is checked first and refuses with a bubble message, even in the BET status.
    /// Otherwise quitting is allowed only in the CLOSE and BET statuses, and any other status shows
    /// a second message and refuses.
    /// </summary>
    private bool CheckCanQuit()
    {
        //自动模式下不能退出游戏
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }//if

        //开奖动画过程中不能退出游戏
        if (mSlot.TreasureStatus == eTreasureStatus.CLOSE || mSlot.TreasureStatus == eTreasureStatus.BET)
        {
            return true;
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1f);
            return false;
        }//if
    }

    //  ==================================================
    #endregion

    #region PROCESSING OF CHANGE
    //  ==================================================
    void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // Nothing moves when the list is missing or its first entry is null, because entry 0
        // supplies the base y.
        if (m_InfoList == null || m_InfoList[0] == null)
            return;
        Vector3 vStartPosition = m_InfoList[0].transform.localPosition;
        int vIndex = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null)
                continue;
            Vector3 vOffset = m_InfoList[i].transform.localPosition;
            // Entry 0 and inactive entries keep their positions and take no slot. Each active
            // entry after them is placed 40 lower than the previous one, starting 140 above entry
            // 0, with x and z kept. Example with entry 0 at y 0, Auth, Coin and GetPoint active
            // and BetPoint inactive: Auth goes to 140, Coin to 100 and GetPoint to 60.
            if (i == 0 || m_InfoList[i].activeSelf == false)
                continue;

            m_InfoList[i].transform.localPosition =
                        new Vector3(vOffset.x, vStartPosition.y + 140 - vIndex * 40,
                            vOffset.z);
            vIndex++;
        }//for
    }//SetInfoListPosition
    //  ==================================================
    #endregion

    #region SEND COMMANDS
    public void Send_IntoScene()
    {
        // Nothing is sent while not logged in; otherwise an empty slot-entry message goes out
        // under the CARRAY message type.
        if (GameInfo.RoleMgr.IsLogin == false)
            return;

        ByteArrayBuffer zData = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(eMsgType.MSG_GCD_CARRAY, eMsgSub_CARRAY.MSG_GCD_SLOT_INTO, zData);
    }//Send_IntoScene
    //  ==================================================
    #endregion
}//TUI_TreasureSlot
