/*
 * Moves the player between paired door objects and gates some doors on save-file quest and level
 * progress. Awake reads the save data once and may rewrite TYPE, so one component can act as a
 * locked, hidden or open door depending on progress. ENTER_DOOR either hands off to another
 * component or game-wide action, or starts a two-phase fade that FixedUpdate drives. In
 * TRANSITION_IN it waits 35 ticks and teleports the player to PARTNER or to the first child, then
 * TRANSITION_OUT waits another 35 before giving control back. LOCK, UNLOCK and BLIND_UNLOCK change
 * TYPE later, and ENTER_DOOR reads the current TYPE on each call.
 */
using UnityEngine;

public class LEVEL_DOOR : MonoBehaviour {
    //--Editor Assigned Variables
    public LEVEL_DOOR PARTNER;
    //--Global Objects and Scripts

    //--Global Variables
    public TRAN_TYPE TYPE;

    //--Fetched Variables

    //--Interal Variables
    STATUS ACTION;
    /// <summary>
    /// Tick countdown used by FixedUpdate. ENTER_DOOR and the arrival step both load 35, so each
    /// half of a transition lasts 35 physics ticks.
    /// </summary>
    int FRAMES;
    Animator ANIM;

    //--Constants
    public enum TRAN_TYPE { NORMAL, WARP, TARGET_DOOR, ENEMY_DOOR, KEY_DOOR, LOCKED, PRISON_DOOR, ARCADE, BLIND_DOOR, LOCKED_BLIND, LOCKED_PRISON, KITCHEN_DOOR, KITCHEN_LOCKED, EXIT, TOWER_DOOR, COLORDOOR, CARNIVAL_GATE }
    /// <summary>
    /// ACTION starts at IDLE, the first member, so a new door can be entered at once. ENTER_DOOR
    /// only starts a transition from IDLE, so repeat calls during a fade are ignored.
    /// </summary>
    enum STATUS { IDLE, TRANSITION_OUT, TRANSITION_IN, COOLDOWN }

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        // The effective type is worked out once on load from save data. Cases with an empty body
        // keep the editor value.
        switch (TYPE)
        {
            case TRAN_TYPE.BLIND_DOOR:
                // With level 21 complete, quest 42 at LOCKED, STAGE0, STAGE1 or STAGE2 still makes
                // the door LOCKED_BLIND, and LOCKED and STAGE0 are moved to STAGE1. Any other
                // stage, such as the STAGE3 that ENTER_DOOR writes, leaves it an open BLIND_DOOR.
                if (GameMaster.GM.Save.Data.LEVELS[21].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
                {
                    switch (GameMaster.GM.Save.Data.Quests[42])
                    {
                        case SaveSystem.Quest.LOCKED:
                            TYPE = TRAN_TYPE.LOCKED_BLIND;
                            GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE1;
                            break;
                        case SaveSystem.Quest.STAGE0:
                            TYPE = TRAN_TYPE.LOCKED_BLIND;
                            GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE1;
                            break;
                        case SaveSystem.Quest.STAGE1:
                            TYPE = TRAN_TYPE.LOCKED_BLIND;
                            GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE1;
                            break;
                        case SaveSystem.Quest.STAGE2:
                            TYPE = TRAN_TYPE.LOCKED_BLIND;
                            GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE2;
                            break;
                    }
                }
                else
                {
                    // Before level 21 is complete the door is locked whatever the quest stage is.
                    TYPE = TRAN_TYPE.LOCKED_BLIND;
                    SaveSystem.LEVEL.STATE STAT = GameMaster.GM.Save.Data.LEVELS[20].COMPLETIONSTATE;
                }
                // BLIND_START runs for every outcome, after TYPE has been settled.
                GetComponent<BLIND_DOOR>().BLIND_START();
                break;
            case TRAN_TYPE.LOCKED:
                // Only the animator is set here. ENTER_DOOR does nothing for LOCKED.
                ANIM.SetTrigger("LOCKED");
                break;
            case TRAN_TYPE.KITCHEN_LOCKED:

                break;
            case TRAN_TYPE.KITCHEN_DOOR:
                // The kitchen door opens only at quest 20 STAGE4 or QUESTCOMPLETE: its sprite goes
                // transparent and it becomes a plain NORMAL door. Any other stage makes it
                // KITCHEN_LOCKED, which ENTER_DOOR routes to BLIND_DOOR.KITCHEN_LOCKED.
                switch (GameMaster.GM.Save.Data.Quests[20])
                {
                    case SaveSystem.Quest.STAGE4:
                        GetComponent<SpriteRenderer>().color = Color.clear;
                        TYPE = TRAN_TYPE.NORMAL;
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        GetComponent<SpriteRenderer>().color = Color.clear;
                        TYPE = TRAN_TYPE.NORMAL;
                        break;
                    default:
                        TYPE = TRAN_TYPE.KITCHEN_LOCKED;
                        break;
                }
                break;
            case TRAN_TYPE.PRISON_DOOR:
                // While quest 2 is still LOCKED, the door stays shut as LOCKED_PRISON. Otherwise
                // its own sprite is hidden, its second child is shown, and TYPE stays PRISON_DOOR,
                // which enters through the default transition.
                if(GameMaster.GM.Save.Data.Quests[2] == SaveSystem.Quest.LOCKED)
                {
                    TYPE = TRAN_TYPE.LOCKED_PRISON;
                }
                else
                {
                    GetComponent<SpriteRenderer>().enabled = false;
                    transform.GetChild(1).gameObject.SetActive(true);
                }
                break;
            case TRAN_TYPE.TARGET_DOOR:
                ANIM.SetTrigger("TARGET");
                break;
            case TRAN_TYPE.KEY_DOOR:
                break;
            case TRAN_TYPE.ARCADE:
                break;
            case TRAN_TYPE.ENEMY_DOOR:
                ANIM.SetTrigger("ENEMY");
                break;
            case TRAN_TYPE.LOCKED_BLIND:
                break;
            case TRAN_TYPE.EXIT:
                break;
            case TRAN_TYPE.COLORDOOR:
                break;
            case TRAN_TYPE.TOWER_DOOR:
                // The collider is toggled here rather than TYPE. With zero elites there is nothing
                // to touch, and with one or more the collider is on and the sprite is transparent.
                if (GameMaster.GM.Save.ELITE_COUNT() > 0)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    GetComponent<Collider2D>().enabled = false;
                }
                break;
            case TRAN_TYPE.CARNIVAL_GATE:

                // The gate stays active only at casino stage STAGE1, STAGE2 or QUESTCOMPLETE. Any
                // other stage deactivates the whole object.
                switch (GameMaster.GM.Save.Data.NON_NPC_QUESTS[(int)SaveSystem.NON_NPC_QUESTS.CASINO])
                {
                    case SaveSystem.Quest.STAGE1:
                        break;
                    case SaveSystem.Quest.STAGE2:
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        break;
                    default:
                        gameObject.SetActive(false);
                        break;
                }
                break;
            default:
                break;
        }
    }

    private void FixedUpdate()
    {
        switch(ACTION)
        {
            case STATUS.IDLE:

                break;
            case STATUS.TRANSITION_IN:
                FRAMES--;
                // After 35 ticks of fade-in, the counter is reloaded for the outgoing half and the
                // player is moved. WARP lands on this object's first child, and every other type
                // lands on the partner door.
                if(FRAMES <= 0)
                {
                    FRAMES = 35;
                    if (TYPE == TRAN_TYPE.WARP)
                    {
                        GameMaster.GM.PC.transform.position = transform.GetChild(0).position;
                    }
                    else
                    {
                        GameMaster.GM.PC.transform.position = PARTNER.transform.position;
                    }
                    GameMaster.GM.LoadSFX(20);
                    // The ball and player door flags and the UI fade are switched back in the same
                    // tick as the teleport.
                    GameMaster.GM.PC.Ball.DOOR_CHECK(false);
                    GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
                    GameMaster.GM.UI.DOOR_TRANSITION(false);
                    ACTION = STATUS.TRANSITION_OUT;
                }
                break;
            case STATUS.TRANSITION_OUT:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    // When fade-out ends, the partner's FRAMES is reloaded. This is skipped for
                    // WARP, which never reads PARTNER.
                    if(TYPE != TRAN_TYPE.WARP)
                    {
                        PARTNER.COOLDOWN();
                    }
                    // Undoes the LOCKED game state and the cutscene lock set by ENTER_DOOR.
                    GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
                    GameMaster.GM.PC.CutsceneLock(false);
                    ACTION = STATUS.IDLE;
                }
                break;
            case STATUS.COOLDOWN:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    ACTION = STATUS.IDLE;
                }
                break;
        }
    }

    /// <summary>
    /// Makes a LOCKED_BLIND door enterable for this instance. Awake recomputes TYPE from save data,
    /// so the door stays open on a later load only if quest 42 has moved past STAGE2, for example
    /// to the STAGE3 written on entry.
    /// </summary>
    public void BLIND_UNLOCK()
    {
        TYPE = TRAN_TYPE.BLIND_DOOR;
    }

    /// <summary>
    /// Entry point for using the door. TYPE chooses between a handoff (ending, overworld, arcade,
    /// dialogue on the blind-door component) and the shared fade transition.
    /// </summary>
    public void ENTER_DOOR()
    {
        switch(TYPE)
        {
            case TRAN_TYPE.COLORDOOR:
                GameMaster.GM.PC.CutsceneLock(true);
                GetComponent<Collider2D>().enabled = false;
                GameMaster.GM.VANIA_ENDING();
                break;
            case TRAN_TYPE.EXIT:
                GameMaster.GM.PC.CutsceneLock(true);
                GameMaster.GM.ReturnOverworld();
                break;
            case TRAN_TYPE.ARCADE:
                GameMaster.GM.PC.CutsceneLock(true);
                // Once LEVEL_ID reaches 20, the arcade run ends at the menu, and elite 3 is
                // granted if CURSE_COUNT() is 2 or more. Below 20 it loads zone LEVEL_ID + 3 at
                // the origin, so LEVEL_ID 5 loads zone 8.
                if(GameMaster.GM.Save.ARCADE.LEVEL_ID >= 20)
                {
                    if(GameMaster.GM.Save.CURSE_COUNT() >= 2)
                    {
                        GameMaster.GM.GrantElite(3);
                    }
                    GameMaster.GM.QuitToMenu();
                }
                else
                {
                    GameMaster.GM.ZoneLoad(GameMaster.GM.Save.ARCADE.LEVEL_ID + 3, Vector2.zero, GameMaster.STATE.INGAME);
                }
                break;
            case TRAN_TYPE.KITCHEN_LOCKED:
                GetComponent<BLIND_DOOR>().KITCHEN_LOCKED();
                break;
            case TRAN_TYPE.LOCKED_PRISON:
                GetComponent<BLIND_DOOR>().PRISON_LOCKED();
                break;
            case TRAN_TYPE.LOCKED_BLIND:
                // A locked blind door never transitions. Quest 42 at LOCKED, STAGE0 or STAGE1
                // gives the quest, STAGE2 gives a reminder, and any other stage does nothing.
                switch (GameMaster.GM.Save.Data.Quests[42])
                {
                    case SaveSystem.Quest.STAGE0:
                        GetComponent<BLIND_DOOR>().GET_QUEST();
                        break;
                    case SaveSystem.Quest.STAGE1:
                        GetComponent<BLIND_DOOR>().GET_QUEST();
                        break;
                    case SaveSystem.Quest.STAGE2:
                        GetComponent<BLIND_DOOR>().REMIND_QUEST();
                        break;
                    case SaveSystem.Quest.LOCKED:
                        GetComponent<BLIND_DOOR>().GET_QUEST();
                        break;
                }
                break;
            case TRAN_TYPE.BLIND_DOOR:
                // Entering an open blind door moves quest 42 to STAGE3 from any of the four
                // earlier stages. The transition start below matches the default case.
                switch (GameMaster.GM.Save.Data.Quests[42])
                {
                    case SaveSystem.Quest.STAGE0:
                        GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE3;
                        break;
                    case SaveSystem.Quest.STAGE1:
                        GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE3;
                        break;
                    case SaveSystem.Quest.STAGE2:
                        GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE3;
                        break;
                    case SaveSystem.Quest.LOCKED:
                        GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE3;
                        break;
                }
                if (ACTION == STATUS.IDLE)
                {
                    GameMaster.GM.PC.Ball.DOOR_CHECK(true);
                    GameMaster.GM.LoadSFX(19);
                    FRAMES = 35;
                    GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
                    GameMaster.GM.PC.CutsceneLock(true);
                    GameMaster.GM.UI.DOOR_TRANSITION(true);
                    ACTION = STATUS.TRANSITION_IN;
                }
                break;
            case TRAN_TYPE.LOCKED:
                
                break;
            default:
                // Types without their own case land here: NORMAL, WARP, TARGET_DOOR, ENEMY_DOOR,
                // KEY_DOOR, PRISON_DOOR, KITCHEN_DOOR, TOWER_DOOR and CARNIVAL_GATE. This branch
                // locks the game state and the player, starts the UI fade and hands the 35-tick
                // countdown to FixedUpdate.
                if (ACTION == STATUS.IDLE)
                {
                    GameMaster.GM.PC.Ball.DOOR_CHECK(true);
                    GameMaster.GM.LoadSFX(19);
                    FRAMES = 35;
                    GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
                    GameMaster.GM.PC.CutsceneLock(true);
                    GameMaster.GM.UI.DOOR_TRANSITION(true);
                    ACTION = STATUS.TRANSITION_IN;
                }
                break;
        }
    }

    /// <summary>
    /// Called on the destination door as a transition finishes. It reloads FRAMES to 10 and leaves
    /// ACTION as it is.
    /// </summary>
    public void COOLDOWN()
    {
        FRAMES = 10;
    }

    /// <summary>
    /// LOCK and UNLOCK set the animator and TYPE together. LOCKED makes ENTER_DOOR do nothing, and
    /// NORMAL gives the standard transition.
    /// </summary>
    public void LOCK()
    {
        ANIM.SetTrigger("LOCK");
        TYPE = TRAN_TYPE.LOCKED;
    }
    public void UNLOCK()
    {
        ANIM.SetTrigger("OPEN");
        TYPE = TRAN_TYPE.NORMAL;
    }
}
