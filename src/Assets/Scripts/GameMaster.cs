/*
 * Coordinates scene transitions, pausing, quitting, death and respawn, yes/no confirmations,
 * controller input routing and boss intro cutscenes for the game, all through the shared GAMESTATE
 * value. Most flows first lock GAMESTATE, fade the screen with UI.ScreenTransition, run a timed
 * coroutine, then switch GAMESTATE to the state that should receive input next. The button methods
 * read GAMESTATE to decide whether input goes to PC, to UI or nowhere. Ask stores the pending
 * question in SC and the previously selected button in HELD_BUTTON, and Reply or GAMEMASTER_EXIT
 * later consume them. Several coroutines wait with WaitForSeconds, which uses scaled time, so
 * Time.timeScale must be back at 1 before they start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public partial class GameMaster : MonoBehaviour
{
    IEnumerator LoadFade(int Level, Vector2 Pos, STATE T)
    {
        // Clearing LEVEL here makes the INGAME branch below wait until a new LEVEL is assigned, so
        // the start position is never read from the level being left.
        LEVEL = null;
        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        UI.ScreenTransition(true);

        // Ghosting and the RIOT character are both cancelled before the fade, so PC enters the new
        // scene in its default form.
        if (PC.SPECIALSTATE == PlayerCharacter.SPECIAL.GHOSTING)
        {
            GM.C_CNTRL.SET_PLAYER(GM.Save.PlayerOptions.PLAYER_COLOR);
            PC.SPECIALSTATE = PlayerCharacter.SPECIAL.NULL;
        }
        if (PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.RIOT)
        {
            PC.GO_BONNIE();
        }

        yield return new WaitForSeconds(0.5f);
        
        // PC is parked far off-screen and made a root object, because DontDestroyOnLoad only keeps
        // root GameObjects across a scene load.
        PC.transform.position = new Vector3(-200, 200, 0);
        PC.transform.parent = null;
        PC.Ball.FORCE_RETURN();
        // The camera target is put 23 units below PC, so the camera follows the parked position
        // rather than the old scene.
        PC.CAM_TAR.position = PC.transform.position - (Vector3.up * 23);

        DontDestroyOnLoad(PC.gameObject);
        MainCamera.BG_PARALAX.CLEAR_BG();
        // A Level of 0 skips the scene load entirely and only repositions PC in the scene that is
        // already loaded.
        if (Level != 0)
        {
            CurrentScene = Level;
            ALoad = SceneManager.LoadSceneAsync(Level);
            //Wait for load screen
            while (ALoad.isDone == false)
            {
                yield return null;
            }
        }
        // The collection runs after the old scene is unloaded, so the released scene objects can
        // be reclaimed.
        System.GC.Collect();

        UI.InitiateHUD(true);

        yield return new WaitForSeconds(0.5f);        

        // If GAMESTATE was switched to CUTSCENE during the waits above, placement, fade-in and the
        // final state change are all skipped, and the transition screen stays up.
        if (GAMESTATE != STATE.CUTSCENE)
        {
            PC.transform.position = Pos;
            PC.Hide(false);
            switch (T)
            {
                // For the overworld, a FREE_SAMPLE pocket item is emptied, and the camera is
                // snapped to PC before its bounds are forced, so it does not pan in from the old
                // position.
                case STATE.OVERWORLD:
                    PC.GO_BELLE(false);
                    UI.DISPLAY_ARCADE(false);
                    GM.PC.Ball.DEATH_CLEAR();
                    PC.Ball.FORCE_RETURN();
                    PC.FORCED_ROOM_CHECK(true);
                    if(GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.FREE_SAMPLE)
                    {
                        PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                    }
                    UI.ACTIVITY = UI.GAME_ACTIVITY.OVERWORLD;
                    MainCamera.STATESWAP(CameraControl.CAMERASTATE.OVERWORLD);
                    MainCamera.transform.position = PC.transform.position;
                    
                    UI.CLEAR_ROSE();
                    PC.GoOverworld();             
                    MainCamera.FORCE_BOUNDS(GM.PC.CAM_TAR);
                    break;
                case STATE.INGAME:
                    // This loop yields a frame at a time until LEVEL becomes non-null, which is
                    // what the earlier reset to null relies on.
                    while(LEVEL == null)
                    {
                        yield return null;
                    }                    
                    PC.transform.position = LEVEL.START.position;
                    PC.Ball.FORCE_RETURN();
                    PC.FORCED_ROOM_CHECK(false);
                    PC.GO_LEVEL();
                    MainCamera.FORCE_BOUNDS(GM.PC.CAM_TAR);
                    PC.CutsceneLock(false);
                    GM.LoadSFX(20);
                    break;
                default:
                    PC.FORCED_ROOM_CHECK(false);
                    PC.CutsceneLock(false);
                    break;
            }
            PC.PING_HP();
            UI.ScreenTransition(false);
            // GAMESTATE stays LOCKED for one more scaled second after the fade-out starts, so
            // input only reaches the new state once the screen is visible.
            yield return new WaitForSeconds(1);
            GM.GAME_STATE_CHANGE(T);
        }
    }
    /// <summary>
    /// Pause(true) freezes time and opens the pause menu; Pause(false) resumes and restores
    /// whatever state was active when the game was paused.
    /// </summary>
    public void Pause(bool ON)
    {
        if (ON)
        {
            // When UI.STATUS is HARD_LOCK, the pause request is ignored completely and nothing
            // changes.
            if(GM.UI.STATUS != UI.UISTATE.HARD_LOCK)
            {
                BGM.GAME_PAUSED(true);
                //STOP TEXT SCROLL
                if(Sequence != null)
                {
                    StopCoroutine(Sequence);
                }
                GM.LoadSFX(32);
                GM.TimeMulti = 0;
                Time.timeScale = 0;
                // PAUSED_STATE must be saved before GAMESTATE becomes UI, because the resume path
                // below restores it.
                PAUSED_STATE = GAMESTATE;
                GM.GAME_STATE_CHANGE(STATE.UI);
                UI.OpenMenu(UI.MenuScreen.PAUSEBASE);
            }
            return;
        }

        // The resume path has no HARD_LOCK check, so unpausing always runs.
        BGM.GAME_PAUSED(false);
        GM.LoadSFX(33);
        GM.TimeMulti = 1;
        Time.timeScale = 1;
        // Timer visibility is only re-applied when the game was paused during a level. When the
        // option is OFF, the timer is still left visible in arcade mode.
        if(GM.PAUSED_STATE == STATE.INGAME)
        {
            switch (GM.Save.PlayerOptions.TIMER)
            {
                case SaveSystem.TOGGLE.OFF:
                    //FAIL SAFE
                    if (GM.GMODE != GAME_MODE.ARCADE)
                    {
                        UI.SHOW_TIMER(false);
                    }
                    break;
                case SaveSystem.TOGGLE.ON:
                    UI.SHOW_TIMER(true);
                    break;
            }
        }
        GM.GAME_STATE_CHANGE(PAUSED_STATE);
        UI.CLEAR_TEXT();
        UI.OpenMenu(UI.MenuScreen.CLOSE);
    }

    /// <summary>
    /// Locks input and starts the fade that ends in LOAD_OUT. Time must already be running, or the
    /// 0.5 second wait in Continue_Time never ends.
    /// </summary>
    public void QuitToMenu()
    {
        MainCamera.STATESWAP(CameraControl.CAMERASTATE.NULL);
        GM.UI.ACTIVITY = UI.GAME_ACTIVITY.MAINMENU;
        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        UI.DISPLAY_ARCADE(false);
        StartCoroutine(Continue_Time(true));
    }

    public void Continue()
    {
        GM.GAME_STATE_CHANGE(STATE.LOCKED);           
        StartCoroutine(Continue_Time(false));
    }

    /// <summary>
    /// QUIT only decides whether lives and HP are reset first; both paths close the game-over
    /// screen and then run LOAD_OUT.
    /// </summary>
    IEnumerator Continue_Time(bool QUIT)
    {
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);      
        UI.GAME_OVER(false);
        if (QUIT)
        {
            StartCoroutine(LOAD_OUT());
        }
        else
        {
            // Continuing restores 3 save-data lives and 3 HP before loading out.
            Save.Data.LIVES = 3;
            PC.HP = 3;
            UI.GAME_OVER(false);
            StartCoroutine(LOAD_OUT());
        }
    }

    public void ExitGame()
    {
        UI.STATUS = UI.UISTATE.LOCKED;
        GM.GAMESTATE = STATE.LOCKED;
        StartCoroutine(ExitFade());
    }

    /// <summary>
    /// Both mixer parameters are lowered in step until OST falls below -70. Example: with OST at 0,
    /// the loop runs 24 frames and ends at -72, and SFX drops by the same 72 from where it started.
    /// </summary>
    IEnumerator ExitFade()
    {
        //VOLUME FADE                
        float SHold;
        Mixer.GetFloat("SFX", out SHold);        
        float OHold;
        Mixer.GetFloat("OST", out OHold);
        UI.ScreenTransition(true);
        // Quitting is held back for half a second, so the screen transition begins before the
        // volume fade.
        yield return new WaitForSeconds(0.5f);
        while(OHold >= -70)
        {
            SHold -= 3;
            OHold -= 3;
            Mixer.SetFloat("SFX", SHold);
            Mixer.SetFloat("OST", OHold);
            yield return null;
        }
        //CustomCleanUp
        System.GC.Collect();
        Application.Quit();
    }

    /// <summary>
    /// The CUTSCENE guard ignores further death calls while a death sequence is already running,
    /// because the first call switches GAMESTATE to CUTSCENE.
    /// </summary>
    public void PlayerDied(PlayerCharacter P)
    {
        if (GAMESTATE != STATE.CUTSCENE)
        {
            UI.STATUS = UI.UISTATE.LOCKED;
            GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
            LEVEL.PlayerDied();
            // Every mode except ARCADE takes the adventure sequence.
            switch (GMODE)
            {
                default:
                    StartCoroutine(ADVENTURE_DeathSequence(P));
                    break;
                case GAME_MODE.ARCADE:
                    StartCoroutine(ARCADE_DeathSequence(P));
                    break;
            }
        }
    }

    /// <summary>
    /// After a 3 second jingle, this sequence unloads the active room, revives PC at a checkpoint
    /// and hands control back with GAMESTATE INGAME.
    /// </summary>
    IEnumerator ADVENTURE_DeathSequence(PlayerCharacter P)
    {
        GM.C_CNTRL.SET_PLAYER(Save.PlayerOptions.PLAYER_COLOR);
        BGM.PlayJingle(8);
        UI.Update_COINS(0);
        yield return new WaitForSeconds(3);
        BGM.BOSS_DEATH_CHECK();
        // ActiveRoom is cleared after unloading, so no later code keeps using the room from before
        // the death.
        ActiveRoom.UnloadRoom();
        ActiveRoom = null;
        //REZ If Resetting Level, Else Revive Last Check Point
        P.Ball.Ball_Revive();
        // With DEATH_RESET on, the level timer and the undamaged flag are reset and PC respawns at
        // the first checkpoint. Otherwise it respawns at the latest checkpoint and the level
        // progress is kept.
        if (GM.Save.PlayerOptions.DEATH_RESET == SaveSystem.TOGGLE.ON)
        {
            LEVEL.UNDAMAGED = true;
            LEVEL.RESET_TIME();
            LEVEL.FIRST_CHECKPOINT.REZ();
            // The respawn point is 16 units above the checkpoint's position.
            GM.PC.transform.position = LEVEL.FIRST_CHECKPOINT.transform.position + (Vector3.up * 16);
        }
        else
        {
            LEVEL.CurrentCheckpoint.REZ();
            GM.PC.transform.position = LEVEL.CurrentCheckpoint.transform.position + (Vector3.up * 16);
        }

        P.HP = 3;
        P.Revive();
        UI.Update_HP();
        // GAMESTATE is set directly here rather than through GAME_STATE_CHANGE.
        GM.GAMESTATE = STATE.INGAME;
        // Any registered massive enemy is destroyed on respawn. It is registered again when its
        // cutscene method runs, as GUARDIAN_CUTSCENE does.
        if (MASSIVE_ENEMY)
        {
            Destroy(MASSIVE_ENEMY.gameObject);
        }
    }

    IEnumerator ARCADE_DeathSequence(PlayerCharacter P)
    {
        BGM.PlayJingle(8);
        UI.Update_COINS(0);
        // In arcade mode any death clears the undamaged flag; there is no death-reset option here.
        LEVEL.UNDAMAGED = false;
        // With no lives left, the game-over screen is shown and GAMESTATE stays LOCKED, with no
        // revive. Example: at 1 life a death drops it to 0 and respawns, and the next death takes
        // this branch.
        if (Save.ARCADE.LIVES <= 0)
        {
            GM.GAME_STATE_CHANGE(STATE.LOCKED);
            yield return new WaitForSeconds(4);
            UI.GAME_OVER(true);
            yield return new WaitForSeconds(1);
            if (MASSIVE_ENEMY)
            {
                Destroy(MASSIVE_ENEMY.gameObject);
            }
        }
        else
        {
            // On the demo deployment platform lives are not spent, but the HUD is still refreshed.
            if (GM.DEPLOY_PLATFORM != PLATFORM.PAX_DEMO)
            {
                Save.ARCADE.LIVES--;
            }
            UI.Update_LIVES();
            yield return new WaitForSeconds(3);
            BGM.BOSS_DEATH_CHECK();
            ActiveRoom.UnloadRoom();
            ActiveRoom = null;
            LEVEL.CurrentCheckpoint.REZ();
            GM.PC.transform.position = LEVEL.CurrentCheckpoint.transform.position + (Vector3.up * 16);

            P.HP = 3;
            P.Revive();
            P.Ball.Ball_Revive();
            UI.Update_HP();
            GM.GAMESTATE = STATE.INGAME;
            if (MASSIVE_ENEMY)
            {
                Destroy(MASSIVE_ENEMY.gameObject);
            }
        }
    }


    /// <summary>
    /// The chosen question is kept in SC for Reply. The current selection is kept in HELD_BUTTON,
    /// so a "no" answer can restore it.
    /// </summary>
    public void Ask(SystemConfirmation Q)
    {
        SC = Q;
        switch (SC)
        {
            // Only the Delete question also sets UI.Question. Every question uses the same text
            // slot and offset from the UI position.
            case SystemConfirmation.Delete:
                UI.Question = UI.QuestionType.DELETE;
                GM.UI.DISPLAY_TEXT(GM.UI.Text, 3, 17, "DELETE THIS*SAVE?", GM.UI.transform.position + new Vector3(-66, 11));
                break;
            case SystemConfirmation.EXIT_ARCADE:
                GM.UI.DISPLAY_TEXT(GM.UI.Text, 3, 17, "QUIT TO THE*MAIN MENU?", GM.UI.transform.position + new Vector3(-66, 11));
                break;
            case SystemConfirmation.EXIT_ADVENTURE:
                if(DEPLOY_PLATFORM == PLATFORM.PAX_DEMO)
                {
                    GM.UI.DISPLAY_TEXT(GM.UI.Text, 3, 17, "QUIT DEMO?", GM.UI.transform.position + new Vector3(-66, 11));
                }
                else
                {
                    GM.UI.DISPLAY_TEXT(GM.UI.Text, 3, 17, "RETURN TO THE*WORLD MAP?", GM.UI.transform.position + new Vector3(-66, 11));
                }
                break;
            case SystemConfirmation.EXIT_MAP:
                GM.UI.DISPLAY_TEXT(GM.UI.Text, 3, 17, "RETURN TO THE*MAIN MENU?", GM.UI.transform.position + new Vector3(-66, 11));
                break;
        }
        UI.YesNo.SetActive(true);
        HELD_BUTTON = UI.SelectedButton;
        // The first child of the YesNo panel becomes the selected button, so the dialog opens with
        // that option highlighted.
        UI.SelectedButton = UI.YesNo.transform.GetChild(0).GetComponent<UIButton>();
        UI.SelectedButton.SelectButton();
        UI.ActiveScreen = UI.MenuScreen.YESNO;
        UI.STATUS = UI.UISTATE.YESNO;
    }

    /// <summary>
    /// Unlike Reply, this handler picks its action from GAMESTATE and GMODE rather than from SC.
    /// The overworld and arcade mode quit to the main menu, and any other mode returns to the world
    /// map.
    /// </summary>
    public void GAMEMASTER_EXIT(bool YES)
    {
        UI.YesNo.SetActive(false);

        if (GAMESTATE == STATE.OVERWORLD)
        {
            if (YES)
            {
                PC.Ball.EndClear();
                // Time is restored before QuitToMenu, because its fade coroutine waits in scaled
                // time and would stall at timeScale 0.
                GM.TimeMulti = 1;
                Time.timeScale = 1;
                UI.FORCE_CLOSE_PAUSE();
                QuitToMenu();
            }
            else
            {
                UI.SelectedButton = HELD_BUTTON;
                UI.ActiveScreen = UI.MenuScreen.PAUSEBASE;
                UI.STATUS = UI.UISTATE.PAUSEMENU;
                UI.SelectedButton.SelectButton();
            }
            GM.UI.CLEAR_TEXT();
        }
        else
        {
            if (GMODE == GAME_MODE.ARCADE)
            {
                if (YES)
                {
                    PC.Ball.EndClear();
                    GM.TimeMulti = 1;
                    Time.timeScale = 1;
                    UI.FORCE_CLOSE_PAUSE();
                    QuitToMenu();
                }
                else
                {
                    UI.SelectedButton = HELD_BUTTON;
                    UI.ActiveScreen = UI.MenuScreen.PAUSEBASE;
                    UI.STATUS = UI.UISTATE.PAUSEMENU;
                    UI.SelectedButton.SelectButton();
                }
                GM.UI.CLEAR_TEXT();
            }
            else
            {
                if (YES)
                {
                    PC.Ball.EndClear();
                    GM.TimeMulti = 1;
                    Time.timeScale = 1;
                    UI.FORCE_CLOSE_PAUSE();
                    // PC is cutscene-locked before ReturnOverworld, so no player input acts during
                    // the transition back.
                    GM.PC.CutsceneLock(true);
                    GM.ReturnOverworld();
                }
                else
                {
                    UI.SelectedButton = HELD_BUTTON;
                    UI.ActiveScreen = UI.MenuScreen.PAUSEBASE;
                    UI.STATUS = UI.UISTATE.PAUSEMENU;
                    UI.SelectedButton.SelectButton();
                }
                GM.UI.CLEAR_TEXT();
            }
        }
    }

    /// <summary>
    /// Reply dispatches on the SC value stored by Ask. Every branch hides the YesNo panel, and the
    /// text is cleared at the end for all cases.
    /// </summary>
    public void Reply(bool YES)
    {
        UI.YesNo.SetActive(false);
        switch (SC)
        {
            case SystemConfirmation.Delete:

                if (YES)
                {
                    // PUBLIC_NUM selects which save slot is deleted, and the same number is passed
                    // to UI.POST_DELETE.
                    GM.Save.DeleteSave(PUBLIC_NUM);
                    UI.POST_DELETE(PUBLIC_NUM);
                }
                else
                {
                    // Declining a delete returns to the SAVES screen in the main-menu state rather
                    // than the pause menu.
                    UI.SelectedButton = HELD_BUTTON;
                    UI.ActiveScreen = UI.MenuScreen.SAVES;
                    UI.STATUS = UI.UISTATE.MAINMENU;
                    UI.SelectedButton.SelectButton();
                }
                break;

            case SystemConfirmation.Int:
                // Int questions are answered by HeldInt rather than here.
                HeldInt.Reply(YES);
                break;
            case SystemConfirmation.EXIT_ARCADE:
                if (YES)
                {
                    GM.TimeMulti = 1;
                    Time.timeScale = 1;
                    UI.FORCE_CLOSE_PAUSE();
                    QuitToMenu();
                }
                else
                {
                    UI.SelectedButton = HELD_BUTTON;
                    UI.ActiveScreen = UI.MenuScreen.PAUSEBASE;
                    UI.STATUS = UI.UISTATE.PAUSEMENU;
                    UI.SelectedButton.SelectButton();
                }
                break;
            case SystemConfirmation.EXIT_ADVENTURE:
                // This switch has only a default case, so every deploy platform takes the same
                // path.
                switch (DEPLOY_PLATFORM)
                {
                    default:
                        if (YES)
                        {
                            GM.TimeMulti = 1;
                            Time.timeScale = 1;
                            UI.FORCE_CLOSE_PAUSE();
                            GM.PC.CutsceneLock(true);
                            GM.ReturnOverworld();
                        }
                        else
                        {
                            UI.SelectedButton = HELD_BUTTON;
                            UI.ActiveScreen = UI.MenuScreen.PAUSEBASE;
                            UI.STATUS = UI.UISTATE.PAUSEMENU;
                            UI.SelectedButton.SelectButton();
                        }
                        break;
                }
                
                break;
            case SystemConfirmation.EXIT_MAP:
                if (YES)
                {
                    GM.TimeMulti = 1;
                    Time.timeScale = 1;
                    UI.FORCE_CLOSE_PAUSE();
                    QuitToMenu();
                }
                else
                {
                    UI.SelectedButton = HELD_BUTTON;
                    UI.ActiveScreen = UI.MenuScreen.PAUSEBASE;
                    UI.STATUS = UI.UISTATE.PAUSEMENU;
                    UI.SelectedButton.SelectButton();
                }
                break;
        }
        GM.UI.CLEAR_TEXT();
    }

    #region Buttons

    /// <summary>
    /// Up is true on release and false on press. For A, UI only receives presses, while PC receives
    /// both so that it can track holds.
    /// </summary>
    public void AButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.OVERWORLD:
                PC.AButton(Up);
                break;
            case STATE.INGAME:
                PC.AButton(Up);
                break;
            case STATE.DIALOGUE:
                if (!Up)
                {
                    UI.AButton(Up);
                }
                break;
            case STATE.OPENER_CUTSCENE:
                if (!Up)
                {
                    UI.AButton(Up);
                }
                break;
            case STATE.OPENER_UI:
                if (!Up)
                {
                    UI.AButton(Up);
                }
                break;
            case STATE.CUTSCENE:
                if (!Up)
                {
                    UI.AButton(Up);
                }
                break;
            case STATE.UI:
                if (!Up)
                {
                    UI.AButton(Up);
                }
                break;
            // In the RANKED state, the first A, B, X, Y or Start event, press or release, switches
            // GAMESTATE to LOCKED.
            case STATE.RANKED:
                GM.GAME_STATE_CHANGE(STATE.LOCKED);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// B is not handled in OVERWORLD, so it does nothing on the map.
    /// </summary>
    public void BButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME:                
                PC.BButton(Up);
                break;
            case STATE.DIALOGUE:
                if (!Up)
                {
                    UI.BButton(Up);
                }
                break;
            case STATE.CUTSCENE:
                if (!Up)
                {
                    UI.BButton(Up);
                }
                break;
            case STATE.UI:
                if (!Up)
                {
                    UI.BButton(Up);
                }
                break;
            case STATE.RANKED:
                GM.GAME_STATE_CHANGE(STATE.LOCKED);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// X and Y pass both presses and releases to UI, unlike A and B, which pass only presses.
    /// </summary>
    public void XButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME:
                PC.XButton(Up);
                break;
            case STATE.DIALOGUE:
                UI.XButton(Up);
                break;
            case STATE.CUTSCENE:
                UI.XButton(Up);
                break;
            case STATE.UI:
                UI.XButton(Up);
                break;
            case STATE.RANKED:
                GM.GAME_STATE_CHANGE(STATE.LOCKED);
                break;
            default:
                break;
        }
    }

    public void YButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME:
                PC.YButton(Up);
                break;
            case STATE.DIALOGUE:
                UI.YButton(Up);
                break;
            case STATE.CUTSCENE:
                UI.YButton(Up);
                break;
            case STATE.UI:
                UI.YButton(Up);
                break;
            case STATE.RANKED:
                GM.GAME_STATE_CHANGE(STATE.LOCKED);
                break;
            default:
                break;
        }
    }
    #endregion
    /// <summary>
    /// Start pauses during play and on the map, forwards to UI in menus and dialogue, and offers a
    /// skip prompt during the opening cutscene.
    /// </summary>
    public void StartButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME:
                if (!Up)
                {
                    Pause(true);
                }
                break;
            case STATE.OVERWORLD:
                if (!Up)
                {
                    Pause(true);
                }
                break;
            case STATE.UI:
                if (!Up)
                {
                    UI.StartButton();
                }
                break;
            case STATE.DIALOGUE:
                if (!Up)
                {
                    UI.StartButton();
                }
                break;
            case STATE.OPENER_CUTSCENE:
                if (!Up)
                {
                    // Time is frozen and GAMESTATE becomes OPENER_UI, so later A presses reach the
                    // skip question instead of the cutscene.
                    Time.timeScale = 0;
                    GM.GAME_STATE_CHANGE(STATE.OPENER_UI);
                    GM.UI.QUE_QUESTION_TEXT = true;
                    GM.UI.HELD_QUESTION = "SKIP CUTSCENE?";
                    UI.ASK(UI.QuestionType.OPENER_CUTSCENE);
                    UI.PAUSE_TYPING(true);
                }
                break;
            case STATE.RANKED:
                GM.GAME_STATE_CHANGE(STATE.LOCKED);
                break;
            default:
                break;
        }
        
    }
    /// <summary>
    /// The triggers only act during play and on the map; in every other state they do nothing.
    /// </summary>
    public void LTButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME:
                PC.LTButton(Up);
                break;
            case STATE.OVERWORLD:
                PC.LTButton(Up);
                break;
            default:
                break;
        }
    }
    public void RTButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME:
                PC.RTButton(Up);
                break;
            case STATE.OVERWORLD:
                PC.RTButton(Up);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The fade-in finishes before a six second hold, and then LOAD_OUT runs.
    /// </summary>
    IEnumerator DEMO_ENDING()
    {
        UI.ScreenTransition(true);
        PC.Ball.Ball_Revive();
        yield return new WaitForSeconds(1);
        MainCamera.BG_PARALAX.CLEAR_BG();
        CG.FULLSCREEN(0);
        UI.DISPLAY_ARCADE(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(6);
        StartCoroutine(LOAD_OUT());
    }

    #region CUTSCENES

    /// <summary>
    /// Each intro method follows the same rule: when START is true, it plays the tune. The intro
    /// runs only if its CUTSCENE flag is still INACTIVE and the active character is BELLE;
    /// otherwise the boss aggroes at once.
    /// </summary>
    public void SKATER_CUTSCENE(bool START, SKATER C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if(Save.Data.CUTSCENE[0] == SaveSystem.Quest.INACTIVE)
            {
                if(GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    // The flag is marked complete before the intro starts, so the intro plays only
                    // once even if the level is left partway through.
                    Save.Data.CUTSCENE[0] = SaveSystem.Quest.QUESTCOMPLETE;
                    StartCoroutine(SKATER_INTRO(C));
                }
                else
                {
                    C.AGRO();
                }
            }
            else
            {
                C.AGRO();
            }
        }
    }

    public void ROCKER_CUTSCENE(bool START, ROCKER C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[1] == SaveSystem.Quest.INACTIVE)
            {
                if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    Save.Data.CUTSCENE[1] = SaveSystem.Quest.QUESTCOMPLETE;
                    StartCoroutine(ROCKER_INTRO(C));
                }
                else
                {
                    C.AGRO();
                }
            }
            else
            {
                C.AGRO();
            }
        }
    }

    public void TIKI_CUTSCENE(bool START, TIKI C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[2] == SaveSystem.Quest.INACTIVE)
            {
                if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    Save.Data.CUTSCENE[2] = SaveSystem.Quest.QUESTCOMPLETE;
                    StartCoroutine(TIKI_INTRO(C));
                }
                else
                {
                    C.AGRO();
                }
            }
            else
            {
                C.AGRO();
            }
        }
    }

    /// <summary>
    /// The boss is detached from its parent and registered as MASSIVE_ENEMY even when START is
    /// false, so the death sequences can destroy it.
    /// </summary>
    public void GUARDIAN_CUTSCENE(bool START, ROCK_HEAD C)
    {
        C.gameObject.transform.parent = null;
        GM.MASSIVE_ENEMY = C.GetComponent<Enemy>();
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[3] == SaveSystem.Quest.INACTIVE)
            {
                if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    Save.Data.CUTSCENE[3] = SaveSystem.Quest.QUESTCOMPLETE;
                    StartCoroutine(GUARDIAN_INTRO(C));
                }
                else
                {
                    // When the intro is skipped, PC is placed on the boss for RIOT, and 40 units
                    // below it otherwise.
                    if(PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.RIOT)
                    {
                        PC.transform.position = C.transform.position + new Vector3(0, 0, 0);
                    }
                    else
                    {
                        PC.transform.position = C.transform.position + new Vector3(0, -40, 0);
                    }
                    C.AGRO();
                }
            }
            else
            {
                if (PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.RIOT)
                {
                    PC.transform.position = C.transform.position + new Vector3(0, 0, 0);
                }
                else
                {
                    PC.transform.position = C.transform.position + new Vector3(0, -40, 0);
                }
                C.AGRO();
            }
        }
    }

    public void MOONSHINE_CUTSCENE(bool START, GARDENER C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[5] == SaveSystem.Quest.INACTIVE)
            {
                if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    Save.Data.CUTSCENE[5] = SaveSystem.Quest.QUESTCOMPLETE;
                    StartCoroutine(MOONSHINE_INTRO(C));
                }
                else
                {
                    C.AGRO();
                }
            }
            else
            {
                C.AGRO();
            }
        }
    }

    public void DEATHKNIGHT_CUTSCENE(bool START, DEAD_KNIGHT C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[6] == SaveSystem.Quest.INACTIVE)
            {
                if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    Save.Data.CUTSCENE[6] = SaveSystem.Quest.QUESTCOMPLETE;
                    StartCoroutine(DK_INTRO(C));
                }
                else
                {
                    C.AGRO();
                }
            }
            else
            {
                C.AGRO();
            }
        }
    }

    public void BONNIE1_CUTSCENE(bool START, BEAKSTON C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[7] == SaveSystem.Quest.INACTIVE)
            {
                if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    Save.Data.CUTSCENE[7] = SaveSystem.Quest.QUESTCOMPLETE;
                    StartCoroutine(BONNIE1_INTRO(C));
                }
                else
                {
                    C.AGRO();
                }
            }
            else
            {
                C.AGRO();
            }
        }
    }

    /// <summary>
    /// The BONNIE2 flag goes through two stages. The intro sets STAGE1, and the end cutscene on
    /// defeat moves it to QUESTCOMPLETE. Example: if BONNIE sees the intro, the flag stays STAGE1
    /// after the level is won, so a later BELLE win still plays the ending.
    /// </summary>
    public void BONNIE2_CUTSCENE(bool START, BONNIE_BOSS C)
    {
        if (START)
        {
            GM.BGM.PlayTune(15);
            if (Save.Data.CUTSCENE[9] == SaveSystem.Quest.INACTIVE)
            {
                switch (GM.PC.ACTIVE_CHARACTER)
                {
                    case PlayerCharacter.CHARACTER.BELLE:
                        Save.Data.CUTSCENE[9] = SaveSystem.Quest.STAGE1;
                        StartCoroutine(BONNIE2_INTRO(C));
                        break;
                    case PlayerCharacter.CHARACTER.BONNIE:
                        Save.Data.CUTSCENE[9] = SaveSystem.Quest.STAGE1;
                        StartCoroutine(BONNIE2_INTRO(C));
                        break;
                    default:
                        C.AGRO();
                        break;                        
                }
            }
            else
            {
                C.AGRO();
            }
        }
        else
        {
            // When START is false the boss has been defeated, so the achievement and the level's
            // boss checks run before the ending is chosen.
            GrantAchievement(3);
            LEVEL.BOSS_LONGSHOT_CHECK();
            LEVEL.BOSS_SPEED_CHECK();

            if(Save.Data.CUTSCENE[9] == SaveSystem.Quest.STAGE1)
            {
                if(GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    // The ending cutscene runs only for BELLE while the flag is STAGE1. It marks
                    // the flag complete, and every other case goes straight to LevelComplete.
                    CUTSCENE(true);
                    PC.CutsceneLock(true);
                    Save.Data.CUTSCENE[9] = SaveSystem.Quest.QUESTCOMPLETE;
                    StartCoroutine(BONNIE2_END());
                }
                else
                {
                    LevelComplete(true);
                }
            }
            else
            {
                LevelComplete(true);
            }            
        }        
    }

    public void TEDRA_CUTSCENE(bool START, TEDRA C)
    {
        if (START)
        {
            GM.BGM.PlayTune(14);
            if (Save.Data.CUTSCENE[10] == SaveSystem.Quest.INACTIVE)
            {
                if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    Save.Data.CUTSCENE[10] = SaveSystem.Quest.STAGE1;
                    StartCoroutine(TEDRA_INTRO(C));
                }
                else
                {
                    C.AGRO();
                }
            }
            else
            {
                C.AGRO();
            }
        }
        else
        {
            // The TEDRA ending depends only on the active character and not on the cutscene flag,
            // so BELLE gets TEDRA_END on every defeat.
            if(GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
            {
                LEVEL.BOSS_LONGSHOT_CHECK();
                StartCoroutine(TEDRA_END(C.gameObject));
            }
            else
            {
                LEVEL.BOSS_LONGSHOT_CHECK();
                LevelComplete(true);
            }
        }
    }
    #endregion
}
