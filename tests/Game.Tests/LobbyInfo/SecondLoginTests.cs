using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// What a login leaves for the next one the same day: the news' "not today" switch (GameNews.txt, the
// server's day of the year) and the ids of the notifications it scheduled (NotifiID.txt), which the next
// login cancels before it schedules them anew.
[Collection("Player")]
public class SecondLoginTests
{
    const string News = GameRun.Box + "UI_News/Panel_News/";

    static void Tap(GameRun run, string caption)
    {
        Assert.Equal("ok (GUI button)\n", run.Player.Run("click " + caption));
    }

    [Fact]
    public void TheNextLoginTheSameDayKeepsTheNewsOffAndCancelsTheNotificationsItReplaces()
    {
        var console = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(TextWriter.Synchronized(console));
        try
        {
            using (var run = new GameRun("tests/Game.Tests/LobbyInfo/script.txt"))
            {
                run.LoginToLobby();
                Tap(run, "Debug Menu");
                Tap(run, "Window_Base");
                Tap(run, "UIPage");
                Tap(run, "UI_News");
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

                // switched off for today: the news has nothing to show and closes at once
                Tap(run, "UI_News");
                run.Do("frames 10");
                Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_News"));
            }
        }
        finally { Console.SetOut(old); }

        string printed = console.ToString();
        string[] added = Regex.Matches(printed, @"LocalNotification\.Add\(\d+, Come back, Your daily coins are waiting, icon, (\d+)\)")
            .Select(m => m.Groups[1].Value).ToArray();
        string[] cancelled = Regex.Matches(printed, @"LocalNotification\.Cancel\((\d+)\)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(4, added.Length);
        Assert.Equal(added.Take(2), cancelled);
        Assert.True(printed.IndexOf("Cancel(" + cancelled[1] + ")") < printed.IndexOf(", icon, " + added[2] + ")"));
    }
}
