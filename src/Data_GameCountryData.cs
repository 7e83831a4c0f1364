/*
 * Runs per-game lookups over country rows: DownLoad by key or by GameKind, the whole row by
 * GameKind, and IconKind by GameKind. The GameKind lookups scan in index order.
 */
using UnityEngine;

public class Data_GameCountryData : TLoader<rGameCountryData>
{
    public byte GetLevelLimiteByID(ushort iID)
    {
        // Returns the DownLoad field of the row keyed by iID.
        rGameCountryData data = GetDataByKey(iID);
        return data.DownLoad;
    }

    public byte GetLevelLimiteByGameKind(byte vGameID)
    {
        for (int i = 0; i < Count; i++)
        {
            rGameCountryData data = GetDataByIndex(i);
            if (data.GameKind == vGameID)
            {
                return data.DownLoad;
            }
        }

        return 0;
    }

    public rGameCountryData GetDataByGameKind(byte vGameID)
    {
        for (int i = 0; i < Count; i++)
        {
            rGameCountryData data = GetDataByIndex(i);
            if (data.GameKind == vGameID)
            {
                return data;
            }
        }

        return new rGameCountryData();
    }

    public byte GetIconKindByGameKind(int vGameID)
    {
        for (int i = 0; i < Count; i++)
        {
            rGameCountryData data = GetDataByIndex(i);
            if (data.GameKind == vGameID)
            {
                return data.IconKind;
            }
        }

        // With no matching GameKind the icon kind defaults to 1, while the DownLoad lookup by
        // GameKind falls back to 0 and the row lookup to a new row.
        return 1;
    }
}
