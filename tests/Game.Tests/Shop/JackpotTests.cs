using Xunit;

// The jackpot the server pushes (TJPMgr), shown by the fruit slot's diamond prize.
[Collection("Player")]
public class JackpotTests
{
    [Fact]
    public void TheFruitSlotShowsTheDiamondJackpotTheServerPushes()
    {
        const string Slot = SlotRun.Main + "UI_FruitSlot/Panel_FruitSlot/";
        using (var run = new SlotRun("../Shop/jackpot.txt"))
        {
            run.EnterFirstTable("7");
            run.WaitFor(SlotRun.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.Click(SlotRun.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(Slot + "InfoContainer/SlotInfo/Coin/Num", "sprite=9");
            run.WaitFor(Slot + "InfoContainer/DiamondPrize/Num", "sprite=8");
            Assert.Contains("-> 5-14: byte 1, ulong 8", run.Log.ToString());
        }
    }
}
