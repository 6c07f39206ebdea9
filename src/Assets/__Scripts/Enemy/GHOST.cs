/*
 * An enemy that blinks in and out on tick timers: 200 ticks ON, 42 ticks turning off, 200 ticks
 * OFF, 42 ticks turning on. The collider is enabled on entering ON and disabled on entering OFF,
 * so it stays solid through TURNINGOFF and intangible through TURNINGON. Fire and ball hits damage
 * it in every state except OFF, and a vault always damages it.
 */
using UnityEngine;

public class GHOST : MonoBehaviour
{
    public enum STATE
    {
        ON,
        OFF,
        TURNINGON,
        TURNINGOFF
    }

    /// <summary>
    /// The serialized starting value picks the first phase. Awake sets the animator and collider
    /// only for ON or OFF.
    /// </summary>
    public STATE STATUS;
    int FRAMES;

    Collider2D COLL;
    Animator ANIM;
    Enemy E;
    void Awake()
    {
        COLL = GetComponent<Collider2D>();
        ANIM = GetComponent<Animator>();
        E = GetComponent<Enemy>();
        // The first countdown is 200 ticks whatever the starting state, including when it starts
        // in a transition.
        FRAMES = 200;
        switch (STATUS)
        {
            case STATE.ON:
                ANIM.SetBool("HIDE", false);
                COLL.enabled = true;
                break;
            case STATE.OFF:
                ANIM.SetBool("HIDE", true);
                COLL.enabled = false;
                break;
        }
    }

    public bool VaultCheck()
    {
        // Returns true in both transition states too, including TURNINGON while the collider is
        // still off.
        if(STATUS == STATE.OFF)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    void FixedUpdate()
    {
        switch (STATUS)
        {
            case STATE.ON:
                if (FRAMES > 0)
                {
                    FRAMES--;
                }
                else
                {
                    FRAMES = 42;
                    ANIM.SetBool("HIDE", true);
                    STATUS = STATE.TURNINGOFF;
                }
                break;

            case STATE.OFF:
                if (FRAMES > 0)
                {
                    FRAMES--;
                }
                else
                {
                    FRAMES = 42;
                    ANIM.SetBool("HIDE", false);
                    STATUS = STATE.TURNINGON;
                }
                break;

            // Both transition states share this countdown, and the inner switch picks which stable
            // state to enter.
            default:
                if(FRAMES > 0)
                {
                    FRAMES--;
                }
                else
                {
                    switch (STATUS)
                    {
                        case STATE.TURNINGON:
                            FRAMES = 200;
                            STATUS = STATE.ON;
                            COLL.enabled = true;
                            break;
                        case STATE.TURNINGOFF:
                            FRAMES = 200;
                            STATUS = STATE.OFF;
                            COLL.enabled = false;
                            break;
                    }
                }
            break;
        }
    }

    public void FIREHIT()
    {
        // Damage is skipped only in OFF.
        switch (STATUS)
        {
            case STATE.TURNINGOFF:
                E.TAKE_DAMAGE();
                break;
            case STATE.TURNINGON:
                E.TAKE_DAMAGE();
                break;
            case STATE.ON:
                E.TAKE_DAMAGE();
                break;
        }
    }

    public void BallHit(JesterBall Ball)
    {
        switch (STATUS)
        {
            case STATE.TURNINGOFF:
                E.TAKE_DAMAGE();
                break;
            case STATE.TURNINGON:
                E.TAKE_DAMAGE();
                break;
            case STATE.ON:
                E.TAKE_DAMAGE();
                break;
        }
    }

    public void VaultHit()
    {
        // Unlike the other hits, a vault has no state check, so it damages and bounces the player
        // even while OFF.
        E.TAKE_DAMAGE();
        GameMaster.GM.PC.Vault();
    }
}
