/*
 * Bingo data and constants. rUI_Bingo decodes a table-state packet, and Data_Bingo turns a table
 * row into a 5-by-5 rBingoCard. Data_BingoBonusRate maps a ball count to a rate row and a disk
 * value to a level, using the ascending Const_Bingo.DiskLevel thresholds.
 */
using UnityEngine;
using System;


public struct rBingoGrid
{
    public int Number;
    public bool IsHit;

    public void Clear()
    {
        Number = 0;
        IsHit = false;
    }
}

public struct rBingoCard
{
    public int ID;
    public rBingoGrid[] Grid;

    /// <summary>
    /// Allocates the 25-cell grid and clears it; default(rBingoCard) leaves Grid null, so Clear and
    /// GetTableByID's Grid writes need a card built here.
    /// </summary>
    public rBingoCard( bool vBool )
    {
        ID = 0;
        Grid = new rBingoGrid[25];

        for ( int i = 0; i < Grid.Length; ++i )
        {
            Grid[i].Clear();
        }
    }

    public void Clear()
    {
        ID = 0;

        for (int i = 0; i < Grid.Length; ++i)
        {
            Grid[i].Clear();
        }
    }
}

public struct rUI_Bingo
{
    public int TableID;
    public int SingleCard;
    public int Status;
    public int Sec;
    public int BuyCount;

    public int[] Card;

    public int Count;
    public rBingoBall[] Ball;

    /// <summary>
    /// 讀取封包
    /// </summary>
	public rUI_Bingo(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
        // Fields are read in wire order: a table byte, a single-card int, status, seconds and
        // buy-count bytes, BuyCount shorts into Card, a ball-count byte, then an index byte and a
        // number byte per ball. The sender must use the same order.
        TableID = vMsg.ReadByte();
        SingleCard = vMsg.ReadInt();
        Status = vMsg.ReadByte();
        Sec = vMsg.ReadByte();
        BuyCount = vMsg.ReadByte();
        Card = new int[BuyCount];

        if (BuyCount > 0)
        {
            for (int i = 0; i < BuyCount; ++i)
            {
                Card[i] = vMsg.ReadShort();
            }
        }

        Count = vMsg.ReadByte();
        Ball = new rBingoBall[Count];

        for (int i = 0; i < Count; ++i)
        {
            Ball[i].Index = vMsg.ReadByte();
            Ball[i].Number = vMsg.ReadByte();
        }
	}
}

public class Data_Bingo : TLoader<rBingoData>
{
	/// <summary>
	/// 根據ID取得賓果表格資料
	/// </summary>
	public rBingoCard GetTableByID( int vID )
	{
		// Grid is filled row by row while the Num fields are transposed: Grid[r * 5 + c] takes
		// Num(c * 5 + r + 1). For example, Grid[7], at row 1 column 2, takes Num12.
		rBingoCard tCard = new rBingoCard(true);
		rBingoData tData = GetDataByKey(vID);

		tCard.ID = tData.ID;
		tCard.Grid[0].Number = tData.Num1;
		tCard.Grid[1].Number = tData.Num6;
		tCard.Grid[2].Number = tData.Num11;
		tCard.Grid[3].Number = tData.Num16;
		tCard.Grid[4].Number = tData.Num21;
		tCard.Grid[5].Number = tData.Num2;
		tCard.Grid[6].Number = tData.Num7;
		tCard.Grid[7].Number = tData.Num12;
		tCard.Grid[8].Number = tData.Num17;
		tCard.Grid[9].Number = tData.Num22;
		tCard.Grid[10].Number = tData.Num3;
		tCard.Grid[11].Number = tData.Num8;
		tCard.Grid[12].Number = tData.Num13;
		tCard.Grid[13].Number = tData.Num18;
		tCard.Grid[14].Number = tData.Num23;
		tCard.Grid[15].Number = tData.Num4;
		tCard.Grid[16].Number = tData.Num9;
		tCard.Grid[17].Number = tData.Num14;
		tCard.Grid[18].Number = tData.Num19;
		tCard.Grid[19].Number = tData.Num24;
		tCard.Grid[20].Number = tData.Num5;
		tCard.Grid[21].Number = tData.Num10;
		tCard.Grid[22].Number = tData.Num15;
		tCard.Grid[23].Number = tData.Num20;
		tCard.Grid[24].Number = tData.Num25;

		return tCard;
	}
}

