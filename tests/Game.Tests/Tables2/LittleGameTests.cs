/*
 * Five tests drive the little-game list and two of its games, AskGod and Basketball, against
 * scripted servers through Tables2Run. Each logs in and opens the list from the lobby's first
 * tile. The game tests then enter the list's first game, confirm the welcome box and follow the
 * shown money through a buy-in and the server's prize; the two successful-run tests exit and check
 * the 41-2 request. The other tests cover a refused prize, a list opened with its panel bundle
 * deleted and a list updated by the server while open.
 */
using Xunit;

[Collection("Player")]
public class LittleGameTests
{
    /// <summary>
    /// The list's rows are named 0000, 0001 and so on; the tests enter row 0000, the first game.
    /// </summary>
    const string List = "UI_Root/Item_Root/BoxCamera/UI_LittleGame/Panel_LittleGameList/InfoContainer/ItemList/Container/";
    const string AskGod = "UI_Root/Item_Root/MainCamera/UI_AskGod/Panel_AskGod/";

    [Fact]
    public void AskGodFromTheLittleGameListDrawsAndShowsTheServersPrize()
    {
        using (var run = new Tables2Run())
        {
            run.Login();
            run.Enter(Tables2Run.GameList + "/0000", "LittleGameList/Mats/mat_game2.unity3d",
                List + "0000", "Time  label=\"12/31 18:00\\n▼\\n01/02 20:30\"");
            run.Enter(List + "0000", "AskGod/Audios/aud_background.unity3d", Tables2Run.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.Click(Tables2Run.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            // 4900 is the money the game shows once the welcome box is confirmed, the base for the
            // sums below.
            run.WaitFor(AskGod + "PlayerMoney/MoneyValue", "label=\"4900\"");
            // One draw, the run's last: the buy-in comes off at once, the server's win (prize kind 1, 450)
            // shows after the animation, then the run's end (W06), its total on 7 digits and the coin the server sent.
            run.Click(AskGod + "UI_02/02/01");
            // The buy-in of 100 comes off at once: 4900 - 100 = 4800, before any answer to 41-3.
            run.WaitFor(AskGod + "PlayerMoney/MoneyValue", "label=\"4800\"");
            Assert.Contains("<- 41-3 ", run.Log);
            // The server's win of 450 is added after the animation: 4800 + 450 = 5250.
            run.WaitFor(AskGod + "PlayerMoney/MoneyValue", "label=\"5250\"");
            string result = run.Screen(AskGod + "UI_04");
            Assert.Contains("UI_04/W06", result);
            // Digits reads the number as seven digits, so the run's total of 450 reads "0000450".
            Assert.Equal("0000450", Slots2Steps.Digits(run.Run, AskGod + "UI_04/W07/Number"));
            Assert.Contains("<- 41-4 ", run.Log);

            run.Click(Tables2Run.TopBar + "GameExit");
            run.WaitFor(Tables2Run.GameList, "texture=Game_LittleGame");
            Assert.Contains("<- 41-2 ", run.Log);
            // After exiting, the AskGod UI must be removed from the main camera, not just hidden
            // behind the list.
            run.WaitGone(Tables2Run.Main, "UI_AskGod");
        }
    }

    [Fact]
    public void BasketballFromTheLittleGameListShootsAndShowsTheServersPrize()
    {
        const string Ball = "UI_Root/Item_Root/MainCamera/UI_Basketball/Panel_Basketball/";
        using (var run = new Tables2Run("basketball.txt"))
        {
            run.Login();
            run.Enter(Tables2Run.GameList + "/0000", "LittleGameList/Mats/mat_game2.unity3d", List + "0000", "Start  sprite=");
            run.Enter(List + "0000", "Basketball/Audios/aud_background.unity3d", Tables2Run.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.Click(Tables2Run.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(Ball + "PlayerMoney/MoneyValue", "label=\"4900\"");
            // One shot, the run's last: the buy-in off, then the server's win (900), the run's end (W04), its total and the coin.
            run.Click(Ball + "UI_01/Button03");
            // The shot's buy-in is 200: 4900 - 200 = 4700.
            run.WaitFor(Ball + "PlayerMoney/MoneyValue", "label=\"4700\"");
            // The win of 900 is then added: 4700 + 900 = 5600.
            run.WaitFor(Ball + "PlayerMoney/MoneyValue", "label=\"5600\"");
            string result = run.Screen(Ball + "UI_03");
            Assert.Contains("UI_03/W04", result);
            // The run's total of 900 as seven digits.
            Assert.Equal("0000900", Slots2Steps.Digits(run.Run, Ball + "UI_03/W05/Number"));
            Assert.Contains("<- 41-4 ", run.Log);

            run.Click(Tables2Run.TopBar + "GameExit");
            run.WaitFor(Tables2Run.GameList, "texture=Game_LittleGame");
            Assert.Contains("<- 41-2 ", run.Log);
        }
    }

    [Fact]
    public void BasketballTakesTheNextShotAfterTheServerRefusesAPrize()
    {
        const string Ball = "UI_Root/Item_Root/MainCamera/UI_Basketball/Panel_Basketball/";
        using (var run = new Tables2Run("basketball_error.txt"))
        {
            run.Login();
            run.Enter(Tables2Run.GameList + "/0000", "LittleGameList/Mats/mat_game2.unity3d", List + "0000", "Start  sprite=");
            run.Enter(List + "0000", "Basketball/Audios/aud_background.unity3d", Tables2Run.Box + "UI_WelcomeMsg", "Button_Confirm");
            run.Click(Tables2Run.Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm");
            run.WaitFor(Ball + "PlayerMoney/MoneyValue", "label=\"4900\"");
            // The prize request is refused: the start buttons come back and the next shot is played (its buy-in off).
            run.Click(Ball + "UI_01/Button03");
            // The first shot's buy-in, 4900 - 200, as in the successful run.
            run.WaitFor(Ball + "PlayerMoney/MoneyValue", "label=\"4700\"");
            run.Run.WaitForLog("<- 41-4 ");
            // Button03 reappearing under UI_01 shows the start buttons came back after the
            // refusal; clicking before then could miss.
            run.WaitFor(Ball + "UI_01", "UI_01/Button03");
            run.Click(Ball + "UI_01/Button03");
            // A second 200 off (4700 - 200 = 4500) proves the next shot was actually played.
            run.WaitFor(Ball + "PlayerMoney/MoneyValue", "label=\"4500\"");
        }
    }

    [Fact]
    public void AListWhosePanelFailsToLoadStillHidesTheLoading()
    {
        using (var run = new Tables2Run())
        {
            run.Login();
            run.Enter(Tables2Run.GameList + "/0000", "LittleGameList/Mats/mat_game2.unity3d", List + "0000", "Start  sprite=");
            run.Click(Tables2Run.Box + "UI_LittleGame/Panel_LittleGameList/InfoContainer/Button_Exit");
            // The list must be closed before its bundle is deleted, so the next open has to load
            // it again.
            run.WaitGone(Tables2Run.Box, "UI_LittleGame");
            // The list's panel bundle is gone: the next open builds without it and takes the loading down.
            System.IO.File.Delete(UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath
                + "Games/LittleGameList/UIs/Panels/panel_littlegamelist.unity3d");
            run.Run.Do("wait 1.5");
            run.Click(Tables2Run.GameList + "/0000");
            run.WaitFor(Tables2Run.Box, "UI_LittleGame");
            // The loading box going away is the point of the test: the list still opens and the
            // loading is not left on screen.
            run.WaitGone(Tables2Run.Box, "UI_Loading");
        }
    }

    [Fact]
    public void AnOpenListTakesTheServersNewTable()
    {
        using (var run = new Tables2Run("littlegame_update.txt"))
        {
            run.Login();
            run.Enter(Tables2Run.GameList + "/0000", "LittleGameList/Mats/mat_game2.unity3d",
                List + "0000", "Time  label=\"12/31 18:00\\n▼\\n01/02 20:30\"");
            // The same two games again, with new times: they replace the shown ones.
            string list = run.WaitFor(List, "Time  label=\"01/03 09:00\\n▼\\n01/03 21:00\"");
            // No row 0002 means the server's update replaced rows 0000 and 0001 instead of
            // appending after them.
            Assert.DoesNotContain("0002", list);
        }
    }
}
