/*
 * Collects seven warp directions from WARP_ZONE and hides TOP when they match LEFT, UP, RIGHT,
 * RIGHT, UP, LEFT, LEFT; a wrong seventh input clears everything and starts over.
 */
using UnityEngine;

public class WARP_KING : MonoBehaviour
{
    public MotherBrain.DIRECTION[] INPUTS = new MotherBrain.DIRECTION[7];
    int SLOT;
    public GameObject TOP;

    public void APPLY_CODE(MotherBrain.DIRECTION DONK)
    {
        INPUTS[SLOT] = DONK;
        // SLOT stops at 6, so after a match each further input overwrites only the last entry and
        // is checked again.
        if (SLOT >= 6)
        {
            if (CODE_CHECK())
            {
                TOP.SetActive(false);
            }
            else
            {
                // Partial matches are not kept; the next input starts again at slot 0.
                SLOT = 0;
                INPUTS[0] = MotherBrain.DIRECTION.NULL;
                INPUTS[1] = MotherBrain.DIRECTION.NULL;
                INPUTS[2] = MotherBrain.DIRECTION.NULL;
                INPUTS[3] = MotherBrain.DIRECTION.NULL;
                INPUTS[4] = MotherBrain.DIRECTION.NULL;
                INPUTS[5] = MotherBrain.DIRECTION.NULL;
                INPUTS[6] = MotherBrain.DIRECTION.NULL;
            }
        }
        else SLOT++;
    }
    private bool CODE_CHECK()
    {
        if (INPUTS[0] != MotherBrain.DIRECTION.LEFT) return false;
        if (INPUTS[1] != MotherBrain.DIRECTION.UP) return false;
        if (INPUTS[2] != MotherBrain.DIRECTION.RIGHT) return false;
        if (INPUTS[3] != MotherBrain.DIRECTION.RIGHT) return false;
        if (INPUTS[4] != MotherBrain.DIRECTION.UP) return false;
        if (INPUTS[5] != MotherBrain.DIRECTION.LEFT) return false;
        if (INPUTS[6] != MotherBrain.DIRECTION.LEFT) return false;
        return (true);
    }
}
