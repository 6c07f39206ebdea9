/*
 * Controls one placed copy of a story character, with its location chosen by POS_STATE. On wake it
 * hides itself unless the saved stage of quest ID matches that location. On each talk it builds a
 * list of speech lines and hands it to the game UI. Chat is the entry point and routes to one of
 * three things: a first meeting; a one-off event (a side exchange tied to quest 17, or this
 * location's scene, which advances the saved stage); or a repeating idle exchange picked by DICE.
 * Meet sets STAGE1, the temple scene sets STAGE2, and the inn, bridge, camp, Grevenfel, school,
 * shop and home scenes each move the stage one further, the last to QUESTCOMPLETE. Chatter is
 * shared by every dialogue builder, and only Chat, BONNIE_CHAT and Reply clear it.
 */
using System.Collections.Generic;
using UnityEngine;

public class FIONE : MonoBehaviour
{
    /// <summary>
    /// Index of this quest in the save's Quests array. It is also the speaker id passed to
    /// UI.CreateSpeech for this character's lines; BELLE's lines use 1 and BONNIE's use 2.
    /// </summary>
    private int ID = 36;
    private string NameString = "FIONE";

    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Shared buffer of lines for the next InitiateChat call. The builders only append, so it must
    /// be cleared before a new conversation, which Chat does first.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    private int QID;
    /// <summary>
    /// Holds a Random.Range(0, 100) result, so 0 to 99, which picks the idle exchange in
    /// NormalLoop. HOME_CHAT sets it to 110 to reach the branch that no roll can reach.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Once true, Chat stops rerolling DICE for idle talk. The idle exchange then stays the same
    /// until an event rerolls it or this component is created again.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

    private NPC.QuestionState Question;

    /// <summary>
    /// Answer flags written by Reply and cleared by QuestionReset.
    /// </summary>
    private bool QYes;
    private bool QNo;

    /// <summary>
    /// Location of this instance. It is public, so it can be set per instance in the Unity
    /// inspector. SpawnCheck, EventCheck and FireEvent all switch on it.
    /// </summary>
    public STATUS POS_STATE;
    /// <summary>
    /// OPEN while a scripted event may play. FireEvent sets EVENTED once an event runs, which stops
    /// a second event in the same call, and sets it back to OPEN before returning.
    /// </summary>
    public EVENT_STATUS E_STATE;

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    /// <summary>
    /// The enum order is not the story order. The stage checks below run TEMPLE, HEARTHINN, BRIDGE,
    /// CAMP, GREVENFEL, SCHOOL, SHOP, HOME.
    /// </summary>
    public enum STATUS
    {
        TEMPLE,
        HEARTHINN,
        BRIDGE,
        CAMP,
        GREVENFEL,
        SHOP,
        HOME,
        SCHOOL
    }

    /// <summary>
    /// Caches the sibling components before SpawnCheck, which may deactivate this object at once.
    /// Because the check runs only here, a stage change during the same visit does not hide this
    /// instance until it wakes again.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }

    /// <summary>
    /// Clears both answer flags that Reply sets.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Order matters here: a first meeting beats any event, and an event beats the idle loop.
    /// Example: with the quest INACTIVE, Meet sets STAGE1 and returns. On the next talk at the
    /// temple, STAGE1 with TEMPLE makes EventCheck true, so TEMPLE_CHAT plays and sets STAGE2.
    /// Further talks there see STAGE2 at TEMPLE, so EventCheck is false and they fall to
    /// NormalLoop.
    /// </summary>
    public void Chat()
    {
        // Cleared here because every builder below only appends.
        Chatter.Clear();
        NPCSettings.FacePlayer();

        // Checked before events, so the first talk plays Meet even if the quest-17 side exchange
        // is due.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
            return;
        }

        //CHECK IF EVENT HAS BEEN CALLED - THIS SHOULD CONTROL THE PROGRESSION OF THEIR QUEST AS WELL AS ANY ID WORK
        if (EventCheck())
        {
            // Each event gets a fresh roll and marks the player as greeted, so later idle talk
            // keeps this roll. After HOME_CHAT it is replaced by 110.
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent();
            return;
        }

        if (!Greeted)
        {
            // Rolled only on the first idle talk, so repeated talks give the same exchange.
            DICE = Random.Range(0, 100);
            Greeted = true;
        }

