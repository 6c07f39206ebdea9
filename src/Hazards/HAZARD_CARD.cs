/*
 * Drives a card that stays invisible and non-colliding until DEAL gives it a target, then slides
 * in local space at 3 units per tick. After arriving from a deal it plays ARRIVE and waits 24
 * ticks before enabling its collider. MOVE, or DEAL on an IDLE card, mirrors the card's local x
 * across the parent's origin, pauses 120 ticks, then slides there. PHASE2 cards keep repeating
 * that mirror move on their own, while others stop in IDLE. Calls that arrive in any other state
 * are ignored.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class HAZARD_CARD : MonoBehaviour
{
    public enum STATE
    {
        HIDDEN,
        APPEARING,
        MOVING,
        MOVE_DELAY,
        DEALING,
        WAITING,
        IDLE
    }

    private Collider2D COLL;
    private Animator ANIM;
    private Vector3 DEST;
    private SpriteRenderer SpriteRen;
    public STATE STATUS;
    private int FRAMES;
    public bool PHASE2;

    private void Awake()
    {
        STATUS = STATE.HIDDEN;
        COLL = GetComponent<Collider2D>();
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        // HIDE uses COLL, ANIM and SpriteRen, so it must run after they are fetched.
        HIDE();
    }

    private void HIDE()
    {
        STATUS = STATE.HIDDEN;
        // The collider stays off until the APPEARING countdown ends, so a card cannot hit anything
        // while flying in.
        COLL.enabled = false;
        ANIM.SetTrigger("HIDE");
        SpriteRen.enabled = false;
    }

    private void FixedUpdate()
    {
        switch (STATUS)
        {
            case STATE.DEALING:
                transform.localPosition = Vector3.MoveTowards(transform
                        .localPosition,
                    DEST,
                    3);
                // MoveTowards returns DEST exactly once the card is within 3 units, so this
                // equality does fire. For example, a 50-unit trip from (0, 0) to (30, 40) takes 17
                // ticks.
                if (transform.localPosition == DEST)
                {
                    FRAMES = 24;
                    ANIM.SetTrigger("ARRIVE");
                    ANIM.SetBool("MOVING", false);
                    STATUS = STATE.APPEARING;
                }

                break;
            case STATE.MOVING:
                transform.localPosition = Vector3.MoveTowards(transform
                        .localPosition,
                    DEST,
                    3);
                if (transform.localPosition == DEST)
                {
                    // PHASE2 queues the next mirror move at once, so the card shuttles between x
                    // and -x every 120 ticks plus travel time, with its collider left on.
                    if (PHASE2)
                    {
                        MotherBrain.MB.PLAY_ENEMY_SFX(93);
                        FRAMES = 120;
                        // Mirroring negates only local x and sets z to 0. From local (-48, 16) the
                        // target is (48, 16), a 96-unit trip of 32 ticks.
                        DEST = new Vector3(transform.localPosition.x * -1,
                            transform.localPosition.y,
                            0);
                        if (DEST.x < transform.position.x)
                        {
                            SpriteRen.flipX = true;
                        }
                        else
                        {
                            SpriteRen.flipX = false;
                        }

                        STATUS = STATE.MOVE_DELAY;
                    }
                    else
                    {
                        // Non-PHASE2 cards stop here; a later MOVE or DEAL on the IDLE card starts
                        // the next crossing.
                        STATUS = STATE.IDLE;
                        ANIM.SetBool("MOVING", false);
                    }
                }

                break;
            case STATE.APPEARING:
                // Counts down the 24 ticks set on arrival. The card then enters WAITING, which is
                // the state MOVE expects.
                FRAMES--;
                if (FRAMES <= 0)
                {
                    COLL.enabled = true;
                    STATUS = STATE.WAITING;
                }

                break;
            case STATE.MOVE_DELAY:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    STATUS = STATE.MOVING;
                }

                break;
        }
    }

    public void DEAL(Vector3 T)
    {
        // A HIDDEN card is dealt in toward T. An IDLE card instead makes the same mirrored
        // crossing as MOVE and ignores T. Other states ignore the call.
        switch (STATUS)
        {
            case STATE.HIDDEN:
                MotherBrain.MB.PLAY_ENEMY_SFX(93);
                SpriteRen.enabled = true;
                DEST = T;
                if (DEST.x < transform.position.x)
                {
                    SpriteRen.flipX = true;
                }
                else
                {
                    SpriteRen.flipX = false;
                }

                ANIM.SetTrigger("DEAL");
                ANIM.SetBool("MOVING", true);
                STATUS = STATE.DEALING;
                break;
            case STATE.IDLE:
                MotherBrain.MB.PLAY_ENEMY_SFX(93);
                ANIM.SetBool("MOVING", true);
                FRAMES = 120;
                DEST = new Vector3(transform.localPosition.x * -1,
                    transform.localPosition.y,
                    0);
                if (DEST.x < transform.position.x)
                {
                    SpriteRen.flipX = true;
                }
                else
                {
                    SpriteRen.flipX = false;
                }

                STATUS = STATE.MOVE_DELAY;
                break;
        }
    }

    public void DEAL_OUT()
    {

    }

    public void MOVE()
    {
        // Both accepted states do the same thing: play the sound, set the MOVING animation flag,
        // start a 120-tick pause and pick the mirrored target. The card stays put during the
        // pause.
        switch (STATUS)
        {
            case STATE.WAITING:
                MotherBrain.MB.PLAY_ENEMY_SFX(93);
                ANIM.SetBool("MOVING", true);
                FRAMES = 120;
                DEST = new Vector3(transform.localPosition.x * -1,
                    transform.localPosition.y,
                    0);
                if (DEST.x < transform.position.x)
                {
                    SpriteRen.flipX = true;
                }
                else
                {
                    SpriteRen.flipX = false;
                }

                STATUS = STATE.MOVE_DELAY;
                break;
            case STATE.IDLE:
                MotherBrain.MB.PLAY_ENEMY_SFX(93);
                ANIM.SetBool("MOVING", true);
                FRAMES = 120;
                DEST = new Vector3(transform.localPosition.x * -1,
                    transform.localPosition.y,
                    0);
                if (DEST.x < transform.position.x)
                {
                    SpriteRen.flipX = true;
                }
                else
                {
                    SpriteRen.flipX = false;
                }

                STATUS = STATE.MOVE_DELAY;
                break;
        }
    }
}
