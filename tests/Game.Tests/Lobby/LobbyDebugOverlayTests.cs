/*
 * Each test logs in to the lobby, opens one screen through the debug overlay's UI page with
 * OpenUIPage and ClickGUI, then follows that screen through the player's screen dumps until it
 * shows the expected texture or label, or is gone.
 */
using System;
using System.IO;
using Xunit;

// The debug overlay (TDebugMgr, drawn with GUI) and the screens it opens: news, contract, bubbles.
[Collection("Player")]
public class LobbyDebugOverlayTests
{
    const string Box = Lobby.Box;

    [Fact]
    public void NewsShowsEachPictureOfTheTableThenCloses()
    {
        const string News = Box + "UI_News/Panel_News";
        using (var run = Lobby.Start())
        {
            run.OpenUIPage();
            run.ClickGUI("UI_News");
            run.WaitFor(News, "Background  texture=News_02");
            // Each Back steps to the next picture; after the last one UI_News closes, which
            // WaitGone sees as the player's no such object answer.
            run.Click(News + "/Button_Back");
            run.WaitFor(News, "Background  texture=News_03");
            run.Click(News + "/Button_Back");
            run.WaitGone(Box + "UI_News");
        }
    }

    [Fact]
    public void TopMessageFloatsUpAsABubbleAndGoes()
    {
        const string Bubbles = Box + "UI_CommonBox/Panel_BubbleUp/Panel_List/Item_Content";
        using (var run = Lobby.Start())
        {
            run.OpenUIPage();
            run.ClickGUI("UI_TopMessage");
            run.WaitFor(Bubbles, "Content00  label=\"[FFFF00]1234567890這是測試標題這是測試標題\"");
            // The bubble's label empties again once it has floated away.
            run.WaitFor(Bubbles, "Content00  label=\"\"");
        }
    }

    [Fact]
    public void ContractOpensWithItsDrawingAndTakesAScreenShot()
    {
        const string Contract = Box + "UI_Contract/Panel_Contract";
        using (var run = Lobby.Start())
        {
            string tShot = UnityEngine.Application.persistentDataPath + "/Resources/TW/ScreenShot/ScreenShot.jpg";
            if (File.Exists(tShot))
                File.Delete(tShot);
            run.OpenUIPage();
            run.ClickGUI("UI_Contract");
            run.WaitFor(Contract, "Mask/Texture");
            // OUIDraw's own GUI buttons.
            run.ClickGUI("ScreenShot");
            // Half a second of game time lets the screenshot be written before the file is
            // checked.
            run.Do("wait 0.5");
            Assert.True(File.Exists(tShot), "no " + tShot);
        }
    }
}
