/*
 * Runs one NPC's conversations. Chat picks a branch from POS_STATE and from this NPC's saved quest
 * stage, then scene builders append speech entries to the shared Chatter list and pass it to
 * InitiateChat. On first contact, when the quest is INACTIVE, every position runs Meet, which
 * moves the quest to STAGE0. In the HEATHINN position, EventCheck and FireEvent together step the
 * saved quest stage forward one scene per talk. Otherwise a DICE roll chooses one of three
 * variants. E_STATE lasts only for the span of one FireEvent call, and Greeted lasts only for the
 * life of the component.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Awake reads the Interactable, Animator and NPC components from this same GameObject.
/// </summary>
public class WILLOW : MonoBehaviour
{
    /// <summary>
    /// EVENTED marks that FireEvent has already chosen a scene during the current call, so any
    /// later branch in that call is skipped. FireEvent sets it back to OPEN before returning.
    /// </summary>
    public enum EVENT_STATUS { OPEN, EVENTED }
    /// <summary>
    /// Chat selects its dialogue set from this value. HEATHINN has no case of its own and is
    /// handled by the default branch, which is the only one with quest events.
    /// </summary>
    public enum STATUS { HEATHINN, SHOP, GREVENFEL }

    private Interactable Int;
    private NPC NPCSettings;
    private int QID;

    /// <summary>
    /// Serves as this NPC's index into the saved Quests array and also as the speaker id for its
    /// own lines in CreateSpeech.
    /// </summary>
    private int ID = 21;
    /// <summary>
    /// Speaker name passed with every line this NPC says.
    /// </summary>
    private string NameString = "WILLOW";
    /// <summary>
    /// Holds 0 to 99 from Random.Range(0, 100). Each loop uses the same cut points: 66 or more
    /// picks the first variant, 33 to 65 the second, and below 33 the third. For example, 70 picks
    /// the first, 40 the second and 12 the third.
    /// </summary>
    private int DICE; // For convos

    /// <summary>
    /// Kept only on this component and never written to save data, so it starts false again
    /// whenever the component is created anew. It makes the first talk after meeting roll DICE, and
    /// in HEATHINN play Greet.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    Animator Anim;
    Animator EmoteAnim;

    /// <summary>
    /// One buffer shared by every scene builder. Only Chat, BONNIE_CHAT and Reply clear it, and the
    /// private builders simply append to it.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private NPC.QuestionState Question = NPC.QuestionState.NULL;
    private bool QYes;
    private bool QNo;

    // State info
    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;
    /// <summary>
    /// A public field, so Unity serializes it and it can be set per instance in the inspector. It
    /// defaults to the HEATHINN dialogue set.
    /// </summary>
    public STATUS POS_STATE = STATUS.HEATHINN;

    private void Awake()
    {
        // Cached once here; Chat and ReactEmote depend on NPCSettings being non-null.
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

    public void Chat()
    {
        // Cleared first so the lines from the previous conversation are not shown again, because
        // every builder only appends.
        Chatter.Clear();

        // Runs before any branch, so the NPC also turns toward the player for the first meeting.
        NPCSettings.FacePlayer();

        switch (POS_STATE)
        {
            // Shop talk has no quest events, so only the meeting and the three variants can play
            // here.
            case STATUS.SHOP:
                // Not met
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    // Meet returns early, so the first meeting replaces any greeting. It also
                    // moves the quest off INACTIVE, so this check is skipped from then on.
                    Meet();
                    return;
                }

                // Met, Not Greeted
                if (!Greeted)
                {
                    // Rolled only once per component life. Later shop talks reuse the same DICE
                    // and therefore repeat the same variant.
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                }

                SHOP_LOOP();
                break;

            // Same flow as the shop case, but with the city variants.
            case STATUS.GREVENFEL:
                // Not met
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE) { Meet(); return; }

                // Met, Not Greeted
                if (!Greeted) { DICE = UnityEngine.Random.Range(0, 100); Greeted = true; }

                CITY_LOOP();
                break;

            // Covers HEATHINN and any other STATUS value, and it is the only path that runs
            // EventCheck and FireEvent.
            default:
                // Not met
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE) { Meet(); return; }

                // Event Open
                if (EventCheck())
                {
                    // A fresh roll for each event talk. Greeted is set here so that once the
                    // events run out, the next talk goes straight to NormalLoop and skips Greet.
                    DICE = UnityEngine.Random.Range(0, 100); // Determine random conversation
                    Greeted = true;
                    FireEvent();
                }
                else
                {
                    // Met, Not Greeted
                    if (!Greeted)
                    {
                        // The first non-event talk rolls once, and the following talks reuse this
                        // value in NormalLoop.
                        DICE = UnityEngine.Random.Range(0, 100); // Determine random conversation
                        Greeted = true;
                        Greet();
                    }
                    else
                    {
                        // Normal Chat
                        E_STATE = EVENT_STATUS.OPEN;
                        // Reached on every later talk while EventCheck is false, such as at
                        // STAGE3, STAGE6 or QUESTCOMPLETE.
                        NormalLoop();
                    }
                }
        break;
        }
    }

    // MAIN LOOPS ////////////////////////
    public void SHOP_LOOP()
    {
        // Chooses among three exchanges using the DICE cut points. Chat cleared Chatter
        // beforehand, so the list holds only these lines.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T BELIEVE SHE WAS ABOUT*TO SWINDLE YOU, HAWK.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 2, "IT LOOKED REAL, OK?", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU BETTER KEEP ME AROUND OR*SHE'LL TRICK YOU AGAIN.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 0, "CURSE THAT LOREN'S SILVER*TONGUE. . .", "HAWK", 3));
        }else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "GET ANYTHING GOOD FROM ELINORE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOT THIS TIME.*JUST THE BASICS.*SHE TRIED TO SELL HAWK*A 'DRAGON EGG'.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 2, "IT LOOKED COOL, OK?*I KNOW IT'S NOT REAL!", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE ALMOST BOUGHT IT.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU OK WILLOW?*YOU LOOK WORRIED.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "I HEARD A TITLED WAS BEATEN IN*GREVENFEL BY A SWAMP WITCH.*WE HAVE TO GO THROUGH THE SWAMP*TO GET HOME.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 0, "DON'T WORRY WILLOW.*I'LL PROTECT YOU.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 1, "OK HAWK!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHICH TITLED WAS IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE MEAN ONE. . .*URSYLA, I THINK?", NameString, 7));
        }

        // QuestionType.NULL is passed, so no question is attached to this conversation.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL); 
    }

    /// <summary>
    /// Same three-way DICE split as SHOP_LOOP. For example, DICE 50 plays the second exchange.
    /// </summary>
    public void CITY_LOOP()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU TWO ON A DATE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "A DATE!?*OH GOSH, STOP BELLE.*WE'RE JUST HERE DOING SOME*SHOPPING.*HAWK NEEDED TO PICK UP*FALCON FROM SCHOOL, ANYWAY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "THAT'S QUITE A TRIP JUST TO*PICK HIM UP FROM SCHOOL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 7, "I WOULD HAVE THOUGHT HE*LIVED WITH THE OTHERS IN*THE DORM.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MAGGIE ASKED WE TAKE HIM FOR A*FEW DAYS TO COOL OFF.", NameString, 7));
        }else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO-DO-DI DA-DI-DO", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU SEEM TO BE IN A GOOD*MOOD.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HAWK GAVE ME FLOWERS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 0, "HUH?*THOSE WERE THE FLOWERS SARIAH*ASKED US TO GET, REMEMBER?", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(23, 0, "I'D RATHER YOU CARRY THAT*THAN ALL THE HEAVY STUFF.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*OH. . .*RIGHT. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 2, "WAIT,*DID I DO SOMETHING WRONG?", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(54, 0, "BRO.*YOU ARE DUMB.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(23, 2, "WHAT?!", "HAWK", 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAWK IS TOO CUTE WITH HIS*LITTLE BROTHER.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "TOO BAD FALCON IS SUCH A*LITTLE TERROR, HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "HE'S CERTAINLY SOMETHING.*I CAN UNDERSTAND, THOUGH.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 3, "HAWK DIDN'T GIVE HIM A CHOICE*WHEN HE LEFT THE WILDERNESS*TO COME HERE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 3, "I'D PROBABLY HAVE TROUBLE*ACCEPTING MY NEW HOME AS*WELL.", NameString, 7));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Used for HEATHINN talk after the greeting when no event is pending. The DICE value stays
    /// fixed until an event re-rolls it or the component is recreated.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHY SO WONDERFUL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE BEEN SEWING A NEW DRESS*FOR MYSELF.*I CAN'T WAIT TO WEAR IT.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "I BET YOU'LL BE BEAUTIFUL.*NO GUYS WILL BE ABLE TO*TAKE THEIR EYES OFF YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "BELLE. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "HAHA, MADE YOU BLUSH!", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY ARE YOU SO EMBARRASSED*ABOUT YOUR SINGING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T KNOW, I JUST*HAVEN'T DONE IT IN FRONT OF*OTHERS BEFORE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "MAYBE YOU SHOULD TRY.*YOUR VOICE IS VERY SOOTHING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "STOP, BELLE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "I'VE NEVER SEEN YOU THAT RED.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "I HOPE THINGS WORK OUT*BETWEEN YOU TWO.*YOU SEEM SO SMITTEN WITH*HIM.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I'M NOT GIVING UP, YET.*LOVE DOESN'T SURRENDER!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YEAH!*GO GETT'EM, GIRL.", "BELLE", 8));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    // EVENTS //////////////////////////
    private void Greet()
    {
        // Plays only once per component life, on the first HEATHINN talk that has no pending
        // event.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH, BELLE!*HOPE YOU ARE DOING WELL.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "NO COMPLAINTS HERE.*HOW ARE YOU?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M WONDERFUL.", NameString, 7));
        }else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO DO DUM DI DUM DOO.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "SINGING TO YOURSELF AGAIN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*OH NO I WAS DOING IT WASN'T*I?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YUP.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "OH BOTHER.*I'M SO EMBARRASSED.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "HOW ARE THE CUSTOMERS TODAY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAWK THREW SOMEONE OUT*EARLIER.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THE WAY HIS MUSCLES*RIPPLED. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "YOU ALRIGHT THERE, WILLOW?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "AH!*YES, SORRY!*HE'S JUST. . .*I NEED TO SIT DOWN. . .", NameString, 7));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Chat calls this only while the quest is INACTIVE. It writes STAGE0 before building lines, so
    /// the quest state changes even if the conversation is never shown.
    /// </summary>
    public void Meet()
    {
        // Trace of the next HEATHINN talk: the quest is no longer INACTIVE, EventCheck sees STAGE0
        // and returns true, and FireEvent then sets STAGE1 and plays CRUSHING.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "DO-DO-DUM DI-DUM-DOO.", NameString, 7));

        Chatter.Add(UI.CreateSpeech(1, 4, "YOU HAVE A REALLY NICE VOICE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "OH, GOODNESS!*I DIDN'T SEE YOU THERE.*SORRY, WHAT?*GOOD DAY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY, I'M BELLE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "CALL ME WILLOW.*NICE TO MEET YOU.", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns toward the player; no lines are queued.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

// EVENTS /////////////////
public bool EventCheck()
{
        // Events exist only in the HEATHINN position, so the shop and city always return false.
        if(POS_STATE == STATUS.HEATHINN)
        {

            // Skips every check while a scene has already fired in the current FireEvent call.
            if (E_STATE != EVENT_STATUS.EVENTED)
            {
                // DATING ADVICE
                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[9] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    // The dating-advice event outranks the quest stages. FireEvent checks the same
                    // two save entries in the same order.
                    return true;
                }

                // Each stage that returns true here needs a matching case in FireEvent. STAGE3,
                // STAGE6, QUESTCOMPLETE and any other value fall through to false, so Chat plays
                // Greet or NormalLoop instead.
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    // INITIAL MEETING
                    case SaveSystem.Quest.STAGE0:
                        return true;

                    // CRUSHING
                    case SaveSystem.Quest.STAGE1:
                        return true;

                    // WANTING_PERFUME
                    case SaveSystem.Quest.STAGE2:
                        return true;

                    // WAITING_COVER
                    case SaveSystem.Quest.STAGE4:
                        return true;

                    // PERFUME_RETURN_1
                    case SaveSystem.Quest.STAGE5:
                        return true;

                    // PERFUME_RETURN_2
                    case SaveSystem.Quest.STAGE7:
                        return true;
                }
            }

        }

    // Also reached for the shop and city positions and for stages not listed above.
    return false;
}

    /// <summary>
    /// Plays at most one scene per call. The first branch that matches sets E_STATE to EVENTED,
    /// which blocks the quest switch. Each quest case writes the next stage to save data before
    /// queuing its lines.
    /// </summary>
    private void FireEvent()
    {
        // QUEST TURN OFF
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            // When the quest-helper option is on, this hides the GameObject's first child as soon
            // as an event plays.
            transform.GetChild(0).gameObject.SetActive(false);
        }

        // DATING ADVICE - COLLECTION
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[9] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            // Set before DATING_ADVICE runs, so the quest switch below does not also play a scene
            // in this same talk.
            E_STATE = EVENT_STATUS.EVENTED;
            // Marking the entry COLLECTED makes EventCheck's dating-advice test false afterwards,
            // so this scene plays only once per save.
            GameMaster.GM.Save.Data.DATING_ADVICE[9] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }

        // QUEST BROWSING
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Stage walk across talks: STAGE0 plays CRUSHING and moves to STAGE1, STAGE1 plays
            // WANTING_PERFUME and moves to STAGE2, and STAGE2 moves to STAGE3 only once
            // COLLECTION[18] is collected.
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                // INITIAL MEETING
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    CRUSHING();
                    break;

                // CRUSHING
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                    WANTING_PERFUME();
                    break;

                // WANTING_PERFUME
                case SaveSystem.Quest.STAGE2:
                    // The advance to STAGE3 depends on this collection entry. Until it is
                    // collected, each talk at STAGE2 takes the else path.
                    if (GameMaster.GM.Save.Data.COLLECTION[18] == SaveSystem.COLLECTABLE.COLLECTED)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                        PERFUME_RETURN();
                    }
                    else
                    {
                        // The stage is not changed, so WAITING_PERFUME repeats on every HEATHINN
                        // talk until the collection entry becomes COLLECTED.
                        E_STATE = EVENT_STATUS.EVENTED;
                        WAITING_PERFUME();
                    }
                    break;

                // WAITING_COVER
                case SaveSystem.Quest.STAGE4:
                    // STAGE4 does not advance here. WAITING_COVER repeats until the stored stage
                    // is changed.
                    E_STATE = EVENT_STATUS.EVENTED;
                    WAITING_COVER();
                    break;

                // PERFUME_RETURN_1
                case SaveSystem.Quest.STAGE5:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Moving to STAGE6 makes EventCheck return false, so normal talk resumes until
                    // the stage is set to STAGE7.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;
                    SHIFT_COVERED();
                    break;

                // PERFUME_RETURN_2
                case SaveSystem.Quest.STAGE7:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // QUESTCOMPLETE is not a case in EventCheck, so DATE plays once and this quest
                    // chain stops producing events.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                    DATE();
                    break;
            }
        }

        // Reset on every exit, so EVENTED only blocks branches within this one call. The next Chat
        // can then run EventCheck again.
        E_STATE = EVENT_STATUS.OPEN;
    }

    // EVENTS ///////////////////////////
    private void DATING_ADVICE()
    {
        // Runs with the quest stage unchanged, so a pending quest scene plays on the following
        // talk instead.
        Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU ASKING AROUND ABOUT*DATING ADVICE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "YEAH,*HOW DID YOU KNOW?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU HEAR THINGS WORKING*HERE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 3, "OH DEAR.*I HOPE BARAX DOESN'T HEAR*ABOUT IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*IT'S FOR BARAX.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 3, "WHOOPS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WELL, I WOULD SUGGEST HE BE*CONFIDENT. BARAX IS A FUNNY AND*HANDSOME MAN.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 2, "HE SHOULDN'T WASTE HIS TIME*ON PEOPLE WHO WOULDN'T SEE*THAT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "OOO, DO WE HAVE ANOTHER CRUSH?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "GOSH, HE'S HANDSOME.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL, MAYBE I'LL SEND HIM*YOUR WAY THEN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WHAT?!*NO!*OH GOSH,*I GOTTA GO TO WORK - BYE!", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void CRUSHING()
    {
        // Played on the move from STAGE0 to STAGE1.
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S SO STRONG. . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU ALRIGHT THERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WHAT!?*SORRY, DID YOU NEED*SOMETHING?*I WAS DISTRACTED.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "STARING AT HAWK, HUH?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*NO.*MAYBE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 1, "GOLLY, HE'S HOT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHY DON'T YOU ASK HIM OUT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "JUST LIKE THAT!?*I COULDN'T!*I HAVE TO PREPARE A STRATEGY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "A STRATEGY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "DON'T YOU KNOW BELLE?*LOVE IS WAR.", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void WAITING_COVER()
    {
        // Played on each talk while the quest stays at STAGE4.
        Chatter.Add(UI.CreateSpeech(ID, 1, "WHAT DID HE SAY?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "HE NEEDS ME TO FIND SOMEONE*TO COVER HIS SHIFT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH, OK.*THANKS FOR YOUR HELP WITH*THIS BELLE!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY ANYTIME.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void WANTING_PERFUME()
    {
        // Played on the move from STAGE1 to STAGE2.
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE SAID HE LIKES FLOWERY*SMELLS.*DO I SMELL LIKE FLOWERS?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 7, "I'M NOT GOING TO SNIFF YOU,*WILLOW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OK, FAIR.*DO YOU KNOW ANYWHERE IN*GREVENFEL THAT HAS PERFUME?*I DON'T HAVE ANY.*CAN YOU CHECK FOR ME?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "SURE, I GUESS.*I'LL BE RIGHT BACK.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void WAITING_PERFUME()
    {
        // Played while at STAGE2 with COLLECTION[18] not yet collected.
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU FIND ANY PERFUME?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT YET.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I HEARD SOME WAS A PRIZE IN*THE prizebox.*MAYBE CHECK THERE?", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void PERFUME_RETURN()
    {
        // Played on the move from STAGE2 to STAGE3.
        Chatter.Add(UI.CreateSpeech(1, 0, "HERE'S YOUR PERFUME.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH BELLE, YOU'RE THE BEST. . .*THANKS FOR ALL YOUR HELP.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU READY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "YES!*I WON'T MESS THIS UP.*SO BEGINS MY ROMANTIC*CONQUEST!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "I DON'T KNOW ABOUT THAT*WORDING.*SO. . .*YOU GUNNA GO ASK HIM OUT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, ". . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU FEELING OK?*YOUR SKIN IS TURNING RED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I DON'T THINK I COULD GET*THE WORDS OUT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL, I'LL GO ASK HIM FOR*YOU THEN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, ". . .", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void SHIFT_COVERED()
    {
        // Played on the move from STAGE5 to STAGE6.
        Chatter.Add(UI.CreateSpeech(ID, 3, "OH BOTHER!*I WAS SO EXCITED I FORGOT TO*GET MY SHIFT COVERED!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'LL DO IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH.*REALLY?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "YEAH, WHY NOT.*HAVE FUN ON YOUR DATE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OK, THANKS BELLE!*I'LL LET YOU KNOW HOW IT*GOES.", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void DATE()
    {
        // Called with 21 each time DATE runs. DATE runs only on the move from STAGE7 to
        // QUESTCOMPLETE, which happens once per save.
        GameMaster.GM.GrantAchievement(21);

        Chatter.Add(UI.CreateSpeech(ID, 3, ". . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU OK, WILLOW?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "IT WAS A DISASTER. . .*I THOUGHT I LOOKED SO*BEAUTIFUL. . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 3, "I USED THE PERFUME.*WHAT DID I DO WRONG?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH WILLOW. . . I'M SURE YOU*DIDN'T DO ANYTHING WRONG.*SOMETIMES THINGS BETWEEN*PEOPLE JUST DON'T WORK OUT.*DID HE SAY ANYTHING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*HE SAID IT WASN'T FAIR*TO ME. . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 3, "SAID THAT HE HAD SOMEONE HE*LIKED AND IT WOULDN'T BE*FAIR TO STRING ME ALONG.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "HAWK LIKES SOMEONE?*I DON'T SEE HIM AROUND*ANYONE BUT YOU ALL.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "YEAH. . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 2, "I WON'T GIVE UP YET.*I CAN OUTLOVE SOME MYSTERY*WOMAN.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 2, "JUST YOU WAIT HAWK, I'LL*DISTRACT YOU FROM HER!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "I CAN'T SEE THIS GOING*WELL. . .*BUT I'LL BE CHEERING FOR YOU,*WILLOW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS, BELLE.*YOU ARE A GREAT FRIEND.", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// A public entry point that clears Chatter itself, because it does not go through Chat. It
    /// ignores position, quest stage and DICE.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();

        Chatter.Add(UI.CreateSpeech(ID, 0, "OH. . .*YOU'RE SCARY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHY ARE YOU SHRIVELING*AWAY?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH HA. . .*HA.*I'M NOT SHRIVELING AWAY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHATEVER.", "BONNIE", 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter and sets only one answer flag. The other flag keeps its earlier value until
    /// QuestionReset runs.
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

    public void SpawnCheck()
    {
    }
}
