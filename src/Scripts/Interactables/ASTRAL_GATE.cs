/*
 * Drives a gate object whose look and touch behaviour depend on which of five placements ORIGIN
 * names and, for most of them, on quest progress read from the save data. Awake runs once: it
 * picks animator triggers, the sprite colour, which child objects show and whether the collider is
 * on, and for the crypt placement it stores POWER. TOUCH later branches on the same ORIGIN and
 * quest values. It either plays speech through the shared Chatter list or moves the player with
 * FORCE_MOD_HELD and a scene or overworld call. ACTIVATE must run before a crypt touch can start
 * the moon cutscene, since it writes the quest stage that branch checks.
 */
using System.Collections.Generic;
using UnityEngine;

public class ASTRAL_GATE : MonoBehaviour
{
    public enum LOCATION
    {
        CRYPT,
        ASTRAL,
        COLORGRAVE,
        VIVIAN,
        VIVIAN_RETURN
    }

    public enum STATE
    {
        INACTIVE,
        ACTIVE
    }

    /// <summary>
    /// Set per instance in the Inspector; Awake and TOUCH both switch on it, so the same script
    /// serves each placement.
    /// </summary>
    public LOCATION ORIGIN;
    Animator ANIM;

    /// <summary>
    /// Read only by the crypt branch of TOUCH. It starts as INACTIVE, the enum's first value, so a
    /// crypt gate whose chosen character the inner switch does not list stays unpowered.
    /// </summary>
    private STATE POWER;

