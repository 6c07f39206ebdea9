/*
 * Drives one non-player character's conversations. Chat picks a dialogue from three things: where
 * this instance is placed, the quest stages in the saved Quests array, and a one-time event flag.
 * It fills the shared Chatter list with speech lines and hands the list to the UI. Reply handles a
 * yes/no answer given afterward. Several branches also advance quest stages in the save data, so
 * the order of checks in Chat and FireEvent decides which stage change happens. Greeted, DICE and
 * E_STATE are kept only on this instance and are not written to the save here.
 */
using System.Collections.Generic;
using UnityEngine;
using static SaveSystem;

public class NPC_BASE : MonoBehaviour
{
    //Script Configuration
    private int ID = 18;
    private string NameString = "TRENTON";

    public enum STATUS { CITY, LEVEL1 }

    Interactable Int;
    NPC NPCSettings;

    /// <summary>
    /// Reused for every conversation. Each dialogue method appends to it, so Chat and Reply clear
    /// it first; otherwise lines from the previous talk would be shown again.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    //Possible States
    public enum EVENT_STATUS { OPEN, EVENTED }

    //NPC States
    private int QID;
    /// <summary>
    /// Rolled once, at the first greeting, into the range 0..99. Greet and NormalLoop both split on
    /// it at 33 and 66, so the later repeated chatter matches the topic of the greeting.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Set by the first greeting, by a fired event, and by the first LEVEL_1 line. Once it is true,
    /// Chat goes to NormalLoop instead of Greet.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private Animator Anim;
    private Animator EmoteAnim;
    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    /// <summary>
    /// Read in Awake through SpawnCheck, so only the serialized value counts there. LEVEL1 routes
    /// every Chat to LEVEL_1; CITY uses the quest-driven path.
    /// </summary>
    public STATUS POS_STATE;
    /// <summary>
    /// FireEvent switches this to EVENTED and nothing in this class sets it back to OPEN, so at
    /// most one event fires per instance. Later talks fall through to greeting and chatter.
    /// </summary>
    public EVENT_STATUS E_STATE;

