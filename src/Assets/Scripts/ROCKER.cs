/*
 * A guitar-playing boss stepped through a STATUS state machine in FixedUpdate, using FRAME_DELAY
 * as its shared countdown. IDLE waits, then runs NEXT_STATE. The main loop is slide, then riff
 * with a shockwave, then slide back, then a guitar solo shown on SCREEN. During the solo an
 * outside caller ends the round through COMPLETE_SEQUENCE, which stuns the boss, or STRIKEOUT,
 * which hurts the player. HOLLOW mode moves faster and adds a spike-throwing loop after each riff.
 * Damage comes from a finished solo and from a player vault landing on a stunned boss; both remove
 * HP and can kill it.
 */
using UnityEngine;

public class ROCKER : MonoBehaviour
{
    /// <summary>
    /// The guitar stays hidden until GuitarSolo turns it on.
    /// </summary>
    public GameObject GUITAR;

    GameObject SHOCKWAVE;

    public ROCKER_SCREEN SCREEN;

    Animator ANIM;

    Collider2D COLL;

    /// <summary>
    /// HP starts at 6. Each COMPLETE_SEQUENCE and each vault on a stunned boss removes one point.
    /// </summary>
    int  HP = 6, FRAME_DELAY;

    private enum STATUS
    {
        NULL = 0,
        IDLE = 1,
        SLIDING = 2,
        ROCKIN = 3,
        RIFF = 4,
        PRESLIDE = 5,
        PREROCKED = 6,
        STUNNED = 7,
        OW = 8,
        ROCK_LOOP = 9,
        DEAD = 10,
        LOCKED = 11
    }
    STATUS STATE;

    /// <summary>
    /// IDLE reads NEXT_STATE when its countdown reaches zero.
    /// </summary>
    STATUS NEXT_STATE;

    /// <summary>
    /// MOVED is the distance covered in the current slide; PowerSlide resets it.
    /// </summary>
    int REFLECTED, MOVED;

    MotherBrain.DIRECTION DIR;

    SpriteRenderer SpriteRen;

    Enemy E;

    public bool BOSS;

    /// <summary>
    /// SPEED is the distance moved per step while sliding. In non-HOLLOW modes it also sets the
    /// solo length.
    /// </summary>
    int SPEED;

    public Animator APPEAR_POOF;

    public Enemy.DIFFICULTY MODE;

    /// <summary>
    /// CLIP counts the spikes left in ROCK_LOOP.
    /// </summary>
    int CLIP, SPIKE_DROP, DICE;

    GameObject THROWN_SPIKE;

    private void Awake()
    {
        DIR = MotherBrain.DIRECTION.RIGHT;
        SpriteRen = GetComponent<SpriteRenderer>();
        ANIM = GetComponent<Animator>();
        E = GetComponent<Enemy>();
        COLL = GetComponent<Collider2D>();
        GUITAR.SetActive(false);
        COLL.enabled = false;
        // HOLLOW loads the fast shockwave and the spike and slides at 3. Other modes load no
        // spike; ROCK_LOOP is reached only from the HOLLOW riff.
        if (MODE == Enemy.DIFFICULTY.HOLLOW)
        {
            SHOCKWAVE = Resources.Load<GameObject>("BOSSES/FAST_SHOCKWAVE");
            THROWN_SPIKE = Resources.Load<GameObject>("BOSSES/THROWN_SPIKE");
            SPEED = 3;
        }
        else
        {
            SHOCKWAVE = Resources.Load<GameObject>("BOSSES/SHOCKWAVE");
            SPEED = 1;
        }

        // NORMAL hands the boss to GameMaster's ROCKER_CUTSCENE; every other mode plays tune 5 and
        // aggroes at once.
        switch (MODE)
        {
            case Enemy.DIFFICULTY.NORMAL:
                GameMaster.GM.ROCKER_CUTSCENE(true, this);
                break;
            default:
                GameMaster.GM.BGM.PlayTune(5);
                AGRO();
                break;
        }
    }

