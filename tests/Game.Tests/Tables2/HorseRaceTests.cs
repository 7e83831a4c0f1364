using Xunit;

[Collection("Player")]
public class HorseRaceTests
{
    const string Rooms = Tables2Run.Main + "UI_SelectRoom/Panel_SelectRoom/RoomList/";
    const string Race = Tables2Run.Main + "UI_HorseRace/Panel_HorseRace/";
    const string Board = Race + "UI_01/A01/01/";

    [Fact]
    public void HorseRacePicksARoomBetsOnAHorseGetsTheServersResultAndLeaves()
    {
        using (var run = new Tables2Run("horserace.txt"))
        {
            run.Login();
            // Both rooms of the server's list (the second read right only when the first's top bet and
            // most coin a bet are read too).
            string rooms = run.Enter(Tables2Run.GameList + "/0000", "HorseRace/UIs/horsedata.unity3d", Rooms, "label=\"准入:10000\"");
            Assert.Contains("label=\"准入:1000\"", rooms);
            Assert.Contains("label=\"底注:1000\"", rooms);

            // Room kind 1: the race screen with the server's horses (named from the horsedata table) and rates.
            run.Click(Rooms + "Item(Clone)");
            run.WaitFor(Board + "NameContainer/Horse0/Name", "label=\"Red Hare\"");
            Assert.Matches(@"<- 40-1 serial \d+ \(1 bytes\): 01 ", run.Log);
            string board = run.Screen(Board + "E01");
            Assert.Contains("B01/W02  label=\"2.5\"", board);
            Assert.Contains("B08/W02  label=\"11.0\"", board);
            Assert.Contains("label=\"Jade Dragon\"", run.Screen(Board + "NameContainer/Horse5"));
            // The jackpot the server sent (1250000) counts up on its 7 digits, for a second.
            run.WaitFor(Board + "E03/Num", "Num/0  sprite=UIH_N4_1\n");
            run.Run.Do("wait 1");
            string jackpot = run.Screen(Board + "E03/Num");
            Assert.Contains("Num/1  sprite=UIH_N4_2\n", jackpot);
            Assert.Contains("Num/2  sprite=UIH_N4_5\n", jackpot);

            // 100 (the lowest chip) on horse 1: seat 2, table 1, one bet, bet 1, 100. The server's round: the
            // race runs and its replay shows (UI_08), horse 1 wins (250), the coin counts up to its 5150, the
            // record shows the finish and the rates.
            run.WaitFor(Board + "E02", "E02/01  sprite=UIH_N4_");
            run.Click(Board + "E01/B01");
            run.WaitFor(Tables2Run.Main + "UI_HorseRace", Race + "UI_08\n");
            run.WaitFor(Race + "PlayerInfoContainer/Money/MoneyValue", "label=\"5150\"");
            Assert.Matches(@"<- 40-4 serial \d+ \(6 bytes\): 02 01 01 01 64 00 ", run.Log);
            run.Click(Race + "UI_01/A01/06/F02");
            string record = run.WaitFor(Race + "UI_01/A01/02/G02", "H01/2-01  sprite=UIH_N2_1");
            Assert.Contains("H01/2-02  sprite=UIH_N3_3", record);
            Assert.Contains("H01/3-03  sprite=UIH_N2_5", record);
            Assert.Contains("H01/4-03  sprite=UIH_N3_0", record);
            Assert.DoesNotContain("G02/H02", record);

            // The round over, the player may leave: back to the lobby.
            run.Click(Race + "PlayerInfoContainer/Button_Features");
            run.WaitFor(Tables2Run.Box + "UI_InGameSelect", "Button_Exit");
            run.Click(Tables2Run.Box + "UI_InGameSelect/Panel_InGameSelect/Button_Exit");
            run.WaitFor(Tables2Run.GameList, "texture=Game_Horse");
            Assert.Matches(@"<- 40-8 serial \d+ \(2 bytes\): 02 01 ", run.Log);
            run.WaitGone(Tables2Run.Main, "UI_HorseRace");
            Assert.DoesNotContain("disconnected", run.Log);  // every 40-x request had its own answer (no 5 s timeout)
        }
    }
}
