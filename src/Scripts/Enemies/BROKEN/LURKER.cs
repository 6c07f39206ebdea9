/*
 * Runs a biting trap as a countdown state machine: it waits in IDLE until Contact, BallHit or
 * FIREHIT starts a bite, then FixedUpdate steps through PREBITE, PRE_HAZ, BITING and POSTBITE on
 * one shared Frames counter. The harmful part is the first child object, which is switched on only
 * during BITING. Each trigger is ignored unless the state is IDLE, so a bite can't be restarted
 * midway.
 */
using UnityEngine;

public class LURKER : MonoBehaviour
{
    private enum OVERSTATE
    {
        IDLE,
        PREBITE,
        BITING,
        POSTBITE,
        PRE_HAZ
    }
    private OVERSTATE OSTATE;

    public UnityEngine.Animator ANIM;               //Self animator.

    private SpriteRenderer SpriteRen;
    private int Frames;
    private MotherBrain.DIRECTION DIR;

    private GameObject HURT;
    private Enemy E;
    private Collider2D Coll;
    // Start is called before the first frame update
    void Awake()
    {
        E = GetComponent<Enemy>();
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        Coll = GetComponent<BoxCollider2D>();
        // Needs at least one child; it is the hazard that BITING switches on and off.
        HURT = transform.GetChild(0).gameObject;
        OSTATE = OVERSTATE.IDLE;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        switch (OSTATE)
        {
            default:
                break;
            case (OVERSTATE.PREBITE):
                // Each countdown state takes 1 from Frames per frame and moves on the frame after
                // it reaches 0, so a value of 24 ends 25 frames later.
                if (Frames <= 0)
                {
                    Frames = 24;
                    OSTATE = OVERSTATE.PRE_HAZ;
                    ANIM.SetTrigger("BITE");
                }
                else
                    Frames--;
                break;
            case (OVERSTATE.PRE_HAZ):
                if (Frames <= 0)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(93);
                    Frames = 10;
                    OSTATE = OVERSTATE.BITING;
                    // The hazard stays live for 11 frames: 10 countdown frames plus the frame that
                    // turns it off.
                    HURT.SetActive(true);
                }
                else
                    Frames--;
                break;
            case (OVERSTATE.BITING):
                if (Frames <= 0)
                {
                    Frames = 100;
                    OSTATE = OVERSTATE.POSTBITE;
                    HURT.SetActive(false);
                }
                else
                    Frames--;
                break;
            case (OVERSTATE.POSTBITE):
                if (Frames <= 0)
                {
                    // Coll is turned back on here even when the bite came from BallHit or FIREHIT,
                    // which leave it enabled.
                    Coll.enabled = true;
                    OSTATE = OVERSTATE.IDLE;
                }
                else
                    Frames--;
                break;
        }
    }

    public void Contact(bool Vault)
    {
        if (OSTATE == OVERSTATE.IDLE)
        {
            // Contact turns Coll off for the whole bite and starts PREP with a 20-frame wind-up;
            // BallHit and FIREHIT skip the animation and wait 100 frames.
            Coll.enabled = false;
            ANIM.SetTrigger("PREP");
            Frames = 20;
            OSTATE = OVERSTATE.PREBITE;
        }
    }

    public void BallHit(JesterBall Ball)
    {
        if (OSTATE == OVERSTATE.IDLE)
        {
            Frames = 100;
            OSTATE = OVERSTATE.PREBITE;
        }
    }

    public void FIREHIT()
    {
        if (OSTATE == OVERSTATE.IDLE)
        {
            Frames = 100;
            OSTATE = OVERSTATE.PREBITE;
        }
    }
}
