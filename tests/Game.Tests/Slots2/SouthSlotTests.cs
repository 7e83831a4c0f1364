/*
 * Drives the South slot against the script server: enters table 12 from lobby tile 0001, taps N03
 * once to bet and again to start, stops the three reels by tapping them and leaves through the
 * quit prompt. The coins go from 0002500 to 0002499 and the cycles from 00345 to 00346.
 */
using Xunit;

[Collection("Player")]
public class SouthSlotTests
{
    const string Slot = GameRun.Main + "UI_SouthSlot/";
    const string Info = Slot + "Panel_SouthSlot/InfoContainer/SlotInfo/";

    [Fact]
    public void SouthEntersFromTheLobbyBetsSpinsStopsEachReelShowsTheServersResultAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/south.txt"))
        {
            Slots2Steps.EnterTable(run, "0001", "12");
            string enter = Slots2Steps.Sent(run, "14-5");                     // game, room, table 12
            Assert.Contains("(5 bytes): 76 ", enter);
            // The table number is sent as two little-endian bytes, 0c 00 for 12, ending the logged
            // bytes before the bar.
            Assert.Contains(" 0c 00 |", enter);
            // Num/3 is the fourth digit of 0002500, so the wait ends once the 2 shows.
            run.WaitFor(Info + "Coin/Num", "Num/3  sprite=2");               // the exchange's coins
            Assert.Equal("0002500", Slots2Steps.Digits(run, Info + "Coin/Num"));
            Assert.Equal("00345", Slots2Steps.Digits(run, Info + "Cycle/Num"));   // DoInto's cycles
            Assert.Equal("012", Slots2Steps.Digits(run, Info + "BB/Num"));         // and its BB count

            run.Do("click " + Slot + "Panel_SouthSlot/UI/N03");              // bet
            run.Do("wait 0.6");
            run.Do("click " + Slot + "Panel_SouthSlot/UI/N03");              // start
            Slots2Steps.Sent(run, "32-5");
            Slots2Steps.Sent(run, "32-6");
            foreach (string bar in new[] { "Bar1", "Bar2", "Bar3" })         // each reel stops on a tap
            {
                run.Do("wait 1");                                    // the slot takes a tap each half second
                run.Do("click " + Slot + "Item_SouthSlot/" + bar);
            }
            // Num/6 is the last digit of 0002499, so the wait ends when the counter reads 9 there.
            run.WaitFor(Info + "Coin/Num", "Num/6  sprite=9");               // the result's coins
            Assert.Equal("0002499", Slots2Steps.Digits(run, Info + "Coin/Num"));
            Assert.Equal("00346", Slots2Steps.Digits(run, Info + "Cycle/Num"));

            string clearing = Slots2Steps.Leave(run, Slot + "Panel_SlotExit/Button_Back", "32-4");
            Assert.Contains("Label_Money  label=\"1 -> 18(+27)\"", clearing);
        }
    }
}
