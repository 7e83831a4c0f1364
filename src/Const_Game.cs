/*
 * Central table of compile-time constants shared across the games: numeric ids for games,
 * activities, member-data fields, objects and items, plus resource file names and folder prefixes.
 * Each numeric set is numbered on its own, so the same integer can mean different things in
 * different sets, and an int alone does not say which set it came from. The strings are relative
 * names with no leading slash, and folder values end with '/' so they join file names by plain
 * concatenation. Every member is const, so its value is copied into each compiled caller, and any
 * assembly using one must be rebuilt after a value changes.
 */
using System;
using UnityEngine;

public static class Const_Game
{
    /// <summary>
    /// Nested class inheriting the global eGameKind; inside Const_Game the bare name eGameKind now
    /// means this nested class, and outside it callers reach it as Const_Game.eGameKind.
    /// </summary>
    public class eGameKind : global::eGameKind { }
    public const int KEY = 0;
    // Sprite name that draws nothing (the niu niu countdown once it runs out).
    public const string CommBlank = "";

    //GameId
    public const int GAME_NONE = 0;            //無
    /// <summary>
    /// Ids 0–3 name non-game areas (lobby, player data, coins) rather than playable games.
    /// </summary>
    public const int GAME_LOBBY = 1;           //大廳
    public const int GAME_DATA = 2;            //玩家資料
    public const int GAME_COIN = 3;            //代幣

    /// <summary>
    /// Table and arcade games occupy 10–24 with 11 unused; slots are 110–125, small games 201–203,
    /// the slot list 254 and video 999.
    /// </summary>
    public const int GAME_BLACKJACK = 10;        //撲克21點
    public const int GAME_SICBO = 12;            //骰寶
    public const int GAME_NIUNIU = 13;           //牛牛(三公)
    public const int GAME_LUCKYCARD = 14;        //刮刮樂
    public const int GAME_REDDOG = 15;           //紅狗對決
    public const int GAME_BINGO = 16;            //賓果賓果
    public const int GAME_PUSHDOTS = 17;         //推幣機
    public const int GAME_MAHJONG = 18;          //免費麻將
    public const int GAME_SPORTGAME = 19;        //機械運動神經
    public const int GAME_HORSERACE = 20;        //骏马奔腾
    public const int GAME_COWCOWTABLE = 21;      //奔跑吧
    public const int GAME_GRABBANKERCOW = 22;
    public const int GAME_BACCARAT = 23;         //百家乐
    public const int GAME_DTFIGHT = 24;          // 龙虎红黑大战

    /// <summary>
    /// Slot game ids run without gaps from 110 to 125, sixteen ids in all.
    /// </summary>
    public const int GAME_HERO = 110;            //神灯
    public const int GAME_GIBOW = 111;           //摩艾石
    public const int GAME_FRUIT = 112;           //火烧水
    public const int GAME_OCEAN = 113;           //海洋传说
    public const int GAME_TSGS = 114;            //东京甜姐
    public const int GAME_FLOWER = 115;          //花开富贵
    public const int GAME_TRRESURE = 116;        //宝石谜境
    public const int GAME_MYTH = 117;            //英雄神话
    public const int GAME_SOUTH = 118;           //环游世界
    public const int GAME_SANGO = 119;           //金猪报喜/三国争霸
    public const int GAME_JOKER = 120;           //神偷29號
    public const int GAME_HULA = 121;            //葫芦娃娃
    public const int GAME_SKYSON = 122;          //天空与海的女儿
    public const int GAME_MOWCOW = 123;          //哞哞牧场
    public const int GAME_ISLAND = 124;          //龙珠复刻
    public const int GAME_JUMBOWIN = 125;        //至尊龍
    // The select screen's names of the slot ids.
    public const int HERO_SLOTGAME = GAME_HERO;
    /// <summary>
    /// Each *_SLOTGAME alias has the same value as its GAME_ id, so changing a GAME_ id moves the
    /// alias with it; using an alias and its GAME_ id as two case labels in one switch is a
    /// duplicate-label compile error.
    /// </summary>
    public const int GIBOW_SLOTGAME = GAME_GIBOW;
    public const int FRUIT_SLOTGAME = GAME_FRUIT;
    public const int OCEAN_SLOTGAME = GAME_OCEAN;
    public const int TSGIRLS_SLOTGAME = GAME_TSGS;
    public const int FLOWER_SLOTGAME = GAME_FLOWER;
    public const int TREASURE_SLOTGAME = GAME_TRRESURE;
    public const int MYTH_SLOTGAME = GAME_MYTH;
    public const int SOUTH_SLOTGAME = GAME_SOUTH;
    public const int SANGO_SLOTGAME = GAME_SANGO;
    public const int JOKER_SLOTGAME = GAME_JOKER;
    public const int HULA_SLOTGAME = GAME_HULA;
    public const int SKYSON_SLOTGAME = GAME_SKYSON;
    public const int MOWCOW_SLOTGAME = GAME_MOWCOW;
    public const int ISLAND_SLOTGAME = GAME_ISLAND;
    public const int JUMBO_SLOTGAME = GAME_JUMBOWIN;

