/*
 * Shows a multiplier effect at the player's position: FIRE moves there, passes MULTI to the
 * animator, picks a clip by MULTI and plays it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MULTIPLIER : MonoBehaviour
{
    public List<AudioClip> CLIPS;

    private AudioSource SFX;
    private Animator ANIM;

    void Awake()
    {
        ANIM = GetComponent<Animator>();
        SFX = GetComponent<AudioSource>();
    }
    
    public void FIRE(int MULTI)
    {
        transform.position = GameMaster.GM.PC.transform.position;
        ANIM.SetInteger("MULTI", MULTI);
        // MULTI 1 selects clip 0; 9 and above all use index 8, and 0 or below use index 0.
        SFX.clip = CLIPS[Mathf.Clamp(MULTI-1, 0, 8)];
        SFX.Play();
        ANIM.SetTrigger("FIRE");
    }
}
