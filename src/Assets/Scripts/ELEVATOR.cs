/*
 * Moves an elevator between BOT and TOP marks in a FixedUpdate state machine, using MID to decide
 * direction. When idle it sets off toward whichever side of MID the player is on; BEGIN sends it
 * to the opposite end on request, and CHASING follows the player's side. Each move ends on exact
 * arrival at an end mark, returning to IDLE and calling ARRIVE.
 */
using UnityEngine;

public class ELEVATOR : MonoBehaviour
{    
    public ELEVATOR PARTNER;

    private Vector3 START;

    public enum STATUS
    {
        IDLE,
        MOVING_DOWN,
        MOVING_UP,
        CHASING
    }

    public STATUS STATE;

    public Transform TOP;
    public Transform BOT;
    public Transform MID;

    private void FixedUpdate()
    {
        // Each moving state steps 4 × TimeMulti units per tick, e.g. 2 units when TimeMulti is
        // 0.5, until the position equals the end mark exactly.
        switch (STATE)
        {
            case STATUS.IDLE:
                //START MOVING
                if(GameMaster.GM.PC.transform.position.y < MID.position.y && transform.position.y > MID.position.y)
                {
                    STATE = STATUS.MOVING_DOWN;
                }
                else if(transform.position.y < MID.position.y && GameMaster.GM.PC.transform.position.y > MID.position.y)
                {
                    STATE = STATUS.MOVING_UP;
                }

                break;

            // CHASING re-picks its target every tick, so it reverses mid-trip if the player
            // crosses MID, and a player exactly on MID sends it down.
            case STATUS.CHASING:

                //MOVE WITH PLAYER
                if(GameMaster.GM.PC.transform.position.y > MID.position.y)
                {
                    transform.position = Vector3.MoveTowards(transform.position, TOP.transform.position, 4 * GameMaster.GM.TimeMulti);
                    if (transform.position == TOP.transform.position)
                    {
                        STATE = STATUS.IDLE;
                        ARRIVE();
                    }
                }
                else
                {
                    transform.position = Vector3.MoveTowards(transform.position, BOT.transform.position, 4 * GameMaster.GM.TimeMulti);
                    if (transform.position == BOT.transform.position)
                    {
                        STATE = STATUS.IDLE;
                        ARRIVE();
                    }
                }

                break;

            case STATUS.MOVING_DOWN:
                transform.position = Vector3.MoveTowards(transform.position, BOT.transform.position, 4 * GameMaster.GM.TimeMulti);
                if (transform.position == BOT.transform.position)
                {
                    STATE = STATUS.IDLE;
                    ARRIVE();
                }
                break;

            case STATUS.MOVING_UP:
                transform.position = Vector3.MoveTowards(transform.position, TOP.transform.position, 4 * GameMaster.GM.TimeMulti);
                if (transform.position == TOP.transform.position)
                {
                    STATE = STATUS.IDLE;
                    ARRIVE();
                }
                break;
        }
    }

    public void BEGIN()
    {
        // Ignored unless idle; at exactly MID height the elevator goes up.
        if(STATE == STATUS.IDLE)
        {
            if (transform.position.y > MID.position.y)
            {
                STATE = STATUS.MOVING_DOWN;
            }
            else
            {
                STATE = STATUS.MOVING_UP;
            }
        }
    }

    /// <summary>
    /// Called on every arrival; its body is empty.
    /// </summary>
    private void ARRIVE()
    {

    }
}
