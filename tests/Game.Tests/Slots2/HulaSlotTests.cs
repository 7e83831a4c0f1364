using Xunit;

[Collection("Player")]
public class HulaSlotTests
{
    const string Slot = GameRun.Main + "UI_HulaSlot/";
    const string Info = Slot + "Panel_HulaSlot/InfoContainer/SlotInfo/";
    const string Buttons = Slot + "Panel_HulaSlot/InfoContainer/Button/";

    [Fact]
    public void HulaEntersFromTheLobbySpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/hula.txt"))
        {
            string select = Slots2Steps.EnterTable(run, "0003", "5");
            Assert.Contains("Button_Rate1/Label  label=\"10:1\"", select);
            string enter = Slots2Steps.Sent(run, "14-5");                     // game, room, table 5
            Assert.Contains("(5 bytes): 79 ", enter);
            Assert.Contains(" 05 00 |", enter);

            run.WaitFor(Info + "Coin/Num", "sprite=9");                      // the exchange's coins
            Assert.Contains("Bet/Num  sprite=9", run.Player.Run("screen " + Info + "Bet"));   // bet rate 1: 9 a spin

            run.Do("click " + Buttons + "03/B03");                           // spin at bet rate 1
            Assert.Contains("(1 bytes): 01 |", Slots2Steps.Sent(run, "35-5"));
            run.Do("click " + Buttons + "02/B02");                           // stop the wheels
            run.WaitFor(Info + "Coin/Num", "sprite=5");                      // the result's coins
            // The result's fifteen wheels, as the slot shows them encrypted (OHulaSlot.EncryptionResult).
            Assert.Contains("label=\"\\\\ G A Q O U V P \\\\ R \\\\ G A Q O \"", run.Player.Run("screen " + Info + "Encrypt"));

            string clearing = Slots2Steps.Leave(run, Slot + "Panel_SlotExit/Button_Back", "35-4");
            Assert.Contains("Label_Money  label=\"1 -> 18(+27)\"", clearing);
        }
    }
}
