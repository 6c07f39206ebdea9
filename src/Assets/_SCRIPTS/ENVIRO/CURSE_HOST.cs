/*
 * Hides a curse-linked object at scene start when arcade mode has that curse active. The REALITY,
 * RUST and FAMINE objects check their save slots (7, 4 and 2, the same slots CURSE_ALTAR writes)
 * and disable their GameObject if the slot is QUESTCOMPLETE. Every other curse, and every
 * non-arcade mode, leaves the object active.
 */
using UnityEngine;

public class CURSE_HOST : MonoBehaviour
{
    public enum CURSE
    {
        SKULL = 0,
        CROSS = 1,
        RUST = 2,
        FAMINE = 3,
        ROOTS = 4,
        REALITY = 5,
        GREED = 6,
        WIND = 7,
        TIME = 8
    }

    public CURSE ASSIGNED_CURSE;

    /// <summary>
    /// Runs once at load, so GameMaster.GM and its save must already exist. Switching a curse on
    /// later does not hide an object that is already active.
    /// </summary>
    private void Awake()
    {
        switch (ASSIGNED_CURSE)
        {
            case CURSE.REALITY:
                {
                    if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                    {
                        // Only the QUESTCOMPLETE value hides the object, so INACTIVE or any other
                        // state keeps it.
                        if (GameMaster.GM.Save.ARCADE.CURSES[7] == SaveSystem.Quest.QUESTCOMPLETE)
                        {
                            gameObject.SetActive(false);
                        }
                    }

                    break;
                }
            case CURSE.RUST:
                {
                    if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                    {
                        if (GameMaster.GM.Save.ARCADE.CURSES[4] == SaveSystem.Quest.QUESTCOMPLETE)
                        {
                            gameObject.SetActive(false);
                        }
                    }
                    break;
                }
            case CURSE.FAMINE:
                {
                    if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                    {
                        if (GameMaster.GM.Save.ARCADE.CURSES[2] == SaveSystem.Quest.QUESTCOMPLETE)
                        {
                            gameObject.SetActive(false);
                        }
                    }

                    break;
                }
            default: break;
        }
    }
}
