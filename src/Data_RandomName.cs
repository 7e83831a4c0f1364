/*
 * Builds a random name from a random last name and a random first name. Analyze must run after
 * loading to split rows by Kind into the two lists GetRandomName reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class Data_RandomName : TLoader< rRandomName > 
{
    List<rRandomName> mList_LastName = new List<rRandomName>();
    List<rRandomName> mList_FirstName = new List<rRandomName>();

    /// <summary>
    /// Free nulls both lists; Analyze recreates them before refilling.
    /// </summary>
    public override void Free()
    {
        mList_LastName.Clear();
        mList_LastName = null;
        mList_FirstName.Clear();
        mList_FirstName = null;
        
        base.Free();
    }

    public void Analyze()
    {
        if (mList_LastName == null) mList_LastName = new List<rRandomName>();
        if (mList_FirstName == null) mList_FirstName = new List<rRandomName>();

        // Rows of any other Kind are ignored. Lists are not cleared first, so a second Analyze
        // without Free adds each row again.
        foreach(var element in DataList)
        {
            switch (element.Value.Kind)
            {
                case (byte)eRandomNameKind.LastName:
                    mList_LastName.Add(element.Value);
                    break;

                case (byte)eRandomNameKind.FirstName:
                    mList_FirstName.Add(element.Value);
                    break;
            }
        }
    }

    public string GetRandomName()
    {
        // The int Range excludes its upper bound, so each index is 0..Count-1; an empty list gives
        // index 0 and the lookup below throws.
        int iLast = UnityEngine.Random.Range(0, mList_LastName.Count);
        int iFirst = UnityEngine.Random.Range(0, mList_FirstName.Count);

        string vLargeName = string.Empty;
        string vSmallName = string.Empty;

        vLargeName = mList_LastName[iLast].Name;
        vSmallName = mList_FirstName[iFirst].Name;

        // The last name comes first, and the two parts are joined with no separator.
        return vLargeName + vSmallName;
    }
}
