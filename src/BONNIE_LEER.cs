/*
 * Runs a flying boss as a frame-counted state machine driven from FixedUpdate. Awake disables both
 * colliders and starts a cutscene, and AGRO later starts the fight by entering IDLE. DECIDE picks
 * each attack by setting DEST and NEXT_ACTION and entering MOVING. On arrival, ARRIVED starts an
 * animation and an ANIMATION_LOCK countdown, after which ANIMATION_LOCK_OVER launches the attack
 * itself or returns to IDLE. Slams wear down the two floors, charges drop the spike balls, throws
 * spawn a feather spray, and scythe hits cost one HP followed by a short flash.
 */
using System.Collections.Generic;
using UnityEngine;

public class BONNIE_LEER : MonoBehaviour
{
    public STATUS STATE;
    STATUS NEXT_ACTION;
    MAT_STATE MAT;
    Enemy E;
    Animator WING_ANIM;
    Animator ANIM;
    GameObject Feather_Spray;
    SpriteRenderer SpriteRen;
    MotherBrain.DIRECTION DIR;
    /// <summary>
    /// HP is the number of counted scythe hits before DIE. LEFT_HP and RIGHT_HP count the slams
    /// each floor still takes, and SLAM only targets a side whose count is above zero.
    /// </summary>
    int Turns = 0, ToMove = 0, FrameDelay, HP = 20, SPEED = 1, LEFT_HP = 2, RIGHT_HP = 2;
    BoxCollider2D COLL, HURT_COLL;
    float YSpeed;
    public Enemy.DIFFICULTY MODE;
    /// <summary>
    /// Attacks left before a forced slam. It starts at 0, so the first DECIDE always slams.
    /// </summary>
    int CLIP;
    /// <summary>
    /// OW_FRAMES counts the hit flash. FRAMES is the countdown shared by the IDLE, ANIMATION_LOCK
    /// and DEAD states.
    /// </summary>
    int OW_FRAMES, FRAMES;
    public enum STATUS { NULL, SLAMMING, CHARGING, THROWING, IDLE, OW, DEAD, MOVING, ANIMATION_LOCK, LOCKED }
    private enum MAT_STATE { NORMAL, OW }
    public Floor LEFT_FLOOR;
    public Floor RIGHT_FLOOR;

