/*
 * When enabled, shows child 0 and hides child 1 in arcade mode or when the game was paused from
 * the overworld, and does the reverse otherwise; the arcade check returns first, so it takes
 * precedence.
 */
using UnityEngine;

public class UI_EXIT : MonoBehaviour
{
    private void OnEnable()
    {
        if(GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            return;
        }

        if(GameMaster.GM.PAUSED_STATE == GameMaster.STATE.OVERWORLD)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
