/*
 * Stores ID in PUBLIC_NUM before asking for delete confirmation.
 */
using UnityEngine;

public class DeleteButton : MonoBehaviour {
    public int ID;
    public void Delete() {
        GameMaster.GM.PUBLIC_NUM = ID;
        GameMaster.GM.Ask(GameMaster.SystemConfirmation.Delete);
    }
}
