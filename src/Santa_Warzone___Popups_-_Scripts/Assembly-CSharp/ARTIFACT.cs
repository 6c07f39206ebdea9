/*
 * Runs a pedestal that hands out one pocket item. Awake sets STATUS once, from the platform, the
 * chosen character and save progress. DEMO builds lock it, PAX_DEMO builds open it, a BONNIE save
 * marks it BONNIED, and otherwise the item's own unlock flag decides. A locked or BONNIED artifact
 * has its sprite cleared; one unlocked by its save flag keeps the sprite and hides its first
 * child. EQUIP later reads STATUS to either equip the item on the player or show a one-line
 * message, so Awake must have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class ARTIFACT : MonoBehaviour
{
    /// <summary>
    /// Reused for every message EQUIP shows and cleared before each, so only one line is ever sent.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    public PlayerCharacter.POCKET_ITEM PICKUP;
    public enum STATE {PETRIFIED, LIVE, BONNIED}
    /// <summary>
    /// Also serialized, so its inspector value remains whenever Awake takes a path that does not
    /// assign it.
    /// </summary>
    public STATE STATUS;

    void Awake()
    {
        // Demo platforms return early and skip the character and save checks below; any other
        // platform falls through to them.
        switch(GameMaster.GM.DEPLOY_PLATFORM)
        {
            case GameMaster.PLATFORM.DEMO:
                STATUS = STATE.PETRIFIED;
                GetComponent<SpriteRenderer>().sprite = null;
            return;
            // Unlike the unlock paths below, PAX_DEMO leaves the sprite and first child as they
            // are.
            case GameMaster.PLATFORM.PAX_DEMO: STATUS = STATE.LIVE; return;
        }
        // Checked before the item switch, so a BONNIE save hides every artifact regardless of what
        // has been collected.
        if(GameMaster.GM.Save.Data.CHOSEN_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        {
            STATUS = STATE.BONNIED;
            GetComponent<SpriteRenderer>().sprite = null;
            return;
        }
        switch(PICKUP)
        {
            default: break;
            case PlayerCharacter.POCKET_ITEM.SPARK_BANGLE:
            print("BITCHBASE");
            // The bangle unlocks from ELITE_FEATS slot 2 in Save.OverallData rather than from
            // Save.Data. It is the only save-checked item that sets PETRIFIED when locked.
            if(GameMaster.GM.Save.OverallData.ELITE_FEATS[2] == SaveSystem.ACHIEVEMENT.COMPLETED)
            {
                STATUS = STATE.LIVE;
                // Child 0 is hidden on every unlock path that checks save data, and the sprite is
                // kept, so EQUIP can later pass it to ITEM_GET.
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                print("BITCH");
                STATUS = STATE.PETRIFIED;
                GetComponent<SpriteRenderer>().sprite = null;
            }
            break;
            case PlayerCharacter.POCKET_ITEM.MOURN_SUIT:
            // Each of these items maps to one COLLECTION slot, from 23 for MOURN_SUIT up to 29 for
            // GAZE_RING, and 32 for GOLDEN_BANDAGE. When the slot is not COLLECTED, only the
            // sprite is cleared and STATUS keeps its inspector value, so the EQUIP hint shows only
            // if that value is PETRIFIED.
            if(GameMaster.GM.Save.Data.COLLECTION[23] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                STATUS = STATE.LIVE;
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
                GetComponent<SpriteRenderer>().sprite = null;
            break;
            case PlayerCharacter.POCKET_ITEM.HEARTH_BOOT:
            if(GameMaster.GM.Save.Data.COLLECTION[24] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                STATUS = STATE.LIVE;
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
                GetComponent<SpriteRenderer>().sprite = null;
            break;
            case PlayerCharacter.POCKET_ITEM.FORGE_ARMOR:
            if(GameMaster.GM.Save.Data.COLLECTION[25] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                STATUS = STATE.LIVE;
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
                GetComponent<SpriteRenderer>().sprite = null;
            break;
            case PlayerCharacter.POCKET_ITEM.OATH_WRAP:
            if(GameMaster.GM.Save.Data.COLLECTION[26] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                STATUS = STATE.LIVE;
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
                GetComponent<SpriteRenderer>().sprite = null;
            break;
            case PlayerCharacter.POCKET_ITEM.LORE_BOOK:
            if(GameMaster.GM.Save.Data.COLLECTION[27] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                STATUS = STATE.LIVE;
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
                GetComponent<SpriteRenderer>().sprite = null;
            break;
            case PlayerCharacter.POCKET_ITEM.GRAVE_MASK:
            if(GameMaster.GM.Save.Data.COLLECTION[28] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                STATUS = STATE.LIVE;
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
                GetComponent<SpriteRenderer>().sprite = null;
            break;
            case PlayerCharacter.POCKET_ITEM.GAZE_RING:
            if(GameMaster.GM.Save.Data.COLLECTION[29] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                STATUS = STATE.LIVE;
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
                GetComponent<SpriteRenderer>().sprite = null;
            break;
            case PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE: 
            // The scythe needs both COLLECTION slot 30 and ELITE_FEATS slot 1; missing either one
            // clears the sprite in the same way.
            if(GameMaster.GM.Save.Data.COLLECTION[30] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                if(GameMaster.GM.Save.OverallData.ELITE_FEATS[1] == SaveSystem.ACHIEVEMENT.COMPLETED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                    GetComponent<SpriteRenderer>().sprite = null;
            }
            else
                GetComponent<SpriteRenderer>().sprite = null;
            break;
            // These items take no action, so STATUS and the sprite stay exactly as set in the
            // inspector.
            case PlayerCharacter.POCKET_ITEM.DRAINED_GRAVE_MASK: break;
            case PlayerCharacter.POCKET_ITEM.GOLDEN_BANDAGE:
            if(GameMaster.GM.Save.Data.COLLECTION[32] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                STATUS = STATE.LIVE;
                transform.GetChild(0).gameObject.SetActive(false);
            }
            else
                GetComponent<SpriteRenderer>().sprite = null;
            break;
            case PlayerCharacter.POCKET_ITEM.FREE_SAMPLE: break;
            case PlayerCharacter.POCKET_ITEM.STOPWATCH: break;
            case PlayerCharacter.POCKET_ITEM.SCYTHE_DROP: break;
            case PlayerCharacter.POCKET_ITEM.SCYTHE_THROW: break;
        }
    }

    /// <summary>
    /// Acts only on the STATUS left by Awake and does not recheck save data. An item collected
    /// later therefore keeps its Awake state for the lifetime of this instance.
    /// </summary>
    public void EQUIP()
    {
        switch(STATUS)
        {
            case STATE.LIVE:
                // Comparing with the player's current POCKET makes a repeat touch a no-op, so the
                // item-get display is not replayed for an item already held.
                if(PICKUP != GameMaster.GM.PC.POCKET)
                {
                    GameMaster.GM.PC.EQUIP_POCKET(PICKUP);
                    // The sprite is intact here on every path where Awake assigned LIVE, since
                    // those paths never clear it.
                    GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                }
            break;
            case STATE.BONNIED:
            Chatter.Clear();
            // Artifact messages use speaker ID 0 and an empty name.
            Chatter.Add(UI.CreateSpeech(0, 0, "YOU'VE ALREADY STOLEN YOUR*GIFT.", "", 0));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            break;
            case STATE.PETRIFIED:
            Chatter.Clear();
            // Each hint case starts the chat itself, so the default and the five items without a
            // hint start no chat at all, rather than an empty one.
            switch(PICKUP)
            {
                default: break;
                case PlayerCharacter.POCKET_ITEM.SPARK_BANGLE:
                Chatter.Add(UI.CreateSpeech(0, 0, "COMPLETION'S GIFT.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.MOURN_SUIT:
                Chatter.Add(UI.CreateSpeech(0, 0, "AID A CHILD OF MOURNLESS*TO RECEIVE HER GIFT.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.HEARTH_BOOT:
                Chatter.Add(UI.CreateSpeech(0, 0, "TRY TO AID A WILD DAUGHTER*OF HEARTHLOVE TO RECEIVE*HER GIFT.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.FORGE_ARMOR:
                Chatter.Add(UI.CreateSpeech(0, 0, "ASSIST A SON OF CRADLEFORGE*IN THEIR CRAFT TO RECEIVE*HER GIFT.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.OATH_WRAP:
                Chatter.Add(UI.CreateSpeech(0, 0, "EARN THE APPROVAL OF A*DAUGHTER OF OATHBIND TO*RECEIVE HER GIFT.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.LORE_BOOK:
                Chatter.Add(UI.CreateSpeech(0, 0, "AID A SON OF LOREBRIGHT TO*EARN HER GIFT.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.GRAVE_MASK:
                Chatter.Add(UI.CreateSpeech(0, 0, "AID AN OUTCAST TO RECEIVE*COLORGRAVE'S GIFT.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.GAZE_RING:
                Chatter.Add(UI.CreateSpeech(0, 0, "AID A DAUGHTER OF BLINDGAZE*TO SEE THE STARS TO*RECEIVE HER GIFT.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE:
                Chatter.Add(UI.CreateSpeech(0, 0, "FOR ME TO BE FOUND WE MUST*BOTH BE LOST.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.GOLDEN_BANDAGE:
                Chatter.Add(UI.CreateSpeech(0, 0, "LEARN OF THE ONE WHO SEEKS*BLOOMS TO EARN ARMADEL'S*GIFT.", "", 0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
                case PlayerCharacter.POCKET_ITEM.DRAINED_GRAVE_MASK: break;
                case PlayerCharacter.POCKET_ITEM.FREE_SAMPLE: break;
                case PlayerCharacter.POCKET_ITEM.STOPWATCH: break;
                case PlayerCharacter.POCKET_ITEM.SCYTHE_DROP: break;
                case PlayerCharacter.POCKET_ITEM.SCYTHE_THROW: break;
            }
            break;
        }
    }
}
