// Stand-in for the Unity engine: WWW, WWWForm and UnityWebRequest, doing real HTTP through HttpClient (file:// reads files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    // One request on a worker task; the fields are filled before Done is set.
    sealed class HttpJob
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        internal long Code;
        internal byte[] Data;
        internal string Error;
        internal bool NetworkError;
        internal Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        volatile bool m_Done;
        internal bool Done => m_Done;
        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();

        internal static HttpJob Start(string method, string url, byte[] body, Dictionary<string, string> headers, int timeoutSeconds, Action<HttpJob> onDone)
        {
            var job = new HttpJob();
            Task.Run(async () =>
            {
                try { await job.Run(method, url, body, headers, timeoutSeconds); }
                catch (Exception e) { job.NetworkError = true; job.Error = job.m_Aborted ? "Request aborted" : e is OperationCanceledException ? "Request timeout" : "Cannot connect to destination host"; job.Data ??= new byte[0]; }
                try { onDone?.Invoke(job); } catch (Exception e) { Debug.LogException(e); }
                job.m_Done = true;
            });
            return job;
        }
        volatile bool m_Aborted;
        internal void Abort() { m_Aborted = true; m_Cancel.Cancel(); }

        // The link-shortening service src/ names (OUIPromotion.GetPromotionCode) is asked at GAME_SHORTENER_URL, the
        // server stand-in's; unset, the request fails as if the host could not be reached.
        const string ShortenerUrl = "https://img.chkaja.com/weibo_url.php";

        async Task Run(string method, string url, byte[] body, Dictionary<string, string> headers, int timeoutSeconds)
        {
            if (url.StartsWith(ShortenerUrl, StringComparison.OrdinalIgnoreCase))
                url = (Environment.GetEnvironmentVariable("GAME_SHORTENER_URL") ?? throw new HttpRequestException("GAME_SHORTENER_URL is not set")) + url.Substring(ShortenerUrl.Length);
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                var path = AssetBundle.LocalPath(url);
                if (File.Exists(path)) { Data = await File.ReadAllBytesAsync(path); Code = 200; }
                else { Data = new byte[0]; NetworkError = true; Error = "Cannot connect to destination host"; }
                return;
            }
            if (timeoutSeconds > 0) m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
            using var request = new HttpRequestMessage(new HttpMethod(method), url);
            string contentType = null;
            if (headers != null)
                foreach (var h in headers)
                {
                    if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) { contentType = h.Value; continue; }
                    request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
            if (body != null)
            {
                request.Content = new ByteArrayContent(body);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
            }
            using var response = await s_Client.SendAsync(request, m_Cancel.Token);
            Code = (long)response.StatusCode;
            Data = await response.Content.ReadAsByteArrayAsync(m_Cancel.Token);
            foreach (var h in response.Headers) Headers[h.Key] = string.Join(", ", h.Value);
            foreach (var h in response.Content.Headers) Headers[h.Key] = string.Join(", ", h.Value);
            if (Code >= 400) Error = "HTTP/1.1 " + Code + " " + response.ReasonPhrase;
        }
    }

    public class WWWForm
    {
        readonly List<(string name, byte[] data, string fileName, string mime)> m_Fields = new List<(string, byte[], string, string)>();
        bool m_Multipart;
        readonly string m_Boundary = "----UnityBoundary" + Guid.NewGuid().ToString("N").Substring(0, 16);

        public void AddField(string fieldName, string value) => AddField(fieldName, value, Encoding.UTF8);
        public void AddField(string fieldName, string value, Encoding e) => m_Fields.Add((fieldName, e.GetBytes(value ?? ""), null, null));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream");
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, "application/octet-stream");
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Multipart = true;
            m_Fields.Add((fieldName, contents ?? new byte[0], fileName ?? "file.dat", mimeType ?? "application/octet-stream"));
        }

        public Dictionary<string, string> headers => new Dictionary<string, string>
        {
            ["Content-Type"] = m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded",
        };
        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                void W(string s) { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                if (!m_Multipart)
                {
                    for (int i = 0; i < m_Fields.Count; i++)
                    {
                        if (i > 0) W("&");
                        W(WWW.EscapeURL(m_Fields[i].name) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(m_Fields[i].data)));
                    }
                    return ms.ToArray();
                }
                foreach (var f in m_Fields)
                {
                    W("--" + m_Boundary + "\r\n");
                    W("Content-Disposition: form-data; name=\"" + f.name + "\"" + (f.fileName != null ? "; filename=\"" + f.fileName + "\"" : "") + "\r\n");
                    W("Content-Type: " + (f.mime ?? "text/plain; charset=\"utf-8\"") + "\r\n\r\n");
                    ms.Write(f.data, 0, f.data.Length);
                    W("\r\n");
                }
                W("--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly HttpJob m_Job;
        AssetBundle m_Bundle;
        Texture2D m_Texture;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            m_Job = HttpJob.Start(postData == null ? "GET" : "POST", url, postData, headers, 0, null);
        }

        public string url { get; }
        public bool isDone => m_Job.Done;
        public override bool keepWaiting => !isDone;
        /// <summary>
        /// Progress only ever reads 0 until the request finishes and then 1, unlike Unity, which
        /// reports fractional download progress along the way.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public string error => isDone ? m_Job.Error : null;
        public byte[] bytes => isDone ? m_Job.Data ?? new byte[0] : new byte[0];
        public string text => isDone ? TextAsset.DecodeText(bytes) : "";
        public AssetBundle assetBundle => m_Bundle ??= isDone && m_Job.Error == null ? AssetBundle.LoadFromMemory(bytes) : null;
        public Texture2D texture
        {
            get
            {
                if (m_Texture != null) return m_Texture;
                m_Texture = new Texture2D(2, 2);
                if (isDone) m_Texture.LoadImage(bytes);
                return m_Texture;
            }
        }
        /// <summary>
        /// Each argument and the downloaded bytes are ignored in this stub: the clip comes from
        /// Placeholders.Make, named after the URL's file name. Unity instead decodes the downloaded
        /// audio as the given AudioType.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) => (AudioClip)Placeholders.Make(typeof(AudioClip), Path.GetFileNameWithoutExtension(url));
        public void Dispose() { if (!isDone) m_Job.Abort(); }

        public static string EscapeURL(string s) => EscapeURL(s, Encoding.UTF8);
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9' || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(((int)b).ToString("x2"));
            }
            return sb.ToString();
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;
        internal bool m_Done;
        public bool isDone => m_Done;
        public byte[] data => m_Data;
        public string text => m_Data == null ? null : TextAsset.DecodeText(m_Data);
        internal virtual void Received(byte[] data) { m_Data = data; m_Done = true; }
        public void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) => www.downloadHandler?.text;
    }
    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        AssetBundle m_Bundle;
        /// <summary>
        /// The crc and version arguments are discarded here, so no CRC check and no version-based
        /// caching take place, unlike Unity, which verifies the CRC and uses version for the bundle
        /// cache.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc) { }
        public DownloadHandlerAssetBundle(string url, uint version, uint crc) { }
        public AssetBundle assetBundle => m_Bundle ??= m_Data != null ? AssetBundle.LoadFromMemory(m_Data) : null;
        public static AssetBundle GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle;
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data => m_Data;
        /// <summary>
        /// Nothing in this stub reads contentType: the request's Content-Type comes only from
        /// SetRequestHeader, falling back to application/x-www-form-urlencoded when there is a
        /// body. Unity instead uses the upload handler's contentType whenever no Content-Type
        /// header was set.
        /// </summary>
        public string contentType { get; set; }
        public void Dispose() { }
    }
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST";

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        HttpJob m_Job;
        UnityWebRequestAsyncOperation m_Operation;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData?.data));
            if (formData != null) foreach (var h in formData.headers) r.SetRequestHeader(h.Key, h.Value);
            return r;
        }

        public void SetRequestHeader(string name, string value) => m_Headers[name] = value;
        public string GetResponseHeader(string name) => isDone && m_Job.Headers.TryGetValue(name, out var v) ? v : null;
        public Dictionary<string, string> GetResponseHeaders() => isDone ? m_Job.Headers : null;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Operation != null) return m_Operation;
            m_Operation = new UnityWebRequestAsyncOperation { webRequest = this };
            var op = m_Operation;
            var dh = downloadHandler;
            m_Job = HttpJob.Start(method, url, uploadHandler?.data, m_Headers, timeout, job =>
            {
                dh?.Received(job.Data);
                op.SetDone();
            });
            return m_Operation;
        }
        [Obsolete] public AsyncOperation Send() => SendWebRequest();
        public void Abort() => m_Job?.Abort();

        // Done once the response is in the download handler (the operation is set done last).
        public bool isDone => m_Operation != null && m_Operation.isDone;
        public bool isNetworkError => isDone && m_Job.NetworkError;
        public bool isHttpError => isDone && !m_Job.NetworkError && m_Job.Code >= 400;
        public Result result => !isDone ? Result.InProgress : m_Job.NetworkError ? Result.ConnectionError : m_Job.Code >= 400 ? Result.ProtocolError : Result.Success;
        public string error => isDone ? m_Job.Error : null;
        public long responseCode => isDone ? m_Job.Code : 0;
        public float downloadProgress => isDone ? 1f : 0f;

        public void Dispose() { if (!isDone) Abort(); }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri) => GetAssetBundle(uri, 0u);
        public static UnityWebRequest GetAssetBundle(string uri, uint crc) =>
            new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null);
        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc) =>
            new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, version, crc), null);
    }
}
