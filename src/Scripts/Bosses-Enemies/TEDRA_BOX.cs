/*
 * One of three boxes in a shell game run by a TEDRA owner. Only the box that spawns at LOC_B hides
 * the owner, and SHUFFLE slides boxes between three fixed spots around the room's position. After
 * GAME_ON makes a box WEAK, a slide kick or DIE reveals its contents. The real box stuns the owner
 * in its place, while a fake one hurts the player, drops the owner's spike ball and calls REVEAL.
 * Boxes start hidden with their collider off.
 */
using UnityEngine;

public class TEDRA_BOX : MonoBehaviour
{
    public enum STATE { ARMORED, SHUFFLE, WEAK, READY, OPEN }
    public enum DEST { LOC_A, LOC_B, LOC_C }
    public STATE STATUS;
    private bool CORRECT;
    private TEDRA OWNER;

    private Collider2D COLL;
    private GameObject POP;
    private Animator ANIM;

    private Vector3 TARGET;
    public DEST MOVEMENT_TAR;
    private int SPEED;

    private void Awake()
    {
        COLL = GetComponent<Collider2D>();
        ANIM = GetComponent<Animator>();
        POP = Resources.Load<GameObject>("BOSSES/POP");
        COLL.enabled = false;
        ANIM.SetTrigger("HIDE");
    }

    private void FixedUpdate()
    {
        if (STATUS == STATE.SHUFFLE)
        {
            // MoveTowards lands exactly on TARGET when it is within one step, so the equality
            // check reliably ends the shuffle at READY.
            transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED * GameMaster.GM.TimeMulti);

            if (transform.position == TARGET)
            {
                STATUS = STATE.READY;
            }
        }
    }

    public void GAME_ON()
    {
        COLL.enabled = true;
        ANIM.SetTrigger("VULN");
        STATUS = STATE.WEAK;
    }

    public void SPAWN(TEDRA T, int S)
    {
        SPEED = S;
        OWNER = T;
        COLL.enabled = false;

        // Identity is fixed by position at spawn time. Later shuffles move the box but leave
        // CORRECT unchanged.
        if(MOVEMENT_TAR == DEST.LOC_B)
        {
            CORRECT = true;
            ANIM.SetTrigger("SPAWN_REAL");
        }
        else
        {
            CORRECT = false;
            ANIM.SetTrigger("SPAWN_FAKE");
        }
    }

    public void SHUFFLE(DEST LOC)
    {
        // The spots lie 96 units left of, at, and 96 units right of the room's position, all 48
        // units below it.
        switch (LOC)
        {
            case DEST.LOC_A:
                TARGET = GameMaster.GM.ActiveRoom.transform.position + new Vector3(-96, -48, 0);
                break;
            case DEST.LOC_B:
                TARGET = GameMaster.GM.ActiveRoom.transform.position + new Vector3(0, -48, 0);
                break;
            case DEST.LOC_C:
                TARGET = GameMaster.GM.ActiveRoom.transform.position + new Vector3(96, -48, 0);
                break;
        }

        MOVEMENT_TAR = LOC;
        STATUS = STATE.SHUFFLE;
    }

    public void SLIDE_KICK()
    {
        // The player is reflected while the box is ARMORED, WEAK or SHUFFLE. READY and OPEN boxes
        // ignore the kick.
        switch (STATUS)
        {
            case STATE.ARMORED:
                GameMaster.GM.PC.SLIDE_REFLECT();
                break;
            case STATE.WEAK:
                GameMaster.GM.PC.SLIDE_REFLECT();
                CHECK_CONTENTS();
                break;
            case STATE.SHUFFLE:
                GameMaster.GM.PC.SLIDE_REFLECT();
                break;
        }
    }

    public void CLOSE()
    {
        if (CORRECT)
        {
            ANIM.SetTrigger("ENTER");
        }
    }

    private void CHECK_CONTENTS()
    {
        if (CORRECT)
        {
            print("YOU WIN");
            STATUS = STATE.OPEN;
            OWNER.transform.position = transform.position;
            OWNER.STUN();
            ANIM.SetTrigger("HIT");
        }
        else
        {
            print("YOU LOSE");
            STATUS = STATE.OPEN;
            GameMaster.GM.PC.TakeDMG(1, transform.position);
            OWNER.SPIKE_BALL.transform.position = transform.position;
            // Dropped with a 10-tick delay, so the spike ball plays its 42-tick spawn animation
            // before bouncing.
            OWNER.SPIKE_BALL.DROP(10, false);
            ANIM.SetTrigger("HIT");
            OWNER.REVEAL();
        }
        COLL.enabled = false;
    }

    /// <summary>
    /// Reveals the box without a win or loss, and does nothing once the box is already OPEN.
    /// </summary>
    public void OPEN()
    {
        if(STATUS != STATE.OPEN)
        {
            COLL.enabled = false;
            if (CORRECT)
            {
                OWNER.transform.position = transform.position;
            }
            ANIM.SetTrigger("POOF");
            STATUS = STATE.OPEN;
        }
    }
    public void DIE()
    {
        print("HIT");
        switch (STATUS)
        {
            case STATE.ARMORED:
                break;
            case STATE.WEAK:
                CHECK_CONTENTS();
                break;
        }
    }





}
