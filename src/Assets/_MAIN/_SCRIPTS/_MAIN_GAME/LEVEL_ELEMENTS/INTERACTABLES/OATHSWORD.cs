using UnityEngine;

// Int.OATHSWORD: "Fires up the bonus to begin the subchapter".
// Touching it ignites Oathbind's revival (GameMaster.OATHBIND_IGNITE), the same way the GRAND_BLADE
// does from Interactable.Reply: the parent holds the revived Oathbind (child 0) and the blade (child 1).
public class OATHSWORD : MonoBehaviour
{
    public void TOUCH()
    {
        // Only while Oathbind's quest (41) has not begun, as the GRAND_BLADE is only there then
        // (Interactable.Awake); the revival sets it to STAGE0.
        if (GameMaster.GM.Save.Data.Quests[41] == SaveSystem.Quest.INACTIVE)
        {
            GameMaster.GM.OATHBIND_IGNITE(transform.parent);
        }
    }
}
