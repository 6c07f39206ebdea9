/*
 * Drives a barrel enemy that rolls 2 units per physics step along DIR in short runs tracked by
 * ToMove. At the end of each run it asks MotherBrain whether it may go on, and turns around if
 * not. FixedUpdate branches on STATE. WALKING and PUKED barrels roll and fall under gravity. A
 * KICKED barrel rises for 12 steps with its collider off, then drops back as WALKING. BREAK and
 * FLOATING have no case, so the barrel stops moving. Other objects steer it through the public
 * methods, and most of those end in TurnAround, which reverses DIR, flips the sprite and resets
 * the run length.
 */
using UnityEngine;

public class BARREL : MonoBehaviour
{
    enum STATUS {WALKING, KICKED, BREAK, FLOATING, PUKED}
    enum GroundState {GROUNDED, FALLING}
    enum BONK_STATUS {IDLE, BONKED}
    int HP;
    STATUS STATE;
    Enemy E;
    Animator ANIM;
    SpriteRenderer SpriteRen;
    /// <summary>
    /// Only LEFT and RIGHT are assigned here, and the sprite faces left when flipX is true.
    /// </summary>
    MotherBrain.DIRECTION DIR;
    int Turns;
    /// <summary>
    /// Units left in the current run. MOVE spends 2 per step, so 8 lasts four steps and 4 lasts
    /// two.
    /// </summary>
    int ToMove;
    int FrameDelay;
    BoxCollider2D COLL;
    float Speed;
    float YSpeed;
    GroundState GROUND;
    /// <summary>
    /// Steps left before BONKY returns to IDLE, counted down at the start of every FixedUpdate.
    /// </summary>
    int TURN_CD;
    BONK_STATUS BONKY;
    /// <summary>
    /// Barrels start heading left. GROUND starts as GROUNDED, the enum's first value, and MOVE
    /// switches it to FALLING on the first step where no ground is found.
    /// </summary>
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
        // The first run is 8 units if the way left is open. Otherwise the barrel turns right at
        // once, and TurnAround also sets an 8-unit run.
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
        {
            Turns = 0;
            ToMove = 8;
        }
        else
            TurnAround(false);
    }
    /// <summary>
    /// Turning the collider off stops further hits. BREAK has no FixedUpdate case, so the barrel
    /// stays still while the break animation plays.
    /// </summary>
    public void BREAK_BARREL()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(65);
        COLL.enabled = false;
        ANIM.SetTrigger("BREAK");
        STATE = STATUS.BREAK;
    }
    private void FixedUpdate()
    {
        // The bonk cooldown ticks down whatever STATE is.
        if (BONKY == BONK_STATUS.BONKED)
        {
            TURN_CD--;
            if (TURN_CD <= 0)
                BONKY = BONK_STATUS.IDLE;
        }
        switch (STATE)
        {
            case STATUS.KICKED:
                // Rises 1 unit per step while still rolling sideways. On the 12th step, 12 units
                // up, it restores the collider and becomes a WALKING barrel that falls from rest.
                transform.position += Vector3.up;
                FrameDelay++;
                if (FrameDelay >= 12)
                {
                    COLL.enabled = true;
                    YSpeed = 0;
                    GROUND = GroundState.FALLING;
                    STATE = STATUS.WALKING;
                }
                MOVE();
                break;
            case STATUS.WALKING:
                switch (GROUND)
                {
                    case GroundState.GROUNDED:
                        MOVE();
                        break;
                    case GroundState.FALLING:
                        MOVE();
                        transform.position = MotherBrain.MB.PixelLock(transform.position + (Vector3.up * YSpeed));
                        // Gravity subtracts 0.11 per step, clamped to -4.5 through 6. A fall from
                        // rest reaches the -4.5 cap after 41 steps (41 × 0.11 = 4.51).
                        YSpeed = Mathf.Clamp(YSpeed - 0.11f, -4.5f, 6f);
                        if (MotherBrain.MB.GROUND_CHECK(16, transform))
                        {
                            YSpeed = 0;
                            GROUND = GroundState.GROUNDED;
                            // A WALKING barrel that lands below the active room's y minus 8 times
                            // its y scale breaks itself. For a room at y 0 with scale y 18, that
                            // bound is -144. The PUKED branch below has no such test.
                            if (transform.position.y < GameMaster.GM.ActiveRoom.transform.position.y - (GameMaster.GM.ActiveRoom.transform.localScale.y * 8))
                            {
                                COLL.enabled = false;
                                ANIM.SetTrigger("BREAK");
                                STATE = STATUS.BREAK;
                            }
                        }
                        break;
                }
                break;
            case STATUS.PUKED:
                switch (GROUND)
                {
                    case GroundState.GROUNDED:
                        MOVE();
                        break;
                    case GroundState.FALLING:
                        MOVE();
                        transform.position = MotherBrain.MB.PixelLock(transform.position + (Vector3.up * YSpeed));
                        YSpeed = Mathf.Clamp(YSpeed - 0.11f, -4.5f, 6f);
                        if (MotherBrain.MB.GROUND_CHECK(16, transform))
                        {
                            YSpeed = 0;
                            GROUND = GroundState.GROUNDED;
                        }
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Sets the barrel rolling in D as PUKED, which skips BARREL_CHECK and the low-landing break.
    /// Its first TurnAround makes it an ordinary WALKING barrel.
    /// </summary>
    public void PUKE(MotherBrain.DIRECTION D)
    {
        STATE = STATUS.PUKED;
        if (D == MotherBrain.DIRECTION.RIGHT)
        {
            DIR = MotherBrain.DIRECTION.RIGHT;
            SpriteRen.flipX = false;
        }
        else
        {
            DIR = MotherBrain.DIRECTION.LEFT;
            SpriteRen.flipX = true;
        }
    }
    /// <summary>
    /// Does nothing once ToMove is spent, so a new run starts only through MovePrep or TurnAround.
    /// </summary>
    void MOVE()
    {
        if (ToMove > 0)
        {
            // The ground test is skipped while KICKED, since the kick branch sets FALLING itself
            // when the rise ends.
            if (STATE != STATUS.KICKED && !MotherBrain.MB.GROUND_CHECK(16, transform))
                GROUND = GroundState.FALLING;
            switch (DIR)
            {
                case MotherBrain.DIRECTION.LEFT:
                    transform.position -= Vector3.right * 2;
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    transform.position += Vector3.right * 2;
                    break;
            }
            ToMove -= 2;
            if (ToMove <= 0)
            {
                MovePrep();
            }
        }
    }
    /// <summary>
    /// Called when a run ends. A barrel that is not PUKED first reports to
    /// MotherBrain.BARREL_CHECK. The next run is then 4 units if MoveCheck allows it, and otherwise
    /// the barrel turns around.
    /// </summary>
    void MovePrep()
    {
        if(STATE != STATUS.PUKED)
            MotherBrain.MB.BARREL_CHECK(this);
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
        {
            Turns = 0;
            ToMove = 4;
        }
        else
            TurnAround(false);
    }
    /// <summary>
    /// Reverses DIR and the sprite, restarts an 8-unit run and turns a PUKED barrel into a WALKING
    /// one. With BONKED true it also starts the 60-step bonk cooldown.
    /// </summary>
    public void TurnAround(bool BONKED)
    {
        if (BONKED)
        {
            TURN_CD = 60;
            BONKY = BONK_STATUS.BONKED;
        }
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
        if(STATE == STATUS.PUKED)
            STATE = STATUS.WALKING;
        ToMove = 8;
    }
    /// <summary>
    /// Bounces only when the two barrels roll toward each other. That is this one moving left with
    /// B moving right and lying to its left, or the mirror case. Both barrels are turned with
    /// BONKED true.
    /// </summary>
    public void BARREL_BONK(BARREL B)
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
                if (B.DIR == MotherBrain.DIRECTION.RIGHT && B.transform.position.x < transform.position.x)
                {
                    TurnAround(true);
                    BONKY = BONK_STATUS.BONKED;
                    B.TurnAround(true);
                }
                break;
            case MotherBrain.DIRECTION.RIGHT:
                if (B.DIR == MotherBrain.DIRECTION.LEFT && B.transform.position.x > transform.position.x)
                {
                    TurnAround(true);
                    BONKY = BONK_STATUS.BONKED;
                    B.TurnAround(true);
                }
                break;
        }
    }
    /// <summary>
    /// A left-moving barrel turns for a ball moving RIGHT, DOWNLEFT or DOWNRIGHT. A right-moving
    /// barrel turns for LEFT, DOWNLEFT or UPLEFT. Any other ball direction leaves it unchanged.
    /// </summary>
    public void BallHit(JesterBall Ball)
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
                switch (Ball.DIR)
                {
                    case MotherBrain.DIRECTION.RIGHT:
                        TurnAround(false);
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        TurnAround(false);
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        TurnAround(false);
                        break;
                }
                break;
            case MotherBrain.DIRECTION.RIGHT:
                switch (Ball.DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        TurnAround(false);
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        TurnAround(false);
                        break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        TurnAround(false);
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Starts the kick rise from step 0 with the collider off, and FixedUpdate restores the
    /// collider after 12 steps.
    /// </summary>
    public void SLIDE_KICK()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(64);
        COLL.enabled = false;
        FrameDelay = 0;
        STATE = STATUS.KICKED;
    }
    public void VaultHit()
    {
        GameMaster.GM.PC.Vault();
    }
    /// <summary>
    /// FLOATING has no FixedUpdate case, so the barrel stops moving, and its tag and layer are
    /// changed too.
    /// </summary>
    public void FLOAT()
    {
        STATE = STATUS.FLOATING;
        this.gameObject.tag = "Untagged";
        this.gameObject.layer = 9;
    }
    /// <summary>
    /// Turns only when rolling against D, so the barrel ends up heading in direction D. Any other D
    /// is ignored.
    /// </summary>
    public void BUMPED(MotherBrain.DIRECTION D)
    {
        switch (D)
        {
            case MotherBrain.DIRECTION.LEFT:
                if (DIR == MotherBrain.DIRECTION.RIGHT)
                    TurnAround(false);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                if (DIR == MotherBrain.DIRECTION.LEFT)
                    TurnAround(false);
                break;
        }
    }
}