    /// <summary>
    /// Small-game ids sit in their own block, 201 to 203.
    /// </summary>
    public const int GAME_LITTLEGAMELIST = 201;  //小游戏幸運天平
    public const int GAME_ASKGOD = 202;          //请问河神
    public const int GAME_BASKETBALL = 203;      //幸運籃球

    public const int GAME_SLOTLIST = 254;        //老虎機

    /// <summary>
    /// 999 is also the value of Item_MODE, so game and item ids cannot be told apart by value
    /// alone.
    /// </summary>
    public const int GAME_VIDEO = 999;           //影片

    /// <summary>
    /// Activity ids are a separate numbering that overlaps the game ids, e.g. 12 is both Act_NN and
    /// GAME_SICBO; 2–5 and 28 are not defined.
    /// </summary>
    public const int Act_SevenDay = 1;          //七日儲值獎勵
    public const int Act_DiaFruitNight = 6;      //鑽石水果之夜
    public const int Act_FruitNight = 7;         //水火之夜
    public const int Act_HeroNight = 8;          //神燈之夜
    public const int Act_BlackJack = 9;          //撲克21點
    public const int Act_ViewProduct = 10;       //補助抽獎
    public const int Act_OCNight = 11;           //海洋派對
    public const int Act_NN = 12;                //牛牛
    public const int Act_TunShih = 13;           //天狮降临
    public const int Act_AB = 14;                //火烧水
    public const int Act_FruitWinMoney = 15;     //火烧水 - 中奖倍率1000倍游戏
    public const int Act_FruitAllPic = 16;       //火烧水 - 3个水果
    public const int Act_FruitSlot5_1 = 17;      //火烧水 - 5Line
    public const int Act_Nangoku = 18;           //南国Party
    public const int Act_Flower = 19;            //花开富贵
    public const int Act_BJSpecial = 20;         //龙虎限定
    public const int Act_OCOM = 21;              //海洋电子对战
    public const int Act_JokerSlot = 22;         //JokerSlot
    public const int Act_InterfaceMoney = 23;    //界面功能点新获得一堆金币动作
    public const int Act_Tenz = 24;              //东京甜姐
    public const int Act_Horese = 25;            //骏马奔腾活动
    public const int Act_MJ = 26;                //免费麻将
    public const int Act_TrunSlot = 27;          //天狮新降临(刮刮)
    public const int Act_ViewProductToken = 29;  //公测累天抽
    public const int Act_ViewProductToken1 = 30; //公测累天抽
    public const int Act_ViewProductToken2 = 31; //公测累天抽
    
