/*
 * Ground enemy that paces in 16-unit walks, stepping one unit every fourth physics tick. It turns
 * at walls and ledges, falls under gravity when it steps off support, and rises for 12 ticks after
 * a slide kick. MovePrep runs in Awake and at the end of each walk to choose the next walk or a
 * turn, so WALKING is the resting state. Ball and fire hits go through ShieldCheck: when the
 * facing blocks the incoming direction, the Enemy component is knocked back instead of damaged,
 * unless the player's ball is in SCYTHE or BLAZING mode.
 */
using UnityEngine;

public class TANK_SKELETON : MonoBehaviour
{
    public TANK_SKELETON.STYPE TYPE;

    private TANK_SKELETON.STATUS STATE;
    private Enemy E;
    private Animator ANIM;
    private SpriteRenderer SpriteRen;
    public MotherBrain.DIRECTION DIR;
    /// <summary>
    /// Counts turns in a row and resets to 0 when a full walk starts.
    /// </summary>
    private int Turns;

    /// <summary>
    /// Units left in the current walk; MovePrep sets 16, TurnAround sets 8.
    /// </summary>
    private int ToMove;

    private int FrameDelay;


    private BoxCollider2D COLL;
    private float Speed;

    private float YSpeed;
    private TANK_SKELETON.GroundState GROUND;


    private void Awake()
    {
        // Starts facing LEFT with flipX true, the same pairing TurnAround keeps.
        this.DIR = MotherBrain.DIRECTION.LEFT;
        this.E = base.GetComponent<Enemy>();
        this.ANIM = base.GetComponent<Animator>();
        this.COLL = base.GetComponent<BoxCollider2D>();
        this.SpriteRen = base.GetComponent<SpriteRenderer>();
        this.SpriteRen.flipX = true;
        // MovePrep reads COLL bounds, so it has to run after the component lookups above.
        this.MovePrep();
    }
    /// <summary>
    /// Restarts FrameDelay from 0 so the KICKED count is exact; it overrides whatever state was
    /// active.
    /// </summary>
    public void SLIDE_KICK()
    {
        this.FrameDelay = 0;
        this.STATE = TANK_SKELETON.STATUS.KICKED;
    }
    private void FixedUpdate()
    {
        switch (this.STATE)
        {
            case TANK_SKELETON.STATUS.WALKING:
                switch (this.GROUND)
                {
                    case TANK_SKELETON.GroundState.GROUNDED:
                        // With ToMove at 0 the grounded branch does nothing; MovePrep normally
                        // refills it in the same tick it reaches 0.
                        if (this.ToMove > 0)
                        {
                            // FrameDelay counts 0, 1, 2, 3, so one step happens every fourth tick;
                            // a 16-unit walk takes 64 ticks.
                            if (this.FrameDelay >= 3)
                            {
                                // Missing ground only switches GROUND here; the step below still
                                // happens this tick, and falling begins on the next one.
                                if (!MotherBrain.MB.GROUND_CHECK(16, base.transform))
                                {
                                    this.GROUND = TANK_SKELETON.GroundState.FALLING;
                                }
                                this.FrameDelay = 0;
                                switch (this.DIR)
                                {
                                    case MotherBrain.DIRECTION.LEFT:
                                        base.transform.position -= Vector3.right;
                                        break;
                                    case MotherBrain.DIRECTION.RIGHT:
                                        base.transform.position += Vector3.right;
                                        break;
                                }
                                this.ToMove--;
                                // At the end of a walk, ground is checked again and MovePrep at
                                // once picks a new walk or turn, so IDLE never lasts past this
                                // tick.
                                if (this.ToMove <= 0)
                                {
                                    if (!MotherBrain.MB.GROUND_CHECK(16, base.transform))
                                    {
                                        this.GROUND = TANK_SKELETON.GroundState.FALLING;
                                    }
                                    this.STATE = TANK_SKELETON.STATUS.IDLE;
                                    this.MovePrep();
                                }
                            }
                            else
                            {
                                this.FrameDelay++;
                            }
                        }
                        break;
                    case TANK_SKELETON.GroundState.FALLING:
                        // Applies YSpeed and snaps to pixels; YSpeed starts at 0 and loses 0.11
                        // per tick, so after 10 ticks it is -1.1, reaching the -4.5 floor after
                        // about 41 ticks.
                        base.transform.position = MotherBrain.MB.PixelLock(base.transform.position + Vector3.up * this.YSpeed);
                        this.YSpeed = Mathf.Clamp(this.YSpeed - 0.11f, -4.5f, 6f);
                        // Landing zeroes YSpeed so the next fall starts from rest; ToMove is
                        // untouched, so the walk resumes with whatever distance was left.
                        if (MotherBrain.MB.GROUND_CHECK(16, base.transform))
                        {
                            this.YSpeed = 0f;
                            this.GROUND = TANK_SKELETON.GroundState.GROUNDED;
                        }
                        break;
                }
                break;
            case TANK_SKELETON.STATUS.KICKED:
                // Rises one unit per tick for 12 ticks, then DEAD, which has no case here, so it
                // stays put.
                base.transform.position += Vector3.up;
                this.FrameDelay++;
                if (this.FrameDelay >= 12)
                {
                    this.STATE = TANK_SKELETON.STATUS.DEAD;
                }
                break;
        }
    }
    private void MovePrep()
    {
        // Checks for a wall 16 units ahead first, then for a ledge across the collider width
        // rounded to whole units; either failing leads to a turn.
        if (MotherBrain.MB.MoveCheck(base.transform.position, this.DIR, false, 16))
        {
            if (MotherBrain.MB.CliffCheck(base.transform.position, this.DIR, 0, Mathf.RoundToInt(this.COLL.bounds.size.x)))
            {
                this.Turns = 0;
                this.ToMove = 16;
                this.STATE = TANK_SKELETON.STATUS.WALKING;
                return;
            }
            this.TurnAround();
            return;
        }
        else
        {
            this.TurnAround();
        }
    }
    /// <summary>
    /// Reverses facing and sprite and walks 8 units the new way; walls and ledges are checked only
    /// when that shorter walk ends.
    /// </summary>
    private void TurnAround()
    {
        this.Turns++;
        if (this.DIR == MotherBrain.DIRECTION.LEFT)
        {
            this.DIR = MotherBrain.DIRECTION.RIGHT;
            this.SpriteRen.flipX = false;
        }
        else
        {
            this.DIR = MotherBrain.DIRECTION.LEFT;
            this.SpriteRen.flipX = true;
        }
        this.ToMove = 8;
        this.STATE = TANK_SKELETON.STATUS.WALKING;
    }

