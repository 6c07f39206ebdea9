/*
 * Runs many kinds of floor tile through one component, with the inspector-set FloorType choosing
 * the behaviour. Awake caches the Animator and Collider2D for the types that need them. The
 * contact entry points (StepOn, LandOn, HIT, FIREHIT, SCYTHE_HIT, BALLHIT, AXE_HIT, PUSH) and the
 * pillar and ghost calls mostly just set STATUS, COUNTER, TARGET and SPEED and fire animator
 * triggers. FixedUpdate reads that shared state on each physics step to do the timed or moving
 * work: collapse countdowns, sinking fallers and pushed blocks, and sliding pillars. So a state
 * one call sets is carried out over later physics steps, not inside the call.
 */
using UnityEngine;

public class Floor : MonoBehaviour
{
    /// <summary>
    /// Chosen in the inspector and read by every switch below. Awake caches components based on
    /// this value, so changing it at runtime leaves ANIM and COLL as they were for the old type.
    /// </summary>
    public FloorType Type;
    Animator ANIM;
    Collider2D COLL;
    /// <summary>
    /// Shared state machine. Contact methods write it and FixedUpdate acts on it. Its meaning
    /// depends on Type; for example, ANIMATION means shaking for FALLER, sliding for PUSHABLE and
    /// spikes-out for SKELE_PLAT.
    /// </summary>
    public STATE STATUS;
    /// <summary>
    /// In the shown code only AXE_HIT reads this, to pick the argument passed to GOAL.
    /// </summary>
    public MATERIAL FLOOR_MAT;
    /// <summary>
    /// Physics-step or hit counter. Each state that uses it sets it on entry; for example, a
    /// collapse sets 20 and SKELE_PLAT spikes set 90.
    /// </summary>
    int COUNTER;
    /// <summary>
    /// Destination for the moving types. The pillar branches compare it with localPosition, while
    /// PUSHABLE compares it with world position.
    /// </summary>
    Vector3 TARGET;
    Vector3 ORIGIN;
    MotherBrain.DIRECTION DIR;
    /// <summary>
    /// Units moved per FixedUpdate by a PUSHABLE in ANIMATION. This is a fixed step and is not
    /// scaled by TimeMulti.
    /// </summary>
    int SPEED;
    int ToMove;
    /// <summary>
    /// Runs before any FixedUpdate and reads Type and STATUS as set in the inspector. Types without
    /// a case here (DEATH, DAMAGE, DOOR, LIFT, SLAM_FLOOR, SERPENT_PILLAR) cache nothing, so their
    /// code paths must not touch ANIM or COLL.
    /// </summary>
    void Awake()
    {
        switch (Type)
        {
            case FloorType.GHOSTFLOOR:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                // A ghost floor authored as GHOSTED starts without collision. FORCEOFF snaps the
                // animator to its off look, and ACTIVE false keeps it consistent with what
                // GhostFloorFlip sets later.
                if (STATUS == STATE.GHOSTED)
                {
                    COLL.enabled = false;
                    ANIM.SetTrigger("FORCEOFF");
                    ANIM.SetBool("ACTIVE", false);
                }
                break;
            case FloorType.COLLAPSE:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;
            case FloorType.COUNTDOWNER:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;
            case FloorType.BREAKABLE:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;
            case FloorType.BREAKABLE_BIG:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;
            case FloorType.BREAKABLE_SMALL:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;
            case FloorType.BONNIE_BLOCK:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;
            // Only the collider is cached, because the FALLER branches use the child SHAKE_OBJECT
            // and never call ANIM.
            case FloorType.FALLER:
                COLL = GetComponent<Collider2D>();
                break;
            case FloorType.CHEAT_BLOCK:
                ANIM = GetComponent<Animator>();
                break;
            // Forced to STOPPED whatever the inspector says, so the first StepOn or LandOn calls
            // REACTIVE_MOVER.ACTIVATE.
            case FloorType.REACTIVE:
                STATUS = STATE.STOPPED;
                break;          
            case FloorType.PUSHABLE:
                break;
            case FloorType.DOG_CART:
                break;
            case FloorType.AXE_GOAL:
                break;          
            case FloorType.METAL_CRATE:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;
            case FloorType.SKELE_PLAT:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;
        }


    }
    /// <summary>
    /// Physics-step half of the state machine. Each branch advances a countdown or a movement begun
    /// by the contact methods, then moves STATUS on. Types and states without a case do nothing
    /// here.
    /// </summary>
    void FixedUpdate()
    {
        switch (Type)
        {

            #region SPIKE PILLAR
            // Moves 1 * TimeMulti local units per step toward TARGET. At a TimeMulti of 1, going
            // from y 0 to -156 takes 156 steps.
            case FloorType.SERPENT_PILLAR:
                switch (STATUS)
                {
                    case STATE.ANIMATION:
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, TARGET, 1 * GameMaster.GM.TimeMulti);

                        break;
                    // Only RETURNING goes back to IDLE on arrival; ANIMATION and RISING stay in
                    // their state after reaching TARGET.
                    case STATE.RETURNING:
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, TARGET, 1 * GameMaster.GM.TimeMulti);
                        if (transform.localPosition == TARGET)
                        {
                            STATUS = STATE.IDLE;
                        }
                        break;
                    case STATE.RISING:
                        transform.localPosition = Vector3.MoveTowards(transform.localPosition, TARGET, 1 * GameMaster.GM.TimeMulti);
                        break;
                        
                }
                break;
            #endregion

