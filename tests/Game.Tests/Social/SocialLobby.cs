// The social tests' way in: a guest login to the lobby (the example's), and the lobby's places they click.
public static class SocialLobby
{
    public const string TopBarBot = GameRun.Main + "UI_Common/Panel_TopBar/Container/Container_Bot/";
    public const string ChatOpen = GameRun.Main + "UI_Common/Panel_Chat/Container/Chat/ChatOpen";

    public static GameRun Start(string script = "social.txt")
    {
        var run = new GameRun("tests/Game.Tests/Social/" + script);
        run.WaitFor(GameRun.Login + "Container_China/Container", "Button_Guest_Login");
        run.Do("click " + GameRun.Login + "Container_China/Container/Button_Guest_Login");
        run.WaitFor(GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_");
        return run;
    }
}