    private void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.DEAD:
                FRAME_DELAY--;
                // After the 156-step death delay it also waits until the player is grounded and
                // alive.
                if (FRAME_DELAY <= 0 && GameMaster.GM.PC.Grounded == true && GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                {
                    STATE = STATUS.LOCKED;
                    // Only NORMAL completes the level here, granting achievement 0. HOLLOW
                    // reported its defeat to HARD_MODE when HP ran out.
                    switch (MODE)
                    {
                        case Enemy.DIFFICULTY.NORMAL:
                            GameMaster.GM.GrantAchievement(0);
                            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                            GameMaster.GM.LevelComplete(true);
                            break;
                        default:
                            break;
                    }
                }
                break;
            case STATUS.ROCK_LOOP:
                // FRAME_DELAY is already at zero or below on entry from IDLE, so the first spike
                // is thrown on the next step.
                if (FRAME_DELAY <= 0)
                {
                    // CLIP is reduced before it is checked. With CLIP 2 there are two throws 80
                    // steps apart, then a 70-step idle and a slide.
                    CLIP--;
                    DICE = UnityEngine.Random.Range(0, 100);
                    if (DICE >= 66)
                    {
                        // Spikes appear 152 right of the room origin at height 48, 0 or -48 and
                        // are thrown left.
                        Instantiate(THROWN_SPIKE, GameMaster.GM.ActiveRoom.transform.position + new Vector3(152, 48, 0), transform.rotation).GetComponent<TEDRA_BALL>().SPAWN_THROW(MotherBrain.DIRECTION.LEFT);
                    }
                    else if (DICE >= 33)
                    {
                        Instantiate(THROWN_SPIKE, GameMaster.GM.ActiveRoom.transform.position + new Vector3(152, 0, 0), transform.rotation).GetComponent<TEDRA_BALL>().SPAWN_THROW(MotherBrain.DIRECTION.LEFT);
                    }
                    else
                    {
                        Instantiate(THROWN_SPIKE, GameMaster.GM.ActiveRoom.transform.position + new Vector3(152, -48, 0), transform.rotation).GetComponent<TEDRA_BALL>().SPAWN_THROW(MotherBrain.DIRECTION.LEFT);
                    }
                    if (CLIP > 0)
                    {
                        FRAME_DELAY = 80;
                    }
                    else
                    {
                        FRAME_DELAY = 70;
                        NEXT_STATE = STATUS.SLIDING;
                        STATE = STATUS.IDLE;
                    }
                }
                else
                {
                    FRAME_DELAY--;
                }
                break;
            case STATUS.STUNNED:
                // A stun ends in an 80-step idle followed by a slide, the same as the hit state
                // below.
                if (FRAME_DELAY <= 0)
                {
                    STATE = STATUS.IDLE;
                    FRAME_DELAY = 80;
                    NEXT_STATE = STATUS.SLIDING;
                    ANIM.SetTrigger("RESET");
                }
                else
                {
                    FRAME_DELAY--;
                }
                break;
            case STATUS.OW:
                if (FRAME_DELAY <= 0)
                {
                    STATE = STATUS.IDLE;
                    FRAME_DELAY = 80;
                    NEXT_STATE = STATUS.SLIDING;
                    ANIM.SetTrigger("RESET");
                }
                else
                {
                    FRAME_DELAY--;
                }
                break;
            case STATUS.IDLE:
                FRAME_DELAY--;
                if (FRAME_DELAY <= 0)
                {
                    // Any other NEXT_STATE falls back to a riff.
                    switch (NEXT_STATE)
                    {
                        case STATUS.ROCKIN:
                            GuitarSolo();
                            break;
                        case STATUS.RIFF:
                            GuitarRiff();
                            break;
                        case STATUS.SLIDING:
                            PowerSlide();
                            break;
                        case STATUS.ROCK_LOOP:
                            ANIM.SetTrigger("PLAY");
                            STATE = STATUS.ROCK_LOOP;
                            break;
                        default:
                            GuitarRiff();
                            break;
                    }
                }
                break;
            case STATUS.RIFF:
                FRAME_DELAY--;
                if(FRAME_DELAY <= 0)
                {
                    if((MODE) == Enemy.DIFFICULTY.HOLLOW)
                    {
                        // For example, HP 3 gives CLIP 2 and two spikes. At full HP CLIP is -1,
                        // yet ROCK_LOOP still throws one spike before its check ends the loop.
                        CLIP = 5 - HP;
                        MotherBrain.MB.PLAY_ENEMY_SFX(59);
                        Instantiate(SHOCKWAVE, transform.position, transform.rotation);
                        FRAME_DELAY = 70;
                        NEXT_STATE = STATUS.ROCK_LOOP;
                        STATE = STATUS.IDLE;
                    }
                    else
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(59);
                        Instantiate(SHOCKWAVE, transform.position, transform.rotation);
                        FRAME_DELAY = 70;
                        NEXT_STATE = STATUS.SLIDING;
                        STATE = STATUS.IDLE;
                    }
                 
                }
                break;
            case STATUS.SLIDING:
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        // The slide moves in world space by SPEED each step.
                        transform.position -= Vector3.right*SPEED;
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        transform.position += Vector3.right*SPEED;
                        break;
                }
                MOVED += SPEED;
                // A slide covers at least 184. SPEED 1 takes 184 steps; SPEED 3 takes 62 steps and
                // ends at 186.
                if (MOVED >= 184)
                {
                    FRAME_DELAY = 30;
                    STATE = STATUS.IDLE;
                    ANIM.SetTrigger("RESET");
                    // After a rightward slide the boss turns left and riffs; after a leftward
                    // slide it turns right and plays a solo.
                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            NEXT_STATE = STATUS.ROCKIN;
                            SpriteRen.flipX = false;
                            DIR = MotherBrain.DIRECTION.RIGHT;
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            NEXT_STATE = STATUS.RIFF;
                            SpriteRen.flipX = true;
                            DIR = MotherBrain.DIRECTION.LEFT;
                            break;
                    }
                }
                break;
            case STATUS.PRESLIDE:
                FRAME_DELAY--;
                if (FRAME_DELAY <= 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(58);
                    STATE = STATUS.SLIDING;
                }
                break;
            case STATUS.PREROCKED:
                FRAME_DELAY--;
                if (FRAME_DELAY <= 0)
                {
                    // While the player is not ROCKING the boss stays in PREROCKED and checks again
                    // every step.
                    if(GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.ROCKING)
                    {
                        if (MODE == Enemy.DIFFICULTY.HOLLOW)
                        {
                            // HOLLOW always uses length 12. Otherwise the length is 4×SPEED
                            // clamped to 4..12, so SPEED 1 gives 4, SPEED 2 gives 8, and SPEED 3
                            // or more gives 12.
                            SCREEN.BEGIN_SOLO(Mathf.Clamp(12, 4, 12));
                        }
                        else
                        {
                            SCREEN.BEGIN_SOLO(Mathf.Clamp(4 * SPEED, 4, 12));
                        }
                        REFLECTED = 0;
                        // ROCKIN has no FixedUpdate branch, so the boss waits here for
                        // COMPLETE_SEQUENCE or STRIKEOUT.
                        STATE = STATUS.ROCKIN;
                    }
                
                }
                break;
            default:
                break;

        }
    }

    public void AGRO()
    {
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        // The collider stays off from Awake until this point.
        COLL.enabled = true;
        // DIR starts RIGHT, so the first slide goes right and leads into a riff.
        PowerSlide();
    }
    void GuitarSolo()
    {
        GUITAR.SetActive(true);
        ANIM.SetTrigger("PLAY");
        APPEAR_POOF.SetTrigger("APPEAR");
        // The poof and screen display get 12 steps before the boss checks for the player's rocking
        // state.
        FRAME_DELAY = 12;
        SCREEN.DISPLAY("GUITAR");
        STATE = STATUS.PREROCKED;
    }
    void PowerSlide()
    {
        MOVED = 0;
        ANIM.SetTrigger("SLIDE");
        FRAME_DELAY = 18;
        STATE = STATUS.PRESLIDE;
    }
    void GuitarRiff()
    {
        ANIM.SetTrigger("LEAP");
        FRAME_DELAY = 60;
        STATE = STATUS.RIFF;
        // After the 60-step leap, the RIFF branch sets its own NEXT_STATE, which replaces this
        // one.
        NEXT_STATE = STATUS.SLIDING;
    }
    public void COMPLETE_SEQUENCE()
    {
        // A finished solo costs the boss one HP through STUN and shows the chime.
        STUN();
        SCREEN.DISPLAY("CHIME");
    }

    /// <summary>
    /// A failed solo ends rock time, costs the player 1 HP and idles 120 steps before the next
    /// slide.
    /// </summary>
    public void STRIKEOUT()
    {
        SCREEN.DISPLAY("SKULL");
        FRAME_DELAY = 120;
        STATE = STATUS.IDLE;
        NEXT_STATE = STATUS.SLIDING;
        GameMaster.GM.PC.ROCK_TIME(false);
        ANIM.SetTrigger("RESET");
        GameMaster.GM.PC.TakeDMG(1, transform.position);
    }
    void STUN()
    {
        // Rock time always ends first, whether the boss dies or is stunned.
        GameMaster.GM.PC.ROCK_TIME(false);
        HP--;
        if(HP <= 0)
        {
            ANIM.SetTrigger("DEAD");
            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
            COLL.enabled = false;
            FRAME_DELAY = 156;
            MotherBrain.MB.PLAY_ENEMY_SFX(37);
            // Hides child 0 on death, as OW also does.
            transform.GetChild(0).gameObject.SetActive(false);
            STATE = STATUS.DEAD;
            switch (MODE)
            {
                case Enemy.DIFFICULTY.HOLLOW:
                    GetComponent<HARD_MODE>().ROCK_DEFEATED();
                    break;
                default:
                    break;
            }
        }
        else
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(53);
            // The stun lasts 240 steps, during which a vault can land the extra hit in OW.
            FRAME_DELAY = 240;
            STATE = STATUS.STUNNED;
            ANIM.SetTrigger("STUN");
        }
    }

    void OW()
    {
        if(MODE != Enemy.DIFFICULTY.HOLLOW)
        {
            // Outside HOLLOW each vault hit speeds up later slides and lengthens later solos.
            SPEED++;
        }
        HP--;
        if (HP <= 0)
        {
            ANIM.SetTrigger("DEAD");
            GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
            COLL.enabled = false;
            FRAME_DELAY = 156;
            MotherBrain.MB.PLAY_ENEMY_SFX(37);
            transform.GetChild(0).gameObject.SetActive(false);
            STATE = STATUS.DEAD;
            switch (MODE)
            {
                case Enemy.DIFFICULTY.HOLLOW:
                    GetComponent<HARD_MODE>().ROCK_DEFEATED();
                    break;
                default:
                    break;
            }
        }
        else
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(53);
            // A 60-step hit state, then an 80-step idle, before the next slide.
            FRAME_DELAY = 60;
            STATE = STATUS.OW;
            SCREEN.DISPLAY("SKULL");
            ANIM.SetTrigger("OW");
        }
    }

    public void VaultHit()
    {
        // A vault always bounces the player. It hurts the boss only while stunned, and it costs
        // the player 1 HP in every state except SLIDING and STUNNED.
        switch (STATE)
        {
            case STATUS.SLIDING:
                GameMaster.GM.PC.Vault();
                break;
            case STATUS.STUNNED:
                GameMaster.GM.PC.Vault();
                OW();
                break;
            default:
                GameMaster.GM.PC.TakeDMG(1, transform.position);
                GameMaster.GM.PC.Vault();
                break;
        }
    }
}
