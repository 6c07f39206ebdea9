/*
 * A carriable object the player can lift, throw or have swallowed, with a small per-tick physics
 * state machine. LIFT and SWALLOW parent it to the player or the ball and switch its collider off.
 * THROW unparents it, snaps it to the grid, and either launches a light object or sets a heavy one
 * down beside the player. FixedUpdate moves it according to PHYS, MovePrep checks each 8-unit step
 * of a throw, and GROUND changes state when a ground check hits. The collider is switched off
 * during each GROUND_CHECK and restored right after.
 */
using UnityEngine;

public class LIFT_OBJECT : MonoBehaviour {
    //--Editor Assigned Variables
    public PhysicsState PHYS;
    //--Global Objects and Scripts
    private MotherBrain.DIRECTION DIR;
    //--Global Variables
    public WEIGHT_CLASS WEIGHT;
    public MATERIAL OBJ_MAT;
    //--Pre-Loaded Variables
    private BoxCollider2D COLL;
    //--Local Variables
    private float XForce, YForce;
    private SpriteRenderer SpriteRen;
    /// <summary>
    /// Distance left in the current 8-unit step. Each tick subtracts the rounded absolute XForce,
    /// and MovePrep refills it after checking the next step.
    /// </summary>
    private int ToMove;

    //--Constants
    public enum PhysicsState { IDLE, THROWN, FALLING, GROUNDED }
    public enum WEIGHT_CLASS { LIGHT, HEAVY }
    public enum MATERIAL { WOOD, METAL, POTTERY, BONE }

