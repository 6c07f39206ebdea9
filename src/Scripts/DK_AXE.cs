/*
 * Drives one thrown enemy weapon (an axe or a scythe) whose movement, catching and sounds depend
 * on the inspector-set OWNER. Awake puts the weapon at rest: invisible with its collider off, or
 * in BONNIE's case in the hidden FOLLOWING state. A throw method (DK_THROW or THROW) sets STATE,
 * SPEED and DIR, makes the weapon visible and usually turns its collider on. FixedUpdate then
 * moves the weapon each physics step according to STATE, and raycasts against
 * MotherBrain.MB.AIGROUND bounce it, stick it or turn it. CATCH, reached by distance checks or
 * called directly, returns the weapon to rest and for some owners notifies the thrower's own
 * script; ARMED_CHECK reports whether the weapon is back at rest.
 */
using UnityEngine;
using UnityEngine.Animations;

public class DK_AXE : MonoBehaviour
{
    /// <summary>
    /// FixedUpdate dispatches on these values. A DK weapon moves only in ANGLE_THROWN and AIMED;
    /// the other owners use the remaining states.
    /// </summary>
    public enum STATUS { IDLE, THROWN, RETURNING, REFLECTED, RECALLED, STUCK, ANGLE_THROWN, OLD_THROWN, FOLLOWING, AIMED ,POPPING }

    /// <summary>
    /// Chooses the owner-specific branches, including which component (DEAD_KNIGHT, CHUCKER or
    /// BONNIE_BOSS) is fetched from THROWER when a catch is reported.
    /// </summary>
    public enum WIELDER {DK,MINI_DK,BONNIE}


    /// <summary>
    /// Public so other scripts can read it directly; ARMED_CHECK condenses it to a yes/no.
    /// </summary>
    public STATUS STATE;

    /// <summary>
    /// Distance per physics step. In some states it is multiplied by GameMaster.GM.TimeMulti. A
    /// diagonal step adds SPEED on both axes, so it covers about 1.41 times SPEED.
    /// </summary>
    private float SPEED;

    /// <summary>
    /// Current travel direction. Bounce and terrain checks rewrite it in place, so each step uses
    /// the direction the previous step's check left behind.
    /// </summary>
    private MotherBrain.DIRECTION DIR;

    /// <summary>
    /// Step counter. RETURN sets it to 18 for POPPING, which counts it down by one per FixedUpdate.
    /// </summary>
    private int ToMove;

    private Animator ANIM;

    public WIELDER OWNER;

    /// <summary>
    /// Reference point for catch distances and returns. A DK weapon takes it from its starting
    /// parent in Awake; other owners receive it through THROW or LOAD_SCYTHE.
    /// </summary>
    private Transform THROWER;

    private Collider2D COLL;

    private SpriteRenderer SR;

    /// <summary>
    /// Holds only the most recent raycast result and is overwritten by every terrain check.
    /// </summary>
    private RaycastHit2D Ray;

    /// <summary>
    /// Counts bounces since the last THROW; BOUNCE sticks the weapon once this reaches 4.
    /// </summary>
    private int PINGS;

    /// <summary>
    /// Destination for the AIMED state, supplied by DK_THROW.
    /// </summary>
    private Vector3 TARGET;

    private RaycastHit2D[] AXE_CHECKS;

    /// <summary>
    /// When set, DK_THROW keeps the collider disabled, so a DK axe thrown that way has no active
    /// collider while it flies.
    /// </summary>
    public bool EZ_MODE;

