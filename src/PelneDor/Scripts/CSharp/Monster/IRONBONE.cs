/*
 * Drives an enemy that walks one unit per step in its facing direction and turns around based on
 * checks from MotherBrain.MB. FixedUpdate runs a small state machine: WALKING moves the enemy
 * along a walk leg, and STUNNED counts down before handing control back to MovePrep. Every leg
 * ends in MovePrep, which starts the next one, so the enemy never stops pacing except while
 * stunned. FrameDelay is used both to pace the steps and to count down the stun.
 */
using UnityEngine;


public class IRONBONE : MonoBehaviour
{
    private enum GroundState
    {
        GROUNDED, FALLING
    }

    private enum STATUS
    {
        NULL, IDLE, CHARGING, STUNNED, DEAD, WALKING, ANIMATION
    }

    private STATUS STATE;
    private Enemy E;
    private Animator ANIM;
    private SpriteRenderer SpriteRen;

    private MotherBrain.DIRECTION DIR;
    private int Turns;
    private int ToMove; //How long it'll move in a direction before it stops and thinks about what to do next
    /// <summary>
    /// Counts up to 3 while walking to pace the steps, and counts down from 18 while stunned.
    /// </summary>
    private int FrameDelay;

    private BoxCollider2D COLL; //Its main collider (for calculations)

    private float Speed;
    private float YSpeed;
    private GroundState GROUND;

    #region MONOBEHAVIOR FUNCTIONS

    private void Awake()
    {
        DIR = MotherBrain.DIRECTION.LEFT;
        E = this.GetComponent<Enemy>();
        ANIM = this.GetComponent<Animator>();
        COLL = this.GetComponent<BoxCollider2D>();
        SpriteRen = this.GetComponent<SpriteRenderer>();
        SpriteRen.flipX = true;

        if (MotherBrain.MB.GROUND_CHECK(16, this.transform))
        {
            GROUND = GroundState.GROUNDED;
        }

        // Starts the first leg right away; otherwise STATE stays NULL and FixedUpdate does
        // nothing.
        MovePrep();
    }

    private void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.STUNNED:
                // The stun lasts 18 physics ticks, and then MovePrep starts a fresh leg, replacing
                // any ToMove left over when the hit landed.
                FrameDelay--;
                if (FrameDelay <= 0)
                {
                    STATE = STATUS.IDLE;
                    MovePrep();
                }
                break;
            case STATUS.WALKING:
                if (ToMove > 0)
                {
                    // FrameDelay goes 0, 1, 2, 3, and the step happens on the tick it reads 3, so
                    // the enemy moves one unit every four ticks and a 16-step leg takes 64 ticks.
                    if (FrameDelay >= 3)
                    {
                        FrameDelay = 0;

                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                this.transform.position -= Vector3.right;
                                break;

                            case MotherBrain.DIRECTION.RIGHT:
                                this.transform.position += Vector3.right;
                                break;
                        }

                        ToMove--;
                        if (ToMove <= 0)
                        {
                            if (!MotherBrain.MB.GROUND_CHECK(16, this.transform))
                            {
                                GROUND = GroundState.FALLING;
                            }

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
    } //End of FixedUpdate

    #endregion

    #region MY FUNCTIONS

    /// <summary>
    /// A 16-step leg starts only if both MoveCheck and CliffCheck pass for DIR, with CliffCheck
    /// given the collider width rounded to whole units. Otherwise the enemy turns: for example, if
    /// it faces LEFT and MoveCheck fails, DIR becomes RIGHT and an 8-step leg begins.
    /// </summary>
    private void MovePrep()
    {
        if (MotherBrain.MB.MoveCheck(this.transform.position, DIR, false, 16))
        {
            if (MotherBrain.MB.CliffCheck(this.transform.position, DIR, 0, Mathf.RoundToInt(COLL.bounds.size.x)))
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

    private void STUN()
    {
        ANIM.SetTrigger("STUN");
        // Cuts off any walk in progress, and a hit during a stun restarts the count at 18.
        FrameDelay = 18;
        STATE = STATUS.STUNNED;
    }

    private void TurnAround()
    {
        if (DIR == MotherBrain.DIRECTION.LEFT)
        {
            DIR = MotherBrain.DIRECTION.RIGHT;
            SpriteRen.flipX = false;
        }
        else
        {
            DIR = MotherBrain.DIRECTION.LEFT;
            SpriteRen.flipX = true;
        }
        // This reverse leg is taken without running MoveCheck or CliffCheck on the new side; they
        // run again when it ends.
        ToMove = 8;
        STATE = STATUS.WALKING;
    }

    public void BallHit(JesterBall Ball)
    {
        STUN();
    }

    /// <summary>
    /// Stuns the enemy just as a ball hit does, then calls Vault on GameMaster.GM.PC.
    /// </summary>
    public void VaultHit()
    {
        STUN();
        GameMaster.GM.PC.Vault();
    }

    #endregion

} //End of IRONBONE Class
