/*
 * Moves the camera target and runs the scythe hit checks for the player character. CAM_UPDATE
 * chooses a point near the player from several inputs: the game state, the player's status,
 * movement and facing, and the saved camera option. It steps CAM_TAR toward that point and then
 * passes CAM_TAR to the main camera's SEEK_BOUNDS. The look-up and look-down features keep
 * LOOK_TIMER and LOOK_DIR between calls, so they only work when CAM_UPDATE is called repeatedly.
 * CAM_BOUND moves this object away from CAMERA_BOUNDS colliders found by four raycasts. DESTROYER
 * overlaps a box in front of the player and passes each hit to an enemy or a special floor.
 */
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{

    //UPDATE: CAMERA
    void CAM_UPDATE()
    {
        // Each Vector3.MoveTowards call below moves CAM_TAR at most GameMaster.GM.TimeMulti units
        // per call, so a lead offset builds up over several calls. For example, a 48-unit lead
        // with TimeMulti 2 takes 24 calls to reach while the player stands still. Game states
        // other than INGAME and OVERWORLD leave both CAM_TAR and the camera untouched.
        switch (GameMaster.GM.GAMESTATE)
        {
            case GameMaster.STATE.INGAME:
                // Any movement cancels a pending or active look. LOOK_TIMER goes back to its full
                // count and LOOK_DIR is cleared, so the look-up and look-down countdowns below
                // start again every time the player stops.
                if (MOVEMENT == MOVING_CHECK.MOVING)
                {
                    // 60 is how many consecutive calls up or down must be held before a look
                    // engages; every reset in this method restores this same value.
                    LOOK_TIMER = 60;
                    LOOK_DIR = MotherBrain.DIRECTION.NULL;
                }
                // Each status picks its own target point. Statuses with an empty case leave
                // CAM_TAR where it is, but SEEK_BOUNDS below still runs for them.
                switch (PSTATUS)
                {
                    case STATUS.CANNON:
                        // The view leads 48 units in the direction the current interactable's
                        // BoostCannon points. Diagonals add 48 on both axes, so UPRIGHT aims at
                        // player + (48, 48, 0). CurInt must have a BoostCannon component here, and
                        // a DIR outside these eight cases leaves the target unmoved.
                        switch (CurInt.GetComponent<BoostCannon>().DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                // Cannon offsets ignore the saved camera option and always use 48
                                // units.
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 48), GameMaster.GM.TimeMulti);
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 48), GameMaster.GM.TimeMulti);
                                break;
                            case MotherBrain.DIRECTION.UP:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.up * 48), GameMaster.GM.TimeMulti);
                                break;
                            case MotherBrain.DIRECTION.DOWN:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.down * 48), GameMaster.GM.TimeMulti);
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 48) + (Vector3.up * 48), GameMaster.GM.TimeMulti);
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 48) + (Vector3.up * 48), GameMaster.GM.TimeMulti);
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 48) + (Vector3.down * 48), GameMaster.GM.TimeMulti);
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 48) + (Vector3.down * 48), GameMaster.GM.TimeMulti);
                                break;
                        }
                        break;
                    case STATUS.CHARGING:
                        // Charging always leads 80 units ahead, whatever the saved camera setting.
                        // A FACING other than LEFT or RIGHT leaves the target where it is.
                        if (FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 80), GameMaster.GM.TimeMulti);
                        }
                        else if (FACING == MotherBrain.DIRECTION.RIGHT)
                        {
                            CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 80), GameMaster.GM.TimeMulti);
                        }
                        break;
                    case STATUS.POWER_SLIDE:
                        if (FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            // The saved camera option sets the horizontal lead in 16-unit steps.
                            // TILE0 centres on the player, and TILE1 to TILE5 lead by 16, 32, 48,
                            // 64 and 80 units on the facing side. For example, TILE3 while facing
                            // left aims at player - (48, 0, 0).
                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                            {
                                case SaveSystem.CAMERA_SETTING.TILE0:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE1:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 16), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE2:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 32), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE3:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 48), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE4:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 64), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE5:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 80), GameMaster.GM.TimeMulti);
                                    break;
                            }
                        }
                        else if (FACING == MotherBrain.DIRECTION.RIGHT)
                        {
                            // Uses the same 16-unit lead table as the left-facing branch, mirrored
                            // to the right.
                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                            {
                                case SaveSystem.CAMERA_SETTING.TILE0:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE1:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 16), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE2:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 32), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE3:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 48), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE4:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 64), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE5:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 80), GameMaster.GM.TimeMulti);
                                    break;
                            }
                        }
                        break;
                    // Gliding uses the same facing-based lead table as the power slide; it applies
                    // only when FACING is LEFT or RIGHT.
                    case STATUS.GLIDING:
                        if (FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                            {
                                case SaveSystem.CAMERA_SETTING.TILE0:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE1:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 16), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE2:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 32), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE3:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 48), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE4:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 64), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE5:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 80), GameMaster.GM.TimeMulti);
                                    break;
                            }
                        }
                        else if (FACING == MotherBrain.DIRECTION.RIGHT)
                        {
                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                            {
                                case SaveSystem.CAMERA_SETTING.TILE0:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE1:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 16), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE2:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 32), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE3:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 48), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE4:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 64), GameMaster.GM.TimeMulti);
                                    break;
                                case SaveSystem.CAMERA_SETTING.TILE5:
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 80), GameMaster.GM.TimeMulti);
                                    break;
                            }
                        }
                        break;
                    // While RUNNING, a moving player gets the facing-based lead. In any other
                    // movement state a moving player stays centred. Both branches handle standing
                    // still with the same look-up sequence.
                    case STATUS.NORMAL:
                        if (MSTATUS == MovementState.RUNNING)
                        {
                            switch (MOVEMENT)
                            {
                                case MOVING_CHECK.STATIC:
                                    // Once the look-up has engaged, the target sits 48 units above
                                    // the player. It stays there until up is released or the
                                    // player leaves the ground; either one clears the animation
                                    // flag and rearms the 60-count timer.
                                    if (LOOK_DIR == MotherBrain.DIRECTION.UP)
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.up * 48), GameMaster.GM.TimeMulti);
                                        if (InputManager.IM.Y <= 0 || !Grounded)
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_TIMER = 60;
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                        }
                                    }
                                    else
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                        // Holding up while grounded lowers LOOK_TIMER by one per
                                        // call. Starting from 60, it reaches zero on the 60th
                                        // consecutive call. Releasing up earlier clears the flag
                                        // and restores the count to 60.
                                        if (InputManager.IM.Y > 0 && Grounded) // D PAD UP
                                        {
                                            LOOK_TIMER--;
                                            if (LOOK_TIMER <= 0)
                                            {
                                                // The animation flag and LOOK_DIR change together.
                                                // The raised target only applies from the next call,
                                                // because this call has already aimed at the player.
                                                ANIM.SetBool("LOOKUP", true);
                                                LOOK_DIR = MotherBrain.DIRECTION.UP;
                                            }
                                        }
                                        else
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                            LOOK_TIMER = 60;
                                        }
                                    }
                                    break;
                                case MOVING_CHECK.MOVING:
                                    // Moving always drops the look-up animation flag. LOOK_DIR and
                                    // the timer were already reset before the status switch.
                                    ANIM.SetBool("LOOKUP", false);
                                    if (FACING == MotherBrain.DIRECTION.LEFT)
                                    {
                                        switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                        {
                                            case SaveSystem.CAMERA_SETTING.TILE0:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE1:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 16), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE2:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 32), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE3:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 48), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE4:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 64), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE5:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 80), GameMaster.GM.TimeMulti);
                                                break;
                                        }

                                    }
                                    else if (FACING == MotherBrain.DIRECTION.RIGHT)
                                    {
                                        switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                        {
                                            case SaveSystem.CAMERA_SETTING.TILE0:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE1:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 16), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE2:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 32), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE3:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 48), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE4:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 64), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE5:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 80), GameMaster.GM.TimeMulti);
                                                break;
                                        }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            switch (MOVEMENT)
                            {
                                case MOVING_CHECK.STATIC:
                                    // Uses the same look-up sequence as the running branch: 60
                                    // grounded calls holding up raise the view by 48 units.
                                    if (LOOK_DIR == MotherBrain.DIRECTION.UP)
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.up * 48), GameMaster.GM.TimeMulti);
                                        if (InputManager.IM.Y <= 0 || !Grounded)
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_TIMER = 60;
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                        }
                                    }
                                    else
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                        if (InputManager.IM.Y > 0 && Grounded)
                                        {
                                            LOOK_TIMER--;
                                            if (LOOK_TIMER <= 0)
                                            {
                                                ANIM.SetBool("LOOKUP", true);
                                                LOOK_DIR = MotherBrain.DIRECTION.UP;
                                            }
                                        }
                                        else
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                            LOOK_TIMER = 60;
                                        }
                                    }
                                    break;
                                case MOVING_CHECK.MOVING:
                                    ANIM.SetBool("LOOKUP", false);
                                    // When not running, a moving player is followed with no lead
                                    // in any direction.
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                    break;
                            }
                        }
                        break;
                    case STATUS.TIGHTROPE:
                        // On a tightrope, a running, stationary player is only centred. A look-up
                        // can start only in the non-running branch.
                        if (MSTATUS == MovementState.RUNNING)
                        {
                            switch (MOVEMENT)
                            {
                                case MOVING_CHECK.STATIC:
                                    // Every LOOK_DIR value falls to the default case, so the
                                    // target is the player's own position even if LOOK_DIR is
                                    // still UP.
                                    switch (LOOK_DIR)
                                    {
                                        default:
                                            CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                            break;
                                    }
                                    break;
                                case MOVING_CHECK.MOVING:
                                    // Moving along the rope while running uses the same
                                    // facing-based lead table as normal ground.
                                    if (FACING == MotherBrain.DIRECTION.LEFT)
                                    {
                                        switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                        {
                                            case SaveSystem.CAMERA_SETTING.TILE0:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE1:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 16), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE2:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 32), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE3:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 48), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE4:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 64), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE5:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.left * 80), GameMaster.GM.TimeMulti);
                                                break;
                                        }
                                    }
                                    else if (FACING == MotherBrain.DIRECTION.RIGHT)
                                    {
                                        switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                        {
                                            case SaveSystem.CAMERA_SETTING.TILE0:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE1:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 16), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE2:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 32), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE3:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 48), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE4:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 64), GameMaster.GM.TimeMulti);
                                                break;
                                            case SaveSystem.CAMERA_SETTING.TILE5:
                                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.right * 80), GameMaster.GM.TimeMulti);
                                                break;
                                        }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            switch (MOVEMENT)
                            {
                                case MOVING_CHECK.STATIC:
                                    if (LOOK_DIR == MotherBrain.DIRECTION.UP)
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.up * 48), GameMaster.GM.TimeMulti);
                                        // On the tightrope, the raised view ends only when up is
                                        // released while grounded. Leaving the ground with up
                                        // released keeps the view raised.
                                        if (InputManager.IM.Y <= 0 && Grounded)
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_TIMER = 60;
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                        }
                                    }
                                    else
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                        // Holding up while grounded counts down as on normal
                                        // ground. Releasing up here only restores LOOK_TIMER to
                                        // 60; the animation flag and LOOK_DIR are left as they
                                        // are.
                                        if (InputManager.IM.Y > 0 && Grounded) // D PAD UP
                                        {
                                            LOOK_TIMER--;
                                            if (LOOK_TIMER <= 0)
                                            {
                                                ANIM.SetBool("LOOKUP", true);
                                                LOOK_DIR = MotherBrain.DIRECTION.UP;
                                            }
                                        }
                                        else
                                        {
                                            LOOK_TIMER = 60;
                                        }
                                    }
                                    break;
                                case MOVING_CHECK.MOVING:
                                    ANIM.SetBool("LOOKUP", false);
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                    break;
                            }
                        }
                        break;
                    case STATUS.FLOATING:
                        // Floating always aims 48 units above the player, whatever the facing or
                        // input.
                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (Vector3.up * 48), GameMaster.GM.TimeMulti);
                        break;
                    case STATUS.CROUCH:
                        // Crouching replaces the look-up sequence with a look-down one driven by
                        // down input.
                        switch (MOVEMENT)
                        {
                            case MOVING_CHECK.STATIC:
                                // After the look-down engages, the target sits 48 units below the
                                // player. This case never clears LOOK_DIR itself; the reset at the
                                // top of the INGAME branch does so when the player moves.
                                if (LOOK_DIR == MotherBrain.DIRECTION.DOWN)
                                {
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - (Vector3.up * 48), GameMaster.GM.TimeMulti);
                                }
                                else
                                {
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                    // Unlike the look-up, the down countdown runs whether or not
                                    // the player is Grounded and sets no animation flag. From 60,
                                    // it takes 60 consecutive calls before LOOK_DIR becomes DOWN.
                                    if (InputManager.IM.Y < 0) // D PAD DOWN
                                    {

                                        LOOK_TIMER--;
                                        if (LOOK_TIMER <= 0)
                                        {
                                            LOOK_DIR = MotherBrain.DIRECTION.DOWN;
                                        }
                                    }
                                    else
                                    {
                                        LOOK_TIMER = 60;
                                    }
                                }
                                break;
                            case MOVING_CHECK.MOVING:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                                break;
                        }
                        break;
                    case STATUS.WINGS:
                        // With wings, the camera centres on the player with no lead.
                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position, GameMaster.GM.TimeMulti);
                        break;
                    // The statuses from here down have empty cases, so CAM_TAR stays where it last
                    // was.
                    case STATUS.CUTSCENE:
                        break;
                    case STATUS.VAULTING:
                        break;
                    case STATUS.OVERWORLD:
                        break;
                    case STATUS.DEAD:
                        break;
                    case STATUS.CLIMB:
                        break;
                    case STATUS.TIME_LOCKED:
                        break;
                    case STATUS.KNOCKED_BACK:
                        break;
                }
                // Passes the updated target to the main camera on every INGAME call, including for
                // statuses that left CAM_TAR unchanged.
                GameMaster.GM.MainCamera.SEEK_BOUNDS(CAM_TAR);
                break;
            case GameMaster.STATE.OVERWORLD:
                // The overworld snaps the target straight to 23 units below the player instead of
                // easing it. No TimeMulti step limit applies in this state.
                CAM_TAR.position = transform.position - (Vector3.up * 23);
                GameMaster.GM.MainCamera.SEEK_BOUNDS(CAM_TAR);
                break;
        }
    }

    //UPDATE: CAMERA BOUNDARIES
    void CAM_BOUND()
    {
        // Casts from this object's position against the CAMERA_BOUNDS layer: Ray1 128 units left,
        // Ray2 128 units right, RayL 56 units up and RayR 72 units down. Each hit is later used to
        // keep the object that far from the bound it found.
        Ray1 = Physics2D.Raycast(transform.position, -Vector2.right, 128, MotherBrain.MB.CAMERA_BOUNDS);
        Ray2 = Physics2D.Raycast(transform.position, Vector2.right, 128, MotherBrain.MB.CAMERA_BOUNDS);
        RayL = Physics2D.Raycast(transform.position, Vector2.up, 56, MotherBrain.MB.CAMERA_BOUNDS);
        RayR = Physics2D.Raycast(transform.position, -Vector2.up, 72, MotherBrain.MB.CAMERA_BOUNDS);

        // When a bound is found on only one side, the object is placed exactly 128 units from it;
        // for example, a left hit at x = 100 puts it at x = 228. If both sides hit, or neither
        // does, x is left alone. Every branch below also sets z to -1.
        if (Ray1.collider != null && Ray2.collider == null)
        {
            transform.position = new Vector3(Ray1.point.x + 128, transform.position.y, -1);
        }
        else if (Ray2.collider != null && Ray1.collider == null)
        {
            transform.position = new Vector3(Ray2.point.x - 128, transform.position.y, -1);
        }

        // A ceiling within 56 units puts the object 56 below it and takes priority over the floor
        // check. A floor within 72 units lifts the object to 72 above the hit, so a floor hit at y
        // = 10 gives y = 82. The floor case applies only while GameMaster.GM.PC is above that hit
        // point.
        if (RayL.collider != null)
        {
            transform.position = new Vector3(transform.position.x, RayL.point.y - 56, -1);
        }
        else if (RayR.collider != null && GameMaster.GM.PC.transform.position.y > RayR.point.y)
        {
            transform.position = new Vector3(transform.position.x, RayR.point.y + 72, -1);
        }
    }

    //SCYTHE
    void DESTROYER()
    {
        // Chooses a hit box based on the status. Each BoxCastAll uses a zero direction and zero
        // distance, so it works as a single overlap test of the box against the FIREBALL_HITS
        // layers.
        switch (PSTATUS)
        {
            case STATUS.CHARGING:
                // Charging checks an 18 by 24 box centred 18 units ahead of and 8 below the
                // player, on the side given by FACING. Any FACING other than LEFT uses the
                // right-hand box.
                if (FACING == MotherBrain.DIRECTION.LEFT)
                {
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 18, transform.position.y - 8), new Vector2(18, 24), 0, Vector2.zero, 0, MotherBrain.MB.FIREBALL_HITS);
                }
                else
                {
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 18, transform.position.y - 8), new Vector2(18, 24), 0, Vector2.zero, 0, MotherBrain.MB.FIREBALL_HITS);
                }
                break;
            case STATUS.POWER_SLIDE:
                // The power slide box is 24 by 24, centred 16 units ahead of and 24 below the
                // player, so it reaches lower than the charging box.
                if (FACING == MotherBrain.DIRECTION.LEFT)
                {
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 16, transform.position.y - 24), new Vector2(24, 24), 0, Vector2.zero, 0, MotherBrain.MB.FIREBALL_HITS);
                }
                else
                {
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 16, transform.position.y - 24), new Vector2(24, 24), 0, Vector2.zero, 0, MotherBrain.MB.FIREBALL_HITS);
                }
                break;
        }
        // An empty result means nothing in the box was struck on this call, and no handlers run.
        if (Struck.Length > 0)
        {
            // Each collider in the overlap is handled by its tag. A collider tagged ENEMY must
            // have an Enemy component, and one tagged SPECIALFLOOR must have a Floor component.
            // Colliders with other tags are ignored.
            foreach (RaycastHit2D Hit in Struck)
            {
                if (Hit.collider.CompareTag("ENEMY"))
                {
                    // Passes Ball along with the scythe hit to the enemy's handler.
                    Hit.collider.gameObject.GetComponent<Enemy>().SCYTHE_HIT(Ball);
                }
                else if (Hit.collider.CompareTag("SPECIALFLOOR"))
                {
                    // Passes this PlayerCharacter to the floor's HIT method.
                    Hit.collider.GetComponent<Floor>().HIT(this);
                }
            }
        }
    }
}