    private void Awake()
    {
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate()
    {
        switch (PHYS)
        {
            case PhysicsState.IDLE:
                break;
            case PhysicsState.THROWN:
                // YForce is subtracted from height and is not decayed in this state, so the 5 set
                // by a light throw moves the object 5 units down every tick. With XForce 10,
                // ToMove drops by 10 each tick and reaches zero or below every time, so MovePrep
                // runs on every tick.
                transform.position += -(Vector3.up) * YForce;
                transform.position += Vector3.right * XForce;
                ToMove -= Mathf.Abs(Mathf.RoundToInt(XForce));

                COLL.enabled = false;
                // Half the collider height, rounded, is the check distance. A hit sends THROWN to
                // GROUNDED through GROUND.
                if (MotherBrain.MB.GROUND_CHECK(Mathf.RoundToInt(COLL.size.y / 2), transform))
                {
                    GROUND();
                }
                COLL.enabled = true;

                if (ToMove <= 0)
                {
                    MovePrep();
                }
                break;
            case PhysicsState.FALLING:
                // YForce is rounded before moving, then lowered by 0.22 and clamped to [-6.5, 6].
                // Starting from 0, the values 0, -0.22 and -0.44 all round to 0, so the object
                // waits three ticks and moves 1 unit down on the fourth.
                transform.position += Vector3.up * Mathf.RoundToInt(YForce);
                YForce = Mathf.Clamp(YForce - 0.22f, -6.5f, 6);

                COLL.enabled = false;
                if (MotherBrain.MB.GROUND_CHECK(Mathf.RoundToInt(COLL.size.y / 2), transform))
                {
                    
                    GROUND();
                }
                COLL.enabled = true;

                break;
            case PhysicsState.GROUNDED:
                transform.position += Vector3.right * XForce;
                // XForce loses 0.22 per tick toward zero. A light throw lands with ±10 halved to
                // ±5, so it slides for about 23 ticks (5 / 0.22) before PHYS returns to IDLE.
                XForce = Mathf.MoveTowards(XForce, 0, 0.22f);
                ToMove -= Mathf.Abs(Mathf.RoundToInt(XForce));

                if (XForce == 0)
                {
                    PHYS = PhysicsState.IDLE;
                }
                else if(ToMove <= 0)
                {
                    MovePrep();
                }
                break;
        }
    }

    public void GROUND()
    {
        // A thrown object keeps half its horizontal speed and slides. Any other state just stops.
        if(PHYS == PhysicsState.THROWN)
        {
            PHYS = PhysicsState.GROUNDED;
            XForce = XForce / 2;
        }
        else
        {
            PHYS = PhysicsState.IDLE;
        }
    }

    public void THROW()
    {
        print("THROW");
        COLL.enabled = true;
        SpriteRen.color = Color.white;
        transform.parent = null;
        // Detached from the carrier and grid-snapped first, so the break check and the throw start
        // from a grid position.
        transform.position = MotherBrain.MB.GridLock(transform.position);
        
        // If the break check succeeds for the collider size, no throw happens.
        if(MotherBrain.MB.BREAK_CHECK(new Vector2( COLL.bounds.size.x, COLL.bounds.size.y)))
        {
            BREAK();
        }
        else
        {
            switch (WEIGHT)
            {
                case WEIGHT_CLASS.LIGHT:
                    // DIR stores the facing at release, and MovePrep uses it for every later step
                    // check.
                    YForce = 5;
                    DIR = GameMaster.GM.PC.FACING;
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                    {
                        XForce = -10;
                    }
                    else
                    {
                        XForce = 10;
                    }
                    PHYS = PhysicsState.THROWN;
                    break;
                case WEIGHT_CLASS.HEAVY:
                    print("Heavy Puke");
                    if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                    {
                        // Facing left places it 26 units left and 8 up from the player. Otherwise
                        // it goes 26 units right and 8 down.
                        transform.position = GameMaster.GM.PC.transform.position - ((Vector3.right * 26) - (Vector3.up * 8));
                    }
                    else
                    {
                        transform.position = GameMaster.GM.PC.transform.position + (Vector3.right * 26) - (Vector3.up * 8);
                    }

                    
                    //Universal Heavy Item Landing Noise
                    COLL.enabled = false;
                    // This check uses the full collider height, where FixedUpdate uses half. No
                    // ground in range starts FALLING, and otherwise PHYS is left unchanged.
                    if (!MotherBrain.MB.GROUND_CHECK(Mathf.RoundToInt(COLL.bounds.size.y), transform))
                    {
                        PHYS = PhysicsState.FALLING;
                    }
                    else
                    {
                        print("play thud noise");
                    }
                    COLL.enabled = true;

                    break;
            }
        }
    }

    public void LAND()
    {

    }

    public void BREAK()
    {

    }

    public void SWALLOW(JesterBall Ball)
    {
        // Hidden, collider off and parented at the ball's position, so it follows the ball until
        // THROW clears the parent.
        COLL.enabled = false;
        SpriteRen.color = Color.clear;
        transform.parent = Ball.transform;
        transform.position = Ball.transform.position;
    }

    public void LIFT()
    {
        COLL.enabled = false;
        // Carried 8 units above the player when LIGHT and 16 when HEAVY. The collider stays off
        // until THROW turns it back on.
        switch (WEIGHT)
        {
            case WEIGHT_CLASS.LIGHT:
                transform.parent = GameMaster.GM.PC.transform;
                transform.localPosition = new Vector3(0, 8, 0);
                break;
            case WEIGHT_CLASS.HEAVY:
                transform.parent = GameMaster.GM.PC.transform;
                transform.localPosition = new Vector3(0, 16, 0);
                break;
        }
    }

    /// <summary>
    /// Runs when ToMove is used up. For THROWN it first checks the ground, which may already switch
    /// PHYS to GROUNDED. It then asks MoveCheck whether 8 more units along DIR are free, and either
    /// refills ToMove to 8 or sets PHYS to IDLE.
    /// </summary>
    void MovePrep()
    {
        switch (PHYS)
        {
            case PhysicsState.THROWN:
                COLL.enabled = false;
                if (MotherBrain.MB.GROUND_CHECK(Mathf.RoundToInt(COLL.size.y / 2), transform))
                {
                    GROUND();
                }
                if(MotherBrain.MB.MoveCheck(transform.position, DIR, false, 8))
                {
                    ToMove = 8;
                }
                else
                {
                    PHYS = PhysicsState.IDLE;
                }
                
                COLL.enabled = true;
                break;
            case PhysicsState.FALLING:
                COLL.enabled = false;
                if (MotherBrain.MB.GROUND_CHECK(Mathf.RoundToInt(COLL.size.y / 2), transform))
                {
                    GROUND();
                }
                COLL.enabled = true;
                break;
        }
    }
}
