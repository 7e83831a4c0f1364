using UnityEngine;

/// <summary>
/// Takes the player where a notice's or an activity's button points (InGame with the button's
/// kind): kind 3 asks for phone authentication, 902 (eHomePageLinkKind.H5GGStore) opens the store,
/// and a game id acts as a tap on that game's tile in the lobby list, so the download, hall, level
/// and VIP checks of the tile apply. A kind with no tile on the list does nothing.
/// </summary>
public class OUIInGame : MonoBehaviour
{
    public static void InGame(int vKind)
    {
        switch (vKind)
        {
            case 3:
                Const_Common.AskPhoneAuth();
                return;
            case (int)eHomePageLinkKind.H5GGStore:
                GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.Shop, new rUI_Shop((int)eShopType.Golden, (int)eShopKind.GooglePay));
                return;
        }

        TUI_Game vGame = GameInfo.UIMgr.GetUI(eUI.Game) as TUI_Game;
        if (vGame == null || vGame.GameList == null)
            return;

        OUIGameInfoDG vTile = vGame.GameList.GetInfoDG((eResData)vKind);
        if (vTile == null || vTile.GameType != vKind)
            return;

        vTile.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
}