    //MemberData Type
    public const int MU_NONE = 0;                   //NONE
    /// <summary>
    /// Member-data field ids mostly count up from 0 to 83; the values 42, 47, 51 and 58–61 missing
    /// from this run are the ids of stat fields defined further down, and 71–74, 77–79, 81 and 82
    /// are unused.
    /// </summary>
    public const int MU_MANBASE = 1;                //主角資料
    public const int MU_ManID = 2;                  //帳號ID
    public const int MU_PlayerID = 3;               //主角ID
    public const int MU_GMoney = 4;                 //代幣
    public const int MU_NICKNAME = 5;               //暱稱
    public const int MU_LEVEL = 6;                  //等級
    public const int MU_EXP = 7;                    //經驗
    public const int MU_VIPLEVEL = 8;               //VIP等級
    public const int MU_MoneyPoint = 9;             //金幣卡                
    public const int MU_MarketingPoint = 10;        //行銷卡                
    public const int MU_SHOWMONEYTIME = 11;
    public const int MU_ItemData = 12;
    public const int MU_SLOT_OBJMARK = 13;
    public const int MU_Slot_ObjTimeMode = 14;
    public const int MU_Slot_ObjTimeExp = 15;
    public const int MU_Week_MaxGmoney = 16;        //週資料
    public const int MU_Week_GMoneyInCome = 17;     //週資料
    public const int MU_SaveTable = 18;
    public const int MU_FBID = 19;                  //Facebook帳號
    public const int MU_GoodFriendNum = 20;         //好友數量 Effort
    public const int MU_InviteFriendNum = 21;       //邀請好友     Effort
    public const int MU_MaxGMoney = 22;             //最高代币      Effort
    public const int MU_EffortProperty1 = 23;       //成就記錄1
    public const int MU_MonthTime = 24;             //成就 
    public const int MU_KeepLogInKind = 25;        //連續登入獎勵
    public const int MU_KeepLogInCount = 26;
    public const int MU_KeepLogInDay = 27;
    public const int MU_HeadID = 28;                 //頭貼編號
    public const int MU_PlayerProperty = 29;         //玩家屬性
    public const int MU_ViewProduct = 30;            //補助抽獎
    public const int MU_ShowMeMoneyCount = 31;       //應急獎
    public const int MU_ForeverMark = 32;            //永久記錄
    public const int MU_TransferMoney = 33;          //今日轉幣次數
    public const int MU_TodayMark = 34;              //每日記錄
    public const int MU_StoredValue = 35;            //累積儲值
    public const int MU_MonthTime_B = 36;            //寶箱時間
    public const int MU_OnLineTime = 37;             //線上抽獎
    public const int MU_ApplePay = 38;               //iOS購物ApplePay
    public const int MU_GooglePay = 39;              //Android購物GooglePay
    public const int MU_SaveTable2 = 40;             //FruitSlot
    public const int MU_FirstStoredMark = 41;        //首次儲值狀態
    public const int MU_MuteTime = 43;               //禁言時間
    public const int MU_BigStoredTime = 44;          //單筆儲值時間戳
    public const int MU_TransferLimitMoney = 45;     //轉幣次數
    public const int MU_StoredLevel = 46;            //累積儲值等級
    public const int MU_SouthSlotObj = 48;           //南國PARTY
    public const int MU_SaveTableTime = 49;          //SlotLine資料
    public const int MU_SaveTableTime2 = 50;         //SlotLine資料
    public const int MU_JokerSlot_ObjMark = 52;
    public const int MU_SlotSetMark = 53;            //九宮格設定
    public const int MU_SlaveData = 54;              //下線
    public const int MU_MasterID = 55;               //上線
    public const int MU_TransferLimitTime = 56;      //轉幣時間戳
    public const int MU_Createtime = 57;             //註冊時間
    public const int MU_TenzSlotMark = 62;           //東京甜姐
    public const int MU_SlotPresonSetReg2 = 63;      //水火之夜賭注紀錄
    public const int MU_SlotPresonSetReg3 = 64;      //橫式及水果
    public const int MU_SlotPresonSetReg4 = 65;      //南國
    public const int MU_SlotPresonSetReg5 = 66;
    public const int MU_LoginTrunSlotTime = 67;      //登入天狮時間
    public const int MU_ViewProductTokenSource = 68; //公測業配來源
    public const int MU_ActLimitCycle = 69;          //活動限時獎池
    public const int MU_CowKing_ObjMark = 70;        //奔跑吧累積轉數
    public const int MU_SMoney = 75;                 //保險箱金幣
    public const int MU_JumboWinRecord = 76;         //至尊龍錄策略
    public const int MU_PicID = 80;                  //圖檔ID
    public const int MU_StrongBoxMoney = 83;         //保險箱金錢
    
    /// <summary>
    /// Per-game stat ids mostly step by ten from 341, but 400, 42, 47, 51, 452 and 621 break the
    /// pattern, so a new id has to be checked against every MU_ value, not just its neighbours; all
    /// values shown are distinct.
    /// </summary>
    public const int MU_Hero_Play = 341;            //神灯玩了幾次
    public const int MU_Hero_Win = 351;             //神灯赢了幾次
    public const int MU_Hero_Bonus = 361;           //神灯拉霸赢几次
    public const int MU_Hero_WinWuDe = 371;         //神灯无敌赢取
    public const int MU_Hero_WinCrazyWuDe = 381;    //神灯无敌的疯狂赢取
    public const int MU_Hero_LoseWuDe = 391;        //神灯无敌赢落败次数
    /// <summary>
    /// Uses 400; the next step of ten, 401, is MU_Fruit1_Play.
    /// </summary>
    public const int MU_Hero_LoseCrazyWuDe = 400;   //神灯无敌的疯狂落败

