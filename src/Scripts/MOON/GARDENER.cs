/*
 * Runs a boss with three HP as a per-tick state machine. After AGRO it takes off, drops seed
 * volleys and paces across the room until a ball knocks it down. Once grounded it punches and
 * throws shovel volleys, one extra for each ball hit counted in BULLY_COUNTER, then takes off
 * again. FIREHIT, DAMAGED and landing on Water each cost one HP and send it up and back down at
 * the room centre. The last hit kills it, and the level completes once the player stands grounded
 * and alive.
 */
using System.Collections.Generic;
using UnityEngine;

public class GARDENER : MonoBehaviour
{
    private Vector3 ANCHOR, TARGET;
    private int XSPEED;
    private float YSPEED;
    private int FRAMES, SHOVEL_CLIP;
    private bool SHOVELED;
    /// <summary>
    /// KNOCKDOWN and a bonk in TAKEOFF add one, FIREHIT and DAMAGED clear it, and SHOVEL_SLING
    /// turns it into the volley count.
    /// </summary>
    private int BULLY_COUNTER; //ONE BULLY ENOUGH ENOUGH ANNOYS THE JERK THEY CANT FOCUS SHOVEL NUMB.
    private MotherBrain.DIRECTION FACING;
    private SpriteRenderer SpriteRen;
    private Animator ANIM;
    RaycastHit2D RayL, RayR;
    public LayerMask GROUND_CHECKS;
    /// <summary>
    /// STATE starts at IDLE, the first value, which only runs the spike timer until AGRO calls
    /// COMPLETE.
    /// </summary>
    enum STATUS { IDLE, BOMB_RELOAD, OW_UP, OW_DOWN, PUNCHING, SEED_DEL, SHOVEL_DEL, FALLING, BUTTHURT, TAKEOFF, FLYING, POST_SHOVEL, DEAD, LOCKED}
    STATUS STATE;
    public List<VINE_FIST> CROSS_VINES;
    public List<HAZARD_CANNON> LEFT_SHOVEL, RIGHT_SHOVEL, SEEDS;
    int DICE;
    public REACTIVE_SPIKE LEFT, MID, RIGHT;
    int SPIKE_TIMER;
    private void Awake()
    {
        HP= 3;
        ANCHOR = GameMaster.GM.ActiveRoom.transform.position;
        SpriteRen = GetComponent<SpriteRenderer>();
        ANIM = GetComponent<Animator>();
        FACING = MotherBrain.DIRECTION.RIGHT;
        GameMaster.GM.MOONSHINE_CUTSCENE(true, this);
    }

    int HP = 3;
    bool MID_NEXT = true;

