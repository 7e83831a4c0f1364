using System.Text.RegularExpressions;
using Xunit;

// The steps the slot games share, through the player (the Slots1 area's SlotRun takes them too): the
// lobby's game tile (its first tap downloads the game, the second asks for the rooms), a table of the room
// select screen, the welcome box; and leaving the table through the quit prompt to the summary and back
// to the lobby; the digits a counter shows.
static class Slots2Steps
{
    public const string GameList = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/";
    public const string Select = GameRun.Box + "UI_Select/Panel_Select/Panel_Main/";
    public const string Clearing = GameRun.Box + "UI_SlotClearing/Panel_SlotClearing/";

    /// <summary> From the lobby to the game's table: returns the select screen as it showed the table. </summary>
    public static string EnterTable(GameRun vRun, string vTile, string vTable)
    {
        vRun.LoginToLobby();
        string tSelect = SelectTable(vRun, vTile, vTable);
        vRun.WaitFor(GameRun.Box + "UI_WelcomeMsg", "Button_Confirm");
        vRun.Do("click " + GameRun.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
        return tSelect;
    }

    /// <summary> From the lobby's game tile to the select screen, whose first table must be vTable. </summary>
    public static void OpenSelect(GameRun vRun, string vTile, string vTable)
    {
        vRun.Do("click " + GameList + vTile);
        vRun.Do("wait 1.5");
        // A run in the same process may have downloaded the game already (the persistent folder is the process's).
        if (vRun.Player.Run("screen " + Select).StartsWith("no such object"))
            vRun.Do("click " + GameList + vTile);
        vRun.WaitFor(Select + "Panel_List/Container/0000/0/Number", "label=\"" + vTable + "\"");
    }

    /// <summary> From the lobby's game tile to the table: picks the select screen's first table, which must be
    /// vTable, and enters it; returns the select screen as it showed the table. </summary>
    public static string SelectTable(GameRun vRun, string vTile, string vTable)
    {
        OpenSelect(vRun, vTile, vTable);
        vRun.Do("click " + Select + "Panel_List/Container/0000/0");
        string tSelect = vRun.Player.Run("screen " + Select);
        vRun.Do("click " + Select + "Info/Button_Enter");
        return tSelect;
    }

    /// <summary> Waits up to 5 s for the server to have got the client's (MAIN, SUB); returns its log line. </summary>
    public static string Sent(GameRun vRun, string vPacket)
    {
        for (int i = 0; i < 25; i++)
        {
            foreach (string tLine in vRun.ServerLog.Split('\n'))
                if (tLine.Contains("<- " + vPacket + " serial"))
                    return tLine;
            vRun.Do("wait 0.2");
        }
        Assert.Fail("the client did not send " + vPacket + ":\n" + vRun.ServerLog);
        return null;
    }

    /// <summary> The digits an OUINum counter shows, left to right (leading zeros included): each part's sprite
    /// name ends in its digit. </summary>
    public static string Digits(GameRun vRun, string vPath)
    {
        string tDigits = "";
        foreach (Match tMatch in Regex.Matches(vRun.Player.Run("screen " + vPath), @"/\d+  sprite=.*?(\d)$", RegexOptions.Multiline))
            tDigits += tMatch.Groups[1].Value;
        return tDigits;
    }

    /// <summary> Waits up to 30 s of game time for the counter at vPath to show vDigits (a counted-up win passes its digits). </summary>
    public static void WaitForDigits(GameRun vRun, string vPath, string vDigits)
    {
        for (int i = 0; i < 60 && Digits(vRun, vPath) != vDigits; i++)
            vRun.Do("wait 0.5");
        Assert.Equal(vDigits, Digits(vRun, vPath));
    }

    /// <summary> The exit button, the quit prompt's quit button (the client sends vQuit); returns the summary screen, then back to the lobby.
    /// A slot that offers no keeping of the seat (OBaseSlot.DoQuit) has its quit button at Button_Confirm. </summary>
    public static string Leave(GameRun vRun, string vExit, string vQuit, string vQuitButton = "Button_Cancel")
    {
        // While the round still ends (its balance), the slot refuses to quit: the player taps again.
        vRun.TapUntil(vExit, GameRun.Box + "UI_QuitTip", "Button_Cancel");
        vRun.WaitFor(GameRun.Box + "UI_QuitTip", "Button_Cancel");
        vRun.Do("click " + GameRun.Box + "UI_QuitTip/Panel_MessageBox/" + vQuitButton);
        Sent(vRun, vQuit);
        string tClearing = vRun.WaitFor(Clearing, "Label_Money");
        vRun.Do("click " + Clearing + "Button_Confirm");
        vRun.WaitFor(GameList + "0000/Top/Icon_Background", "texture=");
        return tClearing;
    }
}
