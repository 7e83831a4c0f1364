using Xunit;

// The user info's photo screen (TUI_Photo with its OUIAvatar): pick a portrait and save it.
[Collection("Player")]
public class PhotoTests
{
    [Fact]
    public void APickedPortraitShowsOnTheModelAndSavingSendsItsId()
    {
        using (var run = new GameRun("tests/Game.Tests/Shop/shop.txt"))
        {
            run.LoginToLobby();
            run.Do("click " + GameRun.Main + "UI_Common/Panel_TopBar/Container/Container/Symbol/Background");
            const string Person = GameRun.Box + "UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/";
            run.WaitFor(Person, "Button_SetPhoto");
            run.Do("click " + Person + "Button_SetPhoto");
            const string Photo = GameRun.Box + "UI_Photo/Panel_Photo/";
            run.WaitFor(Photo + "Model/Texture", "texture=");

            run.Do("click " + Photo + "ChoiceGender/Button_Female");
            string icon = run.Player.Run("screen " + Photo + "Icon_Area_Female/Button_Icon_02/Icon");
            string texture = icon.Substring(icon.IndexOf("texture=")).Trim();
            Assert.NotEqual("texture=(none)", texture);
            run.Do("click " + Photo + "Icon_Area_Female/Button_Icon_02");
            Assert.Contains("Model/Texture  " + texture, run.Player.Run("screen " + Photo + "Model/Texture"));

            run.Do("click " + Photo + "Button_Save");
            run.Do("wait 0.5");
            // The female portraits follow the eight male ones: the third is id 10.
            Assert.Contains("<- 254-4 serial", run.ServerLog);
            Assert.Contains("(1 bytes): 0a", run.ServerLog);
        }
    }
}
