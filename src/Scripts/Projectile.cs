/*
 * Moves a projectile on each physics tick according to its PROJ type and its STATE, then removes
 * it from the scene. Awake sets up the renderer and lifetime for each type and registers the
 * object with the active room. A few types fire at once from Awake; the others wait for a fire
 * method such as Fire, CUSTOM_FIRE, AIMED_FIRE, BG_FIRE, FIRE_TO or KNIFE_THROW to set direction,
 * speeds and STATE. Types that check walls spend ToMove and then call MovePrep, which probes ahead
 * with MotherBrain.MB.MoveCheck and either keeps going, turns, or calls Pop. Pop switches to DEAD,
 * and DEAD counts ToMove down before destroying the object.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    /// <summary>
    /// Current travel direction. Awake reads the serialized value for ICE_ARROW and AUTO, which
    /// fire at once. Fire, CUSTOM_FIRE and KNIFE_THROW overwrite it, and the bouncing types rewrite
    /// it as they hit walls.
    /// </summary>
    public MotherBrain.DIRECTION DIR;
    /// <summary>
    /// Used only inside MovePrep for SHARP_BOUNCER, as the side to probe before deciding whether to
    /// dive or mirror.
    /// </summary>
    private MotherBrain.DIRECTION SEND_DIR;
    /// <summary>
    /// Movement phase read by FixedUpdate. The field default is NULL, and FixedUpdate has no NULL
    /// case, so a projectile stays still until Awake or a fire method sets another state.
    /// </summary>
    private enum STATUS {
    NULL,
    MOVING,
    DEAD, 
        AIMED,
        BG,
        POST_BG,
        POP,
        BOLT_UP
    };

    /// <summary>
    /// Starts as NULL. Fire methods, MovePrep and Pop move it between MOVING, BG, POST_BG, POP,
    /// BOLT_UP and DEAD.
    /// </summary>
    private STATUS STATE;

    /// <summary>
    /// Distance budget left before MovePrep re-checks the path. Once Pop has run, it becomes a
    /// countdown of ticks until the object is destroyed.
    /// </summary>
    int ToMove;
    /// <summary>
    /// Distance per tick. Some types scale it by GameMaster.GM.TimeMulti and some do not. Fire
    /// doubles it under the arcade curse check, and CUSTOM_FIRE sets it from its X argument.
    /// </summary>
    public int Speed;
    /// <summary>
    /// Optional prefab that Pop spawns at the projectile's position and rotation.
    /// </summary>
    public GameObject FX;

    /// <summary>
    /// Target point for BG, set by BG_FIRE, and for POSITIONAL, set by FIRE_TO.
    /// </summary>
    Vector3 TAR;
    public enum PROJ_TYPE
    {
        NORM,
        BOUNCER,
        ANGLER,
        TRACKER,
        SHARP_BOUNCER,
        AIMED,
        BG,
        BOUNCING_SKULL,
        PLAYER,
        AUTO,
        SPARK,
        ICE_ARROW,
        BOOMERANG,
        LEADRA_BOLT,
        BOOK,
        POT_BOMB,
        POSITIONAL,
        BURST,
    }
    /// <summary>
    /// Chooses the behavior in Awake, FixedUpdate, MovePrep, Fire and Pop. Unity runs Awake inside
    /// Instantiate, so the value Awake switches on must already be stored on the prefab.
    /// </summary>
    public PROJ_TYPE PROJ;
    /// <summary>
    /// For BG, the step per tick that reaches TAR in exactly 66 ticks. For POT_BOMB and BOOK, the
    /// horizontal speed of the arc.
    /// </summary>
    float FLOAT_SPEED;

    /// <summary>
    /// Vertical velocity of the arcing types, with gravity subtracted each tick. BOOMERANG uses it
    /// as its signed horizontal velocity instead.
    /// </summary>
    float YSpeed;
    /// <summary>
    /// Amount BOOMERANG takes off YSpeed each tick, which turns it around.
    /// </summary>
    public float DRAG = 0.11f;

    /// <summary>
    /// Cached in Awake. SPARK, BOOMERANG and BG never cache one. BOUNCER, SHARP_BOUNCER and
    /// BOUNCING_SKULL flip it in MovePrep, so those types need a SpriteRenderer on the root object.
    /// </summary>
    SpriteRenderer SpriteRen;

    /// <summary>
    /// Number of wall or ground hits left before the projectile pops. BOUNCER and BOUNCING_SKULL
    /// share this one counter for every kind of hit.
    /// </summary>
    int Bounces;

    /// <summary>
    /// Tick countdown whose meaning depends on state: time to live while moving, travel time in BG,
    /// then the length of the POST_BG and POP windows.
    /// </summary>
    int LIFETIME;
    /// <summary>
    /// When true, Fire leaves the SpriteRenderer's flipX as it is instead of matching it to the
    /// direction.
    /// </summary>
    public bool IGNORE_ADAPT_REN;
    /// <summary>
    /// Sets per-type defaults, then ties the projectile to the active room. Bounces is reset to 4
    /// after the switch, so ICE_ARROW and AUTO, which already fired inside the switch, still end
    /// with 4.
    /// </summary>
    void Awake()
    {
        // Counts FixedUpdate ticks, not seconds. AIMED and BOOMERANG shorten it to 240, and SPARK
        // to 180.
        LIFETIME = 800;
        switch (PROJ) {
            case PROJ_TYPE.AIMED:
                LIFETIME = 240;
                // AIMED draws through its first child because AIMED_FIRE rotates the root toward
                // its target while keeping the child unrotated.
                SpriteRen = transform.GetChild(0).GetComponent<SpriteRenderer>();
                break;
            case PROJ_TYPE.ICE_ARROW:
                SpriteRen = GetComponent<SpriteRenderer>();
                // ICE_ARROW and AUTO fire in the serialized DIR as soon as they spawn. Fire ends
                // with MovePrep, so a wall within 16 units pops them right away.
                Fire(DIR);
                break;
            case PROJ_TYPE.LEADRA_BOLT:
                SpriteRen = GetComponent<SpriteRenderer>();
                GetComponent<Animator>().SetTrigger("BG");
                // LEADRA_BOLT starts by rising, with no fire call needed. FixedUpdate's BOLT_UP
                // case later repositions it and fires it downward.
                STATE = STATUS.BOLT_UP;
                break;
            case PROJ_TYPE.AUTO:
                SpriteRen = GetComponent<SpriteRenderer>();
                Fire(DIR);
                break;
            case PROJ_TYPE.SPARK:
                LIFETIME = 60 * 3;
                break;
            case PROJ_TYPE.BOOMERANG:
                LIFETIME = 240;
                break;
            // BG moves its root freely and pixel-locks its first child in FixedUpdate, so no root
            // renderer is cached.
            case PROJ_TYPE.BG:
                break;
            default:
                SpriteRen = GetComponent<SpriteRenderer>();
                break;
        }
        if(GameMaster.GM.ActiveRoom != null)
        {
            // POSITIONAL is the only type not added to the room's list through ADD_TO_OBS.
            if(PROJ != PROJ_TYPE.POSITIONAL)
            GameMaster.GM.ActiveRoom.ADD_TO_OBS(gameObject);
        }
        else
        {
            // With no active room the projectile is removed. Unity defers Destroy until the end of
            // the frame, so the rest of Awake still runs.
            Destroy(gameObject);
        }
        Bounces = 4;
    }

    /// <summary>
    /// Advances the projectile one physics step. Most per-tick amounts are multiplied by
    /// GameMaster.GM.TimeMulti, but the arc, bounce and homing-timer counters tick by fixed
    /// amounts.
    /// </summary>
    void FixedUpdate()
    {
        switch (STATE)
        {
            // Rises 2 units per tick. Once the local height passes 72, the bolt is moved above the
            // grid column of GameMaster.GM.PC's x, 88 above the room's origin, and dropped.
            case STATUS.BOLT_UP:
                transform.position += Vector3.up * 2;
                if (transform.localPosition.y > 72)
                {
                    GetComponent<Collider2D>().enabled = true;
                    transform.position = new Vector3(MotherBrain.MB.INT_TO_8GRID(Mathf.RoundToInt(GameMaster.GM.PC.transform.position.x)), 
                        GameMaster.GM.ActiveRoom.transform.position.y + 88, 
                        0);
                    GetComponent<Animator>().SetTrigger("FALL");
                    // Fire(DOWN) runs MovePrep, which sets STATE to MOVING or, if blocked, DEAD
                    // through Pop. That state change is what stops the rise from repeating.
                    Fire(MotherBrain.DIRECTION.DOWN);
                }
                break;
            // After Pop, ToMove starts at 30 and drops by TimeMulti rounded to the nearest integer
            // each tick. At TimeMulti 1 that leaves 30 ticks for the pop animation before removal.
            case STATUS.DEAD:
                ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);

                if(ToMove <= 0)
                {
                    Destroy(gameObject);
                }
                break;
            // Glides toward TAR at the FLOAT_SPEED set by BG_FIRE. For example, 132 units away
            // gives FLOAT_SPEED 2, so at TimeMulti 1 it arrives just as the 66-tick LIFETIME runs
            // out.
            case STATUS.BG:
                transform.position = Vector3.MoveTowards(transform.position, TAR, GameMaster.GM.TimeMulti * FLOAT_SPEED);
                // Only the child snaps to pixels, so the root keeps its exact fractional path
                // while the visible sprite stays on the pixel grid.
                transform.GetChild(0).transform.position = MotherBrain.MB.PixelLock(transform.position);
                 
                LIFETIME--;
                if(LIFETIME <= 0)
                {
                    GameMaster.GM.LoadSFX(88);
                    GetComponent<Collider2D>().enabled = true;
                    // The collider is switched on only now, for 12 ticks at the target point.
                    // POST_BG then switches it off and POP waits 30 ticks.
                    LIFETIME = 12;
                    STATE = STATUS.POST_BG;
                }

                break;
            case STATUS.POST_BG:

                LIFETIME--;
                if (LIFETIME <= 0)
                {
                    GetComponent<Collider2D>().enabled = false;
                    LIFETIME = 30;
                    STATE = STATUS.POP;
                }

                break;
            // Final wait before removal, reached from POST_BG or from BOOMERANG's timeout. The
            // collider is already off here, and no FX or POP trigger is sent.
            case STATUS.POP:

                LIFETIME--;
                if(LIFETIME <= 0)
                {
                    Destroy(gameObject);
                }

                
                    break;
            case STATUS.MOVING:
            switch (PROJ)
            {
                    // Rises at Speed times TimeMulti and is removed, without popping, once it is
                    // more than 140 above the main camera.
                    case PROJ_TYPE.BURST:
                        transform.position += Vector3.up * (Speed * GameMaster.GM.TimeMulti);
                    if (transform.position.y > GameMaster.GM.MainCamera.transform.position.y + 140)
                        {
                            Destroy(gameObject);
                        }
                        break;
                    case PROJ_TYPE.POSITIONAL:
                        // Moves toward TAR and then pixel-locks. Unity's Vector3 equality allows a
                        // tiny tolerance, so Pop fires once the locked position reaches TAR.
                        transform.position = MotherBrain.MB.PixelLock(Vector3.MoveTowards(transform.position, TAR, Speed * GameMaster.GM.TimeMulti));
                    if(transform.position == TAR)
                        {
                            Pop();
                        }
                        break;
                    case PROJ_TYPE.POT_BOMB:
                        // POT_BOMB and BOOK share the same arc: a fixed horizontal step of
                        // FLOAT_SPEED whose sign comes from DIR, plus YSpeed vertically.
                        if(DIR == MotherBrain.DIRECTION.LEFT)
                            transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * -FLOAT_SPEED + Vector3.up * YSpeed);
                        else
                            transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * FLOAT_SPEED + Vector3.up * YSpeed);

                        // Gravity of 0.22 per tick, with rise capped at 8 and fall at 6.5. For
                        // example, YSpeed 6 reaches its peak after about 27 ticks.
                        YSpeed = Mathf.Clamp(YSpeed - .22f, -6.5f, 8f);

                        // POT_BOMB pops on touching ground within 8 units. BOOK in the next case
                        // ignores ground and only leaves by falling below the camera.
                        if (MotherBrain.MB.GROUND_CHECK(8, transform))
                        {
                            Pop();
                        }
                        break;
                    case PROJ_TYPE.BOOK:
                        if(DIR == MotherBrain.DIRECTION.LEFT)
                            transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * -FLOAT_SPEED + Vector3.up * YSpeed);
                        else
                            transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * FLOAT_SPEED + Vector3.up * YSpeed);

                        YSpeed = Mathf.Clamp(YSpeed - .22f, -6.5f, 8f);

                        // A book more than 88 below the camera is destroyed directly, with no Pop,
                        // animation or FX.
                        if (transform.position.y < GameMaster.GM.MainCamera.transform.position.y - 88)
                        {
                            Destroy(gameObject);
                        }
                        break;
                    case PROJ_TYPE.BOOMERANG:
                        // YSpeed is the horizontal velocity here. Fire starts it at Speed, and
                        // DRAG pulls it through zero so the projectile comes back. For example,
                        // with YSpeed 4 and DRAG 0.11 the direction reverses after about 37 ticks,
                        // and the clamp limits the return to Speed.
                        YSpeed = Mathf.Clamp(YSpeed - DRAG, -Speed, Speed);

                        if (DIR == MotherBrain.DIRECTION.LEFT)
                            transform.position = MotherBrain.MB.PixelLock(transform.position - Vector3.right * YSpeed);
                        else
                            transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.right * YSpeed);

                        // The timeout goes straight to POP rather than calling Pop, so a boomerang
                        // ends with no FX and no POP trigger.
                        LIFETIME--;
                        if(LIFETIME <= 0)
                        {
                            GetComponent<Collider2D>().enabled = false;
                            LIFETIME = 30;
                            STATE = STATUS.POP;
                        }
                        break;
                    case PROJ_TYPE.BOUNCING_SKULL:
                        // Travels diagonally by Speed per tick, without TimeMulti. ToMove 8 at
                        // Speed 2 means MovePrep re-probes the walls every 4 ticks.
                        ToMove -= Mathf.RoundToInt(Speed);

                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.UPLEFT:
                                transform.position = transform.position + new Vector3(-1, 1, 0) * Speed;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                transform.position = transform.position + new Vector3(1, 1, 0) * Speed;
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                transform.position = transform.position + new Vector3(-1, -1, 0) * Speed;
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                transform.position = transform.position + new Vector3(1, -1, 0) * Speed;
                                break;
                        }

                        if (ToMove <= 0)
                        {
                            MovePrep();
                        }
                        break;
                    case PROJ_TYPE.SPARK:

                        // Homes on GameMaster.GM.PC at TimeMulti units per tick, aiming 16 units
                        // lower when PC's PSTATUS is CROUCH.
                        if(GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.CROUCH)
                            transform.position = Vector3.MoveTowards(transform.position, GameMaster.GM.PC.transform.position - Vector3.up * 16, GameMaster.GM.TimeMulti);
                        else
                            transform.position = Vector3.MoveTowards(transform.position, GameMaster.GM.PC.transform.position, GameMaster.GM.TimeMulti);

                        ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);

                        // Each time the ToMove budget runs out, POP_CHECK decides whether to burst
                        // here. If it says no, the spark re-checks after 8 more units. The first
                        // check comes after the 16 that MovePrep set when it was fired.
                        if (ToMove <= 0)
                        {
                            if (MotherBrain.MB.POP_CHECK(transform))
                            {
                                Pop();
                            }
                            else
                            {
                                ToMove = 8;
                            }
                        }

                        // Whatever POP_CHECK says, the spark pops when its 180-tick LIFETIME from
                        // Awake ends.
                        LIFETIME--;
                        if(LIFETIME <= 0)
                        {
                            Pop();
                        }

                        break;
                    case PROJ_TYPE.SHARP_BOUNCER:
                        LIFETIME--;
                       
                        // Like BOUNCING_SKULL it spends ToMove on diagonal travel, but downward
                        // diagonals also check for ground 16 below and turn upward on the same
                        // side when they find it.
                        ToMove -= Mathf.RoundToInt(Speed);

                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.UPLEFT:
                                transform.position = transform.position + new Vector3(-1, 1, 0) * Speed;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                transform.position = transform.position + new Vector3(1, 1, 0) * Speed;
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                transform.position = transform.position + new Vector3(-1, -1, 0) * Speed;
                                if(MotherBrain.MB.GROUND_CHECK(16, transform))
                                {
                                    print("GROUNDED");
                                    DIR = MotherBrain.DIRECTION.UPLEFT;
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                transform.position = transform.position + new Vector3(1, -1, 0) * Speed;
                                if (MotherBrain.MB.GROUND_CHECK(16, transform))
                                {
                                    print("GROUNDED");
                                    DIR = MotherBrain.DIRECTION.UPRIGHT;
                                }
                                break;
                        }

                        if (ToMove <= 0)
                        {
                            MovePrep();
                        }
                        break;
                    case PROJ_TYPE.BOUNCER:
                        // BOUNCER counts down its 800-tick life from Awake and pops when it ends,
                        // even if bounces are left.
                        LIFETIME--;
                        switch (STATE)
                        {
                            case STATUS.MOVING:

                                ToMove -= Mathf.RoundToInt(Speed);

                                switch (DIR)
                                {
                                    case MotherBrain.DIRECTION.LEFT:
                                        // Horizontal step of Speed plus vertical YSpeed,
                                        // pixel-locked. Fire starts YSpeed at 3.
                                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSpeed - Vector3.right * Speed);
                                        break;
                                    case MotherBrain.DIRECTION.RIGHT:
                                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSpeed + Vector3.right * Speed);
                                        break;
                                }

                                // Gravity of 0.16 per tick, with rise capped at 6 and fall at 4.5.
                                YSpeed = Mathf.Clamp(YSpeed - .16f, -4.5f, 6f);

                                // Each ground touch spends a bounce and relaunches at YSpeed 3. It
                                // pops instead when bounces run out or when it is lower than the
                                // room's origin minus 8 times the room's y scale.
                                if (MotherBrain.MB.GROUND_CHECK(8, transform))
                                {
                                    Bounces--;
                                    if(Bounces <= 0)
                                    {
                                        Pop();
                                    }
                                    else if(transform.position.y < GameMaster.GM.ActiveRoom.transform.position.y - GameMaster.GM.ActiveRoom.transform.localScale.y * 8)
                                    {
                                        Pop();
                                    }
                                    else
                                    YSpeed = 3f;
                                }

                                // A blocked space 16 above forces a downward YSpeed of -2 so the
                                // arc does not go through the ceiling.
                                if (!MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                                {
                                    YSpeed = -2f;
                                }

                                // Wall checks for BOUNCER happen in MovePrep every 8 units of
                                // horizontal travel, and each wall hit also spends a bounce.
                                if (ToMove <= 0)
                                {
                                    MovePrep();
                                }

                                if (LIFETIME <= 0)
                                {
                                    Pop();
                                }
                                break;
                            case STATUS.DEAD:
                                ToMove -= Mathf.RoundToInt(Speed * GameMaster.GM.TimeMulti);

                                if (ToMove <= 0)
                                {
                                    Destroy(gameObject);
                                }
                                break;
                        }
                        break;
                    case PROJ_TYPE.AIMED:

                        // Flies along transform.right, which AIMED_FIRE pointed at
                        // GameMaster.GM.PC. After its 240-tick LIFETIME it is removed without a
                        // pop.
                        transform.position += transform.right * GameMaster.GM.TimeMulti * Speed;

                        LIFETIME--;

                        if(LIFETIME <= 0)
                        {
                            Destroy(gameObject);
                        }
                        break;
                    default:
                        switch (STATE)
                        {
                            case STATUS.MOVING:
                                // Straight movers spend Speed times TimeMulti, rounded, from
                                // ToMove each tick. For example, Speed 2 at TimeMulti 1 uses up
                                // MovePrep's 16 in 8 ticks before the next wall probe.
                                ToMove -= Mathf.RoundToInt(Speed * GameMaster.GM.TimeMulti);

                                switch (DIR)
                                {
                                    case MotherBrain.DIRECTION.LEFT:
                                        transform.position -= Vector3.right * (Speed * GameMaster.GM.TimeMulti);
                                        break;
                                    case MotherBrain.DIRECTION.RIGHT:
                                        transform.position += Vector3.right * (Speed * GameMaster.GM.TimeMulti);

                                        break;
                                    case MotherBrain.DIRECTION.DOWN:
                                        transform.position -= Vector3.up * (Speed * GameMaster.GM.TimeMulti);
                                        break;
                                    case MotherBrain.DIRECTION.UP:
                                        transform.position += Vector3.up * (Speed * GameMaster.GM.TimeMulti);

                                        break;
                                    case MotherBrain.DIRECTION.UPLEFT:
                                        // Diagonals move the full step on both axes, so their
                                        // actual speed is about 1.41 times Speed.
                                        transform.position += -Vector3.right * (Speed * GameMaster.GM.TimeMulti);
                                        transform.position += (Vector3.up * (Speed * GameMaster.GM.TimeMulti));

                                        break;
                                    case MotherBrain.DIRECTION.UPRIGHT:
                                        transform.position += (Vector3.right * (Speed * GameMaster.GM.TimeMulti));
                                        transform.position += (Vector3.up * (Speed * GameMaster.GM.TimeMulti));

                                        break;
                                    case MotherBrain.DIRECTION.DOWNLEFT:
                                        transform.position += -(Vector3.up * (Speed * GameMaster.GM.TimeMulti));
                                        transform.position += -(Vector3.right * (Speed * GameMaster.GM.TimeMulti));
                                        break;
                                    case MotherBrain.DIRECTION.DOWNRIGHT:
                                        transform.position += -(Vector3.up * (Speed * GameMaster.GM.TimeMulti));
                                        transform.position += (Vector3.right * (Speed * GameMaster.GM.TimeMulti));

                                        break;
                                }

                                if (ToMove <= 0)
                                {
                                    MovePrep();
                                }
                                break;
                            case STATUS.DEAD:
                                ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);

                                if (ToMove <= 0)
                                {
                                    Destroy(gameObject);
                                }
                                break;
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Runs whenever a projectile is fired or uses up its ToMove budget. It probes the tiles ahead
    /// with MoveCheck and, depending on the type, refills ToMove, changes DIR, flips the sprite or
    /// calls Pop.
    /// </summary>
    void MovePrep()
    {
       
        switch (PROJ)
        {
            case PROJ_TYPE.BOUNCING_SKULL:

                // For each diagonal it checks the vertical side first, then the horizontal side.
                // If both are open, the direction is kept. A blocked side is mirrored, and if both
                // are blocked it reverses fully. Every change of course costs exactly one bounce,
                // a corner included.
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.UPLEFT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                            {
                                // flipX is true whenever the new direction heads left, so the
                                // sprite faces where it is going.
                                SpriteRen.flipX = true;
                                DIR = MotherBrain.DIRECTION.UPLEFT;
                            }
                            else
                            {
                                SpriteRen.flipX = false;
                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                                Bounces--;
                            }
                        }
                        else if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                        {
                            SpriteRen.flipX = true;
                            DIR = MotherBrain.DIRECTION.DOWNLEFT;
                            Bounces--;
                        }
                        else
                        {
                            SpriteRen.flipX = false;
                            DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            Bounces--;
                        }
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.DOWN, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                            {
                                SpriteRen.flipX = true;
                                DIR = MotherBrain.DIRECTION.DOWNLEFT;
                            }
                            else
                            {
                                SpriteRen.flipX = false;
                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                Bounces--;
                            }
                        }
                        else if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                        {
                            SpriteRen.flipX = true;
                            DIR = MotherBrain.DIRECTION.UPLEFT;
                            Bounces--;
                        }
                        else
                        {
                            SpriteRen.flipX = false;
                            DIR = MotherBrain.DIRECTION.UPRIGHT;
                            Bounces--;
                        }
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                            {
                                SpriteRen.flipX = false;
                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else
                            {
                                SpriteRen.flipX = true;
                                DIR = MotherBrain.DIRECTION.UPLEFT;
                                Bounces--;
                            }
                        }
                        else if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                        {
                            SpriteRen.flipX = false;
                            DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            Bounces--;
                        }
                        else
                        {
                            SpriteRen.flipX = true;
                            DIR = MotherBrain.DIRECTION.DOWNLEFT;
                            Bounces--;
                        }
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.DOWN, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                            {
                                SpriteRen.flipX = false;
                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                            else
                            {
                                SpriteRen.flipX = true;
                                DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                Bounces--;
                            }
                        }
                        else if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                        {
                            SpriteRen.flipX = false;
                            DIR = MotherBrain.DIRECTION.UPRIGHT;
                            Bounces--;
                        }
                        else
                        {
                            SpriteRen.flipX = true;
                            DIR = MotherBrain.DIRECTION.UPLEFT;
                            Bounces--;
                        }
                        break;
                }

                ToMove = 8;

                // The skull pops once bounces reach zero. The early return keeps STATE at the DEAD
                // that Pop set, instead of resetting it to MOVING.
                if (Bounces <= 0)
                {
                    Pop();
                    return;
                }

                STATE = STATUS.MOVING;

                break;
            case PROJ_TYPE.BOUNCER:
                // Probes 8 units ahead in DIR. Open space refills ToMove with 8. A wall spends a
                // bounce and reverses LEFT and RIGHT, or pops when no bounces remain. Only LEFT
                // and RIGHT are reversed.
                if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 8))
                {
                    ToMove = 8;
                    return;
                }
                else
                {
                    Bounces--;
                    if (Bounces > 0)
                    {
                        SpriteRen.flipX = !SpriteRen.flipX;
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                DIR = MotherBrain.DIRECTION.RIGHT;
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                DIR = MotherBrain.DIRECTION.LEFT;
                                break;                           
                        }
                        ToMove = 8;
                    }
                    else
                    {
                        Pop();
                    }
                }
                break;
            case PROJ_TYPE.SHARP_BOUNCER:
                STATE = STATUS.MOVING;

                // Maps the diagonal to the side to probe: UPLEFT and DOWNRIGHT probe RIGHT, while
                // UPRIGHT and DOWNLEFT probe LEFT.
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.UPLEFT:
                        SEND_DIR = MotherBrain.DIRECTION.RIGHT;
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        SEND_DIR = MotherBrain.DIRECTION.LEFT;
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        SEND_DIR = MotherBrain.DIRECTION.LEFT;
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        SEND_DIR = MotherBrain.DIRECTION.RIGHT;
                        break;
                }

                // If the probed side is open, upward diagonals turn downward on the same
                // horizontal side, and downward ones keep going. For example, UPLEFT with the
                // right side clear becomes DOWNLEFT.
                if (MotherBrain.MB.MoveCheck(transform.position, SEND_DIR, false, 16))
                {

                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.UPLEFT:
                            DIR = MotherBrain.DIRECTION.DOWNLEFT;
                            break;
                        case MotherBrain.DIRECTION.UPRIGHT:
                            DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            break;
                    }

                    ToMove = 8;
                }
                else
                {
                    // If the probed side is blocked, the horizontal part is mirrored and the
                    // sprite flipped, and ToMove is refilled with 8. SHARP_BOUNCER never spends
                    // bounces.
                    SpriteRen.flipX = !SpriteRen.flipX;

                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.UPLEFT:
                            DIR = MotherBrain.DIRECTION.UPRIGHT;
                            break;
                        case MotherBrain.DIRECTION.UPRIGHT:
                            DIR = MotherBrain.DIRECTION.UPLEFT;
                            break;
                        case MotherBrain.DIRECTION.DOWNLEFT:
                            DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            break;
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                            DIR = MotherBrain.DIRECTION.DOWNLEFT;
                            break;
                    }

                    ToMove = 8;
                }
                break;
            // BOOMERANG does not probe walls at all. It is driven only by DRAG and its LIFETIME.
            case PROJ_TYPE.BOOMERANG:
                break;
            default:
                // Straight movers probe 16 units ahead. Open space continues with a 16-unit
                // budget. A blocked path pops the projectile, including right at launch when fired
                // against a wall.
                if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
                {
                    ToMove = 16;
                    STATE = STATUS.MOVING;
                }
                else
                {
                    Pop();
                }
                break;
        }
    }

    /// <summary>
    /// Turns the root so transform.right points at GameMaster.GM.PC's position and sets STATE to
    /// MOVING. Unlike Fire, it does not call MovePrep, so there is no wall probe.
    /// </summary>
    public void AIMED_FIRE()
    {
        transform.right = GameMaster.GM.PC.transform.position - transform.position;

        // Setting the child's world rotation to identity keeps the sprite upright while the parent
        // is rotated toward the target.
        transform.GetChild(0).rotation = Quaternion.Euler(Vector3.zero);

        STATE = STATUS.MOVING;
    }

    /// <summary>
    /// Starts BG's timed glide. The target is GameMaster.GM.PC's position, 20 units lower when PC's
    /// PSTATUS is CROUCH.
    /// </summary>
    public void BG_FIRE()
    {

        if (GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.CROUCH)
        {
            TAR = GameMaster.GM.PC.transform.position - Vector3.up * 20;
        }
        else
        {
            TAR = GameMaster.GM.PC.transform.position;
        }

        // Spreads the distance over the 66-tick LIFETIME. For example, 99 units gives a
        // FLOAT_SPEED of 1.5 per tick at TimeMulti 1.
        FLOAT_SPEED = Vector3.Distance(transform.position, TAR) / 66;

        LIFETIME = 66;
        STATE = STATUS.BG;
    }

    /// <summary>
    /// Like Fire, but the caller supplies the speeds: X becomes Speed and Y becomes YSpeed. Both
    /// are doubled under the same arcade curse check that Fire uses.
    /// </summary>
    public void CUSTOM_FIRE(MotherBrain.DIRECTION D, int X, int Y)
    {
        DIR = D;
        // Only LEFT sets flipX here. Other directions keep the renderer's current flip, and
        // IGNORE_ADAPT_REN is not consulted.
        switch (D)
        {
            case MotherBrain.DIRECTION.LEFT:
                GetComponent<SpriteRenderer>().flipX = true;
                break;
            case MotherBrain.DIRECTION.RIGHT:

                break;
        }
        // Only these five types get STATE MOVING directly. Others rely on MovePrep, which sets
        // MOVING for straight movers or pops them when blocked.
        switch (PROJ)
        {
            case PROJ_TYPE.BOUNCER:
                Bounces = 4;
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.NORM:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.TRACKER:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.ANGLER:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.AIMED:
                STATE = STATUS.MOVING;
                break;
        }
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            // In arcade mode, when the save's ARCADE.CURSES entry at index 8 is QUESTCOMPLETE,
            // both speeds are doubled. For example, X 3 and Y 2 become Speed 6 and YSpeed 4.
            if (GameMaster.GM.Save.ARCADE.CURSES[8] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                YSpeed = Y * 2;
                Speed = X * 2;
            }
            else
            {
                YSpeed = Y;
                Speed = X;
            }
        }
        else
        {
            YSpeed = Y;
            Speed = X;
        }
        // Probes the path at once, so a shot fired into a wall pops before it ever moves.
        MovePrep();
    }

    /// <summary>
    /// Enables the collider and sends the projectile toward a fixed point T. It does not call
    /// MovePrep; POSITIONAL's FixedUpdate case pops it on arrival.
    /// </summary>
    public void FIRE_TO(Vector3 T)
    {
        GetComponent<Collider2D>().enabled = true;
        TAR = T;
        STATE = STATUS.MOVING;
    }

    /// <summary>
    /// Launches an arc with DIR fixed at UPRIGHT. Unity's integer Random.Range excludes its
    /// maximum, so FLOAT_SPEED is -1 or 0 and YSpeed is 7 or 8.
    /// </summary>
    public void KNIFE_THROW()
    {
        DIR = MotherBrain.DIRECTION.UPRIGHT;
        FLOAT_SPEED = Random.Range(-1, 1);
        GetComponent<SpriteRenderer>().flipX = false;
        YSpeed = Random.Range(7, 9);
        STATE = STATUS.MOVING;
    }

    /// <summary>
    /// Main launch path. It sets DIR, matches the sprite flip to the direction, seeds the per-type
    /// speeds and STATE, applies the arcade speed doubling, then runs MovePrep to check the first
    /// stretch of path.
    /// </summary>
    public void Fire(MotherBrain.DIRECTION D)
    {
        DIR = D;
        // Directions heading left flip the sprite and all others unflip it, unless
        // IGNORE_ADAPT_REN is set.
        if (!IGNORE_ADAPT_REN)
        {
            switch (D)
            {
                case MotherBrain.DIRECTION.LEFT:
                    GetComponent<SpriteRenderer>().flipX = true;
                    break;
                case MotherBrain.DIRECTION.UPLEFT:
                    GetComponent<SpriteRenderer>().flipX = true;
                    break;
                case MotherBrain.DIRECTION.DOWNLEFT:
                    GetComponent<SpriteRenderer>().flipX = true;
                    break;
                default:
                    GetComponent<SpriteRenderer>().flipX = false;
                    break;
            }
        }

        switch (PROJ)
        {
            case PROJ_TYPE.BOUNCER:
                // BOUNCER is rearmed with 4 bounces and an initial upward YSpeed of 3 each time it
                // is fired.
                Bounces = 4;
                YSpeed = 3;
                STATE = STATUS.MOVING;
                break;
           
            case PROJ_TYPE.SPARK:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.NORM:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.TRACKER:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.ANGLER:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.AIMED:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.AUTO:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.BURST:
                GetComponent<Collider2D>().enabled = true;
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.POT_BOMB:
                YSpeed = Random.Range(6, 7);
                FLOAT_SPEED = Random.Range(3, 4);
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.BOOK:
                // The integer Random.Range gives BOOK a launch speed of 3 to 7 on each axis.
                YSpeed = Random.Range(3, 8);
                FLOAT_SPEED = Random.Range(3, 8);
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.BOOMERANG:
                // The boomerang's starting velocity is copied before the arcade doubling below.
                // For example, Speed 3 starts at 3 outward but can reach 6 on the return, because
                // the clamp uses the doubled Speed.
                YSpeed = Speed;
                STATE = STATUS.MOVING;
                break;
        }

        if(GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            if (GameMaster.GM.Save.ARCADE.CURSES[8] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                // Only Speed is doubled here. YSpeed and FLOAT_SPEED keep the values set above.
                Speed *= 2;
            }
        }

        // For most types this probe decides whether the projectile starts MOVING or pops on the
        // spot. For BOOMERANG it does nothing.
        MovePrep();
    }

    public void LANCE_THROW(MotherBrain.DIRECTION D)
    {
        
    }

    /// <summary>
    /// Ends active flight: STATE becomes DEAD, ToMove 30 becomes the removal countdown, and the
    /// collider is switched off so it stops hitting things.
    /// </summary>
    public void Pop()
    {
        STATE = STATUS.DEAD;
        ToMove = 30;

        GetComponent<Collider2D>().enabled = false;

        // AIMED triggers POP on its child's Animator, and LEADRA_BOLT also plays enemy sound 90.
        // ICE_ARROW and POT_BOMB send no trigger. Every other type triggers POP on the root's
        // Animator, so those types need one.
        switch (PROJ)
        {
            case PROJ_TYPE.AIMED:

                transform.GetChild(0).GetComponent<Animator>().SetTrigger("POP");

                break;
            case PROJ_TYPE.LEADRA_BOLT:
                MotherBrain.MB.PLAY_ENEMY_SFX(90);
                GetComponent<Animator>().SetTrigger("POP");
                break;
            case PROJ_TYPE.ICE_ARROW:
                break;
            case PROJ_TYPE.POT_BOMB:
                break;
            default:
                GetComponent<Animator>().SetTrigger("POP");
                break;
        }

        // A Unity object is false when unassigned, so FX is spawned only if a prefab was set. It
        // takes the projectile's current position and rotation.
        if (FX)
        {
            Instantiate(FX, transform.position, transform.rotation);
        }
    }
}