    public const int MU_Fruit1_Play = 401;          //火烧玩了几次
    /// <summary>
    /// 42 falls in the low member-data range, where the base ids skip from 41 to 43.
    /// </summary>
    public const int MU_Fruit1_Win = 42;            //火烧赢了几次
    public const int MU_Fruit1_Fruit = 443;         //火烧水果赢取
    public const int MU_Fruit1_BAR = 444;           //火烧Bar赢取
    public const int MU_Fruit1_Seven = 445;         //火烧水七赢取
    public const int MU_Fruit1_Diamond = 446;       //火烧灭火赢了几次
    /// <summary>
    /// 47 fills the gap between MU_StoredLevel 46 and MU_SouthSlotObj 48.
    /// </summary>
    public const int MU_Fruit1_RT = 47;             //火烧水转转赢了几次
    public const int MU_Fruit1_Rush = 488;          //火烧水冲动赢几次

    public const int MU_Fruit2_Play = 491;          //水火玩了几次
    public const int MU_Fruit2_Win = 501;           //水火赢了几次
    /// <summary>
    /// 51 fills the gap between MU_SaveTableTime2 50 and MU_JokerSlot_ObjMark 52.
    /// </summary>
    public const int MU_Fruit2_Fruit = 51;          //水火水果赢取
    /// <summary>
    /// 452 lies inside the Fruit1 block, between 446 and 488, not next to the other Fruit2 ids.
    /// </summary>
    public const int MU_Fruit2_BAR = 452;           //水火Bar赢取
    public const int MU_Fruit2_Seven = 531;         //水火七赢取
    public const int MU_Fruit2_Diamond = 541;       //水火钻石赢几次
    public const int MU_Fruit2_Specail = 551;       //水火特别钻石赢取
    public const int MU_Fruit2_SuperSpecail = 561;  //水火超级钻石赢几次
    public const int MU_Fruit2_Rush = 571;          //水火冲动赢几次

    /// <summary>
    /// 58–61 fill the gap between MU_Createtime 57 and MU_TenzSlotMark 62.
    /// </summary>
    public const int MU_EffortMark = 58;            //成就記錄
    public const int MU_BankruptCount = 59;         //破產救助次數
    public const int MU_LuckHP = 60;                //活動相關價碼試算
    public const int MU_LuckHPTime = 61;            //活動相關價碼試算
    /// <summary>
    /// 621 sits just below the 21-point block that starts at 631.
    /// </summary>
    public const int MU_ExtraLuckHP = 621;

    /// <summary>
    /// The 21-point stat ids step by ten from 631 to 701.
    /// </summary>
    public const int MU_BJ_Play = 631;              //21點玩了幾次
    public const int MU_BJ_WinCount = 641;          //21點赢几次
    public const int MU_BJ_AddWinMoney = 651;       //21点奖池奖励
    public const int MU_BJ_Bomb = 661;              //21点Bomb赢取
    public const int MU_BJ_BlackJack = 671;         //21点BlackJack赢取
    public const int MU_BJ_FiveCards = 681;         //21点FiveCards赢取
    public const int MU_BJ_Three7 = 691;            //21点Three7赢取
    public const int MU_BJ_AccWin = 701;            //21点连胜赢取

    /// <summary>
    /// Head-count and baccarat ids continue the step of ten from 711 to 801, and sic bo follows
    /// from 811 to 851.
    /// </summary>
    public const int MU_HeadCount = 711;            //头像数量
    public const int MU_BaccaratCount = 721;        //百家乐转数
    public const int MU_BaccaratBetBanker = 731;    //百家乐+赌庄次数
    public const int MU_BaccaratBetPlayer = 741;    //百家乐+赌玩家次数
    public const int MU_BaccaratBetPair = 751;      //百家乐+赌对奖次数
    public const int MU_BaccaratBetSame = 761;      //百家乐+赌点点通
    public const int MU_BaccaratWinMoneyCount = 771;//百家乐赢取次数
    public const int MU_BaccaratWinMoney = 781;     //百家乐赢取多少钱
    public const int MU_BaccaratAccCount = 791;     //百家乐连赢次数
    public const int MU_BaccaratLoseMoney = 801;    //百家乐输掉的钱

