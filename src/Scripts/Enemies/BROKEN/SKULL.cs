/*
 * Moves a hazard-carrying object back and forth along one axis in 16-unit legs, reversing when
 * MoveCheck refuses the way ahead. FixedUpdate steps STATE: MOVING advances Speed units after
 * waiting FrameDelay frames, STUNNED and RECOVERING count down after STUN hides the hazard child,
 * and IDLE does nothing. FrameDelay serves both as the step delay and as the stun countdown.
 * VaultHit hurts the player only while the skull is IDLE.
 */
using UnityEngine;

public class SKULL : MonoBehaviour
{
    public MotherBrain.DIRECTION DIR;           //Active facing direction of this object.
    private enum STATUS
    {
        IDLE,
        MOVING,
        STUNNED,
        RECOVERING
    }
    /// <summary>
    /// Starts at IDLE, the first enum value, since Awake does not set it.
    /// </summary>
    private STATUS STATE;

    private UnityEngine.Animator ANIM;           //Self animator.
    private int Turns;
    private int ToMove;     //Set to the speed of the object while moving, then walked off until 0.
    public int FrameDelay;    //Frames to wait before moving.
    private int DelayedFrames;   //How many frames it's currently waited.
    public int Speed;
    private GameObject HAZ;

    // Start is called before the first frame update
    void Awake()
    {
        ANIM = GetComponent<Animator>();
        // The first child is the hazard, hidden by STUN and shown again at the end of RECOVERING.
        HAZ = transform.GetChild(0).gameObject;
        ANIM.SetTrigger("STATIC");
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        switch (STATE)
        {
            case (STATUS.IDLE):
                break;
            case (STATUS.MOVING):
                if (ToMove > 0)
                {
                    // DelayedFrames counts up to FrameDelay, so with FrameDelay 2 a step comes
                    // every third frame. Example: Speed 4 moves 4 units four times and ends the
                    // leg at 16; Speed 5 also ends after four steps, at 20 units, as ToMove goes
                    // 11, 6, 1, -4.
                    if (DelayedFrames >= FrameDelay)
                    {
                        DelayedFrames = 0;
                        switch (DIR)
                        {
                            case (MotherBrain.DIRECTION.LEFT):
                                transform.position -= Vector3.right * Speed;
                                break;
                            case (MotherBrain.DIRECTION.RIGHT):
                                transform.position += Vector3.right * Speed;
                                break;
                            case (MotherBrain.DIRECTION.UP):
                                transform.position += Vector3.up * Speed;
                                break;
                            case (MotherBrain.DIRECTION.DOWN):
                                transform.position -= Vector3.up * Speed;
                                break;
                            default:
                                break;
                        }
                        ToMove -= Speed;
                        if (ToMove <= 0)
                        {
                            STATE = STATUS.IDLE;
                            // IDLE is set first and MovePrep at once sets MOVING again, onward or
                            // reversed, so there is no idle frame between legs.
                            MovePrep();
                        }
                    }
                    else
                        DelayedFrames++;
                }
                break;
            case (STATUS.STUNNED):
                if (FrameDelay <= 0)
                {
                    // STUN leaves FrameDelay counting down from 100, and after RECOVERING it is
                    // left at 0, so any later MOVING leg steps every frame.
                    FrameDelay = 16;
                    ANIM.SetTrigger("RECOVER");
                    STATE = STATUS.RECOVERING;
                }
                else
                    FrameDelay--;
                break;
            case (STATUS.RECOVERING):
                if (FrameDelay <= 0)
                {
                    HAZ.SetActive(true);
                    STATE = STATUS.IDLE;
                }
                else
                    FrameDelay--;
                break;
        }
    }

    void MovePrep()     //Test move speed in all directions to determine movement reaction.  For 2DBOX mainly.
    {
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
        {
            ToMove = 16;
            STATE = STATUS.MOVING;
        }
        else  //Cant move that direction.  Turn around. :(
        {
            TurnAround();
        }
    }

    void TurnAround()   //Turns around and delays it a bit before moving again this direction.
    {
        // Reverses only the four straight directions; any other DIR stays as it is.
        switch (DIR)
        {
            case (MotherBrain.DIRECTION.LEFT):
                DIR = MotherBrain.DIRECTION.RIGHT;
                break;
            case (MotherBrain.DIRECTION.RIGHT):
                DIR = MotherBrain.DIRECTION.LEFT;
                break;
            case (MotherBrain.DIRECTION.UP):
                DIR = MotherBrain.DIRECTION.DOWN;
                break;
            case (MotherBrain.DIRECTION.DOWN):
                DIR = MotherBrain.DIRECTION.UP;
                break;
        }
        ToMove = 16;
        STATE = STATUS.MOVING;
    }

    public void STUN()
    {
        HAZ.SetActive(false);
        FrameDelay = 100;
        STATE = STATUS.STUNNED;
        ANIM.SetTrigger("STUN");
    }

    public void VaultHit()
    {

        // While IDLE the player's immunity is removed before the 1 damage; in any other state the
        // vault only plays BONK.
        if (STATE == STATUS.IDLE)
        {
            GameMaster.GM.PC.STEAL_IMMUNITY();
            GameMaster.GM.PC.TakeDMG(1, transform.transform.position);
        }
        else
            ANIM.SetTrigger("BONK");
    }
}
