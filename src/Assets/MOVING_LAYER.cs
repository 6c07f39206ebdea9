/*
 * Moves this object back and forth between two end points placed DIST units either side of where
 * it starts, one SPEED-sized step every FRAME_DEL physics ticks. When it reaches an end it shakes
 * the main camera and sits in a hold state for HIT_DEL seconds, counted as 60 ticks per second.
 * Then it heads for the other end. DEST defaults to A, and HELD_FRAMES starts at 0, so the first
 * move happens on the first tick.
 */
using UnityEngine;

public class MOVING_LAYER : MonoBehaviour
{
    public enum DIRECTION
    {
        HORIZONTAL,
        VERTICAL
    }

    public enum DESTINATION
    {
        A,
        B,
        A_HOLD,
        B_HOLD
    }

    /// <summary>
    /// DIST is half the travel span, FRAME_DEL is the tick gap between steps, and SPEED is units
    /// per step with no time scaling.
    /// </summary>
    public int DIST, FRAME_DEL, SPEED;
    public DIRECTION MOVEMENT;
    public DESTINATION DEST;
    public float HIT_DEL;

    /// <summary>
    /// Fixed once in Awake, so moving the object later does not shift the end points.
    /// </summary>
    Vector3 POSA, POSB;

    /// <summary>
    /// Countdown shared by every state: ticks until the next step while moving, or hold ticks left
    /// at an end.
    /// </summary>
    int HELD_FRAMES;

    void Awake()
    {
        // Example: starting at x=10 with DIST 32 horizontal gives POSA x=42 and POSB x=-22.
        switch (MOVEMENT)
        {
            case DIRECTION.HORIZONTAL:
                POSA = transform.position + Vector3.right * DIST;
                POSB = transform.position - Vector3.right * DIST;
                break;
            case DIRECTION.VERTICAL:
                POSA = transform.position + Vector3.up * DIST;
                POSB = transform.position - Vector3.up * DIST;
                break;
        }
    }

    void FixedUpdate()
    {
        switch (DEST)
        {
            case DESTINATION.A:
                // Decrement before testing. With FRAME_DEL 2 the counter runs -1 (move, reset to
                // 2), 1, 0 (move), so the object steps every second tick; 0 or 1 steps every tick.
                HELD_FRAMES--;
                if (HELD_FRAMES <= 0)
                {
                    HELD_FRAMES = FRAME_DEL;
                    // MoveTowards never overshoots, so the position lands exactly on POSA and the
                    // equality test below can succeed.
                    transform.position = Vector3.MoveTowards(transform.position, POSA, SPEED);
                    if (transform.position == POSA)
                    {
                        GameMaster.GM.MainCamera.CameraShake(1f, 2f);
                        // Example: HIT_DEL 0.5 becomes 30 hold ticks.
                        HELD_FRAMES = Mathf.RoundToInt(HIT_DEL * 60);
                        DEST = DESTINATION.A_HOLD;
                    }
                }
                break;
            case DESTINATION.B:
                HELD_FRAMES--;
                if (HELD_FRAMES <= 0)
                {
                    HELD_FRAMES = FRAME_DEL;
                    transform.position = Vector3.MoveTowards(transform.position, POSB, SPEED);
                    if (transform.position == POSB)
                    {
                        GameMaster.GM.MainCamera.CameraShake(1f, 2f);
                        HELD_FRAMES = Mathf.RoundToInt(HIT_DEL * 60);
                        DEST = DESTINATION.B_HOLD;
                    }
                }
                break;
            case DESTINATION.A_HOLD:
                HELD_FRAMES--;
                if (HELD_FRAMES <= 0)
                {
                    // Reloads the step delay, so the first step toward B waits FRAME_DEL ticks
                    // like any other.
                    HELD_FRAMES = FRAME_DEL;
                    DEST = DESTINATION.B;
                }
                break;
            case DESTINATION.B_HOLD:
                HELD_FRAMES--;
                if (HELD_FRAMES <= 0)
                {
                    HELD_FRAMES = FRAME_DEL;
                    DEST = DESTINATION.A;
                }
                break;
        }
    }
}
