/*
 * Drives a chasing enemy through a small state machine that runs every fixed step. Awake sets
 * speed, facing and the starting state from KAMI. It then registers the object with the active
 * room, or destroys it when there is no active room. While CHASING, the enemy speeds up, homes in
 * on the player, plays a repeating sound and leaves pooled "SNAKE" trail objects behind. EXPLODE
 * and SCYTHE_HIT both switch off its first child and its collider, trigger the DIE animation and
 * start a 12-step countdown to Destroy; only SCYTHE_HIT on SPAWN_SNAKE also leaves a drop.
 */
using UnityEngine;

//Kamikaze snake enemies
public class KAMIKAZE : MonoBehaviour
{
    [SerializeField]
    public enum KAMI_TYPE
    {
        SNAKE, GRAVE, SPAWN_SNAKE
    }
    public KAMI_TYPE KAMI;

    [SerializeField]
    private float SPEED;

    [SerializeField]
    public enum STATE { SPAWNING, CHASING, DETONATING, DEAD, SPAWN_ANIM}
    public STATE STATUS;

    /// <summary>
    /// One step counter serves every state: the spawn-animation wait, the trail spacing while
    /// chasing, and the death countdown.
    /// </summary>
    [SerializeField]
    private int FRAMES;

    /// <summary>
    /// Counts steps between trail sounds. It starts at 0, so the sound plays on the first chasing
    /// step and then every 48 steps.
    /// </summary>
    private int sFRAMES;

    private SpriteRenderer SpriteRen;

    /// <summary>
    /// Loaded only for SPAWN_SNAKE in Awake and instantiated only in SCYTHE_HIT.
    /// </summary>
    private GameObject DROP;

    private void Awake()
    {
        //Components
        SpriteRen = GetComponent<SpriteRenderer>();

        // SNAKE starts CHASING at once with whatever FRAMES was serialized. SPAWN_SNAKE first
        // waits 48 steps in SPAWN_ANIM. GRAVE sets nothing here, so its STATUS and SPEED stay as
        // serialized.
        switch (KAMI)
        {
            case KAMI_TYPE.SNAKE:
                //Misc variables
                SPEED = 2;
                STATUS = STATE.CHASING;
                //Properly face
                if (transform.position.x > GameMaster.GM.PC.transform.position.x)
                {
                    SpriteRen.flipX = true;
                }
                else
                {
                    SpriteRen.flipX = false;
                }
                break;
            case KAMI_TYPE.SPAWN_SNAKE:
                DROP = Resources.Load("BOSSES/MAGIC_DROP") as GameObject;
                GetComponent<Animator>().SetTrigger("SPAWN");
                FRAMES = 48;
                SPEED = 2;
                if (transform.position.x > GameMaster.GM.PC.transform.position.x)
                {
                    SpriteRen.flipX = true;
                }
                else
                {
                    SpriteRen.flipX = false;
                }
                STATUS = STATE.SPAWN_ANIM;
                break;
            default:
                break;

        }
        if (GameMaster.GM.ActiveRoom != null)
        {
            GameMaster.GM.ActiveRoom.ADD_TO_OBS(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void FixedUpdate()
    {
        switch (STATUS)
        {
            default:
                break;
            case STATE.SPAWN_ANIM:
                FRAMES--;
                // FRAMES leaves this state at 0 or below, so the first CHASING step already drops
                // a trail piece.
                if (FRAMES <= 0)
                {
                    STATUS = STATE.CHASING;
                }
                break;
            // SPEED grows by 0.01 each step. Both the trail countdown and the movement step use it
            // rounded to an integer, so the enemy speeds up in whole-unit jumps, roughly one every
            // 100 steps.
            case STATE.CHASING:


                //Increase speed overtime
                SPEED += 0.01f;

                //Spawn snake trail
                FRAMES -= Mathf.RoundToInt(SPEED);
                sFRAMES--;
                if (sFRAMES <= 0)
                {
                    sFRAMES = 48;
                    GameMaster.GM.LEVEL.LEVEL_SFX(95);
                }
                // The trail gets denser as speed rises. FRAMES resets to 8 and loses the rounded
                // speed each step, so at speed 2 a piece spawns every 4 steps and at speed 4 every
                // 2 steps. Facing is refreshed only at these moments.
                if (FRAMES <= 0)
                {
                    //Properly face
                    if (transform.position.x > GameMaster.GM.PC.transform.position.x)
                    {
                        SpriteRen.flipX = true;
                    }
                    else
                    {
                        SpriteRen.flipX = false;
                    }
                    FRAMES = 8;
                    OBJ_SPAWNER.MainSpawner.SpawnFromPool("SNAKE", new Vector3(transform.position.x, transform.position.y, 0));
                }

                //Move
                transform.position = Vector3.MoveTowards(transform.position, GameMaster.GM.PC.transform.position, Mathf.RoundToInt(SPEED));
                break;
            case STATE.DETONATING:
                break;
            case STATE.DEAD:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    Destroy(gameObject);
                }
                break;
        }
    }

    public void EXPLODE()
    {
        // The DEAD guard stops repeated hits from restarting the 12-step countdown or
        // re-triggering the animation.
        if (STATUS != STATE.DEAD)
        {
            //Disable detector and collider
            transform.GetChild(0).gameObject.SetActive(false);
            GetComponent<Collider2D>().enabled = false;
            FRAMES = 12;

            //Switch to dead state
            STATUS = STATE.DEAD;

            GetComponent<Animator>().SetTrigger("DIE");

        }
    }
    public void SCYTHE_HIT()
    {
        if (STATUS != STATE.DEAD)
        {

            // Only SPAWN_SNAKE has DROP loaded. The drop is parented under the active room's
            // ACTIVE_Obs.
            if (KAMI == KAMI_TYPE.SPAWN_SNAKE)
            {
                //Pepper drops
                Instantiate(DROP, transform.position, transform.rotation).transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
            }

            //Disable detector and collider
            transform.GetChild(0).gameObject.SetActive(false);
            GetComponent<Collider2D>().enabled = false;
            FRAMES = 12;

            //Switch to dead state
            STATUS = STATE.DEAD;

            GetComponent<Animator>().SetTrigger("DIE");

        }
    }
}
