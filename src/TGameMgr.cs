/*
 * Central game manager that builds the subsystem managers, registers itself and the language in
 * GameInfo, and is driven from outside through Init, Update and Free. Init loads three
 * per-language XML files from persistentDataPath: the downloaded-game flags, the settings and the
 * save data. It then waits for the data manager's coroutine before opening the root UI. Settings
 * and save values are exposed as properties whose setters write the matching file straight away.
 * Other members track which downloadable games are present, react to download and removal
 * callbacks, and drive login, logout and hall switching through the socket manager. They also run
 * a keeper confirmation dialog and a bundle reset that BundleCheck.txt limits to one run.
 */
using System.Collections;
using System.Text;
using System.IO;
using UnityEngine;


/// <summary>
/// Plain class, not a MonoBehaviour: the engine never calls its Update or OnApplicationPause, so
/// the owning behaviour has to forward them. Coroutines run on the behaviour given to the
/// constructor, which is also handed to each manager.
/// </summary>
public class TGameMgr
{

    /// <summary>
    /// Host behaviour that Login uses to start the notification coroutine; Free clears it.
    /// </summary>
    private MonoBehaviour mMono;                   // MonoBehaviour的引用.
    private TDebugMgr mDebugMgr;                     // 偵錯相關.
    private TNetMgr mNetMgr;     // 網路相關.
    private TProtocolMgr mProtocolMgr; // 封包管理.
    private TCoroutineMgr mCoroutineMgr;
    private THTTPMgr mHTTPMgr;
    private TDataMgr mDataMgr;     // 遊戲資料管理.
    private TUIMgr mUIMgr;                     // 遊戲UI管理.
    private TAudioMgr mAudioMgr;                   // 遊戲聲音音樂管理.
    private TRoleMgr mRoleMgr;                 // 玩家資料.
    private TFBMgr mFBMgr;
    private TCommunityMgr mCommunityMgr;
    private TAchievementMgr mAchievementMgr;
    private TJPMgr mJPMgr;
    private TChatMgr mChatMgr;
    private TMarqueeMgr mMarqueeMgr;
    private TBubbleMsgMgr mBubbleMsgMgr;
    private TGoldCoinMgr mGoldCoinMgr;
    private THeadPicMgr mHeadPicMgr;
    private TSlotMgr mSlotMgr;
    private TIABMgr mIABMgr;

    private TMyCardSDK mMyCardSDK;
    private TWebViewSDK mWebViewSDK;
    private TAppsFlyerSDK mAppsFlyerSDK;
    private TFacebookSDK mFacebookSDK;

    //小遊戲
    private TLittleGameMgr mLittleGameMgr;

    /// <summary>
    /// Per-game "downloaded" flags. Load_Game fills this only when Ver_Game.res exists; SetGame
    /// changes it and Save_Game writes it back.
    /// </summary>
    private rGame mGame;
    private rSetting mSetting;
    private rSave mSave;
    private eLang mLang;
    /// <summary>
    /// Server time as last received. mRevTick holds DateTime.Now.Ticks from the same moment, so
    /// GetServerTime can move it forward by the local time elapsed since then.
    /// </summary>
    private System.DateTime mServerTime;   // Web Server時間.
    private long mRevTick;          // 收到資料的時間Ticks.                 

    private UIFont mWord_Chinese01;
    private UIFont mWord_Chinese02;
    private UIFont mWord_Symbol;
    private Camera mMainCamera;
    private Camera mBoxCamera;


    /// <summary>
    /// Public two-slot array created by the constructor and filled by other code; Free nulls each
    /// slot and then the array.
    /// </summary>
    public GameObject[] mChatWindowsSymbol;
    private int mLastGame;

    /// <summary>
    /// Becomes true once SaveBundleCheck has run, on either branch of CheckBunndle; exposed
    /// read-only through CheckBundleOK.
    /// </summary>
    private bool mCheckBundleOK;

    private OTemporaryData mTemporaryData;

    /// <summary>
    /// Player ID of the keeper request being shown, shared by OpenKeeperMsgBox and both button
    /// callbacks. Only one ID is held, so a new request overwrites an unanswered one and the later
    /// answer is sent for the newer ID.
    /// </summary>
    private int mKeeperTempID;
    private string mSERVERIP_1;
    private string mSERVERIP_2;
    private bool mIsSettingLanguage;
    public byte mCheckFtp;

    public TMyCardSDK MyCardSDK
    {
        get { return mMyCardSDK; }
    }

    public TWebViewSDK WebViewSDK
    {
        get { return mWebViewSDK; }
    }

    public TFacebookSDK FacebookSDK
    {
        get { return mFacebookSDK; }
    }

    public rGame Game
    {
        get { return mGame; }
    }

    public rSetting Setting
    {
        // The setter goes through SetSetting, which also pushes the flags and volumes into the
        // audio managers; assigning Setting does not write Setting.txt.
        get { return mSetting; }
        set { SetSetting(value); }
    }

    public rSave Save
    {
        // The setter only stores the object; Save.txt is written only when StorePointTime is set.
        get { return mSave; }
        set { SetSave(value); }
    }

    public eLang Lang
    {
        get { return mLang; }
    }
    
    // TRUE:有開音樂 FALSE:沒有開音樂.
    public bool IsMusic
    {
        // Getters of these flag properties read mSetting, so they need Setting to be loaded first
        // (Load_Setting in Init). Each setter updates mSetting and rewrites Setting.txt at once.
        get { return mSetting.IsMusic; }
        set { SetIsMusic(value); }
    }

    // TRUE:有開音效 FALSE:沒有開音效.
    public bool IsSound
    {
        get { return mSetting.IsSound; }
        set { SetIsSound(value); }
    }

    // TRUE:有開看錢 FALSE:沒有開看錢.
    public bool IsMoney
    {
        get { return mSetting.IsMoney; }
        set { SetIsMoney(value); }
    }

    // TRUE:有開活動通知 FALSE:沒有開.
    public bool IsActivity
    {
        get { return mSetting.IsActivity; }
        set { SetIsActivity(value); }
    }

    //TURE:開啟小幫手
    public bool IsKeeper
    {
        get { return mSetting.IsKeeper; }
        set { SetIsKeeper(value); }
    }

    // 最後一次選購強力補給的時間.
    public double StorePointTime
    {
        // CheckClientStorePoint compares this value with ServerTime.ToOADate(), so it holds an OLE
        // Automation date in days. Setting it rewrites Save.txt.
        get { return mSave.SPCloseTime; }
        set { SetStorePointTime(value); }
    }


