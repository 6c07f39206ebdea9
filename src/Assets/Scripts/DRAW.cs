/*
 * Pulls this object toward the transform given to DRAW_IN, faster each physics tick; on reaching
 * it exactly it stops and, for PICKUP, calls the attached Pickup's DRAW_COLLECT.
 */
using UnityEngine;

public class DRAW : MonoBehaviour
{
    private enum STATE
    {
        IDLE,
        MOVING  
    }

    public enum DRAW_TYPE
    {
        PICKUP,
        ENEMY
    }
    private STATE STATUS;

    private Transform TARGET;

    private float SPEED;

    public DRAW_TYPE TYPE;

    public void DRAW_IN(Transform T)
    {
        TARGET = T;
        STATUS = STATE.MOVING;
    }

    private void FixedUpdate()
    {
        if (STATUS == STATE.MOVING)
        {
            // Speed builds by 0.5 per tick, so the third moving tick steps up to 1.5 × TimeMulti
            // units.
            SPEED += 0.5f;
            transform.position = MotherBrain.MB.PixelLock(Vector3.MoveTowards(transform.position, TARGET.position, GameMaster.GM.TimeMulti * SPEED));
            if (transform.position == TARGET.position)
            {
                STATUS = STATE.IDLE;
                if(TYPE == DRAW_TYPE.PICKUP)
                {
                    GetComponent<Pickup>().DRAW_COLLECT();
                }            
            }
        }
    }

}
