/*
 * The one test runs the example script: a login with empty fields is refused with a message, then
 * LoginToLobby logs in, and the lobby's top bar, game list and server log are checked.
 */
using Xunit;

[Collection("Player")]
public class LoginToLobbyTests
{
    const string TopBar = GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/";

    [Fact]
    public void AnEmptyAccountIsRefusedAndAnAccountLogsInToTheLobbyTheScriptSent()
    {
        using (var run = new GameRun())
        {
            run.WaitFor(GameRun.Login + "Container_Diamond/Container/Item_Account/Input/Label", "label=\"");
            // By the time the account field shows, the client has already fetched the data bundle
            // from the script server's web port.
            Assert.Contains("[web] GET /Game/Android/Resources/TW/Data/datas.unity3d", run.ServerLog);

            run.Do("click " + GameRun.Login + "Container_Select/Container/Button_Diamond");
            run.Do("click " + GameRun.Login + "Container_Diamond/Container/Button_Login");
            run.WaitFor(GameRun.Box + "UI_Msg", "Please enter the account and password; the passwords must match.");

            run.LoginToLobby();
            run.WaitFor(TopBar + "Money/Label", "label=\"5000\"");
            Assert.Contains("ID  label=\"1001\"", run.Player.Run("screen " + TopBar + "ID"));
            string screen = run.WaitFor(GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_BlackJack");
            Assert.Contains("0000/Top/Icon_Background  texture=Game_Fruit", screen);
            Assert.Contains("0001/Top/Icon_Background  texture=Game_BlackJack", screen);
            // The server got the login message, with the account's letters in its logged bytes,
            // and answered with a 14-2 message.
            Assert.Contains("<- 1-1 ", run.ServerLog);
            Assert.Contains("t.e.s.t.e.r.", run.ServerLog);
            Assert.Contains("-> 14-2: byte 2, byte 112, byte 10", run.ServerLog);
        }
    }
}
