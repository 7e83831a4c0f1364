using System;
using UnityEngine;
using LanmeLor.Memory;

/* ============================================================
 * 百家牌九 公用標頭檔
 * ============================================================ */
/// <summary>
/// 百家牌九結果資料
/// </summary>
public class rCowCowResultData
{
    /// <summary>
    /// 牌種
    /// </summary>
    public byte CardKind;
    /// <summary>
    /// 贏或輸
    /// </summary>
    public bool IsWin;

    public rCowCowResultData()
    {
        this.CardKind = 0;
        this.IsWin = false;
    }
}
/// <summary>
/// 牌九時鐘
/// </summary>
public class rCowCowClock
{
    #region 全域變數
    /// <summary>
    /// 計時時鐘
    /// </summary>
    public GameObject Clock;
    /// <summary>
    /// 計時時鐘 - 個位數
    /// </summary>
    public UISprite Time0;
    /// <summary>
    /// 計時時鐘 - 10位數
    /// </summary>
    public UISprite Time1;
    /// <summary>
    /// 計時時間
    /// </summary>
    public float Timer;
    /// <summary>
    /// 開始更新
    /// </summary>
    public bool StartUpdate;
    #endregion
    public rCowCowClock()
    {
        Clock = null;
        Time0 = null;
        Time1 = null;
        Timer = 0;
        StartUpdate = false;
    }
    /// <summary>
    /// 更新時間
    /// </summary>
    public void UpdateClock()
    {
    }

    /// <summary>
    /// 設定時間
    /// </summary>
    public void SetTime()
    {
        // Layout is fixed before sprites are named, so switching between one and two digits never
        // shows a stale tens digit or a misplaced units digit. Time1 and Time0 must both be
        // assigned before this runs.
        CheckTimeStatus();
        // The tens sprite is only renamed at 10 or more; below that it is hidden by
        // CheckTimeStatus, so its old name is left as it was. Example: Timer 23.7 gives "Time2"
        // and "Time3".
        if (Timer >= 10)
            Time1.spriteName = "Time" + (int)(Timer / 10);
        // The cast truncates toward zero, and % keeps the fraction, so 9.9 shows "Time9". A Timer
        // above 99 gives a tens name past "Time9", and a negative Timer gives a name with a minus
        // sign.
        Time0.spriteName = "Time" + (int)(Timer % 10);
    }
    /// <summary>
    /// 檢查時間狀態
    /// </summary>
    private void CheckTimeStatus()
    {
        // Each branch compares before it writes, so calling this every frame does not reset the
        // active state or position when nothing has changed.
        if (Timer >= 10)
        {//需要二位數顯示時間
            if (!Time1.gameObject.activeInHierarchy)
            {
                Time1.gameObject.SetActive(true);
            }
            // With two digits the tens sits at x -10 and the units at x 6. With one digit the
            // units returns to the centre at x 0.
            if (Time1.transform.localPosition.x != -10f)
            {
                Time1.transform.localPosition = new Vector3(-10f, 0f, 0f);
            }
            if (Time0.transform.localPosition.x != 6f)
            {
                Time0.transform.localPosition = new Vector3(6f, 0f, 0f);
            }
        }
        else
        {//需要一位數顯示時間
            if (Time1.gameObject.activeInHierarchy)
            {
                Time1.gameObject.SetActive(false);
            }
            // Only x is compared, so a y or z offset set elsewhere stays in place until the digit
            // count changes.
            if (Time0.transform.localPosition.x != 0f)
            {
                Time0.transform.localPosition = Vector3.zero;
            }
        }
    }
    /// <summary>
    /// 開始更新時間
    /// </summary>
    public void StartClock()
    {
        // A zero or negative time never starts the clock, so StartUpdate stays false and Clock
        // stays as it was.
        if (Timer <= 0)
        {
            return;
        }
        this.StartUpdate = true;
        this.Clock.SetActive(true);
    }
}
/// <summary>
/// 牌九開牌結果類別
/// </summary>
public class rCowCowWinLose
{
    // 贏分
    public bool[] WinLose;

