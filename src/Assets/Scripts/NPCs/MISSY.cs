/*
 * Drives one NPC's conversations. Chat is the entry point: it empties the shared Chatter buffer,
 * turns the NPC toward the player, then picks a script from POS_STATE, the save data and a stored
 * roll. While the save's quest entry for this NPC is LOCKED, Chat runs MEET, which unlocks it.
 * After that, a 0–99 roll taken on the next talk picks one of three conversations in either
 * location, and in the city an open dating-advice event runs first through EventCheck and
 * FireEvent. Each script method adds lines to Chatter and hands the list to
 * GameMaster.GM.UI.InitiateChat.
 */
using System.Collections.Generic;
using UnityEngine;

public class MISSY : MonoBehaviour
{
    /// <summary>
    /// Index of this NPC in the save's quest array and the speaker id passed for its own lines.
    /// Changing it changes which quest entry MEET unlocks and which entry Chat tests for LOCKED.
    /// </summary>
    int ID = 57;
    string NameString = "MISSY";
    /// <summary>
    /// Shared buffer for the current conversation's lines. Chat clears it before any script runs,
    /// and HEARTH_LOOP, CITY_LOOP, MEET and DATING_ADVICE only append, so calling them outside Chat
    /// adds to whatever lines are already there.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    
    Interactable Int;
    NPC NPCSettings;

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

    int QID = 0;
    /// <summary>
    /// Stored roll from Random.Range(0, 100), so 0 to 99. A roll of 66 or more picks the first
    /// conversation (34 values), 33 to 65 the second and 0 to 32 the third (33 values each). The
    /// value persists between talks, so the NPC repeats the same conversation until something rolls
    /// again.
    /// </summary>
    int DICE = 0;

    /// <summary>
    /// Greeted gates the first roll. Nothing in this class sets it back to false, so the roll in
    /// Chat happens once per instance unless the event path rolls again.
    /// </summary>
    bool Greeted = false, GenericSaid = false, Evented = false;
    Animator Anim, EmoteAnim;

    /// <summary>
    /// Caches the components used by Chat and ReactEmote. An NPC component must be present, because
    /// Chat calls FacePlayer on it before any other step.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    NPC.QuestionState Question;
    /// <summary>
    /// Set by Reply from the player's answer. Neither flag clears the other, so after two different
    /// replies both can be true.
    /// </summary>
    bool QYes, QNo;
    /// <summary>
    /// Location this NPC instance stands in. It decides whether Chat runs the city scripts with the
    /// event check or the inn scripts.
    /// </summary>
    public enum STATUS
    {
        GREVENFEL,
        HEARTHINN
    }

