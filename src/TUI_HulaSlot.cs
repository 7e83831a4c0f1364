/*
 * Builds and runs the hula slot machine screen. BuildUI loads, in order, the slot panel, the
 * shared item bar panel, the slot model and an exit panel, and wires their buttons. It then waits
 * for the model's OHulaSlot to finish initialising before it hides the loading screen and sends
 * the enter-scene packet. That OHulaSlot is the hub: button handlers and Rcv_HulaSlot forward to
 * it or check its state, and most of them do nothing while it is null. CloseUI drops every cached
 * reference and shows the top bar again, undoing the HideTopBar call made during the build.
 */
using LanmeLor.Memory;
using System.Collections;
using UnityEngine;

/// <summary>
/// 葫蘆機台首頁
/// </summary>
public class TUI_HulaSlot : TUI_Base
{
    private GameObject mModel_Slot = null;
    private GameObject mPanel_Slot = null;
    private GameObject mPanel_ItemBar = null;
    /// <summary>
    /// Found under the panel's button container in BuildUI and bound to Button_Auto there.
    /// </summary>
    public GameObject mButton_AutoObj;

    /// <summary>
    /// Added to the loaded Item_HulaSlot model, so it stays null if that bundle fails to load, and
    /// CloseUI sets it back to null.
    /// </summary>
    private OHulaSlot mSlot = null;
    private OUIItemBar mItemBar = null;
    private OUISymbol mSymbol = null;

    /// <summary>
    /// Shows either the trial-machine text or the exchange rate as "N:1", chosen by VIP level once
    /// the model has loaded.
    /// </summary>
    private UILabel mAuthObj = null;
    private OUINum mRegID = null;
    private OUINum mTableID = null;
    private OUINum mTotalCycle = null;
    private OUINum mCycle = null;
    /// <summary>
    /// Sized to the label list in BuildUI, so index i always matches the i-th label name; it stays
    /// null if none of the children exist, and it holds null entries for the ones that are missing.
    /// </summary>
    private GameObject[] mInfoList = null;

    private OUISettingInfo mSettingInfo = null;

    /// <summary>
    /// 葫蘆機台相關資料
    /// </summary>
    public OHulaSlot Slot
    {
        get { return mSlot; }
    }

    /// <summary>
    /// 上方光舞台(成就/Buff/時間)UI管理
    /// </summary>
    public OUIItemBar ItemBar
    {
        get { return mItemBar; }
    }

    /// <summary>
    /// 符號台UI管理
    /// </summary>
    public OUISymbol Symbol
    {
        get { return mSymbol; }
    }

    /// <summary>
    /// 機台資料(ID)
    /// </summary>
    public OUINum RegID
    {
        get { return mRegID; }
    }

    /// <summary>
    /// 機台資料(ID)
    /// </summary>
    public OUINum TableID
    {
        get { return mTableID; }
    }

    /// <summary>
    /// 機台資料(累積拉霸次數)
    /// </summary>
    public OUINum TotalCycle
    {
        get { return mTotalCycle; }
    }

    /// <summary>
    /// 機台資料(單局拉霸次數)
    /// </summary>
    public OUINum Cycle
    {
        get { return mCycle; }
    }

    /// <summary>
    /// Copied from the slot data at the very start of BuildUI, before any bundle loads.
    /// </summary>
    public byte GameType { get; private set; }

    /// <summary>
    /// 跑馬燈
    /// </summary>
    public GameObject[] InfoList
    {
        get { return mInfoList; }
    }

