/*
 * Runs the game as one persistent controller: the first instance becomes the static GM and
 * survives scene loads, and later copies destroy themselves. It owns the game state machine.
 * GAME_STATE_CHANGE guards that machine, so only some moves out of the cutscene and opener states
 * are accepted, and many of the sequences switch to LOCKED first and unlock at the end. The
 * dodgeball and level-complete coroutines are stored in Sequence so that they, or ReturnOverworld,
 * can stop them. Scene changes detach the player with DontDestroyOnLoad, load a build index
 * asynchronously, then reposition the player and reveal the screen. Achievements are recorded in
 * the save data and, on the STEAM platform, reported through Steamworks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public partial class GameMaster : MonoBehaviour // This object is treated as the game itself. Exists in every scene, and holds the majority of game relevant data.
{
    /// <summary>
    /// Selects build-specific branches. PAX_DEMO sends level ends and ReturnOverworld back to the
    /// menu. DEMO caps arcade zone loads in ZoneLoad. STEAM enables the Steamworks achievement
    /// calls.
    /// </summary>
    public PLATFORM DEPLOY_PLATFORM;
    #region STATE MACHINES

    #region GameMasterStates
    /// <summary>
    /// Static handle claimed by the first instance in Awake; the rest of the code reaches the game
    /// through GM, so a later copy must not replace it.
    /// </summary>
    public static GameMaster GM;
    /// <summary>
    /// Change this through GAME_STATE_CHANGE so the transition rules apply. CUTSCENE(false) writes
    /// it directly, because the guarded method refuses to move from CUTSCENE to INGAME.
    /// </summary>
    public STATE GAMESTATE;
    public STATE PAUSED_STATE;
    public GAME_MODE GMODE;
    #endregion
    #region 1 PlayerStates
    public PlayerCharacter PC;
    public UI UI;
    #endregion
    #region 2 LoadManager
    /// <summary>
    /// Handle of the latest async scene load; coroutines poll isDone on it before touching the
    /// player or objects in the new scene.
    /// </summary>
    private AsyncOperation ALoad;
    /// <summary>
    /// Build index used by DEMO_NEXT, which loads CurrentScene plus one; the other flows assign it
    /// outright.
    /// </summary>
    private int CurrentScene;
    #endregion
    #region 3 AudioSystem
    public AudioMixer Mixer;
    public SaveSystem Save;
    public BGMControl BGM;
    private AudioSource SFX;
    #endregion
    #region 4 CurrentLevel
    public LEVELCONTROL LEVEL;
    public CameraControl MainCamera;
    public Room ActiveRoom;
    /// <summary>
    /// Return point for the player. ZoneLoad captures it from the player's position, FORCE_MOD_HELD
    /// and the COLORGRAVE case of ReturnOverworld override it, and Adventure_Complete and the
    /// ReturnOverworld fade read it.
    /// </summary>
    private Vector2 HeldPosition;
    /// <summary>
    /// Set only by ZoneLoad as the zone index minus 3; for example, a load of zone 10 stores 7.
    /// </summary>
    public int LevelID;
    #endregion
    #region 5 HeldStuff
    public Interactable HeldInt;
    public int LIVES;
    private UIButton HELD_BUTTON;
    public CG_CONTROLLER CG;
    /// <summary>
    /// The running completion coroutine, kept so it can be stopped from inside itself when the
    /// player dies or from ReturnOverworld.
    /// </summary>
    private IEnumerator Sequence;
    public Texture OW_PAL;
    public Texture NORM_PAL;
    #endregion
    #region 6 DataManage
    public SystemConfirmation SC;
    #endregion
    #region PUBLIC_GLOBALS
    public int PUBLIC_NUM;
    #endregion
    #region COLOR
    public COLOR_CONTROL C_CNTRL;
    #endregion
    #region BOSS HOLDING
    public Enemy MASSIVE_ENEMY;
    public bool HOLLOW;
    #endregion
    #endregion
    #region BEHAVIOUR

    #region Main
    /// <summary>
    /// Only the first instance becomes GM and is kept across scene loads; any later copy is
    /// destroyed.
    /// </summary>
    void Awake()
    {
        if (GM == null)
        {
            GM = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        Application.targetFrameRate = 60;

        SFX = GetComponent<AudioSource>();

        C_CNTRL = GetComponent<COLOR_CONTROL>();

        // Overall progress and options are loaded before the splash coroutine starts, so they are
        // in place when it calls VOL_CHECK.
        Save.LoadOverall();
        Save.LoadOptions();

        // The CG controller is found by fixed child indices (child 1, then its child 0, then that
        // child's child 7); reordering this hierarchy breaks the lookup.
        CG = transform.GetChild(1).GetChild(0).GetChild(7).GetComponent<CG_CONTROLLER>();

        StartCoroutine(SplashDelay());
    }
    void FixedUpdate()
    {     
        switch (GAMESTATE)
        {
            default:
                break;
        }
        
    }
    #endregion
    /// <summary>
    /// Plays entry ID of SFXDatabase on the shared AudioSource; assigning the clip replaces
    /// whatever this source was playing.
    /// </summary>
    public void LoadSFX(int ID)
    {
        SFX.clip = SFXDatabase[ID];
        SFX.Play();
    }
    #region INITITALIZATION

    /// <summary>
    /// Splash timeline: 2 s of splash, then lock input and cover the screen. After 1 s the main
    /// menu and tune 0 start behind the cover and the cover lifts. 1 s later control passes to the
    /// UI state, about 4 s in all.
    /// </summary>
    IEnumerator SplashDelay()
    {
        //SplashScreen
        yield return new WaitForSeconds(2);
        Save.VOL_CHECK();

        GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
        UI.SplashTransition(true);
        yield return new WaitForSeconds(1);
        UI.StartMainMenu();
        BGM.PlayTune(0);
        UI.SplashTransition(false);

        yield return new WaitForSeconds(1);
        GM.GAME_STATE_CHANGE(GameMaster.STATE.UI);
    }
    #endregion
    #region HELD_METHODS
    /// <summary>
    /// Most states accept any target. CUTSCENE may only move to OPENER_CUTSCENE. OPENER_UI may only
    /// move to CUTSCENE or OPENER_CUTSCENE. OPENER_CUTSCENE may only move to UI, CUTSCENE or
    /// OPENER_UI. A refused request is ignored without notice: from OPENER_UI, asking for INGAME
    /// leaves GAMESTATE at OPENER_UI. Any state not listed reaches default and cannot be left
    /// through this method.
    /// </summary>
    public void GAME_STATE_CHANGE(STATE ST)
    {
        switch (GAMESTATE)
        {
            case STATE.LOCKED:
                GAMESTATE = ST;
                break;
            case STATE.OVERWORLD:
                GAMESTATE = ST;
                break;
            case STATE.INGAME:
                GAMESTATE = ST;
                break;
            case STATE.DIALOGUE:
                GAMESTATE = ST;
                break;
            case STATE.LOADING:
                GAMESTATE = ST;
                break;
            case STATE.CUTSCENE:
                {
                    if(ST == STATE.OPENER_CUTSCENE)
                    {
                        GAMESTATE = ST;
                    }
                }
                break;
            case STATE.UI:
                GAMESTATE = ST;
                break;
            case STATE.RANKED:
                GAMESTATE = ST;
                break;
            case STATE.OPENER_UI:
                if (ST == STATE.CUTSCENE)
                {
                    GAMESTATE = ST;
                }
                else if(ST == STATE.OPENER_CUTSCENE)
                {
                    GAMESTATE = ST;
                }
                break;
            case STATE.OPENER_CUTSCENE:
                if (ST == STATE.UI)
                {
                    GAMESTATE = ST;
                }
                else if (ST == STATE.CUTSCENE)
                {
                    GAMESTATE = ST;
                }
                else if(ST == STATE.OPENER_UI)
                {
                    GAMESTATE = ST;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Starting hides the HUD, marks the UI as in dialogue and requests CUTSCENE through the guard.
    /// Ending restores the HUD and assigns INGAME directly. In both paths the player lock is
    /// skipped when no player exists.
    /// </summary>
    public void CUTSCENE(bool Start)
    {
        if (Start)
        {
            GM.UI.HIDE_HUD(true);
            UI.STATUS = UI.UISTATE.DIALOGUE;
            GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
            if (PC != null)
            {
                PC.CutsceneLock(Start);
            }
        }
        else
        {
            GM.UI.HIDE_HUD(false);
            UI.STATUS = UI.UISTATE.INACTIVE;
            GM.GAMESTATE = STATE.INGAME;
            if (PC != null)
            {
                PC.CutsceneLock(Start);
            }
        }

    }
    /// <summary>
    /// On PAX_DEMO this only quits to the menu. Otherwise it stops any running completion sequence
    /// so that sequence cannot go on to load its own scene. In COLORGRAVE it restores BELLE with
    /// the saved pocket and the fixed point (40, 136). It saves, then fades to build index 2 in the
    /// OVERWORLD state.
    /// </summary>
    public void ReturnOverworld()
    {
        if(GM.DEPLOY_PLATFORM == PLATFORM.PAX_DEMO)
        {
            QuitToMenu();
            return;
        }
        if (Sequence != null)
        {
            StopCoroutine(Sequence);
        }
        if(LEVEL != null)
        {
            if (LEVEL.REGION == LEVELCONTROL.LEVEL_DATA.COLORGRAVE)
            {
                PC.ACTIVE_CHARACTER = PlayerCharacter.CHARACTER.BELLE;
                PC.POCKET = Save.Data.EQUIPPED_POCKET;
                HeldPosition = new Vector2(40, 136);
            }
        }
        Save.Save();
        StartCoroutine(LoadFade(2, HeldPosition,GameMaster.STATE.OVERWORLD));
    }
    #endregion

    #region COMPLETE_METHODS

    #region Completion_Dodgeball
    public void DODGEBALL_COMPLETE(bool FIRST_TIME)
    {
        // Stored before starting so the coroutine can stop itself, and ReturnOverworld can stop
        // it, through Sequence.
        Sequence = DODGEBALL_SEQUENCE(FIRST_TIME);
        StartCoroutine(Sequence);
    }
    /// <summary>
    /// Waits for the player to land and gives up if the player has died. It then locks play, plays
    /// the dance jingle, returns the ball after 2.4 s and covers the screen after 0.8 s more. On a
    /// first win it runs two CG dialogues. Afterwards it drops any held key, reverts to BELLE,
    /// revives the player at (-40, -32) and unlocks.
    /// </summary>
    IEnumerator DODGEBALL_SEQUENCE(bool FIRST_TIME)
    {
        // UI is locked for the whole wait so menus cannot open while the player is still airborne.
        UI.STATUS = UI.UISTATE.LOCKED;
        while(!GM.PC.Grounded)
        {
            if(GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
            {
                StopCoroutine(Sequence);
            }
            yield return null;
        }
        if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
        {
            StopCoroutine(Sequence);
            yield break;
        }
        GM.GAME_STATE_CHANGE(STATE.LOCKED);

        PC.CutsceneLock(true);
        BGM.PlayJingle(2);

        GM.PC.AnimTrigger("EMA_DANCE");

        yield return new WaitForSeconds(2.4f);

        PC.Ball.FORCE_RETURN();

        yield return new WaitForSeconds(0.8f);

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);

        if (FIRST_TIME)
        {
            CG.INITIATE(55, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            UI.ScreenTransition(false);

            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(10, 2, "HAD ENOUGH?", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(44, 0, "UGH. . . MY BACK. . .", "GUPPIE", 6));
            Chatter.Add(UI.CreateSpeech(45, 0, "NOT BAD, UNGIFTED.*WHAT WAS YOUR NAME?", "RUBY", 7));
            Chatter.Add(UI.CreateSpeech(10, 0, "EMA. YOU ALL GOING TO BE NICER*TO YANA NOW?", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(45, 0, "SURE, SURE.*WE SHOULD PLAY AGAIN*SOMETIME!", "RUBY", 7));
            Chatter.Add(UI.CreateSpeech(10, 2, "I'LL TAKE YOU THREE ON*ANY DAY, ANYWHERE.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(46, 0, "UGH, QUIT BEING LAME RUBY. *LET'S GO.", "YSMERELDA", 7));

            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

            // Polled each frame until UI.Typer reads 0, which is how this sequence detects that
            // the chat has ended before swapping to the next CG.
            while(UI.Typer != 0)
            {
                yield return null;
            }

            Chatter.Clear();

            CG.INITIATE(54, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

            Chatter.Add(UI.CreateSpeech(25, 2, "THANKS FOR FIGHTING FOR ME.", "YANA", 7));
            Chatter.Add(UI.CreateSpeech(10, 0, "HEY, WHAT ARE FRIENDS FOR?*ANYWAYS, YOU SAID YOU CAN'T*BREAK THE LAW, RIGHT?", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(10, 0, "YOU NEEDED SOMEONE TO HELP*WHO DOESN'T SWEAT THE SMALL*STUFF.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(25, 0, "SMALL STUFF?*BUT IT'S THE LAW. . .", "YANA", 7));
            Chatter.Add(UI.CreateSpeech(10, 0, "MY MOM SAYS RULES ARE JUST A*GUIDELINE.*SOMETIMES YOU HAVE TO BEND*THEM TO DO WHAT'S RIGHT!", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(25, 1, "I HOPE I DON'T HAVE TO ARREST*YOU ONE DAY WHEN I BECOME A*KNIGHT.", "YANA", 7));
            Chatter.Add(UI.CreateSpeech(10, 2, "YOU'LL HAVE TO CATCH ME*FIRST!", "EMA", 7));
            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

            while (UI.Typer != 0)
            {
                yield return null;
            }
            // Level events are rechecked only after the first-time dialogue; repeat wins skip
            // straight to the cleanup.
            LEVEL.EVENT_CHECK();
        }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);

        CG.CLOSE_CG();

        if (PC.Key != null)
        {
            Destroy(PC.Key.gameObject);
            PC.Key = null;
        }

        PC.GO_BELLE(false);
        PC.Ball.Catch();

        // Keeps the player object alive through later scene loads.
        DontDestroyOnLoad(PC.gameObject);

        GM.PC.AnimTrigger("REVIVE");

        GM.PC.transform.position = new Vector3(-40,-32,0);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);

        GM.GAME_STATE_CHANGE(STATE.INGAME);
        PC.CutsceneLock(false);
    }
    #endregion

    #region LevelComplete
    /// <summary>
    /// When GAMESTATE is UI, no sequence starts: a non-boss clear only spits out the pot, and the
    /// UI stays HARD_LOCK. Otherwise the player colour is reapplied from the options before the
    /// sequence runs.
    /// </summary>
    public void LevelComplete(bool BOSS)
    {
        UI.STATUS = UI.UISTATE.HARD_LOCK;
        if (GAMESTATE == STATE.UI)
        {
            if(!BOSS)
                PC.Ball.PUKE_POT();
            return;
        }

        Sequence = CompleteSequence(BOSS);
        GM.C_CNTRL.SET_PLAYER(Save.PlayerOptions.PLAYER_COLOR);
        StartCoroutine(Sequence);
    }
    /// <summary>
    /// RIOT skips the wait for landing. The sequence ends early if the player is dead or the game
    /// is in the overworld. In the UI state it waits one frame and checks the overworld again
    /// before locking play.
    /// </summary>
    IEnumerator CompleteSequence(bool BOSS) //BOSSES WILL EXPRESS THEIR RESULT DIFFERENTLY
    {
        if (GM.PC.ACTIVE_CHARACTER != PlayerCharacter.CHARACTER.RIOT)
        {
            while(!GM.PC.Grounded)
            {
                if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
                {
                    StopCoroutine(Sequence);
                    yield break;
                }
                yield return null;
            }
        }
        if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
        {
            StopCoroutine(Sequence);
            yield break;
        }
        if (GAMESTATE == STATE.OVERWORLD)
        {
            StopCoroutine(Sequence);
            yield break;
        }
        if (GAMESTATE == STATE.UI)
        {
            yield return null;
        }
        if (GAMESTATE == STATE.OVERWORLD)
        {
            StopCoroutine(Sequence);
            yield break;
        }


        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        
        PC.CutsceneLock(true);

        GM.PC.AnimBool("LOOKUP",false);

        LEVEL.MEDAL_CHECK();

        BGM.END_LEVEL();

        GM.PC.ANIM.ResetTrigger("CROUCH");
        GM.PC.AnimTrigger("REVIVE");
        GM.PC.AnimTrigger("DANCE");

        // BONNIE's dance wait is 0.6 s; every other character waits 1.5 s before the medal ring
        // appears.
        if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        {
            yield return new WaitForSeconds(0.6f);
        }
        else
        {
            yield return new WaitForSeconds(1.5f);
        }

        // The medal ring prefab is loaded by Resources path and spawned at the player's position
        // with this object's rotation.
        Instantiate(Resources.Load<GameObject>("LEVELOBJECTS/MEDAL_RING"), PC.transform.position, transform.rotation);
        
        yield return new WaitForSeconds(0.9f);

        // Only BELLE and EMA finish the pot on a normal clear; other characters and boss clears
        // skip it.
        if (!BOSS)
        {
            switch (GM.PC.ACTIVE_CHARACTER)
            {
                case PlayerCharacter.CHARACTER.BELLE:
                    PC.Ball.POT_FINISH();
                    break;
                case PlayerCharacter.CHARACTER.EMA:
                        PC.Ball.POT_FINISH();
                    break;
                default:
                    break;
            }
        }
        yield return new WaitForSeconds(0.8f);

        if (BOSS)
        {
            // Boss achievements are granted only if not already completed: 5 when LEVEL.LONGSHOT
            // is set, and 12 when the player ends with exactly 1 HP.
            if (GM.Save.OverallData.ACHIEVEMENTS[5] != SaveSystem.ACHIEVEMENT.COMPLETED)
            {
                if(LEVEL.LONGSHOT)
                    GM.GrantAchievement(5);
            }
            if(GM.Save.OverallData.ACHIEVEMENTS[12] != SaveSystem.ACHIEVEMENT.COMPLETED)
            {
                if(GM.PC.HP == 1)
                    GM.GrantAchievement(12);
            }
            PC.Ball.EndClear();
        }
        yield return new WaitForSeconds(0.8f);

        UI.RankDisp.SetTrigger("HIDE");

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);

        if (PC.Key != null)
        {
            Destroy(PC.Key.gameObject);
            PC.Key = null;
        }
        PC.Ball.Catch();
        PC.PSTATUS = PlayerCharacter.STATUS.LOAD_LOCK;
        // The player is made persistent before any branch below loads a new scene.
        DontDestroyOnLoad(PC.gameObject);

        MainCamera.BG_PARALAX.CLEAR_BG();

        if (GM.GMODE == GAME_MODE.ADVENTURE)
        {
            if (GM.DEPLOY_PLATFORM == PLATFORM.PAX_DEMO)
            {
                QuitToMenu();
            }
            else
            {
                GM.UI.ACTIVITY = UI.GAME_ACTIVITY.OVERWORLD;
                MainCamera.STATESWAP(CameraControl.CAMERASTATE.OVERWORLD);


                // The level is marked COMPLETE and saved before the overworld load begins, so the
                // result is kept even if the load is interrupted.
                Save.Data.LEVELS[LEVEL.ID].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
                Save.Save();

                StartCoroutine(Adventure_Complete());
            }
        }
        else
        {
            if (GM.DEPLOY_PLATFORM == PLATFORM.PAX_DEMO)
            {
                QuitToMenu();
            }
            else
            {
                StartCoroutine(Arcade_Next());
            }
        }
        // This runs right after the next coroutine is started, not after it finishes.
        UI.STATUS = UI.UISTATE.LOCKED;
    }
    /// <summary>
    /// Advances CurrentScene by one and loads that build index, so from 5 the next load is 6.
    /// GC.Collect runs after the load, then the HUD is rebuilt before the player enters the level.
    /// </summary>
    IEnumerator DEMO_NEXT()
    {
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);

        // The player is parked off-screen and unparented first, because DontDestroyOnLoad applies
        // only to root objects.
        PC.transform.position = new Vector3(-200, 200, 0);
         PC.transform.parent = null;
         DontDestroyOnLoad(PC.gameObject);
 
         MainCamera.BG_PARALAX.CLEAR_BG();
 
        CurrentScene++;

        ALoad = SceneManager.LoadSceneAsync(CurrentScene);

        while(!ALoad.isDone)
        {
            yield return null;
        }

        GC.Collect();

        UI.InitiateHUD(true);

        yield return new WaitForSeconds(0.5f);

        PC.GO_LEVEL();
        PC.CutsceneLock(false);

 
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);

        GM.GAME_STATE_CHANGE(STATE.INGAME);
    }
    /// <summary>
    /// Clears the five banners, time and coins, and adds 3 to LEVEL_ID. Arcade_SKIP_SEQ then adds
    /// one more, so an ID of 2 becomes 6.
    /// </summary>
    public void ARACADE_SKIP()
    {
        GM.Save.ARCADE.BANNERS[0] = false;
        GM.Save.ARCADE.BANNERS[1] = false;
        GM.Save.ARCADE.BANNERS[2] = false;
        GM.Save.ARCADE.BANNERS[3] = false;
        GM.Save.ARCADE.BANNERS[4] = false;
        GM.Save.ARCADE.TIME = 0;
        GM.Save.ARCADE.COINS = 0;
        Save.ARCADE.LEVEL_ID += 3;
        StartCoroutine(Arcade_SKIP_SEQ());
    }
    IEnumerator Arcade_SKIP_SEQ()
    {
        Save.ARCADE.LEVEL_ID++;
        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        UI.ScreenTransition(true);
        if (PC.Key != null)
        {
            Destroy(PC.Key.gameObject);
            PC.Key = null;
        }
        PC.Ball.Catch();
        DontDestroyOnLoad(PC.gameObject);

        yield return new WaitForSeconds(0.75f);

        MainCamera.BG_PARALAX.CLEAR_BG();
        // Skipping loads build index 82, the same index Arcade_Next loads.
        CurrentScene = 82;

        ALoad = SceneManager.LoadSceneAsync(CurrentScene);

        while (!ALoad.isDone)
        {
            yield return null;
        }
        // Spawn point in the loaded scene; the ball is revived and the room check forced only
        // after the player is placed.
        PC.transform.position = new Vector3(-7, -16, 0);

        PC.Ball.Ball_Revive();
        UI.CLEAR_ROSE();
        PC.FORCED_ROOM_CHECK(false);
        GM.PC.Hide(false);

        UI.ScreenTransition(false);

        yield return new WaitForSeconds(0.75f);

        GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
    }
    /// <summary>
    /// Adds one to LEVEL_ID, then loads build index 82 with the player parked at (-200, 200). It
    /// places the player at (-7, -16), revives the ball, forces the room check and lifts the screen
    /// cover.
    /// </summary>
    IEnumerator Arcade_Next()
    {
        Save.ARCADE.LEVEL_ID++;
        GM.GAME_STATE_CHANGE(STATE.LOCKED);

        PC.transform.position = new Vector3(-200, 200, 0);
        PC.transform.parent = null;
        DontDestroyOnLoad(PC.gameObject);

        CurrentScene = 1;

        ALoad = SceneManager.LoadSceneAsync(82);

        while (!ALoad.isDone)
        {
            yield return null;
        }

        UI.CLEAR_ROSE();

        PC.transform.position = new Vector3(-7, -16, 0);

        PC.Ball.Ball_Revive();

        PC.FORCED_ROOM_CHECK(false);

        UI.ScreenTransition(false);
    }
    /// <summary>
    /// The player is detached and moved to HeldPosition before build index 2 loads, so it appears
    /// at the overworld spot captured earlier. It saves again after the load, switches the player
    /// and camera to overworld, and enters OVERWORLD 1 s after the reveal.
    /// </summary>
    IEnumerator Adventure_Complete()
    {
        GM.GAME_STATE_CHANGE(STATE.LOCKED);

        PC.transform.position = new Vector3(-200, 200, 0);
        PC.transform.parent = null;
        DontDestroyOnLoad(PC.gameObject);
        PC.transform.position = HeldPosition;

        CurrentScene = 1;
 
        ALoad = SceneManager.LoadSceneAsync(2);
        
        while (!ALoad.isDone)
        {
            yield return null;
        }

        GC.Collect();

        Save.Save();

        PC.GoOverworld();
        UI.CLEAR_ROSE();

        MainCamera.STATE = CameraControl.CAMERASTATE.OVERWORLD;
        MainCamera.SNAP_TO_PLAYER();

        UI.ScreenTransition(false);

        yield return new WaitForSeconds(1f);

        GM.GAME_STATE_CHANGE(STATE.OVERWORLD);
    }
    #endregion
    #endregion

    #region START_METHODS

    #region Backroom_Start
    /// <summary>
    /// Overrides the return point; the Vector3 argument is narrowed to Vector2, so its z value is
    /// dropped.
    /// </summary>
    public void FORCE_MOD_HELD(Vector3 REPLACEMENT)
    {
        HeldPosition = REPLACEMENT;
    }
    /// <summary>
    /// Resets the arcade save, requests CUTSCENE through the guard and spawns the JESTER prefab as
    /// the persistent player. BONNIE switches both the player and the UI; any other choice becomes
    /// BELLE. It seeds 3 lives and time 0, then starts GAME_START(true).
    /// </summary>
    public void START_ARCADE(PlayerCharacter.CHARACTER CHAR)
    {
        Save.RESET_ARCADE();
        GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
        UI.STATUS = UI.UISTATE.ARCADE_LOCK;
        UI.transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);

        CurrentScene = 2;
        PC = Instantiate(Resources.Load<GameObject>("PLAYER/JESTER"), transform.position, transform.rotation).GetComponent<PlayerCharacter>();
        DontDestroyOnLoad(PC.gameObject);

        if (CHAR == PlayerCharacter.CHARACTER.BONNIE)
        {
            GM.Save.Data.CHOSEN_CHARACTER = PlayerCharacter.CHARACTER.BONNIE;
            PC.GO_BONNIE();
            GM.UI.GO_BONNIE();
        }
        else
        {
            GM.Save.Data.CHOSEN_CHARACTER = PlayerCharacter.CHARACTER.BELLE;
            PC.GO_BELLE(false);
        }

        PC.CutsceneLock(true);

        Save.CREATE_ARCADE_DATA(CHAR);

        Save.ARCADE.LIVES = 3;

        UI.Update_LIVES();
        UI.UPDATE_TIME(0);
        UI.DISPLAY_ARCADE(true);

        GM.UI.ACTIVITY = UI.GAME_ACTIVITY.ARCADE;

        StartCoroutine(GAME_START(true));
    }
    /// <summary>
    /// Rebuilds arcade data for the saved character, restores 3 lives and 3 HP, and resets
    /// CurrentScene to 2 before ARCADE_RESET_TIME runs.
    /// </summary>
    public void ARCADE_RESET()
    {
        CurrentScene = 2;
        Save.CREATE_ARCADE_DATA(Save.Data.CHOSEN_CHARACTER);
        Save.ARCADE.LIVES = 3;
        GM.PC.HP = 3;
        StartCoroutine(ARCADE_RESET_TIME());
    }
    /// <summary>
    /// Sets adventure mode and spawns a locked, persistent player with the saved pocket equipped.
    /// PAX_DEMO fades straight into build index 106 in the INGAME state; other platforms fade into
    /// index 2 in OVERWORLD. Both use the start point (-272, 144).
    /// </summary>
    public void LoadIntoGame()
    {

        GM.GMODE = GameMaster.GAME_MODE.ADVENTURE;

        GM.UI.transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);

        PC = Instantiate(Resources.Load<GameObject>("PLAYER/JESTER"), transform.position, transform.rotation).GetComponent<PlayerCharacter>();
        DontDestroyOnLoad(PC.gameObject);
        PC.CutsceneLock(true);

        PC.EQUIP_POCKET(GM.Save.Data.EQUIPPED_POCKET);

        if(DEPLOY_PLATFORM == PLATFORM.PAX_DEMO)
        {
            GM.UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
            StartCoroutine(LoadFade(106, new Vector2(-272, 144), GameMaster.STATE.INGAME));       
        }
        else
        {
            GM.UI.ACTIVITY = UI.GAME_ACTIVITY.OVERWORLD;           
            StartCoroutine(LoadFade(2, new Vector2(-272, 144), GameMaster.STATE.OVERWORLD));
        }       
    }
    #endregion

    #endregion

    #region ACHIEVEMENTS

    /// <summary>
    /// Acts only the first time an ID is granted: it plays the ELITE trigger with sound 107, marks
    /// the feat and writes the overall save. Later calls for the same ID do nothing.
    /// </summary>
    public void GrantElite(int ID)
    {
        if (Save.OverallData.ELITE_FEATS[ID] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            UI.HUD_ANIMATORS[2].SetTrigger("ELITE");
            UI.HUD_ANIMATORS[2].GetComponent<AudioSource>().clip = SFXDatabase[107];
            UI.HUD_ANIMATORS[2].GetComponent<AudioSource>().Play();

            Save.OverallData.ELITE_FEATS[ID] = SaveSystem.ACHIEVEMENT.COMPLETED;
            Save.OverallSave();
        }
    }
    /// <summary>
    /// Steam only; it reports the achievement named by the ID's digits, with ID 0 sent as "40".
    /// Unlike GrantAchievement, it leaves the local save and the HUD alone.
    /// </summary>
    public void FEAT_DOUBLE_CHECK(int ID)
    {
        if (DEPLOY_PLATFORM != PLATFORM.STEAM || !SteamManager.Initialized)
            return;

        if(ID == 0)
        {
            Steamworks.SteamUserStats.SetAchievement(40.ToString());
        }
        else
        Steamworks.SteamUserStats.SetAchievement(ID.ToString());
        Steamworks.SteamUserStats.StoreStats();
    }
    /// <summary>
    /// The Steam report runs on every call, even for IDs already completed locally, with ID 0 sent
    /// as "40" and, for example, ID 5 as "5". The fanfare, sound 106 and overall save happen only
    /// on the first local unlock.
    /// </summary>
    public void GrantAchievement(int ID) //Steamwork achievement as well as Fanfare.
    {
        if(DEPLOY_PLATFORM == PLATFORM.STEAM && SteamManager.Initialized)
        {
            if(ID == 0)
            {
                Steamworks.SteamUserStats.SetAchievement(40.ToString());
            }
            else
            Steamworks.SteamUserStats.SetAchievement(ID.ToString());

            Steamworks.SteamUserStats.StoreStats();
        }

        if (Save.OverallData.ACHIEVEMENTS[ID] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            UI.HUD_ANIMATORS[2].SetTrigger("UNLOCK");
            UI.HUD_ANIMATORS[2].GetComponent<AudioSource>().clip = SFXDatabase[106];
            UI.HUD_ANIMATORS[2].GetComponent<AudioSource>().Play();

            Save.OverallData.ACHIEVEMENTS[ID] = SaveSystem.ACHIEVEMENT.COMPLETED;
            Save.OverallSave();
        }
        
    }
    #endregion

    #region LOAD

    /// <summary>
    /// Ignored while GAMESTATE is already LOADING, so repeated triggers during a fade start only
    /// one load. The player's current position is kept in HeldPosition as the later return point.
    /// </summary>
    public void ZoneLoad(int LID, Vector2 LoadPosition, GameMaster.STATE T)
    {
        if (GAMESTATE != STATE.LOADING)
        {
            HeldPosition = PC.transform.position;
            GM.GAME_STATE_CHANGE(STATE.LOADING);
            LevelID = LID - 3;
            if (DEPLOY_PLATFORM == PLATFORM.DEMO)
            {
                if (GMODE == GAME_MODE.ARCADE)
                {
                    // In a DEMO arcade run, zone 8 or higher plays DEMO_ENDING instead of loading;
                    // zone 7 still loads normally.
                    if (LID > 7)
                    {
                        StartCoroutine(DEMO_ENDING());
                        return;
                    }
                    StartCoroutine(LoadFade(LID, LoadPosition, T));
                }
                else
                {
                    StartCoroutine(LoadFade(LID, LoadPosition, T));
                }
            }
            else
            {
                StartCoroutine(LoadFade(LID, LoadPosition, T));
            }
        }
    }
    #endregion
    #endregion
}
