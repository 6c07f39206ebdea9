/*
 * Handles one book collectable, indexed by ID into the save's BOOKS array. Awake shows an
 * already-collected book and disables its collider. COLLECT saves it, plays a jingle, adds 7500
 * points in arcade mode and grants achievement 8 once.
 */
using UnityEngine;

public class LOST_BOOK : MonoBehaviour
{
    private Animator ANIM;
    public int ID;

    void Awake()
    {
        ANIM = GetComponent<Animator>();

        // Books that share an ID share one saved state.
        if (GameMaster.GM.Save.Data.BOOKS[ID] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            ANIM.SetTrigger("COLLECTED");
            GetComponent<Collider2D>().enabled = false;
        }
    }


    public void COLLECT()
    {
        GameMaster.GM.BGM.PlayJingle(44);
        GameMaster.GM.Save.Data.BOOKS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
        ANIM.SetTrigger("COLLECT");

        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        { GameMaster.GM.Save.ADDPOINTS(7500); }

        if(GameMaster.GM.Save.OverallData.ACHIEVEMENTS[8] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.GrantAchievement(8);
        }

    }
}
