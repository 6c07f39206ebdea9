/*
 * Switches a block between solid and passable. When solid, the animator's ON flag is true and the
 * collider is enabled; POWER records which state it is in. Awake applies SETTING once unless POWER
 * is already FORCED_OFF, and UNLOCKED has no case there. TOGGLE switches between ON and OFF, and
 * FORCED_OFF goes to ON like OFF does.
 */
using UnityEngine;

public class FLIP_CUBE : MonoBehaviour
{
    public STATUS SETTING;
    public POWER_STATUS POWER;
    private Animator ANIM;
    private Collider2D COLL;
    public enum POWER_STATUS
    {
        OFF,
        ON,
        FORCED_OFF
    }
    public enum STATUS
    {
        SETA,
        SETB,
        LOCKED,
        UNLOCKED
    }

    private void Awake()
    {
        COLL = GetComponent<Collider2D>();
        ANIM = GetComponent<Animator>();
        if (POWER != POWER_STATUS.FORCED_OFF)
        {
            switch (SETTING)
            {
                case STATUS.SETA:
                    ANIM.SetBool("ON", false);
                    COLL.enabled = false;
                    POWER = POWER_STATUS.OFF;
                    break;
                case STATUS.SETB:
                    ANIM.SetBool("ON", true);
                    COLL.enabled = true;
                    POWER = POWER_STATUS.ON;
                    break;
                case STATUS.LOCKED:
                    ANIM.SetBool("ON", true);
                    // LOCKED also plays the lock animation but is otherwise solid like SETB.
                    ANIM.Play("LOCK_BLOCK");
                    COLL.enabled = true;
                    POWER = POWER_STATUS.ON;
                    break;

            }
        }
    }

    public void AUTO_LOCK()
    {
        // Components are fetched again here, as in AUTO_OPEN and FORCE_OFF, so these calls work
        // even before Awake has run.
        COLL = GetComponent<Collider2D>();
        ANIM = GetComponent<Animator>();
        SETTING = STATUS.UNLOCKED;
        ANIM.SetBool("ON", true);
        COLL.enabled = true;
        POWER = POWER_STATUS.ON;
    }
    public void AUTO_OPEN()
    {
        COLL = GetComponent<Collider2D>();
        ANIM = GetComponent<Animator>();
        SETTING = STATUS.UNLOCKED;
        ANIM.SetBool("ON", false);
        COLL.enabled = false;
        POWER = POWER_STATUS.OFF;
    }

    /// <summary>
    /// Changes only the look and the collider, not POWER, so a later TOGGLE goes by the stored
    /// POWER rather than by what is shown.
    /// </summary>
    public void ACTIVATION(bool ACTIVE)
    {
        ANIM.SetBool("ON", ACTIVE);
        COLL.enabled = ACTIVE;
    }
    public void TOGGLE()
    {
        switch (POWER)
        {
            case POWER_STATUS.FORCED_OFF:
                ANIM.SetBool("ON", true);
                COLL.enabled = true;
                POWER = POWER_STATUS.ON;
                break;

            case POWER_STATUS.OFF:
                ANIM.SetBool("ON", true);
                COLL.enabled = true;
                POWER = POWER_STATUS.ON;
                break;

            case POWER_STATUS.ON:
                ANIM.SetBool("ON", false);
                COLL.enabled = false;
                POWER = POWER_STATUS.OFF;
                break;
        }
    }
    public void FORCE_OFF()
    {
        COLL = GetComponent<Collider2D>();
        ANIM = GetComponent<Animator>();
        ANIM.SetBool("ON", false);
        COLL.enabled = false;
        POWER = POWER_STATUS.FORCED_OFF;
    }
}
