/*
 * Lets an arcade player switch curses on and off at altars whose state is kept in
 * GameMaster.GM.Save.ARCADE.CURSES. CHECK fills a speech list describing this altar's curse, picks
 * a question from the current power state and hands both to the UI, registering this object's
 * Interactable as the held interaction. TOGGLE_ACTIVATION flips a single altar between OFF and ON,
 * updating its light, sound and save slot. An ALL altar owns no light of its own: it lights every
 * entry in LIGHTS and pushes SENT_ON into each altar in SUBS.
 */
using UnityEngine;
using System.Collections.Generic;

public class CURSE_ALTAR : MonoBehaviour
{
    /// <summary>
    /// The enum values are not the save indexes. TOGGLE_ACTIVATION and SENT_ON map each curse to
    /// its own slot in ARCADE.CURSES.
    /// </summary>
    public enum CURSE 
    {
        SKULL = 0,
        CROSS = 1,
        RUST = 2,
        FAMINE = 3,
        ROOTS = 4,
        REALITY = 5,
        GREED = 6,
        WIND = 7,
        TIME = 8,
        ALL = 9
    }

    private enum ACTIVE_STATE 
    {
        OFF = 0,
        ON = 1
    }

    public CURSE ASSIGNED_CURSE;

    /// <summary>
    /// Starts OFF, the enum default. It changes only in SENT_ON and in the non-ALL paths of
    /// TOGGLE_ACTIVATION, so an ALL altar's own POWER is never changed here.
    /// </summary>
    private ACTIVE_STATE POWER;

    /// <summary>
    /// The light of a single-curse altar, read from its first child's Animator. It is left unset on
    /// an ALL altar.
    /// </summary>
    private Animator LIGHT;

    /// <summary>
    /// Altars switched on by an ALL altar. Each one must be a single-curse altar, because SENT_ON
    /// uses LIGHT.
    /// </summary>
    public List<CURSE_ALTAR> SUBS;

    /// <summary>
    /// Lights driven by an ALL altar in place of its own LIGHT.
    /// </summary>
    public List<Animator> LIGHTS;



    /// <summary>
    /// Every light starts off, whatever the save says. A non-ALL altar must have an Animator on
    /// child 0, or the lookup fails here.
    /// </summary>
    private void Awake()
    {
        if (ASSIGNED_CURSE == CURSE.ALL)
        {
            foreach (var l in LIGHTS)
            {
                l.SetBool("ON", false);
            }
        }
        else
        {
            LIGHT = transform.GetChild(0).gameObject.GetComponent<Animator>();
            LIGHT.SetBool("ON", false);
        }
    }

