/*
 * Deactivates this object in Awake unless ACTIVE_MODE matches the current game mode: ADVENTURE
 * objects survive only outside arcade mode, ARCADE objects only in arcade mode.
 */
using UnityEngine;

public class ARCADE_OBJECT : MonoBehaviour
{
	public enum ON_FOR {ARCADE, ADVENTURE};
	public ON_FOR ACTIVE_MODE;

    void Awake()
    {
        if(GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            switch(ACTIVE_MODE)
			{
				case ON_FOR.ADVENTURE : gameObject.SetActive(false); break;default: break;
			}
        }
        else
        {
            switch(ACTIVE_MODE)
			{
				case ON_FOR.ADVENTURE : break;default: gameObject.SetActive(false); break;
			}
        }
    }
}
