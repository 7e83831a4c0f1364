/*
 * Builds the slot-machine game screen as a coroutine. It loads the game panel, the lobby item bar,
 * the machine model and the exit panel from asset bundles in that order, and wires number displays
 * and button handlers onto each piece that loads. All four loads share one TResObject, and each
 * stage reads its Obj right after its own load. The model component mSlot is the hub: most button
 * handlers forward to it and do nothing while it is null. Once loading is done the screen waits
 * for the machine, sends the enter-scene message and opens a welcome message; CloseUI drops every
 * reference and shows the top bar again.
 */
using UnityEngine;
using System.Collections;

public class TUI_SkySonSlot : TUI_Base
{
    /// <summary>
    /// Base string-table ID for SetWord, which reads this entry and the three after it, e.g. 51051
    /// through 51054.
    /// </summary>
    public int SkySon_Num = 51051;
    /// <summary>
    /// Set once in BuildUI from the slot data before any bundle name is resolved.
    /// </summary>
    public byte GameType { get; private set; }

    private GameObject mModel_Slot;
    private GameObject mPanel_Slot;
    private GameObject mPanel_ItemBar;

    private OUISymbol mSymbol;
    private OSkySonSlot mSlot;
    private OUIItemBar mItemBar;
    private OUINum mRegID;
    private OUINum mTableID;
    private OUINum mCoin;
    private OUINum mTotalCycle;
    private OUINum mCycle;
    private OUINum mSB;
    private OUINum mBB;
    private OUINum mCredit;
    private OUINum mCount;
    private OUINum mHit;
    private OUINum mTotalBonusMoney;
    private OUINum mBonusMoney;
    private UILabel mAuthObj;
    private UISprite mBonusTitle;
    /// <summary>
    /// Entries follow the name order in BuildUI (InfoBGs, Auth, Coin, BB, SB). The array is only
    /// created once the first of those children is found, so it stays null if none exist, and a
    /// missing child leaves a null slot.
    /// </summary>
    private GameObject[] mInfoList;
    private OUISettingInfo mSettingInfo;

    public   OSkySonSlot Slot           {  get { return mSlot; } }
    public   OUISymbol   SymBol         {  get { return mSymbol; } }
    public   OUINum      RegID          {  get { return mRegID; } }
    public   OUINum      TableID        {  get { return mTableID; } }
    public   OUINum      Coin           {  get { return mCoin; } }
    public   OUINum      TotalCycle     {  get { return mTotalCycle; } }
    public   OUINum      Cycle          {  get { return mCycle; } }
    public   OUINum      SB             {  get { return mSB; } }
    public   OUINum      BB             {  get { return mBB; } }
    public   OUINum      Credit         {  get { return mCredit; } }
    public   OUINum      Hit            {  get { return mHit; } }
    public   OUINum      Count          {  get { return mCount; } }
    public   OUINum      TotalBonusMoney  {  get { return mTotalBonusMoney; } }
    public   OUINum      BonusMoney     { get { return mBonusMoney; } }
    public UISprite      BonusTitle     { get { return mBonusTitle; } }
    public GameObject[]  InfoList       { get { return mInfoList; } }


