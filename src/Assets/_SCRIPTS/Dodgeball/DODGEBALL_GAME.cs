/*
 * Tracks the enemy team in a dodgeball match. Each time a player reports a knockout, it checks
 * whether every player on ENEMY_TEAM is DEAD. When they all are, it records the result through
 * GameMaster and deactivates its own object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DODGEBALL_GAME : MonoBehaviour
{
    public List<DODGEBALL_PLAYER> ENEMY_TEAM;
    private bool ENDING;

    public void PLAYER_DIED()
    {
        print("BONK");
        if (COMPLETE_CHECK())
        {
            print("GAME OVER");
            END_GAME();
        }
    }

    private void END_GAME()
    {
        // Only the first win while quest slot 25 is at STAGE1 moves that quest to STAGE2 and
        // reports true; any later win reports false.
        if(GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE1)
        {
            GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE2;
            GameMaster.GM.DODGEBALL_COMPLETE(true);
        }
        else
        {
            GameMaster.GM.DODGEBALL_COMPLETE(false);
        }
        gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Returns true only if no player has a status other than DEAD, so an empty ENEMY_TEAM also
    /// counts as complete.
    /// </summary>
    private bool COMPLETE_CHECK()
    {
        ENDING = true;
        foreach (DODGEBALL_PLAYER T in ENEMY_TEAM)
        {
            if (T.STATUS != DODGEBALL_PLAYER.PLAYER_STATE.DEAD)
            {
                ENDING = false;
            }
        }
        return ENDING;
    }
}
