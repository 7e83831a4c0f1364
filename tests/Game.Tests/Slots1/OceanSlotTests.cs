using Xunit;

[Collection("Player")]
public class OceanSlotTests
{
    const string Slot = SlotRun.Main + "UI_OceanSlot/Panel_OceanSlot/";
    const string Info = Slot + "InfoContainer/SlotInfo/";

    // Lobby -> room select -> table 12 -> coin exchange (5000 chips) -> one spin of 90, whose twenty
    // fish and win of 450 the server sent are shown -> leave to the lobby.
    [Fact]
    public void EntersATableSpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new SlotRun("ocean.txt"))
        {
            run.EnterFirstTable("12");
            run.ExchangeCoins(Info + "Coin/Num", "5");
            Assert.Equal("012", run.Digits(Info + "ID/TableID"));
            Assert.Equal("0090", run.Digits(Info + "Bet/Num"));

            run.Click(Slot + "SlotContainer/Button_Start");
            string screen = run.WaitFor(Slot + "SlotContainer", "Fish13  sprite=database_09");
            Assert.Contains("Fish0  sprite=database_01", screen);
            Assert.Contains("Fish5  sprite=\n", screen);
            Assert.Contains("<- 21-5 serial 9 (1 bytes): 0a", run.Log.ToString());
            // The win is counted into Get; when the spin ends the chips count up to the server's.
            run.WaitForDigits(Info + "Get/Num", "0000450");
            run.WaitForDigits(Info + "Coin/Num", "0005360");

            run.Leave("UI_OceanSlot", "21-4");
        }
    }
}
