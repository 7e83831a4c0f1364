/*
 * Builds the list of news rows to show now, keeping only rows whose StartTime..EndTime window, as
 * OLE Automation dates, contains the server time. Which active rows pass depends on the
 * IsAskPhoneAuth flag, CheckOpenNews and phone-auth state. The result is trimmed to the rows kept.
 */
using UnityEngine;

public class Data_News : TLoader<rNews>
{
    #region 사용안함

    public rNews[] GetIND_NewsData()
    {
        return null;
    }
    #endregion

    public rNews[] GetNewsData()
    {
        rNews[] vNews = null;
        rNews[] vNews_Tmp = null;
        rNews vData;

        int iCount = 0;
        double dTime = GameInfo.GameMgr.ServerTime.ToOADate();

		vNews_Tmp = new rNews[Count];
        
        // When the flag is set and CheckOpenNews is true, every active row is kept except
        // ButtonKind 3 for an authenticated or MasterID role and ButtonKind 902 above VIP level 1
        // or when unauthenticated. The flag is then cleared, so later calls take the single-row
        // path.
        if(GameInfo.RoleMgr.IsAskPhoneAuth)
        {
			if (Const_Common.CheckOpenNews()) // 핸드폰 인증 전 무료코인 지급 & 포인트 상점에서 뉴스 표시
			{
				for( int i = 0; i < Count; i ++ )
				{
					vData = GetDataByIndex( i );

					// 공지종료일이 지났는지 체크
					if( dTime >= vData.StartTime && dTime <= vData.EndTime )
					{
                       if(vData.ButtonKind == 3 && (Const_Common.CheckIsPhoneAuth() == true || GameInfo.RoleMgr.OD.MasterID > 0))
					   {
						   continue;
					   }
					   else if(vData.ButtonKind == 902 && (GameInfo.RoleMgr.VIPLevel > 1 || Const_Common.CheckIsPhoneAuth() == false))
					   {
					       continue;
					   }
                       else
					   { 
							vNews_Tmp[iCount] = vData;
							iCount ++;
					   }
					}
				}
				
				GameInfo.RoleMgr.IsAskPhoneAuth = false;
			}
			else
			{
				for( int i = 0; i < Count; i ++ )
				{
					vData = GetDataByIndex( i );

					// 공지종료일이 지났는지 체크
					if( dTime >= vData.StartTime && dTime <= vData.EndTime )
					{						
						// This path keeps at most one row. For an authenticated role it takes the
						// first active H5GGStore row, and only at VIP level 1; otherwise it takes
						// the first active ButtonKind 3 row.
						if(Const_Common.CheckIsPhoneAuth() == true)
						{
							if(vData.ButtonKind != (int)eHomePageLinkKind.H5GGStore || GameInfo.RoleMgr.VIPLevel != 1)
								continue;
					
							vNews_Tmp[iCount] = vData;
							iCount ++;
							break;
						}
						else
						{
							if(vData.ButtonKind == 3)
							{
								vNews_Tmp[iCount] = vData;
								iCount ++;
								break;
							}
						}	
					}
				}
			}
		}
		else
		{
			// Same single-row selection as the branch above.
			for( int i = 0; i < Count; i ++ )
			{
				vData = GetDataByIndex( i );
                
				// 공지종료일이 지났는지 체크
				if( dTime >= vData.StartTime && dTime <= vData.EndTime )
				{
					if(Const_Common.CheckIsPhoneAuth() == true)
					{
						if(vData.ButtonKind != (int)eHomePageLinkKind.H5GGStore || GameInfo.RoleMgr.VIPLevel != 1)
							continue;
				
						vNews_Tmp[iCount] = vData;
						iCount ++;
						break;
					}
					else
					{
						if(vData.ButtonKind == 3)
						{
							vNews_Tmp[iCount] = vData;
							iCount ++;
							break;
						}
					}	
				}
			}
		}
        
        // The copy holds exactly iCount entries, so no match gives an empty array, not null.
        vNews = new rNews[iCount];
        
        for( int i = 0; i < vNews.Length; i ++ )
		{
			vNews[ i ] = vNews_Tmp[ i ];
        }

        return vNews;
    }
}
