using Xunit;

[Collection("Player")]
public class SanGoSlotTests
{
    const string Slot = GameRun.Main + "UI_SanGoSlot/";
    const string Info = Slot + "Panel_SanGoSlot/InfoContainer/SlotInfo/";

    [Fact]
    public void SanGoEntersFromTheLobbySpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/sango.txt"))
        {
            string select = Slots2Steps.EnterTable(run, "0000", "5");
            Assert.Contains("Button_Rate1/Label  label=\"10:1\"", select);
            string enter = Slots2Steps.Sent(run, "14-5");                     // game, room, table 5
            Assert.Contains("(5 bytes): 77 ", enter);
            Assert.Contains(" 05 00 |", enter);

            run.WaitFor(Info + "Coin/Num", "sprite=9");                      // the exchange's coins
            Assert.Contains("TableID  sprite=5", run.Player.Run("screen " + Info + "ID"));
            Assert.Contains("label=\"10:1\"", run.Player.Run("screen " + Info + "Auth"));

            run.Do("click " + Slot + "Panel_SanGoSlot/Texture/BUTTON_3");    // spin: the bet is taken
            Assert.Contains("(1 bytes): 01 |", Slots2Steps.Sent(run, "28-5"));   // bet multiple 1
            Slots2Steps.Sent(run, "28-6");
            run.Do("click " + Slot + "Panel_SanGoSlot/Texture/BUTTON_2");    // stop the wheels
            run.WaitFor(Info + "Coin/Num", "sprite=4");                      // the result's money

            string clearing = Slots2Steps.Leave(run, Slot + "Panel_SlotExit/Button_Back", "28-4");
            Assert.Contains("Label_LV  label=\"+4\"", clearing);
            Assert.Contains("Label_Money  label=\"1 -> 18(+27)\"", clearing);
        }
    }
}
