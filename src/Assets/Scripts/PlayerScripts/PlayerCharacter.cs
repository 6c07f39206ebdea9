/*
 * Works out the player's movement direction from its facing and from ANGLE_CHECK results, and
 * pushes the player's transform out of nearby colliders with short 2D raycasts. OVERWORLD_CHECK
 * reads FACING and writes MOVEMENT_DIR. For a diagonal facing it checks the horizontal part first,
 * then the vertical part, and maps the pair of answers to one direction. NUDGE_OUT and
 * WORLD_NUDGE_OUT cast rays from fixed offsets of the current position and gather corrections in a
 * local copy. They write the copy back once, so on each axis the last qualifying hit wins. Both
 * nudge methods reuse the RayM field, and every cast overwrites it.
 */
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Sets MOVEMENT_DIR from FACING and passes Mod unchanged to every ANGLE_CHECK call. A diagonal
    /// facing can call ANGLE_CHECK twice, once for the horizontal direction and once for the
    /// vertical direction. A FACING that matches none of the eight cases reaches the outer default
    /// and leaves MOVEMENT_DIR as it was.
    /// </summary>
    void OVERWORLD_CHECK(int Mod)
    {
        switch (FACING)
        {
            // A cardinal facing copies ANGLE_CHECK's answer as returned, whatever direction or
            // NULL that is.
            case MotherBrain.DIRECTION.UP:
                MOVEMENT_DIR = ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod);
                break;
            case MotherBrain.DIRECTION.DOWN:
                MOVEMENT_DIR = ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod);
                break;
            case MotherBrain.DIRECTION.LEFT:
                MOVEMENT_DIR = ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                MOVEMENT_DIR = ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod);
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                // The horizontal answer picks which inner table reads the vertical answer.
                switch (ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod))
                {
                    // Example: LEFT yields UPLEFT and UP yields UP, so the result is UP. If both
                    // yield UPLEFT, UPLEFT is kept. Any other vertical answer gives NULL.
                    case (MotherBrain.DIRECTION.UPLEFT):
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                        {
                            case MotherBrain.DIRECTION.UP:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    // Once the horizontal check returns LEFT, this branch never produces NULL. A
                    // vertical UPRIGHT keeps LEFT, UP or UPLEFT gives UPLEFT, and anything else
                    // falls back to LEFT.
                    case MotherBrain.DIRECTION.LEFT:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                        {
                            case MotherBrain.DIRECTION.UPLEFT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT;
                                break;
                            case MotherBrain.DIRECTION.UP:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT;
                                break;
                        }
                        break;
                    // When the horizontal check returns NULL or UP, only upward motion can
                    // survive: a vertical UP or UPRIGHT gives UP, and anything else gives NULL.
                    case MotherBrain.DIRECTION.NULL:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                        {
                            case MotherBrain.DIRECTION.UP:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    case MotherBrain.DIRECTION.UP:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                        {
                            case MotherBrain.DIRECTION.UP:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    // Any other horizontal answer, for example DOWN, comes down to whether the
                    // vertical check returns exactly UP.
                    default:
                        if (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod) == MotherBrain.DIRECTION.UP) { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                        else { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                }
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                switch (ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod))
                {
                    // Here a RIGHT horizontal answer uses a plain test: a vertical UP gives
                    // UPRIGHT, and any other vertical answer keeps RIGHT.
                    case (MotherBrain.DIRECTION.RIGHT):
                        if (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod) == MotherBrain.DIRECTION.UP) { MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break; }
                        else { MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break; }
                    // After an UPRIGHT horizontal answer, a vertical UP or UPLEFT gives UP,
                    // UPRIGHT stays UPRIGHT, and anything else gives NULL.
                    case (MotherBrain.DIRECTION.UPRIGHT):
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                        {
                            case MotherBrain.DIRECTION.UP:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT;
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    // The NULL and UP horizontal answers share one table, with UPLEFT as the
                    // accepted alternative. A vertical UP or UPLEFT gives UP, and anything else
                    // gives NULL.
                    case MotherBrain.DIRECTION.NULL:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                        {
                            case MotherBrain.DIRECTION.UP:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    case MotherBrain.DIRECTION.UP:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
                        {
                            case MotherBrain.DIRECTION.UP:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    // The vertical check decides alone: exactly UP moves up, and anything else
                    // stops.
                    default:
                        if (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod) == MotherBrain.DIRECTION.UP) { MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break; }
                        else { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                }
                break;
            // Same layout as UPLEFT with DOWN in place of UP, except one case: a DOWNLEFT
            // horizontal answer followed by a vertical DOWN gives DOWNLEFT, not DOWN.
            case MotherBrain.DIRECTION.DOWNLEFT:
                switch (ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod))
                {
                    case (MotherBrain.DIRECTION.DOWNLEFT):
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    // A LEFT horizontal answer keeps horizontal motion in every case. A vertical
                    // DOWNRIGHT keeps LEFT, DOWN or DOWNLEFT gives DOWNLEFT, and anything else
                    // gives LEFT.
                    case MotherBrain.DIRECTION.LEFT:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                        {
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT;
                                break;
                            case MotherBrain.DIRECTION.DOWN:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT;
                                break;
                        }
                        break;
                    // The NULL and DOWN horizontal answers allow only downward motion. A vertical
                    // DOWN or DOWNRIGHT gives DOWN, and anything else gives NULL.
                    case MotherBrain.DIRECTION.NULL:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    case MotherBrain.DIRECTION.DOWN:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    // The vertical check decides alone: exactly DOWN moves down, and anything else
                    // gives NULL.
                    default:
                        if (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod) == MotherBrain.DIRECTION.DOWN) { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                        else { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                }
                break;
            // After a DOWNRIGHT horizontal answer, a vertical DOWN gives DOWN. After a RIGHT
            // horizontal answer, a vertical DOWN gives DOWNRIGHT.
            case MotherBrain.DIRECTION.DOWNRIGHT:
                switch (ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod))
                {
                    case (MotherBrain.DIRECTION.DOWNRIGHT):
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    // A RIGHT horizontal answer never produces NULL. A vertical DOWN or DOWNRIGHT
                    // gives DOWNRIGHT, and any other answer keeps RIGHT.
                    case MotherBrain.DIRECTION.RIGHT:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT;
                                break;
                        }
                        break;
                    // The NULL and DOWN horizontal answers accept a vertical DOWN or DOWNLEFT as
                    // DOWN, and turn anything else into NULL.
                    case MotherBrain.DIRECTION.NULL:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    case MotherBrain.DIRECTION.DOWN:
                        switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
                        {
                            case MotherBrain.DIRECTION.DOWN:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                break;
                            default:
                                MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                                break;
                        }
                        break;
                    default:
                        if (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod) == MotherBrain.DIRECTION.DOWN) { MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break; }
                        else { MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break; }
                }
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// Moves the player away from walls and ceilings that are closer than BOUND_X horizontally or
    /// BOUND_Y vertically. Six rays are cast, and each qualifying hit writes one coordinate of
    /// MARKER. Rays reach 8 units past the bound, but a hit farther than the bound changes nothing.
    /// </summary>
    void NUDGE_OUT(int BOUND_X, int BOUND_Y)
    {

        // Working copy of the position, with z forced to 0. The transform is written only at the
        // end, so every ray below starts from the original position and ignores earlier
        // corrections.
        Vector3 MARKER = new Vector3(transform.position.x, transform.position.y, 0);

        // Floor probe: it starts 8 units below the transform and looks down.
        // (int)MotherBrain.MB.WALL is passed as Physics2D.Raycast's layer-mask bitmask.
        RayM = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 8), -Vector2.up, 8 + BOUND_Y, (int)MotherBrain.MB.WALL);

        if (RayM.collider != null)
        {
            if (RayM.distance <= BOUND_Y)
            {
                // The new y is the hit point's y plus BOUND_Y. The 8-unit origin offset is not
                // part of this value.
                MARKER.y = RayM.point.y + BOUND_Y;
            }
        }

        // Ceiling probe from the same origin, using the CIELING mask. It runs after the floor
        // probe, so a qualifying ceiling hit replaces any floor correction on y.
        RayM = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 8), Vector2.up, 8 + BOUND_Y, (int)MotherBrain.MB.CIELING);

        if (RayM.collider != null)
        {
            if (RayM.distance <= BOUND_Y)
            {
                MARKER.y = RayM.point.y - BOUND_Y;
            }
        }

        // Side probes at the transform's own height, left first and then right. A close wall on
        // the right therefore overrides a left correction on x.
        RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y), -Vector2.right, 8 + BOUND_X, (int)MotherBrain.MB.WALL);

        if (RayM.collider != null)
        {
            if (RayM.distance <= BOUND_X)
            {
                MARKER.x = RayM.point.x + BOUND_X;
            }
        }

        RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y), Vector2.right, 8 + BOUND_X, (int)MotherBrain.MB.WALL);

        if (RayM.collider != null)
        {
            if (RayM.distance <= BOUND_X)
            {
                MARKER.x = RayM.point.x - BOUND_X;
            }
        }

        // A second pair of side probes 16 units lower repeats the test. Any qualifying hit here
        // replaces the x chosen at the upper height.
        RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 16), -Vector2.right, 8 + BOUND_X, (int)MotherBrain.MB.WALL);

        if (RayM.collider != null)
        {
            if (RayM.distance <= BOUND_X)
            {
                MARKER.x = RayM.point.x + BOUND_X;
            }
        }

        RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 16), Vector2.right, 8 + BOUND_X, (int)MotherBrain.MB.WALL);

        if (RayM.collider != null)
        {
            if (RayM.distance <= BOUND_X)
            {
                MARKER.x = RayM.point.x - BOUND_X;
            }
        }


        // Commits all corrections at once. Even when nothing was in range, this still sets z to 0.
        transform.position = MARKER;

    }

    /// <summary>
    /// Works like NUDGE_OUT but probes from one point 23 units below the transform. All four rays
    /// are 8 units long and use the WALL mask, including the upward ray. Vertical corrections add
    /// the 23 back, so the probe point rather than the transform ends BOUND_Y from the hit. A bound
    /// of 8 or more accepts every hit the ray can return.
    /// </summary>
    void WORLD_NUDGE_OUT(int BOUND_X, int BOUND_Y)
    {
        Vector3 MARKER = new Vector3(transform.position.x, transform.position.y, 0);
        RayM = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.up, 8, (int)MotherBrain.MB.WALL);

        if (RayM.collider != null)
        {
            // Example: BOUND_Y is 4, the transform is at y 100, so the probe is at 77. A floor hit
            // at 75 is 2 away, so MARKER.y = 75 + 4 + 23 = 102. The probe then sits at 79, 4 above
            // the floor.
            if (RayM.distance <= BOUND_Y) { print("DOWN FAULT"); MARKER.y = RayM.point.y + BOUND_Y + 23; }
        }

        RayM = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.up, 8, (int)MotherBrain.MB.WALL);
        if (RayM.collider != null)
        {
            // Logs the distance of every upward hit, in range or not. Only the MARKER assignment
            // affects position.
            print(RayM.distance.ToString());
            if (RayM.distance <= BOUND_Y)
            {
                print("UP FAULT");
                // Runs after the downward check, so it wins when both are in range. Example: with
                // the probe at 77 and a hit at 80, MARKER.y = 80 - 4 + 23 = 99, which puts the
                // probe at 76.
                MARKER.y = RayM.point.y - BOUND_Y + 23;
            }
        }


        // Right is checked before left, the reverse of NUDGE_OUT, so a qualifying left hit decides
        // x. No 23 offset applies on this axis because the probe shares the transform's x.
        RayM = Physics2D.Raycast(new Vector2(transform.position.x, this.transform.position.y - 23), Vector2.right, 8, (int)MotherBrain.MB.WALL);

        if (RayM.collider != null)
        {
            if (RayM.distance <= BOUND_X) { print("RIGHT FAULT"); MARKER.x = RayM.point.x - BOUND_X; }
        }

        RayM = Physics2D.Raycast(new Vector2(transform.position.x, this.transform.position.y - 23), -Vector2.right, 8, (int)MotherBrain.MB.WALL);

        if (RayM.collider != null)
        {
            if (RayM.distance <= BOUND_X) { print("LEFT FAULT"); MARKER.x = RayM.point.x + BOUND_X; }
        }

        // Writes the corrected position back, with z set to 0 as in NUDGE_OUT.
        transform.position = MARKER;
    }

}
