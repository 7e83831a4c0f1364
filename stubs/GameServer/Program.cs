// Stand-in for the game server and the web server: the console program (run a script, or generate the shipped data).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// A lone 'generate' builds the shipped data; a script and two ports are served until stopped;
    /// other argument counts exit 2; format, IO or socket errors exit 1.
    /// </summary>
    public static class Program
    {
        private const string Usage =
            "usage: GameServer SCRIPT GAME_PORT WEB_PORT   serve the script on 127.0.0.1 until stopped (Ctrl+C)\n" +
            "       GameServer generate                    make StreamingAssets/ and the example's downloads from stubs/GameServer/data";

        public static int Main(string[] args)
        {
            try
            {
                if (args.Length == 1 && args[0] == "generate")
                {
                    DataGenerator.Run(DataGenerator.RepoRoot(), Console.Out);
                    return 0;
                }
                if (args.Length != 3)
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
                Script tScript = Script.Load(args[0]);
                using (ScriptServer tServer = new ScriptServer(tScript, int.Parse(args[1]), int.Parse(args[2]), Console.Out))
                {
                    tServer.Start();
                    Thread.Sleep(Timeout.Infinite);
                }
                return 0;
            }
            catch (Exception e) when (e is FormatException || e is IOException || e is System.Net.Sockets.SocketException || e is System.Net.HttpListenerException)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
