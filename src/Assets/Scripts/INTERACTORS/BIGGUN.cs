/*
 * Controls a ground enemy that walks back and forth in steps of one unit and turns around when a
 * wall or ledge lies ahead. FixedUpdate moves it one unit every fourth tick until its step budget
 * is used up, and MovePrep then chooses the next walk or a turn. Any hit from the player's ball,
 * vault or scythe drop stuns it for 18 ticks, after which it goes back to walking.
 */
using UnityEngine;

public class BIGGUN : MonoBehaviour
{
    enum STATUS
    {
        NULL,
        IDLE,
        CHARGING,
        STUNNED,
        DEAD,
        WALKING,
        ANIMATION
    }
    STATUS STATE;
    Enemy E;
    Animator ANIM;
    SpriteRenderer SpriteRen;
    MotherBrain.DIRECTION DIR = MotherBrain.DIRECTION.LEFT;
    int Turns;
    int ToMove;

    /// <summary>
    /// This counter paces the walk and also times the stun, so each state sets or drains it before
    /// the other state reads it.
    /// </summary>
    int FrameDelay;
    BoxCollider2D COLL;

    float Speed;
    float YSpeed;

    enum GroundState
    {
        GROUNDED,
        FALLING
    }
    GroundState GROUND;

    void Awake()
    {
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.flipX = true;
        // The enemy is only placed in the GROUNDED state when ground is found within 32 units
        // below it.
        if (MotherBrain.MB.GROUND_CHECK(32, transform))
        {
            GROUND = GroundState.GROUNDED;
        }
        MovePrep();
    }

    private void FixedUpdate()
    {
        switch(STATE)
        {
            case STATUS.STUNNED:
                FrameDelay--;
                if(FrameDelay <= 0)
                {
                    STATE = STATUS.IDLE;
                    MovePrep();
                }
                break;
            case STATUS.WALKING:
                if(ToMove > 0)
                {
                    // The counter goes from 0 up to 3 over three ticks and the move happens on the
                    // fourth, so a 16-step walk lasts 64 ticks.
                    if(FrameDelay >= 3)
                    {
                        FrameDelay = 0;
                        switch(DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                transform.position -= Vector3.right;
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                transform.position += Vector3.right;
                                break;
                        }
                        ToMove--;
                        if (ToMove <= 0)
                        {
                            if (!MotherBrain.MB.GROUND_CHECK(32, transform))
                            {
                                GROUND = GroundState.FALLING;
                            }
                            // Setting IDLE does not last: MovePrep always ends with STATE set to
                            // WALKING, either here or in TurnAround.
                            STATE = STATUS.IDLE;
                            MovePrep();
                        }
                    }
                    else
                    {
                        FrameDelay++;
                    }
                }
                break;
        }
    }
    void MovePrep()
    {
        // Walks 16 units only if nothing blocks the way within 24 units and there is no drop-off
        // within 16; if either check fails, it turns around.
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 24))
        {
            if(MotherBrain.MB.CliffCheck(transform.position, DIR, 16, Mathf.RoundToInt(COLL.bounds.size.x)))
            {
                Turns = 0;
                ToMove = 16;
                STATE = STATUS.WALKING;
            }
            else
            {
                TurnAround();
            }
        }
        else
        {
            TurnAround();
        }
        
    }

    void STUN()
    {
        ANIM.SetTrigger("STUN");
        // The stun lasts 18 FixedUpdate ticks. Any steps left in ToMove are replaced by MovePrep
        // when the stun ends.
        FrameDelay = 18;
        STATE = STATUS.STUNNED;
    }

    void TurnAround()
    {
        if(DIR == MotherBrain.DIRECTION.LEFT)
        {
            DIR = MotherBrain.DIRECTION.RIGHT;
            SpriteRen.flipX = false;
        }
        else
        {
            DIR = MotherBrain.DIRECTION.LEFT;
            SpriteRen.flipX = true;
        }
        // After a turn it walks 8 units without checking for walls or ledges; the checks run again
        // when those steps are used up.
        ToMove = 8;
        STATE = STATUS.WALKING;
    }

    //BELLE INTERACTIONS
    public void BallHit(JesterBall Ball)
    {
        STUN();
    }
    public void VaultHit()
    {
        STUN();
        // Besides stunning the enemy, a vault hit calls Vault on the player.
        GameMaster.GM.PC.Vault();
    }
    public void SCYTHE_DROP_HIT()
    {
        STUN();
    }
}
