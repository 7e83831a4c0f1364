/*
 * Plays sic bo against a script server: the lobby tile joins a table and places one bet. The tests
 * check the dice history and money the server sends, then leave through the quit button. A second
 * script checks that a join record for the player's own seat sets the money shown there.
 */
using Xunit;

[Collection("Player")]
public class TablesSicBoTests
{
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";
    const string SB = GameRun.Main + "UI_SicBo/Panel_SicBo/";
    const string Me = SB + "InfoContainer/PlayerInfo4/";

    [Fact]
    public void APlayerJoinsATableBetsOnAnAreaSeesTheDiceAndMoneyTheServerSentAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/sicbo.txt"))
        {
            run.LoginToLobby();
            // The first tap downloads the game (TW/Versions/Ver_SicBo.res), the next joins a table (VIP level 1).
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 20-19");
            run.WaitFor(Me + "NowMoney/Value", "label=\"5000\"");

            // One tap on area 1 bets 100, the lowest chip.
            run.Do("click " + SB + "SBContainer/BetContainer/BetKind_1");
            // 5200 is the money after the server's result, so this wait covers the whole round.
            run.WaitFor(Me + "NowMoney/Value", "label=\"5200\"");
            Assert.Contains("(8 bytes): 01 01 01 01 64 00 00 00", run.ServerLog);  // 20-4: table 1, seat 1, 1 bet: area 1, 100
            // The history entry's point label and third die sprite come from the script's roll.
            string history = run.WaitFor(SB + "InfoContainer/Table/History/Container/History_Container/History_16", "Point  label=\"[ffff00]4\"");
            Assert.Contains("Dice3  sprite=2d_dice_2", history);
            // The bet label still shows the 100 staked after the round.
            Assert.Contains("label=\"100\"", run.Player.Run("screen " + Me + "BetMoney/Value"));

            run.Do("click " + SB + "InfoContainer/Button_Quit");
            run.WaitFor(GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_Sicbo");
            Assert.Contains("<- 20-8 serial", run.ServerLog);
            Assert.StartsWith("no such object", run.Player.Run("screen " + SB));
        }
    }

    [Fact]
    public void AJoinRecordForThePlayersOwnSeatShowsItsMoneyOnTheOwnPlace()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/sicbo_ownseat.txt"))
        {
            run.LoginToLobby();
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 20-19");
            // Waiting for 20-2 ensures the join record has arrived before the money is read.
            run.WaitForLog("-> 20-2");
            run.WaitFor(Me + "NowMoney/Value", "label=\"4900\"");  // the record's money, not DoInto's 5000
        }
    }
}
