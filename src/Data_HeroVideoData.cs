/*
 * Picks video rows for a story. A row can be taken by its position among matches, drawn at random
 * or by status values, or found for a given prize, scene and story. GetVideoData reuses one list
 * field, clearing and refilling it on each call before choosing from it. GetFixVideoData stores
 * how many ticks its search took, readable through FixVideoDataTimeData_Hero.
 */
using System;
using System.Collections.Generic;

public class Data_HeroVideoData : TLoader<rHeroVideoData>
{
    /// <summary>
    /// Reused by GetVideoData on each call. Free clears and nulls it, and GetVideoData recreates it
    /// when it finds it null.
    /// </summary>
    List<rHeroVideoData> mList = new List<rHeroVideoData>();

    long mGetVideoData;
    public long GetVideoDataTimeData_Hero { get { return mGetVideoData; } }
    long mFixVideoData;
    public long FixVideoDataTimeData_Hero { get { return mFixVideoData; } }

    public override void Free()
    {
        mList.Clear();
        mList = null;
        base.Free();
    }

    /// <summary>
    /// 取得影片id
    /// </summary>
    public ushort GetVideoID(int vRateIndex, byte vStoryID, byte vOrigin)
    {
        // vRateIndex is a 1-based position among rows matching both story and origin, in DataList
        // order. A value of 2 returns the ID of the second match. A value of 0, or one past the
        // last match, returns 0.
        int vIndex = 0;
        foreach (KeyValuePair<string, rHeroVideoData> tItem in DataList)
        {
            if (tItem.Value.Story == vStoryID && tItem.Value.IsOrigin == vOrigin)
            {
                vIndex++;
                if (vIndex == vRateIndex)
                {
                    return tItem.Value.ID;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 取得影片資料
    /// </summary>
    public rHeroVideoData GetVideoData(byte vStoryID, byte vMode, byte vStatus1, byte vStatus2)
    {
        if (mList == null)
        {
            mList = new List<rHeroVideoData>();
        }
        else
        {
            mList.Clear();
        }

        foreach (KeyValuePair<string, rHeroVideoData> tItem in DataList)
        {
            if (tItem.Value.Story == vStoryID)
            {
                // For ANY7, MODE7 and MODE8 every row of the story is a candidate. For other modes
                // only rows with IsOrigin 1 are.
                if ((vMode == (int)eHeroMode.ANY7 || vMode == (int)eHeroMode.MODE7 || vMode == (int)eHeroMode.MODE8) || tItem.Value.IsOrigin == 1)
                {
                    mList.Add(tItem.Value);
                }
            }
        }

        if (mList.Count == 0)
            return default(rHeroVideoData);


        // The index is drawn before the mode check, so every call that finds candidates uses up a
        // random number. Range with int bounds excludes the upper bound, giving 0 to Count - 1.
        int tRandom = UnityEngine.Random.Range(0, mList.Count);
        if (vMode == (int)eHeroMode.ANY7 || vMode == (int)eHeroMode.MODE7 || vMode == (int)eHeroMode.MODE8)
        {
            // The byte cast wraps if vStatus2 is larger than vStatus1. The sum below is done in
            // int, though. With vStatus1 5 and vStatus2 2, vOrigin is 3, so the first candidate
            // with IsOrigin 5 is chosen.
            byte vOrigin = (byte)(vStatus1 - vStatus2);
            for (int i = 0; i < mList.Count; i++)
            {
                if (mList[i].IsOrigin + vOrigin == 8)
                {
                    return mList[i];
                }
            }
            // No candidate met the sum of 8, so the first candidate is returned instead.
            return mList[0];
        }
        return mList[tRandom];
    }

    /// <summary>
    /// 取得獎項不同場景的影片
    /// </summary>
    public rHeroVideoData GetFixVideoData(ushort vID, byte vPrize, byte vScene, byte vStory)
    {
        long ticks1, ticks2;
        DateTime date1, date2;
        date1 = DateTime.Now;
        ticks1 = date1.Ticks;

        // A row whose Prize is PORTENT is returned as-is, without the scene search and without
        // updating the timing field.
        if (GetDataByKey(vID).Prize == (int)eHeroPrize.PORTENT)
        {
            return GetDataByKey(vID);
        }

        foreach (KeyValuePair<string, rHeroVideoData> tItem in DataList)
        {
            if (tItem.Value.Prize == vPrize && tItem.Value.Scene == vScene && tItem.Value.Story == vStory && tItem.Value.IsOrigin == 1)
            {
                date2 = DateTime.Now;
                ticks2 = date2.Ticks;

                // The elapsed time is in DateTime ticks of 100 ns. It is stored only when a match
                // is found.
                mFixVideoData = (ticks2 - ticks1);
                return tItem.Value;
            }
        }

        return default(rHeroVideoData);
    }
}
