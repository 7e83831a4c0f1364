// Stand-in for the game server and the web server: on loopback, it sends what the script says and serves the script's web folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LanmeLor.Memory;
using LanmeLor.SocketTool;

namespace GameServer
{
    /// <summary>
    /// Game server on 127.0.0.1:GamePort, speaking the client's framing (PackageFrame, PACKAGEHEAD,
    /// ByteArrayBuffer). For every packet it gets, it sends the packets the script lists under
    /// "on MAIN SUB"; "on connect" is sent when a client connects. Web server on 127.0.0.1:WebPort,
    /// serving the files of the script's web folder (query strings and request bodies are not read), and
    /// standing in for the link-shortening service: "shorten?url=LONG" keeps LONG and answers a short
    /// link of its own, "s/N", which redirects to LONG.
    /// Every packet and request is written to the log.
    /// </summary>
    public class ScriptServer : IDisposable
    {
        private readonly Script mScript;
        private readonly TextWriter mLog;
        private readonly TcpListener mGame;
        private readonly HttpListener mWeb;
        private readonly List<TcpClient> mClients = new List<TcpClient>();
        private readonly List<string> mLongLinks = new List<string>();
        private volatile bool mStopped;

        public int GamePort { get; }
        public int WebPort { get; }

        public ScriptServer(Script vScript, int vGamePort, int vWebPort, TextWriter vLog)
        {
            mScript = vScript;
            mLog = vLog ?? Console.Out;
            GamePort = vGamePort;
            WebPort = vWebPort;
            mGame = new TcpListener(IPAddress.Loopback, vGamePort);
            // Tests start a server after another on the same port: the last one's closed connections wait there.
            mGame.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            mWeb = new HttpListener();
            mWeb.Prefixes.Add("http://127.0.0.1:" + vWebPort + "/");
        }

        public void Start()
        {
            mGame.Start();
            mWeb.Start();
            Log("game server on 127.0.0.1:" + GamePort + ", web server on 127.0.0.1:" + WebPort + " serving " + string.Join(", ", mScript.WebRoots));
            Run("game accept", AcceptGame);
            Run("web accept", AcceptWeb);
        }

        public void Dispose()
        {
            mStopped = true;
            mGame.Stop();
            mWeb.Close();
            lock (mClients)
            {
                foreach (TcpClient tClient in mClients)
                    tClient.Close();
                mClients.Clear();
            }
        }

        private void Run(string vName, Action vAction)
        {
            Thread tThread = new Thread(() =>
            {
                try { vAction(); }
                catch (Exception e) when (mStopped && (e is SocketException || e is ObjectDisposedException || e is HttpListenerException || e is IOException || e is InvalidOperationException)) { }
            });
            tThread.IsBackground = true;
            tThread.Name = "GameServer " + vName;
            tThread.Start();
        }

        #region Game

        private void AcceptGame()
        {
            while (!mStopped)
            {
                TcpClient tClient = mGame.AcceptTcpClient();
                lock (mClients)
                    mClients.Add(tClient);
                Run("client", () => Serve(tClient));
            }
        }