    public const int MU_SicBo_Count = 811;          //骰宝转数
    public const int MU_SicBo_WinMoney = 821;       //骰宝赢取多少钱
    public const int MU_SicBo_Special = 831;        //骰宝大小单双赢取次数
    public const int MU_SicBo_Leopard = 841;        //骰宝区赢取次数
    public const int MU_SicBo_WinCount = 851;       //骰宝赢取次数


    //Language
    public const string LANG_TW = "TW/";         //TW語系
    /// <summary>
    /// Language prefixes end with '/', like the folder paths, so they join a file name directly,
    /// e.g. LANG_EN + FILE_LANGUAGE gives "EN/Language.txt".
    /// </summary>
    public const string LANG_EN = "EN/";         //EN語系

    //--Resources--//
    public const string FILE_VER_GAME = "Ver_Game.res";                //File-版控
    /// <summary>
    /// One version file name per area or game; these use the .res extension while the data files
    /// below use .txt.
    /// </summary>
    public const string FILE_VER_DATA = "Ver_Data.res";                //File-版控
    public const string FILE_VER_LOBBY = "Ver_Lobby.res";              //File-版控
    public const string FILE_VER_HEROSLOT = "Ver_HeroSlot.res";        //File-版控
    public const string FILE_VER_GIBOWSLOT = "Ver_GibowSlot.res";      //File-版控
    public const string FILE_VER_FRUITSLOT = "Ver_FruitSlot.res";      //File-版控
    public const string FILE_VER_FLOWERSLOT = "Ver_FlowerSlot.res";    //File-版控
    public const string FILE_VER_BLACKJACK = "Ver_BlackJack.res";      //File-版控
    public const string FILE_VER_BACCARAT = "Ver_Baccarat.res";        //File-版控
    public const string FILE_VER_SICBO = "Ver_SicBo.res";              //File-版控
    public const string FILE_VER_OCEANSLOT = "Ver_OceanSlot.res";      //File-版控
    public const string FILE_VER_NIUNIU = "Ver_NiuNiu.res";            //File-版控
    public const string FILE_VER_TSGSSLOT = "Ver_TsGsSlot.res";        //File-版控
    /// <summary>
    /// The lucky card game's version file uses the Scratch name, matching Path_LuckyCard
    /// "Games/Scratch/".
    /// </summary>
    public const string FILE_VER_LUCKYCARD = "Ver_Scratch.res";        //File-版控
    public const string FILE_VER_TREASURESLOT = "Ver_TreasureSlot.res";//File-版控
    public const string FILE_VER_REDDOG = "Ver_RedDog.res";            //File-版控
    public const string FILE_VER_MYTHSLOT = "Ver_MythSlot.res";        //File-版控
    public const string FILE_VER_BINGO = "Ver_Bingo.res";              //File-版控
    public const string FILE_VER_SANGOSLOT = "Ver_SanGoSlot.res";      //File-版控
    public const string FILE_VER_SOUTHSLOT = "Ver_SouthSlot.res";      //File-版控
    public const string FILE_VER_PUSHDOTS = "Ver_PushDots.res";        //File-版控
    public const string FILE_VER_JOKERSLOT = "Ver_JokerSlot.res";      //File-版控
    public const string FILE_VER_MAHJONG = "Ver_Mahjong.res";          //File-版控
    public const string FILE_VER_HULASLOT = "Ver_HulaSlot.res";        //File-版控
    public const string FILE_VER_SPORTGAME = "Ver_SportGame.res";      //File-版控
    public const string FILE_VER_SKYSONSLOT = "Ver_SkySonSlot.res";    //File-版控
    public const string FILE_VER_HORSERACE = "Ver_HorseRace.res";      //File-版控
    public const string FILE_VER_ASKGOD = "Ver_AskGod.res";            //File-版控
    public const string FILE_VER_LITTLEGAMELIST = "Ver_LittleGameList.res";   //File-版控
    public const string FILE_VER_BASKETBALL = "Ver_Basketball.res";    //File-版控
    public const string FILE_VER_MOWCOWSLOT = "Ver_MowCowSlot.res";    //File-版控
    public const string FILE_VER_ISLANDSLOT = "Ver_IslandSlot.res";    //File-版控
    public const string FILE_VER_COWCOWTABLE = "Ver_CowCowTable.res";  //File-版控
    public const string FILE_VER_GRABBANKERCOW = "Ver_GrabBankerCow.res";            //File-版控
    public const string FILE_VER_DTFight = "Ver_DTFight.res";          //File-版控
    public const string FILE_VER_JumboWin = "Ver_JumboWin.res";          //File-版控

