/*
 * Runs a three-phase boss as a frame-counted state machine: FixedUpdate advances the current
 * ACTIVITY, and each activity hands off through ARRIVED or ANIMATION_LOCK_OVER according to the
 * queued NEXT_ACTION. A typical attack runs like this: DECIDE picks a target and a queued action,
 * MOVING glides there, ARRIVED starts an animation lock, ANIMATION_LOCK_OVER spawns projectiles or
 * starts a charge, and GO_IDLE waits before the next DECIDE. After Awake the boss sits LOCKED and
 * only starts acting once AGRO is called. OW counts hits. Emptying HP in the first two phases
 * moves ANCHOR right, swaps the arena walls and waits for the grounded player, and emptying it in
 * the third calls DIE.
 */
using System.Collections.Generic;
using UnityEngine;
using static MotherBrain;

public class LEADRA : MonoBehaviour
{
    /// <summary>
    /// LOCKED has no FixedUpdate case, so it halts the machine until some method sets a new
    /// activity. Values such as SPIKES, LANCE, BG and BG_OUT only serve as NEXT_ACTION labels.
    /// </summary>
    private enum STATUS
    {
        LOCKED,
        IDLE,
        ANIMATION_LOCK,
        MOVING,
        CHARGING,
        RAIN,
        SPIKES,
        BG_SHOOTING,
        THROW_SPIKE,
        LANCE,
        DEAD,
        PHASING,
        PHASE_WAIT,
        BG,
        BG_OUT,
        DECIDE,
        RAIN_LOOP
    }

    /// <summary>
    /// The Animator's GameObject also supplies the SpriteRenderer used for flipping and material
    /// swaps.
    /// </summary>
    private Animator ANIM;

    /// <summary>
    /// Every movement target is built from this point. OW shifts it right by 1384 and then 1376
    /// units on phase changes, so all later positions follow the boss into the next arena.
    /// </summary>
    public Transform ANCHOR;
    private enum PHASE
    {
        PHASE1,
        PHASE2,
        PHASE3
    }
    /// <summary>
    /// One countdown shared by whichever activity is running: idle wait, animation lock, rain
    /// interval, charge and death.
    /// </summary>
    int FRAMES;
    int DICE;
    /// <summary>
    /// Arrows left in a rain, or extra passes left in a charge.
    /// </summary>
    int CLIP;

    /// <summary>
    /// Prefabs loaded from Resources in Awake.
    /// </summary>
    GameObject BOMB_ARROW;
    GameObject ARROW;
    GameObject FEATHER_SPRAY;
    GameObject LANCE;
    GameObject THROWN_SPIKE;
    GameObject LEADRA_VITALITY;

    public GameObject PHASE1_WALLS;
    public GameObject PHASE2_WALLS;
    public GameObject PHASE3_WALLS;
    public GameObject BIRDS_A;
    public GameObject BIRDS_B;

    /// <summary>
    /// Needs at least four entries, because the spike drop picks index 0 to 3 at random.
    /// </summary>
    public List<TEDRA_BALL> SPIKE_BALLS;

    Vector3 MOV_TAR;
    BoxCollider2D HURT_COLL;
    BoxCollider2D COLL;
    /// <summary>
    /// What FixedUpdate runs each tick. NEXT_ACTION is the step ARRIVED or ANIMATION_LOCK_OVER
    /// performs once the current activity ends.
    /// </summary>
    STATUS ACTIVITY;
    STATUS NEXT_ACTION;
    PHASE CUR_PHASE;

    Material NORM_MAT;
    Material OW_MAT;
    enum MAT_STATE
    {
        NORMAL,
        OW
    }

    /// <summary>
    /// OW ignores hits while this is OW, so the flash also acts as a short invulnerability window.
    /// </summary>
    MAT_STATE MAT;

    //MOVE DATA VALUES
    int ACTIONS;
    /// <summary>
    /// Sign that alternates rain arrows left and right. It starts at 0, so the very first arrow of
    /// the first rain spawns centred.
    /// </summary>
    int OFFSET;
    int OW_FRAMES;

    /// <summary>
    /// Unit step away from the player, applied during the death drift.
    /// </summary>
    Vector3 KB_DIR;

