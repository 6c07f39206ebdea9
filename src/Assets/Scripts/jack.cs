/*
 * Runs a boss fight as a state machine stepped once per FixedUpdate, with most timing counted in
 * FRAMES. DECIDE picks an attack for the current PHASE, usually by setting an animation trigger, a
 * FRAMES wind-up and a HELD_STATE under ANIMATION_LOCK. When that countdown ends,
 * ANIMATION_LOCK_OVER starts the held action, whose FixedUpdate case runs until it sets IDLE, and
 * the IDLE countdown calls DECIDE again. The public CHIME_HIT and VAULT_HIT react to hits, and
 * AGRO starts the decision loop. Emptying HP in phase one plays a fake death and restarts in phase
 * two with 3 HP; emptying those hands the ending to GameMaster.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
public class JACK : MonoBehaviour
{
    /// <summary>
    /// Selects the FixedUpdate case run each step; values with no case there (NULL, LOCKED, CARDS,
    /// OW, JAR, BARREL, HANDS) leave the boss inert until some method assigns STATE again.
    /// </summary>
    public JACK.STATUS STATE;
    /// <summary>
    /// Action that ANIMATION_LOCK_OVER starts when an ANIMATION_LOCK or STUNNED countdown reaches
    /// zero; it is set together with FRAMES and STATE.
    /// </summary>
    public JACK.STATUS HELD_STATE;
    /// <summary>
    /// Moves PHASE1 to MID in DIE, MID to PRE_BARREL when FAKE_DEAD ends, PRE_BARREL to PHASE2 in
    /// the next DECIDE, and to DEAD on the last hit.
    /// </summary>
    private JACK.PHASE CUR_PHASE;
    private Enemy E;
    private Animator ANIM;
    private SpriteRenderer SpriteRen;
    private MotherBrain.DIRECTION DIR;
    private BoxCollider2D COLL;
    private float YSPEED;
    private JACK.GroundState GROUND;
    public bool BOSS;
    /// <summary>
    /// PHASE2 attacks left before a juggle; with a reload of 2, every third PHASE2 decision
    /// juggles.
    /// </summary>
    private int CLIP;
    /// <summary>
    /// Landings left in one leap attack; LEAP sets 2, so each leap attack is two jumps.
    /// </summary>
    private int JUMP_CLIP;

    public Enemy.DIFFICULTY MODE;
    private GameObject KNIFE;
    private GameObject BARREL;
    private GameObject SHOCKWAVE;
    private GameObject JAR_BOMB;
    public HAZARD_CARD[] CARDS;
    /// <summary>
    /// Shared countdown in fixed steps whose meaning depends on STATE: wind-up length, idle pause,
    /// spin length or knife interval.
    /// </summary>
    private int FRAMES;
    [SerializeField]
    private int XSPEED = -2;
    /// <summary>
    /// 20 for phase one; FAKE_DEAD resets it to 3 for phase two.
    /// </summary>
    private int HP = 20;
    /// <summary>
    /// Local y the boss lands on, also used as the height of the spin's return point.
    /// </summary>
    private int GROUND_H = -42;
    private int CIELING = 120;
    private JACK.FALL_STATE AIR_STATE;
    /// <summary>
    /// Roll of 0 to 99 from the latest DECIDE; ANIMATION_LOCK_OVER reads it again when dealing
    /// cards.
    /// </summary>
    private int DICE;
    private Vector3 DEST;
    public GameObject SPIN_COLL;
    public GameObject BOO_COLL;
    public JACK_HAND HANDS_COLL;
    /// <summary>
    /// Shared by SPINNING, the ANIMATION skid and RETURNING, and carried from one to the next;
    /// entering SPINNING from a wind-up does not reset it.
    /// </summary>
    private float Speed;
    /// <summary>
    /// Rounded distance SPINNING covers before MovePrep checks which side the player is on.
    /// </summary>
    private int ToMove;
    private JACK.MAT_STATE MAT;
    private Material NORM_MAT;
    private Material OW_MAT;
    /// <summary>
    /// Steps left on the hit-flash material; while MAT is OW, phase-one hits are ignored.
    /// </summary>
    private int OW_FRAMES;
    public GameObject LOCK;

    /// <summary>
    /// Caches components and Resources prefabs, then hands the boss to GameMaster's cutscene; STATE
    /// stays at its serialized value until AGRO or another method changes it.
    /// </summary>
    private void Awake()
    {
        this.DIR = MotherBrain.DIRECTION.RIGHT;
        this.E = base.GetComponent<Enemy>();
        this.ANIM = base.GetComponent<Animator>();
        this.COLL = base.GetComponent<BoxCollider2D>();
        this.SpriteRen = base.GetComponent<SpriteRenderer>();
        this.JAR_BOMB = (GameObject)Resources.Load("BOSSES/POT_BOMB");
        this.KNIFE = (GameObject)Resources.Load("BOSSES/JACK_KNIFE");
        this.BARREL = (GameObject)Resources.Load("ENEMIES/BARREL");
        this.OW_MAT = (Material)Resources.Load("MATS/ENEMY_OW_MAT");
        this.NORM_MAT = (Material)Resources.Load("MATS/ENEMY_JACK_MAT");
        this.SHOCKWAVE = (GameObject)Resources.Load("BOSSES/SHOCKWAVE");
        this.BOO_COLL.SetActive(false);
        this.SPIN_COLL.SetActive(false);
        this.SpriteRen.flipX = false;
        this.ANIM.GetComponent<SpriteRenderer>().material = this.NORM_MAT;
        // Cards start stacked on the boss, so dealing them appears to come from it.
        foreach (HAZARD_CARD hazard_CARD in this.CARDS)
            hazard_CARD.transform.position = base.transform.position;
        this.COLL.offset = new Vector2(0f, 0f);
        // Full-body collider; JUGGLING raises and shrinks it and STUN puts back these values.
        this.COLL.size = new Vector2(44f, 36f);
        SET_DIR();
        GameMaster.GM.JACK_CUTSCENE(true, this);
    }

    /// <summary>
    /// True only if every card has the given status; an empty CARDS array also gives true.
    /// </summary>
    private bool CARD_CHECK(HAZARD_CARD.STATE TRUE)
    {
        foreach (HAZARD_CARD hazard_CARD in this.CARDS)
        {
            if (hazard_CARD.STATUS != TRUE)
                return false;
        }
        return true;
    }

    private void FixedUpdate()
    {
        // The hit flash counts down whatever the current STATE is.
        if (this.MAT == JACK.MAT_STATE.OW)
        {
            this.OW_FRAMES--;
            if (this.OW_FRAMES <= 0)
            {
                this.MAT = JACK.MAT_STATE.NORMAL;
                this.ANIM.GetComponent<SpriteRenderer>().material = this.NORM_MAT;
            }
        }
        switch (this.STATE)
        {
            // DIE does not reload FRAMES, so this delay is whatever count the previous state left
            // before the cutscene is released.
            case JACK.STATUS.DEAD:
                this.FRAMES--;
                if (this.FRAMES > 0)
                    break;
                GameMaster.GM.JACK_CUTSCENE(false, this);
                this.STATE = JACK.STATUS.LOCKED;
                break;
            // After STUN's 108 steps the hands rise again, and HELD_STATE IDLE gives a 48-step
            // pause.
            case JACK.STATUS.STUNNED:
                this.FRAMES--;
                if (this.FRAMES > 0)
                    break;
                this.HANDS_COLL.RISE();
                ANIMATION_LOCK_OVER();
                break;
            // After 200 steps phase two is set up: 3 HP, CLIP 2, collider on, game and player
            // released, and 138 steps of idle before the first decision, which fires the barrel.
            case JACK.STATUS.FAKE_DEAD:
                this.FRAMES--;
                if (this.FRAMES > 0)
                    break;
                this.CLIP = 2;
                this.CUR_PHASE = JACK.PHASE.PRE_BARREL;
                this.HP = 3;
                this.COLL.enabled = true;
                GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
                GameMaster.GM.PC.CutsceneLock(false);
                this.ANIM.SetTrigger("END");
                this.FRAMES = 138;
                this.STATE = JACK.STATUS.IDLE;
                break;
            // Waits with no timer until the player stands on ground and is alive, then locks game
            // and player for the 200-step fake death with end music and the player's revive and
            // dance animations.
            case JACK.STATUS.PHASE:
                if (!GameMaster.GM.PC.Grounded || GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
                    break;
                this.FRAMES = 200;
                this.STATE = JACK.STATUS.FAKE_DEAD;
                GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
                GameMaster.GM.PC.CutsceneLock(true);
                GameMaster.GM.PC.AnimBool("LOOKUP", false);
                GameMaster.GM.BGM.END_LEVEL();
                GameMaster.GM.PC.ANIM.ResetTrigger("CROUCH");
                GameMaster.GM.PC.AnimTrigger("REVIVE");
                GameMaster.GM.PC.AnimTrigger("DANCE");
                break;
            // BOO_COLL stays active for the 6 steps ANIMATION_LOCK_OVER gives it, then the boss
            // idles 48 steps.
            case JACK.STATUS.BOO:
                this.FRAMES--;
                if (this.FRAMES > 0)
                    break;
                this.BOO_COLL.SetActive(false);
                this.FRAMES = 48;
                this.STATE = JACK.STATUS.IDLE;
                break;
            case JACK.STATUS.LEAPING:
                // Gravity of 0.11 per step from a launch of 6 gives about 55 rising steps (6 /
                // 0.11 is about 54.5); the fall is capped at 4.5 per step.
                this.YSPEED = Mathf.Clamp(this.YSPEED - 0.11f, -4.5f, 6f);
                base.transform.localPosition = MotherBrain.MB.PixelLock(base.transform.localPosition + Vector3.right * this.XSPEED + Vector3.up * this.YSPEED);
                // Sideways travel of 2 pixels per step is held inside -96 to 96.
                base.transform.localPosition = new Vector3(Mathf.Clamp(base.transform.localPosition.x, -96f, 96f), base.transform.localPosition.y, 0.0f);
                this.ANIM.SetFloat("YSPEED", this.YSPEED);
                // FALL_STATE lets the falling sound play once per jump, at the apex.
                if (this.AIR_STATE == JACK.FALL_STATE.RISING && this.YSPEED <= 0.0f)
                {
                    this.AIR_STATE = JACK.FALL_STATE.FALLING;
                    MotherBrain.MB.PLAY_ENEMY_SFX(77);
                }
                // Landing needs y at or below GROUND_H and no upward speed, so a launch step still
                // near the floor does not count.
                if (base.transform.localPosition.y > this.GROUND_H || this.YSPEED > 0.0f)
                    break;
                base.transform.localPosition = new Vector3(Mathf.Clamp(base.transform.localPosition.x, -96f, 96f), this.GROUND_H, 0.0f);
                // LOCKED stops this case from running again before LANDED picks the next state.
                this.STATE = JACK.STATUS.LOCKED;
                LANDED();
                break;
            case JACK.STATUS.RETURNING:
                // Slides to DEST, gaining 0.06 per step up to 4; only an exact arrival ends the
                // spin.
                base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, this.DEST, this.Speed);
                MotherBrain.MB.PixelLock(base.transform.localPosition);
                this.Speed = Mathf.Clamp(this.Speed + 0.06f, -6f, 4f);
                if (!(base.transform.localPosition == this.DEST))
                    break;
                this.SPIN_COLL.SetActive(false);
                this.ANIM.SetTrigger("END");
                SET_DIR();
                // In MID the return leads into the phase-change lock instead of idling.
                if (this.CUR_PHASE == JACK.PHASE.MID)
                {
                    this.ANIM.SetTrigger("END");
                    this.FRAMES = 18;
                    this.STATE = JACK.STATUS.ANIMATION_LOCK;
                    this.HELD_STATE = JACK.STATUS.PHASE;
                    break;
                }
                else
                {
                    this.FRAMES = 48;
                    this.STATE = JACK.STATUS.IDLE;
                    break;
                }
            // Throws a knife every 12 steps with no end of its own; CHIME_HIT leaves this state by
            // stunning or killing the boss.
            case JACK.STATUS.JUGGLING:
                this.FRAMES--;
                if (this.FRAMES > 0)
                    break;
                this.FRAMES = 12;
                FLING_KNIFE();
                break;
            // Waits until every card reports WAITING, then sends them all moving and idles 80
            // steps.
            case JACK.STATUS.DEALING:
                if (!CARD_CHECK(HAZARD_CARD.STATE.WAITING))
                    break;
                foreach (HAZARD_CARD card in this.CARDS)
                    card.MOVE();
                this.FRAMES = 80;
                this.STATE = JACK.STATUS.IDLE;
                break;
            case JACK.STATUS.ANIMATION_LOCK:
                this.FRAMES--;
                if (this.FRAMES > 0)
                    break;
                ANIMATION_LOCK_OVER();
                break;
            case JACK.STATUS.IDLE:
                // Once phase one is over, the next idle step starts the 18-step lock into the
                // phase change.
                if (this.CUR_PHASE == JACK.PHASE.MID)
                {
                    this.ANIM.SetTrigger("END");
                    this.FRAMES = 18;
                    this.STATE = JACK.STATUS.ANIMATION_LOCK;
                    this.HELD_STATE = JACK.STATUS.PHASE;
                    break;
                }
                else
                {
                    this.FRAMES--;
                    if (this.FRAMES > 0)
                        break;
                    this.STATE = JACK.STATUS.LOCKED;
                    DECIDE();
                    break;
                }
            // Moves along DIR, gaining 0.1 per step up to 4, so 40 steps from rest reach full
            // speed.
            case JACK.STATUS.SPINNING:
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
                this.Speed = Mathf.Clamp(this.Speed + 0.1f, -6f, 4f);
                // Speed is rounded, so below 0.5 pixels per step ToMove does not shrink.
                this.ToMove -= Mathf.RoundToInt(this.Speed);
                if (this.ToMove <= 0)
                    MovePrep();
                // Only spinning steps count down the 180; skid steps in ANIMATION do not, and when
                // time runs out the boss heads back to (96, GROUND_H).
                this.FRAMES--;
                if (this.FRAMES <= 0)
                {
                    this.DEST = new Vector3(96f, this.GROUND_H, 0.0f);
                    this.STATE = JACK.STATUS.RETURNING;
                }
                if (this.CUR_PHASE != JACK.PHASE.MID)
                    break;
                this.ANIM.SetTrigger("END");
                this.FRAMES = 18;
                this.STATE = JACK.STATUS.ANIMATION_LOCK;
                this.HELD_STATE = JACK.STATUS.PHASE;
                break;
            // Skid after MovePrep reverses DIR: Speed starts at -2, so the boss keeps sliding the
            // old way and slows by 0.22 per step.
            case JACK.STATUS.ANIMATION:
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
                // From -2 this reaches 0 on the 10th step, since 9 steps leave -0.02.
                this.Speed = Mathf.MoveTowards(this.Speed, 0.0f, 0.22f);
                if (this.Speed != 0.0f)
                    break;
                // Spinning resumes toward the player with a short 4-pixel budget before the next
                // side check.
                this.ToMove = 4;
                this.STATE = JACK.STATUS.SPINNING;
                break;
        }
    }

    /// <summary>
    /// Refills the budget to 8, then reverses only when the player is past the boss on the side it
    /// is not facing; equal x does not reverse.
    /// </summary>
    private void MovePrep()
    {
        this.ToMove = 8;
        switch (this.DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
                if (GameMaster.GM.PC.transform.position.x <= base.transform.position.x)
                    break;
                this.Speed = -2f;
                this.DIR = MotherBrain.DIRECTION.RIGHT;
                this.STATE = JACK.STATUS.ANIMATION;
                SET_ANIM_DIR();
                break;
            case MotherBrain.DIRECTION.RIGHT:
                if (GameMaster.GM.PC.transform.position.x >= base.transform.position.x)
                    break;
                this.Speed = -2f;
                this.DIR = MotherBrain.DIRECTION.LEFT;
                this.STATE = JACK.STATUS.ANIMATION;
                SET_ANIM_DIR();
                break;
        }
    }

    /// <summary>
    /// Faces the room center, spawns a shockwave 18 pixels up and counts jumps: from 2, the first
    /// landing leaves 1 and jumps again after a 24-step crouch, and the second leaves 0 and ends.
    /// </summary>
    private void LANDED()
    {
        SET_DIR();
        Instantiate(this.SHOCKWAVE, base.transform.position + Vector3.up * 18f, base.transform.rotation);
        MotherBrain.MB.PLAY_ENEMY_SFX(39);
        this.YSPEED = 0.0f;
        this.ANIM.SetTrigger("LAND");
        --this.JUMP_CLIP;
        if (this.JUMP_CLIP == 1)
        {
            this.DEST = new Vector3(base.transform.position.x * -1f, base.transform.position.y, 0.0f);
            this.FRAMES = 24;
            this.STATE = JACK.STATUS.ANIMATION_LOCK;
            this.HELD_STATE = JACK.STATUS.LEAPING;
            this.ANIM.SetTrigger("JUMP");
        }
        else if (this.JUMP_CLIP == 0)
        {
            if (this.CUR_PHASE == JACK.PHASE.MID)
            {
                this.ANIM.SetTrigger("END");
                this.FRAMES = 18;
                this.STATE = JACK.STATUS.ANIMATION_LOCK;
                this.HELD_STATE = JACK.STATUS.PHASE;
            }
            else
            {
                this.ANIM.SetTrigger("END");
                this.FRAMES = 64;
                this.STATE = JACK.STATUS.IDLE;
            }
        }
        else
        {
            this.DEST = new Vector3(base.transform.position.x * -1f, base.transform.position.y, 0.0f);
            this.ANIM.SetTrigger("JUMP");
            this.FRAMES = 24;
            this.STATE = JACK.STATUS.ANIMATION_LOCK;
            this.HELD_STATE = JACK.STATUS.LEAPING;
        }
        // XSPEED follows the DIR just set by SET_DIR, so the next jump heads toward the room
        // center.
        if (this.DIR == MotherBrain.DIRECTION.LEFT)
            this.XSPEED = -2;
        else
            this.XSPEED = 2;
    }

    /// <summary>
    /// The sprite art faces left when not flipped.
    /// </summary>
    private void SET_ANIM_DIR()
    {
        if (this.DIR == MotherBrain.DIRECTION.LEFT)
            this.SpriteRen.flipX = false;
        else
            this.SpriteRen.flipX = true;
    }

    /// <summary>
    /// Faces toward the active room's center x; a boss exactly at the center faces right.
    /// </summary>
    private void SET_DIR()
    {
        if (base.transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
        {
            this.DIR = MotherBrain.DIRECTION.LEFT;
            this.SpriteRen.flipX = false;
        }
        else
        {
            this.DIR = MotherBrain.DIRECTION.RIGHT;
            this.SpriteRen.flipX = true;
        }
    }

    /// <summary>
    /// Rolls DICE and picks by phase. In PHASE1 it deals when all cards are hidden, restarts them
    /// when all are idle, and otherwise spins on 50 to 99 or leaps on 0 to 49.
    /// </summary>
    private void DECIDE()
    {
        this.STATE = JACK.STATUS.LOCKED;
        this.DICE = Random.Range(0, 100);
        switch (this.CUR_PHASE)
        {
            case JACK.PHASE.PHASE1:
                if (CARD_CHECK(HAZARD_CARD.STATE.HIDDEN))
                {
                    this.ANIM.SetTrigger("CARDS");
                    this.FRAMES = 12;
                    this.STATE = JACK.STATUS.ANIMATION_LOCK;
                    this.HELD_STATE = JACK.STATUS.DEALING;
                    break;
                }
                if (CARD_CHECK(HAZARD_CARD.STATE.IDLE))
                {
                    foreach (HAZARD_CARD card in this.CARDS)
                        card.MOVE();
                    this.FRAMES = 60;
                    this.STATE = JACK.STATUS.IDLE;
                    break;
                }
                if (this.DICE >= 50)
                {
                    this.ANIM.SetTrigger("CHARGE");
                    this.FRAMES = 27;
                    this.STATE = JACK.STATUS.ANIMATION_LOCK;
                    this.HELD_STATE = JACK.STATUS.SPINNING;
                    break;
                }
                LEAP();
                break;
            case JACK.PHASE.MID:
                this.ANIM.SetTrigger("END");
                this.FRAMES = 18;
                this.STATE = JACK.STATUS.ANIMATION_LOCK;
                this.HELD_STATE = JACK.STATUS.PHASE;
                break;
            // The first decision after the fake death is always the barrel, and it switches to
            // PHASE2.
            case JACK.PHASE.PRE_BARREL:
                this.ANIM.SetTrigger("BARREL");
                this.FRAMES = 36;
                this.CUR_PHASE = JACK.PHASE.PHASE2;
                this.STATE = JACK.STATUS.ANIMATION_LOCK;
                this.HELD_STATE = JACK.STATUS.BARREL;
                break;
            case JACK.PHASE.PHASE2:
                // Trace: CLIP 2 becomes 1 and attacks, 1 becomes 0 and attacks, then 0 recedes the
                // hands, juggles and reloads 2.
                if (this.CLIP <= 0)
                {
                    this.HANDS_COLL.RECEDE();
                    this.CLIP = 2;
                    this.ANIM.SetTrigger("JUGGLE");
                    this.FRAMES = 36;
                    this.STATE = JACK.STATUS.ANIMATION_LOCK;
                    this.HELD_STATE = JACK.STATUS.JUGGLING;
                    break;
                }
                --this.CLIP;
                // 65 to 99 (35 values) goes to cards or spin, 33 to 64 leaps, 0 to 32 boos.
                if (this.DICE >= 65)
                {
                    // When every card is idle they are sent moving in place of a spin.
                    if (CARD_CHECK(HAZARD_CARD.STATE.IDLE))
                    {
                        foreach (HAZARD_CARD card in this.CARDS)
                            card.MOVE();
                        break;
                    }
                    this.ANIM.SetTrigger("CHARGE");
                    this.FRAMES = 27;
                    this.STATE = JACK.STATUS.ANIMATION_LOCK;
                    this.HELD_STATE = JACK.STATUS.SPINNING;
                    break;
                }
                else
                {
                    if (this.DICE >= 33)
                    {
                        LEAP();
                        break;
                    }
                    MotherBrain.MB.PLAY_ENEMY_SFX(61);
                    this.ANIM.SetTrigger("BOO");
                    this.FRAMES = 18;
                    this.STATE = JACK.STATUS.ANIMATION_LOCK;
                    this.HELD_STATE = JACK.STATUS.BOO;
                    break;
                }
        }
    }

    /// <summary>
    /// Two jumps in a row after a 24-step crouch; LANDED chains the second.
    /// </summary>
    private void LEAP()
    {
        if (this.DIR == MotherBrain.DIRECTION.LEFT)
            this.XSPEED = -2;
        else
            this.XSPEED = 2;
        this.ANIM.SetFloat("YSPEED", this.YSPEED);
        this.JUMP_CLIP = 2;
        this.DEST = new Vector3(base.transform.position.x * -1f, base.transform.position.y, 0.0f);
        this.FRAMES = 24;
        this.STATE = JACK.STATUS.ANIMATION_LOCK;
        this.HELD_STATE = JACK.STATUS.LEAPING;
        this.ANIM.SetTrigger("JUMP");
    }

    /// <summary>
    /// Starts HELD_STATE once its countdown ends; STUNNED also ends here.
    /// </summary>
    private void ANIMATION_LOCK_OVER()
    {
        switch (this.HELD_STATE)
        {
            case JACK.STATUS.PHASE:
                this.CARDS[0].gameObject.SetActive(false);
                this.STATE = JACK.STATUS.PHASE;
                // Clears a pending END trigger, since RETURNING in MID sets it twice.
                this.ANIM.ResetTrigger("END");
                this.ANIM.SetTrigger("PHASE");
                this.LOCK.SetActive(true);
                // LOCK is launched left from 16 pixels left and 10 above the boss.
                this.LOCK.transform.position = (base.transform.position + new Vector3(-16f, 10f, 0f));
                this.LOCK.GetComponent<Projectile>().Fire(MotherBrain.DIRECTION.LEFT);
                break;
            case JACK.STATUS.BOO:
                MotherBrain.MB.PLAY_ENEMY_SFX(39);
                this.STATE = JACK.STATUS.BOO;
                this.FRAMES = 6;
                this.BOO_COLL.SetActive(true);
                break;
            // The spin lasts 180 counted steps with the SPIN_COLL hitbox on.
            case JACK.STATUS.SPINNING:
                MotherBrain.MB.PLAY_ENEMY_SFX(58);
                this.COLL.enabled = true;
                this.FRAMES = 180;
                this.SPIN_COLL.SetActive(true);
                this.STATE = JACK.STATUS.SPINNING;
                break;
            case JACK.STATUS.LEAPING:
                // Launch speed of 6 upward, the top of the LEAPING clamp.
                this.YSPEED = 6f;
                this.AIR_STATE = JACK.FALL_STATE.RISING;
                this.STATE = JACK.STATUS.LEAPING;
                break;
            case JACK.STATUS.IDLE:
                this.FRAMES = 48;
                this.STATE = JACK.STATUS.IDLE;
                break;
            case JACK.STATUS.JAR:
                // Bomb spawns 48 pixels left and 2 up, fired left.
                Instantiate(this.JAR_BOMB, base.transform.position + new Vector3(-48f, 2f, 0.0f), base.transform.rotation).GetComponent<Projectile>().Fire(MotherBrain.DIRECTION.LEFT);
                this.FRAMES = 48;
                this.STATE = JACK.STATUS.IDLE;
                break;
            case JACK.STATUS.DEALING:
                if (this.DICE >= 0)
                {
                    this.CARDS[0].DEAL(new Vector3(136f, 32f, 0f));
                    this.CARDS[1].DEAL(new Vector3(-136f, -8f, 0.0f));
                    this.CARDS[2].DEAL(new Vector3(136f, -48f, 0.0f));
                }
                else
                {
                    this.CARDS[0].DEAL(new Vector3(-136f, 32f, 0.0f));
                    this.CARDS[1].DEAL(new Vector3(136f, -8f, 0.0f));
                    this.CARDS[2].DEAL(new Vector3(-136f, -48f, 0.0f));
                }
                this.STATE = JACK.STATUS.DEALING;
                break;
            case JACK.STATUS.JUGGLING:
                // Raised, smaller collider for the juggle; STUN restores the body size.
                this.COLL.offset = new Vector2(0f, 34f);
                this.COLL.size = new Vector2(30f, 30f);
                this.COLL.enabled = true;
                this.FRAMES = 12;
                this.STATE = JACK.STATUS.JUGGLING;
                break;
            case JACK.STATUS.BARREL:
                // Barrel spawns 40 pixels toward the facing side and 6 down, then a 36-step lock
                // with the hands rising leads to HANDS.
                if (this.DIR == MotherBrain.DIRECTION.LEFT)
                    Instantiate(this.BARREL, base.transform.position + new Vector3(-40f, -6f, 0.0f), base.transform.rotation).GetComponent<BARREL>().PUKE(this.DIR);
                else
                    Instantiate(this.BARREL, base.transform.position + new Vector3(40f, -6f, 0.0f), base.transform.rotation).GetComponent<BARREL>().PUKE(this.DIR);
                this.COLL.enabled = true;
                this.FRAMES = 36;
                this.STATE = JACK.STATUS.ANIMATION_LOCK;
                this.HELD_STATE = JACK.STATUS.HANDS;
                this.HANDS_COLL.RISE();
                break;
            case JACK.STATUS.HANDS:
                foreach (HAZARD_CARD card in this.CARDS)
                {
                    // Cards switch to their phase-two behavior before moving.
                    card.PHASE2 = true;
                    card.MOVE();
                }
                this.FRAMES = 100;
                this.STATE = JACK.STATUS.IDLE;
                break;
        }
    }

    public void BARREL_HIT()
    {
    }

    /// <summary>
    /// Deals 1 damage to the player only while spinning or skidding; other states ignore it.
    /// </summary>
    public void VAULT_HIT()
    {
        switch (this.STATE)
        {
            case JACK.STATUS.SPINNING:
                GameMaster.GM.PC.TakeDMG(1, base.transform.position);
                break;
            case JACK.STATUS.ANIMATION:
                GameMaster.GM.PC.TakeDMG(1, base.transform.position);
                break;
        }
    }

    /// <summary>
    /// Restores the body collider changed by JUGGLING and holds 108 steps, then idles via
    /// HELD_STATE.
    /// </summary>
    private void STUN()
    {
        this.ANIM.SetTrigger("STUN");
        this.COLL.offset = new Vector2(0.0f, 0.0f);
        this.COLL.size = new Vector2(44f, 36f);
        this.COLL.enabled = true;
        this.FRAMES = 108;
        this.STATE = JACK.STATUS.STUNNED;
        this.HELD_STATE = JACK.STATUS.IDLE;
    }

    /// <summary>
    /// Phase one takes a hit only when not flashing, so hits are at least 6 steps apart; phase two
    /// takes hits only while juggling, and MID or PRE_BARREL ignore them.
    /// </summary>
    public void CHIME_HIT()
    {
        print("BONK");
        switch (this.CUR_PHASE)
        {
            case JACK.PHASE.PHASE1:
                if (this.MAT != JACK.MAT_STATE.NORMAL)
                    break;
                --this.HP;
                if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY)
                {
                    GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                    GameMaster.GM.LEVEL.LEVEL_SFX(49);
                    // Example: at full HP, 20 becomes 19 and then -1, so a hit with the key ends
                    // phase one at once.
                    HP -= 20;
                }
                if (this.HP <= 0)
                {
                    DIE();
                    break;
                }
                MotherBrain.MB.PLAY_ENEMY_SFX(53);
                this.OW_FRAMES = 6;
                this.MAT = JACK.MAT_STATE.OW;
                this.ANIM.GetComponent<SpriteRenderer>().material = this.OW_MAT;
                break;
            case JACK.PHASE.PHASE2:
                // Three juggle hits empty the 3 HP; each earlier hit throws three knives at once
                // and stuns the boss.
                if (this.STATE != JACK.STATUS.JUGGLING)
                    break;
                --this.HP;
                if (this.HP <= 0)
                {
                    // Phase is set to DEAD first so DIE takes its final branch.
                    this.CUR_PHASE = JACK.PHASE.DEAD;
                    DIE();
                    break;
                }
                MotherBrain.MB.PLAY_ENEMY_SFX(53);
                this.FLING_KNIFE();
                this.FLING_KNIFE();
                this.FLING_KNIFE();
                this.STUN();
                break;
        }
    }

    private void FLING_KNIFE()
    {
        // Spawns a knife at the boss and calls KNIFE_THROW on its Projectile.
        Instantiate(this.KNIFE, base.transform.position, base.transform.rotation).GetComponent<Projectile>().KNIFE_THROW();
    }

    /// <summary>
    /// Starts the decision loop: after 30 idle steps DECIDE runs.
    /// </summary>
    public void AGRO()
    {
        this.FRAMES = 30;
        this.STATE = JACK.STATUS.IDLE;
    }

    /// <summary>
    /// In PHASE1 only the phase changes, and the boss keeps acting until an IDLE, spin, return,
    /// landing or DECIDE check starts the phase-change lock. Otherwise it hides the cards, disables
    /// the collider, recedes the hands and starts GameMaster's cutscene.
    /// </summary>
    private void DIE()
    {
        if (this.CUR_PHASE == JACK.PHASE.PHASE1)
        {
            this.CUR_PHASE = JACK.PHASE.MID;
        }
        else
        {
            this.STATE = STATUS.DEAD;
            foreach (HAZARD_CARD card in CARDS)
                card.gameObject.SetActive(false);
            this.COLL.enabled = false;
            GameMaster.GM.CUTSCENE(true);
            this.HANDS_COLL.RECEDE();
        }
    }

    private enum FALL_STATE
    {
        RISING,
        FALLING,
    }

    private enum GroundState
    {
        GROUNDED,
        FALLING,
    }

    private enum MAT_STATE
    {
        NORMAL,
        OW,
    }

    /// <summary>
    /// Listed in the order the fight moves through them.
    /// </summary>
    private enum PHASE
    {
        PHASE1,
        MID,
        PRE_BARREL,
        PHASE2,
        DEAD,
    }

    public enum STATUS
    {
        NULL,
        IDLE,
        ANIMATION_LOCK,
        SPINNING,
        JUGGLING,
        LEAPING,
        BOO,
        JAR,
        DEALING,
        CARDS,
        LOCKED,
        BARREL,
        OW,
        RETURNING,
        ANIMATION,
        PHASE,
        FAKE_DEAD,
        HANDS,
        STUNNED,
        DEAD,
    }
}
