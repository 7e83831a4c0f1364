using System.IO;
using Xunit;

// The news' "not today" switch: closing the news with it on saves the server's day of the year
// (GameNews.txt), and the next login that day shows no news (Const_Common.CheckOpenNews). Without a
// bound phone that login's news has no row left to show and closes at once.
[Collection("Player")]
public class SecondLoginTests
{
    const string News = GameRun.Box + "UI_News/Panel_News/";

    [Fact]
    public void TheNewsSwitchedOffForTodayStaysOffAtTheNextLogin()
    {
        using (var run = new GameRun("tests/Game.Tests/LobbyInfo/script.txt"))
        {
            run.LoginToLobby();
            run.OpenUIPage();
            run.ClickGUI("UI_News");
            run.WaitFor(News, "Background  texture=News_02");
            run.Do("click " + News + "OpenTipTop/Button_TipTop");
            Assert.Contains("Button_TipTop/Background  sprite=switch_open", run.Player.Run("screen " + News));
            run.Do("click " + News + "Button_Back");
            run.WaitFor(News, "Background  texture=News_03");
            run.Do("click " + News + "Button_Back");
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_News"));
            Assert.True(File.Exists(UnityEngine.Application.persistentDataPath + "/Resources/TW/Lobby/Save/GameNews.txt"));

            run.Do("click " + GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/Symbol/Background");
            run.WaitFor(GameRun.Box + "UI_UserInfo", "Name/Button_Logout");
            run.Do("click " + GameRun.Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Name/Button_Logout");
            run.LoginToLobby();

            run.ClickGUI("UI_News");
            run.Do("frames 10");
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_News"));
        }
    }
}
