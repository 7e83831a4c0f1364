/*
 * Picks the first-purchase offer row for a pay kind and points value that is inside its time
 * window and not yet marked for the role. It also finds the MarkID of one fixed offer row.
 */
using UnityEngine;


public struct rFirstStored
{
    public ushort ID;
    public byte PayKind;
    public ushort Points;
    public double StartTime; //시작시간
    public double EndTime;   //종료시간
    public int MarkID;
    public int GiftID;
    public string Detail;
    public byte Rate;

    /// <summary>
    /// The bool only selects this constructor. MarkID becomes -1 and every other field is zero or
    /// empty, which is the value GetData returns when no row qualifies.
    /// </summary>
    public rFirstStored(bool bSet)
    {
        ID = 0;
        PayKind = 0;
        Points = 0;
        StartTime = 0;          //시작시간
        EndTime = 0;            //종료시간
        MarkID = -1;
        GiftID = 0;
        Detail = "";
        Rate = 0;
    }
}

public class Data_FirstStored : TLoader<rFirstStored>
{
	public rFirstStored GetData(int iKind, int iNum)
	{
		rFirstStored vData = new rFirstStored(true);

		int iCount = GetCount();
		for (int i = 0; i < iCount; i ++)
		{
			rFirstStored temp = GetDataByIndex(i); 
            
			// Among rows with this PayKind and Points, the first in index order that passes the
			// time and mark checks below is returned. The time check is inclusive on both ends,
			// using server time as an OLE Automation date.
			if (temp.PayKind == iKind && temp.Points == iNum)
			{
				// Start, 종료시간 체크
				if (GameInfo.GameMgr.ServerTime.ToOADate() >= temp.StartTime)
				{
					if (GameInfo.GameMgr.ServerTime.ToOADate() <= temp.EndTime)
					{
                        // -1일때는 항상 보여줌
                        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, temp.MarkID) == 0 || temp.MarkID == -1)
                        {
                            vData = temp;
						    break;
                        }
					}
				}
			}
		}

		return vData;
	}

    // 3000원 첫 결제 이벤트를 뉴비용으로 사용한다.
    public int GetNewBieMarkID()
    {
        int iMarkID = 0;

        int iCount = GetCount();
        for (int i = 0; i < iCount; i++)
        {
            rFirstStored vData = GetDataByIndex(i);

            if (vData.Points == 30 && vData.PayKind == 2) // 3천원 결제 캐릭터 크리스탈로 결제하는 내역
            {
                iMarkID = vData.MarkID;
                break;
            }
        }

        // Returns 0 when no row has those Points and PayKind.
        return iMarkID;
    }
}
