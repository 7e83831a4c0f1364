using Xunit;

// The lobby's top bar opens the info screens: the player's icon (user info, then VIP level), the
// announcement horn (proclamation) and customer service.
[Collection("Player")]
public class TopBarInfoTests
{
    const string Script = "tests/Game.Tests/LobbyInfo/script.txt";
    const string TopBar = GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/";

    [Fact]
    public void TheAnnouncementHornShowsTheOfficialProclamation()
    {
        using (var run = new GameRun(Script))
        {
            run.LoginToLobby();
            run.Do("click " + TopBar + "AnnounceMent");
            string screen = run.WaitFor(GameRun.Box + "UI_Proclamation", "Title_Proclamation  label=\"【健康游戏，禁止赌博】\"");
            Assert.Contains("Panel_List/Container/0000/Text  label=\"官方公告\"", screen);
            Assert.Contains("Panel_Comment/Text  label=\"尊敬的玩家：", screen);
            Assert.Contains("Panel_List/Container/0000/Background1", screen);   // the first tab is the selected one

            run.Do("click " + GameRun.Box + "UI_Proclamation/Panel_Proclamation/Button_Back");
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_Proclamation"));
        }
    }

    [Fact]
    public void CustomerServiceOpensAndItsExitClosesIt()
    {
        using (var run = new GameRun(Script))
        {
            run.LoginToLobby();
            run.Do("click " + TopBar + "CustomerService");
            run.WaitFor(GameRun.Box + "UI_CustomerService", "Panel_CustomerService/Button_Exit");
            run.Do("click " + GameRun.Box + "UI_CustomerService/Panel_CustomerService/Button_Exit");
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_CustomerService"));
        }
    }

    [Fact]
    public void ThePlayersIconShowsTheUserInfoTheServerSent()
    {
        const string Person = GameRun.Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/";
        using (var run = new GameRun(Script))
        {
            run.LoginToLobby();
            run.Do("click " + TopBar + "Symbol/Background");
            string screen = run.WaitFor(Person, "PhoneNumber/PhoneNumber  label=\"未綁定\"");
            Assert.Contains("PlayerName/PlayerName  label=\"Tester\"", screen);
            Assert.Contains("Gold/Gold  label=\"5000\"", screen);
            Assert.Contains("PlayerID/PlayerID  label=\"1001\"", screen);
            Assert.Contains("Button_VipInfo/Frame  texture=badge1", screen);         // VIP level 1's badge
            Assert.Contains("Name/Button_PhoneAut", screen);                          // offered: no phone bound
        }
    }

    [Fact]
    public void TheVipBadgeInUserInfoShowsWhatIsLeftToTheNextLevel()
    {
        const string Page = GameRun.Box + "UI_VipLevel/Panel_VipLevel/Panel_VipPage/";
        using (var run = new GameRun(Script))
        {
            run.LoginToLobby();
            run.Do("click " + TopBar + "Symbol/Background");
            run.WaitFor(GameRun.Box + "UI_UserInfo", "Container_Person/Button_VipInfo");
            run.Do("click " + GameRun.Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Button_VipInfo");
            // ShowMeMoney row 2 (the next level) asks 500 stored; the player has stored 320
            string screen = run.WaitFor(Page, "Vip_HintChat/Content  label=\"再充值180元，即可升级\"");
            Assert.Contains("Vip_HintBar/Content  label=\"320/500\"", screen);
            Assert.Contains("Vip_Content/Title  label=\"累积充值320元\"", screen);
            Assert.Contains("Mark_Now  texture=badge1", screen);
            Assert.Contains("Mark_Next  texture=badge2", screen);
            Assert.Contains("Banner_BG  texture=Vip_background", screen);
        }
    }
}
