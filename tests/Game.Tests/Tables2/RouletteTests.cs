using UnityEngine;
using Xunit;

// The lucky wheel (TUI_Roule, OUIRoule). The first commit's way in is the debug overlay's RouleUI page: its
// 送轉 button sends 7-1 for item 42770 and the reply opens the wheel (the item bar's route needs
// OBaseSlot.IsAutoItem, which nothing sets).
[Collection("Player")]
public class RouletteTests
{
    const string Roule = Tables2Run.Box + "UI_Roule/Panel_Roule/";

    [Fact]
    public void TheWheelSpinsOnASwipeAndStopsOnTheServersPrize()
    {
        using (var run = new Tables2Run("roulette.txt"))
        {
            run.Login();
            run.Run.ClickGUI("Debug Menu");
            run.Run.ClickGUI("Window_UI01");
            run.Run.ClickGUI("送轉");

            // The reply (item 42770, 1000 coins) opens the wheel with the TrunSlot table's eight prizes.
            string wheel = run.WaitFor(Roule, "Title  label=\"Lucky Wheel\"");
            Assert.Matches(@"<- 7-1 serial \d+ \(2 bytes\): 12 a7", run.Log);
            Assert.Contains("Prize/Prize01/PrizeName  label=\"100\\ncoins\"", wheel);
            Assert.Contains("Prize/Prize02  sprite=501", wheel);
            Assert.Contains("Prize/Prize05/PrizeName  label=\"1000\\ncoins\"", wheel);
            Assert.DoesNotContain("PrizeJump", wheel);
            Assert.DoesNotContain("<- 7-2", run.Log);

            // A swipe over the board spins it; it stops on the fifth slot (185-220 degrees, give or take the
            // stop pattern's 5), reports the stop and shows the prize with the server's bubble.
            run.Run.Do("drag " + Roule + "Finger " + Roule + "BaseBoard");
            string prize = run.WaitFor(Roule, "PrizeJump/01/Prize01/PrizeName  label=\"1000\\ncoins\"");
            Assert.Contains("<- 7-2 ", run.Log);
            float angle = GameObject.FindExisting(Roule + "BaseBoard").transform.localEulerAngles.z;
            Assert.InRange(angle, 180f, 220f);
            run.WaitFor(Tables2Run.Box + "UI_CommonBox/Panel_BubbleUp", "label=\"[FFFF00]You won the prize!\"");

            // Once the prize is shown the wheel can be left.
            run.WaitGone(Roule, "PrizeJump");
            run.Click(Roule + "Button_Back");
            run.WaitGone(Tables2Run.Box, "UI_Roule");
        }
    }
}
