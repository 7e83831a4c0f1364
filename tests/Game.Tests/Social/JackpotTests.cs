using Xunit;

// The jackpot the server pushes (TJPMgr) shows on the slot the player sits at (jackpot.txt).
[Collection("Player")]
public class JackpotTests
{
    const string GameList = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/";
    const string Select = GameRun.Box + "UI_Select/Panel_Select/Panel_Main/";
    const string Slot = GameRun.Main + "UI_FruitSlot/Panel_FruitSlot/";

    [Fact]
    public void TheDiamondJackpotThePlayerIsSentShowsOnTheFruitSlot()
    {
        using (var run = SocialLobby.Start("jackpot.txt"))
        {
            // The first tap downloads the game, the second asks for its rooms; table 7, enter
            run.Do("click " + GameList + "0000");
            run.Do("wait 1");
            run.Do("click " + GameList + "0000");
            run.WaitFor(Select + "Panel_List/Container/0000/0/Number", "label=\"7\"");
            run.Do("click " + Select + "Panel_List/Container/0000/0");
            run.Do("click " + Select + "Info/Button_Enter");
            run.WaitFor(GameRun.Box + "UI_WelcomeMsg", "Button_Confirm");
            Assert.Equal("0000000", Slots2Steps.Digits(run, Slot + "InfoContainer/DiamondPrize/Num"));

            run.Do("click " + GameRun.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(Slot + "InfoContainer/DiamondPrize", "Num/2  sprite=5");
            // The counter rolls up to the jackpot over 1 s (NumJumper): read it when it has stopped
            run.Do("wait 1.5");
            Assert.Equal("0052800", Slots2Steps.Digits(run, Slot + "InfoContainer/DiamondPrize/Num"));
            Assert.Contains("-> 5-14: byte 1, ulong 52800", run.ServerLog);
        }
    }
}
