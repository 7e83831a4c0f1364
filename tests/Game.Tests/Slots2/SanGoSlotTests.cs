using Xunit;

[Collection("Player")]
public class SanGoSlotTests
{
    const string Slot = GameRun.Main + "UI_SanGoSlot/";
    const string Info = Slot + "Panel_SanGoSlot/InfoContainer/SlotInfo/";

    [Fact]
    public void SanGoEntersFromTheLobbySpinsOnceShowsTheServersResultAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/sango.txt"))
        {
            string select = Slots2Steps.EnterTable(run, "0000", "12");
            Assert.Contains("Button_Rate1/Label  label=\"10:1\"", select);
            string enter = Slots2Steps.Sent(run, "14-5");                     // game, room, table 12
            Assert.Contains("(5 bytes): 77 ", enter);
            Assert.Contains(" 0c 00 |", enter);

            run.WaitFor(Info + "Coin/Num", "Num/5  sprite=2");               // the exchange's coins
            Assert.Equal("0000025", Slots2Steps.Digits(run, Info + "Coin/Num"));
            Assert.Equal("012", Slots2Steps.Digits(run, Info + "ID/TableID"));
            Assert.Equal("18", Slots2Steps.Digits(run, Info + "BetPoint/Num"));
            Assert.Equal("01234", Slots2Steps.Digits(run, Info + "TotalCycle1/Num"));
            Assert.Contains("label=\"10:1\"", run.Player.Run("screen " + Info + "Auth"));

            run.Do("click " + Slot + "Panel_SanGoSlot/Texture/BUTTON_3");    // spin: the bet is taken
            Assert.Contains("(1 bytes): 02 |", Slots2Steps.Sent(run, "28-5"));   // bet multiple 2
            Slots2Steps.Sent(run, "28-6");
            run.Do("click " + Slot + "Panel_SanGoSlot/Texture/BUTTON_2");    // stop the wheels
            run.WaitFor(Info + "Coin/Num", "Num/5  sprite=1");               // the result's money
            // The win's record (14-20) is kept; once no more come for a while, the slot's info button
            // points at it (TSlotMgr.SetRecordData -> OUISettingInfo.SetGuideLottery).
            Assert.DoesNotContain("Button_Info/Dot", run.Player.Run("screen " + Info + "Button_Info"));
            run.WaitFor(Info + "Button_Info", "Button_Info/Dot");
            Assert.Equal("0000017", Slots2Steps.Digits(run, Info + "Coin/Num"));
            Assert.Equal("01235", Slots2Steps.Digits(run, Info + "TotalCycle1/Num"));

            string clearing = Slots2Steps.Leave(run, Slot + "Panel_SlotExit/Button_Back", "28-4");
            Assert.Contains("Label_LV  label=\"+4\"", clearing);
            Assert.Contains("Label_Money  label=\"1 -> 18(+27)\"", clearing);
        }
    }

    [Fact]
    public void SanGoAutoPlaySpinsByItselfWithQuickStopStopsWhenTheCoinsRunOutAndGoesOnAfterTheExchange()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/sango.txt"))
        {
            Slots2Steps.EnterTable(run, "0000", "12");
            run.WaitFor(Info + "Coin/Num", "Num/5  sprite=2");
            run.Do("click " + Slot + "Panel_SanGoSlot/Texture/BUTTON_4");    // auto-play settings
            string auto = GameRun.Box + "UI_SlotAuto/Panel_SlotAuto/";
            run.WaitFor(auto + "Button_Turnnum/Item_Input/Input", "input=\"10\"");
            run.Do("click " + auto + "Button_QuickStop");
            Assert.Contains("sprite=check", run.Player.Run("screen " + auto + "Button_QuickStop/Background"));
            run.Do("click " + auto + "Button_Confirm");

            // No spin or stop button is touched: the slot spins, stops its wheels and shows the result.
            Assert.Contains("(1 bytes): 02 |", Slots2Steps.Sent(run, "28-5"));
            run.WaitFor(Info + "Coin/Num", "Num/5  sprite=1");
            // 17 coins do not pay the next 18: auto-play stops and offers the exchange, whose reply
            // (25 coins) sets auto-play going again.
            run.WaitFor(GameRun.Box + "UI_OneBtnMsg", "Button_Confirm");
            run.Do("click " + GameRun.Box + "UI_OneBtnMsg/Panel_MessageBox/Button_Confirm");
            for (int i = 0; i < 25 && run.ServerLog.Split("<- 28-5 ").Length < 3; i++)
                run.Do("wait 0.2");
            Assert.Equal(3, run.ServerLog.Split("<- 28-5 ").Length);
            Assert.Equal(2, run.ServerLog.Split("<- 28-7 ").Length - 1);
        }
    }
}