    public rCowCowWinLose()
    {
        // There is one flag for each of the four betting areas, and every flag starts false.
        this.WinLose = new bool[4];
    }
}
/// <summary>
/// 牌九開牌結果類別
/// </summary>
public class rCowCowResult
{
    #region 全域變數宣告
    public GameObject BaseObject;
    /// <summary>
    /// 背景
    /// </summary>
    public UISprite Background;
    /// <summary>
    /// 牌型
    /// </summary>
    public UISprite Kind;
    /// <summary>
    /// 輸 || 贏 || 和
    /// </summary>
    public UISprite WinLose;
    /// <summary>
    /// 倍數
    /// </summary>
    public UISprite Rate;
    #endregion Class全域變數宣告
    /// <summary>
    /// Class 建構子
    /// </summary>
    public rCowCowResult()
    {
        Background = null;
        Kind = null;
        WinLose = null;
        Rate = null;
    }
    /// <summary>
    /// 贏時的座標
    /// </summary>
    public void WinSet()
    {
        // All three sprites are turned back on here, because LoseSet hides Rate and nothing else
        // would show it again.
        this.Kind.enabled = true;
        this.WinLose.enabled = true;
        this.Rate.enabled = true;

        // On a win, the kind, the win/lose mark and the rate are spread across the row.
        Kind.transform.localPosition = new Vector3(-48.2f, 0, 0);
        WinLose.transform.localPosition = new Vector3(4.7f, 3, 0);
        Rate.transform.localPosition = new Vector3(57.7f, 8, 0);
    }
    /// <summary>
    /// 輸時的座標
    /// </summary>
    public void LoseSet()
    {
        this.Kind.enabled = true;
        this.WinLose.enabled = true;
        // A loss shows no rate. Rate is still moved to its win position, so a later WinSet only
        // needs to enable it.
        this.Rate.enabled = false;

        // Without the rate, kind and mark move right to stay centred in the row.
        Kind.transform.localPosition = new Vector3(-20f, 0f, 0f);
        WinLose.transform.localPosition = new Vector3(33f, 3f, 0f);
        Rate.transform.localPosition = new Vector3(57.7f, 8f, 0f);
    }
    /// <summary>
    /// 設定莊家圖片
    /// </summary>
    /// <param name="vKind">種類</param>
    /// <param name="vRate">倍數</param>
    /// <param name="vBackground">背景</param>
    public void SetBanker(string vKind, string vRate, string vBackground)
    {
        // WinLose is not touched here, so the banker row keeps whatever win/lose sprite it had
        // before. Background must be assigned, even though the constructor leaves it null.
        this.Kind.spriteName = vKind;
        this.Rate.spriteName = vRate;
        this.Background.spriteName = vBackground;
    }
    /// <summary>
    /// 設定圖片
    /// </summary>
    /// <param name="vKind">種類</param>
    /// <param name="vWinLose">贏或輸或和</param>
    /// <param name="vRate">倍數</param>
    /// <param name="vBackground">背景</param>
    /// <param name="vIsWin">是否贏?</param>
    public void SetPic(string vKind, string vWinLose, string vRate, string vBackground, bool vIsWin)
    {
        this.Kind.spriteName = vKind;
        this.WinLose.spriteName = vWinLose;
        this.Rate.spriteName = vRate;
        this.Background.spriteName = vBackground;
        // Sprite names are set before the layout call, and the vIsWin flag alone picks the layout,
        // whatever vWinLose names.
        if (vIsWin)
        {//贏
            WinSet();
        }
        else
        {//輸
            LoseSet();
        }
    }
}
/// <summary>
/// 輸贏排行榜資料
/// </summary>
public class rCowCowWinLoseData
{
    public string BackgroundName;
    public string KindName;
    public string WinLoseName;
    public string RateName;
}
/// <summary>
/// 莊家資訊
/// </summary>
public class rCowCowBankerInfo
{
    /// <summary>
    /// 當莊次數
    /// </summary>
    public byte BeBankerCount;
    /// <summary>
    /// 圖片號碼
    /// </summary>
    public byte PicID;
    /// <summary>
    /// 暱稱
    /// </summary>
    public string Name;
    /// <summary>
    /// 持有金額
    /// </summary>
    public int Money;

