/*
 * Keeps a hand non-solid until it is raised: RISE plays its sound and sets the animator ACTIVE
 * flag, and FixedUpdate enables the collider after 40 physics ticks.
 */
using UnityEngine;

public class JACK_HAND : MonoBehaviour
{
    private enum STATUS
    {
        HIDDEN, RISING, IDLE
    }

    private Animator ANIM;
    private Collider2D COLL;

    private STATUS STATE;
    private int FRAMES;

    private void Awake()
    {
        COLL = GetComponent<Collider2D>();
        COLL.enabled = false;

        ANIM = GetComponent<Animator>();
    }

    private void FixedUpdate()
    {
        if(STATE == STATUS.RISING) //If the Hand is still coming up
        {
            FRAMES--;
            if(FRAMES <= 0)
            {
                STATE = STATUS.IDLE;
                COLL.enabled = true;
            }
        }
    }

    public void RISE()
    {
        this.GetComponent<AudioSource>().Play();
        FRAMES = 40;
        STATE = STATUS.RISING;
        ANIM.SetBool("ACTIVE", true);
    }

    /// <summary>
    /// Disables the collider at once, and setting STATE to IDLE stops any rise countdown that is
    /// still running.
    /// </summary>
    public void RECEDE()
    {
        COLL.enabled = false;
        STATE = STATUS.IDLE;
        ANIM.SetBool("ACTIVE", false);
    }
}
