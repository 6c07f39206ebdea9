/*
 * Runs the dialogue for a character whose script is the same at every placement. Chat clears the
 * shared Chatter list and checks this character's quest slot. It then plays an introduction, a
 * one-line greeting, or one of three longer exchanges chosen by DICE. Each builder appends speech
 * entries and passes them to GameMaster.GM.UI.InitiateChat. EventCheck and FireEvent form a
 * separate pair that gates a one-off dating-advice scene on quest slot 17 and advice entry 29.
 * BONNIE_CHAT and Reply are called directly and clear Chatter themselves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ILLY : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Used both as this character's quest slot in Quests[ID] and as its speaker id in
    /// CreateSpeech.
    /// </summary>
    private int ID = 70;
    private string NameString = "ILLY";
    private int QID;
    /// <summary>
    /// A value from Random.Range(0, 100), so 0..99. Greet and NormalLoop both split it at 66 and
    /// 33.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Set on the first chat after meeting. That chat shows Greet, and all later chats show
    /// NormalLoop with the same DICE, since nothing here sets this back to false.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;
    private Animator Anim;
    private Animator EmoteAnim;
    /// <summary>
    /// Reused buffer. Chat, BONNIE_CHAT and Reply clear it; MEET, Greet, NormalLoop and
    /// DATING_ADVICE only append.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    /// <summary>
    /// FireEvent sets EVENTED when it plays the scene, and FireEvent only runs the scene while this
    /// is OPEN. EventCheck ignores it.
    /// </summary>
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

    public enum STATUS
    {
        SWAMP, STONE, CRYPT_GATE
    }
    /// <summary>
    /// Every value takes the same default branch in Chat, so placement does not change the
    /// dialogue.
    /// </summary>
    public STATUS POS_STATE;

    //-----------------------------------------------------------------------------------------------------

    private void Awake()
    {
        // Caches components from the same GameObject. ReactEmote needs the NPC component.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }
    //-----------------------------------------------------------------------------------------------------
    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            default:
                // INACTIVE means the two have not met. MEET writes STAGE0, so this branch is taken
                // only once.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    MEET();
                }
                else
                {
                    // The first chat after meeting rolls DICE and shows the short Greet line; from
                    // then on, NormalLoop uses that same roll. This Chat does not turn the NPC
                    // toward the player.
                    if (!Greeted)
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                        Greet();
                    }
                    else
                    {
                        NormalLoop();
                    }
                }
                break;
        }
    }
    //---------
    private void MEET()
    {
        // Written before the lines are built, so any later Chat sees the slot as met.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, 4, "I'M BELLE." +
                                          "*NICE TO MEET YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ILLY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, ". . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "THAT'S IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?" +
                                           "*DO YOU WANT ME TO ASK YOU" +
                                           "*OUT ON A DATE?" +
                                           "*GET LOST!", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    //-----------------------------------------------------------------------------------------------------
    public void BONNIE_CHAT()
    {
        // Cleared here because it is called directly, not through Chat.
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, "SUP.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, ". . .", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LATER.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(2, 0, "SEE YA.", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    //-----------------------------------------------------------------------------------------------------
    public void Greet()
    {
        // A single line picked by DICE: 66-99 gives "WHAT?", 33-65 gives the hesitant hello, and
        // 0-32 gives the personal-space line.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?", NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "UH. . ." +
                                               "*HI?", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "UM." +
                                               "*PERSONAL SPACE?", NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    //-----------------------------------------------------------------------------------------------------
    public void NormalLoop()
    {
        // Same bands as Greet. For example, DICE 10 gives the longest exchange, about going south,
        // and DICE 50 gives the exchange about the Scales' gifts.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU DOING HERE?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "OH," +
                                               "*YOU KNOW." +
                                               "*A WHOLE LOTTA NONE OF YOUR" +
                                               "*BUSINESS.", NameString, 7));

            Chatter.Add(UI.CreateSpeech(1, 0, "WHY ARE YOU SO RUDE?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY ARE YOU SO NOSEY?", NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU UNGIFTED TOO?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "EXCUSE ME?", NameString, 7));

            Chatter.Add(UI.CreateSpeech(1, 0, "YOU DON'T LOOK LIKE YOU HAVE" +
                                              "*ANY OF THE SCALES' GIFTS.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "OH," +
                                               "*THAT." +
                                               "*RIGHT." +
                                               "*YEAH." +
                                               "*DEFINITELY.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "UGH," +
                                               "*PICK UP THE PACE," +
                                               "*AURA!" +
                                               "*I'VE GOT OTHER PEOPLE TO" +
                                               "*BABYSIT.", NameString, 7));

            Chatter.Add(UI.CreateSpeech(1, 0, "EVERYTHING OK?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE STILL HERE?", NameString, 7));

            Chatter.Add(UI.CreateSpeech(1, 0, "YUP!" +
                                              "*AND I'M NOT GOING ANYWHERE" +
                                              "*'TIL YOU ANSWER MY" +
                                              "*QUESTION.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, ". . ." +
                                               "*YOU'RE SUCH A DRAG." +
                                               "*WHATEVER," +
                                               "*IT WON'T MAKE SENSE TO" +
                                               "*YOU ANYWAY.", NameString, 7));

            Chatter.Add(UI.CreateSpeech(1, 0, "SO?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "I HAVE TO GO SOUTH WITH" +
                                               "*SOMEONE TO SOLVE A PROBLEM.", NameString, 7));

            Chatter.Add(UI.CreateSpeech(1, 0, "BUT THE SOUTH IS A" +
                                              "*WASTELAND. . .", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "TOLD YOU.", NameString, 7));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }

    //FIRE OFF QUEST EVENTS
    private void FireEvent()
    {
        // Plays only when E_STATE is OPEN, slot 17 is at STAGE1, and advice entry 29 is
        // UNCOLLECTED. Marking the entry COLLECTED and E_STATE EVENTED before the lines are built
        // makes the scene one-off, because a second call fails these checks.
        if (E_STATE.Equals(EVENT_STATUS.OPEN))
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
            {
                if (GameMaster.GM.Save.Data.DATING_ADVICE[29] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[29] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
            }
        }
    }



    //EVENT TRIGGER CHECKS
    public bool EventCheck()
    {
        // The switch has only a default case, so E_STATE never affects the result. It returns true
        // exactly when slot 17 is at STAGE1 and advice entry 29 is still UNCOLLECTED, which are
        // the same save checks FireEvent makes.
        switch (E_STATE)
        {
            default:
                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
                {
                    if (GameMaster.GM.Save.Data.DATING_ADVICE[29] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                    {
                        return true;
                    }
                    else return false;
                }
                else return false;
        }
    }
    //-----------------------------------------------------------------------------------------------------
    private void DATING_ADVICE()
    {
        // Appends without clearing Chatter, so the list must already be empty when FireEvent
        // reaches this.
        Chatter.Add(UI.CreateSpeech(1, 4, "GOT A SEC?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "UH HUH?", NameString, 7));

        Chatter.Add(UI.CreateSpeech(1, 5, "GOT ANY DATING ADVICE?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "UH. . .*BATHE?", NameString, 7));

        Chatter.Add(UI.CreateSpeech(1, 7, "PERFECT." +
                                          "*THANKS," +
                                          "*I'M SURE THAT NEVER" +
                                          "*CROSSED THEIR MIND.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "HAPPY TO HELP!", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    
    //reply to convo
    public void Reply(bool Yes)
    {
        // Every Question value takes the default case: true sets QYes and false sets QNo. Neither
        // flag is ever cleared in this class.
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
    //-----------------------------------------------------------------------------------------------------
    public void ReactEmote()
    {
        // Only turns the NPC toward the player.
        NPCSettings.FacePlayer();
    }
    //-----------------------------------------------------------------------------------------------------
}
