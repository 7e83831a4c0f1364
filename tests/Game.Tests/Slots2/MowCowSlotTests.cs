/*
 * Drives the MowCow slot end to end against a scripted server. It enters table 12 from lobby tile
 * 0005, checks the table's counters and the entry message, then bets, starts, stops each reel with
 * a tap and leaves through the exit button. Coins are read only after a WaitFor on one of their
 * digits. Slots2Steps.Leave returns the clearing box's text for the last check.
 */
using Xunit;

[Collection("Player")]
public class MowCowSlotTests
{
    const string Slot = GameRun.Main + "UI_MowCowSlot/";
    const string Info = Slot + "Panel_MowCowSlot/InfoContainer/SlotInfo/";

    [Fact]
    public void MowCowEntersFromTheLobbyBetsSpinsStopsEachReelShowsTheServersResultAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/mowcow.txt"))
        {
            string select = Slots2Steps.EnterTable(run, "0005", "12");
            // The table's counters from its TMowCowInfo: cycles, BB, RB.
            Assert.Contains("Value2/Value  label=\"3\"", select);
            Assert.Contains("Value3/Value  label=\"2\"", select);
            Assert.Contains("Value4/Value  label=\"1\"", select);
            string enter = Slots2Steps.Sent(run, "14-5");                     // game, room, table 12
            Assert.Contains("(5 bytes): 7b ", enter);
            // Table 12 appears as the byte 0c in the five-byte entry message.
            Assert.Contains(" 0c 00 |", enter);
            run.WaitFor(Info + "Coin/Num", "Num/3  sprite=2");               // the exchange's coins
            Assert.Equal("0002500", Slots2Steps.Digits(run, Info + "Coin/Num"));
            Assert.Equal("00345", Slots2Steps.Digits(run, Info + "Cycle/Num"));   // DoInto's cycles
            Assert.Equal("012", Slots2Steps.Digits(run, Info + "BB/Num"));         // and its BB count

            run.Do("click " + Slot + "Panel_MowCowSlot/UI/N03");              // bet
            run.Do("wait 0.6");
            run.Do("click " + Slot + "Panel_MowCowSlot/UI/N03");              // start
            Slots2Steps.Sent(run, "42-5");
            Slots2Steps.Sent(run, "42-6");
            foreach (string bar in new[] { "Bar1", "Bar2", "Bar3" })         // each reel stops on a tap
            {
                run.Do("wait 1");                                    // the slot takes a tap each half second
                run.Do("click " + Slot + "Item_MowCowSlot/" + bar);
            }
            // Num/6 is the last of the seven digits, the 8 of 0002498, so the wait ends once that
            // digit shows 8.
            run.WaitFor(Info + "Coin/Num", "Num/6  sprite=8");               // the result's coins
            Assert.Equal("0002498", Slots2Steps.Digits(run, Info + "Coin/Num"));
            // The single spin moves the cycle count from 345 to 346.
            Assert.Equal("00346", Slots2Steps.Digits(run, Info + "Cycle/Num"));

            string clearing = Slots2Steps.Leave(run, Slot + "Panel_SlotExit/Button_Back", "42-4");
            Assert.Contains("Label_Money  label=\"1 -> 18(+27)\"", clearing);
        }
    }
}
