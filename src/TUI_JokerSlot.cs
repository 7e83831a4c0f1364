/*
 * Builds and runs the Joker slot screen. BuildUI is a coroutine that loads four prefabs one after
 * another: the main panel, the item bar, the slot model and the exit button. It attaches the
 * number, setting, item-bar and slot components to them, waits until the slot reports it has
 * finished initialising, and then sends the enter-scene message and opens the welcome message. The
 * button handlers and SetActLimited read the mSlot created during that build, so they only act
 * once BuildUI has run. CloseUI drops the UI references and restores the top bar that BuildUI hid.
 */
using LanmeLor;
using LanmeLor.Memory;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TUI_JokerSlot
/// 乞丐角子主介面
/// </summary>
public class TUI_JokerSlot : TUI_Base
{
    /// <summary>
    /// Returns the bonus-money title sprite. It is null until BuildUI finds the main panel, and
    /// null again after CloseUI.
    /// </summary>
    public UISprite BonusMoneyTitle
    {
        get
        {
            return mBonusMoneyTitle;
        }
    }

    #region Struct
    /// <summary>
    /// Root object of the Item_JokerSlot prefab. The OJokerSlot component is added to it, and it is
    /// the only object here placed on eBone.Common.
    /// </summary>
    private GameObject mModel_Slot = null;

    #endregion
    #region Parameter
    //主Panel
    private GameObject mPanel_Slot = null;

    //功能列(OUI)
#pragma warning disable 0169
    private GameObject mPanel_ItemBar = null;
    #region PanelUI
    /// <summary>
    /// Each OUINum below is added to a child of Panel_JokerSlot in BuildUI. They stay null if that
    /// panel fails to load.
    /// </summary>
    private OUINum mRegID = null;
    private OUINum mTableID = null;
    private OUINum mCoin = null;
    private OUINum mTotalCycle = null;
    private OUINum mCycle = null;
    private OUINum mRB = null;
    private OUINum mBB = null;
    private OUINum mBonusMoney = null;
    //投入遊戲數量
    private OUINum mCredit = null;
    //獲得遊戲數量
    private OUINum mCount = null;
    //得分
    private OUINum mHit = null;
    /// <summary>
    /// Sprite found under N_LEVEL/01. It is assigned in BuildUI and only exposed through Level.
    /// </summary>
    private UISprite mLevel = null;
    /// <summary>
    /// Label that shows either the exchange ratio or the trial-machine text, depending on the
    /// player's VIP level.
    /// </summary>
    private UILabel mAuthObj = null;
    private UISprite mBonusMoneyTitle = null;

    /// <summary>
    /// Holds the slot-info rows in the order of the name array in BuildUI. A row whose child is
    /// missing leaves a null slot. The whole array stays null when none of the rows exist.
    /// </summary>
    private GameObject[] mInfoList = null;

