/*
 * Compresses a fixed byte pattern with ZLibStream, feeds it to ZSectionDecomp in 1000-byte slices,
 * and checks the output matches exactly.
 */
using System.IO;
using System.IO.Compression;
using Xunit;

public class ZSectionDecompTests
{
    // A game download arrives in sections; ZSectionDecomp inflates them as they come (SaveDownloader).
    [Fact]
    public void InflatesZlibDataFedInSections()
    {
        byte[] raw = new byte[200000];
        for (int i = 0; i < raw.Length; i++)
            raw[i] = (byte)(i * 7 % 251 ^ i >> 9);
        var packed = new MemoryStream();
        // leaveOpen is true so packed stays usable after disposal writes the final zlib block.
        using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true))
            z.Write(raw, 0, raw.Length);
        byte[] data = packed.ToArray();

        var output = new MemoryStream();
        var decomp = new ZSectionDecomp(4096, output);
        for (int off = 0; off < data.Length; off += 1000)
            decomp.Write(data, off, System.Math.Min(1000, data.Length - off));
        decomp.Finish();

        Assert.Equal(raw, output.ToArray());
    }
}
