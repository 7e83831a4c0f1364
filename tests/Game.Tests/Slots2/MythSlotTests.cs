using Xunit;

[Collection("Player")]
public class MythSlotTests
{
    const string Slot = GameRun.Main + "UI_MythSlot/";
    const string Seat = Slot + "Panel_MythSlot/UI/Plear/Player/";
    const string Buttons = Slot + "Panel_MythSlot/InfoContainer/";

    [Fact]
    public void MythJoinsFromTheLobbyBetsSpinsHitsTheBossShowsTheServersResultAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/myth.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Slots2Steps.GameList + "0000");                // downloads the game
            run.Do("wait 1.5");
            run.Do("click " + Slots2Steps.GameList + "0000");                // joins a table at once (VIP 1)
            run.WaitFor(GameRun.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.Do("click " + GameRun.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(Slot + "Panel_MythSlot/UI/Plear/Hp", "Hp  value=0.8");   // the boss: 4000 of 5000
            Assert.Equal("005", Slots2Steps.Digits(run, Slot + "Panel_MythSlot/UI/Machine/TableID"));
            Assert.Equal("0200", Slots2Steps.Digits(run, Seat + "Bet"));
            Assert.Equal("0048200", Slots2Steps.Digits(run, Slot + "Panel_MythSlot/UI/NPlayer/02/N"));   // seat 2's points
            run.WaitFor(Seat + "Coin", "Coin/3  sprite=N2_1");                // the exchange's 1000 chips

            run.Do("click " + Buttons + "BUTTON_1");                         // bet up: 400
            Assert.Equal("0400", Slots2Steps.Digits(run, Seat + "Bet"));
            run.Do("wait 2.6");                                              // the boss's entrance (2.5 s at most)
            run.Do("click " + Buttons + "BUTTON_3");                         // spin
            Assert.Contains("(3 bytes): 05 01 02 |", Slots2Steps.Sent(run, "27-7"));   // table, seat, bet level
            Slots2Steps.Sent(run, "27-8");
            run.WaitFor(Seat + "Coin", "Coin/4  sprite=N2_3");                // the nine wheels stop, the prize is paid
            Assert.Equal("0001300", Slots2Steps.Digits(run, Seat + "Coin"));
            Assert.Equal("0000300", Slots2Steps.Digits(run, Seat + "Total"));   // the seat's points from its hit
            Assert.Equal("0003700", Slots2Steps.Digits(run, Slot + "Panel_MythSlot/UI/Plear/Hp/Hp_N1/Num"));
            Assert.Contains("Hp  value=0.74", run.Player.Run("screen " + Slot + "Panel_MythSlot/UI/Plear/Hp"));

            string clearing = Slots2Steps.Leave(run, Slot + "Panel_SlotExit/Button_Back", "27-2", "Button_Confirm");
            Assert.Contains("Label_Money  label=\"1 -> 100(+109)\"", clearing);
            Assert.DoesNotContain("disconnected", run.ServerLog);              // every request had its answer in time
        }
    }

    [Fact]
    public void MythSpinsAFreeGameWithFewerChipsThanTheBet()
    {
        using (var run = new GameRun("tests/Game.Tests/Slots2/myth_free.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Slots2Steps.GameList + "0000");                // downloads the game
            run.Do("wait 1.5");
            run.Do("click " + Slots2Steps.GameList + "0000");
            run.WaitFor(GameRun.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.Do("click " + GameRun.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(Seat + "Coin", "Coin/3  sprite=N2_1");                // the exchange's 1000 chips
            run.Do("wait 2.6");                                              // the boss's entrance
            run.Do("click " + Buttons + "BUTTON_3");                         // the spin that starts free games
            Slots2Steps.Sent(run, "27-8");
            Slots2Steps.WaitForDigits(run, Seat + "Coin", "0000100");          // 100 chips left
            run.Do("wait 10");                                               // the round ends
            run.Do("click " + Buttons + "BUTTON_3");                         // a free spin costs nothing
            run.Do("wait 1");
            Assert.Equal(2, run.ServerLog.Split("<- 27-7 serial").Length - 1);
        }
    }
}
