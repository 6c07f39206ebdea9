/*
 * Runs one NPC's conversations. It picks a scripted dialogue from where she is placed (POS_STATE)
 * and from saved quest progress, appends the lines to the shared Chatter list and passes that list
 * to GameMaster.GM.UI.InitiateChat. Chat is the entry point: it clears Chatter, then routes to the
 * introduction, an event, a greeting, repeating small talk or the bridge talk. A DICE roll kept
 * across calls picks one of three variants. Events write quest and collectable progress straight
 * into GameMaster.GM.Save.Data. Awake runs SpawnCheck, which may hide her, and in the quest level
 * Chat starts the QUEST_OVER cutscene instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GENEVIVE : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Where this instance is placed. Chat and SpawnCheck branch on it, and Meet uses BRIDGE to
    /// choose its introduction; TAVERN has no case of its own and takes the default paths.
    /// </summary>
    public enum STATUS { TAVERN, QUEST_LEVEL, BRIDGE}
    #region Private
    /// <summary>
    /// ID indexes the save's Quests array and is also the speaker id passed to UI.CreateSpeech for
    /// her own lines.
    /// </summary>
    int ID = 22; string NameString = "GENEVIVE";
    /// <summary>
    /// DICE holds a roll from 0 to 99 that stays fixed once Greeted is true, outside the event
    /// path, so repeated chats replay the same variant. Chatter is the one list that every dialogue
    /// method appends to before InitiateChat.
    /// </summary>
    Interactable Int; NPC NPCSettings; int QID; int DICE; bool Greeted; bool GenericSaid; List<UI.Speech> Chatter = new List<UI.Speech>();
    private bool Evented; Animator Anim; Animator EmoteAnim;
    /// <summary>
    /// Question is not assigned in this class, so Reply takes its default branch. QYes and QNo keep
    /// the last answer until QuestionReset clears them.
    /// </summary>
    NPC.QuestionState Question; bool QYes; bool QNo;
    #endregion
    #region Serialized
    /// <summary>
    /// EVENTED marks that an event was taken during the current FireEvent pass. The field is public
    /// and serialized, so an Inspector value of EVENTED also makes EventCheck return false.
    /// </summary>
    public enum EVENT_STATUS { OPEN, EVENTED}
    public EVENT_STATUS E_STATE;
    public STATUS POS_STATE;
    #endregion
    #endregion

    #region BaseCalls
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        // Runs when the object wakes, before any Chat call, so the quest-stage check happens at
        // load time rather than when the player talks.
        SpawnCheck(); //Check to see if the NPC should spawn.
    }
    #endregion

    /// <summary>
    /// Clears both answer flags. Reply sets one of them, and this is the only place here that
    /// resets them.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    #region NPC Functions
    #region Chatting
    public void Chat()
    {
        // Emptied on every entry because each branch below appends to the shared list instead of
        // replacing it; without this, the previous conversation's lines would be queued again.
        Chatter.Clear();
        NPCSettings.FacePlayer();

        switch (POS_STATE)
        {
            // Each talk in the quest level starts a new QUEST_OVER run, and that coroutine sets
            // the quest to STAGE5 itself.
            case STATUS.QUEST_LEVEL: StartCoroutine(QUEST_OVER()); break;
            case STATUS.BRIDGE:
                // A zero quest value leads to Meet, which writes STAGE0. Otherwise DICE is rolled
                // only on the first talk, so on the bridge the same BRIDGE_CHAT variant repeats
                // for this object's lifetime.
                if (GameMaster.GM.Save.Data.Quests[ID] == 0) Meet();
                else { if (!Greeted) { DICE = UnityEngine.Random.Range(0, 100); Greeted = true; } BRIDGE_CHAT(); }
                break;
            default:
                // Tavern priority: introduction first, then a pending event, then the one-time
                // greeting, then the looping small talk.
                if(GameMaster.GM.Save.Data.Quests[ID] == 0) { Meet(); }
                else if(EventCheck())
                {
                    // The event path rerolls DICE each time it fires. It also sets Greeted, so a
                    // later chat skips Greet and goes to NormalLoop.
                    DICE = UnityEngine.Random.Range(0, 100); Greeted = true; FireEvent();
                }
                else if (!Greeted) { DICE = UnityEngine.Random.Range(0, 100); Greeted = true; Greet(); }
                else NormalLoop();
                break;
        }
    }

    /// <summary>
    /// Scripted exchange with a second speaker (id 2). It clears Chatter itself because it does not
    /// pass through Chat, and it ignores quest state and DICE.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW CAN YOU STAND CARRYING*THAT THING?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 7, "WHAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT SCYTHE IS INCREDIBLY*LOUD.*ARE YOU DEAF?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "OH YEAH THE CREW GETS PRETTY*ROWDY.*SORRY ABOUT THAT.*SURPRISED YOU CAN HEAR THEM.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PLEASE,*GET IT AWAY FROM ME.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Picks one of three bridge conversations from DICE: 66–99 gives the first, 33–65 the second
    /// and 0–32 the third. For example, DICE 40 fails the first test and passes DICE &gt;= 33. It
    /// relies on Chat having cleared Chatter first.
    /// </summary>
    private void BRIDGE_CHAT()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT ARE YOU DOING ALL*THE WAY OUT HERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOMETIMES THE HEARTHINN IS*A BIT TOO MUCH NOISE AND*EMOTIONS FOR ME AND I NEED*A BREAK.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "HAVE YOU DONE THE TRAINING YET*FOR THE GIFT?*BONNIE ALWAYS STRUGGLED WITH*IT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "NO.*I WON'T DULL ONE OF MY OWN*SENSES.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS A GIFT FROM THE*SCALES.*I SHOULD BE TRAINING TO*STRENGTHEN IT, NOT MUTE IT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 3, "BONNIE WAS THE SAME WAY. . .*IT'S INCREDIBLE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 3, "YOU CAN WORK AND KEEP A SMILE*UP WHILE BEING HIT WITH ALL*THOSE PEOPLE'S EMOTIONS AROUND*YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS, BELLE.", NameString, 5));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH, YEAH, JUST TAKING SOME*QUIET TIME TO THINK.*TAKE IN THE VIEW.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "IT IS QUITE THE VIEW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU HAPPY BELLE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 8, "I UH. . .*I DUNNO.*I GUESS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "CONVINCING.*I HOPE YOU FIND SURE HAPPINESS*SOON.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU LOOK DOWN.*EVERYTHING ALRIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE BEEN HERE EVER SINCE I WAS*YOUNG.*IT'S ALL I'VE EVER KNOWN*AND YET I CAN'T HELP BUT FEEL*LIKE IT'S SOMEHOW NOT REAL.*DOES THAT MAKE SENSE?*IT'S LIKE I'M IN A DREAM*AND JUST BEYOND MY SIGHT I*KNOW THE NIGHTMARES ARE HIDING,*LURKING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "IS THAT WHY YOU'RE TRAINING TO*BE A KNIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WANT TO WAKE UP.*I WANT TO SEE THE WORLD AS IT*IS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, ". . . NOT JUST AS SIGRID*WANTS ME TO SEE IT.*YOU CAN TAKE THE HEARTHEN OUT*OF THE WILDS BUT IT SEEMS YOU*CAN'T TAKE THEIR REBELLIOUS*SPIRIT FROM THEM.", NameString, 5));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Tavern small talk after the greeting, using the same three DICE bands as BRIDGE_CHAT. DICE
    /// is not rerolled here, so the same band plays on every later chat until an event rolls again.
    /// </summary>
    public void NormalLoop()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU ALWAYS SEEM TO BE IN*SUCH A GOOD MOOD.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SEEM TO BE?*UH OH, SHE'S ONTO ME.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH!*HA!*NO, I DON'T MEAN LIKE*THAT.*I JUST DON'T THINK I'VE*SEEN YOU LOOKING DOWN.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE ALL HAVE OUR DAYS.*DON'T WORRY,*I'M HUMAN TOO.", NameString, 5));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU TRAINING FOR*ANYTHING SPECIFIC?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAWK'S TRAINING ME.*MENTIONED I ALWAYS WANTED TO BE*A KNIGHT AND HE'S BEEN WORKING*ME EVER SINCE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S NICE OF HIM.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T EVER MENTION TRAINING*TO HIM.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE MAY BE A SOFTY DEEP DOWN,*BUT AS A TRAINER HE'S A REAL*TASKMASTER.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "HONESTLY THOUGH, IS THERE*ANYTHING SARIAH COOKS THAT*ISN'T AMAZING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HER BAKING.*NEVER TRY HER BAKING.*I SWEAR SHE'S CURSED.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 6, "ARE YOU SERIOUS!?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YES!*I'VE WATCHED HER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "EVERYTHING THAT GOES IN*IS RIGHT, BUT IT ALWAYS COMES*OUT HORRENDOUS.*TASTE, TEXTURE, EVERYTHING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 6, "THANKS FOR THE WARNING.", "BELLE", 8));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// First tavern greeting, reached once per object because Chat sets Greeted just before calling
    /// it. The bands match NormalLoop; for example, DICE 10 plays the last variant.
    /// </summary>
    void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HOW'S IT GOIN'?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ANOTHER BEAUTIFUL DAY.*YOU NEED A TABLE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "JUST DROPPING BY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT.*IF YOU NEED SOMETHING, JUST*LET ME KNOW.", NameString, 5));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "DOING ALRIGHT TODAY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M SO SORE. . .*OTHER THAN THAT, GOOD.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WORKING TOO HARD?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO, MORNING TRAINING IS*KICKING MY TAIL.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I KNOW YOU DON'T NORMALLY*DROP BY TO EAT, BUT THE*BIRDS SARIAH COOKED ARE*TOO GOOD TO PASS ON.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL, WHEN YOU PUT IT LIKE*THAT I GUESS I'LL HAVE TO*TRY IT.", "BELLE", 8));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Meet()
    {
        // Records the meeting in the save before the dialogue is queued. POS_STATE below only
        // chooses which introduction lines are used.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        
        if(POS_STATE == STATUS.BRIDGE)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU LOOK LIKE SOMEONE WHO'D*WORK AT THE HEARTHINN.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA!*WHAT GAVE ME AWAY?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "I DUNNO, JUST A GUT FEELING.*ARE YOU NEW?*I DON'T THINK WE'VE MET.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NEW ENOUGH.*I'M GENEVIVE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "BELLE.*NICE TO MEET YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LIKEWISE.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT WOULD YOU LIKE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOUR ORDER?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH, SORRY,*I'M NOT HERE TO EAT,*I JUST WAS GOING TO*INTRODUCE MYSELF.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH, OF COURSE.*I'M GENEVIVE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "BELLE.*NICE TO MEET YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LIKEWISE.", NameString, 5));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Responds to an emote by turning toward the player and nothing else.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    #endregion

    #region Events

    /// <summary>
    /// Tells Chat whether to call FireEvent, testing the same conditions in the same priority:
    /// dating advice (quest 17 at STAGE1 with advice slot 10 at zero), then the sword delivery
    /// (quest 5 at STAGE5), then her own quest at STAGE0 with quest 8 unlocked, or at STAGE2.
    /// </summary>
    public bool EventCheck()
    {
        // FireEvent resets E_STATE to OPEN when it ends, so this guard only matters when EVENTED
        // has been set from outside that method, such as in the Inspector.
        if (E_STATE == EVENT_STATUS.EVENTED) { return false; }
        if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[10] == 0) { return true; }

        if (GameMaster.GM.Save.Data.Quests[5] == SaveSystem.Quest.STAGE5) { return true; }

        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            // STAGE0 counts only once quest 8 has left LOCKED; every other stage falls through to
            // false.
            case SaveSystem.Quest.STAGE0: if(GameMaster.GM.Save.Data.Quests[8] != SaveSystem.Quest.LOCKED) { return true; } break;
            case SaveSystem.Quest.STAGE2: return true;
        }

        return false;
    }

    /// <summary>
    /// Plays at most one event per call. Each branch taken sets EVENTED, and each later check tests
    /// it, so the priority matches EventCheck.
    /// </summary>
    void FireEvent()
    {
        // With the quest helper option on, the first child object is hidden when an event fires.
        if(GameMaster.GM.Save.PlayerOptions.QUEST_HELPER != 0 && GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON) { transform.GetChild(0).gameObject.SetActive(false); }
        if(E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[10] == 0)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Marks advice slot 10 collected in the save before the dialogue is queued.
                GameMaster.GM.Save.Data.DATING_ADVICE[10] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }

            if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[5] == SaveSystem.Quest.STAGE5)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Moves quest 5 to STAGE6, so the STAGE5 test in EventCheck no longer matches.
                GameMaster.GM.Save.Data.Quests[5] = SaveSystem.Quest.STAGE6;
                GIVE_SWORD();
            }

            if(E_STATE == EVENT_STATUS.OPEN)
            {
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    // Own quest: STAGE0 becomes STAGE1 with the request to speak to the knights,
                    // and STAGE2 becomes STAGE3 with the reply. The Quests[8] condition from
                    // EventCheck is not checked again here.
                    case SaveSystem.Quest.STAGE0: E_STATE = EVENT_STATUS.EVENTED; GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1; KNIGHTLY_ASPIRATIONS(); break;
                    case SaveSystem.Quest.STAGE2: E_STATE = EVENT_STATUS.EVENTED; GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3; KNIGHTLY_DECREE(); break;
                }
            }
        }
        // Reset on every call, so EVENTED lasts only for this pass and the next Chat can fire
        // another event.
        E_STATE = EVENT_STATUS.OPEN;
    }

    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU FINALLY GONNA TAKE A*TABLE AND LET ME SERVE*YOU?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO, SORRY,*NOT TODAY GENEVIVE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "GOT ANY DATING ADVICE YOU'D*GIVE A GUY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*JUST BE YOU.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU CAN'T BE YOU FOR*SOMEONE, IT'S NOT REALLY*A MATCH.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "OH YEAH, THAT'S TRUE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THE ONLY YOU OUT THERE.*GOTTA BE THE BEST 'YOU'*YOU CAN BE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void GIVE_SWORD()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "GOT YOUR ORDER FROM ELINORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, THAT WAS QUICK.*THANK YOU.*WAIT WHY ARE YOU WORKING FOR*ELINORE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "LONG STORY.*GOOD LUCK WITH THE SWORD.*TRENTON SAID IT WAS HIS BEST*WORK.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR BRINGING IT TO ME,*BELLE.*LOOKING FORWARD TO TRYING*IT OUT.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void KNIGHTLY_ASPIRATIONS()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU KNOW THE KNIGHTS IN*GREVENFEL, RIGHT?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "YEAH WHY?*WHAT'S UP?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I THINK I'M GOING TO SEE IF*I CAN APPLY TO JOIN.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I WAS WONDERING IF YOU COULD*TALK TO THEIR COMMANDING*OFFICER FOR ME.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "OH, SURE!*I'D BE HAPPY TO DO THAT*FOR YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "REALLY?*THANKS BELLE.*YOU'RE A GOOD FRIEND.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void KNIGHTLY_DECREE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DID COAL SAY?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "SHE SAID YOU NEED TO ATTEND*AN ACADEMY.*. . . OR IMPRESS HER SOMEHOW,*I GUESS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "IMPRESS HER, HUH?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WELL, THAT'S NOT WHAT SHE*SEEMED TO WANT-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS, BELLE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Cutscene for talking in the quest level. It locks the player, writes STAGE5 and queues the
    /// dialogue, then releases control and completes the level once the lines finish.
    /// </summary>
    IEnumerator QUEST_OVER()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
        Chatter.Add(UI.CreateSpeech(1, 6, "GENEVIVE?*WHAT IS ALL THIS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, ". . .*JUST WANTED TO TAKE A BREAK.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "IS HAWK REALLY EVEN TRAINING*YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "LET'S HEAD BACK.*THIS AREA ISN'T SAFE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Polls UI.Typer once per frame and continues only when it reads zero, so the cleanup
        // below waits for the queued lines.
        while(GameMaster.GM.UI.Typer != 0)
        {
            yield return null;
        }

        GameMaster.GM.CUTSCENE(false);
        // Same position that SpawnCheck uses in the quest level, applied again before the player
        // is unlocked and the level completes.
        GameMaster.GM.FORCE_MOD_HELD(new Vector3(528, 144, 0));
        GameMaster.GM.PC.CutsceneLock(false);
        GameMaster.GM.LevelComplete(true);
    }
    #endregion

    /// <summary>
    /// Clears Chatter, then stores the answer. With Question unset, only the default branch runs.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            default:
                if (Yes) { QYes = true; }
                else { QNo = true; }
            break;
        }
    }
    #region Utility

    /// <summary>
    /// In the quest level this calls FORCE_MOD_HELD and returns, so quest stages are not checked
    /// there. Elsewhere STAGE3 or STAGE4 deactivates the whole GameObject; for example, after
    /// KNIGHTLY_DECREE moves the quest to STAGE3, she is hidden the next time this component wakes.
    /// </summary>
    public void SpawnCheck()
    {
        if(POS_STATE == STATUS.QUEST_LEVEL) { GameMaster.GM.FORCE_MOD_HELD(new Vector3(528, 144, 0)); return; }

        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE3: gameObject.SetActive(false); break;
            case SaveSystem.Quest.STAGE4: gameObject.SetActive(false); break;
        }
    }
    #endregion
    #endregion
}
