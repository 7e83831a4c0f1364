using Xunit;

// The store (TUI_Shop) as the news' store notice opens it (through the debug overlay's news page):
// its Google Play list from the Market table, and a purchase, which ends unpaid.
[Collection("Player")]
public class StoreTests
{
    [Fact]
    public void TheNewsOpensTheStoreWhoseGooglePlayPurchaseEndsUnpaid()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/store.txt"))
        {
            run.LoginToLobby();
            run.OpenUIPage();
            run.ClickGUI("UI_News");
            const string News = GameRun.Box + "UI_News/Panel_News/";
            run.WaitFor(News + "Background", "texture=News_Store");
            run.Do("click " + News + "Button_Enter");

            const string Shop = GameRun.Box + "UI_Shop/Panel_Shop/";
            run.WaitFor(Shop + "Container_Main/Panel_Main", "Cash");
            run.Do("click " + Shop + "Container_Main/Panel_Main/Cash/Background");
            string list = run.WaitFor(Shop + "Container_Shop1/Panel_Item/Container", "0001/Money/Money_txt  label=\"NT$290\"");
            Assert.Contains("0000/Title/Title_txt  label=\"60000\"", list);
            Assert.Contains("0000/Money/Money_txt  label=\"NT$150\"", list);
            Assert.Contains("0001/Title/Title_txt  label=\"120000\"", list);

            // No store is here: Google Play's answer is a purchase not paid, which the shop shows as it came.
            run.Do("click " + Shop + "Container_Shop1/Panel_Item/Container/0001");
            run.WaitFor(GameRun.Box + "UI_CommonBox/Panel_BubbleUp/Panel_List/Item_Content",
                "Purchase of com.richman.release.iap4 not paid: no Google Play billing service here");
            // Nothing was bought: the balance stays as the login gave it.
            Assert.Contains("label=\"5000\"", run.Player.Run("screen " + GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/Money/Label"));
        }
    }
}
