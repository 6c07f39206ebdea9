/*
 * Moves a fired shot sideways in 8-unit steps and asks MotherBrain before each step whether it may
 * continue. FIRE sets the direction and starts movement. FixedUpdate shifts the position by an
 * amount scaled by TimeMulti and calls MovePrep each time the step budget in ToMove runs out. When
 * MoveCheck refuses a step, Pop starts a countdown, after which the object destroys itself.
 */
using UnityEngine;
public class PLAYER_PROJECTILE : MonoBehaviour
{
    public MotherBrain.DIRECTION DIR;
    private MotherBrain.DIRECTION SEND_DIR;
    private enum STATUS { NULL, MOVING, DEAD, AIMED, BG, POST_BG, POP}
    private STATUS STATE;
    private SpriteRenderer SpriteRen;
    private int Bounces = 0;
    private int LIFETIME = 0;

    /// <summary>
    /// While MOVING this holds the distance left in the current step; while DEAD it holds the ticks
    /// left before destruction.
    /// </summary>
    private int ToMove;

    private void Awake()
    {
        SpriteRen = GetComponent<SpriteRenderer>();
        LIFETIME = 800;
    }

    public void FIRE(MotherBrain.DIRECTION D)
    {
        DIR = D;
        switch (D)
        {
            default:
                break;
            case MotherBrain.DIRECTION.LEFT:
                // Only LEFT flips the sprite, so any other direction keeps the sprite as authored.
                GetComponent<SpriteRenderer>().flipX = true;
                break;
            case MotherBrain.DIRECTION.RIGHT:
                break;
        }
        STATE = STATUS.MOVING;
        MovePrep();
    }

    private void FixedUpdate()
    {
        switch (STATE)
        {
            default:
                break;
            case STATUS.MOVING:
                // At TimeMulti 1 this removes 4 per tick, so an 8-unit step takes two ticks; the
                // budget uses the rounded value, while the position uses the exact one.
                ToMove -= Mathf.RoundToInt(4f * GameMaster.GM.TimeMulti);
                switch (DIR)
                {
                    default:
                        break;
                    case MotherBrain.DIRECTION.LEFT:
                        transform.position -= Vector3.right * (4f * GameMaster.GM.TimeMulti);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        transform.position += Vector3.right * (4f * GameMaster.GM.TimeMulti);
                        break;
                }
                if (ToMove <= 0)
                    MovePrep();
                break;
            case STATUS.DEAD:
                ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);
                if(ToMove <= 0)
                {
                    Destroy(gameObject);
                }
                break;
        }
    }


    private void MovePrep()
    {
        // Player_Proj_Check runs before every MoveCheck, including the first one from FIRE.
        MotherBrain.MB.Player_Proj_Check(this);
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 8))
        {
            ToMove = 8;
        }
        else
        {
            Pop();
        }
    }

   public void Pop()
    {
        STATE = STATUS.DEAD;
        // At TimeMulti 1 the DEAD branch destroys the object 16 ticks later. The collider is
        // turned off first, so the popping shot no longer collides.
        ToMove = 16;
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Animator>().SetTrigger("POP");
    }

    private void HIT_CHECK()
    {

    }
}
