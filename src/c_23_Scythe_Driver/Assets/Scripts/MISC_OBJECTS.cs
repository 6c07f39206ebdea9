/*
 * Scripted cutscenes run as Unity coroutines on the shared GameMaster, each stepping through
 * numbered CG images, music changes and blocks of dialogue. Every dialogue block follows one
 * cycle: clear the shared Chatter list, fill it with entries from UI.CreateSpeech, hand it to
 * GM.UI.InitiateChat, then yield once per frame until UI.Typer is back to 0, so each block
 * finishes before the next CG and list replace it. Two of the sequences end the same way:
 * UI.ScreenTransition(true), a one-second wait, leaving cutscene mode, closing the CG and
 * returning to the overworld. The third instead closes its CG and calls AGRO on the object passed
 * to it. Save data is written only by the first sequence, which marks a level complete and may
 * advance quest entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameMaster : MonoBehaviour
{
    /// <summary>
    /// Unlike the other two sequences it never calls CUTSCENE(true), yet it calls CUTSCENE(false)
    /// at the end.
    /// </summary>
    IEnumerator BONNIE2_END()
    {
        // The level is marked complete before the first yield, so the flag is already set on the
        // first frame the coroutine runs.
        GM.Save.Data.LEVELS[19].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
        CG.INITIATE(70, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        BGM.PlayTune(42);
        yield return new WaitForSeconds(1);
        // Moves the player to a fixed offset of (-104, -32) from the active room's origin while
        // the first CG is showing; the one-second wait before it follows the opening
        // ScreenTransition(false).
        GM.PC.transform.position = GM.ActiveRoom.transform.position + Vector3.right * -104 + Vector3.up * -32;
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 3, "BONNIE!*ARE YOU ALRIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 5, "ASK ME IN A FEW DAYS. . .*GEEZE MY HEAD.*MAYBE I GOT YOU TOO FIRED*UP.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT ARE YOU TALKING ABOUT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 5, "I WANTED TO SEE IF I COULD*FINALLY BEAT YOU AFTER ALL*THESE YEARS.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 5, "BUT WHEN I SHOWED UP,*YOUR EMOTIONS. . .*YOU WERE. . .*YOU WEREN'T HOW I REMEMBERED.*FIGURED I COULD TRY TO*REIGNITE YOU.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WAIT,*ARE YOU SAYING YOU DID ALL*THIS FOR ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "YEAH RIGHT.*YOU J-", "BONNIE", 6));
        // Typer is polled every frame; the next CG below is not shown until it reads 0.
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        CG.INITIATE(71, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        BGM.PlayTune(36);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 6, "BONNIE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 4, "HEY, TALONS OFF, CHICKEN WING!", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(4, 0, "SILENCE, MAGE.*WE'VE GOT PLANS FOR YOU.", "LEER", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        CG.INITIATE(30, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 1, "HEY, HUMAN.*THANKS FOR CLEARING THE PATH*TO THIS PORTAL FOR US!", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(24, 1, "HOPE YOU DON'T MIND IF WE*BORROW YOUR FRIEND.", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 2, "GIVE HER BACK!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        CG.INITIATE(72, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 0, "A POWERFUL MAGE LIKE HER IS*JUST WHAT WE GRAVEN HAVE*BEEN LOOKING FOR!", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(24, 1, "WE LOVE colorful*PERSONALITIES LIKE HERS.*SEE YA,*HUMAN!", "TEDRA", 7));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        // Only a LOCKED quest entry takes this branch, so replaying the scene leaves later quest
        // progress as it is. Both branches pause the music, show the same CGs 73 to 75 and run the
        // same later dialogue.
        if (GM.Save.Data.Quests[3] == SaveSystem.Quest.LOCKED)
        {
            BGM.Pause();
            CG.INITIATE(73, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            // Two separate entries are moved to STAGE0 together: Quests[3] and NON_NPC_QUESTS[29].
            GM.Save.Data.Quests[3] = SaveSystem.Quest.STAGE0;
            GM.Save.Data.NON_NPC_QUESTS[29] = SaveSystem.Quest.STAGE0;

            Chatter.Clear();
            // This line is longer than the matching line in the else branch; that extra text is
            // the only dialogue difference between the branches.
            Chatter.Add(UI.CreateSpeech(1, 3, "OH NO. . .*IT'S DISABLED.*I SHOULD TRY TO FIND SOMEONE*WHO WOULD KNOW SOMETHING*ABOUT THIS. . .*JESS MAYBE?", "BELLE", 8));
            GM.UI.InitiateChat(Chatter);
            while (UI.Typer != 0) yield return null;
            BGM.PlayTune(27);

            CG.INITIATE(74, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(3, 5, "GET BACK HERE, YOU GRAVEN!", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHO ARE YOU?!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 3, "WHAT ARE YOU DOING HERE?", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "ME?*WHAT ARE YOU DOING HERE?!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 3, "TRYING TO GET EVEN WITH THOSE*GRAVEN FOR SHOOTING ME.", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "YOU ARE JUST A KID,*YOU SHOULDN'T BE HERE!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 2, "WE GOT BIGGER PROBLEMS TO*UNPACK HERE. . .*SO THIS IS AN OLD FORGOTTEN*GATE HUH?*THE ANCIENT LEDAMRAN TEXT*SAYS. . .", "VIVIAN", 7));
            Chatter.Add(UI.Create_ANCIENT_Speech(3, 0, "PASSAGE TO THE TEMPLE OF*BLINDGAZE?", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "EXCUSE ME?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 5, "SHUT UP!*WILL YOU LET ME THINK FOR A*MINUTE?", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 2, "YOUNG LADY, THAT IS NO WAY TO*SPEAK TO-", "BELLE", 8));
            GM.UI.InitiateChat(Chatter);
            while (UI.Typer != 0) yield return null;

            CG.INITIATE(75, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(3, 2, "THAT'S IT!*HEY, YOU GOT ANY ardel roses?", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 2, "YA KNOW,*red magic-absorbing roses.*WITH... EH. . .*thirty?*I THINK I COULD REPOWER THIS*THING AND THEN YOU COULD CHASE*AFTER THEM.", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "thirty roses?*I'LL BE RIGHT BACK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 0, "ardel roses,*NOT NORMAL ONES!", "VIVIAN", 7));
            GM.UI.InitiateChat(Chatter);
            while (UI.Typer != 0) yield return null;
        }
        else
        {
            // The quest entries are not touched here, since the quest was already past LOCKED.
            BGM.Pause();
            CG.INITIATE(73, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(1, 3, "OH NO. . .*IT'S DISABLED.", "BELLE", 8));
            GM.UI.InitiateChat(Chatter);
            while (UI.Typer != 0) yield return null;
            BGM.PlayTune(27);

            CG.INITIATE(74, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(3, 5, "GET BACK HERE, YOU GRAVEN!", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHO ARE YOU?!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 3, "WHAT ARE YOU DOING HERE?", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "ME?*WHAT ARE YOU DOING HERE?!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 3, "TRYING TO GET EVEN WITH THOSE*GRAVEN FOR SHOOTING ME.", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "YOU ARE JUST A KID,*YOU SHOULDN'T BE HERE!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 2, "WE GOT BIGGER PROBLEMS TO*UNPACK HERE. . .*SO THIS IS AN OLD FORGOTTEN*GATE HUH?*THE ANCIENT LEDAMRAN TEXT*SAYS. . .", "VIVIAN", 7));
            Chatter.Add(UI.Create_ANCIENT_Speech(3, 0, "PASSAGE TO THE TEMPLE OF*BLINDGAZE?", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "EXCUSE ME?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 5, "SHUT UP!*WILL YOU LET ME THINK FOR A*MINUTE?", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 2, "YOUNG LADY, THAT IS NO WAY TO*SPEAK TO-", "BELLE", 8));
            GM.UI.InitiateChat(Chatter);
            while (UI.Typer != 0) yield return null;

            CG.INITIATE(75, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(3, 2, "THAT'S IT!*HEY, YOU GOT ANY ardel roses?", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 2, "YA KNOW,*red magic-absorbing roses.*WITH... EH. . .*thirty?*I THINK I COULD REPOWER THIS*THING AND THEN YOU COULD CHASE*AFTER THEM.", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "thirty roses?*I'LL BE RIGHT BACK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 0, "ardel roses,*NOT NORMAL ONES!", "VIVIAN", 7));
            GM.UI.InitiateChat(Chatter);
            while (UI.Typer != 0) yield return null;
        }

        // Shared ending: the transition runs for one second before cutscene mode is switched off,
        // the CG is closed and control returns to the overworld.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CUTSCENE(false);
        CG.CLOSE_CG();
        ReturnOverworld();
    }

    /// <summary>
    /// Runs a CG-driven dialogue sequence with music changes and ends by calling DIE on the
    /// player's Ball before the shared exit steps.
    /// </summary>
    IEnumerator LEADRA_FORM()
    {
        // Cutscene mode is entered first, then a one-second ScreenTransition(false) runs before
        // the first dialogue block.
        CUTSCENE(true);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 2, "ARE YOU TWO INSANE?!*THIS THING WILL DESTROY THE*MOON!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(4, 0, "THAT'S THE WHOLE POINT.*WE ARE GOING TO KILL ALL OF YOU*MAGES AND YOUR ACCURSED*SCALES.", "LEER", 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "NOT IF I CAN HELP IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(24, 1, "OH YEAH?", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(4, 0, "THEN TRY THIS, CLOWN.", "LEER", 6));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        Chatter.Clear();
        CG.INITIATE(15, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?", "BELLE", 8));
        // Because of the one-second wait below, the Typer polling starts only after that second,
        // so this block lasts at least one second.
        GM.UI.InitiateChat(Chatter);
        yield return new WaitForSeconds(1);
        while (UI.Typer != 0) yield return null;

        // CG 3 starts 48 units up and START_MOVEMENT is called on it, but MOVING_STATUS is not
        // waited on here; the dialogue starts while it may still be moving.
        CG.INITIATE(3, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(66, 0, "WE GRAVEN ARE THE CURSE OF WAR*THAT WILL HAUNT YOU TO THE*BITTER END.*WE ARE TAKING BACK OUR HOME.", "LEADRA", 9));

        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        Chatter.Clear();
        CG.INITIATE(14, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(66, 0, "SHOW'S OVER CLOWN.*CATCH.", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        Chatter.Clear();
        CG.INITIATE(26, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(1, 6, "CHIME?!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;
        // Music stops and sound effect 60 is loaded right after the previous block ends, before CG
        // 27 and its line.
        BGM.Pause();
        LoadSFX(60);

        Chatter.Clear();
        CG.INITIATE(27, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(66, 0, "CURSE YOU ALL!", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        // With the list cleared, CG 28 is held for three seconds with no dialogue. Then the music
        // transitions to tune 42 and CG 29 replaces it before the next lines are added.
        Chatter.Clear();
        CG.INITIATE(28, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(3);
        BGM.Transition(42, true);
        CG.INITIATE(29, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        // These entries go into the list cleared above, so this block holds exactly three lines.
        Chatter.Add(UI.CreateSpeech(1, 3, "HOW COULD YOU!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(66, 0, "YOU ALL DESERVE WORSE THAN I*COULD EVER MANAGE.", "LEADRA", 9));
        Chatter.Add(UI.CreateSpeech(66, 0, "BUT I'LL DO MY BEST.*ENJOY WHAT REMAINS OF YOUR*LIFE. . .", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        Chatter.Clear();
        CG.INITIATE(69, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(66, 0, ". . .ALONE.", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        // Two seconds pass after the last line before the Ball is destroyed and the usual fade-out
        // and overworld return run.
        yield return new WaitForSeconds(2);
        PC.Ball.DIE();
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CUTSCENE(false);
        CG.CLOSE_CG();
        ReturnOverworld();
    }

    /// <summary>
    /// The LEADRA instance passed in as C is only used at the very end, when AGRO is called on it
    /// after the cutscene closes.
    /// </summary>
    IEnumerator LEADRA_INTRO(LEADRA C)
    {
        // No ScreenTransition(false) runs at the start, so the first CG and dialogue follow
        // straight after cutscene mode is entered.
        CUTSCENE(true);

        Chatter.Clear();
        CG.INITIATE(76, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(66, 0, "FOR A CLOWN, THIS IS A REALLY*BAD JOKE.*I MEAN COME ON!*DON'T YOU GET IT?!*IMPACT IS IMMINENT.*YOUR FRIEND'S DEAD.*YOU'VE ALREADY LOST!*WHY DON'T YOU JUST*GIVE UP!?", "LEADRA", 9));
        Chatter.Add(UI.CreateSpeech(2, 1, "THE ONLY CLOWN HERE IS YOU.*BELLE'S NOT GOING TO*GIVE UP.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(66, 0, "WHY?*IT'S POINTLESS.*YOU CAN'T DO ANYTHING WITHOUT*YOUR STUPID FRIEND.", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        CG.INITIATE(77, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 5, "SHE'S GOT ANOTHER STUPID*FRIEND RIGHT HERE.*HEY BELLE, CATCH!", "BONNIE", 6));
        // SCYTHE(true) is called on the Ball before the chat starts, so the change is already made
        // while the line below is typed.
        PC.Ball.SCYTHE(true);
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;
        // CG 77 is initiated again with the same arguments after the block, then held for two
        // seconds with no dialogue.
        CG.INITIATE(77, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(2);

        CG.INITIATE(78, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(66, 0, "EVEN IF YOU STOP ME, YOU*CAN'T STOP THIS METEOR!*YOU'RE ALL GOING TO DIE!", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        // A quarter-second pause comes before the music stops and player sound 8 plays over CG 79.
        yield return new WaitForSeconds(.25f);
        BGM.Pause();
        PC.PlaySFX(8);
        CG.INITIATE(79, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(2);
        GM.BGM.PlayTune(1);
        // Unlike the movement in LEADRA_FORM, this one is awaited: the loop below yields until
        // MOVING_STATUS reads 0, so the line that follows only appears once CG 80 has stopped
        // moving.
        CG.INITIATE(80, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 1);
        while (CG.MOVING_STATUS != 0) yield return null;
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 10, "YOU FIRST.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter);
        while (UI.Typer != 0) yield return null;

        Chatter.Clear();
        // Here the CG is closed and cutscene mode ends before the one-second wait that follows
        // ScreenTransition(false). There is no ReturnOverworld call, so play goes on in the
        // current room.
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        CUTSCENE(false);
        yield return new WaitForSeconds(1);
        // AGRO runs only after the one-second wait, once the transition has had its time.
        C.AGRO();
    }
}
