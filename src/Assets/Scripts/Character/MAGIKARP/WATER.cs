/*
 * Drives one NPC's dialogue and quest progression, placed either in the city or in a level
 * according to POS_STATE. On Awake it reads sibling components, and SpawnCheck uses the saved
 * quest stage to show the object, hide it or play its stone pose. Chat and BONNIE_CHAT are the
 * entry points. In a level they run either the DESTONE cutscene or a short line. In the city,
 * EventCheck chooses between a one-off quest scene from FireEvent and one of three random
 * conversations. Every scene appends to the shared Chatter list and hands it to
 * GameMaster.GM.UI.InitiateChat, so the list must be cleared before each new scene is built.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WATER : MonoBehaviour
{
    /// <summary>
    /// EVENTED makes EventCheck return false. FireEvent sets it while running a scene and sets it
    /// back to OPEN before returning, and the normal branch of Chat also sets it to OPEN.
    /// </summary>
    public enum EVENT_STATUS { OPEN, EVENTED }
    /// <summary>
    /// POS_STATE is read in Awake through SpawnCheck, so it must hold its value before the object
    /// wakes, as a serialized inspector value does.
    /// </summary>
    public enum STATUS { CITY, LEVEL }
    public EVENT_STATUS E_STATE;
    public STATUS POS_STATE;

    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// ID indexes this NPC's entry in the save's Quests array and is also passed as the first
    /// CreateSpeech argument for this NPC's own lines.
    /// </summary>
    private int ID = 6;
    private string NameString = "KAILANI";
    /// <summary>
    /// Shared buffer of lines for the next conversation. Every scene method appends to it and none
    /// of them clears it, so the entry points clear it first.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    private int QID;
    /// <summary>
    /// Roll from Random.Range(0, 100), so 0 to 99 inclusive. Once Greeted is true the normal branch
    /// does not roll again, so the same conversation repeats on later chats.
    /// </summary>
    private int DICE;
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    Animator Anim;
    Animator EmoteAnim;

    NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    private void Awake()
    {
        // Anim must be fetched before SpawnCheck runs, because in the LEVEL placement SpawnCheck
        // sets a trigger on it.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }

    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    public void Chat()
    {
        // Cleared first because every scene method only appends to the shared list.
        Chatter.Clear();

        // In a level only the rescue sequence applies: LOCKED starts the DESTONE cutscene, STAGE0
        // gives the short recovery line, and any other stage produces no dialogue.
        if (POS_STATE == STATUS.LEVEL)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.LOCKED:
                    StartCoroutine(DESTONE());
                    break;
                case SaveSystem.Quest.STAGE0:
                    POST_STONE();
                    break;
            }
            return;
        }

        // Turning toward the player happens only in the city, because the level branch above
        // returns before this.
        NPCSettings.FacePlayer();


        // A due event takes priority over small talk. The roll and Greeted are still set here, so
        // a later normal chat reuses this roll instead of rolling again.
        if (EventCheck())
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent();
        }
        else
        {
            if (!Greeted)
            {
                DICE = Random.Range(0, 100);
                Greeted = true;
                NormalLoop();
            }
            else
            {
                E_STATE = EVENT_STATUS.OPEN;
                NormalLoop();
            }
        }
    }

    /// <summary>
    /// Alternate entry point with scripted exchanges between this NPC and BONNIE. Unlike Chat, it
    /// does not turn the NPC toward the player. A LOCKED level quest still starts the same DESTONE
    /// cutscene, STAGE0 in a level gets its own exchange, and every other case, the city included,
    /// plays the same closing exchange.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();

        if (POS_STATE == STATUS.LEVEL)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.LOCKED:
                    StartCoroutine(DESTONE());
                    break;
                case SaveSystem.Quest.STAGE0:
                    // This STAGE0 exchange takes the place of POST_STONE for this entry point
                    // only, and it leaves the quest stage unchanged.
                    Chatter.Add(UI.CreateSpeech(2, 7, "WHAT WERE YOU EVEN DOING*OUT HERE?", "BONNIE", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "TRAINING.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(2, 0, "WHAT ARE YOU A KNIGHT?", "BONNIE", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "NO WAY!*I JUST WANT TO WORK ON MY*MAGIC.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(2, 8, "YEAH?*WELL WORK ON IT SOMEWHERE*SAFER NEXT TIME.", "BONNIE", 6));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;
                default:
                    Chatter.Add(UI.CreateSpeech(2, 0, "MADE IT BACK ALIVE?", "BONNIE", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEA?*DID YOU THINK I COULDN'T*HANDLE IT?", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(2, 0, "YOU SEEM A LITTLE FLAKEY SO*I WASN'T HOLDING MY BREATH.", "BONNIE", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 1, "YOU SEEM A LITTLE RUDE.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(2, 0, "YOU CAN HANDLE IT.", "BONNIE", 6));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;
            }
        }
        else
        {
            // The city placement plays this closing exchange whatever the quest stage is.
            Chatter.Add(UI.CreateSpeech(2, 0, "MADE IT BACK ALIVE?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEA?*DID YOU THINK I COULDN'T*HANDLE IT?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(2, 0, "YOU SEEM A LITTLE FLAKEY SO*I WASN'T HOLDING MY BREATH.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YOU SEEM A LITTLE RUDE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(2, 0, "YOU CAN HANDLE IT.", "BONNIE", 6));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
    }

    /// <summary>
    /// Picks one of three conversations from DICE: 0 to 32 gives the first, 33 to 65 the second and
    /// 66 to 99 the third. For example, a roll of 50 fails DICE &lt; 33 and passes DICE &lt; 66.
    /// Lines are appended after whatever Chatter already holds.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE < 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU EVER BEEN TO THE*GRAVE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO.*WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MISSY IS ALWAYS NAGGING ME TO*GO.*JUST SEEMS LIKE IT MIGHT BE*COOL TO SEE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "DO YOU JUST TRAVEL ALL OVER?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "EVER SINCE I DROPPED OUT OF*THE KNIGHT ACADEMY, I'VE JUST*BEEN WANDERING AROUND.*SEEN ALL SORTS OF COOL THINGS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT THE SEAS ARE SO WILD NOW*I CAN'T LEAVE THIS ISLAND.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "HOPEFULLY THEY CAN CLEAR UP SO*YOU CAN RETURN TO YOUR*WANDERING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY?*WANT TO GET RID OF ME ALREADY?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 8, "I WASN'T SAYING THAT, KAI.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*SO YOU'D MISS ME HUH?*I GUESS I'LL STICK AROUND*A BIT.", NameString, 6));
        }
        else if (DICE < 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU DOING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BOUNCIN'.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY NOT?*NOTHING BETTER TO DO RIGHT*NOW.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HELPS TO BURN OFF EXCESS*ENERGY YA KNOW.*OTHERWISE I GET INTO*TROUBLE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "DO YOU REALLY GET INTO THAT*MUCH TROUBLE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "KNIGHTS DON'T LIKE IT WHEN*YOU DELIVER CRIMINALS TO THEM.*FIGHTING'S ILLEGAL,*BLAH BLAH.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 6, "YOU GET INTO FIGHTS?!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IS IT REALLY A FIGHT IF I*JUST KNOCK THEM OUT?*IT'S THE SAME AS LIKE BUMPING*INTO SOMEONE, BUT HARDER.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "BET YOU'D NEVER GUESS I WENT*TO THE KNIGHT ACADEMY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "REALLY?*I THOUGHT YOU USED MAGIC.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, YEAH,*BUT THE MAGE ACADEMIES ARE*TOO STUFFY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "SO WHY AREN'T YOU A KNIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WAS TOP OF MY CLASS,*BUT I DROPPED OUT.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "LET ME GUESS.*'TOO STUFFY?'", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH, DUDE!*COMMANDING OFFICERS AND ALL*THAT STUFF IS SUPER LAME.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "SO WHAT NOW?*YOU AREN'T A REGISTERED KNIGHT*OR MAGE, AND I'M GUESSING YOU*AREN'T IN ANY ORDERS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I THINK I'M GOING TO BECOME*A SUBTITLED.*MAYBE ONE DAY I CAN FIGHT*ZERA THE SHARK.*THAT'D BE SUCH A DREAM.*ISN'T SHE THE COOLEST OF THE*TITLED?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "SHE'S THE ONE IN THE*'BLOODED SEAT' RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*HER GOAL IS TO SURVIVE PAST 20*YEARS IN IT.*ONLY NINE YEARS TO GO.", NameString, 6));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Sends Chatter as it stands without adding any lines.
    /// </summary>
    void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Returns true when a one-off scene is due. The cross-quest case comes first: Quests[17] at
    /// STAGE1 with DATING_ADVICE[3] still uncollected. Otherwise it returns true when this NPC's
    /// quest is at STAGE0, STAGE2 or STAGE3. Any other stage, such as STAGE1 or QUESTCOMPLETE,
    /// returns false, so Chat falls back to NormalLoop.
    /// </summary>
    public bool EventCheck()
    {
        if(E_STATE == EVENT_STATUS.EVENTED) { return false; }

        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[3] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            return true;
        }

        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE2:
                return true;
            case SaveSystem.Quest.STAGE3:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Runs at most one scene per call and advances the save to match. The dating-advice check
    /// comes first and sets E_STATE to EVENTED, which makes the quest switch below skip. This NPC's
    /// own quest step therefore waits until the next chat.
    /// </summary>
    void FireEvent()
    {
        SaveSystem.TOGGLE indicator = GameMaster.GM.Save.PlayerOptions.QUEST_HELPER;
        // With the quest helper option on, every event chat switches off the first child object.
        if (indicator == SaveSystem.TOGGLE.ON)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }

        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[3] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Marking the advice collected before the scene plays stops EventCheck from offering
            // it again.
            GameMaster.GM.Save.Data.DATING_ADVICE[3] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:

                    E_STATE = EVENT_STATUS.EVENTED;
                    // Each stage change is written to the save before the dialogue starts, so each
                    // of these scenes plays once: STAGE0 moves to STAGE1 here, and STAGE2 moves to
                    // STAGE3 below.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    HOBBY_NEED();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    NEED_DRUMS();
                    break;
                case SaveSystem.Quest.STAGE3:
                    // STAGE3 completes only once COLLECTION[20] is collected. Until then the quest
                    // stays at STAGE3, so EventCheck keeps returning true and every city chat
                    // replays DRUM_WAITING.
                    if (GameMaster.GM.Save.Data.COLLECTION[20] == SaveSystem.COLLECTABLE.COLLECTED) //Already Recieved
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                        DRUM_RETURN();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        DRUM_WAITING();
                    }
                    break;
            }
        }
        // Reset whatever happened above, so on the next Chat the result of EventCheck depends only
        // on the saved quest and collectable values.
        E_STATE = EVENT_STATUS.OPEN;
    }


    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'S IT GOIN', BELLE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT TOO BAD.*ACTUALLY, GOT A QUESTION FOR*YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HIT ME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "GOT ANY ADVICE FOR A GUY*GETTING BACK INTO DATING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T BE STUFFY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "I'M NOT SURE WHY I EXPECTED*ANYTHING ELSE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AW, COME ON BELLE.*YOU KNOW WHAT I MEAN, RIGHT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LIKE, IT'S COOL TO GET DRESSED*UP AND DO POSH THINGS NOW AND*THEN, BUT SOMETIMES IT'S JUST*WAY COOLER TO CAMP OUT AND MAKE*PANCAKES WATCHING THE STARS*UNDER A BLANKET, YA KNOW?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "FAIR POINT.*THANKS KAI.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void HOBBY_NEED()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "FEELS LIKE I'VE BEEN STUCK*HERE FOREVER WAITING ON THE*SEAS TO CALM.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "MISSING HOME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO WAY.*JUST DON'T KNOW WHAT TO*DO WITH MYSELF.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "MAYBE YOU NEED A HOBBY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT, SOMETHING LAME LIKE*PAINTING?*ALL THAT ART STUFF'S*NOT FOR ME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "MAYBE AN INSTRUMENT?*I PLAY GUITAR.*MAYBE I CAN HELP YOU LEARN*AND WE CAN PLAY TOGETHER?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .I DUNNO, BELLE.*THAT SOUNDS KINDA. . .*NOT MY SPEED.*I'D HAVE TO LEARN, LIKE,*NOTES AND JUNK, RIGHT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YES, BUT-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NAH.*I'LL FIGURE SOMETHING OUT.*DON'T SWEAT IT, BELLE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void NEED_DRUMS()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE!*I HAVE THE BEST IDEA.*CHECK THIS OUT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SO THERE'S THIS INSTRUMENT YOU*JUST WAIL ON, RIGHT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU JUST GOTTA TIME YOUR STRIKES*AND HIT IN THE RIGHT PLACES AT*THE RIGHT TIMES.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S LIKE FIGHTING, BUT ON*A THING MAKING SOUND.*IT'S PRETTY AWESOME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU MEAN DRUMS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YES!*YOU KNOW WHAT THEY ARE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WELL YEAH, EVERY BAND NEEDS*A DRUMMER.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE.*BUDDY.*PAL.*MY LEOTARDED COMPATRIOT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT, KAILANI?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GOT ANY IDEA WHERE WE MIGHT GET*ME SOME DRUMS?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY, YOU'RE THE RESPONSIBLE*ONE HERE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'LL SEE WHAT I CAN DO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Grants achievement 25 and marks COLLECTION[23] collected before building the dialogue.
    /// FireEvent has already set the quest to QUESTCOMPLETE before calling this.
    /// </summary>
    void DRUM_RETURN()
    {
        GameMaster.GM.GrantAchievement(25);

        GameMaster.GM.Save.Data.COLLECTION[23] = SaveSystem.COLLECTABLE.COLLECTED;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH!*FOR REAL?*IS THAT A WHOLE DRUM SET?*THIS IS AWESOME!", NameString, 6));

        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE, WE SHOULD START A BAND.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HA.*WHY DON'T YOU GET SOME*PRACTICE IN FIRST?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M GOING TO BE THE BEST*DRUMMER ON THIS BOOK-OBSESSED*ISLAND.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "NO DOUBT HERE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "KEEP AN EYE OUT FOR A*VOCALIST.*SHOULD WE GET A SURPRISE*INSTRUMENT?*I'M THINKING MAYBE A*TRIANGLE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "YOU SURE SUDDENLY KNOW PLENTY*ABOUT MUSIC.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DID YOU THINK I WAS DOING*ALL THIS TIME WHILE I WAITED?*IT WASN'T STUDYING THOUGH -*THAT'D BE BORING.*I WAS EXPLORING INFORMATION.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void DRUM_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "SOOO. . .*ANY LUCK FINDING A DRUM SET?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT YET.*I'LL KEEP YOU POSTED THOUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO WORRIES.*BORROWED SOME POTS AND PANS*TO PRACTICE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter and records the answer in QYes or QNo. The switch on Question has only a
    /// default case, so every question is recorded the same way.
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

    /// <summary>
    /// Coroutine for the rescue cutscene. It locks the cutscene and the player, plays the DESTONE
    /// animation and a sound, and waits 1.7 seconds. It then moves the quest from LOCKED to STAGE0,
    /// so later level chats take the POST_STONE branch. The dialogue depends on the active
    /// character, and any other character adds no lines.
    /// </summary>
    IEnumerator DESTONE()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);
        Anim.SetTrigger("DESTONE");

        GameMaster.GM.PC.PlaySFX(13);
        yield return new WaitForSeconds(1.7f);

        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
        {
            case PlayerCharacter.CHARACTER.BELLE:
                Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR THE RESCUE!*ROCK IS NOT MY SPEED.*FEELS SO STIFF AND CRAMPED.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU OK?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "OH, YEAH!*I'LL BE FINE.*JUST NEED TO DO SOME*STRETCHING.*KAILANI, BY THE WAY. JUST*CALL ME KAI, THOUGH.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 4, "I'M BELLE. NICE TO MEET YOU!", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(1, 5, "YOU SURE YOU DON'T NEED*ANY HELP?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH, FOR SURE.*JUST NEED A MINUTE TO*LOOSEN UP.", NameString, 6));
                break;
            case PlayerCharacter.CHARACTER.BONNIE:
                Chatter.Add(UI.CreateSpeech(2, 0, "YOU GOOD?", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "UGH.*STONE IS NOT MY SPEED.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR THE ASSIST.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(2, 0, "NO PROBLEM.*GET YOURSELF OUT OF HERE.*I GOT SOMEWHERE TO BE.", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WILL DO!", NameString, 6));
                break;
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Polls once per frame until the UI typer reports INACTIVE, so the achievements and the
        // unlock below wait until the dialogue has finished.
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        // Achievement 7 is granted on this rescue, while 14 also requires RESCUE_CHECK to pass.
        // Both checks skip achievements that are already COMPLETED.
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.GrantAchievement(7);
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            if (GameMaster.GM.Save.RESCUE_CHECK())
            {
                GameMaster.GM.GrantAchievement(14);
            }
        }

        // Both locks set at the start are released here, after the dialogue and achievements.
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.PC.CutsceneLock(false);
    }

    void POST_STONE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ALRIGHT.*DON'T WORRY.*I'LL BE UP IN NO TIME.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Sets visibility from the saved quest stage. The city placement is hidden while the quest is
    /// LOCKED. The level placement stays visible in its stone pose only while LOCKED and is hidden
    /// at any other stage.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            case STATUS.CITY:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED) { gameObject.SetActive(false); }
                break;

            case STATUS.LEVEL:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    // The STONE trigger relies on Anim, which Awake assigns before calling this
                    // method.
                    Anim.SetTrigger("STONE");
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
        }
    }
}
