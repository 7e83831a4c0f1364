/*
 * Builds a pack of many zlib-compressed files and downloads one back, unpacking it to disk while
 * it streams. GeneratePack writes an 8-byte header (info block size, file count), then each file's
 * info record, then the compressed bodies in the same order. StartDownload is a Unity coroutine:
 * each attempt makes a fresh ZlibFilesPack, starts an HttpDownloader with DownloadThenSave, and
 * polls CheckUpdate once per frame. CheckUpdate feeds each received chunk to ReadData, whose state
 * moves from ReadInfos to ReadFiles. When the download is done, DoFinish checks that every file
 * was completed, and Close then releases the downloader and any open output.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using UnityEngine;
using ComponentAce.Compression.Libs.zlib;

/// <summary>
/// zip many files into one zlib compressed pack
/// can download async, and save online unpacked
/// </summary>
public class ZlibFilesPack
{
    /// <summary>
    /// Progress and result of one StartDownload call, shared with the caller, who sets timeouts and
    /// isCancel and reads the rest.
    /// </summary>
    public class AsyncRes
    {
        internal bool _isdone;
        internal string _error;
        internal int _contentLen;
        internal int _downloadLen;

        /// <summary>
        /// Seconds measured against Time.time; zero or a negative value turns the timeout off.
        /// </summary>
        public float connTimeout;
        public float readTimeout;
        public bool isCancel;

        public bool isDone { get { return _isdone; } }
        public string error { get { return _error; } }
        public int contentLength { get { return _contentLen; } }
        public int downloadedSize { get { return _downloadLen; } }
    }



    private const int zip_buffer_size = 4096;
    private const int http_buffer_size = 32768;
    private const int max_info_size = 4096;
    /// <summary>
    /// Holds the start of the stream until the whole info block has arrived, so the info block can
    /// never exceed max_info_size bytes.
    /// </summary>
    private byte[] rmdata = new byte[max_info_size];
    private ZPackHeader zhder = new ZPackHeader();
    public string targeturl;
    public string savepath;
    public string sext;
    UnpackState upstate;
    int rmsize;
    int nowf;
    int frcvsz;
    ZFileInfo[] zinfs;
    ZSectionDecomp zd;
    HttpDownloader htd;
    string savefile;
    float startTime;
    float rcvTime;
    bool doFirst;

    /// <summary>
    /// Little-endian 16-bit read, matching writeword; bytes 0x34,0x12 give 0x1234.
    /// </summary>
    internal static int readword(byte[] data, int off)
    {
        return data[off] + (data[off + 1] << 8);
    }

    /// <summary>
    /// Little-endian 32-bit read; a top byte of 0x80 or more gives a negative int.
    /// </summary>
    internal static int readint(byte[] data, int off)
    {
        return data[off] + (data[off + 1] << 8) + (data[off + 2] << 16) + (data[off + 3] << 24);
    }

    /// <summary>
    /// Reads a 2-byte length followed by that many UTF-8 bytes and moves off past both, the layout
    /// writestr produces.
    /// </summary>
    internal static string readstr(byte[] data, ref int off)
    {
        int ln = readword(data, off);
        off += 2;
        string s = Encoding.UTF8.GetString(data, off, ln);
        off += ln;
        return s;
    }

    internal static void writeword(Stream sm, int wd)
    {
        sm.WriteByte((byte)(wd & 0xff));
        sm.WriteByte((byte)(wd >> 8));
    }

    internal static void writeint(Stream sm, int i)
    {
        sm.WriteByte((byte)(i & 0xff));
        sm.WriteByte((byte)((i >> 8) & 0xff));
        sm.WriteByte((byte)((i >> 16) & 0xff));
        sm.WriteByte((byte)((i >> 24) & 0xff));
    }

    internal static void writestr(Stream sm, string s)
    {
        byte[] bs = Encoding.UTF8.GetBytes(s);
        // The length is truncated to 16 bits because readstr reads only two length bytes.
        ushort len = (ushort)bs.Length;
        sm.WriteByte((byte)(len & 0xff));
        sm.WriteByte((byte)(len >> 8));
        sm.Write(bs, 0, bs.Length);
    }

    /// <summary>
    /// generate pack
    /// </summary>
    public static void GeneratePack(string savepath, ZSourceData[] zsrc)
    {
        ZPackHeader zhder = new ZPackHeader();
        // Starts at 8 to count the two header ints written below, so infosSize equals the offset
        // of the first compressed body.
        zhder.infosSize = 8;
        zhder.fileNum = zsrc.Length;
        ZFileInfo[] zinfs = new ZFileInfo[zsrc.Length];
        for (int i = 0; i < zsrc.Length; ++i)
        {
            // Each source is compressed first, because its info record needs cmpSize.
            zsrc[i].compress();
            zinfs[i] = zsrc[i].getinfo();
            zhder.infosSize += zinfs[i].getsavedsize();
        }
        FileStream fs = new FileStream(savepath, FileMode.Create);
        ZlibFilesPack.writeint(fs, zhder.infosSize);
        ZlibFilesPack.writeint(fs, zhder.fileNum);
        for (int i = 0; i < zinfs.Length; ++i)
        {
            zinfs[i].Save(fs);
        }
        // The stream position must equal the counted size, and the block must fit the 4096-byte
        // buffer that ReadData uses to parse it.
        if (fs.Position != zhder.infosSize || zhder.infosSize > max_info_size)
        {
            throw new Exception("ZlibFilesPack infos size not match");
        }
        for (int i = 0; i < zsrc.Length; ++i)
        {
            fs.Write(zsrc[i].cmpdata, 0, zsrc[i].cmpdata.Length);
        }
        fs.Flush();
        fs.Close();
    }

    /// <summary>
    /// firstly connect
    /// </summary>
    void DoFirstConnect(AsyncRes res)
    {
        // Runs only on the first Connected state of an attempt: it starts header parsing and
        // records the server's content length.
        if (!doFirst)
        {
            doFirst = true;
            upstate = UnpackState.ReadInfos;
            res._contentLen = htd.contentLength;
        }
    }


    /// <summary>
    /// ReadData
    /// </summary>
    void ReadData(byte[] data, int off, int len)
    {
        // Chunks arrive at arbitrary boundaries, so both states keep progress in fields and call
        // themselves again on any bytes left over.
        switch (upstate)
        {
            case UnpackState.ReadInfos:
                {
                    // Copies only what still fits in rmdata, then retries the header parse on
                    // everything buffered so far; a null result means more bytes are needed.
                    int csop = len > (rmdata.Length - rmsize) ? (rmdata.Length - rmsize) : len;
                    Array.Copy(data, off, rmdata, rmsize, csop);
                    rmsize += csop;
                    zinfs = zhder.ReadInfos(rmdata, 0, rmsize);
                    if (zinfs != null)
                    {
                        upstate = UnpackState.ReadFiles;
                        nowf = 0;
                        frcvsz = 0;
                        zd = null;
                        // Bytes past the header go on to file reading. Example: rmsize 0, len
                        // 5000, infosSize 300 gives csop 4096, then 4700 bytes are passed on,
                        // starting at off+300.
                        if (rmsize + len - csop > zhder.infosSize)
                        {
                            ReadData(data, off + csop + zhder.infosSize - rmsize, rmsize + len - csop - zhder.infosSize);
                        }
                    }
                    else if (rmsize >= rmdata.Length)
                    {
                        throw new Exception("info error: " + targeturl);
                    }
                    break;
                }
            case UnpackState.ReadFiles:
                {
                    if (zd == null)
                    {
                        // The name is appended to savepath as given, so savepath may end with a
                        // separator or act as a name prefix.
                        savefile = savepath + zinfs[nowf].name;
                        if (!string.IsNullOrEmpty(sext))
                            savefile += "." + sext;
                        // Rejects names that resolve outside the save folder, for example ones
                        // holding "..".
                        if (!IsInsideSaveFolder(savepath, savefile))
                            throw new Exception("file name error: " + zinfs[nowf].name);
                        FileStream fsm = new FileStream(savefile, FileMode.Create);
                        zd = new ZSectionDecomp(zip_buffer_size, fsm);
                    }
                    // cpsz counts the compressed bytes this file still needs. Example: cmpSize
                    // 1000, frcvsz 800, len 500 gives cpsz 200, so the file finishes and 300 bytes
                    // go on to the next file.
                    int cpsz = zinfs[nowf].cmpSize - frcvsz;
                    int csop = cpsz > len ? len : cpsz;
                    zd.Write(data, off, csop);
                    off += csop;
                    frcvsz += csop;
                    if (cpsz <= len)
                    {
                        zd.Finish();
                        int ors = zd.DecompSize;
                        zd.Close();
                        zd = null;
                        // The decompressed length must equal the rawSize from the header, or the
                        // attempt fails.
                        if (zinfs[nowf].rawSize != ors)
                        {
                            throw new Exception("decompress file size error");
                        }
                        ++nowf;
                        frcvsz = 0;
                    }
                    if (cpsz < len)
                        ReadData(data, off, len - cpsz);
                    break;
                }
        }
    }

    /// <summary>
    /// The root is savepath itself when it ends with a separator, and otherwise its parent
    /// directory. The target must start with that root using an ordinal comparison and be longer
    /// than it, so the root itself does not count.
    /// </summary>
    private static bool IsInsideSaveFolder(string basepath, string target)
    {
        string root;
        if (string.IsNullOrEmpty(basepath))
        {
            root = Path.GetFullPath(".");
        }
        else
        {
            string full = Path.GetFullPath(basepath);
            root = EndsWithSeparator(full) ? full : Path.GetDirectoryName(full);
        }
        if (string.IsNullOrEmpty(root))
            return false;
        if (!EndsWithSeparator(root))
            root += Path.DirectorySeparatorChar;
        string fullTarget = Path.GetFullPath(target);
        return fullTarget.Length > root.Length && fullTarget.StartsWith(root, StringComparison.Ordinal);
    }

    private static bool EndsWithSeparator(string p)
    {
        // Needs a non-empty string; the callers pass only full paths or paths already checked for
        // emptiness.
        char c = p[p.Length - 1];
        return c == Path.DirectorySeparatorChar || c == Path.AltDirectorySeparatorChar;
    }

    void DoFinish()
    {
        // Success needs every declared file finished and no decompressor still open, which catches
        // a stream that ends early.
        if (nowf != zhder.fileNum || zd != null)
            throw new Exception("pake file size error");
        upstate = UnpackState.Done;
    }

    void Close()
    {
        if (htd != null) { htd.Close(); htd = null; }
        if (zd != null) { zd.Close(); zd = null; }
    }

    void DownloadThenSave(string tgurl, string dstfile, string ext)
    {
        targeturl = tgurl;
        savepath = dstfile;
        sext = ext;
        htd = new HttpDownloader(http_buffer_size);
        htd.StartDownload(targeturl);
        startTime = Time.time;
    }

    /// <summary>
    /// Returns true once this attempt has ended, by success, error or timeout; res._error tells
    /// which.
    /// </summary>
    bool CheckUpdate(AsyncRes res)
    {
        bool res_done = false;
        switch (htd.state)
        {
            case HttpDownloadState.Connecting:
                // time out do not transferring
                if (res.connTimeout > 0 && Time.time > startTime + res.connTimeout)
                {
                    res_done = true;
                    res._error = "connect timeout";
                    Debug.LogWarning(res._error);
                }
                break;
            case HttpDownloadState.Connected:
                // rcvTime is reset each time Connected is seen, so the read timeout counts from
                // the last read request and not from the start.
                DoFirstConnect(res);
                rcvTime = Time.time;
                htd.AsyncRead();
                break;
            case HttpDownloadState.Reading:
                // time out do not transferring
                if (res.readTimeout > 0 && Time.time > rcvTime + res.readTimeout)
                {
                    res_done = true;
                    res._error = "read timeout";
                    Debug.LogWarning(res._error);
                }
                break;
            case HttpDownloadState.HasRead:
                res._downloadLen = htd.downloadedSize;
                byte[] buf;
                int buflen;
                if (htd.GetReadData(out buf, out buflen))
                {
                    try
                    {
                        // Errors from parsing or writing end the attempt with the exception
                        // message, rather than escaping the coroutine.
                        ReadData(buf, 0, buflen);
                    }
                    catch (Exception e)
                    {
                        res_done = true;
                        res._error = e.Message;
                    }
                }
                break;
            case HttpDownloadState.Done:
                res._downloadLen = htd.downloadedSize;
                res_done = true;
                try
                {
                    DoFinish();
                    // Clearing the error marks success, which is what lets StartDownload stop
                    // retrying.
                    res._error = null;
                }
                catch (Exception e)
                {
                    res._error = e.Message;
                }
                break;
            case HttpDownloadState.Error:
                res_done = true;
                res._error = htd.error;
                break;
        }
        return res_done;
    }

    public static IEnumerator StartDownload(AsyncRes res, string tgurl, string dstpath, string ext, int retrynum)
    {
        res._isdone = false;
        // Runs up to retrynum+1 attempts; each one uses a new instance, so no parse state carries
        // over.
        for (int skip = 0; skip <= retrynum; ++skip)
        {
            res._error = null;
            ZlibFilesPack zpk = new ZlibFilesPack();
            zpk.DownloadThenSave(tgurl, dstpath, ext);
            yield return null;
            // Cancelling stops polling at once but still goes through Close below.
            while (!zpk.CheckUpdate(res) && !res.isCancel)
            {
                yield return null;
            }
            yield return null;
            try
            {
                zpk.Close();
            }
            catch (Exception e)
            {
                res._error = e.Message;
            }
            // Stops on cancel or success; otherwise the next attempt keeps only the last error
            // until it clears it.
            if (res.isCancel || res._error == null)
                break;
            yield return null;
        }
        res._isdone = true;
    }

    enum UnpackState
    {
        /// <summary>
        /// Initial state until the first connection; ReadData does nothing with chunks in this
        /// state.
        /// </summary>
        None,
        ReadInfos,
        ReadFiles,
        Done,
    }
}

/// <summary>
/// Source file on client
/// </summary>
public class ZSourceData
{
    public string name;
    public byte[] data;
    internal byte[] cmpdata;

    /// <summary>
    /// finish() must run before ToArray so that the zlib stream's trailing data is in cmpdata.
    /// </summary>
    internal void compress()
    {
        MemoryStream ms = new MemoryStream();
        ZOutputStream cs = new ZOutputStream(ms, zlibConst.Z_DEFAULT_COMPRESSION);
        cs.Write(data, 0, data.Length);
        cs.finish();
        cs.Flush();
        cmpdata = ms.ToArray();
        cs.Close();
    }

    /// <summary>
    /// Valid only after compress, since it reads cmpdata.Length.
    /// </summary>
    internal ZFileInfo getinfo()
    {
        return new ZFileInfo()
        {
            name = name,
            cmpSize = cmpdata.Length,
            rawSize = data.Length
        };
    }
}
