/*
 * Runs one spike hazard through a timed cycle each time FIRE is called: 48 ticks forming with the
 * collider off, 18 ticks with it on, then 48 ticks hiding before it returns to HIDDEN.
 */
using UnityEngine;

public class URSYLA_SPIKE : MonoBehaviour
{
    int
        FRAMES;
    STATUS
        STATE;
    enum STATUS
    {
        HIDDEN,
        IDLE,
        FORMING,
        DYING
    }
    Collider2D
        COLL;
    Animator
        ANIM;
    void Awake()
    {
        COLL = GetComponent<Collider2D>();
        ANIM = GetComponent<Animator>();
    }
    /// <summary>
    /// Changes only the animator look; the timing stays the same.
    /// </summary>
    public void GO_MALICE()
    {
        ANIM.SetBool("MALICE", true);
    }
    public void FIRE()
    {
        // HIDDEN is the enum default, and calls in any other state are ignored, so overlapping
        // summons cannot restart a spike mid-cycle.
        if (STATE == STATUS.HIDDEN)
        {
            COLL.enabled = false;
            FRAMES = 48;
            STATE = STATUS.FORMING;
            ANIM.SetTrigger("FIRE");
        }
    }
    void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.FORMING:
                FRAMES--;
                if(FRAMES<= 0)
                {
                    COLL.enabled = true;
                    FRAMES = 18;
                    STATE = STATUS.IDLE;
                }
                break;
            case STATUS.IDLE:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    COLL.enabled = false;
                    FRAMES = 48;
                    STATE = STATUS.DYING;
                    ANIM.SetTrigger("HIDE");
                }
                break;
            case STATUS.DYING:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    STATE = STATUS.HIDDEN;
                }
                break;
        }
    }
}
