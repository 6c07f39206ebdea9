/*
 * Moves the camera each fixed step according to a state set by RoomSwap, by STATESWAP or by its
 * own transitions. It follows the player's CAM_TAR within the current room's limits, eases through
 * dialogue and cutscenes, and passes each step's movement to the background parallax. RoomSwap
 * derives the limits from the room's position and scale. Raycasts against BOUNDS or HARD_BOUNDS
 * push the camera, or an anchor transform, away from walls using the same 128, 56 and 72 margins.
 * In passive rooms, SCENE and SCENE_RETURN handle a dialogue and then restore HELD_STATE.
 */
using UnityEngine;



public class CameraControl : MonoBehaviour
{
    public enum CAMERASTATE
    {
        NULL,
        BOSSROOM,
        OVERWORLD,
        LOCKED,
        FULLROOM,
        SHAKE,
        SCENE,
        SCENE_RETURN,
        OATHBIND,
    }

    public CAMERASTATE STATE;

    /// <summary>
    /// State restored at the end of SCENE_RETURN. Only FULLROOM writes it, when a passive room
    /// enters a dialogue or cutscene.
    /// </summary>
    private CAMERASTATE HELD_STATE;

    /// <summary>
    /// Limits for the camera centre, computed in RoomSwap.
    /// </summary>
    private int MaxX;
    private int MinX;
    private int MaxY;
    private int MinY;

    /// <summary>
    /// Scratch raycast results, overwritten by every bounds check.
    /// </summary>
    private RaycastHit2D RayU;
    private RaycastHit2D RayD;
    private RaycastHit2D RayL;
    private RaycastHit2D RayR;

    public LayerMask BOUNDS;
    /// <summary>
    /// HARD_BOUNDS is used only by SCENE. BOUNDS is used by OVERWORLD, FORCE_BOUNDS and
    /// SEEK_BOUNDS.
    /// </summary>
    public LayerMask HARD_BOUNDS;

    /// <summary>
    /// Easing target for OATHBIND and SCENE_RETURN. NEW_POSITION's parameter of the same name hides
    /// it.
    /// </summary>
    public Vector3 TAR;

    private Vector3 PREV;

    public PARALAX BG_PARALAX;
    

