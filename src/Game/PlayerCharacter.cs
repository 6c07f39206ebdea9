/*
 * Moves the player character between overworld, level and cutscene modes, and runs its box-overlap
 * probes against the ground, wall and ceiling layers. Every probe writes its hits into the shared
 * Struck field and turns them into a bool, so Struck holds the hits of the latest probe and must
 * be read before the next probe runs. MoveCheck, ForcedCheck, RISE_CHECK and SWIM_CHECK each
 * answer whether a space is free. CollisionChecks uses the current PSTATUS to decide how a ceiling
 * hit changes speeds, forced direction and state, and calls GroundCheck when the player is not
 * rising. CutsceneLock, GoOverworld and GO_LEVEL set PSTATUS and reset movement or respawn values,
 * so the per-state logic starts from a known point.
 */
using UnityEngine;
using UnityEngine.InputSystem;
public partial class PlayerCharacter : MonoBehaviour
{
    //Player Class
    public void CutsceneLock(bool Start)
    {
        // When Start is true the player is frozen for a cutscene: speed is halted, the pushing and
        // moving flags and the horizontal speed parameter are cleared, and PSTATUS becomes
        // CUTSCENE. When Start is false, the state the player returns to depends on the game
        // state, not on the state held before the lock.
        if (Start)
        {
            HALT_SPEED();
            ANIM.SetBool("PUSHING", false);
            ANIM.SetBool("MOVING", false);
            ANIM.SetFloat("XSPEED", 0f);
            PSTATUS = STATUS.CUTSCENE;
        }
        else
        {
            // Leaving a cutscene while the game master is in OVERWORLD puts the player back in
            // OVERWORLD; in any other game state WILLE is reset to 0 and the player resumes as
            // NORMAL.
            if (GameMaster.GM.GAMESTATE == GameMaster.STATE.OVERWORLD)
            {
                PSTATUS = STATUS.OVERWORLD;
            }
            else
            {
                WILLE = 0;
                PSTATUS = STATUS.NORMAL;
            }
        }

        // This runs for both lock and unlock, so stored movement input is cleared in either case.
        MovementVector = new Vector2(0f, 0f);
    }
    public void GoOverworld()
    {
        // PSTATUS is set first, before the key cleanup, the room check and the camera moves below.
        PSTATUS = STATUS.OVERWORLD;
        // Destroy only removes the object at the end of the frame, so the field is nulled at once;
        // later code in this frame then sees no key instead of an object about to vanish.
        if (Key != null)
        {
            Destroy(Key.gameObject);
            Key = null;
        }

        FORCED_ROOM_CHECK(true);

        // The camera target is placed 23 units below the player and the main camera is snapped
        // straight to it. SEEK_BOUNDS and BoundAndRound are then called on the main camera in that
        // order.
        CAM_TAR.position = transform.position - Vector3.up * 23;
        WATER = WATER_STATE.OUT;
        GameMaster.GM.MainCamera.transform.position = CAM_TAR.position;
        GameMaster.GM.MainCamera.SEEK_BOUNDS(CAM_TAR);
        GameMaster.GM.MainCamera.BoundAndRound();
        // An active RIOT character is switched with GO_BONNIE before the overworld animation
        // trigger fires.
        if (ACTIVE_CHARACTER == CHARACTER.RIOT)
            GO_BONNIE();
        Ball.Hide(true);
        ANIM.SetBool("LOOKUP", false);
        ANIM.SetTrigger("OVERWORLD");
        // Reads the fixed entries 22 and 24 of the saved level list. RIP_CHIME fires only when
        // entry 22 is COMPLETE and entry 24 is in any other completion state. The list must hold
        // at least 25 entries, or the indexing throws.
        if (GameMaster.GM.Save.Data.LEVELS[22].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE && GameMaster.GM.Save.Data.LEVELS[24].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
        {
            ANIM.SetTrigger("RIP_CHIME");
        }
        // Clears stored movement input, as CutsceneLock does.
        MovementVector = new Vector2(0f, 0f);
    }
    public void GO_LEVEL()
    {
        // Undoes the Ball.Hide(true) call that GoOverworld makes.
        Ball.Hide(false);
        if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
        {
            Ball.GO_BONNIE();
        }
        // With BONNIE_SCYTHE in the pocket, HP and the REVIVE trigger are set here and again
        // below. An Animator trigger stays set until a transition consumes it, so setting it twice
        // in one frame has the same effect as setting it once.
        if (POCKET == POCKET_ITEM.BONNIE_SCYTHE)
        {
            HP = 3;
            ANIM.SetTrigger("REVIVE");
            Ball.GO_BONNIE();
        }
        // Invulnerability frames are cleared and HP is reset to 3 on every level entry, whatever
        // the pocket item; the HP display is refreshed after that.
        I_FRAMES = 0;
        HP = 3;
        GameMaster.GM.UI.Update_HP();
        // This line needs the fourth child of this transform to carry a MASK_ANIMATOR. If the
        // children are reordered, GetComponent can return null and the call throws.
        if (POCKET == POCKET_ITEM.GAZE_RING)
            transform.GetChild(3).GetComponent<MASK_ANIMATOR>().GAZE_RING(true);

        ANIM.SetTrigger("REVIVE");
        // The player is moved to the level start before GroundCheck and FORCED_ROOM_CHECK run, so
        // both work from the spawn point rather than the last overworld position.
        transform.position = GameMaster.GM.LEVEL.START.position;
        GroundCheck();
        FORCED_ROOM_CHECK(false);
    }
    private bool ForcedCheck()
    {
        // Each probe is a box cast with zero direction and zero distance, which acts as an overlap
        // test at the given centre, filtered by the GROUND value used as a layer mask. The
        // sideways and diagonal boxes are shifted by ForcedXSpeed. Example: at x = 100 moving
        // RIGHT with ForcedXSpeed 3, the 8 by 8 box is centred at (110, y - 8).
        switch (FORCEDDIR)
        {
            case MotherBrain.DIRECTION.UP:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0, Vector2.zero, 0, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7 + ForcedXSpeed, transform.position.y - 8), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.LEFT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7 + ForcedXSpeed, transform.position.y - 8), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7 + ForcedXSpeed, transform.position.y + 7), new Vector2(8, 2), 0, Vector2.zero, 0, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7 + ForcedXSpeed, transform.position.y + 7), new Vector2(8, 2), 0, Vector2.zero, 0, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7 + ForcedXSpeed, transform.position.y - 8), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7 + ForcedXSpeed, transform.position.y - 8), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.GROUND);
                break;

        }
        // Returns true only when the box overlaps no ground collider; one overlap or many gives
        // false.
        if (Struck.Length != 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// AnimBool, AnimInt and AnimTrigger are public pass-throughs, so other objects can set
    /// Animator parameters by name. A name that matches no parameter changes nothing, and Unity
    /// logs a warning.
    /// </summary>
    public void AnimBool(string Name, bool Setting)
    {
        ANIM.SetBool(Name, Setting);
    }
    public void AnimInt(string Name, int ID)
    {
        ANIM.SetInteger(Name, ID);
    }
    public void AnimTrigger(string Name)
    {
        ANIM.SetTrigger(Name);
    }
    public void ANIMATION_LOCK(float T)
    {
        // The status becomes LOCKED before the coroutine starts. The coroutine belongs to this
        // MonoBehaviour, so it stops if this object is deactivated or destroyed.
        PSTATUS = STATUS.LOCKED;
        StartCoroutine(AnimationLock(T));
    }
    private bool MoveCheck(MotherBrain.DIRECTION DIR)
    {
        // The probe shape depends on PSTATUS. Each branch builds one overlap box for DIR, mostly
        // on the WALL mask, and returns true only when nothing overlaps it.
        switch (PSTATUS)
        {
            // Overworld probes are small 3 by 3 boxes centred below the transform: up at y - 15,
            // sideways at y - 20 and down at y - 23, shifted 4 units for sideways and diagonal
            // moves. Example: at (100, 50), moving RIGHT probes the box centred on (104, 30).
            case STATUS.OVERWORLD:
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.DOWN:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 23), new Vector2(3, 3), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.UP:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 15), new Vector2(3, 3), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;

                    case MotherBrain.DIRECTION.RIGHT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 4, transform.position.y - 20), new Vector2(3, 3), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.LEFT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 4, transform.position.y - 20), new Vector2(3, 3), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 4, transform.position.y - 15), new Vector2(3, 3), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 4, transform.position.y - 15), new Vector2(3, 3), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 4, transform.position.y - 23), new Vector2(3, 3), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 4, transform.position.y - 23), new Vector2(3, 3), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                }
                if (Struck.Length != 0)
                {
                    return false;
                }
                return true;
            // Power slide and crouch use the same geometry. Vertical boxes sit 16 units above or
            // below. Side boxes sit 7 units out at y - 16, where the default branch uses y - 8.
            case STATUS.POWER_SLIDE:
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.DOWN:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.UP:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.LEFT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                }
                if (Struck.Length != 0)
                {
                    return false;
                }
                return true;
            case STATUS.CROUCH:        
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.DOWN:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.UP:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.LEFT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                }
                if (Struck.Length != 0)
                {
                    return false;
                }
                return true;
            // Outside the overworld, charging is the only branch that handles diagonals and the
            // only one that probes the CIELING layer when moving UP. Its upward diagonal boxes sit
            // 16 units above and 7 to the side; its downward diagonal boxes sit 16 units below and
            // 7 to the side.
            case STATUS.CHARGING:
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.DOWN:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.UP:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7, transform.position.y - 8), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.LEFT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7, transform.position.y - 8), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7, transform.position.y + 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7, transform.position.y + 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;


                    // A direction with no case here, such as NULL, refuses movement at once and
                    // runs no probe.
                    default:
                        return false;
                }

                if (Struck.Length != 0)
                {
                    return false;
                }
                return true;
            // Every other status uses 8 by 8 boxes: 16 units above or below for vertical moves,
            // and 7 to the side and 8 down for horizontal moves.
            default:
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.DOWN:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.UP:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 16), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7, transform.position.y - 8), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;
                    case MotherBrain.DIRECTION.LEFT:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7, transform.position.y - 8), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
                        break;

                }
                if (Struck.Length != 0)
                {
                    return false;
                }
                return true;
        }
    }
    /// <summary>
    /// Tests an 8 by 8 box centred on the player against the WALL mask; true means the space the
    /// player stands in holds no wall collider.
    /// </summary>
    private bool RISE_CHECK()
    {
        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y), new Vector2(8, 8), 0, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
        if (Struck.Length != 0)
        {
            return false;
        }
        return true;
    }
    private bool SWIM_CHECK()
    {
        // Uses the same thin 8 by 2 head box, 7 units above centre on the CIELING mask, that
        // CollisionChecks uses; true means the head is clear.
        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
        if (Struck.Length != 0)
        {
            return false;
        }
        return true;
    }
    private void CollisionChecks()
    {
        // Handles head bumps against the CIELING layer for the current PSTATUS and otherwise
        // defers to GroundCheck. Only Struck[0] is tested for the HAZARD tag, so when several
        // colliders overlap, damage depends on which one comes first.
        switch (PSTATUS)
        {
            case STATUS.FLOATING:
                // While floating, the ceiling is probed on every call, whatever the vertical
                // speed. A hit ends the float: speeds are zeroed, Ball.Float_Over is called, WILLE
                // is reset, and the player drops into NORMAL with the jump trigger and Grounded
                // false.
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
                if (Struck.Length != 0)
                {
                    if (Struck[0].collider.CompareTag("HAZARD"))
                    {
                        TakeDMG(1, transform.position);
                    }
                    GameMaster.GM.BGM.PLAY_FOOD(0, false);
                    YSpeed = 0;
                    ForcedYSpeed = 0;
                    Ball.Float_Over();
                    WILLE = 0;
                    CHANGE_PSTATE(STATUS.NORMAL);
                    ANIM.SetTrigger("JUMP");
                    ANIM.SetBool("GROUNDED", false);
                    Grounded = false;
                }
                // This test comes after the ceiling branch, so after a bump ForcedYSpeed is
                // already 0 and GroundCheck is skipped for that call. It runs only while forced
                // movement is downward.
                if (ForcedYSpeed < 0)
                {
                    GroundCheck();
                }
                break;
            // Works like the NORMAL case, except that a hazardous ceiling deals no damage during a
            // cutscene.
            case STATUS.CUTSCENE:
                if (YSpeed > 0 || ForcedYSpeed > 0)
                {
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
                    if (Struck.Length != 0)
                    {
                        YSpeed = 0;
                        ForcedYSpeed = 0;

                        switch (FORCEDDIR)
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                break;
                            case MotherBrain.DIRECTION.UP:
                                CHANGE_PSTATE(STATUS.NORMAL);
                                FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                                break;
                        }
                    }
                }
                else
                {
                    GroundCheck();
                }
                break;
            case STATUS.NORMAL:
                // The ceiling is probed only while YSpeed or ForcedYSpeed is positive; otherwise
                // GroundCheck runs.
                if (YSpeed > 0 || ForcedYSpeed > 0)
                {
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
                    if (Struck.Length != 0)
                    {
                        if (Struck[0].collider.CompareTag("HAZARD"))
                        {
                            TakeDMG(1, transform.position);
                        }
                        YSpeed = 0;
                        ForcedYSpeed = 0;

                        // Redirects forced movement after the bump. UP is cancelled and the player
                        // is set to NORMAL. UPLEFT and UPRIGHT lose their upward part and continue
                        // LEFT or RIGHT. DOWN or any other value is left as it is.
                        switch (FORCEDDIR)
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                break;
                            case MotherBrain.DIRECTION.UP:
                                CHANGE_PSTATE(STATUS.NORMAL);
                                FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                                break;
                        }
                    }
                }
                else
                {
                    GroundCheck();
                }
                break;
            case STATUS.REBOUNDING:
                // Here only ForcedYSpeed decides whether the ceiling is probed. A hit always
                // zeroes YSpeed, but ForcedYSpeed is cleared only for the three upward forced
                // directions, so any other forced direction keeps its vertical speed.
                if (ForcedYSpeed > 0 || ForcedYSpeed > 0)
                {
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
                    if (Struck.Length != 0)
                    {
                        if (Struck[0].collider.CompareTag("HAZARD"))
                        {
                            TakeDMG(1, transform.position);
                        }
                        YSpeed = 0;
                        switch (FORCEDDIR)
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                break;
                            case MotherBrain.DIRECTION.UP:
                                CHANGE_PSTATE(STATUS.NORMAL);
                                FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                ForcedYSpeed = 0f;

                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                                ForcedYSpeed = 0f;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                                ForcedYSpeed = 0f;
                                break;
                        }
                    }
                }
                else
                {
                    GroundCheck();
                }
                break;
            // While hanging, neither the ceiling nor the ground is checked.
            case STATUS.HANG:

                break;
            default:
                // Covers every remaining status, including WINGS, GLIDING, CHARGING, POWER_SLIDE,
                // SCYTHE_DROP and RIOT.
                if (YSpeed > 0 || ForcedYSpeed > 0)
                {
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
                    if (Struck.Length != 0)
                    {
                        if (Struck[0].collider.CompareTag("HAZARD"))
                        {
                            TakeDMG(1, transform.position);
                        }
                        YSpeed = 0;

                        switch (FORCEDDIR)
                        {
                            case MotherBrain.DIRECTION.UP:
                                // After a forced UP bump the player returns to NORMAL, unless the
                                // status is one of the listed ones or HELD_STATUS is RIOT. In
                                // every case the forced direction and its vertical speed are
                                // cleared.
                                switch (PSTATUS)
                                {
                                    case STATUS.WINGS:
                                    case STATUS.SCYTHE_DROP:
                                    case STATUS.CHARGING:
                                    case STATUS.GLIDING:
                                    case STATUS.POWER_SLIDE:
                                    case STATUS.RIOT:
                                        break;
                                    default:
                                        if (HELD_STATUS != STATUS.RIOT)
                                            CHANGE_PSTATE(STATUS.NORMAL);
                                        break;
                                }
                                FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                ForcedYSpeed = 0f;
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                                ForcedYSpeed = 0f;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                                ForcedYSpeed = 0f;
                                break;
                            default:
                                // Any forced direction other than UP, UPLEFT and UPRIGHT,
                                // including NULL and DOWN, is cleared here as well. This list
                                // leaves out RIOT, so a player whose status is RIOT is set to
                                // NORMAL here unless HELD_STATUS is RIOT.
                                switch (PSTATUS)
                                {
                                    case STATUS.WINGS:
                                    case STATUS.SCYTHE_DROP:
                                    case STATUS.CHARGING:
                                    case STATUS.GLIDING:
                                    case STATUS.POWER_SLIDE:
                                        break;
                                    default:
                                        if (HELD_STATUS != STATUS.RIOT)
                                            CHANGE_PSTATE(STATUS.NORMAL);
                                        break;
                                }
                                FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                ForcedYSpeed = 0f;
                                break;
                        }
                    }
                }
                else
                {
                    GroundCheck();
                }
                break;
        }
    }
}
