/*
 * Builds and runs the screen for one fruit slot machine. BuildUI is a coroutine that loads, in
 * order, the info panel, the shared item bar, the machine model and the exit button. It wires
 * labels, number widgets and button handlers as each piece arrives, then waits for the machine
 * component to finish its own setup. After that it hides the loading screen, tells the server the
 * player entered and shows the welcome message. The fields filled there are shared with the button
 * handlers and SetLuckHp, which null-check the pieces they touch. CloseUI drops every reference
 * and shows again the top bar that BuildUI hid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TUI_FruitSlot : TUI_Base
{
    #region Model
    GameObject mModel_Slot;
    #endregion

    #region Panel
    GameObject mPanel_Slot;
    GameObject mPanel_ItemBar = null;                //遊戲資訊條
    UILabel mAuthObj;
    #endregion

    #region Component
    OFruitSlot mSlot;
    OUISymbol mSymbol;                  //圖騰介面
    OUIItemBar mItemBar;                //物品條
    UISprite mEnergyBar;            //角色能源條

    UILabel mMoney;                     //剩幸運值
    UILabel mID;        
    OUINum mRegID;
    OUINum mTableID;
    OUINum mCoin;
    OUINum mTotalCycle;
    OUINum mCycle;
    OUINum mCherryPrize;
    OUINum mBellPrize;
    OUINum mGet;
    OUINum mBet;
    #endregion

    #region Property
    /// <summary>
    /// Last value passed to SetLuckHp; the LuckHp setter routes through that method so the label
    /// and bar stay in step with this value.
    /// </summary>
    private ushort mLuckHp;

    public OFruitSlot Slot
    {
        get { return mSlot; }
    }
    public OUISymbol Symbol
    {
        get { return mSymbol; }
    }
    public OUIItemBar ItemBar
    {
        get { return mItemBar; }
    }
    public UILabel Money
    {
        get { return mMoney; }
    }
    public UILabel ID
    {
        get { return mID; }
    }
    public OUINum RegID
    {
        get { return mRegID; }
    }
    public OUINum TableID
    {
        get { return mTableID; }
    }
    public OUINum Coin
    {
        get { return mCoin; }
    }
    public OUINum TotalCycle
    {
        get { return mTotalCycle; }
    }
    public OUINum Cycle
    {
        get { return mCycle; }
    }
    public OUINum CherryPrize
    {
        get { return mCherryPrize; }
    }
    public OUINum BellPrize
    {
        get { return mBellPrize; }
    }
    public OUINum Get
    {
        get { return mGet; }
    }
    public OUINum Bet
    {
        get { return mBet; }
    }
    public ushort LuckHp
    {
        get { return mLuckHp; }
        set { SetLuckHp(value); }
    }
    /// <summary>
    /// Taken from the rUI_SlotData passed to BuildUI; only BuildUI sets it.
    /// </summary>
    public byte GameType
    {
        get;
        private set;
    }
    
    /// <summary>
    /// Rows of the info panel that SetInfoListPosition restacks; it stays null until BuildUI finds
    /// at least one of them.
    /// </summary>
    GameObject[] mInfoList = null;
    OUISettingInfo mSettingInfo;
    public GameObject[] InfoList
    {
        get { return mInfoList; }
    }

    /// <summary>
    /// Base string id for the four info labels set in SetWords; each label reads an id offset from
    /// it, so changing this shifts all four.
    /// </summary>
    public int Fruit_Num = 50051;
    #endregion

    //---------------------------------------------------------------------------
    public TUI_FruitSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        //Model
        mModel_Slot = null;
        //Panels
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mAuthObj = null;
        //Components
        mSlot = null;
        mSymbol = null;
        mItemBar = null;
        mEnergyBar = null;
        mMoney = null;
        mID = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mCherryPrize = null;
        mBellPrize = null;
        mGet = null;
        mBet = null;
        mInfoList = null;
        mSettingInfo = null;
    }

    /// <summary>
    /// Clears every reference before base.CloseUI and shows the top bar again, undoing the
    /// HideTopBar call made when the slot panel loaded.
    /// </summary>
    public override void CloseUI()
    {
        //Model
        mModel_Slot = null;
        //Panels
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mAuthObj = null;
        //Componeng
        mSlot = null;
        mSymbol = null;
        mItemBar = null;
        mEnergyBar = null;
        mMoney = null;
        mID = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mCherryPrize = null;
        mBellPrize = null;
        mGet = null;
        mBet = null;
        mInfoList = null;
        mSettingInfo = null;
        //TopBar
        GameInfo.Common.TopBar.ShowTopBar();
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // Boxing to object lets the generic value be cast to rUI_SlotData below; if vValue is any
        // other type, that cast throws when the coroutine first runs.
        object zValue = (object)vValue;
        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);

        GameType = ((rUI_SlotData)zValue).GameType;
        //--------------------------------------------------
        // Slot panel
        //--------------------------------------------------
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        // Each load writes its result into the shared vObject, so its Obj is read straight after
        // each yield, before the next load reuses it.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_FruitSlot", vObject, false));
        mPanel_Slot = vObject.Obj as GameObject;
        // All wiring of the info panel depends on it having loaded; if it did not, the label and
        // number fields stay null, which SetLuckHp and the handlers check for.
        if (mPanel_Slot != null)
        {
            this.AddToBone(mPanel_Slot, "", eBone.Orginal);

            //UI Community
            mMoney = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Money/Value").GetComponent<UILabel>();
            mID = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/ID/Value").GetComponent<UILabel>();
            mEnergyBar = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Money/Background2").GetComponent<UISprite>();
            // Number widgets are added as new OUINum components on the found nodes, while the
            // plain text fields reuse each node's existing UILabel.
            mRegID = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mCoin = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mCherryPrize = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/CherryPrize/Num").AddComponent<OUINum>();
            mBellPrize = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/BellPrize/Num").AddComponent<OUINum>();
            mGet = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Get/Num").AddComponent<OUINum>();
            mBet = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Bet/Num").AddComponent<OUINum>();
            mAuthObj = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

            mSettingInfo = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

            //Add InfoList default
            string[] nameList = {
                "InfoBGs", "Auth", "Coin", "CherryPrize", "BellPrize",
                "Get", "Bet"
            };

            // The index in mInfoList matches the index in nameList, so a missing child leaves a
            // null gap rather than shifting later rows; InfoBGs at index 0 becomes the anchor
            // SetInfoListPosition measures from.
            for (int i = 0; i < nameList.Length; i++)
            {
                if (this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/" + nameList[i]) != null)
                {
                    if (mInfoList == null)
                    {
                        mInfoList = new GameObject[nameList.Length];
                    }
                    mInfoList[i] = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/" + nameList[i]).gameObject;
                }
            }

            //Disable Cycle and TotalCycle Number
            mCycle.transform.parent.gameObject.SetActive(false);
            // Cycle and TotalCycle are not in nameList, so hiding their rows does not change the
            // info list layout. The TotalCycle field is then pointed at the TotalCycle1 row, so
            // that is the widget exposed by the TotalCycle property.
            mTotalCycle.transform.parent.gameObject.SetActive(false);
            //Add mTotalCycle for number1
            mTotalCycle = this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();

            //Set Numbers
            mRegID.Init("", eNumKind.ALL, 2, 0);
            // Init runs after the TotalCycle field is repointed, so the TotalCycle1 widget is the
            // one initialised here; the hidden Cycle widget is still initialised as well.
            mTableID.Init("", eNumKind.ALL, 2);            
            mCoin.Init("", eNumKind.LITE, 2);
            mTotalCycle.Init("", eNumKind.LITE, 2);
            mCycle.Init("", eNumKind.LITE, 2);
            mCherryPrize.Init("", eNumKind.LITE, 2);
            mBellPrize.Init("", eNumKind.LITE, 2);
            mGet.Init("", eNumKind.LITE, 2);
            mBet.Init("", eNumKind.LITE, 2);
            //Set Info setting button
            mSettingInfo.Init(new OnUIClickEvent(Button_Setting), this);

            //Close game
            Const_Common.SetGameExit(new OnUIClickEvent(Button_Quit));
            //Auto Spin
            OnUIClick("Panel_FruitSlot/InfoContainer/Button_Auto", Button_Auto);

            // Hidden only when the slot panel loaded; CloseUI shows it again.
            GameInfo.Common.TopBar.HideTopBar();
        }

        //------------------------
        // Panel_ItemBar
        //------------------------
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject, false));
        mPanel_ItemBar = vObject.Obj as GameObject;

        if (mPanel_ItemBar != null)
        {
            this.AddToBone(mPanel_ItemBar, "", eBone.Orginal);
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            // The item bar gets the same activity flag and game type as the machine, with the
            // achievement kind fixed to the cash slot type.
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = (int)Ach_Type.Cash_Slot;
        }

        //------------------------
        // Slot
        //------------------------
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_FruitSlot", vObject, false));
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            // The model attaches to the Common bone, while every panel attaches to Orginal.
            this.AddToBone(mModel_Slot, "", eBone.Common);
            //------------------------
            //  Fill slot settings
            //------------------------
            //Add Slot component
            mSlot = mModel_Slot.AddComponent<OFruitSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.SingleMoney = 8;        //老虎機每遊戲次數須消耗的幸運值
            // These values come straight from rUI_SlotData; LimitMoney is fed from its SmallMoney
            // field.
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
            SetWords();
            //set Auth string
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
            }
        }

        //------------------------
        // Button_Back
        //------------------------
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_SlotExit", vObject, false));
        GameObject obj = vObject.Obj as GameObject;
        if (obj != null)
        {
            this.AddToBone(obj, "", eBone.Orginal);
            // The exit panel is placed at a fixed local offset from its bone.
            obj.transform.localPosition = new Vector3(460f, 275f);
            //Button Click
            OnUIClick("Panel_SlotExit/Button_Back", Button_Quit);
        }

        //Set Info List Position
        SetInfoListPosition(mInfoList);

        //------------------------
        //  Finish
        //------------------------
        SetDepth(mShell);

        // Waits one frame at a time until the machine reports its setup is done. If the model
        // failed to load, Slot is null and there is nothing to wait for.
        while (Slot != null && Slot.IsInitFinish != true)
        {
            yield return new WaitForEndOfFrame();
        }

        // The loading screen stays up through the wait above, so it is hidden only once the
        // machine reports it is ready or the model never loaded.
        mUIMgr.HideLoading(mShell);

        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;

        //Load History record
        GameInfo.SlotMgr.LoadHistoryRecord();

        //Send InSlot
        Send_IntoScene();

        // The welcome message appears only when the machine loaded; its callback,
        // Button_WelcomeMsg, runs the coin exchange and closes it.
        if (mSlot != null)
            GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(
                eUI.WelcomeMsg,
                new rUI_WelcomeMsg(Const_Common.GetDataString(40010),
                mSlot.ShopIntroduction + Const_Common.GetDataString(50007),
                Button_WelcomeMsg));
        //UnloadResource
        vObject.Dispose(); vObject = null;
    }

    /// <summary>
    /// Labels ID, Coin, Get and Bet read consecutive string ids starting at Fruit_Num; with the
    /// default 50051 they use 50051, 50052, 50053 and 50054.
    /// </summary>
    private void SetWords()
    {
        this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Fruit_Num); ;
        this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Fruit_Num + 1); ;
        this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Get/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Fruit_Num + 2); ;
        this.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Bet/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Fruit_Num + 3); ;                
    }
    /// <summary>
    /// Stores the value first, so it is kept even before the panel loads. The label shows the value
    /// over ExtreLuckHp and the bar fill is their ratio: 40 of 200 gives "40/200" and a fill of
    /// 0.2.
    /// </summary>
    public void SetLuckHp(ushort vHp)
    {
        mLuckHp = vHp;

        if (mMoney != null)
        {
            mMoney.text = vHp.ToString() + "/" + GameInfo.RoleMgr.ExtreLuckHp.ToString();
        }

        float hp = (float)vHp / (float)GameInfo.RoleMgr.ExtreLuckHp;

        if (mEnergyBar != null)
        {
            mEnergyBar.fillAmount = hp;
        }
    }
    //---------------------------------------------------------------------------
    // Send
    //---------------------------------------------------------------------------

    //S:進入遊戲場景 (Send)
    public void Send_IntoScene()
    {
        // Nothing is sent unless logged in; the buffer is sent with nothing written to it.
        if (GameInfo.RoleMgr.IsLogin == false) return;
        LanmeLor.Memory.ByteArrayBuffer buffer = new LanmeLor.Memory.ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage(
            (byte)eGameMessage.GameInfo,
            (byte)10,
            buffer);
    }
    //---------------------------------------------------------------------------
    // Button Event
    //---------------------------------------------------------------------------
    void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }
    /// <summary>
    /// Registered with mSettingInfo in BuildUI, and hands that same component to the machine when
    /// opening the settings.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }
    //Auto Spin button
    void Button_Auto(object vObject)
    {
        // Does nothing unless the machine allows auto spin. While auto spin runs, a press stops it
        // and clears AutoStop; otherwise it opens the auto-spin setup screen instead of starting
        // spins directly.
        if (mSlot.IsOpenAuto == false)       return;

        if (mSlot != null)
        {
            if (mSlot.IsAuto == true)
            {
                mSlot.IsAuto = false;
                mSlot.AutoStop = false;
            }
            else
            {
                //Open Spin Set
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(112));
            }
        }
    }

    /// <summary>
    /// Reached from the back button and the shared exit hook; the machine quits only when
    /// CheckCanQuit allows it.
    /// </summary>
    void Button_Quit(object vObject)
    {
        if (mSlot != null)
        {
            if (CheckCanQuit())
            {
                mSlot.DoQuit();
            }
        }
    }
    /// <summary>
    /// Runs the coin exchange when the machine exists, and closes the welcome message in either
    /// case.
    /// </summary>
    void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    private bool CheckCanQuit()
    {
        // Quitting is refused with a bubble message while auto spin runs. A SendandRcv of 1 or 2
        // also refuses, without a message; 0, 3 or more allow it, so a value of 3 lets the player
        // leave.
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);//60059; 遊戲中，無法離開遊戲
            return false;
        }
        Debug.Log(mSlot.SendandRcv);
        if (mSlot.SendandRcv >= 1 && mSlot.SendandRcv < 3)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Entry 0 is the anchor and is never moved. Each active entry after it is stacked 40 units
    /// apart, starting 140 above the anchor. For example, the 1st and 2nd active entries go to
    /// y+140 and y+100. Inactive entries are skipped and leave no gap. A null slot in the array
    /// is skipped.
    /// </summary>
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // If InfoBGs was not found, there is no anchor and no row moves.
        if (m_InfoList == null || m_InfoList[0] == null)
            return;
        Vector3 infoPiv = m_InfoList[0].transform.localPosition;
        int index = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null)
                continue;
            Vector3 pos = m_InfoList[i].transform.localPosition;
            if (i == 0 || m_InfoList[i].activeSelf == false)
            {
                continue;
            }
            // Only y changes; each row keeps its own x and z.
            m_InfoList[i].transform.localPosition = new Vector3(pos.x, infoPiv.y + 140f - (index * 40), pos.z);
            index++;
        }
    }
}