    public Animator BONNIE;
    int DEATH_FRAMES;

    /// <summary>
    /// Loads materials and prefabs, disables the charge hitbox, shows only the phase-one walls and
    /// starts the intro cutscene. ACTIVITY keeps its default LOCKED.
    /// </summary>
    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        OW_MAT = Resources.Load<Material>("MATS/ENEMY_OW_MAT");
        NORM_MAT = Resources.Load<Material>("MATS/ENEMY_LEDRA_MAT");
        ANIM.GetComponent<SpriteRenderer>().material = NORM_MAT;
       

        COLL = GetComponent<BoxCollider2D>();
        // The hitbox on child 0 is turned on only while charging.
        HURT_COLL = transform.GetChild(0).GetComponent<BoxCollider2D>();
        HURT_COLL.enabled = false;

        LEADRA_VITALITY = Resources.Load<GameObject>("BOSSES/LEADRA_VITALITY");
        BOMB_ARROW = Resources.Load<GameObject>("BOSSES/BOMB_ARROW");
        ARROW = Resources.Load<GameObject>("BOSSES/LEADRA_ARROW");
        FEATHER_SPRAY = Resources.Load<GameObject>("BOSSES/FEATHER_SPRAY");
        LANCE = Resources.Load<GameObject>("BOSSES/LANCE");
        THROWN_SPIKE = Resources.Load<GameObject>("BOSSES/THROWN_SPIKE");

        PHASE1_WALLS.SetActive(true);
        PHASE2_WALLS.SetActive(false);
        PHASE3_WALLS.SetActive(false);

