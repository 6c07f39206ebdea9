/*
 * Drives one town NPC's dialogue: each entry point clears or fills the shared Chatter list and
 * hands it to GameMaster.GM.UI.InitiateChat in one call. POS_STATE, set in the Inspector, picks
 * the branch. The MINIGAME and ARCADE positions give fixed lines. The CITY position reads and
 * writes save data: a first meeting, then a one-time event gated on other quest and collectable
 * slots, then a coin-flip line. The flip is rolled once and kept in DICE. Reply records yes or no
 * answers into QYes and QNo.
 */
using System.Collections.Generic;
using UnityEngine;

public class PRIZEMASTER : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake alongside Anim and NPCSettings; NPCSettings must be present because Chat,
    /// ReactEmote and the minigame branch call FacePlayer on it.
    /// </summary>
    Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Index of this NPC's own quest slot in Save.Data.Quests, and the speaker id passed to
    /// CreateSpeech for its lines.
    /// </summary>
    private int ID = 35;
    private string NameString = "PRIZEMASTER";
    /// <summary>
    /// Reused buffer for every conversation; Chat and BONNIE_CHAT clear it, while Meet, NormalLoop
    /// and DATING_ADVICE only append and so depend on Chat having cleared it first.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private int QID;
    /// <summary>
    /// Roll in 0..99 taken once, on the first non-meeting city chat, then reused so the heads or
    /// tails line stays the same for this object's lifetime.
    /// </summary>
    private int DICE;
    private bool Greeted;
    private bool GenericSaid;
    /// <summary>
    /// Instance-level guard so the event fires at most once per object, independent of E_STATE,
    /// which Chat resets to OPEN on the normal path.
    /// </summary>
    private bool Evented;
    Animator Anim;
    Animator EmoteAnim;
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;
    public enum STATUS
    {
        CITY,
        MINIGAME,
        ARCADE
    }
    public STATUS POS_STATE;
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Only the MINIGAME and ARCADE positions fire the STANDING trigger; CITY keeps the Animator's
    /// default state. SpawnCheck runs last, after components are cached.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        if (POS_STATE == STATUS.MINIGAME)
        {
            Anim.SetTrigger("STANDING");
        }
        else if (POS_STATE == STATUS.ARCADE)
        {
            Anim.SetTrigger("STANDING");
        }
        SpawnCheck();
    }

    /// <summary>
    /// Clears both answer flags so a later Reply starts from a neutral state.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Replaces the buffer with a fixed exchange chosen only by whether the position is ARCADE; no
    /// save data is read or changed.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        if (POS_STATE == STATUS.ARCADE)
        {
            Chatter.Add(UI.CreateSpeech(2, 0, "WHAT ARE YOU DOING HERE?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S A MYSTERY!", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "MY MY.*SUCH A HIGH VALUE ITEM HAS*WANDERED IN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(2, 0, "THEN WHY DON'T YOU WANT TO*TURN ME IN?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH?*AREN'T YOU INTRUSIVE WITH*YOUR HEARING.*HOW CAN YOU BE SO SURE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(2, 0, "HECK IF I KNOW.*THERE'S SOMETHING OFF*ABOUT YOU.", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "PERHAPS IT'S JUST YOUR*LUCKY DAY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "RUN ALONG NOW!*DON'T GET CAUGHT.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// The MINIGAME and ARCADE branches return before any quest logic, so meeting, rolling and the
    /// event can only happen at the CITY position.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        if (POS_STATE == STATUS.MINIGAME)
        {
            NPCSettings.FacePlayer();
            Chatter.Add(UI.CreateSpeech(ID, 0, "PICK A BOX - ANY BOX!*EVERYONE'S A WINNER,*IT'S JUST THAT SOME VICTORIES*ARE SWEETER THAN OTHERS.", NameString, 5));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        else if (POS_STATE == STATUS.ARCADE)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING TO SPEND SOME COIN?*I HAVE QUITE THE SELECTION*OF RARITIES FOR YOU.", NameString, 5));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }

        // An INACTIVE quest means the first meeting; Meet moves it to STAGE0, so the next Chat
        // falls through to the roll.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
            return;
        }
        //Random Head or Tails
        if (!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
        }
        //BELLE Event
        if (EventCheck() == true && Evented == false)
        {
            Evented = true;
            FireEvent();
            return;
        }
        // Reopened on every normal chat; the Evented flag and the collected save slot are what
        // prevent a repeat.
        E_STATE = EVENT_STATUS.OPEN;
        NormalLoop();
    }

    public void NormalLoop()
    {
        //Chatter different depending on Random D100
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEADS TODAY.*WAS THAT WHAT YOU WERE HOPING*FOR?", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "TAILS TODAY.*WAS THAT WHAT YOU WERE HOPING*FOR?", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Meet()
    {
        // Writes the quest stage before queueing lines, so the meeting will not replay even if
        // this conversation is cut short.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME, WELCOME!*YOU'VE FOUND YOURSELF IN THE*PRIZEBOX - A PLACE OF*OPPORTUNITY AND FORTUNE.*WILL FATE TAKE YOUR HAND OR*ABANDON YOU?*TRY YOUR LUCK AND FIND OUT!", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "THIS ISN'T GAMBLING, IS IT?*I THOUGHT THAT WAS ILLEGAL.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO OF COURSE IT'S NOT GAMBLING.*DON'T SWEAT THE DETAILS DEAR.*THESE ARE MERELY GAMES WITH*PRIZES!*I ONLY HAVE TO CHARGE FOR*ENTRY TO THE GAMES.*THEY AREN'T BETS.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "IF YOU SAY SO. . .", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Returns true only when E_STATE is not EVENTED, quest slot 17 is at STAGE1 and dating-advice
    /// slot 13 is uncollected.
    /// </summary>
    public bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
        {
            if (GameMaster.GM.Save.Data.DATING_ADVICE[13] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                return true;
            }
        }
        return false;
    }

    void FireEvent()
    {
        // With the quest helper on, the first child object is hidden; this assumes the NPC has at
        // least one child.
        switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
        {
            case SaveSystem.TOGGLE.ON:
                transform.GetChild(0).gameObject.SetActive(false);
                break;
            default:
                break;
        }
        // Repeats the EventCheck conditions so FireEvent grants nothing if called when they no
        // longer hold.
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
            {
                if (GameMaster.GM.Save.Data.DATING_ADVICE[13] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Marked collected in save data before the dialogue is queued, so EventCheck
                    // fails from now on, even for a fresh instance.
                    GameMaster.GM.Save.Data.DATING_ADVICE[13] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
            }
        }
    }

    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "I KNOW IT'S A LONG SHOT,*BUT DO YOU HAVE ANY ADVICE*ON DATING FOR A GUY GETTING*BACK INTO IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE RISKS.*YOU CAN EITHER FLIP THE*COIN OR SPEND ALL DAY*DEBATING THE RESULT.*BUT THE FUNNY THING ABOUT*THE COIN IS IT CARES NOT THE*RESULT OF YOUR INTERNAL DEBATES.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEADS OR TAILS ISN'T A REASON*TO LEAVE IT UNFLIPPED.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "I FEEL LIKE THAT'S ACTUALLY*STRANGELY HELPFUL TO THE RIGHT*PEOPLE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PERHAPS I SHOULD MOONLIGHT AS*THE 'LOVEMASTER?'", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "MAYBE A DIFFERENT NAME, THOUGH.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Every QuestionState value falls to the default branch, which records only which answer was
    /// given; no dialogue follows.
    /// </summary>
    public void Reply(bool Yes)
    {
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
        return;
    }

    public void SpawnCheck()
    {
    }
}