            #region SKELE PLAT
            // Spike cycle started by StepOn or LandOn with COUNTER 90. It waits 90 steps, then
            // shows child 0 and plays a sound for 60 steps, then resets to IDLE.
            case FloorType.SKELE_PLAT:
                
                switch (STATUS)
                {
                    // When the 90-step wait ends, COUNTER is refilled with 60 for the ANIMATION
                    // phase. Child 0 must exist on this object.
                    case STATE.COLLAPSING:

                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            COUNTER = 60;
                            STATUS = STATE.ANIMATION;
                            GameMaster.GM.LEVEL.LEVEL_SFX(95);
                            transform.GetChild(0).gameObject.SetActive(true);
                        }
                        break;
                    // The RESET trigger and hiding child 0 return the platform to IDLE, so the
                    // next contact can start a new cycle.
                    case STATE.ANIMATION:

                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            ANIM.SetTrigger("RESET");
                            STATUS = STATE.IDLE;
                            transform.GetChild(0).gameObject.SetActive(false);
                        }
                        break;
                }
                break;
            #endregion

            #region SCYTHE BLOCK
            // Once StepOn, HIT, SCYTHE_HIT, BALLHIT or LandOn set COLLAPSING with COUNTER 20, the
            // tile is deactivated after 20 physics steps.
            case FloorType.COLLAPSE:
                if (STATUS == STATE.COLLAPSING)
                {
                    COUNTER--;

                    if (COUNTER <= 0)
                        gameObject.SetActive(false);
                }
                break;
            #endregion

            #region COUNTDOWNER
            // Same 20-step removal as COLLAPSE. COUNTDOWNER only reaches COLLAPSING after its hit
            // count has been used up.
            case FloorType.COUNTDOWNER:
                if (STATUS == STATE.COLLAPSING)
                {
                    COUNTER--;

                    if (COUNTER <= 0)
                        gameObject.SetActive(false);
                }
                break;
                #endregion
                
            #region FALLER
            // A FALLER moves through IDLE, ANIMATION (shaking), COLLAPSING (falling in 2-unit
            // steps), DEAD (fading out) and finally deactivation.
            case FloorType.FALLER:
                switch (STATUS)
                {
                    case STATE.COLLAPSING:
                        // Drops 2 world units and takes 2 from COUNTER each step. From COUNTER 16
                        // that is 8 steps and 16 units; each later 8 gives 4 steps and 8 units.
                        transform.position = transform.position - (Vector3.up*2);
                        COUNTER -= 2;
                        if (COUNTER <= 0)
                        {

                            // Probes 8 units below the new position. While MoveCheck returns true
                            // the fall goes on for another 8 units, and FALL_CrushCheck runs at
                            // every 8-unit boundary, whichever branch is taken.
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.up * 8), MotherBrain.DIRECTION.DOWN, false, 8))
                            {
                                COUNTER = 8;
                                MotherBrain.MB.FALL_CrushCheck(transform.position);
                            }
                            else
                            {
                                //WIN FALL
                                MotherBrain.MB.FALL_CrushCheck(transform.position);
                                // If the player was parented to the block, they are detached so
                                // they are not deactivated with it.
                                if (GameMaster.GM.PC.transform.parent == transform)
                                    GameMaster.GM.PC.transform.parent = null;

                                // DEAD uses these 16 steps before SetActive(false). The collider
                                // is off at once, so nothing stands on the block while it waits.
                                COUNTER = 16;
                                COLL.enabled = false;
                                STATUS = STATE.DEAD;
                            }

                        }
                        break;
                    case STATE.DEAD:
                        COUNTER--;
                        if (COUNTER <= 0)
                            gameObject.SetActive(false);
                        break;
                    // Counts down the 20 shake steps StepOn set, then stops the shake and starts
                    // falling with COUNTER 16.
                    case STATE.ANIMATION:

                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            transform.GetChild(0).GetComponent<SHAKE_OBJECT>().enabled = false;
                            // The tag changes to MOVINGFLOOR only once the block starts to fall.
                            gameObject.tag = "MOVINGFLOOR";
                            COUNTER = 16;
                            STATUS = STATE.COLLAPSING;
                        }

                        break;
                    case STATE.GHOSTED:

                        break;
                }
                break;
                #endregion

            #region PUSHABLE
            // A PUSHABLE slides in ANIMATION toward a TARGET set by PUSH, HIT, SCYTHE_HIT or
            // BALLHIT. When it arrives it may start falling in COLLAPSING, and it ends in IDLE.
            case FloorType.PUSHABLE:
                switch (STATUS)
                {
                    case STATE.COLLAPSING:
                        transform.position = transform.position - (Vector3.up * 2);
                        COUNTER -= 2;
                        if (COUNTER <= 0)
                        {

                            // Same 2-units-per-step fall as FALLER, but it probes 17 below with a
                            // value of 6. When the probe fails, the block comes back to rest as
                            // IDLE and is not removed.
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.up * 17), MotherBrain.DIRECTION.DOWN, false, 6))
                            {
                                COUNTER = 8;
                                MotherBrain.MB.FALL_CrushCheck(transform.position);
                            }
                            else
                            {
                                //WIN FALL
                                MotherBrain.MB.FALL_CrushCheck(transform.position);
                                if (GameMaster.GM.PC.transform.parent == transform)
                                    GameMaster.GM.PC.transform.parent = null;

                                STATUS = STATE.IDLE;
                            }

                        }
                        break;
                    case STATE.ANIMATION:
                        // With SPEED 2 and a 16-unit TARGET the slide takes 8 steps; a 4-unit PUSH
                        // at SPEED 1 takes 4 steps.
                        transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED);
                        if (transform.position == TARGET)
                        {
                            // On arrival the player is released from the block and
                            // CutsceneLock(false) is called, whether or not a fall follows.
                            GameMaster.GM.PC.transform.parent = null;
                            GameMaster.GM.PC.CutsceneLock(false);
                            // If INT_FALL_CHECK returns true the block starts falling with COUNTER
                            // 8, which is 4 steps of 2 units before the next probe.
                            if (MotherBrain.MB.INT_FALL_CHECK(transform.position - (Vector3.up * 17), 15))
                            {
                                COUNTER = 8;
                                STATUS = STATE.COLLAPSING;
                            }
                            else
                                STATUS = STATE.IDLE;
                        }
                        break;
                }
                break;
                #endregion
        }
    }

    void MovePrep()
    {

    }

    /// <summary>
    /// Selects the behaviour branch in every switch in this class. LIFT is read only by LIFT_CHECK,
    /// and SLAM_FLOOR by no switch here.
    /// </summary>
    public enum FloorType
    {
        NULL,
        DEATH,
        DAMAGE,
        COLLAPSE,
        COUNTDOWNER,
        BREAKABLE,
        DOOR,
        GHOSTFLOOR,
        LIFT,
        FALLER,
        BREAKABLE_BIG,
        BREAKABLE_SMALL,
        REACTIVE,
        PUSHABLE,
        SKELE_PLAT,
        METAL_CRATE,
        DOG_CART,
        AXE_GOAL,
        CHEAT_BLOCK,
        BONNIE_BLOCK,
        SLAM_FLOOR,
        SERPENT_PILLAR
    }

    /// <summary>
    /// AXE_HIT's AXE_GOAL case is the only reader, and it handles NORMAL and SPIKED. Other values
    /// skip the GOAL call.
    /// </summary>
    public enum MATERIAL
    {
        NORMAL,
        SPIKED,
        GRASS,
        METAL,
        STONE,
        DIRT,
        SAND
    }

    /// <summary>
    /// States shared by all types. IDLE is the state most contact methods require before they start
    /// anything.
    /// </summary>
    public enum STATE
    {
        IDLE,
        COLLAPSING,
        GHOSTED,
        DEAD,
        ANIMATION,
        RETURNING,
        STOPPED,
        RETURN_STOP,
        DELAY,
        RISING
    }

    /// <summary>
    /// Breaks the breakable types and METAL_CRATE. Each case needs the ANIM and COLL that Awake
    /// cached for that type. Other types ignore the call.
    /// </summary>
    public void FIREHIT()
    {
        switch (Type)
        {
            case FloorType.BREAKABLE:

                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            case FloorType.BREAKABLE_BIG:

                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            case FloorType.BREAKABLE_SMALL:

                MotherBrain.MB.PLAY_ENEMY_SFX(92);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            // Besides breaking, this calls FLARE_REFLECT on the ball reached through
            // GameMaster.GM.PC.
            case FloorType.METAL_CRATE:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                GameMaster.GM.PC.Ball.FLARE_REFLECT();
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;
        }

    }

    #region STEP ON

    /// <summary>
    /// Called on foot contact. DEATH and DAMAGE act every time; most other types act only from
    /// particular STATUS values, so repeated contact does not restart their timers.
    /// </summary>
    public void StepOn(PlayerCharacter PC)
    {

        switch (Type)
        {
            case FloorType.DEATH:
                PC.Death();
                break;
            case FloorType.DAMAGE:
                PC.TakeDMG(1, PC.transform.position);
                break;
            // The IDLE guard means standing on a collapsing tile does not reset its 20-step
            // countdown.
            case FloorType.COLLAPSE:

                if (STATUS == STATE.IDLE)
                {
                    // LEVEL may be null, so the sound is skipped and the collapse still starts.
                    if (GameMaster.GM.LEVEL != null)
                        GameMaster.GM.LEVEL.LEVEL_SFX(98);
                    COUNTER = 20;
                    STATUS = STATE.COLLAPSING;
                    ANIM.SetTrigger("FALL");
                }

                break;
            // Each IDLE contact takes one from COUNTER and fires STAGE. When COUNTER reaches zero
            // or below, the tile gets a fresh 20-step collapse timer, and STAGE still fires on
            // that contact.
            case FloorType.COUNTDOWNER:

                if (STATUS == STATE.IDLE)
                {
                    COUNTER--;
                    if (COUNTER <= 0)
                    {
                        COUNTER = 20;
                        STATUS = STATE.COLLAPSING;
                        
                    }
                    ANIM.SetTrigger("STAGE");
                }

                break;

            // Starts the shake phase: 20 FixedUpdate steps, with the child's SHAKE_OBJECT given 1
            // and 40. The IDLE guard stops re-triggering.
            case FloorType.FALLER:

                if (STATUS == STATE.IDLE) 
                {
                    COUNTER = 20;

                    STATUS = STATE.ANIMATION;
                    transform.GetChild(0).GetComponent<SHAKE_OBJECT>().SHAKE(1, 40);
                }
                break;
                // Only STOPPED activates the mover. ANIMATION and any other state leave it alone.
                case FloorType.REACTIVE:
                switch (STATUS)
                {
                    case STATE.ANIMATION:
                        break;
                    case STATE.STOPPED:
                        GetComponent<REACTIVE_MOVER>().ACTIVATE();
                        break;

                }
                break;

            // From IDLE, RETURNING, RETURN_STOP or DELAY the player is parented to the platform
            // and the 90-step spike countdown starts. In every state the player ends up parented,
            // so they ride the platform.
            case FloorType.SKELE_PLAT:

                switch (STATUS)
                {
                    case STATE.IDLE:
                        PC.transform.parent = transform;
                        COUNTER = 90;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("SPIKE");

                        break;
                    case STATE.RETURNING:
                        PC.transform.parent = transform;
                        COUNTER = 90;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("SPIKE");
                        break;
                    case STATE.RETURN_STOP:
                        PC.transform.parent = transform;
                        COUNTER = 90;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("SPIKE");
                        break;
                    case STATE.DELAY:
                        PC.transform.parent = transform;
                        COUNTER = 90;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("SPIKE");
                        break;
                    // During COLLAPSING or ANIMATION the countdown is not restarted, and the
                    // player is only re-parented.
                    default:
                        PC.transform.parent = transform;
                        break;
                }
                break;

                #region DOG CART
            // Needs a DOG_CART component on the parent transform; StepOn and LandOn both start it.
            case FloorType.DOG_CART:
                transform.parent.GetComponent<DOG_CART>().GO();
                break;

                #endregion



        }
    }

    /// <summary>
    /// Short shove used only from IDLE. It checks 17 units ahead in direction D and, if MoveCheck
    /// allows, slides 4 units at SPEED 1 through the PUSHABLE branch of FixedUpdate. Directions
    /// other than LEFT and RIGHT are ignored.
    /// </summary>
    public void PUSH(MotherBrain.DIRECTION D)
    {
        if (STATUS == STATE.IDLE)
        {
            switch (D)
            {
                case MotherBrain.DIRECTION.LEFT:
                    if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), D, false, 3))
                    {
                        SPEED = 1;
                        // TARGET is taken from the current world position; for example, x 100
                        // gives a target of x 96.
                        TARGET = transform.position - (Vector3.right* 4);
                        //MOVE PLATFORM LEFT
                        STATUS = STATE.ANIMATION;
                    }
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), D, false, 3))
                    {
                        SPEED = 1;
                        TARGET = transform.position + (Vector3.right * 4);
                        //MOVE PLATFORM RIGHT
                        STATUS = STATE.ANIMATION;
                    }
                    break;
            }

        }
    }

    #endregion

    #region HIT
    /// <summary>
    /// Melee-hit handler. It breaks the breakable types, knocks a PUSHABLE in the player's FACING
    /// direction, starts a COLLAPSE, or opens a DOOR.
    /// </summary>
    public void HIT(PlayerCharacter PC)
    {
        switch (Type)
        {
            case FloorType.BREAKABLE:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            case FloorType.BREAKABLE_BIG:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            case FloorType.BREAKABLE_SMALL:
                MotherBrain.MB.PLAY_ENEMY_SFX(92);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            // Tries a 16-unit move first, checked with 14. If that fails it tries 8 units, checked
            // with 6. If both fail the block stays IDLE and does not move.
            case FloorType.PUSHABLE:
                if (STATUS == STATE.IDLE)
                {
                    switch (PC.FACING)
                    {
                        case MotherBrain.DIRECTION.LEFT:

                            //BIG CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), PC.FACING, false, 14))
                            {
                                // From x 100 facing LEFT, this gives TARGET x 84, reached in 8
                                // steps at SPEED 2.
                                SPEED = 2;
                                TARGET = transform.position - (Vector3.right * 16);
                                //MOVE PLATFORM LEFT
                                STATUS = STATE.ANIMATION;
                            }
                            else
                            //SMALL CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), PC.FACING, false, 6))
                            {
                                // Fallback target is half as far: from x 100 it gives x 92,
                                // reached in 4 steps.
                                SPEED = 2;
                                TARGET = transform.position - (Vector3.right * 8);
                                //MOVE PLATFORM LEFT
                                STATUS = STATE.ANIMATION;
                            }

                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            //BIG CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), PC.FACING, false, 14))
                            {
                                SPEED = 2;
                                TARGET = transform.position + (Vector3.right * 16);
                                //MOVE PLATFORM RIGHT
                                STATUS = STATE.ANIMATION;
                            }
                            else
                            //SMALL CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), PC.FACING, false, 6))
                            {
                                SPEED = 2;
                                TARGET = transform.position + (Vector3.right * 8);
                                //MOVE PLATFORM RIGHT
                                STATUS = STATE.ANIMATION;
                            }
                            break;
                    }

                }
                break;
            // Unlike StepOn and LandOn there is no IDLE check, so hitting a tile that is already
            // collapsing resets COUNTER to 20 and fires FALL again.
            case FloorType.COLLAPSE:

                if (GameMaster.GM.LEVEL != null)
                    GameMaster.GM.LEVEL.LEVEL_SFX(98);
                COUNTER = 20;
                STATUS = STATE.COLLAPSING;
                ANIM.SetTrigger("FALL");

                break;
            // The DOOR type relies on a Door component on the same object.
            case FloorType.DOOR:
                GetComponent<Door>().HITOPEN();

                break;
        }


        }



    /// <summary>
    /// Scythe-throw handler. It pushes PUSHABLE blocks in the ball's DIR using the same 16-then-8
    /// unit tries as HIT, breaks blocks, and counts down or collapses tiles.
    /// </summary>
    public void SCYTHE_HIT(JesterBall Ball)
    {
        switch (Type)
        {
            // Only an IDLE block can be pushed, so a block still sliding or falling ignores
            // further hits.
            case FloorType.PUSHABLE:
                if (STATUS == STATE.IDLE)
                {
                    switch (Ball.DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:

                            //BIG CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), Ball.DIR, false, 14))
                            {
                                SPEED = 2;
                                TARGET = transform.position - (Vector3.right * 16);
                                STATUS = STATE.ANIMATION;
                            }
                            else

                            //SMALL CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), Ball.DIR, false, 6))
                            {
                                SPEED = 2;
                                TARGET = transform.position - (Vector3.right * 8);
                                STATUS = STATE.ANIMATION;
                            }

                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            //BIG CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), Ball.DIR, false, 14))
                            {
                                SPEED = 2;
                                TARGET = transform.position + (Vector3.right * 16);
                                STATUS = STATE.ANIMATION;
                            }
                            else
                            //SMALL CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), Ball.DIR, false, 6))
                            {
                                SPEED = 2;
                                TARGET = transform.position + (Vector3.right * 8);
                                STATUS = STATE.ANIMATION;
                            }
                            break;
                    }

                }
                break;
            // Breaks only while the ball is BLAZING; otherwise the crate does not react.
            case FloorType.METAL_CRATE:
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                {
                    ANIM.SetTrigger("BREAK");
                    COLL.enabled = false;
                }
                break;
            case FloorType.BREAKABLE:

                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            case FloorType.BREAKABLE_BIG:

                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            case FloorType.BREAKABLE_SMALL:

                MotherBrain.MB.PLAY_ENEMY_SFX(92);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            case FloorType.BONNIE_BLOCK:

                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;

                break;
            case FloorType.COLLAPSE:

                if (GameMaster.GM.LEVEL != null)
                    GameMaster.GM.LEVEL.LEVEL_SFX(98);
                COUNTER = 20;
                STATUS = STATE.COLLAPSING;
                ANIM.SetTrigger("FALL");

                break;
            // No IDLE check here: a hit during the collapse also takes one from the COUNTER that
            // FixedUpdate is counting down.
            case FloorType.COUNTDOWNER:

                COUNTER--;
                if (COUNTER <= 0)
                {
                    COUNTER = 20;
                    STATUS = STATE.COLLAPSING;
                }
                ANIM.SetTrigger("STAGE");

                break;
            // Passes the ball to Door.OPEN, while HIT and DOOR_PING use HITOPEN.
            case FloorType.DOOR:
                GetComponent<Door>().OPEN(Ball);
                break;
        }
    }
    /// <summary>
    /// Ball-bounce handler. In most cases it applies the floor's effect and then calls
    /// Ball.Reflect. A BLAZING ball may also get FLARE_REFLECT.
    /// </summary>
    public void BALLHIT(JesterBall Ball)
    {
        switch (Type)
        {
            #region CHEAT BLOCK
            // CHEAT_TURNER.BONK is called before the ball is reflected.
            case FloorType.CHEAT_BLOCK:
                GetComponent<CHEAT_TURNER>().BONK();
                Ball.Reflect();
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                    Ball.FLARE_REFLECT();
                break;
                #endregion

            case FloorType.PUSHABLE:
                if (STATUS == STATE.IDLE)
                {
                    switch (Ball.DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:

                            //BIG CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), Ball.DIR,false, 14))
                            {
                                SPEED = 2;
                                TARGET = transform.position - (Vector3.right * 16);
                                STATUS = STATE.ANIMATION;
                            }
                            else

                            //SMALL CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), Ball.DIR, false, 6))
                            {
                                SPEED = 2;
                                TARGET = transform.position - (Vector3.right * 8);
                                STATUS = STATE.ANIMATION;
                            }

                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            //BIG CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), Ball.DIR, false, 14))
                            {
                                SPEED = 2;
                                TARGET = transform.position + (Vector3.right * 16);
                                STATUS = STATE.ANIMATION;
                            }
                            else
                            //SMALL CHUNK
                            if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), Ball.DIR, false, 6))
                            {
                                SPEED = 2;
                                TARGET = transform.position + (Vector3.right * 8);
                                STATUS = STATE.ANIMATION;
                            }
                            break;
                    }

                }
                // Reflect runs whether or not the block moved, including when it was not IDLE.
                Ball.Reflect();
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                    Ball.FLARE_REFLECT();
                break;

            // A BLAZING ball breaks the crate and gets FLARE_REFLECT without Reflect; any other
            // mode only gets Reflect.
            case FloorType.METAL_CRATE:
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(91);
                    ANIM.SetTrigger("BREAK");
                    COLL.enabled = false;
                    Ball.FLARE_REFLECT();
                }
            else
                    Ball.Reflect();
                break;
            case FloorType.BREAKABLE:

                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                Ball.Reflect();
                break;
            
            case FloorType.BREAKABLE_BIG:

                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                Ball.Reflect();
                break;
            case FloorType.BREAKABLE_SMALL:

                MotherBrain.MB.PLAY_ENEMY_SFX(92);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                
                break;
            #region BONNIE BLOCK
            case FloorType.BONNIE_BLOCK:
                Ball.Reflect();
                break;
            #endregion
            // Like HIT there is no IDLE check, so each bounce restarts the 20-step countdown.
            case FloorType.COLLAPSE:

                if (GameMaster.GM.LEVEL != null)
                    GameMaster.GM.LEVEL.LEVEL_SFX(98);
                COUNTER = 20;
                STATUS = STATE.COLLAPSING;
                ANIM.SetTrigger("FALL");
                Ball.Reflect();
                break;
            case FloorType.COUNTDOWNER:

                COUNTER--;
                if (COUNTER <= 0)
                {
                    COUNTER = 20;
                    STATUS = STATE.COLLAPSING;
                }
                ANIM.SetTrigger("STAGE");
                Ball.Reflect();
                break;
            case FloorType.DOOR:
                GetComponent<Door>().OPEN(Ball);
                Ball.Reflect();
                break;
        }
    }

    /// <summary>
    /// BREAKABLE, BREAKABLE_BIG and BREAKABLE_SMALL break with the same sound and trigger as the
    /// other hit methods. AXE_GOAL reports to the parent's DEAD_KNIGHT and then forces the axe to
    /// be caught.
    /// </summary>
    public void AXE_HIT(DK_AXE DA)
    {
        switch (Type)
        {
            case FloorType.BREAKABLE:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;
            case FloorType.BREAKABLE_BIG:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;
            case FloorType.BREAKABLE_SMALL:
                MotherBrain.MB.PLAY_ENEMY_SFX(92);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;
            // GOAL gets true for NORMAL and false for SPIKED. FORCE_CATCH is called for every
            // material, including ones with no GOAL call.
            case FloorType.AXE_GOAL:
                MotherBrain.MB.PLAY_ENEMY_SFX(83);
                switch (FLOOR_MAT)
                {
                    case MATERIAL.NORMAL:
                        transform.parent.GetComponent<DEAD_KNIGHT>().GOAL(true);
                        break;
                    case MATERIAL.SPIKED:
                        transform.parent.GetComponent<DEAD_KNIGHT>().GOAL(false);
                        break;
                }
                DA.FORCE_CATCH();
                break;
        }
    }
    #endregion
    #region LAND ON
    /// <summary>
    /// Called when the player lands on the floor from above. It mostly mirrors StepOn, with
    /// CHEAT_BLOCK and SERPENT_PILLAR added.
    /// </summary>
    public void LandOn(PlayerCharacter PC)
    {
        switch (Type)
        {
            case FloorType.CHEAT_BLOCK:
                GetComponent<CHEAT_TURNER>().BONK();                
                break;
            #region DOG CART
            case FloorType.DOG_CART:
                transform.parent.GetComponent<DOG_CART>().GO();
                break;
            #endregion
            #region SKELE PLAT
            // Only IDLE starts the spike cycle here, while StepOn also starts it from RETURNING,
            // RETURN_STOP and DELAY. Every state parents the player.
            case FloorType.SKELE_PLAT:
                if (STATUS == STATE.IDLE)
                {
                    PC.transform.parent = transform;
                    COUNTER = 90;
                    STATUS = STATE.COLLAPSING;
                    ANIM.SetTrigger("SPIKE");
                }
                else
                    PC.transform.parent = transform;
                break;
            #endregion
            #region DEATH
            case FloorType.DEATH:
                PC.Death();
                break;
            #endregion
            #region DAMAGE
            case FloorType.DAMAGE:
                PC.TakeDMG(1, PC.transform.position);
                break;
            #endregion
            #region COLLAPSE
            case FloorType.COLLAPSE:

                if (STATUS == STATE.IDLE)
                {
                    if (GameMaster.GM.LEVEL != null)
                        GameMaster.GM.LEVEL.LEVEL_SFX(98);
                    COUNTER = 20;
                    STATUS = STATE.COLLAPSING;
                    ANIM.SetTrigger("FALL");
                }

                break;
                #endregion
            #region COUNTDOWNER
            case FloorType.COUNTDOWNER:

                if (STATUS == STATE.IDLE)
                {
                    COUNTER--;
                    if (COUNTER <= 0)
                    {
                        COUNTER = 20;
                        STATUS = STATE.COLLAPSING;

                    }
                    ANIM.SetTrigger("STAGE");
                }

                break;
                #endregion
            #region SPIKE PILLAR
            // Only a landing in SCYTHE_DROP counts. The player is bumped and the pillar starts
            // sliding down to local y -156 in RETURNING.
            case FloorType.SERPENT_PILLAR:
                if (PC.PSTATUS == PlayerCharacter.STATUS.SCYTHE_DROP)
                {
                    print("BONK");
                    PC.SCYTHE_BUMP();
                    RECEDE();
                }
                break;
                #endregion
            #region REACTIVE
            case FloorType.REACTIVE:
                switch (STATUS)
                {
                    case STATE.ANIMATION:

                        break;
                    case STATE.STOPPED:
                        GetComponent<REACTIVE_MOVER>().ACTIVATE();
                        break;

                }
                break;
                #endregion
        }
    }
    #endregion

    /// <summary>
    /// Copies T's world position into TARGET as is, with no world-to-local conversion, although the
    /// pillar branches compare TARGET with localPosition.
    /// </summary>
    public void GET_TAR(Transform T)
    {
        TARGET = T.position;
    }

    /// <summary>
    /// Toggles between IDLE, which is solid and ACTIVE, and GHOSTED, which has no collider and is
    /// inactive. Other states leave it unchanged. COLL and ANIM must have been cached by Awake, as
    /// they are for GHOSTFLOOR.
    /// </summary>
    public void GhostFloorFlip()
    {
        switch (STATUS)
        {
            case STATE.IDLE:
                STATUS = STATE.GHOSTED;
                COLL.enabled = false;
                ANIM.SetBool("ACTIVE", false);
                break;

            case STATE.GHOSTED:
                STATUS = STATE.IDLE;
                COLL.enabled = true;
                ANIM.SetBool("ACTIVE", true);
                break;
        }
    }

    public void BONNIE_SLAM()
    {
      
    }

    /// <summary>
    /// Keeps the current local x, sets y and z to 0, and lets FixedUpdate slide the pillar there in
    /// RISING.
    /// </summary>
    public void RISE()
    {
        print("RISE");
        TARGET = new Vector3(transform.localPosition.x, 0, 0);
        STATUS = STATE.RISING;
    }

    /// <summary>
    /// Same slide toward local y -132. ANIMATION has no arrival check, so STATUS stays ANIMATION.
    /// </summary>
    public void TELE()
    {
        print("TELET");
        TARGET = new Vector3(transform.localPosition.x, -132, 0);
        STATUS = STATE.ANIMATION;
    }

    /// <summary>
    /// Slides to local y -156 in RETURNING. This is the only pillar movement after which
    /// FixedUpdate sets IDLE on arrival.
    /// </summary>
    public void RECEDE()
    {
        print("RECE");
        TARGET = new Vector3(transform.localPosition.x, -156, 0);
        STATUS = STATE.RETURNING;
    }

   /// <summary>
   /// Plays SLAM on child 0's Animator every call. At HP zero or below, this object's collider is
   /// also turned off. The collider is fetched directly because Awake caches nothing for
   /// SLAM_FLOOR.
   /// </summary>
   public void SLAM(int HP)
    {
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("SLAM");
        if (HP <= 0)
            GetComponent<Collider2D>().enabled = false;
    }


    /// <summary>
    /// Returns true only for FloorType.LIFT; every other type, including NULL, returns false.
    /// </summary>
    public bool LIFT_CHECK()
    {
        switch (Type)
        {
            case FloorType.LIFT:
                return true;


            default:
                return false;
        }
    }

    /// <summary>
    /// Does nothing unless Type is DOOR; in that case it opens the same way as a melee HIT.
    /// </summary>
    public void DOOR_PING()
    {
        if(Type == FloorType.DOOR)
            GetComponent<Door>().HITOPEN();

    }

}
