/*
 * Hands out the Rand values of the rows in key order from a cursor, wrapping back to key 1 after
 * the last row.
 */
using UnityEngine;

public class Data_RandomTable : TLoader<rRandData>
{
    byte mID;           //ID(1 : Random ID) 1~127     
    ushort mIndex;      //Index(1 : Index start)
    ushort mStart;      //Start number : 1
    ushort mEnd;        //End number : 6400

    public byte ID { get { return mID; } }
    public ushort Index { get { return mIndex; } }
    public ushort Start { get { return mStart; } }
    public ushort End { get { return mEnd; } }

    public void Init()
    {
        mID = 1;
        mIndex = 1;
        mStart = 1;
        // The cursor runs from key 1 to DataList.Count, so rows are looked up by those keys.
        mEnd = (ushort)DataList.Count;
    }

    public void Init( ushort vIndex, ushort vStart, ushort vEnd )
    {
        mIndex = vIndex;
        mStart = vStart;
        mEnd = vEnd;
    }

    void Add_Index()
    {
        // With 3 rows the cursor runs 1, 2, 3, 1: at 3 it is reset to 0 and then incremented.
        if (mIndex >= DataList.Count)
            mIndex = 0;
        mIndex++;
    }

    public int GetRandValue()
    {
        rRandData vData = GetDataByKey(mIndex);
        Add_Index();
        return vData.Rand;
    }
}
