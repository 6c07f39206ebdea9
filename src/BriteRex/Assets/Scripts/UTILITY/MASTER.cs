/*
 * Story cutscene coroutines and the entry points that start an adventure, all on the shared
 * GameMaster. Most dialogue beats follow one pattern: clear the shared Chatter list, show a CG
 * picture with CG.INITIATE, queue lines with UI.CreateSpeech, hand the list to GM.UI.InitiateChat,
 * then poll UI.Typer each frame until it returns to INACTIVE. Scene changes store
 * SceneManager.LoadSceneAsync in ALoad, poll isDone, then reposition the player. Public methods
 * only start coroutines. The Sequence field holds the basic opener so SKIP_OPENER can stop it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static COLOR_CONTROL;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.UI;
using System;

public partial class GameMaster : MonoBehaviour
{
    /// <summary>
    /// Two dialogue beats with the player moved to a fixed spot between them. It ends by fading
    /// out, closing the CG, leaving cutscene mode and loading zone 56 in the INGAME state.
    /// </summary>
    IEnumerator CRELON_BEATEN()
    {
        CUTSCENE(true);
        GM.BGM.PlayTune(64);

        Chatter.Clear();
        CG.INITIATE(92, Vector2.zero, CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(1, 9, "IS HE OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 1, "WHY ARE YOU WORRIED ABOUT*HIM?*WHAT HAPPENED?*YOU DON'T LOOK RIGHT.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 9, "I. . .*I DON'T KNOW.*COLORGRAVE DID SOMETHING TO ME*BEFORE I WAS PUT IN HERE.", "BELLE", 8));

        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Yields one frame at a time, so the next beat does not begin until the player has
        // finished the queued dialogue.
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }


        Chatter.Clear();
        // The teleport happens while the CG covers the screen. FORCED_ROOM_CHECK(false) follows
        // it, as it does after the scene loads in this file.
        GM.PC.transform.position = new Vector3(3234, -816, 0);
        GM.PC.FORCED_ROOM_CHECK(false);

        CG.INITIATE(107, Vector2.zero, CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 0, "HERE TAKE THIS.*THE NERD SAID IT WILL GET YOU*OUT OF HERE.", "BONNIE", 6));

        Chatter.Add(UI.CreateSpeech(1, 9, "I CAN'T LEAVE.*NOT WITHOUT CHIME.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(2, 0, "WHAT,*YOU DON'T THINK I CAN GET HIM?*GO.*I'LL GET HIM AND LET HER KNOW*I'M THE ONLY ONE ALLOWED TO*MESS WITH YOU.", "BONNIE", 6));

        Chatter.Add(UI.CreateSpeech(1, 9, "BE CAREFUL BONNIE. . .*IT'S COLORGRAVE.", "BELLE", 6));
        Chatter.Add(UI.CreateSpeech(2, 1, "I DON'T CARE IF IT'S ARMADEL.*I'LL BE RIGHT BEHIND YOU WITH*CHIME.", "BONNIE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        // The fade is given one full second to cover the screen before the CG is closed and the
        // zone is swapped underneath it.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        CUTSCENE(false);
        GM.ZoneLoad(56, Vector2.zero, STATE.INGAME);
    }


    /// <summary>
    /// Public entry for the ending. It starts BONNIE_VANIA_END, not OLD_VANIA.
    /// </summary>
    public void VANIA_ENDING()
    {
        StartCoroutine(BONNIE_VANIA_END());
    }


    /// <summary>
    /// Unlike the other sequences, it neither calls CUTSCENE(true) nor clears Chatter before its
    /// first batch. It finishes on CG 110 after two seconds, without closing the CG or loading
    /// anything.
    /// </summary>
    IEnumerator OLD_VANIA()
    {
        CG.INITIATE(96, Vector2.zero, CG_STATE.STAGE1);

        Chatter.Add(UI.CreateSpeech(2, 0, "YOU SHOULDN'T BE RUNNING OFF ON*YOUR OWN LITTLE DUDE.*BELLE'S WORRIED ABOUT YOU.", "BONNIE", 6));

        Chatter.Add(UI.CreateSpeech(2, 0, "WHAT?", "BONNIE", 6));

        Chatter.Add(UI.CreateSpeech(2, 0, "WHY ARE YOU ALL PANICKED?*I'M HERE TO DRAG YOU*HOME.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        Chatter.Clear();

        CG.INITIATE(90, Vector2.up * 48, CG_STATE.STAGE1);
        // Takes two tune indexes, 69 and 70, unlike the single index passed to PlayTune.
        GM.BGM.PLAY_LEAD_IN(69, 70);
        Chatter.Add(UI.CreateSpeech(68, 0, "I'M AFRAID THAT WON'T BE*HAPPENING. THIS LITTLE ONE AND*I HAVE TOO MUCH TO DISCUSS.", "COLORGRAVE", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        Chatter.Clear();
        // Starts movement on the currently shown CG, 90, before the next exchange is queued.
        CG.START_MOVEMENT(1, Vector3.zero, 1);
        Chatter.Add(UI.CreateSpeech(2, 1, "YOU MUST BE COLORGRAVE.", "BONNIE", 6));

        Chatter.Add(UI.CreateSpeech(68, 0, "OH?*SO YOU MAGES REMEMBER US?", "COLORGRAVE", 5));

        Chatter.Add(UI.CreateSpeech(2, 1, "LISTEN UP BLACK AND WHITE,*THE ONLY PERSON THAT GETS TO*MESS WITH BELLE AND CHIME IS*ME,*SO NEXT TIME YOU THINK ABOUT*TRYING. . .", "BONNIE", 6));

        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        Chatter.Clear();
        GM.BGM.PlayTune(15);
        CG.INITIATE(95, Vector2.zero, CG_STATE.STAGE1);


        Chatter.Add(UI.CreateSpeech(2, 3, "YOU GOTTA GO THROUGH ME*FIRST.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(68, 0, "IT SEEMS YOU,*MY DEAR,*NEED TO LEARN YOUR PLACE!", "COLORGRAVE", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        Chatter.Clear();
        CG.INITIATE(110, Vector2.zero, CG_STATE.STAGE1);
        yield return new WaitForSeconds(2);
    }

    IEnumerator BONNIE_VANIA_END()
    {
        CUTSCENE(true);
        // Hides the active room's ACTIVE_Obs object before the ending plays.
        ActiveRoom.ACTIVE_Obs.gameObject.SetActive(false);

        Chatter.Clear();

        // Quest 16 is marked complete and written to disk before any dialogue runs.
        GM.Save.Data.Quests[16] = SaveSystem.Quest.QUESTCOMPLETE;
        Save.Save();


        CG.INITIATE(111, Vector2.zero, CG_STATE.STAGE1);


        Chatter.Add(UI.CreateSpeech(2, 0, "HOLD ON CHIME.*SEE YA LATER COLORLESS.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        // From here each CG is offset by (0, 24) instead of Vector2.zero.
        CG.INITIATE(97, Vector2.up * 24, CG_STATE.STAGE1);
        GM.BGM.PlayTune(64);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 9, "BONNIE!*CHIME!*YOU'RE BACK!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 8, "OH GEEZE,*DON'T HUG ME!", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 5, "THAT WASN'T WINNABLE.*I'M BEAT.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 9, "WELL. . .*THINGS AREN'T MUCH BETTER*HERE. . .", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(98, Vector2.up * 24, CG_STATE.STAGE1);
        Chatter.Clear();
        GM.BGM.PlayTune(71);
        Chatter.Add(UI.CreateSpeech(62, 0, "WELCOME BACK,*BONNIE PHEL,*WE'VE BEEN WAITING FOR YOU.*YOU'LL BE COMING WITH US TO*HYRAIN.", "SIR TOAN", 2));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }


        CG.INITIATE(99, Vector2.up * 24, CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 3, "OH YEAH,*SCARFACE?*I CAN TAKE ALL YOU TIN CANS*ON.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(62, 0, "YOU COULD MANAGE TO ESCAPE,*BUT WHAT ABOUT YOUR FRIENDS?*I'M NOT RETURNING TO HYRAIN*EMPTY HANDED.*PERHAPS I WILL HAVE TO*INVESTIGATE THEM PROPERLY.", "SIR TOAN", 2));
        Chatter.Add(UI.CreateSpeech(2, 1, "YOU'LL LET BELLE AND THE*REST OF THEM GO?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(62, 0, "YOU HAVE MY WORD.", "SIR TOAN", 2));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        CG.INITIATE(100, Vector2.up * 24, CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 9, "WAIT,*STOP!*I WON'T LET YOU TAKE HER.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        CG.INITIATE(101, Vector2.up * 24, CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(62, 0, "DON'T MAKE THE SAME MISTAKE*AS YOUR MOTHER,*BELLE.", "SIR TOAN", 2));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        // Grants elite 1 and calls PC.GO_BELLE(false) before the four-second hold on CG 102.
        GM.GrantElite(1);
        CG.INITIATE(102, Vector2.up * 24, CG_STATE.STAGE1);
        PC.GO_BELLE(false);

        yield return new WaitForSeconds(4);
        Chatter.Clear();

        // Swaps SFX 107 into the AudioSource on HUD animator 2 before playing it. Any clip that
        // source held is replaced.
        UI.HUD_ANIMATORS[2].GetComponent<AudioSource>().clip = SFXDatabase[107];
        UI.HUD_ANIMATORS[2].GetComponent<AudioSource>().Play();
        Chatter.Add(UI.CreateSpeech(2, 0, "YOU CAN NOW PLAY AS BONNIE*IN ADVENTURE AND*ARCADE MODE!", "BONNIE", 6));
        CG.INITIATE(138, Vector2.up * 24, CG_STATE.STAGE1);
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        // The ending hands off to LOAD_OUT once the unlock message is dismissed.
        StartCoroutine(LOAD_OUT());
    }




    /// <summary>
    /// With START true, the intro plays only if cutscene flag 15 is still INACTIVE and Belle is the
    /// active character. For example, with Bonnie active the flag stays INACTIVE, tune 1 plays and
    /// C aggroes at once, so the intro can still play on a later Belle visit. With START false, the
    /// boss longshot and speed checks run before LEADRA_END.
    /// </summary>
    public void LEADRA_CUTSCENE(bool START, LEADRA C)
    {
        if (START)
        {
            if(Save.Data.CUTSCENE[15] == SaveSystem.Quest.INACTIVE)
            {
                if(GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE)
                {
                    // The flag is set before the coroutine starts, so re-entering with START true
                    // skips straight to the fight.
                    Save.Data.CUTSCENE[15] = SaveSystem.Quest.QUESTCOMPLETE;
                    StartCoroutine(LEADRA_INTRO(C));
                }
                else
                {
                    GM.BGM.PlayTune(1);
                        C.AGRO();
                }
            }
            else
            {
                GM.BGM.PlayTune(1);
                C.AGRO();
            }
        }
        else
        {
            LEVEL.BOSS_LONGSHOT_CHECK();
            LEVEL.BOSS_SPEED_CHECK();
            StartCoroutine(LEADRA_END());
        }
    }

    public void MOON_CUTSCENE()
    {
        StartCoroutine(MOON_EVENT());
    }

    /// <summary>
    /// Locks the player and fades out for one second, then loads build scene 51 asynchronously.
    /// Afterwards it clears the rose, places the player at (-152, -32) and fades back in. Control
    /// returns half a second after the fade-in begins.
    /// </summary>
    IEnumerator MOON_EVENT()
    {
        PC.CutsceneLock(true);
        CUTSCENE(true);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        ALoad = SceneManager.LoadSceneAsync(51);
        while (!ALoad.isDone)
        {
            yield return null;
        }
        UI.CLEAR_ROSE();
        PC.transform.position = new Vector3(-152, -32, 0);
        PC.FORCED_ROOM_CHECK(false);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(0.5f);
        CUTSCENE(false);
        PC.CutsceneLock(false);
    }

    public void NEW_ADVENTURE(bool BASIC)
    {
        // Hides the UI object at child path 0/1/6 under the first UI child before play starts.
        GM.UI.transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);
        // Works out to (-256, 168).
        HeldPosition = new Vector2(-128 * 2, 84 * 2);
        GM.UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;

        // In the basic path the opener is stored in Sequence, which SKIP_OPENER needs in order to
        // stop it. The other path builds a JESTER player directly and runs GAME_START(true).
        if (BASIC)
        {
            Sequence = ADVENTURE_OPENING();
            StartCoroutine(Sequence);
        }
        else
        {
            PC = Instantiate(Resources.Load<GameObject>("PLAYER/JESTER"), transform.position, transform.rotation).GetComponent<PlayerCharacter>();
            // Keeps the player alive across the async scene loads that follow.
            DontDestroyOnLoad(PC.gameObject);
            PC.CutsceneLock(true);
            StartCoroutine(GAME_START(true));
        }
    }

    /// <summary>
    /// The same setup as the non-basic NEW_ADVENTURE path, but it switches the game state to
    /// CUTSCENE first and runs ALT_SEQUENCE.
    /// </summary>
    public void ALT_CHARACTER_START()
    {
        GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
        GM.UI.transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);
        HeldPosition = new Vector2(-128 * 2, 84 * 2);

        PC = Instantiate(Resources.Load<GameObject>("PLAYER/JESTER"), transform.position, transform.rotation).GetComponent<PlayerCharacter>();
        DontDestroyOnLoad(PC.gameObject);
        PC.CutsceneLock(true);

        GM.UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
        StartCoroutine(ALT_SEQUENCE());
    }
    /// <summary>
    /// Resets LevelID to 0 and fades out. It parks and detaches the player, forces the ball back
    /// and clears the parallax background. Then it loads scene 3 and waits for the load to finish.
    /// </summary>
    IEnumerator ALT_SEQUENCE()
    {
        LevelID = 0;
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);
        PC.transform.position = new Vector3(-200, 200, 0);
        PC.transform.parent = null;
        PC.Ball.FORCE_RETURN();
        MainCamera.BG_PARALAX.CLEAR_BG();
        CurrentScene = 3;
        ALoad = SceneManager.LoadSceneAsync(3);
        while (!ALoad.isDone)
        {
            yield return null;
        }
        // After the load, the HUD is rebuilt, the player is placed at (-1416, -844) and the ball
        // is returned. HP is refreshed and the REVIVE animation is triggered.
        System.GC.Collect(); //Manually runs a full garbage collection
        UI.InitiateHUD(true);
        PC.transform.position = new Vector3(-1416, -844, 0);
        PC.FORCED_ROOM_CHECK(false);
        PC.Ball.Return_Ball();
        GM.UI.Update_HP();
        PC.AnimTrigger("REVIVE");
        PC.FORCED_ROOM_CHECK(false);

        UI.ScreenTransition(false);
        // The ball is only switched with GO_BONNIE when Bonnie is the active character. Otherwise
        // it keeps its default form.
        if (GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        {
            PC.Ball.GO_BONNIE();
        }
        yield return new WaitForSeconds(0.5f);
        PC.CutsceneLock(false);
        CUTSCENE(false);
    }
    
    /// <summary>
    /// Restores normal time scale, then stops the opener stored in Sequence and closes any open
    /// chat. It assumes NEW_ADVENTURE(true) has already set Sequence.
    /// </summary>
    public void SKIP_OPENER()
    {
        Time.timeScale = 1;
        StopCoroutine(Sequence);
        UI.ChatOver();
        StartCoroutine(SKIPPED_ADVENTURE_OPENING());
    }

    /// <summary>
    /// Only restores the time scale, letting the stopped-time opener carry on.
    /// </summary>
    public void RESUME_OPENER()
    {
        Time.timeScale = 1;
    }


    /// <summary>
    /// Replays the opener's end state without its earlier scenes: Belle setup, HUD and then the
    /// bedroom wake-up in scene 49.
    /// </summary>
    IEnumerator SKIPPED_ADVENTURE_OPENING()
    {
        UI.ScreenTransition(true);
        GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
        yield return new WaitForSeconds(0.5f);

        GM.UI.GO_BELLE();
        System.GC.Collect(); //Manually runs a full garbage collection
        UI.InitiateHUD(true);
        PC.transform.position = new Vector3(-272, 144, 0); //Player Character
        UI.ChatOver();
        // Waits for CG_COLOR_STATUS to return to 0 before fading again.
        while(CG.CG_COLOR_STATUS != 0)
        {
            yield return null;
        }
        // Text speed is taken from LIVES, clamped into 0..5. For example, LIVES 7 gives 5 and
        // LIVES -1 gives 0.
        GM.Save.PlayerOptions.TXT = Mathf.Clamp(LIVES, 0, 5);
        GM.UI.ApplyTextSpeed();
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CurrentScene = 49;
        ALoad = SceneManager.LoadSceneAsync(49);
        while (!ALoad.isDone)
        {
            yield return null;
        }
        CG.CLOSE_CG();
        Save.Save();
        PC.transform.position = new Vector3(-24, -120, 0);
        PC.FORCED_ROOM_CHECK(false);
        PC.FORCED_INT_TOUCH();
        // Gravity is off while the SLEEP animation plays. The ball, player and camera are all
        // moved to (-64, -32), with the camera kept at z -1.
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
        // Gravity is restored before CUTSCENE_JUMP, which runs only after Maggie's lines are
        // dismissed.
        GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NULL;
        PC.CUTSCENE_JUMP();
        yield return new WaitForSeconds(1f);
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
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);
        // The move happens in two steps behind the fade. First the player goes to (-18, -112) with
        // an interaction touch, then half a second later the player and ball go to (16, -112),
        // with the camera 32 units higher.
        PC.transform.position = new Vector3(-18, -112, 0); //Player Character
        PC.FORCED_INT_TOUCH();
        yield return new WaitForSeconds(0.5f);
        PC.Ball.transform.position = new Vector3(16, -112, 0);
        PC.transform.position = new Vector3(16, -112, 0);
        MainCamera.transform.position = new Vector3(16, -80, -1);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        // Control returns by setting ADVENTURE activity and leaving cutscene mode, half a second
        // after the fade-in starts.
        UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
        GM.CUTSCENE(false);
    }
}