        private void Serve(TcpClient vClient)
        {
            string tName = vClient.Client.RemoteEndPoint.ToString();
            Log("[game] " + tName + " connected");
            NetworkStream tStream = vClient.GetStream();
            try
            {
                Answer(tStream, Script.Connect, 0);
                while (!mStopped)
                {
                    PACKAGEHEAD tHead;
                    ByteArrayBuffer tBody = PackageFrame.Read(tStream, mScript.HeadCode, out tHead);
                    if (tBody == null)
                        break;
                    byte[] tData = tBody.CopyBuff();
                    Log("[game] <- " + tHead.MainNo + "-" + tHead.SubNo + " serial " + tHead.SerialID + " (" + tData.Length + " bytes)" + Dump(tData));
                    string tKey = Script.Key(tHead.MainNo, tHead.SubNo);
                    if (mScript.Find(tKey) == null)
                        Log("[game]    no 'on " + tKey + "' in the script");
                    Answer(tStream, tKey, tHead.SerialID);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidDataException)
            {
                if (!mStopped)
                    Log("[game] " + tName + ": " + e.Message);
            }
            vClient.Close();
            lock (mClients)
                mClients.Remove(vClient);
            if (!mStopped)
                Log("[game] " + tName + " disconnected");
        }

        private void Answer(NetworkStream vStream, string vKey, byte vSerialID)
        {
            List<ScriptPacket> tPackets = mScript.Find(vKey);
            if (tPackets != null)
                Send(vStream, tPackets, 0, vSerialID, false);
        }

        // Sends the packets from vFirst on. At a packet after a 'pause' (unless vPaused: that pause is just over) the
        // rest go out later from a thread of their own, so the client's packets are still read and answered meanwhile.
        private void Send(NetworkStream vStream, List<ScriptPacket> vPackets, int vFirst, byte vSerialID, bool vPaused)
        {
            for (int i = vFirst; i < vPackets.Count; i++, vPaused = false)
            {
                ScriptPacket tPacket = vPackets[i];
                if (tPacket.Pause > 0 && !vPaused)
                {
                    int tNext = i;
                    Run("pause", () =>
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(tPacket.Pause));
                        try { Send(vStream, vPackets, tNext, vSerialID, true); }
                        catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                        {
                            if (!mStopped)
                                Log("[game] after a pause: " + e.Message);
                        }
                    });
                    return;
                }
                ByteArrayBuffer tBody = tPacket.Body();
                // A zip packet is compressed whatever its size: a compress size of 0.
                byte[] tData = PackageFrame.Pack(mScript.HeadCode, tPacket.Zip ? (ushort)0 : mScript.CompressSize,
                    tPacket.MainNo, tPacket.SubNo, 0, vSerialID, tBody);
                lock (vStream)
                    vStream.Write(tData, 0, tData.Length);
                Log("[game] -> " + tPacket + " (" + tBody.Length + " bytes)");
            }
        }

        private static string Dump(byte[] vData)
        {
            if (vData.Length == 0)
                return "";
            StringBuilder tHex = new StringBuilder(": ");
            StringBuilder tText = new StringBuilder();
            foreach (byte b in vData)
            {
                tHex.Append(b.ToString("x2")).Append(' ');
                tText.Append(b >= 32 && b < 127 ? (char)b : '.');
            }
            return tHex.Append("| ").Append(tText).ToString();
        }

        #endregion

        #region Web

        private void AcceptWeb()
        {
            while (!mStopped)
            {
                HttpListenerContext tContext = mWeb.GetContext();
                Run("web request", () => ServeWeb(tContext));
            }
        }

        private void ServeWeb(HttpListenerContext vContext)
        {
            HttpListenerRequest tRequest = vContext.Request;
            HttpListenerResponse tResponse = vContext.Response;
            string tPath = Uri.UnescapeDataString(tRequest.Url.AbsolutePath).TrimStart('/');
            byte[] tData = null;
            string tLongLink = null;
            lock (mLongLinks)
            {
                int tNumber;
                if (tPath == "shorten" && tRequest.QueryString["url"] != null)
                {
                    mLongLinks.Add(tRequest.QueryString["url"]);
                    tData = Encoding.UTF8.GetBytes("http://" + tRequest.Url.Authority + "/s/" + mLongLinks.Count);
                }
                else if (tPath.StartsWith("s/", StringComparison.Ordinal) && int.TryParse(tPath.Substring(2), out tNumber) && tNumber >= 1 && tNumber <= mLongLinks.Count)
                    tLongLink = mLongLinks[tNumber - 1];
            }
            foreach (string tRoot in mScript.WebRoots)
            {
                string tFile = Path.GetFullPath(Path.Combine(tRoot, tPath));
                if (tData == null && tFile.StartsWith(tRoot + Path.DirectorySeparatorChar, StringComparison.Ordinal) && File.Exists(tFile))
                    tData = File.ReadAllBytes(tFile);
            }
            if (tLongLink != null)
                tResponse.Redirect(tLongLink);
            else
                tResponse.StatusCode = tData == null ? 404 : 200;
            tData = tData ?? Encoding.UTF8.GetBytes(tLongLink ?? "not found: /" + tPath);
            tResponse.ContentLength64 = tData.Length;
            tResponse.OutputStream.Write(tData, 0, tData.Length);
            tResponse.Close();
            Log("[web] " + tRequest.HttpMethod + " " + tRequest.Url.PathAndQuery + " -> " + tResponse.StatusCode + " (" + tData.Length + " bytes)");
        }

        #endregion

        private void Log(string vText)
        {
            lock (mLog)
            {
                mLog.WriteLine(vText);
                mLog.Flush();
            }
        }
    }
}
