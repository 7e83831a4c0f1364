using System;
using System.Collections.Generic;

/// <summary>
/// The sport game's saved bets of the last four days, as the web server lists them (index 0 is
/// today, 3 three days ago), and when they were fetched.
/// </summary>
public class rSportSaveData
{
    public List<rSportData>[] SaveData;
    public DateTime GetDataTime;
    public bool LoadEnd;

    /// <summary>
    /// Makes an empty list for each of the four days.
    /// </summary>
    public void init()
    {
        SaveData = new List<rSportData>[4];
        for (int i = 0; i < SaveData.Length; i++)
        {
            SaveData[i] = new List<rSportData>();
        }
        LoadEnd = false;
    }

    public void Clear()
    {
        if (SaveData == null)
            return;
        for (int i = 0; i < SaveData.Length; i++)
        {
            if (SaveData[i] != null)
                SaveData[i].Clear();
        }
        LoadEnd = false;
    }
}
