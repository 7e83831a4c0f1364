using System;
using System.IO;

/// <summary>
/// Singel file info
/// 2  Byte   file name length
/// N  Byte   file name utf
/// 4  Byte   compressed size
/// 4  Byte   file raw size
/// </summary>
public class ZFileInfo
{
    public string name;
    public int cmpSize;
    public int rawSize;

    /// <summary>
    /// Returns the bytes consumed: 2 + name bytes + 8, so a 5-byte UTF-8 name takes 15. Data that
    /// is too short throws.
    /// </summary>
    public int Load(byte[] data, int off)
    {
        int noff = off;
        name = ZlibFilesPack.readstr(data, ref noff);
        cmpSize = ZlibFilesPack.readint(data, noff);
        noff += 4;
        rawSize = ZlibFilesPack.readint(data, noff);
        noff += 4;
        return noff - off;
    }

    public void Save(Stream sm)
    {
        ZlibFilesPack.writestr(sm, name);
        ZlibFilesPack.writeint(sm, cmpSize);
        ZlibFilesPack.writeint(sm, rawSize);
    }

    /// <summary>
    /// Must match what `Save` writes: a 2-byte length, the name bytes, then two 4-byte ints.
    /// </summary>
    internal int getsavedsize()
    {
        return 2 + 8
            + System.Text.Encoding.UTF8.GetByteCount(name);
    }
}

/// <summary>
/// z pack header
/// 4  Byte   size of info list
/// 4  Byte   total file num
/// inf* N  Byte   zfile info
/// </summary>
public class ZPackHeader
{
    public int infosSize;
    public int fileNum;

    /// <summary>
    /// Returns null while the bytes are too few, so the caller can retry with more data.
    /// `infosSize` includes the 8 header bytes.
    /// </summary>
    public ZFileInfo[] ReadInfos(byte[] data, int off, int len)
    {
        if (len < 8)
            return null;
        if (off < 0 || off + len > data.Length)
            return null;
        infosSize = ZlibFilesPack.readint(data, off);
        fileNum = ZlibFilesPack.readint(data, off + 4);
        off += 8;
        if (infosSize > len)
            return null;
        ZFileInfo[] zinfs = new ZFileInfo[fileNum];
        for (int i = 0; i < fileNum; ++i)
        {
            zinfs[i] = new ZFileInfo();
            int osz = zinfs[i].Load(data, off);
            off += osz;
        }
        return zinfs;
    }
}
