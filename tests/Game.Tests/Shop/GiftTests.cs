/*
 * The gift script's server answers the gift box: the test logs in, opens the box from the top
 * bar's bottom row, checks the first row's name, count and time and the take-all button, then
 * takes that row.
 */
using Xunit;

// The gift box and the item list a taken gift opens.
[Collection("Player")]
public class GiftTests
{
    const string Bottom = GameRun.Main + "UI_Common/Panel_TopBar/Container/Container_Bot/";

    [Fact]
    public void TheGiftBoxListsTheWebPagesGiftAndTakingItShowsTheItemsTheServerGave()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/gift.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + Bottom + "Giftbox");
            const string Row = GameRun.Box + "UI_GiftBox/Panel_GiftBox/Panel_List/Container/0000/";
            string screen = run.WaitFor(Row + "Name", "label=\"Lucky Box\"");
            Assert.Contains("Num  label=\"x3\"", run.Player.Run("screen " + Row + "Num"));
            Assert.Contains("Time  label=\"2024/02/01 12:00\"", run.Player.Run("screen " + Row + "Time"));
            Assert.Contains("Button_All", run.Player.Run("screen " + GameRun.Box + "UI_GiftBox/Panel_GiftBox/Button_All"));

            // Taking it sends the web server a Get for that row's RowID, 7, and opens the item
            // list with the gift's name and its count of 3.
            run.Do("click " + Row + "Button_Get");
            screen = run.WaitFor(GameRun.Box + "UI_ItemList/Panel_ItemList", "Title  label=\"You received\"");
            Assert.Contains("Icon/Count  label=\"3\"", screen);
            Assert.Contains("Text  label=\"Lucky Box\"", screen);
            Assert.Contains("[web] GET /DC_Slot/Gift.aspx?PlayerID=1001&Action=Get&RowID=7&", run.ServerLog);
        }
    }
}
