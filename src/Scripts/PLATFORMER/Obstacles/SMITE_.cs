/*
 * A timed hazard: after DELAY ticks its collider switches on, after LIFETIME more ticks it
 * switches off and plays DIE, and 24 ticks later it is destroyed. Awake plants it at HEIGHT when
 * HEIGHT is nonzero and parents it to the active room's obstacle holder.
 */
using UnityEngine;

public class SMITE : MonoBehaviour
{
    public int DELAY;
    public int HEIGHT;
    public int LIFETIME;
    private STATUS STATE;
   private enum STATUS
    {
        FORMING, IDLE, DYING
    }
    void Awake()
    {
        if(HEIGHT!=0){ MotherBrain.MB.PLANT_OBJECT(transform, HEIGHT); }
        transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
    }
    void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.FORMING:
                DELAY--;
                if(DELAY<=0) { GetComponent<Collider2D>().enabled = true;  STATE = STATUS.IDLE; }
                break;
            case STATUS.IDLE:
                LIFETIME--;  
                // LIFETIME is reused as the death timer.
                if(LIFETIME<=0){ LIFETIME= 24; STATE = STATUS.DYING; GetComponent<Collider2D>().enabled = false;  GetComponent<Animator>().SetTrigger("DIE"); }
                break;
            case STATUS.DYING:
                LIFETIME--;
                if (LIFETIME<=0) { Destroy(gameObject); }
                break;
        }
    }
}
