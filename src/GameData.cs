/*
 * Plain value records and a few enums with no methods of their own. Packet structs pair an rResult
 * code with arrays of row structs, such as rFriendPacket with rFriend[], rGiftPacket with rGift[]
 * and rRankPacket with rRcvRank[]. Several games reuse one layout: BarPic structs with three Pic
 * fields, and Rand structs with Prize, Pic, Rate, Line and Order. UnityEngine is imported for the
 * Vector3 in rFishInfo. Copying any of these structs duplicates its scalar fields, but every array
 * field stays shared between the copies.
 */
using UnityEngine;

public struct rASetting
{
    public ushort ID;
    public string Version;
    public string ServerSite;
}

/// <summary>
/// This flat form holds rewards in exactly three ItemID/ItemNum pairs and carries MainKind, SubKind
/// and Effort_Sequence bytes. rAchievementData_Save lacks those bytes and holds rewards as an
/// rAchievement_Prize array of any length.
/// </summary>
public struct rAchievementData_Load
{
    public ushort ID;
    public ushort Effort_Mark;
    public string NAME;
    public string Method;
    public byte MainKind;
    public byte SubKind;
    public byte Effort_Sequence;
    public ushort Effort_Kind;
    public string ShowMSG;
    public ushort ConditionKind;
    public int ConditionValue;
    public int ItemID1;
    public int ItemNum1;
    public int ItemID2;
    public int ItemNum2;
    public int ItemID3;
    public int ItemNum3;
}

/// <summary>
/// Prize defaults to null rather than to an empty array, so readers of a freshly declared value
/// must handle a null Prize before taking its Length.
/// </summary>
public struct rAchievementData_Save
{
    public ushort ID;
    public ushort Effort_Mark;
    public string NAME;
    public string Method;
    public ushort Effort_Kind;
    public string ShowMSG;
    public ushort ConditionKind;
    public int ConditionValue;
    public rAchievement_Prize[] Prize;
}

/// <summary>
/// Nesting is two levels deep: SubData is an array of rAchievement_SubData, and each element holds
/// its own rAchievementData_Save array. Nothing in these types keeps TotalCount equal to the summed
/// array lengths, and as a ushort it tops out at 65535.
/// </summary>
public struct rAchievement_OtherSave
{
    public ushort TotalCount;
    public rAchievement_SubData[] SubData;
}

public struct rAchievement_Prize
{
    public int ItemID;
    public int ItemNum;
}

public struct rAchievement_SubData
{
    public rAchievementData_Save[] Data;
}

/// <summary>
/// The time window is stored twice over: as StartTime and EndTime doubles, and as the WeekStart,
/// WeekEnd, StartHour, StartMin, EndHour and EndMin bytes. IsShow is a byte rather than a bool, and
/// every byte field here caps at 255.
/// </summary>
public struct rActivity
{
    public ushort ID;
    public string Name;
    public byte IsShow;
    public byte ClubNum;
    public byte RankCycle;
    public double StartTime;
    public double EndTime;
    public byte WeekStart;
    public byte WeekEnd;
    public byte StartHour;
    public byte StartMin;
    public byte EndHour;
    public byte EndMin;
    public byte RankLeftMin;
    public byte GameKind;
    public string PicName;
    public string Detail;
    public ushort LevelLimit;
    public byte ActNum;
}

/// <summary>
/// Money fields mix widths. GMoney is a 32-bit int, but Week_MaxGmoney and Week_GmoneyIncome are
/// 64-bit longs. A weekly total of 3,000,000,000 fits in these fields but would overflow if
/// narrowed to GMoney's type, whose maximum is 2,147,483,647.
/// </summary>
public struct rAllRecordType
{
    public int PlayerID;
    public WideChar16 NickName;
    public byte HeadID;
    public int GMoney;
    public ushort Lv;
    public long Week_MaxGmoney;
    public long Week_GmoneyIncome;
    public uint OnLineTime;
    public WideChar16 MastNickName;
}

public struct rBeBanker
{
    public bool IsSelect;
    public int ID;
    public string Name;
}

/// <summary>
/// IsSelect lives inside each rBeBanker element, so it must be set through the array index, as in
/// BeBankerPacket[i].IsSelect = true. Assigning it on a local copy leaves the array unchanged.
/// </summary>
public struct rBeBankerPacket
{
    public byte Reservation;
    public int BeBankerMoney;
    public rBeBanker[] BeBankerPacket;
}

