/*
 * Sets the troll's state from its scene location when it wakes. At SWAMP4 it disappears once save
 * level 19 or level 13 is complete and otherwise laughs. At ASTRAL3 it always points.
 */
using UnityEngine;

public class TEDRA_TROLL : MonoBehaviour
{
    public enum LOCATION
    {
        SWAMP4,ASTRAL3        
    };
    public LOCATION TROLL_LOCATION;

    private void Awake()
    {
        switch (TROLL_LOCATION)
        {
            case LOCATION.SWAMP4:
                // Level 19 is checked first, but either completion on its own hides the troll.
                if (GameMaster.GM.Save.Data.LEVELS[19].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
                {
                    gameObject.SetActive(false);
                }
                else if (GameMaster.GM.Save.Data.LEVELS[13].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<Animator>().SetTrigger("LAUGH");
                }
                break;
            case LOCATION.ASTRAL3:
                GetComponent<Animator>().SetTrigger("POINT");
                break;
            default:
                break;
        }
    }
}
