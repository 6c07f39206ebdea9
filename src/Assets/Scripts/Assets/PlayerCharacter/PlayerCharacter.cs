/*
 * Handles the player's contact with floors, crushing geometry and interaction triggers.
 * GroundCheck casts four short downward rays against a layer mask chosen by the current state,
 * snaps the position onto a hit and passes the floor object to GROUND_ON. GROUND_ON resets
 * vertical motion, ends floating or wings states, parents the player to moving floors and calls
 * the floor's LandOn or StepOn. Grounded is the shared state tying these together: GROUND_ON reads
 * the previous value to tell a landing from a step and sets it true only at its end. CRUSHCHECK
 * kills the player when two opposing rays meet tagged crushing geometry too close together, and
 * the FORCED_ methods run the same ground snap and trigger checks on demand.
 */
using UnityEngine;
using DIRECTION = MotherBrain.DIRECTION;

public partial class PlayerCharacter : MonoBehaviour
{
    #region COLLISIONS

    /// <summary>
    /// Every call site first snaps the position onto the hit and passes R.collider.gameObject as
    /// GROUND, so GROUND and R.collider are the same object. Grounded still holds its value from
    /// before this contact until the last line, so each branch below uses !Grounded to mean this is
    /// the landing call.
    /// </summary>
    void GROUND_ON(GameObject GROUND, RaycastHit2D R)
    {
        // Only on the landing call: the landing effect plays and, in arcade mode, the level's
        // combo is ended, so standing on a floor does not end combos again.
        if (!Grounded)
        {
            LAND_FX();
            if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
            {
                GameMaster.GM.LEVEL.END_COMBO();
            }
        }

        // Every floor contact stops vertical speed and sets WILLE back to 10. The FLOATING case
        // below overrides this to 0.
        YSpeed = 0;
        WILLE = 10;
        
        switch (PSTATUS)
        {
            // Leaving a float clears both the normal and the forced vertical speed, tells Ball the
            // float is over and returns to NORMAL. It leaves WILLE at 0 instead of the 10 set
            // above.
            case STATUS.FLOATING:
                //Ball Check for Floating, bc bald.
                GameMaster.GM.BGM.PLAY_FOOD(0, false);
                YSpeed = 0;
                ForcedYSpeed = 0;
                Ball.Float_Over();
                WILLE = 0;
                CHANGE_PSTATE(STATUS.NORMAL);
                break;
            // Touching any floor while in WINGS ends the wings state.
            case STATUS.WINGS:
                END_WINGS(); break;
        }

        // MOVINGFLOOR and CRUSH floors make the player a child of the floor's transform, so the
        // player is carried along when the floor moves. A later contact with a plain floor, or
        // leaving the ground, clears the parent again.
        if (GROUND.tag == "MOVINGFLOOR")
        {
            //Apply a Parent if ground = Moving.
            transform.parent = GROUND.transform;
            
            if (!Grounded)
            {
                // LandOn is called on the first contact and StepOn on each later contact with the
                // same or another floor. The collider must carry a Floor component, or
                // GetComponent returns null and the call throws.
                R.collider.GetComponent<Floor>().LandOn(this);
            }
            else
            {
                R.collider.GetComponent<Floor>().StepOn(this);
            }
        }
        else if (GROUND.tag == "CRUSH")
        {
            //Apply a Parent if ground = Moving.
            transform.parent = GROUND.transform;
            
            if (!Grounded)
            {
                R.collider.GetComponent<Floor>().LandOn(this);
            }
            else
            {
                R.collider.GetComponent<Floor>().StepOn(this);
            }
        }
        else if (GROUND.CompareTag("HAZARD"))
        {
            // A hazard deals 1 damage at the player's position and gets no LandOn or StepOn. Each
            // GroundCheck that lands on it calls TakeDMG again. The parent is left unchanged.
            TakeDMG(1, transform.position);
        }
        else if (GROUND.tag == "SPECIALFLOOR")
        {
            // Special floors get LandOn or StepOn like other floors, but the current parent is
            // neither set nor cleared here.
            if (!Grounded)
            {
                GROUND.GetComponent<Floor>().LandOn(this);
            }
            else
            {
                GROUND.GetComponent<Floor>().StepOn(this);
            }
        }
        else
        {
            // Any other tag is treated as a plain floor, so the parent left by a moving floor is
            // cleared. Every object on the probed layers that has no special tag must have a Floor
            // component.
            transform.parent = null;
            if (!Grounded)
            {
                GROUND.GetComponent<Floor>().LandOn(this);
            }
            else
            {
                GROUND.GetComponent<Floor>().StepOn(this);
            }
        }

        // YSpeed was zeroed above, so this only fires if one of the calls above left it negative.
        // The player then enters ANIMATION_LOCK with FRAMES set to 36.
        if (PSTATUS == STATUS.SCYTHE_DROP && YSpeed < 0)
        {
            PlaySFX(41);
            FRAMES = 36;
            CHANGE_PSTATE(STATUS.ANIMATION_LOCK);
        }
        // Set last so that every landing check above saw the previous value. The next contact
        // counts as a step.
        Grounded = true;
    }

