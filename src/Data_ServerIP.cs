/*
 * Maps between a server's IP, hall number, name and web IP using linear scans in index order. Each
 * method returns the first matching row's field, or an empty string or 0 when nothing matches. The
 * vData field holds the row a scan read last.
 */
using UnityEngine;


public class Data_ServerIP : TLoader<rServerIP>
{
    rServerIP vData;

    public string GetServerNameByIP(string vIP)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerIP == vIP)
            {
                return vData.ServerName;
            }
        }

        return string.Empty;
    }
	
    public string GetWebIPByIP(string vIP)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerIP == vIP)
            {
                return vData.WebIP;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// If several rows share a hall, both hall lookups use the first of them, so the IP and the
    /// name come from the same row.
    /// </summary>
    public string GetIPByHall(byte vHall)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerHall == vHall)
            {
                return vData.ServerIP;
            }
        }

        return string.Empty;
    }

    public string GetServerNameByHall(byte vHall)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerHall == vHall)
            {
                return vData.ServerName;
            }
        }

        return string.Empty;
    }

    public byte GetHallByIp(string vIP)
    {
        for (int i = 0; i < Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerIP == vIP)
            {
                return vData.ServerHall;
            }
        }

        return 0;
    }
}
