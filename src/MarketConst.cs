/*
 * Defines the shop constants: numeric codes for item categories, payment channels, shop kinds and
 * sale status. It also holds MARKETSET, a fixed list of display entries built from rMarketSet
 * values.
 */
using UnityEngine;

public struct rMarketSet  //售表資訊
{
    public bool IsSelect; //是否選取
    public string Name;   //顯示名稱
    public int Kind;      //商品形式
    public int MarketNum; //點數數量
    public rMarketSet(bool vIsSelect, string vName, int vKind, int vMarketNum)
    {
        IsSelect = vIsSelect;
        Name = vName;
        Kind = vKind;
        MarketNum = vMarketNum;
    }
}

public static class Const_Market //卡片不同遊戲的共同設定檔
{
    public const int OPEN_MYCARD = 4000; //是否要用點卡 (外部版本系統呼叫)

    //商城商品類別
    public const int MARKET_NONE = 0;       //無
    public const int MARKET_LOGIN = 1;      //登入送
    public const int MARKET_RAFFLE = 2;     //每日消耗品(抽籤)
    public const int MARKET_ITEM = 3;       //商城道具
    public const int MARKET_MONTH = 4;      //包月
    public const int MARKET_GMONEY = 5;     //購買金幣
    public const int MARKET_DIAMOND = 6;    //購買鑽石
    public const int MARKET_APPLE = 7;      //外部版本系統呼叫
    public const int MARKET_CREDITCARD = 8;

    //商城類型
    public const int MARKET_GMONEY_IND = 101; //購買金幣-印尼
    public const int MARKET_MYCARD_IND = 102; //購買金幣-印尼

    public const int MARKET_CODAPAY = 103;
    public const int MARKET_TELKOMSEL = 104;
    public const int MARKET_XL = 105;
    public const int MARKET_INDOSAT = 106;

    public const int KIND_NONE = 0; //無
    public const int KIND_SHOP = 1; //充值
    public const int KIND_VIEW = 2; //查詢
    public const int KIND_MYCRADSHOP = 3;//充值

    public const int STATUS_NONE = 0;//無
    public const int STATUS_ONSALE = 1; //上架
    public const int STATUS_ONTIME = 2; //過期

    /// <summary>
    /// Kind uses the KIND_ codes. The MarketNum values 0, 1, 4, 5 and 6 equal MARKET_NONE,
    /// MARKET_LOGIN, MARKET_MONTH, MARKET_GMONEY and MARKET_DIAMOND, and the last entry holds 2.
    /// Because this is a static array of structs, MARKETSET[i].IsSelect can be set in place, while
    /// a copy taken into a local does not write back.
    /// </summary>
    public static rMarketSet[] MARKETSET =
    {
        new rMarketSet(false,"無",KIND_NONE,0),
        new rMarketSet(false,"登入送",KIND_NONE,1),
        new rMarketSet(false,"包月",KIND_SHOP,4),
        new rMarketSet(false,"購買金幣",KIND_SHOP,5),
        new rMarketSet(false,"購買鑽石",KIND_SHOP,6),
        new rMarketSet(false,"購買道具",KIND_SHOP,2)
    };
}
