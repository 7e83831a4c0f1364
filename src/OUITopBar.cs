/*
 * Drives the shared top and bottom bar of the game UI. Awake looks up every button, label and
 * sprite by fixed child paths under "Container", anchors the panel to its grandparent and starts
 * in lobby layout. Assigning UI binds the player symbol and each button path to a handler, and
 * most handlers open a window through GameInfo.UIMgr. ChangeLobbyMode and ChangeSelectTableMode
 * swap which top buttons show and the background sprite, while Start fetches the gift list from
 * the web server to drive the red dot. Update keeps GameKind in step with
 * GameInfo.RoleMgr.GameKind.
 */
using UnityEngine;
using System.Collections;
using System;

public class OUITopBar : MonoBehaviour
{
    /// <summary>
    /// Panel used to bind click handlers by path; it is set only through the UI property, which
    /// rebinds every button each time.
    /// </summary>
    private TUI_Base mUI;                                                   //TOP UI

    private int mGameKind;                                              //遊戲種類
    private ushort mGameRate;
    /// <summary>
    /// Cleared to false whenever SetGameKind runs, including the automatic sync in Update.
    /// </summary>
    private bool mIsActivity;

    private GameObject mSymbolOnj;                                          //玩家頭像
    private OUISymbol mSymbol;                                              //玩家頭像

    private UILabel mUIID;                                                  //玩家暱稱
    private UILabel mUIMoney;                                               //玩家當前金額

    private GameObject mAnnounceMent;                                       //公告喇叭按鈕
    private GameObject mCustomerService;                                    //客服按鈕
    private GameObject mSettingObj;                                         //設定按鈕
    private GameObject mActivityObj;                                        //活動按鈕
    private GameObject mSteelBox;                                           //保險箱按鈕
    private GameObject mRankObj;                                            //排行榜按鈕
    private GameObject mWithDrawal;                                         //提款按鈕
    private GameObject mProxy;                                              //直屬代理按鈕
    private GameObject mPromotion;                                          //優惠按鈕
    private GameObject mShop;                                               //商店按鈕
    private GameObject mRedDot;                                             //是否有活動可以領取的RED DOT

    private GameObject mMoneyObj;                                           //玩家當前金額
    private GameObject mLvObj;                                              //玩家等級進度條
    private GameObject mExitObj;                                            //離開遊戲
    private GameObject mReturn;                                             //返回遊戲清單
    private GameObject mRecord;                                             //個人遊戲紀錄統計
    private GameObject mHelp;                                               //救濟金/免費點數

    private UITexture mGameTitle;                                           //遊戲名稱圖片
    private Texture mGameHelp;                                              //遊戲說明圖                    

    /// <summary>
    /// Both multipliers start at 1 but are overwritten in Awake with GameInfo.UIMgr.GameMovePos, so
    /// these inspector defaults only hold before Awake.
    /// </summary>
    public float mRate = 1;
    public float mRateY = 1;

    //遊玩位置及非遊玩位置
    private float[][] mLobbyPosition = new float[][]{ new float[] {165, 225, 285, 345, 405, 5000},      //大廳
                                                            new float[] {135, 200, 255, 315, 370, 425}};   //遊戲

    private GameObject mTopBar;
    private GameObject mBottomBar;
    private UISprite mTopBackground;

    private GameObject mBackToTable;//返回到遊戲移至該位置

    /// <summary>
    /// Last gift count pushed through SetGiftCount; any value above zero shows mRedDot.
    /// </summary>
    private int mGiftCount;//有幾筆禮物可以領取

    public TUI_Base UI
    {
        get { return mUI; }
        set { SetUI(value); }
    }

    

