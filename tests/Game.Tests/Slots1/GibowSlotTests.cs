using Xunit;

[Collection("Player")]
public class GibowSlotTests
{
    const string Slot = SlotRun.Main + "UI_GibowSlot/Panel_GibowSlot/";
    const string Info = Slot + "InfoContainer/SlotInfo/";

    // Lobby -> room select -> table 12 -> coin exchange (5000 chips) -> one spin of 80 (the 3D reels
    // show no text; the win of 450 the server sent is counted into Get, then onto the chips) -> leave
    // to the lobby.
    [Fact]
    public void EntersATableSpinsOnceShowsTheServersWinAndLeaves()
    {
        using (var run = new SlotRun("gibow.txt"))
        {
            run.EnterFirstTable("12");
            run.ExchangeCoins(Info + "Coin/Num", "5");
            Assert.Equal("012", run.Digits(Info + "ID/TableID"));
            Assert.Equal("0068000", run.Digits(Info + "SevenPrize/Num"));
            Assert.Contains("font_b1  label=\"10\"", run.Screen(Slot + "SlotContainer/font_b1"));

            run.Click(Slot + "SlotContainer/Button_01");
            run.WaitForDigits(Info + "Get/Num", "0000450");
            run.WaitForDigits(Info + "Coin/Num", "0005370");
            Assert.Equal("01251", run.Digits(Info + "TotalCycle1/Num"));
            Assert.Contains("<- 15-5 serial 9 (1 bytes): 0a", run.Log.ToString());
            Assert.Contains("<- 15-6 ", run.Log.ToString());

            run.Leave("UI_GibowSlot", "15-4");
        }
    }
}
