/*
 * DEFEATED opens every listed flip cube, and ROCK_DEFEATED calls ENTER_DOOR on the partner's
 * LEVEL_DOOR.
 */
using System.Collections.Generic;
using UnityEngine;

public class HARD_MODE : MonoBehaviour
{
    public List<FLIP_CUBE> LB;
    public GameObject PARTNER;
    public void DEFEATED()
    {
        foreach (FLIP_CUBE BLOCK in LB)
        {
            BLOCK.AUTO_OPEN();
        }
    }
    public void ROCK_DEFEATED()
    {
        PARTNER.GetComponent<LEVEL_DOOR>().ENTER_DOOR();
    }
}
