using Xunit;

// Community (TCommunityMgr): a look at another player from the chat; the server's record of her opens in the user info.
[Collection("Player")]
public class CommunityTests
{
    [Fact]
    public void TappingAChattingPlayersNameAsksForHerAndShowsHerRecord()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/community.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + GameRun.Main + "UI_Common/Panel_Chat/Container/Chat/ChatOpen");
            const string Windows = GameRun.Box + "UI_ChatWindows/Panel_ChatWindows/Container/";
            run.WaitFor(Windows + "ButtonMgr", "Button_Send");
            run.Do("type " + Windows + "ButtonMgr/ChatInput Hello");
            run.Do("click " + Windows + "ButtonMgr/Button_Send");
            run.WaitFor(Windows + "Panel_Common1/ChatWindow/Table", "0/Chat/name  label=\"[Alice]：\"");

            run.Do("click " + Windows + "Panel_Common1/ChatWindow/Table/0/Chat/name");
            string name = run.WaitFor(GameRun.Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Name", "PlayerName/PlayerName  label=\"Alice\"");
            Assert.Contains("PlayerID/PlayerID  label=\"2002\"", name);
            Assert.Contains("<- 254-2 serial", run.ServerLog);
            Assert.Contains("(4 bytes): d2 07 00 00", run.ServerLog);
        }
    }
}