    private void Awake()
    {
        // SpawnCheck reads Anim, so these lookups have to run before it.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }
    /// <summary>
    /// Clears both answer flags that Reply sets for questions other than LEVEL.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    public void Chat()
    {
        // Every branch below appends to Chatter, so the previous conversation's lines must be
        // dropped first.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // The order of checks is the priority: level placement, first meeting, pending event,
        // first greeting, then repeated chatter. Each branch returns, so one call starts at most
        // one conversation.
        if (POS_STATE == STATUS.LEVEL1)
        {
            LEVEL_1();
            return;
        }
        // INACTIVE means the character has not been met yet. Meet advances the slot to STAGE0,
        // which EventCheck reports as an event, so the next talk goes through FireEvent.
        if (GameMaster.GM.Save.Data.Quests[ID] == Quest.INACTIVE)
        {
            Meet();
            return;
        }
        if (EventCheck())
        {
            // Greeted is also set here. If the first talk after meeting fires an event, DICE is
            // never rolled and keeps its default 0, which picks the last branch in NormalLoop.
            Greeted = true;
            FireEvent();
            return;
        }
        if (!Greeted)
        {
            // With int bounds, Random.Range excludes the maximum, so DICE falls in 0..99. Values
            // 66-99 (34 values) give the first topic, 33-65 the second, and 0-32 the third.
            DICE = Random.Range(0, 100);
            Greeted = true;
            Greet();
            return;
        }
       NormalLoop();
    }
    public void NormalLoop()
    {
        // Uses the same thresholds as Greet. For example, DICE 50 fails >= 66, passes >= 33 and
        // gives the middle exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "DO WE REALLY HAVE THAT MUCH OF A PROBLEM WITH CRIME?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ONLY THANKS TO OUR VIGILANCE AND HARD WORK.", NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU WORRIED SOMETHIGN WILL HAPPEN?*WHY ARE YOU ALWAYS SO SERIOUS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "TRADGEDY ONLY REQUIRES THE ILL DEEDS OF ONE.  ANY MOMENT LIFE'S JOYS CAN SOUR AND ROT AWAY BEFORE YOUR EYES.*WE MUST REMAIN WATCHFUL TO PROTECT OTHERS FROM SUCH HORRORS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU CAME FROM THE MAINLAND RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YES. THINGS MAY BE FAR MORE PEACEFUL HERE BUT THAT JUST AFFORDS MORE OPPORTUNITY FOR THOSE OF ILL INTENT.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WELL THANKS FOR WATCHING OUT FOR US.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WITH PLEASURE.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU LOOK KINDA TIRED.*MAYBE YOU SHOULD TAKE A BREAK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WERE I TO TAKE A BREAK I'D BE GIVING AN OPEN INVITATION FOR EVIL TO BRING HARM TO THE PEOPLE HERE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WILL YOU BE ANY GOOD TO ANYONE IF YOU PASS OUT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WILL TAKE A BREAK WHEN IT IS BARAX'S TURN TO WATCH.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "ALIGHT,*TAKE CARE OF YOURSELF.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU BELLE.", NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU WATCHING FOR?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "POTENTIAL CRIMINAL ACTIVITY.*IT IS OUR NOBLE DUTY TO KEEP THE PEACE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "RIGHT.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING TO REPORT A CRIME CITIZEN?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO JUST STOPPING BY TO SAY HELLO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DIDN'T YOU BECOME A KNIGHT BELLE?*I HEAR YOU ARE CAPABLE AND LACKING IN FEAR.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "JUST WASN'T SOMETHING I'VE THOUGHT ABOUT BEFORE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "PERHAPS YOU SHOULD CONSIDER IT.*THE KNIGHTS ARE ALWAYS IN NEED OF MORE RECRUITS.*PARTICULARLY THOSE WITH A BRIGHTER DISPOSITION.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH YEAH?*SO EVEN YOU SEE VALUE IN PEOPLE NOT BEING STICKS IN THE MUD HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I AM HOW I AM.*I WILL LET OTHERS TEND TO THE EMOTIONAL NEEDS OF THE PEOPLE.*I WILL PROTECT THEM ALL.", NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Meet()
    {
        // The stage is written as the talk starts, before any line is queued, not after the
        // conversation ends.
        GameMaster.GM.Save.Data.Quests[ID] = Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANYTHING TO REPORT CITIZEN?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "IT'S ME TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YES I RECOGNIZE YOU BELLE.*I'M ON DUTY NO TIME FOR PLEASANTRIES.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "YOU WERE JUST STANDING UP HERE ALONE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PLEASE REFRAIN FROM DISTRACTING ME WHILE I'M ON WATCH CITIZEN.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "WILL DO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Chat has already cleared Chatter. The first call shows the long line and sets Greeted; every
    /// later call repeats the shorter one.
    /// </summary>
    public void LEVEL_1()
    {
        if (!Greeted)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M OK.*I THOUGHT SHE WAS ALONE AND*SUDDENLY I WAS COVERED WITH*SKELETONS. . .*I NEED SOME TIME TO RECOVER.*GO AHEAD WITHOUT ME.*BE CAREFUL.", NameString, 7));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            Greeted = true;
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CURSE THAT HEARTHEN.*I COULDN'T STOP HER AND SHE*HAS CLYDE!*THE WHOLE AREA'S CRAWLING WITH*SKELETONS.", NameString, 7));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
    }

    /// <summary>
    /// Decides whether Chat enters FireEvent, and a true result also marks Greeted. When this
    /// character's slot is STAGE1 or QUESTCOMPLETE and neither other condition holds, this returns
    /// false and the talk falls through to greeting and chatter.
    /// </summary>
    private bool EventCheck()
    {
        // Once an event has fired on this instance, nothing else is reported.
        if (E_STATE == EVENT_STATUS.EVENTED) return false;
        if (GameMaster.GM.Save.Data.Quests[21] == Quest.STAGE4) return true;
        if (GameMaster.GM.Save.Data.Quests[34] == Quest.STAGE6) return true;

        // Quest slot 5 is not tested here, so its events in FireEvent run only when one of these
        // conditions also holds.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case Quest.STAGE0:
                return true;
            case Quest.STAGE2:
                return true;
            case Quest.STAGE3:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Each block runs only while E_STATE is still OPEN, so the first matching block wins and the
    /// rest are skipped. The order is slot 21, slot 34, slot 5, then this character's own slot.
    /// </summary>
    private void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[21] == Quest.STAGE4)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Advancing the other quest's stage keeps this condition from matching again for a
                // later instance.
                GameMaster.GM.Save.Data.Quests[21] = Quest.STAGE5;
                SHIFT_COVERAGE();
            }
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[34] == Quest.STAGE6)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.Quests[34] = Quest.STAGE7;
                NELSON_ARREST();
            }
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Suppose this character's slot is STAGE0, 2 or 3 and slot 5 is at STAGE1, 3 or 4.
            // Then the slot 5 event is shown instead, and this character's own stage is left
            // unchanged.
            switch (GameMaster.GM.Save.Data.Quests[5])
            {
                case Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    print("BANANA");
                    ORE_QUEST();
                    break;
                case Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Only the STAGE3 case advances slot 5. STAGE1 and STAGE4 only show dialogue,
                    // so those events can repeat on new instances while the slot stays at that
                    // stage.
                    GameMaster.GM.Save.Data.Quests[5] = Quest.STAGE4;
                    SWORD_COLLECT();
                    break;
                case Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    SWORD_REMIND();
                    break;
            }
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // E_STATE is closed before the switch. A stage such as STAGE1, or one with no case,
            // still uses up the event, and then no chat is started.
            E_STATE = EVENT_STATUS.EVENTED;
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case Quest.STAGE0:
                    GameMaster.GM.Save.Data.Quests[ID] = Quest.STAGE1;
                    NO_JOB();
                    break;
                case Quest.STAGE1:
                    break;
                case Quest.STAGE2:
                    GameMaster.GM.Save.Data.Quests[ID] = Quest.STAGE3;
                    CHALLENGE();
                    break;
                case Quest.STAGE3:
                    // TARGET_COUNT is compared against 10. With 9, the stage stays STAGE3 and
                    // WAITING runs, so the check repeats on a later instance. With 10 or more, the
                    // slot becomes QUESTCOMPLETE and COMPLETE runs.
                    if (GameMaster.GM.Save.TARGET_COUNT() >= 10)
                    {
                        GameMaster.GM.Save.Data.Quests[ID] = Quest.QUESTCOMPLETE;
                        COMPLETE();
                    }
                    else
                    {
                        WAITING();
                    }
                    break;
            }
        }       
    }

    private void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "NEED SOMETHING CITIZEN?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "WOULD YOU HAPPEN TO HAVE A DAY OFF TO COVER A SHIFT AT THE HEARTHINN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAS HAWK FALLEN ILL?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "HE HAS A DATE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DOES*. . .*AHEM.*BY CHANCE WOULD YOU KNOW IF THE LADY GENEVIVE STILL WORKS THERE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "SHE DOES.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*ROMANCE.*AN ESSENTIAL PART OF SOCIETY AND IT'S JOYS.*I WILL SACRIFICE MY DAY OFF FOR THIS.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "THANKS TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE.", NameString, 7));
        // Marks the next Reply call as the LEVEL question handled in Reply.
        Question = NPC.QuestionState.LEVEL;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void ORE_QUEST()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HERE ABOUT THE SWORD?*I TOLD ELINORE I COULDN'T MAKE SUCH A BLADE WORTHY OF SUCH A LADY WITHOUT THAT SPECIAL ORE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "AH,*NOW I SEE WHY ELINORE INVOLVED ME.*WHERE'S THE ORE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THERE'S A MINE NORTHWEST OF HERE.* I DON'T HAVE TIME WITH MY JOB.*IF YOU COLLECT IT I WILL MAKE THE SWORD IN THE EVENING.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "SOUNDS GOOD.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "READY TO GO?*I'LL SEND YOU ON YOUR WAY.", NameString, 7));
        // Sets up the LEVEL branch in Reply: a yes answer loads zone 60, and a no answer queues a
        // reminder. This is the one conversation here that is started with INTERACT instead of
        // NULL.
        Question = NPC.QuestionState.LEVEL;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    private void SWORD_COLLECT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*BELLE, PERFECT TIMING.*HERE IS THE BLADE. JUST PASS IT OFF TO ELINORE AND I'M SURE SHE'LL SEE IT DELIVERED TO THE CLIENT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "WILL DO.*THANKS TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void SWORD_REMIND()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU DELIVERED THE SWORD TO ELINORE YET?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO NOT YET.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TRYING TO TORMENT HER A BIT?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "MAYBE A LITTLE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DONE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void NELSON_ARREST()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE, THANK YOU FOR COMING.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(34, 0, "IT'S YOU! THE KNIGHTS DON'T BELIEVE ME!  THEY ARE TRYING TO FRAME ME TO STOP THE REPAI-", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WASTED ALL THE MONEY ON DRINK AND HOSPITALITY.  YOU ARE GOING TO HYRAIN.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(34, 0, "WAIT.  HYRAIN!? NO PLEASE! I JUST DIDN'T KNOW ANY OTHER WAY TO MAKE MONEY.  I'VE BEEN SO HUNGRY SINCE I LOST MY JOB.I WORKED IN THE DOCKS YOU KNOW AND WITH ALL THOSE STORMS THEY'VE BEEN SHUT DOWN.  ONE BY ONE WE'VE BEEN LET GO.", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GIVE IT A REST.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "IS THAT TRUE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(34, 0, "WHY WOU-", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S LYING ABOUT BEING A DOCKWORKER.  THAT IS HAPPENING TO FOLKS THAT NEED THE SEA FOR THEIR WORK. TRADERS, FISHERS, TRASPORTERS AND THE LIKE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "DID HE HURT ANYONE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TRICKED FOLK INTO GIVING HIM MONEY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "DOES HE REALLY NEED TO GO TO HYRAIN FOR THAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LAWS ARE LAWS.  YOU BREAK THEM YOU GO TO HYRAIN.  IT'S NOT COMPLICATED.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(34, 0, "I MAY HAVE SPENT SOME ONE MYSELF BUT THE REST HELPED THOSE FISHERMAN. I'VE DONE NOTHING WRONG.", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU FOR DROPPING BY AND CONFIRMING HIS IDENTITY BELLE.  HE'LL BE TRANSFERRED AS SOON AS WE GET A COURIER.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(34, 0, "HOLD ON THERE KNIGHTLINESS SHE HASN'T CONFIRMED A THING.", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . . I FEEL COMFORTABLE WITH MY ASSUMPTIONS THEN.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void NO_JOB()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "HEY TRENTON!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD DAY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "COAL ASKED ME TO COME GET YOUR APPROVAL FOR MY ACCEPTANCE INTO THE KNIGHTS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S NOT APPROPRIATE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNOW YOU PERSONALLY, I AM NOT TRAINED IN VETING APPLICANTS AND IT IS NOT PART OF MY RANKS LIST OF DUTIES.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, ". . .*OK BUT SHE SAID I NEED TO GET IT FROM YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I REFUSE.*NOT ON ACCOUNT OF YOU BUT IT BEING INNAPROPRIATE FOR ME TO DO.*JUST LET HER KNOW THAT AND SHE'LL SELECT SOMEONE BETTER SUITED TO TEST YOU.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "OK IF YOU ARE SURE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void CHALLENGE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "SO I TALKED TO COAL AND SHE SAID TO SAY SHE ORDERS YOU TO GIVE ME A CHALLENGE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HONESTLY.*SHE HAS NO NOTION OF PROPRIETY.*FINE.*OUT IN THE WORLD THERE ARE A NUMBER OF TARGET CHALLENGES WE KNIGHTS SET UP FOR TRAINING AND PRACTICE.*COMPLETE ENOUGH OF THEM TO RECIEVE 10 MEDALS AND I WILL APPROVE YOUR APPLICATION.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT!*THANKS TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK WITH THOSE TARGET MEDALS?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "HOW MANY DID I NEED AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TEN.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALIGHT THANKS TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void COMPLETE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "CHECK OUT ALL THESE MEDALS!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DONE.*QUICKER THAN I EXPECTED TOO.*I WILL SIGN OFF ON YOUR APPLICATION.  GOOD LUCK WITH THE OTHERS.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "YOU'RE THE BEST TRENTON!*SEE YA LATER.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING FORWARD TO IT.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
       // Reply runs after a conversation has already filled Chatter, so the list is emptied before
       // any new lines go in.
       Chatter.Clear();
        if (Question == NPC.QuestionState.LEVEL)
        {
            if (Yes)
            {
                // The chat is ended first. Then ZoneLoad is called with zone 60, position
                // Vector2.zero and the INGAME state.
                GameMaster.GM.UI.ChatOver();
                GameMaster.GM.ZoneLoad(60, Vector2.zero, GameMaster.STATE.INGAME);
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "LET ME KNOW WHEN YOU ARE READY TO GO.*I WON'T BE ABLE TO MAKE THE SWORD WITHOUT IT.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 0, "WILL DO.", "BELLE", 8));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            }
        }

        else {
            // For any question other than LEVEL, the answer is only recorded, in QYes or QNo.
            if (Yes)
            {
                QYes = true;
                return;
            }
            QNo = true;
        }

    }

    /// <summary>
    /// Only LEVEL1 placements are affected. Once the first entry in LEVELS is COMPLETE the object
    /// is deactivated; otherwise the TIRED trigger is set on the Animator. CITY instances are left
    /// unchanged.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.LEVEL1)
        {
            if (GameMaster.GM.Save.Data.LEVELS[0].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
            {
                gameObject.SetActive(false);
            }
            else
            {
                Anim.SetTrigger("TIRED");
            }
        }
    }
}
