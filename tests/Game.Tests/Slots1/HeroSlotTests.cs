using Xunit;

[Collection("Player")]
public class HeroSlotTests
{
    const string Slot = SlotRun.Main + "UI_HeroSlot/";
    const string Info = Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/";

    // Lobby -> the download prompt -> room select -> table 12 -> coin exchange -> bet, start and a
    // tap on each reel, whose chips and cycles the server sent are shown -> the round ends with its
    // movie -> leave to the lobby.
    [Fact]
    public void HeroEntersATableSpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new SlotRun("hero.txt"))
        {
            // The Hero tile asks before it downloads the game.
            run.Click(SlotRun.GameList + "0000");
            run.WaitFor(SlotRun.Box + "UI_Download", "Button_Confirm");
            run.Click(SlotRun.Box + "UI_Download/Panel_MessageBox/Button_Confirm");
            run.Run.Do("wait 2");
            run.EnterFirstTable("12");
            run.ExchangeCoins(Info + "Coin/Num", "4");
            Assert.Equal("0004500", run.Digits(Info + "Coin/Num"));
            Assert.Equal("012", run.Digits(Info + "ID/TableID"));
            Assert.Contains("Value  label=\"10:100\"", run.Screen(Info + "Auth"));     // room 1: rate per 100

            // A tap on a reel bets, the next starts (a tap a half second), then each reel stops on its own tap.
            run.Click(Slot + "Item_HeroSlot/Bar1");
            run.Run.Do("wait 0.6");
            run.Click(Slot + "Item_HeroSlot/Bar1");
            foreach (string bar in new[] { "Bar1", "Bar2", "Bar3" })
            {
                run.Run.Do("wait 0.6");
                run.Click(Slot + "Item_HeroSlot/" + bar);
            }
            run.WaitFor(Info + "Coin/Num", "Num/4  sprite=6");                          // the result's chips
            Assert.Equal("0004647", run.Digits(Info + "Coin/Num"));
            Assert.Contains("<- 37-5 serial 9 (0 bytes)", run.Log);
            Assert.Contains("<- 37-6 serial 10 (1 bytes): 00", run.Log);                 // the reels show no prize
            Assert.Equal("00038", run.Digits(Info + "Cycle/Num"));                       // 37 + this spin
            Assert.Equal("01257", run.Digits(Info + "TotalCycle/Num"));

            // The round ends a second after its last clip has started; only then may the player leave.
            run.Run.Do("wait 2");
            run.Leave("UI_HeroSlot", "37-4", "Panel_HeroSlot/InfoContainer/Button_Quit");
        }
    }
}
