/*
 * A collectable rose tied to one of three per-level slots in the save data. On Awake it looks up
 * the current level's entry for its slot and sets the animator's PRE-COLLECTED flag, so a rose
 * that was already collected can look different. COLLECT marks the slot collected, grants
 * achievement 10 if it is not yet completed, adds 1500 points in arcade mode and refreshes the
 * rose UI.
 */
using UnityEngine;

public class ROSE : MonoBehaviour
{
    public enum LEVEL_SLOT
    {
        FIRST,
        SECOND,
        THIRD
    }
    public LEVEL_SLOT SLOT;

    private Animator ANIM;

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        // Each slot reads its own field of LEVELS, indexed by the current level ID, and the bool
        // is set both to true and to false as needed.
        switch (SLOT)
        {
            case LEVEL_SLOT.FIRST:
                if (GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID].FIRSTROSE == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    ANIM.SetBool("PRE-COLLECTED", true);
                }
                else
                {
                    ANIM.SetBool("PRE-COLLECTED", false);
                }
                break;
            case LEVEL_SLOT.SECOND:
                if (GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID].SECONDROSE == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    ANIM.SetBool("PRE-COLLECTED", true);
                }
                else
                {
                    ANIM.SetBool("PRE-COLLECTED", false);
                }
                break;
            case LEVEL_SLOT.THIRD:
                if (GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID].THIRDROSE == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    ANIM.SetBool("PRE-COLLECTED", true);
                }
                else
                {
                    ANIM.SetBool("PRE-COLLECTED", false);
                }
                break;
        }
    }

    public void COLLECT()
    {
        GameMaster.GM.PC.Play_PRIO_SFX(24);
        // The collider is turned off first so that contacts through it cannot start another
        // collection while the animation plays.
        GetComponent<Collider2D>().enabled = false;
        switch (SLOT)
        {
            case LEVEL_SLOT.FIRST:
                GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID].FIRSTROSE = SaveSystem.COLLECTABLE.COLLECTED;
                break;
            case LEVEL_SLOT.SECOND:
                GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID].SECONDROSE = SaveSystem.COLLECTABLE.COLLECTED;
                break;
            case LEVEL_SLOT.THIRD:
                GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID].THIRDROSE = SaveSystem.COLLECTABLE.COLLECTED;
                break;
        }
        // Achievement 10 is granted only while its save entry is not yet COMPLETED.
        if(GameMaster.GM.Save.OverallData.ACHIEVEMENTS[10] != SaveSystem.ACHIEVEMENT.COMPLETED) GameMaster.GM.GrantAchievement(10);
        if(GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            GameMaster.GM.Save.ADDPOINTS(1500);
        }
        ANIM.SetTrigger("COLLECT");
        GameMaster.GM.UI.UpdateRose();
    }
}
