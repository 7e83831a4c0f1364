using UnityEngine;

/// <summary>
/// A plain name and symbol pair. As a struct it is copied on assignment, so editing a copy does not
/// change the stored entry.
/// </summary>
public struct rSymbol
{
    public string Name;
    public string Symbol;

    public rSymbol(string vName, string vSymbol)
    {
        Name = vName;
        Symbol = vSymbol;
    }
}

/// <summary>
/// 個人中心的 Struct
/// </summary>
public struct rPerson
{
    public string ColorCode;   //item的色碼
    public string Title;       //Item的标题
    public string Text;        //item的文字內容
    public long Value;         //item的數值
    public string IconName;    //item的圖示
    public ePerson Kind;

    public rPerson(string vColorCode, string vTitle, string vText, long vValue, string vIconName, ePerson vKind)
    {
        ColorCode = vColorCode;
        Title = vTitle;
        Text = vText;
        Value = vValue;
        IconName = vIconName;
        Kind = vKind;
    }
}

/// <summary>
/// 幸綮物品的 Struct
/// </summary>
public struct rLuckyItem
{
    /// <summary>
    /// As a struct, changing IsSelect on a copy taken from an array or list leaves the stored item
    /// unchanged. Write the item back after editing it.
    /// </summary>
    public bool IsSelect;           //判断用来选取物品的
    public int Num;                 //Item编号
    public string Name;             //Item名称
    public string Text;             //Item内容
    public string IconName;         //Item图示
    public string ModelName;        //Item模型
    public ushort EvolutionItem;   //可进行进化的材料数量
    public ushort EvolutionNum;    //进化材料项目
    /// <summary>
    /// Levels are bytes, so they stay within 0 to 255.
    /// </summary>
    public byte NowLevel;           //目前等级
    public byte TopLevel;           //最高等级

    public rLuckyItem(bool vIsSelect, int vNum, string vName, string vText, string vIconName, string vModelName, ushort vEvolutionItem, ushort vEvolutionNum, byte vNowLevel, byte vTopLevel)
    {
        IsSelect = vIsSelect;
        Num = vNum;
        Name = vName;
        Text = vText;
        IconName = vIconName;
        ModelName = vModelName;
        EvolutionItem = vEvolutionItem;
        EvolutionNum = vEvolutionNum;
        NowLevel = vNowLevel;
        TopLevel = vTopLevel;
    }
}

/// <summary>
/// 排行物品的 Struct
/// </summary>
public struct rRankItem
{
    public bool IsSelect;       //判断用来选取物品的
    public string Name;         //名称
    public string Info;         //Item简介
    public ushort AcivityNum;  //活跃数字
    public ushort RankNum;     //排行数字

    public rRankItem(bool vIsSelect, string vName, string vInfo, ushort vAcivityNum, ushort vRankNum)
    {
        IsSelect = vIsSelect;
        Name = vName;
        Info = vInfo;
        AcivityNum = vAcivityNum;
        RankNum = vRankNum;
    }
}

/// <summary>
/// 聊天室的 Sturct
/// </summary>
public struct rChat
{
    public OUIChat Chat;    //聊天室的窗口
    /// <summary>
    /// Kind selects the window: 0, 1, 2 or 3 as listed. Other values match none of these.
    /// </summary>
    public int Kind;        //用来判别聊天室哪一个Clone=0世界=1系统=2私聊=3
    public int PlayerID;    //玩家ID
    public string Name;     //玩家暱称
    public bool Open;       //窗口开启

    /// <summary>
    /// A chat window starts closed unless vOpen says otherwise.
    /// </summary>
    public rChat(OUIChat vChat, int vKind, int vPlayerID = 0, string vName = "", bool vOpen = false)
    {
        Chat = vChat;
        Kind = vKind;
        PlayerID = vPlayerID;
        Name = vName;
        Open = vOpen;
    }
}

/// <summary>
/// 聊天室的 ESC Struct
/// </summary>
public struct rChatItem
{
    public bool IsSystem;       //用来区分是否为系统消息
    public int PlayerID1;       //玩家1号
    public int PlayerID2;       //玩家2号

    public string Name1;        //玩家1号暱称
    public string Name2;        //玩家2号暱称
    public string Text;         //聊天内容
    public int ShowKind;        //显示种类,用来判断Clone窗口还是系统窗口
    public byte ChannelID;       //聊天频道
    public ushort VIPLevel;       //玩家VIP等级

    /// <summary>
    /// VIPLevel defaults to 0 when the caller does not pass it.
    /// </summary>
    public rChatItem(bool vIsSystem, int vPlayerID1, int vPlayerID2, string vName1, string vName2, string vText, int vShowKind, byte vChannelID, ushort vVIPLevel = 0)
    {
        IsSystem = vIsSystem;
        PlayerID1 = vPlayerID1;
        PlayerID2 = vPlayerID2;
        Name1 = vName1;
        Name2 = vName2;
        Text = vText;
        ShowKind = vShowKind;
        ChannelID = vChannelID;
        VIPLevel = vVIPLevel;
    }
}

