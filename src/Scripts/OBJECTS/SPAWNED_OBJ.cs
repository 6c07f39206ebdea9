/*
 * Replays an attached sound from its start each time the object is enabled and, during play, flips
 * a DIRECTIONAL object's sprite to match the player's facing.
 */
using UnityEngine;
public class SPAWNED_OBJ : MonoBehaviour
{
    private AudioSource SFX;
    public enum SPECIAL
    {
        NULL, DIRECTIONAL
    }
    public SPECIAL MODIFIER;

    void Awake()
    {
        SFX = GetComponent<AudioSource>();
    }
    void OnEnable()
    {
        if (SFX != null)
        {
            SFX.time = 0;
            SFX.Play();
        }
        // The flip runs only in INGAME; a NULL modifier leaves the sprite alone.
        if (GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
        {
            switch(MODIFIER)
            {
                case SPECIAL.DIRECTIONAL:
                    if(GameMaster.GM.PC.FACING==MotherBrain.DIRECTION.LEFT) { GetComponent<SpriteRenderer>().flipX = true; }
                    else { GetComponent<SpriteRenderer>().flipX = false; }
                break;
            }
        }
    }
}
