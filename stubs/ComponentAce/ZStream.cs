// Replacement for the ComponentAce zlib library: ZStream, zlib's buffer-pointer inflate interface, inflating with System.IO.Compression's ZLibStream.
using System;
using System.IO;
using System.IO.Compression;

namespace ComponentAce.Compression.Libs.zlib
{
    public sealed class ZStream
    {
        public byte[] next_in;
        public int next_in_index;
        public int avail_in;
        public long total_in;

        public byte[] next_out;
        public int next_out_index;
        public int avail_out;
        public long total_out;

        public string msg;

        InputFeed feed;
        ZLibStream inflater;
        bool ended;

        public int inflateInit()
        {
            inflateEnd();
            feed = new InputFeed();
            inflater = new ZLibStream(feed, CompressionMode.Decompress);
            ended = false;
            msg = null;
            total_in = total_out = 0;
            return zlibConst.Z_OK;
        }

        // Takes all of next_in (ZLibStream buffers it) and gives out as much as next_out holds.
        // Input that is not yet enough for more output leaves the output empty: Z_BUF_ERROR, as zlib says.
        // With Z_FINISH all input is in, so no further output means the end of the stream.
        public int inflate(int flush)
        {
            if (inflater == null)
            {
                msg = "stream error";
                return zlibConst.Z_STREAM_ERROR;
            }
            if (ended)
                return zlibConst.Z_STREAM_END;

            int taken = avail_in;
            if (taken > 0)
            {
                feed.Append(next_in, next_in_index, taken);
                next_in_index += taken;
                avail_in = 0;
                total_in += taken;
            }

            int produced = 0;
            bool dry = false;
            try
            {
                while (avail_out > 0)
                {
                    int n = inflater.Read(next_out, next_out_index, avail_out);
                    if (n == 0)
                    {
                        dry = true;
                        break;
                    }
                    next_out_index += n;
                    avail_out -= n;
                    total_out += n;
                    produced += n;
                }
            }
            catch (InvalidDataException e)
            {
                msg = e.Message;
                return zlibConst.Z_DATA_ERROR;
            }

            if (dry && flush == zlibConst.Z_FINISH)
            {
                ended = true;
                return zlibConst.Z_STREAM_END;
            }
            return produced > 0 || taken > 0 ? zlibConst.Z_OK : zlibConst.Z_BUF_ERROR;
        }

        public int inflateEnd()
        {
            if (inflater == null)
                return zlibConst.Z_STREAM_ERROR;
            inflater.Dispose();
            inflater = null;
            feed = null;
            return zlibConst.Z_OK;
        }

        // This stream only inflates, so there is no deflate state to end.
        public int deflateEnd()
        {
            return zlibConst.Z_STREAM_ERROR;
        }

        public void free()
        {
            inflateEnd();
            next_in = null;
            next_out = null;
            msg = null;
        }

        // The compressed bytes handed in so far and not yet read by the inflater; empty reads 0, not end of file.
        sealed class InputFeed : Stream
        {
            byte[] buf = new byte[0];
            int pos, len;

            public void Append(byte[] src, int off, int count)
            {
                if (len - pos + count > buf.Length)
                {
                    byte[] nb = new byte[Math.Max(buf.Length * 2, len - pos + count)];
                    Buffer.BlockCopy(buf, pos, nb, 0, len - pos);
                    buf = nb;
                }
                else if (pos > 0)
                {
                    Buffer.BlockCopy(buf, pos, buf, 0, len - pos);
                }
                len -= pos;
                pos = 0;
                Buffer.BlockCopy(src, off, buf, len, count);
                len += count;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                int n = Math.Min(count, len - pos);
                Buffer.BlockCopy(buf, pos, buffer, offset, n);
                pos += n;
                return n;
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => false;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
            public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        }
    }
}
