/*
 * Schedules local notifications through an Android Java plugin from the loaded rNotification rows
 * and saves the scheduled IDs to a file. SetLocalNotification first cancels every ID saved by the
 * previous run. It then schedules row 0 as daily reminders and rows 1 onward on the days of their
 * window, and finally saves the new IDs. All delays are seconds from one DateTime.Now snapshot.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;

public class rNotification
{
	public double StartTime;            // 게시시간        
	public double EndTime;              // 종료시간 
	/// <summary>
	/// In rows after the first, Days 0 means every day; in row 0 it is the number of daily
	/// reminders.
	/// </summary>
	public byte Days;					// 요일 1(월), 2(화), 3(수)...7(일)
	public string pushTime;             // 푸시시간
	public string Title;				// 게시 제목
	public string Detail;               // 게시 내용
}

/// <summary>
/// Serialized as a JSON array of scheduled IDs; -1 marks the placeholder record.
/// </summary>
public struct rNotifiID
{
	public int NotifiID;

	public rNotifiID(int vID)
	{
		NotifiID = vID;
	}
}

//알림서비스 - 방치형 게임 롤아웃
public struct rRouleNotifi
{
	public int RoleID;
	public DateTime NextTime;   // 알림 발생 시간
	public long NextTimeTick;   // 시간값
	
	public rRouleNotifi(bool vInit)
	{
		RoleID = 0;
		NextTime = new DateTime();
		NextTimeTick = 0;
    }
}

public class Data_Notification : TLoader<rNotification>
{
	public rRouleNotifi mRouleSave = new rRouleNotifi(true);
	
	/// <summary>
	/// The coroutine has no yield return, so all the work happens in its first step. Old
	/// notifications are cancelled even for an empty table, because SetNotifiData runs before the
	/// Count check.
	/// </summary>
	public IEnumerator SetLocalNotification()
	{
        mRouleSave = new rRouleNotifi(true);
		SetNotifiData();
        
        if ( Count <= 0 )   
        {
            yield break;
        }

        System.Collections.Generic.List<rNotifiID> vNotifiIDList = new System.Collections.Generic.List<rNotifiID>();
        
        #region 주간 알림
            rNotification vData2 = GetDataByIndex(0);
            // pushTime is used as an HHMM number: 930 gives hour 9 and minute 30.
            int iHour = vData2.pushTime.ToInt() / 100 % 100;
            int iMinute = vData2.pushTime.ToInt() % 100;
            
            DateTime vCreateTime = DateTime.Now;
            DateTime vStartTime = vCreateTime.AddDays(1d);
            
            // The first reminder falls tomorrow at the push time; at 22:00 with push time 0930 it
            // comes 41400 seconds after vCreateTime.
            vStartTime = new DateTime(vStartTime.Year, vStartTime.Month, vStartTime.Day, iHour, iMinute, 0, 0);
            
            for(int i = 0 ; i < vData2.Days; i ++)
	        {
                TimeSpan vComingTime = vStartTime - vCreateTime;
                int iSec = (int)vComingTime.TotalSeconds;
                
                string vTitleText = string.Empty;
                vTitleText = Const_Common.GetDataString((int)eDefaultData.NotifiTitle);
                
                int nRandomNotifiID = RandomNotifiNum();

                Debug.Log("every-notificationId: " + nRandomNotifiID);

                //알림 설정 실패하면 '공지서버'에서 알림 못받은걸로 처리..
                if(SetNotification( iSec, Const_Common.GetDataGameString(vData2.Title), Const_Common.GetDataGameString(vData2.Detail), nRandomNotifiID) == true)
                {
                    rNotifiID vNotifiID = new rNotifiID(nRandomNotifiID);
                    vNotifiIDList.Add(vNotifiID);
                }

                vStartTime = vStartTime.AddDays(1d);
	        }
        #endregion
        
		//임시로 0번 데이타는 주간 알림이니, 나머지 부터 계산
		for (int i = 1; i < GetCount(); i++)
		{
			rNotification vData = GetDataByIndex(i);  
			
            DateTime vStartDate = DateTime.FromOADate(vData.StartTime);
            DateTime vEndDate = DateTime.FromOADate(vData.EndTime);

            int iHour2 = vData.pushTime.ToInt() / 100 % 100;
            int iMinute2 = vData.pushTime.ToInt() % 100;

            DateTime vNow = vCreateTime;

            if (vEndDate >= vNow) // 끝나지 않아야 계산함.
            {
                TimeSpan vTotalTime = vEndDate.Subtract(vStartDate);

                int iDays = vTotalTime.Days;

                // Days are walked backward from the end date at the push time, for at most iDays +
                // 1 days, stopping once a target is before now. For example, a Monday–Thursday
                // window at 1000, run Tuesday 12:00 with Days 0, schedules Thursday and Wednesday.
                DateTime vTargetTime = new DateTime(vEndDate.Year, vEndDate.Month, vEndDate.Day, iHour2, iMinute2, 0, 0); // 종료시간 계산

                int iCount = 0;
                do
                {
                    if (vNow > vTargetTime)
                        break;

                    int iDays2 = (int)vTargetTime.DayOfWeek;
                    // DayOfWeek gives Sunday as 0, so it is mapped to 7 to match the 1 (Monday) to
                    // 7 (Sunday) numbering of Days.
                    if (iDays2 == 0) iDays2 = 7;

                    if (vData.Days == 0 || (vData.Days != 0 && iDays2 == vData.Days))
                    {
                        TimeSpan vComingTime = vTargetTime - vNow;
                        int iSec = (int)vComingTime.TotalSeconds;

                        string vTitleText = string.Empty;
                        vTitleText = Const_Common.GetDataString((int)eDefaultData.NotifiTitle);

                        int nRandomNotifiID = RandomNotifiNum();

                        Debug.Log("every-notificationId: " + nRandomNotifiID);

                        //알림 설정 실패하면 '공지서버'에서 알림 못받은걸로 처리..
                        if (SetNotification(iSec, Const_Common.GetDataGameString(vData.Title), Const_Common.GetDataGameString(vData.Detail), nRandomNotifiID) == true)
                        {
                            rNotifiID vNotifiID = new rNotifiID(nRandomNotifiID);
                            vNotifiIDList.Add(vNotifiID);
                        }
                    }

                    vTargetTime = vTargetTime.AddDays(-1d);
                    iCount++;
                }
                while (iCount <= iDays);
            }
		}
		
		// This replaces the -1 placeholder, so the next call can cancel these IDs.
		SaveNotifiData(vNotifiIDList.ToArray());
        Debug.Log("Total-notification: " + vNotifiIDList.Count.ToString());
        vNotifiIDList = null;
    }
	
	
	//저장된 정보로 전체 알림 끄기
	void SetNotifiData()
	{
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
		string vFileName = "NotifiID.txt";
		byte[] vData = Tools.Load(vPath, vFileName, (int)eSecretKeyID.NotifiData);
		
		// When Tools.Load returns null, nothing is cancelled and no placeholder is written.
		if(vData == null)
            return;
        
        rNotifiID[] vNotifiData = Tools.DeserializeObject<rNotifiID[]>(Encoding.UTF8.GetString(vData));
		for(int i = 0 ; i < vNotifiData.Length ; i ++)
		{
			if(vNotifiData[i].NotifiID != -1)
			{
				CancelNotifiByCode(vNotifiData[i].NotifiID);
			}
		}
		
		// Writing the placeholder right after cancelling keeps these IDs from being cancelled
		// again if scheduling stops before SaveNotifiData.
		SaveZeroData();
	}
	
	void CancelNotifiByCode(int iCode)
	{
		using (AndroidJavaClass cls = new AndroidJavaClass("com.diamond.notifi.LocalNotification"))
        {
            cls.CallStatic("Cancel", new object[] { iCode });
		}
	}
	
	void SaveNotifiData(rNotifiID[] vData)
	{
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
		string vFileName = "NotifiID.txt";
		
		string vJSON = Tools.SerializeObject( vData );
		
		Tools.Save(vPath, vFileName, Encoding.UTF8.GetBytes(vJSON), (int)eSecretKeyID.NotifiData);
	}
	
	void SaveZeroData()
	{
		rNotifiID[] vSet = new rNotifiID[1];
		vSet[0].NotifiID = -1;
		SaveNotifiData(vSet);
	}
	
	
    public void SetNotifiMsg(int vTitleID, int vMsgID, int vNextSec)
    {
    }
	
	//방치형 게임 롤아웃
	public void SetRouleActNotifi()
	{
    }
	
	public void SetRouleActNotifi_TEST()
	{
    }
	
	public void SaveRouleInfo(System.DateTime vTime)
	{
	}

	public void LoadRouleInfo()
	{
	}
	
	public int RandomNotifiNum()
	{
		// The int overload excludes the upper bound, so IDs run from 100000 to 999998.
		return UnityEngine.Random.Range(100000, 999999);
	}
	
	/// <summary>
	/// Returns true whenever the plugin's Add call returns; the delay, title, content, a fixed
	/// "icon" string and the code are passed in that order.
	/// </summary>
	public bool SetNotification( int iSec, string iTitle, string iContent , int NotifiCode )
	{	
        using (AndroidJavaClass cls = new AndroidJavaClass("com.diamond.notifi.LocalNotification"))
        {
            cls.CallStatic("Add", new object[] { iSec, iTitle, iContent, "icon", NotifiCode });
            return true;
		}
    }
}

public static class iOSLocalzNotification
{
    private static bool isRegisterNotification = false;

    public static void checkNotificationRegister()
    {
    }

    private static void RegisterNotification()
    {
    }

    public static void ClearNotification()
    {
    }
    public static void ScheduleLocalNotification(string title, string context, bool hasAction, int iSecond)
    {
    }
}
