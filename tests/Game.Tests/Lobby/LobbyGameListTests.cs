using System.IO;
using Xunit;

// The lobby's game list: a game downloaded from its tile, then removed from the settings' list.
[Collection("Player")]
public class LobbyGameListTests
{
    const string Tile = Lobby.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";
    const string Remove = Lobby.Box + "UI_Setting/Panel_Setting/Panel_GameRemove/Container/Panel_List/Container";

    [Fact]
    public void AGameIsDownloadedFromItsTileAndRemovedInTheSettings()
    {
        using (var run = Lobby.Start())
        {
            string tPanel = UnityEngine.Application.persistentDataPath + "/Resources/TW/Games/FruitSlot/UIs/Panels/panel_fruitslot.unity3d";
            Assert.Contains("Top/Icon_Background  texture=Game_Fruit", run.Screen(Tile));
            Assert.False(File.Exists(tPanel));

            // The first tap downloads the game (its version list, then its files); the tile's bar goes at the end.
            run.Click(Tile);
            run.WaitForLog("GET /Game/Android/Resources/TW/Games/FruitSlot/UIs/Items/item_fruitslot.unity3d");
            run.WaitGone(Tile + "/Top/DownloadBar");
            Assert.Contains("GET /Game/Android/Resources/TW/Versions/Ver_FruitSlot.res", run.ServerLog);
            Assert.True(File.Exists(tPanel));

            // The settings' remove tab lists it; removing asks first, then deletes its files.
            run.Click(Lobby.TopBar + "Setting");
            run.WaitFor(Lobby.Box + "UI_Setting/Panel_Setting", "Button_Remove");
            run.Click(Lobby.Box + "UI_Setting/Panel_Setting/Button_Remove");
            run.WaitFor(Remove, "0000/Name  label=\"Fruit Slot\"");
            run.Click(Remove + "/0000/Button_Remove");
            Assert.Contains("Fruit Slot", run.WaitFor(Lobby.Box + "UI_Remove/Panel_MessageBox", "Button_Confirm"));
            run.Click(Lobby.Box + "UI_Remove/Panel_MessageBox/Button_Confirm");
            run.WaitGone(Remove + "/0000");
            run.WaitGone(Lobby.Box + "UI_Remove");
            Assert.False(File.Exists(tPanel));
        }
    }
}
