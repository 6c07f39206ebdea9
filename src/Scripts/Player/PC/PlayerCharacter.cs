/*
 * Runs the player character once per physics step. FixedUpdate branches first on
 * GameMaster.GM.GAMESTATE and then on PSTATUS, and each state calls the shared helpers
 * (ApplyXMovement, ApplyYMovement, CollisionChecks, WallCheck, TriggerChecks, PixelLock) in its
 * own order. Timed effects count down in whole steps through the shared counters I_FRAMES, FRAMES,
 * WILLE, PUFF_DELAY, IDLE_COUNT, ARTI_CD and KNOCKBACK_FRAMES, so their lengths depend on the
 * fixed timestep, not on frame rate. The cutscene and overworld paths return early, and only the
 * in-game path reaches the CAM_UPDATE call at the end. When Riot is the active character, a
 * separate status table replaces the normal one.
 */
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Unity calls FixedUpdate once per fixed timestep, so every decrement below counts physics
    /// steps. The method writes transform.position directly rather than moving a Rigidbody, and
    /// most paths pin z to 0.
    /// </summary>
    private void FixedUpdate()
    {
        // Each case either returns or breaks. CUTSCENE, OVERWORLD and any unlisted game state
        // return, so the closing CAM_UPDATE runs only for INGAME.
        switch (GameMaster.GM.GAMESTATE)
        {
            case GameMaster.STATE.CUTSCENE:
                // A dead player in a cutscene first waits out WILLE steps, then drifts 4 units
                // left and 4 up every step with no collision handling. The early return skips all
                // other cutscene movement.
                if (PSTATUS == STATUS.DEAD)
                {
                    if (WILLE > 0)
                    {
                        WILLE--;
                    }
                    else
                    {
                        transform.position += new Vector3(-4, 4, 0);
                    }
                    return;
                }

                // With NO_GRAVITY only horizontal motion is applied. YSpeed is neither changed nor
                // applied, so the player keeps its height.
                if (GRAV_MOD == SPECIAL.NO_GRAVITY)
                {
                    ApplyXMovement();
                    CollisionChecks();
                    WallCheck();
                }
                else
                {
                    // Gravity subtracts 0.22 (0.055 × 4) from YSpeed each airborne step, clamped
                    // between MAXFALL and 6; from YSpeed 1.0 the next steps give 0.78, 0.56, 0.34.
                    // It is skipped while ForcedYSpeed is nonzero, so a forced vertical push is
                    // not bent by gravity.
                    if (!Grounded && ForcedYSpeed == 0f)
                    {
                        YSpeed = Mathf.Clamp(YSpeed - (0.055f * 4), MAXFALL, 6f);
                    }
                    // Movement is applied before CollisionChecks and WallCheck so those can
                    // correct the new position in the same step. GROUNDED goes to the animator
                    // after the checks, so it reflects their result.
                    ApplyXMovement();
                    ApplyYMovement();
                    CollisionChecks();
                    WallCheck();
                    ANIM.SetBool("GROUNDED", Grounded);
                }
                return;


            case GameMaster.STATE.OVERWORLD:
                {

                    // Ghosting does not carry onto the overworld: on entering it, the player
                    // colour is restored from the saved options and SPECIALSTATE is cleared.
                    if (SPECIALSTATE == SPECIAL.GHOSTING)
                    {
                        GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
                        SPECIALSTATE = SPECIAL.NULL;
                    }
                    // Only the OVERWORLD status moves here. Any other status simply returns, with
                    // no movement and no camera update.
                    if (PSTATUS == STATUS.OVERWORLD)
                    {
                        // MovementVector only decides whether the player moves; the direction
                        // actually travelled comes from MOVEMENT_DIR below.
                        if (MovementVector.x != 0 || MovementVector.y != 0)
                        {
                            // ForcedXSpeed is reused as the overworld step size, 1 walking and 2
                            // running. The same value is passed to OVERWORLD_CHECK before the move
                            // is made.
                            switch (MSTATUS)
                            {
                                case MovementState.NORMAL:
                                    ForcedXSpeed = 1;
                                    OVERWORLD_CHECK(1);
                                    break;

                                case MovementState.RUNNING:
                                    ForcedXSpeed = 2;
                                    OVERWORLD_CHECK(2);
                                    break;
                            }
                            // Diagonal directions apply the full step on both axes, so running
                            // UPLEFT moves (-2, 2) per step rather than a normalised diagonal.
                            // NULL stops motion and clears the moving animation.
                            switch (MOVEMENT_DIR)
                            {
                                case MotherBrain.DIRECTION.DOWN:
                                    ANIM.SetBool("MOVING", true);
                                    MOVE_CONTROL = Vector3.up * -ForcedXSpeed;
                                    break;
                                case MotherBrain.DIRECTION.LEFT:
                                    ANIM.SetBool("MOVING", true);
                                    MOVE_CONTROL = Vector3.right * -ForcedXSpeed;
                                    break;
                                case MotherBrain.DIRECTION.RIGHT:
                                    ANIM.SetBool("MOVING", true);
                                    MOVE_CONTROL = Vector3.right * ForcedXSpeed;
                                    break;
                                case MotherBrain.DIRECTION.UP:
                                    ANIM.SetBool("MOVING", true);
                                    MOVE_CONTROL = Vector3.up * ForcedXSpeed;
                                    break;
                                case MotherBrain.DIRECTION.UPLEFT:
                                    ANIM.SetBool("MOVING", true);
                                    MOVE_CONTROL = new Vector3(-ForcedXSpeed, ForcedXSpeed, 0);
                                    break;
                                case MotherBrain.DIRECTION.UPRIGHT:
                                    ANIM.SetBool("MOVING", true);
                                    MOVE_CONTROL = new Vector3(ForcedXSpeed, ForcedXSpeed, 0);
                                    break;
                                case MotherBrain.DIRECTION.DOWNLEFT:
                                    ANIM.SetBool("MOVING", true);
                                    MOVE_CONTROL = new Vector3(-ForcedXSpeed, -ForcedXSpeed, 0);
                                    break;
                                case MotherBrain.DIRECTION.DOWNRIGHT:
                                    ANIM.SetBool("MOVING", true);
                                    MOVE_CONTROL = new Vector3(ForcedXSpeed, -ForcedXSpeed, 0);
                                    break;
                                case MotherBrain.DIRECTION.NULL:
                                    ANIM.SetBool("MOVING", false);
                                    MOVE_CONTROL = Vector3.zero;
                                    break;
                            }
                            // MOVE_CONTROL is added straight onto the position with z pinned to 0.
                            // No collision check follows it in this branch.
                            transform.position = new Vector3(MOVE_CONTROL.x + transform.position.x, MOVE_CONTROL.y + transform.position.y, 0);
                        }
                        else
                        {
                            ANIM.SetBool("MOVING", false);
                            ANIM.SetFloat("XSPEED", 0);
                        }
                        // Triggers and the camera update on every overworld step, moving or not,
                        // and the animator is always told the player is grounded here.
                        TriggerChecks();
                        ANIM.SetBool("GROUNDED", true);
                        CAM_UPDATE();

                    }
                    return;
                }
            // In-game handling has two phases. First the SPECIALSTATE timers advance, then the
            // per-status movement runs, with Riot and every other character using separate status
            // tables.
            case GameMaster.STATE.INGAME:
                // Each timed special state counts I_FRAMES down by one per step and reverts once
                // it reaches zero or below. EMA and NO_GRAVITY have no timer.
                switch (SPECIALSTATE)
                {
                    // EMA_IMMUE is a timed layer over EMA: when its frames run out the player
                    // returns to EMA rather than to NULL.
                    case SPECIAL.EMA_IMMUE:
                        I_FRAMES--;
                        if (I_FRAMES <= 0)
                        {
                            SPECIALSTATE = SPECIAL.EMA;
                        }
                        break;

                    // When a roll ends, Bonnie's DODGE animation is cleared. If she is still
                    // crouching, the CROUCH trigger is set so the animator returns to the crouch
                    // pose instead of standing; Riot instead gets the player colour restored.
                    case SPECIAL.ROLLING:
                        I_FRAMES--;
                        if (I_FRAMES <= 0)
                        {
                            switch (ACTIVE_CHARACTER)
                            {
                                case CHARACTER.BONNIE:
                                    if (PSTATUS == STATUS.CROUCH)
                                    {
                                        ANIM.SetBool("DODGE", false);
                                        ANIM.SetTrigger("CROUCH");
                                    }
                                    else
                                    {
                                        ANIM.ResetTrigger("CROUCH");
                                        ANIM.SetBool("DODGE", false);
                                    }
                                    break;

                                case CHARACTER.RIOT:
                                    GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
                                    break;
                            }
                            SPECIALSTATE = SPECIAL.NULL;
                        }
                        break;

                    // STAR has two phases. While not locked, expiry halts Bonnie, saves her
                    // current status in HELD_STATUS and locks her for 12 FRAMES. In the LOCKED
                    // phase, once I_FRAMES is at or below zero, the star ends and HELD_STATUS is
                    // assigned back to PSTATUS directly, without going through CHANGE_PSTATE.
                    case SPECIAL.STAR:
                        if (PSTATUS == STATUS.LOCKED)
                        {
                            I_FRAMES--;
                            if (I_FRAMES <= 0)
                            {
                                SPECIALSTATE = SPECIAL.NULL;
                                PSTATUS = HELD_STATUS;
                            }
                        }
                        else
                        {
                            I_FRAMES--;
                            if (I_FRAMES <= 0)
                            {
                                if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
                                {
                                    FRAMES = 12;
                                    HALT_SPEED();
                                    HELD_STATUS = PSTATUS;
                                    CHANGE_PSTATE(STATUS.LOCKED);
                                }
                            }
                        }                        
                        break;

                    // IMMUNE expiry clears DODGE only for Bonnie; other characters just lose the
                    // state.
                    case SPECIAL.IMMUNE:
                        I_FRAMES--;
                        if (I_FRAMES <= 0)
                        {
                            if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
                            {
                                ANIM.SetBool("DODGE", false);
                            }
                            SPECIALSTATE = SPECIAL.NULL;
                        }
                        break;

                    // Ghosting counts down only for Bonnie. For other characters GHOSTING stays
                    // set here until something else clears it, such as entering the overworld.
                    case SPECIAL.GHOSTING:
                        if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
                        {
                            I_FRAMES--;
                            if (I_FRAMES <= 0)
                            {
                                // If ghosting ends while the OATH_WRAP is discharged, the wrap is
                                // recharged to EMPOWERED and the pocket display is refreshed. The
                                // BGM call and the colour reset then run whether or not that
                                // happened.
                                if(POCKET == POCKET_ITEM.OATH_WRAP && ARTIFACT_STATE == SPECIAL.DISCHARGED)
                                {
                                    ARTIFACT_STATE = SPECIAL.EMPOWERED;
                                    GameMaster.GM.UI.Update_POCKET(POCKET);
                                }
                                GameMaster.GM.BGM.PLAY_FOOD(0, false);
                                GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
                                SPECIALSTATE = SPECIAL.NULL;
                            }
                        }
                        break;

                    case SPECIAL.EMA:
                    case SPECIAL.NO_GRAVITY:
                        //No Special Effects
                        break;
                }



                // Riot's branch runs its own upkeep counters every step, before its status table.
                if (ACTIVE_CHARACTER == CHARACTER.RIOT) //Scythe Riot Specific Variables 
                {
                    // ARTI_CD counts down only while the artifact is DISCHARGED. At zero or below
                    // the artifact becomes EMPOWERED and the pocket UI is refreshed; the cooldown
                    // value itself is not refilled here.
                    if (ARTIFACT_STATE == SPECIAL.DISCHARGED) //Jester's Dance Charging
                    {
                        ARTI_CD--;
                        if (ARTI_CD <= 0)
                        {
                            ARTIFACT_STATE = SPECIAL.EMPOWERED;                            

                            GameMaster.GM.UI.Update_POCKET(POCKET);
                        }
                    }
                    // IDLE_COUNT is the same field Bonnie's idle and sleep counters use. For Riot
                    // it times how long the ACTIVE state lasts before returning to IDLE.
                    if (IDLE_SPECIAL_STATE == COUNTER.ACTIVE) //Puff Glow 
                    {
                        IDLE_COUNT--;
                        if (IDLE_COUNT <= 0)
                        {
                            IDLE_SPECIAL_STATE = COUNTER.IDLE;
                        }
                    }
                    // Inside this case the game state is already INGAME, so the drain runs on
                    // every step Riot is active. PUFF_DELAY counts down, and each time it reaches
                    // zero it is reset to 30 and one coin is removed, which gives one coin per 30
                    // steps.
                    if (GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME) //Puff Cost  
                    {
                        PUFF_DELAY--;
                        if (PUFF_DELAY <= 0)
                        {
                            PUFF_DELAY = 30;
                            GameMaster.GM.Save.ADDCOINS(-1);
                        }
                    }


                    // Riot statuses without a case here, such as LOCKED or CROUCH, get no movement
                    // or checks this step; only the closing CAM_UPDATE runs.
                    switch (PSTATUS) //Riot's Scythe Normal Code
                    {
                        // During Riot's dash, RIOT_MOVE moves the player, PixelLock snaps the
                        // result, and FRAMES counts down the dash length until ANIMATION_LOCK_OVER
                        // ends it at zero or below. Holding up still allows interactions mid-dash.
                        case STATUS.SCYTHE_DASH:
                            RIOT_MOVE();
                            transform.position = MotherBrain.MB.PixelLock(transform.position);
                            FRAMES--;
                            if (FRAMES <= 0)
                            {
                                ANIMATION_LOCK_OVER();
                            }
                            if (MovementVector.y > 0)
                            {
                                RIOT_InteractChecks();
                            }
                            break;

                        // Riot stays out only while coins remain. At zero or fewer coins
                        // LETS_RIOT(false) is called, and interactions are checked only on steps
                        // where that does not happen. Together with the drain above, the coin
                        // count limits how long Riot lasts.
                        case STATUS.NORMAL:
                            RIOT_MOVE();
                            transform.position = MotherBrain.MB.PixelLock(transform.position);
                            if (GameMaster.GM.Save.Data.COINS <= 0)
                            {
                                LETS_RIOT(false);
                            }
                            else
                            {
                                if (MovementVector.y > 0)
                                {
                                    RIOT_InteractChecks();
                                }
                            }
                            break;

                        case STATUS.CHARGING:
                            // A charge advances in MOVEMENT_DIR only if MoveCheck reports the way
                            // clear: 8 units per step on one axis, or 3.5 on each axis for
                            // diagonals (about 4.95 units of actual travel). If blocked, AI.CEASE
                            // is called, DASH_END is triggered and PSTATUS is set to NORMAL
                            // directly.
                            if (MoveCheck(MOVEMENT_DIR))
                            {
                                switch (MOVEMENT_DIR)
                                {
                                    case MotherBrain.DIRECTION.LEFT:
                                        transform.position = new Vector3(transform.position.x - 8, transform.position.y, 0);
                                        break;
                                    case MotherBrain.DIRECTION.UP:
                                        transform.position = new Vector3(transform.position.x, transform.position.y + 8, 0);
                                        break;
                                    case MotherBrain.DIRECTION.RIGHT:
                                        transform.position = new Vector3(transform.position.x + 8, transform.position.y, 0);
                                        break;
                                    case MotherBrain.DIRECTION.DOWN:
                                        transform.position = new Vector3(transform.position.x, transform.position.y - 8, 0);
                                        break;
                                    case MotherBrain.DIRECTION.UPRIGHT:
                                        transform.position = new Vector3(transform.position.x + 3.5f, transform.position.y + 3.5f, 0);
                                        break;
                                    case MotherBrain.DIRECTION.UPLEFT:
                                        transform.position = new Vector3(transform.position.x - 3.5f, transform.position.y + 3.5f, 0);
                                        break;
                                    case MotherBrain.DIRECTION.DOWNRIGHT:
                                        transform.position = new Vector3(transform.position.x + 3.5f, transform.position.y - 3.5f, 0);
                                        break;
                                    case MotherBrain.DIRECTION.DOWNLEFT:
                                        transform.position = new Vector3(transform.position.x - 3.5f, transform.position.y - 3.5f, 0);
                                        break;
                                }
                                // Collision and wall checks run only after a successful charge
                                // step, since a blocked charge did not move.
                                CollisionChecks();
                                WallCheck();

                            }
                            else
                            {
                                AI.CEASE();
                                ANIM.SetTrigger("DASH_END");
                                PSTATUS = STATUS.NORMAL;
                            }
                            // NUDGE_OUT(8, 8) and TriggerChecks run whether or not the charge
                            // moved, so triggers still fire on the step a charge ends.
                            NUDGE_OUT(8, 8);
                            TriggerChecks();
                            break;

                        // Riot's animation lock keeps collision checks running but applies no
                        // movement or gravity; FRAMES alone decides when it ends.
                        case STATUS.ANIMATION_LOCK:
                            CollisionChecks();
                            WallCheck();
                            FRAMES--;
                            if (FRAMES <= 0)
                            {
                                ANIMATION_LOCK_OVER();
                            }
                            break;
                    }

                }
                else //Normal Code
                {
                    // Statuses not listed in this table, such as OVERWORLD, get no per-status
                    // work; only the closing CAM_UPDATE runs.
                    switch (PSTATUS)
                    {
                        // Sleeping Bonnie earns one coin every 6 steps: IDLE_COUNT counts down and
                        // is refilled to 6 each time a coin is added. When the first coin arrives
                        // depends on what IDLE_COUNT held when sleep began.
                        case STATUS.SLEEPING:
                            if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
                            {
                                IDLE_COUNT--;
                                if (IDLE_COUNT <= 0)
                                {
                                    IDLE_COUNT = 6;
                                    GameMaster.GM.Save.ADDCOINS(1);
                                }
                            }
                            break;

                        // An animation lock applies no horizontal movement but still lets the
                        // player fall unless gravity is disabled. FRAMES ticks down either way,
                        // and ANIMATION_LOCK_OVER is called at zero or below.
                        case STATUS.ANIMATION_LOCK:
                            if (GRAV_MOD != SPECIAL.NO_GRAVITY)
                            {
                                if (!Grounded && ForcedYSpeed == 0f)
                                {
                                    YSpeed = Mathf.Clamp(YSpeed - (0.055f * 4), MAXFALL, 6f);
                                }
                                ApplyYMovement();
                                CollisionChecks();
                                WallCheck();
                                ANIM.SetBool("GROUNDED", Grounded);
                            }
                            
                            FRAMES--;
                            if (FRAMES <= 0)
                            {
                                ANIMATION_LOCK_OVER();
                            }
                            break;

                        // LOCKED applies no movement at all; only the collision and wall checks
                        // run each step.
                        case STATUS.LOCKED:
                            CollisionChecks();
                            WallCheck();
                            break;

                        // The CUTSCENE status repeats the CUTSCENE game-state movement inside
                        // normal play. Unlike that path, it falls through to the closing camera
                        // update.
                        case STATUS.CUTSCENE:
                            if (GRAV_MOD == SPECIAL.NO_GRAVITY)
                            {
                                ApplyXMovement();
                                CollisionChecks();
                                WallCheck();
                            }
                            else
                            {
                                if (!Grounded && ForcedYSpeed == 0f)
                                {
                                    YSpeed = Mathf.Clamp(YSpeed - (0.055f * 4), MAXFALL, 6f);
                                }
                                ApplyXMovement();
                                ApplyYMovement();
                                CollisionChecks();
                                WallCheck();
                                ANIM.SetBool("GROUNDED", Grounded);
                            }
                            break;

                        // A scythe drop steers horizontally only while input is held and MoveCheck
                        // allows it: 2 units walking and 4 running, halved in water.
                        case STATUS.SCYTHE_DROP:
                            CRUSHCHECK();
                            if (MovementVector.x != 0 && MoveCheck(FACING))
                            {
                                switch (MSTATUS)
                                {
                                    case MovementState.NORMAL:
                                        switch (this.WATER)
                                        {
                                            case WATER_STATE.OUT:
                                                transform.position = new Vector3((MovementVector.x * 2) + transform.position.x, transform.position.y, 0);
                                                break;

                                            case WATER_STATE.IN:
                                                transform.position = new Vector3((MovementVector.x * 1) + transform.position.x, transform.position.y, 0);
                                                break;
                                        }

                                        break;

                                    case MovementState.RUNNING:
                                        switch (this.WATER)
                                        {
                                            case WATER_STATE.OUT:
                                                transform.position = new Vector3((MovementVector.x * 4) + transform.position.x, transform.position.y, 0);
                                                break;

                                            case WATER_STATE.IN:
                                                transform.position = new Vector3((MovementVector.x * 2) + transform.position.x, transform.position.y, 0);
                                                break;
                                        }
                                        break;
                                }

                            }
                            // The drop falls faster than normal out of water, 0.33 (0.055 × 6) per
                            // step clamped at MAXFALL. In water it is 0.08 per step, clamped to
                            // [-2.5, 5].
                            if (!Grounded && ForcedYSpeed == 0f)
                            {
                                switch (this.WATER)
                                {
                                    case WATER_STATE.OUT:
                                        YSpeed = Mathf.Clamp(YSpeed - (0.055f * 6), MAXFALL, 6f);
                                        break;

                                    case WATER_STATE.IN:
                                        YSpeed = Mathf.Clamp(YSpeed - 0.08f, -2.5f, 5);
                                        break;
                                }
                            }
                            // In this state collisions and walls are checked before
                            // ApplyYMovement, and PixelLock runs after the trigger and interaction
                            // checks, just before the landing test.
                            CollisionChecks();
                            WallCheck();
                            ApplyYMovement();
                            TriggerChecks();
                            if (MovementVector.y > 0) { MOVE_InteractChecks(); }
                            transform.position = MotherBrain.MB.PixelLock(transform.position);
                            // Landing turns the drop into a 43-step animation lock ((2 × 12) + 19)
                            // and plays sound 41. HELD_STATUS is set to NORMAL first, and PSTATUS
                            // is assigned directly.
                            if (Grounded)
                            {
                                HALT_SPEED();
                                FRAMES = (2 * 12) + 19;
                                PlaySFX(41);
                                ANIM.SetBool("GROUNDED", true);
                                HELD_STATUS = STATUS.NORMAL;
                                PSTATUS = STATUS.ANIMATION_LOCK;
                            }
                            break;

                        // Wings give 2 units of steering per step and a lighter gravity of 0.16
                        // per step, with YSpeed clamped between -4.5 and 6.
                        case STATUS.WINGS:
                            CRUSHCHECK();
                            if (MovementVector.x != 0 && MoveCheck(FACING))
                            {
                                transform.position += Vector3.right * (MovementVector.x * 2);
                            }
                            if (!Grounded && ForcedYSpeed == 0f)
                            {
                                YSpeed = Mathf.Clamp(YSpeed - 0.16f, -4.5f, 6f);
                            }
                            CollisionChecks();
                            WallCheck();
                            ApplyYMovement();
                            TriggerChecks();
                            transform.position = MotherBrain.MB.PixelLock(transform.position);
                            break;

                        // Floating rises 1 unit every step whether or not there is input.
                        // Horizontal input adds 1 unit only when MoveCheck allows, and
                        // ApplyXMovement and ApplyYMovement still run after the checks.
                        case STATUS.FLOATING:
                            CRUSHCHECK();
                            if (MovementVector.x != 0)
                            {
                                if (MoveCheck(FACING))
                                {
                                    transform.position = new Vector3((MovementVector.x * 1) + transform.position.x, transform.position.y + 1, 0);
                                }
                                else
                                {
                                    transform.position = new Vector3(transform.position.x, transform.position.y + 1, 0);
                                }
                            }
                            else
                            {
                                transform.position = new Vector3(transform.position.x, transform.position.y + 1, 0);
                            }
                            CollisionChecks();
                            WallCheck();
                            ApplyXMovement();
                            ApplyYMovement();
                            TriggerChecks();
                            transform.position = MotherBrain.MB.PixelLock(transform.position);
                            break;

                        // Vaulting waits WILLE steps, then releases CurInt, returns to NORMAL and
                        // launches upward with ForcedYSpeed 4.5. Grounded is cleared after
                        // CHANGE_PSTATE, so the jump starts airborne.
                        case STATUS.VAULTING:
                            WILLE--;
                            if (WILLE <= 0)
                            {
                                CurInt = null;
                                WILLE = 0;
                                CHANGE_PSTATE(STATUS.NORMAL);
                                YSpeed = 0;
                                ForcedYSpeed = 4.5f;
                                Grounded = false;
                            }
                            break;

                        // This dash pulls the player toward Ball. A NULL FORCEDDIR ends it at
                        // once: REVIVE is triggered, gravity is restored and Ball.UN_FREEZE is
                        // called.
                        case STATUS.SCYTHE_DASH:
                            if (FORCEDDIR == MotherBrain.DIRECTION.NULL)
                            {
                                ANIM.SetTrigger("REVIVE");
                                GRAV_MOD = SPECIAL.NULL;
                                Ball.UN_FREEZE();
                                CHANGE_PSTATE(STATUS.NORMAL);
                                FORCEDDIR = MotherBrain.DIRECTION.NULL;
                            }
                            else
                            {
                                // While ForcedCheck passes, XSPEED grows by 0.2 each step and the
                                // player moves toward Ball by GameMaster.GM.TimeMulti × XSPEED.
                                // With TimeMulti 1 and XSPEED starting at 0, the steps are 0.2,
                                // 0.4, 0.6, so the pull accelerates. ForcedXSpeed and ForcedYSpeed
                                // are also built up by 0.25 per step on each axis of FORCEDDIR.
                                if (ForcedCheck())
                                {
                                    XSPEED += 0.2f;
                                    transform.position = Vector3.MoveTowards(transform.position, Ball.transform.position, GameMaster.GM.TimeMulti * XSPEED);
                                    switch (FORCEDDIR)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                            ForcedYSpeed += .25f;
                                            break;
                                        case MotherBrain.DIRECTION.DOWN:
                                            ForcedYSpeed -= .25f;
                                            break;
                                        case MotherBrain.DIRECTION.LEFT:
                                            ForcedXSpeed -= .25f;
                                            break;
                                        case MotherBrain.DIRECTION.RIGHT:
                                            ForcedXSpeed += .25f;
                                            break;
                                        case MotherBrain.DIRECTION.UPRIGHT:
                                            ForcedYSpeed += .25f;
                                            ForcedXSpeed += .25f;
                                            break;
                                        case MotherBrain.DIRECTION.UPLEFT:
                                            ForcedYSpeed += .25f;
                                            ForcedXSpeed -= .25f;
                                            break;
                                        case MotherBrain.DIRECTION.DOWNRIGHT:
                                            ForcedYSpeed -= .25f;
                                            ForcedXSpeed += .25f;
                                            break;
                                        case MotherBrain.DIRECTION.DOWNLEFT:
                                            ForcedYSpeed -= .25f;
                                            ForcedXSpeed -= .25f;
                                            break;
                                    }
                                }
                                else
                                {
                                    // If ForcedCheck fails, the speeds are halted before the same
                                    // ending as a NULL FORCEDDIR.
                                    HALT_SPEED();
                                    GRAV_MOD = SPECIAL.NULL;
                                    ANIM.SetTrigger("REVIVE");
                                    Ball.UN_FREEZE();
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                }
                            }
                            TriggerChecks();
                            // Vector3.MoveTowards never overshoots its target, so once the
                            // remaining distance fits in one step the position equals Ball's
                            // exactly. The catch then fires and ends the dash with Ball.Catch
                            // instead of UN_FREEZE.
                            if (transform.position == Ball.transform.position)
                            {
                                GRAV_MOD = SPECIAL.NULL;
                                ANIM.SetTrigger("REVIVE");
                                FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                Ball.Catch();
                                CHANGE_PSTATE(STATUS.NORMAL);
                            }
                            break;

                        // A rebound decays its forced speed by 0.1 per step and returns to NORMAL
                        // when that axis reaches zero; FORCEDDIR LEFT with ForcedXSpeed -1.0 ends
                        // after about 10 steps.
                        case STATUS.REBOUNDING:
                            switch (FORCEDDIR)
                            {
                                case MotherBrain.DIRECTION.NULL:
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    break;

                                case MotherBrain.DIRECTION.LEFT:
                                    ForcedXSpeed += 0.1f;
                                    if (ForcedXSpeed >= 0)
                                    {
                                        ForcedXSpeed = 0;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                    }
                                    break;

                                case MotherBrain.DIRECTION.RIGHT:
                                    ForcedXSpeed -= 0.1f;
                                    if (ForcedXSpeed <= 0)
                                    {
                                        ForcedXSpeed = 0;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                    }
                                    break;

                                // Upward rebounds decay ForcedYSpeed, clamped between MAXFALL and
                                // 6, and end when it reaches zero or below.
                                case MotherBrain.DIRECTION.UP:
                                    ForcedYSpeed = Mathf.Clamp(ForcedYSpeed - 0.1f, MAXFALL, 6);
                                    if (ForcedYSpeed <= 0)
                                    {
                                        ForcedYSpeed = 0;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                    }
                                    break;

                                // A downward rebound has no decay; it lasts until the player is
                                // grounded.
                                case MotherBrain.DIRECTION.DOWN:
                                    if (Grounded)
                                    {
                                        ForcedYSpeed = 0;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                    }
                                    break;

                                // A diagonal downward rebound keeps decaying X while airborne. On
                                // landing its vertical part is dropped and it continues as a plain
                                // LEFT or RIGHT rebound, which then ends when X reaches zero.
                                case MotherBrain.DIRECTION.DOWNLEFT:
                                    ForcedXSpeed += 0.1f;
                                    if (Grounded)
                                    {
                                        ForcedYSpeed = 0;
                                        FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                                    }
                                    break;

                                case MotherBrain.DIRECTION.DOWNRIGHT:
                                    ForcedXSpeed -= 0.1f;
                                    if (Grounded)
                                    {
                                        ForcedYSpeed = 0;
                                        FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                                    }
                                    break;

                                // Upward diagonal rebounds decay both axes but end only when X
                                // reaches zero, and then both speeds are cleared.
                                case MotherBrain.DIRECTION.UPRIGHT:
                                    ForcedXSpeed -= 0.1f;
                                    ForcedYSpeed = Mathf.Clamp(ForcedYSpeed - 0.1f, MAXFALL, 6);
                                    if (ForcedXSpeed <= 0)
                                    {
                                        ForcedYSpeed = 0;
                                        ForcedXSpeed = 0;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                    }
                                    break;

                                case MotherBrain.DIRECTION.UPLEFT:
                                    ForcedXSpeed += 0.1f;
                                    ForcedYSpeed = Mathf.Clamp(ForcedYSpeed - 0.1f, MAXFALL, 6);
                                    if (ForcedXSpeed >= 0)
                                    {
                                        ForcedYSpeed = 0;
                                        ForcedXSpeed = 0;
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                    }
                                    break;
                            }
                            // The rebound moves the position directly by the forced speeds plus
                            // YSpeed; this state never changes YSpeed itself. If ForcedCheck
                            // fails, the rebound ends without moving.
                            if (FORCEDDIR != MotherBrain.DIRECTION.NULL)
                            {
                                if (ForcedCheck())
                                {
                                    transform.position = new Vector3(transform.position.x + ForcedXSpeed, transform.position.y + ForcedYSpeed + YSpeed, 0);
                                }
                                else
                                {
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                }
                            }
                            // This state runs only collision and trigger checks, with no
                            // WallCheck.
                            CollisionChecks();
                            TriggerChecks();
                            break;

                        // CurInt must hold the ladder while climbing, because it is dereferenced
                        // on every moving step. The position is clamped to LADDER_X either side of
                        // the ladder, and vertically from LADDER_Y - 16 below to LADDER_Y - 3
                        // above its origin; with the ladder at y 100 and LADDER_Y 40, y stays
                        // within 76 to 137.
                        case STATUS.CLIMB:
                            if (MovementVector.y != 0 || MovementVector.x != 0)
                            {
                                if (MoveCheck(FACING))
                                {

                                    transform.position = new Vector3(
                                    Mathf.Clamp(transform.position.x + (MovementVector.x * 1), CurInt.transform.position.x - LADDER_X, CurInt.transform.position.x + LADDER_X),
                                    Mathf.Clamp(transform.position.y + (MovementVector.y * 1), CurInt.transform.position.y - (LADDER_Y - 16), CurInt.transform.position.y + (LADDER_Y - 3)), 0);
                                    ANIM.SetBool("MOVING", true);
                                }
                                else
                                {
                                    ANIM.SetBool("MOVING", false);
                                }
                            }
                            else
                            {
                                ANIM.SetBool("MOVING", false);
                            }
                            // CAM_UPDATE is called here and again at the end of the method.
                            CAM_UPDATE();
                            TriggerChecks();
                            WallCheck();
                            break;

                        // Tightrope motion is horizontal only, 1 unit walking or 2 running,
                        // clamped to Min_X..Max_X. Any MSTATUS other than RUNNING uses the walking
                        // speed.
                        case STATUS.TIGHTROPE:
                            if (MovementVector.x != 0)
                            {
                                if (MoveCheck(FACING))
                                {
                                    switch (MSTATUS)
                                    {
                                        case MovementState.NORMAL:
                                        default:
                                            transform.position = new Vector3(Mathf.Clamp(transform.position.x + (MovementVector.x * 1), Min_X, Max_X), transform.position.y, 0);
                                            break;

                                        case MovementState.RUNNING:
                                            transform.position = new Vector3(Mathf.Clamp(transform.position.x + (MovementVector.x * 2), Min_X, Max_X), transform.position.y, 0);
                                            break;
                                    }
                                    ANIM.SetBool("MOVING", true);
                                }
                                else
                                {
                                    ANIM.SetBool("MOVING", false);
                                }
                            }
                            else
                            {
                                ANIM.SetBool("MOVING", false);
                            }
                            CAM_UPDATE();
                            TriggerChecks();
                            CollisionChecks();
                            WallCheck();
                            break;

                        // Gliding eases ForcedXSpeed toward ±4 in the FACING direction by 0.2 per
                        // step, so from rest it reaches full speed in 20 steps. Turning around
                        // reverses the speed at the same rate.
                        case STATUS.GLIDING:
                            CRUSHCHECK();

                            if (FACING == MotherBrain.DIRECTION.LEFT)
                            {
                                ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, -4, 0.2f);
                            }
                            else
                            {
                                ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 4, 0.2f);
                            }

                            CAM_UPDATE();
                            TriggerChecks();
                            ApplyXMovement();
                            CollisionChecks();
                            ApplyYMovement();
                            // Glide gravity is 0.3 per step, but YSpeed is clamped at -1, which
                            // caps the descent. Touching the ground ends the glide and clears both
                            // vertical speeds.
                            if (!Grounded)
                            {
                                if (ForcedYSpeed == 0f)
                                {
                                    YSpeed = Mathf.Clamp(YSpeed - (0.05f * 6), -1, 6);
                                }
                            }
                            else
                            {
                                if (Grounded)
                                {
                                    YSpeed = 0;
                                    ForcedYSpeed = 0;
                                    PSTATUS = STATUS.NORMAL;
                                }
                            }

                            break;

                        // The wall jump's horizontal step is the base speed (2 walking, 4 running)
                        // plus ForcedXSpeed, clamped to 2..6.5 units in the FACING direction.
                        // Facing LEFT and walking with ForcedXSpeed -3 moves -5 units;
                        // ForcedXSpeed +1 would give -1, which the clamp turns into -2.
                        case STATUS.WALL_JUMP:
                            CRUSHCHECK();
                            if (FACING == MotherBrain.DIRECTION.LEFT)
                            {
                                switch (MSTATUS)
                                {
                                    case MovementState.NORMAL:
                                        transform.position = new Vector3(Mathf.Clamp(-2 + ForcedXSpeed, -6.5f, -2) + transform.position.x, transform.position.y, 0);
                                        break;

                                    case MovementState.RUNNING:
                                        transform.position = new Vector3(Mathf.Clamp(-4 + ForcedXSpeed, -6.5f, -2) + transform.position.x, transform.position.y, 0);
                                        break;
                                }
                            }
                            else
                            {
                                switch (MSTATUS)
                                {
                                    case MovementState.NORMAL:
                                        transform.position = new Vector3(Mathf.Clamp(2 + ForcedXSpeed, 2, 6.5f) + transform.position.x, transform.position.y, 0);
                                        break;

                                    case MovementState.RUNNING:
                                        transform.position = new Vector3(Mathf.Clamp(4 + ForcedXSpeed, 2, 6.5f) + transform.position.x, transform.position.y, 0);
                                        break;
                                }
                            }
                            CAM_UPDATE();
                            TriggerChecks();
                            CollisionChecks();


                            // Airborne wall-jump gravity is 0.1 per step, with YSpeed clamped at
                            // -1.
                            ApplyYMovement();
                            if (!Grounded)
                            {
                                if (ForcedYSpeed == 0f)
                                {
                                    YSpeed = Mathf.Clamp(YSpeed - (0.05f * 2), -1, 6);
                                }
                            }
                            else
                            {
                                if (Grounded)
                                {
                                    PSTATUS = STATUS.NORMAL;
                                }
                            }

                            // ForcedXSpeed decays toward 0 by 0.11 per step, and once it is within
                            // 2 of zero on the facing side the jump ends with REVIVE. Starting at
                            // -4.5 facing left, it takes 23 steps to reach -1.97. If FACING and
                            // ForcedXSpeed differ in sign, the test passes at once and the jump
                            // ends this step.
                            ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 0, 0.11f);
                            if (FACING == MotherBrain.DIRECTION.LEFT)
                            {
                                if (ForcedXSpeed >= -2)
                                {
                                    AnimTrigger("REVIVE");
                                    PSTATUS = STATUS.NORMAL;
                                }
                            }
                            else
                            {
                                if (ForcedXSpeed <= 2)
                                {
                                    AnimTrigger("REVIVE");
                                    PSTATUS = STATUS.NORMAL;
                                }
                            }


                            // A wall ahead overrides any ending above: speed is zeroed, the
                            // sprite's flipX is toggled, and the player switches to WALL_SLIDE in
                            // the same step.
                            if (!MoveCheck(FACING))
                            {
                                WallCheck();
                                ForcedXSpeed = 0;
                                SpriteRen.flipX = !SpriteRen.flipX;
                                AnimTrigger("WALL_SLIDE");
                                PSTATUS = STATUS.WALL_SLIDE;


                            }
                            break;

                        // Wall sliding eases YSpeed toward -2 by 0.1 per step, so a slide from
                        // rest reaches -2 after 20 steps. The slide ends on landing, or as soon as
                        // MoveCheck finds the way ahead clear.
                        case STATUS.WALL_SLIDE:
                            CRUSHCHECK();
                            CAM_UPDATE();

                            TriggerChecks();
                            CollisionChecks();
                            ApplyYMovement();
                            if (!Grounded)
                            {
                                if (ForcedYSpeed == 0f)
                                {
                                    YSpeed = Mathf.MoveTowards(YSpeed, -2, 0.1f);
                                }
                            }
                            else
                            {
                                if (Grounded)
                                {
                                    PSTATUS = STATUS.NORMAL;
                                }
                            }
                            if (MoveCheck(FACING))
                            {
                                AnimTrigger("REVIVE");
                                PSTATUS = STATUS.NORMAL;
                            }
                            transform.position = MotherBrain.MB.PixelLock(transform.position);
                            break;

                        // This knockback has no timer. Horizontal speed is applied and normal
                        // gravity acts, and the state ends with REVIVE only on landing.
                        case STATUS.KNOCKED_BACK:
                            CRUSHCHECK();

                            ApplyXMovement();

                            CollisionChecks();
                            ApplyYMovement();
                            if (!Grounded)
                            {
                                if (ForcedYSpeed == 0f)
                                {
                                    YSpeed = Mathf.Clamp(YSpeed - (0.055f * 4), MAXFALL, 6);
                                }
                            }
                            else
                            {
                                if (Grounded)
                                {
                                    PSTATUS = STATUS.NORMAL;
                                    ANIM.SetTrigger("REVIVE");
                                }
                            }
                            break;
                        // A power slide calls DESTROYER each step and continues while the way
                        // ahead is clear and ForcedXSpeed is nonzero. WILLE counts down only while
                        // airborne.
                        case STATUS.POWER_SLIDE:
                            CRUSHCHECK();
                            ApplyXMovement();

                            if (!Grounded)
                            {
                                if (WILLE > 0) { WILLE--; }

                                if (ForcedYSpeed == 0f)
                                {
                                    YSpeed = Mathf.Clamp(YSpeed - (0.055f * 4), MAXFALL, 6f);
                                }
                            }

                            DESTROYER();
                            WallCheck();
                            ApplyYMovement();
                            CollisionChecks();
                            transform.position = MotherBrain.MB.PixelLock(transform.position);
                            // PUFF_DELAY counts up to 24 and then resets, so grounded sliding
                            // spawns dust every 25 steps. The dust is placed 16 units below the
                            // position with an x offset of -1 or 0, since Random.Range with int
                            // arguments excludes its maximum.
                            if (MoveCheck(FACING) && ForcedXSpeed != 0)
                            {
                                if (PUFF_DELAY >= (4 * 6))
                                {
                                    PUFF_DELAY = 0;
                                    if (Grounded)
                                    {
                                        OBJ_SPAWNER.MainSpawner.SpawnFromPool("DUST", new Vector3(transform.position.x + Random.Range(-1, 1), transform.position.y - (4 * 4), 0));
                                    }
                                }
                                else { PUFF_DELAY++; }
                            }
                            else
                            {
                                // The print goes to the Unity console. The slide then returns to
                                // NORMAL with REVIVE, sent through GameMaster.GM.PC.
                                print("BOOM END");
                                PSTATUS = STATUS.NORMAL;
                                GameMaster.GM.PC.AnimTrigger("REVIVE");
                            }
                            TriggerChecks();
                            break;


                        // Charging works like the power slide, but it spawns dust every 5 grounded
                        // steps and does not stop when ForcedXSpeed is zero; only a blocked way
                        // ahead ends it.
                        case STATUS.CHARGING:
                            CRUSHCHECK();
                            ApplyXMovement();

                            if (!Grounded)
                            {
                                if (WILLE > 0) { WILLE--; }

                                if (ForcedYSpeed == 0f)
                                {
                                    YSpeed = Mathf.Clamp(YSpeed - (0.055f * 4), MAXFALL, 6f);
                                }
                            }

                            DESTROYER();
                            WallCheck();
                            ApplyYMovement();
                            CollisionChecks();
                            transform.position = MotherBrain.MB.PixelLock(transform.position);
                            if (MoveCheck(FACING))
                            {
                                if (PUFF_DELAY >= 4)
                                {
                                    PUFF_DELAY = 0;
                                    if (Grounded)
                                    {
                                        OBJ_SPAWNER.MainSpawner.SpawnFromPool("DUST", new Vector3(transform.position.x + Random.Range(-1, 1), transform.position.y - (4 * 4), 0));
                                    }
                                }
                                else { PUFF_DELAY++; }
                            }
                            else
                            {
                                // Hitting an obstacle bounces the player opposite to FACING with
                                // FORCE_BOOST(∓4, 2), plays the BONK animation and sound 21, and
                                // leaves the player in KNOCKED_BACK until landing.
                                if (FACING == MotherBrain.DIRECTION.RIGHT)
                                {
                                    GameMaster.GM.PC.FORCE_BOOST(-4, 2f);
                                }
                                else
                                {
                                    GameMaster.GM.PC.FORCE_BOOST(4, 2f);
                                }
                                PSTATUS = STATUS.KNOCKED_BACK;
                                GameMaster.GM.PC.AnimTrigger("BONK");
                                GameMaster.GM.PC.PlaySFX(21);
                            }
                            TriggerChecks();
                            break;

                        // Normal movement has separate water and land rules. Both end with
                        // collision, gravity, crouch entry, animator updates, wall and trigger
                        // checks, and PixelLock.
                        case STATUS.NORMAL:
                            switch (this.WATER)
                            {
                                case WATER_STATE.IN:
                                    CRUSHCHECK();
                                    ApplyXMovement();
                                    ANIM.SetBool("PUSHING", false);
                                    // In water without the MOURN_SUIT, horizontal input moves 1
                                    // unit per step before MoveCheck is consulted. While grounded,
                                    // AIR puffs spawn at random intervals of 36 to 67 steps.
                                    if (POCKET != POCKET_ITEM.MOURN_SUIT)
                                    {
                                        transform.position = new Vector3((MovementVector.x * 1) + transform.position.x, transform.position.y, 0);
                                        if (PUFF_DELAY <= 0)
                                        {
                                            PUFF_DELAY = Random.Range(36, 68);
                                            if (Grounded)
                                            {
                                                OBJ_SPAWNER.MainSpawner.SpawnFromPool("AIR", new Vector3(transform.position.x + Random.Range(-1, 1), transform.position.y, 0));
                                            }
                                        }
                                        else { PUFF_DELAY--; }
                                    }

                                    if (MovementVector.x != 0)
                                    {
                                        if (MoveCheck(FACING))
                                        {
                                            // The MOURN_SUIT gives land-like speed underwater, 2
                                            // units walking and 3 running when grounded and 1 unit
                                            // in the air, but only when MoveCheck allows. Running
                                            // also spawns AIR puffs every 25 steps.
                                            if (POCKET == POCKET_ITEM.MOURN_SUIT)
                                            {
                                                if (Grounded)
                                                {
                                                    switch (MSTATUS)
                                                    {
                                                        case MovementState.NORMAL:
                                                            transform.position = new Vector3((MovementVector.x * 2) + transform.position.x, transform.position.y, 0);
                                                            break;

                                                        case MovementState.RUNNING:
                                                            transform.position = new Vector3((MovementVector.x * 3) + transform.position.x, transform.position.y, 0);

                                                            if (PUFF_DELAY >= (4 * 6))
                                                            {
                                                                PUFF_DELAY = 0;
                                                                if (Grounded)
                                                                {
                                                                    OBJ_SPAWNER.MainSpawner.SpawnFromPool("AIR", new Vector3(transform.position.x + Random.Range(-1, 1), transform.position.y - (4 * 4), 0));
                                                                }
                                                            }
                                                            else { PUFF_DELAY++; }

                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    transform.position = new Vector3((MovementVector.x * 1) + transform.position.x, transform.position.y, 0);
                                                }
                                            }
                                            // MOVEMENT and the animator's MOVING and XSPEED values
                                            // mark the player as moving whenever the way is clear,
                                            // even when the MOURN_SUIT branch moved nothing this
                                            // step.
                                            MOVEMENT = MOVING_CHECK.MOVING;
                                            ANIM.SetBool("MOVING", true);
                                            ANIM.SetFloat("XSPEED", 1);
                                        }
                                        else
                                        {
                                            // When blocked, PUSH_CHECK runs, and the pushing
                                            // animation plays only while grounded.
                                            PUSH_CHECK();
                                            ANIM.SetBool("PUSHING", Grounded);
                                            MOVEMENT = MOVING_CHECK.STATIC;
                                            ANIM.SetBool("MOVING", false);
                                            ANIM.SetFloat("XSPEED", 0);
                                        }
                                    }
                                    else
                                    {
                                        // Standing still only pins z to 0. Interactions fire only
                                        // when standing still and pressing up.
                                        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                                        MOVEMENT = MOVING_CHECK.STATIC;
                                        ANIM.SetBool("MOVING", false);
                                        ANIM.SetFloat("XSPEED", 0);
                                        if (MovementVector.y > 0) { InteractChecks(); }
                                    }


                                    ApplyYMovement();
                                    CollisionChecks();
                                    // Water gravity is gentler, 0.08 per step with YSpeed clamped
                                    // to [-2.5, 5]. WILLE counts down only while airborne.
                                    if (!Grounded)
                                    {
                                        if (WILLE > 0) { WILLE--; }

                                        if (ForcedYSpeed == 0f)
                                        {
                                            YSpeed = Mathf.Clamp(YSpeed - 0.08f, -2.5f, 5);
                                        }
                                    }
                                    else
                                    {
                                        // Pressing down on the ground enters CROUCH with a slide
                                        // speed of 1 or 2 × MovementVector.x, replacing any
                                        // ForcedXSpeed.
                                        if (MovementVector.y < 0)
                                        {
                                            switch (MSTATUS)
                                            {
                                                case MovementState.NORMAL:
                                                    ForcedXSpeed = 1 * MovementVector.x;
                                                    break;

                                                case MovementState.RUNNING:
                                                    ForcedXSpeed = 2 * MovementVector.x;
                                                    break;
                                            }
                                            ANIM.SetTrigger("CROUCH");
                                            PSTATUS = STATUS.CROUCH;
                                        }
                                    }

                                    ANIM.SetBool("GROUNDED", Grounded);
                                    ANIM.SetFloat("YSPEED", YSpeed + ForcedYSpeed);
                                    WallCheck();
                                    TriggerChecks();
                                    transform.position = MotherBrain.MB.PixelLock(transform.position);
                                    break;

                                case WATER_STATE.OUT:
                                default:
                                    CRUSHCHECK();
                                    ANIM.SetBool("PUSHING", false);
                                    ApplyXMovement();
                                    if (MovementVector.x != 0)
                                    {
                                        // Moving on land cancels a running idle-animation
                                        // countdown, returning it to IDLE.
                                        if (IDLE_SPECIAL_STATE == COUNTER.COUNTING) { IDLE_SPECIAL_STATE = COUNTER.IDLE; }
                                        if (MoveCheck(FACING))
                                        {
                                            // Land speeds are 2 units walking and 3 running, or 4
                                            // running with HEARTH_BOOT or BONNIE_SCYTHE pocketed.
                                            // Grounded running spawns dust every 25 steps, using
                                            // the same counter as the power slide.
                                            switch (MSTATUS)
                                            {
                                                case MovementState.NORMAL:
                                                    switch (POCKET)
                                                    {
                                                        case POCKET_ITEM.MOURN_SUIT:
                                                            transform.position = new Vector3((MovementVector.x * 2) + transform.position.x, transform.position.y, 0);
                                                            break;
                                                        default:
                                                            transform.position = new Vector3((MovementVector.x * 2) + transform.position.x, transform.position.y, 0);
                                                            break;
                                                    }
                                                    break;

                                                case MovementState.RUNNING:
                                                    switch (POCKET)
                                                    {
                                                        case POCKET_ITEM.MOURN_SUIT:
                                                            transform.position = new Vector3((MovementVector.x * 3) + transform.position.x, transform.position.y, 0);
                                                            break;

                                                        case POCKET_ITEM.HEARTH_BOOT:
                                                            transform.position = new Vector3((MovementVector.x * 4) + transform.position.x, transform.position.y, 0);
                                                            break;

                                                        case POCKET_ITEM.BONNIE_SCYTHE:
                                                            transform.position = new Vector3((MovementVector.x * 4) + transform.position.x, transform.position.y, 0);
                                                            break;

                                                        default:
                                                            transform.position = new Vector3((MovementVector.x * 3) + transform.position.x, transform.position.y, 0);
                                                            break;
                                                    }

                                                    if (PUFF_DELAY >= (4 * 6))
                                                    {
                                                        PUFF_DELAY = 0;
                                                        if (Grounded)
                                                        {
                                                            OBJ_SPAWNER.MainSpawner.SpawnFromPool("DUST", new Vector3(transform.position.x + Random.Range(-1, 1), transform.position.y - (4 * 4), 0));
                                                        }
                                                    }
                                                    else { PUFF_DELAY++; }
                                                    break;

                                            }
                                            MOVEMENT = MOVING_CHECK.MOVING;
                                            ANIM.SetBool("MOVING", true);
                                            ANIM.SetFloat("XSPEED", 1);
                                        }
                                        else
                                        {
                                            // When blocked, Bonnie keeps her ForcedXSpeed only if
                                            // it carries her away from the wall at least as fast
                                            // as the matching move speed: 2 walking, 4 running
                                            // with HEARTH_BOOT or BONNIE_SCYTHE, 3 otherwise. Any
                                            // other value is zeroed; facing right while walking,
                                            // -2.5 is kept but 1 or -1.5 is zeroed. Other
                                            // characters keep their speed.
                                            PUSH_CHECK();
                                            switch (ACTIVE_CHARACTER)
                                            {
                                                case CHARACTER.BONNIE:
                                                    switch (MSTATUS)
                                                    {
                                                        case MovementState.NORMAL:
                                                            switch (POCKET)
                                                            {
                                                                case POCKET_ITEM.BONNIE_SCYTHE:
                                                                    switch (FACING)
                                                                    {
                                                                        case MotherBrain.DIRECTION.LEFT:
                                                                            if (ForcedXSpeed < 2) { ForcedXSpeed = 0; }
                                                                            break;

                                                                        case MotherBrain.DIRECTION.RIGHT:
                                                                            if (ForcedXSpeed > -2) { ForcedXSpeed = 0; }
                                                                            break;
                                                                    }
                                                                    break;

                                                                default:
                                                                    switch (FACING)
                                                                    {
                                                                        case MotherBrain.DIRECTION.LEFT:
                                                                            if (ForcedXSpeed < 2) { ForcedXSpeed = 0; }
                                                                            break;

                                                                        case MotherBrain.DIRECTION.RIGHT:
                                                                            if (ForcedXSpeed > -2) { ForcedXSpeed = 0; }
                                                                            break;
                                                                    }
                                                                    break;
                                                            }
                                                            break;

                                                        case MovementState.RUNNING:
                                                            switch (POCKET)
                                                            {
                                                                case POCKET_ITEM.HEARTH_BOOT:
                                                                    switch (FACING)
                                                                    {
                                                                        case MotherBrain.DIRECTION.LEFT:
                                                                            if (ForcedXSpeed < 4) { ForcedXSpeed = 0; }
                                                                            break;

                                                                        case MotherBrain.DIRECTION.RIGHT:
                                                                            if (ForcedXSpeed > -4) { ForcedXSpeed = 0; }
                                                                            break;
                                                                    }
                                                                    break;

                                                                case POCKET_ITEM.BONNIE_SCYTHE:
                                                                    switch (FACING)
                                                                    {
                                                                        case MotherBrain.DIRECTION.LEFT:
                                                                            if (ForcedXSpeed < 4) { ForcedXSpeed = 0; }
                                                                            break;

                                                                        case MotherBrain.DIRECTION.RIGHT:
                                                                            if (ForcedXSpeed > -4) { ForcedXSpeed = 0; }
                                                                            break;
                                                                    }
                                                                    break;

                                                                default:
                                                                    switch (FACING)
                                                                    {
                                                                        case MotherBrain.DIRECTION.LEFT:
                                                                            if (ForcedXSpeed < 3) { ForcedXSpeed = 0; }
                                                                            break;

                                                                        case MotherBrain.DIRECTION.RIGHT:
                                                                            if (ForcedXSpeed > -3) { ForcedXSpeed = 0; }
                                                                            break;
                                                                    }

                                                                    break;
                                                            }

                                                            break;
                                                    }
                                                    break;
                                            }
                                            ANIM.SetBool("PUSHING", Grounded);
                                            MOVEMENT = MOVING_CHECK.STATIC;
                                            ANIM.SetBool("MOVING", false);
                                            ANIM.SetFloat("XSPEED", 0);
                                        }
                                        // Pressing up while moving uses MOVE_InteractChecks rather
                                        // than InteractChecks.
                                        if (MovementVector.y > 0) { MOVE_InteractChecks(); }
                                    }
                                    else
                                    {
                                        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                                        MOVEMENT = MOVING_CHECK.STATIC;
                                        ANIM.SetBool("MOVING", false);
                                        ANIM.SetFloat("XSPEED", 0);
                                        if (MovementVector.y > 0) { InteractChecks(); }
                                        else
                                        {
                                            // Standing still on the ground starts an idle
                                            // countdown of 240 to 479 steps. When it runs out, the
                                            // IDLE_SPECIAL trigger fires and the next wait is 300
                                            // to 539 steps; leaving the ground or moving drops the
                                            // state back to IDLE.
                                            switch (IDLE_SPECIAL_STATE)
                                            {
                                                case COUNTER.IDLE:
                                                    if (Grounded) { IDLE_SPECIAL_STATE = COUNTER.COUNTING; IDLE_COUNT = Random.Range(4 * 60, (4 * 60) * 2); }
                                                    break;

                                                case COUNTER.COUNTING:
                                                    if (Grounded)
                                                    {
                                                        IDLE_COUNT--;
                                                        if (IDLE_COUNT <= 0)
                                                        {
                                                            IDLE_COUNT = Random.Range(5 * 60, 9 * 60);
                                                            ANIM.SetTrigger("IDLE_SPECIAL");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        IDLE_SPECIAL_STATE = COUNTER.IDLE;
                                                    }
                                                    break;
                                            }
                                        }
                                    }


                                    // On land, collisions are checked before ApplyYMovement, the
                                    // reverse of the water path above.
                                    CollisionChecks();
                                    ApplyYMovement();
                                    // While airborne, WILLE counts down and normal gravity
                                    // applies.
                                    if (!Grounded)
                                    {
                                        if (WILLE > 0) { WILLE--; }

                                        if (ForcedYSpeed == 0f)
                                        {
                                            YSpeed = Mathf.Clamp(YSpeed - (0.055f * 4), MAXFALL, 6f);
                                        }
                                    }
                                    else
                                    {
                                        // A grounded down press starts a crouch slide. With the
                                        // way clear, ForcedXSpeed is set to 2 or 3 ×
                                        // MovementVector.x only if it is currently slower, so
                                        // running right from rest gives 3, while an existing speed
                                        // of 4 is kept. Sound 5 plays only if the crouch actually
                                        // slides.
                                        if (MovementVector.y < 0)
                                        {
                                            if (MoveCheck(FACING))
                                            {
                                                switch (MSTATUS)
                                                {
                                                    case MovementState.NORMAL:
                                                        if (2 > Mathf.Abs(ForcedXSpeed)) { ForcedXSpeed = 2 * MovementVector.x; }
                                                        break;

                                                    case MovementState.RUNNING:
                                                        if (3 > Mathf.Abs(ForcedXSpeed)) { ForcedXSpeed = 3 * MovementVector.x; }
                                                        break;
                                                }
                                            }
                                            if (ForcedXSpeed != 0)
                                            {
                                                PlaySFX(5);
                                            }
                                            ANIM.SetFloat("YSPEED", 0);
                                            ANIM.SetBool("GROUNDED", true);
                                            ANIM.SetTrigger("CROUCH");
                                            PSTATUS = STATUS.CROUCH;
                                        }
                                    }

                                    ANIM.SetBool("GROUNDED", Grounded);
                                    ANIM.SetFloat("YSPEED", YSpeed + ForcedYSpeed);
                                    WallCheck();
                                    TriggerChecks();
                                    transform.position = MotherBrain.MB.PixelLock(transform.position);

                                    break;
                            }

                            break;

                        // Crouching has water and land variants. Both stand back up when down is
                        // released and RISE_CHECK allows it.
                        case STATUS.CROUCH:

                            switch (this.WATER)
                            {
                                case WATER_STATE.IN:
                                    // As in normal water movement, without the MOURN_SUIT crawling
                                    // moves 1 unit before MoveCheck, and grounded AIR puffs appear
                                    // every 36 to 67 steps. With the suit, the 1-unit move happens
                                    // only when the way is clear.
                                    if (POCKET != POCKET_ITEM.MOURN_SUIT)
                                    {
                                        transform.position = new Vector3((MovementVector.x * 1) + transform.position.x, transform.position.y, 0);
                                        if (PUFF_DELAY <= 0)
                                        {
                                            PUFF_DELAY = Random.Range(36, 68);
                                            if (Grounded)
                                            {
                                                OBJ_SPAWNER.MainSpawner.SpawnFromPool("AIR", new Vector3(transform.position.x + Random.Range(-1, 1), transform.position.y, 0));
                                            }
                                        }
                                        else { PUFF_DELAY--; }
                                    }
                                    CRUSHCHECK();
                                    ApplyXMovement();

                                    // XSPEED is driven by |ForcedXSpeed|, so the crouch animation
                                    // follows the slide speed rather than the input.
                                    ANIM.SetFloat("XSPEED", Mathf.Abs(ForcedXSpeed));
                                    if (MovementVector.x != 0)
                                    {
                                        if (MoveCheck(FACING))
                                        {

                                            MOVEMENT = MOVING_CHECK.MOVING;
                                            ANIM.SetBool("MOVING", true);
                                            if (POCKET == POCKET_ITEM.MOURN_SUIT)
                                            {
                                                transform.position = new Vector3((MovementVector.x * 1) + transform.position.x, transform.position.y, 0);
                                            }
                                        }
                                        else
                                        {
                                            MOVEMENT = MOVING_CHECK.STATIC;
                                            ANIM.SetBool("MOVING", false);
                                        }
                                    }
                                    else
                                    {
                                        MOVEMENT = MOVING_CHECK.STATIC;
                                        ANIM.SetBool("MOVING", false);
                                    }
                                    if (MovementVector.y >= 0)
                                    {
                                        if (RISE_CHECK())
                                        {
                                            PSTATUS = STATUS.NORMAL;
                                            ANIM.SetTrigger("REVIVE");
                                        }
                                    }

                                    // While a crouch slide carries speed, an AIR puff spawns every
                                    // step, 20 to 23 units below the position.
                                    if (ForcedXSpeed != 0)
                                    {
                                        OBJ_SPAWNER.MainSpawner.SpawnFromPool("AIR", new Vector3(transform.position.x + Random.Range(-1, 1), transform.position.y - Random.Range(20, 24), 0));
                                    }
                                    ApplyYMovement();
                                    CollisionChecks();

                                    // Losing the ground underwater stands the player up at once,
                                    // with REVIVE.
                                    if (!Grounded)
                                    {
                                        PSTATUS = STATUS.NORMAL;
                                        ANIM.SetTrigger("REVIVE");
                                    }

                                    WallCheck();
                                    TriggerChecks();
                                    transform.position = MotherBrain.MB.PixelLock(transform.position);
                                    break;

                                // On land, crawling moves MovementVector.x units when the way is
                                // clear. Slides spawn dust behind the player, at an x offset of -5
                                // when facing left or 3 to 4 otherwise, and 15 to 18 units below.
                                case WATER_STATE.OUT:
                                default:
                                    CRUSHCHECK();
                                    ApplyXMovement();

                                    ANIM.SetFloat("XSPEED", Mathf.Abs(ForcedXSpeed));
                                    if (MovementVector.x != 0)
                                    {
                                        if (MoveCheck(FACING))
                                        {
                                            transform.position = new Vector3(MovementVector.x + transform.position.x, transform.position.y, 0);

                                            MOVEMENT = MOVING_CHECK.MOVING;
                                            ANIM.SetBool("MOVING", true);
                                        }
                                        else
                                        {
                                            MOVEMENT = MOVING_CHECK.STATIC;
                                            ANIM.SetBool("MOVING", false);
                                        }
                                    }
                                    else
                                    {
                                        MOVEMENT = MOVING_CHECK.STATIC;
                                        ANIM.SetBool("MOVING", false);
                                    }
                                    if (MovementVector.y >= 0)
                                    {
                                        if (RISE_CHECK())
                                        {
                                            CHANGE_PSTATE(STATUS.NORMAL);
                                            ANIM.SetTrigger("REVIVE");
                                        }
                                    }

                                    if (ForcedXSpeed != 0)
                                    {
                                        switch (FACING)
                                        {
                                            case MotherBrain.DIRECTION.LEFT:
                                                OBJ_SPAWNER.MainSpawner.SpawnFromPool("DUST", new Vector3(transform.position.x + Random.Range(-5, -4), transform.position.y + Random.Range(-18, -14), 0));
                                                break;

                                            case MotherBrain.DIRECTION.RIGHT:
                                            default:
                                                OBJ_SPAWNER.MainSpawner.SpawnFromPool("DUST", new Vector3(transform.position.x + Random.Range(3, 5), transform.position.y + Random.Range(-18, -14), 0));
                                                break;
                                        }
                                    }

                                    CollisionChecks();
                                    // Leaving the ground stands the player up only if RISE_CHECK
                                    // finds room. Otherwise normal gravity is applied, including
                                    // on grounded steps.
                                    if (!Grounded && RISE_CHECK())
                                    {
                                        switch (ACTIVE_CHARACTER)
                                        {
                                            case CHARACTER.BONNIE:
                                                ANIM.SetBool("DODGE", false);
                                                break;
                                        }
                                        ANIM.SetTrigger("REVIVE");
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                    }
                                    else
                                    {
                                        YSpeed = Mathf.Clamp(YSpeed - (0.055f * 4), MAXFALL, 6f);
                                    }
                                    ApplyYMovement();
                                    TriggerChecks();
                                    WallCheck();
                                    transform.position = MotherBrain.MB.PixelLock(transform.position);

                                    break;
                            }
                            break;

                        // In the cannon, the player is pinned to CurInt's position each step after
                        // triggers run, so CurInt must be set.
                        case STATUS.CANNON:
                            CAM_UPDATE();
                            TriggerChecks();
                            transform.position = CurInt.transform.position;
                            break;

                        // Hanging only checks triggers; the position is not changed here.
                        case STATUS.HANG:
                            TriggerChecks();
                            break;

                        // Timed knockback applies both speeds for KNOCKBACK_FRAMES steps, then
                        // zeroes the forced speeds and returns to NORMAL through CHANGE_PSTATE.
                        case STATUS.KNOCKBACK:
                            CRUSHCHECK();

                            ApplyXMovement();
                            ApplyYMovement();
                            CollisionChecks();
                            WallCheck();

                            KNOCKBACK_FRAMES--;
                            if (KNOCKBACK_FRAMES <= 0)
                            {
                                ForcedXSpeed = 0;
                                ForcedYSpeed = 0;
                                CHANGE_PSTATE(STATUS.NORMAL);
                            }
                            TriggerChecks();
                            transform.position = MotherBrain.MB.PixelLock(transform.position);
                            break;
                    }

                }
                break;

            // Unlisted game states do nothing, not even a camera update.
            default:
                return;
        }
        // Reached only from the INGAME case after all status handling, so the camera follows the
        // player's final position for this step.
        CAM_UPDATE();
    }
}
