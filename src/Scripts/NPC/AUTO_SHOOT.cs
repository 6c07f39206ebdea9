/*
 * Holds a projectile for FRAMES physics steps, then fires it once toward DIR and enables its
 * collider. The switch to LOCKED stops the countdown, so Fire runs a single time.
 */
using UnityEngine;

public class AUTO_SHOOT : MonoBehaviour
{
    public enum STATUS
    {
        SPAWNING,
        LOCKED
    }

    public int FRAMES;
    public STATUS STATE;
    public MotherBrain.DIRECTION DIR;

    private void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.SPAWNING:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    STATE = STATUS.LOCKED;
                    GetComponent<Projectile>().Fire(DIR);
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
        }
    }
}
