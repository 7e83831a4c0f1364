using UnityEngine;
using Xunit;

// News and the contract open only from the debug overlay's UI page (TDebugMgr.Button_Base): its
// "UI_News" and "UI_Contract" buttons toggle them.
// (A second "click UI_Contract" would find the open UI_Contract object itself, so the closing toggle is left out.)
[Collection("Player")]
public class DebugMenuScreensTests
{
    const string Script = "tests/Game.Tests/LobbyInfo/script.txt";

    // A tap on a button the overlay draws (the player's click by caption)
    static void Tap(GameRun run, string caption)
    {
        Assert.Equal("ok (GUI button)\n", run.Player.Run("click " + caption));
    }

    static void OpenUIPage(GameRun run)
    {
        Tap(run, "Debug Menu");
        Tap(run, "Window_Base");
        Tap(run, "UIPage");
    }

    [Fact]
    public void NewsShowsTheTablesRowsOfTodayOneByOne()
    {
        const string News = GameRun.Box + "UI_News/Panel_News/";
        using (var run = new GameRun(Script))
        {
            run.LoginToLobby();
            OpenUIPage(run);
            Tap(run, "UI_News");
            // row 1: kind 10 has a target, so the enter button and the "not today" switch show
            string screen = run.WaitFor(News, "Background  texture=News_02");
            Assert.Contains(News + "Button_Enter", screen);
            Assert.Contains("OpenTipTop/Button_TipTop/Background  sprite=switch_close", screen);

            // row 2: kind 0 has none; row 3 is outside the server's day and never shows
            run.Do("click " + News + "Button_Back");
            screen = run.WaitFor(News, "Background  texture=News_03");
            Assert.DoesNotContain("Button_Enter", screen);

            run.Do("click " + News + "Button_Back");
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_News"));
        }
    }

    [Fact]
    public void TheContractOpensItsSignatureArea()
    {
        using (var run = new GameRun(Script))
        {
            run.LoginToLobby();
            OpenUIPage(run);
            Assert.DoesNotContain("[Eraser]", GUI.Drawn);
            Tap(run, "UI_Contract");
            run.WaitFor(GameRun.Box + "UI_Contract", "Panel_Contract/Mask/Texture");
            // OUIDraw runs on the signature texture: it draws its eraser and screenshot buttons
            run.Do("frames 1");
            Assert.Contains("[Eraser]", GUI.Drawn);
            Assert.Contains("[ScreenShot]", GUI.Drawn);
        }
    }
}
