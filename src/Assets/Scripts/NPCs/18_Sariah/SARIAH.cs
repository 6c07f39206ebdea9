/*
 * Drives an innkeeper NPC's conversations. Each Chat call picks one dialogue from three things:
 * saved quest progress, a random roll made once per greeting, and whether she has been met. It
 * then builds a list of speech lines and hands it to the game UI. EventCheck decides whether a
 * quest event is due, and FireEvent runs the first matching one in a fixed priority order,
 * advancing save-data quest stages or collectables as it goes. Events that end in a yes/no prompt
 * record which prompt it was in Question, and Reply later reads it to load a zone or give a
 * refusal line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class SARIAH : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;

    //Dialog
    private int ID = 20;
    string NameString = "SARIAH";
    /// <summary>
    /// Shared buffer of speech lines for the conversation being built. Chat, Reply and BONNIE_CHAT
    /// clear it, and the dialogue builders only append, so a builder called without a prior clear
    /// would add to leftover lines.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    //Question Stuff
    int QID;
    /// <summary>
    /// Random value from 0 to 99, rolled only when a greeting or an event plays. Greet and
    /// NormalLoop both split it at 33 and 66, so later small talk repeats the same branch until the
    /// next roll.
    /// </summary>
    int DICE;
    /// <summary>
    /// Set by the first greeting or event and never cleared in this class, so from then on a talk
    /// with no due event goes to NormalLoop instead of Greet.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

    //The Current Question State;
    NPC.QuestionState Question;

    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    private bool QYes;
    private bool QNo;

    /// <summary>
    /// Latch used inside one FireEvent call: the first block that fires sets EVENTED so the later
    /// blocks are skipped, and FireEvent sets it back to OPEN before returning.
    /// </summary>
    public enum EVENT_STATUS { OPEN, EVENTED }
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// Chat and ReactEmote use NPCSettings, so an NPC component must sit on the same GameObject or
    /// those calls hit a null reference.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }
    /* Non literary conventions were used due to the fact that the writer for this NPC Wanted it like this*/
    public void Chat()
    {
        // Cleared before any branch so the chosen dialogue starts from an empty list.
        Chatter.Clear();
        NPCSettings.FacePlayer();

        // First talk ever: her quest slot is still INACTIVE, so Meet moves it to STAGE0. On the
        // next talk EventCheck sees STAGE0 (unless a higher-priority event is due) and the bakery
        // request plays.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
        }
        else if (EventCheck())
        {
            // An event also counts as the greeting and rerolls DICE, so the small talk that
            // follows may change branch.
            DICE = UnityEngine.Random.Range(0, 100);
            Greeted = true;
            FireEvent();
        }
        else if (!Greeted)
        {
            DICE = UnityEngine.Random.Range(0, 100);
            Greeted = true;
            Greet();
        }
        else
        {
            // Already greeted and no event due, so the stored DICE is reused.
            NormalLoop();
        }
    }
    public void NormalLoop()
    {
        // With DICE in 0..99 this branch gets 34 values (66-99), the next 33 (33-65) and the last
        // 33 (0-32). For example, DICE 40 lands in the scar talk.
        if (DICE >= 66)
        {
            // Slot 20 is her own quest slot while ID is 20; once it is QUESTCOMPLETE the bread
            // reply changes.
            if (GameMaster.GM.Save.Data.Quests[20] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                Chatter.Add(UI.CreateSpeech(1, 4, "IS THERE SOME BREAD ON OFFER*WITH THAT STEW?*CAUSE THAT SOUNDS PRETTY*GOOD.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE!*I MUST SAY CLAIRE MADE THE*PERFECT LOAVES TO PAIR WITH*IT.", NameString, 6));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(1, 4, "IS THERE SOME BREAD ON OFFER*WITH THAT STEW?*CAUSE THAT SOUNDS PRETTY*GOOD.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "NO BREAD TODAY,*SORRY.*I MAY HAVE MESSED UP WITH*IT.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 0, "AH, ALRIGHT.*TOO BAD.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "BUT I PROMISE THE STEW IS*STILL GREAT WITHOUT IT!", NameString, 6));
            }
            // These two closing lines follow either bread reply.
            Chatter.Add(UI.CreateSpeech(1, 0, "OH ALRIGHT.*I'LL BE BACK FOR SOME AT*DINNER.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL.*I'LL BE SURE TO SAVE YOU A*SERVING.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO DO YOU ASK EVERYONE ABOUT*THEIR SCARS?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 3, "SORRY,*I WAS JUST CURIOUS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S ALRIGHT.*I DON'T MIND.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE TRY TO SHARE HOSPITALITY,*BUT IN OUR OWN WAY.*WE HEARTHEN TRY TO TREAT*THE AILS OF THE WORLD.*ILLNESS, STRESS, AND SORROW.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "IT'S VERY KIND OF YOU TO DO.*IS THAT WHY EVERYONE THAT*WORKS HERE IS HEARTHEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S NOT THAT I WOULDN'T*HIRE NON-HEARTHEN, IT'S JUST*THAT ALL OF THESE LITTLE ONES*NEEDED A PLACE AND A HOME.*SOMETIMES PEOPLE WANT TO LEAVE*THE WILD TRIBES, BUT THEN ARE*LEFT WITH NO WHERE TO GO.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I HELP THEM FIND THEIR PLACE*IN OUR WORLD HERE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "HOW DO YOU GET THEM OUT OF THE*WILD TRIBES?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LET'S SAY I HAVE FRIENDS ON*THAT SIDE OF THINGS.", NameString, 6));
        }
        // Plain chat: unlike the prompting dialogues, no held question or Question state is set
        // before it starts.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    private void Greet()
    {
        // Same three-way split as NormalLoop. For example, DICE 70 gives the food offer here and
        // the bread talk on every later visit until a reroll.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "NEED SOME FOOD?*YOU NEED TO BE SURE YOU ARE*EATING ENOUGH.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH!*NOT RIGHT NOW.*THANK YOU THOUGH.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL IF YOU CHANGE YOUR MIND,*THE STEW TODAY IS INCREDIBLE.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "HOW DID YOU GET THAT SCAR*ON YOUR CHEEK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH THIS OLD THING?*JUST AN ACCIDENT WHEN I WAS*A CHILD.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 3, "THAT LOOKS LIKE IT WOULD*HAVE HURT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ALL THE BEST SCARS DO.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU ARE HERE TO GET A ROOM*WE ARE GOING TO BE FULL AGAIN*ALL OF NEXT WEEK.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH WOW.*THAT'S FANTASTIC!*BUSINESS IS REALLY BOOMING FOR*YOU, HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IF ANYTHING IS BOOMING,*IT'S STRESS AND TENSION.*OUR BUSINESS IS IN GIVING*PEOPLE A RETREAT AND PEACE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "I NEVER THOUGHT OF IT LIKE*THAT.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Meet()
    {
        // Written before the lines are queued; this is what stops Chat from calling Meet again on
        // the next talk.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO THE HEARTHINN.*LET ME KNOW IF YOU NEED*ANYTHING.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "OK THANKS.*I'M BELLE BY THE WAY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SARIAH.*PLEASURE TO MEET YOU.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// Must test the same conditions as FireEvent. Whenever this returns true, Chat rerolls DICE
    /// and marks the greeting, and if FireEvent then finds nothing to play, no conversation starts
    /// at all.
    /// </summary>
    public bool EventCheck()
    {
        // FireEvent always leaves the latch OPEN, so this early exit only applies if E_STATE was
        // set to EVENTED another way, such as through the public field.
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        // Quest 2 at STAGE2 or STAGE3 makes the event due on every talk while it stays there,
        // since FireEvent's STAGE3 case re-asks without advancing the stage.
        switch (GameMaster.GM.Save.Data.Quests[2])
        {
            case SaveSystem.Quest.STAGE2:
                return true;
            case SaveSystem.Quest.STAGE3:
                return true;
        }
        //Dating Advice
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[8] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            // Fires once only: FireEvent marks entry 8 of DATING_ADVICE collected, which makes
            // this test false afterwards.
            return true;
        }

        //RUBY
        if (GameMaster.GM.Save.Data.Quests[22] == SaveSystem.Quest.STAGE4)
        {
            return true;
        }

        //ELINORES CAKE
        if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE5)
        {
            // Stays due for as long as quest 25 remains at STAGE5: the milk scene plays first,
            // then the reminder on each later talk.
            return true;
        }
        // Only STAGE0 and STAGE2 of her own quest are events; STAGE1 and other stages fall through
        // to ordinary talk.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE2:
                return true;
        }
        return false;
    }
    /// <summary>
    /// Runs at most one event, in this order: Bonnie's quest, dating advice, Ruby's quest, the
    /// cake, then her bakery quest. For example, with quest 2 at STAGE3 and quest 25 at STAGE5 only
    /// the Bonnie re-ask plays.
    /// </summary>
    private void FireEvent()
    {
        // Hides the first child object when the quest-helper option is ON.
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER != SaveSystem.TOGGLE.OFF && GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        //BONNIE QUEST HORI
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[2])
            {
                //CUTSCENE
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Advanced before the dialogue, so the next talk takes the STAGE3 branch and
                    // only re-asks the question.
                    GameMaster.GM.Save.Data.Quests[2] = SaveSystem.Quest.STAGE3;
                    BONNIE_LEVEL();
                    break;
                //WAIT FOR ACTIVE
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    BONNIE_REASK();
                    break;
            }
        }

        //DATING ADVICE
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[8] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Marked before the lines play so this advice can only be heard once.
                GameMaster.GM.Save.Data.DATING_ADVICE[8] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }
        }

        //RUBY QUEST 2
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[22] == SaveSystem.Quest.STAGE4)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                KNIGHT_RESCUE();
            }
        }

        //CAKE
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE5)
            {
                // COLLECTION entry 22 records that the milk scene has played. The first talk at
                // STAGE5 gives GET_MILK and sets it; later talks give CAKE_REMINDER.
                if (GameMaster.GM.Save.Data.COLLECTION[22] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    CAKE_REMINDER();
                }
                else
                {
                    if (GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.COLLECTED)
                    {
                        GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE5;
                    }
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.COLLECTION[22] = SaveSystem.COLLECTABLE.COLLECTED;
                    GET_MILK();
                }
            }
        }
        //WORK FOR HER BAKERY
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // STAGE0 becomes STAGE1 after the request. STAGE1 is not an event, so she
                    // returns to ordinary talk until the stage reaches STAGE2.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    BAKING_NEED();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    WORK_APPLICATION();
                    break;
            }
        }
        // Reopened on every exit so the next Chat can fire an event again; the latch only
        // separates the blocks within this one call.
        E_STATE = EVENT_STATUS.OPEN;
    }
    private void BAKING_NEED()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "NO DESSERT OR BREAD TODAY.*. . .*SOMETHING WENT WRONG.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "HAVE YOU CONSIDERED HIRING*A BAKER?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I JUST DON'T KNOW ANYONE*WORTH HIRING.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "I KNOW A GIRL.*WANT ME TO INQUIRE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOULD YOU?*I'M SO TIRED OF PEOPLE*ASKING FOR BREAD.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "OF COURSE!*I'LL LET YOU KNOW WHAT SHE*SAYS.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    private void WORK_APPLICATION()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR FINDING CLAIRE*FOR US.*SHE'S QUITE THE TALENT!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "A BIT OF A PERFECTIONIST,*BUT GREAT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HAPPY TO HELP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE'S STILL GETTING THINGS*SET UP, BUT SHE WANTED TO SHOW*YOU SOMETHING.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I FIGURE SHE'LL SEND YOU A*LETTER WHEN SHE'S READY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT, THANKS SARIAH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO,*THANK YOU, BELLE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "NEED SOMETHING BELLE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "JUST ASKING AROUND FOR DATING*ADVICE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*SOME LUCKY GUY HAVE YOUR*EYE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "WHAT? OH!*NO.*I'M ASKING FOR A FRIEND.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE OF YOU.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "DO YOU HAVE ANY ADVICE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "TAKE THINGS SLOW.*ENJOY THE ADVENTURE OF LEARNING*ABOUT ONE ANOTHER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "OK,*THANKS, SARIAH.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Public, and clears Chatter itself unlike the private builders, so it can be started directly
    /// without going through Chat.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S OK TO FEEL YOUR PAIN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 8, "HUH?*DON'T TRY AND HEAR ME, LADY.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU NEED HELP OR A PLACE*TO STAY YOU ARE WELCOME*HERE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "THANKS BUT NO THANKS.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T MEAN ANY HARM.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "BEAT IT LADY.*HELP SOMEONE ELSE.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Ends with a yes/no prompt: the held question text is queued on the UI and Question is set to
    /// QUEST, so a yes in Reply loads zone 79.
    /// </summary>
    private void BONNIE_LEVEL()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AND BONNIE HASH IT OUT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "SHE'S STILL UPSET.*I DON'T REALLY KNOW WHAT*TO DO.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DO YOU REMEMBER YOUR FALLING*OUT WHEN YOU WERE KIDS?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "YEAH. . .*I GOT MAD AND THREW HER*PARENTS' LOCKET DOWN INTO*THE HOLLOW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MAYBE YOU SHOULD TRY TO FIND*IT AND BRING IT BACK?*I'M SURE SHE'D APPRECIATE THE*GESTURE.*FOR YOU BOTH TO RECONCILE,*YOU HAVE TO LET GO AND GET*BEYOND THE HISTORY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU NEED TO FORGIVE*EACH OTHER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, ". . .YEAH.*MAYBE I SHOULD TRY THAT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "READY TO GO TRY AND FIND*THE LOCKET?", NameString, 6));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "VENTURE INTO THE*HOLLOW?";
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    private void BONNIE_REASK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU READY TO GO INTO THE*HOLLOW TO FIND THAT LOCKET?", NameString, 6));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "VENTURE INTO THE*HOLLOW?";
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// Uses the LEVEL state, so a yes in Reply loads zone 77 instead of the zone used for the
    /// Bonnie prompt.
    /// </summary>
    private void KNIGHT_RESCUE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "GENEVIVE IS STILL GONE.*I'M STARTING TO WORRY.*WOULD YOU MIND GOING TO*CHECK ON HER?", NameString, 6));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "GO AFTER HER?";
        Question = NPC.QuestionState.LEVEL;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    private void GET_MILK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "AFTERNOON, BELLE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "HEY, SARIAH.*CLAIRE SENT ME TO GET SOME*'perfect milk'.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*SURE.*HOW MUCH DOES SHE NEED?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "ENOUGH FOR A CAKE, I GUESS.*SHE DIDN'T SPECIFY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT.*I'LL HAVE MY SUPPLIER SEND*A SHIPMENT HER WAY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "REALLY?*THANKS!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAPPY TO HELP.*HOPE THE BIRTHDAY CAKE*TURNS OUT GREAT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WAIT. . .*BIRTHDAY CAKE?*DID I SAY WHAT IT WAS FOR?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DIDN'T YOU?*I NEED TO GET BACK TO WORK.*GOOD LUCK.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    private void CAKE_REMINDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU FINISH GETTING THE*INGREDIENTS FOR THE CAKE?", NameString, 6));
        // The reply depends on whether COLLECTION entry 21 is collected; this dialogue changes no
        // save data.
        if (GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "I THINK I HAVE EVERYTHING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BETTER GET IT TO CLAIRE, THEN.*I'M SURE SHE'S QUITE EXCITED*TO MAKE THE 'PERFECT'*BIRTHDAY CAKE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "WILL DO.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "I STILL NEED THE HONEY*FROM ELINORE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL,*GOOD LUCK WITH THAT ONE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "THANKS.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Receives the answer to the last prompt, chosen by the Question value the prompting dialogue
    /// stored. Chatter is cleared first because a no answer builds a fresh one-line chat.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            // Any state without its own case only records the answer in QYes or QNo.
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
            case NPC.QuestionState.QUEST:
                if (Yes)
                {
                    // On yes, the open chat and question box are closed before the zone load
                    // starts.
                    GameMaster.GM.UI.ChatOver();
                    GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                    GameMaster.GM.ZoneLoad(79, Vector2.zero, GameMaster.STATE.INGAME);
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT.*LET ME KNOW IF YOU CHANGE*YOUR MIND.", NameString, 6));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                }
                break;
            case NPC.QuestionState.LEVEL:
                if (Yes)
                {
                    GameMaster.GM.UI.ChatOver();
                    GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                    GameMaster.GM.ZoneLoad(77, Vector2.zero, GameMaster.STATE.INGAME);
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 1, "LET ME KNOW WHEN YOU ARE*READY TO CHECK ON HER.*I'M REALLY WORRIED.", NameString, 6));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                }
                break;
        }
    }
    public void SpawnCheck()
    {
    }
}
