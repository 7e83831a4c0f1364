using System;
using System.IO;
using GameServer;
using Xunit;

/// <summary>
/// One run of the client through the player against the script server, in-process: a fresh persistent folder,
/// the server on the client's own ports (TNetMgr's game port, the web address of StreamingAssets/HTTPR.txt).
/// A job's script includes the example script (the way to the lobby) and adds its own rules.
/// </summary>
public sealed class GameRun : IDisposable
{
    public const string Main = "UI_Root/Item_Root/MainCamera/";
    public const string Box = "UI_Root/Item_Root/BoxCamera/";
    public const string Login = Main + "UI_Login/Panel_Login/";

    public readonly Player Player = new Player();
    public readonly ScriptServer Server;
    private readonly StringWriter mLog = new StringWriter();
    // The server's writer to mLog; the server writes under its lock, so the log is read under it too.
    private readonly TextWriter mLogWriter;
    // The ports are fixed by the client, so runs in other processes on this machine wait for this one.
    private readonly FileStream mPortLock = TakePortLock();

    /// <param name="scriptPath">relative to the repository root</param>
    public GameRun(string scriptPath = "stubs/GameServer/example/script.txt")
    {
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", Path.Combine(Path.GetTempPath(), "GameRun-" + Guid.NewGuid().ToString("N")));
        string root = DataGenerator.RepoRoot();
        string started = Player.Start();
        Assert.True(Player.Started, started);
        rHTTPInfo http = Tools.DeserializeObject<rHTTPInfo>(File.ReadAllText(Path.Combine(root, "StreamingAssets", "HTTPR.txt")));
        int webPort = int.Parse(http.IP.Substring(http.IP.IndexOf(':') + 1));
        Environment.SetEnvironmentVariable("GAME_SHORTENER_URL", "http://127.0.0.1:" + webPort + "/shorten");
        Server = new ScriptServer(Script.Load(Path.Combine(root, scriptPath)), GameInfo.NetMgr.Port, webPort, mLogWriter = TextWriter.Synchronized(mLog));
        Server.Start();
    }

    /// <summary> What the server got and sent so far. </summary>
    public string ServerLog { get { lock (mLogWriter) return mLog.ToString(); } }

    /// <summary> Runs one player command and checks that it answered ok. </summary>
    public void Do(string command)
    {
        Assert.Equal("ok\n", Player.Run(command));
    }

    /// <summary> Waits up to 30 s of game time for PATH's screen to show TEXT; returns that screen. </summary>
    public string WaitFor(string path, string text)
    {
        string screen = "";
        for (int i = 0; i < 60 && !Player.QuitRequested; i++)
        {
            screen = Player.Run("screen " + path);
            if (screen.Contains(text)) return screen;
            Do("wait 0.5");
        }
        Assert.Fail("no " + text + " under " + path + " after 30 s:\n" + screen);
        return screen;
    }

    /// <summary> Taps TAP half a second apart until PATH's screen shows TEXT (a screen that refuses while it is busy). </summary>
    public void TapUntil(string tap, string path, string text)
    {
        for (int i = 0; i < 20 && !Player.Run("screen " + path).Contains(text); i++)
        {
            Do("click " + tap);
            Do("wait 0.5");
        }
    }

    /// <summary> Logs in with an account, as a player does, and waits for the lobby's game list. </summary>
    public void LoginToLobby(string account = "tester", string password = "secret1")
    {
        WaitFor(Login + "Container_Diamond/Container/Item_Account/Input/Label", "label=\"");
        Do("click " + Login + "Container_Select/Container/Button_Diamond");
        // An empty login first: its message, and the login reads the fields (which makes their inputs).
        Do("click " + Login + "Container_Diamond/Container/Button_Login");
        Do("type " + Login + "Container_Diamond/Container/Item_Account/Input " + account);
        Do("type " + Login + "Container_Diamond/Container/Item_Password/Input " + password);
        Do("click " + Login + "Container_Diamond/Container/Button_Login");
        WaitFor(Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_");
    }

    public void Dispose()
    {
        Server.Dispose();
        mPortLock.Dispose();
    }

    private static FileStream TakePortLock()
    {
        string path = Path.Combine(Path.GetTempPath(), "GameRun.ports.lock");
        for (int i = 0; ; i++)
        {
            try { return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None); }
            catch (IOException) when (i < 600) { System.Threading.Thread.Sleep(500); }
        }
    }
}
