/*
 * Enemy that rides back and forth in 16-unit runs at 2 units per physics tick. Where a wall or
 * ledge blocks the way, it reverses into an 8-unit run instead. A slide kick makes it rise for 12
 * ticks and then stop. Ball hits damage it through the Enemy component, while vault hits cost the
 * player one point of damage instead.
 */
using UnityEngine;

public class TRICYCLE : MonoBehaviour
{
    private TRICYCLE.STATUS STATE;
    private Enemy E;
    private Animator ANIM;
    private SpriteRenderer SpriteRen;
    private MotherBrain.DIRECTION DIR;
    private int ToMove;
    private int FrameDelay;

    private BoxCollider2D COLL;
    private float Speed;

    private float YSpeed;
    private TRICYCLE.GroundState GROUND;

    private void Awake()
    {
        this.DIR = MotherBrain.DIRECTION.LEFT;
        this.E = base.GetComponent<Enemy>();
        this.ANIM = base.GetComponent<Animator>();
        this.COLL = base.GetComponent<BoxCollider2D>();
        this.SpriteRen = base.GetComponent<SpriteRenderer>();
        this.SpriteRen.flipX = true;
        // MovePrep reads COLL bounds, so it has to follow the component lookups.
        this.MovePrep();
    }

    public void SLIDE_KICK()
    {
        this.FrameDelay = 0;
        this.STATE = TRICYCLE.STATUS.KICKED;
    }

    private void FixedUpdate()
    {
        switch (this.STATE)
        {
            case TRICYCLE.STATUS.WALKING:
                switch (this.DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        base.transform.position -= Vector3.right * 2;
                        break;

                    case MotherBrain.DIRECTION.RIGHT:
                        base.transform.position += Vector3.right * 2;
                        break;
                }
                // ToMove drops 2 per tick, so a 16-unit run takes 8 ticks and an 8-unit run 4; at
                // 0 MovePrep picks the next run at once, so IDLE never lasts past this tick.
                this.ToMove -= 2;
                if (this.ToMove <= 0)
                {
                    this.STATE = TRICYCLE.STATUS.IDLE;
                    this.MovePrep();
                }
                break;
            case TRICYCLE.STATUS.KICKED:
                // Rises one unit per tick for 12 ticks, then DEAD, which has no case here, so it
                // stays put.
                base.transform.position += Vector3.up;
                this.FrameDelay++;
                if (this.FrameDelay >= 12)
                {
                    this.STATE = TRICYCLE.STATUS.DEAD;
                }
                break;
        }
    }

    private void MovePrep()
    {
        // Checks for a wall 16 units ahead, then for a ledge across the collider width; either
        // failing reverses it.
        if (MotherBrain.MB.MoveCheck(base.transform.position, this.DIR, false, 16))
        {
            if (MotherBrain.MB.CliffCheck(base.transform.position, this.DIR, 0, Mathf.RoundToInt(this.COLL.bounds.size.x)))
            {
                this.ToMove = 16;
                this.STATE = TRICYCLE.STATUS.WALKING;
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
    /// Reverses without re-checking the new direction; that check happens when the 8-unit run ends.
    /// </summary>
    private void TurnAround()
    {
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
        this.STATE = TRICYCLE.STATUS.WALKING;
    }

    public void BallHit(JesterBall Ball)
    {
        this.E.TAKE_DAMAGE();
    }

    /// <summary>
    /// Touching it in a vault hurts the player for 1, with this object's position as the damage
    /// source.
    /// </summary>
    public void VaultHit()
    {
        GameMaster.GM.PC.TakeDMG(1, base.transform.position);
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
}
