/*
 * Handles the player's state changes after timed animation locks, movement in RIOT mode, forced
 * horizontal and vertical velocity, outside pushes, healing and damage. AnimationLock copies
 * PSTATUS into HELD_STATUS before it switches to a locked status, and ANIMATION_LOCK_OVER reads
 * HELD_STATUS to choose the follow-up action, such as a throw, a second swing or crouching.
 * Several of those follow-ups set FRAMES and re-enter ANIMATION_LOCK, so one action can chain into
 * another timed lock. ForcedXSpeed and ForcedYSpeed are decayed here according to PSTATUS, and
 * SPECIALSTATE decides whether TakeDMG lowers HP. CHANGE_PSTATE leaves a CUTSCENE status in place,
 * while direct writes to PSTATUS do not.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Returns false for every pair of directions; neither argument is read.
    /// </summary>
    private bool HALT_CHECK(MotherBrain.DIRECTION CUR, MotherBrain.DIRECTION PREV)
    {
        return false;
    }

    /// <summary>
    /// Picks the follow-up action from HELD_STATUS, with one table for the RIOT character and
    /// another for all others. Several branches set FRAMES and return to ANIMATION_LOCK, so the
    /// action they start runs under a new lock of that many frames.
    /// </summary>
    private void ANIMATION_LOCK_OVER()
    {
        if (ACTIVE_CHARACTER == CHARACTER.RIOT)
        {
            switch (HELD_STATUS)
            {
                case STATUS.CHARGING:
                    AI.RATE = 2;
                    AI.SPAWN();
                    // PSTATUS is written directly here rather than through CHANGE_PSTATE, so it
                    // replaces even a CUTSCENE status.
                    KNOCKBACK_FRAMES = 12;
                    PSTATUS = STATUS.CHARGING;
                    break;
                case STATUS.SLASH:
                    // The swing plays first, then a 12-frame SCYTHE_DASH follows. HELD_STATUS is
                    // reset to NORMAL so that the next lock end falls into the default branch and
                    // does not swing again.
                    RIOT_SWING();
                    FRAMES = 12;
                    PSTATUS = STATUS.SCYTHE_DASH;
                    HELD_STATUS = STATUS.NORMAL;
                    break;
                case STATUS.RIOT:
                    // The RIOT table passes false to RIOT_ENGAGE, while the other table passes
                    // true.
                    RIOT_ENGAGE(false);
                    break;
                default:
                    PSTATUS = STATUS.NORMAL;
                    break;
            }
        }
        else
        {
            switch (HELD_STATUS)
            {
                case STATUS.RIOT:
                    RIOT_ENGAGE(true);
                    break;
                case STATUS.CROUCH_THROW:
                    // A crouching throw stops movement, shows the scythe and clears the gravity
                    // modifier before the throw. It then locks for 12 frames with HELD_STATUS set
                    // to CROUCH, so the next lock end takes the CROUCH branch and the player stays
                    // down.
                    HALT_SPEED();
                    Ball.SCYTHE_HIDE(false);
                    GRAV_MOD = SPECIAL.NULL;
                    // The throw direction comes straight from the raw input axes, so with no input
                    // the vector passed is (0, 0).
                    Ball.Throw(new Vector2(InputHorizontal, InputVertical), STATUS.CROUCH);
                    FRAMES = 12;
                    HELD_STATUS = STATUS.CROUCH;
                    CHANGE_PSTATE(STATUS.ANIMATION_LOCK);
                    ANIM.ResetTrigger("CROUCH");
                    ANIM.SetBool("DODGE", false);
                    break;
                case STATUS.THROW:
                    Ball.SCYTHE_HIDE(false);
                    GRAV_MOD = SPECIAL.NULL;
                    Ball.Throw(new Vector2(InputHorizontal, InputVertical), STATUS.NORMAL);
                    // A standing throw uses a 6-frame lock, half the crouching one, and hands back
                    // to NORMAL afterwards.
                    FRAMES = 6;
                    HELD_STATUS = STATUS.NORMAL;
                    CHANGE_PSTATE(STATUS.ANIMATION_LOCK);
                    break;
                case STATUS.CROUCH:
                    // The trigger is cleared before it is set, so a trigger already pending is
                    // replaced rather than left to fire a second time.
                    ANIM.ResetTrigger("CROUCH");
                    ANIM.SetTrigger("CROUCH");
                    CHANGE_PSTATE(STATUS.CROUCH);
                    break;
                case STATUS.NORMAL:
                    if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
                    {
                        Ball.SCYTHE_HIDE(false);
                    }
                    // The player ends crouched only when grounded and RISE_CHECK returns false. In
                    // the air, or when RISE_CHECK is true, the player returns to NORMAL.
                    if (!RISE_CHECK() && Grounded)
                    {
                        ANIM.ResetTrigger("CROUCH");
                        ANIM.SetTrigger("CROUCH");
                        CHANGE_PSTATE(STATUS.CROUCH);
                    }
                    else
                    {
                        CHANGE_PSTATE(STATUS.NORMAL);
                    }
                    break;
                case STATUS.SLASH:
                    GRAV_MOD = SPECIAL.NULL;
                    // Hit detection runs before the lock, and the ball's state then picks the
                    // length of the next swing.
                    SCYTHE_HIT_CHECK();
                    // In SWING1 the second swing locks for 24 frames, and in ARMED the first swing
                    // locks for 18. Any other ball state leaves FRAMES unchanged.
                    switch (Ball.STATUS)
                    {
                        case JesterBall.STATE.SWING1:
                            ANIM.SetBool("SECOND_SWING", true);
                            FRAMES = 24;
                            break;
                        case JesterBall.STATE.ARMED:
                            ANIM.SetBool("SECOND_SWING", false);
                            FRAMES = 18;
                            break;
                    }
                    HELD_STATUS = STATUS.NORMAL;
                    CHANGE_PSTATE(STATUS.ANIMATION_LOCK);
                    break;
                default:
                    CHANGE_PSTATE(STATUS.NORMAL);
                    break;
            }
        }
    }

    /// <summary>
    /// Moves the RIOT character in eight directions from MOVEMENT_DIR. XSPEED is used as an
    /// unsigned speed, and its sign for each axis comes from the direction case. On land with input
    /// held, XSPEED rises 0.4 per call toward 5, so from 0 it reaches 5 on the 13th call. In water
    /// it rises 0.1 per call toward 3, taking 30 calls.
    /// </summary>
    private void RIOT_MOVE()
    {
        // XSPEED != 0 keeps the player coasting and slowing down after input is released, until
        // the speed reaches zero.
        if (MovementVector.x != 0 ||MovementVector.y != 0 || XSPEED != 0f)
        {
            if (MovementVector.x != 0 ||MovementVector.y != 0)
            {
                if (WATER == WATER_STATE.IN)
                {
                    XSPEED = Mathf.MoveTowards(XSPEED, 3f, 0.1f);
                }
                else
                {
                    XSPEED = Mathf.MoveTowards(XSPEED, 5f, 0.4f);
                }
            }
            else
            {
                // The HALT trigger fires only on the first call without input after moving,
                // because MOVEMENT is set to STATIC right after it.
                if (MOVEMENT == MOVING_CHECK.MOVING)
                {
                    ANIM.SetTrigger("HALT");
                    MOVEMENT = MOVING_CHECK.STATIC;
                    ANIM.SetBool("MOVING", false);
                }
                if (WATER == WATER_STATE.IN)
                {
                    XSPEED = Mathf.MoveTowards(XSPEED, 0f, 0.1f);
                }
                else
                {
                    XSPEED = Mathf.MoveTowards(XSPEED, 0f, 0.3f);

                }
            }

            // RIOT_CHECK gets the speed rounded to an integer; for example an XSPEED of 4.6 is
            // passed as 5.
            RIOT_CHECK(FACING, Mathf.RoundToInt(XSPEED));
            switch (MOVEMENT_DIR)
            {

                case MotherBrain.DIRECTION.DOWN:
                    ANIM.SetBool("MOVING", true);
                    MOVE_CONTROL = Vector3.up * -XSPEED;
                    break;
                case MotherBrain.DIRECTION.LEFT:
                    ANIM.SetBool("MOVING", true);
                    MOVE_CONTROL = Vector3.right * -XSPEED;
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    ANIM.SetBool("MOVING", true);
                    MOVE_CONTROL = Vector3.right * XSPEED;
                    break;
                case MotherBrain.DIRECTION.UP:
                    ANIM.SetBool("MOVING", true);
                    MOVE_CONTROL = Vector3.up * XSPEED;
                    break;
                // Each diagonal axis is scaled by 0.875, not by about 0.707. At XSPEED 5 the step
                // is (4.375, 4.375), a length of about 6.19, which is longer than the straight
                // step of 5.
                case MotherBrain.DIRECTION.UPLEFT:
                    ANIM.SetBool("MOVING", true);
                    MOVE_CONTROL = new Vector3(-(XSPEED * 0.875f), XSPEED * 0.875f);
                    break;
                case MotherBrain.DIRECTION.UPRIGHT:
                    ANIM.SetBool("MOVING", true);
                    MOVE_CONTROL = new Vector3(XSPEED * 0.875f, XSPEED * 0.875f);
                    break;
                case MotherBrain.DIRECTION.DOWNLEFT:
                    ANIM.SetBool("MOVING", true);
                    MOVE_CONTROL = new Vector3(-(XSPEED * 0.875f), -(XSPEED * 0.875f));
                    break;
                case MotherBrain.DIRECTION.DOWNRIGHT:
                    ANIM.SetBool("MOVING", true);
                    MOVE_CONTROL = new Vector3(XSPEED * 0.875f, -(XSPEED * 0.875f));
                    break;
                case MotherBrain.DIRECTION.NULL:
                    ANIM.SetBool("MOVING", false);
                    MOVE_CONTROL = Vector3.zero;
                    break;
            }
            // The move is applied straight to the transform with z forced to 0. Blocking is
            // handled afterwards by the checks below.
            transform.position = new Vector3(MOVE_CONTROL.x + transform.position.x, MOVE_CONTROL.y + transform.position.y, 0f);
        }
        else
        {
            // This runs only when there is no input and XSPEED is exactly 0. It clears the
            // animator's MOVING flag and its XSPEED value.
            ANIM.SetBool("MOVING", false);
            ANIM.SetFloat("XSPEED", 0f);
        }
        // The trigger checks and NUDGE_OUT(8, 8) run on every call, whether or not the player
        // moved.
        TriggerChecks();
        NUDGE_OUT(8, 8);
    }
    /// <summary>
    /// A second movement routine that moves along FACING rather than MOVEMENT_DIR. On land with
    /// input held, XSPEED rises 0.1 per call toward 5, which takes 50 calls from 0. It also assigns
    /// MOVEMENT_DIR from FACING at the end.
    /// </summary>
    private void RIOT_MOVE_OLD()
    {
        if (MovementVector.x != 0f ||MovementVector.y != 0f)
        {
            if (WATER == WATER_STATE.IN)
            {
                XSPEED = Mathf.MoveTowards(XSPEED, 3f, 0.05f);
            }
            else
            {
                XSPEED = Mathf.MoveTowards(XSPEED, 5f, 0.1f);
            }

            if (HALT_CHECK(FACING, MOVEMENT_DIR) && XSPEED > 1f)
            {
                XSPEED = -1f;
                ANIM.SetTrigger("HALT");
            }
        }
        else
        {
            if (MOVEMENT == MOVING_CHECK.MOVING)
            {
                ANIM.SetTrigger("HALT");
                MOVEMENT = MOVING_CHECK.STATIC;
                ANIM.SetBool("MOVING", false);
            }

            if (WATER == WATER_STATE.IN)
            {
                XSPEED = Mathf.MoveTowards(XSPEED, 0f, 0.1f);
            }
            else
            {
                XSPEED = Mathf.MoveTowards(XSPEED, 0f, 0.3f);

            }
        }

        if (XSPEED != 0f)
        {
            // While input is held, the step is the input axis times XSPEED, so the sign and any
            // partial stick tilt come from the input. For example, an x input of -0.5 at XSPEED 4
            // moves the player 2 units left.
            if (MovementVector.x != 0f ||MovementVector.y != 0f)
            {
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        transform.position = new Vector3(MovementVector.x * XSPEED + transform.position.x, transform.position.y);

                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        transform.position = new Vector3(MovementVector.x * XSPEED + transform.position.x, transform.position.y);
                        break;
                    case MotherBrain.DIRECTION.UP:
                        transform.position = new Vector3(transform.position.x, transform.position.y + MovementVector.y * XSPEED);
                        break;
                    case MotherBrain.DIRECTION.DOWN:
                        transform.position = new Vector3(transform.position.x, transform.position.y + MovementVector.y * XSPEED);
                        break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        transform.position = new Vector3(MovementVector.x * (XSPEED * 0.875f) + transform.position.x, transform.position.y + MovementVector.y * (XSPEED * 0.875f));
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        transform.position = new Vector3(MovementVector.x * (XSPEED * 0.875f) + transform.position.x, transform.position.y + MovementVector.y * (XSPEED * 0.875f));
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        transform.position = new Vector3(MovementVector.x * (XSPEED * 0.875f) + transform.position.x, transform.position.y + MovementVector.y * (XSPEED * 0.875f));
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        transform.position = new Vector3(MovementVector.x * (XSPEED * 0.875f) + transform.position.x, transform.position.y + MovementVector.y * (XSPEED * 0.875f));
                        break;

                }
            }
            else
            {
                // Without input, the player keeps coasting, and the sign of each axis comes from
                // the FACING case.
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        transform.position = new Vector3(-XSPEED + transform.position.x, transform.position.y);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        transform.position = new Vector3(XSPEED + transform.position.x, transform.position.y);
                        break;
                    case MotherBrain.DIRECTION.UP:
                        transform.position = new Vector3(transform.position.x, transform.position.y + XSPEED);
                        break;
                    case MotherBrain.DIRECTION.DOWN:
                        transform.position = new Vector3(transform.position.x, transform.position.y + -XSPEED);
                        break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        transform.position = new Vector3(-XSPEED * 0.875f + transform.position.x, transform.position.y + XSPEED * 0.875f);
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        transform.position = new Vector3((XSPEED * 0.875f) + transform.position.x, (transform.position.y + XSPEED * 0.875f));
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        transform.position = new Vector3(-XSPEED * 0.875f + transform.position.x, transform.position.y + -XSPEED * 0.875f);
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        transform.position = new Vector3(XSPEED * 0.875f + transform.position.x, transform.position.y + -XSPEED * 0.875f);
                        break;
                }
            }

            MOVEMENT = MOVING_CHECK.MOVING;
            ANIM.SetBool("MOVING", true);
        }
        else
        {
            // Any value of XSPEED that is not nonzero is stored as exactly 0, and the player is
            // marked STATIC.
            XSPEED = 0f;
            MOVEMENT = MOVING_CHECK.STATIC;
            ANIM.SetBool("MOVING", false);
        }

        // The collision, wall and trigger checks run after the move. MOVEMENT_DIR is then synced
        // to FACING for the next call.
        CollisionChecks();
        WallCheck();
        TriggerChecks();
        MOVEMENT_DIR = FACING;
    }

    /// <summary>
    /// Only a direct write to PSTATUS can move the player out of CUTSCENE, because this helper
    /// leaves that status unchanged.
    /// </summary>
    private void CHANGE_PSTATE(STATUS PS)
    {
        if (PSTATUS != STATUS.CUTSCENE)
        {
            PSTATUS = PS;
        }
    }

    /// <summary>
    /// Moves the player by ForcedXSpeed when MoveCheck allows that side, then decays the speed
    /// according to PSTATUS. The move happens before the decay, so each call first uses the speed
    /// it started with. With the default rate of 0.22, a speed of 3 reaches 0 after 14 calls.
    /// </summary>
    private void ApplyXMovement()
    {
        if (ForcedXSpeed != 0f)
        {
            if (ForcedXSpeed > 0f)
            {
                if (MoveCheck(MotherBrain.DIRECTION.RIGHT))
                {
                    transform.position = new Vector3(transform.position.x + ForcedXSpeed, transform.position.y);
                }
                else
                {
                    // When blocked, an airborne BONNIE runs PUSH_CHECK, and the forced speed is
                    // dropped to 0 in every case.
                    if (ACTIVE_CHARACTER == CHARACTER.BONNIE && !Grounded)
                    {
                        PUSH_CHECK();
                    }
                    ForcedXSpeed = 0f;
                }
            }
            else
            {

                if (MoveCheck(MotherBrain.DIRECTION.LEFT))
                {
                    transform.position = new Vector3(transform.position.x + ForcedXSpeed, transform.position.y);
                }
                else
                {
                    if (ACTIVE_CHARACTER == CHARACTER.BONNIE && !Grounded)
                    {
                        PUSH_CHECK();
                    }
                    ForcedXSpeed = 0f;
                }
            }

            switch (PSTATUS)
            {
                // While GLIDING, ForcedXSpeed keeps its value and does not decay.
                case STATUS.GLIDING:
                    break;
                case STATUS.CROUCH:
                    if (WATER == WATER_STATE.IN)
                    {
                        ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 0f, 0.22f);
                    }
                    else
                    {
                        ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 0f, 0.11f);
                    }
                    break;
                case STATUS.POWER_SLIDE:
                    ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 0f, 0.11f);
                    break;
                // While CHARGING, the speed is pulled toward 6 in the FACING direction instead of
                // toward 0. From 0 it reaches 6 after 55 calls at 0.11 each.
                case STATUS.CHARGING:
                    if (FACING == MotherBrain.DIRECTION.LEFT)
                    {
                        ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, -6f, 0.11f);
                    }
                    else
                    {
                        ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 6f, 0.11f);
                    }
                    break;
                default:
                    ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 0f, 0.22f);
                    break;
            }
        }
        else
        {
            // At zero speed only CHARGING starts the ramp, so in any other status ForcedXSpeed
            // stays at 0.
            if (PSTATUS == STATUS.CHARGING)
            {
                if (FACING == MotherBrain.DIRECTION.LEFT)
                {
                    ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, -6f, 0.11f);
                }
                else
                {
                    ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 6f, 0.11f);
                }
            }
        }
    }

    /// <summary>
    /// Adds YSpeed and ForcedYSpeed to the position each call, then decays ForcedYSpeed at a rate
    /// chosen by PSTATUS. Unlike ApplyXMovement, the vertical move is applied without a MoveCheck.
    /// </summary>
    private void ApplyYMovement()
    {
        switch (PSTATUS)
        {
            case STATUS.GLIDING:
                transform.position = new Vector3(transform.position.x, transform.position.y + YSpeed + ForcedYSpeed);
                if (ForcedYSpeed != 0f)
                {
                    ForcedYSpeed = Mathf.MoveTowards(ForcedYSpeed, 0f, 0.03f);
                }
                break;
            case STATUS.KNOCKBACK:
                transform.position = new Vector3(transform.position.x, transform.position.y + YSpeed + ForcedYSpeed);
                if (ForcedYSpeed != 0f)
                {
                    ForcedYSpeed = Mathf.MoveTowards(ForcedYSpeed, 0f, 0.22f);
                }
                // In KNOCKBACK, this routine also applies gravity to YSpeed, clamped between -6.5
                // and 6. From 0, YSpeed falls 0.22 per call and reaches -6.5 on the 30th call.
                if (!Grounded)
                {
                    YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 6f);
                }
                break;
            case STATUS.WALL_SLIDE:
                transform.position = new Vector3(transform.position.x, transform.position.y + YSpeed + ForcedYSpeed);
                if (ForcedYSpeed != 0f)
                {
                    ForcedYSpeed = Mathf.MoveTowards(ForcedYSpeed, 0f, 0.1f);
                }
                break;
            default:
                transform.position = new Vector3(transform.position.x, transform.position.y + YSpeed + ForcedYSpeed);
                if (ForcedYSpeed != 0f)
                {
                    // Outside the listed statuses, ForcedYSpeed decays slower in water (0.08 per
                    // call) than on land (0.22 per call).
                    if (WATER == WATER_STATE.IN)
                    {
                        ForcedYSpeed = Mathf.MoveTowards(ForcedYSpeed, 0f, 0.08f);
                    }
                    else
                    {
                        ForcedYSpeed = Mathf.MoveTowards(ForcedYSpeed, 0f, 0.22f);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Applies a one-time push from outside, moving each axis only when MoveCheck allows that
    /// direction. The force is not stored, so a steady push has to be passed in on every frame.
    /// When an axis is blocked, the matching forced speed is set to zero; the force passed in is
    /// not changed.
    /// </summary>
    public void ENVIRONMENTAL_FORCE(Vector2 FORCE)
    {
        if (FORCE.x != 0f)
        {
            if (FORCE.x > 0f)
            {
                if (MoveCheck(MotherBrain.DIRECTION.RIGHT))
                {
                    transform.position = new Vector3(transform.position.x + FORCE.x, transform.position.y);
                }
                else
                {
                    ForcedXSpeed = 0f;
                }
            }
            else
            {

                if (MoveCheck(MotherBrain.DIRECTION.LEFT))
                {
                    transform.position = new Vector3(transform.position.x + FORCE.x, transform.position.y);
                }
                else
                {
                    ForcedXSpeed = 0f;
                }
            }
        }
        if (FORCE.y != 0f)
        {
            if (FORCE.y > 0f)
            {
                if (MoveCheck(MotherBrain.DIRECTION.UP))
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + FORCE.y);
                }
                else
                {
                    ForcedYSpeed = 0f;
                }
            }
            else
            {

                if (MoveCheck(MotherBrain.DIRECTION.DOWN))
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + FORCE.y);
                }
                else
                {
                    ForcedYSpeed = 0f;
                }
            }
        }
    }

    /// <summary>
    /// Coroutine that saves PSTATUS in HELD_STATUS, switches to a locked status, and waits T
    /// seconds of scaled time. It then restores the saved status unless a cutscene started
    /// meanwhile. Because the status is read back from HELD_STATUS, any change made to HELD_STATUS
    /// during the wait is what gets restored.
    /// </summary>
    private IEnumerator AnimationLock(float T)
    {
        HELD_STATUS = PSTATUS;
        switch (PSTATUS)
        {
            case STATUS.CROUCH:
                PSTATUS = STATUS.CROUCH_LOCKED;
                break;
            case STATUS.CUTSCENE:
                break;
            default:
                // Crouching and crouch-throwing both lock as CROUCH_LOCKED. Any other status
                // except CUTSCENE becomes LOCKED.
                if (PSTATUS == STATUS.CROUCH_THROW)
                {
                    PSTATUS = STATUS.CROUCH_LOCKED;
                }
                else
                {
                    PSTATUS = STATUS.LOCKED;
                }
                break;
        }
        yield return new WaitForSeconds(T);
        if (PSTATUS != STATUS.CUTSCENE)
        {
            PSTATUS = HELD_STATUS;
        }
        // This switch runs after the restore. A status that is still LOCKED becomes NORMAL, and
        // the crouch statuses fire the CROUCH trigger so the crouch animation resumes.
        switch (PSTATUS)
        {
            case STATUS.LOCKED:
                CHANGE_PSTATE(STATUS.NORMAL);
                break;
            case STATUS.CROUCH:
                ANIM.SetTrigger("CROUCH");
                break;
            case STATUS.CROUCH_LOCKED:
                ANIM.SetTrigger("CROUCH");
                PSTATUS = STATUS.CROUCH;
                break;
            case STATUS.CUTSCENE:
                break;
        }
    }

    /// <summary>
    /// Calls CD on the current interactable when there is one; when CurInt is null, nothing
    /// happens.
    /// </summary>
    private void CUR_INT_RESET()
    {
        if (CurInt != null)
        {
            CurInt.CD();
        }
    }
    /// <summary>
    /// Heals 1 HP with a sound and a pooled HEAL effect, only while HP is below 3. At full health
    /// nothing happens.
    /// </summary>
    public void OATHCOUNT()
    {
        if (HP < 3)
        {
            PlaySFX(14);
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("HEAL", new Vector3(transform.position.x, transform.position.y)).GetComponent<PLAYER_FX>().BEGIN();
            HEAL(1);
        }
    }
    public void HEAL(int AMT)
    {
        // HP is clamped to the range 0 to 3, so HEAL(5) at 2 HP gives 3, and a negative amount
        // stops at 0.
        HP = Mathf.Clamp(HP + AMT, 0, 3);
        GameMaster.GM.UI.Update_HP();
    }
    /// <summary>
    /// Resolves contact with an enemy. While CHARGING, the enemy is hit toward FACING, and an
    /// airborne player also gets an upward bounce of 3.5 with YSpeed reset. Otherwise the enemy may
    /// be vaulted using the combined vertical speed, and if not, the player takes 1 damage.
    /// </summary>
    public void CHARGE_HIT(Enemy E)
    {
        if (PSTATUS == STATUS.CHARGING)
        {
            if (!Grounded)
            {
                YSpeed = 0f;
                ForcedYSpeed = 3.5f;
            }

            E.SCYTHE_HIT(FACING);
        }
        else
        {
            if (E.VAULTABLE(YSpeed + ForcedYSpeed))
            {
                E.Vault(this);
                // A successful vault returns early, so no damage is taken.
                return;
            }
            TakeDMG(1, E.transform.position);
        }
    }
    /// <summary>
    /// Applies a hit. For the RIOT character, coins are charged instead of HP. For the others,
    /// SPECIALSTATE, then the pocket item, then the current status decide the outcome, and only the
    /// final branches lower HP.
    /// </summary>
    public void TakeDMG(int AMT, Vector3 Pos)
    {
        if (ACTIVE_CHARACTER == CHARACTER.RIOT)
        {
            // IMMUNE, ROLLING and STAR ignore the hit. Any other state makes the player IMMUNE
            // right away, before the coin check.
            switch (SPECIALSTATE)
            {
                case SPECIAL.IMMUNE:
                case SPECIAL.ROLLING:
                case SPECIAL.STAR:
                    break;
                default:
                    SPECIALSTATE = SPECIAL.IMMUNE;
                    Play_PRIO_SFX(Random.Range(0, 2));
                    // With at least 50 coins, the hit costs 50 coins and starts invulnerability
                    // time. With fewer, LETS_RIOT(false) is called instead of starting Itime. HP
                    // is not changed in either case.
                    if (GameMaster.GM.Save.Data.COINS >= 50)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(97);
                        SPECIALSTATE = SPECIAL.IMMUNE;
                        GameMaster.GM.Save.ADDCOINS(-50);
                        GameMaster.GM.LEVEL.UNDAMAGED = false;
                        GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.COLOR_OW);
                        StartCoroutine(Itime());
                    }
                    else
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(97);
                        SPECIALSTATE = SPECIAL.IMMUNE;
                        GameMaster.GM.Save.ADDCOINS(-50);
                        GameMaster.GM.LEVEL.UNDAMAGED = false;
                        GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.COLOR_OW);
                        LETS_RIOT(false);
                    }
                    break;
            }
        }
        else
        {
            // SWINGMOD is reset before the immunity check, so even a hit that is ignored clears
            // it.
            AnimInt("SWINGMOD", 0);
            switch (SPECIALSTATE)
            {
                // A barrier absorbs the hit. It is replaced by IMMUNE with invulnerability time,
                // and no HP is lost.
                case SPECIAL.BARRIER:
                    SPECIALSTATE = SPECIAL.IMMUNE;
                    StartCoroutine(Itime());
                    break;
                case SPECIAL.IMMUNE:
                case SPECIAL.SHINING:
                case SPECIAL.GHOSTING:
                case SPECIAL.EMA_IMMUE:
                case SPECIAL.ROLLING:
                case SPECIAL.STAR:
                    break;
                default:
                    // Taking damage resets a carried crystal key and drops the reference to it;
                    // other key types stay held.
                    if (Key != null && Key.Type == Pickup.PType.CRYSTALKEY)
                    {
                        Key.KEY_RESET();
                        Key = null;
                    }
                    switch (POCKET)
                    {
                        // The magic ring is used up in place of HP. The pocket is emptied, the
                        // MAGIC_RING prefab is loaded from Resources and created, and
                        // invulnerability time starts.
                        case POCKET_ITEM.MAGIC_RING:
                            GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.COLOR_OW);
                            POCKET = POCKET_ITEM.NULL;
                            Object.Instantiate(Resources.Load<GameObject>("PLAYER/MAGIC_RING"));
                            StartCoroutine(Itime());
                            break;
                        case POCKET_ITEM.FORGE_ARMOR:
                            // Random.Range with int arguments excludes the maximum, so values 51
                            // to 99 pass. That gives a 49 in 100 chance to pay 25 coins instead of
                            // taking damage, and only with at least 25 coins.
                            if (GameMaster.GM.Save.Data.COINS >= 25 && Random.Range(0, 100) > 50)
                            {
                                MotherBrain.MB.PLAY_ENEMY_SFX(97);
                                SPECIALSTATE = SPECIAL.IMMUNE;
                                GameMaster.GM.Save.ADDCOINS(-25);
                                StartCoroutine(Itime());
                            }
                            else
                            {
                                // Being hit detaches the player from a ladder, tightrope or hang
                                // point, ends floating or gliding, and sends the player into a
                                // jump in the NORMAL status.
                                switch (PSTATUS)
                                {
                                    case STATUS.CLIMB:
                                        transform.parent = null;
                                        FORCE_CD_INT();
                                        CurInt = null;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        ANIM.SetTrigger("JUMP");
                                        ANIM.SetBool("GROUNDED", false);
                                        if ((bool)CurInt)
                                        {
                                            CurInt.LADDER_RESET();
                                            CurInt = null;
                                        }
                                        break;
                                    case STATUS.TIGHTROPE:
                                        transform.parent = null;
                                        FORCE_CD_INT();
                                        CurInt = null;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        ANIM.SetTrigger("JUMP");
                                        ANIM.SetBool("GROUNDED", false);
                                        break;
                                    case STATUS.HANG:
                                        transform.parent = null;
                                        FORCE_CD_INT();
                                        CurInt = null;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        ANIM.SetTrigger("JUMP");
                                        ANIM.SetBool("GROUNDED", false);
                                        break;
                                    case STATUS.FLOATING:
                                        GameMaster.GM.BGM.PLAY_FOOD(0, false);
                                        Ball.Float_Over();
                                        WILLE = 0;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        ANIM.SetTrigger("JUMP");
                                        ANIM.SetBool("GROUNDED", false);
                                        Grounded = false;
                                        break;
                                    case STATUS.GLIDING:
                                        WILLE = 0;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        ANIM.SetTrigger("JUMP");
                                        ANIM.SetBool("GROUNDED", false);
                                        Grounded = false;
                                        break;
                                    case STATUS.WINGS:
                                        break;
                                }
                                SPECIALSTATE = SPECIAL.IMMUNE;
                                Play_PRIO_SFX(Random.Range(0, 2));
                                // SKULLED replaces AMT with a fixed 6 damage. Otherwise, in arcade
                                // mode with the first curse complete, 6 is added on top of AMT.
                                // For example, AMT 1 at 3 HP gives 3 - 6 - 1 = -4, so HP can drop
                                // below zero before the death check.
                                if (POCKET == POCKET_ITEM.SKULLED)
                                {
                                    HP -= 6;
                                }
                                else
                                {
                                    if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE && GameMaster.GM.Save.ARCADE.CURSES[0] == SaveSystem.Quest.QUESTCOMPLETE)
                                    {
                                        HP -= 6;
                                    }
                                    HP -= AMT;
                                }
                                GameMaster.GM.LEVEL.UNDAMAGED = false;
                                GameMaster.GM.UI.Update_HP();
                                // When HP reaches 0 or below, Death runs and the switch is left
                                // before the colour change and Itime.
                                if (HP <= 0)
                                {
                                    Death();
                                    break;
                                }
                                GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.COLOR_OW);
                                StartCoroutine(Itime());
                            }
                            break;
                        default:
                            // Without a special pocket item, a hit follows the same path as a
                            // failed armor roll.
                            switch (PSTATUS)
                            {
                                case STATUS.CLIMB:
                                    transform.parent = null;
                                    FORCE_CD_INT();
                                    CurInt = null;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    ANIM.SetTrigger("JUMP");
                                    ANIM.SetBool("GROUNDED", false);
                                    if ((bool)CurInt)
                                    {
                                        CurInt.LADDER_RESET();
                                        CurInt = null;
                                    }
                                    break;
                                case STATUS.TIGHTROPE:
                                    transform.parent = null;
                                    FORCE_CD_INT();
                                    CurInt = null;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    ANIM.SetTrigger("JUMP");
                                    ANIM.SetBool("GROUNDED", false);
                                    break;
                                case STATUS.HANG:
                                    transform.parent = null;
                                    FORCE_CD_INT();
                                    CurInt = null;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    ANIM.SetTrigger("JUMP");
                                    ANIM.SetBool("GROUNDED", false);
                                    break;
                                case STATUS.FLOATING:
                                    GameMaster.GM.BGM.PLAY_FOOD(0, false);
                                    Ball.Float_Over();
                                    WILLE = 0;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    ANIM.SetTrigger("JUMP");
                                    ANIM.SetBool("GROUNDED", false);
                                    Grounded = false;
                                    break;
                                case STATUS.GLIDING:
                                    WILLE = 0;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    ANIM.SetTrigger("JUMP");
                                    ANIM.SetBool("GROUNDED", false);
                                    Grounded = false;
                                    break;
                                case STATUS.WINGS:
                                    break;
                            }
                            SPECIALSTATE = SPECIAL.IMMUNE;
                            Play_PRIO_SFX(Random.Range(0, 2));

                            if (POCKET == POCKET_ITEM.SKULLED)
                            {
                                HP -= 6;
                            }
                            else
                            {
                                if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE && GameMaster.GM.Save.ARCADE.CURSES[0] == SaveSystem.Quest.QUESTCOMPLETE)
                                {
                                    HP -= 6;
                                }
                                HP -= AMT;
                            }
                            GameMaster.GM.LEVEL.UNDAMAGED = false;
                            GameMaster.GM.UI.Update_HP();
                            if (HP <= 0)
                            {
                                Death();
                                break;
                            }
                            GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.COLOR_OW);
                            StartCoroutine(Itime());
                            break;
                    }
                    break;
            }
        }

    }
    /// <summary>
    /// Plays the hurt sound, resets SWINGMOD and starts invulnerability time, without changing HP
    /// or SPECIALSTATE.
    /// </summary>
    public void FAKE_OW()
    {
        AnimInt("SWINGMOD", 0);
        Play_PRIO_SFX(Random.Range(0, 2));
        StartCoroutine(Itime());
    }

}
