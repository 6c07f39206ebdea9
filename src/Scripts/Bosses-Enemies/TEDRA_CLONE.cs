/*
 * A decoy that periodically casts and throws a projectile to the right, and pops and removes
 * itself when hit. DEL is a shared counter: it counts up toward SHOT_TIMER while IDLE, and down
 * during the cast and death delays.
 */
using UnityEngine;

public class TEDRA_CLONE : MonoBehaviour
{
    public enum STATE {IDLE, DEAD, ANIMATION_DELAY }
    public STATE STATUS;
    private GameObject SPARK;
    private int SHOT_TIMER = 120;
    private int DEL;

    private Animator ANIM;
    private SpriteRenderer REN;
    private Collider2D COLL;

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        REN = GetComponent<SpriteRenderer>();
        COLL = GetComponent<Collider2D>();
        SHOT_TIMER = 120;
        SPARK = Resources.Load<GameObject>("BOSSES/SPARK");
        transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
    }

    private void FixedUpdate()
    {
        switch (STATUS)
        {
            // Destroyed on the tick DEL reaches 0, so DIE's value of 30 gives 30 ticks of pop
            // animation first.
            case STATE.DEAD:
                if(DEL <= 0)
                {
                    Destroy(gameObject);
                }
                DEL--;
                break;

            case STATE.ANIMATION_DELAY:
                
                if(DEL <= 0)
                {
                    ANIM.SetTrigger("THROW");
                    GameObject G = Instantiate(SPARK, transform.position + (Vector3.up * 16), transform.rotation) as GameObject;
                    Projectile P = G.GetComponent<Projectile>();
                    P.Fire(MotherBrain.DIRECTION.RIGHT);
                    // Later shots wait 360 ticks. DEL leaves this branch at -1, so IDLE counts up
                    // from there.
                    SHOT_TIMER = 360;
                    STATUS = STATE.IDLE;
                }
                DEL--;
                break;
            
            case STATE.IDLE:

                // For the first shot, DEL counts from 0 to 120, and then the 36-tick cast delay
                // runs.
                if(DEL >= SHOT_TIMER)
                {
                    ANIM.SetTrigger("CAST");
                    DEL = 36;
                    STATUS = STATE.ANIMATION_DELAY;
                }
                else
                {
                    DEL++;
                }

                break;
        }
    }

    public void DIE()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(91);
        DEL = 30;
        STATUS = STATE.DEAD;
        ANIM.SetTrigger("POP");
        COLL.enabled = false;
    }
}
