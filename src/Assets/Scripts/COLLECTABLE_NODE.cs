/*
 * Sets an Animator's COLLECTED trigger when save data shows the item picked by COLL and ID as
 * obtained. The caller must invoke CHECK, which fetches the Animator itself.
 */
using UnityEngine;

public class COLLECTABLE_NODE : MonoBehaviour {
    public enum COLLECTABLE {
        SWORD,
        BOOK,
        FRAGMENT,
        SOUL,
        PERSON
    }
    public COLLECTABLE COLL;
    public int ID; //corresponding collectable to the collectable type in collectables array
    private Animator ANIM;
    public void CHECK() { //check against the save data to determine if the collectable is already gotten
        ANIM = GetComponent<Animator>();
        switch (COLL) {
            default:
                break;
            case COLLECTABLE.SWORD:
                // The != 0 test skips the enum's zero value before the equality test; the SWORD,
                // BOOK, FRAGMENT and SOUL cases all follow this pattern.
                if (GameMaster.GM.Save.Data.SWORDS[ID] != 0) {
                    if (GameMaster.GM.Save.Data.SWORDS[ID] == SaveSystem.COLLECTABLE.COLLECTED) {
                        ANIM.SetTrigger("COLLECTED");
                    }
                }
                break;
            case COLLECTABLE.BOOK:
                if (GameMaster.GM.Save.Data.BOOKS[ID] != 0) {
                    if (GameMaster.GM.Save.Data.BOOKS[ID] == SaveSystem.COLLECTABLE.COLLECTED) {
                        ANIM.SetTrigger("COLLECTED");
                    }
                }
                break;
            case COLLECTABLE.FRAGMENT:
                if (GameMaster.GM.Save.Data.PORTAL_FRAGMENTS[ID] != 0) {
                    if (GameMaster.GM.Save.Data.PORTAL_FRAGMENTS[ID] == SaveSystem.COLLECTABLE.COLLECTED) {
                        ANIM.SetTrigger("COLLECTED");
                    }
                }
                break;
            case COLLECTABLE.SOUL:
                if (GameMaster.GM.Save.Data.SOULS[ID] != 0) {
                    if (GameMaster.GM.Save.Data.SOULS[ID] == SaveSystem.COLLECTABLE.COLLECTED) {
                        ANIM.SetTrigger("COLLECTED");
                    }
                }
                break;
            case COLLECTABLE.PERSON:
                // PERSON counts as collected for any quest state except LOCKED.
                if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.LOCKED) {
                    ANIM.SetTrigger("COLLECTED");
                }
                break;
        }
    }
}
