/*
 * Runs one level's session. On Awake it registers itself as GameMaster.GM.LEVEL and spawns a
 * hidden WINSTON object for coin recovery. In arcade mode or on the PAX_DEMO platform it also
 * spawns a MULTIPLIER. It then picks the music, gravity, timer display and the player's start
 * position. FixedUpdate drives a tick-counted level clock and the speed-medal failure, and ends
 * arcade combos once the player lands. Other objects report kills, coins, deaths and damage checks
 * through the public methods, which fill COINS, UNDAMAGED, LONGSHOT and TARGET_TESTED. MEDAL_CHECK
 * then turns those fields into per-level medals in adventure mode or arcade banners otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class LEVELCONTROL : MonoBehaviour
{
    public enum COMBO_STATE { IDLE, COMBOING };
    /// <summary>
    /// Once a combo starts, CURRENT_COMBO stays between 1 and 9, and END_COMBO puts it back to 1.
    /// </summary>
    public COMBO_STATE COMBO;
    public int CURRENT_COMBO;

    /// <summary>
    /// Coins taken from the save by the last PlayerDied and handed back by RECOVER_COINS; each
    /// death replaces this amount rather than adding to it.
    /// </summary>
    private int RECOVERABLE_COINS;
    public GameObject COLLECTABLES;

    public enum LEVEL_DATA { CIRCUS, RUIN, SWAMP, CRYPT, SPACE, OCEAN, HYRAIN, OTHER, PASSIVE, ROSE, COLORGRAVE }

    public CheckPoint CurrentCheckpoint;
    public CheckPoint FIRST_CHECKPOINT;
    public Transform START;
    public List<Floor> GhostFloors;
    /// <summary>
    /// TIME_TARGET and TIME_TAKEN are counted in clock units from FixedUpdate, and TIME_TAKEN is
    /// clamped to 0..999. A run meets the target while TIME_TAKEN is at most TIME_TARGET.
    /// </summary>
    public int TIME_TARGET;
    public int TIME_TAKEN;
    public int COINS;
    public bool UNDAMAGED = true;
    /// <summary>
    /// A pause budget for the clock, in FixedUpdate ticks. TIME_STOP sets it to 60, and it is spent
    /// only while the STOPWATCH pocket item is held.
    /// </summary>
    public int DELAYED_TIME;
    /// <summary>
    /// Ticks left before the next clock unit. It starts at 0, so the first in-game FixedUpdate
    /// counts one unit straight away.
    /// </summary>
    private int Delay;
    public int ID;
    public int Song_ID;
    /// <summary>
    /// Whether the speed medal can still be earned this run. Awake and RESET_TIME turn it on, and
    /// FixedUpdate turns it off once the target is passed.
    /// </summary>
    private SaveSystem.TOGGLE SMEDAL;
    public bool TARGET_TESTED;
    public bool SPEED;
    public bool LONGSHOT;
    /// <summary>
    /// The player HP that BOSS_LONGSHOT_CHECK must still see; Awake sets it to 3 whatever the
    /// inspector holds.
    /// </summary>
    public int BOSS_STARTHP;
    public LEVEL_DATA REGION;
    public bool LOCK_BG_Y;
    public List<GameObject> INDOOR_COLL;
    public List<GameObject> OUTDOOR_COLL;
    public float GRAVITY;
    /// <summary>
    /// Only created in arcade mode or on PAX_DEMO. ARCADE_KILL fires it on every combo step, so
    /// kills should only be reported there under one of those conditions.
    /// </summary>
    private MULTIPLIER MULTI;

    private AudioSource SFX;

    /// <summary>
    /// Where TELEPORT_RESET puts the player.
    /// </summary>
    public Vector3 RESET_POINT;
    public GameObject WINSTON;

    void Awake()
    {
        // Registering here lets other objects reach this level through GameMaster.GM.LEVEL; the
        // rest of Awake depends on GameMaster.GM already existing.
        GameMaster.GM.LEVEL = this;
        FIRST_CHECKPOINT.GetComponent<CheckPoint>().MODSTATE(true);

        // WINSTON is created at the level's own position and hidden at once; only PlayerDied shows
        // and moves it, when there are coins to recover.
        WINSTON = Instantiate(Resources.Load<GameObject>("INTS/WINSTON"), transform.position, transform.rotation).gameObject;
        WINSTON.GetComponent<Interactable>().WINSTON_HIDE();

        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            MULTI = Instantiate(Resources.Load<GameObject>("LEVELOBJECTS/MULTIPLIER"), transform.position, transform.rotation).GetComponent<MULTIPLIER>();
        }
        else
        {
            if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.PAX_DEMO)
            {
                MULTI = Instantiate(Resources.Load<GameObject>("LEVELOBJECTS/MULTIPLIER"), transform.position, transform.rotation).GetComponent<MULTIPLIER>();
            }
        }

        // Fixed at 3, so BOSS_LONGSHOT_CHECK counts a boss fight as clean only if the player still
        // has 3 HP.
        BOSS_STARTHP = 3;
        //BGM
        if (Song_ID != 0)
        {
            // Song 42 plays as is only while quest slot 41 still holds its default value;
            // otherwise song 65 plays. Song 19 plays only while quest slot 3 is LOCKED; otherwise
            // song 27 plays. Song_ID 0 leaves the music unchanged.
            if (Song_ID == 42)
            {
                if (GameMaster.GM.Save.Data.Quests[41] == default(SaveSystem.Quest))
                {
                    GameMaster.GM.BGM.CHANGE_SONG(Song_ID);
                }
                else
                {
                    GameMaster.GM.BGM.CHANGE_SONG(65);
                }
            }
            else
            {
                if (Song_ID == 19)
                {
                    if (GameMaster.GM.Save.Data.Quests[3] == SaveSystem.Quest.LOCKED)
                    {
                        GameMaster.GM.BGM.CHANGE_SONG(Song_ID);
                    }
                    else
                    {
                        GameMaster.GM.BGM.CHANGE_SONG(27);
                    }
                }
                else
                {
                    GameMaster.GM.BGM.CHANGE_SONG(Song_ID);
                }
            }
        }
        
        if (FIRST_CHECKPOINT)
            FIRST_CHECKPOINT.FIRST();

        //physics
        switch (REGION)
        {
            // SPACE gets lower gravity, 0.1 against 0.16 everywhere else. ROSE also kills the
            // player's Ball as the level loads.
            case LEVEL_DATA.SPACE:
                GRAVITY = 0.1f;
                break;
            case LEVEL_DATA.ROSE:
                GameMaster.GM.PC.Ball.DIE();
                GRAVITY = 0.16f;
                break;
            default:
                GRAVITY = 0.16f;
                break;
        }

        // PASSIVE levels only hide the timer when the option is on and never set SMEDAL here.
        // Every other region turns SMEDAL on. It resets the HUD medal animator only when the timer
        // is shown, which happens with the option on or in arcade.
        if(REGION == LEVEL_DATA.PASSIVE)
        {
            //passive Timer
            if (GameMaster.GM.Save.PlayerOptions.TIMER == SaveSystem.TOGGLE.ON)
            {
                GameMaster.GM.UI.SHOW_TIMER(false);
            }
        }
        else
        {
            //SPEED MEDAL
            if (GameMaster.GM.Save.PlayerOptions.TIMER == SaveSystem.TOGGLE.ON)
            {
                GameMaster.GM.UI.SHOW_TIMER(true);
                SMEDAL = SaveSystem.TOGGLE.ON;
                GameMaster.GM.UI.HUD_ANIMATORS[3].ResetTrigger("FAIL");
                GameMaster.GM.UI.HUD_ANIMATORS[3].SetTrigger("RESET");
            }
            else
            {
                if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                {
                    GameMaster.GM.UI.SHOW_TIMER(true);
                    SMEDAL = SaveSystem.TOGGLE.ON;
                    GameMaster.GM.UI.HUD_ANIMATORS[3].ResetTrigger("FAIL");
                    GameMaster.GM.UI.HUD_ANIMATORS[3].SetTrigger("RESET");
                }
                else
                {
                    SMEDAL = SaveSystem.TOGGLE.ON;
                }
            }
        }
        

        //TARGET TIME MEDAL CHECK
        if (GameMaster.GM.Save.Data.LEVELS[ID].TARGET_MEDAL == SaveSystem.COLLECTABLE.COLLECTED)
        {
            // A target medal already in the save counts as tested again, so MEDAL_CHECK grants it
            // again on replays.
            TARGET_TESTED = true;
        }

        UNDAMAGED = true;

        //Coins
        GameMaster.GM.UI.Update_COINS(0);
        //POSITION PLAYER
        GameMaster.GM.PC.transform.position = START.position;
        GameMaster.GM.UI.UpdateRose();
        
        GameMaster.GM.C_CNTRL.SET_LEVEL(REGION);

        SFX = GetComponent<AudioSource>();
        SFX.volume = 1f;

        // The BONNIE_SCYTHE pocket item re-equips the scythe on the Ball and refreshes the pocket
        // HUD each time a level loads.
        if(GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE)
        {
            GameMaster.GM.PC.Ball.SCYTHE(true);
            GameMaster.GM.UI.Update_POCKET(PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE);
        }
        if(COLLECTABLES != null)
        {
            COLLECTABLES.SetActive(true);
        }
    }

    /// <summary>
    /// When the quest helper option is on, calls QUEST_HELPER(false) on every NPC in NPCS; with the
    /// option off it does nothing.
    /// </summary>
    public void EVENT_CHECK()
    {
        if (GameMaster.GM.Save.PlayerOptions.QUEST_HELPER == SaveSystem.TOGGLE.ON)
        {
            foreach (NPC ARROW in NPCS)
            {
                ARROW.QUEST_HELPER(false);
            }
        }
    }

    /// <summary>
    /// FixedUpdate also calls this as soon as the player is grounded in arcade, so a combo lasts
    /// only for one airborne stretch.
    /// </summary>
    public void END_COMBO()
    {
        COMBO = COMBO_STATE.IDLE;
        CURRENT_COMBO = 1;
    }

    /// <summary>
    /// Counts an arcade kill toward the combo. A grounded kill while IDLE starts nothing, and an
    /// airborne one starts the combo at 1. Each later kill adds one, capped at 9, and shows HUD
    /// sprite CURRENT_COMBO + 104, so combos 2 to 9 use sprites 106 to 113.
    /// </summary>
    public void ARCADE_KILL()
    {

        switch(COMBO)
        {
            case COMBO_STATE.IDLE:
                if (!GameMaster.GM.PC.Grounded)
                {
                    COMBO = COMBO_STATE.COMBOING;
                        CURRENT_COMBO = 1;
                    MULTI.FIRE(CURRENT_COMBO);
                }
                break;
            case COMBO_STATE.COMBOING:
                CURRENT_COMBO = Mathf.Clamp(CURRENT_COMBO + 1, 0, 9);
                MULTI.FIRE(CURRENT_COMBO);
                GameMaster.GM.PC.COMBO_GET(GameMaster.GM.UI.HudSprites[CURRENT_COMBO + 104]);
                break;
        }
    }

    /// <summary>
    /// Does nothing unless the state is INGAME, so the clock and combos freeze in any other state,
    /// such as the LOCKED state used by T_RESET.
    /// </summary>
    private void FixedUpdate()
    {
        if(GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
        {
            if(GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
            {
                if(COMBO == COMBO_STATE.COMBOING)
                {
                    if(GameMaster.GM.PC.Grounded)
                    {
                        END_COMBO();
                    }
                }
            }

            // Delay counts down once per tick. At 0 it is reloaded to 60 and TIME_TAKEN rises by
            // one, so each unit after the first takes 61 ticks. With the STOPWATCH held,
            // DELAYED_TIME is spent first, so a TIME_STOP holds the countdown for up to 60 ticks.
            if (Delay > 0)
            {
                if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.STOPWATCH)
                {
                    if (DELAYED_TIME > 0)
                    {
                        DELAYED_TIME--;
                    }
                    else
                    {
                        Delay--;
                    }
                }
                else
                {
                    Delay--;
                }
            }
            else
            {
                Delay = 60;
                TIME_TAKEN += 1;
                TIME_TAKEN = Mathf.Clamp(TIME_TAKEN, 0, 999);
                GameMaster.GM.UI.UPDATE_TIME(TIME_TAKEN);
                if (SMEDAL == SaveSystem.TOGGLE.ON)
                {
                    // Fails the speed medal on the first unit past the target. For example,
                    // TIME_TARGET 30 fails when TIME_TAKEN reaches 31, matching the TIME_TARGET >=
                    // TIME_TAKEN test in MEDAL_CHECK.
                    if(TIME_TAKEN >= TIME_TARGET + 1)
                    {
                        SMEDAL = SaveSystem.TOGGLE.OFF;
                        GameMaster.GM.UI.HUD_ANIMATORS[3].SetTrigger("FAIL");
                        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                        {
                            // With arcade curse 6 complete, missing the target restarts the run.
                            // FIRST_CHECKPOINT is activated, the clock and medal are reset, and
                            // then the player dies.
                            if (GameMaster.GM.Save.ARCADE.CURSES[6] == SaveSystem.Quest.QUESTCOMPLETE)
                            {
                                FIRST_CHECKPOINT.MODSTATE(true);
                                TIME_TAKEN = 0;
                                GameMaster.GM.UI.UPDATE_TIME(TIME_TAKEN);
                                GameMaster.GM.UI.HUD_ANIMATORS[3].ResetTrigger("FAIL");
                                GameMaster.GM.UI.HUD_ANIMATORS[3].SetTrigger("RESET");
                                SMEDAL = SaveSystem.TOGGLE.ON;
                                GameMaster.GM.PC.Death();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only takes effect while the STOPWATCH is held. A second call refills the budget to 60 rather
    /// than adding to it.
    /// </summary>
    public void TIME_STOP()
    {
        DELAYED_TIME = 60;
    }

    /// <summary>
    /// Puts the clock, counter and speed medal back to their starting values. Because Delay is set
    /// to 60, the first unit arrives after a full 61 ticks, unlike at level start.
    /// </summary>
    public void RESET_TIME()
    {
        SMEDAL = SaveSystem.TOGGLE.ON;
        GameMaster.GM.UI.HUD_ANIMATORS[3].ResetTrigger("FAIL");
        GameMaster.GM.UI.HUD_ANIMATORS[3].SetTrigger("RESET");

        Delay = 60;
        TIME_TAKEN = 0;
        TIME_TAKEN = Mathf.Clamp(TIME_TAKEN, 0, 999);
        GameMaster.GM.UI.UPDATE_TIME(TIME_TAKEN);
    }

    /// <summary>
    /// Replaces the clip on the level's single AudioSource, so a new call cuts off any sound still
    /// playing.
    /// </summary>
    public void LEVEL_SFX(int ID)
    {
        SFX.clip = GameMaster.GM.PullSFX(ID);
        SFX.Play();
    }

    /// <summary>
    /// When the player took no damage, writes the longshot medal to the save at once, as well as
    /// setting LONGSHOT for MEDAL_CHECK.
    /// </summary>
    public void ROSE_LONGSHOT_CHECK()
    {
        if (UNDAMAGED)
        {
            GameMaster.GM.Save.Data.LEVELS[ID].LONGSHOT_MEDAL = SaveSystem.COLLECTABLE.COLLECTED;
            LONGSHOT = true;
        }
    }
    /// <summary>
    /// Like ROSE_LONGSHOT_CHECK, but judged by HP: the player must still have BOSS_STARTHP, that is
    /// 3.
    /// </summary>
    public void BOSS_LONGSHOT_CHECK()
    {
        if (GameMaster.GM.PC.HP == BOSS_STARTHP)
        {
            GameMaster.GM.Save.Data.LEVELS[ID].LONGSHOT_MEDAL = SaveSystem.COLLECTABLE.COLLECTED;
            LONGSHOT = true;
        }
    }
    /// <summary>
    /// Boss version of the speed check. It saves the medal and grants achievement 15 but leaves
    /// SPEED unset.
    /// </summary>
    public void BOSS_SPEED_CHECK()
    {
        if (TIME_TARGET >= TIME_TAKEN)
        {
            GameMaster.GM.Save.Data.LEVELS[ID].SPEED_MEDAL = SaveSystem.COLLECTABLE.COLLECTED;
            if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] != SaveSystem.ACHIEVEMENT.COMPLETED)
            {
                GameMaster.GM.GrantAchievement(15);
            }
        }
    }

    
    /// <summary>
    /// Turns the run's flags into rewards at level end. Adventure writes speed, target and longshot
    /// medals for this level ID, and grants achievements 17 and 16 once the save counts 20 or more
    /// longshot or speed medals. Other modes clear ARCADE.BANNERS 0 to 4, then set 0 for 100+
    /// coins, 1 for undamaged, 2 for longshot, 3 for target and 4 for speed, and store coins and
    /// time. Any earned reward grants achievement 15 if it is not yet completed.
    /// </summary>
    public void MEDAL_CHECK()
    {
        switch (GameMaster.GM.GMODE)
        {
            case GameMaster.GAME_MODE.ADVENTURE:
                // A tie passes: target 30 and time 30 still earn the medal.
                if (TIME_TARGET >= TIME_TAKEN)
                {
                    SPEED = true;
                    GameMaster.GM.Save.Data.LEVELS[ID].SPEED_MEDAL = SaveSystem.COLLECTABLE.COLLECTED;
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] != SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.GrantAchievement(15);
                    }
                }

                //TARGET TIME MEDAL CHECK
                if (TARGET_TESTED)
                {
                    GameMaster.GM.Save.Data.LEVELS[ID].TARGET_MEDAL = SaveSystem.COLLECTABLE.COLLECTED;
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] != SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.GrantAchievement(15);
                    }
                }

                if (LONGSHOT)
                {
                    GameMaster.GM.Save.Data.LEVELS[ID].LONGSHOT_MEDAL = SaveSystem.COLLECTABLE.COLLECTED;
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] != SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.GrantAchievement(15);
                    }
                }

                if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[17] != SaveSystem.ACHIEVEMENT.COMPLETED)
                {
                    if (GameMaster.GM.Save.LONGSHOT_COUNT() >= 20)
                    {
                        GameMaster.GM.GrantAchievement(17);
                    }
                }

                if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[16] != SaveSystem.ACHIEVEMENT.COMPLETED)
                {
                    if (GameMaster.GM.Save.SPEED_COUNT() >= 20)
                    {
                        GameMaster.GM.GrantAchievement(16);
                    }
                }
                break;
            default:
                GameMaster.GM.Save.ARCADE.BANNERS[0] = false;
                GameMaster.GM.Save.ARCADE.BANNERS[1] = false;
                GameMaster.GM.Save.ARCADE.BANNERS[2] = false;
                GameMaster.GM.Save.ARCADE.BANNERS[3] = false;
                GameMaster.GM.Save.ARCADE.BANNERS[4] = false;

                if (TIME_TARGET >= TIME_TAKEN)
                {
                    SPEED = true;
                    GameMaster.GM.Save.ARCADE.BANNERS[4] = true;
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] != SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.GrantAchievement(15);
                    }
                }
                if(COINS >= 100)
                {
                    GameMaster.GM.Save.ARCADE.BANNERS[0] = true;
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] != SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.GrantAchievement(15);
                    }
                }

                //TARGET TIME MEDAL CHECK
                if (TARGET_TESTED)
                {
                    GameMaster.GM.Save.ARCADE.BANNERS[3] = true;
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] != SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.GrantAchievement(15);
                    }
                }

                if (LONGSHOT)
                {
                    GameMaster.GM.Save.ARCADE.BANNERS[2] = true;
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] != SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.GrantAchievement(15);
                    }
                }

                if (UNDAMAGED)
                {
                    GameMaster.GM.Save.ARCADE.BANNERS[1] = true;
                    if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[15] != SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        GameMaster.GM.GrantAchievement(15);
                    }
                }

                GameMaster.GM.Save.ARCADE.COINS = COINS;
                GameMaster.GM.Save.ARCADE.TIME = TIME_TAKEN;
                    
                break;
        }


    }

    /// <summary>
    /// Calls GhostFloorFlip on each Floor in GhostFloors.
    /// </summary>
    public void GhostFlip()
    {
        foreach(Floor FLIPFLOOR in GhostFloors)
        {
            FLIPFLOOR.GhostFloorFlip();
        }
    }

    /// <summary>
    /// On death, drops this level's coins unless the MOURN_SUIT is worn. With 999 or more coins in
    /// the save, a fixed 332 is taken instead of the level's count. For example, COINS 40 with a
    /// save of 500 takes 40, while a save of 999 takes 332 whatever COINS is. WINSTON appears at a
    /// point the camera picks near the player whenever anything is recoverable.
    /// </summary>
    public void PlayerDied()
    {
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            // Arcade curse 3 makes each death call MotherBrain's SMITE_RESET.
            if (GameMaster.GM.Save.ARCADE.CURSES[3] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                MotherBrain.MB.SMITE_RESET();
            }
        }

        if (GameMaster.GM.PC.POCKET != PlayerCharacter.POCKET_ITEM.MOURN_SUIT)
        {
            WINSTON.gameObject.SetActive(false);
            //Coins
            if (COINS >= 1 || GameMaster.GM.Save.Data.COINS >= 999)
            {
                WINSTON.gameObject.SetActive(true);
                WINSTON.transform.position = GameMaster.GM.MainCamera.WINSTON_GET(GameMaster.GM.PC.transform.position);
                WINSTON.GetComponent<Interactable>().WINSTON_SPAWN();
            }
            if (GameMaster.GM.Save.Data.COINS >= 999)
            {
                GameMaster.GM.Save.ADDCOINS(-332);
                RECOVERABLE_COINS = 332;
            }
            else
            {
                GameMaster.GM.Save.ADDCOINS(-COINS);
                RECOVERABLE_COINS = COINS;
            }
            // The level count restarts at 0, and what was taken is now held only in
            // RECOVERABLE_COINS.
            COINS = 0;
        }
    }
    /// <summary>
    /// Gives back what the last death took, both to the save and to the level count. It then
    /// empties the pool, so a second call adds nothing.
    /// </summary>
    public void RECOVER_COINS()
    {
        GameMaster.GM.Save.ADDCOINS(RECOVERABLE_COINS);
        COINS += RECOVERABLE_COINS;
        RECOVERABLE_COINS = 0;
    }

    /// <summary>
    /// Shows COINS on the HUD, then adds AMT to the level count; the save total is not touched
    /// here.
    /// </summary>
    public void Add_Coin(int AMT)
    {
        GameMaster.GM.UI.Update_COINS(COINS);
        COINS += AMT;
    }
    /// <summary>
    /// Enables every INDOOR_COLL object and disables every OUTDOOR_COLL object; GO_OUTSIDE does the
    /// reverse.
    /// </summary>
    public void GO_INSIDE()
    {
        foreach(GameObject ToOFF in INDOOR_COLL)
        {
            ToOFF.SetActive(true);
        }
        foreach(GameObject ToON in OUTDOOR_COLL)
        {
            ToON.SetActive(false);
        }
    }

    public void GO_OUTSIDE()
    {
        foreach (GameObject ToOFF in INDOOR_COLL)
        {
            ToOFF.SetActive(false);
        }
        foreach (GameObject ToON in OUTDOOR_COLL)
        {
            ToON.SetActive(true);
        }
    }

    /// <summary>
    /// Fades out, moves the player to RESET_POINT and fades back in over about one second. The game
    /// stays LOCKED meanwhile, so FixedUpdate's clock and combos stop.
    /// </summary>
    public void TELEPORT_RESET()
    {
        StartCoroutine(T_RESET());
    }

    IEnumerator T_RESET()
    {
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);
        GameMaster.GM.PC.transform.position = RESET_POINT;
        // Unparents the player so it no longer moves with whatever object held it; the ball and
        // camera are then forced onto the new position.
        GameMaster.GM.PC.transform.parent = null;
        GameMaster.GM.PC.Ball.FORCE_RETURN();
        GameMaster.GM.PC.Hide(false);
        GameMaster.GM.MainCamera.FORCE_BOUNDS(GameMaster.GM.PC.CAM_TAR);
        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
    }

    /// <summary>
    /// The NPCs that EVENT_CHECK updates.
    /// </summary>
    public List<NPC> NPCS;
}
