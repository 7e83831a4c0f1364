/*
 * Logs in and taps the lobby's first tile until the client has sent 46-19. It then enters the
 * first Baccarat table once its limit reads 100~10000 and opens the players list from the table's
 * info bar. Rows are read by their numbered containers, 0000 for Anna and 0001 for Bruno. The list
 * is then closed and opened again.
 */
using Xunit;

// The players at a hundred-player table (TUI_OnlinePlayer), from the Baccarat table's button (online.txt).
[Collection("Player")]
public class OnlinePlayerTests
{
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";
    const string Tables = GameRun.Main + "UI_BaccaratTable/Panel_TableGameSelect_A/GameList/Enter_List/";
    const string BCT = GameRun.Main + "UI_Baccarat/Panel_Baccarat/InfoContainer/";
    const string Online = GameRun.Box + "UI_OnlinePlayer/Panel_OnlinePlayer/";

    [Fact]
    public void TheBaccaratTablesPlayersListShowsThePlayersTheServerSent()
    {
        using (var run = new GameRun("tests/Game.Tests/Social/online.txt"))
        {
            run.LoginToLobby();
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 46-19");
            run.WaitFor(Tables + "Enter1/Limite/MaxMin", "label=\"100~10000\"");
            run.Do("click " + Tables + "Enter1/Button");
            run.WaitFor(BCT + "StageInfo/NowKind", "sprite=Baccarat_status_3");

            run.Do("click " + BCT + "OnLinePlayer");
            string list = run.WaitFor(Online + "Container", "Anna");
            Assert.Contains("0000/Name  label=\"Anna\"", list);
            Assert.Contains("0000/Money/Money  label=\"7700\"", list);
            Assert.Contains("0001/Name  label=\"Bruno\"", list);
            Assert.Contains("0001/Money/Money  label=\"1200\"", list);
            Assert.Contains("0001/ID  sprite=PlayerList_medal_2", list);

            // Within the round the list comes back from the table's cache, without asking the server again
            run.Do("click " + Online + "Button_Exit");
            // The two frames let the closed box leave the scene before the next line asks the
            // player for it.
            run.Do("frames 2");
            Assert.StartsWith("no such object", run.Player.Run("screen " + Online));
            run.Do("click " + BCT + "OnLinePlayer");
            run.WaitFor(Online + "Container", "Bruno");
            // Single fails on zero matches as well as on two, so the first opening must have asked
            // the server and the reopening must not.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.ServerLog, "<- 46-5 "));
        }
    }
}
