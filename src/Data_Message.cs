/*
 * Returns the Message field of the row keyed by the given ID.
 */
using UnityEngine;


public class Data_Message : TLoader<rMessage>
{
    public string GetMessage(int vID)
    {
        rMessage vData = GetDataByKey(vID);
        return vData.Message;
    }
}
