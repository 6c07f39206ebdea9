/*
 * Runs one baker character in several placements: a city/tavern storyline version, an arcade
 * stand, and five food stations that each trade a cooked treat for one ingredient. Awake reads the
 * save data to decide whether this placement should exist and whether to show its ingredient icon.
 * Chat is the entry point for each conversation: it clears the shared Chatter list, picks a branch
 * from POS_STATE and the save flags, and one helper fills Chatter and hands it to the UI. Save
 * data is changed as a side effect of picking a branch: quest stages, collection slots and
 * achievements.
 */
using System.Collections.Generic;
using UnityEngine;

public class CLAIRE : MonoBehaviour
{
    
    enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }

    private NPC.QuestionState Question;
     

    /// <summary>
    /// Placement of this instance. CITY and TAVERN share the storyline branch in Chat, ARCADE gives
    /// one fixed line, and the other five are food stations, each tied to one odd COLLECTION slot.
    /// </summary>
    public enum STATUS { CITY, FLOAT, WING, GHOST, FLIGHT, FIRE, TAVERN, ARCADE }
    public enum EVENT_STATUS {OPEN, EVENTED }

    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Used both as this speaker's id in CreateSpeech and as the index of this character's own
    /// entry in Quests, so changing it moves both.
    /// </summary>
    private int ID = 9;
    private int QID;
    /// <summary>
    /// Random roll in 0–99 (the int overload of Random.Range excludes the max). It is rolled only
    /// on the first greeting or on an event, so later NormalLoop calls keep the same half of the
    /// dialogue for as long as this instance lives.
    /// </summary>
    private int DICE;

    private bool QYes, QNo; 
    /// <summary>
    /// Per-instance and not saved: the first chat after the scene loads plays Greet, and later
    /// chats fall through to NormalLoop.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    /// <summary>
    /// Per-instance and only ever set to true in this class, so at most one storyline event can
    /// play for each loaded instance.
    /// </summary>
    private bool Evented;
    private Animator Anim; 
    private Animator EmoteAnim;
    private string NameString = "CLAIRE";
    /// <summary>
    /// Shared buffer that every dialogue helper appends to before calling InitiateChat. Chat,
    /// BONNIE_CHAT and Reply clear it; the helpers themselves don't, so they depend on one of those
    /// callers clearing it first.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();


    /// <summary>
    /// Set per placed object, not by code in this class. It drives SpawnCheck, the Awake icon
    /// setup, Chat, MISSING_INGREDIENT, OWN_INGREDIENT_DELIVERED and FOOD_READY.
    /// </summary>
    public STATUS POS_STATE;
    /// <summary>
    /// Acts as a guard within one FireEvent call. Each event branch sets it to EVENTED so that
    /// later branches skip, and FireEvent and NormalLoop set it back to OPEN.
    /// </summary>
    public EVENT_STATUS E_STATE;

    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // SetActive(false) inside SpawnCheck does not end this method, so the icon setup below
        // still runs on a placement that has just been hidden.
        SpawnCheck();
        
        // For each food station, child 1 is hidden and then shown again with an item sprite only
        // while the station's own slot is still UNCOLLECTED. The sprite index is always the slot
        // minus one; for example, FLOAT checks COLLECTION[5] and shows ITEMS[4]. CITY, TAVERN and
        // ARCADE leave child 1 as it is.
        switch (POS_STATE)
        {
            case STATUS.FLOAT:
                this.transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    this.transform.GetChild(1).gameObject.SetActive(true);
                    this.transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[4];
                }
                break; 

            case STATUS.FLIGHT:
                this.transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    this.transform.GetChild(1).gameObject.SetActive(true);
                    this.transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[8];
                }
                break;

            case STATUS.WING:
                this.transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    this.transform.GetChild(1).gameObject.SetActive(true);
                    this.transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[2];
                }
                break;

            case STATUS.FIRE:
                this.transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    this.transform.GetChild(1).gameObject.SetActive(true);
                    this.transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[0];
                }
                break;

            case STATUS.GHOST:
                this.transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    this.transform.GetChild(1).gameObject.SetActive(true);
                    this.transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[6];
                }
                break;
        }
    }

     
    /// <summary>
    /// Clears both answer flags that Reply sets.
    /// </summary>
    void QuestionReset() 
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Entry point for each conversation. It resets Chatter and turns the NPC to the player, then
    /// routes by placement, so exactly one dialogue helper runs and starts the UI chat.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {

            case STATUS.FLOAT:
                // A station whose own slot is already collected always serves its treat. Otherwise
                // INGREDIENT_CHECK looks at all five ingredient pairs, not just this station's, so
                // the player can hand in, say, a spirit fruit at the FIRE station.
                if (GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.COLLECTED) { FOOD_READY();  }
                else if (INGREDIENT_CHECK() == true) { INGREDIENT_TURNIN(); }
                else {MISSING_INGREDIENT(); }
                break;

            case STATUS.FLIGHT:
                if (GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.COLLECTED) { FOOD_READY(); }
                else if (INGREDIENT_CHECK() == true) { INGREDIENT_TURNIN(); }
                else { MISSING_INGREDIENT(); }
                break;

            case STATUS.WING:
                if (GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.COLLECTED) { FOOD_READY(); }
                else if (INGREDIENT_CHECK() == true) { INGREDIENT_TURNIN(); }
                else { MISSING_INGREDIENT(); }
                break;

            case STATUS.FIRE:
                if (GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.COLLECTED) { FOOD_READY(); }
                else if (INGREDIENT_CHECK() == true) { INGREDIENT_TURNIN(); }
                else { MISSING_INGREDIENT(); }
                break;

            case STATUS.GHOST:
                if (GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.COLLECTED) { FOOD_READY(); }
                else if (INGREDIENT_CHECK() == true) { INGREDIENT_TURNIN(); }
                else { MISSING_INGREDIENT(); }
                break;

            // The arcade placement has no state and always says the same single line.
            case STATUS.ARCADE:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE PREPARED SOME PERFECT*TREATS TO HELP YOU WITH*YOUR JOURNEY.*PLEASE DO GIVE THEM A LOOK.", NameString, 7));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break; 


            // CITY and TAVERN, in this priority order: first meeting, any pending ingredient, a
            // storyline event, the greeting, and then idle talk.
            default:
                // Meet moves Quests[9] off INACTIVE, so this first-meeting branch can run only
                // once per save.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE) { Meet(); }
                else if (INGREDIENT_CHECK() == true) { INGREDIENT_TURNIN(); }
                else if (EventCheck() == true && Evented == false)
                { 
                    // The event dialogue doesn't use DICE; it is rolled here so that NormalLoop
                    // has a value on the chats that follow.
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                    Evented = true;
                    FireEvent();
                }

                else if (Greeted == false) { DICE = UnityEngine.Random.Range(0, 100); Greeted = true; Greet();  }
                else { E_STATE = EVENT_STATUS.OPEN; NormalLoop(); }
               
                break; 
        }
    }

    
    /// <summary>
    /// Picks one of four idle exchanges: Quests[20] at QUESTCOMPLETE chooses the after-hiring pair,
    /// and DICE &gt;= 50 chooses the first of each pair. For example, DICE 73 before hiring gives
    /// the "staring at it" lines on every later chat. It appends to Chatter without clearing it,
    /// which relies on Chat having already done so.
    /// </summary>
    public void NormalLoop()
    {
        if (GameMaster.GM.Save.Data.Quests[20] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "I WONDER WHAT I'LL CALL IT?", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 5, "CALL WHAT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "MY BAKERY!*I'VE NEVER REALLY THOUGHT*ABOUT IT.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "YOU SHOULD ASK BARAX.*HE'LL COME UP WITH A GREAT*PUN NAME.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*I'M NOT SURE I WANT THE NAME OF*MY INVESTMENT TO BE A JOKE.", NameString, 7));
            }

            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "SARIAH PROVIDES ME WITH ALL*SORTS OF INGREDIENTS.*I'M GETTING TO TRY ALL SORTS*OF NEW THINGS.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "OH YEAH?*WHEN DO CHIME AND I GET TO TRY*THESE NEW THINGS?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HM. . .*ONCE THEY ARE PERFECT.*THEY STILL NEED A BIT OF*TWEAKING.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "IF YOU EVER NEED TASTE TESTERS,*YOU KNOW WHO TO CALL.", "BELLE", 8));
            }
        }

        else
        {
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(1, 7, "NO REALLY, WHY ARE YOU STARING*AT IT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "OH, YOU KNOW.*JUST DREAMING ABOUT THE*FUTURE.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "AH,*I GET IT.*WITH WHAT YOU CAN DO I'M*SURE YOU'LL MAKE IT IN NO TIME.", "BELLE", 8));
            }

            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HM. . .*WHAT'S WRONG WITH MS.*ELINORE?", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 7, "WHAT'S THE CUT SHE'S GIVING*YOU?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WELL AFTER HER CUT,*TAXES,*HANDLING FEES,*ADVERTISING FEES-", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 8, "OH CLAIRE. . .", "BELLE", 8));
            }
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Called from outside this class and clears Chatter itself. Arcade mode gets a two-line hello;
    /// otherwise the full reunion dialogue plays.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEY BONNIE!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(2, 9, "HEY CLAIRE.", "BONNIE", 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE?!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(2, 9, "HEY CLAIRE.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHERE HAVE YOU BEEN?!*ARE YOU OK?*I'VE BEEN LOOKING FOR YOU.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(2, 7, "THAT EXPLAINS THE POP*UP SHOPS I GUESS, HUH?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL I DIDN'T THINK I'D RUN*INTO A FUGITIVE IN TOWN.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(2, 9, "YOU LOOK LIKE YOU ARE DOIN'*ALRIGHT.*HOW GOES THE BAKING?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "GREAT!*I'VE BEEN REALLY IMPROVING*MY RECIPES LATELY.*I'M HOPING TO FINALLY START MY*OWN SHOP.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(2, 0, "WELL,*JUST YOU WAIT.*I'LL BE YOUR FIRST CUSTOMER.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT YOU'RE A WANTED CRIMINAL.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(2, 9, "I'LL MAKE IT WORK.", "BONNIE", 6));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Same four-way split as NormalLoop: hired or not by Quests[20], then DICE &gt;= 50 for the
    /// first variant.
    /// </summary>
    void Greet()
    {
        if (GameMaster.GM.Save.Data.Quests[20] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO, BELLE!", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "HOW ARE YOU LIKING IT*HERE, CLAIRE?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S WONDERFUL!*SARIAH IS PAYING ME WELL, TOO.*I THINK SHE REALLY LIKES MY*SWEETS!", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S GREAT!*I BET YOU'LL HAVE YOUR OWN*PLACE IN NO TIME.", "BELLE", 8));

            }

            else
            {
                Chatter.Add(UI.CreateSpeech(1, 4, "IT SMELLS DIVINE IN HERE.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WAIT 'TILL YOU TASTE WHAT I'M*MAKING!", NameString, 7));
            }
        }

        else
        {
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(1, 4, "HEY, CLAIRE.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO, BELLE.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 5, "WHY ARE YOU STARING AT THIS*BUILDING?*", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "OH, NO REASON.", NameString, 7));
            }

            else
            {

                Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*GOODNESS, I AM TIRED.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 5, "WHY'S THAT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "JUST RAN A DELIVERY TO ELINORE.*SHE'S SELLING QUITE A LOT OF*MY GOODS!*ISN'T THAT GREAT?", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 8, "ELINORE?*OH GOSH, YOU'RE WORKING WITH*HER?", "BELLE", 8));
            }
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Starts this character's quest at STAGE0 before the lines are queued. Chat checks that stage
    /// to decide whether a first meeting is needed.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*I DON'T THINK WE'VE MET.*I'M CLAIRE. LOVELY TO MEET*YOU.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "BELLE,*NICE TO MEET YOU TOO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }


    public void ReactEmote() { NPCSettings.FacePlayer(); }


    /// <summary>
    /// Answers whether FireEvent has something to play, using the same conditions FireEvent tests,
    /// so the two must be kept in step.
    /// </summary>
    public bool EventCheck()
    {
        // A public field, so a value of EVENTED set from outside also blocks events.
        if (E_STATE == EVENT_STATUS.EVENTED) { return false; }
        // The dating-advice event counts only while quest 17 is at STAGE1 and DATING_ADVICE[6] is
        // still UNCOLLECTED; FireEvent marks that slot so the event plays once.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[6] == SaveSystem.COLLECTABLE.UNCOLLECTED) { return true; }

        // Quest 20 has events only at STAGE1 (job offer) and STAGE4 (hiring); the stages in
        // between have none.
        switch (GameMaster.GM.Save.Data.Quests[20])
        {
            case SaveSystem.Quest.STAGE1: { return true; }
            case SaveSystem.Quest.STAGE4: { return true; }
        }

        // Quest 25 has events at STAGE3 (cake request) and at STAGE4 and STAGE5 (reminder or cake
        // handover).
        switch (GameMaster.GM.Save.Data.Quests[25])
        {
            case SaveSystem.Quest.STAGE3: { return true; }
            case SaveSystem.Quest.STAGE4: { return true; }
            case SaveSystem.Quest.STAGE5: { return true; }
        }

        return false;
    }
 

    /// <summary>
    /// Asks for the station's own ingredient. ARCADE, CITY and TAVERN have no case here, but Chat
    /// only calls this for the five stations.
    /// </summary>
    private void MISSING_INGREDIENT()
    {
        switch (POS_STATE)
        {
            case STATUS.FLOAT:
                // Only the FLOAT station also starts this character's quest, as FLOUR does, so a
                // player who reaches this station before meeting her in the city still gets
                // Quests[9] moved off INACTIVE.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE) { GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0; }
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME SOME*cloud flour I CAN WHIP*SOMETHING TOGETHER IN NO TIME!", NameString, 7));
                break; 

            case STATUS.WING:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME SOME*divine chocolate*I CAN WHIP SOMETHING TOGETHER*IN NO TIME!", NameString, 7));
                break; 

            case STATUS.FIRE:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME AN*ignis chili*I CAN WHIP SOMETHING TOGETHER*IN NO TIME!", NameString, 7));
                break; 

            case STATUS.GHOST:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME A*spirit fruit*I CAN WHIP SOMETHING TOGETHER*IN NO TIME!", NameString, 7));
                break; 

            case STATUS.FLIGHT:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME A*star bean*I CAN WHIP SOMETHING TOGETHER*IN NO TIME!", NameString, 7));
                break;
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }


    /// <summary>
    /// Each ingredient uses a pair of slots: the even slot must be COLLECTED and the odd slot right
    /// after it UNCOLLECTED. For example, COLLECTION[6] collected with COLLECTION[7] uncollected
    /// returns true. The first matching pair wins, and it returns false when no pair matches.
    /// </summary>
    private bool INGREDIENT_CHECK()
    {
        if (GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[0] == SaveSystem.COLLECTABLE.COLLECTED) { return true; }
        else if (GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[2] == SaveSystem.COLLECTABLE.COLLECTED) { return true; }
        else if (GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[4] == SaveSystem.COLLECTABLE.COLLECTED) { return true; }
        else if (GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[6] == SaveSystem.COLLECTABLE.COLLECTED) { return true; }
        else if (GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[8] == SaveSystem.COLLECTABLE.COLLECTED) { return true; }
        else { return false; }
    }


    /// <summary>
    /// Marks slot 5, which makes the FLOAT station serve food from now on and stops
    /// INGREDIENT_CHECK from matching this pair again.
    /// </summary>
    private void FLOUR()
    {
        // Same quest start as in MISSING_INGREDIENT, so a turn-in at FLOAT also counts as meeting
        // her.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE) { GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0; }
        Chatter.Add(UI.CreateSpeech(ID, 0, "PERFECT!*THAT'S cloud flour!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DIDN'T FIND IT IN SOME*OLD CHEST, DID YOU?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL MAKE YOU skycakes*ANYTIME YOU WANT AS THANKS.", NameString, 7));
        GameMaster.GM.Save.Data.COLLECTION[5] = SaveSystem.COLLECTABLE.COLLECTED;
    }

    private void PEPPER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU FOUND AN ignis chili!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BE CAREFUL NOT TO TOUCH*YOUR EYES AFTER HANDLING IT!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SWEET AND SPICY UNITED. . .*A DANGEROUS COMBINATION!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW I CAN WHIP UP*blaze cupcakes ANYTIME!*THANKS FOR YOUR HELP, BELLE!", NameString, 7));
        GameMaster.GM.Save.Data.COLLECTION[1] = SaveSystem.COLLECTABLE.COLLECTED;
    }

    private void CHOCOLATE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "IS THAT SOME divine chocolate?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN BARELY RESIST EATING IT.*IT LOOKS SO TASTY. . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . . OOPS!*SORRY I GOT DISTRACTED FOR*A SECOND THERE!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANYTIME YOU WANT angel donuts,*HELP YOURSELF!", NameString, 7));
        GameMaster.GM.Save.Data.COLLECTION[3] = SaveSystem.COLLECTABLE.COLLECTED;
    }

    private void BEAN()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH COOL,*A star bean!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WITH THIS, SLEEP IS*FINALLY OPTIONAL!*THINK OF ALL THE TIME*I'LL HAVE TO BAKE!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW I CAN BREW star espresso!*THANKS FOR YOUR HELP!", NameString, 7));
        GameMaster.GM.Save.Data.COLLECTION[9] = SaveSystem.COLLECTABLE.COLLECTED;
    }

    /// <summary>
    /// Grants achievement 36 on every call, but the slot write below makes INGREDIENT_TURNIN skip
    /// this method afterwards.
    /// </summary>
    private void FRUIT()
    {
        GameMaster.GM.GrantAchievement(36);
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH,*CREEPY!*A spirit fruit!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DOESN'T IT LOOK LIKE IT'S*STARING AT YOU?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW I CAN MAKE phantom flan!*IT'S SCARY DELICIOUS.*THANKS!", NameString, 7));
        GameMaster.GM.Save.Data.COLLECTION[7] = SaveSystem.COLLECTABLE.COLLECTED;
    }

    /// <summary>
    /// Hands in every pending ingredient at once. The five checks are independent ifs, so holding a
    /// chili and a star bean queues the PEPPER lines and then the BEAN lines in one chat and marks
    /// slots 1 and 9.
    /// </summary>
    private void INGREDIENT_TURNIN()
    {
        // Achievement 35 is granted on the first turn-in of any ingredient at any placement.
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[35] != SaveSystem.ACHIEVEMENT.COMPLETED) { GameMaster.GM.GrantAchievement(35); }
        // Each helper writes its odd slot, so later calls to INGREDIENT_CHECK and
        // OWN_INGREDIENT_DELIVERED already see the delivery.
        if (GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[0] == SaveSystem.COLLECTABLE.COLLECTED) { PEPPER(); }
        if (GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[2] == SaveSystem.COLLECTABLE.COLLECTED) { CHOCOLATE(); }
        if (GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[4] == SaveSystem.COLLECTABLE.COLLECTED) { FLOUR(); }
        if (GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[6] == SaveSystem.COLLECTABLE.COLLECTED) { FRUIT(); }
        if (GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.UNCOLLECTED && GameMaster.GM.Save.Data.COLLECTION[8] == SaveSystem.COLLECTABLE.COLLECTED) { BEAN(); }
        // The chat starts before the object changes below, and those changes read the slots the
        // helpers just wrote.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Hides the icon once this placement's own slot is filled. Since OWN_INGREDIENT_DELIVERED
        // answers true for every status without a slot, CITY and TAVERN also hide their child 1 on
        // any turn-in.
        if (OWN_INGREDIENT_DELIVERED()) { this.transform.GetChild(1).gameObject.SetActive(false); }
        // Every placement except CITY whose own check passes, TAVERN included through the default
        // true, turns on the sibling at parent child 0 and calls Enable_Food on its Pickup.
        if (POS_STATE != STATUS.CITY && OWN_INGREDIENT_DELIVERED())
        {
            transform.parent.GetChild(0).gameObject.SetActive(true);
            transform.parent.GetChild(0).gameObject.GetComponent<Pickup>().Enable_Food();
        }
    }

    /// <summary>
    /// Maps each station to its odd slot, the same slots Awake and Chat use.
    /// </summary>
    private bool OWN_INGREDIENT_DELIVERED()
    {
        switch (POS_STATE)
        {
            case STATUS.FIRE: return GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.COLLECTED;
            case STATUS.WING: return GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.COLLECTED;
            case STATUS.FLOAT: return GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.COLLECTED;
            case STATUS.GHOST: return GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.COLLECTED;
            case STATUS.FLIGHT: return GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.COLLECTED;
            // Placements with no ingredient of their own count as delivered.
            default: return true;
        }
    }

    /// <summary>
    /// Only the five stations have lines. Any other placement would open an empty chat, but Chat
    /// calls this only for the stations.
    /// </summary>
    private void FOOD_READY()
    {
        switch (POS_STATE)
        {
            case STATUS.FLOAT:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME skycakes*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE AS MANY AS YOU WANT!*SINCE THEY'RE LIGHTER THAN*AIR, YOU'LL LOSE WEIGHT*THE MORE YOU EAT!", NameString, 7));

                break; 

            case STATUS.WING:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME angel donuts*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHEN I EAT THESE, I FEEL LIKE*I COULD SPROUT WINGS AND*LEAVE MY WORRIES BEHIND . . .", NameString, 7));
                break; 

            case STATUS.FIRE:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME blaze cupcakes*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "SPICY AND SWEET - MY FAVORITE!*PLEASE AVOID EATING NEAR*FLAMMABLE OBJECTS OR INDOORS.", NameString, 7));
                break; 

            case STATUS.GHOST:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME phantom flan*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WATCH YOUR STEP AFTER*EATING THIS! THE TASTE IS SO*OTHERWORLDLY, YOU MIGHT JUST*PASS THROUGH THINGS . . .", NameString, 7));
                break; 

            case STATUS.FLIGHT:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME star espresso*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "ONLY ONE AT A TIME THOUGH!*I THINK TWO MAY ACTUALLY*BE FATAL.", NameString, 7));
                break;

        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }


    /// <summary>
    /// Plays at most one storyline event per call. The three blocks are tried in priority order
    /// (dating advice, birthday cake, job quest), and each runs only while E_STATE is still OPEN.
    /// </summary>
    private void FireEvent()
    {
        // With the quest helper option ON, child 0 is hidden as soon as an event starts; with it
        // OFF, child 0 is left alone.
        switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER) 
        {
            case SaveSystem.TOGGLE.OFF: { break; }
            case SaveSystem.TOGGLE.ON: { this.transform.GetChild(0).gameObject.SetActive(false); break; }
        }


        // If dating advice and a cake or job stage are all pending, only the dating advice plays
        // here. Evented then blocks the others until the instance is loaded again.
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[6] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED; GameMaster.GM.Save.Data.DATING_ADVICE[6] = SaveSystem.COLLECTABLE.COLLECTED; DATING_ADVICE();
            }
        }


        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[25])
            {
                // The request moves quest 25 straight from STAGE3 to STAGE5, so later visits fall
                // into the STAGE5 case below.
                case SaveSystem.Quest.STAGE3: { E_STATE = EVENT_STATUS.EVENTED; GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE5; REQUEST_CAKE(); break; }
                case SaveSystem.Quest.STAGE4: { E_STATE = EVENT_STATUS.EVENTED; CAKE_REMINDER(); break; }

                // The cake is handed over only when both COLLECTION[21] and COLLECTION[22] are
                // collected, and that moves quest 25 to STAGE6. Any other state gives the reminder
                // and leaves the stage as it is.
                case SaveSystem.Quest.STAGE5:
                    {
                        if (GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.COLLECTED)
                        {
                            if (GameMaster.GM.Save.Data.COLLECTION[22] == SaveSystem.COLLECTABLE.COLLECTED) { E_STATE = EVENT_STATUS.EVENTED; GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE6; GET_CAKE(); }
                            else { E_STATE = EVENT_STATUS.EVENTED; CAKE_REMINDER(); }
                        }

                        else { E_STATE = EVENT_STATUS.EVENTED; CAKE_REMINDER(); }
                        break;
                    }
            }
        }

        // Quest 20 advances STAGE1 to STAGE2 with the offer, and STAGE4 to QUESTCOMPLETE with the
        // hiring. At STAGE4 SpawnCheck keeps only the TAVERN placement active, so the hiring plays
        // there.
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[20])
            {
                case SaveSystem.Quest.STAGE1: { E_STATE = EVENT_STATUS.EVENTED; GameMaster.GM.Save.Data.Quests[20] = SaveSystem.Quest.STAGE2; JOB_OFFER(); break; }
                case SaveSystem.Quest.STAGE4: { GameMaster.GM.Save.Data.Quests[20] = SaveSystem.Quest.QUESTCOMPLETE; E_STATE = EVENT_STATUS.EVENTED; NEW_HIRE(); break; }
            }
        }


        // The reset runs even when an event fired, so EVENTED never outlasts this call; repeat
        // events are prevented by Evented instead.
        E_STATE = EVENT_STATUS.OPEN;
    }


    private void JOB_OFFER()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "CLAIRE, I'VE GOT THE PERFECT*OPPORTUNITY FOR YOU!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M LISTENING.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "HAVE YOU HEARD OF THE*HEARTHINN?*SARIAH IS LOOKING TO HIRE*SOMEONE TO MAKE BAKED GOODS*AND TREATS.*YOU'LL HAVE A FULL KITCHEN*WITH LIMITLESS SUPPLIES!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*YOU KNOW,*THAT DOES SOUND PERFECT-*OR AT THE VERY LEAST CLOSE*ENOUGH!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "SHE'LL PAY A HECK OF A LOT*BETTER THAN ELINORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL GO SPEAK WITH HER.*THANK YOU FOR PASSING ALONG THIS*LOVELY OPPORTUNITY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WHAT ARE FRIENDS FOR,*RIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YES!*FRIENDS INDEED!", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void NEW_HIRE()
    {
        GameMaster.GM.GrantAchievement(19);
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*THIS WILL DO FOR NOW.*THANK YOU, BELLE!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WITH WHAT SARIAH AGREED TO PAY*ME I'LL BE ABLE TO BUY MY*DREAM BAKERY IN NO TIME.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "HAPPY TO HELP OUT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AS THANKS, I'LL PROVIDE YOU*WITH WHATEVER SNACKS YOU'D*LIKE TO TAKE WITH YOU-*FREE OF CHARGE!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 6, "SERIOUSLY?*UNLIMITED TREATS?*ARE YOU SURE?*CHIME CAN REALLY PUT IT AWAY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*WHAT ARE FRIENDS FOR, YES?", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO AGAIN, BELLE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY, CLAIRE.*GOT A MINUTE?*I THINK YOU'D BE THE PERFECT*PERSON TO ASK.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU HAVE MY ATTENTION.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S THE PERFECT DATING*ADVICE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ISN'T IT OBVIOUS?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WHY NOT TELL ME, JUST FOR FUN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*ALRIGHT.*OBVIOUSLY IT IS TO SMELL NICE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO ONE WANTS TO BE STUCK WITH*THE SCENT OF DIRT OR,*SCALES FORBID, GARLIC!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S WRONG WITH GARLIC?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*I'M JUDGING YOU RIGHT NOW.*SORRY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALL GOOD.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void REQUEST_CAKE()
    {
        Chatter.Add(UI.CreateSpeech(1, 5, "HEY, CLAIRE.*ANY CHANCE YOU'D DO A SPECIAL*BIRTHDAY CAKE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*WELL, YOU KNOW ME.*IT WILL HAVE TO BE PERFECT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FOR THAT I WILL NEED THE*PERFECT INGREDIENTS.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT DO YOU NEED?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I HEAR SARIAH HAS A SECRET*SUPPLIER OF THE GREATEST MILK*EVER TASTED.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*HM.*OH BOTHER. . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "AND THE OTHER THING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL THERE'S A HONEY ELINORE*TOLD ME ABOUT.*IT SOUNDED LIKE IT WOULD BE*PERFECT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 7, "GREAT.*ELINORE.*THIS IS GOING TO BE ONE*EXPENSIVE BIRTHDAY CAKE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void CAKE_REMINDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK WITH THOSE INGREDIENTS*FROM SARIAH AND ELINORE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "STILL WORKING ON IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT.*I'M LOOKING FORWARD TO IT!*I'VE GOT THE PERFECT IDEA FOR*THE DECORATIONS.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "THIS IS GOING TO BE ONE HECK*OF A CAKE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void GET_CAKE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HERE IT IS,*THE PERFECT BIRTHDAY CAKE!*I HOPE SHE ENJOYS IT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU'VE REALLY OUTDONE*YOURSELF, CLAIRE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM?*WHAT DO YOU MEAN?*DID YOU EXPECT*ANYTHING LESS?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "FAIR.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }



    /// <summary>
    /// Clears Chatter and records the answer as one of two flags. A true reply sets QYes and a
    /// false one QNo, and neither clears the other, which is what QuestionReset is for.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Yes) { QYes = true; } else { QNo = true; }
    }

    /// <summary>
    /// Makes the CITY and TAVERN placements mutually exclusive by Quests[20]. CITY is hidden at
    /// STAGE4 or QUESTCOMPLETE, and TAVERN is hidden at every other stage. Station and arcade
    /// placements are never hidden here.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            case STATUS.CITY:
                {
                    switch (GameMaster.GM.Save.Data.Quests[20])
                    {
                        case SaveSystem.Quest.QUESTCOMPLETE: { gameObject.SetActive(false); break; }
                        case SaveSystem.Quest.STAGE4: { gameObject.SetActive(false); break; }
                    }
                    break;
                }

            // Only STAGE4 and QUESTCOMPLETE keep the tavern placement active; every other stage,
            // including INACTIVE, reaches the default case and hides it.
            case STATUS.TAVERN:
                {
                    switch (GameMaster.GM.Save.Data.Quests[20])
                    {
                        case SaveSystem.Quest.STAGE4: { break; }
                        case SaveSystem.Quest.QUESTCOMPLETE: { break; }
                        default: { gameObject.SetActive(false); break; }
                    }
                    break;
                }
        }
    }

}
