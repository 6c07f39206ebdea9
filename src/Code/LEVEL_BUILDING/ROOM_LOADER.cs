/*
 * Activates its partner Room whenever LOAD_CHECK is called.
 */
using UnityEngine;

public class ROOM_LOADER : MonoBehaviour
{
    public Room PARTNER;

    public void LOAD_CHECK()
    {
        PARTNER.ActivateRoom();
    }
}
