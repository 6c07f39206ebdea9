/*
 * Five-HP charging enemy that speeds up along its facing and reverses at walls and ledges. When
 * the player ends up behind it, it skids to a stop and turns. Each non-lethal vault hit stuns it
 * and pushes a nail in for 200 charging ticks. While the nail is in, a vault hit bounces the
 * player instead of costing HP. Ball and fire hits set Speed to -2 or 0, and CHARGING applies a
 * negative Speed as backward motion. FixedUpdate runs a STATUS state machine. MovePrep, TurnAround
 * and Recover each hand control back to CHARGING. After death it waits for a grounded, living
 * player, then locks, completing the level on NORMAL.
 */
using UnityEngine;

public class TIKI : MonoBehaviour
{
    /// <summary>
    /// Only TakeDMG lowers HP, one per vault hit that lands while the nail is out.
    /// </summary>
    private int HP = 5;
    private TIKI.STATUS STATE;
    private Enemy E;
    private Animator ANIM;
    private SpriteRenderer SpriteRen;
    /// <summary>
    /// Charge direction; flipX false faces right and true faces left. The exception is MovePrep's
    /// skid branch, which flips the sprite toward the player without changing DIR.
    /// </summary>
    private MotherBrain.DIRECTION DIR;
    /// <summary>
    /// Distance left before MovePrep re-plans; each charging tick subtracts the rounded Speed.
    /// </summary>
    private int ToMove;

    private int FrameDelay;


    private BoxCollider2D COLL;
    private float Speed;
    private float YSpeed;
    private TIKI.GroundState GROUND;

    public bool BOSS;

    private int COOLDOWN;
    /// <summary>
    /// IN from a non-lethal hit until NAIL_TIME runs out or a vault hit bounces the player.
    /// </summary>
    private NAIL_STATE NAIL;

    private int NAIL_TIME;

    /// <summary>
    /// Chooses intro handling in Awake and which defeat steps run in TakeDMG and the DEAD case.
    /// </summary>
    public Enemy.DIFFICULTY MODE;
    private void Awake()
    {
        this.DIR = MotherBrain.DIRECTION.LEFT;
        this.E = base.GetComponent<Enemy>();
        this.ANIM = base.GetComponent<Animator>();
        this.COLL = base.GetComponent<BoxCollider2D>();
        this.SpriteRen = base.GetComponent<SpriteRenderer>();
        this.SpriteRen.flipX = true;

        // With BOSS set the collider starts off. On NORMAL, TIKI_CUTSCENE is handed this instance
        // and AGRO is not called here, so the state stays NULL and FixedUpdate does nothing until
        // AGRO runs. Other difficulties play track 5 and start AGRO at once.
        if (this.BOSS)
        {
            this.COLL.enabled = false;

            switch (MODE)
            {
                case Enemy.DIFFICULTY.NORMAL:
                    GameMaster.GM.TIKI_CUTSCENE(true, this);
                    break;

                default:
                    GameMaster.GM.BGM.PlayTune(5);
                    this.AGRO();
                    break;
            }
        }
        else
            this.AGRO();

    }

    /// <summary>
    /// Records the player's current HP in LEVEL.BOSS_STARTHP, enables the collider and starts
    /// charging from rest through MovePrep.
    /// </summary>
    public void AGRO()
    {
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        this.Speed = 0;
        this.COLL.enabled = true;

        this.STATE = TIKI.STATUS.CHARGING;
        this.MovePrep();
    }

