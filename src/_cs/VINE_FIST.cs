/*
 * Runs one fist attack as a fixed-step cycle: PUNCH starts a slow 48-unit move out from the spawn
 * point, then a fast lunge to 168 units with the collider on, a hold, a return, and a call to
 * OWNER.COMPLETE. FixedUpdate only advances the current STATUS, so the fist sits idle until PUNCH
 * is called.
 */
using UnityEngine;

public class VINE_FIST : MonoBehaviour
{
    //--vars
    enum STATE { IDLE, TELEGRAPH, PUNCHING, HOLDING, RESET }
    STATE STATUS;
    /// <summary>
    /// Shared countdown for TELEGRAPH and HOLDING; each state checks it before decrementing, so a
    /// count of n lasts n+1 steps.
    /// </summary>
    int FRAMES;

    Animator ANIM;

    public MotherBrain.DIRECTION DIR;

    public GARDENER OWNER;

    Vector3 TARGET;
    Vector3 ORIGIN;

    Collider2D COLL;

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        // Every target and the return point are offsets from this spawn position, taken once.
        ORIGIN = transform.position;
        COLL = GetComponent<Collider2D>();
        // The collider is on only from the start of the lunge until SLEEP.
        COLL.enabled = false;
    }

    private void FixedUpdate()
    {
        switch(STATUS)
        {
            case STATE.HOLDING:     if(FRAMES <= 0) STATUS = STATE.RESET;
                                    else FRAMES--;
                                    break;
            // At TimeMulti 1 this covers the 48 units in 24 steps, then waits out the rest of the
            // 49-step count.
            case STATE.TELEGRAPH:   transform.position = Vector3.MoveTowards(transform.position, TARGET, GameMaster.GM.TimeMulti * 2);
                                    if(FRAMES <= 0)
                                    {
                                        // Any DIR other than UP, DOWN or LEFT goes right, as in
                                        // PUNCH.
                                        switch (DIR)
                                        {
                                            case MotherBrain.DIRECTION.UP:      TARGET = ORIGIN + (Vector3.up * 168);
                                                                                break;
                                            case MotherBrain.DIRECTION.DOWN:    TARGET = ORIGIN - (Vector3.up * 168);
                                                                                break;
                                            case MotherBrain.DIRECTION.LEFT:    TARGET = ORIGIN - (Vector3.right * 168);
                                                                                break;
                                            default:                            TARGET = ORIGIN + (Vector3.right * 168);
                                                                                break;
                                        }
                                        COLL.enabled = true;
                                        STATUS = STATE.PUNCHING;
                                    }
                                    else FRAMES--;
                                    break;
            case STATE.PUNCHING:    transform.position = Vector3.MoveTowards(transform.position, TARGET, GameMaster.GM.TimeMulti * 6);
                                    // MoveTowards lands exactly on TARGET once within range, so
                                    // this fires on the arrival step.
                                    if (transform.position == TARGET) CONTACT();
                                    break;
            case STATE.RESET:       transform.position = Vector3.MoveTowards(transform.position, ORIGIN, GameMaster.GM.TimeMulti * 4);
                                    if (transform.position == ORIGIN) SLEEP();
                                    break;
        }
    }

    /// <summary>
    /// Calling this mid-cycle restarts the countdown and target without moving the fist or changing
    /// the collider.
    /// </summary>
    public void PUNCH()
    {
        FRAMES = 48;
        STATUS = STATE.TELEGRAPH;
        switch (DIR)
        {
            case MotherBrain.DIRECTION.UP:      TARGET = ORIGIN + (Vector3.up * 48);
                                                break;
            case MotherBrain.DIRECTION.DOWN:    TARGET = ORIGIN - (Vector3.up * 48);
                                                break;
            case MotherBrain.DIRECTION.LEFT:    TARGET = ORIGIN - (Vector3.right * 48);
                                                break;
            default:                            TARGET = ORIGIN + (Vector3.right * 48);
                                                break;
        }
    }

    private void CONTACT()
    {
        // An upward punch skips the shake and SLAM but still holds before returning.
        if(DIR != MotherBrain.DIRECTION.UP)
        {
            GameMaster.GM.MainCamera.CameraShake(1, 1);
            ANIM.SetTrigger("SLAM");
        }
        FRAMES = 30;
        STATUS = STATE.HOLDING;
    }

    void SLEEP()
    {
        STATUS = STATE.IDLE;
        COLL.enabled = false;
        OWNER.COMPLETE();
    }
}
