/*
 * Runs one button in a grid of feats. Each instance gets an ID_NUM in the inspector, and that
 * member chooses a fixed slot in the saved achievement list, a title, a description, a locked or
 * unlocked icon, a player colour and, for some feats, a menu background. Awake caches the icon
 * renderer and sets the reward flag. OnEnable reads the save and fills TITLE, TEXT, the icon and
 * COMPLETION. Select and Press send that text to the shared UI and open the feat window, passing
 * it this component. The two ACTIVATE_REWARD methods write a choice into PlayerOptions, apply it
 * and save the options.
 */
using UnityEngine;

/// <summary>
/// One component per feat button, working through the static GameMaster.GM for UI, save data, menu
/// sprites and colour control. The GameObject needs at least one child that carries a
/// SpriteRenderer. The UI object must also hold the FEAT_WINDOW component at the fixed child path
/// that Press walks.
/// </summary>
public class FEAT_BUTTON : MonoBehaviour
{
    /// <summary>
    /// Member order matters here. ID21 is declared before ID20, so ID21's underlying value is 20
    /// and ID20's is 21; every other member's value equals the number in its name. The switches
    /// below match on members and index arrays by the number in the name, so ID21 still reads slot
    /// 21. Unity stores an enum field by its underlying value, so inserting or reordering members
    /// changes which feat an already configured button points to.
    /// </summary>
    public enum ID_NUM { ID0, ID1, ID2, ID3, ID4, ID5, ID6, ID7, ID8, ID9, ID10, ID11, ID12, ID13, ID14, ID15, ID16, ID17, ID18, ID19,ID21,ID20, ID22, ID23, ID24, ID25, ID26, ID27, ID28, ID29, ID30, ID31, ID32, ID33, ID34, ID35, ID36, ID37, ID38, ID39}

    /// <summary>
    /// Set per instance in the inspector, and the only input that tells every switch which feat
    /// this button stands for. All 40 members have a case in OnEnable, RE_CHECK and
    /// ACTIVATE_REWARD_COLOR, so any chosen member yields a title, text, icon and colour.
    /// </summary>
    public ID_NUM ID;
    int NUM;
    /// <summary>
    /// Awake sets this true for 19 members. Those are exactly the 19 members that
    /// ACTIVATE_REWARD_MENU maps to a background number, so the two switches have to be edited
    /// together. The value never changes after Awake and is passed to the feat window on each
    /// Press.
    /// </summary>
    bool REWARD = false;
    bool LOCKED = false;
    /// <summary>
    /// SpriteRenderer on the first child, cached once by Awake. OnEnable swaps its sprite between
    /// the locked and unlocked icon, and Press hands the current sprite to the feat window.
    /// </summary>
    SpriteRenderer DISP;
    /// <summary>
    /// Description that Press draws, filled by OnEnable from the save state. It is null until
    /// OnEnable has run once.
    /// </summary>
    string TEXT;
    /// <summary>
    /// Title that Select draws and Press passes to the feat window. OnEnable fills it, and several
    /// feats use "HIDDEN" while they are not completed.
    /// </summary>
    string TITLE;
    /// <summary>
    /// Whether this feat's save slot read COMPLETED at the most recent OnEnable. It chooses the
    /// icon set, is passed to the feat window, and gates the RE_CHECK call in Press. It is not
    /// refreshed while the object stays enabled, so a completion recorded in the meantime shows
    /// only after the next enable.
    /// </summary>
    bool COMPLETION;