    #endregion
    #endregion
    #region Struct
    /// <summary>
    /// 遊戲主物件
    /// </summary>
    private OJokerSlot mSlot = null;
    /// <summary>
    /// 符號表物件
    /// </summary>
    private OUISymbol mSymbol = null;
    /// <summary>
    /// 功能列(OUI)
    /// </summary>
    private OUIItemBar mItemBar = null;
    /// <summary>
    /// 幸運轉次
    /// </summary>
    private GameObject mActCycleObj = null;
    /// <summary>
    /// Stays null when the ActLimited row has no Value child, so every write to it is guarded.
    /// </summary>
    private UILabel mActCycleLabel = null;
    /// <summary>
    /// Wired in BuildUI so that its button calls Button_Setting. It is also the object passed on to
    /// DoOpenUI_Setting.
    /// </summary>
    private OUISettingInfo mSettingInfo = null;
    #region Property
    /// <summary>
    /// 遊戲主物件
    /// </summary>
    public OJokerSlot Slot
    {
        get
        {
            return mSlot;
        }
    }
    /// <summary>
    /// 符號表物件
    /// </summary>
    public OUISymbol SymBol
    {
        get
        {
            return mSymbol;
        }
    }
    /// <summary>
    /// 功能列(OUI)
    /// </summary>
    public OUIItemBar ItemBar
    {
        get
        {
            return mItemBar;
        }
    }
    #region PanelUI
    public OUINum RegID
    {
        get
        {
            return mRegID;
        }
    }
    public OUINum TableID
    {
        get
        {
            return mTableID;
        }
    }
    public OUINum Coin
    {
        get
        {
            return mCoin;
        }
    }
    public OUINum TotalCycle
    {
        get
        {
            return mTotalCycle;
        }
    }
    public OUINum Cycle
    {
        get
        {
            return mCycle;
        }
    }
    public OUINum RB
    {
        get
        {
            return mRB;
        }
    }
    public OUINum BB
    {
        get
        {
            return mBB;
        }
    }
    public OUINum BonusMoney
    {
        get
        {
            return mBonusMoney;
        }
    }
    /// <summary>
    /// 投入遊戲數量
    /// </summary>
    public OUINum Credit
    {
        get
        {
            return mCredit;
        }
    }
    /// <summary>
    /// 獲得遊戲數量
    /// </summary>
    public OUINum Count
    {
        get
        {
            return mCount;
        }
    }
    /// <summary>
    /// 得分
    /// </summary>
    public OUINum Hit
    {
        get
        {
            return mHit;
        }
    }
    public UISprite Level
    {
        get
        {
            return mLevel;
        }
    }

    /// <summary>
    /// 幸運轉次Obj
    /// </summary>
    public GameObject ActCycleObj
    {
        get
        {
            return mActCycleObj;
        }
    }
    /// <summary>
    /// 幸運轉次Label
    /// </summary>
    public UILabel ActCycleLabel
    {
        get
        {
            return mActCycleLabel;
        }
    }

