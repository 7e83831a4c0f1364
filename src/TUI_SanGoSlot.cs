/*
 * Builds the SanGo slot screen from several bundles and routes its buttons to the slot. BuildUI
 * loads Panel_SanGoSlot, Panel_ItemBar, Item_SanGoSlot and Panel_SlotExit in turn, binds the info
 * counters and configures the OSanGoSlot from an rUI_SlotData value. It then lays out the info
 * rows and points the model camera at a render texture. It waits for the slot to report init
 * finished before hiding loading, sending the scene-entry message and opening the welcome message.
 * CloseUI destroys the camera object and the texture component, nulls the references and shows the
 * top bar again after BuildUI hid it.
 */
using System.Collections;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

public class TUI_SanGoSlot : TUI_Base
{
    /// 主槽台資訊
    //Panel_Slot
    private GameObject mModel_Slot;
    private GameObject mPanel_Slot;
    private GameObject mPanel_ItemBar = null;
    private GameObject mRenderTexture = null;
    private UISprite mBonusMoneyTitle;
    private OUINum mBonusMoney;
    private UITexture mTexture = null;
    private OSanGoSlot mSlot;   //遊戲主體
    private OUISymbol mSymbol;
    private OUIItemBar mItemBar;    //道具欄
    private OUINum mRegID;
    private OUINum mTableID;
    private OUINum mCoin;         //玩家資訊介面
    private OUINum mBetPoint;
    private OUINum mGetPoint;
    private OUINum mSanGoJp;
    private UILabel mAuthObj;
    private OUINum mTotalCycle;   
    private OUINum mCycle;  
    private UISprite mBonusNumTitle;
    private GameObject mBonusNum;
    private GameObject mLiuBoObj;
    private GameObject mSanGoCamera;
    /// <summary>
    /// Rows under SlotInfo in the order InfoBGs, Auth, Coin, GetPoint, BetPoint; the array is
    /// created on the first row found, and rows that are absent stay null.
    /// </summary>
    private GameObject[] mInfoList = null;

    private OUISettingInfo mSettingInfo;