    public rCowCowBankerInfo()
    {
        this.BeBankerCount = 0;
        this.PicID = 0;
        this.Name = string.Empty;
        this.Money = 0;
    }
}
/// <summary>
/// 其它玩家資訊
/// </summary>
public class rCowCowPlayerInfo
{
    /// <summary>
    /// 線上排名
    /// </summary>
    public byte OrderID;
    /// <summary>
    /// 圖片號碼
    /// </summary>
    public byte PicID;
    /// <summary>
    /// 暱稱
    /// </summary>
    public string NickName;
    /// <summary>
    /// 持有金額
    /// </summary>
    public int Money;
    /// <summary>
    /// 勝利次數
    /// </summary>
    public byte WinCount;

    /// <summary>
    /// WinCount defaults to 0, so callers that have no win count can omit it.
    /// </summary>
    public rCowCowPlayerInfo(byte vOrderID, byte vPicID, string vNickName, int vMoney, byte vWinCount = 0)
    {
        this.OrderID = vOrderID;
        this.PicID = vPicID;
        this.NickName = vNickName;
        this.Money = vMoney;
        this.WinCount = vWinCount;
    }
}
/// <summary>
/// 玩家資訊封包
/// </summary>
public class rCowCowPlayerInfoPacket
{
    /// <summary>
    /// 玩家資訊
    /// </summary>
    public rCowCowPlayerInfo[] PlayerInfo;
    /// <summary>
    /// 遊戲類型
    /// court : 圓桌
    /// flat   : 平桌
    /// </summary>
    public int GameType;
}
/// <summary>
/// 桌頂排行榜玩家
/// </summary>
public class rCowCowTableTopRankPlayer
{
    #region 全域變數宣告
    /// <summary>
    /// 玩家物件
    /// </summary>
    public GameObject Player;
    /// <summary>
    /// 玩家 圖片
    /// </summary>
    public UITexture PlayerPic;
    /// <summary>
    /// 玩家 餘額 (進桌一開始)
    /// </summary>
    public UILabel PlayerMoney;
    /// <summary>
    /// 玩家 暱稱
    /// </summary>
    public UILabel PlayerNickName;
    /// <summary>
    /// 玩家 輸贏顯示文字
    /// </summary>
    public UILabel WinLoseMoney;
    /// <summary>
    /// 玩家 輸贏文字 背景
    /// </summary>
    public UISprite WinLoseBack;
    /// <summary>
    /// 贏家光圈
    /// </summary>
    public GameObject Light;
    #endregion
    /// <summary>
    /// Class Botton 建構式
    /// </summary>
    public rCowCowTableTopRankPlayer()
    {
        Player = null;
        PlayerPic = null;
        PlayerMoney = null;
        PlayerNickName = null;
        WinLoseMoney = null;
        WinLoseBack = null;
        Light = null;
    }
    /// <summary>
    /// 顯示輸贏分數
    /// </summary>
    /// <param name="vMoney"></param>
    public void ShowWinLoseMoney(int vMoney)
    {
        float vTweenTime = 0.4f;
        string vMsg = string.Empty;
        this.WinLoseBack.enabled = true;
        // Zero counts as a loss here: it shows "0" in white on the loser back and does not light
        // the ring.
        if (vMoney > 0)
        {//贏
            // Negative values already carry their own minus sign, so only wins get an added "+".
            // Example: 500 shows "+500", and -500 shows "-500".
            vMsg = "+" + vMoney.ToString();
            WinLoseMoney.color = Color.yellow;
            WinLoseBack.spriteName = "WinnerBack";
            // The winner ring is only switched on here and is only switched off in Reset, so Reset
            // must run between rounds.
            Light.SetActive(true);
        }
        else
        {//輸
            vMsg = vMoney.ToString();
            WinLoseMoney.color = Color.white;
            WinLoseBack.spriteName = "LoserBack";
        }
        // The label is put back at y -15 before each tween, so repeated calls always rise the same
        // 35 units, to y 20, over 0.4 s.
        WinLoseMoney.gameObject.transform.localPosition = new Vector3(0f, -15f, 0f);
        WinLoseMoney.gameObject.SetActive(true);
        WinLoseMoney.text = vMsg;
        TweenPosition.Begin(WinLoseMoney.gameObject, vTweenTime, new Vector3(0, 20, 0));
    }
    /// <summary>
    /// 重新設定
    /// </summary>
    public void Reset()
    {
        Light.SetActive(false);
        this.WinLoseBack.enabled = false;
        this.WinLoseMoney.gameObject.SetActive(false);
    }
}
/// <summary>
/// 桌子頂端的自己資訊
/// </summary>
public class rCowCowTableSelfInfo
{
    /// <summary>
    /// 莊家標誌
    /// </summary>
    public UISprite IsBanker;
    /// <summary>
    /// 玩家暱稱
    /// </summary>
    public UILabel Name;
    /// <summary>
    /// 玩家餘額
    /// </summary>
    public UILabel Money;

