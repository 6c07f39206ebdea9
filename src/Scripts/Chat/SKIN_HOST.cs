/*
 * Shows or hides a skin pickup at spawn according to whether its owner and skin pairing is
 * unlocked in the save. Touching it then either plays a one-line hint chat (while locked) or
 * toggles the matching skin (once unlocked). OWNER and SKIN pick a branch in each of the three
 * nested switches, so a new skin needs a case in UNLOCKED, HINT and APPLY. Skin choices are
 * written to GameMaster.GM.Save.PlayerOptions and persisted on every APPLY.
 */
using System.Collections.Generic;
using UnityEngine;

public class SKIN_HOST : MonoBehaviour
{
    /// <summary>
    /// Selects which character's skin this host controls; read in Awake, HINT, APPLY and UNLOCKED.
    /// </summary>
    public WEARER OWNER;
    public enum WEARER { CHIME, BELLE }
    public SKIN_ID SKIN;
    public enum SKIN_ID { DEFAULT, SKIN1, SKIN2, SKIN3, SKIN4, SKIN5 }
    /// <summary>
    /// Inspector value is only a default: Awake overwrites it from UNLOCKED before any TOUCH can
    /// read it.
    /// </summary>
    public bool LOCKED = true;
    /// <summary>
    /// Unlock state is evaluated once here, so a feat or quest completed while the object exists
    /// does not unlock it until it is created again.
    /// </summary>
    private void Awake()
    {
        if (UNLOCKED())
        {
            LOCKED = false;
            switch (OWNER)
            {
                case WEARER.BELLE: break;
                // An unlocked CHIME host clears its own sprite; a BELLE host keeps its sprite.
                case WEARER.CHIME: GetComponent<SpriteRenderer>().sprite = null; break;
            }
        }
        else
        {
            LOCKED = true;
            // A locked BELLE host is removed entirely, while a locked CHIME host stays visible so
            // it can be touched for its hint.
            if (OWNER == WEARER.BELLE) { gameObject.SetActive(false); }
        }
        // Runs after both branches, so when BONNIE is the active character the host is hidden
        // whether locked or not.
        if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE) { gameObject.SetActive(false); }
    }
    /// <summary>
    /// One list reused for every hint; HINT clears it first so earlier lines never carry over.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Single entry point for interaction: the LOCKED flag set in Awake decides between a hint and
    /// applying the skin.
    /// </summary>
    public void TOUCH()
    {
        if (LOCKED)
        {
            HINT();
        }
        else
        {
            APPLY();
        }
    }
    private void HINT()
    {
        Chatter.Clear();
        switch(OWNER)
        {
            case WEARER.CHIME:
                switch (SKIN)
                {
                    // This branch adds no speech line and resets the CHIME setting to BASE
                    // instead; UNLOCKED always returns true for this pairing, so Awake leaves it
                    // unlocked.
                    case SKIN_ID.DEFAULT:GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.BASE; break;
                    case SKIN_ID.SKIN1: Chatter.Add(UI.CreateSpeech(0, 0, "EVERY MEDAL CONQUERED. . .", "")); break;
                    case SKIN_ID.SKIN2: Chatter.Add(UI.CreateSpeech(0, 0, "BUGGY BOI", "")); break;
                    case SKIN_ID.SKIN3: Chatter.Add(UI.CreateSpeech(0, 0, "BE FOUND.", "")); break;
                    case SKIN_ID.SKIN4: Chatter.Add(UI.CreateSpeech(0, 0, "EVERY ROSE. . .", "")); break;
                    case SKIN_ID.SKIN5: Chatter.Add(UI.CreateSpeech(0, 0, "BUGGY BOI", "")); break;
                }
                break;
            case WEARER.BELLE:
                switch (SKIN)
                {
                    case SKIN_ID.DEFAULT: Chatter.Add(UI.CreateSpeech(0, 0, "BUGGY BOI", "")); break;
                    case SKIN_ID.SKIN1: Chatter.Add(UI.CreateSpeech(0, 0, "BAD DREAM. . .", "")); break;
                    case SKIN_ID.SKIN2: Chatter.Add(UI.CreateSpeech(0, 0, "BUGGY BOI", "")); break;
                    case SKIN_ID.SKIN3: Chatter.Add(UI.CreateSpeech(0, 0, "BUGGY BOI", "")); break;
                    case SKIN_ID.SKIN4: Chatter.Add(UI.CreateSpeech(0, 0, "BUGGY BOI", "")); break;
                    case SKIN_ID.SKIN5: Chatter.Add(UI.CreateSpeech(0, 0, "BUGGY BOI", "")); break;
                    default: break;
                }
                break;
        }
        // Called after the switch whatever branch ran, so the chat can start with an empty list,
        // as in the CHIME DEFAULT case.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Each non-default skin works as a toggle: if the saved setting already equals that skin it
    /// reverts to BASE, otherwise it switches to it. For example, touching the SKIN2 host with
    /// CHIME_SETTING at BASE sets BASEBALL and loads CHIME_BASEBALL, and touching it again goes
    /// back to BASE.
    /// </summary>
    public void APPLY()
    {
        switch (OWNER)
        {
            case WEARER.CHIME:
                switch (SKIN)
                {
                    case SKIN_ID.DEFAULT:
                        GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.BASE;
                        // CHIME skins are loaded on the player's Ball, while BELLE skins below go
                        // through the player character itself.
                        GameMaster.GM.PC.Ball.LOAD_SKIN("CHIME_BASE");
                        break;
                    case SKIN_ID.SKIN1:
                        if(GameMaster.GM.Save.PlayerOptions.CHIME_SETTING == SaveSystem.CHIME_SKIN.LOOLOOPAA)
                        {
                            GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.BASE;
                            GameMaster.GM.PC.Ball.LOAD_SKIN("CHIME_BASE");
                        }
                        else
                        {
                            GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.LOOLOOPAA;
                            GameMaster.GM.PC.Ball.LOAD_SKIN("CHIME_LOOLOOPAA");
                        }
                    break;
                    case SKIN_ID.SKIN2:
                        if (GameMaster.GM.Save.PlayerOptions.CHIME_SETTING == SaveSystem.CHIME_SKIN.BASEBALL)
                        {
                            GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.BASE;
                            GameMaster.GM.PC.Ball.LOAD_SKIN("CHIME_BASE");
                        }
                        else
                        {
                            GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.BASEBALL;
                            GameMaster.GM.PC.Ball.LOAD_SKIN("CHIME_BASEBALL");
                        }
                        break;
                    case SKIN_ID.SKIN3:
                        if (GameMaster.GM.Save.PlayerOptions.CHIME_SETTING == SaveSystem.CHIME_SKIN.SKULL)
                        {
                            GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.BASE;
                            GameMaster.GM.PC.Ball.LOAD_SKIN("CHIME_BASE");
                        }
                        else
                        {
                            GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.SKULL;
                            GameMaster.GM.PC.Ball.LOAD_SKIN("CHIME_SKULL");
                        }
                        break;
                    case SKIN_ID.SKIN4:
                        if (GameMaster.GM.Save.PlayerOptions.CHIME_SETTING == SaveSystem.CHIME_SKIN.MALICE)
                        {
                            GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.BASE;
                            GameMaster.GM.PC.Ball.LOAD_SKIN("CHIME_BASE");
                        }
                        else
                        {
                            GameMaster.GM.Save.PlayerOptions.CHIME_SETTING = SaveSystem.CHIME_SKIN.MALICE;
                            GameMaster.GM.PC.Ball.LOAD_SKIN("CHIME_MALICE");
                        }
                        break;
                    case SKIN_ID.SKIN5:
                        // SKIN5 for CHIME changes nothing, but OptionsSave below still runs.
                        break;
                }
                break;
            case WEARER.BELLE:
                switch (SKIN)
                {
                    // BELLE DEFAULT and SKIN2 to SKIN5 are no-ops; only SKIN1 toggles between CAR
                    // and BASE.
                    case SKIN_ID.DEFAULT: break;
                    case SKIN_ID.SKIN1:
                        if (GameMaster.GM.Save.PlayerOptions.BELLE_SETTING == SaveSystem.BELLE_SKIN.CAR)
                        {
                            GameMaster.GM.Save.PlayerOptions.BELLE_SETTING = SaveSystem.BELLE_SKIN.BASE;
                            // Reverting loads the sprite set named BELLE, while the setting itself
                            // is stored as BASE.
                            GameMaster.GM.PC.LOAD_SKIN("BELLE");
                        }
                        else
                        {
                            GameMaster.GM.Save.PlayerOptions.BELLE_SETTING = SaveSystem.BELLE_SKIN.CAR;
                            GameMaster.GM.PC.LOAD_SKIN("CAR");
                        }
                        break;
                    case SKIN_ID.SKIN2: break;
                    case SKIN_ID.SKIN3: break;
                    case SKIN_ID.SKIN4: break;
                    case SKIN_ID.SKIN5: break;
                }
                break;
        }
        // Saves the options on every call, including the no-op cases, so a toggle persists right
        // away.
        GameMaster.GM.Save.OptionsSave();
    }
    /// <summary>
    /// Maps each pairing to its unlock condition: CHIME DEFAULT is always open, CHIME SKIN1, SKIN3
    /// and SKIN4 need ELITE_FEATS entries 2, 1 and 0 to be COMPLETED, BELLE SKIN1 needs
    /// NON_NPC_QUESTS entry 4 to be QUESTCOMPLETE, and every other pairing stays locked.
    /// </summary>
    private bool UNLOCKED()
    {
        switch (OWNER)
        {
            case WEARER.CHIME:
                switch (SKIN)
                {
                    case SKIN_ID.DEFAULT: return true;
                    case SKIN_ID.SKIN1:
                        if ( GameMaster.GM.Save.OverallData.ELITE_FEATS[2] == SaveSystem.ACHIEVEMENT.COMPLETED) { return true; }
                        else { return false; }
                    case SKIN_ID.SKIN2:
                        return false;
                    case SKIN_ID.SKIN3:
                        if (GameMaster.GM.Save.OverallData.ELITE_FEATS[1] == SaveSystem.ACHIEVEMENT.COMPLETED) { return true; }
                        else { return false; }
                    case SKIN_ID.SKIN4:
                        if (GameMaster.GM.Save.OverallData.ELITE_FEATS[0] == SaveSystem.ACHIEVEMENT.COMPLETED) { return true; }
                        else { return false; }
                    case SKIN_ID.SKIN5:
                        return false;
                    default: return false;
                }
            case WEARER.BELLE:
                switch (SKIN)
                {
                    case SKIN_ID.DEFAULT: return false;
                    case SKIN_ID.SKIN1:
                        if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[4] == SaveSystem.Quest.QUESTCOMPLETE) { return true; }
                        else { return false; }
                    case SKIN_ID.SKIN2: return false;
                    case SKIN_ID.SKIN3: return false;
                    case SKIN_ID.SKIN4: return false;
                    case SKIN_ID.SKIN5: return false;
                    default: return false;
                }
        }
        // Reached only when OWNER matches neither case, which also leaves the host locked.
        return false;
    }
}
