/*
 * Runs a boss enemy as a frame-counted state machine that advances once per FixedUpdate. It waits
 * for the game to start, plays a challenge, then loops throwing book projectiles, turning to face
 * the player between throws. When the enemy is vulnerable, SCYTHE_HIT and SCYTHE_SLAM set a
 * knockback velocity and call OW, which takes one HP, opens a short invincibility window and
 * switches to the knockback state. FRAMES is a single countdown that every state shares, so each
 * transition reloads it. When HP runs out the body is knocked flying, lands, waits out a timer,
 * then locks itself and calls GameMaster.GM.CRELON(false).
 */
using UnityEngine;

public class CRELON : MonoBehaviour
{
    public enum STATE
    {
        PRE_FIGHT,
        AGROING,
        THROWING,
        ANIM_LOCK,
        CURLED,
        KOCKED_BACK,
        DEAD,
        LOCKED,
    }

    public enum VULNERABILITY
    {
        VULNERABLE,
        INVINCIBLE
    }

    /// <summary>
    /// Selects which FixedUpdate branch runs. Unless the Inspector sets it, it starts at PRE_FIGHT,
    /// the enum's first value.
    /// </summary>
    public STATE STATUS;
    /// <summary>
    /// Gates damage: SCYTHE_HIT, SCYTHE_SLAM and OW do nothing unless this is VULNERABLE. Awake
    /// forces INVINCIBLE, so no hit lands before the challenge ends.
    /// </summary>
    public VULNERABILITY VULN_STATUS;

    /// <summary>
    /// Cleared by every hit in OW and set back to true only by a landing or wall check in the
    /// knockback or dead branches. SCYTHE_HIT reads it before OW clears it.
    /// </summary>
    private bool GROUNDED = true;
    /// <summary>
    /// Vertical speed in units per tick, positive up. Each airborne tick subtracts 0.22 and clamps
    /// it to -6.5..6, and movement uses its rounded value.
    /// </summary>
    private float YSPEED;
    /// <summary>
    /// Horizontal speed as a magnitude only. Which way the body travels comes from DIR.
    /// </summary>
    private float XSPEED;

    /// <summary>
    /// Twelve vulnerable hits kill, since each OW call removes exactly one.
    /// </summary>
    private int HP = 12;

    private GameObject BOOK;
    /// <summary>
    /// Countdown reused by every timed state: 48 for the challenge, 12 per throw step, 84 after a
    /// recovery, and 80 after death.
    /// </summary>
    private int FRAMES;
    /// <summary>
    /// Ticks of invincibility left after a hit. OW sets it to 10 and the top of FixedUpdate counts
    /// it down.
    /// </summary>
    private int VULN_FRAMES;
    private Animator ANIM;
    private SpriteRenderer SPRITE_REN;

    /// <summary>
    /// Serves as both the direction handed to each book projectile and the knockback travel
    /// direction. The first throw after a recovery therefore goes whichever way the knockback left
    /// it.
    /// </summary>
    private MotherBrain.DIRECTION DIR;

    private Material NORM_MAT;
    private Material OW_MAT;

    /// <summary>
    /// Looks up components and resources once. NORM_MAT is captured here, before any hit swaps in
    /// OW_MAT, so the hit flash can be undone later.
    /// </summary>
    private void Awake()
    {
        VULN_STATUS = VULNERABILITY.INVINCIBLE;
        DIR = MotherBrain.DIRECTION.LEFT;
        SPRITE_REN = GetComponent<SpriteRenderer>();
        ANIM = GetComponent<Animator>();
        OW_MAT = Resources.Load<Material>("MATS/ENEMY_OW_MAT");
        BOOK = Resources.Load<GameObject>("BOSSES/BOOK");
        NORM_MAT = SPRITE_REN.material;
    }

