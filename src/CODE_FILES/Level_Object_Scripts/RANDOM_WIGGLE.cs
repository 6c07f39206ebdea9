/*
 * Nudges the object one unit every FRAME_DELAY fixed ticks around the position recorded in Awake,
 * picking the vertical or horizontal axis with an even random chance.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using System;

public class RANDOM_WIGGLE : MonoBehaviour
{

    private bool POSITIVE = true;
    private int FRAMES;
    public int FRAME_DELAY;
    private int DICE;
    private Vector3 HOME;

    void Awake()
    {
        HOME = transform.position;
    }

    void FixedUpdate()
    {

        FRAMES -= 1;
        if(FRAMES <= 0)
        {
            FRAMES = FRAME_DELAY;

            DICE = UnityEngine.Random.Range(0,100);

            // Range(0,100) gives 0 to 99, so each axis has a 50% chance. Each axis moves toward
            // HOME when above it and away when not, so y stays at HOME.y or HOME.y + 1 and x at
            // HOME.x or HOME.x + 1.
            if(DICE >= 50)
            {

                if(transform.position.y > HOME.y)
                {

                    transform.position = transform.position - Vector3.up;

                }else
                {

                    transform.position = transform.position + Vector3.up;

                }

            }else
            {

                if(transform.position.x > HOME.x)
                {

                    transform.position = transform.position - Vector3.right;

                }else
                {

                    transform.position = transform.position + Vector3.right;

                }

            }

        }

    }

}
