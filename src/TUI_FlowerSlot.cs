/*
 * Builds the screen for a slot-style game: BuildUI loads the main panel, a shared item bar, the
 * game model and an exit panel in that order, binding number widgets, labels and buttons to
 * children of the main panel and attaching OFlowerSlot to the model. After the model reports it is
 * initialised it hides the loading screen, records the game kind, loads history, sends the
 * enter-scene request and opens a welcome message whose button starts the coin change. Button
 * handlers forward to the model, with quitting gated by CheckCanQuit, while SetActLimited and
 * SetInfoListPosition keep the optional activity row and the info rows stacked. CloseUI drops the
 * references and shows the top bar again.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class TUI_FlowerSlot : TUI_Base
{
    GameObject mModel_Slot;
    GameObject mPanel_Slot;
    GameObject mPanel_ItemBar;

    UISprite mBonusMoneyTitle;
    OFlowerSlot mSlot = null;
    OUISymbol mSymbol = null;
    OUIItemBar mItemBar = null;
    OUINum mRegID;
    OUINum mTableID;
    OUINum mCoin;
    OUINum mTotalCycle;
    OUINum mCycle;
    OUINum mRB;
    OUINum mBB;
    OUINum mBonusMoney;
    OUINum mJPMoney;
    OUINum mCredit;
    OUINum mCount;
    OUINum mCount2;
    OUINum mCount3;
    OUINum mHit;
    OUINum mLEDNum;
    UILabel mAuthObj;
    GameObject mActCycleObj;
    UILabel mActCycleLabel;

    /// <summary>
    /// Indexed like the name list in BuildUI, so index 0 is the row that anchors
    /// SetInfoListPosition; names with no matching child leave null entries.
    /// </summary>
    GameObject[] mInfoList;
    OUISettingInfo mSettingInfo;
    /// <summary>
    /// Base string id for SetWords, which reads four consecutive ids: with the default 50201 the
    /// labels get 50201, 50202, 50203 and 50204.
    /// </summary>
    public int Flower_Num = 50201;

    #region public
    public UISprite BonusMoneyTitle
    {
        get
        {
            return mBonusMoneyTitle;
        }
    }

    public OFlowerSlot Slot
    {
        get
        {
            return mSlot;
        }
    }

    public OUISymbol SymBol
    {
        get
        {
            return mSymbol;
        }
    }

    public OUIItemBar ItemBar
    {
        get
        {
            return mItemBar;
        }
    }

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

    public OUINum JPMoney
    {
        get
        {
            return mJPMoney;
        }
    }

    public OUINum Credit
    {
        get
        {
            return mCredit;
        }
    }

    public OUINum Count
    {
        get
        {
            return mCount;
        }
    }

    public OUINum Count2
    {
        get
        {
            return mCount2;
        }
    }

    public OUINum Count3
    {
        get
        {
            return mCount3;
        }
    }

    public OUINum Hit
    {
        get
        {
            return mHit;
        }
    }

    public OUINum LEDNum
    {
        get
        {
            return mLEDNum;
        }
    }

    public GameObject ActCycleObj
    {
        get
        {
            return mActCycleObj;
        }
    }

    public UILabel ActCycleLabel
    {
        get
        {
            return mActCycleLabel;
        }
    }

    /// <summary>
    /// Set from the build data in BuildUI and reset to 0 by the constructor and CloseUI.
    /// </summary>
    public byte GameType { get; private set; }

    public GameObject[] InfoList
    {
        get
        {
            return mInfoList;
        }
    }
    #endregion
    public TUI_FlowerSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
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
        mRB = null;
        mBB = null;
        mBonusMoney = null;
        mJPMoney = null;
        mCredit = null;
        mCount = null;
        mCount2 = null;
        mCount3 = null;
        mHit = null;
        mLEDNum = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mSymbol = null;
        mItemBar = null;
        GameType = 0;
        mInfoList = null;
        mSettingInfo = null;
    }

    /// <summary>
    /// Clears the widget references and shows the top bar that BuildUI hid, then lets the base
    /// class close.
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
        mRB = null;
        mBB = null;
        mBonusMoney = null;
        mJPMoney = null;
        mCredit = null;
        mCount = null;
        mCount2 = null;
        mCount3 = null;
        mHit = null;
        mLEDNum = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        mSymbol = null;
        mItemBar = null;
        GameType = 0;
        mSettingInfo = null;

        GameInfo.Common.TopBar.ShowTopBar();

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {

        mShell = vShell;
        // The value must be an rUI_SlotData; the cast through object throws for any other type.
        rUI_SlotData vData = (rUI_SlotData)(object)vValue;
        {
            // One result holder is reused for all four loads, so each bundle's object is read
            // right after its own yield.
            TResObject vObject = new TResObject();
            string vPath = string.Empty;

            mUIMgr.ShowLoading(mShell, true);

            GameType = vData.GameType;
            // Bundle path chosen by the game type; the main panel comes from it, the model from
            // the Items variant further down.
            vPath = Const_Common.GetGameBundle(vData.GameType, eBundleKind.None);

            //________________UI
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_FlowerSlot", vObject, false, true));

            mPanel_Slot = vObject.Obj as GameObject;
            if (mPanel_Slot != null)
            {
                AddToBone(mPanel_Slot, "", eBone.Orginal);

                // These lookups expect every path to exist in the prefab; only the info rows below
                // are checked for absence.
                mRegID = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
                mTableID = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
                mCoin = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
                mTotalCycle = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
                mCycle = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
                mRB = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/RB/Num").AddComponent<OUINum>();
                mBB = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
                mCredit = FindChild("Panel_FlowerSlot/UI/F_numeral/CREDIT").AddComponent<OUINum>();
                mCount = FindChild("Panel_FlowerSlot/UI/F_numeral/COUNT/COUNT").AddComponent<OUINum>();
                mCount2 = FindChild("Panel_FlowerSlot/UI/F_numeral/COUNT/COUNT2").AddComponent<OUINum>();
                mCount3 = FindChild("Panel_FlowerSlot/UI/F_numeral/COUNT2/COUNT").AddComponent<OUINum>();
                mHit = FindChild("Panel_FlowerSlot/UI/F_numeral/HIT").AddComponent<OUINum>();
                mLEDNum = FindChild("Panel_FlowerSlot/UI/F_L/LEDNUM/numeral").AddComponent<OUINum>();

                mSettingInfo = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

                mBonusMoneyTitle = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
                // The sprite name is the fixed prefix plus the current language string, so each
                // language needs its own sprite.
                mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
                // The bonus title and number both start hidden.
                mBonusMoneyTitle.gameObject.SetActive(false);
                mBonusMoney = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
                mBonusMoney.gameObject.SetActive(false);
            
                mAuthObj = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

                string[] vList = new string[]
                {
                    "InfoBGs",
                    "Auth",
                    "Coin",
                    "BB",
                    "RB",
                    "ActLimited"
                };

                // The array is allocated on the first match only, at full list length, so
                // positions keep matching the names even when some children are missing; if none
                // exist it stays null.
                for (int i = 0; i < vList.Length; i++)
                {
                    if (FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/" + vList[i]) != null)
                    {
                        if (mInfoList == null)
                        {
                            mInfoList = new GameObject[vList.Length];
                        }
                        mInfoList[i] = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/" + vList[i]).gameObject;
                    }
                }
                mRegID.Init("", eNumKind.ALL, 2, 0);
                mTableID.Init("", eNumKind.ALL, 2, 0);
                mCoin.Init("", eNumKind.LITE, 2, 0);
                mTotalCycle.Init("", eNumKind.LITE, 2, 0);
                mCycle.Init("", eNumKind.LITE, 2, 0);
                mRB.Init("", eNumKind.LITE, 2, 0);
                mBB.Init("", eNumKind.LITE, 2, 0);
                mCredit.Init("", eNumKind.ALL, 0, 0);
                mCount.Init("", eNumKind.ALL, 0, 0);
                mCount2.Init("", eNumKind.ALL, 0, 0);
                mCount3.Init("", eNumKind.ALL, 0, 0);
                mHit.Init("", eNumKind.ALL, 0, 0);
                mLEDNum.Init("", eNumKind.ALL, 0, 0);
                mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);

                // The game-exit hook and the exit panel's Back button both go through Button_Quit
                // and its CheckCanQuit gate.
                Const_Common.SetGameExit(Button_Quit);

                OnUIClick("Panel_FlowerSlot/InfoContainer/Button_Auto", Button_Auto);
  
                mSettingInfo.Init(Button_Setting, this);

                GameInfo.Common.TopBar.HideTopBar();
            }

            //__________________ItemBar
            vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject, false, true));
            mPanel_ItemBar = vObject.Obj as GameObject;
            if (mPanel_ItemBar != null)
            {
                AddToBone(mPanel_ItemBar, "", eBone.Orginal);
                mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
                mItemBar.UI = this;
                // The item bar gets the same activity flag and exchange rate that the model
                // receives below.
                mItemBar.IsActivity = vData.IsActivity;
                mItemBar.GameRate = vData.ExchengRate;
                mItemBar.GameKind = vData.GameType;
                mItemBar.AchKind = 11;
            }

            //__________________Model
            vPath = Const_Common.GetGameBundle(vData.GameType, eBundleKind.Items);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_FlowerSlot", vObject, false, true));
            mModel_Slot = vObject.Obj as GameObject;
            if (mModel_Slot != null)
            {
                AddToBone(mModel_Slot, "", eBone.Common);
                mSlot = mModel_Slot.AddComponent<OFlowerSlot>();
                mSlot.IsActivity = vData.IsActivity;
                mSlot.RegID = vData.RegID;
                mSlot.TableID = vData.TableID;
                mSlot.BetRate = vData.CoinRate;
                mSlot.LimitMoney = vData.SmallMoney;
                mSlot.ExchengRate = vData.ExchengRate;
                mSlot.ShopIntroduction = vData.Introduction;

                // SetWords and mAuthObj rely on the main panel having loaded, since their children
                // were looked up there.
                SetWords();

                // A VIP level of 0 shows a fixed coloured label; otherwise the exchange rate is
                // shown as a ratio, for example 100 gives 100:1.
                if (GameInfo.RoleMgr.VIPLevel == 0)
                {
                    mAuthObj.text = "[FFFF00]試玩機台[-]";
                }
                else
                {
                    mAuthObj.text = mSlot.ExchengRate + ":1";
                }

                // The activity row is optional; its visibility comes from GetActCycleShowOff,
                // which reads mSlot, so this runs only inside the model branch.
                if (FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ActLimited") != null)
                {
                    mActCycleObj = FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ActLimited").gameObject;
                    if (mActCycleObj.transform.Find("Value") != null)
                    {
                        mActCycleLabel = mActCycleObj.transform.Find("Value").GetComponent<UILabel>();
                    }
                    mActCycleObj.SetActive(GetActCycleShowOff());
                }
            }

            //___________________Panel_SlotExit
            vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_SlotExit", vObject, false, true));
            GameObject vPanel_SlotExit = vObject.Obj as GameObject;
            if (vPanel_SlotExit != null)
            {
                AddToBone(vPanel_SlotExit, "", eBone.Orginal);
                vPanel_SlotExit.transform.localPosition = new Vector3(460, 275);
                OnUIClick("Panel_SlotExit/Button_Back", Button_Quit);
            }
            // Runs after the model step so the activity row's visibility is already decided before
            // the rows are stacked.
            SetInfoListPosition(mInfoList);

            SetDepth(mShell);

            // If the model bundle failed to load, Slot is null and there is nothing to wait for.
            while (Slot != null && !Slot.IsInitFinish)
            {
                yield return new WaitForEndOfFrame();
            }
            mUIMgr.HideLoading(mShell);

            // The game kind is published and history loaded only after loading is hidden, and the
            // enter-scene message is sent after that.
            GameInfo.RoleMgr.GameKind = vData.GameType;
            GameInfo.SlotMgr.LoadHistoryRecord();

            Send_IntoScene();

            // The intro text comes from the model when it loaded, else from the build data,
            // followed by a fixed string; the welcome button calls Button_WelcomeMsg.
            GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), (mSlot != null ? mSlot.ShopIntroduction : vData.Introduction) + Const_Common.GetDataString(50007), Button_WelcomeMsg));
            vObject.Dispose();
        }
    }

    void SetWords()
    {
        FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Flower_Num);
        FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Flower_Num + 1);
        FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Flower_Num + 2);
        FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Flower_Num + 3);
    }

    //進入場景
    public void Send_IntoScene()
    {
        // Without login nothing is sent; the request itself carries an empty payload.
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)24, (byte)10, vMsg);
    }

    void Button_Info(object vObject)
    {
        if (mSlot != null)
        { mSlot.Open_Info(); }
    }

    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// Nothing happens unless IsOpenAuto is set; then a click while IsAuto is on turns it off
    /// directly, and otherwise the auto-stop UI is opened.
    /// </summary>
    void Button_Auto(object vObject)
    {
        if (!mSlot.IsOpenAuto) return;
        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(115));
        }
    }

    void Button_Quit(object vObject)
    {
        if (mSlot != null && CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }

    /// <summary>
    /// Starts the coin change on the model, if present, and closes the welcome message in every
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

    /// <summary>
    /// Refuses while auto play is on, allows only SHOW or BET status, and otherwise shows a bubble
    /// message; its caller checks mSlot for null first.
    /// </summary>
    bool CheckCanQuit()
    {
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }

        if (mSlot.Status == eFlowerStatus.SHOW || mSlot.Status == eFlowerStatus.BET)
        {
            return true;
        }

        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1f);
        return false;
    }

    /// <summary>
    /// Re-evaluates the activity row's visibility and, only when it is shown and has a label,
    /// writes the cycle count and re-stacks the info rows.
    /// </summary>
    public void SetActLimited(int vCycle)
    {
        if (mActCycleObj != null)
        {
            mActCycleObj.SetActive(GetActCycleShowOff());
            if (mActCycleObj.activeSelf && mActCycleLabel != null)
            {
                ActCycleLabel.text = string.Format("活動轉次:{0}", vCycle);
                SetInfoListPosition(mInfoList);
            }
        }
    }

    /// <summary>
    /// True only when activity 19 is running and the exchange rate is not 50.
    /// </summary>
    private bool GetActCycleShowOff()
    {
        if (TActivityMgr.IsInActivity_ByActID(19) == false)
            return false;

        if (mSlot.ExchengRate == 50)
            return false;

        return true;
    }

    /// <summary>
    /// Entry 0 is the anchor and never moves, so the list and its first entry must exist. Each
    /// later active row is placed 40 below the previous one, starting 140 above the anchor: with an
    /// anchor y of 0 and rows 1, 2 and 4 active they land at 140, 100 and 60; inactive rows keep
    /// their place and take no slot.
    /// </summary>
    void SetInfoListPosition(GameObject[] m_InfoList)
    {
        Vector3 vStartPos = m_InfoList[0].transform.localPosition;
        int vCount = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            // A null entry, from a child missing in the prefab, is skipped.
            if (m_InfoList[i] == null) continue;
            Vector3 vPos = m_InfoList[i].transform.localPosition;
            if (i != 0 && m_InfoList[i].activeSelf)
            {
                m_InfoList[i].transform.localPosition = new Vector3(vPos.x, vStartPos.y + 140 - (vCount * 40), vPos.z);
                vCount++;
            }
        }
    }
}
