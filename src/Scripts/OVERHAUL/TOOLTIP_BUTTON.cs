/*
 * Drives one tooltip button. On enable it refreshes its child icon and clickability from the save
 * data or the player's pocket item. LAUNCH_TOOLTIP deselects the current UI button, stores this
 * button as the held one, opens the shared tooltip window and loads the entry for its type. Sprite
 * indices in ITEMS and entry indices in the tooltip database are separate tables, so one item can
 * use different numbers in each.
 */
using UnityEngine;

public class TOOLTIP_BUTTON : MonoBehaviour
{
    /// <summary>
    /// INGREDIENT and RECIPE use ID, POCKET_SLOT follows the player's current pocket item, and each
    /// of the other four opens one fixed tooltip.
    /// </summary>
    public enum TOOLTIP_TYPE
    {
        INGREDIENT,RECIPE,POCKET_SLOT,LOST_SOUL,ROSES,BLADES,BOOKS
    }
    public TOOLTIP_TYPE TYPE;
    /// <summary>
    /// For INGREDIENT and RECIPE this one number indexes the save COLLECTION and the tooltip
    /// database, and for RECIPE also the ITEMS sprites, so those lists must stay aligned. The other
    /// types ignore it.
    /// </summary>
    public int ID;
    private SpriteRenderer SR;
    
    /// <summary>
    /// Runs on every enable, so the icon reflects the save and pocket state at the moment the
    /// object becomes active.
    /// </summary>
    void OnEnable()
    {
        switch (TYPE)
        {
            case TOOLTIP_TYPE.INGREDIENT:
                if (GameMaster.GM.Save.Data.COLLECTION[ID] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    // An ingredient keeps its sprite and is only tinted: white shows it and clear
                    // hides it.
                    transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<UIButton>().DISABLE_BUTTON(false);
                }
                else
                {
                    transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.clear;
                    // Collected entries pass false to DISABLE_BUTTON and uncollected ones pass
                    // true, so the button state is rewritten on each enable.
                    GetComponent<UIButton>().DISABLE_BUTTON(true);
                }
                break;
            case TOOLTIP_TYPE.RECIPE:
                if (GameMaster.GM.Save.Data.COLLECTION[ID] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    // A recipe swaps the sprite itself, taking it from ITEMS at the same ID.
                    transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[ID];
                    GetComponent<UIButton>().DISABLE_BUTTON(false);
                }
                else
                {
                    // With a null sprite the slot is left empty, and the button is disabled in the
                    // same step.
                    transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
                    GetComponent<UIButton>().DISABLE_BUTTON(true);
                }
                break;
            case TOOLTIP_TYPE.POCKET_SLOT:
                // Maps the current pocket item to a fixed ITEMS index. A pocket value with no case
                // here keeps whatever sprite the icon already had.
                switch (GameMaster.GM.PC.POCKET)
                {
                        
                    case PlayerCharacter.POCKET_ITEM.NULL:
                        // An empty pocket clears the icon.
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
                        break;
                    case PlayerCharacter.POCKET_ITEM.SPARK_BANGLE:
                        // SPARK_BANGLE uses sprite 45 and SCYTHE_DROP uses 44, the highest indices
                        // here, so ITEMS must hold at least 46 sprites.
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[45];
                        break;
                    case PlayerCharacter.POCKET_ITEM.BANDAGE:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[31];
                        break;
                    case PlayerCharacter.POCKET_ITEM.SKULLED:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[34];
                        break;
                    case PlayerCharacter.POCKET_ITEM.ARCANE_KEY:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[33];
                        break;
                    case PlayerCharacter.POCKET_ITEM.FREE_SAMPLE:
                        // FREE_SAMPLE and FLOAT share sprite 5, and both mask states below share
                        // sprite 28.
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[5];
                        break;
                    case PlayerCharacter.POCKET_ITEM.FLOAT:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[5];
                        break;
                    case PlayerCharacter.POCKET_ITEM.FIREBALL:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[1];
                        break;
                    case PlayerCharacter.POCKET_ITEM.WINGS:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[3];
                        break;
                    case PlayerCharacter.POCKET_ITEM.INVULN:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[7];
                        break;
                    case PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[30];
                        break;
                    case PlayerCharacter.POCKET_ITEM.OATH_WRAP:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[26];
                        break;
                    case PlayerCharacter.POCKET_ITEM.GRAVE_MASK:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[28];
                        break;
                    case PlayerCharacter.POCKET_ITEM.DRAINED_GRAVE_MASK:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[28];
                        break;
                    case PlayerCharacter.POCKET_ITEM.MOURN_SUIT:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[23];
                        break;
                    case PlayerCharacter.POCKET_ITEM.HEARTH_BOOT:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[24];
                        break;
                    case PlayerCharacter.POCKET_ITEM.FORGE_ARMOR:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[25];
                        break;
                    case PlayerCharacter.POCKET_ITEM.LORE_BOOK:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[27];
                        break;
                    case PlayerCharacter.POCKET_ITEM.GAZE_RING:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[29];
                        break;
                    case PlayerCharacter.POCKET_ITEM.GOLDEN_BANDAGE:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[32];
                        break;
                    case PlayerCharacter.POCKET_ITEM.STOPWATCH:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[14];
                        break;
                    case PlayerCharacter.POCKET_ITEM.SCYTHE_DROP:
                        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[44];
                        break; 
                }
                // LOST_SOUL, ROSES, BLADES and BOOKS have no refresh here and fall to default,
                // leaving their icons as placed.
                break;
            default:
                break;
        }
    }

