/*
 * Runs the game's scripted story scenes and world events as coroutines on the GameMaster class.
 * Small public methods start a coroutine, and each coroutine walks a fixed sequence of screen
 * fades, CG images, music changes and dialogue. Dialogue is built in the shared Chatter list and
 * handed to UI.InitiateChat; the coroutine then yields each frame while UI.Typer is nonzero, so
 * the next step waits for that batch. Because Chatter is shared, each batch starts with
 * Chatter.Clear(). Some sequences also set quest stages in GM.Save.Data.Quests, move the player,
 * or load a scene through the shared ALoad handle.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem.XR;
using UnityEngine.SceneManagement;
using static GameMaster;
using static SaveSystem;
using UnityEngine.Audio;

public partial class GameMaster : MonoBehaviour
{
    ////////////////////////////  CUTSCENES    ///////////////////////////////////////////////////////////

    private IEnumerator LOREBRIGHT_ENDING()
    {
        // Locks the player and enters cutscene mode before anything is shown; the matching
        // CUTSCENE(false) and CutsceneLock(false) come only near the end, so every step in between
        // runs with player control held.
        PC.CutsceneLock(true);
        CUTSCENE(true);
        UI.ScreenTransition(true);
        // The one-second waits around each ScreenTransition call give the fade time to cover the
        // screen before the CG is swapped in underneath it, and time to clear afterwards.
        yield return new WaitForSeconds(1);
        CG.INITIATE(84, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        BGM.PlayTune(31);
        Chatter.Add(UI.CreateSpeech(1, 7, "GEEZE. . .*WHAT WAS THAT THING?*WHATEVER,*I NEED TO KEEP MOVING AND FIND*A WAY OUT.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Frame-by-frame poll: the coroutine resumes only once UI.Typer reads 0, which holds each
        // dialogue batch before the next music cue or CG.
        while (UI.Typer != 0)
        {
            yield return null;
        }
        // The music switch happens only after the first batch finishes, so tune 31 plays under the
        // opening line and tune 53 under the rest.
        BGM.PlayTune(53);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(27, 0, "FINE!*STOP IT!*WILL YOU BE QUIET!?", "???", 5));
        Chatter.Add(UI.CreateSpeech(1, 8, "WHAT'S HAPPENING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(27, 0, "I'M DOING IT!", "???", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        // CG 85 replaces the current image with no fade, and the next batch of lines is spoken
        // over it.
        CG.INITIATE(85, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 4, "I'M FREE?*CHIME!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(27, 0, "BOTH OF YOU!*OUT!", "???", 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WAIT HOLD ON I'M-", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }

        // The final image holds for three seconds with no dialogue before the closing fade starts.
        CG.INITIATE(87, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(3);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        // Teardown runs after the one-second fade wait, while the screen is covered, so the
        // revive, CG close and rose clear are not seen happening; no ScreenTransition(false)
        // follows in this method.
        PC.Ball.REVIVE();
        CG.CLOSE_CG();
        UI.CLEAR_ROSE();
        CUTSCENE(false);
        PC.CutsceneLock(false);
        // The fixed point (424, 184, 0) is passed to FORCE_MOD_HELD right before ReturnOverworld;
        // these are the last two steps, after cutscene mode and the lock are released.
        GM.FORCE_MOD_HELD(new Vector3(424, 184, 0));

        GM.ReturnOverworld();
      
    }
    /// <summary>
    /// HOST must have at least two children, because the coroutine activates child 0, deactivates
    /// child 1 and later aims the camera at child 0.
    /// </summary>
    public void OATHBIND_IGNITE(Transform HOST)
    {
        StartCoroutine(OATHBIND_REVIVAL(HOST));
    }
    private IEnumerator OATHBIND_REVIVAL(Transform HOST)
    {
        CUTSCENE(true);
        yield return new WaitForSeconds(1);
        UI.FLARE_ON(true);
        yield return new WaitForSeconds(1);
        BGM.PlayTune(65);
        // Quest 41 is set to STAGE0 after the flare and music start but before the room reload
        // below.
        GM.Save.Data.Quests[41] = SaveSystem.Quest.STAGE0;
        // Child 0 is shown and child 1 hidden while the flare is on; the flare is turned off right
        // after, so the swap happens under it.
        HOST.GetChild(0).gameObject.SetActive(true);
        HOST.GetChild(1).gameObject.SetActive(false);
        UI.FLARE_ON(false);

        // OATH_LOAD runs after quest 41 is written and the host children are swapped, with a
        // one-second wait before dialogue.
        ActiveRoom.OATH_LOAD();
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        // Lines depend on the active character; only BELLE and BONNIE have cases, so for any other
        // character Chatter is still empty when InitiateChat is called.
        switch (GM.PC.ACTIVE_CHARACTER)
        {
            case PlayerCharacter.CHARACTER.BELLE:
                Chatter.Add(UI.CreateSpeech(41, 0, "I'M BACK?*HA!*NICE WORK.*FINALLY!", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(1, 5, "WHO ARE YOU?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(41, 0, "WHO AM I?*WHO AM I?!*DO YOU MEAN YOU GATHERED UP*ALL THOSE BLADES AND DIDN'T*HAVE A CLUE?", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(1, 7, "ARE YOU REALLY OATHBIND?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(41, 0, "NO,*I'M LOREBRIGHT.", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(1, 5, "OH.*THAT'S SUPRISING.*WHY DIDN'T YOU TURN INTO*BOOKS OR SOMETHING?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(41, 0, "A LITTLE THICK,*HUH?*I AM OATHBIND, YOU GOON.", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(41, 0, "WOO! LITTLE WOOZY.", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(41, 0, "WHO'D HAVE THOUGHT BEING*SEVENTY SEVEN SWORDS FOR A*COUPLE CENTURIES WOULD BE SO*TIRING?", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(1, 4, "WELCOME BACK, OATHBIND.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(41, 0, "THANKS.*I'LL BE UP AND ABOUT IN NO*TIME.", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(41, 0, "THEN I'LL GO KICK MY*SISTER'S DOOR IN.", "OATHBIND", 4));
                break;
            case PlayerCharacter.CHARACTER.BONNIE:
                Chatter.Add(UI.CreateSpeech(41, 0, "I'M BACK?*HA!*NICE WORK.*FINALLY!", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(2, 8, "KNEW I SHOULD HAVE LEFT THOSE*SWORDS ALONE.", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(41, 0, "I OATHBIND HAVE RETURNED!*GATHER AND LET US FEAST MY*MAGNIFICENT-", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(41, 0, "WOO! LITTLE WOOZY.", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(41, 0, "WHO'D HAVE THOUGHT BEING*SEVENTY SEVEN SWORDS FOR A*COUPLE CENTURIES WOULD BE SO*TIRING?", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(2, 0, "YOU GOOD?", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(41, 0, "THANKS.*I'LL BE UP AND ABOUT IN NO*TIME.", "OATHBIND", 4));
                Chatter.Add(UI.CreateSpeech(41, 0, "THEN I'LL GO KICK MY*SISTER'S DOOR IN.", "OATHBIND", 4));
                break;
        }
      
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // The camera target and state are set after the chat starts, so the camera moves to child
        // 0 while the first lines are showing.
        GM.PC.CAM_TAR.position = HOST.GetChild(0).position;
        GM.MainCamera.STATE = CameraControl.CAMERASTATE.OATHBIND;
       
        while (UI.Typer != 0)
        {
            yield return null;
        }
        // Achievement 38 is granted only after the whole dialogue ends, and cutscene mode is
        // released right after.
        GM.GrantAchievement(38);
        CUTSCENE(false);
    }
    public void CLYDE_RESCUED()
    {
        StartCoroutine(RESCUE_MISSION());
    }
    /// <summary>
    /// Plays a short character-specific exchange, then calls LevelComplete(true); this coroutine
    /// does not call CUTSCENE or CutsceneLock itself.
    /// </summary>
    private IEnumerator RESCUE_MISSION()
    {
        Chatter.Clear();
        // For characters other than BELLE or BONNIE, Chatter is left empty before InitiateChat.
        switch (GM.PC.ACTIVE_CHARACTER)
        {
            case PlayerCharacter.CHARACTER.BELLE:
                Chatter.Add(UI.CreateSpeech(1, 4, "CLYDE!*THANK GOODNESS YOU'RE OK.*I'LL GET YOU OUT OF THERE IN*JUST A SECOND.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(14, 0, ". . .", "CLYDE", 4));
                Chatter.Add(UI.CreateSpeech(1, 4, "THERE WE ARE.*COME ON.*LET'S GET YOU HOME.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(14, 0, "YEAH. . .", "CLYDE", 4));
                break;
            case PlayerCharacter.CHARACTER.BONNIE:
                Chatter.Add(UI.CreateSpeech(14, 1, "BONNIE?!", "CLYDE", 4));
                Chatter.Add(UI.CreateSpeech(2, 0, "ON YOUR FEET.*LET'S GO, TIN CAN.", "BONNIE", 6));
                break;
        }
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        // LevelComplete runs only after the dialogue finishes.
        LevelComplete(true);
    }
    /// <summary>
    /// StartCoroutine runs BIRTHDAY_TIME up to its first yield before returning, so CUTSCENE(true)
    /// has already been called when quest 25 is set to STAGE9 on the next line; the rest of the
    /// scene plays on later frames.
    /// </summary>
    public void BIRTHDAY()
    {
      StartCoroutine(BIRTHDAY_TIME());
        GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE9;
    }
    private IEnumerator BIRTHDAY_TIME()
    {
        CUTSCENE(true);
        // Holds 1.6 seconds in the current view before the fade starts.
        yield return new WaitForSeconds(1.6f);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.INITIATE(56, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "HAPPY BIRTHDAY, YANA!", "EVERYONE", 0));
        Chatter.Add(UI.CreateSpeech(25, 0, "EVERYONE CAME!?*EVEN YOU GUYS?", "YANA", 7));
        Chatter.Add(UI.CreateSpeech(45,0, "HAPPY BIRTHDAY, WEIRDO.*HERE,*I GOT YOU A GIFT.", "RUBY", 7));
        Chatter.Add(UI.CreateSpeech(44, 0, "HAPPY BIRTHDAY, YANA.", "GUPPIE", 6));
        Chatter.Add(UI.CreateSpeech(46, 0, "YEAH, WHATEVER.*HAPPY BIRTHDAY.*WHY DID YOU EVEN INVITE US?", "YSMERELDA", 7));
        Chatter.Add(UI.CreateSpeech(25, 2, "'CAUSE*IF I DON'T TRY TO BE NICE*AND FORGIVE YOU FOR BEING*MEAN,*WE'LL NEVER GET ALONG.", "YANA", 7));
        Chatter.Add(UI.CreateSpeech(46, 0, ". . .*SORRY.*I SAID SOME TERRIBLE THINGS.*YOU DIDN'T DESERVE THAT.", "YSMERELDA", 7));
        Chatter.Add(UI.CreateSpeech(25, 2, "IT'S OK!*LET'S GET SOME CAKE.*IT LOOKS AMAZING!", "YANA", 7));
        Chatter.Add(UI.CreateSpeech(17, 0, "THANKS FOR ALL YOUR HELP*WITH THIS, BELLE.*I COULDN'T HAVE MANAGED IT*WITHOUT YOU.", "BARAX", 1));
       Chatter.Add(UI.CreateSpeech(1,4, "ALWAYS HAPPY TO PITCH IN,*BARAX.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1,4, "NOW IF YOU DON'T MIND, CHIME*AND I NEED TO TRY THIS*'PERFECT' BIRTHDAY CAKE!", "BELLE", 8));

        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }

        // The CG is closed under the fade, and the 0.75-second wait after fading back means
        // cutscene mode ends only once the screen is visible again.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.75f);
        CUTSCENE(false);
    }

    ////////////////////////////   WORLD EVENTS    ////////////////////////////////////////////////////////////
    public void BONNIE_VANIA()
    {
        // Routes on quest 16's stage: STAGE9 advances the quest to STAGE10 and plays the full
        // intro, STAGE10 and QUESTCOMPLETE go straight to the scene load, and any other stage does
        // nothing.
        switch (GM.Save.Data.Quests[16])
        {
            case SaveSystem.Quest.STAGE9:
                // The stage is advanced before the coroutine starts, so calling BONNIE_VANIA
                // again, even mid-cutscene, takes the load-only path instead of replaying the
                // intro.
                GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE10;
                StartCoroutine(BONNIE_VANIA_CUTSCENE());
                break;
            case SaveSystem.Quest.STAGE10:
                StartCoroutine(BONNIE_VANIA_LOAD());
                break;
            case SaveSystem.Quest.QUESTCOMPLETE:
                StartCoroutine(BONNIE_VANIA_LOAD());
                break;
        }
    }
    /// <summary>
    /// Plays the portal departure scenes, then after GO_BELLE(false) and a four-second wait hands
    /// off to LOAD_OUT, which returns to the main menu rather than loading scene 54.
    /// </summary>
    private IEnumerator BONIE_VANIA_TEMP()
    {
        PC.CutsceneLock(true);
        CUTSCENE(true);
        CG.INITIATE(103, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(16, 2, "BELLE!*NO, WAIT!", "JESS", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        // Music pauses before the fullscreen image, which stays up for four seconds before the
        // narration starts.
        BGM.Pause(); 
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.FULLSCREEN(4);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(4);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0,0, "IN AN INSTANT,*SHE WAS GONE.", "",5));
        Chatter.Add(UI.CreateSpeech(0, 0, "NOTHING WAS SEEN OR HEARD*FROM HER FOR HOURS,*THEN DAYS,*AND THEN WEEKS.", "", 5));
        Chatter.Add(UI.CreateSpeech(16, 1, "COME ON BELLE,*I KNOW YOU ARE STILL OUT*THERE.", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(16, 1, ". . .*YOU HAVE TO BE. . .", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(16, 1, "IT'S BEEN WEEKS. . .*PLEASE.*I DON'T KNOW WHAT TO DO*ANYMORE. . .*THE KNIGHTS ARE COMING*TO DISMANTLE THE GATE.*YOU HAVE TO COME HOME NOW.", "JESS", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        CG.INITIATE(104, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        BGM.PlayTune(56);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 1, "THIS WHERE SHE WENT, NERD?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(16, 2, "BONNIE!?", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(2, 1, "ANSWER THE QUESTION.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(16, 1, "YEAH!*BUT THE KNIGHTS SAID NOT TO*LET ANYONE ELSE THROUGH. . .*", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(16, 1, "A UNIT IS ON ITS WAY TO*DISMANTLE THE GATE.", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(2, 0, "THEN I'LL JUST BE IN AND OUT*AHEAD OF THEM.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(16, 0, "HERE.*WITH THIS YOU CAN RECALL BACK*THROUGH THE PORTAL AT A MOMENTS*NOTICE.", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(2, 1, "GIMME TWO.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(16, 1, "IT'S BEEN OVER A WEEK.*I'M WORRIED SHE-", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(2, 1, "SHUT IT.*SHE'S FINE.*THE ONLY PERSON WHO'S ALLOWED*TO MESS WITH BELLE IS ME.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        CG.INITIATE(109, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 3,  "I'LL BRING HER BACK AFTER I*SHRED EVERY IDIOT THAT MESSED*WITH HER ON THE OTHER SIDE.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
      
        PC.GO_BELLE(false);
        yield return new WaitForSeconds(4);

        // LOAD_OUT is started as its own coroutine rather than yielded on, so this coroutine ends
        // here while LOAD_OUT carries on.
        StartCoroutine( LOAD_OUT());
    }
    /// <summary>
    /// Ends the play session and returns to the main menu: fades out, closes the CG, destroys the
    /// player through SELF_DESTRUCT, loads scene 1, then resets the camera and UI and switches the
    /// game state to UI.
    /// </summary>
    private IEnumerator LOAD_OUT()
    {
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        PC.SELF_DESTRUCT();
        // PC is cleared right after SELF_DESTRUCT, and nothing later in this coroutine touches PC.
        PC = null;
        // CurrentScene is set to 1 before the load begins, matching the build index passed to
        // LoadSceneAsync.
        CurrentScene = 1;
        ALoad = SceneManager.LoadSceneAsync(1);
        // ALoad is the shared load handle; the loop yields once per frame until the load reports
        // done, so the resets below act on the newly loaded scene.
        while (!ALoad.isDone)
        {

            yield return null;
        }
        MainCamera.BG_PARALAX.CLEAR_BG();
        MainCamera.STATESWAP(CameraControl.CAMERASTATE.NULL);
        // Forces a garbage collection after the old scene and player are gone and before the menu
        // is built.
        System.GC.Collect();
        HOLLOW = false;
        UI.StartMainMenu();
        BGM.PlayTune(0);
        UI.InitiateHUD(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        CUTSCENE(false);
        // The UI status and game state are switched last, after the fade back in and a half-second
        // wait.
        GM.UI.STATUS = global::UI.UISTATE.MAINMENU;
        GM.GAME_STATE_CHANGE(GameMaster.STATE.UI);
    }
    /// <summary>
    /// Load-only path for quest 16 at STAGE10 or QUESTCOMPLETE: carries the player into scene 54,
    /// switches to BONNIE and places the character at (-1216, -800), the same spot the cutscene
    /// path uses, so the two must be kept in step.
    /// </summary>
    private IEnumerator BONNIE_VANIA_LOAD()
    {
        PC.CutsceneLock(true);
        CUTSCENE(true);
        // DontDestroyOnLoad keeps the player object alive through the single-mode scene load
        // below; without it the player would be destroyed with the current scene, and the calls
        // after the load would act on a destroyed object.
        DontDestroyOnLoad(PC.gameObject);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        ALoad = SceneManager.LoadSceneAsync(54);
        while (!ALoad.isDone)
        {

            yield return null;
        }
        UI.CLEAR_ROSE();
        PC.GO_BONNIE();
        PC.transform.position = new Vector3(-1216, -800);

        // The room check runs after the position is set, so it sees the new spot in scene 54.
        PC.FORCED_ROOM_CHECK(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        CUTSCENE(false);
        PC.CutsceneLock(false);
    }
    /// <summary>
    /// First-time path: the intro dialogue, the same scene-54 load and placement as
    /// BONNIE_VANIA_LOAD, then three more CG beats in the new scene before control is handed back.
    /// </summary>
    private IEnumerator BONNIE_VANIA_CUTSCENE()
    {
        PC.CutsceneLock(true);
        CUTSCENE(true);
        DontDestroyOnLoad(PC.gameObject);
        CG.INITIATE(103, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(16, 2, "BELLE!*NO, WAIT!", "JESS", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        Chatter.Clear();
        BGM.Pause();
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.FULLSCREEN(4);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(4);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0,0, "IN AN INSTANT,*SHE WAS GONE.", "",5));
        Chatter.Add(UI.CreateSpeech(0, 0, "NOTHING WAS SEEN OR HEARD*FROM HER FOR HOURS,*THEN DAYS,*AND THEN WEEKS.", "", 5));
        Chatter.Add(UI.CreateSpeech(16, 1, "COME ON BELLE,*I KNOW YOU ARE STILL OUT*THERE.", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(16, 1, ". . .*YOU HAVE TO BE. . .", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(16, 1, "IT'S BEEN WEEKS. . .*PLEASE.*I DON'T KNOW WHAT TO DO*ANYMORE. . .*THE KNIGHTS ARE COMING*TO DISMANTLE THE GATE.*YOU HAVE TO COME HOME NOW.", "JESS", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        Chatter.Clear();
        // Here the CG is closed and the next one opened with no fade in between, and CHANGE_SONG
        // starts tune 56.
        CG.CLOSE_CG();
       
        BGM.CHANGE_SONG(56);
       
        CG.INITIATE(104, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 1, "THIS WHERE SHE WENT, NERD?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(16, 2, "BONNIE!?", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(2, 1, "ANSWER THE QUESTION.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(16, 1, "YEAH!*BUT THE KNIGHTS SAID NOT TO*LET ANYONE ELSE THROUGH. . .*", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(16, 1, "A UNIT IS ON ITS WAY TO*DISMANTLE THE GATE.", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(2, 0, "THEN I'LL JUST BE IN AND OUT*AHEAD OF THEM.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(16, 0, "HERE.*WITH THIS YOU CAN RECALL BACK*THROUGH THE PORTAL AT A MOMENTS*NOTICE.", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(2, 1, "GIMME TWO.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(16, 1, "IT'S BEEN OVER A WEEK.*I'M WORRIED SHE-", "JESS", 4));
        Chatter.Add(UI.CreateSpeech(2, 1, "SHUT IT.*SHE'S FINE.*THE ONLY PERSON WHO'S ALLOWED*TO MESS WITH BELLE IS ME.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        CG.INITIATE(109, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 3, "I'LL BRING HER BACK AFTER I*SHRED EVERY IDIOT THAT MESSED*WITH HER ON THE OTHER SIDE.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        // The load runs under the covered screen; PC survives it because of the DontDestroyOnLoad
        // call at the start of this coroutine.
        ALoad = SceneManager.LoadSceneAsync(54);
        while (!ALoad.isDone)
        {

            yield return null;
        }
      
        UI.CLEAR_ROSE();
        PC.GO_BONNIE();
        PC.transform.position = new Vector3(-1216, -800);
        PC.FORCED_ROOM_CHECK(false);

        // CG 112 is opened before the fade lifts, so the first view in scene 54 is the image, not
        // the room.
        CG.INITIATE(112, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
      
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 1, "ALRIGHT CREW.*SPREAD OUT AND FIND HER.*. . .*HEY WHAT'S WITH YOUR COLORS?", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }

        CG.INITIATE(105, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "WATCH IT!*SOME DISSENTION IN THE RANKS*HUH?*PERFECT.*SOMETHING'S OFF ABOUT THIS*PLACE.*MY CREW ISN'T LISTENING*AND I CAN'T THINK STRAIGHT.*EVEN MY SCYTHE ISN'T*RESPONDING. . .", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }

        CG.INITIATE(106, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 1, "WHATEVER.*SIT TIGHT BELLE.*I'M ON MY WAY.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        // BONNIE_CHEAT is the last music call before cutscene mode and the player lock are
        // released.
        BGM.BONNIE_CHEAT();
        CUTSCENE(false);
        PC.CutsceneLock(false);
    }

    /// <summary>
    /// true starts the confrontation in CRELON_AGRO; false starts CRELON_BEATEN.
    /// </summary>
    public void CRELON(bool START)
    {
        if(START)
        {
            StartCoroutine(CRELON_AGRO());
        }
        else
        {
            StartCoroutine(CRELON_BEATEN());
        }
    }
    private IEnumerator CRELON_AGRO()
    {
        CUTSCENE(true);
        // This coroutine only lifts the screen transition at its start; it never starts one before
        // showing its first CG.
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        CG.INITIATE(91, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 1,  "BELLE, YOU GOOD?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(67, 0, "A MAGE!?*STAY BACK!*I DON'T WANT TO FIGHT.", "DUKE CRELON", 6));
        Chatter.Add(UI.CreateSpeech(1, 9, "BONNIE?*I'M OK. . .*THEY HAVE CHIME SOMEWHERE*ELSE.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }

        Chatter.Clear();
        CG.INITIATE(93, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        Chatter.Add(UI.CreateSpeech(2, 1, "MOVE IT FREAK.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(67, 0, "NO.*WREN ASKED ME TO WATCH HER*WHILE SHE HUNTED DOWN THE*INTRUDER.*I CAN'T JUST LET HER DOWN.*I WILL DEFEND THIS CELL IF I*HAVE TO!*. . .*OR AT LEAST HOLD YOU OFF UNTIL*SHE RETURNS.", "DUKE CRELON", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }
        Chatter.Clear();

        // The battle tune begins after the second batch ends and before the final taunt.
        GM.BGM.PlayTune(15);


        // The player is moved to (2984, -960) and the room check rerun just before CG 8 is shown
        // over the view.
        GM.PC.transform.position = new Vector3(2984, -960);
        GM.PC.FORCED_ROOM_CHECK(false);
        CG.INITIATE(8, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        Chatter.Add(UI.CreateSpeech(2, 3, "YOUR FUNERAL.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0)
        {
            yield return null;
        }

        // The boss prefab is loaded from Resources at "BOSSES/CRELON" and placed at (3128, -963);
        // that is 144 units right of the player's new x of 2984 and 3 units lower.
        GameObject DukeR = Instantiate(Resources.Load<GameObject>("BOSSES/CRELON"), new Vector3(3128, -963, 0), this.transform.rotation);
        // Parenting puts the boss under the active room's ACTIVE_Obs object, so it sits in that
        // room's hierarchy rather than at the scene root.
        DukeR.transform.parent = GM.ActiveRoom.ACTIVE_Obs.transform;
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        // Cutscene mode ends only after the boss exists, the CG is closed and the fade has lifted.
        CUTSCENE(false);
    }
}
