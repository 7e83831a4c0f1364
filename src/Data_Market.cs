/*
 * Finds market rows by ObjID and ObjNum and decides from StatusKind and the open window whether a
 * row can be bought now.
 */
using UnityEngine;


public class Data_Market : TLoader<rMarket>
{
    /// <summary>
    /// Returns the first row whose ObjID is vObjID and whose ObjNum equals vTime, or a new rMarket
    /// when none match.
    /// </summary>
    public rMarket GetDataByData(ushort vObjID, byte vTime)
    {
        for(int i = 0; i < GetCount(); i++)
        {
            rMarket vData = GetDataByIndex(i);
            if (vObjID == vData.ObjID)
            {
                if(vTime == vData.ObjNum)
                {
                    return vData;
                }         
            }
        }

        return new rMarket();
    }

    //단일 마켓 구입 ON,OFF
    public bool ChcekMarketOnOff( rMarket vData )
    {
        // Period gives true only while server time, as an OLE Automation date, is within
        // OpenTime..CloseTime inclusive; any status other than the three cases gives false.
        byte nStatusCode = vData.StatusKind;
        switch( nStatusCode )
        {
            //닫기
            case (byte)eRewardStatusKind.eRewardStatus_Off: 
                return false;
            //열기
            case (byte)eRewardStatusKind.eRewardStatus_On: 
                return true;
            //기간         
            case (byte)eRewardStatusKind.eRewardStatus_Period:

                double currentTime = GameInfo.GameMgr.ServerTime.ToOADate();

                // A server time converting to 0 or less, such as an unset DateTime, which converts
                // to 0, keeps the period closed.
                if( currentTime <= 0 )
                { 
                    return false;      
                }

                //시작시간 < 현재 < 종료시간
                if( vData.OpenTime <= currentTime && vData.CloseTime >= currentTime )                            
                {
                    return true;
                }               

                break;      
        }

        return false;
    }
}
