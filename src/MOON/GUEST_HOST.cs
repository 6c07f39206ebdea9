/*
 * On Awake, hides every guest and the replacement, then picks what to show from the saved GUESTS
 * option and the deploy platform. If guests are off, or the platform is not PC_KEY, only the
 * replacement appears. On PC_KEY, a coin flip either shows the occupied door and one random guest,
 * or hides the door.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUEST_HOST : MonoBehaviour
{
    public List<GameObject> GUESTS;
    public GameObject OCCUPIED_DOOR;
    public GameObject REPLACEMENT;
    private void Awake()
    {
        foreach(GameObject GUEST in GUESTS)
        {
            GUEST.SetActive(false);
        }
        if (REPLACEMENT != null)
        {
            REPLACEMENT.SetActive(false);
        }
    switch (GameMaster.GM.Save.PlayerOptions.GUESTS)
        {
            case SaveSystem.TOGGLE.OFF:
                if (REPLACEMENT != null)
                {
                    REPLACEMENT.SetActive(true);
                }
                break;
            case SaveSystem.TOGGLE.ON:
                switch (GameMaster.GM.DEPLOY_PLATFORM)
                {
                    case GameMaster.PLATFORM.PC_KEY:
                        // Random.Range(0, 100) gives 0–99, so 50–99 is an even chance; an empty
                        // GUESTS list always takes the else branch.
                        if (Random.Range(0, 100) >= 50 && GUESTS.Count > 0)
                        {
                            if(OCCUPIED_DOOR != null)
                            {
                                OCCUPIED_DOOR.SetActive(true);
                            }
                            
                            // The integer Range excludes its upper bound, so the index always
                            // falls inside the list.
                            GUESTS[Random.Range(0, GUESTS.Count)].SetActive(true);
                        }
                        else
                        {
                            if (OCCUPIED_DOOR != null)
                            {
                                OCCUPIED_DOOR.SetActive(false);
                            }
                        }
                        break;
                    default:
                        if(REPLACEMENT != null)
                        {
                            REPLACEMENT.SetActive(true);
                        }
                        break;
                }
                break;
        }
    }
}
