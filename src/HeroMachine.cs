/*
 * Declares plain data carriers for a slot-style machine. Value structs cover reel stops, random
 * results, prize and rate pairs, saved cycle totals and per-picture angles. Serializable classes
 * cover system state and the slot and info messages that extend TBase types. The class
 * constructors allocate their nested objects and arrays, so a new THeroInfo already has a HeroYube
 * holding HeroInOut, HeroBonusAry and a PrizeRecord array.
 */
using System;

#region 一般結構
public struct rHeroStopdown
{
    public int BarID;
    public eHeroPic Pic;
    public int Line;

    public rHeroStopdown(int vBarID, eHeroPic vPic, int vLine)
    {
        this.BarID = vBarID;
        this.Pic = vPic;
        this.Line = vLine;
    }
};

/// <summary>
/// 遊戲轉滾輪及先判斷各軸上的Type
/// </summary>
public struct rHeroRand
{
    public eHeroPrize Prize;
    public eHeroPic Pic;
    public byte Rate;
    public byte Line;
    public Int32 Order;

    /// <summary>
    /// Puts every field back to NONE or 0 so that one instance can be reused.
    /// </summary>
    public void Clear()
    {
        Prize = eHeroPrize.NONE;
        Pic = eHeroPic.NONE;
        Rate = 0;
        Line = 0;
        Order = 0;
    }


};

public struct rHeroPrize
{
    public byte Prize;
    public byte Rate;
    public rHeroPrize(byte vPrize, byte vRate)
    {
        this.Prize = vPrize;
        this.Rate = vRate;
    }
};

public struct rHeroSave
{
    public UInt16 Cycle;
    public Int32 Money;
    public UInt16 Count;
    public rHeroSave(UInt16 vCycle, Int32 vMoney, UInt16 vCount)
    {
        this.Cycle = vCycle;
        this.Money = vMoney;
        this.Count = vCount;
    }
};

public struct rHeroAngle
{
    public Int32 ID;
    public string Mat;
    public eHeroPic Kind;
    public UnityEngine.Vector3 Angle;
    public rHeroAngle(Int32 vID, string vMat, eHeroPic vKind, UnityEngine.Vector3 vAngle)
    {
        this.ID = vID;
        this.Mat = vMat;
        this.Kind = vKind;
        this.Angle = vAngle;
    }
};
#endregion

#region 系統狀態相關結構
[Serializable]
public class rHeroYuBe
{
    //點出入次數
    public rHeroInOut HeroInOut;
    //玩家的必中的免費牌來源
    public rHeroBonusAry HeroBonusAry;
    //存錢罐模式
    public byte SaveMode;
    //自動時的存錢標准
    public Int32 BonusLord;

    public Byte BonusCount;
    public Byte NowBonus;
    public Byte BonusEnding;

    //中獎線狀態
    public rPrizeRecord[] PrizeRecord;

    public rHeroYuBe()
    {
        HeroInOut = new rHeroInOut();
        HeroBonusAry = new rHeroBonusAry();
        // Nine slots, one per prize line as its comment says; only the array itself is allocated
        // here.
        PrizeRecord = new rPrizeRecord[9];
    }
};
[Serializable]
public class rHeroBonusAry
{
    public Int32[] HeroBonusAry;
    public rHeroBonusAry()
    {
        // Ten counters, all zero until they are set.
        HeroBonusAry = new Int32[10];
    }
};
#endregion


//slot回應
[Serializable]
public class THeroSlotInfo : TBaseSlotInfo
{
    //輪數紀錄
    public Int32 TotalCycle;
    //重壓線倍率
    public UInt16 BB;
    //轉台獨量
    public UInt16 SB;
    public THeroSlotInfo()
    {
    }
};
 
//通用Info
[Serializable]
public class THeroInfo : TBaseInfo
{
    public rHeroYuBe HeroYube;
    public THeroInfo()
    {
        // Allocated here so that HeroYube is not null on a new instance.
        HeroYube = new rHeroYuBe();
    }
};

[Serializable]
public class THeroSlotAutoStop : TBaseSlotAutoStop
{
    public THeroSlotAutoStop()
    {
    }
};
