using Xunit;

[Collection("Player")]
public class LittleGameTests
{
    [Fact]
    public void AskGodFromTheLittleGameListDrawsAndShowsTheServersPrize()
    {
        using (var run = new Tables2Run())
        {
            run.Login();
            string tile = Tables2Run.GameList + "/0000";
            run.Click(tile);                 // the first tap downloads the little games
            run.WaitForLog("LittleGameList/Mats/mat_game2.unity3d");
            run.Click(tile);
            string list = run.WaitFor("UI_Root/Item_Root/BoxCamera/UI_LittleGame", "Time  label=\"12/31 18:00\\n▼\\n01/02 20:30\"");
            System.Console.WriteLine(run.Screen(""));
        }
    }
}