    //--Resources--//
    public const string FILE_HTTP = "HTTP.txt";     //File-伺服器處理
    /// <summary>
    /// The file name is HTTPR.txt, not HTTPD.txt as the constant name reads.
    /// </summary>
    public const string FILE_HTTPD = "HTTPR.txt";     //File-遠端伺服器處理
    public const string FILE_ACCOUNT = "Account.txt";     //File-用戶註冊資料
    public const string FILE_LOG = "Log.txt";             //File-後台錯誤顯示
    public const string FILE_SAVE = "Save.txt";             //File-儲存資料
    public const string FILE_SETTING = "Setting.txt";         //File-設定資料
    public const string FILE_PRIZERECORD = "PrizeRecords.txt";     //File-領取紀錄
    public const string FILE_EXCHANGECORD = "ExchangeRecord.txt";     //File-兌換紀錄
    public const string FILE_ChatList = "ChatList.txt";     //File-留言板資訊
    public const string FILE_GAMENEWS = "GameNews.txt";     //File-公告訊息
    public const string FILE_NOTIFIID = "NotifiID.txt";     //File-推播功能
    public const string FILE_NOTIFIRoule = "NotifiRoule.txt";     //File-推播功能         
    public const string FILE_BUNDLECHECK = "BundleCheck.txt";     //File-Bundle比對檔
    public const string FILE_LANGUAGE = "Language.txt";     //File-Language File
    public const string FILE_TRANSRECORD = "TransRecord.txt";    //File-轉帳金額記錄
    public const string FILE_PROMOTIONCODE = "PromotionCode.txt";  //File-廣關碼
    public const string FILE_PROMOTIONURL = "PromotionUrl.txt";  //File-廣關碼

    /// <summary>
    /// Each Path_ value ends with '/', so Path_Versions + FILE_VER_GAME yields
    /// "Versions/Ver_Game.res", and Path_Lobby + Path_Atlas yields "Lobby/Atlas/".
    /// </summary>
    public const string Path_Resources = "Resources/";     //Res
    public const string Path_Assets = "Assets/";         //Asseta Node
    public const string Path_UI = "UI/";                 //UI Node
    public const string Path_UploadAssets = "UploadAssets/";               //上傳下載2分法判斷
    public const string Path_DownloadAssets = "DownloadAssets/";           //上傳下載2分法判斷
    public const string Path_StreamingAssets = "StreamingAssets/";
    public const string Path_Log = "Log/";      //本地Log檔儲存路徑
    
    public const string Path_Versions = "Versions/";
    public const string Path_Lobby = "Lobby/";
    public const string Path_HeroSlot = "Games/HeroSlot/";
    public const string Path_GibowSlot = "Games/GibowSlot/";
    public const string Path_FruitSlot = "Games/FruitSlot/";
    public const string Path_BlackJack = "Games/BlackJack/";
    public const string Path_Baccarat = "Games/Baccarat/";
    public const string Path_OceanSlot = "Games/OceanSlot/";
    /// <summary>
    /// The folder is named TSGirlsSlot although the constant says TSGs.
    /// </summary>
    public const string Path_TSGsSlot = "Games/TSGirlsSlot/";
    public const string Path_FlowerSlot = "Games/FlowerSlot/";
    public const string Path_LuckyCard = "Games/Scratch/";
    public const string Path_RedDog = "Games/RedDog/";
    public const string Path_TreasureSlot = "Games/TreasureSlot/";
    public const string Path_MythSlot = "Games/MythSlot/";
    public const string Path_Bingo = "Games/Bingo/";

    /// <summary>
    /// Nested under the lobby folder, so it equals Path_Lobby + "Exchange/".
    /// </summary>
    public const string Path_Exchange = "Lobby/Exchange/";