/// <summary>
/// UI聊天室的 Struct
/// </summary>
public struct rUIChatItem
{
    public byte Kind;       //种类
    public int PlayerID;    //玩家ID
    public string Name;     //玩家暱称
    public string Text;     //聊天内容

    public rUIChatItem(byte vKind, int vPlayerID, string vName, string vText)
    {
        Kind = vKind;
        PlayerID = vPlayerID;
        Name = vName;
        Text = vText;
    }
}

/// <summary>
/// 跑马灯的 Struct
/// </summary>
public struct rMarqueeItem
{
    public string Text;     //文本内容

    public rMarqueeItem(string vText)
    {
        Text = vText;
    }
}

/// <summary>
/// 选取玩家的聊天室 Struct
/// </summary>
public struct rChatPlayerItem
{
    public bool IsSelect;   //个人圖示是否按下
    public int PlayerID;    //玩家ID
    public ushort HeadID;   //头像
    public string Name;     //玩家暱称
    public bool IsReddog;   //玩家移动過来

    public rChatPlayerItem(bool vIsSelect, int vPlayerID, ushort vHeadID, string vName, bool vIsReddog)
    {
        IsSelect = vIsSelect;
        PlayerID = vPlayerID;
        HeadID = vHeadID;
        Name = vName;
        IsReddog = vIsReddog;
    }
}

/// <summary>
/// 大厅版本检查 Struct
/// </summary>
public struct rCheckBundle
{
    public byte CheckStage;       //通过check之后,开始下载的版本

    public rCheckBundle(byte vCheckStage)
    {
        CheckStage = vCheckStage;
    }

}

/// <summary>
/// 变更场景 Struct
/// </summary>
public struct rChangeHallData
{
    public int GameKind;        //游戏类型
    /// <summary>
    /// The event to raise for the hall change is carried together with the target game kind and
    /// server IP.
    /// </summary>
    public OnUIClickEvent ChangeHallEvent;
    public string ToServerIP;   //目标Server IP

    public rChangeHallData(int vGameKind, OnUIClickEvent vChangeHallEvent, string vToServerIP)
    {
        GameKind = vGameKind;
        ChangeHallEvent = vChangeHallEvent;
        ToServerIP = vToServerIP;
    }
}

/// <summary>
/// 万用语系的 Struct
/// </summary>
public struct rLanguageData
{
    public byte LangKind;       //语系种类

    public rLanguageData(byte vLangKind)
    {
        LangKind = vLangKind;
    }
}


/// <summary>
/// 转帐记录的 Struct
/// </summary>
public struct rTransRecord
{
    public string PlayerName;       //玩家名称

    public rTransRecord(string vPlayerName)
    {
        PlayerName = vPlayerName;
    }
}


/// <summary>
/// 通用动态资料的 Struct
/// </summary>
public class rCommonInfo
{
    public string[] ButtonName;             //button名称
    public int InfoDataNum;                 //资料数量
    public int SwitchPage;                  //开启某个页面

    /// <summary>
    /// ButtonName is stored by reference, so later changes to the caller's array show through this
    /// object.
    /// </summary>
    public rCommonInfo(string[] vButtonName, int vInfoDataNum, int vSwitchPage = 0)
    {
        ButtonName = vButtonName;
        InfoDataNum = vInfoDataNum;
        // A requested page beyond the number of buttons falls back to page 0. A value equal to
        // ButtonName.Length is kept. Negative values are not clamped. ButtonName must not be null,
        // or reading Length throws.
        if (vSwitchPage > ButtonName.Length)
        {
            vSwitchPage = 0;
        }
        SwitchPage = vSwitchPage;
    }
}

/// <summary>
/// 百人场的桌子管理
/// </summary>
public class rHundredTable
{
    public eHundredTable GameKind;       //游戏种类
    public byte Kind;                   //桌子种类
    public rHundredTableData[] TableData;   //桌子资料
    public rHundredTable()
    {

    }
}

/// <summary>
/// 百人场的桌子资料
/// </summary>
public class rHundredTableData
{
    public byte TableID;                        //桌子ID
    public int LimitMinCoin;                   //本桌最低带入筹码额度
    public bool[][] IsWin;                      //盘面是否各赢钱

    /// <summary>
    /// TableID and LimitMinCoin start at 0. GameKind, Kind and TableData on rHundredTable are not
    /// initialised there, so TableData stays null until assigned.
    /// </summary>
    public rHundredTableData()
    {
        TableID = 0;
        LimitMinCoin = 0;
        // Every table gets a fixed 12 by 4 grid of win flags at construction, all false, so
        // readers can index IsWin[0..11][0..3] without null checks.
        IsWin = new bool[12][];
        for (int i = 0; i < IsWin.Length; i++)
        {
            IsWin[i] = new bool[4];
        }
    }
}


