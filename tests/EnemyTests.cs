using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

// Enemies, bosses, cutscenes, camera, music and palettes: the level's objects placed through the host as the
// scene would hold them, and fought as a player would.
public class EnemyTests : Play
{
    static GameMaster GM => GameMaster.GM;

    /// <summary>Spawns an object as the level holds it, then sets its inspector values ("Class.field value").</summary>
    static void Place(string spawn, params string[] values)
    {
        Host("spawn " + spawn);
        // The first word of the spawn text is the object's name, and each value is set on that
        // object.
        foreach (string value in values) Host($"set {spawn.Split(' ')[0]}.{value}");
    }

    /// <summary>A level: its control (with these values), start and checkpoint at x, floor, walls, a room about the start.</summary>
    static void PlaceLevel(int x = 0, params string[] values)
    {
        Host($"spawn CP CheckPoint at {x} -8");
        Host($"spawn START Transform at {x} -8");
        // The level's target time, held by its scene and by no file: the plainest that a quick kill beats.
        Place("LEVEL LEVELCONTROL,AudioSource", values.Concat(new[] { "LEVELCONTROL.FIRST_CHECKPOINT @CP",
            "LEVELCONTROL.START @START", "LEVELCONTROL.TIME_TARGET 60" }).ToArray());
        Floor();
        Place("WALL2 BoxCollider2D at -520 0", "BoxCollider2D.size 16,400", "GameObject.layer Wall");
        // Starts left of -160 get ROOMA, centred at -336 and spanning -496 to -176, so ROOMB at 0
        // is a separate room to walk into. WALL2 at -520 closes ROOMA's left side.
        Room(x < -160 ? "ROOMA" : "ROOM", x < -160 ? -336 : 0);
        Game.Frames(5);
    }

    /// <summary>A room: a 320 by 256 trigger that the player's touch activates, its objects (Obs) made then.</summary>
    static void Room(string name, int x, string obs = "", int y = 0)
    {
        // The 16 by 16 box scaled by 20 and 16 gives the 320 by 256 trigger.
        Place($"{name} BoxCollider2D,Interactable,Room at {x} {y}", "Interactable.Type ROOM", "GameObject.tag INT",
            "GameObject.layer Interactable", "BoxCollider2D.size 16,16", "Transform.localScale 20,16", "Room.Type FULLROOM");
        if (obs != "") Host($"set {name}.Room.Obs @{obs}");
    }

    /// <summary>A boss room right of the start room, whose objects hold the boss: made when the player walks in.</summary>
    static void BossRoom(string boss, int y, string size)
    {
        Host("spawn BOSS_OBS Transform");
        Room("ROOMB", 0, "BOSS_OBS");
        Game.Frames(1); // the room hides its objects, then the boss is placed among them
        Foe(boss, boss, 100, y, size, "under BOSS_OBS");
    }

    /// <summary>An enemy as its prefab holds it: its body on the enemy layer, its hurting box (child 0).</summary>
    static void Foe(string name, string kind, int x, int y, string size, string under = "")
    {
        Place($"{name} BoxCollider2D,SpriteRenderer,Animator,Enemy,{kind} at {x} {y} {under}", "GameObject.tag ENEMY",
            "GameObject.layer Enemy", $"BoxCollider2D.size {size}", $"Enemy.TYPE {kind}");
        // LEER gets no hurting child, so Dead, which looks at child 0, does not fit it. The Leer
        // test reads its HP instead.
        if (kind != "LEER")
            Place($"{name}_HIT BoxCollider2D,Hazard under {name}", "GameObject.tag HAZARD", "GameObject.layer Hazard",
                "BoxCollider2D.size 12,12", "Hazard.Type ENEMY_DAMAGE");
    }

    /// <summary>The ball thrown with the stick held that way.</summary>
    static void Throw(float x, float y) { Host($"move {(int)x} {(int)y}"); Game.Frames(1); Press("X", 1); Host("move 0 0"); }
    /// <summary>The game started again and slot 1 read back from its file.</summary>
    void Reload() { Game.Boot(saves); Game.Frames(300); GM.Save.Load(SaveSystem.Slot.Slot1); }
    /// <summary>
    /// Only active objects count: this returns the first match by name, or null when none is
    /// active.
    /// </summary>
    static T Live<T>(string name) where T : Component =>
        Engine.Objects.Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault();
    /// <summary>
    /// This reads private fields too. A name that does not exist makes GetField return null, and
    /// GetValue then throws.
    /// </summary>
    static object Of(object o, string field) =>
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    /// <summary>
    /// An enemy counts as dead only when its body collider is off and its hurting child is hidden.
    /// </summary>
    static bool Dead(Enemy e) => !e.GetComponent<BoxCollider2D>().enabled && !e.transform.GetChild(0).gameObject.activeSelf;

