/*
 * Sets up one world-map node each time it is enabled. It reads the save state of level ID and
 * picks a locked, open or empty sprite from WorldMapControl's arrays at NODE_ID - 1. It may also
 * unlock the level or switch the node off. On the DEMO platform only levels below ID 5 stay
 * reachable, and passive nodes are hidden for the IDs that DEMO_LOCK lists. LaunchTooltip and
 * LaunchLevel act on the same ID and WMC; LaunchLevel refuses LOCKED levels and loads zone ID + 3.
 */
using UnityEngine;

public class LevelSlot : MonoBehaviour
{
    /// <summary>
    /// LEVEL and ROSE nodes follow the save's completion state and use the normal or book sprite
    /// sets; PASSIVE nodes have no lock state.
    /// </summary>
    public enum ZoneType {LEVEL, PASSIVE, ROSE }
    /// <summary>
    /// ID indexes the save's LEVELS and sets the zone to load. NODE_ID is 1-based into WMC's sprite
    /// arrays, so it must be at least 1.
    /// </summary>
    public int ID;
    public int NODE_ID;
    public ZoneType Type;
    private SpriteRenderer SpriteRen;
    private Animator ANIM;
    /// <summary>
    /// Supplies the sprite arrays and the tooltip, and must be assigned before the node is enabled.
    /// </summary>
    public WorldMapControl WMC;

