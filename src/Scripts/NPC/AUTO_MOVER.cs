/*
 * Moves an object back and forth between two points or around a rectangle at a fixed speed per
 * physics step. Awake computes the points from the start position and the Inspector distances,
 * snaps the object to the point named by DEST and picks the first target. FixedUpdate steps toward
 * that target and calls NEXT_TARGET on arrival. DEST starts as the point the object snaps to and,
 * after each NEXT_TARGET call, names the point it is heading for.
 */
using UnityEngine;

public class AUTO_MOVER : MonoBehaviour
{
    public enum DIRECTION
    {
        HORIZONTAL,
        VERTICAL,
        FORWARD_SQUARE,
        REVERSE_SQUARE
    }

    public enum DESTINATION
    {
        A,
        B,
        C,
        D
    }

    enum STATE
    {
        NULL,
        MOVING
    }

    public DIRECTION MOVEMENT;
    public DESTINATION DEST;
    STATE STATUS;

    Vector3 POSA;
    Vector3 POSB;
    Vector3 POSC;
    Vector3 POSD;

    Vector3 CUR;
    /// <summary>
    /// DIST and YDIST are half the travel along each axis. SPEED is the largest distance, in world
    /// units, moved per fixed step.
    /// </summary>
    public int DIST;
    public int YDIST;
    public int SPEED;
    int HOLD;

    private void Awake()
    {
        // A zero YDIST falls back to DIST, so leaving it unset gives a square rather than a flat
        // path.
        if(YDIST == 0) { YDIST = DIST; }
        switch (MOVEMENT)
        {
            case DIRECTION.HORIZONTAL:
                // Two-point paths are centred on the start position: DIST 16 puts A 16 units right
                // and B 16 units left.
                POSA = transform.position + Vector3.right * DIST;
                POSB = transform.position - Vector3.right * DIST;
                break;
            case DIRECTION.VERTICAL:
                POSA = transform.position + Vector3.up * YDIST;
                POSB = transform.position - Vector3.up * YDIST;
                break;
            case DIRECTION.FORWARD_SQUARE:
                // Both square modes put the start at corner A, the lower-left of a 2·DIST by
                // 2·YDIST rectangle, and only NEXT_TARGET's order differs. With DIST 8 and YDIST 0
                // (so 8), the corners are 16 units apart.
                POSA = transform.position;
                POSB = transform.position + Vector3.up * YDIST*2;
                POSC = transform.position + Vector3.up * YDIST*2 + Vector3.right * DIST*2;
                POSD = transform.position + Vector3.right * DIST*2;
                break;
            case DIRECTION.REVERSE_SQUARE:
                POSA = transform.position;
                POSB = transform.position + Vector3.up * YDIST*2;
                POSC = transform.position + Vector3.up * YDIST*2 + Vector3.right * DIST*2;
                POSD = transform.position + Vector3.right * DIST*2;
                break;

        }

        // The object jumps to the chosen point, so its placed position is the reference for the
        // corners, not necessarily where it begins.
        switch (DEST)
        {
            case DESTINATION.A:
                transform.position = POSA;
                break;
            case DESTINATION.B:
                transform.position = POSB;
                break;
            case DESTINATION.C:
                transform.position = POSC;
                break;
            case DESTINATION.D:
                transform.position = POSD;
                break;
        }

        NEXT_TARGET();
    }

    private void FixedUpdate()
    {
        // MoveTowards never overshoots and returns CUR exactly once it is within SPEED, so the
        // equality check is reached. DIST 16 with SPEED 2 takes 16 steps per 32-unit horizontal
        // leg.
        transform.position = Vector3.MoveTowards(transform.position, CUR, SPEED);
        if (transform.position == CUR) { NEXT_TARGET(); }
    }

    /// <summary>
    /// Turns the point just reached into the next target. Two-point paths alternate A and B,
    /// forward squares run A→B→C→D (up, right, down, left), and reverse squares run A→D→C→B.
    /// </summary>
    void NEXT_TARGET()
    {
        switch (MOVEMENT)
        {
            case DIRECTION.HORIZONTAL:
                switch(DEST)
                {
                    case DESTINATION.A:
                        CUR = POSB;
                        DEST = DESTINATION.B;
                        break;
                    case DESTINATION.B:
                        CUR = POSA;
                        DEST = DESTINATION.A;
                        break;
                }
                break;
            case DIRECTION.VERTICAL:
                switch (DEST)
                {
                    case DESTINATION.A:
                        CUR = POSB;
                        DEST = DESTINATION.B;
                        break;
                    case DESTINATION.B:
                        CUR = POSA;
                        DEST = DESTINATION.A;
                        break;
                }
                break;
            case DIRECTION.FORWARD_SQUARE:
                switch (DEST)
                {
                    case DESTINATION.A:
                        CUR = POSB;
                        DEST = DESTINATION.B;
                        break;
                    case DESTINATION.B:
                        CUR = POSC;
                        DEST = DESTINATION.C;
                        break;
                    case DESTINATION.C:
                        CUR = POSD;
                        DEST = DESTINATION.D;
                        break;
                    case DESTINATION.D:
                        CUR = POSA;
                        DEST = DESTINATION.A;
                        break;
                }
                break;
            case DIRECTION.REVERSE_SQUARE:
                switch (DEST)
                {
                    case DESTINATION.A:
                        CUR = POSD;
                        DEST = DESTINATION.D;
                        break;
                    case DESTINATION.B:
                        CUR = POSA;
                        DEST = DESTINATION.A;
                        break;
                    case DESTINATION.C:
                        CUR = POSB;
                        DEST = DESTINATION.B;
                        break;
                    case DESTINATION.D:
                        CUR = POSC;
                        DEST = DESTINATION.C;
                        break;
                }
                break;
        }
        STATUS = STATE.MOVING;
    }
}
