/*
 * Runs one NPC's dialogue and quest progress in three placements (city, level, inn), chosen per
 * instance by POS_STATE. Awake caches components and calls SpawnCheck, which hides or poses the
 * object based on quest stages in the save data. Chat is the main entry point. It rolls DICE to
 * pick an idle conversation, starts the DESTONE cutscene for a locked level quest, or, in the
 * city, asks EventCheck whether a quest event is pending and lets FireEvent play one event and
 * advance the save data. The dialogue methods append lines to the shared Chatter list and pass it
 * to GameMaster.GM.UI.InitiateChat.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Requires NPC and Animator components on the same GameObject: Awake fetches them, and Chat,
/// ReactEmote and SpawnCheck use them directly.
/// </summary>
public class COAL : MonoBehaviour
{
    #region VARIABLES
    #region REFERENCES
    Interactable Int;                                                           //Interactable Component
    NPC NPCSettings;                                                            //NPC Component
    Animator Anim;                                                              //Animator Component
    Animator EmoteAnim;
    #endregion
    #region DIALOGUE

    /// <summary>
    /// Serves two roles: it is the index into Save.Data.Quests for this character's own quest line,
    /// and the first argument of every CreateSpeech line this character speaks.
    /// </summary>
    int ID = 8;                                                                  //ID
    /// <summary>
    /// Passed as the speaker name in every line this character speaks.
    /// </summary>
    string NameString = "COAL";                                                  //String Name
    /// <summary>
    /// Shared buffer for every conversation. Chat and BONNIE_CHAT clear it first, and the event,
    /// idle and cutscene methods only append to it, so they rely on that earlier clear to avoid
    /// replaying old lines.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();                            //List of Chatter
    #endregion
    #region STATISTICS

    int QID;                                                                    //Quest ID
    /// <summary>
    /// Being a public enum field, POS_STATE is serialized by Unity and set per instance. It decides
    /// both whether SpawnCheck keeps the object active and which branch Chat takes.
    /// </summary>
    public enum STATUS
    {
        CITY,
        LEVEL,
        HEARTHINN
    }
    public STATUS POS_STATE;
    /// <summary>
    /// Holds a value from Random.Range(0, 100), which is 0 to 99 because the integer maximum is
    /// exclusive. It is rolled only when Greeted is false, or in the city whenever an event is
    /// pending. Otherwise the previous roll is reused, so repeated talks replay the same idle
    /// conversation.
    /// </summary>
    int DICE;                                                                   //Int for random chat
    /// <summary>
    /// Only ever set to true in this class, so after the first roll DICE stays fixed except for the
    /// city's event rerolls.
    /// </summary>
    bool Greeted = false;                                                       //Determines if NPC will say hello
    bool GenericSaid = false;                                                   //Determines if NPC has said its last generic message
    #endregion
    #region EVENTS
    /// <summary>
    /// Guard used inside FireEvent so that at most one event plays per call. EventCheck also
    /// returns false while it reads EVENTED.
    /// </summary>
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    public EVENT_STATUS E_STATE;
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
    NPC.QuestionState Question;                                                 //Stores question type
    /// <summary>
    /// QYes and QNo are set by Reply and stay set until QuestionReset clears them.
    /// </summary>
    bool QYes = false;                                                          //Yes Response
    bool QNo = false;                                                           //No Response
    bool Evented = false;
    #endregion
    #endregion

    #region INITIATIONS
    /// <summary>
    /// The references must be assigned before SpawnCheck runs, because its LEVEL case calls
    /// Anim.SetTrigger.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // SpawnCheck may deactivate this object during Awake, which hides the NPC for this save
        // state.
        SpawnCheck();
    }
    /// <summary>
    /// Fires the DATE trigger again each time an inn instance is enabled, so the pose is reapplied
    /// after the object is toggled off and on.
    /// </summary>
    public void OnEnable()
    {
        Anim = GetComponent<Animator>();
        if (POS_STATE == STATUS.HEARTHINN)
        {
            GetComponent<Animator>().SetTrigger("DATE");
        }
    }
    /// <summary>
    /// Clears both answer flags so the next Reply starts with neither one set.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    #endregion
    #region CHAT
    /// <summary>
    /// Clears Chatter first, because every method reached from here only appends lines.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        switch(POS_STATE)
        {
            case STATUS.CITY:
            // Sharing the CITY case means any unlisted POS_STATE value behaves like the city.
            default:
                NPCSettings.FacePlayer();
                QID = (int)GameMaster.GM.Save.Data.Quests[ID];
                // A pending event replaces the greeting and idle chat entirely. FireEvent then
                // plays at most one event dialogue and may advance quest stages in the save data.
                if (EventCheck())                                                                        //if event is waiting
                {
                    // Rerolled here so that the idle conversation after the event may differ from
                    // the one heard before.
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;                                                                //don't say hi
                    FireEvent();                                                               //fire event
                }
                else if (Greeted == false)
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                    NormalLoop();                                                 //generic loop
                }
                else                                                                                    //if will say generic message
                {
                    NormalLoop();                                                              //generic loop
                    // Leaves E_STATE open so the next Chat can detect a newly pending event.
                    E_STATE = EVENT_STATUS.OPEN;
                }
                break;
            // Dispatches on this character's own quest stage. LOCKED plays the rescue cutscene,
            // STAGE0 plays the recovery lines, and any later stage falls through to idle chat.
            case STATUS.LEVEL:
                switch(GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.LOCKED:
                        // The coroutine sets the quest to STAGE0 after its animation, so the next
                        // talk here reaches POST_STONE instead.
                        StartCoroutine(DESTONE());
                        break;
                    case SaveSystem.Quest.STAGE0:
                        POST_STONE();
                        break;
                    default:
                        if (Greeted == false)
                        {
                            DICE = UnityEngine.Random.Range(0, 100);
                            Greeted = true;
                        }
                        if (EventCheck() && !Evented)
                        {
                            Evented = true;
                            FireEvent();
                        }
                        else
                        {
                            NormalLoop();
                        }
                        break;
                }
                break;
            // Rolls once, then always uses the inn conversation set instead of NormalLoop.
            case STATUS.HEARTHINN:
                if (Greeted == false)
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                }
                HEARTHINN_CHAT();
                break;
        }
    }
    /// <summary>
    /// Uses the same LEVEL stage dispatch as Chat, but plays fixed conversations with no dice roll.
    /// Every placement other than LEVEL plays the same lines as the LEVEL default branch.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            case STATUS.LEVEL:
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.LOCKED:
                        // StartCoroutine runs DESTONE only up to its first yield, the 1.7 second
                        // wait, before returning. The coroutine adds its lines after that wait, so
                        // the Chatter.Clear at the end of this method does not remove them.
                        StartCoroutine(DESTONE());
                        break;
                    case SaveSystem.Quest.STAGE0:
                        Chatter.Add(UI.CreateSpeech(2, 7, "WHY WERE YOU EVEN HERE?", "BONNIE", 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "THERE'S SOME GRAVEN ON THE*LOOSE.*ONE OF THEM TRICKED ME WITH*ILLUSIONS SO THE OTHER COULD*EASILY HIT ME WITH AN ARROW.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "EVEN WITH THE ILLUSION, I*HEARD THAT ARROW AND ALMOST*AVOIDED IT.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(2, 0, "WELL NOT MANY PEOPLE WALK*OFF AN ARROW TO THE KNEE.", "BONNIE", 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "STRANGE THE ARROW ONLY*PETRIFIED BUT DIDN'T KILL.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(2, 7, "ALMOST LIKE THEY WANTED TO*SAVE YOU FOR LATER.", "BONNIE", 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S WHAT I WAS WORRIED*ABOUT.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    default:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "LOOK WHO IT IS,*FUGITIVE BONNIE PHEL.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SURE BROUGHT IN THE*CAVALRY.*KNIGHTS FROM THE GRAVE AND*HYRAIN?", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "EVEN SIR TOAN IS HERE*LOOKING FOR YOU.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(2, 0, "GUNNA ARREST ME?", "BONNIE", 6));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "CONSIDERING YOU SAVED ME I'LL*LOOK THE OTHER WAY THIS ONCE.", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "I'D RECOMMEND YOU TURN*YOURSELF IN BUT. . .", NameString, 5));
                        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL GIVE YA A HEAD START.", NameString, 5));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                }
                break;
            default:
                Chatter.Add(UI.CreateSpeech(ID, 0, "LOOK WHO IT IS,*FUGITIVE BONNIE PHEL.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SURE BROUGHT IN THE*CAVALRY.*KNIGHTS FROM THE GRAVE AND*HYRAIN?", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "EVEN SIR TOAN IS HERE*LOOKING FOR YOU.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(2, 0, "GUNNA ARREST ME?", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "CONSIDERING YOU SAVED ME I'LL*LOOK THE OTHER WAY THIS ONCE.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'D RECOMMEND YOU TURN*YOURSELF IN BUT. . .", NameString, 5));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL GIVE YA A HEAD START.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
        }
        Chatter.Clear();
    }
    /// <summary>
    /// Splits DICE into three bands. 66 to 99 gives the short greeting, 33 to 65 the rank
    /// conversation, and 0 to 32 the training talk. For example, a roll of 50 fails the first test
    /// and passes DICE &gt;= 33, so the rank conversation plays.
    /// </summary>
    public void HEARTHINN_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "HEY, BARAX.*HEY, COAL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "DON'T LET ME INTERRUPT YOUR*DATE.*HAVE A GOOD NIGHT!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(17, 0, "SEE YA.", "BARAX", 1));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . . AND THAT IS WHY I WANT TO*BECOME A WYVERN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 6, "A WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH,*I BET THAT SOUNDS WEIRD TO*SOMEONE OUTSIDE OF THE*KNIGHTS.*LOOK - THE KNIGHTS HAVE RANKS*IN TERMS OF STATUS, BUT MORE*IMPORTANTLY, WE HAVE COMBAT*RANKS.*THESE RANGE FROM 'guard', ALL THE*WAY TO THE GREATEST KNIGHTS TO*EVER LIVE.*wyverns.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT A HORRIBLE NAME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SIR TOAN CREATED THE RANK AND*SET THE HARSH REQUIREMENTS.*TO DATE I THINK THERE HAVE ONLY*BEEN FOUR.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(17, 0, "I THOUGHT IT WAS FIVE?", "BARAX", 1));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DOESN'T MATTER.*YOU NEED TO BE ABLE TO FIGHT AT*THE HIGHEST LEVEL WITHOUT MAGIC*OR ENCHANTMENTS.*YOU HAVE TO CLOSE THE GAP OF*THE UNGIFTED AND STAND*AGAINST THE LIKES OF TITANS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "BUT YOU HAVE MAGIC, RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH, BUT I LIKE A*CHALLENGE.*TO RAISE MY BODY TO ITS PEAK*FORM. . .*IF I CAN REACH THE RANK OF*WYVERN WITHOUT MY MAGIC, THEN*ME FIGHTING WITH MAGIC BECOMES*A NEW RANK ALL IT'S OWN.*I'LL PIONEER THE GREATEST RANK*IN HISTORY!", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "HOW ARE YOU TWO DOING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TAKING A BREAK.*WE WENT ON DEPLOYMENT.*TRYING TO GET BARAX HERE UP*A COMBAT RANK.*HOW YA DOIN', BIG GUY?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(17, 1, "I CAN HARDLY FEEL MY LEGS.*SHE'S TOUGH TO KEEP UP*WITH.", "BARAX", 1));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEH.*WE SHOULD GO OUT TOGETHER*SOMETIME, BELLE.*SEE WHAT YOU'VE GOT.*I BET YOU COULD REALLY BE*SOMETHING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 8, "OH I DON'T KNOW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "QUIT WITH THE BLUSHING*BRIDE ACT.*WE BOTH KNOW YOU CAN THROW*DOWN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "YEAH.*I GUESS YOU'RE RIGHT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THERE'S THE LOOK IN YOUR*EYES I'VE BEEN WANTING*TO SEE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I EXPECT GREAT THINGS*FROM YOU, KID.", NameString, 5));
        }
        // Every band reaches this single call, so exactly one conversation is sent for each roll.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion
    #region IDLE CHAT
    /// <summary>
    /// Splits DICE into four bands of 25 values: 75 to 99, 50 to 74, 25 to 49 and 0 to 24. For
    /// example, a roll of 30 fails the 75 and 50 tests and passes the 25 test, so the third
    /// conversation plays.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 75)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "IF THE GRAVEN ARE BACK,*SOMETHING BIG IS GOING ON.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WONDER IF THERE'S ANY*CONNECTION TO THE SEAS*BECOMING SO VIOLENT?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU THINK IT IS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MAYBE ANOTHER GRAVEN?*BUT I CAN'T EVEN IMAGINE WHAT*SORT OF MONSTER COULD WREAK*THAT MUCH HAVOC. . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "DON'T YOU THINK IT COULD*JUST BE WILD MAGIC OR*SOMETHING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NAH.*I'VE SEEN IT AT WORK.*IT TARGETS THINGS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO LONG AS THE SEAS ARE*CLEAR, IT'S CALM,", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "BUT THE SECOND SOMETHING GOES*OUT TO SEA, IT JUST STARTS*WRITHING WITH A FURY AND*THE SKY OPENS UP AND*UNLEASHES ITS WRATH.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "IF IT'S SO POWERFUL,*WHY NOT COME ASHORE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ITS POWER IS PROBABLY*LINKED TO THE SEA.*I'LL NEED TO INVESTIGATE*FURTHER.", NameString, 5));
        }
        else if (DICE >= 50)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU LOOK LIKE YOU ARE IN A*GOOD MOOD TODAY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*BARAX WAS JUST HERE AND TOLD*SOME OF HIS TERRIBLE JOKES.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "ARE THEY REALLY SO TERRIBLE*IF THEY MADE YOU SMILE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SUPPOSE NOT HUH.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "SO WHAT'S THE DEAL WITH*YOU AND BARAX?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING.*WHY WOULD YOU THINK THAT?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "I DUNNO, YOU TWO JUST SEEM*REALLY FRIENDLY.", "BELLE", 8));
        }
        else if (DICE >= 25)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU WORRIED ABOUT THE*GRAVEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "'COURSE.*BUT WE'LL BE READY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I KNOW THEY'RE UP TO*SOMETHING NOW,*AND WE'RE ABOUT TO BE*ALL HANDS ON DECK.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "ALL HANDS ON DECK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SENT A LETTER TO SIGRID.*WHATEVER THE GRAVEN ARE UP TO,*NOTHING CAN SURVIVE*HER.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE'VE CLEARLY GROWN TOO LAX.*SEEMS LIKE TROUBLE IS SUDDENLY*CROPPING UP EVERYWHERE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "REALLY?*I THOUGHT IT WAS JUST BONNIE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE IS A HUGE MESS, BUT*SHE'S NOT THE ONLY ONE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ELSE IS GOING ON?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THE SEAS ARE STILL LOCKED*DOWN,*SOMEONE STOLE URSYLA'S*TITLE,*A REAPER CAME INTO TOWN*AND BEAT ALL MY KNIGHTS,*NOT EVEN TO MENTION THE*GRAVEN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "YEAH, THAT DOES SOUND LIKE*A LOT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL FIGURE IT OUT.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Adds no lines of its own. It sends whatever Chatter already holds, so a caller must fill
    /// Chatter first.
    /// </summary>
    private void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion
    #region DIALOGUE MODIFIERS
    #region EMOTES
    /// <summary>
    /// Only turns the NPC toward the player. No dialogue is queued.
    /// </summary>
    public void ReactEmote()                                                    //Respond to incoming QE                                    
    {
        NPCSettings.FacePlayer();
    }                                    //Emote
    #endregion
    #endregion
    #region EVENTS
    /// <summary>
    /// Returns true only for the CITY placement, and only while E_STATE is OPEN. The checks follow
    /// the same priority order that FireEvent uses, and a true result is what routes Chat into
    /// FireEvent instead of NormalLoop.
    /// </summary>
    public bool EventCheck()
    {
        if(POS_STATE == STATUS.CITY)
        {
            if(E_STATE == EVENT_STATUS.EVENTED)
            {
                return false;
            }
            // This stops matching once FireEvent marks DATING_ADVICE[5] as collected, so the event
            // plays once per save.
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[5] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                return true;
            }
            // The checks on slots 19, 18 and 22 match only at STAGE1. FireEvent moves each of
            // these slots to STAGE2 when its event plays, which ends the match.
            if(GameMaster.GM.Save.Data.Quests[19] == SaveSystem.Quest.STAGE1)
            {
                return true;
            }
            if(GameMaster.GM.Save.Data.Quests[18] == SaveSystem.Quest.STAGE1)
            {
                return true;
            }
            if(GameMaster.GM.Save.Data.Quests[22] == SaveSystem.Quest.STAGE1)
            {
                return true;
            }
            // For this character's own quest, a listed stage counts as pending. Any stage not
            // listed falls to default and returns false.
            switch(GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    return true;
                case SaveSystem.Quest.STAGE1:
                    return true;
                case SaveSystem.Quest.STAGE2:
                    return true;
                case SaveSystem.Quest.STAGE4:
                    return true;
                case SaveSystem.Quest.STAGE5:
                    return true;
                case SaveSystem.Quest.STAGE6:
                    return true;
                default:
                    break;
            }
        }
        return false;
    }
    private void FireEvent()
    {
        // With the quest helper option on, the first child object is hidden whenever an event
        // fires.
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON && GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        // Each block runs only while E_STATE is still OPEN, and the first match sets it to
        // EVENTED, so only one event plays per call. For example, if slots 19 and 18 are both at
        // STAGE1, only LYLE_ORDER plays and slot 19 moves to STAGE2. The event for slot 18 waits
        // until the next talk.
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[5] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Marked collected before the dialogue is queued, so EventCheck stops reporting
                // this event.
                GameMaster.GM.Save.Data.DATING_ADVICE[5] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[19] == SaveSystem.Quest.STAGE1)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                LYLE_ORDER();
                // Advancing slot 19 past STAGE1 stops both EventCheck and this block from matching
                // it again.
                GameMaster.GM.Save.Data.Quests[19] = SaveSystem.Quest.STAGE2;
            }
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[18] == SaveSystem.Quest.STAGE1)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                TRENTON_ORDER();
                GameMaster.GM.Save.Data.Quests[18] = SaveSystem.Quest.STAGE2;
            }
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[22] == SaveSystem.Quest.STAGE1)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.Quests[22] = SaveSystem.Quest.STAGE2;
                KNIGHT_REC();
            }
        }
        if(E_STATE == EVENT_STATUS.OPEN)
        {
            if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE0)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Jumps straight from STAGE0 to STAGE2, so the next talk goes to the prerequisite
                // check.
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                OPEN_HEART();
            }
            else if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE1)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                APPLICATION();
            }
            else if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE2)
            {
                // At STAGE2, PREREQ_CHECK decides between finishing or asking for the blade, and
                // repeating the waiting lines.
                if(PREREQ_CHECK())
                {
                    // A player who already owns at least one oathblade skips the blade request:
                    // the quest completes at once and COLLECTION[26] is marked collected.
                    if (GameMaster.GM.Save.OATHBLADE_COUNT() >= 1)
                    {
                        GameMaster.GM.Save.Data.COLLECTION[26] = SaveSystem.COLLECTABLE.COLLECTED;
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                        ALREADY_OATHED();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                        WANTS_OATHBLADE();
                    }
                }
                else
                {
                    // No stage change is made here, so every talk replays the waiting lines until
                    // PREREQ_CHECK passes.
                    E_STATE = EVENT_STATUS.EVENTED;
                    APPROVAL_WAITING();
                }
            }
            else if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE4)
            {
                if (GameMaster.GM.Save.OATHBLADE_COUNT() >= 1)
                {
                    GameMaster.GM.Save.Data.COLLECTION[26] = SaveSystem.COLLECTABLE.COLLECTED;
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                    ALREADY_OATHED();
                }
                else
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                    WANTS_OATHBLADE();
                }
            }
            else if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE5)
            {
                if (GameMaster.GM.Save.OATHBLADE_COUNT() >= 1)
                {
                    GameMaster.GM.Save.Data.COLLECTION[26] = SaveSystem.COLLECTABLE.COLLECTED;
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                    OATHBLADE_RETURN();
                }
                else
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    OATHBLADE_WAITING();
                }
            }
        }
        // Resets the guard unconditionally, so EVENTED lasts only for the length of this call and
        // the next Chat can check for events again.
        E_STATE = EVENT_STATUS.OPEN;
    }
    /// <summary>
    /// At STAGE2, this passes only when slot 17 is at STAGE2, STAGE3, STAGE4 or QUESTCOMPLETE, and
    /// slots 18 and 19 are both QUESTCOMPLETE. For example, slot 17 at STAGE3 with slot 18 complete
    /// but slot 19 at STAGE2 returns false at the second test. At STAGE4 it depends only on owning
    /// an oathblade, and every other stage returns false.
    /// </summary>
    private bool PREREQ_CHECK()
    {
        switch(GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE2:
                switch(GameMaster.GM.Save.Data.Quests[17])
                {
                    case SaveSystem.Quest.STAGE2:
                    case SaveSystem.Quest.STAGE3:
                    case SaveSystem.Quest.STAGE4:
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        if(GameMaster.GM.Save.Data.Quests[18] != SaveSystem.Quest.QUESTCOMPLETE)
                        {
                            return false;
                        }
                        if (GameMaster.GM.Save.Data.Quests[19] != SaveSystem.Quest.QUESTCOMPLETE)
                        {
                            return false;
                        }
                        return true;
                    default:
                        return false;
                }
            case SaveSystem.Quest.STAGE4:
                if (GameMaster.GM.Save.OATHBLADE_COUNT() >= 1)
                {
                    return true;
                }
                return false;
            default:
                return false;
        }
    }
    /// <summary>
    /// FireEvent has already set the quest to QUESTCOMPLETE and marked the collection entry before
    /// calling this. It grants achievement 24 and queues the combined approval-and-blade
    /// conversation.
    /// </summary>
    private void ALREADY_OATHED()
    {
        GameMaster.GM.GrantAchievement(24);
        Chatter.Add(UI.CreateSpeech(1, 4, "I DID IT!*GOT THREE APPROVALS!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNEW YOU HAD IT IN YOU.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "SO WHAT NOW?*DO I JUST FILL OUT PAPERWORK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW YOU NEED MY APPROVAL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WAIT,*I THOUGHT YOU DID APPROVE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, IT'S JUST ONE MORE TEST.*I'M SURE IT WILL TAKE YOU*HARDLY ANY TIME AT ALL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BACK DURING THE WAR OF SCALES,*oathbind FRAGMENTED HERSELF*INTO INCREDIBLE BLADES.*FIND ONE AND COME BACK TO ME.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "UH,*OK.*I ALREADY FOUND ONE THOUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SERIOUSLY?*NICE WORK.*ALRIGHT, I'LL HANDLE YOUR*APPLICATION.*YOU'LL MAKE A GREAT KNIGHT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANK YOU!", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played when slot 18 is at STAGE1. FireEvent advances that slot to STAGE2 right after this
    /// call queues the lines.
    /// </summary>
    private void TRENTON_ORDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'S IT GOING WITH THE*RECOMMENDATIONS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "TRENTON SAID, 'IT'S NOT WITHIN*THE EXPECTATIONS OF HIS RANK*TO SIGN OFF ON APPLICANTS.'", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EVER THE STICK IN THE MUD.*TELL HIM I ORDER HIM TO GIVE*YOU SOME CHALLENGE TO COMPLETE*THEN.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS, COAL.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played when slot 19 is at STAGE1, which FireEvent then advances to STAGE2.
    /// </summary>
    private void LYLE_ORDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "LET ME GUESS -*LYLE'S BEING A BRAT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "SAID EVEN IF YOU ORDER HIM TO*HE'LL NEVER APPROVE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ASK HIM ABOUT LAST*MOURN'S BANE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT?*WHY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST ASK HIM.*I GOT A FEELING HE'LL CHANGE*HIS TUNE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT.*I'LL TRY IT.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played once, the first time slot 17 is at STAGE1 while DATING_ADVICE[5] is still
    /// uncollected.
    /// </summary>
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "NEED SOMETHING, BELLE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE ASKED ME TO*GO AROUND ASKING FOR DATING*ADVICE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BARAX, HUH?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 8, "NO?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TELL HIM TO ASK HER OUT.*HE DOESN'T NEED TIPS,*HE JUST NEEDS TO GO FOR IT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'LL TELL HIM.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played when slot 22 is at STAGE1. FireEvent sets that slot to STAGE2 before calling here,
    /// and the order is harmless because this method only queues lines.
    /// </summary>
    private void KNIGHT_REC()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "HEY, COAL.*IF I HAVE A FRIEND THAT WANTS*TO BECOME A KNIGHT WHAT SHOULD*SHE DO?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE ATTEND A KNIGHT*ACADEMY YET?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THEN UNLESS SHE DOES SOMETHING*TO IMPRESS ME, THAT'S*IMPOSSIBLE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE'LL NEED TO ATTEND AN*ACADEMY FIRST.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH.*OK.*THANKS COAL.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOT THE ANSWER YOU WERE LOOKING*FOR, BUT IT'S THAT WAY FOR A*REASON.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH,*NO,*I UNDERSTAND.*I'LL LET HER KNOW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL LOOK FORWARD TO HER*APPLICATION IN A FEW YEARS.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Starts this character's own quest. FireEvent moves it from STAGE0 to STAGE2 when this plays.
    /// </summary>
    private void OPEN_HEART()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP, BELLE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOTHING, REALLY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ARE YOU DOING WITH YOUR*LIFE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'VE GOT A LOT OF TALENT.*YOU SHOULD USE IT.*WHO KNOWS WHAT YOU COULD*ACHIEVE.*WHY DON'T YOU APPLY TO JOIN*THE KNIGHTS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 8, "I DUNNO. . .*I DIDN'T GO TO AN ACADEMY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T CARE ABOUT THAT.*I'LL HANDLE YOUR APPLICATION.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU CAN GET APPROVAL FROM*THREE OF MY KNIGHTS I'LL GET*YOU IN.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "ARE YOU SURE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU THINK I'D OFFER IF I*WEREN'T?*GET TO IT GIRL.*LET'S SEE WHAT YOU GOT.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Played when this character's own quest is at STAGE1, which FireEvent moves to STAGE2.
    /// </summary>
    private void APPLICATION()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "THIS EVENT SHOULD NO LONGER OCCUR?", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Makes no state change. It repeats on every city talk at STAGE2 until PREREQ_CHECK passes.
    /// </summary>
    private void APPROVAL_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW IS IT GOING GETTING THOSE*APPROVALS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "GOING ALRIGHT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU CAN DO THIS.*YOU'RE CAPABLE OF DOING GREAT*THINGS.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Queued after FireEvent sets the quest to STAGE5, so later talks go to the blade checks.
    /// </summary>
    private void WANTS_OATHBLADE()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "I DID IT!*GOT THREE APPROVALS!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNEW YOU HAD IT IN YOU.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "SO WHAT NOW?*DO I JUST FILL OUT PAPERWORK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW YOU NEED MY APPROVAL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WAIT,*I THOUGHT YOU DID APPROVE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, IT'S JUST ONE MORE TEST.*I'M SURE IT WILL TAKE YOU*HARDLY ANY TIME AT ALL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT IS IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BACK DURING THE WAR OF SCALES,*oathbind FRAGMENTED HERSELF*INTO INCREDIBLE BLADES.*FIND ONE AND COME BACK TO ME.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "UH,*OK.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Repeats on every talk at STAGE5 until the player holds an oathblade.
    /// </summary>
    private void OATHBLADE_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK FINDING ONE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT YET, BUT I'M KEEPING MY*EYES PEELED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I HEAR MANY OF THEM WERE*HIDDEN BEHIND ILLUSIONS.*KEEP AN EYE OUT FOR THINGS*THAT LOOK OFF.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS FOR THE HELP!", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Grants the same achievement as ALREADY_OATHED. Both paths end the quest at QUESTCOMPLETE, so
    /// only one of them can run per save.
    /// </summary>
    private void OATHBLADE_RETURN()
    {
        GameMaster.GM.GrantAchievement(24);
        Chatter.Add(UI.CreateSpeech(1, 0, "I FINALLY FOUND ONE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE WORK.*ALRIGHT,*I WILL HANDLE YOUR*APPLICATION.*YOU'LL MAKE A GREAT KNIGHT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANK YOU.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion
    #region RESPONSES
    /// <summary>
    /// Clears Chatter and records the answer. Because the flags are only set here and never
    /// cleared, calling Reply(true) and then Reply(false) without QuestionReset leaves both flags
    /// true.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        // Only the default case exists, so every value of Question records the answer in the same
        // way.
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
    #endregion
    #region CUTSCENE
    /// <summary>
    /// Runs the rescue cutscene. It locks the game and the player, plays the animation and sound,
    /// waits 1.7 seconds, moves the quest to STAGE0 and queues lines for the active character. It
    /// then waits for the dialogue to close before granting achievements and releasing both locks.
    /// </summary>
    IEnumerator DESTONE()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);
        Anim.SetTrigger("DESTONE");
        GameMaster.GM.PC.PlaySFX((int)PlayerCharacter.ABILITY_SFX.DESTONE);
        yield return new WaitForSeconds(1.7f);
        // The stage changes before the dialogue, so any Chat during the conversation already sees
        // STAGE0 and plays POST_STONE rather than restarting the cutscene.
        GameMaster.GM.Save.Data.Quests[ID]= SaveSystem.Quest.STAGE0;
        // Only the two listed characters add lines. Any other active character adds nothing, so
        // InitiateChat receives Chatter as it stood when the coroutine started.
        switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
        {
            case PlayerCharacter.CHARACTER.BELLE:
                Chatter.Add(UI.CreateSpeech(ID, 1, "WHOEVER THEY ARE,*THEY GOT A LOT'A NERVE. . .", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 6, "ARE YOU ALRIGHT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "IT'S GONNA TAKE MORE THAN AN*ENCHANTED ARROW TO PUT ME DOWN.*YOU ARE?", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 5, "BELLE.*YOU'RE GENERAL COAL, RIGHT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "JUST CALL ME COAL.*THANKS FOR THE ASSIST.", NameString, 5));
                break;
            case PlayerCharacter.CHARACTER.BONNIE:
                Chatter.Add(UI.CreateSpeech(ID, 0, "THEY GOT A LOTTA NERVE.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(2, 0, "FIGURE YOU CAN GET OUT OF*HERE OK?", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH,*I'LL BE FINE.", NameString, 5));
                break;
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Yields once per frame until the UI's Typer returns to INACTIVE, which keeps the cutscene
        // locks in place while the dialogue is still open.
        while(GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        // Each achievement is granted only if the overall data does not already mark it completed.
        // Achievement 14 also requires RESCUE_CHECK to return true.
        if(GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.GrantAchievement(7);
        }
        if(GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            if(GameMaster.GM.Save.RESCUE_CHECK())
            {
                GameMaster.GM.GrantAchievement(14);
            }
        }
        // Both locks are released only after the dialogue has closed and any achievements have
        // been granted.
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.PC.CutsceneLock(false);
    }
    /// <summary>
    /// Makes no state change, so every level talk at STAGE0 repeats these lines.
    /// </summary>
    private void POST_STONE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "MY BODY'S GONNA NEED A MINUTE*TO RECOVER FROM PETRIFICATION.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 1, "COME LOOK ME UP IN grevenfel*LATER.*I'LL BE IN THE CITY BARRACKS.*WE'LL TALK THERE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion
    /// <summary>
    /// Decides visibility from the save data. Inn instances stay active only when slot 17 is
    /// QUESTCOMPLETE. Level instances stay active, posed with the STONE trigger, only while this
    /// character's quest is LOCKED. City instances are hidden only while it is LOCKED. For example,
    /// at LOCKED the level copy shows and the city copy hides, and at any later stage the reverse
    /// holds.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            case STATUS.HEARTHINN:
                // The DATE trigger is set before the visibility test, so a hidden inn copy already
                // has it set, and OnEnable sets it again if the object is reactivated.
                GetComponent<Animator>().SetTrigger("DATE");
                if (GameMaster.GM.Save.Data.Quests[17] != SaveSystem.Quest.QUESTCOMPLETE)
                {
                    gameObject.SetActive(false);
                }
                break;
            case STATUS.LEVEL:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    Anim.SetTrigger("STONE");
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
            case STATUS.CITY:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }
}