        GameMaster.GM.LEADRA_CUTSCENE(true, this);
    }

    /// <summary>
    /// Each phase takes 20 hits, and OW restores this value on every phase change.
    /// </summary>
    int HP = 20;

    private void FixedUpdate()
    {
        // Counts down the hurt flash and restores the normal material when it expires.
        if(MAT == MAT_STATE.OW)
        {
            OW_FRAMES--;
            if(OW_FRAMES <= 0)
            {
                MAT = MAT_STATE.NORMAL;
                ANIM.GetComponent<SpriteRenderer>().material = NORM_MAT;
            }
        }

        switch (ACTIVITY)
        {
            case STATUS.DEAD:
                // Moves one unit every second tick, so the 80-frame death drifts the body 40 units
                // before locking.
                DEATH_FRAMES++;
                if(DEATH_FRAMES >= 2)
                {
                    DEATH_FRAMES = 0;
                    transform.position += KB_DIR;
                    
                }
                FRAMES--;
                if (FRAMES <= 0)
                {
                    ACTIVITY = STATUS.LOCKED;
                }
                break;

            case STATUS.PHASE_WAIT:

                // CUR_PHASE has already been advanced by OW, so this raises the new arena's walls
                // once the grounded player comes within 120 units.
                if (Vector3.Distance(transform.position, GameMaster.GM.PC.transform.position) < 120 && GameMaster.GM.PC.Grounded)
                {
                    switch (CUR_PHASE)
                    {
                        case PHASE.PHASE1:
                            PHASE1_WALLS.SetActive(true);
                            break;

                        case PHASE.PHASE2:
                            PHASE2_WALLS.SetActive(true);
                            break;

                        case PHASE.PHASE3:
                            PHASE3_WALLS.SetActive(true);
                            break;
                    }
                    ACTIVITY = STATUS.LOCKED;
                    DECIDE();
                }
                break;

            case STATUS.PHASING:
                // Glides to the shifted anchor at 5 units per TimeMulti, then waits for the
                // player.
                transform.position = Vector3.MoveTowards(transform.position, ANCHOR.position, GameMaster.GM.TimeMulti * 5.0f);
                if(transform.position == ANCHOR.position)
                {
                    ACTIVITY = STATUS.PHASE_WAIT;
                }
                break;


            case STATUS.ANIMATION_LOCK:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    ACTIVITY = STATUS.LOCKED;
                    ANIMATION_LOCK_OVER();
                }
                break;

            case STATUS.RAIN_LOOP:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    // Fires one arrow every 12 frames until CLIP runs out, then holds 30 frames
                    // and leaves the background.
                    if(CLIP <= 0)
                    {
                        ANIM.SetBool("RAIN", false);
                        FRAMES = 30;
                        NEXT_ACTION = STATUS.BG_OUT;
                        ACTIVITY = STATUS.ANIMATION_LOCK;
                        break;
                    }
                    else
                    {
                        // The arrow spawns 22 units above the boss and 6 units to the side given
                        // by OFFSET, which flips after each shot: -6, +6, -6 and so on.
                        Instantiate(ARROW, transform.position + Vector3.up * 22.0f + (Vector3.right * (6 * OFFSET)), transform.rotation);
                        OFFSET *= -1;

                        CLIP--;
                        FRAMES = 12;
                        break;
                    }                    
                }
                break;

            //actions----------------------------
            case STATUS.IDLE:
                FRAMES--;
                
                FACE_PLAYER();
                if (FRAMES <= 0)
                {
                    ACTIVITY = STATUS.LOCKED;
                    DECIDE();
                }
                break;

            case STATUS.MOVING:
                // MoveTowards lands exactly on the target once it is within one step, so the
                // equality check ends the move.
                transform.position = Vector3.MoveTowards(transform.position, MOV_TAR, GameMaster.GM.TimeMulti * 2.0f);
                if (transform.position == MOV_TAR)
                {
                    ACTIVITY = STATUS.LOCKED;
                    ARRIVED();
                }
                break;

            case STATUS.CHARGING:
                transform.position = Vector3.MoveTowards(transform.position, MOV_TAR, GameMaster.GM.TimeMulti * 10.0f);
                FRAMES--;
                if (transform.position == MOV_TAR)
                {
                    // CLIP is checked before it is decremented, so a CLIP of 2 gives three
                    // crossings and a CLIP of 3 gives four.
                    if (CLIP > 0)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(90);

                        CLIP--;

                        if (ANCHOR.position.x < transform.position.x)
                        {
                            ANIM.GetComponent<SpriteRenderer>().flipX = true;
                            // The next pass targets 184 units past the anchor on the far side, at
                            // a random height. The boss snaps to that height at once, so the pass
                            // stays horizontal.
                            MOV_TAR = ANCHOR.position + new Vector3(-184, MotherBrain.MB.INT_TO_8GRID(Random.Range(-46, 6)), 0);
                        }
                        else
                        {
                            ANIM.GetComponent<SpriteRenderer>().flipX = false;
                            MOV_TAR = ANCHOR.position + new Vector3(184, MotherBrain.MB.INT_TO_8GRID(Random.Range(-46, 6)), 0);
                        }

                        transform.position = new Vector3(transform.position.x, MOV_TAR.y, 0);

                        ACTIVITY = STATUS.CHARGING;
                    }
                    else
                    {
                        ANIM.SetBool("CHARGE", false);
                        HURT_COLL.enabled = false;
                        GO_IDLE(20, 60);
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Every fourth decision in phases one and two is the arrow rain. ACTIONS carries over between
    /// phases and is never reset in phase three.
    /// </summary>
    void DECIDE()
    {
        //Assess action, 66%, 33%, Rest

        ACTIONS++;

        DICE = Random.Range(0, 100);
        switch (CUR_PHASE)
        {
            case PHASE.PHASE1:
                if (ACTIONS >= 4)
                {
                    ACTIONS = 0;
                    ARROW_RAIN();
                }
                else
                {
                    // DICE is 0 to 99: 66 or more (34%) picks the lance, 33 to 65 picks the
                    // charge, and below 33 picks the spike drop only if every ball is idle,
                    // falling back to the lance otherwise.
                    if (DICE >= 66)
                    {
                        CROSS_LANCE();
                    }
                    else if (DICE >= 33)
                    {
                        CHARGE();
                    }
                    else if (BALL_CHECK())
                    {
                        SPIKE_DROP();
                    }
                    else
                    {
                        CROSS_LANCE();
                    }
                }
                break;

            case PHASE.PHASE2:
                if (ACTIONS >= 4)
                {
                    ACTIONS = 0;
                    ARROW_RAIN();
                }
                else
                {
                    if (DICE >= 66)
                    {
                        CROSS_LANCE();
                    }
                    else if (DICE >= 33)
                    {
                        CHARGE();
                    }
                    else
                    {
                        SPIKE_THROW();
                    }
                }


                break;

            // There is no arrow rain in phase three, only the three dice outcomes.
            case PHASE.PHASE3:
                if (DICE >= 66)
                {
                    CROSS_LANCE();
                }
                else if (DICE >= 33)
                {
                    CHARGE();
                }
                else
                {
                    SPIKE_THROW();
                }
                break;
        }

        // Faces toward the side of the arena the chosen target lies on.
        UPDATE_FACING();
    }
    /// <summary>
    /// Rises 40 units above the anchor before the ball drop.
    /// </summary>
    void SPIKE_DROP()
    {
        MOV_TAR = ANCHOR.position + Vector3.up * 40;
        ACTIVITY = STATUS.MOVING;
        NEXT_ACTION = STATUS.SPIKES;
    }

    /// <summary>
    /// Drops 120 units below the anchor. ARRIVED then disables the body collider and returns to the
    /// anchor for the rain.
    /// </summary>
    void ARROW_RAIN()
    {
        MOV_TAR = ANCHOR.position + Vector3.up * -120;
        ACTIVITY = STATUS.MOVING;
        NEXT_ACTION = STATUS.BG;
    }

    void CHARGE()
    {
        DICE = Random.Range(0, 100);
        // Random.Range on ints excludes the upper bound, so CLIP is 2 or 3.
        CLIP = Random.Range(2, 4);

        if (DICE >= 50)
        {
            MOV_TAR = ANCHOR.position + MotherBrain.MB.VectorTo8Grid(new Vector3(-104, Random.Range(-48, 16)));
        }
        else
        {
            MOV_TAR = ANCHOR.position + MotherBrain.MB.VectorTo8Grid(new Vector3(104, Random.Range(-48, 16)));
        }
        ACTIVITY = STATUS.MOVING;
        NEXT_ACTION = STATUS.CHARGING;
    }

    /// <summary>
    /// Moves to the lower-left or lower-right station, 104 units out and 48 down, before the lance.
    /// </summary>
    void CROSS_LANCE()
    {
        DICE = Random.Range(0, 100);

        if (DICE >= 50)   
        {
            MOV_TAR = ANCHOR.position + new Vector3(-104, -48);
        }
        else
        {
            MOV_TAR = ANCHOR.position + new Vector3(104, -48);
        }
        ACTIVITY = STATUS.MOVING;
        NEXT_ACTION = STATUS.LANCE;
    }

    /// <summary>
    /// Uses the same two stations as the lance. The throw itself depends on the phase.
    /// </summary>
    void SPIKE_THROW()
    {
        DICE = Random.Range(0, 100);

        if (DICE >= 50)
        {
            MOV_TAR = ANCHOR.position + new Vector3(-104, -48);
        }
        else
        {
            MOV_TAR = ANCHOR.position + new Vector3(104, -48);
        }
        ACTIVITY = STATUS.MOVING;
        NEXT_ACTION = STATUS.THROW_SPIKE;
    }

    /// <summary>
    /// The upper bound is exclusive, so GO_IDLE(20, 40) waits 20 to 39 ticks.
    /// </summary>
    public void GO_IDLE(int MIN_RANGE, int MAX_RANGE)
    {
        FRAMES = Random.Range(MIN_RANGE, MAX_RANGE);
        ACTIVITY = STATUS.IDLE;
    }

    /// <summary>
    /// Performs the queued action once the animation lock has counted down.
    /// </summary>
    void ANIMATION_LOCK_OVER()
    {
        switch (NEXT_ACTION)
        {
            case STATUS.BG_OUT:
                // Rises 120 units above the anchor with the collider still off. NEXT_ACTION stays
                // BG_OUT, so ARRIVED brings the boss back.
                COLL.enabled = false;
                MOV_TAR = ANCHOR.position + (Vector3.up * 120);
                ACTIVITY = STATUS.MOVING;

                break;

            case STATUS.SPIKES:
                foreach(TEDRA_BALL Z in SPIKE_BALLS)
                {
                    Z.DROP(12, false);
                }

                // After every ball drops with false, one of the first four drops again with true.
                SPIKE_BALLS[Random.Range(0, 4)].DROP(12, true);

                ANIM.SetBool("SPIKE", false);
                GO_IDLE(30, 80);
                break;

            case STATUS.THROW_SPIKE:
                // Phase two throws from both sides toward the centre. Phase three throws one spike
                // from the boss's own side toward the other.
                switch (CUR_PHASE){
                    case PHASE.PHASE2:
                        Instantiate(THROWN_SPIKE, ANCHOR.position + new Vector3(104, 32), transform.rotation).GetComponent<TEDRA_BALL>().SPAWN_THROW(DIRECTION.LEFT);
                        Instantiate(THROWN_SPIKE, ANCHOR.position + new Vector3(-104, 32), transform.rotation).GetComponent<TEDRA_BALL>().SPAWN_THROW(DIRECTION.RIGHT);
                        break;
                    case PHASE.PHASE3:
                        if (transform.position.x > ANCHOR.position.x)
                        {
                            Instantiate(THROWN_SPIKE, ANCHOR.position + new Vector3(104, 32), transform.rotation).GetComponent<TEDRA_BALL>().SPAWN_THROW(DIRECTION.LEFT);
                        }
                        else
                        {
                            Instantiate(THROWN_SPIKE, ANCHOR.position + new Vector3(-104, 32), transform.rotation).GetComponent<TEDRA_BALL>().SPAWN_THROW(DIRECTION.RIGHT);
                        }
                        break;
                }
               

                ANIM.SetBool("SPIKE", false);
                GO_IDLE(60, 90);
                break;

            // The target was set in ARRIVED. The boss faces it, enables the hitbox and starts
            // moving at 10 units per TimeMulti.
            case STATUS.CHARGING:
                if (ANCHOR.position.x < transform.position.x)
                {
                    ANIM.GetComponent<SpriteRenderer>().flipX = true;
                }
                else
                {
                    ANIM.GetComponent<SpriteRenderer>().flipX = false;
                }

                MotherBrain.MB.PLAY_ENEMY_SFX(90);

                FRAMES = 75;
                ACTIVITY = STATUS.CHARGING;
                HURT_COLL.enabled = true;
                break;

            case STATUS.DECIDE:
                DECIDE();
                break;

            case STATUS.LANCE:
                if(transform.position.x > ANCHOR.position.x)
                {
                    Instantiate(LANCE, transform.position, transform.rotation).GetComponent<Projectile>().Fire(DIRECTION.LEFT);
                }
                else
                {
                    Instantiate(LANCE, transform.position, transform.rotation).GetComponent<Projectile>().Fire(DIRECTION.RIGHT);
                }
                ANIM.SetTrigger("THROW");
                GO_IDLE(36, 60);
                break;

            // Phase one fires 6 arrows and later phases fire 10, counting this first shot.
            case STATUS.RAIN:
                if(CUR_PHASE == PHASE.PHASE1)
                {
                    CLIP = 6;
                }
                else
                {
                    CLIP = 10;
                }

                ANIM.SetBool("RAIN", true);
                FRAMES = 12;

                Instantiate(ARROW, transform.position + Vector3.up * 22.0f + (Vector3.right * (6 * OFFSET)), transform.rotation);
                OFFSET *= -1;

                CLIP--;

                NEXT_ACTION = STATUS.RAIN_LOOP;

                ACTIVITY = STATUS.ANIMATION_LOCK;
                break;

            case STATUS.RAIN_LOOP:
                // Resets the side so the looped arrows alternate starting from the right.
                OFFSET = -1;
                ACTIVITY = STATUS.RAIN_LOOP;
                break;

        }
    }

    /// <summary>
    /// Called when a MOVING activity reaches MOV_TAR, and branches on the queued action.
    /// </summary>
    void ARRIVED()
    {
        switch (NEXT_ACTION)
        {
            case STATUS.IDLE:
                GO_IDLE(20, 40);
                break;

            case STATUS.SPIKES:
                ANIM.SetBool("SPIKE", true);
                FRAMES = 30;
                NEXT_ACTION = STATUS.SPIKES;
                ACTIVITY = STATUS.ANIMATION_LOCK;
                break;

            case STATUS.THROW_SPIKE:
                ANIM.SetBool("SPIKE", true);
                FRAMES = 30;
                NEXT_ACTION = STATUS.THROW_SPIKE;
                ACTIVITY = STATUS.ANIMATION_LOCK;
                break;
            // NEXT_ACTION is left at CHARGING, so the lock ends in the charge start. The far-side
            // target is 184 units past the anchor at the current height.
            case STATUS.CHARGING:
                ANIM.SetBool("CHARGE", true);

                FRAMES = 30;

                if(ANCHOR.position.x < transform.position.x)
                {
                    MOV_TAR = new Vector3 (ANCHOR.position.x + -184, transform.position.y, 0);
                }
                else
                {
                    MOV_TAR = new Vector3(ANCHOR.position.x + 184, transform.position.y, 0);
                }

                ACTIVITY = STATUS.ANIMATION_LOCK;
                break;
            case STATUS.LANCE:
                ANIM.SetTrigger("LANCE");

                FRAMES = 30;
                NEXT_ACTION = STATUS.LANCE;
                ACTIVITY = STATUS.ANIMATION_LOCK;
                break;

            // Restores the animator and collider and glides back to the anchor, then idles on
            // arrival.
            case STATUS.BG_OUT:
                ANIM.SetTrigger("RESET");
                COLL.enabled = true;
                MOV_TAR = ANCHOR.position;
                NEXT_ACTION = STATUS.IDLE;
                ACTIVITY = STATUS.MOVING;
                break;
            // The collider stays off while the boss moves to the anchor for the rain.
            case STATUS.BG:
                ANIM.SetTrigger("BG");
                COLL.enabled = false;
                MOV_TAR = ANCHOR.position;
                NEXT_ACTION = STATUS.RAIN;
                ACTIVITY = STATUS.MOVING;
                break;

            case STATUS.RAIN:
                ANIM.SetBool("RAIN", true);
                FRAMES = 12;
                NEXT_ACTION = STATUS.RAIN;
                ACTIVITY = STATUS.ANIMATION_LOCK;
                break;
        }
    }

    /// <summary>
    /// Sets the flip from the target's side of the anchor, not from the boss's own position.
    /// </summary>
    void UPDATE_FACING()
    {
        if(MOV_TAR.x > ANCHOR.position.x)
        {
            ANIM.GetComponent<SpriteRenderer>().flipX = true;
        }
        else
        {
            ANIM.GetComponent<SpriteRenderer>().flipX = false;
        }
    }

    /// <summary>
    /// Faces the player every idle tick.
    /// </summary>
    void FACE_PLAYER()
    {
        if(GameMaster.GM.PC.transform.position.x > transform.position.x)
        {
            ANIM.GetComponent<SpriteRenderer>().flipX = false;
        }
        else
        {
            ANIM.GetComponent<SpriteRenderer>().flipX = true;
        }
    }

    /// <summary>
    /// Starts the fight by recording the player's HP for the level, equipping the scythe unless it
    /// is already pocketed, and going idle.
    /// </summary>
    public void AGRO()
    {
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;

        if (GameMaster.GM.PC.POCKET != PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE)
        {
            GameMaster.GM.PC.Ball.SCYTHE(true);
        }
        GO_IDLE(20, 40);
    }

    /// <summary>
    /// Hits are ignored while dead, phasing, waiting for the player or flashing. Each accepted hit
    /// costs one HP.
    /// </summary>
    public void OW()
    {
        switch (ACTIVITY)
        {
            case STATUS.DEAD:
            case STATUS.PHASING:
            case STATUS.PHASE_WAIT:
                break;

            default:
                switch (MAT)
                {
                    case MAT_STATE.NORMAL:

                        HP--;
                        MotherBrain.MB.PLAY_ENEMY_SFX(53);

                        // When HP runs out, clears the attack animations and hitbox, then either
                        // advances the phase or dies.
                        if(HP <= 0){
                            HURT_COLL.enabled = false;
                            ANIM.SetBool("SPIKE", false);
                            ANIM.SetBool("CHARGE", false);
                            ANIM.SetTrigger("RESET");

                            switch (CUR_PHASE)
                            {
                                case PHASE.PHASE1:
                                    //TURN OFF FIRST PHASE SHIT, THEN POP A VITALITY
                                    BONNIE.SetTrigger("GO");
                                    ANIM.GetComponent<SpriteRenderer>().flipX = true;
                                    HP = 20;

                                    StopAllCoroutines();
                                    PHASE1_WALLS.SetActive(false);
                                    BIRDS_A.SetActive(true);

                                    
                                    // The anchor moves into the next arena and PHASING carries the
                                    // boss there. The 60-frame flash also blocks hits during the
                                    // move.
                                    ANCHOR.transform.position +=  Vector3.right * 1384;
                                    ACTIVITY = STATUS.PHASING;
                                    CUR_PHASE = PHASE.PHASE2;

                                    VITALITY_SPAWN();
                                    OW_FRAMES = 60;
                                    MAT = MAT_STATE.OW;
                                    ANIM.GetComponent<SpriteRenderer>().material = OW_MAT;
                                    
                                    break;
                                case PHASE.PHASE2:
                                    //TURN OFF SECOND PHASE SHIT, THEN POP A VITALITY
                                    ANIM.GetComponent<SpriteRenderer>().flipX = true;
                                    HP = 20;

                                    StopAllCoroutines();
                                    PHASE2_WALLS.SetActive(false);
                                    BIRDS_B.SetActive(true);

                                    ANCHOR.transform.position += Vector3.right * 1376;
                                    ACTIVITY = STATUS.PHASING;
                                    CUR_PHASE = PHASE.PHASE3;

                                    VITALITY_SPAWN();
                                    OW_FRAMES = 60;
                                    MAT = MAT_STATE.OW;
                                    ANIM.GetComponent<SpriteRenderer>().material = OW_MAT;
                                    
                                    break;
                                case PHASE.PHASE3:
                                    ACTIVITY = STATUS.DEAD;
                                    DIE();
                                    break;
                            }
                        }
                        else
                        {
                            // A normal hit flashes for 6 ticks and may drop a vitality pickup.
                            VITALITY_SPAWN();
                            OW_FRAMES = 6;
                            MAT = MAT_STATE.OW;
                            ANIM.GetComponent<SpriteRenderer>().material = OW_MAT;
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Spawns a pickup only for the BELLE character below 3 HP, parented to the active room's
    /// obstacle container.
    /// </summary>
    void VITALITY_SPAWN()
    {
        switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
        {
            case PlayerCharacter.CHARACTER.BELLE:
                if(GameMaster.GM.PC.HP < 3)
                {
                    Instantiate(LEADRA_VITALITY, transform.position, transform.rotation).transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
                }
                break;
        }
    }

    /// <summary>
    /// Deals one point of damage to the player from the boss's position.
    /// </summary>
    public void VAULT_HIT()
    {
        GameMaster.GM.PC.TakeDMG(1, transform.position);
    }

    /// <summary>
    /// Picks a drift direction away from the player, plays the death effects, runs 80 death frames
    /// and ends the cutscene state.
    /// </summary>
    public void DIE()
    {
        if(GameMaster.GM.PC.transform.position.x > transform.position.x)
        {
            KB_DIR = Vector3.left;
        }
        else
        {
            KB_DIR = Vector3.right;
        }

        MotherBrain.MB.PLAY_ENEMY_SFX(37);
        StopAllCoroutines();
        ANIM.SetTrigger("DEAD");
        FRAMES = 80;
        ACTIVITY = STATUS.DEAD;
        GameMaster.GM.LEADRA_CUTSCENE(false, this);
    }

    /// <summary>
    /// Returns false as soon as any ball is not IDLE. An empty list returns true.
    /// </summary>
    bool BALL_CHECK()
    {
        foreach(TEDRA_BALL B in SPIKE_BALLS)
        {
            if(B.STATUS != TEDRA_BALL.STATE.IDLE)
            {
                return false;
            }
        }
        return true;
    }
}