    public System.DateTime ServerTime
    {
        // The getter returns an extrapolated time, not the stored one. The setter also stamps the
        // local tick that the extrapolation starts from.
        get { return GetServerTime(); }
        set { SetServerTime(value); }
    }

    public UIFont Word_Chinese01
    {
        get { return mWord_Chinese01; }
        set { mWord_Chinese01 = value; }
    }

    public UIFont Word_Chinese02
    {
        get { return mWord_Chinese02; }
        set { mWord_Chinese02 = value; }
    }

    public UIFont Word_Symbol
    {
        get { return mWord_Symbol; }
        set { mWord_Symbol = value; }
    }

    public Camera MainCamera
    {
        get { return mMainCamera; }
        set { mMainCamera = value; }
    }

    public Camera BoxCamera
    {
        get { return mBoxCamera; }
        set { mBoxCamera = value; }
    }

    public int LastGame
    {
        get { return mLastGame; }
        set { SetLastGame(value); }
    }

    private rChangeHallData mChangeHallData;

    public rChangeHallData ChangeHallData
    {
        get { return mChangeHallData; }
        // The setter copies fields into the existing mChangeHallData instance, so any caller still
        // holding the old reference sees the new values.
        set { SetChangeHallData(value); }
    }

    public string SERVERIP_1
    {
        get { return mSERVERIP_1; }
        set { mSERVERIP_1 = value; }
    }

    public string SERVERIP_2
    {
        get { return mSERVERIP_2; }
        set { mSERVERIP_2 = value; }
    }

    public bool IsSettingLanguage
    {
        get { return mIsSettingLanguage; }
        set { mIsSettingLanguage = value; }
    }

    public OTemporaryData TemporaryData
    {
        get { return mTemporaryData; }
        set { mTemporaryData = value; }
    }

    public bool CheckBundleOK
    {
        get { return mCheckBundleOK; }
    }

    public TGameMgr(MonoBehaviour vMono, eLang vLang)
    {
        // Both server addresses start empty and are filled in later through SERVERIP_1 and
        // SERVERIP_2.
        mSERVERIP_1 = string.Empty;
        mSERVERIP_2 = string.Empty;

        // GameInfo's static references are set before any manager is built, so each one can reach
        // GameInfo.GameMgr, Lang and LangPath while it is being constructed.
        GameInfo.GameMgr = this;
        GameInfo.Lang = vLang;
        GameInfo.LangPath = GetLangPath(vLang);

        mMono = vMono;
        mLang = vLang;

        // Debug overlay first, so that every manager's messages reach it.
        mDebugMgr = new TDebugMgr(vMono);

        // Network.
        mNetMgr = new TNetMgr(new LanmeLor.SocketTool.LogEvent(GameInfo.DebugMsg));

        // Data.
        mProtocolMgr = new TProtocolMgr(vMono);
        // Every manager below receives the same host behaviour. Free later releases them one by
        // one.
        mCoroutineMgr = new TCoroutineMgr(vMono);
        mDataMgr = new TDataMgr(vMono);
        mHTTPMgr = new THTTPMgr(vMono);
        mUIMgr = new TUIMgr(vMono);
        mAudioMgr = new TAudioMgr(vMono);
        mRoleMgr = new TRoleMgr(vMono);
        mFBMgr = new TFBMgr(vMono);
        mCommunityMgr = new TCommunityMgr(vMono);
        mAchievementMgr = new TAchievementMgr(vMono);
        mJPMgr = new TJPMgr(vMono);
        mChatMgr = new TChatMgr(vMono);
        mMarqueeMgr = new TMarqueeMgr(vMono);
        mBubbleMsgMgr = new TBubbleMsgMgr(vMono);
        mGoldCoinMgr = new TGoldCoinMgr(vMono);
        mHeadPicMgr = new THeadPicMgr(vMono);
        mSlotMgr = new TSlotMgr(vMono);
        mIABMgr = new TIABMgr(vMono);

        mLittleGameMgr = new TLittleGameMgr(vMono);

        // Each SDK wrapper is a component on a new GameObject created here. Free only clears the
        // references it holds.
        GameObject MyCardSDKObj = new GameObject("MyCardSDK");
        mMyCardSDK = MyCardSDKObj.AddComponent<TMyCardSDK>();

        GameObject WebViewSDKObj = new GameObject("WebViewSDK");
        mWebViewSDK = WebViewSDKObj.AddComponent<TWebViewSDK>();

        mTemporaryData = new OTemporaryData();
        mChangeHallData = new rChangeHallData();

        GameObject FacebookSDKObj = new GameObject("FacebookSDK");
        mFacebookSDK = FacebookSDKObj.AddComponent<TFacebookSDK>();

        mChatWindowsSymbol = new GameObject[2];

        // If the clipboard text contains the marker, the marker is stripped and the rest is stored
        // as a promotion code. Text without the marker leaves any earlier PromotionCode.txt as it
        // was.
        if (UniClipboard.GetText() != null)
        {
            string mCopyStr = UniClipboard.GetText();
            if (mCopyStr.Contains("QAZwsxokm"))
            {
                // Every occurrence of the marker is removed as a whole substring; other characters
                // are kept.
                mCopyStr = mCopyStr.Replace("QAZwsxokm", "");
                SavePromtionCode(mCopyStr);
                
            }
        }
    }

