using Xunit;

[Collection("Player")]
public class TablesRedDogTests
{
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";
    const string RD = GameRun.Main + "UI_RedDog/Panel_RedDog/";

    [Fact]
    public void APlayerJoinsATableBetsAChipSeesTheCardsAndMoneyTheServerSentAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/reddog.txt"))
        {
            run.LoginToLobby();
            // The first tap downloads the game (TW/Versions/Ver_RedDog.res), the next joins a table (VIP level 1).
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 31-19");
            run.WaitFor(RD + "InfoContainer/Table/StageStartTitle/StageKind", "sprite=Wager");
            Assert.Contains("label=\"12\"", run.Player.Run("screen " + RD + "InfoContainer/Table/TableID"));

            // The welcome box's OK brings the player's coins to the table (31-17); only then can a chip be bet.
            run.Do("click " + GameRun.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitForLog("<- 31-17 serial");
            run.WaitFor(RD + "InfoContainer/PlayerInfo/Money/MoneyValue", "label=\"5000\"");
            run.Do("click " + RD + "Container/BetContainer");
            // The round's stages come over time: the first two cards turn over, then the middle one.
            run.WaitFor(RD + "InfoContainer/Bank/Card1", "texture=S_02");  // colour 1, number 2
            run.WaitFor(RD + "InfoContainer/Bank/Card2", "texture=H_10");  // colour 2, number 10
            run.WaitFor(RD + "InfoContainer/Bank/Card3", "texture=F_07");  // the middle card: colour 3, number 7
            Assert.Contains("(6 bytes): 01 0c 64 00 00 00", run.ServerLog);  // 31-4: seat 1, table 12, one chip of 100
            run.WaitFor(RD + "InfoContainer/PlayerInfo/Money/MoneyValue", "label=\"5100\"");  // 5000 - 100 + the 200 won

            run.Do("click " + GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/GameExit");
            run.WaitFor(GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_RedDog");
            Assert.Contains("<- 31-8 serial", run.ServerLog);
            Assert.StartsWith("no such object", run.Player.Run("screen " + RD));
        }
    }
}
