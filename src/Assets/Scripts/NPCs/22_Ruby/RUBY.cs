/*
 * Drives an NPC's small talk. On the first talk Chat rolls a random value once; while POS_STATE is
 * SCHOOL, SCHOOL_LOOP picks one of three exchanges from that value and passes the lines to the
 * game UI. She has no quest events, since EventCheck always returns false, and Reply only records
 * the answer in the QYes and QNo flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class RUBY : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;

    //Dialog
    private int ID = 45;
    string NameString = "RUBY";
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    //Question Stuff
    int QID;
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

    //Question code;
    private enum QuestionState
    {
        /// <summary>
        /// The Question field below is typed with NPC.QuestionState, not this nested enum, so
        /// Reply's switch works on NPC's values.
        /// </summary>
        NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special
    }
    //The Current Question State;
    NPC.QuestionState Question;

    private bool QYes;
    private bool QNo;
    public enum STATUS {SCHOOL, GREVENFEL}
    /// <summary>
    /// Chooses the dialogue set in Chat. Only SCHOOL has a case there, so with GREVENFEL a talk
    /// clears Chatter and faces the player but starts no chat.
    /// </summary>
    public STATUS POS_STATE;

    public enum EVENT_STATUS {OPEN,EVENTED}
    public EVENT_STATUS E_STATE;

    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }
    /* Non literary conventions were used due to the fact that the writer for this NPC Wanted it like this*/
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        //Randomized Dialogue;
        if (!Greeted)
        {
            // Rolled only on the first talk, since Greeted is never cleared in this class, so
            // every later talk repeats the same exchange.
            DICE = UnityEngine.Random.Range(0, 100);
            Greeted = true;
        }
        switch (POS_STATE)
        {
            case STATUS.SCHOOL:
                SCHOOL_LOOP();
                break;
        }
    }

    /// <summary>
    /// Clears Chatter itself so it can be started directly, outside Chat.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "OOO!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THE FUGITIVE ALL THE*KNIGHTS ARE AFTER, RIGHT?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 7, "AND?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU GOING TO KIDNAP ME?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 7, "WHAT?*NO?*WHY WOULD I DO THAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "CAUSE I'M A KNIGHT'S*DAUGHTER.*I'D BE A GREAT HOSTAGE!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, "KID, YOU GOT ISSUES.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void SCHOOL_LOOP()
    {
        // DICE 66-99 gives the knight talk. DICE 33-65 gives the second exchange only while the
        // player's ball is not DEAD; otherwise it falls to the last exchange. For example, DICE 50
        // with the ball DEAD gives the class lines.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CLASS IS SO BORING. . .*WHO CARES ABOUT HISTORY?!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S NOT LIKE I'M JOINING*SOMETHING BORING LIKE THE*BOOK PEOPLE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "OH?*WHAT ARE YOU GOING TO DO?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M GOING TO BE A KNIGHT,*LIKE MY DAD!", NameString, 7));
        }
        else if (DICE >= 33 && GameMaster.GM.PC.Ball.STATUS != JesterBall.STATE.DEAD)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOUR FRIEND'S KINDA CREEPY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "WELL, THAT'S NOT VERY NICE!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*HE IS. ", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "IT'S OK CHIME, I THINK YOU'RE*ADORABLE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT IS HE?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "I DON'T KNOW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*YEAH CREEPY.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "EVERYBODY IS SO MEAN TO THE*WEIRDO CLASS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHY ARE THEY THE 'WEIRDO CLASS?'", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "A WILD HEARTHEN,*A GAZEN, AND AN UNGIFTED.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "SO?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO THAT'S ALL KINDA WEIRD.*NOT THAT THEY SHOULD BE*BULLIED FOR IT, OR WHATEVER.", NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Has no prompt-specific case; every answer only sets QYes or QNo.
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
    public bool EventCheck()
    {
        return false;
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
