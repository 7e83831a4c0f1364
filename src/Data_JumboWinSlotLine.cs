/*
 * Exposes the row count and a new array holding every rNormalLine row in index order; an empty
 * table gives an empty array.
 */
using UnityEngine;


public class Data_JumboWinSlotLine : TLoader<rNormalLine>
{
    public int GetTotalCount()
    {
        return GetCount();
    }

    public rNormalLine[] GetLine()
    {
        rNormalLine[] vLine;

        vLine = new rNormalLine[GetCount()];
        for (int i = 0; i < GetCount(); i++)
        {
            rNormalLine vData = GetDataByIndex(i);
            vLine[i] = vData;
        }

        return vLine;
    }
}
