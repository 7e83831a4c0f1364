using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The player's session: local notifications at login, the line dropped and taken up again, a new login.
[Collection("Player")]
public class LobbyAccountTests
{
    const string Box = Lobby.Box;
    const string Name = Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Name/";
    const string Notification = "AndroidJava: com.diamond.notifi.LocalNotification.";

    static int Count(string vText, string vPart)
    {
        return Regex.Matches(vText, Regex.Escape(vPart)).Count;
    }

    static void Logout(GameRun run)
    {
        run.Click(Lobby.TopBar + "Symbol/Background");
        run.WaitFor(Name, "PlayerName  label=\"Tester\"");
        run.Click(Name + "Button_Logout");
    }

    [Fact]
    public void LoginSchedulesTheDailyRemindersAndTheNextLoginCancelsThem()
    {
        TextWriter tOut = Console.Out;
        var tCalls = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(tCalls));
        try
        {
            using (var run = Lobby.Start())
            {
                // Notification table row 0: a reminder a day for 2 days, its texts from the GameString table.
                run.WaitFor(Lobby.TopBar + "Money/Label", "5000");
                string tFirst = tCalls.ToString();
                Assert.Equal(2, Count(tFirst, Notification + "Add("));
                Assert.Contains("Come back, Your daily coins are waiting, icon, ", tFirst);
                Assert.Equal(0, Count(tFirst, Notification + "Cancel("));
                MatchCollection tIds = Regex.Matches(tFirst, "daily coins are waiting, icon, (\\d+)\\)");

                Logout(run);
                run.WaitGone(Lobby.Main + "UI_Common");
                // The login screen holds the saved account: its login button logs in again.
                run.Click(GameRun.Login + "Container_Select/Container/Button_Diamond");
                run.Click(GameRun.Login + "Container_Diamond/Container/Button_Login");
                run.WaitFor(Lobby.TopBar + "Money/Label", "5000");
                string tSecond = tCalls.ToString().Substring(tFirst.Length);
                // The saved ids of the first login are cancelled before two new reminders go in.
                foreach (Match tId in tIds)
                    Assert.Contains(Notification + "Cancel(" + tId.Groups[1].Value + ")", tSecond);
                Assert.Equal(2, Count(tSecond, Notification + "Add("));
            }
        }
        finally
        {
            Console.SetOut(tOut);
        }
    }

    [Fact]
    public void ADroppedLineIsTakenUpAgainWithoutANewLogin()
    {
        using (var run = Lobby.Start())
        {
            run.WaitForLog("<- 1-199 ");
            Assert.Equal(1, Count(run.ServerLog, " connected"));
            run.ClickGUI("Debug Menu");
            run.ClickGUI("Window_Net");
            run.ClickGUI("Disconnect");
            // The next ping finds the line closed, connects again and goes on pinging, still logged in.
            run.WaitForLog(" disconnected");
            string tBefore = run.ServerLog;
            run.Do("wait 2");
            string tAfter = run.ServerLog.Substring(tBefore.Length);
            Assert.Contains(" connected", tAfter);
            Assert.Contains("<- 1-199 ", tAfter);
            Assert.Equal(1, Count(run.ServerLog, "<- 1-1 "));
            Assert.Contains("label=\"5000\"", run.Screen(Lobby.TopBar + "Money/Label"));
        }
    }

    [Fact]
    public void KickedByTheServerThePlayerLogsInAgain()
    {
        using (var run = Lobby.Start("tests/Game.Tests/Lobby/relogin.txt"))
        {
            Logout(run);
            run.WaitFor(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm", "label=\"[FFFFFF]Yes\"");
            Assert.Equal(1, Count(run.ServerLog, "<- 1-1 "));
            run.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm");
            // TGameMgr.ReLogin: a new line and the saved account's login, back to the lobby.
            run.WaitForLog("-> 14-2");
            for (int i = 0; i < 25 && Count(run.ServerLog, "<- 1-1 ") < 2; i++)
                run.Do("wait 0.2");
            Assert.Equal(2, Count(run.ServerLog, "<- 1-1 "));
            Assert.Equal(2, Count(run.ServerLog, " connected"));
            run.WaitFor(Lobby.TopBar + "Money/Label", "label=\"5000\"");
        }
    }

    [Fact]
    public void RegisterBindsThePhoneThenLogsOutToTheNewAccount()
    {
        const string Register = Box + "UI_Register/Panel_Register/Register/";
        using (var run = Lobby.Start())
        {
            run.Click(Lobby.TopBar + "Symbol/Background");
            // ForeverMark has no phone flag: the user info offers the binding.
            run.WaitFor(Name + "PhoneNumber/PhoneNumber", "label=\"未綁定\"");
            run.Click(Name + "Button_PhoneAut");
            run.WaitFor(Register + "PhoneNumber/input/Label", "label=\"请输入电话号码\"");
            run.Do("type " + Register + "PhoneNumber/input 13800138000");
            run.Do("type " + Register + "Verification_Code/input 1234");
            // A password may hold a query's delimiters: it is sent escaped.
            run.Do("type " + Register + "New_Password/input secret&12");
            run.Do("type " + Register + "Confirm_Password/input secret21");
            // Passwords that differ are refused before anything is sent.
            run.Click(Register + "Confirm_Btn");
            run.WaitFor(Box + "UI_Msg", "Msg");
            Assert.DoesNotContain("PhoneCheck.aspx", run.ServerLog);

            run.Do("type " + Register + "Confirm_Password/input secret&12");
            run.Click(Register + "Confirm_Btn");
            run.WaitForLog("GET /CAdmin/slotapi/PhoneCheck.aspx?PlayerID=1001&PhoneNum=13800138000&Action=BindAccount&AuthCode=1234&");
            Assert.Contains("&Password=secret%2612&RefferID=0 -> 200", run.ServerLog);
            run.WaitFor(Box + "UI_OneBtnMsg/Panel_MessageBox/Text", "恭喜！您已经成功完善个人资讯");
            // Its button saves the phone and password as a login and logs out.
            run.Click(Box + "UI_OneBtnMsg/Panel_MessageBox/Button_Confirm");
            run.WaitForLog("<- 1-19 ");
            run.WaitGone(Lobby.Main + "UI_Common");
            string tAccounts = File.ReadAllText(UnityEngine.Application.persistentDataPath + "/Resources/TW/Lobby/Datas/Account.txt");
            Assert.Contains("13800138000", tAccounts);
        }
    }
}
