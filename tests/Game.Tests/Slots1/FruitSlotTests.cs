using Xunit;

[Collection("Player")]
public class FruitSlotTests
{
    const string Slot = SlotRun.Main + "UI_FruitSlot/Panel_FruitSlot/";
    const string Info = Slot + "InfoContainer/SlotInfo/";

    // Lobby -> room select -> table 7 -> the welcome box's coin exchange (5000 chips) -> one spin of 80,
    // whose nine symbols and win of 450 the server sent are shown -> leave to the lobby.
    [Fact]
    public void EntersATableSpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new SlotRun("fruit.txt"))
        {
            string select = run.EnterFirstTable("7");
            // The rooms: the player's own highlighted, a room above the player's level showing its level.
            Assert.Contains("Button_Rate1  sprite=Button_Rate1", select);
            Assert.Contains("Button_Rate1/Label  label=\"10:1\"", select);
            Assert.Contains("Button_Rate2  sprite=Button_Rate2", select);
            Assert.Contains("Button_Rate2/Label_Level  label=\"Lv.5\"", select);
            Assert.Contains("Info/Value2/Value  label=\"36\"", select);

            run.ExchangeCoins(Info + "Coin/Num", "5");
            Assert.Equal("0005000", run.Digits(Info + "Coin/Num"));
            Assert.Equal("007", run.Digits(Info + "ID/TableID"));
            Assert.Equal("0080", run.Digits(Info + "Bet/Num"));
            Assert.Equal("0052000", run.Digits(Info + "BellPrize/Num"));

            run.Click(Slot + "SlotContainer/Button_Start");
            string screen = run.WaitFor(Slot + "SlotContainer", "Wheel8  sprite=Fruit_07");
            Assert.Contains("Wheel0  sprite=Fruit_03", screen);
            Assert.Contains("Wheel4  sprite=Fruit_02", screen);
            run.WaitForDigits(Info + "Get/Num", "0000450");
            run.WaitForDigits(Info + "Coin/Num", "0005370");
            Assert.Equal("01251", run.Digits(Info + "TotalCycle1/Num"));
            Assert.Contains("<- 16-5 serial 9 (1 bytes): 0a", run.Log.ToString());

            run.Leave("UI_FruitSlot", "16-4");
        }
    }

    // Auto play: the auto button's settings with a limit of two spins; the slot spins by itself
    // until the limit, then stops and shows the settings again.
    [Fact]
    public void AutoPlayRunsTheChosenNumberOfSpinsThenStops()
    {
        using (var run = new SlotRun("fruit.txt"))
        {
            run.EnterFirstTable("7");
            run.ExchangeCoins(Info + "Coin/Num", "5");

            const string Auto = SlotRun.Box + "UI_SlotAuto/Panel_SlotAuto/";
            run.Click(Slot + "InfoContainer/Button_Auto");
            run.WaitFor(Auto, "Button_Confirm");
            run.Click(Auto + "Button_Turnnum");
            run.Run.Do("type " + Auto + "Button_Turnnum/Item_Input/Input 2");
            run.Click(Auto + "Button_Confirm");

            run.WaitFor(SlotRun.Box + "UI_SlotAuto", "Button_Confirm");
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(run.Log, "<- 16-5 ").Count);
            Assert.Contains("Wheel8  sprite=Fruit_07", run.Screen(Slot + "SlotContainer/Wheel8"));
        }
    }

    // The select screen's filter button steps through the kinds, its label naming each; table 7 (status 0)
    // is listed under the first kind and all tables only.
    [Fact]
    public void TheFilterButtonNamesEachKindAndListsTheMatchingTables()
    {
        using (var run = new SlotRun("fruit.txt"))
        {
            Slots2Steps.OpenSelect(run.Run, "0000", "7");
            const string Kind = Slots2Steps.Select + "Panel_Popup/Button_Kind";
            foreach (var (tLabel, tListed) in new[] { ("Total 0-50", true), ("Total 50-100", false), ("Total 100 or more", false), ("All tables", true) })
            {
                run.Click(Kind);
                Assert.Contains("label=\"" + tLabel + "\"", run.Screen(Kind + "/Label"));
                Assert.Equal(tListed, run.Screen(Slots2Steps.Select + "Panel_List").Contains("0000/0/Number  label=\"7\""));
            }
        }
    }

    // A table the server refuses for too little cash: the message shows, the select screen closes
    // and no slot opens.
    [Fact]
    public void ATableRefusedForTooLittleCashClosesTheSelectScreen()
    {
        using (var run = new SlotRun("fruit_nocash.txt"))
        {
            run.EnterFirstTable("7");
            run.WaitFor(SlotRun.Box + "UI_Msg/Panel_MessageBox/Text", "Not enough tokens to sit at this table.");
            string screen = run.Screen("UI_Root");
            Assert.DoesNotContain("UI_Select", screen);
            Assert.DoesNotContain("UI_FruitSlot", screen);
        }
    }
}
