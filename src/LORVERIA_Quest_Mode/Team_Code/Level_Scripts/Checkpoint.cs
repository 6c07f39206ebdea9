/*
 * Tracks one checkpoint's on/off state and registers it as the level's current checkpoint,
 * switching off the previous one first so the level holds a single current checkpoint. START
 * checkpoints activate silently. IN checkpoints also play a sound, heal the player by one, and
 * fire scroll and confetti animations. REZ plays the revive sound and ball animation, and FIRST
 * hides all four child sprites.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    enum ActiveState
    {
        OFF,
        ON,
    }
    public enum POSITION
    {
        START,
        IN
    }
    public POSITION PLACE;

    /// <summary>
    /// Animators come from children 0 (scroll), 3 (ball) and 2 (confetti), so the child order must
    /// match.
    /// </summary>
    Animator SCROLL;
    Animator BALL;
    Animator CONFETTI;


    ActiveState STATE;

    private void Awake()
    {
        var GMODE = GameMaster.GM.GMODE;
        SCROLL = transform.GetChild(0).GetComponent<Animator>();
        BALL = transform.GetChild(3).GetComponent<Animator>();
        CONFETTI = transform.GetChild(2).GetComponent<Animator>();
    }

    public void MODSTATE(bool ACTIVATE)
    {
        if (ACTIVATE)
        {
            if (PLACE == POSITION.START)
            {
                // Activation only happens from OFF, so touching an already active checkpoint again
                // does nothing.
                if (STATE == ActiveState.OFF)
                {
                    if (GameMaster.GM.LEVEL.CurrentCheckpoint != null)
                    {
                        // The previous checkpoint is switched off before this one is registered,
                        // which resets its scroll.
                        GameMaster.GM.LEVEL.CurrentCheckpoint.MODSTATE(false);
                    }
                    GameMaster.GM.LEVEL.CurrentCheckpoint = this;
                    STATE = ActiveState.ON;
                }
            }
            else
            {
                if (STATE == ActiveState.OFF)
                {

                    GameMaster.GM.LEVEL.LEVEL_SFX(30);

                    if (GameMaster.GM.LEVEL.CurrentCheckpoint != null)
                    {
                        GameMaster.GM.LEVEL.CurrentCheckpoint.MODSTATE(false);
                    }

                    // Heals once per activation, because the OFF check above blocks repeats until
                    // the checkpoint is switched off.
                    GameMaster.GM.PC.Heal(1);
                    SCROLL.SetTrigger("ACTIVATE");
                    CONFETTI.SetTrigger("FIRE");

                    GameMaster.GM.LEVEL.CurrentCheckpoint = this;
                    STATE = ActiveState.ON;
                }
            }
        }
        else
        {
            // Deactivation resets the scroll for both START and IN checkpoints.
            SCROLL.SetTrigger("RESET");
            STATE = ActiveState.OFF;
        }
    }

    public void REZ()
    {
        // Plays its sound through GameMaster's LoadSFX, not the level's LEVEL_SFX.
        GameMaster.GM.LoadSFX(31);
        BALL.SetTrigger("ACTIVATE");
    }

    public void FIRST()
    {
        // Makes the four child sprites transparent without changing STATE.
        transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.clear;
        transform.GetChild(3).GetComponent<SpriteRenderer>().color = Color.clear;
        transform.GetChild(2).GetComponent<SpriteRenderer>().color = Color.clear;
        transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.clear;
    }
}
