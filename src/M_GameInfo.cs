/*
 * Declares small records for items, phone verification, stored value, settings, saves, head
 * pictures, auto play, timed items, prize records and big-win records. It then declares the static
 * GameInfo class, which holds program-wide state. GameInfo keeps server ids, language, client info
 * and one static field per manager, each starting empty or null until it is assigned. DebugMsg
 * writes every message to the Unity log, and also to DebugMgr once that field is set.
 */
using System;
using ICSharpCode.SharpZipLib.GZip;
using UnityEngine;

// 道具資料
public struct TManItem
{
  public ushort ID;                                      // 道具ID
  public int Num;                                        // 數量

  public TManItem(ushort vID, int vNum)
  {
    ID = vID;
    Num = vNum;
  }
}

// 手機認證資料
public class rPhoneAuthData
{
  public bool PhoneAuth;                                 // 是否已認證
  public string PhoneNumber;                             // 手機號碼

  public rPhoneAuthData()
  {
    PhoneAuth = false;
    PhoneNumber = String.Empty;
  }
}

// 儲值資料
public class rStoredValue
{
  public int[] Stored;
  public int[] Points;
  public byte[] Level;
  public double UpdateTime;

  /// <summary>
  /// Allocates fixed sizes: three Stored and three Points slots and twelve Level bytes, all zero,
  /// with UpdateTime at 0. An index outside those ranges throws IndexOutOfRangeException.
  /// </summary>
  public rStoredValue()
  {
    Stored = new int[3];
    Points = new int[3];
    Level = new byte[12];
    UpdateTime = 0d;
  }
}

// 設定資料
public struct rSetting
{
  public bool IsMusic;                                   // 音樂
  public bool IsSound;                                   // 音效
  public bool IsMoney;
  public bool IsActivity;
  public bool IsKeeper;
  public double MusicVolum;                              // 音樂音量
  public double AudioVolum;                              // 音效音量

  /// <summary>
  /// One flag sets all five toggles at once. For example, new rSetting(true, 1, 0.5) turns on
  /// music, sound, money, activity and keeper together, while the two volumes are set separately.
  /// </summary>
  public rSetting(bool vValue, double vMusicVolum, double vAudioVolum)
  {
    IsMusic = vValue;
    IsSound = vValue;
    IsMoney = vValue;
    IsActivity = vValue;
    IsKeeper = vValue;
    MusicVolum = vMusicVolum;
    AudioVolum = vAudioVolum;
  }
}

// 存檔資料
public struct rSave
{
  public double SPCloseTime;

  public rSave(bool vValue)
  {
    SPCloseTime = 0d;
  }
}

// 大頭照資料
public struct rHeadPicData
{
  public int PlayerID;
  public Texture2D HeadPic;

  /// <summary>
  /// Texture2D is a class, so copying this struct copies only the reference, and every copy points
  /// to the same texture object.
  /// </summary>
  public rHeadPicData(int vPlayerID, Texture2D vHeadPic)
  {
    PlayerID = vPlayerID;
    HeadPic = vHeadPic;
  }
}

// Slot自動資料
public struct rSlotAutoData
{
  public int GameType;

  public rSlotAutoData(int vGameType)
  {
    GameType = vGameType;
  }
}

// 限時道具
public struct rLimitedTimeItemAy
{
  public ushort ID;
  public double Time;

  public rLimitedTimeItemAy(ushort vID, double vTime)
  {
    ID = vID;
    Time = vTime;
  }
}

// 開獎紀錄
public struct rPrizeRecord
{
  public byte PrizeKind;
  public ushort OpenLotteryCount;

  public rPrizeRecord(byte vPrizeKind, ushort vOpenLottoryCount)
  {
    PrizeKind = vPrizeKind;
    OpenLotteryCount = vOpenLottoryCount;
  }
}

// 大獎紀錄
public struct rJumboWinRecord
{
  public bool IsMark;
  public byte RegID;
  public ushort TableID;
  public byte GameKind;
  public int TotalWinMoney;
  public double TotalOdds;
  public double Time;

