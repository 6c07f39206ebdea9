/*
 * Tests of the player in play: each boots a new adventure, the Bonnie mode or the arcade through
 * Play's helpers, builds a floor, wall, level control and hazards with host commands, then drives
 * the stick and buttons frame by frame and asserts on position, state, health, coins and the save.
 * The helpers stack: Hazards runs NewAdventure then Spike, and DieOnTheSpike expects a player
 * already in a level with Spike's spike at x 150. Floor, Level and Spike run after the boot
 * helpers, which bring the player into a level first.
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

// The player: the new adventure, movement, the jester ball, Bonnie and RIOT, damage and death.
public class PlayerTests : Play
{
    [Fact]
    public void TheOpeningMakesThePlayerKeepsItAndWritesTheSave()
    {
        ToSaves();
        Press("A", 300);
        Assert.Equal(GameMaster.STATE.OPENER_CUTSCENE, GameMaster.GM.GAMESTATE);
        // The player made during the opening is held here so the checks after the skip can show
        // that this same object is still the player in scene 49.
        PlayerCharacter made = Player;
        Assert.True(made);
        Assert.StartsWith("IN THE DISTANT REACHES", Game.Chat());
        // START pauses with the skip prompt and time stopped; tapping right then A picks the other
        // answer, which resumes the opening at time scale 1.
        Press("START", 30);
        Assert.Equal("SKIP CUTSCENE?", Game.Letters(Ui.Text));
        Assert.Equal(0f, Time.timeScale);
        Tap(1, 0);
        Press("A", 30);
        Assert.Equal((GameMaster.STATE.OPENER_CUTSCENE, 1f), (GameMaster.GM.GAMESTATE, Time.timeScale));
        // The second START, with the cursor back on its first answer, and A skip the opening.
        Press("START", 30);
        Press("A", 600);
        Assert.Equal(49, Engine.ActiveScene);
        Assert.True(made);
        Assert.Same(made, Player);
        // Skipping writes slot 1's save file into this test's own folder.
        Assert.True(File.Exists(Path.Combine(saves, "PS1.syr")));
    }

    [Fact]
    public void ThePlayerRunsAlongTheFloorStopsAtTheWallAndJumpsBackDown()
    {
        NewAdventure();
        Floor();
        // The grounded height is kept so the jump can be checked to land back at exactly this y.
        float floor = Player.transform.position.y;
        Assert.True(Player.Grounded);
        Host("move 1 0");
        Game.Frames(20);
        Assert.True(Player.transform.position.x > 0);
        Game.Frames(200);
        float stop = Player.transform.position.x;
        // Once stopped, 20 more frames of the held stick must leave x unchanged, so the wall
        // blocks the player rather than only slowing them.
        Assert.True(stop < 200 - 8, "the wall's left side is at 192");
        Game.Frames(20);
        Assert.Equal(stop, Player.transform.position.x);
        Assert.Equal(floor, Player.transform.position.y);
        Host("move 0 0");

        // A held for 10 frames must lift the player more than 16 above the floor; after release,
        // 100 frames bring them back to the same y.
        Game.Button("A", true);
        Game.Frames(10);
        Assert.True(Player.transform.position.y > floor + 16);
        Game.Button("A", false);
        Game.Frames(100);
        Assert.Equal(floor, Player.transform.position.y);
        Assert.True(Player.Grounded);
    }

    [Fact]
    public void HoldingRTRunsUntilItIsLetGo()
    {
        NewAdventure();
        Floor();
        Host("move 1 0");
        Game.Button("RT", true);
        // RUNNING is checked on every frame, so a single frame that drops out of the run fails the
        // test.
        for (int i = 0; i < 50; i++)
        {
            Game.Frames(1);
            Assert.Equal(PlayerCharacter.MovementState.RUNNING, Player.MSTATUS);
        }
        Game.Button("RT", false);
        Game.Frames(1);
        Assert.Equal(PlayerCharacter.MovementState.NORMAL, Player.MSTATUS);
    }

    [Fact]
    public void TheBallLeavesTheHandBouncesOffTheWallAndComesBackOnY()
    {
        NewAdventure();
        Floor();
        JesterBall ball = Player.Ball;
        Assert.Equal(JesterBall.STATE.IDLE, ball.STATUS);
        // X throws the ball ahead of the player, past 16 to the right; 40 frames later it has hit
        // the wall at x 200 and bounces, and Y calls it back to IDLE.
        Press("X", 10);
        Assert.Equal(JesterBall.STATE.MOVING, ball.STATUS);
        Assert.True(ball.transform.position.x > Player.transform.position.x + 16);
        Game.Frames(40);
        Assert.Equal(JesterBall.STATE.BOUNCE, ball.STATUS);
        Press("Y", 100);
        Assert.Equal(JesterBall.STATE.IDLE, ball.STATUS);
    }

    /// <summary>A new adventure as Bonnie: the mode select's second button, which elite feat 1 unlocks.</summary>
    static void BonnieAdventure()
    {
        Game.Frames(1);
        GameMaster.GM.Save.OverallData.ELITE_FEATS[1] = SaveSystem.ACHIEVEMENT.COMPLETED;
        ToSaves();
        // A on the slot opens the mode select on BELLE; only with elite feat 1 done does a tap
        // right reach BONNIE.
        Press("A", 100);
        Assert.Equal("BELLE", Selected);
        Tap(1, 0);
        Assert.Equal("BONNIE", Selected);
        Press("A", 300);
        Assert.Equal(3, Engine.ActiveScene);
        Floor();
        Level();
        Assert.Equal(PlayerCharacter.CHARACTER.BONNIE, Player.ACTIVE_CHARACTER);
    }

    [Fact]
    public void BonnieRiotsForAHundredCoins()
    {
        BonnieAdventure();
        // With 150 coins, Y takes 100 at once, leaving 50; 80 frames on, RIOT's running cost has
        // pushed the count below 50.
        GameMaster.GM.Save.Data.COINS = 150;
        Press("Y", 1);
        Assert.Equal(50, GameMaster.GM.Save.Data.COINS);
        Game.Frames(80);
        Assert.Equal(PlayerCharacter.CHARACTER.RIOT, Player.ACTIVE_CHARACTER);
        Assert.Equal("PLAYER/RIOT", Player.GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.True(GameMaster.GM.Save.Data.COINS < 50, "RIOT's puffs cost a coin every 30 frames");
    }

    [Fact]
    public void RiotNeedsMoreThanAHundredCoins()
    {
        BonnieAdventure();
        GameMaster.GM.Save.Data.COINS = 100;
        // At exactly 100 coins Y does nothing: the coins and the character stay as they were.
        Press("Y", 80);
        Assert.Equal(100, GameMaster.GM.Save.Data.COINS);
        Assert.Equal(PlayerCharacter.CHARACTER.BONNIE, Player.ACTIVE_CHARACTER);
    }

    /// <summary>A level (Play.Level, Play.Floor) with its room, a checkpoint at x 60 and a spike at x 150, as the
    /// scene would hold them.</summary>
    static void Spike()
    {
        Level();
        Floor();
        // The room box, 600 by 200 at the origin, covers both the checkpoint at x 60 and the spike
        // at x 150.
        Thing("ROOM", "Room", Interactable.Int.ROOM, "0 0", "BoxCollider2D.size 600,200");
        Thing("CHECK2", "CheckPoint", Interactable.Int.CHECKPOINT, "60 -16", "BoxCollider2D.size 16,16", "CheckPoint.PLACE IN");
        Put("SPIKE", "BoxCollider2D,Hazard", "150 -24", "Hazard.Type DAMAGE", "GameObject.tag HAZARD", "GameObject.layer Hazard",
            "BoxCollider2D.size 16,16");
        Game.Frames(10);
    }

    static void Hazards()
    {
        NewAdventure();
        Spike();
    }

    /// <summary>Down to one HP, then into the spike: the death, and the frames until the player is back.</summary>
    static void DieOnTheSpike()
    {
        Player.HP = 1;
        Game.Frames(120);
        // From x 130, 20 frames of walking right reach the spike; with HP at 1 the hit kills, and
        // the death runs as a cutscene until the player is back with HP 3.
        Host("set JESTER(Clone).Transform.localPosition 130,-8");
        Host("move 1 0");
        Game.Frames(20);
        Host("move 0 0");
        Assert.Equal(GameMaster.STATE.CUTSCENE, GameMaster.GM.GAMESTATE);
        Game.Frames(300);
        Assert.Equal(GameMaster.STATE.INGAME, GameMaster.GM.GAMESTATE);
        Assert.Equal(3, Player.HP);
    }

    [Fact]
    public void ASpikeHurtsAndDeathRespawnsAtTheLastCheckpoint()
    {
        Hazards();
        // Walking right for 90 frames from x 0 passes CHECK2, making it current, and meets the
        // spike once: HP 3 becomes 2.
        Host("move 1 0");
        Game.Frames(90);
        Host("move 0 0");
        Assert.Equal(2, Player.HP);
        Assert.Same(GameObject.Find("CHECK2").GetComponent<CheckPoint>(), GameMaster.GM.LEVEL.CurrentCheckpoint);
        DieOnTheSpike();
        Assert.Equal(new Vector3(60, -8, 0), Player.transform.position);
    }

    [Fact]
    public void WithTheDeathResetOptionTheLevelRestartsAtItsFirstCheckpoint()
    {
        Hazards();
        GameMaster.GM.Save.PlayerOptions.DEATH_RESET = SaveSystem.TOGGLE.ON;
        // Standing on CHECK2 makes it current, yet with DEATH_RESET on the respawn is at the
        // level's first checkpoint, spawned at the origin.
        Host("set JESTER(Clone).Transform.localPosition 60,-8");
        Game.Frames(5);
        Assert.Same(GameObject.Find("CHECK2").GetComponent<CheckPoint>(), GameMaster.GM.LEVEL.CurrentCheckpoint);
        DieOnTheSpike();
        Assert.Equal(new Vector3(0, -8, 0), Player.transform.position);
    }

    [Fact]
    public void InTheArcadeADeathCostsALifeAndTheLastOneEndsInTheGameOverScreen()
    {
        ArcadeRun();
        Spike();
        SaveSystem save = GameMaster.GM.Save;
        Assert.Equal(3, save.ARCADE.LIVES);
        DieOnTheSpike();
        Assert.Equal(2, save.ARCADE.LIVES);

        // With no lives left, the next death ends in the game over screen instead of a respawn.
        save.ARCADE.LIVES = 0;
        Player.HP = 1;
        Game.Frames(120);
        Host("set JESTER(Clone).Transform.localPosition 130,-8");
        Move(1, 0, 20);
        Game.Frames(600);
        Assert.True(Ui.GO_SCREEN.gameObject.activeSelf);
        Assert.Equal(GameMaster.STATE.UI, GameMaster.GM.GAMESTATE);
        Tap(1, 0);
        Assert.Equal("TRY_AGAIN", Selected);
        // The player is moved away from the spike before TRY_AGAIN, which brings back 3 lives and
        // reloads scene 3.
        Host("set JESTER(Clone).Transform.localPosition -200,0");
        Press("A", 600);
        Assert.Equal(3, save.ARCADE.LIVES);
        Assert.Equal(3, Engine.ActiveScene);
        Assert.Equal(-1264f - 152f, Player.transform.position.x); // the arcade's start, where ARCADE_RESET_TIME puts the player
    }
}
