using Xunit;

// The coin shop (TUI_ShopList with OUIShopListList), as a slot's not-enough-coins box opens it; its
// Google Play purchase ends unpaid.
[Collection("Player")]
public class ShopListTests
{
    [Fact]
    public void ASlotWithoutCoinsOffersTheCoinShopWhosePurchaseEndsUnpaid()
    {
        const string ShopList = SlotRun.Box + "UI_ShopList/Panel_ShopList/";
        using (var run = new SlotRun("../Shop/shoplist.txt"))
        {
            run.EnterFirstTable("7");
            run.WaitFor(SlotRun.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.Click(SlotRun.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(SlotRun.Box + "UI_OneBtnMsg", "Button_Confirm");
            run.Click(SlotRun.Box + "UI_OneBtnMsg/Panel_MessageBox/Button_Confirm");

            // The coin tab (kind 5) lists the Market table's three coin bundles with their amounts and prices.
            string coins = run.WaitFor(ShopList + "ProductContainer/Panel_Product/Container", "0002/Money/Money_txt  label=\"NT$490\"");
            Assert.Contains("0000/Title/Title_txt  label=\"60000\"", coins);
            Assert.Contains("0000/Money/Money_txt  label=\"NT$150\"", coins);
            Assert.Contains("0001/Title/Title_txt  label=\"120000\"", coins);
            Assert.Contains("0001/Money/Money_txt  label=\"NT$290\"", coins);
            Assert.Contains("0002/Title/Title_txt  label=\"210000\"", coins);
            Assert.DoesNotContain("Container/0003", coins);
            Assert.Contains("label=\"購買金幣\"", run.Screen(ShopList + "SelectContainer/Button_Coin/label"));

            // The product tab (kind 2) shows its packs with their amounts and prices.
            run.Click(ShopList + "SelectContainer/Button_Product");
            string packs = run.WaitFor(ShopList + "ProductContainer/Panel_Product/Container", "0001/Money/Money_txt  label=\"NT$100\"");
            Assert.Contains("0000/Title/Title_txt  label=\"10000\"", packs);
            Assert.Contains("0001/Title/Title_txt  label=\"35000\"", packs);
            Assert.DoesNotContain("Container/0002", packs);
            Assert.Contains("sprite=2A", run.Screen(ShopList + "SelectContainer/Button_Product/background"));

            run.Click(ShopList + "ProductContainer/Panel_Product/Container/0001");
            run.WaitFor(SlotRun.Box + "UI_CommonBox/Panel_BubbleUp/Panel_List/Item_Content",
                "Purchase of com.richman.release.iap2 not paid: no Google Play billing service here");
        }
    }
}
