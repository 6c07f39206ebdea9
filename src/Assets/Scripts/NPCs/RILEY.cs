/*
 * Runs one RILEY character, placed either at a bridge or at a gate, and picks its dialogue from
 * save data each time the player talks to it. At the bridge, Chat walks a soul-collecting quest:
 * the first talk offers the quest through Meet, Reply records the answer, and later talks move the
 * quest up one stage when the soul count reaches the next threshold. At the gate, Chat runs a
 * separate ticket quest stored in NON_NPC_QUESTS[4]. SpawnCheck runs once in Awake and turns the
 * object off when its position and quest state say it should not appear. Every method that speaks
 * builds its lines in the shared Chatter list and then hands it to GameMaster.GM.UI.InitiateChat.
 */
using UnityEngine;
using System.Collections.Generic;

public class RILEY : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Indexes this character's own entry in the save's Quests array. It is also passed as the
    /// first CreateSpeech argument for every line this character says.
    /// </summary>
    private int ID = 26;
    private string NameString = "RILEY";

    /// <summary>
    /// Shared speech buffer. Chat, Reply and BONNIE_CHAT clear it first. Every other speaking
    /// method only appends to it, so it must be called after one of those has cleared it, or the
    /// player hears leftover lines.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    private int QID;
    private int DICE;
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

    /// <summary>
    /// Set to QUEST by Meet and QUEST_REASK so that Reply handles the answer as the quest offer
    /// rather than as a generic yes or no.
    /// </summary>
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;
    public enum STATUS { BRIDGE, GATE };
    /// <summary>
    /// Chooses between the bridge and gate behaviour in Chat and SpawnCheck. Because SpawnCheck
    /// runs in Awake, this must already hold its scene value at load time.
    /// </summary>
    public RILEY.STATUS POS_STATE;
    public enum EVENT_STATUS { OPEN, EVENTED };
    /// <summary>
    /// Guards FireEvent. EventCheck returns false while it is EVENTED, but FireEvent always sets it
    /// back to OPEN before returning, so one event can run on each talk.
    /// </summary>
    public RILEY.EVENT_STATUS E_STATE;

    void Awake()
    {
        // Awake reads GameMaster.GM.Save through SpawnCheck, so the GameMaster instance and its
        // save data must already exist when this object wakes.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // Runs after the components are cached, so an object that SpawnCheck deactivates still has
        // its references set.
        SpawnCheck();
    }
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Entry point for a talk. It clears the buffer, turns to face the player, then takes exactly
    /// one branch. That branch is the first offer, a stage event, the idle line at the bridge, or
    /// the ticket dialogue at the gate.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        switch(POS_STATE)
        {
            case STATUS.BRIDGE:
                // Before the quest is offered, every talk goes to Meet. Once Reply moves the quest
                // off INACTIVE, this branch is no longer taken.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                    return;
                }

                // Stage events come before idle chatter. Example: at STAGE3 with 9 souls,
                // EventCheck is true, so FireEvent advances to STAGE4 and NormalLoop is skipped on
                // this talk.
                if (EventCheck())
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                    FireEvent();
                    return;
                }
                
                if (Greeted == false) //makes sure that this is dialogue only when he says hello for the first time
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                }

                // Reached when no event is due, including any quest stage EventCheck has no case
                // for, such as STAGE6.
                NormalLoop();
                return;
            case STATUS.GATE:
                // The gate has its own progress value, separate from Quests[ID]. This switch reads
                // it, and two of its cases write it.
                switch(GameMaster.GM.Save.Data.NON_NPC_QUESTS[4])
                {
                    case SaveSystem.Quest.INACTIVE:
                        // Moving to STAGE0 first means this introduction plays only once. The same
                        // talk also marks one entry in TICKETS as collected, so TICKET_COUNT
                        // starts at least at 1.
                        GameMaster.GM.Save.Data.NON_NPC_QUESTS[4] = SaveSystem.Quest.STAGE0;
                        GameMaster.GM.Save.Data.TICKETS[12] = SaveSystem.COLLECTABLE.COLLECTED;
                        Chatter.Add(UI.CreateSpeech(1, 8, "RILEY?" + '*' + "WHAT ARE YOU DOING HERE?", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL," + '*' + "WELL," + '*' + "WELL," + '*' + "LOOK WHO IT IS!" + '*' + "IF IT AIN\'T MY FAVORITE" + '*' + "UNGIFTED." + '*' + "GOOD TO LAY EYES ON YA.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "CHECK IT OUT!" + '*' + "ONE LINK LEFT." + '*' + "LOOKS LIKE I OWE YA ONE." + '*' + "SO WHY NOT A FREEBIE?", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT IS THIS," + '*' + "A TICKET?", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH?" + '*' + "CAN'T JUST BE LETTIN' FOLKS" + '*' + "IN THE BIG TOP FOR FREE.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DIDN'T WANT IT THAT" + '*' + "EASY DID YA?", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(1, 8, "YOU JUST MADE IT PRETTY" + '*' + "EASY GIVING ME THE" + '*' + "TICKET.", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "OH THE REST ARE ALL" + '*' + "SCATTERED." + '*' + "SHE PUT A LOTTA WORK" + '*' + "INTO IT." + '*' + "YOU BEST APPRECIATE IT.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(1, 5, "SHE?", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "OH YEAH!" + '*' + "YOUR BIGGEST FAN." + '*' + "SHE\'S WAITIN\' FOR YA IN" + '*' + "THE BIG TOP.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(1, 7, "HOW MANY?", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "THIRTEEN TOTAL." + '*' + "LUCKY NUMBER HUH?" + '*' + "GOOD LUCK," + '*' + "UNGIFTED.", NameString, 6));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case SaveSystem.Quest.STAGE0:
                        // Counts every COLLECTED entry in TICKETS. Example: with 12 collected the
                        // else branch runs; with 13 or more the gate quest moves to STAGE1 and the
                        // finishing lines play.
                        if (TICKET_COUNT() >= 13)
                        {
                            GameMaster.GM.Save.Data.NON_NPC_QUESTS[4] = SaveSystem.Quest.STAGE1;
                            Chatter.Add(UI.CreateSpeech(1, 8, "I FINALLY HAVE THEM ALL.", "BELLE", 8));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL," + '*' + "WELL," + '*' + "WELL." + '*' + "LOOK AT YOU UNGIFTED." + '*' + "YOU JUST KEEP ON SURPRISIN\' ME.", NameString, 6));
                            Chatter.Add(UI.CreateSpeech(1, 5, "GUNNA LET ME THROUGH THE" + '*' + "GATE NOW?", "BELLE", 8));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "HECK YEA." + '*' + "BEEN DYIN\' TO LET YA THROUGH." + '*' + "NOW WE CAN START THE SHOW.", NameString, 6));
                            Chatter.Add(UI.CreateSpeech(1, 7, "SO WHO'S THIS FAN?", "BELLE", 8));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU GO THROUGH ALL THIS" + '*' + "AN EXPECT ME TO SPOIL THE" + '*' + "SURPRISE NOW?", NameString, 6));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "NOT A CHANCE.", NameString, 6));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "ENJOY THE SHOW.", NameString, 6));
                        }
                        else
                        {
                            Chatter.Add(UI.CreateSpeech(ID, 0, "HOWDY." + '*' + "HOW GOES GATHERIN\' UP THOSE" + '*' + "TICKETS?", NameString, 6));
                            // Calls TICKET_COUNT again to print the live count. For example, 5
                            // collected produces "ONLY HAVE 5 AT THE MOMENT."
                            Chatter.Add(UI.CreateSpeech(1, 8, "ONLY HAVE " + TICKET_COUNT() + " AT THE MOMENT.", "BELLE", 8));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YOU BETTER GET A" + '*' + "HUSTLE ON OR THE SHOW\'LL GO ON" + '*' + "WITHOUT YA.", NameString, 6));
                            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS IT ANYWAY?", "BELLE", 8));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "I AIN\'T ABOUT TO SPOIL THE" + '*' + "SECRET!" + '*' + "GUNNA BE HECK OF A DEAL" + '*' + "THOUGH." + '*' + "YA CAN COUNT ON THAT.", NameString, 6));
                            Chatter.Add(UI.CreateSpeech(1, 7, "ALRIGHT." + '*' + "I'LL GO GET THE REST.", "BELLE", 8));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "BEST\'A LUCK!", NameString, 6));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M LOOKIN\' FORWARD TO IT.", NameString, 6));
                        }
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case SaveSystem.Quest.STAGE1:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "THE HECK ARE YA STILL DOIN\'" + '*' + "OUT HERE?" + '*' + "YOU\'RE GUNNA MISS THE" + '*' + "SHOW.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(1, 8, "SHOULDN'T YOU BE GETTING" + '*' + "RID OF THAT LAST LINK?", "BELLE", 8));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "HECK YEAH I SHOULD." + '*' + "BUT THE DEAD CAN WAIT.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WOULDN\'T MISS THIS SHOW" + '*' + "FOR NOTHIN\'.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(1, 7, "IF YOU SAY SO.", "BELLE", 8));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    // LOCKED starts no chat at all. Any gate value not listed here does the same,
                    // because the switch has no default case.
                    case SaveSystem.Quest.LOCKED:
                        break;
                }
            // Always leaves Chat after the gate switch, whichever case ran.
            return;
        }
    }
    /// <summary>
    /// Idle line for the bridge when no event is due. It relies on Chat having cleared Chatter.
    /// </summary>
    public void NormalLoop()
    {
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE6)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS JOB\'S SURE BEEN LIKE A" + '*' + "LONG NIGHT." + '*' + "AFTER THIS ONLY TWO MORE LINKS" + '*' + "IN MY CHAINS." + '*' + "ARE YOU LOOKIN\' FORWARD TO THE" + '*' + "DAWN?", NameString, 6));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
        else if(GameMaster.GM.Save.SOUL_COUNT() > 0)
        {
            // Builds the remaining count as 20 minus the current soul count. Example: 7 souls
            // gives "13 MORE". This matches the 20-soul threshold that EventCheck uses at STAGE5.
            Chatter.Add(UI.CreateSpeech(ID, 0, "NICE WORK SO FAR." + '*' + "THERE\'S ARE ONLY " + (20 - GameMaster.GM.Save.SOUL_COUNT()) +  " MORE" + '*' + "TO COLLECT. *KEEP ON ROLLIN\'!" + '*' + "WE WOULDN\'T WANT ANYONE TO" + '*' + "GET HAUNTED AFTER ALL.", NameString, 6));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE SOULS ARE PROBABLY" + '*' + "TUCKED AWAY IN ALL SORTS OF" + '*' + "ODD PLACES." + '*' + "HOPE YOU GOT A SHARP EYE.", NameString, 6));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }

    }
    void Greet()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL?" + '*' + "GET ON AND GO SNAG SOME" + '*' + "SOULS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE TOO LONG AND THEY\'LL" + '*' + "HAUNT SOMETHIN\'.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Queues the yes/no prompt in the UI before starting the chat, and opens it with
    /// QuestionType.INTERACT. The player's choice then comes back through Reply with Question
    /// already set to QUEST.
    /// </summary>
    public void Meet()//QUEST GIVER
    {
        Question = NPC.QuestionState.QUEST;
        // These two UI fields must be set before InitiateChat so the prompt text is ready when the
        // dialogue reaches the question.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "HELP WITH LOST" + '*' + "SOULS?";

        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU\'RE THAT UNGIFTED I KEEP*HEARIN\' ABOUT AIN\'TCHA?" +
                        '*' + "BELLE RIGHT?" +
                        '*' + "RILEY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANYWAYS," + '*' + "THERE\'S SOME PARTICULARLY" + '*' + "PESKY WAYWARD SOULS I CAN\'T" + '*' + "QUITE GET MY HANDS ON," + '*' + "BUT I FIGURE WITH ALL YOUR" + '*' + "TALENTS YOU\'LL HAVE NO" + '*' + "PROBLEM." + '*' + "WADDAYA SAY?", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// Decides whether Chat should call FireEvent. The thresholds here must stay equal to the ones
    /// in SOUL_TALK. Otherwise this could return true while SOUL_TALK adds no lines, and the talk
    /// would start no chat.
    /// </summary>
    public bool EventCheck()
    {
        if(E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        // This check is made before this character's own quest stage. While Quests[17] is STAGE1
        // and DATING_ADVICE[12] is still 0, an event is due whatever the soul count.
        if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && (GameMaster.GM.Save.Data.DATING_ADVICE[12] == 0))
        {
            return true;
        }
        // Each stage has a minimum soul count: STAGE2 needs 1, STAGE3 needs 7, STAGE4 needs 13 and
        // STAGE5 needs 20. STAGE0 is always due so the offer can be repeated.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE2:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 1)
                {
                    return true;
                }
                break;
            case SaveSystem.Quest.STAGE3:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 7)
                {
                    return true;
                }
                break;
            case SaveSystem.Quest.STAGE4:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 13)
                {
                    return true;
                }
                break;
            case SaveSystem.Quest.STAGE5:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 20)
                {
                    return true;
                }
                break;
        }
        return false;
    }
    /// <summary>
    /// Runs one event per call. Either it plays the one-time DATING_ADVICE scene, or it hands
    /// control to SOUL_TALK, which advances at most one quest stage.
    /// </summary>
    void FireEvent()
    {
        if(GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            // Hides the first child when the quest-helper option is on. GetChild(0) requires this
            // object to have at least one child.
            transform.GetChild(0).gameObject.SetActive(false);
        }
        // DATING_ADVICE[12] is marked COLLECTED before the scene plays, so the next qualifying
        // talk falls through to SOUL_TALK instead of repeating it.
        if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
        {
            if(GameMaster.GM.Save.Data.DATING_ADVICE[12] == 0)
            {
                if(E_STATE == EVENT_STATUS.OPEN)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[12] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
            }
            else
            {
                if (E_STATE == EVENT_STATUS.OPEN)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    SOUL_TALK();
                }
            }
        }
        else 
        {
            if (E_STATE == EVENT_STATUS.OPEN)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                SOUL_TALK();
            }
        }
        // Resetting to OPEN here lets the next Chat fire another event, so several stages can be
        // advanced on consecutive talks.
        E_STATE = EVENT_STATUS.OPEN;
    }
    /// <summary>
    /// Advances the quest by one stage and plays the matching scene. Each save write comes before
    /// its chat is built. Example: at STAGE2 with 20 souls, four separate talks are needed to reach
    /// STAGE6, one stage per talk.
    /// </summary>
    void SOUL_TALK()
    {
        // Stages not listed here, and stages whose threshold is not met, add nothing and start no
        // chat.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                QUEST_REASK();
                break;
            case SaveSystem.Quest.STAGE2:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 1)
                {
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    SOUL_1();
                }
                break;
            case SaveSystem.Quest.STAGE3:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 7)
                {
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                    SOUL_2();
                }
                break;
            case SaveSystem.Quest.STAGE4:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 13)
                {
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                    SOUL_3();
                }
                break;
            case SaveSystem.Quest.STAGE5:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 20)
                {
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;
                SOULS_COMPLETE();
            }
            break;
        }
    }
    /// <summary>
    /// Appends the one-time scene and starts it. Chatter was cleared earlier by Chat.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY, RILEY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOWDY." + '*' + "GOT SOME MORE SOULS?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO," + '*' + "ACTUALLY WANTED YOUR OPINION" + '*' + "ON SOMETHING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT\'CHA NEED?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ADVICE WOULD YOU GIVE A" + '*' + "GUY WHO WANTS TO START DATING" + '*' + "AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DON\'T COME CRAWLIN\' \'ROUND" + '*' + "ASKIN\' FOR ADVICE." + '*' + "TRY, FAIL, AND LEARN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GONNA FAIL ANYWAYS," + '*' + "MAY AS WELL NOT WASTE OTHER" + '*' + "FOLK\'S TIME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "THAT\'S HORRIBLE TO SAY!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BUT IT AIN\'T A LIE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void SOUL_1()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "GOLLY, YA SURE ARE A LOT" + '*' + "TOUGHER THAN YA LOOK.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AFTER I GET ALL THESE BACK TO" + '*' + "THE GRAVE, WE SHOULD SPAR" + '*' + "SOMETIME." + '*' + "YA MIGHT BE GOOD PRACTICE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "OH, I'M NOT SO SURE ABOUT THAT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EVER LEFT THIS ISLE?" + '*' + "SHOULD COME VISIT ME AT THE" + '*' + "GRAVE ONE DAY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DON\'T WORRY," + '*' + "I WON\'T LET THEM PIPERS GETCHA.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "PIPERS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "POSSESSED SCARECROWS WITH FLUTES" + '*' + "JUST ABOUT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WE USE\'EM TO GUIDE SOULS BACK" + '*' + "TO THE GRAVE THAT MIGHT TRY\'N" + '*' + "WANDER OUT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "HONESTLY, THE MORE I HEAR" + '*' + "ABOUT THE GRAVE THE LESS" + '*' + "INTERESTED I AM IN GOING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SUPPOSE THAT MAKES SENSE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MOST PEOPLE AVOID US," + '*' + "YA KNOW." + '*' + "AS IF WE\'RE COLLECTIN\' THE" + '*' + "SOULS OF THE LIVIN\'. . ." + '*' + "I DIDN\'T PICK THIS LIFE, IT\'S" + '*' + "PUNISHMENT." + '*' + "BUT THAT\'S ALRIGHT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WITHOUT OUR WORK THIS WORLD\'D BE" + '*' + "A HAUNTED WASTELAND." + '*' + "\'STEAD WE MAKE THE GRAVE" + '*' + "HAUNTED.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT\'S A WASTELAND, THEY SAY," + '*' + "\'CAUSE OF THE WAR" + '*' + "OF SCALES." + '*' + "ONCE THE REALM OF COLORGRAVE." + '*' + "AIN\'T THAT EERIE?" + '*' + "GOOD THING SHE\'S DEAD OR I\'D" + '*' + "BE WORRIED ABOUT ALL THE" + '*' + "SOULS WE GOT COLLECTED THERE.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void SOUL_2()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "\'YER A REAL RIOT," + '*' + "YA KNOW THAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MOST UNGIFTED ROLL ON OVER AND" + '*' + "GIVE UP," + '*' + "BUT HERE YA ARE DOING WHAT" + '*' + "OTHERS CAN\'T." + '*' + "WILL AND DETERMINATION AIN\'T" + '*' + "NOTHIN\' TO SNEEZE AT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "I JUST DO WHAT I CAN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YA FOUGHT GRAVEN, RIGHT?" + '*' + "GOLLY, FOR SO LONG I THOUGHT" + '*' + "THEY WERE JUST A MADE UP" + '*' + "STORY." + '*' + "YA DON\'T THINK COLORGRAVE IS" + '*' + "ALIVE TOO, RIGHT?" + '*' + "THAT SURE WOULD BE A HOOT," + '*' + "SPICE THINGS UP REAL QUICK." + '*' + "FINDIN\' FIGHTS WOULD BECOME SO" + '*' + "EASY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "HOW CAN YOU SAY THAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THING\'S ROUND HERE ARE SO" + '*' + "BORIN\', AFTER ALL." + '*' + "TRIED SPARRIN\' WITH THEM" + '*' + "KNIGHTS IN GREVENFEL." + '*' + "SO DISAPPOINTIN\'." + '*' + "COAL WEREN\'T THERE NEITHER." + '*' + "IS IT SO MUCH TO ASK FOR A" + '*' + "DECENT FIGHT?" + '*' + "IT\'S BEEN AGES.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SPEAKIN\' OF A DECENT FIGHT," + '*' + "DID\'YA HEAR?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WORD IS THE FIRST AND SIXTH" + '*' + "SEAT ARE HUNTING THAT HEARTHEN" + '*' + "GIRL.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I\'D LOVE TO BE HER RIGHT NOW." + '*' + "SOUNDS REAL EXCITIN\'.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "BONNIE. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE, HUH?" + '*' + "I\'LL HAF\'TA COMMIT THAT NAME" + '*' + "TO MEMORY.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void SOUL_3()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "EVER THOUGHT ABOUT BEING A" + '*' + "TITLED?" + '*' + "I WANT TO BE ONE YA KNOW." + '*' + "CHALLENGED THE FOURTH SEAT. . ." + '*' + "CONFIDENCE IS IMPORTANT, BUT" + '*' + "YA GOTTA TEMPER IT WITH" + '*' + "HUMILITY, OTHERWISE IT AIN\'T" + '*' + "NOTHIN\' BUT EMPTY PRIDE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "I'M NOT REALLY SURE WHAT I" + '*' + "WANT TO DO, HONESTLY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU\'VE GOT THE CHANCE TO CHOOSE." + '*' + "DON\'T WASTE IT." + '*' + "SEE THESE CHAINS?" + '*' + "A SYMBOL OF SERVICE." + '*' + "WHEN THE LAST LINK FALLS" + '*' + "AWAY I DON\'T HAVE TO COLLECT" + '*' + "SOULS NO MORE." + '*' + ". . ." + '*' + "\'LESS OF COURSE I CAN BEAT" + '*' + "HER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "AT LEAST IT LOOKS LIKE YOU" + '*' + "ARE ALMOST DONE, RIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA. . ." + '*' + "YEAH." + '*' + "SOONER OR LATER." + '*' + ". . ." + '*' + "YOU EVER GET THE FEELING THAT" + '*' + "ALL THIS IS WRONG?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU\'D THINK I\'D BE USED TO IT" + '*' + "BY NOW BUT SOMETHING ABOUT" + '*' + "IT. . ." + '*' + "JUST SEEMS UNNATURAL." + '*' + "THE SCALES, THE TITLED AND" + '*' + "THE GRAVE. . ." + '*' + "FEELS LIKE THERE\'S SOMETHING" + '*' + "I DON\'T UNDERSTAND.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW, AFTER YOU, I GOT ANOTHER" + '*' + "THING I CAN\'T QUITE WRAP MY" + '*' + "HEAD AROUND." + '*' + "THAT BELL OF YOURS. . ." + '*' + "IN ALL MY TRAVELS I\'VE NEVER" + '*' + "SEEN ANYTHING LIKE IT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I\'VE HEARD RUMORS OF LIVING" + '*' + "OBJECTS THOUGH. . .", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "HE\'S AS MUCH A MYSTERY TO ME" + '*' + "AS HE IS TO YOU I\'M SURE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MHMM. . ." + '*' + "WELL GOOD LUCK GETTIN\' THE" + '*' + "REST\'A THEM SOULS.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Plays after the quest has been set to STAGE6. From then on Chat on the bridge shows the
    /// STAGE6 line in NormalLoop, and the next SpawnCheck hides the bridge instance.
    /// </summary>
    void SOULS_COMPLETE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "LEAST IT WON\'T BE TOO LONG" + '*' + "A TRIP. THE STRAIGHT\'S PRETTY" + '*' + "CALM EVEN THOUGH THE REST OF" + '*' + "THE SEAS BEEN SO WILD LATELY." + '*' + "THOSE MOURNLEN NEED TO HURRY" + '*' + "UP AND FIX WHATEVER IS" + '*' + "GOIN\' ON.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I\'M SURE SOULS ARE PILIN\'" + '*' + "UP ALL OVER THE PLACE SINCE" + '*' + "MOST OF US CAN\'T GET BACK TO" + '*' + "THE GRAVE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HAPPY TO HELP!" + '*' + "HAVE A SAFE TRIP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YA WEREN\'T EXPECTIN\' ANYTHIN\'" + '*' + "WERE YA? GATHERIN\' WAYWARD" + '*' + "SOULS IS ITS OWN REWARD.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "RIGHT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "OH NO OF COURSE NOT!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA I\'M JUST KIDDIN\'. I\'LL" + '*' + "MAIL YA SOMETHIN\' LATER. TRY" + '*' + "NOT TO MISS ME.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// A standalone scene: it clears Chatter itself and reads or writes no save data, so it does
    /// not depend on Chat having run first.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOWDY GRAVEROBBER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "GUNNA TRY AND TAKE IT BACK," + '*' + "REAPER?" + '*' + "I DON\'T PLAY NICE.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "NOW DON\'T YOU THREATEN ME" + '*' + "WITH A GOOD TIME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 4, "YOU." + '*' + "WHAT\'S WRONG WITH YOU?" + '*' + "YOU SOUND LIKE A NIGHTMARE.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AW!" + '*' + "AIN\'T YOU SWEET." + '*' + "I\'M \'BOUT TO BLUSH. ", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I\'LL CATCH YOU ANOTHER DAY" + '*' + "LITTLE BUNNY.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Repeats the quest offer after an earlier refusal. It sets up the same UI prompt and Question
    /// state as Meet, so Reply again treats the answer as the quest decision.
    /// </summary>
    void QUEST_REASK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "READY TO HELP OUT AND GET" + '*' + "THEM SOULS?" + '*' + "WADDA\'YA SAY?", NameString, 6));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "HELP WITH LOST" + '*' + "SOULS?";
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    // Comes from dialogue menu from player interaction.
    public void Reply(bool Yes)
    {
        // Clears the buffer because Reply is called from the dialogue menu, not through Chat.
        Chatter.Clear();
        if (Question == NPC.QuestionState.QUEST)//quest giver
        {
            // Only INACTIVE and STAGE0 are handled. For any other quest stage no lines are added
            // and no chat starts.
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.INACTIVE:
                    if (Yes)
                    {
                        Chatter.Add(UI.CreateSpeech(ID, 0, "KNEW I COULD COUNT ON YA." + '*' + "HERE.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WITH THIS YOU\'LL BE ABLE" + '*' + "TO SEE WAYWARD SPIRITS AND" + '*' + "COLLECT\'EM." + '*' + "BETTER HURRY.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WOULDN\'T WANT SOMEONE TO" + '*' + "GET HAUNTED.", NameString, 6));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        // Acceptance marks COLLECTION[17], sets the quest to STAGE2, plays a
                        // jingle and gives ITEMS[17]. After that, souls count toward the 1-soul
                        // event that EventCheck checks at STAGE2.
                        GameMaster.GM.Save.Data.COLLECTION[17] = SaveSystem.COLLECTABLE.COLLECTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                        GameMaster.GM.BGM.PlayJingle(45);
                        GameMaster.GM.PC.ITEM_GET(GameMaster.GM.UI.ITEMS[17]);
                    }
                    else
                    {
                        // Refusing the first offer moves the quest to STAGE0. From then on
                        // EventCheck is always true for STAGE0, and each talk re-asks through
                        // FireEvent, SOUL_TALK and QUEST_REASK.
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
                        Chatter.Add(UI.CreateSpeech(ID, 0, "AH?" + '*' + "YA SERIOUS?", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, I\'LL BE HERE WHEN YOU\'RE" + '*' + "READY TO HELP OUT.", NameString, 6));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
                case SaveSystem.Quest.STAGE0:
                    if (Yes)
                    {
                        Chatter.Add(UI.CreateSpeech(ID, 0, "GLAD YA CHANGED YOUR TUNE.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "KNEW I COULD COUNT ON YA." + '*' + "HERE.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WITH THIS YOU\'LL BE ABLE" + '*' + "TO SEE WAYWARD SPIRITS AND" + '*' + "COLLECT\'EM." + '*' + "BETTER HURRY.", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WOULDN\'T WANT SOMEONE TO" + '*' + "GET HAUNTED.", NameString, 6));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        GameMaster.GM.Save.Data.COLLECTION[17] = SaveSystem.COLLECTABLE.COLLECTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                        GameMaster.GM.BGM.PlayJingle(45);
                        GameMaster.GM.PC.ITEM_GET(GameMaster.GM.UI.ITEMS[17]);
                    }
                    else
                    {
                        Chatter.Add(UI.CreateSpeech(ID, 0, "AH?" + '*' + "YA SERIOUS?", NameString, 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, I\'LL BE HERE WHEN YOU\'RE" + '*' + "READY TO HELP OUT.", NameString, 6));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    }
                    break;
            }
        }
        else
        {
            // For questions that are not the quest offer, the answer is only recorded in QYes or
            // QNo. QuestionReset clears both.
            if (Yes) { QYes = true; } else { QNo = true; }
        }
    }
    /// <summary>
    /// Returns how many TICKETS entries are COLLECTED. It scans the whole array on every call, and
    /// an array with no collected entries gives 0.
    /// </summary>
    int TICKET_COUNT()
    {
        int COUNT = 0;
        foreach(SaveSystem.COLLECTABLE COL in GameMaster.GM.Save.Data.TICKETS)
        {
            if(COL == SaveSystem.COLLECTABLE.COLLECTED)
            {
                COUNT++;
            }
        }
        return COUNT;
    }
    /// <summary>
    /// Decides once, at Awake, whether this instance appears. Any quest change made later in the
    /// scene does not hide it until the next load.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            case STATUS.BRIDGE:
                // The bridge instance stays hidden while Quests[2] is LOCKED, before its own quest
                // stage is even checked.
                if(GameMaster.GM.Save.Data.Quests[2] == SaveSystem.Quest.LOCKED)
                {
                    gameObject.SetActive(false);
                    return;
                }
                // After the souls are done, at STAGE6 or QUESTCOMPLETE, the bridge instance is
                // hidden. Any other stage leaves it active.
                switch(GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.STAGE6:
                        gameObject.SetActive(false);
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        gameObject.SetActive(false);
                        break;
                }
                break;
            case STATUS.GATE:
                // The gate instance appears only after this character's own quest is
                // QUESTCOMPLETE, and only while the gate quest is INACTIVE or STAGE0. Example: at
                // STAGE1 it is active for the rest of the scene where STAGE1 was set, then hidden
                // on the next load.
                if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
                {
                    switch(GameMaster.GM.Save.Data.NON_NPC_QUESTS[4])
                    {
                        case SaveSystem.Quest.INACTIVE:
                            break;
                        case SaveSystem.Quest.STAGE0:
                            break;
                        default:
                            gameObject.SetActive(false);
                            break;
                    }
                }
                else
                {
                    // Any own-quest stage other than QUESTCOMPLETE hides the gate instance,
                    // whatever the gate quest's value.
                    gameObject.SetActive(false);
                }
                break;
        }
    }
}
