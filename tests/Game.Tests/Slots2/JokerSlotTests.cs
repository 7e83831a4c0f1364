using Xunit;

[Collection("Player")]
public class JokerSlotTests
{
    const string Slot = GameRun.Main + "UI_JokerSlot/";
    const string Info = Slot + "Panel_JokerSlot/InfoContainer/SlotInfo/";

    [Fact]
    public void JokerEntersFromTheLobbyBetsSpinsStopsEachReelShowsTheServersResultAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/joker.txt"))
        {
            string select = Slots2Steps.EnterTable(run, "0002", "12");
            // The table's counters from its TJokerInfo: cycles, BB, RB.
            Assert.Contains("Value2/Value  label=\"3\"", select);
            Assert.Contains("Value3/Value  label=\"2\"", select);
            Assert.Contains("Value4/Value  label=\"1\"", select);
            // The table's records: the round in progress (3: one bar), then its newest prize (kind 1 after
            // 250 rounds: three bars, the green mark).
            Assert.Contains("SlotData/RecordList/000/0\n", select);
            Assert.DoesNotContain("SlotData/RecordList/000/1\n", select);
            Assert.Contains("SlotData/RecordList/001/2\n", select);
            Assert.DoesNotContain("SlotData/RecordList/001/3\n", select);
            Assert.Contains("SlotData/RecordList/RecordBG/001  sprite=Record_G", select);
            string enter = Slots2Steps.Sent(run, "14-5");                     // game, room, table 12
            Assert.Contains("(5 bytes): 78 ", enter);
            Assert.Contains(" 0c 00 |", enter);
            run.WaitFor(Info + "Coin/Num", "Num/3  sprite=2");               // the exchange's coins
            Assert.Equal("0002500", Slots2Steps.Digits(run, Info + "Coin/Num"));
            Assert.Equal("00345", Slots2Steps.Digits(run, Info + "Cycle/Num"));   // DoInto's cycles
            Assert.Equal("012", Slots2Steps.Digits(run, Info + "BB/Num"));         // and its BB count

            run.Do("click " + Slot + "Panel_JokerSlot/UI/N03");              // bet
            run.Do("wait 0.6");
            run.Do("click " + Slot + "Panel_JokerSlot/UI/N03");              // start
            Slots2Steps.Sent(run, "38-5");
            Slots2Steps.Sent(run, "38-6");
            foreach (string bar in new[] { "Bar1", "Bar2", "Bar3" })         // each reel stops on a tap
            {
                run.Do("wait 1");                                    // the slot takes a tap each half second
                run.Do("click " + Slot + "Item_JokerSlot/" + bar);
            }
            run.WaitFor(Info + "Coin/Num", "Num/6  sprite=8");               // the result's coins
            Assert.Equal("0002498", Slots2Steps.Digits(run, Info + "Coin/Num"));
            Assert.Equal("00346", Slots2Steps.Digits(run, Info + "Cycle/Num"));

            string clearing = Slots2Steps.Leave(run, Slot + "Panel_SlotExit/Button_Back", "38-4");
            Assert.Contains("Label_Money  label=\"1 -> 18(+27)\"", clearing);
        }
    }
}