    public rCowCowTableSelfInfo()
    {
        IsBanker = null;
        Name = null;
        Money = null;
    }
}
/// <summary>
/// 重Shell->Unity傳進資訊
/// </summary>
public class rCowCowTableIntoInfo
{
    public rUI_BoardGameData GameData;
    public ByteArrayBuffer Msg;

    public rCowCowTableIntoInfo()
    {
        // rUI_BoardGameData is given its default value, which is null if it is a class and zeroed
        // fields if it is a struct.
        GameData = default(rUI_BoardGameData);
        Msg = null;
    }
}
/// <summary>
/// 預約資料
/// </summary>
public class rCowCowReservation
{
    public bool CanReservation;
    public byte Reservation;
    public rCowCowReservation()
    {
        // A new record allows a reservation and has no reservation count.
        CanReservation = true;
        Reservation = 0;
    }
}
/// <summary>
/// 輸贏資訊
/// </summary>
public class rCowCowWinLoseInfo
{
    /// <summary>
    /// 圖片 [0]花色 [1]數字 [2]倍率 [3]顏色
    /// </summary>
    public UISprite[] Result;

    public rCowCowWinLoseInfo()
    {
        // There are four slots, and all start null. Each must be assigned before SetReuslt or
        // Clear is called, because those loops touch every slot.
        this.Result = new UISprite[4];
    }
    /// <summary>
    /// 設定開牌結果
    /// </summary>
    /// <param name="vResult"></param>
    public void SetReuslt(bool[] vResult)
    {
        // The loop follows Result.Length, so vResult needs at least four entries, or the index
        // throws.
        for (int i = 0; i < Result.Length; i++)
        {
            this.Result[i].enabled = true;
            // This overload uses the plain "X" and "V" sprites, while the rCowCowWinLose overload
            // uses "BX" and "BV".
            if (!vResult[i])
            {
                this.Result[i].spriteName = "X";
            }
            else
            {
                this.Result[i].spriteName = "V";
            }
        }
    }
    /// <summary>
    /// 設定開牌結果
    /// </summary>
    /// <param name="vData"></param>
    public void SetReuslt(rCowCowWinLose vData, bool vIsTop = false)
    {
        // vIsTop is never read, so both call forms draw the same sprites.
        for (int i = 0; i < Result.Length; i++)
        {
            Result[i].enabled = true;
            if (vData.WinLose[i])
            {
                Result[i].spriteName = "BV";
            }
            else
            {
                Result[i].spriteName = "BX";
            }
        }
    }
    /// <summary>
    /// 清除贏輸圖示
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < Result.Length; i++)
        {
            this.Result[i].enabled = false;
        }
    }
}
/// <summary>
/// 統計玩家贏錢
/// </summary>
public class rCowCowPlayerWinData
{
    public int[] SelfWinMoney;
    /// <summary>
    /// 大家長
    /// </summary>
    public int[] HighPlayerWin;
    /// <summary>
    /// 其他玩家贏錢
    /// </summary>
    public int[][] OtherPlayerWin;

    public rCowCowPlayerWinData()
    {
        // There are four values, one per betting area. HighPlayerWin must stay the same length as
        // SelfWinMoney, because Clear indexes it with SelfWinMoney's bounds.
        SelfWinMoney = new int[4];
        HighPlayerWin = new int[4];
        // There are five other players, with one row of four area values for each.
        OtherPlayerWin = new int[5][];
        for (int i = 0; i < OtherPlayerWin.Length; i++)
        {
            OtherPlayerWin[i] = new int[4];
        }
    }

    public void Clear()
    {
        for (int i = 0; i < SelfWinMoney.Length; i++)
        {
            SelfWinMoney[i] = 0;
            HighPlayerWin[i] = 0;
        }
        for (int i = 0; i < OtherPlayerWin.Length; i++)
        {
            for (int j = 0; j < OtherPlayerWin[i].Length; j++)
            {
                OtherPlayerWin[i][j] = 0;
            }
        }
    }
}
/// <summary>
/// 桌面中央示燈
/// </summary>
public class rCowCowBanlanceInfo
{
    public byte CardKind;
    public byte MaxCard;
    public byte[] SortCard;
    public bool IsWin;

