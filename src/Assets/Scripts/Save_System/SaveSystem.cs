/*
 * Holds the player's progress for one of three save slots, the progress shared by all slots, the
 * game options and the state of the current arcade run. The first three are written with
 * BinaryFormatter under Application.persistentDataPath: PS1.syr to PS3.syr for the slots, POPT.syr
 * for options and POV.syr for overall progress. Load, LoadOptions and LoadOverall read through
 * SaveBinder, then pad list fields to fixed lengths so that index-based lookups stay in range; new
 * slots get those lengths from PopulateData. The methods share the ID string, Data, OverallData,
 * ARCADE and a COUNTER field. Most methods also go through GameMaster.GM, so it must be set before
 * they run.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;

public class SaveSystem : MonoBehaviour
{
    /// <summary>
    /// Serialized on its own into POPT.syr. CreateOptionsFile writes defaults onto this object
    /// instead of creating one, so it must already exist when that runs.
    /// </summary>
    public Options PlayerOptions;
    /// <summary>
    /// Progress shared by every slot, stored in POV.syr. CreateOverallFile appends to its lists
    /// rather than replacing them, so the object must exist beforehand.
    /// </summary>
    public Overall OverallData;
    /// <summary>
    /// Picks the file that Save, InGameSave and ForceDelete use; Load and CreateSave set it.
    /// Slot.Null matches no case in any of the switches.
    /// </summary>
    public Slot SaveSlot;
    /// <summary>
    /// Text inserted into the slot file name, for example "2" gives "/PS2.syr". When SaveSlot is
    /// Null the switches leave it unchanged, and while it is still null the concatenation yields
    /// "/PS.syr".
    /// </summary>
    private string ID;
    /// <summary>
    /// The active slot's progress. Load, CreateSave, TEMP_SAVE, CREATE_ARCADE_DATA and RESET_ARCADE
    /// replace it outright.
    /// </summary>
    public PlayerSave Data;
    /// <summary>
    /// Scratch total shared by all the count methods; each one sets it to 0 before counting, so no
    /// total carries over from an earlier call.
    /// </summary>
    private int COUNTER;

    void Awake()
    {
        // The ARCADE field initializer has already created an empty BANNERS list by the time Awake
        // runs; these five calls give it five false entries. RESET_ARCADE repeats the same five
        // adds after replacing ARCADE.
        ARCADE.BANNERS.Add(false);
        ARCADE.BANNERS.Add(false);
        ARCADE.BANNERS.Add(false);
        ARCADE.BANNERS.Add(false);
        ARCADE.BANNERS.Add(false);
    }
    /// <summary>
    /// Same steps as Save: it maps SaveSlot to ID and overwrites that slot's file with the current
    /// Data.
    /// </summary>
    public void InGameSave()
    {
        switch (SaveSlot)
        {
            case Slot.Slot1:
                ID = "1";
                break;
            case Slot.Slot2:
                ID = "2";
                break;
            case Slot.Slot3:
                ID = "3";
                break;
        }
        BinaryFormatter formatter = new BinaryFormatter();

        // File.Create truncates an existing file. For Slot.Slot3 the path is persistentDataPath +
        // "/PS3.syr".
        FileStream stream = File.Create(Application.persistentDataPath + "/PS" + ID + ".syr");
        // Data is wrapped in a PlayerData through its PlayerStats field; Load casts the
        // deserialized root back to PlayerData and reads the same field.
        PlayerData data = new PlayerData();
        data.PlayerStats = Data;
        formatter.Serialize(stream, data);
        stream.Close();
    }

    /// <summary>
    /// ADDRANK calls this after every rank update, whether or not the rank changed.
    /// </summary>
    public void Save()
    {
        switch (SaveSlot)
        {
            case Slot.Slot1:
                ID = "1";
                break;
            case Slot.Slot2:
                ID = "2";
                break;
            case Slot.Slot3:
                ID = "3";
                break;
        }
        BinaryFormatter formatter = new BinaryFormatter();

        FileStream stream = File.Create(Application.persistentDataPath + "/PS" + ID + ".syr");
        PlayerData data = new PlayerData();
        data.PlayerStats = Data;
        formatter.Serialize(stream, data);
        stream.Close();
    }

    /// <summary>
    /// Selects the slot from SS and loads its file if one exists, otherwise starts a new save in
    /// that slot. Only the load branch calls LoadIntoGame; the new-save branch ends at the mode
    /// selection opened by CreateSave.
    /// </summary>
    public void Load(Slot SS)
    {
        switch (SS)
        {
            case Slot.Slot1:
                ID = "1";
                SaveSlot = Slot.Slot1;
                break;
            case Slot.Slot2:
                ID = "2";
                SaveSlot = Slot.Slot2;
                break;
            case Slot.Slot3:
                ID = "3";
                SaveSlot = Slot.Slot3;
                break;
        }

        if (File.Exists(Application.persistentDataPath + "/PS" + ID + ".syr"))
        {
            BinaryFormatter formatter = new BinaryFormatter();

            // Each type name in the stream is checked by SaveBinder. A rejected name throws
            // SerializationException from Deserialize, which leaves Load before Data is replaced.
            formatter.Binder = new SaveBinder();
            FileStream stream = File.Open(Application.persistentDataPath + "/PS" + ID + ".syr", FileMode.Open);
            PlayerData data = (PlayerData)formatter.Deserialize(stream);
            stream.Close();
            Data = data.PlayerStats;

            // Pads PORTAL_FRAGMENTS to 10, TICKETS to 13 and SOULS to 20, the same lengths
            // PopulateData gives. A file holding 7 tickets gets 6 UNCOLLECTED entries appended;
            // longer lists are left as they are.
            if (Data.PORTAL_FRAGMENTS != null)
            {
                if (Data.PORTAL_FRAGMENTS.Count < 10)
                {
                    while (Data.PORTAL_FRAGMENTS.Count < 10)
                    {
                        Data.PORTAL_FRAGMENTS.Add(COLLECTABLE.UNCOLLECTED);
                    }
                }
            }
            else
            {
                // A null list is replaced by an empty one and then filled to the full 10 entries.
                Data.PORTAL_FRAGMENTS = new List<COLLECTABLE>();
                if (Data.PORTAL_FRAGMENTS.Count < 10)
                {
                    while (Data.PORTAL_FRAGMENTS.Count < 10)
                    {
                        Data.PORTAL_FRAGMENTS.Add(COLLECTABLE.UNCOLLECTED);
                    }
                }
            }

            if (Data.TICKETS != null)
            {
                if (Data.TICKETS.Count < 13)
                {
                    while (Data.TICKETS.Count < 13)
                    {
                        Data.TICKETS.Add(COLLECTABLE.UNCOLLECTED);
                    }
                }
            }
            else
            {
                Data.TICKETS = new List<COLLECTABLE>();
                if (Data.TICKETS.Count < 13)
                {
                    while (Data.TICKETS.Count < 13)
                    {
                        Data.TICKETS.Add(COLLECTABLE.UNCOLLECTED);
                    }
                }
            }

            // Unlike the two lists above, SOULS has no null branch, so a loaded file must contain
            // a non-null SOULS list.
            if (Data.SOULS.Count < 20)
            {
                while (Data.SOULS.Count < 20)
                {
                    Data.SOULS.Add(COLLECTABLE.UNCOLLECTED);
                }
            }

            // The padding is only in memory at this point and reaches disk at the next Save or
            // InGameSave.
            GameMaster.GM.LoadIntoGame();
        }
        else
        {
            // SaveSlot has just been set from SS, or left unchanged when SS is Null.
            CreateSave(SaveSlot);
        }
    }

    public void TEMP_SAVE()
    {
        // Builds a fresh default save in memory; nothing is written to disk.
        Data = new PlayerSave();
        PopulateData();
    }
    

    /// <summary>
    /// Writes the current Data to the file for whatever ID was last set, reads it straight back
    /// into Data without a SaveBinder, then opens mode selection in adventure mode.
    /// </summary>
    public void CreateSave_OLD(Slot SS)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream stream = File.Create(Application.persistentDataPath + "/PS" + ID + ".syr");
        PlayerData data = new PlayerData();
        data.PlayerStats = Data;
        formatter.Serialize(stream, data);
        stream.Close();

        if (File.Exists(Application.persistentDataPath + "/PS" + ID + ".syr"))
        {
            BinaryFormatter formatter2 = new BinaryFormatter();

            FileStream stream2 = File.Open(Application.persistentDataPath + "/PS" + ID + ".syr", FileMode.Open);
            PlayerData data2 = (PlayerData)formatter2.Deserialize(stream2);
            stream2.Close();
            Data = data2.PlayerStats;
        
            GameMaster.GM.UI.OPEN_MODE_SELECT();
            GameMaster.GM.GMODE = GameMaster.GAME_MODE.ADVENTURE;
        }
    }

    /// <summary>
    /// Selects the slot, then resets Data to defaults and opens mode selection in adventure mode.
    /// No file is written here; the slot file first appears at the next Save or InGameSave, so
    /// FileCheck stays false for the slot until then.
    /// </summary>
    public void CreateSave(Slot SS)
    {
        switch (SS)
        {
            case Slot.Slot1:
                ID = "1";
                SaveSlot = Slot.Slot1;
                break;
            case Slot.Slot2:
                ID = "2";
                SaveSlot = Slot.Slot2;
                break;
            case Slot.Slot3:
                ID = "3";
                SaveSlot = Slot.Slot3;
                break;
        }
        // PopulateData appends to the lists, so it needs this freshly constructed PlayerSave with
        // empty lists.
        Data = new PlayerSave();
        PopulateData();
        GameMaster.GM.GMODE = GameMaster.GAME_MODE.ADVENTURE;
        print("STEP ONE");
        GameMaster.GM.UI.OPEN_MODE_SELECT();
    }

    /// <summary>
    /// Starts an arcade run with default progress for the chosen character. ARCADE.CURSES is
    /// rebuilt to exactly ten INACTIVE entries, which keeps the fixed indexes 0 to 8 in ADDPOINTS
    /// in range.
    /// </summary>
    public void CREATE_ARCADE_DATA(PlayerCharacter.CHARACTER CHAR)
    {
        Data = new PlayerSave();
        Data.CHOSEN_CHARACTER = CHAR;
        // Clearing first means the loop always ends with exactly ten curses, whatever the list
        // held before.
        ARCADE.CURSES.Clear();
        while(ARCADE.CURSES.Count < 10)
        {
            ARCADE.CURSES.Add(Quest.INACTIVE);
        }
        PopulateData();
        
    }

    public void AutoSave()
    {
    }

    public void START_NEW_PLUS()
    {
        // Each completed overall achievement marks a fixed COLLECTION entry of the current save:
        // 21 goes to 24, 23 to 28, 24 to 26, 25 to 23, 27 to 30, 28 to 29, 29 to 25, 30 to 32 and
        // 31 to 27. Entries are only ever set to COLLECTED, never cleared. The code needs at least
        // 32 achievements (LoadOverall and CreateOverallFile give 40) and at least 33 collection
        // slots (PopulateData gives 60).
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[21] == ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.Save.Data.COLLECTION[24] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[23] == ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.Save.Data.COLLECTION[28] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[24] == ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.Save.Data.COLLECTION[26] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[25] == ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.Save.Data.COLLECTION[23] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[27] == ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.Save.Data.COLLECTION[30] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[28] == ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.Save.Data.COLLECTION[29] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[29] == ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.Save.Data.COLLECTION[25] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[30] == ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.Save.Data.COLLECTION[32] = SaveSystem.COLLECTABLE.COLLECTED;
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[31] == ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.Save.Data.COLLECTION[27] = SaveSystem.COLLECTABLE.COLLECTED;
        }
    }

    public void ForceDelete()
    {
        // Deletes the file for the current SaveSlot; Null deletes nothing. File.Delete does not
        // throw when the file is missing.
        switch (SaveSlot)
        {
            case Slot.Slot1:
                File.Delete(Application.persistentDataPath + "/PS1.syr");
                break;
            case Slot.Slot2:
                File.Delete(Application.persistentDataPath + "/PS2.syr");
                break;
            case Slot.Slot3:
                File.Delete(Application.persistentDataPath + "/PS3.syr");
                break;
        }
    }

    public void DeleteSave(int SID)
    {
        // Any int produces a file name, for example 2 gives "/PS2.syr". There is no check that SID
        // names one of the three slots.
        File.Delete(Application.persistentDataPath + "/PS" + SID + ".syr");
    }

    //Options
    public void OptionsSave()
    {
        // Overwrites POPT.syr with PlayerOptions wrapped in GameOptions. Nothing is applied to the
        // screen or the mixer here; OptionsSetup does that.
        BinaryFormatter formatter = new BinaryFormatter();

        FileStream stream = File.Create(Application.persistentDataPath + "/POPT.syr");
        GameOptions data = new GameOptions();
        data.PlayerPrefs = PlayerOptions;
        formatter.Serialize(stream, data);
        stream.Close();
    }

    public void LoadOptions()
    {
        // Either branch ends in OptionsSetup, so once this returns the loaded or default options
        // are applied to the screen, the mixer, the colours, the text speed and vsync.
        if(File.Exists(Application.persistentDataPath + "/POPT.syr"))
        {
            BinaryFormatter formatter = new BinaryFormatter();

            formatter.Binder = new SaveBinder();
            FileStream stream = File.Open(Application.persistentDataPath + "/POPT.syr", FileMode.Open);
            GameOptions data = (GameOptions)formatter.Deserialize(stream);
            // PlayerOptions is replaced before the stream is closed and before OptionsSetup reads
            // it.
            PlayerOptions = data.PlayerPrefs;
            stream.Close();
            OptionsSetup();
        }
        else
        {
            CreateOptionsFile();
        }
    }

    private void CreateOptionsFile()
    {
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream stream = File.Create(Application.persistentDataPath + "/POPT.syr");
        GameOptions data = new GameOptions();

        // These values go straight to the mixer parameters through SetFloat in OptionsSetup.
        PlayerOptions.SFX = -30;
        PlayerOptions.OST = -30;
        PlayerOptions.FS = false;
        PlayerOptions.TXT = 3;
        GameMaster.GM.Save.PlayerOptions.VSync = true;
        // Resolution 2 selects 1024x576 in OptionsSetup, and X and Y are set to the same size.
        // Those two fields are only used when Resolution is 6.
        PlayerOptions.Resolution = 2;
        GameMaster.GM.Save.PlayerOptions.X = 1024;
        GameMaster.GM.Save.PlayerOptions.Y = 576;
        PlayerOptions.RUN_TOGGLE = TOGGLE.OFF;
        PlayerOptions.DEATH_RESET = TOGGLE.OFF;
        PlayerOptions.TIMER = TOGGLE.OFF;
        // This replaces the TILE4 default from the Options field initializer.
        PlayerOptions.CAM = CAMERA_SETTING.TILE3;
        data.PlayerPrefs = PlayerOptions;
        formatter.Serialize(stream, data);
        stream.Close();
        OptionsSetup();
    }

    private void OptionsSetup()
    {
        // Maps the Resolution index to a size: 6 uses the custom X and Y, 5 gives 4096x2160, 4
        // gives 2560x1440, 3 gives 1280x720, 2 gives 1024x576 and 1 gives 512x288. Any other
        // value, including 0, negatives and numbers above 6, falls to 256x144.
        if (PlayerOptions.Resolution == 6)
        {
            Screen.SetResolution(Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.X), Mathf.RoundToInt(GameMaster.GM.Save.PlayerOptions.Y), GameMaster.GM.Save.PlayerOptions.FS);
        }
        else if (PlayerOptions.Resolution == 5)
        {
            Screen.SetResolution(4096, 2160, PlayerOptions.FS);
        }
        else if (PlayerOptions.Resolution == 4)
        {
            Screen.SetResolution(2560, 1440, PlayerOptions.FS);
        }
        else if (PlayerOptions.Resolution == 3)
        {
            Screen.SetResolution(1280, 720, PlayerOptions.FS);
        }
        else if (PlayerOptions.Resolution == 2)
        {
            Screen.SetResolution(1024, 576, PlayerOptions.FS);
        }
        else if (PlayerOptions.Resolution == 1)
        {
            Screen.SetResolution(512, 288, PlayerOptions.FS);
        }
        else
        {
            Screen.SetResolution(256, 144, PlayerOptions.FS);
        }
        // "OSTVol" and "SFXVol" must be exposed parameters on the mixer; for an unknown name
        // AudioMixer.SetFloat returns false and nothing changes.
        GameMaster.GM.Mixer.SetFloat("OSTVol", (GameMaster.GM.Save.PlayerOptions.OST));
        GameMaster.GM.Mixer.SetFloat("SFXVol", (GameMaster.GM.Save.PlayerOptions.SFX));

        // The same colour preference is applied to both the player and the HUD.
        GameMaster.GM.C_CNTRL.SET_PLAYER(PlayerOptions.PLAYER_COLOR);
        GameMaster.GM.C_CNTRL.SET_HUD(PlayerOptions.PLAYER_COLOR); 
        GameMaster.GM.UI.ApplyTextSpeed();
        if (GameMaster.GM.Save.PlayerOptions.VSync)
        {
            // A vSyncCount of 1 waits for every vertical blank, and 0 turns vsync off.
            QualitySettings.vSyncCount = 1;
        }
        else
        {
            QualitySettings.vSyncCount = 0;
        }
    }

    //Updates Volume as they are typically called within the menus
    public void VOL_CHECK()
    {
        // Applies only the two volume levels from OptionsSetup, leaving the resolution, colours
        // and vsync untouched.
        GameMaster.GM.Mixer.SetFloat("OSTVol", (GameMaster.GM.Save.PlayerOptions.OST));
        GameMaster.GM.Mixer.SetFloat("SFXVol", (GameMaster.GM.Save.PlayerOptions.SFX));
    }

    //Arcade Reset
    public void RESET_ARCADE()
    {
        // A new ARCADE_DATA drops the score, coins, lives, banners and curses; LIVES restarts at 0
        // and NEW_RANK at 99. The five banners from Awake are then added again.
        ARCADE = new ARCADE_DATA();
        ARCADE.BANNERS.Add(false);
        ARCADE.BANNERS.Add(false);
        ARCADE.BANNERS.Add(false);
        ARCADE.BANNERS.Add(false);
        ARCADE.BANNERS.Add(false);
        // This Data has empty lists, because PopulateData is not called. Until Data is filled
        // again, the count methods return 0 and any method that indexes into Data's lists throws.
        Data = new PlayerSave();
        // When no player exists, the pocket item is left as the new PlayerSave default.
        if(GameMaster.GM.PC != null)
        {
            if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
            {
                GameMaster.GM.PC.POCKET = PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE;
                Data.EQUIPPED_POCKET = PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE;
                GameMaster.GM.PC.Ball.GO_BONNIE();
            }
            else
            {
                GameMaster.GM.PC.POCKET = PlayerCharacter.POCKET_ITEM.NULL;
                Data.EQUIPPED_POCKET = PlayerCharacter.POCKET_ITEM.NULL;
            }
        }
        // The new ARCADE_DATA already has an empty list; clearing and refilling gives exactly ten
        // INACTIVE curses.
        ARCADE.CURSES.Clear();
        while (ARCADE.CURSES.Count < 10)
        {
            ARCADE.CURSES.Add(Quest.INACTIVE);
        }
    }

    //Speed Medal Count (Minigame)
    public int SPEED_COUNT()
    {
        // Counts levels whose speed medal is COLLECTED. With the 100 levels from PopulateData the
        // result is 0 to 100.
        COUNTER = 0;
        foreach(LEVEL LVL in Data.LEVELS)
        {
            if(LVL.SPEED_MEDAL == COLLECTABLE.COLLECTED)
            {
                COUNTER++;
            }
        }
        return COUNTER;
    }

    //Target Medal Count (Minigame)
    public int TARGET_COUNT()
    {
        // Counts levels with a collected target medal, the same way SPEED_COUNT counts speed
        // medals.
        COUNTER = 0;
        foreach (LEVEL LVL in Data.LEVELS)
        {
            if (LVL.TARGET_MEDAL == COLLECTABLE.COLLECTED)
            {
                COUNTER++;
            }
        }
        return COUNTER;
    }

    //Long Shot Medal Count (Minigame)
    public int LONGSHOT_COUNT()
    {
        // Counts levels with a collected long shot medal, the same way SPEED_COUNT counts speed
        // medals.
        COUNTER = 0;
        foreach (LEVEL LVL in Data.LEVELS)
        {
            if (LVL.LONGSHOT_MEDAL == COLLECTABLE.COLLECTED)
            {
                COUNTER++;
            }
        }
        return COUNTER;
    }

    //Souls Collected
    public int SOUL_COUNT()
    {
        // Counts COLLECTED entries in SOULS, which Load and PopulateData keep at 20 or more.
        COUNTER = 0;
        foreach (COLLECTABLE SL in Data.SOULS)
        {
            if(SL == COLLECTABLE.COLLECTED)
            {
                COUNTER++;
            }
        }
        return COUNTER;
    }

    //OathBlades collected
    public int OATHBLADE_COUNT()
    {
        // Counts COLLECTED entries in SWORDS, which PopulateData creates with 25 entries.
        COUNTER = 0;
        foreach (COLLECTABLE SW in Data.SWORDS)
        {
            if (SW == COLLECTABLE.COLLECTED)
            {
                COUNTER++;
            }
        }
        return COUNTER;
    }

    //Perilous Secret Collected
    public int BOOK_COUNT()
    {
        // Counts COLLECTED entries in BOOKS, which PopulateData creates with 15 entries.
        COUNTER = 0;
        foreach (COLLECTABLE BK in Data.BOOKS)
        {
            if (BK == COLLECTABLE.COLLECTED)
            {
                COUNTER++;
            }
        }
        return COUNTER;
    }

    //Elite Medal Count(Game clears/completions)
    public int ELITE_COUNT()
    {
        // Counts COMPLETED entries in the shared ELITE_FEATS list, so the result is the same
        // whichever slot is loaded.
        COUNTER = 0;
        foreach (ACHIEVEMENT ELT in OverallData.ELITE_FEATS)
        {
            if (ELT == ACHIEVEMENT.COMPLETED)
            {
                COUNTER++;
            }
        }
        return COUNTER;
    }

    //Curse Medals collected
    public int CURSE_COUNT()
    {
        // Only QUESTCOMPLETE counts; INACTIVE curses and curses at any stage are skipped.
        COUNTER = 0;
        foreach (Quest C in ARCADE.CURSES)
        {
            if (C == Quest.QUESTCOMPLETE)
            {
                COUNTER++;
            }
        }
        return COUNTER;
    }

    //Returns how many roses you have attained
    public int ROSE_COUNT()
    {
        // Counts the three rose flags on each LEVEL, not the separate ROSES list, so 100 levels
        // give at most 300.
        COUNTER = 0;
        foreach (LEVEL LVL in Data.LEVELS)
        {
            if (LVL.SECONDROSE == COLLECTABLE.COLLECTED)
            {
                COUNTER++;
            }
            if (LVL.FIRSTROSE == COLLECTABLE.COLLECTED)
            {
                COUNTER++;
            }
            if (LVL.THIRDROSE == COLLECTABLE.COLLECTED)
            {
                COUNTER++;
            }
        }
        // Counting also grants elite feat 0 once the total reaches 150, for example 50 levels with
        // all three roses. ELITE_FEATS must therefore hold an entry 0, which LoadOverall and
        // CreateOverallFile ensure.
        if (OverallData.ELITE_FEATS[0] != ACHIEVEMENT.COMPLETED)
        {
            if (COUNTER >= 150)
            {
                GameMaster.GM.GrantElite(0);
            }
        }
        return COUNTER;
    }

    //Overall Game Save File
    public void OverallSave()
    {
        // Overwrites POV.syr with OverallData wrapped in OverallProgress. ADD_BELLE_LEADERBOARD
        // calls it after inserting a new entry.
        BinaryFormatter formatter = new BinaryFormatter();

        FileStream stream = File.Create(Application.persistentDataPath + "/POV.syr");
        OverallProgress data = new OverallProgress();
        data.SaveState = OverallData;
        formatter.Serialize(stream, data);
        stream.Close();
    }

    /// <summary>
    /// Loads the shared progress and pads it before assigning it to OverallData. A missing file is
    /// created with defaults instead. The padding reaches disk only at the next OverallSave.
    /// </summary>
    public void LoadOverall()
    {
        if (File.Exists(Application.persistentDataPath + "/POV.syr"))
        {
            BinaryFormatter formatter = new BinaryFormatter();

            formatter.Binder = new SaveBinder();
            FileStream stream = File.Open(Application.persistentDataPath + "/POV.syr", FileMode.Open);
            OverallProgress data = (OverallProgress)formatter.Deserialize(stream);
            stream.Close();
            // Only an empty achievement list is refilled: 0 entries become 40, while a list of 25
            // is kept at 25. The list must be non-null, because Count is read without a check.
            if (data.SaveState.ACHIEVEMENTS.Count <= 0)
            {
                int i = 40;
                while (i > 0)
                {
                    i--;
                    data.SaveState.ACHIEVEMENTS.Add(ACHIEVEMENT.INACTIVE);
                }
            }

            // ELITE_FEATS is brought up to 10 entries, and a null list is first replaced by an
            // empty one.
            if (data.SaveState.ELITE_FEATS != null)
            {
                if (data.SaveState.ELITE_FEATS.Count < 10)
                {
                    while (data.SaveState.ELITE_FEATS.Count < 10)
                    {
                        data.SaveState.ELITE_FEATS.Add(ACHIEVEMENT.INACTIVE);
                    }
                }
            }
            else
            {
                data.SaveState.ELITE_FEATS = new List<ACHIEVEMENT>();
                if (data.SaveState.ELITE_FEATS.Count < 10)
                {
                    while (data.SaveState.ELITE_FEATS.Count < 10)
                    {
                        data.SaveState.ELITE_FEATS.Add(ACHIEVEMENT.INACTIVE);
                    }
                }
            }
            OverallData = data.SaveState;

            // A null leaderboard, or one with 5 or fewer entries, is replaced by the ten default
            // entries. A board with 6 or more entries is kept as it is.
            if (OverallData.ARCADE_RANKS == null)
            {
                POPULATE_LEADERS();
            }
            else if (OverallData.ARCADE_RANKS.Count <= 5)
            {
                OverallData.ARCADE_RANKS.Clear();
                POPULATE_LEADERS();
            }
        }
        else
        {
            CreateOverallFile();
        }
    }

    /// <summary>
    /// Fills the shared progress with defaults and writes it to POV.syr. Because it appends to the
    /// existing OverallData lists, they end up with exactly 40 achievements and 10 elite feats only
    /// if they were empty beforehand.
    /// </summary>
    private void CreateOverallFile()
    {
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream stream = File.Create(Application.persistentDataPath + "/POV.syr");
        OverallProgress data = new OverallProgress();
        POPULATE_LEADERS();
        int i = 40;
        while (i > 0)
        {
            i--;
            OverallData.ACHIEVEMENTS.Add(ACHIEVEMENT.INACTIVE);
        }
        i = 10;
        while (i > 0)
        {
            i--;
            OverallData.ELITE_FEATS.Add(ACHIEVEMENT.INACTIVE);
        }
        OverallData.BONNIE_BEATEN = false;
        OverallData.ASTRAL_BEATEN = false;
        data.SaveState = OverallData;
        formatter.Serialize(stream, data);
        stream.Close();
        // Applies the current PlayerOptions to the screen, the mixer, the colours, the text speed
        // and vsync, as LoadOptions does.
        OptionsSetup();
    }

    /// <summary>
    /// The int parameter hides the string field ID inside this method, so checking a slot leaves
    /// the field unchanged. Any int forms a file name, for example 3 checks "/PS3.syr".
    /// </summary>
    public bool FileCheck(int ID)
    {
        if (File.Exists(Application.persistentDataPath + "/PS" + ID + ".syr"))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Appends the fixed starting lengths that index-based code relies on. These are 100 LEVELS,
    /// 300 ROSES, 80 Quests, 80 NON_NPC_QUESTS, 40 CUTSCENE, 10 PORTAL_FRAGMENTS, 13 TICKETS, 60
    /// COLLECTION, 15 BOOKS, 20 SOULS, 40 DATING_ADVICE and 25 SWORDS. Since it appends, every
    /// caller creates a new PlayerSave first; calling it twice on the same Data would double every
    /// list.
    /// </summary>
    private void PopulateData()
    {
        int z = 100;
        while (z > 0)
        {
            z--;
            Data.LEVELS.Add(new LEVEL());
        }

        // A new LEVEL defaults to LOCKED, the first STATE value, so level 0 is the only one that
        // starts INCOMPLETE.
        Data.LEVELS[0].COMPLETIONSTATE = LEVEL.STATE.INCOMPLETE;

        z = 300;
        while (z > 0)
        {
            z--;
            Data.ROSES.Add(COLLECTABLE.UNCOLLECTED);
        }

        z = 80;
        while (z > 0)
        {
            z--;
            Data.Quests.Add(Quest.INACTIVE);
        }
        z = 80;
        while (z > 0)
        {
            z--;
            Data.NON_NPC_QUESTS.Add(Quest.INACTIVE);
        }
        z = 40;
        while (z > 0)
        {
            z--;
            Data.CUTSCENE.Add(Quest.INACTIVE);
        }
        z = 10;
        while (z > 0)
        {
            z--;
            Data.PORTAL_FRAGMENTS.Add(COLLECTABLE.UNCOLLECTED);
        }
        z = 13;
        while (z > 0)
        {
            z--;
            Data.TICKETS.Add(COLLECTABLE.UNCOLLECTED);
        }
        z = 60;
        while (z > 0)
        {
            z--;
            Data.COLLECTION.Add(COLLECTABLE.UNCOLLECTED);
        }
        z = 15;
        while (z > 0)
        {
            z--;
            Data.BOOKS.Add(COLLECTABLE.UNCOLLECTED);
        }
        z = 20;
        while (z > 0)
        {
            z--;
            Data.SOULS.Add(COLLECTABLE.UNCOLLECTED);
        }
        z = 40;
        while (z > 0)
        {
            z--;
            Data.DATING_ADVICE.Add(COLLECTABLE.UNCOLLECTED);
        }
        z = 25;
        while (z > 0)
        {
            z--;
            Data.SWORDS.Add(COLLECTABLE.UNCOLLECTED);
        }

        // Quests 2, 3, 6, 7, 8 and 14 start LOCKED and every other quest starts INACTIVE.
        // RESCUE_CHECK reads four of these: 3, 6, 7 and 8.
        Data.Quests[2] = Quest.LOCKED;
        Data.Quests[3] = Quest.LOCKED;
        Data.Quests[6] = Quest.LOCKED;
        Data.Quests[7] = Quest.LOCKED;
        Data.Quests[8] = Quest.LOCKED;
        Data.Quests[14] = Quest.LOCKED;
    }

    public bool RESCUE_CHECK()
    {
        // Returns true only when none of quests 3, 7, 6 and 8 is LOCKED; any other state, INACTIVE
        // included, passes. Quests must hold at least 9 entries.
        if(Data.Quests[3] == Quest.LOCKED)
        {
            return false;
        }
        if (Data.Quests[7] == Quest.LOCKED)
        {
            return false;
        }
        if (Data.Quests[6] == Quest.LOCKED)
        {
            return false;
        }
        if (Data.Quests[8] == Quest.LOCKED)
        {
            return false;
        }
        return true;
    }

    public void ADDLIVES(int AMT)
    {
        // Clamps the total to 0 to 99: 98 plus 5 gives 99, and 2 minus 5 gives 0.
        ARCADE.LIVES = Mathf.Clamp(ARCADE.LIVES + AMT, 0, 99);
        GameMaster.GM.UI.Update_LIVES();
    }

    //Mode
    public ARCADE_DATA ARCADE = new ARCADE_DATA();

    public void UNLOCK_LEVEL(int ID)
    {
        // LOCKED and INCOMPLETE both become UNLOCKED; ranked and COMPLETE levels keep their state.
        // Nothing is saved here, and an ID outside LEVELS throws.
        switch (Data.LEVELS[ID].COMPLETIONSTATE)
        {
            case LEVEL.STATE.LOCKED:
                Data.LEVELS[ID].COMPLETIONSTATE = LEVEL.STATE.UNLOCKED;
                break;
            case LEVEL.STATE.INCOMPLETE:
                Data.LEVELS[ID].COMPLETIONSTATE = LEVEL.STATE.UNLOCKED;
                break;
        }
    }

    public void ADDRANK(LEVEL.STATE RANK, int ID)
    {
        // Only raises a rank, with RANKE lowest and RANKA highest. From INCOMPLETE any given RANK
        // is stored as is. RANKC then RANKD leaves RANKC, while RANKC then RANKA gives RANKA.
        // LOCKED, UNLOCKED, COMPLETE and RANKA levels stay as they are.
        switch (Data.LEVELS[ID].COMPLETIONSTATE)
        {
            case LEVEL.STATE.INCOMPLETE:
                Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                break;
            case LEVEL.STATE.RANKE:
                switch (RANK)
                {
                    case LEVEL.STATE.RANKD:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                    case LEVEL.STATE.RANKC:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                    case LEVEL.STATE.RANKB:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                    case LEVEL.STATE.RANKA:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                }
                break;
            case LEVEL.STATE.RANKD:
                switch (RANK)
                {
                    case LEVEL.STATE.RANKC:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                    case LEVEL.STATE.RANKB:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                    case LEVEL.STATE.RANKA:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                }
                break;
            case LEVEL.STATE.RANKC:
                switch (RANK)
                {
                    case LEVEL.STATE.RANKB:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                    case LEVEL.STATE.RANKA:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                }
                break;
            case LEVEL.STATE.RANKB:
                switch (RANK)
                {
                    case LEVEL.STATE.RANKA:
                        Data.LEVELS[ID].COMPLETIONSTATE = RANK;
                        break;
                }
                break;
            case LEVEL.STATE.RANKA:
                break;
            default:
                break;
        }
        // The slot file is rewritten even when the rank did not change.
        Save();
    }
    //Coins (Score possible too)
    public void ADDMAGIC(int AMT)
    {
        // A gain that would pass 999 is cut to the room left: MAGIC 990 with AMT 20 gives AMT 9
        // and MAGIC 999. Losses are not trimmed here; the clamp stops MAGIC at 0.
        if(Data.MAGIC + AMT > 999)
        {
            AMT = 999 - Data.MAGIC;
        }
        Data.MAGIC = Mathf.Clamp(Data.MAGIC + AMT, 0, 999);
        // The UI call depends on the trimmed AMT. A negative AMT passes MAGIC + AMT, for example
        // 50 minus 10 stores 40 and passes 30. An AMT above 1 passes the value before the gain,
        // for example 990 plus 9 passes 990. An AMT of 0 or 1 passes the new total.
        if (AMT < 0)
        {
            GameMaster.GM.UI.DRAIN_CURRENCY(Data.MAGIC + AMT);
        }
        else
        {
            if (AMT > 1)
            {
                GameMaster.GM.UI.WIN_CURRENCY(Data.MAGIC - AMT);

            }
            else
            {
                GameMaster.GM.UI.Update_COINS(Data.MAGIC);
            }
        }
    }
    public void ADDCOINS(int AMT)
    {
        // In arcade mode each positive coin amount also scores ten points per coin before
        // trimming, so 5 coins add 50 base points to ADDPOINTS.
        if(GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            if(AMT > 0)
            {
                ADDPOINTS(AMT * 10);
            }
        }
        if(Data.COINS + AMT > 999)
        {
            AMT = 999 - Data.COINS;
        }
        Data.COINS = Mathf.Clamp(Data.COINS + AMT, 0, 999);
        // Reaching the 999 cap grants achievement 6, once.
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[6] != ACHIEVEMENT.COMPLETED)
        {
            if (Data.COINS >= 999)
            {
                GameMaster.GM.GrantAchievement(6);
            }
        }
        // Same UI branches as in ADDMAGIC, applied to COINS.
        if (AMT < 0)
        {
            GameMaster.GM.UI.DRAIN_CURRENCY(Data.COINS + AMT);
        }
        else
        {
            if (AMT > 1)
            {
                GameMaster.GM.UI.WIN_CURRENCY(Data.COINS - AMT);

            }
            else
            {
                GameMaster.GM.UI.Update_COINS(Data.COINS);
            }
        }
    }

    //Arcade Points
    public void ADDPOINTS(int AMT)
    {
        // The multipliers stack: curses 0 and 6 give x4, curse 7 gives x5, and curses 1 to 5 and 8
        // give x2 each. With all nine complete the factor is 5120, so 10 base points become 51200.
        // CURSES must hold at least 9 entries, and curse 9 is not read here.
        if(ARCADE.CURSES[0] == Quest.QUESTCOMPLETE)
        {
            AMT *= 4;
        }
        if(ARCADE.CURSES[1] == Quest.QUESTCOMPLETE)
        {
            AMT *= 2;
        }
        if(ARCADE.CURSES[2] == Quest.QUESTCOMPLETE)
        {
            AMT *= 2;
        }
        if (ARCADE.CURSES[3] == Quest.QUESTCOMPLETE)
        {
            AMT *= 2;
        }
        if (ARCADE.CURSES[4] == Quest.QUESTCOMPLETE)
        {
            AMT *= 2;
        }
        if (ARCADE.CURSES[5] == Quest.QUESTCOMPLETE)
        {
            AMT *= 2;
        }
        if (ARCADE.CURSES[6] == Quest.QUESTCOMPLETE)
        {
            AMT *= 4;
        }
        if (ARCADE.CURSES[7] == Quest.QUESTCOMPLETE)
        {
            AMT *= 5;
        }
        if (ARCADE.CURSES[8] == Quest.QUESTCOMPLETE)
        {
            AMT *= 2;
        }
        

        // The SKULLED pocket doubles the result again. The score is clamped to 0 to 999,999,999,
        // and GameMaster.GM.PC must be non-null.
        if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.SKULLED)
        {
            ARCADE.SCORE = Mathf.Clamp(ARCADE.SCORE + (AMT * 2), 0, 999999999);
        }
        else
        {
            ARCADE.SCORE = Mathf.Clamp(ARCADE.SCORE + AMT, 0, 999999999);
        }
        GameMaster.GM.UI.Update_SCORE();
    }

    /// <summary>
    /// The per-slot progress written inside PlayerData. Its lists start empty; PopulateData gives
    /// them their lengths, and Load pads three of them.
    /// </summary>
    [System.Serializable]
    public class PlayerSave
    {
        public int POINTS = 0;
        /// <summary>
        /// New saves start with 4 lives, while the POINTS and KILLS counters start at 0.
        /// </summary>
        public int LIVES = 4;
        public int KILLS = 0;

        public float PlayTime;
        public int COINS;
        public int MAGIC;

        public bool COMPLETE;

        public MODE ACTIVE_MODE;
        public PlayerCharacter.CHARACTER CHOSEN_CHARACTER;
        public PlayerCharacter.POCKET_ITEM EQUIPPED_POCKET;

        public List<Quest> Quests = new List<Quest>();
        public List<Quest> NON_NPC_QUESTS = new List<Quest>();

        public List<COLLECTABLE> ROSES = new List<COLLECTABLE>();
        public List<COLLECTABLE> ARTIFACTS = new List<COLLECTABLE>();
        public List<COLLECTABLE> SOULS = new List<COLLECTABLE>();
        public List<COLLECTABLE> SWORDS = new List<COLLECTABLE>();
        public List<COLLECTABLE> BOOKS = new List<COLLECTABLE>();
        public List<COLLECTABLE> COLLECTION = new List<COLLECTABLE>();
        public List<COLLECTABLE> PORTAL_FRAGMENTS = new List<COLLECTABLE>();
        public List<COLLECTABLE> DATING_ADVICE = new List<COLLECTABLE>();
        /// <summary>
        /// One entry per level index. Its COMPLETIONSTATE is what UNLOCK_LEVEL and ADDRANK change.
        /// </summary>
        public List<LEVEL> LEVELS = new List<LEVEL>();
        public List<Quest> CUTSCENE = new List<Quest>();
        public List<COLLECTABLE> TICKETS = new List<COLLECTABLE>();
    }
    /// <summary>
    /// Progress for one level: its state, three rose flags, three medals and a best time.
    /// </summary>
    [System.Serializable]
    public class LEVEL
    {
        /// <summary>
        /// ADDRANK depends on the order RANKE to RANKA, and LOCKED is the default for new entries.
        /// Enum fields are stored by their numeric value, so inserting or reordering members
        /// changes what existing files mean.
        /// </summary>
        public enum STATE
        {
            LOCKED,
            INCOMPLETE,
            UNLOCKED,
            RANKE,
            RANKD,
            RANKC,
            RANKB,
            RANKA,
            COMPLETE
        }

        public STATE COMPLETIONSTATE;

        public COLLECTABLE FIRSTROSE;
        public COLLECTABLE SECONDROSE;
        public COLLECTABLE THIRDROSE;

        public COLLECTABLE SPEED_MEDAL;
        public COLLECTABLE TARGET_MEDAL;
        public COLLECTABLE LONGSHOT_MEDAL;

        public int BEST_TIME;
    }
    /// <summary>
    /// Shared progress across slots. It is given 40 ACHIEVEMENTS, 10 ELITE_FEATS and 10
    /// ARCADE_RANKS; DEMO_RANKS is filled only by POPULATE_DEMO_LEADERS.
    /// </summary>
    [System.Serializable]
    public class Overall
    {
        public bool BONNIE_BEATEN;
        public bool ASTRAL_BEATEN;
        public bool NIGHTMARE;
        public bool MALICE;

        public List<ACHIEVEMENT> ACHIEVEMENTS = new List<ACHIEVEMENT>();
        public List<LEADERBOARD_SLOT> ARCADE_RANKS = new List<LEADERBOARD_SLOT>();
        public List<LEADERBOARD_SLOT> DEMO_RANKS = new List<LEADERBOARD_SLOT>();
        public List<ACHIEVEMENT> ELITE_FEATS = new List<ACHIEVEMENT>();
    }

    /// <summary>
    /// These initializers are the defaults for a new Options object. CreateOptionsFile overwrites
    /// several of them, and Resolution is the 0 to 6 index that OptionsSetup reads.
    /// </summary>
    [System.Serializable]
    public class Options
    {
        public bool FS;
        public bool VSync = true;
        public TOGGLE RUN_TOGGLE;
        public TOGGLE DEATH_RESET;
        public TOGGLE TIMER;
        public TOGGLE GUESTS = TOGGLE.ON;
        public TOGGLE QUEST_HELPER;
        public int BGSetting;
        public int Resolution;
        public int SFX = -30;
        public int OST = -30;
        public int TXT = 3;        
        public int X;
        public int Y;
        public CAMERA_SETTING CAM = CAMERA_SETTING.TILE4;
        public COLOR_PREF PLAYER_COLOR;
        public BELLE_SKIN BELLE_SETTING;
        public CHIME_SKIN CHIME_SETTING;
    }
    /// <summary>
    /// Arcade run state; none of it is written to disk by this class. CURSES is kept at ten
    /// entries, and NEW_RANK is 99 until ADD_BELLE_LEADERBOARD records a placement.
    /// </summary>
    [System.Serializable]
    public class ARCADE_DATA
    {
        public int COINS;
        public int TIME;
        public int LEVEL_ID;
        public int LIVES;
        public List<bool> BANNERS = new List<bool>();
        /// <summary>
        /// 99 means "no placement"; otherwise it holds the zero-based leaderboard index of the
        /// newest entry.
        /// </summary>
        public int NEW_RANK = 99;
        public List<Quest> CURSES = new List<Quest>();
        public int SCORE;
    }
    /// <summary>
    /// Camera setting stored in Options.CAM. New Options default to TILE4, and CreateOptionsFile
    /// sets TILE3.
    /// </summary>
    public enum CAMERA_SETTING
    {
        TILE0,
        TILE1,
        TILE2,
        TILE3,
        TILE4,
        TILE5,
    }

    public enum TOGGLE
    {
        OFF, ON
    }
    /// <summary>
    /// State of one overall achievement or elite feat. Only COMPLETED counts in ELITE_COUNT and the
    /// achievement checks.
    /// </summary>
    [System.Serializable]
    public enum ACHIEVEMENT
    {
        INACTIVE, INCOMPLETE, COMPLETED
    }

    public enum BELLE_SKIN
    {
        BASE, REAPER, MALICE, GHOST, CRYSTAL, CAR
    }

    public enum CHIME_SKIN
    {
        BASE, MALICE, LOOLOOPAA, BASEBALL, BLACKBOARD, SKULL
    }

    public enum COLOR_PREF
    {
        COLOR1,
        COLOR2,
        COLOR3,
        COLOR4,
        COLOR5,
        COLOR6,
        COLOR7,
        COLOR8,
        COLOR9,
        COLOR10,
        COLOR11,
        COLOR12,
        COLOR13,
        COLOR14,
        COLOR15,
        COLOR16,
        COLOR17,
        COLOR18,
        COLOR19,
        COLOR20,
        COLOR21,
        COLOR22,
        COLOR23,
        COLOR24,
        COLOR25,
        COLOR26,
        COLOR27,
        COLOR28,
        COLOR29,
        COLOR30,
        COLOR31,
        COLOR32,
        COLOR33,
        COLOR34,
        COLOR35,
        COLOR36,
        COLOR37,
        COLOR38,
        COLOR39,
        COLOR40,
        COLOR_OW,
        GHOST,
        CRYSTAL,
        BONNIE,
        EMA,
        TIME
    }

    /// <summary>
    /// Two-state flag for every collectable list and medal; UNCOLLECTED is the default for new
    /// entries.
    /// </summary>
    [System.Serializable]
    public enum COLLECTABLE
    {
        UNCOLLECTED,
        COLLECTED
    }
    /// <summary>
    /// Null is the default value and matches no case in the slot switches.
    /// </summary>
    public enum Slot
    {
        Null,
        Slot1,
        Slot2,
        Slot3
    }

    /// <summary>
    /// INACTIVE is the default, LOCKED blocks RESCUE_CHECK, and QUESTCOMPLETE is what CURSE_COUNT
    /// and ADDPOINTS test for arcade curses.
    /// </summary>
    [System.Serializable]
    public enum Quest
    {
        INACTIVE,
        LOCKED,
        STAGE0,
        STAGE1,
        STAGE2,
        STAGE3,
        STAGE4,
        STAGE5,
        STAGE6,
        STAGE7,
        STAGE8,
        STAGE9,
        STAGE10,
        STAGE11,
        STAGE12,
        STAGE13,
        STAGE14,
        STAGE15,
        STAGE16,
        STAGE17,
        STAGE18,
        STAGE19,
        STAGE20,
        QUESTCOMPLETE
    }

    /// <summary>
    /// Stored in PlayerSave.ACTIVE_MODE.
    /// </summary>
    public enum MODE
    {
        NORMAL,
        MALICE,
        NEW_PLUS,
        BONNIE,
        EMA
    }

    //Quest indices (Data.Quests) as the quest helper names them; each is the index the quest's NPC script uses
    public enum Q_KEY
    {
        THROUGH_LOVE_COMES_TRUTH = 2, //VIVIAN.cs waits on Quests[2] != LOCKED, SARIAH.cs on Quests[2] STAGE2/3
        WHAT_A_STING = 3, //VIVIAN.cs (ID 3), same stages; URSYLA_CHECK is Quests[3] == QUESTCOMPLETE
        FISHING_FOR_COMPLIMENTS = 5, //ELINORE.cs (ID 5): STAGE0 once LEVELS[14] is complete, STAGE1-6
        TONIGHT_WE_JAZZ = 6, //WATER.cs (KAILANI, ID 6, the band): STAGE0/2/3
        HELLO_WINTERS = 7, //ASTRAL.cs (ASTRID, ID 7, at the camp): STAGE0-7
        THE_SHADOW_WE_LEFT_BEHIND = 8, //COAL.cs (ID 8): STAGE0/1/2/4/5/6; BARAX.cs and TRENTON.cs wait on Quests[8] past STAGE1
        THE_BARER_OF_BAD_NOIS = 14, //CLYDE.cs (ID 14): STAGE0, STAGE1 with URSYLA_CHECK then Quests[38] STAGE0/2
        J_AND_M = 16, //LIBRARIAN.cs (ID 16): STAGE0 with BOOK_COUNT() >= 15; OATHBIND.cs Quests[16] STAGE6
        J_AND_V = 17, //dating advice quest: VIVIAN.cs Quests[17] STAGE1 with DATING_ADVICE[1]; BARAX.cs (ID 17)
        THE_SHARP_KILLERS = 18, //TRENTON.cs (ID 18): STAGE0/2/3 after Quests[8]; COAL.cs Quests[18] STAGE1
        THE_SERIAL_KILLER_WANTS_VALENTINE = 19, //COAL.cs Quests[19] STAGE1 (LYLE_ORDER), checked beside Quests[18] and Quests[22]
        HOME_SWEET_MELODY = 20, //SARIAH.cs (ID 20): STAGE0/2; CLAIRE.cs Quests[20] STAGE1/4
        FINDING_THE_FACE = 21, //WILLOW.cs (ID 21): STAGE0/1/2/4/5/7; HAWK.cs Quests[21] STAGE3/4
        WHERE_THE_OUTLIER_HIDES = 22, //GENEVIVE.cs (ID 22): STAGE0 after Quests[8], STAGE2; SARIAH.cs Quests[22] STAGE4
        TRIPPING_THE_KEY_FANTASTIC = 25, //YANA.cs (ID 25): STAGE0/8; ELINORE.cs Quests[25] STAGE5 with COLLECTION[21]; EMA.cs STAGE1
        MY_FRIENDS_IN_LOW_PLACES = 34, //TRENTON.cs Quests[34] STAGE6 (NELSON.cs ID 34)
        PUMPKIN_TALES = 36, //FIONE.cs (ID 36): STAGE0-8 at the temple, hearthinn, bridge, camp, grevenfel, school, shop, home
        REHAB_IS_WHERE_SHE_IS = 38, //URSYLA.cs (ID 38): Quests[38] STAGE0/2
        DEATH_REFLECTED = 42 //BlindGaze.cs (ID 42) at the temple: BLIND_DOOR opens on Quests[42] once LEVELS[21] is complete
    }

    //Quest indices (Data.Quests, and Data.DATING_ADVICE for ARTURINE) that LIBRARIAN.cs uses
    public enum NPC_ID
    {
        VIVIAN = 3, //VIVIAN.cs ID 3, locked by PopulateData
        ARTURINE = 17, //dating advice quest Quests[17] STAGE1, as every NPC checks it; DATING_ADVICE[17] is held by no other NPC
        HAWK = 21 //"cover Hawk's shift": BARAX.cs and TRENTON.cs move Quests[21] STAGE4 -> STAGE5 with the same SHIFT_COVERAGE
    }

    //Level indices (Data.LEVELS)
    public enum AREAS
    {
        PIERCINGS = 19 //the gates level: its completion shows the ASTRAL_GATE (WorldMapControl) and unlocks Quests[3] (BONNIE2_END)
    }

    //Data.BOOKS slots
    public enum BOOK_TITLES
    {
        PORTALBOOK = 0 //the lost book in Belle's house, one of the 15 (LIBRARIAN.cs); no file fixes which, BOOKS has no free slot, so the first
    }

    //Data.DATING_ADVICE slots
    public enum DATING
    {
        MAGGIE = 30 //no file fixes it; next free index after the highest held one (29, ILLY.cs)
    }

    //Data.NON_NPC_QUESTS indices
    public enum NON_NPC_QUESTS
    {
        CASINO = 4 //the big top gate: RILEY.cs and WorldMapControl open it at NON_NPC_QUESTS[4] STAGE1/STAGE2/QUESTCOMPLETE
    }

    //Text speed setting, stored as the int PlayerOptions.TXT (0 to 5, OPTION_BUTTON); callers name no value
    public enum TextSpeed
    {
    }
    
    /// <summary>
    /// Limits which types Deserialize may create in Load, LoadOptions and LoadOverall. Any other
    /// type in the stream throws.
    /// </summary>
    public sealed class SaveBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType receives "typeName, assemblyName". A name that cannot be resolved
            // returns null and is rejected just as a disallowed type is.
            System.Type t = System.Type.GetType(typeName + ", " + assemblyName);
            if (t == null || !Allowed(t))
            {
                throw new SerializationException("Unexpected type in save file");
            }
            return t;
        }

        private static bool Allowed(System.Type t)
        {
            // Arrays and List<T> are accepted only when their element type is accepted. For
            // example, List<SaveSystem.COLLECTABLE> resolves to COLLECTABLE, which is in this
            // assembly, and List<List<int>> resolves to int.
            if (t.IsArray) return Allowed(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Allowed(t.GetGenericArguments()[0]);
            // Apart from those, only primitives, string and types from this class's own assembly
            // pass. A Dictionary, for example, is rejected.
            return t.IsPrimitive || t == typeof(string) || t.Assembly == typeof(SaveSystem).Assembly;
        }
    }

    /// <summary>
    /// One leaderboard row: a short name and a score.
    /// </summary>
    [System.Serializable]
    public class LEADERBOARD_SLOT
    {
        public string NAME;
        public int SCORE;
    }

    /// <summary>
    /// Creates one row for the leaderboard lists.
    /// </summary>
    public static LEADERBOARD_SLOT CREATE_RANKER(string N, int S)
    {
        LEADERBOARD_SLOT LS = new LEADERBOARD_SLOT()
        {
            NAME = N,
            SCORE = S,
        };

        return LS;
    }

    public void POPULATE_DEMO_LEADERS()
    {
        // Replaces DEMO_RANKS with ten fixed rows, with scores falling from 90000 to 9000.
        OverallData.DEMO_RANKS = new List<LEADERBOARD_SLOT>();
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("RLY", 90000));
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("KAI", 70000));
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("BON", 45000));
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("GNV", 30000));
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("FNE", 29000));
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("CAR", 23000));
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("PZM", 20000));
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("VIV", 19000));
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("URS", 15000));
        OverallData.DEMO_RANKS.Add(CREATE_RANKER("EMA", 9000));
    }

    public void POPULATE_LEADERS()
    {
        // Replaces ARCADE_RANKS with ten fixed rows. ADD_BELLE_LEADERBOARD scans them in this list
        // order, not by score, so the position of each row decides where a new score is inserted.
        OverallData.ARCADE_RANKS = new List<LEADERBOARD_SLOT>();
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("RLY", 700000));
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("KAI", 690000));
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("BON", 550000));
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("GNV", 400000));
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("FNE", 290000));
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("CAR", 230000));
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("PZM", 200000));
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("VIV", 19000));
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("URS", 15000));
        OverallData.ARCADE_RANKS.Add(CREATE_RANKER("EMA", 90000));
    }
    public void ADD_BELLE_LEADERBOARD(int SCORE)
    {
        // Grants achievement 11 on every call. The new score is placed before the first row it
        // strictly beats; a tie does not beat a row. Against the default board a score of 50000
        // beats no row until VIV at 19000, so it goes in at index 7 and NEW_RANK becomes 7.
        // Beating row 0 also grants achievement 13.
        ARCADE.NEW_RANK = 99;
        GameMaster.GM.GrantAchievement(11);
        int fetch = 0;
        bool Check = false;
        foreach (LEADERBOARD_SLOT LDS in OverallData.ARCADE_RANKS)
        {
            if(SCORE > LDS.SCORE && !Check)
            {
                if(fetch <= 0)
                {
                    GameMaster.GM.GrantAchievement(13);
                }
                ARCADE.NEW_RANK = fetch;
                Check = true;
                // Only BELLE and BONNIE add a row; for any other character NEW_RANK is still set
                // and the file is still saved. Rows are never removed, so each placement makes the
                // board one row longer.
                switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
                {
                    case PlayerCharacter.CHARACTER.BELLE:
                        OverallData.ARCADE_RANKS.Insert(fetch, CREATE_RANKER("BEL", SCORE));
                        break;
                    case PlayerCharacter.CHARACTER.BONNIE:
                        OverallData.ARCADE_RANKS.Insert(fetch, CREATE_RANKER("BON", SCORE));
                        break;
                }
                // Saved only when a placement happens. A score that beats no row leaves NEW_RANK
                // at 99 and writes nothing.
                OverallSave();
                return;
            }
            fetch++;
        }
    }
}