    /// <summary>
    /// Only nulls the fields; BuildUI creates every component, so none of the accessors return
    /// anything until it has run.
    /// </summary>
    public TUI_SkySonSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank) 
    {
        mPanel_Slot = null;
        mSymbol = null;
        mSlot = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mSB = null;
        mBB = null;
        mPanel_ItemBar = null;
        mItemBar = null;
        mModel_Slot = null;
        mAuthObj = null;
        mCredit = null;
        mHit = null;
        mCount = null;
        mTotalBonusMoney = null;
        mBonusMoney = null;
        mBonusTitle = null;
        mInfoList = null;
        mSettingInfo = null;
    }


    /// <summary>
    /// Clears every reference before base.CloseUI. It also restores the top bar that BuildUI hides
    /// once the machine model loads.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Slot = null;
        mSymbol = null;
        mSlot = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mSB = null;
        mBB = null;
        mPanel_ItemBar = null;
        mItemBar = null;
        mModel_Slot = null;
        mAuthObj = null;
        mCredit = null;
        mHit = null;
        mCount = null;
        mTotalBonusMoney = null;
        mBonusMoney = null;
        mBonusTitle = null;
        mInfoList = null;
        mSettingInfo = null;

        GameInfo.Common.TopBar.ShowTopBar();
        base.CloseUI();
    }


    /// <summary>
    /// vValue must be an rUI_SlotData. It is boxed into zValue because a generic T cannot be cast
    /// straight to a class type, and any other type throws on the first cast.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;

        TResObject vObject = new TResObject();
        string zBundle = string.Empty;
        // The loading overlay stays up until the machine reports finished; HideLoading below
        // closes it.
        mUIMgr.ShowLoading(mShell);


        GameType = ((rUI_SlotData)zValue).GameType;
        zBundle = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_SkySonSlot", vObject), null);
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            
            AddToBone(mPanel_Slot);
            // Labels and sprites already exist on the prefab and are fetched, while every number
            // display gets a new OUINum added at runtime.
            mBonusTitle = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();

            mRegID = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/TableID").AddComponent<OUINum>();
            mCoin = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mSB = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/SB/Num").AddComponent<OUINum>();
            mBB = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
            mCredit = FindChild("Panel_SkySonSlot/UI/N/Credit").AddComponent<OUINum>();
            mHit = FindChild("Panel_SkySonSlot/UI/N/Win").AddComponent<OUINum>();
            mBonusMoney = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            mSettingInfo = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

            mCount = FindChild("Panel_SkySonSlot/UI/N/N_4").AddComponent<OUINum>();
            mTotalBonusMoney = FindChild("Panel_SkySonSlot/UI/N/N_4").AddComponent<OUINum>();
            mAuthObj = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

            
            // Name order fixes the index in mInfoList, and index 0 (InfoBGs) becomes the anchor
            // that SetInfoListPosition stacks the others against.
            string[] zInfoName = new string[] { "InfoBGs", "Auth", "Coin", "BB", "SB" };
            for (int i = 0; i < zInfoName.Length; i++)
            {
                if (FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/" + zInfoName[i]) != null)
                {
                    if (mInfoList == null)
                    {
                        mInfoList = new GameObject[zInfoName.Length];
                    }

                    mInfoList[i] = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/" + zInfoName[i]).gameObject;
                }                
            }

            mRegID.Init("", eNumKind.ALL, 2, 0);
            mTableID.Init("", eNumKind.ALL, 2, 0);
            mCoin.Init("", eNumKind.LITE, 2, 0);
            mTotalCycle.Init("", eNumKind.LITE, 2, 0);
            mCycle.Init("", eNumKind.LITE, 2, 0);
            mSB.Init("", eNumKind.LITE, 2, 0);
            mBB.Init("", eNumKind.LITE, 2, 0);
            mCredit.Init("", eNumKind.LITE, 2, 0);
            mCount.Init("", eNumKind.LITE, 2, 0);
            mHit.Init("", eNumKind.LITE, 2, 0);
            mTotalBonusMoney.Init("", eNumKind.LITE, 2, 0);
            // Unlike the other displays, the bonus amount uses the HIDE kind with its own label
            // text.
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);

            mSettingInfo.Init(Button_Setting, this);

            // The bonus title and amount start hidden.
            mBonusTitle.gameObject.SetActive(false);
            mBonusMoney.gameObject.SetActive(false);

            // The game exit and the back button of the exit panel both lead to Button_Quit, so
            // both are gated by CheckCanQuit.
            Const_Common.SetGameExit(Button_Quit);
            OnUIClick("Panel_SkySonSlot/InfoContainer/SlotInfo/Button_Auto", Button_Auto);
        }

        zBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        // Reuses the same TResObject, and mPanel_ItemBar is read from it as soon as this load
        // returns.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_ItemBar", vObject), null);
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {

            AddToBone(mPanel_ItemBar);
            // The item bar reads its activity flag, exchange rate and game kind from the same slot
            // data as the machine.
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.NewItemObj = true;
            mItemBar.IsActivity   = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameRate     = ((rUI_SlotData)zValue).ExchengRate;
            mItemBar.GameKind     = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind      = 11;
        }

        zBundle = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Item_SkySonSlot", vObject), null);
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {

            // Unlike the panels, the model is attached under the Common bone.
            AddToBone(mModel_Slot,"",eBone.Common);
            mSlot = mModel_Slot.AddComponent<OSkySonSlot>();

            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.BetRate = ((rUI_SlotData)zValue).CoinRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
            // At VIP level 0 a fixed yellow NGUI-markup label is shown; otherwise the exchange
            // rate is shown as a ratio, e.g. ExchengRate 100 gives "100:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
            }
            
                        
            // Hidden only when the model loads, so CloseUI's ShowTopBar restores it.
            GameInfo.Common.TopBar.HideTopBar();
        }

        zBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_SlotExit", vObject), null);
        GameObject zExitModel = vObject.Obj as GameObject;
        if (zExitModel != null)
        {
            AddToBone(zExitModel);
            // The exit panel sits at a fixed local position of (460, 275) with z of 0.
            zExitModel.transform.localPosition = new Vector3(460, 275);
            OnUIClick("Panel_SlotExit/Button_Back", Button_Quit);
        }

        // Runs after every load, on whatever entries were found; if the game panel failed,
        // mInfoList is null and nothing moves.
        SetInfoListPosition(mInfoList);


        // Called once every piece has been attached to the shell.
        SetDepth(mShell);
        
        // If the model failed to load, Slot is null and there is nothing to wait for; otherwise
        // polls once per frame until the machine reports finished.
        while (Slot != null && !Slot.IsFinish)
            yield return new WaitForEndOfFrame();
               
        mUIMgr.HideLoading(mShell);                
        // The game kind, history load and enter-scene message come only after the machine is ready
        // and the overlay is hidden.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();        
        
        Send_IntoScene();

        // The welcome text uses the machine's introduction, or the slot data's introduction if the
        // model did not load, followed by string 50007. Its button runs Button_WelcomeMsg.
        GameInfo.UIMgr.OpenUI(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), (mSlot != null ? mSlot.ShopIntroduction : ((rUI_SlotData)zValue).Introduction) + Const_Common.GetDataString(50007), Button_WelcomeMsg));
        // Auto-spin is enabled only now, so Button_Auto ignores presses made while the screen is
        // still loading.
        if (mSlot != null)
            mSlot.IsOpenAuto = true;
        vObject.Dispose();
    }

  

    /// <summary>
    /// Does nothing when not logged in; otherwise sends an empty buffer tagged with the Fishing
    /// kind and Login main message.
    /// </summary>
    public void Send_IntoScene()
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
                
        LanmeLor.Memory.ByteArrayBuffer zInBuff = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eNetMsgKind.Fishing, (byte)eMsgMainCL.Login, zInBuff);        
    }

    


    private void Button_Info(object vObject)
    {
        if (mSlot != null)
            mSlot.Open_Info();
    }

    /// <summary>
    /// The null test comes first, so CheckCanQuit never runs without a machine.
    /// </summary>
    private void Button_Quit(object vObject)
    {        
        if (mSlot != null && CheckCanQuit() == true)
            mSlot.DoQuit();
    }

    /// <summary>
    /// Expects mSlot to be non-null. Quitting is refused while auto-spin runs, and otherwise
    /// allowed only in the AWARD or BET state; each refusal shows a yellow bubble for one second.
    /// </summary>
    bool CheckCanQuit()
    {
        if (mSlot.IsAuto == true)
        {
            GameInfo.BubbleMsgMgr.AddMsg("請先停止自動轉", "[FFFF00]", 1.0f);
            return false;
        }

        if (mSlot.Status == eSkySonStatus.AWARD || mSlot.Status == eSkySonStatus.BET)
            return true;
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg("機台運轉中", "[FFFF00]", 1.0f);
            return false;
        }
    }

    /// <summary>
    /// Starts the coin change, then closes the welcome message whether or not a machine exists.
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
            mSlot.DoChangeCoin();

        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Toggles auto-spin. A running auto-spin is stopped directly, and otherwise the SlotAuto
    /// dialog is opened. All presses are ignored until BuildUI sets IsOpenAuto.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if (mSlot == null || !mSlot.IsOpenAuto)
            return;

        if (mSlot != null && mSlot.IsAuto == true)
        {
            mSlot.IsAuto = false;
        }
        else
        {
            GameInfo.UIMgr.OpenUI(eUI.SlotAuto, new rUI_SlotAutoStop(122));
        }

        
    }

    /// <summary>
    /// Public because BuildUI hands it to mSettingInfo.Init as its callback; it passes that same
    /// info object on to the machine.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
            mSlot.DoOpenUI_Setting(mSettingInfo);
    }


    // 設定中文
    void SetWord()
    {
        // Fills four labels from consecutive string-table entries starting at SkySon_Num, e.g.
        // Coin gets 51052 and Cycle gets 51054.
        FindChild("Panel_SkySon/InfoContainer/SlotInfo/MachinelLabel").GetComponent<UILabel>().text = Const_Common.GetDataString(SkySon_Num);
        FindChild("Panel_SkySon/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(SkySon_Num + 1);
        FindChild("Panel_SkySon/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(SkySon_Num + 2);
        FindChild("Panel_SkySon/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(SkySon_Num + 3);
    }

    /// <summary>
    /// Keeps entry 0 in place and stacks each other active entry downward from 140 above it in
    /// 40-unit steps: the first at +140, the second at +100. Inactive entries keep their position
    /// and take no slot. A null array or anchor leaves the entries as they are.
    /// </summary>
    void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // When InfoBGs is missing the anchor is null, so no entry is moved even if the others
        // exist.
        if (m_InfoList == null || m_InfoList[0] == null)
            return;
        Vector3 vPos = m_InfoList[0].transform.localPosition;
        int count = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null)
                continue;
            Vector3 currpos = m_InfoList[i].transform.localPosition;
            if (i != 0 && m_InfoList[i].activeSelf)
            {
                // Each active entry after the anchor drops another 40 units, e.g. the third active
                // one lands at anchor + 60.
                m_InfoList[i].transform.localPosition = new Vector3(currpos.x, (vPos.y + 140) - (count * 40), currpos.z);
                count ++;
            }
        }
    }

}