    public rCowCowBanlanceInfo()
    {
        this.CardKind = 0;
        this.MaxCard = 0;
        // This holds five sorted card bytes, matching the five centre positions in
        // Const_CowCowTable.CardPos.
        this.SortCard = new byte[5];
        this.IsWin = false;
    }
}
/* ============================================================ Define */
public class Const_CowCowTable
{
    #region 全域變數
    /// <summary>
    /// 其他玩家下注飛行國座標
    /// </summary>
    public static Vector3 OtherPlayerBetPos = new Vector3(-1000f, 0, 0);
    /// <summary>
    /// 上面跑馬燈起始座標
    /// </summary>
    public static Vector3 CowCowMarqueeTopPos = new Vector3(-2000f, 115f, 0);
    /// <summary>
    /// 下面跑馬燈起始座標
    /// </summary>
    public static Vector3 CowCowMarqueeBottomPos = new Vector3(-2000f, -55f, 0);
    /// <summary>
    /// 按鈕 再一次 灰色內容
    /// </summary>
    public static string ButtonAgainGray = "BetAgain_Gray";
    /// <summary>
    /// 按鈕 再一次 內容
    /// </summary>
    public static string ButtonAgainLight = "BetAgain";
    /// <summary>
    /// 牌子初始座標
    /// </summary>
    public static Vector3[] CardInitPos = new Vector3[]
    {
        new Vector3(205f, -40f, 0),
        new Vector3(595f, 380f, 0),
        new Vector3(345f, 380f, 0),
        new Vector3(95f, 380f, 0),
        new Vector3(-155f, 380f, 0),
    };
    /// <summary>
    /// 中心五張牌子座標
    /// </summary>
    public static Vector3[] CardPos = new Vector3[]
    {
        new Vector3(-65f, 0, 0),
        new Vector3(-30f, 0, 0),
        new Vector3(5f, 0, 0),
        new Vector3(40f, 0, 0),
        new Vector3(75f, 0, 0),
    };
    /// <summary>
    /// 區域籌碼飛行至莊家座標
    /// </summary>
    public static Vector3[] AreaCoinToBankerPos = new Vector3[]
    {
        new Vector3(370f, 200f, 0),
        new Vector3(120f, 200f, 0),
        new Vector3(-130f, 200f, 0),
        new Vector3(-380f, 200f, 0),
    };
    /// <summary>
    /// 其他玩家押注籌碼初始座標
    /// </summary>
    public static Vector3[] OtherPlayerCoinInitPos = new Vector3[]
    {
        new Vector3(950f, -230, 0),
        new Vector3(700f, -230, 0),
        new Vector3(450f, -230, 0),
        new Vector3(200f, -230, 0),
    };
    /// <summary>
    /// 玩家押注籌碼初始座標
    /// </summary>
    public static Vector3[] SelfCoinInitPos = new Vector3[]
    {
        new Vector3(-195f, -325f, 0),
        new Vector3(-445f, -325f, 0),
        new Vector3(-695f, -325f, 0),
        new Vector3(-945f, -325f, 0),
    };
    /// <summary>
    /// 區域籌碼飛行至線上玩家座標
    /// </summary>
    public static Vector3[] FlyToOnlinePos = new Vector3[]
    {
        new Vector3(950f, -240f, 0),
        new Vector3(700f, -240f, 0),
        new Vector3(450f, -240f, 0),
        new Vector3(200f, -240f, 0),
    };
    /// <summary>
    /// 區域籌碼飛行至自己座標
    /// </summary>
    public static Vector3[] FlyToSelfPos = new Vector3[]
    {
        new Vector3(-195f, -320f, 0),
        new Vector3(-445f, -320f, 0),
        new Vector3(-695f, -320f, 0),
        new Vector3(-945f, -320f, 0),
    };
    /// <summary>
    /// 區域籌碼飛行路線座標
    /// </summary>
    public static Vector3[][] CoinFlyPos = new Vector3[][]
    {
        new Vector3[]
        {
            new Vector3(950, 130, 0),
            new Vector3(-200, 130, 0),
            new Vector3(950, -15, 0),
            new Vector3(950, -150, 0),
            new Vector3(-200, -15, 0),
            new Vector3(-200, -150, 0),
            new Vector3(-195f, -320f, 0),
            new Vector3(950f, -240f, 0),
        },
        new Vector3[]
        {

            new Vector3(700, 130, 0),
            new Vector3(-450, 130, 0),
            new Vector3(700, -15, 0),
            new Vector3(700, -150, 0),
            new Vector3(-450, -15, 0),
            new Vector3(-450, -150, 0),
            new Vector3(-445f, -320, 0),
            new Vector3(700f, -240, 0),
        },
        new Vector3[]
        {
            new Vector3(450, 130, 0),
            new Vector3(-700, 130, 0),
            new Vector3(450, -15, 0),
            new Vector3(450, -150, 0),
            new Vector3(-700, -15, 0),
            new Vector3(-700, -150, 0),
            new Vector3(-695f, -325f, 0),
            new Vector3(450f, -240, 0),
        },
        new Vector3[]
        {
            new Vector3(200, 130, 0),
            new Vector3(-950, 130, 0),
            new Vector3(200, -15, 0),
            new Vector3(200, -150, 0),
            new Vector3(-950, -15, 0),
            new Vector3(-950, -150, 0),
            new Vector3(-945f, -320f, 0),
            new Vector3(200f, -240, 0),
        },
    };
    /// <summary>
    /// 牌桌狀態圖片
    /// </summary>
    public static string[] CowCowTableStatusPicName = new string[]
    {
        "BankerChange","BankerLose","BankerWin","GameStart","StartBet","StopBet","WaitNext","WinAgain"
    };
    /// <summary>
    /// 牌九牌種
    /// </summary>
    public static string[] CowCowCardKind = new string[]
    {
        "",
        "SpadesA","Spades2","Spades3","Spades4","Spades5","Spades6","Spades7","Spades8","Spades9","Spades10","SpadesJ","SpadesQ","SpadesK",
        "RedheartA","Redheart2","Redheart3","Redheart4","Redheart5","Redheart6","Redheart7","Redheart8","Redheart9","Redheart10","RedheartJ","RedheartQ","RedheartK",
        "FlowerA","Flower2","Flower3","Flower4","Flower5","Flower6","Flower7","Flower8","Flower9","Flower10","FlowerJ","FlowerQ","FlowerK",
        "SquareA","Square2","Square3","Square4","Square5","Square6","Square7","Square8","Square9","Square10","SquareJ","SquareQ","SquareK",
    };
    /// <summary>
    /// 籌碼名字
    /// </summary>
    public static string[] CowCowCoinName = new string[]
    {
        "Blue","DarkBlue","Purple","Green","Pink"
    };
    /// <summary>
    /// 6個排行榜玩家座標
    /// </summary>
    public static Vector3[] TopPlayerPos = new Vector3[]
    {
        new Vector3(575, 145, 0),
        new Vector3(-575, 145, 0),
        new Vector3(575, 0, 0),
        new Vector3(575, -135, 0),
        new Vector3(-575, 0, 0),
        new Vector3(-575, -135, 0),
    };
    /// <summary>
    /// This must match the length of TopPlayerPos, which lists six seats.
    /// </summary>
    public const int TopPlayerCount = 6;
    #endregion
}
/// <summary>
/// 桌面押注區圖片
/// </summary>
public class rBetArea_DTF
{
    public GameObject Area_Frame;

