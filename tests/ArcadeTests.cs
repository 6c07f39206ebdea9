/*
 * Drives the game through the host the way a player would: objects are spawned by name with their
 * component lists, fields are set and methods called by text commands, the player is moved, and
 * frames are run before the save, scene and UI are checked. ArcadeStage sets up a first arcade
 * stage. Thing, Altar and Spawn place the stage's interactables and the object references that set
 * takes. WalkAndUse walks the player to them and uses them. Each test builds what it needs in
 * order, and the frames it runs afterwards let the game act on it.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;
using static SaveSystem;

// Arcade mode, feats and achievements, the leaderboard, played through the host.
public class ArcadeTests : Play
{
    /// <summary>
    /// Read through GameMaster.GM on each use, so after Game.Boot it gives the new boot's save.
    /// </summary>
    static SaveSystem Save => GameMaster.GM.Save;

    /// <summary>The arcade started from the title, in its first stage (its level, floor and the room about the start).</summary>
    static void ArcadeStage()
    {
        ArcadeRun();
        Level();
        Floor();
        // Qualified as Play.Thing because this call passes an Interactable.Int and an "x y"
        // position, not the type name and floor x that the Thing below takes.
        Play.Thing("ROOM", "Room", Interactable.Int.ROOM, "0 0", "BoxCollider2D.size 600,200");
    }

    /// <summary>An interactable of the stage at x on the floor, as the scene holds it: its scripts, type and settings.</summary>
    static void Thing(string name, string scripts, string type, float x, params string[] settings)
    {
        // Every interactable stands at y -16 and gets BoxCollider2D, Animator and Interactable
        // before its own scripts.
        Host($"spawn {name} BoxCollider2D,Animator,Interactable,{scripts} at {x} -16");
        // Concat puts the caller's settings after the defaults (16x32 collider, Interactable
        // layer, INT tag, type), so they are set last.
        foreach (string s in new[] { "BoxCollider2D.size 16,32", "GameObject.layer Interactable", "GameObject.tag INT", "Interactable.Type " + type }.Concat(settings))
            Host($"set {name}.{s}");
    }

    static void Altar(string name, CURSE_ALTAR.CURSE curse, float x, string subs = "") =>
        Thing(name, "CURSE_ALTAR", "CURSE_ALTAR", x, "CURSE_ALTAR.ASSIGNED_CURSE " + curse, "CURSE_ALTAR.SUBS " + subs);

    /// <summary>Walk right for some frames, then push up: the player uses what is there.</summary>
    static void WalkAndUse(int frames)
    {
        // With frames 0 the player does not move and uses what is at the start, as with the altar
        // at x 0.
        Host("move 1 0");
        Game.Frames(frames);
        Host("move 0 1");
        Game.Frames(3);
        Host("move 0 0");
        // Sixty idle frames let the use play out before the caller checks anything.
        Game.Frames(60);
    }

    /// <summary>N objects of the scene with these classes, named prefix0.., as the @references that set takes.</summary>
    static string Spawn(string prefix, int n, string classes) =>
        string.Join(" ", Enumerable.Range(0, n).Select(i => Host($"spawn {prefix}{i} {classes}") + $"@{prefix}{i}"));

    [Fact]
    public void WithFeat3TheArcadeStartsCountsLivesAndScoreAndAnAltarCursesTheRun()
    {
        ArcadeStage();
        Assert.Equal(GameMaster.GAME_MODE.ARCADE, GameMaster.GM.GMODE);
        Assert.Equal(3, Engine.ActiveScene);
        Assert.Equal(3, Save.ARCADE.LIVES);
        // An object set to ADVENTURE mode only, which the arcade is expected to remove.
        Host("spawn ADVENTURE_ONLY ARCADE_OBJECT");
        Host("set ADVENTURE_ONLY.ARCADE_OBJECT.ACTIVE_MODE ADVENTURE");
        Altar("ALTAR", CURSE_ALTAR.CURSE.ROOTS, 0);
        Thing("A_COIN", "Pickup", "PICKUP", 40);
        Thing("A_LIFE", "Pickup", "PICKUP", 60, "Pickup.Type LIFE");
        WalkAndUse(0);
        Assert.False(GameObject.Find("ADVENTURE_ONLY"));
        Assert.StartsWith("BEARING THIS CURSE", Game.Chat());
        // Presses A at most 10 times, stopping once YES is selected, then confirms it.
        for (int i = 0; i < 10 && Selected != "YES"; i++) Press("A", 100);
        Press("A");
        // ROOTS takes slot 3 of CURSES.
        Assert.Equal(Quest.QUESTCOMPLETE, Save.ARCADE.CURSES[3]);
        Game.Frames(240);
        Assert.Contains(Engine.Objects, o => o.name.Contains("MALICE_SPIKE"));
        // Forty frames to the right pass the coin at x 40 and the life at x 60.
        Host("move 1 0");
        Game.Frames(40);
        Host("move 0 0");
        Assert.Equal(4, Save.ARCADE.LIVES);
        // The pickups' 10 and 500 points are doubled by the one curse: 510 × 2 = 1020.
        Assert.Equal((10 + 500) * 2, Save.ARCADE.SCORE);
    }

    [Fact]
    public void AStagesEndLeadsToTheIntermissionThatTalliesItsBannersAndOnToTheNextStage()
    {
        ArcadeStage();
        // What the stage's finish calls; then the intermission's objects as scene 82 holds them.
        Host("call GameMaster.GameMaster.LevelComplete false");
        Game.Frames(300);
        Assert.Equal(82, Engine.ActiveScene);
        Level();
        Floor();
        Thing("EXIT_DOOR", "LEVEL_DOOR", "LEVEL_DOOR", 40, "LEVEL_DOOR.TYPE ARCADE");
        Host("spawn RESULTS RESULTS_CONTROLLER at -104 200");
        // Five banners, then three digit sprites each for time and coins, passed as @references.
        Host("set RESULTS.RESULTS_CONTROLLER.BANNERS " + Spawn("BANNER", 5, "Animator,BoxCollider2D"));
        Host("set RESULTS.RESULTS_CONTROLLER.TIME_COUNTER " + Spawn("TIME", 3, "SpriteRenderer"));
        Host("set RESULTS.RESULTS_CONTROLLER.COIN_COUNTER " + Spawn("COINS", 3, "SpriteRenderer"));
        Host("set RESULTS.RESULTS_CONTROLLER.DOOR @EXIT_DOOR");
        Game.Frames(300);
        // Only the second banner is won, and the tally brings the score to 5000.
        Assert.Equal(new[] { false, true, false, false, false }, Save.ARCADE.BANNERS);
        Assert.Equal(5000, Save.ARCADE.SCORE);
        WalkAndUse(20);
        Game.Frames(100);
        // The exit door leads on from the first stage's scene 3 to scene 4.
        Assert.Equal(1 + 3, Engine.ActiveScene);
    }

    [Fact]
    public void InTheArcadeTheSkipCannonLeapsThreeStagesOnToTheIntermission()
    {
        ArcadeStage();
        Thing("CANNON", "SKIP_CANNON", "SKIP_CANNON", 40);
        Host("spawn FAKE_BELLE CUTSCENE_MOVER,Animator under CANNON");
        Host("spawn COVER SpriteRenderer under CANNON");
        WalkAndUse(17);
        Game.Frames(300);
        Assert.Equal(82, Engine.ActiveScene);
        // From LEVEL_ID 0 the id becomes 4, written 0 + 3 + 1 beside the three stages the cannon
        // leaps.
        Assert.Equal(0 + 3 + 1, Save.ARCADE.LEVEL_ID);
        Assert.Equal(GameMaster.STATE.INGAME, GameMaster.GM.GAMESTATE);
    }

    /// <summary>From the save slots down to FEATS, A, then to the feat of that place on the first page.</summary>
    static void ToFeat(int id)
    {
        // Five taps down from the save slots reach FEATS.
        for (int i = 0; i < 5; i++) Tap(0, -1);
        Assert.Equal("FEATS", Selected);
        Press("A");
        Assert.Equal("NEXT_PAGE", Selected);
        // Feats sit in rows of five under NEXT_PAGE: id / 5 + 1 taps down, then id % 5 right. For
        // id 3 that is one tap down and three right.
        for (int i = 0; i <= id / 5; i++) Tap(0, -1);
        for (int i = 0; i < id % 5; i++) Tap(1, 0);
        Assert.Equal("ID" + id, Selected);
    }

    /// <summary>
    /// The feat's first child shows its lock state in its sprite name, such as "UNLOCKED_FEATS 3".
    /// </summary>
    static string Icon(string feat) => GameObject.Find(feat).transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name;

    [Fact]
    public void AFeatWonIsKeptInPOVItsFeatShowsUnlockedAndOnlyItsRewardsCanBeChosen()
    {
        Game.Frames(300);
        Host("call GameMaster.GameMaster.GrantAchievement 3");
        Assert.True(Ui.HUD_ANIMATORS[2].GetBool("UNLOCK"));
        // Rebooting from the saves checks that the feat was kept, not just held in memory.
        Game.Boot(saves);
        ToSaves();
        Assert.Equal(ACHIEVEMENT.COMPLETED, Save.OverallData.ACHIEVEMENTS[3]);
        ToFeat(3);
        Assert.Equal("GRAVE SITUATION", Game.Letters(Ui.Text));
        Assert.Equal("UNLOCKED_FEATS 3", Icon("ID3"));
        Press("A");
        Assert.Equal(UI.MenuScreen.FEAT_WINDOW, Ui.ActiveScreen);
        Assert.Equal("BACK", Selected);
        // The first reward below BACK changes the title art, and the second changes the player's
        // colour.
        Tap(0, -1);
        Press("A");
        Assert.Equal("MENU_SPRITES 4", Ui.TITLE_ART.sprite.name);
        Tap(0, -1);
        Press("A");
        Assert.Equal(COLOR_PREF.COLOR4, Save.PlayerOptions.PLAYER_COLOR);

        // Two taps up return to BACK, and A goes back to the feat list on ID3.
        for (int i = 0; i < 2; i++) Tap(0, 1);
        Press("A");
        Assert.Equal("ID3", Selected);
        Tap(1, 0);
        Assert.Equal("LOCKED_FEATS 4", Icon("ID4"));
        Press("A");
        // In a locked feat's window, tapping down from BACK stays on BACK because no reward can be
        // chosen.
        Tap(0, -1);
        Assert.Equal("BACK", Selected);
    }

    /// <summary>A row of the final intermission's leaderboard: the name's three letters, the score's nine digits.</summary>
    static string Row(int rank)
    {
        // Each row sits under RANKS with 3 letter sprites for the name and 9 for the score.
        Host($"spawn ROW{rank} LEADERBOARD_RANK under RANKS");
        Host($"set ROW{rank}.LEADERBOARD_RANK.RANK {rank}");
        Host($"set ROW{rank}.LEADERBOARD_RANK.NAME_TEXT " + Spawn($"NAME{rank}_", 3, "SpriteRenderer under ROW" + rank));
        Host($"set ROW{rank}.LEADERBOARD_RANK.SCORE_TEXT " + Spawn($"SCORE{rank}_", 9, "SpriteRenderer under ROW" + rank));
        return "ROW" + rank;
    }

    /// <summary>
    /// Joins name and score letters, so "BEL" and "000565000" read as "BEL000565000".
    /// </summary>
    static string Shown(string row) => Game.Letters(GameObject.Find(row).GetComponent<LEADERBOARD_RANK>().NAME_TEXT)
        + Game.Letters(GameObject.Find(row).GetComponent<LEADERBOARD_RANK>().SCORE_TEXT);

    [Fact]
    public void TheFinaleRanksTheRunsScoreOnTheSavedLeaderboardAndMarksItsRow()
    {
        ArcadeStage();
        Save.ARCADE.SCORE = 560000;
        // What Bonnie's defeat in the arcade's last stage calls.
        Host("call GameMaster.GameMaster.ARCADE_FINALE");
        // Presses A up to 40 times until the finale reaches scene 82.
        for (int i = 0; i < 40 && Engine.ActiveScene != 82; i++) Press("A", 100);
        Assert.Equal(20, Save.ARCADE.LEVEL_ID);
        Assert.Equal(2, Save.ARCADE.NEW_RANK);
        Host("spawn RANKS LEADERBOARD");
        Host("set RANKS.LEADERBOARD.NEW_SCORE MATS/NEW_SCORE");
        string mine = Row(2), next = Row(3);
        Game.Frames(1);
        // The row shows 565000, 5000 above the 560000 set before the finale.
        Assert.Equal("BEL000565000", Shown(mine));
        Assert.Equal("BON000550000", Shown(next));
        Material mark = Resources.Load<Material>("MATS/NEW_SCORE");
        // Only the new rank's row takes the NEW_SCORE material; the next row keeps its own.
        Assert.Same(mark, GameObject.Find("NAME2_0").GetComponent<SpriteRenderer>().material);
        Assert.NotSame(mark, GameObject.Find("NAME3_0").GetComponent<SpriteRenderer>().material);
        Color first = mark.GetColor("_COLOR_A1");
        Game.Frames(25);
        // The mark's _COLOR_A1 changes within 25 frames, so the marked row animates.
        Assert.NotEqual(first, mark.GetColor("_COLOR_A1"));

        Game.Boot(saves);
        Game.Frames(300);
        // Skip(1) drops the top entry and reads ranks 1 to 3 after the reboot.
        Assert.Equal("KAI 690000 BEL 565000 BON 550000", string.Join(" ", Save.OverallData.ARCADE_RANKS.Skip(1).Take(3).Select(r => r.NAME + " " + r.SCORE)));
        Assert.Equal(ACHIEVEMENT.COMPLETED, Save.OverallData.ACHIEVEMENTS[11]);
    }

    [Fact]
    public void TheArcadeStaysLockedWithoutFeat3AndInTheDemoBuildsEvenWithIt()
    {
        // A lock is shown in UI state and no player exists, so the run never began.
        static void Locked()
        {
            Assert.True(GameObject.Find("LOCK"));
            Assert.Equal(GameMaster.STATE.UI, GameMaster.GM.GAMESTATE);
            Assert.Null(GameMaster.GM.PC);
        }
        PressArcade(won: false);
        Locked();
        foreach (GameMaster.PLATFORM build in new[] { GameMaster.PLATFORM.DEMO, GameMaster.PLATFORM.PAX_DEMO })
        {
            Game.Boot(saves);
            GameMaster.GM.DEPLOY_PLATFORM = build;
            PressArcade();
            // The demo builds keep feat 3 won and still lock the arcade.
            Assert.Equal(ACHIEVEMENT.COMPLETED, Save.OverallData.ACHIEVEMENTS[3]);
            Locked();
        }
    }

    [Fact]
    public void AScoreTakesTheFirstLowerRankATieGoesBelowAndOneUnderEveryRankIsLeftOut()
    {
        NewAdventure();
        // Ranks are 0-based. With 700000, 690000, 550000, 400000, 290000 at the top, 300000 takes
        // rank 4, the first lower score.
        Save.ADD_BELLE_LEADERBOARD(300000);
        Assert.Equal(4, Save.ARCADE.NEW_RANK);
        Save.ADD_BELLE_LEADERBOARD(300000);
        // An equal 300000 goes below the earlier one, at rank 5.
        Assert.Equal(5, Save.ARCADE.NEW_RANK);
        Assert.NotEqual(ACHIEVEMENT.COMPLETED, Save.OverallData.ACHIEVEMENTS[13]);
        Save.ADD_BELLE_LEADERBOARD(10000);
        // A score under every rank gets 99 and is left off the list.
        Assert.Equal(99, Save.ARCADE.NEW_RANK);
        Save.ADD_BELLE_LEADERBOARD(800000);
        Assert.Equal(0, Save.ARCADE.NEW_RANK);
        // Feat 13 is only won by taking rank 0.
        Assert.Equal(ACHIEVEMENT.COMPLETED, Save.OverallData.ACHIEVEMENTS[13]);
        Assert.Equal("800000 700000 690000 550000 400000 300000 300000 290000",
            string.Join(" ", Save.OverallData.ARCADE_RANKS.Take(8).Select(r => r.SCORE)));
        Assert.DoesNotContain(Save.OverallData.ARCADE_RANKS, r => r.SCORE == 10000);
    }

    [Fact]
    public void EachAltarCursesItsOwnSlotThePointsMultiplyAndTwoCursesAtTheLastDoorWinEliteFeat3()
    {
        ArcadeStage();
        Altar("CROSS", CURSE_ALTAR.CURSE.CROSS, 100);
        Altar("FAMINE", CURSE_ALTAR.CURSE.FAMINE, 120);
        Altar("ALL", CURSE_ALTAR.CURSE.ALL, 140, "@CROSS @FAMINE");
        // One frame runs before the ALL altar is toggled.
        Game.Frames(1);
        Host("call ALL.CURSE_ALTAR.TOGGLE_ACTIVATION");
        // ALL curses its subs, CROSS in slot 1 and FAMINE in slot 2, giving two curses.
        Assert.Equal(2, Save.CURSE_COUNT());
        Assert.Equal(Quest.QUESTCOMPLETE, Save.ARCADE.CURSES[1]);
        Assert.Equal(Quest.QUESTCOMPLETE, Save.ARCADE.CURSES[2]);
        Host("spawn FOOD CURSE_HOST");
        Host("set FOOD.CURSE_HOST.ASSIGNED_CURSE FAMINE");
        Game.Frames(1);
        // Under FAMINE, a host assigned that curse removes itself within a frame.
        Assert.False(GameObject.Find("FOOD"));
        Save.ADDPOINTS(10);
        // Each curse doubles points: 10 × 2 × 2 = 40.
        Assert.Equal(10 * 2 * 2, Save.ARCADE.SCORE);
        Host("call CROSS.CURSE_ALTAR.TOGGLE_ACTIVATION");
        Assert.Equal(Quest.INACTIVE, Save.ARCADE.CURSES[1]);
        Save.ADDPOINTS(10);
        // With CROSS off, only one doubling is left: 40 + 10 × 2 = 60.
        Assert.Equal(40 + 10 * 2, Save.ARCADE.SCORE);
        // CROSS is turned back on so that two curses are active at the last door.
        Host("call CROSS.CURSE_ALTAR.TOGGLE_ACTIVATION");

        // Level id 20 is the last stage, the same id the finale sets.
        Save.ARCADE.LEVEL_ID = 20;
        Thing("LAST_DOOR", "LEVEL_DOOR", "LEVEL_DOOR", 40, "LEVEL_DOOR.TYPE ARCADE");
        WalkAndUse(20);
        Game.Frames(300);
        Assert.Equal(ACHIEVEMENT.COMPLETED, Save.OverallData.ELITE_FEATS[3]);
        // The run ends back at scene 1 in UI state.
        Assert.Equal(1, Engine.ActiveScene);
        Assert.Equal(GameMaster.STATE.UI, GameMaster.GM.GAMESTATE);
    }
}
