/*
 * Moves the object one unit up or down once every FRAME_DELAY fixed ticks, reversing direction
 * after each run of steps.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class RANDOM_BOB : MonoBehaviour
{

    private bool POSITIVE = true;
    private int FRAMES;
    public int FRAME_DELAY;
    private int TO_MOVE;
    public int MAX_MOVE;

    void FixedUpdate()
    {

        FRAMES -= 1;
        if(FRAMES <= 0)
        {
            // Both counters start at 0. The first step goes up one unit, and runs of MAX_MOVE
            // steps down and up follow, so MAX_MOVE = 4 swings the object between +1 and -3.
            FRAMES = FRAME_DELAY;
            TO_MOVE -= 1;

            if(POSITIVE)
            {
                transform.position = transform.position + Vector3.up;
            }else
            {
                transform.position = transform.position - Vector3.up;
            }

            if(TO_MOVE <= 0)
            {

                NEW_MOVE();

            }

        }

    }

    private void NEW_MOVE()
    {
        FRAMES = FRAME_DELAY;
        POSITIVE = !POSITIVE;
        TO_MOVE = MAX_MOVE;
    }

}
