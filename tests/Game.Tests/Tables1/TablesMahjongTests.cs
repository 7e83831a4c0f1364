/*
 * Two tests drive the client from the lobby into mahjong against a scripted server, each logging
 * in, tapping the first game tile until the room request is sent, then choosing Slot01 of the
 * first room row. The first follows one dealt and settled round through the seats' money and
 * totals, then exits and checks that the exit request went out and the mahjong UI is destroyed.
 * The second presses the call-for-players button and waits for the chat request's text to appear
 * in the server log.
 */
using Xunit;

[Collection("Player")]
public class TablesMahjongTests
{
    /// <summary>
    /// The lobby's first game tile; both tests tap it, once to download and again to ask for rooms.
    /// </summary>
    const string Tile = GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container/0000";
    const string Rooms = GameRun.Box + "UI_MahjongSelect/Panel_MahjongSelect/Panel_Main/Panel_List/0/";
    const string MJ = GameRun.Main + "UI_Mahjong/Panel_Mahjong/InfoContainer/";

    [Fact]
    public void APlayerPicksARoomIsDealtAHandSeesTheRoundsResultTheServerSentAndLeaves()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/mahjong.txt"))
        {
            run.LoginToLobby();
            // The first tap downloads the game (TW/Versions/Ver_Mahjong.res), the next asks for the rooms.
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 34-18");
            // Waiting for Slot01's rate of 100 ensures the room list is built before it is
            // clicked.
            run.WaitFor(Rooms + "Slot01/Rate0", "label=\"100\"");

            run.Do("click " + Rooms + "Slot01");
            // The table brings the player's coins (34-17, the stake); the server deals and settles the round.
            run.WaitFor(MJ + "PlayerInfo/Player0/Info/LastCard", "label=\"80\"");
            // 5300 is the money after the round is settled, read only after the last dealt card
            // has appeared.
            run.WaitFor(MJ + "PlayerInfo/Player0/Info/Money", "label=\"5300\"");
            Assert.Contains("<- 34-17 serial", run.ServerLog);
            Assert.Contains("label=\"300\"", run.Player.Run("screen " + MJ + "PlayerInfo/Player0/Info/TotalMoney"));
            // Seat 0 wins 300 and seat 1 loses the same 300, so the two totals cancel.
            Assert.Contains("label=\"-300\"", run.Player.Run("screen " + MJ + "PlayerInfo/Player1/Info/TotalMoney"));
            Assert.Contains("WinCount  label=\"2", run.Player.Run("screen " + MJ + "SubTable/Table/WinItem"));

            run.Do("click " + MJ + "StageKind/Button_Exit");
            // Leaving is seen when the lobby's game list is back with the mahjong tile's texture.
            run.WaitFor(GameRun.Main + "UI_Game/Panel_Game/Panel_List/Container", "texture=Game_MJ16");
            Assert.Contains("<- 34-10 serial", run.ServerLog);
            Assert.StartsWith("no such object", run.Player.Run("screen " + GameRun.Main + "UI_Mahjong"));
        }
    }

    [Fact]
    public void TheCallForPlayersNamesTheTablesBetsFromMinToMax()
    {
        using (var run = new GameRun("tests/Game.Tests/Tables1/mahjong_callman.txt"))
        {
            run.LoginToLobby();
            Tables1Steps.TapTileUntilSent(run, Tile, "<- 34-18");
            run.WaitFor(Rooms + "Slot01/Rate0", "label=\"100\"");
            run.Do("click " + Rooms + "Slot01");
            run.WaitFor(MJ + "PlayerInfo/Player0/Info/Money", "label=\"5000\"");

            // 3 players: the public chat (6-1) asks for 1 more, with the bets of 34-1 (8 and 100), UTF-16.
            run.Do("click " + MJ + "StageKind/Button_CallMan");
            // The pattern puts a dot between each character of "bets 8 to 100", matching how the
            // log shows the UTF-16 text.
            run.WaitForLog("b.e.t.s. .8. .t.o. .1.0.0.");
        }
    }
}
