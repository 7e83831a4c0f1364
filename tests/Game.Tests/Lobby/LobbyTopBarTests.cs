using Xunit;

// The lobby's top bar and the screens its buttons open.
[Collection("Player")]
public class LobbyTopBarTests
{
    const string TopBar = LobbyRun.TopBar;
    const string Box = LobbyRun.Box;

    [Fact]
    public void ProclamationShowsTheOfficialNotice()
    {
        using (var run = new LobbyRun())
        {
            run.LoginAsGuest();
            run.Click(TopBar + "AnnounceMent");
            string tScreen = run.WaitFor(Box + "UI_Proclamation/Panel_Proclamation/Panel_Info", "【健康游戏，禁止赌博】");
            Assert.Contains("禁止非法组织", tScreen);
            run.Click(Box + "UI_Proclamation/Panel_Proclamation/Button_Back");
            run.WaitGone(Box + "UI_Proclamation");
        }
    }

    [Fact]
    public void CustomerServiceOpensAndCloses()
    {
        using (var run = new LobbyRun())
        {
            run.LoginAsGuest();
            run.Click(TopBar + "CustomerService");
            run.WaitFor(Box + "UI_CustomerService", "Panel_CustomerService/Button_Exit");
            run.Click(Box + "UI_CustomerService/Panel_CustomerService/Button_Exit");
            run.WaitGone(Box + "UI_CustomerService");
        }
    }

    [Fact]
    public void UserInfoShowsThePlayer()
    {
        using (var run = new LobbyRun())
        {
            run.LoginAsGuest();
            run.Click(TopBar + "Symbol/Background");
            string tName = Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Name/";
            string tScreen = run.WaitFor(tName, "PlayerName  label=\"Tester\"");
            Assert.Contains("Gold/Gold  label=\"5000\"", tScreen);
            Assert.Contains("PlayerID/PlayerID  label=\"1001\"", tScreen);
        }
    }
}
