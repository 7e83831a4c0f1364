/*
 * Plays blackjack against blackjack.txt. The test goes from the lobby tile to the table list, sits
 * at the first table, bets, stands and leaves; a second test checks the bet panel's position
 * during the wager stage. Tables1Steps.TapTileUntilSent repeats the tile tap until the given
 * client message is logged.
 */
using Xunit;

[Collection("Player")]
public class TablesBlackJackTests
{
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0001";
    const string Tables = GameRun.Main + "UI_BlackJackTable/Panel_BlackJackTable/Panel_Main/Item/";
    const string BJ = GameRun.Main + "UI_BlackJack/Panel_BlackJack/";
    /// <summary>
    /// PlayerInfo3 is the player's own seat, matching seat 3 in the bet message.
    /// </summary>
    const string Me = BJ + "InfoContainer/PlayerInfo3/";

    [Fact]
    public void APlayerPicksATableBetsStandsSeesTheServersResultAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/blackjack.txt"))
        {
            run.LoginToLobby();
            // The first tap downloads the game (TW/Versions/Ver_BlackJack.res), the next asks for the tables.
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 18-18");
            run.WaitFor(Tables + "Table_0", "BaseBetLable  label=\"底注:100\"");

            run.Do("click " + Tables + "Table_0");
            // The seat's money label shows that the player has sat down before the countdown is
            // awaited.
            run.WaitFor(Me + "Money/Value", "label=\"5000\"");
            run.WaitFor(BJ + "InfoContainer/Table/Time", "sprite=BJ_numc_0");  // the wager countdown: bets are open
            // One tap on the bet area places the lowest chip.
            run.Do("click " + BJ + "InfoContainer/Background/BetClick");
            // The hand's 19 points come from the script.
            run.WaitFor(Me + "Deck1/Point", "label=\"19\"");
            Assert.Contains("(6 bytes): 01 03 64 00 00 00", run.ServerLog);  // 18-4: table 1, seat 3, 100 (the lowest chip)

            run.Do("click " + BJ + "BJContainer/CommandContainer/Button_03");  // stand
            run.WaitFor(Me + "Deck1/MoneyChange", "+200");
            // 5000 - 100 staked + 200 returned = 5100.
            Assert.Contains("label=\"5100\"", run.Player.Run("screen " + Me + "Money/Value"));

            run.Do("click " + BJ + "InfoContainer/Button_Features");
            run.WaitFor(GameRun.Box + "UI_InGameSelect", "Button_Exit");
            run.Do("click " + GameRun.Box + "UI_InGameSelect/Panel_InGameSelect/Button_Exit");
            run.WaitFor(GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_BlackJack");
            // Leaving sends 18-8 and destroys the blackjack UI.
            Assert.Contains("<- 18-8 serial", run.ServerLog);
            Assert.StartsWith("no such object", run.Player.Run("screen " + BJ));
        }
    }

    [Fact]
    public void TheWagerStageSlidesTheBetPanelIntoView()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/blackjack.txt"))
        {
            run.LoginToLobby();
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 18-18");
            run.WaitFor(Tables + "Table_0", "BaseBetLable");
            run.Do("click " + Tables + "Table_0");
            run.WaitFor(BJ + "InfoContainer/Table/Time", "sprite=BJ_numc_0");  // the wager countdown
            run.Do("wait 0.5");  // the panel's 0.2 s slide
            // The screen object is read through GameInfo.UIMgr to check the bet container's local
            // position directly.
            var tUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
            Assert.Equal(0f, tUI.BetContainer.transform.localPosition.x);  // shown, not parked off screen at 1000
        }
    }
}
