/*
 * Holds one in-use flag that callers read and set.
 */
using UnityEngine;

public class OUIFlyCoinStatus : MonoBehaviour 
{
    private bool mIsUse;

    public bool IsUse
    {
        get { return mIsUse; }
        set { mIsUse = value; }
    }
}
