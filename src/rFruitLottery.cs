/*
 * Only the bool constructor allocates the nine-byte Lottery; default(rFruitLottery) leaves it
 * null.
 */
using System;

//struct(拉霸輪軸之結構)
public struct rFruitLottery
{
    public Int32 Rate;         //整張表率100萬分之的值
    public Byte[] Lottery;     //中獎獎帶
    public rFruitLottery(bool aBool)
    {
        Rate = 0;
        Lottery = new Byte[9];
    }
};
