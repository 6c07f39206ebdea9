/*
 * Makes a scene object usable once or on a repeating cooldown, and applies its pickup effects.
 * INTERACTION clears INTERACTABLE. It can credit VALUE through the CountControl on the
 * "CutsceneMaster" object and plays a collect or forage trigger on the player's sprite. For
 * RESTORE 1 it also applies a CharacterStats effect chosen by ID and deactivates the object.
 * FixedUpdate counts TIMER down and later turns INTERACTABLE back on, re-arming TIMER from RELOAD
 * when RECYCLED is set.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class Interactable : MonoBehaviour
{
    void Start()
    {

    }

    /// <summary>
    /// TIMER counts physics steps, not seconds. Example with RECYCLED true, RELOAD 50 and TIMER 0
    /// when an interaction happens: the next step sets INTERACTABLE and TIMER to 50, and TIMER then
    /// falls to 0 over 50 steps. If EVENTDONE is set by then, TIMER is re-armed and EVENTDONE is
    /// cleared.
    /// </summary>
    void FixedUpdate()
    {
        if(TIMER > 0) {
            TIMER--;
        } else {
            //reset so cooldown is zero
            if(!INTERACTABLE) {
                INTERACTABLE = true;
                if(RECYCLED) {
                    TIMER = RELOAD;
                }
            } else if(RECYCLED) {
                if(EVENTDONE) {
                    TIMER = RELOAD;
                    EVENTDONE = false;
                }
            }
        }
    }

    public void INTERACTION() {
        INTERACTABLE = false;
        if(DIRECT) {
            CountControl MONEY = GameObject.Find("CutsceneMaster").GetComponent<CountControl>();
            MONEY.RUPpingIt(VALUE);
        }

        GameObject PCPREFAB = GameObject.Find("PCPoint");
        if(PCPREFAB != null){
            // With no EDIT_ANIMATIONS the trigger is COLLECT; a COLLECTION_ANIM other than 0 or 1
            // sets no trigger at all.
            if(this.GetComponent<EDIT_ANIMATIONS>() == null)
            {
                PCPREFAB.GetComponent<PCCONTROL>().SPRITE_POINT.GetComponent<Animator>().SetTrigger("COLLECT");
            }else if(this.GetComponent<EDIT_ANIMATIONS>().COLLECTION_ANIM == 0)
            {
                PCPREFAB.GetComponent<PCCONTROL>().SPRITE_POINT.GetComponent<Animator>().SetTrigger("COLLECT");
            }
            else if (this.GetComponent<EDIT_ANIMATIONS>().COLLECTION_ANIM == 1)
            {
                PCPREFAB.GetComponent<PCCONTROL>().SPRITE_POINT.GetComponent<Animator>().SetTrigger("FORAGE");
            }

        }

        // Only RESTORE 1 consumes the object, and once it is deactivated Unity stops calling its
        // FixedUpdate as well.
        if (RESTORE == 1) {
            CharacterStats BD = GameObject.Find("CutsceneMaster").GetComponent<CharacterStats>();
            switch(ID) {
                case 0: //FULL HEAL
                    BD.Heal(99999);
                    break;
                case 1: //RESTORE EACH BONNIE
                    BD.LilBonUp();
                    break;
                case 2: //1 UP
                    BD.LifeUp();
                    break;
                case 3: //FAIRY
                    BD.LilBonUp();
                    break;
            }

            if(REF != null) {
                REF.GetComponent<ITEMS>().COLLECTABLE();
            }
            this.gameObject.SetActive(false);
        }


    }

    public SaveController Save;
    public bool INTERACTABLE;
    public int VALUE;
    public int TIMER,RELOAD;
    public bool RECYCLED,EVENTDONE;
    public int ID,RESTORE;
    public bool DIRECT;
    public GameObject REF;
}
