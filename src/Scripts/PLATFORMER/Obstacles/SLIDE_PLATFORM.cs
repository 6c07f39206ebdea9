/*
 * Shuttles a child platform between two points 24 units either side of its root, pausing 60
 * physics ticks at each end. Child 0 is the moving part and child 1 holds the sprite and animator.
 * The animator runs only while the platform moves, and the sprite flips to face the way it
 * travels.
 */
using UnityEngine;
public class SLIDE_PLATFORM : MonoBehaviour
{
    public enum STATE
    {
        LEFT_IDLE,
        RIGHT_IDLE,
        LEFT,
        RIGHT
    }
    private Animator ANIM;
    private GameObject MOVER;
    public STATE STATUS;
    private int DEL;
    private Vector3 TAR;
    private SpriteRenderer SR;
    void Awake()
    {
        SR = transform.GetChild(1).GetComponent<SpriteRenderer>();
        ANIM = transform.GetChild(1).GetComponent<Animator>();
        MOVER = transform.GetChild(0).gameObject;
        DEL = 60;
        ANIM.enabled = false;
        // LEFT_IDLE starts at the left end; every other initial state starts at the right.
        if (STATUS == STATE.LEFT_IDLE)
        {
            SR.flipX = true;
            MOVER.transform.position = transform.position - (Vector3.right * 24); ;
        }
        else
        {
            MOVER.transform.position = transform.position + (Vector3.right * 24); ;
        }
    }
    void FixedUpdate()
    {
        switch (STATUS)
        {
            case STATE.LEFT:
                // MoveTowards steps by TimeMulti per tick and lands exactly on TAR, so the
                // equality check ends the trip. The 48-unit crossing takes 48 ticks at a
                // multiplier of 1.
                MOVER.transform.position = Vector3.MoveTowards(MOVER.transform.position, TAR, 1 * GameMaster.GM.TimeMulti);
                if (MOVER.transform.position == TAR)
                {
                    DEL = 60;
                    ANIM.enabled = false;
                    STATUS = STATE.LEFT_IDLE;
                }
                break;
            case STATE.RIGHT:
                MOVER.transform.position = Vector3.MoveTowards(MOVER.transform.position, TAR, 1 * GameMaster.GM.TimeMulti);
                if (MOVER.transform.position == TAR)
                {
                    DEL = 60;
                    ANIM.enabled = false;
                    STATUS = STATE.RIGHT_IDLE;
                }
                break;
            default:
                // Idle states count DEL down and then target the opposite end.
                DEL--;
                if (DEL <= 0)
                {
                    switch (STATUS)
                    {
                        case STATE.LEFT_IDLE:
                            STATUS = STATE.RIGHT;
                            SR.flipX = false;
                            TAR = transform.position + (Vector3.right * 24);
                            break;
                        case STATE.RIGHT_IDLE:
                            STATUS = STATE.LEFT;
                            SR.flipX = true;
                            TAR = transform.position - (Vector3.right * 24);
                            break;
                    }
                    ANIM.enabled = true;
                }
                break;
        }
    }
}
