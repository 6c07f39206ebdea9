/*
 * Keeps the player character out of walls along the horizontal axis and handles what touching a
 * wall sets off. WallCheck casts short rays on the PLAYER_WALL mask toward the facing side, at the
 * transform's height and 16 units lower depending on character and status. It snaps the x position
 * 8 units off the nearest hit and then always hands over to WALL_NUDGE, which repeats the push-out
 * on both sides. PUSH_CHECK counts calls with input held toward the facing side and, after enough
 * of them, probes 16 units ahead to ping SPECIALFLOOR colliders, apply hazard damage or, for
 * Bonnie in the air, start a wall slide. These methods share the ray fields and
 * transform.position, and a HAZARD-tagged collider that a check acts on calls TakeDMG with 1
 * damage; small helpers report the rounded vertical speed, play landing effects and leave the
 * WINGS status.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public partial class PlayerCharacter : MonoBehaviour
{

    /// <summary>
    /// Pushes the player out of a wall on the facing side, then calls WALL_NUDGE for both sides.
    /// Crouch-like states cast one ray 16 units below the transform. Other states cast a center ray
    /// and a low ray and snap against whichever hit is nearer. Rays reach 8 units, so a hit moves x
    /// to exactly 8 units from the wall, keeping y and setting z to 0. A HAZARD-tagged wall that
    /// sets the position deals 1 damage.
    /// </summary>
    private void WallCheck()
    {
        // Bonnie's branch differs from the one below for other characters: POWER_SLIDE and
        // CHARGING take the two-ray check here, and ANIMATION_LOCK picks its rays from
        // HELD_STATUS.
        if(ACTIVE_CHARACTER == CHARACTER.BONNIE)
        {
            switch(PSTATUS)
            {
                // Crouching uses only the low ray, 16 units below the transform, so a wall present
                // only at center height does not push Bonnie.
                case STATUS.CROUCH:
                    // Only LEFT and RIGHT cast rays; any other FACING value leaves the position
                    // unchanged in this switch.
                    switch (FACING)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            // Casts up to 8 units leftward from the low point; -Vector2.right is
                            // the left direction, and the hit, if any, is stored in the RayR
                            // field.
                            RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                            if (RayR.collider != null)
                            {
                                // Snaps x to 8 units right of the hit, so the low ray's origin
                                // ends exactly at its reach. Example: at x=100 with the wall hit
                                // at x=95, x becomes 103; y is kept and z forced to 0.
                                transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                                // The hazard test runs after the snap, so TakeDMG receives the
                                // corrected position, and 1 damage is dealt on each call whose ray
                                // still hits the hazard.
                                if (RayR.collider.CompareTag("HAZARD"))
                                {
                                    TakeDMG(1, transform.position);


                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                            if (RayR.collider != null)
                            {
                                // Mirror of the left case: x becomes the hit minus 8, so from
                                // x=100 a hit at x=105 gives x=97.
                                transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                                if (RayR.collider.CompareTag("HAZARD"))
                                {
                                    TakeDMG(1, transform.position);


                                }
                            }
                            break;
                    }
                    break;
                // During ANIMATION_LOCK the ray layout comes from HELD_STATUS: CROUCH and
                // CROUCH_THROW get the low-only ray, and any other held value gets the two-ray
                // check.
                case STATUS.ANIMATION_LOCK:
                    switch (HELD_STATUS)
                    {
                        // Same low-only check as the plain CROUCH case above.
                        case STATUS.CROUCH:
                            switch (FACING)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                                    if (RayR.collider != null)
                                    {
                                        transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                                        if (RayR.collider.CompareTag("HAZARD"))
                                        {
                                            TakeDMG(1, transform.position);
                                            

                                        }
                                    }
                                    break;
                                case MotherBrain.DIRECTION.RIGHT:
                                    RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                                    if (RayR.collider != null)
                                    {
                                        transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                                        if (RayR.collider.CompareTag("HAZARD"))
                                        {
                                            TakeDMG(1, transform.position);
                                            

                                        }
                                    }
                                    break;

                            }
                            break;
                        // CROUCH_THROW is handled exactly like a held CROUCH: one low ray toward
                        // the facing side.
                        case STATUS.CROUCH_THROW:
                            switch (FACING)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                                    if (RayR.collider != null)
                                    {
                                        transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                                        if (RayR.collider.CompareTag("HAZARD"))
                                        {
                                            TakeDMG(1, transform.position);
                                            

                                        }
                                    }
                                    break;
                                case MotherBrain.DIRECTION.RIGHT:
                                    RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                                    if (RayR.collider != null)
                                    {
                                        transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                                        if (RayR.collider.CompareTag("HAZARD"))
                                        {
                                            TakeDMG(1, transform.position);
                                            

                                        }
                                    }
                                    break;

                            }
                            break;
                        // Any other held status falls back to the two-ray nearest-wall check.
                        default:
                            switch (FACING)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    // RayL is cast from the transform's own height and RayR from
                                    // 16 units lower, both leftward; each reaches 8 units.
                                    RayL = Physics2D.Raycast(transform.position + new Vector3(0, 0, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                                    RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                                    if (RayL.collider != null)
                                    {
                                        if(RayR.collider != null)
                                        {
                                            // Casting leftward, the larger hit x is the nearer
                                            // wall, so that wall sets the position, and equal x
                                            // values fall to the else branch and use RayL.
                                            // Example: from x=100, RayL hits at 93 and RayR at 96,
                                            // so x becomes 104; RayL's wall is then 11 away and
                                            // RayR's exactly 8.
                                            if(RayR.point.x > RayL.point.x)
                                            {
                                                transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                                                if (RayR.collider.CompareTag("HAZARD"))
                                                {
                                                    TakeDMG(1, transform.position);
                                                    

                                                }
                                            }
                                            else
                                            {
                                                // Only the chosen ray's collider is tested for the
                                                // hazard tag, so a hazard met by the farther ray
                                                // deals no damage on this call.
                                                transform.position = new Vector3(RayL.point.x + 8, transform.position.y, 0);
                                                if (RayL.collider.CompareTag("HAZARD"))
                                                {
                                                    TakeDMG(1, transform.position);
                                                    

                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Only the center ray hit, so it alone sets the
                                            // position and is the only one tested for a hazard.
                                            transform.position = new Vector3(RayL.point.x + 8, transform.position.y, 0);
                                            if (RayL.collider.CompareTag("HAZARD"))
                                            {
                                                TakeDMG(1, transform.position);
                                                

                                            }
                                        }
                                            
                                        
                                    }
                                    else
                                    {
                                        // The center ray missed; the low ray alone decides, and
                                        // with no hit at all the position is left untouched.
                                        if(RayR.collider != null)
                                        {
                                            transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                                            if (RayR.collider.CompareTag("HAZARD"))
                                            {
                                                TakeDMG(1, transform.position);
                                                

                                            }
                                        }
                                    }
                                    break;
                                case MotherBrain.DIRECTION.RIGHT:
                                    // Rightward version of the same pair: RayL at center height,
                                    // RayR 16 units lower.
                                    RayL = Physics2D.Raycast(transform.position + new Vector3(0, 0, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                                    RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                                    if (RayL.collider != null)
                                    {
                                        if(RayR.collider != null)
                                        {
                                            // Casting rightward, the smaller hit x is nearer.
                                            // Example: from x=100, RayL hits at 107 and RayR at
                                            // 104, so x becomes 96.
                                            if (RayR.point.x < RayL.point.x)
                                            {
                                                transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                                                if (RayR.collider.CompareTag("HAZARD"))
                                                {
                                                    TakeDMG(1, transform.position);
                                                    

                                                }
                                            }
                                            else
                                            {
                                                transform.position = new Vector3(RayL.point.x - 8, transform.position.y, 0);
                                                if (RayL.collider.CompareTag("HAZARD"))
                                                {
                                                    TakeDMG(1, transform.position);
                                                    

                                                }
                                            }
                                        }
                                        else
                                        {
                                            transform.position = new Vector3(RayL.point.x - 8, transform.position.y, 0);
                                            if (RayL.collider.CompareTag("HAZARD"))
                                            {
                                                TakeDMG(1, transform.position);
                                                

                                            }
                                        }
                                        
                                    }
                                    else
                                    {
                                        if(RayR.collider != null)
                                        {
                                            transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                                            if (RayR.collider.CompareTag("HAZARD"))
                                            {
                                                TakeDMG(1, transform.position);
                                                

                                            }
                                        }
                                    }
                                    break;
                            }
                            break;
                    }
                    break;
                // Every other Bonnie status, including POWER_SLIDE and CHARGING, uses the same
                // nearest-of-two-rays check.
                default:
                    switch (FACING)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            RayL = Physics2D.Raycast(transform.position + new Vector3(0, 0, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                            RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                            if (RayL.collider != null)
                            {
                                if (RayR.collider != null)
                                {
                                    if (RayR.point.x > RayL.point.x)
                                    {
                                        transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                                        if (RayR.collider.CompareTag("HAZARD"))
                                        {
                                            TakeDMG(1, transform.position);
                                            

                                        }
                                    }
                                    else
                                    {
                                        transform.position = new Vector3(RayL.point.x + 8, transform.position.y, 0);
                                        if (RayL.collider.CompareTag("HAZARD"))
                                        {
                                            TakeDMG(1, transform.position);
                                            

                                        }
                                    }
                                }
                                else
                                {
                                    transform.position = new Vector3(RayL.point.x + 8, transform.position.y, 0);
                                    if (RayL.collider.CompareTag("HAZARD"))
                                    {
                                        TakeDMG(1, transform.position);
                                        

                                    }
                                }
                            }
                            else
                            {
                                if (RayR.collider != null)
                                {
                                    transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                                    if (RayR.collider.CompareTag("HAZARD"))
                                    {
                                        TakeDMG(1, transform.position);
                                        

                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            RayL = Physics2D.Raycast(transform.position + new Vector3(0, 0, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                            RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                            if (RayL.collider != null)
                            {
                                if (RayR.collider != null)
                                {
                                    if (RayR.point.x < RayL.point.x)
                                    {
                                        transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                                        if (RayR.collider.CompareTag("HAZARD"))
                                        {
                                            TakeDMG(1, transform.position);
                                            

                                        }
                                    }
                                    else
                                    {
                                        transform.position = new Vector3(RayL.point.x - 8, transform.position.y, 0);
                                        if (RayL.collider.CompareTag("HAZARD"))
                                        {
                                            TakeDMG(1, transform.position);
                                            

                                        }
                                    }
                                }
                                else
                                {
                                    transform.position = new Vector3(RayL.point.x - 8, transform.position.y, 0);
                                    if (RayL.collider.CompareTag("HAZARD"))
                                    {
                                        TakeDMG(1, transform.position);
                                        

                                    }
                                }
                            }
                            else
                            {
                                if (RayR.collider != null)
                                {
                                    transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                                    if (RayR.collider.CompareTag("HAZARD"))
                                    {
                                        TakeDMG(1, transform.position);
                                        

                                    }
                                }
                            }
                            break;
                    }
                    break;
            }
            
            // WALL_NUDGE then checks both sides at heights chosen from the current status; the
            // return keeps the non-Bonnie switch below from running a second pass.
            WALL_NUDGE();
            return;
        }
        // For characters other than Bonnie, CHARGING, CROUCH and POWER_SLIDE use the low-only ray.
        // ANIMATION_LOCK has no case here, so it takes the default two-ray check regardless of
        // HELD_STATUS.
        switch (PSTATUS)
        {
            // CHARGING casts only the low ray, the same check used for crouching.
            case STATUS.CHARGING:
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayR.collider != null)
                        {
                            transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                            if (RayR.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                

                            }
                        }
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayR.collider != null)
                        {
                            transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                            if (RayR.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                

                            }
                        }
                        break;

                }
                break;
            case STATUS.CROUCH:
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayR.collider != null)
                        {
                            transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                            if (RayR.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                

                            }
                        }
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayR.collider != null)
                        {
                            transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                            if (RayR.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                

                            }
                        }
                        break;

                }
                break;
            // POWER_SLIDE also probes only at the low height, matching the -16 offset WALL_NUDGE
            // uses for it.
            case STATUS.POWER_SLIDE:
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayR.collider != null)
                        {
                            transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                            if (RayR.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                

                            }
                        }
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayR.collider != null)
                        {
                            transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                            if (RayR.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                

                            }
                        }
                        break;

                }
                break;
            // Remaining statuses use the nearest-wall choice between the center and low rays,
            // identical to Bonnie's default.
            default:
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.LEFT:
                            RayL = Physics2D.Raycast(transform.position + new Vector3(0, 0, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                            RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                            if (RayL.collider != null)
                        {
                            if(RayR.collider != null)
                            {
                                // Leftward casts: the larger x wins, and a tie uses RayL.
                                if (RayR.point.x > RayL.point.x)
                                {
                                    transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                                    if (RayR.collider.CompareTag("HAZARD"))
                                    {
                                        TakeDMG(1, transform.position);
                                        

                                    }
                                }
                                else
                                {
                                    transform.position = new Vector3(RayL.point.x + 8, transform.position.y, 0);
                                    if (RayL.collider.CompareTag("HAZARD"))
                                    {
                                        TakeDMG(1, transform.position);
                                        

                                    }
                                }
                            }
                            else
                            {
                                transform.position = new Vector3(RayL.point.x + 8, transform.position.y, 0);
                                if (RayL.collider.CompareTag("HAZARD"))
                                {
                                    TakeDMG(1, transform.position);
                                    

                                }
                            }
                            
                        }
                        else
                        {
                            if(RayR.collider != null)
                            {
                                transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
                                if (RayR.collider.CompareTag("HAZARD"))
                                {
                                    TakeDMG(1, transform.position);
                                    

                                }
                            }
                        }
                            break;
                    case MotherBrain.DIRECTION.RIGHT:
                        RayL = Physics2D.Raycast(transform.position + new Vector3(0, 0, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                        RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayL.collider != null)
                    {
                        if(RayR.collider != null)
                        {
                            // Rightward casts: the smaller x wins, and a tie uses RayL.
                            if (RayR.point.x < RayL.point.x)
                            {
                                transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                                if (RayR.collider.CompareTag("HAZARD"))
                                {
                                    TakeDMG(1, transform.position);
                                    

                                }
                            }
                            else
                            {
                                transform.position = new Vector3(RayL.point.x - 8, transform.position.y, 0);
                                if (RayL.collider.CompareTag("HAZARD"))
                                {
                                    TakeDMG(1, transform.position);
                                    

                                }
                            }
                        }
                        else
                        {
                            transform.position = new Vector3(RayL.point.x - 8, transform.position.y, 0);
                            if (RayL.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                

                            }
                        }
                        

                    }
                    else
                    {
                        if(RayR.collider != null)
                        {
                            transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
                            if (RayR.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                

                            }
                        }
                    }
                        break;
                }
                break;
        }
        // Runs for every status after the facing-side push may already have moved the transform.
        WALL_NUDGE();
    }

    /// <summary>
    /// Counts calls in which movement input points toward FACING, and once enough have built up,
    /// probes 16 units ahead. PUSH_COUNTER is not cleared when the input stops, so qualifying calls
    /// need not be consecutive; it is cleared only after a probe.
    /// </summary>
    private void PUSH_CHECK()
    {
        // Bonnie's path can also start a wall slide; the other characters' path only pings or
        // damages.
        if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
        {
            switch (FACING)
            {
                case MotherBrain.DIRECTION.LEFT:
                    // Bonnie's count does not require being grounded, so pushing while airborne
                    // also builds toward the probe.
                    if (MovementVector.x < 0)
                        PUSH_COUNTER++;
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    if (MovementVector.x > 0)
                        PUSH_COUNTER++;
                    break;

            }

            // The probe fires on every third qualifying call, or on any call while ForcedXSpeed is
            // nonzero. Example: holding left into a wall for three calls counts 1, 2, 3; the third
            // call probes and resets the count to 0.
            if (PUSH_COUNTER >= 3 || ForcedXSpeed != 0)
            {
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        // Reaches 16 units from center height, twice WallCheck's reach, so a wall
                        // the player has been snapped 8 units away from is still found.
                        RayL = Physics2D.Raycast(transform.position, -Vector2.right, 16, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayL.collider != null)
                        {
                            // A SPECIALFLOOR collider must carry a Floor component for DOOR_PING
                            // to be called on it; HAZARD is checked only when the tag is not
                            // SPECIALFLOOR.
                            if (RayL.collider.CompareTag("SPECIALFLOOR"))
                            {
                                RayL.collider.GetComponent<Floor>().DOOR_PING();
                            }
                            else if (RayL.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                
                            }
                        }
                        // The slide needs a hit and a WATER state other than IN; the tag plays no
                        // part, so a SPECIALFLOOR or hazard wall can also start a slide after its
                        // effect.
                        if (WATER != WATER_STATE.IN && RayL.collider != null)
                        {
                            // Both alternatives require being airborne: either the combined
                            // vertical speed is at most 2 (YSpeed -3 with ForcedYSpeed 0
                            // qualifies, YSpeed 4 does not), or ForcedXSpeed is negative, carrying
                            // Bonnie toward the left wall.
                            if ((Grounded == false && YSpeed + ForcedYSpeed <= 2) || (Grounded == false && ForcedXSpeed < 0))
                            {
                                // WALL_NUDGE runs before PSTATUS changes, so it picks its ray
                                // heights from the status Bonnie had before the slide.
                                WALL_NUDGE();
                                PSTATUS = STATUS.WALL_SLIDE;
                                ANIM.SetTrigger("WALL_SLIDE");
                                HALT_SPEED();
                                ANIM_FACE(FACING);
                            }
                        }

                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        // Rightward probe from center height, also 16 units; the result is stored
                        // in RayL as on the left side.
                        RayL = Physics2D.Raycast(transform.position, Vector2.right, 16, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayL.collider != null)
                        {
                            if (RayL.collider.CompareTag("SPECIALFLOOR"))
                            {
                                RayL.collider.GetComponent<Floor>().DOOR_PING();
                            }
                            else if (RayL.collider.CompareTag("HAZARD"))
                            {
                                TakeDMG(1, transform.position);
                                
                            }

                            // Here the water and airborne test sits inside the hit check;
                            // ForcedXSpeed must be positive, toward the right wall.
                            if (WATER != WATER_STATE.IN)
                            {
                                if ((Grounded == false && YSpeed + ForcedYSpeed <= 2) || (Grounded == false && ForcedXSpeed > 0))
                                {
                                    WALL_NUDGE();
                                    // Only this right-facing branch sets FRAMES, to 5, before
                                    // entering the slide.
                                    FRAMES = 5;
                                    PSTATUS = STATUS.WALL_SLIDE;
                                    ANIM.SetTrigger("WALL_SLIDE");
                                    HALT_SPEED();
                                    ANIM_FACE(FACING);
                                }
                            }

                        }
                        break;



                }
                // Reset after every probe, hit or not, so the next probe waits for three more
                // qualifying calls unless ForcedXSpeed stays nonzero.
                PUSH_COUNTER = 0;
            }
        }
        else
        {
            // Other characters count only grounded pushes toward FACING, probe on every second
            // such call, ignore ForcedXSpeed and never enter a wall slide.
            switch (FACING)
            {
                case MotherBrain.DIRECTION.LEFT:
                    if((MovementVector.x < 0) && Grounded)
                        PUSH_COUNTER++;
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    if((MovementVector.x > 0) && Grounded)
                        PUSH_COUNTER++;
                    break;

            }

            if (PUSH_COUNTER >= 2)
            {
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        RayL = Physics2D.Raycast(transform.position, -Vector2.right, 16, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayL.collider != null)
                        {
                            // PUSH-tagged colliders are skipped entirely, so they neither ping nor
                            // deal damage.
                            if (!RayL.collider.CompareTag("PUSH"))
                            {
                                if (RayL.collider.CompareTag("SPECIALFLOOR"))
                                {
                                    RayL.collider.GetComponent<Floor>().DOOR_PING();
                                }
                                else if (RayL.collider.CompareTag("HAZARD"))
                                {
                                    TakeDMG(1, transform.position);
                                    
                                }
                            }
                        }
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        RayL = Physics2D.Raycast(transform.position, Vector2.right, 16, (int)MotherBrain.MB.PLAYER_WALL);
                        if (RayL.collider != null)
                        {
                            if (!RayL.collider.CompareTag("PUSH"))
                            {
                                if (RayL.collider.CompareTag("SPECIALFLOOR"))
                                {
                                    RayL.collider.GetComponent<Floor>().DOOR_PING();
                                }
                                else if (RayL.collider.CompareTag("HAZARD"))
                                {
                                    TakeDMG(1, transform.position);
                                    
                                }
                            }
                        }
                        break;



                }
                // Reset after each probe regardless of what the ray found.
                PUSH_COUNTER = 0;
            }
        }
       
    }

    /// <summary>
    /// Returns the combined vertical speed rounded to the nearest integer; Mathf.RoundToInt sends
    /// halves to the even neighbour, so 2.5 gives 2 and 3.5 gives 4.
    /// </summary>
    public int GET_YSPEED()
    {
        return Mathf.RoundToInt(YSpeed + ForcedYSpeed);
        
    }

    /// <summary>
    /// Landing feedback: sound effect 7, a pooled puff, and the crouch animation trigger when
    /// PSTATUS is already CROUCH on landing.
    /// </summary>
    private void LAND_FX()
    {
        PlaySFX(7);

        // The puff is placed 16 units below the transform, the same low height the wall rays use,
        // with z forced to 0.
        OBJ_SPAWNER.MainSpawner.SpawnFromPool("LAND_PUFF", new Vector3(transform.position.x, transform.position.y-16, 0));

        if(PSTATUS == STATUS.CROUCH)
        {
            ANIM.SetTrigger("CROUCH");
        }
    }

    /// <summary>
    /// Pushes the player out of walls on both sides, left first and then right, with 8-unit rays.
    /// Ray height follows status: low only for crouch-like states, center only for ANIMATION_LOCK
    /// outside Bonnie's crouch holds, and both center and low for every other status.
    /// </summary>
    private void WALL_NUDGE()
    {
        // Zero offset starts the rays at the transform's own height; for ANIMATION_LOCK it stays
        // zero unless the inner switch sets it.
        Vector3 faceyPos = new Vector3(0, 0, 0);
        switch(PSTATUS)
        {
            // POWER_SLIDE, CROUCH_THROW and CROUCH move the shared rays below the switch to 16
            // units under the transform.
            case STATUS.POWER_SLIDE:
                faceyPos = new Vector3(0, -16, 0);
                break;
            case STATUS.CROUCH_THROW:
                faceyPos = new Vector3(0, -16, 0);
                break;
            case STATUS.CROUCH:
                faceyPos = new Vector3(0, -16, 0);
                break;
            // For characters other than Bonnie, or for a held status other than CROUCH and
            // CROUCH_THROW, the offset stays zero, so only center-height rays run below.
            case STATUS.ANIMATION_LOCK:

                switch (ACTIVE_CHARACTER)
                {
                    case CHARACTER.BONNIE:
                        switch (HELD_STATUS)
                        {
                            case STATUS.CROUCH:
                                faceyPos = new Vector3(0, -16, 0);
                                break;
                            case STATUS.CROUCH_THROW:
                                faceyPos = new Vector3(0, -16, 0);
                                break;
                        }

                        break;
                }

                break;

            // Every other status checks center height here, then switches the offset to -16 so
            // that the shared code after the switch repeats the check at the low height.
            default:
                faceyPos = new Vector3(0, 0, 0);
                // Left side first: a wall within 8 units to the left moves x to 8 units right of
                // the hit.
                Ray2 = Physics2D.Raycast(transform.position + faceyPos, -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                if (Ray2.collider != null)
                {
                    transform.position = new Vector3(Ray2.point.x + 8, transform.position.y, 0);
                    if (Ray2.collider.CompareTag("HAZARD"))
                    {
                        TakeDMG(1, transform.position);
                        

                    }
                }

                // The right ray starts from wherever the left push just left the transform. With
                // walls on both sides closer than 8, the right push is applied last and wins.
                // Example: at x=100 with walls at 95 and 104, x goes to 103 and then to 96.
                Ray1 = Physics2D.Raycast(transform.position + faceyPos, Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
                if (Ray1.collider != null)
                {
                    transform.position = new Vector3(Ray1.point.x - 8, transform.position.y, 0);
                    if (Ray1.collider.CompareTag("HAZARD"))
                    {
                        TakeDMG(1, transform.position);
                        

                    }
                }
                faceyPos = new Vector3(0, -16, 0);
                break;
        }
        // Shared pass at the chosen offset: -16 for crouch-like states and after the default case,
        // 0 for the remaining ANIMATION_LOCK cases.
        Ray2 = Physics2D.Raycast(transform.position + faceyPos, -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
        if (Ray2.collider != null)
        {
            transform.position = new Vector3(Ray2.point.x + 8, transform.position.y, 0);
            if (Ray2.collider.CompareTag("HAZARD"))
            {
                TakeDMG(1, transform.position);
                

            }

        }

        // Right side of the shared pass, again cast from the position the left push may have
        // changed; Ray1 and Ray2 are overwritten on every call.
        Ray1 = Physics2D.Raycast(transform.position + faceyPos, Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
        if (Ray1.collider != null)
        {
            transform.position = new Vector3(Ray1.point.x - 8, transform.position.y, 0);
            if (Ray1.collider.CompareTag("HAZARD"))
            {
                TakeDMG(1, transform.position);
                

            }

        }
    }

    /// <summary>
    /// Leaves the WINGS status by calling GameMaster.GM.BGM.PLAY_FOOD(0, false), firing the REVIVE
    /// trigger, returning to NORMAL through CHANGE_PSTATE and calling Ball.Hide(false). In any
    /// other status it does nothing, so extra calls have no effect.
    /// </summary>
    private void END_WINGS()
    {
        if(PSTATUS == STATUS.WINGS)
        {
            GameMaster.GM.BGM.PLAY_FOOD(0, false);
            ANIM.SetTrigger("REVIVE");
            CHANGE_PSTATE(STATUS.NORMAL);
            Ball.Hide(false);
        }
    }
}
