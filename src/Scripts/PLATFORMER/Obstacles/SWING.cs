/*
 * A swinging body that rotates between -SWING_TARGET and SWING_TARGET degrees and holds for
 * HANG_TIME ticks at each end. While it swings, its speed grows toward the centre and drops past
 * it, and the uprights are kept at zero rotation. A held rider is sent the current angle on each
 * tick.
 */
using System.Collections.Generic;
using UnityEngine;
public class SWING : MonoBehaviour
{
    public enum SWING_TYPE
    {
        NORM, HANGER, HELD_HANGER, IDK
    }
    public List<Transform> UPRIGHTS;
    public enum STATE
    {
        LEFT_SWING, RIGHT_SWING, LEFT_HANG, RIGHT_HANG
    }
    public int SWING_TARGET;
    public int HANG_TIME;
    private int HANG; private float ANGLE;
    public STATE STATUS;
    public float SWING_SPEED =1;
    public SWING_TYPE SWINGING;
    public void ATTACH_PLAYER(bool ATTACH)
    {
        // Detaching always sets HANGER, whatever the type was before.
        if(ATTACH) { SWINGING = SWING_TYPE.HELD_HANGER; }
        else { SWINGING = SWING_TYPE.HANGER; }
    }
    void SPEED()
    {
        switch(STATUS)
        {
            case STATE.LEFT_SWING:
                // Speed rises while heading toward zero and falls after crossing it. The clamp
                // keeps it between 1 and 5, so the swing always moves at least one degree per
                // tick.
                if(ANGLE <= 0) { SWING_SPEED -= 0.05f; }
                else { SWING_SPEED += 0.05f; }
                break;
            case STATE.RIGHT_SWING:
                if(ANGLE >= 0) { SWING_SPEED -= 0.05f; }
                else { SWING_SPEED += 0.05f; }
                break;
        }
        SWING_SPEED = Mathf.Clamp(SWING_SPEED, 1, 5);
    }

    void LateUpdate()
    {
        switch(STATUS)
        {
            // Uprights are reset again after the frame's updates during swings. While hanging, the
            // body does not turn, so they need no reset.
            case STATE.LEFT_SWING:foreach(Transform Up in UPRIGHTS) { Up.rotation = Quaternion.Euler(Vector3.zero); }; break;
            case STATE.RIGHT_SWING:foreach(Transform Up in UPRIGHTS) { Up.rotation = Quaternion.Euler(Vector3.zero); }; break;
        }
    }

    void FixedUpdate()
    {
        switch (STATUS)
        {
            case STATE.LEFT_SWING:
                if(SWINGING==SWING_TYPE.HELD_HANGER)
                { GameMaster.GM.PC.SWING_ANGLE(Mathf.RoundToInt(ANGLE), SWING_TARGET, MotherBrain.DIRECTION.LEFT); }
                SPEED();
                ANGLE -= Mathf.RoundToInt(SWING_SPEED); 
                transform.rotation = Quaternion.Euler(new Vector3(0,0,ANGLE));
                if(ANGLE<=-SWING_TARGET) { HANG = 0;STATUS = STATE.LEFT_HANG; }
                foreach (Transform Up in UPRIGHTS)
                {
                    Up.rotation = Quaternion.Euler(Vector3.zero);
                }
                break;
            case STATE.RIGHT_SWING:
                if(SWINGING==SWING_TYPE.HELD_HANGER)
                { GameMaster.GM.PC.SWING_ANGLE(Mathf.RoundToInt(ANGLE), SWING_TARGET, MotherBrain.DIRECTION.RIGHT); }
                SPEED();
                // From a left hang at -30 with a target of 30, the first step is 1 degree, because
                // the zeroed speed is clamped back up to 1.
                ANGLE += Mathf.RoundToInt(SWING_SPEED); 
                transform.rotation = Quaternion.Euler(new Vector3(0,0,ANGLE));
                if(ANGLE>=SWING_TARGET) { HANG = 0; STATUS = STATE.RIGHT_HANG; }
                foreach (Transform Up in UPRIGHTS)
                {
                    Up.rotation = Quaternion.Euler(Vector3.zero);
                }
                break;
            default:
                HANG++;
                if(HANG>=HANG_TIME)
                {
                    // Zero works like 1 here, since SPEED clamps it before the next step.
                    SWING_SPEED = 0;
                    switch (STATUS)
                    {
                        case STATE.LEFT_HANG: STATUS = STATE.RIGHT_SWING; return;
                        case STATE.RIGHT_HANG: STATUS = STATE.LEFT_SWING; return;
                    }
                }
                break;
        }
    }
}
