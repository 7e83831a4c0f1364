using Xunit;

// Data_News for a player at VIP level 1 who has bound a phone, on the first news of a login: every row of
// the server's day in table order, the store row (kind 902, eHomePageLinkKind.H5GGStore) too, whose
// button opens the shop. (Rows of other days never show; without a bound phone the store row is left out,
// as the Lobby tests' news shows.) News opens from the debug overlay's UI page.
[Collection("Player")]
public class NewsRulesTests
{
    const string News = GameRun.Box + "UI_News/Panel_News/";

    [Fact]
    public void APhoneBoundPlayersNewsEndsWithTheStoreRowWhichOpensTheShop()
    {
        using (var run = new GameRun("tests/Game.Tests/LobbyInfo/phonebound.txt"))
        {
            run.LoginToLobby();
            run.OpenUIPage();
            run.ClickGUI("UI_News");

            Assert.DoesNotContain("Button_Enter", run.WaitFor(News, "Background  texture=News_02"));
            run.Do("click " + News + "Button_Back");
            run.WaitFor(News, "Background  texture=News_03");
            run.Do("click " + News + "Button_Back");
            string screen = run.WaitFor(News, "Background  texture=News_05");   // News_04 is of other days
            Assert.Contains(News + "Button_Enter", screen);
            Assert.DoesNotContain("OpenTipTop", screen);   // no "not today" switch on the store row

            run.Do("click " + News + "Button_Enter");
            run.WaitFor(GameRun.Box + "UI_Shop/Panel_Shop/Container_Main/Panel_Main", "Cash/Background");
        }
    }
}