    #endregion
    /// <summary>
    /// 遊戲類型
    /// </summary>
    public byte GameType { get; private set; }
    /// <summary>
    /// Same array that SetInfoListPosition lays out, with possible null entries.
    /// </summary>
    public GameObject[] InfoList
    {
        get
        {
            return mInfoList;
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// Base text id for the four info labels. SetWords reads this id and the next three, so
    /// changing it shifts all four labels together.
    /// </summary>
    public int Joker_Num = 50151;
    /// <summary>
    /// TUI_JokerSlot
    /// </summary>
    /// <param name="vUIMgr"></param> 父系的UI管理器
    /// <param name="vUI"></param> 自身底層編號
    /// <param name="vUIName"></param> 自身的UI名稱
    /// <param name="vCameraKind"></param> 使用鏡頭種類
    /// <param name="vDepth"></param> 深度
    /// <param name="vRank"></param> 堆疊等級
    public TUI_JokerSlot(TUIMgr vUIMgr, eUI vUI, string vUIName,
                           eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName,
                                                                              vCameraKind, vDepth, vRank)
    {
        #region Parameter
        // Every UI reference starts null. Each one is filled only when its prefab loads in
        // BuildUI.
        mModel_Slot = null;

        //主Panel
        mPanel_Slot = null;

        //功能列(OUI)
        mPanel_ItemBar = null;

        #region PanelUI
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mRB = null;
        mBB = null;
        mBonusMoney = null;
        //投入遊戲數量
        mCredit = null;
        //獲得遊戲數量
        mCount = null;
        //得分
        mHit = null;
        mLevel = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        #endregion
        #endregion
        #region Sturct
        //遊戲主物件
        mSlot = null;
        //符號表物件
        mSymbol = null;
        //功能列(OUI)
        mItemBar = null;
        //設定列
        mSettingInfo = null;
        #endregion
    }
    /// <summary>
    /// CloseUI
    /// 關閉這個頁面
    /// </summary>
    public override void CloseUI()
    {
        #region Parameter
        // mSlot, mActCycleObj and mActCycleLabel are not cleared here. Only the panel, number and
        // item-bar references are dropped.
        mModel_Slot = null;

        //主Panel
        mPanel_Slot = null;

        //功能列(OUI)
        mPanel_ItemBar = null;

        #region PanelUI
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mRB = null;
        mBB = null;
        mBonusMoney = null;
        //投入遊戲數量
        mCredit = null;
        //獲得遊戲數量
        mCount = null;
        //得分
        mHit = null;
        mLevel = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        #endregion
        #endregion
        #region Sturct
        //符號表物件
        mSymbol = null;
        //功能列(OUI)
        mItemBar = null;
        //設定列
        mSettingInfo = null;
        #endregion

        // Undoes the HideTopBar call made in BuildUI once the slot model has loaded.
        GameInfo.Common.TopBar.ShowTopBar();

        base.CloseUI();
    }

    /// <summary>
    /// 取得UI的模型
    /// </summary>
    /// <param name="vShell"></param>
    /// <param name="vValue"></param>
    /// <returns></returns>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // The shell must be stored first, because ShowLoading, SetDepth and HideLoading later in
        // this coroutine all use it.
        mShell = vShell;
        object vUI_Data = vValue;

        #region 取出各UI模組
        {
            // A single TResObject is reused for all four bundle loads. Each load replaces
            // aObject.Obj, so the result is read straight after its own yield.
            TResObject aObject = new TResObject();
            string _bundlePath = string.Empty;

            //開啟遊戲讀取畫面
            mUIMgr.ShowLoading(mShell, true);

            //遊戲類型
            GameType = ((rUI_SlotData)vUI_Data).GameType;

            //遊戲類型 詢問是第幾種遊戲大廳
            _bundlePath = Const_Common.GetGameBundle(((rUI_SlotData)vUI_Data).GameType,
                eBundleKind.None);

            // Waits for the main panel prefab from the game bundle before any child lookups run.
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(
                                                                  _bundlePath,
                                                                  "Panel_JokerSlot",
                                                                  aObject, false, true),
                                                              null);
            // If the panel fails to load, every panel number stays null and no buttons are wired.
            // The later loads still run.
            mPanel_Slot = aObject.Obj as GameObject;
            if (mPanel_Slot != null)
            {
                // The panel is attached to the bone before the FindChild calls, since those
                // lookups use the full path under Panel_JokerSlot.
                AddToBone(mPanel_Slot, "", eBone.Orginal);

                // AddComponent puts a new OUINum on each display node. The Init calls below
                // configure these components once they all exist.
                mRegID = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
                mTableID = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
                mCoin = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
                mTotalCycle = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
                mCycle = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
                mRB = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/RB/Num").AddComponent<OUINum>();
                mBB = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
                mCredit = FindChild("Panel_JokerSlot/UI/N_CREDIT").AddComponent<OUINum>();
                mCount = FindChild("Panel_JokerSlot/UI/N_COUNT").AddComponent<OUINum>();
                mHit = FindChild("Panel_JokerSlot/UI/N_PAYOUT").AddComponent<OUINum>();
                mSettingInfo = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Button_Info")
                                              .AddComponent<OUISettingInfo>();

                mLevel = FindChild("Panel_JokerSlot/UI/N_LEVEL/01").GetComponent<UISprite>();

                mBonusMoneyTitle = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
                // The sprite name is "Get gold" with the current language string appended, so the
                // title follows the player's language. The title starts hidden.
                mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
                mBonusMoneyTitle.gameObject.SetActive(false);

                mBonusMoney = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
                // The bonus number starts hidden together with its title.
                mBonusMoney.gameObject.SetActive(false);

                mAuthObj = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();


                // The order of these names fixes the index each row takes in mInfoList. Index 0
                // must stay the background row, because SetInfoListPosition uses it as the anchor
                // and never moves it.
                string[] _tInfoList = { "InfoBGs", "Auth", "Coin", "BB", "RB", "ActLimited" };

                for (int i = 0; i < _tInfoList.Length; i++)
                {
                    if (FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/" + _tInfoList[i]) != null)
                    {
                        // The array is created on the first row that exists. It is sized to the
                        // full name list so the indexes keep matching the names.
                        if (mInfoList == null)
                        {
                            mInfoList = new GameObject[_tInfoList.Length];
                        }

                        mInfoList[i] = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/" + _tInfoList[i]).gameObject;
                    }
                }
                
                // Each number is initialised with its own kind and two integer settings. The bonus
                // number uses the HIDE kind with the "Get gold" prefix.
                mRegID.Init("", eNumKind.ALL, 2, 0);
                mTableID.Init("", eNumKind.ALL, 2, 0);
                mCoin.Init("", eNumKind.LITE, 2, 0);
                mTotalCycle.Init("", eNumKind.LITE, 2, 0);
                mCycle.Init("", eNumKind.LITE, 2, 0);
                mRB.Init("", eNumKind.LITE, 2, 0);
                mBB.Init("", eNumKind.LITE, 2, 0);
                mCredit.Init("N_N", eNumKind.ALL, 1, 0);
                mCount.Init("N_N", eNumKind.ALL, 4, 0);
                mHit.Init("N_N", eNumKind.ALL, 1, 0);
                mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);

                // Hands this screen to the setting info component, with Button_Setting as the
                // callback it invokes.
                mSettingInfo.Init(Button_Setting, this);

                // Registers Button_Quit as the game-exit handler, so the global exit goes through
                // the same CheckCanQuit guard as the on-screen back button.
                Const_Common.SetGameExit(Button_Quit);
                
                //自動的按鈕
                OnUIClick("Panel_JokerSlot/InfoContainer/SlotInfo/Button_Auto", Button_Auto, null);
            }

            //ItemBar讀取
            _bundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);
            // The item bar comes from the lobby bundle rather than the game bundle.
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(_bundlePath,
                                                                  "Panel_ItemBar",
                                                                  aObject, false, true),
                                                              null);
            // The item bar is given the activity flag, exchange rate and game type from the same
            // slot data that the slot model receives below.
            mPanel_ItemBar = aObject.Obj as GameObject;
            if (mPanel_ItemBar != null)
            {
                AddToBone(mPanel_ItemBar, "", eBone.Orginal);
                mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
                mItemBar.UI = this;
                mItemBar.NewItemObj = true;
                mItemBar.IsActivity = ((rUI_SlotData)vUI_Data).IsActivity;
                mItemBar.GameRate = ((rUI_SlotData)vUI_Data).ExchengRate;
                mItemBar.GameKind = ((rUI_SlotData)vUI_Data).GameType;
                mItemBar.AchKind = 11;
            }

