/*
 * Steps a SpriteMask through six frames to fade a masked area in or out, or swaps in a separate
 * gaze-ring sprite. TRANSITION only picks the direction and resets DEL. FixedUpdate then calls
 * NEXT_FRAME on every third physics tick. NEXT_FRAME ends a fade by setting ACTIVE after frame 5
 * or INACTIVE after frame 0. GAZE_RING sets the frame directly, and while it is on, TRANSITION
 * ignores calls. SPRITES needs at least seven sprites: indices 0 to 5 are the fade frames and 6 is
 * the gaze ring.
 */
using System.Collections.Generic;
using UnityEngine;

public class MASK_ANIMATOR : MonoBehaviour
{
    /// <summary>
    /// FRAME0 to FRAME5 map one to one onto SPRITES indices 0 to 5; GAZE_RING uses index 6.
    /// </summary>
    private enum FRAME { FRAME0, FRAME1, FRAME2, FRAME3, FRAME4, FRAME5, GAZE_RING }
    private enum STATUS { INACTIVE, FADE_OUT, FADE_IN, ACTIVE}

    private SpriteMask SM;
    private STATUS FADE_STATE;
    private FRAME SPRITE_STATE;
    /// <summary>
    /// DEL counts the physics ticks left before the next frame change; it is reset to 2, so each
    /// frame holds for three ticks.
    /// </summary>
    private int DEL;
    public List<Sprite> SPRITES;
    private void Awake()
    {
        SM = this.GetComponent<SpriteMask>();
        FADE_STATE = STATUS.INACTIVE;
        // SPRITE_STATE and DEL keep their defaults, FRAME0 and 0, so the mask starts on the first
        // fade frame with no fade running.
        SM.sprite = SPRITES[0];
        
    }

    private void FixedUpdate()
    {
        // Both fade states count down the same way; only NEXT_FRAME knows the direction. After
        // TRANSITION sets DEL to 2, tick one goes 2→1 and tick two goes 1→0. Tick three resets DEL
        // to 2 and changes the frame, so a full five-step fade takes fifteen ticks.
        switch (FADE_STATE)
        {
            case STATUS.FADE_OUT: // A from B
                if (DEL <= 0)
                {
                    DEL = 2;
                    NEXT_FRAME();
                }
                else
                {
                    DEL--;
                }
                break;
            case STATUS.FADE_IN: // B to A
                if (DEL <= 0)
                {
                    DEL = 2;
                    NEXT_FRAME();                    
                }
                else
                {
                    DEL--;
                }
                break;
        }
    }
    private void NEXT_FRAME()
    {
        switch (FADE_STATE)
        {
            case STATUS.FADE_OUT: // A from B
                switch (SPRITE_STATE)
                {
                    case FRAME.FRAME5:
                        SPRITE_STATE = FRAME.FRAME4;
                        SM.sprite = SPRITES[4];
                        break;
                    case FRAME.FRAME4:
                        SPRITE_STATE = FRAME.FRAME3;
                        SM.sprite = SPRITES[3];
                        break;
                    case FRAME.FRAME3:
                        SPRITE_STATE = FRAME.FRAME2;
                        SM.sprite = SPRITES[2];
                        break;
                    case FRAME.FRAME2:
                        SPRITE_STATE = FRAME.FRAME1;
                        SM.sprite = SPRITES[1];
                        break;
                    // This case is reached from FRAME1, and also from FRAME0 or GAZE_RING. Setting
                    // INACTIVE here stops FixedUpdate from calling NEXT_FRAME again.
                    default:
                        SPRITE_STATE = FRAME.FRAME0;
                        SM.sprite = SPRITES[0];
                        FADE_STATE = STATUS.INACTIVE;
                        break;
                }
                break;
            case STATUS.FADE_IN: // B to A
                switch (SPRITE_STATE)
                {
                    case FRAME.FRAME0:
                        SPRITE_STATE = FRAME.FRAME1;
                        SM.sprite = SPRITES[1];
                        break;

                    case FRAME.FRAME1:
                        SPRITE_STATE = FRAME.FRAME2;
                        SM.sprite = SPRITES[2];
                        break;

                    case FRAME.FRAME2:
                        SPRITE_STATE = FRAME.FRAME3;
                        SM.sprite = SPRITES[3];
                        break;

                    case FRAME.FRAME3:
                        SPRITE_STATE = FRAME.FRAME4;
                        SM.sprite = SPRITES[4];
                        break;

                    // This case is reached from FRAME4, and also from FRAME5 or GAZE_RING. It ends
                    // on frame 5 and sets ACTIVE, so the countdown stops.
                    default:
                        SPRITE_STATE = FRAME.FRAME5;
                        SM.sprite = SPRITES[5];
                        FADE_STATE = STATUS.ACTIVE;
                        break;
                }
                break;
        }
    }


    public void GAZE_RING(bool EQUIP)
    {
        if (EQUIP) // Put On
        {
            SPRITE_STATE = FRAME.GAZE_RING;
            SM.sprite = SPRITES[6];
        }
        else // Take Off
        {
            // Taking the ring off jumps straight to frame 0 and INACTIVE, with no fade.
            FADE_STATE = STATUS.INACTIVE;
            SM.sprite = SPRITES[0];
            SPRITE_STATE = FRAME.FRAME0;
        }
    }

    public void TRANSITION(bool ACTIVATE)
    {
        // SPRITE_STATE is not reset here, so reversing a fade part way continues from the current
        // frame. For example, deactivating at FRAME3 during a fade in steps 3→2→1→0.
        if (SPRITE_STATE != FRAME.GAZE_RING)
        {
            if (ACTIVATE)
            {
                // Activating from ACTIVE or FADE_IN leaves the state unchanged. Deactivating from
                // INACTIVE or FADE_OUT does the same.
                switch (FADE_STATE)
                {
                    case STATUS.INACTIVE:
                        FADE_STATE = STATUS.FADE_IN;
                        break;

                    case STATUS.FADE_OUT:
                        FADE_STATE = STATUS.FADE_IN;
                        break;
                        
                }
            }
            else
            {
                switch (FADE_STATE)
                {
                    case STATUS.FADE_IN:
                        FADE_STATE = STATUS.FADE_OUT;
                        break;

                    case STATUS.ACTIVE:
                        FADE_STATE = STATUS.FADE_OUT;
                        break;
                }
            }
            // DEL is reset on every call, even when the state did not change, so each call delays
            // the next frame by three ticks.
            DEL = 2;
        }
    }

}
