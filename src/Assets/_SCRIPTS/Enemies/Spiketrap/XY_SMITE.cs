/*
 * Runs a timed hazard through three phases counted in fixed steps. FORMING waits DELAY steps
 * before enabling the collider, IDLE keeps the collider live for LIFETIME steps, and DYING plays
 * DIE for 6 steps before destroying the object.
 */
using UnityEngine;


public class XY_SMITE : MonoBehaviour
{
    public int DELAY;
    public int LIFETIME;
    STATUS STATE;

    void Awake()
    {
        // Parented under the active room's obstacle holder as soon as it wakes.
        transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
    }

    void FixedUpdate()
    {
        switch(STATE)
        {
            case STATUS.FORMING:
                DELAY--;
                if(DELAY <= 0)
                {
                    GetComponent<Collider2D>().enabled = true;
                    STATE = STATUS.IDLE;
                }
                break;
            case STATUS.IDLE:
                LIFETIME--;
                if(LIFETIME <= 0)
                {
                    // LIFETIME is reused as the dying countdown, so DYING always lasts 6 steps.
                    LIFETIME = 6;
                    STATE = STATUS.DYING;
                    GetComponent<Collider2D>().enabled = false;
                    GetComponent<Animator>().SetTrigger("DIE");
                }
                break;
            case STATUS.DYING:
                LIFETIME--;
                if(LIFETIME <= 0)
                {
                    Destroy(this.gameObject);
                }
                break;

        }
    }

    enum STATUS
    {
        FORMING,
        IDLE,
        DYING
    }


}