    /// <summary>
    /// Snaps the player onto the floor under the feet or marks them airborne. It picks the layer
    /// mask from the state: CIELING while ghosting, GROUND otherwise. The cutscene branch differs
    /// from the other two only in the state handling noted below.
    /// </summary>
    public void GroundCheck()
    {
        //Ground 
        switch (PSTATUS)
        {
            // While hanging or climbing no probing happens at all, so Grounded, the parent and the
            // position stay as they were.
            case STATUS.HANG: break;
            case STATUS.CLIMB: break;
            default:

                // Ghosting stands on colliders in the CIELING layer instead of GROUND. Each ray
                // starts 20 below the pivot and reaches down 4, so it finds a surface 20 to 24
                // below the pivot. The snap puts the pivot 24 above the hit: a hit at y 108.2 puts
                // the pivot at y 132.2, before any rounding.
                if (SPECIALSTATE == SPECIAL.GHOSTING)
                {
                    //Gravity check
                    RayL = Physics2D.Raycast(transform.position + new Vector3(6, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.CIELING);
                    RayM = Physics2D.Raycast(transform.position + new Vector3(2, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.CIELING);
                    Ray2 = Physics2D.Raycast(transform.position + new Vector3(-2, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.CIELING);
                    RayR = Physics2D.Raycast(transform.position + new Vector3(-6, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.CIELING);

                    // The rays sit at x offsets +6, +2, -2 and -6. If the +6 ray hits, only the +2
                    // ray decides. The -6/-2 pair is only consulted when the +6 ray misses. For
                    // example, +6 hits, +2 misses, and both -2 and -6 hit: the player is still set
                    // airborne.
                    if (RayL.collider != null)
                    {
                        //Virtual Floor Movement
                        if (RayM.collider != null)
                        {
                            //Ghost Forcing
                            switch (FORCEDDIR)
                            {
                                // No forced direction: snap and land. Subtracting 2 from the hit x
                                // undoes the ray's +2 start offset, so x stays the same, just
                                // rounded. Example: pivot (10.4, 130.7), hit (12.4, 108.2), new
                                // position (10, 132).
                                case DIRECTION.NULL:
                                    {
                                        transform.position = new Vector2(Mathf.Round(-2 + RayM.point.x), Mathf.Round(24 + RayM.point.y));
                                        GROUND_ON(RayM.collider.gameObject, RayM);
                                    }
                                    break;
                                // A forced downward move ends on contact. The state returns to
                                // NORMAL and the forced direction and speed are cleared before
                                // landing.
                                case DIRECTION.DOWN:
                                    {
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = DIRECTION.NULL;
                                        ForcedYSpeed = 0;
                                        transform.position = new Vector2(Mathf.Round(-2 + RayM.point.x), Mathf.Round(24 + RayM.point.y));
                                        GROUND_ON(RayM.collider.gameObject, RayM);
                                    }
                                    break;
                                // A diagonal forced move becomes horizontal. There is no snap and
                                // no GROUND_ON on this call, so Grounded keeps its old value.
                                case DIRECTION.DOWNLEFT:
                                    {
                                        FORCEDDIR = DIRECTION.LEFT;
                                    }
                                    break;
                                case DIRECTION.DOWNRIGHT:
                                    {
                                        FORCEDDIR = DIRECTION.RIGHT;
                                    }
                                    break;
                                // Every other forced direction lands here, including LEFT and
                                // RIGHT set by the two cases above on an earlier call. Trace:
                                // DOWNLEFT turns into LEFT on one call, and on the next call this
                                // case returns to NORMAL, clears the forced motion and lands.
                                default:
                                    {
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = DIRECTION.NULL;
                                        ForcedYSpeed = 0;
                                        transform.position = new Vector2(Mathf.Round(-2 + RayM.point.x), Mathf.Round(24 + RayM.point.y));
                                        GROUND_ON(RayM.collider.gameObject, RayM);
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            //No ground to stand in, but anim check = Jump pops off.
                            if (Grounded)
                            {
                                ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                // Bonnie with forced horizontal speed and downward input pops off
                                // the edge with an upward speed of 1.5. CROUCH is reset first so
                                // that a crouch trigger that is still pending does not fire after
                                // the jump.
                                if (ACTIVE_CHARACTER == CHARACTER.BONNIE && ForcedXSpeed != 0 && InputVertical < 0)
                                {
                                    Grounded = false;
                                    ANIM.ResetTrigger("CROUCH");
                                    ANIM.SetTrigger("JUMP");
                                    YSpeed = 1.5f;
                                }
                            }
                            // Leaving the floor always drops the parent, so a moving floor no
                            // longer carries the player. Grounded ends false whether or not the
                            // pop-off ran.
                            transform.parent = null;
                            Grounded = false;
                        }
                    }
                    else
                    {
                        //Virtual Floor Movement
                        if (RayR.collider != null)
                        {
                            // In this path the snap happens before the switch and is not rounded.
                            // Adding 2 undoes the -2 ray offset: hit (8.4, 108.2) gives (10.4,
                            // 132.2). DOWNLEFT and DOWNRIGHT therefore still snap here, unlike in
                            // the +2 path.
                            if (Ray2.collider != null)
                            {
                                //Virtual Floor Movement
                                transform.position = Ray2.point + new Vector2(2, 24);
                                // Speed and WILLE are reset here directly, because the diagonal
                                // cases below skip GROUND_ON.
                                YSpeed = 0;
                                WILLE = 10;
                                // There is no separate DOWN case in this switch, so DOWN takes the
                                // default case, which has the same effect as the DOWN case in the
                                // +2 path.
                                switch (FORCEDDIR)
                                {
                                    case DIRECTION.NULL:
                                        {
                                            transform.position = Ray2.point + new Vector2(2, 24);
                                            GROUND_ON(Ray2.collider.gameObject, Ray2);
                                        }
                                        break;
                                    case DIRECTION.DOWNLEFT:
                                        {
                                            FORCEDDIR = DIRECTION.LEFT;
                                        }
                                        break;
                                    case DIRECTION.DOWNRIGHT:
                                        {
                                            FORCEDDIR = DIRECTION.RIGHT;
                                        }
                                        break;
                                    default:
                                        {
                                            CHANGE_PSTATE(STATUS.NORMAL);
                                            FORCEDDIR = DIRECTION.NULL;
                                            ForcedYSpeed = 0;
                                            transform.position = Ray2.point + new Vector2(2, 24);
                                            GROUND_ON(Ray2.collider.gameObject, Ray2);
                                        }
                                        break;
                                }
                                // Set whatever the forced direction, so even the diagonal cases
                                // count as grounded and reach REPOWER_POCKET below.
                                Grounded = true;
                            }
                            else
                            {
                                //No ground to stand in, but anim check = Jump pops off.
                                if (Grounded)
                                {
                                    ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                    if (ACTIVE_CHARACTER == CHARACTER.BONNIE && ForcedXSpeed != 0 && InputVertical < 0)
                                    {
                                        Grounded = false;
                                        ANIM.ResetTrigger("CROUCH");
                                        ANIM.SetTrigger("JUMP");
                                        YSpeed = 1.5f;
                                    }
                                }
                                transform.parent = null;
                                Grounded = false;
                            }
                        }
                        else
                        {
                            //No ground to stand in, but anim check = Jump pops off.
                            if (Grounded)
                            {
                                ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                if (ACTIVE_CHARACTER == CHARACTER.BONNIE && ForcedXSpeed != 0 && InputVertical < 0)
                                {
                                    Grounded = false;
                                    ANIM.ResetTrigger("CROUCH");
                                    ANIM.SetTrigger("JUMP");
                                    YSpeed = 1.5f;
                                }
                            }
                            transform.parent = null;
                            Grounded = false;
                        }
                    }
                    // A grounded result overrides any FEET_FIRST set earlier in this call and
                    // re-empowers the pocket item. REPOWER_POCKET only refreshes the UI when the
                    // state actually changes.
                    if (Grounded)
                    {
                        ANIM_MODS = ANIMATION_MODS.NORMAL;
                        REPOWER_POCKET();
                    }
                }
                else if (PSTATUS == STATUS.CUTSCENE)
                {
                    // Cutscenes probe GROUND with the same geometry. There is no Bonnie pop-off.
                    // The DOWN case and the -2 path's default case clear the forced motion without
                    // calling CHANGE_PSTATE, so the cutscene state survives those landings.
                    RayL = Physics2D.Raycast(transform.position + new Vector3(6, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.GROUND);
                    RayM = Physics2D.Raycast(transform.position + new Vector3(2, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.GROUND);
                    Ray2 = Physics2D.Raycast(transform.position + new Vector3(-2, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.GROUND);
                    RayR = Physics2D.Raycast(transform.position + new Vector3(-6, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.GROUND);

                    if (RayL.collider != null)
                    {
                        //Virtual Floor Movement
                        if (RayM.collider != null)
                        {
                            switch (FORCEDDIR)
                            {
                                case DIRECTION.NULL:
                                    {
                                        transform.position = new Vector2(Mathf.Round(-2 + RayM.point.x), Mathf.Round(24 + RayM.point.y));
                                        GROUND_ON(RayM.collider.gameObject, RayM);
                                    }
                                    break;
                                // Unlike the other two branches, DOWN here does not return the
                                // state to NORMAL.
                                case DIRECTION.DOWN:
                                    {
                                        FORCEDDIR = DIRECTION.NULL;
                                        ForcedYSpeed = 0;
                                        transform.position = new Vector2(Mathf.Round(-2 + RayM.point.x), Mathf.Round(24 + RayM.point.y));
                                        GROUND_ON(RayM.collider.gameObject, RayM);
                                    }
                                    break;
                                case DIRECTION.DOWNLEFT:
                                    {
                                        FORCEDDIR = DIRECTION.LEFT;
                                    }
                                    break;
                                case DIRECTION.DOWNRIGHT:
                                    {
                                        FORCEDDIR = DIRECTION.RIGHT;
                                    }
                                    break;
                                default:
                                    {
                                        // This default case does switch to NORMAL, so a forced
                                        // LEFT, RIGHT or other direction still ends a cutscene
                                        // state when the +2 ray finds ground.
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = DIRECTION.NULL;
                                        ForcedYSpeed = 0;
                                        transform.position = new Vector2(Mathf.Round(-2 + RayM.point.x), Mathf.Round(24 + RayM.point.y));
                                        GROUND_ON(RayM.collider.gameObject, RayM);
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            //No ground to stand in, but anim check = Jump pops off.
                            if (Grounded)
                            {
                                ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                            }
                            transform.parent = null;
                            Grounded = false;
                        }
                    }
                    else
                    {
                        //Virtual Floor Movement
                        if (RayR.collider != null)
                        {
                            if (Ray2.collider != null)
                            {
                                //Virtual Floor Movement
                                transform.position = Ray2.point + new Vector2(2, 24);
                                YSpeed = 0;
                                WILLE = 10;
                                switch (FORCEDDIR)
                                {
                                    case DIRECTION.NULL:
                                        {
                                            transform.position = Ray2.point + new Vector2(2, 24);
                                            GROUND_ON(Ray2.collider.gameObject, Ray2);
                                        }
                                        break;
                                    case DIRECTION.DOWNLEFT:
                                        {
                                            FORCEDDIR = DIRECTION.LEFT;
                                        }
                                        break;
                                    case DIRECTION.DOWNRIGHT:
                                        {
                                            FORCEDDIR = DIRECTION.RIGHT;
                                        }
                                        break;
                                    default:
                                        {
                                            // The -2 path's default case keeps the current state,
                                            // clearing only the forced direction and speed.
                                            FORCEDDIR = DIRECTION.NULL;
                                            ForcedYSpeed = 0;
                                            transform.position = Ray2.point + new Vector2(2, 24);
                                            GROUND_ON(Ray2.collider.gameObject, Ray2);
                                        }
                                        break;
                                }
                                Grounded = true;
                            }
                            else
                            {
                                //No ground to stand in, but anim check = Jump pops off.
                                if (Grounded)
                                {
                                    ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                }
                                transform.parent = null;
                                Grounded = false;
                            }
                        }
                        else
                        {
                            //No ground to stand in, but anim check = Jump pops off.
                            if (Grounded)
                            {
                                ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                            }
                            transform.parent = null;
                            Grounded = false;
                        }
                    }
                    if (Grounded)
                    {
                        ANIM_MODS = ANIMATION_MODS.NORMAL;
                        REPOWER_POCKET();
                    }
                }
                else
                {
                    //Gravity check
                    RayL = Physics2D.Raycast(transform.position + new Vector3(6, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.GROUND);
                    // Normal play repeats the ghosting logic step for step against the GROUND
                    // mask.
                    RayM = Physics2D.Raycast(transform.position + new Vector3(2, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.GROUND);
                    Ray2 = Physics2D.Raycast(transform.position + new Vector3(-2, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.GROUND);
                    RayR = Physics2D.Raycast(transform.position + new Vector3(-6, -20, 0), -Vector2.up, 4, (int)MotherBrain.MB.GROUND);

                    // Same decision order as the ghosting branch: the +6/+2 pair first, and the
                    // -6/-2 pair only when +6 misses.
                    if (RayL.collider != null)
                    {
                        //Virtual Floor Movement
                        if (RayM.collider != null)
                        {
                            switch (FORCEDDIR)
                            {
                                case DIRECTION.NULL:
                                    {
                                        transform.position = new Vector2(Mathf.Round(-2 + RayM.point.x), Mathf.Round(24 + RayM.point.y));
                                        GROUND_ON(RayM.collider.gameObject, RayM);
                                    }
                                    break;
                                case DIRECTION.DOWN:
                                    {
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = DIRECTION.NULL;
                                        ForcedYSpeed = 0;
                                        transform.position = new Vector2(Mathf.Round(-2 + RayM.point.x), Mathf.Round(24 + RayM.point.y));
                                        GROUND_ON(RayM.collider.gameObject, RayM);
                                    }
                                    break;
                                case DIRECTION.DOWNLEFT:
                                    {
                                        FORCEDDIR = DIRECTION.LEFT;
                                    }
                                    break;
                                case DIRECTION.DOWNRIGHT:
                                    {
                                        FORCEDDIR = DIRECTION.RIGHT;
                                    }
                                    break;
                                default:
                                    {
                                        CHANGE_PSTATE(STATUS.NORMAL);
                                        FORCEDDIR = DIRECTION.NULL;
                                        ForcedYSpeed = 0;
                                        transform.position = new Vector2(Mathf.Round(-2 + RayM.point.x), Mathf.Round(24 + RayM.point.y));
                                        GROUND_ON(RayM.collider.gameObject, RayM);
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            //No ground to stand in, but anim check = Jump pops off.
                            if (Grounded)
                            {
                                ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                if (ACTIVE_CHARACTER == CHARACTER.BONNIE && ForcedXSpeed != 0 && InputVertical < 0)
                                {
                                    Grounded = false;
                                    ANIM.ResetTrigger("CROUCH");
                                    ANIM.SetTrigger("JUMP");
                                    YSpeed = 1.5f;
                                }
                            }
                            transform.parent = null;
                            Grounded = false;
                        }
                    }
                    else
                    {
                        //Virtual Floor Movement
                        if (RayR.collider != null)
                        {
                            if (Ray2.collider != null)
                            {
                                //Virtual Floor Movement
                                transform.position = Ray2.point + new Vector2(2, 24);
                                YSpeed = 0;
                                WILLE = 10;
                                switch (FORCEDDIR)
                                {
                                    case DIRECTION.NULL:
                                        {
                                            transform.position = Ray2.point + new Vector2(2, 24);
                                            GROUND_ON(Ray2.collider.gameObject, Ray2);
                                        }
                                        break;
                                    case DIRECTION.DOWNLEFT:
                                        {
                                            FORCEDDIR = DIRECTION.LEFT;
                                        }
                                        break;
                                    case DIRECTION.DOWNRIGHT:
                                        {
                                            FORCEDDIR = DIRECTION.RIGHT;
                                        }
                                        break;
                                    default:
                                        {
                                            CHANGE_PSTATE(STATUS.NORMAL);
                                            FORCEDDIR = DIRECTION.NULL;
                                            ForcedYSpeed = 0;
                                            transform.position = Ray2.point + new Vector2(2, 24);
                                            GROUND_ON(Ray2.collider.gameObject, Ray2);
                                        }
                                        break;
                                }
                                Grounded = true;
                            }
                            else
                            {
                                //No ground to stand in, but anim check = Jump pops off.
                                if (Grounded)
                                {
                                    ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                    if (ACTIVE_CHARACTER == CHARACTER.BONNIE && ForcedXSpeed != 0 && InputVertical < 0)
                                    {
                                        Grounded = false;
                                        ANIM.ResetTrigger("CROUCH");
                                        ANIM.SetTrigger("JUMP");
                                        YSpeed = 1.5f;
                                    }
                                }
                                transform.parent = null;
                                Grounded = false;
                            }
                        }
                        else
                        {
                            //No ground to stand in, but anim check = Jump pops off.
                            if (Grounded)
                            {
                                ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
                                if (ACTIVE_CHARACTER == CHARACTER.BONNIE && ForcedXSpeed != 0 && InputVertical < 0)
                                {
                                    Grounded = false;
                                    ANIM.ResetTrigger("CROUCH");
                                    ANIM.SetTrigger("JUMP");
                                    YSpeed = 1.5f;
                                }
                            }
                            transform.parent = null;
                            Grounded = false;
                        }
                    }
                    if (Grounded)
                    {
                        ANIM_MODS = ANIMATION_MODS.NORMAL;
                        REPOWER_POCKET();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Items on this list are put into EMPOWERED on each grounded GroundCheck. The guard keeps the
    /// UI refresh to one call per change instead of one per grounded frame.
    /// </summary>
    public void REPOWER_POCKET()
    {
        // Six items behave the same. OATH_WRAP and any other value leave ARTIFACT_STATE and the UI
        // untouched.
        switch (POCKET)
        {
            case POCKET_ITEM.LORE_BOOK:
                if (ARTIFACT_STATE != SPECIAL.EMPOWERED)
                {
                    ARTIFACT_STATE = SPECIAL.EMPOWERED;
                    GameMaster.GM.UI.Update_POCKET(POCKET);
                }
                break;
            case POCKET_ITEM.FORGE_ARMOR:
                if (ARTIFACT_STATE != SPECIAL.EMPOWERED)
                {
                    ARTIFACT_STATE = SPECIAL.EMPOWERED;
                    GameMaster.GM.UI.Update_POCKET(POCKET);
                }
                break;
            case POCKET_ITEM.SPARK_BANGLE:
                if (ARTIFACT_STATE != SPECIAL.EMPOWERED)
                {
                    ARTIFACT_STATE = SPECIAL.EMPOWERED;
                    GameMaster.GM.UI.Update_POCKET(POCKET);
                }
                break;
            case POCKET_ITEM.HEARTH_BOOT:
                if (ARTIFACT_STATE != SPECIAL.EMPOWERED)
                {
                    ARTIFACT_STATE = SPECIAL.EMPOWERED;
                    GameMaster.GM.UI.Update_POCKET(POCKET);
                }
                break;
            case POCKET_ITEM.MOURN_SUIT:
                if (ARTIFACT_STATE != SPECIAL.EMPOWERED)
                {
                    ARTIFACT_STATE = SPECIAL.EMPOWERED;
                    GameMaster.GM.UI.Update_POCKET(POCKET);
                }
                break;
            case POCKET_ITEM.GRAVE_MASK:
                if (ARTIFACT_STATE != SPECIAL.EMPOWERED)
                {
                    ARTIFACT_STATE = SPECIAL.EMPOWERED;
                    GameMaster.GM.UI.Update_POCKET(POCKET);
                }
                break;
            case POCKET_ITEM.OATH_WRAP:
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Both horizontal rays start 12 below the pivot and reach 18 along the WALL mask in opposite
    /// directions. Because they share an origin, the distance between the two hits is the sum of
    /// the two hit distances.
    /// </summary>
    public void CRUSHCHECK()
    {
        //CHECK FOR CRUSHING SHIT, UHGH
        RayL = Physics2D.Raycast(transform.position - Vector3.up * 12, -Vector2.right, 18, (int)MotherBrain.MB.WALL);
        RayM = Physics2D.Raycast(transform.position - Vector3.up * 12, Vector2.right, 18, (int)MotherBrain.MB.WALL);

        // Death needs both sides blocked and at least one side tagged CRUSH. Example: a CRUSH wall
        // 1 to the left and any wall 2 to the right are 3 apart, which is under 4, so the player
        // dies.
        if (RayL.collider != null && RayM.collider != null)
        {
            if (RayL.collider.CompareTag("CRUSH") || RayM.collider.CompareTag("CRUSH"))
            {
                if (Vector2.Distance(RayL.point, RayM.point) < 4)
                {
                    Death();
                }
            }
        }            

        // The vertical check reads the ground below on GROUND and the space above on CIELING. Both
        // rays start below the pivot, so the upward ray also passes through the player's own
        // height.
        switch (PSTATUS)
        {
            // Charging, power slide and crouch start 20 below the pivot, reach 18 each way and die
            // under 4. The wider default test below would otherwise kill the player in these
            // states in tighter gaps.
            case STATUS.CHARGING:
                //CHECK FOR CRUSHING SHIT down
                RayL = Physics2D.Raycast(transform.position - Vector3.up * 20, -Vector2.up, 18, (int)MotherBrain.MB.GROUND);
                RayM = Physics2D.Raycast(transform.position - Vector3.up * 20, Vector2.up, 18, (int)MotherBrain.MB.CIELING);

                if (RayL.collider != null && RayM.collider != null)
                {
                    if (RayL.collider.CompareTag("CRUSH") || RayM.collider.CompareTag("CRUSH"))
                    {
                        if (Vector2.Distance(RayL.point, RayM.point) < 4)
                        {
                            Death();
                        }
                        // Once a CRUSH tag is seen in these states the method returns whether or
                        // not the gap was small enough to kill.
                        return;
                    }
                }
                break;
            case STATUS.POWER_SLIDE:
                RayL = Physics2D.Raycast(transform.position - Vector3.up * 20, -Vector2.up, 18, (int)MotherBrain.MB.GROUND);
                RayM = Physics2D.Raycast(transform.position - Vector3.up * 20, Vector2.up, 18, (int)MotherBrain.MB.CIELING);

                if (RayL.collider != null && RayM.collider != null)
                {
                    if (RayL.collider.CompareTag("CRUSH") || RayM.collider.CompareTag("CRUSH"))
                    {
                        if (Vector2.Distance(RayL.point, RayM.point) < 4)
                        {
                            Death();
                        }
                        return;
                    }
                }
                break;
            case STATUS.CROUCH:
                RayL = Physics2D.Raycast(transform.position - Vector3.up * 20, -Vector2.up, 18, (int)MotherBrain.MB.GROUND);
                RayM = Physics2D.Raycast(transform.position - Vector3.up * 20, Vector2.up, 18, (int)MotherBrain.MB.CIELING);

                if (RayL.collider != null && RayM.collider != null)
                {
                    if (RayL.collider.CompareTag("CRUSH") || RayM.collider.CompareTag("CRUSH"))
                    {
                        if (Vector2.Distance(RayL.point, RayM.point) < 4)
                        {
                            Death();
                        }
                        return;
                    }
                }
                break;
            default:
                // The default test starts 12 below the pivot and reaches 24 each way.
                RayL = Physics2D.Raycast(transform.position - Vector3.up * 12, -Vector2.up, 24, (int)MotherBrain.MB.GROUND);
                RayM = Physics2D.Raycast(transform.position - Vector3.up * 12, Vector2.up, 24, (int)MotherBrain.MB.CIELING);

                if (RayL.collider != null && RayM.collider != null)
                {
                    if (RayL.collider.CompareTag("CRUSH") || RayM.collider.CompareTag("CRUSH"))
                    {
                        // In the default state the two hits must be under 24 apart. Example:
                        // ground 10 below the origin and a CRUSH ceiling 13 above it gives 23, so
                        // the player dies.
                        if (Vector2.Distance(RayL.point, RayM.point) < 24)
                        {
                            Death();
                        }
                    }
                }
                break;

        }


    }
    
    /// <summary>
    /// Used by FORCED_ROOM_CHECK to place the player on the floor directly under the pivot, up to
    /// 400 below. If nothing is hit, the position and Grounded stay unchanged.
    /// </summary>
    void FORCE_GROUND()
    {
        RayM = Physics2D.Raycast(transform.position, -Vector2.up, 400, (int)MotherBrain.MB.GROUND);
        if (RayM.collider != null)
        {
            // Grounded is set true before GROUND_ON runs. GROUND_ON therefore treats this as a
            // step: it calls StepOn instead of LandOn and skips the landing effect and the combo
            // end.
            transform.position = RayM.point + Vector2.up * 24;
            Grounded = true;
            YSpeed = 0;
            WILLE = 10;
            // The forced-direction handling matches GroundCheck. The diagonal cases turn
            // horizontal and skip GROUND_ON, but still keep the snap and Grounded set above.
            switch (FORCEDDIR)
            {
                case DIRECTION.NULL:
                    {
                        transform.position = RayM.point + Vector2.up * 24;
                        GROUND_ON(RayM.collider.gameObject, RayM);
                    }
                    break;
                case DIRECTION.DOWNLEFT:
                    {
                        FORCEDDIR = DIRECTION.LEFT;
                    }
                    break;
                case DIRECTION.DOWNRIGHT:
                    {
                        FORCEDDIR = DIRECTION.RIGHT;
                    }
                    break;
                default:
                    {
                        CHANGE_PSTATE(STATUS.NORMAL);
                        FORCEDDIR = DIRECTION.NULL;
                        ForcedYSpeed = 0;
                        transform.position = RayM.point + Vector2.up * 24;
                        GROUND_ON(RayM.collider.gameObject, RayM);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// BoxCastAll with a zero direction and zero distance acts as an overlap test. The 12 by 24 box
    /// is centered 8 below the pivot.
    /// </summary>
    public void FORCED_INT_TOUCH()
    {
        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, (int)MotherBrain.MB.PLAYERTRIGGERS);
        if (Struck.Length != 0)
        {
            foreach (RaycastHit2D R in Struck)
            {
                // Only the first INT-tagged result gets Interact. Vertical input is cleared first,
                // and the return keeps any other overlapping interactables from being triggered in
                // the same call.
                if (R.collider.CompareTag("INT"))
                {
                    InputVertical = 0;
                    R.collider.gameObject.GetComponent<Interactable>().Interact(this);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Outside the overworld this grounds the player, stops movement and plays the revive
    /// animation. In both cases it moves the camera target to the player and notifies the triggers
    /// under the feet.
    /// </summary>
    public void FORCED_ROOM_CHECK(bool OVERWORLD)
    {
        //Substitute for ground check so it can be force checked.
        if (!OVERWORLD)
        {
            // FORCE_GROUND runs first so that the camera target and the trigger box below use the
            // snapped position.
            FORCE_GROUND();
            MovementVector = Vector2.zero;
            InputVertical = 0;
            // CROUCH is reset so that a pending crouch trigger cannot play after REVIVE.
            ANIM.ResetTrigger("CROUCH");
            ANIM.SetTrigger("REVIVE");
        }
        CAM_TAR.position = transform.position;

        //SCREEN SHIFTER CHECK
        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 20), new Vector2(16, 16), 0, Vector2.zero, 0, (int)MotherBrain.MB.PLAYERTRIGGERS);
        // A 16 by 16 box centered 20 below the pivot is overlapped against PLAYERTRIGGERS.
        if (Struck.Length != 0)
        {
            foreach (RaycastHit2D R in Struck)
            {

                if (R.collider.CompareTag("INT"))
                {
                    // Unlike FORCED_INT_TOUCH there is no early return, so every INT-tagged
                    // trigger in the box gets Contact. Each one must carry an Interactable
                    // component.
                    R.collider.gameObject.GetComponent<Interactable>().Contact(this);
                }
            }
        }
    }

    public void FORCE_CD_INT()
    {
        // When CurInt is null nothing happens. Otherwise its CD method is called.
        if (CurInt != null)
        {
            CurInt.CD();
        }
    }

    #endregion
}
