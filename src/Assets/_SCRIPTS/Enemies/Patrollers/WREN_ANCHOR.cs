/*
 * Moves an enemy anchor in one of two ways, chosen by MODE. In HARDMODE it climbs and drops in
 * local space between MIN_Y and MAX_Y, heading away from the player's height. When it is pinned at
 * a bound with the player within 16 units vertically, it commits to a full run to the other bound.
 * Otherwise it chases a point 110 units right of the player, or right of the JesterBall while the
 * ball flies ahead of the player. SWAP_SIDE and ARRIVED are public entry points that jump it
 * across and resume normal tracking.
 */
using UnityEngine;

public class WREN_ANCHOR : MonoBehaviour
{

    /// <summary>
    /// Cached once in Awake from the player, so the ball must exist by then; it is read only
    /// outside HARDMODE.
    /// </summary>
    JesterBall BALL;
    /// <summary>
    /// Read in Awake as well as every step, so it has to hold its value before the component wakes,
    /// as a serialized setting does.
    /// </summary>
    public Enemy.DIFFICULTY MODE;
    BEHAVIOUR ATTITUDE;

    enum BEHAVIOUR
    {
        NORMAL,
        PANIC_UP,
        PANIC_DOWN,
        TORNADO
    }
    /// <summary>
    /// The horizontal bounds are used only by SWAP_SIDE; the vertical pair bounds HARDMODE
    /// movement. All four are local to the parent.
    /// </summary>
    int MAX_X = (136);
    int MAX_Y = 72;
    int MIN_X = (-136);
    int MIN_Y = -32;

    void Awake()
    {
        BALL = GameMaster.GM.PC.Ball;
        // HARDMODE starts at the left bound, MIN_X, at local height 0.
        if(MODE == Enemy.DIFFICULTY.HARDMODE)
        {
            transform.localPosition = (new Vector3(-136, 0 ,0));
        }

    }

    public void FORCE_SET()
    {
        // Snaps instantly to the same x that the non-hard follow steers toward, keeping y and
        // flattening z to 0.
        transform.position = new Vector3(GameMaster.GM.PC.transform.position.x + 110, transform.position.y, 0);
    }

    public void ARRIVED()
    {
        ATTITUDE = BEHAVIOUR.NORMAL;
    }

    public void SWAP_SIDE()
    {
        // TORNADO has no case in FixedUpdate, so vertical motion halts until ARRIVED sets NORMAL
        // again.
        ATTITUDE = BEHAVIOUR.TORNADO;
        // Mirrors to the opposite bound: a local x of -136 becomes 136, and any x of 0 or more
        // becomes -136.
        if(transform.localPosition.x < 0)
        {
            transform.localPosition = new Vector3(MAX_X, transform.localPosition.y, 0);
        }
        else
        {
            transform.localPosition = new Vector3(MIN_X, transform.localPosition.y, 0);
        }
    }

    void FixedUpdate()
    {
        if(MODE == Enemy.DIFFICULTY.HARDMODE)
        {
            switch(ATTITUDE)
            {
                case BEHAVIOUR.NORMAL:
                    // The player comparison uses world heights while the targets use local bounds.
                    // With the player below, the anchor rises toward MAX_Y, away from them.
                    if(GameMaster.GM.PC.transform.position.y < transform.position.y)
                    {
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, MAX_Y, 0), 2 * GameMaster.GM.TimeMulti);
                        // Pinned at the top with the player within 16 units vertically, it commits
                        // to a full drop. For example, anchor world y 50 and player 38 gives 12,
                        // so PANIC_DOWN starts.
                        if(transform.localPosition.y >= MAX_Y && Mathf.Abs(transform.position.y - GameMaster.GM.PC.transform.position.y) <= 16)
                        {
                            ATTITUDE = BEHAVIOUR.PANIC_DOWN;
                        }
                    }
                    else if(GameMaster.GM.PC.transform.position.y > transform.position.y)
                    {
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, MIN_Y, 0), 2 * GameMaster.GM.TimeMulti);
                        if(transform.localPosition.y <= MIN_Y && Mathf.Abs(transform.position.y - GameMaster.GM.PC.transform.position.y) <= 16)
                        {
                            ATTITUDE = BEHAVIOUR.PANIC_UP;
                        }
                    }
                    else
                    {
                        // Exactly level with the player, it flees toward whichever bound it is not
                        // already on.
                        if(transform.localPosition.y == MIN_Y)
                        {
                            ATTITUDE = BEHAVIOUR.PANIC_UP;
                        }
                        else
                        {
                            ATTITUDE = BEHAVIOUR.PANIC_DOWN;
                        }
                    }
                    break;
                case BEHAVIOUR.PANIC_UP:
                    // Panic runs ignore the player until the bound is reached. MoveTowards lands
                    // exactly on the target, so the equality check ends the run.
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, MAX_Y, 0), 2 * GameMaster.GM.TimeMulti);
                    if(MAX_Y == transform.localPosition.y)
                    {
                        ATTITUDE = BEHAVIOUR.NORMAL;
                    }
                    break;
                case BEHAVIOUR.PANIC_DOWN:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, MIN_Y, 0), 2 * GameMaster.GM.TimeMulti);
                    if(MIN_Y == transform.localPosition.y)
                    {
                        ATTITUDE = BEHAVIOUR.NORMAL;
                    }
                    break;

            }
        }
        else
        {
            // Moves in steps of 5 * TimeMulti horizontally. The ball is the reference only while
            // MOVING and right of the player; otherwise the player is.
            if(BALL.STATUS == JesterBall.STATE.MOVING)
            {
                if(BALL.transform.position.x > GameMaster.GM.PC.transform.position.x)
                {
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(BALL.transform.position.x + 110, transform.position.y, 0), 5 * GameMaster.GM.TimeMulti);
                }
                else
                {
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(GameMaster.GM.PC.transform.position.x + 110, transform.position.y, 0), 5 * GameMaster.GM.TimeMulti);
                }
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(GameMaster.GM.PC.transform.position.x + 110, transform.position.y, 0), 5 * GameMaster.GM.TimeMulti);
            }
        }


    }










}