    // 釋放TGameMgr.
    public void Free()
    {
        // References are dropped first. Then each manager that exists is freed and nulled, so a
        // second Free call skips them all.
        mWord_Chinese01 = null;
        mWord_Chinese02 = null;
        mWord_Symbol = null;
        mMainCamera = null;
        mBoxCamera = null;
        mMono = null;

        if (mDebugMgr != null)
        {
            mDebugMgr.Free();
            mDebugMgr = null;
        }


        if (mNetMgr != null)
        {
            mNetMgr.Free();
            mNetMgr = null;
        }

        if (mProtocolMgr != null)
        {
            mProtocolMgr.Free();
            mProtocolMgr = null;
        }

        if (mCoroutineMgr != null)
        {
            mCoroutineMgr.Free();
            mCoroutineMgr = null;
        }

        if (mHTTPMgr != null)
        {
            mHTTPMgr.Free();
            mHTTPMgr = null;
        }

        if (mDataMgr != null)
        {
            mDataMgr.Free();
            mDataMgr = null;
        }

        if (mUIMgr != null)
        {
            mUIMgr.Free();
            mUIMgr = null;
        }

        if (mAudioMgr != null)
        {
            mAudioMgr.Free();
            mAudioMgr = null;
        }

        if (mRoleMgr != null)
        {
            mRoleMgr.Free();
            mRoleMgr = null;
        }

        if (mFBMgr != null)
        {
            mFBMgr.Free();
            mFBMgr = null;
        }

        if (mCommunityMgr != null)
        {
            mCommunityMgr.Free();
            mCommunityMgr = null;
        }

        if (mAchievementMgr != null)
        {
            mAchievementMgr.Free();
            mAchievementMgr = null;
        }

        if (mJPMgr != null)
        {
            mJPMgr.Free();
            mJPMgr = null;
        }

        if (mChatMgr != null)
        {
            mChatMgr.Free();
            mChatMgr = null;
        }

        if (mMarqueeMgr != null)
        {
            mMarqueeMgr.Free();
            mMarqueeMgr = null;
        }

        if (mBubbleMsgMgr != null)
        {
            mBubbleMsgMgr.Free();
            mBubbleMsgMgr = null;
        }

        if (mGoldCoinMgr != null)
        {
            mGoldCoinMgr.Free();
            mGoldCoinMgr = null;
        }

        if (mHeadPicMgr != null)
        {
            mHeadPicMgr.Free();
            mHeadPicMgr = null;
        }

        if (mSlotMgr != null)
        {
            mSlotMgr.Free();
            mSlotMgr = null;
        }

        if (mIABMgr != null)
        {
            mIABMgr.Free();
            mIABMgr = null;
        }

        if (mMyCardSDK != null)
        {
            mMyCardSDK = null;
        }

        if (mTemporaryData != null)
        {
            mTemporaryData.Free();
            mTemporaryData = null;
        }

        if (mChatWindowsSymbol != null)
        {
            for (int i = 0; i < mChatWindowsSymbol.Length; i++)
            {
                mChatWindowsSymbol[i] = null;
            }

            mChatWindowsSymbol = null;
        }


        if (mLittleGameMgr != null)
        {
            mLittleGameMgr.Free();
            mLittleGameMgr = null;
        }

        // Clearing the global reference last keeps GameInfo.GameMgr valid while the managers above
        // run their own Free.
        GameInfo.GameMgr = null;

    }

    /// <summary>
    /// Managers are pumped in a fixed order: network, UI, HTTP, purchases, slots. The null checks
    /// turn this into a no-op after Free.
    /// </summary>
    public void Update(float vTime)
    {
        if (mNetMgr != null)
        {
            mNetMgr.Update();
        }

        if(mUIMgr != null)
        {
            mUIMgr.Update();
        }

        if (mHTTPMgr != null)
        {
            mHTTPMgr.Update();
        }

        if (mIABMgr != null)
        {
            mIABMgr.Update();
        }

        if (mSlotMgr != null)
        {
            // Only the slot manager receives the frame time.
            mSlotMgr.Update(vTime);
        }
    }

    public void OnApplicationPause(bool vIsPause)
    {
    }

    // 確認檔案.
    public bool CheckFile()
    {
        return true;
    }

    // 確認遊戲是否已下載.
    public bool CheckGame(eResData vKind)
    {
        return CheckGame((int)vKind);
    }

    // 確認遊戲是否已下載.
    public bool CheckGame(int vGameType)
    {
        // Keys are raw integer codes; the eResData overload casts to int before reaching here.
        // Codes 999 and 254 always pass, and code 3 asks RoleMgr instead of reading a flag. Any
        // code not listed returns false.
        switch (vGameType)
        {
            case 1:
                return mGame.Lobby;
            case 3:
                return mRoleMgr.CheckCanShowMeMoney();
            case 110:
                return mGame.HeroSlot;
            case 111:
                return mGame.GibowSlot;
            case 112:
                return mGame.FruitSlot;
            case 113:
                return mGame.OceanSlot;
            case 10:
                return mGame.BlackJack;
            case 23:
                return mGame.Baccarat;
            case 12:
                return mGame.Sicbo;
            case 13:
                return mGame.NiuNiu;
            case 115:
                return mGame.FlowerSlot;
            case 116:
                return mGame.TreasureSlot;
            case 117:
                return mGame.MythSlot;
            case 999:
                return true;
            case 114:
                return mGame.TsGirlsSlot;
            case 14:
                return mGame.LuckyCard;
            case 15:
                return mGame.RedDog;
            case 16:
                return mGame.Bingo;
            case 118:
                return mGame.SouthSlot;
            case 17:
                return mGame.PushDots;
            case 119:
                return mGame.SanGoSlot;
            case 120:
                return mGame.JokerSlot;
            case 18:
                return mGame.Mahjong;
            case 121:
                return mGame.HulaSlot;
            case 19:
                return mGame.SportGame;
            case 122:
                return mGame.SkySonSlot;
            case 20:
                return mGame.HorseRace;
            case 202:
                return mGame.AskGod;
            case 201:
                return mGame.LittleGameList;
            case 203:
                return mGame.Basketball;
            case 123:
                return mGame.MowCowSlot;
            case 124:
                return mGame.IslandSlot;
            case 125:
                return mGame.JumbWinSlot;
            case 21:
                return mGame.CowCowTable;
            case 22:
                return mGame.GrabBankerCow;
            case 254:
                return true;
            case 24:
                return mGame.DTFight;
            default:
                return false;
        }
    }

    public bool CheckPhoneAuth(bool ibOpenUI = true)
    {
        // When the phone is not authorised, the PhoneAuth UI opens with argument 1 only if
        // ibOpenUI is true. Either way the result is false.
        if (Const_Common.CheckIsPhoneAuth())
        {
            return true;
        }
        else
        {
            if (ibOpenUI)
            {
                GameInfo.UIMgr.OpenUI(eUI.PhoneAuth, (int)1);
            }
            return false;
        }
    }

    public bool IsNeedCheckPhone(int vGameType)
    {
        // Returns true for exactly the eight codes 110 to 117 and false for every other code.
        if (vGameType == 110)
        {
            return true;
        }
        if (vGameType == 112)
        {
            return true;
        }
        if (vGameType == 111)
        {
            return true;
        }
        if (vGameType == 113)
        {
            return true;
        }
        if (vGameType == 114)
        {
            return true;
        }
        if (vGameType == 115)
        {
            return true;
        }
        if (vGameType == 116)
        {
            return true;
        }
        if (vGameType == 117)
        {
            return true;
        }
        return false;
    }

    // 角色儲值.
    public void OpenShop(object vObject = null)
    {
        // vObject is ignored; the shop list always opens with rUI_Shop(1, 5).
        GameInfo.UIMgr.OpenUI(eUI.ShopList, new rUI_Shop(1, 5));
    }