    public UISprite BonusMoneyTitle { get { return mBonusMoneyTitle; } }    
    public OSanGoSlot Slot { get { return mSlot; } }
    public GameObject Panel_Slot { get { return mPanel_Slot; } }
    public OUISymbol SymBol { get { return mSymbol; } }
    public OUIItemBar ItemBar { get { return mItemBar; } }
    public OUINum RegID { get { return mRegID; } }
    public OUINum TableID { get { return mTableID; } }
    public OUINum Coin { get { return mCoin; } }
    public OUINum BetPoint { get { return mBetPoint; } }
    public OUINum GetPoint { get { return mGetPoint; } }
    public OUINum BonusMoney { get { return mBonusMoney; } }
    public OUINum SanGoJp { get { return mSanGoJp; } }
    public OUINum TotalCycle { get { return mTotalCycle; } }
    public OUINum Cycle { get { return mCycle; } }
    public GameObject SanGoCamera { get { return mSanGoCamera; } }
    public UISprite BonusNumTitle { get { return mBonusNumTitle; } }
    public GameObject BonusNum { get { return mBonusNum; } }
    public GameObject LiuBoObj { get { return mLiuBoObj; } }
    /// <summary>
    /// Taken from the slot data at the start of BuildUI and also used to pick the game bundles.
    /// </summary>
    public byte GameType { get; private set; }
    public GameObject[] InfoList { get { return mInfoList; } }
    public TUI_SanGoSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }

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
        mBonusMoney = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mSymbol = null;
        mItemBar = null;

        if (mSanGoCamera != null)
        {
            GameObject.Destroy(mSanGoCamera);
            mSanGoCamera = null;
        }
        // mTexture is a component, so Destroy here removes the UITexture component, not its
        // GameObject.
        if (mTexture != null)
        {
            GameObject.Destroy(mTexture);
            mTexture = null;
        }

        mBonusNumTitle = null;
        mBonusNum = null;
        mLiuBoObj = null;
        mSanGoJp = null;
        mInfoList = null;
        mSettingInfo = null;
        // Undoes HideTopBar from BuildUI, which runs once the slot model has loaded.
        GameInfo.Common.TopBar.ShowTopBar();

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // T is unconstrained, so the value is boxed to object to allow the rUI_SlotData casts
        // below.
        object zValue = vValue;

        // One TResObject is reused for all four loads; each LoadBundle overwrites Obj, and it is
        // disposed only at the end of BuildUI.
        TResObject vObject = new TResObject();

        string zBundleName = string.Empty;

        mUIMgr.ShowLoading(mShell);

        GameType = ((rUI_SlotData)zValue).GameType;

        zBundleName = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Panel_SanGoSlot", vObject));
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {

            AddToBone(mPanel_Slot);

            mRegID = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mCoin = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mBetPoint = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/BetPoint/Num").AddComponent<OUINum>();
            mGetPoint = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/GetPoint/Num").AddComponent<OUINum>();
            mSanGoJp = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/SanGoLottory/Num").AddComponent<OUINum>();
            mBonusMoneyTitle = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
            // The bonus title and bonus counter start hidden.
            mBonusMoneyTitle.gameObject.SetActive(false);
            mBonusMoney = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            mBonusMoney.gameObject.SetActive(false);
            mSettingInfo = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();
            mAuthObj = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

            // The order matters: index 0 (InfoBGs) is the anchor that SetInfoListPosition lays the
            // other rows out from.
            string[] zInfoList = { "InfoBGs", "Auth", "Coin", "GetPoint", "BetPoint" };
            for (int i = 0; i < zInfoList.Length; i++)
            {
                if (FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/" + zInfoList[i]) != null)
                {
                    // Allocated lazily, so if no row exists mInfoList stays null and the layout
                    // step returns at once.
                    if (mInfoList == null)
                        mInfoList = new GameObject[zInfoList.Length];

                    mInfoList[i] = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/" + zInfoList[i]).gameObject;
                }
            }

            // The original Cycle and TotalCycle rows are hidden, and mTotalCycle is then rebound
            // to the TotalCycle1 counter, so the Init call below and the TotalCycle property both
            // use that one.
            mCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle.transform.parent.gameObject.SetActive(false);

            mTotalCycle = this.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();
            mBonusNumTitle = this.FindChild("Panel_SanGoSlot/InfoContainer/E02/N00").GetComponent<UISprite>();
            mBonusNum = this.FindChild("Panel_SanGoSlot/InfoContainer/E02").gameObject;
            mBonusNum.SetActive(false);
            mLiuBoObj = this.FindChild("Panel_SanGoSlot/InfoContainer/E01/A01").gameObject;

            mRegID.Init("", eNumKind.ALL);
            mTableID.Init("", eNumKind.ALL);
            mCoin.Init("", eNumKind.LITE);
            mTotalCycle.Init("", eNumKind.LITE);
            mCycle.Init("", eNumKind.LITE);
            mBetPoint.Init("", eNumKind.LITE);
            mGetPoint.Init("", eNumKind.LITE);
            mBonusMoney.Init("Get gold", eNumKind.HIDE);
            mSanGoJp.Init("M_2", eNumKind.LITE);

            mSettingInfo.Init(Button_Setting, this);

            // Registers Button_Quit as the game's exit handler through Const_Common.
            Const_Common.SetGameExit(Button_Quit);

            OnUIClick("Panel_SanGoSlot/Texture/BUTTON_4", Button_Auto);
        }

        zBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Panel_ItemBar", vObject));
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar);

            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = 11;
            mItemBar.gameObject.SetActive(false);
        }

        zBundleName = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Item_SanGoSlot", vObject));
        mModel_Slot = vObject.Obj as GameObject;
        // The slot model goes on the Common bone and receives the table, rate and introduction
        // data the rest of the screen reads through Slot.
        if (mModel_Slot != null)
        {
            AddToBone(mModel_Slot, "", eBone.Common);

            mSlot = mModel_Slot.AddComponent<OSanGoSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.BetRate = ((rUI_SlotData)zValue).CoinRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
            // VIP level 0 shows a fixed yellow NGUI-coloured label; any other level shows the
            // exchange ratio, e.g. ExchengRate 100 gives "100:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
               mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
            }
            GameInfo.Common.TopBar.HideTopBar();
        }

        zBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Panel_SlotExit", vObject));
        GameObject zPanel_Exit = vObject.Obj as GameObject;
        if (zPanel_Exit != null)
        {
            AddToBone(zPanel_Exit);
            // The exit panel is pinned at local position (460, 275).
            zPanel_Exit.transform.localPosition = new Vector3(460, 275);
            OnUIClick("Panel_SlotExit/Button_Back", Button_Quit);
        }

        /////取得排版
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);
        // The camera is looked up under the slot model; SetSangoCamera then redirects every camera
        // named "Camera".
        mSanGoCamera = FindChild("Item_SanGoSlot/Camera").gameObject;
        yield return GameInfo.CoroutineMgr.StartCoroutine(SetSangoCamera());

        // Polls once per end of frame, keeping loading shown until the OSanGoSlot reports
        // IsInitFinish.
        while (!Slot.IsInitFinish)
            yield return new WaitForEndOfFrame();

        mUIMgr.HideLoading(mShell);

        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();

        // With RegID 99 the scene-entry message is not sent; the same value makes Button_Quit and
        // Button_WelcomeMsg take their short paths.
        if (((rUI_SlotData)zValue).RegID != 99)
            Send_IntoScene();

        // The welcome text is the slot's ShopIntroduction followed by a data string, and its
        // button calls Button_WelcomeMsg.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), mSlot.ShopIntroduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));
        vObject.Dispose();
    }

    /// <summary>
    /// Creates a 960x640 render texture with a 24-bit depth buffer and targets every enabled camera
    /// named "Camera" at it, rendering each once. It shows the result in the panel's UITexture
    /// sized 960x640, shifted 32.5 units right.
    /// </summary>
    private IEnumerator SetSangoCamera()
    {
        int zCameraX = 960;
        int zCameraY = 640;
        RenderTexture zRTexture = new RenderTexture(zCameraX, zCameraY, 24);
        foreach (Camera zCamera in Camera.allCameras)
        {
            if (zCamera.name == "Camera")
            {
                zCamera.targetTexture = zRTexture;
                zCamera.Render();
            }
        }

        mTexture = this.FindChild("Panel_SanGoSlot/Texture").GetComponent<UITexture>();
		mTexture.mainTexture = zRTexture;
        mTexture.transform.localScale = Vector3.one;
        mTexture.transform.localPosition = new Vector3(32.5f, 0, 0);
        mTexture.GetComponent<UIWidget>().width = 960;
        mTexture.GetComponent<UIWidget>().height = 640;
        zRTexture.Release();
        yield break;
    }

    public void Send_IntoScene()
    {
        // Does nothing until the role is logged in.
        if (GameInfo.RoleMgr.IsLogin == false)
            return;

        ByteArrayBuffer msg = new ByteArrayBuffer();
        // The message carries an empty buffer; only the two codes identify it.
        GameInfo.NetMgr.SendMessage(28, 10, msg);
    }


    /// <summary>
    /// 顯示說明書
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    /// <summary>
    /// 顯示設定介面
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
    /// 按下自動遊戲按鈕
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Auto(object vObject)
    {
        // Auto only responds when the slot allows it. While auto is running, a press turns it off
        // and also clears AutoStop if auto-stop info exists; otherwise the press opens the
        // SlotAuto UI.
        if (mSlot.IsOpenAuto == false)
            return;

        if (mSlot != null && mSlot.IsAuto == true)
        {
            mSlot.IsAuto = false;

            if (Slot.SlotAutoStopInfo != null && mSlot.AutoStop == true)
                mSlot.AutoStop = false;
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(119));
        }
    }

    /// <summary>
    /// 返回大廳
    /// 
    /// </summary>
    /// 
    public void GoQuit()
    {
        // Same close-and-open as the RegID 99 path of Button_Quit, but without the CheckCanQuit
        // test.
        GameInfo.UIMgr.CloseUI(eUI.SanGoSlot);
        GameInfo.UIMgr.OpenUI(eUI.Lobby);
    }

    private void Button_Quit(object vObject)
    {
        // RegID 99 leaves for the lobby at once; any other table asks the slot to quit only when
        // CheckCanQuit passes.
        if (mSlot.RegID == 99)
        {
            //返回大廳
            GameInfo.UIMgr.CloseUI(eUI.SanGoSlot);
            GameInfo.UIMgr.OpenUI(eUI.Lobby);
        }
        else
        {
            if (mSlot != null && CheckCanQuit())
            {
                mSlot.DoQuit();
            }
        }
    }

    private void Button_WelcomeMsg(object vObject)
    {
        // With RegID 99 the message just closes; otherwise the slot runs its coin change first,
        // then the message closes.
        if(mSlot.RegID == 99)
        {
            GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
            return;
        }
        if(mSlot != null)
        {
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    public bool CheckCanQuit()
    {
        // Auto is checked first, so a slot in auto mode is refused even when its status is idle.
        if (mSlot.IsAuto == true)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }

        // Only the NONE and IDLE statuses allow quitting; any other status shows a different
        // bubble message and returns false.
        if (mSlot.SanGoStatus == eSanGoStatus.NONE 
            || mSlot.SanGoStatus == eSanGoStatus.IDLE)
        {
            return true;
        }

       GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1f);
        return false;

    }
    /// <summary>
    /// Returns early if the array is null or the InfoBGs anchor is missing. Row 0 stays put; each
    /// later row that exists and is active gets y = anchor y + 140 − 40 × (rows already moved),
    /// keeping its x and z. With anchor y 0 and Auth hidden, Coin goes to 140, GetPoint to 100 and
    /// BetPoint to 60; skipped rows take no slot.
    /// </summary>
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        if (m_InfoList == null || m_InfoList[0] == null)
            return;
        Vector3 startPos = m_InfoList[0].transform.localPosition;
        int index = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null)
                continue;
            Vector3 pos = m_InfoList[i].transform.localPosition;
            if (i != 0 && m_InfoList[i].activeSelf)
            {
                m_InfoList[i].transform.localPosition = new Vector3(pos.x, startPos.y + 140 - (index * 40)
                    , pos.z);
                index++;
            }
        }
    }
}
