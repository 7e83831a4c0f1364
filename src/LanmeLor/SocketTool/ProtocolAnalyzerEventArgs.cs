using System;

namespace LanmeLor.SocketTool
{
    /// <summary>
    /// The main/sub pair of a received packet that found its handler.
    /// </summary>
    public class ProtocolAnalyzerEventArgs : EventArgs
    {
        public byte mainno;
        public byte subno;

        public ProtocolAnalyzerEventArgs(byte vMainNo, byte vSubNo)
        {
            mainno = vMainNo;
            subno = vSubNo;
        }
    }
}