  public rJumboWinRecord(bool vIsMark, byte vRegID, ushort vTableID, byte vGameKind, int vTotalWinMoney, double vTotalOdds, double vTime)
  {
    IsMark = vIsMark;
    RegID = vRegID;
    TableID = vTableID;
    GameKind = vGameKind;
    TotalWinMoney = vTotalWinMoney;
    TotalOdds = vTotalOdds;
    Time = vTime;
  }
}

// 大獎紀錄標記
public class rJumboWinPrizeRecord
{
  public byte JumboWinRecordIndex;
  public bool IsMark;

  /// <summary>
  /// Unlike most records here this is a class, so a change to IsMark made through one reference is
  /// seen by every holder of that instance.
  /// </summary>
  public rJumboWinPrizeRecord(byte vJumboWinRecordIndex, bool vIsMark)
  {
    JumboWinRecordIndex = vJumboWinRecordIndex;
    IsMark = vIsMark;
  }
}

public static class GameInfo
{
  //服務器數據-----------------------------------
  public static byte DBID = 0;                           // 現在的DB ID
  public static byte GSID = 0;                           // Server間式的ID

  //user-----------------------------------------
  public static eLang Lang = eLang.NONE;                 // User語言端
  public static string LangPath = String.Empty;          // 語言包暫存路徑

  //Game-----------------------------------------
  public static rClientSW ClientSW;                      // 客戶端的軟體情報

  //Mgr------------------------------------------
  public static OUIFPS FPSMgr = null;                    // FPS觀測管理器
  /// <summary>
  /// DebugMsg checks this field for null before using it, so messages logged before it is set reach
  /// only the Unity console.
  /// </summary>
  public static TDebugMgr DebugMgr = null;               // Debug管理器
  /// <summary>
  /// Each manager field starts null; accessing a member through one before it is assigned throws
  /// NullReferenceException.
  /// </summary>
  public static TGameMgr GameMgr = null;                 // 主管理器
  public static TNetMgr NetMgr = null;                   // 網路管理器
  public static TProtocolMgr ProtocolMgr = null;         // 協議管理器
  public static TCoroutineMgr CoroutineMgr = null;       // 計時器管理器
  public static THTTPMgr HTTPMgr = null;                 // HTTP管理器
  public static TDataMgr DataMgr = null;                 // 資料管理器
  public static TUIMgr UIMgr = null;                     // 視窗管理器
  public static TAudioMgr AudioMgr = null;               // 音效管理器
  public static TRoleMgr RoleMgr = null;                 // 角色管理器
  public static TFBMgr FBMgr = null;                     // FB管理器
  public static TCommunityMgr CommunityMgr = null;       // Community管理器
  public static TAchievementMgr AchievementMgr = null;   // 成就管理器
  public static TJPMgr JPMgr = null;                     // JP管理器
  public static TChatMgr ChatMgr = null;                 // 壙等頻道管理器
  public static TMarqueeMgr MarqueeMgr = null;           // 跑馬燈管理器
  public static TBubbleMsgMgr BubbleMsgMgr = null;       // 吐訊小管理器
  public static TGoldCoinMgr GoldCoinMgr = null;         // 金幣管理器
  public static THeadPicMgr HeadPicMgr = null;           // 大頭照管理器
  public static TSlotMgr SlotMgr = null;                 // Slot機台管理
  public static TIABMgr IABMgr = null;                   // 內置支付控管
  public static TTalkingDataMgr TalkingDataMgr = null;   // 統計管理器
  public static TLittleGameMgr LittleGameMgr = null;     // 奬勵游戲管理器
  public static TUI_Common Common = null;                // 通用介面
  //---------------------------------------------

  /// <summary>
  /// Debug畫面訊息
  /// </summary>
  public static void DebugMsg(string vMsg)
  {
    // Only the exact text m_RecBuf.Clear triggers the extra marker line, which is logged before
    // the message itself.
    if (vMsg == "m_RecBuf.Clear") {
      Debug.Log("!!!!!");
    }
    Debug.Log(vMsg);
    if (DebugMgr != null) DebugMgr.AddMsg(vMsg);
  }

  public static byte LangKind = 0;           // 語言種類(請參考 TBase_Machine_Const.LangType)

  // Game ids by name, as Const_Game numbers them.
  public enum GameNameID { GameNameID_18 = Const_Game.GAME_MAHJONG }
};
