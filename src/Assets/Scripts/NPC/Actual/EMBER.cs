/*
 * Handles one non-player character's conversations. Chat turns the character toward the player and
 * runs MEET while the quest slot at index ID is INACTIVE; MEET sets that slot to STAGE0. After
 * that, each chat plays one of three NormalLoop exchanges chosen by a roll taken once, on the
 * first chat after the meeting. Every path fills the shared Chatter list and starts it with the
 * NULL question type.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
public class EMBER : MonoBehaviour
{
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    public EVENT_STATUS E_STATE;

    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Used both as the index into Quests and as the speaker id for this character's own lines.
    /// </summary>
    private int ID = 52;
    private string NameString = "EMBER";
    private int QID;
    /// <summary>
    /// Holds a roll in 0..99 that is fixed after the first greeting; Greeted is never cleared here,
    /// so every later chat repeats the same NormalLoop band.
    /// </summary>
    private int DICE;
    private bool Greeted;
    private bool GenericSaid;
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
    /// <summary>
    /// Nothing in this class assigns it, so Reply always reaches its default case.
    /// </summary>
    private NPC.QuestionState Question;
    private bool QYes, QNo;
    private bool Evented;
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private Animator Anim;
    private Animator EmoteAnim;

    /// <summary>
    /// Caches sibling components; Chat and ReactEmote need the NPC component.
    /// </summary>
    void Awake()
    {
        //Assume object references
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }
    public void Chat()
    {
        // Cleared up front because MEET and NormalLoop only append to Chatter.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // First chat only: MEET writes STAGE0, so the next call skips this branch.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            MEET();
            return;
        }
        if (!Greeted)
        {
            // Integer Random.Range excludes the upper bound, so the roll is 0..99 and is taken
            // only once.
            DICE = Random.Range(0, 100);
            Greeted = true;
        }
        NormalLoop();
    }
    public void MEET()
    {
        // The quest slot is advanced before the lines are queued.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOW.", NameString, 0x03));
        Chatter.Add(UI.CreateSpeech(0x01, 0x05, "WOW?", "BELLE", 0x08));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SORRY.*GREETINGS.*I'M EMBER.", NameString, 0x03));
        Chatter.Add(UI.CreateSpeech(0x01, 0x04, "BELLE, NICE TO MEET YOU.", "BELLE", 0x08));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*YOU COME HERE OFTEN?", NameString, 0x03));
        Chatter.Add(UI.CreateSpeech(0x01, 0, "MORE THAN I'D LIKE.*ELINORE'S REALLY THE ONLY*MERCHANT AROUND.", "BELLE", 0x08));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH. . . ", NameString, 0x03));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// A standalone exchange that clears Chatter itself and ignores DICE and the quest state.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0x02, 0x08, "WHAT?", "BONNIE", 0x06));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HUH?", NameString, 0x03));
        Chatter.Add(UI.CreateSpeech(0x02, 0x07, "WHY ARE YOU LOOKIN' AT ME?", "BONNIE", 0x06));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I*UH. . .*LIKE YOUR HAIR.", NameString, 0x03));
        Chatter.Add(UI.CreateSpeech(0x02, 0, "YOU ARE BARKIN' WAY UP THE*WRONG TREE MEATHEAD.", "BONNIE", 0x06));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH OK.", NameString, 0x03));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// DICE picks one of three blocks: 66..99 (34 values) gets the first, 33..65 the second, and
    /// 0..32 the last. For example, DICE 33 fails the first test and passes the second.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT BRINGS YOU BACK HERE,*BELLE?", NameString, 0x03));
            Chatter.Add(UI.CreateSpeech(0x01, 0x04, "HAD TO COME SEE SPARKY.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AMAZING A PERSON LIKE ELINORE*COULD RAISE SUCH A GOOD DOG.", NameString, 0x03));
            Chatter.Add(UI.CreateSpeech(0x01, 0x07, "SURELY THERE WAS AN ANGLE IN*HER EYES.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(0x33, 0, "EVERYONE LOVES TO PET A BIG*DOG.*IT BRINGS VICTIMS TO HER.", "FANG", 0x05));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AH.*YEAH,*THAT MAKES SENSE.", NameString, 0x03));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO YOU KNOW THE LEGEND OF*oath's rest?", NameString, 0x03));
            Chatter.Add(UI.CreateSpeech(0x01, 0x05, "ABOUT THE SWORDS?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YES!*THEY SAY IN THE WAR AGAINST*COLORGRAVE, OATHBIND*SPLINTERED HERSELF INTO*THE OATHBLADES SO WE COULD*STAND A CHANCE.*THANKS TO HER SACRIFICE, WE*MANAGED TO HOLD ON.", NameString, 0x03));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "HAVE YOU EVER TRIED TO*TOUCH ONE?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*I WOULD NEVER.", NameString, 0x03));
            Chatter.Add(UI.CreateSpeech(0x01, 0x05, "WHY?", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL, THAT'S PART OF OATHBIND,*RIGHT?*I CAN'T JUST TOUCH HER.*I'M JUST A RANDOM GUY.", NameString, 0x03));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T WAIT FOR THE SEAS TO*OPEN BACK UP.", NameString, 0x03));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OUR FAMILY IS MOSTLY SETTLED*AT THE GRAVE,*SO THEY HAVEN'T BEEN ABLE*TO MAKE PILGRIMAGE IN YEARS.*WE USED TO AT LEAST SEE*THEM YEARLY.", NameString, 0x03));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "I'M SORRY.*I'M SURE WHATEVER IS WRONG*WITH THE SEAS WILL SORT OUT*SOON ENOUGH!", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO YOUR PARENTS LIVE ON THE*ISLAND?", NameString, 0x03));
            Chatter.Add(UI.CreateSpeech(0x01, 0, "NO.*WELL I DON'T KNOW WHERE MY*MOM IS.", "BELLE", 0x08));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IS SHE OK?", NameString, 0x03));
            Chatter.Add(UI.CreateSpeech(0x01, 0x03, "I DON'T KNOW.*I GOTTA GO.", "BELLE", 0x08));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Clears Chatter, then only records the answer in QYes or QNo.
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
    }
    /// <summary>
    /// Always returns false after printing "CHECK".
    /// </summary>
    public bool EventCheck()
    {
        print("CHECK");
        return false;
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
