/*
 * Runs a walking enemy that patrols in whole-unit steps, turning at walls and ledges and falling
 * when the ground under it is gone. FixedUpdate acts only in WALKING and KICKED, and walking
 * splits on GROUND: stepping when grounded, gravity when falling. MovePrep is called from Awake
 * and at the end of each leg to pick the next leg, and calls TurnAround when the way ahead is
 * blocked or has no floor. Both paths leave STATE as WALKING. Ball hits and vaults go straight to
 * Enemy.TAKE_DAMAGE.
 */
using UnityEngine;

public class SKELETON : MonoBehaviour
{
    private int HP;
    private enum GroundState
    {
        GROUNDED,
        FALLING,
        KICKED
    }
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
        KICKED
    }
    private STATUS STATE;

    private Enemy E;                            //Self enemy code.
    private UnityEngine.Animator ANIM;             //Self animator.

    private SpriteRenderer SpriteRen;
    private MotherBrain.DIRECTION DIR;           //Active facing direction of this object.
    private int Turns; 
    private int ToMove;     //Set to the speed of the object while moving, then walked off until 0.
    private int FrameDelay;
    private BoxCollider2D COLL;

    private float Speed;
    private float YSpeed;
    // Start is called before the first frame update
    void Awake()
    {
        DIR = MotherBrain.DIRECTION.LEFT;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.flipX = true;
        if (MotherBrain.MB.GROUND_CHECK(16, transform))
            GROUND = GroundState.GROUNDED;
        // MovePrep reads COLL for the cliff check, so it must come after the components are
        // fetched.
        MovePrep();
    }

    public void SLIDE_KICK()    //Get Kickadoo'd.
    {
        FrameDelay = 0;
        STATE = STATUS.KICKED;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        switch (STATE)
        {
            case (STATUS.IDLE):
                break;
            case (STATUS.WALKING):
                switch (GROUND)
                {
                    case (GroundState.GROUNDED):
                        if (ToMove > 0)
                        {
                            // One unit is moved every 4 physics frames once FrameDelay reaches 3,
                            // so a 16-unit leg lasts about 64 frames.
                            if (FrameDelay >= 3)
                            {
                                // Ground is checked before the step; if it is gone, GROUND becomes
                                // FALLING but this step still happens, and the following frames
                                // only fall.
                                if (!MotherBrain.MB.GROUND_CHECK(16, transform))
                                    GROUND = GroundState.FALLING;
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
                                ToMove--;
                                if (ToMove <= 0)
                                {
                                    // A leg that ends over empty ground is marked FALLING before
                                    // MovePrep; the new leg MovePrep sets plays out after landing.
                                    if (!MotherBrain.MB.GROUND_CHECK(16, transform))
                                        GROUND = GroundState.FALLING;
                                    STATE = STATUS.IDLE;
                                    MovePrep();
                                    return;
                                }
                            }
                            else
                                FrameDelay++;
                        }
                        break;
                    case (GroundState.FALLING):
                        // Falling has no sideways motion; YSpeed loses 0.11 per frame from 0 down
                        // to the -4.5 clamp and the position goes through PixelLock. ToMove is
                        // kept, so the leg resumes once GROUND_CHECK finds ground.
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSpeed);

                        YSpeed = Mathf.Clamp(YSpeed - 0.11f, -4.5f, 6);

                        if (MotherBrain.MB.GROUND_CHECK(16, transform))
                        {
                            YSpeed = 0;
                            GROUND = GroundState.GROUNDED;
                        }
                        break;
                }
                break;
            // Rises 1 unit per frame for 12 frames, then DEAD, which has no case here.
            case (STATUS.KICKED):
                transform.position += Vector3.up;
                FrameDelay++;
                if (FrameDelay >= 12)
                    STATE = STATUS.DEAD;
                break;
        }
    }

    void MovePrep()     //Test move speed in all directions to determine movement reaction.  For 2DBOX mainly.
    {
        // The 16-unit wall test and the cliff test over the collider width must both pass for a
        // 16-unit leg; otherwise TurnAround gives an 8-unit leg the other way without testing it
        // first.
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
        {
            if (MotherBrain.MB.CliffCheck(transform.position, DIR, 0, Mathf.RoundToInt(COLL.bounds.size.x)))
            {
                Turns = 0;
                ToMove = 16;
                STATE = STATUS.WALKING;
            }
            else
                TurnAround();
        }
        else  //Cant move that direction.  Turn around. :(
        {
            TurnAround();
        }
    }

    void TurnAround()   //Turns around and delays it a bit before moving again this direction.
    {
        // Anything but LEFT becomes LEFT; flipX is true exactly when facing left.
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
        E.TAKE_DAMAGE();
    }

    public void VaultHit()
    {
        E.TAKE_DAMAGE();
        GameMaster.GM.PC.Vault();
    }
}
