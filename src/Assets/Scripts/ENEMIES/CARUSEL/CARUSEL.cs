/*
 * Drives a ground enemy that paces toward the player, charges after a wind-up and is stunned by
 * unshielded hits. FixedUpdate steps a STATUS machine once per physics tick. MovePrep picks the
 * next leg of movement and hands off to TurnAround when MotherBrain's MoveCheck or CliffCheck
 * fails, while CHARGE, Stun and Recover switch into the timed states. Every state shares
 * FrameDelay as a tick counter and ToMove as the units left to travel. BallHit and FIREHIT go
 * through ShieldCheck before stunning.
 */
using UnityEngine;

public class CARUSEL : MonoBehaviour
{
    private enum STATUS
    {
        NULL,
        IDLE,
        CHARGING,
        STUNNED,
        DEAD,
        WALKING,
        ANIMATION,
        PRECHARGE
    }

    private enum GroundState
    {
        GROUNDED,
        FALLING
    }
    STATUS STATE;
    Enemy E;
    Animator ANIM;
    SpriteRenderer SpriteRen;
    MotherBrain.DIRECTION DIR;
    int Turns, ToMove, FrameDelay;
    BoxCollider2D COLL;
    float Speed, YSpeed;
    GroundState GROUND;
    public bool BOSS;
    /// <summary>
    /// A BOSS instance leaves STATE at NULL, which FixedUpdate has no case for, and keeps its
    /// collider off, so it does nothing until AGRO. Any other instance starts pacing at once
    /// through MovePrep.
    /// </summary>
    private void Awake()
    {
        DIR = MotherBrain.DIRECTION.LEFT;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.flipX = true;
        if (BOSS)
        {
            ANIM.SetTrigger("STUN");
            COLL.enabled = false;
            return;
        }
        MovePrep();
    }
    /// <summary>
    /// For a BOSS still facing LEFT from Awake, the charge after the wind-up runs left, because
    /// MovePrep does not re-aim while CHARGING.
    /// </summary>
    public void AGRO()
    {
        CHARGE();
    }
    private void FixedUpdate()
    {
        switch (STATE)
        {
            // A charge covers 2 units per tick, so a 16-unit leg takes 8 ticks. At the end,
            // MovePrep either adds another 16 units or, if the way is blocked or there is a ledge,
            // TurnAround ends the charge.
            case STATUS.CHARGING:
                if (ToMove > 0)
                {
                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            transform.position -= Vector3.right * 2;
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            transform.position += Vector3.right * 2;
                            break;
                    }
                    ToMove-=2;
                    if(ToMove <= 0)
                    {
                        MovePrep();
                        return;
                    }
                }
                break;
            // Recover runs 120 ticks after Stun and goes straight into another wind-up.
            case STATUS.STUNNED:
                if(FrameDelay<=0)
                {
                    Recover();
                    return;
                }
                FrameDelay--;
                break;
            case STATUS.ANIMATION:
                if(FrameDelay<=0)
                {
                    STATE = STATUS.IDLE;
                    COLL.enabled = true;
                    MovePrep();
                    return;
                }
                FrameDelay--;
                break;
            // The collider comes back on only here. Any ToMove left over from before a stun is
            // used up in the current direction before MovePrep is asked again.
            case STATUS.PRECHARGE:
                if (FrameDelay <= 0)
                {
                    COLL.enabled = true;
                    STATE = STATUS.CHARGING;
                    if (ToMove <= 0)
                        MovePrep();
                    return;
                }
                FrameDelay--;
                break;
            case STATUS.WALKING:
                if (ToMove > 0)
                {
                    // FrameDelay flips between 0 and 1, so walking moves one unit every second
                    // tick, and 16 units take 32 ticks. A larger FrameDelay left by another state
                    // just makes the first tick move.
                    if (FrameDelay >= 1)
                    {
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
                        if (ToMove <= 0)
                        {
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
    /// <summary>
    /// Outside a charge, this first turns to face the player. A 16-unit leg in DIR needs MoveCheck
    /// over 16 units and CliffCheck with 8 and the rounded collider width to pass. If either fails,
    /// TurnAround walks 8 units the other way.
    /// </summary>
    void MovePrep()
    {
        if(STATE != STATUS.CHARGING)
        {
            switch (DIR)
            {
                case MotherBrain.DIRECTION.LEFT:
                    if (GameMaster.GM.PC.transform.position.x > transform.position.x)
                    {
                        DIR = MotherBrain.DIRECTION.RIGHT;
                        SpriteRen.flipX = false;
                        ToMove = 8;
                    }
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    if (GameMaster.GM.PC.transform.position.x < transform.position.x)
                    {
                        DIR = MotherBrain.DIRECTION.LEFT;
                        SpriteRen.flipX = true;
                        ToMove = 8;
                    }
                    break;
            }
        }
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
        {
            if (MotherBrain.MB.CliffCheck(transform.position, DIR, 8, Mathf.RoundToInt(COLL.bounds.size.x)))
            {
                ToMove = 16;
                if (STATE != STATUS.CHARGING)
                {
                    STATE = STATUS.WALKING;
                    return;
                }                    
            }
            else
            {
                TurnAround();
                return;
            }           
        }
        else
        {
            TurnAround();
        }
    }
    /// <summary>
    /// Every turn ends in an 8-unit walk, so this is where a charge ends and where the CHARGING
    /// animation flag is cleared.
    /// </summary>
    void TurnAround()
    {
        if(STATE == STATUS.CHARGING)
        {
            print("CHAREGE OVER");
            ANIM.SetBool("CHARGING", false);
        }
            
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
        ToMove = 8;
        STATE = STATUS.WALKING;
    }
    /// <summary>
    /// Flattens the hitbox to 48 by 24 and shifts it 24 down. Another unshielded hit while stunned
    /// starts the 120 ticks over.
    /// </summary>
    public void Stun()
    {
        STATE = STATUS.STUNNED;
        FrameDelay = 120;
        ANIM.SetTrigger("STUN");
        COLL.offset = Vector2.up * -24;
        COLL.size = new Vector2(48, 24);
    }
    /// <summary>
    /// Restores the 32 by 48 hitbox but leaves it disabled through the wind-up. CHARGE then sets
    /// FrameDelay to the same 48 again.
    /// </summary>
    public void Recover()
    {
        print("RECOVER");
        FrameDelay = 48;
        COLL.enabled = false;
        COLL.offset = Vector2.zero;
        COLL.size = new Vector2(32, 48);
        CHARGE();
    }
    public void BallHit(JesterBall Ball)
    {
        if (ShieldCheck(Ball.DIR))
            return;
        Stun();
    }
    public void FIREHIT(MotherBrain.DIRECTION D)
    {
        if (ShieldCheck(D))
            return;
        Stun();
    }
    /// <summary>
    /// The player bounces off in every state, but damage lands only while stunned.
    /// </summary>
    public void VaultHit()
    {
        if (STATE == STATUS.STUNNED)
            E.TAKE_DAMAGE();
        GameMaster.GM.PC.Vault();
    }
    void CHARGE()
    {
        print("CHARGE");
        FrameDelay = 48;
        STATE = STATUS.PRECHARGE;
        ANIM.SetBool("CHARGING", true);
    }
    /// <summary>
    /// Every hit is blocked during the wind-up, a charge or ANIMATION. Otherwise a D pointing the
    /// way the enemy faces (LEFT, UPLEFT or DOWNLEFT when facing LEFT) gets through. Any other D is
    /// blocked only when the player's ball is on the facing side, and this applies to FIREHIT as
    /// well. Example: facing LEFT at x 50, with D RIGHT and the ball at x 10, the result is true
    /// and the hit is blocked.
    /// </summary>
    public bool ShieldCheck(MotherBrain.DIRECTION D)
    {
        switch (STATE)
        {
            case STATUS.PRECHARGE:
                return true;
            case STATUS.CHARGING:
                return true;
            case STATUS.ANIMATION:
                return true;
            default:
                switch(DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        switch(D)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                break;
                            default:
                                if (GameMaster.GM.PC.Ball.transform.position.x < transform.position.x)
                                    return true;
                                else
                                    return false;
                        }
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        switch (D)
                        {
                            case MotherBrain.DIRECTION.RIGHT:
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                break;
                            default:
                                if (GameMaster.GM.PC.Ball.transform.position.x > transform.position.x)
                                    return true;
                                else
                                    return false;
                        }
                        break;
                }
                break;
        }
        return false;
    }
}
