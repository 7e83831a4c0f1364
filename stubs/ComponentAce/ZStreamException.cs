// Replacement for the ComponentAce zlib library: the exception thrown for a failed (de)compression.
using System.IO;

namespace ComponentAce.Compression.Libs.zlib
{
    public class ZStreamException : IOException
    {
        public ZStreamException() { }
        public ZStreamException(string s) : base(s) { }
    }
}