    private void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.DEAD:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    // After the one-second countdown this is retried every tick until the player
                    // is grounded and alive; LOCKED then stops it repeating.
                    if (GameMaster.GM.PC.Grounded && GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                    {
                        GameMaster.GM.GrantAchievement(2);
                        STATE = STATUS.LOCKED;
                        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                        GameMaster.GM.LevelComplete(true);
                    }
                }
                break;
            case STATUS.PUNCHING:
            case STATUS.LOCKED:
                break;
            default:
                // Flips MID_NEXT at an interval that shrinks as HP drops: eight seconds at HP 3,
                // four at HP 2, and eight thirds of a second at HP 1.
                SPIKE_TIMER++;
                if (SPIKE_TIMER >= (CONSTS.ONESEC*8)/(4 - HP))
                {
                    SPIKE_TIMER = 0;
                    MID_NEXT = !MID_NEXT;
                }
                break;
        }

        
        switch (STATE)
        {
            // Falls by YSPEED with pixel locking, then gravity lowers YSPEED by 0.11 within -4.5
            // to 6, and GROUND_CHECK ends the fall.
            case STATUS.FALLING:
                
                transform.position = MotherBrain.MB.PixelLock(transform.position + (Vector3.up * YSPEED ));
                YSPEED = Mathf.Clamp(YSPEED - 0.11f, -4.5f, 6f);
                
                GROUND_CHECK();
                break;
            case STATUS.SEED_DEL:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(81);
                    foreach (HAZARD_CANNON SEED in SEEDS)
                    {
                        SEED.COMMAND_FIRE();
                    }
                    FRAMES = CONSTS.ONESEC + (CONSTS.ONESEC / 2);
                    STATE = STATUS.BOMB_RELOAD;
                }
                break;
            case STATUS.BOMB_RELOAD:
                // Paces at one unit per tick, scaled by TimeMulti, between points 96 left and
                // right of the room centre, flipping at each end. When the 1.5-second timer runs
                // out it seeds again from wherever it is, so this loop repeats until a ball knocks
                // it down.
                transform.position = Vector3.MoveTowards(transform.position, TARGET, 1 * GameMaster.GM.TimeMulti);
                if(transform.position == TARGET)
                {
                    if(FACING == MotherBrain.DIRECTION.LEFT)
                    {
                        TARGET = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x + 96, transform.position.y, 0);
                    }
                    else
                    {
                        TARGET = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x - 96, transform.position.y, 0);
                    }
                    FLIP();
                }
                FRAMES--;
                if(FRAMES <= 0)
                {
                    //ALREADY FLIPPED
                    ANIM.SetTrigger("SEED");
                    FRAMES = 12;
                    STATE = STATUS.SEED_DEL;
                }
                break;

            case STATUS.OW_UP:
                // At the top it is moved to the room's centre x and falls through OW_DOWN, landing
                // through GROUND_CHECK just like a knockdown.
                transform.position = Vector3.MoveTowards(transform.position, TARGET, 4 * GameMaster.GM.TimeMulti);
                if (transform.position == TARGET)
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    ANIM.SetBool("FALLING", true);
                    
                    transform.position = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x, transform.position.y, 0);
                    

                    TARGET = new Vector3(transform.position.x, GameMaster.GM.ActiveRoom.transform.position.y - 24, 0);
                    STATE = STATUS.OW_DOWN;
                }
                break;
            case STATUS.OW_DOWN:
                transform.position = MotherBrain.MB.PixelLock(transform.position + (Vector3.up * YSPEED));
                YSPEED = Mathf.Clamp(YSPEED - 0.11f, -4.5f, 6f);
                GROUND_CHECK();
                break;
            case STATUS.BUTTHURT:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    SHOVEL_SLING(true);
                }
                break;
            case STATUS.POST_SHOVEL:
                // SHOVEL_CLIP counts the extra volleys left: each one turns it round and throws
                // again, and at zero COMPLETE sends it back up. With BULLY_COUNTER at 1 the clip
                // is 3, giving four volleys in all.
                FRAMES--;
                if (FRAMES <= 0)
                {
                    if (SHOVEL_CLIP <= 0)
                    {
                        COMPLETE();
                    }
                    else
                    {
                        SHOVEL_CLIP--;
                        FLIP();
                        SHOVEL_SLING(false);
                    }
                }
                break;
            case STATUS.SHOVEL_DEL:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    // The volley comes from the cannon list on the side it faces.
                    if (FACING == MotherBrain.DIRECTION.LEFT)
                    {
                        foreach (HAZARD_CANNON GUN in LEFT_SHOVEL)
                        {
                            GUN.COMMAND_FIRE();
                        }
                        FRAMES = 12;
                        STATE = STATUS.POST_SHOVEL;
                    }
                    else
                    {
                        foreach (HAZARD_CANNON GUN in RIGHT_SHOVEL)
                        {
                            GUN.COMMAND_FIRE();
                        }
                        FRAMES = 12;
                        STATE = STATUS.POST_SHOVEL;
                    }
                   
                }
                break;
            case STATUS.TAKEOFF:
                // During these 30 ticks a ball hit bonks it; afterwards it flies straight up to 56
                // above the room centre.
                FRAMES--;
                if (FRAMES <= 0)
                {
                    TARGET = new Vector3(transform.position.x, GameMaster.GM.ActiveRoom.transform.position.y + 56, 0);
                    STATE = STATUS.FLYING;
                }
                break;
            case STATUS.FLYING:
                transform.position = Vector3.MoveTowards(transform.position, TARGET, 2 * GameMaster.GM.TimeMulti);
                if(transform.position == TARGET)
                {
                    ANIM.SetTrigger("SEED");
                    FRAMES = 12;
                    STATE = STATUS.SEED_DEL;
                    // It seeds as soon as it reaches height, then paces toward 96 left of centre
                    // when facing LEFT, or 96 right otherwise.
                    if (FACING == MotherBrain.DIRECTION.LEFT)
                    {
                        TARGET = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x - 96 , transform.position.y, 0);
                    }
                    else
                    {
                        TARGET = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x +96 , transform.position.y, 0);
                    }
                }
                break;
           }

    }
    private void FLIP()
    {
        if (FACING == MotherBrain.DIRECTION.LEFT)
        {
            FACING = MotherBrain.DIRECTION.RIGHT;
            SpriteRen.flipX = false;
        }
        else
        {
            FACING = MotherBrain.DIRECTION.LEFT;
            SpriteRen.flipX = true;
        }
    }

    public void AGRO()
    {
        
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        COMPLETE();
    }
    void LANDED()
    {
        FRAMES = CONSTS.ONESEC;
        STATE = STATUS.BUTTHURT;
        ANIM.SetBool("FALLING", false);
        ANIM.SetTrigger("PUNCH");

    }
    /// <summary>
    /// A fresh sling loads BULLY_COUNTER + 2 extra throws; repeat throws from POST_SHOVEL keep the
    /// remaining count.
    /// </summary>
    void SHOVEL_SLING(bool FRESH)
    {
        
        MotherBrain.MB.PLAY_ENEMY_SFX(80);
        if (FRESH)
        {
            SHOVEL_CLIP = BULLY_COUNTER + 2;
        }
        FRAMES = 18;
        ANIM.SetTrigger("SHOVEL");
        STATE = STATUS.SHOVEL_DEL;
    }

    /// <summary>
    /// In TAKEOFF it is bonked and stunned where it is; while seeding, flying or reloading it is
    /// knocked down. Every other state ignores the ball.
    /// </summary>
    public void BALL_HIT()
    {
        switch (STATE)
        {
            case STATUS.TAKEOFF:
                ANIM.SetTrigger("BONK");
                FRAMES = CONSTS.ONESEC;
                STATE = STATUS.BUTTHURT;
                BULLY_COUNTER++;
                break;
            case STATUS.SEED_DEL:
            case STATUS.FLYING:
            case STATUS.BOMB_RELOAD:
                KNOCKDOWN();
                break;
        }
       
    }
    private void KNOCKDOWN()
    {
        YSPEED = 0;
        STATE = STATUS.FALLING;
        ANIM.SetBool("FALLING", true);
        BULLY_COUNTER++;

    }
    /// <summary>
    /// Ignored while rising in OW_UP. The last HP drops it to 48 below the room centre and starts a
    /// one-second DEAD countdown. Otherwise it clears BULLY_COUNTER and rises toward 136 above the
    /// room centre.
    /// </summary>
    public void FIREHIT()
    {
        if (STATE != STATUS.OW_UP)
        {
            HP--;
            if(HP <= 0)
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(37);
                GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                FRAMES = CONSTS.ONESEC;
                STATE = STATUS.DEAD;
                ANIM.SetBool("FALLING", false);
                ANIM.SetTrigger("DIE");
                transform.position = new Vector3(transform.position.x, GameMaster.GM.ActiveRoom.transform.position.y - 48, 0);

            }
            else
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(53);
                BULLY_COUNTER = 0;
                TARGET = new Vector3(transform.position.x, GameMaster.GM.ActiveRoom.transform.position.y + 36 + 100, 0);
                STATE = STATUS.OW_UP;
                ANIM.SetBool("FALLING", false);
                ANIM.SetTrigger("HURT");
            }
            
        }
    }
    /// <summary>
    /// Same as FIREHIT, except that a fatal hit also turns off its Collider2D.
    /// </summary>
    public void DAMAGED()
    {
        if(STATE!= STATUS.OW_UP)
        {
            HP--;
            if (HP <= 0)
            {
                GetComponent<Collider2D>().enabled = false;

                MotherBrain.MB.PLAY_ENEMY_SFX(37);
                GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                FRAMES = CONSTS.ONESEC;
                STATE = STATUS.DEAD;
                ANIM.SetBool("FALLING", false);
                ANIM.SetTrigger("DIE");
                
                transform.position = new Vector3(transform.position.x, GameMaster.GM.ActiveRoom.transform.position.y - 48, 0);
            }
            else
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(53);
                BULLY_COUNTER = 0;
                TARGET = new Vector3(transform.position.x, GameMaster.GM.ActiveRoom.transform.position.y + 36 + 100, 0);
                STATE = STATUS.OW_UP;
                ANIM.SetBool("FALLING", false);
                ANIM.SetTrigger("HURT");
            }
            
        }
    }

    public void GROUND_CHECK()
    { 
        // Two 32-unit rays, 8 units either side of centre, look down for ground. Water damages it.
        // Anything else puts it 32 units above the hit point and lands it. Both rays can act in
        // one call, but after a non-fatal hit the state is OW_UP, so a second water hit is
        // ignored.
        RayL = Physics2D.Raycast(transform.position - (Vector3.right * 8), Vector2.down, 32, GROUND_CHECKS);
        RayR = Physics2D.Raycast(transform.position + (Vector3.right * 8), Vector2.down, 32, GROUND_CHECKS);
        if(RayL.collider != null)
        {
            if(RayL.collider.CompareTag("Water"))
            {
                DAMAGED();
            }
            else
            {
                transform.position = RayL.point + (Vector2.up * 32);
                LANDED();
            }
        }
        if(RayR.collider != null)
        {
            if (RayR.collider.CompareTag("Water"))
            {
                DAMAGED();
            }
            else
            {
                transform.position = RayR.point + (Vector2.up * 32);
                LANDED();
            }
        }
    }

    /// <summary>
    /// Ignored while stunned or already taking off, so repeat calls cannot restart the takeoff.
    /// </summary>
    public void COMPLETE()
    {
        switch (STATE)
        {
            case STATUS.BUTTHURT:
            case STATUS.TAKEOFF:

                break;
            default:
                FRAMES = 30;
                STATE = STATUS.TAKEOFF;
                ANIM.SetTrigger("FLY");
                break;
        }
    }
}
