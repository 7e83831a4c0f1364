/*
 * Finds exchange rows by Serial or by ItemID, scanning in index order. The shared vData field
 * carries the row each scan read last.
 */
using UnityEngine;


public class Data_Exchange : TLoader<rExchange>
{
    rExchange vData;

    /// <summary>
    /// Stops at the first row whose Serial equals vSerialID and returns it.
    /// </summary>
    public rExchange GetDataBySerialID(int vSerialID)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.Serial == vSerialID)
            {
                break;
            }
        }
        return vData;
    }

    public rExchange GetDataByItemID(int vItemID)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ItemID == vItemID)
            {
                break;
            }
        }
        return vData;
    }
}
