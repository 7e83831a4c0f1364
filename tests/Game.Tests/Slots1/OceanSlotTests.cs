using Xunit;

[Collection("Player")]
public class OceanSlotTests
{
    const string Slot = SlotRun.Main + "UI_OceanSlot/Panel_OceanSlot/";

    // Lobby -> room select -> table 7 -> coin exchange -> one spin, whose twenty fish and win the
    // server sent are shown -> leave to the lobby.
    [Fact]
    public void EntersATableSpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new SlotRun("ocean.txt"))
        {
            run.EnterFirstTable("7");
            run.ExchangeCoins(Slot + "InfoContainer/SlotInfo/Coin/Num", "9");

            run.Click(Slot + "SlotContainer/Button_Start");
            string screen = run.WaitFor(Slot + "SlotContainer", "Fish13  sprite=database_09");
            Assert.Contains("Fish0  sprite=database_01", screen);
            Assert.Contains("Fish5  sprite=\n", screen);
            Assert.Contains("<- 21-5 serial 9 (1 bytes): 01", run.Log.ToString());
            // The win is counted into Get; when the spin ends the chips count up to the server's.
            run.WaitFor(Slot + "InfoContainer/SlotInfo/Get/Num", "sprite=4");
            run.WaitFor(Slot + "InfoContainer/SlotInfo/Coin/Num", "sprite=4");

            run.Leave("UI_OceanSlot", "21-4");
        }
    }
}
