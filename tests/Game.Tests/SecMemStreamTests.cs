using System.IO;
using Xunit;

public class SecMemStreamTests
{
    [Fact]
    public void WriteAcrossChunksReadsBackTheSameBytes()
    {
        var s = new SecMemStream(4);
        byte[] data = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        s.Write(data, 0, data.Length);
        Assert.Equal(10, s.Length);
        s.Seek(2, SeekOrigin.Begin);
        byte[] back = new byte[6];
        Assert.Equal(6, s.Read(back, 0, 6));
        Assert.Equal(new byte[] { 3, 4, 5, 6, 7, 8 }, back);
    }
}
