using System;
using System.IO;
using GameServer;
using Xunit;

// The steps the slot tests share, as LoginToLobbyTests takes them: the client through the player, the
// test's script served in-process on the client's own ports, an account logged in to the lobby.
sealed class SlotRun : IDisposable
{
    public const string Main = "UI_Root/Item_Root/MainCamera/";
    public const string Box = "UI_Root/Item_Root/BoxCamera/";
    public const string Login = Main + "UI_Login/Panel_Login/";
    public const string GameList = Main + "UI_Game/Panel_Game/Panel_List/Container/";

    public readonly Player Player = new Player();
    public readonly StringWriter Log = new StringWriter();
    readonly ScriptServer mServer;

    public SlotRun(string vScript)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH")))
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", Path.Combine(Path.GetTempPath(), "Slots1Tests-" + Guid.NewGuid().ToString("N")));
        string account = UnityEngine.Application.persistentDataPath + "/Resources/TW/Lobby/Datas/Account.txt";
        if (File.Exists(account))
            File.Delete(account);

        string started = Player.Start();
        Assert.True(Player.Started, started);
        string root = DataGenerator.RepoRoot();
        rHTTPInfo http = Tools.DeserializeObject<rHTTPInfo>(File.ReadAllText(Path.Combine(root, "StreamingAssets", "HTTPR.txt")));
        int webPort = int.Parse(http.IP.Substring(http.IP.IndexOf(':') + 1));
        mServer = new ScriptServer(Script.Load(Path.Combine(root, "tests", "Game.Tests", "Slots1", vScript)), GameInfo.NetMgr.Port, webPort, TextWriter.Synchronized(Log));
        mServer.Start();

        WaitFor(Login + "Container_Diamond/Container/Item_Account/Input/Label", "label=\"");
        Click(Login + "Container_Select/Container/Button_Diamond");
        // An empty login shows its message first (and makes the fields' inputs), as LoginToLobbyTests does.
        Click(Login + "Container_Diamond/Container/Button_Login");
        WaitFor(Box + "UI_Msg", "Please enter your account and password.");
        Assert.Equal("ok\n", Player.Run("type " + Login + "Container_Diamond/Container/Item_Account/Input tester"));
        Assert.Equal("ok\n", Player.Run("type " + Login + "Container_Diamond/Container/Item_Password/Input secret1"));
        Click(Login + "Container_Diamond/Container/Button_Login");
        WaitFor(GameList + "0000/Top/Icon_Background", "texture=");
    }

    public const string Select = Box + "UI_Select/Panel_Select/Panel_Main/";

    // Taps the lobby's first game tile (the first tap downloads the game, the second asks for its
    // rooms), picks the first table the select screen lists and enters it; returns the screen
    // the select screen showed for that table.
    public string EnterFirstTable(string vTableNumber)
    {
        Click(GameList + "0000");
        WaitFor(Main, "UI_Game");
        Player.Run("wait 1");
        Click(GameList + "0000");
        WaitFor(Select + "Panel_List/Container/0000/0/Number", "label=\"" + vTableNumber + "\"");
        Click(Select + "Panel_List/Container/0000/0");
        string screen = Screen(Select);
        Click(Select + "Info/Button_Enter");
        return screen;
    }

    // Leaves through the slot's exit button and the quit prompt's quit button, then confirms the
    // summary box and waits for the lobby's game list.
    public void Leave(string vSlotUI)
    {
        Click(Main + vSlotUI + "/Panel_SlotExit/Button_Back");
        WaitFor(Box + "UI_QuitTip", "Button_Cancel");
        Click(Box + "UI_QuitTip/Panel_MessageBox/Button_Cancel");
        WaitFor(Box + "UI_SlotClearing", "Button_Confirm");
        Click(Box + "UI_SlotClearing/Panel_SlotClearing/Button_Confirm");
        WaitFor(GameList + "0000/Top/Icon_Background", "texture=");
    }

    public void Click(string vPath)
    {
        Assert.Equal("ok\n", Player.Run("click " + vPath));
    }

    public string Screen(string vPath)
    {
        return Player.Run("screen " + vPath);
    }

    // Waits up to 30 s of game time for PATH's screen to show TEXT; returns that screen.
    public string WaitFor(string vPath, string vText)
    {
        string screen = "";
        for (int i = 0; i < 60 && !Player.QuitRequested; i++)
        {
            screen = Screen(vPath);
            if (screen.Contains(vText))
                return screen;
            Assert.Equal("ok\n", Player.Run("wait 0.5"));
        }
        Assert.Fail("no " + vText + " under " + vPath + " after 30 s:\n" + screen + "\n" + Log);
        return screen;
    }

    public void Dispose()
    {
        mServer.Dispose();
    }
}
