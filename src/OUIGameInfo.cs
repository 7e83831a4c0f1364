/*
 * Drives one game tile in the lobby: it shows the game's icon, load spinners, level lock, download
 * progress, coin refill timer and effects, and routes a click on the tile to the request that
 * opens that game. Awake caches child widgets under "Top" and "Bot". Callers then set IconName
 * (and EffectName) before GameType, because the GameType setter loads the icon from mIconName,
 * binds the click handler and refreshes the icon, effect and activity visuals. Every click handler
 * runs the same gates in order: level check, resource download, hall switch, then the DelayTime
 * throttle that Update counts down, before sending a network request.
 */
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// 遊戲資訊,有辨認資源類型
/// </summary>
public class OUIGameInfo : OUIBaseInfo
{
    /// <summary>
    /// Setting this only stores the value; nothing else in this class reads mResKind.
    /// </summary>
    public eResData ResKind
    {
        get { return mResKind; }
        set
        {
            SetResKind(value);
        }
    }

    /// <summary>
    /// The setter has side effects through SetGameType: it binds the click handler, loads the icon
    /// and repositions the tile. So IconName must already be set, and Awake must have run.
    /// </summary>
    public int GameType
    {
        get
        {
            return mGameType;
        }
        set
        {
            SetGameType(value);
        }
    }

    /// <summary>
    /// Only stores the name; the icon is loaded later by SetGameType or OnEnable.
    /// </summary>
    public string IconName
    {
        get { return mIconName; }
        set { SetIconName(value); }
    }

    /// <summary>
    /// Changing the name clears mIsSetEffect so that LoadEffect will load again.
    /// </summary>
    public string EffectName
    {
        get { return mEffectName; }
        set { SetEffectName(value); }
    }

    /// <summary>
    /// Seconds left before another open request is allowed; Update lowers it each frame and
    /// handlers refuse while it is above zero.
    /// </summary>
    public float DelayTime
    {
        get
        {
            return mDelayTime;
        }

        set
        {
            mDelayTime = value;
        }
    }

    /// <summary>
    /// Hall number (1 or 2) that this tile's game belongs to; CheckNeedChangeHall compares it with
    /// the connected server.
    /// </summary>
    public int Page
    {
        get { return mPage; }
        set { mPage = value; }
    }

    /// <summary>
    /// The setter also updates the lock icon and the required-level number through SetLevel.
    /// </summary>
    public byte Level
    {
        set { SetLevel(value); }
        get { return mLevel; }
    }

    /// <summary>
    /// Spinner flags: mLoading1 tracks the icon texture, mLoading2 the activity effect and
    /// mLoading3 the game effect, as set and cleared by the load methods below.
    /// </summary>
    OUILoading mLoading1;
    OUILoading mLoading2;
    OUILoading mLoading3;
    OUILoading mLoading1_Bot;
    OUILoading mLoading2_Bot;
    OUILoading mLoading3_Bot;
    UITexture mIcon_Background;
    UITexture mIcon_Foreground;
    UITexture mIcon_Background_Bot;
    UITexture mIcon_Foreground_Bot;
    GameObject mIcon_Lock;
    GameObject mIcon_Lock_Bot;
    UILabel mText;
    UILabel mText_Bot;
    string mIconName = string.Empty;
    string mEffectName = string.Empty;
    /// <summary>
    /// Effect name captured when a load starts; SetEffect compares it with mEffectName to discard a
    /// result that arrived after the name changed.
    /// </summary>
    string mNowEffectNmae = string.Empty;
    eResData mResKind;
    int mGameType;
    GameObject mEffectObj;
    int mPage;
    /// <summary>
    /// True once the current effect has been attached; LoadEffect skips loading while it is set.
    /// </summary>
    bool mIsSetEffect = false;
    GameObject mEff_Activity;
    /// <summary>
    /// Latest object produced by an effect load coroutine, kept so OnDestroy and the error paths
    /// can destroy it.
    /// </summary>
    GameObject mCreate_EffectObj;
    byte mLevel;
    OUINum mLevelLimite;
    OUINum mLevelLimite_Bot;

    GameObject mTopList;
    GameObject mBotList;
    GameObject mIcon_Activity01;
    GameObject mIcon_Activity02;
    GameObject mIcon_Activity03;
    GameObject mIcon_Activity04;
    UISlider mDownloadBar;
    UILabel mDownloadText;
    UISlider mDownloadBar_Bot;
    UILabel mDownloadText_Bot;

    /// <summary>
    /// Default local positions of the four activity icons; Update_ActivityIcon restores them before
    /// applying per-game overrides.
    /// </summary>
    Vector3 mIcon_Act01Pos = new Vector3(0, 0);
    Vector3 mIcon_Act02Pos = new Vector3(32f, 30, 0);
    Vector3 mIcon_Act03Pos = new Vector3(61.5f, 57f, 0);
    Vector3 mIcon_Act04Pos = new Vector3(94, 82.7f, 0);
    float mDelayTime = 0;

    /// <summary>
    /// Caches widgets by fixed child paths, so renaming a child in the prefab makes Find return
    /// null and the .gameObject access throw. It also adds OUILoading and OUINum components at
    /// runtime.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Game);
        mTopList = transform.Find("Top").gameObject;
        mBotList = transform.Find("Bot").gameObject;

        mIcon_Background = mTopList.transform.Find("Icon_Background").GetComponent<UITexture>();
        mIcon_Foreground = mTopList.transform.Find("Icon_Foreground").GetComponent<UITexture>();
        mText = mTopList.transform.Find("Text").GetComponent<UILabel>();

