/*
 * Passes hook events to the parent's component by TYPE: a SWING hook attaches the player on
 * contact and detaches on CD_FIRE, a BUNGEE hook reports a grab, and other types do nothing.
 */
using UnityEngine;

public class HANG_HOOK : MonoBehaviour
{
    public enum HOOK_TYPE { BASE, SWING, BUNGEE, PULLEY, CHAIN_PULL, CONVEYOR, FRAGILE}
    public HOOK_TYPE TYPE;

    public void CONTACT()
    {
        
        switch (TYPE)
        {
            case HOOK_TYPE.SWING:
                transform.parent.GetComponent<SWING>().ATTACH_PLAYER(true);
                break;
            case HOOK_TYPE.BUNGEE:
                transform.parent.GetComponent<SLING>().PLAYER_GRAB();
                break;
        }
    }
    public void CD_FIRE()
    {
        if(TYPE == HOOK_TYPE.SWING)
        {
            transform.parent.GetComponent<SWING>().ATTACH_PLAYER(false);
        }
    }
}
