/*
 * Runs a timed spike hazard through a fixed lifecycle. Awake snaps it to one of three spots 40
 * units below the active room's centre and disables its collider. FixedUpdate then counts down
 * through four phases and destroys it.
 */
using UnityEngine;

public class LEER_SPIKES : MonoBehaviour
{
    private enum ACTION { SPAWNING, IDLE, PRE_DIE, DYING}
    private ACTION CUR_ACTION;

    /// <summary>
    /// Both the initializer and Awake set 66. CUR_ACTION starts at SPAWNING because it is the
    /// enum's first value.
    /// </summary>
    private int FRAMES = 66;

    private BoxCollider2D COLL;

    private void Awake()
    {
        COLL = GetComponent<BoxCollider2D>();
        COLL.enabled = false;

        //Constraint
        if (transform.position.x == GameMaster.GM.ActiveRoom.transform.position.x)
        {
            transform.position = GameMaster.GM.ActiveRoom.transform.position + new Vector3(0, -40, 0);
        }
        else if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
        {
            transform.position = GameMaster.GM.ActiveRoom.transform.position + new Vector3(64, -40, 0); ;
        }
        else
        {
            transform.position = GameMaster.GM.ActiveRoom.transform.position + new Vector3(-64, -40, 0); ;
        }

        FRAMES = 66;
    }

    void FixedUpdate()
    {
        // Timeline: 66 steps with the collider off, then 60 steps with it on. Next comes the DIE
        // trigger with the collider off again, then 18 + 36 steps before Destroy, 180 steps in
        // all.
        switch (CUR_ACTION)
        {
            default:
                break;
            case ACTION.SPAWNING:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    COLL.enabled = true;
                    FRAMES = 60;
                    CUR_ACTION = ACTION.IDLE;
                }
                break;
            case ACTION.IDLE:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    GetComponent<Animator>().SetTrigger("DIE");
                    COLL.enabled = false;
                    FRAMES = 18;
                    CUR_ACTION = ACTION.PRE_DIE;
                }
                break;
            case ACTION.PRE_DIE:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    FRAMES = 36;
                    CUR_ACTION = ACTION.DYING;
                }
                break;
            case ACTION.DYING:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    Destroy(gameObject);
                }
                break;
        }
    }
}
