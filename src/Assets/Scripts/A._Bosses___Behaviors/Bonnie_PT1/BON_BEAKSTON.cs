/*
 * Runs a boss as a state machine: FixedUpdate acts on ACTIVITY each physics step, FRAMES counts
 * down timed states, and NEXT_ACTIVITY names what ANIM_DELAY_OVER or MOVEMENT_DELAY_OVER starts
 * when a wait ends. POSITION switches between drifting on the BG sorting layer with COLL off and
 * attacking in the FIELD on LAYOUT 2. From idle drift it spits from the background while crossing
 * to a far corner, then loops in the field between four horizontal charges and a burst of aimed
 * spit. A ball hit flies it until BASH_CHECK finds a surface: HAZARD costs one of 3 HP,
 * SPECIALFLOOR smashes it, anything else sends it back to the background. Its end opens each
 * FLIP_CUBE in LB and deactivates it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BEAKSTON : MonoBehaviour
{
    public enum PLACEMENT { BG, FIELD }
    /// <summary>
    /// LOCKED is the default value of ACTIVITY and has no FixedUpdate case, so the boss stays still
    /// until AGRO; as NEXT_ACTIVITY, LOCKED instead marks the final deactivation.
    /// </summary>
    private enum STATUS { LOCKED, DEAD, IDLE, BG, PUKING, CHARGING, BALL_BASHED, ANIMATION_DELAY, MOVEMENT_DELAY, STUNNED, RECOVERY }
    private BoxCollider2D COLL; private BoxCollider2D HAZARD;
    private Animator ANIM;
    private MotherBrain.DIRECTION FACING;
    private RaycastHit2D RayL; private RaycastHit2D RayR;
    public LayerMask GROUND_CHECKS;
    private int HP;
    /// <summary>
    /// CLIP counts the passes or shots left in the current attack; DICE holds the latest roll from
    /// 0 to 99.
    /// </summary>
    private int CLIP; private int DICE;
    /// <summary>
    /// Countdown in physics steps for timed states; it is not scaled by TimeMulti.
    /// </summary>
    private int FRAMES;
    public PLACEMENT POSITION;
    private STATUS ACTIVITY; private STATUS NEXT_ACTIVITY;
    /// <summary>
    /// MOV_TAR is a target in local position, compared against transform.localPosition.
    /// </summary>
    private Vector3 MOV_TAR;
    private GameObject BG_SHOT; private GameObject PUKE;
    public List<FLIP_CUBE> LB;
    private SpriteRenderer SPRITE_REN;
    /// <summary>
    /// YSPEED is the vertical speed of the death arc; ORIGIN is the spot the field spit burst
    /// shakes around.
    /// </summary>
    private float YSPEED; private Vector3 ORIGIN;
    void Awake()
    {
        // With 3 HP, the first two HAZARD hits stun and the third calls DIE.
        HP = 3;
        ANIM = GetComponent<Animator>(); COLL = GetComponent<BoxCollider2D>();
        SPRITE_REN = GetComponent<SpriteRenderer>();
        // HAZARD is the first child's box collider, sized and toggled separately from COLL.
        HAZARD = transform.GetChild(0).GetComponent<BoxCollider2D>();
        BG_SHOT = Resources.Load<GameObject>("BOSSES/BG_SHOT");
        PUKE = Resources.Load<GameObject>("BOSSES/AIMED_PROJ");
        // Hands this boss to the GameMaster cutscene; ACTIVITY stays LOCKED until AGRO is called.
        GameMaster.GM.BONNIE1_CUTSCENE(true, this);
        ANIM.SetTrigger("BG");
        SPRITE_REN.sortingLayerName = "BG";
    }
    public void AGRO()
    {
        // 40 steps of idle drift before the first DECIDE_ACTION.
        FRAMES = 40;
        POSITION = PLACEMENT.BG; 
        COLL.enabled = false;
        ANIM.SetTrigger("BG");
        SPRITE_REN.sortingLayerName = "BG";
        ACTIVITY = STATUS.IDLE;
    }
    private void FixedUpdate()
    {
        switch (ACTIVITY)
        {
            // Entered from OW with FRAMES at 54; afterwards RECOVERY flies the boss off the side
            // of the room.
            case STATUS.STUNNED:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    ANIM.SetTrigger("RESET");
                    SPRITE_REN.sortingLayerName = "LAYOUT 2";
                    ACTIVITY = STATUS.RECOVERY;
                }
                break;
            case STATUS.IDLE:
                FRAMES--;
                // DECIDE_ACTION changes ACTIVITY, but the drift below still runs for this one
                // step.
                if (FRAMES <= 0) { DECIDE_ACTION(); }
                // Int Random.Range excludes its upper bound, so targets fall in x -112..111 and y
                // -32..47; MoveTowards lands exactly on the target, so the equality test triggers
                // a new pick.
                if (transform.localPosition == MOV_TAR) { MOV_TAR = new Vector3(Random.Range(-112, 112), Random.Range(-32, 48), 0f); }
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * 1f);
                break;
            case STATUS.ANIMATION_DELAY:
                FRAMES--;
                if (FRAMES <= 0) { ANIM_DELAY_OVER(); }
                break;
            case STATUS.MOVEMENT_DELAY:
                // Moves at twice the idle speed, with the sprite kept facing the player; FRAMES is
                // not used here.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * 2f);
                if (transform.position.x > GameMaster.GM.PC.transform.position.x)
                {
                    SPRITE_REN.flipX = true;
                }
                else if (transform.position.x < GameMaster.GM.PC.transform.position.x)
                {
                    SPRITE_REN.flipX = false;
                }
                if (transform.localPosition == MOV_TAR)
                {
                    // ACTIVITY becomes LOCKED before MOVEMENT_DELAY_OVER so that, when no branch
                    // there matches (as with POSITION BG), the boss stops instead of repeating
                    // this arrival check every step.
                    ACTIVITY = STATUS.LOCKED;
                    MOVEMENT_DELAY_OVER();
                }
                break;
            case STATUS.BALL_BASHED:
                // Moves 2 units per step along the ball's direction, not scaled by TimeMulti,
                // checking for contact after each step.
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        transform.position += new Vector3(-2f, 0f, 0f); break;
                    case MotherBrain.DIRECTION.RIGHT:
                        transform.position += new Vector3(2f, 0f, 0f); break;
                    case MotherBrain.DIRECTION.UP:
                        transform.position += new Vector3(0f, 2f, 0f); break;
                    case MotherBrain.DIRECTION.DOWN:
                        transform.position += new Vector3(0f, -2f, 0f); break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        transform.position += new Vector3(-2f, 2f, 0f); break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        transform.position += new Vector3(2f, 2f, 0f); break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        transform.position += new Vector3(-2f, -2f, 0f); break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        transform.position += new Vector3(2f, -2f, 0f); break;
                }
                BASH_CHECK();
                break;
            case STATUS.PUKING:
                switch (POSITION)
                {
                    case PLACEMENT.BG:
                        // The background run drifts to the corner set in ANIM_DELAY_OVER and fires
                        // a BG_SHOT every 30 steps; FRAMES arrives here at 0, so the first shot
                        // fires on the first step.
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * 1f);
                        FRAMES--;
                        if (FRAMES <= 0)
                        {
                            Instantiate(BG_SHOT, transform.position, transform.rotation).GetComponent<Projectile>().BG_FIRE();
                            FRAMES = 30;
                        }
                        if (transform.localPosition == MOV_TAR)
                        {
                            ANIM.SetTrigger("RESET");
                            SPRITE_REN.sortingLayerName = "LAYOUT 2";
                            // On arrival it comes into the field, heading to local (88, 32) when
                            // right of the room centre and to (-88, -32) otherwise, with four
                            // charges to follow.
                            if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                            {
                                MOV_TAR = new Vector3(88f, 32f, 0);
                            }
                            else
                            {
                                MOV_TAR = new Vector3(-88f, -32f, 0);
                            }
                            CHECK_FACING();
                            CLIP = 4;
                            POSITION = PLACEMENT.FIELD;
                            ACTIVITY = STATUS.MOVEMENT_DELAY;
                            NEXT_ACTIVITY = STATUS.CHARGING;

                        }
                        break;
                    case PLACEMENT.FIELD:
                        // Int Random.Range(-1, 1) yields -1 or 0, so each axis shakes by at most
                        // one unit around ORIGIN.
                        transform.position = ORIGIN + (Vector3.up * Random.Range(-1, 1)) + (Vector3.right * Random.Range(-1, 1));
                        // FRAMES arrives at 0 and CLIP at 20, so the first shot is immediate and
                        // 19 AIMED_PROJ shots follow, 24 steps apart, before CLIP reaches 0.
                        if (FRAMES <= 0)
                        {
                            CLIP--;
                            if (CLIP <= 0)
                            {
                                ANIM.SetBool("PUKING", false);
                                // Then it heads for the opposite corner relative to the room
                                // centre: local (160, 88) with a sign flipped for each side it is
                                // on, e.g. above and right of centre gives (-160, -88).
                                MOV_TAR = new Vector3(160, 88, 0);
                                if (transform.position.y > GameMaster.GM.ActiveRoom.transform.position.y)
                                {
                                    MOV_TAR = new Vector3(MOV_TAR.x, MOV_TAR.y * -1, 0);
                                }
                                if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                                {
                                    MOV_TAR = new Vector3(MOV_TAR.x * -1, MOV_TAR.y, 0);
                                }
                                CHECK_FACING();
                                CLIP = 4;
                                POSITION = PLACEMENT.FIELD;
                                ACTIVITY = STATUS.MOVEMENT_DELAY;
                                NEXT_ACTIVITY = STATUS.CHARGING;
                                // Clears any CHARGE trigger still pending from MOVEMENT_DELAY_OVER
                                // before the animation resets.
                                ANIM.ResetTrigger("CHARGE");
                                ANIM.SetTrigger("RESET");
                            }
                            else
                            {
                                MotherBrain.MB.PLAY_ENEMY_SFX(86); 
                                Instantiate(PUKE, transform.position, transform.rotation).GetComponent<Projectile>().AIMED_FIRE();
                                FRAMES = 24;
                            }
                        }
                        FRAMES--;
                        break;
                }
                break;
            case STATUS.RECOVERY:
                // Any FACING other than LEFT, including up, down or a diagonal left by a ball,
                // leaves to the right.
                if (FACING == MotherBrain.DIRECTION.LEFT)
                {
                    transform.position -= new Vector3(4f, 0f, 0f);
                    if (transform.localPosition.x <= -176f)
                    {
                        // Past local x ±176 it returns to the background in the same setup AGRO
                        // uses.
                        FRAMES = 40;
                        POSITION = PLACEMENT.BG;
                        COLL.enabled = false;
                        ANIM.SetTrigger("BG");
                        SPRITE_REN.sortingLayerName = "BG";
                        ACTIVITY = STATUS.IDLE;
                    }
                }
                else
                {
                    transform.position += new Vector3(4f, 0f, 0f);
                    if (transform.localPosition.x >= 176f)
                    {
                        FRAMES = 40;
                        POSITION = PLACEMENT.BG;
                        COLL.enabled = false;
                        ANIM.SetTrigger("BG");
                        SPRITE_REN.sortingLayerName = "BG";
                        ACTIVITY = STATUS.IDLE;
                    }
                }
                break;
            case STATUS.CHARGING:
                // Charges move 4 units per step, not scaled by TimeMulti, and end at local x ±192,
                // beyond the ±176 re-entry point RE_CHARGE uses.
                if (FACING == MotherBrain.DIRECTION.LEFT)
                {
                    transform.position -= new Vector3(4f, 0f, 0f);
                    if (transform.localPosition.x <= -192f)
                    {
                        RE_CHARGE();
                    }
                }
                else
                {
                    transform.position += new Vector3(4, 0, 0);
                    if (transform.localPosition.x >= 192f)
                    {
                        RE_CHARGE();
                    }
                }
                break;
            case STATUS.DEAD:
                // YSPEED starts at 3 from DIE and loses 0.16 per step, and the boss moves by its
                // rounded value, so it rises for 15 steps. It then falls at most 4 units per step,
                // since -4.5 rounds to the even -4.
                YSPEED = Mathf.Clamp(YSPEED - 0.16f, -4.5f, 6f);
                transform.position += new Vector3(0, 1 * Mathf.RoundToInt(YSPEED), 0);
                // Only the two upward diagonals add horizontal drift; every other FACING falls
                // straight down.
                switch (FACING)
                {
                    case MotherBrain.DIRECTION.UPRIGHT:
                        transform.position += new Vector3(1, 0, 0); break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        transform.position += new Vector3(-1, 0, 0); break;
                }
                // Below local y -104 it lands: it is snapped to 48 under the room centre and held
                // 54 steps for SMASHED before ANIM_DELAY_OVER removes it.
                if (transform.localPosition.y <= -104f)
                {
                    FRAMES = 54;
                    ANIM.SetTrigger("SMASHED");
                    COLL.enabled = false;
                    transform.position = new Vector3(transform.position.x, GameMaster.GM.ActiveRoom.transform.position.y - 48f, 0);
                    ACTIVITY = STATUS.ANIMATION_DELAY;
                    NEXT_ACTIVITY = STATUS.LOCKED;
                }
                break;
        }
    }
    private void DECIDE_ACTION()
    {
        // Only the background placement has an action; IDLE is always entered with POSITION BG,
        // since AGRO and both RECOVERY exits set it.
        switch (POSITION)
        {
            case PLACEMENT.BG:
                ANIM.SetBool("PUKING", true);
                // 18 steps of the PUKING animation before the background run begins.
                FRAMES = 18;
                ACTIVITY = STATUS.ANIMATION_DELAY;
                NEXT_ACTIVITY = STATUS.PUKING;
                break;
        }
    }
    private void ANIM_DELAY_OVER()
    {
        // LOCKED here follows SMASHED: each cube in LB is opened and the boss is deactivated.
        if (NEXT_ACTIVITY == STATUS.LOCKED)
        {
            foreach (FLIP_CUBE F in LB) { F.AUTO_OPEN(); }
            gameObject.SetActive(false);
        }
        else
        {
            switch(POSITION)
            {
                case PLACEMENT.BG:
                    switch(NEXT_ACTIVITY)
                    {
                        case STATUS.PUKING:
                            // Targets the corner opposite the boss's current side of the room
                            // centre, the same rule used when the field burst ends.
                            MOV_TAR = new Vector3(160, 88, 0);
                            if (transform.position.y > GameMaster.GM.ActiveRoom.transform.position.y)
                            {
                                MOV_TAR = new Vector3(MOV_TAR.x, MOV_TAR.y * -1, 0);
                            }
                            if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                            {
                                MOV_TAR = new Vector3(MOV_TAR.x * -1, MOV_TAR.y, 0);
                            }
                            ACTIVITY = STATUS.PUKING;
                            NEXT_ACTIVITY = STATUS.CHARGING;
                            break;
                        case STATUS.DEAD:
                            DIE();
                            break;
                    }
                    break;
                case PLACEMENT.FIELD:
                    switch(NEXT_ACTIVITY)
                    {
                        case STATUS.CHARGING:
                            MotherBrain.MB.PLAY_ENEMY_SFX(85);
                            // Faces toward the room centre, so the first charge crosses the room.
                            if (GameMaster.GM.ActiveRoom.transform.position.x > transform.position.x)
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                                SPRITE_REN.flipX = false;
                            }
                            else
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                                SPRITE_REN.flipX = true;
                            }
                            ANIM.SetTrigger("NORM_CHARGE");
                            ACTIVITY = STATUS.CHARGING;
                            break;
                        case STATUS.PUKING:
                            // Stores the spot to shake around; a CLIP of 20 allows 19 shots in the
                            // PUKING field branch.
                            ORIGIN = transform.position;
                            CLIP = 20;
                            ACTIVITY = STATUS.PUKING;
                            break;
                        case STATUS.DEAD:
                            DIE();
                            break;
                    }
                    break;
            }
        }
    }
    private void MOVEMENT_DELAY_OVER()
    {
        switch (POSITION)
        {
            // Nothing happens for BG, so ACTIVITY stays LOCKED.
            case PLACEMENT.BG:
                break;
            case PLACEMENT.FIELD:
                switch (NEXT_ACTIVITY)
                {
                    case STATUS.PUKING:
                        CHECK_FACING();
                        ANIM.SetTrigger("CHARGE");
                        FRAMES = 42;
                        ACTIVITY = STATUS.ANIMATION_DELAY;
                        break;
                    case STATUS.CHARGING:
                        // Both colliders are enabled and sized for the charge before a 42-step
                        // wind-up; RE_CHARGE switches HAZARD off after the last pass.
                        COLL.enabled = true;
                        HAZARD.enabled = true;
                        COLL.size = new Vector2(48, 18);
                        HAZARD.size = new Vector2(42, 12);
                        CHECK_FACING();
                        ANIM.SetTrigger("CHARGE");
                        FRAMES = 42;
                        ACTIVITY = STATUS.ANIMATION_DELAY;
                        break;
                }
                break;
        }
    }
    public void DIE()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(37); 
        // FixedUpdate's DEAD branch takes over from here and runs the fall arc.
        YSPEED = 3f;
        ACTIVITY = STATUS.DEAD;
        HAZARD.enabled = false;
        COLL.enabled = false;
    }
    private void OW()
    {
        // Hits while STUNNED are ignored, so one stun costs at most one HP.
        if (ACTIVITY != STATUS.STUNNED)
        {
            print("HP AT OW " + HP);
            HP--;
            // Stuns last 54 steps; RECOVERY follows them from the STUNNED branch of FixedUpdate.
            if (HP <= 0)
            {
                DIE();
            }
            else
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(53); 
                ACTIVITY = STATUS.STUNNED;
                NEXT_ACTIVITY = STATUS.RECOVERY;
                FRAMES = 54;
                ANIM.SetTrigger("OW");
            }
            print("HP AT POST " + HP);
          
        }
    }
    public void BALL_HIT(JesterBall BALL)
    {
        // A ball takes effect only when the boss is not already dead, flying, stunned or
        // recovering; the boss then flies along BALL.DIR with both colliders off.
        switch (ACTIVITY)
        {
            case STATUS.DEAD:
                break;
            case STATUS.BALL_BASHED:
                break;
            case STATUS.STUNNED:
                break;
            case STATUS.RECOVERY:
                break;
            default:
                COLL.enabled = false;
                HAZARD.enabled = false;
                ANIM.SetTrigger("STUN");
                FACING = BALL.DIR;
                ACTIVITY = STATUS.BALL_BASHED;
                break;
        }
    }
    private void RE_CHARGE()
    {
        // Runs each time a charge passes a room edge. CLIP is set to 4 before charging: 4→3, 3→2
        // and 2→1 re-enter, and 1→0 ends the attack after the fourth pass.
        HAZARD.enabled = true;
        CLIP--;
        if (CLIP <= 0)
        {
            ANIM.SetTrigger("RESET");
            SPRITE_REN.sortingLayerName = "LAYOUT 2";
            HAZARD.enabled = false;
            // After the last pass it moves to local (0, 16), where MOVEMENT_DELAY_OVER starts the
            // spit burst.
            MOV_TAR = new Vector3(0, 16, 0);
            ACTIVITY = STATUS.MOVEMENT_DELAY;
            NEXT_ACTIVITY = STATUS.PUKING;
        }
        else
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(85); 
            // A DICE of 50–99 re-enters 24 below the room centre and 0–49 re-enters 40 below, on
            // the side just left, turning back across the room.
            DICE = Random.Range(0, 100);
            switch (FACING)
            {
                case MotherBrain.DIRECTION.LEFT:
                    if (DICE >= 50)
                    {
                        transform.position = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x - 176, GameMaster.GM.ActiveRoom.transform.position.y - 24f, 0);
                    }
                    else
                    {
                        transform.position = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x - 176, GameMaster.GM.ActiveRoom.transform.position.y - 40f, 0);
                    }
                    FACING = MotherBrain.DIRECTION.RIGHT;
                    ACTIVITY = STATUS.CHARGING;
                    SPRITE_REN.flipX = false;
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    if (DICE >= 50)
                    {
                        transform.position = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x + 176, GameMaster.GM.ActiveRoom.transform.position.y - 24f, 0);
                    }
                    else
                    {
                        transform.position = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x + 176, GameMaster.GM.ActiveRoom.transform.position.y - 40f, 0);
                    }
                    FACING = MotherBrain.DIRECTION.LEFT;
                    ACTIVITY = STATUS.CHARGING;
                    SPRITE_REN.flipX = true;
                    break;
            }
        }
    }
    private void CHECK_FACING()
    {
        // Turns FACING and the sprite toward MOV_TAR's x; when the x values match, both keep their
        // current values.
        if (FACING == MotherBrain.DIRECTION.LEFT)
        {
            if (MOV_TAR.x > transform.localPosition.x)
            {
                FACING = MotherBrain.DIRECTION.RIGHT;
            }
        }
        else
        {
            if (MOV_TAR.x < transform.localPosition.x)
            {
                FACING = MotherBrain.DIRECTION.LEFT;
            }
        }
        if (MOV_TAR.x > transform.localPosition.x)
        {
            SPRITE_REN.flipX = false;
        }
        else if (MOV_TAR.x < transform.localPosition.x)
        {
            SPRITE_REN.flipX = true;
        }
    }
    private void CHARGE()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(85);
        CLIP = 4;
        DICE = Random.Range(0, 100);
        COLL.size = new Vector2(48, 18);
        HAZARD.size = new Vector2(42, 12);
        if (DICE >= 50)
        {
            FACING = MotherBrain.DIRECTION.LEFT;
            ACTIVITY = STATUS.CHARGING;
            SPRITE_REN.flipX = true;
        }
        else
        {
            FACING = MotherBrain.DIRECTION.RIGHT;
            ACTIVITY = STATUS.CHARGING;
            SPRITE_REN.flipX = false;
        }
        ANIM.SetTrigger("CHARGE");
    }
    private void BALL_FAIL()
    {
        // A plain surface ends the flight; RECOVERY then flies the boss off the side and back to
        // the background.
        ANIM.SetTrigger("RESET");
        SPRITE_REN.sortingLayerName = "LAYOUT 2";
        ACTIVITY = STATUS.RECOVERY;
    }
    public void AUTO_KILL()
    {
        // Bypasses HP and the death arc: the boss is put 48 under the room centre, with x kept
        // within 128 of it, and goes straight to the 54-step SMASHED ending.
        MotherBrain.MB.PLAY_ENEMY_SFX(37);
        FRAMES = 54;
        ANIM.SetTrigger("SMASHED");
        COLL.enabled = false;
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, GameMaster.GM.ActiveRoom.transform.position.x-128, GameMaster.GM.ActiveRoom.transform.position.x+128), GameMaster.GM.ActiveRoom.transform.position.y - 48f, 0);
        ACTIVITY = STATUS.ANIMATION_DELAY;
        NEXT_ACTIVITY = STATUS.LOCKED;
    }
    public void BASH_CHECK()
    {
        // Casts two 8-unit rays along FACING, from points 8 units to either side of the centre or
        // from opposite corners for diagonals, so a surface is caught across the body's width.
        switch (FACING)
        {
            case MotherBrain.DIRECTION.UP:
                RayL = Physics2D.Raycast(transform.position + (Vector3.right * -8), Vector2.up, 8f, GROUND_CHECKS);
                RayR = Physics2D.Raycast(transform.position + (Vector3.right * 8), Vector2.up, 8f, GROUND_CHECKS);
                break;
            case MotherBrain.DIRECTION.DOWN:
                RayL = Physics2D.Raycast(transform.position + (Vector3.right * -8), Vector2.down, 8f, GROUND_CHECKS);
                RayR = Physics2D.Raycast(transform.position + (Vector3.right * 8), Vector2.down, 8f, GROUND_CHECKS);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                RayL = Physics2D.Raycast(transform.position + (Vector3.up * -8), Vector2.right, 8f, GROUND_CHECKS);
                RayR = Physics2D.Raycast(transform.position + (Vector3.up * 8), Vector2.right, 8f, GROUND_CHECKS);
                break;
            case MotherBrain.DIRECTION.LEFT:
                RayL = Physics2D.Raycast(transform.position + (Vector3.up * -8), Vector2.left, 8f, GROUND_CHECKS);
                RayR = Physics2D.Raycast(transform.position + (Vector3.up * 8), Vector2.left, 8f, GROUND_CHECKS);
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                RayL = Physics2D.Raycast(transform.position + (Vector3.up * 8) + (Vector3.left * 8), new Vector2(-1f, 1f), 8f, GROUND_CHECKS);
                RayR = Physics2D.Raycast(transform.position + (Vector3.down * 8) + (Vector3.right * 8), new Vector2(-1f, 1f), 8f, GROUND_CHECKS);
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                RayL = Physics2D.Raycast(transform.position + (Vector3.up * 8) + (Vector3.right * 8), new Vector2(1f, 1f), 8f, GROUND_CHECKS);
                RayR = Physics2D.Raycast(transform.position + (Vector3.down * 8) + (Vector3.left * 8), new Vector2(1f, 1f), 8f, GROUND_CHECKS);
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                RayL = Physics2D.Raycast(transform.position + (Vector3.up * 8) + (Vector3.left * 8), new Vector2(-1f, -1f), 8f, GROUND_CHECKS);
                RayR = Physics2D.Raycast(transform.position + (Vector3.down * 8) + (Vector3.right * 8), new Vector2(-1f, -1f), 8f, GROUND_CHECKS);
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                RayL = Physics2D.Raycast(transform.position + (Vector3.up * 8) + (Vector3.right * 8), new Vector2(1f, -1f), 8f, GROUND_CHECKS);
                RayR = Physics2D.Raycast(transform.position + (Vector3.down * 8) + (Vector3.left * 8), new Vector2(1f, -1f), 8f, GROUND_CHECKS);
                break;
        }
        // RayL is handled first: SPECIALFLOOR smashes the boss, HAZARD costs HP, and any other
        // collider in GROUND_CHECKS ends the flight.
        if (RayL.collider != null)
        {
            if (RayL.collider.CompareTag("SPECIALFLOOR"))
            {
                AUTO_KILL();
            }
            else if (RayL.collider.CompareTag("HAZARD"))
            {
                OW();
            }
            else
            {
                BALL_FAIL();
            }
        }
        // RayR counts only when RayL's outcome left ACTIVITY in BALL_BASHED or RECOVERY. A smash,
        // stun or death from RayL is never applied twice, but after RayL's BALL_FAIL the right ray
        // can still cost HP.
        if (RayR.collider != null && (ACTIVITY == STATUS.BALL_BASHED || ACTIVITY == STATUS.RECOVERY))
        {
            if (RayR.collider.CompareTag("SPECIALFLOOR"))
            {
                AUTO_KILL();
            }
            else if (RayR.collider.CompareTag("HAZARD"))
            {
                OW();
            }
            else
            {
                BALL_FAIL();
            }
        }
    }
}
