/*
 * Picks the player's movement direction around walls by casting three parallel Physics2D rays
 * against the MB.WALL layer and reading which of them hit and how far away. RIOT_ANGLE_CHECK
 * probes one cardinal direction and returns either that direction, a sideways or diagonal detour
 * around a corner, or NULL to stop. RIOT_CHECK calls it once for a cardinal request, or twice
 * (horizontal, then vertical) for a diagonal one, and writes the combined answer to MOVEMENT_DIR.
 * Every probe overwrites the shared fields Ray1, Ray2 and RayM, and a probe may set ForcedXSpeed
 * to 1 when the player is running. Mod lengthens every ray and widens the reach thresholds.
 */
using UnityEngine;
using static MotherBrain;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Probes direction D and returns the direction to actually take. Vertical probes start at y -
    /// 8, at x - 8, x + 8 and x, with length Mod + 24. Horizontal probes start at x, at rows y, y -
    /// 16 and y - 8, with length Mod + 16. A miss leaves a hit with a null collider, distance 0 and
    /// point zero, so distance comparisons against a missed RayM cannot succeed. D values that are
    /// not cardinal return NULL without casting.
    /// </summary>
    DIRECTION RIOT_ANGLE_CHECK(DIRECTION D, int Mod)
    {
        switch (D)
        {
            case DIRECTION.UP:
                // In the vertical probes Ray1 is the left edge, Ray2 the right edge and RayM the
                // centre column; a nearer left hit steers right and a nearer right hit steers
                // left.
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x - 8, transform.position.y - 8), Vector2.up, Mod + 24, (int) MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x + 8, transform.position.y - 8), Vector2.up, Mod + 24, (int)MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 8), Vector2.up, Mod + 24, (int)MB.WALL);
                // If neither edge ray hits, control falls to the final return UP whatever RayM
                // found, so a centre-only obstacle does not stop upward movement.
                if (Ray1.collider != null || Ray2.collider != null)
                {
                    if (Ray1.collider != null && Ray2.collider != null) // Blocked ahead, diagonally, and to the sides. If the sides are empty, a wider diagonal check takes place.
                    {
                        // Both edges are blocked. If the centre ray misses, there is a gap between
                        // the edges, and the code still goes UP through the return after this
                        // block.
                        if (RayM.collider != null)
                        {
                            // A centre wall within 16 units counts as close. Here the result is UP
                            // only if the distance also reaches the lower bound below (16 + Mod
                            // walking, 16 + Mod/2 running); otherwise it is NULL.
                            if(RayM.distance <= 16)
                            {
                                // Running lowers the required distance from 16 + Mod to 16 +
                                // Mod/2, using integer division (Mod 5 gives 2). On success it
                                // sets ForcedXSpeed to 1 as a side effect before returning.
                                if(MSTATUS == MovementState.RUNNING)
                                {
                                    if (RayM.distance >= 16 + Mod / 2)
                                    {
                                        ForcedXSpeed = 1;
                                        return DIRECTION.UP;
                                    }
                                }
                                else
                                {
                                    if (RayM.distance >= 16 + Mod)
                                    {
                                        return DIRECTION.UP;
                                    }
                                }
                                // A close centre wall that fails the distance bound stops the
                                // player.
                                return DIRECTION.NULL;
                            }
                            else
                            {
                                // The centre wall is farther than 16 here. Equal hit heights on
                                // both edges, with the left edge within 16, mean a flat face right
                                // at the corners, so the player stops instead of steering.
                                if(Ray1.point.y == Ray2.point.y && Ray1.distance <= 16)// Corners standing next to something
                                {
                                    return DIRECTION.NULL;
                                }
                                // An edge that hits nearer than the centre means the obstruction
                                // leans toward that side, so the move is steered to the opposite
                                // diagonal. With Mod 8, Ray1 12 and RayM 20 pass (12 < 20, 12 <=
                                // 24, 12 > 0) and return UPRIGHT. The > 0 test rejects a zero
                                // distance.
                                if(Ray1.distance < RayM.distance && Ray1.distance <= Mod + 16 && Ray1.distance > 0) // Possible dip to the left
                                {
                                    return DIRECTION.UPRIGHT;
                                }
                                else if(Ray2.distance < RayM.distance && Ray2.distance <= Mod + 16 && Ray2.distance > 0) // Possible dip to the right
                                {
                                    return DIRECTION.UPLEFT;
                                }
                                // Edges that are no nearer than the centre, or beyond Mod + 16,
                                // leave the move straight UP.
                                return DIRECTION.UP;
                            }
                        }
                        return DIRECTION.UP; // Diagonal is perfectly stuck with ahead, go up.
                    }
                    else if (Ray1.collider != null)
                    {
                        // Only the left edge hits. A missed RayM has distance 0, so the
                        // Ray1.distance < RayM.distance test further down can pass only when the
                        // centre also hit.
                        if (RayM.collider == null && Ray1.distance <= 16) // Middle is empty with ahead-diagonal
                        {
                            return DIRECTION.UPRIGHT;
                        }
                        else if (Ray1.point.y == RayM.point.y && Ray1.distance <= 16) // Diagonal is perfectly stuck with ahead, go right.
                        {
                            // The left edge and the centre hit at the same height within 16 units,
                            // so a wall spans the left half; the move turns sideways to RIGHT
                            // instead of rising.
                            return DIRECTION.RIGHT;
                        }
                        else if (Ray1.distance < RayM.distance && Ray1.distance <= 32 + Mod) // There is a gap near on the diagonal, take it.
                        {
                            // Reach here is 32 + Mod, wider than the 16 above. With Mod 8, Ray1 30
                            // and RayM 40 give UPRIGHT, while Ray1 45 falls through to UP.
                            return DIRECTION.UPRIGHT;
                        }
                        // A left hit that is too far, or not nearer than the centre, is treated as
                        // not yet in the way.
                        return DIRECTION.UP;
                    }
                    else if (Ray2.collider != null)
                    {
                        // Mirror of the left-edge branch: the right edge alone hits, so each
                        // outcome steers left (UPLEFT or LEFT) instead of right.
                        if (RayM.collider == null && Ray2.distance <= 16)
                        {
                            return DIRECTION.UPLEFT;
                        }
                        else if (Ray2.point.y == RayM.point.y && Ray2.distance <= 16)
                        {
                            return DIRECTION.LEFT;
                        }
                        else if (Ray2.distance < RayM.distance && Ray2.distance <= 32 + Mod)
                        {
                            return DIRECTION.UPLEFT;
                        }
                        return DIRECTION.UP;
                    }
                    return DIRECTION.NULL;
                }
                // No edge hit, so the path upward is open.
                return DIRECTION.UP;
            case DIRECTION.DOWN:
                // Same three-ray layout as UP, cast downward from the same y - 8 origins. The
                // branching mirrors UP with DOWN-side diagonals, but the two dip tests in the
                // both-edges case reach 32 + Mod instead of Mod + 16.
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x - 8, transform.position.y - 8), -Vector2.up, Mod + 24, (int)MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x + 8, transform.position.y - 8), -Vector2.up, Mod + 24, (int)MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 8), -Vector2.up, Mod + 24, (int)MB.WALL);
                if (Ray1.collider != null || Ray2.collider != null)
                {
                    if (Ray1.collider != null && Ray2.collider != null) // Blocked ahead, diagonally, and to the sides. If the sides are empty, a wider diagonal check takes place.
                    {
                        if (RayM.collider != null)
                        {
                            // Same close-wall rule as UP with the 16-unit threshold. Running
                            // lowers the bound to 16 + Mod/2 and sets ForcedXSpeed on success.
                            if (RayM.distance <= 16)
                            {
                                if (MSTATUS == MovementState.RUNNING)
                                {
                                    if (RayM.distance >= 16 + Mod / 2)
                                    {
                                        ForcedXSpeed = 1;
                                        return DIRECTION.DOWN;
                                    }
                                }
                                else
                                {
                                    if (RayM.distance >= 16 + Mod)
                                    {
                                        return DIRECTION.DOWN;
                                    }
                                }
                                return DIRECTION.NULL;
                            }
                            else
                            {
                                // Level hits on both edges within 16 mean a flat floor or ceiling
                                // face under the corners, so the player stops.
                                if (Ray1.point.y == Ray2.point.y && Ray1.distance <= 16)// Corners standing next to something
                                {
                                    return DIRECTION.NULL;
                                }
                                // With Mod 8 this accepts a nearer left edge up to 40 units away,
                                // where the matching UP test stops at 24.
                                if (Ray1.distance < RayM.distance && Ray1.distance <= 32 + Mod && Ray1.distance > 0) // Possible dip to the left
                                {
                                    return DIRECTION.DOWNRIGHT;
                                }
                                else if (Ray2.distance < RayM.distance && Ray2.distance <= 32 + Mod && Ray2.distance > 0) // Possible dip to the right
                                {
                                    return DIRECTION.DOWNLEFT;
                                }
                                return DIRECTION.DOWN;
                            }
                        }
                        return DIRECTION.DOWN; // Diagonal is perfectly stuck with ahead, go down.
                    }
                    else if (Ray1.collider != null)
                    {
                        // Left edge alone: nearer-left obstructions steer to DOWNRIGHT or RIGHT by
                        // the same rules as the UP case.
                        if (RayM.collider == null && Ray1.distance <= 16) // Middle is empty with ahead-diagonal
                        {
                            return DIRECTION.DOWNRIGHT;
                        }
                        else if (Ray1.point.y == RayM.point.y && Ray1.distance <= 16) // Diagonal is perfectly stuck with ahead, go right.
                        {
                            return DIRECTION.RIGHT;
                        }
                        else if (Ray1.distance < RayM.distance && Ray1.distance <= 32 + Mod) // There is a gap near on the diagonal, take it.
                        {
                            return DIRECTION.DOWNRIGHT;
                        }
                        return DIRECTION.DOWN;
                    }
                    else if (Ray2.collider != null)
                    {
                        // Right edge alone steers to DOWNLEFT or LEFT.
                        if (RayM.collider == null && Ray2.distance <= 16)
                        {
                            return DIRECTION.DOWNLEFT;
                        }
                        else if (Ray2.point.y == RayM.point.y && Ray2.distance <= 16)
                        {
                            return DIRECTION.LEFT;
                        }
                        else if (Ray2.distance < RayM.distance && Ray2.distance <= 32 + Mod)
                        {
                            return DIRECTION.DOWNLEFT;
                        }
                        return DIRECTION.DOWN;
                    }
                    return DIRECTION.NULL;
                }
                // No edge hit, so the path downward is open.
                return DIRECTION.DOWN;
            case DIRECTION.LEFT:

                // In the horizontal probes Ray1 is the top row at y, Ray2 the bottom row at y -
                // 16, and RayM the middle at y - 8. A nearer top hit therefore steers down and a
                // nearer bottom hit steers up, and "close" means within 8 units rather than 16.
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y), -Vector2.right, Mod + 16, (int)MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 16), -Vector2.right, Mod + 16, (int)MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 8), -Vector2.right, 16 + Mod, (int)MB.WALL);

                if (Ray1.collider != null || Ray2.collider != null)
                {
                    if (Ray1.collider != null && Ray2.collider != null) // Blocked ahead, diagonally, and to the sides. If the sides are empty, a wider diagonal check takes place.
                    {
                        if (RayM.collider != null)
                        {
                            // Middle within 8 uses the same walking/running bounds as UP, with 8
                            // in place of 16: at least 8 + Mod walking, or 8 + Mod/2 running
                            // (which also sets ForcedXSpeed).
                            if (RayM.distance <= 8)
                            {
                                if (MSTATUS == MovementState.RUNNING)
                                {
                                    if (RayM.distance >= 8 + Mod / 2)
                                    {
                                        ForcedXSpeed = 1;
                                        return DIRECTION.LEFT;
                                    }
                                }
                                else
                                {
                                    if (RayM.distance >= 8 + Mod)
                                    {
                                        return DIRECTION.LEFT;
                                    }
                                }
                                return DIRECTION.NULL;
                            }
                            else
                            {
                                // Top and bottom hits at the same x, with the top within 8, mean a
                                // flat wall face across the full height, so the player stops.
                                if (Ray1.point.x == Ray2.point.x && Ray1.distance <= 8)// Corners standing next to something
                                {
                                    return DIRECTION.NULL;
                                }
                                // A top hit nearer than the middle slides down-left under it, and
                                // a nearer bottom hit slides up-left. With Mod 0, Ray1 10 and RayM
                                // 14 return DOWNLEFT, since 10 < 14 and 10 <= 16.
                                if (Ray1.distance < RayM.distance && Ray1.distance <= 16 + Mod && Ray1.distance > 0)
                                {
                                    return DIRECTION.DOWNLEFT;
                                }
                                else if (Ray2.distance < RayM.distance && Ray2.distance <= 16 + Mod && Ray2.distance > 0)
                                {
                                    return DIRECTION.UPLEFT;
                                }
                                return DIRECTION.LEFT;
                            }
                        }
                        // Top and bottom hit but the middle is clear, so the move keeps going
                        // LEFT.
                        return DIRECTION.LEFT;
                    }
                    else if (Ray1.collider != null)
                    {
                        // Only the top row hits. A clear middle with the top within 8 still
                        // returns LEFT, whereas the vertical probes turn diagonal in that case.
                        if (RayM.collider == null && Ray1.distance <= 8) // Middle is empty with ahead-diagonal
                        {
                            return DIRECTION.LEFT;
                        }
                        else if (Ray1.point.x == RayM.point.x && Ray1.distance <= 8)
                        {
                            // Top and middle hit flush at the same x within 8, so the upper half
                            // is walled and the move drops to DOWN.
                            return DIRECTION.DOWN;
                        }
                        else if (Ray1.distance < RayM.distance && Ray1.distance <= 16 + Mod) // There is a gap near on the diagonal, take it.
                        {
                            // A top hit nearer than a middle hit, within 16 + Mod, slides under it
                            // diagonally.
                            return DIRECTION.DOWNLEFT;
                        }
                        return DIRECTION.LEFT;
                    }
                    else if (Ray2.collider != null)
                    {
                        // Only the bottom row hits. This mirrors the top-row branch, turning UP or
                        // UPLEFT instead of DOWN or DOWNLEFT.
                        if (RayM.collider == null && Ray2.distance <= 8)
                        {
                            return DIRECTION.LEFT;
                        }
                        else if (Ray2.point.x == RayM.point.x && Ray2.distance <= 8)
                        {
                            return DIRECTION.UP;
                        }
                        else if (Ray2.distance < RayM.distance && Ray2.distance <= 16 + Mod)
                        {
                            return DIRECTION.UPLEFT;
                        }
                        return DIRECTION.LEFT;
                    }
                    return DIRECTION.NULL;
                }
                // No top or bottom hit, so the path left is open.
                return DIRECTION.LEFT;
            case DIRECTION.RIGHT:
                // Mirror of LEFT cast rightward, with the same rows and thresholds. A nearer top
                // hit steers DOWNRIGHT and a nearer bottom hit steers UPRIGHT.
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y), Vector2.right, Mod + 16, (int)MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 16), Vector2.right, Mod + 16, (int)MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 8), Vector2.right, Mod + 16, (int)MB.WALL);

                if (Ray1.collider != null || Ray2.collider != null)
                {
                    if (Ray1.collider != null && Ray2.collider != null) // Blocked ahead, diagonally, and to the sides. If the sides are empty, a wider diagonal check takes place.
                    {
                        if (RayM.collider != null)
                        {
                            // Middle within 8: walking needs at least 8 + Mod and running at least
                            // 8 + Mod/2, and running also sets ForcedXSpeed to 1.
                            if (RayM.distance <= 8)
                            {
                                if (MSTATUS == MovementState.RUNNING)
                                {
                                    if (RayM.distance >= 8 + Mod / 2)
                                    {
                                        ForcedXSpeed = 1;
                                        return DIRECTION.RIGHT;
                                    }
                                }
                                else
                                {
                                    if (RayM.distance >= 8 + Mod)
                                    {
                                        return DIRECTION.RIGHT;
                                    }
                                }
                                return DIRECTION.NULL;
                            }
                            else
                            {
                                // A flat face across both rows within 8 stops the player.
                                if (Ray1.point.x == Ray2.point.x && Ray1.distance <= 8)// Corners standing next to something
                                {
                                    return DIRECTION.NULL;
                                }
                                if (Ray1.distance < RayM.distance && Ray1.distance <= 16 + Mod && Ray1.distance > 0)
                                {
                                    return DIRECTION.DOWNRIGHT;
                                }
                                else if (Ray2.distance < RayM.distance && Ray2.distance <= 16 + Mod && Ray2.distance > 0)
                                {
                                    return DIRECTION.UPRIGHT;
                                }
                                return DIRECTION.RIGHT;
                            }
                        }
                        return DIRECTION.RIGHT;
                    }
                    else if (Ray1.collider != null)
                    {
                        // Only the top row hits. The LEFT rules apply pointing right: LEFT becomes
                        // RIGHT and DOWNLEFT becomes DOWNRIGHT.
                        if (RayM.collider == null && Ray1.distance <= 8) // Middle is empty with ahead-diagonal
                        {
                            return DIRECTION.RIGHT;
                        }
                        else if (Ray1.point.x == RayM.point.x && Ray1.distance <= 8)
                        {
                            return DIRECTION.DOWN;
                        }
                        else if (Ray1.distance < RayM.distance && Ray1.distance <= 16 + Mod) // There is a gap near on the diagonal, take it.
                        {
                            return DIRECTION.DOWNRIGHT;
                        }
                        return DIRECTION.RIGHT;
                    }
                    else if (Ray2.collider != null)
                    {
                        // Only the bottom row hits; the outcomes are RIGHT, UP or UPRIGHT.
                        if (RayM.collider == null && Ray2.distance <= 8)
                        {
                            return DIRECTION.RIGHT;
                        }
                        else if (Ray2.point.x == RayM.point.x && Ray2.distance <= 8)
                        {
                            return DIRECTION.UP;
                        }
                        else if (Ray2.distance < RayM.distance && Ray2.distance <= 16 + Mod)
                        {
                            return DIRECTION.UPRIGHT;
                        }
                        return DIRECTION.RIGHT;
                    }
                    return DIRECTION.NULL;
                }
                // No top or bottom hit, so the path right is open.
                return DIRECTION.RIGHT;
            // Diagonals and NULL are not probed here; RIOT_CHECK splits diagonals into two
            // cardinal probes.
            default:
                return DIRECTION.NULL;
        }
    }

    /// <summary>
    /// Sets MOVEMENT_DIR from a requested direction D. A cardinal D goes straight to
    /// RIOT_ANGLE_CHECK. A diagonal D probes its horizontal part first and then, in every sub-case,
    /// its vertical part, mapping the pair of answers to one direction. Because each probe
    /// overwrites Ray1, Ray2 and RayM, those fields afterward hold the vertical probe's rays. Any
    /// other D, including NULL, leaves MOVEMENT_DIR unchanged.
    /// </summary>
    void RIOT_CHECK(DIRECTION D, int Mod)
    {
        switch (D)
        {
            case DIRECTION.UP:
                // Cardinal requests take the probe's answer as is, including NULL and any sideways
                // or diagonal detour it picks.
                MOVEMENT_DIR = RIOT_ANGLE_CHECK(DIRECTION.UP, Mod);
                break;
            case DIRECTION.DOWN:
                MOVEMENT_DIR = RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod);
                break;
            case DIRECTION.LEFT:
                MOVEMENT_DIR = RIOT_ANGLE_CHECK(DIRECTION.LEFT, Mod);
                break;
            case DIRECTION.RIGHT:
                MOVEMENT_DIR = RIOT_ANGLE_CHECK(DIRECTION.RIGHT, Mod);
                break;
            case DIRECTION.UPLEFT:
                // The left probe runs first, and its answer picks which mapping is applied to the
                // upward probe that follows.
                switch (RIOT_ANGLE_CHECK(DIRECTION.LEFT, Mod))
                {
                    // The left probe wants to rise past a lower obstruction. The upward probe then
                    // chooses straight UP or UPLEFT, or stops when the way up is also blocked.
                    case DIRECTION.UPLEFT: // Moving diagonal left
                        switch (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod)) // Is there anything above us 
                        {
                            case DIRECTION.UP:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            case DIRECTION.UPLEFT:
                                MOVEMENT_DIR = DIRECTION.UPLEFT;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL; // Prevent softlock;
                                break;
                        }
                        break;
                    // Left is open enough. An upward UP or UPLEFT becomes UPLEFT, an upward
                    // UPRIGHT (obstruction on the left above) drops to plain LEFT, and any other
                    // upward answer, including NULL, still moves LEFT.
                    case DIRECTION.LEFT: // Moving forward left-ish
                        switch (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod)) // Is there anything above us 
                        {
                            case DIRECTION.UPLEFT:
                                MOVEMENT_DIR = DIRECTION.UPLEFT;
                                break;
                            case DIRECTION.UPRIGHT:
                                MOVEMENT_DIR = DIRECTION.LEFT;
                                break;
                            case DIRECTION.UP:
                                MOVEMENT_DIR = DIRECTION.UPLEFT;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.LEFT;
                                break;
                        }
                        break;
                    // Left is blocked. Only an upward probe of UP or UPRIGHT lets the player move,
                    // and then only straight UP.
                    case DIRECTION.NULL: // Moving toward nothingness
                        switch (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod)) // Is there anything above us 
                        {
                            case DIRECTION.UP:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            case DIRECTION.UPRIGHT:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL;
                                break;
                        }
                        break;
                    // The left probe returns UP only when its bottom row hits flush with the
                    // middle. The same upward mapping as the NULL case applies.
                    case DIRECTION.UP: // Moving forward
                        switch (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod)) // Is there anything above us 
                        {
                            case DIRECTION.UP:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            case DIRECTION.UPRIGHT:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL;
                                break;
                        }
                        break;
                    // Covers the remaining left-probe answers, DOWN and DOWNLEFT: the move is UP
                    // only when the upward probe returns UP, and otherwise the player stops.
                    default: // We're stuck!
                        if (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod) == DIRECTION.UP)
                        {
                            MOVEMENT_DIR = DIRECTION.UP;
                        }
                        else
                        {
                            MOVEMENT_DIR = DIRECTION.NULL;
                        }
                        break;
                }
                break;
            case DIRECTION.UPRIGHT:
                // The right probe runs first. Its cases are keyed differently from UPLEFT,
                // starting with a RIGHT answer.
                switch (RIOT_ANGLE_CHECK(DIRECTION.RIGHT, Mod))
                {
                    // The right probe returned RIGHT. An upward UP turns this into the UPRIGHT
                    // diagonal; any other upward answer keeps the move at RIGHT.
                    case DIRECTION.RIGHT: // DIAG STUCK
                        if (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod) == DIRECTION.UP) // Is there anything above us 
                        {
                            MOVEMENT_DIR = DIRECTION.UPRIGHT;
                        }
                        else
                        {
                            MOVEMENT_DIR = DIRECTION.RIGHT;
                        }
                        break;
                    // The right probe wants to slide up-right. Upward UP or UPLEFT gives straight
                    // UP, UPRIGHT keeps the diagonal, and anything else stops the player.
                    case DIRECTION.UPRIGHT: // Moving forward right-ish
                        switch (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod)) // Is there anything above us 
                        {
                            case DIRECTION.UP:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            case DIRECTION.UPRIGHT:
                                MOVEMENT_DIR = DIRECTION.UPRIGHT;
                                break;
                            case DIRECTION.UPLEFT:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL;
                                break;
                        }
                        break;
                    // Right is blocked. The player moves straight UP if the upward probe allows UP
                    // or UPLEFT, and otherwise stops.
                    case DIRECTION.NULL: // Moving toward nothingness
                        switch (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod)) // Is there anything above us 
                        {
                            case DIRECTION.UP:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            case DIRECTION.UPLEFT:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL;
                                break;
                        }
                        break;
                    // The right probe returned UP (bottom row flush with the middle). The same
                    // upward mapping as the NULL case applies.
                    case DIRECTION.UP: // Moving forward
                        switch (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod)) // Is there anything above us 
                        {
                            case DIRECTION.UP:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            case DIRECTION.UPLEFT:
                                MOVEMENT_DIR = DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL;
                                break;
                        }
                        break;
                    // Covers the remaining right-probe answers, DOWN and DOWNRIGHT: UP only on a
                    // clean upward UP, otherwise stop.
                    default: // We're stuck!
                        if (RIOT_ANGLE_CHECK(DIRECTION.UP, Mod) == DIRECTION.UP)
                        {
                            MOVEMENT_DIR = DIRECTION.UP;
                        }
                        else
                        {
                            MOVEMENT_DIR = DIRECTION.NULL;
                        }
                        break;
                }
                break;
            case DIRECTION.DOWNLEFT:
                // Same two-step order as UPLEFT, with a downward second probe.
                switch (RIOT_ANGLE_CHECK(DIRECTION.LEFT, Mod))
                {
                    // The left probe says down-left. A downward DOWN or DOWNLEFT keeps the
                    // DOWNLEFT diagonal, and anything else stops the player.
                    case DIRECTION.DOWNLEFT: // Moving diagonal left
                        switch (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod)) // Is there anything below us 
                        {
                            case DIRECTION.DOWN:
                                MOVEMENT_DIR = DIRECTION.DOWNLEFT;
                                break;
                            case DIRECTION.DOWNLEFT:
                                MOVEMENT_DIR = DIRECTION.DOWNLEFT;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL; // Prevent softlock;
                                break;
                        }
                        break;
                    // Downward DOWN or DOWNLEFT becomes DOWNLEFT, DOWNRIGHT drops to plain LEFT,
                    // and any other answer still moves LEFT.
                    case DIRECTION.LEFT: // Moving forward left-ish
                        switch (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod)) // Is there anything below us 
                        {
                            case DIRECTION.DOWNLEFT:
                                MOVEMENT_DIR = DIRECTION.DOWNLEFT;
                                break;
                            case DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = DIRECTION.LEFT;
                                break;
                            case DIRECTION.DOWN:
                                MOVEMENT_DIR = DIRECTION.DOWNLEFT;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.LEFT;
                                break;
                        }
                        break;
                    // Left is blocked. The player moves straight DOWN when the downward probe
                    // gives DOWN or DOWNRIGHT.
                    case DIRECTION.NULL: // Moving toward nothingness
                        switch (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod)) // Is there anything below us 
                        {
                            case DIRECTION.DOWN:
                                MOVEMENT_DIR = DIRECTION.DOWN;
                                break;
                            case DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = DIRECTION.DOWN;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL;
                                break;
                        }
                        break;
                    // The left probe returned DOWN (top row flush with the middle). It uses the
                    // same downward mapping as the NULL case.
                    case DIRECTION.DOWN: // Moving forward
                        switch (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod)) // Is there anything below us 
                        {
                            case DIRECTION.DOWN:
                                MOVEMENT_DIR = DIRECTION.DOWN;
                                break;
                            case DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = DIRECTION.DOWN;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL;
                                break;
                        }
                        break;
                    // Covers the remaining left-probe answers, UP and UPLEFT: DOWN only on a clean
                    // downward DOWN, otherwise stop.
                    default: // We're stuck!
                        if (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod) == DIRECTION.DOWN)
                        {
                            MOVEMENT_DIR = DIRECTION.DOWN;
                        }
                        else
                        {
                            MOVEMENT_DIR = DIRECTION.NULL;
                        }
                        break;
                }
                break;
            case DIRECTION.DOWNRIGHT:
                // Right first, then down, as in the other diagonal requests.
                switch (RIOT_ANGLE_CHECK(DIRECTION.RIGHT, Mod))
                {
                    // Downward DOWN becomes straight DOWN and DOWNRIGHT keeps the diagonal;
                    // anything else stops the player.
                    case DIRECTION.DOWNRIGHT: // Moving diagonal right
                        switch (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod)) // Is there anything below us 
                        {
                            case DIRECTION.DOWN:
                                MOVEMENT_DIR = DIRECTION.DOWN;
                                break;
                            case DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = DIRECTION.DOWNRIGHT;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL; // Prevent softlock;
                                break;
                        }
                        break;
                    // Downward DOWN or DOWNRIGHT gives DOWNRIGHT. Any other answer, including
                    // DOWNLEFT or NULL, stays RIGHT.
                    case DIRECTION.RIGHT: // Moving forward right-ish
                        switch (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod)) // Is there anything below us 
                        {
                            case DIRECTION.DOWN:
                                MOVEMENT_DIR = DIRECTION.DOWNRIGHT;
                                break;
                            case DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = DIRECTION.DOWNRIGHT;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.RIGHT;
                                break;
                        }
                        break;
                    // Right is blocked. The player moves DOWN when the downward probe gives DOWN
                    // or DOWNLEFT.
                    case DIRECTION.NULL: // Moving toward nothingness
                        switch (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod)) // Is there anything below us 
                        {
                            case DIRECTION.DOWN:
                                MOVEMENT_DIR = DIRECTION.DOWN;
                                break;
                            case DIRECTION.DOWNLEFT:
                                MOVEMENT_DIR = DIRECTION.DOWN;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL;
                                break;
                        }
                        break;
                    // The right probe returned DOWN (top row flush with the middle). It uses the
                    // same downward mapping as the NULL case.
                    case DIRECTION.DOWN: // Moving forward
                        switch (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod)) // Is there anything below us 
                        {
                            case DIRECTION.DOWN:
                                MOVEMENT_DIR = DIRECTION.DOWN;
                                break;
                            case DIRECTION.DOWNLEFT:
                                MOVEMENT_DIR = DIRECTION.DOWN;
                                break;
                            default:
                                MOVEMENT_DIR = DIRECTION.NULL;
                                break;
                        }
                        break;
                    // Covers the remaining right-probe answers, UP and UPRIGHT: DOWN only on a
                    // clean downward DOWN, otherwise stop.
                    default: // We're stuck!
                        if (RIOT_ANGLE_CHECK(DIRECTION.DOWN, Mod) == DIRECTION.DOWN)
                        {
                            MOVEMENT_DIR = DIRECTION.DOWN;
                        }
                        else
                        {
                            MOVEMENT_DIR = DIRECTION.NULL;
                        }
                        break;
                }
                break;
            // NULL or any unlisted value runs no probe, so MOVEMENT_DIR keeps its previous value.
            default:

                break;
        }
    }
}