    public void LAUNCH_TOOLTIP()
    {
        // Expects a button to be selected already. It is deselected before LOAD_TOOLTIP moves
        // focus to the window's back button.
        GameMaster.GM.UI.SelectedButton.DeselectButton();
        // HELD_BUTTON records which button opened the tooltip, because LOAD_TOOLTIP replaces
        // SelectedButton with BACK_BUTTON.
        GameMaster.GM.UI.HELD_BUTTON = GetComponent<UIButton>();
        // The window is activated before LOAD_TOOLTIP is called, so it is already active when it
        // fills its title and text.
        GameMaster.GM.UI.TTW.gameObject.SetActive(true);
        switch (TYPE)
        {
            case TOOLTIP_TYPE.POCKET_SLOT:
                // The entry index per pocket item differs from the icon index in OnEnable. For
                // example, BANDAGE shows sprite 31 but loads entry 10, and SPARK_BANGLE shows 45
                // but loads 29. A pocket value with no case opens the window without loading an
                // entry.
                switch (GameMaster.GM.PC.POCKET)
                    {
                    case PlayerCharacter.POCKET_ITEM.SPARK_BANGLE:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(29);
                        break;
                    case PlayerCharacter.POCKET_ITEM.SCYTHE_DROP:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(28);
                        break;
                    case PlayerCharacter.POCKET_ITEM.NULL:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(26);
                        break;
                    case PlayerCharacter.POCKET_ITEM.BANDAGE:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(10);
                        break;
                    case PlayerCharacter.POCKET_ITEM.SKULLED:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(11);
                        break;
                    case PlayerCharacter.POCKET_ITEM.ARCANE_KEY:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(21);
                        break;
                    case PlayerCharacter.POCKET_ITEM.FREE_SAMPLE:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(5);
                        break;
                    case PlayerCharacter.POCKET_ITEM.FLOAT:
                        // FREE_SAMPLE and FLOAT load the same entry, and so do the two GRAVE_MASK
                        // states.
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(5);
                        break;
                    case PlayerCharacter.POCKET_ITEM.FIREBALL:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(1);
                        break;
                    case PlayerCharacter.POCKET_ITEM.WINGS:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(3);
                        break;
                    case PlayerCharacter.POCKET_ITEM.INVULN:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(7);
                        break;
                    case PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(14);
                        break;
                    case PlayerCharacter.POCKET_ITEM.OATH_WRAP:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(17);
                        break;
                    case PlayerCharacter.POCKET_ITEM.GRAVE_MASK:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(13);
                        break;
                    case PlayerCharacter.POCKET_ITEM.DRAINED_GRAVE_MASK:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(13);
                        break;
                    case PlayerCharacter.POCKET_ITEM.MOURN_SUIT:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(20);
                        break;
                    case PlayerCharacter.POCKET_ITEM.HEARTH_BOOT:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(19);
                        break;
                    case PlayerCharacter.POCKET_ITEM.FORGE_ARMOR:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(18);
                        break;
                    case PlayerCharacter.POCKET_ITEM.LORE_BOOK:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(16);
                        break;
                    case PlayerCharacter.POCKET_ITEM.GAZE_RING:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(15);
                        break;
                    case PlayerCharacter.POCKET_ITEM.GOLDEN_BANDAGE:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(12);
                        break;
                    case PlayerCharacter.POCKET_ITEM.STOPWATCH:
                        GameMaster.GM.UI.TTW.LOAD_TOOLTIP(27);
                        break;
                }
                break;
            case TOOLTIP_TYPE.ROSES:
                // The four fixed categories ignore ID and load entries 22 to 25: ROSES 22, BOOKS
                // 23, BLADES 24 and LOST_SOUL 25.
                GameMaster.GM.UI.TTW.LOAD_TOOLTIP(22);
                break;
            case TOOLTIP_TYPE.BLADES:
                GameMaster.GM.UI.TTW.LOAD_TOOLTIP(24);
                break;
            case TOOLTIP_TYPE.BOOKS:
                GameMaster.GM.UI.TTW.LOAD_TOOLTIP(23);
                break;
            case TOOLTIP_TYPE.LOST_SOUL:
                GameMaster.GM.UI.TTW.LOAD_TOOLTIP(25);
                break;
            case TOOLTIP_TYPE.RECIPE:
                // RECIPE and INGREDIENT load the entry whose index equals ID, the same index
                // OnEnable checked in the save collection.
                GameMaster.GM.UI.TTW.LOAD_TOOLTIP(ID);
                break;
            case TOOLTIP_TYPE.INGREDIENT:
                GameMaster.GM.UI.TTW.LOAD_TOOLTIP(ID);
                break;
        }
    }
}
