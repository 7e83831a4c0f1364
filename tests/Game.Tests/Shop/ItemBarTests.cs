using Xunit;

// The item bar of a slot (OUIItemBar in the fruit slot): the owned items in effect, by the ItemData table.
[Collection("Player")]
public class ItemBarTests
{
    [Fact]
    public void TheFruitSlotsItemBarShowsTheOwnedItemInEffect()
    {
        const string Bar = SlotRun.Main + "UI_FruitSlot/Panel_ItemBar/Container/";
        using (var run = new SlotRun("../Shop/itembar.txt"))
        {
            run.EnterFirstTable("7");
            run.WaitFor(SlotRun.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.WaitFor(Bar + "Panel_Item", "Panel_Item/Item_502");
            // The name shows only while the icon is held.
            Assert.StartsWith("no such object", run.Screen(Bar + "Name"));
        }
    }
}
