/*
 * Drives the Hula slot end to end against a scripted server. It enters table 12 from lobby tile
 * 0003, reads the exchanged coins and counters, spins once at bet rate 2, stops the wheels and
 * leaves. Along the way it checks both what the client sent and what the screen shows. Each step
 * waits on the screen or log that the previous one produced, so the calls must stay in this order.
 */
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
            string select = Slots2Steps.EnterTable(run, "0003", "12");
            Assert.Contains("Button_Rate1/Label  label=\"10:1\"", select);
            string enter = Slots2Steps.Sent(run, "14-5");                     // game, room, table 12
            Assert.Contains("(5 bytes): 79 ", enter);
            Assert.Contains(" 0c 00 |", enter);

            // Num/3 is the fourth of the seven digits, the 2 of 0002500. Waiting on it makes the
            // digit reads below run only once the exchanged coins are on screen.
            run.WaitFor(Info + "Coin/Num", "Num/3  sprite=2");               // the exchange's coins
            Assert.Equal("0002500", Slots2Steps.Digits(run, Info + "Coin/Num"));
            Assert.Equal("90", Slots2Steps.Digits(run, Info + "Bet/Num"));   // bet rate 2: 90 a spin
            Assert.Equal("012", Slots2Steps.Digits(run, Info + "ID/TableID"));
            Assert.Equal("01234", Slots2Steps.Digits(run, Info + "TotalCycle1/Num"));

            run.Do("click " + Buttons + "03/B03");                           // spin at bet rate 2
            Assert.Contains("(1 bytes): 02 |", Slots2Steps.Sent(run, "35-5"));
            run.Do("click " + Buttons + "02/B02");                           // stop the wheels
            // The result's fifteen wheels, as the slot shows them encrypted (OHulaSlot.EncryptionResult).
            run.WaitFor(Info + "Encrypt", "label=\"\\\\ G A Q O U V P \\\\ R \\\\ G A Q O \"");
            // 2500 less the 90 staked on this spin leaves 2410.
            Assert.Equal("0002410", Slots2Steps.Digits(run, Info + "Coin/Num"));   // the stake taken, no prize
            Assert.Equal("01235", Slots2Steps.Digits(run, Info + "TotalCycle1/Num"));

            string clearing = Slots2Steps.Leave(run, Slot + "Panel_SlotExit/Button_Back", "35-4");
            Assert.Contains("Label_Money  label=\"1 -> 18(+27)\"", clearing);
        }
    }
}
