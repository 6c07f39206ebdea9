/*
 * Moves this object toward DEST after GO is called while IDLE, with the MOVING flag set on both
 * animators during the trip. On arrival it clears the flag, flips the dog sprite, and STATUS moves
 * from MOVING to ARRIVED.
 */
using UnityEngine;

public class DOG_CART : MonoBehaviour
{
    public enum STATE
    {
        IDLE, MOVING, ARRIVED
    }
    public Animator DOG;
    public Animator CART;
    public Vector3 DEST;
    public STATE STATUS;

    void FixedUpdate()
    {
        if(STATUS == STATE.MOVING)
        {
            // MoveTowards returns DEST exactly once it is within one step (2 × TimeMulti), so the
            // equality test below is reached.
            transform.position = Vector3.MoveTowards(transform.position, DEST, GameMaster.GM.TimeMulti * 2);
            if (transform.position == DEST)
                ARRIVED();
        }
    }

    public void GO()
    {
        if(STATUS == STATE.IDLE)
        {
            STATUS = STATE.MOVING;
            DOG.GetComponent<SpriteRenderer>().flipX = false;
            DOG.SetBool("MOVING", true);
            CART.SetBool("MOVING", true);
        }
    }

    private void ARRIVED()
    {
        DOG.GetComponent<SpriteRenderer>().flipX = true;
        STATUS = STATE.ARRIVED;
        DOG.SetBool("MOVING", false);
        CART.SetBool("MOVING", false);
    }
}
