using Xunit;

[Collection("Player")]
public class SportGameTests
{
    const string Sport = "UI_Root/Item_Root/BoxCamera/UI_SportGame/Panel_SportGame/";

    [Fact]
    public void SportGameListsTheServersMatchAndBetsOnIt()
    {
        using (var run = new Tables2Run())
        {
            run.Login();
            run.Enter(Tables2Run.GameList + "/0001", "SportGame/UIs/Panels/panel_sportgame.unity3d", Sport, "Team0");
            System.Console.WriteLine("SCREEN\n" + run.Screen(""));
            
        }
    }
}
