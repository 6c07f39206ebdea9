/*
 * Runs the scripted story opening and the arcade start and reset sequences as Unity coroutines on
 * the GameMaster. Each one follows the same path: it calls GAME_STATE_CHANGE and ScreenTransition,
 * parks and locks the PlayerCharacter held in PC, loads a scene through
 * SceneManager.LoadSceneAsync, and then runs dialogue and movement beats. It waits on each beat by
 * polling status values once per frame. The coroutines share the PC, Chatter, ALoad, CurrentScene
 * and LevelID fields, so only one of them should run at a time. Each must be started with
 * StartCoroutine, and each gives control back by calling CUTSCENE(false) at its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;

public partial class GameMaster : MonoBehaviour
{
    #region STORY

    /// <summary>
    /// Plays the narrated intro and the wake-up scene. It then leaves the game in ADVENTURE
    /// activity. LIVES holds the player's saved TXT option for the whole run, and the same value is
    /// written back just before the scene load. If the coroutine is stopped early, that option
    /// stays at 3.
    /// </summary>
    IEnumerator ADVENTURE_OPENING()
    {
        LIVES = GM.Save.PlayerOptions.TXT;
        // Sets TXT to 3 for the narration. ApplyTextSpeed must follow so the new value is actually
        // applied.
        GM.Save.PlayerOptions.TXT = 3;
        GM.UI.ApplyTextSpeed();
        GM.BGM.PlayTune(31);

        LevelID = 0;

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);
        // This is a hard-coded child-index path: child 0, then child 1, then child 6. Reordering
        // the children under GM.UI in the hierarchy makes it disable a different object or throw
        // an out-of-range exception.
        GM.UI.transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);

        // The prefab must sit at this path inside a Resources folder. If Load returns null,
        // Instantiate fails and the rest of the coroutine never runs.
        PC = Instantiate(Resources.Load<GameObject>("PLAYER/JESTER"), transform.position, transform.rotation).GetComponent<PlayerCharacter>();
        DontDestroyOnLoad(PC.gameObject);
        PC.CutsceneLock(true);
        GM.UI.ACTIVITY = UI.GAME_ACTIVITY.OVERWORLD;

        PC.transform.position = new Vector3(-200, 200);
        // Unity keeps only root objects across scene loads, so the parent is cleared before
        // DontDestroyOnLoad is called again. This lets the character survive the LoadSceneAsync
        // call later on.
        PC.transform.parent = null;
        PC.Ball.FORCE_RETURN();
        PC.CutsceneLock(true);
        DontDestroyOnLoad(PC.gameObject);

        MainCamera.BG_PARALAX.CLEAR_BG();
        // Forces a garbage collection after CLEAR_BG, while the screen sits between the two
        // ScreenTransition calls.
        System.GC.Collect();
        UI.InitiateHUD(true);

        PC.transform.position = new Vector2(-272, 144);
        // CG.INITIATE is called with index 43 at (56, 24) and is later panned to (-56, 24). Each
        // following beat uses the next index, up to 52.
        CG.INITIATE(43, new Vector2(56, 24), COLOR_CONTROL.CG_STATE.STAGE4);
        GM.GAME_STATE_CHANGE(STATE.OPENER_CUTSCENE);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        
        
        // Each narration beat follows the same order. Turn TRANSITION_COLOR on, start the chat,
        // and wait until UI.Typer reports INACTIVE. Then turn the color off, call ChatOver, and
        // wait for CG_COLOR_STATUS to return to IDLE before the next INITIATE. Leaving out that
        // last wait would start the next beat while the previous transition is still running.
        CG.TRANSITION_COLOR(true);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "IN THE DISTANT REACHES OF THE*PRIMORDIAL SKY,*A masked dragon APPEARED,*SHIELDING A SEA OF light IN*HER WINGS.*SHE GATHERED THE light INTO A*TIGHT EMBRACE AND FORMED*ledamra,*THE WORLD UPON WHICH WE WALK.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // The narration text has already started. This loop only holds the pan back until the
        // color transition finishes, and a 2-second pause follows.
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        yield return new WaitForSeconds(2);
        // The pan and the typing run at the same time. The two loops below end the beat only when
        // both are done, so the slower of the two decides when it ends.
        CG.START_MOVEMENT(1, new Vector3(-56, 24, 0), 3);
        while (CG.MOVING_STATUS != CG_CONTROLLER.STATUS.IDLE)
        {
            yield return null;
        }
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        
        CG.INITIATE(44, new Vector2(0, 24), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        // In this beat the chat starts with no camera movement, so it ends as soon as the text is
        // dismissed.
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "SHE TOOK SEVEN OF HER SCALES*AND CREATED FROM THEM SEVEN*DAUGHTERS.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        
        CG.INITIATE(45, new Vector2(0, -15), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "THE dragon CHARGED THEM WITH*THE PROTECTION AND CARE OF*THIS NEW WORLD AND WITHDREW,*FALLING INTO A DEEP SLUMBER.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Here the 2-second hold comes right after the chat starts, without first waiting for the
        // color status as the opening beat does.
        yield return new WaitForSeconds(2);
        
        CG.START_MOVEMENT(1, new Vector3(0, 63, 0), 1);
        while (CG.MOVING_STATUS != CG_CONTROLLER.STATUS.IDLE)
        {
            yield return null;
        }
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        
        // This beat pans in from (75, 24) toward (-75, 24), so its view crosses the image at the
        // same rate as the beat above.
        CG.INITIATE(46, new Vector2(75, 24), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "USING THE LAST OF THEIR*MOTHER'S light, THE scales*CREATED THEIR OWN CHILDREN,*IMPARTING IN THEM A PIECE OF*THEMSELVES.*THEY WATCHED OVER ledamra AND*THEIR CHILDREN FOR MANY YEARS.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        yield return new WaitForSeconds(2);
        
        CG.START_MOVEMENT(1, new Vector3(-75, 24, 0), 1);
        while (CG.MOVING_STATUS != CG_CONTROLLER.STATUS.IDLE)
        {
            yield return null;
        }
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        
        CG.INITIATE(47, new Vector2(0, 24), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "THIS HARMONY WAS NOT TO LAST,*HOWEVER.*THE scales FELL INTO BICKERING*AND JEALOUSY, AND THE WORLD*SHOOK WITH THEIR PETTY*SQUABBLES.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        CG.INITIATE(48, new Vector2(0, 24), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "one scale NO LONGER WISHED*TO SHARE THEIR MOTHER'S*CREATION AND SET HER CHILDREN*AGAINST THOSE OF HER SISTERS.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        // Starts at x = -87 and moves to 87. This is the widest pan in the sequence.
        CG.INITIATE(49, new Vector2(-87, 24), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "WAR TORE ACROSS THE LAND.*THE WORLD SUFFERED AND MANY*OF THE scales WERE DESTROYED.*IT LOOKED AS THOUGH THE*rebelling scale WOULD BE*VICTORIOUS. ", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        yield return new WaitForSeconds(2);

        CG.START_MOVEMENT(1, new Vector3(87, 24, 0), 1);
        while (CG.MOVING_STATUS != CG_CONTROLLER.STATUS.IDLE)
        {
            yield return null;
        }
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        
        CG.INITIATE(50, new Vector2(0, 24), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "WITH A DEAFENING CRASH,*THE masked dragon REAPPEARED!*SHE LOOKED UPON WHAT HER*DAUGHTERS HAD DONE WITH*HORROR.*HEARTBROKEN, SHE ERASED THE*rebelling scale AND HER*PEOPLE FROM THIS WORLD.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        CG.INITIATE(51, new Vector2(0, 24), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "THE dragon's TEARS FELL ACROSS*THE BROKEN LAND AS SHE WITHDREW*ONCE MORE,*NEVER TO BE SEEN AGAIN.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        // The last image starts high, at y = 112, and its pan runs downward.
        CG.INITIATE(52, new Vector2(0, 112), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "THE CHILDREN OF THE scales*REBUILT THEIR WORLD,*THIS TIME WITHOUT THEIR*scales BESIDE THEM.*AS A NEW DAY DAWNS,*FEW KNOW ANYTHING BUT THE*PEACE THAT HAS BEEN MAINTAINED*FOR CENTURIES. . .*HISTORY, HOWEVER, IS NOT SO*EASILY LEFT BEHIND. . .", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);
        yield return new WaitForSeconds(2);

        CG.START_MOVEMENT(1, new Vector3(0, -64, 0), 2);
        while (CG.MOVING_STATUS != CG_CONTROLLER.STATUS.IDLE)
        {
            yield return null;
        }
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        
        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while(CG.CG_COLOR_STATUS != CG_CONTROLLER.COLOR_STATUS.IDLE)
        {
            yield return null;
        }
        // Restores the player's saved text setting from LIVES before the scene changes.
        // ApplyTextSpeed runs again so the restored value takes effect for the dialogue that
        // follows.
        GM.Save.PlayerOptions.TXT = LIVES;
        GM.UI.ApplyTextSpeed();
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        GM.UI.GO_BELLE();
        
        
        // CurrentScene is set to the same index that is passed to LoadSceneAsync, so the two
        // always match. The loop below yields one frame at a time until isDone becomes true.
        CurrentScene = 49;
        ALoad = SceneManager.LoadSceneAsync(49);
        while (!ALoad.isDone)
        {
            yield return null;
        }
        
        // CLOSE_CG and Save.Save run only after the new scene has finished loading.
        CG.CLOSE_CG();
        Save.Save();
        GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
        
        // FORCED_ROOM_CHECK and FORCED_INT_TOUCH run at (-24, -120). After that, the character,
        // its Ball and the camera are all moved to (-64, -32). The camera's z of -1 places it in
        // front of the objects it frames, which sit at z = 0.
        PC.transform.position = new Vector3(-24, -120, 0);
        PC.FORCED_ROOM_CHECK(false);
        PC.FORCED_INT_TOUCH();
        // NO_GRAVITY keeps the sleeping character in place through the 5-second hold and the first
        // dialogue. It is cleared just before CUTSCENE_JUMP.
        GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NO_GRAVITY;
        
        PC.Ball.transform.position = new Vector3(-64, -32, 0);
        PC.transform.position = new Vector3(-64, -32, 0);
        MainCamera.transform.position = new Vector3(-64, -32, -1);
        PC.AnimTrigger("SLEEP");
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(5);
        
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(49, 1, "BELLE!", "MAGGIE", 5));
        Chatter.Add(UI.CreateSpeech(49, 1, "ARE YOU STILL ASLEEP!?*CLYDE IS WAITING FOR YOU!*GET DOWNSTAIRS AND GET OUT*HERE!", "MAGGIE", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NULL;
        PC.CUTSCENE_JUMP();
        yield return new WaitForSeconds(1);
        
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 6, "CHIME!*WE OVERSLEPT!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 3, "OH NO. . .*WE'RE GOING TO BE LATE FOR*OUR DATE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 0, "WE BETTER GET MOVING!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        UI.ChatOver();
        
        // The move to (16, -112) happens only after ScreenTransition(true) and a half-second wait.
        // It goes through one more FORCED_INT_TOUCH at (-18, -112) along the way.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);
        PC.transform.position = new Vector3(-18, -112, 0);
        PC.FORCED_INT_TOUCH();
        yield return new WaitForSeconds(0.5f);
        
        PC.Ball.transform.position = new Vector3(16, -112, 0);
        PC.transform.position = new Vector3(16, -112, 0);
        // The camera sits 32 units above the character, at y = -80 against y = -112.
        MainCamera.transform.position = new Vector3(16, -80, -1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        // ACTIVITY is set to ADVENTURE before GM.CUTSCENE(false) hands control back.
        UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
        GM.CUTSCENE(false);
    }
    #endregion

    #region ARCADE

    /// <summary>
    /// Sets up an arcade start or continues into a character-specific intro. When ARCADE is true,
    /// it first resets LevelID, parks and locks the character, and loads a scene. When it is false,
    /// it skips straight to the switch on ACTIVE_CHARACTER, using whatever scene and state are
    /// already current. Both paths end in the shared tail, which unlocks the character and calls
    /// CUTSCENE(false).
    /// </summary>
    IEnumerator GAME_START(bool ARCADE)
    {
        if (ARCADE)
        {
            #region ARCADE_WAKEUP
            GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
            LevelID = 0;

            UI.ScreenTransition(true);
            yield return new WaitForSeconds(0.5f);
            PC.transform.position = new Vector3(-200, 200, 0);
            PC.transform.parent = null;
            PC.Ball.FORCE_RETURN();
            PC.CutsceneLock(true);
            DontDestroyOnLoad(PC.gameObject);
            MainCamera.BG_PARALAX.CLEAR_BG();

            #region TEMP CONTINUE WITH/WITHOUT BONNIE
            // CurrentScene is updated together with each LoadSceneAsync call, so it names the
            // scene that ALoad is loading.
            if (GM.DEPLOY_PLATFORM == PLATFORM.PAX_DEMO)
            {
                CurrentScene = 106;
                ALoad = SceneManager.LoadSceneAsync(106);
            }
            else
            {
                CurrentScene = 3;
                ALoad = SceneManager.LoadSceneAsync(3);
            }
            #endregion

            while (!ALoad.isDone)
            {
                yield return null;
            }

            // GMODE becomes ARCADE only in this branch, and only after the load has finished. A
            // call with ARCADE set to false leaves GMODE unchanged.
            GM.GMODE = GAME_MODE.ARCADE;

            System.GC.Collect();
            UI.InitiateHUD(true);
            yield return new WaitForSeconds(0.5f);
            #endregion
        }

        // Only BELLE and BONNIE have cases. Any other ACTIVE_CHARACTER value goes straight to the
        // tail without calling ScreenTransition(false).
        switch (GM.PC.ACTIVE_CHARACTER)
        {
            case PlayerCharacter.CHARACTER.BELLE:
                // Every position in this case is an offset from the anchor (-1264, -824), where
                // BEAKSTON spawns. BONNIE starts at (-1336, -848), and the player starts at
                // (-1416, -844). All of these literals must be changed together if the scene
                // layout moves.
                CUTSCENE_MOVER BEAKSTON = Instantiate(Resources.Load<GameObject>("CUTSCENE/CUTSCENE_BONNIE"), new Vector3(-1264, -824), transform.rotation).GetComponent<CUTSCENE_MOVER>();
                CUTSCENE_MOVER BONNIE = Instantiate(Resources.Load<GameObject>("CUTSCENE/BONNIE_CUT"), new Vector3(-1264 - 72, -824 - 24), transform.rotation).GetComponent<CUTSCENE_MOVER>();
                BONNIE.gameObject.SetActive(false);

                PC.transform.position = new Vector3(-1264 - 152, -824 - 20);
                PC.FORCED_ROOM_CHECK(false);
                // The position is set a second time after FORCED_ROOM_CHECK. This leaves the
                // character at (-1416, -844) no matter what the check did to its position.
                PC.transform.position = new Vector3(-1264 - 152, -824 - 20);
                
                // NO_GRAVITY stays on for the whole case, and the tail resets it to NULL.
                GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NO_GRAVITY;

                PC.AnimTrigger("DATE");
                PC.Ball.Hide(true);
                UI.ScreenTransition(false);
                yield return new WaitForSeconds(1);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(1, 4, "SO. . .*PRETTY NICE WEATHER, HUH?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(14, 0, "YEAH. . .", "CLYDE", 4));
                GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }
                // The BONNIE_PUFF effect spawns 8 units above BONNIE's spawn point, at (-1336,
                // -840). BONNIE's object is switched on 0.1 seconds later.
                Instantiate(Resources.Load<GameObject>("BOSSES/BONNIE_PUFF"), new Vector3(-1264 - 72, -824 - 16), transform.rotation);
                PC.AnimTrigger("NEXT");
                yield return new WaitForSeconds(0.1f);
                BONNIE.gameObject.SetActive(true);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(2, 0, "LONG TIME NO SEE,*JINGLE BRAINS!*I SEE YOU FOUND YOURSELF A*CUTE BOYFRIEND.", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(1, 6, "BONNIE!?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(2, 0, "WHAT A DARLING LITTLE DATE*YOU TWO ARE HAVING.*AWKWARD SILENCES AND ALL!", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(2, 0, "GUESS YOU CAN'T BE GOOD AT*EVERYTHING, HUH BELLE?", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(2, 0, "COME ON CLYDE,*I'LL SHOW YOU WHAT YOU'RE*MISSING OUT ON DATING A CLOWN!", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(14, 0, "NO. . .*THANK YOU?", "CLYDE", 4));
                GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }
                BONNIE.ANIM_TRIGGER("POINT");
                yield return new WaitForSeconds(0.2f);
                
                
                // The GRAB trigger is followed by a move to (-1408, -832) at speed 3. The loop
                // waits for BEAKSTON to report IDLE before the FLOWERS projectile is fired left
                // from (-1410, -840).
                BEAKSTON.ANIM_TRIGGER("GRAB");
                yield return new WaitForSeconds(0.2f);
                BEAKSTON.MOVE_TO(new Vector3(-1264 - 144, -824 - 8), 3);
                MotherBrain.MB.PLAY_ENEMY_SFX(85);
                while (BEAKSTON.STATE != CUTSCENE_MOVER.STATUS.IDLE)
                {
                    yield return null;
                }
                Instantiate(Resources.Load<GameObject>("CUTSCENE/FLOWERS"), new Vector3(-1264 - 146, -824 - 16), transform.rotation).GetComponent<Projectile>().CUSTOM_FIRE(MotherBrain.DIRECTION.LEFT, 3, 3);

                BEAKSTON.ANIM_TRIGGER("CATCH");
                MotherBrain.MB.PLAY_ENEMY_SFX(97);
                PC.AnimTrigger("NEXT");
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(14, 1, "HEY!", "CLYDE", 4));
                Chatter.Add(UI.CreateSpeech(2, 1, "IT WASN'T A REQUEST, TIN CAN!", "BONNIE", 6));
                GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                // This MOVE_TO starts together with the chat. The typer loop and then the movement
                // loop below both have to finish before the jump begins.
                BEAKSTON.MOVE_TO(new Vector3(-1264 - 64, -824 + 8), 1);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }
                while (BEAKSTON.STATE != CUTSCENE_MOVER.STATUS.IDLE)
                {
                    yield return null;
                }
                
                BONNIE.ANIM_TRIGGER("JUMP");
                yield return new WaitForSeconds(0.2f);
                // BONNIE jumps to (-1336, -800). After it lands, BEAKSTON switches to its "BONNIE"
                // animation and the BONNIE mover is hidden.
                BONNIE.CUTSCENE_JUMP(new Vector3(-1264 - 72, -824 + 24), 4.5f, 0);
                while (BONNIE.STATE != CUTSCENE_MOVER.STATUS.IDLE)
                {
                    yield return null;
                }
                BEAKSTON.ANIM_TRIGGER("BONNIE");
                BONNIE.gameObject.SetActive(false);

                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(1, 6, "WHAT ARE YOU DOING?!", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(2, 0, "STEALING YOUR BOYFRIEND.*I'M GOING TO TAKE HIM ON A*REAL DATE!", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(1, 2, "BONNIE, YOU CAN'T JUST -", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(2, 1, "DON'T LIKE IT? JUST TRY AND STOP ME.", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(14, 1, "WAIT,*HOLD ON.*CAN'T WE TALK ABOUT THIS!?", "CLYDE", 4));
                Chatter.Add(UI.CreateSpeech(2, 0, "SEE YA LATER,*JINGLE BRAINS!", "BONNIE", 6));
                GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }
                // BEAKSTON moves back to the anchor. It is destroyed only after it reports IDLE.
                BEAKSTON.MOVE_TO(new Vector3(-1264, -824), 1);
                while (BEAKSTON.STATE != CUTSCENE_MOVER.STATUS.IDLE)
                {
                    yield return null;
                }
                Destroy(BEAKSTON.gameObject);
                // The lock is set again and the Ball is shown and returned. The tail below then
                // clears the lock.
                PC.CutsceneLock(true);
                PC.Ball.Hide(false);
                PC.Ball.Return_Ball();
                break;
            case PlayerCharacter.CHARACTER.BONNIE:
                // For BONNIE, only GO_BONNIE and ScreenTransition(false) run before the shared
                // tail.
                PC.Ball.GO_BONNIE();
                UI.ScreenTransition(false);
                break;
        }
        

        // This tail is shared by both cases. It restores gravity, clears the lock, refreshes HP,
        // triggers REVIVE, runs the room check and ends the cutscene.
        GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NULL;
        PC.CutsceneLock(false);
        GM.UI.Update_HP();
        PC.AnimTrigger("REVIVE");
        PC.FORCED_ROOM_CHECK(false);
        CUTSCENE(false);
    }

    /// <summary>
    /// Restarts an arcade run from scene 3. It first resets the game-over, lives, time and arcade
    /// displays in UI. Then it reloads the scene with the same parking and loading steps as
    /// GAME_START and revives the character at (-1416, -845).
    /// </summary>
    IEnumerator ARCADE_RESET_TIME()
    {
        #region SCENE_LOADING
        GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
        LevelID = 0;

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);
        UI.GAME_OVER(false);
        UI.Update_LIVES();
        // UPDATE_TIME(0) is called while the screen sits between the ScreenTransition calls,
        // before the scene reload begins.
        UI.UPDATE_TIME(0);
        UI.DISPLAY_ARCADE(true);
        PC.transform.position = new Vector3(-200, 200, 0);
        PC.transform.parent = null;
        PC.Ball.FORCE_RETURN();
        PC.CutsceneLock(true);
        DontDestroyOnLoad(PC.gameObject);
        MainCamera.BG_PARALAX.CLEAR_BG();

        CurrentScene = 3;
        ALoad = SceneManager.LoadSceneAsync(3);
        while (!ALoad.isDone)
        {
            yield return null;
        }

        System.GC.Collect();
        UI.InitiateHUD(true);
        yield return new WaitForSeconds(0.5f);
        #endregion

        #region RESET_POSITION
        // The Ball stays hidden while the character moves to (-1416, -845). It is shown again and
        // returned only after that move.
        PC.Ball.Hide(true);
        PC.transform.position = new Vector3(-1264 - 152, -824 - 21);
        PC.Ball.Hide(false);
        PC.Ball.Return_Ball();
        PC.CutsceneLock(false);
        GM.UI.Update_HP();
        // DEAD is cleared before REVIVE is triggered.
        PC.AnimBool("DEAD", false);
        PC.AnimTrigger("REVIVE");
        PC.FORCED_ROOM_CHECK(false);
        CUTSCENE(false);
        UI.ScreenTransition(false);
        #endregion
    }

    /// <summary>
    /// Starts the ARCADE_COMPLETE coroutine on this component. Like the other coroutines here, it
    /// stops if this GameObject is deactivated or destroyed.
    /// </summary>
    public void ARCADE_FINALE()
    {
        StartCoroutine(ARCADE_COMPLETE());
    }
    #endregion
}