    private void FixedUpdate()
    {
        // PREV minus the new position is this step's movement reversed, and it goes to the
        // parallax. For example, moving right by 3 sends (-3, 0, 0).
        PREV = transform.position;
        switch (STATE)
        {
            case CAMERASTATE.SCENE:
                // Follows the player's own position, not CAM_TAR, at up to 2 units per step. X is
                // clamped, and y is checked only by the HARD_BOUNDS raycasts.
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(Mathf.Clamp(GameMaster.GM.PC.transform.position.x, MinX, MaxX), GameMaster.GM.PC.transform.position.y, -1f), 2f);
                transform.position = new Vector3(Mathf.RoundToInt(transform.position.x), Mathf.RoundToInt(transform.position.y), -1f);
                CheckBounds(HARD_BOUNDS);
                BG_PARALAX.APPLY_MOVEMENT((PREV - transform.position));
                // Once play resumes, CAM_TAR is reset to the player so that SCENE_RETURN eases
                // back to the current spot.
                if (GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
                {
                    GameMaster.GM.PC.CAM_TAR.position = GameMaster.GM.PC.transform.position;
                    STATE = CAMERASTATE.SCENE_RETURN;
                }
                break;
            case CAMERASTATE.OATHBIND:
                TAR = new Vector3(Mathf.Clamp(GameMaster.GM.PC.CAM_TAR.position.x, MinX, MaxX), Mathf.Clamp(GameMaster.GM.PC.CAM_TAR.position.y, MinY, MaxY), -1f);
                // The step is the distance divided by 16, rounded up, and is never below 1. At 100
                // units the camera moves 7; at 10 units it moves 1.
                transform.position = Vector3.MoveTowards(transform.position, TAR, Mathf.CeilToInt(Vector2.Distance(transform.position, TAR) / 16f));
                // Leaves for FULLROOM directly when the dialogue or cutscene ends, without using
                // HELD_STATE.
                if(GameMaster.GM.GAMESTATE != GameMaster.STATE.DIALOGUE && GameMaster.GM.GAMESTATE != GameMaster.STATE.CUTSCENE)
                {
                    STATE = CAMERASTATE.FULLROOM;
                }
                break;
            case CAMERASTATE.SCENE_RETURN:
                TAR = new Vector3(Mathf.Clamp(GameMaster.GM.PC.CAM_TAR.position.x, MinX, MaxX), Mathf.Clamp(GameMaster.GM.PC.CAM_TAR.position.y, MinY, MaxY), -1f);
                transform.position = Vector3.MoveTowards(transform.position, TAR, Mathf.CeilToInt(Vector2.Distance(transform.position, TAR) / 16f));
                // Exact equality is reached because the step is never below 1 and MoveTowards
                // stops on the target.
                if(transform.position == TAR)
                {
                    STATE = HELD_STATE;
                }
                break;
            case CAMERASTATE.FULLROOM:
                // Non-passive rooms keep the camera still during dialogue and cutscenes and skip
                // the parallax update.
                if(GameMaster.GM.GAMESTATE == GameMaster.STATE.DIALOGUE)
                {
                    if(GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE)
                    {
                        HELD_STATE = STATE;
                        STATE = CAMERASTATE.SCENE;
                    }
                }
                else if (GameMaster.GM.GAMESTATE == GameMaster.STATE.CUTSCENE)
                {
                    if (GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE)
                    {
                        HELD_STATE = STATE;
                        STATE = CAMERASTATE.SCENE;
                    }
                }
                else
                {
                    if(GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE)
                    {
                        // In passive rooms x snaps to CAM_TAR while y eases by the distance/16
                        // rule. That distance is the full 2D gap, so horizontal distance also
                        // speeds the vertical catch-up.
                        transform.position = new Vector3(Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.PC.CAM_TAR.position.x, MinX, MaxX)), Mathf.RoundToInt(Mathf.Clamp(Mathf.MoveTowards(transform.position.y, GameMaster.GM.PC.CAM_TAR.position.y, Mathf.CeilToInt(Vector2.Distance(transform.position, GameMaster.GM.PC.CAM_TAR.position) / 16f)), MinY, MaxY)), -1f);
                    }
                    else
                    {
                        transform.position = new Vector3(Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.PC.CAM_TAR.position.x, MinX, MaxX)), Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.PC.CAM_TAR.position.y, MinY, MaxY)), -1f);
                    }
                    BG_PARALAX.APPLY_MOVEMENT((PREV - transform.position));
                }
                break;
            case CAMERASTATE.OVERWORLD:
                // Clamps and rounds, then raycasts against BOUNDS. No parallax movement is sent.
                transform.position = new Vector3(Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.PC.CAM_TAR.position.x, MinX, MaxX)), Mathf.RoundToInt(Mathf.Clamp(GameMaster.GM.PC.CAM_TAR.position.y, MinY, MaxY)), -1f);
                transform.position = new Vector3(Mathf.RoundToInt(transform.position.x), Mathf.RoundToInt(transform.position.y), -1f);
                CheckBounds(BOUNDS);
                break;
            case CAMERASTATE.NULL:
                break;

            case CAMERASTATE.BOSSROOM:
                    break;
            case CAMERASTATE.LOCKED:
                    break;
            case CAMERASTATE.SHAKE:
                break;
        }
    }

    /// <summary>
    /// Rounds CAM_TAR to whole units, with no room limits applied and PREV left as it is.
    /// </summary>
    public void SNAP_TO_PLAYER()
    {
        transform.position = new Vector3(Mathf.RoundToInt(GameMaster.GM.PC.CAM_TAR.position.x), Mathf.RoundToInt(GameMaster.GM.PC.CAM_TAR.position.y), -1f);
    }

    public void NEW_POSITION(Vector3 TAR)
    {
        transform.position = TAR;
        PREV = TAR;
    }

    public void BoundAndRound()
    {
        transform.position = new Vector3(Mathf.RoundToInt(Mathf.Clamp(transform.position.x, MinX, MaxX)), Mathf.RoundToInt(Mathf.Clamp(transform.position.y, MinY, MaxY)), -1f);
    }

    /// <summary>
    /// Returns a point without moving the camera. X is rounded and y is clamped from 32 below MinY
    /// up to MaxY; for example, with MinY -88, a y of -200 gives -120.
    /// </summary>
    public Vector3 WINSTON_GET(Vector3 LOC)
    {
        return new Vector3(Mathf.RoundToInt(LOC.x), Mathf.RoundToInt(Mathf.Clamp(LOC.y, MinY-32, MaxY)), -1f);
    }

    /// <summary>
    /// Sets the state without touching HELD_STATE.
    /// </summary>
    public void STATESWAP(CAMERASTATE CS)
    {
        STATE = CS;
    }

    /// <summary>
    /// Pushes T out of BOUNDS walls, then places the camera on it at z -10. A left hit wins over a
    /// right hit, and an up hit over a down hit. A down hit counts only while the player is above
    /// it.
    /// </summary>
    public void FORCE_BOUNDS(Transform T)
    {
        RayL = Physics2D.Raycast(T.position, -Vector2.right, 128f, BOUNDS);
        RayR = Physics2D.Raycast(T.position, Vector2.right, 128f, BOUNDS);
        RayU = Physics2D.Raycast(T.position, Vector2.up, 56f, BOUNDS);
        RayD = Physics2D.Raycast(T.position, -Vector2.up, 72f, BOUNDS);
        if (RayL.collider != null)
        {
            // A wall to the left puts the centre 128 to its right, the same margin RoomSwap keeps
            // from a room's side.
            T.position = new Vector3(RayL.point.x + 128f, T.position.y, -1f);
        }
        else if (RayR.collider != null)
        {
            T.position = new Vector3(RayR.point.x - 128f, T.position.y, -1f);
        }
        if (RayU.collider != null)
        {
            T.position = new Vector3(T.position.x, RayU.point.y - 56f, -1f);
        }
        else if (RayD.collider != null)
        {
            if (GameMaster.GM.PC.transform.position.y > RayD.point.y)
            {
                T.position = new Vector3(T.position.x, RayD.point.y + 72f, -1f);
            }
        }
        transform.position = new Vector3(T.position.x, T.position.y, -10);
        PREV = transform.position;
    }



    public void SEEK_BOUNDS(Transform ANCHOR)
    {
        // In SCENE only walls tagged PUSH move the anchor, and a left hit is used even when the
        // right also hits.
        if(STATE == CAMERASTATE.SCENE)
        {
            RayL = Physics2D.Raycast(ANCHOR.position, -Vector2.right, 128f, BOUNDS);
            RayR = Physics2D.Raycast(ANCHOR.position, Vector2.right, 128f, BOUNDS);
            RayU = Physics2D.Raycast(ANCHOR.position, Vector2.up, 56f, BOUNDS);
            RayD = Physics2D.Raycast(ANCHOR.position, -Vector2.up, 72f, BOUNDS);
            if (RayL.collider != null && RayL.collider.CompareTag("PUSH"))
            {
                ANCHOR.position = new Vector3(RayL.point.x + 128f, ANCHOR.position.y, -1f);
            }
            else if (RayR.collider != null && RayR.collider.CompareTag("PUSH"))
            {
                ANCHOR.position = new Vector3(RayR.point.x - 128f, ANCHOR.position.y, -1f);
            }
            if (RayU.collider != null && RayU.collider.CompareTag("PUSH"))
            {
                ANCHOR.position = new Vector3(ANCHOR.position.x, RayU.point.y - 56f, -1f);
            }
            else if (RayD.collider != null)
            {
                if (GameMaster.GM.PC.transform.position.y > RayD.point.y && RayD.collider.CompareTag("PUSH"))
                {
                    ANCHOR.position = new Vector3(ANCHOR.position.x, RayD.point.y + 72f, -1f);
                }
            }
        }
        else
        {
            RayL = Physics2D.Raycast(ANCHOR.position, -Vector2.right, 128f, BOUNDS);
            RayR = Physics2D.Raycast(ANCHOR.position, Vector2.right, 128f, BOUNDS);
            RayU = Physics2D.Raycast(ANCHOR.position, Vector2.up, 56f, BOUNDS);
            RayD = Physics2D.Raycast(ANCHOR.position, -Vector2.up, 72f, BOUNDS);
            // Outside SCENE, a side push needs exactly one side to hit. With walls on both sides,
            // x is left alone.
            if (RayL.collider != null && RayR.collider == null)
            {
                ANCHOR.position = new Vector3(RayL.point.x + 128f, ANCHOR.position.y, -1f);
            }
            else if (RayR.collider != null && RayL.collider == null)
            {
                ANCHOR.position = new Vector3(RayR.point.x - 128f, ANCHOR.position.y, -1f);
            }
            if (RayU.collider != null)
            {
                ANCHOR.position = new Vector3(ANCHOR.position.x, RayU.point.y - 56f, -1f);
            }
            else if (RayD.collider != null)
            {
                if (GameMaster.GM.PC.transform.position.y > RayD.point.y)
                {
                    ANCHOR.position = new Vector3(ANCHOR.position.x, RayD.point.y + 72f, -1f);
                }
            }
        }
    }

    /// <summary>
    /// Applies the same rules as SEEK_BOUNDS outside SCENE, but to the camera itself and with the
    /// given mask. It runs after rounding, so a push to a hit point can leave a non-integer
    /// position.
    /// </summary>
    void CheckBounds(LayerMask BNDS)
    {
        RayL = Physics2D.Raycast(transform.position, -Vector2.right, 128f, BNDS);
        RayR = Physics2D.Raycast(transform.position, Vector2.right, 128f, BNDS);
        RayU = Physics2D.Raycast(transform.position, Vector2.up, 56f, BNDS);
        RayD = Physics2D.Raycast(transform.position, -Vector2.up, 72f, BNDS);
        if (RayL.collider != null && RayR.collider == null)
        {
            transform.position = new Vector3(RayL.point.x + 128f, transform.position.y, -1f);
        }
        else if (RayR.collider != null && RayL.collider == null)
        {
            transform.position = new Vector3(RayR.point.x - 128f, transform.position.y, -1f);
        }
        if (RayU.collider != null)
        {
            transform.position = new Vector3(transform.position.x, RayU.point.y - 56f, -1f);
        }
        else if (RayD.collider != null)
        {
            if (GameMaster.GM.PC.transform.position.y > RayD.point.y)
            {
                transform.position = new Vector3(transform.position.x, RayD.point.y + 72f, -1f);
            }
        }
    }

    public void CameraShake(float ST, float SS)
    {
        switch (STATE)
        {
            case CAMERASTATE.BOSSROOM:
                break;
            case CAMERASTATE.FULLROOM:
                break;
        }
    }

    public void RoomSwap(GameObject R, Room.RoomType RT)
    {
        // PASSIVE uses FULLROOM, and FULLROOM's own branch then checks the room type to choose
        // easing. Any other room type keeps the current state.
        switch (RT)
        {
            case Room.RoomType.BOSSROOM:
                STATE = CAMERASTATE.BOSSROOM;
                break;
            case Room.RoomType.FULLROOM:
                STATE = CAMERASTATE.FULLROOM;
                break;
            case Room.RoomType.PASSIVE:
                STATE = CAMERASTATE.FULLROOM;
                break;
            case Room.RoomType.OVERWORLD:
                STATE = CAMERASTATE.OVERWORLD;
                break;
        }
        // Keeps the centre 128 in from each side, 72 above the bottom and 56 below the top, taking
        // scale × 8 as half the room's size. For example, a room at (0,0) scaled 40×20 gives MinX
        // -192, MaxX 192, MinY -88 and MaxY 104.
        MinX = Mathf.RoundToInt(R.transform.position.x + ((-R.transform.localScale.x * 8) + 128f));
        MaxX = Mathf.RoundToInt(R.transform.position.x + ((R.transform.localScale.x * 8) - 128f));
        MinY = Mathf.RoundToInt(R.transform.position.y + ((-R.transform.localScale.y * 8) + 72f));
        MaxY = Mathf.RoundToInt(R.transform.position.y + ((R.transform.localScale.y * 8) - 56f));
        // Jumps to CAM_TAR and then clamps and rounds, so the first frame in the new room is
        // already inside its limits.
        transform.position = GameMaster.GM.PC.CAM_TAR.position;
        BoundAndRound();
    }
}
