/*
 * Runs a pursuit boss frame by frame through a STATUS state machine, with FRAMES as the shared
 * tick countdown. After an idle countdown it moves right while following the ground height. At the
 * end of its run it roars and keeps dropping spikes on the player. An outside call to OW stuns it
 * and turns its collider off. When the stun ends in the first two phases, PHASE_TRANSITION waits
 * for the player to land, enters a phase door, then moves the boss back and advances the phase. In
 * the last phase an ended stun sends it into DEAD, where it runs off and completes the level.
 */
using System.Collections;
using UnityEngine;

public class MALICE2 : MonoBehaviour
{
    /// <summary>
    /// Holds the latest downward ground cast made by GET_HEIGHT.
    /// </summary>
    private RaycastHit2D RayM;

    // COMPONENTS
    private Animator ANIM;

    // STATUS
    private STATUS ACTIVITY;
    /// <summary>
    /// The state ANIMATION_DELAY_OVER switches to once an animation delay's countdown reaches zero.
    /// </summary>
    private STATUS NEXT_ACTIVITY;
    /// <summary>
    /// PHASE_TRANSITION advances this from PHASE1 to PHASE2 to PHASE3; in PHASE3 the next stun that
    /// runs out ends the fight.
    /// </summary>
    public PHASE CURRENT_PHASE;
    /// <summary>
    /// Every timed state counts this down by one per FixedUpdate tick and reloads it before
    /// changing state.
    /// </summary>
    private int FRAMES;

    private GameObject SPARK;
    private GameObject SMITE;

    public LEVEL_DOOR PHASER1;
    public LEVEL_DOOR PHASER2;

