/*
 * Sends an object off in one random direction at a slightly randomized speed, slowing it by DRAG
 * on every physics tick until it stops. Awake rolls the speeds and the direction once. FixedUpdate
 * then steps the local position by whole units until both speeds reach zero.
 */
using UnityEngine;

public class SPAWN_BURST : MonoBehaviour
{
    public float XSPEED;
    public float YSPEED;
    public float DRAG;
    public float VARIANCE;
    private STATE STATUS;
    private MotherBrain.DIRECTION D;
    private int DICE;
    private enum STATE
    {
        IDLE, MOVING
    }
    void Awake()
    {
        // Each speed shifts by a random amount within plus or minus VARIANCE, so bursts from the
        // same prefab spread unevenly.
        YSPEED += Random.Range(-VARIANCE, VARIANCE); XSPEED += Random.Range(-VARIANCE, VARIANCE);
        DICE = Random.Range(0, 200);
        D = MotherBrain.MB.PULL_RANDOM_DIR();
        STATUS = STATE.MOVING;
    }
    void FixedUpdate()
    {
        if (STATUS == STATE.MOVING)
        {
            // Drag is applied before moving, and the speeds are kept between 0 and 6. With XSPEED
            // 5 and DRAG 1, a rightward burst moves 4, 3, 2, 1 and then 0 units, 10 in total.
            YSPEED = Mathf.Clamp(YSPEED - DRAG, 0, 6); XSPEED = Mathf.Clamp(XSPEED - DRAG, 0, 6);
            switch (D)
            {
                case MotherBrain.DIRECTION.LEFT: transform.localPosition += Vector3.right * Mathf.RoundToInt(-XSPEED); break;
                case MotherBrain.DIRECTION.UP: transform.localPosition += Vector3.up * Mathf.RoundToInt(YSPEED); break;
                case MotherBrain.DIRECTION.RIGHT: transform.localPosition += Vector3.right * Mathf.RoundToInt(XSPEED); break;
                case MotherBrain.DIRECTION.DOWN: transform.localPosition += Vector3.up * Mathf.RoundToInt(-YSPEED); break;
                case MotherBrain.DIRECTION.DOWNRIGHT: transform.localPosition += Vector3.up * Mathf.RoundToInt(-YSPEED) + (Vector3.right * Mathf.RoundToInt(XSPEED)); break;
                case MotherBrain.DIRECTION.DOWNLEFT: transform.localPosition += Vector3.up * Mathf.RoundToInt(-YSPEED) + (Vector3.right * Mathf.RoundToInt(-XSPEED)); break;
                case MotherBrain.DIRECTION.UPLEFT: transform.localPosition += Vector3.up * Mathf.RoundToInt(YSPEED) + (Vector3.right * Mathf.RoundToInt(-XSPEED)); break;
                case MotherBrain.DIRECTION.UPRIGHT: transform.localPosition += Vector3.up * Mathf.RoundToInt(YSPEED) + (Vector3.right * Mathf.RoundToInt(XSPEED)); break;
                // Any other direction moves up and right.
                default: transform.localPosition += Vector3.up * Mathf.RoundToInt(YSPEED) + (Vector3.right * Mathf.RoundToInt(XSPEED)); break;
            }
            if (YSPEED <= 0 && XSPEED <= 0) { STATUS = STATE.IDLE; }
        }
    }
}