/// <summary>
/// Each entry is a ushort, so a single bet coin ranges from 0 to 65535.
/// </summary>
public struct rBetCoinArray
{
    public ushort[] BetCoin;
}

public struct rBingoBall
{
    public byte Index;
    public byte Number;
}

/// <summary>
/// Holds six byte columns, disk10 through disk200, alongside balls. Each column holds values from 0
/// to 255.
/// </summary>
public struct rBingoBonusRate
{
    public ushort ID;
    public byte balls;
    public byte disk10;
    public byte disk30;
    public byte disk50;
    public byte disk75;
    public byte disk100;
    public byte disk200;
}

/// <summary>
/// Has twenty-five separate int fields, Num1 to Num25, rather than an array. Code cannot loop over
/// them by index and must name each field or use reflection.
/// </summary>
public struct rBingoData
{
    public int ID;
    public int Num1;
    public int Num2;
    public int Num3;
    public int Num4;
    public int Num5;
    public int Num6;
    public int Num7;
    public int Num8;
    public int Num9;
    public int Num10;
    public int Num11;
    public int Num12;
    public int Num13;
    public int Num14;
    public int Num15;
    public int Num16;
    public int Num17;
    public int Num18;
    public int Num19;
    public int Num20;
    public int Num21;
    public int Num22;
    public int Num23;
    public int Num24;
    public int Num25;
}

/// <summary>
/// Unlike most packets here, this one carries a single rExchangeRecord rather than an array.
/// </summary>
public struct rChangeDataPacket
{
    public rResult Result;
    public rExchangeRecord ChangeData;
}

/// <summary>
/// Follows the same IsSelect pattern as rBeBanker: update the flag through the containing array
/// element, not through a copy.
/// </summary>
public struct rChipBtn
{
    public bool IsSelect;
    public int ChipKind;
}

/// <summary>
/// All four switches default to false when the struct is declared without values.
/// </summary>
public struct rClientSW
{
    public bool IOSCheck;
    public bool MyCardSW;
    public bool IOSRestrictionSW;
    public bool PayLimitSW;
}

/// <summary>
/// Name and Passwd use the WideChar16 and WideChar64 types rather than string, unlike the string
/// fields used elsewhere in these records.
/// </summary>
public struct rCreateRole
{
    public WideChar16 Name;
    public uint ManID;
    public byte PlayerKind;
    public WideChar64 Passwd;
}

/// <summary>
/// Three independent byte arrays. The type fixes neither their lengths nor any relation between
/// those lengths.
/// </summary>
public struct rEffort
{
    public byte[] HeadMark;
    public byte[] EffortMarK;
    public byte[] RewardMarK;
}

public struct rEffortPic
{
    public ushort ID;
    public string Effort_Pic;
    public string Pic_Name;
}

/// <summary>
/// Demands come as two fixed DemandID/DemandNum pairs. The struct also holds both a GiftID and an
/// ItemID, and kind and select are stored as plain bytes.
/// </summary>
public struct rExchange
{
    public ushort ID;
    public byte Ver;
    public int Serial;
    public double StartTime;
    public double EndTime;
    public byte kind;
    public ushort DemandID1;
    public int DemandNum1;
    public ushort DemandID2;
    public int DemandNum2;
    public ushort GiftID;
    public ushort ItemID;
    public int GiftNum;
    public int LimitNum;
    public ushort LimitLevel;
    public string Detail;
    public byte select;
    public ushort Num;
    public string NAME;
    public string image;
}

public struct rExchangePacket
{
    public rResult Result;
    public rProductData[] Products;
}

/// <summary>
/// CheckTime is an int, while the time fields of most other records here are doubles.
/// </summary>
public struct rExchangeRecord
{
    public int ChangeID;
    public string Nickname;
    public string Name;
    public string IDCard;
    public string Phone;
    public string Address;
    public int CheckTime;
}

public struct rExplain
{
    public string Explain;
}

/// <summary>
/// Vector3 is itself a struct, so LocPosition is copied along with the record and is never shared
/// between copies.
/// </summary>
public struct rFishInfo
{
    public int FishKind;
    public int Action;
    public Vector3 LocPosition;
}

