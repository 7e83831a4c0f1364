using Xunit;

[Collection("Player")]
public class LittleGameTests
{
    const string List = "UI_Root/Item_Root/BoxCamera/UI_LittleGame/Panel_LittleGameList/InfoContainer/ItemList/Container/";
    const string AskGod = "UI_Root/Item_Root/MainCamera/UI_AskGod/Panel_AskGod/";

    [Fact]
    public void AskGodFromTheLittleGameListDrawsAndShowsTheServersPrize()
    {
        using (var run = new Tables2Run())
        {
            run.Login();
            string tile = Tables2Run.GameList + "/0000";
            run.Click(tile);                 // the first tap downloads the little games
            run.WaitForLog("LittleGameList/Mats/mat_game2.unity3d");
            run.Click(tile);
            run.WaitFor(List + "0000", "Time  label=\"12/31 18:00\\n▼\\n01/02 20:30\"");
            run.Click(List + "0000");         // AskGod: downloaded first, then entered
            run.WaitForLog("AskGod/Audios/aud_background.unity3d");
            run.Click(List + "0000");
            run.WaitFor(Tables2Run.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.Click(Tables2Run.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(AskGod + "PlayerMoney/MoneyValue", "label=\"4900\"");
            // One draw: the buy-in comes off at once, the server's win (prize kind 1) shows after the
            // animation, then the coin the server sent.
            run.Click(AskGod + "UI_02/02/01");
            Assert.Contains("label=\"4800\"", run.Screen(AskGod + "PlayerMoney/MoneyValue"));
            Assert.Contains("<- 41-3 ", run.Log.ToString());
            string screen = run.WaitFor(AskGod + "PlayerMoney/MoneyValue", "label=\"5200\"");
            Assert.Contains("UI_04/W01", run.Screen(AskGod + "UI_04"));
            Assert.Contains("<- 41-4 ", run.Log.ToString());

            run.Click(Tables2Run.TopBar + "GameExit");
            run.WaitFor(Tables2Run.GameList, "texture=Game_LittleGame");
            Assert.Contains("<- 41-2 ", run.Log.ToString());
            Assert.DoesNotContain("UI_AskGod", run.Screen(Tables2Run.Main));
        }
    }
}
