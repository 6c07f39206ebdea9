/*
 * Declares the player's state enums and holds movement and interaction helpers that work on shared
 * fields. DIE turns FACING, plus one or two ANGLE_CHECK results, into MOVEMENT_DIR for the four
 * diagonal facings. BOUND reads MOVEMENT_DIR and casts short rays against the MotherBrain.MB.WALL
 * mask from a point 23 units below the transform. It then pushes the transform back so that point
 * stays BOUNDS away from any wall it hit. The three interact checks overlap a box with the
 * PLAYERTRIGGERS mask, store the hits in Struck, and pass this object to the first tagged
 * Interactable they accept.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public partial class PlayerCharacter : MonoBehaviour
{
    // Enums. These are sets of variables that can be selected from a single list of values.
    // Here, we describe the statuses, items and characters the player might be.

    // Don't forget to make the equivalent changes in this script, since enums here just represent a number usually.

    public enum STATUS
    {
        /// <summary>
        /// Values are numbered by position from NULL = 0, so NORMAL is 4 and RIOT is 35. Unity
        /// saves enum fields in scenes and prefabs as these numbers, so inserting a value anywhere
        /// but the end shifts every later value in data that is already saved.
        /// </summary>
        NULL, LOCKED, REBOUNDING, HANG, NORMAL, CUTSCENE, VAULTING, OVERWORLD, DEAD, CLIMB, FLOATING, WINGS, TIGHTROPE, CANNON,
        CROUCH, KNOCKBACK, CROUCH_LOCKED, ROCKING, ROCK_ANIM, SLEEPING, LOAD_LOCK, SCYTHE_DASH, SCYTHE_DROP, BATHING, SLASH,
        ANIMATION_LOCK, THROW, CHARGING, TIME_LOCKED, KNOCKED_BACK,
        GLIDING, POWER_SLIDE, WALL_SLIDE, WALL_JUMP, CROUCH_THROW,
        RIOT
    }

    /// <summary>
    /// CHARACTER.RIOT is 4 while STATUS.RIOT is 35; the two belong to separate types and cannot be
    /// compared without a cast.
    /// </summary>
    public enum CHARACTER { BELLE, BONNIE, KAILANI, EMA, RIOT };
    /// <summary>
    /// The explicit = 13 fixes the cast value no matter where the member sits; this is the only
    /// named value of the type.
    /// </summary>
    public enum ABILITY_SFX { DESTONE = 13 }//SOUNDS index for PlaySFX: VIVIAN.cs plays 13 in its same DESTONE cutscene
    /// <summary>
    /// NORMAL is 0 and FEET_FIRST is 1, so a field of this type that is never assigned reads
    /// NORMAL.
    /// </summary>
    enum ANIMATION_MODS { NORMAL, FEET_FIRST }

    /// <summary>
    /// OUT is 0, so a WATER_STATE field that is never assigned reads OUT.
    /// </summary>
    public enum WATER_STATE { OUT, IN }

    /// <summary>
    /// NULL is 0 and STAR is 11; the comma after STAR adds no member. EMPOWERED is 9.
    /// </summary>
    public enum SPECIAL { NULL, IMMUNE, BARRIER, SHINING, GHOSTING, EMA, EMA_IMMUE, NO_GRAVITY, ROLLING, EMPOWERED, DISCHARGED, STAR, }

    /// <summary>
    /// The order IDLE, COUNTING, ACTIVE gives the values 0, 1 and 2, and an unassigned field reads
    /// IDLE.
    /// </summary>
    public enum COUNTER { IDLE, COUNTING, ACTIVE }
    /// <summary>
    /// INACTIVE is 0 and is therefore the default.
    /// </summary>
    enum REVEALER { INACTIVE, ACTIVE }

    /// <summary>
    /// STATIC is 0 and is therefore the default.
    /// </summary>
    enum MOVING_CHECK { STATIC, MOVING }

    public enum MovementState { NORMAL, RUNNING }

    /// <summary>
    /// NULL is 0 and SPARK_BANGLE is 28. WINGS and SCYTHE_DROP also name STATUS members, but with
    /// different numbers: 8 and 26 here, 11 and 22 in STATUS.
    /// </summary>
    public enum POCKET_ITEM {
        NULL, SKULLED, MAGIC_RING, COWARDS_CHICKEN, SHINOBI, SUPER_BALL, BELL_CRUSHER, FIREBALL, WINGS, FLOAT,
        SIGHT, INVULN, BANDAGE, ARCANE_KEY, MOURN_SUIT, HEARTH_BOOT, FORGE_ARMOR, OATH_WRAP, LORE_BOOK,
        GRAVE_MASK, GAZE_RING, BONNIE_SCYTHE, GOLDEN_BANDAGE, DRAINED_GRAVE_MASK, FREE_SAMPLE, STOPWATCH,
        SCYTHE_DROP, SCYTHE_THROW, SPARK_BANGLE
    }

    // Player Variables. Yep.
    public int HP = 3;

    /// <summary>
    /// Starts at SPECIAL.EMPOWERED (9), not NULL (0). Unity serializes this public field, so a
    /// value set in the Inspector replaces this initializer.
    /// </summary>
    public SPECIAL ARTIFACT_STATE = SPECIAL.EMPOWERED;



    // Some variables, booleans, integers & floats, get a little more complicated. They have modifiers before them that denote their accessibility in the Editor.
    // public - This variable is here so whenever you need to reference it from another script, you can. If you want a private variable to show up in the editor, type [SerializeField] before it.
    // private - This variable is accessible only within this script, and will not show up in the editor.
    // [SerializeField] - This variable, if public, shows up in the editor and is currently accessible. If private, shows up in the editor but won't be accessible from other scripts.


    #region HELPER-Pre Designated Variables

    // Raycasts will shoot (raycast) forward X distance to see if there's anything in the way; if not, they'll just keep going until they've covered the desired distance.
    // Raycast1: [Name for Accessibility] [Raycast Type].Raycast([position on map to start the raycast], *[Direction of Raycast], [how far before you want it to stop], [tags of object you want it to stop short of, separated by '|' symbol] )
    // Raycast2: [Name for Accessibility] = [Raycast Type].Raycast([x position to begin], [y position to begin], [direction], [how far before you want it to stop], ) 

    // The * symbol deontes where you're specifically supposed to use the value of the variable right there.

    private Vector2 ASize = new Vector2(16, 16);
    /// <summary>
    /// BOUND snaps the player only when a wall is nearer than these 2 units. Its rays reach twice
    /// as far (4 units), so slightly farther walls are hit but left alone.
    /// </summary>
    private Vector2 BOUNDS = new Vector2(2, 2);    // This value represents the distance at which the 'player's feet' Ray1 and Ray2 will try to move towards to stop rebounding. The smaller it is, the more accurate the collider's placement will be.

    // List variables are useful because they let you have multiple links in a chain of of something.
    // For instance, we want the Player Character to have their own personal list of Sounds they could use. Normally, they rely on SFX, but they can play different sounds directly from the player sprite, sometimes.
    // public/private List<[Type of Variable this list is made of]>[Name of List] = new List<[Type of Variable this list is made of]>;
    // Lists can be accessed from the editor or from the script, and by using brackets and a number inside them, can access a specific link in a chain. [0] typically represents the first object in a list.
    public List<AudioClip> SOUNDS = new List<AudioClip>();

    #endregion

    #region HELPER-Common Functions

    /// <summary>
    /// Sets MOVEMENT_DIR from FACING when FACING is one of the four diagonals. It first asks
    /// ANGLE_CHECK about the horizontal part of FACING and, in most branches, asks again about the
    /// vertical part, using the same Mod both times. Any other FACING, or a first answer that no
    /// case lists, leaves MOVEMENT_DIR as it was. The four branches mirror each other by swapping
    /// UP with DOWN and RIGHT with LEFT.
    /// </summary>
    void DIE(int Mod)
    {
        switch (FACING)
        {
            // Facing up-right, a first answer of UPRIGHT or RIGHT keeps the horizontal part and UP
            // or NULL drops it. DOWNRIGHT skips the second call and gives UP.
            case MotherBrain.DIRECTION.UPRIGHT:
                {
                    switch (ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod))
                    {
                        case MotherBrain.DIRECTION.UPRIGHT:
                            {
                                // The second call settles the vertical part: UP or UPRIGHT gives
                                // UPRIGHT, UPLEFT gives UP, and anything else falls back to RIGHT.
                                // For example, a first answer of UPRIGHT and a second of UPLEFT
                                // make MOVEMENT_DIR UP.
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                                {
                                    case MotherBrain.DIRECTION.UP: { MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break; }
                                    case MotherBrain.DIRECTION.UPRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break; }
                                    case MotherBrain.DIRECTION.UPLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break; }
                                }
                                break;
                            }
                        // Once the horizontal part is dropped, any of the three upward answers
                        // gives UP and every other answer gives NULL.
                        case MotherBrain.DIRECTION.UP:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                                {
                                    case MotherBrain.DIRECTION.UP: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                                }
                                break;
                            }
                        // A first answer of RIGHT is handled exactly like UPRIGHT above.
                        case MotherBrain.DIRECTION.RIGHT:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                                {
                                    case MotherBrain.DIRECTION.UP: { MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break; }
                                    case MotherBrain.DIRECTION.UPRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break; }
                                    case MotherBrain.DIRECTION.UPLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break; }
                                }
                                break;
                            }
                        // A NULL first answer is handled exactly like UP above.
                        case MotherBrain.DIRECTION.NULL:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                                {
                                    case MotherBrain.DIRECTION.UP: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                                }
                                break;
                            }
                        // This and the matching cases in the other three branches are the only
                        // answers that skip the second ANGLE_CHECK call.
                        case MotherBrain.DIRECTION.DOWNRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                    }
                    break;
                }
            // Mirror of UPRIGHT with LEFT in place of RIGHT: UPLEFT or LEFT keeps the horizontal
            // part, UP or NULL drops it, and DOWNLEFT gives UP at once.
            case MotherBrain.DIRECTION.UPLEFT:
                {
                    switch (ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod))
                    {
                        case MotherBrain.DIRECTION.UPLEFT:
                            {
                                // Here UPRIGHT from the second call gives UP and the fallback is
                                // LEFT. For example, first LEFT and then DOWN gives LEFT.
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                                {
                                    case MotherBrain.DIRECTION.UP: { MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break; }
                                    case MotherBrain.DIRECTION.UPRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.UP:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                                {
                                    case MotherBrain.DIRECTION.UP: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.LEFT:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                                {
                                    case MotherBrain.DIRECTION.UP: { MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break; }
                                    case MotherBrain.DIRECTION.UPRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.NULL:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                                {
                                    case MotherBrain.DIRECTION.UP: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    case MotherBrain.DIRECTION.UPRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.DOWNLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                    }
                    break;
                }
            // Facing down-left uses DOWN for the second call. UPLEFT from the first call gives
            // DOWN without a second call.
            case MotherBrain.DIRECTION.DOWNLEFT:
                {
                    switch (ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod))
                    {
                        case MotherBrain.DIRECTION.DOWNLEFT:
                            {
                                // DOWN or DOWNLEFT gives DOWNLEFT, DOWNRIGHT gives DOWN, and
                                // anything else gives LEFT.
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                                {
                                    case MotherBrain.DIRECTION.DOWN: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break; }
                                    case MotherBrain.DIRECTION.DOWNLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break; }
                                    case MotherBrain.DIRECTION.DOWNRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break; }
                                }
                                break;
                            }
                        // Any downward answer gives DOWN; every other answer gives NULL.
                        case MotherBrain.DIRECTION.DOWN:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                                {
                                    case MotherBrain.DIRECTION.DOWN: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.LEFT:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                                {
                                    case MotherBrain.DIRECTION.DOWN: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break; }
                                    case MotherBrain.DIRECTION.DOWNLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break; }
                                    case MotherBrain.DIRECTION.DOWNRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.NULL:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                                {
                                    case MotherBrain.DIRECTION.DOWN: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.UPLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                    }
                    break;
                }
            // Facing down-right mirrors DOWNLEFT with RIGHT in place of LEFT, and UPRIGHT from the
            // first call gives DOWN at once. For example, first RIGHT and then DOWNLEFT gives
            // DOWN.
            case MotherBrain.DIRECTION.DOWNRIGHT:
                {
                    switch (ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod))
                    {
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                                {
                                    case MotherBrain.DIRECTION.DOWN: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break; }
                                    case MotherBrain.DIRECTION.DOWNLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.DOWN:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                                {
                                    case MotherBrain.DIRECTION.DOWN: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.RIGHT:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                                {
                                    case MotherBrain.DIRECTION.DOWN: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break; }
                                    case MotherBrain.DIRECTION.DOWNLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break; }
                                }
                                break;
                            }
                        case MotherBrain.DIRECTION.NULL:
                            {
                                switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                                {
                                    case MotherBrain.DIRECTION.DOWN: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNLEFT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    case MotherBrain.DIRECTION.DOWNRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                                    default: { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                                }
                                break;
                            }
                        // A first answer such as LEFT or UP matches no case here, so MOVEMENT_DIR
                        // keeps its earlier value.
                        case MotherBrain.DIRECTION.UPRIGHT: { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                    }
                    break;
                }
        }


    }

    /// <summary>
    /// Keeps a point 23 units below the transform from sitting closer than BOUNDS to a wall in the
    /// direction MOVEMENT_DIR points. Each axis in MOVEMENT_DIR gets one ray of length 2 * BOUNDS
    /// against the MotherBrain.MB.WALL mask, stored in Ray1 for vertical and Ray2 for horizontal. A
    /// hit nearer than BOUNDS moves the transform so the point ends exactly BOUNDS from the hit.
    /// NULL, or any unlisted MOVEMENT_DIR, changes nothing.
    /// </summary>
    void BOUND()
    {

        // Pretend the current DIRECTION is the direction the player is travelling, instead of just the direction they're facing.
        // if the player's direction is UP & RIGHT, their bounding boxes will have to check both UP and RIGHT.
        switch (MOVEMENT_DIR)
        {
            case MotherBrain.DIRECTION.UPRIGHT:
                {
                    // Both rays are cast before either correction, so the vertical ray starts from
                    // the uncorrected x. The vertical correction then keeps whatever x the
                    // horizontal one set.
                    Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.up, (BOUNDS.y * 2), (int)MotherBrain.MB.WALL);
                    Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.right, (BOUNDS.x * 2), (int)MotherBrain.MB.WALL);
                    if (Ray2.collider != null)
                    {
                        // Hits between BOUNDS and 2 * BOUNDS away are found but ignored; only
                        // nearer ones move the player.
                        if (Ray2.distance < BOUNDS.x)
                        {
                            // Stops short of a wall to the right: with BOUNDS.x at 2 and a hit at
                            // x = 50, x becomes 48.
                            transform.position = new Vector3(Ray2.point.x - BOUNDS.x, transform.position.y, 0);
                        }
                    }
                    if (Ray1.collider != null)
                    {
                        if (Ray1.distance < BOUNDS.y)
                        {
                            // The + 23 cancels the origin offset. With y = 100 the ray starts at
                            // 77; a wall at 78 is 1 unit away, so y becomes 78 - 2 + 23 = 99 and
                            // the origin sits 2 below the wall.
                            transform.position = new Vector3(transform.position.x, Ray1.point.y - BOUNDS.y + 23, 0);
                        }
                    }
                    break;
                }
            case MotherBrain.DIRECTION.UP:
                {
                    Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.up, (BOUNDS.y * 2), (int)MotherBrain.MB.WALL);
                    if (Ray1.collider != null)
                    {
                        if (Ray1.distance < BOUNDS.y)
                        {
                            transform.position = new Vector3(transform.position.x, Ray1.point.y - BOUNDS.y + 23, 0);
                        }
                    }
                    break;
                }
            case MotherBrain.DIRECTION.UPLEFT:
                {
                    Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.up, (BOUNDS.y * 2), (int)MotherBrain.MB.WALL);
                    // -Vector2.right points left.
                    Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.right, (BOUNDS.x * 2), (int)MotherBrain.MB.WALL);
                    if (Ray2.collider != null)
                    {
                        if (Ray2.distance < BOUNDS.x)
                        {
                            // The point is placed BOUNDS to the right of a left-hand hit, so a hit
                            // at x = 30 gives x = 32.
                            transform.position = new Vector3(Ray2.point.x + BOUNDS.x, transform.position.y, 0);
                        }
                    }
                    if (Ray1.collider != null)
                    {
                        if (Ray1.distance < BOUNDS.y)
                        {
                            transform.position = new Vector3(transform.position.x, Ray1.point.y - BOUNDS.y + 23, 0);
                        }
                    }
                    break;
                }
            case MotherBrain.DIRECTION.LEFT:
                {
                    // Only Ray2 is cast here, so Ray1 keeps whatever an earlier cast last stored
                    // in it.
                    Ray2 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 23), -Vector2.right, (BOUNDS.x * 2), (int)MotherBrain.MB.WALL);
                    if (Ray2.collider != null)
                    {
                        if (Ray2.distance < BOUNDS.x)
                        {
                            transform.position = new Vector3(Ray2.point.x + BOUNDS.x, transform.position.y, 0);
                        }
                    }
                    break;
                }
            case MotherBrain.DIRECTION.DOWNLEFT:
                {
                    // -Vector2.up points down; a downward hit sets y so the origin sits BOUNDS
                    // above the floor.
                    Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.up, (BOUNDS.y * 2), (int)MotherBrain.MB.WALL);
                    Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.right, (BOUNDS.x * 2), (int)MotherBrain.MB.WALL);
                    if (Ray2.collider != null)
                    {
                        if (Ray2.distance < BOUNDS.x)
                        {
                            transform.position = new Vector3(Ray2.point.x + BOUNDS.x, transform.position.y, 0);
                        }
                    }
                    if (Ray1.collider != null)
                    {
                        if (Ray1.distance < BOUNDS.y)
                        {
                            // For example, a hit at y = 10 gives y = 10 + 2 + 23 = 35, which puts
                            // the origin at 12.
                            transform.position = new Vector3(transform.position.x, Ray1.point.y + BOUNDS.y + 23, 0);
                        }
                    }
                    break;
                }
            case MotherBrain.DIRECTION.DOWNRIGHT:
                {
                    Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.up, (BOUNDS.y * 2), (int)MotherBrain.MB.WALL);
                    Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.right, (BOUNDS.x * 2), (int)MotherBrain.MB.WALL);
                    if (Ray2.collider != null)
                    {
                        if (Ray2.distance < BOUNDS.x)
                        {
                            transform.position = new Vector3(Ray2.point.x - BOUNDS.x, transform.position.y, 0);
                        }
                    }
                    if (Ray1.collider != null)
                    {
                        if (Ray1.distance < BOUNDS.y)
                        {
                            transform.position = new Vector3(transform.position.x, Ray1.point.y + BOUNDS.y + 23, 0);
                        }
                    }
                    break;
                }
            case MotherBrain.DIRECTION.RIGHT:
                {
                    Ray2 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 23), Vector2.right, (BOUNDS.x * 2), (int)MotherBrain.MB.WALL);
                    if (Ray2.collider != null)
                    {
                        if (Ray2.distance < BOUNDS.x)
                        {
                            transform.position = new Vector3(Ray2.point.x - BOUNDS.x, transform.position.y, 0);
                        }
                    }
                    break;
                }



            // Straight down casts only Ray1, so Ray2 keeps its previous value.
            case MotherBrain.DIRECTION.DOWN:
                {
                    Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.up, (BOUNDS.y * 2), (int)MotherBrain.MB.WALL);
                    if (Ray1.collider != null)
                    {
                        if (Ray1.distance < BOUNDS.y)
                        {
                            transform.position = new Vector3(transform.position.x, Ray1.point.y + BOUNDS.y + 23, 0);
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Finds the first trigger tagged MOVE_INT that overlaps a 12 x 24 box centred 8 units below
    /// the transform. It sets LOOK_TIMER to 60, calls that object's Interactable.Interact with this
    /// player, and stops. The switch has only a default branch, so every PSTATUS gets the same
    /// check.
    /// </summary>
    void MOVE_InteractChecks()
    {
        switch (PSTATUS)
        {

            default:
                {
                    // A BoxCastAll with zero direction and zero distance returns each collider on
                    // the PLAYERTRIGGERS mask that overlaps the box where it starts, so it works
                    // as an overlap test. The result replaces the shared Struck array.
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, (int)MotherBrain.MB.PLAYERTRIGGERS);
                    // An empty result skips the loop and leaves LOOK_TIMER untouched.
                    if (Struck.Length != 0)
                    {
                        foreach (RaycastHit2D TRIGGERED in Struck)
                        {
                            if (TRIGGERED.collider.tag == "MOVE_INT")
                            {
                                LOOK_TIMER = 60;
                                // Any collider on this mask tagged MOVE_INT must carry an
                                // Interactable on the same GameObject, because the GetComponent
                                // result is used without a check.
                                TRIGGERED.collider.gameObject.GetComponent<Interactable>().Interact(this);
                                // Returning on the first match means at most one object is
                                // triggered per call, even when several overlap.
                                return;
                            }
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Works like MOVE_InteractChecks but uses a larger 28 x 36 box, accepts both INT and MOVE_INT,
    /// and calls RIOT_Interact instead of Interact. Again only the default branch exists, so
    /// PSTATUS does not change the outcome.
    /// </summary>
    void RIOT_InteractChecks()
    {
        switch (PSTATUS)
        {
            default:
                {
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(28, 36), 0, Vector2.zero, 0, (int)MotherBrain.MB.PLAYERTRIGGERS);
                    if (Struck.Length != 0)
                    {
                        foreach (RaycastHit2D TRIGGERED in Struck)
                        {
                            // Both tags are tested on each hit before the loop moves on, so the
                            // first hit in Struck with either tag wins, not the first INT.
                            if (TRIGGERED.collider.tag == "INT") { LOOK_TIMER = 60; TRIGGERED.collider.gameObject.GetComponent<Interactable>().RIOT_Interact(this); return; }
                            if (TRIGGERED.collider.tag == "MOVE_INT") { LOOK_TIMER = 60; TRIGGERED.collider.gameObject.GetComponent<Interactable>().RIOT_Interact(this); return; }

                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Picks the query by PSTATUS. In OVERWORLD it uses a 16 x 16 box 20 units below the transform,
    /// accepts only INT and leaves LOOK_TIMER alone. In any other status it uses the same 12 x 24
    /// box as MOVE_InteractChecks, accepts INT or MOVE_INT and sets LOOK_TIMER to 60. Either way
    /// only the first matching hit gets Interact(this).
    /// </summary>
    void InteractChecks()
    {
        if (PSTATUS == PlayerCharacter.STATUS.OVERWORLD)
        {
            Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 20), new Vector2(16, 16), 0, Vector2.zero, 0, (int)MotherBrain.MB.PLAYERTRIGGERS);
            if (Struck.Length != 0)
            {
                foreach (RaycastHit2D TRIGGERED in Struck)
                {
                    if (TRIGGERED.collider.tag == "INT")
                    {
                        // The same precondition holds here: every INT-tagged collider on this mask
                        // needs an Interactable, or this call throws.
                        TRIGGERED.collider.gameObject.GetComponent<Interactable>().Interact(this);
                        return;
                    }
                }
            }
        }
        else
        {
            // Each interact check overwrites Struck, so after any of them it holds only that
            // call's hits.
            Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, (int)MotherBrain.MB.PLAYERTRIGGERS);
            if (Struck.Length != 0)
            {
                foreach (RaycastHit2D TRIGGERED in Struck)
                {
                    // INT is tested before MOVE_INT on each hit, but the order of Struck still
                    // decides which collider is used.
                    if (TRIGGERED.collider.tag == "INT") { LOOK_TIMER = 60; TRIGGERED.collider.gameObject.GetComponent<Interactable>().Interact(this); return; }
                    if (TRIGGERED.collider.tag == "MOVE_INT") { LOOK_TIMER = 60; TRIGGERED.collider.gameObject.GetComponent<Interactable>().Interact(this); return; }

                }
            }
        }

    }

    #endregion
}
