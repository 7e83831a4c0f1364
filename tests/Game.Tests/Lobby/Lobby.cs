using Xunit;

// What the lobby tests do on the shared GameRun: paths, and a few waits it lacks.
public static class Lobby
{
    public const string Script = "tests/Game.Tests/Lobby/lobby.txt";
    public const string Main = GameRun.Main;
    public const string Box = GameRun.Box;
    public const string TopBar = Main + "UI_Common/Panel_TopBar/Container/Container/";

    // The lobby with the run's script, logged in with an account.
    public static GameRun Start(string vScript = Script)
    {
        var tRun = new GameRun(vScript);
        tRun.LoginToLobby();
        return tRun;
    }

    public static string Screen(this GameRun vRun, string vPath)
    {
        return vRun.Player.Run("screen " + vPath);
    }

    public static void Click(this GameRun vRun, string vPath)
    {
        vRun.Do("click " + vPath);
    }

    // A GUI button of the debug overlay (or OUIDraw), by its caption.
    public static void ClickGUI(this GameRun vRun, string vCaption)
    {
        Assert.Equal("ok (GUI button)\n", vRun.Player.Run("click " + vCaption));
    }

    // Debug Menu -> the Window_Base toggle -> its UIPage page: the side buttons UI_Contract, UI_News, UI_TopMessage.
    public static void OpenUIPage(this GameRun vRun)
    {
        vRun.ClickGUI("Debug Menu");
        vRun.ClickGUI("Window_Base");
        vRun.ClickGUI("UIPage");
    }

    // Waits until PATH is gone or hidden.
    public static void WaitGone(this GameRun vRun, string vPath)
    {
        for (int i = 0; i < 50; i++)
        {
            if (vRun.Screen(vPath).StartsWith("no such object"))
                return;
            vRun.Do("wait 0.2");
        }
        Assert.Fail(vPath + " still shows after 10 s");
    }

    public static void WaitForLog(this GameRun vRun, string vText)
    {
        for (int i = 0; i < 50; i++)
        {
            if (vRun.ServerLog.Contains(vText))
                return;
            vRun.Do("wait 0.2");
        }
        Assert.Fail("the server log has no " + vText + ":\n" + vRun.ServerLog);
    }
}