    public STATUS POS_STATE;

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    /// <summary>
    /// Becomes EVENTED once the dating-advice conversation has played. FireEvent only starts that
    /// conversation while it is OPEN.
    /// </summary>
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// Both locations begin the same way: meet if still locked, otherwise roll once. Only the city
    /// location then checks for the event before falling through to its normal loop.
    /// </summary>
    public void Chat()
    {
        // Must run first, because the script methods called below only append to the buffer.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.GREVENFEL:
                // LOCKED means the player has not yet met this NPC. MEET changes the entry, so
                // this branch runs once per save.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    MEET();
                    return;
                }
                else if (!Greeted)
                {
                    // First talk after meeting. The roll is stored, so later talks reuse the same
                    // conversation.
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                // The event takes precedence over the normal loop. It returns early so CITY_LOOP
                // doesn't add its lines to the same buffer.
                if (EventCheck())
                {
                    // Rolling again here means the next normal city talk may pick a different
                    // conversation than before the event.
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                    FireEvent();
                    return;
                }
                CITY_LOOP();
                break;
            case STATUS.HEARTHINN:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    MEET();
                    return;
                }
                else if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                // There is no event check in the inn, so the dating-advice event can only start in
                // the city.
                HEARTH_LOOP();
                break;
        }
    }

    /// <summary>
    /// Relies on Chat having cleared Chatter. The quest is set to STAGE0 before the lines are
    /// shown, which makes the next Chat skip this introduction.
    /// </summary>
    public void MEET()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, 4, "I DON'T THINK WE'VE MET*BEFORE. I'M BELLE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MISSY.*PLEASURE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Chooses one of three inn conversations from DICE. For example, DICE 40 fails the 66 test,
    /// passes the 33 test and plays the resorts conversation.
    /// </summary>
    public void HEARTH_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "WHAT A HORRIBLE PLACE FOR A*DATE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY?*DO YOU NOT LIKE THE FOOD?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "GOT ALL THESE CUTE LIL*HEARTHEN BOUNCIN' AROUND.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BEEN THROWIN'EM DEATH GLARES*TO MAKE SURE THE ONLY ONE WE*GET SERVED BY IS HAWK.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH GEEZE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "MAKANO'S A REAL SWEET HEART,*BUT HE GETS A BIT TOO*FRIENDLY AROUND CUTE GIRLS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "GOOD LUCK.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "EVER BEEN TO ONE OF THE RESORTS?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO, I HAVEN'T.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AH, HECK.*I'LL SEE IF I CAN GET YOU A*VIP PACKAGE WHEN THESE STORMS*AT SEA SIMMER DOWN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT WOULD BE SO NICE!*THANK YOU!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I HAVE A FEELIN' OLE MAKANO*WILL OWE ME A FAVOR AFTER*THIS VACATION ANYWAYS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(58, 1, "WHAT'D I DO!?", "MAKANO", 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU'RE FROM THE GRAVE, RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MHM.*BIG OLE BEAUTIFUL OPEN SKIES*AND SUNSETS THAT'LL LEAVE*YA BREATHLESS.*EVER BEEN DOWN THERE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO.*I'VE NEVER BEEN.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HECK,*YOU AIN'T DOIN' ANYTHIN'*ELSE, RIGHT?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHEN THE SEAS ARE OPEN*AGAIN, LET'S GET YOU TRAINED*TO BE A REAPER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 8, "OH, GEEZE.*I DON'T KNOW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S FUN!*'SPECIALLY WHEN YA FIND FOLKS*TRYIN' TO HARVEST OR USE*SOULS.*I AIN'T A SUBTITLED OR*NOTHIN' SO IT'S THE ONLY TIME*I GET TO CUT LOOSE.", NameString, 6));
        }
        // All three branches share this one start call, so each branch only builds the list.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Unlike the loop methods, this one clears the buffer itself, so it can be called without
    /// going through Chat. It reads no roll or save data.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THE FUGITIVE?*BONNIE PHEL RIGHT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 7, "YEAH?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNEW YOUR MOTHER.*SHE WAS VERY KIND.*YOU SHOULD RETURN*'HOLLOW WHIMSY'.*WE NEED IT AT THE GRAVE*WHERE IT BELONGS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "YEAH I'VE HEARD THAT A LOT.*I'VE ALSO HEARD THE CREW WAS*SICK OF THAT DUMP.*I'LL TRUST THEIR WORD OVER*YOURS.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOUR MOTHER WOULDN'T WANT THIS.*SHE KNEW HOW IMPORTANT THE*GRAVE IS AND WHY WE NEED-", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 8, "LOOK LADY DON'T TRY AND GUILT*ME WITH MY MOM.*I DON'T CARE.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WE BOTH KNOW THAT AIN'T TRUE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Holds two sets of three conversations: one while quest entry 6 is still LOCKED, the other
    /// once it has moved past LOCKED. Within each set, DICE picks the conversation using the same
    /// thresholds as HEARTH_LOOP.
    /// </summary>
    public void CITY_LOOP()
    {
        if (GameMaster.GM.Save.Data.Quests[6] == SaveSystem.Quest.LOCKED)
        {
            // DICE 70 takes this first branch, and 66 is the lowest value that does.
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(1, 7, "YOU'RE A REAPER, RIGHT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "MHM.*WHY?*GOT A SOUL FOR ME TO COLLECT?", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 0, "OH, NO.*I JUST HAVEN'T SEEN ONE FOR A*WHILE WITH THE WAY THE SEAS*HAVE BEEN.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "YOU HAVEN'T SEEN ONE?*RILEY'S SUPPOSED TO BE ROUND*HERE SOMEWHERE.*WELL HECK NOW I'M WORRIED SHE'S*UP TO SOMETHIN' AGAIN RATHER*THAN WORKIN'.", NameString, 6));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HOWDY.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 4, "HEY MISSY. ", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "THINGS ROUND HERE SURE LOOKIN'*LIKE A MESS.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "A MISCREANT CREATIN'*'SKELETONS', KIDNAPPED KNIGHTS,*A NEW TITLED. . .*WHOLE MESS'A CHAOS ROUND HERE.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 0, "YEAH. . .*IT'S NOT NORMALLY LIKE THIS.*WHY DID YOU TWO COME HERE?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "VACATION.*I THINK MAKANO JUST WANTED TO*SEE HIS LITTLE SISTER*AND DRAGGED ME ALONG.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 7, "HOW DID YOU GET HERE?*AREN'T THE SEAS CLOSED?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "MAKANO CALLED IN A FAVOR AND*WE GOT DROPPED FROM HYRAIN.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 6, "FROM HYRAIN!?", "BELLE", 8));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 1, "THAT SUBTITLED REALLY RUBS ME*THE WRONG WAY.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 5, "URSYLA?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "MHM.*STARTIN' TO THINK MAYBE IT'S*TIME I BECOME A SUBTITLED.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 4, "DO YOU REALLY WANT TO BE ONE,*OR DO YOU JUST WANT TO KNOCK*HER DOWN A PEG?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HECK,*WHO WOULDN'T WANNA BE A*SUBTITLED?", NameString, 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I COULD BECOME A TITLED AND*KNOW SIGRID PERSONALLY.*I'D KNOW ALL THE SECRETS OF*THE WORLD.*NOT MANY FOLKS GET TO SEE THE*BIG PICTURE THESE DAYS.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 5, "AREN'T YOU WORRIED ABOUT ALL THE*FIGHTING?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WORRIED?*HECK,*THE PROSPECT'S EXCITIN'.", NameString, 6));
            }
        }
        else
        {
            // Same thresholds as above, but these conversations include lines from another
            // speaker, id 6, alongside this NPC.
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(6, 0, "HONESTLY?*THE ONLY THING THAT SOUNDS FUN*ABOUT BEING A REAPER IS THE*HARVESTERS.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 1, "AIN'T NOTHIN' FUN ABOUT*HARVESTERS KAI.*THAT'S HOW MOST REAPERS DIE.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(ID, 1, "HECK,*ONE OF 'EM KILLED MY MENTOR.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 5, "HARVESTERS?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "IT'S HOW WE CLASSIFY ILLEGAL*SOUL COLLECTORS.*THEY GATHER UP SOULS FOR ALL*SORTS'A MADNESS.*IT'S ON US REAPERS TO PUT A STOP*TO 'EM.", NameString, 6));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR FINDIN' KAI.*MAKANO WAS A REAL MESS.*CAN'T IMAGINE WHAT WOULDA*HAPPENED IF-", NameString, 6));
                Chatter.Add(UI.CreateSpeech(6, 0, "I'M RIGHT HERE.*DEFINITELY ALIVE AND WELL.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(6, 0, "ONE HUNDRED PERCENT THOUGHT*I WAS DEAD WHEN THAT ARROW*WENT THROUGH MY CHEST, THOUGH.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(58, 1, "A WHAT!?", "MAKANO", 3));
                Chatter.Add(UI.CreateSpeech(6, 0, "OH, RIGHT!*I DIDN'T TELL YOU.*YEAH,*SOMEONE SHOT ME WITH AN ARROW.*THAT'S WHAT TURNED ME TO*STONE.*PRETTY WILD, HUH?", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 1, "PETRIFICATION?*THAT'S REAL OLD MAGIC.*LIKE, 'ONLY LOREN WOULD REALLY*KNOW ABOUT IT' OLD.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(6, 0, "SO WHY DO YOU KNOW ABOUT IT,*FORGEN?", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "MENTOR WAS AN OLD LOREN.*THAT OLD BIRD WAS MEAN AS*COULD BE AND SHARP A WIT AS*ANYTHIN'.*TOLD ME 'BOUT ALL SORTS OF WILD*STUFF.", NameString, 6));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU STILL NOT TALKIN' TO*YOUR MOTHER?", NameString, 6));
                Chatter.Add(UI.CreateSpeech(6, 0, "NOT A CHANCE.*SHE WOULDN'T TALK TO ME EITHER*ANYWAY, SO IT'S WHATEVER.", "KAILANI", 6));
                Chatter.Add(UI.CreateSpeech(1, 0, "WHAT HAPPENED?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "KAI WAS SUPPOSED TO TAKE OVER*HER MOTHER'S RESORT.*THOSE TWO GET ALONG LIKE OIL*AND WATER.*KAI RAN AWAY AND JOINED A*KNIGHT ACADEMY.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HOW ABOUT YOUR MOM?*YOU AND HER GET ALONG?", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 2, "I DON'T THINK THAT'S ANY OF*YOUR BUSINESS.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "Y'ALL TWO ARE JUST PEAS IN*A POD, HUH?", NameString, 6));
            }
        }
        
        // One start call covers all six branches.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Called only from Chat after EventCheck returned true. Chat returns right after this call, so
    /// the conversation shown for this talk is only the one started below. With E_STATE not OPEN,
    /// this talk starts no conversation.
    /// </summary>
    void FireEvent()
    {
        // Hides the first child when the quest helper option is on. GetChild(0) throws if the
        // object has no children, so this object needs at least one.
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Repeats EventCheck's test. Together with the two writes below, it keeps the event
            // from playing twice.
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 &&
                GameMaster.GM.Save.Data.DATING_ADVICE[22] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Marking the collectable in the save makes EventCheck return false from now on,
                // whatever E_STATE holds.
                GameMaster.GM.Save.Data.DATING_ADVICE[22] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
                return;
            }
        }
        
    }

    /// <summary>
    /// True only while quest entry 17 is at STAGE1 and dating-advice entry 22 is still uncollected.
    /// Any other stage, or a collected entry, returns false, and Chat runs its normal city loop.
    /// </summary>
    public bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 &&
            GameMaster.GM.Save.Data.DATING_ADVICE[22] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends to the buffer Chat cleared, then starts the chat. It is reached only through
    /// FireEvent, after the save has been updated.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "MISSY, DO YOU HAVE ANY*DATING ADVICE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH! NEED ME TO HELP YOU*SNAG A GUY?*I HAVEN'T GOTTEN TO HUNT IN*A WHILE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(58, 0, "I ALWAYS HATED THAT YOU*CALLED IT 'HUNTING.'", "MAKANO", 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AW, HUN, BUT YOU LOVE BEING*MY FAVORITE PREY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(58, 1, "MISSY!", "MAKANO", 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANYWAYS!*WHAT KINDA GUY WE HUNTING?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO, SORRY, THIS ISN'T FOR ME.*A FRIEND'S GOING TO START*DATING AND WANTED SOME ADVICE*BEFOREHAND.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "THAT'S DOWNRIGHT TRAGIC.*WHERE'S HIS DAMN SPINE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "FOLKS PARALYZIN' THEMSELVES*WITH WORRY AND EXCUSES LIKE*GATHERIN' INFORMATION MAKE*ME SICK.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "HE HASN'T DATED IN YEARS!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "SO A SHUT IN LOSER, HUH?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "HE LOST HIS WIFE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "OH.*WELL HECK,*NOW I FEEL*TERRIBLE. . . ", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TELL HIM IT'S OK.*LOVING SOMEONE NEW AIN'T*TARNISHING OR RUINING THE*LOVE YOU HAD.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }


    /// <summary>
    /// Records a yes/no answer in QYes or QNo and empties the buffer for whatever conversation
    /// follows.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }

    /// <summary>
    /// Only turns the NPC toward the player.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
