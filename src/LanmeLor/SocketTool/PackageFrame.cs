using System.IO;
using LanmeLor.Memory;

namespace LanmeLor.SocketTool
{
    /// <summary>
    /// The packet on the wire, for both ends: a PACKAGEHEAD of 14 bytes (Version, DataLen, MainNo,
    /// SubNo, PackCompress, SectionID, SerialID, little-endian) and then DataLen bytes of body. A
    /// body longer than the compress size goes as zlib data with PackCompress set.
    /// </summary>
    public static class PackageFrame
    {
        public const int HeadSize = 14;

        public static byte[] Pack(ushort vHeadCode, ushort vPackCompressSize, byte vMainNo, byte vSubNo, uint vSectionID, byte vSerialID, ByteArrayBuffer vBody)
        {
            ByteArrayBuffer tBody = new ByteArrayBuffer(vBody == null ? new byte[0] : vBody.CopyBuff(), false);
            bool tIsCompress = tBody.Length > vPackCompressSize;
            if (tIsCompress)
                tBody.Compress();

            ByteArrayBuffer tPacket = new ByteArrayBuffer();
            tPacket.WriteUShort(vHeadCode);
            tPacket.WriteUInt((uint)tBody.Length);
            tPacket.WriteByte(vMainNo);
            tPacket.WriteByte(vSubNo);
            tPacket.WriteBool(tIsCompress);
            tPacket.WriteUInt(vSectionID);
            tPacket.WriteByte(vSerialID);
            tPacket.Write(tBody.CopyBuff());
            return tPacket.CopyBuff();
        }

        /// <summary>
        /// Reads one packet and returns its body, decompressed. Null when the stream ends before a
        /// packet starts; a head whose Version is not vHeadCode is an error.
        /// </summary>
        public static ByteArrayBuffer Read(Stream vStream, ushort vHeadCode, out PACKAGEHEAD vHead)
        {
            vHead = default(PACKAGEHEAD);
            byte[] tHeadData = new byte[HeadSize];
            int tRead = vStream.ReadAtLeast(tHeadData, HeadSize, false);
            if (tRead == 0)
                return null;
            if (tRead < HeadSize)
                throw new EndOfStreamException("PackageFrame: the stream ended inside a packet head");

            ByteArrayBuffer tHead = new ByteArrayBuffer(tHeadData, false);
            vHead.Version = tHead.ReadUShort();
            vHead.DataLen = tHead.ReadUInt();
            vHead.MainNo = tHead.ReadByte();
            vHead.SubNo = tHead.ReadByte();
            vHead.PackCompress = tHead.ReadBool();
            vHead.SectionID = tHead.ReadUInt();
            vHead.SerialID = tHead.ReadByte();
            if (vHead.Version != vHeadCode)
                throw new InvalidDataException("PackageFrame: head code " + vHead.Version + ", expected " + vHeadCode);

            byte[] tBodyData = new byte[vHead.DataLen];
            vStream.ReadExactly(tBodyData, 0, tBodyData.Length);
            ByteArrayBuffer tBody = new ByteArrayBuffer(tBodyData, vHead.PackCompress);
            tBody.Decompress();
            return tBody;
        }
    }
}
