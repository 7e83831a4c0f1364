/*
 * Implements an in-memory Stream that keeps its bytes in a list of fixed-size blocks instead of
 * one array, so growing never copies existing data. Each access maps a byte position to a block by
 * division and to an offset inside that block by remainder. Copies proceed piece by piece across
 * block boundaries. Capacity only grows: shrinking the length keeps every block. Positions and
 * lengths are int, limiting the stream to Int32.MaxValue bytes. Read, Write, Seek, ReadByte,
 * WriteByte and the Position and Length properties throw once the stream has been disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;


public class SecMemStream : Stream
{
    /// <summary>
    /// Block size used by the parameterless constructor.
    /// </summary>
    const int DEFAULT_ALLOC_ADD = 32768;
    const int MemStreamMaxLength = Int32.MaxValue;
    /// <summary>
    /// Every block is _allocadd bytes long, and the byte at position p lives in _data[p /
    /// _allocadd][p % _allocadd].
    /// </summary>
    List<byte[]> _data = new List<byte[]>();
    int _position;
    int _length;
    /// <summary>
    /// Always the block count times _allocadd, so it is a whole multiple of the block size.
    /// </summary>
    int _capacity;
    int _allocadd;
    bool _isOpen;

    public SecMemStream()
    {
        _position = 0;
        _length = 0;
        _capacity = 0;
        _allocadd = DEFAULT_ALLOC_ADD;
        _isOpen = true;
    }

    public SecMemStream(int allocsz)
    {
        _position = 0;
        _length = 0;
        _capacity = 0;
        _allocadd = allocsz;
        _isOpen = true;
    }

    void EnsureCapacity(int num)
    {
        if (num > _capacity)
        {
            // Works out how many blocks are still missing. With 32768-byte blocks, 3 blocks held
            // and num 100000, the rounded-up count is 4, so one block is added and capacity
            // becomes 131072.
            int nb = (num + _allocadd - 1) / _allocadd - _data.Count;
            for (int i = 0; i < nb; ++i)
            {
                byte[] buf = new byte[_allocadd];
                _data.Add(buf);
            }
            _capacity = _data.Count * _allocadd;
        }
    }

    void InternalClear(int offset, int len)
    {
        // Zeroes a range that may span blocks. Callers use it when the length grows, so bytes
        // exposed past the old end read as zero even if a block still holds data from before a
        // shrink.
        int end = offset + len;
        int os = offset;
        while (os < end)
        {
            int tg = os / _allocadd;
            int toff = os % _allocadd;
            int sz = end - os;
            int lft = _allocadd - toff;
            // Each pass stops at the end of the current block. With 32768-byte blocks, os 32000
            // and end 40000, the first pass covers 768 bytes, and the next one starts at block 1,
            // offset 0.
            if (sz > lft)
                sz = lft;
            Array.Clear(_data[tg], toff, sz);
            os += sz;
        }
    }

    void InternalRead(byte[] dest, int offset, int len)
    {
        // Reads from _position, not from a parameter. The caller advances _position afterwards and
        // must already have limited len to the bytes below _length.
        int end = _position + len;
        int os = _position;
        while (os < end)
        {
            int tg = os / _allocadd;
            int toff = os % _allocadd;
            int sz = end - os;
            int lft = _allocadd - toff;
            if (sz > lft)
                sz = lft;
            Array.Copy(_data[tg], toff, dest, offset, sz);
            offset += sz;
            os += sz;
        }
    }

    void InternalWrite(byte[] src, int offset, int len)
    {
        // Writes at _position. The caller must first have called EnsureCapacity for _position +
        // len, or _data[tg] will be out of range.
        int end = _position + len;
        int os = _position;
        while (os < end)
        {
            int tg = os / _allocadd;
            int toff = os % _allocadd;
            int sz = end - os;
            int lft = _allocadd - toff;
            if (sz > lft)
                sz = lft;
            byte[] buf = _data[tg];
            Array.Copy(src, offset, buf, toff, sz);
            offset += sz;
            os += sz;
        }
    }


    public override bool CanRead
    {
        get { return _isOpen; }
    }

    public override bool CanSeek
    {
        get { return _isOpen; }
    }

    public override bool CanWrite
    {
        get { return _isOpen; }
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing)
                _isOpen = false;
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    public override void Flush()
    {
    }


    public override long Length
    {
        get
        {
            if (!_isOpen)
                __Error.StreamIsClosed();
            return _length;
        }
    }

    public override long Position
    {
        get
        {
            if (!_isOpen)
                __Error.StreamIsClosed();
            return _position;
        }
        set
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException("value", ("ArgumentOutOfRange_NeedNonNegNum"));
            if (!_isOpen)
                __Error.StreamIsClosed();
            if (value > MemStreamMaxLength)
                throw new ArgumentOutOfRangeException("value", ("ArgumentOutOfRange_StreamLength"));
            // Capacity must cover the new position before the gap below it can be cleared.
            EnsureCapacity((int)value);
            // Moving past the end extends the length and zero-fills the gap, so the skipped bytes
            // read back as zeros.
            if (_length < value)
            {
                InternalClear(_length, (int)value - _length);
                _length = (int)value;
            }
            _position = (int)value;
        }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (buffer == null)
            throw new ArgumentNullException("buffer", ("ArgumentNull_Buffer"));
        if (offset < 0)
            throw new ArgumentOutOfRangeException("offset", ("ArgumentOutOfRange_NeedNonNegNum"));
        if (count < 0)
            throw new ArgumentOutOfRangeException("count", ("ArgumentOutOfRange_NeedNonNegNum"));
        if (buffer.Length - offset < count)
            throw new ArgumentException(("Argument_InvalidOffLen"));
        if (!_isOpen)
            __Error.StreamIsClosed();

        // Limited to the bytes between the position and the length, so a read at or past the end
        // returns 0.
        int n = _length - _position;
        if (n > count)
            n = count;
        if (n <= 0)
            return 0;

        InternalRead(buffer, offset, n);
        _position += n;
        return n;
    }


    public override int ReadByte()
    {
        if (!_isOpen)
            __Error.StreamIsClosed();
        // Returns -1 at end of stream, as Stream.ReadByte requires.
        if (_position >= _length)
            return -1;

        int i = _position / _allocadd;
        int j = _position % _allocadd;
        // must do it after retriving position
        _position++;
        return _data[i][j];
    }

    public override long Seek(long offset, SeekOrigin loc)
    {
        if (!_isOpen)
            __Error.StreamIsClosed();

        if (offset > MemStreamMaxLength)
            throw new ArgumentOutOfRangeException("offset", ("ArgumentOutOfRange_StreamLength"));

        switch (loc)
        {
            case SeekOrigin.Begin:
                int tempPosition = (int)offset;
                Position = tempPosition;
                break;
            case SeekOrigin.Current:
                // The sum is unchecked, so an overflow becomes a negative value that the Position
                // setter rejects with ArgumentOutOfRangeException.
                int tempPosition1 = unchecked(_position + (int)offset);
                Position = tempPosition1;
                break;
            case SeekOrigin.End:
                int tempPosition2 = unchecked(_length + (int)offset);
                Position = tempPosition2;
                break;
            default:
                throw new ArgumentException(("Argument_InvalidSeekOrigin"));
        }
        return _position;
    }


    public override void SetLength(long value)
    {
        if (value < 0 || value > MemStreamMaxLength)
            throw new ArgumentOutOfRangeException("value", ("ArgumentOutOfRange_StreamLength"));
        int newlen = (int)value;
        // Shrinking only moves _length and clamps the position. The blocks are kept, and the
        // cut-off bytes are zeroed again only if the length later grows.
        if (_length >= newlen)
        {
            _length = newlen;
            if (_position > _length)
                _position = _length;
        }
        else
        {
            EnsureCapacity(newlen);
            InternalClear(_length, newlen - _length);
            _length = newlen;
        }
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        if (buffer == null)
            throw new ArgumentNullException("buffer", ("ArgumentNull_Buffer"));
        if (offset < 0)
            throw new ArgumentOutOfRangeException("offset", ("ArgumentOutOfRange_NeedNonNegNum"));
        if (count < 0)
            throw new ArgumentOutOfRangeException("count", ("ArgumentOutOfRange_NeedNonNegNum"));
        if (buffer.Length - offset < count)
            throw new ArgumentException(("Argument_InvalidOffLen"));
        if (!_isOpen)
            __Error.StreamIsClosed();

        // An overflow past Int32.MaxValue wraps to a negative number, which the next check turns
        // into an IOException.
        int i = unchecked(_position + count);
        // Check for overflow
        if (i < 0)
            throw new IOException(("IO.IO_StreamTooLong"));

        EnsureCapacity(i);

        // Writing inside existing data leaves the length unchanged.
        if (i > _length)
            _length = i;

        InternalWrite(buffer, offset, count);
        _position = i;
    }


    public override void WriteByte(byte value)
    {
        if (!_isOpen)
            __Error.StreamIsClosed();

        // Makes sure the block holding _position exists. At an exact block boundary this adds a
        // new block.
        EnsureCapacity(_position + 1);

        int i = _position / _allocadd;
        int j = _position % _allocadd;
        _data[i][j] = value;
        // must do it after retriving the position
        _position++;

        if (_length < _position)
            _length = _position;
    }


    internal class __Error
    {
        /// <summary>
        /// Raises a plain Exception for every operation on a disposed stream.
        /// </summary>
        internal static void StreamIsClosed()
        {
            throw new Exception("Stream is closed");
        }
    }
}
