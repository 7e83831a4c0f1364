// The step the table tests share: a lobby tile's first tap downloads the game, a later one asks the server.
static class Tables1Steps
{
    /// <summary> Taps the tile until the client has sent MARK (e.g. "<- 18-18") or the lobby has closed. </summary>
    public static void TapTileUntilSent(GameRun run, string tile, string mark)
    {
        for (int i = 0; i < 10 && !run.ServerLog.Contains(mark); i++)
        {
            if (!run.Player.Run("click " + tile).StartsWith("ok"))
                break;
            run.Do("wait 1");
        }
    }
}
