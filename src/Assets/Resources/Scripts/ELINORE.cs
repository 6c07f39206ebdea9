/*
 * Runs one NPC's conversations. Chat picks which lines to show from the deploy platform, the game
 * mode, the NPC's location (POS_STATE) and this character's quest state in the save data. It fills
 * the shared Chatter list with speech entries and hands that list to
 * GameMaster.GM.UI.InitiateChat. EventCheck decides whether a story event is due, and FireEvent
 * plays at most one per call. FireEvent can move the quest to its next stage, and it sets E_STATE
 * to EVENTED so that later chats get ordinary lines. Reply handles the player's yes/no answer:
 * after the honey question it loads a zone, and otherwise it only records the answer in flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class ELINORE: MonoBehaviour
{
    // VARIABLES
    int ID = 5;
    Interactable Int;
    /// <summary>
    /// The NPC component, cached in Awake and used here only to turn toward the player at the start
    /// of Chat and in ReactEmote.
    /// </summary>
    NPC NPCSettings;
    /// <summary>
    /// One shared buffer of speech entries. Chat, BONNIE_CHAT and Reply clear it first. Every other
    /// dialogue method only appends to it, so those methods depend on Chat having cleared it in the
    /// same call.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    string NameString = "ELINORE";
    int QID;
    /// <summary>
    /// Holds a roll from Random.Range(0, 100), so it is an integer from 0 to 99. It is set only
    /// when Chat greets or fires an event. Greet and NormalLoop then read it for every later chat,
    /// so plain chats keep showing the same line until the next roll.
    /// </summary>
    int DICE;
    /// <summary>
    /// Becomes true after the first greeting or event on this instance. From then on, SHOP-location
    /// chats skip Greet and go straight to NormalLoop.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;

    Animator Anim;
    Animator EmoteAnim;

    /// <summary>
    /// Records which kind of question is pending so Reply knows how to handle the answer. Only
    /// HONEY_REQUEST sets it, to LEVEL.
    /// </summary>
    NPC.QuestionState Question;
    /// <summary>
    /// These two flags are set by Reply for questions other than LEVEL, and QuestionReset clears
    /// them.
    /// </summary>
    bool QYes;
    bool QNo;

    /// <summary>
    /// OPEN lets one event fire. EVENTED makes EventCheck return false and stops every branch in
    /// FireEvent.
    /// </summary>
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// Where the NPC stands. GREVENFEL uses a shorter flow in Chat with no greeting and no rotating
    /// lines. SHOP uses the full greet-then-rotate flow.
    /// </summary>
    public enum STATUS
    {
        SHOP,
        GREVENFEL
    }
    public STATUS POS_STATE;


    /// <summary>
    /// Caches the sibling components before any Chat call can use them.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }



    // FUNCTIONS
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    /// <summary>
    /// The checks run in priority order: PAX demo lines, then arcade lines, then story lines.
    /// Within the story branch the order is meet, then event, then greet, then rotating lines. Each
    /// branch returns after starting its own chat, so one interaction produces exactly one
    /// InitiateChat call.
    /// </summary>
    public void Chat() // Interaction
    {

        // This is cleared here because Meet, FireEvent's dialogue methods, Greet and NormalLoop
        // all append without clearing.
        Chatter.Clear();

        NPCSettings.FacePlayer();

        // NORMAL LINES
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.PAX_DEMO)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "FREE RENTALS!", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "WHAT'S THE CATCH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO CATCH!"+
                                               "*I'M FEELING GENEROUS"+
                                               "*TODAY." +
                                               "*JUST BE SURE TO COME BACK" +
                                               "*WHEN YOU BUY THE FULL" +
                                               "*GAME.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "THERE IT IS.", "BELLE", 8));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        // Arcade mode always shows the same single line and never touches quest state.
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOOO. . ." +
                                                   "*ANYTHING CATCHING YOUR EYE?" +
                                                   "*PERHAPS YOU ARE LOOKING FOR" +
                                                   "*SOMETHING MORE SPECIFIC, HM?", NameString, 6));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }

        // STORY LINES
        if (POS_STATE == STATUS.GREVENFEL)
        {
            // A stored quest value of numeric 0 sends the player to Meet. Meet then writes STAGE0
            // into this slot.
            if ((int)GameMaster.GM.Save.Data.Quests[ID] == 0)
            {
                Meet();
                return;
            }

            
            // Events are checked before the fixed line, so a pending event always replaces it.
            if (EventCheck()) // EVENT
            {
                // A fresh roll is taken and Greeted is set even though FireEvent does not read
                // DICE. This means that in the SHOP branch, chats after an event skip Greet and
                // use this roll.
                DICE = Random.Range(0, 100);
                Greeted = true;
                FireEvent();
                return;
            }

            Chatter.Add(UI.CreateSpeech(ID, 0, "SOOO. . ." +
                                                   "*ANYTHING CATCHING YOUR EYE?" +
                                                   "*PERHAPS YOU ARE LOOKING FOR" +
                                                   "*SOMETHING MORE SPECIFIC, HM?", NameString, 6));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        else
        {
            // The SHOP branch repeats the meet and event steps so the quest progresses the same
            // way at either location.
            if ((int)GameMaster.GM.Save.Data.Quests[ID] == 0)
            {
                Meet();
                return;
            }

            if (EventCheck()) // EVENT
            {
                DICE = Random.Range(0, 100);
                Greeted = true;
                FireEvent();
                return;
            }

            // The first non-event chat on this instance rolls DICE and greets. Greet also calls
            // NormalLoop, so this one chat shows two lines.
            if (!Greeted)
            {
                DICE = Random.Range(0, 100);
                Greeted = true;
                Greet();
                return;
            }

            // Any later chat gets only the rotating line chosen by the stored DICE.
            NormalLoop();
        }
    }
    /// <summary>
    /// Appends one line picked by DICE and then starts the chat. 66–99 (34 values) gives the
    /// "catching your eye" line, and 33–65 (33 values) gives the Sparky line. For 0–32 the choice
    /// depends on coins. For example, DICE 10 with 41 coins gives the treasure line, while DICE 10
    /// with exactly 40 coins gives the go-earn-coins line, because the test is strictly greater
    /// than 40.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOOO. . ." +
                                                   "*ANYTHING CATCHING YOUR EYE?" +
                                                   "*PERHAPS YOU ARE LOOKING FOR" +
                                                   "*SOMETHING MORE SPECIFIC, HM?", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT SEEMS SPARKY IS QUITE" +
                                                   "*EXCITED TO SEE YOU." +
                                                   "*HAVE YOU BEEN SNEAKING HIM" +
                                                   "*TREATS AGAIN?", NameString, 6));
        }
        else if (GameMaster.GM.Save.Data.COINS > 40) 
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I KNOW I'M QUITE THE" +
                                                   "*TREASURE, BUT I'M NOT FOR SALE," +
                                                   "*NO MATTER THE WEIGHT IN COINS." +
                                                   "*MY WARES, HOWEVER, ARE" +
                                                   "*PRACTICALLY A STEAL AT" +
                                                   "*THESE PRICES.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO NEED TO BE WASTING TIME" +
                                                   "*HERE." +
                                                   "*GO OUT THERE AND GET SOME" +
                                                   "*COINS TO COME AND SPEND.", NameString, 6));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Uses the same DICE bands and the same coin threshold as NormalLoop, so a roll of 50 greets
    /// with the acrobat line and then rotates to the Sparky line. It calls NormalLoop last, and
    /// that call starts the chat.
    /// </summary>
    void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "QUITE A LOVELY DAY." +
                                                   "*THE PERFECT DAY FOR" +
                                                   "*SHOPPING, IN FACT.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "MY FAVORITE ACROBAT." +
                                                   "*WELCOME, WELCOME!", NameString, 6));
        }
        else if (GameMaster.GM.Save.Data.COINS > 40)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "IS THAT THE JINGLING OF A" +
                                                   "*HEAVY PURSE?" +
                                                   "*HELLO, HELLO AGAIN, BELLE." +
                                                   "*SUCH A JOY TO HAVE YOU BACK.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU FORGET YOUR COINPURSE?" +
                                                   "*I DIDN'T HEAR ANY COINS" +
                                                   "*JINGLING BEAUTIFULLY AS YOU" +
                                                   "*WALKED.", NameString, 6));
        }
        NormalLoop();
    }



    // LINES
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, IF IT ISN'T MY FAVORITE" +
                                                   "*ACROBAT." +
                                                   "*WELCOME, WELCOME!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "YOU KNOW YOU DON'T NEED TO" +
                                              "*DO THAT WITH ME, RIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T KNOW WHAT YOU MEAN!" +
                                               "*YOU CERTAINLY ARE MY FAVORITE" +
                                               "*ACROBAT AND A MOST TREASURED" +
                                               "*CUSTOMER, BELLE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "THAT FURNITURE YOU SOLD ME" +
                                              "*FELL APART IN A WEEK!" +
                                              "*I BOUGHT REPLACEMENTS AT A" +
                                              "*THIRD OF THE PRICE, ELINORE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO REFUNDS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "UGH!" +
                                              "*I KNOW!" +
                                              "*I'M JUST SAYING YOU DON'T" +
                                              "*NEED TO DO THE ACT WITH ME.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE A LOOK AT MY NEW WARES." +
                                               "*I'VE TURNED OVER A NEW LEAF," +
                                               "*HONEST!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SWINDLED COIN DOESN'T SHINE" +
                                               "*QUITE AS BRIGHT, YOU KNOW.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "UH HUH.", "BELLE", 8));

        // No question is attached, so this conversation just ends after its last line.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns the NPC toward the player. No lines are queued.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Returns true only when the platform is not DEMO, E_STATE is OPEN, and one of three
    /// conditions holds. The first is quest 17 at STAGE1 with DATING_ADVICE[2] uncollected. The
    /// second is quest 25 at STAGE5 with COLLECTION[21] uncollected. The third is this NPC's own
    /// quest at STAGE0 with LEVELS[14] complete, or at any of STAGE1 to STAGE6. These are the same
    /// conditions FireEvent acts on. If the two drift apart, Chat could send an empty Chatter list
    /// to the UI.
    /// </summary>
    public bool EventCheck()
    {
        // PAX_DEMO passes this test, but Chat returns before calling here on that platform.
        if(GameMaster.GM.DEPLOY_PLATFORM != GameMaster.PLATFORM.DEMO)
        {
            if (E_STATE == EVENT_STATUS.EVENTED)
                return false;

            // These two outside-quest checks come before this NPC's own stage, matching the
            // priority order in FireEvent.
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[2] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                return true;

            if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE5 && GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                return true;

            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    // At STAGE0, a level that is not yet complete reaches break and then the final
                    // return false.
                    if (GameMaster.GM.Save.Data.LEVELS[14].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
                        return true;
                    break;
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
                // QUESTCOMPLETE and any stage not listed end events permanently for this NPC.
                default:
                    return false;
            }
        }

        return false;
    }
    /// <summary>
    /// Runs the highest-priority due event and plays its dialogue. The priority is dating advice,
    /// then honey request, then this NPC's own quest stage. Each block sets EVENTED before its
    /// dialogue, and every later block re-checks for OPEN, so only the first match runs.
    /// </summary>
    void FireEvent()
    {
        // With the quest helper option on, the first child object is deactivated whenever an event
        // fires.
        if(GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }

        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[2] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Marking the advice collected makes the first condition in EventCheck false from now
            // on, even if E_STATE becomes OPEN again.
            GameMaster.GM.Save.Data.DATING_ADVICE[2] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }

        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE5 && GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            // COLLECTION[21] is not changed here. This event therefore stays due, and comes back
            // whenever E_STATE is OPEN, for as long as that entry remains uncollected.
            E_STATE = EVENT_STATUS.EVENTED;
            HONEY_REQUEST();
        }


        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Only STAGE0, STAGE4 and STAGE6 advance the quest here: STAGE0 to STAGE1, STAGE4 to
            // STAGE5, and STAGE6 to QUESTCOMPLETE. At STAGE1, STAGE2, STAGE3 and STAGE5 only a
            // reminder plays, and the stage is not advanced by this class.
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // The stage is written before SWORD_ORDER queues its lines, so the next event
                    // on this instance would be ORDER_REMINDER.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    SWORD_ORDER();
                    break;
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    ORDER_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    SWORD_WAITING();
                    break;
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    PICKUP_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // At STAGE4 the sword is handed over and the quest moves to STAGE5. Until that
                    // stage changes, later events play DELIVERY_REMINDER.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                    DELIVERY_REQUEST();
                    break;
                case SaveSystem.Quest.STAGE5:
                    E_STATE = EVENT_STATUS.EVENTED;
                    DELIVERY_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE6:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // After QUESTCOMPLETE, EventCheck's default case returns false, so no further
                    // events come from this quest.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                    GameMaster.GM.GrantAchievement(29);
                    THANKS();
                    break;
            }
        }
    }

    /// <summary>
    /// Clears Chatter itself because it is called directly rather than through Chat. It does not
    /// face the player and does not read or write quest state. Bonnie's lines use speaker 2.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        // The same game-mode test as in Chat picks a short exchange in arcade mode and a longer
        // story exchange otherwise.
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            Chatter.Add(UI.CreateSpeech(2, 0, "YOU GUNNA SELL ME LIVES OR" +
                                                  "*ANYTHING?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T HEAR ANY COINS" +
                                                   " ON YOU.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(2, 8, "OH." +
                                              "*RIGHT. . .", "BONNIE", 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(2, 0, "NICE DOG," +
                                              "*MERCHANT.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I TAKE IT YOU'VE BEEN BURNED" +
                                                   "*BY MERCHANTS BEFORE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(2, 8, "YOU'RE ALL THE SAME." +
                                              "*CHEATS AND SWINDLERS.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT A CHARITABLE PERSPECTIVE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(2, 7, "BUT AM I WRONG?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . ." +
                                               "*NO." +
                                               "*I WOULD AGREE." +
                                               "*THE BANK DIDN'T GET SO RICH" +
                                               "*WITHOUT REASON.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(2, 0, "YEAH." +
                                              "*BECAUSE OF PEOPLE LIKE YOU.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MAYBE ONE DAY I'LL MAKE UP" +
                                               "*FOR IT." +
                                               "*I DIDN'T LEAVE THE BANK ON" +
                                               "*A WHIM.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(2, 8, "WHATEVER, MERCHANT.", "BONNIE", 6));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }


    // EVENTFUL LINES
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "THIS ISN'T GOING TO GO" +
                                          "*ANYWHERE GOOD, BUT DO YOU" +
                                          "*HAVE ADVICE FOR A GUY" +
                                          "*LOOKING TO GET BACK INTO" +
                                          "*DATING?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "ADVICE IS 50 COINS PER" +
                                           "*SESSION.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "I'M NOT PAYING FOR YOUR" +
                                          "*OPINIONS, ELINORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SAGE COUNSEL COMES AT A COST." +
                                          "*I'M PROVIDING VALUABLE" +
                                          "*INFORMATION, AFTER ALL.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "LOOK, IT'S NOT FOR ME." +
                                          "*THINK OF IT AS CHARITY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 2, "YOU'LL FEEL A LITTLE LESS" +
                                          "*LIKE AN EEL WHEN YOU SLEEP" +
                                          "*TONIGHT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BUY HER A GIFT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FOR A SHORT TIME ONLY, I'LL" +
                                           "*OFFER FIVE PERCENT OFF ALL" +
                                           "*DATING GIFTS TO HELP OUR" +
                                           "*LOVESTRUCK PUPPY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WOAH," +
                                          "*SLOW DOWN ELINORE FIVE PERCENT?" +
                                          "*CAN YOU FINANCIALLY" +
                                          "*RECOVER?", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Sets Question to LEVEL so that Reply treats the player's answer as whether to travel to the
    /// honey location.
    /// </summary>
    void HONEY_REQUEST()
    {
        Question = NPC.QuestionState.LEVEL;

        Chatter.Add(UI.CreateSpeech(ID, 0, "AH, BELLE," +
                                           "*WELCOME BACK.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "ELINORE." +
                                          "*I HEAR YOU HAVE ACCESS TO" +
                                          "*'PERFECT' HONEY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH, YES!" +
                                           "*CLAIRE FINALLY COULDN'T RESIST" +
                                           "*AND SENT YOU TO DO THE DIRTY" +
                                           "*WORK, HM?" +
                                           "*LUCKY YOU.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "LUCKY ME INDEED." +
                                          "*HOW MUCH?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO CHARGE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "I THINK I MUST HAVE HIT MY" +
                                          "*HEAD." +
                                          "*WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO CHARGE." +
                                           "*IT'S FOR YANA'S BIRTHDAY" +
                                           "*CAKE, RIGHT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL TAKE YOU TO WHERE IT" +
                                           "*IS, BUT YOU'LL HAVE TO" +
                                           "*COLLECT IT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "THAT'S SURPRISINGLY KIND OF" +
                                          "*YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M NOT HEARTLESS," +
                                           "*JUST PROFIT DRIVEN." +
                                           "*READY TO GO?", NameString, 6));

        // The question text and its flag are stored on the UI before InitiateChat is called with
        // the INTERACT type. The UI then has them ready to show when the last line ends.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "FOLLOW ELINORE?";
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);

    }

    /// <summary>
    /// Plays when FireEvent moves the quest from STAGE0 to STAGE1. It only queues lines and starts
    /// a chat with no question.
    /// </summary>
    void SWORD_ORDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH, BELLE," +
                                           "*THERE YOU ARE." +
                                           "*FINALLY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "FINALLY?" +
                                          "*WHY WERE YOU WAITING FOR ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I NEED A BUSINESS PARTNER." +
                                           "*I'LL HANDLE THE EXPENSES AND" +
                                           "*FEES WHILE YOU HANDLE" +
                                           "*ACQUISITION.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "IS THIS LEGAL?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TECHNICALLY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT DO YOU WANT, ELINORE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU KNOW TRENTON, RIGHT?" +
                                           "*HE'S QUITE THE TALENTED" +
                                           "*BLACKSMITH, YOU SEE." +
                                           "*I HAVE A CUSTOMER LOOKING FOR" +
                                           "*A CUSTOM SWORD." +
                                           "*WOULD YOU MIND HANDLING THE" +
                                           "*ACQUISITION WHILE I TALLY UP ALL" +
                                           "*THE POSSIBLE FEES?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT'S IN IT FOR ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, OF COURSE AS MY BUSINESS" +
                                           "*PARTNER YOU WILL BE WELL" +
                                           "*COMPENSATED.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "RUN ALONG NOW! IF WE ARE" +
                                           "*QUICK, I CAN ADD A RUSH" +
                                           "*ORDER FEE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "IF YOU SAY SO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// STAGE1 reminder. It does not change quest state.
    /// </summary>
    void ORDER_REMINDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "TALK TO TRENTON YET?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOPE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ABOUT OUR RUSH ORDER" +
                                           "*FEES?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'M SURE YOU'RE CHARGING" +
                                          "*THE CLIENT PLENTY ALREADY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M CONCERNED MY BUSINESS" +
                                           "*PARTNER ISN'T INTERESTED IN" +
                                           "*MAXIMIZING INCOME.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// STAGE2 reminder. It does not change quest state.
    /// </summary>
    void SWORD_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK GETTING TRENTON TO" +
                                           "*MAKE THAT SWORD?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "HE'S WORKING ON IT." +
                                          "*HE SAID HE'D SEND A LETTER" +
                                          "*WHEN IT WAS READY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DO WISH HE COULD WORK" +
                                           "*FASTER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "YOU'RE THE ONE WHO TOLD ME" +
                                          "*TO MAKE AN ORDER WITH TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, DO TELL HIM TO HURRY UP" +
                                           "*PLEASE." +
                                           "*I DON'T WANT TO LOSE THE RUSH" +
                                           "*ORDER FEE.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// STAGE3 reminder. It does not change quest state.
    /// </summary>
    void PICKUP_REMINDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHERE IS TRENTON ON THAT" +
                                           "*CUSTOM SWORD ORDER?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "HE SENT A LETTER SAYING IT" +
                                          "*WAS READY." +
                                          "*I JUST NEED TO GO GET IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHY ARE YOU HERE?" +
                                           "*SHOULDN'T YOU BE GETTING IT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WE WOULDN'T WANT TO MAKE OUR" +
                                           "*VALUED CUSTOMER WAIT," +
                                           "*WOULD WE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "OH NO, CERTAINLY NOT.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// By the time this runs, FireEvent has already moved the quest from STAGE4 to STAGE5.
    /// </summary>
    void DELIVERY_REQUEST()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, WONDERFUL!" +
                                           "*MY, THIS BLADE TURNED OUT" +
                                           "*BETTER THAN EXPECTED.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I SHOULD CHARGE MORE FOR" +
                                           "*HIS WORK IN THE FUTURE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT, HERE'S YOUR SWORD." +
                                          "*PAY UP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PAY UP?" +
                                           "*DEAR AND VALUED PARTNER," +
                                           "*YOU WOULDN'T WANT TO LEAVE A" +
                                           "*JOB UNFINISHED, WOULD YOU?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT DO YOU WANT, ELINORE. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DELIVERY WAS INCLUDED IN OUR" +
                                           "*FEE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "DO IT YOURSELF.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MMM." +
                                           "*I CAN'T ABANDON THE SHOP." +
                                           "*WHAT IF I WERE TO MISS ANOTHER" +
                                           "*VALUED CUSTOMER?" +
                                           "*RUN ALONG." +
                                           "*I'LL HAVE YOUR REWARD READY" +
                                           "*BY THE TIME YOU ARE BACK.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "UH HUH." +
                                          "*WHO WAS IT FOR AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GENEVIVE, AT THE HEARTHINN.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// STAGE5 reminder. It does not change quest state.
    /// </summary>
    void DELIVERY_REMINDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU DELIVERED THE BLADE" +
                                           "*TO OUR VALUED CUSTOMER" +
                                           "*GENEVIVE YET?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOPE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I PROMISED A SWIFT DELIVERY." +
                                           "*IF YOU LET THE CUSTOMER DOWN" +
                                           "*IT MAY EFFECT YOUR" +
                                           "*COMPENSATION.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "YEAH, YEAH.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Marks COLLECTION[25] collected before queueing the closing lines. FireEvent has already set
    /// the quest to QUESTCOMPLETE and granted achievement 29.
    /// </summary>
    void THANKS()
    {
        GameMaster.GM.Save.Data.COLLECTION[25] = SaveSystem.COLLECTABLE.COLLECTED;

        Chatter.Add(UI.CreateSpeech(ID, 0, "GREAT WORK, PARTNER." +
                                           "*WE MADE A FORTUNE!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH YEAH?" +
                                          "*HOW MUCH IS MY CUT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, CONSIDERING FEES FOR LOST" +
                                           "*FEES I COULD APPLY FOR THE" +
                                           "*SALE, SALES TAX, HANDLING-", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "HANDLING?" +
                                          "*WHAT DID YOU HANDLE?" +
                                          "*I DID EVERYTHING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FOR HANDLING THE COINS" +
                                           "*OF COURSE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "SCALES HELP ME. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW, I WON'T FINE YOU TO" +
                                           "*RECOUP LOSSES." +
                                           "*I'M NOT HEARTLESS." +
                                           "*PERHAPS WE SHOULD JUST GO OUR" +
                                           "*SEPERATE WAYS?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "ELINORE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, FINE." +
                                           "*I'LL OFFER YOU FIFTY PERCENT" +
                                           "*OFF FOR LIFE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "SERIOUSLY?!" +
                                          "*ARE YOU FEELING OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S THE LEAST I CAN DO." +
                                           "*ALTHOUGH," +
                                           "*DUE TO RECENT INFLATION," +
                                           "*WHILE THE PRICES MAY" +
                                           "*APPEAR TO REMAIN THE SAME, I" +
                                           "*ASSURE YOU I WILL BE APPLYING" +
                                           "*YOUR DISCOUNT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, ". . ." +
                                          "*FORGET IT, ELINORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DO PASS ALONG MY COMPLIMENTS" +
                                           "*TO TRENTON!", NameString, 6));



        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter first because its reply dialogue is not started through Chat. Question is not
    /// reset here, so it stays LEVEL for any later answer on this instance.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Question == NPC.QuestionState.LEVEL)
        {
            if (Yes)
            {
                // The chat and the question are closed before ZoneLoad, so neither is still open
                // when zone 76 loads at Vector2.zero in the INGAME state.
                GameMaster.GM.UI.ChatOver();
                GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                GameMaster.GM.ZoneLoad(76, Vector2.zero, GameMaster.STATE.INGAME);
            }
            else
            {
                // Saying no leaves E_STATE as EVENTED and leaves COLLECTION[21] uncollected. The
                // honey request can therefore fire again once E_STATE is OPEN.
                Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, LET ME KNOW." +
                                                   "*THAT HONEY WON'T COLLECT" +
                                                   "*ITSELF.", NameString, 6));

                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            }
        }
        else
        {
            // Any question that is not LEVEL only sets a flag. Neither flag is cleared here, so
            // QuestionReset has to run before the next question, or both flags can end up true.
            if (Yes)
            {
                QYes = true;
            }
            else
            {
                QNo = true;
            }
        }
    }
    /// <summary>
    /// Called once from Awake, after all the cached components have been fetched.
    /// </summary>
    public void SpawnCheck()
    {

    }
}
