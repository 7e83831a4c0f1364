using System;
using Xunit;

// The steps the slot tests share, on the shared GameRun: a script that lists one slot in the lobby,
// logged in; the room select screen; the slot's exit.
sealed class SlotRun : IDisposable
{
    public const string Main = GameRun.Main;
    public const string Box = GameRun.Box;
    public const string GameList = Slots2Steps.GameList;

    public readonly GameRun Run;

    public SlotRun(string vScript)
    {
        Run = new GameRun("tests/Game.Tests/Slots1/" + vScript);
        Run.LoginToLobby();
        // The empty login's message is still open; it is closed so a later message is the slot's own.
        if (!Screen(Box + "UI_Msg").StartsWith("no such object"))
        {
            Click(Box + "UI_Msg/Panel_MessageBox/Button_Back");
            Run.Do("wait 0.5");
        }
    }

    public string Log => Run.ServerLog;

    // The lobby's first game tile, its first table (vTableNumber) entered; returns the screen the select
    // screen showed for that table.
    public string EnterFirstTable(string vTableNumber)
    {
        return Slots2Steps.SelectTable(Run, "0000", vTableNumber);
    }

    // Closes the welcome box, whose button asks to exchange coins, and waits for the chips.
    public void ExchangeCoins(string vCoinPath, string vChips)
    {
        WaitFor(Box + "UI_WelcomeMsg", "Button_Confirm");
        Click(Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
        WaitFor(vCoinPath, "sprite=" + vChips);
    }

    // Leaves through the slot's exit button (vExit under the slot's UI) and the quit prompt's quit
    // button (the client sends vQuit), confirms the summary box and waits for the lobby's game list.
    public void Leave(string vSlotUI, string vQuit, string vExit = "Panel_SlotExit/Button_Back")
    {
        Slots2Steps.Leave(Run, Main + vSlotUI + "/" + vExit, vQuit);
        Assert.DoesNotContain(vSlotUI, Screen(Main));
    }

    // The digits an OUINum counter shows, left to right (leading zeros included), e.g. "0005000".
    public string Digits(string vPath)
    {
        return Slots2Steps.Digits(Run, vPath);
    }

    // Waits up to 30 s of game time for the counter at vPath to show vDigits (a counted-up win passes its digits).
    public void WaitForDigits(string vPath, string vDigits)
    {
        Slots2Steps.WaitForDigits(Run, vPath, vDigits);
    }

    public void Click(string vPath)
    {
        Run.Do("click " + vPath);
    }

    public string Screen(string vPath)
    {
        return Run.Player.Run("screen " + vPath);
    }

    public string WaitFor(string vPath, string vText)
    {
        return Run.WaitFor(vPath, vText);
    }

    public void Dispose()
    {
        Run.Dispose();
    }
}
