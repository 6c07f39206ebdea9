using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test boots the game through the host in a save folder of its own, and plays it as a player
/// would: buttons, the stick, frames.</summary>
public abstract class Play : IDisposable
{
    protected readonly string saves = Path.Combine(Path.GetTempPath(), "platformer-tests-" + Guid.NewGuid().ToString("N"));

    protected Play() => Game.Boot(saves);

    public void Dispose()
    {
        Time.timeScale = 1f;
        Directory.Delete(saves, true);
    }

    protected static UI Ui => GameMaster.GM.UI;

    protected static string Selected => Ui.SelectedButton ? Ui.SelectedButton.name : "";

    /// <summary>A press and release of a button, then the frames its flash takes.</summary>
    protected static void Press(string button, int frames = 60)
    {
        Game.Button(button, true);
        Game.Button(button, false);
        Game.Frames(frames);
    }

    /// <summary>A tap of the stick, as a player moves a menu's cursor.</summary>
    protected static void Tap(float x, float y)
    {
        Game.Run(FormattableString.Invariant($"move {x} {y}"));
        Game.Frames(3);
        Game.Run("move 0 0");
        Game.Frames(20);
    }

    /// <summary>Boot to the title, then A on the splash: the save-slot screen.</summary>
    protected static void ToSaves()
    {
        Game.Frames(300);
        Press("A", 200);
    }

    /// <summary>A new adventure in slot 1, its opening skipped: the player in the first level.</summary>
    protected static void NewAdventure()
    {
        ToSaves();
        Press("A", 300);
        Press("START", 30);
        Press("A", 600);
        for (int i = 0; i < 20 && GameMaster.GM.GAMESTATE != GameMaster.STATE.INGAME; i++) Press("A", 150);
    }

    /// <summary>A line of commands to the host, as in its standard input.</summary>
    protected static string Host(string line) => Game.Run(line);

    /// <summary>A level's floor under the player and a wall to the right, as the scene would hold them.</summary>
    protected static void Floor()
    {
        Host("set JESTER(Clone).Transform.localPosition 0,0");
        Host("spawn FLOOR BoxCollider2D,Floor at 0 -40");
        Host("set FLOOR.BoxCollider2D.size 2000,16");
        Host("set FLOOR.GameObject.layer Ground");
        Host("spawn WALL BoxCollider2D at 200 0");
        Host("set WALL.BoxCollider2D.size 16,400");
        Host("set WALL.GameObject.layer Wall");
        Game.Frames(100);
    }

    /// <summary>The level's LEVELCONTROL with its start and first checkpoint, as a level scene holds them.</summary>
    protected static void Level()
    {
        Host("spawn START SpriteRenderer");
        Host("spawn CHECKPOINT CheckPoint");
        Host("spawn LEVEL AudioSource,LEVELCONTROL");
        Host("set LEVEL.LEVELCONTROL.FIRST_CHECKPOINT @CHECKPOINT");
        Host("set LEVEL.LEVELCONTROL.START @START");
        Game.Frames(10);
    }

    protected static PlayerCharacter Player => GameMaster.GM.PC;
}