        mDownloadBar = mTopList.transform.Find("DownloadBar").GetComponent<UISlider>();
        mDownloadText = mTopList.transform.Find("DownloadBar/Label").GetComponent<UILabel>();
        mDownloadBar.gameObject.SetActive(false);

        mLoading1 = mTopList.transform.Find("Loading1").gameObject.AddComponent<OUILoading>();
        mLoading2 = mTopList.transform.Find("Loading2").gameObject.AddComponent<OUILoading>();
        mLoading3 = mTopList.transform.Find("Loading3").gameObject.AddComponent<OUILoading>();
        // The effect spinner starts idle; LoadEffect refuses to start while mLoading3.IsLoading is
        // true.
        mLoading3.IsLoading = false;

        mIcon_Lock = mTopList.transform.Find("Lock").gameObject;
        mIcon_Lock.transform.localPosition = Vector3.zero;
        mLevelLimite = mTopList.transform.Find("Lock/LimiteNum").gameObject.AddComponent<OUINum>();
        // The lock number starts hidden with value 0; SetLevel later gives it the required level.
        mLevelLimite.Init("", eNumKind.HIDE, 0, 0);

        mIcon_Background_Bot = mBotList.transform.Find("Icon_Background_Bot").GetComponent<UITexture>();
        mIcon_Foreground_Bot = mBotList.transform.Find("Icon_Foreground_Bot").GetComponent<UITexture>();
        mText_Bot = mBotList.transform.Find("Text_Bot").GetComponent<UILabel>();

        mDownloadBar_Bot = mBotList.transform.Find("DownloadBar_Bot").GetComponent<UISlider>();
        mDownloadText_Bot = mBotList.transform.Find("DownloadBar_Bot/Label").GetComponent<UILabel>();
        mDownloadBar_Bot.gameObject.SetActive(false);

        mLoading1_Bot = mBotList.transform.Find("Loading1_Bot").gameObject.AddComponent<OUILoading>();
        mLoading2_Bot = mBotList.transform.Find("Loading2_Bot").gameObject.AddComponent<OUILoading>();
        mLoading3_Bot = mBotList.transform.Find("Loading3_Bot").gameObject.AddComponent<OUILoading>();
        mLoading3_Bot.IsLoading = false;

        mIcon_Lock_Bot = mBotList.transform.Find("Lock_Bot").gameObject;
        mIcon_Lock_Bot.transform.localPosition = Vector3.zero;
        mLevelLimite_Bot = mBotList.transform.Find("Lock_Bot/LimiteNum").gameObject.AddComponent<OUINum>();
        mLevelLimite_Bot.Init("", eNumKind.HIDE, 0, 0);

