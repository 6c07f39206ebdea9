/*
 * Runs the arcade game-over screen as a per-tick state machine. Enabling it locks the game, resets
 * the animators and shows the saved score as digit sprites. The panel then drops and bounces into
 * place, and after two seconds it reveals the try-again and quit buttons. QUITTER and GO_ON act
 * only from IDLE. Each clears the arcade save and starts a movement path that ends in QuitToMenu
 * or ARCADE_RESET and then LOCKED.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GAMEOVER_SCREEN : MonoBehaviour
{
    public Animator TEXT, BG, BELLE, BONNIE, BED;

    private Vector3 TARGET = new Vector3(0, 8, 0),
        CONT_TAR = new Vector3(146, -40, 0),
        QUIT_TAR = new Vector3(-99, -24, 0),
        BONNIE_OUT = new Vector3(152, -16, 0);
    private float YSPEED;
    private int BOUNCES, FRAMES;
    private enum SCREEN_STATE { DROPPING, FADING_IN, QUIT_MOVE, CONT_MOVE, CONT_ANIM, QUITTING, CONTINUING, IDLE, LOCKED}
    private SCREEN_STATE STATUS;

    public UIButton CENTER, TRY_AGAIN, QUIT_BUTTON;
    public SpriteRenderer[] ScoreDisp;
    private string Chat;
    private int Slot;

    /// <summary>
    /// Every enable replays the intro from scratch, so triggers, buttons, positions, speed and
    /// bounce count are reset here; LEFT and RIGHT are cleared on BG so a leftover trigger cannot
    /// fire.
    /// </summary>
    private void OnEnable()
    {
        GameMaster.GM.GAMESTATE = GameMaster.STATE.LOCKED;
        GameMaster.GM.PC.AnimBool("DEAD", false);
        FRAMES = CONSTS.ONESEC * 2;

        BELLE.SetTrigger("RESET");
        BONNIE.SetTrigger("RESET");
        BG.ResetTrigger("LEFT");
        BG.ResetTrigger("RIGHT");
        BG.SetTrigger("RESET");
        BED.SetTrigger("RESET");
        TEXT.SetTrigger("RESET");
        TRY_AGAIN.gameObject.SetActive(false);
        QUIT_BUTTON.gameObject.SetActive(false);

        BELLE.transform.localPosition = new Vector3(0, -40, 0);
        BELLE.GetComponent<SpriteRenderer>().sortingOrder = 6;
        BONNIE.transform.localPosition = new Vector3(97, -40, 0);
        transform.localPosition = new Vector3(0, 152, 0);
        YSPEED = -1;
        BOUNCES = 0;
        STATUS = SCREEN_STATE.DROPPING;
        

        int Digit = 0;
        Slot = GameMaster.GM.Save.ARCADE.SCORE;
        // Left-pads the score with zeros to nine characters. For example, 4321 takes the < 10000
        // branch and becomes "000004321". ScoreDisp needs an entry for every character written.
        if (Slot < 10)
        {
            Chat = "00000000" + Slot;
        }
        else if (Slot < 100)
        {
            Chat = "0000000" +Slot;
        }
        else if (Slot < 1000)
        {
            Chat = "000000"+ Slot;
        }
        else if (Slot < 10000)
        {
            Chat = "00000" + Slot;
        }
        else if (Slot < 100000)
        {
            Chat = "0000" + Slot;
        }
        else if (Slot < 1000000)
        {
            Chat = "000" + Slot;
        }
        else if (Slot < 10000000)
        {
            Chat = "00" + Slot;
        }
        else if (Slot < 100000000)
        {
            Chat = "0" + Slot;
        }
        else Chat = ""+Slot;
        Digit = 0;
        foreach (char Glyph in Chat.ToCharArray())
        {
            ScoreDisp[Digit].sprite = GameMaster.GM.UI.PullSprite(""+Glyph);
            Digit++;
        }
    }
    IEnumerator GAMEOVER()
    {



        yield return new WaitForSeconds(1.1f);

    }
    IEnumerator QUIT()
    {
 
        yield return new WaitForSeconds(1.1f);
    }
    IEnumerator CONTINUE()
    {
  


        yield return new WaitForSeconds(0.6f);
    }
    private void FixedUpdate()
    {
        switch (STATUS)
        {
            case SCREEN_STATE.LOCKED:
                break;
            case SCREEN_STATE.DROPPING:
                // Gravity lowers the speed by 0.16 per tick, kept within -4.5 to 6, and each move
                // is rounded so the panel only moves by whole units.
                YSPEED = Mathf.Clamp(YSPEED - 0.16f, -4.5f, 6f);
                transform.localPosition += Vector3.up * Mathf.RoundToInt(YSPEED);
                if(transform.localPosition.y <= TARGET.y && YSPEED <= 0)
                {

                    // Landings while falling bounce it back up ever weaker: BOUNCES 0, 1 and 2
                    // give speeds 3, 2 and 1. The fourth landing snaps it to TARGET.y and starts
                    // the two-second wait.
                    if (BOUNCES >= 3)
                    {
                        FRAMES = CONSTS.ONESEC * 2;
                        TEXT.SetTrigger("DROP");
                        transform.localPosition = new Vector3(transform.localPosition.x, TARGET.y, 0);
                        STATUS = SCREEN_STATE.FADING_IN;
                    }
                    else
                    {
                        YSPEED = 3 - BOUNCES;
                        BOUNCES++;
                    }
                }
                break;
            case SCREEN_STATE.FADING_IN:
                FRAMES--;
                // After the wait the scene is revealed, Belle's sorting order rises from 6 to 9,
                // and the buttons appear. CENTER is made the selected button and then hidden, and
                // input passes to the UI in main-menu mode.
                if(FRAMES <= 0)
                {
                    BONNIE.SetTrigger("REVEAL");
                    BG.SetTrigger("REVEAL");
                    BED.SetTrigger("REVEAL");
                    BELLE.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    STATUS = SCREEN_STATE.IDLE;
                    TRY_AGAIN.gameObject.SetActive(true);
                    QUIT_BUTTON.gameObject.SetActive(true);
                    GameMaster.GM.UI.SelectedButton = CENTER;
                    CENTER.SelectButton();
                    CENTER.gameObject.SetActive(false);
                    GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.UI);
                    GameMaster.GM.UI.STATUS = UI.UISTATE.MAINMENU;

                }
                break;
            case SCREEN_STATE.CONT_ANIM:
                // Counts down the two seconds plus 20 ticks set by GO_ON before Bonnie's CONT
                // trigger.
                FRAMES--;
                if (FRAMES <= 0)
                {
                    BONNIE.SetTrigger("CONT");
                    STATUS = SCREEN_STATE.CONT_MOVE;
                }
                break;
            case SCREEN_STATE.CONT_MOVE:
                // FRAMES enters this state at zero or below and counts up to 12, so Bonnie waits
                // about twelve ticks and then moves 4 units per tick while Belle moves 2.
                BELLE.transform.localPosition = Vector3.MoveTowards(BELLE.transform.localPosition, CONT_TAR, 2);
                
                if (FRAMES >= 12)
                {
                    BONNIE.transform.localPosition = Vector3.MoveTowards(BONNIE.transform.localPosition, BONNIE_OUT, 4);
                }
                else FRAMES++;
                // MoveTowards lands exactly on its target, so the exact test ends the move; only
                // Belle's arrival decides when to go on.
                if (BELLE.transform.localPosition == CONT_TAR)
                {
                    FRAMES = CONSTS.ONESEC;
                    STATUS = SCREEN_STATE.CONTINUING;
                }
                break;
            case SCREEN_STATE.QUIT_MOVE:
                BELLE.transform.localPosition = Vector3.MoveTowards(BELLE.transform.localPosition, QUIT_TAR, 1);
                if (BELLE.transform.localPosition == QUIT_TAR)
                {
                    BELLE.SetTrigger("NEXT");
                    FRAMES = CONSTS.ONESEC;
                    STATUS = SCREEN_STATE.QUITTING;
                }
                break;
            case SCREEN_STATE.QUITTING:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    // Going to LOCKED first makes the exit a one-shot, since later ticks fall into
                    // the empty LOCKED case.
                    STATUS = SCREEN_STATE.LOCKED;
                    GameMaster.GM.UI.SelectedButton.DeselectButton();
                    GameMaster.GM.GAMESTATE = GameMaster.STATE.LOCKED;
                    GameMaster.GM.QuitToMenu();
                }
                break;
            case SCREEN_STATE.CONTINUING:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    STATUS = SCREEN_STATE.LOCKED;
                    
                    GameMaster.GM.ARCADE_RESET();
                }
                break;
        }
    }

    /// <summary>
    /// Ignored unless IDLE, so a second press during the exit is dropped; buttons are hidden, the
    /// UI locked and the arcade save reset before the QUIT triggers.
    /// </summary>
    public void QUITTER()
    {
        if (STATUS == SCREEN_STATE.IDLE)
        {
            GameMaster.GM.CUTSCENE(true);
            TRY_AGAIN.gameObject.SetActive(false);
            QUIT_BUTTON.gameObject.SetActive(false);
            GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
            GameMaster.GM.Save.RESET_ARCADE();
            STATUS = SCREEN_STATE.QUIT_MOVE;
            BELLE.SetTrigger("QUIT");
            BONNIE.SetTrigger("QUIT");
        }
    }
    /// <summary>
    /// Same guard and teardown as QUITTER, but it goes through CONT_ANIM instead of walking to
    /// QUIT_TAR.
    /// </summary>
    public void GO_ON()
    {
        if (STATUS == SCREEN_STATE.IDLE)
        {
            GameMaster.GM.CUTSCENE(true);
            TRY_AGAIN.gameObject.SetActive(false);
            QUIT_BUTTON.gameObject.SetActive(false);
            GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
            GameMaster.GM.Save.RESET_ARCADE();
            FRAMES = CONSTS.ONESEC * 2 + 20;
            STATUS = SCREEN_STATE.CONT_ANIM;
            BELLE.SetTrigger("CONTINUE");
        }
    }
}