/// <summary>
/// 会员绑定庄家
/// </summary>
public class rPlayerBindBanker
{
    public string ID;             //庄家ID
    public string PlayerID;       //玩家ID
    public string NickName;       //玩家呢称
    public string Banker;         //庄家
    public string BankerName;     //庄家名字
    public string BankerNum;      //庄家微信绑定的代理号
    /// <summary>
    /// HaveData is the flag to check before using the other fields, which all start as null.
    /// </summary>
    public bool HaveData;         //是否是有效的数据
    public rPlayerBindBanker()
    {
        
    }
}

/// <summary>
/// 打开webview需要的数据集合
/// </summary>
public class rWebviewInfo
{
    /// <summary>
    /// These hold pixel values as ints. BGPos and BGSize build a new vector on each read, and BGPos
    /// leaves z at 0.
    /// </summary>
    private int mPosX;
    private int mPosY;
    private int mWidth;
    private int mHigh;

    /// <summary>
    /// webview背板左上角的位置
    /// </summary>
    public Vector3 BGPos { get { return GetBGPos(); } }
    /// <summary>
    /// webview背板的大小
    /// </summary>
    public Vector2 BGSize { get { return GetBGSize(); } }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="vPosX">左上角的X坐标</param>
    /// <param name="vPosY">左上角的Y坐标</param>
    /// <param name="vWidth">宽度</param>
    /// <param name="vHigh">高度</param>
    public rWebviewInfo(int vPosX = 128, int vPosY = 25, int vWidth = 656, int vHigh = 670)
    {
        // The X position is always centred on a 640 midpoint, so for example a 656 wide view
        // starts at 640 - 328 = 312. Integer division drops the half pixel of an odd width: 657
        // also gives 312. The X given by the caller never reaches mPosX, and the Y and size are
        // stored as given.
        mPosX = 640 - vWidth /2;
        mPosY = vPosY;
        mWidth = vWidth;
        mHigh = vHigh;
    }

    /// <summary>
    /// 获取webview左上角的位置
    /// </summary>
    private Vector3 GetBGPos()
    {
        return new Vector3((float)mPosX, (float)mPosY);
    }

    /// <summary>
    /// 获取webview背板的大小
    /// </summary>
    private Vector2 GetBGSize()
    {
        return new Vector2((float)mWidth, (float)mHigh);
    }
}

/// <summary>
/// 短网址回传的数据集合
/// </summary>
public class ShortUrlData
{
    /// <summary>
    /// 是否成功取得网址回传
    /// </summary>
    public bool IsHaveUrl;
    /// <summary>
    /// 短网址
    /// </summary>
    public string UrlString;
    /// <summary>
    /// 生成该短网址的时间
    /// </summary>
    public double CreateTime;

    public ShortUrlData()
    {
        // A new instance already reports that a URL exists, even though UrlString is empty and
        // CreateTime is 0. Callers must set IsHaveUrl to false themselves when no URL comes back.
        IsHaveUrl = true;
        UrlString = "";
        CreateTime = 0;
    }
}

/// <summary>
/// 所有充值方式集合
/// </summary>
public class rALLRechargeData
{
    /// <summary>
    /// rows stays null until filled in, so check it before iterating.
    /// </summary>
    public rRechargeData[] rows;

    public rALLRechargeData()
    {

    }
}

/// <summary>
/// 充值方式
/// </summary>
public class rRechargeData
{
    /// <summary>
    /// 充值方式名称
    /// </summary>
    public string Name;

    /// <summary>
    /// 充值方式种类
    /// </summary>
    public byte Kind;

    /// <summary>
    /// 目前充值方式
    /// 1 : 网银
    /// 2 : 微信扫码
    /// 3 : 支付宝	
    /// 4 : 微信
    /// 5 : 支付宝H5
    /// 6 : QQ钱包H5
    /// 7 : 百度钱包H5
    /// </summary>
    public byte Type;

    /// <summary>
    /// 是否上架
    /// 0 : 下架
    /// 1 : 上架
    /// 2 : 该通道已暂停
    /// </summary>
    public byte IsOpen;

    /// <summary>
    /// 充值额度类型
    /// 1 : 有固定的三个充值额度
    /// 2 : 可以任意输入充值额度
    /// </summary>
    public int Value1;

    /// <summary>
    /// Value2 to Value6 carry no meaning in this file. Only Value1 has its values documented.
    /// </summary>
    public int Value2;

    public int Value3;

    public int Value4;

    public int Value5;

    public int Value6;

    public rRechargeData()
    {
    }
}
