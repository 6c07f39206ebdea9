/*
 * Runs a boss enemy as a tick-counted state machine driven from FixedUpdate. OVERRIDE is checked
 * first: the timed states count FRAMES down and then hand off to DECIDE, ACTION_DELAY_OVER or
 * FRAME_DELAY_OVER, which read NEXT_ACTION to chain the next step. The NULL and LOCKED states
 * instead run jump, fall and slam movement keyed on ACTION. A decision starts either a slash combo
 * or a jump whose AIR_ACTION (skull throw, scythe throw or slam) fires at the top of the arc. The
 * scythe is a separate DK_AXE object: throwing it clears ARMED, and CATCH later resumes the plan
 * stored in NEXT_ACTION, while a vault hit through OW stuns the boss and costs HP.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

/// <summary>
/// Expects an Animator, BoxCollider2D and SpriteRenderer on the same object and a DK_AXE on its
/// second child, all fetched in Awake.
/// </summary>
public class BONNIE_BOSS : MonoBehaviour
{
    // ¤ FIELD DATA ¤ -----------------------------------------------------------------------------
    // -- BEHAVIOR --
    private enum GroundState { GROUNDED, AIR, HANGTIME };

    /// <summary>
    /// Horizontal step in world units added each tick while repositioning; it is zeroed on landing,
    /// at the peak of a jump, or when MoveCheck reports a wall.
    /// </summary>
    private float XSPEED;
    /// <summary>
    /// Vertical speed. Each airborne tick moves the boss by twice this value, then lowers it by
    /// 0.11 within the range -4.5 to 6.
    /// </summary>
    private float YSPEED;
    /// <summary>
    /// Shared tick counter whose meaning depends on OVERRIDE: idle time, stun time, or the wait
    /// before ACTION_DELAY_OVER or FRAME_DELAY_OVER runs. Only the IDLE, STUNNED and two delay
    /// states count it down.
    /// </summary>
    private int FRAMES;

    /// <summary>
    /// Set by the landing checks, REPOSITION and OW. It decides whether the boss falls, whether a
    /// thrown scythe goes diagonally down or straight out, and which half of a stun runs.
    /// </summary>
    private BONNIE_BOSS.GroundState GROUND;

    public enum ACTION_SET { NULL, SKULL_THROW, SCYTHE_THROW, RECALL, SLAM, REPOSITION, SLASH }
    /// <summary>
    /// Motion carried out while OVERRIDE is NULL or LOCKED. REPOSITION flies the jump arc, RECALL
    /// holds the boss still until CATCH, and any other value falls straight down, with SLAM
    /// spawning a shockwave on landing.
    /// </summary>
    public BONNIE_BOSS.ACTION_SET ACTION;

    public enum GENERIC_SET { NULL, IDLE, LOCKED, DEAD, STUNNED, ANIMATION_DELAY, ACTION_DELAY }
    /// <summary>
    /// Top-level state read first in FixedUpdate. Any value other than the timed, stunned and dead
    /// states hands control to the ACTION switch.
    /// </summary>
    public BONNIE_BOSS.GENERIC_SET OVERRIDE;

    // -- BEHAVIOR SWITCHES --
    private ACTION_SET NEXT_ACTION;
    /// <summary>
    /// Aerial move queued for the current jump, while NEXT_ACTION above holds the step that follows
    /// the current delay or catch. During REPOSITION, AIR_ACT fires it once YSPEED drops to zero or
    /// below, and it is then cleared so it fires only once per jump.
    /// </summary>
    private ACTION_SET AIR_ACTION;

    // -- COMPONENTS --
    private BoxCollider2D COLL;
    /// <summary>
    /// Drives the ARMED, GROUNDED, PHASE2 and YSPEED parameters plus one trigger per move. Each of
    /// these is set by hand next to the matching field.
    /// </summary>
    private Animator ANIM;
    /// <summary>
    /// flipX is set together with every FACING change, with true meaning the boss faces left.
    /// </summary>
    private SpriteRenderer SPRITE_REN;

    // -- CLAMPED WALK STATS --
    public MotherBrain.DIRECTION FACING;

    /// <summary>
    /// Enemy pieces that are active only during the fight. They are disabled in Awake and on death,
    /// enabled at combat start, and RENEWed when a stun ends.
    /// </summary>
    public List<Enemy> BARRIER;

    /// <summary>
    /// Prefabs loaded from Resources in Awake: a slash wave for each side, the slam shockwave, the
    /// puff shown when a stun ends, and the skull projectile.
    /// </summary>
    private GameObject LEFT_WAVE;
    private GameObject RIGHT_WAVE;
    private GameObject SLAM_WAVE;
    private GameObject POOF;
    private GameObject SKULL;
    // -- WEAPONS --
    private DK_AXE SCYTHE;
    /// <summary>
    /// True while the boss holds the scythe. THROW_SCYTHE clears it, and CATCH or OW restore it.
    /// Most decisions branch on it, either using the scythe or recalling it first.
    /// </summary>
    private bool ARMED = true;
    /// <summary>
    /// Each vault hit costs one point. At 2 or less the PHASE2 animation and the double slash
    /// begin, and at 0 the boss dies. Starting from 7, the fifth hit enters phase two and the
    /// seventh kills.
    /// </summary>
    private int HP = 7;

    // -- BEHAVIOR DATA --
    private int DICE;
    /// <summary>
    /// Swings already made in the current combo. DECIDE resets it to 0, and SLASH raises it once in
    /// phase two, so that combo has exactly two swings.
    /// </summary>
    private int SLASHES;

    /// <summary>
    /// Enabled whenever combat starts and never disabled in this class.
    /// </summary>
    public GameObject WALL_IN;

    // ¤ INITIALIZATION ¤ -------------------------------------------------------------------------
    void Awake()
    {
        COLL = GetComponent<BoxCollider2D>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SPRITE_REN = GetComponent<SpriteRenderer>();

        SKULL = Resources.Load<GameObject>("BOSSES/SKULL_PROJECTILE");

        SLAM_WAVE = Resources.Load<GameObject>("BOSSES/SHOCKWAVE");
        POOF = Resources.Load<GameObject>("BOSSES/BONNIE_PUFF");
        RIGHT_WAVE = Resources.Load<GameObject>("BOSSES/SHOCKWAVE_RIGHT_BONNIE");
        LEFT_WAVE = Resources.Load<GameObject>("BOSSES/SHOCKWAVE_LEFT_BONNIE");

        // Takes the DK_AXE on the second child and moves it up to the boss's own parent, so it no
        // longer moves with the boss. It is then given the boss transform, and the boss starts
        // armed to match.
        DK_AXE SCYTHER = transform.GetChild(1).GetComponent<DK_AXE>();
        SCYTHE = SCYTHER;
        SCYTHE.transform.parent = transform.parent;
        SCYTHER.LOAD_SCYTHE(transform);
        ANIM.SetBool("ARMED", true);
        ARMED = true;

        // BARRIER OFF.
        foreach (Enemy BARRIER_PIECE in BARRIER) { BARRIER_PIECE.gameObject.SetActive(false); }

        // STILL ON FIRST STAGE
        if (GameMaster.GM.Save.Data.CUTSCENE[9] == SaveSystem.Quest.STAGE1)
        {
            // INTERACTABLE STATE.
            gameObject.layer = 11;
            // While CUTSCENE[9] is still at STAGE1, the boss stays on layer 11 as an interactable
            // with the barriers off, and the rest of the setup is skipped.
            gameObject.tag = "INT";
            // OVERRIDE, ACTION and GROUND keep their first enum values here, so FixedUpdate
            // reaches the falling case with GROUND GROUNDED and does nothing until AGRO sets the
            // idle timer.
            return;
        }
        // VALID BONNIE FIGHT

        // START MID CUTSCENE 
        GameMaster.GM.BGM.PlayTune(15);
        // Puts the player 104 units left of and 32 below the room origin, and the boss 104 units
        // right of and 24 below it, so the two start on opposite sides of the room.
        GameMaster.GM.PC.transform.position = GameMaster.GM.ActiveRoom.transform.position + Vector3.right * -104 + Vector3.up * -32;
        transform.position = GameMaster.GM.ActiveRoom.transform.position + Vector3.right * 104 + Vector3.up * -24;

        // START IDLE TIMER.
        FRAMES = 120;
        // The first DECIDE comes after 120 idle ticks.
        OVERRIDE = GENERIC_SET.IDLE;

        // COMBAT START
        gameObject.layer = 13;
        // Layer 13 with tag ENEMY replaces the interactable layer 11 and tag INT used before the
        // fight.
        gameObject.tag = "ENEMY";

        // BARRIER ON
        foreach (Enemy BARRIER_PIECE in BARRIER) { BARRIER_PIECE.gameObject.SetActive(true); }

        WALL_IN.SetActive(true);
    }

    //PUBLIC AGRO();
    public void AGRO()
    {
        // START IDLE TIMER.
        FRAMES = 120;
        // Repeats the combat start at the end of Awake, without the music or placement, and also
        // stores the player's HP at this moment in the level's BOSS_STARTHP.
        OVERRIDE = GENERIC_SET.IDLE;

        // PREP HP CHECK
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        

        // COMBAT START
        gameObject.layer = 13;
        gameObject.tag = "ENEMY";

        // BARRIER ON
        foreach (Enemy BARRIER_PIECE in BARRIER) { BARRIER_PIECE.gameObject.SetActive(true); }

        WALL_IN.SetActive(true);
    }

    // ¤ CORE CYCLE ¤ -----------------------------------------------------------------------------
    private void FixedUpdate()
    {
        // Only NULL and LOCKED reach the movement code in the default case. The boss therefore
        // stays frozen in place, even in mid-air, through idle and both delay states.
        switch (OVERRIDE)
        {
            // A stun has two halves. While GROUND is AIR the boss falls and loses HP only on
            // landing. Once grounded, FRAMES (72, set by OW) counts down before the boss recovers.
            case GENERIC_SET.STUNNED:
                // falling and hit while falling.
                if (GROUND == GroundState.AIR)
                {
                    // FALLING
                    transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * (YSPEED * 2));
                    // Gravity step. From the -1 that OW sets, the boss drops 2 units on the first
                    // tick, then sinks faster each tick until the clamp caps it at 9 units per
                    // tick.
                    YSPEED = Mathf.Clamp(YSPEED - .11f, -4.5f, 6f);
                    // GROUND COL.
                    if (MotherBrain.MB.GROUND_CHECK(32, transform) && YSPEED <= 0) {
                        // GROUNDING
                        ANIM.SetBool("GROUNDED", true);
                        // GROUND becomes GROUNDED while OVERRIDE stays STUNNED, so the following
                        // ticks take the grounded half and spend the stun timer.
                        GROUND = GroundState.GROUNDED;
                        // DRAINING HP.
                        HP--;
                        //CHECK DEATH
                        if (HP <= 0)
                        {
                            // Death after landing from an airborne hit. The scythe object is
                            // turned off before the mode checks.
                            MotherBrain.MB.PLAY_ENEMY_SFX(101);
                            // DISABLE SCYTHE IF LIVES
                            SCYTHE.gameObject.SetActive(false);
                            OVERRIDE = GENERIC_SET.DEAD;

                            // CHECK GAMEMODE
                            if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                            {
                                // Arcade mode ends the fight through ARCADE_FINALE with the
                                // collider off, skipping both story branches.
                                ACTION = ACTION_SET.NULL;
                                // UNHAZARD
                                foreach (Enemy BARRIER_PIECE in BARRIER) { BARRIER_PIECE.gameObject.SetActive(false); }
                                ANIM.SetTrigger("DIE");
                                COLL.enabled = false;
                                GameMaster.GM.ARCADE_FINALE();
                                return;
                            }

                            // CASE_1: PLAYER IS SONIC
                            if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                            {
                                // INTERACTABLE STATE.
                                gameObject.layer = 11;
                                // With BELLE as the active character, the body becomes an
                                // interactable with its collider kept on, and BONNIE.BEATEN takes
                                // over.
                                gameObject.tag = "INT";

                                COLL.enabled = true;
                                // UNHAZARD
                                foreach (Enemy BARRIER_PIECE in BARRIER) { BARRIER_PIECE.gameObject.SetActive(false); }
                                ANIM.SetTrigger("DIE");

                                // END BOSS, ENDCARD 1.
                                ACTION = ACTION_SET.NULL;
                                GetComponent<BONNIE>().BEATEN();
                                break;
                            }
                            // CASE2: PLAYER NOT SONIC
                            else
                            {
                                // For any other character the collider goes off, and GameMaster's
                                // BONNIE2_CUTSCENE is given this boss.
                                COLL.enabled = false;
                                // UNHAZARD
                                foreach (Enemy BARRIER_PIECE in BARRIER) { BARRIER_PIECE.gameObject.SetActive(false); }
                                ANIM.SetTrigger("DIE");
                                ACTION = ACTION_SET.NULL;

                                GameMaster.GM.BONNIE2_CUTSCENE(false, this);
                            }
                        }
                        // NOT DEAD
                        else
                        {
                            // CHECK FINAL PHASE START
                            if (HP <= 2) { ANIM.SetBool("PHASE2", true); }
                            // The boss survived the hit. PHASE2 is switched on once HP is 2 or
                            // less.
                            break;
                        }
                    }
                    // IN AIR
                    else { break; }
                }
                // ON GROUND WHILE STUNNED.
                else {
                    // STUN TIMER OVER
                    FRAMES--;
                    // When the stun ends, barrier pieces are RENEWed, a puff spawns, and a 30-tick
                    // idle leads to DECIDE. ACTION is cleared so an interrupted move is not
                    // resumed.
                    if (FRAMES <= 0)
                    {
                        // ENABLE BARRIERS AGAIN
                        foreach (Enemy BARRIER_PIECE in BARRIER)
                        {
                            BARRIER_PIECE.RENEW();
                        }
                        MotherBrain.MB.PLAY_ENEMY_SFX(65);
                        Instantiate(POOF, transform.position, transform.rotation);
                        FRAMES = 30;
                        OVERRIDE = GENERIC_SET.IDLE;
                        ACTION = ACTION_SET.NULL;

                    }
                    // STILL STUNNED.
                    else { break; }
                }
                break;
            // ACTION DELAY OVER, TIIIIIME. M I N U E T  7
            case GENERIC_SET.ACTION_DELAY:
                // Both delay states time the same way but route to different handlers, so the same
                // NEXT_ACTION can lead to different moves depending on which delay was set.
                FRAMES--;
                if(FRAMES <= 0)
                {
                    ACTION_DELAY_OVER();
                }
                break;
            // ANIMATION DELAY OVER
            case GENERIC_SET.ANIMATION_DELAY:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    FRAME_DELAY_OVER();
                }
                break;
            // IDLING
            case GENERIC_SET.IDLE:
                // IDLE FRAMES DONE
                FRAMES--;
                // FRAMES is at or below zero when DECIDE runs. Every path through DECIDE sets a
                // new OVERRIDE, which keeps it from running again on the next tick.
                if (FRAMES <= 0)
                {
                    // MAKE A DECISION BLUE STEEL
                    DECIDE();
                }
                // IDLING
                else { break; }
                break;
            // DEAD
            case GENERIC_SET.DEAD:
                break;

            // Reached with OVERRIDE NULL or LOCKED. ACTION then decides whether the boss waits,
            // flies a jump arc or falls.
            default:
                switch (ACTION)
                {
                    // RECALLING, WAIT FOR THE CATCH.
                    case ACTION_SET.RECALL:
                        // Nothing moves here, so a boss that recalled in mid-air hangs there until
                        // CATCH is called.
                        break;
                    // REPOSITIONING.
                    case ACTION_SET.REPOSITION:
                        // POSITION
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * (YSPEED * 2));
                        YSPEED = Mathf.Clamp(YSPEED - .11f, -4.5f, 6f);
                        ANIM.SetFloat("YSPEED", YSPEED);

                        // GROUND COL.
                        if (MotherBrain.MB.GROUND_CHECK(32, transform) && YSPEED <= 0)
                        {
                            // Landing from a reposition leads to a 25-tick idle and a turn toward
                            // the room centre.
                            ANIM.SetBool("GROUNDED", true);
                            XSPEED = 0;
                            YSPEED = 0;

                            GROUND = GroundState.GROUNDED;
                            // WAIT 25 FRAMES ON LANDING BEFORE ACTING
                            FRAMES = 25;
                            OVERRIDE = GENERIC_SET.IDLE;
                            UPDATE_FACING();
                        }
                        // MOVE
                        if (MotherBrain.MB.MoveCheck(transform.position, FACING, false, Mathf.RoundToInt(XSPEED)))
                        {
                            transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * XSPEED);
                        }
                        // WALL
                        else { XSPEED = 0; }

                        // CHECK IF LANDED TO DEPLOY AIR ACTION
                        if (AIR_ACTION == ACTION_SET.NULL) { break; }
                        // Fires the queued air move once the arc peaks. From YSPEED 2.75, losing
                        // 0.11 per tick, that is about 25 ticks after take-off, or roughly 50
                        // units sideways at 2 per tick. XSPEED is zeroed so the rest of the
                        // descent is vertical, and AIR_ACT reads AIR_ACTION before it is cleared.
                        if (YSPEED <= 0)
                        {
                            switch (AIR_ACTION)
                            {
                                case ACTION_SET.SKULL_THROW:
                                    XSPEED = 0;
                                    AIR_ACT();
                                    AIR_ACTION = ACTION_SET.NULL;
                                    break;
                                case ACTION_SET.SCYTHE_THROW:
                                    XSPEED = 0;
                                    AIR_ACT();
                                    AIR_ACTION = ACTION_SET.NULL;
                                    break;
                                case ACTION_SET.SLAM:
                                    XSPEED = 0;
                                    AIR_ACT();
                                    AIR_ACTION = ACTION_SET.NULL;
                                    break;
                                default:
                                    AIR_ACTION = ACTION_SET.NULL;
                                    break;
                            }
                        }
                        break;
                    // FALLING.
                    default:
                        // Plain fall, used by SLAM and by any ACTION without its own case. It
                        // moves the boss only while GROUND is AIR.
                        if (GROUND == GroundState.AIR)
                        {
                            // FALLING
                            transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * (YSPEED * 2));
                            YSPEED = Mathf.Clamp(YSPEED - .11f, -4.5f, 6f);
                            ANIM.SetFloat("YSPEED", YSPEED);
                            // GROUND COL.
                            if (MotherBrain.MB.GROUND_CHECK(32, transform) && YSPEED <= 0)
                            {
                                ANIM.SetBool("GROUNDED", true);
                                XSPEED = 0;
                                YSPEED = 0;

                                GROUND = GroundState.GROUNDED;
                                // WAIT 25 FRAMES ON LANDING BEFORE ACTING
                                FRAMES = 25;
                                // NOW WE SLAM
                                if (ACTION == ACTION_SET.SLAM)
                                {
                                    // On a slam landing the scythe is shown again and a shockwave
                                    // spawns 8 units above the boss. After 60 ticks,
                                    // ACTION_DELAY_OVER finds NEXT_ACTION still at SLAM and calls
                                    // DECIDE.
                                    MotherBrain.MB.PLAY_ENEMY_SFX(69);
                                    SCYTHE.HIDE(false);
                                    // SLAM
                                    Instantiate(SLAM_WAVE, transform.position + new Vector3(0, 8, 0), transform.rotation);
                                    FRAMES = 60;
                                    OVERRIDE = GENERIC_SET.ACTION_DELAY;
                                    ACTION = ACTION_SET.NULL;
                                    break;
                                }
                                // Any other landing only turns the boss toward the room centre;
                                // OVERRIDE keeps its current value.
                                UPDATE_FACING();


                            }
                        }
                        break;
                }
                break;
        }
    }

    // ¤ LOCAL DECISION MAKERS ¤ ------------------------------------------------------------------
    private void DECIDE()
    {
        // DICE runs from 0 to 99, so values 75 to 99 (a 25% chance) start a slash combo when
        // armed. Every other case goes to PRE_JUMP_DECIDE, which rolls again.
        DICE = Random.Range(0, 100);

        if (DICE >= 75 && ARMED)
        {
            // CATCH THE FUCKER
            if (ARMED)
            {
                SLASHES = 0;
                PRE_SLASH();
                return;
            }
            else
            {
                ANIM.SetBool("GROUNDED", true);
                ANIM.SetTrigger("RECALL");
                OVERRIDE = GENERIC_SET.NULL;
                ACTION = ACTION_SET.RECALL;
                NEXT_ACTION = ACTION_SET.SLASH;
                SCYTHE.RECALL();
            }
            return;
        }


        PRE_JUMP_DECIDE();
    }

    /// <summary>
    /// A second roll picks the jump. 75-99 gives a slam (unarmed) or a scythe jump (armed). 50-74
    /// gives a scythe jump, or a recall that leads to one. 25-49 gives a plain jump. 0-24 gives a
    /// skull leap, or a recall that leads to one. Each jump waits in ANIMATION_DELAY until
    /// FRAME_DELAY_OVER calls REPOSITION to launch it.
    /// </summary>
    private void PRE_JUMP_DECIDE()
    {
        // PURE JUMP
        ANIM.SetBool("GROUNDED", false);
        // The animator is switched to the airborne pose before the roll. The recall branches below
        // set GROUNDED back to true.
        ANIM.SetFloat("YSPEED", 2.5f);
        DICE = Random.Range(0, 100);
        YSPEED = 2.75f;


        if (DICE >= 75)
        {
            // SLAM OR SCYTHE JUMP
            if (ARMED == false)
            {
                // SLAM
                NEXT_ACTION = ACTION_SET.REPOSITION;
                // The boss is unarmed, so at the peak AIR_ACT recalls the scythe instead, and the
                // slam follows from CATCH.
                AIR_ACTION = ACTION_SET.SLAM;
                FRAMES = 6;
                OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                ANIM.SetTrigger("JUMP");
            }
            else
            {
                // SCYTHE JUMP
                MotherBrain.MB.PLAY_ENEMY_SFX(68);
                NEXT_ACTION = ACTION_SET.REPOSITION;
                AIR_ACTION = ACTION_SET.SCYTHE_THROW;
                FRAMES = 6;
                OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                ANIM.SetTrigger("SCYTHE_JUMP");

            }
        }
        // SCYTHE JUMP OR RECALL
        else if (DICE >= 50)
        {
            // CHECK IF WE CAN JUMP OR RECALL
            if (ARMED == true)
            {
                // SCYTHE JUMP
                MotherBrain.MB.PLAY_ENEMY_SFX(68);
                NEXT_ACTION = ACTION_SET.REPOSITION;
                AIR_ACTION = ACTION_SET.SCYTHE_THROW;
                FRAMES = 6;
                OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                ANIM.SetTrigger("SCYTHE_JUMP");


            }
            else
            {
                ANIM.SetBool("GROUNDED", true);
                ANIM.SetTrigger("RECALL");
                // Recalls instead of jumping: OVERRIDE NULL with ACTION RECALL holds the boss
                // still, and NEXT_ACTION tells CATCH to follow with a scythe jump.
                OVERRIDE = GENERIC_SET.NULL;
                ACTION = ACTION_SET.RECALL;
                NEXT_ACTION = ACTION_SET.SCYTHE_THROW;
                SCYTHE.RECALL();

            }
        }
        // PURE JUMP
        else if (DICE >= 25)
        {
            YSPEED = 2.75f;
            NEXT_ACTION = ACTION_SET.REPOSITION;
            AIR_ACTION = ACTION_SET.NULL;
            FRAMES = 6;
            OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
            ANIM.SetTrigger("JUMP");
        }
        // SKULL LEAP
        else
        {
            if (ARMED == true)
            {
                // SKULL LEAP
                NEXT_ACTION = ACTION_SET.REPOSITION;
                AIR_ACTION = ACTION_SET.SKULL_THROW;
                // A skull leap waits 48 ticks rather than 6 before launch. Resetting SKULL_THROW
                // clears any pending trigger, so the throw pose plays when THROW_SKULLS sets it.
                FRAMES = 48;
                OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                ANIM.SetTrigger("SKULL_LEAP");
                ANIM.ResetTrigger("SKULL_THROW");
            }
            else
            {
                ANIM.SetBool("GROUNDED", true);
                ANIM.SetTrigger("RECALL");
                OVERRIDE = GENERIC_SET.NULL;
                ACTION = ACTION_SET.RECALL;
                // CATCH responds to SKULL_THROW by starting the skull leap.
                NEXT_ACTION = ACTION_SET.SKULL_THROW;
                SCYTHE.RECALL();
            }
        }
    }

    /// <summary>
    /// Winds up a swing: 30 ticks of ANIMATION_DELAY, then FRAME_DELAY_OVER calls SLASH. The SLASHB
    /// trigger and its sound are used only for the second swing of a phase-two combo.
    /// </summary>
    private void PRE_SLASH()
    {
        // SECOND SLASH
        if (HP <= 2 && SLASHES >= 1)
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(71);
            FRAMES = 30;
            ANIM.SetTrigger("SLASHB");
        }
        // FIRST SLASH.
        else
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(70);
            FRAMES = 30;
            ANIM.SetTrigger("SLASH");
        }
        OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
        NEXT_ACTION = ACTION_SET.SLASH;
    }

    /// <summary>
    /// Swings toward the player rather than the room centre, spawning a wave 8 units to that side
    /// and 8 down. At HP 2 the sequence runs: PRE_SLASH, 30 ticks, SLASH (SLASHES goes from 0 to
    /// 1), 12 ticks, PRE_SLASH with SLASHB, 30 ticks, SLASH, then 120 ticks and a jump away.
    /// </summary>
    private void SLASH()
    {
        
        // UPDATE FACING 
        if (GameMaster.GM.PC.transform.position.x > transform.position.x)
        {
            // When the player and boss share the same x, the boss faces left.
            FACING = MotherBrain.DIRECTION.RIGHT;
            SPRITE_REN.flipX = false;
        }
        else
        {
            FACING = MotherBrain.DIRECTION.LEFT;
            SPRITE_REN.flipX = true;
        }

        MotherBrain.MB.PLAY_ENEMY_SFX(59);
        if(FACING == MotherBrain.DIRECTION.LEFT)
        {
            // LEFT SLASH
            Instantiate(LEFT_WAVE, transform.position + new Vector3(-8, -8, 0), transform.rotation);
        }
        else
        {
            // RIGHT SLASH
            Instantiate(RIGHT_WAVE, transform.position + new Vector3(8, -8, 0), transform.rotation);
        }

        // DOUBLE SLASH?
        if (HP <= 2 && SLASHES <= 0)
        {
            SLASHES++;
            NEXT_ACTION = ACTION_SET.SLASH;
            FRAMES = 12;
            OVERRIDE = GENERIC_SET.ACTION_DELAY;
        }
        // REPOSITION.
        else
        {
            // 120 FRAMES BEFORE MOVING
            FRAMES = 120;
            OVERRIDE = GENERIC_SET.ACTION_DELAY;
            NEXT_ACTION = ACTION_SET.REPOSITION;
        }
    }
        

    /// <summary>
    /// Launches the jump arc that the REPOSITION case in FixedUpdate then flies. A passing ground
    /// check first snaps the boss to grounded with zero speed. If the boss is still airborne, it
    /// keeps its speeds and only switches ACTION to REPOSITION, which lets it fall; this is how it
    /// comes down after a mid-air throw.
    /// </summary>
    private void REPOSITION()
    {
        // FIX WEIRD REPEATED NONGROUNDED REPO.
        if (MotherBrain.MB.GROUND_CHECK(32, transform)) {
        XSPEED = 0;
        YSPEED = 0;
        GROUND = GroundState.GROUNDED;
        OVERRIDE = GENERIC_SET.NULL;
        }
        // ACTUAL TP LOGIC.
        if (GROUND == GroundState.AIR) {
            OVERRIDE = GENERIC_SET.NULL;
            ANIM.SetBool("GROUNDED", false);
            GROUND = GroundState.AIR;
            ACTION = ACTION_SET.REPOSITION;
        }
        else
        {
            // MOVING LEFT
            if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
            {
                FACING = MotherBrain.DIRECTION.LEFT;
                SPRITE_REN.flipX = true;
                XSPEED = -2f;
            }
            // CENTERED
            else if (transform.position.x == GameMaster.GM.ActiveRoom.transform.position.x)
            {
                // 50% CHANCE TO GO EACH WAY
                if (Random.Range(0, 100) >= 50)
                {
                    FACING = MotherBrain.DIRECTION.LEFT;
                    SPRITE_REN.flipX = true;
                    XSPEED = -2f;
                }
                else
                {
                    FACING = MotherBrain.DIRECTION.RIGHT;
                    SPRITE_REN.flipX = false;
                    XSPEED = 2f;
                }

            }
            // RIGHTWARD
            else
            {
                FACING = MotherBrain.DIRECTION.RIGHT;
                SPRITE_REN.flipX = false;
                XSPEED = 2f;
            }


            ANIM.SetFloat("YSPEED", 2.5f);
            // Uses the same take-off speed as every other jump, so each arc peaks after about 25
            // ticks.
            YSPEED = 2.75f;
            ANIM.SetBool("GROUNDED", false);
            OVERRIDE = GENERIC_SET.NULL;
            GROUND = GroundState.AIR;
            ACTION = ACTION_SET.REPOSITION;
        }
    }

    /// <summary>
    /// Settles an ACTION_DELAY by reading NEXT_ACTION. SLASH winds up the next swing, REPOSITION
    /// plays the jump pose and launches after 6 ticks, SLAM and NULL start a new decision, and
    /// SCYTHE_THROW throws at once. SKULL_THROW and RECALL change nothing, so with FRAMES at or
    /// below zero this runs again each tick until NEXT_ACTION changes.
    /// </summary>
    private void ACTION_DELAY_OVER()
    {
        switch (NEXT_ACTION)
        {
            case ACTION_SET.SLASH:
                // OVERRIDE is cleared before PRE_SLASH, which then sets ANIMATION_DELAY itself.
                OVERRIDE = GENERIC_SET.NULL;
                PRE_SLASH();
                break;

            case ACTION_SET.REPOSITION:
                ANIM.SetFloat("YSPEED", 2.5f);
                YSPEED = 2.75f;
                ANIM.SetBool("GROUNDED", false);
                NEXT_ACTION = ACTION_SET.REPOSITION;
                AIR_ACTION = ACTION_SET.NULL;
                FRAMES = 6;
                OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                ANIM.SetTrigger("JUMP");
                break;
            case ACTION_SET.SLAM:
                DECIDE();
                break;
            case ACTION_SET.SCYTHE_THROW:
                // Reached after CATCH in mid-air. The scythe goes diagonally down, and a 24-tick
                // delay leads back into REPOSITION.
                THROW_SCYTHE();
                ANIM.SetTrigger("SCYTHE_THROW");
                break;
            case ACTION_SET.SKULL_THROW:
            case ACTION_SET.RECALL:
                break;
            case ACTION_SET.NULL:
                DECIDE();
                break;

        }
    }
    // PERFORMING ACTION NOW.
    private void FRAME_DELAY_OVER()
    {

        // Runs the move an ANIMATION_DELAY was building up to. For RECALL it plays the throw pose
        // and waits another 24 ticks before THROW_SCYTHE. NULL and SKULL_THROW have no case here,
        // so the delay state remains and this repeats each tick.
        switch (NEXT_ACTION)
        {
            case ACTION_SET.REPOSITION:
                REPOSITION();
                break;
            case ACTION_SET.RECALL:
                NEXT_ACTION = ACTION_SET.SCYTHE_THROW;
                FRAMES = 24;
                ANIM.SetTrigger("SCYTHE_THROW");
                OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                break;
            case ACTION_SET.SCYTHE_THROW:
                THROW_SCYTHE();
                break;
            case ACTION_SET.SLAM:
                SLAM();
                break;
            case ACTION_SET.SLASH:
                SLASH();
                break;

        }
    }

    // ¤ AIR TIME ACTIONS ¤ -----------------------------------------------------------------------
    private void AIR_ACT()
    {
        // Fires once at the peak of a jump. Armed, a scythe or slam jump plays its pose for 12
        // ticks before FRAME_DELAY_OVER runs THROW_SCYTHE or SLAM. Unarmed, either becomes a
        // mid-air recall with NEXT_ACTION SLAM, so the boss slams after CATCH. OVERRIDE is still
        // NULL here, so ACTION RECALL holds the boss in the air.
        switch (AIR_ACTION)
        {
            case ACTION_SET.SKULL_THROW:
                THROW_SKULLS();
                break;
            case ACTION_SET.SCYTHE_THROW:
                {
                    // 12 FRAMES FOR BUMP TO CATCH
                    if (ARMED == true)
                    {
                        FRAMES = 12;
                        ANIM.SetTrigger("SCYTHE_THROW");
                        NEXT_ACTION = ACTION_SET.SCYTHE_THROW;
                        OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                    }
                    // NO SCYTHE, CATCH.
                    else
                    {
                        ANIM.SetTrigger("RECALL");
                        ACTION = ACTION_SET.RECALL;
                        NEXT_ACTION = ACTION_SET.SLAM;
                        SCYTHE.RECALL();
                    }
                }
                break;
            case ACTION_SET.SLAM:
                {
                    // 12 FRAMES FOR BUMP TO CATCH
                    if (ARMED == true)
                    {
                        FRAMES = 12;
                        ANIM.SetTrigger("SLAM");
                        NEXT_ACTION = ACTION_SET.SLAM;
                        OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                    }
                    // NO SCYTHE, CATCH.
                    else
                    {
                        ANIM.SetTrigger("RECALL");
                        ACTION = ACTION_SET.RECALL;
                        NEXT_ACTION = ACTION_SET.SLAM;
                        SCYTHE.RECALL();
                    }
                }
                break;
            default:
                AIR_ACTION = ACTION_SET.NULL;
                break;
        }
    }
    /// <summary>
    /// Releases the scythe. In the air it goes diagonally down on the facing side, and after 24
    /// ticks REPOSITION lets the boss fall. On the ground it goes straight out and the boss idles
    /// for 120 ticks, overwriting the 24 set first.
    /// </summary>
    private void THROW_SCYTHE()
    {
        // The field and the animator flag are cleared together, so later decisions recall the
        // scythe before any move that needs it.
        ANIM.SetBool("ARMED", false);
        ARMED = false;

        FRAMES = 24;
        if(GROUND == GroundState.AIR)
        {
            if(FACING == MotherBrain.DIRECTION.RIGHT)
            {
                SCYTHE.THROW(MotherBrain.DIRECTION.DOWNRIGHT, transform);
            }
            else
            {
                SCYTHE.THROW(MotherBrain.DIRECTION.DOWNLEFT, transform);
            }

            AIR_ACTION = ACTION_SET.NULL;
            OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
            NEXT_ACTION = ACTION_SET.REPOSITION;
        }
        else
        {
            if (FACING == MotherBrain.DIRECTION.RIGHT)
            {
                SCYTHE.THROW(MotherBrain.DIRECTION.RIGHT, transform);
            }
            else
            {
                SCYTHE.THROW(MotherBrain.DIRECTION.LEFT, transform);
            }
            FRAMES = 120;
            AIR_ACTION = ACTION_SET.NULL;
            OVERRIDE = GENERIC_SET.IDLE;
        }
        


    }

    /// <summary>
    /// Spawns two skulls, both fired diagonally down on the facing side: one 24 units ahead at body
    /// height, the other 16 units behind and 32 lower. A 24-tick ANIMATION_DELAY then leads to
    /// REPOSITION, which resumes the fall because the boss is still airborne.
    /// </summary>
    private void THROW_SKULLS()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(57);
        ANIM.SetTrigger("SKULL_THROW");
        if (FACING == MotherBrain.DIRECTION.LEFT)
        {
            // 2 LEFT SKULLS
            Instantiate(SKULL, transform.position + new Vector3(-24, 0, 0), transform.rotation).GetComponent<Projectile>().Fire(MotherBrain.DIRECTION.DOWNLEFT);
            Instantiate(SKULL, transform.position + new Vector3(16, -32, 0), transform.rotation).GetComponent<Projectile>().Fire(MotherBrain.DIRECTION.DOWNLEFT);
        }
        else
        {
            // 2 RIGTH SKULLS
            Instantiate(SKULL, transform.position + new Vector3(24, 0, 0), transform.rotation).GetComponent<Projectile>().Fire(MotherBrain.DIRECTION.DOWNRIGHT);
            Instantiate(SKULL, transform.position + new Vector3(-16, -32, 0), transform.rotation).GetComponent<Projectile>().Fire(MotherBrain.DIRECTION.DOWNRIGHT);
        }

        FRAMES = 24;
        OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
        NEXT_ACTION = ACTION_SET.REPOSITION;
    }

    /// <summary>
    /// Starts the dive: the scythe is hidden, and ACTION SLAM with OVERRIDE NULL sends FixedUpdate
    /// to the plain falling case while GROUND is AIR. YSPEED -5 moves the boss 10 units on the
    /// first tick, then the clamp holds it at -4.5, or 9 units per tick, until landing.
    /// </summary>
    private void SLAM()
    {
        SCYTHE.HIDE(true);

        AIR_ACTION = ACTION_SET.NULL;
        OVERRIDE = GENERIC_SET.NULL;
        ACTION = ACTION_SET.SLAM;
        YSPEED = -5;
    }

    // ¤ OUTSIDE INTRODUCTION ¤ -------------------------------------------------------------------
    public void CATCH()
    {
        // Re-arms the boss, then continues the plan saved in NEXT_ACTION: a slash, a scythe jump
        // from the ground, a throw after 12 ticks in the air, a slam after 12 ticks, or a skull
        // leap. For any other NEXT_ACTION it only re-arms and leaves the state unchanged.
        ARMED = true;
        ANIM.SetBool("ARMED", true);

        // THROW BACK TO WHATEVER YOU SPECIFIED.
        switch (NEXT_ACTION)
        {
            case ACTION_SET.SLASH:
                FRAMES = 12;
                ANIM.SetTrigger("CATCH");
                NEXT_ACTION = ACTION_SET.SLASH;
                OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                break;
            case ACTION_SET.SCYTHE_THROW:
                MotherBrain.MB.PLAY_ENEMY_SFX(68);
                // GOOD TO GO
                if (GROUND == GroundState.GROUNDED)
                {
                    NEXT_ACTION = ACTION_SET.REPOSITION;
                    AIR_ACTION = ACTION_SET.SCYTHE_THROW;
                    FRAMES = 6;
                    OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                    ANIM.SetTrigger("SCYTHE_JUMP");
                }
                // 12 FRAMES FOR BUMP TO THROW
                else
                {
                    // In the air the boss waits 12 ticks of ACTION_DELAY, and ACTION_DELAY_OVER
                    // then throws.
                    FRAMES = 12;
                    ANIM.SetTrigger("CATCH");
                    NEXT_ACTION = ACTION_SET.SCYTHE_THROW;
                    OVERRIDE = GENERIC_SET.ACTION_DELAY;
                }
                break;
            case ACTION_SET.SLAM:
                MotherBrain.MB.PLAY_ENEMY_SFX(67);
                // The slam always starts from the airborne pose, and SLAM runs after 12 ticks.
                ANIM.SetBool("GROUNDED", false);
                FRAMES = 12;
                ANIM.SetTrigger("SLAM");
                NEXT_ACTION = ACTION_SET.SLAM;
                OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                break;
            case ACTION_SET.SKULL_THROW:
                NEXT_ACTION = ACTION_SET.REPOSITION;
                AIR_ACTION = ACTION_SET.SKULL_THROW;
                FRAMES = 48;
                OVERRIDE = GENERIC_SET.ANIMATION_DELAY;
                ANIM.SetTrigger("SKULL_LEAP");
                ANIM.ResetTrigger("SKULL_THROW");
                break;

        }
    }
    // ¤ COMBAT COMPONENTS ¤ ----------------------------------------------------------------------
    public void VaultHit() { OW(); }
    /// <summary>
    /// Slide kicks and ball hits have no effect; only VaultHit reaches OW.
    /// </summary>
    public void SLIDE_KICK() { }
    public void BALL_HIT() { }

    /// <summary>
    /// Handles a vault hit. While stunned or dead the hit is ignored, so further hits do nothing
    /// until the stun ends. Otherwise the scythe is returned, the boss is re-armed, any current or
    /// planned move is dropped, and a 72-tick stun starts. On the ground HP is taken here; in the
    /// air it is taken on landing in FixedUpdate.
    /// </summary>
    private void OW()
    {
        switch (OVERRIDE)
        {
            case GENERIC_SET.STUNNED:
                break;
            case GENERIC_SET.DEAD:
                break;

            default:
                // DISABLE SCYTHE DESPITE STATUS
                MotherBrain.MB.PLAY_ENEMY_SFX(100);
                SCYTHE.RETURN();
                // FORCE CATCH IF NEEDED
                ANIM.SetBool("ARMED", true);
                ARMED = true;
                ACTION = ACTION_SET.NULL;
                NEXT_ACTION = ACTION_SET.NULL;

                // IS BONNIE IN THE AIR?
                if (MotherBrain.MB.GROUND_CHECK(32, transform)) {
                    ANIM.SetBool("GROUNDED", true);
                    GROUND = GroundState.GROUNDED;
                }
                else
                {
                    ANIM.SetBool("GROUNDED", false);
                    GROUND = GroundState.AIR;
                }

                // AIRBORNE BONNIE
                if (GROUND == GroundState.AIR)
                {
                    ANIM.SetTrigger("OW");
                    // The stunned fall starts at -1, and the 72 stun ticks are only counted after
                    // landing.
                    YSPEED = -1;
                    FRAMES = 72;
                    OVERRIDE = GENERIC_SET.STUNNED;
                }
                // GROUNDED BONNIE
                else
                {
                    GROUND = GroundState.GROUNDED;
                    HP--;
                    ANIM.SetTrigger("OW");
                    FRAMES = 72;
                    OVERRIDE = GENERIC_SET.STUNNED;

                    // CHECK DEATH
                    if(HP <= 0)
                    {
                        // DISABLE SCYTHE IF LIVES
                        SCYTHE.gameObject.SetActive(false);
                        // Unlike the landing case, a ground death branches on CUTSCENE[9] rather
                        // than on the player character after the arcade check.
                        MotherBrain.MB.PLAY_ENEMY_SFX(101);
                        OVERRIDE = GENERIC_SET.DEAD;
                        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                        {
                            ACTION = ACTION_SET.NULL;
                            // UNHAZARD
                            foreach (Enemy BARRIER_PIECE in BARRIER) { BARRIER_PIECE.gameObject.SetActive(false); }
                            ANIM.SetTrigger("DIE");
                            COLL.enabled = false;
                            GameMaster.GM.ARCADE_FINALE();
                            return;
                        }
                        // UNHAZARD
                        foreach (Enemy BARRIER_PIECE in BARRIER) { BARRIER_PIECE.gameObject.SetActive(false); }
                        ANIM.SetTrigger("DIE");
                        ACTION = ACTION_SET.NULL;

                        // END ON CUTSCENE ONE. | PLAYER IS SONIC
                        if(GameMaster.GM.Save.Data.CUTSCENE[9] == SaveSystem.Quest.STAGE1)
                        {
                            // INTERACTABLE STATE.
                            gameObject.layer = 11;
                            gameObject.tag = "INT";
                            COLL.enabled = true;
                            // At STAGE1 the boss becomes an interactable and BONNIE.BEATEN runs.
                            // Otherwise the level's BOSS_LONGSHOT_CHECK runs before
                            // LevelComplete(true).
                            GetComponent<BONNIE>().BEATEN();
                            return;
                        }
                        // END ON CUTSCENE 2 | PLAYER ISN'T SONIC
                        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                        GameMaster.GM.LevelComplete(true);
                    }
                    // PHASE 2 CHECK
                    else if (HP <= 2)
                    {
                        // Phase two starts once HP is 2 or less, matching the landing case.
                        ANIM.SetBool("PHASE2", true);
                    }
                }
                break;
        }
    }

    //UPDATES DIRECTION BONNIE FACES
    private void UPDATE_FACING()
    {
        // Faces the room centre, not the player. A boss exactly at the centre faces left.
        if (GameMaster.GM.ActiveRoom.transform.position.x > transform.position.x)
        {
            FACING = MotherBrain.DIRECTION.RIGHT;
            SPRITE_REN.flipX = false;
        }
        else
        {
            FACING = MotherBrain.DIRECTION.LEFT;
            SPRITE_REN.flipX = true;
        }
    }

}
