/*
 * Plays the sound chosen by SFX_ID and fires the animator's TOUCH trigger each time TOUCH is
 * called.
 */
using UnityEngine;

public class TOUCH_INT : MonoBehaviour
{
    public int SFX_ID;
    private Animator ANIM;
    void Awake()
    {
        ANIM = GetComponent<Animator>();
    }
    public void TOUCH()
    {
        GameMaster.GM.LoadSFX(SFX_ID);
        ANIM.SetTrigger("TOUCH");
    }
}
