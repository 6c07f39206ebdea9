/*
 * Runs small talk for an NPC with no quest logic. Chat clears the shared Chatter list, turns
 * toward the player, rolls DICE once per object and plays one of three NormalLoop variants through
 * GameMaster.GM.UI.InitiateChat. EventCheck returns false, and BONNIE_CHAT is a separate scripted
 * exchange that builds its own list.
 */
using System.Collections.Generic;
using UnityEngine;

public class GERARD : MonoBehaviour
{
    #region Variables
    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }
    #region Private
    /// <summary>
    /// ID indexes Quests in the save and is the speaker id for his own lines.
    /// </summary>
    int ID = 50; string NameString = "GERARD";
    /// <summary>
    /// DICE is rolled on the first Chat and then kept, so every later chat repeats the same
    /// NormalLoop variant.
    /// </summary>
    Interactable Int; NPC NPCSettings; int QID; int DICE; bool Greeted; bool GenericSaid; List<UI.Speech> Chatter = new List<UI.Speech>();
    private bool Evented; Animator Anim; Animator EmoteAnim;
    NPC.QuestionState Question; bool QYes; bool QNo;
    #endregion
    #region Serialized
    public enum EVENT_STATUS { OPEN, EVENTED }
    public EVENT_STATUS E_STATE;
    #endregion
    #endregion

    #region BaseCalls
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

    }
    #endregion

    #region NPC Functions
    #region Chatting
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        var rep = GameMaster.GM.Save.Data.Quests[ID];

        // The integer Random.Range excludes 100, giving 0–99. 66–99 selects the first NormalLoop
        // variant, 33–65 the second and 0–32 the third; for example, 65 plays the second.
        if (!Greeted) { DICE = UnityEngine.Random.Range(0, 100); Greeted = true; }
        NormalLoop();
    }

    /// <summary>
    /// Clears Chatter itself because it is not routed through Chat. It does not depend on DICE or
    /// save data.
    /// </summary>
    public void BONNIE_CHAT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 7, "WHAT ARE YOU CRYING ABOUT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT MERCHANT SCAMMED ME!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 8, "SHE'S PROBABLY A MERCHANT*WITH THE BANK.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 0, "YOU KNOW YOU CAN'T TRUST*THEM, RIGHT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE'S THE ONLY ONE IN THE*AREA!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 7, "SO?*WHO SAYS YOU HAVE TO BUY*JUNK OFF THE MERCHANTS,*MORON?*JUST BUY FROM THE FARMERS*AND ARTISANS.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I. . .*UH. . .*WHERE'S YOUR EMPATHY!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(2, 8, "WHEREVER YOUR BRAIN WENT.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Appends to the list Chat has just cleared; without that clear, a second talk would queue
    /// both conversations.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T BELIEVE I TRUSTED*HER!", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 5, "DID ELINORE RIP YOU OFF?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE SWORE SHE'D CHANGED,*THAT THIS TIME WAS*DIFFERENT.", NameString, 4));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "EVERYTHING OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE POTION ELINORE SOLD ME*WAS A TOTAL DUD!*BUT SHE WON'T LET ME RETURN*IT.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 5, "I MEAN, YOU DRANK IT RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH?", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 7, "SO WHAT WOULD YOU BE*RETURNING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S NOT THE POINT!", NameString, 4));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT WOMAN HAS A TONGUE OF*SILVER!", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 0, "ELINORE MANAGE TO TRICK YOU*SOMEHOW?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOMEHOW SHE CONVINCED ME TO*PAY FOR SPARKY'S FOOD!*WHY DID I DO THAT?", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 4, "COULDN'T TELL YA.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "UGH!*WHAT I WOULDN'T GIVE FOR AN*HONEST MERCHANT!", NameString, 4));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    #endregion
    /// <summary>
    /// Question is not assigned in this class, so only the default branch runs and the answer lands
    /// in QYes or QNo.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            default:
                if (Yes) { QYes = true; }
                else { QNo = true; }
                break;
        }
    }
    #region Utility
    /// <summary>
    /// Returning false means a caller that consults this never gets an event from this NPC.
    /// </summary>
    public bool EventCheck() { return false; } //Condition for an NPC to be Evented
    /// <summary>
    /// Turns toward the player in response to an emote; nothing else changes.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }


    #endregion
    #endregion
}
