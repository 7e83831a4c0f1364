/// <summary>
/// Holds a player's achievement counters: friend counts, the top coin total, and per-game play, win
/// and special-result tallies for Hero, the two fruit slots, 21-point, baccarat and sic bo, plus a
/// Yube byte array. Fields use byte, ushort, uint or int, so their ranges differ, and under C#'s
/// default unchecked arithmetic an increment past a field's maximum wraps instead of throwing.
/// </summary>
public struct TEffortProperty1
{
    /// <summary>
    /// Field names mirror the MU_ stat constants, e.g. Hero_Play and MU_Hero_Play.
    /// </summary>
    public ushort GoodFriendNum;                      //好友數量
    public ushort InviteFriendNum;                    //邀請好友
    public uint MaxGMoney;                            //最高代幣

    public uint Hero_Play;                            //神灯玩了几次
    public uint Hero_Win;                             //神灯赢了几次
    /// <summary>
    /// A byte: at 255, adding 1 in an unchecked context gives 0.
    /// </summary>
    public byte Hero_Bonus;                           //神灯拉霸赢几次
    public ushort Hero_WinWuDe;                       //神灯无敌赢取
    public ushort Hero_WinCrazyWuDe;                  //神灯无敌的疯狂赢取
    public ushort Hero_LoseWuDe;                      //神灯无敌赢落败次数
    public ushort Hero_LoseCrazyWuDe;                 //神灯无敌的疯狂落败次数

    public uint Fruit1_Play;                          //火烧玩了几次
    public uint Fruit1_Win;                           //火烧赢了几次
    public ushort Fruit1_Fruit;                       //火烧水果赢取
    public ushort Fruit1_BAR;                         //火烧Bar赢取
    public ushort Fruit1_Seven;                       //火烧水七赢取
    public byte Fruit1_Diamond;                       //火烧灭火赢了几次
    public byte Fruit1_RT;                            //火烧水转转赢了几次
    public byte Fruit1_Rush;                          //火烧水冲动赢几次

    public uint Fruit2_Play;                          //水火玩了几次
    public uint Fruit2_Win;                           //水火赢了几次
    public ushort Fruit2_Fruit;                       //水火水果赢取
    public ushort Fruit2_BAR;                         //水火Bar赢取
    public ushort Fruit2_Seven;                       //水火七赢取
    public byte Fruit2_Diamond;                       //水火钻石赢几次
    public byte Fruit2_Specail;                       //水火特别钻石赢几次
    public byte Fruit2_SuperSpecail;                  //水火超级钻石赢几次
    public byte Fruit2_Rush;                          //水火冲动赢几次
    public ushort ShowMeMoneyCount;                   //SM次数
    public ushort BankruptCount;                      //破產次數

    /// <summary>
    /// The 21-point counters are signed int, unlike the uint Hero and Fruit play counts, so past
    /// int.MaxValue they turn negative rather than wrap to 0.
    /// </summary>
    public int BJ_Play;                               //21点玩了几次
    public int BJ_WinCount;                           //21点赢几次
    public int BJ_AddWinMoney;                        //21点奖池奖励
    public byte BJ_Bomb;                              //爆掉次数
    public byte BJ_BlackJack;                         //黑杰克次数
    public byte BJ_FiveCards;                         //五小
    public byte BJ_Three7;                            //Three7
    public byte BJ_AccWin;                            //连胜次数

    public ushort HeadCount;                          //头像数量
    public ushort Baccarat_Count;                     //百家乐转数
    public byte Baccarat_BetBanker;                   //百家乐+赌庄次数
    public byte Baccarat_BetPlayer;                   //百家乐+赌玩家次数
    public byte Baccarat_BetPair;                     //百家乐+赌对奖次数
    public byte Baccarat_BetSame;                     //百家乐+赌点点通
    public ushort Baccarat_WinMoneyCount;             //百家乐赢取次数
    public int Baccarat_WinMoney;                     //百家乐赢取多少钱
    public byte Baccarat_AccCount;                    //百家乐连赢次数
    public byte Baccarat_LoseCount;                   //百家乐连输次数


    public ushort SicBo_Count;                        //骰宝转数
    public int SicBo_WinMoney;                        //骰宝赢取多少钱
    public byte SicBo_Special;                        //骰宝大小单双赢取次数
    public byte SicBo_Leopard;                        //骰宝区赢取次数
    public ushort SicBo_WinCount;                     //骰宝赢取次数

    /// <summary>
    /// Array field: a default TEffortProperty1 holds null here, and copying the struct copies only
    /// the reference, so both copies share one array.
    /// </summary>
    public byte[] Yube;
}