        //GENERIC LOOP
        NormalLoop();
    }

    /// <summary>
    /// Fixed exchange between this character and BONNIE (speaker id 2). It clears Chatter itself
    /// and writes no save data, so playing it does not depend on or change the quest stage.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 1, "OOO YOU LOOK FUN.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "YEAH AND YOU'RE TROUBLE.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 2, "IT'S RUDE TO INTRUDE ON*PEOPLE'S PRIVACY.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "SAYS THE GAZEN.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I'LL HAVE MY EYES ON YOU*LITTLE BUNNY.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "CREEP.", "BONNIE", 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Inn scene, due at STAGE2. Like every scene, it writes the next stage before queuing lines
    /// and appends to the Chatter that Chat already cleared. STAGE3 is what lets the bridge
    /// instance stay active.
    /// </summary>
    private void HEARTH_CHAT()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;

        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT ARE YOU DOING HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I TOLD YOU, RIGHT?*I WANTED TO SEE THE*UNDERWORLD AND STUDY IT.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SEE THE SIGHTS,*SEE THE STRANGE PEOPLE,*FIND SOME MALICE,*WHO KNOWS?*THIS PLACE IS GREAT THOUGH.*BUNNY GIRLS?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "AND BOY.*BOY OH BOY, THAT BOY.*IT'S ALL SO EXCITING AND*DIFFERENT!", this.NameString, 6));

        Chatter.Add(UI.CreateSpeech(1, 5, "YOU CAN SEE MALICE, RIGHT?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 2, "YEAH. ALL GAZEN CAN.*SOME ARE BETTER THAN OTHERS,*OBVIOUSLY,*BUT THAT'S THE GIFT WE*RECEIVED.*IT'S GREAT YOU ALL HAVE THIS*PLACE.*IT'S LIKE A BEACON BANISHING*MALICE.", this.NameString, 6));

        Chatter.Add(UI.CreateSpeech(1, 5, "HAVE YOU SEEN ANY MALICE YET?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 2, "UH. . .*THERE'S SOMETHING OFF TO THE*EAST ON A SCALE THAT HONESTLY*I'M GONNA STEER CLEAR OF.*BUT OTHER THAN THAT,*I CAN'T WAIT TO SEE MORE!*THE UNDERWORLD IS SO*EXCITING.", this.NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Bridge scene, due at STAGE3. Writing STAGE4 hides this instance on its next wake and lets
    /// the camp instance stay active.
    /// </summary>
    private void BRIDGE_CHAT()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;

        Chatter.Add(UI.CreateSpeech(ID, 2, "HMM. . .", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S WRONG?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "OH, HEY BELLE.*CHECK THIS OUT.*PUT YOUR HAND OUT RIGHT*HERE.*DO YOU FEEL ANYTHING?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "NO?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "THAT'S SO WILD!*THERE'S RESIDUAL MALICE*BUILT UP ALL OVER THIS*BRIDGE.*I CAN SEE YOU TOUCHING IT,*BUT YOU CAN'T FEEL IT AT ALL.*THAT'S SO INTERESTING.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "CAN YOU TELL WHAT IT'S FROM?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, ". . .*ONE PERSON?*MAYBE TWO?*WHEN YOU HOLD A GOOD DEAL OF*MALICE, IT'S LIKE A FOG*AROUND YOU THAT LINGERS IN*YOUR WAKE.*NOT AS BAD AS THAT SOURCE IN*THE SWAMP, BUT THIS IS PRETTY*IMPRESSIVE.*HOW EXCITING.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "EXCITING?*ISN'T MALICE TERRIBLE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH,*BUT IT'S NOT BORING.", this.NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Camp scene, due at STAGE4. It moves the quest to STAGE5, the Grevenfel stage.
    /// </summary>
    private void CAMP_CHAT()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;

        Chatter.Add(UI.CreateSpeech(ID, 1, "NO ONE EVER TOLD ME ABOUT*TREES. AND GRASS!*HAVE YOU EVER REALLY TOUCHED*GRASS?*IT FEELS SO GOOD ON MY*SKIN.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "YES FIONE.*I'VE TOUCHED GRASS.*MANY TIMES.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "THE UNDERWORLD IS FANTASTIC!*I WISH I COULD HAVE COME*DOWN HERE SOONER.", this.NameString, 6));
        
        Chatter.Add(UI.CreateSpeech(ID, 1, "THERE'S SO MUCH TO LEARN*AND SEE.", this.NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Grevenfel scene, due at STAGE5. It writes STAGE6, which belongs to SCHOOL, not to SHOP, the
    /// next enum value.
    /// </summary>
    private void GREVENFEL_CHAT()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;

        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU EVER BEEN TO A*CAFE?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YEAH?*MANY TIMES.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "REALLY!?*IT'S SO INTERESTING.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "OH!*AND DID YOU KNOW YOUR MAIL IS*DELIVERED BY ALL KINDS OF*BIRDS?*THAT TIRED MAN, MERC, ANSWERED*ALL MY QUESTIONS, IT WAS*SO MUCH FUN.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "DO THE GAZEN NOT HAVE MAIL?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WE ALL LIVE IN THE SAME*TEMPLE.*WE CAN JUST LEAVE EACH OTHER*NOTES.", this.NameString, 6));

        Chatter.Add(UI.CreateSpeech(1, 0, "OH RIGHT, THAT MAKES SENSE.*SO ANY MALICE HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOT REALLY.*CERTAINLY NOTHING TO WORRY*ABOUT!", this.NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// School scene, due at STAGE6. It writes STAGE7, the shop stage.
    /// </summary>
    private void SCHOOL_CHAT()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE7;

        Chatter.Add(UI.CreateSpeech(1, 6, "FIONE?*WHAT ARE YOU DOING HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, I MET MAGGIE AT THE*CAMPGROUND.*SHE ASKED ME TO COME CHECK*HER STUDENTS.*SHE'S THE ONLY PERSON I'VE*MET DOWN HERE WORRIED ABOUT*MALICE.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW DO THEY LOOK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MOSTLY GOOD.*TWO HAVE YOUNG INERT SEEDS.*THEY SHOULD BE FINE THOUGH.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "IS THERE ANYTHING WE CAN DO? ", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WELL, SURE.*THERE ARE THINGS PEOPLE CAN DO*TO HELP OTHERS TRY TO RELEASE*THEIR MALICE.*BUT IN THE END, THOSE WHO*REFUSE TO LET THEIR MALICE GO*WILL ONLY SEE THEIR SEEDS TAKE*ROOT AND GROW.", this.NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Shop scene, due at STAGE7. It writes STAGE8, the last stage, which only the home instance
    /// accepts.
    /// </summary>
    private void SHOP_CHAT()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE8;

        Chatter.Add(UI.CreateSpeech(ID, 1, "I LOVE DOGS.*HAVE YOU SEEN A DOG BEFORE?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "DID YOU MEET SPARKY?*YEAH, HE'S GREAT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT WOMAN STOPPED TALKING*TO ME WHEN I TOLD HER I*DIDN'T HAVE ANY COINS, BUT*HER DOG WAS VERY NICE.*WE DON'T HAVE DOGS OR*ANYTHING REALLY UP AT THE*TEMPLE.*NOT EVEN BIRDS.*BUT DOGS?*DOGS ARE THE BEST.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU KEEP TALKING ABOUT MALICE,*BUT WHAT CAN IT EVEN DO?*WHY IS MAGGIE WORRIED*ABOUT IT?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THEY DON'T EDUCATE YOU*DOWN HERE I GUESS, HUH?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "WELL, I DIDN'T REALLY PAY*ATTENTION TO CLASS, SO I*COULDN'T TELL YOU.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "MALICE CAN BUILD UP IN A PERSON*AND SPREAD KINDA LIKE A FOG.*THE MALICE CAN CAUSE CURSES*ON THE PEOPLE THEY HATE AND*IN SOME CASES COALESCE INTO*spites - MINDLESS BEASTS THAT DO*HARM TO ALL AROUND THEM.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "YEAH, I SEE WHY THAT'S BAD.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "BUT I HAVEN'T TOLD YOU THE*MOST EXCITING PART.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "EXCITING?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 1, "YES!*SO THE seeds, RIGHT?*IF THE MALICE, LEFT UNCHECKED,*TAKES ROOT AND GROWS UNCHECKED,*THE PERSON WILL 'bloom'.*THEIR PERSONALITY AND BODY -*EVERYTHING - IS, AS WE*UNDERSTAND IT, DESTROYED*LEAVING BEHIND A malevolent.*SOMETHING THAT MAKES A SPITE*LOOK LIKE A CUTE LITTLE BUG.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "HOW IS THAT EXCITING!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "HOW IS IT NOT?", this.NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Home scene, due at STAGE8 and the end of the chain.
    /// </summary>
    private void HOME_CHAT()
    {
        // 110 is above any roll (0 to 99), so NormalLoop's first branch plays on later talks while
        // this instance lives. Nothing else here sets DICE that high.
        DICE = 110;

        // Marks collection entry 32 and finishes the quest. With QUESTCOMPLETE no stage check
        // matches, so EventCheck stays false, and SpawnCheck hides every location's instance on
        // its next wake.
        GameMaster.GM.Save.Data.COLLECTION[32] = SaveSystem.COLLECTABLE.COLLECTED;
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;

        Chatter.Add(UI.CreateSpeech(ID, 2, "THIS IS WHERE YOU LIVE?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "YEAH, WHY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "IT'S SEEPED IN MALICE. . .", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "OH MY WORD. . .*YOU'RE INCREDIBLE!*HOW DID I NOT NOTICE*BEFORE?!*YOU ARE THE MOST EXCITING*THING I'VE SEEN THIS ENTIRE*TIME!", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT ARE YOU TALKING ABOUT? ", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "YOUR seed!*IT'S FULLY ROOTED WITHIN YOU,*TO THE POINT I CAN HARDLY*IMAGINE WHY IT HASN'T BLOOMED!*THERE'S NO RESIDUAL MALICE*AROUND YOU THOUGH. . .*HOW COULD THIS BE?*NONE OF THIS MAKES SENSE. . .", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "LEAVE ME ALONE!", "BELLE", 8));

        GameMaster.GM.GrantAchievement(30);

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Temple scene, due at STAGE1 after Meet, or at STAGE0. Either way it writes STAGE2, which
    /// SpawnCheck needs before it will keep the inn instance active.
    /// </summary>
    private void TEMPLE_CHAT()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;

        Chatter.Add(UI.CreateSpeech(ID, 0, "ARE ALL UNDERWORLDERS SO*STRANGE LOOKING?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "EXCUSE ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I'VE NEVER LEFT THE TEMPLE.*ALL I'VE EVER KNOWN IS GAZEN,*SO TO ME YOU LOOK SO*EXCITINGLY DIFFERENT.*CAN YOU DO ANYTHING SPECIAL?*LIKE HOW OUR EYES CAN SEE*MALICE?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "UH.*NOT REALLY.*I'M UNGIFTED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "IS THAT SOME KIND OF*DEADBEAT?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO.*LIKE, I WAS BORN WITHOUT THE*GIFTS OF THE SCALES.*I'M JUST PLAIN, I GUESS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY.*DON'T TALK ABOUT YOURSELF*LIKE THAT!", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I BET THERE'S LOADS OF YOUR*OWN GIFTS AND TALENTS.*I'M SO CURIOUS ABOUT THE*UNDERWORLD.*I WANT TO SEE EVEN MORE*STRANGE PEOPLE AND THINGS!*MAYBE I'LL EVEN GET TO STUDY*MALICE!", this.NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    
    /// <summary>
    /// Idle exchange chosen by DICE. Values of 101 and up (only after HOME_CHAT) play the
    /// post-quest lines, 33 to 99 play the longer talk (67 of 100 rolls), and 0 to 32 play the
    /// temple talk (33 of 100). For example, DICE 40 takes the middle branch. The method appends
    /// without clearing, so any caller other than Chat must clear Chatter first.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 101)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "DON'T WORRY, BELLE.*I WON'T LET ALL YOUR*POTENTIAL GO TO WASTE.*THIS IS SO EXCITING!*WHAT A WONDERFULLY CURIOUS*SEED!", this.NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 2, "JUST LEAVE ME ALONE!", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "ANYTHING EXCITING GOING ON?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT DEPENDS ON YOUR*PERSPECTIVE.", this.NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU MEAN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "LIFE CAN BE AS BORING AS*YOU WANT IT TO BE.*OR AS INTERESTING AND*EXCITING AS YOU WANT.", this.NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "THAT DOESN'T MAKE ANY SENSE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "HMM. . .*DINNER!*SO, YOU CAN SEE YOUR FAVORITE*MEAL - THAT'S EXCITING RIGHT?", this.NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YOUR LEAST FAVORITE,*NOT SO MUCH.*BUT YOU CAN CHANGE HOW YOU*ARE LOOKING AT SOMETHING AND*MAKE IT MUCH MORE EXCITING*OR INTERESTING.", this.NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU'RE BIZARRE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "THAT'S A NEW ONE.*ZEAL JUST CALLS ME A*DEGENERATE.", this.NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE OTHERS ARE SO*CLOSE-MINDED.", this.NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "THE OTHERS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "THE OTHER GAZEN OF THE*TEMPLE.*NO ONE WANTS TO LEARN ABOUT*MALICE.*THEY CALL THE DESIRE TO*UNDERSTAND IT HERESY.*'THE ONLY ANSWER TO MALICE IS*TO PURGE IT,' THEY SAY.", this.NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'M GOING TO DEVOTE MY LIFE TO*MALICE,*AND ONE DAY THEY'LL NEED MY*HELP.*I'M SURE OF IT.", this.NameString, 6));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// First meeting. Setting STAGE1 makes the next talk at the temple count as the temple event.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;

        Chatter.Add(UI.CreateSpeech(ID, 0, "A NEW FACE?*NOT A BAD ONE, EITHER.*CAME FROM BELOW,*HUH?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HELLO, I'M BELLE.*NICE TO MEET YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "HOW EXCITING!*I'M FIONE.", this.NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns to face the player; it plays no emote and queues no lines.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Returns true when a one-off event should play now, without changing any state; FireEvent
    /// then picks which one. The checks run in order: the EVENTED guard, then the side exchange
    /// tied to quest 17, then this quest's stage against POS_STATE.
    /// </summary>
    public bool EventCheck()
    {
        // E_STATE is public, so this guard holds whenever it is EVENTED when Chat runs; FireEvent
        // itself always leaves it OPEN.
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            //RETURN FALSE SO FIONE CAN RESUME NORMAL POST CUTSCENE CHAT
            return false;
        }

        // Checked ahead of the stage switch, so this exchange plays before any stage event at
        // whatever location this instance stands. It applies while quest 17 is at STAGE1 and entry
        // 14 of DATING_ADVICE is still uncollected.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[14] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            return true;
        }

        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            // STAGE0 fires at any location, and FireEvent then plays the scene for POS_STATE.
            // Since SpawnCheck keeps only the temple instance active at STAGE0, that is normally
            // TEMPLE_CHAT, which jumps straight to STAGE2.
            case SaveSystem.Quest.STAGE0:
                return true;

            case SaveSystem.Quest.STAGE1:
                // Each stage fires only at the location whose scene advances it. For example,
                // STAGE3 fires at BRIDGE, where BRIDGE_CHAT sets STAGE4, so talking there again
                // falls to the idle loop.
                if (POS_STATE == STATUS.TEMPLE)
                {
                    return true;
                }
                break;

            case SaveSystem.Quest.STAGE2:
                if (POS_STATE == STATUS.HEARTHINN)
                {
                    return true;
                }
                break;

            case SaveSystem.Quest.STAGE3:
                if (POS_STATE == STATUS.BRIDGE)
                {
                    return true;
                }
                break;

            case SaveSystem.Quest.STAGE4:
                if (POS_STATE == STATUS.CAMP)
                {
                    return true;
                }
                break;

            case SaveSystem.Quest.STAGE5:
                if (POS_STATE == STATUS.GREVENFEL)
                {
                    return true;
                }
                break;

            case SaveSystem.Quest.STAGE6:
                if (POS_STATE == STATUS.SCHOOL)
                {
                    return true;
                }
                break;

            case SaveSystem.Quest.STAGE7:
                if (POS_STATE == STATUS.SHOP)
                {
                    return true;
                }
                break;

            case SaveSystem.Quest.STAGE8:
                if (POS_STATE == STATUS.HOME)
                {
                    return true;
                }
                break;
        }
        // Stages met at the wrong location, and any unlisted value such as INACTIVE or
        // QUESTCOMPLETE, end up here.
        return false;
    }

    /// <summary>
    /// Plays at most one event per call: the side exchange if its conditions hold, otherwise the
    /// scene for POS_STATE. Example: quest 17 at STAGE1, entry 14 uncollected, and this quest at
    /// STAGE3 at BRIDGE. The first talk plays DATING_ADVICE and marks entry 14; the second finds it
    /// collected and plays BRIDGE_CHAT.
    /// </summary>
    private void FireEvent()
    {
        //DISABLE STORY HELP
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            // Runs before either branch, so the first child is hidden whenever an event fires and
            // the helper option is on.
            transform.GetChild(0).gameObject.SetActive(false);
        }

        //DATING ADVICE
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[14] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            // Marked collected before the dialogue is queued, so EventCheck will not pick this
            // exchange again. Setting EVENTED below stops the location scene from also playing in
            // the same call.
            GameMaster.GM.Save.Data.DATING_ADVICE[14] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
            E_STATE = EVENT_STATUS.EVENTED;
        }

        //REGULAR EVENT CHECK
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // The scene played here depends only on POS_STATE, not on the stage. EventCheck is
            // what ties the two together before this is reached.
            switch (POS_STATE)
            {
                case STATUS.TEMPLE:
                    TEMPLE_CHAT();
                    E_STATE = EVENT_STATUS.EVENTED;
                    break;

                case STATUS.HEARTHINN:
                    HEARTH_CHAT();
                    E_STATE = EVENT_STATUS.EVENTED;
                    break;

                case STATUS.BRIDGE:
                    BRIDGE_CHAT();
                    E_STATE = EVENT_STATUS.EVENTED;
                    break;

                case STATUS.CAMP:
                    CAMP_CHAT();
                    E_STATE = EVENT_STATUS.EVENTED;
                    break;

                case STATUS.SCHOOL:
                    SCHOOL_CHAT();
                    E_STATE = EVENT_STATUS.EVENTED;
                    break;

                case STATUS.GREVENFEL:
                    GREVENFEL_CHAT();
                    E_STATE = EVENT_STATUS.EVENTED;
                    break;

                case STATUS.SHOP:
                    SHOP_CHAT();
                    E_STATE = EVENT_STATUS.EVENTED;
                    break;

                case STATUS.HOME:
                    HOME_CHAT();
                    E_STATE = EVENT_STATUS.EVENTED;
                    break;
            }
        }

        //RESET EVENT
        E_STATE = EVENT_STATUS.OPEN;
    }

    /// <summary>
    /// Side exchange queued by FireEvent. It relies on Chat having cleared Chatter and writes no
    /// save data itself, since FireEvent marks entry 14.
    /// </summary>
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 2, "NEED SOMETHING?", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE WAS WANTING*DATING ADVICE, BUT I'M A BIT*SCARED TO ASK.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "AW, IT'S NOT LIKE I'M A*MONSTER.*I JUST LIKE THINGS BEING*EXCITING.*HEY THAT'S GOOD ADVICE!*SURPRISE HER AND BE EXCITING.*DON'T BE JUST ANOTHER BORE.", this.NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS, FIONE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FOR YOU?*ANYTHING.", this.NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Records a yes or no answer in QYes or QNo and clears Chatter. It never sets either flag to
    /// false, so both can be true at once until QuestionReset runs.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Yes)
        {
            //YES
            QYes = true;
        }
        else
        {
            //NO
            QNo = true;
        }
    }

    /// <summary>
    /// Deactivates this GameObject unless the saved stage is the one at which this location's scene
    /// is due. The temple stays active for INACTIVE, STAGE0 and STAGE1, and each other location
    /// only for its single stage. For example, at STAGE5 only the GREVENFEL instance stays active.
    /// Awake calls it before any talk, and it is public, so it can be run again.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            case STATUS.TEMPLE:
                // The temple is the only location kept active for a quest not yet started, so Meet
                // normally runs there.
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.INACTIVE && GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE0 && GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE1)
                {
                    gameObject.SetActive(false);
                }
                break;

            case STATUS.HEARTHINN:
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE2)
                {
                    gameObject.SetActive(false);
                }
                break;

            case STATUS.BRIDGE:
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE3)
                {
                    gameObject.SetActive(false);
                }
                break;

            case STATUS.CAMP:
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE4)
                {
                    gameObject.SetActive(false);
                }
                break;

            case STATUS.GREVENFEL:
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE5)
                {
                    gameObject.SetActive(false);
                }
                break;

            case STATUS.SCHOOL:
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE6)
                {
                    gameObject.SetActive(false);
                }
                break;

            case STATUS.SHOP:
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE7)
                {
                    gameObject.SetActive(false);
                }
                break;

            case STATUS.HOME:
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE8)
                {
                    gameObject.SetActive(false);
                }
                break;
        }
    }
}
