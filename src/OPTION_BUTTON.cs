/*
 * Drives one options-menu entry, chosen by SETTING, against the saved PlayerOptions on the
 * GameMaster singleton. OnEnable only redraws the entry from saved values: a bar (the parent's
 * first child, 0 to 20 units wide) for graded settings, a tick object (this object's first child)
 * for on/off settings, and a size label drawn through the UI. Adjust changes the saved value by
 * one step in the given direction. Where needed, it applies the value to the engine (mixer,
 * v-sync, screen mode, text speed) and redraws. Every Adjust call ends with OptionsSave.
 */
using UnityEngine;

public class OPTION_BUTTON : MonoBehaviour
{
    /// <summary>
    /// Each value picks which saved option this entry shows and edits; WINDOW, FULL, FIT and REBIND
    /// have no OnEnable case, and REBIND has no Adjust case, so Adjust on it only saves.
    /// </summary>
    public enum OPTION { SFX, VOL, RESO, WINDOW, FULL, FIT, TXT, VSYNC, CAMERA, RUN_TOGGLE, DEATH_RESET, TIMER, REBIND, QUEST_HELPER, GUESTS}
    /// <summary>
    /// Serialized, so each menu object picks its option in the editor and one script type serves
    /// every row.
    /// </summary>
    public OPTION SETTING;
    /// <summary>
    /// Camera step 0 to 5, carried from the switch that sets it to the bar drawing after it; if the
    /// saved camera value matches no listed case, the previous value is drawn again.
    /// </summary>
    int HOLDER;

    /// <summary>
    /// Runs each time the entry becomes active and only mirrors saved values on screen; it applies
    /// nothing to the mixer, screen or quality settings.
    /// </summary>
    private void OnEnable()
    {
        switch (SETTING)
        {
            case OPTION.SFX:
                // Bar width maps volume −80..0 to 0..20 units: at −40, (−40 + 80) / 4 = 10. The x
                // position is −(20 − width), so it moves from −20 at width 0 to 0 at the full
                // width of 20; at −40 it is −10.
                transform.parent.GetChild(0).transform.localScale = new Vector3(Mathf.RoundToInt((GameMaster.GM.Save.PlayerOptions.SFX + 80) / 4f), 1, 1);
                transform.parent.GetChild(0).transform.localPosition = new Vector3(-(20 - Mathf.RoundToInt((GameMaster.GM.Save.PlayerOptions.SFX + 80) / 4f)), 0, 0);
                break;

            case OPTION.VOL:
                // Music volume (OST) uses the same −80..0 range and the same bar mapping.
                transform.parent.GetChild(0).transform.localScale = new Vector3(Mathf.RoundToInt((GameMaster.GM.Save.PlayerOptions.OST + 80) / 4f), 1, 1);
                transform.parent.GetChild(0).transform.localPosition = new Vector3(-(20 - Mathf.RoundToInt((GameMaster.GM.Save.PlayerOptions.OST + 80) / 4f)), 0, 0);
                break;

            case OPTION.CAMERA:
                // Turns the saved camera enum into a number 0 to 5 for the bar.
                switch (GameMaster.GM.Save.PlayerOptions.CAM)
                {
                    case SaveSystem.CAMERA_SETTING.TILE0:
                        HOLDER = 0; break;
                    case SaveSystem.CAMERA_SETTING.TILE1:
                        HOLDER = 1; break;
                    case SaveSystem.CAMERA_SETTING.TILE2:
                        HOLDER = 2; break;
                    case SaveSystem.CAMERA_SETTING.TILE3:
                        HOLDER = 3; break;
                    case SaveSystem.CAMERA_SETTING.TILE4:
                        HOLDER = 4; break;
                    case SaveSystem.CAMERA_SETTING.TILE5:
                        HOLDER = 5; break;
                }

                // Each camera step is 4 units of bar, so TILE5 gives the full width 20 at x 0 and
                // TILE2 gives width 8 at x −12.
                transform.parent.GetChild(0).transform.localScale = new Vector3(Mathf.RoundToInt(HOLDER * 4), 1, 1);
                transform.parent.GetChild(0).transform.localPosition = new Vector3(-(20 - Mathf.RoundToInt(HOLDER * 4)), 0, 0);
                break;

            case OPTION.RESO:
                // Shows the stored size as width X height, e.g. 1280X720, at an offset of (29, 22)
                // from the UI object; after FULL or FIT this is the display's size, not a table
                // entry.
                GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, GameMaster.GM.Save.PlayerOptions.X.ToString() + "X" + GameMaster.GM.Save.PlayerOptions.Y.ToString(), GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                break;

            case OPTION.VSYNC:
                // The child acts as the tick mark: shown when v-sync is saved as on, hidden
                // otherwise.
                if(GameMaster.GM.Save.PlayerOptions.VSync == true)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                break;

            case OPTION.TXT:
                // Text speed 0..5 uses the same 4-units-per-step bar as the camera, so speed 3
                // gives width 12 at x −8.
                transform.parent.GetChild(0).transform.localScale = new Vector3(Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.TXT * 4), 1, 1);
                transform.parent.GetChild(0).transform.localPosition = new Vector3(-(20 - Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.TXT * 4)), 0, 0);
                break;

