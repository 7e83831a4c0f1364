using System;
using System.IO;
using Xunit;

// The debug overlay (TDebugMgr, drawn with GUI) and the screens it opens: news, contract, bubbles.
[Collection("Player")]
public class LobbyDebugOverlayTests
{
    const string Box = LobbyRun.Box;

    // Debug Menu -> the Window_Base toggle -> its UIPage page: the side buttons UI_Contract, UI_News, UI_TopMessage.
    static void OpenUIPage(LobbyRun run)
    {
        Assert.Equal("ok (GUI button)\n", run.Run("click Debug Menu"));
        Assert.Equal("ok (GUI button)\n", run.Run("click Window_Base"));
        Assert.Equal("ok (GUI button)\n", run.Run("click UIPage"));
    }

    [Fact]
    public void NewsShowsEachPictureOfTheTableThenCloses()
    {
        const string News = Box + "UI_News/Panel_News";
        using (var run = new LobbyRun())
        {
            run.LoginAsGuest();
            OpenUIPage(run);
            Assert.Equal("ok (GUI button)\n", run.Run("click UI_News"));
            run.WaitFor(News, "Background  texture=News_02");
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
        using (var run = new LobbyRun())
        {
            run.LoginAsGuest();
            OpenUIPage(run);
            Assert.Equal("ok (GUI button)\n", run.Run("click UI_TopMessage"));
            run.WaitFor(Bubbles, "Content00  label=\"[FFFF00]1234567890這是測試標題這是測試標題\"", 2);
            run.WaitFor(Bubbles, "Content00  label=\"\"", 10);
        }
    }

    [Fact]
    public void ContractOpensWithItsDrawingAndTakesAScreenShot()
    {
        const string Contract = Box + "UI_Contract/Panel_Contract";
        using (var run = new LobbyRun())
        {
            run.LoginAsGuest();
            string tShot = UnityEngine.Application.persistentDataPath + "/Resources/TW/ScreenShot/ScreenShot.jpg";
            if (File.Exists(tShot))
                File.Delete(tShot);
            OpenUIPage(run);
            Assert.Equal("ok (GUI button)\n", run.Run("click UI_Contract"));
            run.WaitFor(Contract, "Mask/Texture");
            // OUIDraw's own GUI buttons.
            Assert.Equal("ok (GUI button)\n", run.Run("click ScreenShot"));
            run.Run("wait 0.5");
            Assert.True(File.Exists(tShot), "no " + tShot);
        }
    }
}
