/*
 * Drives one hand of a rock boss as a state machine that advances once per physics step in
 * FixedUpdate. While IDLE the hand follows the player's height at its home x. COMMAND picks an
 * attack, sends the hand to a staging point (TELEGRAPH_TO), then through a shaking TELEGRAPH phase
 * into the attack itself; slams and claps may first sit in TELE_WAIT until the parent ROCK_HEAD
 * allows them. A finished attack either pauses in POST_ACTION or goes straight to ACTION_COMPLETE,
 * which resets the colliders, returns to IDLE and reports to the parent. Hits from the exposed
 * side call BREAK, which tells the parent the hand is dead, and REVIVE restores it.
 */
using System;
using UnityEngine;

public class ROCK_HAND : MonoBehaviour
{
    private Animator ANIM;
    private BoxCollider2D COLL;
    private BoxCollider2D HAZARD_COLL;
    /// <summary>
    /// Public because the other hand reads it: a DEAD partner lets this hand skip waiting and
    /// widens its clap.
    /// </summary>
    public STATUS STATE;
    /// <summary>
    /// The attack chosen by COMMAND, carried through staging and telegraph; it becomes STATE when
    /// the shake ends and is then reset to IDLE.
    /// </summary>
    private STATUS HELD_STATE;
    private Vector3 TARGET;
    /// <summary>
    /// Spot the telegraph shake jitters around; the hand snaps back to it before the attack starts.
    /// </summary>
    private Vector3 TELE_START;
    /// <summary>
    /// Shared step counter: counts down from 18 in PREFIRE, and counts up from 0 in TELEGRAPH and
    /// POST_ACTION.
    /// </summary>
    private int FRAMES;
    private int DICE;
    public MotherBrain.DIRECTION WHICH_HAND;
    /// <summary>
    /// Spawn position taken in Awake; IDLE keeps its x, and REVIVE teleports back to it.
    /// </summary>
    private Vector3 ORIGIN;
    private ROCK_HEAD FATHER;
    private HAZARD_CANNON CANNON;
    /// <summary>
    /// The opposite hand; only its STATE is read here.
    /// </summary>
    public ROCK_HAND PARTNER;

    public enum STATUS
    {
        IDLE,
        PUNCHING_DOWN,
        PUNCHING_ACROSS,
        SWIPING,
        DEAD,
        TELEGRAPH,
        TELEGRAPH_TO,
        CLAP,
        SHOOT,
        TELE_WAIT,
        POST_ACTION,
        PREFIRE
    }

    /// <summary>
    /// Child 0 must carry the hazard collider and child 1 the cannon, and the parent must carry
    /// ROCK_HEAD. Both colliders start disabled and are switched on later by RESET_COLL or REVIVE.
    /// If WHICH_HAND is neither LEFT nor RIGHT, ORIGIN keeps its zero default.
    /// </summary>
    private void Awake()
    {
        switch (WHICH_HAND)
        {
            case MotherBrain.DIRECTION.LEFT:
                ORIGIN = transform.position;
                break;
            case MotherBrain.DIRECTION.RIGHT:
                ORIGIN = transform.position;
                break;
        }
        COLL = GetComponent<BoxCollider2D>();
        HAZARD_COLL = transform.GetChild(0).GetComponent<BoxCollider2D>();
        ANIM = GetComponent<Animator>();
        FATHER = transform.parent.GetComponent<ROCK_HEAD>();
        HAZARD_COLL.enabled = false;
        COLL.enabled = false;
        CANNON = transform.GetChild(1).GetComponent<HAZARD_CANNON>();
        SET_COLL(STATUS.IDLE);
    }

    /// <summary>
    /// Only starts from IDLE, so a hand already busy ignores the request. The cannon fires after 18
    /// PREFIRE steps.
    /// </summary>
    public void SHOOT()
    {
        if (STATE == STATUS.IDLE)
        {
            ANIM.SetTrigger("SHOOT");
            MotherBrain.MB.PLAY_ENEMY_SFX(39);
            FRAMES = 18;
            STATE = STATUS.PREFIRE;
        }
    }

    /// <summary>
    /// Returns the body to its upright idle shape and makes it hittable, but leaves the hazard off
    /// until an attack turns it on again.
    /// </summary>
    public void RESET_COLL()
    {
        SET_COLL(STATUS.IDLE);
        COLL.enabled = true;
        HAZARD_COLL.enabled = false;
    }

