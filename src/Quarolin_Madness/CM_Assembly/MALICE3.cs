/*
 * Runs an arena boss that patrols at local height 40 between x -88 and 88, throws aimed balls,
 * then slams down onto the player's column. FixedUpdate drives a STATUS state machine, with FRAMES
 * as the shared countdown. MOVEMENT leads either to a throw wind-up or to PRE_SLAM, depending on
 * NEXT_ACTIVITY. ANIMATION_DELAY_OVER counts shots and extra "salt" throws, and after enough shots
 * it queues a slam. OW handles damage: while spikes are up it hurts the player instead; otherwise
 * it costs one HP, then stuns the boss and raises spikes, or calls DIE when HP reaches zero. After
 * DIE the boss runs off and completes the level.
 */
using UnityEngine;

public class MALICE3 : MonoBehaviour
{
    /// <summary>
    /// Animator on the first child, switched by ACTIVATE when spikes rise and DISP when they drop.
    /// </summary>
    private Animator HAZ_ANIM;
    /// <summary>
    /// Turned on by SLAM_FX each time a slam lands.
    /// </summary>
    public GameObject MALICE;
    /// <summary>
    /// Completed throw cycles since the last slam or hit; once it reaches 2, the next throw queues
    /// a slam.
    /// </summary>
    private int SHOTS;
    /// <summary>
    /// Extra throws made in the current cycle; more are allowed as HP drops.
    /// </summary>
    private int SALT_THROWS;
    /// <summary>
    /// Half-width of the patrol in local units; DEAD leaves once local x reaches MAX_X + 80, which
    /// is 168.
    /// </summary>
    private int MAX_X = 88;
    private int HP = 5;
    /// <summary>
    /// Patrol and PRE_SLAM speed per tick, scaled by TimeMulti.
    /// </summary>
    private int SPEED = 1;
    public DEFENSES DEFENSE_STATUS;
    /// <summary>
    /// Ticks left before the spikes drop.
    /// </summary>
    private int SPIKE_FRAMES;

    private int FRAMES;
    private Vector3 MOV_TAR;
    private STATUS ACTIVITY;
    private Animator ANIM;

    private int MOVES;
    private Collider2D COLL;
    private SpriteRenderer SPRITE_REN;

    private GameObject BOMB;
    private GameObject SPARK;
    private STATUS NEXT_ACTIVITY;    
    public LayerMask HITS;
    /// <summary>
    /// Results of the 24×24 box cast made when a slam lands.
    /// </summary>
    private RaycastHit2D[] Struck;