    /// <summary>The chat's lines as they show, each once, while A turns the pages, until the game is back in play.</summary>
    static string ChatUntilPlay()
    {
        string lines = "";
        // The loop stops when play resumes, when the title (scene 1) loads, or after 40 presses.
        for (int i = 0; i < 40 && GM.GAMESTATE != GameMaster.STATE.INGAME && Engine.ActiveScene != 1; i++)
        {
            // A line is added only if it is not already the last one, so a page seen on two passes
            // shows once.
            if (!lines.EndsWith(Game.Chat() + "|")) lines += Game.Chat() + "|";
            Press("A", 150);
        }
        return lines;
    }

    [Fact]
    public void EnemiesDieToTheBallAndTheArcadeCountsTheirPointsAndCombo()
    {
        ArcadeRun();
        PlaceLevel();
        Foe("SKEL", "SKELETON", 100, -16, "16,32");
        Foe("HELM", "HELMET", 100, -16, "16,32");
        Game.Frames(10);
        Enemy skeleton = Live<Enemy>("SKEL"), helmet = Live<Enemy>("HELM");
        Assert.True(skeleton.transform.position.x < 100, "it walks to the player");
        Game.Button("A", true);
        Game.Frames(4);
        Press("X", 1);
        for (int i = 0; i < 40 && !Dead(skeleton); i++) Game.Frames(1);
        Game.Button("A", false);
        Assert.True(Dead(skeleton) && Dead(helmet));
        Assert.False(Player.Grounded);
        Assert.Equal(2, GM.LEVEL.CURRENT_COMBO);
        // Each kill scores its points times the combo it lands at: 10 × 1 + 20 × 2 = 50.
        Assert.Equal(10 * 1 + 20 * 2, GM.Save.ARCADE.SCORE);
        Assert.Equal(2, Live<Animator>("MULTIPLIER(Clone)").GetInteger("MULTI"));
        Game.Frames(30);
        Assert.Equal(1, GM.LEVEL.CURRENT_COMBO); // landing ends the combo
    }