    /// <summary>
    /// One list reused across calls and cleared at the start of each CHECK, so only the current
    /// altar's text is sent.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Builds a single speech entry for the assigned curse, then chooses the question from POWER.
    /// An ALL altar always gets "SUFFER THE CURSE?" because its POWER stays OFF.
    /// </summary>
    public void CHECK()
    {
        Chatter.Clear();

        switch (ASSIGNED_CURSE) 
        {
            case CURSE.ALL:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "THROW CAUTION TO THE WIND*" +
                    "AND ACTIVATE ALL CURSES."));
                    break;
                }
            case CURSE.SKULL:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "BEARING THIS CURSE WILL MEAN*" +
                    "DEATH WHENEVER STRUCK.*" +
                    "HOWEVER,*" +
                    "POINTS WILL BE MULTIPLIED*" +
                    "BY 4."));
                    break;
                }
            case CURSE.CROSS:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "BEARING THIS CURSE WILL CAUSE*" +
                        "ENEMIES TO POP PROJECTILES*" +
                        "ON DEATH.*" +
                        "HOWEVER,*" +
                        "POINTS WILL BE MULTIPLIED*" +
                        "BY 2."));
                    break;
                }
            case CURSE.FAMINE:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "BEARING THIS CURSE WILL*" +
                    "DISABLE ALL POCKET FOOD.*" +
                    "HOWEVER,*" +
                    "POINTS WILL BE MULTIPLIED*" +
                    "BY 2."));
                    break;
                }
            case CURSE.ROOTS:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "BEARING THIS CURSE WILL*" +
                    "CAUSE MALICE TO OCCASIONALLY*" +
                    "STRIKE OUT AT YOU.*" +
                    "HOWEVER,*" +
                    "POINTS WILL BE MULTIPLIED*" +
                    "BY 2."));
                    break;
                }
            case CURSE.RUST:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "BEARING THIS CURSE WILL*" +
                    "DISABLE ALL ARTIFACTS.*" +
                    "HOWEVER,*" +
                    "POINTS WILL BE MULTIPLIED*" +
                    "BY 2."));
                    break;
                }
            case CURSE.GREED:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "BEARING THIS CURSE WILL*" +
                    "REMOVE ALL COINS.*" +
                    "HOWEVER,*" +
                    "POINTS WILL BE MULTIPLIED*" +
                    "BY 2."));
                    break;
                }
            case CURSE.TIME:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "BEARING THIS CURSE WILL*" +
                    "CAUSE DEATH WHEN TIME RUNS*" +
                    "OUT.*" +
                    "HOWEVER,*" +
                    "POINTS WILL BE MULTIPLIED*" +
                    "BY 4."));
                    break;
                }
            case CURSE.REALITY:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "BEARING THIS CURSE WILL*" +
                    "DISABLE ALL LIVES.*" +
                    "HOWEVER,*" +
                    "POINTS WILL BE MULTIPLIED*" +
                    "BY 5."));
                    break;
                }
            case CURSE.WIND:
                {
                    Chatter.Add(UI.CreateSpeech(0, 0, "BEARING THIS CURSE WILL*" +
                    "INCREASE THE SPEED OF*" +
                    "PROJECTILES.*" +
                    "HOWEVER,*" +
                    "POINTS WILL BE MULTIPLIED*" +
                    "BY 2."));
                    break;
                }
        }

        // The question shows the opposite of the current state: an OFF altar offers to suffer the
        // curse, an ON altar offers to reject it.
        switch (POWER)
        {
            case ACTIVE_STATE.OFF: { GameMaster.GM.UI.HELD_QUESTION = "SUFFER THE CURSE?"; break; }
            case ACTIVE_STATE.ON: { GameMaster.GM.UI.HELD_QUESTION = "REJECT THE CURSE?"; break; }
            default: break;
        }

        // The held Interactable and the queued question flag are set before InitiateChat, so they
        // are already in place when the chat starts.
        GameMaster.GM.HeldInt = GetComponent<Interactable>();
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

   

    /// <summary>
    /// Switches this altar on silently for an ALL altar. It uses the same save writes as the OFF
    /// branch of TOGGLE_ACTIVATION, and it does not check whether the altar is already ON.
    /// </summary>
    public void SENT_ON()
    {
        POWER = ACTIVE_STATE.ON;
        LIGHT.SetBool("ON", true);

        switch (ASSIGNED_CURSE)
        {
            case CURSE.SKULL:
                {
                    // Slot map: SKULL 0, CROSS 1, FAMINE 2, ROOTS 3, RUST 4, GREED 5, TIME 6,
                    // REALITY 7, WIND 8. CURSE_HOST reads the same slots.
                    GameMaster.GM.Save.ARCADE.CURSES[0] = SaveSystem.Quest.QUESTCOMPLETE;
                    break;
                }
            case CURSE.CROSS:
                {
                    GameMaster.GM.Save.ARCADE.CURSES[1] = SaveSystem.Quest.QUESTCOMPLETE;
                    break;
                }
            case CURSE.RUST:
                {
                    GameMaster.GM.Save.ARCADE.CURSES[4] = SaveSystem.Quest.QUESTCOMPLETE;
                    break;
                }
            case CURSE.FAMINE:
                {
                    GameMaster.GM.Save.ARCADE.CURSES[2] = SaveSystem.Quest.QUESTCOMPLETE;
                    break;
                }
            case CURSE.ROOTS:
                {
                    GameMaster.GM.Save.ARCADE.CURSES[3] = SaveSystem.Quest.QUESTCOMPLETE;
                    break;
                }
            case CURSE.REALITY:
                {
                    GameMaster.GM.Save.ARCADE.CURSES[7] = SaveSystem.Quest.QUESTCOMPLETE;
                    // Turning REALITY on also sets the arcade lives to zero. Turning it off later
                    // only resets the slot, so the lives stay at zero.
                    GameMaster.GM.Save.ARCADE.LIVES = 0;
                    break;
                }
            case CURSE.GREED:
                {
                    GameMaster.GM.Save.ARCADE.CURSES[5] = SaveSystem.Quest.QUESTCOMPLETE;
                    break;
                }
            case CURSE.WIND:
                {
                    GameMaster.GM.Save.ARCADE.CURSES[8] = SaveSystem.Quest.QUESTCOMPLETE;
                    break;
                }
            case CURSE.TIME:
                {
                    GameMaster.GM.Save.ARCADE.CURSES[6] = SaveSystem.Quest.QUESTCOMPLETE;
                    // Turning TIME on resets the level's TIME_TAKEN to zero.
                    GameMaster.GM.LEVEL.TIME_TAKEN = 0;
                    break;
                }
            default: break;
        }
    }

    /// <summary>
    /// For a single-curse altar, flips POWER, plays a sound, switches the light and then writes the
    /// matching save slot: QUESTCOMPLETE when switched on, INACTIVE when switched off. An ALL altar
    /// runs the same code in both branches: it lights every entry in LIGHTS, calls SENT_ON on each
    /// SUBS altar and writes no slot itself, because ALL falls to the default case.
    /// </summary>
    public void TOGGLE_ACTIVATION()
    {
        switch (POWER)
        {
            case ACTIVE_STATE.OFF:
                {
                    // An ALL altar never switches its curses off. Each sub altar receives SENT_ON
                    // and has its slot set to QUESTCOMPLETE.
                    if (ASSIGNED_CURSE == CURSE.ALL)
                    {
                        GameMaster.GM.LoadSFX(105);
                        foreach (var l in LIGHTS)
                        {

                            l.SetBool("ON", true);
                        }

                        foreach (var s in SUBS)
                        {
                            s.SENT_ON();
                        }
                    }
                    else
                    {
                        // POWER is updated before the save write below, so the next CHECK offers
                        // the opposite question.
                        POWER = ACTIVE_STATE.ON;
                        GameMaster.GM.LoadSFX(104);
                        LIGHT.SetBool("ON", true);
                    }

                    // For ALL, this switch hits the default case, because the sub altars have
                    // already written their own slots.
                    switch (ASSIGNED_CURSE)
                    {
                        case CURSE.SKULL:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[0] = SaveSystem.Quest.QUESTCOMPLETE;
                                break;
                            }
                        case CURSE.CROSS:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[1] = SaveSystem.Quest.QUESTCOMPLETE;
                                break;
                            }
                        case CURSE.RUST:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[4] = SaveSystem.Quest.QUESTCOMPLETE;
                                break;
                            }
                        case CURSE.FAMINE:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[2] = SaveSystem.Quest.QUESTCOMPLETE;
                                break;
                            }
                        case CURSE.ROOTS:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[3] = SaveSystem.Quest.QUESTCOMPLETE;
                                break;
                            }
                        case CURSE.REALITY:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[7] = SaveSystem.Quest.QUESTCOMPLETE;
                                GameMaster.GM.Save.ARCADE.LIVES = 0;
                                break;
                            }
                        case CURSE.GREED:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[5] = SaveSystem.Quest.QUESTCOMPLETE;
                                break;
                            }
                        case CURSE.WIND:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[8] = SaveSystem.Quest.QUESTCOMPLETE;
                                break;
                            }
                        case CURSE.TIME:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[6] = SaveSystem.Quest.QUESTCOMPLETE;
                                GameMaster.GM.LEVEL.TIME_TAKEN = 0;
                                break;
                            }
                        default: break;
                    }
                    break;
                }
            case ACTIVE_STATE.ON: 
                {
                    // An ALL altar takes this branch only if its POWER was set ON, and it does the
                    // same as in the OFF branch.
                    if (ASSIGNED_CURSE == CURSE.ALL)
                    {
                        GameMaster.GM.LoadSFX(105);
                        foreach (var l in LIGHTS)
                        {
                            l.SetBool("ON", true);
                        }
                        foreach (var s in SUBS)
                        {
                            s.SENT_ON();
                        }
                    }
                    else
                    {
                        // Switching off plays sound 105, the same sound the ALL altar plays.
                        POWER = ACTIVE_STATE.OFF;
                        GameMaster.GM.LoadSFX(105);
                        LIGHT.SetBool("ON", false);
                    }

                    // Switching off only writes INACTIVE. The lives and time changes made when the
                    // curse was switched on are not undone.
                    switch (ASSIGNED_CURSE)
                    {
                        case CURSE.SKULL:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[0] = SaveSystem.Quest.INACTIVE;
                                break;
                            }
                        case CURSE.CROSS:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[1] = SaveSystem.Quest.INACTIVE;
                                break;
                            }
                        case CURSE.RUST:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[4] = SaveSystem.Quest.INACTIVE;
                                break;
                            }
                        case CURSE.FAMINE:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[2] = SaveSystem.Quest.INACTIVE;
                                break;
                            }
                        case CURSE.ROOTS:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[3] = SaveSystem.Quest.INACTIVE;
                                break;
                            }
                        case CURSE.REALITY:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[7] = SaveSystem.Quest.INACTIVE;
                                break;
                            }
                        case CURSE.GREED:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[5] = SaveSystem.Quest.INACTIVE;
                                break;
                            }
                        case CURSE.WIND:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[8] = SaveSystem.Quest.INACTIVE;
                                break;
                            }
                        case CURSE.TIME:
                            {
                                GameMaster.GM.Save.ARCADE.CURSES[6] = SaveSystem.Quest.INACTIVE;
                                break;
                            }
                        default: break;
                    }
                    break; 
                }
            default: break;
        }
    }
}
