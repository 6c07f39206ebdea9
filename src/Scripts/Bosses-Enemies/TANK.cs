/*
 * Drives a ground enemy that paces back and forth one pixel every fourth physics tick, turns at
 * walls and ledges, falls under its own gravity when it walks off ground, and guards its front
 * with a shield. FixedUpdate runs a small state machine: STUNNED and KICKED are timed by
 * FrameDelay, and only WALKING moves the body. MovePrep decides each new walk leg. Ball, fire and
 * vault hits go through ShieldCheck to either knockback or damage on the shared Enemy component.
 * FrameDelay serves as the walk pace counter, the stun countdown and the kick counter, so each
 * state change resets it.
 */
using UnityEngine;

public class TANK : MonoBehaviour
{
    #region VARIABLES
    /// <summary>
    /// Starts at NULL, but Awake's MovePrep leaves it WALKING, since both branches of MovePrep end
    /// there.
    /// </summary>
    private STATUS STATE;
    private Enemy E;
    private Animator ANIM;
    private SpriteRenderer SpriteRen;
    private enum GroundState { GROUNDED, FALLING }
    private enum STATUS { NULL, IDLE, CHARGING, STUNNED, DEAD, WALKING, ANIMATION, KICKED }

    public MotherBrain.DIRECTION DIR;
    private int Turns;
    /// <summary>
    /// Pixels left in the current walk leg: 16 for a clear leg and 8 after a turn.
    /// </summary>
    private int ToMove ;
    private int FrameDelay;
    private BoxCollider2D COLL;

    private float Speed;
    private float YSpeed;
    private GroundState GROUND;
    #endregion

    #region SETUP

    void Awake()
    {
        DIR = MotherBrain.DIRECTION.LEFT;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        // The sprite faces left to match the starting DIR, and TurnAround keeps flipX in step with
        // DIR.
        SpriteRen.flipX = true;
        MovePrep();
    }
    #endregion

    public void SLIDE_KICK()
    {
        // Zeroed so that the KICKED branch counts exactly 12 rising ticks before the enemy becomes
        // DEAD.
        FrameDelay = 0;
        STATE = STATUS.KICKED;
    }


