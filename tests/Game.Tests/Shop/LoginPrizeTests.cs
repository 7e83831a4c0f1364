using Xunit;

// The daily sign-in board the server opens after login (TUI_LoginPrize).
[Collection("Player")]
public class LoginPrizeTests
{
    [Fact]
    public void TheSignInBoardStampsTheSecondDayShowsItsPrizeAndAsksForIt()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/loginprize.txt"))
        {
            run.LoginToLobby();
            const string Board = GameRun.Box + "UI_LoginPrize/Panel_LoginPrize/";
            // The KeepLogInTime row of kind 1: 2024-01-01 to 01-07, in the Chinese client's month/day form.
            run.WaitFor(Board + "Title/Value", "Daily sign-in：[FFFF00][FFFF00]01月[FFFF00]01日[FFFFFF]~[FFFF00][FFFF00]01月[FFFF00]07日");
            // Day 2 is stamped, then opened: its KeepLogInItem row gives 200 of item 501.
            string prize = run.WaitFor(Board + "Container_Center/Prize1", "ItemName  label=\"Lucky Box\"");
            Assert.Contains("Prize1/Value  label=\"200\"", prize);
            Assert.Contains("Background  sprite=date_back_non", run.Player.Run("screen " + Board + "Container_Block/Block02"));
            Assert.Contains("Block02/Clear", run.Player.Run("screen " + Board + "Container_Block/Block02"));
            Assert.Contains("Background  sprite=date_back", run.Player.Run("screen " + Board + "Container_Block/Block03"));
            Assert.DoesNotContain("Block03/Clear", run.Player.Run("screen " + Board + "Container_Block/Block03"));

            run.Do("click " + Board + "Container_Center/Button_Request");
            run.Do("wait 0.5");
            Assert.Contains("<- 247-1 serial", run.ServerLog);
            Assert.Contains("(2 bytes): 00 00", run.ServerLog);
        }
    }
}
