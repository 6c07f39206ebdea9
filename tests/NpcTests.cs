using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// NPCs: dialogue with choices, quests and world state, the shop, skins and town leisure.
public class NpcTests : Play
{
    static SaveSystem Save => GameMaster.GM.Save;

    /// <summary>A town level: the new adventure's player on a floor, with the level's LEVELCONTROL, its start
    /// and first checkpoint, as the scene holds them.</summary>
    static void Town()
    {
        NewAdventure();
        Floor();
        Host("spawn START SpriteRenderer");
        Host("spawn CHECKPOINT CheckPoint");
        Host("spawn LEVEL AudioSource,LEVELCONTROL");
        Host("set LEVEL.LEVELCONTROL.FIRST_CHECKPOINT @CHECKPOINT");
        Host("set LEVEL.LEVELCONTROL.START @START");
        Host("set LEVEL.LEVELCONTROL.REGION PASSIVE");
        Game.Frames(10);
    }

    /// <summary>Something the player pushes up at (tag INT on the Interactable layer), as the scene holds it.</summary>
    static void Thing(string name, string classes, Interactable.Int type, int x, params string[] settings)
    {
        Thing(name, classes, type, x + " 0", settings);
        Game.Frames(2);
    }

    static void Npc(string script, int x, params string[] settings) =>
        Thing(script, "NPC," + script, Interactable.Int.NPC, x, settings.Prepend($"NPC.Name {script}").ToArray());

    /// <summary>Walk to x and push up there: the player talks to what stands there; then its first line's frames.</summary>
    static void TalkAt(int x)
    {
        Host(x < Player.transform.position.x ? "move -1 0" : "move 1 0");
        for (int i = 0; i < 200 && Mathf.Abs(Player.transform.position.x - x) > 6; i++) Game.Frames(1);
        Host("move 0 1");
        Game.Frames(3);
        Host("move 0 0");
        Typed();
    }

    /// <summary>The frames until the chat window's letters are all typed (or its page is full).</summary>
    static void Typed()
    {
        Game.Frames(2);
        for (int i = 0; i < 1000 && Ui.Typer == UI.Keyboard.ACTIVE; i++) Game.Frames(1);
    }

    /// <summary>A: the chat's next page or line, typed.</summary>
    static void Next()
    {
        Press("A", 0);
        Typed();
    }

    /// <summary>A through the lines to the yes/no, the answer, then the frames of the answer's first line.</summary>
    static void Answer(bool yes)
    {
        for (int i = 0; i < 20 && Ui.STATUS != UI.UISTATE.YESNO; i++) Next();
        if (!yes) Tap(1, 0);
        Press("A");
        Typed();
    }

    /// <summary>A to the end of the chat.</summary>
    static void Finish()
    {
        for (int i = 0; i < 20 && Ui.STATUS != UI.UISTATE.INACTIVE; i++) Next();
        Game.Frames(150);
    }

    /// <summary>Pause, exit, yes: back to the map, which writes the save.</summary>
    static void ExitToMap()
    {
        Press("START", 30);
        Tap(0, -1);
        Press("A");
        Press("A", 200);
    }

    [Fact]
    public void TwoNpcsSpeakTheirOwnLinesAndEachAnswerGivesItsBranch()
    {
        Town();
        Save.Data.Quests[2] = SaveSystem.Quest.STAGE0; // the bridge is open: RILEY stands there
        Save.Data.Quests[7] = SaveSystem.Quest.STAGE0; // ASTRID is freed: she camps
        Npc("RILEY", 40);
        Npc("ASTRAL", -60, "ASTRAL.POS_STATE CAMP");

        TalkAt(40);
        Assert.Equal(GameMaster.STATE.DIALOGUE, GameMaster.GM.GAMESTATE);
        Assert.Equal("YOU'RE THAT UNGIFTED I KEEP HEARIN' ABOUT AIN'TCHA? BELLE RIGHT? RILEY.", Game.Chat());
        Assert.Equal("VOICES 6", Ui.GetComponent<AudioSource>().clip.name);
        Assert.Equal(26, Ui.SPEAKER_QUERY());
        Next();
        Assert.StartsWith("ANYWAYS, THERE'S SOME PARTICULARLY", Game.Chat());
        Answer(false);
        Assert.Equal("AH? YA SERIOUS?", Game.Chat());
        Finish();
        Assert.Equal(GameMaster.STATE.INGAME, GameMaster.GM.GAMESTATE);

        TalkAt(-60);
        Assert.StartsWith("YOU KNOW, THIS PLACE IS FAR ENOUGH AWAY", Game.Chat());
        Assert.True(GameObject.Find("ASTRAL").GetComponent<SpriteRenderer>().flipX == false, "she faces the player, to her right");
        Next();
        Assert.Equal("I CAN CONSISTENTLY SCARE OFF THE PESKY CAMPERS. . .", Game.Chat());
        Next();
        Assert.Equal("HEY ASTRID.", Game.Chat());
        Answer(true);
        Assert.StartsWith(". . . OH DEAR. DID YOU STRIKE YOUR HEAD?", Game.Chat());
    }

