/*
 * Plays this character's conversations without reading POS_STATE. Chat turns him to the player and
 * plays MEET while his Quests[ID] save entry is INACTIVE. After that it plays one of three
 * NormalLoop scripts, chosen by a DICE value rolled once per component instance. BONNIE_CHAT is a
 * standalone fixed exchange that clears Chatter itself. Reply only records a yes/no flag, and
 * EventCheck never reports an event.
 */
using System.Collections.Generic;
using UnityEngine;

public class HARKEN : MonoBehaviour
{
    Interactable Int;
    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Used as the speaker number for his lines and as his index into the save data's Quests array.
    /// </summary>
    private int ID = 56;
    private string NameString = "HARKEN";
    private NPC NPCSettings;
    private int QID;
    private int DICE;
    private bool Greeted = false;
    private bool GenericSaid = false;
    private bool Evented = false;
    private Animator Anim;
    private Animator EmoteAnim;
    /// <summary>
    /// Chat clears this list before MEET or NormalLoop append to it. Both are public and do not
    /// clear it, so calling them directly after another conversation would carry the old lines
    /// along.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    public enum STATUS
    {
        SCHOOL,
        CAMP,
        CRYPT_GATE
    }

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

    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        // Chat dereferences NPCSettings at once, so the GameObject needs an NPC component.
        NPCSettings = GetComponent<NPC>();
    }

    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // On the first visit, MEET moves the entry to STAGE0 and returns before the dice roll.
        // DICE is therefore first rolled on the second chat.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            MEET();
            return;
        }
        // Greeted is never cleared here, so the roll is kept and each later chat with this
        // instance repeats the same script.
        if (!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
        }
        // POS_STATE is not read, so SCHOOL, CAMP and CRYPT_GATE all get the same NormalLoop lines.
        NormalLoop();
    }

    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY BROTHER'S GOING TO*ARREST YOU!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "HE'S WELCOME TO TRY.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S WAY COOLER THAN YOU*ARE!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "YOU SURE ABOUT THAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*NO.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void MEET()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "HEY?*IS THAT HOW YOU INTRODUCE*YOURSELF?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MAYBE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL, I'M BELLE.*WHAT'S YOUR NAME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HARKEN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WAIT. . .*AREN'T YOU LYLE'S LITTLE*BROTHER?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH SO?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "IT ALL MAKES SENSE NOW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "HUH?*WHAT DOES THAT MEAN?!*DON'T IGNORE ME!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void NormalLoop()
    {
        // Random.Range(0, 100) gives 0–99, so the bands are 66–99, 33–65 and 0–32. For example,
        // DICE 66 plays the exchange with EMA and 65 plays the art talk.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SUP.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "TRYING THE COOL ACT*AGAIN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ACT?*I AM COOL.*JUST ASK EMA.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY EMA, HARK-", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "WOAH!*WOAH!*WHAT ARE YOU DOING?! HOLD ON!*WHAT ARE YOU, CRAZY?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 0, "WHAT, MS. BELLE?", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "HARKEN WANTS TO TELL YOU*SOMETHING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(10, 0, "WHAT'S UP, HARKEN?", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU. . . LOOK NICE TODAY. . .", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 1, "JUST TODAY?", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HUH?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 1, "GOSH, I CAN'T BELIEVE I SPENT*ALL THIS TIME NOT LOOKING*NICE.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 1, "WHAT?*NO!*HOLD ON!*I DIDN'T MEAN IT LIKE THAT!", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "MORE ART, HARKEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "IS THAT ARMADEL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*THERE'S A COOL STATUE NEAR*WHERE MY BROTHER LIKES TO*HANG OUT.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU DOING, HARKEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DRAWING.*ISN'T IT OBVIOUS?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "WELL, WHAT ARE YOU DRAWING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ME AS A KNIGHT.*I'M GOING TO GROW UP AND BE*SO COOL JUST LIKE MY BROTHER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "THIS IS REALLY GOOD HARKEN.*ARE YOU SURE YOU DON'T*WANNA BE AN ARTIST?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ARE ARTISTS COOL TOO?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, ". . .*THEY CAN BE.", "BELLE", 8));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
        Chatter.Clear();
        // Question is never assigned in this class, so this switch only sees its default. The call
        // clears Chatter and sets QYes or QNo, and neither flag is reset.
        switch (Question)
        {
            case NPC.QuestionState.NULL:
                break;

        }
        if (Yes)
            QYes = true;
        else
            QNo = true;
    }

    public bool EventCheck()
    {
        // Returns false for OPEN and EVENTED alike.
        switch (E_STATE)
        {
            case EVENT_STATUS.OPEN:
                return false;

        }
        return false;
    }

    public void ReactEmote()
    {
        // Only turns him toward the player; no dialogue or animation plays.
        NPCSettings.FacePlayer();
    }
}