    /// <summary>
    /// BONNIE's weapon sound. THROW and RECALL play it, CATCH pauses it, and RETURN and STICK stop
    /// it.
    /// </summary>
    public AudioSource SFX;

    
    /// <summary>
    /// Caches the three components that every later method relies on, then puts the weapon at rest
    /// according to OWNER.
    /// </summary>
    private void Awake()
    {
        COLL = GetComponent<Collider2D>();
        SR = GetComponent<SpriteRenderer>();
        ANIM = GetComponent<Animator>();
        switch (OWNER)
        {
            case WIELDER.MINI_DK:
                STATE = STATUS.IDLE;
                SR.color = Color.clear;
                COLL.enabled = false;
                break;
            case WIELDER.DK:
                // The parent is read before the reparenting below; after that line the parent is
                // the room's obstacle container and no longer the knight.
                THROWER = transform.parent;
                STATE = STATUS.IDLE;
                SR.color = Color.clear;
                COLL.enabled = false;
                // Detaching from the knight lets the axe move in world space independently of the
                // knight. GameMaster.GM.ActiveRoom must already exist when Awake runs.
                transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
                break;
            case WIELDER.BONNIE:
                // CATCH puts BONNIE's scythe in the invisible FOLLOWING state. For this owner
                // CATCH does not touch THROWER, so THROWER may still be unset here.
                CATCH();
                break;
            default:
                CATCH();
                break;
        }
    }

