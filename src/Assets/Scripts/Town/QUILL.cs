/*
 * Drives the Grevenfel NPC's dialogue by filling the shared Chatter list and handing it to
 * GameMaster.GM.UI.InitiateChat. The first Chat with an INACTIVE quest slot runs the meeting,
 * advances the slot to STAGE0 and presets the topic roll. Later chats pick one of three
 * conversations from a d100 kept in DICE, rolled once per object. BONNIE_CHAT is a separate fixed
 * exchange. Reply records yes or no into QYes and QNo.
 */
using System.Collections.Generic;
using UnityEngine;

public class QUILL : MonoBehaviour
{
    Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Index into Save.Data.Quests for this NPC, and the speaker id given to CreateSpeech for its
    /// lines.
    /// </summary>
    private int ID = 61;
    private string NameString = "QUILL";
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private int QID;
    /// <summary>
    /// Chosen topic roll in 0..99; it is set by MEET or by the first later Chat, then fixed while
    /// Greeted stays true.
    /// </summary>
    private int DICE;
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;
    Animator Anim;
    Animator EmoteAnim;
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;
    public enum STATUS
    {
        GREVENFEL,
    }
    public STATUS POS_STATE;
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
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
    /// <summary>
    /// Only caches components; no animator trigger is set, unlike positions that need a standing
    /// pose.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    /// <summary>
    /// Clearing first matters because MEET and NormalLoop only append to Chatter. The switch has a
    /// case only for GREVENFEL, so that value alone produces dialogue.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            case STATUS.GREVENFEL:
                NPCSettings.FacePlayer();
                //Meeting!
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    MEET();
                    return;
                }
                //Random Head or Tails
                if (!Greeted)
                {
                    // Only reached on a first chat after a meeting in an earlier object lifetime;
                    // in the same lifetime MEET has already set Greeted.
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                NormalLoop();
                return;
        }
    }

    /// <summary>
    /// Clears and queues a fixed exchange without touching save data or DICE.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 7, "WHAT'D YOU DO?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M SORRY?", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 0, "THE MARKS ON YOUR FACE.*YOU'RE FROM HYRAIN.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU CERTAINLY AREN'T SHY*ARE YOU?", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 7, "MEET ANY HARVESTERS IN*THERE?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHY IN THE WORLD ARE YOU*WORRIED ABOUT HARVESTERS?", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 2, "NOT YOUR PROBLEM.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HARVESTERS WERE AT LEAST IN*THE FLOOR BELOW ME.*LIFE IS SHORT AND HARVESTERS*WILL ONLY MAKE IT SHORTER.*YOU SHOULD LET WHATEVER*THIS IS GO.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHATEVER YOU SAY OLD MAN.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void MEET()
    {
        // The stage is saved before the lines are queued, so the meeting is not replayed in later
        // chats.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, 5, "ARE THOSE THE ROBES OF THE*CHURCH OF ARMADEL?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT THEY ARE.*THE ANCIENT STYLE OF THOSE*SWORN TO ARMADEL AND HER*SCALES.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 5, "SO ARE YOU HERE TO PREACH?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH NO, THAT'S NOT MY TALENT,*LET US SAY.*I SERVE THE CHURCH IN MY*OWN WAY.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL I'M BELLE,*NICE TO MEET YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WONDERFUL MEETING YOU.", NameString, 2));
        // Presetting Greeted with DICE at 67 skips the random roll. Since 67 is at least 66, later
        // chats in this lifetime always get the first topic.
        Greeted = true;
        DICE = 67;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void NormalLoop()
    {
        //Chatter different depending on Random D100
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "SO IF YOU AREN'T PREACHING*WHAT ARE YOU DOING HERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE CHURCH SENDS ME OUT TO*DO ASSESSMENTS ON SHRINES,*STATUES, AND SANCTUARIES.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THEY ENTRUST ME TO LOOK FOR*DAMAGE OR WEAR THAT NEEDS TO*BE REPAIRED AND SEE THAT*IT IS DONE.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 5, "THAT SOUNDS. . .*INTERESTING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HA!*I DIDN'T JOIN THE CHURCH FOR*AN EXCITING LIFE.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(ID, 1, "WE ALL HAVE OUR ROLES TO PLAY IN*THE GRAND TAPESTRY OF LIFE.", NameString, 2));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE THE MARKINGS ON YOUR*FACE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU NEVER MET A REFORMED? ", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 5, "NO?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHEN I WAS YOUNG,*I WAS A BIT MORE WILD,*LET US SAY.*FOUND MYSELF IN HYRAIN.*THESE MARKS ARE REMINDERS AND A*WARNING TO KNIGHTS OF ONES PAST.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE MARKS OF THE REFORMED ARE*MADE ON THOSE SENT TO LAYER TWO OR*BELOW.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 3, "THAT'S HORRIBLE!*YOU HAVE TO LIVE WITH THAT*FOREVER!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'D HAVE TO LIVE WITH MY CHOICES*WERE THEY BRANDED ON MY FACE*OR NOT.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(ID, 1, "IT DOESN'T TROUBLE ME TOO*MUCH.*DO NOT WORRY.", NameString, 2));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HOW ARE YOU DOING TODAY QUILL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SPLENDIDLY.*SPENT SOME TIME IN THE LIBRARY*READING.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I HAVE LIVED SO LONG, BUT*THERE IS ALWAYS SOMEHOW*MORE TO LEARN AND DISCOVER.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 7, "HOW OLD ARE YOU?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA.*HOW OLD DO YOU THINK?", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU LOOK MY AGE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "REMARKABLE ISN'T IT?*I'M CLOSING IN ON 200 YEARS OLD.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 6, "IT'S REALLY HARD TO BELIEVE*SOMETIMES.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AND THERE ARE MANY OLDER THAN*ME!*LIKE SIR TOAN, FOR INSTANCE.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S OLD ENOUGH TO HAVE HELPED*SIGRID FIGHT RADIS AND HER*ILK.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 7, "YEAH, I HAVE NO IDEA WHO THAT*IS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "PERHAPS YOU SHOULD VISIT THE*LIBRARY SOMETIME.", NameString, 2));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Every value of Question takes the default branch, which records only which answer was chosen
    /// and queues no reply.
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

    /// <summary>
    /// Always false, so this NPC never takes an event branch.
    /// </summary>
    public bool EventCheck()
    {
        return false;
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