    public const string Path_SanGoSlot = "Games/SanGoSlot/";
    public const string Path_SouthSlot = "Games/SouthSlot/";
    public const string Path_Mahjong = "Games/Mahjong/";
    public const string Path_SportGame = "Games/SportGame/";
    public const string Path_MowCowSlot = "Games/MowCowSlot/";
    public const string Path_IslandSlot = "Games/IslandSlot/";
    public const string Path_JumboWinSlot = "Games/JumboWinSlot/";
    public const string Path_CowCowTable = "Games/CowCowTable/";
    public const string Path_GrabBankerCow = "Games/GrabBankerCow/";
    public const string Path_DTFight = "Games/DTFight/";

    //Download Path
    public const string Path_Datas = "Datas/";
    public const string Path_Mats = "Mats/";
    public const string Path_Spine = "Spine/";
    public const string Path_Pets = "Pets/";
    /// <summary>
    /// Two movie folders under Movies/, differing only in the 256 or 512 suffix.
    /// </summary>
    public const string Path_Movie_256 = "Movies/Movie_256/";
    public const string Path_Movie_512 = "Movies/Movie_512/";
    public const string Path_Audios = "Audios/";
    public const string Path_UIs = "UIs/";
    /// <summary>
    /// The UIs/ subfolders repeat the parent prefix, so Path_UIs_Effects equals Path_UIs +
    /// "Effects/".
    /// </summary>
    public const string Path_UIs_Effects = "UIs/Effects/";
    public const string Path_UIs_Items = "UIs/Items/";
    public const string Path_UIs_Panels = "UIs/Panels/";
    public const string Path_UIs_Spine = "UIs/Spine/";
    /// <summary>
    /// Lower-case, unlike the other download folder names.
    /// </summary>
    public const string Path_Words = "words/";
    public const string Path_ScreenShot = "ScreenShot/";

    public const string Path_Save = "Save/";
    public const string Path_SicBo = "Games/SicBo/";
    public const string Path_NiuNiu = "Games/NiuNiu/";
    public const string Path_PushDots = "Games/PushDots/";
    public const string Path_JokerSlot = "Games/JokerSlot/";
    public const string Path_HulaSlot = "Games/HulaSlot/";
    public const string Path_SkySonSlot = "Games/SkySonSlot/";
    public const string Path_HorseRace = "Games/HorseRace/";
    public const string Path_AskGod = "Games/AskGod/";
    public const string Path_LittleGameList = "Games/LittleGameList/";
    public const string Path_Basketball = "Games/Basketball/";

    /// <summary>
    /// Lower-case "games/", unlike the "Games/" prefix of the per-game paths; on a case-sensitive
    /// file system these are different folders.
    /// </summary>
    public const string Path_Game = "games/";

    //Atlas
    public const string Path_Atlas = "Atlas/";         //Atlas Node
    /// <summary>
    /// Starts with a hyphen and has no slash, so it reads as a suffix to a name rather than a
    /// folder.
    /// </summary>
    public const string AtlasData = "-Atlas";

    //Object
    //-----------------------------------------------
    //-Reserve ID 1~40000
    public const int Obj_GMoney = 41002;             //代幣
    /// <summary>
    /// 41003 comes right after Obj_GMoney and, like it, lies above the reserved 1–40000 range.
    /// </summary>
    public const int Obj_SMoney = 41003;             //保險箱金幣

    //-----------------------------------------------
    //Item(通用)
    public const int Item_Common = 0;               //通用
    /// <summary>
    /// The common item ids are 0 and 1, well below the game-specific item ids.
    /// </summary>
    public const int Item_All = 1;                  //通用包括播種
    //Item(Specifie)
    public const int Item_Hero = 110;               //神燈
    /// <summary>
    /// The specific item ids reuse the slot game ids: 110, 111 and 112 equal GAME_HERO, GAME_GIBOW
    /// and GAME_FRUIT.
    /// </summary>
    public const int Item_Gibow = 111;              //摩艾石
    public const int Item_Fruit = 112;              //火燒水
    public const int Item_EXP = 998;                //經驗值
    /// <summary>
    /// 999 equals GAME_VIDEO; the two belong to different id sets.
    /// </summary>
    public const int Item_MODE = 999;                //Auto Mode
}
