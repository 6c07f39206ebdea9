/*
 * Tests that play the game through the host from boot. Each one drives input helpers from the Play
 * base, then checks game state, the active scene, the selected UI element, audio, mixer values or
 * files in the saves folder. Calls to Game.Boot(saves) restart the game on the same folder, so
 * files written before a restart are what the game reads afterwards.
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

// The start: boot, menus, save slots, options, pause and exit, played through the host.
public class StartTests : Play
{
    /// <summary>
    /// Builds a save slot's file path, e.g. slot 1 gives saves/PS1.syr.
    /// </summary>
    string Slot(int n) => Path.Combine(saves, "PS" + n + ".syr");

    [Fact]
    public void BootShowsTheTitleWithItsTunePlaying()
    {
        Game.Frames(300);
        // Booting alone writes these two files, before any slot is chosen.
        Assert.True(File.Exists(Path.Combine(saves, "POV.syr")));
        Assert.True(File.Exists(Path.Combine(saves, "POPT.syr")));
        Assert.Equal(GameMaster.STATE.UI, GameMaster.GM.GAMESTATE);
        Assert.Equal("SPLASH", Selected);
        AudioSource tune = GameMaster.GM.BGM.GetComponent<AudioSource>();
        Assert.Equal("OST 0", tune.clip.name);
        Assert.True(tune.isPlaying);
    }

    [Fact]
    public void TheStickMovesTheCursorAndAOpensTheSaveSlots()
    {
        ToSaves();
        Assert.Equal(UI.MenuScreen.SAVES, Ui.ActiveScreen);
        Assert.Equal("SLOT1", Selected);
        // A negative vertical tap moves down the list and a positive one moves back up.
        Tap(0, -1);
        Assert.Equal("SLOT2", Selected);
        Tap(0, 1);
        Assert.Equal("SLOT1", Selected);
    }

    [Fact]
    public void AnEmptySlotStartsANewSaveAndDeletingAsksFirst()
    {
        ToSaves();
        // An empty slot shows no delete button.
        Assert.False(GameObject.Find("DELETE1"));
        Press("A", 300);
        Assert.Equal(GameMaster.STATE.OPENER_CUTSCENE, GameMaster.GM.GAMESTATE);
        Press("START", 30);
        Press("A", 600);
        // The slot file appears only after the opener cutscene has been passed.
        Assert.True(File.Exists(Slot(1)));

        // Reboots so the title screen is rebuilt from the slot file just written.
        Game.Boot(saves);
        ToSaves();
        Assert.True(GameObject.Find("DELETE1"));
        Assert.False(GameObject.Find("DELETE2"));
        Tap(1, 0);
        Assert.Equal("DELETE1", Selected);
        Press("A");
        Assert.Equal("YES", Selected);
        // Moving right leaves YES, so this A declines and the file is kept.
        Tap(1, 0);
        Press("A");
        Assert.True(File.Exists(Slot(1)));
        // Two more presses of A delete the file and bring the cursor back to SLOT1.
        Press("A");
        Press("A");
        Assert.False(File.Exists(Slot(1)));
        Assert.Equal("SLOT1", Selected);
    }

    [Fact]
    public void ASaveIsReadBackAndAnOlderShorterOneIsPadded()
    {
        Game.Frames(300);
        SaveSystem save = GameMaster.GM.Save;
        save.CreateSave(SaveSystem.Slot.Slot2);
        save.Data.COINS = 123;
        // Cuts TICKETS to two entries so the file looks like an older, shorter save. The check
        // below expects loading to pad it back to 13 entries.
        save.Data.TICKETS.RemoveRange(2, save.Data.TICKETS.Count - 2);
        save.Save();

        Game.Boot(saves);
        Game.Frames(300);
        GameMaster.GM.Save.Load(SaveSystem.Slot.Slot2);
        Assert.Equal(123, GameMaster.GM.Save.Data.COINS);
        Assert.Equal(13, GameMaster.GM.Save.Data.TICKETS.Count);
        Game.Frames(200);
        // Loading a slot moves the game to scene 2, the scene in which the exit test also finds
        // the overworld state.
        Assert.Equal(2, Engine.ActiveScene);
    }

    /// <summary>From the save slots down to OPTIONS, A, then to the sound effects' up button.</summary>
    static void ToSoundUp()
    {
        ToSaves();
        // Four down taps lead from SLOT1 to OPTIONS.
        for (int i = 0; i < 4; i++) Tap(0, -1);
        Assert.Equal("OPTIONS", Selected);
        Press("A");
        Assert.Equal(UI.MenuScreen.OPTIONS_MAIN, Ui.ActiveScreen);
        Tap(0, -1);
        Tap(0, -1);
        // Two down taps and one right tap reach the UP button in the SFX group.
        Tap(1, 0);
        Assert.Equal("UP", Selected);
        Assert.Equal("SFX", Ui.SelectedButton.transform.parent.name);
    }

    [Fact]
    public void AnOptionChangesIsSavedAndStopsAtItsEnd()
    {
        ToSoundUp();
        Assert.Equal(-30, GameMaster.GM.Save.PlayerOptions.SFX);
        Press("A");
        // Each press raises SFX by 4, and the mixer's SFXVol follows it.
        Assert.Equal(-26, GameMaster.GM.Save.PlayerOptions.SFX);
        GameMaster.GM.Mixer.GetFloat("SFXVol", out float volume);
        Assert.Equal(-26f, volume);

        Game.Boot(saves);
        ToSoundUp();
        Assert.Equal(-26, GameMaster.GM.Save.PlayerOptions.SFX);
        // Starting at -26, eight presses would reach +6, but the value stops at 0, its upper end.
        for (int i = 0; i < 8; i++) Press("A");
        Assert.Equal(0, GameMaster.GM.Save.PlayerOptions.SFX);
    }

    [Fact]
    public void PauseStopsTheGameAndExitReturnsToTheMap()
    {
        NewAdventure();
        Assert.Equal(GameMaster.STATE.INGAME, GameMaster.GM.GAMESTATE);
        Transform player = GameMaster.GM.PC.transform;
        Press("START", 30);
        // Pausing sets timeScale to 0, so the player keeps its position across the next 30 frames.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("RETURN", Selected);
        Vector3 held = player.position;
        Game.Frames(30);
        Assert.Equal(held, player.position);
        Press("A");
        Assert.Equal(1f, Time.timeScale);
        // Choosing RETURN restores timeScale to 1, and the player is moving again.
        Assert.NotEqual(held, player.position);

        Press("START", 30);
        // Three down taps from RETURN reach POCKET, which opens the TTW panel with BACK selected.
        for (int i = 0; i < 3; i++) Tap(0, -1);
        Assert.Equal("POCKET", Selected);
        Press("A");
        Assert.True(Ui.TTW.gameObject.activeSelf);
        Assert.Equal("BACK", Selected);
        Press("A");
        Assert.False(Ui.TTW.gameObject.activeSelf);
        Assert.Equal("POCKET", Selected);
        Tap(0, 1);
        Tap(0, 1);
        Assert.Equal("EXIT", Selected);
        // Inside a level, the level label shows and the map label does not.
        Assert.True(GameObject.Find("LEVEL_LABEL"));
        Assert.False(GameObject.Find("MAP_LABEL"));
        Press("A");
        // The exit prompt is read from the host's output after one frame.
        Assert.Contains("RETURN TO THE WORLD MAP?", Game.Run("frames 1"));
        Press("A", 200);
        Assert.Equal(2, Engine.ActiveScene);
        Assert.Equal(GameMaster.STATE.OVERWORLD, GameMaster.GM.GAMESTATE);
    }

    [Fact]
    public void ExitOnTheTitleQuitsTheGame()
    {
        ToSaves();
        // Six down taps from SLOT1 reach EXIT.
        for (int i = 0; i < 6; i++) Tap(0, -1);
        Assert.Equal("EXIT", Selected);
        Assert.False(Engine.QuitRequested);
        Press("A", 600);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void AnotherControlSchemeSwitchesThePromptArt()
    {
        Game.Frames(10);
        Put("BLACKBOARD", "TUTORIAL_BLACKBOARD", "0 0");
        Put("PAD_ART", "SpriteRenderer", "0 0 under BLACKBOARD");
        Put("KEY_ART", "SpriteRenderer", "0 0 under BLACKBOARD");
        Game.Frames(2);
        // Under the starting control scheme, only the keyboard art stays active.
        Assert.Equal((false, true), ((bool)GameObject.Find("PAD_ART"), (bool)GameObject.Find("KEY_ART")));
        Host("set InputManager.PlayerInput.currentControlScheme GAMEPAD");
        // Setting the scheme alone is not enough here, so UIChange is also called before the art
        // swaps.
        Host("call InputManager.InputManager.UIChange");
        Game.Frames(2);
        Assert.Equal((true, false), ((bool)GameObject.Find("PAD_ART"), (bool)GameObject.Find("KEY_ART")));
    }
}
