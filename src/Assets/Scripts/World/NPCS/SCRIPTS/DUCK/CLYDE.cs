/*
 * Sets up one NPC's dialogue and visibility from quest stages kept in the shared save data. Awake
 * gets the components and runs SpawnCheck, which paints or hides the character based on quest 14
 * (the value of ID), quest 38 and quest 3. Chat first records the meeting. After that it prefers a
 * one-off story scene, which EventCheck chooses and FireEvent plays, and otherwise falls back to
 * small talk in NormalLoop, picked by a stored dice roll. The dialogue methods build the shared
 * Chatter list and pass it to GameMaster.GM.UI.InitiateChat. Each story scene also moves a quest
 * stage forward so that it does not repeat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CLYDE : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;

    /// <summary>
    /// ID serves both as the index into the save's Quests array and as this NPC's speaker id in
    /// CreateSpeech.
    /// </summary>
    private int ID = 14;
    private string NameString = "CLYDE";

    /// <summary>
    /// DICE is rolled only on the first greeting or on an event. NormalLoop reuses it afterwards,
    /// so the small-talk exchange stays the same on later chats with this instance.
    /// </summary>
    private int QID, DICE;
    private bool Greeted, GenericSaid, Evented;
    private Animator Anim, EmoteAnim;
    /// <summary>
    /// This is a shared buffer. NormalLoop and the scene methods only append to it, so callers must
    /// clear it before building a conversation.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    //Yes/No Questioning
    private NPC.QuestionState Question;
    private bool QYes, QNo;

    //Storyline Logic
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    public enum STATUS
    {
        CITY,
        LEVEL
    }

    /// <summary>
    /// FireEvent sets EVENTED and then always resets it to OPEN before returning. Outside FireEvent
    /// the value is normally OPEN.
    /// </summary>
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// SpawnCheck reads this during Awake. A LEVEL copy stays visible only while quest ID is
    /// LOCKED, and a CITY copy only once the quest is past INACTIVE and LOCKED.
    /// </summary>
    public STATUS POS_STATE;
    /// <summary>
    /// This flag is not saved. SpawnCheck rebuilds it from quest 38 on every load, and it switches
    /// NormalLoop to the paint complaint.
    /// </summary>
    private bool PAINTED;

    void Awake()
    {
        Int = GetComponent<Interactable>();
        // Anim must be assigned before SpawnCheck runs, because SpawnCheck fires its PAINT
        // trigger. GameMaster.GM must also already exist when Awake runs.
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }

    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        // INACTIVE or LOCKED means this NPC has not been met yet. Meet moves the quest to STAGE0
        // without starting a conversation, so the next Chat sees STAGE0, EventCheck returns true,
        // and DUMPED plays, or SHIFT_COVERAGE plays if quest 21 is at STAGE4.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE || GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
        {
            Meet();
        }
        else
        {
            if (EventCheck())
            {
                // The integer overload of Random.Range excludes its upper bound, so DICE falls
                // between 0 and 99.
                DICE = UnityEngine.Random.Range(0, 100);

                Greeted = true;

                FireEvent();
            }
            else
            {
                if (!Greeted)
                {
                    DICE = UnityEngine.Random.Range(0, 100);

                    Greeted = true;

                    NormalLoop();
                }
                else
                {
                    // This is the repeat-chat path. It needs no roll and reuses the earlier DICE.
                    E_STATE = EVENT_STATUS.OPEN;
                    NormalLoop();
                }
            }
        }
    }

    /// <summary>
    /// Uses the same meeting gate as Chat but skips events and facing the player, and plays a fixed
    /// exchange instead.
    /// </summary>
    public void BONNIE_CHAT()
    {
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE || GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
        {
            Meet();
        }
        else
        {
            Chatter.Clear();

            Chatter.Add(UI.CreateSpeech(ID, 1, "STAY AWAY FROM ME!", NameString, 4));
            Chatter.Add(UI.CreateSpeech(2, 0, "SCARED?", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH RIGHT!", NameString, 4));
            Chatter.Add(UI.CreateSpeech(2, 3, "OH YEAH?*BEAKSTON!", "BONNIE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 1, "STOP!*STOP!*I'M SORRY!", NameString, 4));

            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
    }
    public void NormalLoop()
    {
        // Once painted, this one line replaces all of the dice-based small talk.
        if (PAINTED)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "I CAN'T GET IT OFF!", NameString, 4));
        }
        else
        {
            // The thresholds split 0–99 into 66–99, 33–65 and 0–32. For example, a roll of 70
            // gives the first exchange, 40 the second and 10 the third.
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HEY BELLE.", NameString, 4));
                Chatter.Add(UI.CreateSpeech(1, 0, "HEY CLYDE.", "BELLE", 8));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*HEY.", NameString, 4));
                Chatter.Add(UI.CreateSpeech(1, 0, "HI.", "BELLE", 8));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*DOIN' ALRIGHT?", NameString, 4));
                Chatter.Add(UI.CreateSpeech(1, 0, "YEAH.*. . .*YOU?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH THANKS.", NameString, 4));
            }
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Meet()
    {
        Chatter.Clear();

        // Writing STAGE0 before CLYDE_RESCUED means the quest is already marked as met when
        // GameMaster reacts.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        GameMaster.GM.CLYDE_RESCUED();
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Returns true when FireEvent has a scene to play. Quest 21 at STAGE4 takes priority.
    /// Otherwise this NPC's quest at STAGE0 qualifies, or STAGE1 does when quest 3 is complete and
    /// quest 38 is at STAGE0 or STAGE2. For example, quest 14 at STAGE1, quest 3 complete and quest
    /// 38 at STAGE1 gives false.
    /// </summary>
    public bool EventCheck()
    {
        bool RESULT = false;

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
            {
                RESULT = true;
            }
            else
            {
                switch(GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.STAGE0:
                        RESULT = true;
                        break;
                    case SaveSystem.Quest.STAGE1:
                        // Without quest 3 complete, STAGE1 never triggers an event, whatever stage
                        // quest 38 is at.
                        if(URSYLA_CHECK())
                        {
                            switch(GameMaster.GM.Save.Data.Quests[38])
                            {
                                case SaveSystem.Quest.STAGE0:
                                    RESULT = true;
                                    break;
                                case SaveSystem.Quest.STAGE2:
                                    RESULT = true;
                                    break;
                            }
                            break;
                        }
                        else
                        {
                            break;
                        }

                }
            }
        }

        return RESULT;
    }

    private void FireEvent()
    {
        // With the quest helper option on, the first child object is hidden once a scene is
        // played.
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }

        // The branch order matches EventCheck, so quest 21's scene wins even when this NPC's quest
        // is also at STAGE0.
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;

            SHIFT_COVERAGE();
        }
        else if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE0)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;

            DUMPED();
        }
        else if (E_STATE == EVENT_STATUS.OPEN)
        {
            // This branch does not recheck quest 14 or quest 3. It relies on EventCheck having
            // confirmed them before Chat calls FireEvent.
            switch(GameMaster.GM.Save.Data.Quests[38])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;

                    E_PAINTED();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;

                    REPAINTED();
                    break;
            }
        }

        E_STATE = EVENT_STATUS.OPEN;
    }

    private void E_PAINTED()
    {
        PAINTED = true;

        // STAGE1 is not an event stage for EventCheck, so later chats fall through to NormalLoop.
        // There PAINTED gives "I CAN'T GET IT OFF!" until quest 38 changes.
        GameMaster.GM.Save.Data.Quests[38] = SaveSystem.Quest.STAGE1;

        Chatter.Add(UI.CreateSpeech(38, 0, "UGH!*CLYDE,*WHAT HAVE YOU DONE TO*YOUR ARMOR?", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(14, 2, "WHAT DID I DO?*I DIDN'T DO ANYTHING!*YOU THINK I WANTED TO*LOOK LIKE THIS?", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "HA,*THAT'S A GOOD LOOK FOR*YOU CLYDE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(14, 2, "THIS ISN'T FUNNY BELLE!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I MEAN. . .*IT KINDA IS.*WHAT IS THAT,*SPRAY PAINT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(14, 2, "YEAH.*GEE.*I WONDER WHO WE KNOW THAT*USES THAT!*DID YOU TELL BONNIE TO*DO THIS?", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT?*NO!*I HAD NOTHING TO DO WITH*IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(38, 0, "RUN ALONG,*BUMPKIN.*WE DON'T HAVE TIME FOR*YOUR PETTY JEALOUSY.*CLYDE,*COME ALONG.*LET'S SEE IF WE CAN GET*SOMEONE TO REMOVE THIS*GARISH PAINT.", "URSYLA", 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void REPAINTED()
    {
        PAINTED = true;

        // STAGE3 also does not trigger an event. SpawnCheck still paints the character at this
        // stage on later loads.
        GameMaster.GM.Save.Data.Quests[38] = SaveSystem.Quest.STAGE3;

        Chatter.Add(UI.CreateSpeech(14, 2, "SHE DID IT AGAIN!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "THE NERVE OF THAT MISCRIENT!*THE UNMITIGATED GALL!", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "CLYDE!*WHY DID YOU SEND ME YOUR*BILL?*FORGET YOUR ADDRESS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(38, 0, "THIS IS ALL YOUR FAULT!", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "GET OVER YOURSELF!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(14, 2, "YOU KNOW WHAT?*FORGET THIS STUPID ISLAND!*I HAVEN'T HAD A SINGLE*DAY OF PEACE SINCE I GOT*BACK HERE!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "WHAT ABOUT ME?", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(14, 2, "WE'RE DONE.*I CAN'T TAKE ANYMORE OF*YOUR OVER-INFLATED EGO.", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "OVER-INFLATED?*HOW DARE YOU!*I'M A-", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(14, 2, "A SUBTITLED WHO LOST TO*A CHILD!*I HAVEN'T HEARD THE END*OF IT SINCE I MET YOU!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "SHE CAUGHT ME OFF GUARD!*I COULD GET IT BACK*EASILY!*JUST YOU WAIT!*I'LL FIND HER!", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(14, 2, "DO WHATEVER YOU LIKE,*I'M GOING TO GO PACK.", "CLYDE", 4));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU NEED SOMETHING?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 3, "I HATE TO ASK, BUT CAN YOU*COVER A SHIFT SO HAWK CAN GO*ON A DATE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WITH YOU?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "WILLOW ASKED HIM OUT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH.*GOOD FOR HIM.*YEA I'LL COVER IT.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS, CLYDE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*SURE.", NameString, 4));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void DUMPED()
    {
        GameMaster.GM.GrantAchievement(22);

        Chatter.Add(UI.CreateSpeech(1, 4, "HEY CLYDE!*WHO'S THIS GIRL?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY NEW GIRLFRIEND.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I AGREED ON A DATE WITH YOU.*THAT DIDN'T MEAN WE WERE*DATING.*AND AFTER HOW THAT FIRST DATE*WENT. . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HONESTLY?*YOU TWO ALWAYS JUST CAUSED ME*TROUBLE TO CLEAN UP.*I'VE HAD ENOUGH.*ENOUGH OF HER SELFISHNESS AND*YOUR REFUSAL TO EVER QUESTION*IF HELPING SOMEONE'S A GOOD*IDEA OR WITHIN YOUR MEANS.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "NO NEED TO BE SO HARSH.", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(1, 3, ". . .*I'M-*I'M GONNA GO.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter and sets QYes or QNo. Nothing here resets the other flag, so QuestionReset
    /// must run between questions or both flags can end up true.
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

    /// <summary>
    /// Returns true only when quest 3 is QUESTCOMPLETE. Every other stage gives false.
    /// </summary>
    private bool URSYLA_CHECK()
    {
        bool RESULT = false;

        if(GameMaster.GM.Save.Data.Quests[3] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            RESULT = true;
        }

        return RESULT;
    }

    /// <summary>
    /// Runs in Awake. Whatever stage quest 14 is at, the quest 38 mapping is the same: STAGE0
    /// paints only if quest 3 is complete, STAGE1 to STAGE3 paint, and STAGE4, STAGE5 and
    /// QUESTCOMPLETE deactivate the object. The POS_STATE check that follows can still deactivate
    /// it.
    /// </summary>
    public void SpawnCheck()
    {
        if(GameMaster.GM.Save.Data.Quests[14] == SaveSystem.Quest.STAGE1)
        {
            switch(GameMaster.GM.Save.Data.Quests[38])
            {
                case SaveSystem.Quest.STAGE0:
                    if(URSYLA_CHECK())
                    {
                        Anim.SetTrigger("PAINT");
                        PAINTED = true;
                    }    
                    break;
                case SaveSystem.Quest.STAGE1:
                    Anim.SetTrigger("PAINT");
                    PAINTED = true;
                    break;
                case SaveSystem.Quest.STAGE2:
                    Anim.SetTrigger("PAINT");
                    PAINTED = true;
                    break;
                case SaveSystem.Quest.STAGE3:
                    Anim.SetTrigger("PAINT");
                    PAINTED = true;
                    break;
                case SaveSystem.Quest.STAGE4:
                    // A deactivated object gets no Chat calls, so this NPC's later scenes stop
                    // once quest 38 reaches STAGE4.
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.STAGE5:
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.QUESTCOMPLETE:
                    gameObject.SetActive(false);

                    break;
            }
        }
        else
        {
            switch (GameMaster.GM.Save.Data.Quests[38])
            {
                case SaveSystem.Quest.STAGE0:
                    if (URSYLA_CHECK())
                    {
                        Anim.SetTrigger("PAINT");
                        PAINTED = true;
                    }

                    break;
                case SaveSystem.Quest.STAGE1:
                    Anim.SetTrigger("PAINT");
                    PAINTED = true;
                    break;
                case SaveSystem.Quest.STAGE2:
                    Anim.SetTrigger("PAINT");
                    PAINTED = true;
                    break;
                case SaveSystem.Quest.STAGE3:
                    Anim.SetTrigger("PAINT");
                    PAINTED = true;
                    break;
                case SaveSystem.Quest.STAGE4:
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.STAGE5:
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.QUESTCOMPLETE:
                    gameObject.SetActive(false);

                    break;
            }
        }

        // Together these rules mean the LEVEL and CITY copies are never both visible. Meet changes
        // the quest from LOCKED or INACTIVE to STAGE0, which hides the level copy and allows the
        // city copy on the next load.
        if (POS_STATE == STATUS.LEVEL)
        {
            if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.LOCKED)
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            switch(GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.INACTIVE:
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.LOCKED:
                    gameObject.SetActive(false);
                    break;
            }
        }
    }
}
