using System;
using System.IO;
using GameServer;
using Xunit;

// One run of the lobby tests: the client started through the player, a script of this folder served
// in-process on the client's ports, and a guest logged in to the lobby (as LoginToLobbyTests does).
public sealed class LobbyRun : IDisposable
{
    public const string Main = "UI_Root/Item_Root/MainCamera/";
    public const string Box = "UI_Root/Item_Root/BoxCamera/";
    public const string Login = Main + "UI_Login/Panel_Login/";
    public const string TopBar = Main + "UI_Common/Panel_TopBar/Container/Container/";

    public readonly Player Player = new Player();
    public readonly ScriptServer Server;
    private readonly StringWriter mText = new StringWriter();
    private readonly TextWriter mLog;

    public LobbyRun(string vScript = "lobby.txt")
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH")))
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", Path.Combine(Path.GetTempPath(), "LobbyTests-" + Guid.NewGuid().ToString("N")));
        // A saved login would log in by itself at the start.
        string tAccount = UnityEngine.Application.persistentDataPath + "/Resources/TW/Lobby/Datas/Account.txt";
        if (File.Exists(tAccount))
            File.Delete(tAccount);

        mLog = TextWriter.Synchronized(mText);
        string tStarted = Player.Start();
        Assert.True(Player.Started, tStarted);
        string tRoot = DataGenerator.RepoRoot();
        rHTTPInfo tHttp = Tools.DeserializeObject<rHTTPInfo>(File.ReadAllText(Path.Combine(tRoot, "StreamingAssets", "HTTPR.txt")));
        int tWebPort = int.Parse(tHttp.IP.Substring(tHttp.IP.IndexOf(':') + 1));
        Server = new ScriptServer(Script.Load(Path.Combine(tRoot, "tests", "Game.Tests", "Lobby", vScript)), GameInfo.NetMgr.Port, tWebPort, mLog);
        Server.Start();
    }

    // What the server got and sent so far.
    public string Log
    {
        get { lock (mLog) return mText.ToString(); }
    }

    public void LoginAsGuest()
    {
        WaitFor(Login + "Container_China/Container", "Button_Guest_Login");
        Click(Login + "Container_China/Container/Button_Guest_Login");
        WaitFor(TopBar + "Money/Label", "label=\"5000\"");
        WaitForLog("-> 14-2");
    }

    public string Run(string vCommand)
    {
        return Player.Run(vCommand);
    }

    public void Click(string vPath)
    {
        Assert.Equal("ok\n", Player.Run("click " + vPath));
    }

    public string Screen(string vPath)
    {
        return Player.Run("screen " + vPath);
    }

    // Waits up to vSeconds of game time for PATH's screen to show TEXT; returns that screen.
    public string WaitFor(string vPath, string vText, int vSeconds = 30)
    {
        string tScreen = "";
        for (int i = 0; i <= vSeconds * 5 && !Player.QuitRequested; i++)
        {
            tScreen = Screen(vPath);
            if (tScreen.Contains(vText))
                return tScreen;
            Player.Run("wait 0.2");
        }
        Assert.Fail("no " + vText + " under " + vPath + " after " + vSeconds + " s:\n" + tScreen);
        return tScreen;
    }

    // Waits until PATH is gone or hidden.
    public void WaitGone(string vPath, int vSeconds = 10)
    {
        for (int i = 0; i <= vSeconds * 5; i++)
        {
            if (Screen(vPath).StartsWith("no such object"))
                return;
            Player.Run("wait 0.2");
        }
        Assert.Fail(vPath + " still shows after " + vSeconds + " s");
    }

    public void WaitForLog(string vText, int vSeconds = 10)
    {
        for (int i = 0; i <= vSeconds * 5; i++)
        {
            if (Log.Contains(vText))
                return;
            Player.Run("wait 0.2");
        }
        Assert.Fail("the server log has no " + vText + ":\n" + Log);
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}
