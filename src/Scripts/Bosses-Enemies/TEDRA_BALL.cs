/*
 * A boss projectile that can fall and bounce in place, be thrown sideways along the floor, or act
 * as a harmless fake. DROP, LEER_DROP and SPAWN_THROW set its speeds, delay and state, and
 * FixedUpdate then advances the current state once per physics tick. A dropped ball returns to its
 * spawn position and goes IDLE to be reused, while a thrown ball is destroyed once it falls out of
 * the room. All vertical motion uses one gravity rule, clamped between 4.5 down and 6 up, with
 * each step rounded to whole units.
 */
using UnityEngine;

public class TEDRA_BALL : MonoBehaviour
{
    public enum STATE {IDLE, SPAWNING, DROPPING, PASS_DROP, BOUNCING, WAITING, DELAYED, DELAYED_THROW, THROWN, ANIM_DROP_DELAY, THROW_DROP}
    public STATE STATUS;
    private float YSPEED;
    private float XSPEED;

    /// <summary>
    /// Starts at 1 for thrown balls. DROP and LEER_DROP reset it to 0.
    /// </summary>
    private int BOUNCES = 1;
    private int PREP_HEIGHT = 64;
    /// <summary>
    /// Local y at which a dropping ball bounces.
    /// </summary>
    private int BOUNCE_HEIGHT = -56;
    /// <summary>
    /// Local y below which a falling ball is recycled or destroyed. SPAWN_THROW recomputes it from
    /// the room size.
    /// </summary>
    private int DIE_HEIGHT = -112;

    private int FRAMES;
    private SpriteRenderer REN;
    private Collider2D COLL;
    private MotherBrain.DIRECTION D;

    /// <summary>
    /// World position at spawn. DROPPING teleports the ball back here so it can be dropped again.
    /// </summary>
    private Vector3 ORIGIN;
    private Animator ANIM;
    private bool FAKE;

