/*
 * Drives the player against the NiuNiu script. It joins a table, brings the coins in, bets the
 * lowest chip and checks the cards, points and money the script sends. It then leaves from the top
 * bar and confirms the game screen is removed.
 */
using Xunit;

[Collection("Player")]
public class TablesNiuNiuTests
{
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";
    const string NN = GameRun.Main + "UI_NiuNiu/Panel_NiuNiu/";
    const string Me = NN + "InfoContainer/PlayerInfo/PlayerInfo3/";

    [Fact]
    public void APlayerJoinsATableBetsSeesTheCardsAndMoneyTheServerSentAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/niuniu.txt"))
        {
            run.LoginToLobby();
            // The first tap downloads the game (TW/Versions/Ver_NiuNiu.res), the next joins a table (VIP level 1).
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 22-22");
            // The table's money label showing 5000 means the join has been answered.
            run.WaitFor(Me + "Money/Value", "label=\"5000\"");
            // The welcome box's OK brings the coins to the table (22-8); the server then starts a round.
            run.Do("click " + GameRun.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            // Bets are only placed once the stage shows the wager phase.
            run.WaitFor(NN + "InfoContainer/Table/StageTitle/StageKind", "sprite=Wager");

            // The bet area is tapped up to six times, half a second apart, until the bet request
            // 22-3 appears in the server log.
            for (int i = 0; i < 6 && !run.ServerLog.Contains("<- 22-3 "); i++)
            {
                run.Do("click " + NN + "InfoContainer/Table/BetClick");
                run.Do("wait 0.5");
            }
            // 20 is the lowest chip, per the bytes checked below.
            run.WaitFor(Me + "BetValue", "label=\"20\"");
            Assert.Contains("(6 bytes): 01 01 14 00 00 00", run.ServerLog);  // 22-3: table 1, seat 1, 20 (the lowest chip)
            run.WaitFor(Me + "Deck1", "Card5  texture=S_11");
            run.WaitFor(Me + "Deck1", "Card1  texture=S_10");
            run.WaitFor(Me + "Points/Num", "sprite=10");
            // Going from 5000 to 5020 is the round's settlement the script sends.
            run.WaitFor(Me + "Money/Value", "label=\"5020\"");

            // Unlike baccarat, GameExit on the top bar leaves straight to the lobby, with no
            // select box.
            run.Do("click " + GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/GameExit");
            run.WaitFor(GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_NiuNiu");
            Assert.Contains("<- 22-2 serial", run.ServerLog);
            Assert.StartsWith("no such object", run.Player.Run("screen " + NN));
        }
    }
}