    public void OpenKeeperMsgBox(int iPlayerID, string iName)
    {
        // The ID is stored before the keeper check, so the automatic reply below and any later
        // button press both use it.
        mKeeperTempID = iPlayerID;
        if (!GameInfo.GameMgr.IsKeeper)
        {
            // With the keeper setting off, the request is answered with 2 without asking. Any open
            // HaveBtnMsg box is closed.
            Send_Keeper_Answer(mKeeperTempID, 2);
            GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
            return;
        }

        // String 40066 is used as a format string with the requester's name as {0}.
        string tempstr = string.Format(Const_Common.GetDataString(40066), iName);

        // Confirm and cancel map to answers 1 and 0. Button_Keeper_Cancel is passed again as the
        // trailing callback, after the 5f value.
        rUI_HaveBtnMsg msg = new rUI_HaveBtnMsg("", tempstr,
            iPlayerID, Button_Keeper_Confirm, Button_Keeper_Cancel, Const_Common.GetDataString(40067), Const_Common.GetDataString(45128), false, 5f, Button_Keeper_Cancel);

        GameInfo.UIMgr.OpenUI(eUI.HaveBtnMsg, msg);
    }

    private void Button_Keeper_Confirm(object vObject)
    {

        Send_Keeper_Answer(mKeeperTempID, 1);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    private void Button_Keeper_Cancel(object vObject)
    {
        Send_Keeper_Answer(mKeeperTempID, 0);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    void Send_Keeper_Answer(int iPlayerID, byte iAnswer)
    {
        // Packet body: the player ID as an int, then a one-byte answer (0 cancel, 1 confirm, 2
        // keeper off), sent with the header bytes 239 and 12.
        LanmeLor.Memory.ByteArrayBuffer tBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        tBuffer.WriteInt(iPlayerID);
        tBuffer.WriteByte(iAnswer);
        GameInfo.NetMgr.SendMessage((byte)239, (byte)12, tBuffer);
    }

    public string GetStorePointStr()
    {
        // Returns an empty string once the server time is past BigStoredTime. At exactly
        // BigStoredTime the check fails, so the result is "00:00:00".
        if (GameInfo.GameMgr.ServerTime > GameInfo.RoleMgr.OD.BigStoredTime)
        {
            return "";
        }
        return string.Format("{0}:{1}:{2}", (GameInfo.RoleMgr.OD.BigStoredTime - GameInfo.GameMgr.ServerTime).Hours.ToString("00"), (GameInfo.RoleMgr.OD.BigStoredTime - GameInfo.GameMgr.ServerTime).Minutes.ToString("00"), (GameInfo.RoleMgr.OD.BigStoredTime - GameInfo.GameMgr.ServerTime).Seconds.ToString("00"));
    }

    public string GetStorePointStr2()
    {
        TManOtherType ManOther = GameInfo.RoleMgr.OD;
        // Counts down to three days after account creation.
        System.TimeSpan tValue = ManOther.Createtime.AddDays(3) - GameInfo.GameMgr.ServerTime;
        if (tValue.TotalSeconds < 0)
        {
            return "";
        }
        // Days are folded into the hour field, so 1 day 5 h 7 min 9 s left shows as "29:07:09".
        double hours = tValue.Days * 24 + tValue.Hours;
        return string.Format("{0}:{1}:{2}", hours.ToString("00"), tValue.Minutes.ToString("00"), tValue.Seconds.ToString("00"));
    }

    // 檢查是否要開強力補給.
    public bool CheckStorePoint()
    {
        return false;
    }

    public bool CheckStorePoint2(int vMarkID)
    {
        //送審中強制為未選購狀態
        if (GameInfo.ClientSW.IOSCheck)
        {
            return false;
        }

        if (vMarkID==0)
        {
            return false;
        }

        // Only an unset mark, where Get_ArrayMark yields 0, can return true.
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, vMarkID) == 0)
        {
                // TimeSpan.Days truncates, so an account aged 2 days 23 h still counts as under 3
                // days.
                if ((GameInfo.GameMgr.ServerTime - GameInfo.RoleMgr.OD.Createtime).Days < 3)
                {
                    return true;
                }
        }
        return false;
    }

    // 客戶端開啟的檢查.
    public bool CheckClientStorePoint()
    {
        // Both sides are in OA days, so the difference must reach a full 24 hours. For example,
        // 45001.25 − 45000.25 = 1 passes, while 0.99 does not.
        if (GameInfo.GameMgr.ServerTime.ToOADate() - GameInfo.GameMgr.StorePointTime >= 1)
        {
        return true;
        }
        return false;
    }
    // 開海螺.
    public void OpenStorePoint(byte vKind = 1)
    {
        // vKind defaults to 1 and is wrapped in rUI_OpenWithKind for the StorePoint UI.
        GameInfo.UIMgr.OpenUI(eUI.StorePoint, new rUI_OpenWithKind(vKind));
    }

    private void SetSave(rSave vSave)
    {
        mSave = vSave;
    }

    // 設定設定檔.
    private void SetSetting(rSetting vSetting)
    {
        // mAudioMgr must already exist, so this setter only works after the constructor has run.
        mSetting = vSetting;

        mAudioMgr.IsMusic = vSetting.IsMusic;
        mAudioMgr.IsSound = vSetting.IsSound;

        // These lines copy values from vSetting into mSetting, which was just assigned from
        // vSetting.
        mSetting.IsMoney = vSetting.IsMoney;
        mSetting.IsKeeper = vSetting.IsKeeper;
        mSetting.MusicVolum = vSetting.MusicVolum;
        mSetting.AudioVolum = vSetting.AudioVolum;

        // Volumes go to the audio manager through GameInfo, while the flags above went to the
        // field mAudioMgr.
        GameInfo.AudioMgr.AudioVolum = mSetting.AudioVolum;
        GameInfo.AudioMgr.MusicVolum = mSetting.MusicVolum;
    }

    // 設定 開啟關閉音樂.
    private void SetIsMusic(bool vIsMusic)
    {
        mSetting.IsMusic = vIsMusic;
        mAudioMgr.IsMusic = vIsMusic;
        // Each flag setter rewrites Setting.txt in full with the current mSetting.
        Save_Setting(mLang);
    }

    // 設定 開啟關閉音效.
    private void SetIsSound(bool vIsSound)
    {
        mSetting.IsSound = vIsSound;
        mAudioMgr.IsSound = vIsSound;
        Save_Setting(mLang);
    }

