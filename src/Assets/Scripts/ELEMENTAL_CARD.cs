/*
 * Drives a card's Animator to show one of three elements: SET_VALUE fires the element's trigger,
 * SET_ENEMY fires RESET and only sets the ID, and FLIP triggers a flip. INITIATE must run first,
 * since it caches the Animator the others use.
 */
using UnityEngine;

public class ELEMENTAL_CARD : MonoBehaviour
{
    public enum ELEMENT
    {
        NULL,
        WATER,
        LEAF,
        FIRE
    }

    public ELEMENT ACTIVE_ELEMENT;
    private Animator ANIM;

    public Vector3 ORIGIN;

    public void INITIATE()
    {
        ANIM = GetComponent<Animator>();
        ORIGIN = transform.localPosition;
    }

    public void SET_VALUE(ELEMENT E)
    {
        ACTIVE_ELEMENT = E;

        // IDs map LEAF to 1, FIRE to 2 and WATER to 3; NULL matches no case, leaving the ID and
        // triggers untouched.
        switch (ACTIVE_ELEMENT)
        {
            case ELEMENT.WATER:
                ANIM.SetInteger("ID", 3);
                ANIM.SetTrigger("WATER");
                break;

            case ELEMENT.LEAF:
                ANIM.SetInteger("ID", 1);
                ANIM.SetTrigger("LEAF");
                break;

            case ELEMENT.FIRE:
                ANIM.SetInteger("ID", 2);
                ANIM.SetTrigger("FIRE");
                break;
        }
    }

    public void SET_ENEMY(ELEMENT E)
    {
        ACTIVE_ELEMENT = E;
        ANIM.SetTrigger("RESET");
        switch (ACTIVE_ELEMENT)
        {
            case ELEMENT.WATER:
                ANIM.SetInteger("ID", 3);
                break;

            case ELEMENT.LEAF:
                ANIM.SetInteger("ID", 1);
                break;

            case ELEMENT.FIRE:
                ANIM.SetInteger("ID", 2);
                break;
        }
    }

    public void FLIP()
    {
        ANIM.SetTrigger("FLIP");
    }
}
