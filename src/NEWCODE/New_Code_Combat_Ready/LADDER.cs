/*
 * Lets the player grab a ladder. PLAYER_GRAB parents the player to the ladder and calls Climb with
 * values taken from the ladder type and scale. A LIBRARY_LADDER also travels: a grab sends it
 * toward its parent's second child. It then heads back to its Awake position at a quarter of that
 * speed and idles there. FixedUpdate runs this travel, and RESET starts the return trip.
 */
using UnityEngine;

public class LADDER : MonoBehaviour
{
    //Specific types, grab sounds may vary
    public enum LADDER_TYPE
    {
        NORMAL, MESHWALL, LIBRARY_LADDER
    }
    public LADDER_TYPE TYPE;

    private enum STATE { IDLE, MOVING, WAITING, RETURNING, RETURNING_LOADED }

    private Interactable INT;

    //Lad drives
    private AudioSource SFX;
    private Transform MOVER;
    private Transform TARGET;
    private Vector3 ORIGIN;

    private STATE STATUS;

    void Awake()
    {
        INT = GetComponent<Interactable>();
        // Only LIBRARY_LADDER gets SFX, ORIGIN and TARGET, and only its branch ever enters the
        // moving states.
        if (TYPE == LADDER_TYPE.LIBRARY_LADDER)
        {
            SFX = GetComponent<AudioSource>();
            ORIGIN = transform.position;
            TARGET = transform.parent.GetChild(1).transform;
        }
    }

    //Called by interactable gameobject
    public void PLAYER_GRAB()
    {
        //Move with ladder
        GameMaster.GM.PC.transform.parent = transform;

        switch (TYPE)
        {
            //Normal, short ladder
            default:
                // The third argument is the Y scale times 8, rounded; a Y scale of 3 gives 24.
                GameMaster.GM.PC.Climb(INT, 0, Mathf.RoundToInt(transform.localScale.y * 8));
                break;
            //Meshwall (scalable)
            case LADDER_TYPE.MESHWALL:
                // The second argument is the X width beyond 1, times 8; an X scale of 2.5 gives
                // 12.
                GameMaster.GM.PC.Climb(INT, Mathf.RoundToInt((transform.localScale.x - 1) * 8), Mathf.RoundToInt(transform.localScale.y * 8));
                break;
            case LADDER_TYPE.LIBRARY_LADDER:

                //Return variant
                if (STATUS == STATE.RETURNING)
                {
                    GameMaster.GM.PC.Climb(INT, 0, 32);
                    GameMaster.GM.PC.transform.parent = transform;

                    STATUS = STATE.RETURNING_LOADED;
                    break;
                }
                //Stop sound
                SFX.clip = GameMaster.GM.PullSFX(73);
                SFX.Play();
                //Go
                GameMaster.GM.PC.Climb(INT, 0, 32);
                GameMaster.GM.PC.transform.parent = transform;

                STATUS = STATE.MOVING;

                break;
        }
    }

    private void FixedUpdate()
    {
        switch (STATUS)
        {
            default:
                break;
            case STATE.MOVING:
                // MoveTowards lands exactly on the target, so the equality check ends the trip.
                // The speed scales with TimeMulti, and a TimeMulti of zero holds the ladder still.
                transform.position = Vector3.MoveTowards(transform.position, TARGET.position, 4 * GameMaster.GM.TimeMulti);

                //Start rising, have holders through wait
                if (transform.position == TARGET.position)
                {
                    SFX.clip = GameMaster.GM.PullSFX(74);
                    SFX.Play();

                    STATUS = STATE.RETURNING;
                }
                break;
            case STATE.RETURNING:

                // The home trip moves at a quarter of the outbound speed.
                transform.position = Vector3.MoveTowards(transform.position, ORIGIN, GameMaster.GM.TimeMulti);

                if (transform.position == ORIGIN)
                {
                    SFX.Pause();
                    STATUS = STATE.IDLE;
                }
                break;
            case STATE.RETURNING_LOADED:

                transform.position = Vector3.MoveTowards(transform.position, ORIGIN, GameMaster.GM.TimeMulti);

                if (transform.position == ORIGIN)
                {
                    //Keep mooving
                    SFX.clip = GameMaster.GM.PullSFX(73);
                    SFX.Play();

                    STATUS = STATE.MOVING;
                }
                break;
        }
    }

    public void RESET()
    {
        // Other ladder types have no SFX or ORIGIN, so RESET leaves them alone.
        if (TYPE == LADDER_TYPE.LIBRARY_LADDER)
        {
            //Stop sound
            SFX.clip = GameMaster.GM.PullSFX(74);
            SFX.Play();
            STATUS = STATE.RETURNING;
        }
    }
}
