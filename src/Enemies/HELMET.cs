/*
 * Runs a small patrolling enemy as a per-tick state machine in FixedUpdate. Awake faces it left
 * and calls MovePrep, which always leaves STATE at WALKING: either with 16 steps when
 * MotherBrain's move and cliff checks pass, or through TurnAround with 8 steps the other way.
 * Walking moves one unit every fourth tick, drops into a falling loop when the ground check fails,
 * and calls MovePrep again once the steps run out. FrameDelay is one counter shared by the walk
 * cadence, the stun countdown and the kick rise, so SLIDE_KICK and STUN set it before switching
 * state. A ball hit damages through Enemy unless ShieldCheck blocks it, and a vault hit always
 * stuns for 18 ticks.
 */
using UnityEngine;

public class HELMET : MonoBehaviour
{
    private int HP;
    private STATUS STATE;
    private Enemy E;
    private Animator ANIM;
    private SpriteRenderer SpriteRen;
    private MotherBrain.DIRECTION DIR;
    private int Turns;
    private int ToMove;
    private int FrameDelay;
    private BoxCollider2D COLL;
    private float Speed;
    private float YSpeed;
    private GroundState GROUND;

    private enum GroundState
    {
        GROUNDED,
        FALLING,
        KICKED
    }

    private enum STATUS
    {
        NULL,
        IDLE,
        CHARGING,
        STUNNED,
        DEAD,
        WALKING,
        ANIMATION,
        KICKED
    }

    private void Awake()
    {
        DIR = MotherBrain.DIRECTION.LEFT;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.flipX = true;
        // GROUND already defaults to GROUNDED, so this only confirms it. An enemy placed off the
        // ground switches to FALLING at the ground check of its first walking step.
        if (MotherBrain.MB.GROUND_CHECK(16, transform))
        {
            GROUND = GroundState.GROUNDED;
        }

        MovePrep();
    }

    public void SLIDE_KICK()
    {
        // Zeroed so the KICKED branch counts 12 ticks from here, raising the enemy one unit per
        // tick (12 units) before it turns DEAD. DEAD has no case in FixedUpdate, so the enemy
        // stops moving there.
        FrameDelay = 0;
        STATE = STATUS.KICKED;
    }

    private void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.STUNNED:
                // STUN set this to 18, so the enemy stays frozen for 18 ticks and then replans,
                // leaving FrameDelay at 0 for the walk cadence.
                FrameDelay--;
                if (FrameDelay <= 0)
                {
                    STATE = STATUS.IDLE;
                    MovePrep();
                }

                break;
            case STATUS.KICKED:
                transform.position += Vector3.up;
                FrameDelay++;
                if (FrameDelay >= 12)
                {
                    STATE = STATUS.DEAD;
                }

                break;
            case STATUS.WALKING:
                switch (GROUND)
                {
                    case GroundState.GROUNDED:
                        if (ToMove > 0)
                        {
                            // Cadence: FrameDelay climbs 0, 1, 2, 3 and the step happens when it
                            // reaches 3, then it resets. That gives one unit of movement per four
                            // ticks, so a 16-step walk takes 64 ticks.
                            if (FrameDelay >= 3)
                            {
                                // Ground is checked before the step, so the unit already due is
                                // still taken this tick and falling starts on the next tick.
                                if (!MotherBrain.MB.GROUND_CHECK(16, transform))
                                {
                                    GROUND = GroundState.FALLING;
                                }

                                FrameDelay = 0;
                                switch (DIR)
                                {
                                    case MotherBrain.DIRECTION.LEFT:
                                        transform.position -= Vector3.right;
                                        break;
                                    case MotherBrain.DIRECTION.RIGHT:
                                        transform.position += Vector3.right;
                                        break;
                                }

                                ToMove--;
                                // After the last step, ground is checked again so a walker that
                                // stepped off an edge falls. STATE stays IDLE only within this
                                // tick, because MovePrep sets WALKING again straight away.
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
                        }

                        break;
                    case GroundState.FALLING:
                        // Falling does not consume ToMove. YSpeed starts at 0 and drops 0.11 per
                        // tick, so after 10 ticks the enemy moves down 1.1 units per tick, capped
                        // at 4.5. Each new position is snapped by PixelLock.
                        transform.position = MotherBrain.MB.PixelLock(transform
                            .position
                        + Vector3.up
                        * YSpeed);
                        YSpeed = Mathf.Clamp(YSpeed - 0.11f, -4.5f, 6f);
                        if (MotherBrain.MB.GROUND_CHECK(16, transform))
                        {
                            // Landing resets YSpeed so the next fall starts from rest, and the
                            // remaining ToMove steps resume.
                            YSpeed = 0f;
                            GROUND = GroundState.GROUNDED;
                        }

                        break;
                }

                break;
        }
    }

    private void MovePrep()
    {
        // Both checks must pass for the current DIR. The cliff check is given the collider width
        // rounded to whole units.
        if (MotherBrain.MB.MoveCheck(transform.position,
            DIR,
            false,
            16))
        {
            if (MotherBrain.MB.CliffCheck(transform.position,
                DIR,
                0,
                Mathf.RoundToInt(COLL.bounds.size.x)))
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

        // A turn walks only 8 steps and does not repeat the move and cliff checks; MovePrep runs
        // again once those steps are used up.
        ToMove = 8;
        STATE = STATUS.WALKING;
    }

    public void BallHit(JesterBall Ball)
    {
        // A shielded hit only fires the STUN animator trigger. Unlike STUN(), it leaves STATE and
        // FrameDelay untouched, so the walk carries on.
        if (!ShieldCheck())
        {
            E.TAKE_DAMAGE();
        }
        else
        {
            ANIM.SetTrigger("STUN");
        }
    }

    private void STUN()
    {
        ANIM.SetTrigger("STUN");
        FrameDelay = 18;
        STATE = STATUS.STUNNED;
    }

    public void VaultHit()
    {
        // Stuns for 18 ticks, then sends the player into its Vault method.
        STUN();
        GameMaster.GM.PC.Vault();
    }

    public bool ShieldCheck()
    {
        // SCYTHE and BLAZING ball modes always get through. Otherwise the helmet blocks only balls
        // travelling DOWN, DOWNLEFT or DOWNRIGHT, and every other direction returns false.
        switch (GameMaster.GM.PC.Ball.CHIME_MODE)
        {
            case JesterBall.MODE.SCYTHE:
                return false;
            case JesterBall.MODE.BLAZING:
                return false;
        }

        switch (GameMaster.GM.PC.Ball.DIR)
        {
            case MotherBrain.DIRECTION.DOWNLEFT:
                return true;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                return true;
            case MotherBrain.DIRECTION.DOWN:
                return true;
        }

        return false;
    }
}
