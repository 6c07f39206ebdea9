/*
 * Decides once, on Awake, whether a quest-helper map marker for one area stays visible. The object
 * stays active only if three things hold: the quest helper option is ON, the active character is
 * BELLE, and LOCATION_CHECK returns true for LOCATION. Otherwise it deactivates itself.
 * LOCATION_CHECK reads quest stages from GameMaster.GM.Save.Data.Quests, indexed by casting a
 * Q_KEY to int, plus some level states, collectables and a book count. It returns true on the
 * first condition that matches. Each PUMPKIN_TALES stage from 0 to 8 is tested in exactly one
 * area: 0 and 1 in ASTRAL_TEMPLE, 2 HEARTHINN, 3 BRIDGE, 4 CAMP, 5 GREVENFEL, 6 SCHOOL, 7 ELINORES
 * and 8 HOME.
 */
using UnityEngine;

public class MAP_QUESTHELPER : MonoBehaviour
{
    /// <summary>
    /// Each marker is set to one AREA through the public LOCATION field, and LOCATION_CHECK has one
    /// case per value.
    /// </summary>
    public enum AREA { HOME, ELINORES, OATHS_REST, GREVENFEL, SCHOOL, CAMP, VIVIANS, HEARTHINN, ASTRAL_TEMPLE, BRIDGE}
    public AREA LOCATION;
    private void Awake()
    {
        // This check runs only once, when the object wakes. Nothing in this class calls
        // LOCATION_CHECK again, so later quest progress does not show or hide the marker. For a
        // toggle value other than OFF or ON, the object is left active.
        switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
        {
            case SaveSystem.TOGGLE.OFF:
                // Off
                this.gameObject.SetActive(false);
                break;
            case SaveSystem.TOGGLE.ON:
                // On
                if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    // Jester
                    if (!LOCATION_CHECK())
                    {
                        // Only BELLE sees markers, and only those whose area has a matching quest
                        // condition.
                        this.gameObject.SetActive(false);
                    }
                }
                else
                {
                    this.gameObject.SetActive(false);
                }
                break;
        }
    }
    /// <summary>
    /// Returns true as soon as any condition for LOCATION matches, and false once control leaves
    /// the switch. Most cases switch on one quest's stage: the listed stages return true and the
    /// rest fall through, often into a default branch that tests more quests.
    /// </summary>
    bool LOCATION_CHECK()
    {
        switch (LOCATION)
        {
            case AREA.HOME:
                // HOME lights only while PUMPKIN_TALES is at STAGE8.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.PUMPKIN_TALES] == SaveSystem.Quest.STAGE8) { return true; }
                break;
            case AREA.ELINORES:
                // Three independent routes light ELINORES. The first is PUMPKIN_TALES at STAGE7.
                // The second is TRIPPING_THE_KEY_FANTASTIC at STAGE5 while COLLECTION entry 21 is
                // still UNCOLLECTED. The third is the FISHING_FOR_COMPLIMENTS switch below.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.PUMPKIN_TALES] == SaveSystem.Quest.STAGE7) { return true; }
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.TRIPPING_THE_KEY_FANTASTIC] == SaveSystem.Quest.STAGE5 && GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.UNCOLLECTED) { return true; }

                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FISHING_FOR_COMPLIMENTS])
                {
                    // FISHING_FOR_COMPLIMENTS at STAGE0 counts only once LEVELS entry 14 is
                    // COMPLETE. Stages 1 to 6 count unconditionally, and any other stage leaves
                    // the result false.
                    case SaveSystem.Quest.STAGE0: if (GameMaster.GM.Save.Data.LEVELS[14].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE) { return true; } break;
                    case SaveSystem.Quest.STAGE1: return true;
                    case SaveSystem.Quest.STAGE2: return true;
                    case SaveSystem.Quest.STAGE3: return true;
                    case SaveSystem.Quest.STAGE4: return true;
                    case SaveSystem.Quest.STAGE5: return true;
                    case SaveSystem.Quest.STAGE6: return true;
                }
                break;
            case AREA.OATHS_REST:
                // OATHS_REST lights only while J_AND_M is at STAGE6.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.J_AND_M] == SaveSystem.Quest.STAGE6) { return true; }
                break;
            case AREA.GREVENFEL:
                // GREVENFEL has the deepest chain. TONIGHT_WE_JAZZ at STAGE0, STAGE2 or STAGE3
                // returns true at once; STAGE1 and all other values fall to the J_AND_M switch.
                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.TONIGHT_WE_JAZZ])
                {
                    case SaveSystem.Quest.STAGE0: return true;
                    case SaveSystem.Quest.STAGE2: return true;
                    case SaveSystem.Quest.STAGE3: return true;
                    default:
                        // J_AND_M at STAGE1 to STAGE3 or STAGE5 to STAGE10 returns true. STAGE0,
                        // STAGE4 and other values go on to the list of checks below.
                        switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.J_AND_M])
                        {
                            case SaveSystem.Quest.STAGE1: return true;
                            case SaveSystem.Quest.STAGE2: return true;
                            case SaveSystem.Quest.STAGE3: return true;
                            case SaveSystem.Quest.STAGE5: return true;
                            case SaveSystem.Quest.STAGE6: return true;
                            case SaveSystem.Quest.STAGE7: return true;
                            case SaveSystem.Quest.STAGE8: return true;
                            case SaveSystem.Quest.STAGE9: return true;
                            case SaveSystem.Quest.STAGE10: return true;
                            default:
                                #region SMASHSIDEQUESTS
                                // From here on, each check is independent and they are tried in
                                // order until one returns true. The first passes when LEVELS entry
                                // 20 is no longer LOCKED while WHAT_A_STING is still LOCKED.
                                if (GameMaster.GM.Save.Data.LEVELS[20].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.LOCKED && GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.WHAT_A_STING] == SaveSystem.Quest.LOCKED)
                                { return true; }
                                // J_AND_M at STAGE0 counts only with at least 15 books: a
                                // BOOK_COUNT of 15 lights the marker, but 14 does not. J_AND_M can
                                // be STAGE0 here because STAGE0 falls to the default above.
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.J_AND_M] == SaveSystem.Quest.STAGE0 && GameMaster.GM.Save.BOOK_COUNT() >= 15)
                                { return true; }
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FINDING_THE_FACE] == SaveSystem.Quest.STAGE4) { return true; }
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.PUMPKIN_TALES] == SaveSystem.Quest.STAGE5) { return true; }
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.TRIPPING_THE_KEY_FANTASTIC] == SaveSystem.Quest.STAGE5 && GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.UNCOLLECTED) { return true; }
                                // This is the same FISHING_FOR_COMPLIMENTS rule as in ELINORES,
                                // including the LEVELS entry 14 condition for STAGE0.
                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FISHING_FOR_COMPLIMENTS])
                                {
                                    case SaveSystem.Quest.STAGE0: if (GameMaster.GM.Save.Data.LEVELS[14].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE) { return true; }break;
                                    case SaveSystem.Quest.STAGE1: return true;
                                    case SaveSystem.Quest.STAGE2: return true;
                                    case SaveSystem.Quest.STAGE3: return true;
                                    case SaveSystem.Quest.STAGE4: return true;
                                    case SaveSystem.Quest.STAGE5: return true;
                                    case SaveSystem.Quest.STAGE6: return true;
                                }
                                // HOME_SWEET_MELODY at STAGE4 or QUESTCOMPLETE skips this block.
                                // Any other stage returns true if it is STAGE1. Otherwise it
                                // returns true when TRIPPING_THE_KEY_FANTASTIC is at STAGE3,
                                // STAGE4 or STAGE5.
                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.HOME_SWEET_MELODY])
                                {
                                    case SaveSystem.Quest.STAGE4: break;
                                    case SaveSystem.Quest.QUESTCOMPLETE: break;
                                    default: if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.HOME_SWEET_MELODY] == SaveSystem.Quest.STAGE1) { return true; }
                                        switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.TRIPPING_THE_KEY_FANTASTIC])
                                        {
                                            case SaveSystem.Quest.STAGE3: return true;
                                            case SaveSystem.Quest.STAGE4: return true;
                                            case SaveSystem.Quest.STAGE5: return true;
                                        }
                                        break;
                                }
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FINDING_THE_FACE] == SaveSystem.Quest.STAGE4) { return true; }
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.TRIPPING_THE_KEY_FANTASTIC] == SaveSystem.Quest.STAGE6) { return true; }
                                // J_AND_V at STAGE0 to STAGE4 counts only once
                                // THE_SHADOW_WE_LEFT_BEHIND has moved past INACTIVE, LOCKED,
                                // STAGE0 and STAGE1.
                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_SHADOW_WE_LEFT_BEHIND])
                                {
                                    case SaveSystem.Quest.INACTIVE: break;
                                    case SaveSystem.Quest.LOCKED: break;
                                    case SaveSystem.Quest.STAGE0: break;
                                    case SaveSystem.Quest.STAGE1: break;
                                    default:
                                        switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.J_AND_V])
                                        {
                                            case SaveSystem.Quest.STAGE0: return true;
                                            case SaveSystem.Quest.STAGE1: return true;
                                            case SaveSystem.Quest.STAGE2: return true;
                                            case SaveSystem.Quest.STAGE3: return true;
                                            case SaveSystem.Quest.STAGE4: return true;
                                        }
                                        break;
                                }
                                // Each of these three quests lights the marker on its own when it
                                // is at STAGE1.
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_SERIAL_KILLER_WANTS_VALENTINE] == SaveSystem.Quest.STAGE1) { return true; }
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_SHARP_KILLERS] == SaveSystem.Quest.STAGE1) { return true; }
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.WHERE_THE_OUTLIER_HIDES] == SaveSystem.Quest.STAGE1) { return true; }
                                // THE_SHADOW_WE_LEFT_BEHIND at STAGE0 to STAGE2 or STAGE4 to
                                // STAGE6 returns true. STAGE3 and any other value reach the
                                // default branch and its further checks.
                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_SHADOW_WE_LEFT_BEHIND])
                                {
                                    case SaveSystem.Quest.STAGE0: return true;
                                    case SaveSystem.Quest.STAGE1: return true;
                                    case SaveSystem.Quest.STAGE2: return true;
                                    case SaveSystem.Quest.STAGE4: return true;
                                    case SaveSystem.Quest.STAGE5: return true;
                                    case SaveSystem.Quest.STAGE6: return true;
                                    default:
                                        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FINDING_THE_FACE] == SaveSystem.Quest.STAGE4) { return true; }
                                        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.MY_FRIENDS_IN_LOW_PLACES] == SaveSystem.Quest.STAGE6) { return true; }

                                        // FISHING_FOR_COMPLIMENTS at STAGE1, STAGE3 or STAGE4
                                        // returns true; other stages go on to the checks below.
                                        switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FISHING_FOR_COMPLIMENTS])
                                        {
                                            case SaveSystem.Quest.STAGE1: return true;
                                            case SaveSystem.Quest.STAGE3: return true;
                                            case SaveSystem.Quest.STAGE4: return true;
                                            default:
                                                // THE_SHARP_KILLERS at STAGE0, STAGE2 or STAGE3
                                                // counts only while THE_SHADOW_WE_LEFT_BEHIND is
                                                // past STAGE1.
                                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_SHADOW_WE_LEFT_BEHIND])
                                                {
                                                    case SaveSystem.Quest.INACTIVE: break;
                                                    case SaveSystem.Quest.LOCKED: break;
                                                    case SaveSystem.Quest.STAGE0: break;
                                                    case SaveSystem.Quest.STAGE1: break;
                                                    default:
                                                        switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_SHARP_KILLERS])
                                                        {
                                                            case SaveSystem.Quest.STAGE0: return true;
                                                            case SaveSystem.Quest.STAGE2: return true;
                                                            case SaveSystem.Quest.STAGE3: return true;
                                                        }
                                                        break;
                                                }
                                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FINDING_THE_FACE] == SaveSystem.Quest.STAGE4) { return true; }
                                                // THE_SERIAL_KILLER_WANTS_VALENTINE at STAGE2 to
                                                // STAGE5 returns true. STAGE0 counts only together
                                                // with THE_SHADOW_WE_LEFT_BEHIND at STAGE2.
                                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_SERIAL_KILLER_WANTS_VALENTINE])
                                                {
                                                    case SaveSystem.Quest.STAGE0:
                                                        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_SHADOW_WE_LEFT_BEHIND] == SaveSystem.Quest.STAGE2)
                                                        { return true; }
                                                        break;
                                                    case SaveSystem.Quest.STAGE2: return true;
                                                    case SaveSystem.Quest.STAGE3: return true;
                                                    case SaveSystem.Quest.STAGE4: return true;
                                                    case SaveSystem.Quest.STAGE5: return true;
                                                }
                                                // TRIPPING_THE_KEY_FANTASTIC at STAGE0 or STAGE8
                                                // returns true; any other stage runs the remaining
                                                // checks in its default branch.
                                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.TRIPPING_THE_KEY_FANTASTIC])
                                                {
                                                    case SaveSystem.Quest.STAGE0: return true;
                                                    case SaveSystem.Quest.STAGE8: return true;
                                                    default:
                                                        // STAGE1 depends on live game state as well as the
                                                        // save: it counts only while the player's Ball
                                                        // STATUS is not DEAD.
                                                        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.TRIPPING_THE_KEY_FANTASTIC] == SaveSystem.Quest.STAGE1 && GameMaster.GM.PC.Ball.STATUS != JesterBall.STATE.DEAD) { return true; }
                                                        // THE_BARER_OF_BAD_NOIS at STAGE1 counts only with
                                                        // WHAT_A_STING at QUESTCOMPLETE and
                                                        // REHAB_IS_WHERE_SHE_IS at STAGE0 or STAGE2.
                                                        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_BARER_OF_BAD_NOIS] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.WHAT_A_STING] == SaveSystem.Quest.QUESTCOMPLETE)
                                                        {
                                                            switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.REHAB_IS_WHERE_SHE_IS])
                                                            {
                                                                case SaveSystem.Quest.STAGE0: return true;
                                                                case SaveSystem.Quest.STAGE2: return true;
                                                            }
                                                        }
                                                        // J_AND_V at STAGE1 counts only while DATING_ADVICE
                                                        // entry 1 is UNCOLLECTED.
                                                        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.J_AND_V] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[1] == SaveSystem.COLLECTABLE.UNCOLLECTED) { return true; }
                                                        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FINDING_THE_FACE] == SaveSystem.Quest.STAGE4) { return true; }
                                                        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FINDING_THE_FACE] == SaveSystem.Quest.STAGE4) { return true; }
                                                        // THE_BARER_OF_BAD_NOIS at STAGE0 returns true.
                                                        // STAGE1 applies the same WHAT_A_STING and
                                                        // REHAB_IS_WHERE_SHE_IS condition as the check
                                                        // above. If nothing in the GREVENFEL chain matched,
                                                        // control breaks out and the method returns false.
                                                        switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_BARER_OF_BAD_NOIS])
                                                        {
                                                            case SaveSystem.Quest.STAGE0: return true;
                                                            case SaveSystem.Quest.STAGE1:
                                                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.WHAT_A_STING] == SaveSystem.Quest.QUESTCOMPLETE)
                                                                {
                                                                    switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.REHAB_IS_WHERE_SHE_IS])
                                                                    {
                                                                        case SaveSystem.Quest.STAGE0: return true;
                                                                        case SaveSystem.Quest.STAGE2: return true;
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                        }
                                        break;
                                }
                                break;
                                #endregion
                        }
                        break;
                }
                break;
            case AREA.SCHOOL:
                // SCHOOL lights only while PUMPKIN_TALES is at STAGE6.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.PUMPKIN_TALES] == SaveSystem.Quest.STAGE6) { return true; }
                break;
            case AREA.CAMP:
                // CAMP lights for PUMPKIN_TALES at STAGE4, or for HELLO_WINTERS at any stage from
                // STAGE0 to STAGE7.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.PUMPKIN_TALES] == SaveSystem.Quest.STAGE4) { return true; }
                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.HELLO_WINTERS])
                {
                    case SaveSystem.Quest.STAGE0: return true;
                    case SaveSystem.Quest.STAGE1: return true;
                    case SaveSystem.Quest.STAGE2: return true;
                    case SaveSystem.Quest.STAGE3: return true;
                    case SaveSystem.Quest.STAGE4: return true;
                    case SaveSystem.Quest.STAGE5: return true;
                    case SaveSystem.Quest.STAGE6: return true;
                    case SaveSystem.Quest.STAGE7: return true;
                }
                break;
            case AREA.VIVIANS:
                // VIVIANS lights for REHAB_IS_WHERE_SHE_IS at STAGE4. Otherwise it can light only
                // once THROUGH_LOVE_COMES_TRUTH is unlocked, depending on WHAT_A_STING.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.REHAB_IS_WHERE_SHE_IS] == SaveSystem.Quest.STAGE4) { return true; }
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THROUGH_LOVE_COMES_TRUTH] != SaveSystem.Quest.LOCKED)
                {
                    // WHAT_A_STING at STAGE0 to STAGE3, STAGE5 or STAGE7 returns true, while
                    // STAGE4 and STAGE6 do not. QUESTCOMPLETE counts only with J_AND_M at STAGE4.
                    switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.WHAT_A_STING])
                    {
                        case SaveSystem.Quest.STAGE4: break;
                        case SaveSystem.Quest.QUESTCOMPLETE: if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.J_AND_M] == SaveSystem.Quest.STAGE4) { return true; }break;
                        case SaveSystem.Quest.STAGE6: break;
                        case SaveSystem.Quest.STAGE0: return true;
                        case SaveSystem.Quest.STAGE1: return true;
                        case SaveSystem.Quest.STAGE2: return true;
                        case SaveSystem.Quest.STAGE3: return true;
                        case SaveSystem.Quest.STAGE5: return true;
                        case SaveSystem.Quest.STAGE7: return true;
                    }
                }
                break;
            case AREA.HEARTHINN:
                // HEARTHINN checks in order: PUMPKIN_TALES at STAGE2, then FINDING_THE_FACE at
                // STAGE3 or STAGE4, then THROUGH_LOVE_COMES_TRUTH at STAGE2 or STAGE3. Only when
                // none of these match do the default branches reach the later checks.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.PUMPKIN_TALES] == SaveSystem.Quest.STAGE2) { return true; }
                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FINDING_THE_FACE])
                {
                    case SaveSystem.Quest.STAGE3: return true;
                    case SaveSystem.Quest.STAGE4: return true;
                    default:
                        switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THROUGH_LOVE_COMES_TRUTH])
                        {
                            case SaveSystem.Quest.STAGE2: return true;
                            case SaveSystem.Quest.STAGE3: return true;
                            default:
                                // WHERE_THE_OUTLIER_HIDES at STAGE4 and TRIPPING_THE_KEY_FANTASTIC
                                // at STAGE5 each return true on their own.
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.WHERE_THE_OUTLIER_HIDES] == SaveSystem.Quest.STAGE4) { return true; }
                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.TRIPPING_THE_KEY_FANTASTIC] == SaveSystem.Quest.STAGE5) { return true; }
                                // HOME_SWEET_MELODY at STAGE0 or STAGE2 returns true. Otherwise
                                // THROUGH_LOVE_COMES_TRUTH at STAGE1, STAGE2 or STAGE4 does.
                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.HOME_SWEET_MELODY])
                                {
                                    case SaveSystem.Quest.STAGE0: return true; 
                                    case SaveSystem.Quest.STAGE2: return true;
                                    default:
                                        switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THROUGH_LOVE_COMES_TRUTH])
                                        {
                                            case SaveSystem.Quest.STAGE1: return true;
                                            case SaveSystem.Quest.STAGE2: return true;
                                            case SaveSystem.Quest.STAGE4: return true;
                                            default:
                                                // HOME_SWEET_MELODY at STAGE4 returns true.
                                                // QUESTCOMPLETE counts only with
                                                // TRIPPING_THE_KEY_FANTASTIC at STAGE3 to STAGE5.
                                                // Other values fall through to the checks below.
                                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.HOME_SWEET_MELODY])
                                                {
                                                    case SaveSystem.Quest.STAGE4: return true;
                                                    case SaveSystem.Quest.QUESTCOMPLETE:
                                                        switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.TRIPPING_THE_KEY_FANTASTIC])
                                                        {
                                                            case SaveSystem.Quest.STAGE3: return true;
                                                            case SaveSystem.Quest.STAGE4: return true;
                                                            case SaveSystem.Quest.STAGE5: return true;
                                                        }
                                                        break;
                                                }
                                                // FISHING_FOR_COMPLIMENTS at STAGE5 lights HEARTHINN
                                                // by itself.
                                                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FISHING_FOR_COMPLIMENTS] == SaveSystem.Quest.STAGE5) { return true; }
                                                    // WHERE_THE_OUTLIER_HIDES at STAGE2 returns true.
                                                    // STAGE0 counts only once THE_SHADOW_WE_LEFT_BEHIND
                                                    // is no longer LOCKED.
                                                    switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.WHERE_THE_OUTLIER_HIDES])
                                                    {
                                                        case SaveSystem.Quest.STAGE0:
                                                            if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.THE_SHADOW_WE_LEFT_BEHIND] != SaveSystem.Quest.LOCKED) { return true; }
                                                            break;
                                                        case SaveSystem.Quest.STAGE2: return true;
                                                    }
                                                // This is the last HEARTHINN test: FINDING_THE_FACE
                                                // at STAGE0 to STAGE2, STAGE4, STAGE5 or STAGE7.
                                                // STAGE6 and any other value leave the result false.
                                                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.FINDING_THE_FACE])
                                                {
                                                    case SaveSystem.Quest.STAGE0: return true;
                                                    case SaveSystem.Quest.STAGE1: return true;
                                                    case SaveSystem.Quest.STAGE2: return true;
                                                    case SaveSystem.Quest.STAGE4: return true;
                                                    case SaveSystem.Quest.STAGE5: return true;
                                                    case SaveSystem.Quest.STAGE7: return true;
                                                }
                                                break;
                                        }
                                        break;
                                }
                                break;
                        }
                        break;
                }
                break;
            case AREA.ASTRAL_TEMPLE:
                // ASTRAL_TEMPLE lights for PUMPKIN_TALES at STAGE0 or STAGE1. At any other stage
                // it needs LEVELS entry 21 COMPLETE and DEATH_REFLECTED at INACTIVE or STAGE0 to
                // STAGE3.
                switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.PUMPKIN_TALES])
                {
                    case SaveSystem.Quest.STAGE0: return true;
                    case SaveSystem.Quest.STAGE1: return true;
                    default:
                        if (GameMaster.GM.Save.Data.LEVELS[21].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
                        {
                            switch (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.DEATH_REFLECTED])
                            {
                                case SaveSystem.Quest.INACTIVE: return true;
                                case SaveSystem.Quest.STAGE0: return true;
                                case SaveSystem.Quest.STAGE1: return true;
                                case SaveSystem.Quest.STAGE2: return true;
                                case SaveSystem.Quest.STAGE3: return true;
                            }
                        }
                        break;
                }
                break;
            case AREA.BRIDGE:
                // BRIDGE lights only while PUMPKIN_TALES is at STAGE3.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.Q_KEY.PUMPKIN_TALES] == SaveSystem.Quest.STAGE3) { return true; }
                break;
        }

        // Reached when no condition in the case for LOCATION matched, or when LOCATION is a value
        // with no case. Awake then deactivates the marker.
        return false;
    }
}
