/*
 * Holds the client's shared constants, lookup tables and small helpers in one static class:
 * request URL templates with composite-format slots, action and hash strings,
 * result-code-to-message tables, and per-game path and name builders. Numeric game codes flow
 * through GetGameName into GetGamePath, which feeds GetResFileName, GetResFilePath and
 * GetGameBundle, while GetSlotName and the message tables resolve text through GetDataString.
 * Player checks read bit flags and the VIP level from GameInfo.RoleMgr, and the prompt helpers
 * open dialogs whose button callbacks close them again. The class keeps no state of its own;
 * everything live is read from or pushed to GameInfo.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

#region -- 網路通道 --
/// <summary>
/// Static holder; every member is either a constant, a public static array that callers can index
/// or overwrite, or a stateless helper that works through GameInfo.
/// </summary>
public static class Const_Common
{
    /// <summary>
    /// Empty nested subclass of the global eGameKind, so that type can also be reached as
    /// Const_Common.eGameKind.
    /// </summary>
    public class eGameKind : global::eGameKind { }
    // URL 網址
    #region -- HTTP FORMAT --
    public const string HTTP_HEADER = "http://";

    /// <summary>
    /// Plain link with no format slots, unlike most templates below.
    /// </summary>
    public const string URL_UPDATEVERSION = "https://play.google.com/store/apps/details?id=com.Macau.DalteTix.DiamondSlot";
    /// <summary>
    /// In the DC_Slot templates slot {0} is the web server host; OpenSerialWeb fills it from
    /// GameInfo.GameMgr.GetWebServerIP(), and the remaining numbered slots follow the query order
    /// shown.
    /// </summary>
    public const string URL_GCM = "http://{0}/DC_Slot/PushNew.aspx?Kind={1}&PlayerID={2}&Token={3}&Hash={4}";
    public const string URL_GIFT_DETAIL = "http://{0}/DC_Slot/Gift.aspx?PlayerID={1}&Action={2}&Hash={3}";
    public const string URL_GIFT_GET = "http://{0}/DC_Slot/Gift.aspx?PlayerID={1}&Action={2}&RowID={3}&Hash={4}";
    public const string URL_GIFT_GETALL = "http://{0}/DC_Slot/Gift.aspx?PlayerID={1}&Action={2}&Hash={3}";
    public const string URL_RANK = "http://{0}/DC_Slot/Top.aspx?Kind={1}&Hash={2}";
    public const string URL_RANKEN = "http://{0}/DC_Slot/TopEN.aspx?Kind={1}&Hash={2}";
    /// <summary>
    /// Six slots in order: host, player, target player ID, target name, action (one of the
    /// ACTION_FRIEND_ values), then hash.
    /// </summary>
    public const string URL_FRIEND = "http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}";
    public const string URL_INVITE = "http://{0}/DC_Slot/Invited.aspx?PlayerID={1}&PlayerIDs={2}&Action={3}&Hash={4}";
    public const string URL_EXCHANGE = "http://{0}/DC_Slot/product.aspx?PlayerID={1}&Ver={2}&Hash={3}";
    /// <summary>
    /// No slots beyond the host, so any form fields for this page are not carried in the query
    /// string.
    /// </summary>
    public const string URL_EXCHANGE_FILLOUTDATA = "http://{0}/DC_Slot/change.aspx";
    /// <summary>
    /// Eight slots; the action slot takes one of the ACTION_PHONEAUTH_ values, and the hash sits
    /// between the auth code and the password.
    /// </summary>
    public const string URL_PHONEAUTH = "http://{0}/CAdmin/slotapi/PhoneCheck.aspx?PlayerID={1}&PhoneNum={2}&Action={3}&AuthCode={4}&Hash={5}&Password={6}&RefferID={7}";
    public const string URL_TRANSFERLOG = "http://{0}/DC_Slot/TransferLog.aspx?PlayerID={1}&Hash={2}";      // 轉帳記錄
    public const string URL_TRANSFERLOGEN = "http://{0}/DC_Slot/TransferLogEN.aspx?PlayerID={1}&Hash={2}";  // 轉帳記錄(未使用)
    /// <summary>
    /// The Time slot varies the query string for the same picture name.
    /// </summary>
    public const string URL_HEADPIC = "http://{0}/DC_Slot/Pic/{1}.png?Time={2}";
    public const string URL_UPLOADPIC = "http://{0}/DC_Slot/PersonInfo.aspx";
    public const string URL_BILLINGLOG = "http://{0}/DC_Slot/StorePoint.aspx";
    public const string URL_SPORTGAME_GETDATA = "http://{0}/DC_Slot/NBA.aspx?Kind={1}&PlayerID={2}&Hash={3}";
    public const string URL_SPORTGAME_SAVEDATA = "http://{0}/DC_Slot/Sport.aspx?PlayerID={1}&DateFrom={2}&Hash={3}";
    public const string URL_GetPlayerPhoneAuth = "http://{0}/DC_Slot/GetPlayerData.aspx?PlayerID={1}&Action={2}&Hash={3}";
    public const string URL_REFERRER = "http://{0}/CAdmin/View/V_Referrer.aspx?PlayerID={1}";
    /// <summary>
    /// Ten slots, with no Hash parameter, unlike most other DC_Slot templates.
    /// </summary>
    public const string URL_PlayerBindBank = "http://{0}/CAdmin/slotapi/playerbindbanker.aspx?PlayerID={1}&NickName={2}&Banker={3}&BankerName={4}&BankerNum={5}&Action={6}&Banker2={7}&Address={8}&Address2={9}";

    // 支付環境
    public const string URL_APPLEVERIFY = "http://billing-a.example/AppleAddPoint.aspx";
    /// <summary>
    /// Billing endpoints are complete addresses with no host slot, so the web server IP does not
    /// change them.
    /// </summary>
    public const string URL_GOOGLEVERIFY = "http://billing-g.example/googleaddpoint.aspx";
    public const string URL_MYCARDAUTH = "http://billing-s.example/mycard/getauthcode.aspx";
    public const string URL_MYCARDADD = "http://billing-s.example/mycard/addpoint.aspx";
    /// <summary>
    /// Slot {0} feeds facextra and {1} feeds userid.
    /// </summary>
    public const string URL_MYCARDWEB = "http://card.games.example/inappbilling/InGamePurchaseItem?product=CHG&facextra={0}&userid={1}";

    /// <summary>
    /// Slot {1} is a path segment under Hint rather than a query value.
    /// </summary>
    public const string URL_GAMEINTRODUCE = "http://{0}/DC_Slot/Hint/{1}";
    public const string URL_CONNECTTOFACEBOOK = "https://www.facebook.com/Dslotapp/?ref=br_rs";

    /// <summary>
    /// Slot {1} picks the site folder (OpenSerialWeb passes "DC_SN"); the query begins with
    /// "?&amp;", so the first parameter follows an empty one.
    /// </summary>
    public const string URL_WEBPAGE = "http://{0}/{1}/index.aspx?&PlayerID={2}&Hash={3}";
    /// <summary>
    /// Same layout as URL_WEBPAGE; OpenSerialWeb picks this one whenever GameInfo.LangKind is not
    /// 1.
    /// </summary>
    public const string URL_WEBPAGEEN = "http://{0}/{1}/indexEN.aspx?&PlayerID={2}&Hash={3}";

    /// <summary>
    /// Fixed address with no format slots.
    /// </summary>
    public const string URL_IOSCHECK = "http://service.games.example/DC_Slot/IOSCheck.aspx";

    public const string URL_PROMOTION = "http://{0}/CAdmin/Model/M_playedscore.aspx?Kind={1}&PlayerID={2}";
    public const string URL_SHORTURL = "http://{0}/CAdmin/View/V_PromotionCode.aspx?PlayerID={1}";
    /// <summary>
    /// Kind is fixed at 0 in the template, so only the host is filled in.
    /// </summary>
    public const string URL_RECHAGE = "http://{0}/CAdmin/Model/M_RechargeData.aspx?Kind=0";

    /// <summary>
    /// Action values go into the Action slot of the matching URL; the same word (Detail, Get,
    /// GetAll) is reused across gift, friend and invite requests.
    /// </summary>
    public const string ACTION_GIFT_DETAIL = "Detail";
    public const string ACTION_GIFT_GET = "Get";
    public const string ACTION_GIFT_GETALL = "GetAll";
    public const string ACTION_FRIEND_DETAIL = "Detail";
    public const string ACTION_FRIEND_DETAILQUEUE = "DetailQueue";
    public const string ACTION_FRIEND_REQUEST = "Request";
    public const string ACTION_FRIEND_DELETE = "Delete";
    public const string ACTION_FRIEND_AGREE = "Agree";
    public const string ACTION_FRIEND_REJECT = "Reject";
    public const string ACTION_FRIEND_RECRUIT = "Recruit";
    public const string ACTION_FRIEND_SEND = "Send";
    public const string ACTION_FRIEND_GET = "Get";
    public const string ACTION_FRIEND_GETALL = "GetAll";
    public const string ACTION_INVITE_DETAIL = "Detail";
    public const string ACTION_INVITE_INVITE = "Invite";

    /// <summary>
    /// Values for the Action slot of URL_PHONEAUTH.
    /// </summary>
    public const string ACTION_PHONEAUTH_GET = "Get";
    public const string ACTION_PHONEAUTH_RESEND = "ReSend";
    public const string ACTION_PHONEAUTH_CHECK = "Check";

    // URL Hash
    public const string HASH_GIFT = "<HASH_GIFT_SALT>";
    /// <summary>
    /// Hash suffixes per request family; OpenSerialWeb shows the pattern with HASH_SERIAL: player
    /// ID followed by the suffix, run through ToMD5 and lower-cased.
    /// </summary>
    public const string HASH_RANK = "<HASH_RANK_SALT>";
    public const string HASH_FRIEND = "<HASH_FRIEND_SALT>";
    public const string HASH_INVITE = "<HASH_INVITE_SALT>";
    public const string HASH_EXCHANGE = "<HASH_EXCHANGE_SALT>";
    public const string HASH_EXCHANGE_FILLOUTDATA = "<HASH_EXCHANGE_FILLOUTDATA_SALT>";
    public const string HASH_TRANSFERLOG = "<HASH_TRANSFERLOG_SALT>";
    public const string HASH_UPLOADHEADPIC = "<HASH_UPLOADHEADPIC_SALT>";
    public const string HASH_PHONECHECK = "<HASH_PHONECHECK_SALT>";
    public const string HASH_GCM = "<HASH_GCM_SALT>";
    public const string HASH_SERIAL = "<HASH_SERIAL_SALT>";
    public const string HASH_SPORTGAME = "<HASH_SPORTGAME_SALT>";
    public const string HASH_SPORTGAMESAVEDATA = "<HASH_SPORTGAMESAVEDATA_SALT>";
    public const string HASH_PROMOTIONDATA = "<HASH_PROMOTIONDATA_SALT>";
    #endregion

    // 訊息種類
    #region -- 訊息種類 -- 
    // 活動開放區段
    public const int ACTIVITY_SECTION = 1;
    /// <summary>
    /// Activity type codes; 252 to 254 sit apart from the small codes, and 254 is also the game
    /// code of the SLOTGAMELIST entry in GAMESET.
    /// </summary>
    public const int ACTIVITY_WEEK = 2;
    public const int ACTIVITY_DAY = 3;
    public const int ACTIVITY_PRODUCTPOINT = 21;    // 不在活動表的類別，直接加進來
    public const int ACTIVITY_VIEWPRODUCT = 254;    // 電子遊戲
    public const int ACTIVITY_SHOP = 253;           // 指向加值
    public const int ACTIVITY_LOGINPRIZE = 252;     // 累積登入

    // 使用者聊天
    public const int CHAT_COMMON = 1;
    /// <summary>
    /// Chat channel kinds.
    /// </summary>
    public const int CHAT_PRIVATE = 2;
    public const int CHAT_SYSTEM = 3;

    // 用戶特殊設定
    public const int FEM_RENAMED = 0;       // 更改暱稱
    /// <summary>
    /// Each FEM_ value is a bit index into RoleMgr.Base.ForeverMark, read with Tools.Get_ArrayMark
    /// by CheckIsPhoneAuth, CheckIsPasswordInit and CheckBindBanker; a zero result means the flag
    /// is not set.
    /// </summary>
    public const int FEM_PHONE = 1;         // 手機認證
    public const int FEM_POINTMARK = 2;     // 累積打碼量成功過
    public const int FEM_BIGSTORED = 3;     // 曾經儲值50000
    public const int FEM_LOCKACC = 4;       // 凍結帳號
    public const int FEM_LOCKTRANSFER = 5;  // 凍結轉帳
    public const int FEM_PASSWORDINIT = 6;  // 密碼初始化
    public const int FEM_BANKERCARD = 7;    // 金鑰卡綁定


    //代理设定
    public const int SETSPECIALRANK = 20;
    /// <summary>
    /// Agent rank thresholds; the two values are adjacent but in descending order.
    /// </summary>
    public const int SETSPECIALRANK2 = 19;

    //棋牌游戏中离开游戏设定
    public const int ABANDONGAMEONE = 1;   //正常游戏的话只退出奖金
    /// <summary>
    /// Modes for leaving a table game; only the numeric values are defined here, the handling is
    /// described by the existing comments.
    /// </summary>
    public const int ABANDONGAMESEC = 2;   //如果是中离是超过时间的如何, 超过时间一定会退出该游戏的奖金, 未结算的金额计算2分之1
    public const int ABANDONGAMENOTHING = 3;   //正常游戏的话, 退出什么的不处理

    // 記錄轉掉筆數
    public const int SLOTMAXCLEAR = 10;

    //設定隱藏訊息
    public const byte HIDEmsg_VIPLV = 4;
    /// <summary>
    /// Typed as ushort while the VIP threshold above it is a byte.
    /// </summary>
    public const ushort ASK_PHONEAUTHLV = 6;

    //設定本機記錄,最大數量
    public const ushort MAX_SERVERMESSAGE = 25001;
    /// <summary>
    /// Local record caps; MAX_SERVERMESSAGE fits in a ushort, MAX_SlotRecord_Num in a byte.
    /// </summary>
    public const byte MAX_SlotRecord_Num = 50;

    // 資源路徑
    public const string UPLOADASSETS = "/UploadAssets/";
    /// <summary>
    /// GAMEVERTEXT and GAMEVER together give the "Ver_{name}.res" form that GetGamePath (VerRes)
    /// and GetGameVerName build directly.
    /// </summary>
    public const string UPDATETXT = "Update.txt";
    public const string GAMEVERTEXT = "Ver_{0}";
    public const string GAMEVER = ".res";

    // 支付設定
    public const string CHINASHOPCID = "<SHOP_CID>";
    /// <summary>
    /// Payment identifiers kept as plain constants next to the promotion hash suffix.
    /// </summary>
    public const string CHINAKEY = "<SHOP_KEY>";
    public const string PROMOTIONHASH = "<PROMOTION_HASH_SALT>";
    #endregion

    // 檢查VIP資格表
    public static bool CheckAskPhoneAuth()
	{
        // VIP level 0 counts as a test player; such a player gets the phone-auth prompt and the
        // method returns true, so callers can stop the action, otherwise it returns false with no
        // UI change.
        if (CheckIsTestPlayer())
        {
            AskPhoneAuth();
            return true;
        }
        return false;
    }
    /// <summary>
    /// True only for VIPLevel 0; any other level, including higher ones, returns false.
    /// </summary>
    public static bool CheckIsTestPlayer()
    {
        if (GameInfo.RoleMgr.VIPLevel == 0) return true;
        return false;
    }
    /// <summary>
    /// Phone-auth bit: any non-zero result from Get_ArrayMark means authenticated.
    /// </summary>
    public static bool CheckIsPhoneAuth()
    {
        if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.ForeverMark, (int)FEM_PHONE) == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// Same bit test as CheckIsPhoneAuth, using the password-initialised flag index 6.
    /// </summary>
    public static bool CheckIsPasswordInit()
    {
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.ForeverMark, (int)FEM_PASSWORDINIT) == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// Same bit test, using the bank-card bound flag index 7.
    /// </summary>
    public static bool CheckBindBanker()
    {
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.ForeverMark, (int)FEM_BANKERCARD) == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    #region -- 行為 --
    public static void AskPhoneAuth()
    {
        // Title is empty; body and the two button labels come from string IDs 60220 to 60222,
        // confirm goes to Button_Confirm and cancel only closes this dialog.
        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg("", Const_Common.GetDataString(60220), 0, Button_Confirm, Button_Cancel_HaveBtnMsg, Const_Common.GetDataString(60221), Const_Common.GetDataString(60222)));
    }
    public static void FirstLoginAsk()
    {
        // Opens the first-login prompt, whose confirm opens the PhoneAuth UI via Button_Confirm2.
        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg("", Const_Common.GetDataString(60223), 0, Button_Confirm2, Button_Cancel_HaveBtnMsg, Const_Common.GetDataString(60224), Const_Common.GetDataString(60225)));
        // After the prompt opens, an already open login-prize UI is moved to depth 50; when it is
        // not open nothing else happens.
        TUI_LoginPrize _UILoginPrize = (TUI_LoginPrize)GameInfo.UIMgr.GetUI(eUI.LoginPrize);
        if (_UILoginPrize != null)
        {
            _UILoginPrize.Update_Depth(50);
        }
    }

    /// <summary>
    /// Opens registration only for players without the phone flag, then closes both dialog types in
    /// either case, so it works whether it was reached from a two-button or three-button message or
    /// called directly with null by CheckPhoneAuth.
    /// </summary>
    public static void Button_Confirm(object vObject)
    {
        if (!CheckIsPhoneAuth())
        {
            GameInfo.UIMgr.OpenUI(eUI.Register);
        }
        GameInfo.UIMgr.CloseUI(eUI.ThreeBtnMsg);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    /// <summary>
    /// Opens PhoneAuth with argument 2 whatever the player's auth state, then closes both dialog
    /// types.
    /// </summary>
    public static void Button_Confirm2(object vObject)
    {
        GameInfo.UIMgr.OpenUI<int>(eUI.PhoneAuth, 2);
        GameInfo.UIMgr.CloseUI(eUI.ThreeBtnMsg);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    /// <summary>
    /// Closes only the three-button dialog; HaveBtnMsg dialogs use Button_Cancel_HaveBtnMsg
    /// instead.
    /// </summary>
    public static void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.ThreeBtnMsg);
    }
    public static void Button_Cancel_HaveBtnMsg(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    /// <summary>
    /// Callback signature matches the button delegates; the argument is ignored.
    /// </summary>
    public static void Button_OpenVipDetail(object vObject)
    {
        GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.VIPDetail);
    }
    /// <summary>
    /// Forwards straight to GameMgr.OpenShop; the argument is ignored.
    /// </summary>
    public static void Button_OpenShop(object vObject)
    {
        GameInfo.GameMgr.OpenShop();
    }
    public static void OpenSerialWeb()
    {
        // Hash input is the player ID immediately followed by HASH_SERIAL, with no separator.
        string _SendHash = string.Format("{0}{1}", GameInfo.RoleMgr.Base.PlayerID, HASH_SERIAL);
        _SendHash = _SendHash.ToMD5().ToLower();
        string _URL = "";
        // LangKind 1 selects the index.aspx page; any other value, including unset ones, selects
        // indexEN.aspx.
        if (GameInfo.LangKind == 1)
        {
            _URL = string.Format(URL_WEBPAGE, GameInfo.GameMgr.GetWebServerIP(), "DC_SN", GameInfo.RoleMgr.Base.PlayerID, _SendHash);
        }
        else
        {
            _URL = string.Format(URL_WEBPAGEEN, GameInfo.GameMgr.GetWebServerIP(), "DC_SN", GameInfo.RoleMgr.Base.PlayerID, _SendHash);
        }
        // The finished URL goes to Tools.openWeb; nothing is returned to the caller.
        Tools.openWeb(_URL);
    }
#endregion

    // 下載 / 移除遊戲提示字串
    public static string GetDownLoadGameString(int vGameType)
    {
        // String 60226 must contain a {0} slot for the game name; when GetSlotName returns empty
        // the slot is filled with nothing.
        return string.Format(GetDataString(60226), GetSlotName(vGameType));
    }
    public static string GetRemoveGameString(int vGameType)
    {
        // Same as the download message, using string 60227.
        return string.Format(GetDataString(60227), GetSlotName(vGameType));
    }

    // 取得遊戲顯示名稱
    public static string GetSlotName(int vGameType)
    {
        // Codes from 110 up, slots, get their table name plus suffix string 40053, while
        // table-game codes below 100 return the bare name; for example 112 gives text 65002
        // followed by text 40053. Codes 19, 21, 22 and 24 return fixed English text, 125 mixes
        // fixed text with the suffix, and unknown codes such as 1 or 124 return an empty string.
        switch (vGameType)
        {
            case 110: return GetDataString(65000) + GetDataString(40053);
            case 111: return GetDataString(65001) + GetDataString(40053);
            case 112: return GetDataString(65002) + GetDataString(40053);
            case 113: return GetDataString(65003) + GetDataString(40053);
            case 114: return GetDataString(65004) + GetDataString(40053);
            case 115: return GetDataString(65005) + GetDataString(40053);
            case 116: return GetDataString(65006) + GetDataString(40053);
            case 14: return GetDataString(65016);
            case 13: return GetDataString(65015);
            case 12: return GetDataString(65014);
            case 10: return GetDataString(65012);
            case 23: return GetDataString(65013);
            case 15: return GetDataString(65017);
            case 117: return GetDataString(65011) + GetDataString(40053);
            case 16: return GetDataString(65018);
            case 120: return GetDataString(65009) + GetDataString(40053);
            case 119: return GetDataString(65007) + GetDataString(40053);
            case 18: return GetDataString(65020);
            case 118: return GetDataString(65008) + GetDataString(40053);
            case 121: return GetDataString(65010) + GetDataString(40053);
            case 17: return GetDataString(65019);
            case 19: return "SportTime";
            case 122: return GetDataString(65021) + GetDataString(40053);
            case 20: return GetDataString(65022);
            case 123: return GetDataString(65023) + GetDataString(40053);
            case 125: return "JumboWin" + GetDataString(40053);
            case 21: return "CowCowTable";
            case 22: return "GrabBankerCow";
            case 24: return "DTFight";
            default: return "";
        }
    }

    /// <summary>
    /// VerRes form, for example "Ver_BlackJack.res" for a code that GetGameName maps to BlackJack,
    /// or empty when the enum value maps to no name.
    /// </summary>
    public static string GetResFileName(eResData vKind)
    {
        return GetGamePath(rGamePathKind.VerRes, (int)vKind);
    }

    public static string GetResFilePath(eResData vKind)
    {
        // The eResData value is cast to int and used as the game code for GetGameName, so the path
        // is non-empty only where that value matches one of its cases.
        switch (vKind)
        {
            case eResData.NONE:
                return string.Empty;
            case eResData.LOBBY:
            case eResData.DATA:
                // Lobby and data resources use the bare "{name}/" form, without the Games/ prefix.
                return GetGamePath(rGamePathKind.Name, (int)vKind);
            case eResData.BLACKJACK:
            case eResData.SICBO:
            case eResData.NIUNIU:
            case eResData.LUCKYCARD:
            case eResData.REDDOG:
            case eResData.BINGO:
            case eResData.PUSHDOTS:
            case eResData.MAHJONG:
            case eResData.SPORTGAME:
            case eResData.HORSERACE:
            case eResData.COWCOWTABLE:
            case eResData.GRABBANKERCOW:
            case eResData.BACCARAT:
            case eResData.HEROSLOT:
            case eResData.GIBOWSLOT:
            case eResData.FRUITSLOT:
            case eResData.OCEANSLOT:
            case eResData.TSGSSLOT:
            case eResData.FLOWERSLOT:
            case eResData.TREASURESLOT:
            case eResData.MYTHSLOT:
            case eResData.SOUTHSLOT:
            case eResData.SANGOSLOT:
            case eResData.JOKERSLOT:
            case eResData.HULASLOT:
            case eResData.SKYSONSLOT:
            case eResData.MOWCOWSLOT:
            case eResData.JUMBOWINSLOT:
            case eResData.LITTLEGAMELIST:
            case eResData.ASKGOD:
            case eResData.BASKETBALL:
                // Every other listed game uses "Games/{name}/"; an eResData value not listed falls
                // to default and gets an empty path.
                return GetGamePath(rGamePathKind.Games, (int)vKind);
            default:
                return string.Empty;
        }
    }

    public static string GetSlotHint(int vKind)
    {
        // Returns the internal game name from GetGameName rather than translated text, so unknown
        // codes give an empty string.
        return GetGameName(vKind);
    }

    // 今日是否需開啟公告
    public static bool CheckOpenNews()
    {
        // Save folder under the persistent data path, scoped by the current language path.
        string _Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string _FileName = "GameNews.txt";
        // A missing or unreadable file makes Load return null, so news is shown.
        byte[] _Data = Tools.Load(_Path, _FileName, 0, false);
        if (_Data == null)
        {
            return true;
        }
        // File content is UTF-8 text deserialised into rGameNews.
        rGameNews _News = Tools.DeserializeObject<rGameNews>(Encoding.UTF8.GetString(_Data));
        int _Today = GameInfo.GameMgr.ServerTime.DayOfYear;
        // Only the day-of-year numbers are compared, using server time rather than device time;
        // for example a save at day 45 and a server day of 45 suppress the news, while day 46
        // shows it.
        if (_News.DayOfYear == _Today)
        {
            return false;
        }
        return true;
    }

    // 取得字串表內容
    public static string GetDataString(int vID)
    {
        // When the data manager or string table is missing, or the lookup returns empty, the
        // caller still gets visible text such as "[60220:String No Data]" rather than an empty
        // label.
        string _String = string.Empty;
        if (GameInfo.DataMgr != null && GameInfo.DataMgr.Data_String != null)
        {
            // The ID is cast to ushort, so only values up to 65535 reach the table; the second
            // argument is always 1.
            _String = GameInfo.DataMgr.Data_String.GetTextByID((ushort)vID, 1);
        }
        if (_String == string.Empty)
        {
            _String = string.Format("[{0}:String No Data]", vID);
        }
        return _String;
    }
    public static string GetDataString(string vString)
    {
        string _String = string.Empty;
        if (GameInfo.DataMgr != null && GameInfo.DataMgr.Data_String != null)
        {
            // The string is converted with the ToInt extension before the same ushort lookup,
            // which lets the ID-string tables below be passed in directly; the fallback text
            // echoes the original string.
            _String = GameInfo.DataMgr.Data_String.GetTextByID((ushort)vString.ToInt(), 1);
        }
        if (_String == string.Empty)
        {
            _String = string.Format("[{0}:String No Data]", vString);
        }
        return _String;
    }
    /// <summary>
    /// Game-string lookup: same shape as GetDataString, but the text comes from Data_GameString and
    /// the fallback text reads "GameString No Data".
    /// </summary>
    public static string GetDataGameString(int vID)
    {
        string _String = string.Empty;
        if (GameInfo.DataMgr != null && GameInfo.DataMgr.Data_String != null)
        {
            _String = GameInfo.DataMgr.Data_GameString.GetTextByID((ushort)vID, 1);
        }
        if (_String == string.Empty)
        {
            _String = string.Format("[{0}:GameString No Data]", vID);
        }
        return _String;
    }
    public static string GetDataGameString(string vString)
    {
        string _String = string.Empty;
        if (GameInfo.DataMgr != null && GameInfo.DataMgr.Data_String != null)
        {
            // The guard checks Data_String while the lookup reads Data_GameString.
            _String = GameInfo.DataMgr.Data_GameString.GetTextByID((ushort)vString.ToInt(), 1);
        }
        if (_String == string.Empty)
        {
            _String = string.Format("[{0}:GameString No Data]", vString);
        }
        return _String;
    }

    #region -- 資料 --
    // 要檢查下載之遊戲表
    public static int[] GameDownloadCheck =
        {
             10,   // BlackJack
             23,   // Baccarat
            12,      // 骰寶
            13,      // 牛牛
            14,      // 刮刮樂
            15,      // 紅狗
            16,      // 彩金賓果
            17,      // 推筒子
            18,      // 麻將
            19,      // 體育運彩
            20,      // 跑馬
            111,  // 老虎機(GibowSlot)
            112,  // 老虎機(FruitSlot)
            113,  // 老虎機(OceanSlot)
            114,  // 老虎機(TSGirlsSlot)
            115,  // 老虎機(FlowerSlot)
            116,  // 老虎機(Treasure)
            117,  // Myth
            118,
            119,
            120,
            121,
            122,
            123,
            124,
              201,  // LittleGameList
              202, // 猜神遊戲
              203, // 籃球遊戲
            125,   // JumboWin
               21,    //桌上牛牛
               22,    //抢庄牛牛
               24     //龙虎斗
            };

    // 要檢查舊資料路徑的
    public static string[] GameVerList =
    {
        "gibowslot",
        "flowerslot",
        "jokerslot",
        "skysonslot",
        "southslot",
        "mowcowslot",
        "fruitslot",
        "hulaslot",
        "oceanslot",
        "sangoslot",
        "treasureslot",
        "jumbowinslot",
        "sicbo",
        "baccarat",
        "horserace",
        "bingo",
        "blackjack",
        "niuniu",
        "reddog",
        "Scratch",
        "PushDots",
        "LittleGameList",
        "Basketball",
        "askgod",
        "Mahjong",
        "cowcowtable",
        "grabbankercow",
        "dtfight"
    };

    // 動態連結
    public static string[] GIFTMESSAGE =
    {
        "60162", // 驗證錯誤[0]
        "60166", // 運送錯誤[1]
        "60163", // 參數錯誤[2]
        "", // [3]
        "", // [4]
        "", // [5]
        "", // [6]
        "", // [7]
        "60164", // 伺服器發生錯誤[8]
        "60165", // 此資訊不存在[9]
        ""  // 成功[10]
    };
    /// <summary>
    /// The message tables map a server result code, used as the index, to a string ID stored as
    /// text for GetDataString(string); empty entries are codes with no message, and index 10 is
    /// success. GIFTMESSAGE above has the same layout but swaps the messages at indexes 1 and 2.
    /// </summary>
    public static string[] RANKMESSAGE =
    {
        "60162", // 驗證錯誤[0]
        "60163", // 參數錯誤[1]
        "", // [2]
        "", // [3]
        "", // [4]
        "", // [5]
        "", // [6]
        "", // [7]
        "60164", // 伺服器發生錯誤[8]
        "60165", // 此資訊不存在[9]
        ""  // 成功[10]
    };
    /// <summary>
    /// Friend results: indexes 2 to 7 carry request-state messages, and 8 to 10 match the other
    /// tables.
    /// </summary>
    public static string[] FRIENDMESSAGE =
    {
        "60162", // 驗證錯誤[0]
        "60163", // 參數錯誤[1]
        "60167", // 邀請的朋友已經是您的朋友了[2]
        "60168", // 已向對方發出申請，等待對方同意[3]
        "60169", // 對方收到邀請，請等待暫時稍後再試[4]
        "60170", // 已從好友名單中移除[5]
        "60171", // 已邀請對方成為您的好友了[6]
        "60172", // 您已通過邀請，我們已將邀請的朋友加入您的朋友名單中了[7]
        "60164", // 伺服器發生錯誤[8]
        "60165", // 此資訊不存在[9]
        ""  // 成功[10]
    };
    /// <summary>
    /// Same layout and IDs as RANKMESSAGE.
    /// </summary>
    public static string[] INVITEMESSAGE =
    {
        "60162", // 驗證錯誤[0]
        "60163", // 參數錯誤[1]
        "", // [2]
        "", // [3]
        "", // [4]
        "", // [5]
        "", // [6]
        "", // [7]
        "60164", // 伺服器發生錯誤[8]
        "60165", // 此資訊不存在[9]
        ""  // 成功[10]
    };
    /// <summary>
    /// Sixteen entries; 0 to 12 are string IDs, while 13 to 15 hold literal display text rather
    /// than table IDs.
    /// </summary>
    public static string[] PHONEAUTHMESSAGE =
    {
        "60162", // 驗證錯誤[0]
        "60173", // 已通過手機驗證了[1]
        "60163", // 參數錯誤[2]
        "60174", // 認證碼不吻合，請重新輸入[3]
        "60175", // 認證碼錯誤的次數已超過將不再支援認證碼比對,但會將認證密碼更改為下面回傳的認證密碼[4]
        "60176", // 您的認證碼用完了，請再取得新的認證碼[5]
        "60177", // 您輸入錯誤號碼的次數已超過動態密碼最大上限次數了[6]
        "60178", // 發送簡訊中...[7]
        "60179", // 簡訊發送失敗，請稍後再重試[8]
        "60165", // 此資訊不存在[9]
        "60180", // 此電話號碼已存在, 將取消賜玉[10]
        "60181", // [11]
        "60163", // [12]
        "已手机认证",  // [13]
        "此电话号码已存在",  // [14]
        "验证错误"       // [15]
    };
    /// <summary>
    /// Binding errors hold literal text only, no table IDs; index 0, 6 and 7 are empty, and the
    /// entries from 13 up repeat the last three PHONEAUTHMESSAGE entries.
    /// </summary>
    public static string[] BINDERRORMESSAGE =
    {
        "", // [0]
        "密码错误", // [1]
        "不在线上", // [2]
        "无玩家资料", // [3]
        "已手机认证", // [4]
        "不可绑定推荐人", // [5]
        "", // [6]
        "", // [7]
        "Hash Error", // [8]
        "参数错误", // [9]
        "电话号码格式错误", // [10]
        "验证次数超过最大上限次数", // [11]
        "错误", // [12]
        "已手机认证", // [13]
        "此电话号码已存在",  // [14]
        "验证错误"       // [15]
    };

    // 登入活動訊息
    public static string[] LOGINPRIZEMESSAGE =
    {
        "60162",
        "60182", // 郵件[1]
        "60183", // 拆箱[2]
        "60184", // 猜拳[3]
        "60185", // 簽到[4]
        "60186", // 手機[5]
        "60187" // 老虎機[6]
    };

    /// <summary>
    /// Indexed by transfer status; 0 is the loading text and 1 success, and some IDs appear twice
    /// (60163 at 9 and 11).
    /// </summary>
    public static string[] TRANSFERMESSAGE =
    {
        "60188", // Loading
        "60172", // 成功
        "60002", // 拒絕往來戶轉帳
        "60189", // ERROR 5
        "60190", // 密碼錯誤次數超過三次
        "60191", // 今日錯誤次數已超過 5 次，請隔日再試！
        "60192", // 收款方為異常用戶，請聯絡客服人員！
        "60193", // 您目前無可轉讓額度或輸贏已過審核金額
        "60194", // 收款人未達認證資格
        "60163", // 資料不足
        "60195", // 收款人未達認證資格
        "60163", // 資料不足
        "60196", // 玩家帳號不存在
        "60118", // 顯示會員輸入帳號的內容
        "60197"  // 動作未定義
    };

    /// <summary>
    /// Table-game error codes 1 to 9; index 0 is empty so the code can be used directly as the
    /// index.
    /// </summary>
    public static string[] TableGameErrMsg1 =
    {
        "", // [0]
        "60077", // 錯誤 Signal! [1]
        "60097", // 下注時間已過 請稍後再下 [2]
        "60093", // 點數超出可下注範圍 請重新下注 [3]
        "60001", // 遊戲已結束 請重遊戲大廳 [4]
        "60095", // 沒有餘額了 請重新下注 [5]
        "60099", // 本期遊戲已經開始 請稍後再下 [6]
        "60086", // 點數超出可下注範圍 請重新下注 [7]
        "60002", // 未入座無法下注 請先入座 [8]
        "60291", // 進桌做記錄發生錯誤, 回到大廳再試看看  [9]
    };
    /// <summary>
    /// Second table-game error set, codes 1 to 5, with its own order of the same kinds of messages.
    /// </summary>
    public static string[] TableGameErrMsg2 =
    {
        "", //[0]
        "60097", //下注時間已過,請稍後再押注！[1]
        "60001", //遊戲玩家數已額滿請重新整理[2]
        "60095", //使用者餘額不足,請重新押注![3]
        "60092", //找不到本期對應 TGameID[4]
        "60160",  //[5]
    };

    /// <summary>
    /// VIP display names as string IDs, from index 0 for the ordinary player up to index 5, with an
    /// empty seventh entry.
    /// </summary>
    public static string[] VIPNAME =
    {
        "65106",    // 一般玩家
        "65101",    // 銅牌玩家
        "65102",    // 銀牌玩家
        "65103",    // 金牌玩家
        "65104",    // 鑽石玩家
        "65105",    // 金氏玩家
        ""
    };

    /// <summary>
    /// Medal sprite names; index 0 and 1 have no medal, so these entries run one place later than
    /// the VIPNAME entries they sit beside.
    /// </summary>
    public static string[] VIPMEDAL =
    {
        "",                 // 無牌
        "",                 // 一般玩家
        "Medal_Bronze" ,    // 銅牌玩家
        "Medal_Silver" ,    // 銀牌玩家
        "Medal_Gold" ,      // 金牌玩家
        "Medal_Diamond",    // 鑽石玩家
        ""                 // 金氏玩家
    };
    /// <summary>
    /// Icon sprite names indexed by VIP level, with index 0 as the error entry.
    /// </summary>
    public static string[] VIPLEVELICON =
    {
        "",         // ERROR
        "Normal",   // 新手
        "Copper",   // 銅牌
        "Sliver",   // 銀牌
        "Gold",     // 金牌
        "Diamond"   // 鑽石
    };

    /// <summary>
    /// Chat send errors indexed by code, with 0 empty.
    /// </summary>
    public static string[] CHAT_Error01 =
    {
        "",
        "60198", // 您已被禁言,無法發送訊息！
        "60199", // 禁言結束,您不支援發送訊息！
        "60200", // 發送對象不支援.
        "60201", // 訊息內容存在限制文字或您周遭禁言,請取消後重新發送
    };

    /// <summary>
    /// Two string IDs used as chat message labels.
    /// </summary>
    public static string[] CHAT_Error02 =
    {
        "60202", // 訊息預覽
        "60203"  // 訊息內容
    };

    /// <summary>
    /// Chat filter messages indexed by code, with 0 empty.
    /// </summary>
    public static string[] CHAT_Error03 =
    {
        "",
        "60204", // 訊息內容存在限制文字！
        "60205", // 本訊息將遮蔽玩家部份保留文字內容顯示
        "60206", // 是否取消遮蔽，顯示完整訊息內容
        "60198", // 您已被禁言,無法發送訊息！[禁言狀態]
    };


    /// <summary>
    /// Codes 1 to 3 share the same message ID; code 4 reuses 60186.
    /// </summary>
    public static string[] P007_Err01 =
    {
        "",
        "60207", // 運送錯誤 // vrError
        "60207", // 運送錯誤 // vrError
        "60207", // 運送錯誤 // vrError
        "60186" // 找不到此用戶
    };

    /// <summary>
    /// Single message IDs for specific codes, kept as mutable static ints rather than constants.
    /// </summary>
    public static int P007_Err01_11 = 60208;
    public static int P007_Err03_06 = 60290;

    /// <summary>
    /// Keeper error messages indexed from 0, in the order given by the trailing names.
    /// </summary>
    public static string[] Keeper_Error =
    {
        "60209", // 不可為0 // vrError_0isWrong
        "60210", // 小於設定點數 // vrError_lessThanSet
        "60211", // 超過可設定點數 // vrError_overSetRange
        "60212", // 小於略過點數 // vrError_lessThanSkip
        "60213", // 超過略過點數 // vrError_overSkipRange
        "60214", // 無資料 // vrError_NoData
        "60215", // 請輸入值 // vrError_pleaseEnterPoint
        "60216", // 請輸入密碼 // vrError_enterPassword
        "60217", // 無此Row //vrError_NoRow
        "60218", // 玩家非內鬼 //vrError_NotKeeper
        "60219" // 維護用戶 //vrError_Keeper_UseMaxIn
    };
    #endregion

    // 語言代碼對應語言表
    public static string[] Langeage_Name =
    {
        "",//Error
        "",
        "IN",//CN
        "EN",//EN
    };

    /// <summary>
    /// Texture language replacement names, all currently empty.
    /// </summary>
    public static string[] Langeage_Texture =
    {
        "",//Error
        "",
        ""

    }; // 貼圖語系替換

    /// <summary>
    /// Per-game settings; the second column is the same numeric game code used by GetGameName,
    /// GetSlotName and GameDownloadCheck, paired with its eResData kind, a game object name and an
    /// effect name. Several entries reuse "Effect_Pig", and the last one has an empty effect name.
    /// </summary>
    public static rGameSet[] GAMESET =
    {
         new rGameSet(eResData.LOBBY,           1       ,"Game_Lobby"       ,"None"                     ,0      ,0  ),      // 大廳
        new rGameSet(eResData.SLOTGAMELIST  ,  254      ,"Game_Video"       ,"Effect_Pig"               ,0      ,2  ),      // 電子遊戲大廳
        new rGameSet(eResData.BLACKJACK     ,  10       ,"Game_BlackJack"   ,"Effect_BlackJack"         ,1      ,0  ),      // 21點
        new rGameSet(eResData.BACCARAT      ,  23       ,"Game_Baccarat"    ,"Effect_Baccarat"          ,1      ,0  ),      // 百家仙
        new rGameSet(eResData.SICBO         ,  12       ,"Game_Sicbo"       ,"Effect_SicBo"             ,1      ,0  ),      // 骰寶
        new rGameSet(eResData.NIUNIU        ,  13       ,"Game_NiuNiu"      ,"Effect_NiuNiu"            ,1      ,0  ),      // 牛牛
        new rGameSet(eResData.LUCKYCARD     ,  14       ,"Game_Scratch"     ,"Effect_Scratch"           ,1      ,0  ),      // 刮刮樂
        new rGameSet(eResData.REDDOG        ,  15       ,"Game_RedDog"      ,"Effect_RedDog"            ,1      ,0  ),      // 紅狗
        new rGameSet(eResData.BINGO         ,  16       ,"Game_Bingo"       ,"Effect_Bingo"             ,1      ,0  ),      // 賓果
        new rGameSet(eResData.PUSHDOTS      ,  17       ,"Game_PushDots"    ,"Effect_PushDots"          ,1      ,0  ),      // 推筒子
        new rGameSet(eResData.MAHJONG       ,  18       ,"Game_MJ16"        ,"Effect_MJ16"              ,2      ,0  ),      // 麻將
        new rGameSet(eResData.HEROSLOT      ,  110      ,"Game_Hero"        ,"Effect_HeroSlot"          ,1      ,9  ),      // 英雄老虎機
        new rGameSet(eResData.GIBOWSLOT     ,  111      ,"Game_Gibow"       ,"Effect_GibowSlot"         ,1      ,9  ),      // 鑽石老虎機
        new rGameSet(eResData.FRUITSLOT     ,  112      ,"Game_Fruit"       ,"Effect_FruitSlot"         ,1      ,9  ),      // 水草老虎機
        new rGameSet(eResData.OCEANSLOT     ,  113      ,"Game_Ocean"       ,"Effect_OceanSlot"         ,1      ,9  ),      // 海底老虎機
        new rGameSet(eResData.TSGSSLOT      ,  114      ,"Game_TSGirls"     ,"Effect_TSGirlsSlot"       ,1      ,9  ),      // 辣妹老虎機
        new rGameSet(eResData.FLOWERSLOT    ,  115      ,"Game_Flower"      ,"Effect_FlowerSlot"        ,1      ,9  ),      // 花朵老虎機
        new rGameSet(eResData.TREASURESLOT  ,  116      ,"Game_Treasure"    ,"Effect_Treasure"          ,1      ,9  ),      // 寶物老虎機
        new rGameSet(eResData.MYTHSLOT      ,  117      ,"Game_Myth"        ,"Effect_Myth"              ,1      ,9  ),      // 神話老虎機
        new rGameSet(eResData.SOUTHSLOT     ,  118      ,"Game_South"       ,"Effect_SouthSlot"         ,1      ,9  ),      // South老虎機
        new rGameSet(eResData.SANGOSLOT     ,  119      ,"Game_Sango"       ,"Effect_Sango"             ,1      ,9  ),      // Samgoslot老虎機
        new rGameSet(eResData.JOKERSLOT     ,  120      ,"Game_Joker"       ,"Effect_Joker"             ,1      ,9  ),      // Joker老虎機
        new rGameSet(eResData.HULASLOT      ,  121      ,"Game_Hula"        ,"Effect_Hula"              ,1      ,9  ),       // Hula老虎機
        new rGameSet(eResData.SPORTGAME     ,  19       ,"Game_SportGame"   ,"Effect_SportGame"         ,1      ,0  ),      // 體育運彩
        new rGameSet(eResData.SKYSONSLOT    ,  122      ,"Game_SkySon"      ,"Effect_SkySon"            ,1      ,0   ),      // SkySon
        new rGameSet(eResData.HORSERACE     ,  20       ,"Game_Horse"       ,"Effect_HorseRace"         ,1      ,0   ),      // 跑馬
        new rGameSet(eResData.LITTLEGAMELIST,  201      ,"Game_LittleGame"  ,"Effect_LittleGame"        ,1      ,0   ),      //  小遊戲
        new rGameSet(eResData.ASKGOD       ,  202       ,"Game_AskGod"      ,"Effect_Pig"               ,1      ,0   ),      // 猜神小遊戲
        new rGameSet(eResData.BASKETBALL   ,  203       ,"Game_Basketball"  ,"Effect_Pig"               ,1      ,0   ),      //籃球當前比分
        new rGameSet(eResData.MOWCOWSLOT    ,  123      ,"Game_MowCow"      ,"Effect_MowCow"            ,1      ,9  ),      // 拜拜UU
        new rGameSet(eResData.JUMBOWINSLOT  ,  125      ,"Game_JumboWin"    ,"Effect_Pig"               ,1      ,9  ),  // JumboWin
        new rGameSet(eResData.COWCOWTABLE   ,  21       ,"Game_CowCowTable" ,"Effect_Pig"               ,1      ,0  ),      //桌上牛牛
        new rGameSet(eResData.GRABBANKERCOW ,  22       ,"Game_GrabBankerCow" ,"Effect_Pig"               ,1      ,0  ),      //抢庄牛牛
        new rGameSet(eResData.DTFight ,  24       ,"Game_DTFight" ,""               ,1      ,0  )      //龙虎斗
    };

    #region -- 尺寸 --

    // 自訂用替換表情用符號
    public static rSymbol[] SYMBOL =
    {
         new rSymbol("ChatSymbol01","@01@") // 測試用表情 [原笑]
        ,new rSymbol("ChatSymbol02","@02@") // 測試用表情 [誒嘿]
        ,new rSymbol("ChatSymbol03","@03@") // 測試用表情 [耶]
        ,new rSymbol("ChatSymbol04","@04@") // 測試用表情 [睡覺]
        ,new rSymbol("ChatSymbol05","@05@") // 測試用表情 [聳肩]
        ,new rSymbol("ChatSymbol06","@06@") // 測試用表情 [哈哈]
        ,new rSymbol("ChatSymbol07","@07@") // 測試用表情 [微笑]
        ,new rSymbol("ChatSymbol08","@08@") // 測試用表情 [發怒]
        ,new rSymbol("ChatSymbol09","@09@") // 測試用表情 [哭泣]
        ,new rSymbol("ChatSymbol10","@10@") // 測試用表情 [害羞]
        ,new rSymbol("ChatSymbol11","@11@") // 測試用表情 [傷心]
        ,new rSymbol("ChatSymbol12","@12@") // 測試用表情 [喝彩]
        ,new rSymbol("ChatSymbol13","@13@") // 測試用表情 [奇怪]
        ,new rSymbol("ChatSymbol14","@14@") // 測試用表情 [自閉]
        ,new rSymbol("ChatSymbol15","@15@") // 測試用表情 [要錢]
        ,new rSymbol("ChatSymbol16","@16@") // 測試用表情 [謝謝]
        ,new rSymbol("ChatSymbol17","@17@") // 測試用表情 [熱吻]
        ,new rSymbol("ChatSymbol18","@18@") // 測試用表情 [不理你]
        ,new rSymbol("ChatSymbol19","@19@") // 測試用表情 [滿溢]
        ,new rSymbol("ChatSymbol20","@20@") // 測試用表情 [白眼]
    };

    /// <summary>
    /// Rows for the player info panel: a bracketed colour tag (empty for the default colour), a
    /// label string ID, an empty value, 0, an optional sprite name and the ePerson field shown. The
    /// five keeper rows share label 45027 and differ only in their ePerson value.
    /// </summary>
    public static rPerson[] PERSON =
    {
         new rPerson("",            "45021",    "",  0,  "",                  ePerson.PLAYERID)        // 會員ID
        ,new rPerson("[6ADCEC]",    "45022",    "",  0,  "",                  ePerson.LV)              // 等級
        ,new rPerson("[FFFF00]",    "45023",    "",  0,  "UI_info0518_coin",  ePerson.MONEY)           // 現有額度
        ,new rPerson("",            "45033",    "",  0,  "",                  ePerson.MONTH)           // 换卡总额度本月
        ,new rPerson("",            "45034",    "",  0,  "",                  ePerson.MONTH_B)         // 换卡总额度上月
        ,new rPerson("[FF6FD0]",    "45032",    "",  0,  "UI_info0518_Count", ePerson.POINT)           // 可下注额度
        ,new rPerson("",            "45028",    "",  0,  "",                  ePerson.STOREPOINT)      // 本月週儲值額度
        ,new rPerson("",            "45029",    "",  0,  "",                  ePerson.BETPOINT)        // 本月週下注額度
        ,new rPerson("",            "45024",    "",  0,  "",                  ePerson.WEEKMAXMONEY)    // 週身價最高額度
        ,new rPerson("",            "45025",    "",  0,  "",                  ePerson.WEEKINCOME)      // 週累計獲利額度
        ,new rPerson("",            "45026",    "",  0,  "",                  ePerson.ONLINETIME)      // 在線時間
        ,new rPerson("",            "45027",    "",  0,  "",                  ePerson.KEEPER1)         // 內鬼控制
        ,new rPerson("",            "45027",    "",  0,  "",                  ePerson.KEEPER2)         // 內鬼控制
        ,new rPerson("",            "45027",    "",  0,  "",                  ePerson.KEEPER3)         // 內鬼控制
        ,new rPerson("",            "45027",    "",  0,  "",                  ePerson.KEEPER4)         // 內鬼控制
        ,new rPerson("",            "45027",    "",  0,  "",                  ePerson.KEEPER5)         // 內鬼控制
    };

    /// <summary>
    /// Reduced row set with ID, money and a single KEEPER_MASTER row.
    /// </summary>
    public static rPerson[] PERSON_KEEPER =
    {
         new rPerson("",            "45021",    "",  0,  "",                  ePerson.PLAYERID)        // 會員ID
        ,new rPerson("[FFFF00]",    "45023",    "",  0,  "UI_info0518_coin",  ePerson.MONEY)           // 現有額度
        ,new rPerson("",            "45027",    "",  0,  "",                  ePerson.KEEPER_MASTER)   // 內鬼控制
    };

    /// <summary>
    /// Subset of PERSON without the monthly, store, bet and keeper rows.
    /// </summary>
    public static rPerson[] PERSON_IOS =
    {
         new rPerson("",            "45021",    "",  0,  "",                  ePerson.PLAYERID)        // 會員ID
        ,new rPerson("[6ADCEC]",    "45022",    "",  0,  "",                  ePerson.LV)              // 等級
        ,new rPerson("[FFFF00]",    "45023",    "",  0,  "UI_info0518_coin",  ePerson.MONEY)           // 現有額度
        ,new rPerson("",            "45024",    "",  0,  "",                  ePerson.WEEKMAXMONEY)    // 週身價最高額度
        ,new rPerson("",            "45025",    "",  0,  "",                  ePerson.WEEKINCOME)      // 週累計獲利額度
        ,new rPerson("",            "45026",    "",  0,  "",                  ePerson.ONLINETIME)      // 在線時間
    };
    
    /// <summary>
    /// Bracketed hex colour tags in the same style as the PERSON colour column.
    /// </summary>
    public static string[] ColorCode =
    {
         "[00DDDD]",  // 數字藍
         "[E93EFF]",  // 數字紅
    };
    #endregion

    /// <summary>
    /// Walks the text copying each character except the two-character markers %d, %s and %q, which
    /// are skipped by advancing i past the letter; for example "A%dB" becomes "AB". A '%' at the
    /// final position would index past the end, so input must not end with one. The stripped text
    /// is then used as a format string with vShowString as its arguments and only written to the
    /// Unity log; nothing is returned.
    /// </summary>
    public static void SetMessage2(string vDataString, string[] vShowString)
    {
        string _ShowString = string.Empty;
        for (int i = 0; i < vDataString.Length; i++)
        {


            int _sum = 0;
            if (vDataString[i] == '%' && vDataString[i + 1] == 'd')
            {
                i++;
            }
            else if (vDataString[i] == '%' && vDataString[i + 1] == 's')
            {
                i++;
            }
            else if (vDataString[i] == '%' && vDataString[i + 1] == 'q')
            {
                i++;
            }
            else
            {
                _ShowString += vDataString[i].ToString();
                _sum++;
            }

        }
        vDataString.Replace("%d", string.Empty).Replace("%s", string.Empty).Replace("%q", string.Empty);

        Debug.LogWarning(string.Format(_ShowString, vShowString));
    }

    /// <summary>
    /// Inserts a dot before every character whose distance from the end is a multiple of three,
    /// except the first: "1234567" (length 7) gets dots before i=1 and i=4, giving "1.234.567",
    /// while "123" stays "123". Strings of three characters or fewer are returned unchanged, and an
    /// empty string returns empty.
    /// </summary>
    public static string SetIDPrize(string vStirng)
    {
        int _Sum = vStirng.Length;
        string _NewString = string.Empty;
        for (int i = 0; i < vStirng.Length; i++)
        {
            if (i != 0 && ((_Sum - i) % 3) == 0) _NewString += ".";
            _NewString += vStirng[i];
        }
        return _NewString;
    }
    public static string GetLobbyBundle(eBundleKind iKind = eBundleKind.None)
    {
        // Lobby assets sit under persistentDataPath/Resources/{LangPath}Lobby/; LangPath is
        // concatenated as is, so it is expected to end with its own separator.
        string _Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/";
        // None and any kind without a case, such as Items or Original, both return the Panels
        // folder, so a caller never gets an empty path here.
        switch (iKind)
        {
            case eBundleKind.None:
                return _Path + "UIs/Panels/";
            case eBundleKind.Effect:
                return _Path + "UIs/Effects/";
            case eBundleKind.Mats:
                return _Path + "Mats/";
            case eBundleKind.Audio:
                return _Path + "Audios/";
            case eBundleKind.Words:
                return _Path + "words/";
            case eBundleKind.Spine:
                return _Path + "Spine/";
            default:
                return _Path + "UIs/Panels/";
        }
    }

    public static string GetStreamAssetsData(rStreamingKind iKind)
    {
        // ToLower applies only to the "Lobby/" literal, not to LangPath or the streaming assets
        // root.
        string _path = Application.streamingAssetsPath + "/" + GameInfo.LangPath + "Lobby/".ToLower();
        switch (iKind)
        {
            case rStreamingKind.UIPanel:
                return _path + "UIs/Panels/".ToLower();
            case rStreamingKind.Words:
                return _path + "words/".ToLower();
            case rStreamingKind.Items:
                return _path + "UIs/Items/".ToLower();
            // Unlike GetLobbyBundle, an unhandled kind returns an empty string, not a default
            // folder.
            default:
                return "";
        }
    }

    public static string GetGameBundle(int iGameType, eBundleKind iKind = eBundleKind.None)
    {
        // The game folder comes from GetGamePath(Games), so an unknown code yields ".../Games//"
        // and the subfolder is appended to that.
        string _Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + GetGamePath(rGamePathKind.Games, iGameType);
        switch (iKind)
        {
            case eBundleKind.None:
                return _Path + "UIs/Panels/";
            case eBundleKind.Effect:
                return _Path + "UIs/Effects/";
            case eBundleKind.Mats:
                return _Path + "Mats/";
            case eBundleKind.Audio:
                return _Path + "Audios/";
            case eBundleKind.Items:
                return _Path + "UIs/Items/";
            case eBundleKind.Original:
                return _Path + "UIs/";
            case eBundleKind.Spine:
                return _Path + "Spine/";
            // Kinds without a case, such as Words, return an empty string rather than a path.
            default:
                return "";
        }
    }

    public static string GetGamePath(rGamePathKind iType, int iGameType)
    {
        string _Path = "";
        // Every kind is built from GetGameName: Games gives "Games/{name}/", Name gives "{name}/",
        // Res gives "{name}.res", and VerRes gives "Ver_{name}.res". Only VerRes checks for an
        // empty name; the other kinds still return "Games//", "/" or ".res" for unknown codes.
        switch (iType)
        {
            case rGamePathKind.Games:
                _Path = string.Format("Games/{0}/", GetGameName(iGameType));
                break;
            case rGamePathKind.Name:
                _Path = string.Format("{0}/", GetGameName(iGameType));
                break;
            case rGamePathKind.Res:
                _Path = string.Format("{0}.res", GetGameName(iGameType));
                break;
            case rGamePathKind.VerRes:
                _Path = GetGameName(iGameType);
                if (_Path != "")
                {
                    _Path = string.Format("Ver_{0}.res", _Path);
                }
                break;
        }
        return _Path;
    }

    // 取得遊戲名稱
    public static string GetGameName(int iGameType)
    {
        string _GameName = string.Empty;
        // Codes 1 and 2 are lobby and data, 10 to 24 are table games, 110 to 125 are slots (mixed
        // case, for example "heroslot" and "flowerSlot", which matters wherever paths are case
        // sensitive) and 201 to 203 are mini games. Codes 3 to 9, 11 and 124 are listed but leave
        // the name empty, the same result as any unlisted code.
        switch (iGameType)
        {
            case 1: _GameName = "Lobby"; break;   // 大廳
            case 10: _GameName = "BlackJack"; break;   // BlackjackGame
            case 23: _GameName = "Baccarat"; break;   // BaccaratGame
            case 12: _GameName = "SicBo"; break;   // GracefulDicesGame
            case 13: _GameName = "NiuNiu"; break;   // NiuGame
            case 14: _GameName = "Scratch"; break;   // ScratchGame
            case 15: _GameName = "RedDog"; break;    // RedDogGame
            case 16: _GameName = "Bingo"; break;     // SlotBingoGame
            case 17: _GameName = "PushDots"; break;     // PushDots
            case 18: _GameName = "Mahjong"; break;     // Mahjong16
            case 19: _GameName = "SportGame"; break;     // SportGame
            case 20: _GameName = "HorseRace"; break;     // HorseRace
            case 24: _GameName = "DTFight"; break;     // DTFight


            case 110: _GameName = "heroslot"; break;       //英雄老虎機
            case 111: _GameName = "GibowSlot"; break;      // 金牛老虎機
            case 112: _GameName = "FruitSlot"; break;      // 水果老虎機
            case 113: _GameName = "OceanSlot"; break;       // 海底老虎機
            case 114: _GameName = "TSGirlsSlot"; break;   // 辣妹老虎機
            case 115: _GameName = "flowerSlot"; break;      // 花朵老虎機
            case 116: _GameName = "TreasureSlot"; break;// 寶物老虎機
            case 117: _GameName = "MythSlot"; break;        // 神話老虎機
            case 118: _GameName = "SouthSlot"; break;      // SouthSlot老虎機
            case 119: _GameName = "SanGoSlot"; break;      // SangoSlot老虎機
            case 120: _GameName = "JokerSlot"; break;      // JokerSlot老虎機
            case 121: _GameName = "HulaSlot"; break;        // HulaSlot老虎機
            case 122: _GameName = "SkySonSlot"; break;     // SKYSON

            case 123: _GameName = "MowCowSlot"; break;      // 拜拜UU
            case 125: _GameName = "JumboWinSlot"; break;      // JumboWinSlot
            case 21: _GameName = "CowCowTable"; break;      //桌上牛牛
            case 22: _GameName = "GrabBankerCow"; break;      //抢庄牛牛


            case 201: _GameName = "LittleGameList"; break;      // LGAMELIST
            case 202: _GameName = "AskGod"; break;      // LGAMELIST
            case 203: _GameName = "Basketball"; break;      // LGAMELIST

            //相對於ePageType
            case 2: _GameName = "Datas"; break;
            case 3: break;
            case 4: break;
            case 5: break;
            case 6: break;
            case 7: break;
            case 8: break;
            case 9: break;

            //跑馬燈功能檢查要過濾的遊戲代碼
            case 11: break;
            case 124: break;
        }

        return _GameName;
    }

    public static void SetGameExit(OnUIClickEvent iClickEvent)
    {
        // The three top-bar helpers do nothing when the Common UI is not open.
        TUI_Common _Obj = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (_Obj != null)
        {
            _Obj.TopBar.QuitGame(iClickEvent);
        }
    }
    public static void SetTopBarIcon(int iKind)
    {
        TUI_Common _Obj = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (_Obj != null)
        {
            _Obj.TopBar.SetTopBarIconPosition(iKind);
        }
    }
    public static void SetTopBarData(eTopBarDataKind iIndex, int iValue)
    {
        TUI_Common _Obj = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (_Obj != null)
        {
            // Money and SMoney both write TopBar.Money; any other kind is ignored.
            switch (iIndex)
            {
                case eTopBarDataKind.Money:
                    _Obj.TopBar.Money = iValue;
                    break;
                case eTopBarDataKind.SMoney:
                    _Obj.TopBar.Money = iValue;
                    break;
                case eTopBarDataKind.ID:
                    _Obj.TopBar.ID = iValue;
                    break;
            }

        }
    }

    public static Color GetTabColor(eTabButton iTabKind, eTabFontKind iFontKind)
    {
        // The default Color is (0,0,0,0), so a tab kind outside Click and UnClick returns
        // transparent black.
        Color _Color = new Color();

        // The effect colour is the inverse of the font colour: a clicked tab gets white text with
        // a black effect, an unclicked tab black text with a white effect.
        if (iFontKind == eTabFontKind.EffectColor)
        {
            switch (iTabKind)
            {
                case eTabButton.Click:
                    _Color = Color.black;
                    break;
                case eTabButton.UnClick:
                    _Color = Color.white;
                    break;
            }
        }
        else
        {
            switch (iTabKind)
            {
                case eTabButton.Click:
                    _Color = Color.white;
                    break;
                case eTabButton.UnClick:
                    _Color = Color.black;
                    break;
            }

        }

        return _Color;

    }

    /// <summary>
    /// Unauthenticated players are sent through Button_Confirm, which opens Register and closes
    /// both message dialogs, and false is returned; authenticated players get true with no UI
    /// change.
    /// </summary>
    public static bool CheckPhoneAuth()
    {
        //未手機驗證者
        if (!(CheckIsPhoneAuth()))
        {
            Button_Confirm(null);
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Same action as Button_OpenVipDetail.
    /// </summary>
    public static void Button_GuideVIP(object vObject)
    {
        GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.VIPDetail);

    }

    public static string GetRegName(int iRegID)
    {
        string _RegName = string.Empty;
        // Hall IDs 1 to 4 have fixed names; any other value, including 0 or negatives, gets the
        // hidden-hall text with the number, for example 7 gives "隱藏廳[7]".
        switch (iRegID)
        {
            case 1: _RegName = "測試廳"; break;
            case 2: _RegName = "水晶廳"; break;
            case 3: _RegName = "富豪廳"; break;
            case 4: _RegName = "尊爵廳"; break;

            default: _RegName = string.Format("隱藏廳[{0}]", iRegID); break;
        }
        return _RegName;
    }

    public static string GetGameVerPath()
    {
        // The Versions folder always sits under the "TW" language folder, unlike the other paths,
        // which use GameInfo.LangPath.
        return Application.persistentDataPath + "/Resources/TW/Versions/";
    }
    public static string GetGameVerName(string iGameName)
    {
        string _Path = string.Empty;
        // An empty name returns an empty string rather than "Ver_.res", matching the VerRes case
        // of GetGamePath.
        if (iGameName != "")
        {
            _Path = string.Format("Ver_{0}.res", iGameName);
        }
        return _Path;
    }

    public static void InGameSelectFeature(int vGameKind)
    {

        // Works as a toggle: if the selector is already open it is closed and nothing else
        // happens, otherwise it is opened for the given game kind.
        TUI_InGameSelect _InGameSelect = (TUI_InGameSelect) GameInfo.UIMgr.GetUI(eUI.InGameSelect);

        if (_InGameSelect != null)
        {
            GameInfo.UIMgr.CloseUI(eUI.InGameSelect);
            return;
        }
        else
        {
            GameInfo.UIMgr.OpenUI<int>(eUI.InGameSelect, vGameKind);
        }
    }
    public static string TransString(int iMoney)
    {
        string _Money = string.Empty;
        // Integer division drops the remainder: 25,000,000 gives "2千万", and 123,456 gives "12万".
        // The middle branch starts above 10,000, so exactly 10,000, smaller amounts and negatives
        // are printed as plain numbers.
        if (iMoney >= 10000000)
            _Money = (iMoney / 10000000).ToString() + "千万";
        else if (iMoney > 10000 && iMoney < 10000000)
            _Money = (iMoney / 10000).ToString() + "万";
        else
            _Money = iMoney.ToString();

        return _Money;
    }

    public static byte PicNumber(byte mPicNum)
    {
        // Keeps the picture number within 0 to 15; for example 17 gives 1 and 255 gives 15.
        return (byte)(mPicNum % 16);
    }

    public static string CreateSign(string message, string key)
    {
        // Both the key and the message are encoded as UTF-8, so the same text always gives the
        // same bytes on any platform.
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] keyByte = encoding.GetBytes(key);
        byte[] messageBytes = encoding.GetBytes(message);
        using (HMACSHA1 hmacsha1 = new HMACSHA1(keyByte))
        {
            // HMAC-SHA1 yields 20 bytes, which Base64 encodes as a 28-character string ending in
            // one "=" pad character; the using block disposes of the hasher once the signature is
            // returned.
            byte[] hashmessage = hmacsha1.ComputeHash(messageBytes);
            return Convert.ToBase64String(hashmessage);
        }
    }
}
#endregion