public struct rFlashLight
{
    public bool IsLoop;
    public byte FlashTime;
}

public struct rFlowerBarPic
{
    public eFlowerPic Pic1;
    public eFlowerPic Pic2;
    public eFlowerPic Pic3;
}

/// <summary>
/// This Prize, Pic, Rate, Line and Order layout repeats in the Island, Joker, MowCow, SkySon and
/// South Rand structs. Only the enum types of Prize and Pic differ.
/// </summary>
public struct rFlowerRand
{
    public eFlowerPrize Prize;
    public eFlowerPic Pic;
    public byte Rate;
    public byte Line;
    public int Order;
}

/// <summary>
/// IsSend and IsGet are separate flags, so both can be true at once. Lv is an int, while level
/// fields in several other records are ushort.
/// </summary>
public struct rFriend
{
    public int PlayerID;
    public string Name;
    public int Lv;
    public string FBID;
    public string FBUrl;
    public ushort IconID;
    public bool IsSend;
    public bool IsGet;
}

public struct rFriendPacket
{
    public rResult Result;
    public rFriend[] Friends;
}

/// <summary>
/// Holds thirty-four bool flags: Lobby, LittleGameList and one per named game. A default rGame has
/// every flag false.
/// </summary>
public struct rGame
{
    public bool Lobby;
    public bool HeroSlot;
    public bool GibowSlot;
    public bool FruitSlot;
    public bool OceanSlot;
    public bool FlowerSlot;
    public bool BlackJack;
    public bool Baccarat;
    public bool Sicbo;
    public bool NiuNiu;
    public bool TsGirlsSlot;
    public bool LuckyCard;
    public bool TreasureSlot;
    public bool RedDog;
    public bool MythSlot;
    public bool Bingo;
    public bool SanGoSlot;
    public bool SouthSlot;
    public bool PushDots;
    public bool JokerSlot;
    public bool Mahjong;
    public bool HulaSlot;
    public bool SportGame;
    public bool SkySonSlot;
    public bool HorseRace;
    public bool AskGod;
    public bool LittleGameList;
    public bool Basketball;
    public bool MowCowSlot;
    public bool IslandSlot;
    public bool JumbWinSlot;
    public bool CowCowTable;
    public bool GrabBankerCow;
    public bool DTFight;
}

public struct rGameCountryData
{
    public byte GameKind;
    public byte DownLoad;
    public byte RegKind;
    public byte IconKind;
}

/// <summary>
/// Values are numbered implicitly: None is 0, Games 1, Name 2, Res 3 and VerRes 4. Inserting a
/// member before VerRes shifts every later number, which would change any stored or transmitted
/// value.
/// </summary>
public enum rGamePathKind
{
    None,
    Games,
    Name,
    Res,
    VerRes,
}

/// <summary>
/// Has the same three fields as rString, ID, Text and Text2, but is a distinct type, so the two do
/// not convert into each other.
/// </summary>
public struct rGameString
{
    public ushort ID;
    public string Text;
    public string Text2;
}

/// <summary>
/// Has the same field list as rRcvGift but is a separate type, so converting between them means
/// copying field by field.
/// </summary>
public struct rGift
{
    public int RowID;
    public int PlayerID;
    public int SendID;
    public int MemoID;
    public int ItemID;
    public int ItemNum;
    public double StartTime;
    public double EndTime;
}

public struct rGiftPacket
{
    public rResult Result;
    public rGift[] Gift;
}

public struct rHeroBarPic
{
    public eHeroPic Pic1;
    public eHeroPic Pic2;
    public eHeroPic Pic3;
}

/// <summary>
/// The probability columns are numbered from zero, Prob0 to Prob5, while rHeroMode numbers its
/// columns from one, NewModeProb1 to NewModeProb4.
/// </summary>
public struct rHeroBaseProb
{
    public ushort ID;
    public byte Mode;
    public long Prob0;
    public long Prob1;
    public long Prob2;
    public long Prob3;
    public long Prob4;
    public long Prob5;
}

public struct rHeroBaseRate
{
    public ushort ID;
    public byte Prize;
    public byte Rate;
}

