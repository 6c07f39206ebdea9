/*
 * Builds the dialogue for the character with speaker ID 58 and passes it to
 * GameMaster.GM.UI.InitiateChat. Chat is the entry point: it rolls DICE once per instance, then
 * plays MEET while this character's quest slot is LOCKED, or the loop for the current POS_STATE.
 * MEET writes STAGE0 to the save, so later calls go to CITY_LOOP or HEARTH_LOOP. Both loops reuse
 * the same DICE value to pick one of three scripted exchanges. Every method shares the Chatter
 * list, so it must be cleared before a new conversation; Chat and BONNIE_CHAT clear it, while the
 * helpers only append.
 */
using System.Collections.Generic;
using UnityEngine;

public class MAKANO : MonoBehaviour
{
    /// <summary>
    /// Nested private enum. The Question field is typed NPC.QuestionState, a different enum, so
    /// these members can't be assigned to it without a cast.
    /// </summary>
    enum QuestionState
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
    /// Chooses which location's script plays. GREVENFEL sends later talks to CITY_LOOP and
    /// HEARTHINN sends them to HEARTH_LOOP, and MEET's introduction also differs by it. It is a
    /// public serialized field, so it is set from outside this class.
    /// </summary>
    public enum STATUS
    {
        GREVENFEL,
        HEARTHINN
    }


    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }


    private Interactable Int;
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    /// <summary>
    /// Serves both as this character's speaker ID in CreateSpeech and as its index into the save's
    /// Quests array, so the two uses must stay in step.
    /// </summary>
    private int ID = 58;
    private string NameString = "MAKANO";
    /// <summary>
    /// DICE holds a roll from 0 to 99, made once per instance; every branch choice in this class
    /// reads it.
    /// </summary>
    private int QID, DICE;
    private Animator Anim;
    private Animator EmoteAnim;

    private NPC NPCSettings;
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    /// <summary>
    /// A reused buffer for each conversation. Chat, BONNIE_CHAT and Reply clear it, MEET and the
    /// loops append to it, and the finished list is handed to InitiateChat.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;


    /// <summary>
    /// Caches components from the same GameObject once at load. GetComponent yields null when a
    /// component is absent, so ReactEmote needs an NPC component alongside this one.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }


    /// <summary>
    /// A self-contained conversation: it clears Chatter itself, so it works without going through
    /// Chat, and it touches neither DICE nor the save data.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "OOO!*YOU'RE BONNIE PHEL, RIGHT?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(2, 0, "YEAH?*AND NO.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO WHAT?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHATEVER YOU ARE ALL*EAGER AND EXCITED ABOUT.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO*NO*HEAR ME OUT!*COME WORK AT THE RESORT AS*SECURITY.*YOUR PRACTICALLY A ONE*WOMAN ARMY.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(2, 8, "NOT INTERESTED.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Clears the shared list first because MEET and both loops only append to it. Greeted keeps
    /// DICE from being rerolled, so every later Chat on this instance replays the same branch of
    /// whichever loop applies.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        if (Greeted == false)
        {
            // With integer arguments the upper bound is exclusive, so the roll is 0 to 99. The
            // loops' thresholds split this into 66–99 (34 values), 33–65 (33 values) and 0–32 (33
            // values).
            DICE = Random.Range(0, 100);
            Greeted = true;
        }
        switch (POS_STATE)
        {
            case STATUS.GREVENFEL:
                // A LOCKED slot sends the talk to MEET, which unlocks the slot. The same check is
                // repeated in each case because MEET's lines also depend on location.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    MEET();
                }
                else
                {
                    CITY_LOOP();
                }
                break;
            case STATUS.HEARTHINN:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    MEET();
                }
                else
                {
                    HEARTH_LOOP();
                }
                break;
        }
    }


    /// <summary>
    /// Plays the introduction for the current location, then sets this character's quest slot to
    /// STAGE0 whichever branch ran, so Chat routes every later talk to a loop. It relies on Chat
    /// having already cleared Chatter.
    /// </summary>
    private void MEET()
    {
        switch (POS_STATE)
        {
            case STATUS.GREVENFEL:
                // Chooses between two Grevenfel introductions depending on whether quest slot 6 is
                // still LOCKED. Both branches add eight lines and differ mainly in their first
                // two.
                if (GameMaster.GM.Save.Data.Quests[6] == SaveSystem.Quest.LOCKED)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THAT GIRL ON THE*POSTERS.*BELLE, RIGHT?", NameString, 3));

                    Chatter.Add(UI.CreateSpeech(1, 0, "OH.*YEAH.*I FORGET THOSE ARE STILL*UP.", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "MAKANO.*YOU EVER WANT TO DO*SHOWS AT A RESORT,*HIT ME UP.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(1, 6, "A RESORT?!", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*NOT A BAD GIG, IF YOU ASK ME.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "I OWN EL RADO,*THE WINTER RESORT.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(1, 0, "REALLY? I'VE NEVER SEEN SNOW.", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, THINK ABOUT IT.*MAYBE WE CAN SHOW YOU SOME*SNOW.", NameString, 3));
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THE GIRL THAT FOUND*MY SISTER RIGHT?", NameString, 3));

                    Chatter.Add(UI.CreateSpeech(1, 4, "YOU MEAN KAILANI?*I'M BELLE, NICE TO MEET YOU.", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "MAKANO.*YOU EVER WANT TO DO*SHOWS AT A RESORT,*HIT ME UP.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(1, 6, "A RESORT!", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*NOT A BAD GIG IF YOU ASK ME.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "I OWN EL RADO,*THE WINTER RESORT.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(1, 0, "REALLY? I'VE NEVER SEEN SNOW.", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WELL THINK ABOUT IT.*MAYBE WE CAN SHOW YOU SOME*SNOW.", NameString, 3));
                }
                break;
            // The inn introduction ignores slot 6 and adds four lines.
            case STATUS.HEARTHINN:
                Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH,*I'LL TAKE THE STEW OF THE DAY.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(1, 7, "SORRY,*I DON'T WORK HERE.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "OH, MY BAD, DUDE!*WHAT'S UP? I'M MAKANO.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(1, 4, "BELLE.*NICE TO MEET YOU.", "BELLE", 8));
                break;
        }
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Chooses one of six exchanges: quest slot 6 picks a set of three, and DICE picks within that
    /// set. For example, slot 6 LOCKED with DICE 70 plays the first exchange of the first set.
    /// Because DICE is fixed per instance, only a change to slot 6 can switch which exchange plays.
    /// </summary>
    private void CITY_LOOP()
    {
        if (GameMaster.GM.Save.Data.Quests[6] == SaveSystem.Quest.LOCKED)
        {
            // Checks run from the highest threshold down, so each else-if covers only the values
            // the previous test rejected.
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A MOURNLEN*NAMED KAILANI ANYWHERE?", NameString, 3));
                Chatter.Add(UI.CreateSpeech(1, 5, "NO, WHO IS SHE?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 2, "MY LITTLE SISTER.*I NEED TO GO SEARCH THE*RUINS AGAIN TOMORROW.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(ID, 2, "LET ME KNOW IF YOU SEE HER.", NameString, 3));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU OK?*YOU LOOK EXHAUSTED.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 2, "SPENT ALL NIGHT IN THE*RUINS LOOKING FOR KAI.*IT WAS THE LAST PLACE*ANYONE SAW HER.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(1, 4, "DON'T WORRY I'M SURE*SOMEONE WILL FIND HER.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 2, "IT'S NOT ACCEPTABLE TO SIT*BACK AND WAIT FOR SOMEONE*ELSE TO SAVE MY LITTLE*SISTER.", NameString, 3));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 2, "SHE'S ALWAYS GETTING INTO*TROUBLE.*I'M THE ONLY ONE SHE EVEN*TALKS TO ANYMORE.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(57, 0, "IT'LL BE OK DARLIN'.*WE'LL FIND HER.", "MISSY", 6));
                Chatter.Add(UI.CreateSpeech(ID, 2, "WE'VE BEEN SEARCHING THE*RUINS FOR WEEKS!*WHAT IF SHE-", NameString, 3));
                Chatter.Add(UI.CreateSpeech(57, 1, "MAKANO!", "MISSY", 6));
                Chatter.Add(UI.CreateSpeech(ID, 1, "SORRY.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(ID, 2, "SHE'S OUT THERE SOMEWHERE.*WE WILL FIND HER.", NameString, 3));
            }
        }
        else
        {
            // Once slot 6 has left LOCKED, these exchanges use speaker ID 6 under the name
            // KAILANI.
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "OH, KAI, I FORGOT -*DAD WANTED ME TO TRY AND*CONVINCE YOU TO GO SEE HIM.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(6, 0, "NAH.*I'M GOOD MAKANO.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 2, "HE SEEMS LIKE HE REALLY*MISSES YOU.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(6, 1, "I'M NOT GOING BACK.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 1, "LOOK,*JUST PASSING IT ON.*NO PRESSURE FROM ME.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(6, 0, "YEAH.*THANKS MAKANO.", "KAILANI", 6));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU KNOW WHAT THIS ISLAND IS*REALLY MISSING?*SOME GREAT MUSIC!", NameString, 3));
                Chatter.Add(UI.CreateSpeech(ID, 0, "BACK AT EL RADO, WE HAVE SOME*GREAT BANDS ON STAFF THAT*KEEP FEET TAPPING AND HEADS*NODDING.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(1, 5, "YOU SAID YOU OWN EL RADO*RIGHT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S RIGHT.*THE WHOLE FAMILY OWNS AND*OPERATES THE BIG RESORTS.*WELL. . . EXCEPT FOR KAI.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(6, 0, "YO.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(1, 5, "WHY AREN'T YOU AT ANY OF THE*RESORTS?*THAT SOUNDS LIKE IT WOULD*BE FUN.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(6, 1, "MANAGING ALL THOSE PEOPLE?*LISTENING TO ALL THAT*COMPLAINING WITH A SMILE?", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(6, 0, "I'M GOOD.*HOSPITALITY IS NOT MY SPEED.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I REMEMBER WHEN I WAS YOUR AGE.*THE THOUGHT OF TAKING OVER*EL RADO WAS TERRIFYING.*NOW?*YOU KNOW I CAN'T IMAGINE LIFE*WITHOUT IT.", NameString, 3));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE STILL PRACTICING,*RIGHT?", NameString, 3));
                Chatter.Add(UI.CreateSpeech(6, 0, "YEAH.*I JUST NEED TO GET A SUBTITLE*SO I CAN STOP GETTING*WARNINGS.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 2, "WARNINGS?*KAI, WHAT DO YOU MEAN WARNINGS?", NameString, 3));
                Chatter.Add(UI.CreateSpeech(6, 1, "I KEEP TURNING PEOPLE IN TO THE*KNIGHTS. THEY GET ALL MAD*'CAUSE I HAD TO HAVE FOUGHT*TO BRING THEM IN.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 1, "KAI!", NameString, 3));
                Chatter.Add(UI.CreateSpeech(6, 1, "WHAT?", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 2, "THIS ISN'T A 'WHATEVER' KIND*OF DEAL.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(ID, 2, "ENOUGH OF THOSE WARNINGS AND*THEY CAN SEND YOU*UP TO HYRAIN!", NameString, 3));
                Chatter.Add(UI.CreateSpeech(6, 1, "YOU SOUND LIKE MOM.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 2, "NO.*NOT THIS TIME, KAI.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(ID, 2, "I GET IT - YOU GOTTA FIND*YOUR OWN WAY OR WHATEVER - BUT*HYRAIN ISN'T A PATH YOU*WANT TO RISK.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(6, 1, "OK.*OK.*I GET IT, MAKANO.", "KAILANI", 6));
            }
        }
        // A single InitiateChat call covers all six branches, after both if-chains have finished.
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Unlike CITY_LOOP, this ignores quest state and branches on DICE alone, so at the inn one
    /// instance always repeats the same exchange. For example, DICE 40 fails the 66 test, passes
    /// the 33 test, and plays the exchange with speaker 20.
    /// </summary>
    private void HEARTH_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WISH ONE OF THE GIRLS*WOULD COME SERVE US.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 5, "ARE THEY NOT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*EVERY TIME IT'S HAWK, WHICH,*NO OFFENSE TO HIM, BUT-", NameString, 3));
            Chatter.Add(UI.CreateSpeech(57, 0, "MAKANO, DARLIN'. . .", "MISSY", 6));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YES, DEAR?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(57, 1, "KEEP THEM EYES AND HANDS*TO YOURSELF.", "MISSY", 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEY, SARIAH!", NameString, 3));
            Chatter.Add(UI.CreateSpeech(20, 0, "HM?", "SARIAH", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "CAN I SNAG THIS STEW*RECIPE?*I'D LOVE TO SERVE IT AT*THE RESORT.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(20, 0, "ABSOLUTELY.*I'D LOVE TO WRITE IT DOWN*FOR YOU.", "SARIAH", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AWESOME.*YOU'RE THE BEST.", NameString, 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M GLAD THERE'S SOMETHING*LIKE THIS ON THE ISLAND.*PLACES LIKE THIS AND THE*RESORTS ARE IMPORTANT.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 3, "I'VE ALWAYS WANTED TO GO*TO A RESORT.*IT'S SO EXPENSIVE, THOUGH.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, YOU'D THINK IT'S A*WASTE OF TIME OR MONEY,*BUT IT'S ALL PART OF THE*STRATEGY AGAINST malice.*PEOPLE NEED PLACES TO CHILL*OUT.*CUT LOOSE.*A PLACE TO SMILE FREELY.", NameString, 3));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Records the answer by setting QYes or QNo; this method only sets flags and never clears
    /// them. It also empties Chatter, which every conversation in this object shares.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes == true)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }


    /// <summary>
    /// Always returns false for this character.
    /// </summary>
    public bool EventCheck()
    {
        return false;
    }


    /// <summary>
    /// Calls FacePlayer on the NPC component cached in Awake, so it depends on Awake having run.
    /// </summary>
    private void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
