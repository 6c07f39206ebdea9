/*
 * Moves the object under simple gravity each physics tick, in whole-unit steps. PHYS sets the
 * starting speed on enable, and PHYS_INT sets the per-tick behaviour. In BOUNCE only vertical
 * motion is applied, and each rebound starts from half the previous one.
 */
using UnityEngine;

public class PHYSICS_OBJECT : MonoBehaviour
{
    public enum PHYS_INT_SETTINGS { NULL, BOUNCE, BREAK};
    public enum PHYS_SETTINGS {NULL, FORCE_AWAKE, ACCELERATE, FORCE_AWAKE_RANDOM};
    public PHYS_INT_SETTINGS PHYS_INT;
    public PHYS_SETTINGS PHYS;
    public bool RANDOM_DIR;
    public Vector2 FORCE;
    BoxCollider2D COLL;
    float XSPEED, YSPEED;
    public float X_CHANGE, Y_CHANGE;
    float LAST_BOUNCE;
    public Vector2 BOUNDS;
    private enum GroundState { GROUNDED, FALLING, FALLING_THROUGH};
    GroundState GROUND;

    /// <summary>
    /// PHYS_INT and FORCE must be set before enabling, because the bounce height is seeded here.
    /// With PHYS NULL, the speeds keep their earlier values.
    /// </summary>
    private void OnEnable()
    {
        GROUND = GroundState.FALLING;
        if (PHYS_INT == PHYS_INT_SETTINGS.BOUNCE) { LAST_BOUNCE = FORCE.y; }
        switch (PHYS)
        {
            default:
                break;
            case PHYS_SETTINGS.ACCELERATE:
                YSPEED = 0f;
                XSPEED = 0f;
                break;
            case PHYS_SETTINGS.FORCE_AWAKE:
                YSPEED = FORCE.y;
                XSPEED = FORCE.x;
                break;
            case PHYS_SETTINGS.FORCE_AWAKE_RANDOM:
                YSPEED = Random.Range(-FORCE.y, FORCE.y);
                XSPEED = Random.Range(-FORCE.x, FORCE.x);
                break;
        }
    }
    void FixedUpdate()
    {
        switch (PHYS_INT)
        {
            case PHYS_INT_SETTINGS.NULL:
                // Gravity removes 0.16 per tick, clamped to -4.5..6. Because moves use rounded
                // speeds, from rest the object stays put for three ticks (-0.16, -0.32 and -0.48
                // round to 0) and drops 1 unit on the fourth (-0.64).
                YSPEED = Mathf.Clamp(YSPEED -0.16f, -4.5f, 6f);
                transform.localPosition += Vector3.right * Mathf.RoundToInt(XSPEED);
                transform.localPosition += Vector3.up * Mathf.RoundToInt(YSPEED);
                break;
            case PHYS_INT_SETTINGS.BOUNCE:
                YSPEED = Mathf.Clamp(YSPEED - 0.16f, -4.5f, 6f);
                 transform.localPosition += Vector3.up * Mathf.RoundToInt(YSPEED);
                if (GROUND == GroundState.FALLING)
                {
                    // A bounce is taken when GROUND_CHECK returns false while the object is moving
                    // down or at rest. For example, FORCE.y 4 gives rebound speeds 2, 1, 0.5 and
                    // so on. A FORCE.y of 0 or less switches to FALLING_THROUGH at the first
                    // check, after which no bounce is tested again.
                    if (!MotherBrain.MB.GROUND_CHECK(Mathf.RoundToInt(BOUNDS.y), transform) && YSPEED <= 0)
                    {
                        LAST_BOUNCE /= 2f;
                        if (LAST_BOUNCE <= 0) { GROUND = GroundState.FALLING_THROUGH; } else { YSPEED = LAST_BOUNCE; }
                    }
                }
                break;
            case PHYS_INT_SETTINGS.BREAK:
                break;
        }
    }
}
