/*
 * Plays this townsperson's conversations. Chat turns the NPC toward the player and rolls a 0–99
 * DICE value on the first chat only. For the SCHOOL position it hands off to SCHOOL_LOOP, which
 * picks one of three fixed scripts and starts it through GameMaster.GM.UI.InitiateChat.
 * BONNIE_CHAT is a separate fixed exchange that clears the shared Chatter list itself. Reply only
 * records a yes/no flag, and EventCheck never reports an event.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUPPIE : MonoBehaviour
{
    Interactable Int;
    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;
    private int ID = 44;
    private string NameString = "GUPPIE";
    private NPC NPCSettings;
    private int QID;
    private int DICE;
    private bool Greeted = false;
    private bool GenericSaid = false;
    private bool Evented = false;
    private Animator Anim;
    private Animator EmoteAnim;
    /// <summary>
    /// Holds the conversation being built. Chat and BONNIE_CHAT clear it, but SCHOOL_LOOP only
    /// appends to it. Calling SCHOOL_LOOP without a prior clear would therefore replay leftover
    /// lines.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    public enum STATUS
    {
        SCHOOL,
        GREVENFEL,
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
        // Chat and ReactEmote dereference NPCSettings, so the GameObject needs an NPC component.
        NPCSettings = GetComponent<NPC>();
    }

    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // Greeted is never cleared in this class, so DICE is rolled once. Every later chat with
        // this instance then repeats the same script.
        if (!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
        }
        // Only SCHOOL is handled. With POS_STATE at GREVENFEL, the list is cleared and the NPC
        // faces the player, but no conversation starts.
        switch (POS_STATE)
        {
            case STATUS.SCHOOL:
                SCHOOL_LOOP();
                break;

        }
    }

    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU A CRIMINAL?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHAT ARE YOU GUNNA DO ABOUT*IT, KID?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 8, "THAT IS THE LAMEST RESPONSE*I'VE GOTTEN SO FAR.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DO YOU WANT ME TO SAY?*I'M JUST A KID!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(2, 7, "YOU AREN'T WRONG.*YOU'RE JUST LAME.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void SCHOOL_LOOP()
    {
        // Unity's integer Random.Range excludes 100, so DICE falls in one of three bands: 66–99,
        // 33–65 or 0–32. For example, 70 plays the greeting, 40 the snow talk and 12 the last
        // exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*HI THERE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "HOW ARE YOUR STUDIES?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD, I GUESS.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU EVER SEEN SNOW?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "NO,*I HAVEN'T,*WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WANT TO SEE SNOW.*I'LL BECOME A DEPLOYED KNIGHT*SO I CAN SEE SNOW ONE DAY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH?*A KNIGHT,*WELL GOOD LUCK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OR I GUESS A POSTMAN COULD BE*COOL.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "AREN'T YOU UNGIFTED?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "MHM.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DOES IT FEEL BAD?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "I WOULDN'T SAY SO, NO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT YOU DON'T HAVE THE GIFTS OF*THE SCALES OR MAGIC.*YOU'RE BASICALLY USELESS,*RIGHT?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "ARE ALL MEN USELESS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "BUT THEY CAN'T USE MAGIC*EITHER.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO YOU'RE LIKE A LADY MAN!", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "PLEASE,*DON'T SAY THAT TO PEOPLE.", "BELLE", 8));
        }


        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
        // Question is never assigned in this class, so the switch only ever sees its default
        // value. The call clears Chatter and sets QYes or QNo, and neither flag is reset
        // afterwards.
        Chatter.Clear();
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
        // Returns false for every E_STATE value.
        switch (E_STATE)
        {
            case EVENT_STATUS.OPEN:
                return false;

        }
        return false;
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
