/*
 * Drives one tutor NPC's dialogue, picking lines from the public POS_STATE placement set on the
 * component. Chat is the main entry point. It fills the shared Chatter list and hands it to
 * GameMaster.GM.UI.InitiateChat: fixed movement hints in the tutorial rooms, a dice-chosen scene
 * at the camp or city, or a yes/no prompt at home or school. The answer to that prompt comes back
 * through Reply, which can start a coroutine that moves the player into a tutorial area behind a
 * screen transition. Save data decides whether the object stays active at home and whether a
 * one-time dating-advice exchange replaces normal camp and city talk.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects Interactable, Animator and NPC components on the same GameObject, fetched in Awake, and
/// a live GameMaster.GM with save data and a player character by then.
/// </summary>
public class MAGGIE : MonoBehaviour
{
    //Internal
    private Interactable Int;
    /// <summary>
    /// Used here only to turn the NPC toward the player at the start of Chat and in ReactEmote.
    /// </summary>
    private NPC NPCSettings;
    private int QID = 0;
    /// <summary>
    /// Rolled once per component lifetime on the first Chat, so the camp and city conversations
    /// repeat the same variant until the object is recreated.
    /// </summary>
    private int DICE = 0;
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented = false;
    private Animator Anim;
    private Animator EmoteAnim;

    //Chat Tree[Internal]
    private int ID = 49;
    private string NameString = "MAGGIE";
    /// <summary>
    /// Single buffer shared by every dialogue method; Chat, BONNIE_CHAT and Reply clear it first,
    /// while the helper methods only append to what Chat has just cleared.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Remembers which prompt Chat last queued (QUEST at home, MINIGAME at school) so Reply knows
    /// which answer it is handling.
    /// </summary>
    private NPC.QuestionState Question;
    private int DELAY;
    /// <summary>
    /// Joined between phrases in each speech string as a separator; the UI receives the whole
    /// "*"-joined text.
    /// </summary>
    private const string t = "*";

    /// <summary>
    /// Set only by the default branch of Reply and cleared by QuestionReset.
    /// </summary>
    private bool QYes;
    private bool QNo;

    public enum EVENT_STATUS { OPEN, EVENTED }
    /// <summary>
    /// Per-instance guard checked by FireEvent in addition to the saved DATING_ADVICE flag; it is
    /// not saved.
    /// </summary>
    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;

    public enum STATUS { HOME, SCHOOL, CAMP, GREVENFEL, JUMP_ROOM, THROW_ROOM, RECALL_ROOM, POCKET_ROOM, RUN_ROOM, CRAWL_ROOM, LONGJUMP_ROOM, HIGHJUMP_ROOM, CHIMEJUMP_ROOM}
    /// <summary>
    /// Public so the placement is set per instance before Awake runs; it selects both the dialogue
    /// branch in Chat and the spawn rule in SpawnCheck.
    /// </summary>
    public STATUS POS_STATE = STATUS.HOME;

    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        if (POS_STATE == STATUS.HOME) { DELAY = 240; }
        // Runs during Awake, so GameMaster.GM, its save data and GM.PC must already exist when
        // this object wakes.
        SpawnCheck();
    }

    /// <summary>
    /// Clears both answer flags so a later Reply on an unhandled question starts from false/false.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Clears the buffer before queuing, so this scripted exchange never mixes with leftover lines;
    /// speaker index 2 is used for the other voice.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE?!", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 0, "LONG TIME NO SEE MAGGIE." + t + "GLAD TO SEE YOU'RE AS" + t + "CLOSED OFF AS EVER.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE IT'S NO-", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 0, "AH!" + t + "THERE'S THAT GUILT WHEN YOU" + t + "LOOK AT ME." + t + "WHATEVER." + t + "I'LL SHOW YOU I'M NO" + t + "DISAPPOINTMENT.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Each call rebuilds the conversation from scratch: it clears Chatter, faces the player, then
    /// chooses lines by POS_STATE and passes them to InitiateChat. HOME and SCHOOL use an INTERACT
    /// chat with a held question; every other case uses NULL.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        if (!Greeted)
        {
            // Random.Range with int arguments excludes the upper bound, so DICE falls in 0 to 99.
            DICE = Random.Range(0, 100);
            Greeted = true;
        }
        // Any placement without a case here (no such value exists today) would leave Chatter empty
        // and start no chat.
        switch (POS_STATE)
        {
            case STATUS.LONGJUMP_ROOM:
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU CROUCH WITH FORWARD" + t + "MOMENTUM OR MOVE DIAGONALLY," + t + "YOU WILL SLIDE.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "THIS CAN BE AN EFFECTIVE" + t + "TOOL AGAINST SOME ENEMIES." + t + "IF YOU JUMP DURING A SLIDE," + t + "YOU CAN LONG JUMP.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            case STATUS.HIGHJUMP_ROOM:
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHEN YOU CROUCH AND THEN" + t + "JUMP YOU WILL GET MORE" + t + "UPWARD MOMENTUM.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            case STATUS.CHIMEJUMP_ROOM:
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHILE IN THE AIR, IF CHIME" + t + "BOUNCES UP INTO YOU, HE WILL" + t + "BOUNCE YOU UPWARD.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "TRY JUMPING AND THROWING HIM" + t + "DOWN TO REACH THE EXIT.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            // When the dating-advice conditions hold, the event lines replace the usual camp talk
            // for that interaction.
            case STATUS.CAMP:
                if (EventCheck()) { FireEvent(); }
                else { CAMP_CHAT(); }
                break;
            case STATUS.GREVENFEL:
                if (EventCheck()) { FireEvent(); }
                else { CITY_CHAT(); }
                break;
            case STATUS.SCHOOL:
                // Must be set before the question is shown so Reply routes a "yes" to
                // ADVANCED_START.
                Question = NPC.QuestionState.MINIGAME;
                Chatter.Add(UI.CreateSpeech(ID, 0, "HERE FOR SOME ADDITIONAL" + t + "LESSONS?", NameString, 5));
                // Queues the held yes/no prompt text, which the INTERACT chat shows after the
                // speech; the answer arrives in Reply.
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PLAY THE ADVANCED" + t + "TUTORIAL?";
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
                break;
            case STATUS.HOME:
                // Routes a "yes" in Reply to TUTORIAL_START.
                Question = NPC.QuestionState.QUEST;
                Chatter.Add(UI.CreateSpeech(ID, 1, "BELLE!" + t + "DID YOU JUST WAKE UP?" + t + "YOU'VE BECOME SO LAZY SINCE" + t + "YOU LEFT THE CARNIVAL!" + t + "DO YOU NEED SOME HELP KICKING" + t + "THE RUST OFF?", NameString, 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PLAY THE TUTORIAL?";
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
                break;
            case STATUS.JUMP_ROOM:
                Chatter.Add(UI.CreateSpeech(ID, 1, "I WOULD HOPE THIS PART IS" + t + "RATHER SELF EXPLANATORY.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "PAY ATTENTION TO THOSE THINNER" + t + "PLATFORMS! WHILE YOU CAN JUMP" + t + "THROUGH THEM, YOU CAN'T" + t + "DROP BACK DOWN THROUGH.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            case STATUS.THROW_ROOM:
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU CAN THROW CHIME IN ANY" + t + "DIRECTION - EVEN BELOW YOU!", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T WORRY ABOUT HIM," + t + "HE'S TOUGH." + t + "I WOULD WORRY MORE ABOUT WHO" + t + "OR WHAT HE'S HITTING!", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            case STATUS.RECALL_ROOM:
                Chatter.Add(UI.CreateSpeech(ID, 0, "SOMETIMES CHIME GETS STUCK OR" + t + "BOUNCES INTO THE SUNSET!", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "JUST CALL FOR HIM AND I'M SURE" + t + "HE'LL BE RIGHT BACK BY YOUR" + t + "SIDE IN NO TIME.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HONESTLY, I'VE NEVER SEEN THE" + t + "TWO OF YOU APART!", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            case STATUS.POCKET_ROOM:
                Chatter.Add(UI.CreateSpeech(ID, 0, "REMEMBER, YOU CAN PUT ALL SORTS" + t + "OF THINGS IN YOUR POCKET," + t + "but only one at a time.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "SOME ITEMS WILL WORK PASSIVELY," + t + "BUT OTHERS YOU CHOOSE WHEN TO" + t + "USE THEM.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "BE THOUGHTFUL OF WHEN YOU" + t + "USE THEM AND I'M SURE YOU CAN" + t + "REACH ALL SORTS OF SURPRISES.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            case STATUS.RUN_ROOM:
                Chatter.Add(UI.CreateSpeech(ID, 0, "SOME SITUATIONS REQUIRE SOME" + t + "PEP IN YOUR STEP.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU DON'T" + t + "LIKE LOOKING FURTHER AHEAD WHEN" + t + "YOU RUN, YOU SHOULD CHECK" + t + "THE 'RUN LEAD' OPTION.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            case STATUS.CRAWL_ROOM:
                Chatter.Add(UI.CreateSpeech(ID, 0, "JUST PRESS DOWN AND A DIRECTION" + t + "TO CRAWL. I BET IF YOU" + t + "HAVE ENOUGH SPEED WHEN YOU DROP" + t + "TO A CRAWL YOU COULD SLIDE.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
        }
    }

    /// <summary>
    /// Splits DICE into three bands: 66–99 (34 values), 33–65 (33 values) and 0–32 (33 values). For
    /// example, DICE = 40 fails the first test, passes the second and plays the student
    /// conversation. Lines with speaker index 1 are spoken as BELLE.
    /// </summary>
    private void CAMP_CHAT()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT FALCON IS ALWAYS" + t + "SUCH A HANDFUL.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "AT LEAST HE'S FIGHTING FOR" + t + "THE RIGHT REASONS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THERE AREN'T GOOD REASONS FOR" + t + "FIGHTING, BELLE!", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 3, "OH." + t + "YEAH, RIGHT." + t + "SORRY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HONESTLY," + t + "EVERY GENERATION I GET A" + t + "CLASS OF BRAWLERS LIKE" + t + "YOU AND BONNIE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 8, "OK, NICE CATCHING UP." + t + "BYE MAGGIE!", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YANA SEEMS TO BE ENJOYING" + t + "HERSELF OUT HERE." + t + "POOR GIRL GETS TORMENTED" + t + "FOR BEING A GAZEN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "SHE'S THE ONLY GAZEN" + t + "STUDENT YOU HAVE, RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MHM." + t + "THERE AREN'T THAT MANY ON" + t + "THE ISLAND THESE DAYS." + t + "A SHAME REALLY." + t + "MAKES ME WORRY IF THERE'S" + t + "SOME MALICE WE AREN'T" + t + "CATCHING SPREADING.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "ANOTHER WEEKEND CAMPING" + t + "TRIP?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU REMEMBER THEM," + t + "OF COURSE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "HOW COULD I FORGET." + t + "WE GOT INTO SO MUCH" + t + "TROUBLE ON THESE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 5, "DIDN'T BONNIE FALL IN THE" + t + "RIVER AT ONE POINT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "AS I RECALL, SOMEONE MAY" + t + "HAVE PUSHED HER IN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 8, "AFTER SHE DUMPED SAND IN" + t + "MY HAIR!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU TWO WERE TERRORS. . .", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Uses the same three DICE bands as CAMP_CHAT; speaker index 16 is voiced as JESS in the two
    /// lower bands.
    /// </summary>
    private void CITY_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HOW ARE YOU DOING BELLE?" + t + "ANY LUCK WITH BONNIE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 3, "STILL WORKING ON THAT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU TWO WERE SUCH CLOSE" + t + "FRIENDS GROWING UP." + t + "I STILL REMEMBER HOW MUCH" + t + "YOU CRIED WHEN SHE RAN AWAY." + t + "DO YOU THINK YOU TWO WILL" + t + "WORK THINGS OUT?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "I'M SURE WE WILL FIGURE IT" + t + "OUT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD." + t + "IF YOU NEED SOME HELP" + t + "SWATTING HER BACK IN LINE," + t + "YOU LET ME KNOW.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT." + t + "THANKS MAGGIE.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "JESS, THIS LIBRARY IS A MESS!" + t + "WHAT IF THE HEAD LIBRARIAN" + t + "SHOWS UP?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "DID I SEE YOU HAVE MISSING" + t + "BOOKS FROM THE BACK ROOM?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(16, 1, "I KNOW, MOM." + t + "GET OFF MY CASE!", "JESS", 4));
            Chatter.Add(UI.CreateSpeech(ID, 1, "DON'T YOU TALK BACK TO ME," + t + "YOUNG MAN!", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "EVERYTHING OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "EVERYTHING IS FINE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "JESS CERTAINLY DIDN'T LOSE ANY" + t + "BOOKS, RISKING HIS CAREER" + t + "AS A MEMBER OF THE" + t + "ORDER OF THE LIBRAM.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHAT!?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(16, 0, "I'LL FIND THEM, OK?" + t + "RELAX.", "JESS", 4));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "THERE." + t + "I REORGANIZED THE BOOKS IN" + t + "THE BASEMENT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HAVE YOU EVEN BOTHERED TO" + t + "GO DOWN THERE SINCE YOU" + t + "STARTED?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(16, 1, "YES, MA'AM.", "JESS", 4));
            Chatter.Add(UI.CreateSpeech(ID, 1, "WELL, IT CERTAINLY DIDN'T" + t + "LOOK LIKE IT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(16, 0, "HEY BELLE.", "JESS", 4));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH, BELLE!" + t + "COME TO VISIT JESS?" + t + "DON'T LET ME BE IN YOU" + t + "TWOS WAY." + t + "I'LL BE DOWNSTAIRS WHERE I" + t + "CAN'T HEAR ANYTHING AND WON'T" + t + "BE BACK UP FOR HOURS WITH" + t + "ALL THE BOOKS TO SORT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(16, 2, "MOM!", "JESS", 4));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Writes STAGE0 into the quest slot at index ID before queuing the introduction lines. Unlike
    /// Chat it does not clear Chatter first, so the lines are appended to whatever the buffer
    /// holds.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO THE HEARTHINN," + t + "WHERE-" + t + "HI." + t + "I'M HAWK.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'M BELLE." + t + "NICE TO MEET YA HAWK." + t + ". . ." + t + "YOU OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?" + t + "OH YEA SORRY." + t + "I UH. . ." + t + "WAS JUST REMEMBERING I NEEDED" + t + "TO GET SOMETHING FOR SARIAH." + t + "GOTTA RUN.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "OK?", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns toward the player; no emote animation is played here.
    /// </summary>
    public void ReactEmote()
    {       
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Called from Chat only after EventCheck returns true, so the inner test differs from
    /// EventCheck only by the E_STATE guard.
    /// </summary>
    private void FireEvent()
    {
        // With the quest helper option ON, the first child object is deactivated whether or not
        // the event below fires.
        switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
        {
            case SaveSystem.TOGGLE.ON:
                this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                break;
        }

        // Requires all three: the instance guard still OPEN, the IVAN quest at STAGE1, and this
        // NPC's dating advice not yet collected.
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[(int)NPC.NAME.IVAN] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[(int)SaveSystem.DATING.MAGGIE] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Marks the advice collected in save data before the lines play, so EventCheck turns
            // false on later chats and normal dialogue resumes.
            GameMaster.GM.Save.Data.DATING_ADVICE[(int)SaveSystem.DATING.MAGGIE] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }
    }

    /// <summary>
    /// Read-only version of the event condition used by Chat; it ignores E_STATE and changes no
    /// state.
    /// </summary>
    public bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[(int)NPC.NAME.IVAN] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[(int)SaveSystem.DATING.MAGGIE] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        { return true; }
        else
        { return false; }
    }

    /// <summary>
    /// Appends to the buffer Chat cleared and opens a NULL chat with no question.
    /// </summary>
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech((int)NPC.NAME.BELLE, 5, "HEY MAGGIE." + t + "WHAT WAS THAT ADVICE YOU" + t + "GAVE WHEN I WAS YOUNGER" + t + "ABOUT DATING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE INITIATIVE." + t + "IF YOU DO NOTHING, EXPECT" + t + "NOTHING.", NameString, 5));
        Chatter.Add(UI.CreateSpeech((int)NPC.NAME.BELLE, 4, "PERFECT." + t + "THANKS MAGGIE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Moves the player into the basic tutorial area. Steps: wait for text input to go idle, lock
    /// the game, fade out, teleport, fade in, then return to INGAME after about 2 seconds in total.
    /// </summary>
    private IEnumerator TUTORIAL_START()
    {
        // Polls each frame until UI.Typer reports INACTIVE, so the reply line Reply just queued is
        // finished before the scene changes.
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        GameMaster.GM.CUTSCENE(false);
        // Locking before the fade keeps the player from acting while they are moved.
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(.5f);
        // Teleports during the covered half-second; this fixed world position is the basic
        // tutorial's entry point.
        GameMaster.GM.PC.transform.position = new Vector3(-496, -560, 0f);
        // Detaching from any parent makes sure the new position is not offset by a moving parent
        // object.
        GameMaster.GM.PC.transform.parent = null;
        GameMaster.GM.PC.Ball.FORCE_RETURN();
        yield return new WaitForSeconds(.5f);
        GameMaster.GM.PC.Hide(false);
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        // Snaps the camera to the new area after the room check so it does not scroll across the
        // map.
        GameMaster.GM.MainCamera.FORCE_BOUNDS(GameMaster.GM.PC.CAM_TAR);
        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);
        // Control returns only after the 1-second wait that follows the fade-in starting.
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
    }

    /// <summary>
    /// Same sequence as TUTORIAL_START; only the destination (-416, -576) differs, which is the
    /// advanced tutorial's entry point.
    /// </summary>
    private IEnumerator ADVANCED_START()
    {
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(.5f);
        GameMaster.GM.PC.transform.position = new Vector3(-416, -576, 0f);
        GameMaster.GM.PC.transform.parent = null;
        GameMaster.GM.PC.Ball.FORCE_RETURN();
        yield return new WaitForSeconds(.5f);
        GameMaster.GM.PC.Hide(false);
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        GameMaster.GM.MainCamera.FORCE_BOUNDS(GameMaster.GM.PC.CAM_TAR);
        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
    }

    /// <summary>
    /// Handles the yes/no answer to the last question Chat queued, using the stored Question value.
    /// A "yes" plays a short line and then starts the matching teleport coroutine. That coroutine
    /// waits for the line to finish before anything changes.
    /// </summary>
    public void Reply(bool Yes)
    {
        // Clears before queuing the response so the original prompt lines are not replayed.
        Chatter.Clear();
        switch (Question)
        {
            case NPC.QuestionState.QUEST:
                if (Yes)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL." + t + "LET'S GO GET YOU REFRESHED.", NameString, 5));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    // Started after InitiateChat so the coroutine's wait on UI.Typer sees the new
                    // line being shown.
                    StartCoroutine(TUTORIAL_START());
                    break;
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL BE HERE IF YOU CHANGE" + t + "YOUR MIND.", NameString, 5));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;
                }
            case NPC.QuestionState.MINIGAME:
                if (Yes)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL." + t + "AFTER YOU.", NameString, 5));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    StartCoroutine(ADVANCED_START());
                    break;
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL BE HERE IF YOU CHANGE" + t + "YOUR MIND.", NameString, 5));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;
                }
            // Any other question state only records the answer in QYes/QNo and shows no dialogue.
            default:
                if (Yes)
                { QYes = true; }
                else
                { QNo = true; }
                break;
        }
    }

    /// <summary>
    /// Only the HOME placement can remove itself; every other placement always stays active.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.HOME)
        {
            // Hides the home NPC once the first level is marked COMPLETE.
            if(GameMaster.GM.Save.Data.LEVELS[0].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
            {
                this.gameObject.SetActive(false);
            }
            // Also hides it when BONNIE is the active character; both checks may run, and
            // deactivating twice has no further effect.
            if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
