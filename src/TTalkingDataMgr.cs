/*
 * Declares a class with only an empty constructor and no state.
 */
using UnityEngine;


public class TTalkingDataMgr
{
    public TTalkingDataMgr()
    {
    }
}
