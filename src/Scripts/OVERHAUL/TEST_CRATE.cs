/*
 * Simulates a crate falling under simple gravity. While PHYS is FALLING, each physics step moves
 * the crate by its rounded vertical speed, accelerates it downward and casts a short ray down to
 * land it on GROUND.
 */
using UnityEngine;

public class TEST_CRATE : MonoBehaviour
{
    public float GRAVSPEED, MAXFALL;
    public LayerMask GROUND;
    private RaycastHit2D Ray;

    public enum PhysicsState
    {
        IDLE, THROWN, FALLING, GROUNDED
    }
    public PhysicsState PHYS;
    private MotherBrain.DIRECTION DIR;
    
    public enum WEIGHT_CLASS
    {
        LIGHT,HEAVY
    }
    public WEIGHT_CLASS WEIGHT;

    public enum MATERIAL
    {
        WOOD,METAL,POTTERY,BONE
    }
    public MATERIAL OBJ_MAT;

    private BoxCollider2D COLL;
    private float XForce, YForce;
    private SpriteRenderer SpriteRen;
    private int ToMove;
    private void Awake()
    {
        COLL = GetComponent<BoxCollider2D>();
        SpriteRen = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate()
    {
        if (PHYS == PhysicsState.FALLING)
        {
            // Movement is in whole units because YForce is rounded first. For example, YForce 2.4
            // moves up 2, and with GRAVSPEED 1 it then becomes 1.4. Speed is capped at 6 upward
            // and at MAXFALL downward.
            transform.position += Vector3.up * Mathf.RoundToInt(YForce);
            YForce = Mathf.Clamp(YForce - GRAVSPEED, -MAXFALL, 6.0f);
            // The crate's own box is switched off during the ray so it cannot be the hit, then
            // switched back on.
            COLL.enabled = false;
            if (GROUND_CHECK(Mathf.RoundToInt(COLL.size.y / 2.0f), transform))
            {
                GROUND_ME();
            }
            COLL.enabled = true;
        }
    }

    public void GROUND_ME()
    {
        PHYS = PhysicsState.GROUNDED;
        if (PHYS == PhysicsState.THROWN)
        {
            PHYS = PhysicsState.GROUNDED;
            XForce *= 0.5f;
        }
        else
        {
            PHYS = PhysicsState.IDLE;
        }
    }
    private void MovePrep()
    {
        if (PHYS == PhysicsState.FALLING)
        {
            COLL.enabled = false;
            if (MotherBrain.MB.GROUND_CHECK(Mathf.RoundToInt(COLL.size.y / 2.0f), transform))
            {
                GROUND_ME();
            }
            COLL.enabled = true;
        }
    }

    /// <summary>
    /// Casts Height units down from ORIGIN. On a hit it parents ORIGIN to a MOVINGFLOOR-tagged
    /// collider so the crate rides along, or otherwise unparents it. It then snaps ORIGIN to sit
    /// Height above the hit point and returns true.
    /// </summary>
    public bool GROUND_CHECK(int Height, Transform ORIGIN)
    {
        Ray = Physics2D.Raycast(ORIGIN.position, Vector2.down, Height, GROUND);
        if (Ray.collider != null)
        {
            print(Ray.collider.gameObject.name + " LOCATED AT " + Ray.point.ToString());
            if (Ray.collider.CompareTag("MOVINGFLOOR"))
            {
                ORIGIN.parent = Ray.collider.transform;
            }
            else
            {
                ORIGIN.parent = null;
            }
            ORIGIN.position = Ray.point + (Vector2.up * Height);
            return true;
        }
        return false;
    }
}
