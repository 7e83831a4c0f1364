using Xunit;

// The lobby's chat: the chat windows opened from the chat bar, a public message sent and shown as the server passed it on.
[Collection("Player")]
public class ChatTests
{
    [Fact]
    public void APublicMessageGoesToTheServerAndShowsInTheCommonWindow()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/chat.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + GameRun.Main + "UI_Common/Panel_Chat/Container/Chat/ChatOpen");
            const string Windows = GameRun.Box + "UI_ChatWindows/Panel_ChatWindows/Container/";
            run.WaitFor(Windows + "ButtonMgr", "Button_Send");
            run.Do("type " + Windows + "ButtonMgr/ChatInput Hello everyone");
            run.Do("click " + Windows + "ButtonMgr/Button_Send");

            string screen = run.WaitFor(Windows + "Panel_Common1/ChatWindow/Table", "content  label=\"Hello everyone\"");
            Assert.Contains("0/Chat/name  label=\"[Tester]：\"", screen);
            Assert.Contains("content/time  label=\"12:00\"", screen);
            // WriteStringByUShort of the text, then the public channel 1.
            Assert.Contains("<- 6-1 serial", run.ServerLog);
            Assert.Contains("(31 bytes): 0e 00 48 00 65 00 6c 00 6c 00 6f 00 20 00 65 00 76 00 65 00 72 00 79 00 6f 00 6e 00 65 00 01", run.ServerLog);
            Assert.Contains("input=\"\"", run.Player.Run("screen " + Windows + "ButtonMgr/ChatInput"));
        }
    }
}