    public void BallHit(JesterBall Ball)
    {
        // A blocked hit knocks the enemy back through SLIDE_KB; an unblocked one calls
        // TAKE_DAMAGE.
        if(ShieldCheck(Ball.DIR))
        {
            if (Ball.DIR != MotherBrain.DIRECTION.DOWN)
                this.E.SLIDE_KB();
            return;
        }
        this.E.TAKE_DAMAGE();
    }

    public void FIREHIT(MotherBrain.DIRECTION D)
    {
        if (ShieldCheck(D))
        {
            if (D != MotherBrain.DIRECTION.DOWN)
                this.E.SLIDE_KB();
            return;
        }

        this.E.TAKE_DAMAGE();
    }

    /// <summary>
    /// Vault hits skip ShieldCheck and always deal damage.
    /// </summary>
    public void VaultHit()
    {
        this.E.TAKE_DAMAGE();
    }

    /// <summary>
    /// Returns true when a hit from D is blocked. SCYTHE or BLAZING chime mode always gets through.
    /// </summary>
    public bool ShieldCheck(MotherBrain.DIRECTION D)
    {
        switch (GameMaster.GM.PC.Ball.CHIME_MODE)
        {
            case JesterBall.MODE.SCYTHE:
            case JesterBall.MODE.BLAZING:
                return false;
        }

        // Facing LEFT, hits from LEFT, UPLEFT, DOWNLEFT, DOWN or UP are not blocked and every
        // other direction is, for example RIGHT; facing RIGHT mirrors this. Any other facing
        // returns false.
        switch (DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
                switch (D)
                {
                    case MotherBrain.DIRECTION.LEFT:
                    case MotherBrain.DIRECTION.UPLEFT:
                    case MotherBrain.DIRECTION.DOWNLEFT:
                    case MotherBrain.DIRECTION.DOWN:
                        return false;
                    case MotherBrain.DIRECTION.UP:
                        return false;
                    default:
                        return true;
                }
            case MotherBrain.DIRECTION.RIGHT:
                switch (D)
                {
                    case MotherBrain.DIRECTION.RIGHT:
                    case MotherBrain.DIRECTION.UPRIGHT:
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                    case MotherBrain.DIRECTION.DOWN:
                        return false;
                    case MotherBrain.DIRECTION.UP:
                        return false;
                    default:
                        return true;
                }
        }
        return false;
    }

    private enum GroundState
    {
        GROUNDED,
        FALLING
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


    /// <summary>
    /// Type of the public TYPE field; this class sets and reads nothing through it.
    /// </summary>
    public enum STYPE
    {
        SKELETON,
        LANCER,
        TANK,
        BALLOONER,
        ROCKER,
        KNIGHT,
        TRICYCLE,
        TIKI
    }
}