    /// <summary>
    /// The height the boss drifts toward during MOVEMENT, refreshed each tick by GET_HEIGHT.
    /// </summary>
    private float Y_TAR;
    private Collider2D COLL;
    private void Awake()
    {
        // Only one massive enemy may be registered, so a second copy destroys itself.
        if (GameMaster.GM.MASSIVE_ENEMY != null)
        {
            Destroy(gameObject);
        }
        else
        {
            GameMaster.GM.MASSIVE_ENEMY = GetComponent<Enemy>();
            transform.parent = null;
        }
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<Collider2D>();
        // 60 idle ticks pass before the chase starts.
        FRAMES = 60;
        ACTIVITY = STATUS.IDLE;
        SPARK = Resources.Load<GameObject>("BOSSES/MALICE_BALL");
        SMITE = Resources.Load<GameObject>("BOSSES/MALICE_SPIKE");
        GameMaster.GM.BGM.PlayTune(59);
    }
    private void FixedUpdate()
    {
        switch (ACTIVITY)
        {
            default:
                break;
            case STATUS.IDLE:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    ACTIVITY = STATUS.MOVEMENT;
                }
                break;
            case STATUS.MOVEMENT:
                // The boss moves 3 units right and 1 unit vertically per tick; when level with
                // Y_TAR it steps down, then up again, so it wobbles by 1 instead of settling.
                transform.position += Vector3.right * 3;
                GET_HEIGHT();
                if(Y_TAR > transform.position.y)
                {
                    transform.position += Vector3.up;
                }
                else
                {
                    transform.position -= Vector3.up;
                }
                // At x 6104 the chase ends with a 54-tick roar delay, after which
                // ANIMATION_DELAY_OVER enters SMITING.
                if(transform.position.x >= 6104)
                {
                    NEXT_ACTIVITY = STATUS.SMITING;
                    ANIM.SetTrigger("ROAR");
                    FRAMES = 54;
                    ACTIVITY = STATUS.ANIMATION_DELAY;
                }
                break;
            case STATUS.DEAD:
                transform.position += Vector3.right * 6;
                if (transform.position.x >= 6208)
                {
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GameMaster.GM.LevelComplete(true);
                    Destroy(gameObject);
                }
                break;
            case STATUS.SMITING:
                // FRAMES is already 0 when SMITING starts, so the first spike falls on the next
                // tick and the rest follow every 120 ticks.
                FRAMES--;
                if(FRAMES <= 0)
                {
                    Instantiate(SMITE, GameMaster.GM.PC.transform.position, transform.rotation);
                    FRAMES = 120;
                }
                break;
            case STATUS.ANIMATION_DELAY:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    ANIMATION_DELAY_OVER();
                }
                break;
            case STATUS.THROW:
                break;
            case STATUS.STUNNED:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    // ANIMATION_DELAY acts as a holding state here: DEAD replaces it at once in
                    // PHASE3, and otherwise PHASE_TRANSITION sets MOVEMENT when it finishes.
                    FRAMES = 120;
                    ACTIVITY = STATUS.ANIMATION_DELAY;
                    if(CURRENT_PHASE == PHASE.PHASE3)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(37);
                        ACTIVITY = STATUS.DEAD;
                    }
                    else 
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(53);
                        ANIM.SetTrigger("ROAR");
                        GetComponent<SHAKE_OBJECT>().SHAKE(1, 30);
                        StartCoroutine(PHASE_TRANSITION());
                    }

                }
                break;
        }
    }
    private void ANIMATION_DELAY_OVER()
    {
        switch (NEXT_ACTIVITY)
        {
            case STATUS.THROW:
                // A throw spawns an aimed ball, waits a random 80 to 239 ticks (the integer
                // Random.Range excludes 240), and resumes MOVEMENT.
                NEXT_ACTIVITY = STATUS.THROW;
                Projectile SPIN = Instantiate(SPARK, transform.position, transform.rotation).GetComponent<Projectile>();
                SPIN.AIMED_FIRE();
                FRAMES = Random.Range(80, 240);
                ACTIVITY = STATUS.MOVEMENT;
                break;
            case STATUS.SMITING:
                ACTIVITY = STATUS.SMITING;
                break;
        }
    }
    private IEnumerator PHASE_TRANSITION()
    {
        // Checks once per frame and goes on only once the player is grounded, so the door is never
        // entered in mid-air.
        while (!GameMaster.GM.PC.Grounded)
        {
            yield return null;
        }
        switch (CURRENT_PHASE)
        {
            case PHASE.PHASE1:
                PHASER1.ENTER_DOOR();
                break;
            case PHASE.PHASE2:
                PHASER2.ENTER_DOOR();
                break;
        }
        // After one second the boss jumps back to x 4408 at the next phase's height, resumes the
        // chase, and turns back on the collider that OW disabled.
        yield return new WaitForSeconds(1);
        switch (CURRENT_PHASE)
        {
            case PHASE.PHASE1:
                transform.position = new Vector3(4408, 544, 0);
                CURRENT_PHASE = PHASE.PHASE2;
                ACTIVITY = STATUS.MOVEMENT;
                break;
            case PHASE.PHASE2:
                transform.position = new Vector3(4408, 232, 0);
                CURRENT_PHASE = PHASE.PHASE3;
                ACTIVITY = STATUS.MOVEMENT;
                break;
        }
        ANIM.SetTrigger("END");
        COLL.enabled = true;
    }
    public void OW()
    {
        // This runs before the stun check, so any hit cancels a running PHASE_TRANSITION even when
        // no new stun starts.
        StopAllCoroutines();
        if (ACTIVITY != STATUS.STUNNED)
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(37);
            COLL.enabled = false;
            ANIM.SetTrigger("OW");
            FRAMES = 54;
            ACTIVITY = STATUS.STUNNED;
        }
    }
    private void GET_HEIGHT()
    {
        RayM = Physics2D.Raycast(transform.position, -Vector2.up, 120, MotherBrain.MB.AIGROUND);
        if(RayM.collider != null)
        {
            // The target is 40 above the ground, clamped to within 40 of the active room's y; with
            // room y 500, ground at 420 gives 460, while ground at 300 gives 340, which is clamped
            // to 460.
            Y_TAR = Mathf.Clamp(RayM.point.y + 40, GameMaster.GM.ActiveRoom.transform.position.y - 40,
                GameMaster.GM.ActiveRoom.transform.position.y + 40);
        }
        else
        {
            // With no ground within 120 units below, the boss aims for the room's own y.
            Y_TAR = GameMaster.GM.ActiveRoom.transform.position.y;
        }
    }
    public enum PHASE
    {
        PHASE1,
        PHASE2,
        PHASE3
    }
    enum STATUS
    {
        IDLE,
        DEAD,
        THROW,
        SMITING,
        MOVEMENT,
        STUNNED,
        ANIMATION_DELAY,

    }
}
