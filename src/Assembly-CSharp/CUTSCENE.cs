/*
 * Sets up and plays scripted story scenes chosen by SCENE_NAME. Awake reads the save and the
 * chosen character, and either puts the scene's child objects straight into their finished layout
 * or readies it to play. For BELLE, Awake also starts DATE_TIME by itself. FIRE is the outside
 * entry that starts the TEDRA_FIRST intro or calls the COLORGRAVE_END ending. Both coroutines
 * share the Chatter list and the same handshake: queue speech, call InitiateChat, then poll
 * UI.Typer each frame until it reads INACTIVE before the next step. TEDRA_INTRO reads LEAD, so
 * FIRE for that scene depends on Awake having cached LEAD first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CUTSCENE : MonoBehaviour {
    public enum SCENE {
        TEDRA_FIRST,
        FIRST_DATE,
        COLORGRAVE_END,
    }
    public SCENE SCENE_NAME;
    /// <summary>
    /// Assigned only in Awake's BELLE TEDRA_FIRST branch where neither checked level is complete;
    /// TEDRA_INTRO drives every animation of the lead through it.
    /// </summary>
    private Animator LEAD;
    /// <summary>
    /// Fetched from LEAD in FIRE just before TEDRA_INTRO starts, because the intro's jumps and its
    /// waits on STATE go through this mover.
    /// </summary>
    private CUTSCENE_MOVER LEAD_MOVER;
    private void Awake() {
        // The save's chosen character picks the whole branch; any character other than BELLE takes
        // the else branch below.
        if (GameMaster.GM.Save.Data.CHOSEN_CHARACTER == PlayerCharacter.CHARACTER.BELLE) {
            switch (SCENE_NAME) {
                case SCENE.TEDRA_FIRST: {
                        // Completing level index 3 or level index 19 gives the same finished
                        // layout: song 33, REVEAL on children 3 to 5, the switch on child 1 forced
                        // off, and child 6 disabled. For example, if level 3 is incomplete but
                        // level 19 is complete, the else-if branch below produces identical
                        // results.
                        if (GameMaster.GM.Save.Data.LEVELS[3].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE) {
                            GameMaster.GM.BGM.CHANGE_SONG(33);
                            transform.GetChild(3).GetComponent<Animator>().SetTrigger("REVEAL");
                            transform.GetChild(4).GetComponent<Animator>().SetTrigger("REVEAL");
                            transform.GetChild(5).GetComponent<Animator>().SetTrigger("REVEAL");
                            transform.GetChild(1).GetComponent<Switch>().FORCE_ALL_OFF();
                            transform.GetChild(6).gameObject.SetActive(false);
                        }
                        else if (GameMaster.GM.Save.Data.LEVELS[19].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE) {
                            GameMaster.GM.BGM.CHANGE_SONG(33);
                            transform.GetChild(3).GetComponent<Animator>().SetTrigger("REVEAL");
                            transform.GetChild(4).GetComponent<Animator>().SetTrigger("REVEAL");
                            transform.GetChild(5).GetComponent<Animator>().SetTrigger("REVEAL");
                            transform.GetChild(1).GetComponent<Switch>().FORCE_ALL_OFF();
                            transform.GetChild(6).gameObject.SetActive(false);
                        }
                        else {
                            // Neither level is complete, so the intro has not been seen: song 7
                            // plays and the lead animator on child 0 is cached for FIRE to use
                            // later.
                            GameMaster.GM.BGM.CHANGE_SONG(7);
                            LEAD = transform.GetChild(0).GetComponent<Animator>();
                        }

                        break;
                    }
                case SCENE.FIRST_DATE: {
                        // The date scene starts on its own only while level 0 is still incomplete
                        // and ARCADE_CHECK returns false, so revisiting after level 0 skips it.
                        if (GameMaster.GM.Save.Data.LEVELS[0].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE && !GameMaster.GM.ARCADE_CHECK()) {
                            StartCoroutine(DATE_TIME());
                        }
                        break;

                    }
                default: {
                        
                        break;
                    }
            }
        }
        else {
            // For other characters TEDRA_FIRST always loads in its finished layout whatever the
            // save says, and every other scene does nothing in Awake.
            switch (SCENE_NAME) {
                case SCENE.TEDRA_FIRST: {
                        GameMaster.GM.BGM.CHANGE_SONG(33);
                        transform.GetChild(3).GetComponent<Animator>().SetTrigger("REVEAL");
                        transform.GetChild(4).GetComponent<Animator>().SetTrigger("REVEAL");
                        transform.GetChild(5).GetComponent<Animator>().SetTrigger("REVEAL");
                        transform.GetChild(1).GetComponent<Switch>().FORCE_ALL_OFF();
                        transform.GetChild(6).gameObject.SetActive(false);
                        break;

                    }
                default: {
                    
                        break;
                    }
            }
        }
    }
    public void FIRE() {
        switch (SCENE_NAME) {
            case SCENE.TEDRA_FIRST: {
                    LEAD_MOVER = LEAD.GetComponent<CUTSCENE_MOVER>();
                    StartCoroutine(TEDRA_INTRO());
                    break;
                }
            case SCENE.COLORGRAVE_END: {
                    GameMaster.GM.VANIA_ENDING();
                    break;
                }
            default: {
                    // The value read here is not used afterwards, so FIRST_DATE and any other
                    // unlisted scene have no effect when fired.
                    bool test = GameMaster.GM.PC.Grounded;
                    break;
                }
        }
    }
    /// <summary>
    /// Shared by both coroutines; each dialogue batch clears it first so earlier lines are not
    /// replayed.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private IEnumerator DATE_TIME() {
        // Cutscene mode stays on until the very last line of the coroutine, and the 0.25 s wait
        // happens before the player is touched.
        GameMaster.GM.CUTSCENE(true);
        yield return new WaitForSeconds(0.25f);
        GameMaster.GM.PC.Ball.Hide(true);
        GameMaster.GM.PC.CutsceneLock(true);
        // With gravity removed the player stays where the next lines place them instead of falling
        // during the scene.
        GameMaster.GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NO_GRAVITY;

        // The object stored as BEAKSTON comes from the CUTSCENE_BONNIE prefab and the one stored
        // as BONNIE from BONNIE_CUT; BONNIE stays inactive until the puff appears.
        CUTSCENE_MOVER BEAKSTON = Instantiate(Resources.Load<GameObject>("CUTSCENE/CUTSCENE_BONNIE"), new Vector3(-1264, -824, 0), transform.rotation).GetComponent<CUTSCENE_MOVER>();
        CUTSCENE_MOVER BONNIE = Instantiate(Resources.Load<GameObject>("CUTSCENE/BONNIE_CUT"), new Vector3(-1336, -848, 0), transform.rotation).GetComponent<CUTSCENE_MOVER>();
        BONNIE.gameObject.SetActive(false);

        // Position is set both before and after FORCED_ROOM_CHECK, so the player ends at (-1416,
        // -844) whatever the check changes; the ball is moved to the same spot.
        GameMaster.GM.PC.transform.position = new Vector3(-1416, -844, 0);
        GameMaster.GM.PC.ANIM_FACE(MotherBrain.DIRECTION.RIGHT);
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        GameMaster.GM.PC.transform.position = new Vector3(-1416, -844, 0);
        GameMaster.GM.PC.Ball.transform.position = new Vector3(-1416, -844, 0);
        GameMaster.GM.PC.AnimTrigger("DATE");
        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 4, "SO. . .*PRETTY NICE WEATHER, HUH?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(14, 0, "YEAH. . .", "CLYDE", 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Waits until the dialogue box has finished; the same loop follows every InitiateChat call
        // below.
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) {
            yield return null;
        }
        // The puff spawns at BONNIE's x, 8 units above her, and she becomes visible 0.1 s later so
        // she seems to appear out of it.
        Instantiate(Resources.Load<GameObject>("BOSSES/BONNIE_PUFF"), new Vector3(-1336, -840, 0), transform.rotation);
        GameMaster.GM.PC.AnimTrigger("NEXT");

        yield return new WaitForSeconds(0.1f);
        BONNIE.gameObject.SetActive(true);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "LONG TIME NO SEE, JINGLEBRAINS!*I SEE YOU FOUND YOURSELF A*CUTE BOYFRIEND.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "BONNIE!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHAT A DARLING LITTLE DATE*YOU TWO ARE HAVING.*AWKWARD SILENCES AND ALL!*GUESS YOU CAN'T BE GOOD AT*EVERYTHING, HUH BELLE?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "COME ON CLYDE,*I'LL SHOW YOU WHAT YOU'RE*MISSING OUT ON DATING A CLOWN!", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(14, 0, "NO. . .*THANK YOU?", "CLYDE", 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) {
            yield return null;
        }

        BONNIE.ANIM_TRIGGER("POINT");

        yield return new WaitForSeconds(0.2f);
        BEAKSTON.ANIM_TRIGGER("GRAB");
        yield return new WaitForSeconds(0.2f);
        MotherBrain.MB.PLAY_ENEMY_SFX(85);
        // At 3 units per physics step the move from (-1264, -824) to (-1408, -832), about 144
        // units, takes roughly 49 steps before STATE returns to IDLE.
        BEAKSTON.MOVE_TO(new Vector3(-1408, -832, 0), 3);
        while (BEAKSTON.STATE != CUTSCENE_MOVER.STATUS.IDLE) {
            yield return null;
        }
        MotherBrain.MB.PLAY_ENEMY_SFX(97);
        Instantiate(Resources.Load<GameObject>("CUTSCENE/FLOWERS"), new Vector3(-1410, -840, 0), transform.rotation).GetComponent<Projectile>().CUSTOM_FIRE(MotherBrain.DIRECTION.LEFT, 3, 3);
        BEAKSTON.ANIM_TRIGGER("CATCH");
        GameMaster.GM.PC.AnimTrigger("NEXT");
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(14, 1, "HEY!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(2, 0, "IT WASN'T A REQUEST, TIN CAN!", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // The return move starts while the chat is still open, and both waits follow, so the scene
        // only continues once both have ended, in whichever order.
        BEAKSTON.MOVE_TO(new Vector3(-1328, -816, 0), 1);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) {
            yield return null;
        }
        while (BEAKSTON.STATE != CUTSCENE_MOVER.STATUS.IDLE) {
            yield return null;
        }
        BONNIE.ANIM_TRIGGER("JUMP");
        yield return new WaitForSeconds(0.2f);
        // A jump that starts at 4.5 rises about 60 units (4.5² / 0.32) before falling, which is
        // above the -800 target, so the mover stops on the way down at or below y = -800.
        BONNIE.CUTSCENE_JUMP(new Vector3(-1336, -800, 0), 4.5f, 0);
        while (BONNIE.STATE != CUTSCENE_MOVER.STATUS.IDLE) {
            yield return null;
        }
        BEAKSTON.ANIM_TRIGGER("BONNIE");
        // Once landed, BONNIE is hidden and BEAKSTON switches to its BONNIE animation, so one
        // object carries both from here.
        BONNIE.gameObject.SetActive(false);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT ARE YOU DOING?!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "STEALING YOUR BOYFRIEND.*I'M GOING TO TAKE HIM ON A*REAL DATE!", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "BONNIE, YOU CAN'T JUST -", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "DON'T LIKE IT? JUST TRY AND STOP ME.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(14, 1, "WAIT,*HOLD ON.*CAN'T WE TALK ABOUT THIS!?", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(2, 0, "SEE YA LATER, JINGLEBRAINS!", "BONNIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) {
            yield return null;
        }
        // BEAKSTON goes back to its spawn point and is destroyed only after it arrives.
        BEAKSTON.MOVE_TO(new Vector3(-1264, -824, 0), 1);
        while (BEAKSTON.STATE != CUTSCENE_MOVER.STATUS.IDLE) {
            yield return null;
        }
        // Player control is restored in this order: the ball is shown and returned, gravity is
        // reset, the lock is released, HP is redrawn, and cutscene mode is turned off last.
        GameMaster.GM.PC.Ball.Hide(false);
        GameMaster.GM.PC.Ball.Return_Ball();
        GameMaster.GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NULL;
        GameMaster.GM.PC.CutsceneLock(false);
        Destroy(BEAKSTON.gameObject);
        GameMaster.GM.UI.Update_HP();
        GameMaster.GM.PC.AnimTrigger("REVIVE");
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        GameMaster.GM.CUTSCENE(false);
    }
    private IEnumerator TEDRA_INTRO() {
        
        //INTIAL FALL
        GameMaster.GM.PC.GRAV_MOD = PlayerCharacter.SPECIAL.NULL;
        GameMaster.GM.PC.CutsceneLock(true);
        // The knockback plays while the REVEAL triggers fire, and the loop below holds the script
        // until the player lands.
        GameMaster.GM.PC.FORCE_BOOST(-4, 2);
        GameMaster.GM.PC.AnimTrigger("BONK");
        GameMaster.GM.PC.PlaySFX(21);
        GameMaster.GM.BGM.Pause();
        transform.GetChild(3).GetComponent<Animator>().SetTrigger("REVEAL");
        transform.GetChild(4).GetComponent<Animator>().SetTrigger("REVEAL");
        transform.GetChild(5).GetComponent<Animator>().SetTrigger("REVEAL");
        while (!GameMaster.GM.PC.Grounded) {
            yield return null;
        }
        yield return new WaitForSeconds(1);
        GameMaster.GM.BGM.PlayTune(36);
        LEAD.SetTrigger("APPEAR");
        yield return new WaitForSeconds(0.5f);
        LEAD.SetTrigger("TADA");
        yield return new WaitForSeconds(2f);
        LEAD.SetTrigger("JUMP");
        yield return new WaitForSeconds(0.2f);
        // Starting at speed 4, the rounded per-step rises add up to about 48 units, so the lead
        // passes the +42 target and stops at roughly +42 while falling.
        LEAD_MOVER.CUTSCENE_JUMP(LEAD.transform.position + (Vector3.up * 42), 4, 0);
        while (LEAD_MOVER.STATE != CUTSCENE_MOVER.STATUS.IDLE) {
            yield return null;
        }
        LEAD.SetTrigger("SLAM");
        yield return new WaitForSeconds(0.2f);
        // Speed starts negative, so the rise phase is skipped; the lead speeds up toward the -4.5
        // clamp and stops on the first step at or below y = -620.
        LEAD_MOVER.CUTSCENE_JUMP(new Vector3(LEAD.transform.position.x, -620, 0), -3, 0);
        while (LEAD_MOVER.STATE != CUTSCENE_MOVER.STATUS.IDLE) {
            yield return null;
        }
        GameMaster.GM.LoadSFX(56);
        LEAD.SetTrigger("LAND");
        GameMaster.GM.PC.AnimTrigger("REVIVE");
        // The switch on child 1 flips on the slam's landing, at the same moment as the LAND
        // trigger and the player's REVIVE.
        transform.GetChild(1).GetComponent<Switch>().Flip();
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(0.5f);
        LEAD.SetTrigger("HIDE");
        // Control returns only until the player is next grounded; the loop below then locks the
        // player again for the dialogue.
        GameMaster.GM.PC.CutsceneLock(false);
        
        while (!GameMaster.GM.PC.Grounded) {
            yield return null;
        }
        GameMaster.GM.PC.CutsceneLock(true);
        GameMaster.GM.PC.PlaySFX(21);
        // The lead is moved to a fixed spot before reappearing, so this second appearance does not
        // depend on where the slam ended.
        LEAD.transform.position = new Vector3(-544, -1200, 0);
        LEAD.SetTrigger("APPEAR");
        GameMaster.GM.PC.AnimTrigger("STUN");
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 1, "HAVE A NICE FALL?", "TEDRA", 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) {
            yield return null;
        }
        GameMaster.GM.PC.AnimTrigger("RISE");
        GameMaster.GM.PC.ANIM_FACE(MotherBrain.DIRECTION.RIGHT);
        LEAD.SetTrigger("POINT");
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 2, "STILL ALIVE, HUH?*YOU'RE PRETTY TOUGH FOR*A MAGE. . .", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "I'M NOT A MAGE. . .", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) {
            yield return null;
        }
        LEAD.SetTrigger("GIGGLE");
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 2, "NOT A MAGE?*SO YOU'RE ONE OF THOSE*MAGICLESS HUMANS!", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(24, 1, "PFT!*I ALMOST FEEL BAD FOR*DROPPING YOU DOWN HERE.", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 2, "WHAT'S YOUR PROBLEM?", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) {
            yield return null;
        }
        LEAD.SetTrigger("LAUGH");
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 1, "HAHAHA!", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(24, 1, "WITH YOU JUMPING AROUND AND*BUSTING SKELETONS, I WAS*WORRIED YOU MIGHT BE*TROUBLE FOR ME AND LEER!", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(24, 1, "BUT YOU'RE NOTHING SPECIAL*AFTER ALL.", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(24, 0, "TAKING YOU OUT ISN'T WORTH*THE ENERGY, SO JUST STAY OUT*OF OUR WAY,*OKAY?", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(24, 1, "BUT HEY, THANKS FOR THE LAUGH,*HUMAN!", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "HEY, WAIT!", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE) {
            yield return null;
        }
        LEAD.SetTrigger("HIDE");
        GameMaster.GM.PC.CutsceneLock(false);
        GameMaster.GM.BGM.UNPAUSE();
        // The resumed music and LEVEL.Song_ID are both set to 33, so the level's stored song
        // matches what is now playing.
        GameMaster.GM.BGM.CHANGE_SONG(33);
        GameMaster.GM.LEVEL.Song_ID = 33;
    }
}
