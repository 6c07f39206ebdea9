/*
 * Runs a gallery scene drawn by four child sprite renderers, with two independent state machines
 * ticked in FixedUpdate. INITIATE picks the mover sprite, its start position and a colour stage.
 * START_MOVEMENT then steps the mover toward a target. TRANSITION_COLOR moves the shared colour
 * stage one step every 12 physics ticks and pushes each new stage to GameMaster's colour control.
 * CLOSE_CG empties the sprites and hides the frame. Awake calls it only after fetching the
 * renderers, because it writes to all four of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class CG_CONTROLLER : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake from children by index (0 mover, 1 background, 2 frame, 3 full-screen), so
    /// the child order in the hierarchy must match.
    /// </summary>
    SpriteRenderer BG, Mover, FRAME, FULL;

    /// <summary>
    /// MOVER_SPRITES and FULL_SPRITES are indexed by the ID given to INITIATE and FULLSCREEN, and
    /// an ID outside the list throws.
    /// </summary>
    public List<Sprite> BG_SPRITES, MOVER_SPRITES, FULL_SPRITES, MENU_SPRITES, LETTER_SPRITES;

    public enum STATUS
    {
        IDLE,
        MOVING
    }
    public STATUS MOVING_STATUS;

    public enum COLOR_STATUS
    {
        IDLE,
        COLOR_TRANSITION_OUT,
        COLOR_TRANSITION_IN
    }
    public COLOR_STATUS CG_COLOR_STATUS;

    /// <summary>
    /// SPEED is the distance per step passed to MoveTowards. MOV_DELAY counts ticks up to
    /// MOVEMENT_FRAME_DELAY between steps. DELAYED_FRAMES counts ticks between colour stage
    /// changes.
    /// </summary>
    int SPEED = 0, MOVEMENT_FRAME_DELAY = 2, MOV_DELAY = 0, DELAYED_FRAMES = 0;

    /// <summary>
    /// The current colour stage, sent to GameMaster's colour control every time it is assigned.
    /// </summary>
    COLOR_CONTROL.CG_STATE COLOR;


    private void Awake()
    {
        BG = transform.GetChild(1).GetComponent<SpriteRenderer>();
        FRAME = transform.GetChild(2).GetComponent<SpriteRenderer>();
        Mover = transform.GetChild(0).GetComponent<SpriteRenderer>();
        FULL = transform.GetChild(3).GetComponent<SpriteRenderer>();
        // Starts the gallery with all sprites empty and the frame transparent.
        CLOSE_CG();
    }

    public void TRANSITION_COLOR(bool IN)
    {
        // Resetting the counter means the first stage change comes a full 12 ticks after this
        // call, even if a transition was already running.
        DELAYED_FRAMES = 0;
        if (IN)
        {
            CG_COLOR_STATUS = COLOR_STATUS.COLOR_TRANSITION_IN;
        }
        else
        {
            CG_COLOR_STATUS = COLOR_STATUS.COLOR_TRANSITION_OUT;
        }
    }

    private void FixedUpdate()
    {
        switch (CG_COLOR_STATUS)
        {
            case COLOR_STATUS.COLOR_TRANSITION_OUT:
                DELAYED_FRAMES++;
                // At Unity's default 0.02 s fixed timestep, 12 ticks is 0.24 s per stage.
                if (DELAYED_FRAMES >= 12)
                {
                    DELAYED_FRAMES = 0;
                    COLOR_OUT();
                }
                break;
            case COLOR_STATUS.COLOR_TRANSITION_IN:
                DELAYED_FRAMES++;
                if (DELAYED_FRAMES >= 12)
                {
                    DELAYED_FRAMES = 0;
                    COLOR_IN();
                }
                break;
        }

        switch (MOVING_STATUS)
        {
            case STATUS.MOVING:

                // One step happens every FD+1 ticks. With FD 2, ticks one and two raise MOV_DELAY
                // to 1 and 2, and tick three moves the mover and resets it to 0. With FD 0, it
                // moves every tick.
                if (MOVEMENT_FRAME_DELAY <= MOV_DELAY)
                {
                    MOV_DELAY = 0;
                    // MoveTowards never overshoots TARGET, and the result is snapped by PixelLock.
                    // Going through Vector2 drops the z component and writes it back as 0.
                    Mover.transform.localPosition = MotherBrain.MB.PixelLock(Vector2.MoveTowards(Mover.transform.localPosition, TARGET, SPEED));
                    // Unity's Vector3 equality is approximate, and movement ends once the snapped
                    // position matches TARGET.
                    if (Mover.transform.localPosition == TARGET)
                    {
                        MOVING_STATUS = STATUS.IDLE;
                    }
                }
                else
                {
                    MOV_DELAY++;
                }
                break;
        }
    }

    /// <summary>
    /// Steps the stage one notch toward STAGE4 per call and ends the transition on reaching STAGE4.
    /// From STAGE1 this takes three calls, 36 ticks.
    /// </summary>
    void COLOR_OUT()
    {
        switch (COLOR)
        {
            case COLOR_CONTROL.CG_STATE.STAGE1:
                COLOR = COLOR_CONTROL.CG_STATE.STAGE2;
                GameMaster.GM.C_CNTRL.SET_CG(COLOR);
                break;
            case COLOR_CONTROL.CG_STATE.STAGE2:
                COLOR = COLOR_CONTROL.CG_STATE.STAGE3;
                GameMaster.GM.C_CNTRL.SET_CG(COLOR);
                break;
            case COLOR_CONTROL.CG_STATE.STAGE3:
                COLOR = COLOR_CONTROL.CG_STATE.STAGE4;
                GameMaster.GM.C_CNTRL.SET_CG(COLOR);
                CG_COLOR_STATUS = COLOR_STATUS.IDLE;
                break;
            // Already at the last stage, so it re-applies STAGE4 and stops.
            case COLOR_CONTROL.CG_STATE.STAGE4:
                COLOR = COLOR_CONTROL.CG_STATE.STAGE4;
                GameMaster.GM.C_CNTRL.SET_CG(COLOR);
                CG_COLOR_STATUS = COLOR_STATUS.IDLE;
                break;
        }
    }
    /// <summary>
    /// Steps the stage back toward STAGE1: STAGE4 goes to 3, then 2, then 1. The transition ends on
    /// arriving at STAGE1, or at once if it is already there.
    /// </summary>
    void COLOR_IN()
    {
        {
            switch (COLOR)
            {
                case COLOR_CONTROL.CG_STATE.STAGE1:
                    COLOR = COLOR_CONTROL.CG_STATE.STAGE1;
                    GameMaster.GM.C_CNTRL.SET_CG(COLOR);
                    CG_COLOR_STATUS = COLOR_STATUS.IDLE;
                    break;
                case COLOR_CONTROL.CG_STATE.STAGE2:
                    COLOR = COLOR_CONTROL.CG_STATE.STAGE1;
                    GameMaster.GM.C_CNTRL.SET_CG(COLOR);
                    CG_COLOR_STATUS = COLOR_STATUS.IDLE;
                    break;
                case COLOR_CONTROL.CG_STATE.STAGE3:
                    COLOR = COLOR_CONTROL.CG_STATE.STAGE2;
                    GameMaster.GM.C_CNTRL.SET_CG(COLOR);
                    break;
                case COLOR_CONTROL.CG_STATE.STAGE4:
                    COLOR = COLOR_CONTROL.CG_STATE.STAGE3;
                    GameMaster.GM.C_CNTRL.SET_CG(COLOR);
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the colour stage directly, with no transition, and makes the frame visible again after
    /// CLOSE_CG. It does not change MOVING_STATUS or CG_COLOR_STATUS.
    /// </summary>
    public void INITIATE(int ID, Vector2 MOVER_START, COLOR_CONTROL.CG_STATE COLOR_START)
    {
        FRAME.color = Color.white;
        GameMaster.GM.C_CNTRL.SET_CG(COLOR_START);
        COLOR = COLOR_START;
        Mover.sprite = MOVER_SPRITES[ID];
        Mover.transform.localPosition = MOVER_START;
    }

    /// <summary>
    /// Destination for the mover, in its parent's local space.
    /// </summary>
    Vector3 TARGET;

    /// <summary>
    /// SPD is whole units per step, and FD is the number of ticks waited between steps. Calling
    /// this again replaces the target and restarts the delay count.
    /// </summary>
    public void START_MOVEMENT(int SPD, Vector3 TAR, int FD)
    {
        MOVEMENT_FRAME_DELAY = FD;
        MOV_DELAY = 0;
        TARGET = TAR;
        SPEED = SPD;
        MOVING_STATUS = STATUS.MOVING;
    }

    /// <summary>
    /// Leaves the colour stage and movement state as they are, so a move in progress keeps stepping
    /// the now-empty mover.
    /// </summary>
    public void CLOSE_CG()
    {
        BG.sprite = null;
        Mover.sprite = null;
        FULL.sprite = null;
        FRAME.color = Color.clear;
    }

    /// <summary>
    /// Shows a full-screen sprite over the scene until CLOSE_CG clears it.
    /// </summary>
    public void FULLSCREEN(int ID)
    {
        FULL.sprite = FULL_SPRITES[ID];
    }
}
