/*
 * Plain value type describing one resource file: its version, a time string, its name, directory,
 * size in bytes and MD5 hash.
 */
using UnityEngine;

public struct rResData
{
    public string Version;  //版號

    public string itemTime
    {
        get;
        set;
    }
    

    public string FileName; //資源名稱

    public string Path;     //資源目錄

    public long FileSize;   //檔案大小(bytes)

    public string MD5Code;  //MD5編碼
}
