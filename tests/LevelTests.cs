/*
 * Drives levels and the world map through the host, then reads the live save to check what was
 * kept. Helpers build scene objects by spawning them and setting their inspector fields: Int makes
 * interactables, Map and Node make the world map, and Stage makes a level's control, finishing pot
 * and floor. The usual path is ToMap, which starts a new adventure and pause-exits to the map,
 * then Map and Node, then EnterLevel, which presses A on a node and stages the scene that loads.
 * Reload boots again and loads slot 1 from the title, so later asserts see only what was written
 * to the file. Every test shares the static GameMaster.GM, so its reads are only valid after the
 * frames that make the change have run.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;
using static SaveSystem;

// Levels and the world: entering and finishing a level, its gimmicks and collectables, the world map,
// gated doors. The scenes' objects are placed as the scenes would hold them; the player plays through the host.
public class LevelTests : Play
{
    /// <summary>
    /// Read through GameMaster.GM on each use, so after Reload it gives the newly loaded slot
    /// rather than an earlier object.
    /// </summary>
    static PlayerSave Data => GameMaster.GM.Save.Data;
    static float X => Player.transform.position.x;
    /// <summary>
    /// GameObject.Find returns only active objects, so false means either hidden or never made.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Opened and Solid need the object active and present: Find returns null otherwise and the
    /// member access throws.
    /// </summary>
    static bool Opened(string door) => GameObject.Find(door).GetComponent<Animator>().GetBool("OPEN");
    static bool Solid(string name) => GameObject.Find(name).GetComponent<BoxCollider2D>().enabled;

    /// <summary>An interactable of that kind: tagged INT on the Interactable layer, a 16 px box.</summary>
    static void Int(string name, string kind, string classes, string at, params string[] fields) =>
        Put(name, "BoxCollider2D,Animator,Interactable" + (classes == "" ? "" : "," + classes), at, new[]
            { "GameObject.tag INT", "GameObject.layer Interactable", "BoxCollider2D.size 16,16", "Interactable.Type " + kind }.Concat(fields).ToArray());

    /// <summary>
    /// Keys sit at y -16, the same height as the coins and roses, so a player walking along the
    /// floor touches them.
    /// </summary>
    static void Key(string name, int x) => Int(name, "PICKUP", "SpriteRenderer,Pickup,KEY", x + " -16", "Pickup.Type KEY");

    /// <summary>A locked door in the wall (a Floor of kind DOOR): pushing into it with a key opens it.</summary>
    static void Door(int x) => Put("DOOR", "BoxCollider2D,Animator,Floor,Door", x + " 0", "GameObject.tag SPECIALFLOOR",
        "GameObject.layer Wall", "BoxCollider2D.size 16,64", "Floor.Type DOOR", "Door.LOCK LOCKED");

    /// <summary>Pause, EXIT, YES: to the map (scene 2), the game saved.</summary>
    static void PauseExit() { Press("START", 30); Tap(0, -1); Press("A"); Press("A", 200); }

    /// <summary>A new adventure left for the world map: the player at (-256, 168).</summary>
    static void ToMap() { NewAdventure(); PauseExit(); }

    /// <summary>A new start, and slot 1 loaded from the title: the player on the map at (-272, 144).</summary>
    void Reload() { Game.Boot(saves); ToSaves(); Press("A", 200); }

    /// <summary>
    /// Each name is both spawned as its own object and assigned to the WorldMapControl field of the
    /// same name, so these names must match the control's fields.
    /// </summary>
    static readonly string[] MapParts = { "CIRCUS_HOLLOW", "RUINS_HOLLOW", "SWAMP_HOLLOW", "DAWN_GATE", "ASTRAL_GATE", "ASTEROID",
        "HOLLOW_NODES", "OVERWORLD_NODES", "HOLLOW_COL", "OVERWORLD_COL" };

    /// <summary>The world map's objects: the parts that its control shows and hides (awake before it, so that what
    /// it hides stays hidden), the control with the tooltip (child 0) and the fog wall (child 1), the overworld room.</summary>
    static void Map()
    {
        foreach (string part in MapParts) Put(part, "SpriteRenderer", "0 0");
        Game.Frames(0);
        // The three sprite names are given in the order COMPLETE, LOCKED, OPEN; an unlocked,
        // unfinished node later shows OPEN on the tip's child 0.
        Put("MAP", "WorldMapControl", "0 0", "WorldMapControl.MapSprites COMPLETE LOCKED OPEN",
            "WorldMapControl.OPEN_NORMAL OPEN_NORMAL", "WorldMapControl.LOCKED_NORMAL LOCKED_NORMAL");
        // The @ form hands the control a reference to the part spawned above, not a copy of its
        // name.
        foreach (string part in MapParts) Host("set MAP.WorldMapControl." + part + " @" + part);
        // MAP_TIP is spawned before FOG so that it becomes child 0 and FOG child 1, the indices
        // the control expects; swapping these lines swaps the children.
        Host("spawn MAP_TIP SpriteRenderer under MAP");
        // A 16 by 400 box on the Wall layer, so the player cannot walk round it at any height on
        // the map.
        Put("FOG", "BoxCollider2D", "0 0 under MAP", "BoxCollider2D.size 16,400", "GameObject.layer Wall");
        // A 2000 by 2000 OVERWORLD room covers every spot the map tests walk to, so the player is
        // always inside it.
        Int("WORLD", "ROOM", "Room", "-256 148", "BoxCollider2D.size 2000,2000", "Room.Type OVERWORLD");
    }

    /// <summary>A level's node on the map; the player's A reaches it 20 below the player.</summary>
    static void Node(int id, int x, int y = 148) => Int("NODE" + id, "LEVELSLOT", "SpriteRenderer,LevelSlot",
        x + " " + y + " under OVERWORLD_NODES", "LevelSlot.ID " + id, "LevelSlot.NODE_ID 1", "LevelSlot.WMC @MAP");

    /// <summary>A level's objects (Play.Level) with its id and target time, the pot that finishes it at x 120, a
    /// floor and a wall at x 200 (Play.Floor).</summary>
    static void Stage(int timeTarget = 60, int id = 0)
    {
        Level();
        // The speed medal is judged against this target: 60 leaves room for a quick pot throw,
        // while 1 is missed by any real run.
        Host("set LEVEL.LEVELCONTROL.TIME_TARGET " + timeTarget);
        // ID picks which Data.LEVELS entry the level writes; it defaults to 0 to match node 0.
        Host("set LEVEL.LEVELCONTROL.ID " + id);
        // The FINISH pot at x 120 is what a ball thrown right from near the start hits to end the
        // level.
        Int("POT", "FINISH", "", "120 -24");
        Floor();
    }

    /// <summary>A on the node for level 0: its scene (3) loads and holds the level.</summary>
    static void EnterLevel(int timeTarget = 60)
    {
        // Lets the freshly placed map and node settle before A is read on them.
        Game.Frames(10);
        Press("A", 40);
        Assert.Equal(3, Engine.ActiveScene);
        // Staged only once scene 3 is active, so the level's objects are placed into the level
        // scene that has loaded.
        Stage(timeTarget);
        Assert.Equal(GameMaster.STATE.INGAME, GameMaster.GM.GAMESTATE);
    }

    /// <summary>
    /// Node 0 sits at x -256, the player's x after ToMap, so A reaches it without walking.
    /// </summary>
    static void InLevel(int timeTarget = 60) { ToMap(); Map(); Node(0, -256); EnterLevel(timeTarget); }


    static void PlaceAt(float x, float y)
    {
        // Invariant formatting keeps a '.' decimal point whatever the culture, because the host
        // splits "x,y" on the comma and a comma decimal would break the numbers apart.
        Host(FormattableString.Invariant($"set JESTER(Clone).Transform.localPosition {x},{y}"));
        // Thirty frames let the moved player fall and land before the caller acts.
        Game.Frames(30);
    }

    /// <summary>Up where the player stands (what a door or a book waits for), then A through what is said.</summary>
    static string Ask()
    {
        // Five frames of up start the talk with whatever stands at the player.
        Move(0, 1, 5);
        string said = "";
        // Reads up to 12 pages while in DIALOGUE; Press sits in the loop step, so each page is
        // read before A turns it.
        for (int i = 0; i < 12 && GameMaster.GM.GAMESTATE == GameMaster.STATE.DIALOGUE; i++, Press("A", 20))
            said += Host("frames 100");
        // Forty frames let the state leave DIALOGUE before the caller asserts.
        Game.Frames(40);
        return said;
    }

    [Fact]
    public void ALevelEnteredFromTheMapIsFinishedAtThePotAndSaved()
    {
        ToMap();
        Map();
        Node(1, -256);
        Node(0, -200);
        Game.Frames(10);
        // A on node 1 at the player's spot: on a fresh save that level is not yet open, and the
        // assert shows the game stays on the map in scene 2.
        Press("A", 40);
        Assert.Equal((2, GameMaster.STATE.OVERWORLD), (Engine.ActiveScene, GameMaster.GM.GAMESTATE));
        // Walks 56 frames right from -256 to node 0 at -200.
        Move(1, 0, 56);
        EnterLevel();
        Move(1, 0, 2);
        // The ball thrown right from near the start reaches the pot at 120; 170 frames cover the
        // flight and the start of the finish.
        Press("X", 170);
        Transform ring = GameObject.Find("MEDAL_RING(Clone)").transform;
        // A quick finish within the 60 target lights SPEED, and a throw this short leaves LONG
        // off.
        Assert.Equal((true, false), (ring.Find("SPEED").gameObject.activeSelf, ring.Find("LONG").gameObject.activeSelf));
        Game.Frames(230);
        Assert.Equal((2, GameMaster.STATE.OVERWORLD), (Engine.ActiveScene, GameMaster.GM.GAMESTATE));

        Reload();
        LEVEL level = Data.LEVELS[0];
        // The reloaded save holds both the completion and the speed medal, and the longshot stays
        // uncollected.
        Assert.Equal((LEVEL.STATE.COMPLETE, COLLECTABLE.COLLECTED, COLLECTABLE.UNCOLLECTED),
            (level.COMPLETIONSTATE, level.SPEED_MEDAL, level.LONGSHOT_MEDAL));
    }

    [Fact]
    public void TheCannonLaunchesTheSwitchFlipsTheDoorOpensWithItsKeyAndThePlatformCarries()
    {
        InLevel();
        // A STATIC cannon aimed RIGHT at x 48 takes the player in on touch; A then fires it,
        // landing past x 100.
        Int("CANNON", "CANNON", "BoostCannon", "48 -8", "BoostCannon.CANNON_TYPE STATIC", "BoostCannon.DIR RIGHT");
        Put("CUBE_A", "BoxCollider2D,Animator,FLIP_CUBE", "-160 0", "FLIP_CUBE.SETTING SETA", "BoxCollider2D.size 16,16");
        Put("CUBE_B", "BoxCollider2D,Animator,FLIP_CUBE", "-140 0", "FLIP_CUBE.SETTING SETB", "BoxCollider2D.size 16,16");
        // The switch is a BUTTON that swaps which cube is solid, SETA or SETB.
        Int("SWITCH", "SWITCH", "Switch", "-200 -24", "Switch.AT BUTTON", "Switch.SetA @CUBE_A", "Switch.SetB @CUBE_B");
        Door(-600);
        Key("KEY", -700);
        Put("POS_B", "SpriteRenderer", "-330 40");
        // MOVER travels between its own spot (PosA) and POS_B, and PLAT is its child, so the floor
        // rides with it.
        Put("MOVER", "MovingPlatform", "-400 40", "MovingPlatform.PosA @MOVER", "MovingPlatform.PosB @POS_B");
        Put("PLAT", "BoxCollider2D,Floor", "0 0 under MOVER", "GameObject.tag MOVINGFLOOR", "GameObject.layer Platform", "BoxCollider2D.size 32,16");

        Move(1, 0, 50);
        Assert.Equal(PlayerCharacter.STATUS.CANNON, Player.PSTATUS);
        Press("A", 20);
        Assert.True(X > 100);

        Game.Frames(100);
        // Over the switch at -200: jump, hold down and throw, so the ball goes down onto the
        // button.
        PlaceAt(-200, 0);
        Game.Button("A", true);
        Game.Frames(12);
        Host("move 0 -1");
        Game.Frames(2);
        Press("X", 30);
        Game.Button("A", false);
        Host("move 0 0");
        // After the button press, the SETA cube is solid and the SETB cube is not.
        Assert.Equal((true, false), (Solid("CUBE_A"), Solid("CUBE_B")));

        Press("Y", 60);
        // At -650, between the door at -600 and the key at -700: walking right without a key stops
        // short of -608.
        PlaceAt(-650, 0);
        Move(1, 0, 60);
        Assert.True(X < -608);
        // Left 80 frames picks up the key, then right 150 frames passes the door and ends past
        // -590.
        Move(-1, 0, 80);
        Move(1, 0, 150);
        Assert.True(X > -590);

        Transform plat = GameObject.Find("PLAT").transform;
        // Dropped from y 80 onto the platform, the player becomes its child and then moves by
        // exactly the platform's distance.
        PlaceAt(plat.position.x, 80);
        Assert.Same(plat, Player.transform.parent);
        float from = X, platFrom = plat.position.x;
        Game.Frames(20);
        Assert.NotEqual(platFrom, plat.position.x);
        Assert.Equal(plat.position.x - platFrom, X - from);
    }

    [Fact]
    public void TheBallKnocksASkullBarrierDown()
    {
        NewAdventure();
        Floor();
        Int("SKULL", "SKULL_BARRIER", "Hazard", "80 -16", "BoxCollider2D.size 16,32");
        Game.Frames(2);
        // A ball thrown from the start reaches the barrier at x 80 and turns its collider off.
        Press("X", 20);
        Assert.False(Solid("SKULL"));
    }

    [Fact]
    public void CoinsARoseAndABookGoToTheSaveAndTheRoseStaysCollectedAfterAReload()
    {
        InLevel();
        Int("COIN1", "PICKUP", "Pickup", "30 -16");
        Int("COIN2", "PICKUP", "Pickup", "50 -16");
        Int("ROSE1", "PICKUP", "Pickup,ROSE", "70 -16", "Pickup.Type ROSE");
        Int("BOOK", "BOOK", "LOST_BOOK", "180 -16", "LOST_BOOK.ID 3");
        // Right over both coins (30, 50) and the rose (70), then back, so each is touched once.
        Move(1, 0, 90);
        Move(-1, 0, 70);
        // Coins go both to the save and to the level's own count, and the first rose is marked
        // COLLECTED.
        Assert.Equal((2, 2, COLLECTABLE.COLLECTED), (Data.COINS, GameMaster.GM.LEVEL.COINS, Data.LEVELS[0].FIRSTROSE));
        Move(1, 0, 70);
        Ask();
        // LOST_BOOK.ID 3 decides which BOOKS entry is set.
        Assert.Equal(COLLECTABLE.COLLECTED, Data.BOOKS[3]);
        // Pause-exit saves, so Reload reads the rose, coins and book back from the file.
        PauseExit();

        Reload();
        Map();
        // After Reload the player stands at (-272, 144), and a node is reached 20 below, so it
        // goes at 144 - 20 = 124.
        Node(0, -272, 124);
        EnterLevel();
        Int("ROSE1", "PICKUP", "Pickup,ROSE", "70 -16", "Pickup.Type ROSE");
        Game.Frames(1);
        // A rose already in the save shows as PRE-COLLECTED when placed again.
        Assert.True(GameObject.Find("ROSE1").GetComponent<Animator>().GetBool("PRE-COLLECTED"));
        Assert.Equal((2, COLLECTABLE.COLLECTED), (Data.COINS, Data.BOOKS[3]));
    }

    [Fact]
    public void TheMapShowsANodesRosesAndMedalsGoesIntoTheHollowAndBackAndTheFogHoldsBeforeLevel4()
    {
        ToMap();
        // Set before Map so that the control reads them when it builds the tip.
        Data.LEVELS[0].FIRSTROSE = Data.LEVELS[0].SPEED_MEDAL = COLLECTABLE.COLLECTED;
        Map();
        Put("MAPCOVER", "SpriteRenderer,BUILDING", "-150 148 under MAP", "BUILDING.LOCATION OVERWORLD", "BUILDING.Front @MAPCOVER");
        Int("WORLD_DOOR", "WORLD_DOOR", "", "0 0 under MAPCOVER");
        Node(0, -256);
        Game.Frames(10);
        Assert.Equal((false, true), (Shown("HOLLOW_NODES"), Shown("NODE0")));
        Transform tip = GameObject.Find("MAP_TIP").transform;
        // Child 0 shows OPEN for level 0, which is unlocked but not complete.
        Assert.Equal("OPEN", tip.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        // The roses (children 1 to 3), then the longshot, speed and target medals (4 to 6).
        Assert.Equal(new[] { true, false, false, false, true, false },
            Enumerable.Range(1, 6).Select(i => tip.GetChild(i).GetComponent<SpriteRenderer>().enabled));

        // 106 frames right reach MAPCOVER's world door at -150; off the node, the tip hides.
        Move(1, 0, 106);
        Assert.False(Shown("MAP_TIP"));
        // A at the door switches to the hollow map (nodes swapped), and a second A switches back.
        Press("A", 40);
        Assert.Equal((true, true, false), (GameMaster.GM.HOLLOW, Shown("HOLLOW_NODES"), Shown("NODE0")));
        Press("A", 40);
        Assert.Equal((false, false, true), (GameMaster.GM.HOLLOW, Shown("HOLLOW_NODES"), Shown("NODE0")));

        // The walk right is stopped by the fog, ending between -90 and -64.
        Move(1, 0, 150);
        Assert.InRange(X, -90, -64);
    }

    [Fact]
    public void AQuestDoorTakesItsHundredOnlyWhenThePlayerHasItThenLetsThrough()
    {
        InLevel();
        Put("BEYOND", "LEVEL_DOOR", "-300 -8");
        Int("GUARD", "QUEST_DOOR", "QUEST_DOOR,LEVEL_DOOR", "180 -16", "QUEST_DOOR.ID COLORGRAVE1", "LEVEL_DOOR.PARTNER @BEYOND");
        // With 60 coins the guard asks for 100, takes nothing and stays shut.
        Data.COINS = 60;
        Move(1, 0, 100);
        Assert.Contains("100 WILL DO PLEASE.", Ask());
        Assert.Equal((60, false), (Data.COINS, Opened("GUARD")));

        // With 160 it takes 100, leaving 60, and opens; the next Ask walks through to BEYOND at
        // -300 without charging again.
        Data.COINS = 160;
        Assert.Contains("YOU'RE THE BEST!", Ask());
        Assert.Equal((60, true), (Data.COINS, Opened("GUARD")));
        Ask();
        Game.Frames(60);
        Assert.Equal((-300f, 60), (X, Data.COINS));
    }

    [Fact]
    public void ASlowFinishWithALongThrowWinsTheLongshotMedalButNotTheSpeedMedal()
    {
        // A target of 1 makes the speed medal impossible.
        InLevel(timeTarget: 1);
        // Walks 60 frames left and waits 120 more, so the throw to the pot at 120 is long and the
        // time is over the target.
        Move(-1, 0, 60);
        Game.Frames(120);
        Move(1, 0, 2);
        // 400 frames cover the flight, the finish and the return to the map (scene 2).
        Press("X", 400);
        Assert.Equal(2, Engine.ActiveScene);
        Assert.Equal((COLLECTABLE.COLLECTED, COLLECTABLE.UNCOLLECTED), (Data.LEVELS[0].LONGSHOT_MEDAL, Data.LEVELS[0].SPEED_MEDAL));
        Assert.Equal(ACHIEVEMENT.COMPLETED, GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15]);
    }

    [Fact]
    public void ASecondKeyPutsTheFirstBackTheDoorUsesUpTheOneHeldAndTheCoinDoorWantsExactly730()
    {
        InLevel();
        Key("KEY1", 30);
        Key("KEY2", 60);
        Door(100);
        Int("TEN", "QUEST_DOOR", "QUEST_DOOR", "180 -16", "QUEST_DOOR.ID COIN_DOOR");
        // Ten frames reach KEY1 at 30 and twenty more reach KEY2 at 60; taking the second puts the
        // first back at (30, -16), solid again.
        Move(1, 0, 10);
        Assert.Equal("KEY1", Player.Key.name);
        Move(1, 0, 20);
        Assert.Equal("KEY2", Player.Key.name);
        Assert.Equal((new Vector3(30, -16, 0), true), (GameObject.Find("KEY1").transform.position, Solid("KEY1")));
        // Passing the door at 100 uses up the held key: KEY2 is gone and KEY1 stays where it was
        // put back.
        Move(1, 0, 100);
        Assert.Null(Player.Key);
        Assert.Equal((false, true), (Shown("KEY2"), Shown("KEY1")));

        // 731 coins do not open the coin door and 730 do, while the coins are left at 730, so the
        // door checks the count without taking it.
        Data.COINS = 731;
        Ask();
        Assert.False(Opened("TEN"));
        Data.COINS = 730;
        Ask();
        Assert.Equal((true, 730), (Opened("TEN"), Data.COINS));
    }

    [Fact]
    public void AFinishedLevelUnlocksTheNextNodeAndTheUnlockIsSavedOnTheWayOut()
    {
        ToMap();
        // Marked before Map so that the control unlocks level 1 and leaves level 2 LOCKED.
        Data.LEVELS[0].COMPLETIONSTATE = LEVEL.STATE.COMPLETE;
        Map();
        Node(1, -256);
        Node(2, -200);
        Game.Frames(10);
        Assert.Equal((LEVEL.STATE.INCOMPLETE, LEVEL.STATE.LOCKED), (Data.LEVELS[1].COMPLETIONSTATE, Data.LEVELS[2].COMPLETIONSTATE));
        Press("A", 40);
        // Level 1's node loads scene 4.
        Assert.Equal(4, Engine.ActiveScene);
        Stage(id: 1);
        // Leaving without finishing saves too; the reload shows the same two states, so the unlock
        // was written.
        PauseExit();

        Reload();
        Assert.Equal((LEVEL.STATE.INCOMPLETE, LEVEL.STATE.LOCKED), (Data.LEVELS[1].COMPLETIONSTATE, Data.LEVELS[2].COMPLETIONSTATE));
    }
}
