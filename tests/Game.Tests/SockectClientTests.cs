/*
 * Runs a SockectClient against a loopback TCP echo built on PackageFrame. It sends two packets
 * under main number 7 and checks that each reply reaches the handler registered for its sub number
 * with its fields intact. It also checks that OnProtocolAnalyzer fires once per reply and that
 * only the packet past the compress size travelled compressed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using LanmeLor.Memory;
using LanmeLor.SocketTool;
using Xunit;

public class SockectClientTests
{
    [Fact]
    public void PacketsGoToALoopbackEchoAndComeBackToTheirHandlers()
    {
        // Both sides use the same head code and compress size. The 1500-character string sent
        // below goes past 1000 and the first packet's body does not, so the last assertion expects
        // only the second packet compressed.
        const ushort HeadCode = 29112, CompressSize = 1000;
        // Port 0 lets the system pick a free port, which Connect reads back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var compressFlags = new List<bool>();
        Task echo = Task.Run(() =>
        {
            using TcpClient peer = listener.AcceptTcpClient();
            NetworkStream stream = peer.GetStream();
            PACKAGEHEAD head;
            ByteArrayBuffer body;
            // The loop ends when Read returns null. Each body is packed back with the head's main,
            // sub, section and serial numbers, so the client can route the reply to the handler
            // that matches what it sent.
            while ((body = PackageFrame.Read(stream, HeadCode, out head)) != null)
            {
                // The flag list is written from the echo task, hence the lock.
                lock (compressFlags) compressFlags.Add(head.PackCompress);
                byte[] back = PackageFrame.Pack(HeadCode, CompressSize, head.MainNo, head.SubNo, head.SectionID, head.SerialID, body);
                stream.Write(back, 0, back.Length);
            }
        });

        var client = new SockectClient(HeadCode, CompressSize, null);
        bool connected = false;
        int analyzed = 0;
        string small = null, big = null;
        int number = 0;
        double odds = 0;
        client.OnConnect += (s, e) => connected = true;
        client.OnProtocolAnalyzer += (s, e) => analyzed++;
        // Reads must follow the write order (byte-length string, int, double), or the echoed
        // fields are misread.
        client.AddEvent(7, 1, m => { small = m.ReadStringByByte(); number = m.ReadInt(); odds = m.ReadDouble(); });
        client.AddEvent(7, 2, m => big = m.ReadStringByUShort());
        client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);

        string longText = new string('龍', 1500);
        var watch = Stopwatch.StartNew();
        bool sent = false;
        // Replies are handled only when Update_Receive is polled on this thread. The loop ends
        // once the second reply sets big, or after 5 s.
        while (big == null && watch.ElapsedMilliseconds < 5000)
        {
            client.Update_Receive();
            // Both packets go out once, and only after OnConnect has set connected.
            if (connected && !sent)
            {
                var a = new ByteArrayBuffer();
                a.WriteStringByByte("牛牛 hi");
                a.WriteInt(-123456);
                a.WriteDouble(2.5);
                client.SendMsg(7, 1, a, 1);
                var b = new ByteArrayBuffer();
                b.WriteStringByUShort(longText);
                client.SendMsg(7, 2, b, 2);
                sent = true;
            }
            Thread.Sleep(5);
        }
        client.Dispose();
        listener.Stop();

        Assert.Equal("牛牛 hi", small);
        Assert.Equal(-123456, number);
        Assert.Equal(2.5, odds);
        Assert.Equal(longText, big);
        // Two packets were echoed, so the analyzer event is expected exactly twice.
        Assert.Equal(2, analyzed);
        Assert.Equal(new[] { false, true }, compressFlags);
    }
}
