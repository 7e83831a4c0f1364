/*
 * Looks up achievement rows: the highest SubKind for a MainKind, and the row for an Effort_Mark.
 * The vData field holds whichever row a scan read last.
 */
using UnityEngine;

public class Data_Achievement : TLoader<rAchievementData_Load>
{
    rAchievementData_Load vData;

    /// <summary>
    /// Scans every row and keeps the largest SubKind among those with the given MainKind; SubKinds
    /// 2, 5 and 3 give 5, and no matching row gives 0.
    /// </summary>
    public ushort GetSubMaxKindByMainKind(byte vMainKind)
    {
        ushort SubMaxKind = 0;

        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.MainKind == vMainKind)
            {
				if (vData.SubKind > SubMaxKind)
					SubMaxKind = vData.SubKind;
            }
        }

        return SubMaxKind;
    }

    /// <summary>
    /// Returns the first row, in index order, whose Effort_Mark equals vMark.
    /// </summary>
    public rAchievementData_Load GetDatabyMark(ushort vMark)
    {
		for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.Effort_Mark == vMark)
            {
                return vData;
            }
        }

        return vData;
    }	
}
