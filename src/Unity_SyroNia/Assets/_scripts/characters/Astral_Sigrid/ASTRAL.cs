/*
 * Runs the Astrid NPC: each interaction picks a conversation from her saved quest state, her
 * placement in POS_STATE and the one-shot E_STATE flag, fills the shared Chatter list with speech
 * lines and passes it to GameMaster.GM.UI.InitiateChat. Chat and BONNIE_CHAT clear Chatter and
 * then choose one of four paths: the petrification-rescue coroutine DESTONE, a short post-rescue
 * exchange, the quest event path through EventCheck and FireEvent, or idle chatter from
 * NormalLoop. Each donation prompt sets Question to QUEST and opens a yes/no chat, and Reply takes
 * the answer, checks for 600 coins and moves Quests[ID] along pairs of prompt and reminder stages.
 * Progress is kept in GameMaster.GM.Save.Data rather than in this component, so it carries across
 * scenes and placements. SpawnCheck runs from Awake and hides the object, or poses it as stone,
 * before the player can talk to it.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Each placed instance runs the same code, and its inspector-set POS_STATE decides which branch of
/// Chat, NormalLoop, BONNIE_CHAT and SpawnCheck applies.
/// </summary>
public class ASTRAL : MonoBehaviour {
    /*
        This script in both instances where Astrid appears (at campsite - level - state and at Astral observatory)
        functions as the main script controlling Astrid's dialogue sequences and quest actions.
    */
    private Interactable Int;
    /// <summary>
    /// Gives access to FacePlayer, which Chat and ReactEmote call.
    /// </summary>
    private NPC NPCSettings;

    /// <summary>
    /// Serves two roles: it is the index of Astrid's entry in Save.Data.Quests, and it is the first
    /// CreateSpeech argument on all of her lines, where Belle's lines pass 1 and Bonnie's pass 2.
    /// </summary>
    private int ID = 7;
    private int QID;
    /// <summary>
    /// Rolled with the integer overload of Random.Range(0, 100), so it holds 0 to 99.
    /// </summary>
    private int DICE;
    private string NameString = "ASTRID";

    /// <summary>
    /// Set on the first Chat and never cleared here, so the first-greeting DICE roll happens once
    /// per component lifetime (the LEVEL event path re-rolls it separately).
    /// </summary>
    private bool Greeted;        //Did she say hello?
    private bool GenericSaid;
    private bool Evented;
    private Animator Anim;
    private Animator EmoteAnim;

    /// <summary>
    /// The only value assigned in this class is NPC.QuestionState.QUEST, which each donation prompt
    /// sets before opening its chat.
    /// </summary>
    private NPC.QuestionState Question;     //Questions ask by this NPC are stored in a enum and are identified via this value.
    private bool QYes;                      //Question bool for specific response logic
    private bool QNo;                       //Question bool for specific response logic
    public enum STATUS { CAMP, LEVEL, BACKROOM }    //Determines if Astrid should appear at the campsites/levels or at the Astral observatory or if she shouldn't spawn at all.
    /// <summary>
    /// Public, so each scene instance carries its own value; it is read in Awake through
    /// SpawnCheck, so it must be set before the object wakes.
    /// </summary>
    public STATUS POS_STATE;
    public enum EVENT_STATUS { OPEN, EVENTED }      //1 time quest related dialogue base for main Astral Observatory quest.
    /// <summary>
    /// Lifecycle: FireEvent sets it to EVENTED while playing dating advice and puts it back to OPEN
    /// at its end, while Reply sets it to EVENTED after a paid donation. EventCheck returns false
    /// while it is EVENTED, and FireEvent is the only method here that sets OPEN. So after a
    /// payment nothing in this class reopens events, and Astrid only uses NormalLoop for the rest
    /// of this component's life.
    /// </summary>
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Separate from NPC.QuestionState, which is the type of the Question field; the values here
    /// are not read in this class.
    /// </summary>
    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }
    /// <summary>
    /// Shared buffer for one conversation. Chat, BONNIE_CHAT and Reply clear it first, and the
    /// dialogue helpers only append to it, so a helper called without a prior clear would add its
    /// lines after whatever is left over.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();//Method of speech delivery
    private void Awake() {      //Set Interactable and Functions
        // The components must be fetched before SpawnCheck, because its LEVEL branch fires a
        // trigger on Anim.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // Runs at wake-up so the object is deactivated or posed as stone before the first frame in
        // which it could be interacted with.
        SpawnCheck();   //Check for destoned state (600+ achievement)
    }
    /// <summary>
    /// Clears both answer flags so that a later yes/no question starts from false/false rather than
    /// the previous result.
    /// </summary>
    private void QuestionReset() {      //Proceeding a question result, reset bool's so future questions don't read out-dated results.
        QYes = false;
        QNo = false;
    }
    /// <summary>
    /// Entry point for one interaction. It clears Chatter, then routes by placement: on a LEVEL it
    /// routes by quest stage first, and in camp or backroom it faces the player and goes straight
    /// to the event-or-idle choice.
    /// </summary>
    public void Chat() {        //Called upon interacting.
        Chatter.Clear();
        if (POS_STATE == STATUS.LEVEL) {    //Check state
            // Quests[ID] is read fresh on every call, so a stage change made by DESTONE or Reply
            // is seen on the next talk.
            switch (GameMaster.GM.Save.Data.Quests[ID]) {       //Get main Quest state influencing future post-destone states if not complete or greeted.
                case SaveSystem.Quest.LOCKED:   //600+ Chest opened and freed.
                    // Run as a coroutine because it waits on the animation and on the chat before
                    // it releases the cutscene lock. It sets the stage to STAGE0, so the next talk
                    // here goes to POST_STONE.
                    StartCoroutine(DESTONE());
                    break;
                case SaveSystem.Quest.STAGE0:
                    // STAGE0 is matched before the default branch, so on a level a freshly freed
                    // Astrid only repeats the post-rescue lines and never offers the land
                    // donation, even though EventCheck would accept STAGE0.
                    POST_STONE();
                    break;
                default:
                    // Any other stage lands here.
                    if (EventCheck()) {     //Special Advice regarding DATING Progressing and Quest Push Event checks.
                        // On this path DICE is re-rolled on every event interaction, not only on
                        // the first greeting.
                        DICE = Random.Range(0, 100);        //Momentous NormalLoop Randomization and NPC Blink.
                        Greeted = true;
                        FireEvent();
                    }
                    else if (!Greeted) {    //First Interaction
                        DICE = Random.Range(0, 100);        //Momentous NormalLoop Randomization and NPC Blink.
                        Greeted = true;
                        NormalLoop();
                    }
                    else {                  //2nd+ Talk interactions
                        NormalLoop();
                    }
                    break;
            }
        }
        else {
            // Called before any dialogue is built, so she turns even when the chat falls through
            // to NormalLoop.
            NPCSettings.FacePlayer();       //Look at player if not on level to appear more natural.
            SaveSystem.Quest QUEST = GameMaster.GM.Save.Data.Quests[ID];
            // Runs before EventCheck, so DICE and Greeted are set on the first talk whether it
            // ends in an event or in idle chatter.
            if (!Greeted) {         //Randomize NormalLoop and NPC Blink
                DICE = Random.Range(0, 100);
                Greeted = true;
            }
            // Example: Quests[ID] is STAGE3, E_STATE is OPEN and the dating condition does not
            // hold, so EventCheck returns true and FireEvent plays FRAMING_REMINDER.
            if (EventCheck()) {     //Event/Quest checks/push
                FireEvent();
            }
            else {
                NormalLoop();
            }
        }
    }
    /// <summary>
    /// Appends one fixed exchange and opens it with QuestionType.NULL, so no answer is expected and
    /// Reply is not part of this path.
    /// </summary>
    public void NormalLoop() {      //Generic conversation, filled with loose talk and chit chat.
        // The backroom has its own script; CAMP and LEVEL share the else branch.
        if (POS_STATE == STATUS.BACKROOM) { //Backroom loop with Belle
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, ". . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, ". . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS CERTAINLY SOMETHING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "SOMETHING CONCERNING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I AM INCLINED TO AGREE.", NameString, 5));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
        else {
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, ". . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, ". . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU TRYING TO THINK AS*WELL?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "HOW AM I DOING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOUR EYES NEED TO GLASS OVER*A BIT MORE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "WILL DO.", "BELLE", 8));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
    }
    /// <summary>
    /// Only turns her toward the player; no chat is opened and no state changes.
    /// </summary>
    public void ReactEmote() {  //If player emotes at Astrid, she will automatically face the player to look natural and reactive.
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// Returns true when FireEvent would have something to play. The checks run in order: a closed
    /// E_STATE blocks everything, then the dating-advice condition, then the quest stage.
    /// </summary>
    public bool EventCheck() {  //Check if Astrid has an event to offer contextually.
                                //DATING Code added to Belle's Advice
        if (E_STATE == EVENT_STATUS.EVENTED) {
            return false;
        }
        else if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[4] == SaveSystem.COLLECTABLE.UNCOLLECTED) {
            return true;
        }
        else {
            // The default returns false, which covers LOCKED, STAGE8 and any other stage. For
            // example, once the telescope donation moves the quest to STAGE8, Astrid drops back to
            // NormalLoop for good.
            switch (GameMaster.GM.Save.Data.Quests[ID]) {
                default:
                    return false;
                case SaveSystem.Quest.STAGE0:
                    return true;
                case SaveSystem.Quest.STAGE1:
                    return true;
                case SaveSystem.Quest.STAGE2:
                    return true;
                case SaveSystem.Quest.STAGE3:
                    return true;
                case SaveSystem.Quest.STAGE4:
                    return true;
                case SaveSystem.Quest.STAGE5:
                    return true;
                case SaveSystem.Quest.STAGE6:
                    return true;
                case SaveSystem.Quest.STAGE7:
                    return true;
            }
        }
    }
    /// <summary>
    /// Plays at most one conversation per call: dating advice takes priority, and its EVENTED flag
    /// stops the stage switch below; otherwise the current stage picks a donation prompt or its
    /// reminder.
    /// </summary>
    private void FireEvent() {  //Main event method for Astral Observatory Quest, controls Logic and progression through parts of the Overall quest.
        // The child at index 0 is hidden only when QUEST_HELPER is exactly ON; OFF and any other
        // value leave it as it is.
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER != SaveSystem.TOGGLE.OFF) {  //Check QUEST_HELPER enabled in settings
            if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON) {
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        if (E_STATE == EVENT_STATUS.OPEN) {
            // The advice is marked COLLECTED in the save before it is played, so it is offered
            // once per save even if this component is rebuilt.
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[4] == SaveSystem.COLLECTABLE.UNCOLLECTED) {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.DATING_ADVICE[4] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }
        }
        // Read again after the block above: if dating advice just set EVENTED, the switch is
        // skipped and the quest prompt waits for the next talk.
        if (E_STATE == EVENT_STATUS.OPEN) {
            // Even stages (0, 2, 4, 6) play the first request for a build step, and odd stages (1,
            // 3, 5, 7) play the reminder that follows a refusal or a shortfall.
            switch (GameMaster.GM.Save.Data.Quests[ID]) {            //Get main Quest state influencing future post-destone states if not complete or greeted.
                case SaveSystem.Quest.STAGE0:
                    LAND_PAYMENT();
                    break;
                case SaveSystem.Quest.STAGE1:
                    LAND_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE2:
                    FRAMING_PAYMENT();
                    break;
                case SaveSystem.Quest.STAGE3:
                    FRAMING_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE4:
                    REST_PAYMENT();
                    break;
                case SaveSystem.Quest.STAGE5:
                    REST_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE6:
                    TELESCOPE_PAYMENT();
                    break;
                case SaveSystem.Quest.STAGE7:
                    TELESCOPE_REMINDER();
                    break;
                default:
                    break;
            }
        }
        // Resets only the temporary EVENTED set by the dating branch within this call. For
        // example, dating advice plays now, and the next Chat finds E_STATE OPEN, EventCheck true,
        // and the stage prompt.
        E_STATE = EVENT_STATUS.OPEN;
    }
    /// <summary>
    /// Same placement and LOCKED handling as Chat, but it always plays a Bonnie-and-Astrid exchange
    /// instead of events or idle chatter, and it never opens a yes/no question.
    /// </summary>
    public void BONNIE_CHAT() {//Conversation if Astrid is spoken to while Bonnie is also speaking
        Chatter.Clear();
        if (POS_STATE == STATUS.LEVEL) {    //Check state
            switch (GameMaster.GM.Save.Data.Quests[ID]) {       //Get main Quest state influencing future post-destone states if not complete or greeted.
                // Talking to her while she is still stone starts the same rescue coroutine as
                // Chat, so the rescue can begin from either entry point.
                case SaveSystem.Quest.LOCKED:
                    StartCoroutine(DESTONE());
                    break;
                case SaveSystem.Quest.STAGE0:
                    // On a level at STAGE0, the just-freed case, Bonnie gets a short exchange
                    // instead of the lore lines.
                    Chatter.Add(UI.CreateSpeech(2, 0, "WHY ARE YOU STILL HERE?", "BONNIE", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(2, 0, "HELLO?", "BONNIE", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "HM?", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(2, 0, "FORGET IT.", "BONNIE", 6));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;
                default:
                    // The lore script below is repeated verbatim in the non-level branch; an edit
                    // to one copy has to be made in the other as well.
                    Chatter.Add(UI.CreateSpeech(2, 0, "LOOKS LIKE YOU MADE IT BACK,*AIR HEAD.", "BONNIE", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*HM?", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "OH!*THAT'S HOLLOW WHIMSY.*AN AWFUL AND HORRIBLE*WEAPON WIELDED BY ONE OF THE*FIRST TITLED PENBROOK THE*CLOWN.", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU KNOW IT SUPPOSEDLY*IS ABLE TO CONTAIN SOULS*LIKE THE REAPER LANTERNS?*PENBROOK WOULD USE THOSE*SOULS TO CREATE THEIR*NIGHTMARISH LEGION.", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "SHE WAS RUMORED TO BE*OVERWHELMED WITH JOYFUL LAUGHTER*AS SHE KILLED.", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WITH THAT SCYTHE'S BLADE,*UNSTOPPABLE BY ANY DEFENSE,*BE THE ENEMY A WARRIOR OR AN*INNOCENT CIVILIAN, SHE CUT WITH*GLEE.", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "IN FACT THERE'S QUITE THE TALE*OF AN ENTIRE GRAVEN CITY SHE*HARVESTED.*QUITE HORRIBLE.", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "FOLLOWING THE GRAVEN'S*DEFEAT SHE CLAIMED THE GRAVE FOR*HERSELF YOU KNOW?", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "EVEN MORE IMPRESSIVE THOUGH THAT*SHE WAS SUBSERVIENT TO RADIS*THE DEMON WHO SOMEHOW*SUBDUED HER.", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WHEN SHE JOINED RADIS, SOME*THOUGHT EVEN SIGRID WOULDN'T*BE ABLE TO STOP THEM.", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "RADIS AND HER FOLLOWERS WERE*ALL INCREDIBLY AWFUL.", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "BUT!*THANKFULLY THE JACKAL KILLED*THE CLOWN AND THE HOLLOW WHIMSY*WAS LEFT IN THE CARE OF THE*REAPERS IN ORDER TO MAINTAIN*THE GRAVE.", NameString, 5));
                    Chatter.Add(UI.CreateSpeech(2, 8, "I LIKED YOU BETTER WHEN YOU*WEREN'T TALKING.", "BONNIE", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "HM?", NameString, 5));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;
            }
        }
        else {
            // Outside levels the quest stage is not consulted; every talk plays the full lore
            // exchange.
            Chatter.Add(UI.CreateSpeech(2, 0, "LOOKS LIKE YOU MADE IT BACK,*AIR HEAD.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*HM?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH!*THAT'S HOLLOW WHIMSY.*AN AWFUL AND HORRIBLE*WEAPON WIELDED BY ONE OF THE*FIRST TITLED PENBROOK THE*CLOWN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU KNOW IT SUPPOSEDLY*IS ABLE TO CONTAIN SOULS*LIKE THE REAPER LANTERNS?*PENBROOK WOULD USE THOSE*SOULS TO CREATE THEIR*NIGHTMARISH LEGION.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE WAS RUMORED TO BE*OVERWHELMED WITH JOYFUL LAUGHTER*AS SHE KILLED.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WITH THAT SCYTHE'S BLADE,*UNSTOPPABLE BY ANY DEFENSE,*BE THE ENEMY A WARRIOR OR AN*INNOCENT CIVILIAN, SHE CUT WITH*GLEE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IN FACT THERE'S QUITE THE TALE*OF AN ENTIRE GRAVEN CITY SHE*HARVESTED.*QUITE HORRIBLE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "FOLLOWING THE GRAVEN'S*DEFEAT SHE CLAIMED THE GRAVE FOR*HERSELF YOU KNOW?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "EVEN MORE IMPRESSIVE THOUGH THAT*SHE WAS SUBSERVIENT TO RADIS*THE DEMON WHO SOMEHOW*SUBDUED HER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHEN SHE JOINED RADIS, SOME*THOUGHT EVEN SIGRID WOULDN'T*BE ABLE TO STOP THEM.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "RADIS AND HER FOLLOWERS WERE*ALL INCREDIBLY AWFUL.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT!*THANKFULLY THE JACKAL KILLED*THE CLOWN AND THE HOLLOW WHIMSY*WAS LEFT IN THE CARE OF THE*REAPERS IN ORDER TO MAINTAIN*THE GRAVE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(2, 8, "I LIKED YOU BETTER WHEN YOU*WEREN'T TALKING.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HM?", NameString, 5));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
    }
    #region ASTRAL QUEST DIALOGUE
    /// <summary>
    /// Reached only from FireEvent once the dating condition has held; the save flag is already set
    /// by then, so this plays once per save.
    /// </summary>
    private void DATING_ADVICE() {
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY ASTRID.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*HEY. . . BELLE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "DEEP IN A THOUGHT AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*OH YES.*WHY?*DO YOU NEED SOMETHING?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "GOT ANY ADVICE FOR A GUY*GETTING BACK INTO DATING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SPEAK TO THE ONE YOU LIKE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "ISN'T THAT A GIVEN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "SURPRISINGLY, NO.*THE LAST TIME I LIKED A*FELLOW, I JUST STARED AT HIM*ALL THE TIME.*ONE DAY HE YELLED AT ME FOR*BEING SO CREEPY AND I NEVER*SAW HIM AGAIN.*IT WAS RATHER UPSETTING.*SINCE THEN I HAVE RESOLVED*MYSELF TO SPEAK.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 8, "OK THEN. . .", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// STAGE0 prompt. The 600 in the text is a literal in the dialogue, and the amount actually
    /// checked and charged is a separate literal in Reply, so the two must be changed together.
    /// </summary>
    private void LAND_PAYMENT() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU KNOW, THIS PLACE IS FAR*ENOUGH AWAY. . .*NOT TOO MUCH LIGHT AT NIGHT.*MINIMAL NOISE, ESPECIALLY IF*I CAN CONSISTENTLY SCARE OFF*THE PESKY CAMPERS. . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY ASTRID.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE!*WHEN DID YOU GET HERE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH, NOT TOO LONG AGO.*WHAT ARE YOU SCHEMING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*I THINK I FINALLY FOUND THE*PERFECT LOCATION FOR AN ASTRAL*OBSERVATORY.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 1, "UNFORTUNATELY,*I LACK SUFFICIENT FUNDING FOR*SUCH AN ENDEAVOR.*. . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU RUN AROUND POINTLESSLY*COLLECTING COINS, YES?*PERHAPS, YOU WOULD BE*WILLING TO ASSIST ME?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "HOW MUCH ARE WE TALKING, HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "THE LAND WILL COST 600.*WILL YOU HELP ME?", NameString, 5));
        // The three assignments below put the prompt text and Question in place before
        // InitiateChat opens the chat with INTERACT, and Reply later relies on Question being
        // QUEST to route the answer.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";   //Write manually, don't pull from save as we're manually triggering buy for value specific goldcost Questions
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// STAGE1 reminder, reached after the first land request was declined or could not be paid. It
    /// uses the same prompt setup as LAND_PAYMENT.
    /// </summary>
    private void LAND_REMINDER() {
        Chatter.Add(UI.CreateSpeech(1, 4, "ANY LUCK GETTING THAT 600 FOR*THE LAND, ASTRID?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DOES LUCK HAVE TO DO WITH*IT?*IT'S RELIANT ON YOU, REMEMBER?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "I DIDN'T REALIZE YOU WERE JUST*EXPECTING ME TO PAY FOR IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WELL?*. . .*DO YOU HAVE THE 600?", NameString, 5));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";   //Write manually, don't pull from save as we're manually triggering buy for value specific goldcost Questions
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// STAGE2 prompt, reached after the land is paid. A successful answer moves the quest to STAGE4
    /// and a failed one to STAGE3.
    /// </summary>
    private void FRAMING_PAYMENT() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THOSE BUILDERS. . .*THEY ARE PLANNING TO HAVE ME*PAY IN STAGES TO REACH*COMPLETION OF THE STRUCTURE.*I TRIED TO ARGUE THAT THEIR*LABOR COULD BE CONSIDERED A*DONATION TO THE FURTHERING OF*KNOWLEDGE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 1, "UNSURPRISINGLY,*THEY WEREN'T KEEN TO THE*IDEA. . .*ROCKHEADS.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "DID YOU REALLY TRY TO GET THEM*TO WORK FOR FREE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I CONDUCT MY STUDIES AND WRITE*MY PAPERS FOR FREE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 8, ". . .*I MEAN. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "REGARDLESS OF THE DISCUSSION,*I NEED 600 MORE GOLD.*. . .*I FORMALLY REQUEST A DONATION*OF THE STATED AMOUNT.", NameString, 5));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";   //Write manually, don't pull from save as we're manually triggering buy for value specific goldcost Questions
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// STAGE3 reminder for the framing payment; Reply keeps the quest at STAGE3 until 600 coins are
    /// paid.
    /// </summary>
    private void FRAMING_REMINDER() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU RECONSIDERED MY*FORMAL DONATION REQUEST?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW MUCH WAS IT AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WE NEED 600 TO BEGIN PAYING FOR*THE STRUCTURE.*WILL YOU DONATE?", NameString, 5));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";   //Write manually, don't pull from save as we're manually triggering buy for value specific goldcost Questions
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// STAGE4 prompt for the rest of the structure. Success goes to STAGE6 and failure goes to
    /// STAGE5.
    /// </summary>
    private void REST_PAYMENT() {
        Chatter.Add(UI.CreateSpeech(ID, 1, ". . .*PERHAPS. . .*I DON'T NEED FURNISHING. . .*I DON'T REALLY NEED A KITCHEN*IF I DON'T COOK AND I COULD*SIMPLY SLEEP ON THE FLOOR,*SO WOULDN'T A BEDROOM BE*OPTIONAL?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "ASTRID. . .*WHAT ARE YOU DOING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL,*THE BUILDERS SHOWED ME*THE EXPENSES FOR FINISHING*THE REST OF THE STRUCTURE,*SO I AM TRYING TO DECIDE*WHERE I CAN CUT COSTS.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW MUCH IS IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "600 again. . .*ARE YOU PERHAPS LOOKING TO MAKE*ANOTHER GENEROUS DONATION TO THE*FURTHERING OF KNOWLEDGE?", NameString, 5));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";   //Write manually, don't pull from save as we're manually triggering buy for value specific goldcost Questions
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// STAGE5 reminder for the rest payment; Reply keeps the quest at STAGE5 until it is paid.
    /// </summary>
    private void REST_REMINDER() {
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "YOU ALRIGHT, ASTRID?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AFTER A LONG PERIOD OF*DELIBERATION I HAVE COME TO A*DECISION.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS THAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "A CHOSEN CHOICE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "NO, I KNOW WHAT A DECISION IS.*WHAT DID YOU DECIDE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT I WOULD LIKE A KITCHEN AND*A BEDROOM.*AS SUCH,*I WILL EAGERLY AWAIT THE*600 FROM YOU.*. . .*BY CHANCE DO YOU HAVE IT TO*DONATE NOW?", NameString, 5));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";   //Write manually, don't pull from save as we're manually triggering buy for value specific goldcost Questions
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// STAGE6 prompt, the last donation. Success moves the quest to STAGE8, at which point
    /// EventCheck stops offering events.
    /// </summary>
    private void TELESCOPE_PAYMENT() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "FINALLY, IT IS TIME.*OUR WORK IS NEARLY COMPLETE!", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "OUR WORK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL,*YOUR WORK AND THEIR WORK*WHICH, WHEN FINISHED, BEGINS MY*WORK. BUT YOU KNOW WHAT I MEAN.*I'M USING MORE INCLUSIVE*LANGUAGE SO YOU FEEL LESS ALONE*IN YOUR DUTY.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, ". . .*GEE THANKS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "REGARDLESS, I NEED ONE LAST*GENEROUS DONATION OF 600!*WANT TO DONATE NOW?", NameString, 5));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";   //Write manually, don't pull from save as we're manually triggering buy for value specific goldcost Questions
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// STAGE7 reminder for the last donation; Reply keeps the quest at STAGE7 until it is paid.
    /// </summary>
    private void TELESCOPE_REMINDER() {
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "ASTRID?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, ". . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU OK ASTRID?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I'M JUST WAITING ON*MY FRIEND. . .*TO RETURN IN MY*HOUR OF NEED. . .*WITH MY GOALS AND ASPIRATIONS*SO CLOSE AT HAND. . .*IF ONLY THEY WERE HERE TO*GIVE ME 600 GOLD. . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, IS THAT YOU, BELLE?*WELCOME BACK, MY DEAR FRIEND.*DID YOU BRING YOUR DONATION?", NameString, 5));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";   //Write manually, don't pull from save as we're manually triggering buy for value specific goldcost Questions
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// Takes the player's yes/no answer. When Question is QUEST, it applies the stage rule: from an
    /// even stage N, a paid answer goes to N+2 and any other answer goes to N+1; from an odd stage
    /// N, a paid answer goes to N+1 and any other answer leaves N unchanged. Otherwise it only
    /// records the answer in QYes or QNo.
    /// </summary>
    public void Reply(bool Yes) {
        Chatter.Clear();
        if (Question == NPC.QuestionState.QUEST) {
            // Stages with no case (LOCKED, STAGE8 and others) fall to the default, which leaves
            // Chatter empty and opens no chat.
            switch (GameMaster.GM.Save.Data.Quests[ID]) {
                default:
                    break;
                case SaveSystem.Quest.STAGE0:
                    if (Yes) {
                        // The comparison is >=, so exactly 600 coins is enough. For example, with
                        // 750 coins the donation is accepted and ADDCOINS receives -600.
                        if (GameMaster.GM.Save.Data.COINS >= 600) {
                            // Closes events for this component (see E_STATE), so the next talk
                            // plays NormalLoop instead of the STAGE2 request.
                            E_STATE = EVENT_STATUS.EVENTED;
                            // Jumps straight to STAGE2, skipping the STAGE1 reminder, because the
                            // land was paid on the first request.
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                            GameMaster.GM.Save.ADDCOINS(-600);
                            Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL!*WITH THIS, I CAN BUY THE*LAND.*. . .*I WONDER HOW MUCH EVERYTHING*ELSE WILL COST?*I'LL KEEP YOU INFORMED AS*THINGS PROGRESS.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                        else {
                            // A yes without enough coins is treated like a no: both move the quest
                            // to STAGE1, so the next talk plays LAND_REMINDER.
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED, BUT SEEMED TO THINK*YOU DID.", NameString, 5));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                    }
                    else {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
                // Reminder stage: success also goes to STAGE2, while failure leaves STAGE1 and
                // E_STATE OPEN, so the reminder repeats on every talk until paid.
                case SaveSystem.Quest.STAGE1:
                    if (Yes) {
                        if (GameMaster.GM.Save.Data.COINS >= 600) {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                            GameMaster.GM.Save.ADDCOINS(-600);
                            Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL!*WITH THIS, I CAN BUY THE*LAND.*. . .*I WONDER HOW MUCH EVERYTHING*ELSE WILL COST?*I'LL KEEP YOU INFORMED AS*THINGS PROGRESS.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                        else {
                            // No stage change here. For example, with 420 coins the quest stays at
                            // STAGE1 and only this reproach plays.
                            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED, BUT SEEMED TO THINK*YOU DID.", NameString, 5));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                    }
                    else {
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
                // Framing request: with 600 or more coins the quest goes to STAGE4, otherwise to
                // STAGE3.
                case SaveSystem.Quest.STAGE2:
                    if (Yes) {
                        if (GameMaster.GM.Save.Data.COINS >= 600) {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                            GameMaster.GM.Save.ADDCOINS(-600);
                            Chatter.Add(UI.CreateSpeech(ID, 0, "PERFECT.*. . .*I WILL GO DELIBERATE WITH*THE BUILDERS.*. . .*COMMUNICATING WITH THEM IS*RATHER EXHAUSTING.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                        else {
                            // A yes without enough coins is treated like a no: both move the quest
                            // to STAGE3, so the next talk plays FRAMING_REMINDER.
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED, BUT SEEMED TO THINK*YOU DID.", NameString, 5));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                    }
                    else {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
                // Framing reminder: success moves to STAGE4, while a decline or shortfall leaves
                // the stage at STAGE3.
                case SaveSystem.Quest.STAGE3:
                    if (Yes) {
                        if (GameMaster.GM.Save.Data.COINS >= 600) {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                            GameMaster.GM.Save.ADDCOINS(-600);
                            Chatter.Add(UI.CreateSpeech(ID, 0, "PERFECT.*. . .*I WILL GO DELIBERATE WITH*THE BUILDERS.*. . .*COMMUNICATING WITH THEM IS*RATHER EXHAUSTING.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                        else {
                            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED, BUT SEEMED TO THINK*YOU DID.", NameString, 5));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                    }
                    else {
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
                // Rest-of-structure request. For example, with 750 coins and a yes, the quest goes
                // to STAGE6 and ADDCOINS receives -600; with 599 coins the quest goes to STAGE5.
                case SaveSystem.Quest.STAGE4:
                    if (Yes) {
                        if (GameMaster.GM.Save.Data.COINS >= 600) {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;
                            GameMaster.GM.Save.ADDCOINS(-600);
                            Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL.*. . .*IF THAT FOREMAN TRIES TO UP*THE PRICE AGAIN, I'M GOING*TO DROP A STAR ON HIM.*OOP!*I DIDN'T THINK THAT ALOUD,*DID I?*. . .*OK BYE!", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                        else {
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED, BUT SEEMED TO THINK*YOU DID.", NameString, 5));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                    }
                    else {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
                // Rest reminder: success moves to STAGE6, while a decline or shortfall leaves the
                // stage at STAGE5.
                case SaveSystem.Quest.STAGE5:
                    if (Yes) {
                        if (GameMaster.GM.Save.Data.COINS >= 600) {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;
                            GameMaster.GM.Save.ADDCOINS(-600);
                            Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL.*. . .*IF THAT FOREMAN TRIES TO UP*THE PRICE AGAIN, I'M GOING*TO DROP A STAR ON HIM.*OOP!*I DIDN'T THINK THAT ALOUD,*DID I?*. . .*OK BYE!", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                        else {
                            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED, BUT SEEMED TO THINK*YOU DID.", NameString, 5));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                    }
                    else {
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
                // Final request: success writes STAGE8, which ends the donation chain because
                // EventCheck and FireEvent have no case for it.
                case SaveSystem.Quest.STAGE6:
                    if (Yes) {
                        if (GameMaster.GM.Save.Data.COINS >= 600) {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE8;
                            GameMaster.GM.Save.ADDCOINS(-600);
                            Chatter.Add(UI.CreateSpeech(ID, 0, "FINALLY. . .*MY LIFELONG GOAL WILL BE*COMPLETE AND MY NEW STUDIES*BEGUN.*TRULY BELLE, THANK YOU.*YOUR HELP HAS BEEN INVALUABLE.*I HOPE I CAN ONE DAY REPAY*YOU.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                        else {
                            // A yes without enough coins is treated like a no: both move the quest
                            // to STAGE7, so the next talk plays TELESCOPE_REMINDER.
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE7;
                            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED, BUT SEEMED TO THINK*YOU DID.", NameString, 5));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                    }
                    else {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE7;
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
                // Final reminder: success also writes STAGE8, while a decline or shortfall leaves
                // the stage at STAGE7.
                case SaveSystem.Quest.STAGE7:
                    if (Yes) {
                        if (GameMaster.GM.Save.Data.COINS >= 600) {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE8;
                            GameMaster.GM.Save.ADDCOINS(-600);
                            Chatter.Add(UI.CreateSpeech(ID, 0, "FINALLY. . .*MY LIFELONG GOAL WILL BE*COMPLETE AND MY NEW STUDIES*BEGUN.*TRULY BELLE, THANK YOU.*YOUR HELP HAS BEEN INVALUABLE.*I HOPE I CAN ONE DAY REPAY*YOU.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                        else {
                            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED, BUT SEEMED TO THINK*YOU DID.", NameString, 5));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.", NameString, 5));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                    }
                    else {
                        Chatter.Add(UI.CreateSpeech(ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
            }
        }
        else {
            // For a non-quest question only one flag is set, and it stays set until QuestionReset
            // clears both.
            if (Yes) {
                QYes = true;
            }
            else {
                QNo = true;
            }
        }
    }
    #endregion
#region DESTONE
    /// <summary>
    /// Rescue sequence. It locks the game into a cutscene, plays the destone animation and sound,
    /// waits, writes STAGE0, plays the dialogue for the active character, waits for the chat,
    /// grants the rescue achievements and then unlocks. Both locks are released only at the end, so
    /// any change that exits early must still release both.
    /// </summary>
    private System.Collections.IEnumerator DESTONE() {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);
        Anim.SetTrigger("DESTONE");
        GameMaster.GM.PC.PlaySFX(13);       //Winding Stretch SFX
        // The quest stage is written only after this wait, so up to this point a save still reads
        // LOCKED.
        yield return new WaitForSeconds(1.7f);       //Destoning Animation length
        // Moving off LOCKED means SpawnCheck will hide her on this level next time, and in camp it
        // will no longer hide her.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        // Only BELLE and BONNIE have cases. For any other active character no lines are added, and
        // InitiateChat receives the list as the caller cleared it, with no lines.
        switch (GameMaster.GM.PC.ACTIVE_CHARACTER) {
            case PlayerCharacter.CHARACTER.BELLE: //Belle Dialog
                Chatter.Add(UI.CreateSpeech(1, 6, "ARE YOU ALRIGHT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 5, "CAN YOU WALK?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I MUST SAY, BEING STRUCK*WITH AN ARROW IS MOST*UNPLEASANT,*AS WAS THE*PROCESS OF PETRIFICATION.*STRANGE THAT I REMAINED*CONSCIOUS THROUGH THE*PROCESS THOUGH.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HM?*. . .", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 1, "OH DEAR.*A STRANGER.*WERE YOU THE ONE WHO STRUCK*ME?*HAVE YOU RETURNED TO FINISH*ME OFF AND FEED ME TO THAT*FEARSOME CREATURE PERHAPS?", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 6, "STRUCK YOU?*NO!*I JUST TOOK OUT THE ARROW.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(1, 5, "HOLD ON, FEARSOME CREATURE?*YOU MEAN CHIME?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 7, "HELLO?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "APOLOGIES, I WAS THINKING.*WHO ARE YOU, THEN?", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 0, "I'M BELLE, WHO ARE YOU?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "ASTRID.*WHERE EVER HAS THAT BIRD*DROPPED ME?*HOW TROUBLESOME.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 0, "DO YOU NEED HELP GETTING HOME?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 7, "DO YOU NEED HELP?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "AH!*APOLOGIES,*I DID IT AGAIN.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I SHALL BE FINE, DO NOT*WORRY.*HOPEFULLY WE WILL MEET AGAIN.*FOR NOW I WOULD QUITE LIKE A*BATH.*YOU DON'T WANT TO KNOW HOW*MANY BIRDS RESTED ON ME.*. . .*THEY ARE QUITE DIRTY THINGS*YOU KNOW.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 0, "SEE YA LATER.", "BELLE", 8));
                break;
            case PlayerCharacter.CHARACTER.BONNIE://Female Dialog
                Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
                Chatter.Add(UI.CreateSpeech(2, 7, "YOU GOOD?", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I THINK SO, I-", NameString, 5));
                Chatter.Add(UI.CreateSpeech(2, 8, "CAN YOU GET YOURSELF HOME*OR NOT?", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "UH.*I SUPPOSE I CAN.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(2, 0, "GREAT, GOOD LUCK.", "BONNIE", 6));
                break;
        }
        // Opened with QuestionType.NULL, so the rescue asks no question and Reply is not involved.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Polls once per frame until UI.Typer is 0; the achievement checks and the cutscene
        // release below run only after that.
        while (GameMaster.GM.UI.Typer != 0) { yield return null; }
        // Each check is guarded on COMPLETED, so replaying the rescue in another save does not
        // call GrantAchievement again for an achievement already completed.
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7] != SaveSystem.ACHIEVEMENT.COMPLETED) {
            GameMaster.GM.GrantAchievement(7);  //Rescue Shoulda'...Started Now
        }
        // Achievement 14 also needs Save.RESCUE_CHECK() to return true; the COMPLETED check is
        // evaluated first.
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] != SaveSystem.ACHIEVEMENT.COMPLETED && GameMaster.GM.Save.RESCUE_CHECK()) {
            GameMaster.GM.GrantAchievement(14);     //Rescue One...GENERAL NAILVERY!!!
        }
        // Both locks are released together, in the same order they were taken at the start.
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.PC.CutsceneLock(false);
    }
    #endregion
    /// <summary>
    /// Played on a level while the stage is STAGE0, that is after the rescue and before the object
    /// is next rebuilt, since SpawnCheck hides her on the level once she is no longer LOCKED.
    /// </summary>
    private void POST_STONE() {
        Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "DID YOU TURN BACK TO STONE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*WHAT?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO I'M NOT STONE.*DON'T WORRY ABOUT ME, I WILL*HEAD HOME IN A MOMENT.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Chooses visibility from POS_STATE and saved quest stages. The backroom copy depends on
    /// another quest (index 16), while the level and camp copies depend on Astrid's own stage in
    /// opposite ways, so for a given stage at most one of those two is shown.
    /// </summary>
    public void SpawnCheck() {  //If this character's quest is complete or character hasn't been freed, don't spawn in depending on the state.
        switch (POS_STATE) {
            case STATUS.BACKROOM:
                SaveSystem.Quest BACKROOM_QUEST = GameMaster.GM.Save.Data.Quests[16];
                // The backroom copy stays active only when quest 16 is STAGE8, STAGE9 or
                // QUESTCOMPLETE; every other stage, LOCKED included, deactivates it.
                if (BACKROOM_QUEST != SaveSystem.Quest.STAGE8 && BACKROOM_QUEST != SaveSystem.Quest.STAGE9 && BACKROOM_QUEST != SaveSystem.Quest.QUESTCOMPLETE) {
                    gameObject.SetActive(false);
                }
                break;
            case STATUS.LEVEL:
                // Example: a new save has Quests[ID] at LOCKED, so the level copy stays active and
                // is posed with the STONE trigger, and Chat then starts DESTONE; any later stage
                // deactivates the level copy.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED) {        //If Astrid is LOCKED, spawn in as locked, (pass completing 600+ objective)
                    Anim.SetTrigger("STONE");
                }
                else {
                    gameObject.SetActive(false);                //Don't display on level if Destoned
                }
                break;
            case STATUS.CAMP:
                // The camp copy is the mirror of the level copy: hidden while LOCKED and left
                // active for every other stage, where Chat offers the donation prompts.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED) {        //If Astrid is LOCKED, don't spawn in her main camp. (Pass completing 600+ objective)
                    gameObject.SetActive(false);
                }
                break;
        }
    }
}// SCRIPT
