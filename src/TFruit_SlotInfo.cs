/*
 * Declares the fruit slot's data holders: JP counters in rDiamondYube, an exchange-rate record,
 * slot and auto-stop types built on the shared base classes, and TFruitInfo, which owns one
 * rDiamondYube. None of these types holds logic. Fields declared here start at zero, false or null
 * unless a constructor sets them.
 */
using System;
using UnityEngine;                          //偵錯使用


public class rDiamondYube
{
    public int TotalCycle;     //閃電
    public int Cycle;          //閃電
    public double Bell_JP;      //鐘的JP變數
    public byte Bell_Count;     //鐘的JP變數
    public double SmallFlower_JP;      //小花的JP變數
    public byte SmallFlower_Count;     //小花的JP變數
    //建構式--------------------------------------------------------------------

    //建構子（初始化），和類別名稱相同
    public rDiamondYube()
    {

    }
};

public struct rExchengRateData
{
  public int RegId;
  public UInt16 ExchengRate;
  public UInt16 Level;

  public rExchengRateData(int iRegId, UInt16 iExchengRate, UInt16 iLevel)
  {
    RegId = iRegId;
    ExchengRate = iExchengRate;
    Level = iLevel;
  }
}

public class TFruitSlotInfo : TBaseSlotInfo
{
    public int Rush;
    public TFruitSlotInfo()
    {
    }
};


public class TFruitInfo : TBaseInfo
{
    public rDiamondYube DiamondYube;

    //建構式--------------------------------------------------------------------

    //建構子（初始化），和類別名稱相同
    public TFruitInfo()
    {
        // Creating DiamondYube here means a new TFruitInfo never starts with it null.
        DiamondYube = new rDiamondYube();
    }
};

public class TFruitJPInfo
{
    public int GetJPMoney;          //拿走JP的金錢數
    /// <summary>
    /// These mirror the four Bell and SmallFlower fields of rDiamondYube by name and type, but are
    /// separate storage.
    /// </summary>
    public double Bell_JP; //鐘的JP變數
    public byte Bell_Count;     //鐘的JP變數
    public double SmallFlower_JP;      //小花的JP變數
    public byte SmallFlower_Count;     //小花的JP變數
    //建構式--------------------------------------------------------------------

    //建構子（初始化），和類別名稱相同
    public TFruitJPInfo()
    { 

    }
};

public class TFruitSlotAutoStop : TBaseSlotAutoStop 
{
    public bool QuickStop;      //轉輪是否被Quick
    public TFruitSlotAutoStop()
    {

    }
};