            case OPTION.GUESTS:
                // On/off options show their tick child for ON and hide it for OFF; the same
                // pattern repeats for the helper, run, death-reset and timer toggles below.
                switch(GameMaster.GM.Save.PlayerOptions.GUESTS)
                {
                    case SaveSystem.TOGGLE.OFF:
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                    case SaveSystem.TOGGLE.ON:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                }
                break;

            case OPTION.QUEST_HELPER:
                switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
                {
                    case SaveSystem.TOGGLE.OFF:
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                    case SaveSystem.TOGGLE.ON:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                }
                break;

            case OPTION.RUN_TOGGLE:
                switch (GameMaster.GM.Save.PlayerOptions.RUN_TOGGLE)
                {
                    case SaveSystem.TOGGLE.OFF:
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                    case SaveSystem.TOGGLE.ON:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                }
                break;

            case OPTION.DEATH_RESET:
                switch (GameMaster.GM.Save.PlayerOptions.DEATH_RESET)
                {
                    case SaveSystem.TOGGLE.OFF:
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                    case SaveSystem.TOGGLE.ON:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                }
                break;

            case OPTION.TIMER:
                switch (GameMaster.GM.Save.PlayerOptions.TIMER)
                {
                    case SaveSystem.TOGGLE.OFF:
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                    case SaveSystem.TOGGLE.ON:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                }
                break;
        }        
    }

    /// <summary>
    /// Changes this entry's option by one step. Up sets the direction for graded settings and the
    /// resolution list, and is ignored by the on/off options, which simply flip. No case returns
    /// early, so every call reaches the save at the end.
    /// </summary>
    public void Adjust(bool Up)
    {
        switch (SETTING)
        {
            case OPTION.GUESTS:
                // Flips the saved value and the tick child together, so the display keeps in step
                // with the save.
                switch (GameMaster.GM.Save.PlayerOptions.GUESTS)
                {
                    case SaveSystem.TOGGLE.OFF:
                        GameMaster.GM.Save.PlayerOptions.GUESTS = SaveSystem.TOGGLE.ON;
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;

                    case SaveSystem.TOGGLE.ON:
                        GameMaster.GM.Save.PlayerOptions.GUESTS = SaveSystem.TOGGLE.OFF;
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                }
                break;

            case OPTION.QUEST_HELPER:
                switch (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER)
                {
                    case SaveSystem.TOGGLE.OFF:
                        GameMaster.GM.Save.PlayerOptions.QUEST_HELPER = SaveSystem.TOGGLE.ON;
                        transform.GetChild(0).gameObject.SetActive(true);
                        // Turning the helper on while in game with a level loaded calls that
                        // level's EVENT_CHECK straight away. The state and null test skip the call
                        // in menus or when no level exists. Turning the helper off makes no such
                        // call.
                        if(GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME && GameMaster.GM.LEVEL != null)
                        {
                            GameMaster.GM.LEVEL.EVENT_CHECK();
                        }
                        break;

                    case SaveSystem.TOGGLE.ON:
                        GameMaster.GM.Save.PlayerOptions.QUEST_HELPER = SaveSystem.TOGGLE.OFF;
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                }
                break;

            case OPTION.RUN_TOGGLE:
                switch (GameMaster.GM.Save.PlayerOptions.RUN_TOGGLE)
                {
                    case SaveSystem.TOGGLE.OFF:
                        GameMaster.GM.Save.PlayerOptions.RUN_TOGGLE = SaveSystem.TOGGLE.ON;
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;

                    case SaveSystem.TOGGLE.ON:
                        GameMaster.GM.Save.PlayerOptions.RUN_TOGGLE = SaveSystem.TOGGLE.OFF;
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                }
                break;

            case OPTION.TIMER:
                switch (GameMaster.GM.Save.PlayerOptions.TIMER)
                {
                    case SaveSystem.TOGGLE.OFF:
                        GameMaster.GM.Save.PlayerOptions.TIMER = SaveSystem.TOGGLE.ON;
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;

                    case SaveSystem.TOGGLE.ON:
                        GameMaster.GM.Save.PlayerOptions.TIMER = SaveSystem.TOGGLE.OFF;
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                }
                break;

            case OPTION.DEATH_RESET:
                switch (GameMaster.GM.Save.PlayerOptions.DEATH_RESET)
                {
                    case SaveSystem.TOGGLE.OFF:
                        GameMaster.GM.Save.PlayerOptions.DEATH_RESET = SaveSystem.TOGGLE.ON;
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;

                    case SaveSystem.TOGGLE.ON:
                        GameMaster.GM.Save.PlayerOptions.DEATH_RESET = SaveSystem.TOGGLE.OFF;
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;

                }
                break;

            case OPTION.VSYNC:
                // V-sync is the only toggle here that is also applied to the engine at once:
                // vSyncCount 1 waits for every vertical blank, and 0 stops waiting.
                if (GameMaster.GM.Save.PlayerOptions.VSync == true)
                {
                    transform.GetChild(0).gameObject.SetActive(false);
                    GameMaster.GM.Save.PlayerOptions.VSync = false;
                    QualitySettings.vSyncCount = 0;
                }
                else
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                    GameMaster.GM.Save.PlayerOptions.VSync = true;
                    QualitySettings.vSyncCount = 1;
                }
                break;

            case OPTION.TXT:
                if (Up)
                {
                    // Text speed steps by 1 and is clamped to 0..5, so up at 5 stays 5 and down at
                    // 0 stays 0. The bar is then redrawn, and UI.ApplyTextSpeed is called so the
                    // UI picks up the new value.
                    GameMaster.GM.Save.PlayerOptions.TXT = Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.Save.PlayerOptions.TXT + 1, 0, 5));
                }
                else
                {
                    GameMaster.GM.Save.PlayerOptions.TXT = Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.Save.PlayerOptions.TXT - 1, 0, 5));
                }
                transform.parent.GetChild(0).transform.localScale = new Vector3(Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.TXT * 4), 1, 1);
                transform.parent.GetChild(0).transform.localPosition = new Vector3(-(20 - Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.TXT * 4)), 0, 0);
                GameMaster.GM.UI.ApplyTextSpeed();
                break;

            case OPTION.SFX:
                if (Up)
                {
                    // Volume steps by 4 within −80..0. From −78, down gives −82, which is clamped
                    // to −80; from −2, up gives 2, clamped to 0. Rounding keeps the saved value
                    // whole.
                    GameMaster.GM.Save.PlayerOptions.SFX = Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.Save.PlayerOptions.SFX + 4, -80f, 0f));
                }
                else
                {
                    GameMaster.GM.Save.PlayerOptions.SFX = Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.Save.PlayerOptions.SFX - 4, -80f, 0f));
                }
                // Pushes the new value into the mixer's exposed SFXVol parameter so it is heard at
                // once, then redraws the bar with the same mapping as OnEnable.
                GameMaster.GM.Mixer.SetFloat("SFXVol", GameMaster.GM.Save.PlayerOptions.SFX);
                transform.parent.GetChild(0).transform.localScale = new Vector3(Mathf.RoundToInt((GameMaster.GM.Save.PlayerOptions.SFX + 80) / 4f), 1, 1);
                transform.parent.GetChild(0).transform.localPosition = new Vector3(-(20 - Mathf.RoundToInt((GameMaster.GM.Save.PlayerOptions.SFX + 80) / 4f)), 0, 0);
                break;

            case OPTION.VOL:
                if (Up)
                {
                    GameMaster.GM.Save.PlayerOptions.OST = Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.Save.PlayerOptions.OST + 4, -80f, 0f));
                }
                else
                {
                    GameMaster.GM.Save.PlayerOptions.OST = Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.Save.PlayerOptions.OST - 4, -80f, 0f));
                }
                // Music goes through the mixer's OSTVol parameter in the same way.
                GameMaster.GM.Mixer.SetFloat("OSTVol", GameMaster.GM.Save.PlayerOptions.OST);
                transform.parent.GetChild(0).transform.localScale = new Vector3(Mathf.RoundToInt((GameMaster.GM.Save.PlayerOptions.OST + 80) / 4f), 1, 1);
                transform.parent.GetChild(0).transform.localPosition = new Vector3(-(20 - Mathf.RoundToInt((GameMaster.GM.Save.PlayerOptions.OST + 80) / 4f)), 0, 0);
                break;

            case OPTION.CAMERA:
                // Camera steps run TILE0 to TILE5 with no wrap: up at TILE5 and down at TILE0 keep
                // the current step but still set HOLDER and redraw.
                if (Up)
                {
                    switch (GameMaster.GM.Save.PlayerOptions.CAM)
                    {
                        case SaveSystem.CAMERA_SETTING.TILE0:
                            HOLDER = 1;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE1;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE1:
                            HOLDER = 2;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE2;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE2:
                            HOLDER = 3;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE3;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE3:
                            HOLDER = 4;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE4;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE4:
                            HOLDER = 5;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE5;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE5:
                            HOLDER = 5;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE5;
                            break;
                    }
                }
                else
                {
                    switch (GameMaster.GM.Save.PlayerOptions.CAM)
                    {
                        case SaveSystem.CAMERA_SETTING.TILE0:
                            HOLDER = 0;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE0;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE1:
                            HOLDER = 0;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE0;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE2:
                            HOLDER = 1;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE1;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE3:
                            HOLDER = 2;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE2;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE4:
                            HOLDER = 3;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE3;
                            break;
                        case SaveSystem.CAMERA_SETTING.TILE5:
                            HOLDER = 4;
                            GameMaster.GM.Save.PlayerOptions.CAM = SaveSystem.CAMERA_SETTING.TILE4;
                            break;
                    }
                }

                // Same 4-units-per-step bar as OnEnable, drawn from the HOLDER value set just
                // above.
                transform.parent.GetChild(0).transform.localScale = new Vector3(Mathf.RoundToInt(HOLDER * 4), 1, 1);
                transform.parent.GetChild(0).transform.localPosition = new Vector3(-(20 - Mathf.RoundToInt(HOLDER * 4)), 0, 0);

                break;

            case OPTION.RESO:
                // Picking a table size always leaves fullscreen. FS is cleared, and the cursor is
                // unlocked on the three listed platforms; on any other platform the cursor state
                // is left as it was.
                GameMaster.GM.Save.PlayerOptions.FS = false;
                switch (GameMaster.GM.DEPLOY_PLATFORM)
                {
                    case GameMaster.PLATFORM.STEAM:
                        Cursor.lockState = CursorLockMode.None;
                        break;
                    case GameMaster.PLATFORM.DEMO:
                        Cursor.lockState = CursorLockMode.None;
                        break;
                    case GameMaster.PLATFORM.PC:
                        Cursor.lockState = CursorLockMode.None;
                        break;
                }

                if (Up == true)
                {
                    // The index wraps through 0..5: up from 5 goes to 0, and down from 0 goes to
                    // 5. From 6, the value FULL and FIT store, up gives 7 and wraps to 0, while
                    // down gives 5, so the index is always in table range afterwards.
                    GameMaster.GM.Save.PlayerOptions.Resolution += 1;
                    if (GameMaster.GM.Save.PlayerOptions.Resolution > 5)
                    {
                        GameMaster.GM.Save.PlayerOptions.Resolution = 0;
                    }
                }
                else
                {
                    GameMaster.GM.Save.PlayerOptions.Resolution -= 1;
                    if (GameMaster.GM.Save.PlayerOptions.Resolution < 0)
                    {
                        GameMaster.GM.Save.PlayerOptions.Resolution = 5;
                    }
                }

                //UPRES
                if (GameMaster.GM.Save.PlayerOptions.Resolution == 5)
                {
                    // Index 5 is 4096 by 2160, down to index 1 at 512 by 288. Each branch sets a
                    // windowed size and writes the matching label; the final else covers index 0
                    // at 256 by 144.
                    Screen.SetResolution(4096, 2160, false);
                    GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, "4096X2160", GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                }
                else if (GameMaster.GM.Save.PlayerOptions.Resolution == 4)
                {
                    Screen.SetResolution(2560, 1440, false);
                    GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, "2560X1440", GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                }
                else if (GameMaster.GM.Save.PlayerOptions.Resolution == 3)
                {
                    Screen.SetResolution(1280, 720, false);
                    GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, "1280X720", GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                }
                else if (GameMaster.GM.Save.PlayerOptions.Resolution == 2)
                {
                    Screen.SetResolution(1024, 576, false);
                    GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, "1024X576", GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                }
                else if (GameMaster.GM.Save.PlayerOptions.Resolution == 1)
                {
                    Screen.SetResolution(512, 288, false);
                    GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, "512X288", GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                }
                else
                {
                    Screen.SetResolution(256, 144, false);
                    GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, "256X144", GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                }

                // Stores the chosen size from two tables in the same index order as the branches
                // above, so index 3 gives X 1280 and Y 720. The wrap above keeps the index within
                // the six entries.
                GameMaster.GM.Save.PlayerOptions.X = new int[] { 256, 512, 1024, 1280, 2560, 4096 }[GameMaster.GM.Save.PlayerOptions.Resolution];
                GameMaster.GM.Save.PlayerOptions.Y = new int[] { 144, 288, 576, 720, 1440, 2160 }[GameMaster.GM.Save.PlayerOptions.Resolution];
                // Options are saved here and once more after the switch.
                GameMaster.GM.Save.OptionsSave();
                break;

            case OPTION.WINDOW:
                // Windowed mode unlocks the cursor on the three listed platforms only.
                switch (GameMaster.GM.DEPLOY_PLATFORM)
                {
                    case GameMaster.PLATFORM.STEAM:
                        Cursor.lockState = CursorLockMode.None;
                        break;
                    case GameMaster.PLATFORM.DEMO:
                        Cursor.lockState = CursorLockMode.None;
                        break;
                    case GameMaster.PLATFORM.PC:
                        Cursor.lockState = CursorLockMode.None;
                        break;
                }

                // Reuses the stored X and Y, so after FULL or FIT the window opens at the
                // display's size rather than a table size. The label shows the same stored size.
                GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, GameMaster.GM.Save.PlayerOptions.X.ToString() + "X" + GameMaster.GM.Save.PlayerOptions.Y.ToString(), GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                GameMaster.GM.Save.PlayerOptions.FS = false;
                Screen.SetResolution(Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.X), Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.Y), GameMaster.GM.Save.PlayerOptions.FS);
                break;

            case OPTION.FULL:
                // 6 lies outside the 0..5 table and marks a size taken from the display; a later
                // RESO press wraps from it as shown above.
                GameMaster.GM.Save.PlayerOptions.Resolution = 6;
                switch (GameMaster.GM.DEPLOY_PLATFORM)
                {
                    case GameMaster.PLATFORM.STEAM:
                        // Fullscreen locks the cursor on the three listed platforms; WINDOW and
                        // RESO unlock it again.
                        Cursor.lockState = CursorLockMode.Locked;
                        break;
                    case GameMaster.PLATFORM.DEMO:
                        Cursor.lockState = CursorLockMode.Locked;
                        break;
                    case GameMaster.PLATFORM.PC:
                        Cursor.lockState = CursorLockMode.Locked;
                        break;
                }
                GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, "-FULL-", GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                GameMaster.GM.Save.PlayerOptions.FS = true;
                // Width and height come from Screen.currentResolution, the current display mode,
                // and are applied with FS set to true.
                GameMaster.GM.Save.PlayerOptions.X = Screen.currentResolution.width;
                GameMaster.GM.Save.PlayerOptions.Y = Screen.currentResolution.height;
                Screen.SetResolution(Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.X), Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.Y), GameMaster.GM.Save.PlayerOptions.FS);
                break;

            case OPTION.FIT:
                // FIT also takes the display's size and stores index 6, but it keeps the saved FS
                // flag as it is and leaves the cursor alone. It therefore fills the display in
                // whichever mode was last saved.
                GameMaster.GM.Save.PlayerOptions.Resolution = 6;

                GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 1, 9, "-FIT-", GameMaster.GM.UI.transform.position + new Vector3(29, 22, 0));
                GameMaster.GM.Save.PlayerOptions.X = Screen.currentResolution.width;
                GameMaster.GM.Save.PlayerOptions.Y = Screen.currentResolution.height;
                Screen.SetResolution(Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.X), Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.Y), GameMaster.GM.Save.PlayerOptions.FS);
                break;
        }
        // Runs for every SETTING, including REBIND, which changes nothing above.
        GameMaster.GM.Save.OptionsSave();
    }
}
