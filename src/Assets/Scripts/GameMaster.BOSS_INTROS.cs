/*
 * Runs arcade-mode story sequences as coroutines on the shared GameMaster: a closing sequence
 * after the final stage, and several boss intros. Most intros run in the same order: enter
 * cutscene mode, set up a CG slide, fade in, and play dialogue batches through the shared Chatter
 * list, waiting each time until UI.Typer returns to INACTIVE. They then fade out, close the CG,
 * leave cutscene mode and call the boss's AGRO, so the fight starts only after control is handed
 * back. The closing sequence also adds medal and banner rewards, character-specific ending slides
 * and a score-gated achievement, then loads scene 82 before releasing the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//--New Class That Makes Extensive use of Classes That Hold Variables For Other Classes
public partial class GameMaster : MonoBehaviour
{
    //CUTSCENE -- RUNS AFTER ARCADE USING DATA OF COMPLETION, MEDAL RESULTS, RANKING ETC.
    IEnumerator ARCADE_COMPLETE()
    {
        //LOCK THE PLAYER IN PLACE
        UI.STATUS = UI.UISTATE.LOCKED;
        // Holds here until the player lands, so the ending never starts in mid-air. Each frame it
        // yields, and if the player has died meanwhile, it stops the coroutine stored in Sequence.
        while (GM.PC.Grounded == false)
        {
            if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
            {
                StopCoroutine(Sequence);
            }
            yield return null;
        }
        // Checked once more after landing, since death can happen on the landing frame.
        // StopCoroutine does not return from this method, so the lines below still run in this
        // frame until the next yield.
        if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
        {
            StopCoroutine(Sequence);
        }

        // Cutscene mode is entered before CutsceneLock freezes the player. Both are undone in the
        // same order at the end of this routine.
        CUTSCENE(true);

        PC.CutsceneLock(true);

        //Praise the player
        yield return new WaitForSeconds(2);
        // Celebration order: LOOKUP is cleared, medals are evaluated and the jingle starts, all
        // before the banner points below are added to the score.
        GM.PC.AnimBool("LOOKUP", false);
        LEVEL.MEDAL_CHECK();
        BGM.PlayJingle(2);
        // ResetTrigger drops any CROUCH trigger still pending, so it cannot fire after the REVIVE
        // and DANCE triggers queued next.
        GM.PC.ANIM.ResetTrigger("CROUCH");
        GM.PC.AnimTrigger("REVIVE");
        GM.PC.AnimTrigger("DANCE");
        yield return new WaitForSeconds(1.5f);
        // Loaded by path from a Resources folder on each call. It spawns at the player's position
        // but takes this GameMaster's rotation.
        Instantiate(Resources.Load<GameObject>("LEVELOBJECTS/MEDAL_RING"), PC.transform.position, transform.rotation);

        //Grant points for banners collected
        foreach (bool X in GM.Save.ARCADE.BANNERS)
        {
            // Every true entry in the banner array is worth 5000 points; for example, 3 banners
            // collected add 15000. An empty array adds nothing.
            if (X == true)
            {
                GM.Save.ADDPOINTS(5000);
            }
        }

        yield return new WaitForSeconds(1.7f);

        // Fades out before any ending slide. The fade back in happens inside each character case,
        // so a character other than BELLE or BONNIE gets no slides and the screen stays faded
        // until the exit transitions below.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);

        // Picks the ending slides by the active character. Both cases finish on slide 68 with the
        // same closing lines.
        switch (GM.PC.ACTIVE_CHARACTER)
        {
            case PlayerCharacter.CHARACTER.BELLE:
                // The first slide is set up while the screen is still dark, then faded in with a
                // one second wait.
                CG.INITIATE(66, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
                UI.ScreenTransition(false);
                yield return new WaitForSeconds(1);

                // Chatter is a shared list, so it is cleared before each batch; without this,
                // lines from the previous batch would play again.
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(49, 0, "AT LONG LAST,*BONNIE WAS DEFEATED AND*ORDER WAS RESTORED.", "MAGGIE", 5));
                Chatter.Add(UI.CreateSpeech(49, 0, "SHE WAS SENT TO HYRAIN TO*ROT WHERE SHE BELONGED.", "MAGGIE", 5));
                GM.UI.InitiateChat(Chatter);
                // Waits until the typer is INACTIVE, meaning this batch has finished, before
                // changing slides. Without the wait, the next INITIATE would swap the image while
                // the dialogue is still running.
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }

                // Later slides replace the current one directly, with no fade between them.
                CG.INITIATE(67, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(49, 0, "AND SO THE LOVE BETWEEN*BELLE AND CLYDE BLOSSOMED.", "MAGGIE", 5));
                Chatter.Add(UI.CreateSpeech(49, 0, "EVERYONE LIVED HAPPILY EVER*AFTER.", "MAGGIE", 5));
                Chatter.Add(UI.CreateSpeech(49, 0, "AT LEAST UNTIL. . .", "MAGGIE", 5));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }

                CG.INITIATE(68, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(49, 0, "A GIANT METEOR CAME DOWN AND*ANNIHILATED THE PLANET KILLING*EVERYONE.", "MAGGIE", 5));
                Chatter.Add(UI.CreateSpeech(49, 0, "OK!*STORY TIME IS OVER GO TO*SLEEP.", "MAGGIE", 5));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }
                break;
            case PlayerCharacter.CHARACTER.BONNIE:
                // BONNIE's ending slides are drawn with a 24-unit upward offset instead of zero.
                CG.INITIATE(137, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
                UI.ScreenTransition(false);
                yield return new WaitForSeconds(1);

                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(49, 0, "AT LONG LAST,*ACTUALLY FAKE BONNIE WAS*DEFEATED AND ORDER WAS*RESTORED.", "MAGGIE", 5));
                Chatter.Add(UI.CreateSpeech(49, 0, "SHE WAS SENT TO HYRAIN TO*ROT WHERE SHE BELONGED.", "MAGGIE", 5));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }

                CG.INITIATE(136, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(49, 0, "BONNIE,*A WANTED CRIMINAL WHO*ALSO BELONGED IN HYRAIN,*WAS NEVER CAUGHT.", "MAGGIE", 5));
                Chatter.Add(UI.CreateSpeech(49, 0, "SHE DEFINITELY LIVED*HAPPILY EVER AFTER.", "MAGGIE", 5));
                Chatter.Add(UI.CreateSpeech(49, 0, "AT LEAST UNTIL. . .", "MAGGIE", 5));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }

                // Shares slide 68 and its closing lines with the BELLE ending.
                CG.INITIATE(68, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(49, 0, "A GIANT METEOR CAME DOWN AND*ANNIHILATED THE PLANET KILLING*EVERYONE.", "MAGGIE", 5));
                Chatter.Add(UI.CreateSpeech(49, 0, "OK!*STORY TIME IS OVER GO TO*SLEEP.", "MAGGIE", 5));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }
                break;
        }



        //---SAVING SCORE HERE IN CASE IT WAS A NEW BEST SCORE
        //--SAVE CHECK THAT BELLE HELD THE SCORE
        Save.ADD_BELLE_LEADERBOARD(Save.ARCADE.SCORE);
        // The score has already gone to the leaderboard just above this gate. Only scores strictly
        // above 700000 qualify: 700001 passes, 700000 does not.
        if (Save.ARCADE.SCORE > 700000)
        {
            // Achievement 13 is granted only when it is not already COMPLETED, so a repeat run
            // does not grant it again.
            if (GM.Save.OverallData.ACHIEVEMENTS[13] != SaveSystem.ACHIEVEMENT.COMPLETED)
            {
                GM.GrantAchievement(13);
            }

            //NEW LOCATION BEATS
            UI.ScreenTransition(true);
            yield return new WaitForSeconds(1);

            // Switches the music and shows slide 89 for a fixed 4 seconds with no dialogue. This
            // step exists only on the high-score path.
            BGM.Transition(13, false);
            CG.INITIATE(89, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            UI.ScreenTransition(false);
            yield return new WaitForSeconds(4);
        }

        // Common exit for every character: fade out, close whatever CG is open, then change scene.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        // LEVEL_ID is advanced by 20; for example, 3 becomes 23.
        Save.ARCADE.LEVEL_ID += 20;
        // The game state is set to LOCKED and CurrentScene to 1 before the async load of build
        // index 82 starts.
        GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
        CurrentScene = 1;
        ALoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(82);
        // Polls once per frame until the load finishes. The player is repositioned only
        // afterwards, so the new position applies in the loaded scene.
        while (ALoad.isDone == false)
        {
            yield return null;
        }

        UI.CLEAR_ROSE();
        // Fixed spawn point used after scene 82 loads; Ball_Revive is called after the move.
        PC.transform.position = new Vector3(-184, -240, 0);
        PC.Ball.Ball_Revive();

        // Releases cutscene mode and the player lock in the same order they were taken, runs the
        // forced room check with false, and only then fades in.
        this.CUTSCENE(false);

        PC.CutsceneLock(false);
        PC.FORCED_ROOM_CHECK(false);
        UI.ScreenTransition(false);
    }

    //Arcade_1
    IEnumerator SKATER_INTRO(SKATER C)
    {
        // No fade-out happens first here: the slide is set up, then faded in.
        CUTSCENE(true);

        CG.INITIATE(0, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "OH NICE,*YOU FINALLY CAUGHT UP.*IF YOU WERE A LITTLE FASTER,*WE'D ALL BE BACK TOGETHER*AGAIN.*LIKE OLD TIMES.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "WHERE'S CLYDE, BONNIE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "IF YOU WANTED TO SEE HIM, YOU*SHOULD HAVE BEEN FASTER.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHY ARE YOU DOING THIS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 1, "YOUR JINGLE BRAIN'S DENSER*THAN I THOUGHT!*I'VE GOT A BONE TO PICK*WITH YOU.*DON'T TELL ME YOU FORGOT WHAT*YOU DID.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        // Slide 1 starts 48 units up, and START_MOVEMENT is called for it with Vector3.zero and 0.
        // The ROCKER and TIKI intros repeat this pair.
        CG.INITIATE(1, (Vector2.up * 48), COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "BUT I'M GONNA BE LATE FOR THE*CONCERT IF I DON'T GET MOVING,*SO I'LL LEAVE ONE OF MY*FRIENDS TO KEEP YOU COMPANY!", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(2, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(28, 0, "YO YO YO!*I'M GOING TO BRING YOUR*PROGRESS GRINDING TO A HALT!", "SKATER", 2));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        // Fades out, closes the CG, then fades back in.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();

        UI.ScreenTransition(false);
        // Unlike the later intros, AGRO is called as soon as the fade-in starts, with no one
        // second wait.
        CUTSCENE(false);
        C.AGRO();
    }

    //Arcade_2
    IEnumerator ROCKER_INTRO(ROCKER C)
    {
        // Same outline as the SKATER intro, using slides 21, 1 and 20.
        CUTSCENE(true);

        CG.INITIATE(21, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IN THE WORLD?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "OH, HEY JINGLE BRAIN.*NICE TIMING.*YOU GOT HERE JUST IN TIME FOR*THE MAIN ACT!", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "I DON'T UNDERSTAND,*WHAT ARE YOU TRYING*TO PROVE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "STILL TRYING TO HIDE BEHIND*THAT MASK, HUH?*IF IT'S A*PERFORMANCE YOU WANT...", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(1, (Vector2.up * 48), COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "THINK YOU CAN TAKE ON MY*LEAD GUITARIST?", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(20, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 5, "BONNIE, WAIT!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(30, 0, "SHH!*NO WORDS.*LET OUR GUITARS SPEAK FOR US!", "RIFF", 4));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();

        UI.ScreenTransition(false);
        CUTSCENE(false);
        // The one second wait lets the fade-in play before the boss turns aggressive.
        yield return new WaitForSeconds(1);
        C.AGRO();
    }

    //Arcade_3
    IEnumerator TIKI_INTRO(TIKI C)
    {
        // Slides 25, 1 and 24, in the same outline as the ROCKER intro.
        CUTSCENE(true);

        CG.INITIATE(25, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 2, "REMEMBER THESE OLD RUINS,*JINGLE BRAIN?*WE USED TO COME OUT HERE AND*HAVE ALL SORTS OF ADVENTURES.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YEAH. . .*THERE WAS ALWAYS SOME*FEARSOME MONSTER WE IMAGINED*AND BATTLED.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(1, (Vector2.up * 48), COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "WELL HEY, GOOD NEWS.*WE DON'T HAVE TO IMAGINE*ANYMORE. YOU CAN EVEN BE THE*HERO THIS TIME!", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(24, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(29, 0, "LETH THOW DOWN!", "TIKI", 3));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?*BONNIE WHAT IS THAT?*WAIT BONNIE COME BACK!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(29, 0, "BING IT ON!", "TIKI", 3));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();

        // Here cutscene mode ends before the fade-in starts, the reverse of the SKATER and ROCKER
        // order.
        CUTSCENE(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        C.AGRO();
    }

    //Arcade_4
    IEnumerator GUARDIAN_INTRO(ROCK_HEAD R)
    {
        CUTSCENE(true);
        // This intro fades the screen out itself before the first slide; the others only fade in.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.INITIATE(13, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 0, "HEY! YOU'RE A GRAVEN LIKE THAT*ONE EYED GIRL, AREN'T YOU?", "BELLE", 8));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        // Slide 4 gets the same 48-unit upward start and movement call used for slide 1 in the
        // earlier intros.
        CG.INITIATE(4, (Vector2.up * 48), COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(4, 0, "KEEN EYE THERE, CLOWN.*I'M JUST HERE FOR AN*OLD LOST KEY.", "LEER", 6));
        Chatter.Add(UI.CreateSpeech(4, 0, "THANKS FOR DEALING WITH THE*GUARDIAN FOR ME.", "LEER", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "THE WHAT?", "BELLE", 8));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(12, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(15, 0, "astral key REMOVED BY UNKNOWN*ENTITY.*. . .*INITIATING RECLAMATION.", "GUARDIAN", 1));
        Chatter.Add(UI.CreateSpeech(1, 2, "OH COME ON!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        // While the screen is dark, the player is placed relative to the boss R. RIOT lands on R's
        // own position; any other character lands 24 units below it.
        if (PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.RIOT)
        {
            PC.transform.position = R.transform.position + new Vector3(0, 0, 0);
        }
        else
        {
            PC.transform.position = R.transform.position + new Vector3(0, -24, 0);
        }
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        // Control returns a second after the fade-in starts, then R.AGRO begins the fight.
        CUTSCENE(false);
        R.AGRO();
    }

    //Arcade_5
    IEnumerator MOONSHINE_INTRO(GARDENER C)
    {
        // Same order as the TIKI intro: slide, fade in, two dialogue batches, fade out, leave
        // cutscene, fade in, wait, AGRO.
        CUTSCENE(true);

        CG.INITIATE(19, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(31, 0, "YOU MUST BE BONNIE'S FRIEND!*HELLO!", "MOONSHINE", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "IS SHE STILL HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(31, 0, "OH!*NO, SHE'S ALREADY BACK HOME.*SHE WANTED ME TO STAY BEHIND*AND TAKE CARE OF THINGS HERE.", "MOONSHINE", 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "UGH,*HOW DID SHE GET SO FAR AHEAD?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS, I NEED TO HURRY AND*CATCH UP.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(18, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(31, 0, "WHOOPS,*YOU MISUNDERSTOOD ME.*YOU ARE WHAT I AM TAKING*CARE OF.*TIME TO SEND YOU HOME.", "MOONSHINE", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();

        CUTSCENE(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        C.AGRO();
    }

    //Arcade_6
    IEnumerator DK_INTRO(DEAD_KNIGHT C)
    {
        // Same order again, with slides 11 and 10.
        CUTSCENE(true);

        CG.INITIATE(11, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(32, 0, "YOU MUST BE THE INTRUDER.*BELLE, CORRECT?", "ARDAS", 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "LOOK,*I DON'T WANT TO FIGHT YOU.*I JUST WANT TO TALK TO BONNIE.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(10, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(32, 0, "WHAT MANNER OF ENFORCER WOULD*I BE WERE I NOT TO ENFORCE*THE RULES?*NO INTRUDERS.*RULES ARE RULES.", "ARDAS", 1));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();

        CUTSCENE(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        C.AGRO();
    }

    //Defeated Bonnie 1
    IEnumerator BONNIE1_INTRO(BEAKSTON C)
    {
        // Same order again, with slides 7 and 6.
        CUTSCENE(true);

        CG.INITIATE(7, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 2, "BONNIE!*THAT'S ENOUGH!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "WOAH BELLE!*FINALLY LETTING THOSE EMOTIONS*OUT, HUH?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "YOU KNOW WHAT?*YEAH!*I'M ANGRY!*THIS IS OVER BONNIE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 1, "I THINK I STILL GOT SOME*FIGHT IN ME,*JINGLE BRAINS.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        CG.INITIATE(6, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 1, "GET'ER BEAKSTON.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != UI.Keyboard.INACTIVE)
        {
            yield return null;
        }

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();

        CUTSCENE(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        C.AGRO();
    }

    //DEFEATED BONNIE 2--Supposed To Have A False Reveal, Hence The Conditions
    IEnumerator BONNIE2_INTRO(BONNIE_BOSS C)
    {
        CUTSCENE(true);
        // Chatter is cleared once here, before the switch, because neither case clears it before
        // its first batch.
        Chatter.Clear();

        switch (GM.PC.ACTIVE_CHARACTER)
        {
            // For BELLE, the first line plays before any CG is set up in this routine. Slide 9
            // appears only after that line is finished.
            case PlayerCharacter.CHARACTER.BELLE:
                Chatter.Add(UI.CreateSpeech(1, 2, "IT DOESN'T MATTER WHAT YOU*THROW AT ME BONNIE,*IT'S THE SAME AS BEFORE.*YOU CAN'T BEAT ME.", "BELLE", 8));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }

                CG.INITIATE(9, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

                // The player is moved 104 left and 32 below the active room's origin while slide 9
                // is up. The common placement after the switch moves it again.
                GM.PC.transform.position = GM.ActiveRoom.transform.position + (Vector3.right * -104) + (Vector3.up * -32);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(2, 1, "IF YOU THINK I SPENT ALL*THOSE YEARS FEELING SORRY FOR*MYSELF, YOU'RE IN FOR A*REAL NASTY SURPRISE.", "BONNIE", 6));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }

                CG.INITIATE(8, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(2, 3, "THIS WON'T BE LIKE WHEN WE*WERE KIDS!*SHOW ME WHAT YOU GOT*JINGLE BRAINS. ", "BONNIE", 6));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }
                break;
            case PlayerCharacter.CHARACTER.BONNIE:
                // BONNIE's slides use a 24-unit upward offset, and both of her opening lines go
                // into the first batch.
                CG.INITIATE(134, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
                Chatter.Add(UI.CreateSpeech(2, 0, "I FINALLY FOUND YOU,*FAKER!", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(2, 11, "FAKER?*HA!*YOU'RE NOT EVEN GOOD*ENOUGH TO BE MY FAKE.", "BONNIE", 6));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }

                CG.INITIATE(135, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(2, 11, "OH?*YOU'RE COMING CLOSER?", "BONNIE", 6));
                Chatter.Add(UI.CreateSpeech(2, 3, "WELL I CAN'T TEAR YOU*APART FROM OVER THERE.", "BONNIE", 6));
                GM.UI.InitiateChat(Chatter);
                while (UI.Typer != UI.Keyboard.INACTIVE)
                {
                    yield return null;
                }
                break;
        }

        // Both cases end here, as does any other character, which gets no dialogue at all. The
        // player goes 88 left and 40 below the room origin and the boss 104 right and 24 below,
        // both before the fade-out starts. For example, a room at (0,0) puts the player at
        // (-88,-40) and the boss at (104,-24).
        GM.PC.transform.position = GM.ActiveRoom.transform.position + (Vector3.right * -88) + (Vector3.up * -40);
        C.transform.position = GM.ActiveRoom.transform.position + (Vector3.right * 104) + (Vector3.up * -24);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();

        CUTSCENE(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        // AGRO comes one second after cutscene mode ends and the fade-in begins.
        C.AGRO();
    }

}
