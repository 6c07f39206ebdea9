/*
 * Builds the dialogue for the character with speaker ID 33, whose Quests[33] entry records whether
 * it has been met. Chat routes each talk: an unmet character plays Meet, which writes STAGE0.
 * Otherwise a one-time event plays if quest slot 21 is at STAGE4; if not, the first greeted talk
 * plays Greet and later talks play NormalLoop. FireEvent advances slot 21 to STAGE5, so the
 * event's condition no longer holds afterwards. Greet and NormalLoop share one DICE roll per
 * instance, and every branch appends to the Chatter list that Chat clears first.
 */
using System.Collections.Generic;
using UnityEngine;

public class MERC : MonoBehaviour
{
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
    /// Used both as the speaker ID and as the index into the save's Quests array.
    /// </summary>
    private int ID = 33;
    private string NameString = "MERC";
    private int QID, DICE;
    private Animator Anim;
    private Animator EmoteAnim;

    private NPC NPCSettings;
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    /// <summary>
    /// The shared conversation buffer; Chat clears it before any branch appends to it.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    /// <summary>
    /// The public gate for the event: EVENTED makes EventCheck return false. Chat's normal-talk
    /// branch and FireEvent both set it.
    /// </summary>
    public EVENT_STATUS E_STATE;


    /// <summary>
    /// Caches sibling components, then calls SpawnCheck, whose body is empty.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }


    /// <summary>
    /// Clears both answer flags set by Reply, so the next question starts with neither one set.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    
    /// <summary>
    /// A self-contained conversation that clears Chatter itself and touches neither DICE nor the
    /// save data.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "BACK TO STIR UP TROUBLE?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHY ARE YOU WORKING IN THE*POST OFFICE?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M GETTING TOO OLD FOR*FIGHTING.*HAD TO RETIRE SOMETIME.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(2, 0, "LAME OLD MAN.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "CAREFUL KID.*UNLESS YOU WANT TO BRING ME*OUT OF RETIREMENT.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(2, 0, "SEE YOU STILL GOT PLENTY OF*FIRE LEFT.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DON'T YOU GET BACK TO*RUNNING FROM THE LAW AND*LEAVE ME ALONE.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(2, 0, "SEE YA.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// The order of checks matters: meeting first, then the event, then greeting. A talk that plays
    /// Meet never reaches the event check, so the event can fire at the earliest on the following
    /// talk.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
        {
            Meet();
        }
        else
        {
            if (EventCheck() == true && Evented == false)
            {
                // The event path also rolls DICE and marks Greeted, so the next talk skips Greet
                // and goes straight to NormalLoop.
                DICE = Random.Range(0, 100);
                Greeted = true;
                Evented = true;
                FireEvent();
            }
            else
            {
                if (Greeted == false)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                    Greet();
                }
                else
                {
                    // Marking EVENTED here makes EventCheck return false from now on. If slot 21
                    // only reaches STAGE4 after this line has run, the event does not fire on this
                    // instance.
                    E_STATE = EVENT_STATUS.EVENTED;
                    NormalLoop();
                }
            }
        }
    }
    

    /// <summary>
    /// Public, but it doesn't clear Chatter, so a caller other than Chat must clear the list first.
    /// With DICE at exactly 33 the first test fails and the second passes, so the middle exchange
    /// plays.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DO YOU COME AROUND WHEN*YOU DON'T HAVE A LETTER?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "WE'RE FRIENDS RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SERIOUSLY?*I THOUGHT YOU WERE JUST*BORED.", NameString, 1));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT WERE YOU UP SO LATE*DOING THIS TIME?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*WAS WORKING ON MY BOOK.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU READING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO, I MEAN WRITING MY BOOK.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 5, "OH, REALLY?*IS IT ABOUT YOUR BIRDS OR TO*HELP NEW POSTMEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*IT'S A MADE UP ADVENTURE.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU'RE WRITING A BOOK ABOUT*SOMETHING THAT ISN'T REAL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "JUST FORGET IT, BELLE.", NameString, 1));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU EVER GET A LETTER*BACK, BY THE WAY?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 5, "A LETTER BACK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YA KNOW. . .*THE ONE YOU HAD ME DIG UP AN*ADDRESS FOR.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 8, "OH!*NO.*WE DON'T NEED TO WORRY ABOUT*IT THOUGH.*WHAT'S DONE IS DONE, RIGHT?", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Uses the same thresholds as NormalLoop. For example, DICE 10 fails both tests and plays the
    /// last exchange.
    /// </summary>
    private void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "GOT A LETTER?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "NOPE! JUST CAME TO SAY HI.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU LOOK TERRIBLE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "GEE, THANKS.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 3, "I DON'T MEAN IT LIKE THAT!*YOU NEED TO SLEEP.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I DO BEHIND THE DESK EVERY*NOW AND THEN.", NameString, 1));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO THE POST. CAN I-*OH. HEY, BELLE.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT, I DON'T GET THE NORMAL*WELCOME?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NORMAL WELCOME'S FOR WHEN I*CAN'T REMEMBER SOMEONE'S NAME.", NameString, 1));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Writes STAGE0 before adding the lines and leaves Greeted false. So the next Chat skips Meet,
    /// checks the event, and if the event doesn't apply, rolls DICE and plays Greet.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, 4, "AFTERNOON, MERC.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY BELLE.*GOT A LETTER TO SEND?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 3, "NO, JUST DROPPING BY.*YOU LOOK EXHAUSTED.*ARE YOU NOT SLEEPING AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ONE OF THE BIRDS WAS SICK*AGAIN.*STAYED UP WITH IT ALL NIGHT.*DUMB THING SEEMS TO BE FEELING*BETTER TODAY.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "AWW, THAT'S SO SWEET!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T 'AWW' AT ME.*I'M A GROWN MAN,*DARN IT!", NameString, 1));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Calls FacePlayer on the NPC component cached in Awake.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }


    /// <summary>
    /// Returns true only when E_STATE is OPEN and quest slot 21 is exactly STAGE4; any other stage,
    /// earlier or later, returns false.
    /// </summary>
    public bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        else
        {
            if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }


    /// <summary>
    /// When the quest helper option is ON, it first hides this object's first child; GetChild(0)
    /// throws if there are no children. It then repeats EventCheck's conditions, so a direct call
    /// when they don't hold only does the hiding.
    /// </summary>
    private void FireEvent()
    {
        switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
        {
            case SaveSystem.TOGGLE.ON:
                transform.GetChild(0).gameObject.SetActive(false);
                break;
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Moving slot 21 to STAGE5 makes EventCheck false for this save, whatever E_STATE
                // becomes.
                GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
                SHIFT_COVERAGE();
            }
        }
    }


    private void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY MERC.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I WAS ABOUT TO TAKE A NAP.*CAN IT WAIT?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 5, "JUST A QUICK QUESTION.*CAN YOU COVER HAWK'S SHIFT*GUARDING THE HEARTH INN FOR*A NIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AREN'T AFRAID I'LL FALL*ASLEEP?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "I KNOW YOU'RE A HARD WORKER*AND STAY UP WHEN IT COUNTS.*YOU DON'T LET PEOPLE DOWN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, GEE.*WHEN YOU PUT IT LIKE THAT. . .", NameString, 1));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH, I'LL COVER FOR HIM.*JUST LET ME SNEAK IN MY*AFTERNOON NAP FIRST.", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS, MERC.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MHMM.", NameString, 1));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Sets QYes or QNo and empties Chatter. Only QuestionReset clears the flags again.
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
    /// Called from Awake; its body is empty, so it has no effect.
    /// </summary>
    public void SpawnCheck()
    {
    }
}
