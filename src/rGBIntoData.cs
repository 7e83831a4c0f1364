/*
 * Holds the room kind and starting bet for entering a room; the constructor zeroes both, and the
 * class has no logic.
 */
using UnityEngine;                          //偵錯使用

//--進入房間資料
public class rGBIntoData
{
    public byte RoomKind;           //進入房間的種類
    public int BaseBet;             //進入房間後的起始地
    public rGBIntoData()
    {
        RoomKind = 0;
        BaseBet = 0;
    }
};