    /// <summary>
    /// D picks the knockback side: LEFT, UPLEFT and DOWNLEFT send the body left, every other value
    /// sends it right, and each moving axis gets speed 4. UP and DOWN give purely vertical
    /// knockback. Example: a DOWNRIGHT hit sets DIR RIGHT, XSPEED 4 and YSPEED -4, so the next tick
    /// moves the body 4 units right and then 4 down.
    /// </summary>
    public void SCYTHE_HIT(MotherBrain.DIRECTION D)
    {
        if (VULN_STATUS == VULNERABILITY.VULNERABLE)
        {
            switch (D)
            {
                case MotherBrain.DIRECTION.LEFT:
                    {
                        DIR = MotherBrain.DIRECTION.LEFT;
                        XSPEED = 4;
                        // GROUNDED still holds the pre-hit state here because OW clears it only
                        // afterwards. A grounded hit pops the body up by 4, while an airborne hit
                        // adds no lift.
                        if (GROUNDED)
                        {
                            YSPEED = 4;
                        }
                        else
                        {
                            YSPEED = 0;
                        }
                        break;
                    }

                case MotherBrain.DIRECTION.DOWNLEFT:
                    {
                        DIR = MotherBrain.DIRECTION.LEFT;
                        XSPEED = 4;
                        YSPEED = -4;
                        break;
                    }
                case MotherBrain.DIRECTION.UPLEFT:
                    {
                        DIR = MotherBrain.DIRECTION.LEFT;
                        XSPEED = 4;
                        YSPEED = 4;
                        break;
                    }
                case MotherBrain.DIRECTION.UP:
                    {
                        DIR = MotherBrain.DIRECTION.RIGHT;
                        XSPEED = 0;
                        YSPEED = 4;

                        break;
                    }
                case MotherBrain.DIRECTION.DOWN:
                    {
                        DIR = MotherBrain.DIRECTION.RIGHT;
                        XSPEED = 0;
                        YSPEED = -4;

                        break;
                    }

                case MotherBrain.DIRECTION.UPRIGHT:
                    {
                        DIR = MotherBrain.DIRECTION.RIGHT;
                        XSPEED = 4;
                        YSPEED = 4;
                        break;
                    }
                case MotherBrain.DIRECTION.DOWNRIGHT:
                    {
                        DIR = MotherBrain.DIRECTION.RIGHT;
                        XSPEED = 4;
                        YSPEED = -4;
                        break;
                    }
                default:
                    {
                        DIR = MotherBrain.DIRECTION.RIGHT;
                        XSPEED = 4;
                        if (GROUNDED)
                        {
                            YSPEED = 4;
                        }
                        else
                        {
                            YSPEED = 0;
                        }
                        break;
                    }
            }

            // The speeds are set before OW runs, so the knockback state that OW enters starts
            // moving on the very next FixedUpdate.
            OW();
        }
    }

    /// <summary>
    /// Knocks the enemy along the player's current facing with a softer arc than a scythe hit: 2
    /// units sideways and 3 up.
    /// </summary>
    public void SCYTHE_SLAM()
    {
        if (VULN_STATUS == VULNERABILITY.VULNERABLE)
        {
            if (GROUNDED)
            {
                DIR = GameMaster.GM.PC.FACING;
                XSPEED = 2;
                YSPEED = 3;
                OW();
            }
            else
            {
                DIR = GameMaster.GM.PC.FACING;
                XSPEED = 2;
                YSPEED = 3;
                OW();
            }
        }
    }

