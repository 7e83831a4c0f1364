/*
 * Exposes the row count and a new array holding every rRate row in index order; an empty table
 * gives an empty array.
 */
using UnityEngine;


public class Data_JumboWinSlotRate : TLoader<rRate>
{
    public int GetTotalCount()
    {
        return GetCount();
    }

    public rRate[] GetLine()
    {
        rRate[] vLine;

        vLine = new rRate[GetCount()];
        for (int i = 0; i < GetCount(); i++)
        {
            rRate vData = GetDataByIndex(i);
            vLine[i] = vData;
        }

        return vLine;
    }
}
