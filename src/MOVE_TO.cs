/*
 * Moves this object toward TAR in steps of at most SPEED units, one step every DEL+1 fixed frames.
 * IDLE counts FRAME_DELAY down from 24, then sets the Animator's ACTIVE flag and switches to
 * ANIMATION, which steps until arrival, clears ACTIVE and ends in DEAD. AUTO steps the same way
 * without the Animator and disables this component on arrival. GO skips the IDLE countdown, and
 * the other states do nothing here.
 */
using UnityEngine;

public class MOVE_TO : MonoBehaviour
{
    public Transform TAR; //TARGET
    public enum STATE
    {
        IDLE, COLLAPSING, GHOSTED, DEAD, ANIMATION, LOCKED, AUTO
    }
    public STATE STATUS;
    public int SPEED, DEL;
    int FRAME_DELAY = 24;
    void Awake()
    {
    }

    void FixedUpdate()
    {
        switch (STATUS)
        {
            case STATE.ANIMATION:
                // FRAME_DELAY counts up from 0 and a step happens once it reaches DEL. With DEL 2
                // that is 0, 1, 2 and then a move, so every third frame; with DEL 0 it moves every
                // frame.
                if (FRAME_DELAY >= DEL)
                {
                    FRAME_DELAY = 0; // reset
                    transform.position = Vector3.MoveTowards(transform.position, TAR.position, SPEED);
                    if (transform.position == TAR.position)
                    {
                        GetComponent<Animator>().SetBool("ACTIVE", false);
                        STATUS = STATE.DEAD;
                    }
                }
                else
                    FRAME_DELAY++;
                break;
            case STATE.IDLE:
                FRAME_DELAY -= 1;
                if (FRAME_DELAY <= 0)
                {
                    GetComponent<Animator>().SetBool("ACTIVE", true);
                    STATUS = STATE.ANIMATION;
                }
                break;
            case STATE.AUTO:
                if (FRAME_DELAY >= DEL)
                {
                    FRAME_DELAY = 0; // reset
                    transform.position = Vector3.MoveTowards(transform.position, TAR.position, SPEED);
                    if (transform.position == TAR.position)
                        enabled = false;
                }
                else
                    FRAME_DELAY++;
                break;
        }
    }

    public void GO()
    {
        STATUS = STATE.ANIMATION;
    }
}
