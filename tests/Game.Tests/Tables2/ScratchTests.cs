using Xunit;

[Collection("Player")]
public class ScratchTests
{
    const string Scratch = "UI_Root/Item_Root/MainCamera/UI_Scratch/Panel_Scratch/";
    const string Select = "UI_Root/Item_Root/BoxCamera/UI_ScratchSelect/Panel_ScratchSelect/Panel_Main/";

    [Fact]
    public void ScratchBuysTheServersCardAndRevealsIt()
    {
        using (var run = new Tables2Run())
        {
            run.Login();
            run.Enter(Tables2Run.GameList + "/0003", "Scratch/UIs/Effects/effect_coin.unity3d", Select + "Panel_List/0/01", "sprite=Scratch1");

            // The card on sale (type 1, number 3, 100 coins): bought, the server's card shows its
            // number, its three numbers with their prizes and the number to beat.
            run.Click(Select + "Panel_List/0/01");
            run.WaitFor(Tables2Run.Box + "UI_BuyMsg", "Button_Confirm");
            run.Click(Tables2Run.Box + "UI_BuyMsg/Panel_BuyMessage/Button_Confirm");
            string card = run.WaitFor(Scratch + "InfoContainer/GameUnit", "Number  label=\"123456\"");
            Assert.Matches(@"<- 25-2 serial \d+ \(4 bytes\): 01 00 03 00", run.Log);
            Assert.Contains("CardPrice  label=\"$100\"", card);
            Assert.Contains("PlayOne/0/Number  label=\"7\"", card);
            Assert.Contains("PlayOne/0/Money  label=\"$750\"", card);
            Assert.Contains("PlayOne/2/Money  label=\"$50\"", card);
            Assert.Contains("PlayOne/3/Number  label=\"5\"", card);
            Assert.DoesNotContain("BonusMoney/Title", run.Screen(Scratch + "InfoContainer/BonusMoney"));

            // Revealed: the win (the card's 750) counts up on its 7 digits and the reveal goes to the server.
            run.Click(Scratch + "ButtonContainer/BtnMgr/Duijiang");
            run.WaitFor(Scratch + "InfoContainer/BonusMoney", "BonusMoney/Title");
            Assert.DoesNotContain("Title2", run.Screen(Scratch + "InfoContainer/BonusMoney"));
            run.WaitFor(Scratch, "BtnMgr/Next");
            Slots2Steps.WaitForDigits(run.Run, Scratch + "InfoContainer/BonusMoney/Number", "0000750");
            run.Run.WaitForLog("<- 25-3 ");

            run.Click(Scratch + "ButtonContainer/EixtButton");
            run.WaitGone(Tables2Run.Main, "UI_Scratch");
        }
    }
}
