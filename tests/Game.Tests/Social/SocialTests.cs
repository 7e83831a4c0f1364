using Xunit;

// Chat, activities, promotion and the login prize: each opened from the lobby as a player does, the
// script server answering what the client asks (social.txt, loginprize.txt).
[Collection("Player")]
public class SocialTests
{
    const string Chat = GameRun.Box + "UI_ChatWindows/Panel_ChatWindows/Container/";
    const string Activity = GameRun.Box + "UI_Activity/Panel_Activity/";
    const string Promotion = GameRun.Box + "UI_Promotion/Panel_Promotion/";
    const string LoginPrize = GameRun.Box + "UI_LoginPrize/Panel_LoginPrize/";

    // Opens the lobby's chat and sends the line "Hi all".
    static void SayHiAll(GameRun run)
    {
        run.Do("click " + SocialLobby.ChatOpen);
        run.WaitFor(Chat + "ButtonMgr", "ChatInput");
        run.Do("type " + Chat + "ButtonMgr/ChatInput Hi all");
        run.Do("click " + Chat + "ButtonMgr/Button_Send");
    }

    [Fact]
    public void ChatSendsALineAndShowsTheLineTheServerPushes()
    {
        using (var run = SocialLobby.Start())
        {
            SayHiAll(run);

            run.WaitFor(Chat + "Panel_Common1/ChatWindow/Table", "Hello everyone");
            // TChatMgr.Send_PublicMsg: the text (H.i. .a.l.l.), then channel 1
            Assert.Contains("<- 6-1 serial", run.ServerLog);
            Assert.Contains("48 00 69 00 20 00 61 00 6c 00 6c 00 01", run.ServerLog);
            Assert.Contains("input=\"\"", run.Player.Run("screen " + Chat + "ButtonMgr/ChatInput"));
        }
    }

    [Fact]
    public void AMutedPlayersLineIsRefusedWithTheWholeMinutesLeft()
    {
        using (var run = SocialLobby.Start("muted.txt"))
        {
            SayHiAll(run);
            // Rcv_006_010: OD.MuteTime 12:05:30 less the server time 12:00:00, in whole minutes, as a system line
            string line = run.WaitFor(Chat + "Panel_Common1/ChatWindow/Table/0/Chat", "muted");
            Assert.Contains("text  label=\"You are muted for 5 more minutes.\"", line);
            Assert.Contains("background  sprite=SystemBubble", line);
        }
    }

    [Fact]
    public void AChatPartnersNameOpensTheirProfile()
    {
        using (var run = SocialLobby.Start())
        {
            SayHiAll(run);
            run.WaitFor(Chat + "Panel_Common1/ChatWindow/Table/0/Chat/name", "label=\"[Anna]：\"");

            // OUIChatWindowsCommonInfo.Button_Look -> TCommunityMgr.Send_GetPlayerInfo(2002) -> the user info of that player
            run.Do("click " + Chat + "Panel_Common1/ChatWindow/Table/0/Chat/name");
            string person = GameRun.Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/";
            string screen = run.WaitFor(person, "label=\"Anna\"");
            Assert.Contains("label=\"2002\"", screen);
            Assert.Contains("<- 254-2 serial", run.ServerLog);
            Assert.Contains("(4 bytes): d2 07 00 00", run.ServerLog);
        }
    }

