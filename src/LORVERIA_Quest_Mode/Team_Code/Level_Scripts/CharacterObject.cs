/*
 * Deactivates its GameObject on Awake unless the active player character is FOR_WHO.
 */
using UnityEngine;

public class CHARATER_OBJECT : MonoBehaviour
{
    public PlayerCharacter.CHARACTER FOR_WHO;
    private void Awake()
    {
        if(GameMaster.GM.PC.ACTIVE_CHARACTER != FOR_WHO)
        {
            gameObject.SetActive(false);
        }
    }

}
