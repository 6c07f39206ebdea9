/*
 * Runs a two-phase boss fight as a frame-counted state machine driven from FixedUpdate. Awake
 * loads materials and prefabs, places five spike hazards and starts the boss idle in gold armor.
 * IDLE and SUMMONING count FRAMES down into DECIDE, which picks an attack and parks in
 * ANIMATION_LOCK until ANIMATION_LOCK_OVER enters the state stored in NEXT_STATUS. Outside callers
 * damage the boss through BALL_HIT, which peels armor layers, and VAULT_HIT, which costs HP only
 * once the armor is gone. Losing all three HP runs CHANGE_PHASE, which starts a cutscene
 * coroutine: a phase-two restart the first time and the ending the second time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class URSYLA_BOSS : MonoBehaviour
{
    /// <summary>
    /// Overwritten in Awake with the renderer's starting material, which BALL_HIT restores when the
    /// last armor layer breaks, so an inspector value does not survive.
    /// </summary>
    public Material BASE;
    Material GOLD;
    Material SILVER;
    Material BRONZE;
    Material OW_MAT;
    SpriteRenderer SR;
    Animator ANIM;
    PHASE
        CURRENT_PHASE;
    enum PHASE
    {
        PHASE1,
        PHASE2
    }
    /// <summary>
    /// Peeled by BALL_HIT in the order GOLD, SILVER, BRONZE, NONE. IMMUNE is a timed state after a
    /// vault hit that returns to GOLD, so each HP point needs three ball hits first.
    /// </summary>
    ARMOR
        ARMOR_STATE;
    /// <summary>
    /// Hits left in the current phase; set to 3 in Awake and set to 3 again when phase two starts.
    /// </summary>
    int
        HP = 3;
    enum ARMOR
    {
        NONE,
        BRONZE,
        SILVER,
        GOLD,
        IMMUNE
    }
    AMMUNITION
        MALICE;
    enum AMMUNITION
    {
        EMPTY,
        LOADED
    }
    GameObject
        MALICE_SPIKE,
        MALICE_BALL,
        LANCE_R,
        LANCE_L,
        EARTH_BLADE,
        STAB_HIT;
    /// <summary>
    /// Assigned in the inspector; Awake, CHANGE_PHASE and the summon step index entries 0 to 4, so
    /// the list needs at least five.
    /// </summary>
    public List<URSYLA_SPIKE>
        MALICE_BLADES;
    /// <summary>
    /// FRAMES is the one countdown reused by IDLE, ANIMATION_LOCK and SUMMONING, and each
    /// transition reloads it; IFRAMES times the immunity window after a vault hit.
    /// </summary>
    int
        FRAMES,
        SFRAMES = 60,
        IFRAMES;
    /// <summary>
    /// Vertical speed in units per tick, read and changed only by APPLY_Y; XSPEED is only ever set
    /// to zero.
    /// </summary>
    float
        YSPEED,
        XSPEED;
    bool
        GROUNDED = true;
    /// <summary>
    /// STATUS selects the FixedUpdate branch; NEXT_STATUS holds where ANIMATION_LOCK goes once its
    /// FRAMES run out.
    /// </summary>
    STATE
        STATUS,
        NEXT_STATUS;
    enum STATE
    {
        IDLE,
        JUMPING,
        ANIMATION_LOCK,
        FALLING,
        SUMMONING,
        STABBING,
        REPOSITIONING,
        DECIDE,
        THROWING,
        LOCKED
    }
    AudioSource SFX;
    int
            DICE;
    /// <summary>
    /// Switched on only for the REPOSITIONING move and off again on arrival.
    /// </summary>
    GameObject
        HAZARD;
    /// <summary>
    /// Destination for JUMPING and REPOSITIONING; both test arrival with exact equality, which
    /// works because MoveTowards returns the target itself once it is within one step.
    /// </summary>
    Vector3
        TAR;
    void Awake()
    {
        // Resources.Load returns null for a path it cannot find, so a wrong path here fails later,
        // where the field is used.
        OW_MAT = Resources.Load<Material>("MATS/ENEMY_OW_MAT");
        SFX = GetComponent<AudioSource>();
        GOLD = Resources.Load<Material>("MATS/GOLD");
        SILVER = Resources.Load<Material>("MATS/SILVER");
        BRONZE = Resources.Load<Material>("MATS/BRONZE");
        STAB_HIT = Resources.Load<GameObject>("BOSSES/URSYLA_STAB");
        MALICE_SPIKE = Resources.Load<GameObject>("BOSSES/MALICE_SPIKE");
        MALICE_BALL = Resources.Load<GameObject>("BOSSES/MALICE_BALL");
        LANCE_L = Resources.Load<GameObject>("BOSSES/LANCE_L");
        LANCE_R = Resources.Load<GameObject>("BOSSES/LANCE_R");
        STAB_HIT = Resources.Load<GameObject>("BOSSES/URSYLA_STAB");
        // Relies on the hazard being the first child of this object; it starts disabled.
        HAZARD = transform.GetChild(0).gameObject;
        HAZARD.SetActive(false);
        ANIM = GetComponent<Animator>();
        SR = GetComponent<SpriteRenderer>();
        // Captured before GOLD is applied, so BASE holds the unarmored look.
        BASE = SR.material;
        HP = 3;
        GROUNDED = true;
        ARMOR_STATE = ARMOR.GOLD;
        SR.material = GOLD;
        FRAMES = 120;
        STATUS = STATE.IDLE;
        // Spike positions are absolute world coordinates 48 units apart, not offsets from the
        // room.
        MALICE_BLADES[0].transform.position = (new Vector3(-152, 264, 0));
        MALICE_BLADES[1].transform.position = (new Vector3(-104, 264, 0));
        MALICE_BLADES[2].transform.position = (new Vector3(-56, 264, 0));
        MALICE_BLADES[3].transform.position = (new Vector3(-8, 264, 0));
        MALICE_BLADES[4].transform.position = (new Vector3(40, 264, 0));
        // Each spike is reparented under the active room's obstacle container, so
        // GameMaster.GM.ActiveRoom must already be set when this Awake runs.
        MALICE_BLADES[0].transform.parent=
            GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
        MALICE_BLADES[1].transform.parent=
            GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
        MALICE_BLADES[2].transform.parent =
            GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
        MALICE_BLADES[3].transform.parent =
            GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
        MALICE_BLADES[4].transform.parent =
            GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
    }
    /// <summary>
    /// Reusable dialogue buffer; the coroutines clear it before each batch so lines from one chat
    /// do not carry into the next.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    private void FixedUpdate()
    {
        // Immunity counts down whatever the STATUS, so it also runs out during LOCKED cutscenes;
        // after 60 ticks the armor is back to GOLD and three ball hits are needed again.
        if (ARMOR_STATE == ARMOR.IMMUNE)
        {
            IFRAMES--;
            if (IFRAMES <= 0)
            {
                ARMOR_STATE = ARMOR.GOLD;
                SR.material = GOLD;
            }
        }
        switch (STATUS)
        {
            // Waits out the delay set by the previous action (120 at start, 60 after most
            // actions), then rolls a new one.
            case STATE.IDLE:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    DECIDE();
                }
                break;
            case STATE.JUMPING:
                // Moves in a straight line at 3 units per tick, scaled by TimeMulti, toward the
                // apex chosen in ANIMATION_LOCK_OVER; arrival queues the throw behind a 12-tick
                // lock.
                transform.position=Vector3.MoveTowards(transform.position,TAR, 3* GameMaster.GM.TimeMulti);
                if(transform.position== TAR)
                {
                    ANIM.SetTrigger("THROW");
                    FRAMES = 12;
                    NEXT_STATUS = STATE.THROWING;
                    STATUS = STATE.ANIMATION_LOCK;
                }
                break;
            case STATE.ANIMATION_LOCK:
                FRAMES--;
                if(FRAMES <= 0)
                {
                    ANIMATION_LOCK_OVER();
                }
                break;
            // Gravity only; APPLY_Y returns the boss to IDLE once the ground check succeeds.
            case STATE.FALLING:
                APPLY_Y();
                break;
            // Counts down the 60 ticks set when the spikes fire and then goes straight to DECIDE,
            // skipping IDLE.
            case STATE.SUMMONING:
                FRAMES--;
                if(FRAMES<= 0)
                {
                    DECIDE();
                }
                break;
            case STATE.REPOSITIONING:
                // Phase two skates at 5 units per tick instead of 3.
                if (CURRENT_PHASE==PHASE.PHASE2)
                {
                    transform.position = Vector3.MoveTowards(transform.position, TAR,5 * GameMaster.GM.TimeMulti);
                }
                else
                {
                    transform.position = Vector3.MoveTowards(transform.position, TAR, 3 * GameMaster.GM.TimeMulti);
                }
                // On arrival the boss faces the room center (flipX when right of it), drops the
                // hazard and idles for 60 ticks. Phase two fires a second aimed ball here, the
                // first having left at the start of the skate.
                if (transform.position==TAR)
                {
                    if(transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                    {
                        SR.flipX = true;
                    }
                    else
                    {
                        SR.flipX = false;
                    }
                    HAZARD.SetActive(false);
                    FRAMES = 60;
                    ANIM.SetBool("MOVING", false);
                    STATUS = STATE.IDLE;
                    if (CURRENT_PHASE == PHASE.PHASE2)
                    {
                        Instantiate(MALICE_BALL, transform.position, transform.rotation).GetComponent<Projectile>().AIMED_FIRE();
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Integer-step gravity: each tick moves by YSPEED rounded to a whole unit, then lowers YSPEED
    /// by 0.22, clamped to -6.5 to 6. Starting from 0, the boss holds still for three ticks (0,
    /// -0.22 and -0.44 all round to 0) and first moves 1 unit at -0.66. At the -6.5 cap it moves 6
    /// units, since Mathf.RoundToInt takes the even integer on halves. Nothing happens while
    /// GROUNDED is true.
    /// </summary>
    void APPLY_Y()
    {
        if (!GROUNDED)
        {
            if (YSPEED < 0)
            {
                // Ground is checked only while descending. Landing zeroes both speeds, idles for
                // 60 ticks and turns the boss toward the room center.
                if (MotherBrain.MB.GROUND_CHECK(18, transform))
                {
                    XSPEED = 0;
                    GROUNDED = true;
                    YSPEED = 0;
                    ANIM.SetBool("GROUNDED", true);
                    FRAMES = 60;
                    STATUS = STATE.IDLE;
                    if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                    {
                        SR.flipX = true;
                    }
                    else
                    {
                        SR.flipX = false;
                    }
                    
                }
                else
                {
                    transform.position +=
                        Vector3.up * Mathf.RoundToInt(YSPEED);

                    YSPEED = Mathf.Clamp(
                        YSPEED - 0.22f,
                        -6.5f, 6f);
                }
            }
            else if (YSPEED > 0)
            {
                // A blocked ceiling kills the upward speed, so that tick moves 0 and the fall
                // begins at -0.22.
                if (!MotherBrain.MB.MoveCheck(transform.position,
                    MotherBrain.DIRECTION.UP))
                {
                    YSPEED = 0;
                    transform.position +=
                        Vector3.up * Mathf.RoundToInt(YSPEED);

                    YSPEED = Mathf.Clamp(
                        YSPEED - 0.22f,
                        -6.5f, 6f);
                }
                else
                {
                    transform.position +=
                        Vector3.up * Mathf.RoundToInt(YSPEED);

                    YSPEED = Mathf.Clamp(
                        YSPEED - 0.22f,
                        -6.5f, 6f);
                }
            }
            else
            {
                transform.position +=
                        Vector3.up * Mathf.RoundToInt(YSPEED);

                YSPEED = Mathf.Clamp(
                    YSPEED- 0.22f,-6.5f,6f);
            }
        }
    }
    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so DICE is 0 to 99 and each of the four
    /// actions gets 25 values: 75–99 skate, 50–74 summon, 25–49 stab, 0–24 jump. Each branch only
    /// sets an animator trigger and a lock length; the action itself starts in ANIMATION_LOCK_OVER.
    /// </summary>
    void DECIDE()
    {
        DICE= UnityEngine.Random.Range(0, 100);
        if (DICE>=75)
        {
            ANIM.SetTrigger("SKATE");
            FRAMES = 36;
            NEXT_STATUS = STATE.REPOSITIONING;
            STATUS = STATE.ANIMATION_LOCK;
        }
        else if (DICE >= 50)
        {
            ANIM.SetTrigger("SUMMON");
            FRAMES = 54;
            NEXT_STATUS = STATE.SUMMONING;
            STATUS = STATE.ANIMATION_LOCK;
        }
        else if (DICE >= 25)
        {
            ANIM.SetTrigger("STAB");
            FRAMES = 15;
            NEXT_STATUS = STATE.STABBING;
            STATUS = STATE.ANIMATION_LOCK;
        }
        else
        {
            MotherBrain.MB.PLAY_ENEMY_SFX(22);
            ANIM.SetTrigger("JUMP");
            FRAMES = 12;
            NEXT_STATUS = STATE.JUMPING;
            STATUS = STATE.ANIMATION_LOCK;
        }
    }
    /// <summary>
    /// Peels one armor layer per call and swaps the material to match. NONE and IMMUNE fall through
    /// unchanged, so balls never reduce HP.
    /// </summary>
    public void BALL_HIT()
    {
        switch(ARMOR_STATE)
        {
            case ARMOR.GOLD:
                ARMOR_STATE=ARMOR.SILVER; 
            SR.material = SILVER;
                break;
            case ARMOR.SILVER:
                ARMOR_STATE = ARMOR.BRONZE; 
                SR.material = BRONZE;
                break;
            case ARMOR.BRONZE:
                ARMOR_STATE = ARMOR.NONE;
                SR.material = BASE;
                break;
        }
    }
    /// <summary>
    /// A vault while the boss is skating hurts the player instead, after STEAL_IMMUNITY. Otherwise
    /// it counts only when the armor is NONE, removing one HP and setting 60 ticks of IMMUNE, which
    /// FixedUpdate turns back into GOLD. In GOLD, SILVER, BRONZE or IMMUNE the call does nothing.
    /// </summary>
    public void VAULT_HIT()
    {
        if (STATUS==STATE.REPOSITIONING)
        {
            GameMaster.GM.PC.STEAL_IMMUNITY();
            GameMaster.GM.PC.TakeDMG(1,transform.position);
            return;
        }
        else if (ARMOR_STATE == ARMOR.NONE)
        {
            SR.material = OW_MAT;
            IFRAMES = 60;
            ARMOR_STATE = ARMOR.IMMUNE;
            // From 3 HP the third counted hit reaches 0 and triggers the phase change, with its
            // own sound id; earlier hits play the other id.
            HP--;
            if (HP <= 0)
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(101);
                CHANGE_PHASE();
            }
            else
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(100);
            }
        }
    }
    /// <summary>
    /// The first defeat switches to phase two, gives every spike its malice look, freezes the state
    /// machine with LOCKED and hands control to the PHASE2 coroutine. The second defeat grants the
    /// elite reward and runs ENDING.
    /// </summary>
    void CHANGE_PHASE()
    {
        switch (CURRENT_PHASE)
        {
            case PHASE.PHASE1:
                CURRENT_PHASE = PHASE.PHASE2;
                MALICE_BLADES[0].GO_MALICE();
                MALICE_BLADES[1].GO_MALICE();
                MALICE_BLADES[2].GO_MALICE();
                MALICE_BLADES[3].GO_MALICE();
                MALICE_BLADES[4].GO_MALICE();
                STATUS = STATE.LOCKED;
                StartCoroutine(PHASE2());
                break;
            case PHASE.PHASE2:
                GameMaster.GM.GrantElite(4);
                StartCoroutine(ENDING());
                break;
        }
    }
    /// <summary>
    /// Performs the action queued by DECIDE or by an earlier step once the lock expires. Each case
    /// either reloads FRAMES and STATUS or starts a movement that its own FixedUpdate branch ends.
    /// </summary>
    private void ANIMATION_LOCK_OVER()
    {
        switch (NEXT_STATUS)
        {
            case STATE.JUMPING:
                // The jump target is 96 units past the room center on the opposite side and 48
                // above it, so each jump crosses the arena.
                if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                {
                    TAR = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x-96, GameMaster.GM.ActiveRoom.transform.position.y + 48, 0);
                }
                else
                {
                    TAR = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x + 96, GameMaster.GM.ActiveRoom.transform.position.y + 48, 0);
                }
                ANIM.SetBool("GROUNDED", false);
                STATUS = STATE.JUMPING;
                MotherBrain.MB.PLAY_ENEMY_SFX(58);
                break;
            case STATE.FALLING:
                STATUS = STATE.FALLING;
                break;
            case STATE.THROWING:
                // From the right half the boss throws LANCE_L and from the left half LANCE_R;
                // phase two sets the lance animator's MALICE trigger and adds an aimed ball.
                if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                {
                    if (CURRENT_PHASE==PHASE.PHASE2)
                    {
                        Instantiate(LANCE_L, transform.position, transform.rotation
                            ).GetComponent<Animator>().SetTrigger("MALICE");
                    }
                    else
                    {
                        Instantiate(LANCE_L, transform.position, transform.rotation);
                    }
                }
                else
                {
                    if (CURRENT_PHASE == PHASE.PHASE2)
                    {
                        Instantiate(LANCE_R, transform.position, transform.rotation
                            ).GetComponent<Animator>().SetTrigger("MALICE");
                    }
                    else
                    {
                        Instantiate(LANCE_R, transform.position, transform.rotation);
                    }
                }
                if (CURRENT_PHASE==PHASE.PHASE2)
                {
                    Instantiate(MALICE_BALL, transform.position, transform.rotation).GetComponent<Projectile>().AIMED_FIRE();
                }
                // A 24-tick lock holds the boss at the apex. GROUNDED is cleared because APPLY_Y
                // does nothing while it is true, so FALLING would otherwise never land.
                FRAMES = 24;
                STATUS = STATE.ANIMATION_LOCK;
                GROUNDED = false;
                NEXT_STATUS = STATE.FALLING;
                break;
            case STATE.STABBING:
                // The stab hit spawns at a fixed spot 40 units below the room center, not at the
                // boss, and the boss goes straight back to IDLE for 60 ticks.
                Instantiate(STAB_HIT, GameMaster.GM.ActiveRoom.transform.position + (Vector3.down * 40), transform.rotation);
                FRAMES = 60;
                STATUS = STATE.IDLE;
                break;
            case STATE.SUMMONING:
                // These 60 frames are the SUMMONING wait before the next DECIDE.
                FRAMES = 60;
                STATUS = STATE.SUMMONING;
                SFX.Play();
                switch (CURRENT_PHASE)
                {
                    // Phase one raises three of the five spikes: indices 2–4 when the boss is
                    // right of center and 0–2 otherwise, so spike 2 rises either way. Phase two
                    // raises all five.
                    case PHASE.PHASE1:
                        if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                        {
                            MALICE_BLADES[2].FIRE();
                            MALICE_BLADES[3].FIRE();
                            MALICE_BLADES[4].FIRE();
                        }
                        else
                        {
                            MALICE_BLADES[0].FIRE();
                            MALICE_BLADES[1].FIRE();
                            MALICE_BLADES[2].FIRE();
                        }
                        break;
                    case PHASE.PHASE2:
                        MALICE_BLADES[0].FIRE();
                        MALICE_BLADES[1].FIRE();
                        MALICE_BLADES[2].FIRE();
                        MALICE_BLADES[3].FIRE();
                        MALICE_BLADES[4].FIRE();
                        break;
                }
                break;
            case STATE.REPOSITIONING:
                // The skate target keeps the current height and sits 96 units past the center on
                // the far side.
                if (transform.position.x > GameMaster.GM.ActiveRoom.transform.position.x)
                {
                    TAR = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x - 96, transform.position.y, 0);
                }
                else
                {
                    TAR = new Vector3(GameMaster.GM.ActiveRoom.transform.position.x + 96, transform.position.y, 0);
                }
                if (CURRENT_PHASE == PHASE.PHASE2)
                {
                    Instantiate(MALICE_BALL, transform.position, transform.rotation).GetComponent<Projectile>().AIMED_FIRE();
                }
                HAZARD.SetActive(true);
                ANIM.SetBool("MOVING",true);
                STATUS = STATE.REPOSITIONING;
                break;
        }
    }
    /// <summary>
    /// Runs between phases while STATUS stays LOCKED: restores HP, fades to a still image and plays
    /// the dialogue, polling each tick until the typer reports INACTIVE. It ends by clearing
    /// GROUNDED and setting FALLING, so the fight resumes with the boss dropping from where it
    /// stood.
    /// </summary>
    IEnumerator PHASE2()
    {
        GameMaster.GM.CUTSCENE(true);
        HP = 3;
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        GameMaster.GM.CG.INITIATE(115,Vector2.up*24,COLOR_CONTROL.CG_STATE.STAGE1);
        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(38, 2, "WHAT'S GOING ON. . . ?" +
            "*THERE'S NO WAY I WAS THIS" +
            "*WEAK!", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "GIVE YOURSELF UP AND COME" +
            "*WITH ME TO SEE COAL." +
            "*OR DO YOU WANT ME TO HIT" +
            "*YOU WITH CHIME AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(38, 1, "HA!" +
            "*YOU THINK I'LL LET MYSELF" +
            "*BE TAKEN BY SIGRID'S" +
            "*MINIONS?!" +
            "*THEIR DAY IS DONE." +
            "*THE DAWN IS COMING. . ." +
            "*BUT FIRST," +
            "*I'M SETTING THE SUN FOR" +
            "*YOU!", "URSYLA", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
            yield return null;
        Chatter.Clear();
        GameMaster.GM.CG.CLOSE_CG();
        GameMaster.GM.CUTSCENE(false);
        GROUNDED = false;
        ANIM.SetBool("GROUNDED", false);
        ANIM.SetTrigger("RESET");
        STATUS = STATE.FALLING;
    }
    /// <summary>
    /// Stops the boss for good with LOCKED status, the animator off and the sprite cleared so
    /// nothing is drawn. It then plays still images, music changes, timed waits and chats, each
    /// chat gated on the typer reaching INACTIVE.
    /// </summary>
    IEnumerator ENDING()
    {
        STATUS = STATE.LOCKED;
        ANIM.enabled = false;
        SR.sprite = null;
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        GameMaster.GM.CG.INITIATE(116,Vector2.up*24,COLOR_CONTROL.CG_STATE.STAGE1);
        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(38, 2, "I'LL KILL YOU. . ." +
            "*I'LL KILL YOU ALL!*THERE'S NO PLACE FOR" +
            "*PEOPLE LIKE YOU IN OUR" +
            "*WORLD!", "URSYLA", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
            yield return null;
        Chatter.Clear();
        GameMaster.GM.CG.INITIATE(117, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(1, 3, "URSYLA?" +
            "*OH NO. . ." +
            "*HANG ON I'LL-","BELLE",8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
            yield return null;
        Chatter.Clear();
        GameMaster.GM.BGM.Pause();
        GameMaster.GM.CG.INITIATE(118, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(3);
        GameMaster.GM.CG.INITIATE(119, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(2);
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(2);
        GameMaster.GM.UI.ScreenTransition(false);
        yield return new WaitForSeconds(3);
        GameMaster.GM.BGM.PlayTune(27);
        Chatter.Add(UI.CreateSpeech(3,0,"WHAT DO YOU THINK THIS" +
            "*PLACE IS," +
            "*THE HEARTHINN?","VIVIAN",6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
            yield return null;
        Chatter.Clear();
        GameMaster.GM.CG.INITIATE(120, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(1,6,
            "VIVIAN?","BELLE",8));
        Chatter.Add(UI.CreateSpeech(3, 2, "WHAT THE HECK ARE YOU" +
             "*DOING?", "VIVIAN", 6));
        Chatter.Add(UI.CreateSpeech(1, 6,
            "WHERE DID SHE GO?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(3, 2, "WHO GO?", "VIVIAN", 6));
        Chatter.Add(UI.CreateSpeech(1, 7,
            "URSYLA!" +
            "*SHE WAS HERE FOR YOU." +
            "*SHE ATTACKED ME!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(3, 2,
            "UH. . ." +
            "*WHEN I GOT HERE YOU WERE" +
            "*ALL ALONE." +
            "*YOU SURE IT WASN'T JUST A" +
            "*BAD DREAM?", "VIVIAN", 6));
        Chatter.Add(UI.CreateSpeech(1, 5,
            ". . ." +
            "*I DON'T THINK SO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
            yield return null;
        Chatter.Clear();
        GameMaster.GM.CG.INITIATE(121, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(3,2,"OH," +
            "*RIGHT!" +
            "*I RAN INTO SOME COSTUMED" +
            "*WEIRDO ON MY WAY BACK INTO" +
            "*THE SWAMP." +
            "*SHE ASKED ME TO GIVE" +
            "*THIS TO YOU.", "VIVIAN", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
            yield return null;
        GameMaster.GM.BGM.PlayTune(71);
        Chatter.Clear();
        GameMaster.GM.CG.INITIATE(122, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(3,2, "ANY IDEA WHAT IT MEANS?","VIVIAN",6));
        Chatter.Add(UI.CreateSpeech(1,3,". . .","BELLE",8));
        Chatter.Add(UI.CreateSpeech(1, 7, "TROUBLE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
            yield return null;
        Chatter.Clear();
        GameMaster.GM.CG.INITIATE(123, Vector2.up * 24, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(1, 3, "COME ON CHIME." +
            "*WE SHOULD GO HOME.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(3, 2, "WHAT ABOUT THE CARD?",
            "VIVIAN", 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "FORGET ABOUT IT.", "BELLE", 8
            ));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.Keyboard.INACTIVE)
            yield return null;
        // The quest entry is written before ReturnOverworld runs, so the completed state is
        // already in place when the overworld loads.
        GameMaster.GM.Save.Data.Quests[38] = SaveSystem.Quest.QUESTCOMPLETE;
        GameMaster.GM.CG.CLOSE_CG();
        GameMaster.GM.GrantElite(4);
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.ReturnOverworld();
    }
}