/// <summary>
/// Cycle and TotalCycle are ints, while BB and SB are ushorts limited to 65535.
/// </summary>
public struct rHeroInOut
{
    public int Cycle;
    public int TotalCycle;
    public ushort BB;
    public ushort SB;
}

public struct rHeroLog
{
    public int Money1;
    public int Money2;
    public int Cycle;
    public int RNDIndex;
    public int RND;
    public int Prize;
}

public struct rHeroMode
{
    public ushort ID;
    public byte NowMode;
    public byte Prize;
    public long NewModeProb1;
    public long NewModeProb2;
    public long NewModeProb3;
    public long NewModeProb4;
}

/// <summary>
/// Mode and Ending use the eHeroMode and eHeroEnding enums, between two raw byte status fields.
/// </summary>
public struct rHeroNextMode
{
    public eHeroMode Mode;
    public byte Status1;
    public byte Status2;
    public eHeroEnding Ending;
}

/// <summary>
/// Fields come in groups. The Bet1 to Bet5 strings sit with Bet1Count, and each of the Startup,
/// Stop1, Stop2 and Stop3 groups has a byte count and five strings. Play1 to Play5 bytes separate
/// the groups, and twelve ushort Rate fields follow. The type does not tie the counts to how many
/// strings in a group are set.
/// </summary>
public struct rHeroVideoData
{
    public ushort ID;
    public byte Prize;
    public byte Scene;
    public byte Story;
    public byte IsOrigin;
    public string Bet1;
    public string Bet2;
    public string Bet3;
    public string Bet4;
    public string Bet5;
    public byte Bet1Count;
    public byte Play1;
    public byte StartupCount;
    public string Startup;
    public string Startup2;
    public string Startup3;
    public string Startup4;
    public string Startup5;
    public byte Play2;
    public byte Stop1Count;
    public string Stop1;
    public string Stop1_2;
    public string Stop1_3;
    public string Stop1_4;
    public string Stop1_5;
    public byte Play3;
    public byte Stop2Count;
    public string Stop2;
    public string Stop2_2;
    public string Stop2_3;
    public string Stop2_4;
    public string Stop2_5;
    public byte Play4;
    public byte Stop3Count;
    public string Stop3;
    public string Stop3_2;
    public string Stop3_3;
    public string Stop3_4;
    public string Stop3_5;
    public byte Play5;
    public ushort Rate1;
    public ushort Rate2;
    public ushort Rate3;
    public ushort Rate4;
    public ushort Rate5;
    public ushort Rate6;
    public ushort Rate7;
    public ushort Rate8;
    public ushort Rate9;
    public ushort Rate10;
    public ushort Rate11;
    public ushort Rate12;
}

public struct rHeroVideoProb
{
    public ushort ID;
    public byte Mode;
    public byte Scene;
    public byte Story;
    public byte Cycle;
    public int Prob;
}

public struct rHorseNamePercentage
{
    public ushort ID;
    public string HorseName;
    public byte Rating;
    public string Sound;
}

/// <summary>
/// Holds twenty separate ushort fields, Speed1ST to Speed20th, each limited to 65535, with no array
/// form.
/// </summary>
public struct rHorseRacingSpeed
{
    public ushort ID;
    public ushort Speed1ST;
    public ushort Speed2nd;
    public ushort Speed3rd;
    public ushort Speed4th;
    public ushort Speed5th;
    public ushort Speed6th;
    public ushort Speed7th;
    public ushort Speed8th;
    public ushort Speed9th;
    public ushort Speed10th;
    public ushort Speed11th;
    public ushort Speed12th;
    public ushort Speed13th;
    public ushort Speed14th;
    public ushort Speed15th;
    public ushort Speed16th;
    public ushort Speed17th;
    public ushort Speed18th;
    public ushort Speed19th;
    public ushort Speed20th;
}

/// <summary>
/// Players is a plain string array and defaults to null.
/// </summary>
public struct rInvite
{
    public rResult Result;
    public string[] Players;
}

public struct rIslandBarPic
{
    public eIslandPic Pic1;
    public eIslandPic Pic2;
    public eIslandPic Pic3;
}

/// <summary>
/// Has the same layout as rFlashLight but is a distinct type.
/// </summary>
public struct rIslandFlashLight
{
    public bool IsLoop;
    public byte FlashTime;
}

