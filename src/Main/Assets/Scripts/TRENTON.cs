/*
 * Runs one NPC's dialogue: each call to Chat fills the shared Chatter list with speech lines and
 * hands it to GameMaster.GM.UI.InitiateChat. Chat picks a tree by POS_STATE. In the city it first
 * checks the saved quest stage: a first meeting starts the quest, a pending quest event plays
 * through EventCheck and then FireEvent, a first chat rolls DICE for a greeting, and later chats
 * use NormalLoop. Greeted, DICE and E_STATE carry over between chats. Reply takes the yes/no
 * answer to the question that ORE_QUEST raises. Awake must fetch the Animator before SpawnCheck,
 * which may trigger it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TRENTON : MonoBehaviour
{
    #region Important Content
    /// <summary>
    /// Used both as this NPC's index into GameMaster.GM.Save.Data.Quests and as the speaker id
    /// passed to UI.CreateSpeech.
    /// </summary>
    private int ID = 18;
    private string NameString = "TRENTON";
    /// <summary>
    /// Reused buffer of lines. Chat, Reply and BONNIE_CHAT clear it; every other builder only
    /// appends, so it must be cleared before they run.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    private Interactable Int;
    private NPC NPCSettings;
    private int QID = 0;
    /// <summary>
    /// Rolled once in Chat when the first city greeting happens, as an int from 0 to 99, and then
    /// kept. The 66 and 33 thresholds give three bands: 66–99, 33–65 and 0–32. Greet, NormalLoop
    /// and CAMP_CHAT all read the same roll, so one save's conversations stay in one band. If it is
    /// never rolled it stays 0, which lands in the last band.
    /// </summary>
    private int DICE = 0;
    /// <summary>
    /// Shared by the city tree and LEVEL_1, so greeting in either one counts for both.
    /// </summary>
    private bool Greeted = false;
    private bool GenericSaid = false;
    private Animator Anim;
    private Animator EmoteAnim;
    /// <summary>
    /// Set to NPC.QuestionState.LEVEL by ORE_QUEST. Reply reads it to decide what a yes or no
    /// means.
    /// </summary>
    NPC.QuestionState Question;
    /// <summary>
    /// Record the answer to any question other than the ore trip. QuestionReset clears them.
    /// </summary>
    bool QYes = false;
    bool QNo = false;
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED,
    }
    private enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special,
    }
    public enum STATUS
    {
        CITY,
        LEVEL1,
        CAMP,
    }
    /// <summary>
    /// Chooses which dialogue tree Chat runs. SpawnCheck also reads it, so it must be set before
    /// Awake.
    /// </summary>
    public STATUS POS_STATE = STATUS.CITY;
    /// <summary>
    /// Acts as a guard inside FireEvent so that only one event runs per call. FireEvent sets it
    /// back to OPEN before returning.
    /// </summary>
    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;

    /// <summary>
    /// Caches the components first; SpawnCheck needs Anim for its TIRED trigger.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    #endregion
    #region NPC Interaction Tree

    /// <summary>
    /// Clears the buffer first because every branch below only appends to it.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.LEVEL1:
                LEVEL_1();
                break;
            case STATUS.CAMP:
                CAMP_CHAT();
                break;
            default:
                // An INACTIVE quest means the first meeting. Meet moves it to STAGE0, so later
                // chats skip this branch and reach EventCheck.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                }
                else if (EventCheck())
                {
                    // Marking the NPC as greeted here means a chat that starts with an event never
                    // rolls DICE. Later NormalLoop chats then use DICE = 0, the last band.
                    Greeted = true;
                    FireEvent();
                }
                else if (!Greeted)
                {
                    // For example, a roll of 70 picks the first band here and in every later
                    // NormalLoop or CAMP_CHAT.
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                    Greet();
                }
                else
                {
                    NormalLoop();
                }
                break;
        }
    }
    /// <summary>
    /// Camp lines picked by the same DICE bands as Greet. If the player is never greeted in the
    /// city, DICE is 0 and the last set plays.
    /// </summary>
    void CAMP_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "HEY!*BELLE!*NICE TO SEE YOU.*QUITE THE CAMPGROUND, HUH?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 6, "I HARDLY RECOGNIZE YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "MAGGIE'S TAKING CARE OF*THE KIDS AND WE'RE HAVING A*NIGHT UNDER THE STARS,*RIGHT DEAR?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(59, 0, "MHM.", "GWENVERE", 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "I'M STUFFED. . .*GWENVERE IS THE BEST COOK.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(59, 0, "GLAD YOU ENJOYED IT.", "GWENVERE", 5));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I'M GOING TO SLEEP LIKE*A LOG.*PROBABLY ON THIS LOG.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 2, "PERHAPS I SHOULD*INCLUDE IT IN MY*OBSERVATION LOG.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(59, 0, "DEAR, STOP IT.", "GWENVERE", 5));
            Chatter.Add(UI.CreateSpeech(ID, 2, "'WOOD' YOU LIKE ME TO*STOP THE JOKES?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "THESE ARE AS BAD AS*BARAX'S JOKES.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "WELL YEAH WHY DO YOU*THINK WE ARE BEST-", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "...BEST FRIENDS. . .", NameString, 3));
            Chatter.Add(UI.CreateSpeech(59, 0, "IT'S OK DEAR, DON'T WORRY*ABOUT THAT RIGHT NOW.*LET'S ENJOY OUR EVENING.*EXCUSE US, BELLE.", "GWENVERE", 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "YOU OUT FOR SOME CAMPING*TOO BELLE?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "JUST PASSING THROUGH.*NICE TO SEE YOU GETTING*A NIGHT OFF.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(59, 0, "TRULY A GIFT.", "GWENVERE", 5));
            Chatter.Add(UI.CreateSpeech(ID, 2, "LOOK, I TAKE MY JOB*SERIOUSLY.*OK?*SHOULDN'T WE ALL?", NameString, 3));
        }
        // Hands the finished list to the UI, which shows it in order.
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Public, but it depends on Chatter already being cleared, as Chat does. Without that, these
    /// lines are added after whatever is left in the buffer.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 7, "DO WE REALLY HAVE THAT MUCH*OF A PROBLEM WITH CRIME?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO,*ONLY THANKS TO OUR VIGILANCE*AND HARD WORK.", NameString, 3));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU WORRIED SOMETHING WILL*HAPPEN?*WHY ARE YOU ALWAYS SO*SERIOUS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "TRAGEDY ONLY REQUIRES THE*ILL DEEDS OF ONE.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ANY MOMENT LIFE'S JOYS CAN*SOUR AND ROT AWAY BEFORE*YOUR EYES.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE MUST REMAIN WATCHFUL TO*PROTECT OTHERS FROM SUCH*HORRORS.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU CAME FROM THE MAINLAND,*RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YES.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THINGS MAY BE FAR MORE*PEACEFUL HERE BUT THAT JUST*AFFORDS MORE OPPORTUNITY FOR*THOSE OF ILL INTENT.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL, THANKS FOR WATCHING*OUT FOR US.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WITH PLEASURE.", NameString, 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU LOOK KINDA TIRED.*MAYBE YOU SHOULD TAKE A*BREAK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WERE I TO TAKE A BREAK I'D*BE GIVING AN OPEN INVITATION*FOR EVIL TO BRING HARM TO*THE PEOPLE HERE.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 5, "WILL YOU BE ANY GOOD TO*ANYONE IF YOU PASS OUT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WILL TAKE A BREAK WHEN*IT IS BARAX'S TURN TO*WATCH.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "ALRIGHT,*TAKE CARE OF YOURSELF.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU BELLE.", NameString, 3));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Only runs on the first city chat that has no event. After that, Greeted keeps Chat on
    /// NormalLoop.
    /// </summary>
    void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT ARE YOU WATCHING*FOR?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "POTENTIAL CRIMINAL ACTIVITY.*IT IS OUR NOBLE DUTY TO*KEEP THE PEACE.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "RIGHT.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING TO REPORT A CRIME,*CITIZEN?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "NO, JUST STOPPING BY TO*SAY HELLO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO.", NameString, 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DIDN'T YOU BECOME A*KNIGHT, BELLE?*I HEAR YOU ARE CAPABLE AND*LACKING IN FEAR.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "JUST WASN'T SOMETHING I'VE*THOUGHT ABOUT BEFORE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "PERHAPS YOU SHOULD*CONSIDER IT.*THE KNIGHTS ARE ALWAYS IN*NEED OF MORE RECRUITS.*PARTICULARLY THOSE WITH A*BRIGHTER DISPOSITION.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH YEAH?*SO EVEN YOU SEE VALUE IN*PEOPLE NOT BEING STICKS IN*THE MUD, HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I AM HOW I AM.*I WILL LET OTHERS TEND TO*THE EMOTIONAL NEEDS OF THE*PEOPLE.*I WILL PROTECT THEM ALL.", NameString, 3));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Writes STAGE0 to the save before it queues the lines, so the next Chat goes to the event or
    /// greeting path.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANYTHING TO REPORT, CITIZEN?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "IT'S ME, TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YES,*I RECOGNIZE YOU BELLE.*I'M ON DUTY. NO TIME FOR*PLEASANTRIES.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "YOU WERE JUST STANDING UP*HERE ALONE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PLEASE REFRAIN FROM*DISTRACTING ME WHILE I'M ON*WATCH, CITIZEN.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "WILL DO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Only turns the NPC toward the player; no dialogue is built.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    #region Location Scene
    /// <summary>
    /// The first talk plays the scene and sets Greeted. Every later talk repeats the single warning
    /// line.
    /// </summary>
    public void LEVEL_1()
    {
        if (!Greeted)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "TRENTON!?*ARE YOU OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*I'M ALRIGHT.*I TRIED TO STOP HER. . .", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "CATCH HER IF YOU CAN BELLE.*BE CAREFUL.", NameString, 3));
            GameMaster.GM.UI.InitiateChat(Chatter);
            Greeted = true;
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE WHOLE AREA'S CRAWLING WITH*BONNIE'S SKELETONS. BE CAREFUL.", NameString, 3));
            GameMaster.GM.UI.InitiateChat(Chatter);
        }
    }
    #endregion

    #endregion
    #region Quest Section

    /// <summary>
    /// Mirrors the conditions FireEvent checks, so Chat only calls FireEvent when some event will
    /// play. The priority is: quest 21, then quest 34, then quest 5, then this NPC's own quest.
    /// </summary>
    public bool EventCheck()
    {
        // FireEvent sets E_STATE back to OPEN before it returns, so this only returns false while
        // E_STATE is still EVENTED.
        if (E_STATE == EVENT_STATUS.EVENTED) { return false; }
        // Quest 21 at STAGE4 matches the SHIFT_COVERAGE event. FireEvent moves it to STAGE5, so it
        // matches only once.
        if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4) { return true; }
        // Quest 34 at STAGE6 matches NELSON_ARREST, which moves it to STAGE7.
        if (GameMaster.GM.Save.Data.Quests[34] == SaveSystem.Quest.STAGE6) { return true; }
        // Quest 5 at STAGE1, STAGE3 or STAGE4 matches the ore offer, the sword handover or the
        // reminder.
        switch (GameMaster.GM.Save.Data.Quests[5])
        {
            case SaveSystem.Quest.STAGE1:
                return true;
            case SaveSystem.Quest.STAGE3:
                return true;
            case SaveSystem.Quest.STAGE4:
                return true;
            default:
                // The NPC's own quest is checked only after quest 8 has left INACTIVE, LOCKED,
                // STAGE0 and STAGE1. For example, with quest 8 at STAGE2 and Quests[ID] at STAGE0,
                // this returns true.
                switch (GameMaster.GM.Save.Data.Quests[8])
                {
                    case SaveSystem.Quest.INACTIVE:
                        return false;
                    case SaveSystem.Quest.LOCKED:
                        return false;
                    case SaveSystem.Quest.STAGE1:
                        return false;
                    case SaveSystem.Quest.STAGE0:
                        return false;
                    default:
                        // STAGE0, STAGE2 and STAGE3 have events. STAGE1 and all other stages
                        // return false, so Chat falls through to the greeting or NormalLoop.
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
        }
    }
    /// <summary>
    /// Checks the same conditions in the same order as EventCheck. Each branch that matches sets
    /// E_STATE to EVENTED, which skips the blocks after it, so only one event's lines are queued
    /// per call.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Moving the quest to STAGE5 stops EventCheck from matching this event again.
            GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
            SHIFT_COVERAGE();
        }
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[34] == SaveSystem.Quest.STAGE6)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.Quests[34] = SaveSystem.Quest.STAGE7;
            NELSON_ARREST();
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[5])
            {
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Quest 5 is left at STAGE1, so the ore offer plays again on each later talk
                    // while it stays there.
                    ORE_QUEST();
                    break;
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Moves STAGE3 to STAGE4, so the next talk plays SWORD_REMIND.
                    GameMaster.GM.Save.Data.Quests[5] = SaveSystem.Quest.STAGE4;
                    SWORD_COLLECT();
                    break;
                case SaveSystem.Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // The stage does not change, so the reminder repeats for as long as quest 5
                    // stays at STAGE4.
                    SWORD_REMIND();
                    break;
            }
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Moves STAGE0 to STAGE1. EventCheck does not match STAGE1, so no own-quest
                    // event plays again until Quests[ID] reaches STAGE2.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    NO_JOB();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Moves to STAGE3 before CHALLENGE runs. CHALLENGE may then overwrite it with
                    // QUESTCOMPLETE if ten medals are already held.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    CHALLENGE();
                    break;
                case SaveSystem.Quest.STAGE3:
                    // Ten medals is the threshold. For example, a count of 9 plays WAITING and
                    // leaves the stage at STAGE3, so the check runs again on the next talk.
                    if (GameMaster.GM.Save.TARGET_COUNT() >= 10)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                        COMPLETE();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        WAITING();
                    }
                    break;
            }
        }
        // Reopens the guard so the next Chat can match events again.
        E_STATE = EVENT_STATUS.OPEN;
    }
    /// <summary>
    /// Public and self-contained: it clears the buffer itself and builds a scene that does not
    /// depend on quest state.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 4, "STAY AWAY FROM ME!", NameString, 3));
        Chatter.Add(UI.CreateSpeech(2, 0, "YOU DON'T HAVE TO BE SO*SCARED.*I'M NOT GOING TO HURT YOU.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 4, "YOU'RE A MONSTER.*LIKE I'D TRUST A WORD YOU*SAY.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(2, 7, "WHAT HAPPENED TO YOU?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 6, "YOU LOST A COMRADE BEFORE,*DIDN'T YOU?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 4, "GET OUT OF MY HEAD.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(2, 6, "YOU HAVE TO LET ALL THAT*GUILT GO.*IT'S NOT YOUR FAULT.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 4, "IT'S NOT MY FAULT?*WHAT WOULD YOU KNOW?!", NameString, 3));
        Chatter.Add(UI.CreateSpeech(ID, 4, "YOU WEREN'T THERE.*WE SHOULDN'T HAVE BEEN THERE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(ID, 4, "I FROZE. *I JUST STOOD THERE AND*WATCHED.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(ID, 4, "I DIDN'T HELP.*I DIDN'T TRY.*EVEN IF IT KILLED ME.*EVEN IF . . .", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    #region Progressing Quests
    /// <summary>
    /// Only queues lines; FireEvent has already advanced quest 21.
    /// </summary>
    void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "NEED SOMETHING CITIZEN?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "WOULD YOU HAPPEN TO HAVE A*DAY OFF TO COVER A SHIFT AT*THE HEARTHINN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAS HAWK FALLEN ILL?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "HE HAS A DATE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*ROMANCE.*AN ESSENTIAL PART OF SOCIETY AND*IT'S JOYS.*I WILL SACRIFICE MY DAY OFF*FOR THIS.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS, TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Quest 5 stays unchanged here. The question is sent to the UI instead, and its answer reaches
    /// Reply.
    /// </summary>
    void ORE_QUEST()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HERE ABOUT THE SWORD?*I TOLD ELINORE I COULDN'T MAKE*A BLADE WORTHY OF SUCH A LADY*WITHOUT THAT SPECIAL ORE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 7, "AH,*NOW I SEE WHY ELINORE*INVOLVED ME.*WHERE'S THE ORE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THERE'S A MINE NORTHWEST OF*HERE.*I DON'T HAVE TIME WITH MY*JOB.*IF YOU COLLECT IT, I WILL*MAKE THE SWORD IN THE*EVENING.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "SOUNDS GOOD.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "READY TO GO?*I'LL SEND YOU ON YOUR WAY.", NameString, 3));
        // Both UI fields are set before InitiateChat so the held question is ready to show once
        // the INTERACT chat's lines finish.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "GO TO GET THE ORE?";
        // Tells Reply to treat the next answer as the choice to travel to the mine.
        Question = NPC.QuestionState.LEVEL;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// FireEvent has already moved quest 5 to STAGE4 before these lines are queued.
    /// </summary>
    void SWORD_COLLECT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH, BELLE,*PERFECT TIMING.*HERE IS THE BLADE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST PASS IT OFF TO ELINORE*AND I'M SURE SHE'LL SEE IT*DELIVERED TO THE CLIENT.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "WILL DO.*THANKS, TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Plays on every talk while quest 5 is at STAGE4.
    /// </summary>
    void SWORD_REMIND()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU DELIVERED THE SWORD*TO ELINORE YET?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO, NOT YET.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TRYING TO TORMENT HER A*BIT?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "MAYBE A LITTLE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DONE.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// FireEvent has already moved quest 34 to STAGE7. Speaker 34 supplies the second voice in this
    /// scene.
    /// </summary>
    void NELSON_ARREST()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE,*THANK YOU FOR COMING.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(34, 0, "IT'S YOU!*THE KNIGHTS DON'T BELIEVE ME!  THEY ARE TRYING TO FRAME ME TO STOP THE REPAI-","NELSON",7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WASTED ALL THE MONEY ON DRINK AND HOSPITALITY.  YOU ARE GOING TO HYRAIN.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(34, 0, "WAIT.  HYRAIN!? NO PLEASE! I JUST DIDN'T KNOW ANY OTHER WAY TO MAKE MONEY.  I'VE BEEN SO HUNGRY SINCE I LOST MY JOB.I WORKED IN THE DOCKS YOU KNOW AND WITH ALL THOSE STORMS THEY'VE BEEN SHUT DOWN.  ONE BY ONE WE'VE BEEN LET GO.", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GIVE IT A REST.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "IS THAT TRUE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(34, 0, "WHY WOU-", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S LYING ABOUT BEING A DOCKWORKER.  THAT IS HAPPENING TO FOLKS THAT NEED THE SEA FOR THEIR WORK. TRADERS, FISHERS, TRASPORTERS AND THE LIKE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "DID HE HURT ANYONE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TRICKED FOLK INTO GIVING HIM MONEY.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "DOES HE REALLY NEED TO GO TO HYRAIN FOR THAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LAWS ARE LAWS.  YOU BREAK THEM YOU GO TO HYRAIN.  IT'S NOT COMPLICATED.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(34, 0, "I MAY HAVE SPENT SOME ONE MYSELF BUT THE REST HELPED THOSE FISHERMAN. I'VE DONE NOTHING WRONG.", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU FOR DROPPING BY AND CONFIRMING HIS IDENTITY BELLE.  HE'LL BE TRANSFERRED AS SOON AS WE GET A COURIER.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(34, 0, "HOLD ON THERE KNIGHTLINESS SHE HASN'T CONFIRMED A THING.", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . . I FEEL COMFORTABLE WITH MY ASSUMPTIONS THEN.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    #endregion
    #region Jobs
    /// <summary>
    /// Plays once, when the own quest moves from STAGE0 to STAGE1.
    /// </summary>
    void NO_JOB()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY, TRENTON!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD DAY.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "COAL ASKED ME TO COME GET*YOUR APPROVAL FOR MY*ACCEPTANCE INTO THE*KNIGHTS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S NOT APPROPRIATE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNOW YOU PERSONALLY, I'M NOT*TRAINED IN VETTING APPLICANTS,*AND IT IS NOT PART OF MY*RANK'S LIST OF DUTIES.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 7, ". . .*OK BUT SHE SAID I NEED TO*GET IT FROM YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I REFUSE.*NOT ON ACCOUNT OF YOU,*BUT IT BEING INAPPROPRIATE*FOR ME TO DO.*JUST LET HER KNOW THAT AND*SHE'LL SELECT SOMEONE BETTER*SUITED TO TEST YOU.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 5, "OK,*IF YOU SAY SO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Runs after FireEvent has set STAGE3. If the player already has ten or more medals, the quest
    /// completes on the spot instead of waiting for a later talk.
    /// </summary>
    void CHALLENGE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "SO I TALKED TO COAL AND SHE*SAID TO SAY SHE ORDERS YOU TO*GIVE ME A CHALLENGE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HONESTLY. . .*SHE HAS NO NOTION OF*PROPRIETY. . .*FINE.*OUT IN THE WORLD THERE ARE A*NUMBER OF TARGET CHALLENGES WE*KNIGHTS SET UP FOR TRAINING AND*PRACTICE.*COMPLETE ENOUGH OF THEM TO*RECEIVE 10 MEDALS AND I WILL*APPROVE YOUR APPLICATION.", NameString, 3));
        if(GameMaster.GM.Save.TARGET_COUNT() >= 10)
        {
            // Achievement 32 is also granted in COMPLETE, so both ways of finishing the quest
            // award it.
            GameMaster.GM.GrantAchievement(32);
            Chatter.Add(UI.CreateSpeech(1, 4, "OH!*THOSE?*CHECK OUT ALL THESE MEDALS!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "SERIOUSLY?*. . .*BELLE ARE YOU SURE YOU'RE*UNGIFTED?*SORRY!*NEVER MIND.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DONE, TRAINEE.*I WILL SIGN OFF ON YOUR*APPLICATION.*GOOD LUCK WITH THE OTHERS.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU'RE THE BEST TRENTON!*SEE YA LATER.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING FORWARD TO IT.", NameString, 3));
            // Overwrites the STAGE3 that FireEvent just wrote, so EventCheck stops matching the
            // own quest.
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "ALRIGHT!*THANKS, TRENTON.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE, TRAINEE.", NameString, 3));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// The stage stays at STAGE3, so this plays on each talk until the medal count reaches ten.
    /// </summary>
    void WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK WITH THOSE TARGET*MEDALS?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW MANY DID I NEED AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TEN.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "ALIGHT THANKS, TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE, TRAINEE.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// FireEvent has already written QUESTCOMPLETE before this runs.
    /// </summary>
    void COMPLETE()
    {
        GameMaster.GM.GrantAchievement(32);
        Chatter.Add(UI.CreateSpeech(1, 4, "CHECK OUT ALL THESE MEDALS!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DONE, TRAINEE -*QUICKER THAN I EXPECTED TOO.*I WILL SIGN OFF ON YOUR*APPLICATION.*GOOD LUCK WITH THE OTHERS.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU'RE THE BEST, TRENTON!*SEE YA LATER.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING FORWARD TO IT.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    #endregion

    #region Whisper
    /// <summary>
    /// Called with the player's answer. Chatter is cleared first because a no answer builds a new
    /// chat.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Question == NPC.QuestionState.LEVEL)
        {
            if (Yes)
            {
                // On yes, the chat and the question are both closed before zone 78 is loaded at
                // Vector2.zero in the INGAME state.
                GameMaster.GM.UI.ChatOver();
                GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                GameMaster.GM.ZoneLoad(78, Vector2.zero, GameMaster.STATE.INGAME);
            }
            else
            {
                // On no, Question stays LEVEL, and quest 5 still being at STAGE1 means the offer
                // plays again on the next event talk.
                Chatter.Add(UI.CreateSpeech(ID, 0, "LET ME KNOW WHEN YOU ARE*READY TO GO.*I WON'T BE ABLE TO MAKE THE*SWORD WITHOUT IT.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(1, 0, "WILL DO.", "BELLE", 8));
                GameMaster.GM.UI.InitiateChat(Chatter);
            }
        }
        else
        {
            // Any other question only records the answer in the flags; QuestionReset clears them.
            if (Yes) { QYes = true; } else { QNo = true; }
        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Only the LEVEL1 instance is affected: it is hidden once LEVELS[0] is COMPLETE and otherwise
    /// starts in its TIRED animation. Since Awake calls this, GameMaster.GM and its save data must
    /// already exist when this object wakes.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.LEVEL1)
        {
            if (GameMaster.GM.Save.Data.LEVELS[0].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE) { gameObject.SetActive(false); }
            else
            {
                Anim.SetTrigger("TIRED");
            }
        }
    }
}
