using System;
using System.IO;
using GameServer;
using Xunit;

// One run for the tables2 tests: the player from the start, tables2.txt's server on the client's ports, a login.
public sealed class Tables2Run : IDisposable
{
    public const string LoginPanel = "UI_Root/Item_Root/MainCamera/UI_Login/Panel_Login/";
    public const string GameList = "UI_Root/Item_Root/MainCamera/UI_Game/Panel_Game/Panel_List/Container";
    public const string Main = "UI_Root/Item_Root/MainCamera/";
    public const string TopBar = Main + "UI_Common/Panel_TopBar/Container/Container/";
    public const string Box = "UI_Root/Item_Root/BoxCamera/";
    public readonly Player Player = new Player();
    public readonly StringWriter Log = new StringWriter();
    readonly ScriptServer mServer;

    public Tables2Run(string vScript = "tables2.txt")
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH")))
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", Path.Combine(Path.GetTempPath(), "Tables2-" + Guid.NewGuid().ToString("N")));
        // A saved login would log in by itself at the start.
        string account = UnityEngine.Application.persistentDataPath + "/Resources/TW/Lobby/Datas/Account.txt";
        if (File.Exists(account))
            File.Delete(account);
        string started = Player.Start();
        Assert.True(Player.Started, started);
        string root = DataGenerator.RepoRoot();
        rHTTPInfo http = Tools.DeserializeObject<rHTTPInfo>(File.ReadAllText(Path.Combine(root, "StreamingAssets", "HTTPR.txt")));
        int webPort = int.Parse(http.IP.Substring(http.IP.IndexOf(':') + 1));
        mServer = new ScriptServer(Script.Load(Path.Combine(root, "tests", "Game.Tests", "Tables2", vScript)), GameInfo.NetMgr.Port, webPort, TextWriter.Synchronized(Log));
        mServer.Start();
    }

    // An account logs in through the login screen, as LoginToLobbyTests does, up to the lobby's game list.
    public void Login()
    {
        WaitFor(LoginPanel + "Container_Diamond/Container/Item_Account/Input/Label", "label=\"");
        Click(LoginPanel + "Container_Select/Container/Button_Diamond");
        // An empty login's message box first: the login reads its fields then (as LoginToLobbyTests does).
        Click(LoginPanel + "Container_Diamond/Container/Button_Login");
        WaitFor("UI_Root/Item_Root/BoxCamera/UI_Msg", "Please enter your account and password.");
        Assert.Equal("ok\n", Player.Run("type " + LoginPanel + "Container_Diamond/Container/Item_Account/Input tester"));
        Assert.Equal("ok\n", Player.Run("type " + LoginPanel + "Container_Diamond/Container/Item_Password/Input secret1"));
        Click(LoginPanel + "Container_Diamond/Container/Button_Login");
        WaitFor(GameList, "Icon_Background");
    }

    public void Click(string path) => Assert.Equal("ok\n", Player.Run("click " + path));

    public string Screen(string path) => Player.Run("screen " + path);

    // Waits up to vSeconds of game time for PATH's screen to show TEXT; returns that screen.
    public string WaitFor(string path, string text, int vSeconds = 30, string vClickFirst = null)
    {
        string screen = "";
        if (vClickFirst != null)
            Click(vClickFirst);
        for (int i = 0; i < vSeconds * 4 && !Player.QuitRequested; i++)
        {
            screen = Screen(path);
            if (screen.Contains(text)) return screen;
            Assert.Equal("ok\n", Player.Run("wait 0.25"));
        }
        if (vSeconds > 1) Assert.Fail("no " + text + " under " + path + " after " + vSeconds + " s:\n" + screen + "\n" + Log);
        return screen;
    }

    // Taps a game's entry until PATH's screen shows TEXT: a game not yet downloaded (in this process's
    // persistent folder) is downloaded by the first tap, up to vLastFile, and entered by the next.
    public string Enter(string vEntry, string vLastFile, string path, string text)
    {
        Click(vEntry);
        for (int i = 0; i < 120 && !Player.QuitRequested; i++)
        {
            string screen = Screen(path);
            if (screen.Contains(text)) return screen;
            if (Log.ToString().Contains(vLastFile + "?"))
            {
                Assert.Equal("ok\n", Player.Run("wait 0.5"));
                return WaitFor(path, text, 30, vEntry);
            }
            Assert.Equal("ok\n", Player.Run("wait 0.25"));
        }
        return WaitFor(path, text);
    }

    public void Dispose() => mServer.Dispose();
}