    public List<TEDRA_BALL> SPIKE_BALLS;
    Material NORM_MAT, OW_MAT;
    /// <summary>
    /// Local-space target for MOVING, SLAMMING and CHARGING. UPDATE_FACING also reads its x.
    /// </summary>
    Vector3 DEST;
    /// <summary>
    /// Rolled once per DECIDE and reused by SLAM and FLING to choose a side.
    /// </summary>
    int DICE, FACE_DELAY;
    private void Awake()
    {
        Feather_Spray = Resources.Load<GameObject>("BOSSES/" + "FEATHER_SPRAY_COLORLESS");
        DIR = MotherBrain.DIRECTION.RIGHT;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        OW_MAT = Resources.Load<Material>("MATS/" + "ENEMY_OW_MAT");
        NORM_MAT = Resources.Load<Material>("MATS/" + "ENEMY_MAT");
        ANIM.GetComponent<SpriteRenderer>().material = NORM_MAT;
        SpriteRen.flipX = false;
        WING_ANIM = transform.GetChild(0).GetComponent<Animator>();
        LEFT_HP = 2;
        RIGHT_HP = 2;
        HURT_COLL = transform.GetChild(1).GetComponent<BoxCollider2D>();
        // Both colliders start disabled so nothing connects during the intro. AGRO enables the
        // body collider, and the attacks toggle HURT_COLL.
        HURT_COLL.enabled = false;
        COLL.enabled = false;
        GameMaster.GM.BONNIE_LEER_CUTSCENE(true, this);
    }
    private void FixedUpdate()
    {
        // Counts down the hit flash and restores the normal material on body and wings when it
        // ends.
        if (MAT == MAT_STATE.OW)
        {
            OW_FRAMES--;
            if (OW_FRAMES <= 0)
            {
                MAT = MAT_STATE.NORMAL;
                ANIM.GetComponent<SpriteRenderer>().material = NORM_MAT;
                WING_ANIM.GetComponent<SpriteRenderer>().material = NORM_MAT;
            }
        }
        // Each transition sets STATE to LOCKED before calling the next method. LOCKED has no case,
        // so the handler runs once and the called method sets the following state.
        switch (STATE)
        {
            case STATUS.DEAD:
                FRAMES--;
                // Falls one world unit per tick. DIE does not set FRAMES, so this countdown
                // continues from the value the previous state left. Once it is spent, the exit
                // also waits for the player to be grounded and alive.
                transform.position -= Vector3.up;
                if (FRAMES <= 0 && GameMaster.GM.PC.Grounded && GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                {
                    STATE = STATUS.LOCKED;
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GameMaster.GM.BONNIE_LEER_CUTSCENE(false, this);
                    this.enabled = false;
                }
                break;
            case STATUS.ANIMATION_LOCK:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    STATE = STATUS.LOCKED;
                    ANIMATION_LOCK_OVER(); 
                }
                break;
            case STATUS.IDLE:
                FRAMES--;
                FACE_PLAYER();
                if (FRAMES <= 0)
                {
                    STATE = STATUS.LOCKED;
                    DECIDE();
                }
                break;
            case STATUS.MOVING:
                // MoveTowards never overshoots, so the exact equality below is reached on the step
                // that covers the remaining distance. Slams and charges move at three times this
                // speed.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, DEST, GameMaster.GM.TimeMulti * 2);
                FACE_PLAYER();
                if (transform.localPosition == DEST)
                {
                    STATE = STATUS.LOCKED;
                    ARRIVED();
                }
                break;
            case STATUS.SLAMMING:
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, DEST, GameMaster.GM.TimeMulti * 6);
                if (transform.localPosition == DEST)
                {
                    // The side is taken from the sign of local x. For example, a slam begun at
                    // (32, 48) lands at (32, -16), so the right floor loses one.
                    if (transform.localPosition.x > 0)
                    {
                        RIGHT_HP -= 1;
                        RIGHT_FLOOR.SLAM(RIGHT_HP);
                    }
                    else
                    {
                        LEFT_HP -= 1;
                        LEFT_FLOOR.SLAM(LEFT_HP);
                    }
                    MotherBrain.MB.PLAY_ENEMY_SFX(109);
                    // After 36 ticks, NEXT_ACTION IDLE makes ANIMATION_LOCK_OVER call GO_IDLE.
                    FRAMES = 36;
                    HURT_COLL.enabled = false;
                    NEXT_ACTION = STATUS.IDLE;
                    STATE = STATUS.ANIMATION_LOCK;
                    WING_ANIM.SetTrigger("END");
                    ANIM.SetTrigger("END");
                }
                break;
            case STATUS.CHARGING:
 
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, DEST, GameMaster.GM.TimeMulti * 6);
                if (transform.localPosition == DEST)
                {
                    FRAMES = 36;                 
                    NEXT_ACTION = STATUS.IDLE;
                    STATE = STATUS.ANIMATION_LOCK;
                    // Balls 0 and 1 get 12 while balls 2, 3 and 4 get 120, so the list needs at
                    // least five entries.
                    SPIKE_BALLS[3].LEER_DROP(120, false);
                    SPIKE_BALLS[4].LEER_DROP(120, false);
                    SPIKE_BALLS[0].LEER_DROP(12, false);
                    SPIKE_BALLS[1].LEER_DROP(12, false);
                    SPIKE_BALLS[2].LEER_DROP(120, false);
                    HURT_COLL.enabled = false;
                    ANIM.SetTrigger("END");
                    WING_ANIM.SetTrigger("END");
                }
                break;
            case STATUS.THROWING:
              