    /// <summary>
    /// Runs on every enable, so returning to the map re-reads the save and can open levels that
    /// became reachable.
    /// </summary>
    private void OnEnable()
    {
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        switch(Type)
        {
            case ZoneType.LEVEL:
            case ZoneType.ROSE:
                switch (GameMaster.GM.Save.Data.LEVELS[ID].COMPLETIONSTATE)
                {
                    // A LOCKED level opens when the level before it, ID - 1, passes UnlockCheck.
                    // For example, level 3 opens once level 2 is finished.
                    case SaveSystem.LEVEL.STATE.LOCKED:
                        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
                        {
                            // DEMO keeps only IDs below 5 playable, and there only COMPLETE counts
                            // as finished. For example, ID 4 opens when level 3 is COMPLETE, while
                            // ID 7 never opens.
                            if (ID < 5)
                            {
                                if (UnlockCheck(ID - 1))
                                {
                                    Unlock();
                                }
                                else
                                {
                                    switch (Type)
                                    {
                                        case ZoneType.LEVEL:
                                            SpriteRen.sprite = WMC.LOCKED_NORMAL[NODE_ID - 1];
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Beyond the demo range, a LEVEL node is switched off and given
                                // the locked sprite.
                                switch (Type)
                                {
                                    case ZoneType.LEVEL:
                                        gameObject.SetActive(false);
                                        switch (Type)
                                        {
                                            case ZoneType.LEVEL:
                                                SpriteRen.sprite = WMC.LOCKED_NORMAL[NODE_ID - 1];
                                                break;
                                            case ZoneType.ROSE:
                                                SpriteRen.sprite = WMC.LOCKED_BOOK[NODE_ID - 1];
                                                break;
                                        }
                                        break;

                                    case ZoneType.PASSIVE:
                                        if (!DEMO_LOCK())
                                        {
                                            gameObject.SetActive(false);
                                        }
                                        switch (Type)
                                        {
                                            case ZoneType.LEVEL:
                                                SpriteRen.sprite = WMC.LOCKED_NORMAL[NODE_ID - 1];
                                                break;
                                            case ZoneType.ROSE:
                                                SpriteRen.sprite = WMC.LOCKED_BOOK[NODE_ID - 1];
                                                break;
                                        }
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Outside DEMO, any LOCKED node opens if its predecessor is RANKA or
                            // COMPLETE, with no ID limit; otherwise it keeps the locked sprite for
                            // its type.
                            if (UnlockCheck(ID - 1))
                            {
                                Unlock();
                            }
                            else
                            {
                                switch (Type)
                                {
                                    case ZoneType.LEVEL:
                                        SpriteRen.sprite = WMC.LOCKED_NORMAL[NODE_ID - 1];
                                        break;
                                    case ZoneType.ROSE:
                                        SpriteRen.sprite = WMC.LOCKED_BOOK[NODE_ID - 1];
                                        break;
                                }
                            }
                        }
                        break;
                    // An unlocked level shows the open sprite, except on DEMO, where nodes with ID
                    // 5 or above are switched off.
                    case SaveSystem.LEVEL.STATE.UNLOCKED:
                        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
                        {
                            if (ID >= 5)
                            {
                                gameObject.SetActive(false);
                                switch (Type)
                                {
                                    case ZoneType.LEVEL:
                                        SpriteRen.sprite = WMC.LOCKED_NORMAL[NODE_ID - 1];
                                        break;
                                    case ZoneType.ROSE:
                                        SpriteRen.sprite = WMC.LOCKED_BOOK[NODE_ID - 1];
                                        break;
                                }
                            }
                            else
                            {
                                switch (Type)
                                {
                                    case ZoneType.LEVEL:
                                        SpriteRen.sprite = WMC.OPEN_NORMAL[NODE_ID - 1];
                                        break;
                                    case ZoneType.ROSE:
                                        SpriteRen.sprite = WMC.OPEN_BOOK[NODE_ID - 1];
                                        break;
                                }
                            }
                        }
                        else
                        {
                            switch (Type)
                            {
                                case ZoneType.LEVEL:
                                    SpriteRen.sprite = WMC.OPEN_NORMAL[NODE_ID - 1];
                                    break;
                                case ZoneType.ROSE:
                                    SpriteRen.sprite = WMC.OPEN_BOOK[NODE_ID - 1];
                                    break;
                            }
                        }
                        break;

                    // RANKA is rewritten to COMPLETE in the save as soon as its node is enabled,
                    // so the map treats both alike from then on; finished nodes show no sprite.
                    case SaveSystem.LEVEL.STATE.RANKA:
                        GameMaster.GM.Save.Data.LEVELS[ID].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
                        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
                        {
                            if (ID >= 5)
                            {
                                gameObject.SetActive(false);
                                switch (Type)
                                {
                                    case ZoneType.LEVEL:
                                        SpriteRen.sprite = WMC.LOCKED_NORMAL[NODE_ID - 1];
                                        break;
                                    case ZoneType.ROSE:
                                        SpriteRen.sprite = WMC.LOCKED_BOOK[NODE_ID - 1];
                                        break;
                                }
                            }
                            else
                            {
                                // On DEMO, finished nodes below ID 5 show no sprite, the same as
                                // off DEMO.
                                SpriteRen.sprite = null;
                            }
                        }
                        else
                        {
                            SpriteRen.sprite = null;
                        }
                        break;
                    // COMPLETE follows the same display rule as RANKA but leaves the save
                    // unchanged.
                    case SaveSystem.LEVEL.STATE.COMPLETE:
                        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
                        {
                            if (ID >= 5)
                            {
                                gameObject.SetActive(false);
                                switch (Type)
                                {
                                    case ZoneType.LEVEL:
                                        SpriteRen.sprite = WMC.LOCKED_NORMAL[NODE_ID - 1];
                                        break;
                                    case ZoneType.ROSE:
                                        SpriteRen.sprite = WMC.LOCKED_BOOK[NODE_ID - 1];
                                        break;
                                }
                            }
                            else
                            {
                                SpriteRen.sprite = null;
                            }
                        }
                        else
                        {
                            SpriteRen.sprite = null;
                        }
                        break;
                    // INCOMPLETE means unlocked but not finished, and it shows the open sprite
                    // like UNLOCKED.
                    case SaveSystem.LEVEL.STATE.INCOMPLETE:
                        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
                        {
                            if (ID >= 5)
                            {
                                gameObject.SetActive(false);
                                switch (Type)
                                {
                                    case ZoneType.LEVEL:
                                        SpriteRen.sprite = WMC.LOCKED_NORMAL[NODE_ID - 1];
                                        break;
                                    case ZoneType.ROSE:
                                        SpriteRen.sprite = WMC.LOCKED_BOOK[NODE_ID - 1];
                                        break;
                                }
                            }
                            else
                            {
                                switch (Type)
                                {
                                    case ZoneType.LEVEL:
                                        SpriteRen.sprite = WMC.OPEN_NORMAL[NODE_ID - 1];
                                        break;
                                    case ZoneType.ROSE:
                                        SpriteRen.sprite = WMC.OPEN_BOOK[NODE_ID - 1];
                                        break;
                                }
                            }
                        }
                        else
                        {
                            switch (Type)
                            {
                                case ZoneType.LEVEL:
                                    SpriteRen.sprite = WMC.OPEN_NORMAL[NODE_ID - 1];
                                    break;
                                case ZoneType.ROSE:
                                    SpriteRen.sprite = WMC.OPEN_BOOK[NODE_ID - 1];
                                    break;
                            }
                        }
                        break;
                }
                break;

            // Passive nodes always play the CLEARED animation with no sprite. On DEMO they stay
            // active only if DEMO_LOCK returns true.
            case ZoneType.PASSIVE:
                ANIM.SetTrigger("CLEARED");
                SpriteRen.sprite = null;
                if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
                {
                    if(!DEMO_LOCK())
                    {
                        gameObject.SetActive(false);
                    }
                }
                break;
        }
        
    }

    /// <summary>
    /// Marks the level INCOMPLETE in the save, so later enables take the INCOMPLETE branch, and
    /// switches the node to the open sprite.
    /// </summary>
    private void Unlock()
    {
        GameMaster.GM.Save.Data.LEVELS[ID].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.INCOMPLETE;
        switch (Type)
        {
            case ZoneType.LEVEL:
                SpriteRen.sprite = WMC.OPEN_NORMAL[NODE_ID - 1];
                break;
            case ZoneType.ROSE:
                SpriteRen.sprite = WMC.OPEN_BOOK[NODE_ID - 1];
                break;
        }
    }

    private bool UnlockCheck(int I)
    {
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            switch (GameMaster.GM.Save.Data.LEVELS[I].COMPLETIONSTATE)
            {
                case SaveSystem.LEVEL.STATE.LOCKED:
                    return false;
                case SaveSystem.LEVEL.STATE.INCOMPLETE:
                    return false;
                case SaveSystem.LEVEL.STATE.COMPLETE:
                    if (I >= 5)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
            }
        }
        else
        {
            switch (GameMaster.GM.Save.Data.LEVELS[I].COMPLETIONSTATE)
            {
                case SaveSystem.LEVEL.STATE.LOCKED:
                    return false;
                case SaveSystem.LEVEL.STATE.INCOMPLETE:
                    return false;
                // Off DEMO, both finishing states open the next level.
                case SaveSystem.LEVEL.STATE.RANKA:
                    return true;
                case SaveSystem.LEVEL.STATE.COMPLETE:
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// PASSIVE nodes show no tooltip; the other two types show one for this ID.
    /// </summary>
    public void LaunchTooltip()
    {
        switch (Type)
        {
            case ZoneType.LEVEL:
                WMC.ShowToolTip(transform, ID);
                break;
            case ZoneType.PASSIVE:
                break;
            case ZoneType.ROSE:
                WMC.ShowToolTip(transform, ID);
                break;
        }
    }

    /// <summary>
    /// Plays sound 19, locks the player for the transition and loads zone ID + 3 in the INGAME
    /// state; for example, ID 2 loads zone 5.
    /// </summary>
    public void LaunchLevel()
    {
        switch(Type)
        {
            case ZoneType.LEVEL:
                // The save is read at launch time, so a level that OnEnable opened during this map
                // visit can be entered at once.
                if (GameMaster.GM.Save.Data.LEVELS[ID].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.LOCKED)
                {
                    GameMaster.GM.LoadSFX(19);
                    GameMaster.GM.PC.CutsceneLock(true);
                    GameMaster.GM.UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
                    GameMaster.GM.ZoneLoad(ID + 3, Vector2.zero, GameMaster.STATE.INGAME);
                }
                break;
            case ZoneType.ROSE:
                if (GameMaster.GM.Save.Data.LEVELS[ID].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.LOCKED)
                {
                    GameMaster.GM.LoadSFX(19);
                    GameMaster.GM.PC.CutsceneLock(true);
                    GameMaster.GM.UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
                    GameMaster.GM.ZoneLoad(ID + 3, Vector2.zero, GameMaster.STATE.INGAME);
                }
                break;
            // PASSIVE nodes load without checking any lock state.
            case ZoneType.PASSIVE:
                GameMaster.GM.LoadSFX(19);
                GameMaster.GM.PC.CutsceneLock(true);
                GameMaster.GM.UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
                GameMaster.GM.ZoneLoad(ID + 3, Vector2.zero, GameMaster.STATE.INGAME);
                break;
        }
    }

    /// <summary>
    /// Returns false for IDs 40, 41, 42, 44, 47, 48, 49, 50 and 95, which makes OnEnable switch
    /// those passive nodes off on DEMO. Every other ID returns true, and its node stays.
    /// </summary>
    public bool DEMO_LOCK()
    {
        if(ID == 41)
        {
            return false;
        }
        if (ID == 42)
        {
            return false;
        }
       
        if (ID == 44)
        {
            return false;
        }
        if (ID == 40)
        {
            return false;
        }
        if (ID == 47)
        {
            return false;
        }
        if (ID == 49)
        {
            return false;
        }
        if (ID == 48)
        {
            return false;
        }
        if (ID == 50)
        {
            return false;
        }
        if (ID == 95)
        {
            return false;
        }
        return true;
    }
}
