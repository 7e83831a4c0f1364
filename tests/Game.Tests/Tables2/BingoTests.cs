/*
 * Drives the player through a bingo round. It enters the room list, confirms room 012 and checks
 * the table counters. Then it buys one card and checks the card, marked cells and prize the
 * server's draw produces, before quitting back to the lobby.
 */
using Xunit;

[Collection("Player")]
public class BingoTests
{
    const string Select = "UI_Root/Item_Root/BoxCamera/UI_BingoSelect/Panel_BingoSelect/Panel_Main/";
    const string Bingo = "UI_Root/Item_Root/MainCamera/UI_Bingo/Panel_Bingo/BingoContainer/";

    [Fact]
    public void BingoBuysACardAndShowsTheServersDraw()
    {
        using (var run = new Tables2Run())
        {
            run.Login();
            // Enter taps list entry 0002 until slot 01 shows table 012; bingodata.unity3d is the
            // download's last file.
            string rooms = run.Enter(Tables2Run.GameList + "/0002", "Bingo/UIs/Panels/bingodata.unity3d", Select + "Panel_List/Item/Slot01", "TableID  label=\"012\"");
            Assert.Contains("Money  label=\"100\"", rooms);
            run.Click(Select + "Panel_List/Item/Slot01");
            // Picking a room first asks for confirmation in a box naming it.
            run.WaitFor(Tables2Run.Box + "UI_HaveBtnMsg", "Room 012");
            run.Click(Tables2Run.Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(Bingo + "Money/Value", "label=\"5000\"");
            // The counters: the table number, the prize pool (8000) and the buying countdown (25 s left).
            const string Counters = "UI_Root/Item_Root/MainCamera/UI_Bingo/Panel_Bingo/InfoContainer/UI_N/N_02/";
            Assert.Equal("012", Slots2Steps.Digits(run.Run, Counters + "01/TableID"));
            Assert.Equal("0008000", Slots2Steps.Digits(run.Run, Counters + "04"));
            run.WaitFor(Bingo + "Buy_CountDown/Num", "Num/0  sprite=UI_B_N1_2\n");

            // One card (100 coins): the server's card 1 (numbers 1-25 from the game's card table),
            // balls 1-5 (the card's first column) and the winner's card, name and prize (640).
            run.Click(Bingo + "Main/UI_02/02/1");
            // The buy confirmation states the price and the card count before anything is sent.
            run.WaitFor(Tables2Run.Box + "UI_QuitTip", "100 coins for 1 cards?");
            run.Click(Tables2Run.Box + "UI_QuitTip/Panel_MessageBox/Button_Confirm");
            // The winner's name appears only once the draw has finished, so the checks below see
            // the whole round.
            run.WaitFor(Bingo + "UI_03/01/02/Name/Label", "label=\"Tester\"");
            // The one-byte body 01 is the card count.
            Assert.Matches(@"<- 30-2 serial \d+ \(1 bytes\): 01", run.Log);
            // 4900 is the 5000 shown on entry less the card's 100.
            Assert.Contains("label=\"4900\"", run.Screen(Bingo + "Money/Value"));
            string card = run.Screen(Bingo + "Main/UI_01/Table01/Bingo");
            // Cell 06 holding 2 means numbers run down the columns. Cells 01, 06, 11, 16 and 21
            // then hold the drawn balls 1-5 and carry a mark, while cell 02 (holding 6) does not.
            Assert.Contains("Bingo/06/N  label=\"2\"", card);
            foreach (string cell in new[] { "01", "06", "11", "16", "21" })
                Assert.Contains("Bingo/" + cell + "/R  sprite=", card);
            Assert.DoesNotContain("Bingo/02/R ", card);
            Assert.Equal("0000640", Slots2Steps.Digits(run.Run, Bingo + "GetMoneyArt/Number"));

            // Quitting sends 30-10 and removes UI_Bingo from the main camera.
            run.Click("UI_Root/Item_Root/MainCamera/UI_Bingo/Panel_Bingo/InfoContainer/Button_Quit");
            run.Run.WaitForLog("<- 30-10 ");
            run.WaitGone(Tables2Run.Main, "UI_Bingo");
        }
    }
}
