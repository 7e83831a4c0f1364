using Xunit;

// The VIP detail page opens from the shop's free-gift page ("recently bartered"); the shop opens from
// the news' store row (kind 902, eHomePageLinkKind.H5GGStore), which Data_News keeps only for a player
// at VIP level 1 or below who has bound a phone. News opens from the debug overlay's UI page.
[Collection("Player")]
public class VipDetailTests
{
    const string News = GameRun.Box + "UI_News/Panel_News/";
    const string Detail = GameRun.Box + "UI_VIPDetail/Panel_VIPDetail/";

    static void Tap(GameRun run, string caption)
    {
        Assert.Equal("ok (GUI button)\n", run.Player.Run("click " + caption));
    }

    [Fact]
    public void ThePhoneBoundPlayersStoreNewsLeadsToTheShopAndItsVipDetailOfFreeGifts()
    {
        using (var run = new GameRun("tests/Game.Tests/LobbyInfo/phonebound.txt"))
        {
            run.LoginToLobby();
            Tap(run, "Debug Menu");
            Tap(run, "Window_Base");
            Tap(run, "UIPage");
            Tap(run, "UI_News");

            // News rows of the server's day in table order (row 3 is past its dates), the store row last
            Assert.DoesNotContain("Button_Enter", run.WaitFor(News, "Background  texture=News_02"));
            run.Do("click " + News + "Button_Back");
            run.WaitFor(News, "Background  texture=News_03");
            run.Do("click " + News + "Button_Back");
            string screen = run.WaitFor(News, "Background  texture=News_05");
            Assert.Contains(News + "Button_Enter", screen);
            Assert.DoesNotContain("OpenTipTop", screen);   // no "not today" switch for the store row

            run.Do("click " + News + "Button_Enter");
            const string FreePrize = GameRun.Box + "UI_Shop/Panel_Shop/Container_FreePrize/Panel_FreePrize/";
            run.WaitFor(FreePrize, "Button_RecentlyBarter");
            run.Do("click " + FreePrize + "Button_RecentlyBarter");

            // eInfoDetail.FreeGift: three topics, texts from String 45853.., the first selected
            screen = run.WaitFor(Detail, "Container/0000/Value  label=\"如何拿積分\"");
            Assert.Contains("Container/0001/Value  label=\"怎麼換景品\"", screen);
            Assert.Contains("Container/0002/Value  label=\"如何兌獎\"", screen);
            Assert.Contains("Container/0000/Background1", screen);

            run.Do("click " + Detail + "Panel_Select/Panel_List/Container/0001");
            screen = run.Player.Run("screen " + Detail);
            Assert.Contains("Info/InfoText  label=\"Pick a prize and trade your points for it.\"", screen);
            Assert.Contains("Container/0001/Background1", screen);
            Assert.Contains("Container/0000/Background2", screen);

            run.Do("click " + Detail + "Button_Back");
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_VIPDetail"));
        }
    }
}
