/*
 * Builds and drives the slot game screen. BuildUI loads four prefabs in turn: the game panel with
 * its number displays, the lobby item bar, the slot model and the exit panel. It configures the
 * item bar and slot model from the passed rUI_SlotData and restacks the info rows. It then waits
 * until the slot finishes initializing, loads history, sends the scene-entry message and opens a
 * welcome dialog. Button handlers forward to the slot component, and quitting is gated by the
 * slot's auto and status state. CloseUI drops the references and shows the top bar again, which
 * BuildUI had hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;
using LanmeLor;

/// <summary>
/// 遊戲_MowCow介面
/// </summary>
public class TUI_MowCowSLot : TUI_Base
{
    /// <summary>
    /// Read-only access for the slot and item bar components; each stays null until BuildUI finds
    /// or loads its object.
    /// </summary>
    public UISprite BonusMoneyTitle { get { return mBonusMoneyTitle; } }
    public OMowCowSlot Slot { get { return mSlot; } }
    public OUISymbol SymBol { get { return mSymbol; } }
    public OUIItemBar ItemBar { get { return mItemBar; } }
    public OUINum RegID { get { return mRegID; } }
    public OUINum TableID { get { return mTableID; } }
    public OUINum Coin { get { return mCoin; } }
    public OUINum TotalCycle { get { return mTotalCycle; } }
    public OUINum Cycle { get { return mCycle; } }
    public OUINum RB { get { return mRB; } }
    public OUINum BB { get { return mBB; } }
    public OUINum BonusMoney { get { return mBonusMoney; } }
    public OUINum Credit { get { return mCredit; } }
    public OUINum Count { get { return mCount; } }
    public OUINum Count2 { get { return mCount2; } }
    public OUINum Count3 { get { return mCount3; } }
    public OUINum Hit { get { return mHit; } }
    /// <summary>
    /// Set from the incoming slot data at the start of BuildUI.
    /// </summary>
    public byte GameType { get; private set; }

    public UnityEngine.GameObject[] InfoList { get { return mInfoList; } }

    /// <summary>
    /// Base string key for the info labels: SetWords uses this key and the next three, so 50251
    /// labels ID, 50252 Coin, 50253 TotalCycle and 50254 Cycle.
    /// </summary>
    public int MowCow_Num = 50251;
	GameObject mModel_Slot;
	GameObject mPanel_Slot;
	GameObject mPanel_ItemBar;
    UISprite mBonusMoneyTitle;
    #region Sprite物件

    //老虎機遊戲區
    OMowCowSlot mSlot;

    //老虎機遊戲區域-輪子
    OUISymbol mSymbol;
    //物品欄系統
    OUIItemBar mItemBar;

    //老虎機遊戲區域文字--機號當把號
    OUINum mRegID;
    OUINum mTableID;

    //老虎機遊戲區域文字--投分
    OUINum mCoin;

    OUINum mTotalCycle;

    //老虎機遊戲區域文字--累積
    OUINum mCycle;

    //老虎機遊戲區域文字--RB
    OUINum mRB;

    //老虎機遊戲區域文字--BB
    OUINum mBB;
    //老虎機遊戲區域文字--獎金
    OUINum mBonusMoney;

    //老虎機遊戲區域文字--分數
    OUINum mCredit;
    //老虎機遊戲區域文字--次數
    OUINum mCount;
    //老虎機遊戲區域文字--次數2
    OUINum mCount2;
    //老虎機遊戲區域文字--Count
    OUINum mCount3;

    //老虎機遊戲區域文字--加倍率
    OUINum mHit;

    //匯率
    UILabel mAuthObj;

    /// <summary>
    /// Info rows indexed in the same order as the names in BuildUI; entries for children that are
    /// not found stay null.
    /// </summary>
    GameObject[] mInfoList;
    #endregion

    /// <summary>
    /// Settings button component whose Init receives Button_Setting as its callback.
    /// </summary>
    OUISettingInfo mSettingInfo;
    #region View 外觀

    /// <summary>
    /// UI 建構初始化
    /// </summary>
    /// <param name="vUIMgr"></param>
    public TUI_MowCowSLot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
        // Starts all view references as null so null checks before BuildUI completes see no
        // objects.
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
        mCredit = null;
        mHit = null;

        mAuthObj = null;

        mBonusMoneyTitle = null;
        mSymbol = null;
        mItemBar = null;
        mInfoList = null;
        mSettingInfo = null;
    }

	/// <summary>
	/// USER 關閉介面 - 關閉參照
	/// </summary>
	public override void CloseUI()
	{
        // Releases references so handlers that check for null do nothing after the UI closes.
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
        mCredit = null;
        mHit = null;

        mAuthObj = null;

        mBonusMoneyTitle = null;
        mSymbol = null;
        mItemBar = null;
        mInfoList = null;
        mSettingInfo = null;
        
        // Restores the top bar that BuildUI hides once the slot model loads.
        GameInfo.Common.TopBar.ShowTopBar();
        base.CloseUI();
	}

	/// <summary>
	/// USER 建置介面 - 建置模組并與參照建立關聯
	/// </summary>
	/// <param name="vShell"></param>
	/// <param name="vValue"></param>
	/// <returns></returns>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		mShell = vShell;
        //傳入參數
        rUI_SlotData zValue = (rUI_SlotData)(object)vValue;

        // One TResObject is reused for every load below, and each Obj is read right after its
        // yield, before the next load replaces it.
        TResObject vObject = new TResObject();
        string zBundle = string.Empty;

        mUIMgr.ShowLoading(mShell, true);
        // Set before any load so GameType is available while loading is in progress.
        GameType = zValue.GameType;
        //遊戲Bundle
        zBundle = Const_Common.GetGameBundle(zValue.GameType, eBundleKind.None);

        #region 老虎機遊戲

        // Game panel comes from this game's own bundle; if it fails to load, every number display
        // and the info list stay null.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_MowCowSlot", vObject, false, true), null);
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, "", eBone.Orginal);
            //老虎機遊戲區域文字--機號當把號， 因又要顯示機台ID所以改成2個了，以前是用TableID而已
            mRegID = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();

            //老虎機遊戲區域文字--投分
            mCoin = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();

            mTotalCycle = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();

            //老虎機遊戲區域文字--累積
            mCycle = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();

            //老虎機遊戲區域文字--RB
            mRB = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/SB/Num").AddComponent<OUINum>();

            //老虎機遊戲區域文字--BB
            mBB = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();

            //老虎機遊戲區域文字--分數
            mCredit = FindChild("Panel_MowCowSlot/UI/N04/CREDIT").AddComponent<OUINum>();
            //老虎機遊戲區域文字--次數
            mCount = FindChild("Panel_MowCowSlot/UI/N04/COUNT/COUNT").AddComponent<OUINum>();
            //老虎機遊戲區域文字--次數2(模糊數字部分)
            mCount2 = FindChild("Panel_MowCowSlot/UI/N04/COUNT/COUNT2").AddComponent<OUINum>();
            //老虎機遊戲區域文字--Count (最後一次數的花費)
            mCount3 = FindChild("Panel_MowCowSlot/UI/N04/COUNT2/COUNT").AddComponent<OUINum>();

            //老虎機遊戲區域文字--加倍率
            mHit = FindChild("Panel_MowCowSlot/UI/N04/HIT").AddComponent<OUINum>();
            
            //老虎機遊戲區域--設定資訊按鈕
            mSettingInfo = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

            //老虎機遊戲區域文字--獎金字標
            mBonusMoneyTitle = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
            // Sprite name gets the current language suffix appended; the title and the bonus
            // number stay hidden until something else turns them on.
            mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
            mBonusMoneyTitle.gameObject.SetActive(false);
            //老虎機遊戲區域文字--獎金
            mBonusMoney = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            //老虎機遊戲區域-成數
            mAuthObj = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
            mBonusMoney.gameObject.SetActive(false);


            // Order matters: element 0 is the anchor row that SetInfoListPosition keeps in place
            // and measures the others from.
            string[] zInfoListBGs = new string[]
                {
                    "InfoBGs",
                    "Auth",
                    "Coin",              
                    "BB",
                    "SB",
                 
                };

            for (int i = 0; i < zInfoListBGs.Length; i++)
            {
                // Missing children leave a null slot in mInfoList, which SetInfoListPosition skips.
                if (FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/" + zInfoListBGs[i]))
                {
                    // Array is allocated on the first child found, so it stays null when none
                    // exist, and SetInfoListPosition then returns without changes.
                    if (mInfoList == null)
                    {
                        mInfoList = new GameObject[zInfoListBGs.Length];
                    }

                    mInfoList[i] = FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/" + zInfoListBGs[i]).gameObject;
                }
            }


            mRegID.Init("", eNumKind.ALL, 2, 0);
            mTableID.Init("", eNumKind.ALL, 2, 0);
            //老虎機遊戲區域文字--投分
            mCoin.Init("", eNumKind.LITE, 2, 0);
            mTotalCycle.Init("", eNumKind.LITE, 2, 0);
            //老虎機遊戲區域文字--累積
            mCycle.Init("", eNumKind.LITE, 2, 0);

            //老虎機遊戲區域文字--RB
            mRB.Init("", eNumKind.LITE, 2, 0);
            //老虎機遊戲區域文字--BB
            mBB.Init("", eNumKind.LITE, 2, 0);
            //老虎機遊戲區域文字--分數
            mCredit.Init("", eNumKind.ALL, 2, 0);

            //老虎機遊戲區域文字--次數
            mCount.Init("", eNumKind.ALL, 0, 0);
            //老虎機遊戲區域文字--次數2(模糊數字部分)
            mCount2.Init("", eNumKind.ALL, 0, 0);
            //老虎機遊戲區域文字--Count (最後一次數的花費)--如果為0要顯示0而非消失
            mCount3.Init("", eNumKind.ALL, 2, 0);
            //老虎機遊戲區域文字--加倍率
            mHit.Init("", eNumKind.ALL, 2, 0);
            //老虎機遊戲區域文字--獎金
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);

            // The settings button calls back into Button_Setting with this UI as its owner.
            mSettingInfo.Init(Button_Setting, this);

            // Button_Quit is registered both as the shared game-exit handler and on the exit panel
            // button below, so every path goes through CheckCanQuit.
            Const_Common.SetGameExit(Button_Quit);
            
            // Auto button wired by path; Button_Auto handles both starting and stopping auto play.
            OnUIClick("Panel_MowCowSlot/InfoContainer/SlotInfo/Button_Auto", new OnUIClickEvent(Button_Auto));
        }
        #endregion

        #region Item

        // Item bar comes from the lobby bundle rather than the game bundle.
        zBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_ItemBar", vObject, false, true), null);
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, "", eBone.Orginal);

            //道具視窗
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            //道具視窗需要父物件UI 角度歸零
            mItemBar.UI = this;
            // Copies activity flag, exchange rate and game kind from the slot data so the bar
            // matches this game session.
            mItemBar.NewItemObj = true;
            mItemBar.IsActivity = zValue.IsActivity;
            mItemBar.GameRate = zValue.ExchengRate;
            mItemBar.GameKind = zValue.GameType;
            mItemBar.AchKind = 11;
        }

        #endregion

        #region 老虎機模組
        //老虎機_模組
        zBundle = Const_Common.GetGameBundle(zValue.GameType, eBundleKind.Items);
        // Slot model comes from the game's Items bundle and is attached to the Common bone, unlike
        // the panels, which use Orginal.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Item_MowCowSlot", vObject, false, true), null);
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            AddToBone(mModel_Slot, "", eBone.Common);

            mSlot = mModel_Slot.AddComponent<OMowCowSlot>();
            mSlot.IsActivity = zValue.IsActivity;

            // Slot settings are copied from the incoming data before the slot finishes
            // initializing.
            mSlot.RegID = zValue.RegID;
            mSlot.TableID = zValue.TableID;
            mSlot.BetRate = zValue.CoinRate;
            mSlot.LimitMoney = zValue.SmallMoney;
            mSlot.ExchengRate = zValue.ExchengRate;
            mSlot.ShopIntroduction = zValue.Introduction;
            // Shows the exchange rate as a ratio; for example a rate of 10 displays "10:1".
            mAuthObj.text = mSlot.ExchengRate + ":1";
            // Top bar is hidden only when the model loads; CloseUI shows it again.
            GameInfo.Common.TopBar.HideTopBar();
        }

        #endregion

        #region 上下標

        zBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        // Exit panel from the lobby bundle, placed at a fixed local position after being attached.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_SlotExit", vObject, false, true), null);
        GameObject zExitObj = vObject.Obj as GameObject;
        if (zExitObj)
        {
            AddToBone(zExitObj, "", eBone.Orginal);
            zExitObj.transform.localPosition = new Vector3(460f, 275f);
            OnUIClick("Panel_SlotExit/Button_Back", new OnUIClickEvent(Button_Quit));
        }
        #endregion


        //把y座標重置
        SetInfoListPosition(mInfoList);

        // Depth is applied after all four loads so every attached object is included.
        SetDepth(mShell);

        //故意等的
        while (Slot != null && !Slot.IsInitFinish)
        {
            // Polls once per frame until the slot reports IsInitFinish; if the model failed to
            // load, Slot is null and there is no wait.
            yield return new WaitForEndOfFrame();
        }

        // Loading hides only after the slot is ready, so the screen appears fully initialized.
        mUIMgr.HideLoading(mShell);
        // The role's game kind is switched to this game before history records are loaded.
        GameInfo.RoleMgr.GameKind = zValue.GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();

        //遊戲進場
        Send_IntoScene();
        
        //一開始跳出歡迎訊息
        if (this.mSlot != null)
            GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), this.mSlot.ShopIntroduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));
        //釋放VObject
        vObject.Dispose();
    }

    void SetWords()
    {
        // Fills four info labels from consecutive string keys starting at MowCow_Num.
        FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(MowCow_Num);
        FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(MowCow_Num+1);
        FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(MowCow_Num + 2);
        FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(MowCow_Num + 3);
    }

    public void Send_IntoScene()
    {
        // Returns without sending when not logged in; otherwise sends an entry message with an
        // empty body.
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer zMsg = new ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage((byte)EKEngineGame.MowCowSlot, (byte)eCS_MowCowSlot.Into, zMsg);
    }

    #endregion
    #region Logic 邏輯
    /// <summary>
    /// Each handler below checks for a slot first, so clicks before the model loads, or after
    /// CloseUI, do nothing.
    /// </summary>
    void Button_Info(object vObject)
    {
        if (mSlot != null)
            mSlot.Open_Info();
    }
    /// <summary>
    /// Public so it can be passed to the settings button; opening settings also passes that
    /// button's component to the slot.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
            mSlot.DoOpenUI_Setting(mSettingInfo);
    }
    /// <summary>
    /// 自動遊玩按鈕
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Auto(object vObject)
    {
        // Ignores the click when the slot does not allow auto. While auto is running the click
        // stops it; otherwise it opens the auto-stop picker with 123 as its value.
        if (mSlot == null || !mSlot.IsOpenAuto)
            return;

        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
            return;
        }

        //如果要取得阿拉伯的"無限"二字--2020 5期稍前修改無限值為123
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(123));
    }

    /// <summary>
    /// Quit goes ahead only when CheckCanQuit agrees; CheckCanQuit itself reads mSlot, so the null
    /// check must come first.
    /// </summary>
    void Button_Quit(object vObject)
    {
        if (mSlot != null && CheckCanQuit())
            mSlot.DoQuit();
    }

    /// <summary>
    /// Confirming the welcome dialog starts the slot's coin change, then closes the dialog.
    /// </summary>
    void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
            mSlot.DoChangeCoin();

        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// 是否可以離開遊戲
    /// </summary>
    bool CheckCanQuit()
    {
        // Quitting is refused while auto play runs, and otherwise allowed only in the STD or BET
        // status; each refusal shows a yellow bubble message.
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1);
            return false;
        }

        if (mSlot.Status == eMowCowStatus.STD || mSlot.Status == eMowCowStatus.BET)
            return true;

        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1);
        return false;
    }

    /// <summary>
    /// Restacks active info rows under the first one. Each active row after index 0 is placed at
    /// top.y + 140 - 40k, where k counts the rows already placed, so hidden or null rows leave no
    /// gap. Example: with top y at 0, row 2 hidden, and rows 1 and 3 active, row 1 goes to 140 and
    /// row 3 to 100. The x and z positions are kept, and row 0 is not moved.
    /// </summary>
    void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // Without an anchor row there is no reference height, so nothing is moved.
        if (m_InfoList == null || m_InfoList[0] == null)
            return;
        Vector3 V3_Top = m_InfoList[0].transform.localPosition;
        int zPosYCount = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null)
                continue;
            Vector3 v3 = m_InfoList[i].transform.localPosition;
            if (i != 0 && m_InfoList[i].activeSelf)
            {
                m_InfoList[i].transform.localPosition = new Vector3(v3.x, ((V3_Top.y + 140) - zPosYCount * 40), v3.z);
                zPosYCount++;
            }
        }


    }
    #endregion
}
