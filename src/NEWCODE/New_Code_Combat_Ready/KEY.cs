/*
 * Animates a collected key swinging back and forth below the player. COLLECT places it 8 units
 * under the player and starts a loop of four states run each fixed step. After the first pass, the
 * key slides in local x from 18 through 0 to -18 at sorting order 15, then from -18 back to 18 at
 * order 13. It speeds up toward x 0 and slows toward each end. RETURN stops the loop and sets
 * order 13, leaving the key where it is.
 */
using UnityEngine;

public class KEY : MonoBehaviour
{
    private enum MOVE_STATE { INACTIVE, COLLECTED_FORE, COLLECTED_BACK, COLLECTED_FOREEND, COLLECTED_BACKEND }
    private MOVE_STATE STATUS;

    /// <summary>
    /// MOTIONS counts one-unit moves in the current state and sets the delay; FD counts steps since
    /// the last move.
    /// </summary>
    private int MOTIONS;
    private int FD;

    //Flip depth when stepping back
    private SpriteRenderer SPRITEREN;

    void Awake()
    {
        SPRITEREN = GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate()
    {
        switch (STATUS)
        {
            default:
                break;
            case MOVE_STATE.COLLECTED_FORE:

                //Frame delay to smoothly move over
                if (FD >= Mathf.Clamp(4 - MOTIONS, 0, 4))
                {
                    FD = 0;
                    MOTIONS++;


                    //Move back out
                    transform.localPosition -= Vector3.right;

                    // The <= check lets a starting x that is not a whole number still end the
                    // pass.
                    if (transform.localPosition.x <= 0)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_FOREEND;
                    }
                }
                FD++;
                break;
            case MOVE_STATE.COLLECTED_FOREEND:
                //Frame delay to smoothly move over
                if (FD >= Mathf.Clamp(-12 + MOTIONS, 0, 4))
                {
                    FD = 0;
                    MOTIONS++;

                    //Flip and move to back state
                    transform.localPosition -= Vector3.right;

                    if (transform.localPosition.x <= -18)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_BACK;
                        // The lower order is used for the whole return pass; order 15 comes back
                        // only when the key reaches 18.
                        SPRITEREN.sortingOrder = 13;
                    }
                }
                FD++;
                break;
            case MOVE_STATE.COLLECTED_BACK:
                //Frame delay to smoothly move over
                if (FD >= Mathf.Clamp(4 - MOTIONS, 0, 4))
                {
                    FD = 0;
                    MOTIONS++;


                    //Move back out
                    transform.localPosition += Vector3.right;

                    if (transform.localPosition.x >= 0)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_BACKEND;
                    }
                }
                FD++;
                break;
            case MOVE_STATE.COLLECTED_BACKEND:
                //Frame delay to smoothly move over
                if (FD >= Mathf.Clamp(-12 + MOTIONS, 0, 4))
                {
                    FD = 0;
                    MOTIONS++;

                    //Flip and move to front state
                    transform.localPosition += Vector3.right;

                    if (transform.localPosition.x >= 18)
                    {
                        MOTIONS = 0;
                        STATUS = MOVE_STATE.COLLECTED_FORE;
                        SPRITEREN.sortingOrder = 15;
                    }
                }
                FD++;
                break;
        }
    }

    public void COLLECT()
    {
        transform.position = GameMaster.GM.PC.transform.position - (Vector3.up * 8);
        MOTIONS = 0;
        STATUS = MOVE_STATE.COLLECTED_FORE;
    }

    public void RETURN()
    {
        STATUS = MOVE_STATE.INACTIVE;
        SPRITEREN.sortingOrder = 13;
    }
}
