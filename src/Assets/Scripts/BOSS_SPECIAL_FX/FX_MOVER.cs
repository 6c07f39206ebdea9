/*
 * Steps the effect one unit along x every third physics tick, in a direction set from the player's
 * facing on enable.
 */
using UnityEngine;

public class FX_MOVER : MonoBehaviour
{
    MotherBrain.DIRECTION DIR;
    int FRAMEDEL;
    private void OnEnable()
    {
        if(GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
        {
        DIR = GameMaster.GM.PC.FACING;
        }

        
    }

    private void FixedUpdate()
    {
        // Zero at start, so the first tick moves; resetting to 2 leaves two idle ticks before the
        // next move.
        if (FRAMEDEL <= 0)
        {
            FRAMEDEL = 2;
            if (DIR == MotherBrain.DIRECTION.LEFT) { transform.position += Vector3.right; }
            else
                transform.position -= Vector3.right;
        }
        else
            --FRAMEDEL;

    }
}
