using Xunit;

[Collection("Player")]
public class GibowSlotTests
{
    const string Slot = SlotRun.Main + "UI_GibowSlot/Panel_GibowSlot/";

    // Lobby -> room select -> table 7 -> coin exchange -> one spin (the 3D reels show no text; the
    // win the server sent is counted into Get) -> leave to the lobby.
    [Fact]
    public void EntersATableSpinsOnceShowsTheServersWinAndLeaves()
    {
        using (var run = new SlotRun("gibow.txt"))
        {
            run.EnterFirstTable("7");
            run.ExchangeCoins(Slot + "InfoContainer/SlotInfo/Coin/Num", "9");
            Assert.Contains("font_b1  label=\"1\"", run.Screen(Slot + "SlotContainer/font_b1"));

            run.Click(Slot + "SlotContainer/Button_01");
            run.WaitFor(Slot + "InfoContainer/SlotInfo/Get/Num", "sprite=4");
            Assert.Contains("<- 15-5 serial 9 (1 bytes): 01", run.Log.ToString());
            Assert.Contains("<- 15-6 ", run.Log.ToString());

            run.Leave("UI_GibowSlot", "15-4");
        }
    }
}
