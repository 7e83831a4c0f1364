using Xunit;

[Collection("Player")]
public class TablesPushDotsTests
{
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";
    const string PD = GameRun.Main + "UI_PushDots/Panel_PushDots/";

    [Fact]
    public void APlayerJoinsBetsOnADoorSeesTheSettlementTheServerSentAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/pushdots.txt"))
        {
            run.LoginToLobby();
            // The first tap downloads the game (TW/Versions/Ver_PushDots.res), the next joins the table (VIP level 1).
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 33-19");
            run.WaitFor(PD + "UI_M/03/BetInfo", "label=\"5000/100\"");  // the table limit and the lowest chip
            // The wait-for-table box brings the coins (33-17); the server then opens the bets.
            run.WaitFor(PD + "UI_M/UI_Money/NowMoney/Value", "label=\"5000\"");
            run.WaitForLog("-> 33-3: byte 1");
            run.WaitFor(PD + "EF4/A02/Num", "Num/0  sprite=EU_01\n");  // the 15 s countdown's tens

            run.Do("click " + PD + "players/BetArea/D_South");
            run.WaitFor(PD + "UI_M/04/02", "label=\"200\"");
            Assert.Contains("(5 bytes): 01 64 00 00 00", run.ServerLog);  // 33-2: door 1, chip 100
            Assert.Contains("label=\"X2\"", run.Player.Run("screen " + PD + "UI_M/04/01"));
            Assert.Contains("label=\"5100\"", run.Player.Run("screen " + PD + "UI_M/UI_Money/NowMoney/Value"));

            run.Do("click " + PD + "InfoContainer/Button_Quit");
            run.WaitFor(GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_PushDots");
            Assert.Contains("<- 33-10 serial", run.ServerLog);
            Assert.StartsWith("no such object", run.Player.Run("screen " + PD));
        }
    }
}