    /// <summary>
    /// Sizes the body and hazard boxes for an attack pose and mirrors the offsets per hand. For a
    /// LEFT hand in SWIPING, both boxes shift 7 units left, with a 32 by 18 body. PUNCHING_DOWN
    /// keeps the same body size but a wider 36 by 26 hazard. Every other state uses the upright 16
    /// by 32 body, with both boxes 8 units below the pivot.
    /// </summary>
    private void SET_COLL(STATUS S)
    {
        switch (S)
        {
            case STATUS.SWIPING:
                COLL.size = new Vector2(32, 18);
                HAZARD_COLL.size = new Vector2(26, 10);
                break;
            case STATUS.PUNCHING_DOWN:
                COLL.size = new Vector2(32, 18);
                HAZARD_COLL.size = new Vector2(36, 26);
                break;
            default:
                COLL.size = new Vector2(16, 32);
                HAZARD_COLL.size = new Vector2(10, 26);
                break;
        }
        switch (WHICH_HAND)
        {
            case MotherBrain.DIRECTION.LEFT:
                if (S == STATUS.SWIPING)
                {
                    COLL.offset = new Vector2(-7, 0);
                    HAZARD_COLL.offset = new Vector2(-7, 0);
                }
                else
                {
                    HAZARD_COLL.offset = new Vector2(0, -8);
                    COLL.offset = new Vector2(0, -8);
                }
                break;
            case MotherBrain.DIRECTION.RIGHT:
                if (S == STATUS.SWIPING)
                {
                    COLL.offset = new Vector2(7, 0);
                    HAZARD_COLL.offset = new Vector2(7, 0);
                }
                else
                {
                    COLL.offset = new Vector2(0, -8);
                    HAZARD_COLL.offset = new Vector2(0, -8);
                }
                break;
        }
    }

    /// <summary>
    /// Unlike RESET_COLL, this also enables the hazard, so a revived hand hurts on contact at once.
    /// </summary>
    public void REVIVE()
    {
        transform.position = ORIGIN;
        HAZARD_COLL.gameObject.SetActive(true);
        SET_COLL(STATUS.IDLE);
        COLL.enabled = true;
        HAZARD_COLL.enabled = true;
        STATE = STATUS.IDLE;
        ANIM.SetTrigger("REVIVE");
    }

    /// <summary>
    /// Disabling both colliders stops further hits. DEAD is ignored by FixedUpdate and is never
    /// overwritten by ACTION_COMPLETE.
    /// </summary>
    public void BREAK()
    {
        GameMaster.GM.LoadSFX(98);
        HAZARD_COLL.enabled = false;
        COLL.enabled = false;
        STATE = STATUS.DEAD;
        ANIM.SetTrigger("DEAD");
        FATHER.DEAD_HAND();
    }

