/*
 * Moves the object back and forth along its local x axis in 2-unit steps as a four-phase cycle
 * between about 18 and -18. Each leg speeds up toward x 0 and slows toward its end, and the
 * sorting order is swapped at each end so the outward and return legs draw on different layers.
 * COLLECT starts the cycle and RETURN stops it. FixedUpdate advances the phase and then calls
 * APPLY_Y, which eases a separate y offset toward a target set by TILT and the current phase.
 */
using UnityEngine;

public class ORBIT_OBJECT : MonoBehaviour
{

    private SpriteRenderer SPRITEREN;
    public enum MOVE_STATE {INACTIVE, COLLECTED_FORE, COLLECTED_BACK, COLLECTED_FOREEND, COLLECTED_BACKEND};
    public enum Y_MOTION {FLAT, RIGHT_HIGH, LEFT_HIGH};
    public MOVE_STATE STATUS;
    /// <summary>
    /// MOTIONS counts the steps taken in the current phase and sets the wait before the next step.
    /// FD counts ticks since the last step.
    /// </summary>
    int MOTIONS;
    int FD;
    public Y_MOTION TILT;
    /// <summary>
    /// The y offset is kept here between ticks and is clamped only when it is written to the
    /// transform.
    /// </summary>
    float Y;

    private void Awake()
    {
        SPRITEREN = GetComponent<SpriteRenderer>();
    }

    private void APPLY_Y()
    {
        switch (TILT)
        {
            case Y_MOTION.RIGHT_HIGH:
                switch (STATUS)
                {
                    case MOVE_STATE.COLLECTED_FORE:
                        Y = Mathf.MoveTowards(Y, 0, 0.5f);
                        break;
                    case MOVE_STATE.COLLECTED_FOREEND:
                        Y = Mathf.MoveTowards(Y, -8, 0.5f);
                        break;
                    case MOVE_STATE.COLLECTED_BACK:
                        Y = Mathf.MoveTowards(Y, 0, 0.5f);
                        break;
                    case MOVE_STATE.COLLECTED_BACKEND:
                        Y = Mathf.MoveTowards(Y, 8, 0.5f);
                        break;
                }
                break;
            case Y_MOTION.LEFT_HIGH:
                switch (STATUS)
                {
                    case MOVE_STATE.COLLECTED_FORE:
                        Y = Mathf.MoveTowards(Y, 0, 0.5f);
                        break;
                    case MOVE_STATE.COLLECTED_FOREEND:
                        Y = Mathf.MoveTowards(Y, 8, 0.5f);
                        break;
                    case MOVE_STATE.COLLECTED_BACK:
                        Y = Mathf.MoveTowards(Y, 0, 0.5f);
                        break;
                    case MOVE_STATE.COLLECTED_BACKEND:
                        Y = Mathf.MoveTowards(Y, -8, 0.5f);
                        break;
                }
                break;
        }
        // The two-argument Vector3 sets local z to 0. Y moves at most 0.5 per tick, so going from
        // 0 to 8 takes 16 ticks. With FLAT, or in INACTIVE, Y is left as is but is still written
        // back every tick.
        transform.localPosition = new Vector3(transform.localPosition.x,Mathf.Clamp(Y,-8,8));
    }

    void FixedUpdate()
    {
        switch (STATUS)
        {
            case MOVE_STATE.COLLECTED_FORE:
                // The wait shrinks as steps add up: the threshold is 4, then 3, 2, 1, 0. After a
                // step FD restarts at 1, so with MOTIONS 1 the next step comes 3 ticks later, then
                // 2, then every tick until x reaches 0.
                if (FD >= Mathf.Clamp(4 - MOTIONS,0,4))
                {
                    FD = 0;
                    MOTIONS += 1;
                    transform.localPosition -= Vector3.right * 2;
                    if(transform.localPosition.x <= 0)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_FOREEND;
                    }
                }
                FD += 1;
                break;
            case MOVE_STATE.COLLECTED_FOREEND:
                // The threshold stays 0 for the first 12 steps and then rises by one per step, up
                // to 4, which slows the move. Starting from x 0, the 9 steps to -18 all land on
                // consecutive ticks.
                if (FD >= Mathf.Clamp(-12 + MOTIONS, 0, 4))
                {
                    FD = 0;
                    MOTIONS += 1;
                    transform.localPosition -= Vector3.right * 2;
                    if (transform.localPosition.x <= -18)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_BACK;
                        // Order 13 is kept for the return leg and order 15 for the outward leg, so
                        // the sprite switches draw layer at each end of the cycle.
                        SPRITEREN.sortingOrder = 13;
                    }
                }
                FD += 1;
            break;
            case MOVE_STATE.COLLECTED_BACK:
                if (FD >= Mathf.Clamp(4 - MOTIONS, 0, 4))
                {
                    FD = 0;
                    MOTIONS += 1;
                    transform.localPosition += Vector3.right * 2;
                    if (transform.localPosition.x >= 0)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_BACKEND;
                    }
                }
                FD += 1;
                break;
            case MOVE_STATE.COLLECTED_BACKEND:
                if (FD >= Mathf.Clamp(-12 + MOTIONS, 0, 4))
                {
                    FD = 0;
                    MOTIONS += 1;
                    transform.localPosition += Vector3.right * 2;
                    if (transform.localPosition.x >= 18)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_FORE;
                        SPRITEREN.sortingOrder = 15;
                    }
                }
                FD += 1;
                break;
        }
        APPLY_Y();
    }
    public void COLLECT()
    {
        // The object is placed 8 units below the player's world position. MOTIONS is zeroed so the
        // first leg starts with the full 4-tick wait, though FD keeps its old count.
        transform.position = GameMaster.GM.PC.transform.position + (Vector3.down * 8);
        MOTIONS = 0;
        STATUS = MOVE_STATE.COLLECTED_FORE;
    }
    public void RETURN()
    {
        // Stepping stops, but FixedUpdate still calls APPLY_Y each tick, so Y and the transform's
        // y keep being written.
        STATUS = MOVE_STATE.INACTIVE;
        SPRITEREN.sortingOrder = 13;
    }
}
