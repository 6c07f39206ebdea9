/*
 * Runs a patrolling enemy as a state machine on STATE, stepped once per physics frame in
 * FixedUpdate. In WALKING it creeps along in legs whose length MovePrep picks after checking for
 * walls and cliffs, and TurnAround reverses it when a leg is refused. A hit from
 * FORWARD_VISION_CHECK sends it to WHEEL_SPIN and then CHARGING, where it speeds up and may fall,
 * until a blocked 16-unit check stuns it and calls TAKE_DAMAGE on the Enemy. ToMove, FrameDelay,
 * Speed and YSpeed are shared by the states, so each transition sets the ones the next state
 * reads. Ball, fire and vault hits pass through ShieldCheck or VaultCheck before damage lands.
 */
using UnityEngine;

public class LANCER : MonoBehaviour
{
    private UnityEngine.Animator ANIM;             //Self animator.

    private SpriteRenderer SpriteRen;

    /// <summary>
    /// Only LEFT and RIGHT move it; TurnAround turns any other value into LEFT, and SpriteRen.flipX
    /// is true exactly while DIR is LEFT.
    /// </summary>
    public MotherBrain.DIRECTION DIR;           //Active facing direction of this object.
    /// <summary>
    /// Units left in the current leg: 16 from MovePrep, 8 from TurnAround; reaching 0 or below
    /// makes the active state call MovePrep again.
    /// </summary>
    private int ToMove;
    //Set to the speed of the object while moving, then walked off until 0.
    private int FrameDelay;                     //A frame delay before moving.
    private UnityEngine.BoxCollider2D COLL;

    /// <summary>
    /// Charge speed in units per frame, rounded with Mathf.RoundToInt before use; it is set to 1 on
    /// entering CHARGING and grows by 0.22 per grounded frame up to 4.
    /// </summary>
    private float Speed;
    /// <summary>
    /// Vertical speed while falling during a charge; it is only reset to 0 on landing.
    /// </summary>
    private float YSpeed;
    private enum GroundState
    {
        GROUNDED,
        FALLING
    }
    /// <summary>
    /// Only read in CHARGING; walking ignores it.
    /// </summary>
    private GroundState GROUND;

    enum STATUS
    {
        NULL,
        IDLE,
        CHARGING,
        STUNNED,
        DEAD,
        WALKING,
        ANIMATION,
        KICKED,
        WHEEL_SPIN
    }
    /// <summary>
    /// IDLE, STUNNED and DEAD have no per-frame case, so the object stands still in them.
    /// </summary>
    private STATUS STATE;
    private Enemy E;
    // Start is called before the first frame update
    void Awake()
    {
        DIR = MotherBrain.DIRECTION.LEFT;
        STATE = STATUS.WALKING;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.flipX = true;
        // MovePrep comes after COLL is fetched because its cliff check reads the collider width;
        // it sets a 16-unit first leg or turns around.
        MovePrep();
    }

    public void SLIDE_KICK()    //Get Kickadoo'd.
    {
        // FrameDelay is reused as a counter from 0 for the KICKED rise.
        FrameDelay = 0;
        STATE = STATUS.KICKED;
    }

