/*
 * Carries the first child, PLAT, around a loop of two to four waypoint transforms. Each physics
 * tick it moves SPEED times GameMaster.GM.TimeMulti units. MOVETYPE sets how many points are used
 * and the order: the REVER types start at their highest point and cycle downward. FixedUpdate
 * steps toward DEST and calls Arrive once exactly on it, which picks the next target. FixedUpdate
 * then snaps the result with MotherBrain.MB.PixelLock.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public enum COUNT
    {
        COUNT2,
        COUNT3,
        COUNT4,
        REVERCOUNT2,
        REVERCOUNT3,
        REVERCOUNT4
    }

    public enum DESTINATION
    {
        A,
        B,
        C,
        D
    }
    
    /// <summary>
    /// Units per tick before the TimeMulti factor.
    /// </summary>
    public int SPEED = 1;

    /// <summary>
    /// Replaced in Awake by the first child, so any inspector value is discarded and a child must
    /// exist.
    /// </summary>
    public Transform PLAT;
    /// <summary>
    /// Waypoint positions are read every tick, so moving a waypoint changes the path live; PosC is
    /// read only by three- and four-point types and PosD only by four-point types.
    /// </summary>
    public Transform PosA;
    public Transform PosB;
    public Transform PosC;
    public Transform PosD;

    public COUNT MOVETYPE;

    /// <summary>
    /// Initial target comes from MOVETYPE in Awake.
    /// </summary>
    private DESTINATION DEST;
    
    void Awake()
    {
        PLAT = transform.GetChild(0);

        // Forward types start at A; reverse types start at B, C or D, their last point.
        switch (MOVETYPE)
        {
            case COUNT.COUNT2:
                DEST = DESTINATION.A;
                break;
            case COUNT.COUNT3:
                DEST = DESTINATION.A;
                break;
            case COUNT.COUNT4:
                DEST = DESTINATION.A;
                break;
            case COUNT.REVERCOUNT2:
                DEST = DESTINATION.B;
                break;
            case COUNT.REVERCOUNT3:
                DEST = DESTINATION.C;
                break;
            case COUNT.REVERCOUNT4:
                DEST = DESTINATION.D;
                break;
        }
    }

    void FixedUpdate()
    {
        switch (DEST)
        {
            case DESTINATION.A:
                // MoveTowards stops exactly on the target when within one step, which is what lets
                // the equality test detect arrival.
                PLAT.position = Vector3.MoveTowards(PLAT.position, PosA.position, 
                    SPEED * GameMaster.GM.TimeMulti);
                if (PLAT.position == PosA.position)
                {
                    Arrive();
                }
                break;
            case DESTINATION.B:
                PLAT.position = Vector3.MoveTowards(PLAT.position, PosB.position, 
                    SPEED * GameMaster.GM.TimeMulti);
                if (PLAT.position == PosB.position)
                {
                    Arrive();
                }
                break;
            case DESTINATION.C:
                PLAT.position = Vector3.MoveTowards(PLAT.position, PosC.position, 
                    SPEED * GameMaster.GM.TimeMulti);
                if (PLAT.position == PosC.position)
                {
                    Arrive();
                }
                break;
            case DESTINATION.D:
                PLAT.position = Vector3.MoveTowards(PLAT.position, PosD.position, 
                    SPEED * GameMaster.GM.TimeMulti);
                if (PLAT.position == PosD.position)
                {
                    Arrive();
                }
                break;
        }
        
        // Snapping happens after the arrival test, so arrival is judged on the unsnapped position
        // produced by MoveTowards this tick.
        PLAT.position = MotherBrain.MB.PixelLock(PLAT.position);
    }

    /// <summary>
    /// Advances DEST according to MOVETYPE. COUNT3 runs A, B, C, A. REVERCOUNT4 runs D, C, B, A, D.
    /// REVERCOUNT2 uses the same A/B swap as COUNT2 and differs only in starting at B.
    /// </summary>
    void Arrive()
    {
        switch (MOVETYPE)
        {
            case COUNT.COUNT2:
                switch (DEST)
                {
                    case DESTINATION.A:
                        DEST = DESTINATION.B;
                        break;
                    case DESTINATION.B:
                        DEST = DESTINATION.A;
                        break;
                }
                break;
            case COUNT.COUNT3:
                switch (DEST)
                {
                    case DESTINATION.A:
                        DEST = DESTINATION.B;
                        break;
                    case DESTINATION.B:
                        DEST = DESTINATION.C;
                        break;
                    case DESTINATION.C:
                        DEST = DESTINATION.A;
                        break;
                }
                break;
            case COUNT.COUNT4:
                switch (DEST)
                {
                    case DESTINATION.A:
                        DEST = DESTINATION.B;
                        break;
                    case DESTINATION.B:
                        DEST = DESTINATION.C;
                        break;
                    case DESTINATION.C:
                        DEST = DESTINATION.D;
                        break;
                    case DESTINATION.D:
                        DEST = DESTINATION.A;
                        break;
                }
                break;
            case COUNT.REVERCOUNT2:
                switch (DEST)
                {
                    case DESTINATION.A:
                        DEST = DESTINATION.B;
                        break;
                    case DESTINATION.B:
                        DEST = DESTINATION.A;
                        break;
                }
                break;
            case COUNT.REVERCOUNT3:
                switch (DEST)
                {
                    case DESTINATION.A:
                        DEST = DESTINATION.C;
                        break;
                    case DESTINATION.B:
                        DEST = DESTINATION.A;
                        break;
                    case DESTINATION.C:
                        DEST = DESTINATION.B;
                        break;
                }
                break;
            case COUNT.REVERCOUNT4:
                switch (DEST)
                {
                    case DESTINATION.A:
                        DEST = DESTINATION.D;
                        break;
                    case DESTINATION.B:
                        DEST = DESTINATION.A;
                        break;
                    case DESTINATION.C:
                        DEST = DESTINATION.B;
                        break;
                    case DESTINATION.D:
                        DEST = DESTINATION.C;
                        break;
                }
                break;
        }
    }
}
