/*
 * Builds and runs the slot-machine screen. BuildUI is a coroutine that loads four prefabs in a
 * fixed order: the game panel, the lobby item bar, the slot model and the exit panel. It attaches
 * number and setting widgets to the panel and copies the fields of the rUI_SlotData argument into
 * the item bar and the OSouthSlot component. It then waits for that component to finish
 * initialising before it hides the loading overlay, loads history, sends the scene-entry message
 * and opens the welcome dialog. The button handlers pass player actions to the OSouthSlot
 * instance. CloseUI drops the widget references and restores the top bar that BuildUI hid.
 */
using LanmeLor;
using LanmeLor.Memory;
using System.Collections;
using UnityEngine;

public class TUI_SouthSlot : TUI_Base
{
    /// <summary>
    /// Base text id for the info labels: SetWords reads South_Num through South_Num + 3, so
    /// changing this value shifts all four label texts together.
    /// </summary>
    public int South_Num = 50251;
    private GameObject mModel_Slot;
    private GameObject mPanel_Slot;
    private GameObject mPanel_ItemBar;
    private OSouthSlot mSlot;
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
    private UILabel mAuthObj;              //乘數倍率    
    private UISprite mBonusMoneyTitle;
    /// <summary>
    /// Index i matches the i-th name in the array built in BuildUI. The array stays null if no
    /// named area is found, and single entries stay null for areas that are missing.
    /// </summary>
    private GameObject[] mInfoList = null;      //區域列表
    private OUISettingInfo mSettingInfo;        //設定界面

    public UISprite BonusMoneyTitle { get { return mBonusMoneyTitle; } }
    public OSouthSlot Slot { get { return mSlot; } }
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
    /// Copied from the slot data at the very start of BuildUI, before any bundle loads.
    /// </summary>
    public byte GameType { get; private set; }
    public GameObject[] InfoList { get { return mInfoList; } }

