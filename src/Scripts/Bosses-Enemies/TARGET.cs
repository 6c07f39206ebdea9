/*
 * One target in an ordered shooting test. Its starting STATE gives its place in the sequence and
 * its animation, and breaking it reports that place to the TARGET_TEST on its parent.
 */
using UnityEngine;

public class TARGET : MonoBehaviour
{
    public enum STATUS {LIVE1, LIVE2, LIVE3, LIVE4, LIVE5, DEAD }
    public STATUS STATE;
    private Animator ANIM;

    void Awake()
    {
        ANIM = GetComponent<Animator>();

        // LIVE1 to LIVE5 select animator IDs 1 to 5. A target set to DEAD in the editor gets no
        // ID.
        switch (STATE)
        {
            case STATUS.LIVE1:
                ANIM.SetInteger("ID", 1);
                break;
            case STATUS.LIVE2:
                ANIM.SetInteger("ID", 2);
                break;
            case STATUS.LIVE3:
                ANIM.SetInteger("ID", 3);
                break;
            case STATUS.LIVE4:
                ANIM.SetInteger("ID", 4);
                break;
            case STATUS.LIVE5:
                ANIM.SetInteger("ID", 5);
                break;
        }
    }

    public void LOCK()
    {
        GetComponent<Collider2D>().enabled = false;
        if (STATE != STATUS.DEAD)
        {
            // Fetched again because LOCK can be called from TARGET_TEST's Awake, possibly before
            // this component's own Awake has set ANIM.
            ANIM = GetComponent<Animator>();
            ANIM.SetTrigger("LOCK");
        }
    }

    public void BREAK()
    {
        if(STATE != STATUS.DEAD)
        {
            GameMaster.GM.LoadSFX(45);
            // Reported before STATE becomes DEAD, because the parent needs the target's place in
            // the sequence.
            transform.parent.GetComponent<TARGET_TEST>().TARGET_BROKEN(STATE);
            STATE = STATUS.DEAD;
            ANIM.SetTrigger("BREAK");
        }
    }
}