    //during awake, get the display and set whether this feat has a reward
    private void Awake()
    {
        // GetChild(0) takes the first child in hierarchy order, so the icon object must stay first
        // under the button, and a button with no children makes GetChild throw. Unity runs Awake
        // before OnEnable on the same component, which is why DISP exists by the time OnEnable
        // assigns its sprite.
        DISP = transform.GetChild(0).GetComponent<SpriteRenderer>();
        // This switch only ever sets REWARD to true. Cases that leave it alone keep the field's
        // false initializer, and Awake runs once per component. Case by case, the true members are
        // ID0 to ID4, ID6, ID13, ID16 to ID18, ID21, ID23 to ID25, ID27, ID28, ID34, ID38 and
        // ID39.
        switch(ID)
        {
            // Reached only when ID holds a value with no declared member; REWARD then stays false.
            default:
                {
                    break;
                }
            #region ID's

            //set ID to correct reward unlocks
            case ID_NUM.ID0:
                {
                    // Flagged because ACTIVATE_REWARD_MENU maps ID0 to background 0.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID1:
                {
                    // ID1 pairs with background 2 in ACTIVATE_REWARD_MENU, not 1; the background
                    // numbers do not follow feat numbers.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID2:
                {
                    // ID2 pairs with background 1.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID3:
                {
                    // ID3 pairs with background 4.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID4:
                {
                    // ID4 pairs with background 5.
                    REWARD = true;
                    break;
                }
            //some ID's do not have any reward setting
            case ID_NUM.ID5:
                {
                    // REWARD stays false, which matches ACTIVATE_REWARD_MENU having no ID5 case.
                    // ACTIVATE_REWARD_COLOR does have one and maps ID5 to COLOR6.
                    break;
                }
            case ID_NUM.ID6:
                {
                    // ID6 pairs with background 6.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID7:
                {
                    // ID7 has no reward flag and no background case, though it still has a colour
                    // case (COLOR8).
                    break;
                }
            case ID_NUM.ID8:
                {
                    break;
                }
            case ID_NUM.ID9:
                {
                    break;
                }
            case ID_NUM.ID10:
                {
                    break;
                }
            case ID_NUM.ID11:
                {
                    break;
                }
            case ID_NUM.ID12:
                {
                    break;
                }
            case ID_NUM.ID13:
                {
                    // ID13 pairs with background 7.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID14:
                {
                    break;
                }
            case ID_NUM.ID15:
                {
                    break;
                }
            case ID_NUM.ID16:
                {
                    // ID16 pairs with background 8.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID17:
                {
                    // ID17 pairs with background 14.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID18:
                {
                    // ID18 pairs with background 3.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID19:
                {
                    break;
                }
            // Listed before ID20 because of the enum's declaration order. REWARD true here pairs
            // with background 16.
            case ID_NUM.ID21:
                {
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID20:
                {
                    // ID20 has no reward flag and no background case.
                    break;
                }
            case ID_NUM.ID22:
                {
                    break;
                }
            case ID_NUM.ID23:
                {
                    // ID23 pairs with background 17.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID24:
                {
                    // ID24 pairs with background 9.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID25:
                {
                    // ID25 pairs with background 10.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID26:
                {
                    break;
                }
            case ID_NUM.ID27:
                {
                    // ID27 pairs with background 11.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID28:
                {
                    // ID28 pairs with background 12.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID29:
                {
                    break;
                }
            case ID_NUM.ID30:
                {
                    break;
                }
            case ID_NUM.ID31:
                {
                    break;
                }
            case ID_NUM.ID32:
                {
                    break;
                }
            case ID_NUM.ID33:
                {
                    break;
                }
            case ID_NUM.ID34:
                {
                    // ID34 pairs with background 13.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID35:
                {
                    break;
                }
            case ID_NUM.ID36:
                {
                    break;
                }
            case ID_NUM.ID37:
                {
                    break;
                }
            case ID_NUM.ID38:
                {
                    // ID38 pairs with background 18, the highest number ACTIVATE_REWARD_MENU
                    // writes.
                    REWARD = true;
                    break;
                }
            case ID_NUM.ID39:
                {
                    // ID39 pairs with background 15.
                    REWARD = true;
                    break;
                }
                #endregion
        }

    }

    //display title text
    public void Select()
    {
        // Draws TITLE through the shared DISPLAY_TEXT at the UI object's position plus TITLEORG,
        // so the title follows the UI object wherever it sits. It shows whatever OnEnable last
        // stored. The 8 and 18 arguments are the same ones Press uses.
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, TITLE, GameMaster.GM.UI.transform.position + TITLEORG);
    }

    //set tex to relevant in game text
    //activate the RE-CHECK if this feat was already completed once, to set any secret stuff again
    public void Press()
    {
        // Runs first, before OpenMenu and the description is drawn. Moving it after DISPLAY_TEXT
        // would make it run after the description has been requested.
        GameMaster.GM.UI.CLEAR_TEXT();
        // Opens the FEAT_WINDOW screen before the description text and the window contents are
        // set.
        GameMaster.GM.UI.OpenMenu(UI.MenuScreen.FEAT_WINDOW);
        // Same call shape as Select, but with TEXT and the ORG offset. For example, with the UI at
        // (0,0,0) the description origin is (2,40,0), while Select's title sits at (-13,-52,0).
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, TEXT, GameMaster.GM.UI.transform.position + ORG);
        // Reaches FEAT_WINDOW by a fixed path: the UI's first child, then its second child, then
        // that object's fifth child. Adding, removing or reordering children along that path makes
        // GetChild pick another object or throw. If the component is absent there, GetComponent
        // returns null and the call throws. The window receives the current icon, TITLE, REWARD,
        // this component and COMPLETION.
        GameMaster.GM.UI.transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<FEAT_WINDOW>().LAUNCHWINDOW(DISP.sprite, TITLE, REWARD, this, COMPLETION);
        // RE_CHECK runs only for a feat the last OnEnable saw as completed, and only after the
        // window has been launched. RE_CHECK then reads the same save slot again before calling
        // FEAT_DOUBLE_CHECK.
        if (COMPLETION == true)
        { RE_CHECK(); }
    }

    /// <summary>
    /// Offset from the UI object's position for the description drawn by Press. As a field
    /// initializer it is set when the component is created, before Awake, regardless of where it
    /// sits in the file.
    /// </summary>
    Vector3 ORG = new Vector3(2f, 40f, 0);
    /// <summary>
    /// Offset from the UI object's position for the title drawn by Select. It is likewise
    /// initialized at creation.
    /// </summary>
    Vector3 TITLEORG = new Vector3(-13f, -52f, 0);

    //if this feat was already completed, in some feats during certain events in game, this secret feature unlocks
    private void RE_CHECK()
    {
        // Maps the member to the save slot with the same number. It calls FEAT_DOUBLE_CHECK with
        // that number only when the slot reads COMPLETED; for example, ID12 checks
        // ACHIEVEMENTS[12] and calls FEAT_DOUBLE_CHECK(12). Press already requires COMPLETION, so
        // the inner test changes the outcome only if the slot changed after the last OnEnable.
        switch (ID)
        {
            default:
                {
                    // Values with no declared member skip FEAT_DOUBLE_CHECK entirely.
                    break;
                }
            case ID_NUM.ID0:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[0] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        // The argument is a plain int slot number, not the enum value, so it stays
                        // correct for the swapped ID20 and ID21 members too.
                        GameMaster.GM.FEAT_DOUBLE_CHECK(0);
                    }
                    break;
                }
            case ID_NUM.ID1:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[1] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(1);
                    }
                    break;
                }
            case ID_NUM.ID2:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[2] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(2);
                    }
                    break;
                }
            case ID_NUM.ID3:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[3] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(3);
                    }
                    break;
                }
            case ID_NUM.ID4:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[4] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(4);
                    }
                    break;
                }
            case ID_NUM.ID5:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[5] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(5);
                    }
                    break;
                }
            case ID_NUM.ID6:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[6] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(6);
                    }
                    break;
                }
            case ID_NUM.ID7:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(7);
                    }
                    break;
                }
            case ID_NUM.ID8:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[8] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(8);
                    }
                    break;
                }
            case ID_NUM.ID9:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[9] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(9);
                    }
                    break;
                }
            case ID_NUM.ID10:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[10] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(10);
                    }
                    break;
                }
            case ID_NUM.ID11:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[11] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(11);
                    }
                    break;
                }
            case ID_NUM.ID12:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[12] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(12);
                    }
                    break;
                }
            case ID_NUM.ID13:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[13] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(13);
                    }
                    break;
                }
            case ID_NUM.ID14:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(14);
                    }
                    break;
                }
            case ID_NUM.ID15:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(15);
                    }
                    break;
                }
            case ID_NUM.ID16:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[16] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(16);
                    }
                    break;
                }
            case ID_NUM.ID17:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[17] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(17);
                    }
                    break;
                }
            case ID_NUM.ID18:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[18] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(18);
                    }
                    break;
                }
            case ID_NUM.ID19:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[19] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(19);
                    }
                    break;
                }
            // ID21 reads slot 21 and passes 21, the number in its name, even though its underlying
            // enum value is 20.
            case ID_NUM.ID21:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[21] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(21);
                    }
                    break;
                }
            // ID20 reads slot 20 and passes 20, although its underlying value is 21.
            case ID_NUM.ID20:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[20] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(20);
                    }
                    break;
                }
            case ID_NUM.ID22:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[22] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(22);
                    }
                    break;
                }
            case ID_NUM.ID23:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[23] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(23);
                    }
                    break;
                }
            case ID_NUM.ID24:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[24] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(24);
                    }
                    break;
                }
            case ID_NUM.ID25:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[25] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(25);
                    }
                    break;
                }
            case ID_NUM.ID26:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[26] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(26);
                    }
                    break;
                }
            case ID_NUM.ID27:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[27] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(27);
                    }
                    break;
                }
            case ID_NUM.ID28:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[28] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(28);
                    }
                    break;
                }
            case ID_NUM.ID29:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[29] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(29);
                    }
                    break;
                }
            case ID_NUM.ID30:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[30] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(30);
                    }
                    break;
                }
            case ID_NUM.ID31:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[31] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(31);
                    }
                    break;
                }
            case ID_NUM.ID32:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[32] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(32);
                    }
                    break;
                }
            case ID_NUM.ID33:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[33] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(33);
                    }
                    break;
                }
            case ID_NUM.ID34:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[34] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(34);
                    }
                    break;
                }
            case ID_NUM.ID35:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[35] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(35);
                    }
                    break;
                }
            case ID_NUM.ID36:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[36] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(36);
                    }
                    break;
                }
            case ID_NUM.ID37:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[37] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(37);
                    }
                    break;
                }
            case ID_NUM.ID38:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[38] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.FEAT_DOUBLE_CHECK(38);
                    }
                    break;
                }
            case ID_NUM.ID39:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[39] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        // Index 39 is the highest slot read in this method; ACHIEVEMENTS needs at
                        // least 40 entries for this read to succeed.
                        GameMaster.GM.FEAT_DOUBLE_CHECK(39);
                    }
                    break;
                }
        }
    }

    //sets TEXT to relevant feats, as well as includes unlock condition, or the discovery once unlocked. '*' is used as a linebreaker
    //also tells whether a feat was complete
    private void OnEnable()
    {
        // Rebuilds the display from the save every time the component becomes enabled, not once,
        // so disabling and re-enabling the button picks up newly completed feats. Each case has
        // the same shape. If ACHIEVEMENTS[n] equals COMPLETED, it sets the past-tense text,
        // UNLOCKED_FEATS[n] and COMPLETION true. Any other ACHIEVEMENT value gives the goal text,
        // LOCKED_FEATS[n] and COMPLETION false. Both sprite arrays therefore need at least 40
        // entries.
        switch(ID)
        {
            // A value with no declared member leaves TITLE, TEXT and COMPLETION as they were
            // (null, null and false on the first enable), and leaves the icon sprite unchanged.
            default:
                {
                    break;
                }
            case ID_NUM.ID0:
                {
                    // For example, a save with ACHIEVEMENTS[0] set to COMPLETED gives the title
                    // "CLOWNED ON", the past-tense description and UNLOCKED_FEATS[0], and makes a
                    // later Press call RE_CHECK.
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[0] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "CLOWNED ON";
                        TEXT = "COMPLETED THE*CIRCUS AREA.";
                        // The sprite index must match the save slot; UNLOCKED_FEATS and
                        // LOCKED_FEATS are indexed in parallel with ACHIEVEMENTS.
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[0];
                        // This true value is what lets Press call RE_CHECK for this button.
                        COMPLETION = true;
                    }
                    else 
                    {
                        // The title is the same in both branches, so Select shows the real name
                        // even before completion, unlike the "HIDDEN" entries below.
                        TITLE = "CLOWNED ON";
                        TEXT = "COMPLETE THE CIRCUS AREA.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[0];
                        // Set explicitly because COMPLETION survives between enables. If the slot
                        // no longer reads COMPLETED, this branch clears a value left from an
                        // earlier enable.
                        COMPLETION = false; 
                    }
                    break;
                }
            case ID_NUM.ID1:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[1] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "JOKE RUINED";
                        TEXT = "CLEARED THE RUINS*AREA.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[1];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "JOKE RUINED";
                        TEXT = "CLEAR THE RUINS*AREA.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[1];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID2:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[2] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "MUCKIN ABOUT";
                        TEXT = "CLEARED THE SWAMP*AREA.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[2];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "MUCKIN ABOUT";
                        TEXT = "CLEAR THE SWAMP*AREA.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[2];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID3:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[3] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "GRAVE SITUATION";
                        TEXT = "CLEARED THE CRYPT*AREA.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[3];
                        COMPLETION = true;
                    }
                    else 
                    {
                        // ID3 hides its title and goal until completed, showing "HIDDEN" and
                        // "UNKNOWN OBJECTIVE." instead. ID4, ID7, ID14, ID22, ID27, ID30, ID34,
                        // ID38 and ID39 use the same locked text.
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[3];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID4:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[4] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "TOLLED BELL";
                        TEXT = "CLEARED THE ASTRAL*AREA.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[4];
                        COMPLETION = true;
                    }
                    else 
                    {
                        // Hidden like ID3, although this feat carries a background reward (5) once
                        // completed.
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[4];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID5:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[5] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "ACROBAT";
                        TEXT = "COMPLETED A BOSS*WITHOUT BEING HIT.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[5];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "ACROBAT";
                        TEXT = "COMPLETE A BOSS*WITHOUT BEING HIT.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[5];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID6:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[6] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "THAT'S RICH";
                        TEXT = "GATHERED 999*COINS.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[6];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "THAT'S RICH";
                        // The locked text here fits on one line with no '*', while the completed
                        // text splits it across two.
                        TEXT = "GATHER 999 COINS.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[6];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID7:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "HERO";
                        TEXT = "RESCUED A MAGE.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[7];
                        COMPLETION = true;
                    }
                    else 
                    {
                        // Hidden until completed; this feat has no background reward.
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[7];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID8:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[8] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "NERDY";
                        TEXT = "FOUND A LOST*BOOK.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[8];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "NERDY";
                        TEXT = "FIND A LOST BOOK.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[8];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID9:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[9] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "EDGEY";
                        TEXT = "FOUND AN OATHBLADE.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[9];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "EDGEY";
                        TEXT = "FIND AN OATHBLADE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[9];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID10:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[10] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "ROSEY";
                        TEXT = "FOUND AN ARDEL*ROSE.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[10];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "ROSEY";
                        TEXT = "FIND AN ARDEL*ROSE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[10];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID11:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[11] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "ANY QUARTERS?";
                        TEXT = "COMPLETED AN*ARCADE RUN.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[11];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "ANY QUARTERS?";
                        TEXT = "COMPLETED AN ARCADE*RUN.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[11];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID12:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[12] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "NOT EVEN CLOSE";
                        TEXT = "BEATEN BOSS*WITH 1 HP.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[12];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "NOT EVEN CLOSE";
                        TEXT = "BEAT A BOSS*WITH 1 HP.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[12];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID13:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[13] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "A GOOD JOB";
                        TEXT = "EARNED RANK 1*IN ARCADE MODE.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[13];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "A GOOD JOB";
                        TEXT = "EARN RANK 1 IN*ARCADE MODE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[13];
                        COMPLETION = false;
                    }
                    break;
                }
            case ID_NUM.ID14:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "MAKING FRIENDS";
                        TEXT = "RESCUED ALL THE*PETRIFIED MAGES.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[14];
                        COMPLETION = true;
                    }
                    else 
                    {
                        // Another hidden entry, with no background reward flag.
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[14];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID15:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "MEDALER";
                        TEXT = "EARNED YOUR FIRST*MEDAL.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[15];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "MEDALER";
                        TEXT = "EARN YOUR FIRST*MEDAL.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[15];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID16:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[16] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "QUICK WIT";
                        TEXT = "EARNED 20 SPEED*MEDALS.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[16];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "QUICK WIT";
                        TEXT = "EARN 20 SPEED*MEDALS.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[16];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID17:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[17] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "NICE ARM";
                        TEXT = "EARNED 20 LONGSHOT*MEDALS.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[17];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "NICE ARM";
                        TEXT = "EARN 20 LONGSHOT*MEDALS.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[17];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID18:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[18] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "TARGET TESTER";
                        TEXT = "EARNED 20 TARGET*MEDALS.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[18];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "TARGET TESTER";
                        TEXT = "EARN 20 TARGET*MEDALS.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[18];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID19:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[19] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "INN NEED";
                        // The + joins constant strings into one value and adds no separator, so
                        // every '*' break has to sit inside the literals.
                        TEXT = "HELPED SARIAH SOLVE*" +
                            "HER BAKING ISSUE.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[19];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "INN NEED";
                        TEXT = "HELP SARIAH SOLVE*" +
                            "HER PROBLEM.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[19];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID21:
                {
                    // Placed before ID20 as in the enum, but it reads slot 21 and sprite index 21
                    // by the number in its name.
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[21] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "FRIEND ZONED";
                        TEXT = "HELPED WILLOW GET*" +
                            "A DATE WITH*" +
                            "HAWK.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[21];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "FRIEND ZONED";
                        TEXT = "HELP WILLOW MAKE*" +
                            "HER MOVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[21];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID20:
                {
                    // Reads slot 20 and sprite index 20, although the enum value of ID20 is 21.
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[20] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "KNIGHTY";
                        TEXT = "WITNESSED*" +
                            "GENEVIVE'S TRUE*" +
                            "TALENTS.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[20];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "KNIGHTY";
                        TEXT = "HELP GENEVIVE WITH HER FUTURE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[20];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID22:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[22] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "NEWLY SINGLE";
                        TEXT = "REMEMBERED TO*" +
                            "RESCUE CLYDE AND*" +
                            "GOT DUMPED FOR YOUR*" +
                            "TROUBLE.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[22];
                        COMPLETION = true;
                    }
                    else 
                    {
                        // Hidden until completed; no background reward flag.
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[22];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID23:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[23] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "BIRTHDAY GIRL";
                        TEXT = "HELPED YANA HAVE*" +
                            "THE BEST BIRTHDAY*" +
                            "EVER.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[23];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "BIRTHDAY GIRL";
                        TEXT = "HELP YANA MAKE SOME FRIENDS.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[23];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID24:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[24] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "KNIGHT'S OATH";
                        TEXT = "COMPLETED COAL'S*" +
                            "CHALLENGES AND*" +
                            "APPLIED TO THE*" +
                            "KNIGHTS.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[24];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "KNIGHT'S OATH";
                        TEXT = "EARN THE RIGHT TO*" +
                            "APPLY TO*" +
                            "KNIGHTHOOD.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[24];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID25:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[25] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "ANYONE SING?";
                        TEXT = "HELPED KAILANI*" +
                            "SETTLE IN AND*" +
                            "FIND A HOBBY.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[25];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "ANYONE SING?";
                        TEXT = "HELP KAILANI BURN*" +
                            "SOME OF THAT*" +
                            "ENDLESS ENERGY.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[25];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID26:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[26] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "DATE KNIGHT";
                        TEXT = "HELPED BARAX GET*" +
                            "BACK IN THE*" +
                            "SADDLE.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[26];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "DATE KNIGHT";
                        TEXT = "HELP BARAX MOVE*" +
                            "FORWARD.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[26];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID27:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[27] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "FORGIVENESS";
                        TEXT = "RECONCILED WITH*" +
                            "BONNIE.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[27];
                        COMPLETION = true;
                    }
                    else 
                    {
                        // Hidden until completed; this feat carries background 11 once unlocked.
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[27];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID28:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[28] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "SPACED OUT";
                        TEXT = "HELPED ASTRID BUILD*" +
                            "HER OBSERVATORY.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[28];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "SPACED OUT";
                        // The text matches the completed branch, so only the icon and COMPLETION
                        // show the change for this feat.
                        TEXT = "HELP ASTRID BUILD*" +
                            "HER OBSERVATORY.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[28];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID29:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[29] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "SWORDERLY";
                        TEXT = "ASSISTED ELINORE*" +
                            "WITH A*" +
                            "COMPLICATED ORDER.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[29];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "SWORDERLY";
                        TEXT = "ASSIST ELINORE IN*" +
                            "FILLING A*" +
                            "COMPLICATED ORDER.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[29];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID30:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[30] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "WORLD TOUR";
                        TEXT = "HELPED FIONE LEARN ABOUT THE WORLD*" +
                            "BELOW.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[30];
                        COMPLETION = true;
                    }
                    else 
                    {
                        // Hidden until completed; no background reward flag.
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[30];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID31:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[31] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "BANNED BOOK";
                        TEXT = "OPENED DOORS YOU*" +
                            "SHOULDN'T.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[31];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "BANNED BOOK";
                        TEXT = "OPEN A DOOR BETTER LEFT CLOSED.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[31];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID32:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[32] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "SIGN OFFS";
                        TEXT = "EARNED TRENTON'S*" +
                            "APPROVAL FOR YOUR*" +
                            "APPLICATION.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[32];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "SIGN OFFS";
                        // The text is identical in both branches; the icon and COMPLETION alone
                        // distinguish the states.
                        TEXT = "EARN TRENTON'S*" +
                            "APPROVAL FOR YOUR*" +
                            "APPLICATION.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[32];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID33:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[33] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "EYE OPENER";
                        TEXT = "EARNED LYLE'S*" +
                            "APPROVAL ON YOUR*" +
                            "APPLICATION.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[33];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "EYE OPENER";
                        TEXT = "EARN LYLE'S*" +
                            "APPROVAL ON YOUR*" +
                            "KNIGHT APPLICATION.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[33];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID34:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[34] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "SCAVENGER HAUNT";
                        TEXT = "COLLECTED ALL THE*" +
                            "LOST SOULS FOR*" +
                            "RILEY.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[34];
                        COMPLETION = true;
                    }
                    else 
                    {
                        // Hidden until completed; this feat carries background 13.
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[34];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID35:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[35] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "SWEET TOOTH";
                        TEXT = "LEARNED ONE OF*" +
                            "CLAIRE'S RECIPES.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[35];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "SWEET TOOTH";
                        TEXT = "LEARNED ONE OF*" +
                            "CLAIRE'S RECIPES.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[35];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID36:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[36] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "GOURMAGE";
                        TEXT = "LEARNED ALL OF*" +
                            "CLAIRE'S RECIPES.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[36];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "GOURMAGE";
                        TEXT = "LEARN ALL OF*" +
                            "CLAIRE'S RECIPES.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[36];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID37:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[37] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "CARD HEART";
                        TEXT = "WON A GAME OF*" +
                            "CARDS.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[37];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "CARD HEART";
                        TEXT = "WIN A GAME OF*" +
                            "CARDS.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[37];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID38:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[38] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "OATHBOUND";
                        TEXT = "REVIVED OATHBIND.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[38];
                        COMPLETION = true;
                    }
                    else 
                    {
                        // Hidden until completed; this feat carries background 18.
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[38];
                        COMPLETION = false;
                    };
                    break;
                }
            case ID_NUM.ID39:
                {
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[39] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        TITLE = "TOUCH GRASS";
                        TEXT = "DISCOVERED A*" +
                            "SECRET.";
                        DISP.sprite = GameMaster.GM.UI.UNLOCKED_FEATS[39];
                        COMPLETION = true;
                    }
                    else 
                    {
                        TITLE = "HIDDEN";
                        TEXT = "UNKNOWN OBJECTIVE.";
                        // Index 39 is the highest sprite index used, matching the highest save
                        // slot.
                        DISP.sprite = GameMaster.GM.UI.LOCKED_FEATS[39];
                        COMPLETION = false;
                    };
                    break;
                }
        }
    }

    //when reward is selected, set the reward and do the action needed for it to take place
    public void ACTIVATE_REWARD_MENU()
    {
        // Writes the background number for the 19 members that Awake flags with REWARD. They map
        // one to one onto the numbers 0 to 18; for example, ID17 sets 14 and ID18 sets 3. A member
        // without a case, such as ID5, leaves BGSetting as it was, and the lines after the switch
        // still refresh the title art and save.
        switch (ID)
        {
            case ID_NUM.ID0:
                {
                    // ID0 selects background 0, so the title art becomes MENU_SPRITES[0].
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 0;
                    break;
                }
            case ID_NUM.ID1:
                {
                    // ID1 selects 2 and ID2 selects 1; the numbers index MENU_SPRITES, not feats.
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 2;
                    break;
                }
            case ID_NUM.ID2:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 1;
                    break;
                }
            case ID_NUM.ID3:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 4;
                    break;
                }
            case ID_NUM.ID4:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 5;
                    break;
                }
            case ID_NUM.ID6:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 6;
                    break;
                }
            case ID_NUM.ID13:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 7;
                    break;
                }
            case ID_NUM.ID16:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 8;
                    break;
                }
            case ID_NUM.ID17:
                {
                    // ID17 selects 14, out of step with the neighbouring IDs.
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 14;
                    break;
                }
            case ID_NUM.ID18:
                {
                    // ID18 selects 3.
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 3;
                    break;
                }
            case ID_NUM.ID24:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 9;
                    break;
                }
            case ID_NUM.ID25:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 10;
                    break;
                }
            case ID_NUM.ID27:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 11;
                    break;
                }
            case ID_NUM.ID28:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 12;
                    break;
                }
            case ID_NUM.ID34:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 13;
                    break;
                }
            case ID_NUM.ID39:
                {
                    // ID39 selects 15.
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 15;
                    break;
                }
            case ID_NUM.ID21:
                {
                    // The ID21 case sits after ID39 here; case order in a switch does not affect
                    // which case runs.
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 16;
                    break;
                }
            case ID_NUM.ID23:
                {
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 17;
                    break;
                }
            case ID_NUM.ID38:
                {
                    // Value 18 is the highest set here, so MENU_SPRITES needs at least 19 entries.
                    GameMaster.GM.Save.PlayerOptions.BGSetting = 18;
                    break;
                }
        }
        // Looks up the sprite after the switch using the stored BGSetting. For ID24, BGSetting 9
        // shows MENU_SPRITES[9]. If no case ran, the previously stored number is shown again.
        GameMaster.GM.UI.TITLE_ART.sprite = GameMaster.GM.CG.MENU_SPRITES[GameMaster.GM.Save.PlayerOptions.BGSetting];
        // Called after both the setting and the title art are updated, so whatever OptionsSave
        // writes includes the new BGSetting.
        GameMaster.GM.Save.OptionsSave();
    }


    //set player color
    public void ACTIVATE_REWARD_COLOR()
    {
        // Every member has a case here, mapped in declaration order to COLOR1 through COLOR40. ID
        // n gets COLOR n+1, except for the swapped pair: ID21 gets COLOR21 and ID20 gets COLOR22.
        // For example, ID19 gives COLOR20 and ID22 gives COLOR23. Unlike the background switch,
        // this one does not depend on REWARD.
        switch (ID)
        {
            case ID_NUM.ID0:
                {
                    // ID0 gives COLOR1, since the colour names start at 1.
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR1;
                    break;
                }
            case ID_NUM.ID1:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR2;
                    break;
                }
            case ID_NUM.ID2:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR3;
                    break;
                }
            case ID_NUM.ID3:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR4;
                    break;
                }
            case ID_NUM.ID4:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR5;
                    break;
                }
            case ID_NUM.ID5:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR6;
                    break;
                }
            case ID_NUM.ID6:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR7;
                    break;
                }
            case ID_NUM.ID7:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR8;
                    break;
                }
            case ID_NUM.ID8:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR9;
                    break;
                }
            case ID_NUM.ID9:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR10;
                    break;
                }
            case ID_NUM.ID10:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR11;
                    break;
                }
            case ID_NUM.ID11:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR12;
                    break;
                }
            case ID_NUM.ID12:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR13;
                    break;
                }
            case ID_NUM.ID13:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR14;
                    break;
                }
            case ID_NUM.ID14:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR15;
                    break;
                }
            case ID_NUM.ID15:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR16;
                    break;
                }
            case ID_NUM.ID16:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR17;
                    break;
                }
            case ID_NUM.ID17:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR18;
                    break;
                }
            case ID_NUM.ID18:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR19;
                    break;
                }
            case ID_NUM.ID19:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR20;
                    break;
                }
            case ID_NUM.ID21:
                {
                    // ID21 gets COLOR21 from its position in the enum, not its name plus one.
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR21;
                    break;
                }
            case ID_NUM.ID20:
                {
                    // ID20 gets COLOR22, following its later position in the enum.
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR22;
                    break;
                }
            case ID_NUM.ID22:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR23;
                    break;
                }
            case ID_NUM.ID23:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR24;
                    break;
                }
            case ID_NUM.ID24:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR25;
                    break;
                }
            case ID_NUM.ID25:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR26;
                    break;
                }
            case ID_NUM.ID26:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR27;
                    break;
                }
            case ID_NUM.ID27:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR28;
                    break;
                }
            case ID_NUM.ID28:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR29;
                    break;
                }
            case ID_NUM.ID29:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR30;
                    break;
                }
            case ID_NUM.ID30:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR31;
                    break;
                }
            case ID_NUM.ID31:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR32;
                    break;
                }
            case ID_NUM.ID32:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR33;
                    break;
                }
            case ID_NUM.ID33:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR34;
                    break;
                }
            case ID_NUM.ID34:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR35;
                    break;
                }
            case ID_NUM.ID35:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR36;
                    break;
                }
            case ID_NUM.ID36:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR37;
                    break;
                }
            case ID_NUM.ID37:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR38;
                    break;
                }
            case ID_NUM.ID38:
                {
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR39;
                    break;
                }
            case ID_NUM.ID39:
                {
                    // ID39 gives COLOR40, the last colour this switch sets.
                    GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = SaveSystem.COLOR_PREF.COLOR40;
                    break;
                }
        }
        // Applies the colour by reading it back from PlayerOptions, so the HUD and then the player
        // both get the value just written.
        GameMaster.GM.C_CNTRL.SET_HUD(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
        // Runs after SET_HUD with the same stored colour.
        GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
        // Saves after the HUD and player are updated, matching the order ACTIVATE_REWARD_MENU uses
        // for its background.
        GameMaster.GM.Save.OptionsSave();
    }
}
