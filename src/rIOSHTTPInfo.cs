/*
 * Two small value types: rHTTPInfo holds a name, IP and version string, and rIOSHTTPInfo holds a
 * version and a download site; each constructor copies its arguments unchanged.
 */
using System;
using UnityEngine;


/// <summary>
/// IOS 重大事件更新 URL 的 Structure
/// </summary>
public struct rHTTPInfo
{
    public string Name;
    public string IP;
    // 最新版本號
    public string Version;
    public rHTTPInfo(string vName, string vIP, string vVersion)
    {
        Name = vName;
        IP = vIP;
        Version = vVersion;
    }
}

public struct rIOSHTTPInfo
{
    public string Version;          // 最新版本號
    public string ServerSite;       // 下載網址
    public rIOSHTTPInfo(string iVersion, string iServerSite)
    {
        Version = iVersion;
        ServerSite = iServerSite;
    }
}
