using Xunit;

// The VIP detail page (eInfoDetail.VIPDetail) opens from the prompt the client shows when the server
// refuses a slot table for the player's VIP level (EnterSlot, error 3): its second button leads to the
// VIP guide (Const_Common.Button_GuideVIP).
[Collection("Player")]
public class VipDetailTests
{
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";   // FruitSlot
    const string Select = GameRun.Box + "UI_Select/Panel_Select/Panel_Main/";
    const string Prompt = GameRun.Box + "UI_HaveBtnMsg/Panel_MessageBox/";
    const string Detail = GameRun.Box + "UI_VIPDetail/Panel_VIPDetail/";

    [Fact]
    public void ATableAboveThePlayersVipLevelLeadsToTheVipDetail()
    {
        using (var run = new GameRun("tests/Game.Tests/LobbyInfo/viptable.txt"))
        {
            run.LoginToLobby();
            // the first tap downloads the game, the next one asks for its rooms
            run.Do("click " + Tile);
            run.WaitFor(GameRun.Main + "UI_Game", "Top/Icon_Background");
            run.Do("wait 1");
            run.Do("click " + Tile);
            run.WaitFor(Select + "Panel_List/Container/0000/0", "Number");
            run.Do("click " + Select + "Panel_List/Container/0000/0");
            run.Do("click " + Select + "Info/Button_Enter");

            // the level the server asks, named by VIPNAME[4] (String 65104)
            string screen = run.WaitFor(Prompt, "Text  label=\"[FFFFFF]This table is for 「Diamond players」?\"");
            Assert.Contains("Title  label=\"VIP tables\"", screen);
            Assert.Contains("Button_Cancel/Label  label=\"[FFFFFF]See VIP\"", screen);
            run.Do("click " + Prompt + "Button_Cancel");

            // four topics, texts from String 45849.., the first selected and shown
            screen = run.WaitFor(Detail, "Info/InfoText  label=\"Store more to rise a VIP level.\"");
            Assert.Contains("Container/0000/Value  label=\"升級VIP\"", screen);
            Assert.Contains("Container/0001/Value  label=\"機台保留\"", screen);
            Assert.Contains("Container/0002/Value  label=\"包月補幣\"", screen);
            Assert.Contains("Container/0003/Value  label=\"轉帳\"", screen);
            Assert.Contains("Container/0000/Background1", screen);

            run.Do("click " + Detail + "Panel_Select/Panel_List/Container/0003");
            screen = run.Player.Run("screen " + Detail);
            Assert.Contains("Info/InfoText  label=\"A VIP can transfer coins to other players.\"", screen);
            Assert.Contains("Container/0003/Background1", screen);
            Assert.Contains("Container/0000/Background2", screen);

            run.Do("click " + Detail + "Button_Back");
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_VIPDetail"));
        }
    }
}