    /// <summary>
    /// Reused for every conversation this gate starts; each branch clears it first so earlier lines
    /// are not replayed.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    private void Awake()
    {
        ANIM = GetComponent<Animator>();

        // Unity applies Inspector values before Awake, so ORIGIN is already set here.
        // VIVIAN_RETURN has no case and falls to default, keeping its authored state.
        switch (ORIGIN)
        {
            case LOCATION.CRYPT:
                // The crypt reads the save's CHOSEN_CHARACTER, while the VIVIAN branch below and
                // TOUCH use PC.ACTIVE_CHARACTER.
                switch (GameMaster.GM.Save.Data.CHOSEN_CHARACTER)
                {
                    // For BELLE the gate stays dark until the MEG quest has moved past INACTIVE
                    // and LOCKED. Any later stage, including the STAGE0 written by ACTIVATE, uses
                    // PRE_ACTIVE to skip the activation animation and marks the gate powered.
                    case PlayerCharacter.CHARACTER.BELLE:
                        //Begin position inactive.
                        if (GameMaster.GM.Save.Data.Quests[(int)QuestNames.MEG] == SaveSystem.Quest.INACTIVE || GameMaster.GM.Save.Data.Quests[(int)QuestNames.MEG] == SaveSystem.Quest.LOCKED)
                        {
                            POWER = STATE.INACTIVE; //No event yet
                        }
                        else
                        {
                            ANIM.SetTrigger("PRE_ACTIVE"); //Event completed. Make it a little faster
                            POWER = STATE.ACTIVE;
                        }
                        break;
                    // BONNIE finds the crypt gate powered regardless of quest state.
                    case PlayerCharacter.CHARACTER.BONNIE:
                        ANIM.SetTrigger("PRE_ACTIVE");
                        POWER = STATE.ACTIVE;
                        break;
                }
                break;
            // The astral side is set powered, though its TOUCH branch does not read POWER.
            case LOCATION.ASTRAL:
                ANIM.SetTrigger("PRE_ACTIVE");
                POWER = STATE.ACTIVE;
                break;
            case LOCATION.COLORGRAVE:
                // Child 0 is shown only from GARDEN stage 9 onward (STAGE9, STAGE10 or complete)
                // and hidden otherwise. The collider is left on, so TOUCH still runs at earlier
                // stages and answers with speech.
                SaveSystem.Quest GGQ = GameMaster.GM.Save.Data.Quests[(int)QuestNames.GARDEN];
                switch (GGQ)
                {
                    case SaveSystem.Quest.STAGE9:
                    case SaveSystem.Quest.STAGE10:
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    default:
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;
                }
                break;
            case LOCATION.VIVIAN:
                switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
                {
                    case PlayerCharacter.CHARACTER.BELLE:
                        SaveSystem.Quest RR = GameMaster.GM.Save.Data.Quests[(int)QuestNames.ROSELLE];
                        // For BELLE the ROSELLE stage lights the gate piece by piece. STAGE1 only
                        // turns the sprite white, STAGE2 and STAGE3 add child 0, STAGE4 adds child
                        // 1, and STAGE5 through completion add child 2. Any other stage keeps the
                        // authored colour and turns the collider off; stages 1 to 4 keep it on,
                        // and TOUCH answers them with speech.
                        switch (RR)
                        {
                            case SaveSystem.Quest.STAGE1:
                                GetComponent<SpriteRenderer>().color = Color.white;
                                break;
                            case SaveSystem.Quest.STAGE2:
                                GetComponent<SpriteRenderer>().color = Color.white;
                                transform.GetChild(0).gameObject.SetActive(true);
                                break;
                            case SaveSystem.Quest.STAGE3:
                                GetComponent<SpriteRenderer>().color = Color.white;
                                transform.GetChild(0).gameObject.SetActive(true);
                                break;
                            case SaveSystem.Quest.STAGE4:
                                GetComponent<SpriteRenderer>().color = Color.white;
                                transform.GetChild(0).gameObject.SetActive(true);
                                transform.GetChild(1).gameObject.SetActive(true);
                                break;
                            case SaveSystem.Quest.STAGE5:
                                GetComponent<SpriteRenderer>().color = Color.white;
                                transform.GetChild(0).gameObject.SetActive(true);
                                transform.GetChild(1).gameObject.SetActive(true);
                                transform.GetChild(2).gameObject.SetActive(true);
                                break;
                            case SaveSystem.Quest.STAGE6:
                                GetComponent<SpriteRenderer>().color = Color.white;
                                transform.GetChild(0).gameObject.SetActive(true);
                                transform.GetChild(1).gameObject.SetActive(true);
                                transform.GetChild(2).gameObject.SetActive(true);
                                break;
                            case SaveSystem.Quest.STAGE7:
                                GetComponent<SpriteRenderer>().color = Color.white;
                                transform.GetChild(0).gameObject.SetActive(true);
                                transform.GetChild(1).gameObject.SetActive(true);
                                transform.GetChild(2).gameObject.SetActive(true);
                                break;
                            case SaveSystem.Quest.QUESTCOMPLETE:
                                GetComponent<SpriteRenderer>().color = Color.white;
                                transform.GetChild(0).gameObject.SetActive(true);
                                transform.GetChild(1).gameObject.SetActive(true);
                                transform.GetChild(2).gameObject.SetActive(true);
                                break;
                            default:
                                GetComponent<Collider2D>().enabled = false;
                                break;
                        }
                        break;
                    case PlayerCharacter.CHARACTER.BONNIE:
                        // BONNIE gets the fully lit gate only once LEVELS[24] is complete;
                        // otherwise the collider is turned off instead.
                        if (GameMaster.GM.Save.Data.LEVELS[24].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
                        {
                            GetComponent<SpriteRenderer>().color = Color.white;
                            transform.GetChild(0).gameObject.SetActive(true);
                            transform.GetChild(1).gameObject.SetActive(true);
                            transform.GetChild(2).gameObject.SetActive(true);
                        }
                        else
                        {
                            GetComponent<Collider2D>().enabled = false;
                        }
                        break;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Speaks one fixed BELLE line; TOUCH calls it when the crypt gate is unpowered.
    /// </summary>
    public void INSPECT()
    {
        Chatter.Clear();
        this.Chatter.Add(UI.CreateSpeech(0, 0, "IT DOESN'T SEEM TO HAVE ANY*POWER LEFT. . .*PLEASE,*BE OK BONNIE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Writes MEG STAGE0 so the next crypt TOUCH takes the cutscene branch. A later Awake also sees
    /// a stage past INACTIVE and LOCKED and starts the gate powered through PRE_ACTIVE.
    /// </summary>
    public void ACTIVATE()
    {
        //Event For Activation (Meg 2)
        GameMaster.GM.Save.Data.Quests[(int)QuestNames.MEG] = SaveSystem.Quest.STAGE0;
        POWER = STATE.ACTIVE;
        ANIM.SetTrigger("ACTIVATE"); //Event Time
    }

    public void TOUCH()
    {
        // COLORGRAVE and VIVIAN re-read quest state here rather than trusting what Awake saw, so
        // progress made after the scene loaded is reflected.
        switch (ORIGIN)
        {
            case LOCATION.CRYPT:
                // An unpowered crypt gate only shows the INSPECT line.
                if (POWER == STATE.ACTIVE)
                {
                    // HOLLOW is cleared on this crypt exit and set true on the astral exit below.
                    GameMaster.GM.HOLLOW = false;
                    // STAGE0 is written by ACTIVATE. Advancing to STAGE1 before starting the
                    // cutscene means every later touch takes the plain return path.
                    if (GameMaster.GM.Save.Data.Quests[(int)QuestNames.MEG] == SaveSystem.Quest.STAGE0) //Meg 2 Event
                    {
                        GameMaster.GM.FORCE_MOD_HELD(new Vector3(680f, 248f, 0f));
                        GameMaster.GM.Save.Data.Quests[(int)QuestNames.MEG] = SaveSystem.Quest.STAGE1; //Event completed
                        GameMaster.GM.MOON_CUTSCENE();
                    }
                    else
                    {
                        GameMaster.GM.FORCE_MOD_HELD(new Vector3(680f, 248f, 0f));
                        GameMaster.GM.ReturnOverworld();
                    }
                } else
                {
                    INSPECT();
                }
                
                break;
            case LOCATION.ASTRAL:
                // Unlike the crypt gate, this side ignores POWER and sends the player back with
                // HOLLOW set true.
                GameMaster.GM.HOLLOW = true;
                GameMaster.GM.FORCE_MOD_HELD(new Vector3(512f, 128f, 0f));
                GameMaster.GM.ReturnOverworld();
                break;
            case LOCATION.VIVIAN:
                switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
                {
                    case PlayerCharacter.CHARACTER.BELLE:
                        SaveSystem.Quest RR = GameMaster.GM.Save.Data.Quests[(int)QuestNames.ROSELLE];
                        // STAGE5 advances ROSELLE to STAGE6 and starts LOREBRIGHT_SCENE instead of
                        // leaving. From STAGE6 onward each touch plays the chime animation and
                        // returns to the overworld, and earlier stages get a single line of
                        // speech.
                        switch (RR)
                        {
                            case SaveSystem.Quest.STAGE5:
                                GameMaster.GM.PC.AnimTrigger("RIP_CHIME");
                                GameMaster.GM.Save.Data.Quests[(int)QuestNames.ROSELLE] = SaveSystem.Quest.STAGE6;
                                GameMaster.GM.LOREBRIGHT_SCENE(true);
                                break;
                            case SaveSystem.Quest.STAGE6:
                                GameMaster.GM.PC.AnimTrigger("RIP_CHIME");
                                GameMaster.GM.FORCE_MOD_HELD(new Vector3(-792f, 136f, 0f));
                                GameMaster.GM.ReturnOverworld();
                                break;
                            case SaveSystem.Quest.STAGE7:
                                GameMaster.GM.PC.AnimTrigger("RIP_CHIME");
                                GameMaster.GM.FORCE_MOD_HELD(new Vector3(-792f, 136f, 0f));
                                GameMaster.GM.ReturnOverworld();
                                break;
                            case SaveSystem.Quest.QUESTCOMPLETE:
                                GameMaster.GM.PC.AnimTrigger("RIP_CHIME");
                                GameMaster.GM.FORCE_MOD_HELD(new Vector3(-792f, 136f, 0f));
                                GameMaster.GM.ReturnOverworld();
                                break;
                            default:
                                Chatter.Clear();
                                this.Chatter.Add(UI.CreateSpeech(1, 0, "WHAT. . . IS THIS?", "BELLE", 8));
                                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                                break;
                        }
                        break;
                    case PlayerCharacter.CHARACTER.BONNIE:
                        // BONNIE skips the quest check here; Awake has turned the collider off
                        // unless LEVELS[24] is complete.
                        GameMaster.GM.FORCE_MOD_HELD(new Vector3(-792f, 136f, 0f));
                        GameMaster.GM.ReturnOverworld();
                        break;
                }
                break;
            case LOCATION.VIVIAN_RETURN:
                // Revives the ball before leaving, then returns to the overworld like the other
                // exits.
                GameMaster.GM.PC.Ball.REVIVE();
                GameMaster.GM.FORCE_MOD_HELD(new Vector3(288f, 80f, 0f));
                GameMaster.GM.ReturnOverworld();
                break;
            case LOCATION.COLORGRAVE:
                switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
                {
                    case PlayerCharacter.CHARACTER.BELLE:
                        SaveSystem.Quest GGQ = GameMaster.GM.Save.Data.Quests[(int)QuestNames.GARDEN];
                        // STAGE8 only warns. From STAGE9 on, the same stages for which Awake shows
                        // child 0, touching starts BONNIE_VANIA.
                        switch (GGQ)
                        {
                            case SaveSystem.Quest.STAGE8:
                                Chatter.Clear();
                                this.Chatter.Add(UI.CreateSpeech(1, 0, "I SHOULDN'T TOUCH THIS*WITHOUT TALKING TO ANYONE.", "BELLE", 8));
                                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                                break;
                            case SaveSystem.Quest.STAGE9:
                                GameMaster.GM.BONNIE_VANIA();
                                break;
                            case SaveSystem.Quest.STAGE10:
                                GameMaster.GM.BONNIE_VANIA();
                                break;
                            case SaveSystem.Quest.QUESTCOMPLETE:
                                GameMaster.GM.BONNIE_VANIA();
                                break;
                            default:
                                Chatter.Clear();
                                this.Chatter.Add(UI.CreateSpeech(1, 0, "THIS MAKES ME UNEASY. . .*WHY IS IT HERE?", "BELLE", 8));
                                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                                break;
                        }
                        break;
                    case PlayerCharacter.CHARACTER.BONNIE:
                        // BONNIE gets the same single remark at every quest stage.
                        Chatter.Clear();
                        this.Chatter.Add(UI.CreateSpeech(2, 7, "LOOKS LIKE THE NERD IS UP*TO SOMETHING.", "BONNIE", 6));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                }
                break;
            default:
                break;
        }
    }
}
