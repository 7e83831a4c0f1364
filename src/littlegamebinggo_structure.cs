/*
 * Plain data for little-game list entries and table schedules; constructors set defaults only, and
 * both schedule times start at DateTime.MinValue.
 */
using System;
using UnityEngine;

public class rLittleGameList
{
    public byte GameIndex;
    public Texture Tex;     
    public bool Start;
    public bool Wait;       
    public int BuyMoney;        
    public string StartTime;     

    public rLittleGameList()
    {

    }
}

public class rLittleGameTableInfo
{
    public DateTime StartTime;
    public DateTime EndTime;
    public byte GameCount;

    public rLittleGameTableInfo()
    {
        StartTime = new DateTime();
        EndTime = new DateTime();
        GameCount = 0;
    }
}
