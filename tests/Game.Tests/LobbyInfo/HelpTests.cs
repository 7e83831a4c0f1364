using Xunit;

// The top bar's Help shows in a game's table list (ChangeSelectTableMode) with the picture that list
// loaded (TUI_BlackJackTable: Help_BlackJack of Mat_BlackJackTable).
[Collection("Player")]
public class HelpTests
{
    const string TopBar = GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/";
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0001";   // BlackJack

    [Fact]
    public void TheBlackJackTableListsHelpShowsItsRulesPicture()
    {
        using (var run = new GameRun("tests/Game.Tests/LobbyInfo/script.txt"))
        {
            run.LoginToLobby();
            Assert.DoesNotContain(TopBar + "Help", run.Player.Run("screen " + TopBar));

            // the first tap downloads the game, the next one asks for its tables
            run.Do("click " + Tile);
            run.WaitFor(GameRun.Main + "UI_Game", "Top/Icon_Background");
            run.Do("wait 1");
            run.Do("click " + Tile);
            run.WaitFor(GameRun.Main + "UI_BlackJackTable/Panel_BlackJackTable/Panel_Main/Item/Table_3", "BaseBetLable  label=\"底注:40\"");
            string screen = run.WaitFor(TopBar, "GameTitle/Background  texture=BlackJack_title");
            Assert.Contains(TopBar + "Help", screen);

            run.Do("click " + TopBar + "Help");
            run.WaitFor(GameRun.Box + "UI_Help/Panel_Help/Panel_Info/Panel_Comment", "View  texture=Help_BlackJack");
            run.Do("click " + GameRun.Box + "UI_Help/Panel_Help/Button_Exit");
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_Help"));
        }
    }
}
