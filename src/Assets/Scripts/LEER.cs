/*
 * A flying boss run as a frame-counted state machine in FixedUpdate. Each attack follows the same
 * path. IDLE counts down, DECIDE rolls an attack and a local target, and MOVING flies there.
 * ARRIVED then starts an animation under ANIMATION_LOCK. When that lock ends, ANIMATION_LOCK_OVER
 * fires the attack and GO_IDLE starts the next wait. The state is set to LOCKED before each
 * callback, so the callback must set the next state or the boss stays frozen. Hits arrive through
 * BALL_HIT and OW, which handle the phase change, the flash and DIE. The DEAD state sinks the boss
 * and, depending on BOSS_LOCATION, ends the fight.
 */
using UnityEngine;

public class LEER : MonoBehaviour
{
    public  enum LOCATION
    {
        ASTRAL = 0,
        VANIA = 1,
        BOSS_RUSH = 2
    }

    /// <summary>
    /// Each accepted hit in OW removes one point; at 10 or below the boss enters PHASE2, and at 0
    /// it dies.
    /// </summary>
    int HP = 20;

    public LOCATION BOSS_LOCATION;

    Animator WING_ANIM;

    Animator ANIM;

    GameObject Feather_Spray, Ice_ArrowD, Ice_ArrowDL, Ice_ArrowDR;

    /// <summary>
    /// Holds whichever diagonal arrow DECIDE picked, so ANIMATION_LOCK_OVER can fire it after the
    /// move and the shoot animation.
    /// </summary>
    GameObject LOADED_ARROW;

    /// <summary>
    /// This is a local-space target. MOVING and CHARGING compare localPosition against it, and
    /// UPDATE_FACING reads only the sign of its x.
    /// </summary>
    Vector3 MOV_TAR;

    enum STATUS
    {
        IDLE = 0,
        ANIMATION_LOCK = 1,
        MOVING = 2,
        CHARGING = 3,
        SHOOT = 4,
        FEATHER_FLING = 5,
        DEAD = 6,
        LOCKED = 7
    }

    enum PHASE
    {
        PHASE1 = 0,
        PHASE2 = 1
    }

    private enum MAT_STATE
    {
        NORMAL = 0,
        OW = 1
    }

    /// <summary>
    /// ACTIVITY selects the FixedUpdate branch. NEXT_ACTION remembers which attack ARRIVED and
    /// ANIMATION_LOCK_OVER should run once the move finishes.
    /// </summary>
    STATUS ACTIVITY, NEXT_ACTION;

    MAT_STATE MAT;

    PHASE CUR_PHASE;

    /// <summary>
    /// FRAMES is one countdown shared by IDLE, ANIMATION_LOCK and DEAD. DICE keeps the DECIDE roll,
    /// and the end of a charge reads it again to pick a side.
    /// </summary>
    int FRAMES, OW_FRAMES, CLIP, DICE;

    Material NORM_MAT, OW_MAT;

    BoxCollider2D HURT_COLL;

    private void Awake()
    {
        // Starting LOCKED keeps FixedUpdate inert until AGRO sets IDLE.
        ACTIVITY = STATUS.LOCKED;
        Feather_Spray = Resources.Load<GameObject>("BOSSES/FEATHER_SPRAY");
        Ice_ArrowD = Resources.Load<GameObject>("BOSSES/LEER_ARROW_DOWN");
        Ice_ArrowDL = Resources.Load<GameObject>("BOSSES/LEER_ARROWDL");
        Ice_ArrowDR = Resources.Load<GameObject>("BOSSES/LEER_ARROWDR");
        ANIM = GetComponent<Animator>();
        OW_MAT = Resources.Load<Material>("MATS/ENEMY_OW_MAT");
        NORM_MAT = Resources.Load<Material>("MATS/ENEMY_LEER_MAT");
        // Only the body renderer is set here; the wing renderer first gets NORM_MAT when a hit
        // flash ends.
        ANIM.GetComponent<SpriteRenderer>().material = NORM_MAT;
        WING_ANIM = transform.GetChild(0).GetComponent<Animator>();
        HURT_COLL = transform.GetChild(1).GetComponent<BoxCollider2D>();
        // The hurt collider is enabled only for the charge dash.
        HURT_COLL.enabled = false;

        // ASTRAL leaves the boss LOCKED and hands it to GameMaster's LEER_CUTSCENE; VANIA and
        // BOSS_RUSH start the fight at once.
        switch (BOSS_LOCATION)
        {
            case LOCATION.ASTRAL:
                GameMaster.GM.LEER_CUTSCENE(true, this);
                break;
            case LOCATION.BOSS_RUSH:
            case LOCATION.VANIA:
                AGRO();
                break;
            default:
                break;
        }

    }

    public void AGRO()
    {
        // Records the player's HP at the start of the fight in the level's BOSS_STARTHP.
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        // The first decision comes 30 fixed steps after aggro.
        FRAMES = 30;
        ACTIVITY = STATUS.IDLE;
    }