    /// <summary>
    /// Applies one point of damage. The OW_MAT flash and INVINCIBLE status last for the 10
    /// VULN_FRAMES counted in FixedUpdate. If HP reaches zero, DEAD overrides the knockback status
    /// and the collider is disabled, but the knockback speeds are kept, so the body still flies
    /// before landing.
    /// </summary>
    private void OW()
    {
        if (VULN_STATUS == VULNERABILITY.VULNERABLE)
        {
            HP--;
            SPRITE_REN.material = OW_MAT;
            VULN_STATUS = VULNERABILITY.INVINCIBLE;
            MotherBrain.MB.PLAY_ENEMY_SFX(53);
            GROUNDED = false;
            STATUS = STATE.KOCKED_BACK;
            VULN_FRAMES = 10;
            ANIM.SetTrigger("OW");
            if (HP <= 0)
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(37);
                // These 80 ticks only start counting once the body has landed in the DEAD branch.
                FRAMES = 80;
                STATUS = STATE.DEAD;
                GetComponent<Collider2D>().enabled = false;
            }
            else
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(53);
            }
        }
       
    }

    private void FixedUpdate()
    {
        // The countdown is skipped during PRE_FIGHT and AGROING. The enemy therefore stays
        // invincible through the intro, even with VULN_FRAMES at zero, until AGROING sets
        // VULNERABLE itself.
        if (VULN_STATUS == VULNERABILITY.INVINCIBLE && STATUS != STATE.PRE_FIGHT && STATUS != STATE.AGROING)
        {
            VULN_FRAMES--;
            if (VULN_FRAMES <= 0)
            {
                SPRITE_REN.material = NORM_MAT;
                VULN_STATUS = VULNERABILITY.VULNERABLE;
            }
        }

        switch (STATUS)
        {
            case STATE.PRE_FIGHT:
                {
                    // Nothing happens until the global game state is INGAME. Then 48 ticks of
                    // challenge animation run before the first throw starts.
                    if (GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
                    {
                        ANIM.SetTrigger("CHALLENGE");
                        FRAMES = 48;
                        STATUS = STATE.AGROING;
                    }

                    break;
                }
            case STATE.AGROING:
                {
                    FRAMES--;
                    if (FRAMES <= 0)
                    {
                        // Becoming vulnerable here opens the fight; every hit before this point is
                        // ignored.
                        VULN_STATUS = VULNERABILITY.VULNERABLE;
                        ANIM.SetTrigger("THROW");
                        FRAMES = 12;
                        STATUS = STATE.THROWING;
                    }
                    break;
                }
            case STATE.THROWING:
                {
                    FRAMES--;
                    if (FRAMES <= 0)
                    {
                        // The book spawns on the 12th tick of the throw, at the enemy's position.
                        // It is fired along DIR as it stands, without re-aiming.
                        Instantiate(BOOK, transform.position, transform.rotation).GetComponent<Projectile>().Fire(DIR);
                        FRAMES = 12;
                        STATUS = STATE.ANIM_LOCK;
                    }
                    break;
                }
            case STATE.ANIM_LOCK:
                {
                    FRAMES--;
                    if (FRAMES <= 0)
                    {
                        // The only place that re-aims at the player. DIR and flipX follow which
                        // side of the enemy the player's x lies on, and an equal x counts as left.
                        if (GameMaster.GM.PC.transform.position.x > transform.position.x)
                        {
                            SPRITE_REN.flipX = false;
                            DIR = MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                        {
                            SPRITE_REN.flipX = true;
                            DIR = MotherBrain.DIRECTION.LEFT;
                        }
                        ANIM.SetTrigger("THROW");
                        FRAMES = 12;
                        STATUS = STATE.THROWING;
                    }
                    break;
                }
            // Counts FRAMES down and then starts a throw, the same exit the recovery path takes.
            case STATE.CURLED:
                {
                    FRAMES--;
                    if (FRAMES <= 0)
                    {
                        ANIM.SetTrigger("THROW");
                        FRAMES = 12;
                        STATUS = STATE.THROWING;
                    }
                    break;
                }
            case STATE.DEAD:
                {
                    // A sideways step is RoundToInt(XSPEED) whole units and is taken only if
                    // MoveCheck allows movement in DIR. A blocked step instead reverses DIR and
                    // flipX, so the body rebounds on the next tick.
                    if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 8))
                    {
                        if (DIR == MotherBrain.DIRECTION.LEFT)
                        {
                            transform.position -= (Vector3.right * Mathf.RoundToInt(XSPEED));
                        }
                        else
                        {
                            transform.position += (Vector3.right * Mathf.RoundToInt(XSPEED));
                        }
                    }
                    else
                    {
                        if (DIR == MotherBrain.DIRECTION.LEFT)
                        {
                            SPRITE_REN.flipX = false;
                            DIR = MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                        {
                            SPRITE_REN.flipX = true;
                            DIR = MotherBrain.DIRECTION.LEFT;
                        }
                        if (GROUNDED)
                        {
                            XSPEED = 0;

                        }
                        else
                        {
                            // Each airborne rebound loses 0.22 of speed. For example, 4 becomes
                            // 3.78, which still rounds to a 4-unit step.
                            XSPEED -= 0.22f;
                        }
                    }

                    {
                        if (!GROUNDED)
                        {
                            if (YSPEED < 0)
                            {
                                // Landing needs both the ground probe and a y below -928. Until
                                // both hold, the body keeps falling.
                                if (MotherBrain.MB.GROUND_CHECK(21, transform) && transform.position.y < -928)
                                {
                                    ANIM.SetTrigger("KO");
                                    XSPEED = 0;
                                    GROUNDED = true;
                                    YSPEED = 0;
                                }
                                else
                                {
                                    transform.position += (Vector3.up * Mathf.RoundToInt(YSPEED));

                                    // Example of a rise starting at 4: the steps are 4, 3.78, 3.56
                                    // and 3.34, which round to 4, 4, 4 and 3, so the rise slows by
                                    // 0.22 per tick until YSPEED goes negative.
                                    YSPEED = Mathf.Clamp(YSPEED - 0.22f, -6.5f, 6f);
                                }
                            }
                            else if (YSPEED > 0)
                            {
                                // If the upward check fails, YSPEED is zeroed so the body stops
                                // rising. Gravity then takes it to -0.22, so it falls from the
                                // next tick.
                                if (!MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                                {
                                    YSPEED = 0;
                                    transform.position += (Vector3.up * Mathf.RoundToInt(YSPEED));
                                    YSPEED = Mathf.Clamp(YSPEED - 0.22f, -6.5f, 6f);
                                }
                                else
                                {
                                    transform.position += (Vector3.up * Mathf.RoundToInt(YSPEED));
                                    YSPEED = Mathf.Clamp(YSPEED - 0.22f, -6.5f, 6f);
                                }
                            }
                            else
                            {
                                transform.position += (Vector3.up * Mathf.RoundToInt(YSPEED));
                                YSPEED = Mathf.Clamp(YSPEED - 0.22f, -6.5f, 6f);
                            }
                        }
                        else
                        {

                            // Once the body has landed, the 80 ticks from OW count down, then the
                            // enemy locks itself and calls GameMaster.GM.CRELON(false).
                            FRAMES--;
                            if (FRAMES <= 0)
                            {
                                STATUS = STATE.LOCKED;
                                GameMaster.GM.CRELON(false);
                            }
                        }
                    }                    
                    break;
                }
            case STATE.KOCKED_BACK:
                {
                    // Moves the same way as the death branch. Here, though, hitting a wall while
                    // grounded, or landing, ends the knockback: RECOVER plays and THROWING resumes
                    // with 84 ticks, seven times a normal throw step.
                    if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 8))
                    {
                        if (DIR == MotherBrain.DIRECTION.LEFT)
                        {
                            transform.position -= (Vector3.right * Mathf.RoundToInt(XSPEED));
                        }
                        else
                        {
                            transform.position += (Vector3.right * Mathf.RoundToInt(XSPEED));
                        }
                    }
                    else
                    {
                        if (DIR == MotherBrain.DIRECTION.LEFT)
                        {
                            SPRITE_REN.flipX = false;
                            DIR = MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                        {
                            SPRITE_REN.flipX = true;
                            DIR = MotherBrain.DIRECTION.LEFT;
                        }
                        if (GROUNDED)
                        {
                            XSPEED = 0;
                            ANIM.SetTrigger("RECOVER");
                            FRAMES = 12 * 7;
                            STATUS = STATE.THROWING;
                        }
                        else
                        {
                            XSPEED -= 0.22f;
                        }
                    }

                    {
                        if (!GROUNDED)
                        {
                            if (YSPEED < 0)
                            {
                                if (MotherBrain.MB.GROUND_CHECK(21, transform) && transform.position.y < -928)
                                {
                                    XSPEED = 0;
                                    GROUNDED = true;
                                    YSPEED = 0;
                                    ANIM.SetTrigger("RECOVER");
                                    FRAMES = 12 * 7;
                                    STATUS = STATE.THROWING;
                                }
                                else
                                {
                                    transform.position += (Vector3.up * Mathf.RoundToInt(YSPEED));
                                    YSPEED = Mathf.Clamp(YSPEED - 0.22f, -6.5f, 6f);
                                }
                            }
                            else if (YSPEED > 0)
                            {
                                if (!MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                                {
                                    YSPEED = 0;
                                    transform.position += (Vector3.up * Mathf.RoundToInt(YSPEED));
                                    YSPEED = Mathf.Clamp(YSPEED - 0.22f, -6.5f, 6f);
                                }
                                else
                                {
                                    transform.position += (Vector3.up * Mathf.RoundToInt(YSPEED));
                                    YSPEED = Mathf.Clamp(YSPEED - 0.22f, -6.5f, 6f);
                                }
                            }
                            else
                            {
                                transform.position += (Vector3.up * Mathf.RoundToInt(YSPEED));
                                YSPEED = Mathf.Clamp(YSPEED - 0.22f, -6.5f, 6f);
                            }
                        }


                    }
                    break;
                }
            default:
                break;
        }

    }

}
