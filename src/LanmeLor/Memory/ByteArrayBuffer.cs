/*
 * Builds and parses message bodies over one growable byte array. Reserve hands out the next bytes
 * at the end for every write, and Take hands out the next unread bytes for every read, moving
 * mLength and mReadPos. The typed writers and readers sit on those two. WriteObject and ReadObject
 * walk a type by reflection through WriteValue and ReadValue down to the same typed calls, so a
 * field layout written by one is read back by the other. Compress and Decompress swap the whole
 * array through Replace, which puts the read position back at the start.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace LanmeLor.Memory
{
    /// <summary>
    /// Message body: writes append at the end, reads go forward from the read position. Numbers are
    /// little-endian; text is UTF-16 characters (a length counts characters), JSON is UTF-8 and fills
    /// the rest of the body. Compress/Decompress turn the whole body into zlib data and back.
    /// </summary>
    public class ByteArrayBuffer
    {
        /// <summary>
        /// Storage; its length is only capacity, and just the first mLength bytes hold body data.
        /// </summary>
        private byte[] mBuffer;
        /// <summary>
        /// Bytes written so far, which is also the end where Reserve appends.
        /// </summary>
        private int mLength;
        /// <summary>
        /// Next byte to read; Take keeps it between 0 and mLength.
        /// </summary>
        private int mReadPos;
        /// <summary>
        /// Whether the stored bytes are zlib data; Compress and Decompress each do nothing when the
        /// body is already in the state they produce.
        /// </summary>
        private bool mIsCompress;

        public ByteArrayBuffer()
        {
            // 64 bytes to start with; Reserve grows the array as writes need it.
            mBuffer = new byte[64];
        }

        /// <summary>
        /// A body taken from the wire; vIsCompress says it is zlib data still to be decompressed.
        /// </summary>
        public ByteArrayBuffer(byte[] vData, bool vIsCompress) : this()
        {
            // The data is copied in, so the caller's array is not shared; the read position stays
            // at 0, so reads start at the first byte.
            Write(vData);
            mIsCompress = vIsCompress;
        }

        public int Length { get { return mLength; } }

        /// <summary>
        /// Bytes still to read.
        /// </summary>
        public int Available { get { return mLength - mReadPos; } }

        public void Clear()
        {
            // The array and its capacity are kept; old bytes are not zeroed, but they lie past
            // mLength, where no read reaches.
            mLength = 0;
            mReadPos = 0;
            mIsCompress = false;
        }

        public byte[] CopyBuff()
        {
            // Holds all mLength bytes, including those already read; the read position plays no
            // part here.
            byte[] tData = new byte[mLength];
            Array.Copy(mBuffer, tData, mLength);
            return tData;
        }

        public void Write(byte[] vData)
        {
            Span<byte> tDest = Reserve(vData.Length);
            vData.CopyTo(tDest);
        }

        public void Compress()
        {
            if (mIsCompress)
                return;
            MemoryStream tOut = new MemoryStream();
            // leaveOpen keeps tOut usable, and the zlib stream must be disposed before ToArray so
            // that its final block is written.
            using (ZLibStream tZip = new ZLibStream(tOut, CompressionLevel.Optimal, true))
                tZip.Write(mBuffer, 0, mLength);
            // The whole body is compressed from byte 0, whatever has already been read, and
            // reading restarts at 0.
            Replace(tOut.ToArray());
            mIsCompress = true;
        }

        public void Decompress()
        {
            if (!mIsCompress)
                return;
            MemoryStream tOut = new MemoryStream();
            // Decompresses the stored mLength bytes; disposing the zlib stream also disposes the
            // MemoryStream over mBuffer, which Replace swaps out right after.
            using (ZLibStream tZip = new ZLibStream(new MemoryStream(mBuffer, 0, mLength), CompressionMode.Decompress))
                tZip.CopyTo(tOut);
            Replace(tOut.ToArray());
            mIsCompress = false;
        }

        #region Write

        public void WriteByte(byte vValue) { Reserve(1)[0] = vValue; }

        public void WriteBool(bool vValue) { WriteByte(vValue ? (byte)1 : (byte)0); }

        public void WriteShort(short vValue) { BinaryPrimitives.WriteInt16LittleEndian(Reserve(2), vValue); }

        public void WriteUShort(ushort vValue) { BinaryPrimitives.WriteUInt16LittleEndian(Reserve(2), vValue); }

        /// <summary>
        /// Numbers go as little-endian bytes: WriteInt(1) gives 01 00 00 00.
        /// </summary>
        public void WriteInt(int vValue) { BinaryPrimitives.WriteInt32LittleEndian(Reserve(4), vValue); }

        public void WriteUInt(uint vValue) { BinaryPrimitives.WriteUInt32LittleEndian(Reserve(4), vValue); }

        public void WriteLong(long vValue) { BinaryPrimitives.WriteInt64LittleEndian(Reserve(8), vValue); }

        public void WriteULong(ulong vValue) { BinaryPrimitives.WriteUInt64LittleEndian(Reserve(8), vValue); }

        public void WriteDouble(double vValue) { BinaryPrimitives.WriteDoubleLittleEndian(Reserve(8), vValue); }

        /// <summary>
        /// A date goes as its OLE automation value, the double the code keeps its times in.
        /// </summary>
        public void WriteDateTime(DateTime vValue) { WriteDouble(vValue.ToOADate()); }

        /// <summary>
        /// The characters alone; the caller writes the length first when the reader needs it.
        /// </summary>
        public void WriteString(string vText)
        {
            // Two bytes per character and no terminator: "ab" gives 61 00 62 00.
            WriteChars(vText.ToCharArray());
        }

        /// <summary>
        /// Exactly vLength characters, cut or padded with '\0' (a fixed-width wide-char field).
        /// </summary>
        public void WriteString(string vText, int vLength)
        {
            // A new char array is all '\0', so only the copied part needs filling: "ab" at length
            // 4 gives a, b, '\0', '\0', which is eight bytes.
            char[] tChars = new char[vLength];
            (vText ?? "").AsSpan(0, Math.Min(vLength, (vText ?? "").Length)).CopyTo(tChars);
            WriteChars(tChars);
        }

        public void WriteStringByByte(string vText)
        {
            // A null text goes as an empty one, a single length byte 0.
            vText = vText ?? "";
            // Example: "ab" goes as 02 61 00 62 00, five bytes, which ReadStringByByte reads back
            // as "ab".
            WriteByte((byte)vText.Length);
            WriteString(vText.Length > byte.MaxValue ? vText.Substring(0, byte.MaxValue) : vText);
        }

        public void WriteStringByUShort(string vText)
        {
            vText = vText ?? "";
            // The same with a two-byte length: "ab" gives 02 00 61 00 62 00.
            WriteUShort((ushort)vText.Length);
            WriteString(vText.Length > ushort.MaxValue ? vText.Substring(0, ushort.MaxValue) : vText);
        }

        public void WriteJson<T>(T vValue)
        {
            // No length is written, because ReadBufToJSON takes everything left in the body; so
            // JSON has to go last.
            Write(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(vValue)));
        }

        /// <summary>
        /// The counterpart of ReadObject: an array goes without its count (the reader holds one of
        /// that length), a null array as count 0; the writer of a variable array writes its count.
        /// </summary>
        public void WriteObject<T>(T vValue)
        {
            // The runtime type decides the layout, so a derived object writes its own fields too;
            // a null value falls back to T.
            WriteValue(vValue == null ? typeof(T) : vValue.GetType(), vValue);
        }

        #endregion

        #region Read

        /// <summary>
        /// Each read throws EndOfStreamException from Take when fewer bytes are left than the value
        /// needs.
        /// </summary>
        public byte ReadByte() { return Take(1)[0]; }

        public bool ReadBool() { return ReadByte() != 0; }

        public short ReadShort() { return BinaryPrimitives.ReadInt16LittleEndian(Take(2)); }

        public ushort ReadUShort() { return BinaryPrimitives.ReadUInt16LittleEndian(Take(2)); }

        public int ReadInt() { return BinaryPrimitives.ReadInt32LittleEndian(Take(4)); }

        public uint ReadUInt() { return BinaryPrimitives.ReadUInt32LittleEndian(Take(4)); }

        public long ReadLong() { return BinaryPrimitives.ReadInt64LittleEndian(Take(8)); }

        public ulong ReadULong() { return BinaryPrimitives.ReadUInt64LittleEndian(Take(8)); }

        public double ReadDouble() { return BinaryPrimitives.ReadDoubleLittleEndian(Take(8)); }

        public DateTime ReadDateTime() { return DateTime.FromOADate(ReadDouble()); }

        /// <summary>
        /// vLength characters; the text ends at the first '\0' (padding of a fixed-width field).
        /// </summary>
        public string ReadString(int vLength)
        {
            // All vLength characters are consumed even when the text ends earlier, so the next
            // read starts after the whole field.
            string tText = new string(ReadChars(vLength));
            int tEnd = tText.IndexOf('\0');
            // Example: the four characters a, b, '\0', '\0' give "ab"; with no '\0' the whole text
            // is kept.
            return tEnd < 0 ? tText : tText.Substring(0, tEnd);
        }

        public string ReadStringByByte() { return ReadString(ReadByte()); }

        public string ReadStringByUShort() { return ReadString(ReadUShort()); }

        /// <summary>
        /// Parses the rest of the body as JSON into vValue. On bad JSON vValue is left as it was and
        /// the result is false.
        /// </summary>
        public bool ReadBufToJSON<T>(ref T vValue)
        {
            // All remaining bytes are taken first, so the body is used up even when parsing then
            // fails.
            string tJson = Encoding.UTF8.GetString(Take(Available));
            try
            {
                T tValue = JsonConvert.DeserializeObject<T>(tJson);
                // The JSON text null yields no value and counts as a failure.
                if (tValue == null)
                    return false;
                vValue = tValue;
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        /// <summary>
        /// Fills vValue field by field (public instance fields, base class first, declaration
        /// order). A WideCharN field is N characters; an array that vValue already holds keeps its
        /// length, a null array comes with a ushort count; a string comes with a ushort length; a
        /// null class member is created; an IByteArraySerialize reads itself.
        /// </summary>
        public T ReadObject<T>(T vValue)
        {
            // Keep the result: a struct is filled as a boxed copy, and a null array or object is
            // created inside, so vValue itself may not hold the data.
            return (T)ReadValue(vValue == null ? typeof(T) : vValue.GetType(), vValue);
        }

        #endregion

        #region Object fields

        private object ReadValue(Type vType, object vValue)
        {
            // An enum is read as its underlying number; an enum over byte, for instance, takes one
            // byte.
            if (vType.IsEnum)
                return Enum.ToObject(vType, ReadValue(Enum.GetUnderlyingType(vType), null));
            switch (Type.GetTypeCode(vType))
            {
                case TypeCode.Boolean: return ReadBool();
                case TypeCode.Byte: return ReadByte();
                case TypeCode.SByte: return (sbyte)ReadByte();
                case TypeCode.Int16: return ReadShort();
                case TypeCode.UInt16: return ReadUShort();
                // A char is one UTF-16 unit, two bytes.
                case TypeCode.Char: return (char)ReadUShort();
                case TypeCode.Int32: return ReadInt();
                case TypeCode.UInt32: return ReadUInt();
                case TypeCode.Int64: return ReadLong();
                case TypeCode.UInt64: return ReadULong();
                case TypeCode.Single: return BinaryPrimitives.ReadSingleLittleEndian(Take(4));
                case TypeCode.Double: return ReadDouble();
                case TypeCode.DateTime: return ReadDateTime();
                // A string field carries its ushort length, matching WriteStringByUShort.
                case TypeCode.String: return ReadStringByUShort();
            }
            if (vType.IsArray)
            {
                Array tArray = vValue as Array;
                // An array that is already present fixes the count and nothing is read for it;
                // only a null array reads a ushort count first. For example, a preset int[3] takes
                // 12 bytes, while a null int[] followed by count 2 takes 2 + 8.
                if (tArray == null)
                    tArray = Array.CreateInstance(vType.GetElementType(), ReadUShort());
                for (int i = 0; i < tArray.Length; i++)
                    tArray.SetValue(ReadValue(vType.GetElementType(), tArray.GetValue(i)), i);
                return tArray;
            }
            // A missing object is created with its parameterless constructor; a struct arrives
            // boxed, and setting fields on that box changes the object that is returned.
            object tObj = vValue ?? Activator.CreateInstance(vType);
            int tWide = WideCharLength(vType);
            if (tWide > 0)
            {
                // The Text field receives exactly tWide characters, padding included.
                vType.GetField("Text").SetValue(tObj, ReadChars(tWide));
                return tObj;
            }
            // A type that reads itself takes over here, and its fields are not walked.
            if (tObj is IByteArraySerialize)
            {
                ((IByteArraySerialize)tObj).Deserialize(this);
                return tObj;
            }
            foreach (FieldInfo tField in Fields(vType))
                tField.SetValue(tObj, ReadValue(tField.FieldType, tField.GetValue(tObj)));
            return tObj;
        }

        private void WriteValue(Type vType, object vValue)
        {
            if (vType.IsEnum)
            {
                Type tBase = Enum.GetUnderlyingType(vType);
                // The value is written as its underlying number; an enum over byte writes one
                // byte.
                WriteValue(tBase, vValue == null ? Activator.CreateInstance(tBase) : Convert.ChangeType(vValue, tBase));
                return;
            }
            switch (Type.GetTypeCode(vType))
            {
                case TypeCode.Boolean: WriteBool((bool)vValue); return;
                case TypeCode.Byte: WriteByte((byte)vValue); return;
                case TypeCode.SByte: WriteByte((byte)(sbyte)vValue); return;
                case TypeCode.Int16: WriteShort((short)vValue); return;
                case TypeCode.UInt16: WriteUShort((ushort)vValue); return;
                case TypeCode.Char: WriteUShort((char)vValue); return;
                case TypeCode.Int32: WriteInt((int)vValue); return;
                case TypeCode.UInt32: WriteUInt((uint)vValue); return;
                case TypeCode.Int64: WriteLong((long)vValue); return;
                case TypeCode.UInt64: WriteULong((ulong)vValue); return;
                case TypeCode.Single: BinaryPrimitives.WriteSingleLittleEndian(Reserve(4), (float)vValue); return;
                case TypeCode.Double: WriteDouble((double)vValue); return;
                case TypeCode.DateTime: WriteDateTime((DateTime)vValue); return;
                // A null string writes length 0, because WriteStringByUShort treats null as empty.
                case TypeCode.String: WriteStringByUShort((string)vValue); return;
            }
            if (vType.IsArray)
            {
                Array tArray = vValue as Array;
                if (tArray == null)
                {
                    // A null array writes count 0, which a reader holding a null array reads back
                    // as an empty one.
                    WriteUShort(0);
                    return;
                }
                // A present array writes its elements without a count, so the reader must hold an
                // array of the same length.
                for (int i = 0; i < tArray.Length; i++)
                    WriteValue(vType.GetElementType(), tArray.GetValue(i));
                return;
            }
            // A null object is written as a new default instance, so each of its fields still
            // takes its place in the layout.
            object tObj = vValue ?? Activator.CreateInstance(vType);
            int tWide = WideCharLength(vType);
            if (tWide > 0)
            {
                char[] tText = (char[])vType.GetField("Text").GetValue(tObj);
                // Written at its fixed width, cut or padded; a null Text writes tWide '\0'
                // characters.
                WriteString(tText == null ? "" : new string(tText), tWide);
                return;
            }
            if (tObj is IByteArraySerialize)
            {
                ((IByteArraySerialize)tObj).Serialize(this);
                return;
            }
            foreach (FieldInfo tField in Fields(vType))
                WriteValue(tField.FieldType, tField.GetValue(tObj));
        }

        private static FieldInfo[] Fields(Type vType)
        {
            // Recursion stops at object and ValueType, whose members are not body data, and at a
            // null base.
            if (vType == null || vType == typeof(object) || vType == typeof(ValueType))
                return new FieldInfo[0];
            // GetFields promises no order, so each level is sorted by metadata token, with the
            // base class's fields placed first.
            FieldInfo[] tOwn = vType.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .OrderBy(f => f.MetadataToken).ToArray();
            return Fields(vType.BaseType).Concat(tOwn).ToArray();
        }

        /// <summary>
        /// WideChar16, WideChar32 … (a char[] Text of that many characters); 0 for other types.
        /// </summary>
        private static int WideCharLength(Type vType)
        {
            int tLength;
            // Example: WideChar32 gives Substring(8) = "32", so 32; a name such as WideCharX, or a
            // type without a char[] Text, gives 0.
            if (vType.IsValueType && vType.Name.StartsWith("WideChar") && int.TryParse(vType.Name.Substring(8), out tLength)
                && vType.GetField("Text") != null && vType.GetField("Text").FieldType == typeof(char[]))
                return tLength;
            return 0;
        }

        #endregion

        #region Storage

        private void WriteChars(char[] vChars)
        {
            // All bytes are reserved first, then filled two per character, low byte first.
            Span<byte> tDest = Reserve(vChars.Length * 2);
            for (int i = 0; i < vChars.Length; i++)
                BinaryPrimitives.WriteUInt16LittleEndian(tDest.Slice(i * 2), vChars[i]);
        }

        private char[] ReadChars(int vLength)
        {
            // Take rejects a negative length before the array is made.
            ReadOnlySpan<byte> tSrc = Take(vLength * 2);
            char[] tChars = new char[vLength];
            for (int i = 0; i < vLength; i++)
                tChars[i] = (char)BinaryPrimitives.ReadUInt16LittleEndian(tSrc.Slice(i * 2));
            return tChars;
        }

        private Span<byte> Reserve(int vCount)
        {
            // The array grows to double its capacity, or to the exact need if that is larger: with
            // 64 bytes and 60 used, Reserve(10) grows it to 128.
            if (mLength + vCount > mBuffer.Length)
                Array.Resize(ref mBuffer, Math.Max(mBuffer.Length * 2, mLength + vCount));
            // The span is valid only until the next Reserve, which may move the data to a new
            // array, so callers fill it at once.
            Span<byte> tSpan = new Span<byte>(mBuffer, mLength, vCount);
            mLength += vCount;
            return tSpan;
        }

        private ReadOnlySpan<byte> Take(int vCount)
        {
            // Rejects negative counts and reads past mLength, so the array's unused capacity is
            // never exposed.
            if (vCount < 0 || mReadPos + vCount > mLength)
                throw new EndOfStreamException("ByteArrayBuffer: read of " + vCount + " bytes at " + mReadPos + " passes the end (" + mLength + ")");
            ReadOnlySpan<byte> tSpan = new ReadOnlySpan<byte>(mBuffer, mReadPos, vCount);
            // The position moves by the full count even if the caller uses only part of the span.
            mReadPos += vCount;
            return tSpan;
        }

        private void Replace(byte[] vData)
        {
            // The new array is kept without copying; an empty result is swapped for a fresh
            // 64-byte array, as in the constructor.
            mBuffer = vData.Length > 0 ? vData : new byte[64];
            mLength = vData.Length;
            // Reading restarts at the first byte of the new content; mIsCompress is left for the
            // caller to set.
            mReadPos = 0;
        }

        #endregion
    }
}
