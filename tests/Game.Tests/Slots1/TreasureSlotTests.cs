using Xunit;

[Collection("Player")]
public class TreasureSlotTests
{
    const string Slot = SlotRun.Main + "UI_TreasureSlot/Panel_TreasureSlot/";
    const string Board = Slot + "UI_GOLD/UI_01/01/";

    // Lobby -> room select -> table 7 -> coin exchange -> one bet on the board and a spin, whose
    // chips and prize money the server sent are shown -> the win collected -> leave to the lobby.
    [Fact]
    public void EntersATableBetsSpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new SlotRun("treasure.txt"))
        {
            run.EnterFirstTable("7");
            run.ExchangeCoins(Slot + "InfoContainer/SlotInfo/Coin/Num", "9");

            run.Click(Board + "Button_02/01");
            Assert.Contains("sprite=1", run.Screen(Slot + "InfoContainer/SlotInfo/BetPoint/Num"));
            run.Click(Board + "Button_01/STAR");
            run.WaitFor(Slot + "InfoContainer/SlotInfo/GetPoint/Num", "sprite=4");
            Assert.Contains("sprite=8", run.Screen(Slot + "InfoContainer/SlotInfo/Coin/Num"));
            Assert.Contains("<- 26-5 serial 9 (9 bytes): 01 00 00 00 00 00 00 00 00", run.Log);

            // Once the reels have stopped, the start button collects the win (the prize money counts
            // down at once); a tap after that would spin again.
            for (int i = 0; i < 20 && run.Screen(Slot + "InfoContainer/SlotInfo/GetPoint/Num").Contains("sprite=4"); i++)
            {
                run.Click(Board + "Button_01/STAR");
                run.Run.Do("wait 0.5");
            }
            run.Run.WaitForLog("<- 26-12 ");

            run.Leave("UI_TreasureSlot", "26-4");
        }
    }
}
