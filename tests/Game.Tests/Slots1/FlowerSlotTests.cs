using Xunit;

[Collection("Player")]
public class FlowerSlotTests
{
    const string Slot = SlotRun.Main + "UI_FlowerSlot/";
    const string Info = Slot + "Panel_FlowerSlot/InfoContainer/SlotInfo/";
    const string Numbers = Slot + "Panel_FlowerSlot/UI/F_numeral/";
    const string Records = SlotRun.Box + "UI_SlotDataInfo/Panel_SlotDataInfo/PrizeRecord/PrizeContent/Container/";

    // Lobby -> room select (the table's counters and records) -> table 12 -> coin exchange -> bet, start,
    // stop each reel: the reels settle on the server's prize (a melon line), its payout shows and the
    // chips count to the server's -> the win's record in the slot's info -> leave to the lobby.
    [Fact]
    public void EntersATableSpinsStopsEachReelShowsTheServersResultAndItsRecordAndLeaves()
    {
        using (var run = new SlotRun("flower.txt"))
        {
            string select = run.EnterFirstTable("12");
            Assert.Contains("Value2/Value  label=\"37\"", select);                // cycles, BB, RB
            Assert.Contains("Value3/Value  label=\"12\"", select);
            Assert.Contains("Value4/Value  label=\"15\"", select);
            // The newest record first (kind 1 after 250 rounds: three bars, green), then the older one.
            Assert.Contains("SlotData/RecordList/001/2\n", select);
            Assert.DoesNotContain("SlotData/RecordList/001/3\n", select);
            Assert.Contains("SlotData/RecordList/RecordBG/001  sprite=Record_G", select);
            Assert.Contains("SlotData/RecordList/002/1\n", select);
            Assert.DoesNotContain("SlotData/RecordList/002/2\n", select);
            Assert.Contains("SlotData/RecordList/RecordBG/002  sprite=Record_R", select);
            run.ExchangeCoins(Info + "Coin/Num", "4");
            Assert.Equal("0004500", run.Digits(Info + "Coin/Num"));
            Assert.Equal("012", run.Digits(Info + "ID/TableID"));
            Assert.Equal("00037", run.Digits(Info + "Cycle/Num"));               // DoInto's cycles

            run.Click(Slot + "Panel_FlowerSlot/UI/F05");                          // bet
            Assert.Equal("003", run.Digits(Numbers + "CREDIT"));
            run.Run.Do("wait 0.6");                                               // a tap each half second
            run.Click(Slot + "Panel_FlowerSlot/UI/F05");                          // start: 24-5, then 24-6
            run.Run.WaitForLog("-> 24-6:");
            run.Run.Do("wait 1");                                                 // the start blocks taps for 1 s
            foreach (string bar in new[] { "Bar1", "Bar2", "Bar3" })
            {
                run.Click(Slot + "Item_FlowerSlot/" + bar);
                run.Run.Do("wait 0.6");
            }
            run.WaitFor(Numbers + "HIT", "HIT/0  sprite=1");                       // the server's payout
            Assert.Equal("150", run.Digits(Numbers + "HIT"));
            run.WaitFor(Info + "Coin/Num", "Num/4  sprite=6");
            Assert.Equal("0004647", run.Digits(Info + "Coin/Num"));
            Assert.Equal("00038", run.Digits(Info + "Cycle/Num"));
            // The reels' own reading agreed with the server's prize: no mismatch box.
            Assert.StartsWith("no such object", run.Screen(SlotRun.Box + "UI_Msg"));

            // The win's record (14-20): once it settles the info button points at it; the settings
            // box's info shows it, the only row of the list.
            run.WaitFor(Info + "Button_Info", "Button_Info/Dot");
            run.Click(Info + "Button_Info");
            run.WaitFor(SlotRun.Box + "UI_SlotSetting", "Button_Info");
            run.Click(SlotRun.Box + "UI_SlotSetting/Panel_SlotSetting/Button_Info");
            string records = run.WaitFor(Records, "Machine  label=\"01-012\"");
            Assert.Contains("0000/Date  label=\"01/01 12:00\"", records);
            Assert.Contains("0000/Money  label=\"150\"", records);
            run.Click(SlotRun.Box + "UI_SlotDataInfo/Panel_SlotDataInfo/Button_Close");

            run.Leave("UI_FlowerSlot", "24-4");
        }
    }
}
