using System;
using System.IO;
using System.Text;
using GameServer;
using Xunit;

[Collection("Player")]
public class LoginToLobbyTests
{
    const string Login = "UI_Root/Item_Root/MainCamera/UI_Login/Panel_Login/";
    const string TopBar = "UI_Root/Item_Root/MainCamera/UI_Common/Panel_TopBar/Container/Container/";
    const string GameList = "UI_Root/Item_Root/MainCamera/UI_Game/Panel_Game/Panel_List/Container";

    [Fact]
    public void AnEmptyAccountIsRefusedAndAnAccountLogsInToTheLobbyTheScriptSent()
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH")))
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", Path.Combine(Path.GetTempPath(), "LoginToLobbyTests-" + Guid.NewGuid().ToString("N")));
        // A saved login would log in by itself at the start.
        string account = UnityEngine.Application.persistentDataPath + "/Resources/TW/Lobby/Datas/Account.txt";
        if (File.Exists(account))
            File.Delete(account);

        var player = new Player();
        string started = player.Start();
        Assert.True(player.Started, started);

        // The ports are the client's own: TNetMgr's game port and the web address in StreamingAssets/HTTPR.txt.
        string root = DataGenerator.RepoRoot();
        rHTTPInfo http = Tools.DeserializeObject<rHTTPInfo>(File.ReadAllText(Path.Combine(root, "StreamingAssets", "HTTPR.txt")));
        int webPort = int.Parse(http.IP.Substring(http.IP.IndexOf(':') + 1));
        var log = new StringWriter();
        using (var server = new ScriptServer(Script.Load(Path.Combine(root, "stubs", "GameServer", "example", "script.txt")), GameInfo.NetMgr.Port, webPort, TextWriter.Synchronized(log)))
        {
            server.Start();

            string screen = WaitFor(player, Login + "Container_Diamond/Container/Item_Account/Input/Label", "label=\"");
            Assert.Contains("[web] GET /Game/Android/Resources/TW/Data/datas.unity3d", log.ToString());

            Assert.Equal("ok\n", player.Run("click " + Login + "Container_Select/Container/Button_Diamond"));
            Assert.Equal("ok\n", player.Run("click " + Login + "Container_Diamond/Container/Button_Login"));
            WaitFor(player, "UI_Root/Item_Root/BoxCamera/UI_Msg", "Please enter your account and password.");

            Assert.Equal("ok\n", player.Run("type " + Login + "Container_Diamond/Container/Item_Account/Input tester"));
            Assert.Equal("ok\n", player.Run("type " + Login + "Container_Diamond/Container/Item_Password/Input secret1"));
            Assert.Equal("ok\n", player.Run("click " + Login + "Container_Diamond/Container/Button_Login"));

            screen = WaitFor(player, TopBar + "Money/Label", "label=\"5000\"");
            Assert.Contains("ID  label=\"1001\"", player.Run("screen " + TopBar + "ID"));
            screen = WaitFor(player, GameList, "texture=Game_BlackJack");
            Assert.Contains("0000/Top/Icon_Background  texture=Game_Fruit", screen);
            Assert.Contains("0001/Top/Icon_Background  texture=Game_BlackJack", screen);
            Assert.Contains("<- 1-1 ", log.ToString());
            Assert.Contains("t.e.s.t.e.r.", log.ToString());
            Assert.Contains("-> 14-2: byte 2, byte 112, byte 10", log.ToString());
        }
    }

    // Waits up to 30 s of game time for PATH's screen to show TEXT; returns that screen.
    static string WaitFor(Player player, string path, string text)
    {
        string screen = "";
        for (int i = 0; i < 30 && !player.QuitRequested; i++)
        {
            screen = player.Run("screen " + path);
            if (screen.Contains(text)) return screen;
            Assert.Equal("ok\n", player.Run("wait 1"));
        }
        Assert.Fail("no " + text + " under " + path + " after 30 s:\n" + screen);
        return screen;
    }
}
