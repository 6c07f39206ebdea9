using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The start (issue D): boot, menus, save slots, options, pause and exit, played through the host.
public class StartTests : IDisposable
{
    readonly string saves = Path.Combine(Path.GetTempPath(), "platformer-tests-" + Guid.NewGuid().ToString("N"));

    public StartTests() => Game.Boot(saves);

    public void Dispose() => Directory.Delete(saves, true);

    static UI Ui => GameMaster.GM.UI;

    [Fact]
    public void BootShowsTheTitleWithItsTunePlaying()
    {
        Game.Frames(300);
        Assert.True(File.Exists(Path.Combine(saves, "POV.syr")));
        Assert.True(File.Exists(Path.Combine(saves, "POPT.syr")));
        Assert.Equal(GameMaster.STATE.UI, GameMaster.GM.GAMESTATE);
        Assert.Equal("SPLASH", Ui.SelectedButton.name);
        AudioSource bgm = GameMaster.GM.BGM.GetComponent<AudioSource>();
        Assert.Equal("OST 0", bgm.clip.name);
    }
}
