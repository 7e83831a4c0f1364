/*
 * Runs one HTTP GET as a state machine that the caller polls instead of waiting on. StartDownload
 * starts the asynchronous request, and RespCallback then moves the state to Connected or Error.
 * After that the caller alternates between two calls. AsyncRead starts one read into the shared
 * buffer. Once ReadCallBack has set HasRead, GetReadData hands that buffer out. The callbacks run
 * on whatever thread the asynchronous APIs complete on, so the state, error and size fields are
 * written there and read by the polling side.
 */
using System;
using System.Net;
using System.IO;

public class HttpDownloader
{
    /// <summary>
    /// Every transition goes through this field, and each public method checks it first and returns
    /// without effect when it is not in the expected state.
    /// </summary>
    public HttpDownloadState state;
    public string targeturl;
    public string error;
    public int downloadedSize;
    /// <summary>
    /// Comes from the response header cast to int. ReadCallBack treats a value of zero or less as
    /// an unknown length.
    /// </summary>
    public int contentLength;
    int m_read;
    int m_bufferSize;
    /// <summary>
    /// Allocated once and reused for every read, so data handed out by GetReadData stays valid only
    /// until the next AsyncRead.
    /// </summary>
    byte[] m_bufferRead;
    WebRequest m_request;
    WebResponse m_response;
    Stream m_streamResponse;

    public HttpDownloader(int bufsize)
    {
        state = HttpDownloadState.None;
        m_bufferSize = bufsize;
        m_bufferRead = new byte[m_bufferSize];
        m_request = null;
        m_response = null;
        m_streamResponse = null;
    }

    void RespCallback(IAsyncResult result)
    {
        try
        {
            m_response = m_request.EndGetResponse(result);
            // Acts only while still Connecting, so a response that arrives after Abort has set
            // Error is not turned into Connected.
            if (state == HttpDownloadState.Connecting)
            {
                if (m_response is HttpWebResponse)
                {
                    HttpWebResponse rps = (HttpWebResponse)m_response;
                    if (rps.StatusCode == HttpStatusCode.OK)
                    {
                        // A server that sends no Content-Length gives -1 here, and the download
                        // then ends at end of stream whatever its size.
                        contentLength = (int)rps.ContentLength;
                        m_streamResponse = rps.GetResponseStream();
                        state = HttpDownloadState.Connected;
                    }
                    else
                    {
                        error = "http err: " + rps.StatusCode;
                        state = HttpDownloadState.Error;
                    }
                }
                else
                {
                    contentLength = (int)m_response.ContentLength;
                    m_streamResponse = m_response.GetResponseStream();
                    state = HttpDownloadState.Connected;
                }
            }
            // A response that did not lead to Connected is closed here, because no reader will
            // ever take its stream.
            if (state != HttpDownloadState.Connected && m_response != null)
            {
                m_response.Close();
                m_response = null;
            }
        }
        catch (Exception e)
        {
            error = e.Message;
            state = HttpDownloadState.Error;
        }
    }

    void ReadCallBack(IAsyncResult result)
    {
        try
        {
            m_read = m_streamResponse.EndRead(result);
            if (state == HttpDownloadState.Reading)
            {
                if (m_read > 0)
                {
                    downloadedSize += m_read;
                    state = HttpDownloadState.HasRead;
                }
                else if (m_read == 0)
                {
                    // A read of zero bytes marks end of stream. If 1000 bytes were declared but
                    // only 800 arrived, this reports an error instead of Done.
                    if (contentLength <= 0 || contentLength == downloadedSize)
                    {
                        state = HttpDownloadState.Done;
                    }
                    else
                    {
                        error = "downloaded size error";
                        state = HttpDownloadState.Error;
                    }
                }
            }
        }
        catch (Exception e)
        {
            error = e.Message;
            state = HttpDownloadState.Error;
        }
    }

    public void StartDownload(string url)
    {
        // Only the None state is accepted, so each instance runs a single download.
        if (state != HttpDownloadState.None)
            return;
        try
        {
            downloadedSize = 0;
            targeturl = url;
            m_request = HttpWebRequest.Create(url);
            state = HttpDownloadState.Connecting;
            m_request.BeginGetResponse(RespCallback, null);
        }
        catch (Exception e)
        {
            error = e.Message;
            state = HttpDownloadState.Error;
        }
    }
    // must called at main thread
    public void AsyncRead()
    {
        if (state != HttpDownloadState.Connected)
            return;
        // Setting Reading before BeginRead makes repeated calls return early until ReadCallBack
        // moves the state on.
        state = HttpDownloadState.Reading;
        try
        {
            m_streamResponse.BeginRead(m_bufferRead, 0, m_bufferSize, ReadCallBack, null);
        }
        catch (Exception e)
        {
            error = e.Message;
            state = HttpDownloadState.Error;
        }
    }

    public bool GetReadData(out byte[] data, out int sz)
    {
        data = null;
        sz = 0;
        if (state == HttpDownloadState.HasRead)
        {
            // Hands out the internal buffer itself, and sz tells how many leading bytes of it are
            // valid.
            data = m_bufferRead;
            sz = m_read;
            // Goes back to Connected so that the next AsyncRead is accepted.
            state = HttpDownloadState.Connected;
            return true;
        }
        else if (state == HttpDownloadState.Done)
        {
            // Done returns true with null data and zero size, so a caller must check data and not
            // only the return value.
            return true;
        }
        return false;
    }

    public void Abort()
    {
        // Only a pending connection is aborted. In any other state Abort does nothing, and Close
        // just drops the references.
        if (state == HttpDownloadState.Connecting)
        {
            error = "http Aborted";
            state = HttpDownloadState.Error;
            try
            {
                m_request.Abort();
            }
            catch (Exception e)
            {
                error = e.Message;
                state = HttpDownloadState.Error;
            }
        }
    }

    public void Close()
    {
        // Abort runs first so that a pending request is cancelled while m_request still points at
        // it.
        Abort();
        m_request = null;
        if (m_response != null)
        {
            try { m_response.Close(); } catch { }
            m_response = null;
        }
        m_streamResponse = null;
    }

}
