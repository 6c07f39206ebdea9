/*
 * Wraps the player, and the ball, across screen edges by copying one coordinate from the PARTNER
 * transform. TOUCH checks the player's FACING against the zone's side: the three WORLD_ sides also
 * report a cardinal direction to a WARP_KING on the parent, building its code, while plain LEFT
 * and RIGHT only move the player. Afterwards an idle or armed ball is snapped onto the player so
 * it travels with them. BALL_TOUCH moves a ball through LEFT and RIGHT zones only, judged by the
 * ball's own direction.
 */
using UnityEngine;

public class WARP_ZONE : MonoBehaviour
{
    //--vars
    public SIDE WARP_SIDE;
    /// <summary>
    /// Only the partner's x (side zones) or y (top zone) is used; the other axis keeps the mover's
    /// own value.
    /// </summary>
    public Transform PARTNER;
    //--funcs
    public void TOUCH()
    {
        switch(WARP_SIDE)
        {
            // Any of the three upward facings counts, and all of them report plain UP to the code.
            case SIDE.WORLD_TOP:    switch (GameMaster.GM.PC.FACING)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                            // The WORLD_ sides need a WARP_KING on the parent
                                            // object; it is looked up again on every touch.
                                            transform.parent.GetComponent<WARP_KING>().APPLY_CODE(MotherBrain.DIRECTION.UP);
                                            // Only y changes and z is forced to 0; e.g. a player
                                            // at (10, 5, 3) touching a zone whose partner is at y
                                            // -40 lands at (10, -40, 0).
                                            GameMaster.GM.PC.transform.position = new Vector3(GameMaster.GM.PC.transform.position.x, PARTNER.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.UPRIGHT:
                                            transform.parent.GetComponent<WARP_KING>().APPLY_CODE(MotherBrain.DIRECTION.UP);
                                            GameMaster.GM.PC.transform.position = new Vector3(GameMaster.GM.PC.transform.position.x, PARTNER.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.UPLEFT:
                                            transform.parent.GetComponent<WARP_KING>().APPLY_CODE(MotherBrain.DIRECTION.UP);
                                            GameMaster.GM.PC.transform.position = new Vector3(GameMaster.GM.PC.transform.position.x, PARTNER.transform.position.y, 0);
                                            break;
                                    }
                                    break;
            // Diagonal facings toward the left also warp and report LEFT, so the code only ever
            // receives cardinal directions.
            case SIDE.WORLD_LEFT:   switch (GameMaster.GM.PC.FACING)
                                    {
                                        case MotherBrain.DIRECTION.LEFT:
                                            transform.parent.GetComponent<WARP_KING>().APPLY_CODE(MotherBrain.DIRECTION.LEFT);
                                            // Only x changes; y is kept and z is set to 0.
                                            GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.UPLEFT:
                                            transform.parent.GetComponent<WARP_KING>().APPLY_CODE(MotherBrain.DIRECTION.LEFT);
                                            GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.DOWNLEFT:
                                            transform.parent.GetComponent<WARP_KING>().APPLY_CODE(MotherBrain.DIRECTION.LEFT);
                                            GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y, 0);
                                            break;
                                    }
                                    break;
            // Same pattern as WORLD_LEFT, mirrored: right-pointing diagonals warp and report
            // RIGHT.
            case SIDE.WORLD_RIGHT:  switch (GameMaster.GM.PC.FACING)
                                    {
                                        case MotherBrain.DIRECTION.RIGHT:
                                            transform.parent.GetComponent<WARP_KING>().APPLY_CODE(MotherBrain.DIRECTION.RIGHT);
                                            GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.DOWNRIGHT:
                                            transform.parent.GetComponent<WARP_KING>().APPLY_CODE(MotherBrain.DIRECTION.RIGHT);
                                            GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.UPRIGHT:
                                            transform.parent.GetComponent<WARP_KING>().APPLY_CODE(MotherBrain.DIRECTION.RIGHT);
                                            GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y, 0);
                                            break;
                                    }
                                    break;
            // Plain side zones need the exact facing; a diagonal does not warp here and nothing is
            // sent to a WARP_KING.
            case SIDE.LEFT: if(GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                            { 
                                GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y, 0);
                            }
                            break;
            case SIDE.RIGHT:if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                            {
                                GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y, 0);
                            }
                            break;
        }
        // Runs whether or not a warp happened; only an IDLE or ARMED ball is moved onto the
        // player, and any other state keeps its own position.
        switch (GameMaster.GM.PC.Ball.STATUS)
        {
            case JesterBall.STATE.IDLE: GameMaster.GM.PC.Ball.transform.position = GameMaster.GM.PC.transform.position;
                                        break;
            case JesterBall.STATE.ARMED: GameMaster.GM.PC.Ball.transform.position = GameMaster.GM.PC.transform.position;
                                        break;
        }
    }
    /// <summary>
    /// Moves the ball by its own DIR, not the player's facing; diagonals toward the zone's side
    /// count, and WORLD_ zones leave the ball alone and feed no code.
    /// </summary>
    public void BALL_TOUCH(JesterBall JB)
    {
        switch (WARP_SIDE)
        {
            case SIDE.LEFT:
                                    switch (JB.DIR)
                                    {
                                        case MotherBrain.DIRECTION.LEFT:
                                            // Only x changes; e.g. a ball at (300, 20, 1) with the
                                            // partner at x 0 ends at (0, 20, 0).
                                            JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.UPLEFT:
                                            JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.DOWNLEFT:
                                            JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y, 0);
                                            break;
                                    }
                                    break;
            case SIDE.RIGHT:
                                    switch (JB.DIR)
                                    {
                                        case MotherBrain.DIRECTION.RIGHT:
                                            JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.DOWNRIGHT:
                                            JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y, 0);
                                            break;
                                        case MotherBrain.DIRECTION.UPRIGHT:
                                            JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y, 0);
                                            break;
                                    }
                                    break;
        }
    }
    /// <summary>
    /// LEFT and RIGHT warp both the player and the ball; the WORLD_ sides warp only the player and
    /// feed the WARP_KING code.
    /// </summary>
    public enum SIDE { LEFT, RIGHT, WORLD_RIGHT, WORLD_TOP, WORLD_LEFT }

}