public struct rIslandRand
{
    public eIslandPrize Prize;
    public eIslandPic Pic;
    public byte Rate;
    public byte Line;
    public int Order;
}

/// <summary>
/// The value columns are Value_1, Value_2, Value_3, Value_6 and Value_7, and Value_7 is a byte
/// while the rest are ints. Stack and LowLevel are ushorts.
/// </summary>
public struct rItemData
{
    public ushort ID;
    public string Name;
    public string Info;
    public string Mat;
    public string Icon;
    public ushort Kind;
    public ushort Stack;
    public ushort LowLevel;
    public int Allot;
    public int Value_1;
    public int Value_2;
    public int Value_3;
    public int Value_6;
    public byte Value_7;
    public string Range;
}

public struct rJokerBarPic
{
    public eJokerPic Pic1;
    public eJokerPic Pic2;
    public eJokerPic Pic3;
}

public struct rJokerRand
{
    public eJokerPrize Prize;
    public eJokerPic Pic;
    public byte Rate;
    public byte Line;
    public int Order;
}

public struct rKeepLogInTime
{
    public ushort ID;
    public byte Kind;
    public byte MaxIndex;
    public double BeginTime;
    public double EndTime;
}

public struct rLevel
{
    public ushort ID;
    public string Name;
    public int EXP;
    public string LvIconName;
}

/// <summary>
/// Numbering starts at 1: Slot is 1, Table 2 and Experience 3. A field of this type left unset
/// holds 0, which equals none of the named members.
/// </summary>
public enum rLobbyGameKind
{
    Slot = 1,
    Table,
    Experience,
}

/// <summary>
/// None is 0, so an unset field of this type reads as None. rLobbyJpKind follows the same rule.
/// </summary>
public enum rLobbyIconKind
{
    None,
    Small,
    Big,
}

public enum rLobbyJpKind
{
    None,
    Jump,
    Show,
}

/// <summary>
/// Has three parallel Info, MinValue and MaxValue triples. Nothing in the type enforces MinValue
/// being at most MaxValue.
/// </summary>
public struct rLuckEffect
{
    public ushort ID;
    public string Name;
    public string Icon;
    public string Model;
    public byte Level;
    public byte Info_1;
    public int MinValue_1;
    public int MaxValue_1;
    public byte Info_2;
    public int MinValue_2;
    public int MaxValue_2;
    public byte Info_3;
    public int MinValue_3;
    public int MaxValue_3;
    public string InfoStr;
    public ushort EvolutionID;
    public ushort EvolutionItem;
    public ushort EvolutionNum;
}

public struct rLuckyCardComment
{
    public string CardName;
    public byte CardIndex;
    public string Name;
    public string Price;
    public string LotteryCount;
    public string CardCount;
}

public struct rLuckyCardPrize
{
    public ushort ID;
    public int PrizeID;
    public byte Order;
    public int Prize;
}

public struct rMD5Info
{
    public string FlieName;
    public string MD5Code;
}

public struct rMahjongScoringData
{
    public byte ID;
    public string NAME;
}

/// <summary>
/// OpenTime and CloseTime are doubles, while Kind, Version and StatusKind are bytes.
/// </summary>
public struct rMarket
{
    public ushort ID;
    public byte Kind;
    public ushort ObjID;
    public int ObjNum;
    public int IAPObj;
    public byte Version;
    public ushort RequireObj;
    public int RequireNum;
    public byte StatusKind;
    public double OpenTime;
    public double CloseTime;
    public string Explanation;
    public string Mat;
    public string Icon;
    public string Seals;
    public string Bags;
    public string RequireStr;
    public int SendRequire;
}

public struct rMessage
{
    public ushort ID;
    public string Message;
}

/// <summary>
/// Both fields are uint, so neither can be negative. In an unchecked context, subtracting past zero
/// wraps instead: 0u - 1 gives 4294967295.
/// </summary>
public struct rMoneyPonit
{
    public uint Real;
    public uint Fake;
}

public struct rMowCowBarPic
{
    public eMowCowPic Pic1;
    public eMowCowPic Pic2;
    public eMowCowPic Pic3;
}

public struct rMowCowRand
{
    public eMowCowPrize Prize;
    public eMowCowPic Pic;
    public byte Rate;
    public byte Line;
    public int Order;
}

