using System;
using Xunit;

// The steps the slot tests share, on the shared GameRun: a script that lists one slot in the lobby,
// logged in; the room select screen; the slot's exit.
sealed class SlotRun : IDisposable
{
    public const string Main = GameRun.Main;
    public const string Box = GameRun.Box;
    public const string GameList = Main + "UI_Game/Panel_Game/Panel_List/Container/";
    public const string Select = Box + "UI_Select/Panel_Select/Panel_Main/";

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

    // Taps the lobby's first game tile (the first tap downloads the game, the next asks for its
    // rooms), picks the first table the select screen lists and enters it; returns the screen
    // the select screen showed for that table.
    public string EnterFirstTable(string vTableNumber)
    {
        Click(GameList + "0000");
        Run.Do("wait 1");
        // A run in the same process may have downloaded the game already (the persistent folder is the process's).
        if (Screen(Select).StartsWith("no such object"))
            Click(GameList + "0000");
        WaitFor(Select + "Panel_List/Container/0000/0/Number", "label=\"" + vTableNumber + "\"");
        Click(Select + "Panel_List/Container/0000/0");
        string screen = Screen(Select);
        Click(Select + "Info/Button_Enter");
        return screen;
    }

    // Closes the welcome box, whose button asks to exchange coins, and waits for the chips.
    public void ExchangeCoins(string vCoinPath, string vChips)
    {
        WaitFor(Box + "UI_WelcomeMsg", "Button_Confirm");
        Click(Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
        WaitFor(vCoinPath, "sprite=" + vChips);
    }

    // Leaves through the slot's exit button (vExit under the slot's UI) and the quit prompt's quit
    // button, then confirms the summary box and waits for the lobby's game list.
    public void Leave(string vSlotUI, string vExit = "Panel_SlotExit/Button_Back")
    {
        // A slot still finishing its round refuses to quit (a notice); the player taps again.
        Run.TapUntil(Main + vSlotUI + "/" + vExit, Box + "UI_QuitTip", "Button_Cancel");
        WaitFor(Box + "UI_QuitTip", "Button_Cancel");
        Click(Box + "UI_QuitTip/Panel_MessageBox/Button_Cancel");
        WaitFor(Box + "UI_SlotClearing", "Button_Confirm");
        Click(Box + "UI_SlotClearing/Panel_SlotClearing/Button_Confirm");
        WaitFor(GameList + "0000/Top/Icon_Background", "texture=");
        Assert.DoesNotContain(vSlotUI, Screen(Main));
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
