/*
 * Drives one NPC's conversations. Each player interaction enters Chat, which fills a list of
 * speech lines and hands it to the game UI as one chat. The lines chosen depend on saved quest
 * stages in GameMaster.GM.Save.Data.Quests, on two random rolls taken when a greeting or event
 * starts, and on a per-instance flag recording whether a greeting has played. Quest-driven scenes
 * go through EventCheck and then FireEvent, and some of them move quest stages forward. The flower
 * scene ends with a yes/no question, and the answer comes back through Reply.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects Interactable, Animator and NPC components on the same GameObject: Awake fetches them
/// with GetComponent, and Chat calls NPCSettings.FacePlayer without a null check.
/// </summary>
public class BARAX : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;

    /// <summary>
    /// A roll in 0..99 set when a greeting or event starts. Greet and NormalLoop split it at 66 and
    /// 33 into three branches. ADVICE_COUNT also uses it as its counter and overwrites the roll.
    /// </summary>
    int DICE;

    //Should be waiting for next progress
    bool Greeted;
    bool GenericSaid;

    bool Evented;

    //Animators
    Animator Anim;
    Animator EmoteAnim;

    //Question/Answer system
    NPC.QuestionState Question;
    /// <summary>
    /// Record a yes/no answer that arrives through Reply while no flower question is pending.
    /// </summary>
    bool QYes;
    bool QNo;

    /// <summary>
    /// Indexes this NPC's own entry in the save's Quests array. It is also the first argument to
    /// UI.CreateSpeech for this NPC's lines, while the other speakers' lines pass 1 or 2 there.
    /// </summary>
    int ID = 17;
    string NameString = "BARAX";

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so this lands in 0..8, one value
    /// for each of the nine jokes in JOKES.
    /// </summary>
    int JOKE_DICE;

    /// <summary>
    /// Guard used by FireEvent. It sets EVENTED as soon as one scene is chosen so the later
    /// branches in the same call are skipped, then puts it back to OPEN at the end.
    /// </summary>
    public enum EVENT_STATUS
    {
        OPEN,     //Ready to go
        EVENTED,      //Currently doing something
    };

    private enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special,
    };

    /// <summary>
    /// EventCheck reports no event while this is EVENTED. NormalLoop and FireEvent both reset it to
    /// OPEN.
    /// </summary>
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// Unity calls Awake when the object is created, so the components are cached before any Chat
    /// call uses NPCSettings.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }

    /// <summary>
    /// Clears both answer flags, so a later Reply starts with neither answer set.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Single list shared by every scene method. Only the entry points (Chat, BONNIE_CHAT, Reply)
    /// clear it, and the scene methods only append. Calling a scene method directly without
    /// clearing first would add onto the previous conversation.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    /// <summary>
    /// Entry point for a player interaction, and the order of checks matters. The first meeting
    /// wins over everything, then a due quest event, then a one-time greeting, then small talk.
    /// Both rolls are taken only on the event and greeting paths, so the NormalLoop path reuses
    /// whatever DICE last held.
    /// </summary>
    public void Chat()
    {
        // Needed because every scene method below only appends to the list.
        Chatter.Clear();
        NPCSettings.FacePlayer();

        //If haven't met Bar, force it
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            // Meet sets this quest to STAGE0, so the next Chat skips this branch and can reach
            // EventCheck's stage switch.
            Meet();
            return;
        }
        // Example: with quest 8 at STAGE2 and this NPC's quest at STAGE0, EventCheck returns true
        // and FireEvent plays DATING_HELP.
        if (EventCheck())
        {
            JOKE_DICE = Random.Range(0, 9);
            DICE = Random.Range(0, 100);
            // Greeted is never cleared in this class. Setting it on the event path as well as the
            // greeting path sends every later Chat on this instance to NormalLoop unless an event
            // is due.
            Greeted = true;
            FireEvent();
        }
        else if(!Greeted)
        {
            JOKE_DICE = Random.Range(0, 9);
            DICE = Random.Range(0, 100);
            Greeted = true;
            Greet();
        }
        else
            NormalLoop();
    }

    /// <summary>
    /// Appends a four- or five-line joke chosen by JOKE_DICE and starts the chat itself. It is
    /// reached from Greet and NormalLoop only on the low DICE band, and only once this NPC's quest
    /// is QUESTCOMPLETE. A JOKE_DICE outside 0..8 appends nothing.
    /// </summary>
    void JOKES()
    {
        if (JOKE_DICE == 0)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DO THE SOULS IN THE*" +
                                                    "GRAVE DO WHEN THEY LOSE*" +
                                                    "SOMETHING?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 7, "NOT ANOTHER JOKE, BARAX.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THEY GO ON A SCAVENGER HAUNT.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "OK THAT ONES NOT BAD.", "BELLE", 8));
        }
        else if(JOKE_DICE == 1)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY WASN'T THE FARMER NICE TO*" +
                                                    "HIS COWS?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 7, ". . . WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE DIDN'T WANT SPOILED MILK.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S TERRIBLE.", "BELLE", 8));
        }
        else if (JOKE_DICE == 2)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY AREN'T KNIGHTS ASSIGNED*" +
                                                    "SHIFTS BASED ON TIME?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH DEAR.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "'CAUSE THE NIGHT KNIGHTS KEPT*" +
                                                    "FALLING ASLEEP.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "UGH.", "BELLE", 8));
        }
        else if (JOKE_DICE == 3)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'D THE WOODCUTTER KNOW*" +
                                                    "EXACTLY HOW MANY TREES HE'D*" +
                                                    "CUT?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 7, "HE CAN COUNT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE KEPT LOGS.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH GOSH.", "BELLE", 8));
        }
        else if (JOKE_DICE == 4)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DO MAGES NEED TO GO TO*" +
                                                    "SCHOOL?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 7, "TO USE MAGIC PROPERLY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO THEY CAN LEARN HOW TO*" +
                                                    "SPELL!", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "BARAX, PLEASE.", "BELLE", 8));
        }
        else if (JOKE_DICE == 5)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO, THE OTHER DAY, I WAS ON*" +
                                                    "DUTY AND THESE TWO GUYS WALKED*" +
                                                    "INTO A BAR.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 7, ". . .*AND?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "THEY WERE BOTH OK, JUST MINOR*" +
                                                    "HEAD INJURIES.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 7, "IS THIS A JOKE OR A STORY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, ". . .*OH! THAT COULD BE A GOOD JOKE*" +
                                                    "HUH?", NameString, 1));
        }
        else if(JOKE_DICE == 6)
        {
            Chatter.Add(UI.CreateSpeech(ID, 3, "I GOT KICKED OUT OF THE*" +
                                                    "HEARTHINN THE OTHER NIGHT.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 7, "WHAT DID YOU DO?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SAID I WAS A FIRE HAZARD.*" +
                                                    "I WAS TOO HOT TO HANDLE.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "STAY HUMBLE, BARAX.", "BELLE", 8));
        }
        else if(JOKE_DICE == 7)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HOW DO YOU HELP YOUR BOAT WHEN*" +
                                                    "IT'S FEELING DOWN?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 7, "HOW?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU GET SUPPORT FROM IT'S PIERS.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 8, "HOW MANY OF THESE DO YOU*" +
                                                    "HAVE?", "BELLE", 8));
        }
        else if(JOKE_DICE == 8)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DO YOU CALL A MAGICAL*" +
                                                    "ARTIFACT THAT LOSES ALL IT'S*" +
                                                    "MAGIC?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 7, "WHAT BARAX?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AL ARTFACT.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?*OH, THAT IS BAD.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Public scene with a different second speaker (first CreateSpeech argument 2). It clears the
    /// list itself because it is not reached through Chat, and it changes no quest state.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "THE FUGITIVE?!", NameString, 1));
        Chatter.Add(UI.CreateSpeech(2, 7, "WHY ARE YOU SO SKITTISH?*" +
                                                    "AREN'T YOU A KNIGHT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE A WYVERN RANK THREAT.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(2, 8, "AND?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*I'VE SEEN WHAT YOUR KIND CAN DO.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY WIFE WAS BRAVE.*" +
                                                    "SHE TRIED TO STOP SCUM LIKE YOU.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT MAY MAKE ME A COWARD,*" +
                                                    "BUT I WON'T LEAVE YANA ALONE.", NameString, 1));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Small talk after the greeting. DICE 66..99 (34 of 100 values) gives the shirt exchange,
    /// 33..65 the pickup-line exchange, and 0..32 either a joke once the quest is QUESTCOMPLETE or
    /// the talk about Yana otherwise. Example: DICE 40 fails the first test and passes the second,
    /// so the pickup-line lines play.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "DO YOU EVEN OWN A SHIRT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT WOULD BE A CRIME TO COVER*" +
                                                "UP SUCH ART.*" +
                                                "DON'T YOU THINK?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 0, "NOW THAT I THINK ABOUT IT,*" +
                                                    "MOST OATHEN DON'T WEAR MUCH*" +
                                                    "TOP WISE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE DON'T LIKE KEEPING THE*" +
                                                    "BEAUTY TO OURSELVES.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH YEAH, I'M SURE THAT'S IT.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "ARE MY PICKUP LINES BAD?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 5, "THEY PROBABLY NEED SOME WORK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT I HEARD GIRLS LIKE BAD*" +
                                                "BOYS.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "STOOOOP.", "BELLE", 8));
        }
        else
        {
            if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                JOKES();
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(1, 5, "SERIOUSLY,*" +
                                                    "WHAT'S UP?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "JUST NOSTALGIC TODAY IS ALL.*" +
                                                    "THINKING ABOUT THE ACADEMY*" +
                                                    "AND GRADUATING.", NameString, 1));
                Chatter.Add(UI.CreateSpeech(ID, 0, "YANA WAS TALKING ALL MORNING*" +
                                                    "ABOUT HOW SHE WANTS TO BE JUST*" +
                                                    "LIKE HER MOTHER.", NameString, 1));
                Chatter.Add(UI.CreateSpeech(1, 4, "BET THAT MAKES YOU PROUD.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 3, "IN A WAY.*" +
                                                    "I'M AFRAID TO LET HER, THOUGH.*" +
                                                    "IT'S A DANGEROUS JOB AND I*" +
                                                    "WANT TO KEEP HER SAFE.*" +
                                                    "I CAN'T LET WHAT HAPPENED TO*" +
                                                    "SANZA HAPPEN TO HER.", NameString, 1));
                Chatter.Add(UI.CreateSpeech(1, 3, "YOU CAN'T PROTECT HER FOREVER.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "BUT I CAN PROTECT HER FOR NOW.", NameString, 1));
            }
        }

        // Reopens E_STATE so EventCheck can report an event on the next Chat.
        E_STATE = EVENT_STATUS.OPEN;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// First small talk of this instance, and it runs once because Chat sets Greeted just before
    /// calling it. It uses the same three DICE bands as NormalLoop with different lines, and the
    /// low band again switches on QUESTCOMPLETE.
    /// </summary>
    void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "BE HONEST WITH ME BELLE.*" +
                                                    "I'M LOOKIN' FANTASTIC TODAY*" +
                                                    "AREN'T I?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH DEFINITELY, BARAX.*" +
                                                    "THE BEST.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH YEAH.*BETTER REPORT ME TO COAL*" +
                                                    "CAUSE THESE GOOD LOOKS ARE*CRIMINAL.", NameString, 1));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY, BARAX.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU SINGLE?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 8, "WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "CAUSE I'D LIKE TO GIVE YOU A*" +
                                                "RING.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH, I GET IT. 'CAUSE 'BELL.'*" +
                                                "NICE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "JUST CAME UP WITH IT.", NameString, 1));
        }
        else
        {
            if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                JOKES();
            }
            else
            {

                Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S THE LINE FOR TODAY?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 3, "EH.", NameString, 1));
                Chatter.Add(UI.CreateSpeech(1, 3, "YOU ALRIGHT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 3, "JUST FEELING A LITTLE DOWN.", NameString, 1));
                Chatter.Add(UI.CreateSpeech(1, 5, "ANYTHING I CAN HELP WITH?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I WOULDN'T MIND YOU PICKING*" +
                                                        "ME UP.", NameString, 1));
                Chatter.Add(UI.CreateSpeech(1, 7, "YOU ARE THE WORST.", "BELLE", 8));
            }
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Runs on the first Chat while this NPC's quest is INACTIVE. Setting STAGE0 before building
    /// the lines is what stops Chat from calling Meet again. It neither rolls dice nor sets
    /// Greeted, so the following Chat goes through EventCheck and then Greet.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE WE MET SOMEWHERE BEFORE?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "HELLO, BARAX.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH GOLLY.*" +
                                                "SEE, I KNEW WE'D MET, 'CAUSE*" +
                                                "YOUR FACE REALLY*" +
                                                "RANG A BELLE.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 7, "THAT ONE WAS ROUGH, BARAX.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU MISS EVERY SHOT YOU*" +
                                                "DON'T TAKE.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "BUT IF YOU TAKE EVERY SHOT*" +
                                                "YOU CAN, YOUR HIT AVERAGE*" +
                                                "WILL LOOK PRETTY BAD.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AIN'T NOTHIN' AVERAGE*" +
                                                "ABOUT ME.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT, BYE BARAX.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SEE YA 'ROUND.", NameString, 1));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns the NPC toward the player; no chat is started.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Tells Chat whether to call FireEvent. The checks run in order: it is blocked while EVENTED,
    /// and quest 21 at STAGE4 or quest 25 at STAGE6 qualify whatever this NPC's stage is. Otherwise
    /// quest 8 must be past the four early stages, and this NPC's quest must be in STAGE0..STAGE4.
    /// Example: quest 8 at STAGE1 gives false even with this quest at STAGE3.
    /// </summary>
    public bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }

        //Just for events that happen once and be done
        if(GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            return true;
        }
        if(GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE6)
        {
            return true;
        }

        //If Belle Day 5 and not event triggered.
        switch(GameMaster.GM.Save.Data.Quests[8])
        {
            // Only these four stages block. Any other value of quest 8, including later stages,
            // falls through to the stage check below.
            case SaveSystem.Quest.INACTIVE:
            case SaveSystem.Quest.LOCKED:
            case SaveSystem.Quest.STAGE1:
            case SaveSystem.Quest.STAGE0:
                return false;
            default:
                break;
        }

        // Each of STAGE0 to STAGE4 maps to a branch in FireEvent. QUESTCOMPLETE and other values
        // return false, so Chat greets or small-talks instead.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE1:
                //Get the advice stuff from people
                return true;
            case SaveSystem.Quest.STAGE2:
                return true;
            case SaveSystem.Quest.STAGE3:
                return true;
            case SaveSystem.Quest.STAGE4:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Plays at most one scene per call, because each branch first requires E_STATE to be OPEN and
    /// then sets it to EVENTED. The one-off events on quests 21 and 25 are checked before this
    /// NPC's own stages. Each of them advances its quest by one stage, so EventCheck stops matching
    /// it.
    /// </summary>
    void FireEvent()
    {
        // With the quest helper option on, the first child object is hidden when an event begins;
        // nothing here turns it back on.
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
            transform.GetChild(0).gameObject.SetActive(false);

        //Check for EARLY events first
        if(E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            // Moving quest 21 from STAGE4 to STAGE5 makes this a one-time scene, since EventCheck
            // matches only STAGE4.
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
            SHIFT_COVERAGE();
        }

        // Same pattern for quest 25: STAGE6 becomes STAGE7, so BIRTHDAY_PLANNING plays once.
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE6)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE7;
            BIRTHDAY_PLANNING();
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                // The first event after meeting advances to STAGE1 and starts the advice
                // gathering.
                case (SaveSystem.Quest.STAGE0):
   
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    DATING_HELP();
                    break;
                case SaveSystem.Quest.STAGE1:
                    //Check if we've gotten all 3 pieces of advice!
                    if (ADVICE_COUNT() >= 3)
                    {
                        // Example: with three COLLECTED entries, ADVICE_COUNT returns 3, the stage
                        // moves to STAGE2 and the return scene plays. With two, the stage stays at
                        // STAGE1 and only the waiting lines play, so the player can come back
                        // later.
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                        ADVICE_RETURN();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        ADVICE_WAITING();
                    }
                    break;
                // STAGE2, STAGE3 and STAGE4 play their scenes without changing this NPC's stage,
                // so the same scene repeats on each Chat until the stage changes.
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    LETTER_WAITING();
                    break;
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    FLOWER_QUEST();
                    break;
                case SaveSystem.Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    END_WAITING();
                    break;
                default:
                    break;
            }
        }

        // Unconditional, so E_STATE is OPEN again after every call, including when no branch
        // matched.
        E_STATE = EVENT_STATUS.OPEN;
    }

    //THIS IS DAY 4
    void SHIFT_COVERAGE()
    {
        // Scene for quest 21's one-time event. It only appends, relying on Chat having cleared
        // Chatter.
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY THERE, BELLE-TIFUL.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "PLEASE NEVER USE THAT LINE*" +
                                                "AGAIN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'S IT GOIN'?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 5, "LOOKING FOR SOMEONE TO COVER*" +
                                                "HAWK'S SHIFT AT THE HEARTHINN.*" +
                                                "YOU FREE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH!*" +
                                                "THE HEARTHINN?*" +
                                                "THAT'S THE PERFECT PLACE TO*" +
                                                "PUT IN MORE PRACTICE.*" +
                                                "LOADS OF PEOPLE TO TRY MY*" +
                                                "LINES ON.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "PLEASE DON'T.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S GOING TO BE FINE.*" +
                                                "I'VE REALLY BEEN WORKING ON*" +
                                                "MY MATERIAL.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "IF YOU SAY SO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //THIS IS DAY 5
    void BIRTHDAY_REMINDER()
    {
        // Appends its lines and starts a chat without changing any quest stage.
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU GOT MY LETTER ABOUT*" +
                                                "THE CAKE, RIGHT?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "YEP.*" +
                                                "I'M WORKING ON IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS BELLE, YOU'RE THE*" +
                                                "BEST.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "ALWAYS HAPPY TO HELP.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void BIRTHDAY_PLANNING()
    {
        // Scene for quest 25's one-time event. FireEvent has already moved that quest to STAGE7
        // before these lines are built.
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU GET THE CAKE?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "YEP, HERE IT IS!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S AMAZING WHAT CLAIRE*" +
                                                "CAN MAKE WITH JUST A*" +
                                                "FLOWER.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FLOWER?*" +
                                                "OH ANOTHER JOKE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS AGAIN FOR THIS,*" +
                                                "BELLE.*" +
                                                "I'M SURE YOU'LL GET YOUR*" +
                                                "INVITATION SOON.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "HAPPY TO HELP.*" +
                                                "I'M LOOKING FORWARD TO IT!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE'S REALLY FOND OF YOU.*" +
                                                "SHE LOOKS UP TO YOU A LOT.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "THAT'S SWEET.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "YEAH.*" +
                                                "I'M LUCKY TO HAVE PEOPLE LIKE*" +
                                                "YOU AND COAL AROUND TO HELP*" +
                                                "ME WITH HER.*" +
                                                "I WAS SO SCARED WHEN. . .", NameString, 1));
        Chatter.Add(UI.CreateSpeech(ID, 3, ". . . WELL,*" +
                                                "SOMEHOW WITH EVERYONE'S HELP*" +
                                                "I'VE MANAGED, IT LOOKS LIKE.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU'VE RAISED A GREAT*" +
                                                "DAUGHTER, BARAX.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS.*" +
                                                "I'LL SEE YOU THERE.", NameString, 1));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //THIS IS BELLE DAY 4
    void DATING_HELP()
    {
        // Scene for the STAGE0 to STAGE1 step. The request for advice from three people matches
        // the ADVICE_COUNT() >= 3 threshold in FireEvent.
        Chatter.Add(UI.CreateSpeech(1, 5, "BARAX!*" +
                                                "HOW ARE YA?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY, UH, BELLE,*" +
                                                "I KNOW THIS IS WEIRD TO ASK,*" +
                                                "BUT DO YOU HAVE ANY ADVICE FOR*" +
                                                "IF I WANTED TO TAKE A GIRL OUT?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 7, "IS THIS A SET UP FOR ANOTHER*" +
                                                "JOKE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "NO.*" +
                                                "I JUST HAVEN'T DATED. . .*" +
                                                "NOT SINCE SANZA.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(ID, 3, "I JUST NEVER FELT*" +
                                                "READY, YOU KNOW?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BUT I'VE BEEN WANTING TO*" +
                                                "TRY AGAIN AND PUT MYSELF*" +
                                                "OUT THERE.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH GEEZE, I'M THE LAST PERSON*" +
                                                "TO GIVE ADVICE ON THAT FRONT.*" +
                                                "I CAN ASK AROUND THOUGH,*" +
                                                "IF YOU WANT.*" +
                                                "SEE WHAT SOME OTHER GIRLS*" +
                                                "THINK.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "REALLY?*" +
                                                "YOU WOULD?*" +
                                                "THAT'D BE GREAT.*" +
                                                "THANKS BELLE.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 7, "WELL,*" +
                                                "ACTUALLY. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 4, "I CAME TO BUG YOU BECAUSE*" +
                                                "I NEEDED TO ASK YOU ABOUT*" +
                                                "APPROVAL ON MY KNIGHT*" +
                                                "APPLICATION.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, THEN THIS IS PERFECT!*" +
                                                "WE'LL TEST YOUR ABILITY TO*" +
                                                "GATHER INFORMATION.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 6, "SERIOUSLY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY, IT'S PART OF THE JOB.*" +
                                                "LET'S SEE WHAT YOU'VE GOT!*" +
                                                "GET THE ADVICE OF AT LEAST*" +
                                                "THREE PEOPLE.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "HAPPY TO HELP.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //THIS IS BELLE DAY 5
    void ADVICE_WAITING()
    {
        // Plays while fewer than three advice entries are collected; the stage stays at STAGE1.
        Chatter.Add(UI.CreateSpeech(ID, 0, "GOT ALL THAT GOOD ADVICE READY*" +
                                        "FOR ME?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "STILL WORKING ON IT.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //THIS IS BELLE DAY 6
    void ADVICE_RETURN()
    {
        // Plays once, because FireEvent moves the stage to STAGE2 right before calling this.
        Chatter.Add(UI.CreateSpeech(1, 4, "HERE YA GO!*" +
                                                "I WROTE IT ALL DOWN IN THIS*" +
                                                "LITTLE NOTEBOOK FOR YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOW, THIS IS GREAT, BELLE.*" +
                                                "THANK YOU.*" +
                                                "I'LL STUDY THIS AND FIGURE OUT*" +
                                                "WHAT TO DO NEXT.*" +
                                                "THANKS AGAIN FOR HELPING OUT.*" +
                                                "I'LL SIGN OFF ON YOUR*" +
                                                "PAPERWORK.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "ALRIGHT, GOOD LUCK!*" +
                                                "I'LL BE CHEERING FOR YOU.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //THIS IS BELLE DAY 7
    void LETTER_WAITING()
    {
        // Repeats on every Chat while this NPC's quest stays at STAGE2.
        Chatter.Add(UI.CreateSpeech(1, 0, "HOW'S THE STUDYING GOING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "STRESSFUL.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHY IS IT STRESSFUL?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "MAYBE I'M JUST OVERTHINKING*" +
                                                "THINGS.*" +
                                                "I DON'T FEEL LIKE MYSELF.*" +
                                                "WHY IS THIS SO SCARY?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "PUTTING YOURSELF OUT THERE*" +
                                                "IS SCARY FOR EVERYONE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 4, "IF YOU CAN TAKE ON ROGUE*" +
                                                "MAGES AND OTHER CRIMINALS,*" +
                                                "I'M SURE YOU CAN DO THIS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS BELLE.", NameString, 1));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //THIS IS BELLE DAY 8
    void FLOWER_QUEST()
    {
        // Unlike the other scenes, this one ends with a question. The player's answer comes back
        // through Reply rather than ending the chat.
        Chatter.Add(UI.CreateSpeech(1, 5, "I THINK YOU NEED TO JUST ASK*" +
                                                "HER OUT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "HUH?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 5, "THERE'S SOMEONE YOU LIKE,*" +
                                                "RIGHT?*" +
                                                "JUST GO FOR IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 0, "WE'LL COME UP WITH A PLAN AND*" +
                                                "YOU'LL TAKE YOUR SHOT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH GOSH. . .*" +
                                                "I DUNNO.*" +
                                                "DO YOU REALLY THINK THAT'S*" +
                                                "A GOOD IDEA?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 5, "DO YOU KNOW WHAT SHE LIKES?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNOW SHE LIKES A CERTAIN*" +
                                                "KIND OF FLOWER.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL, I'LL GO GET ONE FOR YOU.*" +
                                                "DO YOU KNOW WHERE IT IS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH, I CAN TELL YOU THE WAY.*" +
                                                "ARE YOU READY TO GO?", NameString, 1));

        // Set before InitiateChat so the UI already holds the question text when the chat starts
        // with QuestionType.INTERACT.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "HEAD OUT TO GET*" +
                                            "THE FLOWERS?";
        // Only this scene sets Question in this class, and Reply does not reset it. Once the
        // flower question has been asked, every later Reply takes the LEVEL branch.
        Question = NPC.QuestionState.LEVEL;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    //THIS IS DAY 9
    void END_WAITING()
    {
        // Plays on each Chat while this NPC's quest is at STAGE4.
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW'D THE FLOWERS GO?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE LIKED THEM!*" +
                                                "SHE SAID TO NOT MAKE ANY*" +
                                                "PLANS TOMORROW.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "OOOH!*" +
                                                "GOOD LUCK!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS, BELLE.*" +
                                                "YOU REALLY HELPED ME FIND THE*" +
                                                "COURAGE TO TRY.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "ALWAYS HAPPY TO HELP A FRIEND,*" +
                                                "EVEN IF YOU HAVE A TERRIBLE*" +
                                                "SENSE OF HUMOR.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Counts COLLECTED entries in the save's DATING_ADVICE collection, using DICE as the
    /// accumulator. It zeroes DICE first, so an empty collection returns 0, and DICE keeps the
    /// count afterwards. Example: entries COLLECTED, not collected, COLLECTED give 2.
    /// </summary>
    int ADVICE_COUNT()
    {
        DICE = 0;
        foreach (SaveSystem.COLLECTABLE X in GameMaster.GM.Save.Data.DATING_ADVICE)
        {
            if (X == SaveSystem.COLLECTABLE.COLLECTED)
            {
                DICE++;
            }
        }
        return DICE;
    }

    /// <summary>
    /// Receives the player's yes/no answer. While Question is LEVEL, yes closes the chat and the
    /// question, then loads zone 80 at (0,0) in the INGAME state, and no replies with one line. In
    /// any other state the answer is only stored in QYes or QNo.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        //If we're processing a question, do something
        if (Question == NPC.QuestionState.LEVEL)
        {
            if (Yes)
            {
                GameMaster.GM.UI.ChatOver();
                GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                GameMaster.GM.ZoneLoad(80, new Vector2(0, 0), GameMaster.STATE.INGAME);
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT,*" +
                                                        "JUST LET ME KNOW WHEN YOU ARE*" +
                                                        "READY TO GO.", NameString, 1));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            }
            // Keeps a flower-question answer from also setting QYes or QNo.
            return;
        }


        if (Yes)
            QYes = true;
        else
            QNo = true;
    }

    /// <summary>
    /// Called at the end of Awake. With no body, it adds nothing beyond the component caching.
    /// </summary>
    public void SpawnCheck()
    {
    }
}