    [Fact]
    public void AQuestStageIsSavedAndTheNpcsNextChatFollowsIt()
    {
        Town();
        Save.Data.Quests[26] = SaveSystem.Quest.QUESTCOMPLETE; // the souls are gathered: RILEY keeps the big top's gate
        Npc("RILEY", 40, "RILEY.POS_STATE GATE");
        TalkAt(40);
        Assert.Equal("RILEY? WHAT ARE YOU DOING HERE?", Game.Chat());
        Finish();
        Assert.Equal(SaveSystem.Quest.STAGE0, Save.Data.NON_NPC_QUESTS[4]);

        TalkAt(40);
        Assert.Equal("HOWDY. HOW GOES GATHERIN' UP THOSE TICKETS?", Game.Chat());
        Next();
        Assert.Equal("ONLY HAVE 1 AT THE MOMENT.", Game.Chat());
        Finish();
        ExitToMap();
        Assert.Equal(2, Engine.ActiveScene);

        Game.Boot(saves);
        Game.Frames(300);
        Save.Load(SaveSystem.Slot.Slot1);
        Assert.Equal(SaveSystem.Quest.STAGE0, Save.Data.NON_NPC_QUESTS[4]);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, Save.Data.TICKETS[12]);
    }

    [Fact]
    public void TheShopTakesThePriceAndHandsTheItemOrTurnsThePoorAway()
    {
        Town();
        Save.Data.COINS = 100;
        int lives = Save.Data.LIVES;
        Thing("BANDAGE", "ShopItem", Interactable.Int.ITEM, 40, "ShopItem.Slot BANDAGE");
        Thing("LIFE", "ShopItem", Interactable.Int.ITEM, -60, "ShopItem.Slot LIFE");

        TalkAt(40);
        Assert.StartsWith("LOOKING FOR SOME EMERGENCY HEALING?", Game.Chat());
        Answer(true);
        Assert.Equal("THANK YOU SO MUCH FOR YOUR PURCHASE. DO COME AGAIN.", Game.Chat());
        Assert.Equal(20, Save.Data.COINS);
        Assert.Equal(PlayerCharacter.POCKET_ITEM.BANDAGE, Player.POCKET);
        Finish();

        TalkAt(-60);
        Assert.Equal("LUCK NOT FAVORING YOU? PICK UP SOME EXTRA CHANCES AT LIFE FOR ONLY 50 COINS.", Game.Chat());
        Answer(true);
        Assert.StartsWith("WELL THIS IS TRAGIC. YOU DON'T HAVE QUITE ENOUGH GLITTERING GOLD.", Game.Chat());
        Assert.Equal(20, Save.Data.COINS);
        Assert.Equal(lives, Save.Data.LIVES);
    }

    [Fact]
    public void AChosenSkinIsKeptInTheOptionsAndWornAfterAReboot()
    {
        Town();
        Save.Data.NON_NPC_QUESTS[4] = SaveSystem.Quest.QUESTCOMPLETE; // the big top's show is over: the car skin is free
        Thing("CAR", "SKIN_HOST", Interactable.Int.SKIN, 40, "SKIN_HOST.OWNER BELLE", "SKIN_HOST.SKIN SKIN1");
        TalkAt(40);
        Assert.Equal(SaveSystem.BELLE_SKIN.CAR, Save.PlayerOptions.BELLE_SETTING);
        Assert.Equal("PLAYER/CAR", Player.GetComponent<Animator>().runtimeAnimatorController.name);

        Game.Boot(saves);
        ToSaves();
        Assert.Equal(SaveSystem.BELLE_SKIN.CAR, Save.PlayerOptions.BELLE_SETTING);
        Press("A", 300);
        Assert.Equal(GameMaster.STATE.OVERWORLD, GameMaster.GM.GAMESTATE);
        Assert.Equal("PLAYER/CAR", Player.GetComponent<Animator>().runtimeAnimatorController.name);
    }

    [Fact]
    public void AQuestsStageChoosesTheLinesAndTheYesAtThatStage()
    {
        Town();
        Save.Data.Quests[2] = SaveSystem.Quest.STAGE0;
        Save.Data.Quests[26] = SaveSystem.Quest.STAGE0; // RILEY's help was once turned down
        Npc("RILEY", 40);
        TalkAt(40);
        Assert.Equal("READY TO HELP OUT AND GET THEM SOULS? WADDA'YA SAY?", Game.Chat());
        Answer(true);
        Assert.Equal("GLAD YA CHANGED YOUR TUNE.", Game.Chat());
        Assert.Equal(SaveSystem.Quest.STAGE2, Save.Data.Quests[26]);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, Save.Data.COLLECTION[17]);
    }

    [Fact]
    public void AFirstChatMeetsYanaOrSariahTheNextStartsTheirQuestAndBonnieInJailIsArrestedInInstantText()
    {
        Town();
        Save.Data.Quests[2] = SaveSystem.Quest.STAGE6; // Bonnie is held in the jail
        Npc("YANA", 40);
        Thing("NECROBUN", "NPC,BONNIE", Interactable.Int.NPC, -60, "NPC.Name NECROBUN", "BONNIE.POS_STATE JAIL");
        Npc("SARIAH", 120);
        TalkAt(40);
        Assert.Equal("HOLD, WANDERER! WHAT BRINGS THEE TO MINE REALM?", Game.Chat());
        Finish();
        Assert.Equal(SaveSystem.Quest.STAGE0, Save.Data.Quests[25]);
        TalkAt(40);
        Assert.Equal("WHAT'S WRONG?", Game.Chat());
        Assert.Equal(SaveSystem.Quest.STAGE1, Save.Data.Quests[25]);
        Finish();
        TalkAt(120);
        Assert.Equal("WELCOME TO THE HEARTHINN. LET ME KNOW IF YOU NEED ANYTHING.", Game.Chat());
        Finish();
        TalkAt(120);
        Assert.Equal("NO DESSERT OR BREAD TODAY. . . . SOMETHING WENT WRONG.", Game.Chat());
        Assert.Equal(SaveSystem.Quest.STAGE1, Save.Data.Quests[20]);
        Finish();

        // At the instant text speed, a line that wraps before its break keeps its second row.
        Save.PlayerOptions.TXT = 5;
        Ui.ApplyTextSpeed();
        TalkAt(-60);
        Assert.Equal("HEY, JINGLE BRAINS. LIKE THE NEW PLACE?", Game.Chat());
        Assert.Equal(SaveSystem.Quest.STAGE7, Save.Data.Quests[2]);
        Next();
        Next();
        Assert.Equal("BONNIE IS UNDER ARREST FOR BREAKING A WHOLE SLEW OF LAWS. I'M WAITING ON SOMEONE TO DELIVER HER TO HYRAIN.", Game.Chat());
    }

    [Fact]
    public void APriceIsPaidWithExactlyThatManyCoinsAndNotOneLess()
    {
        Town();
        Save.Data.COINS = 219;
        Thing("BOOTS", "ShopItem", Interactable.Int.ITEM, 40, "ShopItem.Slot HEARTH_BOOT");
        TalkAt(40);
        Answer(true);
        Assert.Equal("WHOOPS! IT LOOKS LIKE YOU NEED MORE COINS. ANOTHER TIME PERHAPS.", Game.Chat());
        Finish();
        Assert.Equal(219, Save.Data.COINS);

        Save.Data.COINS = 220;
        TalkAt(40);
        Answer(true);
        Assert.Equal("DO ENJOY THAT HIGH QUALITY ITEM.", Game.Chat());
        Assert.Equal(0, Save.Data.COINS);
        Assert.Equal(PlayerCharacter.POCKET_ITEM.HEARTH_BOOT, Player.POCKET);
    }

    [Fact]
    public void ALockedSkinOnlyHintsAndAWornOneTouchedAgainSavesTheBaseBack()
    {
        Game.Frames(1);
        Save.OverallData.ELITE_FEATS[0] = SaveSystem.ACHIEVEMENT.COMPLETED; // the feat that frees the malice ball
        Town();
        Thing("LOCKED", "SKIN_HOST", Interactable.Int.SKIN, 40, "SKIN_HOST.SKIN SKIN1");
        Thing("MALICE", "SKIN_HOST", Interactable.Int.SKIN, -60, "SKIN_HOST.SKIN SKIN4");
        TalkAt(-60);
        Assert.Equal(SaveSystem.CHIME_SKIN.MALICE, Save.PlayerOptions.CHIME_SETTING);
        Assert.Equal("PLAYER/CHIME_MALICE", Player.Ball.GetComponent<Animator>().runtimeAnimatorController.name);

        // The locked one hints and leaves the worn skin on.
        TalkAt(40);
        Assert.Equal("EVERY MEDAL CONQUERED. . .", Game.Chat());
        Finish();
        Assert.Equal(SaveSystem.CHIME_SKIN.MALICE, Save.PlayerOptions.CHIME_SETTING);

        // The worn one touched again: the base, saved over the malice ball's options.
        TalkAt(-60);
        Assert.Equal("PLAYER/CHIME_BASE", Player.Ball.GetComponent<Animator>().runtimeAnimatorController.name);
        Game.Boot(saves);
        Game.Frames(300);
        Assert.Equal(SaveSystem.CHIME_SKIN.BASE, Save.PlayerOptions.CHIME_SETTING);
    }
}