    [Fact]
    public void WalkingIntoTikisRoomStartsItsFightAndBeatingItCompletesTheLevel()
    {
        NewAdventure();
        PlaceLevel(-300);
        BossRoom("TIKI", -8, "32,48");
        Host("set TIKI.TIKI.BOSS true");
        Move(1, 0, 200);
        Assert.StartsWith("REMEMBER THESE OLD RUINS", Game.Chat());
        Assert.EndsWith("LETH THOW DOWN!|WHAT? BONNIE WHAT IS THAT? WAIT BONNIE COME BACK!|BING IT ON!|", ChatUntilPlay());
        Assert.Equal(SaveSystem.Quest.QUESTCOMPLETE, GM.Save.Data.CUTSCENE[2]);
        Assert.Equal("OST 5", GM.BGM.GetComponent<AudioSource>().clip.name);
        // The player jumps as it charges in, to come down on it: each landing on it costs it a nail, then its nail
        // is in for a while and a landing only bounces off.
        TIKI tiki = Live<TIKI>("TIKI");
        var hp = new List<int> { 5 };
        float last = tiki.transform.position.x;
        for (int i = 0, held = 0; i < 3000 && GM.GAMESTATE == GameMaster.STATE.INGAME; i++)
        {
            // frames is how long the boss needs to reach the player at its last step's speed. When
            // it stands still, the division gives infinity or NaN, which fails the 12 to 22
            // window, so no jump starts.
            float x = tiki.transform.position.x, dx = Player.transform.position.x - x, frames = dx / (x - last);
            last = x;
            // The jump starts 12 to 22 frames before contact. A is released on landing or after 20
            // frames held.
            if (held == 0 && Player.Grounded && frames > 12 && frames < 22) Game.Button("A", true);
            if (Player.Grounded || ++held == 20) Game.Button("A", false);
            if (Player.Grounded) held = 0;
            Game.Frames(1);
            // hp records each change once, so a landing that only bounces adds nothing.
            if ((int)Of(tiki, "HP") != hp[^1]) hp.Add((int)Of(tiki, "HP"));
        }
        // Six values mean five landings took the boss from 5 to 0.
        Assert.Equal(new[] { 5, 4, 3, 2, 1, 0 }, hp);
        Game.Frames(600);
        Assert.Equal(GameMaster.STATE.OVERWORLD, GM.GAMESTATE);
        Reload();
        Assert.Equal(SaveSystem.LEVEL.STATE.COMPLETE, GM.Save.Data.LEVELS[0].COMPLETIONSTATE);
        // Unhurt from the fight's start: the longshot medal and its achievement.
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, GM.Save.Data.LEVELS[0].LONGSHOT_MEDAL);
        Assert.Equal(SaveSystem.ACHIEVEMENT.COMPLETED, GM.Save.OverallData.ACHIEVEMENTS[5]);
    }

    [Fact]
    public void TheColorgraveEndingPlaysItsLinesSavesItsFlagAndGoesBackToTheTitle()
    {
        NewAdventure();
        PlaceLevel();
        Place("ENDING CUTSCENE", "CUTSCENE.SCENE_NAME COLORGRAVE_END");
        Game.Frames(2);
        Host("call ENDING.CUTSCENE.FIRE");
        Game.Frames(150);
        string lines = ChatUntilPlay();
        Assert.StartsWith("HOLD ON CHIME. SEE YA LATER COLORLESS.|BONNIE! CHIME! YOU'RE BACK!|OH GEEZE, DON'T HUG ME!|", lines);
        Assert.Contains("|WAIT, STOP! I WON'T LET YOU TAKE HER.|DON'T MAKE THE SAME MISTAKE AS YOUR MOTHER, BELLE.|", lines);
        Assert.EndsWith("|YOU CAN NOW PLAY AS BONNIE IN ADVENTURE AND ARCADE MODE!|", lines);
        Assert.Equal(1, Engine.ActiveScene);
        Reload();
        Assert.Equal(SaveSystem.Quest.QUESTCOMPLETE, GM.Save.Data.Quests[16]);
        Assert.Equal(SaveSystem.ACHIEVEMENT.COMPLETED, GM.Save.OverallData.ELITE_FEATS[1]);
    }

    [Fact]
    public void ALevelPlaysItsTuneAndSetsItsPaletteAndASongSwapCrossfades()
    {
        NewAdventure();
        AudioSource tune = GM.BGM.GetComponent<AudioSource>();
        PlaceLevel(0, "LEVELCONTROL.Song_ID 12", "LEVELCONTROL.REGION ROSE");
        Assert.Equal("OST 12", tune.clip.name);
        Assert.True(tune.isPlaying);
        Assert.Equal((Color)new Color32(208, 188, 137, 255), GM.C_CNTRL.SETA.GetColor("_COLOR_A1"));
        Assert.Equal((Color)new Color32(223, 49, 78, 255), GM.C_CNTRL.ENEMY.GetColor("_COLOR_A3"));
        // A swap to the tune that plays already leaves it; one to another fades it in over the old one.
        Place("SAME SONG_SWAP", "SONG_SWAP.ID 12", "SONG_SWAP.CROSSFADE true");
        Game.Frames(2);
        Assert.Equal(1f, tune.volume);
        Place("SWAP SONG_SWAP", "SONG_SWAP.ID 30", "SONG_SWAP.CROSSFADE true");
        Game.Frames(2);
        Assert.Equal("OST 30", tune.clip.name);
        Assert.True(tune.volume < 1f);
        Game.Frames(200);
        Assert.Equal(1f, tune.volume);
    }

    [Fact]
    public void ADemoObjectShowsOnlyInTheDemoBuild()
    {
        NewAdventure();
        foreach (GameMaster.PLATFORM build in new[] { GameMaster.PLATFORM.STEAM, GameMaster.PLATFORM.DEMO, GameMaster.PLATFORM.PAX_DEMO })
        {
            GM.DEPLOY_PLATFORM = build;
            Host("spawn SIGN_" + build + " DEMO_OBJECT");
            Game.Frames(1);
            // Only DEMO shows the object; PAX_DEMO does not.
            Assert.Equal(build == GameMaster.PLATFORM.DEMO, (bool)GameObject.Find("SIGN_" + build));
        }
    }

    [Fact]
    public void AHelmetShrugsOffABallFromAboveHurtsOnTouchAndDiesToABallFromTheSide()
    {
        NewAdventure();
        PlaceLevel();
        Foe("HELM", "HELMET", 60, -16, "16,32");
        Game.Frames(1);
        Enemy helmet = Live<Enemy>("HELM");
        while (helmet.transform.position.x - Player.transform.position.x > 22) Game.Frames(1);
        // Once within 22 units, the player jumps and throws down onto it.
        Game.Button("A", true);
        Game.Frames(16);
        Throw(0, -1);
        Game.Button("A", false);
        Game.Frames(10);
        Assert.False(Dead(helmet));
        // A ball from above bounces back up and only stuns.
        Assert.Equal(MotherBrain.DIRECTION.UP, Player.Ball.DIR);
        Assert.True(helmet.ANIM.GetBool("STUN"));
        Assert.False(helmet.ANIM.GetBool("OW"));
        // Y calls the ball back before the side throw.
        Press("Y", 1);
        Move(-1, 0, 40);
        for (int i = 0; i < 300 && Player.HP == 3; i++) Game.Frames(1);
        Assert.Equal(2, Player.HP);
        Throw(1, 0);
        Game.Frames(20);
        Assert.True(Dead(helmet));
    }

    [Fact]
    public void LeerTurnsToItsSecondPhaseAtHalfItsHealthAndItsFallEndsTheLevel()
    {
        NewAdventure();
        PlaceLevel(-300);
        BossRoom("LEER", 20, "32,32");
        Move(1, 0, 100);
        Game.Frames(200);
        Assert.StartsWith("HOW DARE YOU STAND SO TALL", Game.Chat());
        for (int i = 0; i < 20 && GM.GAMESTATE != GameMaster.STATE.INGAME; i++) Press("A", 100);
        Game.Frames(60);
        LEER leer = Live<LEER>("LEER");
        // The player throws at it along the nearest of the eight ways, and calls the ball back when it flies off.
        var seen = new List<string> { "20 PHASE1" };
        // away counts frames since the last throw, and at 40 the ball is called back.
        for (int i = 0, away = 0; i < 6000 && (int)Of(leer, "HP") > 0; i++, away++)
        {
            if (Player.Ball.STATUS == JesterBall.STATE.IDLE && Player.Grounded)
            {
                Vector3 d = leer.transform.position - Player.transform.position;
                // The angle to Leer is rounded to the nearest 45 degrees, whose cos and sin round
                // to -1, 0 or 1. For example, Leer at 30 degrees becomes 45, a throw at (1, 1).
                float way = Mathf.Round(Mathf.Atan2(d.y, d.x) / (Mathf.PI / 4)) * (Mathf.PI / 4);
                Throw(Mathf.Round(Mathf.Cos(way)), Mathf.Round(Mathf.Sin(way)));
                away = 0;
            }
            else if (away == 40) Press("Y", 1);
            Game.Frames(1);
            string now = Of(leer, "HP") + " " + Of(leer, "CUR_PHASE");
            if (now != seen[^1]) seen.Add(now);
        }
        // Every HP from 19 down to 0 appears, so each hit takes exactly one. Phase 2 starts at 10,
        // half of 20.
        Assert.Equal(Enumerable.Range(0, 20).Reverse().Select(hp => hp + (hp > 10 ? " PHASE1" : " PHASE2")), seen.Skip(1));
        Game.Frames(300);
        Assert.StartsWith("CURSE YOU.", Game.Chat());
        for (int i = 0; i < 20 && GM.GAMESTATE == GameMaster.STATE.CUTSCENE; i++) Press("A", 100);
        Game.Frames(800);
        Assert.Equal(GameMaster.STATE.OVERWORLD, GM.GAMESTATE);
        Assert.Equal(SaveSystem.LEVEL.STATE.COMPLETE, GM.Save.Data.LEVELS[0].COMPLETIONSTATE);
    }

    [Fact]
    public void ASpittersFireballFliesAtThePlayerAndPopsOnTheHitPointThatItTakes()
    {
        NewAdventure();
        PlaceLevel();
        Foe("SPIT", "SPITTER", 100, -16, "16,32");
        Projectile fireball = null;
        for (int i = 0; i < 300 && !fireball; i++, Game.Frames(1)) fireball = Live<Projectile>("FIREBALL(Clone)");
        float from = fireball.transform.position.x;
        for (int i = 0; i < 300 && Player.HP == 3; i++) Game.Frames(1);
        Assert.Equal(2, Player.HP);
        // The fireball started at the spitter, right of the player.
        Assert.True(fireball.transform.position.x < from - 50, "it flew from the spitter to the player");
        // Its collider is off once it has hit.
        Assert.False(fireball.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void FroggyInHollowModePukesItsAxeAndTheAxeFlies()
    {
        NewAdventure();
        PlaceLevel();
        Host("spawn ARENA Transform");
        Host("spawn BLOCK BoxCollider2D at -100 0");
        Foe("FROGGY", "FROGGY", 0, 100, "32,48", "under ARENA");
        Host("set FROGGY.FROGGY.MODE HOLLOW");
        Host("set FROGGY.FROGGY.BlockWall @BLOCK");
        Projectile axe = null;
        for (int i = 0; i < 1000 && !axe; i++, Game.Frames(1)) axe = Live<Projectile>("PUKE_AXE(Clone)");
        float from = Mathf.Abs(axe.transform.position.x - Player.transform.position.x);
        Game.Frames(20);
        // The axe closes one unit a frame, so 20 frames bring it 20 units nearer.
        Assert.Equal(from - 20, Mathf.Abs(axe.transform.position.x - Player.transform.position.x)); // it flies at the player
    }

    [Fact]
    public void VivianStandsUpToUrsylaAndTheFightBringsUrsylaWhoseArmourTheBallBreaks()
    {
        NewAdventure();
        // The swamp's floor and room at the height where the fight puts the player (-142, 256) and URSYLA (32, 250).
        Floor();
        Host("set FLOOR.Transform.localPosition 0,216");
        Host("spawn CP CheckPoint at 0 256");
        Host("spawn START Transform at 0 256");
        Place("LEVEL LEVELCONTROL,AudioSource", "LEVELCONTROL.FIRST_CHECKPOINT @CP", "LEVELCONTROL.START @START");
        Room("ROOM", 0, y: 256);
        Game.Frames(10);
        GM.Save.Data.Quests[3] = SaveSystem.Quest.STAGE0; // VIVIAN is met
        GM.Save.Data.Quests[38] = SaveSystem.Quest.STAGE4;
        Thing("VIVIAN", "NPC,VIVIAN", Interactable.Int.NPC, "40 256", "NPC.Name VIVIAN");
        Host("move 1 0");
        // The player walks until just left of VIVIAN at 40, then pushes up to talk.
        for (int i = 0; i < 100 && Player.transform.position.x < 36; i++) Game.Frames(1);
        Move(0, 1, 3);
        Game.Frames(200);
        Assert.Equal("COME OUT, YOU LITTLE WITCH! I WANT MY TITLE BACK!", Game.Chat());
        Assert.EndsWith("|YEAH. I WOULD.|HOPE IT'S WORTH LOSING YOUR HEAD OVER!|", ChatUntilPlay());
        Assert.Equal(SaveSystem.Quest.QUESTCOMPLETE, GM.Save.Data.NON_NPC_QUESTS[10]);
        URSYLA_BOSS ursyla = Live<URSYLA_BOSS>("URSYLA(Clone)");
        SpriteRenderer armour = ursyla.GetComponent<SpriteRenderer>();
        Assert.Equal("MATS/GOLD", armour.material.name);
        Throw(Mathf.Sign(ursyla.transform.position.x - Player.transform.position.x), 0);
        for (int i = 0; i < 60 && armour.material.name == "MATS/GOLD"; i++) Game.Frames(1);
        Assert.Equal("MATS/SILVER", armour.material.name);
    }

    [Fact]
    public void TheCameraFollowsThePlayerAndStopsHalfAScreenInFromTheRoomsEdges()
    {
        NewAdventure();
        PlaceLevel();
        Transform camera = GM.MainCamera.transform, target = Player.CAM_TAR;
        Move(1, 0, 8);
        Game.Frames(20);
        Assert.True(target.position.x > 8 && target.position.x < 32);
        // The camera sits on the target's x rounded to a whole unit.
        Assert.Equal(Mathf.Round(target.position.x), camera.position.x);
        // The room is 320 wide about 0 and the screen 256: the camera stops at 160 - 128.
        Move(1, 0, 100);
        Assert.True(Player.transform.position.x > 100);
        Assert.Equal(32f, camera.position.x);
        Move(-1, 0, 200);
        Assert.True(Player.transform.position.x < -100);
        Assert.Equal(-32f, camera.position.x);
    }
}
