/*
 * Downloads a URL into a file from a Unity coroutine, inflating zlib data on the way when asked
 * to. StartDownload builds a fresh SaveDownloader for each attempt and calls CheckUpdate once per
 * frame. CheckUpdate reads the HttpDownloader state, opens the output file on connection, issues
 * reads, writes each chunk and enforces the timeouts. The shared AsyncRes carries the timeouts and
 * cancel flag in, and progress, error and completion out. Close releases the connection and the
 * file after each attempt, and a failed attempt is retried up to retrynum more times.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class SaveDownloader
{
    /// <summary>
    /// The timeouts are seconds measured against Time.time, and zero or less disables them.
    /// isCancel is checked once per frame by StartDownload.
    /// </summary>
    public class AsyncRes
    {
        internal bool _isdone;
        internal string _error;
        internal int _contentLen;
        internal int _downloadLen;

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

    public string targeturl;
    public string savefile;
    bool isZip;
    ZSectionDecomp zd;
    FileStream saveStream;
    HttpDownloader htd;
    /// <summary>
    /// startTime times the whole connect phase. rcvTime is reset each time a read is issued, so the
    /// read timeout applies to each chunk and not to the whole file.
    /// </summary>
    float startTime;
    float rcvTime;

    void DownloadThenSave(string tgurl, string dstfile, bool iscomp)
    {
        targeturl = tgurl;
        savefile = dstfile;
        isZip = iscomp;
        htd = new HttpDownloader(http_buffer_size);
        htd.StartDownload(targeturl);
        startTime = Time.time;
    }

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
                // The file is created only on the first Connected state. Later Connected states,
                // which come after each chunk, only start the next read. FileMode.Create
                // truncates, so every retry starts the file over.
                if (saveStream == null)
                {
                    res._contentLen = htd.contentLength;
                    try
                    {
                        saveStream = new FileStream(savefile, FileMode.Create);
                        if (isZip)
                        {
                            zd = new ZSectionDecomp(zip_buffer_size, saveStream);
                        }
                    }
                    catch (Exception e)
                    {
                        res._error = e.Message;
                        // Returns done at once, without the warning log the timeout cases write.
                        return true;
                    }
                }
                rcvTime = Time.time;
                // The next read starts here, on a frame after the previous chunk was written.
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
                        if (isZip)
                        {
                            // The decompressor writes the inflated bytes into saveStream.
                            zd.Write(buf, 0, buflen);
                        }
                        else
                        {
                            saveStream.Write(buf, 0, buflen);
                        }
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
                // Clears any error, so StartDownload treats this attempt as a success.
                res._error = null;
                break;
            case HttpDownloadState.Error:
                res_done = true;
                res._error = htd.error;
                break;
        }
        return res_done;
    }

    void Close()
    {
        if (htd != null)
        {
            htd.Close();
            htd = null;
        }
        // When a decompressor exists it holds saveStream and closes it, so the stream is closed
        // directly only in the uncompressed case.
        if (zd != null)
        {
            zd.Close();
            zd = null;
            saveStream = null;
        }
        else if (saveStream != null)
        {
            saveStream.Flush();
            saveStream.Close();
            saveStream = null;
        }
    }

    public static IEnumerator StartDownload(AsyncRes res, string tgurl, string dstfile, bool iscomp, int retrynum)
    {
        res._isdone = false;
        // With retrynum 2 there are up to 3 attempts. With 0 there is exactly one.
        for (int skip = 0; skip <= retrynum; ++skip)
        {
            res._error = null;
            SaveDownloader sd = new SaveDownloader();
            sd.DownloadThenSave(tgurl, dstfile, iscomp);
            yield return null;
            // CheckUpdate returns true on both success and error. A cancel leaves the loop without
            // another poll.
            while (!sd.CheckUpdate(res) && !res.isCancel)
            {
                yield return null;
            }
            yield return null;
            try
            {
                sd.Close();
            }
            catch (Exception e)
            {
                res._error = e.Message;
            }
            // Stops on cancel or success. After the last failed attempt the error stays in res for
            // the caller.
            if (res.isCancel || res._error == null)
                break;
            yield return null;
        }
        // Set only after the final Close, so a caller that sees isDone finds the file already
        // closed.
        res._isdone = true;
    }
}
