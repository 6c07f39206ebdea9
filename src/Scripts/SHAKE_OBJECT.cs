/*
 * Jitters the object around the position it had when SHAKE was called, for FRAMECOUNT ticks, then
 * puts it back there.
 */
using UnityEngine;

public class SHAKE_OBJECT : MonoBehaviour
{
    enum RState { IDLE, Shaking, DEAD }
    RState Status;

    Vector3 Origin;
    int FRAMES; int SHAKE_STR;

    void Awake()
    {

    }

    void FixedUpdate()
    {
        if(Status == RState.Shaking)
        {
            if(FRAMES > 0)
            {
                // Int Random.Range excludes its max, so offsets run from -STR to STR - 1; STR 0
                // gives no movement.
                transform.position = new Vector3(Origin.x + Random.Range(-SHAKE_STR, SHAKE_STR), Origin.y + Random.Range(-SHAKE_STR, SHAKE_STR), Origin.z);
                FRAMES--;
            }
            else
            {
                Status = RState.IDLE;
                transform.position = Origin;
            }
        }
    }

    public void SHAKE(int STR, int FRAMECOUNT)
    {
        Origin = transform.position;
        SHAKE_STR = STR;
        FRAMES = FRAMECOUNT;
        Status = RState.Shaking;
    }
}
