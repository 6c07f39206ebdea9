/*
 * Drives dozens of different level objects with one component, choosing each object's behaviour
 * from its Type field. Awake caches the collider, animator or audio source that a given type
 * needs. Contact, Climb_Contact, RIOT_HIT, BallHit, FIREHIT, Interact and RIOT_Interact then
 * switch on Type, and most branches hand the work to a type-specific companion component found
 * with GetComponent. Many branches call CD, which usually disables the collider and puts the
 * object into COOLDOWN with a frame count. FixedUpdate counts that down and restores the object;
 * it also runs the dog's blink and proximity logic and the bubble's rise-and-pop cycle. Question
 * prompts store this object on GameMaster as HeldInt, and Reply acts on the yes or no answer for
 * those types.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance sits on each interactable object. Every public entry point below does nothing for a
/// Type it has no case for, so a new type needs a case in each callback that should react to it.
/// </summary>
public class Interactable : MonoBehaviour
{

    /*ALL INTERACTABLE ELEMENTS TAKE THIS SCRIPT. THIS ALLOWS FOR LESS OVERALL SCRIPTS*/
    public enum Int
    {/*ADD NEW INTERACTABLE TYPES HERE*/
        BALL, /*Interactable Balls can be found on moving platforms. When equipped, catching them puts the player into chime/ball mode*/
        STATICBALL, /*A ball that the player can bounce from, but cannot claim the posession bonus*/
        INSPECT, /*An object that, if interacted with, gives the player a message*/
        DOG, /*A small house where a dog hides when not preoccupied with an event.*/
        NPC,  /*Represents an NPC.*/
        LEVELSLOT, /*Level Slots are interactable. They offer the player a choice to attempt a level, or return to the main menu*/
        CHECKPOINT, /*Checkpoint activates a respawn at a certain point*/
        HANG, /*Hook Hang objects that have a linked hook*/
        WARP, /*warps the player from one warp hole to another*/
        CANNON, /*Launches the player or the ball (if it's equipped) depending on the orientation of the cannon*/
        PICKUP, /*Objects the player can collect, like coins*/
        ANGLE, /*Reflects the ball in the direction the angle is facing*/
        SWITCH, /*Like a reactive floor, sends a signal to all subscribing objects*/
        FINISH, /*Seals the ball against the wall, concluding the level*/
        ITEM, /*Shop items. Interaction is to purchase and equip items*/
        EXIT, /*Ends a minigame, returning the player to the hub world*/
        DELETE, /*For saving pickups and one-time events.*/
        ROOM, /*Activates a room*/
        LADDER, /*Climbable Ladders*/
        DOOR, /*Doors into buildings or anything else*/
        BUBBLE, /*A rising bubble the player can bounce from*/
        WIND_ZONE, /*Applies wind*/
        LIBRARY_BOOK, /*Reads the nursery rhyme*/
        GRAND_BLADE, /*Touching the central blade of the Oath Blessing at the end of the tutorial level*/
        WARP_ZONE, /*Warps the player inside an interior*/
        LEVEL_DOOR, /*Overworld door prompts the player to enter a level*/
        ELEVATOR, /*Elevator initiates a menu*/
        MAILBOX, /*Pull this to check your mail*/
        LEVEL_TRANSITION, /*Immediately load when touched*/
        BOSS_TRIGGER, /*Touching it activates the boss*/
        TIGHT_ROPE, /*May secondary ability that allows the player to grab a fuzzy rope and balance on it*/
        CHEST, /*Quest chests */
        SECRET, /*Secret areas reveal themselves*/
        CHIME_SWITCH, /*Odd switches the player can bounce from in chime mode, or touch with the scythe*/
        REACTIVE_FLOOR, /*Certain blocks activate when stepped on*/
        BUMPER, /*Interactable, ball bumper that deflects the ball*/
        BOOSTER, /*Speeds up the player to the left or the right, depending on the way it's facing */
        SPRING, /*Shoots the player up*/
        BAKING_STALL, /*Behaves like a pickup that has to be bounced from. Toggle cooldown.*/
        OATHSWORD, /*Fires up the bonus to begin the subchapter*/
        ROSE_BUD, /*Rose bud bounces the player and disappears for a time*/
        DK_AXE, /*Reacts to ball, spins then falls*/
        GUITAR, /*Needs to be on the ground*/
        AIR_SWITCH, /*Like a reactive floor, but can be activated mid-air*/
        TARGET, /*Breakable target. Fire a ball at it to break it.*/
        BOOK, /*Secret collectible book*/
        CUTSCENE_TRIGGER, /*Touched to cause a cutscene to fire off */
        CARD_GAME, /*Card game interaction*/
        LOOTBOX, /*Loot lootbox game*/
        MANHOLE, /*Manhole can either be spun on or bounced on, but it turns off for a time afterwards*/
        MAP_CROSSFADE, /*When the player touches this, swap the map material type*/
        ROCK_HAND, /*If the player falls downwards from above this, does not hurt. Ball bounces*/
        SKULL_BARRIER, /*Hurts the player normally, but they can vault if moving downwards fast enough*/
        ARTIFACT, /*Equips an artifact*/
        ASTRAL_GATE, /*Used for the eternity description screen*/
        WORLD_DOOR, /*Only goes into the overworld*/
        SECRET_EXIT, /*Activates the grand finale CUTSCENE secret */
        TOUCH_INT, /*Calls to another interactable to enact a menu or function*/
        MEDAL_BOX, /*Opens Medal MENU*/
        BED, /*NPC choice to UNLOCK CO-OP*/
        SKIP_CANNON, /*GIVES FIRST ZEALOUS PASS*/
        ROOM_LOADER, /*Loads the room of this interactable*/
        WINSTON, /*Touching it recovers coins*/
        SPECIAL_ZEAL, /*Triggers a dialogue or cutscene based on the zealous pass*/
        TRASH_CAN, /*NPC. Clyde is throwing trash away*/
        CHEAT_BELL, /*If the player hits enough bells in the right order, they gain access to the minigameparty pack*/
        SOAP, /*NPC. Soap request*/
        BANNER, /*A banner*/
        SKIN, /*Skins the pot*/
        CURSE_ALTAR, /*ALTAR FOR CURSEL etc... */
        QUEST_DOOR, /*QUEST DOOR closes until you complete the quest*/
        POT_BOMB /*THE POT BOMB. Interact with this to move Resuung.*/
    }
    /// <summary>
    /// Set per object in the inspector. Awake reads it once to decide which components to cache, so
    /// changing it at runtime leaves COLL, ANIM and SFX matched to the old type.
    /// </summary>
    public Int Type;
    /// <summary>
    /// Shared state machine for every type. NULL is the first member and so the starting value of
    /// STATE for any type whose Awake case does not assign one.
    /// </summary>
    private enum STATUS
    {
        NULL,
        INACTIVE,
        ACTIVE,
        CHASING,
        CONFUSED,
        COOLDOWN,
        DEAD,
        MOVING,
        RECHARGING,
        HOLDING
    }
    /// <summary>
    /// Read by FixedUpdate to pick what to advance each physics step. Written by CD, by several
    /// contact branches and by the bubble and dog logic.
    /// </summary>
    private STATUS STATE;
    /// <summary>
    /// Frame counter that FixedUpdate decrements by one each physics step. The cooldown logic and
    /// the bubble's idle, rise and pop phases share it, and each phase reloads it before relying on
    /// it.
    /// </summary>
    private int CDTIME;
    /// <summary>
    /// Assigned in Awake only for the types listed there; for MANHOLE it is the collider on child
    /// 0. Other types leave it null, so any path that touches COLL for them, including CD's default
    /// branch, needs it cached first. WINSTON_HIDE does this for WINSTON.
    /// </summary>
    private BoxCollider2D COLL;
    private Animator ANIM;
    /// <summary>
    /// Not health for every type. The dog uses it as a countdown in frames until its next blink,
    /// and OATH_CHECK overwrites it as a loop index.
    /// </summary>
    private int HP;
    private AudioSource SFX;
    /// <summary>
    /// Each case fetches only the components its later branches touch. A type with no case here
    /// keeps STATE at NULL and its component fields at null.
    /// </summary>
    private void Awake()
    {
        switch (Type)
        {
            case Int.SKIN:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.QUEST_DOOR:
                {
                    ANIM = GetComponent<Animator>();
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.CURSE_ALTAR:
                {
                    ANIM = GetComponent<Animator>();
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.BANNER:
                {
                    ANIM = GetComponent<Animator>();
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.CHEAT_BELL:
                {
                    ANIM = GetComponent<Animator>();
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.MANHOLE:
                {
                    // The manhole's solid collider lives on child 0, separate from child 1, which
                    // CD hides and the cooldown recovery shows again. It is enabled here so each
                    // load starts solid.
                    COLL = transform.GetChild(0).GetComponent<BoxCollider2D>();
                    ANIM = GetComponent<Animator>();
                    COLL.enabled = true;
                    break;
                }
            case Int.EXIT:
                {
                    // Exits exist only in the game mode whose GMODE value is 0. In any other mode
                    // the object switches itself off before it can be touched.
                    if (GameMaster.GM.GMODE != 0)
                    {
                        gameObject.SetActive(false);
                    }
                    break;
                }
            case Int.TRASH_CAN:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.ROOM_LOADER:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.SPECIAL_ZEAL:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.TARGET:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.FINISH:
                {
                    HP = 3;
                    COLL = GetComponent<BoxCollider2D>();
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.BOOK:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.AIR_SWITCH:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.GUITAR:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    // Swaps the guitar's animation for the MIC state when the active character is
                    // BONNIE. OnEnable repeats this so the look is restored each time the object
                    // is re-enabled.
                    if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE){
                        GetComponent<Animator>().SetTrigger("MIC");
                    }
                    break;
                }
            case Int.SKIP_CANNON:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.STATICBALL:
                {
                    SFX = GetComponent<AudioSource>();
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.ROSE_BUD:
                {
                    SFX = GetComponent<AudioSource>();
                    COLL = GetComponent<BoxCollider2D>();
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.SPRING:
                {
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.BOOSTER:
                {
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.BUMPER:
                {
                    ANIM = GetComponent<Animator>();
                    break;
                }
            case Int.DOG:
                {
                    // Integer Random.Range excludes its upper bound, so the first blink comes
                    // after 200 to 299 physics steps. The dog starts INACTIVE, meaning hidden,
                    // until the player comes within range.
                    HP = Random.Range(200, 300);
                    ANIM = GetComponent<Animator>();
                    STATE = STATUS.INACTIVE;
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.WARP:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.ANGLE:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.TIGHT_ROPE:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.HANG:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.DOOR:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.WORLD_DOOR:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.BAKING_STALL:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.PICKUP:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.CANNON:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.NPC:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.INSPECT:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.SWITCH:
                {
                    ANIM = GetComponent<Animator>();
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.BUBBLE:
                {
                    // The bubble is lifted 8 units at spawn and then waits in ACTIVE for 42 steps
                    // before FixedUpdate switches it to MOVING.
                    CDTIME = 42;
                    STATE = STATUS.ACTIVE;
                    transform.position += Vector3.up * 8;
                    ANIM = GetComponent<Animator>();
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.ROCK_HAND:
                {
                    ANIM = GetComponent<Animator>();
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.SKULL_BARRIER:
                {
                    ANIM = GetComponent<Animator>();
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.CHIME_SWITCH:
                {
                    ANIM = GetComponent<Animator>();
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.ARTIFACT:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.LADDER:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.ITEM:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.MEDAL_BOX:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.TOUCH_INT:
                {
                    COLL = GetComponent<BoxCollider2D>();
                    break;
                }
            case Int.GRAND_BLADE:
                {
                    // The blade stays interactable only while quest slot 41 in the save data is 0.
                    // Any other value removes the object for the whole scene load.
                    if (GameMaster.GM.Save.Data.Quests[41] == 0)
                    {
                        COLL = GetComponent<BoxCollider2D>();
                    }
                    else
                    {
                        gameObject.SetActive(false);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Reusable speech buffer. Interact and RIOT_Interact clear it on entry. Reply's GRAND_BLADE
    /// branch appends without clearing, so it relies on the clear that Interact did when it asked
    /// the question.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>(); 

    /// <summary>
    /// Runs on every activation, including the one after Contact has deactivated a guitar. The MIC
    /// trigger therefore comes back whenever the object is switched on again, not only at load.
    /// </summary>
    private void OnEnable()
    {
        switch (Type)
        {
            case Int.GUITAR:
                {
                    if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
                    {
                        GetComponent<Animator>().SetTrigger("MIC");
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// Works in two stages. The first switch runs only in INGAME or OVERWORLD, so cooldowns and the
    /// dog's behaviour pause in every other game state. The second switch handles BUBBLE on every
    /// step, whatever the game state.
    /// </summary>
    private void FixedUpdate()
    {
        switch (GameMaster.GM.GAMESTATE)
        {
            case GameMaster.STATE.INGAME:
                {
                    // Blink timer, example: HP starts at 250, counts down one per step, and at 0
                    // fires BLINK and reloads with 200 to 299. This runs in every STATE, including
                    // COOLDOWN.
                    if (Type == Int.DOG)
                    {
                        if (HP > 0)
                        {
                            HP--;
                        }
                        else
                        {
                            HP = Random.Range(200, 300);
                            ANIM.SetTrigger("BLINK");
                        }
                    }
                    switch (STATE)
                    {
                        default:
                            {
                                break;
                            }
                        // Only WINSTON leaves HOLDING here. It is released on the first INGAME
                        // step after WINSTON_SPAWN, so its collider stays off for at least that
                        // step. A HANG in HOLDING stays there until its next CD call.
                        case STATUS.HOLDING:
                            {
                                if (Type == Int.WINSTON && GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
                                {
                                    COLL.enabled = true;
                                    STATE = STATUS.ACTIVE;
                                }
                                break;
                            }
                        case STATUS.INACTIVE:
                            {
                                switch (Type)
                                {
                                    case Int.DOG:
                                        {
                                            // Proximity toggle with a 100-unit radius: closer than
                                            // 100 sends the dog DOWN and ACTIVE, and farther than
                                            // 100 in ACTIVE sends it UP. At exactly 100 neither
                                            // test passes, so the dog keeps its current state.
                                            if (Vector2.Distance(transform.position, GameMaster.GM.PC.transform.position) < 100)
                                            {
                                                STATE = STATUS.ACTIVE;
                                                ANIM.SetTrigger("DOWN");
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                        case STATUS.ACTIVE:
                            {
                                switch (Type)
                                {
                                    case Int.DOG:
                                        {
                                            if (Vector2.Distance(transform.position, GameMaster.GM.PC.transform.position) > 100)
                                            {
                                                STATE = STATUS.INACTIVE;
                                                ANIM.SetTrigger("UP");
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                        // A cooldown of N frames ends on the Nth step. For example, CD sets 30,
                        // the values go 29, 28 and so on to 0, and at 0 the type-specific restore
                        // below runs once because STATE then leaves COOLDOWN.
                        case STATUS.COOLDOWN:
                            {
                                CDTIME--;
                                if (CDTIME <= 0)
                                {
                                    switch (Type)
                                    {
                                        // The dog comes back ACTIVE, not INACTIVE. Since petting
                                        // happens while the player is close, this avoids firing
                                        // the DOWN trigger again; if the player has left, the
                                        // ACTIVE branch sends it UP on a later step.
                                        case Int.DOG:
                                            {
                                                STATE = STATUS.ACTIVE;
                                                COLL.enabled = true;
                                                break;
                                            }
                                        case Int.PICKUP:
                                            {
                                                // Pickups and baking stalls also tell their Pickup
                                                // component the cooldown is over. This happens only
                                                // in INGAME, because the OVERWORLD branch uses the
                                                // generic restore.
                                                STATE = STATUS.INACTIVE;
                                                COLL.enabled = true;
                                                GetComponent<Pickup>().OFF_CD();
                                                break;
                                            }
                                        case Int.BAKING_STALL:
                                            {
                                                STATE = STATUS.INACTIVE;
                                                COLL.enabled = true;
                                                GetComponent<Pickup>().OFF_CD();
                                                break;
                                            }
                                        case Int.ROSE_BUD:
                                            {
                                                // Pairs with the rose bud's bounce: Contact hid it
                                                // and started a 180-step CD, and RENEW brings it
                                                // back once that ends.
                                                STATE = STATUS.INACTIVE;
                                                ANIM.SetTrigger("RENEW");
                                                COLL.enabled = true;
                                            }
                                            break;
                                        case Int.MANHOLE:
                                            {
                                                // Undoes what CD and BallHit did to the manhole:
                                                // child 1 is shown again, the spin stops and the
                                                // collider is re-enabled.
                                                STATE = STATUS.INACTIVE;
                                                transform.GetChild(1).gameObject.SetActive(true);
                                                ANIM.SetBool("SPINNING", false);
                                                COLL.enabled = true;
                                                break;
                                            }
                                        // Every other type returns to INACTIVE with its collider
                                        // on. This includes types whose CD left the collider on,
                                        // such as DOOR or CANNON, where enabling it again changes
                                        // nothing.
                                        default:
                                            {
                                                STATE = STATUS.INACTIVE;
                                                COLL.enabled = true;
                                                break;
                                            }
                                    }
                                }
                                break;
                            }
                    }
                    break;
                }
            case GameMaster.STATE.OVERWORLD:
                {
                    // Overworld cooldowns have no per-type restore: every type just goes back to
                    // INACTIVE with its collider enabled. A PICKUP cooling down here never gets
                    // OFF_CD.
                    if (STATE == STATUS.COOLDOWN)
                    {
                        CDTIME--;
                        if (CDTIME <= 0)
                        {
                            switch (Type)
                            {
                                default:
                                    {
                                        STATE = STATUS.INACTIVE;
                                        COLL.enabled = true;
                                        break;
                                    }
                            }
                        }
                    }
                    break;
                }
        }
        // The bubble runs whatever the game state is. It goes ACTIVE (idle), then MOVING (rising),
        // then DEAD (popping), and the object is destroyed at the end.
        switch (Type)
        {
            case Int.BUBBLE:
                {
                    switch (STATE)
                    {
                        case STATUS.ACTIVE:
                            {
                                // When the 42-step spawn wait runs out, CDTIME is reloaded with
                                // 16. That value is the stride between obstacle checks in MOVING.
                                CDTIME--;
                                if (CDTIME <= 0)
                                {
                                    CDTIME = 16;
                                    STATE = STATUS.MOVING;
                                }
                                break;
                            }
                        case STATUS.MOVING:
                            {
                                // Rises one unit per step. Every 16 steps, after 16 units, it asks
                                // MotherBrain whether the next 16 units up are clear; if so it
                                // keeps going for another 16 steps, otherwise it pops.
                                transform.position += Vector3.up;
                                CDTIME --;
                                if(CDTIME <= 0)
                                {
                                    if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                                    {
                                        CDTIME = 16;
                                    }
                                    else
                                    {
                                        // Popping turns the collider off at once, so the player
                                        // cannot bounce on a bubble that is disappearing. The
                                        // 15-step DEAD phase then gives the POP animation time
                                        // before Destroy.
                                        ANIM.SetTrigger("POP");
                                        CDTIME = 15;
                                        COLL.enabled = false;
                                        STATE = STATUS.DEAD;
                                    }
                                }
                                break;
                            }
                        // Both the free pop here and the pop from player contact in Contact use
                        // CDTIME 15. Destroy removes the whole GameObject at the end of this
                        // frame.
                        case STATUS.DEAD:
                            {
                                CDTIME --;
                                if(CDTIME <= 0)
                                {
                                    Destroy(gameObject);
                                }
                                break;
                            }
                        // Brings a bubble straight back to ACTIVE with its collider on when the
                        // count reaches 0. It reuses whatever CDTIME was set to beforehand.
                        case STATUS.RECHARGING:
                            {
                                CDTIME--;
                                if (CDTIME <= 0)
                                {
                                    COLL.enabled = true;
                                    STATE = STATUS.ACTIVE;
                                }
                                break;
                            }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Awake has no WINSTON case, so this caches ANIM and COLL itself. It must run before
    /// WINSTON_SPAWN, which uses both fields.
    /// </summary>
    public void WINSTON_HIDE()
    {
        ANIM = GetComponent<Animator>();
        ANIM.SetTrigger("HIDE");
        COLL = GetComponent<BoxCollider2D>();
        COLL.enabled = false;
    }
    /// <summary>
    /// Keeps the collider off while SPAWN plays. HOLDING makes the next INGAME FixedUpdate turn the
    /// collider on and set ACTIVE.
    /// </summary>
    public void WINSTON_SPAWN()
    {
        COLL.enabled = false;
        ANIM.SetTrigger("SPAWN");
        STATE = STATUS.HOLDING;
    }
    /// <summary>
    /// Starts a cooldown of CDTIME physics steps that FixedUpdate later ends. Most types also
    /// disable their collider here. FINISH, HANG, CANNON, ANGLE and DOOR only set the timer and
    /// state, so their colliders stay as the caller left them.
    /// </summary>
    public void CD()
    {
        switch (Type)
        {
            // Reverses what Interact did to the guitar: music resumes, the sprite shows again and
            // child 0 is hidden. It then waits 60 steps with the collider off.
            case Int.GUITAR:
                {
                    GameMaster.GM.BGM.UNPAUSE();
                    GetComponent<SpriteRenderer>().enabled = true;
                    COLL.enabled = false;
                    CDTIME = 60;
                    STATE = STATUS.COOLDOWN;
                    transform.GetChild(0).gameObject.SetActive(false);
                    break;
                }
            case Int.DOG:
                {
                    COLL.enabled = false;
                    CDTIME = 60;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.WARP:
                {
                    COLL.enabled = false;
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.FINISH:
                {
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.TIGHT_ROPE:
                {
                    COLL.enabled = false;
                    CDTIME = 24;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.HANG:
                {
                    // The hook is told through CD_FIRE. The collider is left to whichever branch
                    // called CD; in the default HANG contact it was already disabled before Hang.
                    GetComponent<HANG_HOOK>().CD_FIRE();
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.CANNON:
                {
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.ANGLE:
                {
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.DOOR:
                {
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.SWITCH:
                {
                    COLL.enabled = false;
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            // Pickups, baking stalls, rose buds and manholes use 180 steps, six times the common
            // 30. The in-game restore for each then runs its own extra step.
            case Int.PICKUP:
                {
                    COLL.enabled = false;
                    CDTIME = 180;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.BAKING_STALL:
                {
                    COLL.enabled = false;
                    CDTIME = 180;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.ROSE_BUD:
                {
                    COLL.enabled = false;
                    CDTIME = 180;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.MANHOLE:
                {
                    // Hides child 1 for the length of the cooldown. The INGAME restore shows it
                    // again; the OVERWORLD restore does not.
                    transform.GetChild(1).gameObject.SetActive(false);
                    COLL.enabled = false;
                    CDTIME = 180;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.LADDER:
                {
                    COLL.enabled = false;
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            // Any type without its own case lands here and needs COLL cached. This includes
            // TOUCH_INT, QUEST_DOOR, BANNER, CURSE_ALTAR, ITEM, ARTIFACT, CHIME_SWITCH,
            // CHEAT_BELL, SPECIAL_ZEAL, ROOM_LOADER and TRASH_CAN.
            default:
                {
                    COLL.enabled = false;
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
        }
    }

    /// <summary>
    /// Reached by contact while climbing. It handles only a subset of Contact's types and applies
    /// no character check, so RIOT and other characters share these results.
    /// </summary>
    public void Climb_Contact(PlayerCharacter PC)
    {/*CONTACT BY CLIMBING*/
        switch (Type)
        {
            case Int.CHECKPOINT:
                {
                    GetComponent<CheckPoint>().MODSTATE(true);
                    break;
                }
            case Int.EXIT:
                {
                    GameMaster.GM.PC.CutsceneLock(true);
                    GameMaster.GM.ReturnOverworld();
                    break;
                }
            case Int.PICKUP:
                {
                    GetComponent<Pickup>().Collect(PC);
                    break;
                }
            case Int.WINSTON:
                {
                    // WINSTON is disabled through GetComponent rather than COLL, so this works
                    // even when WINSTON_HIDE has not cached the collider yet. The same pattern is
                    // used in Contact, RIOT_HIT and BallHit.
                    GetComponent<Collider2D>().enabled = false;
                    ANIM.SetTrigger("POP");
                    GameMaster.GM.LEVEL.RECOVER_COINS();
                    break;
                }
            case Int.ROOM_LOADER:
                {
                    // Checks the room load first, then starts a 30-step cooldown that disables the
                    // collider. This stops the check from repeating every frame while the player
                    // stays inside it.
                    GetComponent<ROOM_LOADER>().LOAD_CHECK();
                    CD();
                    break;
                }
            case Int.WARP_ZONE:
                {
                    GetComponent<WARP_ZONE>().TOUCH();
                    break;
                }
            case Int.WIND_ZONE:
                {
                    GetComponent<WIND_ZONE>().Apply();
                    break;
                }
            case Int.ROOM:
                {
                    GetComponent<Room>().ActivateRoom();
                    break;
                }
        }
    }
    /// <summary>
    /// Fire balls affect only targets. Turning the collider off before BREAK stops a second hit
    /// from breaking the same target again.
    /// </summary>
    public void FIREHIT()
    {/*HIT BY A FIRE BALL*/
        switch (Type)
        {
            case Int.TARGET:
                {
                    GetComponent<Collider2D>().enabled = false;
                    GetComponent<TARGET>().BREAK();
                    break;
                }
        }
    }
    /// <summary>
    /// Splits on the active character first. RIOT reaches a short list of passive triggers, while
    /// every other character also gets the bounce, boost, hang and ball behaviour in the else
    /// branch.
    /// </summary>
    public void Contact(PlayerCharacter PC)
    {/*CONTACT BY DELIBERATE ACTION USUALLY THE PLAYER*/
        if(PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.RIOT)
        {
            switch (Type)
            {
                case Int.TOUCH_INT:
                    {
                        // Disables the collider, then calls CD. CD's default branch sets a 30-step
                        // cooldown whose restore turns the collider back on, so the touch can fire
                        // again after the cooldown.
                        GetComponent<Collider2D>().enabled = false;
                        CD();
                        GetComponent<TOUCH_INT>().TOUCH();
                        break;
                    }
                case Int.ROOM_LOADER:
                    {
                        GetComponent<ROOM_LOADER>().LOAD_CHECK();
                        CD();
                        break;
                    }
                case Int.SKULL_BARRIER:
                    {
                        GetComponent<Hazard>().HurtPlayer(PC);
                        break;
                    }
                case Int.CUTSCENE_TRIGGER:
                    {
                        // Requires a CUTSCENE component on the parent object. Deactivating this
                        // trigger right after firing makes it fire once, until something
                        // reactivates it.
                        transform.parent.GetComponent<CUTSCENE>().FIRE();
                        gameObject.SetActive(false);
                        break;
                    }
                case Int.WARP_ZONE:
                    {
                        GetComponent<WARP_ZONE>().TOUCH();
                        break;
                    }
                case Int.PICKUP:
                    {
                        GetComponent<Pickup>().Collect(PC);
                        break;
                    }
                case Int.CHECKPOINT:
                    {
                        GetComponent<CheckPoint>().MODSTATE(true);
                        break;
                    }
                case Int.LEVELSLOT:
                    {
                        GetComponent<LevelSlot>().LaunchTooltip();
                        break;
                    }
                case Int.MAP_CROSSFADE:
                    {
                        GetComponent<MAP_CROSSFADE>().CHECK();
                        break;
                    }
                case Int.EXIT:
                    {
                        GameMaster.GM.PC.CutsceneLock(true);
                        GameMaster.GM.ReturnOverworld();
                        break;
                    }
                case Int.ROOM:
                    {
                        GetComponent<Room>().ActivateRoom();
                        break;
                    }
                case Int.LEVEL_TRANSITION:
                    {
                        GetComponent<LEVEL_DOOR>().ENTER_DOOR();
                        break;
                    }
            }
        }
        else
        {
            switch (Type)
            {
                case Int.WINSTON:
                    {
                        GetComponent<Collider2D>().enabled = false;
                        ANIM.SetTrigger("POP");
                        GameMaster.GM.LEVEL.RECOVER_COINS();
                        break;
                    }
                case Int.TOUCH_INT:
                    {
                        GetComponent<Collider2D>().enabled = false;
                        CD();
                        GetComponent<TOUCH_INT>().TOUCH();
                        break;
                    }
               
                case Int.TARGET:
                    {
                        // Breaks only when the player is more than 24 units above the target and
                        // falling. Example: target at y 0 and player at y 30 gives 4 < 10, so it
                        // breaks; player at y 20 gives 4 < 0, so nothing happens.
                        if (transform.position.y + 4 < PC.transform.position.y - 20 && PC.GET_YSPEED() < 0)
                        {
                            GetComponent<Collider2D>().enabled = false;
                            GetComponent<TARGET>().BREAK();
                            // Rebound after breaking: BONNIE gets a scythe bump when in
                            // SCYTHE_DROP and an upward Bounce of 4 otherwise. Every other
                            // character vaults instead.
                            if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
                            {
                                if (GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.SCYTHE_DROP)
                                {
                                    PC.SCYTHE_BUMP();
                                }
                                else
                                {
                                    PC.Bounce(MotherBrain.DIRECTION.UP, 4);
                                }
                            }
                            else
                            {
                                GameMaster.GM.PC.Vault();
                            }

                        }
                        break;
                    }
                case Int.ROOM_LOADER:
                    {
                        GetComponent<ROOM_LOADER>().LOAD_CHECK();
                        CD();
                        break;
                    }
                case Int.SKULL_BARRIER:
                    {
                        GetComponent<Hazard>().HurtPlayer(PC);
                        break;
                    }
                case Int.ROCK_HAND:
                    {
                        // Safe landing test. Example: hand at y 0, collider offset.y 8 and size.y
                        // 32 give a line at 16. A player at y 40 gives 16 < 20, and if the player
                        // is also airborne with YSPEED_DIR true they vault; any other contact goes
                        // through Hazard and hurts.
                        if (transform.position.y + COLL.offset.y + COLL.size.y/4 < GameMaster.GM.PC.transform.position.y - 20 && PC.YSPEED_DIR() && !PC.Grounded)
                        {
                            PC.Vault();
                            CD();
                        }
                        else
                        {
                            GetComponent<Hazard>().HurtPlayer(PC);
                        }
                        break;
                    }
                case Int.CUTSCENE_TRIGGER:
                    {
                        transform.parent.GetComponent<CUTSCENE>().FIRE();
                        gameObject.SetActive(false);
                        break;
                    }
                case Int.GUITAR:
                    {
                        // Outside passive rooms the guitar is picked up by touch and removed; in
                        // passive rooms Interact handles it instead. Both need the player
                        // grounded, and here also in NORMAL status.
                        if (GameMaster.GM.ActiveRoom.Type != Room.RoomType.PASSIVE && GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.NORMAL && PC.Grounded)
                        {
                            PC.ROCK_TIME(true);
                            gameObject.SetActive(false);
                        }
                        break;
                    }
                case Int.WARP_ZONE:
                    {
                        GetComponent<WARP_ZONE>().TOUCH();
                        break;
                    }
                case Int.WIND_ZONE:
                    {
                        GetComponent<WIND_ZONE>().Apply();
                        break;
                    }
                case Int.PICKUP:
                    {
                        GetComponent<Pickup>().Collect(PC);
                        break;
                    }
                case Int.BALL:
                    {/*POSSESSION BONUS WHEN BOUNCING UPWARDS WITH A JESTER BALL*/
                        // Reads the mode from the player's own ball, not from this object's
                        // JesterBall. In SCYTHE or BONNIE mode this ball is caught; in any other
                        // mode the player bounces off it in this ball's DIR.
                        switch (GameMaster.GM.PC.Ball.CHIME_MODE)
                        {
                            case JesterBall.MODE.SCYTHE:
                                {/*Scythe Catch*/
                                    GetComponent<JesterBall>().Catch();
                                    break;
                                }
                            case JesterBall.MODE.BONNIE:
                                {/*Bonnie CATCH*/
                                    GetComponent<JesterBall>().Catch();
                                    break;
                                }
                            default:
                                {/*MISS*/
                                    PC.BallBounce(GetComponent<JesterBall>().DIR);
                                    break;
                                }
                        }
                        break;
                    }
                case Int.SPRING:
                    {
                        // Plays level sound 38, fires the spring animation and boosts the player
                        // straight up by 6.
                        GameMaster.GM.LEVEL.LEVEL_SFX(38);
                        ANIM.SetTrigger("FIRE");
                        PC.FORCE_BOOST(0, 6);
                        break;
                    }
                case Int.SPECIAL_ZEAL:
                    {
                        // Fires only when the player is more than 23 units above the object's
                        // origin, so touches from the side or below do nothing. The 30-step
                        // cooldown blocks a repeat on the next frame.
                        if (GameMaster.GM.PC.transform.position.y > transform.position.y + 23)
                        {
                            ANIM.SetTrigger("FIRE");
                            PC.FORCE_BOOST(0, 8);
                            CD();
                        }
                        break;
                    }
                case Int.BOOSTER:
                    {
                        // Boost direction comes from the way the player faces, not from the
                        // booster. A player facing left is pushed -6 on x, and any other facing
                        // gives +6.
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            PC.FORCE_BOOST(-6, 0);
                        }
                        else
                        {
                            PC.FORCE_BOOST(6, 0);
                        }
                        break;
                    }
                case Int.BUMPER:
                    {
                        // The bumper carries its own JesterBall component, and that component's
                        // DIR sets the direction the player is bounced.
                        PC.BallBounce(GetComponent<JesterBall>().DIR);
                        break;
                    }
                case Int.STATICBALL:
                    {
                        // Integer Random.Range excludes 11, so one of the two sound indices 9 or
                        // 10 is picked per bounce.
                        SFX.clip = GameMaster.GM.PullSFX(Random.Range(9, 11));
                        SFX.Play();
                        PC.Bounce(MotherBrain.DIRECTION.UP, 4);
                        ANIM.SetTrigger("BOUNCE");
                        break;
                    }
                case Int.ROSE_BUD:
                    {
                        SFX.clip = GameMaster.GM.PullSFX(Random.Range(9, 11));
                        SFX.Play();
                        PC.Bounce(MotherBrain.DIRECTION.UP, 4);
                        ANIM.SetTrigger("BOUNCE");
                        // Same bounce as STATICBALL, but the bud then disappears. CD gives 180
                        // steps with the collider off, and the INGAME restore fires RENEW.
                        COLL.enabled = false;
                        CD();
                        break;
                    }
                case Int.CANNON:
                    {
                        // The collider is turned off before SHOOT so the cannon cannot grab the
                        // player again in flight. CD has no collider step for CANNON, so turning
                        // it back on rests with the cannon's own code.
                        COLL.enabled = false;
                        GetComponent<BoostCannon>().SHOOT(PC);
                        break;
                    }
                case Int.TIGHT_ROPE:
                    {
                        // Grabs only when the player's y is within 8 units of the rope. The x
                        // limits are the rope's centre plus or minus (scale.x*8 - 8); for example,
                        // x 100 and scale 4 give 76 to 124, rounded to whole units.
                        if(Mathf.Abs(transform.position.y - GameMaster.GM.PC.transform.position.y) <= 8)
                        {
                            COLL.enabled = false;
                            PC.Tight_Rope(this, Mathf.RoundToInt(transform.position.x - (transform.localScale.x * 8 - 8)), Mathf.RoundToInt(transform.position.x + (transform.localScale.x * 8 - 8)));
                        }
                        break;
                    }
                case Int.HANG:
                    {
                        // The player's status decides the outcome. A wall slide ignores the hook.
                        // Floating or wings only starts the hook's cooldown. Any other status can
                        // latch on.
                        switch (GameMaster.GM.PC.PSTATUS)
                        {
                            case PlayerCharacter.STATUS.WALL_SLIDE:
                                {
                                    break;
                                }
                            case PlayerCharacter.STATUS.FLOATING:
                                {
                                    CD();
                                    break;
                                }
                            case PlayerCharacter.STATUS.WINGS:
                                {
                                    CD();
                                    break;
                                }
                            default:
                                {
                                    // Hangs only within 8 units vertically. The collider is turned
                                    // off and STATE set to HOLDING before Hang and CONTACT, and a
                                    // later CD call is what moves the hook out of HOLDING.
                                    if (Mathf.Abs(transform.position.y - GameMaster.GM.PC.transform.position.y) <= 8)
                                    {
                                        COLL.enabled = false;
                                        STATE = STATUS.HOLDING;
                                        PC.Hang(this);
                                        GetComponent<HANG_HOOK>().CONTACT();
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                case Int.CHECKPOINT:
                    {
                        GetComponent<CheckPoint>().MODSTATE(true);
                        break;
                    }
                case Int.LEVELSLOT:
                    {
                        GetComponent<LevelSlot>().LaunchTooltip();
                        break;
                    }
                case Int.MAP_CROSSFADE:
                    {
                        GetComponent<MAP_CROSSFADE>().CHECK();
                        break;
                    }
                case Int.EXIT:
                    {
                        GameMaster.GM.PC.CutsceneLock(true);
                        GameMaster.GM.ReturnOverworld();
                        break;
                    }
                case Int.ROOM:
                    {
                        GetComponent<Room>().ActivateRoom();
                        break;
                    }
                case Int.BUBBLE:
                    {
                        // Touching the bubble pops it at once. The 15-step DEAD countdown in
                        // FixedUpdate then destroys it. BONNIE bounces with one of sounds 9 to 11,
                        // because integer Random.Range excludes 12, and every other character
                        // vaults.
                        CDTIME = 15;
                        STATE = STATUS.DEAD;
                        COLL.enabled = false;
                        if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
                        {
                            PC.PlaySFX(Random.Range(9, 12));
                            PC.Bounce(MotherBrain.DIRECTION.UP, 4);
                        }
                        else
                        {
                            GameMaster.GM.PC.Vault();
                        }
                        ANIM.SetTrigger("POP");
                        break;
                    }
                case Int.SWITCH:
                    {
                        // Ground switches react to player contact only during a scythe drop.
                        // RIOT_HIT and downward ball hits are the other ways to flip them.
                        if (GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.SCYTHE_DROP)
                        {
                            SWITCH_HIT(false);
                        }
                        break;
                    }
                case Int.LEVEL_TRANSITION:
                    {/*Transition to another level when touched*/
                        GetComponent<LEVEL_DOOR>().ENTER_DOOR();
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Undoes the break from RIOT_HIT or BallHit: LIVE turns back on and the collider returns, so
    /// the barrier can hurt again.
    /// </summary>
    public void REVIVE_BARRIER()
    {
        ANIM.SetBool("LIVE", true);
        COLL.enabled = true;
    }
    /// <summary>
    /// Scythe hits. Pickups are collected only when their ChimeCheck passes, and the rest act
    /// without checking the character.
    /// </summary>
    public void RIOT_HIT()
    {/*THE SCYTHE CAN ONLY INTERACT THE FOLLOWING WAYS*/
        switch (Type)
        {
            case Int.PICKUP:
                {
                    if (GetComponent<Pickup>().ChimeCheck())
                    {
                        GetComponent<Pickup>().Collect(GameMaster.GM.PC);
                    }
                    break;
                }
            case Int.TARGET:
                {
                    GetComponent<Collider2D>().enabled = false;
                    GetComponent<TARGET>().BREAK();
                    break;
                }
            case Int.SWITCH:
                {
                    SWITCH_HIT(false);
                    break;
                }
            case Int.FINISH:
                {
                    if (GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                    {
                        // A finishing shot counts as a long shot when the player's ball has
                        // travelled more than 160 units. For example, 161 sets LONGSHOT and 160
                        // does not.
                        if (GameMaster.GM.PC.Ball.TRAVEL_DIST > 160)
                        {
                            GameMaster.GM.LEVEL.LONGSHOT = true;
                        }
                        COLL.enabled = false;
                        transform.GetChild(0).GetComponent<Animator>().SetTrigger("SLASH");
                        ANIM.SetTrigger("BREAK");
                        // Skipped entirely while the player is DEAD. Otherwise the collider goes
                        // off before LevelComplete, so the finish cannot fire twice.
                        GameMaster.GM.LevelComplete(false);
                    }
                    break;
                }
            case Int.AIR_SWITCH:
                {
                    SWITCH_HIT(true);
                    break;
                }
            case Int.WINSTON:
                {
                    GetComponent<Collider2D>().enabled = false;
                    ANIM.SetTrigger("POP");
                    GameMaster.GM.LEVEL.RECOVER_COINS();
                    break;
                }
            case Int.SKULL_BARRIER:
                {
                    // Breaks the barrier until REVIVE_BARRIER is called. It is not a cooldown, so
                    // FixedUpdate never restores it.
                    ANIM.SetBool("LIVE", false);
                    COLL.enabled = false;
                    break;
                }
            case Int.CHEAT_BELL:
                {
                    // The collider is disabled before CHECK_CODE so the same swing cannot ring the
                    // bell twice. The CD default then re-enables it 30 steps later.
                    COLL.enabled = false;
                    GetComponent<CHEAT_BELL>().CHECK_CODE();
                    CD();
                    break;
                }
        }
    }
    /// <summary>
    /// Reactions to a JesterBall touching this object. Ball is the ball that hit, which is not
    /// always the player's own ball.
    /// </summary>
    public void BallHit(JesterBall Ball)
    {/*THE JESTER BALL CAN ONLY INTERACT THE FOLLOWING WAYS*/
        switch (Type)
        {
            case Int.WARP:
                {
                    GetComponent<WarpHole>().WarpBall(Ball);
                    break;
                }
            case Int.CANNON:
                {
                    GetComponent<BoostCannon>().ShootBall(Ball);
                    break;
                }
            case Int.PICKUP:
                {
                    // Collection is credited to the ball's Owner, not to the player held on
                    // GameMaster.
                    if (GetComponent<Pickup>().ChimeCheck())
                    {
                        GetComponent<Pickup>().Collect(Ball.Owner);
                    }
                    break;
                }
            case Int.ANGLE:
                {
                    // The ball is snapped to the angle's centre before Bounce so it leaves from
                    // the same point every time. The cooldown here is set inline, with the
                    // collider off, for 30 steps.
                    Ball.transform.position = transform.position;
                    GetComponent<Angle>().Bounce(Ball);
                    COLL.enabled = false;
                    CDTIME = 30;
                    STATE = STATUS.COOLDOWN;
                    break;
                }
            case Int.FINISH:
                {
                    if (GameMaster.GM.PC.PSTATUS != PlayerCharacter.STATUS.DEAD)
                    {
                        // BONNIE finishes with the slash animation, as in RIOT_HIT. Other
                        // characters have the pot swallow the ball. Either way LONGSHOT uses the
                        // 160-unit test on the ball that hit.
                        if (GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
                        {
                            if (Ball.TRAVEL_DIST > 160)
                            {
                                GameMaster.GM.LEVEL.LONGSHOT = true;
                            }
                            COLL.enabled = false;
                            transform.GetChild(0).GetComponent<Animator>().SetTrigger("SLASH");
                            ANIM.SetTrigger("BREAK");
                            GameMaster.GM.LevelComplete(false);
                        }
                        else
                        {
                            if (Ball.TRAVEL_DIST > 160)
                            {
                                GameMaster.GM.LEVEL.LONGSHOT = true;
                            }
                            // Swallow path: the ball is moved onto the pot, CD starts the 30-step
                            // FINISH cooldown, and child 0 is hidden. REVIVE_POT reverses the
                            // collider, child 0 and the animation.
                            Ball.transform.position = transform.position;
                            Ball.POT_SWALLOW(this);
                            CD();
                            COLL.enabled = false;
                            transform.GetChild(0).gameObject.SetActive(false);
                            ANIM.SetTrigger("BREAK");
                            GameMaster.GM.LevelComplete(false);
                        }
                    }
                    break;
                }
            case Int.SWITCH:
                {
                    // A ball in BONNIE chime mode never flips a switch. Other balls flip it only
                    // while moving DOWN, DOWNLEFT or DOWNRIGHT; sideways or upward hits pass
                    // through.
                    if (Ball.CHIME_MODE != JesterBall.MODE.BONNIE)
                    {
                        switch (Ball.DIR)
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                {
                                    SWITCH_HIT(false);
                                    break;
                                }
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                {
                                    SWITCH_HIT(false);
                                    break;
                                }
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                {
                                    SWITCH_HIT(false);
                                    break;
                                }
                        }
                    }
                    break;
                }
            case Int.AIR_SWITCH:
                {
                    // The ball is reflected before the switch flips, so it bounces off even though
                    // the switch goes into cooldown.
                    Ball.Reflect();
                    SWITCH_HIT(true);
                    break;
                }
            case Int.DK_AXE:
                {
                    GetComponent<DK_AXE>().BALL_HIT();
                    break;
                }
            case Int.WARP_ZONE:
                {
                    GetComponent<WARP_ZONE>().BALL_TOUCH(Ball);
                    break;
                }
            case Int.TARGET:
                {
                    GetComponent<Collider2D>().enabled = false;
                    GetComponent<TARGET>().BREAK();
                    break;
                }
            case Int.CHIME_SWITCH:
                {
                    // Any chime mode except SCYTHE lets the switch keep the ball. Child 0 is shown
                    // while it holds the ball, and RETURN_BALL later hides it and flips the switch
                    // back.
                    if (GameMaster.GM.PC.Ball.CHIME_MODE != JesterBall.MODE.SCYTHE)
                    {/*STEAL BALL*/
                        GameMaster.GM.LEVEL.LEVEL_SFX(56);
                        ANIM.SetTrigger("HIT");
                        CD();
                        transform.GetChild(0).gameObject.SetActive(true);
                        GetComponent<Switch>().Flip();
                        Ball.STEAL(this);
                    }
                    break;
                }
            case Int.MANHOLE:
                {
                    // Only downward hits start the spin. The collider is turned off and CD runs
                    // the 180-step cooldown, after which the INGAME restore stops the spin.
                    switch (Ball.DIR)
                    {
                        case MotherBrain.DIRECTION.DOWN:
                            {
                                ANIM.SetBool("SPINNING", true);
                                COLL.enabled = false;
                                CD();
                                break;
                            }
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                            {
                                ANIM.SetBool("SPINNING", true);
                                COLL.enabled = false;
                                CD();
                                break;
                            }
                        case MotherBrain.DIRECTION.DOWNLEFT:
                            {
                                ANIM.SetBool("SPINNING", true);
                                COLL.enabled = false;
                                CD();
                                break;
                            }
                    }
                    break;
                }
            case Int.ROCK_HAND:
                {
                    // The rock hand only deflects the ball; no state or cooldown changes.
                    Ball.Reflect();
                    break;
                }
            case Int.SKULL_BARRIER:
                {
                    ANIM.SetBool("LIVE", false);
                    COLL.enabled = false;
                    Ball.Reflect();
                    break;
                }
            case Int.TOUCH_INT:
                {
                    GetComponent<Collider2D>().enabled = false;
                    CD();
                    GetComponent<TOUCH_INT>().TOUCH();
                    break;
                }
            case Int.WINSTON:
                {
                    GetComponent<Collider2D>().enabled = false;
                    ANIM.SetTrigger("POP");
                    GameMaster.GM.LEVEL.RECOVER_COINS();
                    break;
                }
            case Int.CHEAT_BELL:
                {
                    COLL.enabled = false;
                    GetComponent<CHEAT_BELL>().CHECK_CODE();
                    CD();
                    break;
                }
        }
    }
    /// <summary>
    /// Counterpart to the swallow path in BallHit for FINISH. It needs COLL and ANIM, which Awake
    /// caches for FINISH.
    /// </summary>
    public void REVIVE_POT()
    {
        COLL.enabled = true;
        transform.GetChild(0).gameObject.SetActive(true);
        ANIM.SetTrigger("REVIVE");
    }
    /// <summary>
    /// Shared by ground and air switches: play HIT, start the cooldown, then flip the Switch
    /// component. The extra collider disable is skipped when AIR is true.
    /// </summary>
    private void SWITCH_HIT(bool AIR)
    {
        ANIM.SetTrigger("HIT");
        CD();
        GetComponent<Switch>().Flip();
        if (!AIR)
        {
            COLL.enabled = false;
        }
    }
    /// <summary>
    /// Ignored for every type but LADDER. The cooldown starts before LADDER.RESET.
    /// </summary>
    public void LADDER_RESET()
    {
        if(Type == Int.LADDER)
        {
            CD();
            GetComponent<LADDER>().RESET();
        }
    }
    /// <summary>
    /// Interact-button handler used by RIOT. Unlike Interact, its cases need no grounded check.
    /// </summary>
    public void RIOT_Interact(PlayerCharacter PC)
    { /*INTERACT BUTTON OBJECTS*/
        Chatter.Clear();
        switch (Type)
        {
            case Int.DOOR:
                {
                    // During a cutscene the door opens without a cooldown, so the scene can use it
                    // again right away. Outside cutscenes the collider goes off for 30 steps.
                    if(GameMaster.GM.GAMESTATE == GameMaster.STATE.CUTSCENE)
                    {
                        transform.parent.GetComponent<BUILDING>().DOOR();
                    }
                    else
                    {
                        transform.parent.GetComponent<BUILDING>().DOOR();
                        COLL.enabled = false;
                        CDTIME = 30;
                        STATE = STATUS.COOLDOWN;
                    }
                    break;
                }
            case Int.OATHSWORD:
                {
                    GetComponent<OATHSWORD>().TOUCH();
                    break;
                }
            case Int.LEVEL_DOOR:
                {
                    GetComponent<LEVEL_DOOR>().ENTER_DOOR();
                    break;
                }
            case Int.BOOK:
                {
                    GetComponent<LOST_BOOK>().COLLECT();
                    COLL.enabled = false;
                    break;
                }
            case Int.QUEST_DOOR:
                {
                    GetComponent<Collider2D>().enabled = false;
                    GetComponent<QUEST_DOOR>().TOUCH();
                    CD();
                    break;
                }
            case Int.CARD_GAME: /*Interact holds the card players' RIOT branch, which only RIOT reaches*/
                {
                    Interact(PC);
                    break;
                }
        }
    }
    /// <summary>
    /// Interact-button handler for the other characters and for CARD_GAME routed from
    /// RIOT_Interact. Most cases act only while the player is grounded, so pressing in mid-air does
    /// nothing.
    /// </summary>
    public void Interact(PlayerCharacter PC)
    { /*INTERACT BUTTON OBJECTS*/
        Chatter.Clear();
        switch (Type)
        {
            case Int.TRASH_CAN:
                {
                    // BONNIE only chats. Another character with an empty pocket is told there is
                    // nothing to throw away. With something in the pocket, a question is asked,
                    // and Reply's TRASH_CAN case acts on the answer.
                    if (PC.Grounded)
                    {
                        if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
                        {
                            Chatter.Clear();
                            Chatter.Add(UI.CreateSpeech(2, 0, "OH HEY, CLYDE.", "BONNIE", 6));
                            Chatter.Add(UI.CreateSpeech(2, 9, "HEH.", "BONNIE", 6));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                        else
                        {
                            if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.NULL)
                            {
                                Chatter.Clear();
                                Chatter.Add(UI.CreateSpeech(1, 0, "I DON'T HAVE ANYTHING TO*THROW AWAY.", "BELLE", 8));
                                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            }
                            else
                            {
                                // Pattern shared by questions here: record this object as
                                // GameMaster's HeldInt, queue the question text, then ASK. Reply
                                // then carries out the answer for the matching Type.
                                GameMaster.GM.HeldInt = this;
                                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                GameMaster.GM.UI.HELD_QUESTION = "EMPTY YOUR POCKET?";
                                GameMaster.GM.UI.ASK(UI.QuestionType.INTERACT);
                            }
                        }
                    }
                    break;
                }
            case Int.GUITAR:
                {
                    // In passive rooms the guitar is played through the interact button. Music
                    // pauses, the object's collider and sprite turn off and child 0 shows. CD
                    // later reverses each of these steps.
                    if (GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE && PC.Grounded)
                    {
                        GameMaster.GM.BGM.Pause();
                        GameMaster.GM.HeldInt = this;
                        PC.ROCK_TIME(true);
                        GetComponent<Collider2D>().enabled = false;
                        GetComponent<SpriteRenderer>().enabled = false;
                        transform.GetChild(0).gameObject.SetActive(true);
                    }
                    break;
                }
            case Int.SKIN:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<Collider2D>().enabled = false;
                        GetComponent<SKIN_HOST>().TOUCH();
                        // Cooldown set inline rather than through CD. The collider is disabled
                        // through GetComponent, and the generic restore re-enables COLL, which
                        // Awake caches for SKIN.
                        CDTIME = 30;
                        STATE = STATUS.COOLDOWN;
                    }
                    break;
                }
            case Int.SKIP_CANNON:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<Collider2D>().enabled = false;
                        GetComponent<SKIP_CANNON>().TOUCH();
                        CDTIME = 30;
                        STATE = STATUS.COOLDOWN;
                    }
                    break;
                }
            case Int.QUEST_DOOR:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<Collider2D>().enabled = false;
                        GetComponent<QUEST_DOOR>().TOUCH();
                        CD();
                    }
                    break;
                }
            case Int.BANNER:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<Collider2D>().enabled = false;
                        GetComponent<BANNER>().CHECK();
                        CD();
                    }
                    break;
                }
            case Int.SECRET_EXIT:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<Collider2D>().enabled = false;
                        GetComponent<SECRET_EXIT>().TOUCH();
                    }
                    break;
                }
            case Int.CURSE_ALTAR:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<Collider2D>().enabled = false;
                        GetComponent<CURSE_ALTAR>().CHECK();
                        CD();
                    }
                    break;
                }
            case Int.ITEM:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<ShopItem>().AskToBuy();
                        CD();
                    }
                    break;
                }
            case Int.ASTRAL_GATE:
                {
                    // In the overworld the gate opens whether or not the player is grounded. In
                    // other states it needs the player on the ground.
                    if (GameMaster.GM.GAMESTATE == GameMaster.STATE.OVERWORLD)
                    {
                        GetComponent<ASTRAL_GATE>().TOUCH();
                    }
                    else if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<ASTRAL_GATE>().TOUCH();
                    }
                    break;
                }
            case Int.MEDAL_BOX:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<MEDAL_BOX>().OPEN_BOX();
                    }
                    break;
                }
            case Int.MAILBOX:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<MAILBOX>().CHECK_MAIL();
                    }
                    break;
                }
            case Int.ARTIFACT:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<ARTIFACT>().EQUIP();
                        CD();
                    }
                    break;
                }
            case Int.LOOTBOX:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GameMaster.GM.HeldInt = this;
                        GetComponent<LOOT_GAME>().INT();
                    }
                    break;
                }
            case Int.OATHSWORD:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<OATHSWORD>().TOUCH();
                    }
                    break;
                }
            case Int.CHEST:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GetComponent<CHEST>().OPEN();
                    }
                    break;
                }
            case Int.ELEVATOR:
                {
                    if(PC.Grounded)
                    {
                        GetComponent<ELEVATOR>().BEGIN();
                    }
                    break;
                }
            case Int.LEVEL_DOOR:
                {
                    if (PC.Grounded)
                    {
                        GetComponent<LEVEL_DOOR>().ENTER_DOOR();
                    }
                    break;
                }
            case Int.CARD_GAME:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        // Only RIOT and BONNIE get a response. RIOT requests a game, BONNIE chats,
                        // and any other character does nothing.
                        switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
                        {
                            case PlayerCharacter.CHARACTER.RIOT:
                                {
                                    GetComponent<CARD_PLAYER>().REQUEST();
                                    break;
                                }
                            case PlayerCharacter.CHARACTER.BONNIE:
                                {
                                    GetComponent<CARD_PLAYER>().BONNIE_CHAT();
                                    break;
                                }
                        }
                    }
                    break;
                }
            case Int.BED:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GameMaster.GM.HeldInt = this;
                        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                        GameMaster.GM.UI.HELD_QUESTION = "TAKE A NAP?";
                        GameMaster.GM.UI.ASK(UI.QuestionType.INTERACT);
                    }
                    break;
                }
            case Int.GRAND_BLADE:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        GameMaster.GM.HeldInt = this;
                        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                        GameMaster.GM.UI.HELD_QUESTION = "TOUCH THE BLADE?";
                        GameMaster.GM.UI.ASK(UI.QuestionType.INTERACT);
                    }
                    break;
                }
            case Int.LIBRARY_BOOK:
                {
                    if (PC.Grounded)
                    {
                        GameMaster.GM.HeldInt = this;
                        GetComponent<BOOK>().AskToRead();
                    }
                    break;
                }
            case Int.SOAP:
                {
                    if (PC.Grounded)
                    {
                        GameMaster.GM.HeldInt = this;
                        GetComponent<SOAP>().CHECK_SOAP();
                    }
                    break;
                }
            case Int.BOOK:
                {
                    if (PC.Grounded)
                    {
                        GetComponent<LOST_BOOK>().COLLECT();
                        COLL.enabled = false;
                    }
                    break;
                }
            case Int.LADDER:
                {
                    // Grabbing a ladder has no grounded check, so it can be caught mid-air.
                    GetComponent<LADDER>().PLAYER_GRAB();
                    break;
                }
            case Int.DOOR:
                {
                    // As in RIOT_Interact, during a cutscene the door opens without a grounded
                    // check or cooldown. Outside cutscenes it needs the player grounded and then
                    // cools down for 30 steps.
                    if (GameMaster.GM.GAMESTATE == GameMaster.STATE.CUTSCENE)
                    {
                        transform.parent.GetComponent<BUILDING>().DOOR();
                    }
                    else
                    {
                        if (GameMaster.GM.PC.Grounded)
                        {
                            transform.parent.GetComponent<BUILDING>().DOOR();
                            COLL.enabled = false;
                            CDTIME = 30;
                            STATE = STATUS.COOLDOWN;
                        }
                    }
                    break;
                }
            case Int.WORLD_DOOR:
                {
                    // On the DEMO deploy platform the world door does nothing.
                    if(GameMaster.GM.DEPLOY_PLATFORM != GameMaster.PLATFORM.DEMO)
                    {
                        transform.parent.GetComponent<BUILDING>().OVERWORLD_DOOR();
                        COLL.enabled = false;
                        CDTIME = 30;
                        STATE = STATUS.COOLDOWN;
                    }
                    break;
                }
            case Int.DOG:
                {
                    if (PC.Grounded)
                    {
                        // Petting locks the player's animation for 0.7 seconds, plays level sound
                        // 40 and starts the dog's 60-step cooldown. After the cooldown the dog
                        // returns to ACTIVE.
                        GameMaster.GM.LEVEL.LEVEL_SFX(40);
                        PC.ANIMATION_LOCK(0.7f);
                        PC.AnimTrigger("PET");
                        ANIM.SetTrigger("PET");
                        CD();
                    }
                    break;
                }
            case Int.SPECIAL_ZEAL:
                {
                    if (PC.Grounded)
                    {
                        PC.CutsceneLock(true);
                        GameMaster.GM.HeldInt = this;
                        GetComponent<NPC>().Talk();
                        COLL.enabled = false;
                        CDTIME = 30;
                        STATE = STATUS.COOLDOWN;
                    }
                    break;
                }
            case Int.NPC:
                {
                    if (PC.Grounded)
                    {
                        // The player is locked for the conversation and the NPC stored as HeldInt,
                        // so Reply's NPC case can pass answers on. The 30-step cooldown stops the
                        // talk from restarting on the next press.
                        PC.CutsceneLock(true);
                        GameMaster.GM.HeldInt = this;
                        GetComponent<NPC>().Talk();
                        COLL.enabled = false;
                        CDTIME = 30;
                        STATE = STATUS.COOLDOWN;
                    }
                    break;
                }
            case Int.INSPECT:
                {
                    if (PC.Grounded)
                    {
                        PC.CutsceneLock(true);
                        GetComponent<Inspect>().InspectObject();
                        COLL.enabled = false;
                        CDTIME = 30;
                        STATE = STATUS.COOLDOWN;
                    }
                    break;
                }
            case Int.LEVELSLOT:
                {
                    // Level slots launch with no grounded check.
                    GetComponent<LevelSlot>().LaunchLevel();
                    break;
                }
            case Int.BAKING_STALL:
                {
                    if (GameMaster.GM.PC.Grounded)
                    {
                        // The player's ball is caught before the stall is collected.
                        PC.Ball.Catch();
                        GetComponent<Pickup>().Collect(PC);
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// Only cannons respond to this command; every other Type ignores it.
    /// </summary>
    public void COMMAND()
    {
        switch (Type)
        {
            case Int.CANNON:
                {
                    GetComponent<BoostCannon>().FIRECOMMAND();
                    break;
                }
        }
    }
    /// <summary>
    /// Answer to a question raised by this object. ANSWER is true for yes. In most cases no calls
    /// QUESTION_CLOSE; MAILBOX and NPC pass both answers on.
    /// </summary>
    public void Reply(bool ANSWER)
    {
        switch (Type)
        {
            case Int.TRASH_CAN:
                {
                    // The cooldown starts whatever the answer. Yes empties the pocket by equipping
                    // NULL.
                    CD();
                    if (ANSWER)
                    {
                        GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                        ANIM.SetTrigger("CONTENT");
                    }
                    else
                    {
                        GameMaster.GM.UI.QUESTION_CLOSE();
                    }
                    break;
                }
            case Int.MAILBOX:
                {
                    if (ANSWER)
                    {
                        GetComponent<MAILBOX>().CLOSE_LETTER();
                    }
                    else
                    {
                        GetComponent<MAILBOX>().RESUME_READING();
                    }
                    break;
                }
            case Int.LOOTBOX:
                {
                    if (ANSWER)
                    {
                        GetComponent<LOOT_GAME>().Reply(ANSWER);
                    }
                    else
                    {
                        GameMaster.GM.UI.QUESTION_CLOSE();
                    }
                    break;
                }
            case Int.SOAP:
                {
                    if (ANSWER)
                    {
                        GetComponent<SOAP>().PICK_SOAP();
                    }
                    else
                    {
                        GameMaster.GM.UI.QUESTION_CLOSE();
                    }
                    break;
                }
            case Int.CURSE_ALTAR:
                {
                    CD();
                    if (ANSWER)
                    {
                        GetComponent<CURSE_ALTAR>().TOGGLE_ACTIVATION();
                    }
                    else
                    {
                        GameMaster.GM.UI.QUESTION_CLOSE();
                    }
                    break;
                }
            case Int.CARD_GAME:
                {
                    if (ANSWER)
                    {
                        GetComponent<CARD_PLAYER>().CHALLENGE();
                    }
                    else
                    {
                        GameMaster.GM.UI.QUESTION_CLOSE();
                    }
                    break;
                }
            case Int.BED:
                {
                    if (ANSWER)
                    {
                        GetComponent<BED>().SLEEPY_TIME();
                    }
                    else
                    {
                        GameMaster.GM.UI.QUESTION_CLOSE();
                    }
                    break;
                }
            case Int.GRAND_BLADE:
                {
                    if (ANSWER)
                    {
                        // Yes only starts the ignite sequence when OATH_CHECK finds every sword
                        // collected. Otherwise a one-line message is shown through the speech
                        // buffer.
                        if (OATH_CHECK())
                        {
                            GetComponent<SHAKE_OBJECT>().SHAKE(1, 120);
                            GameMaster.GM.OATHBIND_IGNITE(transform.parent);
                        }
                        else
                        {
                            Chatter.Add(UI.CreateSpeech(0, 0, "NOTHING SEEMS TO HAPPEN. . .*THE BLADE FEELS WARM.", "", 0));
                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        }
                    }
                    else
                    {
                        GameMaster.GM.UI.QUESTION_CLOSE();
                    }
                    break;
                }
            case Int.LIBRARY_BOOK:
                {
                    if (ANSWER)
                    {
                        GetComponent<BOOK>().Read();
                    }
                    else
                    {
                        GameMaster.GM.UI.QUESTION_CLOSE();
                    }
                    break;
                }
            case Int.NPC:
                {
                    GetComponent<NPC>().Reply(ANSWER);
                    break;
                }
        }
    }
    /// <summary>
    /// Scans SWORDS[0] to SWORDS[24] and returns false at the first zero entry; all 25 non-zero
    /// returns true. For example, if entry 3 is 0 it stops at HP 3. It overwrites HP, which
    /// GRAND_BLADE does not otherwise use.
    /// </summary>
    private bool OATH_CHECK()
    {
        HP = 0;
        while (HP < 25)
        {
            if(GameMaster.GM.Save.Data.SWORDS[HP] == 0)
            {
                return false;
            }
            HP++;
        }
        return true;
    }
    /// <summary>
    /// Reverses a CHIME_SWITCH steal: plays sound 56, hides child 0, resets the animation and flips
    /// the Switch back.
    /// </summary>
    public void RETURN_BALL()
    {
        GameMaster.GM.LEVEL.LEVEL_SFX(56);
        transform.GetChild(0).gameObject.SetActive(false);
        ANIM.SetTrigger("RESET");
        GetComponent<Switch>().Flip();
    }
}
