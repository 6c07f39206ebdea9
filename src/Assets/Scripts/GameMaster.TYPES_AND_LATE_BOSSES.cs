/*
 * Keeps GameMaster's shared enums and sound-effect list, plus the scripted coroutines that open
 * and close the late boss fights. Each cutscene runs the same loop. It turns cutscene mode on,
 * shows CG images through CG.INITIATE, and fills the shared Chatter list with speeches. It then
 * hands that list to UI.InitiateChat, polls UI.Typer every frame until it reads INACTIVE, and
 * clears the list. The intro coroutines finish by calling the boss's AGRO. The ending coroutines
 * record one-time cutscene flags in Save.Data and then call LevelComplete, or hand off to
 * LOAD_OUT. All of them share Chatter, so running two at once would mix their lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public partial class GameMaster : MonoBehaviour {

    public float TimeMulti = 1;

    /// <summary>
    /// Members take values 0 to 8 in declared order, so a default PLATFORM field reads STEAM.
    /// </summary>
    public enum PLATFORM { STEAM, SWITCH, PC, PS4, XBOX, PS5, DEMO, PAX_DEMO, PC_KEY }

    /// <summary>
    /// A sound's ID is its index in this list, so reordering the list changes which clip every
    /// PullSFX caller gets.
    /// </summary>
    public List<AudioClip> SFXDatabase = new List<AudioClip>();

    public enum GAME_MODE { ADVENTURE, ARCADE }

    /// <summary>
    /// LOCKED is the first member, so an unassigned STATE reads LOCKED.
    /// </summary>
    public enum STATE { LOCKED, INGAME, DIALOGUE, CUTSCENE, UI, LOADING, OVERWORLD, RANKED, OPENER_CUTSCENE, OPENER_UI }
    /// <summary>
    /// NULL is the first member (value 0), so an unset SystemConfirmation reads NULL.
    /// </summary>
    public enum SystemConfirmation { NULL, Save, Delete, NameConfirm, Int, EXIT_ARCADE, EXIT_ADVENTURE, EXIT_MAP }
    public enum DatingAdvice { INK_ROUTE = 31 } //Save.Data.DATING_ADVICE slot: no file fixes it; next free index (29 ILLY.cs, 30 SaveSystem.DATING.MAGGIE)

    /// <summary>
    /// Shared speech buffer for every cutscene here. The code keeps one order each time: fill it,
    /// call InitiateChat, wait for the typer, then clear it before the next batch.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Final victory sequence. It records completion, plays the meteor, rescue and escape scenes,
    /// shows a five-image fullscreen slideshow, saves, and ends by starting LOAD_OUT instead of
    /// leaving cutscene mode itself.
    /// </summary>
    IEnumerator LEADRA_END()
    {

        CUTSCENE(true);
        yield return new WaitForSeconds(1.4f);

        UI.FLARE_ON(true);
        yield return new WaitForSeconds(1);
        // The level, quest and unlock changes below are made in Save.Data first. They are only
        // written by the Save.Save() call near the end, after the slideshow.
        GrantAchievement(4);
        GM.Save.Data.LEVELS[24].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
        GM.Save.Data.Quests[42] = SaveSystem.Quest.QUESTCOMPLETE;
        // Quest 2 is only raised from LOCKED to INACTIVE. If it has already moved past LOCKED, its
        // progress is left as it is.
        if (GM.Save.Data.Quests[2] == SaveSystem.Quest.LOCKED)
        { GM.Save.Data.Quests[2] = SaveSystem.Quest.INACTIVE; }
        CG.INITIATE(31, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        UI.FLARE_ON(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(66, 1, "GREAT JOB, HUMAN.*YOU BEAT US.*SO WHAT?", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Polls once per frame. If the chat never reaches INACTIVE, the coroutine stays here and
        // the rest of the scene never plays.
        while(UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        CG.INITIATE(108, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(66, 1, "THIS METEOR IS GOING TO HIT*THAT STUPID MOON AND SEND*ITS FRAGMENTS CRASHING DOWN*ON THE WORLD BELOW!*IT'LL BE A CATACLYSM!", "LEADRA", 9));
        Chatter.Add(UI.CreateSpeech(66, 1, "STRIKE ME AGAIN IF YOU WANT,*BUT YOU CAN'T STOP THIS.*LIKE I SAID,*YOU LOSE CLOWN.", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        Chatter.Clear();
        

        CG.INITIATE(32, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        Chatter.Add(UI.CreateSpeech(2, 1, "HEY BELLE,*DO YOU SEE THAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "CHIME?", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        Chatter.Clear();

        CG.INITIATE(33, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        Chatter.Add(UI.CreateSpeech(1, 4, "CHIME!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        CG.INITIATE(34, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();

        Chatter.Add(UI.CreateSpeech(1, 2, "HOLD ON!*I'VE GOT YOU BONNIE.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        Chatter.Clear();

        // CGs 35 to 38 are shown one after another, one second apart, with no dialogue in between.
        CG.INITIATE(35,Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        yield return new WaitForSeconds(1);

        CG.INITIATE(36, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        yield return new WaitForSeconds(1);

        CG.INITIATE(37, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        yield return new WaitForSeconds(1);

        CG.INITIATE(38, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(1, 0, "BONNIE YOU OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 4, "ASK ME WHEN WE'VE LANDED!", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        Chatter.Clear();

        yield return new WaitForSeconds(1);

        CG.INITIATE(39, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        yield return new WaitForSeconds(1);

        CG.INITIATE(40, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        Chatter.Add(UI.CreateSpeech(4, 1, "THIS IS RIDICULOUS!*YOUR FRIEND WAS SUPPOSED TO*BE DEAD!*HOW COULD IT DO THAT?*THIS IS INSANE!", "LEER", 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "GUESS WHO LOOKS LIKE A*CLOWN NOW?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(4, 1, "THIS ISN'T OVER!*WE'LL BE BACK.", "LEER", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        Chatter.Clear();

        CG.INITIATE(59, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        yield return new WaitForSeconds(1);


        Chatter.Add(UI.CreateSpeech(65, 0, "WELL, WELL, WELL.*LOOK WHO I FOUND.*TWO WOUNDED LITTLE*TROUBLEMAKERS!", "WREN", 6));
        Chatter.Add(UI.CreateSpeech(4, 1, "WREN!*PERFECT!*QUICKLY, TOGETHER WE CAN*FINISH THEM OFF!", "LEER", 6));
        Chatter.Add(UI.CreateSpeech(65, 0, "THE ONLY THING I'M HERE TO*FINISH IS YOU TWO'S LITTLE*EXCURSION.*mother HAS QUITE THE PUNISHMENT*WAITING FOR YOU.*UP WE GO!", "WREN", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        Chatter.Clear();

        CG.INITIATE(41, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        yield return new WaitForSeconds(1);


        Chatter.Add(UI.CreateSpeech(4, 0, "WREN, WAIT!*CLOWN!!!", "LEER", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        // The music is changed with Transition(13, false) as Leer calls out. A separate
        // PlayTune(64) starts the closing theme after Belle's silent reply.
        BGM.Transition(13, false);

        Chatter.Clear();
        CG.INITIATE(60, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(1);
        Chatter.Add(UI.CreateSpeech(1, 5, ". . .", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        BGM.PlayTune(64);
        Chatter.Clear();
        CG.INITIATE(61, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 1, "I'M NEVER KIDNAPPING ANYONE*FOR YOU EVER AGAIN.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "LET'S GO HOME.*I COULD GO FOR SOME DINNER.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        Chatter.Clear();
        CG.INITIATE(62, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 0, ". . .*YEAH.*DINNER SOUNDS NICE.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        // Holds on the last dinner line for three seconds before the slideshow starts.
        yield return new WaitForSeconds(3);

        Chatter.Clear();
        // Each slide follows the same pattern: cover the screen, wait one second, swap the
        // fullscreen CG while covered, then uncover. The first four slides (2, 1, 20, 3) each stay
        // up for five seconds, so one slide cycle takes about six seconds.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.FULLSCREEN(2);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(5);

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.FULLSCREEN(1);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(5);

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.FULLSCREEN(20);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(5);

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.FULLSCREEN(3);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(5);

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        // Saving happens while the screen is covered and before the last slide, so completion is
        // stored before the closing Clyde scene plays.
        Save.Save();
        CG.FULLSCREEN(4);
        UI.ScreenTransition(false);


        BGM.PlayTune(53);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 5, "WAIT,*KIDNAPPING?!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 4, "YEAH CL-*WE FORGOT ABOUT CLYDE!", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
        // The fullscreen CG is closed before CG 42 opens for the scene of Clyde left behind.
        CG.CLOSE_CG();
        CG.INITIATE(42, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(14, 0, "HELLO?*. . .*ANYONE?*BONNIE?*BELLE?*SOMEONE SAVE ME PLEASE. . .", "CLYDE", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        // LOAD_OUT runs as its own coroutine and this one ends here. CUTSCENE(false) is never
        // called in this method.
        StartCoroutine(LOAD_OUT());
    }

    /// <summary>
    /// Plays Tedra's pre-fight dialogue, then hands control back and wakes the boss component C
    /// passed in by the caller.
    /// </summary>
    IEnumerator TEDRA_INTRO(TEDRA C)
    {
        CUTSCENE(true);
        CG.INITIATE(23, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        // CG 23 is set up before the screen transition is lifted, so the image is already in place
        // when the view opens.
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(1);



        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 1, "FINALLY DECIDED TO SHOW UP,*HUH?!*BEAT YOU TO THE EYE, HUMAN.", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(24, 1, "I THOUGHT YOU WERE FASTER,*TO BE HONEST.", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "EYE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(24, 2, "HUH?*WAIT,*WHY ARE YOU HERE?", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 7, "YOU ALL TOOK BONNIE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(24, 0, "THE MAGE?", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 2, "QUIT PLAYING GAMES!*WHERE IS SHE?!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        // Vector2.up * 48 places CG 5 at (0, 48) before START_MOVEMENT(1, Vector3.zero, 0) is
        // called on it.
        CG.INITIATE(5, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 1, "GUESS WE MADE HER DISAPPEAR.", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 2, "THIS ISN'T A GAME!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(24, 1, "MAYBE NOT, BUT YOU'RE ABOUT*TO LOSE REGARDLESS.", "TEDRA", 7));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        UI.ScreenTransition(true);

        yield return new WaitForSeconds(1f);

        // The CG is closed while the screen is still covered. The screen is uncovered and cutscene
        // mode ended, and only one second later does AGRO start the fight, so the player has
        // control before the boss acts.
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        CUTSCENE(false);

        yield return new WaitForSeconds(1f);
        C.AGRO();
    }

    /// <summary>
    /// Tedra's defeat. The dialogue runs only when cutscene flag 10 is STAGE1. For example, on a
    /// first win the flag is STAGE1, so the scene plays and the flag becomes QUESTCOMPLETE. On a
    /// later win the flag is already QUESTCOMPLETE, so the code goes straight to LevelComplete.
    /// </summary>
    IEnumerator TEDRA_END(GameObject TEDRA)
    {
        if (Save.Data.CUTSCENE[10] == SaveSystem.Quest.STAGE1)
        {
            CUTSCENE(true);
            yield return new WaitForSeconds(1.6f);

            UI.ScreenTransition(true);
            yield return new WaitForSeconds(1);
            // The flag is set while the screen is covered, before any dialogue, so the scene
            // counts as seen as soon as it starts.
            Save.Data.CUTSCENE[10] = SaveSystem.Quest.QUESTCOMPLETE;
            CG.INITIATE(22, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            UI.ScreenTransition(false);
            yield return new WaitForSeconds(1);

            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(24, 3, "WHAT'S WITH YOU AND JUMPING*ON PEOPLE'S HEADS?", "TEDRA", 7));
            Chatter.Add(UI.CreateSpeech(1, 2, "GIVE UP AND GIVE BACK BONNIE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(24, 3, "IF YOU WANT HER BACK SO BAD,*YOU'LL HAVE TO FIND LEER.*BUT THIS ISN'T OVER, HUMAN!", "TEDRA", 7));
            Chatter.Add(UI.CreateSpeech(24, 1, "NEXT TIME I'LL WEAR A HELMET!", "TEDRA", 7));
            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
            CG.INITIATE(88, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(1, 5, "SO THIS IS WHAT THEY'RE*AFTER, HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 0, "I GUESS I SHOULD TAKE IT*JUST IN CASE.", "BELLE", 8));
            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

            UI.ScreenTransition(true);
            yield return new WaitForSeconds(1);

            CG.CLOSE_CG();
            // The boss object is turned off under the transition cover, so it is gone when the
            // screen opens on the level.
            TEDRA.SetActive(false);

            UI.ScreenTransition(false);
            yield return new WaitForSeconds(1);

            CUTSCENE(false);
        }

        // Both paths reach this call. On the repeat path the boss object is still active when its
        // animator gets DEAD_BOSS one second later.
        LevelComplete(true);
        yield return new WaitForSeconds(1);
        TEDRA.GetComponent<Animator>().SetBool("DEAD_BOSS", true);
        
    }

    /// <summary>
    /// Same flow as TEDRA_INTRO, using CG 17 for the opening and CG 4 (offset to (0, 48) and given
    /// START_MOVEMENT) for the closing line, then Leer's AGRO.
    /// </summary>
    IEnumerator LEER_INTRO(LEER C)
    {
        CUTSCENE(true);
        CG.INITIATE(17, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(4, 0, "HOW DARE YOU STAND SO TALL*AFTER HURTING TEDRA LIKE*THAT.*YOU PEOPLE DISGUST ME.", "LEER", 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "YOU TWO STARTED THIS!*GIVE BACK BONNIE!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        CG.INITIATE(4, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);
        Chatter.Clear();

        Chatter.Add(UI.CreateSpeech(4, 0, "YOU'RE GONNA DIE, CLOWN.", "LEER", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }

        UI.ScreenTransition(true);

        yield return new WaitForSeconds(1f);

        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        CUTSCENE(false);

        yield return new WaitForSeconds(1f);
        C.AGRO();
    }

    /// <summary>
    /// Leer's defeat, keyed on cutscene flag 16. Unlike TEDRA_END, it turns cutscene mode on before
    /// the flag check, so the CUTSCENE(false) below runs on both paths. The boss object is only
    /// turned off on the first-time path.
    /// </summary>
    IEnumerator LEER_END(GameObject C)
    {
        CUTSCENE(true);
        yield return new WaitForSeconds(1f);

        if (Save.Data.CUTSCENE[16] == SaveSystem.Quest.STAGE1)
        {
            UI.ScreenTransition(true);
            yield return new WaitForSeconds(1);
            // Marked complete before the dialogue begins, so winning again skips this whole block.
            Save.Data.CUTSCENE[16] = SaveSystem.Quest.QUESTCOMPLETE;
            CG.INITIATE(16, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

            // Deactivated while the screen is covered, so the object is hidden before CG 16
            // appears.
            C.SetActive(false);
            UI.ScreenTransition(false);
            yield return new WaitForSeconds(1);
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(4, 1, "CURSE YOU.*CURSE ALL OF YOU!*YOU ALL THINK YOU'RE SO*INNOCENT,*LIKE WE'RE THE BAD ONES!", "LEER", 6));
            Chatter.Add(UI.CreateSpeech(1, 2, "WHAT DID ANY OF US DO TO YOU?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(4, 1, "NONE OF YOU ARE INNOCENT!*YOU MAGES.*YOUR SCALES.", "LEER", 6));
            Chatter.Add(UI.CreateSpeech(4, 1, "I WON'T STOP.*NO MATTER WHAT.*I'M JUST GETTING STARTED.*TAKE THE STUPID EYE.*EVEN SHE WON'T BE ABLE TO STOP*IT.", "LEER", 6));
            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
            CG.INITIATE(88, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(1, 5, "THE OTHER EYE. . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 0, "I SHOULD RETURN THEM TO THE*astral temple.", "BELLE", 8));
            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            while (UI.Typer != UI.Keyboard.INACTIVE) { yield return null; }
            // CG 88 is closed here, inside the block. On the repeat path no CG is opened, so none
            // needs closing.
            CG.CLOSE_CG();
        }


        CUTSCENE(false);
        // Cutscene mode is switched off before LevelComplete is called, on both the first-time and
        // repeat paths.
        LevelComplete(true);
    }

    //Misc Globals
    public bool ARCADE_CHECK()
    {
        // The PAX_DEMO build always counts as arcade, whatever GMODE holds.
        if (DEPLOY_PLATFORM == PLATFORM.PAX_DEMO)
        { return true; }

        // Outside that build the result depends only on GMODE: ADVENTURE gives false and ARCADE
        // gives true.
        if (GM.GMODE == GAME_MODE.ADVENTURE) { return false; }
        else { return true; }
    }


    public AudioClip PullSFX(int ID)
    {
        // There is no range check. An ID below 0 or at or above SFXDatabase.Count makes the List
        // indexer throw ArgumentOutOfRangeException.
        return SFXDatabase[ID];
    }
}