    public enum DEFENSES
    {
        OPEN,
        SPIKED
    }
    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        HAZ_ANIM = transform.GetChild(0).GetComponent<Animator>();
        SPRITE_REN = GetComponent<SpriteRenderer>();
        FRAMES = 80;
        MOVES = 2;
        // The first target is the right edge at height 40, and CHECK_FACING turns the sprite
        // toward it.
        MOV_TAR = new Vector3(MAX_X, 40);
        CHECK_FACING();
        ACTIVITY = STATUS.IDLE;
        NEXT_ACTIVITY = STATUS.THROW;
        SPARK = Resources.Load<GameObject>("BOSSES/MALICE_BALL");
        BOMB = Resources.Load<GameObject>("BOSSES/BOMB_ARROW");
        GameMaster.GM.BGM.PlayTune(60);
    }
    private void FixedUpdate()
    {
        // This timer runs whatever ACTIVITY is, so spikes drop 120 ticks after the hit even
        // partway through a stun.
        if(DEFENSE_STATUS == DEFENSES.SPIKED)
        {
            SPIKE_FRAMES--;
            if(SPIKE_FRAMES <= 0)
            {
                HAZ_ANIM.SetTrigger("DISP");
                DEFENSE_STATUS = DEFENSES.OPEN;
            }
        }
        switch (ACTIVITY)
        {
            default:
                break;
            case STATUS.ANIMATION_DELAY:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    ANIMATION_DELAY_OVER();
                }
                break;
            case STATUS.IDLE:
                FRAMES --;
                if(FRAMES <= 0)
                {
                    FRAMES = Random.Range(40, 80);
                    // The target flips only once the boss sits exactly on it; otherwise the old
                    // target is kept, such as the (x, 40) point set after a stun. At (88, 40) the
                    // next target is (-88, 40), and any x at or below 0 turns back to the right.
                    if(transform.localPosition == MOV_TAR)
                    {
                        if(MOV_TAR.x <= 0)
                        {
                            MOV_TAR = new Vector3(MAX_X, 40);
                        }
                        else
                        {
                            MOV_TAR = new Vector3(-MAX_X, 40);
                        }
                    }
                    CHECK_FACING();
                    ACTIVITY = STATUS.MOVEMENT;
                }
                break;
            case STATUS.STUNNED:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    // Once the stun ends, a living boss rises straight up to height 40 at its
                    // current x; with HP 0, which DIE already set up, it goes DEAD.
                    if (HP > 0)
                    {
                        MOV_TAR = new Vector3(transform.localPosition.x, 40);
                        ACTIVITY = STATUS.MOVEMENT;
                    }
                    else
                    {
                        ACTIVITY = STATUS.DEAD;
                    }
                }
                break;
            case STATUS.DEAD:
                // The boss moves in world space but the exit test uses local x.
                transform.position += Vector3.right * 6;
                if (transform.localPosition.x >= MAX_X + 80)
                {
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GameMaster.GM.LevelComplete(true);
                    gameObject.SetActive(false);
                }
                break;
            case STATUS.PRE_SLAM:
                // Each tick the target is remade from the player's x, passed through GridLock, at
                // the boss's current height. The boss slams only once it reaches that point
                // exactly, so it follows a player who keeps moving.
                MOV_TAR = MotherBrain.MB.GridLock(
                    new Vector3(GameMaster.GM.PC.transform.position.x, transform.position.y, 0)
                    );
                transform.position = Vector3.MoveTowards(transform.position, MOV_TAR, GameMaster.GM.TimeMulti * SPEED);
                if(transform.position == MOV_TAR)
                {
                    GetComponent<SHAKE_OBJECT>().SHAKE(1, 60);
                    // A 60-tick SLAM animation delay comes first; then SLAM drops to local y -56
                    // at 6 units per tick.
                    FRAMES = 60;
                    ANIM.SetTrigger("SLAM");
                    MOV_TAR = MotherBrain.MB.GridLock(
                    new Vector3(transform.localPosition.x, -56, 0)
                    );
                    ACTIVITY = STATUS.ANIMATION_DELAY;
                    NEXT_ACTIVITY = STATUS.SLAM;
                }
                break;
            case STATUS.SLAM:
                transform.localPosition = Vector3.MoveTowards(
                    transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti *  6);
                if(transform.localPosition == MOV_TAR)
                {
                    // SLAM_FX sets IDLE, so the landing effect fires once per slam.
                    SLAM_FX();
                }
                break;
            case STATUS.MOVEMENT:
                transform.localPosition = Vector3.MoveTowards(
                    transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * SPEED);
                // The action can start partway along the path when FRAMES runs out. ARRIVED is
                // checked afterwards, so if both happen on one tick, arrival wins and the boss
                // goes IDLE.
                FRAMES--;
                if (FRAMES <= 0)
                {
                    switch (NEXT_ACTIVITY)
                    {
                        // Any NEXT_ACTIVITY but SLAM, including the MOVEMENT set by SLAM_FX,
                        // starts a 30-tick throw wind-up.
                        default:
                            ANIM.SetTrigger("THROW");
                            FRAMES = 30;
                            ACTIVITY = STATUS.ANIMATION_DELAY;
                            break;
                        case STATUS.SLAM:
                            ACTIVITY = STATUS.PRE_SLAM;
                            break;
                    }
                }
                if (transform.localPosition == MOV_TAR)
                {
                    ARRIVED();
                }
                break;
            case STATUS.THROW:
                break;
        }
    }
    private void ANIMATION_DELAY_OVER()
    {
        switch (NEXT_ACTIVITY)
        {
            // After a slam NEXT_ACTIVITY is MOVEMENT, so the first wind-up only returns to
            // MOVEMENT without a ball and queues THROW.
            default:
                ACTIVITY = NEXT_ACTIVITY;
                NEXT_ACTIVITY = STATUS.THROW;
                break;
            case STATUS.SLAM:
                ACTIVITY = STATUS.SLAM;
                break;
            case STATUS.THROW:
                // Each pass through here throws one ball. HP 5 gives one ball per cycle, HP 3 to 4
                // adds one salt throw, and HP 2 or less adds two, each chained by a 12-tick delay.
                // SHOTS goes up only when the cycle ends, followed by 20 to 39 idle ticks. Once
                // SHOTS reaches 2, one more ball is thrown and a slam is queued.
                if(SHOTS < 2)
                {
                    NEXT_ACTIVITY = STATUS.THROW;
                    Projectile SPIN = Instantiate(SPARK, transform.position, transform.rotation).GetComponent<Projectile>();
                    SPIN.AIMED_FIRE();
                    if (HP <= 4)
                    {
                        if(SALT_THROWS < 2 && HP <= 2)
                        {
                            SALT_THROWS++;
                            ANIM.SetTrigger("SALT_THROW");
                            FRAMES = 12;
                            ACTIVITY = STATUS.ANIMATION_DELAY;
                        }
                        else if (SALT_THROWS < 1)
                        {
                            SALT_THROWS++;
                            ANIM.SetTrigger("SALT_THROW");
                            FRAMES = 12;
                            ACTIVITY = STATUS.ANIMATION_DELAY;
                        }
                        else
                        {
                            SALT_THROWS = 0;
                            SHOTS++;
                            FRAMES = Random.Range(20, 40);
                            ACTIVITY = STATUS.IDLE;
                        }
                    }
                    else
                    {
                        SHOTS++;
                        FRAMES = Random.Range(20, 40);
                        ACTIVITY = STATUS.IDLE;
                    }
                }
                else
                {
                    FRAMES = Random.Range(20, 40);
                    NEXT_ACTIVITY = STATUS.SLAM;
                    Projectile SPIN = Instantiate(SPARK, transform.position, transform.rotation).GetComponent<Projectile>();
                    SPIN.AIMED_FIRE();
                    ACTIVITY = STATUS.IDLE;
                }
                break;
        }
    }
    private void ARRIVED()
    {
        // Arriving at a patrol end leads to 20 to 59 idle ticks before the next move.
        FRAMES = Random.Range(20, 60);
        ACTIVITY = STATUS.IDLE;
    }
    public void DIE()
    {
        // This reuses the 54-tick stun; when it runs out with HP 0, the STUNNED case switches to
        // DEAD.
        FRAMES = 54;
        ACTIVITY = STATUS.STUNNED;
        MOV_TAR = new Vector3(24 * 16, transform.localPosition.y);
    }
    private void SLAM_FX()
    {
        MALICE.SetActive(true);
        // Both counters are cleared, so the throw cycle after a slam starts over.
        SHOTS = 0;
        SALT_THROWS = 0;
        // With zero direction and distance, this acts as an overlap test of a 24×24 box centred on
        // the boss against HITS.
        Struck = Physics2D.BoxCastAll(transform.position, new Vector2(24, 24), 0, Vector2.zero, 0, HITS);
        if (Struck.Length != 0)
        {
            foreach (RaycastHit2D STRIKE in Struck)
            {
                if (STRIKE.collider.CompareTag("SPECIALFLOOR"))
                {
                    STRIKE.collider.gameObject.GetComponent<Floor>().FIREHIT();
                }
            }
        }
        FRAMES = Random.Range(20, 60);
        ACTIVITY = STATUS.IDLE;
        // After landing the boss rises back to height 40 at the same x.
        MOV_TAR = new Vector3(transform.localPosition.x, 40);
        NEXT_ACTIVITY = STATUS.MOVEMENT;
        ANIM.SetTrigger("END");
    }
    public void OW()
    {
        // While spikes are up, the hit costs the boss nothing and deals 1 damage to the player.
        if(DEFENSE_STATUS == DEFENSES.SPIKED)
        {
            GameMaster.GM.PC.STEAL_IMMUNITY();
            GameMaster.GM.PC.TakeDMG(1, transform.position);
        }
        else
        {
            SHOTS = 0;
            SALT_THROWS = 0;
            // Hits during a stun still clear the counters but cost no HP, so five separate stuns
            // are needed from full health.
            if (ACTIVITY != STATUS.STUNNED)
            {
                MOVES = 2;
                HP--;
                ANIM.SetTrigger("OW");
                if (HP <= 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(37);
                    DIE();
                }
                else
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(53);
                    FRAMES = 54;
                    MOV_TAR = new Vector3(transform.localPosition.x, 40);
                    ACTIVITY = STATUS.STUNNED;
                    HAZ_ANIM.SetTrigger("ACTIVATE");
                    // Spikes last 120 ticks against a 54-tick stun, so they stay up for another 66
                    // ticks after the boss recovers.
                    SPIKE_FRAMES = 120;
                    DEFENSE_STATUS = DEFENSES.SPIKED;
                }
            }
        }    
    }
    private void CHECK_FACING()
    {
        // The sprite faces right only when the target is strictly to the right; an equal x flips
        // it.
        if(MOV_TAR.x > transform.localPosition.x)
        {
            SPRITE_REN.flipX = false;
        }
        else
        {
            SPRITE_REN.flipX = true;
        }
    }
    enum STATUS
    {
        IDLE,
        DEAD,
        SLAM,
        THROW,  
        MOVEMENT,
        STUNNED,
        PRE_SLAM,
        ANIMATION_DELAY,
    }
}
