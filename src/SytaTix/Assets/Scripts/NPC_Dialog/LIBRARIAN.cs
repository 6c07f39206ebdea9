/*
 * Runs one NPC's conversations. Each interaction chooses a conversation from the quest state in
 * save data, fills a shared list of speech lines and passes that list to the UI. Chat is the entry
 * point: the first meeting comes first, then story events that EventCheck detects and FireEvent
 * plays, and otherwise random idle banter. FireEvent both picks the dialogue and writes quest
 * progress back into GameMaster.GM.Save.Data, so the order of its checks decides what happens
 * next. The same class serves a city instance and a backroom instance, chosen by POS_STATE, and
 * SpawnCheck hides the backroom instance until the book quest is past STAGE0. Every dialogue
 * method appends to Chatter, which Chat, BONNIE_CHAT or Reply clears first.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]

public class LIBRARIAN : MonoBehaviour
{
    /// <summary>
    /// Index of this NPC in the save's Quests array, and the speaker number passed to
    /// UI.CreateSpeech for this NPC's lines. EventCheck, FireEvent and SpawnCheck index Quests with
    /// the literal 16, which equals this value, so changing ID alone would make those reads
    /// disagree with Chat and Meet.
    /// </summary>
    private int ID = 16;
    private string NameString = "JESS";
    /// <summary>
    /// Shared buffer of speech lines; each dialogue method appends to it and then hands it to
    /// InitiateChat. Only Chat, BONNIE_CHAT and Reply clear it, so any new entry point must clear
    /// it first or earlier lines would play again.
    /// </summary>
    [SerializeField] private List<UI.Speech> Chatter = new List<UI.Speech>();

    /// <summary>
    /// Marks whether a story event has already played during the current FireEvent pass; OPEN lets
    /// the next city-side check run and EVENTED blocks it.
    /// </summary>
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// DICE holds the roll from Chat in the range 0 to 99 and is read by NormalLoop; it is rerolled
    /// only on an event or the first greeting, so later plain chats replay the same banter.
    /// </summary>
    private int QID, DICE;
    /// <summary>
    /// Set to true on the first banter or event; nothing in this class sets it back to false.
    /// </summary>
    private bool Greeted;//INTROCHAT
    private bool GenericSaid;
    private bool Evented;
    private Animator Anim;
    private Animator EmoteAnim;
    /// <summary>
    /// Typed as NPC.QuestionState, not the nested QuestionState enum below; Reply switches on this
    /// value.
    /// </summary>
    private NPC.QuestionState Question;
    /// <summary>
    /// Answer flags that Reply sets and QuestionReset clears; they add up across calls until reset.
    /// </summary>
    private bool QYes, QNo;
    
    //Event variable to control interaction track
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Which placement this instance stands for. EventCheck, FireEvent and SpawnCheck all branch on
    /// it, so each copy in the scene needs POS_STATE set to match where it sits.
    /// </summary>
    public enum STATUS
    {
        CITY,
        BACKROOM
    }
    public STATUS POS_STATE;
    /// <summary>
    /// Only PART_CHECK uses it, and it sets it to zero before counting.
    /// </summary>
    private int COUNTER; //generic counter for loop checks

    /// <summary>
    /// Caches components and then runs SpawnCheck, so POS_STATE must already hold its serialized
    /// value at this point. NPCSettings must be found here because Chat calls FacePlayer on it
    /// before doing anything else.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }
    private enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special
    }
    /// <summary>
    /// Clears both answer flags so the next Reply's result can be read on its own.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    
    /// <summary>
    /// Chooses exactly one route per call, in priority order. Meet wins while the quest is
    /// INACTIVE, story events win over banter, and after the first greeting banter repeats with the
    /// earlier DICE. Chatter is cleared first because every route only appends to it.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        //Conditional check if greeting Story Dialog
        if (GameMaster.GM.Save.Data.Quests[ID]==SaveSystem.Quest.INACTIVE)
        {
            // Meet sets the quest to STAGE0 itself, so this branch runs only once per save.
            Meet();
        }
        else if (EventCheck())
        {
            // Random.Range with int arguments excludes the maximum, so DICE falls in 0 to 99.
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent();
        }
        //Check if you're asking dialog for the first time today
        else if (!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            NormalLoop();
        }
        else
        {
            // Leaves the event state OPEN before banter, so a later EventCheck is not
            // short-circuited by EVENTED.
            E_STATE = EVENT_STATUS.OPEN;
            NormalLoop();
        }
    }

    /// <summary>
    /// Picks idle banter from DICE. A roll of 66 to 99 (34 values) gives the first conversation, 33
    /// to 65 the second, and 0 to 32 the third; for example, DICE 40 fails the first test and
    /// passes the second. It always finishes by starting the chat with no question attached.
    /// </summary>
    public void NormalLoop()
    {
        //OPTIONS IF REGULAR INTERACTION IS CONFIRMED

        if (GameMaster.GM.PC.transform.position.y > transform.position.y)
        {
            // Any player position even slightly above this NPC's transform y takes this branch,
            // whatever the roll.
            Chatter.Add(UI.CreateSpeech(ID, 0, "PLEASE GET DOWN FROM THE*COUNTER.", NameString, 4));
        }
        else
        {
            if (DICE >= 66)
            {
                // Lines with speaker number 1 are named BELLE; this NPC's own lines use ID and
                // NameString.
                Chatter.Add(UI.CreateSpeech(1, 5, "YOU LOOK PALE.*EVERYTHING OK, JESS?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "SOME KNOWLEDGE IS BEST LEFT*UNLEARNED.", NameString, 4));
                Chatter.Add(UI.CreateSpeech(1, 7, "WHAT DID YOU READ?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "YOU DON'T WANT TO KNOW.", NameString, 4));
                Chatter.Add(UI.CreateSpeech(1, 4, "OK THEN. . .*GOOD LUCK FORGETTING.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS.", NameString, 4));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(1, 5, "WATCHA READIN'?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "A BOOK.*YOU SHOULD TRY IT SOMETIME.", NameString, 4));
                Chatter.Add(UI.CreateSpeech(1, 2, "HEY, I CAN READ.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "THEN READ THE ROOM.*YOU JUST INTERRUPTED THE CLIMAX*OF-.", NameString, 4));
                Chatter.Add(UI.CreateSpeech(1, 0, "BYE, JERK.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 2, "NO, WAIT. . .*I'M SORRY. . .", NameString, 4));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 1, "IF I HAVE TO READ ANOTHER*PAGE OF THIS, I MAY DIE OF*BOREDOM.", NameString, 4));
                Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS IT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "A STUDY ON THE EFFECT OF LONG*TERM MAGICAL*APPLICATIONS IN FARMING.", NameString, 4));
                Chatter.Add(UI.CreateSpeech(1, 4, "OH.*YEAH.*THAT SOUNDS LIKE SOMETHING.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "THE NEXT TIME A FARMER COMES*IN I'LL LET THEM DO THEIR OWN*RESEARCH.", NameString, 4));
            }
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Writes STAGE0 before building any lines, so the next Chat skips this method. It branches on
    /// whether PORTALBOOK is collected, so the talk matches whether the player already holds that
    /// book.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH!*BELLE.*WELCOME BACK.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY JESS.*MISS ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PSH, NO.*YOU JUST HAVE A BOOK PAST DUE,*I'VE BEEN MEANING TO TRACK*YOU DOWN.", NameString, 4));
        if (GameMaster.GM.Save.Data.BOOKS[(int)SaveSystem.BOOK_TITLES.PORTALBOOK] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "DID I SERIOUSLY CHECK OUT A*BOOK?*WEIRD. WHAT WAS IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*I'LL NEED TO DOUBLE CHECK THE*RECORDS LATER.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 4, "NO SWEAT,*I CAN JUST FIND THE*LONELY BOOK IN MY HOUSE AND*THAT'LL NARROW IT DOWN.*YOU LOOK DOWN THOUGH, JESS.*EVERYTHING OK?", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 6, "OH!*NOW THAT YOU MENTION IT, I DID*FIND THIS BOOK IN MY HOUSE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SERIOUSLY?*I WAS KIDDING.*YOU DON'T HAVE ANYTHING*CHECKED OUT.*YOU WOULDN'T EVEN BE ALLOWED*TO CHECK THINGS OUT FROM THE*BACK ROOM EITHER.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 8, "I HAVE NO IDEA HOW IT GOT*THERE.*I DIDN'T STEAL, IT I SWEAR.", "BELLE", 8));
        }
        Chatter.Add(UI.CreateSpeech(ID, 1, "SOMETHING IS HAPPENING TO THE*BOOKS IN THE BACKROOM.*ONE BY ONE, FIFTEEN BOOKS*DISAPPEARED WITHOUT A TRACE.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 1, "IF THE HEAD LIBRARIAN COMES BY*FOR AN INSPECTION, I'LL BE*BLAMED.*I'LL LOSE MY JOB.*I HAVE NO IDEA WHERE THEY*COULD BE OR WHO MAY HAVE TAKEN*THEM.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'LL KEEP AN EYE OUT FOR YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "REALLY!?*I MEAN. . .*THAT WOULD BE WONDERFUL.*THANK YOU.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "WHAT ARE FRIENDS FOR?", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Only turns toward the player; it plays no dialogue and changes no state.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Tells Chat whether to route to FireEvent and repeats FireEvent's conditions. The backroom
    /// instance decides by the switch alone: STAGE1 to STAGE3, STAGE5 to STAGE10 and QUESTCOMPLETE
    /// return true, while STAGE4 and every other value return false, and the city checks below are
    /// never reached. A stage newly handled in FireEvent must be added here as well, or it will
    /// never play.
    /// </summary>
    public bool EventCheck()
    {
        //BACKROOM CHECKS
        if (POS_STATE == STATUS.BACKROOM)
        {
            switch (GameMaster.GM.Save.Data.Quests[16])
            {
                case SaveSystem.Quest.STAGE1:
                    return true;
                case SaveSystem.Quest.STAGE2:
                    return true;
                case SaveSystem.Quest.STAGE3:
                    return true;
                case SaveSystem.Quest.STAGE5:
                    return true;
                case SaveSystem.Quest.STAGE6:
                    return true;
                case SaveSystem.Quest.STAGE7:
                    return true;
                case SaveSystem.Quest.STAGE8:
                    return true;
                case SaveSystem.Quest.STAGE9:
                    return true;
                case SaveSystem.Quest.STAGE10:
                    return true;
                case SaveSystem.Quest.QUESTCOMPLETE:
                    return true;
                default:
                    return false;
            }
        }
        //If Gates already completed, give him the hint!
        if (GameMaster.GM.Save.Data.LEVELS[(int)SaveSystem.AREAS.PIERCINGS].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.LOCKED && GameMaster.GM.Save.Data.Quests[(int)SaveSystem.NPC_ID.VIVIAN] == SaveSystem.Quest.LOCKED)
        {
            return true;
        }
        //If already evented today....
        else if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        //First visit when gathered all 15 books
        else if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE0 && GameMaster.GM.Save.BOOK_COUNT() >= 15f)
        {
            return true;
        }
        //Evented from Hawk quest
        else if(GameMaster.GM.Save.Data.Quests[(int)SaveSystem.NPC_ID.HAWK]==SaveSystem.Quest.STAGE4)
        {
            return true;
        }
        //Evented from Dating advice quest startup
        else if(GameMaster.GM.Save.Data.Quests[(int)SaveSystem.NPC_ID.ARTURINE]==SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[(int)SaveSystem.NPC_ID.ARTURINE]==SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Counts COLLECTED entries in PORTAL_FRAGMENTS into COUNTER and returns true at 10 or more;
    /// any other value is not counted. With 9 collected it returns false and FireEvent plays
    /// PARTS_WAITING, and with 10 it returns true and the quest advances.
    /// </summary>
    private bool PART_CHECK()
    {
        COUNTER = 0;
        foreach (SaveSystem.COLLECTABLE collect in GameMaster.GM.Save.Data.PORTAL_FRAGMENTS)
        {
            if (collect == SaveSystem.COLLECTABLE.COLLECTED)
            {
                COUNTER += 1;
            }
        }
        if (COUNTER >= 10)
        {
            return true;
        }
        return false;
    }
    #region Control Events
    /// <summary>
    /// Appends four lines and starts the chat; it writes no save data.
    /// </summary>
    private void VIVIAN_HINT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 3, "BELLE, HAVE YOU HAPPENED TO*RUN INTO A SWAMP WITCH?*I THINK SHE STOLE A*RESTRICTED BOOK FROM THE*LIBRARY ON GATES.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "NO.*I WAS ACTUALLY GOING TO*ASK YOU ABOUT GATES THOUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE MIGHT BE YOUR BEST BET.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'LL CHECK THE SWAMP.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Plays the event that EventCheck found and writes quest progress. It runs in order: the
    /// quest-helper marker, the gates hint, then either the backroom switch or the city follow-ups,
    /// and finally a reset of E_STATE to OPEN, so EVENTED lasts only through this call.
    /// </summary>
    private void FireEvent()
    {
        // Child 0 is hidden only when the option is exactly ON; any other value that is not OFF
        // leaves it alone. The transform must have at least one child, because GetChild(0) throws
        // otherwise.
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER != SaveSystem.TOGGLE.OFF)
        {
            if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        // Sets EVENTED, which the city follow-ups below respect; the backroom switch does not read
        // E_STATE.
        if (GameMaster.GM.Save.Data.LEVELS[(int)SaveSystem.AREAS.PIERCINGS].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.LOCKED && GameMaster.GM.Save.Data.Quests[(int)SaveSystem.NPC_ID.VIVIAN] == SaveSystem.Quest.LOCKED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            VIVIAN_HINT();
        }
        //BACKROOM CHECKS
        if (POS_STATE == STATUS.BACKROOM)
        {
            // Stage machine for the backroom instance. STAGE1 moves to STAGE2 with the arch
            // reveal. STAGE2 stays put until PART_CHECK passes and then jumps straight to STAGE4.
            // STAGE3 and STAGE5 onward only play dialogue, and nothing in this class moves them
            // on.
            switch (GameMaster.GM.Save.Data.Quests[16])
            {
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    ASSISTANT_LUCK();
                    break;
                case SaveSystem.Quest.STAGE2:
                    if (PART_CHECK())
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        // Written before NEED_ASSISTANT runs, so the save moves from STAGE2
                        // straight to STAGE4, and a later backroom chat at STAGE4 falls back to
                        // banter.
                        GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE4;
                        NEED_ASSISTANT();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        PARTS_WAITING();
                    }
                    break;
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Advanced before ARCH_REVEAL runs, so the next backroom visit lands in the
                    // STAGE2 case.
                    GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE2;
                    ARCH_REVEAL();
                    break;
                case SaveSystem.Quest.STAGE5:
                    E_STATE = EVENT_STATUS.EVENTED;
                    LAUGHTER();
                    break;
                case SaveSystem.Quest.STAGE6:
                    E_STATE = EVENT_STATUS.EVENTED;
                    BLESSING_WAIT();
                    break;
                case SaveSystem.Quest.STAGE7:
                    E_STATE = EVENT_STATUS.EVENTED;
                    BLESSING_COLLECTED();
                    break;
                case SaveSystem.Quest.STAGE8:
                    E_STATE = EVENT_STATUS.EVENTED;
                    THE_CRELONS();
                    break;
                case SaveSystem.Quest.STAGE9:
                    E_STATE = EVENT_STATUS.EVENTED;
                    RIPCORD();
                    break;
                case SaveSystem.Quest.STAGE10:
                    E_STATE = EVENT_STATUS.EVENTED;
                    RIPCORD();
                    break;
                case SaveSystem.Quest.QUESTCOMPLETE:
                    E_STATE = EVENT_STATUS.EVENTED;
                    RIPCORD();
                    break;
                default:
                    break;
            }
        }
        else
        {
            //HAWK QUEST EVENT FOLLOWUP
            if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[(int)SaveSystem.NPC_ID.HAWK]==SaveSystem.Quest.STAGE4)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Moves the Hawk quest past STAGE4, so EventCheck's Hawk condition is false
                // afterwards and this plays once.
                GameMaster.GM.Save.Data.Quests[(int)SaveSystem.NPC_ID.HAWK] = SaveSystem.Quest.STAGE5;
                SHIFT_COVERAGE();
            }
            //DATING ADVICE QUEST EVENT FOLLOWUP
            if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[(int)SaveSystem.NPC_ID.ARTURINE] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[(int)SaveSystem.NPC_ID.ARTURINE] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.DATING_ADVICE[(int)SaveSystem.NPC_ID.ARTURINE] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }

            //Initial Book Quest Activation
            if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE0 && GameMaster.GM.Save.BOOK_COUNT() >= 15f)
            {
                // STAGE1 is set here and again inside BOOKS_COMPLETE. Once the quest is at STAGE1
                // this city condition no longer matches, and STAGE1 is not among the stages
                // SpawnCheck hides the backroom instance for.
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                E_STATE = EVENT_STATUS.EVENTED;
                BOOKS_COMPLETE();
            }
        }

        //AFTER CHECKED
        E_STATE = EVENT_STATUS.OPEN;
    }
    /// <summary>
    /// Separate public conversation with speaker number 2, named BONNIE. It clears Chatter itself,
    /// does not face the player and touches no save data. It uses the same counter-height check as
    /// NormalLoop, giving a short exchange when the player stands higher than this NPC.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        if (GameMaster.GM.PC.transform.position.y > transform.position.y)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "PLEASE GET DOWN FROM THE*COUNTER.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(2, 0, "WHY DON'T YOU MAKE ME?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 2, "BONNIE!", NameString, 4));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(2, 3, "BOO!", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 2, "BONNIE!?", NameString, 4));
            Chatter.Add(UI.CreateSpeech(2, 0, "SUP NERD.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT ARE YOU DOING HERE?*WAIT!*I HEARD YOU ARE A CRIMINAL*NOW!", NameString, 4));
            Chatter.Add(UI.CreateSpeech(2, 0, "THAT'S RIGHT NERD.*LOOK AT YOU THOUGH.*A WHOLE LIBRARY ALL TO*YOURSELF.*NEVER WOULDA' GUESSED.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU THE ONE WHO STOLE*THE BOOKS FROM THE BACK?", NameString, 4));
            Chatter.Add(UI.CreateSpeech(2, 8, "WHY WOULD I STEAL YOUR DUMB*BOOKS?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*TO MESS WITH ME?", NameString, 4));
            Chatter.Add(UI.CreateSpeech(2, 7, "HUH.*YOU KNOW THAT'S ACTUALLY A*PRETTY GOOD IDEA.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 2, "NOW HOLD ON A MINUTE BONNIE!", NameString, 4));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion

    #region StoryEvents
    /// <summary>
    /// Each story method appends to Chatter without clearing it, relying on the caller's clear, and
    /// ends by starting the chat with QuestionType.NULL. This one plays after FireEvent has moved
    /// the Hawk quest to STAGE5.
    /// </summary>
    private void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HERE FOR A BOOK?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO, JUST TAKING A BREAK.*WILLOW ASKED ME TO FIND A GUY*TO COVER HAWK'S SHIFT AT THE*HEARTHINN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AND. . . ?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IS THERE A GUY YOU WANT TO ASK*TO HELP YOU AND YOUR FRIEND OUT?*A CLEVER AND RELIABLE GUY?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "DID YOU HAVE SOMEONE IN MIND?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "ME, BELLE!*I'M A GUY!*I CAN COVER THE SHIFT!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 6, "OH, I DIDN'T EVEN THINK ABOUT IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT I'M A GUY OR THAT I COULD*COVER?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "BOTH, I GUESS.*THANKS, JESS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "UGH. . .*WHY DO I PUT UP WITH YOU?*WHATEVER, I'LL COVER IT.*JUST TELL WILLOW IT'S HANDLED.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "WILL DO. THANKS!", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Dialogue only; FireEvent has already marked the dating-advice entry COLLECTED before calling
    /// this.
    /// </summary>
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "DO I WANT TO ASK?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND IS TRYING TO GET*BACK INTO DATING, SO I'M GOING*AROUND GETTING HINTS AND ADVICE*FROM SOME GIRLS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AND?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU GOT ANYTHING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "I'M NOT A GIRL, BELLE!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 6, "I MEANT LIKE A BOOK WITH ADVICE*HE COULD BORROW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, ". . . OH.*AHEM.*SURE,*I CAN LOOK AROUND,*THIS IS FOR BARAX,*RIGHT?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW DID YOU KNOW?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I THINK HE TRIED PRACTICING ON*ME LAST WEEK. . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 8, "OH DEAR.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "PLEASE LET'S ALL FORGET ABOUT*IT.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Before the lines are built it writes COLLECTION[27] as COLLECTED, sets this quest to STAGE1
    /// and grants achievement 31. None of these writes is guarded here, so they repeat on every
    /// call.
    /// </summary>
    private void BOOKS_COMPLETE()
    {
        GameMaster.GM.Save.Data.COLLECTION[27] = SaveSystem.COLLECTABLE.COLLECTED;
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
        GameMaster.GM.GrantAchievement(31);
        Chatter.Add(UI.CreateSpeech(ID, 2, "FOR REAL?*YOU FOUND THEM ALL?*BELLE, YOU ARE THE BEST.*YOU REALLY SAVED MY HIDE!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "ALWAYS HAPPY TO HELP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SPEAKING OF HELP. . .*CAN YOU MEET ME IN THE*BACKROOM DOWNSTAIRS REAL*QUICK?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "SURE, I GUESS?", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played on the backroom move from STAGE1 to STAGE2.
    /// </summary>
    private void ARCH_REVEAL()
    {
        Chatter.Add(UI.CreateSpeech(1, 5, "JESS,*WHAT IS THIS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "I THINK,*FOR THE MOST PART,*I HAVE RECONSTRUCTED AN ARCH.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 3, "I AM MISSING SOME OF THE*GLYPHIC INSERTS. . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 3, "BUT,*IF I CAN FIND SOME OF THOSE,*THE ORDER OF THE LIBRAM WILL*FINALLY HAVE ONE TO STUDY,*AND MAYBE WE CAN FIGURE OUT*WHAT THEY ARE AND WHAT THEIR*PURPOSE IS!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "COULDN'T THAT BE DANGEROUS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "A RISK WORTH TAKING.*BETTER TO A KNOW THAN NOT,*RIGHT?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "I GUESS?*. . .*I CAN TRY TO LOOK FOR PIECES*FOR YOU IF YOU LIKE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FOR REAL?!*YOU ARE THE BEST, BELLE!*THANK YOU.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Plays on every backroom chat at STAGE2 until PART_CHECK passes.
    /// </summary>
    private void PARTS_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS THING IS REALLY COMING*TOGETHER.*ISN'T IT BEAUTIFUL?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "I THINK IT'S A LITTLE EERIE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST THINK OF ALL WE COULD LEARN!*JUST NEED TO FIND SOME MORE*GLYPHIC INSERTS AND WE'LL BE*IN BUSINESS.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played once, on the jump from STAGE2 to STAGE4.
    /// </summary>
    private void NEED_ASSISTANT()
    {
        Chatter.Add(UI.CreateSpeech(1, 7, "WELL. . .*IT'S DONE.*NOW WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "HOW SHOULD I KNOW?*I FIGURED WE'D SOCKET THE*LAST ONE IN AND IT'D JUST DO*SOMETHING.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "SHOULD WE TELL SOMEONE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "NO WAY!*THE KNIGHTS WILL JUST DESTROY*IT.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 2, "I'M GOING TO ASK AROUND SEE*IF I CAN FIND SOMEONE WHO*MIGHT BE ABLE TO HELP.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 1, ". . .*DO YOU KNOW ANYONE THAT*KNOWS ANYTHING ABOUT GATES?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, ". . .*NO. . . ?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE A TERRIBLE LIAR.*WE BOTH KNOW THIS.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "YES. FINE.*I KNOW SOMEONE.*I'M NOT ASKING HER THOUGH.*NO WAY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "COME ON!*WHY NOT, BELLE?*WE NEED ALL THE HELP WE CAN*GET HERE!*THIS IS IMPORTANT WORK.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, ". . .*FINE.*I'LL GO ASK HER.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played on each backroom chat at STAGE3, with no change to the stage.
    /// </summary>
    private void ASSISTANT_LUCK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 3, "SO THIS GATE EXPERT YOU KNOW,*WHAT'S HER NAME?*DOES SHE ALSO STUDY THE*CRELONS' WRITINGS?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "HOW SHOULD I KNOW WHAT SHE*STUDIES?*HER NAME'S VIVIAN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "VIVIAN?*I FEEL LIKE I'VE HEARD THAT*SOMEWHERE BEFORE. . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "IF YOU KNEW HER, YOU'D*REMEMBER.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, WHEN ARE YOU GOING TO*TALK TO HER?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "AS LATE AS I CAN POSSIBLY*MANAGE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played on each backroom chat at STAGE5.
    /// </summary>
    private void LAUGHTER()
    {
        Chatter.Add(UI.CreateSpeech(1, 5, "GUESSING BY THAT LOOK ON YOUR*FACE YOU MET VIVIAN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEP.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 8, "IS SHE JUST LAUGHING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "SHE CAME IN LIKE A WHIRLWIND,*LOOKED OVER THE GATE FOR A*FEW HOURS, AND BURST INTO*LAUGHTER.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "DID SHE EVEN INTRODUCE*HERSELF?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "SHE TOLD ME TO BE SEEN AND*NOT HEARD.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'LL GO TALK TO HER.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played on each backroom chat at STAGE6.
    /// </summary>
    private void BLESSING_WAIT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 3, "WHY WOULD WE NEED A SCALE'S*BLESSING?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "VIVIAN THINKS THE GATE NEEDS*SOME DIVINE POWER TO PROPERLY*'PUNCH' THROUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*YEAH THAT MAKES SENSE.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "DOES THIS NOT SOUND LIKE A*TERRIBLE IDEA TO YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT COULD BE A MESS.*BUT WE COULD KNOW WHERE THE*BUILDERS OF THESE STRANGE GATES*WERE TRYING TO GO.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "IF THEY EVEN HAD A CLUE WHAT*THEY WERE DOING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "THEY CLEARLY KNEW WHAT THEY*WERE DOING.*I THINK THEY WERE LACKING AN*ESSENTIAL ELEMENT.*MAYBE IT WAS THE LACK OF DIVINE*ENERGY?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "GUESS WE WILL FIND OUT SOON*ENOUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR ALL YOUR HELP,*BELLE.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played on each backroom chat at STAGE7.
    /// </summary>
    private void BLESSING_COLLECTED()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "I GOT THE BLESSING.*HOPE IT'S WORTH IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "REALLY?*GREAT WORK, BELLE!*DID YOU GIVE IT TO VIVIAN*YET?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOPE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M NOT SURE WHAT SHE WANTED*TO DO WITH IT SO YOU*PROBABLY NEED TO GIVE IT TO*HER.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played on each backroom chat at STAGE8.
    /// </summary>
    private void THE_CRELONS()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T BELIEVE IT.*WE'LL HAVE THIS GATE WORKING*SOON.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "BET THAT BOOK GUY YOU KEEP*TALKING ABOUT WOULD BE*THRILLED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "THE CRELONS WERE A FAMILY.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 3, "THEY SPEARHEADED THE THEORY OF*ALTERNATE WORLDS AND THE*POTENTIAL TO ACCESS THEM*THROUGH GATES.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT HAPPENED TO THEM?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "THEY WERE GRAVEN.*WE LOST THEM AND MOST OF*THEIR EXPERTISE IN THE WAR.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 3, "THANKFULLY SOME OF THEIR*NOTEBOOKS REMAIN.*I PIECED TOGETHER AND LEARNED*WHAT I COULD.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "GRAVEN, HUH. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I WISH I COULD HAVE KNOWN THEM.*I WISH THEY COULD SEE THE*FRUIT THEIR WORK BORE.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Shared by STAGE9, STAGE10 and QUESTCOMPLETE, so the conversation stays the same from STAGE9
    /// on.
    /// </summary>
    private void RIPCORD()
    {
        Chatter.Add(UI.CreateSpeech(ID, 2, "DON'T LET VIVIAN PRESSURE YOU*INTO GOING THROUGH.*SHE TRIED TO PUSH ME*IN EARLIER.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'VE HAD PLENTY OF*EXPERIENCE BLINDLY JUMPING*INTO GATES.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "GIVE ME A FEW DAYS.*I'M TRYING TO MAKE AN*EMERGENCY RECALL.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 3, "THERE'S NO WAY OF KNOWING*WHAT WILL HAPPEN ON*THE OTHER SIDE.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 3, "I WANT YOU TO BE ABLE TO COME*BACK SAFE.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS, JESS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR ALL YOUR HELP.*I CAN'T BELIEVE HOW FAR*WE'VE COME.*WE ARE SO CLOSE.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion

    private void BEGIN_COLORGRAVE()
    {
        GameMaster.GM.BONNIE_VANIA();
    }
    /// <summary>
    /// Clears Chatter and records the answer. The switch has only a default case, so every Question
    /// value takes the same path. The flags are never cleared here: a Yes followed by a No leaves
    /// both true unless QuestionReset is called in between.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            default:
                if (Yes)
                {
                    QYes = true;
                }
                else
                {
                    QNo = true;
                }
                break;
        }
    }
    /// <summary>
    /// Acts only on the backroom instance: it deactivates the object while Quests[16] is INACTIVE,
    /// LOCKED or STAGE0 and leaves it active for any other stage. It runs from Awake, so the result
    /// reflects the quest stage when the object loads, and the city instance is never hidden here.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.BACKROOM)
        {
            switch (GameMaster.GM.Save.Data.Quests[16])
            {
                case SaveSystem.Quest.INACTIVE://disabled
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.LOCKED://disable
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.STAGE0://disable
                    gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }
}
