/*
 * Runs a ground enemy that walks toward the player, turns at walls and cliffs, and charges after
 * recovering from a stun. FixedUpdate drives a state machine on STATE, with FrameDelay as the
 * shared frame counter for every timed state and ToMove as the distance left in the current step.
 * Hits arrive through BallHit, FIREHIT and VaultHit: projectiles stun it unless ShieldCheck blocks
 * them, and only a vault on a stunned skater costs HP. Each OW recovery raises SPEED, which makes
 * later walks and charges faster. As a boss in NORMAL mode it waits in NULL until AGRO is called,
 * then finishes the level after its death delay.
 */
using UnityEngine;

public class SKATER : MonoBehaviour
{
    public STATUS STATE = STATUS.NULL;
    Enemy E;
    Animator ANIM;
    SpriteRenderer SpriteRen;
    MotherBrain.DIRECTION DIR;
    /// <summary>
    /// SPEED starts at 1 but AGRO sets it to 2, and Recover raises it to at most 5. ToMove is
    /// counted in units taken from SPEED, not in pixels moved.
    /// </summary>
    int Turns, SPEED = 1, ToMove, FrameDelay;
    /// <summary>
    /// Three successful vaults on a stunned skater kill it: the first two go through OW.
    /// </summary>
    private int HP = 3;
    BoxCollider2D COLL;
    float YSpeed;
    GroundState GROUND = GroundState.GROUNDED;
    enum GroundState
    {
        GROUNDED,
        FALLING
    }
    public enum STATUS
    {
        NULL,
        IDLE,
        CHARGING,
        STUNNED,
        DEAD,
        WALKING,
        ANIMATION,
        PRECHARGE,
        LOCKED,
        OW
    }
    public bool BOSS = false;
    public Enemy.DIFFICULTY MODE;
    /// <summary>
    /// Shockwave prefabs, loaded only in HOLLOW mode and spawned by TurnAround.
    /// </summary>
    GameObject LEFT_WAVE, RIGHT_WAVE;
    private void Awake()
    {
        DIR = MotherBrain.DIRECTION.RIGHT;
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.flipX = false;
        // Runs before the BOSS branch, so a HOLLOW boss has its shockwaves ready even though AGRO
        // resets SPEED to 2 anyway.
        if(MODE == Enemy.DIFFICULTY.HOLLOW)
        {
            LEFT_WAVE = Resources.Load<GameObject>("BOSSES/SHOCKWAVE_LEFT_BONNIE");
            RIGHT_WAVE = Resources.Load<GameObject>("BOSSES/SHOCKWAVE_RIGHT_BONNIE");
            SPEED = 2;
        }
        if (BOSS)
        {
            COLL.enabled = false;
            // A NORMAL-mode boss returns here without AGRO, so STATE stays NULL (ignored by
            // FixedUpdate) and its collider stays off until AGRO is called.
            if (MODE == Enemy.DIFFICULTY.NORMAL) { GameMaster.GM.SKATER_CUTSCENE(true, this); return; }
            GameMaster.GM.BGM.PlayTune(5);
            AGRO();
        }
        else 
        {
            AGRO();
        }
    }
    /// <summary>
    /// Starts combat: waits 40 frames in IDLE, then MovePrep picks the first move. It also records
    /// the player's HP as the boss starting HP.
    /// </summary>
    public void AGRO()
    {
        FrameDelay = 40;
        GameMaster.GM.LEVEL.BOSS_STARTHP = GameMaster.GM.PC.HP;
        SPEED = 2;
        COLL.enabled = true;
        STATE = STATUS.IDLE;
    }
    private void FixedUpdate()
    {
        // Every timed state counts FrameDelay down to 0, except WALKING, which counts up to pace
        // its steps.
        switch(STATE)
        {
            default: break;
            case STATUS.DEAD:
                FrameDelay--;
                // The death delay of 156 frames is only a minimum: completion also waits until the
                // player is grounded and alive. LOCKED then stops this branch from running twice.
                if(FrameDelay <= 0 && GameMaster.GM.PC.Grounded && GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                {
                    STATE = STATUS.LOCKED;
                    switch (MODE)
                    {
                        default: break;
                        case Enemy.DIFFICULTY.NORMAL: GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK(); GameMaster.GM.LevelComplete(true); break;
                    }
                }
                break;
            case STATUS.OW:
                FrameDelay--;
                // After a vault hit, recovery takes the faster path that also increases SPEED.
                if(FrameDelay <= 0) { Recover(true); }
                break;
            case STATUS.IDLE:
                FrameDelay--;
                if (FrameDelay <= 0) { MovePrep(); }
                break;

            case STATUS.PRECHARGE:
                // The attack hitbox (child 0) and the body collider switch on only when the charge
                // actually starts, so the skater is harmless during the wind-up.
                if (FrameDelay <= 0) 
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(57);
                    COLL.enabled = true;
                    transform.GetChild(0).gameObject.SetActive(true);
                    STATE = STATUS.CHARGING; 
                }
                else { FrameDelay--; }
                break;
            case STATUS.CHARGING:
                if(ToMove > 0)
                {
                    switch (DIR)
                    {
                        // The charge moves 2*(SPEED-1) pixels a frame but spends 2*SPEED of
                        // ToMove. At SPEED 2 a 16-unit leg takes 4 frames and covers 8 pixels. At
                        // SPEED 3 it takes 3 frames (16, 10, 4, -2) and covers 12 pixels.
                        case MotherBrain.DIRECTION.LEFT: transform.position -= Vector3.right * 2 * (SPEED-1); break;
                        case MotherBrain.DIRECTION.RIGHT: transform.position += Vector3.right * 2 * (SPEED-1); break;
                    }
                    ToMove -= 2 * SPEED;
                    // While CHARGING, MovePrep goes straight to NORMAL_MOVE, so the charge keeps
                    // going in 16-unit legs until a wall or cliff turns it around.
                    if(ToMove <= 0) { MovePrep(); }
                }
                else { MovePrep(); }
                break;
            case STATUS.STUNNED:
                if (FrameDelay <= 0) { Recover(false); }
                else { FrameDelay--; }
                break;
            case STATUS.ANIMATION:
                if(FrameDelay <= 0)
                {
                    // Clearing STATE before MovePrep matters: it makes MovePrep check which side
                    // the player is on, and NORMAL_MOVE then switches to WALKING. A turn during a
                    // charge therefore ends the charge.
                    STATE = STATUS.NULL;
                    COLL.enabled = true;
                    MovePrep();
                }
                else { FrameDelay--; }
                break;
            case STATUS.WALKING:
                if (ToMove > 0)
                {
                    // FrameDelay alternates between 0 and 1 here, so the skater steps only every
                    // second frame.
                    if(FrameDelay >= 1)
                    {
                        FrameDelay = 0;
                        switch (DIR)
                        {
                            // Each step moves Clamp(SPEED,1,3) pixels but spends SPEED of ToMove.
                            // At SPEED 2 a 16-unit leg is 8 steps of 2 pixels. At SPEED 5 it is 4
                            // steps (16, 11, 6, 1, -4) of 3 pixels, so only 12 pixels.
                            case MotherBrain.DIRECTION.LEFT: transform.position -= Vector3.right * Mathf.Clamp(SPEED,1,3); break;
                            case MotherBrain.DIRECTION.RIGHT: transform.position += Vector3.right * Mathf.Clamp(SPEED, 1, 3); break;
                        }
                        ToMove -= SPEED;
                        if (ToMove <= 0) 
                        {
                            STATE = STATUS.NULL;
                            MovePrep();
                        }
                    }
                    else { FrameDelay++; }
                }
                break;
            case STATUS.LOCKED: break;
        }
    }
    /// <summary>
    /// Outside a charge, the skater turns whenever the player is behind it: for example, facing
    /// LEFT with the player at a larger x.
    /// </summary>
    private void MovePrep()
    {
        if(STATE == STATUS.CHARGING) { NORMAL_MOVE(); return; }

        switch(DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
                if(GameMaster.GM.PC.transform.position.x > transform.position.x) { TurnAround(); }
                else { NORMAL_MOVE(); }
                break;
            case MotherBrain.DIRECTION.RIGHT:
                if (GameMaster.GM.PC.transform.position.x < transform.position.x) { TurnAround(); }
                else { NORMAL_MOVE(); }
                break;
        }
    }
    private void NORMAL_MOVE()
    {
        // A leg starts only if MoveCheck allows 16 units ahead and CliffCheck, probing 8 ahead
        // with half the collider width, also allows it. If either check fails, the skater turns
        // around.
        if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
        {
            if (MotherBrain.MB.CliffCheck(transform.position, DIR, 8, Mathf.RoundToInt(COLL.bounds.size.x / 2)))
            {
                ToMove = 16;
                // NORMAL_MOVE keeps a charge in CHARGING and puts every other state into WALKING.
                if (STATE != STATUS.CHARGING) { STATE = STATUS.WALKING; }
            }
            else { TurnAround(); }
        }
        else { TurnAround(); }
    }
    private void TurnAround()
    {
        // A turn mid-charge drops the CHARGING animation flag, while a normal turn plays the TURN
        // animation.
        if (STATE == STATUS.CHARGING) { ANIM.SetBool("CHARGING", false); } 
        else { ANIM.SetTrigger("TURN"); }
        // flipX is true exactly when the skater faces LEFT.
        if (DIR == MotherBrain.DIRECTION.LEFT) { DIR = MotherBrain.DIRECTION.RIGHT; SpriteRen.flipX = false; }
        else { DIR = MotherBrain.DIRECTION.LEFT; SpriteRen.flipX = true; }

        if(MODE == Enemy.DIFFICULTY.HOLLOW)
        {
            // In HOLLOW mode every turn spawns a shockwave 7 units below the skater, sent in the
            // new facing direction.
            if(DIR == MotherBrain.DIRECTION.LEFT) { Instantiate(LEFT_WAVE, transform.position - (Vector3.up * 7), transform.rotation); }
            else { Instantiate(RIGHT_WAVE, transform.position - (Vector3.up * 7), transform.rotation); }
        }

        // Every turn locks the skater in ANIMATION for 18 frames, during which ShieldCheck blocks
        // all hits.
        FrameDelay = 18;
        STATE = STATUS.ANIMATION;
    }
    public void Stun()
    {
        // Clearing any pending RECOVER trigger stops a queued recovery animation from playing over
        // the stun.
        ANIM.ResetTrigger("RECOVER");
        // Hides the charge hitbox that PRECHARGE turned on.
        transform.GetChild(0).gameObject.SetActive(false);
        STATE = STATUS.STUNNED;
        FrameDelay = 120;
        ANIM.SetTrigger("STUN");
        // While stunned, the collider becomes a 48x24 box shifted 24 units down. Recover restores
        // the 32x48 box.
        COLL.offset = Vector2.up * -24;
        COLL.size = new Vector2(48, 24);
    }
    /// <summary>
    /// The body collider stays off through PRECHARGE. OW (true) sets a 14-frame wind-up and raises
    /// SPEED within 2..5, so 2 becomes 3 after the first vault and 4 after the second. A plain stun
    /// expiry (false) waits 48 frames.
    /// </summary>
    public void Recover(bool OW)
    {
        ANIM.ResetTrigger("STUN");
        ANIM.SetTrigger("RECOVER");
        COLL.enabled = false;
        COLL.offset = Vector2.zero;
        COLL.size = new Vector2(32, 48);
        if (OW) { SPEED = Mathf.Clamp(SPEED + 1, 2, 5); FrameDelay = 14; }
        else { FrameDelay = 48; }
        STATE = STATUS.PRECHARGE;
        ANIM.SetBool("CHARGING", true);
    }
    public void BallHit(JesterBall Ball)
    {
        // Stun sets FrameDelay back to 120 each time it runs, so an unblocked hit on an already
        // stunned skater lengthens the stun.
        if (!ShieldCheck(Ball.DIR))
        {
            Stun();
        }
    }
    public void FIREHIT(MotherBrain.DIRECTION D)
    {
        if (!ShieldCheck(D))
        {
            Stun();
        }
    }
    public void SlideHit()
    {
        switch (STATE)
        {
            default: break;
        }
    }
    public void VaultHit()
    {
        // HP is lost only while STUNNED. The player still vaults below whatever the state is.
        if(STATE == STATUS.STUNNED)
        {
            HP--;
            if(HP <= 0)
            {
                ANIM.SetTrigger("DEAD");
                GetComponent<Collider2D>().enabled = false;
                MotherBrain.MB.PLAY_ENEMY_SFX(37);
                // BOSS_LONGSHOT_CHECK runs here at death and again in the HOLLOW case below.
                // NORMAL mode also calls it when FixedUpdate finishes the death delay.
                GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                FrameDelay = 156;
                STATE = STATUS.DEAD;
                switch(MODE)
                {
                    case Enemy.DIFFICULTY.NORMAL:
                        break;
                    case Enemy.DIFFICULTY.HOLLOW:
                        GetComponent<HARD_MODE>().DEFEATED();
                        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                        break;
                }
            }
            else
            {
                MotherBrain.MB.PLAY_ENEMY_SFX(53);
                ANIM.SetTrigger("OW");
                FrameDelay = 60;
                STATE = STATUS.OW;
            }
        }
        GameMaster.GM.PC.Vault();
    }
    /// <summary>
    /// Returns true when the hit is blocked. OW, ANIMATION, PRECHARGE and CHARGING block
    /// everything. In any other state a hit gets through only when D is the skater's facing
    /// direction or one of its diagonals: for example, facing LEFT lets LEFT, UPLEFT and DOWNLEFT
    /// through but blocks DOWN.
    /// </summary>
    public bool ShieldCheck(MotherBrain.DIRECTION D)
    {
        switch (STATE)
        {
            case STATUS.OW: return true;
            case STATUS.ANIMATION: return true;
            case STATUS.PRECHARGE: return true;
            case STATUS.CHARGING: return true;
            default:
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        switch (D)
                        {
                            case MotherBrain.DIRECTION.LEFT: return false;

                            case MotherBrain.DIRECTION.UPLEFT: return false;
                            case MotherBrain.DIRECTION.DOWNLEFT: return false;
                            case MotherBrain.DIRECTION.DOWN: return true;

                            default: return true;
                        }
                    case MotherBrain.DIRECTION.RIGHT:
                        switch (D)
                        {
                            case MotherBrain.DIRECTION.RIGHT: return false;

                            case MotherBrain.DIRECTION.UPRIGHT: return false;
                            case MotherBrain.DIRECTION.DOWNRIGHT: return false;
                            case MotherBrain.DIRECTION.DOWN: return true;

                            default: return true;
                        }
                    // When the skater faces neither LEFT nor RIGHT, nothing is blocked.
                    default: return false;
                }
        }
    }
}
