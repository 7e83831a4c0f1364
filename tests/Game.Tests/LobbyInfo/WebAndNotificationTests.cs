using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("Player")]
public class WebAndNotificationTests
{
    const string Script = "tests/Game.Tests/LobbyInfo/script.txt";

    [Fact]
    public void TheSettingsFanPageOpensTheWebViewWithItsAddressAndBackClosesBoth()
    {
        const string Web = GameRun.Box + "UI_WebView";
        using (var run = new GameRun(Script))
        {
            run.LoginToLobby();
            run.Do("click " + GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/Setting");
            run.WaitFor(GameRun.Box + "UI_Setting", "Container/Button_Facebook");
            run.Do("click " + GameRun.Box + "UI_Setting/Panel_Setting/Panel_GameSetting/Container/Button_Facebook");
            run.WaitFor(Web, "Panel_WebView/Background/Button_Back");
            Assert.Equal("https://link.example/fanpage", Prime31.EtceteraAndroid.InlineWebViewUrl);
            Assert.True(Prime31.EtceteraAndroid.InlineWebViewVisible);

            run.Do("click " + Web + "/Panel_WebView/Background/Button_Back");
            Assert.StartsWith("no such object", run.Player.Run("screen " + Web));
            Assert.False(Prime31.EtceteraAndroid.InlineWebViewVisible);
        }
    }

    [Fact]
    public void LoggingInSchedulesTheWeeklyNotificationOnceADayForItsDays()
    {
        var console = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(TextWriter.Synchronized(console));
        try
        {
            using (var run = new GameRun(Script))
            {
                run.LoginToLobby();
            }
        }
        finally { Console.SetOut(old); }

        // Notification row 1: 2 days at 21:30 from tomorrow, title and text from GameString 1 and 2
        var adds = Regex.Matches(console.ToString(), @"AndroidJava: com\.diamond\.notifi\.LocalNotification\.Add\((\d+), Come back, Your daily coins are waiting, icon, (\d+)\)")
            .Select(m => int.Parse(m.Groups[1].Value)).ToList();
        Assert.Equal(2, adds.Count);
        Assert.InRange(adds[0], 1, 2 * 24 * 3600);
        Assert.Equal(24 * 3600, adds[1] - adds[0]);
    }
}
