using Xunit;

[Collection("Player")]
public class SkySonSlotTests
{
    const string Slot = GameRun.Main + "UI_SkySonSlot/";
    const string Info = Slot + "Panel_SkySonSlot/InfoContainer/SlotInfo/";

    [Fact]
    public void SkySonEntersFromTheLobbyBetsSpinsStopsEachReelShowsTheServersResultAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/skyson.txt"))
        {
            Slots2Steps.EnterTable(run, "0004", "5");
            string enter = Slots2Steps.Sent(run, "14-5");                     // game, room, table 5
            Assert.Contains("(5 bytes): 7a ", enter);
            Assert.Contains(" 05 00 |", enter);
            run.WaitFor(Info + "Coin/Num", "sprite=9");                      // the exchange's coins
            Assert.Contains("Cycle/Num  sprite=3", run.Player.Run("screen " + Info + "Cycle"));   // DoInto's cycles

            run.Do("click " + Slot + "Panel_SkySonSlot/UI/TG09");              // bet
            run.Do("wait 0.6");
            run.Do("click " + Slot + "Panel_SkySonSlot/UI/TG09");              // start
            Slots2Steps.Sent(run, "36-5");
            Slots2Steps.Sent(run, "36-6");
            foreach (string bar in new[] { "Bar1", "Bar2", "Bar3" })         // each reel stops on a tap
            {
                run.Do("wait 1");                                    // the slot takes a tap each half second
                run.Do("click " + Slot + "Item_SkySonSlot/" + bar);
            }
            run.WaitFor(Info + "Coin/Num", "sprite=7");                      // the result's coins
            Assert.Contains("Cycle/Num  sprite=4", run.Player.Run("screen " + Info + "Cycle"));

            string clearing = Slots2Steps.Leave(run, Slot + "Panel_SlotExit/Button_Back", "36-4");
            Assert.Contains("Label_Money  label=\"1 -> 18(+27)\"", clearing);
        }
    }
}
