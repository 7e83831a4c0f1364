using Xunit;

[Collection("Player")]
public class TreasureSlotTests
{
    const string Slot = SlotRun.Main + "UI_TreasureSlot/Panel_TreasureSlot/";
    const string Board = Slot + "UI_GOLD/UI_01/01/";
    const string Info = Slot + "InfoContainer/SlotInfo/";

    // Lobby -> room select -> table 12 -> coin exchange (5000 chips) -> bets of 10 on the board (one on
    // each square, another on the first) and a spin, whose chips and prize money of 450 the server
    // sent are shown -> the win collected -> leave to the lobby.
    [Fact]
    public void EntersATableBetsSpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new SlotRun("treasure.txt"))
        {
            run.EnterFirstTable("12");
            run.ExchangeCoins(Info + "Coin/Num", "5");
            Assert.Equal("012", run.Digits(Info + "ID/TableID"));

            run.Click(Board + "Button_01/ALL");
            run.Click(Board + "Button_02/01");
            Assert.Equal("10", run.Digits(Info + "BetPoint/Num"));
            run.Click(Board + "Button_01/STAR");
            run.WaitForDigits(Info + "GetPoint/Num", "0000450");
            Assert.Equal("0004990", run.Digits(Info + "Coin/Num"));
            Assert.Contains("<- 26-5 serial 9 (9 bytes): 02 01 01 01 01 01 01 01 01", run.Log);

            // Once the reels have stopped, the start button collects the win (the prize money counts
            // down at once); a tap after that would spin again.
            for (int i = 0; i < 20 && run.Digits(Info + "GetPoint/Num") == "0000450"; i++)
            {
                run.Click(Board + "Button_01/STAR");
                run.Run.Do("wait 0.5");
            }
            run.Run.WaitForLog("<- 26-12 ");

            run.Leave("UI_TreasureSlot", "26-4");
        }
    }
}
