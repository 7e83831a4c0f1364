using Xunit;

// The online players of a table (TUI_OnlinePlayer), opened from the baccarat table's player button.
[Collection("Player")]
public class OnlinePlayerTests
{
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";
    const string Tables = GameRun.Main + "UI_BaccaratTable/Panel_TableGameSelect_A/GameList/Enter_List/";
    const string BCT = GameRun.Main + "UI_Baccarat/Panel_Baccarat/InfoContainer/";

    [Fact]
    public void TheTablesPlayerButtonListsThePlayersTheServerSends()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/onlineplayer.txt"))
        {
            run.LoginToLobby();
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 46-19");
            run.WaitFor(Tables + "Enter1/Limite/MaxMin", "label=\"100~10000\"");
            run.Do("click " + Tables + "Enter1/Button");
            run.WaitFor(BCT + "StageInfo/NowKind", "sprite=Baccarat_status_3");

            run.Do("click " + BCT + "OnLinePlayer");
            string list = run.WaitFor(GameRun.Box + "UI_OnlinePlayer/Panel_OnlinePlayer/Container", "Name  label=\"Bob\"");
            Assert.Contains("Name  label=\"Alice\"", list);
            Assert.Contains("Money/Money  label=\"3000\"", list);
            Assert.Contains("Money/Money  label=\"1500\"", list);
            Assert.Contains("<- 46-5 serial", run.ServerLog);
        }
    }
}