public class Data_BingoBonusRate : TLoader<rBingoBonusRate>
{
	private rBingoBonusRate mRateData;
	/// <summary>
	/// Scans rows in index order and returns the ID of the first row whose balls is at least
	/// vBallNum, or 0 if none is; mRateData keeps the last row read. With rows of 5 and 10 balls, a
	/// count of 7 returns the second row's ID.
	/// </summary>
	public ushort GetDataIDByBallNum( byte vBallNum )
	{
        for (int i = 0; i < Count; ++i)
        {
            mRateData = GetDataByIndex(i);

            if (mRateData.balls >= vBallNum)
            {
                return mRateData.ID;
            }
        }

        return 0;
	}

    /// <summary>
    /// Returns 1 to 6: up to 10 gives 1, 11 to 30 gives 2, 31 to 50 gives 3, 51 to 75 gives 4, 76
    /// to 100 gives 5, and above 100 gives 6. For example, 100 passes 10, 30, 50 and 75 but not
    /// 100, so it gives 5.
    /// </summary>
    public byte GetRateLevel(int vDisk)
    {
        byte vLevel = 1;

        for (int i = 0; i < Const_Bingo.DiskLevel.Length; ++i)
        {
            if (0 == i)
            {
                if (vDisk <= Const_Bingo.DiskLevel[i])
                {
                    return vLevel;
                }

                ++vLevel;
            }
            else if (vDisk > Const_Bingo.DiskLevel[i])
            {
                ++vLevel;
            }
            else
            {
                return vLevel;
            }
        }

        return vLevel;
    }
}

public static class Const_Bingo
{
    public enum Stage
    {
        None = 0,
        BuyCard,
        StartUp,
        Bingo,
        Quit,
    }

    public const byte MaxBallCnt = 9;
    public const int MaxBuySec = 30;
    public const int MaxPeople = 20;
    public const int MaxBall = 30;

    //賓果遊戲臺號:
    public const string Str_001 = "50902"; 
    //連上線路牌號:
    public const string Str_002 = "50903";
    //賓果局號:
    public const string Str_003 = "50904"; 
    //賓果號碼:
    public const string Str_004 = "50905"; 
    //賓果彈球
    public const string Str_005 = "50906"; 
    //賓果號碼球叫號進度
    public const string Str_006 = "50907"; 
    //已關閉轉盤 等待開獎動畫
    public const string Str_007 = "60123"; 
    //已反饋開獎動畫 等待播放
    public const string Str_008 = "60124";
    //請稍候再試
    public const string Str_009 = "60093"; 
    //通訊斷限制購賓果卡
    public const string Str_010 = "60125"; 
    //tStopBuy
    public const string Str_011 = "60126"; 
    //tCloseSingleCard
    public const string Str_012 = "60127"; 
    //tCardNumError
    public const string Str_013 = "60128"; 
    //tNoCardNum
    public const string Str_014 = "60129"; 
    //tCardNumRepeat
    public const string Str_015 = "60130"; 
    //tCardNumFull
    public const string Str_016 = "60131"; 
    //tNoCard
    public const string Str_017 = "60118";
    //tEndBetCard
    public const string Str_018 = "60132"; 
    //tNoMoreCard
    public const string Str_019 = "60117"; 
    //tDontEnoughMoney
    public const string Str_020 = "60122";
    //MsgTimeout
    public const string Str_021 = "60097";

    /// <summary>
    /// Must stay ascending, since GetRateLevel stops at the first threshold not exceeded.
    /// </summary>
    public static int[] DiskLevel = new int[] { 10, 30, 50, 75, 100 };
}
