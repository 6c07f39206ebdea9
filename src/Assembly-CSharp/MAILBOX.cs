/*
 * Shows a story letter from one sender, chosen once in Awake from quest progress in the save.
 * CHECK_MAIL either shows a no-mail chat or calls LOAD_TEXT, which advances that quest, picks the
 * letter sprite and text, and hands off to LOAD_LETTER. LOAD_LETTER locks the player, types the
 * text into the Text sprite grid and starts the slide-in. FixedUpdate runs the slide-in, reading
 * and slide-out states kept in STATE. GET_INPUT and RESUME_READING switch between reading and a
 * yes/no prompt, and CLOSE_LETTER starts the slide-out, after which SENDER is cleared and the
 * player freed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class MAILBOX : MonoBehaviour
{
    /// <summary>
    /// IDLE until a letter loads. LETTER_IN and LETTER_OUT are the slides, READING waits on the
    /// player, and ASKING is set while the done-reading question is up.
    /// </summary>
    public enum LETTER_STATE { IDLE, LETTER_IN, LETTER_OUT, READING, ASKING}
    private Animator ANIM;
    public SpriteRenderer[] Text;
    private LETTER_STATE STATE;
    private Vector3 TARGET;
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private GameObject LETTER;
    private NPC.NPCName SENDER = NPC.NPCName.NULL;
    /// <summary>
    /// Length is the number of glyph slots per text row and Lines is the row limit for TYPE_LETTER.
    /// CUR_LINE, TSlot and Slot are its cursor: the current row, the index into Text, and the
    /// column within the row.
    /// </summary>
    private int Length = 20, Lines = 11, CUR_LINE, TSlot, Slot;
    private string INFO;
    public enum EVENT_STATUS { OPEN, EVENTED}
    public EVENT_STATUS E_STATE;
    private GameObject BIRD;

    private void Awake()
    {
        // Child order matters: child 0 must be the letter sprite and child 1 the bird that is
        // hidden when there is no mail.
        LETTER = transform.GetChild(0).gameObject;
        BIRD = transform.GetChild(1).gameObject;
        // The sender is decided only here. Quest stages that LOAD_TEXT changes later in the scene
        // take effect on the next Awake.
        SENDER = GET_STORY_SENDER();
        ANIM=GetComponent<Animator>();

        // With no sender the bird is hidden. Otherwise the animator's MAIL bool stays true until
        // CLOSE_LETTER clears it.
        if (SENDER == NPC.NPCName.NULL)
        {
            BIRD.SetActive(false);
        }
        else
        {
            ANIM.SetBool("MAIL", true);
        }
    }
    /// <summary>
    /// Checks quest stages in a fixed priority order and returns the first match. When several
    /// letters are due, only the highest one is shown now; the rest come on later loads because
    /// LOAD_TEXT moves each matched quest past the stage tested here. Every stage accepted here has
    /// a branch in LOAD_TEXT that advances it.
    /// </summary>
    private NPC.NPCName GET_STORY_SENDER()
    {
        // When ACTIVE_CHARACTER is BONNIE, no letter is ever offered.
        if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        {
            return NPC.NPCName.NULL;
        }

        switch(GameMaster.GM.Save.Data.Quests[25])
        {
            case SaveSystem.Quest.STAGE2:
                // STAGE2 of quest 25 yields a letter only once level 14 is complete and quest 8 is
                // not locked. Otherwise the break falls through to the lower-priority checks
                // below.
                if(GameMaster.GM.Save.Data.LEVELS[14].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
                {
                    if(GameMaster.GM.Save.Data.Quests[8] != SaveSystem.Quest.LOCKED)
                    {
                        return NPC.NPCName.YANA;
                    }
                }
                break;
            case SaveSystem.Quest.STAGE7:
                return NPC.NPCName.YANA;
            case SaveSystem.Quest.STAGE9:
                return NPC.NPCName.YANA;
        }

        if(GameMaster.GM.Save.Data.Quests[26] == SaveSystem.Quest.STAGE6)
        {
            return NPC.NPCName.RILEY;
        }



        // X is reused for each nested switch. Every default branch continues the priority chain,
        // so a quest whose stage matches no case defers to the next check.
        SaveSystem.Quest X = GameMaster.GM.Save.Data.Quests[22];

        switch(X)
        {
            case SaveSystem.Quest.STAGE3:
                return NPC.NPCName.GENEVIVE;
            case SaveSystem.Quest.STAGE5:
                return NPC.NPCName.GENEVIVE;

            default:
                if(GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE6)
                {
                    return NPC.NPCName.WILLOW;
                }

                if(GameMaster.GM.Save.Data.Quests[20] == SaveSystem.Quest.STAGE3)
                {
                    return NPC.NPCName.SARIAH;
                }

                if(GameMaster.GM.Save.Data.Quests[6] == SaveSystem.Quest.STAGE1)
                {
                    return NPC.NPCName.WATER;
                }

                if (GameMaster.GM.Save.Data.Quests[5] == SaveSystem.Quest.STAGE2)
                {
                    return NPC.NPCName.MERCHANT;
                }

                if(GameMaster.GM.Save.Data.Quests[7] == SaveSystem.Quest.STAGE8)
                {
                    return NPC.NPCName.ASTRAL;
                }


                X = GameMaster.GM.Save.Data.Quests[17];
                switch(X)
                {
                    case SaveSystem.Quest.STAGE2:
                        return NPC.NPCName.BARAX;
                    case SaveSystem.Quest.STAGE4:
                        return NPC.NPCName.BARAX;

                    default:
                        if(GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE8)
                        {
                            return NPC.NPCName.VIVIAN;
                        }
                        if(GameMaster.GM.Save.Data.Quests[3] == SaveSystem.Quest.STAGE4)
                        {
                            return NPC.NPCName.VIVIAN;
                        }

                        X = GameMaster.GM.Save.Data.Quests[2];
                        switch (X)
                        {
                            // INACTIVE is itself a trigger for quest 2, so this letter starts that
                            // quest; LOAD_TEXT moves it to STAGE1.
                            case SaveSystem.Quest.INACTIVE:
                                return NPC.NPCName.NECROBUN;

                            case SaveSystem.Quest.STAGE5:
                                return NPC.NPCName.NECROBUN;

                            case SaveSystem.Quest.STAGE7:
                                return NPC.NPCName.NECROBUN;


                            default:

                                X = GameMaster.GM.Save.Data.Quests[38];
                                switch(X)
                                {
                                    case SaveSystem.Quest.STAGE1:
                                        return NPC.NPCName.URSYLA;

                                    case SaveSystem.Quest.STAGE3:
                                        return NPC.NPCName.URSYLA;
                                }

                                // Slot 4 of NON_NPC_QUESTS is the last story check before the
                                // fallback.
                                if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[4] == SaveSystem.Quest.STAGE2)
                                {
                                    return NPC.NPCName.ALEXA;
                                }


                                // Reached only when no story condition matched.
                                return GET_SENDER();

                        }


                }

        }

    }
    /// <summary>
    /// Fallback sender. It always returns NPCName.NULL, which CHECK_MAIL turns into the no-mail
    /// message.
    /// </summary>
    private NPC.NPCName GET_SENDER()
    {
        UnityEngine.Random.Range(0, 100);
        return NPC.NPCName.NULL;
    }
    /// <summary>
    /// Asks whether the player is done reading. STATE is set to ASKING first so that FixedUpdate's
    /// READING case does not turn the UI status from YESNO back to READING_LETTER.
    /// </summary>
    public void GET_INPUT()
    {
        STATE = LETTER_STATE.ASKING;

        // Registers this mailbox's Interactable as the held interactable, as LOAD_LETTER also
        // does.
        GameMaster.GM.HeldInt = GetComponent<Interactable>();
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 3, 17, "ARE YOU DONE*READING?", GameMaster.GM.UI.transform.position + new Vector3(-66, 11, 0));
        GameMaster.GM.UI.ASK(UI.QuestionType.INTERACT);

    }

    /// <summary>
    /// Advances the letter once per physics tick. IDLE and ASKING do nothing here.
    /// </summary>
    private void FixedUpdate()
    {
        switch(STATE)
        {
            case LETTER_STATE.READING:
                // While reading, any switch of the UI to YESNO is undone every tick. The question
                // can only stay up through GET_INPUT, which leaves READING first.
                if (GameMaster.GM.UI.STATUS == UI.UISTATE.YESNO) 
                {
                    GameMaster.GM.UI.STATUS = UI.UISTATE.READING_LETTER;
                }
                break;

            case LETTER_STATE.LETTER_IN:
                // Slides 6 units per tick, scaled by TimeMulti. From 144 units below the target,
                // that takes 24 ticks at TimeMulti 1.
                LETTER.transform.position = Vector3.MoveTowards(LETTER.transform.position, TARGET, GameMaster.GM.TimeMulti * 6);
                // MoveTowards returns the target itself once within one step, so this equality
                // ends the slide.
                if(LETTER.transform.position == TARGET)
                {
                    STATE = LETTER_STATE.READING;
                    GameMaster.GM.UI.STATUS = UI.UISTATE.READING_LETTER;
                }
                break;

            case LETTER_STATE.LETTER_OUT:
                LETTER.transform.position = Vector3.MoveTowards(LETTER.transform.position, TARGET, GameMaster.GM.TimeMulti * 6);
                if (LETTER.transform.position == TARGET)
                {
                    // Clearing SENDER makes any later CHECK_MAIL in this scene report no mail.
                    SENDER = NPC.NPCName.NULL;
                    LETTER.SetActive(false);
                    STATE = LETTER_STATE.IDLE;
                    FREE_PLAYER();
                }
                break;

        }
    }
    /// <summary>
    /// Dismisses the done-reading question and returns to READING, which turns FixedUpdate's YESNO
    /// guard back on.
    /// </summary>
    public void RESUME_READING()
    {
        GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
        STATE = LETTER_STATE.READING;
        GameMaster.GM.UI.STATUS = UI.UISTATE.READING_LETTER;
    }
    /// <summary>
    /// Sets up the reading view. It switches the game to the UI state, locks the player, and keeps
    /// the UI LOCKED until the slide-in finishes. The letter is placed 144 units below the camera's
    /// x/y at z 0, and its text is typed before LETTER_IN starts so the letter arrives already
    /// filled in.
    /// </summary>
    private void LOAD_LETTER()
    {
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.UI);
        GameMaster.GM.PC.CutsceneLock(true);
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
        GameMaster.GM.HeldInt = GetComponent<Interactable>();
        TARGET = new Vector3(GameMaster.GM.MainCamera.transform.position.x, GameMaster.GM.MainCamera.transform.position.y, 0);
        LETTER.transform.position = TARGET - (Vector3.up * 144);
        LETTER.SetActive(true);

        TYPE_LETTER();

        STATE = LETTER_STATE.LETTER_IN;



    }
    /// <summary>
    /// Starts the exit by clearing the animator's MAIL flag and aiming the letter 144 units above
    /// where it rests. FixedUpdate's LETTER_OUT then hides the letter and frees the player.
    /// </summary>
    public void CLOSE_LETTER()
    {
        ANIM.SetBool("MAIL", false);
        TARGET = LETTER.transform.position + (Vector3.up * 144);
        STATE = LETTER_STATE.LETTER_OUT;
    }
    /// <summary>
    /// Undoes the locks set in LOAD_LETTER. It is called only when LETTER_OUT arrives.
    /// </summary>
    private void FREE_PLAYER()
    {
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
        GameMaster.GM.PC.CutsceneLock(false);
        GameMaster.GM.UI.STATUS = UI.UISTATE.INACTIVE;
    }

    /// <summary>
    /// NULL shows a one-line no-mail chat, and each listed sender goes to LOAD_TEXT. Any sender
    /// value not listed does nothing.
    /// </summary>
    public void CHECK_MAIL() //MAIN BRANCHING TRACK FOR MAIL SENDER.
    {
        switch(SENDER)
        {
            case NPC.NPCName.NULL:
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(0, 0, "NO MAIL TODAY.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;

            case NPC.NPCName.YANA:
                LOAD_TEXT();
                break;

            case NPC.NPCName.RILEY:
                LOAD_TEXT();
                break;

            case NPC.NPCName.GENEVIVE:
                LOAD_TEXT();
                break;

            case NPC.NPCName.SARIAH:
                LOAD_TEXT();
                break;

            case NPC.NPCName.WATER:
                LOAD_TEXT();
                break;

            case NPC.NPCName.MERCHANT:
                LOAD_TEXT();
                break;

            case NPC.NPCName.ASTRAL:
                LOAD_TEXT();
                break;

            case NPC.NPCName.BARAX:
                LOAD_TEXT();
                break;

            case NPC.NPCName.VIVIAN:
                LOAD_TEXT();
                break;

            case NPC.NPCName.NECROBUN:
                LOAD_TEXT();
                break;

            case NPC.NPCName.WILLOW:
                LOAD_TEXT();
                break;

            case NPC.NPCName.TRENTON:
                LOAD_TEXT();
                break;

            case NPC.NPCName.URSYLA:
                LOAD_TEXT();
                break;

            case NPC.NPCName.ALEXA:
                LOAD_TEXT();
                break;

            case NPC.NPCName.BLINDGAZE:
                LOAD_TEXT();
                break;

        }



    }
    /// <summary>
    /// For the current SENDER, picks the letter sprite from LETTER_SPRITES and advances the quest
    /// stage that GET_STORY_SENDER matched, so the same letter is not chosen on the next Awake.
    /// Some branches also grant an achievement or mark a COLLECTION entry. It then sets INFO, where
    /// each * marks a row break for TYPE_LETTER. Every path ends in LOAD_LETTER.
    /// </summary>
    private void LOAD_TEXT() //MAIL SENDER READ_OUT.
    {
        switch(SENDER)
        {
            case NPC.NPCName.ALEXA:
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[4] = SaveSystem.Quest.QUESTCOMPLETE;
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[14];
                INFO = "IF YOU EVER NEED*OUR HELP,*WE'LL BE WAITING.";

                break;
            // Inner switches accept the same stages GET_STORY_SENDER accepts for that quest. Where
            // an outer sprite is set first, it is a default that some stages overwrite.
            case NPC.NPCName.URSYLA:
                switch(GameMaster.GM.Save.Data.Quests[38])
                {
                    case SaveSystem.Quest.STAGE1:
                        GameMaster.GM.Save.Data.Quests[38] = SaveSystem.Quest.STAGE2;
                        LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[3];
                        INFO = "PLEASE SEE*ATTACHED BILL*FOR CLYDE'S*ARMOR CLEANING.";
                        break;
                    case SaveSystem.Quest.STAGE3:
                        GameMaster.GM.Save.Data.Quests[38] = SaveSystem.Quest.STAGE4;
                        LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[13];
                        INFO = "CAN YOU CHECK*ON VIVIAN FOR*ME? A STRANGE*LADY ASKED*WHERE TO FIND*HER.";
                        break;
                }
                break;
            case NPC.NPCName.VIVIAN:
                // Quest 3 is tested before quest 16, as in GET_STORY_SENDER, so if both are due
                // the quest 16 letter comes on a later load.
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[2];
                if (GameMaster.GM.Save.Data.Quests[3] == SaveSystem.Quest.STAGE4)
                {
                    GameMaster.GM.Save.Data.Quests[3] = SaveSystem.Quest.STAGE5;
                    INFO = "IT'S READY!*COME CHECK IT OUT.";
                }
                else if (GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE8)
                {
                    GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE9;
                    INFO = "IT'S DONE.*WHY AREN'T YOU*HERE?*HURRY UP!.";
                }
                break;
            case NPC.NPCName.WILLOW:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[1];
                if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE6)
                {
                    GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE7;
                    INFO = "TODAY IS THE DAY!*WISH ME LUCK.*COME SEE ME AFTER*AND I'LL TELL YOU*EVERYTHING.";
                }

                break;
            case NPC.NPCName.YANA:

                // Default sprite. Stages 2 and 7 replace it, and stage 9 keeps it.
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[0];

                switch(GameMaster.GM.Save.Data.Quests[25])
                {
                    case SaveSystem.Quest.STAGE2:
                        LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[12];
                        GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE3;
                        INFO = "HEY BELLE,*ARE YOU FRIENDS WITH*CLAIRE?*COULD YOU ASK HER TO*MAKE A BIRTHDAY*CAKE FOR YANA FOR*ME?";
                        break;
                    case SaveSystem.Quest.STAGE7:
                        LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[12];
                        GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE8;
                        INFO = "DEAR BELLE,*YOU ARE INVITED TO*YANA'S SURPRISE*BIRTHDAY AT*THE HEARTHINN!*DON'T TELL HER.";
                        break;
                    // Final letter of quest 25. It grants achievement 23, marks collection entry
                    // 28 and sets the quest to QUESTCOMPLETE, so no further letters come from this
                    // quest.
                    case SaveSystem.Quest.STAGE9:
                        GameMaster.GM.GrantAchievement(23);
                        GameMaster.GM.Save.Data.COLLECTION[28] = SaveSystem.COLLECTABLE.COLLECTED;
                        GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.QUESTCOMPLETE;
                        INFO = "DEAR MS. BELLE,*THANKS FOR COMING*TO MY PARTY!*HOPE YOU HAD FUN.*YOU MADE IT VERY*SPECIAL.";
                        break;
                }
                break;
            case NPC.NPCName.RILEY:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[5];

                if (GameMaster.GM.Save.Data.Quests[26] == SaveSystem.Quest.STAGE6)
                {
                    GameMaster.GM.GrantAchievement(34);
                    GameMaster.GM.Save.Data.Quests[26] = SaveSystem.Quest.QUESTCOMPLETE;
                    INFO = "HOWDY.*IT'S RILEY.*JUST GOT BACK TO*THE GRAVE.*I'LL BE IN TOUCH.*THANKS AGAIN.";
                }
                break;
            case NPC.NPCName.GENEVIVE:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[8];

                switch (GameMaster.GM.Save.Data.Quests[22])
                {
                    case SaveSystem.Quest.STAGE3:
                        GameMaster.GM.Save.Data.Quests[22] = SaveSystem.Quest.STAGE4;
                        INFO = "I'M GOING TO TRY*AND PROVE MYSELF*TO COAL.*SEE YOU SOON.";
                        break;
                    case SaveSystem.Quest.STAGE5:
                        GameMaster.GM.Save.Data.COLLECTION[24] = SaveSystem.COLLECTABLE.COLLECTED;
                        GameMaster.GM.GrantAchievement(20);
                        GameMaster.GM.Save.Data.Quests[22] = SaveSystem.Quest.QUESTCOMPLETE;
                        INFO = "COAL SAID WHAT I*DID WAS STUPID.*BUT!*WAS IMPRESSED WITH*MY RESULTS.*NOTHING ELSE*THOUGH.";
                        break;
                }

                break;
            case NPC.NPCName.SARIAH:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[4];

                if (GameMaster.GM.Save.Data.Quests[20] == SaveSystem.Quest.STAGE3)
                {
                    GameMaster.GM.Save.Data.Quests[20] = SaveSystem.Quest.STAGE4;
                    INFO = "HEY BELLE,*CLAIRE HAS FINISHED*SETTING UP AT*HEARTHINN.*SHE IS EAGER FOR*YOU TO COME SEE.";
                }
                break;
            case NPC.NPCName.WATER:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[7];

                if(GameMaster.GM.Save.Data.Quests[6] == SaveSystem.Quest.STAGE1)
                {
                    GameMaster.GM.Save.Data.Quests[6] = SaveSystem.Quest.STAGE2;
                    INFO = "YO BELLE,*BEST IDEA.*SEE ME AS SOON*AS YOU CAN.";
                }
                break;
            case NPC.NPCName.MERCHANT:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[9];

                if (GameMaster.GM.Save.Data.Quests[5] == SaveSystem.Quest.STAGE2)
                {
                    // Overrides the sprite set just above.
                    LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[3];
                    GameMaster.GM.Save.Data.Quests[5] = SaveSystem.Quest.STAGE3;
                    INFO = "THE SWORD IS*COMPLETE.*PLEASE,*COME COLLECT IT AT*YOUR EARLIEST*CONVENIENCE.";

                }
                break;
            case NPC.NPCName.ASTRAL:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[13];

                if(GameMaster.GM.Save.Data.Quests[7]==SaveSystem.Quest.STAGE8)
                {
                    GameMaster.GM.Save.Data.COLLECTION[29] = SaveSystem.COLLECTABLE.COLLECTED;
                    GameMaster.GM.GrantAchievement(28);
                    GameMaster.GM.Save.Data.Quests[7] = SaveSystem.Quest.QUESTCOMPLETE;
                    INFO = "AT LONG LAST I CAN*BEGIN MY STUDIES.*THANK YOU FOR YOUR*DONATIONS.";
                }
                break;

            case NPC.NPCName.BARAX:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[12];
               switch(GameMaster.GM.Save.Data.Quests[17])
                {
                    case SaveSystem.Quest.STAGE2:
                        GameMaster.GM.Save.Data.Quests[17] = SaveSystem.Quest.STAGE3;
                        INFO = "HEY BELLE,*I'VE BEEN THINKING*ABOUT ALL THE*ADVICE YOU*BROUGHT.*COME SEE ME AS SOON*AS YOU CAN.";
                        break;
                    case SaveSystem.Quest.STAGE4:
                        GameMaster.GM.Save.Data.Quests[17] = SaveSystem.Quest.QUESTCOMPLETE;
                        GameMaster.GM.GrantAchievement(26);
                        INFO = "I CAN'T BELIEVE IT*WORKED OUT.*I COULDN'T HAVE DONE*IT WITHOUT YOU.*THANKS BELLE.";
                        break;
                }

                break;
            case NPC.NPCName.NECROBUN:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[11];

                switch (GameMaster.GM.Save.Data.Quests[2])
                {
                    case SaveSystem.Quest.INACTIVE:
                        LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[4];
                        GameMaster.GM.Save.Data.Quests[2] = SaveSystem.Quest.STAGE1;
                        INFO = "YOUR FRIEND IS HERE*AT THE HEARTHINN.*SHE NEEDS YOU.";
                        break;
                    case SaveSystem.Quest.STAGE5:
                        GameMaster.GM.Save.Data.Quests[2] = SaveSystem.Quest.QUESTCOMPLETE;
                        INFO = "THE OLD LADY IS*SUCH A NAG.*SHE WANTS US TO*FORGIVE EACH*OTHER.*SO PRETEND I DID*IN THIS LETTER.";
                        break;
                    case SaveSystem.Quest.STAGE7:
                        LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[4];
                        GameMaster.GM.Save.Data.Quests[2] = SaveSystem.Quest.QUESTCOMPLETE;
                        INFO = "SOME KNIGHTS CAME*AND ARRESTED*BONNIE.*THEY TOOK HER TO*GREVENFEL.";
                        break;

                }

                break;
            

        }

        LOAD_LETTER();
    }
    /// <summary>
    /// Lays INFO out on the Text sprites as rows of Length slots, indexed row after row. A * jumps
    /// to the start of the next row, a space at the very start of a row is dropped, and every other
    /// character fills the next slot with the sprite from Pull_BLACK_Sprite. Example: "IT'S
    /// READY!*COME CHECK IT OUT." fills slots 0-10. The * then sets TSlot to 20 (row 1 times 20),
    /// so "COME" starts at slot 20.
    /// </summary>
    private void TYPE_LETTER()
    {
        CUR_LINE = 1;
        TSlot = 0;
        Slot = 0;

        // Clearing every renderer first keeps an earlier letter's glyphs out of slots this letter
        // does not reach.
        foreach(SpriteRenderer L in Text)
        {
            L.sprite = null;
        }

        foreach(char C in INFO)
        {
            // When a row passes Length characters with no *, Slot and CUR_LINE move to a new row,
            // and TSlot continues from where it is.
            if(Slot>Length)
            {
                Slot = 0;
                CUR_LINE++;
            }

            if(C.ToString() == "*")
            {
                Slot = 0;
                TSlot = (CUR_LINE * Length);//first spot on next line.
                CUR_LINE++;

                // Stops typing once a * moves past row Lines (11); the rest of INFO is not drawn.
                if(CUR_LINE>Lines)
                {
                    return;
                }
            }
            else
            {
                Slot++;
                if(C.ToString()==" ")
                {
                    // Slot is already incremented, so Slot 1 means the space is the first
                    // character of the row. It is undone and takes no slot.
                    if(Slot == 1)
                    {
                        Slot--;
                    }
                    else
                    {
                        // Spaces inside a row take a slot, using whatever sprite Pull_BLACK_Sprite
                        // returns for a space.
                        Text[TSlot].sprite = GameMaster.GM.UI.Pull_BLACK_Sprite(C.ToString());
                        TSlot++;
                    }
                }
                else //LETTER
                {
                    Text[TSlot].sprite = GameMaster.GM.UI.Pull_BLACK_Sprite(C.ToString());
                    TSlot++;
                }

                
            }
        }
    }

}
