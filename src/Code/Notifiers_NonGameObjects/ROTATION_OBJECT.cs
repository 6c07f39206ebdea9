/*
 * Swings the object along its local x between 18 and -18 so it appears to circle. It is drawn in
 * front (order 15) on the leftward pass and behind (order 13) on the rightward pass. Each pass has
 * two halves split at x 0, and FD counts fixed steps between moves of SPEED units. A SPEED of 0
 * leaves it in place.
 */
using UnityEngine;

public class ROTATION_OBJECT : MonoBehaviour
{
    private enum MOVE_STATE
    {
        INACTIVE,
        COLLECTED_FORE,
        COLLECTED_BACK,
        COLLECTED_FOREEND,
        COLLECTED_BACKEND
    }

    private SpriteRenderer SPRITEREN;

    private MOVE_STATE STATUS;
    private int MOTIONS;
    private int FD;
    public bool BACKSTART;
    public int SPEED;

    void Awake()
    {
        SPRITEREN = GetComponent<SpriteRenderer>();
        MOTIONS = 0;
        if(!BACKSTART)
        {
            SPRITEREN.sortingOrder = 15;
            STATUS = MOVE_STATE.COLLECTED_FORE;
        }
        else
        {
            STATUS = MOVE_STATE.COLLECTED_BACK;
            SPRITEREN.sortingOrder = 13;
        }
    }

    void FixedUpdate()
    {
        switch(STATUS)
        {
            case MOVE_STATE.COLLECTED_FORE:
                // The FD count needed before a move is 4 - MOTIONS clamped to 0..4. With SPEED 1
                // it falls 4, 3, 2, 1 and then 0, so moves come more often as the object leaves
                // the edge, until one happens every step.
                if(FD >= Mathf.Clamp(4-MOTIONS,0,4))
                {
                    FD = 0;
                    MOTIONS+=SPEED;
                    transform.localPosition -= Vector3.right * SPEED;
                    if (transform.localPosition.x <= 0)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_FOREEND;
                    }
                }
                FD++;
                break;
            case MOVE_STATE.COLLECTED_FOREEND:
                // Here the count needed is MOTIONS - 12 clamped to 0..4, so the first 12 units go
                // at full rate. With SPEED 1 it then climbs 1, 2, 3, 4, and the object slows
                // toward -18.
                if(FD >= Mathf.Clamp(-12+MOTIONS,0,4))
                {
                    FD = 0;
                    MOTIONS+= SPEED;
                    transform.localPosition -= Vector3.right * SPEED;
                    // The end checks use <= and >= so that a SPEED stepping past 0 or 18 still
                    // ends the phase, and MOTIONS is reset so the next phase starts its ramp
                    // afresh.
                    if (transform.localPosition.x <= -18)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_BACK;
                        SPRITEREN.sortingOrder = 13;
                    }
                }
                FD++;
                break;
            case MOVE_STATE.COLLECTED_BACK:
                if(FD >= Mathf.Clamp(4-MOTIONS,0,4))
                {
                    FD = 0;
                    MOTIONS+=SPEED;
                    transform.localPosition+=Vector3.right*SPEED;
                    if(transform.localPosition.x>= 0)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_BACKEND;
                    }
                }
                FD++;
                break;
            case MOVE_STATE.COLLECTED_BACKEND:
                if(FD >= Mathf.Clamp(-12+MOTIONS,0,4))
                {
                    FD = 0;
                    MOTIONS+= SPEED;
                    transform.localPosition += Vector3.right * SPEED;
                    if (transform.localPosition.x >= 18)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_FORE;
                        SPRITEREN.sortingOrder = 15;
                    }
                }
                FD++;
                break;
        }
    }
}