    // Update is called once per physics frame
    void FixedUpdate()
    {
        switch (STATE)
        {
            default:
                break;
            case STATUS.KICKED:
                // Rises 1 unit per frame; FrameDelay reaches 12 on the 12th frame, so the object
                // ends 12 units higher and in DEAD, which has no per-frame case.
                transform.position += Vector3.up;
                FrameDelay++;
                if (FrameDelay >= 12)
                    STATE = STATUS.DEAD;
                break;
            case STATUS.CHARGING:
                switch (GROUND)
                {
                    case (GroundState.GROUNDED):
                        switch (DIR)
                        {
                            case (MotherBrain.DIRECTION.LEFT):
                                // Moves RoundToInt(Speed) whole units: from Speed 1 the first
                                // frames move 1, 1, 1, then 2 once Speed reaches 1.66, and 4 near
                                // the cap.
                                transform.position -= Vector3.right * Mathf.RoundToInt(Speed);
                                break;
                            case (MotherBrain.DIRECTION.RIGHT):
                                transform.position += Vector3.right * Mathf.RoundToInt(Speed);
                                break;
                            default:
                                break;
                        }
                        // ToMove drops by the same rounded amount that was moved, before Speed
                        // grows, so a leg can end below 0; the next leg still starts at 16.
                        ToMove -= Mathf.RoundToInt(Speed);
                        Speed = Mathf.Clamp(Speed + 0.22f, 0, 4);
                        if (ToMove <= 0)
                        {
                            // At the end of each leg the ground 16 units below is checked, and
                            // with none the charge goes on in the air. MovePrep still sees STATE
                            // as CHARGING, so a blocked path here stuns instead of turning.
                            if (!MotherBrain.MB.GROUND_CHECK(16, transform))
                                GROUND = GroundState.FALLING;
                            MovePrep();
                        }
                        break;
                    case (GroundState.FALLING):
                        switch (DIR)
                        {
                            case (MotherBrain.DIRECTION.LEFT):
                                // In the air the charge moves a fixed 4 units a frame, so a
                                // 16-unit leg lasts 4 frames and landing is only checked every 4th
                                // frame.
                                transform.position -= Vector3.right * 4;
                                break;
                            case (MotherBrain.DIRECTION.RIGHT):
                                transform.position += Vector3.right * 4;
                                break;
                            default:
                                break;
                        }
                        ToMove -= 4;
                        // YSpeed is added before it changes, then loses 0.22 per frame: from 0 it
                        // goes to -0.22, -0.44 and so on down to the -6.5 clamp.
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSpeed);

                        YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 6);

                        if (ToMove <= 0)
                        {
                            if (MotherBrain.MB.GROUND_CHECK(16, transform))
                            {
                                // Landing zeroes YSpeed so the next fall starts from rest.
                                YSpeed = 0;
                                GROUND = GroundState.GROUNDED;
                            }
                            MovePrep();
                        }
                        break;
                    default:
                        break;
                }
                break;
            case STATUS.WHEEL_SPIN:
                // Counts down the 30 frames set in WALKING; at 0 the charge starts at Speed 1 and
                // MovePrep picks a 16-unit leg or, if blocked at once, stuns.
                FrameDelay--;
                if (FrameDelay <= 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(62);
                    ANIM.SetTrigger("CHARGE");
                    Speed = 1;
                    STATE = STATUS.CHARGING;
                    MovePrep();
                }
                break;
            case STATUS.WALKING:
                if (ToMove > 0)
                {
                    // Steps 1 unit only once FrameDelay has reached 3 and then resets it, so
                    // walking covers 1 unit every 4 physics frames: about 64 frames for a 16-unit
                    // leg, 32 for an 8-unit one.
                    if (FrameDelay >= 3)
                    {
                        FrameDelay = 0;
                        switch (DIR)
                        {
                            case (MotherBrain.DIRECTION.LEFT):
                                transform.position -= Vector3.right;
                                break;
                            case (MotherBrain.DIRECTION.RIGHT):
                                transform.position += Vector3.right;
                                break;
                            default:
                                break;
                        }
                        // Vision is checked from the new position after each step; on a hit, Speed
                        // is zeroed and FrameDelay set to 30 for WHEEL_SPIN to count down.
                        if (MotherBrain.MB.FORWARD_VISION_CHECK(transform.position, DIR))
                        {
                            FrameDelay = 30;
                            MotherBrain.MB.PLAY_ENEMY_SFX(62);
                            ANIM.SetTrigger("CHARGE");
                            Speed = 0;
                            STATE = STATUS.WHEEL_SPIN;
                        }
                        ToMove--;
                        if (ToMove <= 0)
                        {
                            // STATE is set to IDLE before MovePrep so it takes the non-charging
                            // branch with the cliff check and turn-around; return ends the frame.
                            STATE = STATUS.IDLE;
                            MovePrep();
                            return;
                        }
                    }
                    else
                        FrameDelay++;
                }
                break;
        }
    }

    void MovePrep()     //Test move speed in all directions to determine movement reaction.  For 2DBOX mainly.
    {
        // MoveCheck tests 16 units toward DIR and the cliff check uses the collider width rounded
        // to whole units. While charging only the wall test applies, so a charge runs off ledges
        // and the ground check handles the drop.
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
        {
            if (STATE != STATUS.CHARGING)
            {
                if (MotherBrain.MB.CliffCheck(transform.position, DIR, 0, Mathf.RoundToInt(COLL.bounds.size.x)))
                {
                    ToMove = 16;
                    STATE = STATUS.WALKING;
                }
                else
                    TurnAround();
            }
            else
                ToMove = 16;
        }
        else  //Cant move that direction.  Turn around. :(
        {
            if (STATE == STATUS.CHARGING)
            {
                // A blocked charge disables COLL and calls TAKE_DAMAGE once; STATUS is private and
                // STUNNED has no per-frame case, so only SLIDE_KICK moves it on.
                STATE = STATUS.STUNNED;
                COLL.enabled = false;
                E.TAKE_DAMAGE();
                //Enter the pain state.
            }
            else
                TurnAround();
        }
    }

    void TurnAround()   //Turns around and delays it a bit before moving again this direction.
    {
        // The new direction is not tested here; MovePrep tests it at the end of the 8-unit leg.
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

    public void BallHit(JesterBall Ball)
    {
        // Damage lands only when ShieldCheck does not block the ball's DIR.
        if (!ShieldCheck(Ball.DIR))
        {
            E.TAKE_DAMAGE();
        }
    }

    public void FIREHIT(MotherBrain.DIRECTION D)
    {
        if (!ShieldCheck(D))
        {
            E.TAKE_DAMAGE();
        }
    }

    public void VaultHit()
    {
        // A vault works only on a charging lancer: it damages it and vaults the player; in any
        // other state the player takes 1 damage from this position.
        if (VaultCheck())
        {
            E.TAKE_DAMAGE();
            GameMaster.GM.PC.Vault();
        }
        else
            GameMaster.GM.PC.TakeDMG(1, transform.position);
    }

    public bool VaultCheck()
    {
        if (STATE == STATUS.CHARGING)
            return true;
        else
            return false;
    }

    /// <summary>
    /// In SCYTHE or BLAZING ball mode nothing is blocked. Otherwise, facing LEFT, a D of LEFT, UP,
    /// DOWN, UPLEFT or DOWNLEFT gets through and any other D is blocked, and facing RIGHT is the
    /// mirror. Example: facing LEFT with D = RIGHT returns true, so BallHit deals no damage. A DIR
    /// other than LEFT or RIGHT blocks nothing.
    /// </summary>
    public bool ShieldCheck(MotherBrain.DIRECTION D)    //Returns true if you have a shield that will block the attack.
    {
        switch (GameMaster.GM.PC.Ball.CHIME_MODE)
        {
            default:
                switch (DIR)
                {
                    case (MotherBrain.DIRECTION.LEFT):
                        switch (D)
                        {
                            case (MotherBrain.DIRECTION.LEFT):
                                return false;
                            case (MotherBrain.DIRECTION.UP):
                                return false;
                            case (MotherBrain.DIRECTION.DOWN):
                                return false;
                            case (MotherBrain.DIRECTION.UPLEFT):
                                return false;
                            case (MotherBrain.DIRECTION.DOWNLEFT):
                                return false;
                            default:
                                return true;
                        }
                    case (MotherBrain.DIRECTION.RIGHT):
                        switch (D)
                        {
                            case (MotherBrain.DIRECTION.RIGHT):
                                return false;
                            case (MotherBrain.DIRECTION.UP):
                                return false;
                            case (MotherBrain.DIRECTION.DOWN):
                                return false;
                            case (MotherBrain.DIRECTION.UPRIGHT):
                                return false;
                            case (MotherBrain.DIRECTION.DOWNRIGHT):
                                return false;
                            default:
                                return true;
                        }
                    default:
                        return false;
                }
            case (JesterBall.MODE.SCYTHE):
                return false;
            case (JesterBall.MODE.BLAZING):
                return false;
        }
    }
}
