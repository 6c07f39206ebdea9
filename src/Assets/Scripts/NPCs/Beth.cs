/*
 * Runs one bather's dialogue from save data. The first talk records the meeting; later talks play
 * one of three random chats or a one-time dating-advice scene. Chat is the entry point: it clears
 * the shared Chatter list, the helper methods append speeches to it, and each branch ends by
 * passing the list to GameMaster.GM.UI.InitiateChat. Progress lives in GameMaster.GM.Save.Data, in
 * Quests at this ID and in the DATING_ADVICE entry 27 gated by Quests[17], while DICE and Greeted
 * live only on this component.
 */
using System.Collections.Generic;
using UnityEngine;

public class BETH : MonoBehaviour
{
    /// <summary>
    /// Index into Save.Data.Quests and the speaker id passed to UI.CreateSpeech for this
    /// character's lines.
    /// </summary>
    private int ID = 69;

    private string NameString = "BETH";

    private Interactable Int;

    // New streamlined characteristic behaviors
    private NPC NPCSettings;

    public enum EVENT_STATUS
    {
        OPEN = 0,
        EVENTED = 1,
    }

    public enum STATUS
    {
        SWAMP = 0,
        STONE = 1,
        CRYPT_GATE = 2,
    }

    private int QID;

    private int DICE;

    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    private List<UI.Speech> Chatter = new List<UI.Speech>();

    private Animator Anim;
    private Animator EmoteAnim;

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

    private NPC.QuestionState Question;

    private bool QYes;
    private bool QNo;

    public STATUS POS_STATE = STATUS.SWAMP;

    /// <summary>
    /// Switches to EVENTED when the dating-advice scene plays, which adds a guard on top of the
    /// saved collectable.
    /// </summary>
    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;

    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    public void Chat()
    {
        Chatter.Clear();

        // INACTIVE means the two have not met yet; MEET moves the quest to STAGE0, so every later
        // call takes the else branch.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            MEET();
        }
        else
        {
            // DICE is rolled once per component lifetime, so the same normal chat repeats until
            // this component is recreated or an event rerolls it.
            if (!Greeted)
            {
                DICE = Random.Range(0, 100);
                Greeted = true;
            }

            if (EventCheck())
            {
                // Rerolling here means the chat after the event can differ from the one rolled at
                // the greeting.
                DICE = Random.Range(0, 100);
                Greeted = true;
                FireEvent();
            }
            else
            {
                NormalLoop();
            }
        }
    }

    private void MEET()
    {
        // The stage is written before the lines are queued, so it advances however the chat ends.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(1, 4, "HELLO BETH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE?*RIGHT?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "YES BETH.*NICE TO SEE YOU AGAIN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0,
            "GOSH,*I'M SO SORRY.*YOU KNOW I'M TERRIBLE WITH*NAMES.*IF YOU ARE LOOKING TO*CLEAR YOUR HEAD YOU'VE COME*TO THE RIGHT PLACE THOUGH!",
            NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "THIS PLACE REEKS.*WHY ARE THERE SO MANY*SCENTS?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHY ARE YOU SO RUDE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, "BAD PARENTING.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Expects the caller to have cleared Chatter, as Chat does. DICE runs from 0 to 99 because
    /// Random.Range's int upper bound is exclusive, so 66-99 covers 34 values and the other two
    /// branches 33 each; for example, DICE 50 picks the crystals chat.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "JACKY BROUGHT ME SOME GREAT*NEW INGREDIENTS.*ARE YOU GOING TO HAVE A*BATH?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "I COULD BE CONVINCED.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE BRINGS ME THE BEST*STUFF FROM ALL OVER THE*ISLAND!*NO CHEMICALS OR OTHER GUNK-*PURE AND NATURAL.*YOUR SKIN WILL FEEL*GREAT!", NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HELLO BETH.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE RIGHT?*LOOK AT THIS!*JACKY BROUGHT ME SOME NEW*CRYSTALS.*AREN'T THEY PRETTY?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "YEAH THOSE ARE REALLY NICE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO ARE YOU HERE FOR A BATH?*A SOAK MIGHT HELP YOU SEE*YOUR PROBLEMS CLEARLY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "THINKIN' ABOUT IT.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HM. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "HM?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HOW DOES THIS SMELL?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "OH GOSH!*LIKE FISH!*WHY DID YOU MAKE A SOAP*THAT SMELLS LIKE FISH?!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WANTED TO SEE HOW BAD IT*WOULD BE.", NameString, 7));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void FireEvent()
    {
        // With the quest helper ON, the first child object is hidden when the event fires; with
        // OFF it is left as is.
        switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
        {
            case SaveSystem.TOGGLE.OFF:
                break;
            case SaveSystem.TOGGLE.ON:
                transform.GetChild(0).gameObject.SetActive(false);
                break;
            default:
                break;
        }

        // Repeats EventCheck's test plus E_STATE, and marks both the component and the save before
        // queuing the scene. The next Chat then fails EventCheck and falls back to NormalLoop.
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[27] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.DATING_ADVICE[27] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }
    }

    public bool EventCheck()
    {
        // Normal Belle NPC checks to see if an event should fire
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[27] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            return true;
        }

        return false;
    }

    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "GOT A SEC?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "UH HUH?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "GOT ANY DATING ADVICE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "UH. . .*BATHE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 7, "PERFECT.*THANKS,*I'M SURE THAT NEVER*CROSSED THEIR MIND.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAPPY TO HELP!", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Records the answer in QYes or QNo; neither call clears the other flag, so a yes followed by
    /// a no leaves both true.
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

    public void ReactEmote()
    {
        // Turning toward the player is delegated to the NPC component cached in Awake.
        NPCSettings.FacePlayer();
    }
}
