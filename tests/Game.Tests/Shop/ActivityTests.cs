using Xunit;

// The top bar's activity screen: the running activities of the Activity table.
[Collection("Player")]
public class ActivityTests
{
    [Fact]
    public void TheActivityScreenSelectsTheRunningActivityAndShowsItsDetail()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/shop.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + GameRun.Main + "UI_Common/Panel_TopBar/Container/Container_Bot/Activity");
            const string Panel = GameRun.Box + "UI_Activity/Panel_Activity/";
            run.WaitFor(Panel + "Panel_Info/Panel_Comment/Text", "label=\"Authenticate your phone this week for a gift.\"");
            string list = run.Player.Run("screen " + Panel + "Panel_Select/Panel_List/Container");
            Assert.Contains("0000/Background1", list);
            Assert.DoesNotContain("0001", list);
            // The enter button is offered in the lottery kind only, not in the lobby.
            Assert.StartsWith("no such object", run.Player.Run("screen " + Panel + "Panel_Info/Button_Enter"));
        }
    }
}