            // The slot model is loaded from the game's Items bundle.
            _bundlePath = Const_Common.GetGameBundle(((rUI_SlotData)vUI_Data).GameType,
                                                     eBundleKind.Items);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(
                                                                  _bundlePath,
                                                                  "Item_JokerSlot",
                                                                  aObject, false, true),
                                                              null);
            mModel_Slot = aObject.Obj as GameObject;
            if (mModel_Slot != null)
            {
                AddToBone(mModel_Slot, "", eBone.Common);
                // The OJokerSlot is created here and given its settings from the slot data.
                // Everything that reads mSlot (SetWords, the auth text, GetActCycleShowOff, the
                // init wait) depends on this block running.
                mSlot = mModel_Slot.AddComponent<OJokerSlot>();
                mSlot.IsActivity = ((rUI_SlotData)vUI_Data).IsActivity;
                mSlot.RegID = ((rUI_SlotData)vUI_Data).RegID;
                mSlot.TableID = ((rUI_SlotData)vUI_Data).TableID;
                mSlot.BetRate = ((rUI_SlotData)vUI_Data).CoinRate;
                mSlot.LimitMoney = ((rUI_SlotData)vUI_Data).SmallMoney;
                mSlot.ExchengRate = ((rUI_SlotData)vUI_Data).ExchengRate;
                mSlot.ShopIntroduction = ((rUI_SlotData)vUI_Data).Introduction;

                // SetWords runs only inside this block, so the four info labels keep their prefab
                // text when the model fails to load.
                SetWords();

                // A VIP level of 0 shows the fixed trial text. Any other level shows the ratio,
                // for example an exchange rate of 100 gives "100:1".
                if (GameInfo.RoleMgr.VIPLevel == 0)
                {
                    mAuthObj.text = "[FFFF00]試玩機台[-]";
                }
                else
                {
                    mAuthObj.text = mSlot.ExchengRate + ":1";
                }

                // The top bar is hidden only when the slot model exists. CloseUI shows it again
                // unconditionally.
                GameInfo.Common.TopBar.HideTopBar();

                //獎勵限制幸運轉次
                if (FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ActLimited") != null)
                {
                    // Resolved here rather than with the other rows, because its visibility
                    // depends on mSlot, which only exists from this point.
                    mActCycleObj = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ActLimited").gameObject;

                    // Without a Value child the row can still be shown or hidden, but
                    // SetActLimited cannot write a cycle count to it.
                    if (mActCycleObj.transform.Find("Value") != null)
                    {
                        mActCycleLabel = mActCycleObj.transform.Find("Value").
                                                         GetComponent<UILabel>();
                    }

                    //是否有幸運轉次
                    mActCycleObj.SetActive(GetActCycleShowOff());
                }
            }

            // The exit button prefab also comes from the lobby bundle.
            _bundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadBundle(_bundlePath, "Panel_SlotExit", aObject, false, true),
                null);
            GameObject _UI = aObject.Obj as GameObject;
            if (_UI != null)
            {
                AddToBone(_UI, "", eBone.Orginal);
                // Places the back button at a fixed local offset after it is attached to the bone.
                _UI.transform.localPosition = new Vector3(460f, 275f);

                OnUIClick("Panel_SlotExit/Button_Back", Button_Quit, null);
            }

            // Stacks the info rows once the ActLimited visibility has been decided. SetActLimited
            // re-runs this whenever that row is shown.
            SetInfoListPosition(mInfoList);
            SetDepth(mShell);

            // Yields one frame at a time until the slot finishes initialising. When no slot was
            // created, the wait is skipped and loading ends at once.
            while (Slot != null && !Slot.IsInitFinish)
                yield return new WaitForEndOfFrame();

            mUIMgr.HideLoading(mShell);
            // The game kind is set before the history record loads and the enter message is sent.
            GameInfo.RoleMgr.GameKind = ((rUI_SlotData)vUI_Data).GameType;
            GameInfo.SlotMgr.LoadHistoryRecord();

            // Sends the enter-scene message and then opens the welcome message. The message text
            // is the slot's introduction, or the raw data's introduction when there is no slot,
            // followed by text id 50007. Its button runs Button_WelcomeMsg.
            Send_IntoScene();

            
            //強制串跳字串
            GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(
                eUI.WelcomeMsg,
                new rUI_WelcomeMsg(
                    Const_Common.GetDataString(40010),
                    (mSlot != null ? mSlot.ShopIntroduction : ((rUI_SlotData)vUI_Data).Introduction) + Const_Common.GetDataString(50007),
                    Button_WelcomeMsg));

            // Disposed only after the last load has finished with it.
            aObject.Dispose();
            #endregion
        }
    }

    /// <summary>
    /// Fills four labels from consecutive text ids. With the default base of 50151 they get 50151
    /// for ID, 50152 for Coin, 50153 for TotalCycle and 50154 for Cycle.
    /// </summary>
    private void SetWords()
    {
        FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text =
                    Const_Common.GetDataString(Joker_Num);
        FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text =
            Const_Common.GetDataString(Joker_Num + 1);
        FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text =
            Const_Common.GetDataString(Joker_Num + 2);
        FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text =
            Const_Common.GetDataString(Joker_Num + 3);
    }
    /// <summary>
    /// 送出遊戲進入確認
    /// </summary>
    public void Send_IntoScene()
    {
        // Nothing is sent while the player is not logged in.
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        ByteArrayBuffer _buffer = new ByteArrayBuffer();
        // The message carries an empty buffer. Only the two codes identify it.
        GameInfo.NetMgr.SendMessage(38, 10, _buffer);
    }

    /// <summary>
    /// Info按鈕
    /// </summary>
    /// <param name="aObject"></param>
    private void Button_Info(object vObject)
    {
        if (mSlot != null)
            mSlot.Open_Info();
    }

    /// <summary>
    /// setting按鈕
    /// </summary>
    /// <param name="aObject"></param>
    public void Button_Setting(object vObject)
    {
        // Does nothing until the slot exists. Otherwise it opens the slot's setting UI using the
        // shared setting info.
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// 自動按鈕
    /// </summary>
    /// <param name="aObject"></param>
    private void Button_Auto(object vObject)
    {
        // Returns early when auto play is not allowed. A running auto play is switched off.
        // Otherwise the auto-stop dialog opens with 120 as its argument.
        if (!mSlot.IsOpenAuto)
        {
            return;
        }
        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
            return;
        }
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto,
                                                new rUI_SlotAutoStop(120));
    }

    /// <summary>
    /// exit按鈕
    /// </summary>
    /// <param name="aObject"></param>
    private void Button_Quit(object vObject)
    {
        // The null check comes first, so CheckCanQuit can read mSlot without its own guard.
        if (mSlot != null && CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }

    /// <summary>
    /// Closing the welcome message first asks the slot to change coins, if the slot exists, and
    /// then closes the message UI in every case.
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }
    /// <summary>
    /// 是否可以離開
    /// </summary>
    /// <returns></returns>
    private bool CheckCanQuit()
    {
        // Quitting is refused while auto play runs. The player sees bubble text 60059 in yellow
        // for one second.
        if (mSlot.IsAuto == true)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1.0f);
            return false;
        }
        // Only the _NULL and BET states allow leaving. Every other status shows bubble text 60063
        // and blocks the quit.
        switch (mSlot.Status)
        {
            case eJokerStatus._NULL:
            case eJokerStatus.BET:
                return true;

            default:
                {
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1.0f);
                    return false;
                }
        }
    }

    /// <summary>
    /// 設置下一轉次
    /// </summary>
    /// <param name="cycle"></param>
    public void SetActLimited(int vCycle)
    {
        // mActCycleObj is only assigned after mSlot is created, so this check also ensures
        // GetActCycleShowOff can read mSlot.
        if (mActCycleObj != null)
        {
            //是否有幸運轉次
            mActCycleObj.SetActive(GetActCycleShowOff());

            // The label and layout update only while the row is visible. A hidden row keeps its
            // old text.
            if (mActCycleObj.activeSelf && ActCycleLabel != null)
            {
                // A cycle of 5 becomes "活動轉次:5". The rows are then re-stacked so the shown row
                // takes its place in the column.
                ActCycleLabel.text = string.Format("活動轉次:{0}", vCycle);
                SetInfoListPosition(mInfoList);
            }
        }
    }

    /// <summary>
    /// 是否顯示
    /// </summary>
    /// <returns></returns>
    private bool GetActCycleShowOff()
    {
        //協議通知活動否
        if (!TActivityMgr.IsInActivity_ByActID(22))
        {
            return false;
        }
        // The row shows only while activity 22 is running and the slot's exchange rate is not 50.
        // Both checks must pass.
        if (mSlot.ExchengRate == 50)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 設定info顯示
    /// </summary>
    /// <param name="m_InfoList"></param>
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // With no array, or no anchor row at index 0, nothing is laid out.
        if (m_InfoList == null || m_InfoList[0] == null)
            return;
        // Row 0 is the anchor. Its y position is the base for every other row, and the anchor
        // itself is never moved.
        Vector3 nPosition = m_InfoList[0].transform.localPosition;

        // j counts only the rows placed so far, so hidden or missing rows leave no gap.
        int j = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null)
                continue;
            Vector3 pMPosition = m_InfoList[i].transform.localPosition;

            // Each visible row sits 40 below the previous one, starting 140 above the anchor. With
            // an anchor y of 0, visible Auth, Coin and RB rows and a hidden BB row, the y values
            // become 140, 100 and 60. BB keeps its old position.
            if (i != 0 && m_InfoList[i].activeSelf)
            {
                m_InfoList[i].transform.localPosition = new Vector3(pMPosition.x, nPosition.y + 140f - 40 * j, pMPosition.z);
                j++;
            }
        }
    }
}