        // Only the top lock is hidden here; the bottom lock keeps its prefab state.
        mIcon_Lock.SetActive(false);
    }

    protected override void Start()
    {

    }

    /// <summary>
    /// Runs every frame: the coin timer for game type 3, activity effect visibility, the DelayTime
    /// countdown and icon re-activation.
    /// </summary>
    protected override void Update()
    {
        if (mGameType == 3)
        {
            Update_Coin();
        }

        if (mEff_Activity != null)
        {
            // The activity effect is shown only while TActivityMgr reports an activity for this
            // game type.
            mEff_Activity.SetActive(TActivityMgr.IsInActivity(mGameType));
        }

        // Counts the open throttle down. For example, 1 second drops to about 0.98 after one frame
        // at 60 fps.
        if (DelayTime > 0)
        {
            DelayTime -= Time.deltaTime;
        }

        // CheckNeedShowIcon returns true, so this turns the icons back on each frame, including
        // icons hidden by the default branch of SetGameType.
        if(CheckNeedShowIcon(mGameType))
        {
            if(mIcon_Background.gameObject.activeSelf == false)
            {
                mIcon_Background.gameObject.SetActive(true);
            }
            if (mIcon_Foreground.gameObject.activeSelf == false)
            {
                mIcon_Foreground.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 更新圖片進度條(1~0)
    /// </summary>
    public void Update_Icon()
    {
        // Type 0 marks an empty tile, so nothing is drawn.
        if (mGameType == 0)
        {
            return;
        }

        // An installed game shows a full icon and a missing one shows an empty icon; the download
        // text and bar are then cleared and hidden.
        if (GameInfo.GameMgr.CheckGame(mGameType) == true)
        {
            mIcon_Foreground.fillAmount = 1;
        }
        else
        {
            mIcon_Foreground.fillAmount = 0;
        }

        mText.text = mDownloadText.text = "";
        mDownloadBar.gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets the four activity icons to their default transforms, then mirrors and relocates them
    /// for game type 110. This needs SetActEffect to have found the icons first.
    /// </summary>
    public void Update_ActivityIcon()
    {
        if (mEff_Activity == null)
        {
            return;
        }
        mIcon_Activity01.transform.localScale = new Vector3(1, 1, 1);
        mIcon_Activity01.transform.localEulerAngles = new Vector3(0, 0, -16);
        mIcon_Activity01.transform.localPosition = mIcon_Act01Pos;
        mIcon_Activity02.transform.localPosition = mIcon_Act02Pos;
        mIcon_Activity03.transform.localPosition = mIcon_Act03Pos;
        mIcon_Activity04.transform.localPosition = mIcon_Act04Pos;
        switch (mGameType)
        {
            case 110:
                // Right after the reset the x scale is 1, so the 110 layout is applied on each
                // call.
                if (mIcon_Activity01.transform.localScale.x > 0)
                {
                    mIcon_Activity01.transform.localScale = new Vector3(-1,
                            mIcon_Activity01.transform.localScale.y,
                            mIcon_Activity01.transform.localScale.z);
                    mIcon_Activity01.transform.localEulerAngles = new Vector3(0, 0, 100);
                    mIcon_Activity01.transform.localPosition = new Vector3(82f, 31f, 0);
                    mIcon_Activity02.transform.localPosition = new Vector3(47f, 2.5f, 0);
                    mIcon_Activity03.transform.localPosition = new Vector3(16.5f, -22.5f, 0);
                    mIcon_Activity04.transform.localPosition = new Vector3(-12.5f, -47.5f, 0);
                }
                break;
        }
    }

    /// <summary>
    /// Shows download progress as vNow/vTotal. For example, 30 of 120 gives 0.25: the icon fill is
    /// 0.25 and the label reads "25%". The bar stays visible only while the game is not yet
    /// installed. With vTotal zero, float division gives infinity or NaN rather than throwing.
    /// </summary>
    public void Update_Icon(float vTotal, float vNow)
    {
        if (mGameType == 0)
        {
            return;
        }

        float Num = vNow / vTotal;
        mIcon_Foreground.fillAmount = Num;
        mDownloadText.text = (int)(Num * 100) + "%";
        mDownloadBar.value = Num;
        mDownloadBar.gameObject.SetActive(!GameInfo.GameMgr.CheckGame(mGameType));
    }

    /// <summary>
    /// Coin refill timer for game type 3. ShowMoneyTime is compared as an OLE Automation date
    /// against server time. Once server time has passed it, the text is cleared and the effect
    /// shown (coins can be claimed). Otherwise the icon fills over a 14400-second (4 hour) window
    /// ending at ShowMoneyTime, and the remaining time is printed.
    /// </summary>
    public void Update_Coin()
    {
        if (mGameType == 0)
        {
            return;
        }

        double ShowTime = GameInfo.RoleMgr.ShowMoneyTime;
        double LastTime = GameInfo.GameMgr.ServerTime.ToOADate();
        double TotalTime;
        if (ShowTime < LastTime)
        {
            mText.text = "";
            if (mEffectObj != null)
            {
                mEffectObj.SetActive(true);
            }
            return;
        }

        // The window starts 14400 seconds before ShowMoneyTime. For example, if 1 hour of the 4
        // hours has passed, Num = 1/4 = 0.25.
        LastTime = GameInfo.RoleMgr.ShowMoneyTime.ToDateTime().AddSeconds(-14400).ToOADate();
        double NowTime = GameInfo.GameMgr.ServerTime.ToOADate();
        double Num = (NowTime - LastTime) / (GameInfo.RoleMgr.ShowMoneyTime - LastTime);
        mIcon_Foreground.fillAmount = (float)Num;

        ShowTime = GameInfo.RoleMgr.ShowMoneyTime;
        LastTime = GameInfo.GameMgr.ServerTime.ToOADate();

        // Remaining time in OADate days. For example, 0.125 days is shown as 03:00:00.
        TotalTime = ShowTime - LastTime;

        mText.text = "[FFFF77]補幣時間:" + TotalTime.ToDateTime().ToString("HH:mm:ss");

        if (mEffectObj != null)
        {
            mEffectObj.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the effect object only when the game is installed, and sets icon visibility from
    /// CheckNeedShowIcon.
    /// </summary>
    public void Update_Effect()
    {
        if (mGameType == 0)
        {
            return;
        }

        if (mEffectObj != null)
        {
            mEffectObj.SetActive(GameInfo.GameMgr.CheckGame(mGameType));
        }

        if (mIcon_Background != null)
        {
            mIcon_Background.gameObject.SetActive(CheckNeedShowIcon(mGameType));
        }

        if (mIcon_Foreground != null)
        {
            mIcon_Foreground.gameObject.SetActive(CheckNeedShowIcon(mGameType));
        }
    }

    /// <summary>
    /// Reloads the icon each time the tile becomes active. This matters because LoadIcon does not
    /// start the coroutine while the object is inactive.
    /// </summary>
    void OnEnable()
    {
        if (mIcon_Background != null)
        {
            LoadIcon(mIconName, new EVT_SetTex1(SetIcon));
        }
    }

    bool CheckNeedShowIcon(int vGameType)
    {
        return true;
    }

    void SetResKind(eResData vResKind)
    {
        mResKind = vResKind;
    }

    /// <summary>
    /// mIcon_Background is null until Awake runs, so a GameType set before Awake skips the icon
    /// load and the click binding. The switch passes mGameType as the click argument; handlers cast
    /// it back to int.
    /// </summary>
    void SetGameType(int vGameType)
    {
        mGameType = vGameType;

        if (mIcon_Background != null && mGameType != 0)
        {
            LoadIcon(mIconName, new EVT_SetTex1(SetIcon));

            switch (mGameType)
            {
                case 3:
                    // Types 110–124 open slot games, the listed table games share one handler, and
                    // any unlisted type gets a no-op click with its icons hidden.
                    mUI.OnUIClick(this.gameObject, new OnUIClickEvent(Button_OpenCoin), mGameType);
                    break;
                case 110:
                case 111:
                case 112:
                case 113:
                case 114:
                case 115:
                case 116:
                case 117:
                case 118:
                case 119:
                case 120:
                case 121:
                case 122:
                case 123:
                case 124:
                    mUI.OnUIClick(this.gameObject, new OnUIClickEvent(Btn_OpenSlotList), mGameType);
                    break;
                case 10:
                case 12:
                case 13:
                case 15:
                case 17:
                case 19:
                case 20:
                case 23:
                    mUI.OnUIClick(this.gameObject, new OnUIClickEvent(Button_OpenTableGame), mGameType);
                    break;
                case 14:
                    mUI.OnUIClick(this.gameObject, new OnUIClickEvent(Button_OpenScratch), mGameType);
                    break;
                case 16:
                    mUI.OnUIClick(this.gameObject, new OnUIClickEvent(Button_OpenBingo), mGameType);
                    break;
                case 18:
                    mUI.OnUIClick(this.gameObject, new OnUIClickEvent(Button_OpenMahjong), mGameType);
                    break;
                case 201:
                    mUI.OnUIClick(this.gameObject, new OnUIClickEvent(Button_OpenLittleGame), mGameType);
                    break;
                // Type 999 has no game behind it; its click only shows a message, and its icons
                // are forced visible.
                case 999:
                    mUI.OnUIClick(this.gameObject, new OnUIClickEvent(Button_OpenVideo), mGameType);
                    mIcon_Background.gameObject.SetActive(true);
                    mIcon_Foreground.gameObject.SetActive(true);
                    break;

                default:
                    mUI.OnUIClick(this.gameObject, new OnUIClickEvent(Button_Nothing), 0);
                    mIcon_Background.gameObject.SetActive(false);
                    mIcon_Foreground.gameObject.SetActive(false);
                    break;
            }
        }

        // An empty tile moves 200 units left, stops the icon and activity spinners, and resizes
        // the collider. A real tile moves its caption below the icon instead.
        if (mGameType == 0)
        {
            this.transform.localPosition = new Vector3(transform.localPosition.x - 200, 0, 0);
            mLoading1.IsLoading = false;
            mLoading2.IsLoading = false;
            this.GetComponent<BoxCollider>().size = new Vector3(250, 450, 0);
        }
        else
        {
            mText.transform.localPosition = new Vector3(0, -150, 0);
        }

        // Refreshes the icon fill, the effect visibility and the activity layout for the new type.
        Update_Icon();
        Update_Effect();
        Update_ActivityIcon();
    }

    void SetIconName(string vIconName)
    {
        mIconName = vIconName;
    }

    /// <summary>
    /// A repeated identical name keeps mIsSetEffect, so the already attached effect is not
    /// reloaded.
    /// </summary>
    void SetEffectName(string vEffectName)
    {
        var OldEffect = mEffectName;
        mEffectName = vEffectName;

        if (OldEffect != mEffectName)
        {
            mIsSetEffect = false;
        }
    }

    /// <summary>
    /// Texture callback from LoadIcon: both layers share the texture, and the fill amount decides
    /// how much of the foreground covers it.
    /// </summary>
    void SetIcon(Texture vTex)
    {
        if (mIcon_Background != null)
        {
            mIcon_Background.mainTexture = vTex;
        }
        if (mIcon_Foreground != null)
        {
            mIcon_Foreground.mainTexture = vTex;
        }
        mLoading1.IsLoading = false;
    }

    //特效
    void SetEffect(GameObject vEffect)
    {
        if (mEffectObj != null)//刪掉之前的特效圖
        {
            Destroy(mEffectObj);
            mEffectObj = null;
        }

        if (mNowEffectNmae != mEffectName)//特效不是需要的就刪
        {
            mLoading3.IsLoading = false;
            Destroy(vEffect);
            vEffect = null;
            return;
        }

        if (this.transform == null)//直接沒有了 不合理
        {
            Destroy(vEffect);
            vEffect = null;
            Destroy(mEffectObj);
            mEffectObj = null;
            return;
        }

        mEffectObj = vEffect;

        // Reparenting changes the local transform, so the loaded values are saved here and
        // restored after.
        var LocalPosition = mEffectObj.transform.localPosition;
        var Euler = mEffectObj.transform.localEulerAngles;
        var Scale = mEffectObj.transform.localScale;
        mEffectObj.transform.parent = this.transform;

        mEffectObj.transform.localPosition = LocalPosition;
        mEffectObj.transform.localEulerAngles = Euler;
        mEffectObj.transform.localScale = Scale;

        if (mEffectObj.GetComponent<Renderer>() != null)
        {
            mEffectObj.GetComponent<Renderer>().sortingOrder = 1;
        }

        // Raises every renderer under this tile, the new effect included, to sorting order 1.
        foreach (var vTrans in this.transform.GetComponentsInChildren<Transform>())
        {
            if (vTrans.GetComponent<Renderer>() != null)
            {
                vTrans.GetComponent<Renderer>().sortingOrder = 1;
            }
        }

        // Updates visibility, marks the effect as set so LoadEffect stops reloading, and clears
        // the effect spinner.
        Update_Effect();
        mIsSetEffect = true;
        mLoading3.IsLoading = false;
    }

    /// <summary>
    /// Load callback for the activity effect: it replaces any previous one, pins it at (-183, 94)
    /// while keeping its rotation and scale, and then looks up the four icons.
    /// </summary>
    void SetActEffect(GameObject vEffect)
    {
        if (mEff_Activity != null)
        {
            Destroy(mEff_Activity);
            mEff_Activity = null;
        }

        mEff_Activity = vEffect;
        var Euler = mEff_Activity.transform.localEulerAngles;
        var Scale = mEff_Activity.transform.localScale;
        mEff_Activity.transform.parent = this.transform;

        mEff_Activity.transform.localPosition = new Vector3(-183, 94, 0);
        mEff_Activity.transform.localEulerAngles = Euler;
        mEff_Activity.transform.localScale = Scale;

        // These lookups go through this tile's children, so they depend on a child path
        // "Effect_Activity" existing once the effect is parented.
        mIcon_Activity01 = transform.Find("Effect_Activity/Icon_Activity01").gameObject;
        mIcon_Activity02 = transform.Find("Effect_Activity/Icon_Activity02").gameObject;
        mIcon_Activity03 = transform.Find("Effect_Activity/Icon_Activity03").gameObject;
        mIcon_Activity04 = transform.Find("Effect_Activity/Icon_Activity04").gameObject;

        Update_ActivityIcon();
        mLoading2.IsLoading = false;
    }

    /// <summary>
    /// Shows the lock with the required level when the role's LV is below it, unless in Exper mode.
    /// For example, level 12 with LV 5 shows 12 at x 120, and level 8 shows at x 100 to center a
    /// single digit.
    /// </summary>
    void SetLevel(byte vLevel)
    {
        mLevel = vLevel;
        if (GameInfo.RoleMgr.LV >= mLevel ||
            GameInfo.RoleMgr.ShowGameKind == (int)eShowGameKind.Exper)
        {
            mLevelLimite.Value = 0;
            mIcon_Lock.gameObject.SetActive(false);
        }
        else
        {
            mLevelLimite.Value = mLevel;
            if (mLevel >= 10)
            {
                mLevelLimite.transform.localPosition = new Vector3(120, -180, 0);
            }
            else
            {
                mLevelLimite.transform.localPosition = new Vector3(100, -180, 0);
            }
            mIcon_Lock.gameObject.SetActive(true);
        }

        // IOSCheck hides the lock whatever the level.
        if (GameInfo.ClientSW.IOSCheck)
        {
            mIcon_Lock.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Skips empty names, raises the icon spinner, and builds the path
    /// persistentDataPath/Resources/&lt;LangPath&gt;Lobby/Mats/. The bundle name is "Mat_Game" plus
    /// the role's language string. While inactive, the spinner stays raised until OnEnable retries.
    /// </summary>
    void LoadIcon(string vIconName, EVT_SetTex1 vCallback)
    {
        if (vIconName == null || vIconName == "")
        {
            return;
        }

        mLoading1.IsLoading = true;
        var Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        if (this.gameObject.activeSelf == true)
        {
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(Path, "Mat_Game" + GameInfo.RoleMgr.LanguageString, vIconName, vCallback), null);
        }
    }

    /// <summary>
    /// The current effect is destroyed and unused assets unloaded before the guards run, so a call
    /// that returns early still removes the shown effect.
    /// </summary>
    void LoadEffect(string vEffectName, EVT_SetModel vCallback)
    {
        if (mEffectObj != null)
        {
            Destroy(mEffectObj);
            mEffectObj = null;
            Resources.UnloadUnusedAssets();
        }

        if (mIsSetEffect == true)
        {
            return;
        }

        if (vEffectName == null || vEffectName == "")
        {
            return;
        }

        if (mLoading3.IsLoading == true)
        {
            return;
        }

        // Records mEffectName, not the argument, as the name SetEffect must still match when the
        // load finishes.
        mNowEffectNmae = mEffectName;
        mLoading3.IsLoading = true;

        var Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";

        if (this.gameObject.activeSelf == true)
        {
            GameInfo.CoroutineMgr.StartCoroutine(LoadEffect2(Path, vEffectName, vCallback), null);
        }
    }

    /// <summary>
    /// Loads the "Effect_Activity" bundle with SetActEffect as callback. Unlike LoadIcon, it starts
    /// even while the tile is inactive.
    /// </summary>
    void LoadActEffect()
    {
        mLoading2.IsLoading = true;

        if (mEff_Activity != null)
        {
            Destroy(mEff_Activity);
            mEff_Activity = null;
            Resources.UnloadUnusedAssets();
        }
        var Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        GameInfo.CoroutineMgr.StartCoroutine(LoadEffect(Path, "Effect_Activity", SetActEffect), null);
    }

    /// <summary>
    /// Sends the refill request only when RoleMgr allows showing money.
    /// </summary>
    void Button_OpenCoin(object vObject)
    {
        if (GameInfo.RoleMgr.CheckCanShowMeMoney())
        {
            GameInfo.RoleMgr.Send_ShowMeTheMoney();
        }
    }

    /// <summary>
    /// Opens a slot game. Game 110, when missing, asks for confirmation in a download dialog; other
    /// missing games start downloading at once. A hall mismatch offers a server switch that replays
    /// this handler, and game 117 asks for its table info (VIP 0) or joins directly.
    /// </summary>
    void Btn_OpenSlotList(object vObject)
    {
        if (CheckLevel((int)vObject) == false)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]", 1);
            return;
        }

        if ((int)vObject == 110)
        {
            if (GameInfo.GameMgr.CheckGame((int)vObject) == false)
            {
                var Data = new rUI_Download("", Const_Common.GetDataString(60273), (eResData)vObject, GameInfo.GameMgr.EVT_Download_Game, GameInfo.GameMgr.EVT_Download_Cancel);
                GameInfo.UIMgr.OpenUI<rUI_Download>(eUI.Download, Data);
                return;
            }
        }
        else
        {
            if (GameInfo.GameMgr.CheckGame((int)vObject) == false)
            {
                GameInfo.GameMgr.EVT_Download_Game((eResData)vObject);
                return;
            }
        }

        if (CheckNeedChangeHall() == true)
        {
            ChangeHall((int)vObject, Btn_OpenSlotList);
            return;
        }

        // Throttle check; Send_MapInfo sets DelayTime to 1 on its table-info path.
        if (DelayTime > 0)
        {
            return;
        }

        if ((int)vObject == 117)
        {
            var SendPacket = new ByteArrayBuffer();
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                GameInfo.NetMgr.SendMessage((byte)eProList.AIM, (byte)eClientEvent.REQ_ISLAND_COUNTRY_TABLE_INFO, SendPacket);
            }
            else
            {
                GameInfo.NetMgr.SendMessage((byte)eProList.AIM, (byte)eClientEvent.REQ_ISLAND_COUNTRY_TABLE_JOIN, SendPacket);
            }
            return;
        }

        Send_MapInfo((int)vObject);
    }

    /// <summary>
    /// Opens a table game on the protocol from GetNetPro. VIP 0 players request table info with an
    /// empty packet. Others send the MainHall table type byte: game 13 uses its own join, game 19
    /// asks for table info and the rest join directly. No DelayTime throttle is applied here.
    /// </summary>
    void Button_OpenTableGame(object vObject)
    {
        if (CheckLevel((int)vObject) == false)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]", 1);
            return;
        }

        if (GameInfo.GameMgr.CheckGame((int)vObject) == false)
        {
            GameInfo.GameMgr.EVT_Download_Game((eResData)vObject);
            return;
        }

        if (CheckNeedChangeHall() == true)
        {
            ChangeHall((int)vObject, Button_OpenTableGame);
            return;
        }

        var SendPacket = new ByteArrayBuffer();
        var NetPro = GetNetPro((int)vObject);
        // A zero protocol is only logged; the request below is still sent.
        if (NetPro == 0)
        {
            GameInfo.DebugMsg(string.Format("vNetPro Error: {0}", (int)vObject));
        }

        if (GameInfo.RoleMgr.Base.VIPLevel == 0)
        {
            GameInfo.NetMgr.SendMessage((byte)NetPro, (byte)eBaseClientEvent.REQ_BJ_TABLE_INFO, SendPacket);
        }
        else
        {
            var TableType = (byte)eBJTableType.MainHall;
            SendPacket.WriteByte(TableType);

            if ((int)vObject == 13)
            {
                GameInfo.NetMgr.SendMessage((byte)NetPro, (byte)eBaseClientEvent.REQ_BJ_JOIN_GLADXQ, SendPacket);
            }
            else if ((int)vObject == 19)
            {
                GameInfo.NetMgr.SendMessage((byte)NetPro, (byte)eBaseClientEvent.REQ_BJ_TABLE_INFO, SendPacket);
            }
            else
            {
                GameInfo.NetMgr.SendMessage((byte)NetPro, (byte)eBaseClientEvent.REQ_BJ_JOIN, SendPacket);
            }
        }
    }

    /// <summary>
    /// Maps a table game type to its protocol id. For example, 15 maps to BLACKJACK, and any type
    /// not listed returns 0.
    /// </summary>
    int GetNetPro(int vGameKind)
    {
        switch (vGameKind)
        {
            case 10:
                return (int)eProList.HORSERACE;
            case 23:
                return (int)eProList.LANDLORD;
            case 12:
                return (int)eProList.IMPERIAL;
            case 13:
                return (int)eProList.ROULETTE;
            case 15:
                return (int)eProList.BLACKJACK;
            case 17:
                return (int)eProList.BACCARAT;
            case 14:
                return (int)eProList.SCRATCH;
            case 16:
                return (int)eProList.BINGO;
            case 18:
                return (int)eProList.MAHJONG;
            case 19:
                return (int)eProList.TEEN;
            case 20:
                return (int)eProList.DT;
        }
        return 0;
    }

    /// <summary>
    /// Scratch opens through the shared gates, then requests table info on the SCRATCH protocol; it
    /// checks DelayTime but does not set it.
    /// </summary>
    void Button_OpenScratch(object vObject)
    {
        if (CheckLevel((int)vObject) == false)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]", 1);
            return;
        }

        if (GameInfo.GameMgr.CheckGame((int)vObject) == false)
        {
            GameInfo.GameMgr.EVT_Download_Game((eResData)vObject);
            return;
        }

        if (CheckNeedChangeHall() == true)
        {
            ChangeHall((int)vObject, Button_OpenScratch);
            return;
        }

        if (DelayTime > 0)
        {
            return;
        }

        var SendPacket = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eProList.SCRATCH, (byte)eBaseClientEvent.REQ_BJ_TABLE_INFO, SendPacket);
    }

    /// <summary>
    /// The download check uses the BINGO resource, not the clicked type. The hall change still
    /// replays with the clicked type.
    /// </summary>
    void Button_OpenBingo(object vObject)
    {
        if (CheckLevel((int)vObject) == false)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]", 1);
            return;
        }

        var GameKind = (int)vObject;
        if (GameInfo.GameMgr.CheckGame((int)eResData.BINGO) == false)
        {
            GameInfo.GameMgr.EVT_Download_Game((eResData)(int)eResData.BINGO);
            return;
        }

        if (CheckNeedChangeHall() == true)
        {
            ChangeHall(GameKind, Button_OpenBingo);
            return;
        }

        var SendPacket = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eProList.BINGO, (byte)eBaseClientEvent.REQ_BINGO_TABLE_INFO, SendPacket);
    }

    /// <summary>
    /// Sets DelayTime to 1 so repeated clicks within a second are ignored.
    /// </summary>
    void Button_OpenMahjong(object vObject)
    {
        if (CheckLevel((int)vObject) == false)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]", 1);
            return;
        }

        var GameKind = (int)vObject;
        if (GameInfo.GameMgr.CheckGame(GameKind) == false)
        {
            GameInfo.GameMgr.EVT_Download_Game(GameKind);
            return;
        }

        if (CheckNeedChangeHall() == true)
        {
            ChangeHall(GameKind, Button_OpenMahjong);
            return;
        }

        if (DelayTime > 0)
        {
            return;
        }

        DelayTime = 1;
        var SendPacket = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eProList.MAHJONG, (byte)eBaseClientEvent.REQ_BINGO_TABLE_INFO, SendPacket);
    }

    /// <summary>
    /// Same gates and one second throttle as Mahjong, but the request goes to the TAIWAN5CARD
    /// protocol.
    /// </summary>
    void Button_OpenLittleGame(object vObject)
    {
        if (CheckLevel((int)vObject) == false)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]", 1);
            return;
        }

        var GameKind = (int)vObject;
        if (GameInfo.GameMgr.CheckGame(GameKind) == false)
        {
            GameInfo.GameMgr.EVT_Download_Game(GameKind);
            return;
        }

        if (CheckNeedChangeHall() == true)
        {
            ChangeHall(GameKind, Button_OpenLittleGame);
            return;
        }

        if (DelayTime > 0)
        {
            return;
        }

        DelayTime = 1;
        var SendPacket = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eProList.TAIWAN5CARD, (byte)eClientEvent.REQ_JOKERZIP_TABLE_INFO, SendPacket);
    }

    void Button_OpenVideo(object vObject)
    {
        var vCallback = new rUI_Msg("", Const_Common.GetDataString(60274), null);
        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, vCallback);
    }

    void Button_Nothing(object vObject)
    {
    }

    /// <summary>
    /// True only when this tile's Page differs from the connected hall and the current IP maps to a
    /// nonzero hall. For example, Page 1 while connected to a non-SERVERIP_1 address (page 2) needs
    /// a switch if that IP has a hall.
    /// </summary>
    bool CheckNeedChangeHall()
    {
        if (Page != GetServerPage())
        {
            if (GameInfo.DataMgr.Data_ServerIP.GetHallByIp(GameInfo.NetMgr.IP) == 0)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Exper mode and IOSCheck skip the level limit; otherwise LV must reach the limit stored for
    /// the game kind.
    /// </summary>
    bool CheckLevel(int vGameKind)
    {
        if (GameInfo.RoleMgr.ShowGameKind == (int)eShowGameKind.Exper)
        {
            return true;
        }

        if (GameInfo.ClientSW.IOSCheck)
        {
            return true;
        }

        if (GameInfo.RoleMgr.LV < GameInfo.DataMgr.Data_GameCountryData.GetLevelLimiteByGameKind((byte)vGameKind))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Guests (VIP 0) join a test table directly. In Exper mode, RegKind 0 is an error, and RegKind
    /// 3 or 4 uses the experience table request. All others set the one second throttle and request
    /// table info for region 1.
    /// </summary>
    void Send_MapInfo(int vGameType)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        if (GameInfo.RoleMgr.VIPLevel == 0)
        {
            Send_GuestPlay((byte)vGameType);
            return;
        }

        // Only checks that the Game UI exists; the local variable is not used after this.
        TUI_Game mGameUI = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (mGameUI == null)
        {
            GameInfo.BubbleMsgMgr.AddMsg("Error Game1", "[FFFF00]", 1);
            return;
        }

        if (GameInfo.RoleMgr.ShowGameKind == (int)eShowGameKind.Exper)
        {
            var Data = GameInfo.DataMgr.Data_GameCountryData.GetDataByGameKind((byte)vGameType);
            if (Data.RegKind == 0)
            {
                GameInfo.BubbleMsgMgr.AddMsg("Error Game2", "[FFFF00]", 1);
                return;
            }

            if (Data.RegKind == 3 || Data.RegKind == 4)
            {
                Send_ExperienceTableInfo((byte)vGameType, 1);
                return;
            }
        }

        DelayTime = 1;

        Send_TableInfo((byte)vGameType, 1);
    }

    /// <summary>
    /// Packet body: one byte holding the game type.
    /// </summary>
    void Send_GuestPlay(byte vGameType)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }
        var SendPacket = new ByteArrayBuffer();
        SendPacket.WriteByte(vGameType);
        GameInfo.NetMgr.SendMessage((byte)eProList.PLAY, (byte)eClientEvent.REQ_MAINHALL_TEST_COUNTRY_JOIN, SendPacket);
    }

    /// <summary>
    /// Packet body: the game type byte followed by the region id as an unsigned short.
    /// </summary>
    public void Send_TableInfo(byte vGameType, ushort vRegID)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        var SendPacket = new ByteArrayBuffer();
        SendPacket.WriteByte(vGameType);
        SendPacket.WriteUShort(vRegID);
        GameInfo.NetMgr.SendMessage((byte)eProList.PLAY, (byte)eClientEvent.REQ_MAINHALL_COUNTRY_TABLE_INFO, SendPacket);
    }

    public void Send_ExperienceTableInfo(byte vGameType, ushort vRegID)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        var SendPacket = new ByteArrayBuffer();
        SendPacket.WriteByte(vGameType);
        SendPacket.WriteUShort(vRegID);
        GameInfo.NetMgr.SendMessage((byte)eProList.PLAY, (byte)eClientEvent.REQ_TAIWAN_COUNTRY_TABLE_INFO, SendPacket);
    }

    /// <summary>
    /// Waits for the bundle load, then passes the object to the callback. An exception in the
    /// callback destroys both the attached and the new effect. The resource holder is disposed on
    /// both paths.
    /// </summary>
    IEnumerator LoadEffect(string vPath, string vEffectName, EVT_SetModel vCallback)
    {
        TResObject vObj = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vEffectName, vObj, false, true), null);
        mCreate_EffectObj = vObj.Obj as GameObject;
        try
        {
            if (mCreate_EffectObj != null &&
                vCallback != null)
            {
                vCallback(mCreate_EffectObj);
            }
        }
        catch
        {
            if (mEffectObj != null)
            {
                Destroy(mEffectObj);
                mEffectObj = null;
            }
            if (mCreate_EffectObj != null)
            {
                Destroy(mCreate_EffectObj);
                mCreate_EffectObj = null;
            }
            Debug.Log("Error: Delete Effect");
        }
        vObj.Dispose();
    }

    /// <summary>
    /// Like LoadEffect, but first looks for an effect cached by the Game UI under mNowEffectNmae
    /// and instantiates a copy. It loads the bundle only when none is cached.
    /// </summary>
    IEnumerator LoadEffect2(string vPath, string vEffectName, EVT_SetModel vCallback)
    {
        TResObject vObj = new TResObject();
        var mEffect = ((TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game)).GetGameEffect(mNowEffectNmae);

        if (mEffect == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vEffectName, vObj, false, true), null);
        }
        else
        {
            vObj.Obj = GameObject.Instantiate(mEffect) as GameObject;
        }

        mCreate_EffectObj = vObj.Obj as GameObject;
        try
        {
            if (mCreate_EffectObj != null &&
                vCallback != null)
            {
                vCallback(mCreate_EffectObj);
            }
        }
        catch
        {
            if (mEffectObj != null)
            {
                Destroy(mEffectObj);
                mEffectObj = null;
            }
            if (mCreate_EffectObj != null)
            {
                Destroy(mCreate_EffectObj);
                mCreate_EffectObj = null;
            }
            Debug.Log("Error: Delete Effect");
        }
        vObj.Dispose();
    }

    /// <summary>
    /// Destroys effect objects that were reparented or created by this tile so they do not outlive
    /// it.
    /// </summary>
    void OnDestroy()
    {
        if (mEffectObj != null)//刪掉之前的特效圖
        {
            Destroy(mEffectObj);
            mEffectObj = null;
        }

        if (mCreate_EffectObj != null)//刪掉之前的特效圖
        {
            Destroy(mCreate_EffectObj);
            mCreate_EffectObj = null;
        }
    }

    /// <summary>
    /// Stores the game kind, the handler to replay and the target IP in GameMgr.ChangeHallData,
    /// then asks the player to confirm. Nothing is stored when Page has no IP.
    /// </summary>
    void ChangeHall(int vGameKind, OnUIClickEvent vEvent)
    {
        var IP = GetServerIP(Page);
        if (IP == string.Empty)
        {
            GameInfo.DebugMsg("ChangeHall Err");
            return;
        }

        var ChangeHallData = new rChangeHallData(vGameKind, vEvent, IP);
        GameInfo.GameMgr.ChangeHallData = ChangeHallData;

        string vMsg = string.Empty;
        vMsg = string.Format("{0}需跳至{1}館，\n是否願意切換分流?", Const_Common.GetSlotName(vGameKind), GameInfo.DataMgr.Data_ServerIP.GetServerNameByHall((byte)Page));
        var vCallback = new rUI_HaveBtnMsg(Const_Common.GetDataString(60276), vMsg, 0, Button_Confirm, Button_Cancel, Const_Common.GetDataString(40028), Const_Common.GetDataString(40029));
        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, vCallback);
    }

    /// <summary>
    /// Confirming logs out and closes the dialog, leaving ChangeHallData set.
    /// </summary>
    void Button_Confirm(object vObject)
    {
        GameInfo.GameMgr.Logout(null);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// Cancelling replaces the pending data with a default instance.
    /// </summary>
    void Button_Cancel(object vObject)
    {
        GameInfo.GameMgr.ChangeHallData = new rChangeHallData();
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// Only halls 1 and 2 have addresses; any other page gives an empty string.
    /// </summary>
    string GetServerIP(int vKind)
    {
        if (vKind == 1 || vKind == 2)
        {
            return GameInfo.DataMgr.Data_ServerIP.GetIPByHall((byte)vKind);
        }
        return string.Empty;
    }

    /// <summary>
    /// Any IP other than SERVERIP_1 counts as hall 2.
    /// </summary>
    int GetServerPage()
    {
        int hall = 0;
        if (GameInfo.NetMgr.IP == GameInfo.GameMgr.SERVERIP_1)
        {
            hall = 1;
        }
        else
        {
            hall = 2;
        }
        return hall;
    }

    /// <summary>
    /// Opens the island slot UI with fixed test values: region 1, table 1 and rates of 1. All other
    /// UIs are reset before it opens.
    /// </summary>
    void FakerButton(object vObject)
    {
        if (GameInfo.GameMgr.CheckGame((int)vObject) == false)
        {
            GameInfo.GameMgr.EVT_Download_Game((eResData)vObject);
            return;
        }

        var RegID = 1;
        var TableID = 1;
        rUI_SlotData FakerData;
        var EXData = new rStore();
        FakerData = new rUI_SlotData();
        FakerData.RegID = (ushort)RegID;
        FakerData.TableID = (ushort)TableID;
        FakerData.CoinRate = (ushort)1;
        FakerData.ExchengRate = 1;
        FakerData.SmallMoney = 0;
        FakerData.Introduction += string.Format(Const_Common.GetDataString(40011) + Const_Common.GetDataString(40012), 1, FakerData.ExchengRate);
        if (EXData.SmallMoney > 0)
        {
            FakerData.Introduction += string.Format(Const_Common.GetDataString(40014), FakerData.SmallMoney);
        }

        GameInfo.UIMgr.ResetALL();
        GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.IslandSlot, FakerData);
    }
}
