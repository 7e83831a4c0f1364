// Replacement for the ComponentAce zlib library: ZOutputStream, a stream that deflates what is written to it (zlib format) with System.IO.Compression's ZLibStream.
using System;
using System.IO;
using System.IO.Compression;

namespace ComponentAce.Compression.Libs.zlib
{
    public class ZOutputStream : Stream
    {
        Stream output;
        ZLibStream deflater;

        public ZOutputStream(Stream out_Renamed, int level)
        {
            output = out_Renamed;
            deflater = new ZLibStream(out_Renamed, new ZLibCompressionOptions { CompressionLevel = level }, true);
        }

        public override void Write(byte[] b1, int off, int len)
        {
            if (deflater == null)
                throw new ZStreamException("deflating: stream finished");
            deflater.Write(b1, off, len);
        }

        // Ends the compressed stream: the last block and the adler-32 trailer go out.
        public virtual void finish()
        {
            if (deflater == null)
                return;
            deflater.Dispose();
            deflater = null;
            output.Flush();
        }

        public override void Flush()
        {
            if (deflater != null)
                deflater.Flush();
            output.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && output != null)
            {
                try { finish(); }
                finally
                {
                    output.Close();
                    output = null;
                }
            }
            base.Dispose(disposing);
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
