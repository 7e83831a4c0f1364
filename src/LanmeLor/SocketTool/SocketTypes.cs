/*
 * Network message types. NETMSG pairs MainNo and SubNo with a ByteArrayBuffer payload. PACKAGEHEAD
 * repeats both numbers beside Version, DataLen, PackCompress, SectionID and SerialID. Three
 * delegates type the log, net-event and message callbacks.
 */
using System;
using LanmeLor.Memory;

namespace LanmeLor.SocketTool
{
    public delegate void LogEvent(string text);

    [Serializable]
    public struct NETMSG
    {
        public byte MainNo;
        public byte SubNo;
        public ByteArrayBuffer Command;
    }

    public delegate void NetEvent(object sender, EventArgs e);

    [Serializable]
    public struct PACKAGEHEAD
    {
        public ushort Version;
        public uint DataLen;
        public byte MainNo;
        public byte SubNo;
        public bool PackCompress;
        public uint SectionID;
        public byte SerialID;
    }

    public delegate void TNetMessageProc(ByteArrayBuffer msg);
}
