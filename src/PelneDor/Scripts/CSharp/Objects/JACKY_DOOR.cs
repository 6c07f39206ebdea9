/*
 * Enables the door's collider only off the DEMO platform and when ACHIEVEMENTS[4] is COMPLETED; in
 * that one case the sprite is cleared instead.
 */
using UnityEngine;

public class JACKY_DOOR : MonoBehaviour
{
    private void Awake()
    {
        if(GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            this.GetComponent<Collider2D>().enabled = false;
        }
        else
        {
            if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[4] == SaveSystem.ACHIEVEMENT.COMPLETED)
            {
                this.GetComponent<SpriteRenderer>().sprite = null;
            }
            else
            {
                this.GetComponent<Collider2D>().enabled = false;
            }
        }
    }
}
