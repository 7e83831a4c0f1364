using Xunit;

// The player's photo: from the top bar's head picture to the user info, its photo button and the
// avatar screen (TUI_Photo, OUIAvatar); the server keeps the picture chosen (social.txt, on 254 4).
[Collection("Player")]
public class PhotoTests
{
    const string Photo = GameRun.Box + "UI_Photo/Panel_Photo/";

    [Fact]
    public void APlayerPicksAFemaleAvatarAndSavesIt()
    {
        using (var run = SocialLobby.Start())
        {
            run.Do("click " + GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/Symbol/Background");
            run.WaitFor(GameRun.Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person", "Button_SetPhoto");
            run.Do("click " + GameRun.Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Button_SetPhoto");
            const string Symbol = GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/Symbol/Texture";
            // PicID 1: the male area shows, the model has the player's picture (THeadPicMgr's order of mat_avatar)
            run.WaitFor(Photo + "Icon_Area_Male", "Button_Icon_07");
            Assert.Contains("Model/Texture  texture=avatar09", run.Player.Run("screen " + Photo + "Model"));
            Assert.Contains("texture=avatar09", run.Player.Run("screen " + Symbol));

            run.Do("click " + Photo + "ChoiceGender/Button_Female");
            run.WaitFor(Photo + "Icon_Area_Female", "Button_Icon_03/Icon  texture=avatar03");
            Assert.DoesNotContain("Icon_Area_Male", run.Player.Run("screen " + Photo));
            run.Do("click " + Photo + "Icon_Area_Female/Button_Icon_03");
            Assert.Contains("Model/Texture  texture=avatar03", run.Player.Run("screen " + Photo + "Model"));
            Assert.Contains("texture=avatar09", run.Player.Run("screen " + Symbol));

            // OUIAvatar.Button_Save sends the picture id, 8 + 3; the server's PicID reloads the top bar's picture
            run.Do("click " + Photo + "Button_Save");
            run.WaitFor(Symbol, "texture=avatar03");
            Assert.Contains("<- 254-4 serial", run.ServerLog);
            Assert.Contains("(1 bytes): 0b", run.ServerLog);
        }
    }
}
