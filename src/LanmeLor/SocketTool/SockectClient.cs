/*
 * Runs one TCP connection at a time for the game and keeps every handler call on the thread that
 * calls Update_Receive. Connect starts a fresh rLine and a thread that owns it. That thread reads
 * packets through PackageFrame and queues them, together with connect, error and disconnect
 * events, on that line's own queue. Close marks the line closed and drops the reference, so
 * whatever its thread still queues is never handed over. Handlers live in one table keyed by main
 * and sub number, and SendMsg packs and writes on the caller's thread with SessionID in each head.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using LanmeLor.Memory;

namespace LanmeLor.SocketTool
{
    /// <summary>
    /// The game's TCP line. Connect and the reading run on a background thread; what they bring
    /// (connect, packets, errors, disconnect) waits in a queue until Update_Receive hands it over
    /// on the main thread: OnReceive for every packet, then OnProtocolAnalyzer and the handler
    /// that AddEvent registered for its main/sub pair.
    /// </summary>
    public class SockectClient : IDisposable
    {
        private enum eLineEvent { Connect, Packet, Error, DisConnect }

        /// <summary>
        /// Msg is filled for Packet events and Error for Error events.
        /// </summary>
        private struct rLineEvent
        {
            public eLineEvent Kind;
            public NETMSG Msg;
            public Exception Error;
        }

        /// <summary>
        /// One connection; events of a line that was closed are dropped with it.
        /// </summary>
        private class rLine
        {
            public TcpClient Client = new TcpClient();
            public ConcurrentQueue<rLineEvent> Events = new ConcurrentQueue<rLineEvent>();
            /// <summary>
            /// Set by the line's thread and read by the main thread, hence volatile; IsClosed is
            /// set only by Close.
            /// </summary>
            public volatile bool IsConnected;
            public volatile bool IsClosed;
        }

        private ushort mHeadCode;
        private ushort mPackCompressSize;
        private LogEvent mLog;
        private rLine mLine;
        /// <summary>
        /// Handlers by packet pair, filled by AddEvent and cleared by Dispose.
        /// </summary>
        private Dictionary<int, TNetMessageProc> mEvents = new Dictionary<int, TNetMessageProc>();

        public event NetEvent OnReceive;
        public event NetEvent OnSendMsg;
        public event NetEvent OnConnect;
        public event NetEvent OnDisConnect;
        public event NetEvent OnError;
        public event NetEvent OnProtocolAnalyzer;

        /// <summary>
        /// Goes into the SectionID of every packet head that SendMsg sends.
        /// </summary>
        public uint SessionID { get; set; }

        public bool Connected
        {
            // Stays false from Connect until the thread's connect succeeds, so a send right after
            // Connect is refused and logged.
            get { return mLine != null && mLine.IsConnected && !mLine.IsClosed; }
        }

        public SockectClient(ushort vHeadCode, ushort vPackCompressSize, LogEvent vLog)
        {
            mHeadCode = vHeadCode;
            mPackCompressSize = vPackCompressSize;
            mLog = vLog;
        }

        public void AddEvent(byte vMainNo, byte vSubNo, TNetMessageProc vProc)
        {
            // The key is main << 8 | sub: main 46 with sub 3 gives 11779. Each pair has one
            // handler, and a later AddEvent replaces it.
            mEvents[(vMainNo << 8) | vSubNo] = vProc;
        }

        public void Connect(string vIP, int vPort)
        {
            // Any previous line is closed first, so its queued events never reach the handlers.
            Close();
            rLine tLine = new rLine();
            mLine = tLine;
            // The thread holds tLine, not mLine, so it keeps working on its own line even after
            // mLine is replaced.
            Thread tThread = new Thread(() => RunLine(tLine, vIP, vPort));
            tThread.IsBackground = true;
            tThread.Name = "SockectClient " + vIP + ":" + vPort;
            tThread.Start();
        }

        public void Close()
        {
            if (mLine == null)
                return;
            // Marked closed before the socket closes, so the thread's read, which the close makes
            // fail, ends without queueing an error or a disconnect; OnDisConnect is not raised for
            // a caller's Close.
            mLine.IsClosed = true;
            mLine.Client.Close();
            mLine = null;
        }

        public void Dispose()
        {
            Close();
            mEvents.Clear();
        }

        public void SendMsg(byte vMainNo, byte vSubNo, ByteArrayBuffer vBuffer, byte vSerialID)
        {
            if (!Connected)
            {
                Log("SendMsg " + vMainNo + "-" + vSubNo + ": not connected");
                return;
            }
            try
            {
                byte[] tData = PackageFrame.Pack(mHeadCode, mPackCompressSize, vMainNo, vSubNo, SessionID, vSerialID, vBuffer);
                // Written synchronously on the caller's thread; the reading thread takes no part
                // in sending.
                mLine.Client.GetStream().Write(tData, 0, tData.Length);
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                Log("SendMsg " + vMainNo + "-" + vSubNo + ": " + e.Message);
                if (OnError != null)
                    OnError(this, new ErrorEventArgs(e));
                return;
            }
            // Raised only after the write has succeeded.
            if (OnSendMsg != null)
                OnSendMsg(this, new ProtocolAnalyzerEventArgs(vMainNo, vSubNo));
        }

        /// <summary>
        /// Hands over, on the calling (main) thread, what the line brought since the last call.
        /// </summary>
        public void Update_Receive()
        {
            rLine tLine = mLine;
            if (tLine == null)
                return;
            // The count is taken once, so events queued during this call wait for the next one,
            // and the loop cannot keep running while the thread keeps adding.
            int tCount = tLine.Events.Count;
            rLineEvent tEvent;
            // A handler may close or replace the line; what is left of the old one is dropped.
            while (tCount-- > 0 && mLine == tLine && tLine.Events.TryDequeue(out tEvent))
            {
                switch (tEvent.Kind)
                {
                    case eLineEvent.Connect:
                        if (OnConnect != null)
                            OnConnect(this, EventArgs.Empty);
                        break;
                    case eLineEvent.Error:
                        Log("Socket: " + tEvent.Error.Message);
                        if (OnError != null)
                            OnError(this, new ErrorEventArgs(tEvent.Error));
                        break;
                    case eLineEvent.DisConnect:
                        if (OnDisConnect != null)
                            OnDisConnect(this, EventArgs.Empty);
                        break;
                    case eLineEvent.Packet:
                        Dispatch(tEvent.Msg);
                        break;
                }
            }
        }

        private void Dispatch(NETMSG vMsg)
        {
            ProtocolAnalyzerEventArgs tArgs = new ProtocolAnalyzerEventArgs(vMsg.MainNo, vMsg.SubNo);
            if (OnReceive != null)
                OnReceive(this, tArgs);
            // Every well-formed packet marks its request as answered, with or without a handler,
            // and before the handler runs, so a request that the handler sends is waited for in its turn.
            if (OnProtocolAnalyzer != null)
                OnProtocolAnalyzer(this, tArgs);
            TNetMessageProc tProc;
            if (!mEvents.TryGetValue((vMsg.MainNo << 8) | vMsg.SubNo, out tProc))
            {
                // A packet without a handler is logged and dropped, after OnReceive and
                // OnProtocolAnalyzer have already run.
                Log("Receive " + vMsg.MainNo + "-" + vMsg.SubNo + ": no handler");
                return;
            }
            // The handler gets the decompressed body with its read position at the start.
            tProc(vMsg.Command);
        }

        private void RunLine(rLine vLine, string vIP, int vPort)
        {
            try
            {
                // A failed connect throws into the catch and queues only an Error, since
                // IsConnected is still false.
                vLine.Client.Connect(vIP, vPort);
                vLine.IsConnected = true;
                vLine.Events.Enqueue(new rLineEvent { Kind = eLineEvent.Connect });
                NetworkStream tStream = vLine.Client.GetStream();
                while (!vLine.IsClosed)
                {
                    PACKAGEHEAD tHead;
                    ByteArrayBuffer tBody = PackageFrame.Read(tStream, mHeadCode, out tHead);
                    // Null means the server closed between packets; the loop ends and a DisConnect
                    // follows.
                    if (tBody == null)
                        break;
                    NETMSG tMsg = new NETMSG { MainNo = tHead.MainNo, SubNo = tHead.SubNo, Command = tBody };
                    vLine.Events.Enqueue(new rLineEvent { Kind = eLineEvent.Packet, Msg = tMsg });
                }
            }
            catch (Exception e)
            {
                // After Close, the failed read is expected, so nothing is queued.
                if (vLine.IsClosed)
                    return;
                vLine.Events.Enqueue(new rLineEvent { Kind = eLineEvent.Error, Error = e });
            }
            if (vLine.IsClosed)
                return;
            // A line that was connected queues its Error, if any, and then DisConnect; the client
            // is closed either way.
            bool tWasConnected = vLine.IsConnected;
            vLine.IsConnected = false;
            vLine.Client.Close();
            if (tWasConnected)
                vLine.Events.Enqueue(new rLineEvent { Kind = eLineEvent.DisConnect });
        }

        private void Log(string vText)
        {
            if (mLog != null)
                mLog(vText);
        }
    }
}