    [Fact]
    public void AChatPartnersProfileDoesNotShowTheLoggedInPlayersAvatar()
    {
        using (var run = SocialLobby.Start())
        {
            SayHiAll(run);
            run.WaitFor(Chat + "Panel_Common1/ChatWindow/Table/0/Chat/name", "label=\"[Anna]：\"");
            run.Do("click " + Chat + "Panel_Common1/ChatWindow/Table/0/Chat/name");
            // OUISymbol.LoadListPic for player 2002: no picture of theirs is cached, so the no-head picture, not
            // the logged-in player's own (PicID 1, avatar09); the outline is set after the picture
            string model = run.WaitFor(GameRun.Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Model", "Outline  texture=outline");
            Assert.Contains("Model/Texture  texture=NoHead", model);
        }
    }

    [Fact]
    public void ChatIsRefusedToAnAccountWithoutAPhoneAndOffersTheRegistration()
    {
        using (var run = SocialLobby.Start("noauth.txt"))
        {
            // OUIChat.OpenChatWindows: Const_Common.CheckPhoneAuth opens the registration instead
            run.Do("click " + SocialLobby.ChatOpen);
            run.WaitFor(GameRun.Box, "UI_Register");
            Assert.DoesNotContain("UI_ChatWindows", run.Player.Run("screen " + GameRun.Box));
        }
    }

    [Fact]
    public void ActivitiesListTheRunningOnesAndShowTheSelectedOnesDetail()
    {
        using (var run = SocialLobby.Start())
        {
            run.Do("click " + SocialLobby.TopBarBot + "Activity");
            string list = run.WaitFor(Activity + "Panel_Select/Panel_List/Container", "New Year Bonus");
            // Data_Activity rows running at the server time (2024-01-01 12:00) in table order; "Old Event" ended in 2020
            Assert.Contains("0000/Text  label=\"New Year Bonus\"", list);
            Assert.Contains("0001/Text  label=\"Lucky Spin Week\"", list);
            Assert.Contains("0002/Text  label=\"VIP Night\"", list);
            Assert.Contains("0003/Text  label=\"Friends Cup\"", list);
            Assert.DoesNotContain("Old Event", list);
            Assert.Contains("label=\"Play any game during the New Year week for a bonus.\"", run.Player.Run("screen " + Activity + "Panel_Info/Panel_Comment"));

            run.Do("click " + Activity + "Panel_Select/Panel_List/Container/0002");
            Assert.Contains("label=\"VIP tables stay open all night.\"", run.Player.Run("screen " + Activity + "Panel_Info/Panel_Comment"));
            Assert.Contains("0002/Background1", run.Player.Run("screen " + Activity + "Panel_Select/Panel_List/Container/0002"));

            run.Do("click " + Activity + "Button_Back");
            run.Do("frames 2");
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Box + "UI_Activity"));
        }
    }

    [Fact]
    public void PromotionShowsThePlayersFiguresAndTheQrCodeOfItsLink()
    {
        using (var run = SocialLobby.Start())
        {
            run.Do("click " + SocialLobby.TopBarBot + "Promotion");
            // M_playedscore.aspx Kind=0: the player's summary
            string labels = run.WaitFor(Promotion + "PageList/PromotionList/LabelList", "label=\"12\"");
            Assert.Contains("LabelList/0  label=\"7\"", labels);
            Assert.Contains("LabelList/1  label=\"1001\"", labels);
            Assert.Contains("LabelList/3  label=\"5\"", labels);
            Assert.Contains("/CAdmin/Model/M_playedscore.aspx?Kind=0&PlayerID=1001", run.ServerLog);

            // No saved short link: the link service (the server's, GAME_SHORTENER_URL) keeps the share address and gives a short link
            string link = "http://127.0.0.1:16889/s/1";
            string page = run.WaitFor(Promotion + "PageList/PromotionList", "Link/Label  label=\"" + link + "\"");
            Assert.Contains("MyID/Info/ID  label=\"1001\"", page);
            Assert.DoesNotContain("QrCodeTexture  texture=(none)", page);
            Assert.Equal(link, ReadQrCode(Promotion + "PageList/PromotionList/QrCodeTexture"));
            Assert.Equal("http://127.0.0.1:16889/CAdmin/View/V_PromotionCode.aspx?PlayerID=1001",
                new System.Net.Http.HttpClient().GetAsync(link).Result.RequestMessage.RequestUri.ToString());
        }
    }

    [Fact]
    public void PromotionsNextPageShowsTheLaterReferrals()
    {
        using (var run = SocialLobby.Start("promotion.txt"))
        {
            run.Do("click " + SocialLobby.TopBarBot + "Promotion");
            run.WaitFor(Promotion + "PageList/PromotionList/LabelList", "label=\"2001\"");
            // M_playedscore.aspx Kind=2: nine referrals, seven a page
            run.Do("click " + Promotion + "BtnList/DirectlyBtn");
            run.WaitFor(Promotion + "PageList/DirectlyList/LabelList", "LabelList/0/1  label=\"P1\"");

            // LeftBtn steps forward: the second page starts at the eighth referral
            run.Do("click " + Promotion + "PageList/DirectlyList/ChangeList/LeftBtn");
            Assert.Contains("NowPage  label=\"2\"", run.Player.Run("screen " + Promotion + "PageList/DirectlyList/ChangeList"));
            string rows = run.Player.Run("screen " + Promotion + "PageList/DirectlyList/LabelList");
            Assert.Contains("LabelList/0/1  label=\"P8\"", rows);
            Assert.Contains("LabelList/1/1  label=\"P9\"", rows);
            Assert.Contains("LabelList/2/1  label=\"\"", rows);
        }
    }

    // What a phone's camera reads from the texture the screen shows.
    static string ReadQrCode(string path)
    {
        var texture = (UnityEngine.Texture2D)UnityEngine.GameObject.Find(path).GetComponent<UITexture>().mainTexture;
        UnityEngine.Color32[] pixels = texture.GetPixels32();
        byte[] rgb = new byte[pixels.Length * 3];
        for (int i = 0; i < pixels.Length; i++)
        {
            rgb[i * 3] = pixels[i].r;
            rgb[i * 3 + 1] = pixels[i].g;
            rgb[i * 3 + 2] = pixels[i].b;
        }
        var source = new ZXing.RGBLuminanceSource(rgb, texture.width, texture.height, ZXing.RGBLuminanceSource.BitmapFormat.RGB24);
        return new ZXing.QrCode.QRCodeReader().decode(new ZXing.BinaryBitmap(new ZXing.Common.HybridBinarizer(source))).Text;
    }

    [Fact]
    public void TheLoginPrizeTheServerPushesStampsTodayAndShowsItsPrize()
    {
        using (var run = SocialLobby.Start("loginprize.txt"))
        {
            // KeepLogInTime kind 1: 7 days from 2024-01-01; the player is on day 3 (KeepLogInCount)
            Assert.Contains("01月[FFFF00]01日[FFFFFF]~[FFFF00][FFFF00]01月[FFFF00]07日", run.WaitFor(LoginPrize + "Title", "01日"));
            string center = run.WaitFor(LoginPrize + "Container_Center/Prize1", "label=\"300\"");
            Assert.Contains("ItemName  label=\"Lucky Box\"", center);
            string blocks = run.Player.Run("screen " + LoginPrize + "Container_Block");
            Assert.Contains("Block01/Clear", blocks);
            Assert.Contains("Block03/Clear", blocks);
            Assert.DoesNotContain("Block04/Clear", blocks);
            Assert.Contains("Block03/Background  sprite=date_back_non", blocks);
            Assert.Contains("Block04/Background  sprite=date_back", blocks);

            // A later day shows its prize once today's icons have loaded (clicks meanwhile are ignored)
            run.Do("wait 0.5");
            run.Do("click " + LoginPrize + "Container_Block/Block05");
            run.WaitFor(LoginPrize + "Container_Center/Prize1", "label=\"500\"");
        }
    }
}
