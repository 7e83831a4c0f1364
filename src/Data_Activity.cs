/*
 * Finds the first activity row whose ActNum matches, or returns a freshly constructed rActivity
 * when none does.
 */
using UnityEngine;


public class Data_Activity : TLoader<rActivity>
{
    rActivity vData;
    public rActivity GetDataByActNum(int vActNum)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ActNum == vActNum)
            {
                return vData;
            }
        }

        return new rActivity();
    }
}