    private void Awake()
    {
        ORIGIN = transform.position;

        // Without an active room the object is destroyed straight away.
        if(GameMaster.GM.ActiveRoom != null)
        {
            GameMaster.GM.ActiveRoom.ADD_TO_OBS(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        COLL = GetComponent<Collider2D>();
        REN = GetComponent<SpriteRenderer>();
        ANIM = GetComponent<Animator>();
        COLL.enabled = false;
    }


    private void FixedUpdate()
    {
        switch (STATUS)
        {
            case STATE.DELAYED:

                // Any delay of 2 or more ticks ends in a 42-tick spawn animation. For example,
                // DELAY 10 drops to 9 on the first tick, which is at most 30, so ANIM_DROP_DELAY
                // starts at once; DELAY 60 waits 30 ticks first. Only DELAY 1 skips the animation.
                FRAMES--;
                if (FRAMES <= 0)
                {
                    if (!FAKE)
                    {
                        COLL.enabled = true;
                    }
                    
                    STATUS = STATE.BOUNCING;
                }
                else if (FRAMES <= 30)
                {
                    FRAMES = 42;
                    STATUS = STATE.ANIM_DROP_DELAY;
                    ANIM.SetTrigger("SPAWN");
                }
                break;

            case STATE.ANIM_DROP_DELAY:

                FRAMES--;
                if(FRAMES <= 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(77);
                    if (!FAKE)
                    {
                        COLL.enabled = true;
                    }
                    
                    STATUS = STATE.BOUNCING;
                }
                break;

            case STATE.DELAYED_THROW:

                FRAMES--;
                if (FRAMES <= 0)
                {
                    COLL.enabled = true;
                    STATUS = STATE.THROWN;
                }

                break;

            case STATE.WAITING:

                FRAMES--;
                if (FRAMES <= 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(77);
                    STATUS = STATE.BOUNCING;
                }

                break;

            case STATE.BOUNCING:

                YSPEED = Mathf.Clamp(YSPEED - GameMaster.GM.LEVEL.GRAVITY, -4.5f, 6f);
                transform.localPosition += Vector3.up * Mathf.RoundToInt(YSPEED);

                // Bounces are only counted while the ball moves down, so it cannot retrigger on
                // the way up. With BOUNCES at 0, the first floor contact gives an upward speed of
                // 3, and the second sends the ball to DROPPING.
                if (transform.localPosition.y <= BOUNCE_HEIGHT && YSPEED <= 0)
                {
                    if (BOUNCES >= 1)
                    {
                        STATUS = STATE.DROPPING;
                    }
                    else
                    {

                        GameMaster.GM.LEVEL.LEVEL_SFX(64);

                        YSPEED = 3 - BOUNCES;

                        BOUNCES++;
                    }
                }

                break;

            case STATE.THROWN:

                YSPEED = Mathf.Clamp(YSPEED - GameMaster.GM.LEVEL.GRAVITY, -4.5f, 6f);

                // XSPEED is negated when D is LEFT, so a positive XSPEED moves the ball along D
                // and a negative one against it.
                if (D == MotherBrain.DIRECTION.LEFT)
                {
                    transform.localPosition += (Vector3.up * Mathf.RoundToInt(YSPEED)) + (Vector3.right * Mathf.RoundToInt(-XSPEED));
                }
                else
                {
                    transform.localPosition += (Vector3.up * Mathf.RoundToInt(YSPEED)) + (Vector3.right * Mathf.RoundToInt(XSPEED));
                }

                if (MotherBrain.MB.GROUND_CHECK(8, transform))
                {

                    // For a fresh ball with BOUNCES at 1, ground contacts give upward speeds of 4
                    // and then 3. The third contact starts THROW_DROP, which ignores the ground,
                    // so the ball falls through.
                    if (BOUNCES >= 3)
                    {
                        STATUS = STATE.THROW_DROP;
                    }
                    else
                    {

                        MotherBrain.MB.PLAY_ENEMY_SFX(64);
                        YSPEED = 5 - BOUNCES;
                        BOUNCES++;
                    }
                }

                // Checks the side the ball is actually moving toward: D LEFT with positive XSPEED,
                // or D RIGHT with negative XSPEED, means leftward. A blocked side flips XSPEED so
                // the ball rebounds.
                if (!MotherBrain.MB.MoveCheck(transform.position, ((D == MotherBrain.DIRECTION.LEFT) == (XSPEED > 0)) ? MotherBrain.DIRECTION.LEFT : MotherBrain.DIRECTION.RIGHT, false, 16))
                {
                    XSPEED = -XSPEED;
                }
                break;

            case STATE.THROW_DROP:

                YSPEED = Mathf.Clamp(YSPEED - GameMaster.GM.LEVEL.GRAVITY, -4.5f, 6f);

                if (D == MotherBrain.DIRECTION.LEFT)
                {
                    transform.localPosition += (Vector3.up * Mathf.RoundToInt(YSPEED)) + (Vector3.right * Mathf.RoundToInt(-XSPEED));
                }
                else
                {
                    transform.localPosition += (Vector3.up * Mathf.RoundToInt(YSPEED)) + (Vector3.right * Mathf.RoundToInt(XSPEED));
                }

                if (transform.localPosition.y <= DIE_HEIGHT && YSPEED <= 0)
                {
                    Destroy(gameObject);
                }

                break;

            case STATE.DROPPING:

                YSPEED = Mathf.Clamp(YSPEED - GameMaster.GM.LEVEL.GRAVITY, -4.5f, 6f);
                transform.localPosition += Vector3.up * Mathf.RoundToInt(YSPEED);

                // Once below DIE_HEIGHT, the ball hides, switches off its collider and waits IDLE
                // at ORIGIN for the next drop.
                if(transform.localPosition.y <= DIE_HEIGHT && YSPEED <= 0)
                {
                    COLL.enabled = false;
                    ANIM.SetTrigger("HIDE");
                    STATUS = STATE.IDLE;
                    transform.position = ORIGIN;
                }

                break;
        }
    }

    public void SPAWN_THROW(MotherBrain.DIRECTION DIR)
    {
        BOUNCE_HEIGHT = -40;

        // The removal height scales with the room height. For example, a y scale of 15 gives
        // -(15*8+8) = -128.
        DIE_HEIGHT = Mathf.RoundToInt((GameMaster.GM.ActiveRoom.transform.localScale.y * 8 + 8) * -1) ;

        D = DIR;
        XSPEED = 2f;
        transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;

        if (DIR == MotherBrain.DIRECTION.LEFT)
        {
            XSPEED = 2f;
        }
        else
        {
            XSPEED = 2f;
        }
        ANIM.SetTrigger("SPAWN");
        // The collider stays off for these 30 ticks of spawn animation, and DELAYED_THROW then
        // enables it as the ball becomes THROWN.
        FRAMES = 30;
        STATUS = STATE.DELAYED_THROW;
    }

    public void LEER_DROP(int DELAY, bool FAKER)
    {
        YSPEED = 0;
        BOUNCES = 0;
        REN.material = GameMaster.GM.C_CNTRL.ENEMY;
        // With a delay, the collider is switched on at the end of DELAYED or ANIM_DROP_DELAY. With
        // no delay, it is on at once.
        COLL.enabled = false;

        if (DELAY > 0)
        {
            FRAMES = DELAY;
            STATUS = STATE.DELAYED;
        }
        else
        {
            COLL.enabled = true;
            STATUS = STATE.BOUNCING;
        }
    }
    public void DROP(int DELAY, bool FAKER)
    {
        YSPEED = 0;
        BOUNCES = 0;
        FAKE = FAKER;
        // A fake ball uses the default material and never gets a collider. A real one is hittable
        // from this call onward, even during its delay.
        if (FAKER)
        {
            REN.material = GameMaster.GM.C_CNTRL.DEF;
            COLL.enabled = false;
        }
        else
        {
            REN.material = GameMaster.GM.C_CNTRL.ENEMY;
            COLL.enabled = true;
        }

        if (DELAY > 0)
        {
            FRAMES = DELAY;
            STATUS = STATE.DELAYED;
        }
        else
        {
            STATUS = STATE.BOUNCING;
        }
    }
}
