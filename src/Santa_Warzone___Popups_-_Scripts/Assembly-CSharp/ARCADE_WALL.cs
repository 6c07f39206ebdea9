/*
 * Turns off this object's 2D collider in Awake whenever the game is not in arcade mode.
 */
using UnityEngine;

public class ARCADE_WALL : MonoBehaviour
{
    void Awake()
    {
        if(GameMaster.GM.GMODE != GameMaster.GAME_MODE.ARCADE)
            GetComponent<Collider2D>().enabled = false;
    }
}