    public int GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }

    public ushort GameRate { get { return mGameRate; } set { mGameRate = value; } }

    public bool IsActivity { get { return mIsActivity; } set { mIsActivity = value; } }

    public OUISymbol Symbol
    {
        get { return mSymbol; }
    }

    public int ID
    {
        set { SetID(value); }
    }

    /// <summary>
    /// The getter reads the number back from the label text rather than from a stored field, and
    /// gives 0 when the label was never found.
    /// </summary>
    public int Money
    {
        get { return GetMoney(); }
        set { SetMoney(value); }
    }

    public GameObject Return
    {
        get { return mReturn; }
    }

    public GameObject Record
    {
        get { return mRecord; }
    }

    public GameObject Help
    {
        get { return mHelp; }
    }

    public Texture GameTitle
    {
        set { SetGameTitle(value); }
    }

    public Texture GameHelp
    {
        get { return mGameHelp; }
        set { mGameHelp = value; }
    }

    public int GiftCount
    {
        get { return mGiftCount; }
        set { SetGiftCount(value); }
    }

    /// <summary>
    /// Every Find path must exist under this transform, because Transform.Find returns null for a
    /// missing child and the following .gameObject or GetComponent call then throws a
    /// NullReferenceException.
    /// </summary>
    void Awake()
    {
        //自適應位置
        transform.Find("Container").GetComponent<UIWidget>().SetAnchor(transform.parent.parent);

        mTopBar = transform.Find("Container/Container").gameObject;
        mBottomBar = transform.Find("Container/Container_Bot").gameObject;

        mUIID = transform.Find("Container/Container/ID").GetComponent<UILabel>();

        //金額
        mUIMoney = transform.Find("Container/Container/Money/Label").GetComponent<UILabel>();

        //玩家頭像
        mSymbolOnj = transform.Find("Container/Container/Symbol").gameObject;
        // The symbol component is added here at runtime, so assigning UI before Awake has run
        // would hit a null mSymbol in SetUI.
        mSymbol = mSymbolOnj.AddComponent<OUISymbol>();

        //公告喇叭按鈕
        mAnnounceMent = transform.Find("Container/Container/AnnounceMent").gameObject;


        //客服按鈕
        mCustomerService = transform.Find("Container/Container/CustomerService").gameObject;

        //設定按鈕
        mSettingObj = transform.Find("Container/Container/Setting").gameObject;

        //掛圖
        mGameTitle = transform.Find("Container/Container/GameTitle/Background").GetComponent<UITexture>();

        //活動按鈕
        mActivityObj = transform.Find("Container/Container_Bot/Activity").gameObject;
        //保險箱按鈕
        mSteelBox = transform.Find("Container/Container_Bot/SteelBox").gameObject;
        //排行榜按鈕
        mRankObj = transform.Find("Container/Container_Bot/Rank").gameObject;
        //提款按鈕
        mWithDrawal = transform.Find("Container/Container_Bot/Bank").gameObject;
        //優惠按鈕
        mPromotion = transform.Find("Container/Container_Bot/Promotion").gameObject;
        //商店按鈕
        mShop = transform.Find("Container/Container_Bot/Shop").gameObject;
        //返回大廳
        mExitObj = transform.Find("Container/Container/GameExit").gameObject;
        //提示活動可以領取的Red Dot
        mRedDot = transform.Find("Container/Container_Bot/Giftbox/RedDot").gameObject;

        //返回桌面
        mReturn = transform.Find("Container/Container/Return").gameObject;

        //遊戲統計
        mRecord = transform.Find("Container/Container/Record").gameObject;

        //遊戲幫助
        mHelp = transform.Find("Container/Container/Help").gameObject;

        mTopBackground = transform.Find("Container/Container/Background").GetComponent<UISprite>();

        // Copied once at wake-up; later changes to GameMovePos are not picked up.
        mRate = GameInfo.UIMgr.GameMovePos.x;
        mRateY = GameInfo.UIMgr.GameMovePos.y;

        mBackToTable = transform.Find("Container/Container/BackToTable").gameObject;

        // Runs last because ChangeLobbyMode dereferences mBottomBar and mTopBackground, which are
        // assigned above.
        ChangeLobbyMode();

        //排行榜暫不開放
        mRankObj.SetActive(false);
    }

    public void SetTopBarIconPosition(int iKind)
    {
    }

    public void Button_PlayerIcon(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.UserInfo);
    }

    /// <summary>
    /// The gift request is run on GameInfo.CoroutineMgr rather than on this behaviour; when
    /// MasterID is above zero the whole Giftbox is hidden, yet the request still runs and still
    /// sets the count.
    /// </summary>
    void Start()
    {
        GameInfo.CoroutineMgr.StartCoroutine(Request_Gift());

        if (GameInfo.RoleMgr.OD.MasterID > 0)
        {
            this.transform.Find("Container/Container_Bot/Giftbox").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Polled every frame, but SetGameKind runs only on a change: if RoleMgr.GameKind moves from 3
    /// to 5, one frame sets mGameKind to 5 and clears mIsActivity, and later frames do nothing.
    /// </summary>
    void Update()
    {
        if (GameKind != GameInfo.RoleMgr.GameKind)
        {
            SetGameKind(GameInfo.RoleMgr.GameKind);
        }
    }

    /// <summary>
    /// The symbol is reset and reloaded with the current PlayerID even when vUI is null, but button
    /// bindings are made only for a non-null panel.
    /// </summary>
    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;

        mSymbol.Reset();

        mSymbol.UI = mUI;
        mSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID, false);
        mSymbol.OnUIClick(Button_PlayerIcon, GameInfo.RoleMgr.PlayerID);

        if (mUI != null)
        {
            // These paths are the Awake paths prefixed with "Panel_TopBar/", because OnUIClick
            // resolves them from the panel root rather than from this transform.
            mUI.OnUIClick(@"Panel_TopBar/Container/Container/AnnounceMent", Button_AnnounceMent, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container/CustomerService", Button_CustomerService, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container/Setting", Button_Setting, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container_Bot/Activity", Button_Activity, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container_Bot/SteelBox", Button_SteelBox, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container_Bot/Rank", Button_Rank, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container_Bot/Bank", Button_Bank, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container_Bot/Promotion", Button_Promotion, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container_Bot/Shop", Button_Shop, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container/Return", Button_Return, null);
            // GameKind is passed as it stands at binding time, so a later kind change does not
            // alter this argument until UI is assigned again.
            mUI.OnUIClick(@"Panel_TopBar/Container/Container/Help", Button_Help, GameKind);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container/Record", Button_Record, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container_Bot/Giftbox", Button_GiftBox, null);
            mUI.OnUIClick(@"Panel_TopBar/Container/Container/BackToTable", Button_BackToTable, null);

            // The back-to-table button is hidden when the shown game kind is already Slots, which
            // is the value its own handler sets.
            if(mBackToTable != null && GameInfo.RoleMgr.ShowGameKind == eShowGame.Slots)
            {
                mBackToTable.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows or hides the button by moving it, to (172,37) or to (1172,1137), while leaving it
    /// active, so its click binding and active state are untouched.
    /// </summary>
    public void SetBackToTable(bool iBOOL)
    {
        if(mBackToTable != null)
        {
            if(iBOOL)
            {
                mBackToTable.transform.localPosition = new Vector3(172, 37);
            }
            else
            {
                mBackToTable.transform.localPosition = new Vector3(1172, 1137);
            }
        }
    }

    private void SetGameKind(int vValue)
    {
        mGameKind = vValue;
        mIsActivity = false;

    }

    void Button_BackToTable(object vObject)
    {
        // Switching ShowGameKind to Slots matches the condition SetUI uses to hide this button on
        // the next binding.
        GameInfo.RoleMgr.ShowGameKind = eShowGame.Slots;
    }

    /// <summary>
    /// 獎勵箱超連結
    /// </summary>
    /// <param name="vObject"></param>
    void Button_GiftBox(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.GiftBox);
    }

    /// <summary>
    /// 公告
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_AnnounceMent(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Proclamation);
    }

    /// <summary>
    /// 客服
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_CustomerService(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.CustomerService);
    }

    /// <summary>
    /// 離開遊戲
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Return(object vObejct)
    {
    }

    /// <summary>
    /// 遊戲規則
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Help(object vObject)
    {
        // Passes whatever texture was last put in GameHelp, which is null if none was ever set.
        GameInfo.UIMgr.OpenUI<Texture>(eUI.Help, mGameHelp);
    }

    private void Button_Record(object vObject)
    {
        
    }

    /// <summary>
    /// 設定視窗
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Setting(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_GameSetting>(eUI.Setting, new rUI_GameSetting(0, 0));
    }

    /// <summary>
    /// 活動
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Activity(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Activity);
    }

    /// <summary>
    /// 保險箱
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_SteelBox(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.InsuranceBox, new rUI_Shop(1, 5));
    }

    /// <summary>
    /// 開排行榜
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Rank(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Rank);
    }

    /// <summary>
    /// 開銀行
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Bank(object vObject)
    {
        // The withdrawal window opens only when the phone authentication check passes; otherwise
        // the click does nothing.
        if (!Const_Common.CheckPhoneAuth())
            return;
        GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.WithDrawal, new rUI_Shop(1,5));
    }

    private void Button_Proxy(object vObject)
    {

    }

    /// <summary>
    /// 開推廣
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Promotion(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.Promotion, new rUI_Shop(1, 5));
    }

    /// <summary>
    /// 商城
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Shop(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.Recharge, new rUI_Shop(1,5));
    }

    private int GetMoney()
    {
        if (mUIMoney != null)
        {
            // Converted with the ToInt extension, so the result is only as exact as the label text
            // written by SetMoney.
            return mUIMoney.text.ToInt();
        }
        else
        {
            return 0;
        }
    }

    private void SetID(int vID)
    {
        if (mUIID != null)
        {
            mUIID.text = vID.ToString();
        }
    }

    private void SetMoney(int vMoney)
    {
        if (mUIMoney != null)
        {
            mUIMoney.text = vMoney.ToString();
        }
    }

    public void QuitGame(OnUIClickEvent iClickEvent)
    {
        // mUI is used directly, so UI must be assigned before this call; a null handler only logs
        // and leaves the exit button unbound.
        if (iClickEvent != null)
            mUI.OnUIClick("Panel_TopBar/Container/Container/GameExit", iClickEvent, null);
        else
            GameInfo.DebugMsg("Exit Setting Error");
    }

    /// <summary>
    /// 改變為選桌按鈕
    /// </summary>
    public void ChangeSelectTableMode()
    {
        // Inverse of ChangeLobbyMode for the six top buttons: record, return and help show, while
        // announcement, customer service and setting hide; unlike lobby mode, the bottom bar and
        // game title are left as they are.
        if (mRecord != null)
        {
            mRecord.gameObject.SetActive(true);
        }
        if (mReturn != null)
        {
            mReturn.gameObject.SetActive(true);
        }
        if (mHelp != null)
        {
            mHelp.gameObject.SetActive(true);
        }
        if (mAnnounceMent != null)
        {
            mAnnounceMent.gameObject.SetActive(false);
        }
        if (mCustomerService != null)
        {
            mCustomerService.gameObject.SetActive(false);
        }
        if (mSettingObj != null)
        {
            mSettingObj.gameObject.SetActive(false);
        }

        // mTopBackground is used without a null check, so the Background sprite must have been
        // found in Awake.
        mTopBackground.spriteName = "top3";
    }

    /// <summary>
    /// 改變為大廳按鈕
    /// </summary>
    public void ChangeLobbyMode()
    {
        // Besides flipping the six buttons, lobby mode clears the game title texture and
        // reactivates the bottom bar, so a HideBottomBar call is undone here.
        if (mRecord != null)
        {
            mRecord.gameObject.SetActive(false);
        }
        if (mReturn != null)
        {
            mReturn.gameObject.SetActive(false);
        }
        if (mHelp != null)
        {
            mHelp.gameObject.SetActive(false);
        }
        if (mAnnounceMent != null)
        {
            mAnnounceMent.gameObject.SetActive(true);
        }
        if (mCustomerService != null)
        {
            mCustomerService.gameObject.SetActive(true);
        }
        if (mSettingObj != null)
        {
            mSettingObj.gameObject.SetActive(true);
        }

        if (mGameTitle != null)
        {
            mGameTitle.mainTexture = null;
        }

        // mBottomBar is used without a null check, which is why Awake assigns it before calling
        // this method.
        mBottomBar.SetActive(true);

        mTopBackground.spriteName = "top";
    }

    /// <summary>
    /// Only deactivates the two containers; the chosen lobby or table layout is kept until
    /// ShowTopBar.
    /// </summary>
    public void HideTopBar()
    {
        if (mTopBar != null)
            mTopBar.SetActive(false);
        if (mBottomBar != null)
            mBottomBar.SetActive(false);
    }

    public void ShowTopBar()
    {
        if (mTopBar != null)
            mTopBar.SetActive(true);
        if (mBottomBar != null)
            mBottomBar.SetActive(true);
        
        // Showing the bars always returns to lobby layout, so a caller that needs table layout
        // must call ChangeSelectTableMode afterwards.
        ChangeLobbyMode();
    }

    public void HideBottomBar()
    {
        // Hides only the bottom container; ShowTopBar or ChangeLobbyMode brings it back.
        if (mBottomBar != null)
            mBottomBar.SetActive(false);
    }

    //設定掛圖
    private void SetGameTitle(Texture vTex)
    {
        // A null texture is ignored, so the previous title stays; only ChangeLobbyMode clears it.
        if (vTex == null)
            return;
        if (mGameTitle == null)
            return;
        mGameTitle.mainTexture = vTex;
        // MakePixelPerfect resizes the widget to the texture's own pixel size, so titles of
        // different sizes are not stretched.
        mGameTitle.MakePixelPerfect();
    }

    private void SetGiftCount(int vGiftCount)
    {
        mGiftCount = vGiftCount;
        // Any count above zero shows the dot, so 3 shows it while 0 or a negative value hides it;
        // mRedDot must exist because it is not null-checked.
        if(mGiftCount>0)
        {
            mRedDot.gameObject.SetActive(true);
        }
        else
        {
            mRedDot.gameObject.SetActive(false);
        }
    }

    //收取大廳禮物
    public System.Collections.IEnumerator Request_Gift()
    {
        // The hash input is PlayerID, then "Detail", then a fixed suffix, so for PlayerID 1234 the
        // string starts "1234Detail"; its MD5 goes in the Hash query field next to the plain
        // PlayerID and Action.
        TResObject vObject = new TResObject();
        string iKey = string.Format("{0}{1}{2}", GameInfo.RoleMgr.PlayerID, @"Detail", @"YOUR_GIFT_HASH_SALT");
        string iUrl = string.Format("http://{0}/DC_Slot/Gift.aspx?PlayerID={1}&Action={2}&Hash={3}", GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.PlayerID, "Detail", iKey.ToMD5());
        // Waits for the request run by Tools.Poster to finish and fill vObject before the response
        // is inspected.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(iUrl, vObject));         //POST
        if (!vObject.IsErr)
        {
            rGiftPacket iPacket = Tools.DeserializeObject<rGiftPacket>(vObject.Text);
            // A Result of 0 counts as success; any other value, or a transport error, leaves both
            // the stored and shown gift counts unchanged.
            if (iPacket.Result.Result == 0)  //成功
            {
                // The count is the number of entries in the Gift array, stored on RoleMgr first
                // and then shown through SetGiftCount rather than the property.
                GameInfo.RoleMgr.GiftCount = iPacket.Gift.Length;
                SetGiftCount(GameInfo.RoleMgr.GiftCount);
            }
        }
        // The response object is disposed once the reply has been handled, whether or not it held
        // an error.
        vObject.Dispose();
    }
}
