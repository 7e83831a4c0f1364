/*
 * Drives a started lobby through the top bar's buttons and checks each screen by the text a screen
 * dump gives for an object path. Each test starts its own run in a using block, so the run is
 * disposed even when an assertion throws. Paths are built by appending names to the Lobby.TopBar
 * and Lobby.Box prefixes. Some tests start from a script file so the server pushes a message
 * first; those tests then assert on the log or on GameInfo's managers. The Player collection keeps
 * these tests from running in parallel, since GameInfo and the web view flags are static state
 * that all of them read.
 */
using Xunit;

// The lobby's top bar and the screens its buttons open.
[Collection("Player")]
public class LobbyTopBarTests
{
    /// <summary>
    /// Paths are formed by plain concatenation, so each prefix must end where a child name can
    /// follow.
    /// </summary>
    const string TopBar = Lobby.TopBar;
    const string Box = Lobby.Box;

    [Fact]
    public void ProclamationShowsTheOfficialNotice()
    {
        using (var run = Lobby.Start())
        {
            run.Click(TopBar + "AnnounceMent");
            // WaitFor returns the dump of the path once it contains the expected text, so the next
            // assertion reads that same snapshot.
            string tScreen = run.WaitFor(Box + "UI_Proclamation/Panel_Proclamation/Panel_Info", "【健康游戏，禁止赌博】");
            Assert.Contains("禁止非法组织", tScreen);
            run.Click(Box + "UI_Proclamation/Panel_Proclamation/Button_Back");
            // WaitGone requires the whole UI_Proclamation root to go away, not only its panel.
            run.WaitGone(Box + "UI_Proclamation");
        }
    }

    [Fact]
    public void CustomerServiceOpensAndCloses()
    {
        using (var run = Lobby.Start())
        {
            run.Click(TopBar + "CustomerService");
            // The expected text is searched in the dump of UI_CustomerService, so the exit button
            // is named by its path relative to that root.
            run.WaitFor(Box + "UI_CustomerService", "Panel_CustomerService/Button_Exit");
            run.Click(Box + "UI_CustomerService/Panel_CustomerService/Button_Exit");
            run.WaitGone(Box + "UI_CustomerService");
        }
    }

    [Fact]
    public void UserInfoShowsThePlayer()
    {
        using (var run = Lobby.Start())
        {
            run.Click(TopBar + "Symbol/Background");
            string tName = Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Name/";
            // Dump lines give the object path, two spaces, then properties such as label="...";
            // the expectations quote that form exactly.
            string tScreen = run.WaitFor(tName, "PlayerName  label=\"Tester\"");
            // Gold and PlayerID are read from the same snapshot as the player's name, so all three
            // are on screen together.
            Assert.Contains("Gold/Gold  label=\"5000\"", tScreen);
            Assert.Contains("PlayerID/PlayerID  label=\"1001\"", tScreen);
        }
    }

    [Fact]
    public void SettingsSwitchTheMusicOffAndKeepIt()
    {
        const string Music = Box + "UI_Setting/Panel_Setting/Panel_GameSetting/Container/Music/Button_Music";
        using (var run = Lobby.Start())
        {
            run.Click(TopBar + "Setting");
            // The switch's state is read from its Background sprite: switch_open before the click,
            // switch_close after it.
            run.WaitFor(Music, "Background  sprite=switch_open");
            run.Click(Music);
            // Screen reads the dump at once without waiting, so the sprite must change within the
            // click itself.
            Assert.Contains("sprite=switch_close", run.Screen(Music));
            run.Click(Box + "UI_Setting/Panel_Setting/Button_Back");
            run.WaitGone(Box + "UI_Setting");

            // Reopening the settings must show switch_close again, so the choice outlives the
            // closed screen and is not reset when it opens.
            run.Click(TopBar + "Setting");
            run.WaitFor(Music, "Background  sprite=switch_close");
        }
    }

    // The settings' fan page button opens the web view (Tools.openWeb): its frame around the page and the
    // page itself; the frame's back button closes both.
    [Fact]
    public void TheFanPageOpensInTheWebViewAndItsBackButtonClosesIt()
    {
        using (var run = Lobby.Start())
        {
            run.Click(TopBar + "Setting");
            run.WaitFor(Box + "UI_Setting/Panel_Setting/Panel_GameSetting/Container", "Button_Facebook");
            run.Click(Box + "UI_Setting/Panel_Setting/Panel_GameSetting/Container/Button_Facebook");
            run.WaitFor(Box + "UI_WebView", "Background/Button_Back");
            // These are static members, so the Player collection's serial running keeps other
            // tests from changing them while this one reads them.
            Assert.True(Prime31.EtceteraAndroid.InlineWebViewVisible);
            Assert.Equal("https://link.example/fanpage", Prime31.EtceteraAndroid.InlineWebViewUrl);

            run.Click(Box + "UI_WebView/Panel_WebView/Background/Button_Back");
            run.WaitGone(Box + "UI_WebView");
            // Checked after WaitGone, so the test requires both that the frame is removed and that
            // the page is hidden.
            Assert.False(Prime31.EtceteraAndroid.InlineWebViewVisible);
        }
    }

