/*
 * Drives the top bar's money screens against a scripted server: each test starts a GameRun from a
 * script file, logs into the lobby, then clicks and types along UI paths built from Bottom and a
 * per-screen Panel prefix. It waits for screen text to settle, then checks run.ServerLog for the
 * web requests or packets the client sent. Each run is disposed by its using block, so every test
 * starts from a fresh login.
 */
using Xunit;

// The top bar's money screens: recharge, insurance box, withdrawal.
[Collection("Player")]
public class BankTests
{
    /// <summary>
    /// Adding a button name to this bottom row of the top bar gives the path that opens Shop,
    /// SteelBox or Bank.
    /// </summary>
    const string Bottom = GameRun.Main + "UI_Common/Panel_TopBar/Container/Container_Bot/";

    [Fact]
    public void RechargeShowsTheAmountsOfThePayWayTheWebPageLists()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/shop.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Bottom + "Shop");
            const string Panel = GameRun.Box + "UI_ReCharge/Panel_Recharge/";
            // The VipBtn sprite shows the recharge panel is drawn before the pay way is switched.
            run.WaitFor(Panel + "ChargeItem/VipBtn", "sprite=VIPA");
            run.Do("click " + Panel + "ChargeItem/ChiBtn");
            // WaitFor returns the text of ChargeData once it holds 3000, so the next asserts read
            // that same snapshot.
            string screen = run.WaitFor(Panel + "ChargeData", "label=\"3000\"");
            Assert.Contains("SelectItem/0/BG/Label  label=\"100\"", screen);
            Assert.Contains("Icon  sprite=Che", screen);
            // The amounts shown come from this web page, and the assert checks it was asked with
            // Kind=0.
            Assert.Contains("[web] GET /CAdmin/Model/M_RechargeData.aspx?Kind=0 -> 200", run.ServerLog);
        }
    }

    [Fact]
    public void TheInsuranceBoxSetsItsPasswordThenSavesTheTypedAmount()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/shop.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Bottom + "SteelBox");
            const string Panel = GameRun.Box + "UI_InsuranceBox/Panel_InsuranceBox/";
            // With shop.txt the test fills the two InitPassword fields alike; the password panel
            // going away shows the password was taken.
            run.WaitFor(Panel + "SaveBtn", "sprite=SaveBtnA");
            run.Do("type " + Panel + "Panel_Password/InitPassword/Password0/Input abc123");
            run.Do("type " + Panel + "Panel_Password/InitPassword/Password1/Input abc123");
            run.Do("click " + Panel + "Panel_Password/InitPassword/Button_Submit");
            run.WaitGone(Panel + "Panel_Password");

            run.Do("type " + Panel + "Panel_Box/MoneyC/Input 1200");
            run.Do("click " + Panel + "Panel_Box/SetBtn");
            // Saving 1200 moves it into the box: MoneyB shows 1200 while MoneyA falls from 5000 to
            // 3800.
            string screen = run.WaitFor(Panel + "Panel_Box", "MoneyB/Money  label=\"1200\"");
            Assert.Contains("MoneyA/Money  label=\"3800\"", screen);
            Assert.Contains("<- 254-9 serial", run.ServerLog);
            // The exact bytes of the sent packet are matched in the log, so any change in how the
            // password or amount is written breaks this assert.
            Assert.Contains("06 61 00 62 00 63 00 31 00 32 00 33 00 b0 04 00 00", run.ServerLog);
        }
    }

    // Max in take mode fills in the box's whole balance, not the money carried.
    [Fact]
    public void TheInsuranceBoxsMaxInTakeModeTakesTheWholeBox()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/box.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Bottom + "SteelBox");
            const string Panel = GameRun.Box + "UI_InsuranceBox/Panel_InsuranceBox/";
            run.WaitFor(Panel + "SaveBtn", "sprite=SaveBtnA");
            // Under box.txt only the single InputPassword field is asked for, unlike the two of
            // InitPassword.
            run.Do("type " + Panel + "Panel_Password/InputPassword/Password0/Input abc123");
            run.Do("click " + Panel + "Panel_Password/InputPassword/Button_Submit");
            run.WaitFor(Panel + "Panel_Box/MoneyB/Money", "label=\"20000\"");

            // TakeBtn must come before Button_Max, so Max fills in the box's 20000 rather than the
            // money carried.
            run.Do("click " + Panel + "TakeBtn");
            run.Do("click " + Panel + "Button_Max");
            run.Do("click " + Panel + "Panel_Box/SetBtn");
            // Taking all 20000 leaves MoneyB at 0 and MoneyA at 5000 + 20000 = 25000.
            string screen = run.WaitFor(Panel + "Panel_Box", "MoneyB/Money  label=\"0\"");
            Assert.Contains("MoneyA/Money  label=\"25000\"", screen);
            Assert.Contains("06 61 00 62 00 63 00 31 00 32 00 33 00 20 4e 00 00", run.ServerLog);
        }
    }

    [Fact]
    public void AWithdrawalAsksTheBoxPasswordThenSendsTheAmountToTheBoundCard()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/withdraw.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Bottom + "Bank");
            const string Panel = GameRun.Box + "UI_WithDrawal/Panel_Withdrawal/";
            // The bound card number already filled in shows the card data loaded before the
            // password is typed.
            run.WaitFor(Panel + "BankData/Input", "input=\"6222000011112222\"");
            run.Do("type " + Panel + "Panel_Password/InputPassword/Password0/Input abc123");
            run.Do("click " + Panel + "Panel_Password/InputPassword/Button_Submit");
            run.WaitFor(Panel + "NowMoney/Input", "input=\"1500\"");

            run.Do("type " + Panel + "Withdrawal/Input 500");
            run.Do("click " + Panel + "Button_Confirm");
            // Withdrawing 500 of 1500 leaves 1000 in NowMoney once the server answers.
            run.WaitFor(Panel + "NowMoney/Input", "input=\"1000\"");
            Assert.Contains("<- 254-10 serial", run.ServerLog);
            Assert.Contains("06 61 00 62 00 63 00 31 00 32 00 33 00 f4 01 00 00", run.ServerLog);
        }
    }

    // Binding a card sends what the player typed escaped, delimiters and all.
    [Fact]
    public void BindingACardSendsTheTypedFieldsWhole()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/withdraw.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Bottom + "Bank");
            const string Bind = GameRun.Box + "UI_WithDrawal/Panel_Withdrawal/Panel_BindBanker/";
            run.WaitFor(GameRun.Box + "UI_WithDrawal/Panel_Withdrawal/BankData/Input", "input=\"6222000011112222\"");
            run.Do("click " + GameRun.Box + "UI_WithDrawal/Panel_Withdrawal/Button_Bind");
            // NameInput comes filled with the player's name, which the request sends as
            // BankerName=Tester.
            run.WaitFor(Bind + "BankerCardName/NameInput", "input=\"Tester\"");
            run.Do("type " + Bind + "Banker/BankerInput Test&Trust");
            run.Do("type " + Bind + "Banker/BankerInput2 East");
            run.Do("type " + Bind + "Address/AddressInput No.5&6");
            run.Do("type " + Bind + "Address/AddressInput2 Lane#2");
            run.Do("type " + Bind + "BankerNum/BankerNumInput 6222000033334444");
            run.Do("click " + Bind + "Button_Submit");
            run.WaitForLog("&Action=ADD&");
            // Banker joins the two banker inputs, "Test&Trust" + "East", with & escaped to %26;
            // Address holds only the first address input, with # in Address2 escaped to %23.
            Assert.Contains("&Banker=Test%26TrustEast&BankerName=Tester&BankerNum=6222000033334444&Action=ADD&Banker2=East&Address=No.5%266&Address2=Lane%232 -> 200", run.ServerLog);
        }
    }

    // The box's password rules: 6 to 12 characters, typed the same twice; a refused one is not sent.
    [Fact]
    public void TheInsuranceBoxRefusesAShortOrMismatchedPasswordWithoutSendingIt()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/shop.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Bottom + "SteelBox");
            const string Init = GameRun.Box + "UI_InsuranceBox/Panel_InsuranceBox/Panel_Password/InitPassword/";
            const string Bubbles = GameRun.Box + "UI_CommonBox/Panel_BubbleUp/Panel_List/Item_Content";
            run.WaitFor(GameRun.Box + "UI_InsuranceBox/Panel_InsuranceBox/SaveBtn", "sprite=SaveBtnA");

            run.Do("type " + Init + "Password0/Input abc");
            run.Do("type " + Init + "Password1/Input abc");
            run.Do("click " + Init + "Button_Submit");
            // Three characters is under the six needed, so the length message bubbles up.
            run.WaitFor(Bubbles, "密码長度不正确");

            run.Do("type " + Init + "Password0/Input abc123");
            run.Do("type " + Init + "Password1/Input abc124");
            run.Do("click " + Init + "Button_Submit");
            // Both passwords have a good length but differ, so the mismatch message shows instead.
            run.WaitFor(Bubbles, "两次密码输入不正确");

            // Neither refused attempt reaches the server: no 254-5 request is in the log.
            Assert.DoesNotContain("<- 254-5 ", run.ServerLog);
            // The InitPassword form is still on screen, so the player can try again.
            Assert.Contains("InitPassword", run.Player.Run("screen " + Init));
        }
    }
}
