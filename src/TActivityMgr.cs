/*
 * Decides whether an activity row is running at the current server time. IsInActivity matches rows
 * by game kind, and IsInActivity_ByActID matches them by activity number. For each match,
 * GetStartTime and GetEndTime rebuild the window from the row's cycle type and write it back onto
 * the row. The window is then tested as start <= now < end, with all values as OLE Automation
 * dates.
 */
using System;

public static class TActivityMgr
{
	/// <summary>
	/// Returns true if any row with this game kind is inside its window. It returns false when the
	/// data manager is absent or no matching row is active.
	/// </summary>
	public static bool IsInActivity(int vGameType)
	{
		if (GameInfo.DataMgr == null)
		{
			return false;
		}
		for (int i = 0; i < GameInfo.DataMgr.Data_Activity.Count; i++)
		{
			rActivity dataByIndex = GameInfo.DataMgr.Data_Activity.GetDataByIndex(i);
			if ((int)dataByIndex.GameKind == vGameType)
			{
				// Start and end are recomputed from the cycle rules and stored on the row
				// before the test.
				dataByIndex.StartTime = TActivityMgr.GetStartTime(dataByIndex);
				dataByIndex.EndTime = TActivityMgr.GetEndTime(dataByIndex);
				if (dataByIndex.StartTime <= GameInfo.GameMgr.ServerTime.ToOADate() && dataByIndex.EndTime > GameInfo.GameMgr.ServerTime.ToOADate())
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Uses the same window test as IsInActivity, but matches rows on ActNum instead of GameKind.
	/// </summary>
	public static bool IsInActivity_ByActID(byte vActNum)
	{
		if (GameInfo.DataMgr == null)
		{
			return false;
		}
		for (int i = 0; i < GameInfo.DataMgr.Data_Activity.Count; i++)
		{
			rActivity dataByIndex = GameInfo.DataMgr.Data_Activity.GetDataByIndex(i);
			if ((int)dataByIndex.ActNum == (int)vActNum)
			{
				// Start and end are recomputed from the cycle rules and stored on the row
				// before the test.
				dataByIndex.StartTime = TActivityMgr.GetStartTime(dataByIndex);
				dataByIndex.EndTime = TActivityMgr.GetEndTime(dataByIndex);
				if (dataByIndex.StartTime <= GameInfo.GameMgr.ServerTime.ToOADate() && dataByIndex.EndTime > GameInfo.GameMgr.ServerTime.ToOADate())
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Cycle 1 returns the stored start unchanged. Cycle 2 puts the start on day WeekStart of the
	/// current Monday-to-Sunday week, with Sunday moved from 0 to 7. Cycle 3 uses today's date.
	/// Example: on a Wednesday (3) with WeekStart 1, AddDays(-2) gives that Monday at
	/// StartHour:StartMin. Any other cycle gives 0.
	/// </summary>
	public static double GetStartTime(rActivity vData)
	{
		DateTime serverTime = GameInfo.GameMgr.ServerTime;
		DateTime dateTime = GameInfo.GameMgr.ServerTime;
		byte rankCycle = vData.RankCycle;
		switch (rankCycle)
		{
		case 1:
			return vData.StartTime;
		case 2:
		{
			int num = (int)serverTime.DayOfWeek;
			if (num == 0)
			{
				num = 7;
			}
			int weekStart = (int)vData.WeekStart;
			serverTime = serverTime.AddDays((double)(weekStart - num));
			dateTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, (int)vData.StartHour, (int)vData.StartMin, 0);
			return dateTime.ToOADate();
		}
		case 3:
			dateTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, (int)vData.StartHour, (int)vData.StartMin, 0);
			return dateTime.ToOADate();
		default:
			return 0.0;
		}
	}

	/// <summary>
	/// Mirrors GetStartTime using WeekEnd, EndHour and EndMin. An unknown cycle yields 0, which is
	/// never later than a present-day server time, so such a row is never active.
	/// </summary>
	public static double GetEndTime(rActivity vData)
	{
		DateTime serverTime = GameInfo.GameMgr.ServerTime;
		DateTime dateTime = GameInfo.GameMgr.ServerTime;
		byte rankCycle = vData.RankCycle;
		switch (rankCycle)
		{
		case 1:
			return vData.EndTime;
		case 2:
		{
			int num = (int)serverTime.DayOfWeek;
			if (num == 0)
			{
				num = 7;
			}
			int weekEnd = (int)vData.WeekEnd;
			serverTime = serverTime.AddDays((double)(weekEnd - num));
			dateTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, (int)vData.EndHour, (int)vData.EndMin, 0);
			return dateTime.ToOADate();
		}
		case 3:
			dateTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, (int)vData.EndHour, (int)vData.EndMin, 0);
			return dateTime.ToOADate();
		default:
			return 0.0;
		}
	}
}
