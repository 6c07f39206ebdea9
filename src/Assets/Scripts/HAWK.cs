/*
 * Drives the conversations of one NPC whose lines depend on where it is placed and on saved quest
 * progress. Chat is the entry point. It clears the shared Chatter list, then picks one of three
 * things: a first-meeting introduction, a location-specific loop, or a Hearthinn quest event. Each
 * dialogue builder appends speech entries to Chatter and passes the list to
 * GameMaster.GM.UI.InitiateChat. This character's own quest slot (ID) records whether the
 * introduction has played, and quest slot 21 gates the event scenes. DICE is rolled when the
 * character is first greeted and picks one of three scripted variants. BONNIE_CHAT and Reply are
 * entered directly, and each clears Chatter itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HAWK : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Used in two ways. It is this character's quest slot, which Chat, ALT_MEET and Meet read and
    /// write as Quests[ID]. It is also the speaker id passed to CreateSpeech for this character's
    /// own lines.
    /// </summary>
    private int ID = 23;
    private string NameString = "HAWK";
    private int QID;
    /// <summary>
    /// Holds a value from Random.Range(0, 100), whose integer upper bound is exclusive, so the
    /// value is 0..99. The loops split it into 66-99 (34 values), 33-65 (33 values) and 0-32 (33
    /// values), giving roughly a one-in-three chance for each variant.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Set the first time DICE is rolled. Nothing in this class sets it back to false, so later
    /// chats on this instance replay the same variant. The exception is Hearthinn event chats,
    /// which roll again.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;
    private Animator Anim;
    private Animator EmoteAnim;
    /// <summary>
    /// A buffer of speech lines that is reused for every conversation. Chat and BONNIE_CHAT clear
    /// it. The builder methods only append, so they must be reached through one of those two.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Read only by Reply. Reply's switch has no named cases, so this value does not change what
    /// Reply does.
    /// </summary>
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    /// <summary>
    /// Marks whether the event has played; EVENTED makes EventCheck return false. It does not stay
    /// EVENTED for long: FireEvent ends by setting OPEN, and Chat's already-greeted branch also
    /// sets OPEN before NormalLoop.
    /// </summary>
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

    public enum STATUS
    {
        HEARTHINN, SHOP, GREVENFEL
    }
    /// <summary>
    /// SHOP and GREVENFEL each have their own branch in Chat. Any other value, which here is
    /// HEARTHINN, falls to the default branch, and that is the only branch that can fire quest
    /// events.
    /// </summary>
    public STATUS POS_STATE;

    //-----------------------------------------------------------------------------------------------------

    private void Awake()
    {
        // Caches the components from the same GameObject. An NPC component must be present,
        // because Chat and ReactEmote call FacePlayer on NPCSettings.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }
    //-----------------------------------------------------------------------------------------------------
    private void QuestionReset()
    {
        // Clears both answer flags so a new question starts with neither set. Reply sets exactly
        // one of them on each call and never clears either.
        QYes = false;
        QNo = false;
    }
    //-----------------------------------------------------------------------------------------------------
    public void Chat()
    {
        // Clearing must happen first, because every builder reached from the switch below appends
        // to Chatter without clearing it.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.SHOP:
                // INACTIVE means the two have not met yet. ALT_MEET writes STAGE0, so the next
                // shop chat skips this branch and goes to SHOP_LOOP.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    ALT_MEET();
                }
                else
                {
                    // DICE is rolled only on the first greeted chat at the shop, so repeat visits
                    // replay the same SHOP_LOOP variant.
                    if (!Greeted)
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    SHOP_LOOP();
                }
                break;
            case STATUS.GREVENFEL:
                // Uses the same introduction as the shop; ALT_MEET adds Falcon's line when
                // POS_STATE is GREVENFEL.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    ALT_MEET();
                }
                else
                {
                    if (!Greeted)
                    {
                        // Rolled once, as in the shop branch, so CITY_LOOP repeats the same
                        // variant on later chats.
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    CITY_LOOP();
                }
                break;
            default:
                // The Hearthinn, and any placement not listed above. A first meeting here uses
                // Meet, the inn-specific introduction, rather than ALT_MEET.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                }
                else
                {
                    // The quest event takes priority over the normal loop whenever EventCheck
                    // returns true. DICE is rolled again and Greeted is set, so once the event
                    // stops firing, NormalLoop uses this roll without rolling again.
                    if (EventCheck())
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                        FireEvent();
                    }
                    else if (!Greeted)
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                        NormalLoop();
                    }
                    else
                    {
                        // Reached only when already greeted and no event applies. It resets
                        // E_STATE to OPEN so that EventCheck is not blocked by an earlier EVENTED
                        // value.
                        E_STATE = EVENT_STATUS.OPEN;
                        NormalLoop();
                    }
                }
                break;
        }
    }
    //-----------------------------------------------------------------------------------------------------
    public void BONNIE_CHAT()
    {
        // Clears Chatter itself because it is called directly, not through Chat. It then plays a
        // fixed four-line exchange in which speaker id 2 is named BONNIE.
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU LOOK LIKE TROUBLE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(2, 0, "ONLY IF SOMEONE STARTS IT.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LOOK,*I DON'T WANT A FIGHT.*PLEASE,*NO TROUBLE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(2, 0, "YEAH SURE.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    //-----------------------------------------------------------------------------------------------------
    public void ALT_MEET()
    {
        // The slot is written to STAGE0 before the lines are built. Chat treats any value other
        // than INACTIVE as already met, so this introduction plays only while the slot is
        // INACTIVE.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "SUP.", NameString, 3));

        Chatter.Add(UI.CreateSpeech(ID, 2, "WHA-*WHA-*WHA-*UH, HELLO MA'AM.", NameString, 3));

        Chatter.Add(UI.CreateSpeech(1, 5, "YOU OK?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 2, "ME?*YEAH.*TOTALLY COOL.", NameString, 3));
        // Falcon (speaker 54) joins the introduction only in Grevenfel, so Hawk's next line
        // changes to answer him.
        if (POS_STATE == STATUS.GREVENFEL)
        {
            Chatter.Add(UI.CreateSpeech(54, 0, "MORE LIKE TOTALLY LAME.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "CAN IT, FALCON.*I'M HAWK. NICE TO MEET YOU.", NameString, 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M HAWK. NICE TO MEET YOU.", NameString, 3));
        }

        Chatter.Add(UI.CreateSpeech(1, 4, "BELLE, PLEASURE.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*SAME HERE.", NameString, 3));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    //-----------------------------------------------------------------------------------------------------
    public void SHOP_LOOP()
    {
        // Picks one of three variants by DICE: 66-99 gives the flour story, 33-65 the shopping
        // errand, and 0-32 the Sparky story. For example, DICE 40 fails the first test, passes the
        // second, and plays the errand.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "ELINORE TRIED TO SELL ME" +
                                               "*SOME JUNK, APPARENTLY.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 1, "LUCKILY, WILLOW KNOWS A THING" +
                                               "*OR TWO ABOUT INGREDIENTS FROM" +
                                               "*SARIAH.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(21, 0, "SHE WAS SELLING HIM NORMAL FLOUR" +
                                               "*SAYING IT WAS A RARE ALTERNATIVE" +
                                               "*TO CLOUD FLOUR CALLED" +
                                               "*'GROUND FLOUR.'", "WILLOW", 7));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I MEAN, IT'S TECHNICALLY" +
                                               "*GROUND FLOUR, OK?", NameString, 3));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DID WE GET EVERYTHING ON THE" +
                                               "*LIST?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(21, 0, "YUP!*THANKS FOR ESCORTING ME, HAWK.", "WILLOW", 7));

            Chatter.Add(UI.CreateSpeech(ID, 0, "CAN'T HAVE YOU WANDERING" +
                                               "*AROUND ALONE. ", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 4, "YOU TWO ARE A LONG WAY FROM" +
                                              "*THE HEARTHINN.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "SOME STUFF ELINORE ONLY" +
                                               "*STOCKS HERE, UNLESS WE WANT" +
                                               "*TO HAVE HER SHIP IT" +
                                               "*TO THE GREVENFEL LOCATION.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 8, "OH, I BET THOSE FEES ARE" +
                                              "*SOMETHING.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "FIRST TIME I'VE HEARD SARIAH" +
                                               "*SWEAR WAS WHEN SHE SAW THE" +
                                               "*CHARGES.", NameString, 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S UP, HAWK?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 4, "DEAD BROKE.", "HAWK", 3));

            Chatter.Add(UI.CreateSpeech(1, 7, "WHAT HAPPENED?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(21, 0, "HE FELL ASLEEP CUDDLED WITH" +
                                               "*SPARKY.", "WILLOW", 7));
            Chatter.Add(UI.CreateSpeech(21, 1, "IT WAS ADORABLE.", "WILLOW", 7));

            Chatter.Add(UI.CreateSpeech(1, 5, "I DON'T FOLLOW.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE CHARGES FOR SLEEPING WITH" +
                                               "*SPARKY!" +
                                               "*CAN YOU BELIEVE THAT?" +
                                               "*SHE MAKES ME WANT TO SCREAM!", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 4, "WHY DIDN'T YOU WAKE HIM" +
                                              "*UP?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(21, 1, "THEY LOOKED TOO CUTE.", "WILLOW", 7));

            Chatter.Add(UI.CreateSpeech(ID, 2, "I'M NOT CUTE!", NameString, 3));
        }

        // Hands the lines to the UI with QuestionType.NULL as the question type.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    //-----------------------------------------------------------------------------------------------------
    public void CITY_LOOP()
    {
        // Uses the same thresholds as SHOP_LOOP: 66-99 gives the coffee scene, 33-65 the greeting
        // with Falcon, and 0-32 the talk about the wilderness. For example, DICE 70 gives the
        // coffee scene.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY IS THIS COFFEE SO GOOD?!", NameString, 3));
            Chatter.Add(UI.CreateSpeech(21, 0, "ISN'T IT THE BEST?" +
                                               "*I LOVE WHEN WE GET TO STOP BY" +
                                               "*THE CAFE.", "WILLOW", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEY!*FALCON, HANDS OFF." +
                                               "*YOU DON'T NEED MORE ENERGY.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(54, 0, "WHAT ARE YOU, MY MOM?", "FALCON", 5));

            Chatter.Add(UI.CreateSpeech(ID, 3, "FALCON!" +
                                               "*DON'T YOU DARE DRINK THAT" +
                                               "*COFFEE!", NameString, 3));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HEYA, HAWK.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 2, "B-B-BELLE!" +
                                               "*'SUP?", NameString, 3));

            Chatter.Add(UI.CreateSpeech(54, 0, "GOSH, YOU ARE SO LAME.", "FALCON", 5));

            Chatter.Add(UI.CreateSpeech(ID, 1, "LIKE YOU GET TO TALK, SHRIMP.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 4, "YOU TWO ARE CUTE.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU CAME FROM THE WILDERNESS," +
                                              "*RIGHT?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(54, 0, "WE DID, YEAH." +
                                               "*THAT DUMB SARIAH LADY SMUGGLED" +
                                               "*US OUT.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(ID, 3, "FALCON," +
                                               "*DON'T INTERRUPT AND DON'T" +
                                               "*BE RUDE ABOUT SARIAH.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(54, 0, "WHATEVER.", "FALCON", 5));

            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT WAS IT LIKE UP THERE?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "UH. . ." +
                                               "*WILD?" +
                                               "*LESS STRUCTURED." +
                                               "*YOU DIDN'T HAVE TO WORRY" +
                                               "*ABOUT AS MUCH." +
                                               "*JUST HUNTING, EATING, AND" +
                                               "*NOT GETTING KILLED BY" +
                                               "*SOMETHING.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 0, "SOUNDS TOUGH.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH." +
                                               "*EASIER IN ITS OWN WAYS THOUGH.", NameString, 3));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    //-----------------------------------------------------------------------------------------------------
    public void NormalLoop()
    {
        // The Hearthinn loop uses the same three bands. For example, DICE 0 gives the "need to
        // tell you something" exchange, and DICE 99 gives the wink exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY, HAWK.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 1, "OH!" +
                                               "*BELLE!" +
                                               "*I DIDN'T SEE YOU THERE." +
                                               "*HEY.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 7, "DID YOU JUST WINK AT ME?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT?!" +
                                               "*NO, THAT'D BE LAME!" +
                                               "*I. . . JUST GOT SOMETHING IN MY EYE," +
                                               "*I THINK." +
                                               "*TRYING TO BLINK IT OUT.", NameString, 3));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE!" +
                                               "*HEY," +
                                               "*HOW ARE YOU?", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 4, "PRETTY GOOD." +
                                              "*YOU?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "BETTER NOW.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 5, "REALLY?" +
                                              "*THAT'S GREAT!" +
                                              "*WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "'CAUSE YOU, UH. . .", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 7, "I WHAT, HAWK?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 2, "UNITY!" +
                                               "*WE JUST HAD A STAFF MEETING" +
                                               "*AND IT REALLY FEELS LIKE WE" +
                                               "*ARE UNITED." +
                                               "*YA KNOW." +
                                               "*TEAM SPIRIT AND ALL THAT.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 0, "HA HA!" +
                                              "*YOU'RE SUCH A DORK HAWK.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 4, "I KNOW. . .", NameString, 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE, I NEED TO TELL YOU" +
                                               "*SOMETHING.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 5, "DID MY SUIT TEAR AGAIN?" +
                                              "*DARN IT, I KNEW I NEEDED" +
                                              "*SOMETHING MORE DURABLE.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "NO, IT'S NOT RIPPED." +
                                               "*I NEED TO TELL YOU THE" +
                                               "*TRUTH.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 4, "ARE YOU OK?" +
                                              "*DO YOU NEED HELP?" +
                                              "*CAUSE YOU KNOW WE ARE FRIENDS" +
                                              "*RIGHT?" +
                                              "*I GOT YOUR BACK!" +
                                              "*THIN OR THICK!" +
                                              "*THICK OR THIN!", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 4, ". . .YOU'RE RIGHT." +
                                               "*WE ARE FRIENDS.", NameString, 3));

            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S UP?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 4, "FORGET IT." +
                                               "*I'M JUST MISREMEMBERING" +
                                               "*SOMETHING.", NameString, 3));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    //-----------------------------------------------------------------------------------------------------
    public void Meet()
    {
        // Like ALT_MEET, it writes STAGE0 first, so the next Hearthinn chat goes to the event or
        // normal branch instead.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO THE HEARTHINN," +
                                           "*WHERE-", NameString, 3));
        Chatter.Add(UI.CreateSpeech(ID, 2, "UH, HI." +
                                           "*I'M HAWK.", NameString, 3));

        Chatter.Add(UI.CreateSpeech(1, 4, "I'M BELLE." +
                                          "*NICE TO MEET YA HAWK." +
                                          "*. . ." +
                                          "*YOU OK?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(1, 5, ". . ." +
                                          "*YOU OK?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT?" +
                                           "*OH YEA SORRY." +
                                           "*I UH. . ." +
                                           "*WAS JUST REMEMBERING I NEEDED" +
                                           "*TO GET SOMETHING FOR SARIAH." +
                                           "*GOTTA RUN!", NameString, 3));

        Chatter.Add(UI.CreateSpeech(1, 7, ". . . OK?", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    //-----------------------------------------------------------------------------------------------------
    public void ReactEmote()
    {
        // Only turns the NPC toward the player; this method builds no dialogue and touches no
        // animator.
        NPCSettings.FacePlayer();
    }
    //-----------------------------------------------------------------------------------------------------
    public bool EventCheck()
    {
        // Events exist only at the Hearthinn. Returns true when E_STATE is OPEN and quest slot 21
        // is at STAGE3 or STAGE4. Any other stage, or any other placement, returns false.
        if (POS_STATE == STATUS.HEARTHINN)
        {
            if (E_STATE.Equals(EVENT_STATUS.EVENTED))
            {
                return false;
            }
            else
            {
                // Reads slot 21, not this character's own slot ID. STAGE3 and STAGE4 are the two
                // stages that FireEvent has scenes for.
                switch (GameMaster.GM.Save.Data.Quests[21])
                {
                    case SaveSystem.Quest.STAGE3:
                        return true;
                    case SaveSystem.Quest.STAGE4:
                        return true;
                }
            }
        }
        return false;
    }
    //-----------------------------------------------------------------------------------------------------
    private void FireEvent()
    {
        SaveSystem.TOGGLE Toggle;

        // When the quest helper option is ON, the event deactivates the first child of this
        // transform; when it is OFF, nothing changes. GetChild(0) expects at least one child,
        // otherwise Unity throws.
        Toggle = GameMaster.GM.Save.PlayerOptions.QUEST_HELPER;
        switch (Toggle)
        {
            case SaveSystem.TOGGLE.ON:
                switch (Toggle)
                {
                    case SaveSystem.TOGGLE.ON:
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;
                }
                break;
            case SaveSystem.TOGGLE.OFF:

                break;
        }

        // STAGE3 plays WILLOW_TALK and advances slot 21 to STAGE4; STAGE4 plays SHIFT_COVERAGE
        // without advancing it. Trace: a Hearthinn chat at STAGE3 gives the date scene and writes
        // STAGE4. The next chat sees STAGE4 and gives the shift scene. That scene repeats on each
        // chat while slot 21 stays at STAGE4.
        if (E_STATE.Equals(EVENT_STATUS.OPEN))
        {
            switch (GameMaster.GM.Save.Data.Quests[21])
            {
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE4;
                    WILLOW_TALK();
                    break;
                case SaveSystem.Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    SHIFT_COVERAGE();
                    break;
            }
        }
        // Runs on every path, so E_STATE is OPEN again by the time FireEvent returns, whatever
        // value was set above.
        E_STATE = EVENT_STATUS.OPEN;
    }
    /// <summary>
    /// Appends to Chatter without clearing it, so it relies on Chat having cleared the list before
    /// FireEvent.
    /// </summary>
    private void WILLOW_TALK()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY HAWK!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP, BELLE?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 5, "WANNA GO ON A DATE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT!?" +
                                           "*ABSOLUTELY!" +
                                           "*I MEAN, IT'S A BIT SUDDEN, BUT-", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "REALLY?" +
                                          "*WILLOW WILL BE SO EXCITED!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WILLOW?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "YEAH, SHE ASKED ME TO SEE IF" +
                                          "*YOU WERE INTERESTED IN HER." +
                                          "*SHE WANTS TO TAKE YOU ON A DATE," +
                                          "*YOU HANDSOME DEVIL.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 4, "OH." +
                                           "*OK." +
                                           "*YEAH, SURE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(ID, 4, "JUST NEED SOMEONE TO COVER" +
                                           "*MY SHIFT.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "AWESOME!" +
                                          "*I'LL FIND SOMEONE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 7, "YOU OK?" +
                                          "*YOU LOOK STRANGELY" +
                                          "*DISAPPOINTED FOR A GUY THAT" +
                                          "*JUST GOT A DATE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 4, "IT'S NOTHING. JUST GOT" +
                                           "*DISTRACTED BY SOMETHING," +
                                           "*IS ALL.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    //---------
    private void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "HEY." +
                                      "*STILL TRYING TO FIND SOMEONE" +
                                      "*TO COVER YOUR SHIFT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THE MAIN JOB I HANDLE FOR" +
                                           "*SARIAH IS KEEPING PEOPLE FROM" +
                                           "*GETTING TOO ROWDY." +
                                           "*ANY GUY THAT CAN FIGHT WILL" +
                                           "*WORK." +
                                           "*SARIAH DOESN'T LIKE MAGES" +
                                           "*FIGHTING MAGES." +
                                           "*CAUSES MORE COLLATERAL DAMAGE" +
                                           "*OR SOMETHING.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHTY.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    //-----------------------------------------------------------------------------------------------------
    public void Reply(bool Yes)
    {
        // Clears Chatter, then records the answer. The switch has only a default case, so for
        // every Question value, true sets QYes and false sets QNo. The other flag is left
        // unchanged, so an earlier answer stays set until QuestionReset runs.
        Chatter.Clear();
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
    //-----------------------------------------------------------------------------------------------------
    public void SpawnCheck()
    {
    }
}