    private void FixedUpdate()
    {
        // A DK weapon is driven only by this branch. Any STATE other than ANGLE_THROWN or AIMED
        // leaves it motionless.
        if (OWNER == WIELDER.DK)
        {
            if (STATE == STATUS.ANGLE_THROWN)
            {
                // Moves in a straight line. For example, with SPEED 5, TimeMulti 1 and UPRIGHT,
                // one step moves by (5, 5).
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        transform.position -= Vector3.right* GameMaster.GM.TimeMulti * SPEED;
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        transform.position += Vector3.right * GameMaster.GM.TimeMulti * SPEED;
                        break;
                    case MotherBrain.DIRECTION.UP:
                        transform.position += Vector3.up * GameMaster.GM.TimeMulti * SPEED;
                        break;
                    case MotherBrain.DIRECTION.DOWN:
                        transform.position -= Vector3.up * GameMaster.GM.TimeMulti * SPEED;
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        transform.position += (Vector3.right + Vector3.up) * GameMaster.GM.TimeMulti * SPEED;
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        transform.position += (Vector3.right - Vector3.up) * GameMaster.GM.TimeMulti * SPEED;
                        break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        transform.position += (-Vector3.right + Vector3.up) * GameMaster.GM.TimeMulti * SPEED;
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        transform.position += (-Vector3.right - Vector3.up) * GameMaster.GM.TimeMulti * SPEED;
                        break;
                }
                // Runs after the move, so a reflected DIR takes effect from the next step.
                AXEMoveCheck();
            }
            else if (STATE == STATUS.AIMED)
            {
                // MoveTowards never overshoots TARGET. Only the x coordinate is tested, so a
                // target at or left of the current x switches the state on the first step.
                // ANGLE_THROWN then continues in the DIR given to DK_THROW.
                transform.position = Vector3.MoveTowards(transform.position, TARGET, GameMaster.GM.TimeMulti * SPEED);
                if (transform.position.x >= TARGET.x)
                {
                    STATE = STATUS.ANGLE_THROWN;
                }
            }
        }
        else
        {
            switch (STATE)
            {
                case STATUS.FOLLOWING:
                    // Closes one eighth of the remaining gap to a point 16 units left of the
                    // thrower each step. For example, 80 units away, the weapon moves 10 units,
                    // then snaps to the pixel grid.
                    transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(transform.position, THROWER.position - (Vector3.right * 16), 0.125f));
                    break;
                case STATUS.OLD_THROWN:
                    // Slows by 0.06 per step, clamped to 0..4, so a start of 4 reaches 0 after
                    // about 67 steps and switches to RETURNING. Only the four listed directions
                    // move; any other DIR stays still while the speed runs down.
                    SPEED = Mathf.Clamp(SPEED - 0.06f, 0, 4);
                    ToMove -= Mathf.RoundToInt(SPEED);
                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            transform.position -= Vector3.right * SPEED;
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            transform.position += Vector3.right * SPEED;
                            break;
                        case MotherBrain.DIRECTION.UPRIGHT:
                            transform.position += (Vector3.right + Vector3.up) * SPEED;
                            break;
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                            transform.position += (Vector3.right - Vector3.up) * SPEED;
                            break;
                    }
                    if (SPEED <= 0)
                    {
                        STATE = STATUS.RETURNING;
                    }
                    break;
                case STATUS.THROWN:
                    // DK and MINI_DK move by the rounded speed, which drops by 0.1 after each
                    // step. It passes 0 after about 50 steps from a start of 5 and then goes
                    // negative, so the weapon travels back toward the thrower.
                    switch (OWNER)
                    {
                        case WIELDER.DK:
                            switch (DIR)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    transform.position -= Vector3.right * Mathf.RoundToInt(SPEED);
                                    // The catch fires only once the axe is back behind the
                                    // thrower's x (here, to its right for a left throw) and the
                                    // speed has stopped being positive. An axe that has not yet
                                    // passed the thrower keeps flying.
                                    if (transform.position.x > THROWER.transform.position.x)
                                    {
                                        if (SPEED <= 0)
                                        {
                                            THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                            CATCH();
                                        }
                                    }
                                    break;
                                default:
                                    transform.position += Vector3.right * Mathf.RoundToInt(SPEED);
                                    if (transform.position.x < THROWER.transform.position.x)
                                    {
                                        if (SPEED <= 0)
                                        {
                                            THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                            CATCH();
                                        }
                                    }
                                    break;
                            }
                            break;
                        case WIELDER.MINI_DK:
                            switch (DIR)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    transform.position -= Vector3.right * Mathf.RoundToInt(SPEED);
                                    if (transform.position.x > THROWER.transform.position.x)
                                    {
                                        // Unlike the DK case, only this weapon's CATCH runs here,
                                        // and CATCH itself notifies the CHUCKER.
                                        if (SPEED <= 0)
                                        {
                                            CATCH();
                                        }
                                    }
                                    break;
                                default:
                                    transform.position += Vector3.right * Mathf.RoundToInt(SPEED);
                                    if (transform.position.x < THROWER.transform.position.x)
                                    {
                                        if (SPEED <= 0)
                                        {
                                            CATCH();
                                        }
                                    }
                                    break;
                            }
                            break;
                        default:
                            // BONNIE's scythe moves at a constant, unrounded SPEED that nothing in
                            // this state lowers. SCYTHE_MoveCheck below is what turns it or sticks
                            // it.
                            switch (DIR)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    transform.position -= Vector3.right * SPEED;
                                    break;
                                case MotherBrain.DIRECTION.RIGHT:
                                    transform.position += Vector3.right * SPEED;
                                    break;
                                case MotherBrain.DIRECTION.UP:
                                    transform.position += Vector3.up * SPEED;
                                    break;
                                case MotherBrain.DIRECTION.DOWN:
                                    transform.position -= Vector3.up * SPEED;
                                    break;
                                case MotherBrain.DIRECTION.UPRIGHT:
                                    transform.position += (Vector3.right + Vector3.up) * SPEED;
                                    break;
                                case MotherBrain.DIRECTION.DOWNRIGHT:
                                    transform.position += (Vector3.right - Vector3.up) * SPEED;
                                    break;
                                case MotherBrain.DIRECTION.UPLEFT:
                                    transform.position += (-Vector3.right + Vector3.up) * SPEED;
                                    break;
                                case MotherBrain.DIRECTION.DOWNLEFT:
                                    transform.position += (-Vector3.right - Vector3.up) * SPEED;
                                    break;
                            }

                            break;
                    }
                    // Runs after the move. DK and MINI_DK lose 0.1 speed per step, while BONNIE
                    // checks terrain at the new position.
                    switch (OWNER)
                    {
                        case WIELDER.DK:
                            SPEED -= 0.1f;
                            break;
                        case WIELDER.BONNIE:
                            SCYTHE_MoveCheck();
                            break;
                        case WIELDER.MINI_DK:
                            SPEED -= 0.1f;
                            break;
                    }


                    break;
                case STATUS.RETURNING:
                    // Accelerates by 0.06 per step up to 4, moving opposite to DIR; only LEFT and
                    // RIGHT throws move. CATCH_CHECK ends the state once the weapon is within 32
                    // units of the thrower.
                    SPEED = Mathf.Clamp(SPEED + 0.06f, 0, 4);
                    ToMove -= Mathf.RoundToInt(SPEED);
                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            transform.position += Vector3.right * SPEED;
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            transform.position -= Vector3.right * SPEED;
                            break;
                    }
                    CATCH_CHECK();
                    break;
                case STATUS.REFLECTED:
                    // Homes in at a fixed 4 × TimeMulti, ignoring SPEED. MoveTowards lands exactly
                    // on the target when it is within one step, so the exact equality test below
                    // can succeed.
                    transform.position = Vector3.MoveTowards(transform.position, THROWER.position, GameMaster.GM.TimeMulti * 4);
                    if (transform.position == THROWER.position)
                    {
                        switch (OWNER)
                        {
                            case WIELDER.MINI_DK:

                                break;
                            case WIELDER.DK:
                                CATCH();
                                
                                break;
                        }
                    }
                    

                    break;
                case STATUS.RECALLED:
                    // Homes in at half the reflected speed. The catch comes from CATCH_CHECK's
                    // 32-unit radius rather than from reaching the thrower exactly.
                    transform.position = Vector3.MoveTowards(transform.position, THROWER.position, GameMaster.GM.TimeMulti * 2);
                    CATCH_CHECK();
                    break;
                case STATUS.POPPING:
                    // Counts down from the 18 set by RETURN. The collider stays enabled for the
                    // whole pop and is disabled only when the weapon hides and starts following.
                    ToMove -= 1;
                    if(ToMove <= 0)
                    {
                        SR.color = Color.clear;
                        STATE = STATUS.FOLLOWING;
                        COLL.enabled = false;
                    }
                    break;
            }
        }
        MotherBrain.MB.PixelLock(transform.position);
    }

    /// <summary>
    /// DK's throw entry. THROW_TYPE should be ANGLE_THROWN or AIMED, the only states in which
    /// FixedUpdate moves a DK weapon. SPD is stored as a float, and PINGS and THROWER are left
    /// untouched.
    /// </summary>
    public void DK_THROW(int SPD, STATUS THROW_TYPE,Vector3 TAR,MotherBrain.DIRECTION D)
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(82);
        TARGET = TAR;
        SPEED = SPD;
        DIR = D;
        SR.color = Color.white;
        // EZ_MODE throws still show the axe and move it, but with its collider off.
        if (!EZ_MODE)
        {
            COLL.enabled = true;
        }
        else
        {
            COLL.enabled = false;
        }
        STATE = THROW_TYPE;
    }

    /// <summary>
    /// Resets the bounce count and records the thrower and direction, then sets an owner-specific
    /// starting speed. It always ends with the weapon visible, collidable and in THROWN.
    /// </summary>
    public void THROW(MotherBrain.DIRECTION D, Transform O)
    {
        PINGS = 0;
        THROWER = O;
        DIR = D;
        
        switch (OWNER)
        {
            case WIELDER.MINI_DK:
                SPEED = 5;
                break;
            case WIELDER.DK:
                SPEED = 5;
                break;
            case WIELDER.BONNIE:
                SFX.Play();
                ANIM.SetBool("THROWN", true);
                SPEED = 3;
                break;
            default:
                SPEED = 3;
                transform.GetChild(0).gameObject.SetActive(true);
                break;
        }

        SR.color = Color.white;
        COLL.enabled = true;
        STATE = STATUS.THROWN;
    }

    

    public void HIDE(bool START)
    {
        // START true switches off the animator and renderer entirely, unlike CATCH, which only
        // makes the sprite transparent; false switches both back on.
        ANIM.enabled = !START;
        SR.enabled = !START;
    }

    /// <summary>
    /// Faces the scythe sprite left or right. Any other direction leaves the current flip
    /// unchanged.
    /// </summary>
    public void UPDATE_SCYTHE(MotherBrain.DIRECTION D)
    {
        // Fetches the renderer here if Awake has not cached it yet.
        if(SR == null)
        {
            SR = GetComponent<SpriteRenderer>();
        }
        switch (D)
        {
            case MotherBrain.DIRECTION.LEFT:
                SR.flipX = true;
                break;
            case MotherBrain.DIRECTION.RIGHT:
                SR.flipX = false;
                break;
        }
    }

    /// <summary>
    /// Uses the same 32-unit radius as CATCH_CHECK. It resets the axe first and then tells the
    /// DEAD_KNIGHT.
    /// </summary>
    private void DK_CATCH_CHECK()
    {
        if (Vector2.Distance(transform.position, THROWER.position) <= 32)
        {
            CATCH();
            THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
        }
    }

    /// <summary>
    /// When within 32 units of the thrower, reports the catch to the owner's script according to
    /// the current state. CATCH then runs in every case, even when the switch reported nothing.
    /// </summary>
    private void CATCH_CHECK()
    {
        if (Vector2.Distance(transform.position, THROWER.position) <= 32)
        {
            switch (STATE)
            {
                case STATUS.RETURNING:
                    switch (OWNER)
                    {
                        case WIELDER.MINI_DK:
                            THROWER.GetComponent<CHUCKER>().CATCH();
                            break;
                        case WIELDER.DK:
                            // A DK catch is reported only for leftward directions (LEFT, UPLEFT,
                            // DOWNLEFT); other directions still reset the axe below without
                            // notifying the knight.
                            switch (DIR)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                    break;
                                case MotherBrain.DIRECTION.UPLEFT:
                                    THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                    break;
                                case MotherBrain.DIRECTION.DOWNLEFT:
                                    THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                    break;
                            }
                            break;
                        case WIELDER.BONNIE:
                            THROWER.GetComponent<BONNIE_BOSS>().CATCH();
                            break;
                    }
                    
                    break;
                case STATUS.RECALLED:
                    switch (OWNER)
                    {
                        case WIELDER.MINI_DK:
                            THROWER.GetComponent<CHUCKER>().CATCH();
                            break;
                        case WIELDER.DK:
                            switch (DIR)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                    break;
                                case MotherBrain.DIRECTION.UPLEFT:
                                    THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                    break;
                                case MotherBrain.DIRECTION.DOWNLEFT:
                                    THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                    break;
                            }
                            break;
                        case WIELDER.BONNIE:
                            THROWER.GetComponent<BONNIE_BOSS>().CATCH();
                            break;
                    }
                    break;
                case STATUS.REFLECTED:
                    // The REFLECTED case has no MINI_DK branch, so a reflected mini axe that comes
                    // within range is only reset by CATCH.
                    switch (OWNER)
                    {
                        case WIELDER.DK:
                            switch (DIR)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                    break;
                                case MotherBrain.DIRECTION.UPLEFT:
                                    THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                    break;
                                case MotherBrain.DIRECTION.DOWNLEFT:
                                    THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
                                    break;
                            }
                            break;
                        case WIELDER.BONNIE:
                            THROWER.GetComponent<BONNIE_BOSS>().CATCH();
                            break;
                    }

                    break;
            }
            CATCH();
        }
    }


    


    /// <summary>
    /// Binds the scythe to a thrower and starts it hidden in FOLLOWING. COLL is re-read as a
    /// BoxCollider2D, so the object needs one.
    /// </summary>
    public void LOAD_SCYTHE(Transform T)
    {
        THROWER = T;
        STATE = STATUS.FOLLOWING;
        COLL = GetComponent<BoxCollider2D>();
        COLL.enabled = false;
    }

    
    /// <summary>
    /// Returns the weapon to rest according to OWNER. MINI_DK goes IDLE and notifies the CHUCKER on
    /// THROWER, so THROWER must be set. DK goes IDLE and turns off its first child. BONNIE keeps
    /// trailing the thrower invisibly in FOLLOWING.
    /// </summary>
    public void CATCH()
    {
        switch (OWNER)
        {
            case WIELDER.MINI_DK:
                STATE = STATUS.IDLE;
                SR.color = Color.clear;
                COLL.enabled = false;
                THROWER.GetComponent<CHUCKER>().CATCH();
                break;
            case WIELDER.DK:
                STATE = STATUS.IDLE;
                SR.color = Color.clear;
                // Assumes the DK axe has at least one child object.
                transform.GetChild(0).gameObject.SetActive(false);
                COLL.enabled = false;
                break;
            case WIELDER.BONNIE:
                SFX.Pause();
                SR.color = Color.clear;
                STATE = STATUS.FOLLOWING;
                COLL.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Sends the weapon homing back to the thrower. The collider is enabled, so the weapon can
    /// still hit on the way back.
    /// </summary>
    public void RECALL()
    {
        if(OWNER == WIELDER.BONNIE)
        {
            SFX.Play();
        }
        ANIM.SetBool("THROWN", true);
        STATE = STATUS.RECALLED;
        COLL.enabled = true;
    }

    /// <summary>
    /// Starts the 18-step POPPING countdown with the POP animation; FixedUpdate hides the weapon
    /// when the countdown ends.
    /// </summary>
    public void RETURN()
    {
        if (OWNER == WIELDER.BONNIE)
        {
            SFX.Stop();
        }
        ToMove = 18;
        ANIM.SetBool("THROWN", false);
        ANIM.SetTrigger("POP");
        STATE = STATUS.POPPING;
       
        COLL.enabled = true;
    }

    /// <summary>
    /// Only a MINI_DK weapon that is outbound (THROWN) or coming back (RETURNING) reacts. It is
    /// turned into a REFLECTED weapon homing to the thrower, and other states ignore the hit.
    /// </summary>
    public void BALL_HIT()
    {
        if(OWNER == WIELDER.MINI_DK)
        {
            switch (STATE)
            {
                case STATUS.THROWN:
                    STATE = STATUS.REFLECTED;
                    SPEED = 4;
                    break;
                case STATUS.RETURNING:
                    STATE = STATUS.REFLECTED;
                    SPEED = 4;
                    break;
            }
        }
    }

    /// <summary>
    /// Disables the collider and plays a sunk animation chosen from DIR: LEFT uses the left
    /// animation, the two down-diagonals use the down animation, and every other direction uses the
    /// right animation. FixedUpdate has no STUCK case, so the weapon stays put until something else
    /// changes STATE.
    /// </summary>
    private void STICK()
    {
        if(OWNER == WIELDER.BONNIE)
        {
            SFX.Stop();
        }
        COLL.enabled = false;
        ANIM.SetBool("THROWN", false);
        switch (DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
                ANIM.SetTrigger("SUNK_LEFT");
                break;
            default:
                ANIM.SetTrigger("SUNK_RIGHT");
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                ANIM.SetTrigger("SUNK_DOWN");
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                ANIM.SetTrigger("SUNK_DOWN");
                break;
        }
        STATE = STATUS.STUCK;
    }

    private void BOUNCE()
    {
        // PINGS counts up from 0, so four calls bounce and the fifth sticks.
        if (PINGS >= 4)
        {
            STICK();
        }
        else
        {
            PINGS += 1;
            // Only UPRIGHT and DOWNRIGHT are mirrored vertically; other directions just add to the
            // count.
            switch (DIR)
            {
                case MotherBrain.DIRECTION.UPRIGHT:
                    DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                    break;
                case MotherBrain.DIRECTION.DOWNRIGHT:
                    DIR = MotherBrain.DIRECTION.UPRIGHT;
                    break;
            }
        }
    }

    /// <summary>
    /// Bounces a DK axe off AIMGROUND geometry found within 16 units. A diagonal checks its
    /// vertical side first and its horizontal side only if that is clear, so at most one axis is
    /// reflected per step. For example, UPRIGHT hitting a ceiling becomes DOWNRIGHT, while UPRIGHT
    /// hitting a wall becomes UPLEFT. LEFT, UP and DOWN are never checked.
    /// </summary>
    private void AXEMoveCheck()
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.RIGHT:
                Ray = Physics2D.Raycast(transform.position, Vector2.right, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(84);
                    // A collider tagged SPECIALFLOOR must carry a Floor component, which is told
                    // about the hit before the bounce.
                    if (Ray.collider.gameObject.CompareTag("SPECIALFLOOR"))
                    {
                        Ray.collider.GetComponent<Floor>().AXE_HIT(this);
                    }
                    ANIM.SetTrigger("BOING");
                    // A wall hit while moving straight right sends the axe back up and to the
                    // left.
                    DIR = MotherBrain.DIRECTION.UPLEFT;
                }
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                Ray = Physics2D.Raycast(transform.position, Vector2.up, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(84);
                    if (Ray.collider.gameObject.CompareTag("SPECIALFLOOR"))
                    {
                        Ray.collider.GetComponent<Floor>().AXE_HIT(this);
                    }
                    ANIM.SetTrigger("BOING");
                    DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                }
                else
                {
                    Ray = Physics2D.Raycast(transform.position, Vector2.right, 16, MotherBrain.MB.AIGROUND);
                    if (Ray.collider != null)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(84);
                        if (Ray.collider.gameObject.CompareTag("SPECIALFLOOR"))
                        {
                            Ray.collider.GetComponent<Floor>().AXE_HIT(this);
                        }
                        ANIM.SetTrigger("BOING");
                        DIR = MotherBrain.DIRECTION.UPLEFT;
                    }
                }
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                Ray = Physics2D.Raycast(transform.position, -Vector2.up, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(84);
                    if (Ray.collider.gameObject.CompareTag("SPECIALFLOOR"))
                    {
                        Ray.collider.GetComponent<Floor>().AXE_HIT(this);
                    }
                    ANIM.SetTrigger("BOING");
                    DIR = MotherBrain.DIRECTION.UPRIGHT;
                }
                else
                {
                    Ray = Physics2D.Raycast(transform.position, Vector2.right, 16, MotherBrain.MB.AIGROUND);
                    if (Ray.collider != null)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(84);
                        if (Ray.collider.gameObject.CompareTag("SPECIALFLOOR"))
                        {
                            Ray.collider.GetComponent<Floor>().AXE_HIT(this);
                        }
                        ANIM.SetTrigger("BOING");
                        DIR = MotherBrain.DIRECTION.DOWNLEFT;
                    }
                }
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                Ray = Physics2D.Raycast(transform.position, Vector2.up, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(84);
                    if (Ray.collider.gameObject.CompareTag("SPECIALFLOOR"))
                    {
                        Ray.collider.GetComponent<Floor>().AXE_HIT(this);
                    }
                    ANIM.SetTrigger("BOING");
                    DIR = MotherBrain.DIRECTION.DOWNLEFT;
                }
                else
                {
                    Ray = Physics2D.Raycast(transform.position, -Vector2.right, 16, MotherBrain.MB.AIGROUND);
                    if (Ray.collider != null)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(84);
                        if (Ray.collider.gameObject.CompareTag("SPECIALFLOOR"))
                        {
                            Ray.collider.GetComponent<Floor>().AXE_HIT(this);
                        }
                        ANIM.SetTrigger("BOING");
                        DIR = MotherBrain.DIRECTION.UPRIGHT;
                    }
                }
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                Ray = Physics2D.Raycast(transform.position, -Vector2.up, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(84);
                    if (Ray.collider.gameObject.CompareTag("SPECIALFLOOR"))
                    {
                        Ray.collider.GetComponent<Floor>().AXE_HIT(this);
                    }
                    ANIM.SetTrigger("BOING");
                    DIR = MotherBrain.DIRECTION.UPLEFT;
                }
                else
                {
                    Ray = Physics2D.Raycast(transform.position, -Vector2.right, 16, MotherBrain.MB.AIGROUND);
                    if (Ray.collider != null)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(84);
                        if (Ray.collider.gameObject.CompareTag("SPECIALFLOOR"))
                        {
                            Ray.collider.GetComponent<Floor>().AXE_HIT(this);
                        }
                        ANIM.SetTrigger("BOING");
                        DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                    }
                }
                break;
        }
    }

    

    /// <summary>
    /// Resets the axe and notifies the DEAD_KNIGHT regardless of distance. THROWER must carry a
    /// DEAD_KNIGHT.
    /// </summary>
    public void FORCE_CATCH()
    {
        CATCH();
        THROWER.GetComponent<DEAD_KNIGHT>().CATCH();
    }

    /// <summary>
    /// Steers BONNIE's scythe using 16-unit raycasts. Hitting a wall while moving horizontally
    /// sticks it. Landing while moving straight down turns it toward the player's side. Landing on
    /// a down-diagonal flattens it to the same horizontal side, while a wall on that side sticks
    /// it. Upward directions are not checked.
    /// </summary>
    private void SCYTHE_MoveCheck()
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
                Ray = Physics2D.Raycast(transform.position, -Vector2.right, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {
                    
                    STICK();
                }
                break;
            case MotherBrain.DIRECTION.RIGHT:
                Ray = Physics2D.Raycast(transform.position,  Vector2.right, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {

                    STICK();
                }
                break;
            case MotherBrain.DIRECTION.DOWN:
                Ray = Physics2D.Raycast(transform.position, -Vector2.up, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {

                    // Compares with the player's x. When the player is exactly level or to the
                    // left, the scythe turns LEFT.
                    if(GameMaster.GM.PC.transform.position.x > transform.position.x)
                    {
                        DIR = MotherBrain.DIRECTION.RIGHT;
                    }
                    else
                    {
                        DIR = MotherBrain.DIRECTION.LEFT;
                    }
                   
                }
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                Ray = Physics2D.Raycast(transform.position, -Vector2.up, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {
                    DIR = MotherBrain.DIRECTION.LEFT;
                }
                else
                {
                    Ray = Physics2D.Raycast(transform.position, -Vector2.right, 16, MotherBrain.MB.AIGROUND);
                    if (Ray.collider != null)
                    {

                        STICK();
                    }
                }
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                Ray = Physics2D.Raycast(transform.position, -Vector2.up, 16, MotherBrain.MB.AIGROUND);
                if (Ray.collider != null)
                {
                    DIR = MotherBrain.DIRECTION.RIGHT;
                }
                else
                {
                    Ray = Physics2D.Raycast(transform.position, Vector2.right, 16, MotherBrain.MB.AIGROUND);
                    if (Ray.collider != null)
                    {

                        STICK();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// True only at rest (IDLE or FOLLOWING). Every other state, including STUCK and POPPING,
    /// counts as not available to throw.
    /// </summary>
    public bool ARMED_CHECK()
    {
        switch (STATE)
        {
            case STATUS.IDLE:
                return true;
            case STATUS.FOLLOWING:
                return true;
             default:
                return false; 
        }
    }

}