    // 設定 開啟關閉看錢.
    private void SetIsMoney(bool vIsMoney)
    {
        mSetting.IsMoney = vIsMoney;
        Save_Setting(mLang);
    }

    // 設定 開啟關閉活動推播
    private void SetIsActivity(bool vIsActivity)
    {
        mSetting.IsActivity = vIsActivity;
        Save_Setting(mLang);
    } 

    // 設定 開啟小幫手
    private void SetIsKeeper(bool vIsKeeper)
    {
        mSetting.IsKeeper = vIsKeeper;
        Save_Setting(mLang);
    }

    public void SetVolum()
    {
        // Works in the opposite direction to SetSetting: it pulls the current volumes back from
        // the audio manager and saves them.
        mSetting.MusicVolum = GameInfo.AudioMgr.MusicVolum;
        mSetting.AudioVolum = GameInfo.AudioMgr.AudioVolum;
        Save_Setting(mLang);
    }

    // 設定 高額補給的時間.
    private void SetStorePointTime(double vDateTime)
    {
        // Only this setter persists Save.txt.
        mSave.SPCloseTime = vDateTime;
        Save_Save(mLang);
    }

    // 設定 Server時間.
    private void SetServerTime(System.DateTime vServerTime)
    {
        // Uses local DateTime.Now ticks so that GetServerTime measures elapsed time against the
        // same clock.
        mServerTime = vServerTime;
        mRevTick = System.DateTime.Now.Ticks;
    }


    private void SetChangeHallData(rChangeHallData vData)
    {
        // Fields are copied one by one rather than replacing the object; see the ChangeHallData
        // property.
        mChangeHallData.GameKind = vData.GameKind;
        mChangeHallData.ChangeHallEvent = vData.ChangeHallEvent;
        mChangeHallData.ToServerIP = vData.ToServerIP;
    }

    private void SetLastGame(int iLastGame)
    {
        mLastGame = iLastGame;
    }

    private string GetLangPath(eLang vLang)
    {
        switch (vLang)
        {
            // Only TW and EN have folders. NONE and any other value give an empty prefix, so files
            // land directly under /Resources/.
            case eLang.NONE: return string.Empty;
            case eLang.TW: return "TW/";
            case eLang.EN: return "EN/";
            default: return string.Empty;
        }
    }

    private string GetResFilePath(eLang vLang, eResData vKind)
    {
        string tPath = GetLangPath(vLang);
        // An empty language prefix gives an empty resource path instead of a path built without a
        // language folder.
        if(tPath == "")
        {
            return string.Empty;
        }

        return (Application.persistentDataPath + "/Resources/" + tPath + Const_Common.GetResFilePath(vKind));
    }

    // 取得Web Server網址
    public string GetWebServerIP()
    {
        return GameInfo.RoleMgr.WebIP;
    }


    // 取得Server時間.
    private System.DateTime GetServerTime()
    {
        // Adds the local ticks elapsed since SetServerTime. For example, 12:00:00 received and 90
        // s passed gives 12:01:30. Before any set, both values are zero, so the result has the
        // same ticks as the local now.
        return mServerTime.AddTicks(System.DateTime.Now.Ticks - mRevTick);
    }

    // 遊戲開始.
    public IEnumerator Init()
    {
        // Keeps the screen awake and caps the frame rate at 30. The version, settings and save
        // files load before the data manager starts, so their values are available to it.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
        Load_Game(mLang);
        Load_Setting(mLang);
        Load_Save(mLang);

        // 取得遊戲資料.
        yield return mCoroutineMgr.StartCoroutine(mDataMgr.Init(), null);

        // The root UI opens horizontally only after mDataMgr.Init has finished.
        mUIMgr.OpenUI(eUI.Root, eDirection.Horizontal);
    }

    // 選擇語言.
    public void SetLanguage()
    {
        if (!CheckLanguageSetting())
        {
            GameInfo.UIMgr.OpenUI(eUI.Language);
        }
    }

    private bool CheckLanguageSetting()
    {
        GameInfo.LangKind = 1;
        mIsSettingLanguage = true;
        return true;
    }

    public void Save_Language(byte vLang)
    {
        // Language.txt sits directly under /Resources/ without the language folder, so it is found
        // whichever language is active.
        string tFilePath = Application.persistentDataPath + "/Resources/";
        string tFileName = "Language.txt";

        string tXmlString = Tools.SerializeObject(new rLanguageData(vLang));
        Tools.Save(tFilePath, tFileName, System.Text.Encoding.UTF8.GetBytes(tXmlString), 0);
    }

    #region 登入/登出/斷線.
    // 成功登入後.
    public void Login()
    {
        // Marks the player as logged in and enables pinging before notifications and the chat list
        // are loaded.
        mRoleMgr.IsLogin = true;
        mNetMgr.IsCanPing = true;
        mRoleMgr.IsAskPhoneAuth = true;
        GCMMgr.Register();

        mMono.StartCoroutine(GameInfo.DataMgr.Data_Notification.SetLocalNotification());
        GameInfo.DataMgr.Data_Notification.LoadRouleInfo();
        mChatMgr.LoadPlayerList();
        // The login time comes from the extrapolated ServerTime, so the server time should already
        // have been set.
        GameInfo.RoleMgr.PlayerLoginTime = GameInfo.GameMgr.ServerTime;

    }
    
    // 重新登入.
    public void ReLogin(object vObject)
    {
        // Tears down the session state and reconnects to the stored IP with the stored login type.
        // The UI reset uses mode 0, unlike Logout2.
        mRoleMgr.IsLogin = false;
        mNetMgr.CloseSocket(1);
        mChatMgr.Clear();
        mMarqueeMgr.Clear();
        mUIMgr.ResetALL(0);
        mNetMgr.StartConnect(GameInfo.RoleMgr.IP, GameInfo.RoleMgr.LoginType);
    }

    // 登出.
    public void Logout(object vObject = null)
    {
        // Sets the notification before sending the logout packet. The local teardown is in
        // Logout2.
        GameInfo.DataMgr.Data_Notification.SetRouleActNotifi();
        Send_Logout();
    }

    public IEnumerator ChangeLanguage()
    {
        yield break;
    }