    [Fact]
    public void VipLevelShowsTheBadgesAndWhatTheNextLevelCosts()
    {
        const string Person = Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/";
        const string Page = Box + "UI_VipLevel/Panel_VipLevel/Panel_VipPage";
        using (var run = Lobby.Start())
        {
            run.Click(TopBar + "Symbol/Background");
            // The VIP button is clicked only after the name label shows that the player info has
            // loaded.
            run.WaitFor(Person + "Name", "PlayerName  label=\"Tester\"");
            run.Click(Person + "Button_VipInfo");
            // VIP level 1: the next level (2) asks for 500 stored points, none stored yet.
            string tScreen = run.WaitFor(Page, "再充值500元，即可升级");
            Assert.Contains("Mark_Now  texture=badge1", tScreen);
            Assert.Contains("Mark_Next  texture=badge2", tScreen);
            // The hint bar reads points stored over the amount the next level needs: 0 of 500.
            Assert.Contains("Vip_HintBar/Content  label=\"0/500\"", tScreen);
        }
    }

    [Fact]
    public void LogoutFromUserInfoGoesBackToTheLoginScreen()
    {
        const string Name = Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Name/";
        using (var run = Lobby.Start())
        {
            run.Click(TopBar + "Symbol/Background");
            run.WaitFor(Name, "PlayerName  label=\"Tester\"");
            run.Click(Name + "Button_Logout");
            // A '<-' entry is a message the script server received; logout must send 1-19 before
            // the common UI and the user info are removed and the login button shows.
            run.WaitForLog("<- 1-19 ");
            run.WaitGone(Lobby.Main + "UI_Common");
            run.WaitGone(Box + "UI_UserInfo");
            run.WaitFor(GameRun.Login + "Container_Diamond/Container", "Button_Login");
        }
    }

    // The lobby shows no marquee panel (TUI_Common never loads one), so this reads the marquee's queue.
    [Fact]
    public void AServerAnnouncementWithTheMarqueeBitQueuesItsFilledInText()
    {
        using (var run = Lobby.Start("tests/Game.Tests/Lobby/marquee.txt"))
        {
            // A '->' entry is a message the script server sent; waiting for 6-200 ensures the
            // announcement has gone out.
            run.WaitForLog("-> 6-200");
            // The half second lets the client handle the packet before the queue is read, because
            // the log entry can appear before the client has processed it.
            run.Do("wait 0.5");
            // Exactly one entry is queued for the announcement.
            Assert.Equal(1, GameInfo.MarqueeMgr.ListCount);
            Assert.Equal("Lucky won 50000 coins!", GameInfo.MarqueeMgr.GetMsg());
        }
    }

    [Fact]
    public void AVipRefusalLeadsToTheVipDetailsWhoseTopicsSelectOneAtATime()
    {
        const string List = Box + "UI_VIPDetail/Panel_VIPDetail/Panel_Select/Panel_List/Container/";
        using (var run = Lobby.Start("tests/Game.Tests/Lobby/vipdetail.txt"))
        {
            // Rcv_030_001 error 6: the box's second button is the VIP guide.
            string tBox = run.WaitFor(Box + "UI_HaveBtnMsg/Panel_MessageBox", "Button_Cancel");
            Assert.Contains("Your VIP level is too low for this bingo room.", tBox);
            // The button's label carries a colour tag before its text.
            Assert.Contains("Button_Cancel/Label  label=\"[FFFFFF]VIP guide\"", tBox);
            run.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            // The test waits for the fourth row, 0003, so the whole list is built before the
            // earlier rows are checked.
            string tScreen = run.WaitFor(List, "0003/Value  label=\"轉帳\"");
            Assert.Contains("0000/Value  label=\"升級VIP\"", tScreen);
            // Background1 marks the selected row and Background2 an unselected one; the first row
            // starts out selected.
            Assert.Contains("0000/Background1", tScreen);
            Assert.Contains("0001/Background2", tScreen);
            run.Click(List + "0001");
            tScreen = run.Screen(List);
            // Clicking row 0001 moves the selection, leaving exactly one row with Background1.
            Assert.Contains("0001/Background1", tScreen);
            Assert.Contains("0000/Background2", tScreen);
            run.Click(Box + "UI_VIPDetail/Panel_VIPDetail/Button_Back");
            run.WaitGone(Box + "UI_VIPDetail");
        }
    }

    [Fact]
    public void ANewBalanceFromTheServerShowsOnTheTopBarAndInTheUserInfo()
    {
        using (var run = Lobby.Start("tests/Game.Tests/Lobby/money.txt"))
        {
            run.WaitForLog("-> 254-1: ushort 4, int 7500");
            // The pushed amount must reach the top bar's money label without the player doing
            // anything.
            run.WaitFor(TopBar + "Money/Label", "label=\"7500\"");
            run.Click(TopBar + "Symbol/Background");
            // The user info is opened after the push, so it must read 7500 instead of the 5000 the
            // player had at login.
            run.WaitFor(Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Name/Gold", "Gold  label=\"7500\"");
        }
    }

    [Fact]
    public void AnItemFromTheServerIsAddedWhenThePlayerHasNone()
    {
        using (var run = Lobby.Start("tests/Game.Tests/Lobby/item.txt"))
        {
            run.WaitForLog("-> 2-20: byte 1, int 1001, int 501, int 1");
            run.Do("wait 0.5");
            // Find_Obj is expected to give 0, the same index read below, so the new item becomes
            // the first entry in the item list.
            Assert.Equal(0, GameInfo.RoleMgr.Find_Obj(501));
            // Each packet adds one piece, the first one too.
            int tSent = run.ServerLog.Split("-> 2-20: ").Length - 1;
            Assert.Equal(tSent, GameInfo.RoleMgr.Base.Item[0].Num);
        }
    }
}