    private void FixedUpdate()
    {
        switch (this.STATE)
        {
            // Reached when the nail times out; 30 ticks later it recovers without touching the
            // player.
            case STATUS.SAFE_BOING:
                if (FrameDelay <= 0)
                    Recover();
                else
                    FrameDelay--;
                break;

            // Reached from BOING; after 20 ticks the player gets FORCE_BOOST(0, 6f) and
            // STEAL_IMMUNITY before recovery.
            case STATUS.BOING_TIME:
                if (FrameDelay <= 0)
                {
                    GameMaster.GM.PC.FORCE_BOOST(0, 6f);
                    GameMaster.GM.PC.STEAL_IMMUNITY();
                    this.Recover();
                }
                else
                    FrameDelay--;
                break;
            // FrameDelay counts down from 30, set by Stun or TakeDMG; Recover then faces the
            // player and resets the collider.
            case TIKI.STATUS.STUNNED:
                
                if (FrameDelay <= 0)
                    this.Recover();
                else
                    FrameDelay--;
                break;
            // Moves Speed units along DIR; a negative Speed moves it backward, which is how
            // knockback from ball and fire hits shows up.
            case TIKI.STATUS.CHARGING:
                switch (this.DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        base.transform.position -= Vector3.right * this.Speed;
                        break;

                    case MotherBrain.DIRECTION.RIGHT:
                        base.transform.position += Vector3.right * this.Speed;
                        break;
                }



                MotherBrain.MB.PixelLock(base.transform.position);
                // Speed gains 0.06 per tick up to 4, so from rest it reaches full speed in about
                // 67 ticks, and a -2 knockback returns to 0 in about 34.
                this.Speed = Mathf.Clamp(Speed + 0.06f, -6f, 4f);

                // RoundToInt turns speeds up to 0.5 into 0, so early ticks use no distance; at
                // speed 4 a 4-unit charge ends in one tick, and negative speed adds to ToMove.
                this.ToMove -= Mathf.RoundToInt(Speed);



                // Looks 16 units ahead with half the collider width; no ground there means a turn,
                // which also zeroes Speed.
                if (!MotherBrain.MB.CliffCheck(base.transform.position, this.DIR, 16, Mathf.RoundToInt(this.COLL.bounds.size.x / 2f)))
                {
                    this.TurnAround();
                }

                // While sliding backward, the wall check looks opposite DIR. On contact, Speed
                // stops and DIR reverses without flipping the sprite, then a fresh 4-unit charge
                // starts.
                if (Speed < 0)
                {
                    if (this.DIR == MotherBrain.DIRECTION.LEFT)
                    {
                        if (!MotherBrain.MB.MoveCheck(base.transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                        {
                            this.Speed = 0;
                            if (this.DIR == MotherBrain.DIRECTION.LEFT)
                            {
                                this.DIR = MotherBrain.DIRECTION.RIGHT;
                            }
                            else
                            {
                                this.DIR = MotherBrain.DIRECTION.LEFT;
                            }

                            ToMove = 4;
                            this.STATE = TIKI.STATUS.CHARGING;
                        }
                    }
                    else
                    {
                        if (!MotherBrain.MB.MoveCheck(base.transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                        {
                            this.Speed = 0;
                            if (this.DIR == MotherBrain.DIRECTION.LEFT)
                            {
                                this.DIR = MotherBrain.DIRECTION.RIGHT;
                            }
                            else
                            {
                                this.DIR = MotherBrain.DIRECTION.LEFT;
                            }
                            ToMove = 4;
                            this.STATE = TIKI.STATUS.CHARGING;
                        }
                    }
                }
                else
                {
                    // Moving forward, a wall within 24 units ahead turns it around.
                    if (!MotherBrain.MB.MoveCheck(base.transform.position, this.DIR, false, 24))
                    {
                        this.TurnAround();
                    }
                }

                // Once ToMove is used up, MovePrep re-plans, which can start a skid if the player
                // is now behind.
                if (ToMove <= 0)
                {
                    this.MovePrep();
                }

                // NAIL_TIME counts down only in CHARGING; at 0 the nail pops out with REVIVE and
                // SAFE_BOING waits 30 ticks.
                if (NAIL == NAIL_STATE.IN)
                {
                    NAIL_TIME--;
                    if (NAIL_TIME <= 0)
                    {
                        this.Speed = 0;
                        ANIM.SetTrigger("REVIVE");
                        NAIL = NAIL_STATE.OUT;

                        this.FrameDelay = 30;
                        this.Speed = 0f;
                        this.STATE = TIKI.STATUS.SAFE_BOING;
                    }
                }



                break;

            // FrameDelay starts at 156 from TakeDMG. After it runs out, this re-checks each tick
            // until the player is grounded and not dead. LOCKED then ends all processing, and only
            // NORMAL completes the level here.
            case TIKI.STATUS.DEAD:
                FrameDelay--;
                if (FrameDelay <= 0)
                {
                    if (GameMaster.GM.PC.Grounded && GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                    {

                        this.STATE = TIKI.STATUS.LOCKED;

                        switch (MODE)
                        {
                            case Enemy.DIFFICULTY.NORMAL:
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                                GameMaster.GM.LevelComplete(true);
                                break;
                            }
                    }
                }


                break;
            // Skid: Speed drops toward 0 by 0.22 per tick, so from 4 it stops after 19 ticks. A
            // ledge 8 ahead, checked 24 wide, stops it early. Either way it then turns around.
            case TIKI.STATUS.ANIMATION:
                switch (this.DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        base.transform.position -= Vector3.right * this.Speed;
                        break;

                    case MotherBrain.DIRECTION.RIGHT:
                        base.transform.position += Vector3.right * this.Speed;
                        break;
                }



                MotherBrain.MB.PixelLock(base.transform.position);
                this.Speed = Mathf.MoveTowards(Speed, 0, 0.22f);



                if (!MotherBrain.MB.CliffCheck(base.transform.position, this.DIR, 8, 24))
                {
                    this.Speed = 0;
                }

                if (Speed == 0)
                {
                    this.TurnAround();
                }

                break;
            case TIKI.STATUS.WALKING:
                
                break;
        }
    }

    /// <summary>
    /// If the player is behind relative to DIR, the enemy skids and the sprite faces the player.
    /// Otherwise it charges 4 more units if there is no wall within 24 and no ledge 16 ahead; if
    /// there is, it turns.
    /// </summary>
    private void MovePrep()
    {
        if (this.Speed >= 0)
        {
            switch (this.DIR)
            {
                case MotherBrain.DIRECTION.LEFT:
                    if (GameMaster.GM.PC.transform.position.x > base.transform.position.x)
                    {
                        this.STATE = TIKI.STATUS.ANIMATION;
                        switch (this.DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                this.SpriteRen.flipX = false;
                                break;

                            case MotherBrain.DIRECTION.RIGHT:
                                this.SpriteRen.flipX = true;
                                break;
                        }
                    }
                    else
                    {
                        if (MotherBrain.MB.MoveCheck(base.transform.position, this.DIR, false, 24))
                        {
                            if (MotherBrain.MB.CliffCheck(base.transform.position, this.DIR, 16, 24))
                            {
                                ToMove = 4;
                                this.STATE = TIKI.STATUS.CHARGING;
                            }
                            else
                            {
                                TurnAround();
                            }
                        }
                        else
                        {
                            this.TurnAround();
                        }

                    }

                    break;

                case MotherBrain.DIRECTION.RIGHT:
                    if (GameMaster.GM.PC.transform.position.x < base.transform.position.x)
                    {
                        this.STATE = TIKI.STATUS.ANIMATION;
                        switch (this.DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                this.SpriteRen.flipX = false;
                                break;

                            case MotherBrain.DIRECTION.RIGHT:
                                this.SpriteRen.flipX = true;
                                break;
                        }
                    }
                    else
                    {
                        if (MotherBrain.MB.MoveCheck(base.transform.position, this.DIR, false, 24))
                        {
                            if (MotherBrain.MB.CliffCheck(base.transform.position, this.DIR, 16, 24))
                            {
                                ToMove = 4;
                                this.STATE = TIKI.STATUS.CHARGING;
                            }
                            else
                            {
                                TurnAround();
                            }
                        }
                        else
                        {
                            this.TurnAround();
                        }
                    }

                    break;
            }
        }
        else
        {
            // With negative Speed, the wall check looks opposite DIR, the way the knockback is
            // moving, while the ledge check still looks along DIR.
            switch (this.DIR)
            {
                case MotherBrain.DIRECTION.LEFT:
                    if (GameMaster.GM.PC.transform.position.x > base.transform.position.x)
                    {
                        this.STATE = TIKI.STATUS.ANIMATION;
                        switch (this.DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                this.SpriteRen.flipX = false;
                                break;

                            case MotherBrain.DIRECTION.RIGHT:
                                this.SpriteRen.flipX = true;
                                break;
                        }
                    }
                    else
                    {
                        if (MotherBrain.MB.MoveCheck(base.transform.position, MotherBrain.DIRECTION.RIGHT, false, 24))
                        {
                            if (MotherBrain.MB.CliffCheck(base.transform.position, this.DIR, 16, 24))
                            {
                                ToMove = 4;
                                this.STATE = TIKI.STATUS.CHARGING;
                            }
                            else
                            {
                                TurnAround();
                            }
                        }
                        else
                        {
                            this.TurnAround();
                        }

                    }

                    break;

                case MotherBrain.DIRECTION.RIGHT:
                    if (GameMaster.GM.PC.transform.position.x < base.transform.position.x)
                    {
                        this.STATE = TIKI.STATUS.ANIMATION;
                        switch (this.DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                this.SpriteRen.flipX = false;
                                break;

                            case MotherBrain.DIRECTION.RIGHT:
                                this.SpriteRen.flipX = true;
                                break;
                        }
                    }
                    else
                    {
                        if (MotherBrain.MB.MoveCheck(base.transform.position, MotherBrain.DIRECTION.LEFT, false, 24))
                        {
                            if (MotherBrain.MB.CliffCheck(base.transform.position, this.DIR, 16, 24))
                            {
                                ToMove = 4;
                                this.STATE = TIKI.STATUS.CHARGING;
                            }
                            else
                            {
                                TurnAround();
                            }
                        }
                        else
                        {
                            this.TurnAround();
                        }
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Zeroing Speed makes every turn re-accelerate from rest before a new 4-unit charge the other
    /// way.
    /// </summary>
    private void TurnAround()
    {
        Speed = 0;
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

        ToMove = 4;
        this.STATE = TIKI.STATUS.CHARGING;
    }

    /// <summary>
    /// Stops it for 30 ticks without changing HP or NAIL.
    /// </summary>
    public void Stun()
    {
        this.FrameDelay = 30;
        this.Speed = 0f;
        this.STATE = TIKI.STATUS.STUNNED;
    }

    /// <summary>
    /// Faces the player, stops, and restores the collider to a 32x48 box centered on the object
    /// before charging again.
    /// </summary>
    public void Recover()
    {
        if (GameMaster.GM.PC.transform.position.x > base.transform.position.x)
        {
            this.DIR = MotherBrain.DIRECTION.RIGHT;
            this.SpriteRen.flipX = false;
        }
        else
        {
            this.DIR = MotherBrain.DIRECTION.LEFT;
            this.SpriteRen.flipX = true;
        }
        this.Speed = 0;
        this.STATE = TIKI.STATUS.CHARGING;
        this.COLL.offset = Vector2.zero;
        this.COLL.size = new Vector2(32f, 48f);
    }

    /// <summary>
    /// With the nail in, a vault hit bounces the player and removes the nail, so the next vault hit
    /// deals damage.
    /// </summary>
    public void VaultHit()
    {
        if (this.NAIL != NAIL_STATE.IN)
            TakeDMG();
        else
            BOING();
    }

    /// <summary>
    /// Plays level sound 38 and pulls the nail out so NAIL_TIME stops mattering, then waits 20
    /// ticks in BOING_TIME.
    /// </summary>
    private void BOING()
    {
        GameMaster.GM.LEVEL.LEVEL_SFX(38);
        Speed = 0;
        ANIM.SetTrigger("BOING");
        NAIL = NAIL_STATE.OUT;

        FrameDelay = 20;
        this.Speed = 0f;
        this.STATE = TIKI.STATUS.BOING_TIME;
    }

    /// <summary>
    /// Left-type directions check for room 24 units to the left, all others 24 to the right; with
    /// room Speed becomes -2, otherwise 0. HP and NAIL are unchanged.
    /// </summary>
    public void FIREHIT(MotherBrain.DIRECTION D)
    {
        switch (D)
        {
            case MotherBrain.DIRECTION.LEFT:
            case MotherBrain.DIRECTION.DOWNLEFT:
            case MotherBrain.DIRECTION.UPLEFT:
                if (MotherBrain.MB.MoveCheck(base.transform.position, MotherBrain.DIRECTION.LEFT, false, 24))
                {
                    this.Speed = -2f;
                }
                else
                {
                    this.Speed = 0;
                }
                break;
            default:
                if (MotherBrain.MB.MoveCheck(base.transform.position, MotherBrain.DIRECTION.RIGHT, false, 24))
                {
                    this.Speed = -2f;
                }
                else
                {
                    this.Speed = 0;
                }
                break;
        }
    }

    /// <summary>
    /// Same handling as FIREHIT, keyed on the ball's DIR.
    /// </summary>
    public void BALL_HIT(JesterBall JB)
    {
        switch (JB.DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
            case MotherBrain.DIRECTION.DOWNLEFT:
            case MotherBrain.DIRECTION.UPLEFT:
                if (MotherBrain.MB.MoveCheck(base.transform.position, MotherBrain.DIRECTION.LEFT, false, 24))
                {
                    this.Speed = -2f;
                }
                else
                {
                    this.Speed = 0;
                }
                break;
            default:
                if (MotherBrain.MB.MoveCheck(base.transform.position, MotherBrain.DIRECTION.RIGHT, false, 24))
                {
                    this.Speed = -2f;
                }
                else
                {
                    this.Speed = 0;
                }
                break;
        }
    }

    /// <summary>
    /// At 0 HP, it turns off colliders and the first child, plays DEAD and sound 37, and runs the
    /// longshot check. It then waits 156 ticks; HOLLOW also notifies HARD_MODE. Otherwise it plays
    /// sound 53, pushes the nail in for 200 ticks and stuns for 30.
    /// </summary>
    private void TakeDMG()
    {
        this.HP--;
        if (this.HP <= 0)
        {
            this.COLL.enabled = false;
            // GetChild(0) needs at least one child under this object.
            base.transform.GetChild(0).gameObject.SetActive(false);
            ANIM.SetTrigger("DEAD");
            base.GetComponent<Collider2D>().enabled = false;
            MotherBrain.MB.PLAY_ENEMY_SFX(37);
            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
            FrameDelay = 156;
            this.STATE = TIKI.STATUS.DEAD;

            switch (MODE)
            {
                case Enemy.DIFFICULTY.NORMAL:
                    break;
                case Enemy.DIFFICULTY.HOLLOW:
                    base.GetComponent<HARD_MODE>().DEFEATED();
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    break;
            }

        }
        else
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(53);
            NAIL_TIME = 200;
            ANIM.SetTrigger("OW");
            NAIL = NAIL_STATE.IN;
            this.FrameDelay = 30;
            this.Speed = 0f;
            this.STATE = TIKI.STATUS.STUNNED;
        }
    }




    private enum GroundState
    {
        GROUNDED,
        FALLING
    }

    private enum NAIL_STATE
    {
        OUT,
        IN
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
        BOING_TIME,
        SAFE_BOING,
        LOCKED
    }
}