    // 登出.
    public void Logout2(object vObject = null)
    {
        // Local logout: clears the login, password, sport and keeper state, closes the socket and
        // clears chat and marquee. It then resets the login panel and returns the UI to Login with
        // mode 1.
        mRoleMgr.IsLogin = false;
        mRoleMgr.IsInputBoxPassword = false;
        mRoleMgr.ClearSportSaveData();
        mRoleMgr.SportSaveData = null;
        GameInfo.RoleMgr.ClearKeeper();
        mNetMgr.CloseSocket(1);
        mNetMgr.mRouleSendCheck = false;
        mChatMgr.Clear();
        mMarqueeMgr.Clear();
        GameInfo.UIMgr.CloseUI(eUI.Common);
        // GetUI may return null when the login panel has not been created; only an existing panel
        // is reset.
        TUI_Login tUI_Login = (TUI_Login)mUIMgr.GetUI(eUI.Login);
        if (tUI_Login != null)
        {
            tUI_Login.Reset(false);
        }
        mUIMgr.ResetALL(1, eUI.Login);
    }

    // 切換大廳.
    public IEnumerator ChangeHall(string vServerIP)
    {
        // Same teardown as ReLogin, plus the roulette send flag. The connection goes to vServerIP
        // instead of the stored IP.
        mRoleMgr.IsLogin = false;
        mNetMgr.CloseSocket(1);
        mNetMgr.mRouleSendCheck = false;
        mChatMgr.Clear();
        mMarqueeMgr.Clear();
        mUIMgr.ResetALL(0);

        // Loading.
        TUI_Root tTUI_Root = (TUI_Root)mUIMgr.GetUI(eUI.Root);
        if (tTUI_Root != null){ mUIMgr.ShowLoading(tTUI_Root.Shell);}
        
        // Connecting happens only after a fixed 1.5 s pause, with the loading screen shown on the
        // root shell when the root UI exists.
        yield return new WaitForSeconds(1.5f);
        mNetMgr.StartConnect(vServerIP, GameInfo.RoleMgr.LoginType);
    }

    /// <summary> 改變大廳遊戲前載入該遊戲 </summary>
    public void DoChangeHallEvent()
    {
        // The stored callback runs with the stored GameKind. The data is then reset to a fresh
        // rChangeHallData through the setter, so the event fires once per assignment.
        if(ChangeHallData.ChangeHallEvent != null)
        {
            ChangeHallData.ChangeHallEvent(ChangeHallData.GameKind);
            ChangeHallData = new rChangeHallData();
        }
    }