    /// <summary>
    /// Range(0, 101) yields 0 to 100 inclusive. Rolls from 66 to 100 (35 values) give -16, rolls
    /// from 33 to 65 give -32, and rolls from 0 to 32 give 0.
    /// </summary>
    private int GET_HEIGHT()
    {
        DICE = UnityEngine.Random.Range(0, 101);
        if (DICE >= 66)
        {
            return -16;
        }
        else if (DICE >= 33)
        {
            return -32;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// A dead hand does nothing and reports completion at once, so the parent's sequence continues.
    /// </summary>
    public void COMMAND(STATUS S)
    {
        switch (STATE)
        {
            case STATUS.SHOOT:
                SHOOT();
                break;
            case STATUS.DEAD:
                FATHER.MISSION_COMPLETE();
                break;
            default:
                // Each attack sets only a staging TARGET here; the real strike target is set when
                // the telegraph ends. SHOOT returns early and skips staging. Any other value of S
                // leaves TARGET unchanged but still queues S and enters TELEGRAPH_TO.
                switch (S)
                {
                    case STATUS.SHOOT:
                        SHOOT();
                        return;
                    case STATUS.PUNCHING_DOWN:
                        ANIM.SetTrigger("SLAM");
                        switch (WHICH_HAND)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                // Stages 20 units outside the player's x and 56 above the head.
                                // Example: player x 100 and head y 0 give a LEFT target of (80,
                                // 56).
                                TARGET = new Vector3(GameMaster.GM.PC.transform.position.x - 20, transform.parent.position.y + 56, 0);
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                TARGET = new Vector3(GameMaster.GM.PC.transform.position.x + 20, transform.parent.position.y + 56, 0);
                                break;
                        }
                        break;
                    case STATUS.PUNCHING_ACROSS:
                        if (WHICH_HAND == MotherBrain.DIRECTION.LEFT)
                        {
                            // Stages 112 units out to the side, at a random height of 0, -16 or
                            // -32 relative to the head.
                            TARGET = transform.parent.position + new Vector3(-112, GET_HEIGHT(), 0);
                        }
                        else
                        {
                            TARGET = transform.parent.position + new Vector3(112, GET_HEIGHT(), 0);
                        }
                        break;
                    case STATUS.CLAP:
                        ANIM.SetTrigger("SLAP");
                        SET_COLL(STATUS.IDLE);
                        DICE = GET_HEIGHT();
                        if (WHICH_HAND == MotherBrain.DIRECTION.LEFT)
                        {
                            // The clap always stages at height -16, whatever GET_HEIGHT rolled.
                            TARGET = transform.parent.position + new Vector3(-112, -16, 0);
                        }
                        else
                        {
                            TARGET = transform.parent.position + new Vector3(112, -16, 0);
                        }
                        break;
                    case STATUS.SWIPING:
                        ANIM.SetTrigger("SLIDE");
                        SET_COLL(STATUS.SWIPING);
                        if (WHICH_HAND == MotherBrain.DIRECTION.LEFT)
                        {
                            TARGET = transform.parent.position + new Vector3(-112, -56, 0);
                        }
                        else
                        {
                            TARGET = transform.parent.position + new Vector3(112, -56, 0);
                        }
                        break;
                }
                HELD_STATE = S;
                STATE = STATUS.TELEGRAPH_TO;
                break;
        }
    }

    /// <summary>
    /// The hand breaks only when struck on its exposed side. While swiping, that means a shot
    /// travelling downward. Otherwise a LEFT hand breaks from RIGHT, UPRIGHT or DOWNRIGHT shots,
    /// and a RIGHT hand from the mirrored left directions. Any other direction does nothing.
    /// </summary>
    public void FIREHIT(MotherBrain.DIRECTION D)
    {
        if (STATE == STATUS.SWIPING)
        {
            switch (D)
            {
                case MotherBrain.DIRECTION.DOWN:
                case MotherBrain.DIRECTION.DOWNLEFT:
                case MotherBrain.DIRECTION.DOWNRIGHT:
                    BREAK();
                    break;
            }
        }
        else if (WHICH_HAND == MotherBrain.DIRECTION.LEFT)
        {
            switch (D)
            {
                case MotherBrain.DIRECTION.RIGHT:
                case MotherBrain.DIRECTION.UPRIGHT:
                case MotherBrain.DIRECTION.DOWNRIGHT:
                    BREAK();
                    break;
            }
        }
        else
        {
            switch (D)
            {
                case MotherBrain.DIRECTION.LEFT:
                case MotherBrain.DIRECTION.UPLEFT:
                case MotherBrain.DIRECTION.DOWNLEFT:
                    BREAK();
                    break;
            }
        }
    }

    /// <summary>
    /// Uses the same side rule as FIREHIT with the ball's own direction. The ball is reflected
    /// whether or not the hand breaks.
    /// </summary>
    public void BALL_HIT(JesterBall BALL)
    {
        if (STATE == STATUS.SWIPING)
        {
            switch (BALL.DIR)
            {
                case MotherBrain.DIRECTION.DOWN:
                case MotherBrain.DIRECTION.DOWNLEFT:
                case MotherBrain.DIRECTION.DOWNRIGHT:
                    BREAK();
                    break;
            }
        }
        else if (WHICH_HAND == MotherBrain.DIRECTION.LEFT)
        {
            switch (BALL.DIR)
            {
                case MotherBrain.DIRECTION.RIGHT:
                case MotherBrain.DIRECTION.UPRIGHT:
                case MotherBrain.DIRECTION.DOWNRIGHT:
                    BREAK();
                    break;
            }
        }
        else
        {
            switch (BALL.DIR)
            {
                case MotherBrain.DIRECTION.LEFT:
                case MotherBrain.DIRECTION.UPLEFT:
                case MotherBrain.DIRECTION.DOWNLEFT:
                    BREAK();
                    break;
            }
        }
        BALL.Reflect();
    }

    /// <summary>
    /// Breaks during a swipe, or while a swipe is still being staged or telegraphed.
    /// </summary>
    public void VaultHit()
    {
        if (STATE == STATUS.SWIPING)
        {
            BREAK();
        }
        if (HELD_STATE == STATUS.SWIPING)
        {
            BREAK();
        }
    }

    /// <summary>
    /// Each physics step runs the current state. IDLE moves at TimeMulti per step, while staging
    /// and attacks move at four times that.
    /// </summary>
    void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.DEAD:
                break;
            case STATUS.PREFIRE:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    CANNON.COMMAND_FIRE();
                    ACTION_COMPLETE();
                }
                break;
            case STATUS.IDLE:
                switch (WHICH_HAND)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        TARGET = new Vector3(ORIGIN.x, GameMaster.GM.PC.transform.position.y, 0);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        TARGET = new Vector3(ORIGIN.x, GameMaster.GM.PC.transform.position.y, 0);
                        break;
                }
                transform.position = Vector3.MoveTowards(transform.position, TARGET, GameMaster.GM.TimeMulti);
                break;
            case STATUS.TELEGRAPH:
                // For FRAMES 0 to 29, each axis jitters by -1, 0 or 1 around TELE_START, since the
                // integer Range excludes 2.
                if (FRAMES < 30)
                {
                    transform.position = TELE_START + new Vector3(UnityEngine.Random.Range(-1, 2),
                                        UnityEngine.Random.Range(-1,2), 0);
                }
                else
                {
                    // On step 30 the hand snaps back, arms the hazard, sets the strike target,
                    // fires ACT and takes on the queued attack.
                    transform.position = TELE_START; 
                    switch (HELD_STATE)
                    {
                        case STATUS.PUNCHING_DOWN:
                            HAZARD_COLL.enabled = true;
                            SET_COLL(STATUS.PUNCHING_DOWN);
                            // Drops straight down to 32 below the head. From the 56-above staging
                            // point, that is an 88-unit slam.
                            TARGET = new Vector3(transform.position.x, transform.parent.position.y - 32, 0);
                            break;
                        case STATUS.PUNCHING_ACROSS:
                            HAZARD_COLL.enabled = true;
                            if (WHICH_HAND == MotherBrain.DIRECTION.LEFT)
                            {
                                TARGET = new Vector3(transform.parent.position.x + 112, transform.position.y, 0);
                            }
                            else
                            {
                                TARGET = new Vector3(transform.parent.position.x - 112, transform.position.y, 0);
                            }
                            break;
                        case STATUS.CLAP:
                            HAZARD_COLL.enabled = true;
                            switch (WHICH_HAND)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    // With a living partner the hands meet 8 units either side of
                                    // the head's x. With a dead partner the hand sweeps 120 units
                                    // across to the far side.
                                    if (PARTNER.STATE == STATUS.DEAD)
                                    {
                                        TARGET = new Vector3(transform.parent.position.x + 120, transform.position.y, 0);
                                    }
                                    else
                                    {
                                        TARGET = new Vector3(transform.parent.position.x - 8, transform.position.y, 0);
                                    }
                                    break;
                                default:
                                    if (PARTNER.STATE == STATUS.DEAD)
                                    {
                                        TARGET = new Vector3(transform.parent.position.x - 120, transform.position.y, 0);
                                    }
                                    else
                                    {
                                        TARGET = new Vector3(transform.parent.position.x + 8, transform.position.y, 0);
                                    }
                                    break;
                            }
                            break;
                        case STATUS.SWIPING:
                            HAZARD_COLL.enabled = true;
                            // The swipe, like the punch across, crosses 112 units past the head's
                            // x to the opposite side.
                            MotherBrain.MB.PLAY_ENEMY_SFX(58);
                            if (WHICH_HAND == MotherBrain.DIRECTION.LEFT)
                            {
                                TARGET = new Vector3(transform.parent.position.x + 112, transform.position.y, 0);
                            }
                            else
                            {
                                TARGET = new Vector3(transform.parent.position.x - 112, transform.position.y, 0);
                            }
                            break;
                    }
                    ANIM.SetTrigger("ACT");
                    STATE = HELD_STATE;
                    HELD_STATE = STATUS.IDLE;
                }
                // Still counts after the switch, but the next step already runs the new attack
                // state.
                FRAMES++;
                break;
            case STATUS.TELE_WAIT:
                // Retries TELEGRAPH every step until the parent's check passes or the partner
                // dies.
                TELEGRAPH();
                break;
            case STATUS.POST_ACTION:
                // FRAMES starts at 0 from POST_ACTION, so the pause lasts 30 counting steps plus
                // the completing step.
                if (FRAMES >= 30)
                {
                    ACTION_COMPLETE();
                }
                else
                {
                    FRAMES++;
                }
                break;
            default:
                // Exact equality with TARGET works because MoveTowards lands exactly on the target
                // once it is within one step.
                transform.position = Vector3.MoveTowards(transform.position, TARGET, GameMaster.GM.TimeMulti * 4);
                switch (STATE)
                {
                    case STATUS.TELEGRAPH_TO:
                        if (transform.position == TARGET)
                        {
                            TELEGRAPH();
                        }
                        break;
                    default:
                        if (transform.position == TARGET)
                        {
                            switch (STATE)
                            {
                                // Slams and claps pause with a camera shake and notify the parent
                                // through HOLLOW_MECHANIC. Every other attack completes the moment
                                // it arrives.
                                case STATUS.PUNCHING_DOWN:
                                    POST_ACTION();
                                    FATHER.HOLLOW_MECHANIC(STATUS.PUNCHING_DOWN);
                                    break;
                                case STATUS.CLAP:
                                    ANIM.SetTrigger("CLAP");
                                    POST_ACTION();
                                    FATHER.HOLLOW_MECHANIC(STATUS.CLAP);
                                    break;
                                default:
                                    ACTION_COMPLETE();
                                    break;
                            }
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Zeroes FRAMES so the POST_ACTION case counts the pause from the start.
    /// </summary>
    private void POST_ACTION()
    {
        GameMaster.GM.MainCamera.CameraShake(2, 1);
        FRAMES = 0;
        STATE = STATUS.POST_ACTION;
    }

    /// <summary>
    /// Slams and claps start only when the parent's matching check passes or the partner is dead.
    /// Otherwise they wait in TELE_WAIT and FixedUpdate calls this again each step. Every other
    /// attack begins shaking at once, with FRAMES zeroed for the 30-step telegraph.
    /// </summary>
    private void TELEGRAPH()
    {
        TELE_START = transform.position;
        switch (HELD_STATE)
        {
            case STATUS.PUNCHING_DOWN:
                if (FATHER.SLAM_CHECK())
                {
                    FRAMES = 0;
                    TELE_START = transform.position;
                    STATE = STATUS.TELEGRAPH;
                }
                else if (PARTNER.STATE == STATUS.DEAD)
                {
                    FRAMES = 0;
                    TELE_START = transform.position;
                    STATE = STATUS.TELEGRAPH;
                }
                else
                {
                    STATE = STATUS.TELE_WAIT;
                }
                break;
            case STATUS.CLAP:
                if (FATHER.CLAP_CHECK())
                {
                    FRAMES = 0;
                    TELE_START = transform.position;
                    STATE = STATUS.TELEGRAPH;
                }
                else if (PARTNER.STATE == STATUS.DEAD)
                {
                    FRAMES = 0;
                    TELE_START = transform.position;
                    STATE = STATUS.TELEGRAPH;
                }
                else
                {
                    STATE = STATUS.TELE_WAIT;
                }
                break;
            default:
                FRAMES = 0;
                TELE_START = transform.position;
                STATE = STATUS.TELEGRAPH;
                break;
        }
    }

    private void Telegraph_End()
    {

    }

    /// <summary>
    /// The DEAD guard keeps a broken hand from being reset to IDLE and revived by a late
    /// completion. For example, a hand broken mid-attack stays dead.
    /// </summary>
    private void ACTION_COMPLETE()
    {
        if (STATE != STATUS.DEAD)
        {
            RESET_COLL();
            STATE = STATUS.IDLE;
            ANIM.SetTrigger("REVIVE");
            FATHER.MISSION_COMPLETE();

        }
    }
}