    private void FixedUpdate()
    {
        // While OW_FRAMES runs, the hit material shows and OW ignores further hits.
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
        switch (ACTIVITY)
        {
            case STATUS.DEAD:
                // DIE does not reset FRAMES, so this countdown continues from whatever the last
                // state left. Meanwhile the boss sinks one world unit per step.
                FRAMES--;
                transform.position -= Vector3.up;
                // The ending waits for a grounded, living player as well as the countdown.
                if (FRAMES <= 0 && GameMaster.GM.PC.Grounded == true && GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                {
                    // Switching to LOCKED first makes the ending run only once.
                    ACTIVITY = STATUS.LOCKED;
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    switch (BOSS_LOCATION)
                    {
                        case LOCATION.ASTRAL:
                            GameMaster.GM.LEER_CUTSCENE(false, this);
                            // Disabling the component stops FixedUpdate for good.
                            this.enabled = false;
                            break;
                        case LOCATION.VANIA:
                            GameMaster.GM.ZoneLoad(55, Vector2.zero,GameMaster.STATE.INGAME);
                            this.enabled = false;
                            break;
                        case LOCATION.BOSS_RUSH:
                            this.enabled = false;
                            break;
                        default:
                            break;
                    }
                }
                break;
            case STATUS.ANIMATION_LOCK:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    // Going LOCKED before the callback means the boss waits unless
                    // ANIMATION_LOCK_OVER sets a new state.
                    ACTIVITY = STATUS.LOCKED;
                    ANIMATION_LOCK_OVER();
                }
                break;
            case STATUS.IDLE:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    ACTIVITY = STATUS.LOCKED;
                    DECIDE();
                }
                break;
            case STATUS.MOVING:
                // MoveTowards lands exactly on MOV_TAR once it is within one step, so the equality
                // test is reached. The speed is twice TimeMulti per step.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * 2);
                if (transform.localPosition == MOV_TAR)
                {
                    ACTIVITY = STATUS.LOCKED;
                    ARRIVED();
                }
                break;
            case STATUS.CHARGING:
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * 6);
                if (transform.localPosition == MOV_TAR)
                {
                    // Each remaining CLIP is one more dash across the room. For example, CLIP 3
                    // gives three more crossings after the first.
                    if (CLIP > 0)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(85);
                        CLIP--;
                        if (transform.localPosition.x > 0)
                        {
                            // The dash flips to the opposite edge at ±184. Random.Range on ints
                            // excludes its maximum, so the raw y is -46..5 before INT_TO_8GRID.
                            MOV_TAR = new Vector3(-184, (float)MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-46, 6)), 0);
                        }
                        else
                        {
                            MOV_TAR = new Vector3(184, (float)MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-46, 6)), 0);
                        }
                        // Snapping y at once keeps every dash horizontal.
                        transform.localPosition = new Vector3(transform.localPosition.x, MOV_TAR.y, 0);
                        UPDATE_FACING();
                        ACTIVITY = STATUS.CHARGING;
                    }
                    else
                    {
                        // After the last dash the collider goes off and the boss flies to ±120 to
                        // fling feathers. It reuses the DECIDE roll, which was 33–65 for a charge,
                        // so 50 and above means the left side.
                        HURT_COLL.enabled = false;
                        NEXT_ACTION = STATUS.FEATHER_FLING;
                        if (DICE >= 50)
                        {
                            MOV_TAR = new Vector3(-120, (float)MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-48, 24)), 0);
                        }
                        else
                        {
                            MOV_TAR = new Vector3(120, (float)MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-48, 24)), 0);
                        }
                        ACTIVITY = STATUS.MOVING;
                        ANIM.SetTrigger("CHARGE_END");
                        WING_ANIM.SetTrigger("CHARGE_END");
                        UPDATE_FACING();
                    }
                }
                break;
            default:
                break;
        }
    }

    void DECIDE()
    {
        // The roll is 0..99. From 83 up it fires the DR arrow from (-32,40), and 66–82 fires the
        // DL arrow from (32,40). 33–65 charges and 0–32 flings feathers. For example, DICE 70
        // loads the DL arrow with target (32,40).
        DICE = UnityEngine.Random.Range(0, 100);
        if (DICE >= 66)
        {
            NEXT_ACTION = STATUS.SHOOT;
            if (DICE >= 83)
            {
                LOADED_ARROW = Ice_ArrowDR;
                MOV_TAR = new Vector3(-32, 40, 0);
            }
            else
            {
                LOADED_ARROW = Ice_ArrowDL;
                MOV_TAR = new Vector3(32, 40, 0);
            }
            ACTIVITY = STATUS.MOVING;
        }
        else if (DICE >= 33)
        {
            // Clearing any stale CHARGE_END triggers stops them ending the new charge animation
            // early.
            WING_ANIM.ResetTrigger("CHARGE_END");
            ANIM.ResetTrigger("CHARGE_END");
            NEXT_ACTION = STATUS.CHARGING;
            // Gives 2 or 3 extra dashes, since the maximum is excluded.
            CLIP = UnityEngine.Random.Range(2, 4);
            if (DICE >= 50)
            {
                MOV_TAR = new Vector3(-120, (float)MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-46, 6)), 0);
            }
            else
            {
                MOV_TAR = new Vector3(120, (float)MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-46, 6)), 0);
            }
            ACTIVITY = STATUS.MOVING;
        }
        else
        {
            NEXT_ACTION = STATUS.FEATHER_FLING;
            if (DICE >= 50)
            {
                MOV_TAR = new Vector3(-120, (float)MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-48, 24)), 0);
            }
            else
            {
                MOV_TAR = new Vector3(120, (float)MotherBrain.MB.INT_TO_8GRID(UnityEngine.Random.Range(-48, 24)), 0);
            }
            ACTIVITY = STATUS.MOVING;
        }
        print("I DECIDED " + NEXT_ACTION.ToString() + " CURRENT IS " + ACTIVITY.ToString());
        UPDATE_FACING();
    }

    /// <summary>
    /// The maximum is excluded, so GO_IDLE(30, 90) waits 30 to 89 steps.
    /// </summary>
    public void GO_IDLE(int MIN_RANGE, int MAX_RANGE)
    {
        FRAMES = UnityEngine.Random.Range(MIN_RANGE, MAX_RANGE);
        ACTIVITY = STATUS.IDLE;
    }

    void ANIMATION_LOCK_OVER()
    {
        switch (NEXT_ACTION)
        {
            case STATUS.SHOOT:
                MotherBrain.MB.PLAY_ENEMY_SFX(63);
                // The arrow spawns at the boss's world position.
                Instantiate(LOADED_ARROW, transform.position, transform.rotation);

                // In PHASE2 each shot also drops a straight-down arrow at x -64, 0 or 64, 128
                // above the room origin, chosen by a fresh roll.
                if (CUR_PHASE == PHASE.PHASE2)
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    if (DICE >= 66)
                    {
                        Instantiate(Ice_ArrowD, GameMaster.GM.ActiveRoom.transform.position + new Vector3(64, 128, 0), transform.rotation);
                    }
                    else if (DICE >= 33)
                    {
                        Instantiate(Ice_ArrowD, GameMaster.GM.ActiveRoom.transform.position + new Vector3(0, 128, 0), transform.rotation);
                    }
                    else
                    {
                        Instantiate(Ice_ArrowD, GameMaster.GM.ActiveRoom.transform.position + new Vector3(-64, 128, 0), transform.rotation);
                    }
                }
                GO_IDLE(30, 90);
                break;
            case STATUS.CHARGING:
                MotherBrain.MB.PLAY_ENEMY_SFX(85);
                FRAMES = 75;
                ACTIVITY = STATUS.CHARGING;
                // The boss becomes hurtful only once the charge animation lock ends.
                HURT_COLL.enabled = true;
                break;
            case STATUS.FEATHER_FLING:
                MotherBrain.MB.PLAY_ENEMY_SFX(57);
                Instantiate(Feather_Spray, transform.position, transform.rotation);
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
            case STATUS.SHOOT:
                ANIM.SetTrigger("SHOOT");
                FRAMES = 36;
                ACTIVITY = STATUS.ANIMATION_LOCK;
                break;
            case STATUS.CHARGING:
                ANIM.SetTrigger("CHARGE_START");
                WING_ANIM.SetTrigger("CHARGE_START");
                FRAMES = 30;
                // Compares world x with the room origin and aims at the far edge, so the first
                // dash crosses the whole room.
                if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                {
                    MOV_TAR = new Vector3(-184, transform.localPosition.y, 0);
                }
                else
                {
                    MOV_TAR = new Vector3(184, transform.localPosition.y, 0);
                }
                UPDATE_FACING();
                ACTIVITY = STATUS.ANIMATION_LOCK;
                break;
            case STATUS.FEATHER_FLING:
                ANIM.SetTrigger("FLING");
                FRAMES = 36;
                ACTIVITY = STATUS.ANIMATION_LOCK;
                break;
            default:
                break;
        }
    }

    void UPDATE_FACING()
    {
        // The sprites face right when the target lies right of the local origin.
        if (MOV_TAR.x > 0)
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
        WING_ANIM.SetTrigger("DEAD");
        StopAllCoroutines();
        ACTIVITY = STATUS.DEAD;
    }

    public void BALL_HIT()
    {
        // Ball hits do nothing while the boss is dashing.
        if (ACTIVITY != STATUS.CHARGING)
        {
            OW();
        }
    }
    void OW()
    {
        // No damage is taken after death or during the flash of a previous hit.
        if (ACTIVITY != STATUS.DEAD && MAT == MAT_STATE.NORMAL)
        {
            HP -= 1;
            if (HP <= 0)
            {
                DIE();
            }
            else
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(53);
                if (CUR_PHASE == PHASE.PHASE1 && HP <= 10)
                {
                    CUR_PHASE = PHASE.PHASE2;
                }
                // The flash and invulnerability last 6 fixed steps.
                OW_FRAMES = 6;
                MAT = MAT_STATE.OW;
                ANIM.GetComponent<SpriteRenderer>().material = OW_MAT;
                WING_ANIM.GetComponent<SpriteRenderer>().material = OW_MAT;
            }
        }
    }
}
