/*
 * Controls one enemy dodgeball player, chosen by CHARACTER. FixedUpdate branches first on GROUND
 * (standing, airborne, or any other value) and then on STATUS. It alternates idle pauses with
 * walks to random x targets inside MINX–MAXX, and counts THROW_DELAY down while the ball is ARMED.
 * THROW hands off to the DODGEBALL and pauses in ANIMATION_DELAY before resuming HELD_STATUS;
 * CATCH rearms the player after the ball returns. BALL_HIT either knocks the player back or knocks
 * them out. A knockout waits in PRE_DEAD, flies off as DEAD, and reports to GAME.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DODGEBALL_PLAYER : MonoBehaviour
{

    public enum PLAYER
    {
        TANK, FLARE, WEB
    }
    public PLAYER CHARACTER;
    private DODGEBALL BALL;
    private enum BALL_STATE
    { 
        ARMED, THROWN, WAIT, DEAD
    }
    /// <summary>
    /// Starts at ARMED (the enum's first value), so the throw countdown runs from the first
    /// grounded tick.
    /// </summary>
    private BALL_STATE WEAPON;
    public enum PLAYER_STATE
    {
        NULL, IDLE, MOVING, DEAD, JUMPING, GUARDING, ANIMATION_DELAY, FALLING, WEBBED, FUCKING_HARD_LOCKED,KNOCKBACK, PRE_DEAD
    }
    public PLAYER_STATE STATUS;
    /// <summary>
    /// The state to enter when an ANIMATION_DELAY ends; THROW sets it so a walk in progress can
    /// resume after the throw animation.
    /// </summary>
    private PLAYER_STATE HELD_STATUS;
    /// <summary>
    /// Ticks left before the next throw. It only counts down while WEAPON is ARMED and GROUND is
    /// GROUNDED.
    /// </summary>
    private int THROW_DELAY = 90;
    private int DICE;
    private Animator ANIM;
    private SpriteRenderer SPRITEREN;
    private int FRAMES = 60;
    /// <summary>
    /// Inclusive world-x bounds for random walk targets, set per character in Awake.
    /// </summary>
    private int MINX;
    private int MAXX;
    private Vector3 TARGET;
    private int SPEED_STAT;
    private int DELAY;

    private float YSpeed;
    private float XSpeed;
    public DODGEBALL_GAME GAME;
    /// <summary>
    /// Defaults to GROUNDED. Only a FLARE jump moves it to FALLING, and landing sets it back.
    /// </summary>
    private GroundState GROUND;
    private enum GroundState
    {
        GROUNDED, FALLING, KICKED
    }

    private void Awake()
    {
        STATUS = PLAYER_STATE.FUCKING_HARD_LOCKED;
        HELD_STATUS = PLAYER_STATE.IDLE;
        // The ball starts as child 0 and is moved under GAME, so it travels on its own instead of
        // following this player. GAME must already be assigned when Awake runs.
        BALL = transform.GetChild(0).GetComponent<DODGEBALL>();
        BALL.OWNER = this;
        BALL.transform.parent = GAME.transform;
        BALL.transform.position = transform.position;
        ANIM = GetComponent<Animator>();
        SPRITEREN = GetComponent<SpriteRenderer>();
        switch (CHARACTER)
        {
            case PLAYER.TANK:
                ANIM.SetBool("SHIELD", true);
                SPEED_STAT = 1;
                // TANK walks at 1 unit every other tick, holds a shield, and first throws after
                // 120 ticks.
                MINX = 1728;
                MAXX = 1768;
                THROW_DELAY = 120;
                break;
            case PLAYER.FLARE:
                SPEED_STAT = 2;
                MINX = 1784;
                MAXX = 1832;
                THROW_DELAY = 160;
                break;
            case PLAYER.WEB:
                SPEED_STAT = 1;
                MINX = 1800;
                MAXX = 1848;
                THROW_DELAY = 200;
                break;
        }
        // With FRAMES starting at 60, the player waits 60 ticks, then enters HELD_STATUS (IDLE)
        // with a fresh 30–89 tick pause.
        STATUS = PLAYER_STATE.ANIMATION_DELAY;
        // Integer Random.Range excludes its upper bound, so MAXX + 1 makes MAXX itself reachable.
        // For TANK, targets fall between 1728 and 1768.
        TARGET = new Vector3(Random.Range(MINX, MAXX + 1), transform.position.y, 0);
        transform.parent = GAME.transform;
    }
    
    void FixedUpdate()
    {
        switch (GROUND)
        {
            case GroundState.GROUNDED:
                switch (STATUS)
                {
                    case PLAYER_STATE.KNOCKBACK:
                        // Moves back at walking speed, then idles for 30 ticks.
                        transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED_STAT * GameMaster.GM.TimeMulti);
                        if (transform.position == TARGET)
                        {
                            FRAMES = 30;
                            STATUS = PLAYER_STATE.IDLE;
                        }
                        break;
                    case PLAYER_STATE.MOVING:
                        switch (CHARACTER)
                        {
                            case PLAYER.TANK:
                                // DELAY alternates between 0 and 1, so TANK steps only on every
                                // other tick and walks at half speed.
                                if (DELAY >= 1)
                                {
                                    DELAY = 0;
                                    transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED_STAT * GameMaster.GM.TimeMulti);
                                }
                                else
                                    DELAY++;
                                break;
                            default:
                                transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED_STAT * GameMaster.GM.TimeMulti);
                                break;
                        }
                        if (transform.position == TARGET)
                        {
                            ANIM.SetBool("MOVING", false);
                            if(CHARACTER == PLAYER.WEB)
                            {
                                // At a target, WEB has an even chance of a 60–119 tick WEBBED
                                // pause; other characters pause IDLE for 20–59 ticks.
                                DICE = Random.Range(0, 100);
                                if(DICE >= 50)
                                {
                                    FRAMES = Random.Range(60, 120);
                                    ANIM.SetTrigger("WEB");
                                    STATUS = PLAYER_STATE.WEBBED;
                                }
                                else
                                {
                                    FRAMES = Random.Range(20, 60);
                                    STATUS = PLAYER_STATE.IDLE;
                                }
                            }
                            else
                            {
                                FRAMES = Random.Range(20, 60);
                                STATUS = PLAYER_STATE.IDLE;
                            }
                                
                        }
                        break;
                    case PLAYER_STATE.WEBBED:
                        FRAMES--;
                        if (FRAMES <= 0)
                        {
                            ANIM.SetBool("MOVING", true);
                            TARGET = new Vector3(Random.Range(MINX, MAXX + 1), transform.position.y, 0);
                            STATUS = PLAYER_STATE.MOVING;
                        }
                        break;
                    case PLAYER_STATE.IDLE:
                        FRAMES--;
                        if (FRAMES <= 0)
                        {
                            ANIM.SetBool("MOVING", true);
                            TARGET = new Vector3(Random.Range(MINX, MAXX + 1), transform.position.y, 0);
                            STATUS = PLAYER_STATE.MOVING;
                        }
                        break;
                    case PLAYER_STATE.DEAD:
                        // The body flies left by XSpeed while YSpeed falls 0.22 per tick. Once it
                        // is 88 units below the camera, the player notifies GAME and deactivates
                        // itself.
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * -XSpeed + Vector3.up * YSpeed);
                        YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 8);
                        if (transform.position.y < GameMaster.GM.MainCamera.transform.position.y - 88)
                        {
                            GAME.PLAYER_DIED();
                            gameObject.SetActive(false);
                        }
                        break;
                    case PLAYER_STATE.JUMPING:
                        // Moves toward TARGET at 4 units per tick and throws from the air on
                        // arrival.
                        transform.position = Vector3.MoveTowards(transform.position, TARGET, 4 * GameMaster.GM.TimeMulti);
                        if (transform.position == TARGET)
                        {
                            FRAMES = 30;
                            THROW(true);
                        }
                        break;
                    case PLAYER_STATE.FALLING:
                        transform.position = Vector3.MoveTowards(transform.position, TARGET, 4 * GameMaster.GM.TimeMulti);
                        if (transform.position == TARGET)
                        {
                            ANIM.SetTrigger("LAND");
                            FRAMES = Random.Range(20, 60);
                            STATUS = PLAYER_STATE.IDLE;
                        }
                        break;
                    case PLAYER_STATE.PRE_DEAD:
                        // A knocked-out player holds still for 60 ticks, then launches with YSpeed
                        // 3 or 4 and XSpeed 2–5, since integer Random.Range excludes the upper
                        // bound.
                        FRAMES--;
                        if(FRAMES <= 0)
                        {
                            YSpeed = Random.Range(3, 5);
                            XSpeed = Random.Range(2, 6);
                            STATUS = PLAYER_STATE.DEAD;
                        }
                        break;
                    case PLAYER_STATE.ANIMATION_DELAY:
                        FRAMES--;
                        if (FRAMES <= 0)
                        {
                            FRAMES = Random.Range(30, 90);
                            STATUS = HELD_STATUS;
                        }
                        break;
                }
                // The throw countdown runs after the state switch whatever STATUS is, including
                // while walking or pausing. It stops when WEAPON leaves ARMED, which happens on a
                // throw or a knockout.
                if (WEAPON == BALL_STATE.ARMED)
                {
                    THROW_DELAY--;
                    if (THROW_DELAY <= 0)
                    {
                        if (CHARACTER == PLAYER.FLARE)
                        {
                            // FLARE has an even chance of jumping before it throws. The ball is
                            // then thrown at the top of the jump rather than from the ground.
                            DICE = Random.Range(0, 100);
                            if (DICE >= 50)
                            {
                                ANIM.SetTrigger("JUMP");
                                YSpeed = 2;
                                GROUND = GroundState.FALLING;
                                STATUS = PLAYER_STATE.JUMPING;
                                // This break leaves the GROUND switch, so the plain ground THROW
                                // below is skipped.
                                break;
                            }
                            THROW(false);
                            break;
                        }
                        THROW(false);
                    }
                }
                break;
            case GroundState.FALLING:
                switch(STATUS)
                {
                    case PLAYER_STATE.JUMPING:
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSpeed);
                        // The jump rises at YSpeed, which loses 0.11 per tick. From 2, it turns
                        // non-positive after 19 ticks, which starts the throw animation at the top
                        // of the arc.
                        YSpeed = Mathf.Clamp(YSpeed - 0.11f, -4.5f, 6);
                        if(YSpeed <= 0)
                        {
                            ANIM.SetTrigger("THROW");
                            FRAMES = 18;
                            STATUS = PLAYER_STATE.ANIMATION_DELAY;
                        }
                        break;
                    case PLAYER_STATE.FALLING:
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSpeed);
                        YSpeed = Mathf.Clamp(YSpeed - 0.11f, -4.5f, 6);
                        // Falls until MotherBrain.MB.GROUND_CHECK with 24 reports ground, then
                        // lands and idles for 20–59 ticks.
                        if (MotherBrain.MB.GROUND_CHECK(24, transform))
                        {
                            ANIM.SetTrigger("LAND");
                            YSpeed = 0;
                            GROUND = GroundState.GROUNDED;
                            FRAMES = Random.Range(20, 60);
                            STATUS = PLAYER_STATE.IDLE;
                        }
                        break;
                    case PLAYER_STATE.DEAD:
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * -XSpeed + Vector3.up * YSpeed);
                        YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 8);
                        if (transform.position.y < GameMaster.GM.MainCamera.transform.position.y - 88)
                        {
                            GAME.PLAYER_DIED();
                            gameObject.SetActive(false);
                        }
                        break;
                    case PLAYER_STATE.PRE_DEAD:
                        FRAMES--;
                        if (FRAMES <= 0)
                        {
                            YSpeed = Random.Range(3, 5);
                            XSpeed = Random.Range(2, 6);
                            STATUS = PLAYER_STATE.DEAD;
                        }
                        break;
                    case PLAYER_STATE.ANIMATION_DELAY:
                        FRAMES--;
                        if (FRAMES <= 0)
                        {
                            // THROW sets ANIMATION_DELAY, so STATUS is set to FALLING after the
                            // call to keep the descent going.
                            THROW(true);
                            STATUS = PLAYER_STATE.FALLING;
                        }
                        break;
                }
                break;
            default:
                // Any other GROUND value only finishes a knockout.
                switch (STATUS)
                {
                    case PLAYER_STATE.DEAD:
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * -XSpeed + Vector3.up * YSpeed);
                        YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 8);
                        if (transform.position.y < GameMaster.GM.MainCamera.transform.position.y - 88)
                        {
                            GAME.PLAYER_DIED();
                            gameObject.SetActive(false);
                        }
                        break;
                    case PLAYER_STATE.PRE_DEAD:
                        FRAMES--;
                        if (FRAMES <= 0)
                        {
                            YSpeed = Random.Range(3, 5);
                            XSpeed = Random.Range(2, 6);
                            STATUS = PLAYER_STATE.DEAD;
                        }
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Places the ball at the player and launches it, then holds an 18-tick ANIMATION_DELAY. After
    /// a ground throw, the player resumes IDLE if already at TARGET or MOVING if still walking.
    /// After an air throw, TARGET is set 32 units below.
    /// </summary>
    private void THROW(bool AIR)
    {
        // THROWN stops the throw countdown until the ball calls CATCH.
        WEAPON = BALL_STATE.THROWN;
        BALL.transform.position = transform.position;
        BALL.THROW(CHARACTER);
        FRAMES = 18;
        STATUS = PLAYER_STATE.ANIMATION_DELAY;
        if (AIR)
            TARGET = new Vector3(transform.position.x, transform.position.y - 32, 0);
        else
        {
            ANIM.SetTrigger("THROW");
            if (transform.position == TARGET)
                HELD_STATUS = PLAYER_STATE.IDLE;
            else
                HELD_STATUS = PLAYER_STATE.MOVING;
        }
    }
    /// <summary>
    /// Hits are ignored once the player is DEAD. A TANK hit from any rightward direction (RIGHT,
    /// UPRIGHT or DOWNRIGHT) is only knocked back; every other hit is a knockout.
    /// </summary>
    public void BALL_HIT(MotherBrain.DIRECTION D)
    {
        switch(STATUS)
        {
            case PLAYER_STATE.DEAD:

                break;
            default:
                switch(CHARACTER)
                {
                    case PLAYER.TANK:
                        switch(D)
                        {
                            case MotherBrain.DIRECTION.RIGHT:
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                            case MotherBrain.DIRECTION.UPRIGHT:
                                KNOCKBACK();
                                break;
                            default:
                                BONK(D);
                                break;
                        }
                        break;
                    default:
                        BONK(D);
                        break;
                }
                break;
        }
    }
    private void KNOCKBACK()
    {
        ANIM.SetBool("MOVING", false);
        // Pushes the TANK 20 units right, clamped to MINX..1848. For example, x = 1760 gives a
        // target of 1780, which is beyond TANK's MAXX of 1768; the next walk target is picked back
        // inside that range.
        TARGET = new Vector3(Mathf.Clamp(transform.position.x + 20, MINX, 1848), transform.position.y, 0);
        STATUS = PLAYER_STATE.KNOCKBACK;
    }
    private void BONK(MotherBrain.DIRECTION D)
    {
        switch (D)
        {
            case MotherBrain.DIRECTION.UP:
                TARGET = transform.position + new Vector3(0, 152, 0);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                TARGET = transform.position + new Vector3(256, 0, 0);
                break;
            case MotherBrain.DIRECTION.LEFT:
                TARGET = transform.position + new Vector3(-256, 0, 0);
                break;
            case MotherBrain.DIRECTION.DOWN:
                TARGET = transform.position + new Vector3(0, -152, 0);
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                TARGET = transform.position + new Vector3(256, 152, 0);
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                TARGET = transform.position + new Vector3(-256, 152, 0);
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                TARGET = transform.position + new Vector3(-256, -152, 0);
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                TARGET = transform.position + new Vector3(256, -152, 0);
                break;
        }
        // The Enemy component and collider are turned off, and WEAPON becomes DEAD so CATCH can no
        // longer rearm this player.
        GetComponent<Enemy>().enabled = false;
        GetComponent<Collider2D>().enabled = false;
        WEAPON = BALL_STATE.DEAD;
        GameMaster.GM.LoadSFX(108);
        FRAMES = 60;
        STATUS = PLAYER_STATE.PRE_DEAD;
        // GAME is notified here, and again when the body leaves the screen; each call reruns the
        // team-complete check.
        GAME.PLAYER_DIED();
        ANIM.SetTrigger("DEAD");
    }
    /// <summary>
    /// Called by the ball's REARM. It rearms with a random 120–319 tick delay unless the player has
    /// been knocked out.
    /// </summary>
    public void CATCH()
    {
        if(WEAPON != BALL_STATE.DEAD)
        {
            WEAPON = BALL_STATE.ARMED;
            THROW_DELAY = Random.Range(120, 320);
        }
    }
}
