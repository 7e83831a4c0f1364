using Xunit;

[Collection("Player")]
public class FruitSlotTests
{
    const string Slot = SlotRun.Main + "UI_FruitSlot/Panel_FruitSlot/";

    // Lobby -> room select -> table 7 -> the welcome box's coin exchange -> one spin, whose nine
    // symbols and win the server sent are shown -> leave to the lobby.
    [Fact]
    public void EntersATableSpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new SlotRun("fruit.txt"))
        {
            string select = run.EnterFirstTable("7");
            Assert.Contains("Button_Rate1/Label  label=\"10:1\"", select);
            Assert.Contains("Info/Value2/Value  label=\"3\"", select);

            run.WaitFor(SlotRun.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.Click(SlotRun.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(Slot + "InfoContainer/SlotInfo/Coin/Num", "sprite=9");

            run.Click(Slot + "SlotContainer/Button_Start");
            string screen = run.WaitFor(Slot + "SlotContainer", "Wheel8  sprite=Fruit_07");
            Assert.Contains("Wheel0  sprite=Fruit_03", screen);
            Assert.Contains("Wheel4  sprite=Fruit_02", screen);
            Assert.Contains("Get/Num  sprite=4", run.WaitFor(Slot + "InfoContainer/SlotInfo/Get", "sprite=4"));
            Assert.Contains("<- 16-5 serial 9 (1 bytes): 01", run.Log.ToString());

            run.Leave("UI_FruitSlot");
            Assert.Contains("<- 16-4 ", run.Log.ToString());
            Assert.DoesNotContain("UI_FruitSlot", run.Screen(SlotRun.Main));
        }
    }
}
