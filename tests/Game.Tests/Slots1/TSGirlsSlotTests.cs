using Xunit;

[Collection("Player")]
public class TSGirlsSlotTests
{
    const string Slot = SlotRun.Main + "UI_TSGirlsSlot/Panel_TsSlot/";

    // Lobby -> room select -> table 12 -> coin exchange -> the max bet and one spin (the 3D reels show no
    // text; once they settle the chips count to what the server sent) -> leave to the lobby.
    [Fact]
    public void EntersATableSpinsOnceShowsTheServersChipsAndLeaves()
    {
        using (var run = new SlotRun("tsgirls.txt"))
        {
            run.EnterFirstTable("12");
            run.ExchangeCoins(Slot + "InfoContainer/SlotInfo/Coin/Num", "4");
            Assert.Equal("0004500", run.Digits(Slot + "InfoContainer/SlotInfo/Coin/Num"));
            Assert.Equal("012", run.Digits(Slot + "InfoContainer/SlotInfo/ID/TableID"));

            run.Click(Slot + "UI_TS00/01/Button02");                                    // the max bet: 10 times 9
            Assert.Equal("90", run.Digits(Slot + "InfoContainer/SlotInfo/Bet/Num"));
            run.Click(Slot + "UI_TS00/01/Button04");
            Assert.Contains("<- 23-5 serial 9 (1 bytes): 0a", Slots2Steps.Sent(run.Run, "23-5"));
            // The stop button cuts the reels short; then the round is cleared to the server's chips.
            run.Run.Do("wait 1");
            run.Click(Slot + "UI_TS00/01/Button03");
            run.WaitFor(Slot + "InfoContainer/SlotInfo/Coin/Num", "Num/4  sprite=5\n" + Slot + "InfoContainer/SlotInfo/Coin/Num/5  sprite=6");
            Assert.Equal("0004560", run.Digits(Slot + "InfoContainer/SlotInfo/Coin/Num"));
            Assert.Contains("<- 23-6 ", run.Log);

            run.Leave("UI_TSGirlsSlot", "23-4");
        }
    }

    // Five wilds on the top row pay on a line (kind 10): the win counts up to 500 times the bet multiple of 10.
    [Fact]
    public void FiveWildsOnALineShowTheirWin()
    {
        using (var run = new SlotRun("tsgirls_wild.txt"))
        {
            run.EnterFirstTable("12");
            run.ExchangeCoins(Slot + "InfoContainer/SlotInfo/Coin/Num", "4");
            run.Click(Slot + "UI_TS00/01/Button02");
            run.Click(Slot + "UI_TS00/01/Button04");
            run.Run.Do("wait 1");
            run.Click(Slot + "UI_TS00/01/Button03");
            run.WaitForDigits(Slot + "InfoContainer/SlotInfo/Get/Num", "0005000");
        }
    }
}