    /// <summary>
    /// Every widget reference starts null, and nothing is looked up until BuildUI runs against the
    /// loaded prefabs.
    /// </summary>
    public TUI_SouthSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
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
        mInfoList = null;
        mSymbol = null;
        mItemBar = null;
        mSettingInfo = null;
    }

    /// <summary>
    /// Drops the references that BuildUI took, shows the top bar again and then leaves the rest of
    /// the teardown to the base class.
    /// </summary>
    public override void CloseUI()
    {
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
        mInfoList = null;
        mSymbol = null;
        mItemBar = null;
        mSettingInfo = null;
        GameInfo.Common.TopBar.ShowTopBar();
        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_SlotData. It is cast through object at each use, so any other type
    /// throws an InvalidCastException. The four loads run one after another, and each waits for the
    /// previous one to finish.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        {
            // One holder is reused for all four loads: each load overwrites Obj, so Obj is read
            // straight after its own load. The holder is disposed at the end.
            TResObject vObject = new TResObject();
            string zBundle = string.Empty;
            // Loading 顯示
            mUIMgr.ShowLoading(mShell, true);

            // vValue 轉換型別
            GameType = ((rUI_SlotData)(object)vValue).GameType;
            // 機台 rcc
            zBundle = Const_Common.GetGameBundle(((rUI_SlotData)(object)vValue).GameType, eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_SouthSlot", vObject));
            // The "as" cast gives null when the load produced nothing, and then the whole widget
            // setup for this panel is skipped.
            mPanel_Slot = vObject.Obj as GameObject;
            if (mPanel_Slot != null)
            {
                AddToBone(mPanel_Slot, "", eBone.Orginal);
                mRegID = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
                mTableID = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
                mCoin = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
                mTotalCycle = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
                mCycle = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
                mSB = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/SB/Num").AddComponent<OUINum>();
                mBB = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
                mCredit = FindChild("Panel_SouthSlot/UI/N_CREDIT").AddComponent<OUINum>();
                mCount = FindChild("Panel_SouthSlot/UI/N_COUNT").AddComponent<OUINum>();
                mCount2 = FindChild("Panel_SouthSlot/UI/N_COUNT1/COUNT_A").AddComponent<OUINum>();
                mCount3 = FindChild("Panel_SouthSlot/UI/N_COUNT1/COUNT_B").AddComponent<OUINum>();
                mHit = FindChild("Panel_SouthSlot/UI/N_WIN").AddComponent<OUINum>();
                mSettingInfo = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();
                mBonusMoneyTitle = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
                // The sprite is chosen by appending the player's language string, so each language
                // needs a sprite named that way in the atlas.
                mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
                mBonusMoneyTitle.gameObject.SetActive(false);
                mBonusMoney = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
                mBonusMoney.gameObject.SetActive(false);
                mAuthObj = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
                // The order matters: index 0, the background group, is the anchor that
                // SetInfoListPosition measures from, and the other areas are stacked below it in
                // this order. The array is created only when the first match is found.
                string[] wInfoCount = new string[] { "InfoBGs", "Auth", "Coin", "BB", "SB" };
                for (int i = 0; i < wInfoCount.Length; i++)
                {
                    if (FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/" + wInfoCount[i]) != null)
                    {
                        if (mInfoList == null)
                            mInfoList = new GameObject[wInfoCount.Length];
                        mInfoList[i] = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/" + wInfoCount[i]).gameObject;
                    }
                }

                // The ids, credit, counts and win use the ALL kind, the cycle and coin stats use
                // LITE, and the bonus figure uses HIDE. Count2, Count3 and the bonus pass 0 as the
                // last argument, and the rest pass 2.
                mRegID.Init("", eNumKind.ALL, 2);
                mTableID.Init("", eNumKind.ALL, 2);
                mCoin.Init("", eNumKind.LITE, 2);
                mTotalCycle.Init("", eNumKind.LITE, 2);
                mCycle.Init("", eNumKind.LITE, 2);
                mSB.Init("", eNumKind.LITE, 2);
                mBB.Init("", eNumKind.LITE, 2);
                mCredit.Init("", eNumKind.ALL, 2);
                mCount.Init("", eNumKind.ALL, 2);
                mCount2.Init("", eNumKind.ALL, 0);
                mCount3.Init("", eNumKind.ALL, 0);
                mHit.Init("", eNumKind.ALL, 2);
                mBonusMoney.Init("Get gold", eNumKind.HIDE, 0);
                //規則說明
                mSettingInfo.Init(Button_Setting,this);
                //按鈕事件
                Const_Common.SetGameExit(Button_Quit);

                OnUIClick("Panel_SouthSlot/InfoContainer/SlotInfo/Button_Auto", Button_Auto);
            }

            // ItemBar rcc
            zBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
            // The item bar comes from the lobby bundle, not the game bundle, so it is shared with
            // other games.
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_ItemBar", vObject)); ;
            mPanel_ItemBar = vObject.Obj as GameObject;
            if (mPanel_ItemBar != null)
            {
                AddToBone(mPanel_ItemBar, "", eBone.Orginal);
                mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
                mItemBar.UI = this;
                mItemBar.NewItemObj = true;// 使用新的道具欄設定
                mItemBar.IsActivity = ((rUI_SlotData)(object)vValue).IsActivity;
                mItemBar.GameRate = ((rUI_SlotData)(object)vValue).ExchengRate;
                mItemBar.GameKind = ((rUI_SlotData)(object)vValue).GameType;
                mItemBar.AchKind = 11;
            }

            // Symbol rcc
            zBundle = Const_Common.GetGameBundle(((rUI_SlotData)(object)vValue).GameType, eBundleKind.Items);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Item_SouthSlot", vObject));
            mModel_Slot = vObject.Obj as GameObject;
            if (mModel_Slot != null)
            {
                AddToBone(mModel_Slot, "", eBone.Common);
                // The slot component is attached and its fields are set before it has finished
                // initialising. The wait loop below blocks on IsInitFinish.
                mSlot = mModel_Slot.AddComponent<OSouthSlot>();
                mSlot.IsActivity = ((rUI_SlotData)(object)vValue).IsActivity;
                mSlot.RegID = ((rUI_SlotData)(object)vValue).RegID;
                mSlot.TableID = ((rUI_SlotData)(object)vValue).TableID;
                mSlot.BetRate = ((rUI_SlotData)(object)vValue).CoinRate;
                mSlot.LimitMoney = ((rUI_SlotData)(object)vValue).SmallMoney;
                mSlot.ExchengRate = ((rUI_SlotData)(object)vValue).ExchengRate;
                mSlot.ShopIntroduction = ((rUI_SlotData)(object)vValue).Introduction;

                SetWords();
                // A VIP level of 0 shows the trial-machine label. Any other level shows the
                // exchange ratio: for example, an ExchengRate of 100 gives "100:1".
                if (GameInfo.RoleMgr.VIPLevel == 0)
                {
                    mAuthObj.text = "[FFFF00]試玩機台[-]";
                }
                else
                {
                    mAuthObj.text = mSlot.ExchengRate + ":1";
                }

                // The top bar is hidden only when the slot model loaded, and CloseUI shows it
                // again.
                GameInfo.Common.TopBar.HideTopBar();
            }

            // 退出
            zBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_SlotExit", vObject));
            GameObject wModel_Exit = vObject.Obj as GameObject;
            if (wModel_Exit != null)
            {
                AddToBone(wModel_Exit, "", eBone.Orginal);
                wModel_Exit.transform.localPosition = new Vector3(460f, 275f);
                OnUIClick("Panel_SlotExit/Button_Back", Button_Quit);
            }

            // This runs after every load, so each area's activeSelf state is final when the
            // positions are worked out.
            SetInfoListPosition(mInfoList);
            SetDepth(mShell);
            // If the slot never loaded, the loop exits at once. Otherwise it yields once per
            // frame, and the loading overlay stays up until the slot reports that it has finished
            // initialising.
            while (Slot != null && !Slot.IsInitFinish)
            {
                yield return new WaitForEndOfFrame();
            }
            mUIMgr.HideLoading(mShell);
            // The game kind is set after the wait, ahead of the history load and the scene-entry
            // message.
            GameInfo.RoleMgr.GameKind = ((rUI_SlotData)(object)vValue).GameType;
            GameInfo.SlotMgr.LoadHistoryRecord();
            Send_IntoScene();
            //歡迎訊息
            GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), (mSlot != null ? mSlot.ShopIntroduction : ((rUI_SlotData)(object)vValue).Introduction) + Const_Common.GetDataString(50007), Button_WelcomeMsg));

            vObject.Dispose();
        }
    }

    /// <summary>
    /// The labels sit inside the game panel, but this is called only after the slot model has also
    /// loaded.
    /// </summary>
    private void SetWords()
    {
        FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(South_Num);
        FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(South_Num + 1);
        FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(South_Num + 2);
        FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(South_Num + 3);
    }

    /// <summary>
    /// Sends nothing when the player is not logged in. Otherwise it sends an empty payload under
    /// the fixed command pair.
    /// </summary>
    public void Send_IntoScene()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer zByteArrayBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(32, 0x0A, zByteArrayBuffer);
    }

    private void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    /// <summary>
    /// Does nothing until the slot exists. The slot receives the setting widget that BuildUI
    /// attached.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if(mSlot!=null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// Acts only when the slot allows auto play. A press while auto play is running turns it off,
    /// and otherwise the auto-play dialog opens.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if(mSlot.IsOpenAuto==false)
        {
            return;
        }
        if (mSlot != null&&mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(118));
        }
    }

    /// <summary>
    /// Quitting needs both a loaded slot and a passing CheckCanQuit, which shows its own message
    /// when it refuses.
    /// </summary>
    void Button_Quit(object vObject)
    {
        if (mSlot != null&& CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }

    /// <summary>
    /// Dismissing the welcome dialog first triggers the slot's coin change and then closes the
    /// dialog in any case.
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
            mSlot.DoChangeCoin();
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// The caller has already checked mSlot for null. Auto play always blocks quitting. Without
    /// auto play, only the IDEL and BET states allow it, and every other state shows the
    /// round-not-finished message.
    /// </summary>
    bool CheckCanQuit()
    {
        if (mSlot.IsAuto)
        {
            // 自動下注中不允許離開
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }
        else if (mSlot.Status == eSouthStatus.IDEL || mSlot.Status == eSouthStatus.BET)
        {
            return true;
        }
        else
        {
            // 當局未結束不允許離開
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1f);
            return false;
        }
    }

    /// <summary>
    /// Stacks the active areas after index 0 downward from the anchor, 40 units apart. The n-th
    /// active one goes to anchor y + 140 - 40(n-1), and x and z are kept. For example, with anchor
    /// y = 0, Auth and Coin active, BB inactive and SB active, the results are Auth 140, Coin 100
    /// and SB 60. Inactive areas keep their position and do not take a place, and the anchor itself
    /// is never moved.
    /// </summary>
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // Without the background group there is no anchor to measure from, so nothing is moved.
        if (m_InfoList == null || m_InfoList[0] == null)
            return;
        Vector3 StartPos = m_InfoList[0].transform.localPosition;//第一區域位置
        int AddPosY = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null)
                continue;
            Vector3 v = m_InfoList[i].transform.localPosition;
            if (i != 0 && m_InfoList[i].activeSelf)
            {
                m_InfoList[i].transform.localPosition = new Vector3(v.x, StartPos.y + 140 - (AddPosY * 40), v.z);
                AddPosY++;
            }
        }
    }
}