public struct rMyCardWeb
{
    public string url;
    public string authCode;
    public string facId;
    public string facMemId;
    public string hash;
}

public struct rNewHeroBarPic
{
    public eNewHeroPic Pic1;
    public eNewHeroPic Pic2;
    public eNewHeroPic Pic3;
}

public struct rNews
{
    public string MatName;
    public string PicName;
    public ushort ButtonKind;
    public double StartTime;
    public double EndTime;
}

/// <summary>
/// Holds one byte per wheel, Wheel1 to Wheel5, each from 0 to 255.
/// </summary>
public struct rNormalLine
{
    public ushort ID;
    public byte Wheel1;
    public byte Wheel2;
    public byte Wheel3;
    public byte Wheel4;
    public byte Wheel5;
}

public struct rOceanInOut
{
    public int Cycle;
    public int InPutMoney;
    public int OutPutMoney;
}

public struct rPrize
{
    public ushort ID;
    public ushort CachaponID;
    public ushort ObjID;
    public int ObjNum;
    public byte Group;
    public byte Show;
}

public struct rProductData
{
    public int RowID;
    public int Ver;
    public int ObjID;
    public int ObjNum;
    public int IsPost;
    public string BarCode;
    public string Password;
    public double RecTime;
}

/// <summary>
/// Week_MaxGmoney and Week_GmoneyIncome are longs, as in rAllRecordType. Yube is a byte array that
/// stays null until assigned.
/// </summary>
public struct rProperty
{
    public double WeekClearTime;
    public long Week_MaxGmoney;
    public long Week_GmoneyIncome;
    public double MonthClearTime;
    public int GooglePay;
    public int ApplePay;
    public byte[] Yube;
}

public struct rPushDots_History
{
    public byte Mahjong_L;
    public byte Mahjong_R;
    public byte Result1;
    public byte Result2;
    public byte Result3;
}

public struct rQnAMsg
{
    public string Msg;
}

/// <summary>
/// Count, Index, Start and End are ushorts, so each ranges from 0 to 65535.
/// </summary>
public struct rRNDData
{
    public byte ProbMode;
    public byte ID;
    public ushort Count;
    public ushort Index;
    public ushort Start;
    public ushort End;
}

public struct rRaffleData
{
    public byte DataVer;
    public int ItemID;
    public byte RaffleTime;
}

public struct rRandData
{
    public ushort ID;
    public ushort Rand;
}

public struct rRandomName
{
    public ushort ID;
    public byte Kind;
    public string Name;
}

public struct rRank
{
    public ushort ID;
    public string Name;
    public string Info;
    public ushort AcivityNum;
    public ushort RankNum;
    public int Value_1;
    public int Value_2;
    public int Value_3;
    public int Value_4;
    public int Value_5;
}

public struct rRankPacket
{
    public rResult Result;
    public rRcvRank[] Tops;
}

/// <summary>
/// Holds five double odds columns per Symbol.
/// </summary>
public struct rRate
{
    public ushort ID;
    public ushort Symbol;
    public double Odds1;
    public double Odds2;
    public double Odds3;
    public double Odds4;
    public double Odds5;
}

public struct rRcvGift
{
    public int RowID;
    public int PlayerID;
    public int SendID;
    public int MemoID;
    public int ItemID;
    public int ItemNum;
    public double StartTime;
    public double EndTime;
}

public struct rRcvRank
{
    public int Rank;
    public string RankName;
    public int PlayerID;
    public string NickName;
    public int Lv;
    public int Value;
    public ushort IconID;
    public string FBID;
    public byte RankStatus;
}

/// <summary>
/// Wraps a single int. The packet structs embed it as their Result field.
/// </summary>
public struct rResult
{
    public int Result;
}

public struct rSaveTable
{
    public byte SaveTableGameKind;
    public byte SaveTableRegID;
    public ushort SaveTableID;
    public double SaveTime;
}

public struct rScratch
{
    public byte ID;
    public string CardName;
    public string Comment;
    public string Price;
    public string LotteryCount;
    public string LotteryCommnet;
}

/// <summary>
/// Carries only a Result, with no payload array.
/// </summary>
public struct rSendChangeDataPacket
{
    public rResult Result;
}

