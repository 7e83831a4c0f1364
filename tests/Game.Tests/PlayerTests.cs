using System;
using System.IO;
using Xunit;

// The player and the engine stand-in's frame loop are one per process, so this runs apart from the other tests.
[CollectionDefinition("Player", DisableParallelization = true)]
public class PlayerCollection { }

[Collection("Player")]
public class PlayerTests
{
    [Fact]
    public void TheClientStartsThroughThePlayerAndOpensUIRoot()
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH")))
        {
            string dir = Path.Combine(Path.GetTempPath(), "PlayerTests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", dir);
        }

        var player = new Player();
        string started = player.Start();
        Assert.True(player.Started, started);

        string screen = "";
        for (int i = 0; i < 20 && !player.QuitRequested; i++)
        {
            Assert.Equal("ok\n", player.Run("wait 1"));
            screen = player.Run("screen UI_Root");
            if (screen.Contains("UI_Root/Item_Root/MainCamera")) break;
        }
        // UI_Root has opened when the Item_Root of its bundle hangs under it, with the cameras the screens use.
        Assert.StartsWith("UI_Root", screen);
        Assert.Contains("UI_Root/Item_Root/MainCamera", screen);
        Assert.False(player.QuitRequested);
    }
}
