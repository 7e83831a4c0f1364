/*
 * Shared constants and data holders for a prize-exchange screen and a flower slot machine.
 * Const_Exchange keeps exchange-mode codes, filter integers, instruction text lines whose leading
 * bracket tags set line color, and arrays of code strings read by position. The other types only
 * carry values: a win record, prize kind and rate pairs, reel angle entries, auto-stop entries and
 * LED status. Apart from constructors, only rFlowerLEDStatus has a method, Free.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 景品遊戲 公用標頭檔
/// </summary>
public static class Const_Exchange
{
	/// <summary>
	/// 無
	/// </summary>
	public const Int32 EXCHANGE_NONE = 0x00;
	/// <summary>
	/// 直接兌換
	/// </summary>
	public const Int32 EXCHANGE_DIRECT = 0x01;
	/// <summary>
	/// 參加摸彩
	/// </summary>
	public const Int32 EXCHANGE_LOTTERY = 0x02;
	/// <summary>
	/// 比對，改用整數
	/// </summary>
	public const Int32 FILTER_ALL = 0;
	/// <summary>
	/// The filter values match the exchange codes (0 with EXCHANGE_NONE, 1 with EXCHANGE_DIRECT, 2
	/// with EXCHANGE_LOTTERY), so one integer can be compared against either set.
	/// </summary>
	public const Int32 FILTER_DIRECT = 1;
	public const Int32 FILTER_LOTTERY = 2;
	/// <summary>
	/// 景品積分系統
	/// </summary>
	public static String[] HowGetPointMsg = new String[]{
			"1.遊戲中將不定期舉辦相關活動，於活動期間達成指定",
			"條件（例如：至指定或任意機台遊玩、儲值…），即可",
			"獲得系統回饋的【景品點數】。",
			"2.景品點數回饋會視活動方式有所不同",
			"（例如：因機台押注額以及帳號VIP等級有所差異，押注",
			"額、VIP等級越高所獲得的景品回饋點數越多…）",
			"3.景品點數累積上限為99,999點，當景品點數達累積上",
			"限時將無法再繼續累積；活動結束後相關景品點數即清除",
			"歸0。",
			"[FF0000]※超出累積上限的景品點數將由系統回收，不再另行補發",
			"[FF0000]，需請各位貴賓留意",
			"[FFFF33]【例】貴賓高進已累積擁有景品點數99,995，又於英雄",
			"[FFFF33]無敵A機台結算，原本應可獲得系統贈送景品點數10點",
			"[FFFF33]但景品點數加總後將超過其累積上限，故有 5點被系統回",
			"[FFFF33]收，最後僅能再累積增加 4點景品點數。"
		};
	/// <summary>
	/// 景品兌換說明
	/// </summary>
	public static String[] HowBarterPrizeMsg = new String[]{
			"1.分別有「參加摸彩」及「直接換取」二種換取到景品",
			"的方式，前提是必需帳號等級滿20級、且擁有足夠兌換，",
			"的景品點數，才可參加摸彩或兌換景品。",
			"2.參加摸彩：",
			"  (1)於景品介面左上方下拉式選單，點選『摸彩』，",
			"  將列示所有摸彩類型景品；點擊想參加摸彩獎項圖示",
			"  ，可開啟奬項詳細說明並可進行摸彩券兌換。",
			"  (2)景品摸彩券無限制可兌換數量，所擁有的摸彩券數",
			"  量越多，中獎機會越高。",
			"3.直接換取：",
			"  (1)在景品介面左上方下拉式選單，點選『直接換』，",
			"  將列示所有該類型景品；點擊想兌換的獎項圖示，",
			"  可開啟奬項詳細說明並可進行兌換。",
			"  (2)部份直接換類型景品為限量兌換，若已被兌換完畢",
			"  ，將無法再被進行兌換。",
			"  (3)『實體景品獎項』限制每個帳號只能兌換乙次，不",
			"  能重複兌換。"
		};
	/// <summary>
	/// 景品發放說明
	/// </summary>
	public static String[] HowBarterMsg = new String[]{
			"1.景品發放說明：",
			"  (1)摸彩券、兌換券，將發放至人物『道具欄→其它』。",
			"  (2)序號獎項（例如：咖啡、便利商店點數），",
			"  於兌換後可點擊景品介面右下角→領獎中心，",
			"  該介面點選所成功兌換的序號獎項圖示即會顯示",
			"  相關序號密碼資料，需請玩家自行妥善保管序號資訊，",
			"  以利自行儲值兌獎。",
			"  (3)其餘虛擬獎項(如:金幣、道具)，發放至玩家",
			"  『大廳禮物區』",
			"2.非序號類實體兌換券：",
			"  (1)當參加摸彩中獎或直接換取的景品為實體獎項時，",
			"  必需請得獎貴賓完成領獎資訊填寫、回傳，以保障您的",
			"  領獎權益。",
			"  (2)各位得獎貴賓可至『景品>右下角『領獎中心』",
			"  可開啟等待玩家兌獎的各式獎項相關列表，直接點擊",
			"  實體獎項圖示，即可開啟『領獎資訊』填寫介面，",
			"  依序完成領獎資訊填寫、回傳。",
			"  (3)領獎資訊每個帳號只需填寫一次，已完成資訊填寫",
			"  者，若非想要更改相關資料，於下次活動兌獎時，將不",
			"  需要重複填寫，只需依介面提示操作回傳兌獎。"
		};
	/// <summary>
	/// Eleven entries, read by position, with index 0 an empty string. The array is static and not
	/// readonly, so any code can replace its entries at run time.
	/// </summary>
	public static String[] ErrMsg = new String[]{
			"",
			"60228",
			"60016",
			"60229",
			"60230",
			"60231",
			"60232",
			"60015",
			"60002",
			"60118",
			"60233"
		};
	/// <summary>
	/// Ten entries read by position: indexes 1 and 2 hold the same code, and indexes 5 to 7 are
	/// empty strings.
	/// </summary>
	public static String[] SendFillOutData_ErrMsg = new String[]{
			"60234",
			"60163",
			"60163",
			"60235",
			"60236",
			"",
			"",
			"",
			"60179",
			"60165"
	};

}
/// <summary>
/// Adds a win record to the fields TBaseInfo supplies.
/// </summary>
public class TFlowerInfo:TBaseInfo{
    //紀錄中獎次數
    public rFlowerInOut FlowerInOut;

    /// <summary>
    /// 類別建構子
    /// </summary>
    public TFlowerInfo()
    {
        // Created here, so the record exists as soon as the info object is built.
        FlowerInOut = new rFlowerInOut();
    }
}
/// <summary>
/// 花花歷史盤面資訊
/// </summary>
public class TFlowerSlotInfo : TBaseSlotInfo
{
    /// <summary>
    /// Defaults to 0 until assigned; the empty constructor adds no setup beyond TBaseSlotInfo's.
    /// </summary>
    public int TotalCycle;
    public TFlowerSlotInfo()
    {
    }
}

/// <summary>
/// 獎項資訊
/// </summary>
public class rPrizeData
{
    /// <summary>
    /// 獎項種類
    /// </summary>
    public Byte PrizeKind;
    /// <summary>
    /// 獎項倍率
    /// </summary>
    public Int32 PrizeRate;

    public rPrizeData(Byte vPrizeKind, Int32 vPrizeRate)
    {
        PrizeKind = vPrizeKind;
        PrizeRate = vPrizeRate;
    }
}
/// <summary>
/// 紀錄中獎資訊
/// </summary>
public class rFlowerInOut
{
    /// <summary>
    /// BB and RB are UInt16, so they hold at most 65535 and wrap to 0 past that in unchecked
    /// arithmetic.
    /// </summary>
    public Int32 TotalCycle;
    public Int32 Cycle;
    public UInt16 BB;
    public UInt16 RB;

    public rPrizeRecord[] PrizeRecord;

    public rFlowerInOut()
    {
        // Fixed length 9. The constructor creates no elements, so each slot keeps its type's
        // default value until filled.
        this.PrizeRecord = new rPrizeRecord[9];
    }
}
/// <summary>
/// 花花機影片定位跑轉結構
/// </summary>
public struct rFlowerAngle
{
    /// <summary>
    /// Value type: assigning or reading one from an array gives a copy, so changes must be written
    /// back to take effect.
    /// </summary>
    public Int32 ID;
    public string Mat;
    public eFlowerPic Kind;
    public Vector3 Angle;

    public rFlowerAngle(Int32 vID, string vMat, eFlowerPic vKind, Vector3 vAngle)
    {
        ID = vID;
        Mat = vMat;
        Kind = vKind;
        Angle = vAngle;
    }
}
/// <summary>
/// 花花自動停止停輪結構
/// </summary>
public struct rFlowerStopdown
{
    /// <summary>
    /// Value type built only through the constructor below or default, which leaves every field
    /// zero or its default.
    /// </summary>
    public Int32 BarID;
    public eFlowerPic Pic;
    public Int32 Line;

    public rFlowerStopdown(Int32 vBarID, eFlowerPic vPic, Int32 vLine)
    {
        BarID = vBarID;
        Pic = vPic;
        Line = vLine;
    }
}
/// <summary>
/// 花花 SLOT LED 遊戲參數
/// </summary>
public struct rFlowerLEDStatus
{
    /// <summary>
    /// 當前玩家的盤面
    /// </summary>
    public Byte Index;
    /// <summary>
    /// 當前玩家遊玩時間
    /// </summary>
    public float PlayerTime;
    /// <summary>
    /// 通電設定已設定
    /// </summary>
    public Boolean IsPowerSet;

    public rFlowerLEDStatus(Byte vIndex, float vPlayerTime, Boolean vIsPowerSet)
    {
        Index = vIndex;
        PlayerTime = vPlayerTime;
        IsPowerSet = vIsPowerSet;
    }
    /// <summary>
    /// 釋放
    /// </summary>
    public void Free()
    {
        // Free changes the struct in place, so it only clears the variable or array element it is
        // called on, never a copy made earlier.
        Index = 0;
        PlayerTime = 0;
        IsPowerSet = false;
    }
}
/// <summary>
/// 花花機LED自動停輪暫存資料
/// </summary>
public class TFlowerSlotAutoStop : TBaseSlotAutoStop
{
    /// <summary>
    /// Adds nothing to TBaseSlotAutoStop.
    /// </summary>
    public TFlowerSlotAutoStop() { }
}
