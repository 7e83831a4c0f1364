using Xunit;

// The top bar's money screens: recharge, insurance box, withdrawal.
[Collection("Player")]
public class BankTests
{
    const string Bottom = GameRun.Main + "UI_Common/Panel_TopBar/Container/Container_Bot/";

    [Fact]
    public void RechargeShowsTheAmountsOfThePayWayTheWebPageLists()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/shop.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Bottom + "Shop");
            const string Panel = GameRun.Box + "UI_ReCharge/Panel_Recharge/";
            run.WaitFor(Panel + "ChargeItem/VipBtn", "sprite=VIPA");
            run.Do("click " + Panel + "ChargeItem/ChiBtn");
            string screen = run.WaitFor(Panel + "ChargeData", "label=\"3000\"");
            Assert.Contains("SelectItem/0/BG/Label  label=\"100\"", screen);
            Assert.Contains("Icon  sprite=Che", screen);
            Assert.Contains("[web] GET /CAdmin/Model/M_RechargeData.aspx?Kind=0 -> 200", run.ServerLog);
        }
    }
}
