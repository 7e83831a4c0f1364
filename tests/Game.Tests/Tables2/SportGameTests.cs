using Xunit;

[Collection("Player")]
public class SportGameTests
{
    const string Sport = "UI_Root/Item_Root/BoxCamera/UI_SportGame/Panel_SportGame/";
    const string Match = Sport + "GameContainer/GameTable/Table0/Grid/000/";

    [Fact]
    public void SportGameListsTheServersMatchAndBetsOnIt()
    {
        using (var run = new Tables2Run())
        {
            run.Login();
            string match = run.Enter(Tables2Run.GameList + "/0001", "SportGame/UIs/Panels/panel_sportgame.unity3d", Match, "Team0");
            Assert.Contains("Team0  label=\"Taipei Lions\"", match);
            Assert.Contains("Team1  label=\"Kaohsiung Bears\"", match);
            Assert.Contains("DayTime  label=\"2024-01-02 08:30\"", match);

            run.Click(Match.TrimEnd('/'));                 // opens the match's bet lines
            run.Click(Match + "Select0/Select0");          // the home side of the handicap
            run.Click(Sport + "GameContainer/Button_Enter");
            string buy = run.Screen(Sport + "GameContainer/Panel_Buy");
            Assert.Contains("TeamA  label=\"Taipei Lions\"", buy);
            Assert.Contains("TypePlayA  label=\"-2.5\"", buy);
            Assert.Contains("Odds0  label=\"1.950\"", buy);
            Assert.Contains("TotalMoney  label=\"100 金幣\"", buy);   // one unit of the match's 100

            // The bet: match 501, the side (2 = home), the bet kind (1 = handicap), 100 coins;
            // the server's coin after it shows and the bet panel closes.
            run.Click(Sport + "GameContainer/Panel_Buy/Button_Confirm");
            run.WaitFor(Sport + "InfoContainer/PlayerCoin/Money", "label=\"4,800\"");
            Assert.Matches(@"<- 39-5 serial \d+ \(10 bytes\): f5 01 00 00 02 01 64 00 00 00", run.Log);
            Assert.DoesNotContain("Panel_Buy", run.Screen(Sport + "GameContainer"));

            // The bet's reply asks for the rates again; leaving before their answer is in lets that answer open the screen anew.
            run.Run.WaitForLog("-> 39-1: int 5000, byte 0");
            run.Run.Do("wait 0.5");
            run.Click(Sport + "InfoContainer/Button_Exit");
            run.WaitGone(Tables2Run.Box, "UI_SportGame");
        }
    }
}
