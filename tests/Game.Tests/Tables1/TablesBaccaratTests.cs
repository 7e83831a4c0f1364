/*
 * Drives the player against the baccarat script. It logs in, opens the table list, enters table 1
 * and bets on the player area. Then it checks the cards, points and result the script sends,
 * leaves through the in-game menu and confirms the game screen is destroyed.
 */
using Xunit;

[Collection("Player")]
public class TablesBaccaratTests
{
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";
    const string Tables = GameRun.Main + "UI_BaccaratTable/Panel_TableGameSelect_A/GameList/Enter_List/";
    const string BCT = GameRun.Main + "UI_Baccarat/Panel_Baccarat/InfoContainer/";

    [Fact]
    public void APlayerPicksATableBetsOnThePlayerSeesTheCardsAndResultTheServerSentAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/baccarat.txt"))
        {
            run.LoginToLobby();
            // The first tap downloads the game (TW/Versions/Ver_Baccarat.res), the next asks for the tables.
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 46-19");
            // The limits label of the first entry shows the table list has arrived.
            run.WaitFor(Tables + "Enter1/Limite/MaxMin", "label=\"100~10000\"");

            run.Do("click " + Tables + "Enter1/Button");
            // Betting is only tried once the stage sprite shows the betting phase.
            run.WaitFor(BCT + "StageInfo/NowKind", "sprite=Baccarat_status_3");  // betting
            run.Do("click " + BCT + "Table/BetContainer/BetContainer0");
            // Waiting for the result means the bet and the round's answer are both handled before
            // the log is checked.
            run.WaitFor(BCT + "Table/Result", "sprite=Baccarat_player_win");
            Assert.Contains("<- 46-3 serial", run.ServerLog);
            Assert.Contains("(2 bytes): 01 01 |", run.ServerLog);  // 46-3: area 1 (the player), coin 1 (100)
            Assert.Contains("texture=S_09", run.Player.Run("screen " + BCT + "PlayerCard/Card1"));
            run.WaitFor(BCT + "Table/PN/Point", "sprite=Baccarat_number_9");
            run.WaitFor(BCT + "Table/BN/Point", "sprite=Baccarat_number_5");

            // Exit opens the in-game select box; its own Exit button takes the player back to the
            // lobby's game list.
            run.Do("click " + BCT + "Button_Exit");
            run.WaitFor(GameRun.Box + "UI_InGameSelect", "Button_Exit");
            run.Do("click " + GameRun.Box + "UI_InGameSelect/Panel_InGameSelect/Button_Exit");
            run.WaitFor(GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_Baccarat");
            Assert.Contains("<- 46-2 serial", run.ServerLog);
            // Once the game is left the UI_Baccarat object is gone, so screen answers "no such
            // object".
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Main + "UI_Baccarat"));
        }
    }
}
