/*
 * Collects every row with a given CachaponID into an array, in index order.
 */
using UnityEngine;


public class Data_Prize : TLoader<rPrize>
{
    public rPrize[] GetDataByCachaponID(ushort vCachaponID)
    {
        // 해당 아이템 찾기
        ushort iReward_Num = 0;
        rPrize[] vPrize;

        // The first pass counts matches to size the array and the second fills it. Rows with
        // CachaponID 5, 7 and 5 give a two-element array for 5, and no match gives null.
        for (int i = 0; i < GetCount(); i++)
        {
            rPrize temp = GetDataByIndex(i);
            if (vCachaponID == temp.CachaponID)
            {
                iReward_Num++;
            }
        }

        if (iReward_Num <= 0)
            return null;

        vPrize = new rPrize[iReward_Num];

        int j = 0;
        for (int i = 0; i < GetCount(); i++)
        {
            rPrize temp = GetDataByIndex(i);
            if (vCachaponID == temp.CachaponID)
            {
                vPrize[j] = temp;
                j++;
            }
        }

        return vPrize;
    }
}
