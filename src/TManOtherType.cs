/*
 * Serializable value struct that holds more player fields, among them nested record structs, two
 * arrays and many DateTime stamps. Copying the struct copies the array references, so copies share
 * those arrays.
 */
using System;

[Serializable]
public struct TManOtherType
{
    public rProperty PlayerProperty;
    public rEffort Effort;
    public TEffortProperty1 EffortProperty1;
    public byte[] TodayMark;
    public rStoredValue VIPStoredValue;
    public DateTime Createtime;
    public uint OnLineTime;
    public DateTime MuteTime;
    public DateTime BigStoredTime;
    public byte FlowerSlotMark;
    public DateTime TIBigTime;
    public DateTime BingoJPTime;
    public DateTime TransferLimitTime;
    public byte ChatCount;
    public DateTime FlowerBigTime;
    //奪寶體驗卡用到的
    public DateTime BlackJackMarkTime;
    public DateTime SieGeBigTime;
    public int[] SlaveData;
    public int MasterID;
    public DateTime LoginTrunSlotTime;
};