    public rBetArea_DTF()
    {
        Area_Frame = null;
    }
}
/// <summary>
/// 牌子物件(2張牌)
/// </summary>
public class rCardObj_DTF
{
    /// <summary>
    /// 兩張牌texture
    /// </summary>
    public UITexture[] Card_Tex;
    /// <summary>
    /// 兩張牌旋轉 (0:龍  1:虎)
    /// </summary>
    public GameObject[] Card_Rotation;

    public rCardObj_DTF()
    {
        // Index 0 is the dragon card and index 1 is the tiger card, as with Card_Rotation.
        Card_Tex = new UITexture[2];
        Card_Rotation = new GameObject[2];
    }
}
/// <summary>
/// 玩家龍虎塔勝利金額統計
/// </summary>
public class rDTFPlayerWinData
{
    public int[] SelfWinMoney;
    public int[] OtherPlayerWin;

    public rDTFPlayerWinData()
    {
        // There are three totals, one per betting area: dragon, tiger and tie.
        SelfWinMoney = new int[3];
        OtherPlayerWin = new int[3];
    }

    public void Clear()
    {
        for (int i = 0; i < SelfWinMoney.Length; i++)
        {
            SelfWinMoney[i] = 0;
        }
        for (int i = 0; i < OtherPlayerWin.Length; i++)
        {
            OtherPlayerWin[i] = 0;
        }
    }
}
/// <summary>
/// 龍虎塔  遊戲公用資料
/// </summary>
public static class Const_DTFight
{
    /// <summary>
    /// 牌池牌數
    /// </summary>
    public static readonly Int32 _TotalCardNum = 416;
    /// <summary>
    /// 區域籌碼飛行路線座標
    /// </summary>
    public static Vector3[][] CoinFlyPos = new Vector3[][]
    {
        new Vector3[]
        {
            new Vector3(-450, -111, 0),
            new Vector3(-980, -111, 0),
            new Vector3(-711, -310, 0),
        },
        new Vector3[]
        {

            new Vector3(-324, -300, 0),
            new Vector3(-854, -300, 0),
            new Vector3(-585f, -498, 0),
        },
    };
    /// <summary>
    /// 下注區域名稱對照
    /// </summary>
    public static string[] POKER_BCT_BETAREANAME = new string[]
    {
        "",             // 0 : 無
        "DragonArea",   // 1 : 龍勝
        "TigerArea",    // 2 : 虎勝
        "TieArea"       // 3 : 和局
    };
    /// <summary>
    /// 牌的 Texture 對應編號
    /// </summary>
    public static string[] POKER_BCT_Texture = new string[]
    {
        "card_face",    // 0 : 背面牌
        "S_01",         // 1 : 黑桃_[A] (表面牌,編號1~52)
        "S_02",         // 2 : 黑桃_2
        "S_03",         // 3 : 黑桃_3
        "S_04",         // 4 : 黑桃_4
        "S_05",         // 5 : 黑桃_5
        "S_06",         // 6 : 黑桃_6
        "S_07",         // 7 : 黑桃_7
        "S_08",         // 8 : 黑桃_8
        "S_09",         // 9 : 黑桃_9
        "S_10",         // A : 黑桃_10
        "S_11",         // 大撲克JQK對應顯示圖(C1牌)
        "S_12",    
        "S_13",
        "H_01",         // 红桃_A
        "H_02",         // 红桃_2
        "H_03",         // 红桃_3
        "H_04",         // 红桃_4
        "H_05",         // 红桃_5
        "H_06",         // 红桃_6
        "H_07",         // 红桃_7
        "H_08",         // 红桃_8
        "H_09",         // 红桃_9
        "H_10",         // 红桃_10
        "H_11",         // 大撲克JQK對應顯示圖(c2牌)
        "H_12",    
        "H_13",
        "F_01",         // 梅花_A
        "F_02",         // 梅花_2
        "F_03",         // 梅花_3
        "F_04",         // 梅花_4
        "F_05",         // 梅花_5
        "F_06",         // 梅花_6
        "F_07",         // 梅花_7
        "F_08",         // 梅花_8
        "F_09",         // 梅花_9
        "F_10",         // 梅花_10
        "F_11",         // 大撲克JQK對應顯示圖(c3牌)
        "F_12",    
        "F_13",
        "D_01",         // 方块_A
        "D_02",         // 方块_2
        "D_03",         // 方块_3
        "D_04",         // 方块_4
        "D_05",         // 方块_5
        "D_06",         // 方块_6
        "D_07",         // 方块_7
        "D_08",         // 方块_8
        "D_09",         // 方块_9
        "D_10",         // 方块_10
        "D_11",         // 大撲克JQK對應顯示圖(c4牌)
        "D_12",    
        "D_13"
    };
    /// <summary>
    /// 牌的 數值 對應編號 (根據 POKER_BCT_Texture 排序)
    /// </summary>
    public static byte[] POKER_BCT_POINT = new byte[]
    {
        0,                  // 0(使用 0 為牌背面)
        1, 2, 3, 4, 5,      // 黑桃_1~5
        6, 7, 8, 9, 10,     // 黑桃_6~A
        10, 10, 10,         // 黑桃_11, 黑桃_12, 黑桃_13
        1, 2, 3, 4, 5,      // 红桃_1~5
        6, 7, 8, 9, 10,     // 红桃_6~A
        10, 10, 10,         // 红桃_11, 红桃_12, 红桃_13
        1, 2, 3, 4, 5,      // 梅花_1~5
        6, 7, 8, 9, 10,     // 梅花_6~A
        10, 10, 10,         // 梅花_11, 梅花_12, 梅花_13
        1, 2, 3, 4, 5,      // 方块_1~5
        6, 7, 8, 9, 10,     // 方块_6~A
        10, 10, 10         // 方块_11,方块_12,方块_13
    };
    /// <summary>
    /// 桌面籌碼飛行至莊家座標
    /// </summary>
    public static Vector3[] AreaCoinToBankerPos = new Vector3[]
    {
        new Vector3(257f, 350, 0),
        new Vector3(-274f, 531f, 0),
        new Vector3(-5f, 332f, 0),
    };
    /// <summary>
    /// 其他玩家押注籌碼初始座標 
    /// </summary>
    public static Vector3[] OtherPlayerCoinInitPos = new Vector3[]
    {
        new Vector3(-476f, -85f, 0),
        new Vector3(-1007f, -85f, 0),
        new Vector3(-738f, -284f, 0),
    };
    /// <summary>
    /// 玩家押注籌碼初始座標
    /// </summary>
    public static Vector3[] SelfCoinInitPos = new Vector3[]
    {
        new Vector3(-336f, -182f, 0),
        new Vector3(-866f, -182f, 0),
        new Vector3(-596f, -381f, 0),
    };
    /// <summary>
    /// 牌子發牌的起始座標
    /// </summary>
    public static Vector3[] POKER_BCT_DEALSTARTPOS = new Vector3[]
    {
        new Vector3(161f, -85f, 0),     // 龍起始座標
        new Vector3(161f, -85f, 0)      // 虎起始座標
    };
    /// <summary>
    /// 牌子回收復原座標
    /// </summary>
    public static Vector3[] POKER_BCT_CARDRECOVERPOS = new Vector3[]
    {
            new Vector3(-415f, 110f, 0),    // 龍起始座標
            new Vector3(15f, 110f, 0)       // 虎起始座標
    };
    #region 伺服端定義請勿隨便更動!!
	/// <summary>
    /// 伺服端 龍虎牌桌動作分類
	/// </summary>
	public enum eDTFActionKind
	{
		/// <summary>
        /// 空
		/// </summary>
		DTFActionKind_None          =0,
		/// <summary>
        /// 新遊戲開始
		/// </summary>
		DTFActionKind_NewGame       =1,
		/// <summary>
        /// 開始下注
		/// </summary>
		DTFActionKind_BeginBet      =2,
		/// <summary>
        /// 開牌結果
		/// </summary>
		DTFActionKind_Result        =3,
        /// <summary>
        /// 結算完成
        /// </summary>
        DTFActionKind_EndGame       = 4,
		/// <summary>
        /// 洗牌
		/// </summary>
		DTFActionKind_Shuffle       =5,
	}
	/// <summary>
    /// 伺服端 龍虎押注 序號
	/// </summary>
	public enum eDTPBetKind
	{
		/// <summary>
        /// 玩家沒有下注
		/// </summary>
		DTFBetKind_None = 0,
		/// <summary>
        /// 玩家壓龍勝
		/// </summary>
		DTFBetKind_DragonWin = 1,
		/// <summary>
        /// 玩家壓虎勝
		/// </summary>
		DTFBetKind_TigerWin = 2,
		/// <summary>
        /// 玩家壓和局
		/// </summary>
		DTFBetKind_Tie = 3,
	}
	/// <summary>
    /// 伺服端 龍虎贏的區域
	/// </summary>
	public enum eDTFPrizeKind
	{
		/// <summary>
        /// 無
		/// </summary>
		DTFPrizeKind_None		= 0,
		/// <summary>
        /// 龍勝
		/// </summary>
		DTFPrizeKind_DragonWin	= 1,
		/// <summary>
        /// 虎勝
		/// </summary>
		DTFPrizeKind_TigerWin	= 2,
		/// <summary>
        /// 和
		/// </summary>
		DTFPrizeKind_Tie		= 3,
	}
	#endregion
}
