/*
 * Reads player input every frame and turns it into a facing, a sprite flip, a movement vector and
 * a run state. The rules it uses depend on the game state and, during play, on the active
 * character and the physics state PSTATUS. Awake links the child components, registers this object
 * as GameMaster.GM.PC, and picks Bonnie or a Belle skin from the save data. GetInput only records
 * intent in fields such as FACING, MovementVector and MSTATUS, while SPEED_CHECK and YSPEED_DIR
 * report the summed own and forced speeds. EQUIP_POCKET undoes the old pocket item, saves and
 * shows the new one, then applies its effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
//controls player commands, movement
public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Starts as RIOT and is changed here only by the Bonnie branch of Awake. GetInput uses it to
    /// choose between the RIOT eight-way rules and the per-PSTATUS rules.
    /// </summary>
    public CHARACTER ACTIVE_CHARACTER = CHARACTER.RIOT;

    public bool Grounded = false;
    
    public SPECIAL GRAV_MOD = SPECIAL.NULL;

    #region Script Stuff
    public Animator ANIM;

    int I_FRAMES = 0;
    REVEALER REVEAL_STATE = REVEALER.INACTIVE;

    ANIMATION_MODS ANIM_MODS = ANIMATION_MODS.NORMAL;

    public POCKET_ITEM POCKET;
    public SPECIAL SPECIALSTATE;//what special state is the player in?
    /// <summary>
    /// Written by GetInput from the rounded input. Rocking also uses it as the last direction whose
    /// animation trigger was fired, and ROCK_TIME sets it to NULL so the next press always counts
    /// as a change.
    /// </summary>
    public MotherBrain.DIRECTION FACING;
    MotherBrain.DIRECTION FORCEDDIR;
    public MovementState MSTATUS;//player's movement state
    public STATUS PSTATUS;//player's physics state

    public STATUS HELD_STATUS;//stored PSTATUS to revert to after an action lock.
    float YSpeed = 0f;
    float ForcedYSpeed = 0f;
    const float MAXFALL = -6.5f;//fall speed floor, as the other parts clamp YSpeed (Assets/Scripts/NPC/PlayerCharacter.cs)
    float ForcedXSpeed = 0f;
    float XSPEED = 0f;
    /// <summary>
    /// Holds whole numbers after Mathf.RoundToInt, so 0.6 becomes 1 and 0.4 becomes 0. The rocking
    /// branch may then overwrite them with a single snapped axis for the rest of the frame.
    /// </summary>
    float InputHorizontal;
    float InputVertical;
    /// <summary>
    /// Set from the rounded input in most states. States that do not assign it, such as
    /// ANIMATION_LOCK, leave the previous frame's value in place.
    /// </summary>
    Vector2 MovementVector;
    SpriteRenderer SpriteRen;
    SpriteRenderer ITEM_SPRITE;
    RaycastHit2D Ray1;
    RaycastHit2D Ray2;

    public RaycastHit2D[] TStruck;
    public RaycastHit2D[] Struck;

    RaycastHit2D RayL;
    RaycastHit2D RayM;
    RaycastHit2D RayR;
    Interactable CurInt;
    public JesterBall Ball;
    Animator Emote;
    int WILLE = 3;//for stunning
    AudioSource SFX;
    AudioSource HIGH_PRIO_SFX;
    public Pickup Key;
    GameObject Invuln_FX;//the invulnerability duration particle system
    bool IN_WATER = false;//used for reapplying the elephant effect on re-entry

    bool IN_SECRET = false;
    int PUFF_DELAY = 0;
    int PUSH_COUNTER = 0;//how long has the player been pushing against a wall
    bool DEPRESSED = false;//is the player stepping down

    int Max_X = 999999; //xistential, but for the ability to change the camera's bounds during exploration
    int Min_X = -999999;
    int Max_Y = 999999;
    int Min_Y = -999999;

    int KNOCKBACK_FRAMES = 0;//force RIoT away from Waters

    int LADDER_X;//contain the ladder X position so other ladders don't mess with ir when climbing
    int LADDER_Y;

    Texture OW_MAT;
    Texture NORM_MAT;
    Material MAT;
    
    public Transform CAM_TAR;//camera target during exploration

    int LOOK_TIMER = 0;
    MotherBrain.DIRECTION LOOK_DIR;

    MOVING_CHECK MOVEMENT = MOVING_CHECK.STATIC;

    /// <summary>
    /// The direction chosen while rocking, one of UP, DOWN, LEFT, RIGHT or NULL when there is no
    /// input.
    /// </summary>
    MotherBrain.DIRECTION MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
    public MotherBrain.DIRECTION SPRITE_DIR;

    Vector3 MOVE_CONTROL;//controls the character's position (and z rotation at all times)

    COUNTER IDLE_SPECIAL_STATE = COUNTER.IDLE;
    int IDLE_COUNT;
    int WALL_COUNT;

    int FRAMES = 0;

    public WATER_STATE WATER = WATER_STATE.OUT;

    
    AFTER_IMAGE AI;
 
    int ARTI_CD = 0;
    #endregion

    void Awake()
    {
        // Every lookup below goes by child index, so the order of the children under this object
        // matters.
        ANIM = this.GetComponent<Animator>();
        SFX = this.GetComponent<AudioSource>();
        HIGH_PRIO_SFX = this.transform.GetChild(1).GetComponent<AudioSource>();
        SpriteRen = this.GetComponent<SpriteRenderer>();
        // Read before the ball is detached, so index 3 here is the fourth child in the original
        // order.
        ITEM_SPRITE = this.transform.GetChild(3).GetComponent<SpriteRenderer>();
        ITEM_SPRITE.transform.GetChild(0).GetComponent<Animator>().SetTrigger("PLAYER");

        Ball = this.transform.GetChild(0).GetComponent<JesterBall>();
        Ball.Owner = this;
        // Detaching the ball lets it move in world space on its own. It also shifts the indices of
        // the remaining children down by one, so GetChild calls from here on see a shorter list.
        Ball.transform.parent = null;
        // Because the ball was just detached, GetChild(0) now returns the object that was child 1
        // before Awake began.
        Emote = this.transform.GetChild(0).GetComponent<Animator>();

        NORM_MAT = GameMaster.GM.NORM_PAL;
        OW_MAT = GameMaster.GM.OW_PAL;

        // This read also comes after the detach, so index 4 is the child that was at index 5
        // originally.
        CAM_TAR = this.transform.GetChild(4).gameObject.transform;

        MAT = (Material)Resources.Load("MATS/BELLE_MAT");

        // Makes this instance the one that GameMaster refers to, replacing any earlier reference.
        if (GameMaster.GM.PC != this)
        {
            GameMaster.GM.PC = this;
        }

        // Bonnie gets 3 HP, her scythe as the pocket item, her UI and animator controller, and a
        // REVIVE trigger. Any other chosen character keeps ACTIVE_CHARACTER as set and only loads
        // a skin.
        if (GameMaster.GM.Save.Data.CHOSEN_CHARACTER == CHARACTER.BONNIE)
        {
            HP = 3;
            POCKET = POCKET_ITEM.BONNIE_SCYTHE;
            GameMaster.GM.UI.Update_POCKET(POCKET);
            GameMaster.GM.UI.GO_BONNIE();
            ANIM.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load<RuntimeAnimatorController>("PLAYER/BONNIE");
            ANIM.SetTrigger("REVIVE");
            ACTIVE_CHARACTER = CHARACTER.BONNIE;
        }
        else
        {
            //load belle skin here
            switch (GameMaster.GM.Save.PlayerOptions.BELLE_SETTING)
            {
                case SaveSystem.BELLE_SKIN.CAR:
                    LOAD_SKIN("CAR");
                    break;
                default:
                    LOAD_SKIN("BELLE");
                    break;
            }
        }
        
        AI = GetComponent<AFTER_IMAGE>();

        
    }

    /// <summary>
    /// True whenever the own and forced horizontal speeds do not cancel out. For example, XSPEED 2
    /// with ForcedXSpeed -2 sums to 0 and gives false.
    /// </summary>
    public bool SPEED_CHECK()
    {
        if (XSPEED + ForcedXSpeed != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The reference in GameMaster is cleared first. The ball is destroyed separately because Awake
    /// detached it, so destroying this object would not take the ball with it.
    /// </summary>
    public void SELF_DESTRUCT()//this is used to destroy the player object after a scene transition in case the GM lost its reference to it
    {
        GameMaster.GM.PC = null;
        Ball.SELF_DESTRUCT();
        Destroy(this.gameObject);
    }

    void Update()
    {
        GetInput();
    }

    /// <summary>
    /// Only records intent: facing, flip, MovementVector, animator triggers and MSTATUS. It runs
    /// once per Update.
    /// </summary>
    void GetInput()//handles player inputs
    {
        #region Input
        InputHorizontal = Mathf.RoundToInt(InputManager.IM.X);
        InputVertical = Mathf.RoundToInt(InputManager.IM.Y);

        #region Player Options
        // Game states other than OVERWORLD and INGAME are ignored here, so only the run logic at
        // the end still runs in those states.
        switch (GameMaster.GM.GAMESTATE)//different controls depending on game mode
        {
            case GameMaster.STATE.OVERWORLD:
                // The overworld branch applies only while PSTATUS is OVERWORLD. With no input it
                // sets FACING to DOWN, whereas the in-game branches keep the previous facing.
                if (PSTATUS == STATUS.OVERWORLD)
                {
                    if (InputHorizontal > 0)
                    {
                        // The sprite flips only when there is horizontal input. Pure vertical
                        // input keeps the last horizontal flip.
                        SpriteRen.flipX = false;
                        if (InputVertical > 0)
                        {
                            FACING = MotherBrain.DIRECTION.UPRIGHT;
                        }
                        else if (InputVertical < 0)
                        {
                            FACING = MotherBrain.DIRECTION.DOWNRIGHT;
                        }
                        else
                        {
                            FACING = MotherBrain.DIRECTION.RIGHT;
                        }
                    }
                    else if (InputHorizontal < 0)
                    {
                        SpriteRen.flipX = true;
                        if (InputVertical > 0)
                        {
                            FACING = MotherBrain.DIRECTION.UPLEFT;
                        }
                        else if (InputVertical < 0)
                        {
                            FACING = MotherBrain.DIRECTION.DOWNLEFT;
                        }
                        else
                        {
                            FACING = MotherBrain.DIRECTION.LEFT;
                        }
                    }
                    else if (InputVertical > 0)
                    {
                        FACING = MotherBrain.DIRECTION.UP;
                    }
                    else
                    {
                        FACING = MotherBrain.DIRECTION.DOWN;
                    }

                    MovementVector = new Vector2(Mathf.RoundToInt(InputHorizontal), Mathf.RoundToInt(InputVertical));
                }

                break;
            case GameMaster.STATE.INGAME:

                // RIOT uses eight-way facing with full input as the movement vector. Every other
                // character goes through the per-PSTATUS switch below.
                if (ACTIVE_CHARACTER == CHARACTER.RIOT)
                {
                    // While animation-locked, facing and MovementVector stay as they were.
                    if (PSTATUS != STATUS.ANIMATION_LOCK && PSTATUS != STATUS.ANIMATION_LOCK)
                    {
                        if (InputHorizontal > 0)
                        {
                            SpriteRen.flipX = false;
                            if (InputVertical > 0)
                            {
                                FACING = MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else if (InputVertical < 0)
                            {
                                FACING = MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                            else
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                            }
                        }
                        else if (InputHorizontal < 0)
                        {
                            SpriteRen.flipX = true;
                            if (InputVertical > 0)
                            {
                                FACING = MotherBrain.DIRECTION.UPLEFT;
                            }
                            else if (InputVertical < 0)
                            {
                                FACING = MotherBrain.DIRECTION.DOWNLEFT;
                            }
                            else
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                            }
                        }
                        else if (InputVertical > 0)
                        {
                            FACING = MotherBrain.DIRECTION.UP;
                        }
                        else if (InputVertical < 0)
                        {
                            FACING = MotherBrain.DIRECTION.DOWN;
                        }
                        // No input here produces a zero vector, but FACING keeps its last value
                        // because neither branch matched.
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                    }
                }
                else
                {
                    // PSTATUS values that have no case here, along with ANIMATION_LOCK, change
                    // nothing in this step.
                    switch (PSTATUS)
                    {
                        case STATUS.ANIMATION_LOCK:
                            //no input

                            break;
                        // Snaps input to one axis so the rocking character moves only in four
                        // directions.
                        case STATUS.ROCKING:
                            if (InputHorizontal != 0 || InputVertical != 0)
                            {
                                // When both axes have equal size, horizontal wins. For example,
                                // h=1, v=-1 has a tie of 1 against 1, so the result is RIGHT with
                                // InputVertical set to 0.
                                if (Mathf.Abs(InputVertical) > Mathf.Abs(InputHorizontal))
                                {
                                    if (InputVertical > 0)
                                    {
                                        InputVertical = 1f;
                                        InputHorizontal = 0;
                                        MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                    }
                                    else
                                    {
                                        InputVertical = -1f;
                                        InputHorizontal = 0;
                                        MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                    }
                                }
                                else
                                {
                                    if (InputHorizontal > 0)
                                    {
                                        InputHorizontal = 1f;
                                        InputVertical = 0;
                                        MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT;
                                    }
                                    else
                                    {
                                        InputHorizontal = -1f;
                                        InputVertical = 0;
                                        MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT;
                                    }
                                }
                            }
                            else
                            {
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                            }

                            // Triggers fire only when the direction changes, so holding a
                            // direction does not retrigger the animation every frame. Letting go
                            // sets FACING to NULL without firing a trigger.
                            if (MOVEMENT_DIR != FACING)
                            {
                                // Clears all four triggers first so that a trigger left over from
                                // an earlier change cannot fire along with the new one.
                                ANIM.ResetTrigger("FORWARD");
                                ANIM.ResetTrigger("BACK");
                                ANIM.ResetTrigger("DOWN");
                                ANIM.ResetTrigger("UP");

                                FACING = MOVEMENT_DIR;

                                switch (MOVEMENT_DIR)
                                {
                                    // LEFT maps to FORWARD and RIGHT maps to BACK, which matches
                                    // the sprite being flipped to true by ROCK_TIME.
                                    case MotherBrain.DIRECTION.LEFT:
                                        ANIM.SetTrigger("FORWARD");
                                        break;

                                    case MotherBrain.DIRECTION.RIGHT:
                                        ANIM.SetTrigger("BACK");
                                        break;
                                    case MotherBrain.DIRECTION.DOWN:
                                        ANIM.SetTrigger("DOWN");
                                        break;

                                    case MotherBrain.DIRECTION.UP:
                                        ANIM.SetTrigger("UP");
                                        break;
                                }
                            }


                            // Rocking always uses hold-to-run, whatever the RUN_TOGGLE option
                            // says. When the toggle is off, the block at the end of GetInput
                            // repeats the same checks and finds nothing left to change.
                            switch (InputManager.IM.SPRINT_BUTTON)
                            {
                                case (InputManager.BUTTON_STATUS.DOWN):
                                    if (MSTATUS == MovementState.NORMAL)
                                    {
                                        //RUN

                                        MSTATUS = MovementState.RUNNING;
                                    }
                                    break;

                                case (InputManager.BUTTON_STATUS.UP):
                                    if (MSTATUS == MovementState.RUNNING)
                                    {
                                        MSTATUS = MovementState.NORMAL;
                                    }
                                    break;

                            }
                            break;
                        case STATUS.OVERWORLD:

                            if (InputHorizontal > 0)
                            {
                                SpriteRen.flipX = false;
                                if (InputVertical > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.UPRIGHT;
                                }
                                else if (InputVertical < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.DOWNRIGHT;
                                }
                                else
                                {
                                    FACING = MotherBrain.DIRECTION.RIGHT;
                                }
                            }
                            else if (InputHorizontal < 0)
                            {
                                SpriteRen.flipX = true;
                                if (InputVertical > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.UPLEFT;
                                }
                                else if (InputVertical < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.DOWNLEFT;
                                }
                                else
                                {
                                    FACING = MotherBrain.DIRECTION.LEFT;
                                }
                            }
                            else if (InputVertical > 0)
                            {
                                FACING = MotherBrain.DIRECTION.UP;
                            }
                            else if (InputVertical < 0)
                            {
                                FACING = MotherBrain.DIRECTION.DOWN;
                            }

                            MovementVector = new Vector2(InputHorizontal, InputVertical);

                            break;

                        // MOVING is only set to true here, never to false. Horizontal input still
                        // reaches MovementVector, but it does not change the facing.
                        case STATUS.CLIMB:
                            if (InputVertical != 0)
                            {
                                ANIM.SetBool("MOVING", true);
                                if (InputVertical > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.UP;
                                }
                                else if (InputVertical < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.DOWN;
                                }
                            }


                            MovementVector = new Vector2(InputHorizontal, InputVertical);

                            break;
                        // Only horizontal input changes facing and flip on the rope. Vertical
                        // input still passes through MovementVector.
                        case STATUS.TIGHTROPE:
                            if (InputHorizontal != 0)
                            {
                                ANIM.SetBool("MOVING", true);
                                if (InputHorizontal > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.RIGHT;
                                    SpriteRen.flipX = false;
                                }
                                else if (InputHorizontal < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.LEFT;
                                    SpriteRen.flipX = true;
                                }
                            }


                            MovementVector = new Vector2(InputHorizontal, InputVertical);

                            break;

                        case STATUS.FLOATING:
                            if (InputHorizontal != 0)
                            {
                                ANIM.SetBool("MOVING", true);
                                if (InputHorizontal > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.RIGHT;
                                    SpriteRen.flipX = false;
                                }
                                else if (InputHorizontal < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.LEFT;
                                    SpriteRen.flipX = true;
                                }
                            }


                            MovementVector = new Vector2(InputHorizontal, InputVertical);

                            break;
                        // CROUCH, SCYTHE_DROP, NORMAL, GLIDING and WINGS share these rules:
                        // horizontal facing and flip with the full input vector, and no MOVING
                        // flag.
                        case STATUS.CROUCH:
                            if (InputHorizontal != 0)
                            {
                                if (InputHorizontal > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.RIGHT;
                                    SpriteRen.flipX = false;
                                }
                                else if (InputHorizontal < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.LEFT;
                                    SpriteRen.flipX = true;
                                }
                            }


                            MovementVector = new Vector2(InputHorizontal, InputVertical);

                            break;

                            case STATUS.SCYTHE_DROP:
                            if (InputHorizontal != 0)
                            {
                                if (InputHorizontal > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.RIGHT;
                                    SpriteRen.flipX = false;
                                }
                                else if (InputHorizontal < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.LEFT;
                                    SpriteRen.flipX = true;
                                }
                            }


                            MovementVector = new Vector2(InputHorizontal, InputVertical);

                            break;

                        case STATUS.NORMAL:
                            if (InputHorizontal != 0)
                            {
                                if (InputHorizontal > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.RIGHT;
                                    SpriteRen.flipX = false;
                                }
                                else if (InputHorizontal < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.LEFT;
                                    SpriteRen.flipX = true;
                                }
                            }


                            MovementVector = new Vector2(InputHorizontal, InputVertical);

                            break;

                        case STATUS.GLIDING:
                            if (InputHorizontal != 0)
                            {
                                if (InputHorizontal > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.RIGHT;
                                    SpriteRen.flipX = false;
                                }
                                else if (InputHorizontal < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.LEFT;
                                    SpriteRen.flipX = true;
                                }
                            }


                            MovementVector = new Vector2(InputHorizontal, InputVertical);

                            break;
                        case STATUS.WINGS:
                            if (InputHorizontal != 0)
                            {
                                if (InputHorizontal > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.RIGHT;
                                    SpriteRen.flipX = false;
                                }
                                else if (InputHorizontal < 0)
                                {
                                    FACING = MotherBrain.DIRECTION.LEFT;
                                    SpriteRen.flipX = true;
                                }
                            }


                            MovementVector = new Vector2(InputHorizontal, InputVertical);

                            break;
                    }
                }
                
                break;
        }
        #endregion

        // When the run toggle is not on, running lasts only while the sprint button is held. When
        // it is on, this block is skipped and running is switched through TOGGLE_RUN instead.
        if (GameMaster.GM.Save.PlayerOptions.RUN_TOGGLE != SaveSystem.TOGGLE.ON)//just let the player tap the button or don't
        {
            switch (InputManager.IM.SPRINT_BUTTON)
            {
                case (InputManager.BUTTON_STATUS.DOWN):
                    if (MSTATUS == MovementState.NORMAL)
                    {
                        //RUN

                        MSTATUS = MovementState.RUNNING;
                        // Returning here ends GetInput early. It is already the last step, so
                        // nothing is skipped.
                        return;
                    }
                    break;

                case (InputManager.BUTTON_STATUS.UP):
                    if (MSTATUS == MovementState.RUNNING)
                    {
                        MSTATUS = MovementState.NORMAL;
                    }
                    break;

            }
        }
        
        #endregion

        
    }

    /// <summary>
    /// Any state other than RUNNING, not just NORMAL, becomes RUNNING.
    /// </summary>
    public void TOGGLE_RUN()//for when the player can't seem to let go of the stick
    {
        
        if (MSTATUS == MovementState.RUNNING)
        {
            MSTATUS = MovementState.NORMAL;
        }
        else
        {
            MSTATUS = MovementState.RUNNING;
        }
    }

    /// <summary>
    /// Sums the own and forced vertical speeds. A sum of exactly 0, such as at the peak of a jump,
    /// returns false, the same as falling.
    /// </summary>
    public bool YSPEED_DIR()//returns TRUE if the player is moving upwards and FALSE if they are in freefall (used to control falling animations)
    {
        if (YSpeed + ForcedYSpeed > 0)
        {
            return true;
        }
        return false;
    }

    #region Movement States
    

    

    #region STATUS Changes
    //change between different statuses and adjust animation accordingly
    public void ROCK_TIME(bool START)//rock into animation, rock out animation
    {
        // Entering clears the direction triggers and sets FACING to NULL, so the first input in
        // the ROCKING case of GetInput counts as a change and fires its trigger. PSTATUS is set
        // directly here instead of through CHANGE_PSTATE.
        if (START)
        {
            ANIM.ResetTrigger("FORWARD");
            ANIM.ResetTrigger("BACK");
            ANIM.ResetTrigger("DOWN");
            ANIM.ResetTrigger("UP");
            SpriteRen.flipX = true;
            ANIM.SetTrigger("ROCK");
            FACING = MotherBrain.DIRECTION.NULL;
            PSTATUS = STATUS.ROCKING;
        }
        else
        {
            // Leaving plays REVIVE and goes back to NORMAL through CHANGE_PSTATE.
            ANIM.SetTrigger("REVIVE");
            CHANGE_PSTATE(STATUS.NORMAL);
        }
       
        
        
    }
    #endregion
    #endregion


    #region Interactions

    /// <summary>
    /// Only the body's SpriteRenderer is switched. The item sprite and the detached ball stay as
    /// they are.
    /// </summary>
    public void Hide(bool TRUE)
    {
        if(TRUE)
        {
            SpriteRen.enabled = false;
        }
        else
        {
            SpriteRen.enabled = true;
        }
    }

    /// <summary>
    /// Works in three steps: undo the effect of the item currently held, store and show the new
    /// item, then apply the new item's effect.
    /// </summary>
    public void EQUIP_POCKET(POCKET_ITEM PI)
    {
        ARTIFACT_STATE = SPECIAL.EMPOWERED;
        switch (POCKET)
        {
            case POCKET_ITEM.GAZE_RING:
                this.transform.GetChild(3).GetComponent<MASK_ANIMATOR>().GAZE_RING(false);
                break;
            case POCKET_ITEM.BONNIE_SCYTHE:
                // POCKET is cleared before GO_BELLE runs, so that call sees NULL instead of the
                // scythe.
                POCKET = POCKET_ITEM.NULL;
                GO_BELLE(true);

                Ball.MODE_RESET();

                break;
        }
        // Saved to the save data right away, so the equipped item is recorded even before the
        // effect below is applied.
        POCKET = PI;
        GameMaster.GM.Save.Data.EQUIPPED_POCKET = PI;

        switch (POCKET)
        {
            case POCKET_ITEM.SCYTHE_DROP:
                //just update the UI, the player object has already been disabled
                GameMaster.GM.UI.Update_POCKET(PI);
                break;
            // SCYTHE_THROW leaves the UI pocket display unchanged.
            case POCKET_ITEM.SCYTHE_THROW:
                break;
            default:
                GameMaster.GM.Save.Data.EQUIPPED_POCKET = PI;
                GameMaster.GM.UI.Update_POCKET(PI);
                break;
        }

        switch (PI)//execute changes based on the equipped POCKET item, otherwise do nothing
        {
            case POCKET_ITEM.GAZE_RING:
                this.transform.GetChild(3).GetComponent<MASK_ANIMATOR>().GAZE_RING(true);
                break;
            case POCKET_ITEM.BONNIE_SCYTHE:
                GO_BONNIE();
                // Assigned again after GO_BONNIE, so POCKET ends up as BONNIE_SCYTHE whatever that
                // call does to it.
                POCKET = PI;
                break;
        }
    }

    #region Status Changes

    /// <summary>
    /// Sets only SPECIALSTATE. Any effect of the barrier comes from code that reads that field.
    /// </summary>
    public void ENGAGE_BARRIER()
    {
        SPECIALSTATE = SPECIAL.BARRIER;
    }
    #endregion


    #endregion

    #region Camera

    #endregion
    

    
}