    public TUI_HulaSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }

    /// <summary>
    /// Clears every cached reference so nothing points into the destroyed UI, and restores the top
    /// bar that BuildUI hid before the base close runs.
    /// </summary>
    public override void CloseUI()
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mSlot = null;
        mItemBar = null;
        mSymbol = null;
        mAuthObj = null;
        mRegID = null;
        mTableID = null;
        mTotalCycle = null;
        mCycle = null;
        mInfoList = null;
        mSettingInfo = null;
        GameInfo.Common.TopBar.ShowTopBar();
        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_SlotData; it is boxed through object so the generic T can be cast. The
    /// single vObject is reused for every load, so each result is read from vObject.Obj right after
    /// its own load finishes.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;

        TResObject vObject = new TResObject();
        string vBundleName = string.Empty;

        mUIMgr.ShowLoading(mShell, true);
        GameType = ((rUI_SlotData)zValue).GameType;
        //Base UI-------------------------------------------
        //***************************************************
        vBundleName = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Panel_HulaSlot", vObject), null);
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, "", eBone.Orginal);

            mAuthObj = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Rate/Value").GetComponent<UILabel>();
            mRegID = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();

            mSettingInfo = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

            // The Cycle row and the first TotalCycle row are hidden. mTotalCycle is then repointed
            // to the TotalCycle1 row, so the Init call below and the TotalCycle property both
            // refer to that counter.
            mCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();

            mRegID.Init("", eNumKind.ALL);
            mTableID.Init("", eNumKind.ALL);
            mTotalCycle.Init("", eNumKind.LITE);
            mCycle.Init("", eNumKind.LITE);

            // Passes Button_Setting as the click callback, so the info button opens settings
            // through mSlot.
            mSettingInfo.Init(Button_Setting, this);

            mButton_AutoObj = FindChild("Panel_HulaSlot/InfoContainer/Button/04/B04");
            // Only the labels that exist as children are stored. The first one, InfoBGs, is the
            // anchor that SetInfoListPosition lays the others out from.
            string[] vLabel = new string[] { "InfoBGs", "Rate", "Coin", "Bet", "Get" };
            for (int i = 0; i < vLabel.Length; i++)
            {
                if (FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/" + vLabel[i]) != null)
                {
                    if (mInfoList == null)
                    {
                        mInfoList = new GameObject[vLabel.Length];
                    }
                    mInfoList[i] = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/" + vLabel[i]).gameObject;
                }
            }
            Const_Common.SetGameExit(Button_Quit);
            OnUIClick(mButton_AutoObj, Button_Auto);

            // Hidden here and shown again in CloseUI.
            GameInfo.Common.TopBar.HideTopBar();
        }

        //UI(頂端光舞台)
        vBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Panel_ItemBar", vObject), null);
        // If the lobby bundle fails to load, the item bar is skipped and ItemBar stays null.
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, "", eBone.Orginal);

            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = (byte)eAchievementKind.Hula;
        }

        //Model----------------------------------------------
        //***************************************************
        vBundleName = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Item_HulaSlot", vObject), null);
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            AddToBone(mModel_Slot, "", eBone.Common);

            mSlot = mModel_Slot.AddComponent<OHulaSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            // BaseBet is fixed at 9 instead of being taken from the slot data.
            mSlot.BaseBet = 9;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;

            //目前試玩機模式是另外一個遊戲,故目前寫死
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台";
                mAuthObj.fontSize = 18;
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
                mAuthObj.fontSize = 20;
            }
        }

        vBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Panel_SlotExit", vObject), null);
        GameObject zGameObject = vObject.Obj as GameObject;
        if (zGameObject != null)
        {
            AddToBone(zGameObject, "", eBone.Orginal);
            // Places the shared exit panel at a fixed offset from the bone; its back button quits
            // the same way as the game's own exit button.
            zGameObject.transform.localPosition = new Vector3(460, 275);

            OnUIClick("Panel_SlotExit/Button_Back", Button_Quit);
        }

        // Runs after all loads, so the active state of each info row set during the build is final
        // when the rows are laid out.
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);
        FindChild("Panel_HulaSlot").transform.localPosition = new Vector3(0, 0, 11);
        // Loading stays visible until the slot model finishes its own setup; if Item_HulaSlot
        // failed to load, Slot is null and there is nothing to wait for.
        while (Slot != null && !Slot.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }
        mUIMgr.HideLoading(mShell);
        // GameKind and the history record are set only after loading is hidden and the slot has
        // finished initialising.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();

        //入場封包
        Send_IntoScene();

        // The welcome dialog needs the slot's shop introduction; its button handler changes coins
        // through the slot and then closes the dialog.
        if (mSlot != null)
        {
            GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), mSlot.ShopIntroduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));
        }

        // Released only after the last load, because every load above wrote into this same object.
        vObject.Dispose();
    }

    /// <summary>
    /// 發送入場需求的封包
    /// </summary>
    public void Send_IntoScene()
    {
        // Nothing is sent before login. The enter-game request carries an empty body.
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage((byte)eNetCmd.GM_Ctrl, (byte)eNetGMCmd.Into_Game, vMsg);
    }

    private void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    /// <summary>
    /// 開啟設定
    /// </summary>
    /// <param name="vObject"></param>
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// Does nothing while auto play is not enabled on the slot. If auto play is running, it stops
    /// it by clearing IsAuto and AutoStop. If not, it opens the auto-stop dialog so the player can
    /// start it.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if (mSlot.IsOpenAuto == false)
        {
            return;
        }
        if (mSlot != null && mSlot.IsAuto == true)
        {
            mSlot.IsAuto = false;
            mSlot.AutoStop = false;
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop((int)eStatus.SlotAutoStopMsg));
        }
    }

    /// <summary>
    /// Quitting goes through the slot's DoQuit only when CheckCanQuit allows it.
    /// </summary>
    private void Button_Quit(object vObject)
    {
        if (mSlot != null)
        {
            if (CheckCanQuit())
            {
                mSlot.DoQuit();
            }
        }
    }

    private void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Refuses to quit while auto play runs, showing a bubble message. It also refuses, without a
    /// message, while the slot's request state is anything other than Idle, that is, while a
    /// request is waiting for its reply.
    /// </summary>
    private bool CheckCanQuit()
    {
        if (mSlot.IsAuto == true)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1);
            return false;
        }
        Debug.Log(mSlot.SendandRcv);
        if (mSlot.SendandRcv != eResponse.Idle)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Routes Hula server commands to the slot and drops all of them when the slot is null. Quit
    /// and Keep read a leading error byte first, so the slot's handler gets the buffer positioned
    /// after it; the other commands pass the buffer unread.
    /// </summary>
    public void Rcv_HulaSlot(byte vCmd, ByteArrayBuffer vMsg)
    {
        int zErrorCode = -1;

        if (Slot == null)
        {
            return;
        }
        switch ((eNetGMCmd)vCmd)
        {
            case eNetGMCmd.Hula_Quit:
                zErrorCode = vMsg.ReadByte();
                Debug.Log("Hula_004 Err: " + zErrorCode);
                Slot.Rcv_Quit(vMsg);
                break;
            case eNetGMCmd.Hula_Rotate:
                Slot.Rcv_Startup(vMsg);
                break;
            case eNetGMCmd.Hula_Stop:
                Slot.Rcv_Stopdown(vMsg);
                break;
            case eNetGMCmd.Hula_ChangeCoin:
                Slot.Rcv_ChangeCoin(vMsg);
                break;
            case eNetGMCmd.Hula_GetJPMoney:
                Slot.Rcv_GetJPMoney(vMsg);
                break;
            case eNetGMCmd.Hula_Keep:
                zErrorCode = vMsg.ReadByte();
                Debug.Log("Hula_009 Err: " + zErrorCode);
                Slot.Rcv_Keep(vMsg);
                break;
            case eNetGMCmd.Hula_Into:
                Slot.DoInto(vMsg);
                break;
        }
    }

    /// <summary>
    /// Stacks the active info rows downward from the first row's height, 40 units apart, starting
    /// 140 above it. For example, if row 0 sits at y 0 and rows 1 to 4 are all active, they get y
    /// 140, 100, 60 and 20. Row 0 itself is never moved, and inactive or missing rows are skipped
    /// without advancing count, so the remaining rows close up. Nothing is laid out if the list or
    /// its first row is null.
    /// </summary>
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        if (m_InfoList == null || m_InfoList[0] == null)
            return;
        Vector3 firstPos = m_InfoList[0].transform.localPosition;
        int count = 0;

        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null)
                continue;
            Vector3 pos = m_InfoList[i].transform.localPosition;
            if (i != 0 && m_InfoList[i].activeSelf == true)
            {
                m_InfoList[i].transform.localPosition = new Vector3(pos.x, firstPos.y + 140 - (40 * count), pos.z);
                count++;
            }
        }
    }
}