    // SEND => Logout.
    void Send_Logout()
    {
        // Logout carries an empty body and the header bytes 1 and 19.
        LanmeLor.Memory.ByteArrayBuffer tBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)1, (byte)19, tBuffer);
    }
    #endregion

    public void UpdataNewVersion(object vObject)
    {
        // Closes the one-button message box and opens a fixed store address through
        // Application.OpenURL.
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.slots");
    }

    // Load & Save.
    private void Load_Game(eLang vLang)
    {
        string tPath = GetLangPath(vLang);

        string tFilePath = (Application.persistentDataPath + "/Resources/" + tPath + "Versions/");
        string tFileName = "Ver_Game.res";

        // A missing Ver_Game.res leaves mGame as it was, so there is no default object.
        byte[] tByteArray = Tools.Load(tFilePath, tFileName, 0, false);
        if (tByteArray == null)
        {
            return;
        }

        string tXmlString = System.Text.Encoding.UTF8.GetString(tByteArray);
        mGame = Tools.DeserializeObject<rGame>(tXmlString);
    }

    private void Save_Game(eLang vLang)
    {
        string tPath = GetLangPath(vLang);

        string tFilePath = (Application.persistentDataPath + "/Resources/" + tPath + "Versions/");
        string tFileName = "Ver_Game.res";

        // Writes the whole rGame flag set, so every Add_Game or Del_Game rewrites the file.
        string tXmlString = Tools.SerializeObject(mGame);
        Tools.Save(tFilePath, tFileName, System.Text.Encoding.UTF8.GetBytes(tXmlString), 0);
    }

    // Load & Save.
    private void Load_Setting(eLang vLang)
    {
        // Defaults are applied through the property first, so the audio managers are configured
        // even when Setting.txt is missing. The defaults are not written to disk.
        Setting = new rSetting(true, 0.5, 0.5);

        string tPath = GetLangPath(vLang);

        string tFilePath = (Application.persistentDataPath + "/Resources/" + tPath + "Lobby/Save/");
        string tFileName = "Setting.txt";

        byte[] tByteArray = Tools.Load(tFilePath, tFileName, 0, false);
        if (tByteArray == null)
        {
            return;
        }

        string tXmlString = System.Text.Encoding.UTF8.GetString(tByteArray);
        // A file that is found replaces the defaults, again through the property setter.
        this.Setting = Tools.DeserializeObject<rSetting>(tXmlString);
    }

    private void Save_Setting(eLang vLang)
    {
        string tPath = GetLangPath(vLang);

        string tFilePath = (Application.persistentDataPath + "/Resources/" + tPath + "Lobby/Save/");
        string tFileName = "Setting.txt";

        string tXmlString = Tools.SerializeObject(mSetting);
        Tools.Save(tFilePath, tFileName, System.Text.Encoding.UTF8.GetBytes(tXmlString), 0);
    }

    // Load & Save.
    private void Load_Save(eLang vLang)
    {
        // Same pattern as Load_Setting: a default rSave(true) stays in place unless Save.txt
        // exists.
        Save = new rSave(true);
        string tPath = GetLangPath(vLang);

        string tFilePath = (Application.persistentDataPath + "/Resources/" + tPath + "Lobby/Save/");
        string tFileName = "Save.txt";

        byte[] tByteArray = Tools.Load(tFilePath, tFileName, 0, false);
        if (tByteArray == null)
        {
            return;
        }

        string tXmlString = System.Text.Encoding.UTF8.GetString(tByteArray);
        Save = Tools.DeserializeObject<rSave>(tXmlString);
    }

    private void Save_Save(eLang vLang)
    {
        string tPath = GetLangPath(vLang);

        string tFilePath = (Application.persistentDataPath + "/Resources/" + tPath + "Lobby/Save/");
        string tFileName = "Save.txt";
        Debug.LogWarning(tFilePath);
        string tXmlString = Tools.SerializeObject(mSave);
        Tools.Save(tFilePath, tFileName, System.Text.Encoding.UTF8.GetBytes(tXmlString), 0);
    }

    // 設定遊戲.
    public bool SetGame(eResData vKind, bool vIsAdd = true)
    {
        // Sets the flag for one kind to vIsAdd. The return value tells callers whether the kind is
        // known. NONE is accepted without changing anything.
        switch (vKind)
        {
            case eResData.NONE:
                return true;
            case eResData.LOBBY:
                mGame.Lobby = vIsAdd;
                return true;
            case eResData.HEROSLOT:
                mGame.HeroSlot = vIsAdd;
                return true;
            case eResData.GIBOWSLOT:
                mGame.GibowSlot = vIsAdd;
                return true;
            case eResData.FRUITSLOT:
                mGame.FruitSlot = vIsAdd;
                return true;
            case eResData.BLACKJACK:
                mGame.BlackJack = vIsAdd;
                return true;
            case eResData.BACCARAT:
                mGame.Baccarat = vIsAdd;
                return true;
            case eResData.SICBO:
                mGame.Sicbo = vIsAdd;
                return true;
            case eResData.OCEANSLOT:
                mGame.OceanSlot = vIsAdd;
                return true;
            case eResData.NIUNIU:
                mGame.NiuNiu = vIsAdd;
                return true;
            case eResData.TSGSSLOT:
                mGame.TsGirlsSlot = vIsAdd;
                return true;
            case eResData.FLOWERSLOT:
                mGame.FlowerSlot = vIsAdd;
                return true;
            case eResData.LUCKYCARD:
                mGame.LuckyCard = vIsAdd;
                return true;
            case eResData.TREASURESLOT:
                mGame.TreasureSlot = vIsAdd;
                return true;
            case eResData.SANGOSLOT:
                mGame.SanGoSlot = vIsAdd;
                return true;
            case eResData.MYTHSLOT:
                mGame.MythSlot = vIsAdd;
                return true;
            case eResData.REDDOG:
                mGame.RedDog = vIsAdd;
                return true;
            case eResData.BINGO:
                mGame.Bingo = vIsAdd;
                return true;
            case eResData.SOUTHSLOT:
                mGame.SouthSlot = vIsAdd;
                return true;
            case eResData.PUSHDOTS:
                mGame.PushDots = vIsAdd;
                return true;
            case eResData.JOKERSLOT:
                mGame.JokerSlot = vIsAdd;
                return true;
            case eResData.MAHJONG:
                mGame.Mahjong = vIsAdd;
                return true;
            case eResData.HULASLOT:
                mGame.HulaSlot = vIsAdd;
                return true;
            case eResData.SPORTGAME:
                mGame.SportGame = vIsAdd;
                return true;
            case eResData.SKYSONSLOT:
                mGame.SkySonSlot = vIsAdd;
                return true;
            case eResData.HORSERACE:
                mGame.HorseRace = vIsAdd;
                return true;
            case eResData.ASKGOD:
                mGame.AskGod = vIsAdd;
                return true;
            case eResData.LITTLEGAMELIST:
                mGame.LittleGameList = vIsAdd;
                return true;
            case eResData.BASKETBALL:
                mGame.Basketball = vIsAdd;
                return true;
            case eResData.MOWCOWSLOT:
                mGame.MowCowSlot = vIsAdd;
                return true;
            case eResData.ISLANDSLOT:
                mGame.IslandSlot = vIsAdd;
                return true;
            case eResData.JUMBOWINSLOT:
                mGame.JumbWinSlot = vIsAdd;
                return true;
            case eResData.COWCOWTABLE:
                mGame.CowCowTable = vIsAdd;
                return true;
            case eResData.GRABBANKERCOW:
                mGame.GrabBankerCow = vIsAdd;
                return true;
            case eResData.DTFight:
                mGame.DTFight = vIsAdd;
                return true;
                // Kinds without a case return false, which makes Add_Game and Del_Game skip
                // saving.
                default:
                return false;
        }
    }
    public void Add_Game(eLang vLang, eResData vKind)
    {
        // Adding marks the game as downloaded and persists Ver_Game.res; no files are touched.
        if (!SetGame(vKind, true))
        {
            return;
        }
        Save_Game(vLang);
    }

    // 移除遊戲.
    public void Del_Game(eLang vLang, eResData vKind, bool vIsDel = true)
    {
        // The flag is cleared and saved first. Files are removed only when vIsDel is true, which
        // EVT_Remove_Game uses; the error and cancel paths pass false.
        if (!SetGame(vKind, false))
        {
            return;
        }
        Save_Game(vLang);

        if (vIsDel == false)
        {
            return;
        }

        string tPath = GetLangPath(mLang);

        string tFilePath = GetResFilePath(vLang, vKind);
        string tVerFilePath = (Application.persistentDataPath + "/Resources/" + tPath + "Versions/");

        string tFileName = Const_Common.GetResFileName(vKind);

        // Deletes the game's resource folder recursively, then its version file under Versions/,
        // named by Const_Common.GetResFileName.
        Directory.Delete(tFilePath, true);
        File.Delete(tVerFilePath + tFileName);
    }
    #region 遊戲下載/移除.

    // 下載時更新ICON.
    public void Event_Update()
    {
        // Progress callback: reads the totals from the HTTP manager and redraws the icon of the
        // game being downloaded, if the game list is open.
        float tTotalSize = GameInfo.HTTPMgr.TotalSize;
        float tNowSize = GameInfo.HTTPMgr.NowSize;
        eResData tGameKind = GameInfo.HTTPMgr.GameKind;
        TUI_Game game = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (game != null && game.GameList != null)
        {
            OUIGameInfoDG tGameInfoDG = game.GameList.GetInfoDG(tGameKind);
            if (tGameInfoDG != null)
            { tGameInfoDG.Update_Icon(tTotalSize, tNowSize, tGameKind); }
        }
    }

    // 下載完後.
    private void EVT_Finish(object vObject)
    {
        // vObject carries the eResData of the finished game. The icon, the settings removal list
        // and a bubble message are all refreshed.
        eResData tGamekind = (eResData)vObject;
        TUI_Game game = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (game != null)
        {
            OUIGameInfoDG tGameInfoDG = game.GameList.GetInfoDG(tGamekind);
            if (tGameInfoDG != null){ tGameInfoDG.Update_Icon();}
        }
        TUI_Setting tTUI_Setting = (TUI_Setting)GameInfo.UIMgr.GetUI(eUI.Setting);
        if (tTUI_Setting != null)
        {
            tTUI_Setting.GameRemove.GameRemoveList.Reset();
        }
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(45654), "[FFFF00]", 1f);
    }

    // 下載出現錯誤.
    private void EVT_Error(object vObject)
    {
        eResData tGameKind = (eResData)vObject;

        // Clears the downloaded flag without deleting files and sets IsCancel on the HTTP manager.
        GameInfo.GameMgr.Del_Game(GameInfo.Lang, tGameKind, false);
        GameInfo.HTTPMgr.IsCancel = true;

        TUI_Game game = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (game != null)
        {
            OUIGameInfoDG tGameInfoDG = game.GameList.GetInfoDG(tGameKind);
            if (tGameInfoDG != null) { tGameInfoDG.Update_Icon(); }
        }
    }

    public void EVT_Download_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Download);
    }

    private void EVT_Downloading_Cancel(object vObject)
    {
        eResData tGameKind = (eResData)vObject;

        // Same flag clearing and cancel as EVT_Error, then the download dialog closes.
        GameInfo.GameMgr.Del_Game(GameInfo.Lang, tGameKind, false);
        GameInfo.HTTPMgr.IsCancel = true;

        GameInfo.UIMgr.CloseUI(eUI.Download);
    }

    // 下載遊戲.
    public void EVT_Download_Game(object vObject)
    {
        eResData tGameKind = (eResData)vObject;
        // When the HTTP manager allows it, the download coroutine starts with the finish, progress
        // and error callbacks, followed by the 60258 bubble. Otherwise the 60257 bubble is shown.
        if (GameInfo.HTTPMgr.CheckCanDownload())
        {
            mCoroutineMgr.StartCoroutine(
                GameInfo.HTTPMgr.StartDownload_Game(
                    GameInfo.Lang,
                    tGameKind,
                    EVT_Finish,
                    Event_Update,
                    EVT_Error), null);
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60258), "[FFFF00]", 1f);
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60257), "[FFFF00]", 1f);
        }

        // The download dialog closes in both cases.
        GameInfo.UIMgr.CloseUI(eUI.Download);
    }

    // 移除遊戲.
    public void EVT_Remove_Game(object vObject)
    {
        eResData tGameKind = (eResData)vObject;
        // Files are deleted only for a game flagged as downloaded. The icon, the removal list and
        // the message still refresh either way.
        if (GameInfo.GameMgr.CheckGame(tGameKind))
        {
            GameInfo.GameMgr.Del_Game(GameInfo.Lang, tGameKind, true);
        }
        TUI_Game game = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (game != null)
        {
            OUIGameInfoDG tGameInfoDG = game.GameList.GetInfoDG(tGameKind);
            if (tGameInfoDG != null) { tGameInfoDG.Update_Icon(); }
        }

        TUI_Setting tTUI_Setting = (TUI_Setting)GameInfo.UIMgr.GetUI(eUI.Setting);
        if (tTUI_Setting != null)
        {
            tTUI_Setting.GameRemove.GameRemoveList.Reset();
        }
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60256), "[FFFF00]", 1f);
        GameInfo.UIMgr.CloseUI(eUI.Remove);
    }

    public void EVT_Remove_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Remove);
    }
    #endregion

    #region[資源下載帶遊戲遞增]
    public void CheckBunndle()
    {
        // CheckNeedResetAllGame returns false when a reset is needed. That path clears every game
        // flag, saves them and shows a hard-coded notice. Both paths write stage 2 to
        // BundleCheck.txt.
        if (!CheckNeedResetAllGame())
        {
            if (Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Versions/" != null)
            {
                // Only flags are cleared here; downloaded files stay on disk.
                ReMoveGame();
                Save_Game(mLang);
                SaveBundleCheck();
            }
            else
            {
                SaveBundleCheck();
            }
            // The notice text is a fixed string rather than a localised GetDataString entry. Its
            // button only closes the box.
            GameInfo.UIMgr.OpenUI(eUI.OneBtnMsg, new rUI_OneBtnMsg("", "因調整遊戲版本，所有遊戲的下載資料將被清除，請玩家重新下載遊戲後，再進行遊玩！", "確定", Button_RemoveAllVes, false, 0f));

        }
        else
        {
            SaveBundleCheck();
        }
    }
    private void ReMoveGame()
    {
        // Walks Const_Common.GAMESET and clears the flag of each entry's ResKind.
        for (int i = 0; i < Const_Common.GAMESET.Length; i++)
        {
            SetGame(Const_Common.GAMESET[i].ResKind, false);
        }
    }


    private bool CheckNeedResetAllGame()
    {
        // Returns true, meaning no reset, on any platform other than Android and iPhone.
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return true;
        }
        string tFilePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";
        string tFileName = "Account.txt";
        byte[] tByteArray = Tools.Load(tFilePath, tFileName, 0, false);
        // A missing Account.txt also returns true, so no reset is done when no account file
        // exists.
        if (tByteArray == null)
        {
            return true;
        }

        string tPath = GameInfo.LangPath;

        string tFilePath2 = (Application.persistentDataPath + "/Resources/" + tPath + "Lobby/Save/");
        string tFileName2 = "BundleCheck.txt";

        byte[] tByteArray2 = Tools.Load(tFilePath2, tFileName2, 0, false);
        // With an account file but no BundleCheck.txt, the reset is needed.
        if (tByteArray2 == null)
        {
            return false;
        }

        string tXmlString = System.Text.Encoding.UTF8.GetString(tByteArray2);

        rCheckBundle tRCheckBundle = Tools.DeserializeObject<rCheckBundle>(tXmlString);

        // Stage 1 also asks for a reset. Any other stored stage, including the 2 that
        // SaveBundleCheck writes, skips it, so the reset happens at most once per stored marker.
        if (tRCheckBundle.CheckStage == 1)
        {
            return false;
        }

        return true;
    }
    private void Button_RemoveAllVes(object vObject)
    {
        // Only logs and closes the notice; the flags were already cleared before it opened.
        Debug.Log("Remove");
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
    }

    private void SaveBundleCheck()
    {
        mCheckBundleOK = true;

        string tPath = GameInfo.LangPath;

        string tFilePath = (Application.persistentDataPath + "/Resources/" + tPath + "Lobby/Save/");
        string tFileName = "BundleCheck.txt";

        // Stage 2 is the value that later makes CheckNeedResetAllGame skip the reset.
        byte mStage = 2;

        string tXmlString = Tools.SerializeObject(new rCheckBundle(mStage));
        Tools.Save(tFilePath, tFileName, System.Text.Encoding.UTF8.GetBytes(tXmlString), 0);
    }
    #endregion
    private void SavePromtionCode(string iString)
    {
        string tPath = GameInfo.LangPath;
        string tFilePath = (Application.persistentDataPath + "/Resources/" + tPath + "Lobby/Save/");
        string tFileName = "PromotionCode.txt";
        // The cleaned clipboard text is stored inside an rTransRecord as XML under the language's
        // Lobby/Save/ folder.
        string tXmlString = Tools.SerializeObject(new rTransRecord(iString));
        Tools.Save(tFilePath, tFileName, System.Text.Encoding.UTF8.GetBytes(tXmlString), 0);
    }
}
