/*
 * Drives one NPC's conversations. Each Chat call picks between a one-time save-gated event scene
 * and position-based small talk, then hands the built speech list to the shared UI. A dice roll
 * taken on the first chat picks which small-talk variant plays, and POS_STATE picks the location
 * set. The event path writes to the save data before starting its dialogue, so the scene plays
 * once per save. BONNIE_CHAT and Reply are public entry points that reuse the same Chatter list.
 */
using System.Collections.Generic;
using UnityEngine;
public class VERTH : MonoBehaviour
{
    private int ID = 63;
    string NameString = "VERTH";
    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Shared buffer of speech lines. Each dialogue method appends to it and passes it to
    /// InitiateChat, so it must be cleared before a new conversation is built.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;
    /// <summary>
    /// Roll from 0 to 99, because Random.Range with int arguments excludes the upper bound. It
    /// stays fixed once Greeted is set.
    /// </summary>
    int DICE;
    bool Greeted;

    bool GenericSaid;

    bool Evented;
    private Animator Anim;
    private Animator EmoteAnim;
    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special };
    private NPC.QuestionState Question;

    private bool QYes;
    private bool QNo;
    public enum STATUS { BRIDGE, HEARTHINN }
    /// <summary>
    /// Chooses which set of small-talk lines NormalLoop uses. It is public and not changed here, so
    /// it is set from outside this script.
    /// </summary>
    public STATUS POS_STATE;
    public enum EVENT_STATUS { OPEN, EVENTED }
    /// <summary>
    /// Per-instance guard on the event scene, separate from the save flag that EventCheck reads.
    /// </summary>
    public EVENT_STATUS E_STATE;

    private void Awake()
    {
        // Caches the sibling components. Chat calls NPCSettings.FacePlayer, so Chat needs Awake to
        // have run first.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }
    public void Chat()
    {
        // Clears the buffer so the lines from the last conversation are not replayed. FireEvent's
        // dialogue relies on this clear too.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // Rolls only on the first chat with this instance, so later chats repeat the same variant.
        // For example, a roll of 70 gives the top branch every time.
        if(!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
        }
        // The event takes priority. While the quest and collectable conditions hold, small talk is
        // skipped.
        if (EventCheck() == true)
        {
            FireEvent();
        }
        else
        {
            NormalLoop();
        }
    }
    public void NormalLoop()
    {
        switch (POS_STATE)
        {
            case STATUS.BRIDGE:
                // Three bands split the roll. 66 to 99 covers 34 values, 33 to 65 covers 33
                // values, and 0 to 32 covers 33 values, so each branch has about a one-in-three
                // chance.
                if (DICE >= 66)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A ROGUE*HEARTHEN MAGE NAMED BONNIE?", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 0, ". . . NO, I HAVEN'T.", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "REMEMBER,*IT IS A CRIME TO LIE TO*KNIGHTS IN SIGRID'S SERVICE.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 2, "OF COURSE I KNOW THAT!*WHY WOULD I LIE?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "APOLOGIES FOR THE ACCUSATION*CITIZEN.*MOVE ALONG.", NameString, 6));
                }
                else if (DICE >= 33)
                {
                    Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE ALL OF YOU DOING*HERE?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WE'VE BEEN DISPATCHED TO*CAPTURE A ROGUE MAGE AND*LOOK INTO THE RUMORS OF GRAVEN*APPEARING HERE.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 5, "A ROGUE MAGE?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "A HEARTHEN NAMED BONNIE.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 0, "WHAT DID SHE DO?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "ASSAULTING KNIGHTS,*KIDNAPPING A KNIGHT,*ACCESSING A RESTRICTED*LIBRAM SANCTUM, AND WORST OF*ALL, THEFT OF A RELIC FROM*THE GRAVE.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 3, "BONNIE. . .*WHAT IS GOING ON. . . ?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT WAS THAT?", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 4, "NOTHING!*THANKS,*I WILL KEEP AN EYE OUT.", "BELLE", 8));
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU, BY CHANCE, SEEN*A SMALL, HOODED GIRL?", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 5, "WHY DO YOU ASK?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "SHE MANAGED TO STEAL HERSELF*A SEAT AS A TITLED.*LADY SIGRID HAS DISPATCHED*US TO ACQUIRE HER.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 5, "'ACQUIRE HER?'", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "SIGRID WORKS HARD TO MEET ALL*TITLED TO ENSURE OUR ERA OF*PEACE IS MAINTAINED.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 0, "RIGHT.*WELL, GOOD LUCK WITH THAT.", "BELLE", 8));
                }
                break;
            case STATUS.HEARTHINN:
                if (DICE >= 66)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "EXCUSE ME?", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 0, "WHAT?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WHY ARE YOU IN MY ROOM?", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 0, "MY MISTAKE!", "BELLE", 8));
                }
                else if (DICE >= 33)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "CAN I HELP YOU?", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 0, "NO. WHY?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "FIGURED YOU NEEDED SOMETHING*SINCE YOU BARGED INTO MY*ROOM.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 0, "OH SORRY!", "BELLE", 8));
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WHY ARE YOU IN HERE?", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 0, "JUST LOOKING AROUND.", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*SERIOUSLY?*WHATEVER.*I'M TOO TIRED TO CARE.*CHASING THAT HEARTHEN IS*WEARING ME OUT.", NameString, 6));
                    Chatter.Add(UI.CreateSpeech(1, 0, "REST WELL!", "BELLE", 8));
                }
                break;
        }
        // Starts the conversation with no question attached, so Reply is not expected after small
        // talk.
        GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
    }
    void FireEvent()
    {
        // With the quest helper on, the first child object is deactivated whenever the event path
        // runs. This happens before the E_STATE check, whether or not the scene then plays.
        switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
        {
            case SaveSystem.TOGGLE.OFF:
                break;
            case SaveSystem.TOGGLE.ON:
                transform.GetChild(0).gameObject.SetActive(false);
                break;
        }
        switch(E_STATE)
        {
            case EVENT_STATUS.OPEN:
                // Repeats EventCheck's condition so the state change happens only when the save
                // still allows it.
                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[24] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    // Marks both the instance state and the save collectable before the dialogue
                    // starts. After this, EventCheck returns false and later chats fall through to
                    // NormalLoop.
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[24] = SaveSystem.COLLECTABLE.COLLECTED;
                    // Appends to the buffer Chat has just cleared.
                    DATING_ADVICE();
                }
                break;
            case EVENT_STATUS.EVENTED:
                break;
        }
    }
    /// <summary>
    /// True only when quest slot 17 is at STAGE1 and collectable slot 24 is still uncollected. Both
    /// indices must match the ones FireEvent reads and writes.
    /// </summary>
    public bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[24] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            return true;
        return false;
    }
    /// <summary>
    /// Clears the buffer itself and plays a fixed exchange that ignores DICE, POS_STATE and the
    /// event flags, so it can be triggered from outside Chat.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "MISS ME?*OF COURSE YOU HAVE!*EVERY TIME SO FAR.*EH, VERTH?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE!?*HOW DARE YOU SHOW YOUR*FACE TO ME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 9, "I FIGURE YOU'D WANNA SEE*MY FACE SO YOU COULD ARREST*IT.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*YOU'RE UNDER ARREST!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "WOW!*VERY BELIEVABLE.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHERE DO YOU THINK YOU ARE*GOING?!*I SAID YOU ARE UNDER ARREST.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "CATCH ME LATER!", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Does not clear Chatter, so callers must clear it first. Chat does this before FireEvent.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "CAN I ASK YOU A STRANGE*QUESTION?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I WOULD PREFER YOU DID NOT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "A KNIGHT FRIEND OF MINE WHO*LOST HIS WIFE IS LOOKING TO*GET BACK INTO DATING.*ANY ADVICE YOU'D PASS ALONG?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . . TELL HIM I'M AVAILABLE.*THAT'S MY ADVICE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "YOU DON'T EVEN KNOW HIM!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IF NOTHING ELSE, IT SOUNDS*LIKE HE HAS A STORY*TO TELL AND A HEART TO HEAL.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AS A COMMANDER, IT'S MY*JOB TO WATCH OUT FOR ALL*KNIGHTS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "UH. . . OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL?*GO TELL HIM.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Records an answer by setting one flag. Neither flag is reset here, so after two different
    /// replies both can be true.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes)
            QYes = true;
        else
            QNo = true;
    }

    /// <summary>
    /// Only turns the NPC to face the player. No emote animation is played here.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
