/*
 * Plays minigames and codes through the host and checks the live save afterwards. Town builds a
 * floor and a LEVELCONTROL, each game's objects are placed by spawning them and setting inspector
 * fields, and the stick and buttons are driven frame by frame. Answer, ReadOn and PlayCard step
 * through the chat, the yes/no box and the card board by reading Ui and Game.Chat; tests then
 * assert coins, quests, cutscene flags and achievements. The card tests peek at the enemy's
 * face-down card so they can pick a card that wins, loses or ties. Each waiting loop stops after a
 * fixed count, leaving the next assert to catch a state that never came.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;
using ELEMENT = ELEMENTAL_CARD.ELEMENT;

// Minigames and codes: cards, dodgeball, the loot box, the cheat bell and the king's warp code. The level's
// objects are placed as its scene would hold them; the player plays through the host.
public class MinigameTests : Play
{
    /// <summary>
    /// Read through GameMaster.GM on each use, so it always gives the currently loaded save.
    /// </summary>
    static SaveSystem.PlayerSave Data => GameMaster.GM.Save.Data;
    static CARD_GAME Cards => Ui.CARDS;
    /// <summary>
    /// Any reply text from the host's set command fails the assert, so a misspelled object or field
    /// stops the test here instead of leaving the default value.
    /// </summary>
    static void Set(string name, params string[] fields) => Array.ForEach(fields, f => Assert.Equal("", Host($"set {name}.{f}")));

    /// <summary>
    /// `classes` is appended right after BoxCollider2D, so callers pass a leading comma (",Floor")
    /// or "" for a bare box; the layer defaults to Ground.
    /// </summary>
    static void Block(string name, string classes, string at, string size, string layer = "Ground") =>
        Put(name, "BoxCollider2D" + classes, at, "BoxCollider2D.size " + size, "GameObject.layer " + layer);

    // A town: the new adventure's player on the shared floor (or the ground that `ground` lays), the level's LEVELCONTROL.
    static void Town(Action ground = null)
    {
        NewAdventure();
        (ground ?? Floor)();
        Level();
    }

    /// <summary>
    /// Holds the stick for `frames` frames (2 by default), then centres it.
    /// </summary>
    static void Stick(string xy, int frames = 2) { Host("move " + xy); Game.Frames(frames); Host("move 0 0"); }

    /// <summary>
    /// Chooses left or right again every frame until within 1 unit of x, or 400 frames; ten centred
    /// frames then let the player stop, e.g. from 0 to -80 it holds left until the x lies within
    /// -81 to -79.
    /// </summary>
    static void WalkTo(float x)
    {
        for (int i = 0; i < 400 && Mathf.Abs(Player.transform.position.x - x) > 1; i++, Game.Frames(1))
            Host(x < Player.transform.position.x ? "move -1 0" : "move 1 0");
        Stick("0 0", 10);
    }
    /// <summary>
    /// Returns quietly when 400 frames pass without `done`, leaving the caller's asserts to fail.
    /// </summary>
    static void Await(Func<bool> done) { for (int i = 0; i < 400 && !done(); i++) Game.Frames(1); }

    // A through the chat to its question, then YES, or the stick to NO, and A: the coins held when asked.
    static int Answer(bool yes)
    {
        Await(() => Game.Chat() != "");
        // Turns pages with A, up to 20, until the yes/no box shows; the cursor starts on YES.
        for (int i = 0; i < 20 && !Ui.YesNo.activeSelf; i++) Press("A", 40);
        Assert.Equal("YES", Selected);
        // Coins are read before answering, so a caller subtracts the stake: Madison's table starts
        // at 400 coins, and 400 - 100 = 300 after paying.
        int coins = Data.COINS;
        if (!yes) Tap(1, 0);
        Press("A", 60);
        return coins;
    }

    static void ReadOn() { for (int i = 0; i < 20 && Game.Chat() != ""; i++) Press("A", 40); }

    // ---- Cards: Bonnie (elite feat 1 unlocks her) riots for a hundred coins and pushes up at a card player's seat
    // (Dana plays for 50, Madison for 100).
    static void AtTheTable(CARD_PLAYER.POSITIONS seat, int coins)
    {
        Game.Frames(1);
        // Set before the save screen opens so that Bonnie is offered among the characters.
        GameMaster.GM.Save.OverallData.ELITE_FEATS[1] = SaveSystem.ACHIEVEMENT.COMPLETED;
        ToSaves();
        Press("A", 100);
        Tap(1, 0);
        Press("A", 300);
        Floor();
        Level();
        // The extra hundred is the riot's price, so `coins` is what is left when play starts:
        // Dana's 40 is under her 50.
        Data.COINS = coins + 100;
        Press("Y", 100);
        Assert.Equal(PlayerCharacter.CHARACTER.RIOT, Player.ACTIVE_CHARACTER);
        // Seated at the player's own position, at the riding height, so the push up at the end
        // reaches it.
        Thing(seat.ToString(), "CARD_PLAYER", Interactable.Int.CARD_GAME, FormattableString.Invariant($"{Player.transform.position.x} {Player.transform.position.y}"),
            "CARD_PLAYER.SEAT " + seat); // at the hovering scythe's height
        Stick("0 1");
    }

    // Water puts out fire, a leaf drinks water, fire burns a leaf.
    static ELEMENT Beats(ELEMENT e) => e == ELEMENT.FIRE ? ELEMENT.WATER : e == ELEMENT.WATER ? ELEMENT.LEAF : ELEMENT.FIRE;

    // The player's turn: the card that `pick` names for the enemy's face-down one (the test peeks), reached with the stick.
    static void PlayCard(Func<ELEMENT, ELEMENT> pick)
    {
        Await(() => Ui.STATUS == UI.UISTATE.CARD_GAME);
        // The enemy's active card is the one at POSITIONS[0]; `pick` maps its element to the
        // player's reply.
        ELEMENT card = pick(Cards.ENEMY_HAND.First(c => c.transform.position == Cards.POSITIONS[0].position).ACTIVE_ELEMENT);
        // Only cards with enabled colliders are still in hand, and FindIndex counts among those,
        // e.g. an index of 2 means two taps right from the first.
        var hand = Cards.PLAYER_HAND.Where(c => c.GetComponent<Collider2D>().enabled).ToList();
        for (int i = hand.FindIndex(c => c.ACTIVE_ELEMENT == card); i > 0; i--) Tap(1, 0);
        Assert.Equal(card, Ui.SelectedButton.GetComponent<ELEMENTAL_CARD>().ACTIVE_ELEMENT);
        Press("A", 200);
    }

    /// <summary>
    /// "player:enemy", read from the names of the two score sprites.
    /// </summary>
    static string Score => Cards.PLAYER_SCORE_DISP.sprite.name + ":" + Cards.ENEMY_SCORE_DISP.sprite.name;

    [Fact]
    public void DecliningChangesNothingThenSixRoundsAreDealtAndPlayedAndAWinPaysMadisonsStakeTwice()
    {
        AtTheTable(CARD_PLAYER.POSITIONS.MADISON, 300);
        // Declining takes no fee: the coins drop by at most 2, the riot's cost over the wait.
        int asked = Answer(false);
        Assert.InRange(Data.COINS, asked - 2, asked); // no fee; rioting costs a coin every 30 frames
        Stick("0 1");
        // Answer gives the coins held when asked; minus the 100 stake is what should remain.
        int paid = Answer(true) - 100;
        Assert.Equal(paid, Data.COINS);
        // The dealt hand is two of each element in this order, and the enemy holds the same six.
        Assert.Equal(new[] { ELEMENT.FIRE, ELEMENT.FIRE, ELEMENT.WATER, ELEMENT.WATER, ELEMENT.LEAF, ELEMENT.LEAF },
            Cards.PLAYER_HAND.Select(c => c.ACTIVE_ELEMENT));
        Assert.Equal(Cards.PLAYER_HAND.Select(c => c.ACTIVE_ELEMENT).OrderBy(e => e), Cards.ENEMY_HAND.Select(c => c.ACTIVE_ELEMENT).OrderBy(e => e));
        // Beats picks the winning card each round, giving 6:0.
        for (int round = 0; round < 6; round++) PlayCard(Beats);
        Game.Frames(200);
        Assert.Equal("6:0", Score);
        Assert.False(Cards.BOARD.activeSelf);
        Assert.StartsWith("OH COME ON YOU WON?", Game.Chat());
        // The win pays 200, twice Madison's stake.
        Assert.Equal(paid + 200, Data.COINS);
        Assert.Equal(SaveSystem.ACHIEVEMENT.COMPLETED, GameMaster.GM.Save.OverallData.ACHIEVEMENTS[37]);
    }

    [Fact]
    public void TooFewCoinsGetNoQuestionThenACardBeatsOneElementLosesToTheOtherTiesItsOwnAndExitQuits()
    {
        AtTheTable(CARD_PLAYER.POSITIONS.DANA, 40);
        Game.Frames(100);
        int coins = Data.COINS;
        // With 40 coins Dana only says her price and asks nothing; no coins move and neither the
        // box nor the board opens.
        Assert.StartsWith("50. . . COINS.", Game.Chat());
        for (int i = 0; i < 8 && Ui.STATUS != UI.UISTATE.DIALOGUECOMPLETE; i++) Press("A", 40);
        Assert.Equal(coins, Data.COINS);
        Press("A");
        Assert.False(Ui.YesNo.activeSelf || Cards.BOARD.activeSelf);

        Data.COINS = 300;
        Stick("0 1");
        int paid = Answer(true) - 50;
        PlayCard(Beats);
        Assert.Equal("1:0", Score);
        // Beats(Beats(e)) is the element that e beats: for FIRE it is WATER and then LEAF, and
        // fire burns leaf, so the enemy scores.
        PlayCard(e => Beats(Beats(e)));
        Assert.Equal("1:1", Score);
        // Playing the same element ties, so the score stays 1:1.
        PlayCard(e => e);
        Assert.Equal("1:1", Score);
        Await(() => Ui.STATUS == UI.UISTATE.CARD_GAME);
        // Taps left up to 6 times to reach EXIT; quitting returns nothing, so the coins stay
        // within the riot's drain of `paid`.
        for (int i = 0; i < 6 && Selected != "EXIT"; i++) Tap(-1, 0);
        Press("A");
        Assert.False(Cards.BOARD.activeSelf);
        Assert.Equal(GameMaster.STATE.INGAME, GameMaster.GM.GAMESTATE);
        Assert.InRange(Data.COINS, paid - 2, paid);
    }

    // ---- Dodgeball: Ema borrows Chime; the court past the town's east end (where the scripts hold it: Ema enters at
    // x 1570, the opponents keep between 1728 and 1848), between two walls.
    [Fact]
    public void EmaTakesChimeToDodgeballAndKnockingOutTheTeamMovesQuest25On()
    {
        Town();
        (Data.Quests[10], Data.Quests[25], Data.CUTSCENE[30]) = (SaveSystem.Quest.STAGE0, SaveSystem.Quest.STAGE1, SaveSystem.Quest.QUESTCOMPLETE);
        Thing("TOWN_ROOM", "Room", Interactable.Int.ROOM, "800 0", "BoxCollider2D.size 2400,600");
        Game.Frames(2); // the town's room is entered, its collider off
        Thing("EMA", "NPC,EMA", Interactable.Int.NPC, "0 0", "NPC.Name EMA");
        Block("COURT_FLOOR", ",Floor", "1700 -200", "400,16");
        // Walls at 1530 and 1880 enclose Ema's entry at 1570 and the opponents' range of 1728 to
        // 1848.
        foreach (int x in new[] { 1530, 1880 }) Block("WALL" + x, "", x + " -100", "16,400", "Wall");
        Put("COURT", "DODGEBALL_GAME", "1700 -160");
        foreach (var (who, x) in new[] { ("TANK", 1740), ("FLARE", 1800), ("WEB", 1820) })
        {
            Block(who, ",Enemy,DODGEBALL_PLAYER", x + " -168", "16,32", "Enemy");
            Set(who, "GameObject.tag ENEMY", "Enemy.TYPE DODGEBALLER", "DODGEBALL_PLAYER.CHARACTER " + who, "DODGEBALL_PLAYER.GAME @COURT");
            // Each opponent's ball is its child; an enabled sprite means it is in the air.
            Put(who + "_BALL", "BoxCollider2D,SpriteRenderer,Hazard,DODGEBALL", "0 0 under " + who, "BoxCollider2D.size 8,8",
                "GameObject.layer Hazard", "GameObject.tag HAZARD", "Hazard.Type DAMAGE");
        }
        Set("COURT", "DODGEBALL_GAME.ENEMY_TEAM @TANK @FLARE @WEB");
        Stick("0 1");
        Answer(true);
        ReadOn();
        Game.Frames(100);
        // After the talk the player is Ema, standing at exactly x 1570.
        Assert.Equal((PlayerCharacter.CHARACTER.EMA, 1570f), (Player.ACTIVE_CHARACTER, Player.transform.position.x));
        var team = new[] { "TANK", "FLARE", "WEB" }.Select(n => GameObject.Find(n).GetComponent<DODGEBALL_PLAYER>()).ToArray();
        Func<bool> thrown = () => team.Any(p => GameObject.Find(p.name + "_BALL").GetComponent<SpriteRenderer>().enabled);
        Await(thrown);
        Assert.True(thrown(), "an opponent's ball is in the air");
        // The tank's shield turns balls that come at its front: jump over each opponent and throw the ball down.
        Func<DODGEBALL_PLAYER, bool> playing = p => p.STATUS != DODGEBALL_PLAYER.PLAYER_STATE.DEAD && p.STATUS != DODGEBALL_PLAYER.PLAYER_STATE.PRE_DEAD;
        // Up to 12 passes: under the first opponent still playing, jump, hold down and throw, so
        // the ball drops past the tank's front shield, then Y calls it back.
        for (int i = 0; i < 12 && team.Any(playing); i++)
        {
            WalkTo(team.First(playing).transform.position.x);
            Game.Button("A", true);
            Game.Frames(15);
            Host("move 0 -1");
            Game.Frames(1);
            Press("X", 5);
            Game.Button("A", false);
            Stick("0 0", 30);
            Press("Y", 20);
        }
        // Waits for the quest to move before checking that all three are DEAD.
        Await(() => Data.Quests[25] != SaveSystem.Quest.STAGE1);
        Assert.All(team, p => Assert.Equal(DODGEBALL_PLAYER.PLAYER_STATE.DEAD, p.STATUS));
        Assert.Equal(SaveSystem.Quest.STAGE2, Data.Quests[25]);
        Game.Frames(300);
        Assert.StartsWith("HAD ENOUGH?", Game.Chat());
    }

    // ---- Loot box: the prize master's booth at 0 with its door to the shuffle room at 600 (and back); three boxes.
    static string Prize(int box) => GameObject.Find("BOX" + box).GetComponent<SpriteRenderer>().sprite.name;

    [Fact]
    public void NoAtTheBoothChangesNothingYesTakesAHundredAndTheChosenBoxGivesItsOwnPrize()
    {
        Town();
        Data.COINS = 250;
        Put("BOOTH_DOOR", "LEVEL_DOOR", "0 0");
        Put("ROOM_DOOR", "LEVEL_DOOR", "600 -8", "LEVEL_DOOR.PARTNER @BOOTH_DOOR");
        Set("BOOTH_DOOR", "LEVEL_DOOR.PARTNER @ROOM_DOOR");
        Thing("BOOTH", "LOOT_GAME", Interactable.Int.LOOTBOX, "0 0", "LOOT_GAME.ROLE ENTRANCE", "LOOT_GAME.LD @BOOTH_DOOR");
        Put("SHUFFLER", "AudioSource,LOOT_BOX", "600 40");
        // Boxes at 520 + 40 * b, that is 560, 600 and 640: box 2 stands at 600, where ROOM_DOOR
        // puts the player, so the push up later opens it.
        for (int b = 1; b <= 3; b++)
            Thing("BOX" + b, "LOOT_GAME", Interactable.Int.LOOTBOX, 520 + 40 * b + " 0", "LOOT_GAME.ROLE LOOTBOX", "LOOT_GAME.ID " + b,
                "LOOT_GAME.GAME_HOST @SHUFFLER");
        // PRIZE_SR lists the three box renderers that the shuffle gives sprites to.
        Set("SHUFFLER", "LOOT_BOX.PRIZE_SPRITES ONE_COIN FIFTY_COINS HUNDRED_COINS", "LOOT_BOX.PRIZE_SR @BOX1 @BOX2 @BOX3", "LOOT_BOX.LD @ROOM_DOOR");
        Stick("0 1");
        Answer(false);
        Game.Frames(100);
        // After "no" the coins and the position (0) are unchanged.
        Assert.Equal((250, 0f), (Data.COINS, Player.transform.position.x));
        Stick("0 1");
        Assert.Equal(250, Answer(true));
        Game.Frames(100);
        // "Yes" takes 100 (250 to 150) and moves the player to the shuffle room at 600.
        Assert.Equal((150, 600f), (Data.COINS, Player.transform.position.x));
        // Sorting by name length (8, 11, 13) checks that each prize is in exactly one box.
        Assert.Equal(new[] { "ONE_COIN", "FIFTY_COINS", "HUNDRED_COINS" }, new[] { 1, 2, 3 }.Select(Prize).OrderBy(n => n.Length));
        // HUNDRED_COINS is expected to pay 200.
        int won = Prize(2) == "ONE_COIN" ? 1 : Prize(2) == "FIFTY_COINS" ? 50 : 200;
        Stick("0 1", 100);
        Assert.Equal(150 + won, Data.COINS);
        ReadOn();
        Game.Frames(100);
        // After the prize talk the player is back in play at the booth, at 0.
        Assert.Equal((GameMaster.STATE.INGAME, 0f), (GameMaster.GM.GAMESTATE, Player.transform.position.x));
    }

    // ---- Cheat bell: four letter dials let into the floor (each landing turns one on a letter), the bell past them.
    static void BellRoom() => Town(() =>
    {
        // The floors cover -500 to -100 and 60 to 540, leaving -100 to 60 for the four 40-wide
        // dials at -80, -40, 0 and 40.
        Block("FLOOR_WEST", ",Floor", "-300 -40", "400,16");
        Block("FLOOR_EAST", ",Floor", "300 -40", "480,16");
        for (int d = 0; d < 4; d++) Block("DIAL" + d, ",Animator,AudioSource,Floor,CHEAT_TURNER", -80 + 40 * d + " -40", "40,16");
        for (int d = 0; d < 4; d++) Set("DIAL" + d, "Floor.Type CHEAT_BLOCK");
        // TURNERS are given in order, dial 0 first, which is the order of the code's letters.
        Thing("BELL", "AudioSource,CHEAT_BELL", Interactable.Int.CHEAT_BELL, "120 0", "CHEAT_BELL.TURNERS @DIAL0 @DIAL1 @DIAL2 @DIAL3");
    });

    static string Dial(int d) => GameObject.Find("DIAL" + d).GetComponent<CHEAT_TURNER>().GET_LETTER();

    // Jumps on each dial until the four spell the code, then throws the ball at the bell.
    static void Ring(string code)
    {
        // Walks to each dial's centre and jumps on it up to 13 times until its letter matches.
        for (int d = 0; d < 4; d++)
        {
            WalkTo(-80 + 40 * d);
            for (int i = 0; i < 13 && Dial(d) != code[d].ToString(); i++) Press("A", 60);
        }
        Assert.Equal(code, string.Concat(Enumerable.Range(0, 4).Select(Dial)));
        Animator bell = GameObject.Find("BELL").GetComponent<Animator>();
        // Clearing the trigger first means the RING read afterwards comes only from this throw.
        bell.ResetTrigger("RING");
        Press("X", 100);
        Assert.True(bell.GetBool("RING"));
        // After ringing, the ball is back IDLE.
        Assert.Equal(JesterBall.STATE.IDLE, Player.Ball.STATUS);
    }

    [Fact]
    public void TheBellRungOnAWrongCodeSetsNothingOnRtldUnlocksEveryLevelAndOnVntdResetsTheCutscenes()
    {
        BellRoom();
        // Set first so that RTLD can be seen to keep it and VNTD to clear it.
        Data.CUTSCENE[30] = SaveSystem.Quest.QUESTCOMPLETE;
        // Levels, cutscenes, collection and coins in one string, so a wrong code's effect on any
        // of them shows as a difference.
        Func<string> state = () => string.Join(",", Data.LEVELS.Select(l => l.COMPLETIONSTATE)) + string.Join(",", Data.CUTSCENE)
            + string.Join(",", Data.COLLECTION) + Data.COINS;
        string before = state();
        Ring("BCHL");
        Assert.Equal(before, state());
        Ring("RTLD");
        // RTLD leaves none of the first 25 levels LOCKED.
        Assert.All(Data.LEVELS.Take(25), l => Assert.NotEqual(SaveSystem.LEVEL.STATE.LOCKED, l.COMPLETIONSTATE));
        Assert.Equal(SaveSystem.Quest.QUESTCOMPLETE, Data.CUTSCENE[30]);
        Ring("VNTD");
        Assert.All(Data.CUTSCENE, c => Assert.Equal(SaveSystem.Quest.INACTIVE, c));
    }

    // ---- The king's warp code, on the world map: three edges that wrap the player round to the far side.
    static void Warp(string xy)
    {
        // Holds the stick until the position jumps 40 or more in one frame (the wrap to the
        // partner edge), or 400 frames pass.
        Host("move " + xy);
        Vector3 at = Player.transform.position;
        for (int i = 0; i < 400 && (Player.transform.position - at).magnitude < 40; i++, Game.Frames(1)) at = Player.transform.position;
        Stick("0 0", 5);
    }

    [Fact]
    public void TheKingsPassageOpensOnlyAfterTheWholeSequenceAndAWrongOneStartsOver()
    {
        NewAdventure();
        Press("START", 30);
        Tap(0, -1);
        Press("A");
        Press("A", 200);
        Assert.Equal(GameMaster.STATE.OVERWORLD, GameMaster.GM.GAMESTATE);
        // The king is placed at the player's map spot, with the three edges around it.
        Put("KING", "WARP_KING", "-256 168");
        // PASSAGE is the king's TOP; finishing the code turns this object off.
        Put("PASSAGE", "BoxCollider2D", "0 120 under KING");
        Put("SOUTH", "Transform", "0 -100 under KING");
        Set("KING", "WARP_KING.TOP @PASSAGE");
        foreach (var (edge, side, at, size) in new[] { ("WEST", "WORLD_LEFT", "-100 0", "16,400"), ("EAST", "WORLD_RIGHT", "100 0", "16,400"),
            ("NORTH", "WORLD_TOP", "0 100", "400,16") })
            Put(edge, "BoxCollider2D,Interactable,WARP_ZONE", at + " under KING", "GameObject.layer Interactable", "GameObject.tag INT",
                "BoxCollider2D.size " + size, "Interactable.Type WARP_ZONE", "WARP_ZONE.WARP_SIDE " + side);
        // West wraps to east, east to west, and north to the SOUTH marker.
        foreach (var (edge, to) in new[] { ("WEST", "EAST"), ("EAST", "WEST"), ("NORTH", "SOUTH") }) Set(edge, "WARP_ZONE.PARTNER @" + to);
        Game.Frames(2);
        GameObject passage = GameObject.Find("PASSAGE");
        string[] code = { "-1 0", "0 1", "1 0", "1 0", "0 1", "-1 0", "-1 0" };
        // The first six moves, then a wrong seventh: the passage stays.
        foreach (string xy in code.Take(6).Append("1 0")) Warp(xy);
        Assert.True(passage.activeSelf);
        // The same six again do not finish it, because the wrong move started the sequence over;
        // only the right seventh turns PASSAGE off.
        foreach (string xy in code.Take(6)) Warp(xy);
        Assert.True(passage.activeSelf);
        Warp(code[6]);
        Assert.False(passage.activeSelf);
    }
}
