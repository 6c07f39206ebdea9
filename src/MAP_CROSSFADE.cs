/*
 * Passes itself to the world map's crossfade through CHECK; LOAD optionally triggers the player's
 * chime animation, switches map music to SONG and disables its collider, which UNLOAD re-enables.
 */
using UnityEngine;

public class MAP_CROSSFADE : MonoBehaviour {
    public int SONG;
    Collider2D COLL;
    public WorldMapControl MAP;
    public bool HIDE_CHIME;

    private void Awake()
    {
        COLL = GetComponent<Collider2D>();
    }

    public void CHECK()
    {
        MAP.START_CROSSFADE(this);
    }

    public void LOAD()
    {
        if (HIDE_CHIME)
        {
            GameMaster.GM.PC.AnimTrigger("RIP_CHIME");
        }

        GameMaster.GM.BGM.MAP_Transition(SONG);
        COLL.enabled = false;
    }

    public void UNLOAD()
    {
        COLL.enabled = true;
    }
}