                break;
            default:
                break;
        }
    }
    public void AGRO()
    {
        // Stores the player's HP at the moment the fight begins.
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        FRAMES = 30;
        STATE = STATUS.IDLE;
        COLL.enabled = true;
    }
    void DECIDE()
    {
        DICE = Random.Range(0, 100);
        // With CLIP at 2, a roll of 50 or more lowers it and charges or flings. A roll below 50
        // flings without lowering it, so a slam follows two high rolls, however many low rolls
        // come between.
        if (CLIP <= 0)
        {
            CLIP = 2;
            SLAM();
        }
        else
        {
            if (DICE >= 50)
            {
                CLIP--;
                // A charge is only chosen when BALL_CHECK passes; otherwise the high roll still
                // flings.
                if (BALL_CHECK())
                {
                    CHARGE();
                }
                else
                {
                    FLING();
                }
            }
            else
            {
                FLING();
            }
        }
        // Faces toward DEST's side of the origin, and not toward the player.
        UPDATE_FACING();
    }

    void SLAM()
    {
        WING_ANIM.ResetTrigger("END");
        ANIM.ResetTrigger("END");
        NEXT_ACTION = STATUS.SLAMMING;
        // A high roll prefers the right floor and a low roll the left, each falling back to the
        // other. When both floors are at 0, the slam becomes a charge.
        if (DICE >= 50)
        {
            if (RIGHT_HP > 0)
            {
                DEST = new Vector3(32, 48, 0);
                STATE = STATUS.MOVING;
            }
            else if(LEFT_HP > 0)
            {
                DEST = new Vector3(-32, 48, 0);
                STATE = STATUS.MOVING;
            }
            else
            {
                CHARGE();
            }
        }
        else
        {
            if (LEFT_HP > 0)
            {
                DEST = new Vector3(-32, 48, 0);
                STATE = STATUS.MOVING;
            }
            else if (RIGHT_HP > 0)
            {
                DEST = new Vector3(32, 48, 0);
                STATE = STATUS.MOVING;
            }
            else
            {
                CHARGE();
            }
        }
    }
    void CHARGE()
    {
        WING_ANIM.ResetTrigger("END");
        ANIM.ResetTrigger("END");
        NEXT_ACTION = STATUS.CHARGING;
        // Compares world x with the room's world x and heads for the low corner on the opposite
        // side. From there, ARRIVED aims the charge back across the room.
        if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
        {
            DEST = new Vector3(-96, -32, 0);
        }
        else
        {
            DEST = new Vector3(96, -32, 0);
        }
        STATE = STATUS.MOVING;
    }
    void FLING()
    {
        WING_ANIM.ResetTrigger("END");
        ANIM.ResetTrigger("END");
        NEXT_ACTION = STATUS.THROWING;
        if (DICE >= 50)
        {
            // Random.Range on ints excludes the max, so y is drawn from -32 to 39 and then snapped
            // by INT_TO_8GRID.
            DEST = new Vector3(-72, MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-32, 40)), 0);
        }
        else
        {
            DEST = new Vector3(72, MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-32, 40)), 0);
        }
        STATE = STATUS.MOVING;
    }

    public void GO_IDLE(int MIN_RANGE, int MAX_RANGE)
    {
        // Integer Random.Range excludes MAX_RANGE, so GO_IDLE(30, 90) idles for 30 to 89 ticks.
        FRAMES = Random.Range(MIN_RANGE, MAX_RANGE);
        STATE = STATUS.IDLE;
    }
    #region AnimationCommands

    /// <summary>
    /// Called when an ANIMATION_LOCK ends. NEXT_ACTION, set when the attack was chosen or finished,
    /// picks what follows.
    /// </summary>
    void ANIMATION_LOCK_OVER()
    {
        switch (NEXT_ACTION)
        {
            case STATUS.CHARGING:

                MotherBrain.MB.PLAY_ENEMY_SFX(85);
                FRAMES = 75;
                STATE = STATUS.CHARGING;
                HURT_COLL.enabled = true;
                break;
            case STATUS.THROWING:
                MotherBrain.MB.PLAY_ENEMY_SFX(57);            
                // The spray is spawned at the boss's position after the throw animation's lock.
                Instantiate(Feather_Spray, transform.position, transform.rotation);
                GO_IDLE(30, 90);
                break;
            case STATUS.SLAMMING:
                STATE = STATUS.SLAMMING;
                break;
            case STATUS.IDLE:
                GO_IDLE(30, 90);
                break;
            default:
                break;
        }
    }
    void ARRIVED()
    {
        switch (NEXT_ACTION)
        {
            case STATUS.SLAMMING:
                HURT_COLL.enabled = true;
                ANIM.SetTrigger("POUND");
                WING_ANIM.SetTrigger("POUND");
                FRAMES = 21;
                STATE = STATUS.ANIMATION_LOCK;
                // Sets the landing point now, at the same x and y -16, so the SLAMMING state can
                // drop straight down when the 21-tick lock ends.
                DEST = new Vector3(transform.localPosition.x, -16, 0);
                break;
            case STATUS.CHARGING:
                HURT_COLL.enabled = true;
                ANIM.SetTrigger("CHARGE");
                WING_ANIM.SetTrigger("CHARGE");
                FRAMES = 30;
                // Having just reached a corner on one side, the boss gets a charge target at x 82
                // on the other side, at its current height.
                if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                {
                    
                    DEST = new Vector3(-82, transform.localPosition.y, 0);
                }
                else
                {
                    
                    DEST = new Vector3(82, transform.localPosition.y, 0);
                }
                UPDATE_FACING();
                STATE = STATUS.ANIMATION_LOCK;
                break;
            case STATUS.THROWING:
                ANIM.SetTrigger("THROW");
                WING_ANIM.SetTrigger("THROW");
                FRAMES = 36;
                STATE = STATUS.ANIMATION_LOCK;
                break;
            default:
                break;
        }
    }
    void FACE_PLAYER()
    {
        // Faces the player while idling or moving, whereas UPDATE_FACING faces the travel target.
        if (GameMaster.GM.PC.transform.position.x < transform.position.x)
        {
            ANIM.GetComponent<SpriteRenderer>().flipX = true;
            WING_ANIM.GetComponent<SpriteRenderer>().flipX = true;
        }
        else
        {
            ANIM.GetComponent<SpriteRenderer>().flipX = false;
            WING_ANIM.GetComponent<SpriteRenderer>().flipX = false;
        }
    }
    void UPDATE_FACING()
    {
        if(DEST.x < 0)
        {
            ANIM.GetComponent<SpriteRenderer>().flipX = true;
            WING_ANIM.GetComponent<SpriteRenderer>().flipX = true;
        }
        else
        {
            ANIM.GetComponent<SpriteRenderer>().flipX = false;
            WING_ANIM.GetComponent<SpriteRenderer>().flipX = false;
        }
    }
    public void DIE()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(37);
        ANIM.SetTrigger("DEAD");
        WING_ANIM.gameObject.SetActive(false);
        STATE = STATUS.DEAD;
    }
    /// <summary>
    /// Every state reaches OW; the dead check is made inside OW.
    /// </summary>
    public void SCYTHE_HIT()
    {
        STATUS S = STATE;
        switch (S)
        {
            default:
                OW();
                break;
        }
    }
    void OW()
    {
        if (STATE != STATUS.DEAD)
        {
            // Hits during the six-tick flash are ignored. Starting from 20, the twentieth counted
            // hit takes HP to 0 and calls DIE.
            if (MAT == MAT_STATE.NORMAL)
            {
                HP -= 1;
                if (HP > 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(53);
                    OW_FRAMES = 6;
                    MAT = MAT_STATE.OW;
                    ANIM.GetComponent<SpriteRenderer>().material = OW_MAT;
                    WING_ANIM.GetComponent<SpriteRenderer>().material = OW_MAT;
                }
                else
                {
                    DIE();
                }
            }
        }
    }
    bool BALL_CHECK()
    {
        foreach(TEDRA_BALL T in SPIKE_BALLS)
        {
            // Returns true only when every ball reports STATUS 0. An empty list also returns true.
            if(T.STATUS != 0)
            {
                return false;
            }
        }
        return true;
    }
    #endregion
}
