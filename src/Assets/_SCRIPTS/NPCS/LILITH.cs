/*
 * Drives LILITH's side of a conversation, with one saved quest entry (indexed by ID) choosing what
 * she says. Chat is the entry point. On the first talk it runs Meet, which moves the quest from
 * INACTIVE to STAGE0. After that it either fires the event for the current stage, which advances
 * the stage, or plays an idle line picked by a dice roll. Every path builds the shared Chatter
 * list and then hands it to GameMaster.GM.UI.InitiateChat. Reply records a yes or no answer in the
 * QYes and QNo flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class LILITH : MonoBehaviour
{
    /// <summary>
    /// ID indexes this NPC's entry in the saved Quests table and is the speaker id on every LILITH
    /// speech.
    /// </summary>
    private int ID = 15;
    private string NameString = "LILITH";

    private Interactable Int;

    private NPC NPCSettings;

    private List<UI.Speech> Chatter = new List<UI.Speech>();

    private int QID, DICE;

    /// <summary>
    /// Greeted keeps the dice roll fixed after the first roll. Evented is set once and never
    /// cleared in this class, so each instance plays at most one quest event.
    /// </summary>
    private bool Greeted, GenericSaid;
    private bool Evented;

    private Animator Anim, EmoteAnim;

    private NPC.QuestionState Question;

    private bool QYes, QNo;

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED,
    }
    /// <summary>
    /// No code here changes E_STATE. If something sets it to EVENTED, EventCheck reports no event
    /// whatever the quest stage.
    /// </summary>
    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;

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

    void Awake()
    {
        // Chat and ReactEmote call FacePlayer on NPCSettings without a null check, so an NPC
        // component must be on the same GameObject.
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

    public void Chat()
    {
        // Clearing first keeps lines from an earlier conversation out of this one.
        Chatter.Clear();

        NPCSettings.FacePlayer();

        //  Check if the player has not met LILITH before.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
            return;
        }

        //  Else, give LILITH a new dice roll for randomised idle conversation.
        if (!Greeted)
        {
            // Unity's integer Random.Range excludes the upper bound, so DICE is 0 to 99.
            DICE = Random.Range(0, 100);

            Greeted = true;
        }

        // Trace: the first Chat meets and sets STAGE0. The second Chat fires Event1 and moves the
        // quest to STAGE1. Later chats on this instance go to NormalLoop because Evented stays
        // true.
        if (EventCheck() && !Evented)
        {
            Evented = true;
            FireEvent();
            return;
        }

        NormalLoop();
    }

    public void BONNIE_CHAT()
    {
        // Queues one LILITH speech and one BONNIE speech (speaker id 2), both with no text.
        Chatter.Clear();

        Chatter.Add(UI.CreateSpeech(ID, 0, "", "LILITH", 5));
        Chatter.Add(UI.CreateSpeech(2, 0, "", "BONNIE", 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    #region CHATTER
    /*
     *  Below methods handles the NPC actions used for :
     *  
     *      - Randomized idle chatter.
     *      - The first interaction when player first meet LILITH chatter.
     */

    public void NormalLoop()
    {
        // A DICE of 66 to 99 gives the first line (34 of 100 values), 33 to 65 the second, and 0
        // to 32 the third. A roll of 40, for example, plays the second line.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS A NORMAL LOOP FIRST SLOT.", "LILITH", 7));
        }

        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS A NORMAL LOOP SECOND SLOT.", "LILITH", 7));
        }

        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS A NORMAL LOOP THIRD SLOT.", "LILITH", 7));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS A GREET FIRST SLOT.", "LILITH", 7));
        }

        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS A GREET SECOND SLOT.", "LILITH", 7));
        }

        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS A GREET THIRD SLOT.", "LILITH", 7));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //  If it's the first time player meets LILITH.
    public void Meet()
    {
        // The stage is written before the chat starts, so on the next Chat EventCheck sees STAGE0
        // and returns true.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS A MEETING ONLY SLOT.", "LILITH", 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    #region EVENTS
    /*
     *  Below methods handles the NPC events, one for each quest stage.
     */

    public bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
            return false;

        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0: return true;
            case SaveSystem.Quest.STAGE1: return true;
            case SaveSystem.Quest.STAGE2: return true;
        }

        return false;
    }

    void FireEvent()
    {
        // Each case moves the stage forward before queuing its lines. STAGE3 or later matches no
        // case, and EventCheck already returns false there.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                Event1();
                return;

            case SaveSystem.Quest.STAGE1:
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                Event2();
                return;

            case SaveSystem.Quest.STAGE2:
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                Event3();
                return;
        }
    }

    //  Executable event conversation.
    void Event1()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT ONE.", "LILITH", 7));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT ONE PART TWO.", "LILITH", 7));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT ONE PART THREE.", "LILITH", 7));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT ONE PART FOUR.", "LILITH", 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void Event2()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT TWO.", "LILITH", 7));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT TWO PART TWO.", "LILITH", 7));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT TWO PART THREE.", "LILITH", 7));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT TWO PART FOUR.", "LILITH", 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void Event3()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT THREE.", "LILITH", 7));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT THREE PART TWO.", "LILITH", 7));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT THREE PART THREE.", "LILITH", 7));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS EVENT THREE PART FOUR.", "LILITH", 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion

    #region UI REACTS

    public void Reply(bool Yes)
    {
        Chatter.Clear();

        switch(Question)
        {
            case NPC.QuestionState.SPECIAL:
                break;
        }

        // Only one flag is set per call. The other keeps its earlier value until QuestionReset
        // clears both.
        if (Yes)
        {
            QYes = true;
            return;
        }

        QNo = true;
    }

    #endregion

    #region SPAWN CHECKER
    public void SpawnCheck()
    {
    }
    #endregion
}
