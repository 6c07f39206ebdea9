/*
 * Runs the player's per-state overlap checks against trigger colliders, and a three-ray wall probe
 * that turns hits into a direction. TriggerChecks first handles special movement states
 * (overworld, climb, tightrope, wings, scythe dash, hang, cannon, vaulting), each with its own box
 * and tag rules, and returns early. Other states pick a box by pose, send each overlapped collider
 * by tag to Interactable, Enemy or Hazard handlers, and track water and secret areas. EnterWater
 * and EnterReveal are called only when the stored WATER or REVEAL_STATE disagrees with what the
 * scan found. ANGLE_CHECK stores its hits in the Ray1, Ray2 and RayM fields and can set
 * ForcedXSpeed, which the crouch branch of TriggerChecks reads.
 */
using System;
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Each check overlaps a box with MotherBrain.MB.PLAYERTRIGGERS and reacts to colliders by tag,
    /// so every object tagged INT, ENEMY or HAZARD must carry the matching component; otherwise
    /// GetComponent returns null and the call throws. Results are kept in the Struck field, which
    /// the second half of the method reuses.
    /// </summary>
    private void TriggerChecks()
    {
        // States handled here return before the general pass, so in those states IN_WATER and
        // IN_SECRET are not recomputed and water or secret exits are not detected.
        switch (PSTATUS)
        {
            case PlayerCharacter.STATUS.OVERWORLD:
                // BoxCastAll with a zero direction and zero distance acts as a plain overlap test.
                // This 8x8 box sits 23 units below the position, so only objects near the feet
                // count, and only INT colliders react, through Contact rather than Climb_Contact.
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 23), new Vector2(8, 8), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length > 0)
                {
                    foreach (RaycastHit2D rc2 in Struck)
                    {
                        if (rc2.collider.CompareTag("INT"))
                            rc2.collider.gameObject.GetComponent<Interactable>().Contact(this);
                    }
                }
                return;
            //CLIMBS
            case PlayerCharacter.STATUS.CLIMB:
                // Tall box centred 8 below the position: 12 wide and 24 high, it spans x-6..x+6
                // and y-20..y+4.
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length > 0)
                {
                    foreach (RaycastHit2D rc2 in Struck)
                    {
                        //INTERACTABLES
                        if (rc2.collider.CompareTag("INT"))
                        {
                            rc2.collider.gameObject.GetComponent<Interactable>().Climb_Contact(this);
                        }
                        else if (rc2.collider.CompareTag("ENEMY"))
                        {
                            // In climb, tightrope and hang, FORCE_CD_INT runs before the enemy or
                            // hazard handler; the wings branch skips it.
                            FORCE_CD_INT();
                            // The enemy receives the sum of the player's own and forced vertical
                            // speed as one value.
                            rc2.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                        }
                        else if (rc2.collider.CompareTag("HAZARD") && SPECIALSTATE != SPECIAL.GHOSTING)
                        {
                            FORCE_CD_INT();
                            rc2.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this);
                        }
                    }
                }
                return;
            //TIGHTROPE

            case PlayerCharacter.STATUS.TIGHTROPE:
                // Tightrope uses the same box and the same three tag rules as CLIMB.
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length > 0)
                {
                    foreach (RaycastHit2D rc2 in Struck)
                    {
                        //INTERACTABLES
                        if (rc2.collider.CompareTag("INT"))
                        {
                            rc2.collider.gameObject.GetComponent<Interactable>().Climb_Contact(this);
                        }
                        else if (rc2.collider.CompareTag("ENEMY"))
                        {
                            FORCE_CD_INT();
                            rc2.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                        }
                        else if (rc2.collider.CompareTag("HAZARD") && SPECIALSTATE != SPECIAL.GHOSTING)
                        {
                            FORCE_CD_INT();
                            rc2.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this);
                        }
                    }
                }
                return;


            // Wings differs from climbing: enemies get no FORCE_CD_INT call, and hazards hit even
            // while ghosting.
            case PlayerCharacter.STATUS.WINGS:
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length > 0)
                {
                    foreach (RaycastHit2D rc2 in Struck)
                    {
                        //INTERACTABLES
                        if (rc2.collider.CompareTag("INT"))
                        {
                            rc2.collider.gameObject.GetComponent<Interactable>().Climb_Contact(this);
                        }
                        else if (rc2.collider.CompareTag("ENEMY"))
                        {
                            rc2.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                        }
                        else if (rc2.collider.CompareTag("HAZARD"))
                        {
                            // END_WINGS is called before HurtPlayer, so the wings state is ended
                            // first and the hurt is applied afterwards.
                            END_WINGS();
                            rc2.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this);
                        }
                    }
                }
                return;
            //SCYTHE

            case PlayerCharacter.STATUS.SCYTHE_DASH:
                // During a scythe dash, ENEMY colliders are skipped, and hazards go through
                // DEATH_ONLY instead of HurtPlayer, with no ghosting check.
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length > 0)
                {
                    foreach (RaycastHit2D rc2 in Struck)
                    {
                        //INTERACTABLES
                        if (rc2.collider.CompareTag("INT"))
                        {
                            rc2.collider.gameObject.GetComponent<Interactable>().Climb_Contact(this);
                        }
                        else if (rc2.collider.CompareTag("HAZARD"))
                        {
                            rc2.collider.gameObject.GetComponent<Hazard>().DEATH_ONLY(this);
                        }
                    }
                }
                return;

            //HANG

            case PlayerCharacter.STATUS.HANG:
                // Hanging ignores ENEMY colliders; only interactables and hazards (when not
                // ghosting) react.
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length > 0)
                {
                    foreach (RaycastHit2D rc2 in Struck)
                    {
                        //INTERACTABLES
                        if (rc2.collider.CompareTag("INT"))
                        {
                            rc2.collider.gameObject.GetComponent<Interactable>().Climb_Contact(this);
                        }
                        else if (rc2.collider.CompareTag("HAZARD") && SPECIALSTATE != SPECIAL.GHOSTING)
                        {
                            FORCE_CD_INT();
                            rc2.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this);
                        }
                    }
                }
                return;

            //CANNON USES SCYTHE CHECK
            case PlayerCharacter.STATUS.CANNON:
                // The cannon reacts only to hazards, through DEATH_ONLY; interactables and enemies
                // are not touched.
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length > 0)
                {
                    foreach (RaycastHit2D rc2 in Struck)
                    {
                        if (rc2.collider.CompareTag("HAZARD"))
                        {
                            rc2.collider.gameObject.GetComponent<Hazard>().DEATH_ONLY(this);
                        }
                    }
                }
                return;

            // These four states fall through to the general pass. So does any status not named in
            // this switch, such as CHARGING, POWER_SLIDE, CROUCH or SCYTHE_DROP, because the
            // switch has no default.
            case PlayerCharacter.STATUS.NORMAL:
            case PlayerCharacter.STATUS.CUTSCENE:
            case PlayerCharacter.STATUS.DEAD:
            case PlayerCharacter.STATUS.FLOATING:
                break;

            // Vaulting skips every trigger check, including the water and secret tracking below.
            case PlayerCharacter.STATUS.VAULTING:
                return;
        }

        //GROUND ALTERNATIVES
        switch (PSTATUS)
        {
            //CHARGING
            case PlayerCharacter.STATUS.CHARGING:
                // Charging uses the same tall 12x24 box as the standing case.
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                break;

            //POWER SLIDE
            case PlayerCharacter.STATUS.POWER_SLIDE:
                // Short 14x14 box centred 16 below the position: it spans y-23..y-9, lower and
                // shorter than the standing box.
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 16), new Vector2(14, 14), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                break;

            //CROUCH
            case PlayerCharacter.STATUS.CROUCH:
                // Crouching uses the same low box as the power slide.
                Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 16), new Vector2(14, 14), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                break;

            //STANDARD
            default:
                // The EMA and EMA_IMMUE special states use the low box even when the player status
                // is standard.
                switch (SPECIALSTATE)
                {
                    case SPECIAL.EMA:
                    case SPECIAL.EMA_IMMUE:
                        Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 16), new Vector2(14, 14), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                        break;
                    default:
                        // Standard standing box, the same 12x24 shape as the climb check.
                        Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                        break;
                }
                break;
        }

        //IN SECRET
        switch (REVEAL_STATE)
        {
            // For either reveal state the flag is cleared before the scan and set again only if a
            // SECRET collider overlaps this call. Comparing the flag with REVEAL_STATE afterwards
            // detects entry and exit.
            case PlayerCharacter.REVEALER.INACTIVE:
                IN_SECRET = false;
                break;
            case PlayerCharacter.REVEALER.ACTIVE:
                IN_SECRET = false;
                break;
        }

        //IN WATER
        IN_WATER = false;

        // Each collider matches at most one tag branch, in the order INT, ENEMY, HAZARD, Water,
        // SECRET.
        if (Struck.Length > 0)
        {
            foreach (RaycastHit2D rc2 in Struck)
            {
                //INTERACTABLES
                if (rc2.collider.CompareTag("INT"))
                    rc2.collider.gameObject.GetComponent<Interactable>().Contact(this);

                //ENEMIES
                else if (rc2.collider.CompareTag("ENEMY"))
                {
                    // The enemy response depends on pose: a power slide always kicks, and a crouch
                    // kicks only while moving.
                    switch (PSTATUS)
                    {
                        case PlayerCharacter.STATUS.CROUCH:
                            // A nonzero ForcedXSpeed marks a moving crouch, which gives SlideKick.
                            // ANGLE_CHECK can set ForcedXSpeed to 1, which also selects this
                            // branch.
                            if (ForcedXSpeed != 0)
                                rc2.collider.gameObject.GetComponent<Enemy>().SlideKick();
                            else
                                rc2.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                            break;

                        case PlayerCharacter.STATUS.POWER_SLIDE:
                          rc2.collider.gameObject.GetComponent<Enemy>().SlideKick();
                            break;

                        default:
                            //HURTS PLAYER IF PLAYER NOT INVUL
                            rc2.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                            break;
                    }
                }

                //HAZARDS
                else if (rc2.collider.CompareTag("HAZARD"))
                {
                    // Ghosting skips hazards in every state that reaches the general pass.
                    if (SPECIALSTATE != SPECIAL.GHOSTING)
                    {
                        switch (PSTATUS)
                        {
                            //IMMUNITES
                            case PlayerCharacter.STATUS.SCYTHE_DROP:
                                // A scythe drop and, below, charging route hazards to DEATH_ONLY;
                                // every other state takes HurtPlayer.
                                rc2.collider.gameObject.GetComponent<Hazard>().DEATH_ONLY(this);
                                break;

                            case PlayerCharacter.STATUS.CHARGING:
                                rc2.collider.gameObject.GetComponent<Hazard>().DEATH_ONLY(this);
                                break;

                            default:
                                rc2.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this);
                                break;
                        }
                    }
                }

                else if (rc2.collider.CompareTag("Water"))
                {
                    // IN_WATER is set on every overlapping frame, but EnterWater(true) runs only
                    // when WATER is not yet IN. If no Water collider is found while WATER is IN,
                    // the check after the loop calls EnterWater(false).
                    if (WATER == WATER_STATE.IN)
                        IN_WATER = true;
                    else
                    {
                        IN_WATER = true;
                        EnterWater(true);
                    }
                }
                else if (rc2.collider.CompareTag("SECRET"))
                {
                    // Mirrors the water logic: EnterReveal(true) runs only on entry, and the check
                    // after the loop calls EnterReveal(false) when no SECRET collider overlaps
                    // while REVEAL_STATE is ACTIVE.
                    if (REVEAL_STATE == REVEALER.ACTIVE)
                        IN_SECRET = true;
                    else
                    {
                        IN_SECRET = true;
                        EnterReveal(true);
                    }
                }
            }
        }

        //WATER CHECK 
        if (WATER == WATER_STATE.IN && !IN_WATER)
            EnterWater(false);

        //SECRET CHECK 
        if (REVEAL_STATE == REVEALER.ACTIVE && (!IN_SECRET))
            EnterReveal(false);
    }

    /// <summary>
    /// Sets REVEAL_STATE and drives the mask animation; TriggerChecks calls it only when the
    /// overlap result differs from the current state.
    /// </summary>
    private void EnterReveal(bool TRUE)
    {
        if (TRUE)
        {
            // The achievement call is made on every entry into a secret area, not just the first.
            GameMaster.GM.GrantAchievement(39);
            REVEAL_STATE = REVEALER.ACTIVE;
            // The mask animator is found by child index 3, so the hierarchy order under the player
            // must keep that child there.
            this.transform.GetChild(3).GetComponent<MASK_ANIMATOR>().TRANSITION(TRUE);
        }   
        else
        {
            REVEAL_STATE = REVEALER.INACTIVE;
            // TRANSITION receives the same flag, false here, so the mask animates the other way.
            this.transform.GetChild(3).GetComponent<MASK_ANIMATOR>().TRANSITION(TRUE);
        }
            
    }

    /// <summary>
    /// Applies water entry or exit effects and sets WATER. When entering, a negative YSpeed is
    /// halved and rounded (-10 becomes -5). When leaving, any positive YSpeed is set to 4, so 12
    /// drops to 4 and 2 rises to 4.
    /// </summary>
    private void EnterWater(bool TRUE)
    {
        // A dead player changes nothing, so WATER keeps its value and TriggerChecks keeps calling
        // this on later checks without effect.
        if (PSTATUS != STATUS.DEAD)
        {
            if (TRUE)
            {
                //Forcing Deceleration
                if (YSpeed < 0)
                    YSpeed = Mathf.RoundToInt(YSpeed / 2);

                // A BLAZING ball mode is reset on contact with water, and the background music
                // call switches track.
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                {
                    Ball.MODE_RESET();
                    GameMaster.GM.BGM.PLAY_FOOD(0, false);
                }
                PlaySFX(6);
                // The integer Random.Range excludes its upper bound, so the splash spawns 6 or 7
                // units below the position.
                OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(this.transform.position.x, this.transform.position.y - UnityEngine.Random.Range(6, 8), 0));
                // WATER is set last; TriggerChecks reads it on the next call to decide whether
                // entry has already happened.
                WATER = WATER_STATE.IN;
            }
            else
            {
                //Forcing Deceleration
                if (YSpeed > 0)
                    YSpeed = 4;
                // Leaving water plays the same sound and splash as entering.
                PlaySFX(6);
                OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(this.transform.position.x, this.transform.position.y - UnityEngine.Random.Range(6, 8), 0));
                // After this, the check after the loop in TriggerChecks stops calling
                // EnterWater(false).
                this.WATER = WATER_STATE.OUT;
            }
            
            
        }
    }

    #region RAY_CASTS
    /// <summary>
    /// Casts three parallel rays of length Mod + 16 against MotherBrain.MB.WALL in direction D. It
    /// returns D when the way is clear, NULL when blocked, or a neighbouring diagonal or axis
    /// direction to slide along a slope or edge. It overwrites Ray1, Ray2 and RayM.
    /// </summary>
    private MotherBrain.DIRECTION ANGLE_CHECK(MotherBrain.DIRECTION D, int Mod)
    {
        // Only the four axis directions are handled; any other D reaches the final NULL.
        switch (D)
        {
            case MotherBrain.DIRECTION.UP:
                // The rays start 16 below the position, at x-BOUNDS.x, x+BOUNDS.x and x, and reach
                // Mod above the position. With Mod 4 they run from y-16 to y+4.
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x - BOUNDS.x, transform.position.y - 16), Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x + BOUNDS.x, transform.position.y - 16), Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 16), Vector2.up, Mod + 16, MotherBrain.MB.WALL);

                // If neither side ray hits, the way up counts as clear, whatever the centre ray
                // found.
                if (Ray1.collider != null || Ray2.collider != null)
                {
                    if (Ray1.collider != null && Ray2.collider != null)
                    {
                        if (RayM.collider != null)
                        {
                            // The centre ray hit within BOUNDS.y of its origin, so the thresholds
                            // below decide between UP and NULL.
                            if (RayM.distance <= BOUNDS.y)
                            {
                                if (MSTATUS == PlayerCharacter.MovementState.RUNNING)
                                {
                                    // Mod / 2 is integer division, so Mod 5 gives a threshold of
                                    // BOUNDS.y + 2. The running case also sets ForcedXSpeed to 1
                                    // before returning UP.
                                    if (RayM.distance >= BOUNDS.y + Mod / 2)
                                    {
                                        ForcedXSpeed = 1f;
                                        return MotherBrain.DIRECTION.UP;
                                    }
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                                // The threshold when not running uses the full Mod.
                                if (RayM.distance >= BOUNDS.y + Mod)
                                {
                                    return MotherBrain.DIRECTION.UP;
                                }

                                else
                                    return MotherBrain.DIRECTION.NULL;
                            }
                            else if (Ray1.point.y == Ray2.point.y && Ray1.distance <= BOUNDS.y)
                            {
                                // Both side rays hit at the same height within BOUNDS.y: a flat
                                // ceiling blocks the move.
                                return MotherBrain.DIRECTION.NULL;
                            }
                            else if (Ray1.distance < RayM.distance && Ray1.distance <= BOUNDS.y * 2 + Mod && Ray1.distance > 0)
                            {
                                // The ray at x-BOUNDS.x hit closer than the centre, within
                                // BOUNDS.y * 2 + Mod, so the move is turned up and to the right.
                                // The next case is the mirror image.
                                return MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else if (Ray2.distance < RayM.distance && Ray2.distance <= BOUNDS.y * 2 + Mod && Ray2.distance > 0)
                            {
                                return MotherBrain.DIRECTION.UPLEFT;
                            }
                            else
                                return MotherBrain.DIRECTION.UP;
                        }
                        else
                            return MotherBrain.DIRECTION.UP;
                    }

                    else if (Ray1.collider != null)
                    {
                        // Only the ray at x-BOUNDS.x hit. A close hit with no centre hit turns the
                        // move UPRIGHT; a hit level with the centre hit gives RIGHT.
                        if (RayM.collider == null && Ray1.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.UPRIGHT;
                        else if (Ray1.point.y == RayM.point.y && Ray1.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.RIGHT;
                        else if (Ray1.distance < RayM.distance && Ray1.distance <= BOUNDS.y * 2 + Mod)
                            return MotherBrain.DIRECTION.UPRIGHT;
                        else
                            return MotherBrain.DIRECTION.UP;
                    }

                    else if (Ray2.collider != null)
                    {
                        // Mirror of the single-left-hit case for the ray at x+BOUNDS.x.
                        if (RayM.collider == null && Ray2.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.UPLEFT;
                        else if (Ray2.point.y == RayM.point.y && Ray2.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.LEFT;
                        else if (Ray2.distance < RayM.distance && Ray2.distance <= BOUNDS.y * 2 + Mod)
                            return MotherBrain.DIRECTION.UPLEFT;
                        else
                            return MotherBrain.DIRECTION.UP;
                    }

                    return MotherBrain.DIRECTION.NULL;

                }
                else
                    return MotherBrain.DIRECTION.UP;

            case MotherBrain.DIRECTION.DOWN:
                // The downward rays start 20 below the position and end Mod + 36 below it. The
                // decision tree matches UP, with DOWN variants returned.
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x - BOUNDS.x, transform.position.y - 20), -Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x + BOUNDS.x, transform.position.y - 20), -Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 20), -Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                // As for UP, no side hit means the way down is clear.
                if (Ray1.collider != null || Ray2.collider != null)
                {
                    if (Ray1.collider != null && Ray2.collider != null)
                    {
                        if (RayM.collider != null)
                        {
                            if (RayM.distance <= BOUNDS.y)
                            {
                                if (MSTATUS == PlayerCharacter.MovementState.RUNNING)
                                {
                                    if (RayM.distance >= BOUNDS.y + Mod / 2)
                                    {
                                        ForcedXSpeed = 1f;
                                        return MotherBrain.DIRECTION.DOWN;
                                    }
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                                if (RayM.distance >= BOUNDS.y + Mod)
                                {
                                    return MotherBrain.DIRECTION.DOWN;
                                }

                                else
                                    return MotherBrain.DIRECTION.NULL;
                            }
                            else if (Ray1.point.y == Ray2.point.y && Ray1.distance <= BOUNDS.y)
                            {
                                // Both side hits are level and close, so the downward move is
                                // blocked.
                                return MotherBrain.DIRECTION.NULL;
                            }
                            else if (Ray1.distance < RayM.distance && Ray1.distance <= BOUNDS.y * 2 + Mod && Ray1.distance > 0)
                            {
                                // The left ray hit closer than the centre, so the move turns
                                // DOWNRIGHT; the right ray turns it DOWNLEFT.
                                return MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                            else if (Ray2.distance < RayM.distance && Ray2.distance <= BOUNDS.y * 2 + Mod && Ray2.distance > 0)
                            {
                                return MotherBrain.DIRECTION.DOWNLEFT;
                            }
                            else
                                return MotherBrain.DIRECTION.DOWN;
                        }
                        else
                            return MotherBrain.DIRECTION.DOWN;
                    }

                    else if (Ray1.collider != null)
                    {
                        // Only the ray at x-BOUNDS.x hit; the single-side rules are the same as
                        // for UP.
                        if (RayM.collider == null && Ray1.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.DOWNRIGHT;
                        else if (Ray1.point.y == RayM.point.y && Ray1.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.RIGHT;
                        else if (Ray1.distance < RayM.distance && Ray1.distance <= BOUNDS.y * 2 + Mod)
                            return MotherBrain.DIRECTION.DOWNRIGHT;
                        else
                            return MotherBrain.DIRECTION.DOWN;
                    }

                    else if (Ray2.collider != null)
                    {
                        if (RayM.collider == null && Ray2.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.DOWNLEFT;
                        else if (Ray2.point.y == RayM.point.y && Ray2.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.LEFT;
                        else if (Ray2.distance < RayM.distance && Ray2.distance <= BOUNDS.y * 2 + Mod)
                            return MotherBrain.DIRECTION.DOWNLEFT;
                        else
                            return MotherBrain.DIRECTION.DOWN;
                    }

                    return MotherBrain.DIRECTION.NULL;

                }
                else
                    return MotherBrain.DIRECTION.DOWN;

            case MotherBrain.DIRECTION.LEFT:
                // Horizontal rays all start at x. Ray1 is at y-18+BOUNDS.y, Ray2 at y-18, and RayM
                // is the lowest, at y-18-BOUNDS.y, not a middle ray. Distances are compared with
                // BOUNDS.x.
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 18 + BOUNDS.y), -Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 18), -Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 18 - BOUNDS.y), -Vector2.right, 16 + Mod, MotherBrain.MB.WALL);
                if (Ray1.collider != null || Ray2.collider != null)
                {
                    if (Ray1.collider != null && Ray2.collider != null)
                    {
                        if (RayM.collider != null)
                        {
                            // The lowest ray hit within BOUNDS.x, so the running and non-running
                            // thresholds decide between LEFT and NULL, as in the vertical cases.
                            if (RayM.distance <= BOUNDS.x)
                            {
                                if (MSTATUS == PlayerCharacter.MovementState.RUNNING)
                                {
                                    if (RayM.distance >= BOUNDS.x + Mod / 2)
                                    {
                                        ForcedXSpeed = 1f;
                                        return MotherBrain.DIRECTION.LEFT;
                                    }
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                                if (RayM.distance >= BOUNDS.x + Mod)
                                {
                                    return MotherBrain.DIRECTION.LEFT;
                                }

                                else
                                    return MotherBrain.DIRECTION.NULL;
                            }
                            else if (Ray1.point.x == Ray2.point.x && Ray1.distance <= BOUNDS.x)
                            {
                                return MotherBrain.DIRECTION.NULL;
                            }
                            else if (Ray1.distance < RayM.distance && Ray1.distance <= BOUNDS.x * 2 + Mod && Ray1.distance > 0)
                            {
                                // The upper ray (Ray1) hit closer than the lowest, so the move
                                // turns DOWNLEFT; a closer middle ray (Ray2) turns it UPLEFT.
                                return MotherBrain.DIRECTION.DOWNLEFT;
                            }
                            else if (Ray2.distance < RayM.distance && Ray2.distance <= BOUNDS.x * 2 + Mod && Ray2.distance > 0)
                            {
                                return MotherBrain.DIRECTION.UPLEFT;
                            }
                            else
                                return MotherBrain.DIRECTION.LEFT;
                        }
                        else
                            return MotherBrain.DIRECTION.LEFT;
                    }

                    else if (Ray1.collider != null)
                    {
                        // Only the upper ray hit. Its first test compares with BOUNDS.y, and the
                        // later tests compare with BOUNDS.x. A hit level with the lowest ray's hit
                        // gives DOWN.
                        if (RayM.collider == null && Ray1.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.LEFT;
                        else if (Ray1.point.x == RayM.point.x && Ray1.distance <= BOUNDS.x)
                            return MotherBrain.DIRECTION.DOWN;
                        else if (Ray1.distance < RayM.distance && Ray1.distance <= BOUNDS.x * 2 + Mod)
                            return MotherBrain.DIRECTION.DOWNLEFT;
                        else
                            return MotherBrain.DIRECTION.LEFT;
                    }

                    else if (Ray2.collider != null)
                    {
                        // Only the middle ray hit; a hit level with the lowest ray's hit gives UP.
                        if (RayM.collider == null && Ray2.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.LEFT;
                        else if (Ray2.point.x == RayM.point.x && Ray2.distance <= BOUNDS.x)
                            return MotherBrain.DIRECTION.UP;
                        else if (Ray2.distance < RayM.distance && Ray2.distance <= BOUNDS.x * 2 + Mod)
                            return MotherBrain.DIRECTION.UPLEFT;
                        else
                            return MotherBrain.DIRECTION.LEFT;
                    }

                    return MotherBrain.DIRECTION.NULL;

                }
                else
                    return MotherBrain.DIRECTION.LEFT;

            case MotherBrain.DIRECTION.RIGHT:
                // Same three heights as LEFT, cast to the right; the results mirror LEFT with
                // RIGHT variants.
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 18 + BOUNDS.y), Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 18), Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 18 - BOUNDS.y), Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                if (Ray1.collider != null || Ray2.collider != null)
                {
                    if (Ray1.collider != null && Ray2.collider != null)
                    {
                        if (RayM.collider != null)
                        {
                            if (RayM.distance <= BOUNDS.x)
                            {
                                if (MSTATUS == PlayerCharacter.MovementState.RUNNING)
                                {
                                    if (RayM.distance >= BOUNDS.x + Mod / 2)
                                    {
                                        ForcedXSpeed = 1f;
                                        return MotherBrain.DIRECTION.RIGHT;
                                    }
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                                if (RayM.distance >= BOUNDS.x + Mod)
                                {
                                    return MotherBrain.DIRECTION.RIGHT;
                                }

                                else
                                    return MotherBrain.DIRECTION.NULL;
                            }
                            else if (Ray1.point.x == Ray2.point.x && Ray1.distance <= BOUNDS.x)
                            {
                                return MotherBrain.DIRECTION.NULL;
                            }
                            else if (Ray1.distance < RayM.distance && Ray1.distance <= BOUNDS.x * 2 + Mod && Ray1.distance > 0)
                            {
                                // The upper ray hit closer than the lowest, so the move turns
                                // DOWNRIGHT; a closer middle ray turns it UPRIGHT.
                                return MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                            else if (Ray2.distance < RayM.distance && Ray2.distance <= BOUNDS.x * 2 + Mod && Ray2.distance > 0)
                            {
                                return MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else
                                return MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                            return MotherBrain.DIRECTION.RIGHT;
                    }

                    else if (Ray1.collider != null)
                    {
                        // Only the upper ray hit; the same single-ray rules as LEFT apply, with
                        // RIGHT variants.
                        if (RayM.collider == null && Ray1.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.RIGHT;
                        else if (Ray1.point.x == RayM.point.x && Ray1.distance <= BOUNDS.x)
                            return MotherBrain.DIRECTION.DOWN;
                        else if (Ray1.distance < RayM.distance && Ray1.distance <= BOUNDS.x * 2 + Mod)
                            return MotherBrain.DIRECTION.DOWNRIGHT;
                        else
                            return MotherBrain.DIRECTION.RIGHT;
                    }

                    else if (Ray2.collider != null)
                    {
                        if (RayM.collider == null && Ray2.distance <= BOUNDS.y)
                            return MotherBrain.DIRECTION.RIGHT;
                        else if (Ray2.point.x == RayM.point.x && Ray2.distance <= BOUNDS.x)
                            return MotherBrain.DIRECTION.UP;
                        else if (Ray2.distance < RayM.distance && Ray2.distance <= BOUNDS.x * 2 + Mod)
                            return MotherBrain.DIRECTION.UPRIGHT;
                        else
                            return MotherBrain.DIRECTION.RIGHT;
                    }

                    return MotherBrain.DIRECTION.NULL;

                }
                else
                    return MotherBrain.DIRECTION.RIGHT;
        }
        // Reached for any D other than UP, DOWN, LEFT or RIGHT.
        return MotherBrain.DIRECTION.NULL;
    }
    #endregion
}
