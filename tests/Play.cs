using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test boots the game through the host in a save folder of its own, and plays it as a player
/// would: buttons, the stick, frames.</summary>
public abstract class Play : IDisposable
{
    /// <summary>
    /// A folder of its own for each test, since xUnit makes a new instance per test. Dispose
    /// deletes the folder with all its files.
    /// </summary>
    protected readonly string saves = Path.Combine(Path.GetTempPath(), "platformer-tests-" + Guid.NewGuid().ToString("N"));

    protected Play() => Game.Boot(saves);

    public void Dispose()
    {
        // A pause sets the time scale to 0. It is an engine static shared by every test in the
        // process, so it is reset here or the next test would start frozen.
        Time.timeScale = 1f;
        Directory.Delete(saves, true);
    }

    protected static UI Ui => GameMaster.GM.UI;

    /// <summary>
    /// Empty when no button is selected, or when the selected one has been destroyed, by Unity's
    /// object truth test.
    /// </summary>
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
        // Invariant so a fraction like 0.5 is written with a dot under any culture.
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
        // A on slot 1 starts the opening. START pauses it and A takes the skip's default yes. Up
        // to 20 more presses read through any chats until play begins.
        Press("A", 300);
        Press("START", 30);
        Press("A", 600);
        for (int i = 0; i < 20 && GameMaster.GM.GAMESTATE != GameMaster.STATE.INGAME; i++) Press("A", 150);
    }

    /// <summary>From the title (feat 3 won, if so): the save slots, down to ARCADE, A.</summary>
    protected static void PressArcade(bool won = true)
    {
        Game.Frames(300);
        // Granted through the host before the save slots are shown.
        if (won) Host("call GameMaster.GameMaster.GrantAchievement 3");
        ToSaves();
        // Three steps down from the first slot to ARCADE.
        for (int i = 0; i < 3; i++) Tap(0, -1);
        Assert.Equal("ARCADE", Selected);
        Press("A");
    }

    /// <summary>The arcade started from the title, its opening's chats read through: the player in its first stage.</summary>
    protected static void ArcadeRun()
    {
        PressArcade();
        for (int i = 0; i < 40 && GameMaster.GM.GAMESTATE != GameMaster.STATE.INGAME; i++) Press("A", 100);
    }

    /// <summary>A line of commands to the host, as in its standard input.</summary>
    protected static string Host(string line) => Game.Run(line);

    /// <summary>A level's floor under the player and a wall to the right, as the scene would hold them.</summary>
    protected static void Floor()
    {
        // The player object, moved to the origin. The floor's top is at y -32 and the wall's left
        // side at x 192. The 100 frames let the player land.
        Host("set JESTER(Clone).Transform.localPosition 0,0");
        Host("spawn FLOOR BoxCollider2D,Floor at 0 -40");
        Host("set FLOOR.BoxCollider2D.size 2000,16");
        Host("set FLOOR.GameObject.layer Ground");
        Host("spawn WALL BoxCollider2D at 200 0");
        Host("set WALL.BoxCollider2D.size 16,400");
        Host("set WALL.GameObject.layer Wall");
        Game.Frames(100);
    }

    /// <summary>An object of the level with its classes, at "X Y" (or "X Y under PARENT"), and its inspector values
    /// ("Class.field value"), as the scene holds it.</summary>
    protected static void Put(string name, string classes, string at, params string[] fields)
    {
        // The host replies with nothing when a command works, so any reply fails the test with its
        // text shown.
        Assert.Equal("", Host($"spawn {name} {classes} at {at}"));
        foreach (string field in fields) Assert.Equal("", Host($"set {name}.{field}"));
    }

    /// <summary>Something the player touches, pushes up at or hits: tag INT on the Interactable layer, a 16 by 32 box.</summary>
    protected static void Thing(string name, string classes, Interactable.Int type, string at, params string[] fields) =>
        Put(name, "BoxCollider2D,SpriteRenderer,Animator,Interactable," + classes, at, new[] { "GameObject.layer Interactable",
            "GameObject.tag INT", "BoxCollider2D.size 16,32", "Interactable.Type " + type }.Concat(fields).ToArray());

    /// <summary>The stick held that way for some frames, then let go.</summary>
    protected static void Move(int x, int y, int frames)
    {
        Host($"move {x} {y}");
        Game.Frames(frames);
        Host("move 0 0");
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
