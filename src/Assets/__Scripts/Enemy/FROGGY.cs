/*
 * A boss that runs a state machine once per physics tick, using Frames as a countdown of ticks for
 * every timed state. It waits until the player comes within 120 units of its parent, drops in, and
 * on its first landing starts the fight. After that, each landing leads to an idle pause, a jump,
 * or a puke of an axe or barrel. Stun and VaultHit are called from outside and each remove HP. At
 * zero HP the boss locks the FLIP_CUBE list, waits in PREDEAD, then leaps away and reports the
 * defeat. LANDED and SET_DIR are shared by the landing paths and the hit handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class FROGGY : MonoBehaviour
{

    /// <summary>
    /// LOCKED has no FixedUpdate case and is only held while LANDED runs, which sets the real next
    /// state on every path.
    /// </summary>
    enum OVERSTATE
    {
        WAITING,
        IDLE,
        PREJUMP,
        JUMPING,
        FALLING,
        STUNNED,
        SAFE_STUNNED,
        PREPUKE,
        PREWINK,
        PREFALL,
        PUKE_DELAY,
        PREDEAD,
        DEAD,
        LOCKED
    }
    OVERSTATE OSTATE;
    public Animator ANIM;
    SpriteRenderer SpriteRen;
    /// <summary>
    /// Shared tick countdown; each timed state sets it when it is entered and counts it down to
    /// zero.
    /// </summary>
    int Frames;
    /// <summary>
    /// LANDED picks this prefab. PREPUKE compares it with BARREL to choose between BARREL.PUKE and
    /// Projectile.Fire. In HOLLOW mode a barrel also forces the next jump to move sideways.
    /// </summary>
    GameObject Projectile;
    MotherBrain.DIRECTION DIR;
    Enemy E;
    int ToMove;
    /// <summary>
    /// False until the first landing, so LANDED runs the fight intro exactly once per WAITING
    /// trigger.
    /// </summary>
    bool AGROED;
    int DICE;
    public GameObject BlockWall;

    GameObject BARREL;
    GameObject AXE;
    GameObject SHOCKWAVE;

    /// <summary>
    /// Arena bounds sit 104 units either side of the parent's x, rounded. For a parent at x=500
    /// they are 396..604, or 412..588 in HOLLOW mode after the 16-unit inset.
    /// </summary>
    int MIN_X;
    int MID_X;
    int MAX_X;

    /// <summary>
    /// Per-tick velocity applied in JUMPING and DEAD. YSpeed below is a separate field used only in
    /// FALLING and LANDED.
    /// </summary>
    float XSPEED;
    float YSPEED;
    int MOVED;
    float YSpeed;

    /// <summary>
    /// Counts landings after the intro. When it reaches 2 it resets to 0 and a barrel puke follows.
    /// </summary>
    int ACTIONS;

    /// <summary>
    /// These cubes are opened when the fight starts (PREWINK) and locked when HP reaches zero.
    /// </summary>
    public List<FLIP_CUBE> LB;
    public Enemy.DIFFICULTY MODE;

    /// <summary>
    /// Tracks whether the jump has passed its apex, so the falling sound plays once per jump.
    /// </summary>
    enum FALL_STATE
    {
        RISING,
        FALLING
    }
    FALL_STATE AIR_STATE;
    /// <summary>
    /// Bounds read MODE here, so MODE must already hold its serialized value, which Unity assigns
    /// before Awake; transform.parent is also required.
    /// </summary>
    void Awake()
    {
        MIN_X = Mathf.RoundToInt(transform.parent.position.x - 104);
        MID_X = Mathf.RoundToInt(transform.parent.position.x);
        MAX_X = Mathf.RoundToInt(transform.parent.position.x + 104);

        if (MODE == Enemy.DIFFICULTY.HOLLOW)
        {
            MIN_X += 16;
            MAX_X -= 16;
        }

        ANIM = GetComponent<Animator>();
        OSTATE = OVERSTATE.WAITING;
        E = GetComponent<Enemy>();
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.flipX = true;
        BARREL = Resources.Load<GameObject>("ENEMIES/BARREL");
        SHOCKWAVE = Resources.Load<GameObject>("BOSSES/SHOCKWAVE");
        AXE = Resources.Load<GameObject>("BOSSES/PUKE_AXE");
        DIR = MotherBrain.DIRECTION.LEFT;
    }

    /// <summary>
    /// Each Stun, and each VaultHit made while STUNNED, removes one point.
    /// </summary>
    int HP = 6;
    void FixedUpdate()
    {
        switch (OSTATE)
        {
            case OVERSTATE.WAITING:
                // Distance is measured from the parent (the arena centre), not from the boss
                // itself.
                if (Vector2.Distance(transform.parent.position, GameMaster.GM.PC.transform.position) < 120)
                {
                    BlockWall.SetActive(true);
                    // Cleared so the first touchdown takes the intro branch of LANDED.
                    AGROED = false;
                    transform.position = new Vector3(MAX_X, transform.position.y, 0);
                    OSTATE = OVERSTATE.FALLING;
                    ANIM.SetTrigger("FALL");
                }
                break;

            case OVERSTATE.PREDEAD:
                // After the 60-tick cry the boss stays in PREDEAD until the player is both
                // grounded and not dead.
                if (Frames > 0)
                {
                    Frames--;
                }
                else
                {
                    if (GameMaster.GM.PC.Grounded &&
                        GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                    {
                        MOVED = 0;
                        Frames = 6;
                        ANIM.ResetTrigger("FALL");
                        ANIM.SetTrigger("LEAVE");
                        MotherBrain.MB.PLAY_ENEMY_SFX(78);
                        // The exit leap starts at XSPEED ±2 and YSPEED 6, in the direction the
                        // boss faces.
                        if (DIR == MotherBrain.DIRECTION.LEFT)
                        {
                            XSPEED = -2f;
                        }
                        else
                        {
                            XSPEED = 2f;
                        }
                        YSPEED = 6f;

                        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();

                        //Persistent defeat check
                        if (MODE == Enemy.DIFFICULTY.HOLLOW)
                        {
                            GetComponent<HARD_MODE>().DEFEATED();
                        }
                        else
                        {
                            GameMaster.GM.LevelComplete(true);
                        }
                        // DEAD has no exit, and its movement has no ground check or x clamp, so
                        // the boss keeps drifting out of view.
                        OSTATE = OVERSTATE.DEAD;

                    }
                }
                break;

            case OVERSTATE.DEAD:
                // Gravity is 0.11 per tick, clamped to -4.5..6. Starting from 6, the rise stops
                // after about 55 ticks.
                YSPEED = Mathf.Clamp(YSPEED - 0.11f, -4.5f, 6f);
                transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * XSPEED + Vector3.up * YSPEED);
                break;

            case OVERSTATE.IDLE:
                // When the countdown ends, the 6 ticks set here become the PREJUMP wind-up.
                if(Frames <= 0)
                {
                    MOVED = 0;
                    Frames = 6;
                    ANIM.SetFloat("YSPEED", 4f);
                    ANIM.ResetTrigger("FALL");
                    ANIM.SetTrigger("JUMP");
                    OSTATE = OVERSTATE.PREJUMP;
                }
                else
                {
                    Frames--;
                }
            break;

            case OVERSTATE.PREJUMP:
                if(Frames <= 0)
                {
                    AIR_STATE = FALL_STATE.RISING;
                    MotherBrain.MB.PLAY_ENEMY_SFX(78);
                    if(MODE == Enemy.DIFFICULTY.HOLLOW)
                    {
                        // Random.Range(0,100) returns 0..99, so 75 of 100 rolls jump sideways and
                        // the rest jump straight up. A pending barrel always jumps sideways.
                        if(Random.Range(0, 100) < 75 || this.Projectile == this.BARREL)
                        {
                            if (DIR == MotherBrain.DIRECTION.LEFT)
                            {
                                XSPEED = -3f;
                            }
                            else
                            {
                                XSPEED = 3f;
                            }
                        }
                        else
                        {
                            XSPEED = 0;
                        }
                    }
                    else
                    {
                        if (DIR == MotherBrain.DIRECTION.LEFT)
                        {
                            XSPEED = -3f;
                        }
                        else
                        {
                            XSPEED = 3f;
                        }
                    }

                    // A launch speed of 4 minus 0.11 per tick reaches the apex after 37 ticks
                    // (4/0.11 ≈ 36.4).
                    ANIM.SetFloat("YSPEED", 4f);
                    YSPEED = 4f;
                    OSTATE = OVERSTATE.JUMPING;
                }
                else
                {
                    Frames--;
                }
            break;

            case OVERSTATE.PREWINK:
                if(Frames <= 0)
                {
                    // After the 60-tick intro the boss winks, opens the cubes, then idles 160
                    // ticks before its first jump.
                    Frames = 160;
                    ANIM.SetTrigger("WINK");
                    OSTATE = OVERSTATE.IDLE;
                    foreach(FLIP_CUBE Q in LB)
                    {
                        Q.AUTO_OPEN();
                    }
                }
                else
                {
                    Frames--;
                }
            break;

            case OVERSTATE.JUMPING:
                YSPEED = Mathf.Clamp(YSPEED - 0.11f, -4.5f, 6f);
                transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * XSPEED + Vector3.up * YSPEED);
                // The x clamp runs after the move, so a jump can never carry the boss past MIN_X
                // or MAX_X.
                transform.position = new Vector3(Mathf.Clamp(transform.position.x, MIN_X, MAX_X), transform.position.y, 0);
                ANIM.SetFloat("YSPEED", YSPEED);
                if(AIR_STATE == FALL_STATE.RISING && YSPEED <= 0)
                {
                    AIR_STATE = FALL_STATE.FALLING;
                    MotherBrain.MB.PLAY_ENEMY_SFX(77);
                }
                // Requiring YSPEED <= 0 stops the ground under a take-off from counting as a
                // landing.
                if (MotherBrain.MB.GROUND_CHECK(48, transform) && YSPEED <= 0)
                {
                    OSTATE = OVERSTATE.LOCKED;
                    LANDED();
                }
            break;

            case OVERSTATE.PREFALL:
                if(Frames <= 0)
                {
                    OSTATE = OVERSTATE.FALLING;
                }
                else
                {
                    Frames--;
                }
            break;

            case OVERSTATE.FALLING:
                // The drop-in falls a fixed 8 units per tick; YSpeed is not applied to the
                // position.
                transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * -8);
                YSpeed = Mathf.Clamp(YSpeed - 0.3f, -6.5f, 6f);
                if (MotherBrain.MB.GROUND_CHECK(48, transform))
                {
                    LANDED();
                }
                
            break;

            // Entered only from VaultHit. It has the same exit as STUNNED, but VaultHit ignores
            // it, so one stun allows one vault.
            case OVERSTATE.SAFE_STUNNED:
                if(Frames <= 0)
                {
                    OSTATE = OVERSTATE.IDLE;
                    Frames = 80;
                    ANIM.SetTrigger("LAND");
                }
                else
                {
                    Frames--;
                }
            break;

            case OVERSTATE.STUNNED:
                if (Frames <= 0)
                {
                    OSTATE = OVERSTATE.IDLE;
                    Frames = 80;
                    ANIM.SetTrigger("LAND");
                }
                else
                {
                    Frames--;
                }
            break;

            case OVERSTATE.PUKE_DELAY:
                if (Frames <= 0)
                {
                    // The 90-tick PREPUKE animation lead-in is followed by 18 more ticks before
                    // the spawn.
                    Frames = 18;
                    ANIM.SetTrigger("PUKE");
                    OSTATE = OVERSTATE.PREPUKE;
                }
                else
                {
                    Frames--;
                }
            break;

            case OVERSTATE.PREPUKE:
                if(Frames <= 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(76);
                    Frames = 80;
                    OSTATE = OVERSTATE.IDLE;
                    // The spawn point is 24 units ahead in the facing direction and 24 units
                    // below. Barrels go through BARREL.PUKE; anything else goes through
                    // Projectile.Fire.
                    if(this.Projectile == BARREL)
                    {
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                GameObject A = Instantiate(Projectile, transform.position + new Vector3(-24, -24, 0), transform.rotation);
                                A.GetComponent<BARREL>().PUKE(DIR);
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                GameObject B = Instantiate(Projectile, transform.position + new Vector3(24, -24, 0), transform.rotation);
                                B.GetComponent<BARREL>().PUKE(DIR);
                                break;
                        }
                    }
                    else
                    {
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                GameObject A = Instantiate(Projectile, transform.position + new Vector3(-24, -24, 0), transform.rotation);
                                A.GetComponent<Projectile>().Fire(DIR);
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                GameObject B = Instantiate(Projectile, transform.position + new Vector3(24, -24, 0), transform.rotation);
                                B.GetComponent<Projectile>().Fire(DIR);
                                break;
                        }
                    }
                }
                else
                {
                    Frames--;
                }
            break;
        }
    }

    /// <summary>
    /// Every landing spawns a shockwave 8 units below the boss. The first one records the player's
    /// HP as BOSS_STARTHP and plays tune 5. Later landings face the arena centre and count ACTIONS.
    /// In normal mode landing 1 idles 160 ticks and landing 2 pukes a barrel, then the count
    /// resets. In HOLLOW mode every landing pukes: an axe, then a barrel.
    /// </summary>
    void LANDED()
    {
        Instantiate(SHOCKWAVE, transform.position - Vector3.up * 8, transform.rotation);
        MotherBrain.MB.PLAY_ENEMY_SFX(39);
        if (!AGROED)
        {
            GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
            GameMaster.GM.BGM.PlayTune(5);
            ANIM.SetTrigger("LAND");
            Frames = 60;
            OSTATE = OVERSTATE.PREWINK;
            AGROED = true;
            
        }
        else
        {
            YSpeed = 0;
            ANIM.SetTrigger("LAND");
            SET_DIR();
            ACTIONS++;
            if (MODE == Enemy.DIFFICULTY.HOLLOW)
            {
                if (ACTIONS >= 2)
                {
                    ACTIONS = 0;
                    this.Projectile = BARREL;
                    Frames = 90;
                    ANIM.SetTrigger("PREPUKE");
                    OSTATE = OVERSTATE.PUKE_DELAY;
                }
                else
                {
                    this.Projectile = AXE;
                    Frames = 90;
                    ANIM.SetTrigger("PREPUKE");
                    OSTATE = OVERSTATE.PUKE_DELAY;
                }
            }
            else
            {
                if (ACTIONS >= 2)
                {
                    ACTIONS = 0;
                    this.Projectile = BARREL;
                    Frames = 90;
                    ANIM.SetTrigger("PREPUKE");
                    OSTATE = OVERSTATE.PUKE_DELAY;
                }
                else
                {
                    Frames = 160;
                    OSTATE = OVERSTATE.IDLE;
                }
            }
        }
    }

    void SET_DIR()
    {
        // The boss faces toward the active room's centre. flipX is true when it faces left.
        if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
        {
            DIR = MotherBrain.DIRECTION.LEFT;
            SpriteRen.flipX = true;
        }
        else
        {
            DIR = MotherBrain.DIRECTION.RIGHT;
            SpriteRen.flipX = false;
        }
    }

    /// <summary>
    /// No state check is made, so every call removes one HP and restarts the 240-tick stun.
    /// FORCE_GROUND snaps the boss down even mid-jump.
    /// </summary>
    public void Stun()
    {
        OSTATE = OVERSTATE.STUNNED;
        Frames = 240;
        MotherBrain.MB.PLAY_ENEMY_SFX(53);
        MotherBrain.MB.FORCE_GROUND(48, transform);
        SET_DIR();
        ANIM.ResetTrigger("LAND");
        ANIM.SetTrigger("STUN");
        HP--;
        if(HP <= 0)
        {
            // At zero HP the own collider and child 0 are switched off, the cubes lock, and
            // PREDEAD begins with a 60-tick cry.
            print("OW");
            GetComponent<Collider2D>().enabled = false;
            transform.GetChild(0).gameObject.SetActive(false);
            ANIM.SetTrigger("CRY");
            OSTATE = OVERSTATE.PREDEAD;
            Frames = 60;
            foreach (FLIP_CUBE Q in LB)
            {
                Q.AUTO_LOCK();
            }
        }
    }

    /// <summary>
    /// Ball hits have no effect on this boss.
    /// </summary>
    public void BallHit(JesterBall Ball)
    {
    }

    public void VaultHit()
    {
        // A vault only counts during STUNNED. It bounces the player and moves the boss to the
        // 120-tick SAFE_STUNNED. Unlike Stun, the death path here disables only the child's
        // collider, not the child object.
        if (OSTATE == OVERSTATE.STUNNED)
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(53);
            GameMaster.GM.PC.Vault();
            OSTATE = OVERSTATE.SAFE_STUNNED;
            Frames = 120;
            MotherBrain.MB.FORCE_GROUND(48, transform);
            ANIM.ResetTrigger("LAND");
            ANIM.SetTrigger("VAULT");
            HP--;
            if (HP <= 0)
            {
                GetComponent<Collider2D>().enabled = false;
                transform.GetChild(0).GetComponent<Collider2D>().enabled = false;
                ANIM.SetTrigger("CRY");
                OSTATE = OVERSTATE.PREDEAD;
                Frames = 60;
                foreach (FLIP_CUBE Q in LB)
                {
                    Q.AUTO_LOCK();
                }
            }
        }
    }
}