public struct rSendClientData
{
    public byte Ver;
    public int Serial;
    public ushort Gift_ID;
    public int ConvertedNum;
    public int LimitNum;
    public ushort LimitLevel;
    public int DataIdx;
    public int SelectKind;
    public byte ChangeLimitKind;
}

/// <summary>
/// rServerIPList repeats ServerIP and WebIP with Name, but drops the Internal and ServerHall bytes.
/// </summary>
public struct rServerIP
{
    public byte Internal;
    public byte ServerHall;
    public string ServerIP;
    public string ServerName;
    public string WebIP;
}

public struct rServerIPList
{
    public string Name;
    public string ServerIP;
    public string WebIP;
}

public struct rShowMeMoney
{
    public ushort ID;
    public int StoredPoint;
    public int GamePoints;
    public int TransferMoney;
    public ushort SaveTableTime;
    public byte Tax;
    public int MonthMoney;
    public int MonthMoney_B;
}

public struct rSkySonBarPic
{
    public eSkySonPic Pic1;
    public eSkySonPic Pic2;
    public eSkySonPic Pic3;
}

public struct rSkySonRand
{
    public eSkySonPrize Prize;
    public eSkySonPic Pic;
    public byte Rate;
    public byte Line;
    public int Order;
}

public struct rSouthBarPic
{
    public eSouthPic Pic1;
    public eSouthPic Pic2;
    public eSouthPic Pic3;
}

public struct rSouthRand
{
    public eSouthPrize Prize;
    public eSouthPic Pic;
    public byte Rate;
    public byte Line;
    public int Order;
}

/// <summary>
/// ShopName, Rate and Introduction use the WideChar32 and WideChar200 types rather than string.
/// BetCoin is a ushort array like rBetCoinArray.BetCoin, and TotleCount and UseCount are separate
/// ushorts that the type does not tie to it.
/// </summary>
public struct rStore
{
    public bool IsActivity;
    public ushort GameKind;
    public byte IsDemo;
    public byte RegID;
    public WideChar32 ShopName;
    public int CoinRate;
    public ushort ExchengRate;
    public ushort Level;
    public ushort Vip;
    public int SmallMoney;
    public WideChar32 Rate;
    public WideChar200 Introduction;
    public ushort TotleCount;
    public ushort UseCount;
    public ushort[] BetCoin;
}

/// <summary>
/// Values run from None as 0 to Items as 3, numbered implicitly.
/// </summary>
public enum rStreamingKind
{
    None,
    UIPanel,
    Words,
    Items,
}

public struct rString
{
    public ushort ID;
    public string Text;
    public string Text2;
}

/// <summary>
/// StageScore is an int array separate from the StageNum byte, and nothing here keeps its Length
/// equal to StageNum. rViewProductTokenPrize shares the Index, StageNum, Source, GameInfo and
/// GameName fields but has no score array.
/// </summary>
public struct rTokenPrizeData_Client
{
    public byte Index;
    public byte StageNum;
    public int Source;
    public int[] StageScore;
    public ushort GameInfo;
    public ushort GameName;
}

public struct rTransferList
{
    public bool IsSelect;
    public string PlayerName;
}

public struct rTrunSlot
{
    public ushort ID;
    public ushort OBJID;
    public ushort GIFTID;
    public int Quantity;
}

/// <summary>
/// The two slot records share eight leading fields. This one ends with GameType and a BetCoin
/// array, while rUI_SlotData2 ends with a Seat byte instead.
/// </summary>
public struct rUI_SlotData
{
    public bool IsActivity;
    public byte Country;
    public ushort RegID;
    public ushort TableID;
    public int CoinRate;
    public ushort ExchengRate;
    public int SmallMoney;
    public string Introduction;
    public byte GameType;
    public ushort[] BetCoin;
}

public struct rUI_SlotData2
{
    public bool IsActivity;
    public byte Country;
    public ushort RegID;
    public ushort TableID;
    public int CoinRate;
    public ushort ExchengRate;
    public int SmallMoney;
    public string Introduction;
    public byte Seat;
}

public struct rVIPDetail
{
    public bool IsSelect;
    public string Name;
    public string Info;
}

public struct rViewProductTokenPrize
{
    public ushort ID;
    public byte ActNum;
    public byte GameKind;
    public int Source;
    public byte Index;
    public byte StageNum;
    public ushort GameInfo;
    public ushort GameName;
}