    #region MOVEMENT
    void FixedUpdate()
    {


        if (STATE == STATUS.STUNNED)
        {
            FrameDelay--;

            if (FrameDelay <= 0)
            {
                STATE = STATUS.IDLE;
                MovePrep();
            }

            return;
        }

        if (STATE == STATUS.KICKED)
        {
            // Moves up one unit per tick while kicked. After 12 ticks the state becomes DEAD, and
            // the WALKING guard below then freezes the enemy in place.
            transform.position += Vector3.up;
            FrameDelay++;

            if (FrameDelay == 12)
            {
                STATE = STATUS.DEAD;
            }

            return;
        }

        if (STATE != STATUS.WALKING)
        {
            return;
        }

        switch (GROUND)
        {
            case GroundState.GROUNDED:
                if (ToMove <= 0)
                {
                    return;
                }

                // FrameDelay climbs 0, 1, 2, 3, and the step fires on the tick it is already 3. So
                // one pixel is taken every fourth tick, and a 16-pixel leg takes 64 ticks.
                if (FrameDelay >= 3)
                {
                    // Ground is tested before the step, so the pixel is still taken this tick even
                    // if the enemy is now over a gap.
                    if (!MotherBrain.MB.GROUND_CHECK(16, transform))
                    {
                        GROUND = GroundState.FALLING;
                    }

                    FrameDelay = 0;

                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            transform.position += Vector3.left;
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            transform.position += Vector3.right;
                            break;
                    }

                    ToMove--;

                    // At the end of a leg the ground is checked again, and MovePrep picks the next
                    // leg: either another 16 pixels or a turn.
                    if (ToMove <= 0)
                    {
                        if (!MotherBrain.MB.GROUND_CHECK(16, transform))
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
                break;


            case GroundState.FALLING:

                // YSpeed is zero on the first falling tick, so the body only starts dropping once
                // gravity has pulled it below zero. Each step is snapped to the pixel grid.
                transform.position = MotherBrain.MB.PixelLock(transform.position + (Vector3.up * YSpeed));

                // Gravity is 0.11 per tick, capped at 4.5 downward. For example, starting from 0
                // it takes about 41 ticks to reach full falling speed.
                YSpeed = Mathf.Clamp(YSpeed - 0.11f, -4.5f, 6f);

                if (MotherBrain.MB.GROUND_CHECK(16, transform))
                {
                    YSpeed = 0f;
                    GROUND = GroundState.GROUNDED;
                }
                break;
        }


    }

    private void MovePrep()
    {
        // A full leg needs 16 units of free space ahead and ground under the whole collider width
        // ahead. Failing either check turns the enemy instead.
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
        {
            if(MotherBrain.MB.CliffCheck(transform.position, DIR, 0, Mathf.RoundToInt(COLL.bounds.size.x)))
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

    /// <summary>
    /// The leg after a turn is only 8 pixels and is not checked for walls or cliffs. The MovePrep
    /// at the end of that leg does those checks.
    /// </summary>
    private void TurnAround()
    {
        Turns++;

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

        ToMove = 8;

        STATE = STATUS.WALKING;
    }
    #endregion

    #region COMBAT UTILS
    /// <summary>
    /// A shielded ball travelling DOWN causes no reaction at all. Any other shielded hit knocks the
    /// enemy back, and an unshielded hit damages it.
    /// </summary>
    public void BallHit(JesterBall Ball)
    {
        if (ShieldCheck(Ball.DIR))
        {
            if (Ball.DIR != MotherBrain.DIRECTION.DOWN)
            {
                E.SLIDE_KB();
            }
        }
        else
        {
            E.TAKE_DAMAGE();
        }
    }
    public void FIREHIT(MotherBrain.DIRECTION D)
    {
        if (ShieldCheck(D))
        {
            E.SLIDE_KB();
        }
        else
        {
            E.TAKE_DAMAGE();
        }
    }

    /// <summary>
    /// Stuns for 18 ticks and bounces the player. When the stun runs out, FixedUpdate restarts
    /// walking through MovePrep.
    /// </summary>
    public void VaultHit()
    {
        STUN();
        GameMaster.GM.PC.Vault();
    }
    private void STUN()
    {
        ANIM.SetTrigger("STUN");
        FrameDelay = 18;
        STATE = STATUS.STUNNED;
    }

    /// <summary>
    /// Returns true when the hit should be blocked. SCYTHE and BLAZING ball modes always get
    /// through. Otherwise, with DIR LEFT, a D of LEFT, UPLEFT or UP gets through and every other
    /// direction, including DOWNLEFT, is blocked; RIGHT mirrors this. For example, DIR LEFT with D
    /// RIGHT falls to the default and is blocked. Any DIR other than LEFT or RIGHT reaches the
    /// final return and is never blocked.
    /// </summary>
    public bool ShieldCheck(MotherBrain.DIRECTION D)
    {
        // Reads the player's ball mode even when the hit came from fire.
        JesterBall.MODE BallMode = GameMaster.GM.PC.Ball.CHIME_MODE;

        switch (BallMode)
        {
            case JesterBall.MODE.SCYTHE:
                return false;
            case JesterBall.MODE.BLAZING:
                return false;
            default:
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:

                        switch (D)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                return false;
                            case MotherBrain.DIRECTION.UPLEFT:
                                return false;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                return true;
                            case MotherBrain.DIRECTION.UP:
                                return false;
                            default:
                                return true;
                        }
                    case MotherBrain.DIRECTION.RIGHT:

                        switch (D)
                        {
                            case MotherBrain.DIRECTION.RIGHT:
                                return false;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                return false;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                return true;
                            case MotherBrain.DIRECTION.UP:
                                return false;
                            default:
                                return true;
                        }


                }

                return false;
        }


    }
    #endregion

}
