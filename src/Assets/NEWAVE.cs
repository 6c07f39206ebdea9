/*
 * Drives a wave that slides left or right by SPEED units per tick; position changes are applied
 * only for LEFT and RIGHT. After every 8 units of travel it casts a 16-unit ray along DIR against
 * MotherBrain.MB.WALL and calls MotherBrain.MB.CliffCheck. If nothing is hit and that check
 * returns true, it keeps going. Otherwise it disables its collider, triggers EXPIRE, and destroys
 * itself 24 ticks later.
 */
using UnityEngine;

public class NEWAVE : MonoBehaviour
{

    public enum MOVE_STATE
    {
        MOVING,
        DYING
    }

    MOVE_STATE STATUS;
    
    public MotherBrain.DIRECTION DIR;
    Animator ANIM;
    
    public int SPEED = 1;
    /// <summary>
    /// In MOVING it counts units left before the next check, dropping by SPEED. In DYING it counts
    /// ticks left before destruction. Example: SPEED 3 gives 8, 5, 2, -1, so the check runs on the
    /// third tick after 9 units.
    /// </summary>
    int FRAMES = 8;
    
    /// <summary>
    /// Holds the last wall raycast result, set by MOVE_CHECK.
    /// </summary>
    [HideInInspector]
    public RaycastHit2D Struck;
    
    void Awake()
    {
        ANIM = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        switch (STATUS)
        {
            case MOVE_STATE.MOVING:
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        transform.position -= Vector3.right * SPEED;
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        // Subtracting the negated right vector moves the wave right.
                        transform.position -= -Vector3.right * SPEED;
                        break;
                }
                FRAMES -= SPEED;
                if (FRAMES <= 0)
                {
                    MOVE_CHECK();
                }
                break;
            case MOVE_STATE.DYING:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    Destroy(gameObject);
                }
                break;
        }
    }
    
    
    void MOVE_CHECK()
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.DOWN:
                Struck =  Physics2D.Raycast(transform.position, -Vector3.up, 16f, MotherBrain.MB.WALL);
                break;
            case MotherBrain.DIRECTION.LEFT:
                Struck = Physics2D.Raycast(transform.position, -Vector3.right, 16f, MotherBrain.MB.WALL);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                Struck = Physics2D.Raycast(transform.position, Vector3.right, 16f, MotherBrain.MB.WALL);
                break;
            case MotherBrain.DIRECTION.UP:
                Struck = Physics2D.Raycast(transform.position, Vector3.up, 16f, MotherBrain.MB.WALL);
                break;
        }
    
        // The wave continues only when the ray found no wall collider and CliffCheck returns true;
        // the countdown then restarts for another 8 units.
        if (Struck.collider == null && MotherBrain.MB.CliffCheck(transform.position, DIR, 24, 16))
        {
            FRAMES = 8;
        }
        else
        {
            // Turning off the collider stops the wave from touching anything while the EXPIRE
            // animation plays out over the 24 dying ticks.
            GetComponent<Collider2D>().enabled = false;
            FRAMES = 24;
            STATUS = MOVE_STATE.DYING;
            ANIM.SetTrigger("EXPIRE");
        }
    }
}
