/*
 * Holds rows of ten word slots and reads one slot, chosen by row index and zero-based slot number.
 */
using UnityEngine;


public class rDirtyWord
{
    public string Word1;
    public string Word2;
    public string Word3;
    public string Word4;
    public string Word5;
    public string Word6;
    public string Word7;
    public string Word8;
    public string Word9;
    public string Word10;
}

public class Data_DirtyWord : TLoader<rDirtyWord>
{
    /// <summary>
    /// Slot numbers 0 to 9 map to Word1 through Word10, so 3 returns Word4; any other number
    /// returns an empty string. The row comes from GetDataByIndex(vDataIdx).
    /// </summary>
    public string GetDirtyWord( int vDataIdx, int vWordIdx )
    {
        rDirtyWord vData = GetDataByIndex(vDataIdx);
        switch (vWordIdx)
        {
            case 0: return vData.Word1;
            case 1: return vData.Word2;
            case 2: return vData.Word3;
            case 3: return vData.Word4;
            case 4: return vData.Word5;
            case 5: return vData.Word6;
            case 6: return vData.Word7;
            case 7: return vData.Word8;
            case 8: return vData.Word9;
            case 9: return vData.Word10;
        }

        return string.Empty;
    }
}
