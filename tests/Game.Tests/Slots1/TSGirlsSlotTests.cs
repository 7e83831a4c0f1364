using Xunit;

[Collection("Player")]
public class TSGirlsSlotTests
{
    const string Slot = SlotRun.Main + "UI_TSGirlsSlot/Panel_TsSlot/";

    // Lobby -> room select -> table 7 -> coin exchange -> a bet and one spin (the 3D reels show no
    // text; once they settle the chips count to what the server sent) -> leave to the lobby.
    [Fact]
    public void EntersATableSpinsOnceShowsTheServersChipsAndLeaves()
    {
        using (var run = new SlotRun("tsgirls.txt"))
        {
            run.EnterFirstTable("7");
            run.ExchangeCoins(Slot + "InfoContainer/SlotInfo/Coin/Num", "9");

            run.Click(Slot + "UI_TS00/01/Button01");
            Assert.Contains("sprite=9", run.Screen(Slot + "InfoContainer/SlotInfo/Bet/Num"));
            run.Click(Slot + "UI_TS00/01/Button04");
            Assert.Contains("<- 23-5 serial 9 (1 bytes): 01", Slots2Steps.Sent(run.Run, "23-5"));
            // The stop button cuts the reels short; then the round is cleared to the server's chips.
            run.Run.Do("wait 1");
            run.Click(Slot + "UI_TS00/01/Button03");
            run.WaitFor(Slot + "InfoContainer/SlotInfo/Coin/Num", "sprite=4");
            Assert.Contains("<- 23-6 ", run.Log);

            run.Leave("UI_TSGirlsSlot", "23-4");
        }
    }
}
