using System;
using Xunit;

// The tables2 tests' steps on the shared GameRun (player + script server in-process): a script of this
// folder, an account in the lobby, a game entered from its tile or list entry (downloaded first when needed).
public sealed class Tables2Run : IDisposable
{
    public const string Main = GameRun.Main;
    public const string Box = GameRun.Box;
    public const string TopBar = Main + "UI_Common/Panel_TopBar/Container/Container/";
    public const string GameList = Main + "UI_Game/Panel_Game/Panel_List/Container";

    public readonly GameRun Run;
    public Player Player => Run.Player;
    public string Log => Run.ServerLog;

    public Tables2Run(string vScript = "tables2.txt")
    {
        Run = new GameRun("tests/Game.Tests/Tables2/" + vScript);
    }

    public void Login() => Run.LoginToLobby();

    public void Click(string path) => Run.Do("click " + path);

    public string Screen(string path) => Player.Run("screen " + path);

    public string WaitFor(string path, string text) => Run.WaitFor(path, text);

    // Taps a game's entry until PATH's screen shows TEXT: a game not yet downloaded is downloaded by the
    // first tap, up to vLastFile, and entered by the next.
    public string Enter(string vEntry, string vLastFile, string path, string text)
    {
        Click(vEntry);
        for (int i = 0; i < 120 && !Player.QuitRequested; i++)
        {
            string screen = Screen(path);
            if (screen.Contains(text)) return screen;
            if (Log.Contains(vLastFile + "?"))
            {
                Run.Do("wait 0.5");
                Click(vEntry);
                return WaitFor(path, text);
            }
            Run.Do("wait 0.25");
        }
        return WaitFor(path, text);
    }

    // Waits up to 10 s of game time until PATH's screen no longer shows TEXT.
    public void WaitGone(string path, string text)
    {
        string screen = Screen(path);
        for (int i = 0; i < 40 && screen.Contains(text); i++)
        {
            Run.Do("wait 0.25");
            screen = Screen(path);
        }
        Assert.False(screen.Contains(text), text + " still under " + path + ":\n" + screen + "\n" + Log);
    }

    public void Dispose() => Run.Dispose();
}
