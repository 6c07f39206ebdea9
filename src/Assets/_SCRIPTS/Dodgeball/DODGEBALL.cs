/*
 * Runs the ball one enemy throws, from launch until it returns to its owner. THROW picks a speed
 * and start direction by thrower, then FixedUpdate moves the ball while ToMove counts down the
 * current leg. When ToMove runs out, MovePrep asks MotherBrain.MB.MoveCheck whether the way ahead
 * is open and either starts another leg, bounces, or calls POP. POP switches to DEAD and reuses
 * ToMove as a countdown; REARM then hides the ball, puts it back on OWNER and calls OWNER.CATCH.
 * State cycles IDLE → MOVING → DEAD → IDLE.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DODGEBALL : MonoBehaviour
{
    enum STATUS
    {
        IDLE, MOVING, DEAD
    }
    /// <summary>
    /// Current travel direction; MovePrep reads it to choose what to check and rewrites it on
    /// bounces.
    /// </summary>
    private MotherBrain.DIRECTION DIR;
    private MotherBrain.DIRECTION SEND_DIR;
    private DODGEBALL_PLAYER.PLAYER THROWER;
    /// <summary>
    /// Assigned by the owning DODGEBALL_PLAYER in its Awake, and needed by REARM.
    /// </summary>
    public DODGEBALL_PLAYER OWNER;
    private Animator ANIM;
    private SpriteRenderer SpriteRen;
    private float XSPEED;
    /// <summary>
    /// Vertical speed used only for TANK's arcing path; gravity lowers it each tick and a ground
    /// hit sets it back to 3.
    /// </summary>
    private float YSPEED;
    /// <summary>
    /// Units left in the current leg while MOVING, and ticks left before REARM while DEAD.
    /// </summary>
    private int ToMove;
    private STATUS STATE;

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        // The ball stays invisible while IDLE; THROW shows it and REARM hides it again.
        SpriteRen.enabled = false;
        STATE = STATUS.IDLE;
    }
    /// <summary>
    /// ToMove is not reset here and stays at or below zero from the last countdown. The first
    /// moving tick therefore calls MovePrep right after the first step, which checks the way ahead
    /// and sets up a full leg.
    /// </summary>
    public void THROW(DODGEBALL_PLAYER.PLAYER T)
    {
        THROWER = T;
        switch (THROWER)
        {
            case DODGEBALL_PLAYER.PLAYER.TANK:
                // TANK: 1 unit per tick to the left, arcing through YSPEED.
                XSPEED = 1;
                DIR = MotherBrain.DIRECTION.LEFT;
                break;
            case DODGEBALL_PLAYER.PLAYER.FLARE:
                // FLARE: 4 units per tick in a straight horizontal line.
                XSPEED = 4;
                DIR = MotherBrain.DIRECTION.LEFT;
                break;
            case DODGEBALL_PLAYER.PLAYER.WEB:
                // WEB: 2 units per tick on each axis, starting diagonally up and left.
                XSPEED = 2;
                DIR = MotherBrain.DIRECTION.UPLEFT;
                break;
        }
        SpriteRen.enabled= true;
        // The collider is on only while the ball is in flight; POP turns it off again.
        GetComponent<Collider2D>().enabled = true;
        STATE = STATUS.MOVING;
    }

    void FixedUpdate()
    {
        switch(STATE)
        {
            case STATUS.MOVING:
				switch (THROWER)
                {
                    case DODGEBALL_PLAYER.PLAYER.FLARE:
                        // ToMove counts XSPEED per tick while the step is scaled by TimeMulti.
                        // With TimeMulti at 1, a FLARE leg of 8 takes 2 ticks (8 → 4 → 0) and
                        // covers 8 units.
                        ToMove -= Mathf.RoundToInt(XSPEED);
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                transform.position -= Vector3.right * (XSPEED * GameMaster.GM.TimeMulti);
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                transform.position += Vector3.right * (XSPEED * GameMaster.GM.TimeMulti);
                                break;
                        }
                        if (ToMove <= 0)
                            MovePrep();
                        break;
                    case DODGEBALL_PLAYER.PLAYER.WEB:
                        // With XSPEED 2 and a leg of 8, MovePrep runs every 4 ticks, after the
                        // ball has moved 8 units on each axis.
                        ToMove -= Mathf.RoundToInt(XSPEED);
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.UPLEFT:
                                transform.position += new Vector3(-1, 1, 0) * XSPEED;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                transform.position += new Vector3(1, 1, 0) * XSPEED;
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                transform.position += new Vector3(-1, -1, 0) * XSPEED;
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                transform.position += new Vector3(1, -1, 0) * XSPEED;
                                break;
                        }
                        if (ToMove <= 0)
                            MovePrep();
                        break;
                    case DODGEBALL_PLAYER.PLAYER.TANK:
                        ToMove -= Mathf.RoundToInt(XSPEED);
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                // PixelLock snaps the result to the grid. The horizontal step is
                                // XSPEED, so with XSPEED 1 each 8-unit leg takes 8 ticks.
                                transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSPEED - Vector3.right * XSPEED);
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSPEED + Vector3.right * XSPEED);
                                break;
                        }
                        // Gravity of 0.125 per tick, capped at ±4. After a bounce sets YSPEED to
                        // 3, it takes 24 ticks for the ball to stop rising.
                        YSPEED = Mathf.Clamp(YSPEED - 0.125f, -4, 4);
                        // The ground probe runs after the gravity step, so a bounce replaces
                        // whatever downward speed the ball had built up.
                        if (MotherBrain.MB.GROUND_CHECK(8, transform))
                        {
                            ANIM.SetTrigger("BOUNCE");
                            YSPEED = 3;
                        }
                        if (ToMove <= 0)
                            MovePrep();
                        break;
                }
                break;
            case STATUS.DEAD:
                // The dead countdown falls by TimeMulti rounded to a whole number each tick. From
                // POP's 16 with TimeMulti at 1, REARM runs on the 16th tick.
                ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);
                if (ToMove <= 0)
                    REARM();
                break;
        }
    }
    
    /// <summary>
    /// Runs when a leg ends and decides the next one. WEB checks 16 units vertically and
    /// horizontally, FLARE and TANK check 8 units ahead, and any other thrower falls to the 16-unit
    /// default. A blocked path while heading right always pops the ball; while heading left, WEB
    /// and FLARE bounce but TANK pops.
    /// </summary>
    private void MovePrep()
    {
        switch(THROWER)
        {
            case DODGEBALL_PLAYER.PLAYER.WEB:
                switch(DIR)
                {
                    case MotherBrain.DIRECTION.UPLEFT:
                        // For a leftward WEB ball, each blocked axis is reversed. For example,
                        // UPLEFT with a ceiling above and open space to the left becomes DOWNLEFT;
                        // if both are blocked it turns to DOWNRIGHT.
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                            {
                                DIR = MotherBrain.DIRECTION.UPLEFT;
                            }
                            else
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                            }
                        }
                        else
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.DOWNLEFT;
                            }
                            else
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            }

                        }
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.DOWN, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                            {
                                DIR = MotherBrain.DIRECTION.DOWNLEFT;
                            }
                            else
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                        }
                        else
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.UPLEFT;
                            }
                            else
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                            }

                        }
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                            {
                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else
                            {
                                // For a rightward WEB ball, a blocked horizontal path ends the
                                // flight; a blocked vertical path alone only reverses the vertical
                                // direction.
                                POP();
                            }
                        }
                        else
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                            else
                            {
                                POP();
                            }

                        }
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.DOWN, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                            {
                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                            else
                            {
                                POP();
                            }
                        }
                        else
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else
                            {
                                POP();
                            }

                        }
                        break;
                }
                // POP has already set DEAD and a 16-tick countdown, so the leg reset is skipped to
                // keep that countdown.
                if (STATE != STATUS.DEAD)
                {
                    ToMove = 8;
                    STATE = STATUS.MOVING;
                }
                break;
            case DODGEBALL_PLAYER.PLAYER.FLARE:
                // If the way is open, the ball simply runs another 8-unit leg in the same
                // direction.
                if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 8))
                {
                    ToMove = 8;
                    break;
                }
                // Blocked: the sprite flips. Going left it bounces back to the right; going right
                // it pops.
                SpriteRen.flipX = !SpriteRen.flipX;
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        ANIM.SetTrigger("BOUNCE");
                        DIR = MotherBrain.DIRECTION.RIGHT;
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        POP();
                        break;
                }
                // This runs after POP as well, so a FLARE ball popped here waits 8 ticks instead
                // of 16 before REARM.
                ToMove = 8;
                break;
            case DODGEBALL_PLAYER.PLAYER.TANK:
                if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 8))
                {
                    ToMove = 8;
                    break;
                }
                // TANK never bounces off walls: a blocked path in either direction pops it, and
                // POP's countdown of 16 stays in place.
                SpriteRen.flipX = !SpriteRen.flipX;
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        POP();
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        POP();
                        break;
                }
                break;
            default:
                if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
                {
                    ToMove = 16;
                    STATE = STATUS.MOVING;
                }
                else
                {
                    POP();
                }
                break;
        }
    }
    /// <summary>
    /// The sprite stays visible while DEAD, but the collider is turned off, so the ball can no
    /// longer hit anything during the countdown.
    /// </summary>
    private void POP()
    {
        STATE = STATUS.DEAD;
        ToMove = 16;
        GetComponent<Collider2D>().enabled = false;
    }
    private void REARM()
    {
        STATE = STATUS.IDLE;
        // CATCH lets the owner throw again unless the owner has been knocked out. Moving the ball
        // back to the owner's position sets it up for the next launch.
        OWNER.CATCH();
        SpriteRen.enabled=false;        
        transform.position = OWNER.transform.position;
    }
}
